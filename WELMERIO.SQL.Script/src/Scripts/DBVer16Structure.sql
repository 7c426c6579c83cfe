-- DBVer16Structure: every table, key, view, function, procedure and trigger of a company database
-- (database version 16), without rows. The resource keys DBVer16Default and DBVer16Empty name this same
-- file. CreateCompanyDialog runs it inside the new company database, which it has created and switched to
-- beforehand (CREATE DATABASE [name] COLLATE SQL_Latin1_General_CP1_CI_AS); the text is split on lines
-- starting with GO and each piece is sent as one command, so every CREATE VIEW / PROCEDURE / FUNCTION /
-- TRIGGER stands alone in its piece. Nothing in it is substituted. Template path: this script, then the
-- template CreateCompanyDB16 (the default rows). Copy path: this script, then the rows copied from the
-- source company. Which part uses which object: OBJECTS.md.
CREATE TABLE [dbo].[BigSettings] (
   [vKey] nvarchar(100) NOT NULL,
   [vbValue] varbinary(max) NULL,
   [vDescription] nvarchar(256) NULL,
   CONSTRAINT [PK_BigSettings] PRIMARY KEY ([vKey])
)
GO

CREATE TABLE [dbo].[CashBookDoc] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [dAdjustableAmount] float NULL DEFAULT (0),
   [dPaymentTotal] float NULL DEFAULT (0),
   [dReceiveTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [iAgentID] bigint NULL,
   [iCashBookLedger] bigint NULL,
   [iEditCount] int NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vFilingStatus] nvarchar(255) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_CashBookDoc] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[CashBookRows] (
   [dAmount] float NULL DEFAULT (0),
   [dteCheque] datetime NULL,
   [dteClear] datetime NULL,
   [iCostCenterID] bigint NULL,
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iTaxTypeID] bigint NULL,
   [vBank] nvarchar(255) NULL,
   [vChequeNo] nvarchar(255) NULL,
   [vDescription] nvarchar(256) NULL,
   [vFlow] nvarchar(10) NULL
)
GO

CREATE TABLE [dbo].[CostCenters] (
   [iCostCenterID] bigint IDENTITY(1,1) NOT NULL,
   [vCostCenterName] nvarchar(255) NULL,
   CONSTRAINT [PK_CostCenters] PRIMARY KEY ([iCostCenterID]),
   CONSTRAINT [UK_vCostCenterName] UNIQUE ([vCostCenterName])
)
GO

CREATE TABLE [dbo].[Country] (
   [iCountryID] bigint IDENTITY(1,1) NOT NULL,
   [vCountryName] nvarchar(255) NULL,
   CONSTRAINT [PK_Country] PRIMARY KEY ([iCountryID]),
   CONSTRAINT [UK_vCountryName] UNIQUE ([vCountryName])
)
GO

CREATE TABLE [dbo].[CreditNoteDoc] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [dDocTotal] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [dteRefDate] datetime NULL,
   [dteRefDocDate] datetime NULL,
   [iAgentID] bigint NULL,
   [iEditCount] int NULL,
   [iPartyLedgerID] bigint NULL,
   [iReasonCode] bigint NULL,
   [iRefInvoiceType] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vRefDocNo] nvarchar(255) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vResvTag1] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_CreditNoteDoc] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[CreditNoteRows] (
   [dAmount] float NULL DEFAULT (0),
   [dNetTotal] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL,
   [vHSNCode] nvarchar(15) NULL
)
GO

CREATE TABLE [dbo].[CreditNoteTaxes] (
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iTaxTypeID] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[DebitNoteDoc] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [dDocTotal] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [dteRefDate] datetime NULL,
   [dteRefDocDate] datetime NULL,
   [iAgentID] bigint NULL,
   [iEditCount] int NULL,
   [iPartyLedgerID] bigint NULL,
   [iReasonCode] bigint NULL,
   [iRefInvoiceType] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vRefDocNo] nvarchar(255) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vResvTag1] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_DebitNoteDoc] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[DebitNoteRows] (
   [dAmount] float NULL DEFAULT (0),
   [dNetTotal] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL,
   [vHSNCode] nvarchar(15) NULL
)
GO

CREATE TABLE [dbo].[DebitNoteTaxes] (
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iTaxTypeID] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[GLedger] (
   [iLedgerID] bigint IDENTITY(1,1) NOT NULL,
   [bolCostCenterEnabled] bit NULL DEFAULT (0),
   [bolIsAgent] bit NULL DEFAULT (0),
   [bolSuspend] bit NULL DEFAULT (0),
   [dBalance] float NULL DEFAULT (0),
   [dCreditLimitAmount] float NULL DEFAULT (0),
   [dInterestPercent] float NULL DEFAULT (0),
   [dOpening] float NULL DEFAULT (0),
   [dTDSLimit] float NULL DEFAULT (0),
   [dTDSPercent] float NULL DEFAULT (0),
   [dteStartDate] datetime NULL,
   [iCreditLimitDay] bigint NULL,
   [iLedgerTypeID] bigint NULL,
   [iPartyPGroupID] bigint NULL,
   [iPartySGroupID] bigint NULL,
   [iProvinceID] bigint NULL,
   [iResvTag1] bigint NULL,
   [vAddress] nvarchar(255) NULL,
   [vBLC] nvarchar(255) NULL,
   [vCity] nvarchar(255) NULL,
   [vContactName] nvarchar(255) NULL,
   [vCST] nvarchar(255) NULL,
   [vDescription] nvarchar(256) NULL,
   [vDLC] nvarchar(255) NULL,
   [vEmail] nvarchar(255) NULL,
   [vGSTNo] nvarchar(255) NULL,
   [vLedgerName] nvarchar(255) NULL,
   [vPAN] nvarchar(255) NULL,
   [vPhone] nvarchar(255) NULL,
   [vSalutation] nvarchar(255) NULL,
   [vTIN] nvarchar(255) NULL,
   CONSTRAINT [PK_GLedger] PRIMARY KEY ([iLedgerID]),
   CONSTRAINT [UK_vLedgerName] UNIQUE ([vLedgerName])
)
GO

CREATE TABLE [dbo].[GSTChapter] (
   [vChapterNo] nvarchar(10) NOT NULL,
   [vDescription] nvarchar(256) NULL,
   CONSTRAINT [PK_GSTChapter] PRIMARY KEY ([vChapterNo])
)
GO

CREATE TABLE [dbo].[GSTTaxRule] (
   [iRuleIndex] bigint IDENTITY(1,1) NOT NULL,
   [dRatePUEnd] float NULL,
   [dRatePUStart] float NULL,
   [dTaxPercent] float NULL DEFAULT (0),
   [dteRuleEnd] datetime NULL,
   [dteRuleStart] datetime NULL,
   [vBasedOn] nvarchar(20) NULL,
   [vHSNCode] nvarchar(15) NULL,
   CONSTRAINT [PK_GSTTaxRule] PRIMARY KEY ([iRuleIndex])
)
GO

CREATE TABLE [dbo].[HSNMaster] (
   [vHSNCode] nvarchar(15) NOT NULL,
   [vChapterNo] nvarchar(10) NULL,
   [vDescription] nvarchar(256) NULL,
   CONSTRAINT [PK_HSNMaster] PRIMARY KEY ([vHSNCode])
)
GO

