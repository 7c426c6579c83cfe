/*
 * Runs the credit note voucher screen. The constructor turns the current user's privileges and the
 * program's read-only state into the add, edit and delete button states, and an ID above zero
 * opens the form in single-document mode. Form_Load chooses a GST or VAT tax dialog and restores
 * per-user preferences, then sets up the ledger and HSN lookups and builds the tax-type and
 * tax-ledger SQL text held in fields. Form_Shown starts the startup worker, and FormClosing
 * refuses to close until that worker finishes. FormClosed disposes dialogs and saves preferences.
 * The search handler pages through matching documents, and UpdateRowTaxInfo recomputes one grid
 * row's tax and net.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using ClosedXML.Excel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using WELMERIO;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.TaxRegister;
using WELMERIO.Shared.SQLClient;
using WELMERIO.CReports.FinalAccount;
using WELMERIO.CReports.Stock;
using WELMERIO.Report.TaxReports;
using WELMERIO.JsEvaluator;

namespace WELMERIO.Forms.Transaction
{
    public partial class CreditNoteVoucher : FormExtended
    {

        #region Constructor & Private variable decleration.


        /// <summary>
        /// Passes an ID of 0, which leaves single-document mode off because that mode needs an ID
        /// above zero.
        /// </summary>
        public CreditNoteVoucher()
            : this(0)
        {
            // Constructor
        }


        /// <summary>
        /// Applies privileges before the form is used, so buttons start in the right state. For
        /// example, CreditNoteVoucher(25) opens single-document mode for document 25.
        /// </summary>
        public CreditNoteVoucher(long iDocID)
        {
            InitializeComponent();
            lblAgent.Text = CachedCompanySetting.Default.DocFieldAgentLabel;
            UserPrivilege CurrentUser = Program.CurrentUser;
            // The overall credit note privilege decides, through EnableDisableDocument, whether
            // the document can be worked on at all.
            bool AccessPrivilegeAvailable = CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CreditNoteDoc);
            EnableDisableDocument(AccessPrivilegeAvailable);
            _bolDateChangePrivilegeAvailable = CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CreditNoteDocDateChange);
            _bolAddPrivilegeAvailable = CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CreditNoteDocAdd);
            _bolEditPrivilegeAvailable = CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CreditNoteDocEdit);
            _bolDeletePrivilegeAvailable = CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CreditNoteDocDelete);
            // Each add, edit and delete flag is also cleared in read-only mode, so later tests of
            // these flags respect read-only without checking Program.IsProgramReadOnly again.
            _bolAddPrivilegeAvailable = _bolAddPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = _bolEditPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = _bolDeletePrivilegeAvailable && !Program.IsProgramReadOnly;
            if (Program.IsProgramReadOnly)
            {
                // In read-only mode, false is passed for all four buttons whatever privileges the
                // user holds.
                FormUtil.SetEnableVisible(false, new Control[] { cmdAdd, cmdAddOption, cmdEdit, cmdDelete });
            }
            else
            {
                // Otherwise each button follows its own flag, and cmdAddOption shares the add flag
                // with cmdAdd.
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, new Control[] { cmdAdd, cmdAddOption });
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, new Control[] { cmdEdit });
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, new Control[] { cmdDelete });
            }
            // Hooks rcmbLedger_SelectionPopupForm_VisibleChanged to the VisibleChanged event of
            // the ledger combo's selection form.
            rcmbLedger.SelectionFormObject.VisibleChanged += new EventHandler(rcmbLedger_SelectionPopupForm_VisibleChanged);
            _iSingleModeDocID = iDocID;
            // Single mode is derived only from the ID. Form_FormClosing skips its discard prompt
            // in this mode, and Form_FormClosed skips saving preferences.
            _bolSingleDocMode = iDocID > 0;
            // The form starts in read mode. Form_KeyDown and Form_FormClosing both branch on this
            // value.
            _fmCurrentFormMode = FormMode.ReadRecord;
            // DocSearch_DocSearchEventHandler compares the incoming filter against these four
            // objects' Filter values to choose its query.
            _docSearchFilterShowDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocRemarks = new DocSearchFilter("Remarks", DocSearchFilterType.Text);
            _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Net >=", DocSearchFilterType.Double);
            // The GST invoice-type and place-of-supply labels start with empty text and are
            // visible only when GST is enabled.
            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
            DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");
            lblInvoiceType.Visible = CachedCompanySetting.Default.IsGSTEnabled;
            lblPointOfSupply.Visible = CachedCompanySetting.Default.IsGSTEnabled;
        }


        /// <summary>
        /// True when the form was opened for one document ID. It is set only in the constructor.
        /// </summary>
        private bool _bolSingleDocMode;
        /// <summary>
        /// Read from the company setting in Form_Load. It decides whether the agent label and combo
        /// are visible.
        /// </summary>
        private bool _bolDocLevelAgent;
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolAddPrivilegeAvailable;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;
        /// <summary>
        /// The tax bases depend on the GST setting that is in force when the form object is
        /// created.
        /// </summary>
        private string[] _sArrTaxBases = TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled); // Never Null
        private long _iSingleModeDocID;
        private DocumentSearch _frmDocSearch;
        private NumberSelectionDialog _frmPrintCopy;
        private TaxDialog _frmTaxDialog;
        private PartyAdjustmentDialog _frmPartyAdj;
        private AutoCompleteStringCollection _acscRemarks;

        private DocSearchFilter _docSearchFilterShowDocNo;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocRemarks;
        private DocSearchFilter _docSearchFilterDocAmountAboveOrEqual;
        /// <summary>
        /// The SQL text for tax types and tax ledgers is built once in Form_Load. It has a GST
        /// variant and a VAT variant with different filters and column names.
        /// </summary>
        private string _sqlTaxTypeCache;
        private string _sqlTaxLedgerCache;
        private IDocumentTheme _theme;
        /// <summary>
        /// Read in Form_Load. Any value other than NoDisplay adds a balance column to the
        /// default-invisible lists of both ledger combos, and the value is also passed into the
        /// party ledger cache query.
        /// </summary>
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;

        private IContainer components;
        private PanelExtended picHeader;
        private TableLayoutPanelExtended tlpTopButtons;
        private ButtonExtended cmdCancel;
        private System.Windows.Forms.Label lblTopInfo;
        private ButtonExtended cmdGoFirst;
        private ButtonExtended cmdGoPrev;
        private ButtonExtended cmdGoNext;
        private ButtonExtended cmdGoLast;
        private ButtonExtended cmdDelete;
        private ButtonExtended cmdFindTran;
        private ButtonExtended cmdEdit;
        private ButtonExtended cmdAdd;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tbpTranDetails;
        private RDataGridView dgvTransaction;
        private ContextMenuStrip ctxmnuLedgerDGV;
        private ToolStripMenuItem tsmiLedgerDGVInsertRow;
        private ToolStripMenuItem tsmiLedgerDGVDelRow;
        private System.Windows.Forms.Label lblNavigation;
        private TableLayoutPanelExtended tlpTopInputs;
        private System.Windows.Forms.Label lblDocNo;
        private TextBoxExtended txtDocNo;
        private System.Windows.Forms.Label lblDocDate;
        private TableLayoutPanelExtended tlpNetBal;
        private CheckBoxExtended chkConfirmation;
        private ButtonExtended cmdSave;
        private DateTimeWriterPicker dtpDocDate;
        private System.Windows.Forms.Label lblRemarks;
        private TextBoxExtended txtRemarks;
        private System.Windows.Forms.Label lblNetTotalCaption;
        private System.Windows.Forms.Label lblDocUID;
        private System.Windows.Forms.ToolTip tooltipForm;
        private ToolStripSeparator tsmiLedgerDGVSep1;
        private ToolStripMenuItem tsmiLedgerDGVExport;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private TableLayoutPanelExtended tlpMiddle;
        private LoaderProgress ldrProgress;
        private BackgroundWorker bgwStartupInit;
        private ButtonExtended cmdAddOption;
        private ContextMenuStrip ctxmnuAddOptions;
        private ToolStripMenuItem tsmiCopyCurrentDocument;
        private ButtonExtended cmdReprintVoucher;
        private ButtonExtended cmdSavePrint;
        private System.Windows.Forms.Label lblPartyLedger;
        private RComboBox rcmbPartyLedger;
        private System.Windows.Forms.Label lblNetTotalAmount;
        private System.Windows.Forms.Label lblAgent;
        private ComboBoxExtended cmbAgent;
        private RComboBox rcmbLedger;
        private ButtonExtended cmdVoucherPrintPreview;
        private TableLayoutPanelExtended tlpTopBarBase;
        private System.Windows.Forms.Label lblPointOfSupply;
        private System.Windows.Forms.Label lblDocIDDisplay;
        private PanelExtended pbLogo;
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private System.Windows.Forms.Label lblUpdatePartyGSTIN;
        private System.Windows.Forms.Label lblInvoiceType;
        private VComboBox vcmbHSNCode;
        private DataGridViewTextBoxColumn colSL;
        private DataGridViewTextBoxColumn colLedger;
        private DataGridViewTextBoxColumn colHSN;
        private DataGridViewTextBoxColumn colAmount;
        private DataGridViewTextBoxColumn colTax;
        private DataGridViewTextBoxColumn colNet;
        private DataGridViewTextBoxColumn colDescription;
        private BackgroundWorker bgwTaxInit;
        private System.Windows.Forms.Label label1;
        private ComboBoxExtended cmbInvoiceRefType;
        private System.Windows.Forms.Label label2;
        private VComboBox vcmbOriginalInvoiceRef;
        private System.Windows.Forms.Label label3;
        private ComboBoxExtended cmbReason;
        private System.Windows.Forms.Label label4;
        private TextBoxExtended txtRefNo;
        private System.Windows.Forms.Label lblTaxTotalAmount;
        private System.Windows.Forms.Label lblTaxTotalCaption;
        private System.Windows.Forms.Label label5;
        private DateTimeWriterPicker dtpRefDate;
        private System.Windows.Forms.Label label6;
        private DateTimeWriterPicker dtpOriginalInvoiceRefDate;

        #endregion



        #region Property Methods


        /// <summary>
        /// Holds ReadRecord from the constructor onward. Any other value counts as add or edit mode
        /// for the keyboard shortcuts and the close prompt.
        /// </summary>
        private FormMode _fmCurrentFormMode;
        private DataTable _dtPartyLedgerCache;
        /// <summary>
        /// Built in Form_Load from the party filter restored there and the balance display mode.
        /// </summary>
        private string _sqlPartyLedgerCache;


        #endregion



        #region Event Handlers


        /// <summary>
        /// Sets up the form in a fixed order. It creates the tax dialog first, because its designer
        /// size is the default for the saved size, and restores the party filter before the cache
        /// query reads it. Any exception is shown and logged, and the finally block always restores
        /// the cursor.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // With GST, a default TaxDialog is used and the HSN column is shown. Otherwise the
                // dialog is built over the sale tax ledger view with Output VAT, and the HSN
                // column is hidden.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    _frmTaxDialog = new TaxDialog();
                    // changes for gst voucher
                    colHSN.Visible = true;
                }
                else
                {
                    _frmTaxDialog = new TaxDialog("VW_SaleTaxLedger", "Output VAT");
                    colHSN.Visible = false;
                }
                this.SetPreferenceStyle();
                // Single mode, or a form with no parent, opens maximized. Otherwise the form takes
                // the size of its parent's client area.
                if (_bolSingleDocMode || base.Parent == null)
                {
                    // To start with invoice mode size must be exactly maximized
                    // If alternate transaction device has been implemented into
                    // the MDI then the check the base.Parent for null or not
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    base.Size = base.Parent.ClientSize;
                }
                // The loader is placed on this form and centred. Form_Resize re-centres it for as
                // long as it stays visible.
                ldrProgress.Parent = this;
                ldrProgress.BringToFront();
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
                _lbdmLedgerBalance = CachedCompanySetting.Default.CreditNoteVoucherLedgerBalanceDisplayMode;
                _bolDocLevelAgent = CachedCompanySetting.Default.CreditNoteVoucherDocLevelAgent;
                lblAgent.Visible = _bolDocLevelAgent;
                cmbAgent.Visible = _bolDocLevelAgent;
                // Restores the close-confirmation preference, which is on by default.
                // Form_FormClosed writes it back.
                chkConfirmation.Checked = UserSetting.Setting.GetSetting("[CREDITNOTE-VOUCHER]SHOW_ALERT", true);
                // The size is stored as text through the Size TypeConverter. The dialog's current
                // size serves as the default, so the first run keeps its designer size.
                // Form_FormClosed writes the value with the same converter, so the text
                // round-trips.
                System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Size));
                string StringStandardSize = converter.ConvertToString(_frmTaxDialog.Size);
                Size LastRecordedTaxFormSize = (Size)converter.ConvertFromString(UserSetting.Setting.GetSetting("[CREDITNOTE-VOUCHER]TAX_LEDGER_SIZE", StringStandardSize));
                _frmTaxDialog.Size = LastRecordedTaxFormSize;

                // The insert button on the ledger lookup appears only for users who hold the
                // ledger master privilege.
                rcmbLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
                rcmbLedger.DefaultInvisibleColumns.Add(DGVLedger.Type);
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    // The Balance column is added to the invisible defaults only when the display
                    // mode is not NoDisplay.
                    rcmbLedger.DefaultInvisibleColumns.Add(DGVLedger.Balance);
                }
                rcmbLedger.DefaultInvisibleColumns.Add(DGVLedger.ID);

                // For the party ledger combo, columns 1 and 3 through 8 are always in the
                // invisible defaults. Column 2 is added under the same balance-mode test as the
                // ledger combo.
                rcmbPartyLedger.DefaultInvisibleColumns.Add(1);
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    rcmbPartyLedger.DefaultInvisibleColumns.Add(2);
                }
                rcmbPartyLedger.DefaultInvisibleColumns.Add(3);
                rcmbPartyLedger.DefaultInvisibleColumns.Add(4);
                rcmbPartyLedger.DefaultInvisibleColumns.Add(5);
                rcmbPartyLedger.DefaultInvisibleColumns.Add(6);
                rcmbPartyLedger.DefaultInvisibleColumns.Add(7);
                rcmbPartyLedger.DefaultInvisibleColumns.Add(8);

                // Restores the last party filter, with Debtor as the default, from three options.
                // The selection is saved again on close.
                string OldFilter = UserSetting.Setting.GetSetting("[CREDITNOTE-VOUCHER]PARTY_LEDGER_FILTER", "Debtor");
                string[] Options = new string[] { "All", "Debtor", "Creditor" };
                rcmbPartyLedger.setDataFilterOptions(Options, OldFilter);

                // if GST enabled, add HSN code lookup
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    // The HSN lookup lists a blank code with the description Unknown ahead of the
                    // master rows, so a row can carry no code. Because UNION is used, duplicate
                    // rows from HSNMaster are dropped.
                    StringBuilder sbHSNCode = new StringBuilder();
                    sbHSNCode.AppendLine("SELECT N'' AS [HSN/SAC-Code],");
                    sbHSNCode.AppendLine("       N'' AS [Chapter-Code],");
                    sbHSNCode.AppendLine("       N'Unknown' AS Description");
                    sbHSNCode.AppendLine("UNION");
                    sbHSNCode.AppendLine("SELECT vHSNCode AS [HSN/SAC-Code],");
                    sbHSNCode.AppendLine("       vChapterNo AS [Chapter-Code],");
                    sbHSNCode.AppendLine("       vDescription AS Description");
                    sbHSNCode.AppendLine("FROM HSNMaster");
                    int[] iArrEmptyColumns = new int[0];
                    // Column index 2, Description, is passed as the description column, and no
                    // columns are marked empty.
                    int[] iArrDescriptionColumn = new int[] { 2 };

                    // The query runs on the setting connection string. HSN/SAC-Code serves as both
                    // the display and the value column, with Program.CacheSize as the cache size.
                    vcmbHSNCode.InitVirtualDataQuery(DBH.GetSettingConnectionString(), sbHSNCode.ToString(),
                        "HSN/SAC-Code", "HSN/SAC-Code", Program.CacheSize, iArrEmptyColumns, iArrDescriptionColumn);
                }
                // The HSN combo is parented to the transaction grid even when GST is off and no
                // query was set up for it.
                vcmbHSNCode.Parent = dgvTransaction;
                // This must run after setDataFilterOptions, because it reads the filter restored a
                // few lines above.
                _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(),
                    _lbdmLedgerBalance);
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    // GST tax types are those tagged GST. Tax ledgers are those whose ledger-type
                    // nature is Integrated Tax, Central Tax, State / UT Tax or Cess, with the
                    // columns aliased as ID and Ledger.
                    StringBuilder sbSQLStat = new StringBuilder();
                    sbSQLStat.AppendLine("SELECT iTaxTypeID,");
                    sbSQLStat.AppendLine("       vTaxType");
                    sbSQLStat.AppendLine("FROM TaxTypes");
                    sbSQLStat.AppendLine("WHERE (vTag1 = N'GST')");
                    sbSQLStat.AppendLine("ORDER BY vTaxType;");
                    _sqlTaxTypeCache = sbSQLStat.ToString();
                    // Setting Length to 0 empties the builder so it can be reused for the ledger
                    // query.
                    sbSQLStat.Length = 0;
                    sbSQLStat.AppendLine("SELECT GL.iLedgerID AS ID,");
                    sbSQLStat.AppendLine("       GL.vLedgerName AS Ledger");
                    sbSQLStat.AppendLine("FROM GLedger AS GL");
                    sbSQLStat.AppendLine("INNER JOIN LedgerType AS LT ");
                    sbSQLStat.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                    sbSQLStat.AppendLine("WHERE(LT.vLedgerNature = N'Integrated Tax')");
                    sbSQLStat.AppendLine("   OR (LT.vLedgerNature = N'Central Tax')");
                    sbSQLStat.AppendLine("   OR (LT.vLedgerNature = N'State / UT Tax')");
                    sbSQLStat.AppendLine("   OR (LT.vLedgerNature = N'Cess')");
                    sbSQLStat.AppendLine("ORDER BY Ledger;");
                    _sqlTaxLedgerCache = sbSQLStat.ToString();
                }
                // Changes for only vat registered users.
                else
                {
                    {
                        // The VAT tax types are limited to those linked through ProvinceTaxType to
                        // the company's province, whose ID is formatted directly into the SQL. Tax
                        // ledgers are those of nature Output VAT or Input VAT, and their column
                        // names are not aliased.
                        StringBuilder sbSQLStat = new StringBuilder();
                        sbSQLStat.AppendLine("SELECT TT.iTaxTypeID,");
                        sbSQLStat.AppendLine("       TT.vTaxType");
                        sbSQLStat.AppendLine("FROM TaxTypes AS TT");
                        sbSQLStat.AppendLine("INNER JOIN ProvinceTaxType AS PT ON TT.iTaxTypeID = PT.iTaxTypeID");
                        sbSQLStat.AppendFormat("WHERE(PT.iProvinceID = {0}) \r\n", CachedCompanySetting.Default.CompanyProvinceID);
                        sbSQLStat.AppendLine("ORDER BY TT.vTaxType;");
                        _sqlTaxTypeCache = sbSQLStat.ToString();
                        sbSQLStat.Length = 0;
                        sbSQLStat.AppendLine("SELECT GL.iLedgerID,");
                        sbSQLStat.AppendLine("       GL.vLedgerName");
                        sbSQLStat.AppendLine("FROM GLedger AS GL");
                        sbSQLStat.AppendLine("INNER JOIN LedgerType AS TT ON GL.iLedgerTypeID = TT.iLedgerTypeID");
                        sbSQLStat.AppendLine("WHERE (TT.vLedgerNature = N'Output VAT')");
                        sbSQLStat.AppendLine("   OR (TT.vLedgerNature = N'Input VAT')");
                        sbSQLStat.AppendLine("ORDER BY vLedgerName;");
                        _sqlTaxLedgerCache = sbSQLStat.ToString();
                    }

                }
                // The ledger combo becomes a child of the grid before row 0 receives its default
                // cell values.
                dgvTransaction.Controls.Add(this.rcmbLedger);
                this.SetDGVRowDefaultCellValue(0);
            }
            catch (Exception exp)
            {
                // Shows the error, then logs it together with any inner exception message.
                Msg.ShowError(exp.Message);
                StringBuilder sbMsg = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Initialization goes on in the background worker while the MDI shows a progress message.
        /// Until the worker finishes, Form_FormClosing cancels every close.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            Program.MDI.SetProgressMsg("Initializing Credit Note Document...", true);
            bgwStartupInit.RunWorkerAsync();
        }


        /// <summary>
        /// Re-centring is needed only while the loader is shown.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            if (ldrProgress.Visible)
            {
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
            }
        }


        /// <summary>
        /// In read mode the keys navigate, search or reprint. In add or edit mode they cancel, jump
        /// to the grid, save, or save and print. Ctrl+P therefore reprints in read mode but saves
        /// and prints in edit mode.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                // Below operations can be done in View mode
                if (e.KeyCode == Keys.Escape) // Close form
                {
                    // SuppressKeyPress stops the key from also reaching the focused control.
                    e.SuppressKeyPress = true;
                    this.Close();
                }
                else if (e.KeyCode == Keys.Home && e.Shift) // Move to First Invoice
                {
                    e.SuppressKeyPress = true;
                    // Shift+Home, Shift+End, Shift+PageUp and Shift+PageDown act through the
                    // navigation buttons' own click handlers.
                    cmdGoFirst.PerformClick();
                }
                else if (e.KeyCode == Keys.End && e.Shift) // Move to Last Invoice
                {
                    e.SuppressKeyPress = true;
                    cmdGoLast.PerformClick();
                }
                else if (e.KeyCode == Keys.PageUp && e.Shift) // Move to Previous Invoice
                {
                    e.SuppressKeyPress = true;
                    cmdGoPrev.PerformClick();
                }
                else if (e.KeyCode == Keys.PageDown && e.Shift) // Move to Next Invoice
                {
                    e.SuppressKeyPress = true;
                    cmdGoNext.PerformClick();
                }
                else if (e.KeyCode == Keys.F && e.Control)
                {
                    e.SuppressKeyPress = true;
                    cmdFindTran.PerformClick();
                }
                else if (e.KeyCode == Keys.P && e.Control)
                {
                    e.SuppressKeyPress = true;
                    cmdReprintVoucher.PerformClick();
                }
            }
            else
            {
                // Below operations can be done in Add or Edit mode
                if (e.KeyCode == Keys.Escape && this.cmdCancel.Enabled)
                {
                    // exits from Add or Edit mode
                    e.SuppressKeyPress = true;
                    // Escape leaves add or edit mode only while the cancel button is enabled.
                    // Otherwise the key passes through.
                    this.cmdCancel.PerformClick();
                }
                else if (e.KeyCode == Keys.F6 && tabControl.Enabled)
                {
                    // F6 selects the details tab and the grid only while the tab control is
                    // enabled.
                    e.SuppressKeyPress = true;
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();
                }
                else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
                {
                    e.SuppressKeyPress = true;
                    // The key is swallowed even when the save button cannot take focus. In that
                    // case nothing is saved.
                    if (cmdSave.CanFocus)
                    {
                        cmdSave.Focus();
                        cmdSave.PerformClick();
                    }
                }
                else if (e.KeyCode == Keys.F11 || (e.KeyCode == Keys.P && e.Control))
                {
                    e.SuppressKeyPress = true;
                    // F11 and Ctrl+P follow the same rule for the save-and-print button.
                    if (cmdSavePrint.CanFocus)
                    {
                        cmdSavePrint.Focus();
                        cmdSavePrint.PerformClick();
                    }
                }
            }
        }


        /// <summary>
        /// Closing is refused while the startup worker is busy. After that, a discard prompt can
        /// stop the close.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgwStartupInit.IsBusy)
            {
                // ignore the close command as the startup initiation is not completed
                e.Cancel = true;
                return;
            }
            // The prompt appears only when all of these hold: the user is closing the form, it is
            // not in single mode, confirmation is checked, and it is in add or edit mode. Any
            // other close reason skips the prompt. Answering No cancels the close.
            if (e.CloseReason == CloseReason.UserClosing &&
                !_bolSingleDocMode &&
                chkConfirmation.Checked &&
                _fmCurrentFormMode != FormMode.ReadRecord &&
                Msg.AskQuestion("Are you sure to close the form without saving changes?") == DialogResult.No)
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Disposes each dialog that has been created. Of these, only the tax dialog is always
        /// created, in Form_Load. Preferences are then saved.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (_frmDocSearch != null)
                {
                    _frmDocSearch.Dispose();
                }
                if (_frmPrintCopy != null)
                {
                    _frmPrintCopy.Dispose();
                }
                if (_frmTaxDialog != null)
                {
                    _frmTaxDialog.Dispose();
                }
                if (_frmPartyAdj != null)
                {
                    _frmPartyAdj.Dispose();
                }
                // The return comes after the dialogs are disposed, so single mode still releases
                // them but saves no preferences.
                if (_bolSingleDocMode)
                {
                    // No need to save preferences like form size etc 
                    // in single mode as it is closed mostly after save or invoice print
                    // so preference saving of invoice form position, size
                    // in single mode will create conflict with the setting when
                    // all invoice form is directly opened
                    return;
                }
                // Saves the confirmation flag and the party filter that Form_Load restores under
                // the same keys.
                UserSetting.Setting.SetSetting("[CREDITNOTE-VOUCHER]SHOW_ALERT", chkConfirmation.Checked.ToString());

                UserSetting.Setting.SetSetting("[CREDITNOTE-VOUCHER]PARTY_LEDGER_FILTER", rcmbPartyLedger.getSelectedFilter());
                // Saves the tax dialog size with the same converter and key that Form_Load reads.
                System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Size));
                string StringStandardSize = converter.ConvertToString(_frmTaxDialog.Size);
                UserSetting.Setting.SetSetting("[CREDITNOTE-VOUCHER]TAX_LEDGER_SIZE", StringStandardSize);
            }
            catch (Exception exp)
            { 
                // Errors here are only logged, with no message box, since the form is already
                // closed.
                StringBuilder sbMsg = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }


        /// <summary>
        /// The sender is the search result grid. Apart from the exact doc-number lookup, each query
        /// returns at most 10 rows with iShowID above e.LastDocOrShowIDFound, ordered by doc
        /// number, so each call fetches the next page. For example, if the last page ended at show
        /// ID 40, the next page starts above 40.
        /// </summary>
        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                string sqlStat;
                if (e.SearchFilter.Filter == _docSearchFilterShowDocNo.Filter)//"Doc. No")
                {
                    // A doc-number search matches iShowID exactly, with no TOP or paging
                    // condition.
                    sqlStat = "SELECT iShowID AS [Doc.No], dteDocDate AS [Date], dDocTotal AS Net, vRemarks AS Remarks, " +
                        "iDocNo AS ID FROM CreditNoteDoc WHERE iShowID = " + MyCore.GetLong(e.SearchString);
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)//"Date")
                {
                    DateTime DocDate;
                    // Search text that is not a valid date falls back to the first date of the
                    // financial year.
                    if (!DateTime.TryParse(e.SearchString, out DocDate))
                    {
                        DocDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                    }
                    // CONVERT style 103 turns the stored date into dd/mm/yyyy text, which is
                    // compared with the date formatted the same way in the invariant culture. For
                    // example, 5 March 2024 becomes 05/03/2024.
                    sqlStat = "SELECT TOP 10 iShowID AS [Doc.No], dteDocDate AS [Date], dDocTotal AS Net, vRemarks AS Remarks, " +
                        "iDocNo AS ID FROM CreditNoteDoc WHERE CONVERT(NVARCHAR, dteDocDate, 103) = N'" +
                        DocDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "' AND iShowID > " + e.LastDocOrShowIDFound + " ORDER BY [Doc.No]";
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocRemarks.Filter)//"Remarks")
                {
                    // The remarks search is a prefix match. A null search string counts as empty,
                    // which matches every remark, and single quotes are doubled inside the
                    // literal.
                    sqlStat = "SELECT TOP 10 iShowID AS [Doc.No], dteDocDate AS [Date], dDocTotal AS Net, vRemarks AS Remarks, " +
                        "iDocNo AS ID FROM CreditNoteDoc WHERE vRemarks LIKE N'" + (e.SearchString ?? string.Empty).Replace("'", "''") +
                        "%' AND iShowID > " + e.LastDocOrShowIDFound + " ORDER BY [Doc.No]";
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocAmountAboveOrEqual.Filter)//"Net >=")
                {
                    // The amount search returns documents whose total is at least the parsed
                    // search value.
                    sqlStat = "SELECT TOP 10 iShowID AS [Doc.No], dteDocDate AS [Date], dDocTotal AS Net, vRemarks AS Remarks, " +
                        "iDocNo AS ID FROM CreditNoteDoc WHERE dDocTotal >=" + MyCore.GetDouble(e.SearchString) +
                        " AND iShowID > " + e.LastDocOrShowIDFound + " ORDER BY [Doc.No]";
                }
                else
                {
                    // An unknown filter leaves the grid as it was.
                    return;
                }
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(sqlStat, true);
                }
                // More pages are assumed whenever a full page of 10 rows returns, so exactly 10
                // matches still reports that more may exist.
                e.MoreRecordMayPresent = dgv.RowCount >= 10;
                if (dgv.RowCount > 0)
                {
                    // Selects the first cell and shows column 2, Net, with two decimals,
                    // right-aligned. This happens only when rows exist.
                    dgv.CurrentCell = dgv[0, 0];
                    dgv.Columns[2].DefaultCellStyle.Format = "0.00";
                    dgv.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            catch (Exception exp)
            {
                // Shows the error. Only the inner exception message, when there is one, is logged.
                Msg.ShowError(exp.Message);
                if (exp.InnerException != null)
                {
                    Program.LogEvent(exp.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }


        /// <summary>
        /// The same row amount serves as the ledger, transaction, sales-return and taxable amount
        /// passed to UpdateLITaxData. The tax cell's Tag must hold this row's LIDataCollection. The
        /// results are written back as the tax total and as the net rounded to 2 places. For
        /// example, an amount of 100 with tax of 18 gives tax 18 and net 118.
        /// </summary>
        private void UpdateRowTaxInfo(int iCurrentRowIndex)
        {
            // The displayed text is parsed, so an empty or non-numeric amount throws
            // FormatException.
            double LedgerAmount = Convert.ToDouble(dgvTransaction[colAmount.Index, iCurrentRowIndex].FormattedValue);
            double TransactionAmount = LedgerAmount;
            double SalesReturnAmount = LedgerAmount;
            double STaxableAmount = LedgerAmount;

            LIDataCollection TaxData = dgvTransaction[colTax.Index, iCurrentRowIndex].Tag as LIDataCollection;
            DocDBOperation.UpdateLITaxData(TaxData, LedgerAmount, TransactionAmount, SalesReturnAmount, STaxableAmount, false);

            dgvTransaction[colTax.Index, iCurrentRowIndex].Value = TaxData.TotalAmount;
            dgvTransaction[colNet.Index, iCurrentRowIndex].Value = Math.Round(LedgerAmount + TaxData.TotalAmount, 2);
        }

        #endregion
    }
}
