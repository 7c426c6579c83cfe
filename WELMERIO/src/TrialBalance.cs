#region Imports

using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using System.Data.SqlClient;
#endregion Imports

namespace WELMERIO.Forms
{
    public partial class TrialBalance : FormExtended
    {
        /// <summary>
        /// Numbering starts at 1 so that the field's default value of 0 matches no phase. Early
        /// events then do nothing until a load method sets a real phase.
        /// </summary>
        private enum DrillPhase { TrialBalance = 1, LedgerBalance=2, Vouchers=3 };
        private Dictionary<String, String> dicDrillPhaseParam = new Dictionary<string, string>();
        /// <summary>
        /// Starts false and is set true at the end of DrillDown whenever a row was selected.
        /// Nothing resets it, so once any drill-down has run, DrillUp asks before closing from the
        /// top level for the rest of the form's life.
        /// </summary>
        private bool _bolAlertFormClose;
        /// <summary>
        /// Each Load method sets this after its query has returned. DrillDown, DrillUp and
        /// RefreshCurrentPhase branch on it to decide which loader to call next.
        /// </summary>
        private DrillPhase currentPhase;
        /// <summary>
        /// Created in Form_Load, used by every query the form runs, and disposed in
        /// Form_FormClosed.
        /// </summary>
        private DBH dbh;
        /// <summary>
        /// Read only when auto stock valuation is off, to decide whether a drilled group, nature or
        /// type is the one that holds the stock ledger.
        /// </summary>
        private FinalAccount.LedgerTypeInfo ltiStockLedger;
        /// <summary>
        /// The name of the balancing row. Drill-downs compare against this text to ignore that row.
        /// </summary>
        private const string BALANCE_DIFF_STRING = "Difference in Opening Balances";

        /// <summary>
        /// Only builds the designer controls; settings, the connection and the first load happen in
        /// Form_Load and Form_Shown.
        /// </summary>
        public TrialBalance()
        {
            InitializeComponent();
        }

        #region Form Events

        /// <summary>
        /// Restores the window and checkbox settings, limits the date to the financial year and
        /// opens the query connection. The balances themselves are loaded later, in Form_Shown.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Fonts and grid colours come from user preferences first. They are applied again
                // whenever preferenceChangeNotifier raises FontChanged.
                SetPreferenceStyle();
                // FormUtil supplies the size, with 100 as its percent argument, and the form is
                // then centred on its parent. Form_FormClosed saves the size again through
                // SaveLastSizeNormalWindow.
                Size = FormUtil.GetLastOrNPercentParentSize(this, 100);
                Location = FormUtil.CenterParentLocation(this);

                // RegHandler returns the stored value, or the default true, and Convert.ToBoolean
                // turns it into the checkbox state.
                chkSuppressZeros.Checked = Convert.ToBoolean(RegHandler.GetAppSetting(Name, "SuppressZeros", true));
                // The earliest date allowed is the day before the financial year starts. With that
                // date the parameter becomes the first day of the year, so only undated rows and
                // rows dated before the year are counted.
                dtpDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear().AddDays(-1);
                // MaxDate stops the picker at the year's last day, so the date parameter sent to
                // SQL is at most the day after it.
                dtpDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDate.Value = DateTime.Today;
                // The item texts of this combo are compared as literal strings in every view
                // branch of the form. Renaming an item in the designer would stop its branch from
                // matching.
                cmbTrialView.SelectedIndex = 0;

