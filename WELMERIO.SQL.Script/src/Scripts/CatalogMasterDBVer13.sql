-- CatalogMasterDBVer13: the catalog database (Master_WELMERIO by default, DBLibSettings' Initial
-- Catalog). Run inside that database once it exists, one GO batch at a time.
-- CatalogMaster: the company list (ChooseCompanyDialog, CreateCompanyDialog, DBUtil, LoadingDialog,
-- MainMDIForm, ConfigurationDialog). Settings + SaveSetting: licence and global settings
-- (LicenseSetting, RawCatalogueMasterSetting, Activator). HostAuthorizationRequest: node licence
-- requests (Activator NodeLicenseRequest).
CREATE TABLE [dbo].[CatalogMaster] (
   [vDatabaseName] nvarchar(50) NOT NULL,
   [vDBVer] nvarchar(50) NULL,
   [vCompanyID] nvarchar(255) NULL,
   [vCompanyName] nvarchar(255) NULL,
   [vCompanyAlias] nvarchar(100) NULL,
   [vFinancialYear] nvarchar(15) NULL,
   [bolEnableSelection] bit NOT NULL CONSTRAINT [DF_CatalogMaster_bolEnableSelection] DEFAULT (1),
   [dteLastBackup] datetime NULL,
   CONSTRAINT [PK_CatalogMaster] PRIMARY KEY ([vDatabaseName])
)
GO
CREATE TABLE [dbo].[Settings] (
   [vKey] nvarchar(100) NOT NULL,
   [vUserID] nvarchar(15) NOT NULL CONSTRAINT [DF_Settings_vUserID] DEFAULT (N''),
   [vValue] nvarchar(255) NOT NULL CONSTRAINT [DF_Settings_vValue] DEFAULT (N''),
   CONSTRAINT [PK_Settings] PRIMARY KEY ([vKey], [vUserID])
)
GO
CREATE TABLE [dbo].[HostAuthorizationRequest] (
   [vHostName] nvarchar(255) NOT NULL,
   [vID1] nvarchar(255) NOT NULL,
   [vID2] nvarchar(255) NOT NULL,
   [vID3] nvarchar(255) NOT NULL,
   [vHostUserName] nvarchar(255) NULL,
   [vNote] nvarchar(255) NULL,
   [dteUTCRequest] datetime NULL,
   CONSTRAINT [PK_HostAuthorizationRequest] PRIMARY KEY ([vHostName], [vID1], [vID2], [vID3])
)
GO
CREATE PROCEDURE [dbo].[SaveSetting]
   @i_vSettingKey nvarchar(100),
   @i_vSettingValue nvarchar(255),
   @i_vUserID nvarchar(15) = N''
AS
BEGIN
   SET NOCOUNT ON
   IF EXISTS (SELECT vKey FROM Settings WHERE vKey = @i_vSettingKey AND vUserID = @i_vUserID)
      UPDATE Settings SET vValue = @i_vSettingValue WHERE vKey = @i_vSettingKey AND vUserID = @i_vUserID
   ELSE
      INSERT INTO Settings (vKey, vUserID, vValue) VALUES (@i_vSettingKey, @i_vUserID, @i_vSettingValue)
END
GO
INSERT INTO Settings (vKey, vUserID, vValue) VALUES (N'DB_VER', N'', N'13')
GO