CREATE TABLE [dbo].[InterStockTransferDoc] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [dDocTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [iDestinationLocationID] bigint NULL,
   [iSeriesSL] int NULL,
   [iSourceLocationID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_InterStockTransferDoc] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[InterStockTransferItems] (
   [dAmount] float NULL DEFAULT (0),
   [dNetQtyPU] float NULL DEFAULT (0),
   [dQty] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[IssueVoucherDoc] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolIssueReturn] bit NULL DEFAULT (0),
   [dDocAmount] float NULL DEFAULT (0),
   [dDocQtyTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [iDocLedgerID] bigint NULL,
   [iLocationID] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_IssueVoucherDoc] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[IssueVoucherRows] (
   [dAmount] float NULL DEFAULT (0),
   [dQty] float NULL DEFAULT (0),
   [dQtyPU] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [dRatePU] float NULL DEFAULT (0),
   [iCostCenterID] bigint NULL,
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[ItemBatchTransaction] (
   [dAdjQty] float NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dMainQty] float NULL DEFAULT (0),
   [dNum1] float NULL DEFAULT (0),
   [dNum2] float NULL DEFAULT (0),
   [dNum3] float NULL DEFAULT (0),
   [dNum4] float NULL DEFAULT (0),
   [dNum5] float NULL DEFAULT (0),
   [dRatePU] float NULL DEFAULT (0),
   [dRateSU] float NULL DEFAULT (0),
   [dteTranDate] datetime NULL,
   [dThirdQty] float NULL DEFAULT (0),
   [dTotalQtyPU] float NULL DEFAULT (0),
   [iAdjUnitCode] bigint NULL,
   [iBatchID] bigint NULL,
   [iDocIDRef] bigint NULL,
   [iDocRowSL] bigint NULL,
   [iItemCode] bigint NULL,
   [iLocationID] bigint NULL,
   [iMainUnitCode] bigint NULL,
   [iShowDocID] bigint NULL,
   [iSL] int NULL,
   [vDocType] nvarchar(50) NULL,
   [vText1] nvarchar(255) NULL,
   [vText2] nvarchar(255) NULL,
   [vText3] nvarchar(255) NULL,
   [vText4] nvarchar(255) NULL,
   [vText5] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[ItemOpening] (
   [dQtyPU] float NULL DEFAULT (0),
   [iItemCode] bigint NULL,
   [iLocationID] bigint NULL
)
GO

CREATE TABLE [dbo].[Items] (
   [iItemCode] bigint IDENTITY(1,1) NOT NULL,
   [bolBatchEnabled] bit NULL DEFAULT (0),
   [bolFormulaEnabled] bit NULL DEFAULT (0),
   [bolPurDefaultUnitPrimary] bit NULL DEFAULT (0),
   [bolRateOnFirstUnit] bit NULL DEFAULT (0),
   [bolSaleDefaultUnitPrimary] bit NULL DEFAULT (0),
   [bolStockable] bit NULL DEFAULT (0),
   [dBalanceQty] float NULL DEFAULT (0),
   [dCostRatePU] float NULL DEFAULT (0),
   [dDefaultPurchaseTranQty] float NULL DEFAULT (0),
   [dDefaultSaleTranQty] float NULL DEFAULT (0),
   [dFormulaQty] float NULL DEFAULT (0),
   [dItemMRP] float NULL DEFAULT (0),
   [dItemRate] float NULL DEFAULT (0),
   [dMaxQty] float NULL DEFAULT (0),
   [dMinQty] float NULL DEFAULT (0),
   [dOpeningQty] float NULL DEFAULT (0),
   [dOpeningRate] float NULL DEFAULT (0),
   [dPurchaseRate] float NULL DEFAULT (0),
   [dReorderLevel] float NULL DEFAULT (0),
   [dteStartDate] datetime NULL,
   [dUnitConvFactor] float NULL DEFAULT (0),
   [iFormulaType] int NULL DEFAULT (0),
   [iItemUserGivenCode] bigint NULL,
   [iPGroupCode] bigint NULL,
   [iPUnitCode] bigint NULL,
   [iServicePlaceID] bigint NULL,
   [iSGroupCode] bigint NULL,
   [iSUnitCode] bigint NULL,
   [iTempleteID] bigint NULL,
   [vBarcode] nvarchar(255) NULL,
   [vFBDType] nvarchar(255) NULL,
   [vHSNCode] nvarchar(15) NULL,
   [vItemDescription] nvarchar(255) NULL,
   [vItemFullName] nvarchar(255) NULL,
   [vItemShortName] nvarchar(255) NULL,
   [vItemSize] nvarchar(255) NULL,
   [vNote] nvarchar(255) NULL,
   [vTag] nvarchar(255) NULL,
   CONSTRAINT [PK_Items] PRIMARY KEY ([iItemCode]),
   CONSTRAINT [UK_Items_FullName] UNIQUE ([vItemFullName]),
   CONSTRAINT [UK_Items_ShortName] UNIQUE ([vItemShortName]),
   CONSTRAINT [UK_Items_UserGrivenCode] UNIQUE ([iItemUserGivenCode]),
   CONSTRAINT [UK_Barcode] UNIQUE ([vBarcode])
)
GO

CREATE TABLE [dbo].[ItemsBatch] (
   [iBatchID] bigint IDENTITY(1,1) NOT NULL,
   [dMRP] float NULL DEFAULT (0),
   [dMRPPU] float NULL DEFAULT (0),
   [dMRPSU] float NULL DEFAULT (0),
   [dNum1] float NULL DEFAULT (0),
   [dNum2] float NULL DEFAULT (0),
   [dNum3] float NULL DEFAULT (0),
   [dPurRatePU] float NULL DEFAULT (0),
   [dPurRateSU] float NULL DEFAULT (0),
   [dSalRatePU] float NULL DEFAULT (0),
   [dSalRateSU] float NULL DEFAULT (0),
   [dteDate] datetime NULL,
   [iItemCode] bigint NULL,
   [vBarcode] nvarchar(255) NULL,
   [vBatchName] nvarchar(255) NULL,
   [vText1] nvarchar(255) NULL,
   [vText2] nvarchar(255) NULL,
   [vText3] nvarchar(255) NULL,
   CONSTRAINT [PK_ItemsBatch] PRIMARY KEY ([iBatchID])
)
GO

CREATE TABLE [dbo].[ItemsTempleteData] (
   [iFieldID] bigint NULL,
   [iItemCode] bigint NULL,
   [vFieldValue] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[ItemTransaction] (
   [dQtyPU] float NULL DEFAULT (0),
   [dteTranDate] datetime NULL,
   [iCostCenterID] bigint NULL,
   [iDocIDRef] bigint NULL,
   [iItemCode] bigint NULL,
   [iLocationID] bigint NULL,
   [iShowDocID] bigint NULL,
   [vDescription] nvarchar(256) NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocType] nvarchar(50) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL
)
GO

CREATE TABLE [dbo].[ItemTransactionDeleted] (
   [dQtyPU] float NULL DEFAULT (0),
   [dteTranDate] datetime NULL,
   [iCostCenterID] bigint NULL,
   [iDocIDRef] bigint NULL,
   [iItemCode] bigint NULL,
   [iLocationID] bigint NULL,
   [iShowDocID] bigint NULL,
   [vDescription] nvarchar(256) NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocType] nvarchar(50) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL
)
GO

CREATE TABLE [dbo].[JobOrder] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [dAmount] float NULL DEFAULT (0),
   [dteDeliveryDate] datetime NULL,
   [dteDocDate] datetime NULL,
   [iJPDocNo] bigint NULL,
   [iLocationID] bigint NULL,
   [iPartyID] bigint NULL,
   [vReference] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_JobOrder] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[JobOrderItems] (
   [dAmount] float NULL DEFAULT (0),
   [dNetQtyPU] float NULL DEFAULT (0),
   [dQty] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[JobOrderProcess] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [dteDocDate] datetime NULL,
   [iEmpID] bigint NULL,
   [iJODocNo] bigint NULL,
   [iLocationID] bigint NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_JobOrderProcess] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[JobOrderProcessItems] (
   [dNetQtyPU] float NULL DEFAULT (0),
   [dQty] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[JournalVoucherDoc] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [dDocTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [iEditCount] int NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_JournalVoucherDoc] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[JournalVoucherRows] (
   [dAmount] float NULL DEFAULT (0),
   [iCostCenterID] bigint NULL,
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iTaxTypeID] bigint NULL,
   [vDescription] nvarchar(256) NULL,
   [vDrCr] nvarchar(10) NULL
)
GO

CREATE TABLE [dbo].[KOT] (
   [iKOTID] bigint IDENTITY(1,1) NOT NULL,
   [bolComplementary] bit NULL DEFAULT (0),
   [dProductValueTotal] float NULL DEFAULT (0),
   [dServiceChargePercent] float NULL DEFAULT (0),
   [dteKOTDate] datetime NULL,
   [iAgentID] bigint NULL,
   [iKOTDailySL] bigint NULL,
   [iMode] int NULL,
   [iSaleDocID] bigint NULL,
   [iServicePlaceID] bigint NULL,
   [vTableRef] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_KOT] PRIMARY KEY ([iKOTID])
)
GO

CREATE TABLE [dbo].[KOTItems] (
   [dQty] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [iItemCode] bigint NULL,
   [iKOTID] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL
)
GO

CREATE TABLE [dbo].[LedgerTransaction] (
   [dteTranDate] datetime NULL,
   [dTranAmount] float NULL DEFAULT (0),
   [iCostCenterID] bigint NULL,
   [iDocIDRef] bigint NULL,
   [iLedgerID] bigint NULL,
   [iOppLedgerID] bigint NULL,
   [iShowDocID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocType] nvarchar(50) NULL,
   [vDrCr] nvarchar(10) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vTranDescription] nvarchar(650) NULL,
   [vUserID] nvarchar(15) NULL
)
GO

CREATE TABLE [dbo].[LedgerTransactionDeleted] (
   [dteTranDate] datetime NULL,
   [dTranAmount] float NULL DEFAULT (0),
   [iCostCenterID] bigint NULL,
   [iDocIDRef] bigint NULL,
   [iLedgerID] bigint NULL,
   [iOppLedgerID] bigint NULL,
   [iShowDocID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocType] nvarchar(50) NULL,
   [vDrCr] nvarchar(10) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vTranDescription] nvarchar(650) NULL,
   [vUserID] nvarchar(15) NULL
)
GO

CREATE TABLE [dbo].[LedgerType] (
   [iLedgerTypeID] bigint IDENTITY(1,1) NOT NULL,
   [cFinalAccountID] nchar(1) NULL,
   [iShortIndex] int NULL,
   [vDrCr] nvarchar(10) NULL,
   [vGroupName] nvarchar(255) NULL,
   [vLedgerNature] nvarchar(255) NULL,
   [vTaxType] nvarchar(255) NULL,
   [vTypeName] nvarchar(255) NULL,
   CONSTRAINT [PK_LedgerType] PRIMARY KEY ([iLedgerTypeID]),
   CONSTRAINT [UK_vTypeName] UNIQUE ([vTypeName])
)
GO

CREATE TABLE [dbo].[Location] (
   [iLocationID] bigint IDENTITY(1,1) NOT NULL,
   [vLocationName] nvarchar(255) NULL,
   CONSTRAINT [PK_Location] PRIMARY KEY ([iLocationID]),
   CONSTRAINT [UK_vLocationName] UNIQUE ([vLocationName])
)
GO