                // One DBH serves every query the form runs and lives until Form_FormClosed
                // disposes it.
                dbh = new DBH("Query Connection");
                // exDbOpen is read only when GetConnection returns null.
                Exception exDbOpen = null;
                // GetConnection returns null on failure and passes the error back through
                // exDbOpen. The controls are then disabled, and Form_Shown skips loading.
                if (dbh.GetConnection(ref exDbOpen) == null)
                {
                    Msg.ShowError(exDbOpen.Message);

                    // The log text holds the message plus, on the next line, one level of inner
                    // message. Deeper inner exceptions are not added.
                    StringBuilder sbuilder = new StringBuilder(exDbOpen.Message);
                    if (exDbOpen.InnerException != null)
                    {
                        sbuilder.AppendLine();
                        sbuilder.AppendLine(exDbOpen.InnerException.Message);
                    }
                    // Each LogEvent call in this form names the running method and its class
                    // through reflection, so the log shows where the failure arose.
                    Program.LogEvent(sbuilder.ToString(), REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                    // The same set of controls is disabled in every handler below after a failure.
                    // Escape, Refresh, Drill Up and Form_Shown all check dgvResult.Enabled before
                    // they query.
                    tlpTop.Enabled = false;
                    dgvResult.Enabled = false;
                    chkSuppressZeros.Enabled = false;
                    cmdShowReport.Enabled = false;
                }
                else
                {
                    // The stock ledger's group, nature and type are read once here. Drill-downs
                    // without auto valuation compare against them.
                    ltiStockLedger = FinalAccount.GetLedgerTypeInfoByNature(dbh, "Stock");                
                }
            }
            catch (DBLibWarning exWrg)
            {
                // The DBLib exception types are caught before Exception because C# requires the
                // more specific catch to come first. Each of them disables the same controls as
                // the connection failure above.
                Msg.ShowError(exWrg.Message);
                Program.LogEvent(exWrg.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (DBLibSqlException exSql)
            {
                Msg.ShowError(exSql.Message);
                // For SQL failures the user sees the wrapper's message, while the log receives the
                // message of its inner exception.
                Program.LogEvent(exSql.InnerException.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (Exception exGen)
            {
                // Any other failure during setup, such as a settings read, is shown and logged
                // with one level of inner message.
                Msg.ShowError(exGen.Message);

                StringBuilder sbuilder = new StringBuilder(exGen.Message);
                if (exGen.InnerException != null)
                {
                    sbuilder.AppendLine();
                    sbuilder.AppendLine(exGen.InnerException.Message);
                }
                Program.LogEvent(sbuilder.ToString(), REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            finally
            {
                // The cursor returns to normal whether or not setup failed.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs after the window is first displayed, so the first query starts with the form
        /// already on screen.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // Loading waits until the form is shown and runs only if Form_Load left the grid
            // enabled.
            if (dgvResult.Enabled == true)
                LoadTrialBalance();
        }

        /// <summary>
        /// Saves the window size and the checkbox state, then disposes the shared DBH, after which
        /// no query can run.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);
            // The checkbox state is saved so that the next load can restore it. Its default is
            // true when nothing has been saved yet.
            RegHandler.SaveAppSetting(Name, "SuppressZeros", chkSuppressZeros.Checked);
            dbh.Dispose();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape before the grid. Escape drills up one
            // level, or closes at the top level.
            if (e.KeyCode == Keys.Escape && dgvResult.Enabled == true)
            {
                // The return keeps Escape from reaching the F3 check. While the grid is disabled,
                // Escape falls through and does nothing here.
                DrillUp();
                return;
            }
            
            // F3 is marked as handled so the focused control does not also act on it, and the
            // report then opens through the button's own click handler.
            if(e.KeyCode == Keys.F3)
            {
                e.SuppressKeyPress = true;
                // PerformClick raises Click only while the button can be selected, so once a
                // failure has disabled cmdShowReport, F3 opens nothing.
                cmdShowReport.PerformClick();
            }
        }

        /// <summary>
        /// Reloads the current level with the present date and Suppress Zeros setting.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // RefreshCurrentPhase resets the cursor in its finally block. When the grid is
            // disabled, no reload runs.
            Cursor.Current = Cursors.WaitCursor;

            if (dgvResult.Enabled == true)
                this.RefreshCurrentPhase();
        }

        /// <summary>
        /// Does the same as Escape below the top level, but is reached with the mouse.
        /// </summary>
        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (dgvResult.Enabled == true)
                this.DrillUp();
        }

        private void cmbTrialView_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only for user choices. Setting SelectedIndex during
            // Form_Load does not trigger a refresh before the connection exists.
            cmdRefresh.PerformClick();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which saves the settings and disposes dbh.
            this.Close();
        }

        /// <summary>
        /// Rebuilds the trial balance for the current view straight from the database and opens it
        /// as a Crystal report. The grid's current drill level plays no part.
        /// </summary>
        private void cmdShowReport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                bool bolBalanceDifferentPresent;
                double dBalanceTotal;
                DataTable dtMain = null;
                ReportDocument crptMain = null;
                // The report title is the same for every view.
                string PrmListingCriteria = "Trial Balance";

                // The report reads the tables straight from the GetDT methods. It keeps the
                // original column names and the unblanked group labels that the grid alters.
                if (cmbTrialView.SelectedItem.ToString() == "Ledger Group")
                {
                    // The report does not use the out totals. Only the Group with Ledger branch
                    // reads the difference flag.
                    dtMain = GetDTTrialBalanceByLedgerGroup(out dBalanceTotal, out bolBalanceDifferentPresent);
                    crptMain = new WELMERIO.CReports.FinalAccount.LedgerTrial();
                }
                else if(cmbTrialView.SelectedItem.ToString() == "Ledger Nature")
                {
                    dtMain = GetDTTrialBalanceByLedgerNature(out dBalanceTotal, out bolBalanceDifferentPresent);
                    crptMain = new WELMERIO.CReports.FinalAccount.LedgerTrial();
                }
                else if (cmbTrialView.SelectedItem.ToString() == "Ledger Type")
                {
                    dtMain = GetDTTrialBalanceByLedgerType(out dBalanceTotal, out bolBalanceDifferentPresent);
                    crptMain = new WELMERIO.CReports.FinalAccount.LedgerTrial();
                }
                else if(cmbTrialView.SelectedItem.ToString() == "Group with Ledger")
                {
                    dtMain = GetDTTrialBalanceByGroupWithLedger(out dBalanceTotal, out bolBalanceDifferentPresent);
                    // The difference row is the table's last row because the GetDT method appends
                    // it after the query. Its empty Group is set to a run of z's before binding, a
                    // text that follows group names made of ordinary letters in ascending order.
                    if (bolBalanceDifferentPresent == true)
                        dtMain.Rows[dtMain.Rows.Count - 1]["Group"] = "zzzzzzzzzzzzzzzz";

                    // This view has its own report layout; the other four views share LedgerTrial.
                    crptMain = new WELMERIO.CReports.FinalAccount.GroupLedgerDetails();
                }
                else if (cmbTrialView.SelectedItem.ToString() == "Ledger")
                {
                    dtMain = GetDTTrialBalanceByLedger(out dBalanceTotal, out bolBalanceDifferentPresent);
                    crptMain = new WELMERIO.CReports.FinalAccount.LedgerTrial();
                }
                
                // The report expects text objects with these exact names.
                crptMain.SetDataSource(dtMain);
                (crptMain.ReportDefinition.ReportObjects["txtCompanyName"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = CachedCompanySetting.Default.CompanyName;
                (crptMain.ReportDefinition.ReportObjects["txtFromToDate"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = "As on " + dtpDate.ValueASDateOnly.ToShortDateString();
                (crptMain.ReportDefinition.ReportObjects["txtReportName"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = PrmListingCriteria;
                (crptMain.ReportDefinition.ReportObjects["txtApplication"] as CrystalDecisions.CrystalReports.Engine.TextObject).Text = Program.AppShortName + " v" + Program.Version;

                // The viewer opens modeless, so several reports can stay open next to this form.
                new CrystalReportViewerForm { CrptViewer = { ReportSource = crptMain } }.Show();
            }
            catch (DBLibWarning exWrg)
            {
                // A report failure disables the same controls as a query failure, so the grid
                // takes no more input after it.
                Msg.ShowError(exWrg.Message);
                Program.LogEvent(exWrg.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (DBLibSqlException exSql)
            {
                Msg.ShowError(exSql.Message);
                Program.LogEvent(exSql.InnerException.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (Exception exGen)
            {
                Msg.ShowError(exGen.Message);

                StringBuilder sbuilder = new StringBuilder(exGen.Message);
                if (exGen.InnerException != null)
                {
                    sbuilder.AppendLine();
                    sbuilder.AppendLine(exGen.InnerException.Message);
                }
                Program.LogEvent(sbuilder.ToString(), REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            finally 
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row has RowIndex -1 and does not drill.
            if (e.RowIndex < 0) return;

            // DrillDown reads dgvResult.SelectedRows rather than e.RowIndex, so it acts on
            // whatever row is selected after the click.
            this.DrillDown();
        }

        private void dgvResult_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress stops the grid from also moving to the next row or cell when Return
            // or Tab is used to drill down.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                e.SuppressKeyPress = true;
                // Tab drills down like Return instead of moving focus out of the grid.
                this.DrillDown();
            }
        }

        /// <summary>
        /// This also fires during Form_Load when the saved setting differs from the designer
        /// default, before any data is loaded. At that point currentPhase is still 0, which matches
        /// no DrillPhase member, so RefreshCurrentPhase runs neither branch and makes no database
        /// call.
        /// </summary>
        private void chkSuppressZeros_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshCurrentPhase();
        }

        #endregion Form Events

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            // Re-applies fonts and colours to both grids without reloading any data.
            SetPreferenceStyle();
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            // Exports what dgvResult currently shows: the current drill level, with its blank DrCr
            // header and its blanked group labels.
            DGVUtil.ExportGridData(dgvResult);
        }

        private void dgvResult_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Copies a width change in dgvResult to the same column index in dgvSummary, so the
            // total row stays under its columns.
            int iColumn = e.Column.Index;

            // While the grids are being rebound, the summary can have fewer columns than the
            // result grid. Those widths are skipped.
            if (iColumn < 0 || iColumn >= dgvSummary.ColumnCount) return;

            dgvSummary.Columns[iColumn].Width = e.Column.Width;
        }

        #region Inner DB Methods

        /// <summary>
        /// Builds the Ledger Group view. Transactions up to the date are summed per group and side,
        /// opening stock is added through a UNION, and the outer levels total each group and derive
        /// Balance and its Dr/Cr label. For example, a group with Dr rows of 700 and Cr rows of 200
        /// gives Debit 700, Credit 200, Balance 500 and Dr. The returned columns are Particulars,
        /// Debit, Credit, Balance and DrCr, in that order.
        /// </summary>
        private DataTable GetDTTrialBalanceByLedgerGroup(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
        {
            // The out values stay 0 and false when the query returns no rows.
            dBalanceTotal = 0;
            bolBalanceDifferentPresent = false;

            // A zero balance is labelled 'Dr', because the test is ">= 0".
            string SQLTEXT_TRIAL_BALANCE =
                "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr FROM " +
                "(" +
                "  SELECT vGroupName AS Particulars, SUM(dDRAmount) AS Debit, SUM(dCRAmount) AS Credit FROM " +
                "  ( " +
                "	   SELECT vGroupName, " +
                "		        CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, " +
                "           CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount " +
                "    FROM   VW_LedgerTransaction LT " +
                "    WHERE ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock') " +
                "    GROUP BY vGroupName, vDrCr " +
                "    UNION  \r\n" +
                (CachedCompanySetting.Default.AutoStockValuationEnabled ? 
                    "SELECT N'Current Assets' AS vGroupName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount " +
                    "FROM   Items " +
                    "WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) "
                :
                    "SELECT vGroupName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction " +
                    "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) " +
                    "GROUP BY vGroupName "
                ) +
                "  ) LTRN " +
                "  GROUP BY vGroupName " +
                "  ) TOP_TABLE " +
                (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) " : "") +
                "ORDER BY Particulars";
            // Stock-nature rows are left out of the first part and enter only through the UNION.
            // With auto valuation they come from stockable Items as opening quantity times opening
            // rate, labelled 'Current Assets'; otherwise they are the undated stock-nature rows
            // summed by group. Because the outer GROUP BY sums by name, that label merges with a
            // real group of the same name.
            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(SQLTEXT_TRIAL_BALANCE);
            // The chosen date plus one day is used with a strict "<", so every transaction on the
            // chosen date counts even if it carries a time. For example, choosing 31 March sends 1
            // April 00:00, so a row stamped 31 March 18:30 is included. Rows with no date are
            // always included, whatever date is chosen.
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            // With auto valuation the stock SELECT has no GROUP BY, so it returns one row even
            // when no item qualifies, and ISNULL turns the empty sum into 0. A 'Current Assets'
            // row then shows zeros unless Suppress Zeros hides it.
            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            // Both totals start at 0, so an empty result returns dBalanceTotal 0 and adds no
            // difference row.
            double dDBTotal = 0;
            double dCRTotal = 0;
            if (dt.Rows.Count > 0)
            {
                // Both totals are rounded to 2 places before they are compared, so tiny
                // floating-point leftovers do not create a difference row. For example, 1000.004
                // and 1000.001 both round to 1000.00, so no row is added.
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Debit)", "")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Credit)", "")), 2);

                // When the sides differ, a balancing row is appended on the smaller side, and
                // dBalanceTotal takes the larger total. For example, Dr 1000.00 and Cr 950.00 add
                // a row with Credit 50.00, and dBalanceTotal becomes 1000.00. The Balance and DrCr
                // cells of that row stay empty.
                bolBalanceDifferentPresent = (dDBTotal != dCRTotal);
                if (bolBalanceDifferentPresent)
                {
                    double dBalanceDiff = dDBTotal - dCRTotal;
                    if (dBalanceDiff > 0)
                    {
                        dBalanceTotal = dDBTotal;
                        // The values are positional: Particulars, Debit, Credit. Column order must
                        // match the SELECT list.
                        dt.Rows.Add(BALANCE_DIFF_STRING, 0, dBalanceDiff);
                    }
                    else
                    {
                        dBalanceTotal = dCRTotal;
                        // This branch handles short debits. Dr 900.00 and Cr 1000.00 give a
                        // difference of -100.00, so the row carries Debit 100.00 and dBalanceTotal
                        // is 1000.00.
                        dt.Rows.Add(BALANCE_DIFF_STRING, Math.Abs(dBalanceDiff), 0);
                    }
                }
                else
                    dBalanceTotal = dDBTotal;
            }

            // The appended row is part of the returned table, so the grid and the report both show
            // it.
            return dt;
        }

        /// <summary>
        /// Works like the group view but totals by ledger nature. Without auto valuation the stock
        /// part groups stock ledgers by nature, so they appear as one row named 'Stock'; with it,
        /// the Items total is labelled 'Current Assets'.
        /// </summary>
        private DataTable GetDTTrialBalanceByLedgerNature(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
        {
            dBalanceTotal = 0;
            bolBalanceDifferentPresent = false;
            
            string SQLTEXT_TRIAL_BALANCE =
                "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr FROM " +
                "(" +
                "  SELECT vLedgerNature AS Particulars, SUM(dDRAmount) AS Debit, SUM(dCRAmount) AS Credit FROM " +
                "  ( " +
                "	   SELECT vLedgerNature, " +
                "		        CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, " +
                "           CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount " +
                "    FROM   VW_LedgerTransaction LT " +
                "    WHERE ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock') " +
                "    GROUP BY vLedgerNature, vDrCr " +
                "    UNION  \r\n" +
                (CachedCompanySetting.Default.AutoStockValuationEnabled ? 
                    "SELECT N'Current Assets' AS vLedgerNature, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount " +
                    "FROM   Items " +
                    "WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) "
                :
                    "SELECT vLedgerNature, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction " +
                    "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) " +
                    "GROUP BY vLedgerNature "
                ) +
                "  ) LTRN " +
                "  GROUP BY vLedgerNature " +
                "  ) TOP_TABLE " +
                (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) " : "") +
                "ORDER BY Particulars";
            // Suppress Zeros filters on Debit minus Credit. A nature with Debit 300 and Credit 300
            // is hidden, while one with only Debit 300 stays.
            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(SQLTEXT_TRIAL_BALANCE);
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            double dDBTotal = 0;
            double dCRTotal = 0;
            if (dt.Rows.Count > 0)
            {
                // The rounding, balancing-row and total rules are the same as in the group view.
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Debit)", "")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Credit)", "")), 2);

                bolBalanceDifferentPresent = (dDBTotal != dCRTotal);
                if (bolBalanceDifferentPresent)
                {
                    double dBalanceDiff = dDBTotal - dCRTotal;
                    if (dBalanceDiff > 0)
                    {
                        dBalanceTotal = dDBTotal;
                        dt.Rows.Add(BALANCE_DIFF_STRING, 0, dBalanceDiff);
                    }
                    else
                    {
                        dBalanceTotal = dCRTotal;
                        dt.Rows.Add(BALANCE_DIFF_STRING, Math.Abs(dBalanceDiff), 0);
                    }
                }
                else
                    dBalanceTotal = dDBTotal;
            }

            return dt;
        }

        /// <summary>
        /// Same shape again, totalled by ledger type name. Here the auto-valuation stock row is
        /// labelled 'Current Asset', without the s used by the group and nature views.
        /// </summary>
        private DataTable GetDTTrialBalanceByLedgerType(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
        {
            dBalanceTotal = 0;
            bolBalanceDifferentPresent = false;

            string SQLTEXT_TRIAL_BALANCE =
                "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr FROM " +
                "(" +
                "  SELECT vTypeName AS Particulars, SUM(dDRAmount) AS Debit, SUM(dCRAmount) AS Credit FROM " +
                "  ( " +
                "	   SELECT vTypeName, " +
                "		        CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, " +
                "           CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount " +
                "    FROM   VW_LedgerTransaction LT " +
                "    WHERE ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock') " +
                "    GROUP BY vTypeName, vDrCr " +
                "    UNION  \r\n" +
                (CachedCompanySetting.Default.AutoStockValuationEnabled ? 
                    "SELECT N'Current Asset' AS vTypeName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount " +
                    "FROM   Items " +
                    "WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) "
                :
                    "SELECT vTypeName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction " +
                    "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) " +
                    "GROUP BY vTypeName "
                ) +
                "  ) LTRN " +
                "  GROUP BY vTypeName " +
                "  ) TOP_TABLE " +
                (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) " : "") +
                "ORDER BY Particulars";
            // Rows come back sorted by type name, and any balancing row added below goes after
            // them.
            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(SQLTEXT_TRIAL_BALANCE);
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            double dDBTotal = 0;
            double dCRTotal = 0;
            if (dt.Rows.Count > 0)
            {
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Debit)", "")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Credit)", "")), 2);

