/*
 * Builds SQL text for transaction screens. It covers item detail lookups by item code or by
 * barcode, a production variant that adds formula ingredient count and cost, and the list of cash
 * and bank ledgers offered as tenders. Each method is static, keeps no state and only returns a
 * query string for the caller to run. The item queries share one set of inner joins to the unit
 * and group tables, so an item yields a row only when its sale unit, purchase unit and both groups
 * all have matching rows. A small value type pairing filter text with a filter type is defined
 * alongside.
 */
namespace WELMERIO.Forms.Transaction
{
    #region Using
    using System;
    using System.Text;
    #endregion

    internal static class TransactionSQLHelper
    {
        /// <summary>
        /// Looks up one item by its code and returns its names, rates, HSN code, MRP, unit pair
        /// with conversion factor, stock and batch flags, default quantities and group names in a
        /// single row.
        /// </summary>
        public static string GetDocSelectedProductDetails(long iProductID)
        {
            StringBuilder Query = new StringBuilder();

            Query.AppendLine("SELECT I.vItemFullName,");
            Query.AppendLine("   I.dPurchaseRate,");
            Query.AppendLine("   I.dItemRate,");
            Query.AppendLine("   I.vHSNCode,");
            Query.AppendLine("   I.dItemMRP,");
            Query.AppendLine("   PU.vUnitName AS vPUnitName,");
            Query.AppendLine("   I.iPUnitCode,");
            Query.AppendLine("   SU.vUnitName AS vSUnitName,");
            Query.AppendLine("   I.iSUnitCode,");
            Query.AppendLine("   I.dUnitConvFactor,");
            Query.AppendLine("   I.bolStockable,");
            Query.AppendLine("   I.dBalanceQty,");
            Query.AppendLine("   I.bolBatchEnabled,");
            Query.AppendLine("   I.dDefaultPurchaseTranQty,");
            Query.AppendLine("   I.dDefaultSaleTranQty,");
            Query.AppendLine("   I.bolPurDefaultUnitPrimary,");
            Query.AppendLine("   I.bolSaleDefaultUnitPrimary,");
            Query.AppendLine("   I.vItemSize,");
            Query.AppendLine("   I.iItemCode,");
            Query.AppendLine("   G.vPGroupName,");
            Query.AppendLine("   C.vSGroupName,");
            Query.AppendLine("   I.vBarcode,");
            // Adds a constant vReference column, so rows from this query carry that column even
            // though no table supplies it.
            Query.AppendLine("   N'' AS vReference");
            Query.AppendLine("FROM Items AS I");
            // Units is joined twice under different aliases, SU for the sale unit code and PU for
            // the purchase unit code, so both unit names come back in the same row.
            Query.AppendLine("INNER JOIN Units AS SU");
            Query.AppendLine("   ON I.iSUnitCode = SU.iUnitCode");
            Query.AppendLine("INNER JOIN Units AS PU");
            Query.AppendLine("   ON I.iPUnitCode = PU.iUnitCode");
            Query.AppendLine("INNER JOIN PGroup AS G");
            Query.AppendLine("   ON I.iPGroupCode = G.iPGroupCode");
            Query.AppendLine("INNER JOIN SGroup AS C");
            Query.AppendLine("   ON I.iSGroupCode = C.iSGroupCode");
            // The code is written into the text as a plain number without quotes, because the
            // parameter is a long.
            Query.AppendFormat("WHERE I.iItemCode = {0}", iProductID);

            return Query.ToString();
        }

