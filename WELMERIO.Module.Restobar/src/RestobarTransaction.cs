/*
 * Holds the state of a Windows Forms transaction window derived from FormExtended. It declares
 * boolean option and privilege flags, ledger and location IDs, cached DataTables, dialog instances
 * and query parameter objects. It also declares the controls, background workers and timers laid
 * out across tabs, grids and panels, and four public events. Only three fields carry initial
 * values. Code that reads any other flag, ID, cache or dialog must run after something assigns it,
 * or it sees false, zero or null.
 */
using System;
using System.ComponentModel;
using System.Data;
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
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region Class Member Variables
        /// <summary>
        /// Explicitly set to false, which is also the default for a bool field, so this flag and
        /// the next one start cleared for every new form instance.
        /// </summary>
        private bool _Is_FrontDesk_Active = false;
        private bool _FORM_CLOSING = false;
        /// <summary>
        /// This flag and the other bool fields without an initializer start as false. A test of any
        /// of them for true fails until a value is assigned.
        /// </summary>
        private bool _bolInclusiveTaxDocument;
        private bool _bolMasterRateEnabled;
        private bool _bolBillingTenderDialogEnabled;
        private bool _bolFinalSettlementTenderDialogEnabled;
        private bool _bolDoNotReloadProductCacheValue;
        private bool _bolAdditionalPartyDataEnabled;
        private bool _bolRemarksEnabled;

        private bool _bolMasterDiscountEnabled;
        private bool _bolCashDiscInputEnabled;
        private bool _bolDiscountEnabled;
        private bool _bolTermInputEnabled;
        private bool _bolProductionFormulaEnabled;
        /// <summary>
        /// This int sits among the bool flags and starts at 0 until it is assigned.
        /// </summary>
        private int _iLastBillDisplayCount;
        private bool _bolAllowZeroOrNegativeValues;
        private bool _bolShowProductBalance;
        private bool _bolRoundOffControlEnabled;
        private bool _bolLoadGSTRule;

        /// <summary>
        /// The privilege flags also default to false. Any check that requires one of them to be
        /// true fails until the flag is explicitly set.
        /// </summary>
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolShowSaleDocPrivilegeAvailable;
        private bool _bolSaleAddPrivilegeAvailable;
        private bool _bolCashDocAddPrivilegeAvailable;
        private bool _bolKBOTEditOrCancelPrivilegeAvailable;


        /// <summary>
        /// Three DataInstructionParam fields, one per named data area. All three stay null until
        /// objects are created and assigned, so code using them must run after that.
        /// </summary>
        private DataInstructionParam _paramTableStatus;
        private DataInstructionParam _paramKOTDetails;
        private DataInstructionParam _paramRecentBills;

        /// <summary>
        /// Both animation counters are ints that start at 0. Being plain fields, they keep their
        /// values between uses until reset.
        /// </summary>
        private int _iAnimateProductFieldCtr;
        private int _iAnimateWaiterFieldCtr;
        /// <summary>
        /// The ledger, location and filter-group IDs are stored as long. Each starts at 0 until it
        /// is loaded, so 0 is what a read sees before assignment.
        /// </summary>
        private long _iSaleDocLedgerID;
        private long _iDefaultCashLedgerID;
        private long _iDefaultBankCardLedgerID;
        private long _iDefaultGiftCardBankLedgerID;
        private long _iStoreLocationID;
        private long _iLastProductFilterGroupID;
        /// <summary>
        /// Starts at 0 like the other long IDs. Any value assigned here persists until it is
        /// overwritten.
        /// </summary>
        private long _iKBOTIDInEdit;
        /// <summary>
        /// A string field starts as null, not as an empty string. Code that concatenates or
        /// compares it must allow for null before it is first assigned.
        /// </summary>
        private string _sqlProductCacheFilter;
        /// <summary>
        /// Both DataTable caches are null until filled. Reading Rows or Columns before then throws
        /// NullReferenceException.
        /// </summary>
        private DataTable _dtTenderPartyLedgerCache;
        private DataTable _dtWaiterCache;
        /// <summary>
        /// Each dialog field is null until an instance is assigned. Showing or configuring one
        /// before that throws NullReferenceException.
        /// </summary>
        private TenderDialog _frmTenderAmount;
        private TableTransferDialog _frmTableTransfer;
        private TableToRoomTransferDialog _frmTableToRoomTransfer;
        private DiscountDialog _frmDiscDialog;
        private TaxDialog _frmTaxDialog;
        private PartyLedgerChangeDialog _frmChangePartyLedgerDialog;
        private RestobarProfileSetting _restProfileSetting;
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;
        private RAnimation _awKBOTDetails;
        private ProductCacheWithLocationBalance _productCache;
        private TermGridColIndex _TDC;
        /// <summary>
        /// The field initializer runs before any constructor body, so this object already exists
        /// when construction code runs. It is the only reference-type field here with an
        /// initializer.
        /// </summary>
        private RestobarMode _restobarMode = new RestobarMode();
        
        /// <summary>
        /// Starts null until a value is assigned.
        /// </summary>
        private MyItem _myiDefaultTermLedger;

        /// <summary>
        /// The log handler, version and user privilege objects are all null until assigned.
        /// </summary>
        private RLogHandler _logHandler;
        private Version _verAssemblyVersion;
        private UserPrivilege _upCurrentUser;
        #endregion

        #region Form Controls
        private IContainer components;
        /// <summary>
        /// Every control is a plain field that is null until an instance is created and assigned.
        /// Accessing a member of one earlier throws NullReferenceException.
        /// </summary>
        private SplitContainerExtended splitTableStatusAnd2ndSplit;
        private GroupBox gbTableStatus;
        private TabControl tabControl;
        /// <summary>
        /// One of three TabPage fields, together with tbpBillGen and tbpSettlement.
        /// </summary>
        private TabPage tbpKBOTEntry;
        private DataGridView dgvSelectedKBOTItems;
        private ButtonExtended cmdAddItem;
        private NumberBox numAmount;
        private NumberBox numRate;
        private ComboBoxExtended cmbUnit;
        private NumberBox numQty;
        /// <summary>
        /// Declared as a NumberBox, not a text box, despite its prefix.
        /// </summary>
        private NumberBox txtSL;
        private Label lblProdSelAmount;
        private Label lblProdSelRate;
        private Label lblProdSelUnit;
        private Label lblProdSelQty;
        private Label lblProdSelProductRef;
        private Label lblProdSelSL;
        private ButtonExtended cmdSaveKBOT;
        private Label lblProductGrop;
        private ComboBoxExtended cmbProductGroup;
        private Label lblWaiter;
        private Label lblTableRef;
        private Label lblKOTSL;
        private Label lblKOTDate;
        private TabPage tbpBillGen;
        private SplitContainerExtended splitContainerRightMost;
        private Label lblWelmerioKBOT;
        private TextBoxExtended txtWelmerioKBOTAmount;
        private CheckBoxExtended chkComplementaryKBOT;
        private ButtonExtended cmdSavePrintKBOT;
        /// <summary>
        /// A BackgroundWorker's DoWork handler runs on a thread-pool thread, so it must not touch
        /// controls directly. ProgressChanged and RunWorkerCompleted are raised through the
        /// synchronization context that was current when RunWorkerAsync was called.
        /// </summary>
        private BackgroundWorker bgwUpdateTableStatus;
        private GroupBox gbKBOTDetailsByTableRef;
        private DataGridView dgvKBOTDetails;
        private GroupBox gbRecentSaleBills;
        /// <summary>
        /// The same threading rule applies to this worker. Calling RunWorkerAsync while IsBusy is
        /// true throws InvalidOperationException, so a new run must wait until the previous one
        /// completes.
        /// </summary>
        private BackgroundWorker bgwKOTDetails;
        private ContextMenuStrip ctxmnuTableStatus;
        private ToolStripMenuItem tsmiTSDetails;
        /// <summary>
        /// This worker follows the same threading and IsBusy rules as the other BackgroundWorker
        /// fields.
        /// </summary>
        private BackgroundWorker bgwRecentBills;
        private DataGridView dgvRecentSaleBills;
        private CheckBoxExtended chkWarnKBOTEntry;
        private Label lblTitleTotalBarServicePlace;
        private ComboBoxExtended cmbServicePlace;
        /// <summary>
        /// Declared as a PanelExtended, despite its prefix.
        /// </summary>
        private PanelExtended pbLogo;
        private ContextMenuStrip ctxmnuKBOTEntryItems;
        private ToolStripMenuItem tsmiDeleteKBOTEnteredItem;
        private ContextMenuStrip ctxmnuRecentSaleBills;
        private ToolStripSeparator tssTSSepTableManage;
        private ToolStripMenuItem tsmiTSBillGen;
        private ContextMenuStrip ctxmnuKBOTDetails;
        private ToolStripMenuItem tsmiKSCancelKBOT;
        private ToolStripMenuItem tsmiKSPrintKBOT;
        private ToolStripMenuItem tsmiRSBPrintSaleBill;
        /// <summary>
        /// The table status grid is an RDataGridView, unlike the plain DataGridView fields such as
        /// dgvKBOTDetails and dgvRecentSaleBills.
        /// </summary>
        private RDataGridView dgvTableStatus;
        private RComboBox rcmbProducts;
        private Label lblTaxNatureIndicatorKBOTEntry;
        private TableLayoutPanelExtended tlpKOT;
        private ToolStripMenuItem tsmiExportKBOTEnteredItem;
        private ToolStripSeparator tssTSSepBillGen;
        private ToolStripMenuItem tsmiTSColumnVisibility;
        private ToolStripSeparator tsmiTDSep1;
        private ToolStripMenuItem tsmiKSColumnVisibility;
        private DateTimePickerExtended dtpKBOTDate;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private TableLayoutPanelExtended tlpLeftBottomPanel;
        private Label lblDragHint;
        private TextBoxExtended txtKBOTSL;
        private TableLayoutPanelExtended tlpBillGenerate;
        private DateTimePickerExtended dtpBillGenDate;
        private RComboBox rcmbPartyLedger;
        private Label lblPartyLedger;
        private TextBoxExtended txtSaleDocShowNo;
        private Label lblBillShowNo;
        private ComboBoxExtended cmbTableRefBilling;
        private Label lblBillGenTableRef;
        private Label lblBillDate;
        private Label lblTaxNatureIndicatorBillGenerate;
        private CheckBoxExtended chkWarnBillGenerate;
        private ButtonExtended cmdSavePrintBillGen;
        private ButtonExtended cmdSaveBillGen;
        private Label lblRoundOffLedger;
        private Label label4;
        private NumberBox numRoundOffAmount;
        private Label lblRoundOffAmount;
        private DataGridView dgvBillGenData;
        private GradientTLP gtlpInfoBalance;
        private Label lblNetTotalAmount;
        private Label lblNetTotal;
        private Label lblTaxTotalAmount;
        private Label lblTaxTotal;
        private Label lblTermTotalAmount;
        private Label lblTermTotal;
        private Label lblDiscountTotalAmount;
        private Label lblDiscountTotal;
        private Label lblTermsSectionHeader;
        private RComboBox rcmbTDLedger;
        private Label lblProdValueTotalCaption;
        private Label lblProdValueTotal;
        private ToolTip toolTip;
        private GradientTLP gtlpAdditionalPartyData;
        private Label lblName;
        private TextBoxExtended txtName;
        private Label lblPhone;
        private TextBoxExtended txtPhone;
        private Label lblAddress;
        private TextBoxExtended txtAddress;
        private GradientTLP gtlpRemarks;
        private Label lblRemarks;
        private TextBoxExtended txtRemarks;
        /// <summary>
        /// The bill generation grid's columns are declared individually, so code can reach each
        /// column through its field without looking it up by name or index.
        /// </summary>
        private DataGridViewTextBoxColumn colSLBillGenerate;
        private DataGridViewTextBoxColumn colQtyBillGenerate;
        private DataGridViewTextBoxColumn colUnitBillGenerate;
        private DataGridViewTextBoxColumn colProductBillGenerate;
        private DataGridViewTextBoxColumn colRateBillGenerate;
        private DataGridViewTextBoxColumn colMRPBillGenerate;
        private DataGridViewTextBoxColumn colProdValBillGenerate;
        private DataGridViewTextBoxColumn colDiscBillGenerate;
        private DataGridViewTextBoxColumn colTaxableBillGenerate;
        private DataGridViewTextBoxColumn colTaxBillGenerate;
        private DataGridViewTextBoxColumn colNetAmountBillGenerate;
        private DataGridViewTextBoxColumn colWaiterIDBillGenerate;
        private TableLayoutPanelExtended tlpTermHeader;
        private Label lblKBOTListCaption;
        private Label lblKBOTList;
        private ToolStripMenuItem tsmiRSBShowSaleDoc;
        private ToolStripSeparator tssRSBSaleBill;
        private ToolStripMenuItem tsmiRSBReceivePaymentAgainstBill;
        private Timer tmrAnimateProductField;
        private ComboBoxExtended cmbTableRef;
        private ButtonExtended cmdCancelKOTInput;
        private PanelExtended panHeader;
        private ToolStripMenuItem tsmiTSTableTransfer;
        private ToolStripSeparator tssTSSepShowDetails;
        private ToolStripMenuItem tsmiTSTableMerge;
        private ToolStripMenuItem tsmiKSEditKBOT;
        private ToolStripSeparator tssRSBTranSec;
        private ToolStripMenuItem tsmiRSBColumnVisibility;
        private ToolStripMenuItem tsmiTSRefresh;
        /// <summary>
        /// The KBOT details grid columns, including an ID column, are kept as fields so code can
        /// address a cell by column object.
        /// </summary>
        private DataGridViewTextBoxColumn colKBOTDetailsSL;
        private DataGridViewTextBoxColumn colKBOTDetailsAmount;
        private DataGridViewTextBoxColumn colKBOTDetailsTime;
        private DataGridViewTextBoxColumn colKBOTDetailsComp;
        private DataGridViewTextBoxColumn colKBOTDetailsWaiter;
        private DataGridViewTextBoxColumn colKBOTDetailsID;
        private RDataGridView dgvTermDetails;
        private ToolStripMenuItem tsmiRSBRefresh;
        private ToolStripMenuItem tsmiTSEstimatePrint;
        private TableLayoutPanelExtended tlpTitleFields;
        private Label lblStoreLocationTitle;
        private Label lblCashLedgerTitle;
        private Label lblSalesLedgerTitle;
        private Label lblSalesLedgerValue;
        private Label lblCashLedgerValue;
        private Label lblStoreLocationValue;
        private Label lblServicePlaceValue;
        private Label lblServicePlaceTitle;
        private GradientTLP gtlpTotalBar;
        private SplitContainerExtended splitMainInputAndRight;
        private GradientTLP gtlpKOTHeaderInput;
        private GradientTLP gtlpKOTRowInput;
        /// <summary>
        /// Columns of the selected KBOT items grid, ending with a right padding column after the
        /// amount column.
        /// </summary>
        private DataGridViewTextBoxColumn colKBOTSL;
        private DataGridViewTextBoxColumn colKBOTPID;
        private DataGridViewTextBoxColumn colKBOTProduct;
        private DataGridViewTextBoxColumn colKBOTQty;
        private DataGridViewTextBoxColumn colKBOTUnit;
        private DataGridViewTextBoxColumn colKBOTRate;
        private DataGridViewTextBoxColumn colKBOTAmount;
        private DataGridViewTextBoxColumn colKBOTRightPad;
        private DataGridViewTextBoxColumn colTDSL;
        /// <summary>
        /// The only combo box column among the grid columns. A cell value that matches none of the
        /// column's items makes the grid raise its DataError event.
        /// </summary>
        private DataGridViewComboBoxColumn colTDSign;
        private DataGridViewTextBoxColumn colTDPercent;
        private DataGridViewTextBoxColumn colTDAmt;
        private DataGridViewTextBoxColumn colTDLedger;
        private DataGridViewTextBoxColumn colTDDesc;
        private GradientTLP gradientTLP1;
        private GradientTLP gtlpBillGenHeaderInput;
        private GradientTLP gtlpAutoRoundOff;
        private GradientTLP gtlpBillGenFooter;
        private RComboBox rcmbWaiter;
        private PanelExtended panInfoLogoBottomLeft;
        private Timer tmrAnimateWaiterField;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel tslblStatus;
        private ToolStripStatusLabel tslblMsg;
        private ToolStripStatusLabel tslblCalc;
        private ToolStripStatusLabel tslblCurrentFinancialYear;
        private ToolStripStatusLabel tslblInfo;
        private ToolStripProgressBar tsProgress;
        private ToolStripStatusLabel tslblProgress;
        /// <summary>
        /// The table status grid columns include a service place ID column next to the service
        /// place column.
        /// </summary>
        private DataGridViewTextBoxColumn colTableStatusTableRef;
        private DataGridViewTextBoxColumn colTableStatusAmount;
        private DataGridViewTextBoxColumn colTableStatusRunningDuration;
        private DataGridViewTextBoxColumn colTableStatusTime;
        private DataGridViewTextBoxColumn colTableStatusServicePlace;
        private DataGridViewTextBoxColumn colTableStatusServiceCharge;
        private DataGridViewTextBoxColumn colTableStatusServicePlaceID;
        private Label lblRoomGuestIdentityValue;
        /// <summary>
        /// The recent sale bills grid columns end with an ID column.
        /// </summary>
        private DataGridViewTextBoxColumn colRecentBillShowID;
        private DataGridViewTextBoxColumn colRecentBillTableRef;
        private DataGridViewTextBoxColumn colRecentBillAmount;
        private DataGridViewTextBoxColumn colRecentBillAdjusted;
        private DataGridViewTextBoxColumn colRecentBillDate;
        private DataGridViewTextBoxColumn colRecentBillService;
        private DataGridViewTextBoxColumn colRecentBillID;
        private ButtonExtended cmdCancelBillEntry;
        private ToolStripMenuItem tsmiTSExport;
        private ToolStripMenuItem tsmiRSBExport;
        private ToolStripMenuItem tsmiKExportKBOT;
        private ContextMenuStrip ctxmnuExportOnlyGrid;
        private ToolStripMenuItem mnuCtxExport;
        private ToolStripMenuItem tsmiTSTableToRoomTransfer;
        private Timer tmrAutoRefreshTableStatus;
        /// <summary>
        /// The third TabPage field, declared after the bill generation page.
        /// </summary>
        private TabPage tbpSettlement;
        private GradientTLP gradientTLP2;
        private ButtonExtended cmdSMGetBillInfo;
        private Label label1;
        private TextBoxExtended txtSMBillNo;
        private GradientTLP gradientTLP3;
        private TableLayoutPanelExtended tlpBillSettlement;
        private GradientTLP gradientTLP5;
        private ButtonExtended cmdCancelSettlement;
        private ButtonExtended cmdSaveSettlement;
        private CheckBoxExtended chkAlertSettlement;
        private GradientTLP gradientTLP4;
        private Label lblBillUserValue;
        private Label lblBillUserCap;
        private Label lblPartyLedgerCap;
        private Label lblBillNoCap;
        private Label lblBillDateCap;
        private Label lblServiceAtCap;
        private Label lblBillIDCap;
        private Label lblBillNoValue;
        private Label lblPartyLedgerValue;
        private Label lblBillDateValue;
        private Label lblServiceAtValue;
        private Label lblBillTableValue;
        private Label lblBillWaiterCap;
        private Label lblBillIDValue;
        private Label lblBillTableCap;
        private Label lblBillWaiterValue;
        private Label lblBillTaxCap;
        private Label lblBillTaxValue;
        private Label lblBillTermValue;
        private Label lblBillNetValue;
        private Label lblBillDiscCap;
        private Label lblBillNetCap;
        private Label lblBillTermCap;
        private Label lblBillDiscValue;
        private Label lblSMLabelOnAc;
        private Label lblSMLabelCash;
        private Label lblSMLabelBankCard;
        private Label lblSMLabelGiftCard;
        /// <summary>
        /// The settlement section has four amount inputs (cash, bank card, gift card, on account),
        /// each with a description text box. Only the on-account row also has a ledger combo box.
        /// </summary>
        private RComboBox rcmbSMLedgerOnAc;
        private TextBoxExtended txtSMDescCash;
        private TextBoxExtended txtSMDescBank;
        private TextBoxExtended txtSMDescGiftCard;
        private TextBoxExtended txtSMDescOnAc;
        private NumberBox numSMAmountCash;
        private NumberBox numSMAmountBank;
        private NumberBox numSMAmountGiftCard;
        private NumberBox numSMAmountOnAc;
        private Label lblSMCashLedger;
        private Label lblSMBankLedger;
        private Label lblSMGiftCardLedger;
        private Label label7;
        private DateTimePickerExtended dtpSettlement;
        private ToolStripMenuItem tsmiRSBBillSettlement;
        private GradientTLP gradientTLP6;
        private Label label2;
        private Label label3;
        /// <summary>
        /// The cash received and cash refund inputs are NumberBox fields like the other amount
        /// inputs.
        /// </summary>
        private NumberBox numBSCashReceived;
        private NumberBox numBSCashRefund;
        private PanelExtended panSwitchToWELMERIO;
        private PanelExtended panSwitchToFrontDesk;
        private Label lblTranPeriodLockMsg;
        private GradientTLP gtlpCashDiscount;
        private Label label6;
        private Label lblCashDiscPercentSign;
        private NumberBox numCashDiscPercent;
        /// <summary>
        /// This fourth BackgroundWorker field follows the same threading and IsBusy rules as the
        /// other three.
        /// </summary>
        private BackgroundWorker bgwLoadAdditionalPartyData;
        #endregion

        #region Custom Event Declarations
        /// <summary>
        /// Event triggered when the transaction form wants to activate the main window.
        /// </summary>
        public event EventHandler Restobar_ActivateWELMERIOMainWindow;
        /// <summary>
        /// Event triggered when the transaction form want to load front desk module.
        /// </summary>
        public event EventHandler Restobar_LoadFrontDeskModule;
        /// <summary>
        /// Event triggered when the transaction form wants a document to be loaded.
        /// </summary>
        public event DocumentLoadRequested Restobar_DocumentLoadRequested;
        /// <summary>
        /// Event triggered when the transaction form want to create new party ledger
        /// </summary>
        public event PartyLedgerCreateRequest Restobar_PartyLedgerCreateRequest;
        #endregion
    }
}