                bolBalanceDifferentPresent = (dDBTotal != dCRTotal);
                if (bolBalanceDifferentPresent)
                {
                    double dBalanceDiff = dDBTotal - dCRTotal;
                    if (dBalanceDiff > 0)
                    {
                        dBalanceTotal = dDBTotal;
                        dt.Rows.Add(BALANCE_DIFF_STRING, 0, dBalanceDiff);
                    }
                    else
                    {
                        dBalanceTotal = dCRTotal;
                        dt.Rows.Add(BALANCE_DIFF_STRING, Math.Abs(dBalanceDiff), 0);
                    }
                }
                else
                    dBalanceTotal = dDBTotal;
            }

            return dt;
        }

        /// <summary>
        /// Builds the Ledger view, with one row per ledger. iLedgerTypeID is carried through the
        /// grouping only to order ledgers by type and then by name. It is not in the final SELECT,
        /// so the table still has the five usual columns.
        /// </summary>
        private DataTable GetDTTrialBalanceByLedger(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
        {
            dBalanceTotal = 0;
            bolBalanceDifferentPresent = false;

            string SQLTEXT_TRIAL_BALANCE = 
                "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr FROM \r\n" +
                "( \r\n" +
                "  SELECT vLedgerName AS Particulars, \r\n" +
                "       SUM(dDRAmount) AS Debit, \r\n" +
                "       SUM(dCRAmount) AS Credit, \r\n" +
                "       iLedgerTypeID \r\n" +
                "  FROM \r\n" +
                "  (\r\n" +
                "	   SELECT vLedgerName, iLedgerTypeID, \r\n" +
                "	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, \r\n" +
                "	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount \r\n" +
                "    FROM   VW_LedgerTransaction AS LT \r\n" +
                "    WHERE  ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock') \r\n" +
                "    GROUP BY vLedgerName, iLedgerTypeID, vDrCr\r\n" +
                "    UNION \r\n" +
                (CachedCompanySetting.Default.AutoStockValuationEnabled ? 
                    "SELECT N'Opening Stock' AS vLedgerName, 0 AS iLedgerTypeID, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount \r\n" +
                    " FROM   Items \r\n" +
                    "WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) \r\n"
                :
                    "SELECT vLedgerName, iLedgerTypeID, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction \r\n" +
                    "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) \r\n" +
                    "GROUP BY vLedgerName, iLedgerTypeID \r\n"
                ) +
                "  ) AS LTRN \r\n" +
                "  GROUP BY vLedgerName, iLedgerTypeID \r\n" +
                ") TOP_TABLE \r\n" +
                (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "")  +
                "ORDER BY iLedgerTypeID, Particulars";

            // With auto valuation the Items total becomes a ledger named 'Opening Stock' with type
            // ID 0, so it sorts ahead of ledgers with larger type IDs.
            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(SQLTEXT_TRIAL_BALANCE);
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            double dDBTotal = 0;
            double dCRTotal = 0;
            if (dt.Rows.Count > 0)
            {
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Debit)", "")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Credit)", "")), 2);

                bolBalanceDifferentPresent = (dDBTotal != dCRTotal);
                if (bolBalanceDifferentPresent)
                {
                    double dBalanceDiff = dDBTotal - dCRTotal;
                    if (dBalanceDiff > 0)
                    {
                        dBalanceTotal = dDBTotal;
                        // Three positional values fit here because iLedgerTypeID was left out of
                        // the result columns.
                        dt.Rows.Add(BALANCE_DIFF_STRING, 0, dBalanceDiff);
                    }
                    else
                    {
                        dBalanceTotal = dCRTotal;
                        dt.Rows.Add(BALANCE_DIFF_STRING, Math.Abs(dBalanceDiff), 0);
                    }
                }
                else
                    dBalanceTotal = dDBTotal;
            }

            return dt;
        }

        /// <summary>
        /// Builds the Group with Ledger view. Per-ledger totals are computed first, then joined
        /// back to VW_LedgerTransaction by ledger name to pick up each ledger's group and type ID.
        /// The join yields one row per transaction of the ledger, and DISTINCT folds these
        /// identical rows into one per ledger.
        /// </summary>
        private DataTable GetDTTrialBalanceByGroupWithLedger(out double dBalanceTotal, out bool bolBalanceDifferentPresent)
        {
            dBalanceTotal = 0;
            bolBalanceDifferentPresent = false;

            string SQLTEXT_TRIAL_BALANCE = 
                "SELECT [Group], Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS DrCr FROM \r\n" +
                "( \r\n" +
                "  SELECT DISTINCT VWLT.vGroupName AS [Group], \r\n" +
                "                  LTRANF.vLedgerName AS Particulars, \r\n" +
                "                  LTRANF.Debit, LTRANF.Credit, VWLT.iLedgerTypeID \r\n" +
                "  FROM \r\n" +
                "  ( \r\n" +
                "	   SELECT vLedgerName, \r\n" +
                "	          SUM(dDRAmount) AS Debit, \r\n" +
                "	          SUM(dCRAmount) AS Credit \r\n" +
                "    FROM \r\n" +
                "    ( \r\n" +
                "		   SELECT vLedgerName, \r\n" +
                "		          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, \r\n" +
                "             CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount \r\n" +
                "        FROM VW_LedgerTransaction AS LT \r\n" +
                "        WHERE ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) AND (vLedgerNature <> N'Stock') \r\n" +
                "        GROUP BY vLedgerName, vDrCr \r\n" +
                "    ) AS LTRN \r\n" +
                "	   GROUP BY vLedgerName \r\n" +
                "  ) AS LTRANF INNER JOIN VW_LedgerTransaction AS VWLT ON LTRANF.vLedgerName = VWLT.vLedgerName \r\n" +
                "  UNION \r\n" +
                " " +
                (CachedCompanySetting.Default.AutoStockValuationEnabled ? 
                    "SELECT N'Current Assets' AS [Group], N'Opening Stock', ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS Debit, 0 AS Credit, 0 AS iLedgerTypeID \r\n" +
                    "FROM   Items \r\n" +
                    "WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) \r\n"
                    :
                    "SELECT vGroupName AS [Group], vLedgerName AS Particulars, ISNULL(SUM(dTranAmount), 0) AS Debit, 0 AS Credit, iLedgerTypeID FROM VW_LedgerTransaction " +
                    "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) " +
                    "GROUP BY vGroupName, vLedgerName, iLedgerTypeID"                
                ) +
                ") TOP_TABLE \r\n" +
                (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n " : "")  +
                "ORDER BY [Group], iLedgerTypeID, Particulars";

            // In the auto-valuation branch the 'Opening Stock' value has no alias. A UNION takes
            // its column names from the first SELECT, so the value lands under Particulars.
            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(SQLTEXT_TRIAL_BALANCE);
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            double dDBTotal = 0;
            double dCRTotal = 0;
            if (dt.Rows.Count > 0)
            {
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Debit)", "")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Credit)", "")), 2);

                bolBalanceDifferentPresent = (dDBTotal != dCRTotal);
                if (bolBalanceDifferentPresent)
                {
                    double dBalanceDiff = dDBTotal - dCRTotal;
                    if (dBalanceDiff > 0)
                    {
                        dBalanceTotal = dDBTotal;
                        // The leading "" fills the Group column, which comes first in this view's
                        // SELECT.
                        dt.Rows.Add("", BALANCE_DIFF_STRING, 0, dBalanceDiff);
                    }
                    else
                    {
                        dBalanceTotal = dCRTotal;
                        // In this debit-side variant the empty Group still comes first, followed
                        // by the name and the absolute difference.
                        dt.Rows.Add("", BALANCE_DIFF_STRING, Math.Abs(dBalanceDiff), 0);
                    }
                }
                else
                    dBalanceTotal = dDBTotal;
            }

            // The table has six columns: Group, Particulars, Debit, Credit, Balance and DrCr.
            // Group labels are still repeated at this point; LoadTrialBalanceByGroupWithLedger
            // blanks them afterwards.
            return dt;
        }

        #endregion InnerDB Methods

        #region Data Grid View Load
        /// <summary>
        /// Loads the top level for the selected view, shows the view selector again, and reselects
        /// the name the user last drilled into, so coming back up keeps their place.
        /// </summary>
        private void LoadTrialBalance()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;                

                // Drill-down loads hide the selector and change the title, so both are restored
                // here.
                cmbTrialView.Visible = true;
                lblView.Visible = true;
                lblTitle.Text = "Trial Balance     as on";

                // -1 means no view matched, and no reselection is tried.
                int iTargetRow = -1;
                string sLastParam = "No Last Param";
                string sHashKey;

                if (cmbTrialView.SelectedItem.ToString() == "Ledger Group")
                {
                    LoadTrialBalanceByLedgerGroup();

                    iTargetRow = 0;// since the drill down is from group to ledgers
                    // The top level looks up the name stored by the level below it. The three
                    // grouped views share one key, so after switching view the search uses a name
                    // stored under another view.
                    sHashKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                    if (dicDrillPhaseParam.ContainsKey(sHashKey))
                        sLastParam = dicDrillPhaseParam[sHashKey];
                }
                else if (cmbTrialView.SelectedItem.ToString() == "Ledger Nature")
                {
                    LoadTrialBalanceByLedgerNature();

                    iTargetRow = 0;// since the drill down is from nature to ledgers
                    sHashKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                    if (dicDrillPhaseParam.ContainsKey(sHashKey))
                        sLastParam = dicDrillPhaseParam[sHashKey];
                }
                else if (cmbTrialView.SelectedItem.ToString() == "Ledger Type")
                {
                    LoadTrialBalanceByLedgerType();

                    iTargetRow = 0;// since the drill down is from type to ledgers
                    sHashKey = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                    if (dicDrillPhaseParam.ContainsKey(sHashKey))
                        sLastParam = dicDrillPhaseParam[sHashKey];
                }
                else if (cmbTrialView.SelectedItem.ToString() == "Group with Ledger")
                {
                    LoadTrialBalanceByGroupWithLedger();
                    iTargetRow = 1; //since drill down from group with ledger will go directly to vouchers of a ledger
                    sHashKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";

                    if (dicDrillPhaseParam.ContainsKey(sHashKey))
                        sLastParam = dicDrillPhaseParam[sHashKey];
                }
                else if (cmbTrialView.SelectedItem.ToString() == "Ledger")
                {
                    LoadTrialBalanceByLedger();

                    iTargetRow = 0;// since the drill down is from ledger to vouchers
                    // Vouchers@LEDGER_NAME is shared with Group with Ledger, so either view
                    // reselects the ledger last opened at the voucher level.
                    sHashKey = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                    if (dicDrillPhaseParam.ContainsKey(sHashKey))
                        sLastParam = dicDrillPhaseParam[sHashKey];
                }

                // iTargetRow is the grid column that is searched for the value last drilled into.
                // Group with Ledger searches column 1 because ledger names sit there. The "No Last
                // Param" sentinel means nothing has been drilled yet, so the selection is left
                // alone.
                if (iTargetRow >= 0 && sLastParam != "No Last Param")
                    DGVUtil.SetSelectedDGVRow(dgvResult, sLastParam, iTargetRow);
            }
            catch (DBLibWarning exWrg)
            {
                // Load failures take the same path as in Form_Load: a message, a log entry, and
                // the controls disabled.
                Msg.ShowError(exWrg.Message);
                Program.LogEvent(exWrg.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (DBLibSqlException exSql)
            {
                Msg.ShowError(exSql.Message);
                Program.LogEvent(exSql.InnerException.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (Exception exGen)
            {
                Msg.ShowError(exGen.Message);

                StringBuilder sbuilder = new StringBuilder(exGen.Message);
                if (exGen.InnerException != null)
                {
                    sbuilder.AppendLine();
                    sbuilder.AppendLine(exGen.InnerException.Message);
                }
                Program.LogEvent(sbuilder.ToString(), REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Binds the Ledger Group table to dgvResult and a one-row total to dgvSummary, and marks
        /// the form as being at the top level.
        /// </summary>
        private void LoadTrialBalanceByLedgerGroup()
        {
            bool bolBalanceDifferentPresent;
            double dBalanceTotal;
            DataTable dt = GetDTTrialBalanceByLedgerGroup(out dBalanceTotal, out bolBalanceDifferentPresent);
            // Column 4 is DrCr. It is given a blank header to match the [ ] alias used by the
            // drill-down queries. The report path reads the table before this rename, so it still
            // sees "DrCr".
            dt.Columns[4].ColumnName = " ";

            // The phase is set only after the query has returned. If
            // GetDTTrialBalanceByLedgerGroup throws, the phase stays as it was and
            // LoadTrialBalance's catch handles the error.
            currentPhase = DrillPhase.TrialBalance;

            // Clone copies the columns without rows, so the summary shares the blank DrCr header
            // set just above.
            DataTable dtSumm = dt.Clone();
            DataRow drSumm = dtSumm.NewRow();
            // Both sides show dBalanceTotal, because the difference row has already evened them
            // out. An empty result leaves both at 0.
            drSumm["Debit"] = dBalanceTotal.ToString();
            drSumm["Credit"] = dBalanceTotal.ToString();
            // The other cells stay empty, so the summary shows only the two totals.
            dtSumm.Rows.Add(drSumm);

            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            // Header clicks cannot re-sort the rows, so the query's order holds. The trailing
            // difference row and the blanked group labels rely on that order.
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            // DGVUtil sizes its columns with 160 as the minimum. Column 0 gets at least 200 pixels
            // and fills the width left over.
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The summary is cloned from the main table, so both grids have the same columns and
            // SyncColumnWidth can pair them by index.
            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            // This runs after both grids are bound. Before that their column counts differ, and
            // SyncColumnWidth would do nothing.
            SyncColumnWidth(dgvResult, dgvSummary);
        }

        /// <summary>
        /// Nature counterpart of LoadTrialBalanceByLedgerGroup, with the same summary and grid
        /// setup.
        /// </summary>
        private void LoadTrialBalanceByLedgerNature()
        {
            bool bolBalanceDifferentPresent;
            double dBalanceTotal;
            DataTable dt = GetDTTrialBalanceByLedgerNature(out dBalanceTotal, out bolBalanceDifferentPresent);
            // DrCr is the fifth column here too, so index 4 gets the blank header.
            dt.Columns[4].ColumnName = " ";

            currentPhase = DrillPhase.TrialBalance;

            DataTable dtSumm = dt.Clone();
            DataRow drSumm = dtSumm.NewRow();
            drSumm["Debit"] = dBalanceTotal.ToString();
            drSumm["Credit"] = dBalanceTotal.ToString();
            dtSumm.Rows.Add(drSumm);

            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            SyncColumnWidth(dgvResult, dgvSummary);
        }

        /// <summary>
        /// Type counterpart of LoadTrialBalanceByLedgerGroup, with the same summary and grid setup.
        /// </summary>
        private void LoadTrialBalanceByLedgerType()
        {
            bool bolBalanceDifferentPresent;
            double dBalanceTotal;
            DataTable dt = GetDTTrialBalanceByLedgerType(out dBalanceTotal, out bolBalanceDifferentPresent);
            dt.Columns[4].ColumnName = " ";

            currentPhase = DrillPhase.TrialBalance;

            DataTable dtSumm = dt.Clone();
            DataRow drSumm = dtSumm.NewRow();
            drSumm["Debit"] = dBalanceTotal.ToString();
            drSumm["Credit"] = dBalanceTotal.ToString();
            dtSumm.Rows.Add(drSumm);

            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);        
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            SyncColumnWidth(dgvResult, dgvSummary);
        }

        /// <summary>
        /// Ledger counterpart of LoadTrialBalanceByLedgerGroup; its table also has DrCr at index 4.
        /// </summary>
        private void LoadTrialBalanceByLedger()
        {
            bool bolBalanceDifferentPresent;
            double dBalanceTotal;
            DataTable dt = GetDTTrialBalanceByLedger(out dBalanceTotal, out bolBalanceDifferentPresent);
            dt.Columns[4].ColumnName = " ";

            currentPhase = DrillPhase.TrialBalance;

            DataTable dtSumm = dt.Clone();
            DataRow drSumm = dtSumm.NewRow();
            drSumm["Debit"] = dBalanceTotal.ToString();
            drSumm["Credit"] = dBalanceTotal.ToString();
            dtSumm.Rows.Add(drSumm);

            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);        
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            SyncColumnWidth(dgvResult, dgvSummary);
        }

        /// <summary>
        /// Binds the Group with Ledger table after blanking repeated group labels. Particulars, in
        /// column 1, is the column that fills the grid.
        /// </summary>
        private void LoadTrialBalanceByGroupWithLedger()
        {
            bool bolBalanceDifferentPresent;
            double dBalanceTotal;
            DataTable dt = this.GetDTTrialBalanceByGroupWithLedger(out dBalanceTotal, out bolBalanceDifferentPresent);

            // Repeated group names are blanked so that each group label appears once. This depends
            // on ORDER BY [Group] keeping a group's rows adjacent. The sentinel never equals a
            // real name, so the first row keeps its label. For example, A, A, B becomes A, "", B.
            if (dt.Rows.Count > 0)
            {
                // The count is read once; the loop only changes cell values, so the row count
                // stays fixed.
                int iLastCounter = dt.Rows.Count;
                string sCurrentGroup;
                string sNextGroup = "___________";

                for (int iCount = 0; iCount < iLastCounter; iCount++)
                {
                    // Column 0 holds Group. sNextGroup keeps the last label that was kept, so a
                    // blanked row never resets it.
                    sCurrentGroup = dt.Rows[iCount][0].ToString();
                    if (sCurrentGroup == sNextGroup)
                        dt.Rows[iCount][0] = "";
                    else
                        sNextGroup = dt.Rows[iCount][0].ToString();
                }
            }
            // In this view Group comes first, so DrCr is column 5.
            dt.Columns[5].ColumnName = " ";

            currentPhase = DrillPhase.TrialBalance;

            DataTable dtSumm = dt.Clone();
            DataRow drSumm = dtSumm.NewRow();
            drSumm["Debit"] = dBalanceTotal.ToString();
            drSumm["Credit"] = dBalanceTotal.ToString();
            dtSumm.Rows.Add(drSumm);

            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);        
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            dgvResult.Columns[0].MinimumWidth = 200;
            // Both text columns get at least 200 pixels; Particulars, not Group, takes the spare
            // width.
            dgvResult.Columns[1].MinimumWidth = 200;
            dgvResult.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            SyncColumnWidth(dgvResult, dgvSummary);
        }

        /// <summary>
        /// Loads the ledgers of one group with their balances as on the date. It stores the group
        /// as the LedgerBalance filter and reselects the ledger last opened at the voucher level.
        /// </summary>
        private void LoadLedgerBalancesByLedgerGroup(string sGroupName)
        {
            // The difference row and empty cells, such as blanked group labels, do not drill down.
            // The phase stays as it was.
            if (sGroupName.Length == 0 || sGroupName == BALANCE_DIFF_STRING) return;

            string query = "";
            // Stock is added only when the drilled group is the one that holds it.
            bool bolIncludeStock = false;

            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // With auto valuation, opening stock is reported under the literal 'Current
                // Assets' in the trial-balance query, so that name must match here. Without it,
                // the stock ledger's own group decides. ltiStockLedger is set only when the
                // connection opened at load.
                if (sGroupName == "Current Assets")//stock group is in current assets
                    bolIncludeStock = true;
            }
            else
            {
                // ltiStockLedger is compared by group name here. The nature and type drill-downs
                // compare its nature and its type name instead.
                if (sGroupName == ltiStockLedger.sGroupName)
                    bolIncludeStock = true;
            }

            // The outer query moves negative amounts to the opposite side. For example, Debit -20
            // and Credit 5 become Debit 0 and Credit 25. Only the group drill-down does this; the
            // nature and type versions show raw sums.
            query = "SELECT Particulars, (CASE WHEN Debit > 0 THEN Debit ELSE 0 END) + (CASE WHEN Credit < 0 THEN ABS(Credit) ELSE 0 END) AS Debit, " +
            "                (CASE WHEN Debit < 0 THEN ABS(Debit) ELSE 0 END) + (CASE WHEN Credit > 0 THEN Credit ELSE 0 END) AS Credit, " +
            "                 Balance, [ ] FROM\r\n" +
            "(" +
            " SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
            " ( \r\n" +
            "  SELECT vLedgerName AS Particulars, \r\n" +
            "         SUM(dDRAmount) AS Debit, \r\n" +
            "         SUM(dCRAmount) AS Credit \r\n" +
            "  FROM   \r\n" +
            "  (\r\n" +
            "	   SELECT vLedgerName, \r\n" +
            "	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, \r\n" +
            "	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount \r\n" +
            "    FROM   VW_LedgerTransaction AS LT \r\n" +
            "    WHERE  (vGroupName = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) \r\n" +
            "    GROUP BY vLedgerName, vDrCr\r\n" +
            (
                bolIncludeStock
                    ? "    UNION \r\n" +
                      (
                        CachedCompanySetting.Default.AutoStockValuationEnabled
                            ? "SELECT N'Opening Stock' AS vLedgerName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount \r\n" +
                              " FROM   Items \r\n" +
                              "WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) \r\n"
                            : "SELECT vLedgerName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction \r\n" +
                              "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) \r\n" +
                              "GROUP BY vLedgerName \r\n"
                      )
                :
                    ""
            ) +
            "  ) AS LTRN \r\n" +
            "  GROUP BY vLedgerName \r\n" +
            ") TOP_TABLE \r\n" +
            (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
            ") AA \r\n" +
            "ORDER BY Particulars";

            // Balance and the [ ] label are computed in the inner level before the swap. In the
            // example above Balance is 25 and the label is Cr, which matches the swapped sides.
            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(query);
            // Names are sent as at most 50 characters.
            cmdSQL.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sGroupName;
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            // The result has the same five columns as the top level, with the Dr/Cr column already
            // aliased [ ] in SQL.
            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            double dDBTotal = 0;
            double dCRTotal = 0;
            // The summary is cloned before the row check, so it keeps the grid's columns even when
            // it stays empty.
            DataTable dtSumm = dt.Clone();
            if (dt.Rows.Count > 0)
            {
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Debit)", "")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Credit)", "")), 2);

                double dBalanceDiff = dDBTotal - dCRTotal;
                // Dr 1200.00 and Cr 1500.00 give -300.00, so the summary shows Balance 300.00 and
                // Cr.
                string sCBStatus = dBalanceDiff >= 0 ? "Dr" : "Cr";

                // The drill-down summary keeps the two totals separate, with no balancing row. An
                // empty result leaves the summary with no rows.
                dtSumm.Rows.Add("Balance", dDBTotal, dCRTotal, Math.Abs(dBalanceDiff), sCBStatus);
            }

            // The phase changes only after the query has succeeded, so a failed drill-down leaves
            // the previous level's phase in place.
            currentPhase = DrillPhase.LedgerBalance;
            // The filter is stored so that DrillUp from vouchers and a Refresh can rebuild this
            // level.
            query = currentPhase.ToString() + "@FILTER";
            // An existing entry is overwritten rather than added twice, because Add would throw on
            // a duplicate key.
            if (dicDrillPhaseParam.ContainsKey(query))
                dicDrillPhaseParam[query] = sGroupName;
            else
                dicDrillPhaseParam.Add(query, sGroupName);
            
            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            SyncColumnWidth(dgvResult, dgvSummary);

            // The row whose ledger was last opened in the voucher view is reselected. With a
            // single row there is nothing to choose.
            if (dgvResult.Rows.Count > 1)
            {
                query = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";//next drill down will show vouchers
                if (dicDrillPhaseParam.ContainsKey(query))
                {
                    // The stored ledger name is searched in column 0, where this level shows
                    // ledger names.
                    query = dicDrillPhaseParam[query];
                    DGVUtil.SetSelectedDGVRow(dgvResult, query, 0);
                }
            }

            lblTitle.Text = "Ledger Balances for the group, " + sGroupName + "     upto";
            // Hiding the view selector keeps SelectedItem fixed below the top level. DrillUp and
            // RefreshCurrentPhase read it to choose which loader to call.
            cmbTrialView.Visible = false;
            lblView.Visible = false;
        }

        /// <summary>
        /// Loads the ledgers of one ledger nature with their raw debit and credit sums. It stores
        /// the nature as the LedgerBalance filter and reselects the last voucher ledger.
        /// </summary>
        private void LoadLedgerBalancesByLedgerNature(string sLedgerNature)
        {
            if (sLedgerNature.Length == 0 || sLedgerNature == BALANCE_DIFF_STRING) return;

            string query = "";
            bool bolIncludeStock = false;

            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                if (sLedgerNature == "Current Assets")//stock group is in current assets
                    bolIncludeStock = true;
            }
            else
            {
                // Without auto valuation, stock is added when the drilled nature equals the stock
                // ledger's nature.
                if (sLedgerNature == ltiStockLedger.sLedgerNature)
                    bolIncludeStock = true;
            }

            // When @FILTER is 'Stock', the first part returns nothing because of the "<> 'Stock'"
            // test. Stock then comes only from the UNION, when bolIncludeStock is set.
            query =
            "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
            "( \r\n" +
            "  SELECT vLedgerName AS Particulars, \r\n" +
            "         SUM(dDRAmount) AS Debit, \r\n" +
            "         SUM(dCRAmount) AS Credit \r\n" +
            "  FROM   \r\n" +
            "  (\r\n" +
            "	   SELECT vLedgerName, \r\n" +
            "	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, \r\n" +
            "	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount \r\n" +
            "    FROM   VW_LedgerTransaction AS LT \r\n" +
            "    WHERE  (vLedgerNature = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) \r\n" +
            "    GROUP BY vLedgerName, vDrCr\r\n" +
            (
                bolIncludeStock
                    ? "    UNION \r\n" +
                      (
                        CachedCompanySetting.Default.AutoStockValuationEnabled
                            ? "SELECT N'Opening Stock' AS vLedgerName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount \r\n" +
                              " FROM   Items \r\n" +
                              "WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) \r\n"
                            : "SELECT vLedgerName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction \r\n" +
                              "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) \r\n" +
                              "GROUP BY vLedgerName \r\n"
                      )
                :
                    ""
            ) +
            "  ) AS LTRN \r\n" +
            "  GROUP BY vLedgerName \r\n" +
            ") TOP_TABLE \r\n" +
            (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
            "ORDER BY Particulars";

            // Unlike the group drill-down there is no outer level here, so a negative sum stays on
            // its own side.
            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(query);
            cmdSQL.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerNature;
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            double dDBTotal = 0;
            double dCRTotal = 0;
            DataTable dtSumm = dt.Clone();
            if (dt.Rows.Count > 0)
            {
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Debit)", "")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Credit)", "")), 2);

                double dBalanceDiff = dDBTotal - dCRTotal;
                string sCBStatus = dBalanceDiff >= 0 ? "Dr" : "Cr";

                // Same summary rule as the group drill-down: separate totals, with the net balance
                // and its side.
                dtSumm.Rows.Add("Balance", dDBTotal, dCRTotal, Math.Abs(dBalanceDiff), sCBStatus);
            }

            currentPhase = DrillPhase.LedgerBalance;
            query = currentPhase.ToString() + "@FILTER";
            if (dicDrillPhaseParam.ContainsKey(query))
                dicDrillPhaseParam[query] = sLedgerNature;
            else
                dicDrillPhaseParam.Add(query, sLedgerNature);
            
            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            SyncColumnWidth(dgvResult, dgvSummary);

            // Same reselection of the last voucher ledger as in the group drill-down.
            if (dgvResult.Rows.Count > 1)
            {
                query = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";//next drill down will show vouchers
                if (dicDrillPhaseParam.ContainsKey(query))
                {
                    query = dicDrillPhaseParam[query];
                    DGVUtil.SetSelectedDGVRow(dgvResult, query, 0);
                }
            }

            lblTitle.Text = "Ledger Balances for the group, " + sLedgerNature + "     upto";
            cmbTrialView.Visible = false;
            lblView.Visible = false;
        }

        /// <summary>
        /// Loads the ledgers of one ledger type, filtered on vTypeName, and otherwise follows the
        /// nature drill-down step for step.
        /// </summary>
        private void LoadLedgerBalancesByLedgerType(string sLedgerType)
        {
            if (sLedgerType.Length == 0 || sLedgerType == BALANCE_DIFF_STRING) return;

            string query = "";
            bool bolIncludeStock = false;

            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // This literal must match the label in the type-view query, which is 'Current
                // Asset' with no s. The group and nature views use 'Current Assets' instead. A
                // mismatch would drop opening stock from the drill-down.
                if (sLedgerType == "Current Asset")//stock group is in current assets
                    bolIncludeStock = true;
            }
            else
            {
                // Without auto valuation, stock is added when the drilled type equals the stock
                // ledger's type name.
                if (sLedgerType == ltiStockLedger.sTypeName)
                    bolIncludeStock = true;
            }

            query =
            "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
            "( \r\n" +
            "  SELECT vLedgerName AS Particulars, \r\n" +
            "         SUM(dDRAmount) AS Debit, \r\n" +
            "         SUM(dCRAmount) AS Credit \r\n" +
            "  FROM   \r\n" +
            "  (\r\n" +
            "	   SELECT vLedgerName, \r\n" +
            "	          CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END AS dDRAmount, \r\n" +
            "	          CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END AS dCRAmount \r\n" +
            "    FROM   VW_LedgerTransaction AS LT \r\n" +
            "    WHERE  (vTypeName = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) \r\n" +
            "    GROUP BY vLedgerName, vDrCr\r\n" +
            (
                bolIncludeStock
                    ? "    UNION \r\n" +
                      (
                        CachedCompanySetting.Default.AutoStockValuationEnabled
                            ? "SELECT N'Opening Stock' AS vLedgerName, ISNULL(SUM(dOpeningQty * dOpeningRate), 0) AS dDRAmount, 0 AS dCRAmount \r\n" +
                              " FROM   Items \r\n" +
                              "WHERE  (bolStockable = 1) AND (dOpeningQty > 0) AND (dOpeningRate > 0) \r\n"
                            : "SELECT vLedgerName, ISNULL(SUM(dTranAmount), 0) AS dDRAmount, 0 AS dCRAmount FROM VW_LedgerTransaction \r\n" +
                              "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) \r\n" +
                              "GROUP BY vLedgerName \r\n"
                      )
                :
                    ""
            ) +
            "  ) AS LTRN \r\n" +
            "  GROUP BY vLedgerName \r\n" +
            ") TOP_TABLE \r\n" +
            (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
            "ORDER BY Particulars";

            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(query);
            cmdSQL.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerType;
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            double dDBTotal = 0;
            double dCRTotal = 0;
            DataTable dtSumm = dt.Clone();
            if (dt.Rows.Count > 0)
            {
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Debit)", "")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Credit)", "")), 2);

                double dBalanceDiff = dDBTotal - dCRTotal;
                string sCBStatus = dBalanceDiff >= 0 ? "Dr" : "Cr";

                dtSumm.Rows.Add("Balance", dDBTotal, dCRTotal, Math.Abs(dBalanceDiff), sCBStatus);
            }

            currentPhase = DrillPhase.LedgerBalance;
            query = currentPhase.ToString() + "@FILTER";
            if (dicDrillPhaseParam.ContainsKey(query))
                dicDrillPhaseParam[query] = sLedgerType;
            else
                dicDrillPhaseParam.Add(query, sLedgerType);

            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            SyncColumnWidth(dgvResult, dgvSummary);

            if (dgvResult.Rows.Count > 1)
            {
                query = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";//next drill down will show vouchers
                if (dicDrillPhaseParam.ContainsKey(query))
                {
                    query = dicDrillPhaseParam[query];
                    DGVUtil.SetSelectedDGVRow(dgvResult, query, 0);
                }
            }

            lblTitle.Text = "Ledger Balances for the group, " + sLedgerType + "     upto";
            cmbTrialView.Visible = false;
            lblView.Visible = false;
        }

        /// <summary>
        /// Loads every transaction of one ledger up to the date, with the other ledger of each
        /// entry as Particulars. It stores the ledger for Refresh and for reselection, and makes
        /// this the Vouchers level.
        /// </summary>
        private void LoadLedgerVouchers(string sLedgerName)
        {
            // && binds tighter than ||, so 'Opening Stock' is skipped only when auto stock
            // valuation is on. In that mode the row comes from Items and no ledger has that name.
            // An empty name and the difference row never drill down in either mode.
            if (sLedgerName.Length == 0 || sLedgerName == BALANCE_DIFF_STRING || CachedCompanySetting.Default.AutoStockValuationEnabled && sLedgerName == "Opening Stock") 
                return;

            string query = "";
            // Eight columns come back: opposite ledger, date, transaction type, shown document
            // number, narration, amount, Dr/Cr and the document reference ID. This query has no
            // stock-nature filter, and Suppress Zeros here drops single zero-amount transactions
            // rather than zero balances.
            query =
            "SELECT vOppLedgerName Particulars, " +
            "       dteTranDate AS [Date], " +
            "       vDocType AS [Tran-Type], " +
            "       iShowDocID AS [Doc. No.], " +
            "       vTranDescription AS Narration, " +
            "       dTranAmount AS Amount, " +
            "       vDrCr AS DrCr, " +
            "       iDocIDRef AS ID " +
            "FROM   VW_LedgerTransaction " +
            "WHERE  (vLedgerName = @LEDGER_NAME) AND ((dteTranDate IS NULL) OR (dteTranDate < @TRIAL_DATE)) " + (chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
            "ORDER BY dteTranDate";

            // ORDER BY dteTranDate puts undated rows first, because SQL Server sorts NULL lowest
            // in ascending order.
            System.Data.SqlClient.SqlCommand cmdSQL = new SqlCommand(query);
            cmdSQL.Parameters.Add("@LEDGER_NAME", SqlDbType.NVarChar, 50).Value = sLedgerName;
            cmdSQL.Parameters.Add("@TRIAL_DATE", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdSQL, true);

            double dDBTotal = 0;
            double dCRTotal = 0;
            // Cloned before the row check, so an empty ledger still gets a summary grid with the
            // same eight columns and no rows.
            DataTable dtSumm = dt.Clone();
            if (dt.Rows.Count > 0)
            {
                // Every row that is not marked 'Dr' is counted as credit. Totals are rounded to 2
                // places before subtracting. For example, Dr 500.00 and Cr 650.00 give a balance
                // of 150.00 Cr.
                dDBTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Amount)", "DrCr = 'Dr'")), 2);
                dCRTotal = Math.Round(MyCore.GetDouble(dt.Compute("SUM(Amount)", "DrCr <> 'Dr'")), 2);

                double dBalanceDiff = dDBTotal - dCRTotal;
                string sCBStatus = dBalanceDiff >= 0 ? "Dr" : "Cr";

                // The values are positional over the eight voucher columns. The balance goes under
                // Amount and its Dr/Cr under the renamed column.
                dtSumm.Rows.Add("Balance", null, null, null, null, Math.Abs(dBalanceDiff), sCBStatus, null);
            }

            // At this level DrillDown opens documents instead of loading another table.
            currentPhase = DrillPhase.Vouchers;
            // The ledger is stored so that Refresh can reload it, and so that returning to the
            // balances can reselect it.
            query = currentPhase.ToString() + "@LEDGER_NAME";
            if (dicDrillPhaseParam.ContainsKey(query))
                dicDrillPhaseParam[query] = sLedgerName;
            else
                dicDrillPhaseParam.Add(query, sLedgerName);
            
            // This must come after the Compute calls above, because their filters name the "DrCr"
            // column. Once the column is renamed to " ", those expressions would fail.
            dt.Columns[6].ColumnName = " ";

            // data loaded thus change state
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.DataSource = dt;
            dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            DGVUtil.SetDoubleColumnMinWidth(dgvResult, 160);
            // Column 3 is Doc. No. It is zero-padded to six digits, so 42 shows as 000042.
            dgvResult.Columns[3].DefaultCellStyle.Format = "000000";
            // Narration takes the spare width. It is looked up by name, which the rename above
            // leaves untouched.
            dgvResult.Columns["Narration"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgvSummary.DataSource = null;
            dgvSummary.Columns.Clear();
            dgvSummary.DataSource = dtSumm;
            DGVUtil.AlignFormatNumericColumn(dgvSummary);

            SyncColumnWidth(dgvResult, dgvSummary);

            lblTitle.Text = "Vouchers for the ledger, " + sLedgerName + "     upto";
            cmbTrialView.Visible = false;
            lblView.Visible = false;
        }
        #endregion 

        #region Load All
        /// <summary>
        /// Moves one level down from the selected row. At the top level the view decides whether a
        /// group, nature or type opens its ledgers or a ledger opens its vouchers; from ledger
        /// balances a ledger opens its vouchers; from vouchers the document opens in its dialog.
        /// </summary>
        private void DrillDown()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Nothing runs without a selected row, and the phase and close alert stay
                // unchanged.
                if (dgvResult.SelectedRows.Count <= 0) return;

                string sTargetName;
                if (currentPhase == DrillPhase.TrialBalance)
                {
                    // At the top level the view selector decides which loader runs and which
                    // column holds the name.
                    sTargetName = cmbTrialView.SelectedItem.ToString();
                    if (sTargetName == "Ledger Group")
                    {
                        // A blanked cell or the difference row passes its text on, and the loader
                        // returns without changing level.
                        sTargetName = dgvResult.SelectedRows[0].Cells[0].Value.ToString();
                        LoadLedgerBalancesByLedgerGroup(sTargetName);
                    }
                    else if(sTargetName == "Ledger Nature")
                    {
                        sTargetName = dgvResult.SelectedRows[0].Cells[0].Value.ToString();
                        LoadLedgerBalancesByLedgerNature(sTargetName);
                    }
                    else if (sTargetName == "Ledger Type")
                    {
                        sTargetName = dgvResult.SelectedRows[0].Cells[0].Value.ToString();
                        LoadLedgerBalancesByLedgerType(sTargetName);
                    }
                    else if (sTargetName == "Group with Ledger")
                    {
                        // In this view column 0 holds the blanked group, so the ledger name is
                        // read from column 1.
                        sTargetName = dgvResult.SelectedRows[0].Cells[1].Value.ToString();
                        LoadLedgerVouchers(sTargetName);
                    }
                    else if (sTargetName == "Ledger")
                    {
                        sTargetName = dgvResult.SelectedRows[0].Cells[0].Value.ToString();
                        // In the Ledger view the name is in column 0, and vouchers load directly,
                        // with no ledger-balance level in between.
                        LoadLedgerVouchers(sTargetName);
                    }
                }
                else if (currentPhase == DrillPhase.LedgerBalance)
                {
                    // Ledger balances show the ledger name in column 0 for all three grouped
                    // views.
                    sTargetName = dgvResult.SelectedRows[0].Cells[0].Value.ToString();
                    LoadLedgerVouchers(sTargetName);
                }
                else if (currentPhase == DrillPhase.Vouchers)
                {
                    long lngDocID = 0;
                    // The last column is the document ID and column 2 is the transaction type.
                    // Both depend on the column order in LoadLedgerVouchers. Blank, non-numeric or
                    // non-positive IDs open nothing.
                    sTargetName = (dgvResult[dgvResult.ColumnCount - 1 , dgvResult.SelectedRows[0].Index].Value ?? "").ToString();

                    if (long.TryParse(sTargetName, out lngDocID) && lngDocID > 0)
                    {
                        sTargetName = (dgvResult[2, dgvResult.SelectedRows[0].Index].Value ?? "").ToString();

                        // The type text must equal a DocumentType member name exactly. Any other
                        // text opens nothing.
                        if (Enum.IsDefined(typeof(DocumentType), sTargetName))
                        {
                            // Parse cannot fail here, because IsDefined has just matched the name.
                            DocumentType dType = (DocumentType)Enum.Parse(typeof(DocumentType), sTargetName);
                            // The view reloads only when the document dialog returns OK.
                            if (LoadDocumentModally(lngDocID, dType))
                                RefreshCurrentPhase();
                        }
                    }
                }

                // This is reached only when a row was selected. After any drill-down, Escape at
                // the top level asks before closing.
                _bolAlertFormClose = true;
            }
            catch (DBLibWarning exWrg)
            {
                Msg.ShowError(exWrg.Message);
                Program.LogEvent(exWrg.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (DBLibSqlException exSql)
            {
                Msg.ShowError(exSql.Message);
                Program.LogEvent(exSql.InnerException.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (Exception exGen)
            {
                Msg.ShowError(exGen.Message);

                StringBuilder sbuilder = new StringBuilder(exGen.Message);
                if (exGen.InnerException != null)
                {
                    sbuilder.AppendLine();
                    sbuilder.AppendLine(exGen.InnerException.Message);
                }
                Program.LogEvent(sbuilder.ToString(), REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Moves one level up. At the top level it closes the form instead, asking first once any
        /// drill-down has run.
        /// </summary>
        private void DrillUp()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (currentPhase == DrillPhase.TrialBalance)
                {
                    // The form closes without a question if the user never drilled into anything.
                    if (!_bolAlertFormClose)
                        this.Close();
                    else if (Msg.AskQuestion("Are you sure to close this form?") == DialogResult.Yes)
                        this.Close();
                }
                else if (currentPhase == DrillPhase.LedgerBalance)
                {
                    // LoadTrialBalance reselects the group, nature or type that was drilled into.
                    this.LoadTrialBalance();
                }
                else if (currentPhase == DrillPhase.Vouchers)
                {
                    // "Group with Ledger" and "Ledger" go straight from the trial balance to
                    // vouchers, so going up from vouchers returns to the trial balance. The other
                    // views return to the ledger balances saved under LedgerBalance@FILTER.
                    string sTargetName = cmbTrialView.SelectedItem.ToString();
                    // Going up reloads the ledger balances for the stored filter, and that load
                    // reselects the ledger stored under Vouchers@LEDGER_NAME.
                    if (sTargetName == "Ledger Group")
                    {
                        sTargetName = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        // If no filter was ever stored, nothing reloads and the Vouchers level
                        // stays on screen.
                        if (dicDrillPhaseParam.ContainsKey(sTargetName))
                        {
                            sTargetName = dicDrillPhaseParam[sTargetName];
                            LoadLedgerBalancesByLedgerGroup(sTargetName);
                        }
                    }
                    else if(sTargetName == "Ledger Nature")
                    {
                        sTargetName = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sTargetName))
                        {
                            sTargetName = dicDrillPhaseParam[sTargetName];
                            LoadLedgerBalancesByLedgerNature(sTargetName);
                        }
                    }
                    else if (sTargetName == "Ledger Type")
                    {
                        sTargetName = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sTargetName))
                        {
                            sTargetName = dicDrillPhaseParam[sTargetName];
                            LoadLedgerBalancesByLedgerType(sTargetName);
                        }
                    }
                    else if(sTargetName == "Group with Ledger" || sTargetName == "Ledger")
                        this.LoadTrialBalance();
                }
            }
            catch (DBLibWarning exWrg)
            {
                Msg.ShowError(exWrg.Message);
                Program.LogEvent(exWrg.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (DBLibSqlException exSql)
            {
                Msg.ShowError(exSql.Message);
                Program.LogEvent(exSql.InnerException.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (Exception exGen)
            {
                Msg.ShowError(exGen.Message);

                StringBuilder sbuilder = new StringBuilder(exGen.Message);
                if (exGen.InnerException != null)
                {
                    sbuilder.AppendLine();
                    sbuilder.AppendLine(exGen.InnerException.Message);
                }
                Program.LogEvent(sbuilder.ToString(), REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the current level with the present date and Suppress Zeros setting, taking the
        /// name for the lower levels from dicDrillPhaseParam.
        /// </summary>
        private void RefreshCurrentPhase()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (currentPhase == DrillPhase.TrialBalance)
                {
                    this.LoadTrialBalance();
                }
                else
                {
                    string sTargetName = "";
                    if (currentPhase == DrillPhase.LedgerBalance)
                    {
                        sTargetName = currentPhase.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sTargetName))
                        {
                            sTargetName = dicDrillPhaseParam[sTargetName];
                            // Any view other than nature or type is treated as a group here. A
                            // LedgerBalance phase is only reached from the three grouped views.
                            string sView = cmbTrialView.SelectedItem.ToString();
                            if (sView == "Ledger Nature")
                                LoadLedgerBalancesByLedgerNature(sTargetName);
                            else if (sView == "Ledger Type")
                                LoadLedgerBalancesByLedgerType(sTargetName);
                            else
                                LoadLedgerBalancesByLedgerGroup(sTargetName);
                        }
                    }
                    else if (currentPhase == DrillPhase.Vouchers)
                    {
                        // A missing key leaves the grid as it is.
                        sTargetName = currentPhase.ToString() + "@LEDGER_NAME";
                        if (dicDrillPhaseParam.ContainsKey(sTargetName))
                        {
                            sTargetName = dicDrillPhaseParam[sTargetName];
                            LoadLedgerVouchers(sTargetName);
                        }
                    }
                }
            }
            catch (DBLibWarning exWrg)
            {
                Msg.ShowError(exWrg.Message);
                Program.LogEvent(exWrg.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (DBLibSqlException exSql)
            {
                Msg.ShowError(exSql.Message);
                Program.LogEvent(exSql.InnerException.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            catch (Exception exGen)
            {
                Msg.ShowError(exGen.Message);

                StringBuilder sbuilder = new StringBuilder(exGen.Message);
                if (exGen.InnerException != null)
                {
                    sbuilder.AppendLine();
                    sbuilder.AppendLine(exGen.InnerException.Message);
                }
                Program.LogEvent(sbuilder.ToString(), REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Load for Other Forms in modal

        /// <summary>
        /// Loads the selected document modally
        /// </summary>
        /// <param name="iActualDocID"></param>
        /// <param name="dcDocType"></param>
        /// <returns>true if new maintenance done</returns>
        private bool LoadDocumentModally(long iActualDocID, DocumentType dcDocType)
        {
            // Opens the dialog for the document type with the document ID and returns true only
            // when that dialog closes with OK. A missing privilege or an unlisted type returns
            // false.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Without the matching view privilege, no dialog opens and false is returned, so
                // nothing reloads.
                if (dcDocType == DocumentType.CashBook) //Cash Book Transactions
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDoc))
                    {
                        Transaction.CashBookDocument frmNew = new WELMERIO.Forms.Transaction.CashBookDocument(iActualDocID);
                        // ShowDialog blocks until the user closes the document, so the refresh in
                        // DrillDown runs afterwards.
                        return (frmNew.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.Purchase)//Purchase Invoice
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc))
                    {
                        Transaction.PurchaseDoc frmNew = new WELMERIO.Forms.Transaction.PurchaseDoc(iActualDocID);
                        return (frmNew.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.PurchaseReturn) //Purchase Return
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
                    {
                        Transaction.PurchaseReturnDoc frmNew = new WELMERIO.Forms.Transaction.PurchaseReturnDoc(iActualDocID);
                        return (frmNew.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.Sale)//Sale Invoice
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc))
                    {
                        Transaction.SaleDoc frmNew = new WELMERIO.Forms.Transaction.SaleDoc(iActualDocID);
                        return (frmNew.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.SaleReturn)//Sale Return
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc))
                    {
                        Transaction.SaleReturnDoc frmNew = new WELMERIO.Forms.Transaction.SaleReturnDoc(iActualDocID);
                        return (frmNew.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.JournalVoucher)//Journal
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
                    {
                        Transaction.JournalVoucher frmNew = new WELMERIO.Forms.Transaction.JournalVoucher(iActualDocID);
                        return (frmNew.ShowDialog() == DialogResult.OK);
                    }
                }
                else if (dcDocType == DocumentType.IssueVoucher)//Stock Issue
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDoc))
                    {
                        Transaction.StockIssueVoucher frmNew = new WELMERIO.Forms.Transaction.StockIssueVoucher(iActualDocID);
                        return (frmNew.ShowDialog() == DialogResult.OK);
                    }
                }
                
                // Document types not listed above open nothing.
                return false;
            }
            catch (DBLibWarning exWrg)
            {
                Msg.ShowError(exWrg.Message);
                Program.LogEvent(exWrg.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
                // Returning false keeps DrillDown from refreshing after a failure.
                return false;
            }
            catch (DBLibSqlException exSql)
            {
                Msg.ShowError(exSql.Message);
                Program.LogEvent(exSql.InnerException.Message, REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
                return false;
            }
            catch (Exception exGen)
            {
                Msg.ShowError(exGen.Message);

                StringBuilder sbuilder = new StringBuilder(exGen.Message);
                if (exGen.InnerException != null)
                {
                    sbuilder.AppendLine();
                    sbuilder.AppendLine(exGen.InnerException.Message);
                }
                Program.LogEvent(sbuilder.ToString(), REventType.iTError , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                tlpTop.Enabled = false;
                dgvResult.Enabled = false;
                chkSuppressZeros.Enabled = false;
                cmdShowReport.Enabled = false;
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region General Methods

        /// <summary>
        /// Applies the preference font to the form and a bold variant to the title labels, the date
        /// picker, the view selector and the summary grid, then sets the preference row colours.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fontDefault = PreferenceSetting.Default.DefaultFont;
            this.Font = fontDefault;

            Font fontBold = new Font(fontDefault, FontStyle.Bold);
            lblTopInfo.Font = fontBold;
            lblTitle.Font = fontBold;
            dtpDate.Font = fontBold;
            cmbTrialView.Font = fontBold;

            // dgvResult alternates two preference row colours; the summary uses the total-row
            // colour.
            dgvResult.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            dgvResult.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;

            dgvSummary.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVTotalRowColor;
            dgvSummary.DefaultCellStyle.ForeColor = SystemColors.ControlText;
            // The selection colours equal the normal ones, so selecting a summary cell changes
            // nothing visible.
            dgvSummary.DefaultCellStyle.SelectionBackColor = PreferenceSetting.Default.DGVTotalRowColor;
            dgvSummary.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            dgvSummary.Font = fontBold;
        }

        /// <summary>
        /// Column widths are paired by index, and each pair takes the wider of the two. Grids with
        /// different column counts are left unchanged.
        /// </summary>
        private void SyncColumnWidth(DataGridView dgvA, DataGridView dgvB)
        {
            int iCountA = dgvA.ColumnCount;
            int iCountB = dgvB.ColumnCount;
            if (iCountA != iCountB)
                return;

            // For example, widths 150 and 180 at the same index both become 180. When dgvA is
            // dgvResult, changing its width also raises dgvResult_ColumnWidthChanged, which copies
            // that width to dgvSummary.
            for (int iCount = 0; iCount < iCountA; iCount++)
            {
                if (dgvB.Columns[iCount].Width > dgvA.Columns[iCount].Width)
                    dgvA.Columns[iCount].Width = dgvB.Columns[iCount].Width;
                else
                    dgvB.Columns[iCount].Width = dgvA.Columns[iCount].Width;
            }
        }
        #endregion
    }
}