CREATE TABLE [dbo].[PartyAdjustable] (
   [iPartyTranID] bigint IDENTITY(1,1) NOT NULL,
   [bolAutoAdjustment] bit NULL DEFAULT (0),
   [bolClearExisting] bit NULL DEFAULT (0),
   [bolListDebitElseCredit] bit NULL DEFAULT (0),
   [bolOpeningDoc] bit NULL DEFAULT (0),
   [dPartyAmount] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteDueDate] datetime NULL,
   [dUnAdjAmount] float NULL DEFAULT (0),
   [iDocSrcID] bigint NULL,
   [iPartyLedgerID] bigint NULL,
   [iShowDocID] bigint NULL,
   [iSL] int NULL,
   [vDocType] nvarchar(50) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vTranDrCr] nvarchar(2) NULL,
   CONSTRAINT [PK_PartyAdjustable] PRIMARY KEY ([iPartyTranID])
)
GO

CREATE TABLE [dbo].[PartyAdjustment] (
   [bolAutoPost] bit NULL DEFAULT (0),
   [dAdjAmount] float NULL DEFAULT (0),
   [dteAdjustment] datetime NULL,
   [iPartyTranIDCr] bigint NULL,
   [iPartyTranIDDr] bigint NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL
)
GO

CREATE TABLE [dbo].[PartyPGroup] (
   [iPartyPGroupID] bigint IDENTITY(1,1) NOT NULL,
   [vPartyPGroupName] nvarchar(255) NULL,
   CONSTRAINT [PK_PartyPGroup] PRIMARY KEY ([iPartyPGroupID]),
   CONSTRAINT [UK_vPartyPGroupName] UNIQUE ([vPartyPGroupName])
)
GO

CREATE TABLE [dbo].[PartySGroup] (
   [iPartySGroupID] bigint IDENTITY(1,1) NOT NULL,
   [vPartySGroupName] nvarchar(255) NULL,
   CONSTRAINT [PK_PartySGroup] PRIMARY KEY ([iPartySGroupID]),
   CONSTRAINT [UK_vPartySGroupName] UNIQUE ([vPartySGroupName])
)
GO

CREATE TABLE [dbo].[PGroup] (
   [iPGroupCode] bigint IDENTITY(1,1) NOT NULL,
   [bolFormula] bit NULL DEFAULT (0),
   [bolPurchase] bit NULL DEFAULT (0),
   [bolSale] bit NULL DEFAULT (0),
   [vPGroupAlias] nvarchar(255) NULL,
   [vPGroupDescription] nvarchar(255) NULL,
   [vPGroupName] nvarchar(255) NULL,
   CONSTRAINT [PK_PGroup] PRIMARY KEY ([iPGroupCode]),
   CONSTRAINT [UK_vPGroupName] UNIQUE ([vPGroupName])
)
GO

CREATE TABLE [dbo].[ProductionFormula] (
   [dPerUnitQty] float NULL DEFAULT (0),
   [dQtyInput] float NULL DEFAULT (0),
   [iIngredientCode] bigint NULL,
   [iItemCode] bigint NULL,
   [iSL] int NULL
)
GO

CREATE TABLE [dbo].[Province] (
   [iProvinceID] bigint IDENTITY(1,1) NOT NULL,
   [iCountryID] bigint NULL,
   [vGovtID] nvarchar(255) NULL,
   [vProvinceName] nvarchar(255) NULL,
   CONSTRAINT [PK_Province] PRIMARY KEY ([iProvinceID])
)
GO

CREATE TABLE [dbo].[ProvinceTaxType] (
   [iProvinceID] bigint NULL,
   [iTaxTypeID] bigint NULL
)
GO

CREATE TABLE [dbo].[PurchaseBill] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [bolResvTag1] bit NULL DEFAULT (0),
   [bolResvTag2] bit NULL DEFAULT (0),
   [dDiscountTotal] float NULL DEFAULT (0),
   [dNetBalance] float NULL DEFAULT (0),
   [dResvTag1] float NULL DEFAULT (0),
   [dResvTag2] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteDueDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [dteRefDate] datetime NULL,
   [dTermTotal] float NULL DEFAULT (0),
   [dTotalProductValue] float NULL DEFAULT (0),
   [iAgentID] bigint NULL,
   [iCRLedger] bigint NULL,
   [iCRLedgerID] bigint NULL,
   [iDRLedgerID] bigint NULL,
   [iEditCount] int NULL,
   [iJPDocNo] bigint NULL,
   [iLocationID] bigint NULL,
   [iOrderDocID] bigint NULL,
   [iPartyID] bigint NULL,
   [iPDocNo] bigint NULL,
   [iSDocNo] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vAddress] nvarchar(255) NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vFilingStatus] nvarchar(255) NULL,
   [vFormType] nvarchar(10) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vName] nvarchar(255) NULL,
   [vPhone] nvarchar(255) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_PurchaseBill] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[PurchaseDiscountMaster] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [dteStartDate] datetime NULL,
   [iDiscountLedgerID] bigint NULL,
   [iItemCode] bigint NULL,
   [iPartyLedgerID] bigint NULL,
   [iPartySGroupID] bigint NULL,
   [iPGroupCode] bigint NULL,
   [iSGroupCode] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[PurchaseDiscounts] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[PurchaseDiscountTax] (
   [cPlusMinus] nchar(1) NULL,
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[PurchaseItems] (
   [dAdjQty] float NULL DEFAULT (0),
   [dDiscountTotal] float NULL DEFAULT (0),
   [dDutyPerQty] float NULL DEFAULT (0),
   [dDutyTotal] float NULL DEFAULT (0),
   [dMainQty] float NULL DEFAULT (0),
   [dMainQtyPU] float NULL DEFAULT (0),
   [dMRP] float NULL DEFAULT (0),
   [dNetTotal] float NULL DEFAULT (0),
   [dProductValue] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [dTaxableValue] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [iAgentID] bigint NULL,
   [iBarcodeQty] bigint NULL,
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iLocationID] bigint NULL,
   [iPurchaseCRLedgerID] bigint NULL,
   [iPurchaseDRLedgerID] bigint NULL,
   [iSaleCRLedgerID] bigint NULL,
   [iSaleDrLedgerID] bigint NULL,
   [iSaleReturnDRLedgerID] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [iUnitCodeAdj] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[PurchaseOrder] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolDocClosed] bit NULL DEFAULT (0),
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [dEstimate] float NULL DEFAULT (0),
   [dteDelivery] datetime NULL,
   [dteDocDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [iAgentID] bigint NULL,
   [iEditCount] int NULL,
   [iPartyID] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vFilingStatus] nvarchar(255) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_PurchaseOrder] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[PurchaseOrderBatch] (
   [bolBatchEnabled] bit NULL DEFAULT (0),
   [bolPurDefaultUnitPrimary] bit NULL DEFAULT (0),
   [bolTake] bit NULL DEFAULT (0),
   [dDefaultPurchaseTranQty] float NULL DEFAULT (0),
   [dQuantity] float NULL DEFAULT (0),
   [iItemCode] bigint NULL,
   [iPUnitCode] bigint NULL,
   [iUnitCode] bigint NULL,
   [vBatchName] nvarchar(255) NULL,
   [vOrderRowID] nvarchar(20) NULL,
   [vQuantity] nvarchar(255) NULL,
   [vReference] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[PurchaseOrderItems] (
   [dMainQty] float NULL DEFAULT (0),
   [dMainQtyPU] float NULL DEFAULT (0),
   [dMainQtyPUUsed] float NULL DEFAULT (0),
   [dProductValue] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [vDescription] nvarchar(256) NULL,
   [vOrderRowID] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[PurchaseOrderTemplateData] (
   [iDocID] bigint NULL,
   [iFieldID] bigint NULL,
   [vFieldValue] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[PurchaseRateMaster] (
   [bolRateOnFirstUnit] bit NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dteStartDate] datetime NULL,
   [iItemCode] bigint NULL,
   [iPartyLedgerID] bigint NULL,
   [iPartyPGroupID] bigint NULL,
   [iPartySGroupID] bigint NULL,
   [iServicePlaceID] bigint NULL
)
GO

CREATE TABLE [dbo].[PurchaseReturnBill] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [bolResvTag1] bit NULL DEFAULT (0),
   [bolResvTag2] bit NULL DEFAULT (0),
   [dDiscountTotal] float NULL DEFAULT (0),
   [dNetBalance] float NULL DEFAULT (0),
   [dResvTag1] float NULL DEFAULT (0),
   [dResvTag2] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteDueDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [dteRefDate] datetime NULL,
   [dTermTotal] float NULL DEFAULT (0),
   [dTotalProductValue] float NULL DEFAULT (0),
   [iAgentID] bigint NULL,
   [iCRLedger] bigint NULL,
   [iCRLedgerID] bigint NULL,
   [iDRLedgerID] bigint NULL,
   [iEditCount] int NULL,
   [iJPDocNo] bigint NULL,
   [iLocationID] bigint NULL,
   [iOrderDocID] bigint NULL,
   [iPartyID] bigint NULL,
   [iPDocNo] bigint NULL,
   [iSDocNo] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vAddress] nvarchar(255) NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vFilingStatus] nvarchar(255) NULL,
   [vFormType] nvarchar(10) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vName] nvarchar(255) NULL,
   [vPhone] nvarchar(255) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_PurchaseReturnBill] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[PurchaseReturnDiscounts] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[PurchaseReturnDiscountTax] (
   [cPlusMinus] nchar(1) NULL,
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[PurchaseReturnItems] (
   [dAdjQty] float NULL DEFAULT (0),
   [dDiscountTotal] float NULL DEFAULT (0),
   [dDutyPerQty] float NULL DEFAULT (0),
   [dDutyTotal] float NULL DEFAULT (0),
   [dMainQty] float NULL DEFAULT (0),
   [dMainQtyPU] float NULL DEFAULT (0),
   [dMRP] float NULL DEFAULT (0),
   [dNetTotal] float NULL DEFAULT (0),
   [dProductValue] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [dTaxableValue] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [iAgentID] bigint NULL,
   [iBarcodeQty] bigint NULL,
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iLocationID] bigint NULL,
   [iPurchaseCRLedgerID] bigint NULL,
   [iPurchaseDRLedgerID] bigint NULL,
   [iSaleCRLedgerID] bigint NULL,
   [iSaleDrLedgerID] bigint NULL,
   [iSaleReturnDRLedgerID] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [iUnitCodeAdj] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[PurchaseReturnTaxes] (
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iTaxTypeID] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[PurchaseReturnTemplateData] (
   [iDocID] bigint NULL,
   [iFieldID] bigint NULL,
   [vFieldValue] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[PurchaseReturnTerms] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[PurchaseTaxes] (
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iTaxTypeID] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[PurchaseTaxMaster] (
   [dPercent] float NULL DEFAULT (0),
   [iItemCode] bigint NULL,
   [iPartyLedgerID] bigint NULL,
   [iPartySGroupID] bigint NULL,
   [iSGroupCode] bigint NULL,
   [iTaxLedgerID] bigint NULL,
   [iTaxTypeID] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[PurchaseTemplateData] (
   [iDocID] bigint NULL,
   [iFieldID] bigint NULL,
   [vFieldValue] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[PurchaseTerms] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[RestobarTableMaster] (
   [iServicePlaceID] bigint NULL,
   [vTableRef] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[SaleBill] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [bolResvTag1] bit NULL DEFAULT (0),
   [bolResvTag2] bit NULL DEFAULT (0),
   [dDiscountTotal] float NULL DEFAULT (0),
   [dNetBalance] float NULL DEFAULT (0),
   [dResvTag1] float NULL DEFAULT (0),
   [dResvTag2] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteDueDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [dteRefDate] datetime NULL,
   [dTermTotal] float NULL DEFAULT (0),
   [dTotalProductValue] float NULL DEFAULT (0),
   [iAgentID] bigint NULL,
   [iCRLedger] bigint NULL,
   [iCRLedgerID] bigint NULL,
   [iDRLedgerID] bigint NULL,
   [iEditCount] int NULL,
   [iJPDocNo] bigint NULL,
   [iLocationID] bigint NULL,
   [iOrderDocID] bigint NULL,
   [iPartyID] bigint NULL,
   [iPDocNo] bigint NULL,
   [iSDocNo] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vAddress] nvarchar(255) NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vFilingStatus] nvarchar(255) NULL,
   [vFormType] nvarchar(10) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vName] nvarchar(255) NULL,
   [vPhone] nvarchar(255) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_SaleBill] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[SaleDiscountMaster] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [dteStartDate] datetime NULL,
   [iDiscountLedgerID] bigint NULL,
   [iItemCode] bigint NULL,
   [iPartyLedgerID] bigint NULL,
   [iPartySGroupID] bigint NULL,
   [iPGroupCode] bigint NULL,
   [iSGroupCode] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleDiscounts] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleDiscountScheme] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [dQtyPUEnd] float NULL,
   [dQtyPUStart] float NULL,
   [dRatePUEnd] float NULL,
   [dRatePUStart] float NULL,
   [dteEndDate] datetime NULL,
   [dteStartDate] datetime NULL,
   [iDiscountLedgerID] bigint NULL,
   [iItemCode] bigint NULL,
   [iPartyLedgerID] bigint NULL,
   [iPartySGroupID] bigint NULL,
   [iPGroupCode] bigint NULL,
   [iSGroupCode] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleDiscountTax] (
   [cPlusMinus] nchar(1) NULL,
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[SaleItems] (
   [dAdjQty] float NULL DEFAULT (0),
   [dDiscountTotal] float NULL DEFAULT (0),
   [dDutyPerQty] float NULL DEFAULT (0),
   [dDutyTotal] float NULL DEFAULT (0),
   [dMainQty] float NULL DEFAULT (0),
   [dMainQtyPU] float NULL DEFAULT (0),
   [dMRP] float NULL DEFAULT (0),
   [dNetTotal] float NULL DEFAULT (0),
   [dProductValue] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [dTaxableValue] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [iAgentID] bigint NULL,
   [iBarcodeQty] bigint NULL,
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iLocationID] bigint NULL,
   [iPurchaseCRLedgerID] bigint NULL,
   [iPurchaseDRLedgerID] bigint NULL,
   [iSaleCRLedgerID] bigint NULL,
   [iSaleDrLedgerID] bigint NULL,
   [iSaleReturnDRLedgerID] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [iUnitCodeAdj] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[SaleOrder] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolDocClosed] bit NULL DEFAULT (0),
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [dEstimate] float NULL DEFAULT (0),
   [dteDelivery] datetime NULL,
   [dteDocDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [iAgentID] bigint NULL,
   [iEditCount] int NULL,
   [iPartyID] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vFilingStatus] nvarchar(255) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_SaleOrder] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[SaleOrderBatch] (
   [dQuantity] float NULL DEFAULT (0),
   [vBatchName] nvarchar(255) NULL,
   [vOrderRowID] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleOrderItems] (
   [dMainQty] float NULL DEFAULT (0),
   [dMainQtyPU] float NULL DEFAULT (0),
   [dMainQtyPUUsed] float NULL DEFAULT (0),
   [dProductValue] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [vDescription] nvarchar(256) NULL,
   [vOrderRowID] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleOrderTemplateData] (
   [iDocID] bigint NULL,
   [iFieldID] bigint NULL,
   [vFieldValue] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[SalePromotionScheme] (
   [iSchemeID] bigint IDENTITY(1,1) NOT NULL,
   [iItemCode] bigint NULL,
   [iPGroupCode] bigint NULL,
   [iQtyPUBuy] bigint NULL,
   [iQtyPUFree] bigint NULL,
   [iSGroupCode] bigint NULL,
   CONSTRAINT [PK_SalePromotionScheme] PRIMARY KEY ([iSchemeID])
)
GO

CREATE TABLE [dbo].[SaleRateMaster] (
   [bolRateOnFirstUnit] bit NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dteStartDate] datetime NULL,
   [iItemCode] bigint NULL,
   [iPartyLedgerID] bigint NULL,
   [iPartyPGroupID] bigint NULL,
   [iPartySGroupID] bigint NULL,
   [iServicePlaceID] bigint NULL
)
GO