        /// <summary>
        /// Same item lookup as the code overload, plus the formula flag and two correlated
        /// subqueries over ProductionFormula for production documents.
        /// </summary>
        public static string GetProductionDocSelectedProductDetails(long iProductID)
        {
            StringBuilder Query = new StringBuilder();

            Query.AppendLine("SELECT I.vItemFullName,");
            Query.AppendLine("       I.dPurchaseRate,");
            Query.AppendLine("       I.dItemRate,");
            Query.AppendLine("       I.vHSNCode,");
            Query.AppendLine("       I.dItemMRP,");
            Query.AppendLine("       PU.vUnitName AS vPUnitName,");
            Query.AppendLine("       I.iPUnitCode,");
            Query.AppendLine("       SU.vUnitName AS vSUnitName,");
            Query.AppendLine("       I.iSUnitCode,");
            Query.AppendLine("       I.dUnitConvFactor,");
            Query.AppendLine("       I.bolStockable,");
            Query.AppendLine("       I.dBalanceQty,");
            Query.AppendLine("       I.bolBatchEnabled,");
            Query.AppendLine("       I.dDefaultPurchaseTranQty,");
            Query.AppendLine("       I.dDefaultSaleTranQty,");
            Query.AppendLine("       I.bolPurDefaultUnitPrimary,");
            Query.AppendLine("       I.bolSaleDefaultUnitPrimary,");
            Query.AppendLine("       I.vItemSize,");
            Query.AppendLine("       I.iItemCode,");
            Query.AppendLine("       G.vPGroupName,");
            Query.AppendLine("       C.vSGroupName,");
            // Both subqueries look only at ingredients marked stockable, so non-stockable
            // ingredients count neither toward iFormulaItemCount nor toward the cost.
            Query.AppendLine("       I.bolFormulaEnabled,");
            Query.AppendLine("(");
            Query.AppendLine("    SELECT COUNT(*)");
            Query.AppendLine("    FROM ProductionFormula PF");
            Query.AppendLine("         INNER JOIN Items IG ON PF.iIngredientCode = IG.iItemCode");
            Query.AppendLine("    WHERE IG.bolStockable = 1");
            Query.AppendLine("          AND PF.iItemCode = I.iItemCode");
            Query.AppendLine(") AS iFormulaItemCount,");
            Query.AppendLine("(");
            // Cost per produced unit sums each ingredient rate times its per-unit quantity. When
            // bolPurDefaultUnitPrimary is 0, the rate is first divided by the conversion factor
            // and rounded; for example, 120 / 12 = 10.00, and with dPerUnitQty 3 that ingredient
            // adds 30.00. With no matching ingredients SUM gives NULL, which ISNULL turns into 0,
            // and the total is rounded to 2 places.
            Query.AppendLine("    SELECT ROUND(");
            Query.AppendLine("             ISNULL(");
            Query.AppendLine("\t\t     SUM(");
            Query.AppendLine("\t\t\t  CASE WHEN IG.bolPurDefaultUnitPrimary = 1");
            Query.AppendLine("                      THEN IG.dPurchaseRate");
            Query.AppendLine("                      ELSE ROUND(IG.dPurchaseRate / IG.dUnitConvFactor, 2)");
            Query.AppendLine("                 END * PF.dPerUnitQty");
            Query.AppendLine("\t\t\t   ), 0), 2)");
            Query.AppendLine("    FROM ProductionFormula PF");
            Query.AppendLine("         INNER JOIN Items IG ON PF.iIngredientCode = IG.iItemCode");
            Query.AppendLine("    WHERE IG.bolStockable = 1");
            Query.AppendLine("          AND PF.iItemCode = I.iItemCode");
            Query.AppendLine(") AS dFormulaRatePU,");
            Query.AppendLine("       I.vBarcode");
            Query.AppendLine("FROM Items AS I");
            Query.AppendLine("     INNER JOIN Units AS SU ON I.iSUnitCode = SU.iUnitCode");
            Query.AppendLine("     INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
            Query.AppendLine("     INNER JOIN PGroup AS G ON I.iPGroupCode = G.iPGroupCode");
            Query.AppendLine("     INNER JOIN SGroup AS C ON I.iSGroupCode = C.iSGroupCode");
            // Unlike the other builders, this one ends the statement with a semicolon and a line
            // break.
            Query.AppendFormat("WHERE I.iItemCode = {0}; \r\n", iProductID);

            return Query.ToString();
        }

        /// <summary>
        /// Barcode overload of the item lookup. Its columns differ from the code overload: there is
        /// no dDefaultPurchaseTranQty and no vReference column.
        /// </summary>
        public static string GetDocSelectedProductDetails(string sBarcode)
        {
            StringBuilder Query = new StringBuilder();

            Query.AppendLine("SELECT I.vItemFullName,");
            Query.AppendLine("   I.dPurchaseRate,");
            Query.AppendLine("   I.dItemRate,");
            Query.AppendLine("   I.vHSNCode,");
            Query.AppendLine("   I.dItemMRP,");
            Query.AppendLine("   PU.vUnitName AS vPUnitName,");
            Query.AppendLine("   I.iPUnitCode,");
            Query.AppendLine("   SU.vUnitName AS vSUnitName,");
            Query.AppendLine("   I.iSUnitCode,");
            Query.AppendLine("   I.dUnitConvFactor,");
            Query.AppendLine("   I.bolStockable,");
            Query.AppendLine("   I.dBalanceQty,");
            Query.AppendLine("   I.bolBatchEnabled,");
            Query.AppendLine("   I.dDefaultSaleTranQty,");
            Query.AppendLine("   I.bolPurDefaultUnitPrimary,");
            Query.AppendLine("   I.bolSaleDefaultUnitPrimary,");
            Query.AppendLine("   I.vItemSize,");
            Query.AppendLine("   I.iItemCode,");
            Query.AppendLine("   G.vPGroupName,");
            Query.AppendLine("   C.vSGroupName,");
            Query.AppendLine("   I.vBarcode");
            Query.AppendLine("FROM Items AS I");
            Query.AppendLine("INNER JOIN Units AS SU");
            Query.AppendLine("   ON I.iSUnitCode = SU.iUnitCode");
            Query.AppendLine("INNER JOIN Units AS PU");
            Query.AppendLine("   ON I.iPUnitCode = PU.iUnitCode");
            Query.AppendLine("INNER JOIN PGroup AS G");
            Query.AppendLine("   ON I.iPGroupCode = G.iPGroupCode");
            Query.AppendLine("INNER JOIN SGroup AS C");
            Query.AppendLine("   ON I.iSGroupCode = C.iSGroupCode");
            // The barcode is quoted as text, with each single quote doubled so it stays inside the
            // literal; for example, AB'1 becomes 'AB''1'. A null barcode is passed on as null,
            // which AppendFormat writes as nothing.
            Query.AppendFormat("WHERE I.vBarcode = '{0}'", sBarcode == null ? null : sBarcode.Replace("'", "''"));

            return Query.ToString();
        }

        /// <summary>
        /// Lists ledgers whose ledger type nature is Cash in Hand or Cash at Bank, returning the
        /// columns Ledger, Type and ID sorted by ledger name.
        /// </summary>
        public static string GetTenderLedgerCacheQuery()
        {
            StringBuilder Query = new StringBuilder();
            Query.AppendLine("SELECT\tGL.vLedgerName AS Ledger,");
            // Type is bracketed so the alias is read as a plain column name.
            Query.AppendLine("\t\tLT.vTypeName AS [Type],");
            Query.AppendLine("\t\tGL.iLedgerID AS ID");
            Query.AppendLine("FROM    GLedger AS GL INNER JOIN LedgerType ");
            Query.AppendLine("\t\tAS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID ");
            Query.AppendLine("WHERE (LT.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank'))");
            // Ordering uses the Ledger alias from the select list rather than GL.vLedgerName.
            Query.AppendLine("ORDER BY Ledger");

            return Query.ToString();
        }
    }
    #region Common
    /// <summary>
    /// Value type that carries a search filter string together with the kind of search it applies
    /// to.
    /// </summary>
    public struct DocSearchFilter
    {
        #region Members
        public string Filter;
        public DocSearchFilterType Type;
        #endregion

        /// <summary>
        /// Sets both fields from the arguments unchanged; the parameter names shadow the fields,
        /// hence the this qualifier.
        /// </summary>
        public DocSearchFilter(string Filter, DocSearchFilterType Type)
        {
            this.Filter = Filter;
            this.Type = Type;
        }
    }
    #endregion
}
