/*
 * Looks up discount and GST tax lines for one product sold to one party, and writes them into a
 * caller-supplied LIDataCollection. The discount lookup runs a fixed series of queries against
 * SaleDiscountScheme, from the most specific tier (party and product) down to the general Overall
 * tier. It reuses one parameterised command and stops at the first tier that returns rows, naming
 * the collection after that tier. A finally block then sets TotalAmount to the rounded sum of the
 * row amounts. The GST lookup keeps the newest matching GSTTaxRule per vBasedOn for the item's HSN
 * code, emits an IGST row or a CGST/SGST pair per rule depending on the party's province, and
 * takes type and posting ledger IDs from CachedCompanySetting by the input/output and reverse
 * charge flags. Both methods run their commands through the DBH they are given and clear the
 * collection before querying, unless their argument check returns first.
 */
#region NAMESPACES

using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;

#endregion

namespace WELMERIO.Core.DocTran
{
	/// ****************************************************************
	/// <summary>
	/// - Tool to interact with DB from ML.
	/// </summary>
	/// ****************************************************************
	public partial class DocDBOperation
    {
		/// <summary>
		/// Fills liDC with the discount rows of the first tier that matches this party, product,
		/// quantity, rate and document date. It sets PlanName to that tier's label and TotalAmount
		/// to the rounded sum of the row amounts. If no tier matches, the list stays empty,
		/// TotalAmount is 0 and PlanName keeps whatever value it had before the call.
		/// </summary>
		public static void InitSaleDiscountScheme(LIDataCollection liDC, Int64 iProductID,
            Int64 iPartyLedgerID, PartyType ptPartyType, DateTime dteDocDate, DBH dbh,
            double dQtyPU = 1.0, double dRatePU = 10.0)
		{
			// A null collection or a non-positive ID returns before the try block, so nothing is
			// cleared, the finally block does not run, and any rows already in liDC are left as
			// they are.
			if (liDC == null || iProductID <= 0 || iPartyLedgerID <= 0) { return; }
			// The table name is spliced into the SQL text, because a table name cannot be passed
			// as a parameter. Every tier reads this same table.
			string strSaleDiscountSchemeTableName = "SaleDiscountScheme";
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                // Clearing here, inside the try, means the finally block sums only rows added by
                // this call.
                liDC.LIDataList.Clear();
                liDC.TotalAmount = 0;
                string strSQLCommand;
                DataTable dt;
                // The five parameters are bound once on this command. Only CommandText is replaced
                // per tier, so any tier's SQL can use any of these names, and a query simply
                // ignores the ones it does not mention.
                SqlCommand cmmd = new SqlCommand();
                cmmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                cmmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
                // SqlDbType.Date sends only the date part, so the document's day, without its
                // time, is compared with dteStartDate and dteEndDate.
                cmmd.Parameters.Add("@dteDocDate", SqlDbType.Date).Value = dteDocDate;
                cmmd.Parameters.Add("@dQtyPU", SqlDbType.Float).Value = dQtyPU;
                // The defaults of 1 and 10 apply when a caller passes neither value. They still
                // have to fall inside a row's quantity and rate windows for that row to match.
                cmmd.Parameters.Add("@dRatePU", SqlDbType.Float).Value = dRatePU;
                // Cash and bank parties skip every party-based tier and go straight to the product tiers and
                // Overall.
                if (ptPartyType != PartyType.CashBank)
                {
                    ///// Based On Party & Product:
                    sbSQL.Length = 0;
                    // Every tier selects the same four columns, so the same mapping loop fits all
                    // of them. ISNULL turns a missing discount ledger into 0, because
                    // Convert.ToInt64 cannot convert DBNull.
                    sbSQL.AppendLine("SELECT dPercent,");
                    sbSQL.AppendLine(" dAmount,");
                    sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQL.AppendLine(" vBasedOn");
                    sbSQL.Append("FROM ");
                    sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                    // A tier is defined by which of the five key columns must hold a value and
                    // which must be NULL. Here party and item must both match exactly and all
                    // three group columns must be empty, so broader rows for the same party are
                    // not picked up at this tier.
                    sbSQL.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQL.AppendLine(" AND iItemCode = @iItemCode");
                    sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                    sbSQL.AppendLine(" AND iSGroupCode IS NULL");
                    sbSQL.AppendLine(" AND iPGroupCode IS NULL");
                    // All three windows are inclusive at both ends. Example: quantity 5 at rate 10
                    // matches a row with quantity 1 to 5 and rate 10 to 100, and also a row with
                    // quantity 5 to 20. If both rows sit in the same tier, both become lines.
                    sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                    sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                    sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                    sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                    sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                    sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                    strSQLCommand = sbSQL.ToString();
                    cmmd.CommandText = strSQLCommand;
                    // The result is checked for null as well as for being empty; either case lets
                    // the search fall through to the next tier.
                    dt = dbh.GetInitedDataTableObject(cmmd, true);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Serial numbers start at 1 for the winning tier's rows. Rows keep the
                        // order the query returned them in, and the query has no ORDER BY.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Columns are read by name into the five-argument constructor: serial,
                            // percent, amount, discount ledger ID, and the trimmed vBasedOn text.
                            LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                                Convert.ToDouble(dt.Rows[i]["dAmount"]),
                                Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liDR);
                        }
                        // Returning from inside the try still runs the finally block below, which
                        // computes TotalAmount from the rows just added.
                        liDC.PlanName = "Party+Product";
                        return;
                    }