CREATE TABLE [dbo].[SaleReturnBill] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [bolRegisteredParty] bit NULL DEFAULT (0),
   [bolResvTag1] bit NULL DEFAULT (0),
   [bolResvTag2] bit NULL DEFAULT (0),
   [dDiscountTotal] float NULL DEFAULT (0),
   [dNetBalance] float NULL DEFAULT (0),
   [dResvTag1] float NULL DEFAULT (0),
   [dResvTag2] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [dteDocDate] datetime NULL,
   [dteDueDate] datetime NULL,
   [dteLastEdit] datetime NULL,
   [dteRefDate] datetime NULL,
   [dTermTotal] float NULL DEFAULT (0),
   [dTotalProductValue] float NULL DEFAULT (0),
   [iAgentID] bigint NULL,
   [iCRLedger] bigint NULL,
   [iCRLedgerID] bigint NULL,
   [iDRLedgerID] bigint NULL,
   [iEditCount] int NULL,
   [iJPDocNo] bigint NULL,
   [iLocationID] bigint NULL,
   [iOrderDocID] bigint NULL,
   [iPartyID] bigint NULL,
   [iPDocNo] bigint NULL,
   [iSDocNo] bigint NULL,
   [iSeriesSL] int NULL,
   [iShowID] bigint NULL,
   [vAddress] nvarchar(255) NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vFilingStatus] nvarchar(255) NULL,
   [vFormType] nvarchar(10) NULL,
   [vGSTInvoiceType] nvarchar(10) NULL,
   [vGSTPoS] nvarchar(20) NULL,
   [vName] nvarchar(255) NULL,
   [vPhone] nvarchar(255) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_SaleReturnBill] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[SaleReturnDiscounts] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleReturnDiscountTax] (
   [cPlusMinus] nchar(1) NULL,
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[SaleReturnItems] (
   [dAdjQty] float NULL DEFAULT (0),
   [dDiscountTotal] float NULL DEFAULT (0),
   [dDutyPerQty] float NULL DEFAULT (0),
   [dDutyTotal] float NULL DEFAULT (0),
   [dMainQty] float NULL DEFAULT (0),
   [dMainQtyPU] float NULL DEFAULT (0),
   [dMRP] float NULL DEFAULT (0),
   [dNetTotal] float NULL DEFAULT (0),
   [dProductValue] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [dTaxableValue] float NULL DEFAULT (0),
   [dTaxTotal] float NULL DEFAULT (0),
   [iAgentID] bigint NULL,
   [iBarcodeQty] bigint NULL,
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iLocationID] bigint NULL,
   [iPurchaseCRLedgerID] bigint NULL,
   [iPurchaseDRLedgerID] bigint NULL,
   [iSaleCRLedgerID] bigint NULL,
   [iSaleDrLedgerID] bigint NULL,
   [iSaleReturnDRLedgerID] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [iUnitCodeAdj] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[SaleReturnTaxes] (
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iTaxTypeID] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleReturnTemplateData] (
   [iDocID] bigint NULL,
   [iFieldID] bigint NULL,
   [vFieldValue] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[SaleReturnTerms] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[SaleTaxes] (
   [bolInclusiveTax] bit NULL DEFAULT (0),
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemSL] int NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [iTaxTypeID] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleTaxMaster] (
   [dPercent] float NULL DEFAULT (0),
   [iItemCode] bigint NULL,
   [iPartyLedgerID] bigint NULL,
   [iPartySGroupID] bigint NULL,
   [iSGroupCode] bigint NULL,
   [iTaxLedgerID] bigint NULL,
   [iTaxTypeID] bigint NULL,
   [vBasedOn] nvarchar(20) NULL
)
GO

