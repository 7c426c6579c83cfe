/*
 * Builds a trading and profit-and-loss statement in dgvResult, in one of two layouts: one row per
 * ledger type in four columns, or group and ledger names in six columns. Each loader first gets
 * four DataTables from an Init method: trading debit and credit, and profit-and-loss debit and
 * credit. The ledger-type Init queries VW_LedgerTransaction up to the date in dtpDate, drops zero
 * balances when chkSuppressZeros is checked and moves negative balances to the other side. The
 * loader then writes the trading block, computes the welmerio result, inserts it as a b/d row into
 * the profit-and-loss tables and writes that block below, so the trading block must be finished
 * first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    public partial class TradingProfitLossAccount : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Fills the four-column view, where columns 0 and 1 hold debit names and amounts and
        /// columns 2 and 3 hold credit names and amounts. Each block gets its own rows and ends
        /// with a c/d or net row followed by a totals row.
        /// </summary>
        private void LoadFinalAccountByLedgerType()
        {
            int rCount, plStartRow;
            double sumDr, sumCr, tradingBalance = 0;
            DateTime dayAfterBalance = this.dtpDate.ValueASDateOnly.AddDays(1);

            this.currentPhase = DrillPhase.FinalAccount;

            // Sets up the grid before any rows are added; the column indexes 0 to 3 used below
            // depend on this layout.
            Init4ColumnPL();

            DataTable dtTradingDr, dtTradingCr, dtPLDr, dtPLCr;
            // The tables must be filled before any grid row is added, because their row counts
            // size each block.
            InitDTFinalAccountByLedgerType(out dtTradingDr, out dtTradingCr, out dtPLDr, out dtPLCr);
            #region Load Final Account Data
            // The trading block needs as many rows as the longer side, plus two: one for the welmerio
            // profit or loss carried down and one for the totals. Example: 5 debit and 3 credit
            // rows give 7 grid rows.
            rCount = dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count;
            if (rCount > 0)
            {
                rCount = rCount + 2;

                // Rows.Add with a count appends that many blank rows; cells are then set by index,
                // so the shorter side leaves its lower cells empty.
                this.dgvResult.Rows.Add(rCount);

                for (int i = 0; i < dtTradingDr.Rows.Count; i++)
                {
                    this.dgvResult[0, i].Value = dtTradingDr.Rows[i]["vTypeName"];
                    this.dgvResult[1, i].Value = dtTradingDr.Rows[i]["dBalance"];
                }
                for (int i = 0; i < dtTradingCr.Rows.Count; i++)
                {
                    this.dgvResult[2, i].Value = dtTradingCr.Rows[i]["vTypeName"];
                    this.dgvResult[3, i].Value = dtTradingCr.Rows[i]["dBalance"];
                }

                sumDr = sumCr = 0;
                // The last two rows are skipped because they are the c/d row and the totals row,
                // which are still empty here. FormattedValue is read, which is the cell value as
                // shown under the column's format, not the raw Value.
                for (int r = 0; r < this.dgvResult.RowCount - 2; r++)
                {
                    sumDr += MyCore.GetDouble(this.dgvResult[1, r].FormattedValue);
                    sumCr += MyCore.GetDouble(this.dgvResult[3, r].FormattedValue);
                }
                // A positive difference means trading debits exceed credits, so it is a welmerio loss
                // and is placed on the credit side to balance. Example: debits 1200 and credits
                // 900 give 300, shown as the loss c/d on the credit side, with 1200 as the total
                // on both sides.
                tradingBalance = sumDr - sumCr;
                if (tradingBalance > 0)
                {
                    this.dgvResult[2, this.dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    this.dgvResult[3, this.dgvResult.RowCount - 2].Value = tradingBalance;

                    this.dgvResult[1, this.dgvResult.RowCount - 1].Value = sumDr;
                    this.dgvResult[3, this.dgvResult.RowCount - 1].Value = sumDr;
                }
                else if (tradingBalance < 0)
                {
                    this.dgvResult[0, this.dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    // A negative difference is a welmerio profit; it is negated so that it shows as a
                    // positive amount on the debit side. Example: -250 is shown as 250, and the
                    // credit sum becomes the total on both sides.
                    this.dgvResult[1, this.dgvResult.RowCount - 2].Value = (tradingBalance) * -1;
                    this.dgvResult[1, this.dgvResult.RowCount - 1].Value = sumCr;
                    this.dgvResult[3, this.dgvResult.RowCount - 1].Value = sumCr;
                }
                else
                {
                    // When the sides are equal, no c/d row is written, so the reserved row stays
                    // blank and both totals show the same figure.
                    this.dgvResult[1, this.dgvResult.RowCount - 1].Value = sumDr;
                    this.dgvResult[3, this.dgvResult.RowCount - 1].Value = sumCr;
                }
                WELMERIO.Core.RUtil.DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
            // The welmerio result is brought down to the opposite side of profit and loss, always as
            // the first row. This reads tradingBalance after the trading block, so when trading had
            // no rows it stays 0 and nothing is brought down.
            if (tradingBalance > 0)
            {
                DataRow newRow = dtPLDr.NewRow();
                newRow["vTypeName"] = _sWelmerioLossString + " b/d";
                newRow["dBalance"] = tradingBalance;

                dtPLDr.Rows.InsertAt(newRow, 0);
            }
            else if (tradingBalance < 0)
            {
                DataRow newRow = dtPLCr.NewRow();
                newRow["vTypeName"] = _sWelmerioProfitString + " b/d";
                newRow["dBalance"] = (tradingBalance) * -1;

                dtPLCr.Rows.InsertAt(newRow, 0);
            }
            // Profit and loss rows are appended below the trading block; plStartRow marks where they start,
            // so every index in this block is offset by plStartRow.
            rCount = dtPLCr.Rows.Count > dtPLDr.Rows.Count ? dtPLCr.Rows.Count : dtPLDr.Rows.Count;
            // When neither profit-and-loss table has rows, no second block is added and the grid
            // ends at the trading totals row.
            if (rCount > 0)
            {
                plStartRow = this.dgvResult.RowCount;
                rCount = rCount + 2;

                this.dgvResult.Rows.Add(rCount);

                for (int i = 0; i < dtPLDr.Rows.Count; i++)
                {
                    this.dgvResult[0, i + plStartRow].Value = dtPLDr.Rows[i]["vTypeName"];
                    this.dgvResult[1, i + plStartRow].Value = dtPLDr.Rows[i]["dBalance"];
                }
                for (int i = 0; i < dtPLCr.Rows.Count; i++)
                {
                    this.dgvResult[2, i + plStartRow].Value = dtPLCr.Rows[i]["vTypeName"];
                    this.dgvResult[3, i + plStartRow].Value = dtPLCr.Rows[i]["dBalance"];
                }

                sumDr = sumCr = 0;
                // Starts at plStartRow so that trading rows and their totals are not counted again in the
                // net result.
                for (int r = plStartRow; r < this.dgvResult.RowCount - 2; r++)
                {
                    sumDr += MyCore.GetDouble(this.dgvResult[1, r].FormattedValue);
                    sumCr += MyCore.GetDouble(this.dgvResult[3, r].FormattedValue);
                }
                // The net result covers profit-and-loss rows only. Example: debits of 700, which
                // include a welmerio loss b/d of 300, and credits of 500 give a net loss of 200 on
                // the credit side and 700 in both totals.
                if (sumDr > sumCr)
                {
                    this.dgvResult[2, this.dgvResult.RowCount - 2].Value = _sNetLossString;
                    this.dgvResult[3, this.dgvResult.RowCount - 2].Value = sumDr - sumCr;

                    this.dgvResult[1, this.dgvResult.RowCount - 1].Value = sumDr;
                    this.dgvResult[3, this.dgvResult.RowCount - 1].Value = sumDr;
                }
                else if (sumDr < sumCr)
                {
                    this.dgvResult[0, this.dgvResult.RowCount - 2].Value = _sNetProfitString;
                    this.dgvResult[1, this.dgvResult.RowCount - 2].Value = (sumCr - sumDr);

                    this.dgvResult[1, this.dgvResult.RowCount - 1].Value = sumCr;
                    this.dgvResult[3, this.dgvResult.RowCount - 1].Value = sumCr;
                }
                else
                {
                    this.dgvResult[1, this.dgvResult.RowCount - 1].Value = sumDr;
                    this.dgvResult[3, this.dgvResult.RowCount - 1].Value = sumCr;
                }
                WELMERIO.Core.RUtil.DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
            #endregion
        }

        /// <summary>
        /// Fills the four tables for the ledger-type view, each with vTypeName and dBalance.
        /// Trading tables read cFinalAccountID 'T' and profit-and-loss tables read 'P'. After each
        /// pair is read, rows with a negative balance move to the other table with the sign
        /// flipped, and the trading pair also gets opening and closing stock rows.
        /// </summary>
        private void InitDTFinalAccountByLedgerType(out DataTable dtTradingDr, out DataTable dtTradingCr, out DataTable dtPLDr, out DataTable dtPLCr)
        {
            string cmdText;
            double amount, closingStockAmount;
            DateTime dayAfterBalance = this.dtpDate.ValueASDateOnly.AddDays(1);

            // The inner query sums dTranAmount per type and per vDrCr, putting each side's sum
            // into its matching CASE and 0 into the other; the outer query adds these into one
            // signed balance per type, here Dr minus Cr. Example: Dr entries of 500 and Cr entries
            // of 120 give 380. Transactions with no date, or dated before the day after dtpDate,
            // are counted, so the selected day itself is included. The HAVING clause is added only
            // when chkSuppressZeros is checked.
            cmdText = "SELECT vTypeName, SUM(dAmount) AS dBalance FROM" +
                        "(SELECT vTypeName," +
                        "       iShortIndex, vDrCr," +
                        "       (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) -" +
                        "       (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END)" +
                        "       AS dAmount" +
                        " FROM VW_LedgerTransaction" +
                        " WHERE cFinalAccountID='T' AND" +
                        "       vTypeDrCr = N'Dr' AND" +
                        "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))" +
                        " GROUP BY vTypeName, iShortIndex, vDrCr) IT" +
                      " GROUP BY vTypeName, iShortIndex " + (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                      "ORDER BY iShortIndex";
            SqlCommand cmdSearch = new SqlCommand(cmdText);
            // The parameter is added once. Later queries only replace CommandText on this same
            // command, so this @ValuationBefore value serves all four queries.
            cmdSearch.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dayAfterBalance;
            dtTradingDr = dbh.GetInitedDataTableObject(cmdSearch, true);

            // This query has the same shape for types with vTypeDrCr 'Cr', but the balance is Cr
            // minus Dr, so a credit balance comes out positive.
            cmdText = "SELECT vTypeName, SUM(dAmount) AS dBalance FROM" +
                        "(SELECT vTypeName," +
                        "       iShortIndex, vDrCr," +
                        "       (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) -" +
                        "       (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END)" +
                        "       AS dAmount" +
                        " FROM VW_LedgerTransaction" +
                        " WHERE cFinalAccountID='T' AND" +
                        "       vTypeDrCr = N'Cr' AND" +
                        "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))" +
                        " GROUP BY vTypeName, iShortIndex, vDrCr) IT" +
                      " GROUP BY vTypeName, iShortIndex " + (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                      "ORDER BY iShortIndex";
            cmdSearch.CommandText = cmdText;

            dtTradingCr = dbh.GetInitedDataTableObject(cmdSearch, true);

            // A negative balance here means the type belongs on the other side. Example: a
            // debit-side type at -75 is added to dtTradingCr as 75 and removed from dtTradingDr.
            for (int i = 0; i < dtTradingDr.Rows.Count; i++)
            {
                amount = Convert.ToDouble(dtTradingDr.Rows[i]["dBalance"]);
                if (amount < 0)
                {
                    DataRow item = dtTradingCr.NewRow();
                    item["vTypeName"] = dtTradingDr.Rows[i]["vTypeName"];
                    item["dBalance"] = amount * -1;
                    dtTradingCr.Rows.Add(item);
                    // RemoveAt shifts the following rows up by one, so i is stepped back to test
                    // the row that now sits at index i.
                    dtTradingDr.Rows.RemoveAt(i);
                    i--;
                }
            }
            // Rows moved in by the loop above are positive, so they are not moved back. Rows moved
            // out here are appended to dtTradingDr after its loop has ended, so they are not
            // tested again.
            for (int i = 0; i < dtTradingCr.Rows.Count; i++)
            {
                amount = Convert.ToDouble(dtTradingCr.Rows[i]["dBalance"]);
                if (amount < 0)
                {
                    DataRow item = dtTradingDr.NewRow();
                    item["vTypeName"] = dtTradingCr.Rows[i]["vTypeName"];
                    item["dBalance"] = amount * -1;
                    dtTradingDr.Rows.Add(item);
                    dtTradingCr.Rows.RemoveAt(i);
                    i--;
                }
            }

            // amount is reused here for opening stock. The stock rows are added after the swap
            // loops, so they stay on their side whatever their sign: opening stock goes to the top
            // of the debit side and closing stock to the end of the credit side, after any moved
            // rows. A stock row is left out only when chkSuppressZeros is checked and its value is
            // 0.
            amount = FinalAccount.GetOpeningStockBalances(dbh);
            closingStockAmount = FinalAccount.GetClosingStockBalances(dbh, dayAfterBalance);
            ////Insert Opening Stock
            if (!chkSuppressZeros.Checked || amount != 0)
            {
                DataRow item = dtTradingDr.NewRow();
                item["vTypeName"] = "Opening Stock";
                item["dBalance"] = amount;
                dtTradingDr.Rows.InsertAt(item, 0);
            }
            ////Insert Closing Stock
            if (!chkSuppressZeros.Checked || closingStockAmount != 0)
            {
                DataRow item = dtTradingCr.NewRow();
                item["vTypeName"] = "Closing Stock";
                item["dBalance"] = closingStockAmount;
                dtTradingCr.Rows.Add(item);
            }

            // The profit-and-loss queries repeat the trading ones with cFinalAccountID 'P'; only
            // the trading side gets stock rows.
            cmdText = "SELECT vTypeName, SUM(dAmount) AS dBalance FROM" +
                        "(SELECT vTypeName," +
                        "       iShortIndex, vDrCr," +
                        "       (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) -" +
                        "       (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END)" +
                        "       AS dAmount" +
                        " FROM VW_LedgerTransaction" +
                        " WHERE cFinalAccountID='P' AND" +
                        "       vTypeDrCr = N'Dr' AND" +
                        "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))" +
                        " GROUP BY vTypeName, iShortIndex, vDrCr) IT" +
                      " GROUP BY vTypeName, iShortIndex " + (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                      "ORDER BY iShortIndex";
            cmdSearch.CommandText = cmdText;
            dtPLDr = dbh.GetInitedDataTableObject(cmdSearch, true);

            cmdText = "SELECT vTypeName, SUM(dAmount) AS dBalance FROM" +
                        "(SELECT vTypeName," +
                        "       iShortIndex, vDrCr," +
                        "       (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) -" +
                        "       (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END)" +
                        "       AS dAmount" +
                        " FROM VW_LedgerTransaction" +
                        " WHERE cFinalAccountID='P' AND" +
                        "       vTypeDrCr = N'Cr' AND" +
                        "       ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))" +
                        " GROUP BY vTypeName, iShortIndex, vDrCr) IT" +
                      " GROUP BY vTypeName, iShortIndex " + (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                      "ORDER BY iShortIndex";
            cmdSearch.CommandText = cmdText;
            dtPLCr = dbh.GetInitedDataTableObject(cmdSearch, true);

            // This is the same negative-balance swap as for trading, with the same step back after
            // each removal.
            for (int i = 0; i < dtPLDr.Rows.Count; i++)
            {
                amount = Convert.ToDouble(dtPLDr.Rows[i]["dBalance"]);
                if (amount < 0)
                {
                    DataRow item = dtPLCr.NewRow();
                    item["vTypeName"] = dtPLDr.Rows[i]["vTypeName"];
                    item["dBalance"] = amount * -1;
                    dtPLCr.Rows.Add(item);
                    dtPLDr.Rows.RemoveAt(i);
                    i--;
                }
            }
            for (int i = 0; i < dtPLCr.Rows.Count; i++)
            {
                amount = Convert.ToDouble(dtPLCr.Rows[i]["dBalance"]);
                if (amount < 0)
                {
                    DataRow item = dtPLDr.NewRow();
                    item["vTypeName"] = dtPLCr.Rows[i]["vTypeName"];
                    item["dBalance"] = amount * -1;
                    dtPLDr.Rows.Add(item);
                    dtPLCr.Rows.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Applies the preference font to the form and a bold copy of it to the header labels, date
        /// picker and view selector. It also sets the preference colours for normal and alternating
        /// grid rows.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font df = PreferenceSetting.Default.DefaultFont;
            this.Font = df;
            Font dfb = new Font(df, FontStyle.Bold);
            this.lblTopInfo.Font = dfb;
            this.lblTitle.Font = dfb;
            this.dtpDate.Font = dfb;
            this.cmbPLView.Font = dfb;
            this.dgvResult.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
            this.dgvResult.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;
        }

        /// <summary>
        /// Fills the six-column view, where columns 0 to 2 hold debit group, ledger and amount and
        /// columns 3 to 5 hold the credit ones. It builds its columns inline instead of calling
        /// Init4ColumnPL, then follows the same trading, carry-down and profit-and-loss steps. Each
        /// group name is shown only on the first row of a run of rows with that name.
        /// </summary>
        private void LoadFinalAccountByLedgerGroupWithLedger()
        {
            int rCount, plStartRow;
            string previousGroup, currentGroup;
            double sumDr, sumCr, tradingBalance = 0;
            DateTime dayAfterBalance = this.dtpDate.ValueASDateOnly.AddDays(1);

            this.currentPhase = DrillPhase.FinalAccount;

            #region Init4ColumnPL
            // Unbinds the grid and drops the previous columns so that the six new columns start at
            // index 0, which matches the indexes used below.
            this.dgvResult.DataSource = null;
            this.dgvResult.Columns.Clear();
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn tradingGroup = new DataGridViewTextBoxColumn();
            (tradingGroup as DataGridViewTextBoxColumn).SortMode = DataGridViewColumnSortMode.NotSortable;
            tradingGroup.HeaderText = "GROUP";
            tradingGroup.MinimumWidth = 100;
            tradingGroup.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewColumn tradingLedger = new DataGridViewTextBoxColumn();
            (tradingLedger as DataGridViewTextBoxColumn).SortMode = DataGridViewColumnSortMode.NotSortable;
            tradingLedger.HeaderText = _sPartulars1;
            tradingLedger.MinimumWidth = 100;
            tradingLedger.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewColumn tradingAmount = new DataGridViewTextBoxColumn();
            (tradingAmount as DataGridViewTextBoxColumn).SortMode = DataGridViewColumnSortMode.NotSortable;
            // Only the two amount columns get the 0.00 format and right alignment. The sums below
            // read FormattedValue, so they see amounts as displayed under this format.
            tradingAmount.HeaderText = "AMOUNT";
            tradingAmount.DefaultCellStyle.Format = "0.00";
            tradingAmount.MinimumWidth = 90;
            tradingAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewColumn plGroup = new DataGridViewTextBoxColumn();
            (plGroup as DataGridViewTextBoxColumn).SortMode = DataGridViewColumnSortMode.NotSortable;
            plGroup.HeaderText = "GROUP";
            plGroup.MinimumWidth = 100;
            plGroup.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewColumn plLedger = new DataGridViewTextBoxColumn();
            (plLedger as DataGridViewTextBoxColumn).SortMode = DataGridViewColumnSortMode.NotSortable;
            plLedger.HeaderText = _sPartulars2;
            plLedger.MinimumWidth = 100;
            plLedger.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewColumn plAmount = new DataGridViewTextBoxColumn();
            (plAmount as DataGridViewTextBoxColumn).SortMode = DataGridViewColumnSortMode.NotSortable;
            plAmount.HeaderText = "AMOUNT";
            plAmount.MinimumWidth = 90;
            plAmount.DefaultCellStyle.Format = "0.00";
            plAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.dgvResult.Columns.Add(tradingGroup);
            this.dgvResult.Columns.Add(tradingLedger);
            this.dgvResult.Columns.Add(tradingAmount);
            this.dgvResult.Columns.Add(plGroup);
            this.dgvResult.Columns.Add(plLedger);
            this.dgvResult.Columns.Add(plAmount);

            WELMERIO.Core.RUtil.DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            #endregion

            DataTable dtTradingDr, dtTradingCr, dtPLDr, dtPLCr;
            // The tables must have vGroupName, vLedgerName and dBalance, which are read by name
            // below. Only adjacent rows with the same group are merged, so each table needs its
            // rows in group order.
            InitDTFinalAccountByLedgerGroupWithLedger(out dtTradingDr, out dtTradingCr, out dtPLDr, out dtPLCr);
            #region Load Final Account Data
            rCount = dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count : dtTradingDr.Rows.Count;
            if (rCount > 0)
            {
                rCount = rCount + 2;

                this.dgvResult.Rows.Add(rCount);

                previousGroup = "";
                for (int i = 0; i < dtTradingDr.Rows.Count; i++)
                {
                    currentGroup = dtTradingDr.Rows[i]["vGroupName"].ToString();
                    // A group name is written only when it differs from the row above on the same
                    // side. Example: Rent and Wages under Expenses, then Goods under Purchases,
                    // show Expenses on the first row and Purchases on the third. A group that
                    // appears again later is shown again.
                    if (currentGroup == previousGroup)
                    {
                        this.dgvResult[0, i].Value = "";
                    }
                    else
                    {
                        this.dgvResult[0, i].Value = currentGroup;
                        previousGroup = currentGroup;
                    }

                    this.dgvResult[1, i].Value = dtTradingDr.Rows[i]["vLedgerName"];
                    this.dgvResult[2, i].Value = dtTradingDr.Rows[i]["dBalance"];
                }

                // previousGroup is reset so that the credit side shows its first group even if it
                // matches the last debit group.
                previousGroup = "";
                for (int i = 0; i < dtTradingCr.Rows.Count; i++)
                {
                    currentGroup = dtTradingCr.Rows[i]["vGroupName"].ToString();
                    if (currentGroup == previousGroup)
                    {
                        this.dgvResult[3, i].Value = "";
                    }
                    else
                    {
                        this.dgvResult[3, i].Value = currentGroup;
                        previousGroup = currentGroup;
                    }

                    this.dgvResult[4, i].Value = dtTradingCr.Rows[i]["vLedgerName"];
                    this.dgvResult[5, i].Value = dtTradingCr.Rows[i]["dBalance"];
                }

                sumDr = sumCr = 0;
                // In this layout the amounts sit in columns 2 and 5; the two reserved rows are
                // again skipped.
                for (int r = 0; r < this.dgvResult.RowCount - 2; r++)
                {
                    sumDr += MyCore.GetDouble(this.dgvResult[2, r].FormattedValue);
                    sumCr += MyCore.GetDouble(this.dgvResult[5, r].FormattedValue);
                }
                tradingBalance = sumDr - sumCr;
                // The split matches the ledger-type view: a loss c/d goes in credit group column 3
                // with its amount in column 5, and both totals are sumDr.
                if (tradingBalance > 0)
                {
                    this.dgvResult[3, this.dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    this.dgvResult[5, this.dgvResult.RowCount - 2].Value = tradingBalance;

                    this.dgvResult[2, this.dgvResult.RowCount - 1].Value = sumDr;
                    this.dgvResult[5, this.dgvResult.RowCount - 1].Value = sumDr;
                }
                else if (tradingBalance < 0)
                {
                    // The welmerio profit label goes in the debit group column, beside its amount in
                    // column 2.
                    this.dgvResult[0, this.dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    this.dgvResult[2, this.dgvResult.RowCount - 2].Value = (tradingBalance) * -1;
                    this.dgvResult[2, this.dgvResult.RowCount - 1].Value = sumCr;
                    this.dgvResult[5, this.dgvResult.RowCount - 1].Value = sumCr;
                }
                else
                {
                    this.dgvResult[2, this.dgvResult.RowCount - 1].Value = sumDr;
                    this.dgvResult[5, this.dgvResult.RowCount - 1].Value = sumCr;
                }
                WELMERIO.Core.RUtil.DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
            // The b/d row gets only vGroupName and dBalance, so its label shows in the group
            // column and its ledger cell takes the new row's default.
            if (tradingBalance > 0)
            {
                DataRow newRow = dtPLDr.NewRow();
                newRow["vGroupName"] = _sWelmerioLossString + " b/d";
                newRow["dBalance"] = tradingBalance;

                dtPLDr.Rows.InsertAt(newRow, 0);
            }
            else if (tradingBalance < 0)
            {
                DataRow newRow = dtPLCr.NewRow();
                newRow["vGroupName"] = _sWelmerioProfitString + " b/d";
                newRow["dBalance"] = (tradingBalance) * -1;

                dtPLCr.Rows.InsertAt(newRow, 0);
            }

            rCount = dtPLCr.Rows.Count > dtPLDr.Rows.Count ? dtPLCr.Rows.Count : dtPLDr.Rows.Count;
            if (rCount > 0)
            {
                // As in the ledger-type view, profit and loss rows start at plStartRow, below the trading
                // totals row.
                plStartRow = this.dgvResult.RowCount;
                rCount = rCount + 2;

                this.dgvResult.Rows.Add(rCount);

                previousGroup = "";
                for (int i = 0; i < dtPLDr.Rows.Count; i++)
                {
                    currentGroup = dtPLDr.Rows[i]["vGroupName"].ToString();
                    if (currentGroup == previousGroup)
                    {
                        this.dgvResult[0, i + plStartRow].Value = "";
                    }
                    else
                    {
                        this.dgvResult[0, i + plStartRow].Value = currentGroup;
                        previousGroup = currentGroup;
                    }

                    this.dgvResult[1, i + plStartRow].Value = dtPLDr.Rows[i]["vLedgerName"];
                    this.dgvResult[2, i + plStartRow].Value = dtPLDr.Rows[i]["dBalance"];
                }

                previousGroup = "";
                // previousGroup is reset again for the credit side of the profit-and-loss block.
                for (int i = 0; i < dtPLCr.Rows.Count; i++)
                {
                    currentGroup = dtPLCr.Rows[i]["vGroupName"].ToString();
                    if (currentGroup == previousGroup)
                    {
                        this.dgvResult[3, i + plStartRow].Value = "";
                    }
                    else
                    {
                        this.dgvResult[3, i + plStartRow].Value = currentGroup;
                        previousGroup = currentGroup;
                    }

                    this.dgvResult[4, i + plStartRow].Value = dtPLCr.Rows[i]["vLedgerName"];
                    this.dgvResult[5, i + plStartRow].Value = dtPLCr.Rows[i]["dBalance"];
                }

                sumDr = sumCr = 0;
                // Sums only profit and loss item rows, including the brought-down welmerio amount.
                for (int r = plStartRow; r < this.dgvResult.RowCount - 2; r++)
                {
                    sumDr += MyCore.GetDouble(this.dgvResult[2, r].FormattedValue);
                    sumCr += MyCore.GetDouble(this.dgvResult[5, r].FormattedValue);
                }
                // The net result works as in the ledger-type view, with labels in columns 0 and 3
                // and amounts in columns 2 and 5. Example: debits of 400 and credits of 650 give a
                // net profit of 250 in the debit columns and 650 in both totals.
                if (sumDr > sumCr)
                {
                    this.dgvResult[3, this.dgvResult.RowCount - 2].Value = _sNetLossString;
                    this.dgvResult[5, this.dgvResult.RowCount - 2].Value = sumDr - sumCr;

                    this.dgvResult[2, this.dgvResult.RowCount - 1].Value = sumDr;
                    this.dgvResult[5, this.dgvResult.RowCount - 1].Value = sumDr;
                }
                else if (sumDr < sumCr)
                {
                    this.dgvResult[0, this.dgvResult.RowCount - 2].Value = _sNetProfitString;
                    this.dgvResult[2, this.dgvResult.RowCount - 2].Value = (sumCr - sumDr);

                    this.dgvResult[2, this.dgvResult.RowCount - 1].Value = sumCr;
                    this.dgvResult[5, this.dgvResult.RowCount - 1].Value = sumCr;
                }
                else
                {
                    this.dgvResult[2, this.dgvResult.RowCount - 1].Value = sumDr;
                    this.dgvResult[5, this.dgvResult.RowCount - 1].Value = sumCr;
                }
                WELMERIO.Core.RUtil.DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
            #endregion
        }
    }
}