                    ///// Based On Party only:
                    sbSQL.Length = 0;
                    sbSQL.AppendLine("SELECT dPercent,");
                    sbSQL.AppendLine(" dAmount,");
                    sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQL.AppendLine(" vBasedOn");
                    sbSQL.Append("FROM ");
                    sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                    // Party-wide rows, with no item or group restriction, outrank every category
                    // and product-group row, because this tier is tried before them.
                    sbSQL.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQL.AppendLine(" AND iItemCode IS NULL");
                    sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                    sbSQL.AppendLine(" AND iSGroupCode IS NULL");
                    sbSQL.AppendLine(" AND iPGroupCode IS NULL");
                    sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                    sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                    sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                    sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                    sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                    sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                    strSQLCommand = sbSQL.ToString();
                    cmmd.CommandText = strSQLCommand;
                    // As in every tier, the quantity, rate and date windows apply on top of the
                    // key columns. A party row whose date range has ended lets the search carry on
                    // to the category tiers.
                    dt = dbh.GetInitedDataTableObject(cmmd, true);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                                Convert.ToDouble(dt.Rows[i]["dAmount"]),
                                Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liDR);
                        }
                        liDC.PlanName = "Party";
                        return;
                    }


                    ///// Based On Party Category & Product:
                    sbSQL.Length = 0;
                    sbSQL.AppendLine("SELECT dPercent,");
                    sbSQL.AppendLine(" dAmount,");
                    sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQL.AppendLine(" vBasedOn");
                    sbSQL.Append("FROM ");
                    sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                    sbSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
                    sbSQL.AppendLine(" AND iItemCode = @iItemCode");
                    // The party's group is read from its GLedger row. If that row or its
                    // iPartySGroupID is missing, the subquery yields NULL, the equality is never
                    // true, and this tier returns nothing.
                    sbSQL.AppendLine(" AND iPartySGroupID = (");
                    sbSQL.AppendLine("  SELECT iPartySGroupID");
                    sbSQL.AppendLine("  FROM GLedger");
                    sbSQL.AppendLine("  WHERE iLedgerID = @iPartyLedgerID");
                    sbSQL.AppendLine("  )");
                    sbSQL.AppendLine(" AND iSGroupCode IS NULL");
                    sbSQL.AppendLine(" AND iPGroupCode IS NULL");
                    sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                    sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                    sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                    sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                    sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                    sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                    strSQLCommand = sbSQL.ToString();
                    cmmd.CommandText = strSQLCommand;
                    dt = dbh.GetInitedDataTableObject(cmmd, true);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                                Convert.ToDouble(dt.Rows[i]["dAmount"]),
                                Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liDR);
                        }
                        liDC.PlanName = "Party Category+Product";
                        return;
                    }


                    ///// Based On Party & Product Group:
                    sbSQL.Length = 0;
                    sbSQL.AppendLine("SELECT dPercent,");
                    sbSQL.AppendLine(" dAmount,");
                    sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQL.AppendLine(" vBasedOn");
                    sbSQL.Append("FROM ");
                    sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                    sbSQL.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQL.AppendLine(" AND iItemCode IS NULL");
                    sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                    sbSQL.AppendLine(" AND iSGroupCode IS NULL");
                    // The product group is read from the item's Items row. An item with no group,
                    // or with no row, finds nothing at this tier.
                    sbSQL.AppendLine(" AND iPGroupCode = (");
                    sbSQL.AppendLine("  SELECT iPGroupCode");
                    sbSQL.AppendLine("  FROM Items");
                    sbSQL.AppendLine("  WHERE iItemCode = @iItemCode");
                    sbSQL.AppendLine("  )");
                    sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                    sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                    sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                    sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                    sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                    sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                    strSQLCommand = sbSQL.ToString();
                    cmmd.CommandText = strSQLCommand;
                    dt = dbh.GetInitedDataTableObject(cmmd, true);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                                Convert.ToDouble(dt.Rows[i]["dAmount"]),
                                Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liDR);
                        }
                        liDC.PlanName = "Party+Product Group";
                        return;
                    }


                    ///// Based On Party & Product Category:
                    sbSQL.Length = 0;
                    sbSQL.AppendLine("SELECT dPercent,");
                    sbSQL.AppendLine(" dAmount,");
                    sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQL.AppendLine(" vBasedOn");
                    sbSQL.Append("FROM ");
                    sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                    sbSQL.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQL.AppendLine(" AND iItemCode IS NULL");
                    sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                    sbSQL.AppendLine(" AND iPGroupCode IS NULL");
                    // The item's iSGroupCode must match while iPGroupCode must be NULL, so rows
                    // keyed on both codes are not picked up here.
                    sbSQL.AppendLine(" AND iSGroupCode = (");
                    sbSQL.AppendLine("  SELECT iSGroupCode");
                    sbSQL.AppendLine("  FROM Items");
                    sbSQL.AppendLine("  WHERE iItemCode = @iItemCode");
                    sbSQL.AppendLine("  )");
                    sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                    sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                    sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                    sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                    sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                    sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                    strSQLCommand = sbSQL.ToString();
                    strSQLCommand = sbSQL.ToString();
                    cmmd.CommandText = strSQLCommand;
                    dt = dbh.GetInitedDataTableObject(cmmd, true);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                                Convert.ToDouble(dt.Rows[i]["dAmount"]),
                                Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liDR);
                        }
                        liDC.PlanName = "Party+Product Category";
                        return;
                    }


                    ///// Based On Party Category only:
                    sbSQL.Length = 0;
                    sbSQL.AppendLine("SELECT dPercent,");
                    sbSQL.AppendLine(" dAmount,");
                    sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQL.AppendLine(" vBasedOn");
                    sbSQL.Append("FROM ");
                    sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                    sbSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
                    sbSQL.AppendLine(" AND iItemCode IS NULL");
                    // This is the last party-based tier: only the party's group is keyed, and the
                    // item is not part of the key.
                    sbSQL.AppendLine(" AND iPartySGroupID = (");
                    sbSQL.AppendLine("  SELECT iPartySGroupID");
                    sbSQL.AppendLine("  FROM GLedger");
                    sbSQL.AppendLine("  WHERE iLedgerID = @iPartyLedgerID");
                    sbSQL.AppendLine("  )");
                    sbSQL.AppendLine(" AND iSGroupCode IS NULL");
                    sbSQL.AppendLine(" AND iPGroupCode IS NULL");
                    sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                    sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                    sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                    sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                    sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                    sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                    strSQLCommand = sbSQL.ToString();
                    cmmd.CommandText = strSQLCommand;
                    dt = dbh.GetInitedDataTableObject(cmmd, true);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                                Convert.ToDouble(dt.Rows[i]["dAmount"]),
                                Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                            liDC.LIDataList.Add(liDR);
                        }
                        liDC.PlanName = "Party Category";
                        return;
                    }
                }


                ///// Based On Product only:
                sbSQL.Length = 0;
                sbSQL.AppendLine("SELECT dPercent,");
                sbSQL.AppendLine(" dAmount,");
                sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQL.AppendLine(" vBasedOn");
                sbSQL.Append("FROM ");
                sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                // From here on iPartyLedgerID and iPartySGroupID must be NULL, so these tiers are
                // keyed on the item alone and match for any party that reaches them.
                sbSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQL.AppendLine(" AND iItemCode = @iItemCode");
                sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                sbSQL.AppendLine(" AND iSGroupCode IS NULL");
                sbSQL.AppendLine(" AND iPGroupCode IS NULL");
                sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                strSQLCommand = sbSQL.ToString();
                cmmd.CommandText = strSQLCommand;
                // Example: for a regular party whose only matching row is keyed on the item's
                // product group, the six party tiers, Product, and Product Group+Category all
                // return nothing. The Product Group tier then fills the list and sets PlanName to
                // "Product Group".
                dt = dbh.GetInitedDataTableObject(cmmd, true);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                            Convert.ToDouble(dt.Rows[i]["dAmount"]),
                            Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                        liDC.LIDataList.Add(liDR);
                    }
                    liDC.PlanName = "Product";
                    return;
                }


                ///// Based On Product Group & Product Category:
                sbSQL.Length = 0;
                sbSQL.AppendLine("SELECT dPercent,");
                sbSQL.AppendLine(" dAmount,");
                sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQL.AppendLine(" vBasedOn");
                sbSQL.Append("FROM ");
                sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                sbSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQL.AppendLine(" AND iItemCode IS NULL");
                sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                // Both of the item's codes must match; two separate subqueries read the same Items
                // row.
                sbSQL.AppendLine(" AND iPGroupCode = (");
                sbSQL.AppendLine("  SELECT iPGroupCode");
                sbSQL.AppendLine("  FROM Items");
                sbSQL.AppendLine("  WHERE iItemCode = @iItemCode");
                sbSQL.AppendLine("  )");
                sbSQL.AppendLine(" AND iSGroupCode = (");
                sbSQL.AppendLine("  SELECT iSGroupCode");
                sbSQL.AppendLine("  FROM Items");
                sbSQL.AppendLine("  WHERE iItemCode = @iItemCode");
                sbSQL.AppendLine("  )");
                sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                strSQLCommand = sbSQL.ToString();
                cmmd.CommandText = strSQLCommand;
                dt = dbh.GetInitedDataTableObject(cmmd, true);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                            Convert.ToDouble(dt.Rows[i]["dAmount"]),
                            Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                        liDC.LIDataList.Add(liDR);
                    }
                    liDC.PlanName = "Product Group+Category";
                    return;
                }


                ///// Based On Product Group only:
                sbSQL.Length = 0;
                sbSQL.AppendLine("SELECT dPercent,");
                sbSQL.AppendLine(" dAmount,");
                sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQL.AppendLine(" vBasedOn");
                sbSQL.Append("FROM ");
                sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                sbSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQL.AppendLine(" AND iItemCode IS NULL");
                sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                sbSQL.AppendLine(" AND iSGroupCode IS NULL");
                // Only the group code is keyed here, and the category code must be NULL.
                sbSQL.AppendLine(" AND iPGroupCode = (");
                sbSQL.AppendLine("  SELECT iPGroupCode");
                sbSQL.AppendLine("  FROM Items");
                sbSQL.AppendLine("  WHERE iItemCode = @iItemCode");
                sbSQL.AppendLine("  )");
                sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                strSQLCommand = sbSQL.ToString();
                cmmd.CommandText = strSQLCommand;
                dt = dbh.GetInitedDataTableObject(cmmd, true);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                            Convert.ToDouble(dt.Rows[i]["dAmount"]),
                            Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                        liDC.LIDataList.Add(liDR);
                    }
                    liDC.PlanName = "Product Group";
                    return;
                }


                ///// Based On Product Category only:
                sbSQL.Length = 0;
                sbSQL.AppendLine("SELECT dPercent,");
                sbSQL.AppendLine(" dAmount,");
                sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQL.AppendLine(" vBasedOn");
                sbSQL.Append("FROM ");
                sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                sbSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQL.AppendLine(" AND iItemCode IS NULL");
                sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                sbSQL.AppendLine(" AND iPGroupCode IS NULL");
                // Only the category code is keyed here, and the group code must be NULL.
                sbSQL.AppendLine(" AND iSGroupCode = (");
                sbSQL.AppendLine("  SELECT iSGroupCode");
                sbSQL.AppendLine("  FROM Items");
                sbSQL.AppendLine("  WHERE iItemCode = @iItemCode");
                sbSQL.AppendLine("  )");
                sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                strSQLCommand = sbSQL.ToString();
                cmmd.CommandText = strSQLCommand;
                dt = dbh.GetInitedDataTableObject(cmmd, true);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                            Convert.ToDouble(dt.Rows[i]["dAmount"]),
                            Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                        liDC.LIDataList.Add(liDR);
                    }
                    liDC.PlanName = "Product Category";
                    return;
                }


                ///// Overall:
                sbSQL.Length = 0;
                sbSQL.AppendLine("SELECT dPercent,");
                sbSQL.AppendLine(" dAmount,");
                sbSQL.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQL.AppendLine(" vBasedOn");
                sbSQL.Append("FROM ");
                sbSQL.AppendLine(strSaleDiscountSchemeTableName);
                // In the Overall tier every key column is NULL, so only the quantity, rate and
                // date windows decide. No return follows because this is the last tier and control
                // passes to the finally block anyway.
                sbSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQL.AppendLine(" AND iItemCode IS NULL");
                sbSQL.AppendLine(" AND iPartySGroupID IS NULL");
                sbSQL.AppendLine(" AND iSGroupCode IS NULL");
                sbSQL.AppendLine(" AND iPGroupCode IS NULL");
                sbSQL.AppendLine(" AND @dQtyPU >= dQtyPUStart");
                sbSQL.AppendLine(" AND @dQtyPU <= dQtyPUEnd");
                sbSQL.AppendLine(" AND @dRatePU >= dRatePUStart");
                sbSQL.AppendLine(" AND @dRatePU <= dRatePUEnd");
                sbSQL.AppendLine(" AND @dteDocDate >= dteStartDate");
                sbSQL.AppendLine(" AND @dteDocDate <= dteEndDate");
                strSQLCommand = sbSQL.ToString();
                cmmd.CommandText = strSQLCommand;
                dt = dbh.GetInitedDataTableObject(cmmd, true);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        LIDataRow liDR = new LIDataRow(i + 1, Convert.ToDouble(dt.Rows[i]["dPercent"]),
                            Convert.ToDouble(dt.Rows[i]["dAmount"]),
                            Convert.ToInt64(dt.Rows[i]["iDiscountLedgerID"]), dt.Rows[i]["vBasedOn"].ToString().Trim());
                        liDC.LIDataList.Add(liDR);
                    }
                    liDC.PlanName = "Overall";
                }
            }
            finally
            {
                // Runs on every exit from the try, including each tier's return. If a query or
                // conversion throws, TotalAmount reflects the rows added before the failure, and
                // the exception still propagates.
                if (liDC != null)
				{
                    double dSum = 0;
                    for (int i = 0; i < liDC.LIDataList.Count; i++)
                    {
                        dSum += liDC.LIDataList[i].Amount;
                    }
                    // Only Amount is summed; percents are not. Example: amounts 10.004 and 5.0 sum
                    // to 15.004 and are stored as 15.0.
                    liDC.TotalAmount = Math.Round(dSum, 2);
				}
            }
		}
        /// <summary>
        /// Overload for callers without reverse charge. It forwards every argument with
        /// bolRCMApplicable false, so rows post to the regular GST ledgers.
        /// </summary>
        public static void InitAutoGSTTax(LIDataCollection liDC, Int64 iProductID, Int64 iPartyLedgerID,
            DateTime dteBill, bool bolInputElseOutputTax,
            double dTaxableRatePU, PartyType ptPartyType, DBH dbh)
        {
            InitAutoGSTTax(liDC, iProductID, iPartyLedgerID, dteBill, bolInputElseOutputTax,
                false, dTaxableRatePU, ptPartyType, dbh);
        }
        /// <summary>
        /// Fills liDC with tax rows for each GST rule in force for the item's HSN code on dteBill
        /// at dTaxableRatePU, and sets PlanName to "GST Auto". Each row's amount is passed as 0 and
        /// TotalAmount stays 0. Only percents, type IDs, posting ledger IDs and vBasedOn are filled
        /// in.
        /// </summary>
        public static void InitAutoGSTTax(LIDataCollection liDC, Int64 iProductID, Int64 iPartyLedgerID,
            DateTime dteBill, bool bolInputElseOutputTax, bool bolRCMApplicable,
            double dTaxableRatePU,
            PartyType ptPartyType, DBH dbh)
        {
            // This is the same guard as the discount lookup: returning here leaves liDC untouched.
            if (liDC == null || iProductID <= 0 || iPartyLedgerID <= 0) { return; }

            ///// The sequence of GST Ledgers is: Cess -> IGST -> (CGST, SGST),
            ///// because it is required to the code in this function and also in other functions.
            liDC.LIDataList.Clear();
            liDC.TotalAmount = 0;
            string strSQLCommand;
            StringBuilder sbSQL = new StringBuilder();
            // Starts as true, so cash and bank parties, who skip the province check, always get the CGST/SGST
            // split.
            bool bolIsCGSTSGSTApplicable = true;
            SqlCommand cmmd = new SqlCommand();
            if (ptPartyType != PartyType.CashBank)
            {
                sbSQL.Length = 0;
                sbSQL.AppendLine("SELECT *");
                sbSQL.AppendLine("FROM GLedger");
                // Asks whether the party's ledger row carries the company's province. A match
                // keeps the CGST/SGST split; no match, which includes a missing ledger row, leads
                // to IGST rows.
                sbSQL.AppendLine("WHERE(iLedgerID = @iPartyLedgerID)");
                sbSQL.AppendLine("  AND(iProvinceID = @iProvinceID);");
                strSQLCommand = sbSQL.ToString();

                cmmd.CommandText = strSQLCommand;
                cmmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                cmmd.Parameters.Add("@iProvinceID", SqlDbType.BigInt).Value = CachedCompanySetting.Default.CompanyProvinceID;
                // The result replaces the default of true, so only non-cash parties can end up
                // with IGST.
                bolIsCGSTSGSTApplicable = dbh.IsTupleExist(cmmd);
            }
            sbSQL.Length = 0;
            sbSQL.AppendLine(";WITH GSTRule AS");
            sbSQL.AppendLine("(");
            // ROW_NUMBER restarts for each vBasedOn and counts from the latest dteRuleStart.
            // Keeping iPartitionNo = 1 therefore leaves one rule per vBasedOn: the most recently
            // started of those whose windows contain the bill. Example: if two IGST rules both
            // cover the bill date, the one that starts later wins.
            sbSQL.AppendLine("SELECT R.dTaxPercent,");
            sbSQL.AppendLine("       R.vBasedOn,");
            sbSQL.AppendLine("\t  ROW_NUMBER() OVER ");
            sbSQL.AppendLine("\t  (");
            sbSQL.AppendLine("\t    PARTITION BY R.vBasedOn ");
            sbSQL.AppendLine("\t    ORDER BY R.dteRuleStart ");
            sbSQL.AppendLine("\t    DESC");
            sbSQL.AppendLine("\t  ) AS iPartitionNo ");
            sbSQL.AppendLine("FROM Items AS I");
            // Items are linked to rules by HSN code only, so an item whose HSN code has no rule
            // yields no rows.
            sbSQL.AppendLine("     INNER JOIN GSTTaxRule AS R ON I.vHSNCode = R.vHSNCode");
            sbSQL.AppendLine("WHERE(I.iItemCode = @iItemCode)");
            // BETWEEN is inclusive, so a bill dated on dteRuleEnd, or a rate equal to dRatePUEnd,
            // still matches.
            sbSQL.AppendLine("     AND (@dteBill BETWEEN R.dteRuleStart AND R.dteRuleEnd)");
            sbSQL.AppendLine("     AND (@dRatePU BETWEEN R.dRatePUStart AND R.dRatePUEnd)");
            sbSQL.AppendLine(")");
            sbSQL.AppendLine("SELECT dTaxPercent, vBasedOn");
            sbSQL.AppendLine("FROM GSTRule");
            // Only the latest rule per vBasedOn survives, so several rows still come back when
            // rules with different vBasedOn values apply.
            sbSQL.AppendLine("WHERE iPartitionNo = 1");
            // Cess rules are added first, then the other rules in descending text order of
            // vBasedOn, so the sequence Cess -> IGST -> (CGST, SGST) holds.
            sbSQL.AppendLine("ORDER BY CASE WHEN vBasedOn IN ('Cess', 'Cess Taxable') THEN 0 ELSE 1 END, vBasedOn DESC;");
            strSQLCommand = sbSQL.ToString();
            cmmd.CommandText = strSQLCommand;
            // The same command is reused, so the two province-check parameters are removed before
            // the tax query's three are bound. For cash and bank parties the collection is already
            // empty.
            cmmd.Parameters.Clear();
            cmmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
            cmmd.Parameters.Add("@dteBill", SqlDbType.Date).Value = dteBill;
            // The taxable rate per unit is the value compared with each rule's rate window.
            cmmd.Parameters.Add("@dRatePU", SqlDbType.Float).Value = dTaxableRatePU;
            DataTable dtTax = dbh.GetInitedDataTableObject(cmmd, true);
            // If no rule is in force, the method returns with the list empty and PlanName
            // unchanged.
            if (dtTax.Rows.Count == 0) { return; }

            long iCessTypeID, iIGSTTypeID, iCGSTTypeID, iSGSTTypeID;
            // The input/output flag chooses which family of type IDs the rows carry. The RCM flag
            // below separately chooses which ledgers they post to, so all four combinations can
            // occur.
            if (bolInputElseOutputTax)
            {
                iCessTypeID = CachedCompanySetting.Default.CessInputTypeID;
                iIGSTTypeID = CachedCompanySetting.Default.IGSTInputTypeID;
                iCGSTTypeID = CachedCompanySetting.Default.CGSTInputTypeID;
                iSGSTTypeID = CachedCompanySetting.Default.SGSTInputTypeID;
            }
            else
            {
                iCessTypeID = CachedCompanySetting.Default.CessOutputTypeID;
                iIGSTTypeID = CachedCompanySetting.Default.IGSTOutputTypeID;
                iCGSTTypeID = CachedCompanySetting.Default.CGSTOutputTypeID;
                iSGSTTypeID = CachedCompanySetting.Default.SGSTOutputTypeID;
            }
            long iCessPostingID, iIGSTPostingID, iCGSTPostingID, iSGSTPostingID;
            if (bolRCMApplicable)
            {
                // With reverse charge, rows post to the RCM ledgers from company settings instead
                // of the regular ones; the type IDs chosen above are unaffected.
                iCessPostingID = CachedCompanySetting.Default.CessRCMLedgerID;
                iIGSTPostingID = CachedCompanySetting.Default.IGSTRCMLedgerID;
                iCGSTPostingID = CachedCompanySetting.Default.CGSTRCMLedgerID;
                iSGSTPostingID = CachedCompanySetting.Default.SGSTRCMLedgerID;
            }
            else
            {
                iCessPostingID = CachedCompanySetting.Default.CessLedgerID;
                iIGSTPostingID = CachedCompanySetting.Default.IGSTLedgerID;
                iCGSTPostingID = CachedCompanySetting.Default.CGSTLedgerID;
                iSGSTPostingID = CachedCompanySetting.Default.SGSTLedgerID;
            }
            string strBasedOn;
            int iSlNo = 0;
            // iSlNo is pre-incremented across all rules, giving one serial sequence that starts at
            // 1. Example: a Cess rule plus an 18 percent rule give a same-province party row 1
            // Cess, row 2 CGST 9 and row 3 SGST 9. A party elsewhere gets row 1 Cess and row 2
            // IGST 18.
            for (int roww = 0; roww < dtTax.Rows.Count; roww++)
            {
                strBasedOn = dtTax.Rows[roww]["vBasedOn"].ToString();
                // The text is matched exactly, without trimming. Cess and Cess Taxable rows are
                // never split or switched to IGST; they keep the full percent with the cess type
                // and ledger.
                if (strBasedOn == "Cess" || strBasedOn == "Cess Taxable")
                {
                    LIDataRow liDR = new LIDataRow(++iSlNo,
                        Convert.ToDouble(dtTax.Rows[roww]["dTaxPercent"]), 0,
                        iCessTypeID, iCessPostingID, strBasedOn);
                    liDC.LIDataList.Add(liDR);
                }
                else
                {
                    // The province result is fixed before the loop, so every non-cess rule in one
                    // call is treated the same way.
                    if (!bolIsCGSTSGSTApplicable)
                    {
                        LIDataRow liDR = new LIDataRow(++iSlNo,
                            Convert.ToDouble(dtTax.Rows[roww]["dTaxPercent"]), 0,
                            iIGSTTypeID, iIGSTPostingID, strBasedOn);
                        liDC.LIDataList.Add(liDR);
                    }
                    else
                    {
                        // Each half is rounded to 2 decimals: 18 gives 9 and 9, and 5 gives 2.5
                        // and 2.5. A 0.25 percent rule gives 0.125, which Math.Round's default
                        // to-even rounding turns into 0.12 on each row. Both rows keep the rule's
                        // vBasedOn.
                        LIDataRow liDRCGST = new LIDataRow(++iSlNo,
                            Math.Round(Convert.ToDouble(dtTax.Rows[roww]["dTaxPercent"]) / 2, 2), 0,
                            iCGSTTypeID, iCGSTPostingID, strBasedOn);
                        liDC.LIDataList.Add(liDRCGST);

                        LIDataRow liDRSGST = new LIDataRow(++iSlNo,
                            Math.Round(Convert.ToDouble(dtTax.Rows[roww]["dTaxPercent"]) / 2, 2), 0,
                            iSGSTTypeID, iSGSTPostingID, strBasedOn);
                        liDC.LIDataList.Add(liDRSGST);
                    }
                }
            }
            // PlanName is set only when at least one rule was found; the earlier return leaves it
            // unchanged.
            liDC.PlanName = "GST Auto";
        }
    }
}
