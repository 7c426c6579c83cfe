/*
 * Looks up the automatic discount for one product sold to one party on a given date, using a
 * discount table whose name the caller supplies. InitAutoDiscount runs up to eleven SQL queries in
 * a fixed order, from rows tied to a specific party and product down to a fallback row with every
 * key column NULL. After each query it hands the resulting table, a label naming the tier and the
 * collection to InitDiscountMasterIfAvailable, and it stops at the first call that returns true.
 * All the queries share one SqlCommand and its three parameters, and only the command text changes
 * between them. Each query keeps only the rows whose start date is the latest one on or before the
 * condition date for that key combination. However the try block ends, a finally block recomputes
 * the collection's TotalAmount from whatever entries it then holds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Core.DocTran
{
    public partial class DocDBOperation
    {
        /// <summary>
        /// Works only by side effect and returns nothing, so callers read the outcome from
        /// liDC.LIDataList and liDC.TotalAmount. dteConditionDate selects which dated version of a
        /// rule is in force. ptPartyType only decides whether the six party tiers run. dbh executes
        /// each query through GetInitedDataTableObject.
        /// </summary>
        public static void InitAutoDiscount(LIDataCollection liDC, Int64 iProductID, Int64 iPartyLedgerID,
            PartyType ptPartyType, DateTime dteConditionDate, DBH dbh, String sDiscountMasterTableName)
        {
            // Invalid input leaves liDC exactly as it was, because this check sits before the try.
            // Neither the clearing below nor the finally totalling runs, so entries and a total
            // from an earlier call survive. A product or party ID of 0 or less counts as invalid.
            if (liDC == null || iProductID <= 0 || iPartyLedgerID <= 0)
            {
                return;
            }

            // One builder is reused for every step, and each step sets Length to 0 before
            // appending so that no text from the previous query carries over.
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                // The reset happens inside the try and before any other check. Every later exit
                // (rejected table name, a match at any step, no match, or an exception) therefore
                // starts from an empty list and a zero total.
                liDC.LIDataList.Clear();
                liDC.TotalAmount = 0;

                // The table name is spliced into the SQL text because SQL Server parameters can
                // carry values but not table names. The pattern admits only letters, digits,
                // underscore, dot and square brackets. A name such as dbo.[DiscountMaster] passes,
                // while one containing a space, quote, semicolon or hyphen fails.
                if (String.IsNullOrEmpty(sDiscountMasterTableName) || !Regex.IsMatch(sDiscountMasterTableName, @"^[A-Za-z0-9_\.\[\]]+$"))
                {
                    // This return is inside the try, so the finally still runs and stores a
                    // TotalAmount of 0 for the emptied list.
                    return;
                }

                SqlCommand sqlCMD;
                String sSQLCommand;

                // A single command carries all three parameters for the whole search, and each
                // step only swaps CommandText. Steps that leave a parameter unreferenced, such as
                // step 11, which uses neither ID, still send it without it affecting the result.
                sqlCMD = new SqlCommand();
                sqlCMD.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                sqlCMD.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
                // SmallDateTime has minute precision and a narrower range than DateTime. The
                // condition date is therefore rounded to the nearest minute before comparison, and
                // a value outside that range makes the query fail when it runs.
                sqlCMD.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = dteConditionDate;

                // Cash and bank parties skip the six party-based tiers, so only product-based rules and the
                // overall default can apply to them. Every other party type runs all eleven steps.
                if (ptPartyType != PartyType.CashBank)
                {
                    //Step 1: find PartyProductBased        (Overall + Party Category + Party + Product)
                    sbSQLCommand.Length = 0;
                    // Every step selects the same four columns in the same order, so the table
                    // passed to InitDiscountMasterIfAvailable has the same shape whichever tier
                    // produced it. Only the WHERE filters differ between steps.
                    sbSQLCommand.AppendLine("SELECT dPercent,");
                    sbSQLCommand.AppendLine(" dAmount,");
                    // A NULL discount ledger comes back as 0, so this column never holds DBNull in
                    // the returned table.
                    sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQLCommand.AppendLine(" vBasedOn");
                    sbSQLCommand.Append("FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    // The IS NULL checks on the other key columns make each tier exclusive.
                    // Checked against all eleven filters, a row that names this party and this
                    // product and also sets iPartySGroupID, iSGroupCode or iPGroupCode is matched
                    // by no step at all.
                    sbSQLCommand.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine(" AND iItemCode = @iItemCode");
                    sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                    sbSQLCommand.AppendLine(" AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine(" AND iPGroupCode IS NULL");
                    // The inner query finds the newest start date on or before the condition date
                    // among rows with the same key pattern, and the outer filter keeps every row
                    // carrying that date. Example: rows start on D1 and D2 with D1 < condition
                    // date < D2, so D1 is chosen and D2's rows are ignored. If no row qualifies,
                    // the inner query yields NULL, the equality is never true and the step returns
                    // nothing. Several rows sharing the chosen date are all returned.
                    sbSQLCommand.AppendLine(" AND dteStartDate = (");
                    sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                    sbSQLCommand.Append("  FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("  WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine("   AND iItemCode = @iItemCode");
                    sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                    sbSQLCommand.AppendLine("   AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPGroupCode IS NULL");
                    // Using <= makes a rule effective on its own start date, not only from the day
                    // after.
                    sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                    sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                    sbSQLCommand.AppendLine("  );");

                    sSQLCommand = sbSQLCommand.ToString();
                    sqlCMD.CommandText = sSQLCommand;
                    // A true result ends the search, so the first tier that succeeds is the only
                    // one that contributes. A false result falls through to the next, broader
                    // step. The label string is the only value that tells the helper which tier
                    // produced the table.
                    if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Party+Product") == true)
                    {
                        return;
                    }


                    //Step 2: find PartyBased           (Overall + Party Category + Party)
                    sbSQLCommand.Length = 0;
                    sbSQLCommand.AppendLine("SELECT dPercent,");
                    sbSQLCommand.AppendLine(" dAmount,");
                    sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQLCommand.AppendLine(" vBasedOn");
                    sbSQLCommand.Append("FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    // Party-wide rows have iItemCode NULL. Because this step runs before steps 3
                    // to 5, a qualifying party-wide row wins over a party-group-plus-product row,
                    // a party-plus-iPGroupCode row or a party-plus-iSGroupCode row for the same
                    // sale.
                    sbSQLCommand.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine(" AND iItemCode IS NULL");
                    sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                    sbSQLCommand.AppendLine(" AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine(" AND iPGroupCode IS NULL");
                    sbSQLCommand.AppendLine(" AND dteStartDate = (");
                    sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                    sbSQLCommand.Append("  FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("  WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine("   AND iItemCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                    sbSQLCommand.AppendLine("   AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                    sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                    sbSQLCommand.AppendLine("  );");

                    sSQLCommand = sbSQLCommand.ToString();
                    sqlCMD.CommandText = sSQLCommand;
                    if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Party") == true)
                    {
                        return;
                    }


                    //Step 3: find PartyCategoryProductBased(Overall + Party Category + Product)
                    sbSQLCommand.Length = 0;
                    sbSQLCommand.AppendLine("SELECT dPercent,");
                    sbSQLCommand.AppendLine(" dAmount,");
                    sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQLCommand.AppendLine(" vBasedOn");
                    sbSQLCommand.Append("FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("WHERE iPartyLedgerID IS NULL");
                    sbSQLCommand.AppendLine(" AND iItemCode = @iItemCode");
                    // The party's iPartySGroupID is read from GLedger by ledger ID. If that ledger
                    // has no row or its group is NULL, the comparison is never true, so this step
                    // finds nothing and the search moves on.
                    sbSQLCommand.AppendLine(" AND iPartySGroupID = (");
                    sbSQLCommand.AppendLine("  SELECT iPartySGroupID");
                    sbSQLCommand.AppendLine("  FROM GLedger");
                    sbSQLCommand.AppendLine("  WHERE iLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine("  )");
                    sbSQLCommand.AppendLine(" AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine(" AND iPGroupCode IS NULL");
                    sbSQLCommand.AppendLine(" AND dteStartDate = (");
                    sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                    sbSQLCommand.Append("  FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("  WHERE iPartyLedgerID IS NULL");
                    sbSQLCommand.AppendLine("   AND iItemCode = @iItemCode");
                    sbSQLCommand.AppendLine("   AND iPartySGroupID = (");
                    sbSQLCommand.AppendLine("    SELECT iPartySGroupID");
                    sbSQLCommand.AppendLine("    FROM GLedger");
                    sbSQLCommand.AppendLine("    WHERE iLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine("    )");
                    sbSQLCommand.AppendLine("   AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                    sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                    sbSQLCommand.AppendLine("  );");

                    sSQLCommand = sbSQLCommand.ToString();
                    sqlCMD.CommandText = sSQLCommand;
                    if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Party Category+Product") == true)
                    {
                        return;
                    }

                    //Step 4: find PartyProductBased    (Overall + Party + Product Group)
                    sbSQLCommand.Length = 0;
                    sbSQLCommand.AppendLine("SELECT dPercent,");
                    sbSQLCommand.AppendLine(" dAmount,");
                    sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQLCommand.AppendLine(" vBasedOn");
                    sbSQLCommand.Append("FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine(" AND iItemCode IS NULL");
                    sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                    sbSQLCommand.AppendLine(" AND iSGroupCode IS NULL");
                    // Step 4 compares against the product's iPGroupCode taken from Items and
                    // requires iSGroupCode to be NULL. A party row that sets both codes is
                    // therefore taken neither here nor in step 5, and a product whose iPGroupCode
                    // is NULL cannot match.
                    sbSQLCommand.AppendLine(" AND iPGroupCode = (");
                    sbSQLCommand.AppendLine("  SELECT iPGroupCode");
                    sbSQLCommand.AppendLine("  FROM Items");
                    sbSQLCommand.AppendLine("  WHERE iItemCode = @iItemCode");
                    sbSQLCommand.AppendLine("  )");
                    sbSQLCommand.AppendLine(" AND dteStartDate = (");
                    sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                    sbSQLCommand.Append("  FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("  WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine("   AND iItemCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                    sbSQLCommand.AppendLine("   AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPGroupCode = (");
                    sbSQLCommand.AppendLine("    SELECT iPGroupCode");
                    sbSQLCommand.AppendLine("    FROM Items");
                    sbSQLCommand.AppendLine("    WHERE iItemCode = @iItemCode");
                    sbSQLCommand.AppendLine("    )");
                    sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                    sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                    sbSQLCommand.AppendLine("  );");

                    sSQLCommand = sbSQLCommand.ToString();
                    sqlCMD.CommandText = sSQLCommand;
                    if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Party+Product Group") == true)
                    {
                        return;
                    }

                    //Step 5: find PartyProductBased    (Overall + Party + Product Category)
                    sbSQLCommand.Length = 0;
                    sbSQLCommand.AppendLine("SELECT dPercent,");
                    sbSQLCommand.AppendLine(" dAmount,");
                    sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQLCommand.AppendLine(" vBasedOn");
                    sbSQLCommand.Append("FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine(" AND iItemCode IS NULL");
                    sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                    sbSQLCommand.AppendLine(" AND iPGroupCode IS NULL");
                    // This step mirrors step 4 with the roles swapped: iSGroupCode must equal the
                    // product's value from Items, and iPGroupCode must be NULL.
                    sbSQLCommand.AppendLine(" AND iSGroupCode = (");
                    sbSQLCommand.AppendLine("  SELECT iSGroupCode");
                    sbSQLCommand.AppendLine("  FROM Items");
                    sbSQLCommand.AppendLine("  WHERE iItemCode = @iItemCode");
                    sbSQLCommand.AppendLine("  )");
                    sbSQLCommand.AppendLine(" AND dteStartDate = (");
                    sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                    sbSQLCommand.Append("  FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("  WHERE iPartyLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine("   AND iItemCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                    sbSQLCommand.AppendLine("   AND iPGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iSGroupCode = (");
                    sbSQLCommand.AppendLine("    SELECT iSGroupCode");
                    sbSQLCommand.AppendLine("    FROM Items");
                    sbSQLCommand.AppendLine("    WHERE iItemCode = @iItemCode");
                    sbSQLCommand.AppendLine("    )");
                    sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                    sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                    sbSQLCommand.AppendLine("  );");

                    sSQLCommand = sbSQLCommand.ToString();
                    sqlCMD.CommandText = sSQLCommand;
                    if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Party+Product Category") == true)
                    {
                        return;
                    }

                    //Step 6: find PartyCategoryBased   (Overall + Party Category)
                    sbSQLCommand.Length = 0;
                    sbSQLCommand.AppendLine("SELECT dPercent,");
                    sbSQLCommand.AppendLine(" dAmount,");
                    sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                    sbSQLCommand.AppendLine(" vBasedOn");
                    sbSQLCommand.Append("FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("WHERE iPartyLedgerID IS NULL");
                    sbSQLCommand.AppendLine(" AND iItemCode IS NULL");
                    // This uses the same GLedger lookup as step 3, but with iItemCode also NULL,
                    // so only rows keyed on the party group alone qualify.
                    sbSQLCommand.AppendLine(" AND iPartySGroupID = (");
                    sbSQLCommand.AppendLine("  SELECT iPartySGroupID");
                    sbSQLCommand.AppendLine("  FROM GLedger");
                    sbSQLCommand.AppendLine("  WHERE iLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine("  )");
                    sbSQLCommand.AppendLine(" AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine(" AND iPGroupCode IS NULL");
                    sbSQLCommand.AppendLine(" AND dteStartDate = (");
                    sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                    sbSQLCommand.Append("  FROM ");
                    sbSQLCommand.AppendLine(sDiscountMasterTableName);
                    sbSQLCommand.AppendLine("  WHERE iPartyLedgerID IS NULL");
                    sbSQLCommand.AppendLine("   AND iItemCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPartySGroupID = (");
                    sbSQLCommand.AppendLine("    SELECT iPartySGroupID");
                    sbSQLCommand.AppendLine("    FROM GLedger");
                    sbSQLCommand.AppendLine("    WHERE iLedgerID = @iPartyLedgerID");
                    sbSQLCommand.AppendLine("    )");
                    sbSQLCommand.AppendLine("   AND iSGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND iPGroupCode IS NULL");
                    sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                    sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                    sbSQLCommand.AppendLine("  );");

                    sSQLCommand = sbSQLCommand.ToString();
                    sqlCMD.CommandText = sSQLCommand;
                    // This is the last tier that looks at the party. Every step after it requires
                    // both iPartyLedgerID and iPartySGroupID to be NULL, which is why cash and
                    // bank parties, having skipped the block above, can still get a result.
                    if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Party Category") == true)
                    {
                        return;
                    }
                }

                //Step 7: find ProductBased  (Overall + Product)
                sbSQLCommand.Length = 0;
                sbSQLCommand.AppendLine("SELECT dPercent,");
                sbSQLCommand.AppendLine(" dAmount,");
                sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQLCommand.AppendLine(" vBasedOn");
                sbSQLCommand.Append("FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                // Product-only rows, with no party or group column set. A non-cash party reaches
                // this step only when none of steps 1 to 6 returned true.
                sbSQLCommand.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine(" AND iItemCode = @iItemCode");
                sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine(" AND iSGroupCode IS NULL");
                sbSQLCommand.AppendLine(" AND iPGroupCode IS NULL");
                sbSQLCommand.AppendLine(" AND dteStartDate = (");
                sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                sbSQLCommand.Append("  FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                sbSQLCommand.AppendLine("  WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine("   AND iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine("   AND iSGroupCode IS NULL");
                sbSQLCommand.AppendLine("   AND iPGroupCode IS NULL");
                sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                sbSQLCommand.AppendLine("  );");
                sSQLCommand = sbSQLCommand.ToString();
                sqlCMD.CommandText = sSQLCommand;
                if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Product") == true)
                {
                    return;
                }

                //Step 8: find ProductBased  (Overall + Product Group + Category)
                sbSQLCommand.Length = 0;
                sbSQLCommand.AppendLine("SELECT dPercent,");
                sbSQLCommand.AppendLine(" dAmount,");
                sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQLCommand.AppendLine(" vBasedOn");
                sbSQLCommand.Append("FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                sbSQLCommand.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine(" AND iItemCode IS NULL");
                sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                // Step 8 needs both of the product's codes from Items to match. A NULL never
                // compares equal, so a product missing either code always falls through to the
                // next step.
                sbSQLCommand.AppendLine(" AND iPGroupCode = (");
                sbSQLCommand.AppendLine("  SELECT iPGroupCode");
                sbSQLCommand.AppendLine("  FROM Items");
                sbSQLCommand.AppendLine("  WHERE iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("  )");
                sbSQLCommand.AppendLine(" AND iSGroupCode = (");
                sbSQLCommand.AppendLine("  SELECT iSGroupCode");
                sbSQLCommand.AppendLine("  FROM Items");
                sbSQLCommand.AppendLine("  WHERE iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("  )");
                sbSQLCommand.AppendLine(" AND dteStartDate = (");
                sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                sbSQLCommand.Append("  FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                sbSQLCommand.AppendLine("  WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine("   AND iItemCode IS NULL");
                sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine("   AND iPGroupCode = (");
                sbSQLCommand.AppendLine("    SELECT iPGroupCode");
                sbSQLCommand.AppendLine("    FROM Items");
                sbSQLCommand.AppendLine("    WHERE iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("    )");
                sbSQLCommand.AppendLine("   AND iSGroupCode = (");
                sbSQLCommand.AppendLine("    SELECT iSGroupCode");
                sbSQLCommand.AppendLine("    FROM Items");
                sbSQLCommand.AppendLine("    WHERE iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("    )");
                sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                sbSQLCommand.AppendLine("  );");
                sSQLCommand = sbSQLCommand.ToString();
                sqlCMD.CommandText = sSQLCommand;
                if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Product Group+Category") == true)
                {
                    return;
                }

                //Step 9: find ProductBased  (Overall + Product Group)
                sbSQLCommand.Length = 0;
                sbSQLCommand.AppendLine("SELECT dPercent,");
                sbSQLCommand.AppendLine(" dAmount,");
                sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQLCommand.AppendLine(" vBasedOn");
                sbSQLCommand.Append("FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                sbSQLCommand.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine(" AND iItemCode IS NULL");
                sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine(" AND iSGroupCode IS NULL");
                // Step 9 requires iSGroupCode to be NULL. A row set for iPGroupCode alone matches
                // here, while a row with both codes could only have matched at step 8.
                sbSQLCommand.AppendLine(" AND iPGroupCode = (");
                sbSQLCommand.AppendLine("  SELECT iPGroupCode");
                sbSQLCommand.AppendLine("  FROM Items");
                sbSQLCommand.AppendLine("  WHERE iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("  )");
                sbSQLCommand.AppendLine(" AND dteStartDate = (");
                sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                sbSQLCommand.Append("  FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                sbSQLCommand.AppendLine("  WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine("   AND iItemCode IS NULL");
                sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine("   AND iSGroupCode IS NULL");
                sbSQLCommand.AppendLine("   AND iPGroupCode = (");
                sbSQLCommand.AppendLine("    SELECT iPGroupCode");
                sbSQLCommand.AppendLine("    FROM Items");
                sbSQLCommand.AppendLine("    WHERE iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("    )");
                sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                sbSQLCommand.AppendLine("  );");
                sSQLCommand = sbSQLCommand.ToString();
                sqlCMD.CommandText = sSQLCommand;
                if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Product Group") == true)
                {
                    return;
                }

                //Step 10: find ProductBased(Overall + Product Category)
                sbSQLCommand.Length = 0;
                sbSQLCommand.AppendLine("SELECT dPercent,");
                sbSQLCommand.AppendLine(" dAmount,");
                sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQLCommand.AppendLine(" vBasedOn");
                sbSQLCommand.Append("FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                sbSQLCommand.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine(" AND iItemCode IS NULL");
                sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine(" AND iPGroupCode IS NULL");
                // Step 10 is the counterpart of step 9: iSGroupCode must match the product's value
                // and iPGroupCode must be NULL.
                sbSQLCommand.AppendLine(" AND iSGroupCode = (");
                sbSQLCommand.AppendLine("  SELECT iSGroupCode");
                sbSQLCommand.AppendLine("  FROM Items");
                sbSQLCommand.AppendLine("  WHERE iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("  )");
                sbSQLCommand.AppendLine(" AND dteStartDate = (");
                sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                sbSQLCommand.Append("  FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                sbSQLCommand.AppendLine("  WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine("   AND iItemCode IS NULL");
                sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine("   AND iPGroupCode IS NULL");
                sbSQLCommand.AppendLine("   AND iSGroupCode = (");
                sbSQLCommand.AppendLine("    SELECT iSGroupCode");
                sbSQLCommand.AppendLine("    FROM Items");
                sbSQLCommand.AppendLine("    WHERE iItemCode = @iItemCode");
                sbSQLCommand.AppendLine("    )");
                sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                sbSQLCommand.AppendLine("  );");
                sSQLCommand = sbSQLCommand.ToString();
                sqlCMD.CommandText = sSQLCommand;
                if (InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Product Category") == true)
                {
                    return;
                }

                //Step 11: find Overall(Default)
                sbSQLCommand.Length = 0;
                sbSQLCommand.AppendLine("SELECT dPercent,");
                sbSQLCommand.AppendLine(" dAmount,");
                sbSQLCommand.AppendLine(" ISNULL(iDiscountLedgerID, 0) AS iDiscountLedgerID,");
                sbSQLCommand.AppendLine(" vBasedOn");
                sbSQLCommand.Append("FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                // The fallback row has all five key columns NULL and still follows the
                // latest-start-date rule. If no such row starts on or before the condition date,
                // even this step returns nothing.
                sbSQLCommand.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine(" AND iItemCode IS NULL");
                sbSQLCommand.AppendLine(" AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine(" AND iSGroupCode IS NULL");
                sbSQLCommand.AppendLine(" AND iPGroupCode IS NULL");
                sbSQLCommand.AppendLine(" AND dteStartDate = (");
                sbSQLCommand.AppendLine("  SELECT TOP 1 dteStartDate");
                sbSQLCommand.Append("  FROM ");
                sbSQLCommand.AppendLine(sDiscountMasterTableName);
                sbSQLCommand.AppendLine("  WHERE iPartyLedgerID IS NULL");
                sbSQLCommand.AppendLine("   AND iItemCode IS NULL");
                sbSQLCommand.AppendLine("   AND iPartySGroupID IS NULL");
                sbSQLCommand.AppendLine("   AND iSGroupCode IS NULL");
                sbSQLCommand.AppendLine("   AND iPGroupCode IS NULL");
                sbSQLCommand.AppendLine("   AND dteStartDate <= @dteStartDate");
                sbSQLCommand.AppendLine("  ORDER BY dteStartDate DESC");
                sbSQLCommand.AppendLine("  );");
                sSQLCommand = sbSQLCommand.ToString();
                sqlCMD.CommandText = sSQLCommand;
                // The result is not tested because no tier follows, and the method ends either
                // way.
                InitDiscountMasterIfAvailable(dbh.GetInitedDataTableObject(sqlCMD, true), liDC, "Overall");
            }
            finally
            {
                // The finally block runs after a return triggered by a match, after step 11, after
                // the table-name rejection, and after an exception thrown by a query, which still
                // propagates. In each of these cases TotalAmount reflects the list as it stands
                // when the try exits.
                if (liDC != null)
                {
                    double dbTotalDiscountAmount = 0;
                    for (int iIndex = 0; iIndex < liDC.LIDataList.Count; iIndex++)
                    {
                        // Entries are summed in list order, and an empty list gives a total of 0.
                        dbTotalDiscountAmount += liDC.LIDataList[iIndex].Amount;
                    }

                    // Rounding to two decimals is applied once to the sum, not to each entry. For
                    // example, Amounts of 3.333 and 1.25 sum to 4.583, and 4.58 is stored.
                    liDC.TotalAmount = Math.Round(dbTotalDiscountAmount, 2);
                }
            }
        }
    }
}
