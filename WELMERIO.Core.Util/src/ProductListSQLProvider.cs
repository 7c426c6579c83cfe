/*
 * Builds the SQL for a product pick list and records the position of each column in its result.
 * The constructor stores the document type and batch filter, then UpdateLocationID rebuilds SQL
 * and every index property. It reads the company settings each time it runs, so label or option
 * changes take effect only on a rebuild. The query puts an end-of-selection placeholder row ahead
 * of the real items with UNION ALL. It can also add business and location stock balances, which
 * moves the ID column. Only DocumentType.Sale is handled; other types throw.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Core.Util
{
    public class ProductListSQLProvider
    {
        /// <summary>
        /// Delegates with batchable products included.
        /// </summary>
        public ProductListSQLProvider(DocumentType docType, long iLocationID) : this(docType, iLocationID, false) { }
        public ProductListSQLProvider(DocumentType docType, long iLocationID, bool bolExcludeBatchableProducts)
        {
            DocType = docType;
            ExcludeBatchableProducts = bolExcludeBatchableProducts;
            UpdateLocationID(iLocationID);
        }
        
        /// <summary>
        /// Sets LocationID and regenerates SQL and all index properties for the stored DocType;
        /// callers must read SQL and the indexes after this returns.
        /// </summary>
        public void UpdateLocationID(long iLocationID)
        {
            LocationID = iLocationID;
            // The first seven columns keep positions 0 to 6 whatever options apply.
            ProductIndex = 0;
            AliasIndex = 1;
            CodeIndex = 2;
            BarcodeIndex = 3;
            MRPIndex = 4;
            GroupIndex = 5;
            CategoryIndex = 6;

            string sWhereClause = string.Empty;
            bool bolShowBalanceColumns = false;

            switch (DocType)
            {
                // With SaleListPositiveStockables on, stockable items appear only with a balance
                // above zero and non-stockables always appear; otherwise every item in a
                // sale-enabled group is listed.
                case DocumentType.Sale:
                    //If 'true', only positive stockables OR non-stockables are considered
                    sWhereClause = CachedCompanySetting.Default.SaleListPositiveStockables
                        ? "(PG.bolSale = 1) AND ((I.bolStockable = 0) OR (I.bolStockable = 1 AND I.dBalanceQty > 0))"
                        : "PG.bolSale = 1";
                    bolShowBalanceColumns = CachedCompanySetting.Default.SaleDocShowProductBalance;
                    break;
                default:
                    throw new Exception("Document type not supported yet!");
            }
            if (ExcludeBatchableProducts)
            {
                // The length check avoids a leading AND when no type condition exists; for Sale
                // both branches above set one.
                if (sWhereClause.Length > 0) sWhereClause += " AND ";
                sWhereClause += "(I.bolBatchEnabled = 0)";  //Exclude batchable products
            }
            

            // Column aliases come from configurable labels inside square brackets, so the dummy
            // row and the real rows must use the same three labels.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            
            //Add dummy record for the 'end of selection'
            sb.AppendFormat("SELECT N' -END OF SELECTION-' AS [{0}], \r\n", EscapeLabel(CachedCompanySetting.Default.ProductNameLabel));
            sb.AppendFormat("       N' -END OF SELECTION-' AS [{0}], \r\n", EscapeLabel(CachedCompanySetting.Default.ProductAliasLabel));
            // The dummy row uses 0 for code and ID and NULL for MRP and balances, matching the
            // kinds of value in the real rows.
            sb.AppendFormat("       0 AS [{0}], \r\n", EscapeLabel(CachedCompanySetting.Default.ProductCodeLabel));
            sb.AppendLine("       N' -END OF SELECTION-' AS Barcode,");
            sb.AppendLine("       NULL AS MRP,");
            sb.AppendLine("       N' -END OF SELECTION-' AS [Group],");
            sb.AppendLine("       N' -END OF SELECTION-' AS Category,");
            if (bolShowBalanceColumns)
            {
                sb.AppendLine("       NULL AS [Business-b/d],");
                sb.AppendLine("       NULL AS [Location-b/d],");
            }
            sb.AppendLine("       0 AS ID");
            // UNION ALL appends the real items after the dummy row without a duplicate-removing
            // pass.
            sb.AppendLine("UNION ALL");
            
            //Add actual data
            sb.AppendFormat("SELECT I.vItemFullName AS [{0}], \r\n", EscapeLabel(CachedCompanySetting.Default.ProductNameLabel));
            sb.AppendFormat("       I.vItemShortName AS [{0}], \r\n", EscapeLabel(CachedCompanySetting.Default.ProductAliasLabel));
            sb.AppendFormat("       I.iItemUserGivenCode AS [{0}], \r\n", EscapeLabel(CachedCompanySetting.Default.ProductCodeLabel));
            sb.AppendLine("       I.vBarcode AS Barcode,");
            sb.AppendLine("       I.dItemMRP AS MRP,");
            sb.AppendLine("       PG.vPGroupName AS [Group],");
            sb.AppendLine("       SG.vSGroupName AS Category,");
            if (bolShowBalanceColumns)
            {
                sb.AppendLine("       ROUND(I.dBalanceQty, 3) AS [Business-b/d],");
                // Items with no opening or transaction rows at the location get NULL from the left
                // join, shown here as 0.
                sb.AppendLine("       ROUND(ISNULL(LB.dLocationBalance, 0), 3) AS [Location-b/d],");
                // With balances the layout is 0-6 fixed, 7 business balance, 8 location balance, 9
                // ID; without them both balance indexes are -1 and ID is 7.
                BusinessBalanceIndex = 7;
                LocationBalanceIndex = 8;
                IDIndex = 9;
            }
            else
            {
                BusinessBalanceIndex = -1;
                LocationBalanceIndex = -1;
                IDIndex = 7;
            }
            sb.AppendLine("       I.iItemCode AS ID");
            sb.AppendLine("FROM Items AS I");
            sb.AppendLine("     INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
            sb.AppendLine("     INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
            if(bolShowBalanceColumns)
            {
                string sLocationWhereClause = string.Empty;
                // Location 0 selects rows with no location and a positive id selects that
                // location; a negative id leaves the clause empty, so the balance sums all
                // locations.
                if (iLocationID == 0)
                {
                    sLocationWhereClause = "WHERE(iLocationID IS NULL)";
                }
                else if (iLocationID > 0)
                {
                    sLocationWhereClause = string.Format("WHERE(iLocationID = {0})", iLocationID);
                }
                // The location balance is opening quantity plus transaction quantities per item,
                // with the same location clause on both halves of the inner union.
                sb.AppendLine("     LEFT OUTER JOIN");
                sb.AppendLine("(");
                sb.AppendLine("    SELECT iItemCode,");
                sb.AppendLine("           SUM(dQtyPU) AS dLocationBalance");
                sb.AppendLine("    FROM");
                sb.AppendLine("    (");
                sb.AppendLine("        SELECT iItemCode,");
                sb.AppendLine("               dQtyPU");
                sb.AppendLine("        FROM ItemOpening");
                sb.AppendLine(sLocationWhereClause);
                sb.AppendLine("        UNION ALL");
                sb.AppendLine("        SELECT iItemCode,");
                sb.AppendLine("               dQtyPU");
                sb.AppendLine("        FROM ItemTransaction");
                sb.AppendLine(sLocationWhereClause);
                sb.AppendLine("    ) AS LOCATION_BALANCE");
                sb.AppendLine("    GROUP BY iItemCode");
                sb.AppendLine(") AS LB ON I.iItemCode = LB.iItemCode");
            }

            // This WHERE follows the second SELECT, so it filters only the real items; the dummy
            // row is always returned.
            if(sWhereClause.Length > 0) sb.AppendFormat("WHERE({0});\r\n", sWhereClause);
            SQL = sb.ToString();
        }

        /// <summary>
        /// Doubles each ] so a label such as Qty [kg] stays one bracketed identifier; null is
        /// returned unchanged.
        /// </summary>
        private static string EscapeLabel(string sLabel)
        {
            return sLabel == null ? sLabel : sLabel.Replace("]", "]]");
        }

        public long LocationID { get; private set; }
        public DocumentType DocType { get; private set; }
        public bool ExcludeBatchableProducts { get; private set; }

        /// <summary>
        /// Zero-based column positions in the result of SQL, assigned by UpdateLocationID.
        /// </summary>
        public int ProductIndex { get; private set; }
        public int AliasIndex { get; private set; }
        public int CodeIndex { get; private set; }
        public int BarcodeIndex { get; private set; }
        public int MRPIndex { get; private set; }
        public int GroupIndex { get; private set; }
        public int CategoryIndex { get; private set; }
        /// <summary>
        /// -1 when the balance columns are not part of the query.
        /// </summary>
        public int BusinessBalanceIndex { get; private set; }
        public int LocationBalanceIndex { get; private set; }

        //ID is not a custom header
        public int IDIndex { get; private set; }
        
        //This SQL returns first record as dummy record for end of selection
        public string SQL { get; private set; }
    }
}
