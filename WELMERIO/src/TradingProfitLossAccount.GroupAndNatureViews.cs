/*
 * Builds a Trading and a Profit and Loss account in the four-column grid dgvResult, with rows
 * labelled either by ledger group or by ledger nature. Each Load method sets the phase and
 * prepares the grid, then gets four tables from its Init method: trading debit and credit, and
 * profit and loss debit and credit. The Init method queries VW_LedgerTransaction up to the date
 * picked in dtpDate, moves negative balances to the opposite side and adds the stock rows to the
 * trading tables. The Load method then writes the trading section and turns its difference into a
 * b/d row in the profit and loss tables. Last, it appends the profit and loss section with the net
 * profit or loss. The trading section must come first because the profit and loss section depends
 * on its difference, and chkSuppressZeros affects every query and both stock rows.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using System.Data.SqlClient;
using System.Data;

namespace WELMERIO.Forms
{
    public partial class TradingProfitLossAccount : FormExtended
    {
        #region Events

        /// <summary>
        /// Each section is laid out as Dr name, Dr amount, Cr name, Cr amount, followed by a
        /// balancing row and a totals row. The trading difference is computed here and carried into
        /// the profit and loss tables before that section is sized.
        /// </summary>
        private void LoadFinalAccountByLedgerGroup()
        {
            int dgvRowCount;
            double totalPurchaseDebit;
            double totalSaleCredit;
            // welmerioBalance starts at 0 so that, if the trading section is skipped for having no
            // rows, neither b/d branch below adds anything.
            double welmerioBalance = 0;

            DateTime dtValuationBefore = dtpDate.ValueASDateOnly.AddDays(1);

            currentPhase = DrillPhase.FinalAccount;

            Init4ColumnPL();

            DataTable dtTradingDr;
            DataTable dtTradingCr;
            DataTable dtPLDr;
            DataTable dtPLCr;

            // In the ledger rows of these tables, negative balances have already been moved across
            // as positive amounts. The opening and closing stock rows are used exactly as
            // FinalAccount returns them.
            InitFinalAccountByLedgerGroup(out dtTradingDr, out dtTradingCr, out dtPLDr, out dtPLCr);

            // The section is as tall as its longer side, and the shorter side's extra cells stay
            // empty. For example, 5 debit rows and 3 credit rows give 5.
            dgvRowCount = (dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ? dtTradingCr.Rows.Count
                                                                        : dtTradingDr.Rows.Count);
            if (dgvRowCount > 0)
            {
                // Two rows are added for each section. Index RowCount - 2 holds the balancing
                // entry and RowCount - 1 holds the totals. With 5 data rows that makes 7 rows,
                // with the extra rows at indexes 5 and 6.
                dgvRowCount += 2;
                // The loops below write from row 0, so they land on these new rows only if the
                // grid held no rows before this Add.
                this.dgvResult.Rows.Add(dgvRowCount);

                // The debit side fills columns 0 and 1 from the top in table order. That order is
                // the query's iShortIndex order, with opening stock first and rows moved over from
                // the credit side at the end.
                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    dgvResult[0, iRow].Value = dtTradingDr.Rows[iRow]["vGroupName"];
                    dgvResult[1, iRow].Value = dtTradingDr.Rows[iRow]["dBalance"];
                }

                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    dgvResult[2, iRow].Value = dtTradingCr.Rows[iRow]["vGroupName"];
                    dgvResult[3, iRow].Value = dtTradingCr.Rows[iRow]["dBalance"];
                }

                totalPurchaseDebit = totalSaleCredit = 0;
                // The totals are read back from the formatted grid cells rather than from the
                // tables. The loop stops before the last two rows, so the balancing entry is not
                // counted in its own total.
                for (int iRow = 0; iRow < this.dgvResult.RowCount - 2; iRow++)
                {
                    totalPurchaseDebit += MyCore.GetDouble(this.dgvResult[1, iRow].FormattedValue);
                    totalSaleCredit += MyCore.GetDouble(this.dgvResult[3, iRow].FormattedValue);
                }

                // A positive value means debits are larger than credits, which is a welmerio loss.
                // For example, Dr 1000 and Cr 800 give 200. The loss is carried down on the credit
                // side, and both totals show 1000.
                welmerioBalance = totalPurchaseDebit - totalSaleCredit;
                if (welmerioBalance > 0)
                {
                    // The balancing figure goes on the smaller side, so both total cells show the
                    // larger sum.
                    dgvResult[2, this.dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    dgvResult[3, this.dgvResult.RowCount - 2].Value = welmerioBalance;
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                }
                else if (welmerioBalance < 0)
                {
                    dgvResult[0, this.dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    // A negative welmerio balance is a welmerio profit. For example, Dr 800 and Cr 1000
                    // give -200. It is shown as 200 on the debit side, and both totals show 1000.
                    dgvResult[1, this.dgvResult.RowCount - 2].Value = welmerioBalance * -1;
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                }
                else
                {
                    // When the sides are equal, row RowCount - 2 is left blank and the totals row
                    // shows the two equal sums.
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                }

                // At this point the last grid row is the trading totals row, so that row gets the
                // total-row colour.
                DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }

            // welmerioBalance stays 0 when the trading tables are both empty. In that case no b/d row
            // enters profit and loss.
            if (welmerioBalance > 0)
            {
                // NewRow builds the b/d row from dtPLDr's own columns, so it has vGroupName and
                // dBalance like the query rows.
                DataRow drTmp = dtPLDr.NewRow();
                drTmp["vGroupName"] = _sWelmerioLossString + " b/d";
                drTmp["dBalance"] = welmerioBalance;
                // The welmerio loss brought down is placed first on the profit and loss debit side,
                // which is the side opposite the c/d entry above.
                dtPLDr.Rows.InsertAt(drTmp, 0);
            }
            else if (welmerioBalance < 0)
            {
                DataRow drTmp = dtPLCr.NewRow();
                drTmp["vGroupName"] = _sWelmerioProfitString + " b/d";
                drTmp["dBalance"] = welmerioBalance * -1;
                // The welmerio profit brought down is placed first on the credit side, as a positive
                // amount.
                dtPLCr.Rows.InsertAt(drTmp, 0);
            }

            // The size is taken after the b/d row has been inserted, so that row gets a grid row.
            // A trading difference alone is enough to make this section appear.
            dgvRowCount = (dtPLCr.Rows.Count > dtPLDr.Rows.Count ? dtPLCr.Rows.Count
                                                                   : dtPLDr.Rows.Count);
            if (dgvRowCount > 0)
            {
                dgvRowCount += 2;

                // dgvStartRow is the first row of this section. It equals the height of the
                // trading section, or the earlier row count if that section was skipped, and every
                // index below is offset by it.
                int dgvStartRow = this.dgvResult.RowCount;
                this.dgvResult.Rows.Add(dgvRowCount);

                for (int iRow = 0; iRow < dtPLDr.Rows.Count; iRow++)
                {
                    dgvResult[0, iRow + dgvStartRow].Value = dtPLDr.Rows[iRow]["vGroupName"];
                    dgvResult[1, iRow + dgvStartRow].Value = dtPLDr.Rows[iRow]["dBalance"];
                }

                for (int iRow = 0; iRow < dtPLCr.Rows.Count; iRow++)
                {
                    dgvResult[2, iRow + dgvStartRow].Value = dtPLCr.Rows[iRow]["vGroupName"];
                    dgvResult[3, iRow + dgvStartRow].Value = dtPLCr.Rows[iRow]["dBalance"];
                }

                totalPurchaseDebit = totalSaleCredit = 0;
                // Starting at dgvStartRow keeps the trading figures out of these totals, while the
                // b/d row is counted because it is now part of the profit and loss tables. For
                // example, a trading loss b/d of 200 plus expenses of 300 on the debit side,
                // against income of 600 on the credit side, gives totals of 500 and 600.
                for (int iRow = dgvStartRow; iRow < this.dgvResult.RowCount - 2; iRow++)
                {
                    totalPurchaseDebit += MyCore.GetDouble(this.dgvResult[1, iRow].FormattedValue);
                    totalSaleCredit += MyCore.GetDouble(this.dgvResult[3, iRow].FormattedValue);
                }

                if (totalPurchaseDebit > totalSaleCredit)
                {
                    // The net loss label gets no " c/d" suffix, unlike the welmerio figures.
                    dgvResult[2, this.dgvResult.RowCount - 2].Value = _sNetLossString;
                    dgvResult[3, this.dgvResult.RowCount - 2].Value = totalPurchaseDebit - totalSaleCredit;
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                }
                else if (totalPurchaseDebit < totalSaleCredit)
                {
                    // Continuing the example, 600 - 500 gives a net profit of 100, placed on the
                    // debit side, and both totals show 600.
                    dgvResult[0, this.dgvResult.RowCount - 2].Value = _sNetProfitString;
                    dgvResult[1, this.dgvResult.RowCount - 2].Value = totalSaleCredit - totalPurchaseDebit;
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                }
                else
                {
                    // Equal sides leave the balancing row blank, and the two sums are shown as
                    // they are.
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                }

                // This styles the profit and loss totals row, which is now the grid's last row.
                DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
        }

        /// <summary>
        /// Runs one query per section and side, all through one SqlCommand, and rearranges the
        /// results so that the balance rows in each table are zero or more. Rows keep only the
        /// columns vGroupName and dBalance. The opening and closing stock rows are added to the
        /// trading tables only.
        /// </summary>
        private void InitFinalAccountByLedgerGroup(out DataTable dtTradingDr, out DataTable dtTradingCr,
                                                  out DataTable dtPLDr, out DataTable dtPLCr)
        {
            string sCommandText;
            double dValue;

            // The comparison below is a strict less-than, so adding a day takes in transactions
            // dated on the selected day itself. Rows with no transaction date are always included.
            DateTime dtValuationBefore = dtpDate.ValueASDateOnly.AddDays(1);

            // The inner query makes one row per group, index and vDrCr value, holding either the
            // debit sum or the negative credit sum. The outer query adds these into a net
            // debit-minus-credit balance. For example, Dr 500 and Cr 120 give 380. Only trading
            // ledgers (cFinalAccountID 'T') whose vTypeDrCr is 'Dr' are read. HAVING drops zero
            // balances only when chkSuppressZeros is checked.
            sCommandText = @"SELECT vGroupName, SUM(dAmount) AS dBalance FROM
                                    (SELECT vGroupName,
                                    iShortIndex, vDrCr,
                                    (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) -
                                    (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END)
                                    AS dAmount
                                     FROM VW_LedgerTransaction
                                    WHERE cFinalAccountID='T' AND
                                          vTypeDrCr = N'Dr' AND
                                          ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))
                                    GROUP BY vGroupName, iShortIndex, vDrCr) IT
                             GROUP BY vGroupName, iShortIndex " +
              (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
              "ORDER BY iShortIndex";

            // The same command and its @ValuationBefore parameter are reused for all four queries.
            // After this point only CommandText changes.
            SqlCommand cmdTmp = new SqlCommand(sCommandText);
            cmdTmp.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dtValuationBefore;

            dtTradingDr = dbh.GetInitedDataTableObject(cmdTmp, true);

            // The credit-side query mirrors the debit one. It computes credit minus debit for
            // ledgers whose vTypeDrCr is 'Cr', so a normal credit balance comes out positive.
            sCommandText = @"SELECT vGroupName, SUM(dAmount) AS dBalance FROM
                                    (SELECT vGroupName,
                                    iShortIndex, vDrCr,
                                    (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) -
                                    (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END)
                                    AS dAmount
                                     FROM VW_LedgerTransaction
                                    WHERE cFinalAccountID='T' AND
                                          vTypeDrCr = N'Cr' AND
                                          ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))
                                    GROUP BY vGroupName, iShortIndex, vDrCr) IT
                             GROUP BY vGroupName, iShortIndex " +
              (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
              "ORDER BY iShortIndex";

            cmdTmp.CommandText = sCommandText;
            dtTradingCr = dbh.GetInitedDataTableObject(cmdTmp, true);

            // A debit row with a negative net balance is moved to the credit table as a positive
            // amount, so -50 becomes 50 on the credit side. RemoveAt shifts the later rows up, and
            // i-- makes the next pass read the row that slid into index i.
            for (int i = 0; i < dtTradingDr.Rows.Count; i++)
            {
                dValue = Convert.ToDouble(dtTradingDr.Rows[i]["dBalance"]);
                if (dValue < 0)
                {
                    DataRow drTmp2 = dtTradingCr.NewRow();
                    drTmp2["vGroupName"] = dtTradingDr.Rows[i]["vGroupName"];
                    drTmp2["dBalance"] = dValue * -1;
                    dtTradingCr.Rows.Add(drTmp2);

                    dtTradingDr.Rows.RemoveAt(i);
                    i--;
                }
            }

            // This is the reverse move. Rows the first loop appended here are positive, so they
            // stay where they are. Rows appended to the debit table now are not checked again, and
            // they are positive as well.
            for (int i = 0; i < dtTradingCr.Rows.Count; i++)
            {
                dValue = Convert.ToDouble(dtTradingCr.Rows[i]["dBalance"]);
                if (dValue < 0)
                {
                    DataRow drTmp2 = dtTradingDr.NewRow();
                    drTmp2["vGroupName"] = dtTradingCr.Rows[i]["vGroupName"];
                    drTmp2["dBalance"] = dValue * -1;
                    dtTradingDr.Rows.Add(drTmp2);

                    dtTradingCr.Rows.RemoveAt(i);
                    i--;
                }
            }

            double dblTmpBalance;
            double dblTmpClosingBalance;

            // Opening stock is fetched without a date, while closing stock is fetched up to the
            // same cutoff the queries use.
            dblTmpBalance = FinalAccount.GetOpeningStockBalances(dbh);
            dblTmpClosingBalance = FinalAccount.GetClosingStockBalances(dbh, dtValuationBefore);

            // When zeros are suppressed, opening stock is shown only if it is not zero. With
            // suppression off, the row is
            // always shown.
            if (!chkSuppressZeros.Checked || dblTmpBalance != 0)
            {
                DataRow drTmp = dtTradingDr.NewRow();
                drTmp["vGroupName"] = "Opening Stock";
                drTmp["dBalance"] = dblTmpBalance;
                // Opening stock goes in at index 0, so it heads the debit side above the query
                // rows.
                dtTradingDr.Rows.InsertAt(drTmp, 0);
            }

            if (!chkSuppressZeros.Checked || dblTmpClosingBalance != 0)
            {
                DataRow drTmp = dtTradingCr.NewRow();
                drTmp["vGroupName"] = "Closing Stock";
                drTmp["dBalance"] = dblTmpClosingBalance;
                // Closing stock is appended, so it comes after any rows moved over from the debit
                // side.
                dtTradingCr.Rows.Add(drTmp);
            }


            // This query has the same shape as the trading queries but is filtered to
            // cFinalAccountID 'P'. It reuses the command and the date parameter set above.
            sCommandText = @"SELECT vGroupName, SUM(dAmount) AS dBalance FROM
                                    (SELECT vGroupName,
                                    iShortIndex, vDrCr,
                                    (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) -
                                    (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END)
                                    AS dAmount
                                    FROM VW_LedgerTransaction
                                    WHERE cFinalAccountID='P' AND
                                          vTypeDrCr = N'Dr' AND
                                          ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))
                                    GROUP BY vGroupName, iShortIndex, vDrCr) IT
                             GROUP BY vGroupName, iShortIndex " +
              (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
              "ORDER BY iShortIndex";

            cmdTmp.CommandText = sCommandText;
            dtPLDr = dbh.GetInitedDataTableObject(cmdTmp, true);

            sCommandText = @"SELECT vGroupName, SUM(dAmount) AS dBalance FROM
                                    (SELECT vGroupName,
                                    iShortIndex, vDrCr,
                                    (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) -
                                    (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END)
                                    AS dAmount
                                    FROM VW_LedgerTransaction
                                    WHERE cFinalAccountID='P' AND
                                          vTypeDrCr = N'Cr' AND
                                          ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))
                                    GROUP BY vGroupName, iShortIndex, vDrCr) IT
                             GROUP BY vGroupName, iShortIndex " +
              (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
              "ORDER BY iShortIndex";

            cmdTmp.CommandText = sCommandText;
            dtPLCr = dbh.GetInitedDataTableObject(cmdTmp, true);

            // Negative balances are moved the same way as in the trading tables. The b/d row is
            // inserted later by the caller, so it never goes through this step.
            for (int i = 0; i < dtPLDr.Rows.Count; i++)
            {
                dValue = Convert.ToDouble(dtPLDr.Rows[i]["dBalance"]);
                if (dValue < 0)
                {
                    DataRow drTmp2 = dtPLCr.NewRow();
                    drTmp2["vGroupName"] = dtPLDr.Rows[i]["vGroupName"];
                    drTmp2["dBalance"] = dValue * -1;
                    dtPLCr.Rows.Add(drTmp2);

                    dtPLDr.Rows.RemoveAt(i);
                    i--;
                }
            }

            for (int i = 0; i < dtPLCr.Rows.Count; i++)
            {
                dValue = Convert.ToDouble(dtPLCr.Rows[i]["dBalance"]);
                if (dValue < 0)
                {
                    DataRow drTmp2 = dtPLDr.NewRow();
                    drTmp2["vGroupName"] = dtPLCr.Rows[i]["vGroupName"];
                    drTmp2["dBalance"] = dValue * -1;
                    dtPLDr.Rows.Add(drTmp2);

                    dtPLCr.Rows.RemoveAt(i);
                    i--;
                }
            }
        }


        /// <summary>
        /// Works like the ledger-group version, but every row is labelled by vLedgerNature, so the
        /// b/d rows it inserts must use that column name.
        /// </summary>
        private void LoadFinalAccountByLedgerNature()
        {
            int dgvRowCount;
            double totalPurchaseDebit;
            double totalSaleCredit;
            double welmerioBalance = 0;

            DateTime dtValuationBefore = dtpDate.ValueASDateOnly.AddDays(1);

            currentPhase = DrillPhase.FinalAccount;

            Init4ColumnPL();

            DataTable dtTradingDr;
            DataTable dtTradingCr;
            DataTable dtPLDr;
            DataTable dtPLCr;

            InitDTFinalAccountByLedgerNature(out dtTradingDr, out dtTradingCr, out dtPLDr, out dtPLCr);

            // The comparison is written the other way round from the group version, but it still
            // picks the larger row count.
            dgvRowCount = (dtTradingDr.Rows.Count > dtTradingCr.Rows.Count ? dtTradingDr.Rows.Count
                                                                        : dtTradingCr.Rows.Count);
            if (dgvRowCount > 0)
            {
                dgvRowCount += 2;
                // The two extra rows again hold the balancing entry at RowCount - 2 and the totals
                // at RowCount - 1. The writes from row 0 assume the grid was empty before this
                // Add.
                this.dgvResult.Rows.Add(dgvRowCount);

                for (int iRow = 0; iRow < dtTradingDr.Rows.Count; iRow++)
                {
                    dgvResult[0, iRow].Value = dtTradingDr.Rows[iRow]["vLedgerNature"];
                    dgvResult[1, iRow].Value = dtTradingDr.Rows[iRow]["dBalance"];
                }

                for (int iRow = 0; iRow < dtTradingCr.Rows.Count; iRow++)
                {
                    dgvResult[2, iRow].Value = dtTradingCr.Rows[iRow]["vLedgerNature"];
                    dgvResult[3, iRow].Value = dtTradingCr.Rows[iRow]["dBalance"];
                }

                totalPurchaseDebit = totalSaleCredit = 0;
                // The totals are parsed from the displayed cells of columns 1 and 3, leaving out
                // the two extra rows.
                for (int iRow = 0; iRow < this.dgvResult.RowCount - 2; iRow++)
                {
                    totalPurchaseDebit += MyCore.GetDouble(this.dgvResult[1, iRow].FormattedValue);
                    totalSaleCredit += MyCore.GetDouble(this.dgvResult[3, iRow].FormattedValue);
                }

                // A positive value is a welmerio loss carried down on the credit side, and a negative
                // value is a welmerio profit carried down on the debit side.
                welmerioBalance = totalPurchaseDebit - totalSaleCredit;
                if (welmerioBalance > 0)
                {
                    dgvResult[2, this.dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    dgvResult[3, this.dgvResult.RowCount - 2].Value = welmerioBalance;
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                }
                else if (welmerioBalance < 0)
                {
                    dgvResult[0, this.dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    dgvResult[1, this.dgvResult.RowCount - 2].Value = welmerioBalance * -1;
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                }
                else
                {
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                }

                DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }

            // If the trading section had no rows, welmerioBalance is still 0 and nothing is brought
            // down.
            if (welmerioBalance > 0)
            {
                DataRow drTmp = dtPLDr.NewRow();
                // These tables come from the ledger-nature queries, so the label goes in
                // vLedgerNature.
                drTmp["vLedgerNature"] = _sWelmerioLossString + " b/d";
                drTmp["dBalance"] = welmerioBalance;
                dtPLDr.Rows.InsertAt(drTmp, 0);
            }
            else if (welmerioBalance < 0)
            {
                DataRow drTmp = dtPLCr.NewRow();
                drTmp["vLedgerNature"] = _sWelmerioProfitString + " b/d";
                drTmp["dBalance"] = welmerioBalance * -1;
                dtPLCr.Rows.InsertAt(drTmp, 0);
            }

            // This is sized after the b/d insertion, so a trading difference alone can create the
            // profit and loss section.
            dgvRowCount = (dtPLCr.Rows.Count > dtPLDr.Rows.Count ? dtPLCr.Rows.Count
                                                                : dtPLDr.Rows.Count);
            if (dgvRowCount > 0)
            {
                dgvRowCount += 2;

                // The profit and loss rows start right after whatever rows are already in the
                // grid.
                int dgvStartRow = this.dgvResult.RowCount;
                this.dgvResult.Rows.Add(dgvRowCount);

                for (int iRow = 0; iRow < dtPLDr.Rows.Count; iRow++)
                {
                    dgvResult[0, iRow + dgvStartRow].Value = dtPLDr.Rows[iRow]["vLedgerNature"];
                    dgvResult[1, iRow + dgvStartRow].Value = dtPLDr.Rows[iRow]["dBalance"];
                }

                for (int iRow = 0; iRow < dtPLCr.Rows.Count; iRow++)
                {
                    dgvResult[2, iRow + dgvStartRow].Value = dtPLCr.Rows[iRow]["vLedgerNature"];
                    dgvResult[3, iRow + dgvStartRow].Value = dtPLCr.Rows[iRow]["dBalance"];
                }

                totalPurchaseDebit = totalSaleCredit = 0;
                // Only rows from dgvStartRow on are summed, so the b/d row counts here and the
                // trading rows do not.
                for (int iRow = dgvStartRow; iRow < this.dgvResult.RowCount - 2; iRow++)
                {
                    totalPurchaseDebit += MyCore.GetDouble(this.dgvResult[1, iRow].FormattedValue);
                    totalSaleCredit += MyCore.GetDouble(this.dgvResult[3, iRow].FormattedValue);
                }

                // A loss goes on the credit side and a profit on the debit side, and both totals
                // show the larger sum.
                if (totalPurchaseDebit > totalSaleCredit)
                {
                    dgvResult[2, this.dgvResult.RowCount - 2].Value = _sNetLossString;
                    dgvResult[3, this.dgvResult.RowCount - 2].Value = totalPurchaseDebit - totalSaleCredit;
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                }
                else if (totalPurchaseDebit < totalSaleCredit)
                {
                    dgvResult[0, this.dgvResult.RowCount - 2].Value = _sNetProfitString;
                    dgvResult[1, this.dgvResult.RowCount - 2].Value = totalSaleCredit - totalPurchaseDebit;
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                }
                else
                {
                    dgvResult[1, this.dgvResult.RowCount - 1].Value = totalPurchaseDebit;
                    dgvResult[3, this.dgvResult.RowCount - 1].Value = totalSaleCredit;
                }

                DGVUtil.SetDataGridViewLastRowStyle(this.dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
        }

        /// <summary>
        /// Runs the same four queries and side moves as InitFinalAccountByLedgerGroup, but groups
        /// by vLedgerNature. Rows with the same nature and the same iShortIndex merge into one
        /// line, while the same nature under different iShortIndex values stays as separate lines.
        /// </summary>
        private void InitDTFinalAccountByLedgerNature(out DataTable dtTradingDr, out DataTable dtTradingCr,
                                                       out DataTable dtPLDr, out DataTable dtPLCr)
        {
            string sCommandText;
            double dValue;

            DateTime dtValuationBefore = dtpDate.ValueASDateOnly.AddDays(1);

            // The net balance per nature is debit minus credit, for trading ledgers whose
            // vTypeDrCr is 'Dr', up to and including the selected date.
            sCommandText = @"SELECT vLedgerNature, SUM(dAmount) AS dBalance FROM
                                    (SELECT vLedgerNature,
                                    iShortIndex, vDrCr,
                                    (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) -
                                    (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END)
                                    AS dAmount
                                     FROM VW_LedgerTransaction
                                    WHERE cFinalAccountID='T' AND
                                          vTypeDrCr = N'Dr' AND
                                          ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))
                                    GROUP BY vLedgerNature, iShortIndex, vDrCr) IT
                             GROUP BY vLedgerNature, iShortIndex " +
              (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
              "ORDER BY iShortIndex";

            SqlCommand cmdTmp = new SqlCommand(sCommandText);
            // This one parameter serves all four queries below, because later steps change only
            // CommandText.
            cmdTmp.Parameters.Add("@ValuationBefore", System.Data.SqlDbType.SmallDateTime).Value = dtValuationBefore;

            dtTradingDr = dbh.GetInitedDataTableObject(cmdTmp, true);

            // The credit side computes credit minus debit, so its normal balances are positive.
            sCommandText = @"SELECT vLedgerNature, SUM(dAmount) AS dBalance FROM
                                    (SELECT vLedgerNature,
                                    iShortIndex, vDrCr,
                                    (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) -
                                    (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END)
                                    AS dAmount
                                     FROM VW_LedgerTransaction
                                    WHERE cFinalAccountID='T' AND
                                          vTypeDrCr = N'Cr' AND
                                          ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))
                                    GROUP BY vLedgerNature, iShortIndex, vDrCr) IT
                             GROUP BY vLedgerNature, iShortIndex " +
              (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
              "ORDER BY iShortIndex";

            cmdTmp.CommandText = sCommandText;
            dtTradingCr = dbh.GetInitedDataTableObject(cmdTmp, true);

            // A negative debit balance moves to the credit table as a positive amount. i--
            // re-reads the index after RemoveAt shifts the rows up.
            for (int i = 0; i < dtTradingDr.Rows.Count; i++)
            {
                dValue = Convert.ToDouble(dtTradingDr.Rows[i]["dBalance"]);
                if (dValue < 0)
                {
                    DataRow drTmp2 = dtTradingCr.NewRow();
                    drTmp2["vLedgerNature"] = dtTradingDr.Rows[i]["vLedgerNature"];
                    drTmp2["dBalance"] = dValue * -1;
                    dtTradingCr.Rows.Add(drTmp2);

                    dtTradingDr.Rows.RemoveAt(i);
                    i--;
                }
            }

            // Negative credit balances move to the debit table. Rows added by the loop above are
            // already positive, so they are left in place.
            for (int i = 0; i < dtTradingCr.Rows.Count; i++)
            {
                dValue = Convert.ToDouble(dtTradingCr.Rows[i]["dBalance"]);
                if (dValue < 0)
                {
                    DataRow drTmp2 = dtTradingDr.NewRow();
                    drTmp2["vLedgerNature"] = dtTradingCr.Rows[i]["vLedgerNature"];
                    drTmp2["dBalance"] = dValue * -1;
                    dtTradingDr.Rows.Add(drTmp2);

                    dtTradingCr.Rows.RemoveAt(i);
                    i--;
                }
            }

            double dblTmpBalance;
            double dblTmpClosingBalance;
            dblTmpBalance = FinalAccount.GetOpeningStockBalances(dbh);
            // Closing stock uses the same cutoff date as the queries. Opening stock takes no date.
            dblTmpClosingBalance = FinalAccount.GetClosingStockBalances(dbh, dtValuationBefore);

            // With suppression on, only a stock value other than zero is shown. With it off, the row
            // always appears, even at zero.
            if (!chkSuppressZeros.Checked || dblTmpBalance != 0)
            {
                DataRow drTmp = dtTradingDr.NewRow();
                drTmp["vLedgerNature"] = "Opening Stock";
                drTmp["dBalance"] = dblTmpBalance;
                // Opening stock heads the debit side of the trading section.
                dtTradingDr.Rows.InsertAt(drTmp, 0);
            }

            if (!chkSuppressZeros.Checked || dblTmpClosingBalance != 0)
            {
                DataRow drTmp = dtTradingCr.NewRow();
                drTmp["vLedgerNature"] = "Closing Stock";
                drTmp["dBalance"] = dblTmpClosingBalance;
                // Closing stock lands at the bottom of the credit side, after any rows moved over.
                dtTradingCr.Rows.Add(drTmp);
            }


            // The profit and loss debit query is filtered to cFinalAccountID 'P', with the same
            // net debit-minus-credit shape as the trading query.
            sCommandText = @"SELECT vLedgerNature, SUM(dAmount) AS dBalance FROM
                                    (SELECT vLedgerNature,
                                    iShortIndex, vDrCr,
                                    (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) -
                                    (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END)
                                    AS dAmount
                                     FROM VW_LedgerTransaction
                                    WHERE cFinalAccountID='P' AND
                                          vTypeDrCr = N'Dr' AND
                                          ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))
                                    GROUP BY vLedgerNature, iShortIndex, vDrCr) IT
                             GROUP BY vLedgerNature, iShortIndex " +
              (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
              "ORDER BY iShortIndex";
            cmdTmp.CommandText = sCommandText;
            dtPLDr = dbh.GetInitedDataTableObject(cmdTmp, true);

            // The profit and loss credit query computes credit minus debit for ledgers whose
            // vTypeDrCr is 'Cr'.
            sCommandText = @"SELECT vLedgerNature, SUM(dAmount) AS dBalance FROM
                                    (SELECT vLedgerNature,
                                    iShortIndex, vDrCr,
                                    (CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) -
                                    (CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END)
                                    AS dAmount
                                     FROM VW_LedgerTransaction
                                    WHERE cFinalAccountID='P' AND
                                          vTypeDrCr = N'Cr' AND
                                          ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore))
                                    GROUP BY vLedgerNature, iShortIndex, vDrCr) IT
                             GROUP BY vLedgerNature, iShortIndex " +
              (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
              "ORDER BY iShortIndex";
            cmdTmp.CommandText = sCommandText;
            dtPLCr = dbh.GetInitedDataTableObject(cmdTmp, true);

            // Negative profit and loss debit balances move to the credit side with their sign
            // flipped, and i-- keeps the scan correct after each removal.
            for (int i = 0; i < dtPLDr.Rows.Count; i++)
            {
                dValue = Convert.ToDouble(dtPLDr.Rows[i]["dBalance"]);
                if (dValue < 0)
                {
                    DataRow drTmp2 = dtPLCr.NewRow();
                    drTmp2["vLedgerNature"] = dtPLDr.Rows[i]["vLedgerNature"];
                    drTmp2["dBalance"] = dValue * -1;
                    dtPLCr.Rows.Add(drTmp2);

                    dtPLDr.Rows.RemoveAt(i);
                    i--;
                }
            }

            // Negative credit balances move to the debit side. The caller adds the b/d row to
            // these tables afterwards.
            for (int i = 0; i < dtPLCr.Rows.Count; i++)
            {
                dValue = Convert.ToDouble(dtPLCr.Rows[i]["dBalance"]);
                if (dValue < 0)
                {
                    DataRow drTmp2 = dtPLDr.NewRow();
                    drTmp2["vLedgerNature"] = dtPLCr.Rows[i]["vLedgerNature"];
                    drTmp2["dBalance"] = dValue * -1;
                    dtPLDr.Rows.Add(drTmp2);

                    dtPLCr.Rows.RemoveAt(i);
                    i--;
                }
            }
        }
        #endregion

    }
}
