/*
 * Sets up a purchase document form by filling its state from company settings, the current user's
 * privileges and batch field settings. The fields hold several kinds of state: column index
 * holders for the form's grids, setting-driven flags, privilege flags, additional batch field
 * counts and formulas, cache SQL strings and tables, search filters, child dialogs and designer
 * controls. The main constructor has to call InitializeComponent before anything else, because
 * every later step reads or changes a designer control. After that it applies captions,
 * privileges, the single-document choice, quantity formulas, batch field formulas and GST
 * indicator visibility. The parameterless constructor only forwards to the main one with id 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;


namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc : FormExtended
    {
        /// <summary>
        /// PDC: Product Details DataGridColumns Index
        /// DTC: Discount / Tax DataGridColumns Index
        /// TDC: Term Details DataGridColumns Index
        /// </summary>
        private ProductDetailsGridColIndex PDC;
        private DiscTaxGridColIndex DTC;
        private TermGridColIndex TDC;
        /// <summary>
        /// Typed as JournalGridColIndex; it sits beside the three index holders in the summary
        /// above, but that summary does not cover it.
        /// </summary>
        private JournalGridColIndex JDC;


        /// <summary>
        /// Field initializers run before the constructor body, so this array is filled before
        /// InitializeComponent runs, whichever constructor is used.
        /// </summary>
        private string[] _sArrDiscountBases = DiscountCalculationBases.GetBases;
        /// <summary>
        /// The GST setting is read once, when the form is created, to pick the tax bases. If the
        /// company setting changes later, this instance keeps the array it was built with unless
        /// other code assigns it again.
        /// </summary>
        private string[] _sArrTaxBases = TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled);

        /// <summary>
        /// Neither constructor assigns these document behaviour flags, so each stays false until
        /// other code sets it.
        /// </summary>
        private bool _bolDocumentBatchEnabled;
        private bool _bolBatchLevelRate;
        private bool _bolBatchLevelMRP;
        private bool _bolDoNotReloadProductCacheValue;
        private bool _bolInclusiveTaxDocument;
        private bool _bolDisableRefreshDGVProduct;

        /// <summary>
        /// Document-level option flags; the constructor does not touch them, so they start as
        /// false.
        /// </summary>
        private bool _bolDocLevelLedgerEnabled;
        private bool _bolPartyTagEnabled;
        private bool _bolDocLevelLocation;
        private bool _bolDocLevelAgent;

        /// <summary>
        /// Set only in the constructor: true when a positive document id was passed, false for 0 or
        /// a negative id.
        /// </summary>
        private bool _bolSingleDocMode;

        /// <summary>
        /// Display flags that start false, because the constructor does not set them.
        /// </summary>
        private bool _bolShowQtyTotal;
        private bool _bolShowInfoPanel;
        private bool _bolShowProductBalance;

        /// <summary>
        /// The constructor does not allocate these arrays, so they are null until assigned
        /// elsewhere; code that indexes them must run after that assignment.
        /// </summary>
        private bool[] _bolArrProductColSkip;
        private bool[] _bolArrTabPageSkip;

        private bool _bolPOSDiscountSchemeEnabled;
        private bool _bolTaxApplicationEnabled;
        /// <summary>
        /// Starts at 0 because no constructor step assigns it.
        /// </summary>
        private long _iRoundOffLedgerID;

        /// <summary>
        /// The RCM checkbox is shown only when GST is enabled and the tax scheme is not composite.
        /// Both values here keep their defaults (0 and false) until set elsewhere.
        /// </summary>
        private long _iRCMPayableLedgerID;
        private bool _bolRCMApplicable;

        /// <summary>
        /// Left false by the constructor.
        /// </summary>
        private bool _bolLoadGSTRule;

        // user privilege
        private bool _bolDateChangePrivilegeAvailable;
        /// <summary>
        /// All of these are read once from the current user in the constructor. Only add, edit and
        /// delete are also forced off in read-only mode; the date, rate, discount, tax and term
        /// change privileges come straight from the user.
        /// </summary>
        private bool _bolRateChangePrivilegeAvailable;
        private bool _bolDiscountChangePrivilegeAvailable;
        private bool _bolTaxChangePrivilegeAvailable;
        private bool _bolTermChangePrivilegeAvailable;
        private bool _bolAddPrivilegeAvailable;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;

        //additional batch counts
        private int _iMasterTxtCount;
        /// <summary>
        /// Copied from company settings in the constructor. The transaction number count also sets
        /// the length of _sarrTranNumFormula.
        /// </summary>
        private int _iMasterNumCount;
        private int _iTranTxtCount;
        private int _iTranNumCount;

        /// <summary>
        /// The second field keeps the id passed to the constructor, which is 0 when the
        /// parameterless constructor is used.
        /// </summary>
        private long _iLastUsedDocLedgerID;
        private long _iSingleModeDocID;

        /// <summary>
        /// Both fields start at 0, because the constructor does not assign them.
        /// </summary>
        private long _iAdditionalDataTemplateID;

        private double _dGridTermTotal;

        /// <summary>
        /// Null until assigned; a first comparison against either field compares against null.
        /// </summary>
        private string _sLastRefNoCheckedForExistence;
        private string _sLastPartyIDCheckedForExistence;

        //cache control sql
        private string _sqlMainLedgerCache;
        /// <summary>
        /// None of the cache SQL strings is assigned in the constructor, so each is null at first.
        /// </summary>
        private string _sqlPartyLedgerCache;
        private string _sqlPartyTagCache;
        private string _sqlAgentCache;
        private string _sqlLocationCache;
        private string _sqlDiscountLedgerCache;
        private string _sqlTaxTypeCache;
        private string _sqlTaxLedgerCache;
        private string _sqlTermLedgerCache;

        /// <summary>
        /// Null until other code sets it.
        /// </summary>
        private string _sqlProductCacheFilter;

        //cache table
        private DataTable _dtMainLedgerCache;
        /// <summary>
        /// Cache tables begin as null; the term ledger cache table is declared further down, among
        /// the dialog fields.
        /// </summary>
        private DataTable _dtPartyLedgerCache;
        private DataTable _dtPartyTagCache;

        // Store Additional Batch Formula
        private string[] _sarrTranNumFormula;

        // Store Quantity formula after Evaluation
        private string _sQuantityFieldFormula;
        /// <summary>
        /// Both quantity formulas come from BatchRawSetting in the constructor, before any grid
        /// editing can happen.
        /// </summary>
        private string _sThirdQtyFieldFormula;

        // Current Document Search's Param
        private DocSearchFilter _docSearchFilterShowDocNo;
        /// <summary>
        /// The search filter fields are not created in the constructor and are null until assigned.
        /// </summary>
        private DocSearchFilter _docSearchFilterDocDate;

        private DocSearchFilter _docSearchFilterDocParty;

        private DocSearchFilter _docSearchFilterDocRefNo;
        private DocSearchFilter _docSearchFilterDocAmountAboveOrEqual;


        // Form Based Variable
        private ProductBatchDialogParentForm _frmProdBatchDlg;
        /// <summary>
        /// The constructor does not create these child dialogs, so each field is null until other
        /// code builds it.
        /// </summary>
        private DocumentSearch _frmDocSearch;
        private NumberSelectionDialog _frmPrintCopy;
        private DiscountDialog _frmDiscDialog;
        private TaxDialog _frmTaxDialog;
        private OrderProductSelectionDialog _frmOrderProdSelDlg;
        private PartyAdjustmentDialog _frmPartyAdj;
        /// <summary>
        /// Declared here among the dialogs but it is a cache table; it starts as null like the
        /// other cache tables.
        /// </summary>
        private DataTable _dtTermLedgerCache;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private System.Windows.Forms.AutoCompleteStringCollection _acscRemarks;

        // Document's Theme
        private IDocumentTheme _theme;

        //Ledger Balance Display
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;

        /// <summary>
        /// Null until assigned; the constructor does not load the product cache.
        /// </summary>
        private ProductCacheWithLocationBalance _productCache;

        // form's process mode
        private FormMode _fmCurrentFormMode;

        /// <summary>
        /// Keeps its default enum value until assigned.
        /// </summary>
        private DocumentType _doctypeCreditBillSource;

        // form controls
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer control fields. The constructor uses them only after InitializeComponent, so
        /// they are expected to be assigned by that call and are null before it.
        /// </summary>
        private WELMERIO.Controls.Extended.PanelExtended panButtom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpInfoBalance;
        private System.Windows.Forms.Label lblTermTotalAmount;
        private System.Windows.Forms.Label lblTermTotal;
        private System.Windows.Forms.Label lblDiscountTotalAmount;
        private System.Windows.Forms.Label lblDiscountTotal;
        private System.Windows.Forms.Label lblProdValueTotalCaption;
        private System.Windows.Forms.Label lblProdValueTotal;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopButtons;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private System.Windows.Forms.Label lblTopInfo;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoFirst;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoPrev;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoNext;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoLast;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdFindTran;
        private WELMERIO.Controls.Extended.ButtonExtended cmdEdit;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAdd;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopInputs;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblRefNo;
        private System.Windows.Forms.Label lblDocNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDocNo;
        private System.Windows.Forms.Label lblDocDate;
        private System.Windows.Forms.Label lblRefDate;
        private System.Windows.Forms.Label lblRemarks;
        private WELMERIO.Controls.Extended.TextBoxExtended txtRemarks;
        private System.Windows.Forms.Label lblPartyLedger;
        private WELMERIO.Controls.Extended.TextBoxExtended txtRefNo;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbLocation;
        private WELMERIO.Controls.Custom.RComboBox rcmbPartyTag;
        private System.Windows.Forms.TabControl tabControl;
        private WELMERIO.Controls.Custom.RComboBox rcmbProducts;
        private WELMERIO.Controls.Extended.RDataGridView dgvProducts;
        private WELMERIO.Controls.Custom.RComboBox rcmbTDLedger;
        private WELMERIO.Controls.Extended.RDataGridView dgvTermDetails;
        private System.Windows.Forms.ContextMenuStrip ctxmnuProductDGV;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVInsertRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVDelRow;
        private System.Windows.Forms.Label lblNavigation;
        private System.Windows.Forms.Label lblTaxTotal;
        private System.Windows.Forms.Label lblTaxTotalAmount;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpRefDate;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDocDate;
        private System.Windows.Forms.Label lblDocLedger;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbAgent;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label lblPartyTag;
        private WELMERIO.Controls.Custom.RComboBox rcmbPartyLedger;
        private WELMERIO.Controls.Custom.RComboBox rcmbDocumentLedger;
        private System.Windows.Forms.ToolTip tooltipForm;
        private System.Windows.Forms.ContextMenuStrip ctxmnuTermDGV;
        private System.Windows.Forms.ToolStripMenuItem tsmiTermDGVInsertRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiTermDGVDelRow;
        private System.Windows.Forms.ToolStripSeparator tsmiProdDGVSep1;
        private System.Windows.Forms.TabPage tbpDiscTax;
        private System.Windows.Forms.TabPage tbpProductDetails;
        private System.Windows.Forms.TabPage tbpTermDetails;
        private WELMERIO.Controls.Extended.RDataGridView dgvDiscountTax;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpNetBal;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkConfirmation;
        private System.Windows.Forms.Label lblNetBalance;
        private System.Windows.Forms.Label lblNetBalanceAmount;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private System.Windows.Forms.Label lblDocUID;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSavePrint;
        private System.Windows.Forms.GroupBox gbRoundOff;
        private System.Windows.Forms.Label lblRoundOffLedger;
        private System.Windows.Forms.Label lblRoundOffLedgerCaption;
        private WELMERIO.Controls.Extended.NumberBox numRoundOffAmount;
        private System.Windows.Forms.Label lblRoundOffAmount;
        private System.Windows.Forms.TabPage tbpJournal;
        private WELMERIO.Controls.Extended.RDataGridView dgvJournalView;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVExport;
        private System.Windows.Forms.ToolStripSeparator tsmiProdDGVSep2;
        private System.Windows.Forms.ToolStripSeparator tsmiTermDGVSep1;
        private System.Windows.Forms.ToolStripMenuItem tsmiTermDGVExport;
        private System.Windows.Forms.ContextMenuStrip ctxmnuExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiOtherDGVExport;
        /// <summary>
        /// Shows the tax inclusive or exclusive state.
        /// </summary>
        private System.Windows.Forms.Label lblTaxInclusiveExclusiveIndicator;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.Timer tmrActivateForm;
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        private WELMERIO.Controls.Custom.LoaderProgress ldrProgress;
        private System.ComponentModel.BackgroundWorker bgwLoadControlData;
        private System.ComponentModel.BackgroundWorker bgwSaveNewDoc;
        private System.ComponentModel.BackgroundWorker bgwUpdateDoc;
        private System.ComponentModel.BackgroundWorker bgwDeleteDoc;
        private System.Windows.Forms.Label lblQtyTotalCaption;
        private System.Windows.Forms.Label lblQtyTotal;
        private System.ComponentModel.BackgroundWorker bgwWinModeBarcodePrint;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private System.Windows.Forms.GroupBox gbInfoPanel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdInfoPanelController;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpInfoPan;
        private System.Windows.Forms.Label lblInfoProdNameLabel;
        private System.Windows.Forms.Label lblInfoProdNameVal;
        private System.Windows.Forms.Label lblInfoStoreLevel;
        private System.Windows.Forms.Label lblInfoStoreVal;
        private System.Windows.Forms.Label lblInfoGroupNameLabel;
        private System.Windows.Forms.Label lblInfoGroupVal;
        private System.Windows.Forms.Label lblInfoCategoryNameLabel;
        private System.Windows.Forms.Label lblInfoCategoryVal;
        private System.Windows.Forms.DataGridView dgvBatchInfo;
        private System.ComponentModel.BackgroundWorker bgwProductBalByLocation;
        private WELMERIO.Controls.Extended.ButtonExtended cmdReprintVoucher;
        private System.ComponentModel.BackgroundWorker bgwCheckSimilarDocExist;
        private System.Windows.Forms.Label lblDueDate;
        private WELMERIO.Controls.Extended.TextBoxExtended txtTaxFormType;
        private System.Windows.Forms.Label lblTaxFormType;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDueDate;
        private System.Windows.Forms.TabPage tbpAdditional;
        private WELMERIO.Controls.Extended.DataGridViewFormInput dgvfiAdditionalData;
        private WELMERIO.Controls.Extended.PanelExtended panBanner;
        /// <summary>
        /// Column objects of the discount/tax grid.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscTaxSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscTaxPercent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscTaxPlusMinus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscTaxAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscTaxLedger;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscTaxDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDiscHeightAdj;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdGridColVisibleSkipSetting;
        private System.Windows.Forms.ContextMenuStrip ctxmnuTab;
        private System.Windows.Forms.ToolStripMenuItem tsmiTabSkipSetting;
        private System.Windows.Forms.Timer tmrReselectRowBarcode;
        private System.Windows.Forms.Button cmdImportRecord;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAddOption;
        private System.Windows.Forms.ContextMenuStrip ctxmnuAddOptions;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyCurrentDocument;
        private WELMERIO.Controls.Extended.ButtonExtended cmdVoucherPrintPreview;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopBarBase;
        private System.Windows.Forms.Label lblDocIDDisplay;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private System.Windows.Forms.Label lblUpdatePartyGSTIN;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Label lblPointOfSupply;
        private WELMERIO.Controls.Extended.ButtonExtended cmdExportAsExcelDoc;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRCMApplicable;
        private System.Windows.Forms.GroupBox gbRCMProvision;
        private System.Windows.Forms.Label lblRCMProvisionLedger;
        private System.Windows.Forms.Label label2;
        private WELMERIO.Controls.Extended.NumberBox numRCMAmount;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Column objects of the term details grid.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colTDSL;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTDSign;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTDPercent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTDAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTDLedger;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTDDesc;
        /// <summary>
        /// Column objects of the journal grid.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colSLJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedgerJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrCrJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDrJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescriptionJournal;
        private System.Windows.Forms.DataGridViewComboBoxColumn colHeightAdjJournal;
        /// <summary>
        /// Product grid columns. The constructor overwrites the header text of colAgent and
        /// colLocation with company captions, replacing whatever the designer set.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewComboBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcodeSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMRP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewComboBoxColumn colUnitQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQtyAdj;
        private System.Windows.Forms.DataGridViewComboBoxColumn colUnitAdj;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcodeQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCashDiscPercent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCashDiscAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscountAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTaxable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNetAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn colAgent;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDocLedger;
        private System.Windows.Forms.Label lblTaxSchemeComposite;

        /// <summary>
        /// A positive iDocID switches on single document mode. For example, PurchaseDoc(42) stores
        /// 42 and sets _bolSingleDocMode to true, while PurchaseDoc(0) or PurchaseDoc(-5) leaves it
        /// false. Either way the form starts in ReadRecord mode.
        /// </summary>
        public PurchaseDoc(long iDocID)
        {
            // Has to run first. Every later line sets a property on a designer control, and those
            // fields would be null if this call came later.
            InitializeComponent();

            // document field captions from company setting
            lblPartyTag.Text = CachedCompanySetting.Default.DocFieldPartyTagLabel;
            // The top input label and the matching grid column header get the same company
            // caption, so the header agrees with the label for agent and location.
            lblAgent.Text = CachedCompanySetting.Default.DocFieldAgentLabel;
            colAgent.HeaderText = CachedCompanySetting.Default.DocFieldAgentLabel;
            lblLocation.Text = CachedCompanySetting.Default.DocFieldLocationLabel;
            colLocation.HeaderText = CachedCompanySetting.Default.DocFieldLocationLabel;

            // user privilege
            UserPrivilege currentUser = Program.CurrentUser;
            // Hands the user's base purchase document privilege to EnableDisableDocument before
            // the finer privileges are read.
            EnableDisableDocument(currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc));

            // These five privileges are not combined with the read-only flag, so in read-only mode
            // they still reflect the user's rights.
            _bolDateChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocDateChange);
            _bolRateChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocRateChange);
            _bolDiscountChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocDiscountChange);
            _bolTaxChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocTaxChange);
            _bolTermChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocTermChange);

            // add / edit / delete are never available in read-only mode
            _bolAddPrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocAdd) && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocEdit) && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocDelete) && !Program.IsProgramReadOnly;

            // In read-only mode the four buttons are hidden and disabled whatever the privileges
            // say. Otherwise cmdAddOption follows the add privilege together with cmdAdd, and edit
            // and delete each follow their own privilege.
            if (Program.IsProgramReadOnly)
            {
                FormUtil.SetEnableVisible(false, new Control[] { cmdAdd, cmdAddOption, cmdEdit, cmdDelete });
            }
            else
            {
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, new Control[] { cmdAdd, cmdAddOption });
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, new Control[] { cmdEdit });
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, new Control[] { cmdDelete });
            }

            // Attaches the handler for CellValueNeeded on the product combo's grid; the grid
            // raises this event when it asks for a cell value it does not store, such as in
            // virtual mode.
            rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(rcmbProducts_DataGridsObject_CellValueNeeded);

            // single document mode when a document id is given
            _iSingleModeDocID = iDocID;
            // The comparison is strictly greater than zero, so 0, the value passed by the
            // parameterless constructor, never turns on single document mode.
            _bolSingleDocMode = iDocID > 0;
            _fmCurrentFormMode = FormMode.ReadRecord;

            // quantity formulas
            _sQuantityFieldFormula = BatchRawSetting.GetTranQtyFieldFormula();
            _sThirdQtyFieldFormula = BatchRawSetting.GetThirdQtyFieldFormula();

            // additional batch field counts and formulas
            _iMasterTxtCount = CachedCompanySetting.Default.AdditionalBatchMasterTextFieldCount;
            _iMasterNumCount = CachedCompanySetting.Default.AdditionalBatchMasterNumberFieldCount;
            _iTranTxtCount = CachedCompanySetting.Default.AdditionalBatchTranTextFieldCount;
            _iTranNumCount = CachedCompanySetting.Default.AdditionalBatchTranNumberFieldCount;

            // The array is sized to the number field count, and the loop walks the 1-based field
            // numbers into 0-based slots. For example, a count of 3 stores the formulas of fields
            // 1, 2 and 3 in slots 0, 1 and 2. A count of 0 gives an empty array and the loop does
            // not run, while a negative count would make the allocation throw.
            _sarrTranNumFormula = new string[_iTranNumCount];
            for (int iFieldNo = 1; iFieldNo <= _iTranNumCount; iFieldNo++)
            {
                _sarrTranNumFormula[iFieldNo - 1] = BatchRawSetting.GetAdditionalBatchTranNumberFieldFormula(iFieldNo);
            }

            // GST indicators
            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
            DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

            // The GST flag decides whether the invoice type and point of supply labels are
            // visible. The RCM checkbox on the next statement also needs the tax scheme to be
            // non-composite before it is shown.
            bool bolGSTEnabled = CachedCompanySetting.Default.IsGSTEnabled;
            lblInvoiceType.Visible = bolGSTEnabled;
            lblPointOfSupply.Visible = bolGSTEnabled;
            ((Control)chkRCMApplicable).Visible = bolGSTEnabled && !CachedCompanySetting.Default.IsTaxSchemeComposite;
        }

        /// <summary>
        /// Forwards to the main constructor with 0, so single document mode stays off,
        /// _iSingleModeDocID is 0, and all setup runs in that constructor.
        /// </summary>
        public PurchaseDoc() : this(0)
        {
        }
    }
}
