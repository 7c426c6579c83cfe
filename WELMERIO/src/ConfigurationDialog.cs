/*
 * Holds the private state, the designer-created controls and the disposal logic of the
 * configuration dialog, whose validation and batch-saving methods read these controls directly.
 * Text buffers for terms, e-mail and template lists start null or empty, and three flags start
 * false; the batch label dialog sets the change flag when the user confirms it. Several controls
 * carry working data in their Tag: count spinners keep lists of field templates, the third
 * quantity label keeps formula templates, and config links keep a true flag once confirmed.
 * Dispose releases the designer's component container before the base form cleans up.
 */
using System.ComponentModel;
using System.Windows.Forms;

#region APP
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Module.FrontDesk;
using WELMERIO.Module.POS;
#endregion

namespace WELMERIO.Forms
{
    public partial class ConfigurationDialog : FormExtended
    {
        #region PRIVATE DATA DECLARATION

        /// <summary>
        /// The terms and the two lists start as null: their editors load the stored text on first
        /// use when they find null. The e-mail message starts as an empty string.
        /// </summary>
        private string _sSaleTermCondition = null,
                        _sSaleEmailMessage = string.Empty,
                        _sOrderTermCondition = null,
                        _sBillTemplateParagraphs = null,
                        _sAddOnReportParagraphs = null;

        /// <summary>
        /// All three flags start false, so the dialog begins in a state where nothing has been
        /// recorded as changed or required.
        /// </summary>
        private bool _bolSettingChanged = false,
            _bolCatalogUpgradeRequired = false,
            _bolLiquorLimitApplicable = false;

        /// <summary>
        /// The database helper starts unassigned. Any member that uses it has to be reached only
        /// after it has been set, or it will dereference null.
        /// </summary>
        private DBH _dbh = null;

        #endregion PRIVATE DATA DECLARATION

        #region Constructor
        #endregion

