/*
 * Declares part of the sale-return document form: fields that cache company settings, user
 * privileges, query strings, tables, search filters, dialog forms and the form's controls, plus
 * its two constructors. The main constructor builds the controls first. It then relabels the
 * party-tag, agent and location captions from company settings, reads the sale-return privileges
 * and combines add, edit and delete with the program-wide read-only flag to show or hide the
 * matching buttons. Finally it hooks the product dropdown's cell-value event, records whether a
 * document ID above zero was given, starts in read mode, loads batch quantity formulas and shows
 * the GST labels only when GST is enabled. The parameterless constructor passes 0, so it opens in
 * normal mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;


namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : FormExtended
    {
        #region variables
        // PDC = Product Details Column Index DataGridView
        // DTC = Discount Tax Column Index DataGridView
        // TDC = Term Details Column Index DataGridView
        // JDC = Journal Details Column Index DataGridView
        // Company Settings Caches
        private bool _bolDocumentBatchEnabled;
        private bool _bolBatchLevelRate;
        private bool _bolBatchLevelMRP;
        private bool _bolDisableRefreshDGVProduct;
        private bool _bolSingleDocMode;
        private bool _bolShowInfoPanel;
        private bool _bolJobOrderEnabled;
        private bool _bolDoNotReloadProductCacheValue;
        private bool _bolShowProductBalance;
        private bool[] _bolArrProductColSkip;
        private bool[] _bolArrTabPageSkip;
        // company tax application is enabled
        private bool _bolTaxApplicationEnabled;
        private long _iRoundOffLedgerID;
        // load GST rule
        private bool _bolLoadGSTRule;
        // control UI access
        private bool _bolDateChangePrivilegeAvailable;
        /// <summary>
        /// These flags and the date-change flag above are filled in the constructor from the
        /// matching SaleReturnDoc privileges.
        /// </summary>
        private bool _bolRateChangePrivilegeAvailable;
        private bool _bolDiscountChangePrivilegeAvailable;
        private bool _bolTaxChangePrivilegeAvailable;
        private bool _bolTermChangePrivilegeAvailable;
        // user privileges
        private bool _bolAddPrivilegeAvailable;
        // since settings count
        private int _iMasterTxtCount;
        /// <summary>
        /// These four counts are read from company settings in the constructor; the transaction
        /// number count also sets the length of _sarrTranNumFormula.
        /// </summary>
        private int _iMasterNumCount;
        private int _iTranTxtCount;
        private int _iTranNumCount;
        // default values
        private long _iLastUsedDocLedgerID;
        /// <summary>
        /// Set from the constructor argument. Together with _bolSingleDocMode, it records the
        /// document ID the form was opened for, or 0 when the parameterless constructor was used.
        /// </summary>
        private long _iSingleModeDocID;
        private double _dGridTermTotal;
        // cached queries static
        private string _sqlMainLedgerCache;
        private string _sqlPartyLedgerCache;
        private string _sqlPartyTagCache;
        private string _sqlAgentCache;
        private string _sqlLocationCache;
        private string _sqlDiscountLedgerCache;
        private string _sqlTaxTypeCache;
        private string _sqlTaxLedgerCache;
        private string _sqlTermLedgerCache;
        //cache fillters
        private string _sqlProductCacheFilter;
        // product pane
        private string[] _sArrDiscountBases = DiscountCalculationBases.GetBases;
        /// <summary>
        /// Field initializers run before the constructor body, so the tax bases depend on the GST
        /// setting as it stands when the form is created. The discount bases take no such argument.
        /// </summary>
        private string[] _sArrTaxBases = TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled);
        /// <summary>
        /// The constructor gives this array one slot per additional transaction number field; index
        /// 0 holds the formula of field 1.
        /// </summary>
        private string[] _sarrTranNumFormula;
        /// <summary>
        /// Both quantity formulas are read from BatchRawSetting in the constructor.
        /// </summary>
        private string _sQuantityFieldFormula;
        private string _sThirdQtyFieldFormula;
        // cache tables
        private DataTable _dtMainLedgerCache;
        private DataTable _dtPartyLedgerCache;
        private DataTable _dtPartyTagCache;
        private DataTable _dtTermLedgerCache;
        // document search filters
        private DocSearchFilter _docSearchFilterDocNo;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocParty;
        private DocSearchFilter _docSearchFilterDocRefDocNo;
        private DocSearchFilter _docSearchFilterDocAmountAboveOrEqual;
        //dialog forms
        private ProductBatchDialogParentForm _frmProdBatchDlg;
        private DocumentSearch _frmDocSearch;
        private NumberSelectionDialog _frmPrintCopy;
        private DiscountDialog _frmDiscDialog;
        private TaxDialog _frmTaxDialog;
        private PartyAdjustmentDialog _frmPartyAdj;
        private AutoCompleteStringCollection _acscRemarks;
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;
        // product cached data
        private ProductCacheWithLocationBalance _productCache;
        //specific document variables
        private FormMode _fmCurrentFormMode;
        #endregion

        #region controls
        private PanelExtended panButtom;
        private TableLayoutPanelExtended tlpInfoBalance;
        private Label lblTermTotal;
        private Label lblDiscountTotal;
        private Label lblProdValueTotalCaption;
        private TableLayoutPanelExtended tlpNetBal;
        private Label lblNetBalance;
        private TableLayoutPanelExtended tlpTopButtons;
        private ButtonExtended cmdCancel;
        private Label lblTopInfo;
        private ButtonExtended cmdGoFirst;
        private ButtonExtended cmdGoPrev;
        private ButtonExtended cmdGoNext;
        private ButtonExtended cmdGoLast;
        private ButtonExtended cmdFindTran;
        private ButtonExtended cmdAdd;
        private TableLayoutPanelExtended tlpTopInputs;
        private Label lblDocNo;
        private Label lblDocDate;
        private Label lblRemarks;
        private Label lblPartyLedger;
        private Label lblPartyTag;
        private RComboBox rcmbTDLedger;
        private CheckBoxExtended chkConfirmation;
        private Label lblNavigation;
        private Label lblTaxTotal;
        private Label lblLocation;
        private ButtonExtended cmdSave;
        private Label lblDocLedger;
        private Label lblAgent;
        private RComboBox rcmbProducts;
        private TabPage tbpDiscTax;
        private ContextMenuStrip ctxmnuProductDGV;
        private ToolStripMenuItem tsmiProdDGVInsertRow;
        private ToolStripMenuItem tsmiProdDGVDelRow;
        private ToolStripSeparator tsmiProdDGVSep1;
        private ContextMenuStrip ctxmnuTermDGV;
        private ToolStripMenuItem tsmiTermDGVInsertRow;
        private ToolStripMenuItem tsmiTermDGVDelRow;
        private ToolTip tooltipForm;
        private Label lblRefDoc;
        private Label lblOrder;
        private CheckBoxExtended chkJobProcessBilled;
        private GroupBox gbRoundOff;
        private Label lblRoundOffLedger;
        private Label lblRoundOffLedgerCaption;
        private NumberBox numRoundOffAmount;
        private Label lblRoundOffAmount;
        private ToolStripMenuItem tsmiProdDGVExport;
        private ToolStripSeparator tsmiProdDGVSep2;
        private ToolStripSeparator tsmiTermDGVSep1;
        private ToolStripMenuItem tsmiTermDGVExport;
        private ContextMenuStrip ctxmnuExport;
        private ToolStripMenuItem tsmiOtherDGVExport;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.Timer tmrActivateForm;
        private BackgroundWorker bgwStartupInit;
        private LoaderProgress ldrProgress;
        private BackgroundWorker bgwLoadControlData;
        private BackgroundWorker bgwSaveNewDoc;
        private BackgroundWorker bgwUpdateDoc;
        private BackgroundWorker bgwDeleteDoc;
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
        private ButtonExtended cmdReprintVoucher;
        private ButtonExtended cmdSavePrint;
        private Label lblTaxFormType;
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
        private TabPage tbpProductDetails;
        private TabPage tbpTermDetails;
        private ContextMenuStrip ctxmnuTab;
        private ToolStripMenuItem tsmiTabSkipSetting;
        private System.Windows.Forms.Timer tmrReselectRowBarcode;
        private ButtonExtended cmdVoucherPrintPreview;
        private TableLayoutPanelExtended tlpTopBarBase;
        private PanelExtended pbLogo;
        private Label lblUpdatePartyGSTIN;
        private DataGridViewTextBoxColumn colTDSL;
        private DataGridViewComboBoxColumn colTDSign;
        private DataGridViewTextBoxColumn colTDPercent;
        private DataGridViewTextBoxColumn colTDAmt;
        private DataGridViewTextBoxColumn colTDLedger;
        private DataGridViewTextBoxColumn colTDDesc;
        private DataGridViewTextBoxColumn colSL;
        /// <summary>
        /// The constructor replaces this header with the company's location label, so the grid
        /// column matches the lblLocation caption.
        /// </summary>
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
        /// <summary>
        /// The constructor replaces this header with the company's agent label, the same text shown
        /// on lblAgent.
        /// </summary>
        private DataGridViewComboBoxColumn colAgent;
        private Label lblRefNo;
        #endregion

        /// <summary>
        /// Prepares the form either for browsing, when iDocID is 0 or less, or for one document,
        /// when iDocID is above 0. The privileges, settings and formulas it needs are read here and
        /// stored in fields for the rest of the form to use.
        /// </summary>
        public SaleReturnDoc(long iDocID)
        {
            // InitializeComponent creates the designer controls. It must run before any line below
            // touches lblPartyTag, colAgent or the other controls; moving the caption code above
            // it would dereference null fields.
            InitializeComponent();

            // captions from company settings
            lblPartyTag.Text = CachedCompanySetting.Default.DocFieldPartyTagLabel;
            // One company label feeds both the header field caption and the grid column header, so
            // agent and location read the same in both places.
            lblAgent.Text = CachedCompanySetting.Default.DocFieldAgentLabel;
            colAgent.HeaderText = CachedCompanySetting.Default.DocFieldAgentLabel;
            lblLocation.Text = CachedCompanySetting.Default.DocFieldLocationLabel;
            colLocation.HeaderText = CachedCompanySetting.Default.DocFieldLocationLabel;

            // user privileges
            UserPrivilege currentUser = Program.CurrentUser;
            // Overall document access is applied through EnableDisableDocument before the finer
            // privileges are read.
            bool bolDocumentAccess = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc);
            EnableDisableDocument(bolDocumentAccess);
            // Each flag maps to one SaleReturnDoc privilege. The date, rate, discount, tax and
            // term flags are only stored here; add, edit and delete are adjusted for read-only
            // mode below.
            _bolDateChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocDateChange);
            _bolRateChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocRateChange);
            _bolDiscountChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocDiscountChange);
            _bolTaxChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocTaxChange);
            _bolTermChangePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocTermChange);
            _bolAddPrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocAdd);
            _bolEditPrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocEdit);
            _bolDeletePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocDelete);

            bool bolReadOnly = Program.IsProgramReadOnly;
            // Read-only mode clears the three write privileges whatever the user holds. For
            // example, add true with read-only true gives true & !true = false, while add true
            // with read-only false stays true. The other privilege flags are left as read.
            _bolAddPrivilegeAvailable &= !bolReadOnly;
            _bolEditPrivilegeAvailable &= !bolReadOnly;
            _bolDeletePrivilegeAvailable &= !bolReadOnly;

            // In read-only mode all three buttons are disabled and hidden in one call. Otherwise
            // each button follows its own privilege, so a user with add but not delete sees only
            // cmdAdd of the two.
            if (bolReadOnly)
            {
                FormUtil.SetEnableVisible(false, cmdAdd, cmdEdit, cmdDelete);
            }
            else
            {
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            // Attaches the form's handler to the CellValueNeeded event of the product dropdown's
            // grid object, so the grid gets its cell values from this form.
            rcmbProducts.DataGridsObject.CellValueNeeded += rcmbProducts_DataGridsObject_CellValueNeeded;

            // document mode
            _iSingleModeDocID = iDocID;
            // Any positive ID switches to single-document mode. A value of 0, as passed by the
            // parameterless constructor, or a negative value leaves normal mode; the ID is kept
            // either way.
            _bolSingleDocMode = iDocID > 0;
            // The form starts in read mode rather than add or edit mode, whichever document mode
            // was chosen above.
            _fmCurrentFormMode = FormMode.ReadRecord;

            // batch settings
            _sQuantityFieldFormula = BatchRawSetting.GetTranQtyFieldFormula();
            // The transaction quantity and third quantity formulas are read from batch settings
            // and cached in fields.
            _sThirdQtyFieldFormula = BatchRawSetting.GetThirdQtyFieldFormula();
            _iMasterTxtCount = CachedCompanySetting.Default.AdditionalBatchMasterTextFieldCount;
            _iMasterNumCount = CachedCompanySetting.Default.AdditionalBatchMasterNumberFieldCount;
            _iTranTxtCount = CachedCompanySetting.Default.AdditionalBatchTranTextFieldCount;
            _iTranNumCount = CachedCompanySetting.Default.AdditionalBatchTranNumberFieldCount;
            // The array length equals the count of additional transaction number fields, so a
            // count of 0 gives an empty array and the loop below does nothing.
            _sarrTranNumFormula = new string[_iTranNumCount];
            for (int iField = 0; iField < _iTranNumCount; iField++)
                _sarrTranNumFormula[iField] = BatchRawSetting.GetAdditionalBatchTranNumberFieldFormula(iField + 1);

            // GST invoice information
            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
            DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");
            bool bolGSTEnabled = CachedCompanySetting.Default.IsGSTEnabled;
            // The invoice type and point-of-supply labels are visible only when the company has
            // GST enabled; otherwise they stay hidden.
            lblInvoiceType.Visible = bolGSTEnabled;
            lblPointOfSupply.Visible = bolGSTEnabled;
        }

        /// <summary>
        /// Chains to the main constructor with 0L, so a form created this way gets the same setup
        /// and starts in normal mode, not single-document mode.
        /// </summary>
        public SaleReturnDoc() : this(0L)
        {
        }
    }
}
