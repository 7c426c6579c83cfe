using System;
using System.Text;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Internal and static: code inside this assembly calls it as QueryStrings.Method(), and no
    /// instance can be created.
    /// </summary>
    static internal class QueryStrings
    {
        /// <summary>
        /// Returns one row per SaleBill with its header totals, the party name, and tax totals
        /// rebuilt from the SaleTaxes rows of its item lines. Tax amounts pass through three nested
        /// levels: first per tax type per line, then per line, then per bill.
        /// </summary>
        public static string GSTSaleBillQueryString()
        {
            // AppendLine ends every fragment with a newline, so adjacent fragments never fuse into
            // one token, as an alias followed directly by FROM would with plain Append.
            StringBuilder sbResult = new StringBuilder();
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("       BILL.iDocNo,");
            sbResult.AppendLine("       BILL.iShowID, ");
            sbResult.AppendLine("       BILL.vRefNo,");
            sbResult.AppendLine("       Party.vLedgerName AS vPartyName,");
            // DATEDIFF counts whole days from day 0, and DATEADD adds them back to day 0, which
            // drops the time of day. A dteDocDate at 14:30 comes out as 00:00 of the same day, so
            // all bills of one day share one value.
            sbResult.AppendLine("       DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0) AS dteDocDate,");
            // The bill-level totals are read straight from the SaleBill header. dTaxableValue and
            // the four tax amounts are instead recomputed from item and tax rows in outt.
            sbResult.AppendLine("       BILL.dTotalProductValue AS dBillWelmerioTotal,");
            sbResult.AppendLine("       BILL.dDiscountTotal AS dBillDiscountTotal,");
            // The outt columns are NULL for a bill with no matching item row, because outt is LEFT
            // OUTER joined, and they are not wrapped in ISNULL here.
            sbResult.AppendLine("       outt.Taxable_Val  AS dTaxableValue,");
            sbResult.AppendLine("       BILL.dTaxTotal AS dBillTaxTotal,");
            sbResult.AppendLine("       outt.CGST AS dCGSTAmount,");
            sbResult.AppendLine("       outt.SGST AS dSGSTAmount,");
            sbResult.AppendLine("       outt.IGST AS dIGSTAmount,");
            sbResult.AppendLine("       outt.CESS AS dCessAmount,       ");
            sbResult.AppendLine("       BILL.dTermTotal AS dBillTermTotal,");
            sbResult.AppendLine("       BILL.dNetBalance AS dBillNetTotal");
            sbResult.AppendLine("");
            sbResult.AppendLine("FROM SaleBill AS BILL     ");
            // The party is the ledger named by iDRLedgerID. Because this is an INNER JOIN, a bill
            // whose ledger ID has no GLedger row is left out of the result.
            sbResult.AppendLine("     INNER JOIN GLedger AS Party ON BILL.iDRLedgerID = Party.iLedgerID     ");
            // No LedgerType column is selected. This INNER JOIN still drops bills whose party has
            // no LedgerType row, and it lets text at the where marker filter on the PLT alias.
            sbResult.AppendLine("     INNER JOIN LedgerType AS PLT ON PLT.iLedgerTypeID = Party.iLedgerTypeID ");
            // LEFT OUTER keeps every bill that passed the two joins above, even when outt has no
            // row for it.
            sbResult.AppendLine("     LEFT OUTER JOIN    ");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT      ");
            sbResult.AppendLine("     BILLIT.iDocNo\t");
            // Taxable value is summed from the item lines themselves, not from the tax rows, so a
            // line with no taxes still counts toward it.
            sbResult.AppendLine("\t,SUM(BILLIT.dTaxableValue) AS Taxable_Val\t");
            // SUM skips NULLs. A line with no tax rows gets NULL from the j join and adds nothing.
            // If no line of the bill has any tax row, the bill's CGST comes out NULL rather than
            // 0.
            sbResult.AppendLine("\t,SUM(CGST) AS CGST\t");
            sbResult.AppendLine("\t,SUM(SGST) AS SGST");
            sbResult.AppendLine("\t,SUM(IGST) AS IGST");
            sbResult.AppendLine("\t,SUM(CESS) AS CESS\t");
            sbResult.AppendLine("FROM SaleItems AS BILLIT");
            // These INNER JOINs drop item lines whose item or unit code has no row in Items or
            // Units, so such lines add neither taxable value nor tax. No Items or Units column is
            // read.
            sbResult.AppendLine("INNER JOIN Items AS IT ON BILLIT.iItemCode = IT.iItemCode");
            sbResult.AppendLine("INNER JOIN Units AS U ON BILLIT.iUnitCode = U.iUnitCode");
            sbResult.AppendLine("LEFT OUTER JOIN");
            sbResult.AppendLine("( ");
            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("  iDocNo");
            sbResult.AppendLine(" ,iitemSL");
            // The j level merges several rows per line into one. Trace: a line with CGST 9 and
            // SGST 9 arrives from O as two rows, (CGST 9, SGST NULL) and (CGST NULL, SGST 9).
            // ISNULL turns the NULLs into 0, and SUM gives one row (CGST 9, SGST 9).
            sbResult.AppendLine(" ,SUM(ISNULL(IGST,0)) AS IGST");
            sbResult.AppendLine(" ,SUM(ISNULL(IGST_PER,0)) AS IGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(SGST,0)) AS SGST");
            sbResult.AppendLine(" ,SUM(ISNULL(SGST_PER,0)) AS SGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(CGST,0)) AS CGST");
            sbResult.AppendLine(" ,SUM(ISNULL(CGST_PER,0)) AS CGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(CESS,0)) AS CESS");
            sbResult.AppendLine(" ,SUM(ISNULL(CESS_PER,0)) AS CESS_PER");
            sbResult.AppendLine("FROM");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("     ST.iDocNo");
            sbResult.AppendLine("    ,ST.iItemSL");
            // Within each group vTaxType has a single value, so only one of the four CASE pairs
            // matches and the rest are NULL. A tax type with any other name yields a row of all
            // NULLs, which the j level later counts as 0.
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'CGST Output' THEN SUM(ST.dAmount) END AS CGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'CGST Output' THEN SUM(ST.dPercent) END AS CGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'SGST Output' THEN SUM(ST.dAmount) END AS SGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'SGST Output' THEN SUM(ST.dPercent) END AS SGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'IGST Output' THEN SUM(ST.dAmount) END AS IGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'IGST Output' THEN SUM(ST.dPercent) END AS IGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'Cess Output' THEN SUM(ST.dAmount) END AS CESS");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'Cess Output' THEN SUM(ST.dPercent) END AS CESS_PER\t ");
            sbResult.AppendLine("FROM SaleTaxes AS ST");
            sbResult.AppendLine("INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            // vTaxType is in the GROUP BY so the CASE can test it outside an aggregate. Grouping
            // by it also keeps one row per tax type per line, which the j level then merges.
            sbResult.AppendLine("GROUP BY  ST.iDocNo,vTaxType,ST.iItemSL");
            sbResult.AppendLine(") O");
            sbResult.AppendLine("GROUP BY idocno,iitemSL");
            // A tax row belongs to an item line when its iItemSL equals the line's iSL within the
            // same iDocNo. LEFT OUTER keeps lines that have no tax rows.
            sbResult.AppendLine(") j ON J.iDocNo = BILLIT.iDocNo AND J.iItemSL = BILLIT.iSL   ");
            // Rolls the line rows up to one row per document, which is the key the outt join below
            // uses.
            sbResult.AppendLine("GROUP BY BILLIT.iDocNo ");
            sbResult.AppendLine(") outt ON outt.iDocNo = BILL.iDocNo");
            sbResult.AppendLine("");
            // The marker sits after all joins, and there is no GROUP BY at this level. Inserted
            // WHERE text therefore filters whole bill rows and can use BILL, Party, PLT and outt.
            // Left in place, it is a comment and every joined bill is returned.
            sbResult.AppendLine("/**where**/");

            return sbResult.ToString();
        }

        /// <summary>
        /// Returns one row per distinct combination of bill, item, product group, subgroup, unit,
        /// HSN code and tax percents, with quantities and amounts summed. Bill header totals are
        /// carried along unaggregated. Each tax type is read through its own derived table, joined
        /// on document and line.
        /// </summary>
        public static string GSTSaleBillwithItemDetailsQueryString()
        {
            StringBuilder sbResult = new StringBuilder();
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("       BILL.iDocNo,");
            sbResult.AppendLine("       BILL.iShowID, ");
            sbResult.AppendLine("       BILL.vRefNo,");
            sbResult.AppendLine("       Party.vLedgerName AS vPartyName,");
            sbResult.AppendLine("       IT.vItemFullName,");
            sbResult.AppendLine("       IT.vHSNCode,");
            sbResult.AppendLine("       PG.vPGroupName,");
            sbResult.AppendLine("       SG.vSGroupName,");
            sbResult.AppendLine("       DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0) AS dteDocDate,");
            // dGSTRate is the sum of all four tax percents on the line, taken from the TaxPercent
            // derived table. For example, CGST 9 and SGST 9 give 18, and a line with no tax rows
            // gets 0 through ISNULL.
            sbResult.AppendLine("       ISNULL(TaxPercent.dGSTTaxPercent, 0) AS dGSTRate,");
            // Quantities and amounts are summed because the outer GROUP BY can merge several lines
            // of one bill that share item, unit and tax percents. dRate is averaged instead, so
            // merged lines at 50 each still show 50.
            sbResult.AppendLine("       SUM(BILIT.dMainQty) AS dQty,");
            sbResult.AppendLine("       U.vUnitName,");
            sbResult.AppendLine("       AVG(BILIT.dRate) AS dRate,");
            sbResult.AppendLine("       SUM(BILIT.dProductValue) AS dProductValue,");
            sbResult.AppendLine("       SUM(BILIT.dDiscountTotal) AS dDiscountTotal,");
            sbResult.AppendLine("       SUM(BILIT.dTaxableValue) AS dTaxableValue,");
            // ISNULL inside SUM turns a tax missing from a line into 0, so a line with only IGST
            // reports its CGST and SGST amounts as 0 instead of NULL.
            sbResult.AppendLine("       SUM(ISNULL(CGST.dCGST, 0)) AS dCGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(SGST.dSGST, 0)) AS dSGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(IGST.dIGST, 0)) AS dIGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(CESS.dCess, 0)) AS dCessAmount,");
            // Percents are not aggregated; they are GROUP BY columns. Lines taxed at different
            // percents therefore land in separate rows instead of one merged row.
            sbResult.AppendLine("       ISNULL(CGST.dPercent, 0) AS dCGSTPercent,");
            sbResult.AppendLine("       ISNULL(SGST.dPercent, 0) AS dSGSTPercent,");
            sbResult.AppendLine("       ISNULL(IGST.dPercent, 0) AS dIGSTPercent,");
            sbResult.AppendLine("       ISNULL(CESS.dPercent, 0) AS dCESSPercent,");
            // Sums the net totals of the item lines. A line whose dNetTotal is NULL adds 0.
            sbResult.AppendLine("       SUM(ISNULL(BILIT.dNetTotal,0)) AS dNetTotal,");
            // Header totals belong to the bill and repeat on every detail row of that bill. A
            // grand total across bills must count each iDocNo once rather than summing these
            // columns over all rows.
            sbResult.AppendLine("       ISNULL(BILL.dTotalProductValue,0) AS dBillWelmerioTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dDiscountTotal,0) AS dBillDiscountTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTaxTotal,0) AS dBillTaxTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTermTotal,0) AS dBillTermTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dNetBalance,0) AS dBillNetTotal");
            sbResult.AppendLine("       ");
            sbResult.AppendLine("FROM SaleBill AS BILL");
            // This INNER JOIN to the item lines means a bill with no lines yields no row here,
            // whereas the summary query keeps such a bill.
            sbResult.AppendLine("     INNER JOIN SaleItems AS BILIT ON BILL.iDocNo = BILIT.iDocNo");
            sbResult.AppendLine("     INNER JOIN GLedger AS Party ON BILL.iDRLedgerID = Party.iLedgerID");
            sbResult.AppendLine("     INNER JOIN Items AS IT ON BILIT.iItemCode = IT.iItemCode   ");
            sbResult.AppendLine("     INNER JOIN Pgroup AS PG ON PG.iPGroupCode = IT.iPGroupCode    ");
            sbResult.AppendLine("     INNER JOIN Sgroup AS SG ON SG.iSGroupCode = IT.iSGroupCode");
            sbResult.AppendLine("     INNER JOIN Units AS U ON U.iUnitCode=BILIT.iUnitCode     ");
            // LedgerType is LEFT OUTER joined here, so a party without a LedgerType row does not
            // remove the bill. No PLT column is selected.
            sbResult.AppendLine("     LEFT OUTER JOIN LedgerType AS PLT ON PLT.iLedgerTypeID = Party.iLedgerTypeID ");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            // Each tax type has its own derived table. This one sums SaleTaxes amounts for IGST
            // per document, line and percent, and each line joins to it on iDocNo and iSL =
            // iItemSL. The SGST, CGST and CESS tables below have the same shape, each with its own
            // tax type text.
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dIGST,");
            sbResult.AppendLine("           ST.dPercent, ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'IGST Output')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            // Grouping by dPercent makes the percent available to the outer select. Each distinct
            // percent of a line and tax type forms its own row.
            sbResult.AppendLine("             ST.dPercent");
            // LEFT OUTER keeps lines without IGST. Their IGST columns are NULL, and the outer
            // SELECT turns them into 0.
            sbResult.AppendLine(") AS IGST ON BILIT.iDocNo = IGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = IGST.iItemSL");
            sbResult.AppendLine("LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dSGST,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'SGST Output')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS SGST ON BILIT.iDocNo = SGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = SGST.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dCGST,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'CGST Output')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS CGST ON BILIT.iDocNo = CGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = CGST.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dCess,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'Cess Output')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS CESS ON BILIT.iDocNo = CESS.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = CESS.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            // Sums the percents of all four tax types per line. It groups only by document and
            // line, so each line gets at most one TaxPercent row.
            sbResult.AppendLine("    SELECT SUM(ST.dPercent) AS dGSTTaxPercent,");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            // Tax types outside this list add nothing to dGSTRate.
            sbResult.AppendLine("    WHERE(TT.vTaxType IN(N'IGST Output', N'CGST Output', N'SGST Output',N'Cess Output'))");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL");
            sbResult.AppendLine(") AS TaxPercent ON BILIT.iDocNo = TaxPercent.iDocNo");
            sbResult.AppendLine("                   AND BILIT.iSL = TaxPercent.iItemSL");
            // Province is joined, but none of its columns is selected or grouped, so only text
            // inserted at the where marker can refer to it.
            sbResult.AppendLine("     LEFT OUTER JOIN Province ON Party.iProvinceID = Province.iProvinceID");
            // The marker comes before GROUP BY, so inserted WHERE text filters individual item
            // lines before they are summed. It can use any alias joined above. Left in place, it
            // is a comment, and all joined lines are grouped.
            sbResult.AppendLine(" /**where**/");
            // Every non-aggregated column of the SELECT must appear here, expression for
            // expression. Adding a plain column to the SELECT means adding it here too, or SQL
            // Server rejects the query. The date is grouped by the same truncation expression the
            // SELECT uses.
            sbResult.AppendLine("GROUP BY  DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0)");
            sbResult.AppendLine("         ,TaxPercent.dGSTTaxPercent,");
            sbResult.AppendLine("         BILL.iDocNo,");
            sbResult.AppendLine("         BILL.iShowID,");
            sbResult.AppendLine("         BILL.vRefNo,");
            sbResult.AppendLine("         Party.vLedgerName,");
            sbResult.AppendLine("         IT.vItemFullName,");
            sbResult.AppendLine("         PG.vPGroupName,");
            sbResult.AppendLine("         SG.vSGroupName,");
            sbResult.AppendLine("         U.vUnitName,");
            sbResult.AppendLine("         IT.vHSNCode,   ");
            sbResult.AppendLine("         SGST.dPercent, ");
            sbResult.AppendLine("         CGST.dPercent, ");
            sbResult.AppendLine("         CESS.dPercent,   ");
            sbResult.AppendLine("         IGST.dPercent,    ");
            sbResult.AppendLine("         BILL.dTermTotal,");
            sbResult.AppendLine("         BILL.dNetBalance,");
            sbResult.AppendLine("         BILL.dTotalProductValue,");
            sbResult.AppendLine("         BILL.dDiscountTotal,");
            sbResult.AppendLine("         BILL.dTaxTotal");
            sbResult.AppendLine("         ");
            // Orders by day only, so rows of the same day come back in no guaranteed order.
            sbResult.AppendLine("ORDER BY DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0)");

            return sbResult.ToString();
        }

        /// <summary>
        /// Runs the same three-level tax rollup as the sale summary, over PurchaseBill,
        /// PurchaseItems and PurchaseTaxes, with 'Input' tax types instead of 'Output'.
        /// </summary>
        public static string GSTPurchaseBillQueryString()
        {
            StringBuilder sbResult = new StringBuilder() { Length = 0 };

            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("       BILL.iDocNo,");
            sbResult.AppendLine("       BILL.iShowID, ");
            sbResult.AppendLine("       BILL.vRefNo,");
            sbResult.AppendLine("       Party.vLedgerName AS vPartyName,");
            sbResult.AppendLine("       DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0) AS dteDocDate,       ");
            sbResult.AppendLine("       BILL.dTotalProductValue AS dBillWelmerioTotal,");
            sbResult.AppendLine("       BILL.dDiscountTotal AS dBillDiscountTotal,");
            sbResult.AppendLine("       outt.Taxable_Val  AS dTaxableValue,");
            sbResult.AppendLine("       BILL.dTaxTotal AS dBillTaxTotal,");
            sbResult.AppendLine("       outt.CGST AS dCGSTAmount,");
            sbResult.AppendLine("       outt.SGST AS dSGSTAmount,");
            sbResult.AppendLine("       outt.IGST AS dIGSTAmount,");
            sbResult.AppendLine("       outt.CESS AS dCessAmount,       ");
            sbResult.AppendLine("       BILL.dTermTotal AS dBillTermTotal,");
            sbResult.AppendLine("       BILL.dNetBalance AS dBillNetTotal");
            sbResult.AppendLine("");
            sbResult.AppendLine("FROM PurchaseBill AS BILL     ");
            // The purchase party is the ledger in iCRLedgerID. Bills without a matching GLedger
            // row are dropped by the INNER JOIN.
            sbResult.AppendLine("     INNER JOIN GLedger AS Party ON BILL.iCRLedgerID = Party.iLedgerID     ");
            sbResult.AppendLine("     INNER JOIN LedgerType AS PLT ON PLT.iLedgerTypeID = Party.iLedgerTypeID ");
            sbResult.AppendLine("     LEFT OUTER JOIN    ");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT      ");
            sbResult.AppendLine("     BILLIT.iDocNo\t");
            sbResult.AppendLine("\t,SUM(BILLIT.dTaxableValue) AS Taxable_Val\t");
            sbResult.AppendLine("\t,SUM(CGST) AS CGST\t");
            sbResult.AppendLine("\t,SUM(SGST) AS SGST");
            sbResult.AppendLine("\t,SUM(IGST) AS IGST");
            sbResult.AppendLine("\t,SUM(CESS) AS CESS\t");
            sbResult.AppendLine("FROM PurchaseItems AS BILLIT");
            sbResult.AppendLine("INNER JOIN Items AS IT ON BILLIT.iItemCode = IT.iItemCode");
            sbResult.AppendLine("INNER JOIN Units AS U ON BILLIT.iUnitCode = U.iUnitCode");
            sbResult.AppendLine("LEFT OUTER JOIN");
            sbResult.AppendLine("( ");
            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("  iDocNo");
            sbResult.AppendLine(" ,iitemSL");
            sbResult.AppendLine(" ,SUM(ISNULL(IGST,0)) AS IGST");
            sbResult.AppendLine(" ,SUM(ISNULL(IGST_PER,0)) AS IGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(SGST,0)) AS SGST");
            sbResult.AppendLine(" ,SUM(ISNULL(SGST_PER,0)) AS SGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(CGST,0)) AS CGST");
            sbResult.AppendLine(" ,SUM(ISNULL(CGST_PER,0)) AS CGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(CESS,0)) AS CESS");
            sbResult.AppendLine(" ,SUM(ISNULL(CESS_PER,0)) AS CESS_PER");
            sbResult.AppendLine("FROM");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("     ST.iDocNo");
            sbResult.AppendLine("    ,ST.iItemSL");
            // Only tax types with these 'Input' names fill the columns. Any other name falls
            // through to NULL and later counts as 0.
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'CGST Input' THEN SUM(ST.dAmount) END AS CGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'CGST Input' THEN SUM(ST.dPercent) END AS CGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'SGST Input' THEN SUM(ST.dAmount) END AS SGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'SGST Input' THEN SUM(ST.dPercent) END AS SGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'IGST Input' THEN SUM(ST.dAmount) END AS IGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'IGST Input' THEN SUM(ST.dPercent) END AS IGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'Cess Input' THEN SUM(ST.dAmount) END AS CESS");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'Cess Input' THEN SUM(ST.dPercent) END AS CESS_PER\t ");
            sbResult.AppendLine("FROM PurchaseTaxes AS ST");
            sbResult.AppendLine("INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("GROUP BY  ST.iDocNo,vTaxType,ST.iItemSL");
            sbResult.AppendLine(") O");
            sbResult.AppendLine("GROUP BY idocno,iitemSL");
            sbResult.AppendLine(") j ON J.iDocNo = BILLIT.iDocNo AND J.iItemSL = BILLIT.iSL   ");
            sbResult.AppendLine("GROUP BY BILLIT.iDocNo ");
            sbResult.AppendLine(") outt ON outt.iDocNo = BILL.iDocNo");
            // As in the sale summary, inserted text comes after all joins and filters whole bill
            // rows.
            sbResult.AppendLine(" /**where**/ ");

            return sbResult.ToString();
        }

        /// <summary>
        /// The purchase version of the sale item-detail query: the same grouping and tax derived
        /// tables, read from PurchaseItems and PurchaseTaxes with the 'Input' tax types.
        /// </summary>
        public static string GSTPurchaseBillwithItemDetailsQueryString()
        {
            StringBuilder sbResult = new StringBuilder();
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("       BILL.iDocNo,");
            sbResult.AppendLine("       BILL.iShowID, ");
            sbResult.AppendLine("       BILL.vRefNo,");
            sbResult.AppendLine("       Party.vLedgerName AS vPartyName,");
            sbResult.AppendLine("       IT.vItemFullName,");
            sbResult.AppendLine("       IT.vHSNCode,");
            sbResult.AppendLine("       PG.vPGroupName,");
            sbResult.AppendLine("       SG.vSGroupName,");
            sbResult.AppendLine("       DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0) AS dteDocDate,");
            sbResult.AppendLine("       ISNULL(TaxPercent.dGSTTaxPercent, 0) AS dGSTRate,");
            // As in the sale detail, quantities and money are summed across merged lines while
            // dRate is averaged. For example, two merged lines at rates 40 and 60 report 50.
            sbResult.AppendLine("       SUM(BILIT.dMainQty) AS dQty,");
            sbResult.AppendLine("       U.vUnitName,");
            sbResult.AppendLine("       AVG(BILIT.dRate) AS dRate,");
            sbResult.AppendLine("       SUM(BILIT.dProductValue) AS dProductValue,");
            sbResult.AppendLine("       SUM(BILIT.dDiscountTotal) AS dDiscountTotal,");
            sbResult.AppendLine("       SUM(BILIT.dTaxableValue) AS dTaxableValue,");
            sbResult.AppendLine("       SUM(ISNULL(CGST.dCGST, 0)) AS dCGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(SGST.dSGST, 0)) AS dSGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(IGST.dIGST, 0)) AS dIGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(CESS.dCess, 0)) AS dCessAmount,");
            sbResult.AppendLine("       ISNULL(CGST.dPercent, 0) AS dCGSTPercent,");
            sbResult.AppendLine("       ISNULL(SGST.dPercent, 0) AS dSGSTPercent,");
            sbResult.AppendLine("       ISNULL(IGST.dPercent, 0) AS dIGSTPercent,");
            sbResult.AppendLine("       ISNULL(CESS.dPercent, 0) AS dCESSPercent,");
            sbResult.AppendLine("       SUM(ISNULL(BILIT.dNetTotal,0)) AS dNetTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTotalProductValue,0) AS dBillWelmerioTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dDiscountTotal,0) AS dBillDiscountTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTaxTotal,0) AS dBillTaxTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTermTotal,0) AS dBillTermTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dNetBalance,0) AS dBillNetTotal");
            sbResult.AppendLine("       ");
            sbResult.AppendLine("FROM PurchaseBill AS BILL");
            sbResult.AppendLine("     INNER JOIN PurchaseItems AS BILIT ON BILL.iDocNo = BILIT.iDocNo");
            // The party comes from iCRLedgerID, the same column the purchase summary uses.
            sbResult.AppendLine("     INNER JOIN GLedger AS Party ON BILL.iCRLedgerID = Party.iLedgerID");
            sbResult.AppendLine("     INNER JOIN Items AS IT ON BILIT.iItemCode = IT.iItemCode   ");
            sbResult.AppendLine("     INNER JOIN Pgroup AS PG ON PG.iPGroupCode = IT.iPGroupCode    ");
            sbResult.AppendLine("     INNER JOIN Sgroup AS SG ON SG.iSGroupCode = IT.iSGroupCode");
            sbResult.AppendLine("     INNER JOIN Units AS U ON U.iUnitCode=BILIT.iUnitCode     ");
            sbResult.AppendLine("     LEFT OUTER JOIN LedgerType AS PLT ON PLT.iLedgerTypeID = Party.iLedgerTypeID ");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dIGST,");
            sbResult.AppendLine("           ST.dPercent, ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            // The exact tax type text ties this derived table to IGST. A TaxTypes row with a
            // different name does not match, and its amounts report as 0.
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'IGST Input')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS IGST ON BILIT.iDocNo = IGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = IGST.iItemSL");
            sbResult.AppendLine("LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dSGST,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'SGST Input')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS SGST ON BILIT.iDocNo = SGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = SGST.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dCGST,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'CGST Input')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS CGST ON BILIT.iDocNo = CGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = CGST.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dCess,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'Cess Input')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS CESS ON BILIT.iDocNo = CESS.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = CESS.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dPercent) AS dGSTTaxPercent,");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            // The rate includes cess along with the three GST parts. For example, IGST 18 plus
            // cess 12 gives a dGSTRate of 30.
            sbResult.AppendLine("    WHERE(TT.vTaxType IN(N'IGST Input', N'CGST Input', N'SGST Input','Cess Input'))");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL");
            sbResult.AppendLine(") AS TaxPercent ON BILIT.iDocNo = TaxPercent.iDocNo");
            sbResult.AppendLine("                   AND BILIT.iSL = TaxPercent.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN Province ON Party.iProvinceID = Province.iProvinceID");
            // Inserted filter text applies to purchase item lines before grouping, as in the sale
            // detail.
            sbResult.AppendLine(" /**where**/");
            sbResult.AppendLine("GROUP BY  DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0)");
            sbResult.AppendLine("         ,TaxPercent.dGSTTaxPercent,");
            sbResult.AppendLine("         BILL.iDocNo,");
            sbResult.AppendLine("         BILL.iShowID,");
            sbResult.AppendLine("         BILL.vRefNo,");
            sbResult.AppendLine("         Party.vLedgerName,");
            sbResult.AppendLine("         IT.vItemFullName,");
            sbResult.AppendLine("         PG.vPGroupName,");
            sbResult.AppendLine("         SG.vSGroupName,");
            sbResult.AppendLine("         U.vUnitName,");
            sbResult.AppendLine("         IT.vHSNCode,  ");
            sbResult.AppendLine("         SGST.dPercent, ");
            sbResult.AppendLine("         CGST.dPercent, ");
            sbResult.AppendLine("         CESS.dPercent,   ");
            sbResult.AppendLine("         IGST.dPercent,    ");
            sbResult.AppendLine("         BILL.dTermTotal,");
            sbResult.AppendLine("         BILL.dNetBalance,");
            sbResult.AppendLine("         BILL.dTotalProductValue,");
            sbResult.AppendLine("         BILL.dDiscountTotal,");
            sbResult.AppendLine("         BILL.dTaxTotal");
            sbResult.AppendLine("         ");
            sbResult.AppendLine("ORDER BY DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0)");

            return sbResult.ToString();
        }

        /// <summary>
        /// The sale return summary: the same rollup as the sale summary, over SaleReturnBill,
        /// SaleReturnItems and SaleReturnTaxes.
        /// </summary>
        public static string GSTSaleReturnBillQueryString()
        {
            StringBuilder sbResult = new StringBuilder() { Length = 0 };

            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("       BILL.iDocNo,");
            sbResult.AppendLine("       BILL.iShowID, ");
            // vRefNo is a literal here, not read from the bill. This gives the result the same
            // column names as the sale and purchase summaries.
            sbResult.AppendLine("       '' AS  vRefNo,");
            sbResult.AppendLine("       Party.vLedgerName AS vPartyName,");
            sbResult.AppendLine("       DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0) AS dteDocDate,       ");
            sbResult.AppendLine("       BILL.dTotalProductValue AS dBillWelmerioTotal,");
            sbResult.AppendLine("       BILL.dDiscountTotal AS dBillDiscountTotal,");
            sbResult.AppendLine("       outt.Taxable_Val  AS dTaxableValue,");
            sbResult.AppendLine("       BILL.dTaxTotal AS dBillTaxTotal,");
            sbResult.AppendLine("       outt.CGST AS dCGSTAmount,");
            sbResult.AppendLine("       outt.SGST AS dSGSTAmount,");
            sbResult.AppendLine("       outt.IGST AS dIGSTAmount,");
            sbResult.AppendLine("       outt.CESS AS dCessAmount,       ");
            sbResult.AppendLine("       BILL.dTermTotal AS dBillTermTotal,");
            sbResult.AppendLine("       BILL.dNetBalance AS dBillNetTotal");
            sbResult.AppendLine("");
            sbResult.AppendLine("FROM SaleReturnBill AS BILL     ");
            // For sale returns the party comes from iCRLedgerID.
            sbResult.AppendLine("     INNER JOIN GLedger AS Party ON BILL.iCRLedgerID = Party.iLedgerID     ");
            sbResult.AppendLine("     INNER JOIN LedgerType AS PLT ON PLT.iLedgerTypeID = Party.iLedgerTypeID ");
            sbResult.AppendLine("     LEFT OUTER JOIN    ");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT      ");
            sbResult.AppendLine("     BILLIT.iDocNo\t");
            sbResult.AppendLine("\t,SUM(BILLIT.dTaxableValue) AS Taxable_Val\t");
            sbResult.AppendLine("\t,SUM(CGST) AS CGST\t");
            sbResult.AppendLine("\t,SUM(SGST) AS SGST");
            sbResult.AppendLine("\t,SUM(IGST) AS IGST");
            sbResult.AppendLine("\t,SUM(CESS) AS CESS\t");
            sbResult.AppendLine("FROM SaleReturnItems AS BILLIT");
            sbResult.AppendLine("INNER JOIN Items AS IT ON BILLIT.iItemCode = IT.iItemCode");
            sbResult.AppendLine("INNER JOIN Units AS U ON BILLIT.iUnitCode = U.iUnitCode");
            sbResult.AppendLine("LEFT OUTER JOIN");
            sbResult.AppendLine("( ");
            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("  iDocNo");
            sbResult.AppendLine(" ,iitemSL");
            sbResult.AppendLine(" ,SUM(ISNULL(IGST,0)) AS IGST");
            sbResult.AppendLine(" ,SUM(ISNULL(IGST_PER,0)) AS IGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(SGST,0)) AS SGST");
            sbResult.AppendLine(" ,SUM(ISNULL(SGST_PER,0)) AS SGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(CGST,0)) AS CGST");
            sbResult.AppendLine(" ,SUM(ISNULL(CGST_PER,0)) AS CGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(CESS,0)) AS CESS");
            sbResult.AppendLine(" ,SUM(ISNULL(CESS_PER,0)) AS CESS_PER");
            sbResult.AppendLine("FROM");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("     ST.iDocNo");
            sbResult.AppendLine("    ,ST.iItemSL");
            // Sale returns use the same 'Output' tax type names as sales.
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'CGST Output' THEN SUM(ST.dAmount) END AS CGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'CGST Output' THEN SUM(ST.dPercent) END AS CGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'SGST Output' THEN SUM(ST.dAmount) END AS SGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'SGST Output' THEN SUM(ST.dPercent) END AS SGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'IGST Output' THEN SUM(ST.dAmount) END AS IGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'IGST Output' THEN SUM(ST.dPercent) END AS IGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'Cess Output' THEN SUM(ST.dAmount) END AS CESS");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'Cess Output' THEN SUM(ST.dPercent) END AS CESS_PER\t ");
            // Tax rows come from SaleReturnTaxes and are matched to return lines on iDocNo and iSL
            // = iItemSL further down.
            sbResult.AppendLine("FROM SaleReturnTaxes AS ST");
            sbResult.AppendLine("INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("GROUP BY  ST.iDocNo,vTaxType,ST.iItemSL");
            sbResult.AppendLine(") O");
            sbResult.AppendLine("GROUP BY idocno,iitemSL");
            sbResult.AppendLine(") j ON J.iDocNo = BILLIT.iDocNo AND J.iItemSL = BILLIT.iSL   ");
            sbResult.AppendLine("GROUP BY BILLIT.iDocNo ");
            sbResult.AppendLine(") outt ON outt.iDocNo = BILL.iDocNo");
            sbResult.AppendLine(" /**where**/ ");

            return sbResult.ToString();
        }

        /// <summary>
        /// Sale return item detail: the sale detail query run over SaleReturnBill, SaleReturnItems
        /// and SaleReturnTaxes with 'Output' tax types.
        /// </summary>
        public static string GSTSaleReturnBillwithItemDetailsQueryString()
        {
            StringBuilder sbResult = new StringBuilder();
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("       BILL.iDocNo,");
            sbResult.AppendLine("       BILL.iShowID, ");
            // Because vRefNo is a literal, it is absent from the GROUP BY below. SQL Server
            // accepts constants in the SELECT without grouping them.
            sbResult.AppendLine("       '' AS vRefNo,");
            sbResult.AppendLine("       Party.vLedgerName AS vPartyName,");
            sbResult.AppendLine("       IT.vItemFullName,");
            sbResult.AppendLine("       IT.vHSNCode,");
            sbResult.AppendLine("       PG.vPGroupName,");
            sbResult.AppendLine("       SG.vSGroupName,");
            sbResult.AppendLine("       DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0) AS dteDocDate,");
            sbResult.AppendLine("       ISNULL(TaxPercent.dGSTTaxPercent,0) AS dGSTRate,");
            sbResult.AppendLine("       SUM(BILIT.dMainQty) AS dQty,");
            sbResult.AppendLine("       U.vUnitName,");
            sbResult.AppendLine("       AVG(BILIT.dRate) AS dRate,");
            sbResult.AppendLine("       SUM(BILIT.dProductValue) AS dProductValue,");
            sbResult.AppendLine("       SUM(BILIT.dDiscountTotal) AS dDiscountTotal,");
            sbResult.AppendLine("       SUM(BILIT.dTaxableValue) AS dTaxableValue,");
            sbResult.AppendLine("       SUM(ISNULL(CGST.dCGST, 0)) AS dCGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(SGST.dSGST, 0)) AS dSGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(IGST.dIGST, 0)) AS dIGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(CESS.dCess, 0)) AS dCessAmount,");
            sbResult.AppendLine("       ISNULL(CGST.dPercent, 0) AS dCGSTPercent,");
            sbResult.AppendLine("       ISNULL(SGST.dPercent, 0) AS dSGSTPercent,");
            sbResult.AppendLine("       ISNULL(IGST.dPercent, 0) AS dIGSTPercent,");
            sbResult.AppendLine("       ISNULL(CESS.dPercent, 0) AS dCESSPercent,");
            sbResult.AppendLine("       SUM(ISNULL(BILIT.dNetTotal,0)) AS dNetTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTotalProductValue,0) AS dBillWelmerioTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dDiscountTotal,0) AS dBillDiscountTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTaxTotal,0) AS dBillTaxTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTermTotal,0) AS dBillTermTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dNetBalance,0) AS dBillNetTotal");
            sbResult.AppendLine("       ");
            sbResult.AppendLine("FROM SaleReturnBill AS BILL");
            sbResult.AppendLine("     INNER JOIN SaleReturnItems AS BILIT ON BILL.iDocNo = BILIT.iDocNo");
            // The return party comes from iCRLedgerID, as in the sale return summary.
            sbResult.AppendLine("     INNER JOIN GLedger AS Party ON BILL.iCRLedgerID = Party.iLedgerID");
            sbResult.AppendLine("     INNER JOIN Items AS IT ON BILIT.iItemCode = IT.iItemCode   ");
            sbResult.AppendLine("     INNER JOIN Pgroup AS PG ON PG.iPGroupCode = IT.iPGroupCode    ");
            sbResult.AppendLine("     INNER JOIN Sgroup AS SG ON SG.iSGroupCode = IT.iSGroupCode");
            sbResult.AppendLine("     INNER JOIN Units AS U ON U.iUnitCode=BILIT.iUnitCode     ");
            sbResult.AppendLine("     LEFT OUTER JOIN LedgerType AS PLT ON PLT.iLedgerTypeID = Party.iLedgerTypeID ");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dIGST,");
            sbResult.AppendLine("           ST.dPercent, ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'IGST Output')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS IGST ON BILIT.iDocNo = IGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = IGST.iItemSL");
            sbResult.AppendLine("LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dSGST,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'SGST Output')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS SGST ON BILIT.iDocNo = SGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = SGST.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dCGST,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'CGST Output')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS CGST ON BILIT.iDocNo = CGST.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = CGST.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dCess,");
            sbResult.AppendLine("           ST.dPercent,  ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'Cess Output')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS CESS ON BILIT.iDocNo = CESS.iDocNo");
            sbResult.AppendLine("             AND BILIT.iSL = CESS.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dPercent) AS dGSTTaxPercent,");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM SaleReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType IN(N'IGST Output', N'CGST Output', N'SGST Output',N'Cess Output'))");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL");
            sbResult.AppendLine(") AS TaxPercent ON BILIT.iDocNo = TaxPercent.iDocNo");
            sbResult.AppendLine("                   AND BILIT.iSL = TaxPercent.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN Province ON Party.iProvinceID = Province.iProvinceID");
            sbResult.AppendLine(" /**where**/");
            // The same grouping as the sale detail, minus BILL.vRefNo, which this query does not
            // read.
            sbResult.AppendLine(" GROUP BY  ");
            sbResult.AppendLine("         DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0)");
            sbResult.AppendLine("         ,TaxPercent.dGSTTaxPercent,");
            sbResult.AppendLine("         BILL.iDocNo,");
            sbResult.AppendLine("         BILL.iShowID,         ");
            sbResult.AppendLine("         Party.vLedgerName,");
            sbResult.AppendLine("         IT.vItemFullName,");
            sbResult.AppendLine("         PG.vPGroupName,");
            sbResult.AppendLine("         SG.vSGroupName,");
            sbResult.AppendLine("         U.vUnitName,");
            sbResult.AppendLine("         IT.vHSNCode,   ");
            sbResult.AppendLine("         SGST.dPercent, ");
            sbResult.AppendLine("         CGST.dPercent, ");
            sbResult.AppendLine("         CESS.dPercent,   ");
            sbResult.AppendLine("         IGST.dPercent,    ");
            sbResult.AppendLine("         BILL.dTermTotal,");
            sbResult.AppendLine("         BILL.dNetBalance,");
            sbResult.AppendLine("         BILL.dTotalProductValue,");
            sbResult.AppendLine("         BILL.dDiscountTotal,");
            sbResult.AppendLine("         BILL.dTaxTotal");
            sbResult.AppendLine("ORDER BY DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0)");

            return sbResult.ToString();
        }

        /// <summary>
        /// The purchase return summary, over PurchaseReturnBill, PurchaseReturnItems and
        /// PurchaseReturnTaxes with 'Input' tax types.
        /// </summary>
        public static string GSTPurchaseReturnBillQueryString()
        {
            StringBuilder sbResult = new StringBuilder() { Length = 0 };

            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("       BILL.iDocNo,");
            sbResult.AppendLine("       BILL.iShowID, ");
            sbResult.AppendLine("       '' AS vRefNo,");
            sbResult.AppendLine("       Party.vLedgerName AS vPartyName,");
            sbResult.AppendLine("       DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0) AS dteDocDate,       ");
            sbResult.AppendLine("       BILL.dTotalProductValue AS dBillWelmerioTotal,");
            sbResult.AppendLine("       BILL.dDiscountTotal AS dBillDiscountTotal,");
            sbResult.AppendLine("       outt.Taxable_Val  AS dTaxableValue,");
            sbResult.AppendLine("       BILL.dTaxTotal AS dBillTaxTotal,");
            sbResult.AppendLine("       outt.CGST AS dCGSTAmount,");
            sbResult.AppendLine("       outt.SGST AS dSGSTAmount,");
            sbResult.AppendLine("       outt.IGST AS dIGSTAmount,");
            sbResult.AppendLine("       outt.CESS AS dCessAmount,       ");
            sbResult.AppendLine("       BILL.dTermTotal AS dBillTermTotal,");
            sbResult.AppendLine("       BILL.dNetBalance AS dBillNetTotal");
            sbResult.AppendLine("");
            sbResult.AppendLine("FROM PurchaseReturnBill AS BILL     ");
            // The party here joins on BILL.iCRLedger.
            sbResult.AppendLine("     INNER JOIN GLedger AS Party ON BILL.iCRLedger = Party.iLedgerID     ");
            sbResult.AppendLine("     INNER JOIN LedgerType AS PLT ON PLT.iLedgerTypeID = Party.iLedgerTypeID ");
            sbResult.AppendLine("     LEFT OUTER JOIN    ");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT      ");
            sbResult.AppendLine("  BILLIT.iDocNo\t");
            sbResult.AppendLine("\t,SUM(BILLIT.dTaxableValue) AS Taxable_Val\t");
            sbResult.AppendLine("\t,SUM(CGST) AS CGST\t");
            sbResult.AppendLine("\t,SUM(SGST) AS SGST");
            sbResult.AppendLine("\t,SUM(IGST) AS IGST");
            sbResult.AppendLine("\t,SUM(CESS) AS CESS\t");
            sbResult.AppendLine("FROM PurchaseReturnItems AS BILLIT");
            sbResult.AppendLine("INNER JOIN Items AS IT ON BILLIT.iItemCode = IT.iItemCode");
            sbResult.AppendLine("INNER JOIN Units AS U ON BILLIT.iUnitCode = U.iUnitCode");
            sbResult.AppendLine("LEFT OUTER JOIN");
            sbResult.AppendLine("( ");
            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("  iDocNo");
            sbResult.AppendLine(" ,iitemSL");
            sbResult.AppendLine(" ,SUM(ISNULL(IGST,0)) AS IGST");
            sbResult.AppendLine(" ,SUM(ISNULL(IGST_PER,0)) AS IGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(SGST,0)) AS SGST");
            sbResult.AppendLine(" ,SUM(ISNULL(SGST_PER,0)) AS SGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(CGST,0)) AS CGST");
            sbResult.AppendLine(" ,SUM(ISNULL(CGST_PER,0)) AS CGST_PER");
            sbResult.AppendLine(" ,SUM(ISNULL(CESS,0)) AS CESS");
            sbResult.AppendLine(" ,SUM(ISNULL(CESS_PER,0)) AS CESS_PER");
            sbResult.AppendLine("FROM");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("     ST.iDocNo");
            sbResult.AppendLine("    ,ST.iItemSL");
            // Uses 'Input' names, as the purchase queries do.
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'CGST Input' THEN SUM(ST.dAmount) END AS CGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'CGST Input' THEN SUM(ST.dPercent) END AS CGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'SGST Input' THEN SUM(ST.dAmount) END AS SGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'SGST Input' THEN SUM(ST.dPercent) END AS SGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'IGST Input' THEN SUM(ST.dAmount) END AS IGST");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'IGST Input' THEN SUM(ST.dPercent) END AS IGST_PER");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'Cess Input' THEN SUM(ST.dAmount) END AS CESS");
            sbResult.AppendLine("    ,CASE WHEN vTaxType = 'Cess Input' THEN SUM(ST.dPercent) END AS CESS_PER\t ");
            sbResult.AppendLine("FROM PurchaseReturnTaxes AS ST");
            sbResult.AppendLine("INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("GROUP BY  ST.iDocNo,vTaxType,ST.iItemSL");
            sbResult.AppendLine(") O");
            sbResult.AppendLine("GROUP BY idocno,iitemSL");
            sbResult.AppendLine(") j ON J.iDocNo = BILLIT.iDocNo AND J.iItemSL = BILLIT.iSL   ");
            sbResult.AppendLine("GROUP BY BILLIT.iDocNo ");
            sbResult.AppendLine(") outt ON outt.iDocNo = BILL.iDocNo");
            sbResult.AppendLine(" /**where**/ ");

            return sbResult.ToString();
        }

        /// <summary>
        /// Purchase return item detail, following the sale detail layout over the purchase return
        /// tables with 'Input' tax types.
        /// </summary>
        public static string GSTPurchaseReturnBillwithItemDetailsQueryString()
        {
            StringBuilder sbResult = new StringBuilder() { Length = 0 };

            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("       BILL.iDocNo,");
            sbResult.AppendLine("       BILL.iShowID, ");
            sbResult.AppendLine("       '' AS vRefNo,");
            sbResult.AppendLine("       Party.vLedgerName AS vPartyName,");
            sbResult.AppendLine("       IT.vItemFullName,");
            sbResult.AppendLine("       IT.vHSNCode,");
            sbResult.AppendLine("       PG.vPGroupName,");
            sbResult.AppendLine("       SG.vSGroupName,");
            sbResult.AppendLine("       DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0) AS dteDocDate,");
            sbResult.AppendLine("       ISNULL(TaxPercent.dGSTTaxPercent,0) AS dGSTRate,");
            sbResult.AppendLine("       SUM(BILIT.dMainQty) AS dQty,");
            sbResult.AppendLine("       U.vUnitName,");
            sbResult.AppendLine("       AVG(BILIT.dRate) AS dRate,");
            sbResult.AppendLine("       SUM(BILIT.dProductValue) AS dProductValue,");
            sbResult.AppendLine("       SUM(BILIT.dDiscountTotal) AS dDiscountTotal,");
            sbResult.AppendLine("       SUM(BILIT.dTaxableValue) AS dTaxableValue,");
            sbResult.AppendLine("       SUM(ISNULL(CGST.dCGST, 0)) AS dCGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(SGST.dSGST, 0)) AS dSGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(IGST.dIGST, 0)) AS dIGSTAmount,");
            sbResult.AppendLine("       SUM(ISNULL(CESS.dCess, 0)) AS dCessAmount,");
            sbResult.AppendLine("       ISNULL(CGST.dPercent, 0) AS dCGSTPercent,");
            sbResult.AppendLine("       ISNULL(SGST.dPercent, 0) AS dSGSTPercent,");
            sbResult.AppendLine("       ISNULL(IGST.dPercent, 0) AS dIGSTPercent,");
            sbResult.AppendLine("       ISNULL(CESS.dPercent, 0) AS dCESSPercent,");
            sbResult.AppendLine("       SUM(ISNULL(BILIT.dNetTotal,0)) AS dNetTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTotalProductValue,0) AS dBillWelmerioTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dDiscountTotal,0) AS dBillDiscountTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTaxTotal,0) AS dBillTaxTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dTermTotal,0) AS dBillTermTotal,");
            sbResult.AppendLine("       ISNULL(BILL.dNetBalance,0) AS dBillNetTotal");
            sbResult.AppendLine("FROM PurchaseReturnBill AS BILL");
            sbResult.AppendLine("     INNER JOIN PurchaseReturnItems AS BILIT ON BILL.iDocNo =  BILIT.iDocNo");
            // The party here joins on BILL.iDRLedgerID.
            sbResult.AppendLine("     INNER JOIN GLedger AS Party ON BILL.iDRLedgerID = Party.iLedgerID");
            sbResult.AppendLine("     INNER JOIN Items AS IT ON  BILIT.iItemCode = IT.iItemCode   ");
            sbResult.AppendLine("     INNER JOIN Pgroup AS PG ON PG.iPGroupCode = IT.iPGroupCode    ");
            sbResult.AppendLine("     INNER JOIN Sgroup AS SG ON SG.iSGroupCode = IT.iSGroupCode");
            sbResult.AppendLine("     INNER JOIN Units AS U ON U.iUnitCode= BILIT.iUnitCode     ");
            sbResult.AppendLine("     LEFT OUTER JOIN LedgerType AS PLT ON PLT.iLedgerTypeID = Party.iLedgerTypeID ");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dIGST,");
            sbResult.AppendLine("           ST.dPercent, ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'IGST Input')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS IGST ON  BILIT.iDocNo = IGST.iDocNo");
            sbResult.AppendLine("             AND  BILIT.iSL = IGST.iItemSL");
            sbResult.AppendLine("LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dSGST,");
            sbResult.AppendLine("           ST.dPercent, ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'SGST Input')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS SGST ON  BILIT.iDocNo = SGST.iDocNo");
            sbResult.AppendLine("             AND  BILIT.iSL = SGST.iItemSL");
            sbResult.AppendLine("    LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dCGST,");
            sbResult.AppendLine("           ST.dPercent, ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'CGST Input')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS CGST ON  BILIT.iDocNo = CGST.iDocNo");
            sbResult.AppendLine("             AND  BILIT.iSL = CGST.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dAmount) AS dCess,");
            sbResult.AppendLine("           ST.dPercent, ");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            sbResult.AppendLine("    WHERE(TT.vTaxType = N'Cess Input')");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL,");
            sbResult.AppendLine("             ST.dPercent");
            sbResult.AppendLine(") AS CESS ON  BILIT.iDocNo = CESS.iDocNo");
            sbResult.AppendLine("             AND  BILIT.iSL = CESS.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN");
            sbResult.AppendLine("(");
            sbResult.AppendLine("    SELECT SUM(ST.dPercent) AS dGSTTaxPercent,");
            sbResult.AppendLine("           ST.iDocNo,");
            sbResult.AppendLine("           ST.iItemSL");
            sbResult.AppendLine("    FROM PurchaseReturnTaxes AS ST");
            sbResult.AppendLine("         INNER JOIN TaxTypes AS TT ON ST.iTaxTypeID = TT.iTaxTypeID");
            // All four 'Input' types add into dGSTRate.
            sbResult.AppendLine("    WHERE(TT.vTaxType IN(N'IGST Input', N'CGST Input', N'SGST Input',N'Cess Input'))");
            sbResult.AppendLine("    GROUP BY ST.iDocNo,");
            sbResult.AppendLine("             ST.iItemSL");
            sbResult.AppendLine(") AS TaxPercent ON  BILIT.iDocNo = TaxPercent.iDocNo");
            sbResult.AppendLine("                   AND  BILIT.iSL = TaxPercent.iItemSL");
            sbResult.AppendLine("     LEFT OUTER JOIN Province ON Party.iProvinceID = Province.iProvinceID");
            // Inserted text filters purchase return lines before the GROUP BY.
            sbResult.AppendLine(" /**where**/");
            sbResult.AppendLine("GROUP BY  ");
            sbResult.AppendLine("         DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0)");
            sbResult.AppendLine("         ,TaxPercent.dGSTTaxPercent,");
            sbResult.AppendLine("         BILL.iDocNo,");
            sbResult.AppendLine("         BILL.iShowID,         ");
            sbResult.AppendLine("         Party.vLedgerName,");
            sbResult.AppendLine("         IT.vItemFullName,");
            sbResult.AppendLine("         PG.vPGroupName,");
            sbResult.AppendLine("         SG.vSGroupName,");
            sbResult.AppendLine("         U.vUnitName,");
            sbResult.AppendLine("         IT.vHSNCode,   ");
            sbResult.AppendLine("         SGST.dPercent, ");
            sbResult.AppendLine("         CGST.dPercent, ");
            sbResult.AppendLine("         CESS.dPercent,   ");
            sbResult.AppendLine("         IGST.dPercent,    ");
            sbResult.AppendLine("         BILL.dTermTotal,");
            sbResult.AppendLine("         BILL.dNetBalance,");
            sbResult.AppendLine("         BILL.dTotalProductValue,");
            sbResult.AppendLine("         BILL.dDiscountTotal,");
            sbResult.AppendLine("         BILL.dTaxTotal");
            sbResult.AppendLine("ORDER BY DATEADD(DD,DATEDIFF(DD,0,BILL.dteDocDate),0)");

            return sbResult.ToString();
        }

        /// <summary>
        /// Returns stock adjustment lines with their document header and item name: one row for
        /// each StockAdjustmentItems row that has a matching Items row. No aggregation happens
        /// unless groupby text is inserted.
        /// </summary>
        public static string GetStockAdjustmentSQL()
        {
            StringBuilder sbResult = new StringBuilder() { Length = 0 };

            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("  SA.iDocNo");
            sbResult.AppendLine("\t,SA.iLocationID");
            sbResult.AppendLine("\t,SA.dteDocDate");
            sbResult.AppendLine("\t,IT.iItemCode");
            sbResult.AppendLine("\t,IT.vItemFullName");
            sbResult.AppendLine("\t,SDIT.dNetQtyPU");
            sbResult.AppendLine("\t,SDIT.dRate");
            sbResult.AppendLine("\t,SDIT.dAmount");
            // cAddLess is passed through unchanged. The query does not use it to sign dNetQtyPU or
            // dAmount.
            sbResult.AppendLine("\t,SDIT.cAddLess");
            sbResult.AppendLine("FROM StockAdjustmentDoc AS SA");
            sbResult.AppendLine("INNER JOIN StockAdjustmentItems AS SDIT ON SA.iDocNo = SDIT.iDocNo");
            sbResult.AppendLine("INNER JOIN Items AS IT ON SDIT.iItemCode = IT.iItemCode");
            // LEFT OUTER keeps a document that has no matching Location row. No LO column is
            // selected, so only inserted filter or order text can use the alias.
            sbResult.AppendLine("LEFT OUTER JOIN Location AS LO ON SA.iLocationID = LO.iLocationID");
            // The three markers sit in SQL clause order, so the inserted text must be WHERE, GROUP
            // BY and ORDER BY respectively. A GROUP BY would have to list every selected column,
            // since none is aggregated.
            sbResult.AppendLine(" /**where**/");
            sbResult.AppendLine(" /**groupby**/");
            sbResult.AppendLine(" /**orderby**/");

            return sbResult.ToString();
        }

        /// <summary>
        /// Returns raw ledger transaction rows from the VW_LedgerTransaction view: one row for each
        /// view row whose ledger exists in Gledger, with the date truncated and also formatted as
        /// text.
        /// </summary>
        public static string GetLedgertransactionDataSQL()
        {
            var sbResult = new StringBuilder();

            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("      tr.[iLedgerID], ");
            sbResult.AppendLine("      tr.[vLedgerName], ");
            // Truncates dteTranDate to midnight so rows can be grouped or compared by day.
            sbResult.AppendLine("      DATEADD(dd,0,DateDiff(d,0,[dteTranDate])) AS dteTranDate, ");
            // Style 103 formats the date as dd/mm/yyyy, and VARCHAR(10) holds exactly those ten
            // characters. ISNULL gives empty text when the date is NULL.
            sbResult.AppendLine("      ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'') AS TextTranDate,");
            sbResult.AppendLine("      [vTranDescription], ");
            sbResult.AppendLine("      [dTranAmount], ");
            sbResult.AppendLine("      [vDrCr], ");
            sbResult.AppendLine("      [vTypeName], ");
            sbResult.AppendLine("      [vDocType], ");
            sbResult.AppendLine("      [iDocIDRef], ");
            sbResult.AppendLine("      [iShowDocID], ");
            sbResult.AppendLine("      [iOppLedgerID], ");
            sbResult.AppendLine("      [vOppLedgerName], ");
            sbResult.AppendLine("      [cFinalAccountID], ");
            sbResult.AppendLine("      tr.[iLedgerTypeID], ");
            sbResult.AppendLine("      [iShortIndex], ");
            sbResult.AppendLine("      [vTypeDrCr], ");
            sbResult.AppendLine("      [vGroupName], ");
            sbResult.AppendLine("      [vLedgerNature] ");
            sbResult.AppendLine(" FROM [VW_LedgerTransaction]  AS tr ");
            // The INNER JOIN drops view rows whose iLedgerID has no Gledger row. Columns left
            // unprefixed must not also exist in Gledger, or SQL Server reports them as ambiguous.
            sbResult.AppendLine(" INNER JOIN Gledger AS GL ON GL.iLedgerID=tr.iledgerID  ");
            // The markers follow clause order; any GROUP BY text must cover all selected columns,
            // since none is aggregated.
            sbResult.AppendLine(" /**where**/");
            sbResult.AppendLine(" /**groupby**/");
            sbResult.AppendLine(" /**orderby**/");

            return sbResult.ToString();
        }

        /// <summary>
        /// Uses today's local date, which has no time part, as the opening row's date.
        /// </summary>
        public static string LedgerTransactionDailyBalances()
        {
            return LedgerTransactionDailyBalances(DateTime.Today);
        }

        /// <summary>
        /// Returns totals per ledger and day, headed by one opening-balance row per ledger. Two
        /// branches joined with UNION ALL feed OuterTable. The first sums everything matched by
        /// where1 into rows dated openingDate; the second sums each day matched by where2. The
        /// outer query then merges them per ledger and day.
        /// </summary>
        public static string LedgerTransactionDailyBalances(DateTime openingDate)
        {
            var sbResult = new StringBuilder();

            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("      [iLedgerID], ");
            sbResult.AppendLine("      [iLedgerTypeID], ");
            sbResult.AppendLine("      [vLedgerName], ");
            sbResult.AppendLine("      vPartyPGroupName, ");
            sbResult.AppendLine("      vPartySGroupName, ");
            sbResult.AppendLine("      [vGroupName], ");
            sbResult.AppendLine("      [vLedgerNature], ");
            sbResult.AppendLine("      [vTypeName], ");
            sbResult.AppendLine("      [vTypeDrCr],");
            sbResult.AppendLine("      DATEADD(dd,0,DATEDIFF(d,0,[dteTranDate])) AS dteTranDate, ");
            // TextTranDate is recomputed here from the combined dteTranDate rather than taken from
            // the branches, so the empty TextTranDate given to the opening branch is not what this
            // column returns.
            sbResult.AppendLine("      ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'') AS TextTranDate,      ");
            sbResult.AppendLine("      SUM([dTranAmount]) AS dTranAmount, ");
            sbResult.AppendLine("      SUM(Debit) AS Debit,");
            sbResult.AppendLine("      SUM(Credit) AS Credit,  ");
            sbResult.AppendLine("      SUM(Balance) AS Balance");
            sbResult.AppendLine("   ");
            sbResult.AppendLine("FROM");
            sbResult.AppendLine("(");
            sbResult.AppendLine("");
            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("      tr.[iLedgerID], ");
            sbResult.AppendLine("      tr.[iLedgerTypeID], ");
            sbResult.AppendLine("      tr.[vLedgerName], ");
            sbResult.AppendLine("      tr.[vGroupName], ");
            // Ledgers without a party group get 'N/A' instead of NULL. The same ISNULL expression
            // is grouped on, so all such ledgers collect under that one label.
            sbResult.AppendLine("      ISNULL(PPG.vPartyPGroupName,'N/A') AS vPartyPGroupName, ");
            sbResult.AppendLine("      ISNULL(PSG.vPartySGroupName,'N/A') AS vPartySGroupName, ");
            sbResult.AppendLine("      tr.[vLedgerNature], ");
            sbResult.AppendLine("      tr.[iOppLedgerID], ");
            sbResult.AppendLine("      tr.[vOppLedgerName],");
            // openingDate is written with the invariant culture as a four-digit year, two-digit
            // month and two-digit day separated by slashes, so the text does not depend on the
            // machine's culture. It only labels the row and filters nothing, so the where1 text
            // must pick the rows that make up the opening balance.
            sbResult.AppendLine("      '" + openingDate.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture) + "' AS dteTranDate, ");
            sbResult.AppendLine("      '' AS TextTranDate,      ");
            sbResult.AppendLine("      SUM([dTranAmount]) AS dTranAmount, ");
            // The opening row has no debit or credit movement of its own, only a Balance, so daily
            // Debit and Credit totals are not inflated by the amount carried forward.
            sbResult.AppendLine("      0 AS Debit,");
            sbResult.AppendLine("      0  AS Credit,");
            // Because vDrCr is grouped, each group is all 'Dr' or all 'Cr', and only one CASE
            // fires. Dr rows summing 500 give a Balance of 500, Cr rows summing 200 give -200, and
            // the outer SUM nets them to 300.
            sbResult.AppendLine("  ( CASE WHEN [vDrCr]='Dr' THEN SUM([dTranAmount]) ELSE 0 END - ");
            sbResult.AppendLine("   CASE WHEN[vDrCr] = 'Cr' THEN SUM([dTranAmount]) ELSE 0 END ) AS Balance,");
            sbResult.AppendLine("      [vTypeName], ");
            sbResult.AppendLine("      [vTypeDrCr],       ");
            sbResult.AppendLine("      [vDrCr]");
            sbResult.AppendLine(" FROM [VW_LedgerTransaction]  AS tr ");
            sbResult.AppendLine(" INNER JOIN Gledger AS GL ON GL.iLedgerID=tr.iledgerID  ");
            sbResult.AppendLine(" LEFT OUTER JOIN PartyPGroup AS PPG ON GL.iPartyPGroupID=PPG.iPartyPGroupID  ");
            sbResult.AppendLine(" LEFT OUTER JOIN PartySGroup AS PSG ON GL.iPartySGroupID=PSG.iPartySGroupID  ");
            // Filter for the opening branch. It sits before GROUP BY and can use the tr, GL, PPG
            // and PSG aliases.
            sbResult.AppendLine(" /**where1**/");
            // Grouping keeps the opposite ledger and the Dr/Cr side apart at this level; the outer
            // GROUP BY later drops them.
            sbResult.AppendLine(" GROUP BY ");
            sbResult.AppendLine("      tr.[iLedgerID], ");
            sbResult.AppendLine("      tr.[iLedgerTypeID], ");
            sbResult.AppendLine("      tr.[vLedgerName], ");
            sbResult.AppendLine("      [vGroupName], ");
            sbResult.AppendLine("      [vLedgerNature], ");
            sbResult.AppendLine("      [iOppLedgerID], ");
            sbResult.AppendLine("      [vOppLedgerName],");
            sbResult.AppendLine("      [vTypeName], ");
            sbResult.AppendLine("      [vTypeDrCr],       ");
            sbResult.AppendLine("      [vDrCr], ");
            sbResult.AppendLine(" ISNULL(PPG.vPartyPGroupName, 'N/A'), ");
            sbResult.AppendLine(" ISNULL(PSG.vPartySGroupName, 'N/A') ");
            sbResult.AppendLine("");
            // UNION ALL keeps branch rows even when they are identical. UNION would discard
            // duplicates and lose their amounts.
            sbResult.AppendLine("UNION ALL");
            sbResult.AppendLine("");
            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("      tr.[iLedgerID], ");
            sbResult.AppendLine("      tr.[iLedgerTypeID], ");
            sbResult.AppendLine("      tr.[vLedgerName], ");
            sbResult.AppendLine("      tr.[vGroupName], ");
            sbResult.AppendLine("      ISNULL(PPG.vPartyPGroupName,'N/A') AS vPartyPGroupName, ");
            sbResult.AppendLine("      ISNULL(PSG.vPartySGroupName,'N/A') AS vPartySGroupName, ");
            sbResult.AppendLine("      tr.[vLedgerNature], ");
            sbResult.AppendLine("      tr.[iOppLedgerID], ");
            sbResult.AppendLine("      tr.[vOppLedgerName],");
            // The daily branch uses the actual transaction date, truncated to the day.
            sbResult.AppendLine("      DATEADD(dd,0,DateDiff(d,0,[dteTranDate])) AS dteTranDate, ");
            sbResult.AppendLine("      ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'') AS TextTranDate,      ");
            sbResult.AppendLine("      SUM([dTranAmount]) AS dTranAmount, ");
            // Puts each group's amount into Debit or Credit according to its side. Balance is the
            // same amount with a sign: positive for Dr, negative for Cr.
            sbResult.AppendLine("      CASE WHEN [vDrCr]='Dr' THEN SUM([dTranAmount]) ELSE 0 END AS Debit,");
            sbResult.AppendLine("      CASE WHEN [vDrCr]='Cr' THEN SUM([dTranAmount]) ELSE 0 END AS Credit,");
            sbResult.AppendLine("  ( CASE WHEN [vDrCr]='Dr' THEN SUM([dTranAmount]) ELSE 0 END - ");
            sbResult.AppendLine("  CASE WHEN[vDrCr] = 'Cr' THEN SUM([dTranAmount]) ELSE 0 END ) AS Balance,");
            sbResult.AppendLine("      [vTypeName], ");
            sbResult.AppendLine("      [vTypeDrCr],       ");
            sbResult.AppendLine("      [vDrCr]");
            sbResult.AppendLine(" FROM [VW_LedgerTransaction]  AS tr ");
            sbResult.AppendLine(" INNER JOIN Gledger AS GL ON GL.iLedgerID=tr.iledgerID  ");
            sbResult.AppendLine(" LEFT OUTER JOIN PartyPGroup AS PPG ON GL.iPartyPGroupID=PPG.iPartyPGroupID  ");
            sbResult.AppendLine(" LEFT OUTER JOIN PartySGroup AS PSG ON GL.iPartySGroupID=PSG.iPartySGroupID  ");
            // Filter for the daily branch, set independently of where1.
            sbResult.AppendLine(" /**where2**/");
            sbResult.AppendLine(" GROUP BY ");
            sbResult.AppendLine("      tr.[iLedgerID], ");
            sbResult.AppendLine("      tr.[iLedgerTypeID], ");
            sbResult.AppendLine("      tr.[vLedgerName], ");
            sbResult.AppendLine("      [vGroupName], ");
            sbResult.AppendLine("      [vLedgerNature], ");
            sbResult.AppendLine("      [iOppLedgerID], ");
            sbResult.AppendLine("      [vOppLedgerName],");
            sbResult.AppendLine("      DATEADD(dd,0,DateDiff(d,0,[dteTranDate]))  , ");
            sbResult.AppendLine("      ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'') ,     ");
            sbResult.AppendLine("      [vTypeName], ");
            sbResult.AppendLine("      [vTypeDrCr],       ");
            sbResult.AppendLine("      [vDrCr], ");
            sbResult.AppendLine(" ISNULL(PPG.vPartyPGroupName, 'N/A'), ");
            sbResult.AppendLine(" ISNULL(PSG.vPartySGroupName, 'N/A') ");
            sbResult.AppendLine("      ");
            // OuterTable's columns are the union of both branches and take their names from the
            // first branch. Text at where3 must use these names, because the tr, GL, PPG and PSG
            // aliases are out of scope here.
            sbResult.AppendLine(") AS OuterTable");
            sbResult.AppendLine("");
            sbResult.AppendLine("/**where3**/ ");
            sbResult.AppendLine("");
            // Merges rows per ledger, type, group and day across opposite ledgers and Dr/Cr sides.
            // Example: a day with Dr 500 against one ledger and Cr 200 against another becomes one
            // row with Debit 500, Credit 200 and Balance 300.
            sbResult.AppendLine("GROUP BY");
            sbResult.AppendLine("      [iLedgerID], ");
            sbResult.AppendLine("      [iLedgerTypeID], ");
            sbResult.AppendLine("      [vLedgerName], ");
            sbResult.AppendLine("      [vGroupName], ");
            sbResult.AppendLine("      [vLedgerNature],     ");
            sbResult.AppendLine("      DATEADD(dd,0,DateDiff(d,0,[dteTranDate])), ");
            sbResult.AppendLine("      ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'') ,     ");
            sbResult.AppendLine("      [vTypeName], ");
            sbResult.AppendLine("      [vTypeDrCr],");
            sbResult.AppendLine("  vPartyPGroupName, ");
            sbResult.AppendLine("  vPartySGroupName ");
            sbResult.AppendLine("     ");
            // ORDER BY text must use OuterTable's column names or the grouped expressions.
            sbResult.AppendLine("/**orderby**/");

            return sbResult.ToString();
        }

        /// <summary>
        /// Returns stock quantity per item and day, headed by one opening row per item and location
        /// dated previousDate. The opening branch sums all rows matched by where1. The daily branch
        /// splits each day's movement into inward and outward. The outer query sums both.
        /// </summary>
        public static string GetStockDailyBalance(DateTime previousDate)
        {
            var sbResult = new StringBuilder();

            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("  iItemCode");
            sbResult.AppendLine("\t,vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vPUnitName");
            sbResult.AppendLine("\t,vSUnitName ");
            sbResult.AppendLine("\t,dteTranDate");
            sbResult.AppendLine("\t,TextTranDate");
            sbResult.AppendLine("  /**select**/ ");
            // Sums across OuterTable rows. iLocationID and vLocationName are not selected here, so
            // unless the markers add them, the quantities of all locations are added together.
            sbResult.AppendLine("\t,SUM(dQtyPU) AS dQtyPU");
            sbResult.AppendLine("\t,SUM(dInwardQty) AS dInwardQty");
            sbResult.AppendLine("\t,SUM(dOutwardQty) AS dOutwardQty");
            sbResult.AppendLine("\t,SUM(dBalanceQty) AS dBalanceQty");
            sbResult.AppendLine("\t");
            sbResult.AppendLine("FROM");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("  IT.iItemCode");
            sbResult.AppendLine("\t,IT.vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vLocationName");
            sbResult.AppendLine("\t,iLocationID");
            sbResult.AppendLine("\t,vPUnitName");
            sbResult.AppendLine("\t,vSUnitName ");
            // In the opening branch, dQtyPU and dBalanceQty both equal the net quantity of
            // everything where1 matches. Inward and outward are 0, so those columns reflect only
            // the daily branch.
            sbResult.AppendLine("\t,SUM(dQtyPU) AS dQtyPU");
            sbResult.AppendLine("\t,0 AS dInwardQty");
            sbResult.AppendLine("\t,0 AS dOutwardQty");
            sbResult.AppendLine("\t,SUM(dQtyPU) AS dBalanceQty");
            // The previous date is written with the invariant culture as year/month/day text. It
            // labels the opening row and is not a filter.
            sbResult.AppendLine("\t,'" + previousDate.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture) + "' AS dteTranDate");
            // The opening row's TextTranDate is built from the same literal text, not from a date
            // column.
            sbResult.AppendLine("\t,ISNULL(CONVERT(VARCHAR(10), '" + previousDate.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture) + "' ,103),'')  AS TextTranDate");
            sbResult.AppendLine("FROM VW_StockTranLocation AS VST");
            sbResult.AppendLine("INNER JOIN Items AS IT ON VST.iItemCode = IT.iItemCode");
            // Filter for the opening branch. It comes before GROUP BY, so it filters individual
            // stock rows.
            sbResult.AppendLine("/**where1**/\t");
            sbResult.AppendLine("GROUP BY ");
            sbResult.AppendLine("  IT.iItemCode");
            sbResult.AppendLine("\t,IT.vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSUnitName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vPUnitName\t ");
            sbResult.AppendLine("\t,vLocationName");
            sbResult.AppendLine("\t,iLocationID");
            sbResult.AppendLine("\t");
            // UNION ALL keeps both an opening row and a daily row even when all their values
            // match.
            sbResult.AppendLine("UNION ALL");
            sbResult.AppendLine("");
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("  IT.iItemCode");
            sbResult.AppendLine("\t,IT.vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vLocationName");
            sbResult.AppendLine("\t,iLocationID");
            sbResult.AppendLine("\t,vPUnitName");
            sbResult.AppendLine("\t,vSUnitName ");
            sbResult.AppendLine("\t,SUM(dQtyPU) AS dQtyPU");
            // A movement of 0 counts as inward. Negative movements add up to a negative
            // dOutwardQty.
            sbResult.AppendLine("\t,SUM(CASE WHEN dQtyPU >=0 THEN dQtyPU ELSE 0 END) AS dInwardQty");
            sbResult.AppendLine("\t,SUM(CASE WHEN dQtyPU < 0 THEN dQtyPU ELSE 0 END) AS dOutwardQty");
            // The daily balance is inward plus the negative outward. Movements of +10, +5 and -4
            // give inward 15, outward -4 and balance 11, the same as SUM(dQtyPU).
            sbResult.AppendLine("\t,SUM(CASE WHEN dQtyPU >=0 THEN dQtyPU ELSE 0 END) + ");
            sbResult.AppendLine("\tSUM(CASE WHEN dQtyPU < 0 THEN dQtyPU ELSE 0 END) AS dBalanceQty");
            sbResult.AppendLine("\t,dateadd(dd, datediff(dd, 0, dteTranDate), 0) AS dteTranDate");
            sbResult.AppendLine("\t,ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'')  AS TextTranDate");
            sbResult.AppendLine("FROM VW_StockTranLocation AS VST");
            sbResult.AppendLine("INNER JOIN Items AS IT ON VST.iItemCode = IT.iItemCode");
            // Filter for the daily branch, set independently of where1.
            sbResult.AppendLine("/**where2**/\t");
            sbResult.AppendLine("GROUP BY ");
            sbResult.AppendLine("  IT.iItemCode");
            sbResult.AppendLine("\t,IT.vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSUnitName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vPUnitName\t ");
            sbResult.AppendLine("\t,dateadd(dd, datediff(dd, 0, dteTranDate), 0)");
            sbResult.AppendLine("\t,ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'') ");
            sbResult.AppendLine("\t,vLocationName");
            sbResult.AppendLine("\t,iLocationID\t");
            sbResult.AppendLine(") AS OuterTable ");
            sbResult.AppendLine(" /**groupby**/ ");
            sbResult.AppendLine(" /**orderby**/");

            return sbResult.ToString();
        }

        /// <summary>
        /// The same daily stock query without an opening row. Only movements matched by the single
        /// where marker are summed per item, location and day, then rolled up by the outer query.
        /// </summary>
        public static string GetStockDailyBalance()
        {
            var sbResult = new StringBuilder();

            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("  iItemCode");
            sbResult.AppendLine("\t,vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vPUnitName");
            sbResult.AppendLine("\t,vSUnitName ");
            sbResult.AppendLine("\t,dteTranDate");
            sbResult.AppendLine("\t,TextTranDate");
            sbResult.AppendLine(" /**select**/ ");
            sbResult.AppendLine("\t,SUM(dQtyPU) AS dQtyPU");
            sbResult.AppendLine("\t,SUM(dInwardQty) AS dInwardQty");
            sbResult.AppendLine("\t,SUM(dOutwardQty) AS dOutwardQty");
            // dOutwardQty is zero or negative, so ABS flips its sign. Inward 15 and outward -4
            // give 15 - 4 = 11.
            sbResult.AppendLine("\t,SUM(dInwardQty) - SUM(ABS(dOutwardQty)) AS dBalanceQty");
            sbResult.AppendLine("");
            sbResult.AppendLine("FROM");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("  IT.iItemCode");
            sbResult.AppendLine("\t,IT.vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vLocationName");
            sbResult.AppendLine("\t,iLocationID");
            sbResult.AppendLine("\t,vPUnitName");
            sbResult.AppendLine("\t,vSUnitName ");
            sbResult.AppendLine("\t,SUM(dQtyPU) AS dQtyPU");
            sbResult.AppendLine("\t,SUM(CASE WHEN dQtyPU >=0 THEN dQtyPU ELSE 0 END) AS dInwardQty");
            sbResult.AppendLine("\t,SUM(CASE WHEN dQtyPU < 0 THEN dQtyPU ELSE 0 END) AS dOutwardQty");
            sbResult.AppendLine("\t,dateadd(dd, datediff(dd, 0, dteTranDate), 0) AS dteTranDate");
            sbResult.AppendLine("\t,ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'')  AS TextTranDate");
            sbResult.AppendLine("FROM VW_StockTranLocation AS VST");
            sbResult.AppendLine("INNER JOIN Items AS IT ON VST.iItemCode = IT.iItemCode");
            // Filter placed before GROUP BY, so it applies to single stock rows.
            sbResult.AppendLine("/**where**/\t");
            sbResult.AppendLine("GROUP BY ");
            sbResult.AppendLine("  IT.iItemCode");
            sbResult.AppendLine("\t,IT.vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSUnitName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vPUnitName\t ");
            sbResult.AppendLine("\t,dateadd(dd, datediff(dd, 0, dteTranDate), 0)");
            sbResult.AppendLine("\t,ISNULL(CONVERT(VARCHAR(10), dteTranDate ,103),'') ");
            sbResult.AppendLine("\t,vLocationName");
            sbResult.AppendLine("\t,iLocationID");
            sbResult.AppendLine(") AS OuterTable");
            // Must become a GROUP BY over the outer plain columns, as in the overload that takes
            // an opening date.
            sbResult.AppendLine("\t/**groupby**/ ");
            sbResult.AppendLine(" /**orderby**/");

            return sbResult.ToString();
        }

        /// <summary>
        /// Returns, for each item and day, one inward row plus one row per outward document. The
        /// '+' branch sums non-negative movements per item and day with no document attached. The
        /// '-' branch keeps vDocType and iShowDocID, so each outward document stays separate.
        /// </summary>
        public static string GetStockDailyWithDocBalance()
        {
            StringBuilder sbResult = new StringBuilder() { Length = 0 };

            sbResult.AppendLine("SELECT");
            sbResult.AppendLine("  iItemCode");
            // BILL records which branch a row came from: '+' for inward, '-' for outward. It is
            // grouped in the outer query, so rows from the two branches never merge.
            sbResult.AppendLine("  ,BILL");
            sbResult.AppendLine("  ,vDocType");
            sbResult.AppendLine("  ,iShowDocID    ");
            sbResult.AppendLine("\t,vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vPUnitName");
            sbResult.AppendLine("\t,vSUnitName");
            sbResult.AppendLine("\t,dteTranDate");
            sbResult.AppendLine("\t,TextTranDate");
            sbResult.AppendLine("\t,SUM(dQtyPU) AS dQtyPU");
            sbResult.AppendLine("\t,SUM(dInwardQty) AS dInwardQty");
            sbResult.AppendLine("\t,SUM(dOutwardQty) AS dOutwardQty");
            // On a '-' row inward is 0, so the balance equals the negative outward amount. For
            // example, a document issuing 4 units gives -4.
            sbResult.AppendLine("\t,SUM(dInwardQty) - SUM(ABS(dOutwardQty)) AS dBalanceQty");
            sbResult.AppendLine("\t");
            sbResult.AppendLine("FROM");
            sbResult.AppendLine("(");
            sbResult.AppendLine("SELECT ");
            sbResult.AppendLine("         '+' AS BILL  ");
            sbResult.AppendLine("\t    ,'' AS vDocType");
            // Inward rows carry fixed document values, so all inward movements of an item on a day
            // fold into one row, whatever their documents.
            sbResult.AppendLine("\t    ,0 AS iShowDocID\t ");
            sbResult.AppendLine("\t    ,IT.iItemCode");
            sbResult.AppendLine("\t\t,IT.vItemFullName");
            sbResult.AppendLine("\t\t,vPGroupName");
            sbResult.AppendLine("\t\t,vSGroupName");
            sbResult.AppendLine("\t\t,vPUnitName");
            // Location columns are neither selected nor grouped here, so an item's movements at
            // all locations on a day are added together.
            sbResult.AppendLine("\t\t,vSUnitName");
            sbResult.AppendLine("\t\t,SUM(dQtyPU) AS dQtyPU");
            sbResult.AppendLine("\t\t,SUM(CASE ");
            sbResult.AppendLine("\t\t\tWHEN dQtyPU >= 0");
            sbResult.AppendLine("\t\t\t\tTHEN dQtyPU");
            sbResult.AppendLine("\t\t\tELSE 0");
            sbResult.AppendLine("\t\t\tEND) AS dInwardQty");
            sbResult.AppendLine("\t\t,SUM(CASE ");
            sbResult.AppendLine("\t\t\tWHEN dQtyPU < 0");
            sbResult.AppendLine("\t\t\t\tTHEN dQtyPU");
            sbResult.AppendLine("\t\t\tELSE 0");
            sbResult.AppendLine("\t\t\tEND) AS dOutwardQty");
            sbResult.AppendLine("\t\t,dateadd(dd, datediff(dd, 0, dteTranDate), 0) AS dteTranDate");
            sbResult.AppendLine("\t\t,ISNULL(CONVERT(VARCHAR(10), dteTranDate, 103), '') AS TextTranDate");
            sbResult.AppendLine("\tFROM VW_StockTranLocation AS VST");
            sbResult.AppendLine("\tINNER JOIN Items AS IT ON VST.iItemCode = IT.iItemCode");
            // Unlike the other markers, this one must be replaced with a WHERE clause, because the
            // next line begins with AND, which is invalid straight after the join. The marker
            // appears in both branches, so replacing every occurrence filters both the same way.
            sbResult.AppendLine("\t/**where**/");
            // Limits this branch to non-negative movements, so its dOutwardQty is always 0.
            sbResult.AppendLine("\tAND dQtyPU >=0");
            sbResult.AppendLine("\tGROUP BY IT.iItemCode");
            sbResult.AppendLine("\t\t,IT.vItemFullName");
            sbResult.AppendLine("\t\t,vPGroupName");
            sbResult.AppendLine("\t\t,vSUnitName");
            sbResult.AppendLine("\t\t,vSGroupName");
            sbResult.AppendLine("\t\t,vPUnitName");
            sbResult.AppendLine("\t\t,dateadd(dd, datediff(dd, 0, dteTranDate), 0)");
            sbResult.AppendLine("\t\t,ISNULL(CONVERT(VARCHAR(10), dteTranDate, 103), '')");
            sbResult.AppendLine("\t\t ");
            sbResult.AppendLine("\t   ");
            sbResult.AppendLine("UNION ALL");
            sbResult.AppendLine("");
            sbResult.AppendLine("SELECT ");
            // Outward branch: only negative movements, grouped per document as well as per item
            // and day.
            sbResult.AppendLine("        '-' AS BILL ");
            sbResult.AppendLine("\t    ,VST.vDocType");
            sbResult.AppendLine("\t    ,iShowDocID AS iShowDocID\t ");
            sbResult.AppendLine("\t    ,IT.iItemCode");
            sbResult.AppendLine("\t\t,IT.vItemFullName");
            sbResult.AppendLine("\t\t,vPGroupName");
            sbResult.AppendLine("\t\t,vSGroupName");
            sbResult.AppendLine("\t\t,vPUnitName");
            sbResult.AppendLine("\t\t,vSUnitName");
            sbResult.AppendLine("\t\t,SUM(dQtyPU) AS dQtyPU");
            sbResult.AppendLine("\t\t,SUM(CASE ");
            sbResult.AppendLine("\t\t\tWHEN dQtyPU >= 0");
            sbResult.AppendLine("\t\t\t\tTHEN dQtyPU");
            sbResult.AppendLine("\t\t\tELSE 0");
            sbResult.AppendLine("\t\t\tEND) AS dInwardQty");
            sbResult.AppendLine("\t\t,SUM(CASE ");
            sbResult.AppendLine("\t\t\tWHEN dQtyPU < 0");
            sbResult.AppendLine("\t\t\t\tTHEN dQtyPU");
            sbResult.AppendLine("\t\t\tELSE 0");
            sbResult.AppendLine("\t\t\tEND) AS dOutwardQty");
            sbResult.AppendLine("\t\t,dateadd(dd, datediff(dd, 0, dteTranDate), 0) AS dteTranDate");
            sbResult.AppendLine("\t\t,ISNULL(CONVERT(VARCHAR(10), dteTranDate, 103), '') AS TextTranDate");
            sbResult.AppendLine("\tFROM VW_StockTranLocation AS VST");
            sbResult.AppendLine("\tINNER JOIN Items AS IT ON VST.iItemCode = IT.iItemCode");
            sbResult.AppendLine("\t/**where**/");
            // As a result, dInwardQty is 0 on every '-' row.
            sbResult.AppendLine("\tAND dQtyPU <0 ");
            sbResult.AppendLine("\tGROUP BY IT.iItemCode");
            sbResult.AppendLine("\t\t,IT.vItemFullName");
            sbResult.AppendLine("\t\t,vPGroupName");
            sbResult.AppendLine("\t\t,vSUnitName");
            sbResult.AppendLine("\t\t,vSGroupName");
            sbResult.AppendLine("\t\t,vPUnitName");
            sbResult.AppendLine("\t\t,dateadd(dd, datediff(dd, 0, dteTranDate), 0)");
            sbResult.AppendLine("\t\t,ISNULL(CONVERT(VARCHAR(10), dteTranDate, 103), '')");
            // Document type and shown number are part of the grouping, so two outward documents on
            // one day give two rows.
            sbResult.AppendLine("\t\t,VST.vDocType");
            sbResult.AppendLine("\t    ,VST.iShowDocID\t    ");
            sbResult.AppendLine("\t) AS OuterTable");
            sbResult.AppendLine("\t");
            // Groups by the same columns the outer SELECT lists, so a day's inward row and its
            // outward rows stay distinct. Example: +10 and +5 from two inward movements, plus -4
            // on document A and -3 on document B, give three rows: '+' 15, '-' A -4, '-' B -3.
            sbResult.AppendLine("  GROUP BY ");
            sbResult.AppendLine("     iItemCode");
            sbResult.AppendLine("\t,vItemFullName");
            sbResult.AppendLine("\t,vPGroupName");
            sbResult.AppendLine("\t,vSGroupName");
            sbResult.AppendLine("\t,vPUnitName");
            sbResult.AppendLine("\t,vSUnitName");
            sbResult.AppendLine("\t,dteTranDate");
            sbResult.AppendLine("\t,TextTranDate ");
            sbResult.AppendLine("\t,BILL");
            sbResult.AppendLine("    ,vDocType");
            sbResult.AppendLine("    ,iShowDocID  ");
            // ORDER BY text must use the outer column names.
            sbResult.AppendLine("/**orderby**/");

            return sbResult.ToString();
        }
    }
}
