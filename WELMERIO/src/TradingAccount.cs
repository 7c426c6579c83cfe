/*
 * Shows a two-sided trading or income and expenditure statement as of a picked day, built from
 * VW_LedgerTransaction, and lets the user drill from it to ledger balances, then to vouchers, and
 * on to the source document or the stock valuation dialog. Form_Load places the window, limits the
 * date to the financial year and opens the single DBH connection. Form_Shown then calls
 * LoadTradingAccount, which picks a loader by the view name in cmbPLView. Each loader asks a
 * matching Init method for a debit table and a credit table, writes them side by side and appends
 * the balancing c/d and total rows, while cmdReport_Click passes the same tables to the
 * report-table builders. currentPhase and dicDrillPhaseParam are the shared state that DrillDown,
 * DrillUp and RefreshCurrentPhase read and write to know which level is showing and what opened
 * it, and any caught error disables the grid, the top bar and the Suppress Zero box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.CReports.FinalAccount;
using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Forms.Transaction;
using WELMERIO.Properties;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Trading account, or income and expenditure account for a non-profit company, as of a chosen
    /// date. It has three drill levels: the two-sided statement, the ledger balances under one
    /// entry, and the vouchers of one ledger.
    /// </summary>
    public class TradingAccount : FormExtended
    {
        /// <summary>
        /// Remembers what each level was opened with, under keys "LedgerBalance@FILTER",
        /// "Vouchers@LEDGER_NAME" and "Vouchers@IS_OPENING_STOCK". Refresh reloads from these, and
        /// moving back up uses them to reselect the entry last opened. Values are only ever added
        /// or overwritten, never removed.
        /// </summary>
        private Dictionary<string, string> dicDrillPhaseParam = new Dictionary<string, string>();
        /// <summary>
        /// False until the user first drills down; until then, Escape at the top level closes
        /// without asking.
        /// </summary>
        private bool _bolAlertFormClose = false;
        /// <summary>
        /// Starts at 0, which matches no DrillPhase member, until the first load sets it. So the
        /// refresh raised when Form_Load restores the Suppress Zero box takes neither branch and
        /// runs no query, before the connection exists.
        /// </summary>
        private DrillPhase currentPhase;
        /// <summary>
        /// Grid column of the name last drilled from at the top level: 0 or 2 in the four-column
        /// views, 1 or 4 in Group with Ledger.
        /// </summary>
        private int iDrillColIndex = 0;
        /// <summary>
        /// Created in Form_Load and disposed in Form_FormClosed. Every query in the form runs
        /// through its GetInitedDataTableObject, and the FinalAccount stock lookups take it as
        /// their connection too.
        /// </summary>
        private DBH dbh;
        /// <summary>
        /// Set to true when a document opened from the voucher level, or the stock valuation
        /// dialog, closes with OK. Nothing sets it back to false, and only Form_FormClosed reads
        /// it, turning it into DialogResult.OK in dialog mode.
        /// </summary>
        private bool bolDrillDownValueChanged;
        /// <summary>
        /// Supplied by the caller. Form_Load treats any negative height as not given and replaces
        /// the whole size with the last saved size or 80% of the parent.
        /// </summary>
        private Size szDefaultWinSize;
        /// <summary>
        /// Only an X of exactly -100 counts as not given. Any other point, other negative values
        /// included, is used as the window position unchanged.
        /// </summary>
        private Point pntDefaultWinLocation;
        /// <summary>
        /// Applied to WindowState in Form_Load, after the size and location have been set.
        /// </summary>
        private FormWindowState fwzFormWindowState;
        /// <summary>
        /// In dialog mode the caller supplies the position, the window size is not saved on close,
        /// Escape closes without asking, and a changed document is reported back as
        /// DialogResult.OK.
        /// </summary>
        private bool bolDialogWinMode;

        /// <summary>
        /// Fixed in the constructor from the company's non-profit setting. It is used for the
        /// window caption, the top-level title and the report's name text.
        /// </summary>
        private readonly string _sTradingAccountName;
        /// <summary>
        /// Label of the balancing row written on the debit side when credits exceed debits. With "
        /// c/d" appended it becomes grid text that IsEmptyOrBalanceName refuses to drill into.
        /// </summary>
        private readonly string _sWelmerioProfitString;
        /// <summary>
        /// Label of the balancing row written on the credit side when debits exceed credits. It is
        /// matched by IsEmptyOrBalanceName in the same way as the profit label.
        /// </summary>
        private readonly string _sWelmerioLossString;
        /// <summary>
        /// Header of the debit name column in both grid layouts, and the text of the report's
        /// txtParticulars1 object.
        /// </summary>
        private readonly string _sPartulars1;
        /// <summary>
        /// Header of the credit name column in both grid layouts, and the text of the report's
        /// txtParticulars2 object.
        /// </summary>
        private readonly string _sPartulars2;

        #region Constructors

        /// <summary>
        /// Stores the placement values and fixes all the wording by company type. No query runs
        /// here, because the connection is only opened later in Form_Load.
        /// </summary>
        public TradingAccount(bool bolDialogWinMode, Size szDefaultWinSize, Point pntDefaultWinLocation, FormWindowState fwzFormWindowState)
        {
            // Must come first: it creates every control, fills cmbPLView with the five view names
            // the branches compare against, and wires all the event handlers.
            InitializeComponent();

            // The four placement values are only kept here. Form_Load applies them once the
            // designer layout exists.
            this.bolDialogWinMode = bolDialogWinMode;
            this.szDefaultWinSize = szDefaultWinSize;
            this.pntDefaultWinLocation = pntDefaultWinLocation;
            this.fwzFormWindowState = fwzFormWindowState;

            // These labels also feed the report, and IsEmptyOrBalanceName matches the balancing
            // rows by them.
            if (CachedCompanySetting.Default.IsNonProfitOrganization)
            {
                // Non-profit wording. The two sides are headed INCOME and EXPENDITURE, and the
                // balancing rows read as income or expenditure.
                _sTradingAccountName = "Income & Expenditure Account";
                _sWelmerioProfitString = "Welmerio Income";
                _sWelmerioLossString = "Welmerio Expenditure";
                _sPartulars1 = "INCOME";
                _sPartulars2 = "EXPENDITURE";
            }
            else
            {
                // Trading wording. Both name columns share the PARTICULARS header, and the
                // balancing rows name the profit and loss account.
                _sTradingAccountName = "Trading Account";
                _sWelmerioProfitString = "Profit & Loss a/c (Welmerio Profit)";
                _sWelmerioLossString = "Profit & Loss a/c (Welmerio Loss)";
                _sPartulars1 = "PARTICULARS";
                _sPartulars2 = "PARTICULARS";
            }

            // Replaces the designer caption, so the window title follows the wording chosen above.
            this.Text = _sTradingAccountName;
        }

        /// <summary>
        /// -100 in both size and location means "not given". Form_Load then uses the last or 80%
        /// parent size and centres on the parent.
        /// </summary>
        public TradingAccount()
            : this(false, new Size(-100, -100), new Point(-100, -100), FormWindowState.Normal)
        {
        }

        #endregion Constructors

        #region Form Event Handler

        /// <summary>
        /// Any failure here disables the grid, the top bar and the Suppress Zero box, and
        /// Form_Shown then skips the first load.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // One try covers placement, saved settings, the date range and the connection, so
            // every failure ends in the same disabled state.
            try
            {
                // The wait cursor is restored in the finally block on every path, including the
                // early returns.
                Cursor.Current = Cursors.WaitCursor;
                // Applies the preferred font and the grid row colours. The same method runs again
                // whenever the preference notifier raises its theme event.
                SetPreferenceStyle();

                #region Form Size

                // The default constructor passes -100, so the negative test picks up that case as
                // well as any other negative height.
                if (this.szDefaultWinSize.Height < 0)
                {
                    this.szDefaultWinSize = FormUtil.GetLastOrNPercentParentSize(this, 80); // 80% of parent size)
                }
                // The size is assigned whether it was given by the caller or derived just above.
                this.Size = szDefaultWinSize;

                #endregion Form Size

                #region Form Location

                // Only X is tested, so a caller passing X = -100 gets a centred window whatever Y
                // it passed.
                if (this.pntDefaultWinLocation.X == -100)
                {
                    this.pntDefaultWinLocation = FormUtil.CenterParentLocation(this);
                }
                // StartPosition is Manual in the designer code, so this assignment decides where
                // the window opens.
                this.Location = this.pntDefaultWinLocation;

                #endregion Form Location

                #region Form State

                // Applied last of the three placement values.
                this.WindowState = this.fwzFormWindowState;

                #endregion Form State

                // Setting Checked can raise CheckedChanged and with it RefreshCurrentPhase; see
                // currentPhase for why no query runs yet.
                chkSuppressZeros.Checked = Convert.ToBoolean(RegHandler.GetAppSetting(this.Name, "SuppressZeros", true));

                // The earliest date allowed is the day before the financial year starts. With the
                // next-day cutoff, that date counts only rows dated before the year and undated
                // rows.
                dtpDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear().AddDays(-1);
                // The last day of the financial year is the latest choice. The queries' next-day
                // cutoff turns it into the first moment after the year, so the whole year is
                // counted.
                dtpDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                // Today is used when it falls inside the year; otherwise the year's last day is
                // used.
                if ((DateTime.Today >= dtpDate.MinDate) && (DateTime.Today <= dtpDate.MaxDate))
                {
                    // Today lies inside the year, so the statement opens as of today.
                    dtpDate.Value = DateTime.Today;
                }
                else
                {
                    // For example, when today is after the year's end, the statement opens as of
                    // the year's last day rather than failing the range check.
                    dtpDate.Value = dtpDate.MaxDate;
                }

                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so no
                // refresh runs here; the first load comes from Form_Shown.
                cmbPLView.SelectedIndex = 0;

                #region Database Connection

                // One named connection serves the form for its whole life: every query and stock
                // lookup reuses it until the form closes.
                dbh = new DBH("Trading Account Connection");

                // GetConnection reports failure by returning null and handing the exception out
                // through ex.
                Exception ex = null;
                // A null connection is handled like a thrown exception: the message is shown, the
                // event is logged and the controls are disabled.
                if (dbh.GetConnection(ref ex) == null)
                {
                    // The user sees only the outer message. The log entry built below also carries
                    // the inner one.
                    Msg.ShowError(ex.Message);

                    // The inner message, when there is one, goes on its own line after the outer
                    // message.
                    StringBuilder errorMessage = new StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        errorMessage.AppendLine();
                        errorMessage.AppendLine(ex.InnerException.Message);
                    }
                    // Logged as an error, with the method and class names taken by reflection.
                    Program.LogEvent(errorMessage.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                    // These three disabled controls are the form's shared failure state.
                    // Form_Shown, Refresh, Drill Up and Escape all check dgvResult.Enabled before
                    // doing anything.
                    chkSuppressZeros.Enabled = false;
                    dgvResult.Enabled = false;
                    tlpTop.Enabled = false;
                    // Leaves the grid empty. Form_Shown then finds it disabled and loads nothing.
                    return;
                }

                #endregion Database Connection
            }
            catch (DBLibWarning warnEx)
            {
                // A warning from the database layer is shown and logged by its own message only.
                Msg.ShowError(warnEx.Message);
                Program.LogEvent(warnEx.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (DBLibSqlException sqlEx)
            {
                // The user sees the SQL exception's message, while the log records the message of
                // its inner exception.
                Msg.ShowError(sqlEx.Message);
                Program.LogEvent(sqlEx.InnerException.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (Exception ex)
            {
                // Any other failure during setup takes the same path as a failed connection.
                Msg.ShowError(ex.Message);

                StringBuilder fullMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    fullMessage.AppendLine();
                    fullMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(fullMessage.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            finally
            {
                // Runs after each return above, so the cursor never stays busy.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs after the form is first displayed. After a failed Form_Load the grid is disabled
        /// and nothing is loaded.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // Enabled doubles as the success flag of Form_Load.
            if (dgvResult.Enabled)
            {
                // The only automatic load. Later loads come from Refresh, a view choice, the
                // Suppress Zero box, Drill Up and the reloads after a document or dialog closes.
                LoadTradingAccount();
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the grid. Escape moves up one
        /// level, and F3 runs the report even while the grid is disabled.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape does nothing while the grid is disabled, so after an error the form closes
            // only through Close or the window itself.
            if ((e.KeyCode == Keys.Escape) && dgvResult.Enabled)
            {
                // At the top level this closes the form; below it, it reloads the level above.
                this.DrillUp();
            }
            else if (e.KeyCode == Keys.F3)
            {
                // Stops F3 from also reaching the control that has focus.
                e.SuppressKeyPress = true;
                // Routes through cmdReport_Click, so the key and the button share one path.
                this.cmdReport.PerformClick();
            }
        }

        /// <summary>
        /// The Suppress Zero choice is saved under this form's name. In normal mode the window size
        /// is saved; in dialog mode DialogResult is set to OK when a document changed while
        /// drilling.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saved under the form's Name, the same key Form_Load reads on the next opening.
            RegHandler.SaveAppSetting(this.Name, "SuppressZeros", chkSuppressZeros.Checked);
            // Releases the connection opened in Form_Load; no query can run after this.
            dbh.Dispose();

            // Only a normal window records its size for next time. A dialog keeps the size its
            // caller supplies.
            if (bolDialogWinMode == false)
            {
                // FormUtil stores the normal-state size, which GetLastOrNPercentParentSize reads
                // on the next opening.
                FormUtil.SaveLastSizeNormalWindow(this);
            }
            else if (bolDrillDownValueChanged)
            {
                // In dialog mode, a change made while drilling is reported to the caller as
                // DialogResult.OK.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Wired to the notifier's ThemeChanged event in the designer code, whatever its name says.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, System.EventArgs e)
        {
            // Reapplies the fonts and row colours without reloading any data.
            SetPreferenceStyle();
        }

        #endregion Form Event Handler

        #region Controls Event Handler

        /// <summary>
        /// Does nothing once an error has disabled the grid.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Once any handler has disabled the grid, Refresh and view changes, which come through
            // here, do nothing.
            if (!dgvResult.Enabled)
            {
                return;
            }

            // RefreshCurrentPhase sets the wait cursor again and restores the default in its own
            // finally.
            Cursor.Current = Cursors.WaitCursor;
            // Reloads whichever level is showing, using the current date and Suppress Zero
            // setting.
            this.RefreshCurrentPhase();
        }

        /// <summary>
        /// Same guard as Escape in Form_KeyDown. At the top level this can close the form.
        /// </summary>
        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            if (dgvResult.Enabled)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.DrillUp();
            }
        }

        /// <summary>
        /// Raised only by user choices, so picking a view reloads at once.
        /// </summary>
        private void cmbPLView_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Goes through cmdRefresh_Click, so the disabled-grid guard applies. The view box is
            // shown at the top level, where the refresh reloads the statement in the newly chosen
            // view.
            cmdRefresh.PerformClick();
        }

        /// <summary>
        /// Builds the report from fresh queries for the selected view, so it follows the current
        /// date and Suppress Zero setting rather than the drill level on screen. The side tables
        /// are disposed once the report table has been built from them.
        /// </summary>
        private void cmdReport_Click(object sender, EventArgs e)
        {
            // Each report is built from fresh queries, independent of the grid's contents and
            // drill level.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Stays null when the selected text matches no branch, and then no viewer opens.
                ReportClass rptClass = null;

                // The branches compare against the exact item texts set in the designer code; an
                // item renamed there would match no branch.
                if (cmbPLView.SelectedItem.ToString() == "Ledger Group")
                {
                    DataTable dtTradingDr;
                    DataTable dtTradingCr;

                    // The same Init method the grid loader uses, so the report gets the same sign
                    // moves and stock rows.
                    InitTradingAccountByLedgerGroup(out dtTradingDr, out dtTradingCr);
                    // vGroupName tells GetReportTableForNoGroup which column of the side tables
                    // holds the labels; it must match the column the Init method produced.
                    DataTable dtReport = GetReportTableForNoGroup(dtTradingDr, dtTradingCr, "vGroupName");
                    // The four-column layout serves every view except Group with Ledger.
                    rptClass = new PLBSWithoutGroup();
                    rptClass.SetDataSource(dtReport);
                    dtTradingDr.Dispose();
                    dtTradingCr.Dispose();
                }
                else if (cmbPLView.SelectedItem.ToString() == "Ledger Nature")
                {
                    DataTable dtTradingDr;
                    DataTable dtTradingCr;

                    // Uses the nature tables, with vLedgerNature as the label column below.
                    InitDTTradingAccountByLedgerNature(out dtTradingDr, out dtTradingCr);
                    DataTable dtReport = GetReportTableForNoGroup(dtTradingDr, dtTradingCr, "vLedgerNature");
                    rptClass = new PLBSWithoutGroup();
                    rptClass.SetDataSource(dtReport);
                    dtTradingDr.Dispose();
                    dtTradingCr.Dispose();
                }
                else if (cmbPLView.SelectedItem.ToString() == "Ledger Type")
                {
                    DataTable dtTradingDr;
                    DataTable dtTradingCr;

                    // Uses the type tables, with vTypeName as the label column below.
                    InitDTTradingAccountByLedgerType(out dtTradingDr, out dtTradingCr);
                    DataTable dtReport = GetReportTableForNoGroup(dtTradingDr, dtTradingCr, "vTypeName");
                    rptClass = new PLBSWithoutGroup();
                    rptClass.SetDataSource(dtReport);
                    dtTradingDr.Dispose();
                    dtTradingCr.Dispose();
                }
                else if (cmbPLView.SelectedItem.ToString() == "Group with Ledger")
                {
                    DataTable dtTradingDr;
                    DataTable dtTradingCr;

                    // Group with Ledger rows carry both a group and a ledger, so they need the
                    // six-column table and layout.
                    InitDTTradingAccountByLedgerGroupWithLedger(out dtTradingDr, out dtTradingCr);
                    DataTable dtReport = GetReportTableForGroup(dtTradingDr, dtTradingCr);
                    // The six-column layout is fed by GetReportTableForGroup.
                    rptClass = new PLBSWithGroup();
                    rptClass.SetDataSource(dtReport);
                    dtTradingDr.Dispose();
                    dtTradingCr.Dispose();
                }
                else if (cmbPLView.SelectedItem.ToString() == "Ledger")
                {
                    DataTable dtTradingDr;
                    DataTable dtTradingCr;

                    // Uses the ledger tables, which include Opening Stock and Closing Stock as
                    // ledger names.
                    InitDTTradingAccountByLedger(out dtTradingDr, out dtTradingCr);
                    DataTable dtReport = GetReportTableForNoGroup(dtTradingDr, dtTradingCr, "vLedgerName");
                    rptClass = new PLBSWithoutGroup();
                    rptClass.SetDataSource(dtReport);
                    dtTradingDr.Dispose();
                    dtTradingCr.Dispose();
                }

                // Each named text object must exist in both report layouts. The header reuses the
                // statement title and side labels fixed in the constructor.
                if (rptClass != null)
                {
                    ((TextObject)rptClass.ReportDefinition.ReportObjects["txtCompanyName"]).Text = CachedCompanySetting.Default.CompanyName;
                    ((TextObject)rptClass.ReportDefinition.ReportObjects["txtFromToDate"]).Text = "As on " + dtpDate.Value.ToShortDateString();
                    ((TextObject)rptClass.ReportDefinition.ReportObjects["txtReportName"]).Text = _sTradingAccountName;
                    ((TextObject)rptClass.ReportDefinition.ReportObjects["txtApplication"]).Text = Program.AppShortName + " v" + Program.Version;
                    ((TextObject)rptClass.ReportDefinition.ReportObjects["txtParticulars1"]).Text = _sPartulars1;
                    ((TextObject)rptClass.ReportDefinition.ReportObjects["txtParticulars2"]).Text = _sPartulars2;

                    // The viewer opens as a separate, non-modal window, so this form stays usable
                    // while it is open.
                    CrystalReportViewerForm formViewer = new CrystalReportViewerForm();
                    formViewer.CrptViewer.ReportSource = rptClass;
                    // Show returns at once, so the cursor is reset in finally while the report is
                    // still being displayed.
                    formViewer.Show();
                }
            }
            catch (DBLibWarning warnEx)
            {
                // A failed report query disables the grid too, the same as a failed load, so
                // refresh and drilling stop until the form is reopened.
                Msg.ShowError(warnEx.Message);
                Program.LogEvent(warnEx.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (DBLibSqlException sqlEx)
            {
                // As elsewhere, the log takes the inner exception's message.
                Msg.ShowError(sqlEx.Message);
                Program.LogEvent(sqlEx.InnerException.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (Exception ex)
            {
                // Other failures, for example a text object name missing from a layout, take the
                // same path.
                Msg.ShowError(ex.Message);

                StringBuilder fullMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    fullMessage.AppendLine();
                    fullMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(fullMessage.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion Controls Event Handler

        #region Datagridview Event Handler

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Close raises Form_FormClosed, which saves the settings. No confirmation is asked
            // here, unlike Escape at the top level.
            this.Close();
        }

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // DrillDown reads the current selection rather than the indexes in e, so the clicked
            // cell counts only through having become selected.
            DrillDown();
        }

        /// <summary>
        /// Enter and Tab drill down instead of moving to the next row or cell.
        /// </summary>
        private void dgvResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                // DrillDown works from the selection: a cell at the top level and a row below it.
                this.DrillDown();
            }
        }

        /// <summary>
        /// Reloads the current level, because every query reads the checkbox when it builds its
        /// SQL.
        /// </summary>
        private void chkSuppressZeros_CheckedChanged(object sender, System.EventArgs e)
        {
            this.RefreshCurrentPhase();
        }

        private void mnuExport_Click(object sender, System.EventArgs e)
        {
            // Exports the grid exactly as it stands, at whatever level is showing.
            DGVUtil.ExportGridData(dgvResult);
        }

        #endregion Datagridview Event Handler

        #region Open of Modaless Form Event Handler

        /// <summary>
        /// Runs when the stock valuation dialog closes. This form is shown again at the dialog's
        /// size and place. An OK result reloads the current level and marks the form changed for a
        /// dialog-mode caller.
        /// </summary>
        private void NonModalDialogClosed(object sender, FormClosedEventArgs e)
        {
            if (this == null || this.IsDisposed == true)
            {
                return;
            }

            // sender is the dialog that just closed. Its final size and place carry back to this
            // form, so the form reappears where the dialog was.
            Form sendingForm = sender as Form;
            // Made visible again after ShowAutoStockValuationDialog hid it.
            this.Visible = true;
            if (sendingForm != null)
            {
                // Size and location are copied only when the sender is a form.
                this.Size = sendingForm.Size;
                this.Location = sendingForm.Location;
            }

            // currentPhase was not changed when the dialog opened, so an OK reloads the level it
            // was opened from.
            if (sendingForm.DialogResult == DialogResult.OK)
            {
                // The flag that Form_FormClosed turns into DialogResult.OK in dialog mode.
                this.bolDrillDownValueChanged = true;
                this.RefreshCurrentPhase();
            }
        }

        #endregion Open of Modaless Form Event Handler

        #region Util Methods

        /// <summary>
        /// True for blank cells and for the balancing c/d rows. StartsWith is used because " c/d"
        /// is appended to the label.
        /// </summary>
        private bool IsEmptyOrBalanceName(string sField)
        {
            // Null and empty both count as blank, which covers the padding cells of the shorter
            // side.
            if (String.IsNullOrEmpty(sField))
            {
                return true;
            }
            else
            {
                // StartsWith is used, so "Profit & Loss a/c (Welmerio Profit) c/d" matches the
                // profit label, and so would any other name that begins with one of the two
                // labels.
                return (sField.StartsWith(_sWelmerioProfitString) || sField.StartsWith(_sWelmerioLossString));
            }
        }

        #endregion Util Methods

        #region Preference Settings

        private void SetPreferenceStyle()
        {
            // The preference is read on every call, so running it again after a theme change picks
            // up the new font.
            Font fnt = PreferenceSetting.Default.DefaultFont;
            this.Font = fnt;
            // One bold copy of the font is shared by the info label, title, date picker and view
            // box.
            Font fntBold = new Font(fnt, FontStyle.Bold);
            lblTopInfo.Font = fntBold;
            lblTitle.Font = fntBold;

            dtpDate.Font = fntBold;
            cmbPLView.Font = fntBold;

            // Row colours are set on the grid's default styles, so each level rebuilt later
            // inherits them.
            dgvResult.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            dgvResult.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;
        }

        #endregion Preference Settings

        #region Load of Trading Account and PL

        /// <summary>
        /// Loads the top level for the selected view, then reselects the entry last drilled into so
        /// the user keeps their place. Any error disables the grid, the top bar and the Suppress
        /// Zero box, after which refresh, Escape and grid drilling do nothing.
        /// </summary>
        private void LoadTradingAccount()
        {
            // Called by Form_Shown, by DrillUp and by RefreshCurrentPhase, which relies on its own
            // handlers catching errors.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The lower levels hide the view box; it is shown again here.
                cmbPLView.Visible = true;
                // The title ends with "as on" so that it reads together with the date picker
                // beside it in tlpTop.
                lblTitle.Text = _sTradingAccountName + "   as on";

                string sLastPhaseFilter = "No Last Param";
                string sKey;

                // The text of the selected item picks both the loader and the remembered value to
                // search for.
                if (cmbPLView.SelectedItem.ToString() == "Ledger Group")
                {
                    LoadTradingAccountByLedgerGroup();
                    // The key is built from the enum name, the same way the LedgerBalances loaders
                    // build it when they store the filter.
                    sKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                    if (dicDrillPhaseParam.ContainsKey(sKey))
                    {
                        sLastPhaseFilter = dicDrillPhaseParam[sKey];
                    }
                }
                else if (cmbPLView.SelectedItem.ToString() == "Ledger Nature")
                {
                    LoadTradingAccountByLedgerNature();
                    sKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                    if (dicDrillPhaseParam.ContainsKey(sKey))
                    {
                        sLastPhaseFilter = dicDrillPhaseParam[sKey];
                    }
                }
                else if (cmbPLView.SelectedItem.ToString() == "Ledger Type")
                {
                    LoadTradingAccountByLedgerType();
                    sKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                    if (dicDrillPhaseParam.ContainsKey(sKey))
                    {
                        sLastPhaseFilter = dicDrillPhaseParam[sKey];
                    }
                }
                else if (cmbPLView.SelectedItem.ToString() == "Group with Ledger")
                {
                    // The same key LoadLedgerVouchersByLedgerName writes, because this view opens
                    // vouchers straight from the top level.
                    LoadTradingAccountByLedgerGroupWithLedger();
                    sKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

                    if (dicDrillPhaseParam.ContainsKey(sKey))
                    {
                        sLastPhaseFilter = dicDrillPhaseParam[sKey];
                    }
                }
                else if (cmbPLView.SelectedItem.ToString() == "Ledger")
                {
                    // The Ledger view also opens vouchers directly, so it looks up the same
                    // ledger-name key.
                    LoadTradingAccountByLedger();
                    sKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

                    if (dicDrillPhaseParam.ContainsKey(sKey))
                    {
                        sLastPhaseFilter = dicDrillPhaseParam[sKey];
                    }
                }

                // Grouped views remember the balances filter and ledger views the voucher ledger
                // name. "No Last Param" means nothing was stored yet.
                if (iDrillColIndex >= 0 && sLastPhaseFilter != "No Last Param")
                {
                    // The keys are shared by all views, so after a view change the stored name may
                    // belong to another view and may not appear in this grid.
                    DGVUtil.SetSelectedDGVCell(dgvResult, sLastPhaseFilter, iDrillColIndex);
                }
            }
            catch (DBLibWarning warnEx)
            {
                // The loaders have no handlers of their own, so their failures land here.
                // Init4ColumnPL has already cleared the grid by then, so it may show only empty
                // columns.
                Msg.ShowError(warnEx.Message);
                Program.LogEvent(warnEx.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (DBLibSqlException sqlEx)
            {
                // Same as the handler above, but logging the inner SQL message.
                Msg.ShowError(sqlEx.Message);
                Program.LogEvent(sqlEx.InnerException.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder fullMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    fullMessage.AppendLine();
                    fullMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(fullMessage.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            finally
            {
                // Runs after both a successful load and each early return from the handlers.
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion Load of Trading Account and PL

        #region Ledger Group

        /// <summary>
        /// Fills the four-column grid for the Ledger Group view, with both sides lined up from row
        /// 0. Two rows are kept after the longer side: the one before last holds the balancing c/d
        /// figure and the last holds the totals. When both sides are empty, the grid keeps its
        /// columns and gets no rows.
        /// </summary>
        private void LoadTradingAccountByLedgerGroup()
        {
            double iValue1, iResultTotalCreditSide, dWelmerioProfitLoss = 0;
            // Set before any query, so DrillDown and RefreshCurrentPhase treat the screen as the
            // top level even if a later step throws.
            currentPhase = DrillPhase.TradingAccount;
            // Drops any bound table and rebuilds the four empty columns, clearing leftovers from a
            // lower level.
            this.Init4ColumnPL();

            DataTable dtTradingDr;
            DataTable dtTradingCr;

            // Both tables arrive with negative balances already moved across and the stock rows in
            // place.
            InitTradingAccountByLedgerGroup(out dtTradingDr, out dtTradingCr);

            // The larger of the two row counts. The sides are paired only by position, not by
            // meaning.
            int iRowCount = (dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count);
            if (iRowCount > 0)
            {
                // For example, 4 debit rows and 6 credit rows give 8 grid rows: rows 0 to 5 for
                // data, row 6 for the balancing figure and row 7 for the totals.
                iRowCount = iRowCount + 2;
                // Adds that many blank rows at once; the loops below fill them by index.
                dgvResult.Rows.Add(iRowCount);

                #region Data Binding

                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    // Column 0 takes the label and column 1 the amount. Rows past the end of this
                    // side stay blank.
                    dgvResult[0, iRow].Value = dtTradingDr.Rows[iRow]["vGroupName"];
                    dgvResult[1, iRow].Value = dtTradingDr.Rows[iRow]["dBalance"];
                }
                // The credit side also starts from row 0, so rows 0 onward hold a pair of
                // unrelated entries.
                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    dgvResult[2, iRow].Value = dtTradingCr.Rows[iRow]["vGroupName"];
                    dgvResult[3, iRow].Value = dtTradingCr.Rows[iRow]["dBalance"];
                }

                #endregion Data Binding

                double iResultTotalDebitSide = iValue1 = iResultTotalCreditSide = 0.0;
                // Only data rows are summed; the last two rows are still empty at this point.
                // FormattedValue is read, so each amount is taken as displayed in the column's
                // 0.00 format.
                for (int iRow = 0; iRow < dgvResult.RowCount - 2; iRow++)
                {
                    // The two reserved rows are excluded by the RowCount - 2 bound, so they never
                    // feed their own totals.
                    iResultTotalDebitSide += MyCore.GetDouble(dgvResult[1, iRow].FormattedValue);
                    iResultTotalCreditSide += MyCore.GetDouble(dgvResult[3, iRow].FormattedValue);
                }
                // A positive difference means the debit side is larger. With debit 1000 and credit
                // 800, 200 goes on the credit side under the loss label and both totals read 1000.
                // With debit 800 and credit 1000, the difference is -200: 200 goes on the debit
                // side under the profit label and both totals read 1000.
                dWelmerioProfitLoss = iResultTotalDebitSide - iResultTotalCreditSide;

                #region Welmerio Profit: Debit Side by Balance

                if (dWelmerioProfitLoss > 0)
                {
                    // The loss label goes in the credit name column of the reserved row; the debit
                    // cells on that row stay empty.
                    dgvResult[2, dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    dgvResult[3, dgvResult.RowCount - 2].Value = dWelmerioProfitLoss;
                    // Both totals take the debit sum, which equals the credit sum plus the loss
                    // just written.
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                }

                #endregion Welmerio Profit: Debit Side by Balance

                #region Welmerio Loss: Credit Side by Balance

                else if (dWelmerioProfitLoss < 0)
                {
                    // The profit label goes in the debit name column of the same reserved row.
                    dgvResult[0, dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    dgvResult[1, dgvResult.RowCount - 2].Value = (dWelmerioProfitLoss * -1); // as welmerio profit
                    // Both totals take the credit sum, which equals the debit sum plus the profit
                    // just written.
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }

                #endregion Welmerio Loss: Credit Side by Balance

                #region Equal at Self: Both Side by Balance

                else
                {
                    // When the sides are already equal, no balancing row is written and each total
                    // is that side's own sum.
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    // The reserved balancing row stays blank in this case.
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }
                #endregion Equal at Self: Both Side by Balance

                // Only the last row, the totals, gets the total-row colour. The balancing row
                // above keeps the normal colours.
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
        }

        #endregion Ledger Group

        #region Ledger Nature

        /// <summary>
        /// Same layout and balancing as LoadTradingAccountByLedgerGroup, reading vLedgerNature.
        /// </summary>
        private void LoadTradingAccountByLedgerNature()
        {
            double iValue1, iResultTotalCreditSide, dWelmerioProfitLoss = 0;
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);
            // As in the group loader, the phase is set before any query can fail.
            currentPhase = DrillPhase.TradingAccount;
            this.Init4ColumnPL();

            DataTable dtTradingDr;
            DataTable dtTradingCr;

            // The same Init method feeds the report in cmdReport_Click, so screen and report show
            // the same nature rows.
            InitDTTradingAccountByLedgerNature(out dtTradingDr, out dtTradingCr);

            int iRowCount = (dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count);
            if (iRowCount > 0)
            {
                // Two rows are reserved, as in the group loader: the balancing row, then the
                // totals.
                iRowCount = iRowCount + 2;
                dgvResult.Rows.Add(iRowCount);

                #region Data Binding

                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    // Natures are written by position; the stock rows appear under the nature
                    // column as "Opening Stock" and "Closing Stock".
                    dgvResult[0, iRow].Value = dtTradingDr.Rows[iRow]["vLedgerNature"];
                    dgvResult[1, iRow].Value = dtTradingDr.Rows[iRow]["dBalance"];
                }
                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    // Credit natures fill columns 2 and 3 from row 0.
                    dgvResult[2, iRow].Value = dtTradingCr.Rows[iRow]["vLedgerNature"];
                    dgvResult[3, iRow].Value = dtTradingCr.Rows[iRow]["dBalance"];
                }

                #endregion Data Binding

                double iResultTotalDebitSide = iValue1 = iResultTotalCreditSide = 0.0;
                // Sums the formatted amounts of the data rows only, as in the group loader.
                for (int iRow = 0; iRow < dgvResult.RowCount - 2; iRow++)
                {
                    iResultTotalDebitSide += MyCore.GetDouble(dgvResult[1, iRow].FormattedValue);
                    iResultTotalCreditSide += MyCore.GetDouble(dgvResult[3, iRow].FormattedValue);
                }
                dWelmerioProfitLoss = iResultTotalDebitSide - iResultTotalCreditSide;

                #region Welmerio Profit: Debit Side by Balance

                // A positive difference means debits are larger, so the loss label and amount go
                // on the credit side.
                if (dWelmerioProfitLoss > 0)
                {
                    dgvResult[2, dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    dgvResult[3, dgvResult.RowCount - 2].Value = dWelmerioProfitLoss;
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                }

                #endregion Welmerio Profit: Debit Side by Balance

                #region Welmerio Loss: Credit Side by Balance

                else if (dWelmerioProfitLoss < 0)
                {
                    // A negative difference puts the profit on the debit side as a positive
                    // amount.
                    dgvResult[0, dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    dgvResult[1, dgvResult.RowCount - 2].Value = (dWelmerioProfitLoss * -1); // as welmerio profit
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }

                #endregion Welmerio Loss: Credit Side by Balance

                #region Equal at Self: Both Side by Balance

                else
                {
                    // Equal sides get totals only, and the balancing row stays blank.
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }
                #endregion Equal at Self: Both Side by Balance

                // Styles the totals row, which is always the last grid row.
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
        }

        #endregion Ledger Nature

        #region Ledger Type

        /// <summary>
        /// Same layout and balancing as LoadTradingAccountByLedgerGroup, reading vTypeName.
        /// </summary>
        private void LoadTradingAccountByLedgerType()
        {
            double iValue1, iResultTotalCreditSide, dWelmerioProfitLoss = 0;
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);
            // Marks the top level before the queries run, as the other loaders do.
            currentPhase = DrillPhase.TradingAccount;
            this.Init4ColumnPL();

            DataTable dtTradingDr;
            DataTable dtTradingCr;

            // Types come from vTypeName; the same tables feed the report through cmdReport_Click.
            InitDTTradingAccountByLedgerType(out dtTradingDr, out dtTradingCr);

            int iRowCount = (dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count);
            if (iRowCount > 0)
            {
                iRowCount = iRowCount + 2;
                // Rows for the longer side plus the balancing and totals rows.
                dgvResult.Rows.Add(iRowCount);

                #region Data Binding

                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    // Type names go in column 0 and the amounts in column 1.
                    dgvResult[0, iRow].Value = dtTradingDr.Rows[iRow]["vTypeName"];
                    dgvResult[1, iRow].Value = dtTradingDr.Rows[iRow]["dBalance"];
                }
                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    // Credit type names go in column 2 and the amounts in column 3.
                    dgvResult[2, iRow].Value = dtTradingCr.Rows[iRow]["vTypeName"];
                    dgvResult[3, iRow].Value = dtTradingCr.Rows[iRow]["dBalance"];
                }

                #endregion Data Binding

                double iResultTotalDebitSide = iValue1 = iResultTotalCreditSide = 0.0;
                // Only data rows are summed; the two reserved rows are skipped by the loop bound.
                for (int iRow = 0; iRow < dgvResult.RowCount - 2; iRow++)
                {
                    iResultTotalDebitSide += MyCore.GetDouble(dgvResult[1, iRow].FormattedValue);
                    iResultTotalCreditSide += MyCore.GetDouble(dgvResult[3, iRow].FormattedValue);
                }
                dWelmerioProfitLoss = iResultTotalDebitSide - iResultTotalCreditSide;

                #region Welmerio Profit: Debit Side by Balance

                // Same three-way balancing as the other four-column loaders.
                if (dWelmerioProfitLoss > 0)
                {
                    dgvResult[2, dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    dgvResult[3, dgvResult.RowCount - 2].Value = dWelmerioProfitLoss;
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                }

                #endregion Welmerio Profit: Debit Side by Balance

                #region Welmerio Loss: Credit Side by Balance

                else if (dWelmerioProfitLoss < 0)
                {
                    // The profit label is placed where DrillDown will read it from column 0 and
                    // turn it away.
                    dgvResult[0, dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    dgvResult[1, dgvResult.RowCount - 2].Value = (dWelmerioProfitLoss * -1); // as welmerio profit
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }

                #endregion Welmerio Loss: Credit Side by Balance

                #region Equal at Self: Both Side by Balance

                else
                {
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }
                #endregion Equal at Self: Both Side by Balance

                // The totals row is the last row and gets the total-row colour.
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
        }

        #endregion Ledger Type

        #region Group With Ledger

        /// <summary>
        /// Six-column grid for Group with Ledger, holding group, ledger and amount for each side.
        /// The balancing amount goes in the amount column of the smaller side and its label in that
        /// side's group column.
        /// </summary>
        private void LoadTradingAccountByLedgerGroupWithLedger()
        {
            int iRowCount;
            string sPrevGroup, sDataSelected;
            double iResultTotalDebitSide, iResultTotalCreditSide, dWelmerioProfitLoss = 0;
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);
            // The phase is set before the grid is rebuilt, as in the other loaders.
            currentPhase = DrillPhase.TradingAccount;

            // This layout builds its own six columns instead of calling Init4ColumnPL, so the
            // bound table is cleared here first.
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            // Cell selection again, so DrillDown can tell the debit side, columns 0 to 2, from the
            // credit side, columns 3 to 5.
            dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            #region Prepare DataGridView for P&L

            // The debit group column. Group names are shown only on the first row of each run.
            DataGridViewTextBoxColumn clGroupName = new DataGridViewTextBoxColumn();
            clGroupName.SortMode = DataGridViewColumnSortMode.NotSortable;
            clGroupName.HeaderText = "GROUP";
            clGroupName.MinimumWidth = 100;
            clGroupName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The debit ledger column, headed with the first side label; DrillDown reads the
            // ledger name from here.
            DataGridViewTextBoxColumn clLedgerName0 = new DataGridViewTextBoxColumn();
            clLedgerName0.SortMode = DataGridViewColumnSortMode.NotSortable;
            clLedgerName0.HeaderText = _sPartulars1;
            clLedgerName0.MinimumWidth = 100;
            clLedgerName0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // 0.00 format, right-aligned. The totals below sum the formatted text of these cells.
            DataGridViewTextBoxColumn clBalance0 = new DataGridViewTextBoxColumn();
            clBalance0.SortMode = DataGridViewColumnSortMode.NotSortable;
            clBalance0.HeaderText = "AMOUNT";
            clBalance0.DefaultCellStyle.Format = "0.00";
            clBalance0.MinimumWidth = 90;
            clBalance0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // The credit group column, where the loss label is written when debits are larger.
            DataGridViewTextBoxColumn clGroupName1 = new DataGridViewTextBoxColumn();
            clGroupName1.SortMode = DataGridViewColumnSortMode.NotSortable;
            clGroupName1.HeaderText = "GROUP";
            clGroupName1.MinimumWidth = 100;
            clGroupName1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn clLedgerName1 = new DataGridViewTextBoxColumn();
            clLedgerName1.SortMode = DataGridViewColumnSortMode.NotSortable;
            clLedgerName1.HeaderText = _sPartulars2;
            clLedgerName1.MinimumWidth = 100;
            clLedgerName1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn clBalance1 = new DataGridViewTextBoxColumn();
            clBalance1.SortMode = DataGridViewColumnSortMode.NotSortable;
            clBalance1.HeaderText = "AMOUNT";
            clBalance1.MinimumWidth = 90;
            clBalance1.DefaultCellStyle.Format = "0.00";
            clBalance1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // The order fixes the indexes the code relies on: DrillDown reads ledger names from 1
            // and 4 and the Opening Stock label from 0.
            dgvResult.Columns.Add(clGroupName);
            dgvResult.Columns.Add(clLedgerName0);
            dgvResult.Columns.Add(clBalance0);
            dgvResult.Columns.Add(clGroupName1);
            dgvResult.Columns.Add(clLedgerName1);
            dgvResult.Columns.Add(clBalance1);

            DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            #endregion

            DataTable dtTradingDr;
            DataTable dtTradingCr;

            // Rows come ordered by iShortIndex, not by group, so one group's ledgers need not be
            // adjacent and its name shows again wherever its run is broken.
            InitDTTradingAccountByLedgerGroupWithLedger(out dtTradingDr, out dtTradingCr);

            // The larger side decides the row count, as in the four-column views.
            iRowCount = (dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count);
            if (iRowCount > 0)
            {
                iRowCount = iRowCount + 2;
                // The extra two rows are for the balancing row and the totals row.
                dgvResult.Rows.Add(iRowCount);

                #region Data Binding

                // A group name is written only on the first of consecutive rows with that name;
                // later rows in the same run leave column 0 blank. Tracking starts afresh for the
                // credit side.
                sPrevGroup = "";
                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    // ToString turns a null group into an empty string, which equals the starting
                    // sPrevGroup, so such a row also shows a blank group.
                    sDataSelected = dtTradingDr.Rows[iRow]["vGroupName"].ToString();
                    // For example, debit groups A, A, B, A show as A, blank, B, A.
                    if (sDataSelected == sPrevGroup)
                    {
                        dgvResult[0, iRow].Value = "";
                    }
                    else
                    {
                        dgvResult[0, iRow].Value = sDataSelected;
                        sPrevGroup = sDataSelected;
                    }
                    // Ledger name and amount are written on every row, even when the group cell is
                    // blanked.
                    dgvResult[1, iRow].Value = dtTradingDr.Rows[iRow]["vLedgerName"];
                    dgvResult[2, iRow].Value = dtTradingDr.Rows[iRow]["dBalance"];
                }
                // Reset so that the first credit row always shows its group.
                sPrevGroup = "";
                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    sDataSelected = dtTradingCr.Rows[iRow]["vGroupName"].ToString();
                    if (sDataSelected == sPrevGroup)
                    {
                        dgvResult[3, iRow].Value = "";
                    }
                    else
                    {
                        dgvResult[3, iRow].Value = sDataSelected;
                        sPrevGroup = sDataSelected;
                    }
                    dgvResult[4, iRow].Value = dtTradingCr.Rows[iRow]["vLedgerName"];
                    dgvResult[5, iRow].Value = dtTradingCr.Rows[iRow]["dBalance"];
                }

                #endregion Data Binding

                // The balancing below follows the same rule as the four-column views, using amount
                // columns 2 and 5.
                iResultTotalDebitSide = iResultTotalCreditSide = 0.0;
                // Sums columns 2 and 5 over the data rows only, as in the four-column views.
                for (int iRow = 0; iRow < dgvResult.RowCount - 2; iRow++)
                {
                    // The two reserved rows are outside the loop bound.
                    iResultTotalDebitSide += MyCore.GetDouble(dgvResult[2, iRow].FormattedValue);
                    iResultTotalCreditSide += MyCore.GetDouble(dgvResult[5, iRow].FormattedValue);
                }
                dWelmerioProfitLoss = iResultTotalDebitSide - iResultTotalCreditSide;

                #region Welmerio Profit: Debit Side by Balance

                // Debit larger: the loss balances the credit side.
                if (dWelmerioProfitLoss > 0)
                {
                    // The label sits in the credit group column, so a click on this row reads the
                    // blank ledger column 4 and opens nothing.
                    dgvResult[3, dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    dgvResult[5, dgvResult.RowCount - 2].Value = dWelmerioProfitLoss;
                    dgvResult[2, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[5, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                }

                #endregion Welmerio Profit: Debit Side by Balance

                #region Welmerio Loss: Credit Side by Balance

                else if (dWelmerioProfitLoss < 0)
                {
                    // The profit label sits in column 0, so a debit-side click here reads the
                    // blank ledger column 1 and opens nothing.
                    dgvResult[0, dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    dgvResult[2, dgvResult.RowCount - 2].Value = (dWelmerioProfitLoss * -1); // as welmerio profit
                    // Both totals take the credit sum, which now equals debit plus profit.
                    dgvResult[2, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                    dgvResult[5, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }

                #endregion Welmerio Loss: Credit Side by Balance

                #region Equal at Self: Both Side by Balance

                else
                {
                    // Equal sides: each total is its side's own sum, and no balancing label is
                    // written.
                    dgvResult[2, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[5, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }
                #endregion Equal at Self: Both Side by Balance

                // Colours the totals row, the grid's last row.
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
        }

        #endregion Group With Ledger

        #region Ledger

        /// <summary>
        /// Same layout and balancing as LoadTradingAccountByLedgerGroup, reading vLedgerName.
        /// </summary>
        private void LoadTradingAccountByLedger()
        {
            double iValue1, iResultTotalCreditSide, dWelmerioProfitLoss = 0;
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);
            // The phase is set first, as in the group loader.
            currentPhase = DrillPhase.TradingAccount;
            this.Init4ColumnPL();

            DataTable dtTradingDr;
            DataTable dtTradingCr;

            // Ledger names label every row, including the two stock rows added by the Init method.
            InitDTTradingAccountByLedger(out dtTradingDr, out dtTradingCr);

            int iRowCount = (dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count);
            if (iRowCount > 0)
            {
                iRowCount = iRowCount + 2;
                // Two rows are reserved after the data, as in every four-column view.
                dgvResult.Rows.Add(iRowCount);

                #region Data Binding

                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    // Column 0 holds the ledger name that DrillDown passes on to the voucher
                    // loader.
                    dgvResult[0, iRow].Value = dtTradingDr.Rows[iRow]["vLedgerName"];
                    dgvResult[1, iRow].Value = dtTradingDr.Rows[iRow]["dBalance"];
                }
                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    // Credit ledgers fill columns 2 and 3 from row 0.
                    dgvResult[2, iRow].Value = dtTradingCr.Rows[iRow]["vLedgerName"];
                    dgvResult[3, iRow].Value = dtTradingCr.Rows[iRow]["dBalance"];
                }

                #endregion Data Binding

                double iResultTotalDebitSide = iValue1 = iResultTotalCreditSide = 0.0;
                // Formatted values are summed, as in the group loader.
                for (int iRow = 0; iRow < dgvResult.RowCount - 2; iRow++)
                {
                    iResultTotalDebitSide += MyCore.GetDouble(dgvResult[1, iRow].FormattedValue);
                    iResultTotalCreditSide += MyCore.GetDouble(dgvResult[3, iRow].FormattedValue);
                }
                dWelmerioProfitLoss = iResultTotalDebitSide - iResultTotalCreditSide;

                #region Welmerio Profit: Debit Side by Balance

                // Debits larger: the loss label and amount go on the credit side.
                if (dWelmerioProfitLoss > 0)
                {
                    dgvResult[2, dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    dgvResult[3, dgvResult.RowCount - 2].Value = dWelmerioProfitLoss;
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                }

                #endregion Welmerio Profit: Debit Side by Balance

                #region Welmerio Loss: Credit Side by Balance

                else if (dWelmerioProfitLoss < 0)
                {
                    // Credits larger: the profit label and amount go on the debit side.
                    dgvResult[0, dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    dgvResult[1, dgvResult.RowCount - 2].Value = (dWelmerioProfitLoss * -1); // as welmerio profit
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }

                #endregion Welmerio Loss: Credit Side by Balance

                #region Equal at Self: Both Side by Balance

                else
                {
                    // Equal sides leave the reserved balancing row empty.
                    dgvResult[1, dgvResult.RowCount - 1].Value = iResultTotalDebitSide;
                    dgvResult[3, dgvResult.RowCount - 1].Value = iResultTotalCreditSide;
                }
                #endregion Equal at Self: Both Side by Balance

                // Styles the totals row.
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
        }


        #endregion Ledger

        #region DataTable intializing for Trading Account
        /// <summary>
        /// Fills one table per side keyed on vGroupName, each with a dBalance column, from two
        /// queries limited to rows marked with cFinalAccountID 'T' and split by vTypeDrCr. The grid
        /// loader and GetReportTableForNoGroup read both columns by name.
        /// </summary>
        private void InitTradingAccountByLedgerGroup(out DataTable dtTradingDr, out DataTable dtTradingCr)
        {
            string sSQL;
            double iValue;
            // The date is moved one day on because every query compares with "< @ValuationBefore".
            // Choosing 31 March gives a cutoff of 1 April 00:00, so everything dated 31 March is
            // counted and nothing later is.
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);

            // Debit side holds rows of Dr type, each taken as Dr minus Cr so that a normal debit
            // balance is positive: Dr 500 and Cr 200 give 300. Undated rows are counted whatever
            // date is chosen. The inner query splits by vDrCr and the outer one adds the parts
            // back together. iShortIndex stays in both groupings so the rows can be ordered by it.
            sSQL = "SELECT vGroupName, SUM(dAmount) AS dBalance " +
                   "FROM( " +
                   " SELECT vGroupName, " +
                   "        iShortIndex, vDrCr," +
                   "        (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                   "        (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) " +
                   "        AS dAmount " +
                   " FROM VW_LedgerTransaction " +
                   " WHERE cFinalAccountID='T' AND " +
                   "       vTypeDrCr = N'Dr' AND " +
                   "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                   " GROUP BY vGroupName, iShortIndex, vDrCr) IT " +
                   "GROUP BY vGroupName, iShortIndex " +
                   (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                   "ORDER BY iShortIndex";
            // The SQL text is put together only from fixed pieces and the checkbox; the one
            // outside value, the date, is passed as a parameter.
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            // SmallDateTime holds whole minutes, so a midnight cutoff is sent unchanged.
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dteDate;
            dtTradingDr = dbh.GetInitedDataTableObject(sqlCmd, true);

            // Credit side mirrors the debit query with the sign reversed, Cr minus Dr, so a normal
            // credit balance is positive. The same command object is reused and keeps the
            // @ValuationBefore parameter added above.
            sSQL = "SELECT vGroupName, SUM(dAmount) AS dBalance " +
                   "FROM( " +
                   " SELECT vGroupName, " +
                   "        iShortIndex, vDrCr," +
                   "        (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                   "        (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) " +
                   "        AS dAmount " +
                   " FROM VW_LedgerTransaction " +
                   " WHERE cFinalAccountID='T' AND " +
                   "       vTypeDrCr = N'Cr' AND " +
                   "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                   " GROUP BY vGroupName, iShortIndex, vDrCr) IT " +
                   "GROUP BY vGroupName, iShortIndex " +
                   (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                   "ORDER BY iShortIndex";
            sqlCmd.CommandText = sSQL;
            // Read with the same cutoff as the debit side, so both sides cover the same period.
            dtTradingCr = dbh.GetInitedDataTableObject(sqlCmd, true);

            #region Switch DR Type of Group into CR

            // A balance that runs against its type is moved to the other side as a positive
            // figure. For example, a debit-type group at -150 becomes a credit row of 150. After
            // RemoveAt the index steps back one, so the row that moved up into this slot is still
            // checked.
            for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
            {
                iValue = Convert.ToDouble(dtTradingDr.Rows[iRow]["dBalance"]);
                if (iValue < 0)
                {
                    // NewRow takes the credit table's columns, and only the label and the balance
                    // are set on it.
                    DataRow newRow = dtTradingCr.NewRow();
                    newRow["vGroupName"] = dtTradingDr.Rows[iRow]["vGroupName"];
                    // The sign is flipped, so the moved row shows as a positive amount.
                    newRow["dBalance"] = iValue * -1;
                    // Appended after the credit rows from the query, so moved rows sit at the end
                    // rather than in iShortIndex order. For example, debit [Purchases 500, Freight
                    // -50] and credit [Sales 800] become debit [Purchases 500] and credit [Sales
                    // 800, Freight 50].
                    dtTradingCr.Rows.Add(newRow);

                    dtTradingDr.Rows.RemoveAt(iRow);
                    iRow = iRow - 1;
                }
            }
            // Rows just moved over from the debit side are positive, so this pass leaves them
            // where they are. Rows moved from here are appended to the debit table after its own
            // pass has ended, and they are positive too.
            for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
            {
                // The reverse pass works the same way on the credit table.
                iValue = Convert.ToDouble(dtTradingCr.Rows[iRow]["dBalance"]);
                if (iValue < 0)
                {
                    // Rows moved here land at the end of the debit table, after all its own rows.
                    DataRow newRow = dtTradingDr.NewRow();
                    newRow["vGroupName"] = dtTradingCr.Rows[iRow]["vGroupName"];
                    newRow["dBalance"] = iValue * -1;
                    dtTradingDr.Rows.Add(newRow);

                    dtTradingCr.Rows.RemoveAt(iRow);
                    iRow = iRow - 1;
                }
            }

            #endregion

            #region Construct Debit and Credit from Stock

            double dOpeningStockValue, dClosingStockValue;
            // Stock figures come from FinalAccount rather than from the queries above. Closing
            // stock uses the same next-day cutoff.
            dOpeningStockValue = FinalAccount.GetOpeningStockBalances(dbh);
            // The closing figure uses dteDate, the next-day cutoff; the opening figure takes no
            // date.
            dClosingStockValue = FinalAccount.GetClosingStockBalances(dbh, dteDate);

            // With Suppress Zero off, both stock rows are always added, even at zero or below.
            // With it on, a stock value is shown only when not zero. Opening Stock goes first on
            // the debit side and Closing Stock last on the credit side.
            if (!chkSuppressZeros.Checked || (dOpeningStockValue != 0))
            {
                DataRow newRow = dtTradingDr.NewRow();
                newRow["vGroupName"] = "Opening Stock";
                newRow["dBalance"] = dOpeningStockValue;
                // The fixed label "Opening Stock" is what the drill methods test for to switch to
                // stock handling.
                dtTradingDr.Rows.InsertAt(newRow, 0);
            }
            if (!chkSuppressZeros.Checked || (dClosingStockValue != 0))
            {
                DataRow newRow = dtTradingCr.NewRow();
                newRow["vGroupName"] = "Closing Stock";
                newRow["dBalance"] = dClosingStockValue;
                // "Closing Stock" is matched by name in the same way when drilling.
                dtTradingCr.Rows.Add(newRow);
            }

            #endregion
        }

        #endregion DataTable intializing for Trading Account

        #region DataTable intializing for Trading Account by Ledger Nature

        /// <summary>
        /// Same layout and sign rules as InitTradingAccountByLedgerGroup, keyed on vLedgerNature.
        /// This column name must match the one passed to GetReportTableForNoGroup.
        /// </summary>
        private void InitDTTradingAccountByLedgerNature(out DataTable dtTradingDr, out DataTable dtTradingCr)
        {
            string sSQL;
            double iValue;
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);

            // vLedgerNature replaces vGroupName at both grouping levels, while ordering still uses
            // iShortIndex.
            sSQL = "SELECT vLedgerNature, SUM(dAmount) AS dBalance " +
                   "FROM( " +
                   " SELECT vLedgerNature, " +
                   "        iShortIndex, vDrCr," +
                   "        (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                   "        (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) " +
                   "        AS dAmount " +
                   " FROM VW_LedgerTransaction " +
                   " WHERE cFinalAccountID='T' AND " +
                   "       vTypeDrCr = N'Dr' AND " +
                   "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                   " GROUP BY vLedgerNature, iShortIndex, vDrCr) IT " +
                   "GROUP BY vLedgerNature, iShortIndex " +
                   (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                   "ORDER BY iShortIndex";
            // One command serves both queries; only CommandText changes before the second.
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dteDate;
            // Debit natures as of the next-day cutoff.
            dtTradingDr = dbh.GetInitedDataTableObject(sqlCmd, true);

            sSQL = "SELECT vLedgerNature, SUM(dAmount) AS dBalance " +
                   "FROM( " +
                   " SELECT vLedgerNature, " +
                   "        iShortIndex, vDrCr," +
                   "        (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                   "        (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) " +
                   "        AS dAmount " +
                   " FROM VW_LedgerTransaction " +
                   " WHERE cFinalAccountID='T' AND " +
                   "       vTypeDrCr = N'Cr' AND " +
                   "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                   " GROUP BY vLedgerNature, iShortIndex, vDrCr) IT " +
                   "GROUP BY vLedgerNature, iShortIndex " +
                   (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                   "ORDER BY iShortIndex";
            sqlCmd.CommandText = sSQL;
            // Credit natures under the same cutoff and parameter.
            dtTradingCr = dbh.GetInitedDataTableObject(sqlCmd, true);

            #region Switch DR Type of Ledger Nature into CR

            // Negative natures change sides with their sign flipped, exactly as in the group
            // version.
            for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
            {
                iValue = Convert.ToDouble(dtTradingDr.Rows[iRow]["dBalance"]);
                if (iValue < 0)
                {
                    DataRow newRow = dtTradingCr.NewRow();
                    newRow["vLedgerNature"] = dtTradingDr.Rows[iRow]["vLedgerNature"];
                    newRow["dBalance"] = iValue * -1;
                    dtTradingCr.Rows.Add(newRow);

                    dtTradingDr.Rows.RemoveAt(iRow);
                    iRow = iRow - 1;
                }
            }
            // The credit pass moves negative credit natures to the end of the debit table.
            for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
            {
                iValue = Convert.ToDouble(dtTradingCr.Rows[iRow]["dBalance"]);
                if (iValue < 0)
                {
                    DataRow newRow = dtTradingDr.NewRow();
                    newRow["vLedgerNature"] = dtTradingCr.Rows[iRow]["vLedgerNature"];
                    newRow["dBalance"] = iValue * -1;
                    dtTradingDr.Rows.Add(newRow);

                    dtTradingCr.Rows.RemoveAt(iRow);
                    iRow = iRow - 1;
                }
            }

            #endregion

            #region Construct Debit and Credit from Stock

            double dOpeningStockValue, dClosingStockValue;
            dOpeningStockValue = FinalAccount.GetOpeningStockBalances(dbh);
            dClosingStockValue = FinalAccount.GetClosingStockBalances(dbh, dteDate);

            if (!chkSuppressZeros.Checked || (dOpeningStockValue != 0))
            {
                DataRow newRow = dtTradingDr.NewRow();
                // The stock rows use the nature label column, so this view shows them as entries
                // named "Opening Stock" and "Closing Stock".
                newRow["vLedgerNature"] = "Opening Stock";
                newRow["dBalance"] = dOpeningStockValue;
                dtTradingDr.Rows.InsertAt(newRow, 0);
            }
            if (!chkSuppressZeros.Checked || (dClosingStockValue != 0))
            {
                DataRow newRow = dtTradingCr.NewRow();
                newRow["vLedgerNature"] = "Closing Stock";
                // Closing stock is valued at the same cutoff as the queries.
                newRow["dBalance"] = dClosingStockValue;
                dtTradingCr.Rows.Add(newRow);
            }
            #endregion
        }

        #endregion DataTable intializing for Trading Account by Ledger Nature

        #region DataTable intializing for Trading Account by Ledger Type

        /// <summary>
        /// Same layout and sign rules as InitTradingAccountByLedgerGroup, keyed on vTypeName.
        /// </summary>
        private void InitDTTradingAccountByLedgerType(out DataTable dtTradingDr, out DataTable dtTradingCr)
        {
            string sSQL;
            double iValue;
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);

            // vTypeName replaces vGroupName at both grouping levels.
            sSQL = "SELECT vTypeName, SUM(dAmount) AS dBalance " +
                   "FROM( " +
                   " SELECT vTypeName, " +
                   "        iShortIndex, vDrCr," +
                   "        (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                   "        (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) " +
                   "        AS dAmount " +
                   " FROM VW_LedgerTransaction " +
                   " WHERE cFinalAccountID='T' AND " +
                   "       vTypeDrCr = N'Dr' AND " +
                   "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                   " GROUP BY vTypeName, iShortIndex, vDrCr) IT " +
                   "GROUP BY vTypeName, iShortIndex " +
                   (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                   "ORDER BY iShortIndex";
            // The command is reused for the credit query below.
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dteDate;
            dtTradingDr = dbh.GetInitedDataTableObject(sqlCmd, true);

            sSQL = "SELECT vTypeName, SUM(dAmount) AS dBalance " +
                   "FROM( " +
                   " SELECT vTypeName, " +
                   "        iShortIndex, vDrCr," +
                   "        (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                   "        (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) " +
                   "        AS dAmount " +
                   " FROM VW_LedgerTransaction " +
                   " WHERE cFinalAccountID='T' AND " +
                   "       vTypeDrCr = N'Cr' AND " +
                   "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                   " GROUP BY vTypeName, iShortIndex, vDrCr) IT " +
                   "GROUP BY vTypeName, iShortIndex " +
                   (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                   "ORDER BY iShortIndex";
            sqlCmd.CommandText = sSQL;
            // The credit side reads under the same cutoff.
            dtTradingCr = dbh.GetInitedDataTableObject(sqlCmd, true);

            #region Switch DR Type of Ledger Type into CR

            // Negative types move across as positive amounts, as in the group version.
            for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
            {
                iValue = Convert.ToDouble(dtTradingDr.Rows[iRow]["dBalance"]);
                if (iValue < 0)
                {
                    DataRow newRow = dtTradingCr.NewRow();
                    newRow["vTypeName"] = dtTradingDr.Rows[iRow]["vTypeName"];
                    newRow["dBalance"] = iValue * -1;
                    dtTradingCr.Rows.Add(newRow);

                    dtTradingDr.Rows.RemoveAt(iRow);
                    iRow = iRow - 1;
                }
            }
            for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
            {
                iValue = Convert.ToDouble(dtTradingCr.Rows[iRow]["dBalance"]);
                if (iValue < 0)
                {
                    DataRow newRow = dtTradingDr.NewRow();
                    newRow["vTypeName"] = dtTradingCr.Rows[iRow]["vTypeName"];
                    newRow["dBalance"] = iValue * -1;
                    dtTradingDr.Rows.Add(newRow);

                    dtTradingCr.Rows.RemoveAt(iRow);
                    iRow = iRow - 1;
                }
            }

            #endregion

            #region Construct Debit and Credit from Stock

            double dOpeningStockValue, dClosingStockValue;
            dOpeningStockValue = FinalAccount.GetOpeningStockBalances(dbh);
            dClosingStockValue = FinalAccount.GetClosingStockBalances(dbh, dteDate);

            if (!chkSuppressZeros.Checked || (dOpeningStockValue != 0))
            {
                DataRow newRow = dtTradingDr.NewRow();
                // The stock rows take the type label column, which DrillDown reads in this view.
                newRow["vTypeName"] = "Opening Stock";
                newRow["dBalance"] = dOpeningStockValue;
                dtTradingDr.Rows.InsertAt(newRow, 0);
            }
            if (!chkSuppressZeros.Checked || (dClosingStockValue != 0))
            {
                DataRow newRow = dtTradingCr.NewRow();
                newRow["vTypeName"] = "Closing Stock";
                newRow["dBalance"] = dClosingStockValue;
                dtTradingCr.Rows.Add(newRow);
            }
            #endregion
        }

        #endregion DataTable intializing for Trading Account by Ledger Type

        #region DataTable intializing for Trading Account by Group with Ledger

        /// <summary>
        /// Builds both sides with group and ledger on each row for the Group with Ledger view.
        /// Balances that run against their type are not moved across here, so a negative figure
        /// stays on its own side.
        /// </summary>
        private void InitDTTradingAccountByLedgerGroupWithLedger(out DataTable dtTradingDr, out DataTable dtTradingCr)
        {
            // No negative-balance pass follows here, which is why this method keeps no iValue.
            string sSQL;
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);

            // Groups by group and ledger together, so each ledger is one row that carries its
            // group's name.
            sSQL = @"SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance
FROM( 
  SELECT vGroupName, 
       vLedgerName, 
       iShortIndex, vDrCr, 
       (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
       (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
       AS dAmount 
  FROM VW_LedgerTransaction 
  WHERE cFinalAccountID='T' AND 
        vTypeDrCr = N'Dr' AND 
        ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) 
  GROUP BY vGroupName, vLedgerName, iShortIndex, vDrCr) IT 
GROUP BY vGroupName, vLedgerName, iShortIndex 
" + (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") + @"ORDER BY iShortIndex";
            // The debit table has vGroupName, vLedgerName and dBalance; the stock rows below fill
            // the same columns.
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dteDate;
            dtTradingDr = dbh.GetInitedDataTableObject(sqlCmd, true);

            sSQL = @"SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance
FROM( 
  SELECT vGroupName, 
       vLedgerName, 
       iShortIndex, vDrCr, 
       (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - 
       (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) 
       AS dAmount 
  FROM VW_LedgerTransaction 
  WHERE cFinalAccountID='T' AND 
      vTypeDrCr = N'Cr' AND 
      ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) 
  GROUP BY vGroupName, vLedgerName, iShortIndex, vDrCr) IT 
GROUP BY vGroupName, vLedgerName, iShortIndex 
" + (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") + "ORDER BY iShortIndex";
            // The credit query reuses the command and its date parameter.
            sqlCmd.CommandText = sSQL;
            dtTradingCr = dbh.GetInitedDataTableObject(sqlCmd, true);

            #region Construct Debit and Credit from Stock

            // With automatic valuation, the two stock figures come from FinalAccount as one row
            // each under the group name, with no ledger name. Otherwise each stock ledger gets a
            // row of its own.
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // These rows leave vLedgerName empty, so a debit-side click on them reads a blank
                // ledger and opens nothing.
                double dOpeningStockValue = FinalAccount.GetOpeningStockBalances(dbh);
                double dClosingStockValue = FinalAccount.GetClosingStockBalances(dbh, dteDate);

                // Same Suppress Zero rule as the other views: a zero value is dropped only when
                // the box is checked.
                if (!chkSuppressZeros.Checked || (dOpeningStockValue != 0))
                {
                    DataRow newRow = dtTradingDr.NewRow();
                    newRow["vGroupName"] = "Opening Stock";
                    newRow["dBalance"] = dOpeningStockValue;
                    // Inserted at index 0, so Opening Stock is the first debit row.
                    dtTradingDr.Rows.InsertAt(newRow, 0);
                }
                if (!chkSuppressZeros.Checked || (dClosingStockValue != 0))
                {
                    DataRow newRow = dtTradingCr.NewRow();
                    newRow["vGroupName"] = "Closing Stock";
                    newRow["dBalance"] = dClosingStockValue;
                    dtTradingCr.Rows.Add(newRow);
                }
            }
            else
            {
                // In manual mode, opening stock is the undated rows of stock-nature ledgers, each
                // at its raw amount whether Dr or Cr. The query sorts names descending and each
                // row is inserted at index 0, so they end up ascending at the top: C, B and A
                // inserted in turn give A, B, C.
                sSQL = @"SELECT vLedgerName, dTranAmount
FROM   VW_LedgerTransaction
WHERE  (dteTranDate IS NULL) AND
        (vLedgerNature = N'Stock') " +
    (chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
    "ORDER BY vLedgerName DESC";
                // The command still carries @ValuationBefore, which this undated-rows query does
                // not reference.
                sqlCmd.CommandText = sSQL;
                // One row per transaction, not per ledger, so a ledger with several undated rows
                // appears several times.
                DataTable dtTemp = dbh.GetInitedDataTableObject(sqlCmd, true);
                for (int iRow = 0; iRow < dtTemp.Rows.Count; iRow++)
                {
                    DataRow newRow = dtTradingDr.NewRow();
                    newRow["vGroupName"] = "Opening Stock";
                    newRow["vLedgerName"] = dtTemp.Rows[iRow]["vLedgerName"];
                    newRow["dBalance"] = dtTemp.Rows[iRow]["dTranAmount"];
                    dtTradingDr.Rows.InsertAt(newRow, 0);
                }

                // In manual mode, closing stock is each stock ledger's net Dr minus Cr up to the
                // cutoff, undated rows included. For example, Dr 900 and Cr 250 give 650. ISNULL
                // turns an empty sum into 0.
                sSQL = @"SELECT vLedgerName, ISNULL(SUM(CASE WHEN vDrCr = N'Dr' THEN dTranAmount ELSE (dTranAmount * (-1)) END), 0) AS dTranAmount
FROM   VW_LedgerTransaction
WHERE  (dteTranDate IS NULL OR dteTranDate < @ValuationBefore) AND
        (vLedgerNature = N'Stock')
GROUP BY vLedgerName";
                // This query does use the carried @ValuationBefore parameter for its cutoff.
                sqlCmd.CommandText = sSQL;
                dtTemp = dbh.GetInitedDataTableObject(sqlCmd, true);
                // Zero rows are dropped after the query rather than in SQL. ToTable copies only
                // the rows that pass the filter.
                if (chkSuppressZeros.Checked)
                {
                    DataView dv = dtTemp.DefaultView;
                    dv.RowFilter = "dTranAmount <> 0";
                    dtTemp = dv.ToTable();
                }

                // Each stock ledger's net figure becomes one credit row under the Closing Stock
                // group.
                for (int iRow = 0; iRow < dtTemp.Rows.Count; iRow++)
                {
                    // Appended after all credit rows, so Closing Stock ledgers form the last run
                    // of the credit side.
                    DataRow newRow = dtTradingCr.NewRow();
                    newRow["vGroupName"] = "Closing Stock";
                    newRow["vLedgerName"] = dtTemp.Rows[iRow]["vLedgerName"];
                    newRow["dBalance"] = dtTemp.Rows[iRow]["dTranAmount"];
                    dtTradingCr.Rows.Add(newRow);
                }
            }
            #endregion
        }

        #endregion DataTable intializing for Trading Account by Group with Ledger

        #region DataTable intializing for Trading Account by Ledger

        /// <summary>
        /// Same layout and sign rules as InitTradingAccountByLedgerGroup, keyed on vLedgerName.
        /// Opening and Closing Stock appear as ledger names.
        /// </summary>
        private void InitDTTradingAccountByLedger(out DataTable dtTradingDr, out DataTable dtTradingCr)
        {
            string sSQL;
            double iValue;
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);

            // Keyed on vLedgerName, so every ledger in the statement is its own row.
            sSQL = "SELECT vLedgerName, SUM(dAmount) AS dBalance " +
                   "FROM( " +
                   " SELECT vLedgerName, " +
                   "        iShortIndex, vDrCr," +
                   "        (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                   "        (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) " +
                   "        AS dAmount " +
                   " FROM VW_LedgerTransaction " +
                   " WHERE cFinalAccountID='T' AND " +
                   "       vTypeDrCr = N'Dr' AND " +
                   "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                   " GROUP BY vLedgerName, iShortIndex, vDrCr) IT " +
                   "GROUP BY vLedgerName, iShortIndex " +
                   (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                   "ORDER BY iShortIndex";
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dteDate;
            // Debit ledgers as of the next-day cutoff.
            dtTradingDr = dbh.GetInitedDataTableObject(sqlCmd, true);

            sSQL = "SELECT vLedgerName, SUM(dAmount) AS dBalance " +
                   "FROM( " +
                   " SELECT vLedgerName, " +
                   "        iShortIndex, vDrCr," +
                   "        (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                   "        (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) " +
                   "        AS dAmount " +
                   " FROM VW_LedgerTransaction " +
                   " WHERE cFinalAccountID='T' AND " +
                   "       vTypeDrCr = N'Cr' AND " +
                   "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                   " GROUP BY vLedgerName, iShortIndex, vDrCr) IT " +
                   "GROUP BY vLedgerName, iShortIndex " +
                   (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                   "ORDER BY iShortIndex";
            sqlCmd.CommandText = sSQL;
            dtTradingCr = dbh.GetInitedDataTableObject(sqlCmd, true);

            #region Switch DR Type of Ledger Nature into CR

            // Negative ledgers change sides as in the group version, keeping their ledger name.
            for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
            {
                iValue = Convert.ToDouble(dtTradingDr.Rows[iRow]["dBalance"]);
                if (iValue < 0)
                {
                    DataRow newRow = dtTradingCr.NewRow();
                    newRow["vLedgerName"] = dtTradingDr.Rows[iRow]["vLedgerName"];
                    newRow["dBalance"] = iValue * -1;
                    dtTradingCr.Rows.Add(newRow);

                    dtTradingDr.Rows.RemoveAt(iRow);
                    iRow = iRow - 1;
                }
            }
            for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
            {
                iValue = Convert.ToDouble(dtTradingCr.Rows[iRow]["dBalance"]);
                if (iValue < 0)
                {
                    DataRow newRow = dtTradingDr.NewRow();
                    newRow["vLedgerName"] = dtTradingCr.Rows[iRow]["vLedgerName"];
                    newRow["dBalance"] = iValue * -1;
                    dtTradingDr.Rows.Add(newRow);

                    dtTradingCr.Rows.RemoveAt(iRow);
                    iRow = iRow - 1;
                }
            }

            #endregion

            #region Construct Debit and Credit from Stock

            double dOpeningStockValue, dClosingStockValue;
            dOpeningStockValue = FinalAccount.GetOpeningStockBalances(dbh);
            dClosingStockValue = FinalAccount.GetClosingStockBalances(dbh, dteDate);

            if (!chkSuppressZeros.Checked || (dOpeningStockValue != 0))
            {
                DataRow newRow = dtTradingDr.NewRow();
                // Here the stock rows use the ledger name column, so the Ledger view passes
                // "Opening Stock" to LoadLedgerVouchersByLedgerName, which checks for that name.
                newRow["vLedgerName"] = "Opening Stock";
                newRow["dBalance"] = dOpeningStockValue;
                dtTradingDr.Rows.InsertAt(newRow, 0);
            }
            if (!chkSuppressZeros.Checked || (dClosingStockValue != 0))
            {
                DataRow newRow = dtTradingCr.NewRow();
                newRow["vLedgerName"] = "Closing Stock";
                // Closing Stock appears as a ledger name too, which the voucher loader turns away.
                newRow["dBalance"] = dClosingStockValue;
                dtTradingCr.Rows.Add(newRow);
            }
            #endregion
        }

        #endregion DataTable intializing for Trading Account by Ledger

        #region Load Ledger Balances By Ledger Group

        /// <summary>
        /// Lists ledger balances under one group up to the chosen date, followed by a Balance row.
        /// Records the group under LedgerBalance@FILTER for refresh and drill-up. Blank names and
        /// balancing rows return without touching the grid.
        /// </summary>
        private void LoadLedgerBalancesByLedgerGroup(string sGroupName)
        {
            int iRow;
            string sSQL = "";
            double iSumDebit, iSumCredit, dBalanceResult;
            string sDrCr;

            // This check runs before the dictionary is updated, so a turned-away click leaves the
            // stored filter and the screen as they were.
            if (IsEmptyOrBalanceName(sGroupName))
            {
                return;
            }

            // The stock rows on the top level are not real groups. With automatic valuation they
            // open the valuation dialog instead of a list. Opening Stock needs the StockValuation
            // privilege and otherwise does nothing, while Closing Stock opens the dialog directly.
            if (sGroupName == "Opening Stock")
            {
                // With automatic valuation the dialog replaces the list. No filter is stored and
                // currentPhase stays at the top level.
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    // The check uses PrivilegeEnum.FinalAccount; without it the click is ignored
                    // and nothing is shown.
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount))
                    {
                        ShowAutoStockValuationDialog(true);
                    }
                    // Returns whether or not the dialog opened, so no query runs.
                    return;
                }
                else
                {
                    // Manual opening stock counts only the undated rows of stock-nature ledgers,
                    // whatever date is chosen.
                    sSQL = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) 
    GROUP BY vLedgerName, vDrCr
  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" + (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") + @"ORDER BY Particulars";
                }
            }
            else if (sGroupName == "Closing Stock")
            {
                // Closing Stock opens the dialog with no privilege check.
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    // False selects closing stock valuation.
                    ShowAutoStockValuationDialog(false);
                    return;
                }
                else
                {
                    // Manual closing stock counts stock-nature ledgers up to the cutoff, undated
                    // rows included.
                    sSQL = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vLedgerNature = N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) 
    GROUP BY vLedgerName, vDrCr
  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" + (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") + @"ORDER BY Particulars";
                }
            }
            else
            {
                // The Dr/Cr column is named with a single space, so its header shows blank. The
                // Balance row below fills it by position, and the voucher level reads its own
                // column by that same name.
                sSQL = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vGroupName = @FILTER) AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) 
    GROUP BY vLedgerName, vDrCr
  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" + (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") + @"ORDER BY Particulars";
            }
            // A fresh command is made for the query chosen above.
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            // Added whatever the query. The two stock queries do not reference @FILTER.
            sqlCmd.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sGroupName;
            // The same next-day cutoff as the top-level queries; the opening stock query does not
            // reference it.
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = this.dtpDate.ValueASDateOnly.AddDays(1);

            // Returns Particulars, Debit, Credit, Balance and the unnamed Dr/Cr column, in that
            // order.
            DataTable dtResult = dbh.GetInitedDataTableObject(sqlCmd, true);

            // Debit and credit totals are rounded to two places before the balance is taken, and
            // the balance is labelled Dr when zero or above. For example, debit 1500 and credit
            // 1750 give a Balance row of 250 Cr. No row is added when the list is empty.
            iSumDebit = 0;
            iSumCredit = 0;
            // The null check guards the totals. An empty list gets no Balance row, but it still
            // replaces the grid below.
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                for (iRow = 0; iRow < dtResult.Rows.Count; iRow++)
                {
                    iSumDebit += Convert.ToDouble(dtResult.Rows[iRow]["Debit"]);
                    iSumCredit += Convert.ToDouble(dtResult.Rows[iRow]["Credit"]);
                }
                iSumDebit = Math.Round(iSumDebit, 2);
                iSumCredit = Math.Round(iSumCredit, 2);

                dBalanceResult = iSumDebit - iSumCredit;
                sDrCr = (dBalanceResult >= 0 ? "Dr" : "Cr");
                // Values in the query's column order: Particulars, Debit, Credit, Balance and the
                // Dr/Cr text.
                dtResult.Rows.Add(new object[] { "Balance", iSumDebit, iSumCredit, Math.Abs(dBalanceResult), sDrCr });
            }

            // Stored before the grid is rebound, so the filter is in place for DrillUp and
            // RefreshCurrentPhase.
            currentPhase = DrillPhase.LedgerBalance;
            // sDrCr is reused here to hold the dictionary key.
            sDrCr = currentPhase.ToString() + "@FILTER";
            if (dicDrillPhaseParam.ContainsKey(sDrCr))
            {
                dicDrillPhaseParam[sDrCr] = sGroupName;
            }
            else
            {
                dicDrillPhaseParam.Add(sDrCr, sGroupName);
            }

            // The old DataSource is cleared before the columns are removed. The DataTable then
            // generates the columns, and AlignFormatNumericColumn formats the numeric ones.
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            // Full-row selection, so DrillDown reads SelectedRows at this level.
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            dgvResult.DataSource = dtResult;
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            // Particulars is column 0; it keeps at least 200 pixels and takes the spare width.
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // More than one row means at least one ledger plus the Balance row. The ledger last
            // opened for vouchers is reselected so that drill-up lands on it.
            if (dgvResult.Rows.Count > 1)
            {
                // Colours the Balance row, the last row.
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);

                // sSQL is reused for the key and then for the stored ledger name.
                sSQL = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                if (dicDrillPhaseParam.ContainsKey(sSQL))
                {
                    sSQL = dicDrillPhaseParam[sSQL];
                    // The stored name is searched for in column 0, the Particulars column.
                    DGVUtil.SetSelectedDGVRow(dgvResult, sSQL, 0);
                }
            }

            // Ends in "upto" so it reads together with the date picker, which still shows the
            // chosen day.
            lblTitle.Text = "Ledger Balances for the group, " + sGroupName + "     upto";
            // The view selector is hidden below the top level, but cmbPLView still holds the view
            // that DrillUp and RefreshCurrentPhase branch on.
            cmbPLView.Visible = false;
            // lblView is hidden here as well; the voucher loader hides only cmbPLView.
            lblView.Visible = false;
        }

        /// <summary>
        /// Shows the valuation dialog in place of this form: the form is hidden and the dialog
        /// takes its size, position and window state. When the form is maximized, the normal-state
        /// bounds are read from the window placement. The date passed is the next day, matching the
        /// queries' cutoff.
        /// </summary>
        private void ShowAutoStockValuationDialog(bool bolOpeningElseClosingStockValuation)
        {
            // Starts from the current bounds, which for a maximized window are the screen bounds.
            Point pntLocal = this.Location;
            Size szSizeLocal = Size;
            if (WindowState == FormWindowState.Maximized)
            {
                Rectangle rcSavedPlacement = NativeMethods.GetPlacement(this.Handle);
                pntLocal = rcSavedPlacement.Location;
                szSizeLocal = rcSavedPlacement.Size;
            }

            // Unlike the queries, this reads Value rather than ValueASDateOnly before adding a
            // day. The last argument is true for opening stock and false for closing stock.
            AutoStockValuationDetailsDialog autoStockValuationDetailsDialog = new AutoStockValuationDetailsDialog(true, dtpDate.Value.AddDays(1), szSizeLocal, pntLocal, WindowState, bolOpeningElseClosingStockValuation);
            // NonModalDialogClosed shows this form again once the dialog closes.
            autoStockValuationDetailsDialog.FormClosed += new FormClosedEventHandler(this.NonModalDialogClosed);
            // Given the same MDI parent, so the dialog opens in the same workspace as this form.
            autoStockValuationDetailsDialog.MdiParent = this.MdiParent;
            // Hidden rather than closed, so the grid, phase and stored keys are kept until the
            // dialog closes.
            this.Visible = false;
            // Show returns at once; the reload, if any, happens later in NonModalDialogClosed.
            autoStockValuationDetailsDialog.Show();
        }

        #endregion Load Ledger Balances By Ledger Group

        #region Load Ledger Balances By Ledger Nature

        /// <summary>
        /// Same as the group version but filtered on vLedgerNature. Closing Stock cannot be opened
        /// from this view, and stock-nature ledgers are left out of ordinary natures.
        /// </summary>
        private void LoadLedgerBalancesByLedgerNature(string sLedgerNature)
        {
            int iRow;
            string sSQL = "";
            double iSumDebit, iSumCredit, dBalanceResult;
            string sDrCr;

            // Closing Stock is refused outright, so in this view only Opening Stock has a stock
            // path.
            if (IsEmptyOrBalanceName(sLedgerNature) || (sLedgerNature == "Closing Stock"))
            {
                return;
            }

            if (sLedgerNature == "Opening Stock")
            {
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount))
                    {
                        ShowAutoStockValuationDialog(true);
                    }
                    return;
                }
                else
                {
                    sSQL = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) 
    GROUP BY vLedgerName, vDrCr
  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" + (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") + @"ORDER BY Particulars";
                }
            }
            else
            {
                // Because vLedgerNature <> N'Stock' is added, a nature filter of 'Stock' itself
                // lists nothing here.
                sSQL = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vLedgerNature = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) 
    GROUP BY vLedgerName, vDrCr
  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" + (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") + @"ORDER BY Particulars";
            }
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            // @FILTER holds the nature name for the non-stock query.
            sqlCmd.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerNature;
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = this.dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dtResult = dbh.GetInitedDataTableObject(sqlCmd, true);

            iSumDebit = 0;
            iSumCredit = 0;
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                for (iRow = 0; iRow < dtResult.Rows.Count; iRow++)
                {
                    iSumDebit += Convert.ToDouble(dtResult.Rows[iRow]["Debit"]);
                    iSumCredit += Convert.ToDouble(dtResult.Rows[iRow]["Credit"]);
                }
                iSumDebit = Math.Round(iSumDebit, 2);
                iSumCredit = Math.Round(iSumCredit, 2);

                dBalanceResult = iSumDebit - iSumCredit;
                sDrCr = (dBalanceResult >= 0 ? "Dr" : "Cr");
                // The Balance row is appended in the query's column order, as in the group
                // version.
                dtResult.Rows.Add(new object[] { "Balance", iSumDebit, iSumCredit, Math.Abs(dBalanceResult), sDrCr });
            }

            currentPhase = DrillPhase.LedgerBalance;
            // sDrCr is reused as the dictionary key, as in the group version.
            sDrCr = currentPhase.ToString() + "@FILTER";
            if (dicDrillPhaseParam.ContainsKey(sDrCr))
            {
                dicDrillPhaseParam[sDrCr] = sLedgerNature;
            }
            else
            {
                dicDrillPhaseParam.Add(sDrCr, sLedgerNature);
            }

            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            dgvResult.DataSource = dtResult;
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // More than one row means at least one ledger plus the Balance row.
            if (dgvResult.Rows.Count > 1)
            {
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);

                sSQL = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                if (dicDrillPhaseParam.ContainsKey(sSQL))
                {
                    sSQL = dicDrillPhaseParam[sSQL];
                    DGVUtil.SetSelectedDGVRow(dgvResult, sSQL, 0);
                }
            }

            lblTitle.Text = "Ledger Balances for the group, " + sLedgerNature + "     upto";
            cmbPLView.Visible = false;
            lblView.Visible = false;
        }

        #endregion Load Ledger Balances By Ledger Nature

        #region Load Ledger Balances By Ledger Type

        /// <summary>
        /// Same as the nature version but filtered on vTypeName, again leaving stock-nature ledgers
        /// out.
        /// </summary>
        private void LoadLedgerBalancesByLedgerType(string sLedgerType)
        {
            int iRow;
            string sSQL = "";
            double iSumDebit, iSumCredit, dBalanceResult;
            string sDrCr;

            // As in the nature view, Closing Stock is refused before any query runs.
            if (IsEmptyOrBalanceName(sLedgerType) || (sLedgerType == "Closing Stock"))
            {
                return;
            }

            if (sLedgerType == "Opening Stock")
            {
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount))
                    {
                        ShowAutoStockValuationDialog(true);
                    }
                    return;
                }
                else
                {
                    sSQL = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) 
    GROUP BY vLedgerName, vDrCr
  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" + (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") + @"ORDER BY Particulars";
                }
            }
            else
            {
                // Filters on vTypeName and leaves stock-nature ledgers out, so a stock ledger is
                // reached only through Opening Stock.
                sSQL = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
( 
  SELECT vLedgerName AS Particulars, 
         SUM(dDRAmount) AS Debit, 
         SUM(dCRAmount) AS Credit 
  FROM   
  (
	   SELECT vLedgerName, 
	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, 
	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount 
    FROM   VW_LedgerTransaction AS LT 
    WHERE  (vTypeName = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) 
    GROUP BY vLedgerName, vDrCr
  ) AS LTRN 
  GROUP BY vLedgerName 
) TOP_TABLE 
" + (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") + @"ORDER BY Particulars";
            }
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            // @FILTER holds the type name.
            sqlCmd.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerType;
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = this.dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dtResult = dbh.GetInitedDataTableObject(sqlCmd, true);

            iSumDebit = 0;
            iSumCredit = 0;
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                for (iRow = 0; iRow < dtResult.Rows.Count; iRow++)
                {
                    iSumDebit += Convert.ToDouble(dtResult.Rows[iRow]["Debit"]);
                    iSumCredit += Convert.ToDouble(dtResult.Rows[iRow]["Credit"]);
                }
                iSumDebit = Math.Round(iSumDebit, 2);
                iSumCredit = Math.Round(iSumCredit, 2);

                dBalanceResult = iSumDebit - iSumCredit;
                sDrCr = (dBalanceResult >= 0 ? "Dr" : "Cr");
                dtResult.Rows.Add(new object[] { "Balance", iSumDebit, iSumCredit, Math.Abs(dBalanceResult), sDrCr });
            }

            currentPhase = DrillPhase.LedgerBalance;
            sDrCr = currentPhase.ToString() + "@FILTER";
            if (dicDrillPhaseParam.ContainsKey(sDrCr))
            {
                dicDrillPhaseParam[sDrCr] = sLedgerType;
            }
            else
            {
                dicDrillPhaseParam.Add(sDrCr, sLedgerType);
            }

            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            dgvResult.DataSource = dtResult;
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The Balance row is the last row; the stored voucher ledger is reselected when
            // present.
            if (dgvResult.Rows.Count > 1)
            {
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);

                sSQL = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                if (dicDrillPhaseParam.ContainsKey(sSQL))
                {
                    sSQL = dicDrillPhaseParam[sSQL];
                    DGVUtil.SetSelectedDGVRow(dgvResult, sSQL, 0);
                }
            }

            lblTitle.Text = "Ledger Balances for the group, " + sLedgerType + "     upto";
            cmbPLView.Visible = false;
            lblView.Visible = false;
        }

        #endregion Load Ledger Balances By Ledger Type

        #region Load Ledger Vouchers By Ledger Name

        /// <summary>
        /// Called from the Ledger view, where the stock filter is never applied.
        /// </summary>
        private void LoadLedgerVouchersByLedgerName(string sLedgerName)
        {
            // The Ledger view never opens vouchers from a stock group, so the stock flag is false.
            this.LoadLedgerVouchersByLedgerName(sLedgerName, false);
        }

        /// <summary>
        /// Lists one ledger's transactions up to the chosen date, oldest first, followed by a
        /// Balance row. Records the ledger name and the stock flag under the Vouchers keys. Blank
        /// names, balancing rows, the Balance footer and Closing Stock are not opened.
        /// </summary>
        private void LoadLedgerVouchersByLedgerName(string sLedgerName, bool bolOpeningStockLedger)
        {
            string sSQL = "";
            double iSumDebit, iSumCredit, dBalanceResult;
            string sDrCr;

            // "Balance" is refused so the footer of the balances list opens nothing; a ledger
            // actually named Balance cannot be opened from here either.
            if (IsEmptyOrBalanceName(sLedgerName) || (sLedgerName == "Closing Stock") || (sLedgerName == "Balance"))
            {
                return;
            }

            // The stock name is checked before a ledger query is built.
            if (sLedgerName == "Opening Stock")
            {
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    // The same FinalAccount privilege check as in the balances loaders.
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount))
                    {
                        ShowAutoStockValuationDialog(true);
                    }
                    return;
                }
                else
                {
                    // Sorted by ledger name rather than date, since every row here is undated.
                    sSQL = @"SELECT vLedgerName AS Particulars,
        dteTranDate AS [Date],
        vDocType AS [Tran-Type],
        vLedgerNature AS Nature,
        iShowDocID AS [Doc. No.],
        vTranDescription AS Narration,
        dTranAmount AS Amount,
        vDrCr AS [ ],
        iDocIDRef AS ID
FROM   VW_LedgerTransaction
WHERE  (vLedgerNature = N'Stock') AND 
        (dteTranDate IS NULL) " +
    (chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
    "ORDER BY Particulars";
                }
            }
            else
            {
                // Opening Stock lists the undated rows of every stock-nature ledger under their
                // own names. Any other name lists that ledger's rows, with vOppLedgerName shown as
                // Particulars.
                sSQL = @"SELECT vOppLedgerName Particulars,
        dteTranDate AS [Date],
        vDocType AS [Tran-Type],
        vLedgerNature AS Nature,
        iShowDocID AS [Doc. No.],
        vTranDescription AS Narration,
        dTranAmount AS Amount,
        vDrCr AS [ ],
        iDocIDRef AS ID
FROM   VW_LedgerTransaction
WHERE  (vLedgerName = @LEDGER_NAME) AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
    (chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
    "ORDER BY dteTranDate";
            }
            // Both parameters are added whichever query was chosen; the stock query references
            // neither.
            DateTime dteDate = this.dtpDate.ValueASDateOnly.AddDays(1);
            SqlCommand sqlCmd = new SqlCommand(sSQL);
            sqlCmd.Parameters.Add("@LEDGER_NAME", SqlDbType.NVarChar, 50).Value = sLedgerName;
            sqlCmd.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dteDate;
            // Returns the nine columns in the query's order, with the document ID last.
            DataTable dtResult = dbh.GetInitedDataTableObject(sqlCmd, true);

            iSumDebit = 0;
            iSumCredit = 0;
            // For a ledger reached through Opening Stock, stock-nature rows are kept only when
            // undated, and rows of any other nature all stay. ToTable returns a new table holding
            // the filtered rows.
            if (bolOpeningStockLedger)
            {
                DataView dv = dtResult.DefaultView;
                dv.RowFilter = "(Nature <> 'Stock') OR (Date IS NULL)"; // exclude opeing stock while loading voucher
                dtResult = dv.ToTable();
            }
            // An empty result gets no Balance row, but it still replaces the grid.
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                for (int iRow = 0; iRow < dtResult.Rows.Count; iRow++)
                {
                    // Each amount is rounded to two places before it is added, and the sums are
                    // rounded again afterwards. For example, Dr 100 and 40 with Cr 60 give a
                    // Balance row of 80 Dr.
                    if (dtResult.Rows[iRow][" "].ToString() == "Dr")
                    {
                        // A row whose Dr/Cr text is not "Dr" counts as credit.
                        iSumDebit += Math.Round(Convert.ToDouble(dtResult.Rows[iRow]["Amount"]), 2);
                    }
                    else
                    {
                        iSumCredit += Math.Round(Convert.ToDouble(dtResult.Rows[iRow]["Amount"]), 2);
                    }
                }
                iSumDebit = Math.Round(iSumDebit, 2);
                iSumCredit = Math.Round(iSumCredit, 2);

                dBalanceResult = iSumDebit - iSumCredit;
                // A zero balance is labelled Dr.
                sDrCr = (dBalanceResult >= 0 ? "Dr" : "Cr");
                // Nine values in column order. Only Particulars, Amount and the Dr/Cr column are
                // filled; the ID stays null, so this row cannot open a document.
                dtResult.Rows.Add(new object[] { "Balance", null, null, null, null, null, Math.Abs(dBalanceResult), sDrCr, null });
            }

            // Set only after the query has succeeded, so a failed query leaves the previous
            // level's phase in place.
            currentPhase = DrillPhase.Vouchers;
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
            // When the stock filter ran, this binds the filtered copy rather than the query's
            // table.
            dgvResult.DataSource = dtResult;

            sSQL = currentPhase.ToString() + "@LEDGER_NAME";
            if (dicDrillPhaseParam.ContainsKey(sSQL))
            {
                dicDrillPhaseParam[sSQL] = sLedgerName;
            }
            else
            {
                dicDrillPhaseParam.Add(sSQL, sLedgerName);
            }

            // Stored as "True" or "False" text; RefreshCurrentPhase turns it back with
            // Convert.ToBoolean.
            sSQL = currentPhase.ToString() + "@IS_OPENING_STOCK";
            if (dicDrillPhaseParam.ContainsKey(sSQL))
            {
                dicDrillPhaseParam[sSQL] = bolOpeningStockLedger.ToString();
            }
            else
            {
                dicDrillPhaseParam.Add(sSQL, bolOpeningStockLedger.ToString());
            }

            // Runs before the Doc. No. format is set, so that format is the last one applied to
            // that column.
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            // Document numbers are padded to six digits, so 42 shows as 000042.
            dgvResult.Columns["Doc. No."].DefaultCellStyle.Format = "000000";
            // The ID column must stay last, because DrillDown reads the document ID from the last
            // column.
            dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false; // Hide Hidden ID
            // Narration takes the spare width.
            dgvResult.Columns["Narration"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Styles the last row, which is the Balance row whenever the list has results.
            DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            // Ends in "upto" so it reads together with the date picker.
            lblTitle.Text = "Vouchers for the ledger, " + sLedgerName + "     upto";
            // Only the view box is hidden; lblView keeps whatever visibility the previous level
            // left it with.
            cmbPLView.Visible = false;
        }

        #endregion Load Ledger Vouchers By Ledger Name

        #region Drill Down Load

        /// <summary>
        /// Opens the next level for the selection. At the top level a selected cell is needed, and
        /// the side it is on decides which name column is read; below that a selected row is
        /// needed. Blank names and balancing rows are turned away by the load methods.
        /// </summary>
        private void DrillDown()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string sCurSelect = "";

                // At the top level, the view and the clicked side together decide which name
                // column is read.
                if (currentPhase == DrillPhase.TradingAccount)
                {
                    // With nothing selected, the method returns before _bolAlertFormClose is set.
                    if (dgvResult.SelectedCells.Count <= 0)
                    {
                        return;
                    }

                    // The four-column views read the same name columns; only the loader called
                    // differs.
                    if (cmbPLView.SelectedItem.ToString() == "Ledger Group")
                    {
                        // Columns 0 and 1 are the debit side, so the name is read from column 0;
                        // anything further right reads the credit name in column 2. iDrillColIndex
                        // is kept so that the same column is searched when the top level is
                        // reloaded.
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                        {
                            iDrillColIndex = 0;
                            // A blank padding cell or a c/d label here gives a name that the
                            // loader turns away.
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            iDrillColIndex = 2;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        // Opens the balances list for the group, or the stock dialog for a stock
                        // row.
                        LoadLedgerBalancesByLedgerGroup(sCurSelect);
                    }
                    else if (cmbPLView.SelectedItem.ToString() == "Ledger Nature")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                        {
                            iDrillColIndex = 0;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            iDrillColIndex = 2;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        // Opens the balances list for the nature.
                        LoadLedgerBalancesByLedgerNature(sCurSelect);
                    }
                    else if (cmbPLView.SelectedItem.ToString() == "Ledger Type")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                        {
                            iDrillColIndex = 0;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            iDrillColIndex = 2;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        // Opens the balances list for the type.
                        LoadLedgerBalancesByLedgerType(sCurSelect);
                    }
                    else if (cmbPLView.SelectedItem.ToString() == "Ledger")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                        {
                            iDrillColIndex = 0;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            iDrillColIndex = 2;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        // The Ledger view lists ledgers directly, so it skips the balances level
                        // and opens vouchers.
                        LoadLedgerVouchersByLedgerName(sCurSelect);
                    }
                    else if (cmbPLView.SelectedItem.ToString() == "Group with Ledger")
                    {
                        // Only the debit side can set this flag.
                        bool bolOpeningStockLedger = false;
                        // In the six-column grid, columns 0 to 2 are the debit side with the
                        // ledger name in column 1; the credit ledger name is in column 4.
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 2)
                        {
                            // Walks up the group column from the selected row and stops at the
                            // first Opening Stock label found. Reaching row 0 without one leaves
                            // the flag false.
                            for (int iIndex = this.dgvResult.SelectedCells[0].RowIndex; iIndex >= 0; iIndex--)
                            {
                                if (MyCore.Trim(dgvResult[0, iIndex].Value) == "Opening Stock")
                                {
                                    bolOpeningStockLedger = true;
                                    break;
                                }
                            }

                            // The ledger column is read because the group cell may be blank on
                            // continued rows of a run.
                            iDrillColIndex = 1;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            // Credit-side clicks always pass false for the stock flag.
                            iDrillColIndex = 4;
                            sCurSelect = MyCore.Trim(dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        // A blank ledger cell, such as a stock row added under automatic valuation
                        // or a c/d row, is turned away by the loader.
                        LoadLedgerVouchersByLedgerName(sCurSelect, bolOpeningStockLedger);
                    }
                }
                else
                {
                    // Lower levels use full-row selection, so a selected row is required here.
                    if ((dgvResult.SelectedRows == null) || (dgvResult.SelectedRows.Count <= 0))
                    {
                        // Returns before _bolAlertFormClose is set, as at the top level.
                        return;
                    }

                    if (currentPhase == DrillPhase.LedgerBalance)
                    {
                        // Stays false when no filter has been stored.
                        bool bolOpeningStockLedger = false;
                        // At the balances level, the stock flag follows the filter that opened the
                        // list. Ledgers listed under Opening Stock therefore load their vouchers
                        // with the stock filter.
                        sCurSelect = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sCurSelect))
                        {
                            bolOpeningStockLedger = (Convert.ToString(dicDrillPhaseParam[sCurSelect]) == "Opening Stock");
                        }

                        // Column 0 holds the ledger name in the balances list. The Balance footer
                        // is turned away by LoadLedgerVouchersByLedgerName.
                        sCurSelect = MyCore.Trim(dgvResult.SelectedRows[0].Cells[0].Value);
                        // Passes the stock flag so the voucher list applies the Opening Stock
                        // filter when needed.
                        LoadLedgerVouchersByLedgerName(sCurSelect, bolOpeningStockLedger);
                    }
                    else if (currentPhase == DrillPhase.Vouchers)
                    {
                        // Stays 0 unless TryParse succeeds.
                        long iActualDocID = 0;
                        // The last column holds the hidden document ID. The Balance row has no ID,
                        // so it reads as empty, fails to parse and opens nothing. Only IDs above
                        // zero open a document.
                        sCurSelect = (dgvResult[dgvResult.ColumnCount - 1, this.dgvResult.SelectedRows[0].Index].Value ?? "").ToString();
                        if (Int64.TryParse(sCurSelect, out iActualDocID))
                        {
                            if (iActualDocID > 0)
                            {
                                sCurSelect = (dgvResult[2, this.dgvResult.SelectedRows[0].Index].Value ?? "").ToString();
                                // Column 2 holds the transaction type text. A document opens only
                                // when that text matches a DocumentType member name exactly, since
                                // IsDefined compares names case-sensitively.
                                if (Enum.IsDefined(typeof(DocumentType), sCurSelect))
                                {
                                    // Parse runs only after IsDefined has accepted the name, so it
                                    // does not fail on an unknown name.
                                    DocumentType dcType = (DocumentType)(Enum.Parse(typeof(DocumentType), sCurSelect));
                                    // A document closed with OK reloads the current list and marks
                                    // the form, so a dialog-mode caller gets DialogResult.OK on
                                    // close.
                                    if (LoadDocumentModally(iActualDocID, dcType))
                                    {
                                        bolDrillDownValueChanged = true;
                                        this.RefreshCurrentPhase();
                                    }
                                }
                            }
                        }
                    }
                }

                // Set after any drill attempt, even one that opened nothing, so from then on
                // Escape at the top level asks before closing.
                _bolAlertFormClose = true;
            }
            catch (DBLibWarning warnEx)
            {
                // LoadDocumentModally catches its own errors and returns false, so failures inside
                // document forms do not reach these handlers.
                Msg.ShowError(warnEx.Message);
                Program.LogEvent(warnEx.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (DBLibSqlException sqlEx)
            {
                // The log takes the inner SQL message, as in the other handlers.
                Msg.ShowError(sqlEx.Message);
                Program.LogEvent(sqlEx.InnerException.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder fullMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    fullMessage.AppendLine();
                    fullMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(fullMessage.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion Drill Down Load

        #region Drill Back Load

        /// <summary>
        /// Goes back one level. At the top level it closes the form, asking first only in normal
        /// window mode and only once the user has drilled down.
        /// </summary>
        private void DrillUp()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The top level has nothing above it, so here going up means closing.
                if (currentPhase == DrillPhase.TradingAccount)
                {
                    if (bolDialogWinMode || !_bolAlertFormClose || Msg.AskQuestion("Are you sure to close this form?") == DialogResult.Yes)
                    {
                        // Close raises Form_FormClosed, which saves the settings and disposes the
                        // connection.
                        this.Close();
                    }
                }
                else if (currentPhase == DrillPhase.LedgerBalance)
                {
                    // Goes back with a fresh query, so changes saved meanwhile show up, and the
                    // group drilled from is reselected.
                    this.LoadTradingAccount();
                }
                else if (currentPhase == DrillPhase.Vouchers)
                {
                    // Vouchers opened from a balances list return to that list using the stored
                    // filter. The Ledger and Group with Ledger views open vouchers straight from
                    // the top level, so they return there. With no stored filter, nothing happens.
                    string strSelected;
                    strSelected = cmbPLView.SelectedItem.ToString();
                    if (strSelected == "Ledger Group")
                    {
                        strSelected = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(strSelected))
                        {
                            strSelected = dicDrillPhaseParam[strSelected];
                            // Reloading the list also reselects the ledger whose vouchers were
                            // just shown.
                            LoadLedgerBalancesByLedgerGroup(strSelected);
                        }
                    }
                    else if (strSelected == "Ledger Nature")
                    {
                        strSelected = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(strSelected))
                        {
                            strSelected = dicDrillPhaseParam[strSelected];
                            LoadLedgerBalancesByLedgerNature(strSelected);
                        }
                    }
                    else if (strSelected == "Ledger Type")
                    {
                        strSelected = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(strSelected))
                        {
                            strSelected = dicDrillPhaseParam[strSelected];
                            LoadLedgerBalancesByLedgerType(strSelected);
                        }
                    }
                    else if ((strSelected == "Group with Ledger") || (strSelected == "Ledger"))
                    {
                        // These two views drill to vouchers straight from the top level, so they
                        // go back there.
                        this.LoadTradingAccount();
                    }
                }
            }
            catch (DBLibWarning warnEx)
            {
                // Failures from the balances loaders land here. LoadTradingAccount handles its
                // own, so none come from it.
                Msg.ShowError(warnEx.Message);
                Program.LogEvent(warnEx.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (DBLibSqlException sqlEx)
            {
                Msg.ShowError(sqlEx.Message);
                Program.LogEvent(sqlEx.InnerException.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder fullMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    fullMessage.AppendLine();
                    fullMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(fullMessage.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads whichever level is showing, using the current date and Suppress Zero setting and
        /// the parameters saved in dicDrillPhaseParam.
        /// </summary>
        private void RefreshCurrentPhase()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Resetting to 0 makes the reselection after a top-level reload search the first
                // column.
                iDrillColIndex = 0;
                // LoadTradingAccount catches its own errors, so this branch never reaches the
                // handlers below.
                if (currentPhase == DrillPhase.TradingAccount)
                {
                    this.LoadTradingAccount();
                }
                else
                {
                    string strSelected;
                    if (currentPhase == DrillPhase.LedgerBalance)
                    {
                        strSelected = currentPhase.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(strSelected))
                        {
                            strSelected = dicDrillPhaseParam[strSelected];
                            // Group with Ledger and Ledger never reach this level, so only the
                            // three grouped views are listed.
                            if (cmbPLView.SelectedItem.ToString() == "Ledger Group")
                            {
                                LoadLedgerBalancesByLedgerGroup(strSelected);
                            }
                            else if (cmbPLView.SelectedItem.ToString() == "Ledger Nature")
                            {
                                LoadLedgerBalancesByLedgerNature(strSelected);
                            }
                            else if (cmbPLView.SelectedItem.ToString() == "Ledger Type")
                            {
                                LoadLedgerBalancesByLedgerType(strSelected);
                            }
                        }
                    }
                    else if (currentPhase == DrillPhase.Vouchers)
                    {
                        // With no stored flag, nothing is reloaded and the grid keeps what it
                        // showed.
                        strSelected = currentPhase.ToString() + "@IS_OPENING_STOCK";
                        if (dicDrillPhaseParam.ContainsKey(strSelected))
                        {
                            // Both the stock flag and the ledger name are stored on every voucher
                            // load, so both are present whenever this level is showing.
                            bool bolOpeningStockLedger = Convert.ToBoolean(dicDrillPhaseParam[strSelected]);
                            // The ledger name is looked up with the same phase prefix.
                            strSelected = currentPhase.ToString() + "@LEDGER_NAME";
                            if (dicDrillPhaseParam.ContainsKey(strSelected))
                            {
                                strSelected = dicDrillPhaseParam[strSelected];
                                // The stored stock flag is passed again, so a refreshed Opening
                                // Stock ledger applies the same filter.
                                LoadLedgerVouchersByLedgerName(strSelected, bolOpeningStockLedger);
                            }
                        }
                    }
                }
            }
            catch (DBLibWarning warnEx)
            {
                // Failures from the nested balance and voucher loaders end here and disable the
                // grid.
                Msg.ShowError(warnEx.Message);
                Program.LogEvent(warnEx.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (DBLibSqlException sqlEx)
            {
                Msg.ShowError(sqlEx.Message);
                Program.LogEvent(sqlEx.InnerException.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder fullMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    fullMessage.AppendLine();
                    fullMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(fullMessage.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion Drill Back Load

        #region Document Related

        /// <summary>
        /// Opens the document modally when the user holds the matching privilege. Returns true only
        /// when the document closes with OK. A type not listed or a missing privilege returns
        /// false.
        /// </summary>
        private bool LoadDocumentModally(long iActualDocID, DocumentType dcDocType)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Each branch checks its own document privilege; without it, the method falls
                // through to return false.
                if (dcDocType == DocumentType.CashBook)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDoc))
                    {
                        CashBookDocument formCB = new CashBookDocument(iActualDocID);
                        // ShowDialog blocks until the document closes; only an OK result counts as
                        // a change.
                        return (formCB.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.Purchase)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc))
                    {
                        PurchaseDoc formPurchase = new PurchaseDoc(iActualDocID);
                        return (formPurchase.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.PurchaseReturn)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
                    {
                        PurchaseReturnDoc formPurchaseReturn = new PurchaseReturnDoc(iActualDocID);
                        return (formPurchaseReturn.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.Sale)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc))
                    {
                        SaleDoc formSale = new SaleDoc(iActualDocID);
                        return (formSale.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.SaleReturn)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc))
                    {
                        SaleReturnDoc formSaleRetrun = new SaleReturnDoc(iActualDocID);
                        return (formSaleRetrun.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.JournalVoucher)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
                    {
                        JournalVoucher formJV = new JournalVoucher(iActualDocID);
                        return (formJV.ShowDialog() == DialogResult.OK);
                    }
                }

                return false;
            }
            catch (DBLibWarning warnEx)
            {
                // Every handler returns false, so after an error DrillDown neither marks the form
                // changed nor refreshes.
                Msg.ShowError(warnEx.Message);
                Program.LogEvent(warnEx.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return false;
            }
            catch (DBLibSqlException sqlEx)
            {
                Msg.ShowError(sqlEx.Message);
                Program.LogEvent(sqlEx.InnerException.Message, Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder fullMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    fullMessage.AppendLine();
                    fullMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(fullMessage.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                chkSuppressZeros.Enabled = false;
                dgvResult.Enabled = false;
                tlpTop.Enabled = false;
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion Document Related

        #region Load of P & L Account

        #region Design DataGridView for for P&L

        /// <summary>
        /// Resets the grid to four unbound columns, which the loaders write by index: 0 debit name,
        /// 1 debit amount, 2 credit name, 3 credit amount. DataSource is cleared first because a
        /// bound grid takes its columns from the data source.
        /// </summary>
        private void Init4ColumnPL()
        {
            // Any bound table is cleared first; the columns below are unbound.
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            // Cell selection lets DrillDown tell which side was clicked; the lower levels switch
            // to full-row selection.
            dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Headers are centred at the top level; the lower levels reset this to NotSet.
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            #region Prepare DataGridView for P&L

            // The debit name column, headed with the first side label, takes the spare width.
            DataGridViewTextBoxColumn clLedgerName0 = new DataGridViewTextBoxColumn();
            clLedgerName0.SortMode = DataGridViewColumnSortMode.NotSortable;
            clLedgerName0.HeaderText = _sPartulars1;
            clLedgerName0.MinimumWidth = 100;
            clLedgerName0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // 0.00 format, right-aligned. The loaders sum the formatted text of these cells.
            DataGridViewTextBoxColumn clBalance0 = new DataGridViewTextBoxColumn();
            clBalance0.SortMode = DataGridViewColumnSortMode.NotSortable;
            clBalance0.HeaderText = "AMOUNT";
            clBalance0.DefaultCellStyle.Format = "0.00";
            clBalance0.MinimumWidth = 90;
            clBalance0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewTextBoxColumn clLedgerName1 = new DataGridViewTextBoxColumn();
            clLedgerName1.SortMode = DataGridViewColumnSortMode.NotSortable;
            clLedgerName1.HeaderText = _sPartulars2;
            clLedgerName1.MinimumWidth = 100;
            clLedgerName1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn clBalance1 = new DataGridViewTextBoxColumn();
            clBalance1.SortMode = DataGridViewColumnSortMode.NotSortable;
            clBalance1.HeaderText = "AMOUNT";
            clBalance1.MinimumWidth = 90;
            clBalance1.DefaultCellStyle.Format = "0.00";
            clBalance1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // DrillDown treats columns 0 and 1 as the debit side, so this order must stay.
            dgvResult.Columns.Add(clLedgerName0);
            dgvResult.Columns.Add(clBalance0);
            dgvResult.Columns.Add(clLedgerName1);
            dgvResult.Columns.Add(clBalance1);

            #endregion Prepare DataGridView for P&L
        }

        #endregion Design DataGridView for P&L

        #region Report Methods

        /// <summary>
        /// Builds the printable two-sided table; sDataColumnName names the label column in the side
        /// tables. Rows run only as far as the longer side, then the balancing row and a Total row
        /// are appended. When the sides are equal, only the Total row is added. With both sides
        /// empty, the table has columns and no rows.
        /// </summary>
        private DataTable GetReportTableForNoGroup(DataTable dtTradingDr, DataTable dtTradingCr, string sDataColumnName)
        {
            double iResultTotalDebitSide;
            double iResultTotalCreditSide;
            double dWelmerioProfitLoss;

            // A fresh table, independent of the grid. The amount columns are typed as double.
            DataTable dtTradingReport = new DataTable();
            DataColumn colPart1 = new DataColumn("Particulars1", typeof(string));
            DataColumn colAmt1 = new DataColumn("Amount1", typeof(double));
            DataColumn colPart2 = new DataColumn("Particulars2", typeof(string));
            DataColumn colAmt2 = new DataColumn("Amount2", typeof(double));

            dtTradingReport.Columns.Add(colPart1);
            dtTradingReport.Columns.Add(colAmt1);
            dtTradingReport.Columns.Add(colPart2);
            dtTradingReport.Columns.Add(colAmt2);

            // With both sides empty, no Total row is added either.
            int iRowCount = (dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count);
            if (iRowCount > 0)
            {
                #region Data Binding

                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    // A row is added only when the index reaches the current count, so the credit
                    // pass fills the rows made by the debit pass and adds the rest. For example, 3
                    // debit rows and 5 credit rows give 5 rows.
                    if (dtTradingReport.Rows.Count == iRow)
                    {
                        DataRow newRow = dtTradingReport.NewRow();
                        dtTradingReport.Rows.Add(newRow);
                    }

                    // Copied as stored, with no 0.00 display format, so the report sums full
                    // values whereas the grid sums the displayed text.
                    dtTradingReport.Rows[iRow][0] = dtTradingDr.Rows[iRow][sDataColumnName];
                    dtTradingReport.Rows[iRow][1] = dtTradingDr.Rows[iRow]["dBalance"];
                }
                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    if (dtTradingReport.Rows.Count == iRow)
                    {
                        DataRow newRow = dtTradingReport.NewRow();
                        dtTradingReport.Rows.Add(newRow);
                    }

                    dtTradingReport.Rows[iRow][2] = dtTradingCr.Rows[iRow][sDataColumnName];
                    // In padding rows the shorter side's cells stay DBNull.
                    dtTradingReport.Rows[iRow][3] = dtTradingCr.Rows[iRow]["dBalance"];
                }

                #endregion Data Binding

                iResultTotalDebitSide = 0.0;
                iResultTotalCreditSide = 0.0;
                // Every row is summed, since the balancing rows are not added yet.
                for (int iRow = 0; iRow < dtTradingReport.Rows.Count; iRow++)
                {
                    iResultTotalDebitSide += MyCore.GetDouble(dtTradingReport.Rows[iRow][1]);
                    iResultTotalCreditSide += MyCore.GetDouble(dtTradingReport.Rows[iRow][3]);
                }
                // Same balancing rule as the grid. A positive difference puts the loss label and
                // amount on the credit side, a negative one puts the profit label and amount on
                // the debit side, and both totals equal the larger side.
                dWelmerioProfitLoss = iResultTotalDebitSide - iResultTotalCreditSide;

                #region Welmerio Profit: Debit Side by Balance

                // Debits larger: the loss label and amount go on the credit side.
                if (dWelmerioProfitLoss > 0)
                {
                    // The grid reserves both extra rows in advance; here they are added only after
                    // summing.
                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][2] = _sWelmerioLossString + " c/d";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][3] = dWelmerioProfitLoss;

                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][1] = iResultTotalDebitSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][3] = iResultTotalDebitSide;
                    // Both name columns of the last row read Total, whereas the grid leaves them
                    // empty.
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][0] = "Total";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][2] = "Total";
                }

                #endregion Welmerio Profit: Debit Side by Balance

                #region Welmerio Loss: Credit Side by Balance

                else if (dWelmerioProfitLoss < 0)
                {
                    // For example, debit 1200 and credit 1500 give a profit row of 300 on the
                    // debit side, and both totals read 1500.
                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][0] = _sWelmerioProfitString + " c/d";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][1] = (dWelmerioProfitLoss * -1); // as welmerio profit

                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][1] = iResultTotalCreditSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][3] = iResultTotalCreditSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][0] = "Total";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][2] = "Total";
                }

                #endregion Welmerio Loss: Credit Side by Balance

                #region Equal at Self: Both Side by Balance

                else
                {
                    // Equal sides get a Total row but no balancing row, so the table ends one row
                    // shorter.
                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][1] = iResultTotalDebitSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][3] = iResultTotalCreditSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][0] = "Total";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][2] = "Total";
                }

                #endregion Equal at Self: Both Side by Balance
            }

            // The caller binds this table to a PLBSWithoutGroup report.
            return dtTradingReport;
        }

        /// <summary>
        /// Six-column version for Group with Ledger. Here the balancing label goes in the
        /// particulars column, whereas the screen puts it in the group column.
        /// </summary>
        private DataTable GetReportTableForGroup(DataTable dtTradingDr, DataTable dtTradingCr)
        {
            double iResultTotalDebitSide;
            double iResultTotalCreditSide;
            double dWelmerioProfitLoss;

            // Six typed columns, matching the grid's group, particulars and amount on each side.
            DataTable dtTradingReport = new DataTable();
            DataColumn colGroup1 = new DataColumn("Group1", typeof(string));
            DataColumn colPart1 = new DataColumn("Particulars1", typeof(string));
            DataColumn colAmt1 = new DataColumn("Amount1", typeof(double));
            DataColumn colGroup2 = new DataColumn("Group2", typeof(string));
            DataColumn colPart2 = new DataColumn("Particulars2", typeof(string));
            DataColumn colAmt2 = new DataColumn("Amount2", typeof(double));

            dtTradingReport.Columns.Add(colGroup1);
            dtTradingReport.Columns.Add(colPart1);
            dtTradingReport.Columns.Add(colAmt1);
            dtTradingReport.Columns.Add(colGroup2);
            dtTradingReport.Columns.Add(colPart2);
            dtTradingReport.Columns.Add(colAmt2);

            int iRowCount = (dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count);
            if (iRowCount > 0)
            {
                #region Data Binding

                // Group names are copied on every row, whereas the grid blanks repeated names.
                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    if (dtTradingReport.Rows.Count == iRow)
                    {
                        DataRow newRow = dtTradingReport.NewRow();
                        dtTradingReport.Rows.Add(newRow);
                    }

                    // The group, ledger and amount of each debit row go in columns 0 to 2.
                    dtTradingReport.Rows[iRow][0] = dtTradingDr.Rows[iRow]["vGroupName"];
                    dtTradingReport.Rows[iRow][1] = dtTradingDr.Rows[iRow]["vLedgerName"];
                    dtTradingReport.Rows[iRow][2] = dtTradingDr.Rows[iRow]["dBalance"];
                }
                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    if (dtTradingReport.Rows.Count == iRow)
                    {
                        DataRow newRow = dtTradingReport.NewRow();
                        dtTradingReport.Rows.Add(newRow);
                    }

                    dtTradingReport.Rows[iRow][3] = dtTradingCr.Rows[iRow]["vGroupName"];
                    dtTradingReport.Rows[iRow][4] = dtTradingCr.Rows[iRow]["vLedgerName"];
                    dtTradingReport.Rows[iRow][5] = dtTradingCr.Rows[iRow]["dBalance"];
                }

                #endregion Data Binding

                iResultTotalDebitSide = 0.0;
                iResultTotalCreditSide = 0.0;
                // Amounts in columns 2 and 5 are summed before any balancing row is added.
                for (int iRow = 0; iRow < dtTradingReport.Rows.Count; iRow++)
                {
                    iResultTotalDebitSide += MyCore.GetDouble(dtTradingReport.Rows[iRow][2]);
                    iResultTotalCreditSide += MyCore.GetDouble(dtTradingReport.Rows[iRow][5]);
                }
                dWelmerioProfitLoss = iResultTotalDebitSide - iResultTotalCreditSide;

                #region Welmerio Profit: Debit Side by Balance

                if (dWelmerioProfitLoss > 0)
                {
                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    // The loss label goes in the credit particulars column 4, with the amount in
                    // 5.
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][4] = _sWelmerioLossString + " c/d";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][5] = dWelmerioProfitLoss;

                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][2] = iResultTotalDebitSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][5] = iResultTotalDebitSide;
                    // The Total text goes in the particulars columns 1 and 4; the group columns
                    // stay empty.
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][1] = "Total";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][4] = "Total";
                }

                #endregion Welmerio Profit: Debit Side by Balance

                #region Welmerio Loss: Credit Side by Balance

                else if (dWelmerioProfitLoss < 0)
                {
                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    // The profit label goes in the debit particulars column 1, with the amount in
                    // 2.
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][1] = _sWelmerioProfitString + " c/d";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][2] = (dWelmerioProfitLoss * -1); // as welmerio profit

                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][2] = iResultTotalCreditSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][5] = iResultTotalCreditSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][1] = "Total";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][4] = "Total";
                }

                #endregion Welmerio Loss: Credit Side by Balance

                #region Equal at Self: Both Side by Balance

                else
                {
                    dtTradingReport.Rows.Add(dtTradingReport.NewRow());
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][2] = iResultTotalDebitSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][5] = iResultTotalCreditSide;
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][1] = "Total";
                    dtTradingReport.Rows[dtTradingReport.Rows.Count - 1][4] = "Total";
                }

                #endregion Equal at Self: Both Side by Balance
            }

            // The caller binds this table to a PLBSWithGroup report.
            return dtTradingReport;
        }

        #endregion Report Methods

        #endregion Load of P & L Account

        #region Dispose form components

        /// <summary>
        /// Disposes the designer container along with this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the parts created with it, such as the layout panels, context menu,
            // header panels and preference notifier.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose form components

        #region Windows Form Designer generated code

        /// <summary>
        /// StartPosition is Manual, so the Location chosen in Form_Load takes effect. Item 0 of
        /// cmbPLView is "Ledger Group", the view Form_Load selects.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.tlpBottom = new TableLayoutPanelExtended(this.components);
            this.cmdReport = new ButtonExtended();
            this.cmdClose = new ButtonExtended();
            this.chkSuppressZeros = new CheckBoxExtended();
            this.lblTopInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tlpTop = new TableLayoutPanelExtended(this.components);
            this.cmdDrillUp = new ButtonExtended();
            this.lblView = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmdRefresh = new ButtonExtended();
            this.dtpDate = new DateTimeWriterPicker();
            this.cmbPLView = new ComboBoxExtended();
            this.dgvResult = new RDataGridView();
            this.ctxmnuDGV = new ContextMenuStrip(this.components);
            this.mnuExport = new ToolStripMenuItem();
            this.pbLogo = new PanelExtended(this.components);
            this.picHeader = new PanelExtended(this.components);
            this.preferenceChangeNotifier = new PreferenceChangeNotifier(this.components);
            this.tlpBottom.SuspendLayout();
            this.tlpTop.SuspendLayout();
            ((ISupportInitialize)(this.dgvResult)).BeginInit();
            this.ctxmnuDGV.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBottom
            // 
            this.tlpBottom.BackColor = Color.Silver;
            this.tlpBottom.ColumnCount = 3;
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle());
            this.tlpBottom.Controls.Add(this.cmdReport, 1, 0);
            this.tlpBottom.Controls.Add(this.cmdClose, 2, 0);
            this.tlpBottom.Controls.Add(this.chkSuppressZeros, 0, 0);
            this.tlpBottom.Dock = DockStyle.Bottom;
            this.tlpBottom.Location = new Point(0, 402);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpBottom.Size = new Size(624, 30);
            this.tlpBottom.TabIndex = 3;
            // 
            // cmdReport
            // 
            this.cmdReport.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdReport.Image = global::WELMERIO.Properties.Resources.Preview16;
            this.cmdReport.Location = new Point(457, 3);
            this.cmdReport.Name = "cmdReport";
            this.cmdReport.Size = new Size(85, 24);
            this.cmdReport.TabIndex = 2;
            this.cmdReport.Text = "R&eport [F3]";
            this.cmdReport.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdReport.UseVisualStyleBackColor = true;
            this.cmdReport.Click += new EventHandler(this.cmdReport_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdClose.Location = new Point(548, 3);
            this.cmdClose.Margin = new Padding(3, 3, 6, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(70, 24);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // chkSuppressZeros
            // 
            this.chkSuppressZeros.AutoSize = true;
            this.chkSuppressZeros.Dock = DockStyle.Fill;
            this.chkSuppressZeros.Location = new Point(3, 3);
            this.chkSuppressZeros.Name = "chkSuppressZeros";
            this.chkSuppressZeros.Padding = new Padding(3);
            this.chkSuppressZeros.Size = new Size(448, 24);
            this.chkSuppressZeros.TabIndex = 0;
            this.chkSuppressZeros.Text = "Suppress &Zero";
            this.chkSuppressZeros.UseVisualStyleBackColor = true;
            this.chkSuppressZeros.CheckedChanged += new EventHandler(this.chkSuppressZeros_CheckedChanged);
            // 
            // lblTopInfo
            // 
            this.lblTopInfo.AutoSize = true;
            this.lblTopInfo.BackColor = Color.Transparent;
            this.lblTopInfo.ForeColor = Color.White;
            this.lblTopInfo.Location = new Point(6, 12);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new Size(379, 13);
            this.lblTopInfo.TabIndex = 0;
            this.lblTopInfo.Text = "For more detail select an entry below by double clicking it or pressing enter on it";
            // 
            // label1
            // 
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = SystemColors.ControlDarkDark;
            this.label3.Location = new Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(100, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.Location = new Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(100, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.Location = new Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(100, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.Location = new Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(100, 23);
            this.label6.TabIndex = 0;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Location = new Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(100, 23);
            this.label7.TabIndex = 0;
            this.label7.Text = "label7";
            // 
            // label8
            // 
            this.label8.Location = new Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(100, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "label8";
            // 
            // tlpTop
            // 
            this.tlpTop.BackColor = Color.WhiteSmoke;
            this.tlpTop.ColumnCount = 7;
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.Controls.Add(this.cmdDrillUp, 6, 0);
            this.tlpTop.Controls.Add(this.lblView, 2, 0);
            this.tlpTop.Controls.Add(this.lblTitle, 0, 0);
            this.tlpTop.Controls.Add(this.cmdRefresh, 4, 0);
            this.tlpTop.Controls.Add(this.dtpDate, 1, 0);
            this.tlpTop.Controls.Add(this.cmbPLView, 3, 0);
            this.tlpTop.Dock = DockStyle.Top;
            this.tlpTop.Location = new Point(0, 38);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new RowStyle());
            this.tlpTop.Size = new Size(624, 27);
            this.tlpTop.TabIndex = 1;
            // 
            // cmdDrillUp
            // 
            this.cmdDrillUp.Dock = DockStyle.Fill;
            this.cmdDrillUp.Image = global::WELMERIO.Properties.Resources.StepBack16;
            this.cmdDrillUp.Location = new Point(593, 3);
            this.cmdDrillUp.Name = "cmdDrillUp";
            this.cmdDrillUp.Size = new Size(28, 23);
            this.cmdDrillUp.TabIndex = 5;
            this.cmdDrillUp.UseVisualStyleBackColor = true;
            this.cmdDrillUp.Click += new EventHandler(this.cmdDrillUp_Click);
            // 
            // lblView
            // 
            this.lblView.AutoSize = true;
            this.lblView.Dock = DockStyle.Fill;
            this.lblView.Location = new Point(264, 0);
            this.lblView.Name = "lblView";
            this.lblView.Size = new Size(30, 29);
            this.lblView.TabIndex = 2;
            this.lblView.Text = "View";
            this.lblView.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Location = new Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(143, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Tag = "0";
            this.lblTitle.Text = "Profit & Loss Account   as on";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Dock = DockStyle.Fill;
            this.cmdRefresh.Image = global::WELMERIO.Properties.Resources.Reload16;
            this.cmdRefresh.Location = new Point(506, 3);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new Size(74, 23);
            this.cmdRefresh.TabIndex = 4;
            this.cmdRefresh.Text = "&Refresh";
            this.cmdRefresh.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new EventHandler(this.cmdRefresh_Click);
            // 
            // dtpDate
            // 
            this.dtpDate.Dock = DockStyle.Fill;
            this.dtpDate.Location = new Point(152, 3);
            this.dtpDate.MinimumSize = new Size(95, 20);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(106, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // cmbPLView
            // 
            this.cmbPLView.Dock = DockStyle.Fill;
            this.cmbPLView.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbPLView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPLView.FormattingEnabled = true;
            this.cmbPLView.Items.AddRange(new object[] {
            "Ledger Group",
            "Ledger Nature",
            "Ledger Type",
            "Ledger",
            "Group with Ledger"});
            this.cmbPLView.Location = new Point(300, 3);
            this.cmbPLView.Name = "cmbPLView";
            this.cmbPLView.Size = new Size(200, 21);
            this.cmbPLView.TabIndex = 3;
            this.cmbPLView.SelectionChangeCommitted += new EventHandler(this.cmbPLView_SelectionChangeCommitted);
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(239, 239, 239);
            this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResult.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvResult.Dock = DockStyle.Fill;
            this.dgvResult.Location = new Point(0, 65);
            this.dgvResult.Margin = new Padding(3, 3, 3, 10);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvResult.Size = new Size(624, 337);
            this.dgvResult.StandardTab = true;
            this.dgvResult.TabIndex = 2;
            this.dgvResult.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            this.dgvResult.KeyDown += new KeyEventHandler(this.dgvResult_KeyDown);
            // 
            // ctxmnuDGV
            // 
            this.ctxmnuDGV.Items.AddRange(new ToolStripItem[] {
            this.mnuExport});
            this.ctxmnuDGV.Name = "ctxmnuDGV";
            this.ctxmnuDGV.Size = new Size(108, 26);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new Size(107, 22);
            this.mnuExport.Text = "Export";
            this.mnuExport.Click += new EventHandler(this.mnuExport_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Ledger32;
            this.pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbLogo.Dock = DockStyle.Right;
            this.pbLogo.Location = new Point(589, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(32, 32);
            this.pbLogo.TabIndex = 35;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Controls.Add(this.lblTopInfo);
            this.picHeader.Dock = DockStyle.Top;
            this.picHeader.Location = new Point(0, 0);
            this.picHeader.Margin = new Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new Padding(3);
            this.picHeader.Size = new Size(624, 38);
            this.picHeader.TabIndex = 34;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // TradingAccount
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(624, 432);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.tlpTop);
            this.Controls.Add(this.tlpBottom);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "TradingAccount";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Trading Account";
            this.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.tlpBottom.ResumeLayout(false);
            this.tlpBottom.PerformLayout();
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            ((ISupportInitialize)(this.dgvResult)).EndInit();
            this.ctxmnuDGV.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container created first in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;
        private PanelExtended pbLogo;
        private PanelExtended picHeader;
        private TableLayoutPanelExtended tlpBottom;
        private ButtonExtended cmdClose;
        /// <summary>
        /// Read each time an SQL text is built; when checked it adds the clauses that drop zero
        /// rows, and it also decides whether zero stock rows are added.
        /// </summary>
        private CheckBoxExtended chkSuppressZeros;
        private System.Windows.Forms.Label lblTopInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private TableLayoutPanelExtended tlpTop;
        private System.Windows.Forms.Label lblTitle;
        private ButtonExtended cmdRefresh;
        /// <summary>
        /// Its ValueASDateOnly, plus one day, is the cutoff for every query.
        /// </summary>
        private DateTimeWriterPicker dtpDate;
        /// <summary>
        /// The text of its selected item, through SelectedItem.ToString, picks the branch in every
        /// method that depends on the view.
        /// </summary>
        private ComboBoxExtended cmbPLView;
        /// <summary>
        /// Read-only grid whose Enabled flag also serves as the form's failure flag.
        /// </summary>
        private RDataGridView dgvResult;
        private System.Windows.Forms.Label lblView;
        /// <summary>
        /// Its ThemeChanged event reapplies the fonts and colours.
        /// </summary>
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private ContextMenuStrip ctxmnuDGV;
        private ToolStripMenuItem mnuExport;
        /// <summary>
        /// Runs DrillUp, the same as Escape.
        /// </summary>
        private ButtonExtended cmdDrillUp;
        /// <summary>
        /// Also reached by F3 through PerformClick.
        /// </summary>
        private ButtonExtended cmdReport;

        #endregion Windows Form Designer generated code

        /// <summary>
        /// TradingAccount is the two-sided statement, LedgerBalance the balances under one entry,
        /// and Vouchers the entries of one ledger. Numbering starts at 1, which leaves 0 for the
        /// state before the first load.
        /// </summary>
        private enum DrillPhase { TradingAccount = 1, LedgerBalance, Vouchers };
    }
}
