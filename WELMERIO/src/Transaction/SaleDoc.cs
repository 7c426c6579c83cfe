/*
 * A Windows Forms sale-document window: this part of the partial class declares its state and
 * controls and the constructor that prepares them. The state covers feature switches, user
 * privileges, batch-field formulas, per-grid column indexes, caches and dialogs. The constructor
 * first builds the controls with InitializeComponent. It then relabels the party-tag, agent and
 * location captions from company settings and reads the current user's sale privileges. Those
 * privileges are combined with the program's read-only mode and with preference switches to decide
 * which buttons and edits are allowed. Finally it records the single-document target, creates
 * search filters, loads batch quantity formulas and sets the GST labels.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        #region Class Variables

        /// <summary>
        /// Column-index structures typed from StructProvider for the discount/tax grid, the term
        /// grid and the journal grid; the constructor does not assign them.
        /// </summary>
        private StructProvider.DiscTaxGridColIndex DTC;
        private StructProvider.TermGridColIndex TDC;
        private StructProvider.JournalGridColIndex JDC;

        /// <summary>
        /// Document-level feature switches; the constructor leaves each at its default of false, so
        /// code that reads them before they are assigned sees the feature as off.
        /// </summary>
        private bool _bolDocumentBatchEnabled;
        private bool _bolBatchLevelRate;
        private bool _bolBatchLevelMRP;
        private bool _bolInclusiveTaxDocument;
        private bool _bolDisableRefreshDGVProduct;
        private bool _bolPartyTagEnabled;
        private bool _bolDocLevelLocation;
        private bool _bolDocLevelAgent;
        private bool _bolJobOrderEnabled;
        private bool _bolShowQtyTotal;
        private bool _bolShowProductBalance;

        /// <summary>
        /// Skip arrays for the product grid columns, the exchange grid columns and the tab pages;
        /// they start null and the constructor does not allocate them.
        /// </summary>
        private bool[] _bolArrProductColSkip;
        private bool[] _bolArrProductExchangeColSkip;
        private bool[] _bolArrTabPageSkip;
        private bool _bolTaxApplicationEnabled;

        /// <summary>
        /// These initializers run once per form instance, before the constructor body. The tax
        /// bases depend on IsGSTEnabled as it stands at construction, so a later change to that
        /// setting is not seen by an open form.
        /// </summary>
        private readonly string[] _sArrDiscountBases = DiscountCalculationBases.GetBases;
        private readonly string[] _sArrTaxBases = TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled);

        /// <summary>
        /// Holds a round-off ledger ID; it starts at 0 because no code shown here assigns it.
        /// </summary>
        private long _iRoundOffLedgerID;
        private bool _bolLoadGSTRule;

        /// <summary>
        /// Privilege switches filled in the constructor from the current user. The add, edit and
        /// delete switches are then forced to false when the program is read-only.
        /// </summary>
        private bool _bolRateChangePrivilegeAvailable;
        private bool _bolDiscountChangePrivilegeAvailable;
        private bool _bolTaxChangePrivilegeAvailable;
        private bool _bolTermChangePrivilegeAvailable;
        private bool _bolAddPrivilegeAvailable;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;


        /// <summary>
        /// Counter that goes with the barcode-field animation timer declared among the controls; it
        /// starts at 0.
        /// </summary>
        private int _iAnimateBarcodeFieldCtr;

        /// <summary>
        /// Additional batch field counts copied from company settings at construction.
        /// _iTranNumCount also sets the length of _sarrTranNumFormula, so the two must stay in
        /// step.
        /// </summary>
        private int _iMasterTxtCount;
        private int _iMasterNumCount;
        private int _iTranTxtCount;
        private int _iTranNumCount;

        /// <summary>
        /// _iSingleModeDocID keeps the document ID passed to the constructor, which can be 0 when
        /// no single document was requested.
        /// </summary>
        private long _iLastUsedDocLedgerID;
        private long _iSingleModeDocID;
        private long _iAdditionalDataTemplateID;
        private double _dGridTermTotal;

        /// <summary>
        /// SQL strings for the ledger, party, tag, agent, location, tax and term lookups; all are
        /// null until assigned.
        /// </summary>
        private string _sqlMainLedgerCache;
        private string _sqlPartyLedgerCache;
        private string _sqlPartyTagCache;
        private string _sqlAgentCache;
        private string _sqlLocationCache;
        private string _sqlDiscountLedgerCache;
        private string _sqlTaxTypeCache;
        private string _sqlTaxLedgerCache;
        private string _sqlTermLedgerCache;

        /// <summary>
        /// Provider object for the product-list SQL; it stays null until assigned.
        /// </summary>
        private ProductListSQLProvider _prodListSQLProvider;

        /// <summary>
        /// One formula per additional transaction number field; element i holds the formula for
        /// field number i + 1.
        /// </summary>
        private string[] _sarrTranNumFormula;
        private string _sQuantityFieldFormula;
        private string _sThirdQtyFieldFormula;

        /// <summary>
        /// DataTables that pair with the SQL strings above for the main ledger, party, party tag
        /// and term lookups, plus order references; all start null.
        /// </summary>
        private DataTable _dtMainLedgerCache;
        private DataTable _dtPartyLedgerCache;
        private DataTable _dtPartyTagCache;
        private DataTable _dtTermLedgerCache;
        private DataTable _dtOrderReferenceCache;


        /// <summary>
        /// Dialog instances for batch, discount, tax, party limit and party adjustment editing;
        /// none is created by the constructor.
        /// </summary>
        private ProductBatchDialogParentForm _frmProdBatchDlg;
        private DiscountDialog _frmDiscDialog;
        private TaxDialog _frmTaxDialog;
        private PartyLimitDialog _frmPartyDetailsDialog;
        private PartyAdjustmentDialog _frmPartyAdj;

        /// <summary>
        /// Auto-complete collection, typed for use with text input such as the remarks box; it is
        /// not created here.
        /// </summary>
        private AutoCompleteStringCollection _acscRemarks;


        /// <summary>
        /// Stores how ledger balances are displayed; it starts at the enum's default value.
        /// </summary>
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;



        #endregion

        #region Controls

        /// <summary>
        /// Designer container for non-visual components such as the timers and background workers.
        /// InitializeComponent creates it together with every control below.
        /// </summary>
        private IContainer components;
        private PanelExtended panButtom;
        private TableLayoutPanelExtended tlpInfoBalance;
        private Label lblTermTotalAmount;
        private Label lblTermTotal;
        private Label lblDiscountTotalAmount;
        private Label lblDiscountTotal;
        private Label lblProdValueTotalCaption;
        private Label lblProdValueTotal;
        private TableLayoutPanelExtended tlpNetBal;
        private Label lblDocCashDiscount;
        private TableLayoutPanelExtended tlpTopButtons;
        private ButtonExtended cmdCancel;
        private Label lblTopInfo;
        private ButtonExtended cmdGoFirst;
        private ButtonExtended cmdGoPrev;
        private ButtonExtended cmdGoNext;
        private ButtonExtended cmdGoLast;
        private ButtonExtended cmdDelete;
        private ButtonExtended cmdEdit;
        private TableLayoutPanelExtended tlpTopInputs;
        private Label lblDocNo;
        private Label lblDocDate;
        private Label lblRemarks;
        private TextBoxExtended txtRemarks;
        private Label lblPartyLedger;
        private Label lblPartyTag;
        private RComboBox rcmbTDLedger;
        private RDataGridView dgvTermDetails;
        private Label lblNavigation;
        private PanelExtended pbLogo;
        private Label lblTaxTotal;
        private Label lblTaxTotalAmount;
        private Label lblLocation;
        private ButtonExtended cmdReprintVoucher;
        private Label lblBarcode;
        private Label lblJobProcessNo;
        private RComboBox rcmbOrderRef;
        private Label lblDocLedger;
        private Label lblAgent;
        private TabPage tbpDiscTax;
        private RDataGridView dgvDiscountTax;
        private ContextMenuStrip ctxmnuProductDGV;
        private ToolStripMenuItem tsmiProdDGVInsertRow;
        private ToolStripMenuItem tsmiProdDGVDelRow;
        private ToolStripSeparator tsmiProdDGVSep1;
        private ContextMenuStrip ctxmnuTermDGV;
        private ToolStripMenuItem tsmiTermDGVInsertRow;
        private ToolStripMenuItem tsmiTermDGVDelRow;
        private RComboBox rcmbPartyTag;
        private Label lblDocUID;
        private GroupBox gbRoundOff;
        private Label lblRoundOffLedger;
        private Label lblRoundOffLedgerCaption;
        private NumberBox numRoundOffAmount;
        private Label lblRoundOffAmount;
        private TabPage tbpJournal;
        private RDataGridView dgvJournalView;
        private Label lblAddress;
        private Label lblPhone;
        private Label lblName;
        private TextBoxExtended txtAddress;
        private TextBoxExtended txtPhone;
        private ToolStripMenuItem tsmiProdDGVExport;
        private ToolStripSeparator tsmiProdDGVSep2;
        private ToolStripSeparator tsmiTermDGVSep1;
        private ToolStripMenuItem tsmiTermDGVExport;
        private ContextMenuStrip ctxmnuExport;
        private ToolStripMenuItem mnuExport;
        private Label lblTaxInclusiveExclusiveIndicator;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.Timer tmrActivateForm;
        private System.Windows.Forms.Timer tmrAnimateBarcodeField;
        private BackgroundWorker bgwStartupInit;
        private LoaderProgress ldrProgress;
        private BackgroundWorker bgwLoadControlData;
        private TableLayoutPanelExtended tlpLiquorMeter;
        private Label lblLiquorMeterLabel;
        private Label lblLiquorMeterUnit;
        private Label lblQtyTotal;
        private Label lblQtyTotalCaption;
        private TableLayoutPanelExtended tlpMiddle;
        private GroupBox gbInfoPanel;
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
        private Label lblDueDate;
        private TableLayoutPanelExtended tlpDueDateFormType;
        private TextBoxExtended txtTaxFormType;
        private Label lblTaxFormType;
        private TabPage tbpAdditional;
        private DataGridViewFormInput dgvfiAdditionalData;
        private PanelExtended panBanner;
        private Label lblDocIDDisplay;
        /// <summary>
        /// Discount/tax grid columns; DTC holds indexes for this grid.
        /// </summary>
        private DataGridViewTextBoxColumn colDiscTaxSL;
        private DataGridViewTextBoxColumn colDiscTaxPercent;
        private DataGridViewTextBoxColumn colDiscTaxPlusMinus;
        private DataGridViewTextBoxColumn colDiscTaxAmount;
        private DataGridViewTextBoxColumn colDiscTaxLedger;
        private DataGridViewTextBoxColumn colDiscTaxDescription;
        private DataGridViewComboBoxColumn colDiscHeightAdj;
        private ToolStripMenuItem tsmiProdGridColVisibleSkipSetting;
        /// <summary>
        /// Journal grid columns with separate Dr and Cr amounts; JDC holds indexes for this grid.
        /// </summary>
        private DataGridViewTextBoxColumn colSLJournal;
        private DataGridViewTextBoxColumn colLedgerJournal;
        private DataGridViewTextBoxColumn colDrCrJournal;
        private DataGridViewTextBoxColumn colDrJournal;
        private DataGridViewTextBoxColumn colCrJournal;
        private DataGridViewTextBoxColumn colDescriptionJournal;
        private DataGridViewComboBoxColumn colHeightAdjJournal;
        private TabPage tbpExchange;
        private TabPage tbpProductDetails;
        private TabPage tbpTermDetails;
        private ContextMenuStrip ctxmnuTab;
        private ToolStripMenuItem tsmiTabSkipSetting;
        private ContextMenuStrip ctxmnuExchangeDGV;
        private ToolStripMenuItem tsmiExchangeDGVInsertRow;
        private ToolStripMenuItem tsmiExchangeDGVDelRow;
        private ToolStripSeparator tsmiExchangeDGVSep1;
        private ToolStripMenuItem tsmiExchangeDGVExport;
        private ToolStripSeparator tsmiExchangeDGVSep2;
        private ToolStripMenuItem tsmiExchangeGridColVisibleSkipSetting;
        private System.Windows.Forms.Timer tmrReselectProductRowBarcode;
        private System.Windows.Forms.Timer tmrReselectExchangeRowBarcode;
        private BackgroundWorker bgwRowLevelStockBalanceCheck;
        private Label lblLastProduct;
        private TableLayoutPanelExtended tlpTopBarBase;
        private TableLayoutPanelExtended tlpDocInputFR;
        private Label lblRefNo;
        private ButtonExtended cmdVoucherPrintPreview;
        private ButtonExtended cmdExportAsExcelDoc;
        private VComboBox vcmbProducts;
        private BackgroundWorker bgwLastTranInfo;
        private BackgroundWorker bgwDocNoExistenceCheck;
        private Label lblUpdatePartyGSTIN;
        private Label lblInvoiceType;
        private Label lblPointOfSupply;
        private Label lblNetBalance;
        private NumberBox numApplyCashDiscount;
        /// <summary>
        /// Term grid columns, including a sign combo box; TDC holds indexes for this grid.
        /// </summary>
        private DataGridViewTextBoxColumn colTDSL;
        private DataGridViewComboBoxColumn colTDSign;
        private DataGridViewTextBoxColumn colTDPercent;
        private DataGridViewTextBoxColumn colTDAmt;
        private DataGridViewTextBoxColumn colTDLedger;
        private DataGridViewTextBoxColumn colTDDesc;
        private BackgroundWorker bgwPartyCreditLimitCheck;
        /// <summary>
        /// Product grid columns. The exchange grid below repeats the same set with an Ex suffix, so
        /// a column added to one grid usually needs a matching column in the other.
        /// </summary>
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
        /// <summary>
        /// Exchange grid columns that mirror the product grid; the constructor relabels colAgentEx
        /// and colLocationEx together with their product-grid twins.
        /// </summary>
        private DataGridViewTextBoxColumn colSLEx;
        private DataGridViewComboBoxColumn colLocationEx;
        private DataGridViewTextBoxColumn colBarcodeSearchEx;
        private DataGridViewTextBoxColumn colProductEx;
        private DataGridViewTextBoxColumn colHSNEx;
        private DataGridViewTextBoxColumn colMRPEx;
        private DataGridViewTextBoxColumn colQtyEx;
        private DataGridViewComboBoxColumn colUnitQtyEx;
        private DataGridViewTextBoxColumn colQtyAdjEx;
        private DataGridViewComboBoxColumn colUnitAdjEx;
        private DataGridViewTextBoxColumn colRateEx;
        private DataGridViewTextBoxColumn colProductValueEx;
        private DataGridViewTextBoxColumn colCashDiscPercentEx;
        private DataGridViewTextBoxColumn colCashDiscAmountEx;
        private DataGridViewTextBoxColumn colDiscountAmountEx;
        private DataGridViewTextBoxColumn colTaxableEx;
        private DataGridViewTextBoxColumn colTaxEx;
        private DataGridViewTextBoxColumn colNetAmtEx;
        private DataGridViewTextBoxColumn colDescriptionEx;
        private DataGridViewComboBoxColumn colAgentEx;
        private DataGridViewComboBoxColumn colDocLedgerEx;
        #endregion

        /// <summary>
        /// Builds the form. A positive iDocID turns on single-document mode for that ID, while 0 or
        /// a negative value leaves the form in normal mode.
        /// </summary>
        public SaleDoc(long iDocID)
        {
            // Must run before any other statement here, because every control used below is
            // created inside it; moving a caption assignment above it would throw a
            // NullReferenceException.
            InitializeComponent();
            // The captions come from company settings, so the party-tag, agent and location labels
            // follow the company's own terms. The agent and location captions are applied to the
            // header, the product grid and the exchange grid alike.
            lblPartyTag.Text = CachedCompanySetting.Default.DocFieldPartyTagLabel;
            lblAgent.Text = CachedCompanySetting.Default.DocFieldAgentLabel;
            colAgent.HeaderText = CachedCompanySetting.Default.DocFieldAgentLabel;
            colAgentEx.HeaderText = CachedCompanySetting.Default.DocFieldAgentLabel;
            lblLocation.Text = CachedCompanySetting.Default.DocFieldLocationLabel;
            colLocation.HeaderText = CachedCompanySetting.Default.DocFieldLocationLabel;
            colLocationEx.HeaderText = CachedCompanySetting.Default.DocFieldLocationLabel;

            // Privileges are read once, at construction; if the user's rights change while the
            // form is open, this form does not pick them up.
            UserPrivilege usrPrivilege = Program.CurrentUser;
            // check for Sale privilege and enable/disable document accordingly
            bool bolSaleEnabled = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc);
            // The overall sale privilege is applied first, and the finer privileges that follow
            // refine what that allows.
            EnableDisableDocument(bolSaleEnabled);
            // get privileges
            _bolRateChangePrivilegeAvailable = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocRateChange);
            _bolDiscountChangePrivilegeAvailable =
                usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocDiscountChange);
            _bolTaxChangePrivilegeAvailable = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocTaxChange);
            _bolTermChangePrivilegeAvailable = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocTermChange);
            _bolAddPrivilegeAvailable = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocAdd);
            _bolEditPrivilegeAvailable = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocEdit);
            _bolDeletePrivilegeAvailable = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocDelete);
            // check if readonly, then disable
            _bolAddPrivilegeAvailable = _bolAddPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = _bolEditPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = _bolDeletePrivilegeAvailable && !Program.IsProgramReadOnly;
            // then handle buttons accordingly
            if (Program.IsProgramReadOnly)
            {
                FormUtil.SetEnableVisible(false, cmdAdd, cmdEdit, cmdDelete);
            }
            else
            {
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            // Changing a document number or date needs both the user privilege and the matching
            // preference switch. For example, a user who holds SaleDocNoChangeOnAdd while
            // SaleEnableDocNoChangeOnAdd is off gets false.
            _bolDocNoChangePossibleOnAdd = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocNoChangeOnAdd) &&
                                           PreferenceSetting.Default.SaleEnableDocNoChangeOnAdd;
            _bolDocNoChangePossibleOnEdit = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocNoChangeOnEdit) &&
                                            PreferenceSetting.Default.SaleEnableDocNoChangeOnEdit;
            _bolDateChangePossible = usrPrivilege.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocDateChange) &&
                                     PreferenceSetting.Default.SaleEnableDocDateChange;

            // The ID is stored and single-document mode is derived from it. For example, 125
            // enables the mode, while the 0 passed by the parameterless constructor leaves it off.
            _iSingleModeDocID = iDocID;
            _bolSingleDocMode = iDocID > 0;

            // Search filters, each with a display caption and a value type that decides how its
            // input is parsed: Long for number, Date for date, Text for party and reference,
            // Double for the minimum net amount.
            _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
            _docSearchFilterDocRefNo = new DocSearchFilter("Ref. No", DocSearchFilterType.Text);
            _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Net Amount >=", DocSearchFilterType.Double);

            // Called before the form mode is set to ReadRecord, so it runs while the mode still
            // holds whatever value it had before this point.
            AdditionalPartyDataControlSetting();
            // The form opens in read mode; editing starts only after a mode change.
            _fmCurrentFormMode = FormMode.ReadRecord;

            // Quantity field formulas are loaded once here and reused by any later quantity
            // calculations on this form.
            _sQuantityFieldFormula = BatchRawSetting.GetTranQtyFieldFormula();
            _sThirdQtyFieldFormula = BatchRawSetting.GetThirdQtyFieldFormula();
            // These counts are copied once, at construction, so a form that is already open keeps
            // the counts it started with.
            _iMasterTxtCount = CachedCompanySetting.Default.AdditionalBatchMasterTextFieldCount;
            _iMasterNumCount = CachedCompanySetting.Default.AdditionalBatchMasterNumberFieldCount;
            _iTranTxtCount = CachedCompanySetting.Default.AdditionalBatchTranTextFieldCount;
            _iTranNumCount = CachedCompanySetting.Default.AdditionalBatchTranNumberFieldCount;
            // The array is sized from the count and filled using 1-based field numbers. For
            // example, a count of 3 stores the formulas for fields 1, 2 and 3 at indexes 0, 1 and
            // 2, and a count of 0 gives an empty array and skips the loop.
            _sarrTranNumFormula = new string[_iTranNumCount];
            for (int i = 0; i < _iTranNumCount; i++)
            {
                _sarrTranNumFormula[i] = BatchRawSetting.GetAdditionalBatchTranNumberFieldFormula(i + 1);
            }

            // set GST attributes
            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
            DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");
            lblInvoiceType.Visible = CachedCompanySetting.Default.IsGSTEnabled;
            lblPointOfSupply.Visible = CachedCompanySetting.Default.IsGSTEnabled;
        }

        /// <summary>
        /// The parameterless constructor passes 0, so the form opens in normal multi-document mode
        /// with no fixed document.
        /// </summary>
        public SaleDoc()
            : this(0)
        {
        }
    }
}
