-- FrontDeskDBVer3: the FrontDesk database (version 3, Settings DB_VER), the database of its own that the FrontDesk
-- module works on (company setting FRONTDESK_DATABASE_NAME, default FrontDesk_WELMERIO, linked in Application
-- Configuration, which keeps its DB_VER as FRONTDESK_DATABASE_VERSION): the front-desk tables, function and procedure
-- that the module queries there. The company's ledgers, products and bills stay in the company database, which the module names in
-- its queries. Run it whole in Tools > DB Command (it is split on its GO lines there): it makes WELMERIO_FrontDesk,
-- the database then picked in Application Configuration.
CREATE DATABASE [WELMERIO_FrontDesk]
GO
USE [WELMERIO_FrontDesk]
GO
CREATE TABLE [dbo].[BookCheckInOut] (
   [iRecordID] bigint IDENTITY(1,1) NOT NULL,
   [bolACRoom] bit NULL DEFAULT (0),
   [dAdultRate] float NULL DEFAULT (0),
   [dBasic] float NULL DEFAULT (0),
   [dCashDiscount] float NULL DEFAULT (0),
   [dChildRate] float NULL DEFAULT (0),
   [dteBilled] datetime NULL,
   [dteBookFrom] datetime NULL,
   [dteBookUpto] datetime NULL,
   [dteCheckIn] datetime NULL,
   [dteCheckOut] datetime NULL,
   [dteExptCheckOut] datetime NULL,
   [dWelmerioTotal] float NULL DEFAULT (0),
   [iACNonACBillNo] bigint NULL,
   [iAdultEx] bigint NULL,
   [iAdultExDays] bigint NULL,
   [iBillDocIDRef] bigint NULL,
   [iChildEx] bigint NULL,
   [iChildExDays] bigint NULL,
   [iDayCount] bigint NULL,
   [iHeadCountAdult] bigint NULL,
   [iHeadCountChild] bigint NULL,
   [iRoomCategoryID] bigint NULL,
   [iRoomNo] bigint NULL,
   [vBillDocType] nvarchar(255) NULL,
   [vBilledBy] nvarchar(255) NULL,
   [vCheckOutBy] nvarchar(255) NULL,
   [vReservationNo] nvarchar(20) NULL,
   CONSTRAINT [PK_BookCheckInOut] PRIMARY KEY ([iRecordID])
)
GO

