/*
 * Drives the drill-down grid of the trading and profit and loss form, level by level: ledger
 * balances for a nature or type, then the vouchers of one ledger, then the document behind a
 * voucher. Each loader queries VW_LedgerTransaction and appends a computed "Balance" row. It then
 * rebinds dgvResult, sets currentPhase and stores its filter in dicDrillPhaseParam under a key
 * made of the phase name plus a parameter name. DrillDown reads currentPhase, the view combo and
 * those stored values to decide which loader to call next. "Opening Stock" either opens the stock
 * valuation dialog, when automatic valuation is enabled, or is answered from undated Stock-nature
 * rows. "Closing Stock" and names for which IsEmptyOrBalanceName is true leave the grid unchanged.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Drawing;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms
{
    public partial class TradingProfitLossAccount : FormExtended
    {
        /// <summary>
        /// Opens AutoStockValuationDetailsDialog as a non-modal MDI sibling, placed at this form's
        /// position and size, and hides this form meanwhile; the flag is passed through unchanged
        /// to the dialog.
        /// </summary>
        private void ShowAutoStockValuationDialog(bool bolOpeningElseClosingStockValuation)
        {
            Point point = this.Location;
            Size size = this.Size;

            // While maximized, Location and Size report the maximized bounds, so the rectangle
            // from NativeMethods.GetPlacement is used instead and sent along with the Maximized
            // window state.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Rectangle rectangle = NativeMethods.GetPlacement(this.Handle);

                point = rectangle.Location;
                size = rectangle.Size;
            }

            // The date handed over is the day after the selected date, the same one-day shift the
            // queries use for @ValuationBefore.
            AutoStockValuationDetailsDialog frm = new AutoStockValuationDetailsDialog(true, this.dtpDate.Value.AddDays(1), size, point, this.WindowState, bolOpeningElseClosingStockValuation);

            // The close handler is attached before Show so that it also sees the dialog's closing.
            frm.FormClosed += new FormClosedEventHandler(this.NonModalDialogClosed);
            frm.MdiParent = this.MdiParent;

            // Nothing in this method makes the form visible again; only the FormClosed handler
            // registered above is run when the dialog closes.
            this.Visible = false;
            frm.Show();
        }

        /// <summary>
        /// Fills the grid with one row per ledger of the given nature, with debit and credit
        /// totals, absolute net balance and a Dr/Cr marker, plus a totals row, covering
        /// transactions up to and including the selected date.
        /// </summary>
        private void LoadLedgerBalancesByLedgerNature(string sLedgerNature)
        {
            int iRowCount = 0;
            string sQ = "";

            // Returns before any query, so the grid, currentPhase and stored parameters keep their
            // previous values.
            if (IsEmptyOrBalanceName(sLedgerNature) || (sLedgerNature == "Closing Stock"))
                return;
            else if (sLedgerNature == "Opening Stock")
            {
                // With automatic valuation no query runs at all: users holding the FinalAccount
                // privilege get the dialog, and everyone else gets no response.
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount))
                        ShowAutoStockValuationDialog(true);
                    return;
                }
                else
                {
                    // Manual opening stock comes from Stock-nature rows whose transaction date is
                    // NULL, i.e. entries carrying no date. The inner query yields at most one Dr
                    // and one Cr row per ledger, and the outer query merges them; e.g. Dr 500 and
                    // Cr 200 give Debit 500, Credit 200, Balance 300, marker Dr. A net of exactly
                    // zero is marked Dr. The marker column is named by a single space.
                    sQ = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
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
                         "    WHERE  (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) \r\n" +
                         "    GROUP BY vLedgerName, vDrCr\r\n" +
                         "  ) AS LTRN \r\n" +
                         "  GROUP BY vLedgerName \r\n" +
                         ") TOP_TABLE \r\n" +
                         (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
                         "ORDER BY Particulars";
                }
            }
            else
            {
                // Every other nature excludes Stock ledgers and takes undated rows plus rows dated
                // strictly before @ValuationBefore. With zeros suppressed, ledgers whose debits
                // and credits cancel are dropped.
                sQ = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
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
                     "    WHERE  (vLedgerNature = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) \r\n" +
                     "    GROUP BY vLedgerName, vDrCr\r\n" +
                     "  ) AS LTRN \r\n" +
                     "  GROUP BY vLedgerName \r\n" +
                     ") TOP_TABLE \r\n" +
                     (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
                     "ORDER BY Particulars";
            }

            // Both parameters are added for either query text; the opening-stock text references
            // neither.
            SqlCommand cmdBalance = new SqlCommand(sQ);
            cmdBalance.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerNature;
            // The date-only value plus one day, compared with "<", includes the whole selected
            // day: for 31 March the cutoff is 1 April at 00:00.
            cmdBalance.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdBalance, true);
            // The totals row is built on the client from the fetched rows, so it honours the zero
            // suppression already applied in SQL.
            double dbTotalDebit = 0, dbTotalCredit = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                iRowCount = dt.Rows.Count;
                for (int i = 0; i < iRowCount; i++)
                {
                    dbTotalDebit += Convert.ToDouble(dt.Rows[i]["Debit"]);
                    dbTotalCredit += Convert.ToDouble(dt.Rows[i]["Credit"]);
                }
                // Sums are rounded to two decimals before the net is taken; e.g. Debit 1200 and
                // Credit 1450 give a net of -250, added as Balance 250 marked Cr.
                dbTotalDebit = Math.Round(dbTotalDebit, 2);
                dbTotalCredit = Math.Round(dbTotalCredit, 2);
                double dbNetBalance = dbTotalDebit - dbTotalCredit;
                sQ = (dbNetBalance >= 0) ? "Dr" : "Cr";
                // Values follow the five query columns in order, so the new row lands last, below
                // the sorted ledger rows.
                dt.Rows.Add("Balance", dbTotalDebit, dbTotalCredit, Math.Abs(dbNetBalance), sQ);
            }

            // The phase changes even when the query returned no rows, so DrillDown then works at
            // this level.
            currentPhase = DrillPhase.LedgerBalance;

            // The key becomes "LedgerBalance@FILTER"; DrillDown reads it to tell whether these
            // balances were loaded for "Opening Stock".
            sQ = currentPhase.ToString() + "@FILTER";
            if (dicDrillPhaseParam.ContainsKey(sQ))
                dicDrillPhaseParam[sQ] = sLedgerNature;
            else
                dicDrillPhaseParam.Add(sQ, sLedgerNature);


            // Unbinding and clearing columns first stops the previous level's column layout, such
            // as the voucher columns, from surviving the rebind.
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
            dgvResult.DataSource = dt;

            DGVUtil.AlignFormatNumericColumn(this.dgvResult);

            // Column 0 holds the ledger names and takes up the spare width.
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // A non-empty result always ends with the appended totals row, which gets the
            // total-row colour. If a ledger was drilled into before, its name stored under
            // "Vouchers@LEDGER_NAME" is looked up in column 0 so that row is selected again.
            if (dgvResult.Rows.Count > 1)
            {
                DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);

                sQ = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                if (dicDrillPhaseParam.ContainsKey(sQ))
                {
                    sQ = this.dicDrillPhaseParam[sQ];
                    DGVUtil.SetSelectedDGVRow(this.dgvResult, sQ, 0);
                }
            }

            lblTitle.Text = "Ledger Balances for the group, " + sLedgerNature + "     upto";
            // The view selector and its label are hidden because DrillDown consults the combo only
            // at the FinalAccount level.
            cmbPLView.Visible = false;
            lblView.Visible = false;
        }

        /// <summary>
        /// Same flow, SQL and grid setup as the nature loader, except that ledgers are chosen by
        /// vTypeName equal to the given type.
        /// </summary>
        private void LoadLedgerBalancesByLedgerType(string sLedgerType)
        {
            int iRowCount = 0;
            string sQ = "";

            if (IsEmptyOrBalanceName(sLedgerType) || (sLedgerType == "Closing Stock"))
                return;
            else if (sLedgerType == "Opening Stock")
            {
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount))
                        ShowAutoStockValuationDialog(true);
                    return;
                }
                else
                {
                    sQ = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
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
                         "    WHERE  (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) \r\n" +
                         "    GROUP BY vLedgerName, vDrCr\r\n" +
                         "  ) AS LTRN \r\n" +
                         "  GROUP BY vLedgerName \r\n" +
                         ") TOP_TABLE \r\n" +
                         (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
                         "ORDER BY Particulars";
                }
            }
            else
            {
                // Stock-nature ledgers stay excluded even when their type matches, and dated rows
                // are cut off at @ValuationBefore as for natures.
                sQ = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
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
                     "    WHERE  (vTypeName = @FILTER) AND (vLedgerNature <> N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) \r\n" +
                     "    GROUP BY vLedgerName, vDrCr\r\n" +
                     "  ) AS LTRN \r\n" +
                     "  GROUP BY vLedgerName \r\n" +
                     ") TOP_TABLE \r\n" +
                     (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
                     "ORDER BY Particulars";
            }

            SqlCommand cmdBalance = new SqlCommand(sQ);
            cmdBalance.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sLedgerType;
            cmdBalance.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(cmdBalance, true);

            double dbTotalDebit = 0, dbTotalCredit = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                iRowCount = dt.Rows.Count;
                for (int i = 0; i < iRowCount; i++)
                {
                    dbTotalDebit += Convert.ToDouble(dt.Rows[i]["Debit"]);
                    dbTotalCredit += Convert.ToDouble(dt.Rows[i]["Credit"]);
                }
                dbTotalDebit = Math.Round(dbTotalDebit, 2);
                dbTotalCredit = Math.Round(dbTotalCredit, 2);
                double dbNetBalance = dbTotalDebit - dbTotalCredit;
                sQ = (dbNetBalance >= 0) ? "Dr" : "Cr";
                dt.Rows.Add("Balance", dbTotalDebit, dbTotalCredit, Math.Abs(dbNetBalance), sQ);
            }

            currentPhase = DrillPhase.LedgerBalance;

            sQ = currentPhase.ToString() + "@FILTER";
            if (dicDrillPhaseParam.ContainsKey(sQ))
                dicDrillPhaseParam[sQ] = sLedgerType;
            else
                dicDrillPhaseParam.Add(sQ, sLedgerType);


            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
            dgvResult.DataSource = dt;

            DGVUtil.AlignFormatNumericColumn(this.dgvResult);

            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            if (dgvResult.Rows.Count > 1)
            {
                DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);

                sQ = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                if (dicDrillPhaseParam.ContainsKey(sQ))
                {
                    sQ = this.dicDrillPhaseParam[sQ];
                    DGVUtil.SetSelectedDGVRow(this.dgvResult, sQ, 0);
                }
            }

            lblTitle.Text = "Ledger Balances for the group, " + sLedgerType + "     upto";
            cmbPLView.Visible = false;
            lblView.Visible = false;
        }

        /// <summary>
        /// Passes false, so no Stock-row filtering is applied to the voucher list.
        /// </summary>
        private void loadLedgerVouchersByLedgerName(string sLedgerName)
        {
            LoadLedgerVouchersByLedgerName(sLedgerName, false);
        }

        /// <summary>
        /// Fills the grid with the individual transactions of one ledger up to and including the
        /// selected date, ends it with a single net balance row, and records the ledger and its
        /// opening-stock flag for later levels.
        /// </summary>
        private void LoadLedgerVouchersByLedgerName(string sLedgerName, bool bolOpeningStockLedger)
        {
            string sQ = "";
            if (IsEmptyOrBalanceName(sLedgerName) || (sLedgerName == "Closing Stock"))
                return;
            else if (sLedgerName == "Opening Stock")
            {
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount))
                        ShowAutoStockValuationDialog(true);
                    return;
                }
                else
                {
                    // Manual opening stock lists every undated Stock-nature row and shows each
                    // row's own ledger name; @LEDGER_NAME is not used, and rows are sorted by
                    // ledger.
                    sQ = "SELECT vLedgerName AS Particulars,        " +
                        "dteTranDate AS [Date],        vDocType AS [Tran-Type],        " +
                        "vLedgerNature AS Nature,        iShowDocID AS [Doc. No.],        " +
                        "vTranDescription AS Narration,        dTranAmount AS Amount,        " +
                        "vDrCr AS [ ],        iDocIDRef AS ID " +
                        "FROM   VW_LedgerTransaction " +
                        "WHERE  (vLedgerNature = N'Stock') AND (dteTranDate IS NULL) " +
                        (chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
                        "ORDER BY Particulars";
                }
            }
            else
            {
                // For a normal ledger, Particulars shows vOppLedgerName, the counter ledger of
                // each entry, and rows are sorted by date; SQL Server sorts NULL first in
                // ascending order, so undated rows come first.
                sQ = "SELECT vOppLedgerName Particulars,        " +
                     "dteTranDate AS [Date],        vDocType AS [Tran-Type],        vLedgerNature AS Nature,        " +
                     "iShowDocID AS [Doc. No.],        vTranDescription AS Narration,        dTranAmount AS Amount,        " +
                     "vDrCr AS [ ],        iDocIDRef AS ID " +
                     "FROM   VW_LedgerTransaction " +
                     "WHERE  (vLedgerName = @LEDGER_NAME) AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                     (chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
                     "ORDER BY dteTranDate";
            }

            DateTime dtValuationDate = dtpDate.ValueASDateOnly.AddDays(1);

            SqlCommand cmdLedgerVoucher = new SqlCommand(sQ);
            cmdLedgerVoucher.Parameters.Add("@LEDGER_NAME", SqlDbType.NVarChar, 50).Value = sLedgerName;
            cmdLedgerVoucher.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dtValuationDate;

            DataTable dt = dbh.GetInitedDataTableObject(cmdLedgerVoucher, true);
            double dbTotalDebit = 0, dbTotalCredit = 0;

            // When the ledger was reached under "Opening Stock", dated Stock-nature rows are
            // removed so only opening entries of that nature remain; rows of other natures stay.
            // The filter uses the query aliases Nature and Date.
            if (bolOpeningStockLedger)
            {
                DataView dv = dt.DefaultView;
                dv.RowFilter = "(Nature <> 'Stock') OR (Date IS NULL)";
                dt = dv.ToTable();
            }

            if (dt != null && dt.Rows.Count > 0)
            {
                int iRowCount = dt.Rows.Count;
                for (int i = 0; i < iRowCount; i++)
                {
                    // The column named by a single space carries vDrCr; any value other than "Dr"
                    // is counted as credit. Each amount is rounded before adding and the sums are
                    // rounded again, e.g. Dr 300, Dr 200 and Cr 650 give a net of -150, shown as
                    // Amount 150 marked Cr.
                    if (dt.Rows[i][" "].ToString() == "Dr")
                        dbTotalDebit += Math.Round(Convert.ToDouble(dt.Rows[i]["Amount"]), 2);
                    else
                        dbTotalCredit += Math.Round(Convert.ToDouble(dt.Rows[i]["Amount"]), 2);
                }
                dbTotalDebit = Math.Round(dbTotalDebit, 2);
                dbTotalCredit = Math.Round(dbTotalCredit, 2);

                double dbNetBalance = dbTotalDebit - dbTotalCredit;
                sQ = (dbNetBalance >= 0) ? "Dr" : "Cr";
                // Nine values match the nine selected columns; only Particulars, Amount and the
                // Dr/Cr column are filled, and the ID stays null so this row cannot open a
                // document.
                dt.Rows.Add("Balance", null, null, null, null, null, Math.Abs(dbNetBalance), sQ, null);
            }

            currentPhase = DrillPhase.Vouchers;

            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();
            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
            dgvResult.DataSource = dt;

            // "Vouchers@LEDGER_NAME" lets the ledger-balance loaders reselect this ledger, and
            // "Vouchers@IS_OPENING_STOCK" stores the flag as the text "True" or "False".
            sQ = currentPhase.ToString() + "@LEDGER_NAME";
            if (dicDrillPhaseParam.ContainsKey(sQ))
                dicDrillPhaseParam[sQ] = sLedgerName;
            else
                dicDrillPhaseParam.Add(sQ, sLedgerName);

            sQ = currentPhase.ToString() + "@IS_OPENING_STOCK";
            if (dicDrillPhaseParam.ContainsKey(sQ))
                dicDrillPhaseParam[sQ] = bolOpeningStockLedger.ToString();
            else
                dicDrillPhaseParam.Add(sQ, bolOpeningStockLedger.ToString());

            DGVUtil.AlignFormatNumericColumn(this.dgvResult);

            // Document numbers are padded to six digits, so 42 shows as 000042. The last column,
            // the ID, is hidden but still read by DrillDown to open the document.
            dgvResult.Columns["Doc. No."].DefaultCellStyle.Format = "000000";
            dgvResult.Columns[dgvResult.ColumnCount - 1].Visible = false;
            dgvResult.Columns["Narration"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);

            lblTitle.Text = "Vouchers for the ledger, " + sLedgerName + "     upto";
            cmbPLView.Visible = false;
        }

        /// <summary>
        /// Moves one level deeper from the current selection, picking the target from currentPhase
        /// and, at the top level, from the selected view. Failures are shown, logged and end with
        /// the grid and top controls disabled.
        /// </summary>
        private void DrillDown()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string sQ = "";
                if (currentPhase == DrillPhase.FinalAccount)
                {
                    // Returning here still runs the finally block, so the cursor is reset, but
                    // _bolAlertFormClose is not set.
                    if (this.dgvResult.SelectedCells.Count <= 0)
                        return;
                    if (cmbPLView.SelectedItem.ToString() == "Ledger Group")
                    {
                        // The selected cell's column decides which side of the row is used:
                        // columns 0 and 1 read the name from column 0, any later column reads it
                        // from column 2. The value is trimmed before it is passed to the loader.
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                            iDrillColIndex = 0;
                        else
                            iDrillColIndex = 2;
                        sQ = WELMERIO.Core.RUtil.MyCore.Trim(this.dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        LoadLedgerBalancesByLedgerGroup(sQ);
                    }
                    else if (cmbPLView.SelectedItem.ToString() == "Ledger Nature")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                            iDrillColIndex = 0;
                        else
                            iDrillColIndex = 2;
                        sQ = WELMERIO.Core.RUtil.MyCore.Trim(this.dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        LoadLedgerBalancesByLedgerNature(sQ);
                    }
                    else if (cmbPLView.SelectedItem.ToString() == "Ledger Type")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                            iDrillColIndex = 0;
                        else
                            iDrillColIndex = 2;
                        sQ = WELMERIO.Core.RUtil.MyCore.Trim(this.dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        LoadLedgerBalancesByLedgerType(sQ);
                    }
                    else if (cmbPLView.SelectedItem.ToString() == "Ledger")
                    {
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 1)
                            iDrillColIndex = 0;
                        else
                            iDrillColIndex = 2;
                        sQ = WELMERIO.Core.RUtil.MyCore.Trim(this.dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);
                        loadLedgerVouchersByLedgerName(sQ);
                    }
                    else if (cmbPLView.SelectedItem.ToString() == "Group with Ledger")
                    {
                        // In this layout the ledger name is in column 1 for columns 0 to 2, or
                        // column 4 otherwise. For the first side only, rows from the selected one
                        // upward are scanned in column 0 for "Opening Stock"; a match anywhere
                        // above marks the ledger as opening stock, for example row 5 selected with
                        // the heading in row 3.
                        bool bolOpeningStockLedger = false;
                        if (this.dgvResult.SelectedCells[0].ColumnIndex <= 2)
                        {
                            for (int i = this.dgvResult.SelectedCells[0].RowIndex; i >= 0; i--)
                            {
                                if (WELMERIO.Core.RUtil.MyCore.Trim(this.dgvResult[0, i].Value) == "Opening Stock")
                                {
                                    bolOpeningStockLedger = true;
                                    break;
                                }
                            }
                            iDrillColIndex = 1;
                        }
                        else
                            iDrillColIndex = 4;

                        sQ = WELMERIO.Core.RUtil.MyCore.Trim(this.dgvResult[iDrillColIndex, this.dgvResult.SelectedCells[0].RowIndex].Value);

                        LoadLedgerVouchersByLedgerName(sQ, bolOpeningStockLedger);
                    }
                }
                else
                {
                    // Below the top level the loaders set FullRowSelect, so a whole selected row
                    // is required.
                    if (this.dgvResult.SelectedRows.Count <= 0)
                        return;
                    if (currentPhase == DrillPhase.LedgerBalance)
                    {
                        bool bolOpeningStockLedger = false;

                        // The stored filter of the balance level tells whether its ledgers were
                        // listed under "Opening Stock", so the voucher list drops dated
                        // Stock-nature rows in that case.
                        sQ = DrillPhase.LedgerBalance.ToString() + "@FILTER";
                        if (dicDrillPhaseParam.ContainsKey(sQ))
                        {
                            bolOpeningStockLedger = (Convert.ToString(dicDrillPhaseParam[sQ]) == "Opening Stock");
                        }

                        // Column 0 of the row holds the ledger name; picking the totals row passes
                        // "Balance" on to the loader's IsEmptyOrBalanceName check.
                        sQ = WELMERIO.Core.RUtil.MyCore.Trim(this.dgvResult.SelectedRows[0].Cells[0].Value);
                        LoadLedgerVouchersByLedgerName(sQ, bolOpeningStockLedger);
                    }
                    else if (currentPhase == DrillPhase.Vouchers)
                    {
                        long lDocLocatorID = 0;
                        // The hidden last column holds the document ID; a null becomes an empty
                        // string, fails TryParse and opens nothing, as does an ID of zero or less.
                        sQ = (this.dgvResult[this.dgvResult.ColumnCount - 1, this.dgvResult.SelectedRows[0].Index].Value ?? "").ToString();

                        if (long.TryParse(sQ, out lDocLocatorID) && (lDocLocatorID > 0))
                        {
                            // Column 2 is the Tran-Type text, which must match a DocumentType
                            // member name exactly, since Enum.IsDefined compares strings
                            // case-sensitively.
                            sQ = (this.dgvResult[2, this.dgvResult.SelectedRows[0].Index].Value ?? "").ToString();

                            if (Enum.IsDefined(typeof(DocumentType), sQ))
                            {
                                DocumentType enmTransactionType = (WELMERIO.Data.Structure.DocumentType)Enum.Parse(typeof(DocumentType), sQ);

                                // Only when the document form returns true is the change flag set
                                // and the current level reloaded.
                                if (this.LoadDocumentModally(lDocLocatorID, enmTransactionType))
                                {
                                    bolDrillDownValueChanged = true;
                                    RefreshCurrentPhase();
                                }
                            }
                        }
                    }
                }

                // Reached only when no early return or exception occurred along the way.
                _bolAlertFormClose = true;
            }
            catch (WELMERIO.Shared.SQLClient.DBLibWarning exp1)
            {
                // The form stays open with the zero-suppression checkbox, the grid and the top
                // panel disabled, so no further drilling is possible from it.
                Msg.ShowError(exp1.Message);
                Program.LogEvent(exp1.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (DBLibSqlException exp2)
            {
                Msg.ShowError(exp2.Message);
                // The log gets the inner exception's message while the user sees the outer one.
                Program.LogEvent(exp2.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            catch (Exception exp)
            {
                Msg.ShowError(exp.Message);
                // The log gets the outer message plus, on a new line, the inner one when there is
                // one; the user sees only the outer message.
                StringBuilder sb = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                this.chkSuppressZeros.Enabled = false;
                this.dgvResult.Enabled = false;
                this.tlpTop.Enabled = false;
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the wait cursor never
                // stays in place.
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
