/*
 * A Windows Forms editor for purchase return documents, holding the grids, dialogs, cached lookup
 * data and setting flags that the document screen works from. The constructor runs in a fixed
 * order. It builds the designer controls, applies caption text from company settings and reads the
 * current user's privileges, limiting add, edit and delete when the program is read-only. It then
 * hooks the product combo's grid cell-value event, records whether one specific document was
 * requested, and starts the form in read mode. Finally it caches batch quantity formulas and
 * additional-field counts and shows or hides the GST-related labels.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;

namespace WELMERIO.Forms.Transaction {
    /// <summary>
    /// Purchase Return Document
    /// </summary>
    public partial class PurchaseReturnDoc : FormExtended {
        /// <summary>
        /// Column-index lookup for the product grid, created once per form instance when the field
        /// initializers run, before the constructor body.
        /// </summary>
        private ProductDetailsGridColIndex PDC = new ProductDetailsGridColIndex();
        /// <summary>
        /// Column-index lookup for the discount and tax grid, created alongside the other index
        /// holders.
        /// </summary>
        private DiscTaxGridColIndex DTC = new DiscTaxGridColIndex();
        private TermGridColIndex TDC = new TermGridColIndex();
        private JournalGridColIndex JDC = new JournalGridColIndex();

        /// <summary>
        /// Discount calculation bases are read once by the field initializer, so they are fixed for
        /// the life of this form instance.
        /// </summary>
        private string[] _sArrDiscountBases = DiscountCalculationBases.GetBases;
        /// <summary>
        /// Tax bases depend on whether GST is enabled at the moment the form is created; changing
        /// that setting later does not rebuild this array for an open form.
        /// </summary>
        private string[] _sArrTaxBases = TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled);

        /// <summary>
        /// Batch, rate, MRP and inclusive-tax flags all start false; the constructor shown here
        /// does not change them.
        /// </summary>
        private bool _bolDocumentBatchEnabled = false;
        private bool _bolBatchLevelRate = false;
        private bool _bolBatchLevelMRP = false;
        private bool _bolInclusiveTaxDocument = false;
        private bool _bolDisableRefreshDGVProduct;
        private bool _bolDocLevelLedgerEnabled = false;
        private bool _bolPartyTagEnabled = false;
        private bool _bolDocLevelLocation = false;
        private bool _bolDocLevelAgent = false;
        private bool _bolDoNotReloadProductCacheValue = false;
        private bool _bolShowQtyTotal = false;
        private bool _bolShowProductBalance = false;
        private bool _bolSingleDocMode = false;
        private bool _bolShowInfoPanel = false;
        private bool[] _bolArrProductColSkip;
        private bool[] _bolArrTabPageSkip;
        /// <summary>
        /// Tax and reverse-charge state starts off; the two ledger IDs below start at 0.
        /// </summary>
        private bool _bolTaxApplicationEnabled = false;
        private long _iRoundOffLedgerID = 0;
        private long _iRCMPayableLedgerID = 0;
        private bool _bolRCMApplicable = false;
        private bool _bolLoadGSTRule = false;

        /// <summary>
        /// Field-level edit privileges filled from the current user in the constructor; unlike the
        /// add, edit and delete flags, these are not masked by the program's read-only mode.
        /// </summary>
        private bool _bolDateChangePrivilegeAvailable = false;
        private bool _bolRateChangePrivilegeAvailable = false;
        private bool _bolDiscountChangePrivilegeAvailable = false;
        private bool _bolTaxChangePrivilegeAvailable = false;
        private bool _bolTermChangePrivilegeAvailable = false;

        /// <summary>
        /// Add, edit and delete privileges; the constructor ANDs each with the negation of
        /// Program.IsProgramReadOnly, so all three end false in read-only mode whatever the user
        /// holds.
        /// </summary>
        private bool _bolAddPrivilegeAvailable = false;
        private bool _bolEditPrivilegeAvailable = false;
        private bool _bolDeletePrivilegeAvailable = false;

        /// <summary>
        /// Additional batch field counts, copied from company settings in the constructor;
        /// _iTranNumCount also sets the length of _sarrTranNumFormula.
        /// </summary>
        private int _iMasterTxtCount = 0;
        private int _iMasterNumCount = 0;
        private int _iTranTxtCount = 0;
        private int _iTranNumCount = 0;
        private long _iLastUsedDocLedgerID = 0;

        /// <summary>
        /// The document ID passed to the constructor; a value above zero also switches on
        /// _bolSingleDocMode.
        /// </summary>
        private long _iSingleModeDocID = 0;

        private long _iAdditionalDataTemplateID = 0;

        //Page Specific
        private double _dGridTermTotal = 0;

        //Cache RDataSource
        private string _sqlMainLedgerCache;
        private string _sqlPartyLedgerCache;
        private string _sqlPartyTagCache;
        private string _sqlAgentCache;
        private string _sqlLocationCache;
        private string _sqlDiscountLedgerCache;
        private string _sqlTaxTypeCache;
        private string _sqlTaxLedgerCache;
        private string _sqlTermLedgerCache;
        private string _sqlProductCacheFilter;

        /// <summary>
        /// One formula per additional transaction number field, where slot i holds the formula for
        /// field i + 1.
        /// </summary>
        private string[] _sarrTranNumFormula;
        /// <summary>
        /// Quantity and third-quantity formulas, read from batch settings once per form instance in
        /// the constructor.
        /// </summary>
        private string _sQuantityFieldFormula;
        private string _sThirdQtyFieldFormula;
        //Data Tables
        private DataTable _dtMainLedgerCache = null;
        private DataTable _dtPartyLedgerCache = null;
        private DataTable _dtPartyTagCache = null;
        private DataTable _dtTermLedgerCache = null;

        //Document Search Filter
        private DocSearchFilter _docSearchFilterDocNo;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocParty;
        private DocSearchFilter _docSearchFilterDocRefDocNo;
        private DocSearchFilter _docSearchFilterDocAmountAboveOrEqual;

        //Child Forms
        private ProductBatchDialogParentForm _frmProdBatchDlg;
        private DocumentSearch _frmDocSearch;
        private NumberSelectionDialog _frmPrintCopy;
        private Core.Util.Forms.DiscountDialog _frmDiscDialog;
        private Core.Util.Forms.TaxDialog _frmTaxDialog;
        private PartyAdjustmentDialog _frmPartyAdj;
        //Others
        private AutoCompleteStringCollection _acscRemarks;

        private IDocumentTheme _theme;

        private LedgerBalanceDisplayMode _lbdmLedgerBalance;

        private ProductCacheWithLocationBalance _productCache = null;

        /// <summary>
        /// Current editing state of the form, set to ReadRecord at the end of setup in the
        /// constructor.
        /// </summary>
        private FormMode _fmCurrentFormMode;

        //Designer Controls
        private IContainer components;
        private PanelExtended panButtom;
        private TableLayoutPanelExtended tlpNetBal;
        private Label lblNetBalance;
        private Label lblNetBalanceAmount;
        private TableLayoutPanelExtended tlpTopButtons;
        private ButtonExtended cmdCancel;
        private Label lblTopInfo;
        private ButtonExtended cmdGoFirst;
        private ButtonExtended cmdGoPrev;
        private ButtonExtended cmdGoNext;
        private ButtonExtended cmdGoLast;
        private ButtonExtended cmdDelete;
        private ButtonExtended cmdFindTran;
        private ButtonExtended cmdEdit;
        private ButtonExtended cmdAdd;
        private TableLayoutPanelExtended tlpTopInputs;
        private Label lblLocation;
        private Label lblRefDoc;
        private Label lblDocNo;
        private TextBoxExtended txtDocNo;
        private Label lblDocDate;
        private Label lblRemarks;
        private TextBoxExtended txtRemarks;
        private Label lblPartyLedger;
        private ComboBoxExtended cmbLocation;
        private RComboBox rcmbPartyTag;
        private TabControl tabControl;
        private RComboBox rcmbProducts;
        private RDataGridView dgvProducts;
        private RComboBox rcmbTDLedger;
        private ButtonExtended cmdSave;
        private CheckBoxExtended chkConfirmation;
        private RDataGridView dgvTermDetails;
        private ContextMenuStrip ctxmnuProductDGV;
        private ToolStripMenuItem tsmiProdDGVInsertRow;
        private ToolStripMenuItem tsmiProdDGVDelRow;
        private Label lblNavigation;
        private DateTimeWriterPicker dtpDocDate;
        private Label lblDocLedger;
        private ComboBoxExtended cmbAgent;
        private Label lblAgent;
        private Label lblPartyTag;
        private RComboBox rcmbPartyLedger;
        private RComboBox rcmbDocumentLedger;
        private ToolTip tooltipForm;
        private ContextMenuStrip ctxmnuTermDGV;
        private ToolStripMenuItem tsmiTermDGVInsertRow;
        private ToolStripMenuItem tsmiTermDGVDelRow;
        private ToolStripSeparator tsmiProdDGVSep1;
        private TabPage tbpDiscTax;
        private TabPage tbpProductDetails;
        private TabPage tbpTermDetails;
        private RDataGridView dgvDiscountTax;
        private Label lblDocUID;
        private GroupBox gbRoundOff;
        private Label lblRoundOffLedger;
        private Label lblRoundOffLedgerCaption;
        private NumberBox numRoundOffAmount;
        private Label lblRoundOffAmount;
        private TabPage tbpJournal;
        private RDataGridView dgvJournalView;
        private ToolStripMenuItem tsmiProdDGVExport;
        private ToolStripSeparator tsmiProdDGVSep2;
        private ToolStripSeparator tsmiTermDGVSep1;
        private ToolStripMenuItem tsmiTermDGVExport;
        private ContextMenuStrip ctxmnuExport;
        private ToolStripMenuItem tsmiOtherDGVExport;
        private TableLayoutPanelExtended tlpInfoBalance;
        private Label lblTaxInclusiveExclusiveIndicator;
        private Label lblTaxTotalAmount;
        private Label lblTaxTotal;
        private Label lblTermTotalAmount;
        private Label lblTermTotal;
        private Label lblDiscountTotalAmount;
        private Label lblDiscountTotal;
        private Label lblProdValueTotalCaption;
        private Label lblProdValueTotal;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.Timer tmrActivateForm;
        private BackgroundWorker bgwStartupInit;
        private LoaderProgress ldrProgress;
        private BackgroundWorker bgwLoadControlData;
        private BackgroundWorker bgwSaveNewDoc;
        private BackgroundWorker bgwUpdateDoc;
        private BackgroundWorker bgwDeleteDoc;
        private Label lblQtyTotal;
        private Label lblQtyTotalCaption;
        private TableLayoutPanelExtended tlpMiddle;
        private GroupBox gbInfoPanel;
        private ButtonExtended cmdInfoPanelController;
        private TableLayoutPanelExtended tlpInfoPan;
        private Label lblInfoProdNameLabel;
        private Label lblInfoProdNameVal;
        private Label lblInfoStoreLevel;
        private Label lblInfoStoreVal;
        private Label lblInfoGroupNameLabel;
        private Label lblInfoGroupVal;
        private Label lblInfoCategoryNameLabel;
        private Label lblInfoCategoryVal;
        private DataGridView dgvBatchInfo;
        private BackgroundWorker bgwProductBalByLocation;
        private TextBoxExtended txtTaxFormType;
        private Label lblTaxFormType;
        private TabPage tbpAdditional;
        private DataGridViewFormInput dgvfiAdditionalData;
        private PanelExtended panBanner;
        private DataGridViewTextBoxColumn colDiscTaxSL;
        private DataGridViewTextBoxColumn colDiscTaxPercent;
        private DataGridViewTextBoxColumn colDiscTaxPlusMinus;
        private DataGridViewTextBoxColumn colDiscTaxAmount;
        private DataGridViewTextBoxColumn colDiscTaxLedger;
        private DataGridViewTextBoxColumn colDiscTaxDescription;
        private DataGridViewComboBoxColumn colDiscHeightAdj;
        private ToolStripMenuItem tsmiProdGridColVisibleSkipSetting;
        private DataGridViewTextBoxColumn colSLJournal;
        private DataGridViewTextBoxColumn colLedgerJournal;
        private DataGridViewTextBoxColumn colDrCrJournal;
        private DataGridViewTextBoxColumn colDrJournal;
        private DataGridViewTextBoxColumn colCrJournal;
        private DataGridViewTextBoxColumn colDescriptionJournal;
        private DataGridViewComboBoxColumn colHeightAdjJournal;
        private ContextMenuStrip ctxmnuTab;
        private ToolStripMenuItem tsmiTabSkipSetting;
        private System.Windows.Forms.Timer tmrReselectRowBarcode;
        private ButtonExtended cmdReprintVoucher;
        private ButtonExtended cmdSavePrint;
        private ButtonExtended cmdVoucherPrintPreview;
        private TableLayoutPanelExtended tlpTopBarBase;
        private Label lblDocIDDisplay;
        private PanelExtended pbLogo;
        private Label lblTranPeriodLockMsg;
        private Label lblUpdatePartyGSTIN;
        private Label lblInvoiceType;
        private Label lblPointOfSupply;
        private VComboBox vcmbRefDoc;
        private CheckBoxExtended chkRCMApplicable;
        private GroupBox gbRCMProvision;
        private Label lblRCMProvisionLedger;
        private Label label2;
        private NumberBox numRCMAmount;
        private Label label3;
        private DataGridViewTextBoxColumn colTDSL;
        private DataGridViewComboBoxColumn colTDSign;
        private DataGridViewTextBoxColumn colTDPercent;
        private DataGridViewTextBoxColumn colTDAmt;
        private DataGridViewTextBoxColumn colTDLedger;
        private DataGridViewTextBoxColumn colTDDesc;
        private DataGridViewTextBoxColumn colSL;
        private DataGridViewComboBoxColumn colLocation;
        private DataGridViewTextBoxColumn colBarcodeSearch;
        private DataGridViewTextBoxColumn colProduct;
        private DataGridViewTextBoxColumn colHSN;
        private DataGridViewTextBoxColumn colMRP;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewComboBoxColumn colUnitQty;
        private DataGridViewTextBoxColumn colQtyAdj;
        private DataGridViewComboBoxColumn colUnitAdj;
        private DataGridViewTextBoxColumn colRate;
        private DataGridViewTextBoxColumn colProductValue;
        private DataGridViewTextBoxColumn colCashDiscPercent;
        private DataGridViewTextBoxColumn colCashDiscAmount;
        private DataGridViewTextBoxColumn colDiscountAmount;
        private DataGridViewTextBoxColumn colTaxable;
        private DataGridViewTextBoxColumn colTax;
        private DataGridViewTextBoxColumn colNetAmt;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewComboBoxColumn colAgent;
        private DataGridViewComboBoxColumn colDocLedger;
        private Label lblTaxSchemeComposite;
        private Label lblRefNo;
        private TextBoxExtended txtRefNo;

        public PurchaseReturnDoc(long iDocID) {
            // Designer controls must exist before any caption, visibility or event assignment
            // below, or those references would be null.
            this.InitializeComponent();

            //Captions
            this.lblPartyTag.Text = CachedCompanySetting.Default.DocFieldPartyTagLabel;
            this.lblAgent.Text = CachedCompanySetting.Default.DocFieldAgentLabel;
            // The agent label is applied both to the header field and to the product grid column
            // header so the two stay consistent.
            this.colAgent.HeaderText = CachedCompanySetting.Default.DocFieldAgentLabel;
            this.lblLocation.Text = CachedCompanySetting.Default.DocFieldLocationLabel;
            this.colLocation.HeaderText = CachedCompanySetting.Default.DocFieldLocationLabel;

            //Security
            UserPrivilege up = Program.CurrentUser;
            // The view privilege drives EnableDisableDocument; the finer privileges below are read
            // regardless of its result.
            bool bolViewPrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc);
            this.EnableDisableDocument(bolViewPrivilegeAvailable);

            //Edit Privilege
            _bolDateChangePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocDateChange);
            _bolRateChangePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocRateChange);
            _bolDiscountChangePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocDiscountChange);
            _bolTaxChangePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocTaxChange);
            _bolTermChangePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocTermChange);

            _bolAddPrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocAdd);
            _bolEditPrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocEdit);
            _bolDeletePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocDelete);

            // Read-only mode overrides any privilege, so a user with add rights still gets false
            // here when Program.IsProgramReadOnly is true.
            _bolAddPrivilegeAvailable = _bolAddPrivilegeAvailable && (!Program.IsProgramReadOnly);
            _bolEditPrivilegeAvailable = _bolEditPrivilegeAvailable && (!Program.IsProgramReadOnly);
            _bolDeletePrivilegeAvailable = _bolDeletePrivilegeAvailable && (!Program.IsProgramReadOnly);

            // In read-only mode the three buttons are disabled and hidden together. Otherwise each
            // button follows its own masked privilege, so a user with add but not delete rights
            // sees only the add button of these two.
            if (Program.IsProgramReadOnly) {
                FormUtil.SetEnableVisible(false, new Control[] { this.cmdAdd, this.cmdEdit, this.cmdDelete });
            } else {
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, new Control[] { this.cmdAdd });
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, new Control[] { this.cmdEdit });
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, new Control[] { this.cmdDelete });
            }

            //Event Registration
            this.rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(this.rcmbProducts_DataGridsObject_CellValueNeeded);

            //Single Document Mode Setup
            this._iSingleModeDocID = iDocID;
            this._bolSingleDocMode = iDocID > 0;

            //Form State Control
            _fmCurrentFormMode = FormMode.ReadRecord;

            //Pre-cachings
            _sQuantityFieldFormula = BatchRawSetting.GetTranQtyFieldFormula();
            _sThirdQtyFieldFormula = BatchRawSetting.GetThirdQtyFieldFormula();

            // The master counts are only stored, while the transaction number count also sizes the
            // formula array below.
            _iMasterTxtCount = CachedCompanySetting.Default.AdditionalBatchMasterTextFieldCount;
            _iMasterNumCount = CachedCompanySetting.Default.AdditionalBatchMasterNumberFieldCount;
            _iTranTxtCount = CachedCompanySetting.Default.AdditionalBatchTranTextFieldCount;
            _iTranNumCount = CachedCompanySetting.Default.AdditionalBatchTranNumberFieldCount;
            // With a count of 0 the array is empty and the loop does not run.
            _sarrTranNumFormula = new string[_iTranNumCount];
            for (int i = 0; i < _iTranNumCount; i++) {
                // Field numbers start at 1 and array slots at 0. For example, a count of 3 stores
                // the formulas for fields 1, 2 and 3 in slots 0, 1 and 2.
                _sarrTranNumFormula[i] = BatchRawSetting.GetAdditionalBatchTranNumberFieldFormula(i + 1);
            }

            // Both GST labels are first set with an empty value, so they start from a known blank
            // state before any document is loaded.
            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
            DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

            //GST
            lblInvoiceType.Visible = CachedCompanySetting.Default.IsGSTEnabled;
            lblPointOfSupply.Visible = CachedCompanySetting.Default.IsGSTEnabled;

            // The reverse-charge checkbox needs GST enabled and a non-composite tax scheme. For
            // example, GST enabled with the composite scheme hides it, and GST disabled hides it
            // too.
            this.chkRCMApplicable.Visible = CachedCompanySetting.Default.IsGSTEnabled && (!CachedCompanySetting.Default.IsTaxSchemeComposite);
        }

        /// <summary>
        /// The parameterless constructor chains with ID 0, so the form opens without
        /// single-document mode and with the same privilege and setting setup.
        /// </summary>
        public PurchaseReturnDoc() : this(0) {
        }
    }
}