CREATE TABLE [dbo].[BookingCancelled] (
   [cGender] nchar(1) NULL,
   [cMaritalState] nchar(1) NULL,
   [dteBookFrom] datetime NULL,
   [dteBookUpto] datetime NULL,
   [dteDOB] datetime NULL,
   [dteRecordDate] datetime NULL,
   [dteTranDate] datetime NULL,
   [iBookingRecordID] bigint NULL,
   [iGuestID] bigint NULL,
   [iMarketingAgentID] bigint NULL,
   [iRoomCategoryID] bigint NULL,
   [iRoomNo] bigint NULL,
   [vAddress] nvarchar(255) NULL,
   [vAgentContactNo1] nvarchar(255) NULL,
   [vAgentName] nvarchar(255) NULL,
   [vCancelRemarks] nvarchar(255) NULL,
   [vCity] nvarchar(255) NULL,
   [vContactNo1] nvarchar(255) NULL,
   [vContactNo2] nvarchar(255) NULL,
   [vCountry] nvarchar(255) NULL,
   [vEmailID] nvarchar(255) NULL,
   [vFirstName] nvarchar(255) NULL,
   [vGRCNo] nvarchar(255) NULL,
   [vGuestType] nvarchar(255) NULL,
   [vLastName] nvarchar(255) NULL,
   [vMode] nvarchar(255) NULL,
   [vNote1] nvarchar(255) NULL,
   [vNote2] nvarchar(255) NULL,
   [vNote3] nvarchar(255) NULL,
   [vNote4] nvarchar(255) NULL,
   [vPIN] nvarchar(255) NULL,
   [vReservationNo] nvarchar(20) NULL,
   [vSalutation] nvarchar(255) NULL,
   [vState] nvarchar(255) NULL,
   [vUserIDCancelled] nvarchar(255) NULL,
   [vUserIDReserved] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[GuestCompanionDetails] (
   [cGender] nchar(1) NULL,
   [cMaritalState] nchar(1) NULL,
   [dteDOB] datetime NULL,
   [iSL] int NULL,
   [vContactNo] nvarchar(255) NULL,
   [vName] nvarchar(255) NULL,
   [vRelation] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vReservationNo] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[GuestDocument] (
   [dteDocValidUpto] datetime NULL,
   [dteRecord] datetime NULL,
   [iGuestID] bigint NULL,
   [vGuestDocID] nvarchar(255) NULL,
   [vGuestDocNo] nvarchar(255) NULL,
   [vGuestDocType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[GuestMaster] (
   [iGuestID] bigint IDENTITY(1,1) NOT NULL,
   [cGender] nchar(1) NULL,
   [cMaritalState] nchar(1) NULL,
   [dteDOB] datetime NULL,
   [vAddress] nvarchar(255) NULL,
   [vCity] nvarchar(255) NULL,
   [vContactNo1] nvarchar(255) NULL,
   [vContactNo2] nvarchar(255) NULL,
   [vCountry] nvarchar(255) NULL,
   [vEmailID] nvarchar(255) NULL,
   [vFirstName] nvarchar(255) NULL,
   [vGRCNo] nvarchar(255) NULL,
   [vLastName] nvarchar(255) NULL,
   [vPIN] nvarchar(255) NULL,
   [vSalutation] nvarchar(255) NULL,
   [vState] nvarchar(255) NULL,
   CONSTRAINT [PK_GuestMaster] PRIMARY KEY ([iGuestID])
)
GO

CREATE TABLE [dbo].[MarketingAgent] (
   [iMarketingAgentID] bigint IDENTITY(1,1) NOT NULL,
   [bolEnabled] bit NULL DEFAULT (0),
   [vAgent] nvarchar(255) NULL,
   [vAgentName] nvarchar(255) NULL,
   [vContactNo1] nvarchar(255) NULL,
   CONSTRAINT [PK_MarketingAgent] PRIMARY KEY ([iMarketingAgentID])
)
GO

CREATE TABLE [dbo].[Reservation] (
   [vReservationNo] nvarchar(20) NOT NULL,
   [dteSettled] datetime NULL,
   [dteTranDate] datetime NULL,
   [iGuestID] bigint NULL,
   [iMarketingAgentID] bigint NULL,
   [vGuestType] nvarchar(255) NULL,
   [vMode] nvarchar(255) NULL,
   [vNote1] nvarchar(255) NULL,
   [vNote2] nvarchar(255) NULL,
   [vNote3] nvarchar(255) NULL,
   [vNote4] nvarchar(255) NULL,
   [vSettledBy] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_Reservation] PRIMARY KEY ([vReservationNo])
)
GO

CREATE TABLE [dbo].[RoomBillDetails] (
   [dCGST] float NULL DEFAULT (0),
   [dDailyTotal] float NULL DEFAULT (0),
   [dDeclaredTariff] float NULL DEFAULT (0),
   [dDiscount] float NULL DEFAULT (0),
   [dExtraPerson] float NULL DEFAULT (0),
   [dSGST] float NULL DEFAULT (0),
   [dTariffTotal] float NULL DEFAULT (0),
   [dTaxable] float NULL DEFAULT (0),
   [dTaxPercent] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [dteDate] datetime NULL,
   [iBookingRecordID] bigint NULL,
   [iSL] int NULL
)
GO

CREATE TABLE [dbo].[RoomCategory] (
   [iRoomCategoryID] bigint IDENTITY(1,1) NOT NULL,
   [bolACRoom] bit NULL DEFAULT (0),
   [iAdultCapacity] bigint NULL,
   [iChildCapacity] bigint NULL,
   [vDescription] nvarchar(256) NULL,
   [vRoomCategory] nvarchar(255) NULL,
   CONSTRAINT [PK_RoomCategory] PRIMARY KEY ([iRoomCategoryID]),
   CONSTRAINT [UK_RoomCategory_CategoryName] UNIQUE ([vRoomCategory])
)
GO

CREATE TABLE [dbo].[RoomMaster] (
   [iRoomNo] bigint NOT NULL,
   [iFloorNo] bigint NULL,
   [iRoomCategoryID] bigint NULL,
   [vRoomName] nvarchar(255) NULL,
   CONSTRAINT [PK_RoomMaster] PRIMARY KEY ([iRoomNo])
)
GO

CREATE TABLE [dbo].[RoomRentMaster] (
   [bolEnabled] bit NULL DEFAULT (0),
   [dteStartsFrom] datetime NULL,
   [iRoomCategoryID] bigint NULL,
   [mExtraAdult] money NULL DEFAULT (0),
   [mExtraChild] money NULL DEFAULT (0),
   [mRoomRent] money NULL DEFAULT (0)
)
GO

CREATE TABLE [dbo].[Settings] (
   [vKey] nvarchar(100) NOT NULL,
   [vUserID] nvarchar(15) NOT NULL,
   [vValue] nvarchar(255) NOT NULL CONSTRAINT DF_Settings_vValue DEFAULT (N''),
   CONSTRAINT [PK_Settings] PRIMARY KEY ([vKey], [vUserID])
)
GO

ALTER TABLE [dbo].[RoomMaster] ADD CONSTRAINT [FK_RoomMaster_RoomCategory] FOREIGN KEY ([iRoomCategoryID]) REFERENCES [dbo].[RoomCategory] ([iRoomCategoryID])
GO

ALTER TABLE [dbo].[RoomRentMaster] ADD CONSTRAINT [FK_RoomRentMaster_RoomCategory] FOREIGN KEY ([iRoomCategoryID]) REFERENCES [dbo].[RoomCategory] ([iRoomCategoryID])
GO

CREATE FUNCTION [dbo].[GetNextBillNumber] (@bolACRoom bit)
RETURNS bigint
AS
BEGIN
   RETURN (SELECT ISNULL(MAX(iACNonACBillNo), 0) + 1 FROM BookCheckInOut WHERE bolACRoom = @bolACRoom)
END
GO

CREATE PROCEDURE [dbo].[GuestDetailsByRegistration]
   @vReservationNo nvarchar(20)
AS
BEGIN
   SET NOCOUNT ON
   SELECT R.vReservationNo, G.iGuestID, G.vSalutation, G.vFirstName, G.vLastName, G.vAddress, G.vCity, G.vState,
          G.vCountry, G.vPIN, G.vContactNo1, G.vContactNo2, G.vEmailID, G.vGRCNo
   FROM Reservation AS R
   INNER JOIN GuestMaster AS G ON R.iGuestID = G.iGuestID
   WHERE R.vReservationNo = @vReservationNo
END
GO
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'DB_VER', N'', N'3')
