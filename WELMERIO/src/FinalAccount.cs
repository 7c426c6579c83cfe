/*
 * Computes figures for the final accounts from the company database through a DBH helper: the
 * opening stock value, the closing stock value as of a date, and the combined trading and
 * profit-and-loss balance. Settings read from CachedCompanySetting.Default decide how stock is
 * valued. With auto valuation on, stock is valued from item quantities and rates. With it off,
 * stock comes from ledger transactions whose nature is Stock. GetPLAccountBalance sums the T and P
 * ledger transactions dated before the date, adds the opening stock and subtracts the closing
 * stock, which it either computes here or takes from the caller. GetLedgerTypeInfoByNature reads
 * one LedgerType row into a LedgerTypeInfo struct and falls back to default values when no row is
 * found or an error occurs.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using System.Data.Odbc;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Holds no state of its own; each method builds its own SqlCommand and runs it through the DBH
    /// passed in.
    /// </summary>
    public static class FinalAccount
    {
        /// <summary>
        /// This method is to return Opening Stock Balance
        /// </summary>
        public static double GetOpeningStockBalances(DBH dbh)
        {
            // Stays 0 when the query fails or the result is not above zero, so callers never get a
            // negative opening stock.
            double nFunctionReturnValue = 0;
            double opStock;
            string sSQL;
            SqlCommand oSQLcmd = new SqlCommand();
            object result;

            //Step - 1: Get Openning Stock Balances
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // Auto valuation: the opening stock is the sum of quantity times rate over
                // stockable items where both are positive, rounded in SQL. For example, 10 units
                // at 5.50 and 4 units at 2.25 give 55 + 9 = 64.00.
                sSQL = "";
                sSQL = sSQL + "SELECT ROUND(ISNULL(SUM(dOpeningQty * dOpeningRate), 0), 2) AS Stock" + " ";
                sSQL = sSQL + "FROM   Items" + " ";
                sSQL = sSQL + "WHERE  (bolStockable = 1) AND" + " ";
                sSQL = sSQL + "       (dOpeningQty > 0) AND" + " ";
                sSQL = sSQL + "       (dOpeningRate > 0)";

                oSQLcmd.CommandText = sSQL;
                // The result is read only when ExecuteScalar reports success; otherwise the method
                // falls through and returns 0.
                if (dbh.ExecuteScalar(oSQLcmd,true, out result))
                {
                    opStock = Math.Round(MyCore.GetDouble(result), 2);
                    // A zero or negative total is dropped and 0 is returned instead.
                    if ((opStock > 0))
                    {
                        nFunctionReturnValue = opStock;
                    }
                }
            }
            else
            {
                // Ledger valuation: debits add and credits subtract. Only transactions with no
                // date are counted, and these form the opening figure. For example, Dr 1000 and Cr
                // 200 give 800.
                sSQL = "";
                sSQL = sSQL + "SELECT ISNULL(SUM(CASE WHEN vDrCr = N'Dr' THEN dTranAmount ELSE (dTranAmount * (-1)) END), 0) AS Stock" + " ";
                sSQL = sSQL + "FROM VW_LedgerTransaction" + " ";
                sSQL = sSQL + "WHERE (vLedgerNature = N'Stock') AND (dteTranDate IS NULL)";

                oSQLcmd.CommandText = sSQL;
                if (dbh.ExecuteScalar(oSQLcmd,true, out result))
                {
                    opStock = Math.Round(MyCore.GetDouble(result), 2);
                    if ((opStock > 0))
                    {
                        nFunctionReturnValue = opStock;
                    }
                }
            }
            return nFunctionReturnValue;
        }

        /// <summary>
        /// This method is to return Stock Balances
        /// </summary>
        /// <remarks>
        /// Revised: July 30, 2014
        /// </remarks>
        public static double GetClosingStockBalances(DBH dbh,DateTime dteValuationDate)
        {
            // As in the opening method, 0 is returned on a failed query or a result that is not
            // positive.
            double nFunctionReturnValue = 0;
            double stockAmount;
            string sSQL;
            SqlCommand oSQLcmd = new SqlCommand();
            object result;

            // Auto valuation picks one of three queries. These are the cost-rate query, the
            // weighted-average rate on pre-tax values, and the weighted-average rate on net
            // totals. Without auto valuation, the stock ledger is used instead.
            if (CachedCompanySetting.Default.AutoStockValuationEnabled)
            {
                // The setting must equal this exact string. Per-item balances come from stock
                // movements that are undated or dated before the valuation date, and only positive
                // balances are kept. Each balance is multiplied by the item's dCostRatePU. For
                // example, a balance of 12.5 at cost rate 8 gives 100.00.
                if (CachedCompanySetting.Default.StockValuationMethod == "Market Price")
                {
                    StringBuilder sbSQL = new StringBuilder();
                    sbSQL.AppendLine("SELECT ISNULL(ROUND(SUM(BAL.dBalance * I.dCostRatePU), 2), 0.0) AS Amount");
                    sbSQL.AppendLine("FROM");
                    sbSQL.AppendLine("(");
                    sbSQL.AppendLine("    SELECT ROUND(SUM(dQtyPU), 3) AS dBalance,");
                    sbSQL.AppendLine("           iItemCode");
                    sbSQL.AppendLine("    FROM VW_StockTranLocation");
                    sbSQL.AppendLine("    WHERE(dteTranDate IS NULL)");
                    sbSQL.AppendLine("      OR (dteTranDate < @PL_DATE)");
                    sbSQL.AppendLine("    GROUP BY iItemCode");
                    sbSQL.AppendLine("    HAVING(SUM(dQtyPU) > 0)");
                    sbSQL.AppendLine(") AS BAL");
                    sbSQL.AppendLine("INNER JOIN Items AS I ON BAL.iItemCode = I.iItemCode");
                    sbSQL.AppendLine("WHERE(I.dCostRatePU > 0.0)");
                    sbSQL.AppendLine(" AND (I.bolStockable = 1)");

                    sSQL = sbSQL.ToString();
                }
                else if (CachedCompanySetting.Default.StockValuationBeforeTax)
                {
                    // This module is to build asset query if stock valuation is enabled
                    StringBuilder sbSQL = new StringBuilder();
                    // Pre-tax valuation: each item's rate is (purchase taxable value + opening
                    // rate × opening qty) / (purchased qty + opening qty), rounded to 2 places
                    // before it is multiplied. For example, an opening of 10 at 5 (50) plus 30
                    // bought for 150 gives 200 / 40 = 5.00, and a balance of 20 gives 100.
                    sbSQL.AppendLine("SELECT ISNULL(SUM(BAL.dBalance * ROUND(RTE.dAVGRate, 2)), 0) AS Stock FROM  ");
                    sbSQL.AppendLine("(  ");
                    sbSQL.AppendLine(" SELECT iItemCode,  ");
                    sbSQL.AppendLine("        ROUND(SUM(dQtyPU), 3) AS dBalance  ");
                    sbSQL.AppendLine(" FROM VW_StockTranLocation  ");
                    sbSQL.AppendLine(" WHERE ((dteTranDate IS NULL) OR  ");
                    sbSQL.AppendLine("        (dteTranDate < @PL_DATE))  ");
                    sbSQL.AppendLine(" GROUP BY iItemCode  ");
                    sbSQL.AppendLine(" HAVING (SUM(dQtyPU) > 0)  ");
                    sbSQL.AppendLine(")BAL  ");
                    sbSQL.AppendLine("INNER JOIN  ");
                    sbSQL.AppendLine("(  ");
                    sbSQL.AppendLine("SELECT I.iItemCode,  ");
                    sbSQL.AppendLine("       (ISNULL(SUM(DT.dTaxableValue), 0) + I.dOpeningRate * I.dOpeningQty) /  ");
                    sbSQL.AppendLine("       (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty) AS dAVGRate  ");
                    sbSQL.AppendLine("FROM   Items AS I LEFT OUTER JOIN  ");
                    sbSQL.AppendLine("(  ");
                    sbSQL.AppendLine("       SELECT PI.iItemCode, PI.dMainQtyPU, PI.dTaxableValue  ");
                    sbSQL.AppendLine("       FROM   PurchaseItems AS PI INNER JOIN  ");
                    sbSQL.AppendLine("              PurchaseBill AS PB ON PI.iDocNo = PB.iDocNo  ");
                    sbSQL.AppendLine("       WHERE  (PB.dteDocDate < @PL_DATE)  ");
                    // Returns go in as negative quantity and value, so they lower both the
                    // numerator and the denominator of the average.
                    if (CachedCompanySetting.Default.StockValuationIncludeReturns)
                    {
                        sbSQL.AppendLine("       UNION ALL  ");
                        sbSQL.AppendLine("       SELECT RI.iItemCode, RI.dMainQtyPU * (- 1) AS dMainQtyPU, RI.dTaxableValue * (- 1) AS dTaxableValue  ");
                        sbSQL.AppendLine("       FROM   PurchaseReturnItems AS RI INNER JOIN  ");
                        sbSQL.AppendLine("              PurchaseReturnBill AS PB ON RI.iDocNo = PB.iDocNo  ");
                        sbSQL.AppendLine("       WHERE  (PB.dteDocDate < @PL_DATE)  ");
                    }
                    // Stock adjustment lines marked '+' add their net quantity and amount as if
                    // they were purchases; lines of any other kind are left out.
                    if (CachedCompanySetting.Default.StockValuationIncludeProduction)
                    {
                        sbSQL.AppendLine("       UNION ALL");
                        sbSQL.AppendLine("       SELECT PI.iItemCode, PI.dNetQtyPU AS dMainQtyPU, PI.dAmount AS dTaxableValue");
                        sbSQL.AppendLine("       FROM   StockAdjustmentItems AS PI INNER JOIN");
                        sbSQL.AppendLine("              StockAdjustmentDoc AS PD ON PI.iDocNo = PD.iDocNo");
                        sbSQL.AppendLine("       WHERE  (PD.dteDocDate < @PL_DATE)");
                        sbSQL.AppendLine("         AND  (PI.cAddLess = '+')");
                    }
                    // The left join keeps items that have no purchase rows, so those items are
                    // valued at their opening rate alone.
                    sbSQL.AppendLine(") AS DT ON I.iItemCode = DT.iItemCode  ");
                    sbSQL.AppendLine("WHERE (I.bolStockable= 1)  ");
                    // The opening columns are grouped on so that the rate expression can use them
                    // next to the aggregates.
                    sbSQL.AppendLine("GROUP BY I.iItemCode, I.dOpeningQty, I.dOpeningRate  ");
                    // Items whose total quantity is not above zero are dropped, so the division
                    // above never divides by zero.
                    sbSQL.AppendLine("HAVING (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty > 0) ");
                    sbSQL.AppendLine(")RTE  ");
                    // The inner join drops items that have a stock balance but no rate row; those
                    // items add nothing to the total.
                    sbSQL.AppendLine("ON BAL.iItemCode = RTE.iItemCode");

                    sSQL = sbSQL.ToString();
                }
                else
                {
                    StringBuilder sbSQL = new StringBuilder();
                    // Same structure as the pre-tax query, but purchase and return values are
                    // taken from dNetTotal.
                    sbSQL.AppendLine("SELECT ISNULL(SUM(BAL.dBalance * ROUND(RTE.dAVGRate, 2)), 0) AS Stock FROM  ");
                    sbSQL.AppendLine("(  ");
                    sbSQL.AppendLine(" SELECT iItemCode,  ");
                    sbSQL.AppendLine("        ROUND(SUM(dQtyPU), 3) AS dBalance  ");
                    sbSQL.AppendLine(" FROM VW_StockTranLocation  ");
                    sbSQL.AppendLine(" WHERE ((dteTranDate IS NULL) OR  ");
                    sbSQL.AppendLine("        (dteTranDate < @PL_DATE))  ");
                    sbSQL.AppendLine(" GROUP BY iItemCode  ");
                    sbSQL.AppendLine(" HAVING (SUM(dQtyPU) > 0)  ");
                    sbSQL.AppendLine(")BAL  ");
                    sbSQL.AppendLine("INNER JOIN  ");
                    sbSQL.AppendLine("(  ");
                    sbSQL.AppendLine("SELECT I.iItemCode,  ");
                    sbSQL.AppendLine("       (ISNULL(SUM(DT.dNetTotal), 0) + I.dOpeningRate * I.dOpeningQty) /  ");
                    sbSQL.AppendLine("       (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty) AS dAVGRate  ");
                    sbSQL.AppendLine("FROM   Items AS I LEFT OUTER JOIN  ");
                    sbSQL.AppendLine("(  ");
                    sbSQL.AppendLine("       SELECT PI.iItemCode, PI.dMainQtyPU, PI.dNetTotal  ");
                    sbSQL.AppendLine("       FROM   PurchaseItems AS PI INNER JOIN  ");
                    sbSQL.AppendLine("              PurchaseBill AS PB ON PI.iDocNo = PB.iDocNo  ");
                    // This branch also takes undated purchase bills, unlike the pre-tax branch,
                    // which only takes bills dated before the valuation date.
                    sbSQL.AppendLine("       WHERE  (PB.dteDocDate IS NULL) OR (PB.dteDocDate < @PL_DATE)  ");
                    if (CachedCompanySetting.Default.StockValuationIncludeReturns)
                    {
                        sbSQL.AppendLine("       UNION ALL  ");
                        sbSQL.AppendLine("       SELECT RI.iItemCode, RI.dMainQtyPU * (- 1) AS dMainQtyPU, RI.dNetTotal * (- 1) AS dNetTotal  ");
                        sbSQL.AppendLine("       FROM   PurchaseReturnItems AS RI INNER JOIN  ");
                        sbSQL.AppendLine("              PurchaseReturnBill AS PB ON RI.iDocNo = PB.iDocNo  ");
                        sbSQL.AppendLine("       WHERE  (PB.dteDocDate IS NULL) OR (PB.dteDocDate < @PL_DATE)  ");
                    }
                    if (CachedCompanySetting.Default.StockValuationIncludeProduction)
                    {
                        // UNION ALL takes its column names from the first SELECT and matches
                        // columns by position, so this alias has no effect on which column the
                        // amount feeds.
                        sbSQL.AppendLine("       UNION ALL");
                        sbSQL.AppendLine("       SELECT PI.iItemCode, PI.dNetQtyPU AS dMainQtyPU, PI.dAmount AS dTaxableValue");
                        sbSQL.AppendLine("       FROM   StockAdjustmentItems AS PI INNER JOIN");
                        sbSQL.AppendLine("              StockAdjustmentDoc AS PD ON PI.iDocNo = PD.iDocNo");
                        sbSQL.AppendLine("       WHERE  (PD.dteDocDate < @PL_DATE)");
                        sbSQL.AppendLine("         AND  (PI.cAddLess = '+')");
                    }
                    sbSQL.AppendLine(") AS DT ON I.iItemCode = DT.iItemCode  ");
                    sbSQL.AppendLine("WHERE (I.bolStockable= 1)  ");
                    sbSQL.AppendLine("GROUP BY I.iItemCode, I.dOpeningQty, I.dOpeningRate  ");
                    sbSQL.AppendLine("HAVING (ISNULL(SUM(DT.dMainQtyPU), 0) + I.dOpeningQty > 0) ");
                    sbSQL.AppendLine(")RTE  ");
                    sbSQL.AppendLine("ON BAL.iItemCode = RTE.iItemCode");

                    sSQL = sbSQL.ToString();
                }
                // All three auto-valuation queries use @PL_DATE, so the parameter is added once
                // after the text is chosen.
                oSQLcmd.CommandText = sSQL;
                // Dates outside the range that SmallDateTime can hold cannot be sent with this
                // parameter type.
                oSQLcmd.Parameters.Add("@PL_DATE", SqlDbType.SmallDateTime).Value = dteValuationDate;
                if (dbh.ExecuteScalar(oSQLcmd, true,out result))
                {
                    stockAmount = Math.Round(MyCore.GetDouble(result), 2);
                    // A total that is not positive is reported as 0.
                    if ((stockAmount > 0))
                    {
                        nFunctionReturnValue = stockAmount;
                    }
                }
            }
            else
            {
                // Ledger closing stock is Dr minus Cr over Stock-nature transactions that are
                // undated or before the date. The comparison is strictly less-than, so entries
                // dated on the valuation date itself are left out. For example, Dr 5000 and Cr
                // 1200 give 3800.
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("SELECT ISNULL(SUM(CASE WHEN vDrCr = N'Dr' THEN dTranAmount ELSE (dTranAmount * (-1)) END), 0) AS Stock ");
                sbSQL.AppendLine("FROM   VW_LedgerTransaction ");
                sbSQL.AppendLine("WHERE  ((dteTranDate IS NULL) OR (dteTranDate < @PL_DATE)) AND (vLedgerNature = N'Stock')");
                sSQL = sbSQL.ToString();

                oSQLcmd.CommandText = sSQL;
                oSQLcmd.Parameters.Add("@PL_DATE", SqlDbType.SmallDateTime).Value = dteValuationDate;
                if (dbh.ExecuteScalar(oSQLcmd, true, out result))
                {
                    stockAmount = Math.Round(MyCore.GetDouble(result), 2);
                    if ((stockAmount > 0))
                    {
                        nFunctionReturnValue = stockAmount;
                    }
                }
            }
            return nFunctionReturnValue;
        }

        /// <summary>
        /// This method is to return P/L Account Balance
        /// </summary>
        public static double GetPLAccountBalance(DBH dbh, DateTime dteValuationDate)
        {
            // Unlike the stock methods, a negative result is kept here.
            double nFunctionReturnValue = 0;
            double dTradingPLBalance;
            string sSQL;

            //Step - 2: Get Trading and PL Balance
            sSQL = "";
            // Debits count positive and credits negative. Unlike the stock queries, the sum is
            // neither wrapped in ISNULL nor rounded.
            sSQL = sSQL + "SELECT SUM(CASE WHEN vDrCr = N'Dr' THEN dTranAmount ELSE (dTranAmount * (-1)) END) AS dAmount "  + "";
            sSQL = sSQL + "FROM VW_LedgerTransaction "  + "";
            sSQL = sSQL + "WHERE (cFinalAccountID='T' OR cFinalAccountID='P') AND "  + "";
            sSQL = sSQL + "      ((dteTranDate IS NULL) OR (dteTranDate < @PL_DATE))";

            object result;
            var cmd = new SqlCommand(sSQL);
            cmd.Parameters.Add("@PL_DATE", SqlDbType.SmallDateTime).Value = dteValuationDate;
            if (dbh.ExecuteScalar(cmd, true, out result))
            {
                // The sign is kept, so a net credit, meaning income above expenses, stays
                // negative.
                dTradingPLBalance = MyCore.GetDouble(result);
                nFunctionReturnValue = dTradingPLBalance;
            }

            //Step - 3: Add Openning Stock Balances
            nFunctionReturnValue = nFunctionReturnValue + GetOpeningStockBalances(dbh);

            //Step - 4: Get Closing Stock Balances
            nFunctionReturnValue = nFunctionReturnValue - GetClosingStockBalances(dbh,dteValuationDate);

            // Worked example: a T/P balance of -5000 plus an opening stock of 2000, minus a
            // closing stock of 3000, gives -6000.
            return nFunctionReturnValue;
        }

        /// <summary>
        /// This method is to return P/L Account Balance
        /// </summary>
        public static double GetPLAccountBalance(DBH dbh, DateTime dteValuationDate,double dblClosingStock)
        {
            // Works the same way as the two-argument overload, except the closing stock comes from
            // the caller. Pass GetClosingStockBalances for the same date to get the same figure.
            double nFunctionReturnValue = 0;
            double dTradingPLBalance;
            string sSQL;

            //Step - 2: Get Trading and PL Balance
            sSQL = "";
            sSQL = sSQL + "SELECT SUM(CASE WHEN vDrCr = N'Dr' THEN dTranAmount ELSE (dTranAmount * (-1)) END) AS dAmount " + "";
            sSQL = sSQL + "FROM VW_LedgerTransaction " + "";
            sSQL = sSQL + "WHERE (cFinalAccountID='T' OR cFinalAccountID='P') AND " + "";
            sSQL = sSQL + "      ((dteTranDate IS NULL) OR (dteTranDate < @PL_DATE))";

            object result;
            var cmd = new SqlCommand(sSQL);
            cmd.Parameters.Add("@PL_DATE", SqlDbType.SmallDateTime).Value = dteValuationDate;
            if (dbh.ExecuteScalar(cmd, true, out result))
            {
                dTradingPLBalance = MyCore.GetDouble(result);
                nFunctionReturnValue = dTradingPLBalance;
            }

            //Step - 3: Add Openning Stock Balances
            nFunctionReturnValue = nFunctionReturnValue + GetOpeningStockBalances(dbh);

            //Step - 4: Get Closing Stock Balances
            nFunctionReturnValue = nFunctionReturnValue - dblClosingStock;

            // Example: a T/P balance of 4000 plus an opening stock of 1000, minus a passed closing
            // stock of 2500, gives 2500.
            return nFunctionReturnValue;
        }
        
        /// <summary>
        /// This method is to Get LedgerTypeInfo By Nature
        /// </summary>
        public static LedgerTypeInfo GetLedgerTypeInfoByNature(DBH dbh, string sLedgerNatureFilter)
        {
            // Defaults are set first, so the caller gets zeros and empty strings when no row
            // matches or the lookup throws.
            LedgerTypeInfo oTy = new LedgerTypeInfo();
            oTy.initDefaultValues();
            DataTable dt;
            
            try
            {
                // When several ledger types share a nature, the query does not fix which row comes
                // back.
                var cmd = new SqlCommand("SELECT TOP 1 * FROM LedgerType WHERE vLedgerNature = @vLedgerNature");
                // Values longer than 30 characters are cut to that size when they are sent.
                cmd.Parameters.Add("@vLedgerNature", SqlDbType.NVarChar, 30).Value = sLedgerNatureFilter;
                dt = dbh.GetInitedDataTableObject(cmd, false);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // A DBNull in a numeric column throws here. The fields copied before it keep
                    // their values, so the struct can come back only partly filled.
                    oTy.iLedgerTypeID = Convert.ToInt64(dt.Rows[0]["iLedgerTypeID"]);
                    oTy.sTypeName = dt.Rows[0]["vTypeName"].ToString();
                    oTy.sLedgerNature = dt.Rows[0]["vLedgerNature"].ToString();
                    oTy.sDrCr = dt.Rows[0]["vDrCr"].ToString();
                    oTy.sGroupName = dt.Rows[0]["vGroupName"].ToString();
                    oTy.sFinalAccountID = dt.Rows[0]["cFinalAccountID"].ToString();
                    oTy.iShortIndex = Convert.ToInt32(dt.Rows[0]["iShortIndex"]);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged together with any inner message, then swallowed. Callers
                // can only tell a failure from a found row by default values such as iLedgerTypeID
                // 0.
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            return oTy;
        }

        /// <summary>
        /// A value type that is returned by copy. Its default instance has null strings, which
        /// initDefaultValues replaces.
        /// </summary>
        public struct LedgerTypeInfo
        {
            public Int64 iLedgerTypeID;
            public string sTypeName;
            public string sLedgerNature;
            public string sDrCr;
            public string sGroupName;
            public string sFinalAccountID;
            public int iShortIndex;

            /// <summary>
            /// Sets every string to empty rather than null, so callers can read the fields without
            /// null checks.
            /// </summary>
            public void initDefaultValues()
            {
                this.iLedgerTypeID = 0;
                this.sTypeName = "";
                this.sLedgerNature = "";
                this.sDrCr = "";
                this.sGroupName = "";
                this.sFinalAccountID = "";
                this.iShortIndex = 0;
            }
             
        }
    }
}
