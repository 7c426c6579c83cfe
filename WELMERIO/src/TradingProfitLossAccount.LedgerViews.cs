/*
 * Builds the trading and profit-and-loss views of the form from VW_LedgerTransaction, counting
 * every undated entry and every entry dated up to and including the day picked in dtpDate. Two
 * table builders each run four queries, for the trading Dr and Cr sides and the P&L Dr and Cr
 * sides, that net debits against credits per ledger; they add stock rows and hand the four tables
 * back through out parameters. LoadFinalAccountByLedger lays the ledger-only tables into a
 * four-column grid, carries the trading result down into the P&L section, and ends each section
 * with a balancing figure and a totals row. LoadLedgerBalancesByLedgerGroup replaces that grid
 * with a drill-down of one group's ledgers and records the group in dicDrillPhaseParam. The
 * chkSuppressZeros setting is read throughout to drop zero rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using WELMERIO.Core;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class TradingProfitLossAccount : Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Fills the four final-account tables with one row per group and ledger pair, carrying
        /// vGroupName, vLedgerName and dBalance, so rows can later be matched by group name. Stock
        /// rows come from FinalAccount totals when automatic stock valuation is on, and from
        /// Stock-nature ledgers otherwise.
        /// </summary>
        private void InitDTFinalAccountByLedgerGroupWithLedger(out DataTable dtTradingDr,
                                out DataTable dtTradingCr, out DataTable dtPLDr,
                                out DataTable dtPLCr)
        {
            // Adding one day and comparing with "<" takes in the whole chosen day. For example,
            // picking the 10th gives a bound of the 11th at midnight, so any entry timed on the
            // 10th is counted.
            DateTime dtAsOn = dtpDate.ValueASDateOnly.AddDays(1);
            string sSql;

            // The inner query groups by vDrCr, so each of its rows holds only a debit sum or only
            // a credit sum, signed by the CASE. The outer query adds them into a net debit
            // balance. For example, a ledger with Dr 500 and Cr 120 gives inner rows of 500 and
            // -120, and a dBalance of 380. iShortIndex is kept in both GROUP BY lists so the
            // result can be ordered by it.
            sSql = "SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance " +
                    "FROM( " +
                      "SELECT vGroupName, " +
                           "vLedgerName, " +
                           "iShortIndex, vDrCr, " +
                           "(CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                           "(CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) " +
                           "AS dAmount " +
                      "FROM VW_LedgerTransaction " +
                      "WHERE cFinalAccountID='T' AND " +
                            "vTypeDrCr = N'Dr' AND " +
                            "((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                      "GROUP BY vGroupName, vLedgerName, iShortIndex, vDrCr) IT " +
                    "GROUP BY vGroupName, vLedgerName, iShortIndex " +
                    (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                    "ORDER BY iShortIndex";

            // One command, and its single @ValuationBefore parameter, is reused for every later
            // query. Only CommandText changes, so the parameter must stay added before the first
            // fetch.
            SqlCommand sCom = new SqlCommand(sSql);
            sCom.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dtAsOn;

            dtTradingDr = dbh.GetInitedDataTableObject(sCom, true);

            // This is the same shape as the debit query with the signs reversed, so a normal
            // credit balance comes out positive. For example, Cr 800 and Dr 50 give 750.
            sSql = "SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance " +
                    "FROM( " +
                      "SELECT vGroupName, " +
                           "vLedgerName, " +
                           "iShortIndex, vDrCr, " +
                           "(CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                           "(CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) " +
                           "AS dAmount " +
                      "FROM VW_LedgerTransaction " +
                      "WHERE cFinalAccountID='T' AND " +
                          "vTypeDrCr = N'Cr' AND " +
                          "((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                      "GROUP BY vGroupName, vLedgerName, iShortIndex, vDrCr) IT " +
                    "GROUP BY vGroupName, vLedgerName, iShortIndex " +
                    (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                    "ORDER BY iShortIndex";
            sCom.CommandText = sSql;
            dtTradingCr = dbh.GetInitedDataTableObject(sCom, true);
            
            // With automatic valuation, each side gets one stock figure whose vLedgerName is left
            // unset. Otherwise each Stock-nature ledger gets its own row.
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // The opening figure takes no date, while the closing figure is valued up to the
                // same bound the ledger queries use.
                double dOpeningStock = FinalAccount.GetOpeningStockBalances(dbh);
                double dClosingStock = FinalAccount.GetClosingStockBalances(dbh, dtAsOn);
                
                // When zeros are suppressed, a stock row is shown only for a value other than
                // zero, so a negative stock value is still shown.
                if (chkSuppressZeros.Checked == false || dOpeningStock != 0)
                {
                    // Inserting at index 0 puts opening stock first on the trading debit side,
                    // ahead of the rows ordered by iShortIndex.
                    DataRow drOpeningStock = dtTradingDr.NewRow();
                    drOpeningStock["vGroupName"] = "Opening Stock";
                    drOpeningStock["dBalance"] = dOpeningStock;
                    dtTradingDr.Rows.InsertAt(drOpeningStock, 0);
                }

                if (chkSuppressZeros.Checked == false || dClosingStock != 0)
                {
                    DataRow drClosingStock = dtTradingCr.NewRow();
                    drClosingStock["vGroupName"] = "Closing Stock";
                    drClosingStock["dBalance"] = dClosingStock;
                    // Closing stock is appended, so it comes after all the trading credit rows.
                    dtTradingCr.Rows.Add(drClosingStock);
                }
            }
            else
            {
                // Undated stock entries make up opening stock. They are read in descending name
                // order because each one is then inserted at the top below.
                sSql = "SELECT vLedgerName, dTranAmount " +
                       "FROM   VW_LedgerTransaction " +
                       "WHERE  (dteTranDate IS NULL) AND " +
                       "       (vLedgerNature = N'Stock') " +
                       (chkSuppressZeros.Checked ? "AND (dTranAmount <> 0) " : "") +
                       "ORDER BY vLedgerName DESC";
                sCom.CommandText = sSql;

                DataTable dt = dbh.GetInitedDataTableObject(sCom, true);

                int iRowCount = dt.Rows.Count;

                for (int i = 0; i < iRowCount; i++)
                {
                    DataRow drOpeningStock = dtTradingDr.NewRow();
                    drOpeningStock["vGroupName"] = "Opening Stock";
                    drOpeningStock["vLedgerName"] = dt.Rows[i]["vLedgerName"];
                    drOpeningStock["dBalance"] = dt.Rows[i]["dTranAmount"];
                    // Inserting each row at index 0 reverses the fetched order, so the names end
                    // up ascending. For example, fetched C, B, A are inserted C, then B above it,
                    // then A above both, which reads A, B, C.
                    dtTradingDr.Rows.InsertAt(drOpeningStock, 0);
                }

                // This nets each stock ledger up to the bound, counting debits as positive and
                // credits as negative. ISNULL turns a null sum into 0.
                sSql = "SELECT vLedgerName, ISNULL(SUM(CASE WHEN vDrCr = N'Dr' THEN dTranAmount ELSE (dTranAmount * (-1)) END), 0) AS dTranAmount " +
                        "FROM   VW_LedgerTransaction " +
                        "WHERE  (dteTranDate IS NULL OR dteTranDate < @ValuationBefore) AND " +
                        "       (vLedgerNature = N'Stock') " +
                        "GROUP BY vLedgerName";

                sCom.CommandText = sSql;

                dt = dbh.GetInitedDataTableObject(sCom, true);

                // Zero suppression is done on the client here. ToTable copies only the rows that
                // pass the RowFilter into a new table, which replaces dt.
                if (chkSuppressZeros.Checked)
                {
                    DataView dv = dt.DefaultView;
                    dv.RowFilter = "dTranAmount <> 0";
                    dt = dv.ToTable();
                }

                iRowCount = dt.Rows.Count;

                for (int i = 0; i < iRowCount; i++)
                {
                    DataRow drClosingStock = dtTradingCr.NewRow();
                    drClosingStock["vGroupName"] = "Closing Stock";
                    drClosingStock["vLedgerName"] = dt.Rows[i]["vLedgerName"];
                    drClosingStock["dBalance"] = dt.Rows[i]["dTranAmount"];
                    dtTradingCr.Rows.Add(drClosingStock);
                }
            }

            // These are the profit-and-loss ('P') counterparts of the trading queries, using the
            // same netting and the same zero filter.
            sSql = "SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance " +
                    "FROM( " +
                      "SELECT vGroupName, " +
                           "vLedgerName, " +
                           "iShortIndex, vDrCr, " +
                           "(CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                           "(CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) " +
                           "AS dAmount " +
                      "FROM VW_LedgerTransaction " +
                      "WHERE cFinalAccountID='P' AND " +
                            "vTypeDrCr = N'Dr' AND " +
                            "((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                     "GROUP BY vGroupName, vLedgerName, iShortIndex, vDrCr) IT " +
                    "GROUP BY vGroupName, vLedgerName, iShortIndex " +
                    (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                    "ORDER BY iShortIndex";
            sCom.CommandText = sSql;
            dtPLDr = dbh.GetInitedDataTableObject(sCom, true);

            // This is the P&L credit side, with the signs reversed so that normal credit balances
            // come out positive.
            sSql = "SELECT vGroupName, vLedgerName, SUM(dAmount) AS dBalance " +
                    "FROM( " +
                      "SELECT vGroupName, " +
                           "vLedgerName, " +
                           "iShortIndex, vDrCr, " +
                           "(CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                           "(CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) " +
                           "AS dAmount " +
                      "FROM VW_LedgerTransaction " +
                      "WHERE cFinalAccountID='P' AND " +
                            "vTypeDrCr = N'Cr' AND " +
                            "((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                      "GROUP BY vGroupName, vLedgerName, iShortIndex, vDrCr) IT " +
                    "GROUP BY vGroupName, vLedgerName, iShortIndex " +
                    (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                    "ORDER BY iShortIndex";
            sCom.CommandText = sSql;
            dtPLCr = dbh.GetInitedDataTableObject(sCom, true);
        }

        /// <summary>
        /// Shows the trading section and then the P&amp;L section in a four-column grid: Dr name,
        /// Dr amount, Cr name, Cr amount. Each section ends with two reserved rows, one for the
        /// balancing figure and one for the totals.
        /// </summary>
        private void LoadFinalAccountByLedger()
        {
            DateTime dtAsOn = dtpDate.ValueASDateOnly.AddDays(1);

            // The drill phase is set before the grid is built, so later drill-down handling sees
            // this view as the current one.
            currentPhase = DrillPhase.FinalAccount;
            Init4ColumnPL();

            DataTable dtTradingDr;
            DataTable dtTradingCr;
            DataTable dtPLDr;
            DataTable dtPLCr;

            // This uses the ledger-only builder. Its tables have no negative balances left, and
            // they hold vLedgerName values for the name columns.
            InitDTFinalAccountByLedger(out dtTradingDr, out dtTradingCr, out dtPLDr, out dtPLCr);

            // The trading section needs as many rows as the longer of its two sides.
            int iDataGridLength = dtTradingCr.Rows.Count > dtTradingDr.Rows.Count ?
                                  dtTradingCr.Rows.Count : dtTradingDr.Rows.Count;

            double dPL = 0;

            if (iDataGridLength > 0)
            {
                // Two extra rows are reserved. For example, with 5 Dr and 3 Cr rows the section is
                // 7 rows long: rows 5 and 6 hold the c/d figure and the totals, and Cr rows 3 and
                // 4 stay blank.
                iDataGridLength += 2;
                dgvResult.Rows.Add(iDataGridLength);

                int i;
                // Both sides start at grid row 0, so a Dr entry and a Cr entry on the same grid
                // row are unrelated ledgers.
                for (i = 0; i < dtTradingDr.Rows.Count; i++)
                {
                    dgvResult[0, i].Value = dtTradingDr.Rows[i]["vLedgerName"];
                    dgvResult[1, i].Value = dtTradingDr.Rows[i]["dBalance"];
                }

                for (i = 0; i < dtTradingCr.Rows.Count; i++)
                {
                    dgvResult[2, i].Value = dtTradingCr.Rows[i]["vLedgerName"];
                    dgvResult[3, i].Value = dtTradingCr.Rows[i]["dBalance"];
                }

                double plDr = 0;
                double plCr = 0;

                // The sum covers every row except the two reserved ones. It reads FormattedValue
                // and converts it through MyCore.GetDouble, which includes the blank cells on the
                // shorter side.
                for (i = 0; i < dgvResult.RowCount - 2; i++)
                {
                    plDr += MyCore.GetDouble(dgvResult[1, i].FormattedValue);
                    plCr += MyCore.GetDouble(dgvResult[3, i].FormattedValue);
                }

                // A positive dPL means debits exceed credits, which is a welmerio loss, so it is
                // placed on the Cr side to balance. For example, Dr 1000 and Cr 800 give a loss of
                // 200, and both totals become 1000.
                dPL = plDr - plCr;

                // If the trading grid is empty, dPL stays 0, and no welmerio figure is carried down
                // to the profit-and-loss section.
                if (dPL > 0)
                {
                    // The loss is carried down in the last-but-one row on the Cr side. The totals
                    // row shows the debit total on both sides.
                    dgvResult[2, dgvResult.RowCount - 2].Value = _sWelmerioLossString + " c/d";
                    dgvResult[3, dgvResult.RowCount - 2].Value = dPL;
                    dgvResult[1, dgvResult.RowCount - 1].Value = plDr;
                    dgvResult[3, dgvResult.RowCount - 1].Value = plDr;
                }
                else if (dPL < 0)
                {
                    // A profit is carried down on the Dr side as a positive number. Both totals
                    // become the credit total; for example, Dr 800 and Cr 1000 give a profit of
                    // 200 and totals of 1000.
                    dgvResult[0, dgvResult.RowCount - 2].Value = _sWelmerioProfitString + " c/d";
                    dgvResult[1, dgvResult.RowCount - 2].Value = (dPL * -1);
                    dgvResult[1, dgvResult.RowCount - 1].Value = plCr;
                    dgvResult[3, dgvResult.RowCount - 1].Value = plCr;
                }
                else
                {
                    // When the sides are equal, no c/d line is written and the two totals are
                    // shown as they are.
                    dgvResult[1, dgvResult.RowCount - 1].Value = plDr;
                    dgvResult[3, dgvResult.RowCount - 1].Value = plCr;
                }

                // The last grid row at this point is this section's totals row, so that row gets
                // the total styling.
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }

            // The welmerio result is brought down as the first row of the opposite P&L side from
            // where it was carried down, which keeps the two sections linked.
            if (dPL > 0)
            {
                // This is added to the table before the P&L section is sized, so the b/d row is
                // counted in that section's length.
                DataRow dr = dtPLDr.NewRow();
                dr["vLedgerName"] = _sWelmerioLossString + " b/d";
                dr["dBalance"] = dPL;
                dtPLDr.Rows.InsertAt(dr, 0);
            }
            else if (dPL < 0)
            {
                DataRow dr = dtPLCr.NewRow();
                dr["vLedgerName"] = _sWelmerioProfitString + " b/d";
                dr["dBalance"] = (dPL * -1);
                dtPLCr.Rows.InsertAt(dr, 0);
            }

            // The P&L section is sized the same way as the trading section, with two more reserved
            // rows.
            iDataGridLength = dtPLCr.Rows.Count > dtPLDr.Rows.Count ?
                              dtPLCr.Rows.Count : dtPLDr.Rows.Count;

            if (iDataGridLength > 0)
            {
                iDataGridLength += 2;

                // The P&L rows are appended after the trading section, so every P&L cell index is
                // offset by the grid's row count before the append.
                int iRowIndex = dgvResult.RowCount;
                dgvResult.Rows.Add(iDataGridLength);

                int i;
                for (i = 0; i < dtPLDr.Rows.Count; i++)
                {
                    dgvResult[0, i + iRowIndex].Value = dtPLDr.Rows[i]["vLedgerName"];
                    dgvResult[1, i + iRowIndex].Value = dtPLDr.Rows[i]["dBalance"];
                }

                for (i = 0; i < dtPLCr.Rows.Count; i++)
                {
                    dgvResult[2, i + iRowIndex].Value = dtPLCr.Rows[i]["vLedgerName"];
                    dgvResult[3, i + iRowIndex].Value = dtPLCr.Rows[i]["dBalance"];
                }

                double plDr = 0;
                double plCr = 0;

                // Only the P&L rows are summed, from iRowIndex up to the two reserved rows at the
                // end, so trading figures are left out.
                for (i = iRowIndex; i < dgvResult.RowCount - 2; i++)
                {
                    plDr += MyCore.GetDouble(dgvResult[1, i].FormattedValue);
                    plCr += MyCore.GetDouble(dgvResult[3, i].FormattedValue);
                }

                // The net loss goes on the Cr side to balance. For example, Dr 1500 and Cr 1200
                // give a net loss of 300 and totals of 1500.
                if (plDr > plCr)
                {
                    dgvResult[2, dgvResult.RowCount - 2].Value = _sNetLossString;
                    dgvResult[3, dgvResult.RowCount - 2].Value = plDr - plCr;
                    dgvResult[1, dgvResult.RowCount - 1].Value = plDr;
                    dgvResult[3, dgvResult.RowCount - 1].Value = plDr;
                }
                else if (plDr < plCr)
                {
                    // The net profit goes on the Dr side. For example, Dr 1500 and Cr 2000 give a
                    // net profit of 500 and totals of 2000.
                    dgvResult[0, dgvResult.RowCount - 2].Value = _sNetProfitString;
                    dgvResult[1, dgvResult.RowCount - 2].Value = plCr - plDr;
                    dgvResult[1, dgvResult.RowCount - 1].Value = plCr;
                    dgvResult[3, dgvResult.RowCount - 1].Value = plCr;
                }
                else
                {
                    dgvResult[1, dgvResult.RowCount - 1].Value = plDr;
                    dgvResult[3, dgvResult.RowCount - 1].Value = plCr;
                }

                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);
            }
        }

        /// <summary>
        /// Fills the four tables with one row per ledger, with no group column, and then moves each
        /// negative balance to the opposite side as a positive amount. Stock rows always come from
        /// the FinalAccount totals, whatever the auto-valuation setting.
        /// </summary>
        private void InitDTFinalAccountByLedger(out DataTable dtTradingDr,
                                out DataTable dtTradingCr, out DataTable dtPLDr,
                                out DataTable dtPLCr)
        {
            DateTime dtAsOn = dtpDate.ValueASDateOnly.AddDays(1);
            string sSql;

            // The netting is the same as in the group builder, but it is grouped by ledger and
            // iShortIndex only.
            sSql = "SELECT vLedgerName, SUM(dAmount) AS dBalance " +
                    "FROM( " +
                      "SELECT vLedgerName, " +
                           "iShortIndex, vDrCr, " +
                           "(CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                           "(CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) " +
                           "AS dAmount " +
                      "FROM VW_LedgerTransaction " +
                      "WHERE cFinalAccountID='T' AND " +
                            "vTypeDrCr = N'Dr' AND " +
                            "((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                      "GROUP BY vLedgerName, iShortIndex, vDrCr) IT " +
                    "GROUP BY vLedgerName, iShortIndex " +
                    (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                    "ORDER BY iShortIndex";

            SqlCommand sCom = new SqlCommand(sSql);
            sCom.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dtAsOn;

            dtTradingDr = dbh.GetInitedDataTableObject(sCom, true);

            sSql = "SELECT vLedgerName, SUM(dAmount) AS dBalance " +
                    "FROM( " +
                      "SELECT vLedgerName, " +
                           "iShortIndex, vDrCr, " +
                           "(CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                           "(CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) " +
                           "AS dAmount " +
                      "FROM VW_LedgerTransaction " +
                      "WHERE cFinalAccountID='T' AND " +
                          "vTypeDrCr = N'Cr' AND " +
                          "((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                      "GROUP BY vLedgerName, iShortIndex, vDrCr) IT " +
                    "GROUP BY vLedgerName, iShortIndex " +
                    (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                    "ORDER BY iShortIndex";
            sCom.CommandText = sSql;
            dtTradingCr = dbh.GetInitedDataTableObject(sCom, true);

            // A trading debit row with a negative balance really has a net credit. For example,
            // -50 becomes a Cr row of 50, appended after the existing credit rows.
            int i = 0;

            for (i = 0; i < dtTradingDr.Rows.Count; i++)
            {
                double dValue = Convert.ToDouble(dtTradingDr.Rows[i]["dBalance"]);

                if (dValue < 0)
                {
                    DataRow dr = dtTradingCr.NewRow();
                    dr["vLedgerName"] = dtTradingDr.Rows[i]["vLedgerName"];
                    dr["dBalance"] = (dValue * -1);
                    dtTradingCr.Rows.Add(dr);
                    dtTradingDr.Rows.RemoveAt(i);
                    // RemoveAt shifts the later rows up one place, so stepping i back keeps the
                    // loop from skipping the row that moved into slot i.
                    i--;
                }
            }

            // Rows moved over from the debit side are positive by now, so this pass never sends
            // them back. Rows it moves to the debit side are not looked at again.
            for (i = 0; i < dtTradingCr.Rows.Count; i++)
            {
                double dValue = Convert.ToDouble(dtTradingCr.Rows[i]["dBalance"]);

                if (dValue < 0)
                {
                    DataRow dr = dtTradingDr.NewRow();
                    dr["vLedgerName"] = dtTradingCr.Rows[i]["vLedgerName"];
                    dr["dBalance"] = (dValue * -1);
                    dtTradingDr.Rows.Add(dr);
                    dtTradingCr.Rows.RemoveAt(i);
                    i--;
                }
            }

            // Both stock figures use dtAsOn, so the closing stock matches the bound used by the
            // ledger queries.
            double dOpeningStock = FinalAccount.GetOpeningStockBalances(dbh);
            double dClosingStock = FinalAccount.GetClosingStockBalances(dbh, dtAsOn);
            
            // When zeros are suppressed, only nonzero stock values are shown. Opening stock is
            // inserted after the sign-flip passes, so it is never moved between sides.
            if (chkSuppressZeros.Checked == false || dOpeningStock != 0)
            {
                DataRow drOpeningStock = dtTradingDr.NewRow();
                drOpeningStock["vLedgerName"] = "Opening Stock";
                drOpeningStock["dBalance"] = dOpeningStock;
                dtTradingDr.Rows.InsertAt(drOpeningStock, 0);
            }

            if (chkSuppressZeros.Checked == false || dClosingStock != 0)
            {
                DataRow drClosingStock = dtTradingCr.NewRow();
                drClosingStock["vLedgerName"] = "Closing Stock";
                drClosingStock["dBalance"] = dClosingStock;
                dtTradingCr.Rows.Add(drClosingStock);
            }

            // These P&L queries are the same as the trading ones except for cFinalAccountID 'P',
            // and they reuse the same command and parameter.
            sSql = "SELECT vLedgerName, SUM(dAmount) AS dBalance " +
                    "FROM( " +
                      "SELECT vLedgerName, " +
                           "iShortIndex, vDrCr, " +
                           "(CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                           "(CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) " +
                           "AS dAmount " +
                      "FROM VW_LedgerTransaction " +
                      "WHERE cFinalAccountID='P' AND " +
                            "vTypeDrCr = N'Dr' AND " +
                            "((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                      "GROUP BY vLedgerName, iShortIndex, vDrCr) IT " +
                    "GROUP BY vLedgerName, iShortIndex " +
                    (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                    "ORDER BY iShortIndex";
            sCom.CommandText = sSql;
            dtPLDr = dbh.GetInitedDataTableObject(sCom, true);

            sSql = "SELECT vLedgerName, SUM(dAmount) AS dBalance " +
                    "FROM( " +
                      "SELECT vLedgerName, " +
                           "iShortIndex, vDrCr, " +
                           "(CASE WHEN vDrCr = N'Cr' THEN SUM(dTranAmount) ELSE 0 END) - " +
                           "(CASE WHEN vDrCr = N'Dr' THEN SUM(dTranAmount) ELSE 0 END) " +
                           "AS dAmount " +
                      "FROM VW_LedgerTransaction " +
                      "WHERE cFinalAccountID='P' AND " +
                            "vTypeDrCr = N'Cr' AND " +
                            "((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) " +
                      "GROUP BY vLedgerName, iShortIndex, vDrCr) IT " +
                    "GROUP BY vLedgerName, iShortIndex " +
                    (chkSuppressZeros.Checked ? "HAVING SUM(dAmount) <> 0 " : "") +
                    "ORDER BY iShortIndex";
            sCom.CommandText = sSql;
            dtPLCr = dbh.GetInitedDataTableObject(sCom, true);

            // The same two sign-flip passes are applied to the P&L tables, with the same index
            // step-back after each removal.
            for (i = 0; i < dtPLDr.Rows.Count; i++)
            {
                double dValue = Convert.ToDouble(dtPLDr.Rows[i]["dBalance"]);

                if (dValue < 0)
                {
                    DataRow dr = dtPLCr.NewRow();
                    dr["vLedgerName"] = dtPLDr.Rows[i]["vLedgerName"];
                    dr["dBalance"] = (dValue * -1);
                    dtPLCr.Rows.Add(dr);
                    dtPLDr.Rows.RemoveAt(i);
                    i--;
                }
            }

            for (i = 0; i < dtPLCr.Rows.Count; i++)
            {
                double dValue = Convert.ToDouble(dtPLCr.Rows[i]["dBalance"]);

                if (dValue < 0)
                {
                    DataRow dr = dtPLDr.NewRow();
                    dr["vLedgerName"] = dtPLCr.Rows[i]["vLedgerName"];
                    dr["dBalance"] = (dValue * -1);
                    dtPLDr.Rows.Add(dr);
                    dtPLCr.Rows.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Drills from a group name into that group's ledgers and shows each ledger's debit, credit
        /// and absolute balance with a Dr/Cr flag, plus a final "Balance" row. "Opening Stock" and
        /// "Closing Stock" are handled apart, matching the group names the final-account builders
        /// give to stock rows.
        /// </summary>
        private void LoadLedgerBalancesByLedgerGroup(string sGroupName)
        {
            int iRowCount;

            string sSql = "";

            // When IsEmptyOrBalanceName is true for the name, the method returns at once and
            // leaves the grid and the drill state unchanged.
            if (IsEmptyOrBalanceName(sGroupName))
            {
                return;
            }
            else if (sGroupName == "Opening Stock")
            {
                // With auto valuation there are no stock ledgers to list, so a dialog is opened
                // instead. For opening stock it opens only when the user holds the FinalAccount
                // privilege, and the method returns either way without touching the grid.
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount))
                        ShowAutoStockValuationDialog(true);

                    return;
                }
                else
                {
                    // Opening stock lists the Stock-nature ledgers from undated entries only.
                    // Balance is the absolute value of Debit minus Credit, and the unnamed column
                    // holds the side, 'Dr' when the difference is zero or more.
                    sSql = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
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
            else if (sGroupName == "Closing Stock")
            {
                if (CachedCompanySetting.Default.AutoStockValuationEnabled)
                {
                    ShowAutoStockValuationDialog(false);

                    return;
                }
                else
                {
                    // Closing stock uses the same layout, but it also counts stock entries dated
                    // before the valuation bound.
                    sSql = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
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
                            "    WHERE  (vLedgerNature = N'Stock') AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) \r\n" +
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
                // Any other group lists its own ledgers, selected by the @FILTER parameter and
                // limited by the same date bound.
                sSql = "SELECT Particulars, Debit, Credit, ABS(Debit - Credit) AS Balance, CASE WHEN (Debit - Credit)>=0 THEN N'Dr' ELSE N'Cr' END AS [ ] FROM \r\n" +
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
                        "    WHERE  (vGroupName = @FILTER) AND ((dteTranDate IS NULL) OR (dteTranDate < @ValuationBefore)) \r\n" +
                        "    GROUP BY vLedgerName, vDrCr\r\n" +
                        "  ) AS LTRN \r\n" +
                        "  GROUP BY vLedgerName \r\n" +
                        ") TOP_TABLE \r\n" +
                        (chkSuppressZeros.Checked ? "WHERE ((Debit - Credit) <> 0) \r\n" : "") +
                        "ORDER BY Particulars";
            }

            // Both parameters are added whichever text was chosen, so one command serves all three
            // queries.
            SqlCommand sCom = new SqlCommand(sSql);

            sCom.Parameters.Add("@FILTER", SqlDbType.NVarChar, 50).Value = sGroupName;
            sCom.Parameters.Add("@ValuationBefore", SqlDbType.SmallDateTime).Value = dtpDate.ValueASDateOnly.AddDays(1);

            DataTable dt = dbh.GetInitedDataTableObject(sCom, true);

            double dDr = 0, dCr = 0;

            // Rows are added only when the query returned some, so an empty result gets no Balance
            // row. The appended array follows the column order Particulars, Debit, Credit,
            // Balance, [ ].
            if (dt != null && dt.Rows.Count > 0)
            {
                iRowCount = dt.Rows.Count;

                for (int i = 0; i < iRowCount; i++)
                {
                    dDr += Convert.ToDouble(dt.Rows[i]["Debit"]);
                    dCr += Convert.ToDouble(dt.Rows[i]["Credit"]);
                }

                // The totals are rounded to 2 places before the difference is taken. For example,
                // debits of 1200.456 and 300 give 1500.46, and against credits of 900 that leaves
                // 600.46 Dr.
                dDr = Math.Round(dDr, 2);
                dCr = Math.Round(dCr, 2);
                double dTran = dDr - dCr;
                sSql = dTran >= 0 ? "Dr" : "Cr";
                dt.Rows.Add(new object[] { "Balance", dDr, dCr, Math.Abs(dTran), sSql });
            }

            // The group name is stored under "LedgerBalance@FILTER", replacing any earlier value,
            // so this drill level can later be rebuilt for the same group.
            currentPhase = DrillPhase.LedgerBalance;
            sSql = currentPhase.ToString() + "@FILTER";
            if (dicDrillPhaseParam.ContainsKey(sSql))
            {
                dicDrillPhaseParam[sSql] = sGroupName;
            }
            else
            {
                dicDrillPhaseParam.Add(sSql, sGroupName);
            }

            // Unbinding first lets Columns.Clear remove whatever columns the previous view set up,
            // so the columns are generated afresh from dt.
            dgvResult.DataSource = null;
            dgvResult.Columns.Clear();

            dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

            dgvResult.DataSource = dt;

            // The first column holds the ledger names, so it takes the spare width, with a minimum
            // of 200.
            DGVUtil.AlignFormatNumericColumn(dgvResult);
            dgvResult.Columns[0].MinimumWidth = 200;
            dgvResult.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The last-row styling applies only when more than one row is shown. When a ledger
            // name was stored under "Vouchers@LEDGER_NAME", that name is passed to
            // DGVUtil.SetSelectedDGVRow along with column 0.
            if (dgvResult.Rows.Count > 1)
            {
                DGVUtil.SetDataGridViewLastRowStyle(dgvResult, PreferenceSetting.Default.DGVTotalRowColor);

                sSql = DrillPhase.Vouchers.ToString() + "@LEDGER_NAME";
                if (dicDrillPhaseParam.ContainsKey(sSql))
                {
                    sSql = dicDrillPhaseParam[sSql];
                    DGVUtil.SetSelectedDGVRow(dgvResult, sSql, 0);
                }
            }

            // The combo box and label for the P&L view are hidden, because they don't apply to
            // this drill-down.
            lblTitle.Text = "Ledger Balances for the group, " + sGroupName + "     upto";
            cmbPLView.Visible = false;
            lblView.Visible = false;
        }
    }
}
