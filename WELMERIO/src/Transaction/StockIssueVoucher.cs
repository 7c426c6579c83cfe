/*
 * Runs a stock issue voucher form for entering, editing and browsing vouchers. The constructor
 * turns the user's privileges into flags and shows or hides the add, edit and delete buttons.
 * Form_Load applies company and user settings to the product grid and its embedded lookup combos,
 * and Form_Shown then starts a background startup worker while a loader overlay is shown. Keyboard
 * shortcuts lead to navigation, search and reprint while browsing, and to cancel, save and
 * save-print while editing. The search callback builds one of five queries on IssueVoucherDoc,
 * paged ten rows at a time by show ID. SaveDocument picks a new or an existing document save by
 * _fmCurrentFormMode, then may print and refreshes balances and lookup lists, or closes with OK in
 * single-document mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.SalePurchaseRegisters;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockIssueVoucher : FormExtended
    {
        /// <summary>
        /// The constructor fills the privilege flags and Form_Load fills the setting flags. The
        /// add, edit and delete flags are forced to false when the program is read-only, so any
        /// later check of them also sees false.
        /// </summary>
        bool _bolCheckBalanceNegativeOnSave, _bolCheckRowBalanceNegative, _bolSingleDocMode, _bolDoNotReloadProductCacheValue
                    , _bolShowProductBalance, _bolDateChangePrivilegeAvailable, _bolAddPrivilegeAvailable
                    , _bolEditPrivilegeAvailable, _bolDeletePrivilegeAvailable;
        /// <summary>
        /// Holds the SQL condition text for the product cache. Form_Load sets it last, and the
        /// fragment refers to the table by the alias I.
        /// </summary>
        string _sqlProductCacheFilter;
        /// <summary>
        /// _iLastUsedDocLedgerID is read from user settings in Form_Load, replaced after each
        /// successful save, and written back on close outside single-document mode.
        /// _iSingleModeDocID is the ID given to the constructor.
        /// </summary>
        long _iLastUsedDocLedgerID, _iSingleModeDocID;
        /// <summary>
        /// Disposed in Form_FormClosed if it was created.
        /// </summary>
        DocumentSearch _frmDocSearch;
        NumberSelectionDialog _frmPrintCopy;
        AutoCompleteStringCollection _acscRemarks;
        /// <summary>
        /// The constructor creates these five filters. The search handler compares the incoming
        /// filter's Filter value against each of them to choose which query to build.
        /// </summary>
        DocSearchFilter _docSearchFilterShowDocNo, _docSearchFilterDocDate, _docSearchFilterDocRemarks
                    , _docSearchFilterDocQtyAboveOrEqual, _docSearchFilterDocAmountAboveOrEqual;
        ProductCacheWithLocationBalance _productCache;
        IDocumentTheme _theme;
        LedgerBalanceDisplayMode _lbdmLedgerBalance;
        FormMode _fmCurrentFormMode;
        /// <summary>
        /// Runs the search queries. Form_FormClosed disposes it if it is set.
        /// </summary>
        DBH _dbh;
        /// <summary>
        /// Holds one skip flag per grid column, so it is sized to the column count in Form_Load.
        /// PrefUtil loads and saves it under the same key prefix as the column preferences.
        /// </summary>
        bool[] _bolArrIssueColSkip;

        IContainer components;
        PanelExtended picHeader;
        TableLayoutPanelExtended tlpTopButtons;
        ButtonExtended cmdCancel;
        Label lblTopInfo;
        ButtonExtended cmdGoFirst;
        ButtonExtended cmdGoPrev;
        ButtonExtended cmdGoNext;
        ButtonExtended cmdGoLast;
        ButtonExtended cmdDelete;
        ButtonExtended cmdFindTran;
        ButtonExtended cmdEdit;
        ButtonExtended cmdAdd;
        TabControl tabControl;
        TabPage tbpTranDetails;
        RComboBox rcmbLedger;
        RDataGridView dgvProducts;
        ContextMenuStrip ctxmnuIssueDGV;
        ToolStripMenuItem tsmiIssueDGVInsertRow;
        ToolStripMenuItem tsmiIssueDGVDelRow;
        Label lblNavigation;
        TableLayoutPanelExtended tlpTopInputs;
        Label lblDocNo;
        TextBoxExtended txtDocNo;
        Label lblDocDate;
        TableLayoutPanelExtended tlpNetBal;
        CheckBoxExtended chkConfirmation;
        ButtonExtended cmdSave;
        PanelExtended pbLogo;
        DateTimeWriterPicker dtpDocDate;
        Label lblRemarks;
        TextBoxExtended txtRemarks;
        Label lblCapQtyTotal;
        Label lblQtyTotal;
        Label lblCapAmountTotal;
        Label lblAmountTotal;
        Label lblDocUID;
        ToolTip tooltipForm;
        ToolStripSeparator tsmiIssueDGVSep1;
        ToolStripMenuItem tsmiIssueDGVExport;
        PreferenceChangeNotifier preferenceChangeNotifier;
        Label lblTranPeriodLockMsg;
        TableLayoutPanelExtended tlpMiddle;
        LoaderProgress ldrProgress;
        BackgroundWorker bgwStartupInit;
        Label lblLocation;
        ComboBoxExtended cmbLocation;
        Label lblPurchaseLedger;
        RComboBox rcmbDocumentLedger;
        CheckBoxExtended chkIssueReturn;
        RComboBox rcmbProducts;
        RComboBox rcmbCostCenter;
        BackgroundWorker bgwLoadSelectedProduct;
        BackgroundWorker bgwLoadControlData;
        ToolStripSeparator tsmiIssueDGVSep2;
        ToolStripMenuItem tsmiIssueDGVSkip;
        ToolStripMenuItem tsmiIssueDGVSkipSL;
        ToolStripMenuItem tsmiIssueDGVSkipProduct;
        ToolStripMenuItem tsmiIssueDGVSkipQuantity;
        ToolStripMenuItem tsmiIssueDGVSkipUnit;
        ToolStripMenuItem tsmiIssueDGVSkipRate;
        ToolStripMenuItem tsmiIssueDGVSkipAmount;
        ToolStripMenuItem tsmiIssueDGVSkipLedger;
        ToolStripMenuItem tsmiIssueDGVSkipCostCenter;
        ToolStripMenuItem tsmiIssueDGVSkipDescription;
        DataGridViewTextBoxColumn colSL;
        DataGridViewTextBoxColumn colBarcodeSearch;
        DataGridViewTextBoxColumn colProduct;
        DataGridViewTextBoxColumn colQty;
        DataGridViewComboBoxColumn colUnit;
        DataGridViewTextBoxColumn colRate;
        DataGridViewTextBoxColumn colAmount;
        DataGridViewTextBoxColumn colLedger;
        DataGridViewTextBoxColumn colCostCenter;
        DataGridViewTextBoxColumn colDescription;
        System.Windows.Forms.Timer tmrReselectRowBarcode;
        BackgroundWorker bgwNegativeStockCheck;
        ButtonExtended cmdReprintVoucher;
        ButtonExtended cmdSavePrint;
        ButtonExtended cmdVoucherPrintPreview;

        /// <summary>
        /// Passes ID 0, which leaves single-document mode off, so the form opens in normal browsing
        /// mode.
        /// </summary>
        public StockIssueVoucher() : this(0) { }
        /// <summary>
        /// A positive iDocID puts the form in single-document mode: it maximises, closes with OK
        /// after a save, skips the close prompt and does not save user settings on close.
        /// </summary>
        public StockIssueVoucher(long iDocID)
        {
            InitializeComponent();
            lblLocation.Text = CachedCompanySetting.Default.DocFieldLocationLabel;
            // The cost centre column follows the company-wide feature switch.
            colCostCenter.Visible = CachedCompanySetting.Default.FeatureEnabledCostCenter;
            // Mono counts a hidden column's width among the displayed ones, so moving to the
            // description column (Fill, last) scrolled SL and Barcode out of sight; hidden, the
            // cost centre column takes the narrowest width.
            if (!colCostCenter.Visible)
            {
                colCostCenter.MinimumWidth = 2;
                colCostCenter.Width = 2;
            }
            UserPrivilege uP = Program.CurrentUser;
            // The general document privilege decides through EnableDisableDocument whether the
            // document can be used at all; the add, date-change, edit and delete privileges are
            // read separately below.
            bool bolForTran = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDoc);
            EnableDisableDocument(bolForTran);
            _bolDateChangePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDteChange);
            _bolAddPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDocAdd);
            _bolEditPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDocEdit);
            _bolDeletePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDocDelete);
            // Read-only mode overrides each granted privilege, so the flags are false there
            // whatever the user's rights.
            _bolAddPrivilegeAvailable = _bolAddPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = _bolEditPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = _bolDeletePrivilegeAvailable && !Program.IsProgramReadOnly;
            // Both branches hide the three buttons when read-only, because the flags are already
            // false in that case. Otherwise each button follows its own privilege.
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

            // Lets this form supply cell values to the product combo's inner grid when that grid
            // asks for them.
            rcmbProducts.DataGridsObject.CellValueNeeded += rcmbProducts_DataGridsObject_CellValueNeeded;

            _iSingleModeDocID = iDocID;
            _bolSingleDocMode = iDocID > 0;
            // The form starts in ReadRecord mode. Form_KeyDown, Form_FormClosing and SaveDocument
            // all branch on this value.
            _fmCurrentFormMode = FormMode.ReadRecord;
            _docSearchFilterShowDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocRemarks = new DocSearchFilter("Remarks", DocSearchFilterType.Text);
            _docSearchFilterDocQtyAboveOrEqual = new DocSearchFilter("Net Quantity >=", DocSearchFilterType.Double);
            _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Net Amount >=", DocSearchFilterType.Double);
        }

        /// <summary>
        /// Applies preferences, sizes the form, reads the settings and sets which lookup columns
        /// are hidden. Any exception is shown, then logged with its inner message, and the finally
        /// block restores the cursor in every case.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();
                // The column count is read here so the skip-flag array below gets one entry per
                // grid column.
                int iDGVRColCount = dgvProducts.ColumnCount;

                // A single-document form maximises. Otherwise it takes the full client size of its
                // parent.
                if (_bolSingleDocMode)
                    WindowState = FormWindowState.Maximized;
                else
                    Size = Parent.ClientSize;

                // The loader is moved onto the form and brought to the front so that it covers the
                // controls. Form_Resize keeps it centred while it is visible.
                ldrProgress.Parent = this;
                ldrProgress.BringToFront();
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
                _lbdmLedgerBalance = CachedCompanySetting.Default.IssueVoucherLedgerBalanceDisplayMode;
                _bolShowProductBalance = CachedCompanySetting.Default.IssueVoucherShowProductBalance;
                // Defaults to 0 when the user has no stored value.
                _iLastUsedDocLedgerID = UserSetting.Setting.GetSetting("[ISSUE-VOUCHER]LAST_USED_DOC_LEDGER_ID", 0L);
                _bolArrIssueColSkip = new bool[iDGVRColCount];
                // Two separate company switches control negative stock alerts: one for the whole
                // document when saving, and one for each row.
                _bolCheckBalanceNegativeOnSave = CachedCompanySetting.Default.IssueVoucherNegativeStockAlertDocLevel;
                _bolCheckRowBalanceNegative = CachedCompanySetting.Default.IssueVoucherNegativeStockAlertRowLevel;
                // The key prefix must match the one used in Form_FormClosed, or the saved column
                // layout and skip flags will not be found on the next load.
                PrefUtil.LoadDataGridViewColumnPreference(dgvProducts, _bolArrIssueColSkip, "[ISSUE-VOUCHER]TRAN_DGV_");
                chkConfirmation.Checked = UserSetting.Setting.GetSetting("[ISSUE-VOUCHER]SHOW_ALERT", true);
                rcmbLedger.ShowDetailsButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
                rcmbLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
                rcmbCostCenter.ShowInsertButton = CachedCompanySetting.Default.FeatureEnabledCostCenter &&
                                                  Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum
                                                      .CostCenterMaster);
                // Columns 1 and 3 of the document ledger combo are always hidden. Column 2 stays
                // visible only when the ledger balance mode is exactly Display.
                rcmbDocumentLedger.DefaultInvisibleColumns.Add(1);
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                    rcmbDocumentLedger.DefaultInvisibleColumns.Add(2);
                rcmbDocumentLedger.DefaultInvisibleColumns.Add(3);
                // Columns 1–3 and 5–9 of the product combo are always hidden. Columns 4 and 10 are
                // added to the hidden list only when product balance display is off.
                rcmbProducts.DefaultInvisibleColumns.Add(1);
                rcmbProducts.DefaultInvisibleColumns.Add(2);
                rcmbProducts.DefaultInvisibleColumns.Add(3);
                rcmbProducts.DefaultInvisibleColumns.Add(5);
                rcmbProducts.DefaultInvisibleColumns.Add(6);
                rcmbProducts.DefaultInvisibleColumns.Add(7);
                rcmbProducts.DefaultInvisibleColumns.Add(8);
                rcmbProducts.DefaultInvisibleColumns.Add(9);
                if (!_bolShowProductBalance)
                {
                    rcmbProducts.DefaultInvisibleColumns.Add(4);
                    rcmbProducts.DefaultInvisibleColumns.Add(10);
                }
                // The row-level ledger combo uses the same Display rule for column 2 as the
                // document ledger combo, and it always hides its ID column.
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                    rcmbLedger.DefaultInvisibleColumns.Add(2);
                rcmbLedger.DefaultInvisibleColumns.Add(DGVLedger.ID);
                rcmbCostCenter.DefaultInvisibleColumns.Add(DGVCostCenter.ID);
                // The three combos become child controls of the product grid, so they sit inside
                // the grid's area.
                dgvProducts.Controls.Add(rcmbProducts);
                dgvProducts.Controls.Add(rcmbLedger);
                dgvProducts.Controls.Add(rcmbCostCenter);
                // Sets default cell values for the grid's first row (index 0) once the columns and
                // combos are configured.
                SetDGVRowDefaultCellValue(0);
                _sqlProductCacheFilter = "I.bolBatchEnabled = 0"; // Default product filter allowed only non batch
            }
            catch (Exception ex)
            {
                // The user sees only the outer message. The log entry adds the inner exception's
                // message on a new line when there is one.
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts the startup worker only after the form is visible, with a status message on the
        /// main window. Form_FormClosing refuses to close while that worker is busy.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            Program.MDI.SetProgressMsg("Initializing Stock Issue Voucher...", true);
            bgwStartupInit.RunWorkerAsync();
        }

        /// <summary>
        /// Recentres the loader only while it is visible, so it stays over the middle of the
        /// resized form.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            if (ldrProgress.Visible)
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
        }

        /// <summary>
        /// In ReadRecord mode: Escape closes the form, Shift+Home, End, PageUp and PageDown move
        /// through documents, Ctrl+F searches and Ctrl+P reprints. In any other mode the same
        /// Ctrl+P means save and print, and Escape works only while cmdCancel is enabled.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    Close();
                }
                else if (e.KeyCode == Keys.Home && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoFirst.PerformClick();
                }
                else if (e.KeyCode == Keys.End && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoLast.PerformClick();
                }
                else if (e.KeyCode == Keys.PageUp && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoPrev.PerformClick();
                }
                else if (e.KeyCode == Keys.PageDown && e.Shift)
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
                if (e.KeyCode == Keys.Escape && cmdCancel.Enabled)
                {
                    e.SuppressKeyPress = true;
                    cmdCancel.PerformClick();
                }
                else if (e.KeyCode == Keys.F6 && tabControl.Enabled)
                {
                    e.SuppressKeyPress = true;
                    tabControl.SelectTab(tbpTranDetails);
                    dgvProducts.Select();
                }
                else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
                {
                    e.SuppressKeyPress = true;
                    // CanFocus is false when the button is hidden or disabled, so the shortcut
                    // does nothing then. Giving the button focus first makes the control being
                    // edited lose focus, so its leave and validation events run before the save
                    // reads the values.
                    if (cmdSave.CanFocus)
                    {
                        cmdSave.Focus();
                        cmdSave.PerformClick();
                    }
                }
                else if (e.KeyCode == Keys.F11 || (e.KeyCode == Keys.P && e.Control))
                {
                    e.SuppressKeyPress = true;
                    if (cmdSavePrint.CanFocus)
                    {
                        cmdSavePrint.Focus();
                        cmdSavePrint.PerformClick();
                    }
                }
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled for every close reason while the startup worker runs, including
            // a system shutdown.
            if (bgwStartupInit.IsBusy)
            {
                e.Cancel = true;
                return;
            }

            // Only a user-started close of a browse-mode form can be interrupted, and only while
            // confirmations are on and the form is adding or editing. Answering No cancels the
            // close.
            if (e.CloseReason == CloseReason.UserClosing)
                if (!_bolSingleDocMode)
                    if (chkConfirmation.Checked)
                        if (_fmCurrentFormMode != FormMode.ReadRecord)
                            if (Msg.AskQuestion("Are you sure to close the form without saving changes?") == DialogResult.No)
                                e.Cancel = true;
        }

        /// <summary>
        /// Disposes the database helper and the search form first, so they are released in
        /// single-document mode too. The early return then leaves the alert choice, last ledger and
        /// column layout unsaved for that mode. Errors here are only logged and never shown.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (_dbh != null)
                    _dbh.Dispose();
                if (_frmDocSearch != null)
                    _frmDocSearch.Dispose();
                if (_bolSingleDocMode)
                    return;
                {
                    UserSetting.Setting.SetSetting("[ISSUE-VOUCHER]SHOW_ALERT", chkConfirmation.Checked.ToString());
                    UserSetting.Setting.SetSetting("[ISSUE-VOUCHER]LAST_USED_DOC_LEDGER_ID", _iLastUsedDocLedgerID.ToString());
                    PrefUtil.UpdateDataGridViewColumnPreference(dgvProducts, _bolArrIssueColSkip, "[ISSUE-VOUCHER]TRAN_DGV_");
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        // Document search form event
        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                // The sender is the search dialog's result grid. The query result is bound to it
                // directly.
                DataGridView dgvDocSearch = sender as DataGridView;
                string sqlDocSearch;
                // A document number that does not parse as a long returns without a query. The
                // match on iShowID is exact and uses no TOP or paging.
                if (e.SearchFilter.Filter == _docSearchFilterShowDocNo.Filter)
                {
                    long iShowID;
                    if (!long.TryParse(e.SearchString, out iShowID))
                        return;

                    StringBuilder sbF1KeySearchQuery = new StringBuilder();
                    sbF1KeySearchQuery.AppendLine("SELECT iShowID AS [Doc.No],");
                    sbF1KeySearchQuery.AppendLine("   dteDocDate AS [Date],");
                    sbF1KeySearchQuery.AppendLine("   dDocQtyTotal AS [Net-Qty],");
                    sbF1KeySearchQuery.AppendLine("   dDocAmount AS [Net-Amount],");
                    sbF1KeySearchQuery.AppendLine("   vRemarks AS Remarks,");
                    sbF1KeySearchQuery.AppendLine("   iDocNo AS ID");
                    sbF1KeySearchQuery.AppendLine("FROM IssueVoucherDoc");
                    sbF1KeySearchQuery.AppendFormat("WHERE iShowID = {0} ", iShowID);
                    sqlDocSearch = sbF1KeySearchQuery.ToString();
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
                {
                    DateTime dtDocDate;
                    // When the date text does not parse, the search still runs, using the first
                    // date of the financial year.
                    if (!DateTime.TryParse(e.SearchString, out dtDocDate))
                        // Just for API formality
                        dtDocDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();

                    StringBuilder sbF2KeySearchQuery = new StringBuilder();
                    sbF2KeySearchQuery.AppendLine("SELECT TOP 10 iShowID AS [Doc.No],");
                    sbF2KeySearchQuery.AppendLine("   dteDocDate AS [Date],");
                    sbF2KeySearchQuery.AppendLine("   dDocQtyTotal AS [Net-Qty],");
                    sbF2KeySearchQuery.AppendLine("   dDocAmount AS [Net-Amount],");
                    sbF2KeySearchQuery.AppendLine("   vRemarks AS Remarks,");
                    sbF2KeySearchQuery.AppendLine("   iDocNo AS ID");
                    sbF2KeySearchQuery.AppendLine("FROM IssueVoucherDoc");
                    // Both sides are compared in dd/MM/yyyy form (SQL style 103), so a stored time
                    // of day does not stop a match on that day. The invariant culture keeps the
                    // slash separators whatever the local culture is.
                    sbF2KeySearchQuery.AppendFormat("WHERE CONVERT(NVARCHAR, dteDocDate, 103) = N'{0}' \r\n", dtDocDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    // Each paged query keeps only show IDs above the last one found and sorts by
                    // iShowID. With TOP 10, the next request continues after the last row of the
                    // current page.
                    sbF2KeySearchQuery.AppendFormat("   AND iShowID > {0} \r\n", e.LastDocOrShowIDFound);
                    sbF2KeySearchQuery.AppendLine("ORDER BY iShowID");
                    sqlDocSearch = sbF2KeySearchQuery.ToString();
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocRemarks.Filter)
                {
                    // A null search text becomes empty, and each single quote is doubled for the
                    // SQL literal. The match is a prefix LIKE, so an empty text matches every
                    // remark that is not null.
                    string sRemarks = (e.SearchString ?? string.Empty).Replace("'", "''");

                    StringBuilder sbF3KeySearchQuery = new StringBuilder();
                    sbF3KeySearchQuery.AppendLine("SELECT TOP 10 iShowID AS [Doc.No],");
                    sbF3KeySearchQuery.AppendLine("   dteDocDate AS [Date],");
                    sbF3KeySearchQuery.AppendLine("   dDocQtyTotal AS [Net-Qty],");
                    sbF3KeySearchQuery.AppendLine("   dDocAmount AS [Net-Amount],");
                    sbF3KeySearchQuery.AppendLine("   vRemarks AS Remarks,");
                    sbF3KeySearchQuery.AppendLine("   iDocNo AS ID");
                    sbF3KeySearchQuery.AppendLine("FROM IssueVoucherDoc");
                    sbF3KeySearchQuery.AppendFormat("WHERE vRemarks LIKE N'{0}%' \r\n", sRemarks);
                    sbF3KeySearchQuery.AppendFormat("   AND iShowID > {0} \r\n", e.LastDocOrShowIDFound);
                    sbF3KeySearchQuery.AppendLine("ORDER BY iShowID");
                    sqlDocSearch = sbF3KeySearchQuery.ToString();
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocQtyAboveOrEqual.Filter)
                {
                    double dQty;
                    // The text is parsed with the current culture but written into SQL with the
                    // invariant culture. For example, 12,5 entered under a comma-decimal culture
                    // goes into the query as 12.5.
                    if (!double.TryParse(e.SearchString, out dQty))
                        return;

                    StringBuilder sbF4KeySearchQuery = new StringBuilder();
                    sbF4KeySearchQuery.AppendLine("SELECT TOP 10 iShowID AS [Doc.No],");
                    sbF4KeySearchQuery.AppendLine("   dteDocDate AS [Date],");
                    sbF4KeySearchQuery.AppendLine("   dDocQtyTotal AS [Net-Qty],");
                    sbF4KeySearchQuery.AppendLine("   dDocAmount AS [Net-Amount],");
                    sbF4KeySearchQuery.AppendLine("   vRemarks AS Remarks,");
                    sbF4KeySearchQuery.AppendLine("   iDocNo AS ID");
                    sbF4KeySearchQuery.AppendLine("FROM IssueVoucherDoc");
                    sbF4KeySearchQuery.AppendFormat("WHERE dDocQtytotal >= {0} \r\n", dQty.ToString(CultureInfo.InvariantCulture));
                    sbF4KeySearchQuery.AppendFormat("   AND iShowID > {0} \r\n", e.LastDocOrShowIDFound);
                    sbF4KeySearchQuery.AppendLine("ORDER BY iShowID");
                    sqlDocSearch = sbF4KeySearchQuery.ToString();
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocAmountAboveOrEqual.Filter)
                {
                    double dAmount;
                    // Parsed and formatted like the quantity filter. Text that does not parse
                    // returns without a query.
                    if (!double.TryParse(e.SearchString, out dAmount))
                        return;

                    StringBuilder sbF5KeySearchQuery = new StringBuilder();
                    sbF5KeySearchQuery.AppendLine("SELECT TOP 10 iShowID AS [Doc.No],");
                    sbF5KeySearchQuery.AppendLine("   dteDocDate AS [Date],");
                    sbF5KeySearchQuery.AppendLine("   dDocQtyTotal AS [Net-Qty],");
                    sbF5KeySearchQuery.AppendLine("   dDocAmount AS [Net-Amount],");
                    sbF5KeySearchQuery.AppendLine("   vRemarks AS Remarks,");
                    sbF5KeySearchQuery.AppendLine("   iDocNo AS ID");
                    sbF5KeySearchQuery.AppendLine("FROM IssueVoucherDoc");
                    sbF5KeySearchQuery.AppendFormat("WHERE dDocAmount >= {0} \r\n", dAmount.ToString(CultureInfo.InvariantCulture));
                    sbF5KeySearchQuery.AppendFormat("   AND iShowID > {0} \r\n", e.LastDocOrShowIDFound);
                    sbF5KeySearchQuery.AppendLine("ORDER BY iShowID");
                    sqlDocSearch = sbF5KeySearchQuery.ToString();
                }
                else
                    return;
                // Runs the query chosen above and binds the result to the search grid.
                dgvDocSearch.DataSource = _dbh.GetInitedDataTableObject(sqlDocSearch, true);
                // A full page of ten rows means more matches may follow. A short page ends the
                // paging.
                e.MoreRecordMayPresent = dgvDocSearch.RowCount >= 10;
                // Formats apply only when rows came back. The show number is zero-padded to six
                // digits (42 shows as 000042), and quantity and amount show two decimals aligned
                // right.
                if (dgvDocSearch.RowCount > 0)
                {
                    dgvDocSearch.CurrentCell = dgvDocSearch[0, 0];
                    dgvDocSearch.Columns[0].DefaultCellStyle.Format = "000000";
                    dgvDocSearch.Columns[2].DefaultCellStyle.Format = "0.00";
                    dgvDocSearch.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvDocSearch.Columns[3].DefaultCellStyle.Format = "0.00";
                    dgvDocSearch.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            catch (Exception ex)
            {
                // The outer message is shown, but only the inner exception's message is logged,
                // and only when there is one.
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// bolPrint asks for the saved voucher to be printed or displayed before the confirmation
        /// message. A failed save returns at once, with no print, message or refresh.
        /// </summary>
        private void SaveDocument(bool bolPrint)
        {
            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                // SaveNewDocument returns the new document ID, and any value below 1 counts as
                // failure.
                long iSavedDocID = SaveNewDocument();
                if (iSavedDocID < 1) return; // Save not successfull so don't proceed..
                if (bolPrint)
                    PrintOrDisplayVoucher(iSavedDocID, false);
                if (chkConfirmation.Checked)
                    Msg.ShowInfo("The Stock Issue Voucher is saved");

                // In single-document mode the form closes with OK right after the save, and the
                // refresh steps below are skipped.
                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // The cache is reloaded only when product balances are shown, because the saved
                // issue changes those balances.
                if (_bolShowProductBalance)
                    ReloadFirstPageProductCache();
                // The ledger lists are reloaded for every mode except NoDisplay, while Form_Load
                // hides the balance column for every mode except Display.
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    SetDocumentLevelLedger(GetDocLevelLedgerDataTable());
                    SetRowLevelLedger(GetRowLevelLedgerDataTable());
                }
                // Stores the document ledger just used, read from the combo's Text3.
                // Form_FormClosed saves it as a user setting.
                _iLastUsedDocLedgerID = Convert.ToInt64(rcmbDocumentLedger.Text3);
                UpdateAutoCompleteSources();
                // The form mode is not changed in this branch before the controls are prepared.
                PrepareComponentsCurrentMode();
                tabControl.SelectTab(tbpTranDetails);
                // Focus goes to the date picker when the user may change dates, and to the
                // location box otherwise.
                if (_bolDateChangePrivilegeAvailable) dtpDocDate.Select();
                else cmbLocation.Select();
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // The internal document ID comes from txtDocNo.Tag, and the displayed show number
                // comes from its text. SaveExistingDocument needs both.
                long iSelectedDocID = MyCore.GetLong(txtDocNo.Tag);
                long iSelectedShowID = MyCore.GetLong(txtDocNo.Text);
                if (!SaveExistingDocument(iSelectedDocID, iSelectedShowID))
                    return;
                else
                {
                    if (bolPrint)
                        PrintOrDisplayVoucher(iSelectedDocID, false);
                    if (chkConfirmation.Checked)
                        Msg.ShowInfo("The Stock Issue Voucher is updated");
                    if (_bolSingleDocMode)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                        return;
                    }
                    UpdateAutoCompleteSources();

                    if (_bolShowProductBalance)
                        ReloadFirstPageProductCache();
                    // The mode switches to ReadRecord before PrepareComponentsCurrentMode, so the
                    // controls are prepared for browsing. The saved document is then reloaded by
                    // its ID.
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    {
                        SetDocumentLevelLedger(GetDocLevelLedgerDataTable());
                        SetRowLevelLedger(GetRowLevelLedgerDataTable());
                    }
                    _iLastUsedDocLedgerID = Convert.ToInt64(rcmbDocumentLedger.Text3);
                    PrepareComponentsCurrentMode();
                    LoadDocumentByDocumentID(iSelectedDocID, true);
                    tabControl.SelectTab(tbpTranDetails);
                    cmdAdd.Focus();
                }
            }
        }
    }
}