CREATE TABLE [dbo].[SaleTemplateData] (
   [iDocID] bigint NULL,
   [iFieldID] bigint NULL,
   [vFieldValue] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[SaleTerms] (
   [dAmount] float NULL DEFAULT (0),
   [dPercent] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iLedgerID] bigint NULL,
   [iSL] int NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[ServicePlace] (
   [iID] bigint IDENTITY(1,1) NOT NULL,
   [dCharge] float NULL DEFAULT (0),
   [iLedgerID] bigint NULL,
   [vPlace] nvarchar(255) NULL,
   CONSTRAINT [PK_ServicePlace] PRIMARY KEY ([iID])
)
GO

CREATE TABLE [dbo].[Settings] (
   [vKey] nvarchar(100) NOT NULL,
   [vUserID] nvarchar(15) NOT NULL,
   [vValue] nvarchar(255) NOT NULL CONSTRAINT DF_Settings_vValue DEFAULT (N''),
   CONSTRAINT [PK_Settings] PRIMARY KEY ([vKey], [vUserID])
)
GO

CREATE TABLE [dbo].[SGroup] (
   [iSGroupCode] bigint IDENTITY(1,1) NOT NULL,
   [vNoteList] nvarchar(255) NULL,
   [vSGroupAlias] nvarchar(255) NULL,
   [vSGroupDescription] nvarchar(255) NULL,
   [vSGroupName] nvarchar(255) NULL,
   [vSizeList] nvarchar(255) NULL,
   CONSTRAINT [PK_SGroup] PRIMARY KEY ([iSGroupCode]),
   CONSTRAINT [UK_vSGroupName] UNIQUE ([vSGroupName])
)
GO

CREATE TABLE [dbo].[StockAdjustmentDoc] (
   [iDocNo] bigint IDENTITY(1,1) NOT NULL,
   [dteDocDate] datetime NULL,
   [iLocationID] bigint NULL,
   [iSeriesSL] int NULL,
   [vDocNo] nvarchar(16) NULL,
   [vDocSeries] nvarchar(10) NULL,
   [vRefNo] nvarchar(255) NULL,
   [vRemarks] nvarchar(255) NULL,
   [vUserID] nvarchar(15) NULL,
   CONSTRAINT [PK_StockAdjustmentDoc] PRIMARY KEY ([iDocNo])
)
GO

CREATE TABLE [dbo].[StockAdjustmentItems] (
   [cAddLess] nchar(1) NULL,
   [dAmount] float NULL DEFAULT (0),
   [dNetQtyPU] float NULL DEFAULT (0),
   [dQty] float NULL DEFAULT (0),
   [dRate] float NULL DEFAULT (0),
   [iDocNo] bigint NULL,
   [iItemCode] bigint NULL,
   [iSL] int NULL,
   [iUnitCode] bigint NULL,
   [vDescription] nvarchar(256) NULL
)
GO

CREATE TABLE [dbo].[TaxTypes] (
   [iTaxTypeID] bigint NOT NULL,
   [bolInputOutput] bit NULL DEFAULT (0),
   [vTag1] nvarchar(255) NULL,
   [vTaxType] nvarchar(255) NULL,
   CONSTRAINT [PK_TaxTypes] PRIMARY KEY ([iTaxTypeID]),
   CONSTRAINT [UK_TaxTypes] UNIQUE ([vTaxType])
)
GO

CREATE TABLE [dbo].[TempleteDataType] (
   [iDataTypeID] int NOT NULL,
   [vDataTypeName] nvarchar(255) NULL,
   CONSTRAINT [PK_TempleteDataType] PRIMARY KEY ([iDataTypeID])
)
GO

CREATE TABLE [dbo].[TempleteField] (
   [iFieldID] bigint IDENTITY(1,1) NOT NULL,
   [iDataTypeID] int NULL,
   [iFieldDataDecimalPlace] int NULL,
   [iFieldDataLength] int NULL,
   [iTempleteID] bigint NULL,
   [vFieldDefaultValue] nvarchar(255) NULL,
   [vFieldLableText] nvarchar(255) NULL,
   [vListValues] nvarchar(255) NULL,
   CONSTRAINT [PK_TempleteField] PRIMARY KEY ([iFieldID])
)
GO

CREATE TABLE [dbo].[TempleteMap] (
   [iTempleteID] bigint IDENTITY(1,1) NOT NULL,
   [vTempleteName] nvarchar(255) NULL,
   CONSTRAINT [PK_TempleteMap] PRIMARY KEY ([iTempleteID]),
   CONSTRAINT [UK_vTempleteName] UNIQUE ([vTempleteName])
)
GO

CREATE TABLE [dbo].[Units] (
   [iUnitCode] bigint IDENTITY(1,1) NOT NULL,
   [vUnitName] nvarchar(255) NULL,
   CONSTRAINT [PK_Units] PRIMARY KEY ([iUnitCode]),
   CONSTRAINT [UK_vUnitName] UNIQUE ([vUnitName])
)
GO

CREATE TABLE [dbo].[UserPrivilege] (
   [vUserID] nvarchar(15) NOT NULL,
   [vObjectName] nvarchar(100) NOT NULL,
   [bolPermission] bit NULL DEFAULT (0),
   CONSTRAINT [PK_UserPrivilege] PRIMARY KEY ([vUserID], [vObjectName])
)
GO

CREATE TABLE [dbo].[Users] (
   [vUserID] nvarchar(15) NOT NULL,
   [bolAdmin] bit NULL DEFAULT (0),
   [bolEnabled] bit NULL DEFAULT (0),
   [vToolBarSelected] nvarchar(max) NULL,
   [vToolBarUnselected] nvarchar(max) NULL,
   [vUserName] nvarchar(255) NULL,
   CONSTRAINT [PK_Users] PRIMARY KEY ([vUserID])
)
GO

ALTER TABLE [dbo].[GLedger] ADD CONSTRAINT [FK_GLedger_LedgerType] FOREIGN KEY ([iLedgerTypeID]) REFERENCES [dbo].[LedgerType] ([iLedgerTypeID])
GO

ALTER TABLE [dbo].[LedgerTransaction] ADD CONSTRAINT [FK_LedgerTransaction_GLedger] FOREIGN KEY ([iLedgerID]) REFERENCES [dbo].[GLedger] ([iLedgerID])
GO

ALTER TABLE [dbo].[Province] ADD CONSTRAINT [FK_Province_Country] FOREIGN KEY ([iCountryID]) REFERENCES [dbo].[Country] ([iCountryID])
GO

ALTER TABLE [dbo].[UserPrivilege] ADD CONSTRAINT [FK_UserPrivilege_Users] FOREIGN KEY ([vUserID]) REFERENCES [dbo].[Users] ([vUserID])
GO

ALTER TABLE [dbo].[ItemTransaction] ADD CONSTRAINT [FK_ItemTransaction_Items] FOREIGN KEY ([iItemCode]) REFERENCES [dbo].[Items] ([iItemCode])
GO

ALTER TABLE [dbo].[SaleItems] ADD CONSTRAINT [FK_SaleItems_Items] FOREIGN KEY ([iItemCode]) REFERENCES [dbo].[Items] ([iItemCode])
GO

ALTER TABLE [dbo].[PurchaseItems] ADD CONSTRAINT [FK_PurchaseItems_Items] FOREIGN KEY ([iItemCode]) REFERENCES [dbo].[Items] ([iItemCode])
GO

ALTER TABLE [dbo].[SaleReturnItems] ADD CONSTRAINT [FK_SaleReturnItems_Items] FOREIGN KEY ([iItemCode]) REFERENCES [dbo].[Items] ([iItemCode])
GO

ALTER TABLE [dbo].[PurchaseReturnItems] ADD CONSTRAINT [FK_PurchaseReturnItems_Items] FOREIGN KEY ([iItemCode]) REFERENCES [dbo].[Items] ([iItemCode])
GO

ALTER TABLE [dbo].[Items] ADD CONSTRAINT [FK_Items_Units] FOREIGN KEY ([iPUnitCode]) REFERENCES [dbo].[Units] ([iUnitCode])
GO

ALTER TABLE [dbo].[Items] ADD CONSTRAINT [FK_Items_PGroup] FOREIGN KEY ([iPGroupCode]) REFERENCES [dbo].[PGroup] ([iPGroupCode])
GO

ALTER TABLE [dbo].[Items] ADD CONSTRAINT [FK_Items_SGroup] FOREIGN KEY ([iSGroupCode]) REFERENCES [dbo].[SGroup] ([iSGroupCode])
GO

ALTER TABLE [dbo].[SaleReturnBill] ADD CONSTRAINT [FK_SaleReturnBill_SaleBill] FOREIGN KEY ([iSDocNo]) REFERENCES [dbo].[SaleBill] ([iDocNo])
GO

ALTER TABLE [dbo].[PurchaseReturnBill] ADD CONSTRAINT [FK_PurchaseReturnBill_PurchaseBill] FOREIGN KEY ([iPDocNo]) REFERENCES [dbo].[PurchaseBill] ([iDocNo])
GO

ALTER TABLE [dbo].[SaleBill] ADD CONSTRAINT [FK_SaleBill_JobOrderProcess] FOREIGN KEY ([iJPDocNo]) REFERENCES [dbo].[JobOrderProcess] ([iDocNo])
GO

ALTER TABLE [dbo].[ProvinceTaxType] ADD CONSTRAINT [FK_ProvinceTaxType_TaxTypes] FOREIGN KEY ([iTaxTypeID]) REFERENCES [dbo].[TaxTypes] ([iTaxTypeID])
GO

ALTER TABLE [dbo].[GSTTaxRule] ADD CONSTRAINT [FK_GSTTaxRule_HSNMaster] FOREIGN KEY ([vHSNCode]) REFERENCES [dbo].[HSNMaster] ([vHSNCode])
GO

ALTER TABLE [dbo].[ProductionFormula] ADD CONSTRAINT [FK_ProductionFormula_Items] FOREIGN KEY ([iIngredientCode]) REFERENCES [dbo].[Items] ([iItemCode])
GO

ALTER TABLE [dbo].[RestobarTableMaster] ADD CONSTRAINT [FK_RestobarTableMaster_ServicePlace] FOREIGN KEY ([iServicePlaceID]) REFERENCES [dbo].[ServicePlace] ([iID])
GO
-- ---------------------------------------------------------------------------------------------
-- Views
-- ---------------------------------------------------------------------------------------------
CREATE VIEW [dbo].[VW_LedgerTransaction]
AS
SELECT TR.iLedgerID, TR.dteTranDate, TR.vTranDescription, TR.dTranAmount, TR.vDrCr, TR.vDocType, TR.iDocIDRef,
       TR.iShowDocID, TR.vDocNo, TR.vRefNo, TR.vUserID, TR.iOppLedgerID, TR.iCostCenterID,
       G.vLedgerName, G.dOpening, G.dBalance, G.iLedgerTypeID,
       T.vTypeName, T.vGroupName, T.vLedgerNature, T.cFinalAccountID, T.iShortIndex, T.vDrCr AS vTypeDrCr,
       O.vLedgerName AS vOppLedgerName,
       CASE WHEN TR.vDrCr = N'Dr' THEN TR.dTranAmount ELSE 0 END AS dDebit,
       CASE WHEN TR.vDrCr = N'Cr' THEN TR.dTranAmount ELSE 0 END AS dCredit,
       CASE WHEN TR.vDrCr = N'Dr' THEN TR.dTranAmount ELSE 0 END AS dDRAmount,
       CASE WHEN TR.vDrCr = N'Cr' THEN TR.dTranAmount ELSE 0 END AS dCRAmount,
       CASE WHEN TR.vDrCr = N'Dr' THEN TR.dTranAmount ELSE -TR.dTranAmount END AS dAmount
FROM (
   SELECT iLedgerID, dteTranDate, vTranDescription, dTranAmount, vDrCr, vDocType, iDocIDRef, iShowDocID,
          vDocNo, vRefNo, vUserID, iOppLedgerID, iCostCenterID
   FROM LedgerTransaction
   UNION ALL
   SELECT OG.iLedgerID, NULL, N'Opening Balance', ABS(OG.dOpening),
          CASE WHEN (OG.dOpening >= 0 AND OT.vDrCr = N'Dr') OR (OG.dOpening < 0 AND OT.vDrCr = N'Cr') THEN N'Dr' ELSE N'Cr' END,
          N'Master', 0, 0, NULL, NULL, NULL, NULL, NULL
   FROM GLedger AS OG
   INNER JOIN LedgerType AS OT ON OG.iLedgerTypeID = OT.iLedgerTypeID
   WHERE ISNULL(OG.dOpening, 0) <> 0
   ) AS TR
INNER JOIN GLedger AS G ON TR.iLedgerID = G.iLedgerID
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
LEFT OUTER JOIN GLedger AS O ON TR.iOppLedgerID = O.iLedgerID
GO
CREATE VIEW [dbo].[VW_ItemByLocation]
AS
SELECT iItemCode, iLocationID, SUM(dQtyPU) AS dQtyPULocation
FROM (
   SELECT iItemCode, iLocationID, dQtyPU FROM ItemOpening
   UNION ALL
   SELECT iItemCode, iLocationID, dQtyPU FROM ItemTransaction
   ) AS T
GROUP BY iItemCode, iLocationID
GO
CREATE VIEW [dbo].[VW_StockTranLocation]
AS
SELECT T.iItemCode, I.vItemFullName, I.iPGroupCode, I.iSGroupCode, PG.vPGroupName, SG.vSGroupName,
       PU.vUnitName AS vPUnitName, SU.vUnitName AS vSUnitName, T.iLocationID, L.vLocationName,
       T.dteTranDate, T.vDocType, T.iShowDocID, T.iDocIDRef, T.dQtyPU,
       CASE WHEN ISNULL(I.dUnitConvFactor, 0) = 0 THEN T.dQtyPU ELSE T.dQtyPU / I.dUnitConvFactor END AS dQtySU,
       CASE WHEN T.dQtyPU > 0 THEN T.dQtyPU ELSE 0 END AS dInwardQtyPU,
       CASE WHEN T.dQtyPU < 0 THEN -T.dQtyPU ELSE 0 END AS dOutwardQtyPU
FROM (
   SELECT OI.iItemCode, O.iLocationID, NULL AS dteTranDate, N'Master' AS vDocType, NULL AS iShowDocID, NULL AS iDocIDRef, ISNULL(O.dQtyPU, 0) AS dQtyPU
   FROM Items AS OI LEFT OUTER JOIN ItemOpening AS O ON OI.iItemCode = O.iItemCode
   UNION ALL
   SELECT iItemCode, iLocationID, dteTranDate, vDocType, iShowDocID, iDocIDRef, dQtyPU FROM ItemTransaction
   ) AS T
INNER JOIN Items AS I ON T.iItemCode = I.iItemCode
LEFT OUTER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode
LEFT OUTER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode
LEFT OUTER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode
LEFT OUTER JOIN Units AS SU ON I.iSUnitCode = SU.iUnitCode
LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID
GO
CREATE VIEW [dbo].[VW_BatchTranLoc]
AS
SELECT B.iItemCode, BT.iBatchID, B.vBatchName, B.vBarcode, BT.iLocationID, L.vLocationName,
       PG.vPGroupName, SG.vSGroupName, PU.vUnitName AS vPUnitName, SU.vUnitName AS vSUnitName,
       B.dPurRatePU, B.dPurRateSU, B.dSalRatePU, B.dSalRateSU, B.dMRP,
       BT.dteTranDate, BT.vDocType, BT.iDocIDRef, BT.iShowDocID, BT.dTotalQtyPU AS dQtyPU, BT.dTotalQtyPU, BT.dThirdQty,
       CASE WHEN BT.vDocType = N'ProductBatchOpen' THEN BT.dTotalQtyPU ELSE 0 END AS dOpeningQty,
       CASE WHEN BT.vDocType <> N'ProductBatchOpen' AND BT.dTotalQtyPU > 0 THEN BT.dTotalQtyPU ELSE 0 END AS dInwardQty,
       CASE WHEN BT.vDocType <> N'ProductBatchOpen' AND BT.dTotalQtyPU < 0 THEN -BT.dTotalQtyPU ELSE 0 END AS dOutwardQty
FROM ItemBatchTransaction AS BT
INNER JOIN ItemsBatch AS B ON BT.iBatchID = B.iBatchID
INNER JOIN Items AS I ON B.iItemCode = I.iItemCode
LEFT OUTER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode
LEFT OUTER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode
LEFT OUTER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode
LEFT OUTER JOIN Units AS SU ON I.iSUnitCode = SU.iUnitCode
LEFT OUTER JOIN Location AS L ON BT.iLocationID = L.iLocationID
GO
CREATE VIEW [dbo].[VW_Party]
AS
SELECT N'N/A' AS Party, N'N/A' AS Ledger, N'N/A' AS [Type], N'' AS City, CAST(0 AS bigint) AS ID
UNION ALL
SELECT ISNULL(NULLIF(G.vContactName, N''), G.vLedgerName) AS Party, G.vLedgerName AS Ledger, T.vTypeName AS [Type],
       G.vCity AS City, G.iLedgerID AS ID
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature IN (N'Sundry Debtors', N'Sundry Creditors')
GO
CREATE VIEW [dbo].[VW_SaleLedgers]
AS
SELECT G.vLedgerName AS Ledger, T.vTypeName AS [Type], G.dBalance AS Balance, G.iLedgerID AS ID
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature = N'Sales'
GO
CREATE VIEW [dbo].[VW_CashBookLedger]
AS
SELECT G.vLedgerName AS Ledger, T.vTypeName AS [Type], G.dBalance AS Balance, G.iLedgerID AS ID
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature <> N'Stock'
GO
CREATE VIEW [dbo].[VW_TermLedger]
AS
SELECT G.vLedgerName AS [Ledger-Name], T.vTypeName AS [Type], G.dBalance AS Balance, G.iLedgerID AS ID
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature IN (N'Indirect Incomes', N'Indirect Expenses', N'Direct Expenses')
GO
CREATE VIEW [dbo].[VW_DiscountAllowedLedger]
AS
SELECT G.iLedgerID, G.vLedgerName
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature = N'Discount Allowed'
GO
CREATE VIEW [dbo].[VW_DiscountReceivedLedger]
AS
SELECT G.iLedgerID, G.vLedgerName
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature = N'Discount Received'
GO
CREATE VIEW [dbo].[VW_SaleTaxLedger]
AS
SELECT G.iLedgerID, G.vLedgerName
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature IN (N'Output VAT', N'Integrated Tax', N'Central Tax', N'State / UT Tax', N'Cess')
GO
CREATE VIEW [dbo].[VW_PurchaseTaxLedger]
AS
SELECT G.iLedgerID, G.vLedgerName
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature IN (N'Input VAT', N'Integrated Tax', N'Central Tax', N'State / UT Tax', N'Cess')
GO
CREATE VIEW [dbo].[VW_DebtorBalanceQuery]
AS
SELECT G.vLedgerName AS Ledger,
       CASE WHEN G.dBalance > 0 THEN G.dBalance ELSE 0 END AS Debit,
       CASE WHEN G.dBalance < 0 THEN -G.dBalance ELSE 0 END AS Credit,
       G.vContactName AS Contact, G.vCity AS City, G.vPhone AS Phone, G.iLedgerID AS ID
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature = N'Sundry Debtors'
GO
CREATE VIEW [dbo].[VW_CreditorBalanceQuery]
AS
SELECT G.vLedgerName AS Ledger,
       CASE WHEN G.dBalance < 0 THEN -G.dBalance ELSE 0 END AS Debit,
       CASE WHEN G.dBalance > 0 THEN G.dBalance ELSE 0 END AS Credit,
       G.vContactName AS Contact, G.vCity AS City, G.vPhone AS Phone, G.iLedgerID AS ID
FROM GLedger AS G
INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
WHERE T.vLedgerNature = N'Sundry Creditors'
GO
CREATE VIEW [dbo].[VW_SaleItems]
AS
SELECT DocItem.iDocNo,
       DocItem.iSL,
       DocItem.iItemCode,
       I.vBarcode,
       I.vItemFullName,
       I.vHSNCode,
       DocItem.dMRP,
       I.iPUnitCode AS iItemPUnitCode,
       PUnit.vUnitName AS vPUnitName,
       I.iSUnitCode AS iItemSUnitCode,
       SUnit.vUnitName AS vSUnitName,
       I.dUnitConvFactor,
       DocItem.dMainQty,
       DocItem.iUnitCode,
       MainUnit.vUnitName AS vMUnitName,
       DocItem.dAdjQty,
       DocItem.iUnitCodeAdj,
       AdjUnit.vUnitName AS vAdjUnitName,
       DocItem.dMainQtyPU,
       DocItem.dDutyPerQty,
       DocItem.dDutyTotal,
       DocItem.dRate,
       DocItem.dProductValue,
       ISNULL((SELECT dPercent FROM SaleDiscounts WHERE (iDocNo = DocItem.iDocNo) AND (iSL = 1) AND (iLedgerID IS NULL) AND (iItemSL = DocItem.iSL)), 0) AS dCashDiscPercent,
       ISNULL((SELECT dAmount FROM SaleDiscounts WHERE (iDocNo = DocItem.iDocNo) AND (iSL = 1) AND (iLedgerID IS NULL) AND (iItemSL = DocItem.iSL)), 0) AS dCashDiscAmount,
       DocItem.dDiscountTotal,
       DocItem.dTaxableValue,
       DocItem.dTaxTotal,
       DocItem.dNetTotal,
       DocItem.vDescription,
       DocItem.iAgentID,
       DocItem.iLocationID,
       DocItem.iSaleCRLedgerID,
       DocLedger.vLedgerName,
       I.bolStockable,
       I.bolBatchEnabled,
       I.vItemSize
FROM SaleItems AS DocItem
     INNER JOIN Items AS I ON DocItem.iItemCode = I.iItemCode
     LEFT OUTER JOIN Units AS PUnit ON I.iPUnitCode = PUnit.iUnitCode
     LEFT OUTER JOIN Units AS SUnit ON I.iSUnitCode = SUnit.iUnitCode
     LEFT OUTER JOIN Units AS MainUnit ON DocItem.iUnitCode = MainUnit.iUnitCode
     LEFT OUTER JOIN Units AS AdjUnit ON DocItem.iUnitCodeAdj = AdjUnit.iUnitCode
     LEFT OUTER JOIN GLedger AS DocLedger ON DocItem.iSaleCRLedgerID = DocLedger.iLedgerID
GO
CREATE VIEW [dbo].[VW_SaleDiscountTax]
AS
SELECT DT.iDocNo, DT.iSL, DT.dPercent, DT.cPlusMinus, DT.dAmount, DT.iLedgerID, DT.vDescription, G.vLedgerName
FROM SaleDiscountTax AS DT
LEFT OUTER JOIN GLedger AS G ON DT.iLedgerID = G.iLedgerID
GO
CREATE VIEW [dbo].[VW_SaleTerms]
AS
SELECT DT.iDocNo, DT.iSL, DT.dPercent, DT.dAmount, DT.iLedgerID, DT.vDescription, G.vLedgerName
FROM SaleTerms AS DT
LEFT OUTER JOIN GLedger AS G ON DT.iLedgerID = G.iLedgerID
GO
CREATE VIEW [dbo].[VW_PurchaseItems]
AS
SELECT DocItem.iDocNo,
       DocItem.iSL,
       DocItem.iItemCode,
       I.vBarcode,
       I.vItemFullName,
       I.vHSNCode,
       DocItem.dMRP,
       I.iPUnitCode AS iItemPUnitCode,
       PUnit.vUnitName AS vPUnitName,
       I.iSUnitCode AS iItemSUnitCode,
       SUnit.vUnitName AS vSUnitName,
       I.dUnitConvFactor,
       DocItem.dMainQty,
       DocItem.iUnitCode,
       MainUnit.vUnitName AS vMUnitName,
       DocItem.dAdjQty,
       DocItem.iUnitCodeAdj,
       AdjUnit.vUnitName AS vAdjUnitName,
       ISNULL(DocItem.iBarcodeQty, 0) AS iBarcodeQty,
       DocItem.dMainQtyPU,
       DocItem.dDutyPerQty,
       DocItem.dDutyTotal,
       DocItem.dRate,
       DocItem.dProductValue,
       ISNULL((SELECT dPercent FROM PurchaseDiscounts WHERE (iDocNo = DocItem.iDocNo) AND (iSL = 1) AND (iLedgerID IS NULL) AND (iItemSL = DocItem.iSL)), 0) AS dCashDiscPercent,
       ISNULL((SELECT dAmount FROM PurchaseDiscounts WHERE (iDocNo = DocItem.iDocNo) AND (iSL = 1) AND (iLedgerID IS NULL) AND (iItemSL = DocItem.iSL)), 0) AS dCashDiscAmount,
       DocItem.dDiscountTotal,
       DocItem.dTaxableValue,
       DocItem.dTaxTotal,
       DocItem.dNetTotal,
       DocItem.vDescription,
       DocItem.iAgentID,
       DocItem.iLocationID,
       DocItem.iPurchaseDRLedgerID,
       DocLedger.vLedgerName,
       I.bolStockable,
       I.bolBatchEnabled,
       I.vItemSize
FROM PurchaseItems AS DocItem
     INNER JOIN Items AS I ON DocItem.iItemCode = I.iItemCode
     LEFT OUTER JOIN Units AS PUnit ON I.iPUnitCode = PUnit.iUnitCode
     LEFT OUTER JOIN Units AS SUnit ON I.iSUnitCode = SUnit.iUnitCode
     LEFT OUTER JOIN Units AS MainUnit ON DocItem.iUnitCode = MainUnit.iUnitCode
     LEFT OUTER JOIN Units AS AdjUnit ON DocItem.iUnitCodeAdj = AdjUnit.iUnitCode
     LEFT OUTER JOIN GLedger AS DocLedger ON DocItem.iPurchaseDRLedgerID = DocLedger.iLedgerID
GO
CREATE VIEW [dbo].[VW_PurchaseDiscountTax]
AS
SELECT DT.iDocNo, DT.iSL, DT.dPercent, DT.cPlusMinus, DT.dAmount, DT.iLedgerID, DT.vDescription, G.vLedgerName
FROM PurchaseDiscountTax AS DT
LEFT OUTER JOIN GLedger AS G ON DT.iLedgerID = G.iLedgerID
GO
CREATE VIEW [dbo].[VW_PurchaseTerms]
AS
SELECT DT.iDocNo, DT.iSL, DT.dPercent, DT.dAmount, DT.iLedgerID, DT.vDescription, G.vLedgerName
FROM PurchaseTerms AS DT
LEFT OUTER JOIN GLedger AS G ON DT.iLedgerID = G.iLedgerID
GO
CREATE VIEW [dbo].[VW_IssueVoucher]
AS
SELECT D.iDocNo, D.iShowID, D.vDocSeries, D.iSeriesSL, D.vDocNo, D.vRefNo, D.dteDocDate, D.iDocLedgerID,
       G.vLedgerName AS vDocLedgerName, D.iLocationID, L.vLocationName, D.dDocAmount, D.dDocQtyTotal,
       D.bolIssueReturn, D.vRemarks, D.vUserID
FROM IssueVoucherDoc AS D
LEFT OUTER JOIN GLedger AS G ON D.iDocLedgerID = G.iLedgerID
LEFT OUTER JOIN Location AS L ON D.iLocationID = L.iLocationID
GO
CREATE VIEW [dbo].[VW_OrderProcessDoc]
AS
SELECT D.iDocNo, D.dteDocDate, D.iJODocNo, D.iLocationID, L.vLocationName, P.vLedgerName AS vPartyName,
       D.iEmpID, E.vLedgerName AS vEmpName, D.vRemarks, D.vUserID,
       (SELECT TOP 1 SB.iShowID FROM SaleBill AS SB WHERE SB.iJPDocNo = D.iDocNo) AS iSaleShowID
FROM JobOrderProcess AS D
LEFT OUTER JOIN JobOrder AS J ON D.iJODocNo = J.iDocNo
LEFT OUTER JOIN GLedger AS P ON J.iPartyID = P.iLedgerID
LEFT OUTER JOIN GLedger AS E ON D.iEmpID = E.iLedgerID
LEFT OUTER JOIN Location AS L ON D.iLocationID = L.iLocationID
GO
CREATE VIEW [dbo].[VW_OrderReceiveDoc]
AS
SELECT D.iDocNo, D.dteDocDate, D.dteDeliveryDate, D.dAmount, D.iJPDocNo, D.iPartyID,
       G.vLedgerName AS vContactName, T.vTypeName AS vPartyType, D.iLocationID, L.vLocationName,
       D.vReference, D.vRemarks, D.vUserID
FROM JobOrder AS D
LEFT OUTER JOIN GLedger AS G ON D.iPartyID = G.iLedgerID
LEFT OUTER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
LEFT OUTER JOIN Location AS L ON D.iLocationID = L.iLocationID
GO
-- ---------------------------------------------------------------------------------------------
-- Functions
-- ---------------------------------------------------------------------------------------------
CREATE FUNCTION [dbo].[getNextAutoItemUserGivenCode] ()
RETURNS bigint
AS
BEGIN
   RETURN (SELECT ISNULL(MAX(iItemUserGivenCode), 0) + 1 FROM Items)
END
GO
-- ---------------------------------------------------------------------------------------------
-- Stored procedures
-- ---------------------------------------------------------------------------------------------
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
CREATE PROCEDURE [dbo].[SaveBigSetting]
   @i_vSettingKey nvarchar(255),
   @i_vDescription nvarchar(255),
   @i_vbSettingValue varbinary(max)
AS
BEGIN
   SET NOCOUNT ON
   IF EXISTS (SELECT vKey FROM BigSettings WHERE vKey = @i_vSettingKey)
      UPDATE BigSettings SET vDescription = @i_vDescription, vbValue = @i_vbSettingValue WHERE vKey = @i_vSettingKey
   ELSE
      INSERT INTO BigSettings (vKey, vDescription, vbValue) VALUES (@i_vSettingKey, @i_vDescription, @i_vbSettingValue)
END
GO
CREATE PROCEDURE [dbo].[DeleteNoTransactionBatchMaster]
AS
BEGIN
   SET NOCOUNT ON
   DELETE FROM ItemsBatch
   WHERE iBatchID NOT IN (SELECT iBatchID FROM ItemBatchTransaction WHERE iBatchID IS NOT NULL)
END
GO
CREATE PROCEDURE [dbo].[DeleteAllBatchForProduct]
   @i_iProductID bigint
AS
BEGIN
   SET NOCOUNT ON
   DELETE FROM ItemBatchTransaction WHERE iBatchID IN (SELECT iBatchID FROM ItemsBatch WHERE iItemCode = @i_iProductID)
   DELETE FROM ItemsBatch WHERE iItemCode = @i_iProductID
END
GO
CREATE PROCEDURE [dbo].[DeleteWithAdjustmentPartyAdjustable]
   @iPartyTranID bigint
AS
BEGIN
   SET NOCOUNT ON
   UPDATE PA
      SET dUnAdjAmount = ISNULL(PA.dUnAdjAmount, 0) + ADJ.dAdjAmount
   FROM PartyAdjustable AS PA
   INNER JOIN (
      SELECT iPartyTranIDDr AS iPartyTranID, SUM(dAdjAmount) AS dAdjAmount FROM PartyAdjustment
      WHERE iPartyTranIDCr = @iPartyTranID GROUP BY iPartyTranIDDr
      UNION ALL
      SELECT iPartyTranIDCr AS iPartyTranID, SUM(dAdjAmount) AS dAdjAmount FROM PartyAdjustment
      WHERE iPartyTranIDDr = @iPartyTranID GROUP BY iPartyTranIDCr
      ) AS ADJ ON PA.iPartyTranID = ADJ.iPartyTranID
   DELETE FROM PartyAdjustment WHERE iPartyTranIDCr = @iPartyTranID OR iPartyTranIDDr = @iPartyTranID
   DELETE FROM PartyAdjustable WHERE iPartyTranID = @iPartyTranID
END
GO
CREATE PROCEDURE [dbo].[UpdateLedgerClosingBalance]
   @iLedgerID bigint
AS
BEGIN
   SET NOCOUNT ON
   UPDATE G
      SET dBalance = ISNULL(G.dOpening, 0) + ISNULL((
         SELECT SUM(CASE WHEN LT.vDrCr = ISNULL(T.vDrCr, N'Dr') THEN LT.dTranAmount ELSE -LT.dTranAmount END)
         FROM LedgerTransaction AS LT WHERE LT.iLedgerID = G.iLedgerID), 0)
   FROM GLedger AS G
   LEFT OUTER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
   WHERE G.iLedgerID = @iLedgerID
END
GO
CREATE PROCEDURE [dbo].[UpdateAllLedgerClosingBalance]
AS
BEGIN
   SET NOCOUNT ON
   UPDATE G
      SET dBalance = ISNULL(G.dOpening, 0) + ISNULL((
         SELECT SUM(CASE WHEN LT.vDrCr = ISNULL(T.vDrCr, N'Dr') THEN LT.dTranAmount ELSE -LT.dTranAmount END)
         FROM LedgerTransaction AS LT WHERE LT.iLedgerID = G.iLedgerID), 0)
   FROM GLedger AS G
   LEFT OUTER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
END
GO
-- A product's opening (Items.dOpeningQty) is the sum of its ItemOpening rows, or for a batch product of its
-- ProductBatchOpen batch rows; the product master writes only those rows and then calls UpdateProductBalances,
-- and the copy-company "balance to opening" fills ItemOpening and then calls UpdateAllProductBalances.
CREATE PROCEDURE [dbo].[UpdateProductBalances]
   @iItemCode bigint
AS
BEGIN
   SET NOCOUNT ON
   UPDATE Items
      SET dOpeningQty = CASE WHEN bolBatchEnabled = 1
         THEN ISNULL((SELECT SUM(BT.dTotalQtyPU) FROM ItemBatchTransaction AS BT INNER JOIN ItemsBatch AS B ON BT.iBatchID = B.iBatchID
                      WHERE B.iItemCode = Items.iItemCode AND BT.vDocType = N'ProductBatchOpen'), 0)
         ELSE ISNULL((SELECT SUM(dQtyPU) FROM ItemOpening WHERE ItemOpening.iItemCode = Items.iItemCode), 0) END
   WHERE iItemCode = @iItemCode
   UPDATE Items
      SET dBalanceQty = ISNULL(dOpeningQty, 0) + ISNULL((
         SELECT SUM(dQtyPU) FROM ItemTransaction WHERE ItemTransaction.iItemCode = Items.iItemCode), 0)
   WHERE iItemCode = @iItemCode
END
GO
CREATE PROCEDURE [dbo].[UpdateAllProductBalances]
AS
BEGIN
   SET NOCOUNT ON
   UPDATE Items
      SET dOpeningQty = CASE WHEN bolBatchEnabled = 1
         THEN ISNULL((SELECT SUM(BT.dTotalQtyPU) FROM ItemBatchTransaction AS BT INNER JOIN ItemsBatch AS B ON BT.iBatchID = B.iBatchID
                      WHERE B.iItemCode = Items.iItemCode AND BT.vDocType = N'ProductBatchOpen'), 0)
         ELSE ISNULL((SELECT SUM(dQtyPU) FROM ItemOpening WHERE ItemOpening.iItemCode = Items.iItemCode), 0) END
   UPDATE Items
      SET dBalanceQty = ISNULL(dOpeningQty, 0) + ISNULL((
         SELECT SUM(dQtyPU) FROM ItemTransaction WHERE ItemTransaction.iItemCode = Items.iItemCode), 0)
END
GO
-- ---------------------------------------------------------------------------------------------
-- Triggers: keep the running balances (GLedger.dBalance, Items.dBalanceQty) that the code reads
-- between the periodic full updates (DBOperation.PerformBalanceUpdate). A ledger's dOpening and dBalance
-- count on the side of its LedgerType.vDrCr (as CreateCompanyDialog reads dOpening).
-- ---------------------------------------------------------------------------------------------
CREATE TRIGGER [dbo].[TR_LedgerTransaction_Balance] ON [dbo].[LedgerTransaction]
AFTER INSERT, UPDATE, DELETE
AS
BEGIN
   SET NOCOUNT ON
   UPDATE G
      SET dBalance = ISNULL(G.dOpening, 0) + ISNULL((
         SELECT SUM(CASE WHEN LT.vDrCr = ISNULL(T.vDrCr, N'Dr') THEN LT.dTranAmount ELSE -LT.dTranAmount END)
         FROM LedgerTransaction AS LT WHERE LT.iLedgerID = G.iLedgerID), 0)
   FROM GLedger AS G
   LEFT OUTER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID
   WHERE G.iLedgerID IN (SELECT iLedgerID FROM inserted UNION SELECT iLedgerID FROM deleted)
END
GO
CREATE TRIGGER [dbo].[TR_ItemTransaction_Balance] ON [dbo].[ItemTransaction]
AFTER INSERT, UPDATE, DELETE
AS
BEGIN
   SET NOCOUNT ON
   UPDATE Items
      SET dBalanceQty = ISNULL(dOpeningQty, 0) + ISNULL((
         SELECT SUM(dQtyPU) FROM ItemTransaction WHERE ItemTransaction.iItemCode = Items.iItemCode), 0)
   WHERE iItemCode IN (SELECT iItemCode FROM inserted UNION SELECT iItemCode FROM deleted)
END
GO
