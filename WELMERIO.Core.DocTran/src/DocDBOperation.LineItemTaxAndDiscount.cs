/*
 * Loads default tax rows into a line's LIDataCollection and recalculates the amounts of discount
 * and tax rows. Two loaders clear the collection and fill it: one copies the taxes of a matching
 * line in an existing purchase or sale document, the other searches a tax master table from the
 * most specific rule to the most general. The calculators walk the rows in list order and turn
 * each Percent or fixed Amount into an Amount, so row order matters wherever a row's base depends
 * on earlier rows. The cash-discount helper keeps the cash discount in row 0 and then runs the
 * discount calculator.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;

namespace WELMERIO.Core.DocTran
{
    public partial class DocDBOperation
    {
        #region Parameterized Common Methods ....................

        #region Common to Master Configuration and RInvDocCommon


        #region GST COMMON

        /// <summary>
        /// Copies the tax rows of one line of an existing purchase or sale document into liDC. The
        /// line is the one returned by TOP 1 among lines whose item has the given HSN code. A null
        /// collection, a document number of 0 or less, or an empty HSN code returns without
        /// touching liDC. Any other document type throws. Rows keep the stored iSL as SL and are
        /// added in iSL order.
        /// </summary>
        public static void InitRefDocGSTTax(LIDataCollection liDC, long iDocNo, DocumentType doctypeRef, string sHSNCode, DBH dbh)
        {
            // Reading sHSNCode.Length means a null HSN code throws here instead of returning.
            if (liDC == null || iDocNo <= 0 || sHSNCode.Length == 0)
            { return; }
            
            string SQLString;
            DataTable dt = null;

            // The list is cleared before any query runs. If no line or no tax row is found, the
            // collection is left empty with TotalAmount 0, and its earlier PlanName is kept.
            liDC.LIDataList.Clear();
            liDC.TotalAmount = 0;

            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            // One SqlCommand carries both queries, so @iDocNo and @vHSNCode stay attached when the
            // tax query runs. @iItemSL is added only after the first query has executed.
            SqlCommand sc = new SqlCommand();
            sc.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iDocNo;
            sc.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = sHSNCode;

            if (doctypeRef == DocumentType.Purchase)
            {
                strb.Length = 0;
                strb.AppendLine("SELECT TOP 1 DI.iSL");
                strb.AppendLine("FROM PurchaseItems AS DI");
                strb.AppendLine("INNER JOIN Items AS IT ON DI.iItemCode = IT.iItemCode");
                strb.AppendLine("WHERE DI.iDocNo = @iDocNo");
                strb.AppendLine("  AND IT.vHSNCode = @vHSNCode;");
                SQLString = strb.ToString();
                sc.CommandText = SQLString;

                // A result of 0 is taken to mean that no line of the document has an item with
                // this HSN code, and the method returns with the collection cleared.
                int iItemSL = dbh.ExecuteScalarInt(sc);
                if (iItemSL == 0) { return; }

                strb.Length = 0;
                strb.AppendLine("SELECT iSL,");
                strb.AppendLine("       dPercent,");
                strb.AppendLine("       iLedgerID,");
                strb.AppendLine("       vBasedOn,");
                strb.AppendLine("       iTaxTypeID");
                strb.AppendLine("FROM PurchaseTaxes");
                strb.AppendLine("WHERE iDocNo = @iDocNo");
                strb.AppendLine("  AND iItemSL = @iItemSL");
                strb.AppendLine("ORDER BY iSL;");
                SQLString = strb.ToString();
                sc.CommandText = SQLString;

                // The parameter only has to be present before GetInitedDataTableObject executes
                // the command. Adding it after CommandText is set makes no difference.
                sc.Parameters.Add("@iItemSL", SqlDbType.Int).Value = iItemSL;

                dt = dbh.GetInitedDataTableObject(sc, true);
            }
            else if (doctypeRef == DocumentType.Sale)
            {
                strb.Length = 0;
                strb.AppendLine("SELECT TOP 1 DI.iSL");
                strb.AppendLine("FROM SaleItems AS DI");
                strb.AppendLine("INNER JOIN Items AS IT ON DI.iItemCode = IT.iItemCode");
                strb.AppendLine("WHERE DI.iDocNo = @iDocNo");
                strb.AppendLine("  AND IT.vHSNCode = @vHSNCode;");
                SQLString = strb.ToString();
                sc.CommandText = SQLString;

                int iItemSL = dbh.ExecuteScalarInt(sc);
                if (iItemSL == 0) { return; }

                strb.Length = 0;
                strb.AppendLine("SELECT iSL,");
                strb.AppendLine("       dPercent,");
                strb.AppendLine("       iLedgerID,");
                strb.AppendLine("       vBasedOn,");
                strb.AppendLine("       iTaxTypeID");
                strb.AppendLine("FROM SaleTaxes");
                strb.AppendLine("WHERE iDocNo = @iDocNo");
                strb.AppendLine("  AND iItemSL = @iItemSL");
                strb.AppendLine("ORDER BY iSL;");
                SQLString = strb.ToString();
                sc.CommandText = SQLString;

                sc.Parameters.Add("@iItemSL", SqlDbType.Int).Value = iItemSL;

                dt = dbh.GetInitedDataTableObject(sc, true);
            }
            else
            {
                // Only Purchase and Sale have item and tax tables wired in here.
                throw new Exception("Document type " + doctypeRef.ToString() + " is not supported");
            }



            if (dt == null || dt.Rows.Count == 0) { return; }
            
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The third constructor argument is passed as 0, so no stored row amount is read.
                // Only SL, percent, tax type, ledger and vBasedOn (used as stored, without Trim)
                // come from the reference document.
                LIDataRow liRow = new LIDataRow(Convert.ToInt32(dt.Rows[i]["iSL"]), Convert.ToDouble(dt.Rows[i]["dPercent"]), 0
                    , Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iLedgerID"]), dt.Rows[i]["vBasedOn"].ToString());
                liDC.LIDataList.Add(liRow);
            }
            // PlanName is set only when at least one tax row was loaded.
            liDC.PlanName = "GST Ref";
        }

        #endregion GST COMMON


        #region TAXMASTERVAT

        /// <summary>
        /// Fills liDC with the default tax rows from the table named by sTaxMasterTableName. Up to
        /// eight queries run from the most specific rule to the most general, and the first one
        /// that returns rows wins. Each query states which of the four key columns (party ledger,
        /// item, party group, item group) must equal the lookup values and which must be NULL, so a
        /// master row belongs to exactly one tier. PlanName records the tier that matched, and SL
        /// is renumbered 1..n in result order.
        /// </summary>
        public static void InitAutoVATTax(LIDataCollection liDC, long iProductID, long iPartyLedgerID, PartyType ptPartyType, DBH dbh, string sTaxMasterTableName)
        {
            // This guard sits outside the try, so on these early returns the finally block does
            // not run, and TotalAmount and the list keep their earlier values.
            if (liDC == null || iProductID <= 0 || iPartyLedgerID <= 0)
            { return; }

            try
            {
                liDC.LIDataList.Clear();
                liDC.TotalAmount = 0;

                // A table name cannot be a SqlParameter, so it is spliced into the SQL text.
                // SafeSqlObjectName passes it on unchanged only when every character is allowed,
                // and otherwise returns an empty string.
                sTaxMasterTableName = SafeSqlObjectName(sTaxMasterTableName);

                string SQLString;

                System.Text.StringBuilder strb = new System.Text.StringBuilder();
                DataTable dt;
                SqlCommand sc = new SqlCommand();
                sc.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                sc.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;

                // CashBank parties skip the five tiers that are keyed on the party or its group.
                // They go straight to the product, product category and overall tiers.
                if (ptPartyType != PartyType.CashBank)
                {
                    strb.Length = 0;

                    // ISNULL turns a missing tax type or ledger into 0, so Convert.ToInt64 never
                    // meets DBNull for those two columns. dPercent and vBasedOn get no such guard.
                    strb.AppendLine("SELECT dPercent, ");
                    strb.AppendLine("	      ISNULL(iTaxTypeID, 0) AS iTaxTypeID, ");
                    strb.AppendLine("       ISNULL(iTaxLedgerID, 0) AS iTaxLedgerID, ");
                    strb.AppendLine("       vBasedOn  ");
                    strb.AppendFormat("FROM {0} WHERE \r\n", sTaxMasterTableName);
                    strb.AppendLine("iPartyLedgerID = @iPartyLedgerID AND ");
                    strb.AppendLine("iItemCode = @iItemCode AND ");
                    strb.AppendLine("iPartySGroupID IS NULL AND ");
                    strb.AppendLine("iSGroupCode IS NULL");
                    SQLString = strb.ToString();
                    sc.CommandText = SQLString;


                    // Tier 1, "Party+Product": the rule names both this party ledger and this
                    // item, and both group columns are NULL.
                    dt = dbh.GetInitedDataTableObject(sc, true);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liRow = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]), 0, Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iTaxLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liRow);
                        }
                        liDC.PlanName = "Party+Product";

                        // Returning inside the try still runs the finally block, which totals the
                        // rows just loaded.
                        return;
                    }


                    // Tier 2, "Party": the rule names the party ledger only, with the item and
                    // both group columns NULL.
                    strb.Length = 0;

                    strb.AppendLine("SELECT dPercent, ");
                    strb.AppendLine("	      ISNULL(iTaxTypeID, 0) AS iTaxTypeID, ");
                    strb.AppendLine("       ISNULL(iTaxLedgerID, 0) AS iTaxLedgerID, ");
                    strb.AppendLine("       vBasedOn  ");
                    strb.AppendFormat("FROM   {0} WHERE \r\n", sTaxMasterTableName);
                    strb.AppendLine("iPartyLedgerID = @iPartyLedgerID AND ");
                    strb.AppendLine("iItemCode IS NULL AND ");
                    strb.AppendLine("iPartySGroupID IS NULL AND ");
                    strb.AppendLine("iSGroupCode IS NULL");
                    SQLString = strb.ToString();
                    sc.CommandText = SQLString;

                    dt = dbh.GetInitedDataTableObject(sc, true);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liRow = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]), 0, Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iTaxLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liRow);
                        }
                        liDC.PlanName = "Party";

                        return;
                    }


                    // Tier 3 takes the party's group from GLedger. If the ledger has no group, or
                    // no such ledger exists, the subquery yields NULL, the equality matches
                    // nothing and the search falls through.
                    strb.Length = 0;

                    strb.AppendLine("SELECT dPercent, ");
                    strb.AppendLine("	      ISNULL(iTaxTypeID, 0) AS iTaxTypeID, ");
                    strb.AppendLine("       ISNULL(iTaxLedgerID, 0) AS iTaxLedgerID, ");
                    strb.AppendLine("       vBasedOn  ");
                    strb.AppendFormat("FROM   {0} WHERE \r\n", sTaxMasterTableName);
                    strb.AppendLine("iPartyLedgerID IS NULL AND ");
                    strb.AppendLine("iItemCode = @iItemCode AND ");
                    strb.AppendLine("iPartySGroupID = (SELECT iPartySGroupID FROM GLedger WHERE iLedgerID = @iPartyLedgerID) AND ");
                    strb.AppendLine("iSGroupCode IS NULL");
                    SQLString = strb.ToString();
                    sc.CommandText = SQLString;


                    dt = dbh.GetInitedDataTableObject(sc, true);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liRow = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]), 0, Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iTaxLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liRow);
                        }
                        liDC.PlanName = "Party Category+Product";

                        return;
                    }


                    // Tier 4 matches the party together with the item's group from Items. An item
                    // without a group falls through in the same way.
                    strb.Length = 0;

                    strb.AppendLine("SELECT dPercent, ");
                    strb.AppendLine("	      ISNULL(iTaxTypeID, 0) AS iTaxTypeID, ");
                    strb.AppendLine("       ISNULL(iTaxLedgerID, 0) AS iTaxLedgerID, ");
                    strb.AppendLine("       vBasedOn  ");
                    strb.AppendFormat("FROM   {0} WHERE \r\n", sTaxMasterTableName);
                    strb.AppendLine("iPartyLedgerID = @iPartyLedgerID AND ");
                    strb.AppendLine("iItemCode IS NULL AND ");
                    strb.AppendLine("iPartySGroupID IS NULL AND ");
                    strb.AppendLine("iSGroupCode = (SELECT iSGroupCode FROM Items WHERE iItemCode = @iItemCode)");
                    SQLString = strb.ToString();
                    sc.CommandText = SQLString;

                    dt = dbh.GetInitedDataTableObject(sc, true);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liRow = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]), 0, Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iTaxLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liRow);
                        }
                        liDC.PlanName = "Party+Product Category";

                        return;
                    }


                    // Tier 5, "Party Category": only the party's group is named.
                    strb.Length = 0;

                    strb.AppendLine("SELECT dPercent, ");
                    strb.AppendLine("	      ISNULL(iTaxTypeID, 0) AS iTaxTypeID, ");
                    strb.AppendLine("       ISNULL(iTaxLedgerID, 0) AS iTaxLedgerID, ");
                    strb.AppendLine("       vBasedOn  ");
                    strb.AppendFormat("FROM   {0} WHERE \r\n", sTaxMasterTableName);
                    strb.AppendLine("iPartyLedgerID IS NULL AND ");
                    strb.AppendLine("iItemCode IS NULL AND ");
                    strb.AppendLine("iPartySGroupID = (SELECT iPartySGroupID FROM GLedger WHERE iLedgerID = @iPartyLedgerID) AND ");
                    strb.AppendLine("iSGroupCode IS NULL");
                    SQLString = strb.ToString();
                    sc.CommandText = SQLString;

                    dt = dbh.GetInitedDataTableObject(sc, true);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liRow = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]), 0, Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iTaxLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liRow);
                        }
                        liDC.PlanName = "Party Category";

                        return;
                    }
                }


                // The product, product category and overall tiers run for every party type that
                // got this far, CashBank included.
                strb.Length = 0;

                strb.AppendLine("SELECT dPercent, ");
                strb.AppendLine("	      ISNULL(iTaxTypeID, 0) AS iTaxTypeID, ");
                strb.AppendLine("       ISNULL(iTaxLedgerID, 0) AS iTaxLedgerID, ");
                strb.AppendLine("       vBasedOn  ");
                strb.AppendFormat("FROM   {0} WHERE \r\n", sTaxMasterTableName);
                strb.AppendLine("iPartyLedgerID IS NULL AND ");
                strb.AppendLine("iItemCode = @iItemCode AND ");
                strb.AppendLine("iPartySGroupID IS NULL AND ");
                strb.AppendLine("iSGroupCode IS NULL");
                SQLString = strb.ToString();
                sc.CommandText = SQLString;

                dt = dbh.GetInitedDataTableObject(sc, true);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LIDataRow liRow = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]), 0, Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iTaxLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                        liDC.LIDataList.Add(liRow);
                    }
                    liDC.PlanName = "Product";

                    return;
                }


                // The item's group from Items, with no party and no item named.
                strb.Length = 0;

                strb.AppendLine("SELECT dPercent, ");
                strb.AppendLine("	      ISNULL(iTaxTypeID, 0) AS iTaxTypeID, ");
                strb.AppendLine("       ISNULL(iTaxLedgerID, 0) AS iTaxLedgerID, ");
                strb.AppendLine("       vBasedOn  ");
                strb.AppendFormat("FROM   {0} WHERE \r\n", sTaxMasterTableName);
                strb.AppendLine("iPartyLedgerID IS NULL AND ");
                strb.AppendLine("iItemCode IS NULL AND ");
                strb.AppendLine("iPartySGroupID IS NULL AND ");
                strb.AppendLine("iSGroupCode = (SELECT iSGroupCode FROM Items WHERE iItemCode = @iItemCode)");
                SQLString = strb.ToString();
                sc.CommandText = SQLString;

                dt = dbh.GetInitedDataTableObject(sc, true);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LIDataRow liRow = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]), 0, Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iTaxLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                        liDC.LIDataList.Add(liRow);
                    }
                    liDC.PlanName = "Product Category";

                    return;
                }


                // Overall default: all four key columns NULL. If this also returns nothing, the
                // list stays empty and PlanName is left as it was.
                strb.Length = 0;

                strb.AppendLine("SELECT dPercent, ");
                strb.AppendLine("	      ISNULL(iTaxTypeID, 0) AS iTaxTypeID, ");
                strb.AppendLine("       ISNULL(iTaxLedgerID, 0) AS iTaxLedgerID, ");
                strb.AppendLine("       vBasedOn  ");
                strb.AppendFormat("FROM   {0} WHERE \r\n", sTaxMasterTableName);
                strb.AppendLine("iPartyLedgerID IS NULL AND ");
                strb.AppendLine("iItemCode IS NULL AND ");
                strb.AppendLine("iPartySGroupID IS NULL AND ");
                strb.AppendLine("iSGroupCode IS NULL");
                SQLString = strb.ToString();
                sc.CommandText = SQLString;

                dt = dbh.GetInitedDataTableObject(sc, true);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LIDataRow liRow = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]), 0, Convert.ToInt64(dt.Rows[i]["iTaxTypeID"]), Convert.ToInt64(dt.Rows[i]["iTaxLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                        liDC.LIDataList.Add(liRow);
                    }
                    liDC.PlanName = "Overall";
                }
            }
            finally
            {
                // This block runs after any tier's return, and also when a query throws. It sets
                // TotalAmount to the sum of whatever Amount values the rows carry, rounded to 2
                // places, or to 0 when no rows were loaded.
                if (liDC != null)
                {
                    double dAmount = 0;
                    for (int i = 0; i < liDC.LIDataList.Count; i++)
                    {
                        dAmount += liDC.LIDataList[i].Amount;
                    }
                    liDC.TotalAmount = System.Math.Round(dAmount, 2);
                }
            }
        }

        /// <summary>
        /// Returns the name unchanged when every character is a letter, digit, underscore, dot or
        /// square bracket. It returns an empty string for null, for empty input, or as soon as any
        /// other character appears. For example, "dbo.[T1]" comes back as given, while "T1 x" and
        /// "T1;x" give "".
        /// </summary>
        private static string SafeSqlObjectName(string sName)
        {
            if (string.IsNullOrEmpty(sName))
            { return string.Empty; }

            foreach (char ch in sName)
            {
                if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.' && ch != '[' && ch != ']')
                { return string.Empty; }
            }
            return sName;
        }

        #endregion TAXMASTERVAT


        /// <summary>
        /// Puts the cash discount into the first row of the discount collection, then recalculates
        /// every discount row through UpdateLIDiscountData. Row 0 is reused as the cash-discount
        /// slot when its LedgerID is 0; otherwise a new row is inserted in front. With no rows and
        /// both cash figures 0, nothing changes, not even ProductValue or QtyValue.
        /// </summary>
        public static void UpdateCashDiscountToCollectionAndRefresh(LIDataCollection lidcDiscount
            , double dCashDiscPercent, double dCashDiscAmount, double dProductValue, double dQtyValue)
        {
            int iRecordCount = lidcDiscount.LIDataList.Count;
            if (iRecordCount == 0 && dCashDiscPercent == 0 && dCashDiscAmount == 0)
            { return; }

            LIDataRow liRow;

            // When row 0 is reused, its CalcBase is forced back to "Product Value" whatever it
            // held before.
            if (iRecordCount > 0 && lidcDiscount.LIDataList[0].LedgerID == 0)
            {
                liRow = lidcDiscount.LIDataList[0];
                liRow.Percent = dCashDiscPercent;
                liRow.Amount = dCashDiscAmount;
                liRow.CalcBase = "Product Value";
            }
            else
            {
                // Inserting at index 0 shifts every other row down one place. The loop renumbers
                // SL to follow list order: old serials 1 and 2 become 2 and 3, and the new row is
                // 1.
                liRow = new LIDataRow(1, dCashDiscPercent, dCashDiscAmount, 0, "Product Value");

                lidcDiscount.LIDataList.Insert(0, liRow);

                iRecordCount = lidcDiscount.LIDataList.Count;
                for (int i = 0; i < iRecordCount; i++)
                {
                    lidcDiscount.LIDataList[i].SL = i + 1;
                }
            }

            // UpdateLIDiscountData gives Percent priority. When dCashDiscPercent is non-zero, the
            // dCashDiscAmount just stored is replaced with the computed amount.
            UpdateLIDiscountData(lidcDiscount, dProductValue, dQtyValue);

        }

        /// <summary>
        /// Computes each discount row's amount in list order, then stores the total along with
        /// ProductValue and QtyValue. A row with a non-zero Percent gets a computed Amount. A row
        /// with Percent 0 keeps its own Amount, which is rounded only for the running figures. Rows
        /// are linked by dProdValueRunEffct (the value left after earlier discounts) and
        /// dBaseDiscAmt (the previous row's discount).
        /// </summary>
        public static void UpdateLIDiscountData(LIDataCollection liDC, double dProductValue, double dQtyValue)
        {
            // Rounding happens before the zero test below, so a product value under 0.005 counts
            // as zero.
            dProductValue = System.Math.Round(dProductValue, 2);

            double dTotalDiscAmount = 0;
            double dDiscPercent = 0;
            double dDiscAmt = 0;
            double dProdValueRunEffct = dProductValue;
            double dBaseDiscAmt = 0;

            string sCalcBase = "Product Value";


            LIDataRow liRow;

            // With no rows or a zero product value, every row's Amount is set to 0 and the total
            // is 0. Percents are kept, so a later call with a non-zero value restores the amounts.
            if (liDC.LIDataList.Count == 0 || dProductValue == 0)
            {
                liDC.ProductValue = dProductValue;
                liDC.QtyValue = dQtyValue;
                liDC.TotalAmount = 0;

                for (int i = 0; i < liDC.LIDataList.Count; i++)
                {
                    liRow = liDC.LIDataList[i];
                    liRow.Amount = 0;

                }
                return;
            }

            // Row 0 is handled on its own. Apart from "Per Qty Discount", every CalcBase on this
            // row, including "Discounted Value" and "Last Discount", is applied to the full
            // product value, because nothing has been discounted yet.
            liRow = liDC.LIDataList[0];

            dDiscPercent = liRow.Percent;
            dDiscAmt = System.Math.Round(liRow.Amount, 2);
            sCalcBase = liRow.CalcBase;



            if (sCalcBase == "Per Qty Discount")
            {
                if (dDiscPercent != 0)
                {
                    // For "Per Qty Discount", Percent is a money amount per unit. Percent 2 with
                    // dQtyValue 50 gives 100, and the running value drops by 100.
                    dBaseDiscAmt = System.Math.Round(dDiscPercent * dQtyValue, 2);
                    dProdValueRunEffct = dProductValue - dBaseDiscAmt;
                    liRow.Amount = dBaseDiscAmt;
                }
                else if (dDiscAmt != 0)
                {
                    // A fixed amount is used as it stands and is not written back, so the row's
                    // unrounded Amount stays as it was entered.
                    dBaseDiscAmt = dDiscAmt;
                    dProdValueRunEffct = dProductValue - dBaseDiscAmt;
                }

            }
            else
            {
                if (dDiscPercent != 0)
                {
                    // Example: product value 1000 at 10 percent gives 100, leaving a running value
                    // of 900.
                    dBaseDiscAmt = System.Math.Round(dProductValue * dDiscPercent / 100, 2);

                    dProdValueRunEffct = dProductValue - dBaseDiscAmt;

                    liRow.Amount = dBaseDiscAmt;
                }
                else if (dDiscAmt != 0)
                {
                    dBaseDiscAmt = dDiscAmt;
                    dProdValueRunEffct = dProductValue - dBaseDiscAmt;
                }

            }





            dTotalDiscAmount = dBaseDiscAmt;

            // Continuing the example from 1000 with row 0 at 10% (100): a 5% "Discounted Value"
            // row gives 900*5/100 = 45, leaving 855 with a total of 145. A following 10% "Last
            // Discount" row then gives 45*10/100 = 4.5, for a total of 149.5.
            for (int i = 1; i < liDC.LIDataList.Count; i++)
            {
                liRow = liDC.LIDataList[i];


                dDiscPercent = liRow.Percent;
                dDiscAmt = System.Math.Round(liRow.Amount, 2);

                sCalcBase = liRow.CalcBase;

                // A non-zero Percent takes priority over any stored Amount, which is overwritten
                // with the computed value.
                if (dDiscPercent != 0)
                {
                    if (sCalcBase == "Product Value")
                    {
                        dBaseDiscAmt = System.Math.Round(dProductValue * dDiscPercent / 100, 2);
                    }
                    else if (sCalcBase == "Discounted Value")
                    {
                        dBaseDiscAmt = System.Math.Round(dProdValueRunEffct * dDiscPercent / 100, 2);
                    }
                    else if (sCalcBase == "Last Discount")
                    {
                        dBaseDiscAmt = System.Math.Round(dBaseDiscAmt * dDiscPercent / 100, 2);
                    }
                    else if (sCalcBase == "Per Qty Discount")
                    {
                        dBaseDiscAmt = System.Math.Round(dDiscPercent * dQtyValue, 2);
                    }

                    dProdValueRunEffct = dProdValueRunEffct - dBaseDiscAmt;
                    dTotalDiscAmount = dTotalDiscAmount + dBaseDiscAmt;

                    liRow.Amount = dBaseDiscAmt;
                }
                else if (dDiscAmt != 0)
                {
                    // A fixed amount also lowers the running value and becomes the base of a
                    // following "Last Discount" row.
                    dBaseDiscAmt = dDiscAmt;
                    dProdValueRunEffct = dProdValueRunEffct - dBaseDiscAmt;
                    dTotalDiscAmount = dTotalDiscAmount + dBaseDiscAmt;
                }

            }

            liDC.ProductValue = dProductValue;
            liDC.QtyValue = dQtyValue;
            // TotalAmount is the sum of the rows' amounts, each rounded to 2 places, and is not
            // rounded again.
            liDC.TotalAmount = dTotalDiscAmount;
        }

        /// <summary>
        /// Recomputes tax amounts for one line and stores the grand total, including cess, in
        /// TotalAmount. In an inclusive-tax document the percents are taken out of the welmerio
        /// values instead of being added on top.
        /// </summary>
        public static void UpdateLITaxData(LIDataCollection liDC, double dProductValue, double dTaxableValue, double dMRPTotalOnMainQty, double dMRPTotalOnWholeQty, bool bolInclusiveTaxDocument)
        {

            // All four bases are rounded to 2 places before use, and the rounded values are what
            // get stored back on the collection.
            dProductValue = System.Math.Round(dProductValue, 2);
            dTaxableValue = System.Math.Round(dTaxableValue, 2);

            dMRPTotalOnMainQty = System.Math.Round(dMRPTotalOnMainQty, 2);
            dMRPTotalOnWholeQty = System.Math.Round(dMRPTotalOnWholeQty, 2);

            double dTotalTaxAmount = 0;
            double dTaxPercent = 0;
            double dTaxAmt = 0;
            double dBaseTaxAmt = 0;

            double dTaxedValue = 0;

            double dTotalBasePercent = 0;
            double dForwardTaxAmt = 0;

            string sCalcBase;

            LIDataRow liRow;

            // With no rows, only the bases are stored and the total becomes 0.
            if (liDC.LIDataList.Count == 0)
            {
                liDC.ProductValue = dProductValue;
                liDC.TaxableValue = dTaxableValue;
                liDC.MRPTotalOnMainQty = dMRPTotalOnMainQty;
                liDC.MRPTotalOnWholeQty = dMRPTotalOnWholeQty;
                liDC.TotalAmount = 0;

                for (int i = 0; i < liDC.LIDataList.Count; i++)
                {
                    liRow = liDC.LIDataList[i];
                    liRow.Amount = 0;

                }

                return;
            }

            // dTaxedValue starts at the taxable value and grows by each row's tax. Example:
            // taxable value 1000 and a 10% row giving 100 mean a following 2% "Taxed Value" row is
            // charged 1100*2/100 = 22.
            dTaxedValue = dTaxableValue;

            // This is the divisor for every rate except "MRP Whole Qty" and cess. It stays 100 in
            // an exclusive document, so rate/100 applies as usual.
            dTotalBasePercent = 100;

            // In an inclusive document, the divisor becomes 100 plus the sum of all non-Cess
            // rates, so each tax is its share of a gross value. Example: taxable 1180 with two 9%
            // rows gives a divisor of 118 and 1180*9/118 = 90 each, a total of 180 on a net value
            // of 1000.
            if (bolInclusiveTaxDocument == true)
            {
                for (int i = 0; i < liDC.LIDataList.Count; i++)
                {
                    liRow = liDC.LIDataList[i];
                    dTaxPercent = liRow.Percent;
                    sCalcBase = liRow.CalcBase;
                    if (sCalcBase != "Cess")
                    {
                        dTotalBasePercent += dTaxPercent;
                    }
                }
            }
            // Main pass over the rows in list order. Cess rows get 0 here and are filled in by the
            // cess pass below.
            for (int i = 0; i < liDC.LIDataList.Count; i++)
            {
                liRow = liDC.LIDataList[i];

                dTaxPercent = liRow.Percent;
                dTaxAmt = System.Math.Round(liRow.Amount, 2);

                sCalcBase = liRow.CalcBase;

                if (bolInclusiveTaxDocument == true)
                {
                    // dForwardTaxAmt is set only in inclusive documents. In exclusive ones it
                    // stays 0, so the reverse-rate formulas divide by the full base.
                    dForwardTaxAmt = dTaxAmt;
                }

                // A non-zero Percent yields a computed Amount. A zero Percent with a non-zero
                // Amount keeps the amount and works the rate out backwards.
                if (dTaxPercent != 0)
                {
                    // "Product Value" is tested in its own if, ahead of the else-if chain. It
                    // matches none of the later names, so the amount computed here stands.
                    if (sCalcBase == "Product Value")
                    {
                        dBaseTaxAmt = System.Math.Round(dProductValue * dTaxPercent / dTotalBasePercent, 2);
                    }
                    if (sCalcBase == "Cess")
                    {
                        dBaseTaxAmt = 0;
                    }
                    else if (sCalcBase == "Cess Taxable")
                    {
                        dBaseTaxAmt = System.Math.Round(dTaxableValue * dTaxPercent / dTotalBasePercent, 2);
                    }
                    else if (sCalcBase == "Taxable Value")
                    {
                        dBaseTaxAmt = System.Math.Round(dTaxableValue * dTaxPercent / dTotalBasePercent, 2);
                    }
                    else if (sCalcBase == "MRP Value")
                    {
                        dBaseTaxAmt = System.Math.Round(dMRPTotalOnMainQty * dTaxPercent / dTotalBasePercent, 2);
                    }
                    else if (sCalcBase == "Taxed Value")
                    {
                        dBaseTaxAmt = System.Math.Round(dTaxedValue * dTaxPercent / dTotalBasePercent, 2);
                    }
                    else if (sCalcBase == "Last Tax")
                    {
                        // dBaseTaxAmt still holds the previous row's tax here. In an exclusive
                        // document, a 10% "Last Tax" row after a row of 90 gives 9.
                        dBaseTaxAmt = System.Math.Round(dBaseTaxAmt * dTaxPercent / dTotalBasePercent, 2);
                    }
                    else if (sCalcBase == "MRP Whole Qty")
                    {
                        // This base always treats the MRP total as including tax at this row's own
                        // rate, whatever the document type. Example: 1120 at 12% gives 1120*12/112
                        // = 120.
                        dBaseTaxAmt = System.Math.Round(dMRPTotalOnWholeQty * dTaxPercent / (dTaxPercent + 100), 2);
                    }

                    dTaxedValue = dTaxedValue + dBaseTaxAmt;
                    dTotalTaxAmount = dTotalTaxAmount + dBaseTaxAmt;

                    liRow.Amount = dBaseTaxAmt;
                }
                else if (dTaxAmt != 0)
                {
                    if (sCalcBase == "Product Value")
                    {
                        // Reverse rate, rounded to 3 places. In an inclusive document, the row's
                        // own amount is taken out of the base first.
                        liRow.Percent = System.Math.Round((dTaxAmt * 100) / (dProductValue - dForwardTaxAmt), 3);
                    }
                    if (sCalcBase == "Cess")
                    {
                        // A Cess row with only an amount adds nothing in this pass. Its amount is
                        // picked up by the cess pass.
                        dBaseTaxAmt = 0;
                        dTaxAmt = 0;
                    }
                    else if (sCalcBase == "Cess Taxable")
                    {
                        liRow.Percent = System.Math.Round((dTaxAmt * 100) / (dTaxableValue - dForwardTaxAmt), 3);
                    }
                    else if (sCalcBase == "Taxable Value")
                    {
                        // In an exclusive document, 90 on a taxable value of 1000 gives 9.000. In
                        // an inclusive one, 90 on 1090 gives 9000/(1090-90) = 9.000.
                        liRow.Percent = System.Math.Round((dTaxAmt * 100) / (dTaxableValue - dForwardTaxAmt), 3);
                    }
                    else if (sCalcBase == "MRP Value")
                    {
                        liRow.Percent = System.Math.Round((dTaxAmt * 100) / (dMRPTotalOnMainQty - dForwardTaxAmt), 3);
                    }
                    else if (sCalcBase == "Taxed Value")
                    {
                        liRow.Percent = System.Math.Round((dTaxAmt * 100) / (dTaxedValue - dForwardTaxAmt), 3);
                    }
                    else if (sCalcBase == "Last Tax")
                    {
                        liRow.Percent = System.Math.Round((dTaxAmt * 100) / (dBaseTaxAmt - dForwardTaxAmt), 3);
                    }
                    else if (sCalcBase == "MRP Whole Qty")
                    {
                        // The row's own amount is always subtracted here, in either document type:
                        // 120 on 1120 gives 12000/1000 = 12.000.
                        liRow.Percent = System.Math.Round((dTaxAmt * 100) / (dMRPTotalOnWholeQty - dTaxAmt), 3);
                    }


                    // The fixed amount feeds the taxed value, the total, and the base of a
                    // following "Last Tax" row, just like a computed one.
                    dBaseTaxAmt = dTaxAmt;

                    dTaxedValue = dTaxedValue + dBaseTaxAmt;
                    dTotalTaxAmount = dTotalTaxAmount + dBaseTaxAmt;
                }
            }

            // From here on, dTaxedValue collects the cess amounts, and dBaseTaxAmt starts from 0.
            dTaxedValue = 0;
            dBaseTaxAmt = 0;
            //Cess Calculation Portion
            for (int i = 0; i < liDC.LIDataList.Count; i++)
            {
                liRow = liDC.LIDataList[i];
                sCalcBase = liRow.CalcBase;
                // Cess is charged on the sum of all non-cess taxes, not on the goods value. In an
                // exclusive document with 180 of tax, a 1% cess row gives 1.8.
                if (sCalcBase == "Cess")
                {
                    dTaxPercent = liRow.Percent;
                    dTaxAmt = System.Math.Round(liRow.Amount, 2);
                    if (bolInclusiveTaxDocument == true)
                    {
                        // In an inclusive document, each cess row is taken out of the tax total at
                        // its own rate only: 180 at 1% gives 180*1/101 = 1.78. In an exclusive
                        // document, the divisor still holds 100 from above.
                        dTotalBasePercent = 100 + dTaxPercent;
                        dForwardTaxAmt = dTaxAmt;
                    }
                    if (dTaxPercent != 0)
                    {
                        dBaseTaxAmt = System.Math.Round(dTotalTaxAmount * dTaxPercent / dTotalBasePercent, 2);
                        liRow.Amount = dBaseTaxAmt;
                        dTaxedValue = dTaxedValue + dBaseTaxAmt;
                    }
                    else if (dTaxAmt != 0)
                    {
                        // Reverse cess rate: in an exclusive document, an amount of 1.8 on 180 of
                        // tax gives 1.000.
                        liRow.Percent = System.Math.Round((dTaxAmt * 100) / (dTotalTaxAmount - dForwardTaxAmt), 3);
                        dBaseTaxAmt = dTaxAmt;
                        dTaxedValue = dTaxedValue + dBaseTaxAmt;
                    }
                }
            }
            // The grand total is the non-cess taxes plus all cess amounts, for example 180 + 1.8 =
            // 181.8 in the exclusive case.
            dTotalTaxAmount = dTotalTaxAmount + dTaxedValue;

            liDC.ProductValue = dProductValue;
            liDC.TaxableValue = dTaxableValue;
            liDC.MRPTotalOnMainQty = dMRPTotalOnMainQty;
            liDC.MRPTotalOnWholeQty = dMRPTotalOnWholeQty;
            liDC.TotalAmount = dTotalTaxAmount;
        }

        #endregion Common to Master Configuration and RInvDocCommon

        #endregion Parameterized Common Methods

    }
}
