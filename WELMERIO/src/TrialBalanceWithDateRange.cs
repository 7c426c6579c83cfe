/*
 * Computes a trial balance for an inclusive date range and shows it in two grids: one row per
 * ledger with opening, period and closing debit and credit amounts, and one totals row beneath.
 * Form_Load applies the style and restores the Suppress Zero setting, and Form_Shown or a checkbox
 * change calls LoadTrialData, which clears both grids and starts the background worker with the
 * checkbox state. DoWork builds a single T-SQL batch that fills a session temp table, nets the
 * opening amounts and derives the closing amounts, then totals the columns and may append a
 * difference row. It returns both tables in one DataSet. RunWorkerCompleted binds them on the UI
 * thread and lines up the column widths. The worker's IsBusy flag is the shared gate: while it is
 * set, new loads are dropped and closing is refused.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms.VisualStyles;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Trial balance for a fixed date range. The query runs in a background worker. The result grid
    /// shows one row per ledger plus an optional difference row, and the summary grid below shows
    /// the single totals row.
    /// </summary>
    public class TrialBalanceWithDateRange : FormExtended
    {
        /// <summary>
        /// Ledger-name text of the extra result row that DoWork appends when the rounded opening or
        /// closing totals do not balance.
        /// </summary>
        private const string BALANCE_DIFF_STRING = "D I F F E R E N C E  IN  T R I A L";

        private DateTime _dteStart;
        private DateTime _dteEnd;

        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSuppressZeros;
        private System.Windows.Forms.Label lblTopInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTop;
        private System.Windows.Forms.Label lblTitle;
        private WELMERIO.Controls.Extended.RDataGridView dgvResult;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDrillUp;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.ContextMenuStrip ctxmnuDGV;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private WELMERIO.Controls.Extended.RDataGridView dgvSummary;
        private WELMERIO.Controls.Extended.TabControlExtended tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Marquee bar, made visible by LoadTrialData and hidden in the finally block of
        /// RunWorkerCompleted.
        /// </summary>
        private System.Windows.Forms.ProgressBar progBar;
        /// <summary>
        /// IsBusy on this worker is the only guard against overlapping loads and against closing
        /// the form during a load.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwInitTrialBalance;

        /// <summary>
        /// Nothing checks the range here. If the start is after the end, no transaction can pass
        /// both period filters, so every period cell is 0.
        /// </summary>
        public TrialBalanceWithDateRange(DateTime dteStart, DateTime dteEnd)
        {
            InitializeComponent();

            // The range is fixed for the form's lifetime, and both ends of the period are
            // inclusive.
            _dteStart = dteStart;
            _dteEnd = dteEnd;
        }

        /// <summary>
        /// Order matters here: style and title first, then size and location, and last the stored
        /// checkbox state, whose change can start the first load.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();
            
            // dd/MM/yyyy is a custom format, so the day always comes first. The '/' is still
            // replaced by the current culture's date separator.
            this.lblTitle.Text = string.Format("Trial Balance from {0} to {1}", _dteStart.ToString("dd/MM/yyyy"), _dteEnd.ToString("dd/MM/yyyy"));

            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 100);
            this.Location = FormUtil.CenterParentLocation(this);

            // Setting Checked here fires CheckedChanged when the stored value differs from the
            // designer's unchecked state, which starts a load during Load. The call in Form_Shown
            // is then dropped by the busy guard in LoadTrialData if that load is still running.
            this.chkSuppressZeros.Checked = Convert.ToBoolean(RegHandler.GetAppSetting(this.Name, "SuppressZeros", true));
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Shown fires after the form is first painted, so the empty grids and the progress bar
            // are visible while the first query runs.
            this.LoadTrialData();
        }

        /// <summary>
        /// Also reached through Escape in the grid and the Close button, both of which call Close.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the worker runs, since RunWorkerCompleted binds this form's
            // grids when it finishes.
            if (this.bgwInitTrialBalance.IsBusy)
            {
                Msg.ShowWarning("Please wait until the background operation completes");
                e.Cancel = true;
                return;
            }

            // No and Cancel both keep the form open.
            if (Msg.AskQuestion("Are you sure to close the form?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saved in FormClosed, so a cancelled close stores nothing.
            FormUtil.SaveLastSizeNormalWindow(this);
            // Saved under the form's Name and the same key that Form_Load reads, where a missing
            // value defaults to true.
            RegHandler.SaveAppSetting(this.Name, "SuppressZeros", this.chkSuppressZeros.Checked);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Called from Form_Load and again on every ThemeChanged event, so each run overwrites all
        /// the fonts and colours set here.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font defaultFont = PreferenceSetting.Default.DefaultFont;
            this.Font = defaultFont;
            // A new bold Font is built from the preference font on each call, so it matches that
            // font's family and size.
            Font boldFont = new Font(defaultFont, FontStyle.Bold);
            this.lblTopInfo.Font = boldFont;
            this.lblTitle.Font = boldFont;

            this.dgvResult.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            this.dgvResult.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;

            this.dgvSummary.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVTotalRowColor;
            this.dgvSummary.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            // The selection colours match the normal colours, so selecting the totals row does not
            // change how it looks.
            this.dgvSummary.DefaultCellStyle.SelectionBackColor = PreferenceSetting.Default.DGVTotalRowColor;
            this.dgvSummary.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;

            // Set last so the whole totals row is bold, like the title and the top info label.
            this.dgvSummary.Font = boldFont;
        }

        /// <summary>
        /// Runs on the UI thread, called from Form_Shown and from chkSuppressZeros_CheckedChanged.
        /// </summary>
        private void LoadTrialData()
        {
            // A request made while a load runs is dropped, not queued.
            if (this.bgwInitTrialBalance.IsBusy)
            {
                return;
            }

            this.progBar.Visible = true;

            // Unbinding first removes the old figures while the new ones are computed. It also
            // leaves dgvSummary with fewer columns, which dgvResult_ColumnWidthChanged checks for.
            this.dgvResult.DataSource = null;
            this.dgvSummary.DataSource = null;
            // The checkbox state travels as the worker argument, so DoWork reads no control from
            // the worker thread.
            this.bgwInitTrialBalance.RunWorkerAsync(this.chkSuppressZeros.Checked);
        }

        /// <summary>
        /// Widens the narrower column of each pair, matched by index, so the summary lines up under
        /// the result. Does nothing when the column counts differ.
        /// </summary>
        private void SyncColumnWidth(DataGridView dgvA, DataGridView dgvB)
        {
            int colCountA = dgvA.ColumnCount;
            int colCountB = dgvB.ColumnCount;

            if (colCountA != colCountB)
            {
                return;
            }

            //Sync per Columns
            for (int iCol = 0; iCol < colCountA; iCol++)
            {
                // Each pair ends at the larger of the two widths. Example: result 160 and summary
                // 190 both become 190; result 200 and summary 120 both become 200.
                if (dgvB.Columns[iCol].Width > dgvA.Columns[iCol].Width)
                {
                    // When dgvA is dgvResult, this assignment also raises
                    // dgvResult_ColumnWidthChanged, which writes the same width back to
                    // dgvSummary.
                    dgvA.Columns[iCol].Width = dgvB.Columns[iCol].Width;
                }
                else
                {
                    dgvB.Columns[iCol].Width = dgvA.Columns[iCol].Width;
                }
            }
        }

        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so both the busy check and the Yes/No/Cancel confirmation
            // apply to this button.
            this.Close();
        }

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvResult_KeyDown(object sender, KeyEventArgs e)
        {
            //No Entering and Tabbing out with Enter and Tab
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                // SuppressKeyPress also sets Handled and stops the matching KeyPress event.
                e.SuppressKeyPress = true;
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through Close and so through the confirmation in Form_FormClosing.
                cmdClose_Click(this, new EventArgs());
                return;
            }
        }

        private void chkSuppressZeros_CheckedChanged(object sender, EventArgs e)
        {
            // A toggle reruns the whole query, because zero suppression happens in the SQL WHERE
            // clause, not by filtering the bound grid.
            this.LoadTrialData();
        }

        /// <summary>
        /// Wired to the notifier's ThemeChanged event; reapplies fonts and grid colours.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            // Only dgvResult is exported, difference row included. Both grids share ctxmnuDGV, so
            // this also runs when the menu is opened on dgvSummary.
            DGVUtil.ExportGridData(dgvResult);
        }

        /// <summary>
        /// The bounds check covers a summary grid that is unbound or has fewer columns, such as
        /// while it is cleared for a reload.
        /// </summary>
        private void dgvResult_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Indexes line up because dtSummary is a Clone of the result table, with the same
            // columns in the same order.
            int colIndex = e.Column.Index;
            if (colIndex < 0 || colIndex >= dgvSummary.ColumnCount)
            {
                return;
            }

            // Setting a dgvSummary width raises no further handler, since ColumnWidthChanged is
            // wired only on dgvResult.
            dgvSummary.Columns[colIndex].Width = e.Column.Width;
        }

        /// <summary>
        /// Runs on a worker thread and touches no control. It reads the argument, the two date
        /// fields and the company setting, and returns everything through e.Result.
        /// </summary>
        private void bgwInitTrialBalance_DoWork(object sender, DoWorkEventArgs e)
        {
            // Declared outside the try so the finally block can dispose it. It stays null if
            // construction throws.
            DBH d = null;

            try
            {
                // e.Argument is the checkbox value boxed by LoadTrialData.
                bool suppressZeros = Convert.ToBoolean(e.Argument);

                // The same instance serves the opening stock lookup and supplies the command's
                // connection and the filled table.
                d = new DBH(true);
                // All statements are sent as one batch, so the # table created at its start is
                // visible to every later statement.
                StringBuilder sbSql = new StringBuilder();

                //Code Block 1 (sbSql.AppendLine): Declaration part
                sbSql.AppendLine("SET NOCOUNT ON;");
                sbSql.AppendLine("");
                // SET NOCOUNT ON above keeps back the row-count messages of the inserts and
                // updates, so only the final SELECT comes back as data. The NOT NULL DEFAULT 0
                // columns matter because each UPDATE below uses an INNER JOIN and touches only
                // ledgers with matching transactions; the rest keep 0. The # table lives only in
                // this connection's session.
                sbSql.AppendLine("CREATE TABLE #TrialWithOpen");
                sbSql.AppendLine("(");
                sbSql.AppendLine("	vLedgerName nvarchar(50) NOT NULL,");
                sbSql.AppendLine("	dOpenDr float(53) NOT NULL DEFAULT 0,");
                sbSql.AppendLine("	dOpenCr float(53) NOT NULL DEFAULT 0,");
                sbSql.AppendLine("	dTranDr float(53) NOT NULL DEFAULT 0,");
                sbSql.AppendLine("	dTranCr float(53) NOT NULL DEFAULT 0,");
                sbSql.AppendLine("	dCloseDr float(53) NOT NULL DEFAULT 0,");
                sbSql.AppendLine("	dCloseCr float(53) NOT NULL DEFAULT 0,");
                sbSql.AppendLine("	iLedgerID bigint NOT NULL DEFAULT 0,");
                // dOpenDRMinusCr keeps the unrounded net opening, and dDrBalance keeps the rounded
                // closing net. The final SELECT returns neither.
                sbSql.AppendLine("	dOpenDRMinusCr float(53) NOT NULL DEFAULT 0,");
                sbSql.AppendLine("	dDrBalance float(53) NOT NULL DEFAULT 0,");
                sbSql.AppendLine(");");
                sbSql.AppendLine("");

                // Debtor and creditor ledgers are left out here and rolled up into single rows
                // with ids -1 and -2. With auto stock valuation on, Stock ledgers are left out too
                // and replaced by an opening stock row with id -3. These ids are the keys the
                // updates below use.
                sbSql.AppendLine("INSERT INTO #TrialWithOpen");
                sbSql.AppendLine("(vLedgerName,");
                sbSql.AppendLine(" iLedgerID");
                sbSql.AppendLine(")");
                sbSql.AppendLine("SELECT L.vLedgerName,");
                sbSql.AppendLine("        L.iLedgerID");
                sbSql.AppendLine("FROM GLedger AS L");
                sbSql.AppendLine("    INNER JOIN LedgerType AS T ON L.iLedgerTypeID = T.iLedgerTypeID");
                sbSql.AppendLine("WHERE(T.vLedgerNature <> N'Sundry Debtors')");
                sbSql.AppendLine("    AND (T.vLedgerNature <> N'Sundry Creditors')");
                // Every AutoStockValuationEnabled check in this method has to see the same value,
                // or the stock filters and the -3 row would disagree.
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    // This AND belongs to the first SELECT's WHERE only; the UNION ALL rows after
                    // it are not filtered. The -- remark ends at the line break that AppendLine
                    // adds, so the UNION ALL below it still runs.
                    sbSql.AppendLine("    AND (T.vLedgerNature <> N'Stock') --Remove Stock type check if valuation is on stock ledger");
                    sbSql.AppendLine("UNION ALL");
                    // Each rolled-up row gives a name and an id in the INSERT's column order; all
                    // of its amount columns start at their default of 0.
                    sbSql.AppendLine("SELECT N'O P E N I N G   S T O C K', -3");
                }
                sbSql.AppendLine("UNION ALL");
                sbSql.AppendLine("SELECT N'S U N D R Y   D E B T O R', -1");
                sbSql.AppendLine("UNION ALL");
                sbSql.AppendLine("SELECT N'S U N D R Y   C R E D I T O R', -2");
                sbSql.AppendLine("ORDER BY vLedgerName;");
                sbSql.AppendLine("");

                //Fill Opening Values
                sbSql.AppendLine("WITH ODR AS (");
                sbSql.AppendLine("SELECT iLedgerID,");
                // ISNULL turns a group whose amounts are all NULL into 0 instead of writing NULL
                // into a NOT NULL column.
                sbSql.AppendLine("       ISNULL(SUM(dTranAmount), 0) AS dAmount");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Dr')");
                // Opening takes every transaction dated before @START and also every undated one.
                // The period queries below compare the date with >= and <=, which never match
                // NULL, so undated transactions count in opening only.
                sbSql.AppendLine("     AND (dteTranDate IS NULL OR CONVERT(DATE, dteTranDate) < @START)");
                sbSql.AppendLine("     AND (vLedgerNature <> N'Sundry Debtors')");
                sbSql.AppendLine("     AND (vLedgerNature <> N'Sundry Creditors')");
                if(CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    sbSql.AppendLine("     AND (vLedgerNature <> N'Stock')");
                }
                sbSql.AppendLine("GROUP BY iLedgerID)");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dOpenDr = ODR.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN ODR ON #TrialWithOpen.iLedgerID = ODR.iLedgerID;");
                sbSql.AppendLine("");
                // Same as the debit block, for credit rows. The credit total of each ledger lands
                // in dOpenCr, ready to be netted against dOpenDr further down.
                sbSql.AppendLine("WITH OCR AS (");
                sbSql.AppendLine("SELECT iLedgerID,");
                sbSql.AppendLine("       ISNULL(SUM(dTranAmount), 0) AS dAmount");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Cr')");
                sbSql.AppendLine("     AND (dteTranDate IS NULL OR CONVERT(DATE, dteTranDate) < @START)");
                sbSql.AppendLine("     AND (vLedgerNature <> N'Sundry Debtors')");
                sbSql.AppendLine("     AND (vLedgerNature <> N'Sundry Creditors')");
                if(CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    sbSql.AppendLine("     AND (vLedgerNature <> N'Stock')");
                }
                sbSql.AppendLine("GROUP BY iLedgerID)");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dOpenCr = OCR.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN OCR ON #TrialWithOpen.iLedgerID = OCR.iLedgerID;");
                sbSql.AppendLine("");
                // With no GROUP BY, this aggregate returns exactly one row even when no debtor
                // transaction matches. ISNULL turns the empty sum into 0, and the constant -1
                // joins it to the debtor row.
                sbSql.AppendLine("WITH ODR AS (");
                sbSql.AppendLine("SELECT ISNULL(SUM(dTranAmount), 0) AS dAmount,");
                sbSql.AppendLine("       -1 AS iLedgerID");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Dr')");
                sbSql.AppendLine("     AND (dteTranDate IS NULL OR CONVERT(DATE, dteTranDate) < @START)");
                sbSql.AppendLine("     AND (vLedgerNature = N'Sundry Debtors'))");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dOpenDr = ODR.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN ODR ON #TrialWithOpen.iLedgerID = ODR.iLedgerID;");
                sbSql.AppendLine("");
                // Credit side of the debtor roll-up, again a single ungrouped row keyed to id -1.
                sbSql.AppendLine("WITH OCR AS (");
                sbSql.AppendLine("SELECT ISNULL(SUM(dTranAmount), 0) AS dAmount,");
                sbSql.AppendLine("       -1 AS iLedgerID");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Cr')");
                sbSql.AppendLine("     AND (dteTranDate IS NULL OR CONVERT(DATE, dteTranDate) < @START)");
                sbSql.AppendLine("     AND (vLedgerNature = N'Sundry Debtors'))");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dOpenCr = OCR.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN OCR ON #TrialWithOpen.iLedgerID = OCR.iLedgerID;");
                sbSql.AppendLine("");
                // The creditor roll-up repeats the debtor pattern with the constant id -2, for
                // debits here and credits in the next block.
                sbSql.AppendLine("WITH ODR AS (");
                sbSql.AppendLine("SELECT ISNULL(SUM(dTranAmount), 0) AS dAmount,");
                sbSql.AppendLine("       -2 AS iLedgerID");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Dr')");
                sbSql.AppendLine("     AND (dteTranDate IS NULL OR CONVERT(DATE, dteTranDate) < @START)");
                sbSql.AppendLine("     AND (vLedgerNature = N'Sundry Creditors'))");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dOpenDr = ODR.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN ODR ON #TrialWithOpen.iLedgerID = ODR.iLedgerID;");
                sbSql.AppendLine("");
                sbSql.AppendLine("WITH OCR AS (");
                sbSql.AppendLine("SELECT ISNULL(SUM(dTranAmount), 0) AS dAmount,");
                sbSql.AppendLine("       -2 AS iLedgerID");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Cr')");
                sbSql.AppendLine("     AND (dteTranDate IS NULL OR CONVERT(DATE, dteTranDate) < @START)");
                sbSql.AppendLine("     AND (vLedgerNature = N'Sundry Creditors'))");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dOpenCr = OCR.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN OCR ON #TrialWithOpen.iLedgerID = OCR.iLedgerID;");
                sbSql.AppendLine("");

                // Stays 0 when auto valuation is off, so @OPENSTOCK is then sent as 0 and no stock
                // UPDATE is appended.
                double stockOpenValBalance = 0;
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    // Called before the main command runs, with the same instance and on this
                    // worker thread.
                    stockOpenValBalance = FinalAccount.GetOpeningStockBalances(d);
                    // A positive stock balance goes to the opening debit of row -3 and a negative
                    // one to the opening credit; @OPENSTOCK carries the magnitude. A zero balance
                    // leaves the row at 0.
                    if (stockOpenValBalance > 0)
                    {
                        sbSql.AppendLine("UPDATE #TrialWithOpen");
                        sbSql.AppendLine("SET dOpenDr = @OPENSTOCK ");
                        sbSql.AppendLine("WHERE iLedgerID = -3;");
                    }
                    else if (stockOpenValBalance < 0)
                    {
                        sbSql.AppendLine("UPDATE #TrialWithOpen");
                        sbSql.AppendLine("SET dOpenCr = @OPENSTOCK ");
                        sbSql.AppendLine("WHERE iLedgerID = -3;");
                    }
                }

                sbSql.AppendLine("");
                //Fill Transaciton values
                sbSql.AppendLine("WITH DRT AS (");
                // One row per ledger with period transactions. Ledgers without any keep dTranDr at
                // 0, because the join below skips them.
                sbSql.AppendLine("SELECT iLedgerID,");
                // Period sums are rounded here; opening sums are rounded only after netting.
                sbSql.AppendLine("       ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS dAmount");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Dr')");
                // CONVERT to DATE drops the time of day, so a transaction at any hour on @END
                // still falls inside the period.
                sbSql.AppendLine("     AND (CONVERT( DATE, dteTranDate) >= @START)");
                sbSql.AppendLine("	AND (CONVERT( DATE, dteTranDate) <= @END)");
                sbSql.AppendLine("     AND (vLedgerNature <> N'Sundry Debtors')");
                sbSql.AppendLine("     AND (vLedgerNature <> N'Sundry Creditors')");
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    sbSql.AppendLine("     AND (vLedgerNature <> N'Stock')");
                }
                sbSql.AppendLine("GROUP BY iLedgerID)");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dTranDr = DRT.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN DRT ON #TrialWithOpen.iLedgerID = DRT.iLedgerID;");
                sbSql.AppendLine("");
                sbSql.AppendLine("WITH CRT AS (");
                sbSql.AppendLine("SELECT iLedgerID,");
                sbSql.AppendLine("       ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS dAmount");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Cr')");
                sbSql.AppendLine("     AND (CONVERT( DATE, dteTranDate) >= @START)");
                sbSql.AppendLine("	AND (CONVERT( DATE, dteTranDate) <= @END)");
                sbSql.AppendLine("     AND (vLedgerNature <> N'Sundry Debtors')");
                sbSql.AppendLine("     AND (vLedgerNature <> N'Sundry Creditors')");
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    sbSql.AppendLine("     AND (vLedgerNature <> N'Stock')");
                }
                sbSql.AppendLine("GROUP BY iLedgerID)");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dTranCr = CRT.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN CRT ON #TrialWithOpen.iLedgerID = CRT.iLedgerID;");
                sbSql.AppendLine("");
                // The ungrouped SUM returns one row even with no debtor transactions in the
                // period, so the -1 row gets an explicit 0.
                sbSql.AppendLine("WITH DRT AS (");
                sbSql.AppendLine("SELECT -1 AS iLedgerID,");
                sbSql.AppendLine("       ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS dAmount");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Dr')");
                sbSql.AppendLine("     AND (CONVERT( DATE, dteTranDate) >= @START)");
                sbSql.AppendLine("	AND (CONVERT( DATE, dteTranDate) <= @END)");
                sbSql.AppendLine("     AND (vLedgerNature = N'Sundry Debtors'))");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dTranDr = DRT.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN DRT ON #TrialWithOpen.iLedgerID = DRT.iLedgerID;");
                sbSql.AppendLine("");
                sbSql.AppendLine("WITH CRT AS (");
                sbSql.AppendLine("SELECT -1 AS iLedgerID,");
                sbSql.AppendLine("       ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS dAmount");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Cr')");
                sbSql.AppendLine("     AND (CONVERT( DATE, dteTranDate) >= @START)");
                sbSql.AppendLine("	AND (CONVERT( DATE, dteTranDate) <= @END)");
                sbSql.AppendLine("     AND (vLedgerNature = N'Sundry Debtors'))");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dTranCr = CRT.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN CRT ON #TrialWithOpen.iLedgerID = CRT.iLedgerID;");
                sbSql.AppendLine("");
                sbSql.AppendLine("WITH DRT AS (");
                sbSql.AppendLine("SELECT -2 AS iLedgerID,");
                sbSql.AppendLine("       ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS dAmount");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Dr')");
                sbSql.AppendLine("     AND (CONVERT( DATE, dteTranDate) >= @START)");
                sbSql.AppendLine("	AND (CONVERT( DATE, dteTranDate) <= @END)");
                sbSql.AppendLine("     AND (vLedgerNature = N'Sundry Creditors'))");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dTranDr = DRT.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN DRT ON #TrialWithOpen.iLedgerID = DRT.iLedgerID;");
                sbSql.AppendLine("");
                sbSql.AppendLine("WITH CRT AS (");
                sbSql.AppendLine("SELECT -2 AS iLedgerID,");
                sbSql.AppendLine("       ROUND(ISNULL(SUM(dTranAmount), 0), 2) AS dAmount");
                sbSql.AppendLine("FROM VW_LedgerTransaction");
                sbSql.AppendLine("WHERE(vDrCr = N'Cr')");
                sbSql.AppendLine("     AND (CONVERT( DATE, dteTranDate) >= @START)");
                sbSql.AppendLine("	AND (CONVERT( DATE, dteTranDate) <= @END)");
                sbSql.AppendLine("     AND (vLedgerNature = N'Sundry Creditors'))");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dTranCr = CRT.dAmount");
                sbSql.AppendLine("FROM #TrialWithOpen");
                sbSql.AppendLine("INNER JOIN CRT ON #TrialWithOpen.iLedgerID = CRT.iLedgerID;");
                sbSql.AppendLine("");
                // Opening is netted to one side. Dr minus Cr is kept in dOpenDRMinusCr, and both
                // sides are cleared before one of them is refilled. Example: Dr 500 and Cr 200
                // give 300, so dOpenDr is 300 and dOpenCr is 0. A net of zero leaves both at 0.
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dOpenDRMinusCr = dOpenDr - dOpenCr,");
                sbSql.AppendLine("    dOpenDr = 0, ");
                sbSql.AppendLine("    dOpenCr = 0;");
                sbSql.AppendLine("");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                // Rounding comes after the sign test, so a tiny net such as 0.004 passes the > 0
                // test here and is shown as dOpenDr 0.
                sbSql.AppendLine("SET dOpenDr = ROUND(dOpenDRMinusCr, 2)");
                sbSql.AppendLine("WHERE dOpenDRMinusCr > 0;");
                sbSql.AppendLine("");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dOpenCr = ROUND(ABS(dOpenDRMinusCr), 2)");
                // Exactly one of the two opening cells can be non-zero after these updates, as the
                // WHERE conditions do not overlap.
                sbSql.AppendLine("WHERE dOpenDRMinusCr < 0;");
                sbSql.AppendLine("");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                // Closing uses the unrounded net opening plus the period movements. Example: net
                // opening 300 with period Dr 50 and Cr 400 gives -50, stored as dCloseCr 50.
                sbSql.AppendLine("SET dDrBalance = ROUND(dOpenDRMinusCr + dTranDr - dTranCr, 2);");
                sbSql.AppendLine("");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                // dDrBalance is already rounded, so the closing cells need no further ROUND. A
                // balance of exactly 0 leaves both closing cells at their default.
                sbSql.AppendLine("SET dCloseDr = dDrBalance");
                sbSql.AppendLine("WHERE dDrBalance > 0;");
                sbSql.AppendLine("");
                sbSql.AppendLine("UPDATE #TrialWithOpen");
                sbSql.AppendLine("SET dCloseCr = ABS(dDrBalance)");
                sbSql.AppendLine("WHERE dDrBalance < 0;");
                sbSql.AppendLine("");

                //Code Block 2 (sbSql.Append): SQL Select block - Calculate Closing Values
                sbSql.AppendLine("SELECT vLedgerName,");
                sbSql.AppendLine("       dOpenDr,");
                sbSql.AppendLine("       dOpenCr,");
                sbSql.AppendLine("       dTranDr,");
                sbSql.AppendLine("       dTranCr,");
                sbSql.AppendLine("       dCloseDr,");
                sbSql.AppendLine("       dCloseCr,");
                sbSql.AppendLine("       iLedgerID");
                sbSql.AppendLine("FROM #TrialWithOpen");

                // The filter runs after netting, so a ledger whose opening debits and credits
                // cancel and that has no period movement is hidden.
                if (suppressZeros)
                {
                    sbSql.AppendLine("WHERE(dOpenDr <> 0)");
                    sbSql.AppendLine("     OR (dOpenCr <> 0)");
                    sbSql.AppendLine("     OR (dTranDr <> 0)");
                    sbSql.AppendLine("     OR (dTranCr <> 0)");
                    sbSql.AppendLine("     OR (dCloseDr <> 0)");
                    sbSql.AppendLine("     OR (dCloseCr <> 0);");
                }
                else
                {
                    // Without suppression the SELECT only gets its terminating semicolon.
                    sbSql.Append(";");
                }

                // SqlCommand defaults to CommandType.Text, so the multi-statement script runs as a
                // single batch.
                SqlCommand cmd = new SqlCommand(sbSql.ToString());
                cmd.Connection = d.GetConnection();
                // SqlDbType.Date sends only the date part of each end of the range.
                cmd.Parameters.Add("@START", SqlDbType.Date).Value = this._dteStart;
                cmd.Parameters.Add("@END", SqlDbType.Date).Value = this._dteEnd;
                // This parameter is always added, even when the script does not use it.
                cmd.Parameters.Add("@OPENSTOCK", SqlDbType.Float).Value = Math.Abs(stockOpenValBalance);

                DataTable dt = d.GetInitedDataTableObject(cmd, true);

                // Clone copies only the schema, so the summary has the same columns in the same
                // order as the result. SyncColumnWidth and the width handler both match columns by
                // index.
                DataTable dtSummary = dt.Clone();
                // NewRow gives a detached row with dtSummary's schema; it joins the table only at
                // Rows.Add below.
                DataRow dr = dtSummary.NewRow();

                // Each sum is rounded to two places before the comparisons, so floating-point
                // residue in the float(53) values does not by itself create a difference row.
                double sumOpenDr = Math.Round(MyCore.GetDouble(dt.Compute("SUM(dOpenDr)", "")), 2);
                double sumOpenCr = Math.Round(MyCore.GetDouble(dt.Compute("SUM(dOpenCr)", "")), 2);
                double sumTranDr = Math.Round(MyCore.GetDouble(dt.Compute("SUM(dTranDr)", "")), 2);
                double sumTranCr = Math.Round(MyCore.GetDouble(dt.Compute("SUM(dTranCr)", "")), 2);
                double sumCloseDr = Math.Round(MyCore.GetDouble(dt.Compute("SUM(dCloseDr)", "")), 2);
                double sumCloseCr = Math.Round(MyCore.GetDouble(dt.Compute("SUM(dCloseCr)", "")), 2);

                double diffOpenDr = 0;
                double diffOpenCr = 0;
                // When opening debits exceed credits, the shortfall goes on the credit side of the
                // difference row, and both summary cells show the larger total. Each column plus
                // the difference row then adds up to the summary. Example: Dr 1000 and Cr 940 give
                // diffOpenCr 60 and a summary of 1000 / 1000.
                if (sumOpenDr > sumOpenCr)
                {
                    diffOpenCr = sumOpenDr - sumOpenCr;

                    dr["dOpenDr"] = sumOpenDr;
                    dr["dOpenCr"] = sumOpenDr;
                }
                else if (sumOpenCr > sumOpenDr)
                {
                    diffOpenDr = sumOpenCr - sumOpenDr;

                    dr["dOpenDr"] = sumOpenCr;
                    dr["dOpenCr"] = sumOpenCr;
                }
                else
                {
                    // Equal totals give no opening difference, and the summary shows both sides as
                    // summed.
                    dr["dOpenDr"] = sumOpenDr;
                    dr["dOpenCr"] = sumOpenCr;
                }

                // Period totals are shown exactly as summed and never produce a difference; the
                // check below looks only at opening and closing.
                dr["dTranDr"] = sumTranDr;
                dr["dTranCr"] = sumTranCr;

                double diffCloseDr = 0;
                double diffCloseCr = 0;
                // Closing totals are balanced the same way. Example: Dr 500 and Cr 520 give
                // diffCloseDr 20 and a summary of 520 / 520.
                if (sumCloseDr > sumCloseCr)
                {
                    diffCloseCr = sumCloseDr - sumCloseCr;

                    dr["dCloseDr"] = sumCloseDr;
                    dr["dCloseCr"] = sumCloseDr;
                }
                else if (sumCloseCr > sumCloseDr)
                {
                    diffCloseDr = sumCloseCr - sumCloseDr;

                    dr["dCloseDr"] = sumCloseCr;
                    dr["dCloseCr"] = sumCloseCr;
                }
                else
                {
                    // Equal closing totals likewise leave both closing differences at 0.
                    dr["dCloseDr"] = sumCloseDr;
                    dr["dCloseCr"] = sumCloseCr;
                }

                // The summary table gets exactly one row, whether or not a difference row follows.
                dtSummary.Rows.Add(dr);

                // The difference row goes into the result table after the sums are computed, so it
                // is not counted in them. It is also added after the SQL zero filter, so it shows
                // even when zeros are suppressed. Its period cells and ledger id are left unset.
                if ((diffOpenDr != 0) || (diffOpenCr != 0) || (diffCloseDr != 0) || (diffCloseCr != 0)) //Add Diff Row
                {
                    DataRow drDiff = dt.NewRow();
                    // In each pair only the side opposite the larger total is non-zero. Example:
                    // opening Dr 1000 and Cr 940 give dOpenDr 0 and dOpenCr 60 here.
                    drDiff["vLedgerName"] = BALANCE_DIFF_STRING;
                    drDiff["dOpenDr"] = diffOpenDr;
                    drDiff["dOpenCr"] = diffOpenCr;
                    drDiff["dCloseDr"] = diffCloseDr;
                    drDiff["dCloseCr"] = diffCloseCr;

                    // Rows.Add appends, so the difference row is the last row of the table.
                    dt.Rows.Add(drDiff);
                }

                // Columns are renamed only after Compute and the difference row, which both use
                // the SQL names. dtSummary was cloned before this and keeps the SQL names; its
                // headers are hidden.
                dt.Columns["vLedgerName"].ColumnName = "L E D G E R   A C C O U N T";
                dt.Columns["dOpenDr"].ColumnName = "OPENING DEBIT";
                dt.Columns["dOpenCr"].ColumnName = "OPENING CREDIT";
                dt.Columns["dTranDr"].ColumnName = "DURING DEBIT";
                dt.Columns["dTranCr"].ColumnName = "DURING CREDIT";
                dt.Columns["dCloseDr"].ColumnName = "CLOSING DEBIT";
                dt.Columns["dCloseCr"].ColumnName = "CLOSING CREDIT";

                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ds.Tables.Add(dtSummary);

                // RunWorkerCompleted reads the tables by position: 0 holds the ledger rows, 1 the
                // single summary row.
                e.Result = ds;
            }
            finally
            {
                // Runs on failure as well; the exception still reaches RunWorkerCompleted through
                // e.Error.
                if (d != null)
                {
                    // Runs on success and failure alike, after the DataSet, which is independent
                    // of it, has been built.
                    d.Dispose();
                }
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that called RunWorkerAsync, here the UI
        /// thread, so the grids can be bound directly.
        /// </summary>
        private void bgwInitTrialBalance_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    // Rethrown so the catch below shows and logs it; reading e.Result while Error
                    // is set would throw anyway.
                    throw e.Error;
                }

                DataSet ds = e.Result as DataSet;
                DataTable dt = ds.Tables[0];
                DataTable dtSummary = ds.Tables[1];

                //Bind Grids
                this.dgvResult.DataSource = null;
                // Clears columns left from the previous load before rebinding.
                this.dgvResult.Columns.Clear();
                // Binding auto-generates one grid column per DataTable column, in table order.
                this.dgvResult.DataSource = dt;

                // With sorting turned off, the difference row stays at the bottom, where DoWork
                // appended it.
                this.dgvResult.SetAllColumnShortMode(DataGridViewColumnSortMode.NotSortable);
                DGVUtil.AlignFormatNumericColumn(this.dgvResult);
                DGVUtil.SetDoubleColumnMinWidth(this.dgvResult, 160);

                //Hide Last column
                this.dgvResult.Columns[this.dgvResult.ColumnCount - 1].Visible = false;
                // The first column takes the remaining width but never less than 200.
                this.dgvResult.Columns[0].MinimumWidth = 200;
                this.dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                this.dgvSummary.DataSource = null;
                this.dgvSummary.Columns.Clear();
                this.dgvSummary.DataSource = dtSummary;
                DGVUtil.AlignFormatNumericColumn(this.dgvSummary);

                // Runs after both grids are bound and formatted, so it sees their final widths.
                this.SyncColumnWidth(this.dgvResult, this.dgvSummary);

                // Returning from inside the try still runs the finally block, so the progress bar
                // is hidden here too.
                return;
            }
            catch (Exception ex)
            {
                // The user sees only the outer message. The log gets that message plus the inner
                // exception's message when there is one, without stack traces.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                // GetCurrentMethod supplies this handler's name and this form's class name for the
                // log entry.
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Hides the progress bar on success and failure alike.
                this.progBar.Visible = false;
            }
        }

        /// <summary>
        /// components holds the parts built with this.components in InitializeComponent; the form's
        /// controls are disposed through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WinForms docks the last-added control first. So picHeader, added last, takes the top
        /// edge, tlpTop sits below it, tlpBottom takes the bottom, and tabControl, added first,
        /// fills the space left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTopInfo = new System.Windows.Forms.Label();
            this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.chkSuppressZeros = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tlpTop = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdDrillUp = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblTitle = new System.Windows.Forms.Label();
            this.dgvResult = new WELMERIO.Controls.Extended.RDataGridView();
            this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.dgvSummary = new WELMERIO.Controls.Extended.RDataGridView();
            this.tabControl = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.bgwInitTrialBalance = new System.ComponentModel.BackgroundWorker();
            this.picHeader.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.ctxmnuDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummary)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = WELMERIO.Properties.Resources.Ledger32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(589, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 35;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Controls.Add(this.lblTopInfo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(624, 38);
            this.picHeader.TabIndex = 34;
            // 
            // lblTopInfo
            // 
            this.lblTopInfo.AutoSize = true;
            this.lblTopInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblTopInfo.ForeColor = System.Drawing.Color.White;
            this.lblTopInfo.Location = new System.Drawing.Point(6, 13);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new System.Drawing.Size(379, 13);
            this.lblTopInfo.TabIndex = 0;
            this.lblTopInfo.Text = "For more detail select an entry below by double clicking it or pressing enter on it";
            this.lblTopInfo.Visible = false;
            // 
            // tlpBottom
            // 
            this.tlpBottom.BackColor = System.Drawing.Color.Silver;
            this.tlpBottom.ColumnCount = 4;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.Controls.Add(this.progBar, 0, 0);
            this.tlpBottom.Controls.Add(this.cmdClose, 3, 0);
            this.tlpBottom.Controls.Add(this.chkSuppressZeros, 0, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottom.Location = new System.Drawing.Point(0, 402);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(624, 30);
            this.tlpBottom.TabIndex = 3;
            // 
            // progBar
            // 
            this.progBar.Location = new System.Drawing.Point(110, 3);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(164, 23);
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progBar.TabIndex = 4;
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdClose.Location = new System.Drawing.Point(548, 3);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(70, 24);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // chkSuppressZeros
            // 
            this.chkSuppressZeros.AutoSize = true;
            this.chkSuppressZeros.Location = new System.Drawing.Point(3, 3);
            this.chkSuppressZeros.Name = "chkSuppressZeros";
            this.chkSuppressZeros.Padding = new System.Windows.Forms.Padding(3);
            this.chkSuppressZeros.Size = new System.Drawing.Size(101, 23);
            this.chkSuppressZeros.TabIndex = 0;
            this.chkSuppressZeros.Text = "Suppress &Zero";
            this.chkSuppressZeros.UseVisualStyleBackColor = true;
            this.chkSuppressZeros.CheckedChanged += new System.EventHandler(this.chkSuppressZeros_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 0;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 23);
            this.label7.TabIndex = 0;
            this.label7.Text = "label7";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "label8";
            // 
            // tlpTop
            // 
            this.tlpTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlpTop.ColumnCount = 2;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.Controls.Add(this.cmdDrillUp, 1, 0);
            this.tlpTop.Controls.Add(this.lblTitle, 0, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTop.Location = new System.Drawing.Point(0, 38);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTop.Size = new System.Drawing.Size(624, 27);
            this.tlpTop.TabIndex = 1;
            // 
            // cmdDrillUp
            // 
            this.cmdDrillUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdDrillUp.Image = WELMERIO.Properties.Resources.StepBack16;
            this.cmdDrillUp.Location = new System.Drawing.Point(593, 3);
            this.cmdDrillUp.Name = "cmdDrillUp";
            this.cmdDrillUp.Size = new System.Drawing.Size(28, 23);
            this.cmdDrillUp.TabIndex = 5;
            this.cmdDrillUp.UseVisualStyleBackColor = true;
            this.cmdDrillUp.Visible = false;
            this.cmdDrillUp.Click += new System.EventHandler(this.cmdDrillUp_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(584, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Tag = "0";
            this.lblTitle.Text = "Trial Balance from xx/xx/xxxx to xx/xx/xxxx";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvResult.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.Location = new System.Drawing.Point(3, 3);
            this.dgvResult.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvResult.Size = new System.Drawing.Size(610, 282);
            this.dgvResult.StandardTab = true;
            this.dgvResult.TabIndex = 2;
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            this.dgvResult.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvResult_ColumnWidthChanged);
            this.dgvResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvResult_KeyDown);
            // 
            // ctxmnuDGV
            // 
            this.ctxmnuDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExport});
            this.ctxmnuDGV.Name = "ctxmnuDGV";
            this.ctxmnuDGV.Size = new System.Drawing.Size(108, 26);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(107, 22);
            this.mnuExport.Text = "Export";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // dgvSummary
            // 
            this.dgvSummary.AllowUserToAddRows = false;
            this.dgvSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSummary.ColumnHeadersVisible = false;
            this.dgvSummary.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvSummary.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvSummary.Location = new System.Drawing.Point(3, 285);
            this.dgvSummary.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvSummary.Name = "dgvSummary";
            this.dgvSummary.ReadOnly = true;
            this.dgvSummary.RowHeadersVisible = false;
            this.dgvSummary.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvSummary.SearchEnabled = false;
            this.dgvSummary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSummary.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = false;
            this.dgvSummary.Size = new System.Drawing.Size(610, 23);
            this.dgvSummary.StandardTab = true;
            this.dgvSummary.TabIndex = 36;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 65);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(624, 337);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.dgvResult);
            this.tabPage1.Controls.Add(this.dgvSummary);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(616, 311);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // bgwInitTrialBalance
            // 
            this.bgwInitTrialBalance.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwInitTrialBalance_DoWork);
            this.bgwInitTrialBalance.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwInitTrialBalance_RunWorkerCompleted);
            // 
            // TrialBalanceWithDateRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 432);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.tlpTop);
            this.Controls.Add(this.tlpBottom);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "TrialBalanceWithDateRange";
            this.Text = "Trial Balance with Date Range";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.tlpBottom.ResumeLayout(false);
            this.tlpBottom.PerformLayout();
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ctxmnuDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSummary)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
