using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WELMERIO.Controls.Extended;
namespace WELMERIO.Forms
{
    public partial class MainMDIForm : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region Windows Form Designer generated code
        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tslblVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsllblPurchase = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsllblCashBook = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsllblSale = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblCalc = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblCurrentFinancialYear = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tslblProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsToolbar = new System.Windows.Forms.ToolStrip();
            this.mnuCtxToolbar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtxToolbarCustomize = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsCtxToolbarCustomize = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCtxToolbarHide = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsCtxToolbarHide = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCtxToolbarDockLocation = new System.Windows.Forms.ToolStripComboBox();
            this.mnuCtxToolbarIconStyle = new System.Windows.Forms.ToolStripComboBox();
            this.mnuCtxMDI = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtxFrontDeskTran = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxSepFrontDesk = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCtxRestaurantTran = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxBarTran = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxSepRestobar = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCtxPurchaseBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxSalesEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxCashBook = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxStockAdjustment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxSepDocs = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCtxCommandPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.tssctxCommandPanel = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCtxPreferenceSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxRemoveBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.tssctxRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCtxRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tltipMain = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuCompany = new ToolStripMenuItemExtended();
            this.mnuSelectCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.tssCompanyGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCloseCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.tssCloseCompany = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUserAccounts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangePassword = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSignout = new System.Windows.Forms.ToolStripMenuItem();
            this.tssUserGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRecentCompanies = new System.Windows.Forms.ToolStripMenuItem();
            this.tssRecentCompany = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCompanyBackupRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsBackupRestore = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new ToolStripMenuItemExtended();
            this.mnuStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaster = new ToolStripMenuItemExtended();
            this.mnuLedgerMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartyMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartyFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartyGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartyCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAgentLedgerMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCostCenterMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.tssLedgerGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStoreLocationMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHSNSACMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProductFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProductGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProductCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsChangeBulkProductsGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChangeProductsGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeProductsCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBulkProductHSNSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdateProductHSNWithTaxRate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProductionFormula = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.tssProductGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpeningBalances = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProductOpeningBalance = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBalanceRefreshFromPreviousYear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRateMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseRate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaleRate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProductMasterPrice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchRateUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDiscountMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseDiscount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaleDiscount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTaxMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseTax = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaleTax = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTTaxRule = new System.Windows.Forms.ToolStripMenuItem();
            this.tssConfigMasters = new System.Windows.Forms.ToolStripSeparator();
            this.mnuConfigMasters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTemplateMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTemplateField = new System.Windows.Forms.ToolStripMenuItem();
            this.tssTemplateGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuProvinceMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsProvinceGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTaxTypeMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegionalTaxType = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransaction = new ToolStripMenuItemExtended();
            this.mnuCashBookTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCashBookReceiptDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCashBookPaymentDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCashBookDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMultiplePartyReceipts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMultiplePartyPayments = new System.Windows.Forms.ToolStripMenuItem();
            this.tssCashGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPurchaseOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseChallan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.tssPurchaseGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSaleOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaleChallan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaleBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaleReturnDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tssSaleGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuJournalVoucher = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebitNote = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreditNote = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIssueVoucher = new System.Windows.Forms.ToolStripMenuItem();
            this.tssJournalGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInterStockTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProductionConsumptionDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tssStockGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuJobReceiveDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuJobProcessDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.tssJobGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWorkAssignDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkReceiveDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.tssWorkGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPartyAdjustment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPOS = new ToolStripMenuItemExtended();
            this.mnuFrontDesk = new ToolStripMenuItemExtended();
            this.mnuFrontDeskTran = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFrontDeskTran = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFrontDeskRoomCategoryMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFrontDeskRoomMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFrontDeskRoomRentMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFrontDeskMarketingAgent = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFrontDeskMaster = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFDRptReservationSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFDRptCancelledReservationSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFrontDeskReports = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFrontDeskSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestobar = new ToolStripMenuItemExtended();
            this.mnuRestaurantTran = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBarTran = new System.Windows.Forms.ToolStripMenuItem();
            this.tssRestoTranGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuServicePlace = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestobarTableMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.tssServicePlaceGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKOTRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBOTRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.tssKBOTQueryGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRestobarRegisterInventoryConsumptionSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestobarRegisterTableWiseItemReturnSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.tssRestobarInventoryRegisterGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRestobarRegisterCategoryWiseSalesSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestobarRegisterSalesTypeWiseSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestobarRegisterSaleBillWiseSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestobarRegisterBillWiseDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tssRestobarSaleReports = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRestobarProfileSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestobarSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReports = new ToolStripMenuItemExtended();
            this.mnuReportsSalePurchase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsSaleMain = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsSaleReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsPurchaseMain = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsPurchaseReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsSalePurchaseBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchSale = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchSaleReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchPurchase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchPurchaseReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsCashBank = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsCashBankRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsCashBankWithAgentRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsCashBankDoubleColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsCashBankTrial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsCashBankNegativeAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsJournalVoucher = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsStockTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsStoreIssue = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsProduction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsConsumption = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsJobReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsTaxReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsSaleTaxRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsPurcTaxRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsTaxComputation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTReportsBillRegisters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTSaleRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTSaleReturnRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTSaleExchangeRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTPurchaseRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTPurchaseReturnRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTComputations = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTSaleComputation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTPurchaseComtation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsGeneralLedger = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsCostCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsDebtorsCreditors = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsDebtorsCreditorsLedger = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsDebtorsCreditorsOutstanding = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCollectionRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsStockLedger = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsStockValuation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsStockAverageRate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsItemWiseProfit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsStockLevelStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsNegativeAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsBatchInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchValuation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchExpiry = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsMasters = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHSNReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHSNTaxSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHSNPurcSaleCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsReconciliation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsSaleTaxReconciliation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportsPurchaseTaxReconciliation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOtherReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddOnReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuery = new ToolStripMenuItemExtended();
            this.mnuLedgerQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebtorLedgers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreditorLedgers = new System.Windows.Forms.ToolStripMenuItem();
            this.tssLederQueryGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStockQueryMultiViewDrillableFullVirtualized = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStockQueryMultiViewDrillableVirtualizedByLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStockQuerySizeByCategoryGroupMRP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProductHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.tssStockQueryGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTrialBalance = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTrialBalanceBETA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTrialBalanceWithDateRange = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTradingAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFinalAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBalanceSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFinalAccountGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGSTQueries = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTR1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTR2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGSTR4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tssGSTQuery = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAuditQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new ToolStripMenuItemExtended();
            this.mnuDBCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDBConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNodeLicenseManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsDatabaseConfigGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAppConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUserPreference = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrinterSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReserialDocShowID = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveOrphanProducts = new System.Windows.Forms.ToolStripMenuItem();
            this.ttsSettingGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToolsCustomize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDebugLogWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddOnTools = new ToolStripMenuItemExtended();
            this.mnuHelp = new ToolStripMenuItemExtended();
            this.mnuActivateLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.tssOnlineInfo = new System.Windows.Forms.ToolStripSeparator();
            this.mnuProductSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWhatsGoingOn = new System.Windows.Forms.ToolStripMenuItem();
            this.tssAboutWELMERIO = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindows = new ToolStripMenuItemExtended();
            this.mnuWinCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWinTileVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWinTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWinArrangeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWinCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tssDefaultWindowActionsGroup = new System.Windows.Forms.ToolStripSeparator();
            this.mnuResetControlPreference = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRecent = new ToolStripMenuItemExtended();
            this.mnuShowHideCommandPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTestVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGST = new System.Windows.Forms.ToolStripMenuItem();
            this.bgwRunningBalanceUpdateStatus = new System.ComponentModel.BackgroundWorker();
            this.bgwCrystalReportPreInit = new System.ComponentModel.BackgroundWorker();
            this.bgwRESTNotify = new System.ComponentModel.BackgroundWorker();
            this.statusStrip.SuspendLayout();
            this.mnuCtxToolbar.SuspendLayout();
            this.mnuCtxMDI.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblVersion,
            this.tslblMsg,
            this.tsllblPurchase,
            this.tsllblCashBook,
            this.tsllblSale,
            this.tslblCalc,
            this.tslblCurrentFinancialYear,
            this.tslblInfo,
            this.tsProgress,
            this.tslblProgress});
            this.statusStrip.Location = new System.Drawing.Point(0, 432);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(1354, 29);
            this.statusStrip.TabIndex = 2;
            // 
            // tslblVersion
            // 
            this.tslblVersion.Name = "tslblVersion";
            this.tslblVersion.Size = new System.Drawing.Size(57, 24);
            this.tslblVersion.Text = "v5.0.0.0";
            // 
            // tslblMsg
            // 
            this.tslblMsg.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tslblMsg.Name = "tslblMsg";
            this.tslblMsg.Size = new System.Drawing.Size(873, 24);
            this.tslblMsg.Spring = true;
            this.tslblMsg.Text = "Ready";
            // 
            // tsllblPurchase
            // 
            this.tsllblPurchase.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsllblPurchase.Enabled = false;
            this.tsllblPurchase.Image = global::WELMERIO.Properties.Resources.Purchase16;
            this.tsllblPurchase.IsLink = true;
            this.tsllblPurchase.Name = "tsllblPurchase";
            this.tsllblPurchase.Size = new System.Drawing.Size(20, 24);
            this.tsllblPurchase.ToolTipText = "Purchase Document";
            this.tsllblPurchase.Click += new System.EventHandler(this.tsllblPurchase_Click);
            this.tsllblPurchase.MouseHover += new System.EventHandler(this.StatusLabelMouseHover);
            // 
            // tsllblCashBook
            // 
            this.tsllblCashBook.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsllblCashBook.Enabled = false;
            this.tsllblCashBook.Image = global::WELMERIO.Properties.Resources.CashBook16;
            this.tsllblCashBook.IsLink = true;
            this.tsllblCashBook.Name = "tsllblCashBook";
            this.tsllblCashBook.Size = new System.Drawing.Size(20, 24);
            this.tsllblCashBook.ToolTipText = "Cash Book Document";
            this.tsllblCashBook.Click += new System.EventHandler(this.tsllblCashBook_Click);
            this.tsllblCashBook.MouseHover += new System.EventHandler(this.StatusLabelMouseHover);
            // 
            // tsllblSale
            // 
            this.tsllblSale.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tsllblSale.Enabled = false;
            this.tsllblSale.Image = global::WELMERIO.Properties.Resources.Sale16;
            this.tsllblSale.IsLink = true;
            this.tsllblSale.Name = "tsllblSale";
            this.tsllblSale.Size = new System.Drawing.Size(20, 24);
            this.tsllblSale.ToolTipText = "Sale Document";
            this.tsllblSale.Click += new System.EventHandler(this.tsllblSale_Click);
            this.tsllblSale.MouseHover += new System.EventHandler(this.StatusLabelMouseHover);
            // 
            // tslblCalc
            // 
            this.tslblCalc.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tslblCalc.Image = global::WELMERIO.Properties.Resources.Calculator16;
            this.tslblCalc.IsLink = true;
            this.tslblCalc.Name = "tslblCalc";
            this.tslblCalc.Size = new System.Drawing.Size(20, 24);
            this.tslblCalc.ToolTipText = "Calculator";
            this.tslblCalc.Click += new System.EventHandler(this.tslblCalc_Click);
            this.tslblCalc.MouseHover += new System.EventHandler(this.StatusLabelMouseHover);
            // 
            // tslblCurrentFinancialYear
            // 
            this.tslblCurrentFinancialYear.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tslblCurrentFinancialYear.ForeColor = System.Drawing.Color.Navy;
            this.tslblCurrentFinancialYear.IsLink = true;
            this.tslblCurrentFinancialYear.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.tslblCurrentFinancialYear.LinkColor = System.Drawing.Color.ForestGreen;
            this.tslblCurrentFinancialYear.Name = "tslblCurrentFinancialYear";
            this.tslblCurrentFinancialYear.Size = new System.Drawing.Size(103, 24);
            this.tslblCurrentFinancialYear.Text = "Financial Year";
            this.tslblCurrentFinancialYear.ToolTipText = "No Financial Year Loaded";
            this.tslblCurrentFinancialYear.Click += new System.EventHandler(this.tslblCurrentFinancialYear_Click);
            this.tslblCurrentFinancialYear.MouseHover += new System.EventHandler(this.StatusLabelMouseHover);
            // 
            // tslblInfo
            // 
            this.tslblInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tslblInfo.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.tslblInfo.IsLink = true;
            this.tslblInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.tslblInfo.LinkColor = System.Drawing.Color.SaddleBrown;
            this.tslblInfo.Name = "tslblInfo";
            this.tslblInfo.Size = new System.Drawing.Size(108, 24);
            this.tslblInfo.Text = "No Comapany";
            this.tslblInfo.ToolTipText = "No Company Loaded";
            this.tslblInfo.Click += new System.EventHandler(this.tslblInfo_Click);
            this.tslblInfo.MouseHover += new System.EventHandler(this.StatusLabelMouseHover);
            // 
            // tsProgress
            // 
            this.tsProgress.Name = "tsProgress";
            this.tsProgress.Size = new System.Drawing.Size(100, 23);
            this.tsProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // tslblProgress
            // 
            this.tslblProgress.Image = global::WELMERIO.Properties.Resources.Busy16;
            this.tslblProgress.Name = "tslblProgress";
            this.tslblProgress.Size = new System.Drawing.Size(16, 24);
            // 
            // toolStripMessage
            // 
            this.toolStripMessage.Name = "toolStripMessage";
            this.toolStripMessage.Size = new System.Drawing.Size(38, 17);
            this.toolStripMessage.Text = "Ready";
            // 
            // tsToolbar
            // 
            this.tsToolbar.ContextMenuStrip = this.mnuCtxToolbar;
            this.tsToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsToolbar.Location = new System.Drawing.Point(0, 29);
            this.tsToolbar.Name = "tsToolbar";
            this.tsToolbar.Size = new System.Drawing.Size(1354, 25);
            this.tsToolbar.TabIndex = 1;
            // 
            // mnuCtxToolbar
            // 
            this.mnuCtxToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtxToolbarCustomize,
            this.ttsCtxToolbarCustomize,
            this.mnuCtxToolbarHide,
            this.ttsCtxToolbarHide,
            this.mnuCtxToolbarDockLocation,
            this.mnuCtxToolbarIconStyle});
            this.mnuCtxToolbar.Name = "ctxMnuToolbar";
            this.mnuCtxToolbar.Size = new System.Drawing.Size(182, 114);
            // 
            // mnuCtxToolbarCustomize
            // 
            this.mnuCtxToolbarCustomize.Enabled = false;
            this.mnuCtxToolbarCustomize.Name = "mnuCtxToolbarCustomize";
            this.mnuCtxToolbarCustomize.Size = new System.Drawing.Size(181, 22);
            this.mnuCtxToolbarCustomize.Text = "Customize...";
            this.mnuCtxToolbarCustomize.Click += new System.EventHandler(this.mnuCtxToolbarCustomize_Click);
            // 
            // ttsCtxToolbarCustomize
            // 
            this.ttsCtxToolbarCustomize.Name = "ttsCtxToolbarCustomize";
            this.ttsCtxToolbarCustomize.Size = new System.Drawing.Size(178, 6);
            // 
            // mnuCtxToolbarHide
            // 
            this.mnuCtxToolbarHide.Enabled = false;
            this.mnuCtxToolbarHide.Name = "mnuCtxToolbarHide";
            this.mnuCtxToolbarHide.Size = new System.Drawing.Size(181, 22);
            this.mnuCtxToolbarHide.Text = "Hide";
            this.mnuCtxToolbarHide.Click += new System.EventHandler(this.mnuCtxToolbarHide_Click);
            // 
            // ttsCtxToolbarHide
            // 
            this.ttsCtxToolbarHide.Name = "ttsCtxToolbarHide";
            this.ttsCtxToolbarHide.Size = new System.Drawing.Size(178, 6);
            // 
            // mnuCtxToolbarDockLocation
            // 
            this.mnuCtxToolbarDockLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuCtxToolbarDockLocation.Enabled = false;
            this.mnuCtxToolbarDockLocation.Items.AddRange(new object[] {
            "Dock Top",
            "Dock Right",
            "Dock Bottom",
            "Dock Left"});
            this.mnuCtxToolbarDockLocation.Name = "mnuCtxToolbarDockLocation";
            this.mnuCtxToolbarDockLocation.Size = new System.Drawing.Size(121, 23);
            this.mnuCtxToolbarDockLocation.SelectedIndexChanged += new System.EventHandler(this.mnuCtxToolbarDockLocation_SelectedIndexChanged);
            // 
            // mnuCtxToolbarIconStyle
            // 
            this.mnuCtxToolbarIconStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnuCtxToolbarIconStyle.Enabled = false;
            this.mnuCtxToolbarIconStyle.Items.AddRange(new object[] {
            "Icon with Text",
            "Icon Only",
            "Text Only"});
            this.mnuCtxToolbarIconStyle.Name = "mnuCtxToolbarIconStyle";
            this.mnuCtxToolbarIconStyle.Size = new System.Drawing.Size(121, 23);
            this.mnuCtxToolbarIconStyle.SelectedIndexChanged += new System.EventHandler(this.mnuCtxToolbarIconStyle_SelectedIndexChanged);
            // 
            // mnuCtxMDI
            // 
            this.mnuCtxMDI.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtxFrontDeskTran,
            this.mnuCtxSepFrontDesk,
            this.mnuCtxRestaurantTran,
            this.mnuCtxBarTran,
            this.mnuCtxSepRestobar,
            this.mnuCtxPurchaseBill,
            this.mnuCtxSalesEntry,
            this.mnuCtxCashBook,
            this.mnuCtxStockAdjustment,
            this.mnuCtxSepDocs,
            this.mnuCtxCommandPanel,
            this.tssctxCommandPanel,
            this.mnuCtxPreferenceSetting,
            this.mnuCtxRemoveBackground,
            this.tssctxRefresh,
            this.mnuCtxRefresh,
            this.mnuCtxAbout});
            this.mnuCtxMDI.Name = "mnuCtxMDI";
            this.mnuCtxMDI.Size = new System.Drawing.Size(195, 298);
            this.mnuCtxMDI.Opening += new System.ComponentModel.CancelEventHandler(this.mnuCtxMDI_Opening);
            // 
            // mnuCtxFrontDeskTran
            // 
            this.mnuCtxFrontDeskTran.Enabled = false;
            this.mnuCtxFrontDeskTran.Name = "mnuCtxFrontDeskTran";
            this.mnuCtxFrontDeskTran.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxFrontDeskTran.Text = "Front Desk Transaction";
            this.mnuCtxFrontDeskTran.Visible = false;
            this.mnuCtxFrontDeskTran.Click += new System.EventHandler(this.mnuFrontDeskTran_Click);
            // 
            // mnuCtxSepFrontDesk
            // 
            this.mnuCtxSepFrontDesk.Name = "mnuCtxSepFrontDesk";
            this.mnuCtxSepFrontDesk.Size = new System.Drawing.Size(191, 6);
            this.mnuCtxSepFrontDesk.Visible = false;
            // 
            // mnuCtxRestaurantTran
            // 
            this.mnuCtxRestaurantTran.Enabled = false;
            this.mnuCtxRestaurantTran.Name = "mnuCtxRestaurantTran";
            this.mnuCtxRestaurantTran.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxRestaurantTran.Text = "Restaurant Transaction";
            this.mnuCtxRestaurantTran.Visible = false;
            this.mnuCtxRestaurantTran.Click += new System.EventHandler(this.mnuRestaurantTran_Click);
            // 
            // mnuCtxBarTran
            // 
            this.mnuCtxBarTran.Enabled = false;
            this.mnuCtxBarTran.Name = "mnuCtxBarTran";
            this.mnuCtxBarTran.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxBarTran.Text = "Bar Transaction";
            this.mnuCtxBarTran.Visible = false;
            this.mnuCtxBarTran.Click += new System.EventHandler(this.mnuBarTran_Click);
            // 
            // mnuCtxSepRestobar
            // 
            this.mnuCtxSepRestobar.Name = "mnuCtxSepRestobar";
            this.mnuCtxSepRestobar.Size = new System.Drawing.Size(191, 6);
            this.mnuCtxSepRestobar.Visible = false;
            // 
            // mnuCtxPurchaseBill
            // 
            this.mnuCtxPurchaseBill.Enabled = false;
            this.mnuCtxPurchaseBill.Image = global::WELMERIO.Properties.Resources.Purchase16;
            this.mnuCtxPurchaseBill.Name = "mnuCtxPurchaseBill";
            this.mnuCtxPurchaseBill.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxPurchaseBill.Text = "Purchase Document";
            this.mnuCtxPurchaseBill.Visible = false;
            this.mnuCtxPurchaseBill.Click += new System.EventHandler(this.mnuPurchaseBill_Click);
            // 
            // mnuCtxSalesEntry
            // 
            this.mnuCtxSalesEntry.Enabled = false;
            this.mnuCtxSalesEntry.Image = global::WELMERIO.Properties.Resources.Sale16;
            this.mnuCtxSalesEntry.Name = "mnuCtxSalesEntry";
            this.mnuCtxSalesEntry.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxSalesEntry.Text = "Sale Document";
            this.mnuCtxSalesEntry.Visible = false;
            this.mnuCtxSalesEntry.Click += new System.EventHandler(this.mnuSaleBill_Click);
            // 
            // mnuCtxCashBook
            // 
            this.mnuCtxCashBook.Enabled = false;
            this.mnuCtxCashBook.Image = global::WELMERIO.Properties.Resources.CashBook16;
            this.mnuCtxCashBook.Name = "mnuCtxCashBook";
            this.mnuCtxCashBook.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxCashBook.Text = "Cash Book";
            this.mnuCtxCashBook.Visible = false;
            this.mnuCtxCashBook.Click += new System.EventHandler(this.mnuCashBookDoc_Click);
            // 
            // mnuCtxStockAdjustment
            // 
            this.mnuCtxStockAdjustment.Enabled = false;
            this.mnuCtxStockAdjustment.Image = global::WELMERIO.Properties.Resources.ProdCon16;
            this.mnuCtxStockAdjustment.Name = "mnuCtxStockAdjustment";
            this.mnuCtxStockAdjustment.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxStockAdjustment.Text = "Prod.-Consumption";
            this.mnuCtxStockAdjustment.Visible = false;
            this.mnuCtxStockAdjustment.Click += new System.EventHandler(this.mnuProductionConsumptionDoc_Click);
            // 
            // mnuCtxSepDocs
            // 
            this.mnuCtxSepDocs.Name = "mnuCtxSepDocs";
            this.mnuCtxSepDocs.Size = new System.Drawing.Size(191, 6);
            this.mnuCtxSepDocs.Visible = false;
            // 
            // mnuCtxCommandPanel
            // 
            this.mnuCtxCommandPanel.Checked = true;
            this.mnuCtxCommandPanel.CheckOnClick = true;
            this.mnuCtxCommandPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuCtxCommandPanel.Enabled = false;
            this.mnuCtxCommandPanel.Name = "mnuCtxCommandPanel";
            this.mnuCtxCommandPanel.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxCommandPanel.Text = "&Command Panel";
            this.mnuCtxCommandPanel.Visible = false;
            this.mnuCtxCommandPanel.Click += new System.EventHandler(this.mnuCtxCommandPanel_Click);
            // 
            // tssctxCommandPanel
            // 
            this.tssctxCommandPanel.Name = "tssctxCommandPanel";
            this.tssctxCommandPanel.Size = new System.Drawing.Size(191, 6);
            this.tssctxCommandPanel.Visible = false;
            // 
            // mnuCtxPreferenceSetting
            // 
            this.mnuCtxPreferenceSetting.Enabled = false;
            this.mnuCtxPreferenceSetting.Image = global::WELMERIO.Properties.Resources.Preferences16;
            this.mnuCtxPreferenceSetting.Name = "mnuCtxPreferenceSetting";
            this.mnuCtxPreferenceSetting.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxPreferenceSetting.Text = "Preference Setting";
            this.mnuCtxPreferenceSetting.Visible = false;
            this.mnuCtxPreferenceSetting.Click += new System.EventHandler(this.mnuUserPreference_Click);
            //
            // mnuCtxRemoveBackground
            //
            this.mnuCtxRemoveBackground.Name = "mnuCtxRemoveBackground";
            this.mnuCtxRemoveBackground.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxRemoveBackground.Text = "Remove Background";
            this.mnuCtxRemoveBackground.Click += new System.EventHandler(this.mnuCtxRemoveBackground_Click);
            // 
            // tssctxRefresh
            // 
            this.tssctxRefresh.Name = "tssctxRefresh";
            this.tssctxRefresh.Size = new System.Drawing.Size(191, 6);
            // 
            // mnuCtxRefresh
            // 
            this.mnuCtxRefresh.Name = "mnuCtxRefresh";
            this.mnuCtxRefresh.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxRefresh.Text = "Refresh";
            this.mnuCtxRefresh.Click += new System.EventHandler(this.mnuCtxRefresh_Click);
            // 
            // mnuCtxAbout
            // 
            this.mnuCtxAbout.Name = "mnuCtxAbout";
            this.mnuCtxAbout.Size = new System.Drawing.Size(194, 22);
            this.mnuCtxAbout.Text = "About";
            this.mnuCtxAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tltipMain
            // 
            this.tltipMain.AutoPopDelay = 10000;
            this.tltipMain.InitialDelay = 500;
            this.tltipMain.ReshowDelay = 500;
            this.tltipMain.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tltipMain.ToolTipTitle = "WELMERIO";
            this.tltipMain.UseFading = false;
            // 
            // menuStrip
            // 
            this.menuStrip.AllowItemReorder = true;
            this.menuStrip.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCompany,
            this.mnuView,
            this.mnuMaster,
            this.mnuTransaction,
            this.mnuPOS,
            this.mnuFrontDesk,
            this.mnuRestobar,
            this.mnuReports,
            this.mnuQuery,
            this.mnuTools,
            this.mnuAddOnTools,
            this.mnuHelp,
            this.mnuWindows,
            this.mnuRecent,
            this.mnuShowHideCommandPanel,
            this.mnuTestVersion,
            this.mnuGST});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.mnuWindows;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1354, 29);
            this.menuStrip.TabIndex = 0;
            // 
            // mnuCompany
            // 
            this.mnuCompany.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelectCompany,
            this.mnuCreateCompany,
            this.mnuDeleteCompany,
            this.tssCompanyGroup,
            this.mnuCloseCompany,
            this.tssCloseCompany,
            this.mnuUserAccounts,
            this.mnuChangePassword,
            this.mnuSignout,
            this.tssUserGroup,
            this.mnuRecentCompanies,
            this.tssRecentCompany,
            this.mnuCompanyBackupRestore,
            this.ttsBackupRestore,
            this.mnuExit});
            this.mnuCompany.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            this.mnuCompany.Name = "mnuCompany";
            this.mnuCompany.Size = new System.Drawing.Size(89, 25);
            this.mnuCompany.Text = "&Company";
            // 
            // mnuSelectCompany
            // 
            this.mnuSelectCompany.Name = "mnuSelectCompany";
            this.mnuSelectCompany.Size = new System.Drawing.Size(209, 26);
            this.mnuSelectCompany.Text = "&Select Company";
            this.mnuSelectCompany.Click += new System.EventHandler(this.mnuSelectCompany_Click);
            // 
            // mnuCreateCompany
            // 
            this.mnuCreateCompany.Enabled = false;
            this.mnuCreateCompany.Name = "mnuCreateCompany";
            this.mnuCreateCompany.Size = new System.Drawing.Size(209, 26);
            this.mnuCreateCompany.Text = "&Create Company";
            this.mnuCreateCompany.Visible = false;
            this.mnuCreateCompany.Click += new System.EventHandler(this.mnuCreateCompany_Click);
            // 
            // mnuDeleteCompany
            // 
            this.mnuDeleteCompany.Enabled = false;
            this.mnuDeleteCompany.Name = "mnuDeleteCompany";
            this.mnuDeleteCompany.Size = new System.Drawing.Size(209, 26);
            this.mnuDeleteCompany.Text = "&Delete Company";
            this.mnuDeleteCompany.Visible = false;
            this.mnuDeleteCompany.Click += new System.EventHandler(this.mnuDeleteCompany_Click);
            // 
            // tssCompanyGroup
            // 
            this.tssCompanyGroup.Name = "tssCompanyGroup";
            this.tssCompanyGroup.Size = new System.Drawing.Size(206, 6);
            // 
            // mnuCloseCompany
            // 
            this.mnuCloseCompany.Name = "mnuCloseCompany";
            this.mnuCloseCompany.Size = new System.Drawing.Size(209, 26);
            this.mnuCloseCompany.Text = "Cl&ose Company";
            this.mnuCloseCompany.Visible = false;
            this.mnuCloseCompany.Click += new System.EventHandler(this.mnuCloseCompany_Click);
            // 
            // tssCloseCompany
            // 
            this.tssCloseCompany.Name = "tssCloseCompany";
            this.tssCloseCompany.Size = new System.Drawing.Size(206, 6);
            this.tssCloseCompany.Visible = false;
            // 
            // mnuUserAccounts
            // 
            this.mnuUserAccounts.Enabled = false;
            this.mnuUserAccounts.Image = global::WELMERIO.Properties.Resources.Users16;
            this.mnuUserAccounts.Name = "mnuUserAccounts";
            this.mnuUserAccounts.Size = new System.Drawing.Size(209, 26);
            this.mnuUserAccounts.Text = "&User Accounts";
            this.mnuUserAccounts.Visible = false;
            this.mnuUserAccounts.Click += new System.EventHandler(this.mnuUserAccounts_Click);
            // 
            // mnuChangePassword
            // 
            this.mnuChangePassword.Enabled = false;
            this.mnuChangePassword.Image = global::WELMERIO.Properties.Resources.Password16;
            this.mnuChangePassword.Name = "mnuChangePassword";
            this.mnuChangePassword.Size = new System.Drawing.Size(209, 26);
            this.mnuChangePassword.Text = "Change &Password";
            this.mnuChangePassword.Visible = false;
            this.mnuChangePassword.Click += new System.EventHandler(this.mnuChangePassword_Click);
            // 
            // mnuSignout
            // 
            this.mnuSignout.Enabled = false;
            this.mnuSignout.Image = global::WELMERIO.Properties.Resources.Lock16;
            this.mnuSignout.Name = "mnuSignout";
            this.mnuSignout.Size = new System.Drawing.Size(209, 26);
            this.mnuSignout.Text = "Sign ou&t";
            this.mnuSignout.Visible = false;
            this.mnuSignout.Click += new System.EventHandler(this.mnuSignout_Click);
            // 
            // tssUserGroup
            // 
            this.tssUserGroup.Name = "tssUserGroup";
            this.tssUserGroup.Size = new System.Drawing.Size(206, 6);
            this.tssUserGroup.Visible = false;
            // 
            // mnuRecentCompanies
            // 
            this.mnuRecentCompanies.Name = "mnuRecentCompanies";
            this.mnuRecentCompanies.Size = new System.Drawing.Size(209, 26);
            this.mnuRecentCompanies.Text = "&Recent Companies";
            this.mnuRecentCompanies.Visible = false;
            // 
            // tssRecentCompany
            // 
            this.tssRecentCompany.Name = "tssRecentCompany";
            this.tssRecentCompany.Size = new System.Drawing.Size(206, 6);
            // 
            // mnuCompanyBackupRestore
            // 
            this.mnuCompanyBackupRestore.Enabled = false;
            this.mnuCompanyBackupRestore.Image = global::WELMERIO.Properties.Resources.Database16;
            this.mnuCompanyBackupRestore.Name = "mnuCompanyBackupRestore";
            this.mnuCompanyBackupRestore.Size = new System.Drawing.Size(209, 26);
            this.mnuCompanyBackupRestore.Text = "&Backup / Restore";
            this.mnuCompanyBackupRestore.Visible = false;
            this.mnuCompanyBackupRestore.Click += new System.EventHandler(this.mnuCompanyBackupRestore_Click);
            // 
            // ttsBackupRestore
            // 
            this.ttsBackupRestore.Name = "ttsBackupRestore";
            this.ttsBackupRestore.Size = new System.Drawing.Size(206, 6);
            this.ttsBackupRestore.Visible = false;
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(209, 26);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStatusBar,
            this.mnuToolbar});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(56, 25);
            this.mnuView.Text = "&View";
            // 
            // mnuStatusBar
            // 
            this.mnuStatusBar.Checked = true;
            this.mnuStatusBar.CheckOnClick = true;
            this.mnuStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuStatusBar.Enabled = false;
            this.mnuStatusBar.Name = "mnuStatusBar";
            this.mnuStatusBar.Size = new System.Drawing.Size(149, 26);
            this.mnuStatusBar.Text = "&Status Bar";
            this.mnuStatusBar.Click += new System.EventHandler(this.mnuStatusBar_Click);
            // 
            // mnuToolbar
            // 
            this.mnuToolbar.Checked = true;
            this.mnuToolbar.CheckOnClick = true;
            this.mnuToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuToolbar.Enabled = false;
            this.mnuToolbar.Name = "mnuToolbar";
            this.mnuToolbar.Size = new System.Drawing.Size(149, 26);
            this.mnuToolbar.Text = "&Tool Bar";
            this.mnuToolbar.CheckedChanged += new System.EventHandler(this.mnuToolbar_CheckedChanged);
            this.mnuToolbar.Click += new System.EventHandler(this.mnuToolbar_Click);
            // 
            // mnuMaster
            // 
            this.mnuMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLedgerMaster,
            this.mnuPartyMaster,
            this.mnuPartyFilters,
            this.mnuAgentLedgerMaster,
            this.mnuCostCenterMaster,
            this.tssLedgerGroup,
            this.mnuStoreLocationMaster,
            this.mnuHSNSACMaster,
            this.mnuProduct,
            this.mnuProductFilters,
            this.mnuBulkProductHSNSetting,
            this.mnuUpdateProductHSNWithTaxRate,
            this.mnuProductionFormula,
            this.mnuUnit,
            this.tssProductGroup,
            this.mnuOpeningBalances,
            this.mnuRateMaster,
            this.mnuDiscountMaster,
            this.mnuTaxMaster,
            this.tssConfigMasters,
            this.mnuConfigMasters});
            this.mnuMaster.Name = "mnuMaster";
            this.mnuMaster.Size = new System.Drawing.Size(70, 25);
            this.mnuMaster.Text = "&Master";
            // 
            // mnuLedgerMaster
            // 
            this.mnuLedgerMaster.Enabled = false;
            this.mnuLedgerMaster.Image = global::WELMERIO.Properties.Resources.Ledger16;
            this.mnuLedgerMaster.Name = "mnuLedgerMaster";
            this.mnuLedgerMaster.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.mnuLedgerMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuLedgerMaster.Text = "&General Ledger";
            this.mnuLedgerMaster.Visible = false;
            this.mnuLedgerMaster.Click += new System.EventHandler(this.mnuLedgerMaster_Click);
            // 
            // mnuPartyMaster
            // 
            this.mnuPartyMaster.Enabled = false;
            this.mnuPartyMaster.Image = global::WELMERIO.Properties.Resources.Party16;
            this.mnuPartyMaster.Name = "mnuPartyMaster";
            this.mnuPartyMaster.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.mnuPartyMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuPartyMaster.Text = "Debtors / Creditors";
            this.mnuPartyMaster.Visible = false;
            this.mnuPartyMaster.Click += new System.EventHandler(this.mnuPartyMaster_Click);
            // 
            // mnuPartyFilters
            // 
            this.mnuPartyFilters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPartyGroup,
            this.mnuPartyCategory});
            this.mnuPartyFilters.Enabled = false;
            this.mnuPartyFilters.Name = "mnuPartyFilters";
            this.mnuPartyFilters.Size = new System.Drawing.Size(273, 26);
            this.mnuPartyFilters.Text = "Debtors / Creditors Class";
            this.mnuPartyFilters.Visible = false;
            // 
            // mnuPartyGroup
            // 
            this.mnuPartyGroup.Enabled = false;
            this.mnuPartyGroup.Image = global::WELMERIO.Properties.Resources.PartyGroup16;
            this.mnuPartyGroup.Name = "mnuPartyGroup";
            this.mnuPartyGroup.Size = new System.Drawing.Size(182, 26);
            this.mnuPartyGroup.Text = "&Party Group";
            this.mnuPartyGroup.Click += new System.EventHandler(this.mnuPartyGroup_Click);
            // 
            // mnuPartyCategory
            // 
            this.mnuPartyCategory.Enabled = false;
            this.mnuPartyCategory.Image = global::WELMERIO.Properties.Resources.PartyCategory16;
            this.mnuPartyCategory.Name = "mnuPartyCategory";
            this.mnuPartyCategory.Size = new System.Drawing.Size(182, 26);
            this.mnuPartyCategory.Text = "Party &Category";
            this.mnuPartyCategory.Click += new System.EventHandler(this.mnuPartyCategory_Click);
            // 
            // mnuAgentLedgerMaster
            // 
            this.mnuAgentLedgerMaster.Enabled = false;
            this.mnuAgentLedgerMaster.Image = global::WELMERIO.Properties.Resources.Agent16;
            this.mnuAgentLedgerMaster.Name = "mnuAgentLedgerMaster";
            this.mnuAgentLedgerMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuAgentLedgerMaster.Text = "&Agent Ledger";
            this.mnuAgentLedgerMaster.Visible = false;
            this.mnuAgentLedgerMaster.Click += new System.EventHandler(this.mnuAgentLedgerMaster_Click);
            // 
            // mnuCostCenterMaster
            // 
            this.mnuCostCenterMaster.Enabled = false;
            this.mnuCostCenterMaster.Image = global::WELMERIO.Properties.Resources.CostCenter16;
            this.mnuCostCenterMaster.Name = "mnuCostCenterMaster";
            this.mnuCostCenterMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuCostCenterMaster.Text = "&Cost Center";
            this.mnuCostCenterMaster.Visible = false;
            this.mnuCostCenterMaster.Click += new System.EventHandler(this.mnuCostCenterMaster_Click);
            // 
            // tssLedgerGroup
            // 
            this.tssLedgerGroup.Name = "tssLedgerGroup";
            this.tssLedgerGroup.Size = new System.Drawing.Size(270, 6);
            this.tssLedgerGroup.Visible = false;
            // 
            // mnuStoreLocationMaster
            // 
            this.mnuStoreLocationMaster.Enabled = false;
            this.mnuStoreLocationMaster.Image = global::WELMERIO.Properties.Resources.Location16;
            this.mnuStoreLocationMaster.Name = "mnuStoreLocationMaster";
            this.mnuStoreLocationMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuStoreLocationMaster.Text = "&Location";
            this.mnuStoreLocationMaster.Visible = false;
            this.mnuStoreLocationMaster.Click += new System.EventHandler(this.mnuStoreLocationMaster_Click);
            // 
            // mnuHSNSACMaster
            // 
            this.mnuHSNSACMaster.Enabled = false;
            this.mnuHSNSACMaster.Image = global::WELMERIO.Properties.Resources.ListPurple16;
            this.mnuHSNSACMaster.Name = "mnuHSNSACMaster";
            this.mnuHSNSACMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuHSNSACMaster.Text = "&HSN / SAC Master";
            this.mnuHSNSACMaster.Click += new System.EventHandler(this.mnuHSNSACMaster_Click);
            // 
            // mnuProduct
            // 
            this.mnuProduct.Enabled = false;
            this.mnuProduct.Image = global::WELMERIO.Properties.Resources.Product16;
            this.mnuProduct.Name = "mnuProduct";
            this.mnuProduct.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.mnuProduct.Size = new System.Drawing.Size(273, 26);
            this.mnuProduct.Text = "&Product";
            this.mnuProduct.Visible = false;
            this.mnuProduct.Click += new System.EventHandler(this.mnuProduct_Click);
            // 
            // mnuProductFilters
            // 
            this.mnuProductFilters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProductGroup,
            this.mnuProductCategory,
            this.ttsChangeBulkProductsGroup,
            this.mnuChangeProductsGroup,
            this.mnuChangeProductsCategory});
            this.mnuProductFilters.Enabled = false;
            this.mnuProductFilters.Name = "mnuProductFilters";
            this.mnuProductFilters.Size = new System.Drawing.Size(273, 26);
            this.mnuProductFilters.Text = "Product Class";
            this.mnuProductFilters.Visible = false;
            // 
            // mnuProductGroup
            // 
            this.mnuProductGroup.Enabled = false;
            this.mnuProductGroup.Image = global::WELMERIO.Properties.Resources.ProductGroup16;
            this.mnuProductGroup.Name = "mnuProductGroup";
            this.mnuProductGroup.Size = new System.Drawing.Size(299, 26);
            this.mnuProductGroup.Text = "&Product Group";
            this.mnuProductGroup.Visible = false;
            this.mnuProductGroup.Click += new System.EventHandler(this.mnuProductGroup_Click);
            // 
            // mnuProductCategory
            // 
            this.mnuProductCategory.Enabled = false;
            this.mnuProductCategory.Image = global::WELMERIO.Properties.Resources.ProductCategory16;
            this.mnuProductCategory.Name = "mnuProductCategory";
            this.mnuProductCategory.Size = new System.Drawing.Size(299, 26);
            this.mnuProductCategory.Text = "P&roduct Category";
            this.mnuProductCategory.Visible = false;
            this.mnuProductCategory.Click += new System.EventHandler(this.mnuProductCategory_Click);
            // 
            // ttsChangeBulkProductsGroup
            // 
            this.ttsChangeBulkProductsGroup.Name = "ttsChangeBulkProductsGroup";
            this.ttsChangeBulkProductsGroup.Size = new System.Drawing.Size(296, 6);
            this.ttsChangeBulkProductsGroup.Visible = false;
            // 
            // mnuChangeProductsGroup
            // 
            this.mnuChangeProductsGroup.Enabled = false;
            this.mnuChangeProductsGroup.Name = "mnuChangeProductsGroup";
            this.mnuChangeProductsGroup.Size = new System.Drawing.Size(299, 26);
            this.mnuChangeProductsGroup.Text = "&Change Bulk Products Group";
            this.mnuChangeProductsGroup.Visible = false;
            this.mnuChangeProductsGroup.Click += new System.EventHandler(this.mnuChangeProductsGroup_Click);
            // 
            // mnuChangeProductsCategory
            // 
            this.mnuChangeProductsCategory.Enabled = false;
            this.mnuChangeProductsCategory.Name = "mnuChangeProductsCategory";
            this.mnuChangeProductsCategory.Size = new System.Drawing.Size(299, 26);
            this.mnuChangeProductsCategory.Text = "C&hange Bulk Products Category";
            this.mnuChangeProductsCategory.Visible = false;
            this.mnuChangeProductsCategory.Click += new System.EventHandler(this.mnuChangeProductsCategory_Click);
            // 
            // mnuBulkProductHSNSetting
            // 
            this.mnuBulkProductHSNSetting.Enabled = false;
            this.mnuBulkProductHSNSetting.Image = global::WELMERIO.Properties.Resources.ListGreen16;
            this.mnuBulkProductHSNSetting.Name = "mnuBulkProductHSNSetting";
            this.mnuBulkProductHSNSetting.Size = new System.Drawing.Size(273, 26);
            this.mnuBulkProductHSNSetting.Text = "Bulk Product HSN Setting";
            this.mnuBulkProductHSNSetting.Visible = false;
            this.mnuBulkProductHSNSetting.Click += new System.EventHandler(this.mnuBulkProductHSNSetting_Click);
            // 
            // mnuUpdateProductHSNWithTaxRate
            // 
            this.mnuUpdateProductHSNWithTaxRate.Enabled = false;
            this.mnuUpdateProductHSNWithTaxRate.Image = global::WELMERIO.Properties.Resources.ListGreen16;
            this.mnuUpdateProductHSNWithTaxRate.Name = "mnuUpdateProductHSNWithTaxRate";
            this.mnuUpdateProductHSNWithTaxRate.Size = new System.Drawing.Size(273, 26);
            this.mnuUpdateProductHSNWithTaxRate.Text = "HSN with Tax Rate Import";
            this.mnuUpdateProductHSNWithTaxRate.Click += new System.EventHandler(this.mnuUpdateProductHSNWithTaxRate_Click);
            // 
            // mnuProductionFormula
            // 
            this.mnuProductionFormula.Enabled = false;
            this.mnuProductionFormula.Image = global::WELMERIO.Properties.Resources.Formula16;
            this.mnuProductionFormula.Name = "mnuProductionFormula";
            this.mnuProductionFormula.Size = new System.Drawing.Size(273, 26);
            this.mnuProductionFormula.Text = "Production &Formula";
            this.mnuProductionFormula.Visible = false;
            this.mnuProductionFormula.Click += new System.EventHandler(this.mnuProductionFormula_Click);
            // 
            // mnuUnit
            // 
            this.mnuUnit.Enabled = false;
            this.mnuUnit.Image = global::WELMERIO.Properties.Resources.Unit16;
            this.mnuUnit.Name = "mnuUnit";
            this.mnuUnit.Size = new System.Drawing.Size(273, 26);
            this.mnuUnit.Text = "&Unit of Measurement";
            this.mnuUnit.Visible = false;
            this.mnuUnit.Click += new System.EventHandler(this.mnuUnit_Click);
            // 
            // tssProductGroup
            // 
            this.tssProductGroup.Name = "tssProductGroup";
            this.tssProductGroup.Size = new System.Drawing.Size(270, 6);
            this.tssProductGroup.Visible = false;
            // 
            // mnuOpeningBalances
            // 
            this.mnuOpeningBalances.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProductOpeningBalance,
            this.mnuBalanceRefreshFromPreviousYear});
            this.mnuOpeningBalances.Enabled = false;
            this.mnuOpeningBalances.Name = "mnuOpeningBalances";
            this.mnuOpeningBalances.Size = new System.Drawing.Size(273, 26);
            this.mnuOpeningBalances.Text = "&Opening Balances";
            this.mnuOpeningBalances.Visible = false;
            // 
            // mnuProductOpeningBalance
            // 
            this.mnuProductOpeningBalance.Enabled = false;
            this.mnuProductOpeningBalance.Image = global::WELMERIO.Properties.Resources.ListBlue16;
            this.mnuProductOpeningBalance.Name = "mnuProductOpeningBalance";
            this.mnuProductOpeningBalance.Size = new System.Drawing.Size(269, 26);
            this.mnuProductOpeningBalance.Text = "Product &Opening";
            this.mnuProductOpeningBalance.Visible = false;
            this.mnuProductOpeningBalance.Click += new System.EventHandler(this.mnuProductOpeningBalance_Click);
            // 
            // mnuBalanceRefreshFromPreviousYear
            // 
            this.mnuBalanceRefreshFromPreviousYear.Enabled = false;
            this.mnuBalanceRefreshFromPreviousYear.Image = global::WELMERIO.Properties.Resources.ListPurple16;
            this.mnuBalanceRefreshFromPreviousYear.Name = "mnuBalanceRefreshFromPreviousYear";
            this.mnuBalanceRefreshFromPreviousYear.Size = new System.Drawing.Size(269, 26);
            this.mnuBalanceRefreshFromPreviousYear.Text = "&Refresh from Previous Year";
            this.mnuBalanceRefreshFromPreviousYear.Visible = false;
            this.mnuBalanceRefreshFromPreviousYear.Click += new System.EventHandler(this.mnuBalanceRefreshFromPreviousYear_Click);
            // 
            // mnuRateMaster
            // 
            this.mnuRateMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseRate,
            this.mnuSaleRate,
            this.mnuProductMasterPrice,
            this.mnuBatchRateUpdate});
            this.mnuRateMaster.Enabled = false;
            this.mnuRateMaster.Image = global::WELMERIO.Properties.Resources.Rupee16;
            this.mnuRateMaster.Name = "mnuRateMaster";
            this.mnuRateMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuRateMaster.Text = "&Rate Setup";
            this.mnuRateMaster.Visible = false;
            // 
            // mnuPurchaseRate
            // 
            this.mnuPurchaseRate.Enabled = false;
            this.mnuPurchaseRate.Image = global::WELMERIO.Properties.Resources.ListGreen16;
            this.mnuPurchaseRate.Name = "mnuPurchaseRate";
            this.mnuPurchaseRate.Size = new System.Drawing.Size(207, 26);
            this.mnuPurchaseRate.Text = "Purchase Rate";
            this.mnuPurchaseRate.Visible = false;
            this.mnuPurchaseRate.Click += new System.EventHandler(this.mnuPurchaseRate_Click);
            // 
            // mnuSaleRate
            // 
            this.mnuSaleRate.Enabled = false;
            this.mnuSaleRate.Image = global::WELMERIO.Properties.Resources.ListRed16;
            this.mnuSaleRate.Name = "mnuSaleRate";
            this.mnuSaleRate.Size = new System.Drawing.Size(207, 26);
            this.mnuSaleRate.Text = "Sale Rate";
            this.mnuSaleRate.Visible = false;
            this.mnuSaleRate.Click += new System.EventHandler(this.mnuSaleRate_Click);
            // 
            // mnuProductMasterPrice
            // 
            this.mnuProductMasterPrice.Enabled = false;
            this.mnuProductMasterPrice.Image = global::WELMERIO.Properties.Resources.ListGreen16;
            this.mnuProductMasterPrice.Name = "mnuProductMasterPrice";
            this.mnuProductMasterPrice.Size = new System.Drawing.Size(207, 26);
            this.mnuProductMasterPrice.Text = "Market Price";
            this.mnuProductMasterPrice.Visible = false;
            this.mnuProductMasterPrice.Click += new System.EventHandler(this.mnuProductMasterPrice_Click);
            // 
            // mnuBatchRateUpdate
            // 
            this.mnuBatchRateUpdate.Enabled = false;
            this.mnuBatchRateUpdate.Image = global::WELMERIO.Properties.Resources.ListPurple16;
            this.mnuBatchRateUpdate.Name = "mnuBatchRateUpdate";
            this.mnuBatchRateUpdate.Size = new System.Drawing.Size(207, 26);
            this.mnuBatchRateUpdate.Text = "Batch Rate Update";
            this.mnuBatchRateUpdate.Visible = false;
            this.mnuBatchRateUpdate.Click += new System.EventHandler(this.mnuBatchRateUpdate_Click);
            // 
            // mnuDiscountMaster
            // 
            this.mnuDiscountMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseDiscount,
            this.mnuSaleDiscount});
            this.mnuDiscountMaster.Enabled = false;
            this.mnuDiscountMaster.Image = global::WELMERIO.Properties.Resources.Discount16;
            this.mnuDiscountMaster.Name = "mnuDiscountMaster";
            this.mnuDiscountMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuDiscountMaster.Text = "&Discount Setup";
            this.mnuDiscountMaster.Visible = false;
            // 
            // mnuPurchaseDiscount
            // 
            this.mnuPurchaseDiscount.Enabled = false;
            this.mnuPurchaseDiscount.Image = global::WELMERIO.Properties.Resources.ListGreen16;
            this.mnuPurchaseDiscount.Name = "mnuPurchaseDiscount";
            this.mnuPurchaseDiscount.Size = new System.Drawing.Size(208, 26);
            this.mnuPurchaseDiscount.Text = "&Purchase Discount";
            this.mnuPurchaseDiscount.Visible = false;
            this.mnuPurchaseDiscount.Click += new System.EventHandler(this.mnuPurchaseDiscount_Click);
            //
            // mnuSaleDiscount
            //
            this.mnuSaleDiscount.Enabled = false;
            this.mnuSaleDiscount.Image = global::WELMERIO.Properties.Resources.ListRed16;
            this.mnuSaleDiscount.Name = "mnuSaleDiscount";
            this.mnuSaleDiscount.Size = new System.Drawing.Size(208, 26);
            this.mnuSaleDiscount.Text = "&Sale Discount";
            this.mnuSaleDiscount.Visible = false;
            this.mnuSaleDiscount.Click += new System.EventHandler(this.mnuSaleDiscount_Click);
            // 
            // mnuTaxMaster
            // 
            this.mnuTaxMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseTax,
            this.mnuSaleTax,
            this.mnuGSTTaxRule});
            this.mnuTaxMaster.Enabled = false;
            this.mnuTaxMaster.Image = global::WELMERIO.Properties.Resources.Tax16;
            this.mnuTaxMaster.Name = "mnuTaxMaster";
            this.mnuTaxMaster.Size = new System.Drawing.Size(273, 26);
            this.mnuTaxMaster.Text = "Ta&x Setup";
            this.mnuTaxMaster.Visible = false;
            // 
            // mnuPurchaseTax
            // 
            this.mnuPurchaseTax.Enabled = false;
            this.mnuPurchaseTax.Image = global::WELMERIO.Properties.Resources.ListGreen16;
            this.mnuPurchaseTax.Name = "mnuPurchaseTax";
            this.mnuPurchaseTax.Size = new System.Drawing.Size(168, 26);
            this.mnuPurchaseTax.Text = "&Purchase Tax";
            this.mnuPurchaseTax.Visible = false;
            this.mnuPurchaseTax.Click += new System.EventHandler(this.mnuPurchaseTax_Click);
            // 
            // mnuSaleTax
            // 
            this.mnuSaleTax.Enabled = false;
            this.mnuSaleTax.Image = global::WELMERIO.Properties.Resources.ListRed16;
            this.mnuSaleTax.Name = "mnuSaleTax";
            this.mnuSaleTax.Size = new System.Drawing.Size(168, 26);
            this.mnuSaleTax.Text = "&Sale Tax";
            this.mnuSaleTax.Visible = false;
            this.mnuSaleTax.Click += new System.EventHandler(this.mnuSaleTax_Click);
            // 
            // mnuGSTTaxRule
            // 
            this.mnuGSTTaxRule.Enabled = false;
            this.mnuGSTTaxRule.Image = global::WELMERIO.Properties.Resources.Tax16;
            this.mnuGSTTaxRule.Name = "mnuGSTTaxRule";
            this.mnuGSTTaxRule.Size = new System.Drawing.Size(168, 26);
            this.mnuGSTTaxRule.Text = "&GST Tax Rule";
            this.mnuGSTTaxRule.Visible = false;
            this.mnuGSTTaxRule.Click += new System.EventHandler(this.mnuGSTTaxRule_Click);
            // 
            // tssConfigMasters
            // 
            this.tssConfigMasters.Name = "tssConfigMasters";
            this.tssConfigMasters.Size = new System.Drawing.Size(270, 6);
            this.tssConfigMasters.Visible = false;
            // 
            // mnuConfigMasters
            // 
            this.mnuConfigMasters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTemplateMaster,
            this.mnuTemplateField,
            this.tssTemplateGroup,
            this.mnuProvinceMaster,
            this.ttsProvinceGroup,
            this.mnuTaxTypeMaster,
            this.mnuRegionalTaxType});
            this.mnuConfigMasters.Enabled = false;
            this.mnuConfigMasters.Name = "mnuConfigMasters";
            this.mnuConfigMasters.Size = new System.Drawing.Size(273, 26);
            this.mnuConfigMasters.Text = "Config. &Masters";
            this.mnuConfigMasters.Visible = false;
            // 
            // mnuTemplateMaster
            // 
            this.mnuTemplateMaster.Enabled = false;
            this.mnuTemplateMaster.Image = global::WELMERIO.Properties.Resources.ListGreen16;
            this.mnuTemplateMaster.Name = "mnuTemplateMaster";
            this.mnuTemplateMaster.Size = new System.Drawing.Size(194, 26);
            this.mnuTemplateMaster.Text = "&Template Master";
            this.mnuTemplateMaster.Visible = false;
            this.mnuTemplateMaster.Click += new System.EventHandler(this.mnuTemplateMaster_Click);
            // 
            // mnuTemplateField
            // 
            this.mnuTemplateField.Enabled = false;
            this.mnuTemplateField.Image = global::WELMERIO.Properties.Resources.ListBlue16;
            this.mnuTemplateField.Name = "mnuTemplateField";
            this.mnuTemplateField.Size = new System.Drawing.Size(194, 26);
            this.mnuTemplateField.Text = "Template &Field";
            this.mnuTemplateField.Visible = false;
            this.mnuTemplateField.Click += new System.EventHandler(this.mnuTemplateField_Click);
            // 
            // tssTemplateGroup
            // 
            this.tssTemplateGroup.Name = "tssTemplateGroup";
            this.tssTemplateGroup.Size = new System.Drawing.Size(191, 6);
            this.tssTemplateGroup.Visible = false;
            // 
            // mnuProvinceMaster
            // 
            this.mnuProvinceMaster.Enabled = false;
            this.mnuProvinceMaster.Image = global::WELMERIO.Properties.Resources.Map16;
            this.mnuProvinceMaster.Name = "mnuProvinceMaster";
            this.mnuProvinceMaster.Size = new System.Drawing.Size(194, 26);
            this.mnuProvinceMaster.Text = "&State / Province";
            this.mnuProvinceMaster.Visible = false;
            this.mnuProvinceMaster.Click += new System.EventHandler(this.mnuProvinceMaster_Click);
            // 
            // ttsProvinceGroup
            // 
            this.ttsProvinceGroup.Name = "ttsProvinceGroup";
            this.ttsProvinceGroup.Size = new System.Drawing.Size(191, 6);
            this.ttsProvinceGroup.Visible = false;
            // 
            // mnuTaxTypeMaster
            // 
            this.mnuTaxTypeMaster.Enabled = false;
            this.mnuTaxTypeMaster.Image = global::WELMERIO.Properties.Resources.ListRed16;
            this.mnuTaxTypeMaster.Name = "mnuTaxTypeMaster";
            this.mnuTaxTypeMaster.Size = new System.Drawing.Size(194, 26);
            this.mnuTaxTypeMaster.Text = "Ta&x Type";
            this.mnuTaxTypeMaster.Visible = false;
            this.mnuTaxTypeMaster.Click += new System.EventHandler(this.mnuTaxTypeMaster_Click);
            // 
            // mnuRegionalTaxType
            // 
            this.mnuRegionalTaxType.Enabled = false;
            this.mnuRegionalTaxType.Image = global::WELMERIO.Properties.Resources.ListPurple16;
            this.mnuRegionalTaxType.Name = "mnuRegionalTaxType";
            this.mnuRegionalTaxType.Size = new System.Drawing.Size(194, 26);
            this.mnuRegionalTaxType.Text = "&Regional Tax";
            this.mnuRegionalTaxType.Visible = false;
            this.mnuRegionalTaxType.Click += new System.EventHandler(this.mnuRegionalTaxType_Click);
            // 
            // mnuTransaction
            // 
            this.mnuTransaction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCashBookTransaction,
            this.tssCashGroup,
            this.mnuPurchaseOrder,
            this.mnuPurchaseChallan,
            this.mnuPurchaseBill,
            this.mnuPurchaseReturn,
            this.tssPurchaseGroup,
            this.mnuSaleOrder,
            this.mnuSaleChallan,
            this.mnuSaleBill,
            this.mnuSaleReturnDoc,
            this.tssSaleGroup,
            this.mnuJournalVoucher,
            this.mnuDebitNote,
            this.mnuCreditNote,
            this.mnuIssueVoucher,
            this.tssJournalGroup,
            this.mnuInterStockTransfer,
            this.mnuProductionConsumptionDoc,
            this.tssStockGroup,
            this.mnuJobReceiveDocument,
            this.mnuJobProcessDocument,
            this.tssJobGroup,
            this.mnuWorkAssignDocument,
            this.mnuWorkReceiveDocument,
            this.tssWorkGroup,
            this.mnuPartyAdjustment});
            this.mnuTransaction.Name = "mnuTransaction";
            this.mnuTransaction.Size = new System.Drawing.Size(101, 25);
            this.mnuTransaction.Text = "&Transaction";
            // 
            // mnuCashBookTransaction
            // 
            this.mnuCashBookTransaction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCashBookReceiptDoc,
            this.mnuCashBookPaymentDoc,
            this.mnuCashBookDoc,
            this.mnuMultiplePartyReceipts,
            this.mnuMultiplePartyPayments});
            this.mnuCashBookTransaction.Enabled = false;
            this.mnuCashBookTransaction.Image = global::WELMERIO.Properties.Resources.CashBook16;
            this.mnuCashBookTransaction.Name = "mnuCashBookTransaction";
            this.mnuCashBookTransaction.Size = new System.Drawing.Size(294, 26);
            this.mnuCashBookTransaction.Text = "Cash Book";
            // 
            // mnuCashBookReceiptDoc
            // 
            this.mnuCashBookReceiptDoc.Enabled = false;
            this.mnuCashBookReceiptDoc.Image = global::WELMERIO.Properties.Resources.CashBook16;
            this.mnuCashBookReceiptDoc.Name = "mnuCashBookReceiptDoc";
            this.mnuCashBookReceiptDoc.Size = new System.Drawing.Size(247, 26);
            this.mnuCashBookReceiptDoc.Text = "Cash Book - Receipt";
            this.mnuCashBookReceiptDoc.Click += new System.EventHandler(this.mnuCashBookReceiptDoc_Click);
            // 
            // mnuCashBookPaymentDoc
            // 
            this.mnuCashBookPaymentDoc.Enabled = false;
            this.mnuCashBookPaymentDoc.Image = global::WELMERIO.Properties.Resources.CashBook16;
            this.mnuCashBookPaymentDoc.Name = "mnuCashBookPaymentDoc";
            this.mnuCashBookPaymentDoc.Size = new System.Drawing.Size(247, 26);
            this.mnuCashBookPaymentDoc.Text = "Cash Book - Payment";
            this.mnuCashBookPaymentDoc.Click += new System.EventHandler(this.mnuCashBookPaymentDoc_Click);
            // 
            // mnuCashBookDoc
            // 
            this.mnuCashBookDoc.Enabled = false;
            this.mnuCashBookDoc.Image = global::WELMERIO.Properties.Resources.CashBook16;
            this.mnuCashBookDoc.Name = "mnuCashBookDoc";
            this.mnuCashBookDoc.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.mnuCashBookDoc.Size = new System.Drawing.Size(247, 26);
            this.mnuCashBookDoc.Text = "Cash Book";
            this.mnuCashBookDoc.Click += new System.EventHandler(this.mnuCashBookDoc_Click);
            // 
            // mnuMultiplePartyReceipts
            // 
            this.mnuMultiplePartyReceipts.Enabled = false;
            this.mnuMultiplePartyReceipts.Name = "mnuMultiplePartyReceipts";
            this.mnuMultiplePartyReceipts.Size = new System.Drawing.Size(247, 26);
            this.mnuMultiplePartyReceipts.Text = "Multiple Party Receipts";
            this.mnuMultiplePartyReceipts.Click += new System.EventHandler(this.mnuMultiplePartyReceipts_Click);
            // 
            // mnuMultiplePartyPayments
            // 
            this.mnuMultiplePartyPayments.Enabled = false;
            this.mnuMultiplePartyPayments.Name = "mnuMultiplePartyPayments";
            this.mnuMultiplePartyPayments.Size = new System.Drawing.Size(247, 26);
            this.mnuMultiplePartyPayments.Text = "Multiple Party Payments";
            this.mnuMultiplePartyPayments.Click += new System.EventHandler(this.mnuMultiplePartyPayments_Click);
            // 
            // tssCashGroup
            // 
            this.tssCashGroup.Name = "tssCashGroup";
            this.tssCashGroup.Size = new System.Drawing.Size(291, 6);
            // 
            // mnuPurchaseOrder
            // 
            this.mnuPurchaseOrder.Enabled = false;
            this.mnuPurchaseOrder.Image = global::WELMERIO.Properties.Resources.PurchaseOrder16;
            this.mnuPurchaseOrder.Name = "mnuPurchaseOrder";
            this.mnuPurchaseOrder.Size = new System.Drawing.Size(294, 26);
            this.mnuPurchaseOrder.Text = "P&urchase Order";
            this.mnuPurchaseOrder.Click += new System.EventHandler(this.mnuPurchaseOrder_Click);
            // 
            // mnuPurchaseChallan
            // 
            this.mnuPurchaseChallan.Enabled = false;
            this.mnuPurchaseChallan.Image = global::WELMERIO.Properties.Resources.PurchaseChallan16;
            this.mnuPurchaseChallan.Name = "mnuPurchaseChallan";
            this.mnuPurchaseChallan.Size = new System.Drawing.Size(294, 26);
            this.mnuPurchaseChallan.Text = "Purc&hase Challan";
            this.mnuPurchaseChallan.Click += new System.EventHandler(this.mnuPurchaseChallan_Click);
            // 
            // mnuPurchaseBill
            // 
            this.mnuPurchaseBill.Enabled = false;
            this.mnuPurchaseBill.Image = global::WELMERIO.Properties.Resources.Purchase16;
            this.mnuPurchaseBill.Name = "mnuPurchaseBill";
            this.mnuPurchaseBill.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.mnuPurchaseBill.Size = new System.Drawing.Size(294, 26);
            this.mnuPurchaseBill.Text = "&Purchase";
            this.mnuPurchaseBill.Click += new System.EventHandler(this.mnuPurchaseBill_Click);
            // 
            // mnuPurchaseReturn
            // 
            this.mnuPurchaseReturn.Enabled = false;
            this.mnuPurchaseReturn.Image = global::WELMERIO.Properties.Resources.PurchaseReturn16;
            this.mnuPurchaseReturn.Name = "mnuPurchaseReturn";
            this.mnuPurchaseReturn.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.U)));
            this.mnuPurchaseReturn.Size = new System.Drawing.Size(294, 26);
            this.mnuPurchaseReturn.Text = "Purchase Retur&n";
            this.mnuPurchaseReturn.Click += new System.EventHandler(this.mnuPurchaseReturn_Click);
            // 
            // tssPurchaseGroup
            // 
            this.tssPurchaseGroup.Name = "tssPurchaseGroup";
            this.tssPurchaseGroup.Size = new System.Drawing.Size(291, 6);
            // 
            // mnuSaleOrder
            // 
            this.mnuSaleOrder.Enabled = false;
            this.mnuSaleOrder.Image = global::WELMERIO.Properties.Resources.SaleOrder16;
            this.mnuSaleOrder.Name = "mnuSaleOrder";
            this.mnuSaleOrder.Size = new System.Drawing.Size(294, 26);
            this.mnuSaleOrder.Text = "Sale &Order";
            this.mnuSaleOrder.Click += new System.EventHandler(this.mnuSaleOrder_Click);
            // 
            // mnuSaleChallan
            // 
            this.mnuSaleChallan.Enabled = false;
            this.mnuSaleChallan.Image = global::WELMERIO.Properties.Resources.SaleChallan16;
            this.mnuSaleChallan.Name = "mnuSaleChallan";
            this.mnuSaleChallan.Size = new System.Drawing.Size(294, 26);
            this.mnuSaleChallan.Text = "Sa&le Challan";
            this.mnuSaleChallan.Click += new System.EventHandler(this.mnuSaleChallan_Click);
            // 
            // mnuSaleBill
            // 
            this.mnuSaleBill.Enabled = false;
            this.mnuSaleBill.Image = global::WELMERIO.Properties.Resources.Sale16;
            this.mnuSaleBill.Name = "mnuSaleBill";
            this.mnuSaleBill.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.mnuSaleBill.Size = new System.Drawing.Size(294, 26);
            this.mnuSaleBill.Text = "&Sale";
            this.mnuSaleBill.Click += new System.EventHandler(this.mnuSaleBill_Click);
            // 
            // mnuSaleReturnDoc
            // 
            this.mnuSaleReturnDoc.Enabled = false;
            this.mnuSaleReturnDoc.Image = global::WELMERIO.Properties.Resources.SaleReturn16;
            this.mnuSaleReturnDoc.Name = "mnuSaleReturnDoc";
            this.mnuSaleReturnDoc.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.E)));
            this.mnuSaleReturnDoc.Size = new System.Drawing.Size(294, 26);
            this.mnuSaleReturnDoc.Text = "Sale &Return";
            this.mnuSaleReturnDoc.Click += new System.EventHandler(this.mnuSaleReturnDoc_Click);
            // 
            // tssSaleGroup
            // 
            this.tssSaleGroup.Name = "tssSaleGroup";
            this.tssSaleGroup.Size = new System.Drawing.Size(291, 6);
            // 
            // mnuJournalVoucher
            // 
            this.mnuJournalVoucher.Enabled = false;
            this.mnuJournalVoucher.Image = global::WELMERIO.Properties.Resources.Journal16;
            this.mnuJournalVoucher.Name = "mnuJournalVoucher";
            this.mnuJournalVoucher.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J)));
            this.mnuJournalVoucher.Size = new System.Drawing.Size(294, 26);
            this.mnuJournalVoucher.Text = "&Journal";
            this.mnuJournalVoucher.Click += new System.EventHandler(this.mnuJournalVoucher_Click);
            // 
            // mnuDebitNote
            // 
            this.mnuDebitNote.Enabled = false;
            this.mnuDebitNote.Image = global::WELMERIO.Properties.Resources.DebitNote16;
            this.mnuDebitNote.Name = "mnuDebitNote";
            this.mnuDebitNote.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D)));
            this.mnuDebitNote.Size = new System.Drawing.Size(294, 26);
            this.mnuDebitNote.Text = "&Debit Note";
            this.mnuDebitNote.Click += new System.EventHandler(this.mnuDebitNote_Click);
            // 
            // mnuCreditNote
            // 
            this.mnuCreditNote.Enabled = false;
            this.mnuCreditNote.Image = global::WELMERIO.Properties.Resources.CreditNote16;
            this.mnuCreditNote.Name = "mnuCreditNote";
            this.mnuCreditNote.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C)));
            this.mnuCreditNote.Size = new System.Drawing.Size(294, 26);
            this.mnuCreditNote.Text = "&Credit Note";
            this.mnuCreditNote.Click += new System.EventHandler(this.mnuCreditNote_Click);
            // 
            // mnuIssueVoucher
            // 
            this.mnuIssueVoucher.Enabled = false;
            this.mnuIssueVoucher.Image = global::WELMERIO.Properties.Resources.StockIssue16;
            this.mnuIssueVoucher.Name = "mnuIssueVoucher";
            this.mnuIssueVoucher.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.mnuIssueVoucher.Size = new System.Drawing.Size(294, 26);
            this.mnuIssueVoucher.Text = "Stock &Issue";
            this.mnuIssueVoucher.Visible = false;
            this.mnuIssueVoucher.Click += new System.EventHandler(this.mnuIssueVoucher_Click);
            // 
            // tssJournalGroup
            // 
            this.tssJournalGroup.Name = "tssJournalGroup";
            this.tssJournalGroup.Size = new System.Drawing.Size(291, 6);
            // 
            // mnuInterStockTransfer
            // 
            this.mnuInterStockTransfer.Enabled = false;
            this.mnuInterStockTransfer.Image = global::WELMERIO.Properties.Resources.StockTransfer16;
            this.mnuInterStockTransfer.Name = "mnuInterStockTransfer";
            this.mnuInterStockTransfer.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.mnuInterStockTransfer.Size = new System.Drawing.Size(294, 26);
            this.mnuInterStockTransfer.Text = "Stock &Transfer";
            this.mnuInterStockTransfer.Click += new System.EventHandler(this.mnuInterStockTransfer_Click);
            // 
            // mnuProductionConsumptionDoc
            // 
            this.mnuProductionConsumptionDoc.Enabled = false;
            this.mnuProductionConsumptionDoc.Image = global::WELMERIO.Properties.Resources.ProdCon16;
            this.mnuProductionConsumptionDoc.Name = "mnuProductionConsumptionDoc";
            this.mnuProductionConsumptionDoc.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K)));
            this.mnuProductionConsumptionDoc.Size = new System.Drawing.Size(294, 26);
            this.mnuProductionConsumptionDoc.Text = "Prod.-Consu&mption";
            this.mnuProductionConsumptionDoc.Click += new System.EventHandler(this.mnuProductionConsumptionDoc_Click);
            // 
            // tssStockGroup
            // 
            this.tssStockGroup.Name = "tssStockGroup";
            this.tssStockGroup.Size = new System.Drawing.Size(291, 6);
            // 
            // mnuJobReceiveDocument
            // 
            this.mnuJobReceiveDocument.Enabled = false;
            this.mnuJobReceiveDocument.Image = global::WELMERIO.Properties.Resources.JobReceive16;
            this.mnuJobReceiveDocument.Name = "mnuJobReceiveDocument";
            this.mnuJobReceiveDocument.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.mnuJobReceiveDocument.Size = new System.Drawing.Size(294, 26);
            this.mnuJobReceiveDocument.Text = "Job Recei&ve";
            this.mnuJobReceiveDocument.Click += new System.EventHandler(this.mnuJobReceiveDocument_Click);
            // 
            // mnuJobProcessDocument
            // 
            this.mnuJobProcessDocument.Enabled = false;
            this.mnuJobProcessDocument.Image = global::WELMERIO.Properties.Resources.JobProcess16;
            this.mnuJobProcessDocument.Name = "mnuJobProcessDocument";
            this.mnuJobProcessDocument.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.R)));
            this.mnuJobProcessDocument.Size = new System.Drawing.Size(294, 26);
            this.mnuJobProcessDocument.Text = "Job Proc&ess";
            this.mnuJobProcessDocument.Click += new System.EventHandler(this.mnuJobProcessDocument_Click);
            // 
            // tssJobGroup
            // 
            this.tssJobGroup.Name = "tssJobGroup";
            this.tssJobGroup.Size = new System.Drawing.Size(291, 6);
            // 
            // mnuWorkAssignDocument
            // 
            this.mnuWorkAssignDocument.Enabled = false;
            this.mnuWorkAssignDocument.Image = global::WELMERIO.Properties.Resources.WorkAssign16;
            this.mnuWorkAssignDocument.Name = "mnuWorkAssignDocument";
            this.mnuWorkAssignDocument.Size = new System.Drawing.Size(294, 26);
            this.mnuWorkAssignDocument.Text = "Work &Assign";
            // 
            // mnuWorkReceiveDocument
            // 
            this.mnuWorkReceiveDocument.Enabled = false;
            this.mnuWorkReceiveDocument.Image = global::WELMERIO.Properties.Resources.WorkReceive16;
            this.mnuWorkReceiveDocument.Name = "mnuWorkReceiveDocument";
            this.mnuWorkReceiveDocument.Size = new System.Drawing.Size(294, 26);
            this.mnuWorkReceiveDocument.Text = "&Work Receive";
            // 
            // tssWorkGroup
            // 
            this.tssWorkGroup.Name = "tssWorkGroup";
            this.tssWorkGroup.Size = new System.Drawing.Size(291, 6);
            // 
            // mnuPartyAdjustment
            // 
            this.mnuPartyAdjustment.Enabled = false;
            this.mnuPartyAdjustment.Image = global::WELMERIO.Properties.Resources.Party16;
            this.mnuPartyAdjustment.Name = "mnuPartyAdjustment";
            this.mnuPartyAdjustment.Size = new System.Drawing.Size(294, 26);
            this.mnuPartyAdjustment.Text = "Party Adjustment";
            this.mnuPartyAdjustment.Visible = false;
            this.mnuPartyAdjustment.Click += new System.EventHandler(this.mnuPartyAdjustment_Click);
            // 
            // mnuPOS
            // 
            this.mnuPOS.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.mnuPOS.ForeColor = System.Drawing.Color.DarkRed;
            this.mnuPOS.Name = "mnuPOS";
            this.mnuPOS.Size = new System.Drawing.Size(53, 25);
            this.mnuPOS.Text = "&POS";
            this.mnuPOS.Click += new System.EventHandler(this.mnuPOS_Click);
            // 
            // mnuFrontDesk
            // 
            this.mnuFrontDesk.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFrontDeskTran,
            this.tssFrontDeskTran,
            this.mnuFrontDeskRoomCategoryMaster,
            this.mnuFrontDeskRoomMaster,
            this.mnuFrontDeskRoomRentMaster,
            this.mnuFrontDeskMarketingAgent,
            this.tssFrontDeskMaster,
            this.mnuFDRptReservationSummary,
            this.mnuFDRptCancelledReservationSummary,
            this.tssFrontDeskReports,
            this.mnuFrontDeskSettings});
            this.mnuFrontDesk.Name = "mnuFrontDesk";
            this.mnuFrontDesk.Size = new System.Drawing.Size(97, 25);
            this.mnuFrontDesk.Text = "&Front Desk";
            // 
            // mnuFrontDeskTran
            // 
            this.mnuFrontDeskTran.Enabled = false;
            this.mnuFrontDeskTran.Image = global::WELMERIO.Properties.Resources.FrontDesk16;
            this.mnuFrontDeskTran.Name = "mnuFrontDeskTran";
            this.mnuFrontDeskTran.Size = new System.Drawing.Size(305, 26);
            this.mnuFrontDeskTran.Text = "&FrontDesk Transaction";
            this.mnuFrontDeskTran.Click += new System.EventHandler(this.mnuFrontDeskTran_Click);
            // 
            // tssFrontDeskTran
            // 
            this.tssFrontDeskTran.Name = "tssFrontDeskTran";
            this.tssFrontDeskTran.Size = new System.Drawing.Size(302, 6);
            // 
            // mnuFrontDeskRoomCategoryMaster
            // 
            this.mnuFrontDeskRoomCategoryMaster.Enabled = false;
            this.mnuFrontDeskRoomCategoryMaster.Name = "mnuFrontDeskRoomCategoryMaster";
            this.mnuFrontDeskRoomCategoryMaster.Size = new System.Drawing.Size(305, 26);
            this.mnuFrontDeskRoomCategoryMaster.Text = "Room &Category";
            this.mnuFrontDeskRoomCategoryMaster.Click += new System.EventHandler(this.mnuFrontDeskRoomCategoryMaster_Click);
            // 
            // mnuFrontDeskRoomMaster
            // 
            this.mnuFrontDeskRoomMaster.Enabled = false;
            this.mnuFrontDeskRoomMaster.Name = "mnuFrontDeskRoomMaster";
            this.mnuFrontDeskRoomMaster.Size = new System.Drawing.Size(305, 26);
            this.mnuFrontDeskRoomMaster.Text = "&Room Master";
            this.mnuFrontDeskRoomMaster.Click += new System.EventHandler(this.mnuFrontDeskRoomMaster_Click);
            // 
            // mnuFrontDeskRoomRentMaster
            // 
            this.mnuFrontDeskRoomRentMaster.Enabled = false;
            this.mnuFrontDeskRoomRentMaster.Name = "mnuFrontDeskRoomRentMaster";
            this.mnuFrontDeskRoomRentMaster.Size = new System.Drawing.Size(305, 26);
            this.mnuFrontDeskRoomRentMaster.Text = "Room R&ent";
            this.mnuFrontDeskRoomRentMaster.Click += new System.EventHandler(this.mnuFrontDeskRoomRentMaster_Click);
            // 
            // mnuFrontDeskMarketingAgent
            // 
            this.mnuFrontDeskMarketingAgent.Enabled = false;
            this.mnuFrontDeskMarketingAgent.Name = "mnuFrontDeskMarketingAgent";
            this.mnuFrontDeskMarketingAgent.Size = new System.Drawing.Size(305, 26);
            this.mnuFrontDeskMarketingAgent.Text = "&Marketing Agent";
            this.mnuFrontDeskMarketingAgent.Click += new System.EventHandler(this.mnuFrontDeskMarketingAgent_Click);
            // 
            // tssFrontDeskMaster
            // 
            this.tssFrontDeskMaster.Name = "tssFrontDeskMaster";
            this.tssFrontDeskMaster.Size = new System.Drawing.Size(302, 6);
            // 
            // mnuFDRptReservationSummary
            // 
            this.mnuFDRptReservationSummary.Enabled = false;
            this.mnuFDRptReservationSummary.Name = "mnuFDRptReservationSummary";
            this.mnuFDRptReservationSummary.Size = new System.Drawing.Size(305, 26);
            this.mnuFDRptReservationSummary.Text = "Reservation Summary";
            this.mnuFDRptReservationSummary.Click += new System.EventHandler(this.mnuFDRptReservationSummary_Click);
            // 
            // mnuFDRptCancelledReservationSummary
            // 
            this.mnuFDRptCancelledReservationSummary.Enabled = false;
            this.mnuFDRptCancelledReservationSummary.Name = "mnuFDRptCancelledReservationSummary";
            this.mnuFDRptCancelledReservationSummary.Size = new System.Drawing.Size(305, 26);
            this.mnuFDRptCancelledReservationSummary.Text = "Cancelled Reservation Summary";
            this.mnuFDRptCancelledReservationSummary.Click += new System.EventHandler(this.mnuFDRptCancelledReservationSummary_Click);
            // 
            // tssFrontDeskReports
            // 
            this.tssFrontDeskReports.Name = "tssFrontDeskReports";
            this.tssFrontDeskReports.Size = new System.Drawing.Size(302, 6);
            // 
            // mnuFrontDeskSettings
            // 
            this.mnuFrontDeskSettings.Enabled = false;
            this.mnuFrontDeskSettings.Image = global::WELMERIO.Properties.Resources.Settings16;
            this.mnuFrontDeskSettings.Name = "mnuFrontDeskSettings";
            this.mnuFrontDeskSettings.Size = new System.Drawing.Size(305, 26);
            this.mnuFrontDeskSettings.Text = "&Settings";
            this.mnuFrontDeskSettings.Click += new System.EventHandler(this.mnuFrontDeskSettings_Click);
            // 
            // mnuRestobar
            // 
            this.mnuRestobar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRestaurantTran,
            this.mnuBarTran,
            this.tssRestoTranGroup,
            this.mnuServicePlace,
            this.mnuRestobarTableMaster,
            this.tssServicePlaceGroup,
            this.mnuKOTRegister,
            this.mnuBOTRegister,
            this.tssKBOTQueryGroup,
            this.mnuRestobarRegisterInventoryConsumptionSummary,
            this.mnuRestobarRegisterTableWiseItemReturnSummary,
            this.tssRestobarInventoryRegisterGroup,
            this.mnuRestobarRegisterCategoryWiseSalesSummary,
            this.mnuRestobarRegisterSalesTypeWiseSummary,
            this.mnuRestobarRegisterSaleBillWiseSummary,
            this.mnuRestobarRegisterBillWiseDetails,
            this.tssRestobarSaleReports,
            this.mnuRestobarProfileSetting,
            this.mnuRestobarSettings});
            this.mnuRestobar.Name = "mnuRestobar";
            this.mnuRestobar.Size = new System.Drawing.Size(84, 25);
            this.mnuRestobar.Text = "Resto&bar";
            // 
            // mnuRestaurantTran
            // 
            this.mnuRestaurantTran.Enabled = false;
            this.mnuRestaurantTran.Image = global::WELMERIO.Properties.Resources.Restaurant16;
            this.mnuRestaurantTran.Name = "mnuRestaurantTran";
            this.mnuRestaurantTran.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) | System.Windows.Forms.Keys.R)));
            this.mnuRestaurantTran.Size = new System.Drawing.Size(324, 26);
            this.mnuRestaurantTran.Text = "&Restaurant Transaction";
            this.mnuRestaurantTran.Click += new System.EventHandler(this.mnuRestaurantTran_Click);
            // 
            // mnuBarTran
            // 
            this.mnuBarTran.Enabled = false;
            this.mnuBarTran.Image = global::WELMERIO.Properties.Resources.Bar16;
            this.mnuBarTran.Name = "mnuBarTran";
            this.mnuBarTran.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) | System.Windows.Forms.Keys.B)));
            this.mnuBarTran.Size = new System.Drawing.Size(324, 26);
            this.mnuBarTran.Text = "&Bar Transaction";
            this.mnuBarTran.Click += new System.EventHandler(this.mnuBarTran_Click);
            // 
            // tssRestoTranGroup
            // 
            this.tssRestoTranGroup.Name = "tssRestoTranGroup";
            this.tssRestoTranGroup.Size = new System.Drawing.Size(321, 6);
            // 
            // mnuServicePlace
            // 
            this.mnuServicePlace.Enabled = false;
            this.mnuServicePlace.Name = "mnuServicePlace";
            this.mnuServicePlace.Size = new System.Drawing.Size(324, 26);
            this.mnuServicePlace.Text = "Service &Place Master";
            this.mnuServicePlace.Click += new System.EventHandler(this.mnuServicePlace_Click);
            // 
            // mnuRestobarTableMaster
            // 
            this.mnuRestobarTableMaster.Enabled = false;
            this.mnuRestobarTableMaster.Name = "mnuRestobarTableMaster";
            this.mnuRestobarTableMaster.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarTableMaster.Text = "&Table Master";
            this.mnuRestobarTableMaster.Click += new System.EventHandler(this.mnuRestobarTableMaster_Click);
            // 
            // tssServicePlaceGroup
            // 
            this.tssServicePlaceGroup.Name = "tssServicePlaceGroup";
            this.tssServicePlaceGroup.Size = new System.Drawing.Size(321, 6);
            // 
            // mnuKOTRegister
            // 
            this.mnuKOTRegister.Enabled = false;
            this.mnuKOTRegister.Name = "mnuKOTRegister";
            this.mnuKOTRegister.Size = new System.Drawing.Size(324, 26);
            this.mnuKOTRegister.Text = "&KOT Register with Query";
            this.mnuKOTRegister.Click += new System.EventHandler(this.mnuKOTRegister_Click);
            // 
            // mnuBOTRegister
            // 
            this.mnuBOTRegister.Enabled = false;
            this.mnuBOTRegister.Name = "mnuBOTRegister";
            this.mnuBOTRegister.Size = new System.Drawing.Size(324, 26);
            this.mnuBOTRegister.Text = "B&OT Register with Query";
            this.mnuBOTRegister.Click += new System.EventHandler(this.mnuBOTRegister_Click);
            // 
            // tssKBOTQueryGroup
            // 
            this.tssKBOTQueryGroup.Name = "tssKBOTQueryGroup";
            this.tssKBOTQueryGroup.Size = new System.Drawing.Size(321, 6);
            // 
            // mnuRestobarRegisterInventoryConsumptionSummary
            // 
            this.mnuRestobarRegisterInventoryConsumptionSummary.Enabled = false;
            this.mnuRestobarRegisterInventoryConsumptionSummary.Name = "mnuRestobarRegisterInventoryConsumptionSummary";
            this.mnuRestobarRegisterInventoryConsumptionSummary.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarRegisterInventoryConsumptionSummary.Text = "&Inventory Consumption Summary";
            this.mnuRestobarRegisterInventoryConsumptionSummary.Click += new System.EventHandler(this.mnuRestobarRegisterInventoryConsumptionSummary_Click);
            // 
            // mnuRestobarRegisterTableWiseItemReturnSummary
            // 
            this.mnuRestobarRegisterTableWiseItemReturnSummary.Enabled = false;
            this.mnuRestobarRegisterTableWiseItemReturnSummary.Name = "mnuRestobarRegisterTableWiseItemReturnSummary";
            this.mnuRestobarRegisterTableWiseItemReturnSummary.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarRegisterTableWiseItemReturnSummary.Text = "T&able Wise Item Return Summary";
            this.mnuRestobarRegisterTableWiseItemReturnSummary.Click += new System.EventHandler(this.mnuRestobarRegisterTableWiseItemReturnSummary_Click);
            // 
            // tssRestobarInventoryRegisterGroup
            // 
            this.tssRestobarInventoryRegisterGroup.Name = "tssRestobarInventoryRegisterGroup";
            this.tssRestobarInventoryRegisterGroup.Size = new System.Drawing.Size(321, 6);
            // 
            // mnuRestobarRegisterCategoryWiseSalesSummary
            // 
            this.mnuRestobarRegisterCategoryWiseSalesSummary.Enabled = false;
            this.mnuRestobarRegisterCategoryWiseSalesSummary.Name = "mnuRestobarRegisterCategoryWiseSalesSummary";
            this.mnuRestobarRegisterCategoryWiseSalesSummary.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarRegisterCategoryWiseSalesSummary.Text = "&Category Wise Sales Summary";
            this.mnuRestobarRegisterCategoryWiseSalesSummary.Click += new System.EventHandler(this.mnuRestobarRegisterCategoryWiseSalesSummary_Click);
            // 
            // mnuRestobarRegisterSalesTypeWiseSummary
            // 
            this.mnuRestobarRegisterSalesTypeWiseSummary.Enabled = false;
            this.mnuRestobarRegisterSalesTypeWiseSummary.Name = "mnuRestobarRegisterSalesTypeWiseSummary";
            this.mnuRestobarRegisterSalesTypeWiseSummary.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarRegisterSalesTypeWiseSummary.Text = "Sa&les Type Wise Summary";
            this.mnuRestobarRegisterSalesTypeWiseSummary.Click += new System.EventHandler(this.mnuRestobarRegisterSalesTypeWiseSummary_Click);
            // 
            // mnuRestobarRegisterSaleBillWiseSummary
            // 
            this.mnuRestobarRegisterSaleBillWiseSummary.Enabled = false;
            this.mnuRestobarRegisterSaleBillWiseSummary.Name = "mnuRestobarRegisterSaleBillWiseSummary";
            this.mnuRestobarRegisterSaleBillWiseSummary.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarRegisterSaleBillWiseSummary.Text = "Sal&e Bill Wise Summary";
            this.mnuRestobarRegisterSaleBillWiseSummary.Click += new System.EventHandler(this.mnuRestobarRegisterSaleBillWiseSummary_Click);
            // 
            // mnuRestobarRegisterBillWiseDetails
            // 
            this.mnuRestobarRegisterBillWiseDetails.Enabled = false;
            this.mnuRestobarRegisterBillWiseDetails.Name = "mnuRestobarRegisterBillWiseDetails";
            this.mnuRestobarRegisterBillWiseDetails.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarRegisterBillWiseDetails.Text = "Sale Bill Wise &Details";
            this.mnuRestobarRegisterBillWiseDetails.Click += new System.EventHandler(this.mnuRestobarRegisterBillWiseDetails_Click);
            // 
            // tssRestobarSaleReports
            // 
            this.tssRestobarSaleReports.Name = "tssRestobarSaleReports";
            this.tssRestobarSaleReports.Size = new System.Drawing.Size(321, 6);
            // 
            // mnuRestobarProfileSetting
            // 
            this.mnuRestobarProfileSetting.Enabled = false;
            this.mnuRestobarProfileSetting.Name = "mnuRestobarProfileSetting";
            this.mnuRestobarProfileSetting.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarProfileSetting.Text = "Restobar Pro&file Setting";
            this.mnuRestobarProfileSetting.Visible = false;
            this.mnuRestobarProfileSetting.Click += new System.EventHandler(this.mnuRestobarProfileSetting_Click);
            // 
            // mnuRestobarSettings
            // 
            this.mnuRestobarSettings.Enabled = false;
            this.mnuRestobarSettings.Image = global::WELMERIO.Properties.Resources.Settings16;
            this.mnuRestobarSettings.Name = "mnuRestobarSettings";
            this.mnuRestobarSettings.Size = new System.Drawing.Size(324, 26);
            this.mnuRestobarSettings.Text = "&Settings";
            this.mnuRestobarSettings.Click += new System.EventHandler(this.mnuRestobarSettings_Click);
            // 
            // mnuReports
            // 
            this.mnuReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsSalePurchase,
            this.mnuReportsSalePurchaseBatch,
            this.mnuReportsCashBank,
            this.mnuReportsJournalVoucher,
            this.mnuReportsStockTransfer,
            this.mnuReportsStoreIssue,
            this.mnuReportsProduction,
            this.mnuReportsConsumption,
            this.mnuReportsJobReports,
            this.mnuReportsTaxReports,
            this.mnuGSTReports,
            this.mnuReportsGeneralLedger,
            this.mnuReportsCostCenter,
            this.mnuReportsDebtorsCreditors,
            this.mnuCollectionRegister,
            this.mnuReportsInventory,
            this.mnuReportsMasters,
            this.mnuHSNReport,
            this.mnuReportsReconciliation,
            this.mnuOtherReports,
            this.mnuAddOnReports});
            this.mnuReports.Name = "mnuReports";
            this.mnuReports.Size = new System.Drawing.Size(76, 25);
            this.mnuReports.Text = "&Reports";
            // 
            // mnuReportsSalePurchase
            // 
            this.mnuReportsSalePurchase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsSaleMain,
            this.mnuReportsSaleReturn,
            this.mnuReportsPurchaseMain,
            this.mnuReportsPurchaseReturn});
            this.mnuReportsSalePurchase.Enabled = false;
            this.mnuReportsSalePurchase.Name = "mnuReportsSalePurchase";
            this.mnuReportsSalePurchase.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsSalePurchase.Text = "Sales / Purchase";
            this.mnuReportsSalePurchase.Visible = false;
            // 
            // mnuReportsSaleMain
            // 
            this.mnuReportsSaleMain.Enabled = false;
            this.mnuReportsSaleMain.Name = "mnuReportsSaleMain";
            this.mnuReportsSaleMain.Size = new System.Drawing.Size(194, 26);
            this.mnuReportsSaleMain.Text = "Sales";
            this.mnuReportsSaleMain.Visible = false;
            this.mnuReportsSaleMain.Click += new System.EventHandler(this.mnuReportsSaleMain_Click);
            // 
            // mnuReportsSaleReturn
            // 
            this.mnuReportsSaleReturn.Enabled = false;
            this.mnuReportsSaleReturn.Name = "mnuReportsSaleReturn";
            this.mnuReportsSaleReturn.Size = new System.Drawing.Size(194, 26);
            this.mnuReportsSaleReturn.Text = "Sales Return";
            this.mnuReportsSaleReturn.Visible = false;
            this.mnuReportsSaleReturn.Click += new System.EventHandler(this.mnuReportsSaleReturn_Click);
            // 
            // mnuReportsPurchaseMain
            // 
            this.mnuReportsPurchaseMain.Enabled = false;
            this.mnuReportsPurchaseMain.Name = "mnuReportsPurchaseMain";
            this.mnuReportsPurchaseMain.Size = new System.Drawing.Size(194, 26);
            this.mnuReportsPurchaseMain.Text = "Purchase";
            this.mnuReportsPurchaseMain.Visible = false;
            this.mnuReportsPurchaseMain.Click += new System.EventHandler(this.mnuReportsPurchaseMain_Click);
            // 
            // mnuReportsPurchaseReturn
            // 
            this.mnuReportsPurchaseReturn.Enabled = false;
            this.mnuReportsPurchaseReturn.Name = "mnuReportsPurchaseReturn";
            this.mnuReportsPurchaseReturn.Size = new System.Drawing.Size(194, 26);
            this.mnuReportsPurchaseReturn.Text = "Purchase Return";
            this.mnuReportsPurchaseReturn.Visible = false;
            this.mnuReportsPurchaseReturn.Click += new System.EventHandler(this.mnuReportsPurchaseReturn_Click);
            //
            // mnuReportsSalePurchaseBatch
            //
            this.mnuReportsSalePurchaseBatch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBatchSale,
            this.mnuBatchSaleReturn,
            this.mnuBatchPurchase,
            this.mnuBatchPurchaseReturn});
            this.mnuReportsSalePurchaseBatch.Enabled = false;
            this.mnuReportsSalePurchaseBatch.Name = "mnuReportsSalePurchaseBatch";
            this.mnuReportsSalePurchaseBatch.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsSalePurchaseBatch.Text = "Sales / Purc. Batch";
            this.mnuReportsSalePurchaseBatch.Visible = false;
            // 
            // mnuBatchSale
            // 
            this.mnuBatchSale.Enabled = false;
            this.mnuBatchSale.Name = "mnuBatchSale";
            this.mnuBatchSale.Size = new System.Drawing.Size(194, 26);
            this.mnuBatchSale.Text = "Sale";
            this.mnuBatchSale.Visible = false;
            this.mnuBatchSale.Click += new System.EventHandler(this.mnuBatchSale_Click);
            // 
            // mnuBatchSaleReturn
            // 
            this.mnuBatchSaleReturn.Enabled = false;
            this.mnuBatchSaleReturn.Name = "mnuBatchSaleReturn";
            this.mnuBatchSaleReturn.Size = new System.Drawing.Size(194, 26);
            this.mnuBatchSaleReturn.Text = "Sale Return";
            this.mnuBatchSaleReturn.Visible = false;
            this.mnuBatchSaleReturn.Click += new System.EventHandler(this.mnuBatchSaleReturn_Click);
            // 
            // mnuBatchPurchase
            // 
            this.mnuBatchPurchase.Enabled = false;
            this.mnuBatchPurchase.Name = "mnuBatchPurchase";
            this.mnuBatchPurchase.Size = new System.Drawing.Size(194, 26);
            this.mnuBatchPurchase.Text = "Purchase";
            this.mnuBatchPurchase.Visible = false;
            this.mnuBatchPurchase.Click += new System.EventHandler(this.mnuBatchPurchase_Click);
            // 
            // mnuBatchPurchaseReturn
            // 
            this.mnuBatchPurchaseReturn.Enabled = false;
            this.mnuBatchPurchaseReturn.Name = "mnuBatchPurchaseReturn";
            this.mnuBatchPurchaseReturn.Size = new System.Drawing.Size(194, 26);
            this.mnuBatchPurchaseReturn.Text = "Purchase Return";
            this.mnuBatchPurchaseReturn.Visible = false;
            this.mnuBatchPurchaseReturn.Click += new System.EventHandler(this.mnuBatchPurchaseReturn_Click);
            // 
            // mnuReportsCashBank
            // 
            this.mnuReportsCashBank.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsCashBankRegister,
            this.mnuReportsCashBankWithAgentRegister,
            this.mnuReportsCashBankDoubleColumn,
            this.mnuReportsCashBankTrial,
            this.mnuReportsCashBankNegativeAnalysis});
            this.mnuReportsCashBank.Enabled = false;
            this.mnuReportsCashBank.Name = "mnuReportsCashBank";
            this.mnuReportsCashBank.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsCashBank.Text = "Cash / Bank";
            this.mnuReportsCashBank.Visible = false;
            // 
            // mnuReportsCashBankRegister
            // 
            this.mnuReportsCashBankRegister.Enabled = false;
            this.mnuReportsCashBankRegister.Name = "mnuReportsCashBankRegister";
            this.mnuReportsCashBankRegister.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsCashBankRegister.Text = "Register";
            this.mnuReportsCashBankRegister.Visible = false;
            this.mnuReportsCashBankRegister.Click += new System.EventHandler(this.mnuReportsCashBankRegister_Click);
            // 
            // mnuReportsCashBankWithAgentRegister
            // 
            this.mnuReportsCashBankWithAgentRegister.Enabled = false;
            this.mnuReportsCashBankWithAgentRegister.Name = "mnuReportsCashBankWithAgentRegister";
            this.mnuReportsCashBankWithAgentRegister.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsCashBankWithAgentRegister.Text = "Register (Agent)";
            this.mnuReportsCashBankWithAgentRegister.Visible = false;
            this.mnuReportsCashBankWithAgentRegister.Click += new System.EventHandler(this.mnuReportsCashBankWithAgentRegister_Click);
            // 
            // mnuReportsCashBankDoubleColumn
            // 
            this.mnuReportsCashBankDoubleColumn.Enabled = false;
            this.mnuReportsCashBankDoubleColumn.Name = "mnuReportsCashBankDoubleColumn";
            this.mnuReportsCashBankDoubleColumn.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsCashBankDoubleColumn.Text = "Double Column";
            this.mnuReportsCashBankDoubleColumn.Visible = false;
            this.mnuReportsCashBankDoubleColumn.Click += new System.EventHandler(this.mnuReportsCashBankDoubleColumn_Click);
            // 
            // mnuReportsCashBankTrial
            // 
            this.mnuReportsCashBankTrial.Enabled = false;
            this.mnuReportsCashBankTrial.Name = "mnuReportsCashBankTrial";
            this.mnuReportsCashBankTrial.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsCashBankTrial.Text = "Trial";
            this.mnuReportsCashBankTrial.Visible = false;
            this.mnuReportsCashBankTrial.Click += new System.EventHandler(this.mnuReportsCashBankTrial_Click);
            // 
            // mnuReportsCashBankNegativeAnalysis
            // 
            this.mnuReportsCashBankNegativeAnalysis.Enabled = false;
            this.mnuReportsCashBankNegativeAnalysis.Name = "mnuReportsCashBankNegativeAnalysis";
            this.mnuReportsCashBankNegativeAnalysis.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsCashBankNegativeAnalysis.Text = "Negative Analysis";
            this.mnuReportsCashBankNegativeAnalysis.Visible = false;
            this.mnuReportsCashBankNegativeAnalysis.Click += new System.EventHandler(this.mnuReportsCashBankNegativeAnalysis_Click);
            // 
            // mnuReportsJournalVoucher
            // 
            this.mnuReportsJournalVoucher.Enabled = false;
            this.mnuReportsJournalVoucher.Name = "mnuReportsJournalVoucher";
            this.mnuReportsJournalVoucher.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsJournalVoucher.Text = "Journal Voucher";
            this.mnuReportsJournalVoucher.Visible = false;
            this.mnuReportsJournalVoucher.Click += new System.EventHandler(this.mnuReportsJournalVoucher_Click);
            // 
            // mnuReportsStockTransfer
            // 
            this.mnuReportsStockTransfer.Enabled = false;
            this.mnuReportsStockTransfer.Name = "mnuReportsStockTransfer";
            this.mnuReportsStockTransfer.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsStockTransfer.Text = "Stock Transfer";
            this.mnuReportsStockTransfer.Visible = false;
            this.mnuReportsStockTransfer.Click += new System.EventHandler(this.mnuReportsStockTransfer_Click);
            // 
            // mnuReportsStoreIssue
            //
            this.mnuReportsStoreIssue.Enabled = false;
            this.mnuReportsStoreIssue.Name = "mnuReportsStoreIssue";
            this.mnuReportsStoreIssue.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsStoreIssue.Text = "Store Issue";
            this.mnuReportsStoreIssue.Visible = false;
            this.mnuReportsStoreIssue.Click += new System.EventHandler(this.mnuReportsStoreIssue_Click);
            // 
            // mnuReportsProduction
            // 
            this.mnuReportsProduction.Enabled = false;
            this.mnuReportsProduction.Name = "mnuReportsProduction";
            this.mnuReportsProduction.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsProduction.Text = "Production";
            this.mnuReportsProduction.Visible = false;
            this.mnuReportsProduction.Click += new System.EventHandler(this.mnuReportsProduction_Click);
            // 
            // mnuReportsConsumption
            // 
            this.mnuReportsConsumption.Enabled = false;
            this.mnuReportsConsumption.Name = "mnuReportsConsumption";
            this.mnuReportsConsumption.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsConsumption.Text = "Consumption";
            this.mnuReportsConsumption.Visible = false;
            this.mnuReportsConsumption.Click += new System.EventHandler(this.mnuReportsConsumption_Click);
            // 
            // mnuReportsJobReports
            // 
            this.mnuReportsJobReports.Enabled = false;
            this.mnuReportsJobReports.Name = "mnuReportsJobReports";
            this.mnuReportsJobReports.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsJobReports.Text = "Job Reports";
            this.mnuReportsJobReports.Visible = false;
            this.mnuReportsJobReports.Click += new System.EventHandler(this.mnuReportsJobReports_Click);
            // 
            // mnuReportsTaxReports
            // 
            this.mnuReportsTaxReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsSaleTaxRegister,
            this.mnuReportsPurcTaxRegister,
            this.mnuReportsTaxComputation});
            this.mnuReportsTaxReports.Enabled = false;
            this.mnuReportsTaxReports.Name = "mnuReportsTaxReports";
            this.mnuReportsTaxReports.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsTaxReports.Text = "Tax Reports";
            this.mnuReportsTaxReports.Visible = false;
            // 
            // mnuReportsSaleTaxRegister
            // 
            this.mnuReportsSaleTaxRegister.Enabled = false;
            this.mnuReportsSaleTaxRegister.Name = "mnuReportsSaleTaxRegister";
            this.mnuReportsSaleTaxRegister.Size = new System.Drawing.Size(171, 26);
            this.mnuReportsSaleTaxRegister.Text = "Sale";
            this.mnuReportsSaleTaxRegister.Visible = false;
            this.mnuReportsSaleTaxRegister.Click += new System.EventHandler(this.mnuReportsSaleTaxRegister_Click);
            // 
            // mnuReportsPurcTaxRegister
            // 
            this.mnuReportsPurcTaxRegister.Enabled = false;
            this.mnuReportsPurcTaxRegister.Name = "mnuReportsPurcTaxRegister";
            this.mnuReportsPurcTaxRegister.Size = new System.Drawing.Size(171, 26);
            this.mnuReportsPurcTaxRegister.Text = "Purchase";
            this.mnuReportsPurcTaxRegister.Visible = false;
            this.mnuReportsPurcTaxRegister.Click += new System.EventHandler(this.mnuReportsPurcTaxRegister_Click);
            // 
            // mnuReportsTaxComputation
            // 
            this.mnuReportsTaxComputation.Enabled = false;
            this.mnuReportsTaxComputation.Name = "mnuReportsTaxComputation";
            this.mnuReportsTaxComputation.Size = new System.Drawing.Size(171, 26);
            this.mnuReportsTaxComputation.Text = "Computation";
            this.mnuReportsTaxComputation.Visible = false;
            this.mnuReportsTaxComputation.Click += new System.EventHandler(this.mnuReportsTaxComputation_Click);
            //
            // mnuGSTReports
            //
            this.mnuGSTReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGSTReportsBillRegisters,
            this.mnuGSTComputations});
            this.mnuGSTReports.Enabled = false;
            this.mnuGSTReports.Name = "mnuGSTReports";
            this.mnuGSTReports.Size = new System.Drawing.Size(213, 26);
            this.mnuGSTReports.Text = "GST Reports";
            this.mnuGSTReports.Visible = false;
            // 
            // mnuGSTReportsBillRegisters
            //
            this.mnuGSTReportsBillRegisters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGSTSaleRegister,
            this.mnuGSTSaleReturnRegister,
            this.mnuGSTSaleExchangeRegister,
            this.mnuGSTPurchaseRegister,
            this.mnuGSTPurchaseReturnRegister});
            this.mnuGSTReportsBillRegisters.Enabled = false;
            this.mnuGSTReportsBillRegisters.Name = "mnuGSTReportsBillRegisters";
            this.mnuGSTReportsBillRegisters.Size = new System.Drawing.Size(175, 26);
            this.mnuGSTReportsBillRegisters.Text = "Bill Registers";
            this.mnuGSTReportsBillRegisters.Visible = false;
            // 
            // mnuGSTSaleRegister
            // 
            this.mnuGSTSaleRegister.Enabled = false;
            this.mnuGSTSaleRegister.Name = "mnuGSTSaleRegister";
            this.mnuGSTSaleRegister.Size = new System.Drawing.Size(194, 26);
            this.mnuGSTSaleRegister.Text = "Sale";
            this.mnuGSTSaleRegister.Visible = false;
            this.mnuGSTSaleRegister.Click += new System.EventHandler(this.mnuGSTSaleRegister_Click);
            // 
            // mnuGSTSaleReturnRegister
            // 
            this.mnuGSTSaleReturnRegister.Enabled = false;
            this.mnuGSTSaleReturnRegister.Name = "mnuGSTSaleReturnRegister";
            this.mnuGSTSaleReturnRegister.Size = new System.Drawing.Size(194, 26);
            this.mnuGSTSaleReturnRegister.Text = "Sale Return";
            this.mnuGSTSaleReturnRegister.Visible = false;
            this.mnuGSTSaleReturnRegister.Click += new System.EventHandler(this.mnuGSTSaleReturnRegister_Click);
            // 
            // mnuGSTSaleExchangeRegister
            // 
            this.mnuGSTSaleExchangeRegister.Enabled = false;
            this.mnuGSTSaleExchangeRegister.Name = "mnuGSTSaleExchangeRegister";
            this.mnuGSTSaleExchangeRegister.Size = new System.Drawing.Size(194, 26);
            this.mnuGSTSaleExchangeRegister.Text = "Sale Exchange";
            this.mnuGSTSaleExchangeRegister.Visible = false;
            this.mnuGSTSaleExchangeRegister.Click += new System.EventHandler(this.mnuGSTSaleExchangeRegister_Click);
            // 
            // mnuGSTPurchaseRegister
            // 
            this.mnuGSTPurchaseRegister.Enabled = false;
            this.mnuGSTPurchaseRegister.Name = "mnuGSTPurchaseRegister";
            this.mnuGSTPurchaseRegister.Size = new System.Drawing.Size(194, 26);
            this.mnuGSTPurchaseRegister.Text = "Purchase";
            this.mnuGSTPurchaseRegister.Visible = false;
            this.mnuGSTPurchaseRegister.Click += new System.EventHandler(this.mnuGSTPurchaseRegister_Click);
            // 
            // mnuGSTPurchaseReturnRegister
            // 
            this.mnuGSTPurchaseReturnRegister.Enabled = false;
            this.mnuGSTPurchaseReturnRegister.Name = "mnuGSTPurchaseReturnRegister";
            this.mnuGSTPurchaseReturnRegister.Size = new System.Drawing.Size(194, 26);
            this.mnuGSTPurchaseReturnRegister.Text = "Purchase Return";
            this.mnuGSTPurchaseReturnRegister.Visible = false;
            this.mnuGSTPurchaseReturnRegister.Click += new System.EventHandler(this.mnuGSTPurchaseReturnRegister_Click);
            // 
            // mnuGSTComputations
            //
            this.mnuGSTComputations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGSTSaleComputation,
            this.mnuGSTPurchaseComtation});
            this.mnuGSTComputations.Enabled = false;
            this.mnuGSTComputations.Name = "mnuGSTComputations";
            this.mnuGSTComputations.Size = new System.Drawing.Size(175, 26);
            this.mnuGSTComputations.Text = "Computation ";
            this.mnuGSTComputations.Visible = false;
            // 
            // mnuGSTSaleComputation
            // 
            this.mnuGSTSaleComputation.Enabled = false;
            this.mnuGSTSaleComputation.Name = "mnuGSTSaleComputation";
            this.mnuGSTSaleComputation.Size = new System.Drawing.Size(143, 26);
            this.mnuGSTSaleComputation.Text = "Sale";
            this.mnuGSTSaleComputation.Visible = false;
            this.mnuGSTSaleComputation.Click += new System.EventHandler(this.mnuGSTSaleComputation_Click);
            // 
            // mnuGSTPurchaseComtation
            // 
            this.mnuGSTPurchaseComtation.Enabled = false;
            this.mnuGSTPurchaseComtation.Name = "mnuGSTPurchaseComtation";
            this.mnuGSTPurchaseComtation.Size = new System.Drawing.Size(143, 26);
            this.mnuGSTPurchaseComtation.Text = "Purchase";
            this.mnuGSTPurchaseComtation.Visible = false;
            this.mnuGSTPurchaseComtation.Click += new System.EventHandler(this.mnuGSTPurchaseComputation_Click);
            // 
            // mnuReportsGeneralLedger
            // 
            this.mnuReportsGeneralLedger.Enabled = false;
            this.mnuReportsGeneralLedger.Name = "mnuReportsGeneralLedger";
            this.mnuReportsGeneralLedger.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsGeneralLedger.Text = "General Ledger";
            this.mnuReportsGeneralLedger.Visible = false;
            this.mnuReportsGeneralLedger.Click += new System.EventHandler(this.mnuReportsGeneralLedger_Click);
            //
            // mnuReportsCostCenter
            // 
            this.mnuReportsCostCenter.Enabled = false;
            this.mnuReportsCostCenter.Name = "mnuReportsCostCenter";
            this.mnuReportsCostCenter.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsCostCenter.Text = "Cost Center";
            this.mnuReportsCostCenter.Visible = false;
            this.mnuReportsCostCenter.Click += new System.EventHandler(this.mnuReportsCostCenter_Click);
            // 
            // mnuReportsDebtorsCreditors
            // 
            this.mnuReportsDebtorsCreditors.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsDebtorsCreditorsLedger,
            this.mnuReportsDebtorsCreditorsOutstanding});
            this.mnuReportsDebtorsCreditors.Enabled = false;
            this.mnuReportsDebtorsCreditors.Name = "mnuReportsDebtorsCreditors";
            this.mnuReportsDebtorsCreditors.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsDebtorsCreditors.Text = "Debtors / Creditors";
            this.mnuReportsDebtorsCreditors.Visible = false;
            // 
            // mnuReportsDebtorsCreditorsLedger
            // 
            this.mnuReportsDebtorsCreditorsLedger.Enabled = false;
            this.mnuReportsDebtorsCreditorsLedger.Name = "mnuReportsDebtorsCreditorsLedger";
            this.mnuReportsDebtorsCreditorsLedger.Size = new System.Drawing.Size(166, 26);
            this.mnuReportsDebtorsCreditorsLedger.Text = "Ledger";
            this.mnuReportsDebtorsCreditorsLedger.Visible = false;
            this.mnuReportsDebtorsCreditorsLedger.Click += new System.EventHandler(this.mnuReportsDebtorsCreditorsLedger_Click);
            // 
            // mnuReportsDebtorsCreditorsOutstanding
            // 
            this.mnuReportsDebtorsCreditorsOutstanding.Enabled = false;
            this.mnuReportsDebtorsCreditorsOutstanding.Name = "mnuReportsDebtorsCreditorsOutstanding";
            this.mnuReportsDebtorsCreditorsOutstanding.Size = new System.Drawing.Size(166, 26);
            this.mnuReportsDebtorsCreditorsOutstanding.Text = "Outstanding";
            this.mnuReportsDebtorsCreditorsOutstanding.Visible = false;
            this.mnuReportsDebtorsCreditorsOutstanding.Click += new System.EventHandler(this.mnuReportsDebtorsCreditorsOutstanding_Click);
            // 
            // mnuCollectionRegister
            // 
            this.mnuCollectionRegister.Enabled = false;
            this.mnuCollectionRegister.Name = "mnuCollectionRegister";
            this.mnuCollectionRegister.Size = new System.Drawing.Size(213, 26);
            this.mnuCollectionRegister.Text = "Collection Register";
            this.mnuCollectionRegister.Visible = false;
            this.mnuCollectionRegister.Click += new System.EventHandler(this.mnuCollectionRegister_Click);
            // 
            // mnuReportsInventory
            // 
            this.mnuReportsInventory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsStockLedger,
            this.mnuReportsStockValuation,
            this.mnuReportsStockAverageRate,
            this.mnuReportsItemWiseProfit,
            this.mnuReportsStockLevelStatus,
            this.mnuReportsNegativeAnalysis,
            this.mnuReportsBatchInventory,
            this.mnuBatchValuation,
            this.mnuBatchExpiry});
            this.mnuReportsInventory.Enabled = false;
            this.mnuReportsInventory.Name = "mnuReportsInventory";
            this.mnuReportsInventory.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsInventory.Text = "Inventory";
            this.mnuReportsInventory.Visible = false;
            // 
            // mnuReportsStockLedger
            // 
            this.mnuReportsStockLedger.Enabled = false;
            this.mnuReportsStockLedger.Name = "mnuReportsStockLedger";
            this.mnuReportsStockLedger.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsStockLedger.Text = "Stock Ledger";
            this.mnuReportsStockLedger.Visible = false;
            this.mnuReportsStockLedger.Click += new System.EventHandler(this.mnuReportsStockLedger_Click);
            // 
            // mnuReportsStockValuation
            // 
            this.mnuReportsStockValuation.Enabled = false;
            this.mnuReportsStockValuation.Name = "mnuReportsStockValuation";
            this.mnuReportsStockValuation.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsStockValuation.Text = "Stock Valuation";
            this.mnuReportsStockValuation.Visible = false;
            this.mnuReportsStockValuation.Click += new System.EventHandler(this.mnuReportsStockValuation_Click);
            // 
            // mnuReportsStockAverageRate
            // 
            this.mnuReportsStockAverageRate.Enabled = false;
            this.mnuReportsStockAverageRate.Name = "mnuReportsStockAverageRate";
            this.mnuReportsStockAverageRate.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsStockAverageRate.Text = "Average Rate";
            this.mnuReportsStockAverageRate.Visible = false;
            this.mnuReportsStockAverageRate.Click += new System.EventHandler(this.mnuReportsStockAverageRate_Click);
            // 
            // mnuReportsItemWiseProfit
            // 
            this.mnuReportsItemWiseProfit.Enabled = false;
            this.mnuReportsItemWiseProfit.Name = "mnuReportsItemWiseProfit";
            this.mnuReportsItemWiseProfit.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsItemWiseProfit.Text = "Item wise Profit";
            this.mnuReportsItemWiseProfit.Visible = false;
            this.mnuReportsItemWiseProfit.Click += new System.EventHandler(this.mnuReportsItemWiseProfit_Click);
            // 
            // mnuReportsStockLevelStatus
            // 
            this.mnuReportsStockLevelStatus.Enabled = false;
            this.mnuReportsStockLevelStatus.Name = "mnuReportsStockLevelStatus";
            this.mnuReportsStockLevelStatus.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsStockLevelStatus.Text = "Stock Level Status";
            this.mnuReportsStockLevelStatus.Visible = false;
            this.mnuReportsStockLevelStatus.Click += new System.EventHandler(this.mnuReportsStockLevelStatus_Click);
            // 
            // mnuReportsNegativeAnalysis
            // 
            this.mnuReportsNegativeAnalysis.Enabled = false;
            this.mnuReportsNegativeAnalysis.Name = "mnuReportsNegativeAnalysis";
            this.mnuReportsNegativeAnalysis.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsNegativeAnalysis.Text = "Negative Analysis";
            this.mnuReportsNegativeAnalysis.Visible = false;
            this.mnuReportsNegativeAnalysis.Click += new System.EventHandler(this.mnuReportsNegativeAnalysis_Click);
            // 
            // mnuReportsBatchInventory
            // 
            this.mnuReportsBatchInventory.Enabled = false;
            this.mnuReportsBatchInventory.Name = "mnuReportsBatchInventory";
            this.mnuReportsBatchInventory.Size = new System.Drawing.Size(203, 26);
            this.mnuReportsBatchInventory.Text = "Batch Inventory";
            this.mnuReportsBatchInventory.Visible = false;
            this.mnuReportsBatchInventory.Click += new System.EventHandler(this.mnuReportsBatchInventory_Click);
            // 
            // mnuBatchValuation
            // 
            this.mnuBatchValuation.Enabled = false;
            this.mnuBatchValuation.Name = "mnuBatchValuation";
            this.mnuBatchValuation.Size = new System.Drawing.Size(203, 26);
            this.mnuBatchValuation.Text = "Batch Valuation";
            this.mnuBatchValuation.Visible = false;
            this.mnuBatchValuation.Click += new System.EventHandler(this.mnuBatchValuation_Click);
            // 
            // mnuBatchExpiry
            // 
            this.mnuBatchExpiry.Enabled = false;
            this.mnuBatchExpiry.Name = "mnuBatchExpiry";
            this.mnuBatchExpiry.Size = new System.Drawing.Size(203, 26);
            this.mnuBatchExpiry.Text = "Batch Expiry";
            this.mnuBatchExpiry.Visible = false;
            this.mnuBatchExpiry.Click += new System.EventHandler(this.mnuBatchExpiry_Click);
            // 
            // mnuReportsMasters
            // 
            this.mnuReportsMasters.Enabled = false;
            this.mnuReportsMasters.Name = "mnuReportsMasters";
            this.mnuReportsMasters.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsMasters.Text = "Masters";
            this.mnuReportsMasters.Visible = false;
            this.mnuReportsMasters.Click += new System.EventHandler(this.mnuReportsMasters_Click);
            //
            //  mnuHSNReport
            //
            this.mnuHSNReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHSNTaxSetup,
            this.mnuHSNPurcSaleCompare});
            this.mnuHSNReport.Enabled = false;
            this.mnuHSNReport.Name = "mnuHSNReport";
            this.mnuHSNReport.Size = new System.Drawing.Size(213, 26);
            this.mnuHSNReport.Text = "HSN";
            this.mnuHSNReport.Visible = false;
            // 
            // mnuHSNTaxSetup
            // 
            this.mnuHSNTaxSetup.Enabled = false;
            this.mnuHSNTaxSetup.Name = "mnuHSNTaxSetup";
            this.mnuHSNTaxSetup.Size = new System.Drawing.Size(222, 26);
            this.mnuHSNTaxSetup.Text = "HSN Tax Setup";
            this.mnuHSNTaxSetup.Visible = false;
            this.mnuHSNTaxSetup.Click += new System.EventHandler(this.mnuHSNTaxSetup_Click);
            // 
            // mnuHSNPurcSaleCompare
            // 
            this.mnuHSNPurcSaleCompare.Enabled = false;
            this.mnuHSNPurcSaleCompare.Name = "mnuHSNPurcSaleCompare";
            this.mnuHSNPurcSaleCompare.Size = new System.Drawing.Size(222, 26);
            this.mnuHSNPurcSaleCompare.Text = "Purc / Sale Compare";
            this.mnuHSNPurcSaleCompare.Visible = false;
            this.mnuHSNPurcSaleCompare.Click += new System.EventHandler(this.mnuHSNPurcSaleCompare_Click);
            // 
            // mnuReportsReconciliation
            // 
            this.mnuReportsReconciliation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportsSaleTaxReconciliation,
            this.mnuReportsPurchaseTaxReconciliation});
            this.mnuReportsReconciliation.Enabled = false;
            this.mnuReportsReconciliation.Name = "mnuReportsReconciliation";
            this.mnuReportsReconciliation.Size = new System.Drawing.Size(213, 26);
            this.mnuReportsReconciliation.Text = "Reconciliation";
            this.mnuReportsReconciliation.Visible = false;
            // 
            // mnuReportsSaleTaxReconciliation
            //
            this.mnuReportsSaleTaxReconciliation.Enabled = false;
            this.mnuReportsSaleTaxReconciliation.Name = "mnuReportsSaleTaxReconciliation";
            this.mnuReportsSaleTaxReconciliation.Size = new System.Drawing.Size(168, 26);
            this.mnuReportsSaleTaxReconciliation.Text = "Sale Tax";
            this.mnuReportsSaleTaxReconciliation.Visible = false;
            this.mnuReportsSaleTaxReconciliation.Click += new System.EventHandler(this.mnuReportsSaleTaxReconciliation_Click);
            // 
            // mnuReportsPurchaseTaxReconciliation
            // 
            this.mnuReportsPurchaseTaxReconciliation.Enabled = false;
            this.mnuReportsPurchaseTaxReconciliation.Name = "mnuReportsPurchaseTaxReconciliation";
            this.mnuReportsPurchaseTaxReconciliation.Size = new System.Drawing.Size(168, 26);
            this.mnuReportsPurchaseTaxReconciliation.Text = "Purchase Tax";
            this.mnuReportsPurchaseTaxReconciliation.Visible = false;
            this.mnuReportsPurchaseTaxReconciliation.Click += new System.EventHandler(this.mnuReportsPurchaseTaxReconciliation_Click);
            //
            // mnuOtherReports
            // 
            this.mnuOtherReports.Enabled = false;
            this.mnuOtherReports.Name = "mnuOtherReports";
            this.mnuOtherReports.Size = new System.Drawing.Size(213, 26);
            this.mnuOtherReports.Text = "Other Reports";
            this.mnuOtherReports.Visible = false;
            this.mnuOtherReports.Click += new System.EventHandler(this.mnuOtherReports_Click);
            // 
            // mnuAddOnReports
            // 
            this.mnuAddOnReports.Enabled = false;
            this.mnuAddOnReports.Name = "mnuAddOnReports";
            this.mnuAddOnReports.Size = new System.Drawing.Size(213, 26);
            this.mnuAddOnReports.Text = "A&dd-on Reports";
            this.mnuAddOnReports.Click += new System.EventHandler(this.mnuAddOnReports_Click);
            // 
            // mnuQuery
            // 
            this.mnuQuery.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLedgerQuery,
            this.mnuDebtorLedgers,
            this.mnuCreditorLedgers,
            this.tssLederQueryGroup,
            this.mnuStockQueryMultiViewDrillableFullVirtualized,
            this.mnuStockQueryMultiViewDrillableVirtualizedByLocation,
            this.mnuStockQuerySizeByCategoryGroupMRP,
            this.mnuProductHistory,
            this.tssStockQueryGroup,
            this.mnuTrialBalance,
            this.mnuTrialBalanceBETA,
            this.mnuTrialBalanceWithDateRange,
            this.mnuTradingAccount,
            this.mnuFinalAccount,
            this.mnuBalanceSheet,
            this.tssFinalAccountGroup,
            this.mnuGSTQueries,
            this.tssGSTQuery,
            this.mnuAuditQuery});
            this.mnuQuery.Name = "mnuQuery";
            this.mnuQuery.Size = new System.Drawing.Size(65, 25);
            this.mnuQuery.Text = "&Query";
            // 
            // mnuLedgerQuery
            // 
            this.mnuLedgerQuery.Enabled = false;
            this.mnuLedgerQuery.Image = global::WELMERIO.Properties.Resources.Ledger16;
            this.mnuLedgerQuery.Name = "mnuLedgerQuery";
            this.mnuLedgerQuery.Size = new System.Drawing.Size(414, 26);
            this.mnuLedgerQuery.Text = "&Ledger Query";
            this.mnuLedgerQuery.Click += new System.EventHandler(this.mnuLedgerQuery_Click);
            // 
            // mnuDebtorLedgers
            // 
            this.mnuDebtorLedgers.Enabled = false;
            this.mnuDebtorLedgers.Image = global::WELMERIO.Properties.Resources.Debtor16;
            this.mnuDebtorLedgers.Name = "mnuDebtorLedgers";
            this.mnuDebtorLedgers.Size = new System.Drawing.Size(414, 26);
            this.mnuDebtorLedgers.Text = "&Debtor Ledgers Query";
            this.mnuDebtorLedgers.Click += new System.EventHandler(this.mnuDebtorLedgers_Click);
            // 
            // mnuCreditorLedgers
            // 
            this.mnuCreditorLedgers.Enabled = false;
            this.mnuCreditorLedgers.Image = global::WELMERIO.Properties.Resources.Creditor16;
            this.mnuCreditorLedgers.Name = "mnuCreditorLedgers";
            this.mnuCreditorLedgers.Size = new System.Drawing.Size(414, 26);
            this.mnuCreditorLedgers.Text = "&Creditor Ledgers Query";
            this.mnuCreditorLedgers.Click += new System.EventHandler(this.mnuCreditorLedgers_Click);
            // 
            // tssLederQueryGroup
            // 
            this.tssLederQueryGroup.Name = "tssLederQueryGroup";
            this.tssLederQueryGroup.Size = new System.Drawing.Size(411, 6);
            // 
            // mnuStockQueryMultiViewDrillableFullVirtualized
            // 
            this.mnuStockQueryMultiViewDrillableFullVirtualized.Enabled = false;
            this.mnuStockQueryMultiViewDrillableFullVirtualized.Image = global::WELMERIO.Properties.Resources.ProductQuery16;
            this.mnuStockQueryMultiViewDrillableFullVirtualized.Name = "mnuStockQueryMultiViewDrillableFullVirtualized";
            this.mnuStockQueryMultiViewDrillableFullVirtualized.Size = new System.Drawing.Size(414, 26);
            this.mnuStockQueryMultiViewDrillableFullVirtualized.Text = "&Stock Query - Multi View Drillable";
            this.mnuStockQueryMultiViewDrillableFullVirtualized.Click += new System.EventHandler(this.mnuStockQueryMultiViewDrillableFullVirtualized_Click);
            // 
            // mnuStockQueryMultiViewDrillableVirtualizedByLocation
            // 
            this.mnuStockQueryMultiViewDrillableVirtualizedByLocation.Enabled = false;
            this.mnuStockQueryMultiViewDrillableVirtualizedByLocation.Image = global::WELMERIO.Properties.Resources.ProductQuery16;
            this.mnuStockQueryMultiViewDrillableVirtualizedByLocation.Name = "mnuStockQueryMultiViewDrillableVirtualizedByLocation";
            this.mnuStockQueryMultiViewDrillableVirtualizedByLocation.Size = new System.Drawing.Size(414, 26);
            this.mnuStockQueryMultiViewDrillableVirtualizedByLocation.Text = "Stock Query - Multi View Drillable by Location";
            this.mnuStockQueryMultiViewDrillableVirtualizedByLocation.Click += new System.EventHandler(this.mnuStockQueryMultiViewDrillableVirtualizedByLocation_Click);
            // 
            // mnuStockQuerySizeByCategoryGroupMRP
            // 
            this.mnuStockQuerySizeByCategoryGroupMRP.Enabled = false;
            this.mnuStockQuerySizeByCategoryGroupMRP.Image = global::WELMERIO.Properties.Resources.ProductQuery16;
            this.mnuStockQuerySizeByCategoryGroupMRP.Name = "mnuStockQuerySizeByCategoryGroupMRP";
            this.mnuStockQuerySizeByCategoryGroupMRP.Size = new System.Drawing.Size(414, 26);
            this.mnuStockQuerySizeByCategoryGroupMRP.Text = "Stock Query - Size by Category Group MRP";
            this.mnuStockQuerySizeByCategoryGroupMRP.Click += new System.EventHandler(this.mnuStockQuerySizeByCategoryGroupMRP_Click);
            // 
            // mnuProductHistory
            // 
            this.mnuProductHistory.Enabled = false;
            this.mnuProductHistory.Image = global::WELMERIO.Properties.Resources.Product16;
            this.mnuProductHistory.Name = "mnuProductHistory";
            this.mnuProductHistory.Size = new System.Drawing.Size(414, 26);
            this.mnuProductHistory.Text = "Product &History";
            this.mnuProductHistory.Visible = false;
            this.mnuProductHistory.Click += new System.EventHandler(this.mnuProductHistory_Click);
            // 
            // tssStockQueryGroup
            // 
            this.tssStockQueryGroup.Name = "tssStockQueryGroup";
            this.tssStockQueryGroup.Size = new System.Drawing.Size(411, 6);
            // 
            // mnuTrialBalance
            // 
            this.mnuTrialBalance.Enabled = false;
            this.mnuTrialBalance.Image = global::WELMERIO.Properties.Resources.Trial16;
            this.mnuTrialBalance.Name = "mnuTrialBalance";
            this.mnuTrialBalance.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.T)));
            this.mnuTrialBalance.Size = new System.Drawing.Size(414, 26);
            this.mnuTrialBalance.Text = "&Trial Balance";
            this.mnuTrialBalance.Click += new System.EventHandler(this.mnuTrialBalance_Click);
            // 
            // mnuTrialBalanceBETA
            // 
            this.mnuTrialBalanceBETA.Enabled = false;
            this.mnuTrialBalanceBETA.Image = global::WELMERIO.Properties.Resources.Trial16;
            this.mnuTrialBalanceBETA.Name = "mnuTrialBalanceBETA";
            this.mnuTrialBalanceBETA.Size = new System.Drawing.Size(414, 26);
            this.mnuTrialBalanceBETA.Text = "Trial Balance (BETA)";
            this.mnuTrialBalanceBETA.Click += new System.EventHandler(this.mnuTrialBalanceBETA_Click);
            // 
            // mnuTrialBalanceWithDateRange
            // 
            this.mnuTrialBalanceWithDateRange.Enabled = false;
            this.mnuTrialBalanceWithDateRange.Image = global::WELMERIO.Properties.Resources.Trial16;
            this.mnuTrialBalanceWithDateRange.Name = "mnuTrialBalanceWithDateRange";
            this.mnuTrialBalanceWithDateRange.Size = new System.Drawing.Size(414, 26);
            this.mnuTrialBalanceWithDateRange.Text = "Trial Balance with Date Range";
            this.mnuTrialBalanceWithDateRange.Click += new System.EventHandler(this.mnuTrialBalanceWithDateRange_Click);
            // 
            // mnuTradingAccount
            // 
            this.mnuTradingAccount.Enabled = false;
            this.mnuTradingAccount.Image = global::WELMERIO.Properties.Resources.CheckListBlue16;
            this.mnuTradingAccount.Name = "mnuTradingAccount";
            this.mnuTradingAccount.Size = new System.Drawing.Size(414, 26);
            this.mnuTradingAccount.Text = "Trading Account";
            this.mnuTradingAccount.Click += new System.EventHandler(this.mnuTradingAccount_Click);
            // 
            // mnuFinalAccount
            // 
            this.mnuFinalAccount.Enabled = false;
            this.mnuFinalAccount.Image = global::WELMERIO.Properties.Resources.CheckListBlue16;
            this.mnuFinalAccount.Name = "mnuFinalAccount";
            this.mnuFinalAccount.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.P)));
            this.mnuFinalAccount.Size = new System.Drawing.Size(414, 26);
            this.mnuFinalAccount.Text = "Trading and &Profit && Loss Account";
            this.mnuFinalAccount.Click += new System.EventHandler(this.mnuFinalAccount_Click);
            // 
            // mnuBalanceSheet
            // 
            this.mnuBalanceSheet.Enabled = false;
            this.mnuBalanceSheet.Image = global::WELMERIO.Properties.Resources.CheckListGreen16;
            this.mnuBalanceSheet.Name = "mnuBalanceSheet";
            this.mnuBalanceSheet.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.B)));
            this.mnuBalanceSheet.Size = new System.Drawing.Size(414, 26);
            this.mnuBalanceSheet.Text = "&Balance Sheet";
            this.mnuBalanceSheet.Click += new System.EventHandler(this.mnuBalanceSheet_Click);
            // 
            // tssFinalAccountGroup
            // 
            this.tssFinalAccountGroup.Name = "tssFinalAccountGroup";
            this.tssFinalAccountGroup.Size = new System.Drawing.Size(411, 6);
            // 
            // mnuGSTQueries
            // 
            this.mnuGSTQueries.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGSTR1,
            this.mnuGSTR2,
            this.mnuGSTR4});
            this.mnuGSTQueries.Enabled = false;
            this.mnuGSTQueries.Image = global::WELMERIO.Properties.Resources.Tax16;
            this.mnuGSTQueries.Name = "mnuGSTQueries";
            this.mnuGSTQueries.Size = new System.Drawing.Size(414, 26);
            this.mnuGSTQueries.Text = "GST Queries";
            // 
            // mnuGSTR1
            // 
            this.mnuGSTR1.Enabled = false;
            this.mnuGSTR1.Name = "mnuGSTR1";
            this.mnuGSTR1.Size = new System.Drawing.Size(152, 26);
            this.mnuGSTR1.Text = "GSTR 1";
            this.mnuGSTR1.Click += new System.EventHandler(this.mnuGSTR1_Click);
            // 
            // mnuGSTR2
            // 
            this.mnuGSTR2.Enabled = false;
            this.mnuGSTR2.Name = "mnuGSTR2";
            this.mnuGSTR2.Size = new System.Drawing.Size(152, 26);
            this.mnuGSTR2.Text = "GSTR 2";
            this.mnuGSTR2.Click += new System.EventHandler(this.mnuGSTR2_Click);
            // 
            // mnuGSTR4
            // 
            this.mnuGSTR4.Enabled = false;
            this.mnuGSTR4.Name = "mnuGSTR4";
            this.mnuGSTR4.Size = new System.Drawing.Size(152, 26);
            this.mnuGSTR4.Text = "GSTR 4";
            this.mnuGSTR4.Visible = false;
            this.mnuGSTR4.Click += new System.EventHandler(this.mnuGSTR4_Click);
            // 
            // tssGSTQuery
            // 
            this.tssGSTQuery.Name = "tssGSTQuery";
            this.tssGSTQuery.Size = new System.Drawing.Size(411, 6);
            // 
            // mnuAuditQuery
            // 
            this.mnuAuditQuery.Enabled = false;
            this.mnuAuditQuery.Image = global::WELMERIO.Properties.Resources.Trial16;
            this.mnuAuditQuery.Name = "mnuAuditQuery";
            this.mnuAuditQuery.Size = new System.Drawing.Size(414, 26);
            this.mnuAuditQuery.Text = "&Audit Trail Query";
            this.mnuAuditQuery.Click += new System.EventHandler(this.mnuAuditQuery_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDBCommand,
            this.mnuDBConfig,
            this.mnuNodeLicenseManagement,
            this.ttsDatabaseConfigGroup,
            this.mnuAppConfiguration,
            this.mnuUserPreference,
            this.mnuPrinterSetting,
            this.mnuReserialDocShowID,
            this.mnuRemoveOrphanProducts,
            this.ttsSettingGroup,
            this.mnuToolsCustomize,
            this.mnuDebugLogWindow,
            this.mnuOptions});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(57, 25);
            this.mnuTools.Text = "T&ools";
            // 
            // mnuDBCommand
            // 
            this.mnuDBCommand.Image = global::WELMERIO.Properties.Resources.Database16;
            this.mnuDBCommand.Name = "mnuDBCommand";
            this.mnuDBCommand.Size = new System.Drawing.Size(321, 26);
            this.mnuDBCommand.Text = "DB &Command";
            this.mnuDBCommand.Click += new System.EventHandler(this.mnuDBCommand_Click);
            // 
            // mnuDBConfig
            // 
            this.mnuDBConfig.Image = global::WELMERIO.Properties.Resources.Database16;
            this.mnuDBConfig.Name = "mnuDBConfig";
            this.mnuDBConfig.Size = new System.Drawing.Size(321, 26);
            this.mnuDBConfig.Text = "&Database Configuration";
            this.mnuDBConfig.Click += new System.EventHandler(this.mnuDBConfig_Click);
            // 
            // mnuNodeLicenseManagement
            // 
            this.mnuNodeLicenseManagement.Enabled = false;
            this.mnuNodeLicenseManagement.Name = "mnuNodeLicenseManagement";
            this.mnuNodeLicenseManagement.Size = new System.Drawing.Size(321, 26);
            this.mnuNodeLicenseManagement.Text = "&Node License Management";
            this.mnuNodeLicenseManagement.Visible = false;
            this.mnuNodeLicenseManagement.Click += new System.EventHandler(this.mnuNodeLicenseManagement_Click);
            // 
            // ttsDatabaseConfigGroup
            // 
            this.ttsDatabaseConfigGroup.Name = "ttsDatabaseConfigGroup";
            this.ttsDatabaseConfigGroup.Size = new System.Drawing.Size(318, 6);
            this.ttsDatabaseConfigGroup.Visible = false;
            // 
            // mnuAppConfiguration
            // 
            this.mnuAppConfiguration.Enabled = false;
            this.mnuAppConfiguration.Image = global::WELMERIO.Properties.Resources.Settings16;
            this.mnuAppConfiguration.Name = "mnuAppConfiguration";
            this.mnuAppConfiguration.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
            this.mnuAppConfiguration.Size = new System.Drawing.Size(321, 26);
            this.mnuAppConfiguration.Text = "&Application Configuration";
            this.mnuAppConfiguration.Visible = false;
            this.mnuAppConfiguration.Click += new System.EventHandler(this.mnuAppConfiguration_Click);
            // 
            // mnuUserPreference
            // 
            this.mnuUserPreference.Enabled = false;
            this.mnuUserPreference.Image = global::WELMERIO.Properties.Resources.Preferences16;
            this.mnuUserPreference.Name = "mnuUserPreference";
            this.mnuUserPreference.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F2)));
            this.mnuUserPreference.Size = new System.Drawing.Size(321, 26);
            this.mnuUserPreference.Text = "&Preference Setting";
            this.mnuUserPreference.Visible = false;
            this.mnuUserPreference.Click += new System.EventHandler(this.mnuUserPreference_Click);
            // 
            // mnuPrinterSetting
            // 
            this.mnuPrinterSetting.Enabled = false;
            this.mnuPrinterSetting.Image = global::WELMERIO.Properties.Resources.Printer16;
            this.mnuPrinterSetting.Name = "mnuPrinterSetting";
            this.mnuPrinterSetting.Size = new System.Drawing.Size(321, 26);
            this.mnuPrinterSetting.Text = "P&rinter Setting";
            this.mnuPrinterSetting.Visible = false;
            this.mnuPrinterSetting.Click += new System.EventHandler(this.mnuPrinterSetting_Click);
            // 
            // mnuReserialDocShowID
            // 
            this.mnuReserialDocShowID.Enabled = false;
            this.mnuReserialDocShowID.Name = "mnuReserialDocShowID";
            this.mnuReserialDocShowID.Size = new System.Drawing.Size(321, 26);
            this.mnuReserialDocShowID.Text = "Reserial Document Number";
            this.mnuReserialDocShowID.Visible = false;
            this.mnuReserialDocShowID.Click += new System.EventHandler(this.mnuReserialDocShowID_Click);
            // 
            // mnuRemoveOrphanProducts
            // 
            this.mnuRemoveOrphanProducts.Enabled = false;
            this.mnuRemoveOrphanProducts.Name = "mnuRemoveOrphanProducts";
            this.mnuRemoveOrphanProducts.Size = new System.Drawing.Size(321, 26);
            this.mnuRemoveOrphanProducts.Text = "Remove Orphan Products";
            this.mnuRemoveOrphanProducts.Visible = false;
            this.mnuRemoveOrphanProducts.Click += new System.EventHandler(this.mnuRemoveOrphanProducts_Click);
            // 
            // ttsSettingGroup
            // 
            this.ttsSettingGroup.Name = "ttsSettingGroup";
            this.ttsSettingGroup.Size = new System.Drawing.Size(318, 6);
            // 
            // mnuToolsCustomize
            // 
            this.mnuToolsCustomize.Enabled = false;
            this.mnuToolsCustomize.Name = "mnuToolsCustomize";
            this.mnuToolsCustomize.Size = new System.Drawing.Size(321, 26);
            this.mnuToolsCustomize.Text = "Customi&ze...";
            this.mnuToolsCustomize.Visible = false;
            this.mnuToolsCustomize.Click += new System.EventHandler(this.mnuCtxToolbarCustomize_Click);
            // 
            // mnuDebugLogWindow
            // 
            this.mnuDebugLogWindow.Name = "mnuDebugLogWindow";
            this.mnuDebugLogWindow.Size = new System.Drawing.Size(321, 26);
            this.mnuDebugLogWindow.Text = "Debug Log Window";
            this.mnuDebugLogWindow.Click += new System.EventHandler(this.mnuDebugLogWindow_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(321, 26);
            this.mnuOptions.Text = "Options...";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // mnuAddOnTools
            // 
            this.mnuAddOnTools.Name = "mnuAddOnTools";
            this.mnuAddOnTools.Size = new System.Drawing.Size(113, 25);
            this.mnuAddOnTools.Text = "&Add-on Tools";
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActivateLicense,
            this.tssOnlineInfo,
            this.mnuProductSupport,
            this.mnuWhatsGoingOn,
            this.tssAboutWELMERIO,
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(54, 25);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuActivateLicense
            // 
            this.mnuActivateLicense.Image = global::WELMERIO.Properties.Resources.License16;
            this.mnuActivateLicense.Name = "mnuActivateLicense";
            this.mnuActivateLicense.Size = new System.Drawing.Size(203, 26);
            this.mnuActivateLicense.Text = "Activate &License";
            this.mnuActivateLicense.Click += new System.EventHandler(this.mnuActivateLicense_Click);
            // 
            // tssOnlineInfo
            // 
            this.tssOnlineInfo.Name = "tssOnlineInfo";
            this.tssOnlineInfo.Size = new System.Drawing.Size(200, 6);
            // 
            // mnuProductSupport
            // 
            this.mnuProductSupport.Name = "mnuProductSupport";
            this.mnuProductSupport.Size = new System.Drawing.Size(203, 26);
            this.mnuProductSupport.Text = "&Online Support";
            this.mnuProductSupport.Click += new System.EventHandler(this.mnuProductSupport_Click);
            // 
            // mnuWhatsGoingOn
            // 
            this.mnuWhatsGoingOn.Name = "mnuWhatsGoingOn";
            this.mnuWhatsGoingOn.Size = new System.Drawing.Size(203, 26);
            this.mnuWhatsGoingOn.Text = "&What is Going On";
            this.mnuWhatsGoingOn.Click += new System.EventHandler(this.mnuWhatsGoingOn_Click);
            // 
            // tssAboutWELMERIO
            // 
            this.tssAboutWELMERIO.Name = "tssAboutWELMERIO";
            this.tssAboutWELMERIO.Size = new System.Drawing.Size(200, 6);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(203, 26);
            this.mnuAbout.Text = "&About WELMERIO";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuWindows
            // 
            this.mnuWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWinCascade,
            this.mnuWinTileVertical,
            this.mnuWinTileHorizontal,
            this.mnuWinArrangeIcons,
            this.mnuWinCloseAll,
            this.tssDefaultWindowActionsGroup,
            this.mnuResetControlPreference});
            this.mnuWindows.Name = "mnuWindows";
            this.mnuWindows.Size = new System.Drawing.Size(87, 25);
            this.mnuWindows.Text = "&Windows";
            // 
            // mnuWinCascade
            // 
            this.mnuWinCascade.Name = "mnuWinCascade";
            this.mnuWinCascade.Size = new System.Drawing.Size(203, 26);
            this.mnuWinCascade.Text = "&Cascade";
            this.mnuWinCascade.Click += new System.EventHandler(this.mnuWinCascade_Click);
            // 
            // mnuWinTileVertical
            // 
            this.mnuWinTileVertical.Image = global::WELMERIO.Properties.Resources.VerticalWinPos16;
            this.mnuWinTileVertical.Name = "mnuWinTileVertical";
            this.mnuWinTileVertical.Size = new System.Drawing.Size(203, 26);
            this.mnuWinTileVertical.Text = "Tile &Vertical";
            this.mnuWinTileVertical.Click += new System.EventHandler(this.mnuWinTileVertical_Click);
            // 
            // mnuWinTileHorizontal
            // 
            this.mnuWinTileHorizontal.Image = global::WELMERIO.Properties.Resources.HorizontalWinPos16;
            this.mnuWinTileHorizontal.Name = "mnuWinTileHorizontal";
            this.mnuWinTileHorizontal.Size = new System.Drawing.Size(203, 26);
            this.mnuWinTileHorizontal.Text = "Tile &Horizontal";
            this.mnuWinTileHorizontal.Click += new System.EventHandler(this.mnuWinTileHorizontal_Click);
            // 
            // mnuWinArrangeIcons
            // 
            this.mnuWinArrangeIcons.Name = "mnuWinArrangeIcons";
            this.mnuWinArrangeIcons.Size = new System.Drawing.Size(203, 26);
            this.mnuWinArrangeIcons.Text = "&Arrange Icons";
            this.mnuWinArrangeIcons.Click += new System.EventHandler(this.mnuWinArrangeIcons_Click);
            // 
            // mnuWinCloseAll
            // 
            this.mnuWinCloseAll.Name = "mnuWinCloseAll";
            this.mnuWinCloseAll.Size = new System.Drawing.Size(203, 26);
            this.mnuWinCloseAll.Text = "C&lose All";
            this.mnuWinCloseAll.Click += new System.EventHandler(this.mnuWinCloseAll_Click);
            // 
            // tssDefaultWindowActionsGroup
            // 
            this.tssDefaultWindowActionsGroup.Name = "tssDefaultWindowActionsGroup";
            this.tssDefaultWindowActionsGroup.Size = new System.Drawing.Size(200, 6);
            // 
            // mnuResetControlPreference
            // 
            this.mnuResetControlPreference.Name = "mnuResetControlPreference";
            this.mnuResetControlPreference.Size = new System.Drawing.Size(203, 26);
            this.mnuResetControlPreference.Text = "&Reset Preferences";
            this.mnuResetControlPreference.Click += new System.EventHandler(this.mnuResetControlPreference_Click);
            // 
            // mnuRecent
            // 
            this.mnuRecent.Name = "mnuRecent";
            this.mnuRecent.Size = new System.Drawing.Size(113, 25);
            this.mnuRecent.Text = "Rece&nt Menu";
            // 
            // mnuShowHideCommandPanel
            // 
            this.mnuShowHideCommandPanel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuShowHideCommandPanel.AutoSize = false;
            this.mnuShowHideCommandPanel.Enabled = false;
            this.mnuShowHideCommandPanel.Image = global::WELMERIO.Properties.Resources.Undock16;
            this.mnuShowHideCommandPanel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuShowHideCommandPanel.ImageTransparentColor = System.Drawing.Color.White;
            this.mnuShowHideCommandPanel.Name = "mnuShowHideCommandPanel";
            this.mnuShowHideCommandPanel.Size = new System.Drawing.Size(20, 20);
            this.mnuShowHideCommandPanel.ToolTipText = "Show / Hide Toolbar";
            this.mnuShowHideCommandPanel.Click += new System.EventHandler(this.mnuShowHideCommandPanel_Click);
            // 
            // mnuTestVersion
            // 
            this.mnuTestVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuTestVersion.BackColor = System.Drawing.Color.Yellow;
            this.mnuTestVersion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTestVersion.ForeColor = System.Drawing.Color.Red;
            this.mnuTestVersion.Name = "mnuTestVersion";
            this.mnuTestVersion.Size = new System.Drawing.Size(71, 25);
            this.mnuTestVersion.Text = "BETA EXP";
            // 
            // mnuGST
            // 
            this.mnuGST.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuGST.BackColor = System.Drawing.Color.Aquamarine;
            this.mnuGST.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuGST.ForeColor = System.Drawing.Color.DarkRed;
            this.mnuGST.Name = "mnuGST";
            this.mnuGST.Size = new System.Drawing.Size(79, 25);
            this.mnuGST.Text = "GST Ready";
            // 
            // bgwRunningBalanceUpdateStatus
            // 
            this.bgwRunningBalanceUpdateStatus.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwRunningBalanceUpdateStatus_DoWork);
            this.bgwRunningBalanceUpdateStatus.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwRunningBalanceUpdateStatus_RunWorkerCompleted);
            // 
            // bgwCrystalReportPreInit
            // 
            this.bgwCrystalReportPreInit.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwCrystalReportPreInit_DoWork);
            // 
            // bgwRESTNotify
            // 
            this.bgwRESTNotify.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwRESTNotify_DoWork);
            // 
            // MainMDIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1354, 461);
            this.ContextMenuStrip = this.mnuCtxMDI;
            this.Controls.Add(this.tsToolbar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(566, 289);
            this.Name = "MainMDIForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WELMERIO";
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.mnuCtxToolbar.ResumeLayout(false);
            this.mnuCtxMDI.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.ComponentModel.BackgroundWorker bgwCrystalReportPreInit;
        private System.ComponentModel.BackgroundWorker bgwRESTNotify;
        private System.ComponentModel.BackgroundWorker bgwRunningBalanceUpdateStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuActivateLicense;
        private System.Windows.Forms.ToolStripMenuItem mnuAddOnReports;
        private System.Windows.Forms.ToolStripMenuItem mnuAgentLedgerMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuAppConfiguration;
        private System.Windows.Forms.ToolStripMenuItem mnuAuditQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuBOTRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuBalanceRefreshFromPreviousYear;
        private System.Windows.Forms.ToolStripMenuItem mnuBalanceSheet;
        private System.Windows.Forms.ToolStripMenuItem mnuBarTran;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchExpiry;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchPurchase;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchPurchaseReturn;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchRateUpdate;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchSale;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchSaleReturn;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchValuation;
        private System.Windows.Forms.ToolStripMenuItem mnuBulkProductHSNSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuCashBookPaymentDoc;
        private System.Windows.Forms.ToolStripMenuItem mnuCashBookReceiptDoc;
        private System.Windows.Forms.ToolStripMenuItem mnuCashBookTransaction;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeProductsCategory;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeProductsGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuCollectionRegister;
        private ToolStripMenuItemExtended mnuCompany;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigMasters;
        private System.Windows.Forms.ToolStripMenuItem mnuCostCenterMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuCreditNote;
        private System.Windows.Forms.ToolStripMenuItem mnuCreditorLedgers;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxBarTran;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxCashBook;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxFrontDeskTran;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxPurchaseBill;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxRestaurantTran;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxSalesEntry;
        private System.Windows.Forms.ToolStripSeparator mnuCtxSepDocs;
        private System.Windows.Forms.ToolStripSeparator mnuCtxSepFrontDesk;
        private System.Windows.Forms.ToolStripSeparator mnuCtxSepRestobar;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxStockAdjustment;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxToolbarCustomize;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxToolbarHide;
        private System.Windows.Forms.ToolStripMenuItem mnuDebitNote;
        private System.Windows.Forms.ToolStripMenuItem mnuDebtorLedgers;
        private System.Windows.Forms.ToolStripMenuItem mnuDiscountMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuFDRptCancelledReservationSummary;
        private System.Windows.Forms.ToolStripMenuItem mnuFDRptReservationSummary;
        private System.Windows.Forms.ToolStripMenuItem mnuFinalAccount;
        private System.Windows.Forms.ToolStripMenuItem mnuFrontDeskMarketingAgent;
        private System.Windows.Forms.ToolStripMenuItem mnuFrontDeskRoomCategoryMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuFrontDeskRoomMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuFrontDeskRoomRentMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuFrontDeskSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuFrontDeskTran;
        private System.Windows.Forms.ToolStripMenuItem mnuGST;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTComputations;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTPurchaseComtation;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTPurchaseRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTPurchaseReturnRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTQueries;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTR1;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTR2;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTR4;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTReports;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTReportsBillRegisters;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTSaleComputation;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTSaleExchangeRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTSaleRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTSaleReturnRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuGSTTaxRule;
        private System.Windows.Forms.ToolStripMenuItem mnuHSNPurcSaleCompare;
        private System.Windows.Forms.ToolStripMenuItem mnuHSNReport;
        private System.Windows.Forms.ToolStripMenuItem mnuHSNSACMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuHSNTaxSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuInterStockTransfer;
        private System.Windows.Forms.ToolStripMenuItem mnuIssueVoucher;
        private System.Windows.Forms.ToolStripMenuItem mnuJobProcessDocument;
        private System.Windows.Forms.ToolStripMenuItem mnuJobReceiveDocument;
        private System.Windows.Forms.ToolStripMenuItem mnuJournalVoucher;
        private System.Windows.Forms.ToolStripMenuItem mnuKOTRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuLedgerMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuLedgerQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuMultiplePartyPayments;
        private System.Windows.Forms.ToolStripMenuItem mnuMultiplePartyReceipts;
        private System.Windows.Forms.ToolStripMenuItem mnuOpeningBalances;
        private System.Windows.Forms.ToolStripMenuItem mnuOtherReports;
        private System.Windows.Forms.ToolStripMenuItem mnuPartyAdjustment;
        private System.Windows.Forms.ToolStripMenuItem mnuPartyCategory;
        private System.Windows.Forms.ToolStripMenuItem mnuPartyFilters;
        private System.Windows.Forms.ToolStripMenuItem mnuPartyGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuPartyMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuPrinterSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuProduct;
        private System.Windows.Forms.ToolStripMenuItem mnuProductCategory;
        private System.Windows.Forms.ToolStripMenuItem mnuProductFilters;
        private System.Windows.Forms.ToolStripMenuItem mnuProductGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuProductHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuProductMasterPrice;
        private System.Windows.Forms.ToolStripMenuItem mnuProductOpeningBalance;
        private System.Windows.Forms.ToolStripMenuItem mnuProductSupport;
        private System.Windows.Forms.ToolStripMenuItem mnuProductionConsumptionDoc;
        private System.Windows.Forms.ToolStripMenuItem mnuProductionFormula;
        private System.Windows.Forms.ToolStripMenuItem mnuProvinceMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseChallan;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseDiscount;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseRate;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseReturn;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseTax;
        private System.Windows.Forms.ToolStripMenuItem mnuRateMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuRegionalTaxType;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoveOrphanProducts;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsBatchInventory;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsCashBank;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsCashBankDoubleColumn;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsCashBankNegativeAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsCashBankRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsCashBankTrial;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsCashBankWithAgentRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsConsumption;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsCostCenter;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsDebtorsCreditors;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsDebtorsCreditorsLedger;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsDebtorsCreditorsOutstanding;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsGeneralLedger;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsInventory;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsItemWiseProfit;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsJobReports;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsJournalVoucher;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsMasters;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsNegativeAnalysis;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsProduction;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsPurcTaxRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsPurchaseMain;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsPurchaseReturn;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsPurchaseTaxReconciliation;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsReconciliation;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsSaleMain;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsSalePurchase;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsSalePurchaseBatch;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsSaleReturn;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsSaleTaxReconciliation;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsSaleTaxRegister;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsStockAverageRate;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsStockLedger;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsStockLevelStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsStockTransfer;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsStockValuation;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsStoreIssue;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsTaxComputation;
        private System.Windows.Forms.ToolStripMenuItem mnuReportsTaxReports;
        private System.Windows.Forms.ToolStripMenuItem mnuReserialDocShowID;
        private System.Windows.Forms.ToolStripMenuItem mnuResetControlPreference;
        private System.Windows.Forms.ToolStripMenuItem mnuRestaurantTran;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarProfileSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarRegisterBillWiseDetails;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarRegisterCategoryWiseSalesSummary;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarRegisterInventoryConsumptionSummary;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarRegisterSaleBillWiseSummary;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarRegisterSalesTypeWiseSummary;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarRegisterTableWiseItemReturnSummary;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuRestobarTableMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuSaleChallan;
        private System.Windows.Forms.ToolStripMenuItem mnuSaleDiscount;
        private System.Windows.Forms.ToolStripMenuItem mnuSaleOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuSaleRate;
        private System.Windows.Forms.ToolStripMenuItem mnuSaleReturnDoc;
        private System.Windows.Forms.ToolStripMenuItem mnuSaleTax;
        private System.Windows.Forms.ToolStripMenuItem mnuServicePlace;
        private System.Windows.Forms.ToolStripMenuItem mnuStockQueryMultiViewDrillableFullVirtualized;
        private System.Windows.Forms.ToolStripMenuItem mnuStockQueryMultiViewDrillableVirtualizedByLocation;
        private System.Windows.Forms.ToolStripMenuItem mnuStockQuerySizeByCategoryGroupMRP;
        private System.Windows.Forms.ToolStripMenuItem mnuStoreLocationMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuTaxMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuTaxTypeMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuTemplateField;
        private System.Windows.Forms.ToolStripMenuItem mnuTemplateMaster;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCustomize;
        private System.Windows.Forms.ToolStripMenuItem mnuTradingAccount;
        private System.Windows.Forms.ToolStripMenuItem mnuTrialBalance;
        private System.Windows.Forms.ToolStripMenuItem mnuTrialBalanceBETA;
        private System.Windows.Forms.ToolStripMenuItem mnuTrialBalanceWithDateRange;
        private System.Windows.Forms.ToolStripMenuItem mnuUnit;
        private System.Windows.Forms.ToolStripMenuItem mnuUpdateProductHSNWithTaxRate;
        private System.Windows.Forms.ToolStripMenuItem mnuUserPreference;
        private System.Windows.Forms.ToolStripMenuItem mnuWhatsGoingOn;
        private System.Windows.Forms.ToolStripMenuItem mnuWinArrangeIcons;
        private System.Windows.Forms.ToolStripMenuItem mnuWinCascade;
        private System.Windows.Forms.ToolStripMenuItem mnuWinCloseAll;
        private System.Windows.Forms.ToolStripMenuItem mnuWinTileHorizontal;
        private System.Windows.Forms.ToolStripMenuItem mnuWinTileVertical;
        private System.Windows.Forms.ToolStripMenuItem mnuWorkAssignDocument;
        private System.Windows.Forms.ToolStripMenuItem mnuWorkReceiveDocument;
        private System.Windows.Forms.ToolTip tltipMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripMessage;
        private System.Windows.Forms.ToolStripProgressBar tsProgress;
        private System.Windows.Forms.ToolStripStatusLabel tslblCalc;
        private System.Windows.Forms.ToolStripStatusLabel tslblMsg;
        private System.Windows.Forms.ToolStripStatusLabel tslblProgress;
        private System.Windows.Forms.ToolStripStatusLabel tslblVersion;
        private System.Windows.Forms.ToolStripSeparator tssAboutWELMERIO;
        private System.Windows.Forms.ToolStripSeparator tssCashGroup;
        private System.Windows.Forms.ToolStripSeparator tssCompanyGroup;
        private System.Windows.Forms.ToolStripSeparator tssConfigMasters;
        private System.Windows.Forms.ToolStripSeparator tssDefaultWindowActionsGroup;
        private System.Windows.Forms.ToolStripSeparator tssFinalAccountGroup;
        private System.Windows.Forms.ToolStripSeparator tssFrontDeskMaster;
        private System.Windows.Forms.ToolStripSeparator tssFrontDeskReports;
        private System.Windows.Forms.ToolStripSeparator tssFrontDeskTran;
        private System.Windows.Forms.ToolStripSeparator tssGSTQuery;
        private System.Windows.Forms.ToolStripSeparator tssJobGroup;
        private System.Windows.Forms.ToolStripSeparator tssJournalGroup;
        private System.Windows.Forms.ToolStripSeparator tssKBOTQueryGroup;
        private System.Windows.Forms.ToolStripSeparator tssLederQueryGroup;
        private System.Windows.Forms.ToolStripSeparator tssLedgerGroup;
        private System.Windows.Forms.ToolStripSeparator tssOnlineInfo;
        private System.Windows.Forms.ToolStripSeparator tssProductGroup;
        private System.Windows.Forms.ToolStripSeparator tssPurchaseGroup;
        private System.Windows.Forms.ToolStripSeparator tssRestoTranGroup;
        private System.Windows.Forms.ToolStripSeparator tssRestobarInventoryRegisterGroup;
        private System.Windows.Forms.ToolStripSeparator tssRestobarSaleReports;
        private System.Windows.Forms.ToolStripSeparator tssSaleGroup;
        private System.Windows.Forms.ToolStripSeparator tssServicePlaceGroup;
        private System.Windows.Forms.ToolStripSeparator tssStockGroup;
        private System.Windows.Forms.ToolStripSeparator tssStockQueryGroup;
        private System.Windows.Forms.ToolStripSeparator tssTemplateGroup;
        private System.Windows.Forms.ToolStripSeparator tssWorkGroup;
        private System.Windows.Forms.ToolStripSeparator tssctxCommandPanel;
        private System.Windows.Forms.ToolStripSeparator ttsChangeBulkProductsGroup;
        private System.Windows.Forms.ToolStripSeparator ttsCtxToolbarCustomize;
        private System.Windows.Forms.ToolStripSeparator ttsCtxToolbarHide;
        private System.Windows.Forms.ToolStripSeparator ttsDatabaseConfigGroup;
        private System.Windows.Forms.ToolStripSeparator ttsProvinceGroup;
    }
}