        #region COMPONENT DESIGNER
        /// <summary>
        /// This is the designer's container for non-visual components. It stays null when the form
        /// holds none of them, which is why Dispose checks it before use.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// ValidateForm switches this control to the page that holds the first failing input before
        /// it shows the warning. This way the field it then selects is visible to the user.
        /// </summary>
        private TabControl tabCtrl;
        private ButtonExtended cmdCancel;
        private ButtonExtended cmdOK;
        private Label label4;
        private ButtonExtended cmdBrowseBatchFile;
        private TextBoxExtended txtDraftPrintBatchFile;
        /// <summary>
        /// This file dialog and the others declared below are components owned by the form. They
        /// are released together with it, not separately.
        /// </summary>
        private OpenFileDialog openPrintCommandFileDialog;
        /// <summary>
        /// ValidateForm brings this page forward for any failure among the company name, alias,
        /// country, province, GSTIN and tax type checks.
        /// </summary>
        private TabPage tpGeneral;
        private GroupBox groupBox5;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label9;
        private TextBoxExtended txtWeb;
        private TextBoxExtended txtEmail;
        private TextBoxExtended txtAddress2;
        private TextBoxExtended txtAddress1;
        private TextBoxExtended txtFAXNumber;
        private TextBoxExtended txtPhoneNo;
        /// <summary>
        /// An empty name is the first check in ValidateForm, so it is reported before any other
        /// input. Text made only of spaces has a length above zero and passes.
        /// </summary>
        private TextBoxExtended txtCompanyName;
        private Label label16;
        private Label label15;
        private Label label10;
        private GroupBox groupBox6;
        private TextBoxExtended txtVATNo;
        private Label label18;
        private TabPage tpTransaction;
        private TabPage tpBillPrint;
        private NumberBox txtTotalLineInBill;
        private Label label28;
        private Label lblBillPrintTotalLineHint;
        private GroupBox groupBox12;
        private Label label33;
        private Label lblCurrentFA;
        private OpenFileDialog openTemplateFileDialog;
        private CheckBoxExtended chkUseTemplete;
        private TextBoxExtended txtSaleBillCrystalTempleFile;
        private ButtonExtended cmdBrowseCrystalSaleBillTempleteFile;
        private Label label1;
        private TabPage tpDocSetting;
        /// <summary>
        /// ValidateForm selects this page when the product image path is empty, missing or fails
        /// the file test, and also when any of the six barcode data field combos has no selection.
        /// </summary>
        private TabPage tpProduct;
        private GroupBox groupBox3;
        private ButtonExtended cmdProductImagePath;
        /// <summary>
        /// The text is read only while the image option is checked. A relative path is resolved
        /// against Program.Path, because ValidateForm sets the working directory just before this
        /// check. The folder must exist and must let FileCreateDeleteTest create, write and delete
        /// a probe file inside it.
        /// </summary>
        private TextBoxExtended txtProductImagePath;
        /// <summary>
        /// When checked, an empty path is refused outright. When unchecked, the path box is not
        /// checked at all, so any text left in it passes validation.
        /// </summary>
        private CheckBoxExtended chkEnableProductImage;
        /// <summary>
        /// This folder picker is shared by whichever browse buttons choose a directory rather than
        /// a file.
        /// </summary>
        private FolderBrowserDialog pathBrowserDialog;
        private GroupBox gbBillPrintDraftModeSettings;
        private GroupBox gbBillPrintGraphicModeSettings;
        private GroupBox groupBox7;
        private CheckBoxExtended checkBox1;
        private CheckBoxExtended checkBox2;
        private CheckBoxExtended checkBox3;
        private GroupBox groupBox9;
        private CheckBoxExtended checkBox4;
        private CheckBoxExtended checkBox5;
        private CheckBoxExtended checkBox6;
        private OpenFileDialog openBarcodeTemplateFile;
        private CheckBoxExtended chkEnableAutoRoundOff;
        private Label label21;
        private CheckBoxExtended chkEnableProductAdditionalData;
        private CheckBoxExtended chkPromptTempleteSelection;
        private Label label20;
        private GroupBox gbStock;
        private CheckBoxExtended chkEnableAutoStockValuation;
        private CheckBoxExtended chkIncludePurchaseReturns;
        private CheckBoxExtended chkCalcCostBeforeTax;
        private GroupBox gbAverageMethodStockValuationParam;
        private PanelExtended panBottom;
        /// <summary>
        /// ValidateForm selects this page when one of the three batch column labels fails the SQL
        /// alias name rule.
        /// </summary>
        private TabPage tpProductBatch;
        private GroupBox gbSaleReturnBatchSetting;
        private CheckBoxExtended chkSaleReturnBatchShowBarcode;
        private CheckBoxExtended chkSaleReturnBatchShowID;
        private GroupBox gbPurchaseReturnBatchSetting;
        private CheckBoxExtended chkPurchaseReturnBatchShowBarcode;
        private CheckBoxExtended chkPurchaseReturnBatchShowID;
        private GroupBox gbSaleBatchSetting;
        private CheckBoxExtended chkBatchIncludeThirdQty;
        /// <summary>
        /// Saved as BatchInputDate. The date label beside it is validated whenever batches are
        /// enabled, whatever this box shows.
        /// </summary>
        private CheckBoxExtended chkBatchIncludeDateField;
        private CheckBoxExtended chkSaleBatchShowBarcode;
        /// <summary>
        /// Saved as SaleBatchShowID. Each document type has a matching set of TID, ID, barcode and
        /// single-mode boxes that SaveBatchSetting copies one to one into the cached company
        /// settings.
        /// </summary>
        private CheckBoxExtended chkSaleBatchShowID;
        private GroupBox gbPurchaseBatchSetting;
        private CheckBoxExtended chkPurchaseBatchShowBarcode;
        /// <summary>
        /// Copied into PurchaseBatchShowBID, while the return, sale and stock boxes named the same
        /// way go to settings ending in ShowID.
        /// </summary>
        private CheckBoxExtended chkPurchaseBatchShowID;
        private GroupBox gbMasterBatchSetting;
        /// <summary>
        /// The three batch labels are checked against DBOperation.IsSQLAliasNameInvalid only while
        /// this box is checked. SaveBatchSetting copies the labels and batch options whether or not
        /// it is checked.
        /// </summary>
        private CheckBoxExtended chkEnableProductBatch;
        /// <summary>
        /// Saved as BatchNameColumnLabel exactly as typed. When batches are enabled, it must first
        /// pass the SQL alias name rule in ValidateForm.
        /// </summary>
        private TextBoxExtended txtBatchNameLabel;
        private Label label34;
        private TextBoxExtended txtBatchThirdQtyLabel;
        private Label label36;
        /// <summary>
        /// Saved as BatchDateColumnLabel. When batches are enabled, it is checked by the same SQL
        /// alias rule as the other two labels.
        /// </summary>
        private TextBoxExtended txtBatchDateFieldLabel;
        private Label label35;
        private TreeView tvwDoc;
        private ImageList imgLstDocument;
        /// <summary>
        /// Saved as PurchaseBatchShowTID. The TID boxes for the other document types are saved by
        /// the same direct copy.
        /// </summary>
        private CheckBoxExtended chkPurchaseBatchShowTID;
        private CheckBoxExtended chkSaleReturnBatchShowTID;
        private CheckBoxExtended chkSaleBatchShowTID;
        private CheckBoxExtended chkPurchaseReturnBatchShowTID;
        private GroupBox groupBox1;
        private CheckBoxExtended chkNewProductStockable;
        /// <summary>
        /// For modes other than the Crystal template and custom assembly modes, this combo and the
        /// other five data field combos must each have an item selected. Validation stops at the
        /// first empty one, in order 1 to 6.
        /// </summary>
        private ComboBoxExtended cmbDataField4;
        private Label label7;
        private ButtonExtended cmdBrowseBarcodeTemplete;
        /// <summary>
        /// The required extension depends on the print mode and is compared ignoring case. The
        /// Crystal template mode needs ".rpt", so "Label.RPT" passes. The custom assembly mode
        /// needs ".gba". Any other mode refuses a ".rpt" file and points the user back to the mode
        /// combo.
        /// </summary>
        private TextBoxExtended txtProdBarcodeTemplete;
        private Label label19;
        private ButtonExtended cmdBrowseBarcodeCommand;
        private TextBoxExtended txtProdBarcodeCommandFile;
        private Label lblBarcodePrintCmd;
        private ComboBoxExtended cmbDataField6;
        private ComboBoxExtended cmbDataField5;
        private ComboBoxExtended cmbDataField3;
        private ComboBoxExtended cmbDataField2;
        /// <summary>
        /// Checked first of the six data field combos. A SelectedIndex of -1 means no selection and
        /// fails validation.
        /// </summary>
        private ComboBoxExtended cmbDataField1;
        private Label label11;
        private Label label8;
        private Label label6;
        private Label label5;
        private Label label3;
        private Label label38;
        private Label label37;
        private Label label39;
        private CheckBoxExtended chkNewProductFormulaEnabled;
        private CheckBoxExtended chkNewProductBatchEnabled;
        private ComboBoxExtended cmbNewProductPurchaseUnit;
        private ComboBoxExtended cmbNewProductSaleUnit;
        private NumberBox numNewProductSaleQty;
        private TreeView tvwBatchDoc;
        private GroupBox gbStockAdjustmentBatchSetting;
        private CheckBoxExtended chkStockAdjBatchShowTID;
        private CheckBoxExtended chkStockAdjBatchShowBarcode;
        private CheckBoxExtended chkStockAdjBatchShowID;
        private GroupBox gbInterStockDocBatchSetting;
        private CheckBoxExtended chkStockTransferBatchShowTID;
        private CheckBoxExtended chkStockTransferBatchShowBarcode;
        private CheckBoxExtended chkStockTransferBatchShowID;
        private CheckBoxExtended chkNumericProductSize;
        private CheckBoxExtended chkEnableProductOptionalData;
        private CheckBoxExtended chkBindRelationNoteWithCategory;
        private CheckBoxExtended chkBindRelationSizeWithCategory;
        private GroupBox gbProductName;
        private CheckBoxExtended chkEnableProductNamingTemplate;
        private Label lblProductNamingTemplate;
        private Label lblProductNamingSeparator;
        private Label label49;
        private Label label48;
        private TextBoxExtended txtServiceTaxNumber;
        private TextBoxExtended txtDrugLicense;
        private TextBoxExtended txtCST;
        private Label label47;
        private Label label51;
        private Label label50;
        private ComboBoxExtended cmbSaleTax;
        private ComboBoxExtended cmbPurchaseTax;
        private TextBoxExtended txtPAN;
        private TextBoxExtended txtBabyFoodLicense;
        private NumberBox numPIN;
        /// <summary>
        /// Items are read as MyItem, and anything else counts as no selection. The item's "GovtID"
        /// value must equal, as a number, the first two characters of a non-empty GSTIN. For
        /// example, a GSTIN starting "27" with a GovtID of 29 fails. When the country item's MyLong
        /// is 1, an item whose MyLong is below 1 is also refused.
        /// </summary>
        private ComboBoxExtended cmbProvince;
        private Label label53;
        private Label label52;
        /// <summary>
        /// A SelectedIndex below 0 fails before any cast is made. ValidateForm unboxes SelectedItem
        /// as a BarcodePrinterMode, so every item placed in this combo has to be a value of that
        /// enum.
        /// </summary>
        private ComboBoxExtended cmbBarcodePrinterMode;
        private Label label65;
        /// <summary>
        /// As a NumericUpDown, this control keeps its value between its own Minimum and Maximum.
        /// Callers therefore never see a copy count outside the range set in the designer.
        /// </summary>
        private NumericUpDown numudBillPrintCopy;
        private ComboBoxExtended cmbBillPrintMode;
        private Label label67;
        private Label label66;
        private CheckBoxExtended chkPromptNoOfCopyBillPrint;
        /// <summary>
        /// Copied into BatchDateFormatMMYY without any check against the date field option.
        /// </summary>
        private CheckBoxExtended chkBatchDateFormatMMYY;
        /// <summary>
        /// Saved as SaleBatchModeSingle. The single-mode boxes of the other document types are
        /// copied the same way.
        /// </summary>
        private CheckBoxExtended chkSaleBatchModeSingle;
        private CheckBoxExtended chkSaleReturnBatchModeSingle;
        private CheckBoxExtended chkPurchaseReturnBatchModeSingle;
        private CheckBoxExtended chkPurchaseBatchModeSingle;
        private CheckBoxExtended chkStockTransferBatchModeSingle;
        private CheckBoxExtended chkStockAdjBatchModeSingle;
        private GroupBox groupBox14;
        private TextBoxExtended txtCompanyID;
        private Label label72;
        /// <summary>
        /// Checked right after the company name. An empty alias stops validation on the General
        /// page.
        /// </summary>
        private TextBoxExtended txtCompanyAlias;
        private Label label68;
        private Label label71;
        private Label label70;
        private Label label69;
        /// <summary>
        /// The barcode length is bounded by the NumericUpDown limits in the same way.
        /// </summary>
        private NumericUpDown numudMinumumBarcodeLength;
        private Label label73;
        private NumberBox numNewProductPurchaseQty;
        private Label label74;
        /// <summary>
        /// The lock-period day count is bounded by the NumericUpDown limits in the same way.
        /// </summary>
        private NumericUpDown numudTranPeriodLockDays;
        private Label lblLockPeriodDays;
        /// <summary>
        /// This date field and the day count above are both offered for the transaction period
        /// lock. The selected lock type decides which of the two applies.
        /// </summary>
        private DateTimeWriterPicker dteTranPeriodLockDate;
        private Label lblLockPeriodDate;
        private ComboBoxExtended cmbTranPeriodLockType;
        private Label lblLockBaseCap;
        private CheckBoxExtended chkEnableTranPeriodLock;
        private TabPage tpMisc;
        private Label label79;
        private ComboBoxExtended cmbDraftBillDLLFormat;
        private ComboBoxExtended cmbFinalACType;
        private Label label80;
        /// <summary>
        /// The cache sizes here and in the other NumericUpDown controls take whole values within
        /// the designer limits. A minimum of zero, if set, must be handled by whatever reads the
        /// value.
        /// </summary>
        private NumericUpDown numudGridSearchCacheSize;
        private Label label84;
        /// <summary>
        /// Saved as BatchInputDoubleQuantity. No validation step looks at it.
        /// </summary>
        private CheckBoxExtended chkBatchIncludeDoubleQty;
        private GroupBox groupBox11;
        private GroupBox gbSMSSetting;
        private TextBoxExtended txtOtherInfo;
        private Label label86;
        private LinkLabelExtended lnkManageSaleBillTemplateList;
        private LinkLabelExtended lnkManageAddOnReportList;
        private GroupBox gbBatchAdditionalNumberFieldSetting;
        /// <summary>
        /// Compared by reference in ShowBatchAdditionalLabelSettingDialog to seed new templates
        /// from the stored transaction number labels. Its Tag becomes true after OK, which lets
        /// UpdateAdditionalBatchTranNumberFieldLabel write labels and lets
        /// GetAdditionalTranNumFormulaFieldLabel read edited labels from the template list.
        /// Otherwise the stored labels are used.
        /// </summary>
        private LinkLabelExtended lnkAdditionalBatchTranNumberFieldConfig;
        /// <summary>
        /// Selects the stored transaction text labels when templates are seeded. A true Tag, set
        /// only on OK, allows UpdateAdditionalBatchTranTextFieldLabel to write them. A null Tag
        /// converts to false.
        /// </summary>
        private LinkLabelExtended lnkAdditionalBatchTranTextFieldConfig;
        private Label label96;
        private Label label97;
        /// <summary>
        /// The value is converted to int and saved as AdditionalBatchTranTextFieldCount. Its Tag
        /// holds the template list that the label dialog grows or trims to this count, keeping
        /// entries already edited.
        /// </summary>
        private NumericUpDown numudAdditionalBatchTranTextFieldCount;
        private Label label98;
        /// <summary>
        /// Saved as AdditionalBatchTranNumberFieldCount. It also caps how many extra formulas
        /// UpdateBatchQtyTranNumberFieldFormula saves. With a value of 0, the label dialog returns
        /// false without opening and no extra formula is written.
        /// </summary>
        private NumericUpDown numudAdditionalBatchTranNumberFieldCount;
        private GroupBox gbBatchAdditionalMasterFieldSetting;
        /// <summary>
        /// Chooses the stored master number labels as defaults for new templates. After the dialog
        /// is confirmed, its true Tag lets UpdateAdditionalBatchMasterNumberFieldLabel save the
        /// edited values.
        /// </summary>
        private LinkLabelExtended lnkAdditionalBatchMasterNumberFieldConfig;
        /// <summary>
        /// Chooses the stored master text labels as defaults. Its Tag must convert to true before
        /// UpdateAdditionalBatchMasterTextFieldLabel writes anything.
        /// </summary>
        private LinkLabelExtended lnkAdditionalBatchMasterTextFieldConfig;
        private Label label95;
        private Label label93;
        /// <summary>
        /// Saved as AdditionalBatchMasterTextFieldCount, then passed to the label update. When the
        /// Tag list is shorter than this count, only the list's entries are written: a count of 4
        /// with 3 templates writes labels 1 to 3.
        /// </summary>
        private NumericUpDown numudAdditionalBatchMasterTextFieldCount;
        private Label label94;
        /// <summary>
        /// Saved as AdditionalBatchMasterNumberFieldCount before the matching label update runs, so
        /// labels are written only up to the new count.
        /// </summary>
        private NumericUpDown numudAdditionalBatchMasterNumberFieldCount;
        /// <summary>
        /// SaveBatchSetting and UpdateBatchQtyTranNumberFieldFormula both save quantity formulas
        /// only when this Tag converts to true. The formula step runs after the field counts are
        /// stored.
        /// </summary>
        private LinkLabelExtended lnkSetQtyFieldsFormula;
        private GroupBox gbRecentMenu;
        private Label label99;
        private NumericUpDown numudRecentMenuCacheSize;
        /// <summary>
        /// ValidateForm shows this page for a missing print mode, a template file that does not fit
        /// the mode, or a ".rpt" template in any other mode.
        /// </summary>
        private TabPage tpBarcode;
        private CheckBoxExtended chkProductEnableDoubleUnit;
        private LinkLabelExtended lnkSetSkipInputField;
        private LinkLabelExtended lnkShowHideInputFields;
        private LinkLabelExtended lnkCustomizeProductFieldLabel;
        private Label label2;
        private LinkLabelExtended lnkDefineProductNameTemplate;
        private Label lblHintProductSkipInput;
        private Label lblHintProductShowHideImput;
        private Label lblCustomizeFieldLable;
        private TabControlExtended tabCtlBatch;
        private TabPage tbpBatchPurc;
        private TabPage tbpBatchPurcRtn;
        private TabPage tbpBatchSale;
        private TabPage tbpBatchSaleRtn;
        private TabPage tbpBatchProdCon;
        private TabPage tbpBatchInterStock;
        private CheckBoxExtended chkNewProductUpperCaseName;
        private ComboBoxExtended cmbBarcodeLabelColumns;
        private Label lblBarcodeLabelColumn;
        private TableLayoutPanelExtended tlpBarcodeHelpCol3Single;
        private Label label178;
        private Label label181;
        private Label label184;
        private Label label187;
        private Label label190;
        private Label label193;
        private Label label196;
        private TableLayoutPanelExtended tlpBarcodeHelpCol1and2;
        private Label label120;
        private Label label121;
        private Label label123;
        private Label label124;
        private Label label154;
        private Label label155;
        private Label label157;
        private Label label158;
        private Label label160;
        private Label label161;
        private Label label163;
        private Label label164;
        private Label label166;
        private Label label167;
        private TableLayoutPanelExtended tlpBarcodeHelpCol1Default;
        private Label label126;
        private Label label148;
        private Label label149;
        private Label label150;
        private Label label151;
        private Label label152;
        private Label label153;
        private Label label17;
        private NumericUpDown numudRunningBalanceSyncDuration;
        private Label label117;
        private NumericUpDown numudBackupNotificatonFrequency;
        private Label label24;
        private CheckBoxExtended chkResetSyncCounter;
        private TableLayoutPanelExtended tlpBaseGeneral;
        private TableLayoutPanelExtended tlpBaseProduct;
        private TableLayoutPanelExtended tlpBaseBillPrint;
        private TableLayoutPanelExtended tlpBaseTransaction;
        private TableLayoutPanelExtended tlpBaseMisc;
        private TableLayoutPanelExtended tlpOrgaIdentity;
        private TableLayoutPanelExtended tableLayoutPanelExtended4;
        private TableLayoutPanelExtended tableLayoutPanelExtended3;
        private TableLayoutPanelExtended tableLayoutPanelExtended5;
        private TableLayoutPanelExtended tableLayoutPanelExtended6;
        private Label label78;
        private Label label77;
        private TextBoxExtended txtSMSURL;
        /// <summary>
        /// The SMS parameters are kept as key and value rows in this grid. Blank or repeated keys
        /// are not rejected by the grid itself.
        /// </summary>
        private RDataGridView rdgvSMSParam;
        private ComboBoxExtended cmbSMSAPIType;
        private Label label76;
        private DataGridViewTextBoxColumn colSMSParamKey;
        private DataGridViewTextBoxColumn colSMSParamValue;
        private Label lblFinancialPeriod;
        private GroupBox gbDemoLicense;
        private TextBoxExtended txtDemoKey;
        private Label label41;
        private TextBoxExtended txtDemoID;
        private Label label42;
        private Label lblCustomAssembly;
        private ComboBoxExtended cmbCustomAssemblyList;
        private Label label43;
        private ComboBoxExtended cmbBarcodePatternType;
        private Label label44;
        private ComboBoxExtended cmbStockValuationMethod;
        private TextBox txtDraftTemplatePath;
        /// <summary>
        /// Shown when the FrontDesk module is enabled without a database chosen.
        /// </summary>
        private TabPage tpModules;
        /// <summary>
        /// When checked, the FrontDesk database combo must hold some text. The text itself is not
        /// checked any further here.
        /// </summary>
        private CheckBoxExtended chkModuleEnableFrontDesk;
        private CheckBoxExtended chkModuleEnableRestaurant;
        private CheckBoxExtended chkModuleEnableJobProcess;
        private CheckBoxExtended chkModuleEnablePOS;
        private TabControlExtended tabCtlDocumentSetting;
        private TabPage tbpDocSettingPurchaseOrder;
        private GroupBox gbDocPurcOrder;
        private TableLayoutPanelExtended tableLayoutPanel14;
        private ButtonExtended cmdPurchaseOrderVoucherTemplate;
        private Label label135;
        private TextBoxExtended txtPurchaseOrderVoucherTemplate;
        private NumericUpDown numudPurchaseOrderVoucherPrintCopy;
        private CheckBoxExtended chkPurchaseOrderVoucherCopySelection;
        private Label label130;
        private ComboBoxExtended cmbPurchaseOrderLedgerBalance;
        private Label label129;
        private ComboBoxExtended cmbPurchaseOrderTemplate;
        private CheckBoxExtended chkPurchaseOrderShowTotalQty;
        private CheckBoxExtended chkPurchaseOrderShowProductBalance;
        private TabPage tbpDocSettingPurchaseChallan;
        private TabPage tbpDocSettingPurchase;
        private GroupBox gbDocPurc;
        private CheckBoxExtended chkPurchaseUpdateMasterRateOnEdit;
        private CheckBoxExtended chkPurchaseUpdateMasterRateOnAdd;
        private TableLayoutPanelExtended tableLayoutPanel13;
        private ButtonExtended cmdPurchaseVoucherTemplate;
        private Label label127;
        private TextBoxExtended txtPurchaseVoucherTemplate;
        private Label label134;
        private NumericUpDown numudPurchaseVoucherPrintCopy;
        private CheckBoxExtended chkPurchaseVoucherCopySelection;
        private Label label58;
        private ComboBoxExtended cmbCreditPurchaseBillSource;
        private Label lblPurchaseCreditBillSource;
        private ComboBoxExtended cmbPurchaseLedgerBalance;
        private Label label101;
        private ComboBoxExtended cmbPurchaseTemplate;
        private CheckBoxExtended chkEnablePartyTagPurchaseDoc;
        private CheckBoxExtended chkMasterPurchaseRate;
        private CheckBoxExtended chkPurchaseShowInfoPanel;
        private CheckBoxExtended chkPurchaseShowTotalQty;
        private CheckBoxExtended chkPurchaseShowProductBalance;
        private CheckBoxExtended chkPurchaseAuditEnabled;
        private CheckBoxExtended chkMasterPurchaseDiscount;
        private CheckBoxExtended chkPurchaseAllowZeroValues;
        private CheckBoxExtended chkPurchaseBarcodePrintEnabled;
        private CheckBoxExtended chkDocLevelPurchaseLedger;
        private CheckBoxExtended chkDocLevelPurchaseAgent;
        private CheckBoxExtended chkDocLevelPurchaseLocation;
        private TabPage tbpDocSettingPurchaseReturn;
        private GroupBox gbDocPurcRtn;
        private TableLayoutPanelExtended tableLayoutPanel15;
        private ButtonExtended cmdPurchaseReturnVoucherTemplate;
        private Label label137;
        private TextBoxExtended txtPurchaseReturnVoucherTemplate;
        private Label label138;
        private NumericUpDown numudPurchaseReturnVoucherPrintCopy;
        private CheckBoxExtended chkPurchaseReturnVoucherCopySelection;
        private Label label60;
        private ComboBoxExtended cmbPurchaseReturnLedgerBalance;
        private Label label100;
        private ComboBoxExtended cmbPurchaseReturnTemplate;
        private CheckBoxExtended chkEnablePartyTagPurchaseRtnDoc;
        private CheckBoxExtended chkPurchaseReturnShowInfoPanel;
        private CheckBoxExtended chkPurchaseReturnShowTotalQty;
        private CheckBoxExtended chkPurchaseReturnShowProductBalance;
        private CheckBoxExtended chkPurchaseReturnAuditEnabled;
        private CheckBoxExtended chkPurchaseReturnAllowZeroValues;
        private CheckBoxExtended chkDocLevelPurchaseReturnLedger;
        private CheckBoxExtended chkDocLevelPurchaseReturnAgent;
        private CheckBoxExtended chkDocLevelPurchaseRetunLocation;
        private TabPage tbpDocSettingSaleOrder;
        private GroupBox gbDocSaleOrder;
        private TableLayoutPanelExtended tableLayoutPanel16;
        private ButtonExtended cmdSaleOrderVoucherTemplate;
        private Label label139;
        private TextBoxExtended txtSaleOrderVoucherTemplate;
        private Label label140;
        private NumericUpDown numudSaleOrderVoucherPrintCopy;
        private CheckBoxExtended chkSaleOrderVoucherCopySelection;
        private Label label122;
        private ComboBoxExtended cmbSaleOrderLedgerBalance;
        private Label label119;
        private ComboBoxExtended cmbSaleOrderTemplate;
        private CheckBoxExtended chkSaleOrderShowTotalQty;
        private CheckBoxExtended chkSaleOrderShowProductBalance;
        private TabPage tbpDocSettingSaleChallan;
        private TabPage tbpDocSettingSale;
        private GroupBox gbDocSale;
        private CheckBoxExtended chkSaleStockLevelAlertRowLevel;
        private CheckBoxExtended chkSaleEnableSettlement;
        private Label lblSaleSMSHint;
        private TextBoxExtended txtSaleSMSMessage;
        private CheckBoxExtended chkSaleSMSEnabled;
        private CheckBoxExtended chkSalePreventNegativeStockSave;
        private Label label40;
        private NumericUpDown numudSaleProductRowLimit;
        private Label lblLiquorLimitPerDocCaption;
        private ComboBoxExtended cmbCreditSaleBillSource;
        private Label lblSaleCreditBillSource;
        private ButtonExtended cmdSaleTermCondition;
        private ComboBoxExtended cmbSaleTemplate;
        private Label label103;
        private Label label62;
        private ComboBoxExtended cmbSaleLedgerBalance;
        private NumericUpDown numudSaleLiquorLimitLitter;
        private CheckBoxExtended chkSaleNegativeStockAlertRowLevel;
        private CheckBoxExtended chkSaleNegativeStockAlertDocLevel;
        private CheckBoxExtended chkEnablePartyTagSaleDoc;
        private CheckBoxExtended chkMasterSaleRate;
        private CheckBoxExtended chkSaleShowInfoPanel;
        private CheckBoxExtended chkSaleShowTotalQty;
        private CheckBoxExtended chkSaleShowProductBalance;
        private CheckBoxExtended chkSaleAuditEnabled;
        private CheckBoxExtended chkSaleEnableTender;
        private CheckBoxExtended chkListPrositiveStockables;
        private CheckBoxExtended chkEnableAdditionalParyData;
        private CheckBoxExtended chkMasterSaleDiscount;
        private CheckBoxExtended chkSaleAllowZeroValues;
        private CheckBoxExtended chkSaleBarcodeReadEnabled;
        private CheckBoxExtended chkDocLevelSaleLedger;
        private CheckBoxExtended chkDocLevelSaleAgent;
        private CheckBoxExtended chkDocLevelSaleLocation;
        private TabPage tbpDocSettingSaleReturn;
        private GroupBox gbDocSaleRtn;
        private Label label61;
        private ComboBoxExtended cmbSaleReturnLedgerBalance;
        private Label label104;
        private ComboBoxExtended cmbSaleReturnTemplate;
        private CheckBoxExtended chkEnablePartyTagSaleRtnDoc;
        private TableLayoutPanelExtended tlpSaleReturnMenuParam;
        private ButtonExtended cmdSaleReturnMemoTemplate;
        private Label label91;
        private TextBoxExtended txtSaleReturnMemoTemplate;
        private Label label92;
        private NumericUpDown numudSaleReturnMemoPrintCopy;
        private CheckBoxExtended chkSaleReturnMemoPromptCopySelection;
        private CheckBoxExtended chkSaleReturnShowInfoPanel;
        private CheckBoxExtended chkSaleReturnShowTotalQty;
        private CheckBoxExtended chkSaleReturnShowProductBalance;
        private CheckBoxExtended chkSaleReturnAuditEnabled;
        private CheckBoxExtended chkSaleReturnAllowZeroValues;
        private CheckBoxExtended chkDocLevelSaleReturnLedger;
        private CheckBoxExtended chkDocLevelSaleReturnAgent;
        private CheckBoxExtended chkDocLevelSaleReturnLocation;
        private TabPage tbpDocSettingCashBook;
        private GroupBox gbDocCashBook;
        private Label label63;
        private ComboBoxExtended cmbCashBookLedgerBalance;
        private TableLayoutPanelExtended tlpCashBookMemoTemplate;
        private CheckBoxExtended chkCashMemoCopySelection;
        private ButtonExtended cmdDebitVoucherTemplate;
        private Label label83;
        private TextBoxExtended txtDebitVoucherTemplate;
        private Label label82;
        private ButtonExtended cmdCashMemoTemplate;
        private TextBoxExtended txtCashMemoTemplate;
        private Label label81;
        private NumericUpDown numudCashMemoPrintCopy;
        private CheckBoxExtended chkCashBookAuditEnabled;
        private CheckBoxExtended chkCashBookAllowZeroValues;
        private TabPage tbpDocSettingJournal;
        private GroupBox gbDocJournal;
        private TableLayoutPanelExtended tableLayoutPanel17;
        private ButtonExtended cmdJournalVoucherTemplate;
        private Label label141;
        private TextBoxExtended txtJournalVoucherTemplate;
        private Label label142;
        private NumericUpDown numudJournalVoucherPrintCopy;
        private CheckBoxExtended chkJournalVoucherCopySelection;
        private Label label59;
        private ComboBoxExtended cmbJournalVoucherLedgerBalance;
        private CheckBoxExtended chkJournalVoucherAuditEnabled;
        private CheckBoxExtended chkJournalVoucherAllowZeroValues;
        private TabPage tbpDocSettingJobReceive;
        private GroupBox gbDocOrderReceive;
        private CheckBoxExtended chkAutoProcessOrderReciveWithoutFormula;
        private NumericUpDown numudMaxDayDelivery;
        private Label label22;
        private TableLayoutPanelExtended tlpOrderReceiptTemplate;
        private CheckBoxExtended chkOrderReceiptCopySelection;
        private NumericUpDown numudOrderProcessPrintCopy;
        private Label label125;
        private Label label159;
        private NumericUpDown numudOrderReceiptPrintCopy;
        private ButtonExtended cmdOrderReceiptTemplate;
        private TextBoxExtended txtOrderReceiptTemplate;
        private Label label88;
        private ButtonExtended cmdOrderProcessTemplate;
        private TextBoxExtended txtOrderProcessTemplate;
        private Label label106;
        private ButtonExtended cmdOrderTermCondition;
        private CheckBoxExtended chkOrderProcessShowProductBalance;
        private CheckBoxExtended chkOrderReceiveShowProductBalance;
        private CheckBoxExtended chkOrderReceiveIncreaseStock;
        private TabPage tbpDocSettingIssue;
        private GroupBox gbDocIssueVoucher;
        private TableLayoutPanelExtended tableLayoutPanel18;
        private ButtonExtended cmdIssueVoucherTemplate;
        private Label label143;
        private TextBoxExtended txtIssueVoucherTemplate;
        private Label label144;
        private NumericUpDown numudIssueVoucherPrintCopy;
        private CheckBoxExtended chkIssueVoucherCopySelection;
        private Label label85;
        private ComboBoxExtended cmbIssueVoucherLedgerBalance;
        private CheckBoxExtended chkIssueVoucherNegativeStockAlertRowLevel;
        private CheckBoxExtended chkIssueVoucherNegativeStockAlertDocLevel;
        private CheckBoxExtended chkIssueVoucherShowProductBalance;
        private CheckBoxExtended chkIssueVoucherAllowZeroValues;
        private TabPage tbpDocSettingProdConsumption;
        private GroupBox gbDocProductionConsumption;
        private TableLayoutPanelExtended tableLayoutPanel19;
        private ButtonExtended cmdProdConTemplate;
        private Label label145;
        private TextBoxExtended txtProdConTemplate;
        private Label label146;
        private NumericUpDown numudProdConPrintCopy;
        private CheckBoxExtended chkProdConCopySelection;
        private CheckBoxExtended chkProductionConsumptionNegativeStockAlertRowLevel;
        private CheckBoxExtended chkProductionConsumptionNegativeStockAlertDocLevel;
        private CheckBoxExtended chkProductionConsumptionShowProductBalance;
        private CheckBoxExtended chkProductionConsumptionShowInfoPanel;
        private TabPage tbpDocSettingInterStock;
        private GroupBox gbDocInterStock;
        private TextBoxExtended txtInterStockDocSeries;
        private Label lblInterStockSeries;
        private CheckBoxExtended chkInterStockShowTotalQty;
        private Label label147;
        private Label label156;
        private NumericUpDown numudInterStockVoucherPrintCopy;
        private CheckBoxExtended chkInterStockVoucherCopySelection;
        private CheckBoxExtended chkInterStockNegativeStockAlertRowLevel;
        private CheckBoxExtended chkInterStockNegativeStockAlertDocLevel;
        private CheckBoxExtended chkInsterStockShowProductBalance;
        private CheckBoxExtended chkInterStockShowInfoPanel;
        private CheckBoxExtended chkPurchaseEnableRoundOff;
        private CheckBoxExtended chkPurchaseReturnEnableRoundOff;
        private CheckBoxExtended chkSaleEnableRoundOff;
        private CheckBoxExtended chkSaleReturnEnableRoundOff;
        private Label label45;
        /// <summary>
        /// Items are read as MyItem, and a missing selection fails validation before the province
        /// is checked. An item with MyLong equal to 1 turns on two more checks: the province must
        /// have a MyLong of at least 1, and tax type index 0 is refused for financial years that
        /// begin too early.
        /// </summary>
        private ComboBoxExtended cmbCountry;
        private TextBoxExtended txtUINNo;
        /// <summary>
        /// An empty box skips all GSTIN checks. Otherwise GenUtil.ValidateGSTIN must pass, and its
        /// error text is shown, before the first two characters are compared with the province's
        /// GovtID.
        /// </summary>
        private TextBoxExtended txtGSTNo;
        private Label label55;
        private Label label54;
        private Label label46;
        /// <summary>
        /// This is one of the voucher lookup combo boxes. It selects a ledger rather than free
        /// text, so its value comes from a list.
        /// </summary>
        private VComboBox vcmbRoundOffLedger;
        private Label label90;
        private CheckBoxExtended chkSaleEnableOverallCashDiscount;
        private TableLayoutPanelExtended tableLayoutPanelExtended19;
        private TableLayoutPanelExtended tableLayoutPanelExtended20;
        private TableLayoutPanelExtended tableLayoutPanelExtended7;
        private TableLayoutPanelExtended tableLayoutPanelExtended8;
        private TableLayoutPanelExtended tableLayoutPanelExtended9;
        private TableLayoutPanelExtended tableLayoutPanelExtended11;
        private TableLayoutPanelExtended tableLayoutPanelExtended12;
        private TableLayoutPanelExtended tableLayoutPanelExtended13;
        private TableLayoutPanelExtended tableLayoutPanelExtended14;
        private TableLayoutPanelExtended tableLayoutPanelExtended15;
        private TableLayoutPanelExtended tableLayoutPanelExtended16;
        private TableLayoutPanelExtended tableLayoutPanelExtended17;
        private TableLayoutPanelExtended tableLayoutPanelExtended18;
        private CheckBoxExtended chkOrderProcessCopySelection;
        private TableLayoutPanelExtended tableLayoutPanelExtended21;
        private TableLayoutPanelExtended tableLayoutPanelExtended22;
        private TabPage tbpDocSettingJobProcess;
        private GroupBox gbDocOrderProcess;
        private TableLayoutPanelExtended tableLayoutPanel20;
        private ButtonExtended cmdInterStockVoucherTemplate;
        private TextBoxExtended txtInterStockVoucherTemplate;
        private Label label136;
        private TableLayoutPanelExtended tableLayoutPanelExtended24;
        private TableLayoutPanelExtended tableLayoutPanelExtended25;
        private TableLayoutPanelExtended tableLayoutPanelExtended26;
        private TableLayoutPanelExtended tableLayoutPanelExtended27;
        private TableLayoutPanelExtended tableLayoutPanelExtended23;
        private GroupBox groupBox4;
        private TableLayoutPanelExtended tableLayoutPanelExtended29;
        private TableLayoutPanelExtended tableLayoutPanelExtended28;
        private TabPage tbpDocSettingCommon;
        private GroupBox groupBox8;
        private TableLayoutPanelExtended tableLayoutPanelExtended30;
        private Label label108;
        private NumericUpDown numudDocRemarksCacheSize;
        private TabPage tbpBatchCommon;
        private TableLayoutPanelExtended tlpCommonBatchSetting;
        private PanelExtended panelExtended1;
        private TableLayoutPanelExtended tableLayoutPanelExtended31;
        private TabPage tpEmailSMS;
        private GroupBox groupBox2;
        private Label label75;
        private TextBoxExtended txtSaleRefNoFormat;
        private TableLayoutPanelExtended tableLayoutPanelExtended32;
        private TableLayoutPanelExtended tableLayoutPanelExtended2;
        private TableLayoutPanelExtended tlpDraftBarcodeDataParam;
        private GroupBox groupBox13;
        /// <summary>
        /// Copied into BatchLevelMRP. It is independent of the batch rate box beside it.
        /// </summary>
        private CheckBoxExtended chkBatchLevelMRP;
        /// <summary>
        /// Copied into BatchLevelRate without validation.
        /// </summary>
        private CheckBoxExtended chkBatchLevelRate;
        private Label label89;
        /// <summary>
        /// Its SelectedIndex is stored directly as ProductBatchInputDialogID, so the stored ID is
        /// the item's position in the list, and -1 when nothing is selected.
        /// </summary>
        private ComboBoxExtended cmbBatchInputDialog;
        private LinkLabelExtended lnkCustomizeDocumentFieldLabel;
        private TableLayoutPanelExtended tableLayoutPanelExtended10;
        private LinkLabelExtended lnkGSTLedgerSetup;
        private VComboBox vcmbDefaultSaleLedger;
        private VComboBox vcmbDefaultPurcLedger;
        private Label label25;
        private Label label56;
        private TabPage tbpDocSettingDebitNote;
        private TabPage tbpDocSettingCreditNote;
        private GroupBox gbDocDebitNote;
        private TableLayoutPanelExtended tableLayoutPanelExtended33;
        private Label label57;
        private TableLayoutPanelExtended tableLayoutPanelExtended34;
        private ButtonExtended cmdDebitNoteTemplate;
        private TextBoxExtended txtDebitNoteTemplate;
        private Label label64;
        private CheckBoxExtended chkDebitNoteCopySelection;
        private NumericUpDown numudDebitNotePrintCopy;
        private ComboBoxExtended cmbDebitNoteLedgerBalance;
        private CheckBoxExtended chkDebitNoteAllowZeroValues;
        private Label label87;
        private CheckBoxExtended chkDebitNoteAuditEnabled;
        private GroupBox gbDocCreditNote;
        private TableLayoutPanelExtended tableLayoutPanelExtended35;
        private Label label102;
        private TableLayoutPanelExtended tableLayoutPanelExtended36;
        private ButtonExtended cmdCreditNoteTemplate;
        private TextBoxExtended txtCreditNoteTemplate;
        private Label label105;
        private CheckBoxExtended chkCreditNoteCopySelection;
        private NumericUpDown numudCreditNotePrintCopy;
        private ComboBoxExtended cmbCreditNoteLedgerBalance;
        private CheckBoxExtended chkCreditNoteAllowZeroValues;
        private Label label107;
        private CheckBoxExtended chkCreditNoteAuditEnabled;
        private CheckBoxExtended chkIncludeProduction;
        private ComboBoxExtended cmbTaxScheme;
        /// <summary>
        /// Only index 0 is checked, by position rather than by item value. It is refused when the
        /// country item has MyLong 1 and the cached financial year starts before 1 April 2017.
        /// Reordering the items changes which choice is blocked.
        /// </summary>
        private ComboBoxExtended cmbTaxType;
        private GroupBox gbFrontDeskLink;
        private TextBoxExtended txtFrontDeskDBVersion;
        private Label label132;
        /// <summary>
        /// Only its Text length is tested, and only while the FrontDesk module box is checked. An
        /// empty text then fails validation on the Modules page.
        /// </summary>
        private VComboBox vcmbFrontDeskDB;
        private Label label131;
        private GroupBox groupBox10;
        private CheckBoxExtended chkEnableCostCenter;
        private GroupBox groupBox15;
        private TableLayoutPanelExtended tableLayoutPanelExtended37;
        private Label label109;
        private Label label111;
        private Label label113;
        private TextBoxExtended txtMICRCode1;
        private TextBoxExtended txtBankName1;
        private TextBoxExtended txtBranchName1;
        private TextBoxExtended txtIFSCCode1;
        private Label label114;
        private Label label115;
        private TextBoxExtended txtBankACNo1;
        private GroupBox groupBox16;
        private TableLayoutPanelExtended tableLayoutPanelExtended38;
        private Label label110;
        private Label label112;
        private Label label116;
        private TextBoxExtended txtMICRCode2;
        private TextBoxExtended txtBankName2;
        private TextBoxExtended txtBranchName2;
        private TextBoxExtended txtIFSCCode2;
        private Label label118;
        private Label label128;
        private TextBoxExtended txtBankACNo2;
        private CheckBoxExtended chkPurchaseAutoTaxComposite;
        private GroupBox gbEmailSetting;
        private TableLayoutPanelExtended tableLayoutPanelExtended1;
        private Label label23;
        private TableLayoutPanelExtended tlpBaseEmailSMS;
        private TextBoxExtended txtEmailAttachmentServerPath;
        private Label lblSaleEmailHint;
        private CheckBoxExtended chkSaleEmailEnabled;
        private LinkLabelExtended lnkSaleEmailMessage;
        private Label lblSaleEmailSubjectHeading;
        private TextBoxExtended txtSaleEmailSubject;
        private CheckBoxExtended chkDebitNoteDocAgent;
        private CheckBoxExtended chkCreditNoteDocAgent;
        private CheckBoxExtended chkCashBookEnableAgent;
        private Label label26;
        private TextBoxExtended txtPurchaseRefNoFormat;
        private Label label29;
        private TextBoxExtended txtPurchaseReturnRefNoFormat;
        private Label label27;
        private TextBoxExtended txtSaleReturnRefNoFormat;
        private Label label30;
        private TextBoxExtended txtDebitNoteRefNoFormat;
        private Label label31;
        private TextBoxExtended txtCreditNoteRefNoFormat;
        private CheckBoxExtended chkPurchaseEnablePartyAdjustment;
        private CheckBoxExtended chkPurchaseReturnEnablePartyAdjustment;
        private CheckBoxExtended chkSaleEnablePartyAdjustment;
        private CheckBoxExtended chkSaleReturnEnablePartyAdjustment;
        private CheckBoxExtended chkCashBookEnablePartyAdjustment;
        private CheckBoxExtended chkJournalVoucherEnablePartyAdjustment;
        private CheckBoxExtended chkDebitNoteEnablePartyAdjustment;
        private CheckBoxExtended chkCreditNoteEnablePartyAdjustment;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only when Dispose is called from code, not from the
            // finalizer. Managed components may be touched only in that case.
            if (disposing && (this.components != null))
            {
                // Disposing the container also disposes every component that was added to it.
                this.components.Dispose();
            }
            // The base call must always run, whatever the flag, so that the form's own handle and
            // controls are released.
            base.Dispose(disposing);
        }
        #endregion

    }
}
