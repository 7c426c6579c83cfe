/*
 * Shows a balance sheet as on a picked date in a drill-down grid and builds a matching printable
 * report. Each of five views runs two queries over VW_LedgerTransaction, one for credit-natured
 * and one for debit-natured balance sheet accounts, adds computed closing stock and the profit or
 * loss figure, and lays the two sides next to each other with a difference row and a total row.
 * Double click, Enter or Tab drills from the sheet to ledger balances, then to vouchers, then to a
 * document editor; Escape or the back button walks back up. currentPhase records the level shown,
 * and dicDrillPhaseParam remembers drilled names so reloads can reselect them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Forms.Transaction;
using WELMERIO.Report.Crystal.Restobar;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms
{
    public partial class BalanceSheet : FormExtended
    {
        /// <summary>
        /// Levels the grid can show, from the side-by-side sheet down to one ledger's vouchers.
        /// DrillDown moves one step down, DrillUp one step up, and each loader sets currentPhase to
        /// its own level so the key handlers, Refresh and DrillUp know which loader to run again.
        /// </summary>
        private enum DrillPhase
        {
            /// <summary>
            /// Numbering starts at 1, so the field's default 0 matches no member until a loader
            /// runs. RefreshCurrentPhase then falls through every branch, which is what happens
            /// when Form_Load restores the Suppress Zero box, its CheckedChanged fires and dbh does
            /// not exist yet.
            /// </summary>
            BalanceSheet = 1,
            LedgerBalance,
            Vouchers
        }

        /// <summary>
        /// Set to true once a drill-down finishes without error and not reset afterwards. While
        /// false, Escape or the back button at the top level closes the form at once; after any
        /// drill-down DrillUp asks for confirmation first.
        /// </summary>
        private bool _bolAlertFormClose;
        /// <summary>
        /// Level now shown in the grid. The top-level loaders set it before querying; the ledger
        /// balance and voucher loaders set it only after their query returned, so a failing query
        /// there leaves the previous level in force for DrillUp and Refresh.
        /// </summary>
        private DrillPhase currentPhase;
        /// <summary>
        /// Column of the top-level grid whose text was last drilled: 0 or 2 in the four-column
        /// views, 1 or 4 in Group with Ledger. LoadBalanceSheet searches this column for the
        /// remembered name; RefreshCurrentPhase resets it to 0.
        /// </summary>
        private int iDrillColIndex;
        /// <summary>
        /// Group, nature and type names of the stock ledger, read in Form_Load. The drill-down
        /// loaders compare the chosen name with these fields to decide whether to add the computed
        /// closing stock row.
        /// </summary>
        private FinalAccount.LedgerTypeInfo ltiStockLedger;
        /// <summary>
        /// Database helper that every query in this form goes through. Form_Load creates it; if it
        /// cannot connect, the grid is disabled, and the load, refresh and drill-up handlers check
        /// that before querying.
        /// </summary>
        private DBH dbh;
        /// <summary>
        /// Remembers drilled names across reloads under two keys built from a phase name:
        /// "LedgerBalance@FILTER" holds the last group, nature or type opened, and
        /// "Vouchers@LEDGER_NAME" the last ledger. Entries are overwritten but never removed, so
        /// they outlive view changes and are used to reselect rows when moving back up.
        /// </summary>
        private readonly Dictionary<string, string> dicDrillPhaseParam = new Dictionary<string, string>();

        /// <summary>
        /// Label of the row that balances the two sides. Every drill-down loader refuses this name,
        /// so selecting that row does nothing.
        /// </summary>
        private const string BALANCE_DIFF_STRING = "Difference in Opening Balances";
        private readonly string _sProfitFundString;
        private readonly string _sLossFundString;
        /// <summary>
        /// Prefix shared by both fund labels. Any drilled name starting with it opens the trading
        /// and profit and loss form instead of running a ledger query.
        /// </summary>
        private readonly string _sPLCallPatternStartsWith;
        /// <summary>
        /// Side captions, used as grid column headers and as the report's particulars headings.
        /// </summary>
        private const string _sParticulars1 = "LIABILITIES";
        private const string _sParticulars2 = "ASSETS";

        /// <summary>
        /// Builds the controls first; the three label fields below are readonly and can only be
        /// assigned in this constructor.
        /// </summary>
        public BalanceSheet()
        {
            this.InitializeComponent();

            // Fund labels depend on the company type. Both pairs share the prefix stored beside
            // them, which is how the drill-down loaders recognise the profit or loss row whichever
            // pair is in use.
            if (CachedCompanySetting.Default.IsNonProfitOrganization)
            {
                _sProfitFundString = "General Reserve (Surplus)";
                _sLossFundString = "General Reserve (Deficiency)";
                _sPLCallPatternStartsWith = "General Reserve";
            }
            else
            {
                _sProfitFundString = "Profit & Loss A/c (Net Profit)";
                _sLossFundString = "Profit & Loss A/c (Net Loss)";
                _sPLCallPatternStartsWith = "Profit & Loss A/c";
            }
        }

        #region FormEvents

        /// <summary>
        /// Prepares the form without loading data; the first load waits for Form_Shown. Any failure
        /// here, whether connecting or reading the stock ledger, shows and logs the message and
        /// disables the check box, grid and top bar, and the disabled grid is the flag later
        /// handlers test.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                this.SetPreferenceStyle();
                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 100);
                this.Location = FormUtil.CenterParentLocation(this);
                // Restored before dbh exists, with true as the registry default. If the stored
                // value differs from the designer's unchecked state, CheckedChanged calls
                // RefreshCurrentPhase, which does nothing yet because currentPhase still holds 0.
                chkSuppressZeros.Checked = Convert.ToBoolean(RegHandler.GetAppSetting(base.Name, "SuppressZeros", true));

                // The earliest date allowed is the day before the financial year starts, so a
                // sheet can be drawn as on that day; the latest is the year's last date.
                this.dtpDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear().AddDays(-1.0);
                this.dtpDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                // Today, held back to the year's last date once the year has ended.
                this.dtpDate.Value = DateTime.Today > this.dtpDate.MaxDate ? this.dtpDate.MaxDate : DateTime.Today;

                // Index 0 is "Ledger Group" in the designer's list. Setting it from code does not
                // raise SelectionChangeCommitted, so no refresh runs here.
                this.cmbBSView.SelectedIndex = 0;

                this.dbh = new DBH("Balance Sheet Connection");
                Exception ex = null;

                // GetConnection returns null on failure and reports the cause through ex. The
                // message is shown, then logged with the inner exception's message on a second
                // line when there is one.
                if (this.dbh.GetConnection(ref ex) == null)
                {
                    Msg.ShowError(ex.Message);
                    StringBuilder sbError = new StringBuilder(ex.Message);

                    if (ex.InnerException != null)
                    {
                        sbError.AppendLine();
                        sbError.AppendLine(ex.InnerException.Message);
                    }

                    Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                    // Disabling the grid marks the form unusable: Form_Shown, Refresh, Escape and
                    // the back button all check dgvResult.Enabled before doing anything.
                    this.chkSuppressZeros.Enabled = false;
                    this.dgvResult.Enabled = false;
                    this.tlpTop.Enabled = false;
                }
                else
                {
                    // Needed by the drill-down loaders, which compare drilled names with its
                    // group, nature and type fields to decide on closing stock.
                    this.ltiStockLedger = FinalAccount.GetLedgerTypeInfoByNature(this.dbh, "Stock");
                }
            }
            catch (DBLibWarning sqlex)
            {
                // Each catch in this form shows the message, logs it and disables the same three
                // controls; they differ only in what text is logged.
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads only after the form is on screen, and only when Form_Load left the grid enabled.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if (this.dgvResult.Enabled)
            {
                this.LoadBalanceSheet();
            }
        }

        /// <summary>
        /// Saves the window size and the Suppress Zero state for the next opening before releasing
        /// the connection helper.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);
            RegHandler.SaveAppSetting(base.Name, "SuppressZeros", this.chkSuppressZeros.Checked);
            // dbh, when Form_Load created it, belongs to this form.
            if (this.dbh != null)
            {
                this.dbh.Dispose();
            }
        }

        /// <summary>
        /// KeyPreview is on in the designer, so these keys reach the form whichever control has
        /// focus. Escape walks back one level and, at the top level, may close the form.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && this.dgvResult.Enabled)
            {
                this.DrillUp();
            }
            else if (e.KeyCode == Keys.F3)
            {
                // Keeps the key from reaching the focused control; PerformClick then runs the
                // report handler as a mouse click would.
                e.SuppressKeyPress = true;
                this.cmdReport.PerformClick();
            }
        }

        /// <summary>
        /// Ignored once an error has disabled the grid. The wait cursor set here is put back by
        /// RefreshCurrentPhase's finally block.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            if (!this.dgvResult.Enabled)
                return;

            Cursor.Current = Cursors.WaitCursor;
            this.RefreshCurrentPhase();
        }

        /// <summary>
        /// Walks back one level unless an error has disabled the grid; DrillUp's finally block
        /// restores the cursor.
        /// </summary>
        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (this.dgvResult.Enabled)
            {
                this.DrillUp();
            }
        }

        /// <summary>
        /// Raised only for user changes. The combo is hidden below the top level, so the refresh
        /// this triggers reloads the sheet in the newly chosen view.
        /// </summary>
        private void cmbBSView_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.cmdRefresh.PerformClick();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// DrillDown reads the grid's current selection, not e, so a double click acts like Enter
        /// on the selected cell.
        /// </summary>
        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.DrillDown();
        }

        /// <summary>
        /// Enter and Tab both drill; suppressing the key stops the grid from moving the selection
        /// to the next row or cell first.
        /// </summary>
        private void dgvResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                this.DrillDown();
            }
        }

        /// <summary>
        /// Every query reads this check box while its text is built, so reloading the current level
        /// applies the new setting.
        /// </summary>
        private void chkSuppressZeros_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshCurrentPhase();
        }

        #endregion

        #region "Events - Menu Handlers"

        /// <summary>
        /// Exports what the grid shows now, whichever level that is, including its total or balance
        /// row.
        /// </summary>
        private void mnuExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.dgvResult);
        }

        #endregion

        #region "Events - Method Handlers"

        /// <summary>
        /// Runs when the trading and profit and loss form opened by ShowFinalAccount closes. This
        /// form was hidden while that one was open; it reappears with the closed form's size and
        /// position so the window seems to stay in place.
        /// </summary>
        private void NonModalDialogClosed(object sender, FormClosedEventArgs e)
        {
            if (this == null || this.IsDisposed)
            {
                return;
            }

            Form dlg = sender as Form;
            this.Visible = true;

            if (dlg != null)
            {
                this.Size = dlg.Size;
                this.Location = dlg.Location;
            }

            // A result of OK reloads the current level; any other result leaves the grid as it
            // was.
            if (dlg.DialogResult == DialogResult.OK)
            {
                this.RefreshCurrentPhase();
            }
        }

        /// <summary>
        /// Wired to the notifier's ThemeChanged event in the designer; reapplies fonts and row
        /// colours from the current preferences.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();
        }

        #endregion

        #region Action Methods

        /// <summary>
        /// Builds the report from the same InitDT methods the grid uses for the selected view, so
        /// it shows the top-level sheet whatever level the grid is on. The report opens in a
        /// non-modal viewer; an error disables the form's controls like a failed load.
        /// </summary>
        private void cmdReport_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            string sReportName = "Balance Sheet";

            try
            {
                CrystalDecisions.CrystalReports.Engine.ReportClass rptBalanceSheet = null;

                // Each four-column view passes the name column its query returns; Group with
                // Ledger needs both group and ledger columns and uses the grouped report and table
                // builder. A view matching no branch leaves the report null and nothing opens.
                if (this.cmbBSView.SelectedItem.ToString() == "Ledger Group")
                {
                    DataTable dtAssets, dtLiabilities;
                    this.InitDTBalanceSheetByLedgerGroup(out dtLiabilities, out dtAssets);
                    DataTable dtReport = this.GetReportTableForNoGroup(dtAssets, dtLiabilities, "vGroupName");

                    rptBalanceSheet = new WELMERIO.CReports.FinalAccount.PLBSWithoutGroup();
                    rptBalanceSheet.SetDataSource(dtReport);

                    dtAssets.Dispose();
                    dtLiabilities.Dispose();
                }
                else if (this.cmbBSView.SelectedItem.ToString() == "Ledger Nature")
                {
                    DataTable dtAssets, dtLiabilities;
                    this.InitDTBalanceSheetByLedgerNature(out dtLiabilities, out dtAssets);
                    DataTable dtReport = this.GetReportTableForNoGroup(dtAssets, dtLiabilities, "vLedgerNature");

                    rptBalanceSheet = new WELMERIO.CReports.FinalAccount.PLBSWithoutGroup();
                    rptBalanceSheet.SetDataSource(dtReport);

                    dtAssets.Dispose();
                    dtLiabilities.Dispose();
                }
                else if (this.cmbBSView.SelectedItem.ToString() == "Ledger Type")
                {
                    DataTable dtAssets, dtLiabilities;
                    this.InitDTBalanceSheetByLedgerType(out dtLiabilities, out dtAssets);
                    DataTable dtReport = this.GetReportTableForNoGroup(dtAssets, dtLiabilities, "vTypeName");

                    rptBalanceSheet = new WELMERIO.CReports.FinalAccount.PLBSWithoutGroup();
                    rptBalanceSheet.SetDataSource(dtReport);

                    dtAssets.Dispose();
                    dtLiabilities.Dispose();
                }
                else if (this.cmbBSView.SelectedItem.ToString() == "Group with Ledger")
                {
                    DataTable dtAssets, dtLiabilities;
                    this.InitDTBalanceSheetByGroupWtihLedger(out dtLiabilities, out dtAssets);
                    DataTable dtReport = this.GetReportTableForGroup(dtAssets, dtLiabilities);

                    // The grouped report is fed the six-column table from GetReportTableForGroup.
                    rptBalanceSheet = new WELMERIO.CReports.FinalAccount.PLBSWithGroup();
                    rptBalanceSheet.SetDataSource(dtReport);

                    dtAssets.Dispose();
                    dtLiabilities.Dispose();
                }
                else if (this.cmbBSView.SelectedItem.ToString() == "Ledger")
                {
                    DataTable dtAssets, dtLiabilities;
                    this.InitDTBalanceSheetByLedger(out dtLiabilities, out dtAssets);
                    DataTable dtReport = this.GetReportTableForNoGroup(dtAssets, dtLiabilities, "vLedgerName");

                    rptBalanceSheet = new WELMERIO.CReports.FinalAccount.PLBSWithoutGroup();
                    rptBalanceSheet.SetDataSource(dtReport);

                    dtAssets.Dispose();
                    dtLiabilities.Dispose();
                }

                // These text objects are looked up by name in the report definition and filled
                // with company, date, title, application name and version, and the side captions.
                if (rptBalanceSheet != null)
                {
                    (rptBalanceSheet.ReportDefinition.ReportObjects["txtCompanyName"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = CachedCompanySetting.Default.CompanyName;
                    (rptBalanceSheet.ReportDefinition.ReportObjects["txtFromToDate"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = "As on " + this.dtpDate.Value.ToShortDateString();
                    (rptBalanceSheet.ReportDefinition.ReportObjects["txtReportName"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = sReportName;
                    (rptBalanceSheet.ReportDefinition.ReportObjects["txtApplication"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = Program.AppShortName + " v" + Program.Version;
                    (rptBalanceSheet.ReportDefinition.ReportObjects["txtParticulars1"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = BalanceSheet._sParticulars1;
                    (rptBalanceSheet.ReportDefinition.ReportObjects["txtParticulars2"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = BalanceSheet._sParticulars2;

                    // Shown, not modal, so the balance sheet form stays usable while the report is
                    // open.
                    CrystalReportViewerForm crptViewerForm = new CrystalReportViewerForm();
                    crptViewerForm.CrptViewer.ReportSource = rptBalanceSheet;
                    crptViewerForm.Show();
                }
            }
            catch (DBLibWarning sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbError = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Load the balance for each ledger group
        /// </summary>
        private void LoadBalanceSheet()
        {
            // Reloads the top level in the selected view and then tries to reselect what was
            // drilled last. Errors from the queries are shown and logged and disable the grid,
            // check box and top bar.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Drill-down loaders hide the view combo; showing it here means the view can only
                // be changed at this level.
                this.cmbBSView.Visible = true;
                this.lblTitle.Text = "Balance Sheet     as on";
                string sDrillParam;
                string sLastParamKey;

                // Marker meaning no remembered name; with it no cell is reselected.
                sDrillParam = "No Last Param";

                if (this.cmbBSView.SelectedItem.ToString() == "Ledger Group")
                {
                    this.LoadBalanceSheetByLedgerGroup();

                    // Group, nature and type views drill into a ledger balance list first, so the
                    // remembered name is the filter stored by those loaders.
                    sLastParamKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                    if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                    {
                        sDrillParam = this.dicDrillPhaseParam[sLastParamKey];
                    }
                }
                else if (this.cmbBSView.SelectedItem.ToString() == "Ledger Nature")
                {
                    this.LoadBalanceSheetByLedgerNature();

                    sLastParamKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                    if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                    {
                        sDrillParam = this.dicDrillPhaseParam[sLastParamKey];
                    }
                }
                else if (this.cmbBSView.SelectedItem.ToString() == "Ledger Type")
                {
                    this.LoadBalanceSheetByLedgerType();

                    sLastParamKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                    if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                    {
                        sDrillParam = this.dicDrillPhaseParam[sLastParamKey];
                    }
                }
                else if (this.cmbBSView.SelectedItem.ToString() == "Group with Ledger")
                {
                    this.LoadBalanceSheetByGroupWtihLedger();

                    // Group with Ledger and Ledger views drill straight to vouchers, so the
                    // remembered name is the last ledger opened.
                    sLastParamKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

                    if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                    {
                        sDrillParam = this.dicDrillPhaseParam[sLastParamKey];
                    }
                }
                else if (this.cmbBSView.SelectedItem.ToString() == "Ledger")
                {
                    this.LoadBalanceSheetByLedger();

                    sLastParamKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

                    if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                    {
                        sDrillParam = this.dicDrillPhaseParam[sLastParamKey];
                    }
                }

                // Searches column iDrillColIndex for the remembered name. Example: after drilling
                // an asset group in column 2 and coming back, that group's cell is selected again.
                // After a refresh the index is 0, so only the liability side is searched.
                if (this.iDrillColIndex >= 0 && sDrillParam != "No Last Param")
                {
                    this.dgvResult.SetSelectedDGVCell(sDrillParam, this.iDrillColIndex);
                }
            }
            catch (DBLibWarning sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the grid for the Ledger Group view: liabilities in columns 0 and 1, assets in 2
        /// and 3, paired row by row, then a difference row when the sides differ and a total row.
        /// The grid is built cell by cell rather than bound, so DataSource is cleared first.
        /// </summary>
        private void LoadBalanceSheetByLedgerGroup()
        {
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            int iRowCount;
            double dLiability, dAsset;

            // Set before the query runs, so a failing query still leaves the form at the top
            // level.
            this.currentPhase = DrillPhase.BalanceSheet;
            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewTextBoxColumn dgvtxtLiability = new DataGridViewTextBoxColumn();
            dgvtxtLiability.HeaderText = _sParticulars1;
            dgvtxtLiability.MinimumWidth = 100;
            dgvtxtLiability.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtLiabilityAmt = new DataGridViewTextBoxColumn();
            dgvtxtLiabilityAmt.HeaderText = "AMOUNT";
            dgvtxtLiabilityAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtLiabilityAmt.MinimumWidth = 90;
            dgvtxtLiabilityAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewTextBoxColumn dgvtxtAsset = new DataGridViewTextBoxColumn();
            dgvtxtAsset.HeaderText = _sParticulars2;
            dgvtxtAsset.MinimumWidth = 100;
            dgvtxtAsset.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtAssetAmt = new DataGridViewTextBoxColumn();
            dgvtxtAssetAmt.HeaderText = "AMOUNT";
            dgvtxtAssetAmt.MinimumWidth = 90;
            dgvtxtAssetAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtAssetAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.dgvResult.Columns.Add(dgvtxtLiability);
            this.dgvResult.Columns.Add(dgvtxtLiabilityAmt);
            this.dgvResult.Columns.Add(dgvtxtAsset);
            this.dgvResult.Columns.Add(dgvtxtAssetAmt);

            DataTable dtAssets, dtLiabilities;
            InitDTBalanceSheetByLedgerGroup(out dtLiabilities, out dtAssets);

            // Rows for the longer side plus one spare. Example: 5 liability rows and 3 asset rows
            // give 6 grid rows, and the asset side leaves rows 3 to 5 blank, row 5 being the
            // spare.
            iRowCount = dtAssets.Rows.Count > dtLiabilities.Rows.Count ? dtAssets.Rows.Count : dtLiabilities.Rows.Count;

            iRowCount += 1;

            // AllowUserToAddRows is off in the designer, so RowCount counts only these rows and
            // RowCount - 1 is the spare row.
            this.dgvResult.Rows.Add(iRowCount); //Added one row for total

            for (int i = 0; i < dtLiabilities.Rows.Count; i++)
            {
                this.dgvResult[0, i].Value = dtLiabilities.Rows[i]["vGroupName"];
                this.dgvResult[1, i].Value = dtLiabilities.Rows[i]["dBalance"];
            }

            for (int i = 0; i < dtAssets.Rows.Count; i++)
            {
                this.dgvResult[2, i].Value = dtAssets.Rows[i]["vGroupName"];
                this.dgvResult[3, i].Value = dtAssets.Rows[i]["dBalance"];
            }

            dLiability = dAsset = 0;

            // Sums every row but the spare one, reading FormattedValue, the text shown in the
            // "0.00" format, so each amount enters the total at the two decimals the column
            // displays.
            for (int i = 0; i < this.dgvResult.Rows.Count - 1; i++)
            {
                dLiability += MyCore.GetDouble(this.dgvResult[1, i].FormattedValue);
                dAsset += MyCore.GetDouble(this.dgvResult[3, i].FormattedValue);
            }

            // Rounded again before comparing so double sums such as 0.1 + 0.2, held as
            // 0.30000000000000004, compare equal to 0.3.
            dLiability = Math.Round(dLiability, 2);
            dAsset = Math.Round(dAsset, 2);

            // An uneven sheet gains one more row: the spare row becomes the difference row on the
            // smaller side and the new last row carries the totals. Example: liabilities 1500.00
            // and assets 1200.00 put the difference label and 300.00 on the asset side of the
            // spare row, and 1500.00 on both sides of the last row.
            if (dLiability > dAsset)  //Liability > Asset
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[2, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                // Text in the inverse of the cell's background colour makes the difference label
                // stand out from ordinary names.
                this.dgvResult[2, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[2, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[3, this.dgvResult.RowCount - 2].Value = dLiability - dAsset;

                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dLiability;
            }
            else if (dLiability < dAsset)   //Asset > Liability
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[0, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[0, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[0, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[1, this.dgvResult.RowCount - 2].Value = dAsset - dLiability;

                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dAsset;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dAsset;
            }
            else
            {
                // Balanced sheet: no difference row, and the spare row itself becomes the total
                // row.
                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dAsset;
            }

            //Setting the style on last row...
            this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);
        }

        /// <summary>
        /// Returns one table per side, each with vGroupName and dBalance, for balance sheet
        /// accounts ('B') up to the picked date. Both the grid loader and the report call it; the
        /// profit or loss figure is appended as a last row on one side.
        /// </summary>
        private void InitDTBalanceSheetByLedgerGroup(out DataTable dtLiability, out DataTable dtAsset)
        {
            string sQuery;
            double dStockpl, dClosingStock;
            // The queries keep rows dated before this moment, one day after the picked date,
            // so entries stamped at any time on the picked date are counted. Rows with no date are
            // counted for every date.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            DataTable dtTemp = new DataTable();

            #region "Liability Part"

            // Credit-natured account types. The inner query sums credit and debit entries
            // separately, one row per vDrCr, and the outer SUM nets them, so the balance is
            // credits minus debits. With Suppress Zero, groups netting to zero are dropped; groups
            // sort by their highest iShortIndex.
            sQuery = @"SELECT vGroupName, SUM(dAmount) AS dBalance FROM( 
   SELECT vGroupName, 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Cr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vGroupName, vDrCr, iShortIndex) IT 
GROUP BY vGroupName 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") + "ORDER BY MAX(iShortIndex)";

            // One command serves both queries: @BS_DATE stays attached, and only the text and,
            // with stock valuation, the stock parameter change for the asset part.
            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;
            dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            #region "Asset Part"

            // With automatic stock valuation, the stock ledgers' posted entries are left out and
            // the computed closing stock stands in for them; the profit or loss figure is worked
            // out with that same stock value.
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                //Closing stock calculation
                dClosingStock = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);

                //P&L calculation with closing stock...
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate, dClosingStock);

                // Debit-natured types, netted as debits minus credits. The second SELECT adds the
                // closing stock as a row named "Current Assets" with sort index 2, and the outer
                // GROUP BY adds it into a real group of that name when one exists.
                sQuery = @"SELECT vGroupName, SUM(dAmount) AS dBalance FROM( 
   SELECT vGroupName, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         vLedgerNature <> N'Stock' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vGroupName, vDrCr, iShortIndex 
   UNION 
   SELECT N'Current Assets' AS vGroupName, @CLOSING_STOCK AS dAmount, 2 AS iShortIndex  
   ) IT 
GROUP BY vGroupName 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex)";

                // Only this branch adds @CLOSING_STOCK, matching the only query text that refers
                // to it.
                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = dClosingStock;
            }
            else //If no stock valuation method is defined on company settings..
            {
                // Without automatic valuation, stock ledgers are summed from their entries like
                // any other debit-natured account.
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate);

                sQuery = @"SELECT vGroupName, SUM(dAmount) AS dBalance FROM( 
   SELECT vGroupName, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vGroupName, vDrCr, iShortIndex) IT 
GROUP BY vGroupName 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex)";
            }

            // Set after the branch so either asset query runs on the same command.
            sqCommand.CommandText = sQuery;
            DataTable dtTemp2 = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            // A negative figure is treated as net profit and goes to the liability side as a
            // positive amount; a positive one is net loss on the asset side; zero adds no row.
            // Example: -2500 gives a liability row of 2500 under the profit label. The row is
            // appended after the query, so it sits last and Suppress Zero does not touch it.
            if (dStockpl < 0.0)
            {
                DataRow drNew = dtTemp.NewRow();
                drNew["vGroupName"] = this._sProfitFundString;
                drNew["dBalance"] = (dStockpl * (-1));
                dtTemp.Rows.Add(drNew);
            }
            else if (dStockpl > 0.0)
            {
                DataRow drNew = dtTemp2.NewRow();
                drNew["vGroupName"] = this._sLossFundString;
                drNew["dBalance"] = (dStockpl);
                dtTemp2.Rows.Add(drNew);
            }

            dtLiability = dtTemp;
            dtAsset = dtTemp2;
        }

        /// <summary>
        /// Load the balance for each ledger nature
        /// </summary>
        private void LoadBalanceSheetByLedgerNature()
        {
            // Same layout and balancing as the Ledger Group loader, with names taken from
            // vLedgerNature instead of vGroupName.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            int iRowCount;
            double dLiability, dAsset;

            this.currentPhase = DrillPhase.BalanceSheet;
            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewTextBoxColumn dgvtxtLiability = new DataGridViewTextBoxColumn();
            dgvtxtLiability.HeaderText = _sParticulars1;
            dgvtxtLiability.MinimumWidth = 100;
            dgvtxtLiability.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtLiabilityAmt = new DataGridViewTextBoxColumn();
            dgvtxtLiabilityAmt.HeaderText = "AMOUNT";
            dgvtxtLiabilityAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtLiabilityAmt.MinimumWidth = 90;
            dgvtxtLiabilityAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewTextBoxColumn dgvtxtAsset = new DataGridViewTextBoxColumn();
            dgvtxtAsset.HeaderText = _sParticulars2;
            dgvtxtAsset.MinimumWidth = 100;
            dgvtxtAsset.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtAssetAmt = new DataGridViewTextBoxColumn();
            dgvtxtAssetAmt.HeaderText = "AMOUNT";
            dgvtxtAssetAmt.MinimumWidth = 90;
            dgvtxtAssetAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtAssetAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.dgvResult.Columns.Add(dgvtxtLiability);
            this.dgvResult.Columns.Add(dgvtxtLiabilityAmt);
            this.dgvResult.Columns.Add(dgvtxtAsset);
            this.dgvResult.Columns.Add(dgvtxtAssetAmt);

            DataTable dtAssets, dtLiabilities;
            InitDTBalanceSheetByLedgerNature(out dtLiabilities, out dtAssets);

            // Longer side plus one spare row, as in the group view.
            iRowCount = dtLiabilities.Rows.Count > dtAssets.Rows.Count ? dtLiabilities.Rows.Count : dtAssets.Rows.Count;

            iRowCount += 1;

            this.dgvResult.Rows.Add(iRowCount); //Added one row for total

            for (int i = 0; i < dtLiabilities.Rows.Count; i++)
            {
                this.dgvResult[0, i].Value = dtLiabilities.Rows[i]["vLedgerNature"];
                this.dgvResult[1, i].Value = dtLiabilities.Rows[i]["dBalance"];
            }

            for (int i = 0; i < dtAssets.Rows.Count; i++)
            {
                this.dgvResult[2, i].Value = dtAssets.Rows[i]["vLedgerNature"];
                this.dgvResult[3, i].Value = dtAssets.Rows[i]["dBalance"];
            }

            dLiability = dAsset = 0;

            for (int i = 0; i < this.dgvResult.RowCount - 1; i++)
            {
                dLiability += MyCore.GetDouble(this.dgvResult[1, i].FormattedValue);
                dAsset += MyCore.GetDouble(this.dgvResult[3, i].FormattedValue);
            }

            dLiability = Math.Round(dLiability, 2);
            dAsset = Math.Round(dAsset, 2);

            if (dLiability > dAsset)  //Liability > Asset
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[2, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[2, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[2, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[3, this.dgvResult.RowCount - 2].Value = dLiability - dAsset;

                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dLiability;
            }
            else if (dLiability < dAsset)   //Asset > Liability
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[0, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[0, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[0, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[1, this.dgvResult.RowCount - 2].Value = dAsset - dLiability;

                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dAsset;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dAsset;
            }
            else
            {
                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dAsset;
            }

            //Setting the style on last row...
            this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);
        }

        /// <summary>
        /// Initializes the balance sheet by Ledger Nature
        /// </summary>
        /// <param name="dtLiability"></param>
        /// <param name="dtAsset"></param>
        private void InitDTBalanceSheetByLedgerNature(out DataTable dtLiability, out DataTable dtAsset)
        {
            // Same queries as the group version grouped on vLedgerNature. Stock is excluded by
            // nature, and the closing stock row is named "Current Assets", which
            // LoadLedgerBalancesByLedgerNature tests for.
            string sQuery;
            double dStockpl, dClosingStock;
            // Counts rows dated before this moment, one day after the picked date, and rows with no
            // date.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            DataTable dtTemp = new DataTable();

            #region "Liability Part"

            sQuery = @"SELECT vLedgerNature, SUM(dAmount) AS dBalance FROM( 
   SELECT vLedgerNature, 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Cr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vLedgerNature, vDrCr, iShortIndex) IT 
GROUP BY vLedgerNature 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") + "ORDER BY MAX(iShortIndex)";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;
            dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            #region "Asset Part"

            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                //Closing stock calculation
                dClosingStock = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);

                //P&L calculation with closing stock...
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate, dClosingStock);

                sQuery = @"SELECT vLedgerNature, SUM(dAmount) AS dBalance FROM( 
   SELECT vLedgerNature, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         vLedgerNature <> N'Stock' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vLedgerNature, vDrCr, iShortIndex 
   UNION 
   SELECT N'Current Assets' AS vLedgerNature, @CLOSING_STOCK AS dAmount, 2 AS iShortIndex  
   ) IT 
GROUP BY vLedgerNature 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex)";

                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = dClosingStock;
            }
            else //If no stock valuation method is defined on company settings..
            {
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate);

                sQuery = @"SELECT vLedgerNature, SUM(dAmount) AS dBalance FROM( 
   SELECT vLedgerNature, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vLedgerNature, vDrCr, iShortIndex) IT 
GROUP BY vLedgerNature 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex)";
            }

            sqCommand.CommandText = sQuery;
            DataTable dtTemp2 = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            if (dStockpl < 0.0)
            {
                DataRow drNew = dtTemp.NewRow();
                drNew["vLedgerNature"] = this._sProfitFundString;
                drNew["dBalance"] = (dStockpl * (-1));
                dtTemp.Rows.Add(drNew);
            }
            else if (dStockpl > 0.0)
            {
                DataRow drNew = dtTemp2.NewRow();
                drNew["vLedgerNature"] = this._sLossFundString;
                drNew["dBalance"] = (dStockpl);
                dtTemp2.Rows.Add(drNew);
            }

            dtLiability = dtTemp;
            dtAsset = dtTemp2;
        }

        /// <summary>
        /// Load the balance for each ledger Type
        /// </summary>
        private void LoadBalanceSheetByLedgerType()
        {
            // Same layout and balancing as the Ledger Group loader, with names taken from
            // vTypeName.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            int iRowCount;
            double dLiability, dAsset;

            this.currentPhase = DrillPhase.BalanceSheet;
            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewTextBoxColumn dgvtxtLiability = new DataGridViewTextBoxColumn();
            dgvtxtLiability.HeaderText = _sParticulars1;
            dgvtxtLiability.MinimumWidth = 100;
            dgvtxtLiability.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtLiabilityAmt = new DataGridViewTextBoxColumn();
            dgvtxtLiabilityAmt.HeaderText = "AMOUNT";
            dgvtxtLiabilityAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtLiabilityAmt.MinimumWidth = 90;
            dgvtxtLiabilityAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewTextBoxColumn dgvtxtAsset = new DataGridViewTextBoxColumn();
            dgvtxtAsset.HeaderText = _sParticulars2;
            dgvtxtAsset.MinimumWidth = 100;
            dgvtxtAsset.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtAssetAmt = new DataGridViewTextBoxColumn();
            dgvtxtAssetAmt.HeaderText = "AMOUNT";
            dgvtxtAssetAmt.MinimumWidth = 90;
            dgvtxtAssetAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtAssetAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.dgvResult.Columns.Add(dgvtxtLiability);
            this.dgvResult.Columns.Add(dgvtxtLiabilityAmt);
            this.dgvResult.Columns.Add(dgvtxtAsset);
            this.dgvResult.Columns.Add(dgvtxtAssetAmt);

            DataTable dtAssets, dtLiabilities;
            InitDTBalanceSheetByLedgerType(out dtLiabilities, out dtAssets);

            iRowCount = dtAssets.Rows.Count > dtLiabilities.Rows.Count ? dtAssets.Rows.Count : dtLiabilities.Rows.Count;

            iRowCount += 1;

            this.dgvResult.Rows.Add(iRowCount); //Added one row for total

            for (int i = 0; i < dtLiabilities.Rows.Count; i++)
            {
                this.dgvResult[0, i].Value = dtLiabilities.Rows[i]["vTypeName"];
                this.dgvResult[1, i].Value = dtLiabilities.Rows[i]["dBalance"];
            }

            for (int i = 0; i < dtAssets.Rows.Count; i++)
            {
                this.dgvResult[2, i].Value = dtAssets.Rows[i]["vTypeName"];
                this.dgvResult[3, i].Value = dtAssets.Rows[i]["dBalance"];
            }

            dLiability = dAsset = 0;

            for (int i = 0; i < this.dgvResult.RowCount - 1; i++)
            {
                dLiability += MyCore.GetDouble(this.dgvResult[1, i].FormattedValue);
                dAsset += MyCore.GetDouble(this.dgvResult[3, i].FormattedValue);
            }

            dLiability = Math.Round(dLiability, 2);
            dAsset = Math.Round(dAsset, 2);

            if (dLiability > dAsset)  //Liability > Asset
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[2, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[2, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[2, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[3, this.dgvResult.RowCount - 2].Value = dLiability - dAsset;

                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dLiability;
            }
            else if (dLiability < dAsset)   //Asset > Liability
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[0, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[0, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[0, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[1, this.dgvResult.RowCount - 2].Value = dAsset - dLiability;

                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dAsset;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dAsset;
            }
            else
            {
                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dAsset;
            }

            //Setting the style on last row...
            this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);
        }

        /// <summary>
        /// Fills the balance sheet by Ledger type
        /// </summary>
        /// <param name="dtLiability"></param>
        /// <param name="dtAsset"></param>
        private void InitDTBalanceSheetByLedgerType(out DataTable dtLiability, out DataTable dtAsset)
        {
            // Same shape as the group version, grouped on vTypeName.
            string sQuery;
            double dStockpl, dClosingStock;
            // Counts rows dated before this moment, one day after the picked date, and rows with no
            // date.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            DataTable dtTemp = new DataTable();

            #region "Liability Part"

            sQuery = @"SELECT vTypeName, SUM(dAmount) AS dBalance FROM( 
   SELECT vTypeName, 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Cr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vTypeName, vDrCr, iShortIndex) IT 
GROUP BY vTypeName 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") + "ORDER BY MAX(iShortIndex)";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;
            dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            #region "Asset Part"

            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                //Closing stock calculation
                dClosingStock = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);

                //P&L calculation with closing stock...
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate, dClosingStock);

                // Here stock rows are excluded by type name rather than nature, and the closing
                // stock row is named "Current Asset", singular; LoadLedgerBalancesByLedgerType
                // tests for that exact spelling.
                sQuery = @"SELECT vTypeName, SUM(dAmount) AS dBalance FROM( 
   SELECT vTypeName, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         vTypeName <> N'Stock' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vTypeName, vDrCr, iShortIndex 
   UNION 
   SELECT N'Current Asset' AS vTypeName, @CLOSING_STOCK AS dAmount, 2 AS iShortIndex  
   ) IT 
GROUP BY vTypeName 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex)";

                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = dClosingStock;
            }
            else //If no stock valuation method is defined on company settings..
            {
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate);

                sQuery = @"SELECT vTypeName, SUM(dAmount) AS dBalance FROM( 
   SELECT vTypeName, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vTypeName, vDrCr, iShortIndex) IT 
GROUP BY vTypeName 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex)";
            }

            sqCommand.CommandText = sQuery;
            DataTable dtTemp2 = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            if (dStockpl < 0.0)
            {
                DataRow drNew = dtTemp.NewRow();
                drNew["vTypeName"] = this._sProfitFundString;
                drNew["dBalance"] = (dStockpl * (-1));
                dtTemp.Rows.Add(drNew);
            }
            else if (dStockpl > 0.0)
            {
                DataRow drNew = dtTemp2.NewRow();
                drNew["vTypeName"] = this._sLossFundString;
                drNew["dBalance"] = (dStockpl);
                dtTemp2.Rows.Add(drNew);
            }

            dtLiability = dtTemp;
            dtAsset = dtTemp2;
        }

        /// <summary>
        /// Load the Group with Ledger
        /// </summary>
        private void LoadBalanceSheetByGroupWtihLedger()
        {
            // Group with Ledger view: six columns, group, ledger and amount per side, one ledger
            // per row, with totals taken from amount columns 2 and 5.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            int iRowCount;
            double dLiability, dAsset;
            string sGroupHeading;

            this.currentPhase = DrillPhase.BalanceSheet;
            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewTextBoxColumn dgvtxtLibGroup = new DataGridViewTextBoxColumn();
            dgvtxtLibGroup.HeaderText = "GROUP";
            dgvtxtLibGroup.MinimumWidth = 100;
            dgvtxtLibGroup.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtLibLedger = new DataGridViewTextBoxColumn();
            dgvtxtLibLedger.HeaderText = _sParticulars1;
            dgvtxtLibLedger.MinimumWidth = 100;
            dgvtxtLibLedger.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtAmt = new DataGridViewTextBoxColumn();
            dgvtxtAmt.HeaderText = "AMOUNT";
            dgvtxtAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtAmt.MinimumWidth = 90;
            dgvtxtAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewTextBoxColumn dgvtxtAssetGroup = new DataGridViewTextBoxColumn();
            dgvtxtAssetGroup.HeaderText = "GROUP";
            dgvtxtAssetGroup.MinimumWidth = 100;
            dgvtxtAssetGroup.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtAssetLedger = new DataGridViewTextBoxColumn();
            dgvtxtAssetLedger.HeaderText = _sParticulars2;
            dgvtxtAssetLedger.MinimumWidth = 100;
            dgvtxtAssetLedger.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtAmt1 = new DataGridViewTextBoxColumn();
            dgvtxtAmt1.HeaderText = "AMOUNT";
            dgvtxtAmt1.MinimumWidth = 90;
            dgvtxtAmt1.DefaultCellStyle.Format = "0.00";
            dgvtxtAmt1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Columns 0 to 2 are the liability side and 3 to 5 the asset side; DrillDown relies on
            // this split.
            this.dgvResult.Columns.Add(dgvtxtLibGroup);
            this.dgvResult.Columns.Add(dgvtxtLibLedger);
            this.dgvResult.Columns.Add(dgvtxtAmt);
            this.dgvResult.Columns.Add(dgvtxtAssetGroup);
            this.dgvResult.Columns.Add(dgvtxtAssetLedger);
            this.dgvResult.Columns.Add(dgvtxtAmt1);

            DataTable dtAssets, dtLiabilities;
            InitDTBalanceSheetByGroupWtihLedger(out dtLiabilities, out dtAssets);

            iRowCount = dtAssets.Rows.Count > dtLiabilities.Rows.Count ? dtAssets.Rows.Count : dtLiabilities.Rows.Count;

            iRowCount += 1;

            this.dgvResult.Rows.Add(iRowCount); //Added one row for total

            // The group name is written only when it differs from the row above, so consecutive
            // ledgers of one group show it once. Starting from an empty string, the first row gets
            // its group unless that name is empty.
            sGroupHeading = "";

            for (int i = 0; i < dtLiabilities.Rows.Count; i++)
            {
                if (sGroupHeading != dtLiabilities.Rows[i]["vGroupName"].ToString())
                {
                    sGroupHeading = dtLiabilities.Rows[i]["vGroupName"].ToString();
                    this.dgvResult[0, i].Value = sGroupHeading;
                }

                this.dgvResult[1, i].Value = dtLiabilities.Rows[i]["vLedgerName"];
                this.dgvResult[2, i].Value = dtLiabilities.Rows[i]["dBalance"];
            }

            sGroupHeading = "";

            for (int i = 0; i < dtAssets.Rows.Count; i++)
            {
                if (sGroupHeading != dtAssets.Rows[i]["vGroupName"].ToString())
                {
                    sGroupHeading = dtAssets.Rows[i]["vGroupName"].ToString();
                    this.dgvResult[3, i].Value = sGroupHeading;
                }

                this.dgvResult[4, i].Value = dtAssets.Rows[i]["vLedgerName"];
                this.dgvResult[5, i].Value = dtAssets.Rows[i]["dBalance"];
            }

            dLiability = dAsset = 0;

            // Sums the two amount columns, again from the displayed text, leaving out the spare
            // row.
            for (int i = 0; i < this.dgvResult.RowCount - 1; i++)
            {
                dLiability += MyCore.GetDouble(this.dgvResult[2, i].FormattedValue);
                dAsset += MyCore.GetDouble(this.dgvResult[5, i].FormattedValue);
            }

            dLiability = Math.Round(dLiability, 2);
            dAsset = Math.Round(dAsset, 2);

            // Same balancing as the other views, moved to six columns: the difference label goes
            // in group column 3 or 0 and its amount in 5 or 2, and the totals go in columns 2 and
            // 5 of the last row.
            if (dLiability > dAsset)  //Liability > Asset
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[3, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[5, this.dgvResult.RowCount - 2].Value = dLiability - dAsset;

                this.dgvResult[2, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[5, this.dgvResult.RowCount - 1].Value = dLiability;
            }
            else if (dLiability < dAsset)   //Asset > Liability
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[0, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[0, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[0, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[2, this.dgvResult.RowCount - 2].Value = dAsset - dLiability;

                this.dgvResult[2, this.dgvResult.RowCount - 1].Value = dAsset;
                this.dgvResult[5, this.dgvResult.RowCount - 1].Value = dAsset;
            }
            else
            {
                this.dgvResult[2, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[5, this.dgvResult.RowCount - 1].Value = dAsset;
            }

            //Setting the style on last row...
            this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);
        }
        
        /// <summary>
        /// One row per ledger within its group. Grouping also by iLedgerTypeID lets the order run
        /// by type within the group's sort index, then by ledger name.
        /// </summary>
        private void InitDTBalanceSheetByGroupWtihLedger(out DataTable dtLiability, out DataTable dtAsset)
        {
            string sQuery;
            double dStockpl, dClosingStock;
            // Counts rows dated before this moment, one day after the picked date, and rows with no
            // date.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            DataTable dtTemp = new DataTable();

            #region "Liability Part"

            // Ordered by highest iShortIndex, then type id, then ledger name; the grid writes a
            // group heading each time the group changes between consecutive rows.
            sQuery = @"SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance FROM( 
   SELECT vGroupName, vLedgerName, iLedgerTypeID, 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Cr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vGroupName, vLedgerName, iLedgerTypeID, vDrCr, iShortIndex) IT 
GROUP BY vGroupName, vLedgerName, iLedgerTypeID 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") + "ORDER BY MAX(iShortIndex), iLedgerTypeID, vLedgerName";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;
            dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            #region "Asset Part"

            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                //Closing stock calculation
                dClosingStock = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);

                //P&L calculation with closing stock...
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate, dClosingStock);

                // The stock row is a ledger called "Closing Stock" in group "Current Assets" with
                // type id 0 and sort index 2. Drilling it reaches LoadLedgerVouchersByLedgerName,
                // which recognises that name.
                sQuery = @"SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance FROM( 
   SELECT vGroupName, vLedgerName, iLedgerTypeID, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         vLedgerNature <> N'Stock' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vGroupName, vLedgerName, iLedgerTypeID, vDrCr, iShortIndex 
   UNION 
   SELECT N'Current Assets' AS vGroupName, N'Closing Stock' AS vLedgerName, 0 AS iLedgerTypeID, @CLOSING_STOCK AS dAmount, 2 AS iShortIndex  
   ) IT 
GROUP BY vGroupName, vLedgerName, iLedgerTypeID 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex), iLedgerTypeID, vLedgerName";

                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = dClosingStock;
            }
            else //If no stock valuation method is defined on company settings..
            {
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate);

                sQuery = @"SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance FROM( 
   SELECT vGroupName, vLedgerName, iLedgerTypeID, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vGroupName, vLedgerName, iLedgerTypeID, vDrCr, iShortIndex) IT 
GROUP BY vGroupName, vLedgerName, iLedgerTypeID 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex), iLedgerTypeID, vLedgerName";
            }

            sqCommand.CommandText = sQuery;
            DataTable dtTemp2 = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            // In this view the fund row also needs a group, and it is filed under "Reserve &
            // Surplus" on either side.
            if (dStockpl < 0.0)
            {
                DataRow drNew = dtTemp.NewRow();
                drNew["vGroupName"] = "Reserve & Surplus";
                drNew["vLedgerName"] = this._sProfitFundString;
                drNew["dBalance"] = (dStockpl * (-1));
                dtTemp.Rows.Add(drNew);
            }
            else if (dStockpl > 0)
            {
                DataRow drNew = dtTemp2.NewRow();
                drNew["vGroupName"] = "Reserve & Surplus";
                drNew["vLedgerName"] = this._sLossFundString;
                drNew["dBalance"] = (dStockpl);
                dtTemp2.Rows.Add(drNew);
            }

            dtAsset = dtTemp2;
            dtLiability = dtTemp;
        }

        /// <summary>
        /// Load the balance for each ledger Name
        /// </summary>
        private void LoadBalanceSheetByLedger()
        {
            // Ledger view: one ledger per row on each side, with the same four-column layout and
            // balancing as the group view.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            int iRowCount;
            double dLiability, dAsset;

            this.currentPhase = DrillPhase.BalanceSheet;
            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewTextBoxColumn dgvtxtLiability = new DataGridViewTextBoxColumn();
            dgvtxtLiability.HeaderText = _sParticulars1;
            dgvtxtLiability.MinimumWidth = 100;
            dgvtxtLiability.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtLiabilityAmt = new DataGridViewTextBoxColumn();
            dgvtxtLiabilityAmt.HeaderText = "AMOUNT";
            dgvtxtLiabilityAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtLiabilityAmt.MinimumWidth = 90;
            dgvtxtLiabilityAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewTextBoxColumn dgvtxtLedger = new DataGridViewTextBoxColumn();
            dgvtxtLedger.HeaderText = _sParticulars2;
            dgvtxtLedger.MinimumWidth = 100;
            dgvtxtLedger.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewTextBoxColumn dgvtxtLedgerAmt = new DataGridViewTextBoxColumn();
            dgvtxtLedgerAmt.HeaderText = "AMOUNT";
            dgvtxtLedgerAmt.MinimumWidth = 90;
            dgvtxtLedgerAmt.DefaultCellStyle.Format = "0.00";
            dgvtxtLedgerAmt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.dgvResult.Columns.Add(dgvtxtLiability);
            this.dgvResult.Columns.Add(dgvtxtLiabilityAmt);
            this.dgvResult.Columns.Add(dgvtxtLedger);
            this.dgvResult.Columns.Add(dgvtxtLedgerAmt);

            DataTable dtAssets, dtLiabilities;
            InitDTBalanceSheetByLedger(out dtLiabilities, out dtAssets);

            iRowCount = dtAssets.Rows.Count > dtLiabilities.Rows.Count ? dtAssets.Rows.Count : dtLiabilities.Rows.Count;

            iRowCount += 1;

            this.dgvResult.Rows.Add(iRowCount); //Added one row for total

            for (int i = 0; i < dtLiabilities.Rows.Count; i++)
            {
                this.dgvResult[0, i].Value = dtLiabilities.Rows[i]["vLedgerName"];
                this.dgvResult[1, i].Value = dtLiabilities.Rows[i]["dBalance"];
            }

            for (int i = 0; i < dtAssets.Rows.Count; i++)
            {
                this.dgvResult[2, i].Value = dtAssets.Rows[i]["vLedgerName"];
                this.dgvResult[3, i].Value = dtAssets.Rows[i]["dBalance"];
            }

            dLiability = dAsset = 0;

            for (int i = 0; i < this.dgvResult.RowCount - 1; i++)
            {
                dLiability += MyCore.GetDouble(this.dgvResult[1, i].FormattedValue);
                dAsset += MyCore.GetDouble(this.dgvResult[3, i].FormattedValue);
            }

            dLiability = Math.Round(dLiability, 2);
            dAsset = Math.Round(dAsset, 2);

            if (dLiability > dAsset)  //Liability > Asset
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[2, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[2, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[2, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[3, this.dgvResult.RowCount - 2].Value = dLiability - dAsset;

                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dLiability;
            }
            else if (dLiability < dAsset)   //Asset > Liability
            {
                this.dgvResult.Rows.Add(1);

                this.dgvResult[0, this.dgvResult.RowCount - 2].Value = BALANCE_DIFF_STRING;
                this.dgvResult[0, this.dgvResult.RowCount - 2].Style.ForeColor = this.dgvResult[0, this.dgvResult.RowCount - 2].InheritedStyle.BackColor.GetInvertedColor();
                this.dgvResult[1, this.dgvResult.RowCount - 2].Value = dAsset - dLiability;

                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dAsset;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dAsset;
            }
            else
            {
                this.dgvResult[1, this.dgvResult.RowCount - 1].Value = dLiability;
                this.dgvResult[3, this.dgvResult.RowCount - 1].Value = dAsset;
            }

            //Setting the style on last row...
            this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);
        }

        /// <summary>
        /// Per ledger name and type id, ordered by sort index then type id; the closing stock row
        /// is a ledger named "Closing Stock" with type id 0.
        /// </summary>
        private void InitDTBalanceSheetByLedger(out DataTable dtliability, out DataTable dtAsset)
        {
            string sQuery;
            double dStockpl, dClosingStock;
            // Counts rows dated before this moment, one day after the picked date, and rows with no
            // date.
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            DataTable dtTemp = new DataTable();

            #region "Liability Part"

            sQuery = @"SELECT vLedgerName, SUM(dAmount) AS dBalance FROM( 
   SELECT vLedgerName, iLedgerTypeID, 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Cr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vLedgerName, iLedgerTypeID, vDrCr, iShortIndex) IT 
GROUP BY vLedgerName, iLedgerTypeID 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") + "ORDER BY MAX(iShortIndex), iLedgerTypeID";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;
            dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            #region "Asset Part"

            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                //Closing stock calculation
                dClosingStock = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);

                //P&L calculation with closing stock...
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate, dClosingStock);

                sQuery = @"SELECT vLedgerName, SUM(dAmount) AS dBalance FROM( 
   SELECT vLedgerName, iLedgerTypeID, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         vLedgerNature <> N'Stock' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vLedgerName, iLedgerTypeID, vDrCr, iShortIndex 
   UNION 
   SELECT N'Closing Stock' AS vLedgerName, 0 AS iLedgerTypeID, @CLOSING_STOCK AS dAmount, 2 AS iShortIndex  
   ) IT 
GROUP BY vLedgerName, iLedgerTypeID 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex), iLedgerTypeID";

                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = dClosingStock;
            }
            else //If no stock valuation method is defined on company settings..
            {
                dStockpl = FinalAccount.GetPLAccountBalance(this.dbh, BSDate);

                sQuery = @"SELECT vLedgerName, SUM(dAmount) AS dBalance FROM( 
   SELECT vLedgerName, iLedgerTypeID, 
          (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - 
          (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) 
          AS dAmount, iShortIndex 
   FROM VW_LedgerTransaction 
   WHERE cFinalAccountID='B' AND 
         vTypeDrCr = N'Dr' AND 
         ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
   GROUP BY vLedgerName, iLedgerTypeID, vDrCr, iShortIndex) IT 
GROUP BY vLedgerName, iLedgerTypeID 
" + (this.chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 \r\n" : "") + "ORDER BY MAX(iShortIndex), iLedgerTypeID";
            }

            sqCommand.CommandText = sQuery;
            DataTable dtTemp2 = this.dbh.GetInitedDataTableObject(sqCommand, true);

            #endregion

            if (dStockpl < 0.0)
            {
                DataRow drNew = dtTemp.NewRow();
                drNew["vLedgerName"] = this._sProfitFundString;
                drNew["dBalance"] = (dStockpl * (-1));
                dtTemp.Rows.Add(drNew);
            }
            else if (dStockpl > 0)
            {
                DataRow drNew = dtTemp2.NewRow();
                drNew["vLedgerName"] = this._sLossFundString;
                drNew["dBalance"] = (dStockpl);
                dtTemp2.Rows.Add(drNew);
            }

            dtAsset = dtTemp2;
            dtliability = dtTemp;
        }
        
        /// <summary>
        /// Load all the ledger which come under under the group
        /// </summary>
        private void LoadLedgerBalancesByLedgerGroup(string sGroupName)
        {
            // Second level for the Ledger Group view: one row per ledger in the group with debit,
            // credit, absolute balance and a Dr/Cr marker, plus a Balance row. Blank names and the
            // difference row are ignored, and fund rows open the profit and loss form instead.
            int iRowCount;
            double dAmount;
            string sQuery = "";
            bool bolIsClosingStockRequired = false;
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            double stockClsBalance = 0;
            string stockCondtn = "AND (vLedgerNature <> N'Stock')";

            // A blank name comes from an empty cell on the shorter side or from the total row,
            // whose name column stays empty.
            if (sGroupName.Length == 0 || sGroupName == BALANCE_DIFF_STRING)
            {
                return;
            }

            #region Temporary P/L A/c will be shown If we are dealing with Profit & Loss A/c...

            // Returns after opening or activating the form, so currentPhase and the remembered
            // filter do not change.
            if (sGroupName.StartsWith(this._sPLCallPatternStartsWith))
            {
                // With a multi-user licence a new form is always opened; otherwise an open one
                // among the MDI children is activated and reused.
                if (LicenseSetting.Default.MultiUser)
                {
                    this.ShowFinalAccount();
                }
                else
                {
                    bool bolAlreadyOpen;

                    bolAlreadyOpen = false;
                    Form MDIParent = Program.MDI;

                    for (int i = 0; i < MDIParent.MdiChildren.Length; i++)
                    {
                        Form frmChild = MDIParent.MdiChildren[i];

                        if (frmChild.GetType() == typeof(TradingProfitLossAccount))
                        {
                            frmChild.Activate();
                            bolAlreadyOpen = true;

                            break;
                        }
                    }

                    if (!bolAlreadyOpen)
                    {
                        this.ShowFinalAccount();
                    }
                }

                return;
            }

            #endregion

            #region Check for stock valuation and calculate the stock balance
            // Closing stock is added only when the group is "Current Assets", where the top-level
            // query put it, or the stock ledger's own group.
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                if ((sGroupName == "Current Assets") || (sGroupName == this.ltiStockLedger.sGroupName))
                {
                    bolIsClosingStockRequired = true;

                    //Closing stock calculation
                    stockClsBalance = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);
                }
            }
            else
            {
                // Empty condition: without automatic valuation, stock ledgers are listed with
                // their posted entries.
                stockCondtn = "";
            }
            #endregion Check for stock valuation and calculate the stock balance

            // The Dr/Cr column is named with a single space, and later code reads it by that name.
            // Balance is the absolute difference and the marker names the larger side, Dr when
            // both are equal. With Suppress Zero, ledgers whose debits equal credits are left out.
            sQuery = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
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
    WHERE  (vGroupName = @FILTER) " + stockCondtn + " AND ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) \r\n" +
    "    GROUP BY vLedgerName, vDrCr\r\n" +
    (bolIsClosingStockRequired ? "    UNION \r\n    SELECT N'Closing Stock' AS vLedgerName, @CLOSING_STOCK AS dDRAmount, 0 AS dCRAmount " : "") +
    "  ) AS LTRN \r\n" +
"  GROUP BY vLedgerName \r\n" +
") TOP_TABLE \r\n" +
(chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
"ORDER BY Particulars";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            // The name goes in as a 50-character parameter, not spliced into the query text.
            sqCommand.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sGroupName;
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;

            if (bolIsClosingStockRequired)
            {
                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = Math.Round(stockClsBalance, 2);
            }

            DataTable dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            //Calculating the total Debit and Credit
            double dTotDR = 0, dTotCR = 0;

            // Appends a Balance row of total debit, total credit and the absolute net. Example:
            // totals of 1000.00 debit and 400.00 credit give 600.00 Dr. An empty result gets no
            // Balance row.
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                iRowCount = dtTemp.Rows.Count;

                for (int i = 0; i < iRowCount; i++)
                {
                    dTotDR += Convert.ToDouble(dtTemp.Rows[i]["Debit"]);
                    dTotCR += Convert.ToDouble(dtTemp.Rows[i]["Credit"]);
                }

                dTotDR = Math.Round(dTotDR, 2);
                dTotCR = Math.Round(dTotCR, 2);

                dAmount = dTotDR - dTotCR;
                sQuery = dAmount >= 0.0 ? "Dr" : "Cr";

                dtTemp.Rows.Add(new object[] { "Balance", dTotDR, dTotCR, Math.Abs(dAmount), sQuery });
            }


            // Recorded only after the query succeeded, so DrillUp and Refresh reuse this group
            // name.
            this.currentPhase = DrillPhase.LedgerBalance;
            sQuery = this.currentPhase.ToString() + "@FILTER";

            if (this.dicDrillPhaseParam.ContainsKey(sQuery))
            {
                this.dicDrillPhaseParam[sQuery] = sGroupName;
            }
            else
            {
                this.dicDrillPhaseParam.Add(sQuery, sGroupName);
            }

            // The top-level grid was built cell by cell; clearing DataSource and columns before
            // binding lets the table's own columns replace them.
            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            this.dgvResult.DataSource = dtTemp;
            this.dgvResult.AlignFormatNumericColumn();
            this.dgvResult.Columns[0].MinimumWidth = 200;
            this.dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            //If ledger found..
            if (this.dgvResult.Rows.Count > 1)
            {
                // More than one row means at least one ledger besides the Balance row. The ledger
                // last drilled into is selected again, searched in column 0.
                this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);

                sQuery = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

                if (this.dicDrillPhaseParam.ContainsKey(sQuery))
                {
                    sQuery = this.dicDrillPhaseParam[sQuery];
                    this.dgvResult.SetSelectedDGVRow(sQuery, 0);
                }
            }

            this.lblTitle.Text = "Ledger Balances for the group, " + sGroupName + "     upto";
            // The view combo and its label hide so the view cannot change below the top level.
            this.cmbBSView.Visible = false;
            this.lblView.Visible = false;
        }

        /// <summary>
        /// Load all the ledger which come under under the ledger nature
        /// </summary>
        private void LoadLedgerBalancesByLedgerNature(string sLedgerNature)
        {
            // Same as the group version, filtering on vLedgerNature; used by drill-down, refresh
            // and drill-up in the Ledger Nature view.
            int iRowCount;
            double dAmount;
            string sQuery = "";
            bool bolIsClosingStockRequired = false;
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            double stockClsBalance = 0;
            string stockCondtn = "AND (vLedgerNature <> N'Stock')";

            if (sLedgerNature.Length == 0 || sLedgerNature == BALANCE_DIFF_STRING)
            {
                return;
            }

            #region Temporary P/L A/c will be shown If we are dealing with Profit & Loss A/c...

            if (sLedgerNature.StartsWith(this._sPLCallPatternStartsWith))
            {
                if (LicenseSetting.Default.MultiUser)
                {
                    this.ShowFinalAccount();
                }
                else
                {
                    bool bolAlreadyOpen;

                    bolAlreadyOpen = false;
                    Form MDIParent = Program.MDI;

                    for (int i = 0; i < MDIParent.MdiChildren.Length; i++)
                    {
                        Form frmChild = MDIParent.MdiChildren[i];

                        if (frmChild.GetType() == typeof(TradingProfitLossAccount))
                        {
                            frmChild.Activate();
                            bolAlreadyOpen = true;

                            break;
                        }
                    }

                    if (!bolAlreadyOpen)
                    {
                        this.ShowFinalAccount();
                    }
                }

                return;
            }

            #endregion

            #region Check for stock valuation and calculate the stock balance
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // Closing stock joins when the nature is "Current Assets", the name the top-level
                // query gave the stock row, or the stock ledger's own nature.
                if ((sLedgerNature == "Current Assets") || (sLedgerNature == this.ltiStockLedger.sLedgerNature))
                {
                    bolIsClosingStockRequired = true;

                    //Closing stock calculation
                    stockClsBalance = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);
                }
            }
            else
            {
                stockCondtn = "";
            }
            #endregion Check for stock valuation and calculate the stock balance

            sQuery = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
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
    WHERE  (vLedgerNature = @FILTER) " + stockCondtn + " AND ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) \r\n" +
    "    GROUP BY vLedgerName, vDrCr\r\n" +
    (bolIsClosingStockRequired ? "    UNION \r\n    SELECT N'Closing Stock' AS vLedgerName, @CLOSING_STOCK AS dDRAmount, 0 AS dCRAmount " : "") +
    "  ) AS LTRN \r\n" +
"  GROUP BY vLedgerName \r\n" +
") TOP_TABLE \r\n" +
(chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
"ORDER BY Particulars";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerNature;
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;

            if (bolIsClosingStockRequired)
            {
                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = Math.Round(stockClsBalance, 2);
            }

            DataTable dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            //Calculating the total Debit and Credit
            double dTotDR = 0, dTotCR = 0;

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                iRowCount = dtTemp.Rows.Count;

                for (int i = 0; i < iRowCount; i++)
                {
                    dTotDR += Convert.ToDouble(dtTemp.Rows[i]["Debit"]);
                    dTotCR += Convert.ToDouble(dtTemp.Rows[i]["Credit"]);
                }

                dTotDR = Math.Round(dTotDR, 2);
                dTotCR = Math.Round(dTotCR, 2);

                dAmount = dTotDR - dTotCR;
                sQuery = dAmount >= 0.0 ? "Dr" : "Cr";

                dtTemp.Rows.Add(new object[] { "Balance", dTotDR, dTotCR, Math.Abs(dAmount), sQuery });
            }


            this.currentPhase = DrillPhase.LedgerBalance;
            sQuery = this.currentPhase.ToString() + "@FILTER";

            if (this.dicDrillPhaseParam.ContainsKey(sQuery))
            {
                this.dicDrillPhaseParam[sQuery] = sLedgerNature;
            }
            else
            {
                this.dicDrillPhaseParam.Add(sQuery, sLedgerNature);
            }

            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            this.dgvResult.DataSource = dtTemp;
            this.dgvResult.AlignFormatNumericColumn();
            this.dgvResult.Columns[0].MinimumWidth = 200;
            this.dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            //If ledger found..
            if (this.dgvResult.Rows.Count > 1)
            {
                this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);

                sQuery = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

                if (this.dicDrillPhaseParam.ContainsKey(sQuery))
                {
                    sQuery = this.dicDrillPhaseParam[sQuery];
                    this.dgvResult.SetSelectedDGVRow(sQuery, 0);
                }
            }

            this.lblTitle.Text = "Ledger Balances for the group, " + sLedgerNature + "     upto";
            this.cmbBSView.Visible = false;
            this.lblView.Visible = false;
        }

        /// <summary>
        /// Load all the ledger which come under under the ledger type
        /// </summary>
        private void LoadLedgerBalancesByLedgerType(string sLedgerType)
        {
            // Same as the group version, filtering on vTypeName; used by drill-down, refresh and
            // drill-up in the Ledger Type view.
            int iRowCount;
            double dAmount;
            string sQuery = "";
            bool bolIsClosingStockRequired = false;
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            double stockClsBalance = 0;
            string stockCondtn = "AND (vLedgerNature <> N'Stock')";

            if (sLedgerType.Length == 0 || sLedgerType == BALANCE_DIFF_STRING)
            {
                return;
            }

            #region Temporary P/L A/c will be shown If we are dealing with Profit & Loss A/c...

            if (sLedgerType.StartsWith(this._sPLCallPatternStartsWith))
            {
                if (LicenseSetting.Default.MultiUser)
                {
                    this.ShowFinalAccount();
                }
                else
                {
                    bool bolAlreadyOpen;

                    bolAlreadyOpen = false;
                    Form MDIParent = Program.MDI;

                    for (int i = 0; i < MDIParent.MdiChildren.Length; i++)
                    {
                        Form frmChild = MDIParent.MdiChildren[i];

                        if (frmChild.GetType() == typeof(TradingProfitLossAccount))
                        {
                            frmChild.Activate();
                            bolAlreadyOpen = true;

                            break;
                        }
                    }

                    if (!bolAlreadyOpen)
                    {
                        this.ShowFinalAccount();
                    }
                }

                return;
            }

            #endregion

            #region Check for stock valuation and calculate the stock balance
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // Matches the singular "Current Asset" that the type view's query gave its stock
                // row, or the stock ledger's own type.
                if ((sLedgerType == "Current Asset") || (sLedgerType == this.ltiStockLedger.sTypeName))
                {
                    bolIsClosingStockRequired = true;

                    //Closing stock calculation
                    stockClsBalance = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);
                }
            }
            else
            {
                stockCondtn = "";
            }
            #endregion Check for stock valuation and calculate the stock balance

            sQuery = @"SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM 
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
    WHERE  (vTypeName = @FILTER) " + stockCondtn + " AND ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) \r\n" +
    "    GROUP BY vLedgerName, vDrCr\r\n" +
    (bolIsClosingStockRequired ? "    UNION \r\n    SELECT N'Closing Stock' AS vLedgerName, @CLOSING_STOCK AS dDRAmount, 0 AS dCRAmount " : "") +
    "  ) AS LTRN \r\n" +
"  GROUP BY vLedgerName \r\n" +
") TOP_TABLE \r\n" +
(chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
"ORDER BY Particulars";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerType;
            // Same value as BSDate above.
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = this.dtpDate.Value.AddDays(1.0);

            if (bolIsClosingStockRequired)
            {
                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = Math.Round(stockClsBalance, 2);
            }

            DataTable dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            //Calculating the total Debit and Credit
            double dTotDR = 0, dTotCR = 0;

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                iRowCount = dtTemp.Rows.Count;

                for (int i = 0; i < iRowCount; i++)
                {
                    dTotDR += Convert.ToDouble(dtTemp.Rows[i]["Debit"]);
                    dTotCR += Convert.ToDouble(dtTemp.Rows[i]["Credit"]);
                }

                dTotDR = Math.Round(dTotDR, 2);
                dTotCR = Math.Round(dTotCR, 2);

                dAmount = dTotDR - dTotCR;
                sQuery = dAmount >= 0.0 ? "Dr" : "Cr";

                dtTemp.Rows.Add(new object[] { "Balance", dTotDR, dTotCR, Math.Abs(dAmount), sQuery });
            }


            this.currentPhase = DrillPhase.LedgerBalance;
            sQuery = this.currentPhase.ToString() + "@FILTER";

            if (this.dicDrillPhaseParam.ContainsKey(sQuery))
            {
                this.dicDrillPhaseParam[sQuery] = sLedgerType;
            }
            else
            {
                this.dicDrillPhaseParam.Add(sQuery, sLedgerType);
            }

            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            this.dgvResult.DataSource = dtTemp;
            this.dgvResult.AlignFormatNumericColumn();
            this.dgvResult.Columns[0].MinimumWidth = 200;
            this.dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            //If ledger found..
            if (this.dgvResult.Rows.Count > 1)
            {
                this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);

                sQuery = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

                if (this.dicDrillPhaseParam.ContainsKey(sQuery))
                {
                    sQuery = this.dicDrillPhaseParam[sQuery];
                    this.dgvResult.SetSelectedDGVRow(sQuery, 0);
                }
            }

            this.lblTitle.Text = "Ledger Balances for the group, " + sLedgerType + "     upto";
            this.cmbBSView.Visible = false;
            this.lblView.Visible = false;
        }

        /// <summary>
        /// Load all the ledger vouchers
        /// </summary>
        /// <param name="sLedgerName"></param>
        private void LoadLedgerVouchersByLedgerName(string sLedgerName)
        {
            // Third level: each transaction of one ledger up to the picked date, a Closing Stock
            // row when stock is auto-valued and the name matches, and a Balance row. Reached from
            // a ledger balance list or straight from the Ledger and Group with Ledger views.
            int iRowCount;
            double dAmount;
            string sQuery = "";
            bool bolIsClosingStockRequired = false;
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);
            double stockClsBalance = 0;
            string stockCondtn = "AND (vLedgerNature <> N'Stock')";

            if (sLedgerName.Length == 0 || sLedgerName == BALANCE_DIFF_STRING)
            {
                return;
            }

            #region Temporary P/L A/c will be shown If we are dealing with Profit & Loss A/c...

            if (sLedgerName.StartsWith(this._sPLCallPatternStartsWith))
            {
                if (LicenseSetting.Default.MultiUser)
                {
                    this.ShowFinalAccount();
                }
                else
                {
                    bool bolAlreadyOpen;

                    bolAlreadyOpen = false;
                    Form MDIParent = Program.MDI;

                    for (int i = 0; i < MDIParent.MdiChildren.Length; i++)
                    {
                        Form frmChild = MDIParent.MdiChildren[i];

                        if (frmChild.GetType() == typeof(TradingProfitLossAccount))
                        {
                            frmChild.Activate();
                            bolAlreadyOpen = true;

                            break;
                        }
                    }

                    if (!bolAlreadyOpen)
                    {
                        this.ShowFinalAccount();
                    }

                }

                return;
            }

            #endregion

            #region Check for stock valuation and calculate the stock balance
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // "Closing Stock" is the name the computed stock row carries in the Ledger and
                // Group with Ledger views and in the balance lists, so drilling it lands here. The
                // second test compares the ledger name with the stock info's sLedgerNature field.
                if ((sLedgerName == "Closing Stock") || (sLedgerName == this.ltiStockLedger.sLedgerNature))
                {
                    bolIsClosingStockRequired = true;

                    //Closing stock calculation
                    stockClsBalance = FinalAccount.GetClosingStockBalances(this.dbh, BSDate);
                }
            }
            else
            {
                stockCondtn = "";
            }
            #endregion Check for stock valuation and calculate the stock balance

            // ORDER BY applies to the whole UNION, and SQL Server sorts NULL first in ascending
            // order, so undated rows, the closing stock row among them, come first. Column order
            // matters: DrillDown reads the document type from column 2 and the ID from the last
            // column.
            sQuery = "SELECT vOppLedgerName Particulars,        dteTranDate AS [Date],        vDocType AS [Tran-Type],        vLedgerNature AS Nature,        iShowDocID AS [Doc. No.],        vTranDescription AS Narration,        dTranAmount AS Amount,        vDrCr AS [ ],        iDocIDRef AS ID FROM   VW_LedgerTransaction WHERE  (vLedgerName = @LEDGER_NAME) " + stockCondtn + " AND ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) " +
(chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
(bolIsClosingStockRequired ? "    UNION \r\n    SELECT N'Closing Stock' AS Particulars, NULL AS [Date], NULL AS [Tran-Type], @STOCK_NATURE AS Nature, NULL AS [Doc. No.], 'Auto calculated stock' AS Narration, @CLOSING_STOCK AS Amount, N'Dr' AS [ ], NULL AS ID " : "") +
"ORDER BY [Date]";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@LEDGER_NAME", SqlDbType.NVarChar, 50).Value = sLedgerName;
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;

            if (bolIsClosingStockRequired)
            {
                // Passes an empty string when the stock info has no nature.
                sqCommand.Parameters.Add("@STOCK_NATURE", SqlDbType.NVarChar).Value = this.ltiStockLedger.sLedgerNature ?? "";
                sqCommand.Parameters.Add("@CLOSING_STOCK", SqlDbType.Decimal).Value = Math.Round(stockClsBalance, 2);
            }

            DataTable dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            //Calculating the total Debit and Credit
            double dTotDR = 0, dTotCR = 0;

            // Rows marked "Dr" add to debits, all others to credits, each rounded to two decimals
            // first. Example: Dr 500.00, Cr 120.00 and Dr 30.00 give 530.00 against 120.00, a
            // Balance of 410.00 Dr.
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                iRowCount = dtTemp.Rows.Count;

                for (int i = 0; i < iRowCount; i++)
                {
                    if (dtTemp.Rows[i][" "].ToString() == "Dr")
                    {
                        dTotDR += Math.Round(Convert.ToDouble(dtTemp.Rows[i]["Amount"]), 2);
                    }
                    else
                    {
                        dTotCR += Math.Round(Convert.ToDouble(dtTemp.Rows[i]["Amount"]), 2);
                    }
                }

                dTotDR = Math.Round(dTotDR, 2);
                dTotCR = Math.Round(dTotCR, 2);

                dAmount = dTotDR - dTotCR;
                sQuery = dAmount >= 0.0 ? "Dr" : "Cr";

                // Nine values for the nine query columns, with the amount at position 6 and the
                // marker at 7.
                dtTemp.Rows.Add(new object[] { "Balance", null, null, null, null, null, Math.Abs(dAmount), sQuery, null });
            }

            // Set after the query succeeded, so a failure leaves the earlier level for DrillUp.
            this.currentPhase = DrillPhase.Vouchers;

            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();

            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            this.dgvResult.DataSource = dtTemp;

            sQuery = this.currentPhase.ToString() + "@LEDGER_NAME";

            if (this.dicDrillPhaseParam.ContainsKey(sQuery))
            {
                this.dicDrillPhaseParam[sQuery] = sLedgerName;
            }
            else
            {
                this.dicDrillPhaseParam.Add(sQuery, sLedgerName);
            }

            this.dgvResult.AlignFormatNumericColumn();
            // Document numbers are zero-padded to six digits, so 42 shows as 000042.
            this.dgvResult.Columns["Doc. No."].DefaultCellStyle.Format = "000000";
            // Hides the ID column, which DrillDown still reads to open the document.
            this.dgvResult.Columns[this.dgvResult.ColumnCount - 1].Visible = false;
            this.dgvResult.Columns["Narration"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);

            this.lblTitle.Text = "Vouchers for the ledger, " + sLedgerName + "     upto";
            this.cmbBSView.Visible = false;
        }

        /// <summary>
        /// Opens the trading and profit and loss form in this form's place, with the same bounds
        /// and window state, and hides this form until NonModalDialogClosed shows it again.
        /// </summary>
        private void ShowFinalAccount()
        {
            Point location = this.Location;
            Size size = this.Size;

            // A maximised form's Size and Location describe the maximised window; the placement
            // gives the restored bounds, and the window state is passed on separately.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Rectangle placement = NativeMethods.GetPlacement(this.Handle);
                location = placement.Location;
                size = placement.Size;
            }

            TradingProfitLossAccount finalAccount = new TradingProfitLossAccount(true, size, location, this.WindowState);
            finalAccount.FormClosed += new FormClosedEventHandler(this.NonModalDialogClosed);
            finalAccount.MdiParent = this.MdiParent;

            //Call the form to create new tran with no key data...
            this.Visible = false;
            // Shown non-modally as an MDI child of the same parent.
            finalAccount.Show();
        }

        /// <summary>
        /// A simpler voucher list with no stock handling and no Nature column, eight columns in
        /// all; here Doc. No. is column 3, Tran-Type stays at column 2 and the ID is last.
        /// </summary>
        private void LoadLedgerVouchers(string sLedgerName)
        {
            int iRowCount;
            double dAmount;
            string sQuery = "";
            DateTime BSDate = this.dtpDate.Value.AddDays(1.0);

            sQuery = @"SELECT vOppLedgerName Particulars, 
       dteTranDate AS [Date], 
       vDocType AS [Tran-Type], 
       iShowDocID AS [Doc. No.], 
       vTranDescription AS Narration, 
       dTranAmount AS Amount, 
       vDrCr AS [ ], 
       iDocIDRef AS ID 
FROM   VW_LedgerTransaction 
WHERE  (vLedgerName = @LEDGER_NAME) AND ((dteTranDate IS NULL) OR (dteTranDate < @BS_DATE)) 
" +
(chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
"ORDER BY dteTranDate";

            SqlCommand sqCommand = new SqlCommand(sQuery);
            sqCommand.Parameters.Add("@LEDGER_NAME", SqlDbType.NVarChar, 50).Value = sLedgerName;
            sqCommand.Parameters.Add("@BS_DATE", SqlDbType.SmallDateTime).Value = BSDate;
            DataTable dtTemp = this.dbh.GetInitedDataTableObject(sqCommand, true);

            //Calculating the total Debit and Credit
            double dTotDR = 0, dTotCR = 0;

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                iRowCount = dtTemp.Rows.Count;

                for (int i = 0; i < iRowCount; i++)
                {
                    if (dtTemp.Rows[i][" "].ToString() == "Dr")
                    {
                        dTotDR += Convert.ToDouble(dtTemp.Rows[i]["Amount"]);
                    }
                    else
                    {
                        dTotCR += Convert.ToDouble(dtTemp.Rows[i]["Amount"]);
                    }
                }

                dTotDR = Math.Round(dTotDR, 2);
                dTotCR = Math.Round(dTotCR, 2);

                dAmount = dTotDR - dTotCR;
                sQuery = dAmount >= 0.0 ? "Dr" : "Cr";

                // Eight values for the eight columns, the amount at position 5 and the marker at
                // 6.
                dtTemp.Rows.Add(new object[] { "Balance", null, null, null, null, Math.Abs(dAmount), sQuery, null });
            }

            this.currentPhase = DrillPhase.Vouchers;
            sQuery = this.currentPhase.ToString() + "@LEDGER_NAME";

            if (this.dicDrillPhaseParam.ContainsKey(sQuery))
            {
                this.dicDrillPhaseParam[sQuery] = sLedgerName;
            }
            else
            {
                this.dicDrillPhaseParam.Add(sQuery, sLedgerName);
            }

            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            this.dgvResult.DataSource = dtTemp;
            this.dgvResult.AlignFormatNumericColumn();
            this.dgvResult.Columns[3].DefaultCellStyle.Format = "000000";
            this.dgvResult.Columns[this.dgvResult.ColumnCount - 1].Visible = false;
            this.dgvResult.Columns["Narration"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.dgvResult.SetDataGridViewLastRowStyle(PreferenceSetting.Default.DGVTotalRowColor);

            this.lblTitle.Text = "Vouchers for the ledger, " + sLedgerName + "     upto";
            this.cmbBSView.Visible = false;
        }

        /// <summary>
        /// Moves one level down from the current selection. At the top level it takes a name from
        /// the selected cell's side and picks the loader for the view; at the ledger balance level
        /// it opens the chosen ledger's vouchers; at the voucher level it opens the document behind
        /// the selected row.
        /// </summary>
        private void DrillDown()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string sLedgerName = "";

                if (this.currentPhase == DrillPhase.BalanceSheet)
                {
                    // The top-level grid uses cell selection, so the selected cell, not a row,
                    // decides what is drilled.
                    if (this.dgvResult.SelectedCells.Count <= 0)
                    {
                        return;
                    }

                    if (this.cmbBSView.SelectedItem.ToString() == "Ledger Group")
                    {
                        // A cell in column 0 or 1 drills the liability name in column 0, any other
                        // the asset name in column 2. Example: selecting an asset amount in column
                        // 3 drills the name beside it in column 2.
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                        {
                            this.iDrillColIndex = 0;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            this.iDrillColIndex = 2;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }

                        this.LoadLedgerBalancesByLedgerGroup(sLedgerName);
                    }
                    else if (this.cmbBSView.SelectedItem.ToString() == "Ledger Nature")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                        {
                            this.iDrillColIndex = 0;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            this.iDrillColIndex = 2;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }

                        this.LoadLedgerBalancesByLedgerNature(sLedgerName);
                    }
                    else if (this.cmbBSView.SelectedItem.ToString() == "Ledger Type")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                        {
                            this.iDrillColIndex = 0;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            this.iDrillColIndex = 2;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }

                        this.LoadLedgerBalancesByLedgerType(sLedgerName);
                    }
                    else if (this.cmbBSView.SelectedItem.ToString() == "Ledger")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                        {
                            this.iDrillColIndex = 0;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            this.iDrillColIndex = 2;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }

                        this.LoadLedgerVouchersByLedgerName(sLedgerName);
                    }
                    else if (this.cmbBSView.SelectedItem.ToString() == "Group with Ledger")
                    {
                        // Columns 0 to 2 are the liability side, so the ledger name in column 1 is
                        // used; otherwise the asset ledger in column 4.
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 2)
                        {
                            this.iDrillColIndex = 1;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }
                        else
                        {
                            this.iDrillColIndex = 4;
                            sLedgerName = MyCore.Trim(this.dgvResult[this.iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        }

                        this.LoadLedgerVouchersByLedgerName(sLedgerName);
                    }
                }
                else
                {
                    // Lower levels use full-row selection, so a selected row is required.
                    if (this.dgvResult.SelectedRows.Count <= 0)
                    {
                        return;
                    }

                    if (this.currentPhase == DrillPhase.LedgerBalance)
                    {
                        // Column 0 is Particulars, the ledger name in the balance list.
                        sLedgerName = this.dgvResult.SelectedRows[0].Cells[0].Value.ToString();
                        this.LoadLedgerVouchersByLedgerName(sLedgerName);
                    }
                    else if (this.currentPhase == DrillPhase.Vouchers)
                    {
                        long lActualDocID = 0;

                        // The last column is the hidden ID; the Balance and closing stock rows
                        // hold NULL there, which fails the parse so nothing opens.
                        sLedgerName = (this.dgvResult[this.dgvResult.ColumnCount - 1, this.dgvResult.SelectedRows[0].Index].Value ?? "").ToString();

                        if (long.TryParse(sLedgerName, out lActualDocID) && lActualDocID > 0)
                        {
                            // Column 2 is Tran-Type, which must be the exact name of a
                            // DocumentType member for a document to open.
                            sLedgerName = (this.dgvResult[2, this.dgvResult.SelectedRows[0].Index].Value ?? "").ToString();

                            if (Enum.IsDefined(typeof(DocumentType), sLedgerName))
                            {
                                DocumentType dcDocType = (DocumentType)Enum.Parse(typeof(DocumentType), sLedgerName);

                                // A document closed with OK reloads the voucher list.
                                if (this.LoadDocumentModally(lActualDocID, dcDocType))
                                {
                                    this.RefreshCurrentPhase();
                                }
                            }
                        }
                    }
                }

                // Reached only when no exception was thrown and a selection existed; from now on
                // leaving the top level asks for confirmation.
                this._bolAlertFormClose = true;
            }
            catch (DBLibWarning sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Moves one level up, or closes the form when already at the top level.
        /// </summary>
        private void DrillUp()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (currentPhase == DrillPhase.BalanceSheet)
                {
                    // Closes at once until a drill-down has happened, then only on a Yes answer.
                    if (!this._bolAlertFormClose || (Msg.AskQuestion("Are you sure to close this form?") == DialogResult.Yes))
                    {
                        this.Close();
                    }
                }
                else if (currentPhase == DrillPhase.LedgerBalance)
                {
                    // Back to the sheet; LoadBalanceSheet reselects the group, nature or type that
                    // was opened.
                    this.LoadBalanceSheet();
                }
                else if (currentPhase == DrillPhase.Vouchers)
                {
                    // Where vouchers lead back to depends on the view: group, nature and type
                    // views came through a ledger balance list, reloaded from the remembered
                    // filter, while the other two came straight from the sheet. Without a
                    // remembered filter nothing happens.
                    string sLastParamKey;

                    sLastParamKey = this.cmbBSView.SelectedItem.ToString();

                    if (sLastParamKey == "Ledger Group")
                    {
                        sLastParamKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                        if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                        {
                            sLastParamKey = this.dicDrillPhaseParam[sLastParamKey];
                            this.LoadLedgerBalancesByLedgerGroup(sLastParamKey);
                        }
                    }
                    else if (sLastParamKey == "Ledger Nature")
                    {
                        sLastParamKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                        if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                        {
                            sLastParamKey = this.dicDrillPhaseParam[sLastParamKey];
                            this.LoadLedgerBalancesByLedgerNature(sLastParamKey);
                        }
                    }
                    else if (sLastParamKey == "Ledger Type")
                    {
                        sLastParamKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";

                        if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                        {
                            sLastParamKey = this.dicDrillPhaseParam[sLastParamKey];
                            this.LoadLedgerBalancesByLedgerType(sLastParamKey);
                        }
                    }
                    else if ((sLastParamKey == "Group with Ledger") || (sLastParamKey == "Ledger"))
                    {
                        this.LoadBalanceSheet();
                    }
                }
            }
            catch (DBLibWarning sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Reloads whatever level is showing, using the current date and Suppress Zero setting and
        /// the remembered name for lower levels.
        /// </summary>
        private void RefreshCurrentPhase()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // After a refresh LoadBalanceSheet searches only column 0 for the remembered name.
                this.iDrillColIndex = 0;

                if (this.currentPhase == DrillPhase.BalanceSheet)
                {
                    this.LoadBalanceSheet();
                }
                else
                {
                    string sLastParamKey;

                    if (this.currentPhase == DrillPhase.LedgerBalance)
                    {
                        sLastParamKey = this.currentPhase.ToString() + "@FILTER";

                        if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                        {
                            sLastParamKey = this.dicDrillPhaseParam[sLastParamKey];
                            // The view decides which ledger balance loader rebuilds the list; any
                            // view other than nature or type uses the group loader.
                            string sView = this.cmbBSView.SelectedItem.ToString();

                            if (sView == "Ledger Nature")
                            {
                                this.LoadLedgerBalancesByLedgerNature(sLastParamKey);
                            }
                            else if (sView == "Ledger Type")
                            {
                                this.LoadLedgerBalancesByLedgerType(sLastParamKey);
                            }
                            else
                            {
                                this.LoadLedgerBalancesByLedgerGroup(sLastParamKey);
                            }
                        }
                    }
                    else if (this.currentPhase == DrillPhase.Vouchers)
                    {
                        // Vouchers are reloaded through the version with stock handling, whichever
                        // view led here.
                        sLastParamKey = this.currentPhase.ToString() + "@LEDGER_NAME";

                        if (this.dicDrillPhaseParam.ContainsKey(sLastParamKey))
                        {
                            sLastParamKey = this.dicDrillPhaseParam[sLastParamKey];
                            this.LoadLedgerVouchersByLedgerName(sLastParamKey);
                        }
                    }
                }
            }
            catch (DBLibWarning sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the editor for the document type as a modal dialog when the current user holds
        /// that type's privilege, and returns true only if it closed with OK. Other types, missing
        /// privileges and errors return false; errors also disable the form's controls.
        /// </summary>
        private bool LoadDocumentModally(long iActualDocID, DocumentType dcDocType)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (dcDocType == DocumentType.CashBook)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDoc))
                    {
                        CashBookDocument dialog = new CashBookDocument(iActualDocID);
                        return (dialog.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.Purchase)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc))
                    {
                        PurchaseDoc dialog = new PurchaseDoc(iActualDocID);
                        return (dialog.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.PurchaseReturn)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
                    {
                        PurchaseReturnDoc dialog = new PurchaseReturnDoc(iActualDocID);
                        return (dialog.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.Sale)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc))
                    {
                        SaleDoc dialog = new SaleDoc(iActualDocID);
                        return (dialog.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.SaleReturn)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc))
                    {
                        SaleReturnDoc dialog = new SaleReturnDoc(iActualDocID);
                        return (dialog.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.JournalVoucher && Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
                {
                    JournalVoucher dialog = new JournalVoucher(iActualDocID);
                    return (dialog.ShowDialog() == DialogResult.OK);
                }

                return false;
            }
            catch (DBLibWarning sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;

                return false;
            }
            catch (DBLibSqlException sqlex)
            {
                Msg.ShowError(sqlex.Message);
                Program.LogEvent(sqlex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;

                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the report's side-by-side table: Particulars1 and Amount1 for liabilities,
        /// Particulars2 and Amount2 for assets. Unlike the grid, which reuses its spare row, both
        /// the difference row and the total row are appended here.
        /// </summary>
        private DataTable GetReportTableForNoGroup(DataTable dtAssets, DataTable dtLiabilities, string sDataColumnName)
        {
            DataTable dtReport = new DataTable();
            DataColumn dc1 = new DataColumn("Particulars1", typeof(string));
            DataColumn dc2 = new DataColumn("Amount1", typeof(double));

            DataColumn dc3 = new DataColumn("Particulars2", typeof(string));
            DataColumn dc4 = new DataColumn("Amount2", typeof(double));

            dtReport.Columns.Add(dc1);
            dtReport.Columns.Add(dc2);
            dtReport.Columns.Add(dc3);
            dtReport.Columns.Add(dc4);

            for (int i = 0; i < dtLiabilities.Rows.Count; i++)
            {
                // A row is added whenever i reaches the current count, so the longer side decides
                // the row count and the shorter side's cells stay empty.
                if (dtReport.Rows.Count == i)
                {
                    DataRow dr = dtReport.NewRow();
                    dtReport.Rows.Add(dr);
                }

                dtReport.Rows[i][0] = dtLiabilities.Rows[i][sDataColumnName];
                dtReport.Rows[i][1] = dtLiabilities.Rows[i]["dBalance"];
            }

            for (int i = 0; i < dtAssets.Rows.Count; i++)
            {
                if (dtReport.Rows.Count == i)
                {
                    DataRow dr = dtReport.NewRow();
                    dtReport.Rows.Add(dr);
                }

                dtReport.Rows[i][2] = dtAssets.Rows[i][sDataColumnName];
                dtReport.Rows[i][3] = dtAssets.Rows[i]["dBalance"];
            }

            double dLiability, dAsset;

            dLiability = 0;
            dAsset = 0;

            // Summed from the stored values, not from formatted text as in the grid.
            for (int i = 0; i < dtReport.Rows.Count; i++)
            {
                dLiability += MyCore.GetDouble(dtReport.Rows[i][1]);
                dAsset += MyCore.GetDouble(dtReport.Rows[i][3]);
            }

            dLiability = Math.Round(dLiability, 2);
            dAsset = Math.Round(dAsset, 2);

            // Example: 3 liability rows totalling 1500.00 and 2 asset rows totalling 1200.00 give
            // 3 data rows, a row with the difference label and 300.00 on the asset side, and a
            // total row with 1500.00 on both sides: 5 rows. Balanced sides get only the total row.
            if (dLiability > dAsset)  //Liability > Asset
            {
                dtReport.Rows.Add(dtReport.NewRow());

                dtReport.Rows[dtReport.Rows.Count - 1][2] = BALANCE_DIFF_STRING;
                dtReport.Rows[dtReport.Rows.Count - 1][3] = dLiability - dAsset;

                dtReport.Rows.Add(dtReport.NewRow());
                dtReport.Rows[dtReport.Rows.Count - 1][1] = dLiability;
                dtReport.Rows[dtReport.Rows.Count - 1][3] = dLiability;
            }
            else if (dLiability < dAsset)   //Asset > Liability
            {
                dtReport.Rows.Add(dtReport.NewRow());

                dtReport.Rows[dtReport.Rows.Count - 1][0] = BALANCE_DIFF_STRING;
                dtReport.Rows[dtReport.Rows.Count - 1][1] = dAsset - dLiability;

                dtReport.Rows.Add(dtReport.NewRow());

                dtReport.Rows[dtReport.Rows.Count - 1][1] = dAsset;
                dtReport.Rows[dtReport.Rows.Count - 1][3] = dAsset;
            }
            else
            {
                dtReport.Rows.Add(dtReport.NewRow());

                dtReport.Rows[dtReport.Rows.Count - 1][1] = dLiability;
                dtReport.Rows[dtReport.Rows.Count - 1][3] = dAsset;
            }

            //Filling the last row
            dtReport.Rows[dtReport.Rows.Count - 1][0] = "Total";
            // Labels both sides of the last row, whichever branch added it.
            dtReport.Rows[dtReport.Rows.Count - 1][2] = "Total";

            return dtReport;
        }

        /// <summary>
        /// Six-column counterpart for Group with Ledger: group, particulars and amount per side,
        /// filled and balanced the same way.
        /// </summary>
        private DataTable GetReportTableForGroup(DataTable dtAssets, DataTable dtLiabilities)
        {
            DataTable dtReport = new DataTable();
            DataColumn dc1 = new DataColumn("Group1", typeof(string));
            DataColumn dc2 = new DataColumn("Particulars1", typeof(string));
            DataColumn dc3 = new DataColumn("Amount1", typeof(double));

            DataColumn dc4 = new DataColumn("Group2", typeof(string));
            DataColumn dc5 = new DataColumn("Particulars2", typeof(string));
            DataColumn dc6 = new DataColumn("Amount2", typeof(double));

            dtReport.Columns.Add(dc1);
            dtReport.Columns.Add(dc2);
            dtReport.Columns.Add(dc3);
            dtReport.Columns.Add(dc4);
            dtReport.Columns.Add(dc5);
            dtReport.Columns.Add(dc6);

            for (int i = 0; i < dtLiabilities.Rows.Count; i++)
            {
                if (dtReport.Rows.Count == i)
                {
                    DataRow dr = dtReport.NewRow();
                    dtReport.Rows.Add(dr);
                }

                dtReport.Rows[i][0] = dtLiabilities.Rows[i]["vGroupName"];
                dtReport.Rows[i][1] = dtLiabilities.Rows[i]["vLedgerName"];
                dtReport.Rows[i][2] = dtLiabilities.Rows[i]["dBalance"];
            }

            for (int i = 0; i < dtAssets.Rows.Count; i++)
            {
                if (dtReport.Rows.Count == i)
                {
                    DataRow dr = dtReport.NewRow();
                    dtReport.Rows.Add(dr);
                }

                dtReport.Rows[i][3] = dtAssets.Rows[i]["vGroupName"];
                dtReport.Rows[i][4] = dtAssets.Rows[i]["vLedgerName"];
                dtReport.Rows[i][5] = dtAssets.Rows[i]["dBalance"];
            }

            double dLiability, dAsset;

            dLiability = 0;
            dAsset = 0;

            for (int i = 0; i < dtReport.Rows.Count; i++)
            {
                dLiability += MyCore.GetDouble(dtReport.Rows[i][2]);
                dAsset += MyCore.GetDouble(dtReport.Rows[i][5]);
            }

            dLiability = Math.Round(dLiability, 2);
            dAsset = Math.Round(dAsset, 2);

            if (dLiability > dAsset)  //Liability > Asset
            {
                dtReport.Rows.Add(dtReport.NewRow());

                dtReport.Rows[dtReport.Rows.Count - 1][4] = BALANCE_DIFF_STRING;
                dtReport.Rows[dtReport.Rows.Count - 1][5] = dLiability - dAsset;

                dtReport.Rows.Add(dtReport.NewRow());
                dtReport.Rows[dtReport.Rows.Count - 1][2] = dLiability;
                dtReport.Rows[dtReport.Rows.Count - 1][5] = dLiability;
            }
            else if (dLiability < dAsset)   //Asset > Liability
            {
                dtReport.Rows.Add(dtReport.NewRow());

                // On the liability side the difference label goes in the particulars column 1,
                // leaving the group column empty.
                dtReport.Rows[dtReport.Rows.Count - 1][1] = BALANCE_DIFF_STRING;
                dtReport.Rows[dtReport.Rows.Count - 1][2] = dAsset - dLiability;

                dtReport.Rows.Add(dtReport.NewRow());

                dtReport.Rows[dtReport.Rows.Count - 1][2] = dAsset;
                dtReport.Rows[dtReport.Rows.Count - 1][5] = dAsset;
            }
            else
            {
                dtReport.Rows.Add(dtReport.NewRow());

                dtReport.Rows[dtReport.Rows.Count - 1][2] = dLiability;
                dtReport.Rows[dtReport.Rows.Count - 1][5] = dAsset;
            }

            //Filling the last row
            dtReport.Rows[dtReport.Rows.Count - 1][1] = "Total";
            dtReport.Rows[dtReport.Rows.Count - 1][4] = "Total";
            // Group columns of the total row are set to empty strings so no group name shows
            // beside the totals.
            dtReport.Rows[dtReport.Rows.Count - 1][0] = "";
            dtReport.Rows[dtReport.Rows.Count - 1][3] = "";

            return dtReport;
        }

        /// <summary>
        /// Sets style for controls for this from based on preferences setting
        /// </summary>
        private void SetPreferenceStyle()
        {
            // Applies the preferred font to the form and a bold version to the header text, title,
            // date and view; grid row colours come from preferences as well. Runs at load and
            // whenever the notifier reports a change.
            Font myFont = PreferenceSetting.Default.DefaultFont;
            this.Font = myFont;

            Font neoFont = new Font(myFont, FontStyle.Bold);

            this.lblTopInfo.Font = neoFont;
            this.lblTitle.Font = neoFont;
            this.dtpDate.Font = neoFont;
            this.cmbBSView.Font = neoFont;

            this.dgvResult.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            this.dgvResult.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;
        }

        #endregion
    }
}
