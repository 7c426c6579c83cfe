/*
 * Builds the SQL for a sale-return register report as two select queries, held in the
 * DayRegisterBase fields _query and _subquery. The first query reads one row per bill from
 * SaleReturnBill_VW. It adds party, ledger type, party group and category, user and bill totals.
 * The second reads one row per returned item from SaleReturnItems and joins the bill view, item
 * master, units, product and sub groups, location, agent and ledger names, plus up to three tax
 * slots per item read by correlated subqueries. Both queries select iDocNo and iShowID and share
 * the aliases vPartyLedger, vBillLedger, vPartyGroup, vPartyCategory, vUserID and vUserName. A
 * small extension class supplies a zero-to-one guard for doubles.
 */
using System;
using System.Linq;
using System.Text;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Sale Return Register Datasource
    /// </summary>
    public class SaleReturnRegisterBillData : DayRegisterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SaleReturnRegisterBillData(eMainReportType mainreport) : base(mainreport) { }

        /// <summary>
        /// Initialize
        /// </summary>
        protected override void initialize()
        {
            // Two separate builders are used because the two column lists are split on different
            // delimiters: header columns are split one per line, item columns on '>'.
            StringBuilder query1Columns=new StringBuilder();
            StringBuilder query2Columns=new StringBuilder();
            _query = null;
            // Fresh builder instances are made each time initialize runs, so columns and joins
            // from an earlier run are not carried into the new queries.
            _query = new SelectQueryBuilder();
            _subquery = null;
            _subquery = new SelectQueryBuilder();
            query1Columns.AppendLine(" BILL.iDocNo ");
            query1Columns.AppendLine("	'' AS  vRefNo ");
            query1Columns.AppendLine("	BILL.iShowID ");
            // Strips the time part. DATEDIFF counts whole days from day 0 and DATEADD adds them
            // back to day 0, so a document stamped at 15:30 is reported at midnight of the same
            // day.
            query1Columns.AppendLine("	DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteDocDate ");
            query1Columns.AppendLine("	BILL.iCRLedgerID ");
            // SL is joined on the debit ledger (iDrLedgerID) and PA on the credit ledger
            // (iCRLedgerID). So vBillLedger carries the debit ledger's name and vPartyLedger the
            // credit ledger's name.
            query1Columns.AppendLine("	SL.vLedgerName AS vBillLedger ");
            query1Columns.AppendLine("	BILL.iDRLedgerID ");
            // LT, PPG and PSG are all reached through PA, so the ledger type, nature, group and
            // category describe the credit-side party ledger.
            query1Columns.AppendLine(" LT.vTypeName AS vPTypeName");
            query1Columns.AppendLine(" LT.vLedgerNature AS vPLedgerNature");
            query1Columns.AppendLine("	PA.vLedgerName AS vPartyLedger ");
            // NULLIF turns an empty name into NULL and ISNULL then replaces NULL. So both a
            // missing group row from the left join and a blank group name show as 'N/A'.
            query1Columns.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup ");
            query1Columns.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory ");
            query1Columns.AppendLine("	BILL.vRemarks ");
            query1Columns.AppendLine("	BILL.dTotalProductValue ");
            query1Columns.AppendLine("	BILL.dDiscountTotal ");
            query1Columns.AppendLine("	BILL.dTaxableTotal");
            query1Columns.AppendLine("	BILL.dTaxTotal ");
            query1Columns.AppendLine("	BILL.dTermTotal ");
            query1Columns.AppendLine("	BILL.dNetBalance ");
            // A bill with no stored user id reports 'ADMIN'. vUserName also falls back to 'ADMIN'
            // when no Users row matches.
            query1Columns.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            query1Columns.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");
            query1Columns.AppendLine("	BILL.bolInclusiveTax ");
            query1Columns.AppendLine("	BILL.vFormType ");
            // Each AppendLine ends with a line break, so splitting on '\r' and '\n' gives one
            // column expression per line. The empty piece between '\r' and '\n' is dropped by
            // RemoveEmptyEntries. A column expression that itself contained a line break would be
            // cut in two here.
            string[] ColumnsList1 = query1Columns.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _query.SelectColumns(ColumnsList1);
            _query.SelectFromTable(" SaleReturnBill_VW AS BILL ");
            // All header joins are left joins, so a bill stays in the result even when its user,
            // ledgers, type or groups are missing; those columns come back NULL unless wrapped in
            // ISNULL above. Join order matters: LT, PPG and PSG refer to alias PA and are added
            // after it.
            _query.AddJoin(JoinType.LeftJoin, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            _query.AddJoin(JoinType.LeftJoin, "GLedger", "SL", "iLedgerID", Comparison.Equals, "BILL", "iDrLedgerID");
            _query.AddJoin(JoinType.LeftJoin, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iCRLedgerID");
            _query.AddJoin(JoinType.LeftJoin, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _query.AddJoin(JoinType.LeftJoin, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _query.AddJoin(JoinType.LeftJoin, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");
            
            //query2Columns
            query2Columns.AppendLine(" BILL.iDocNo >");
            // Item columns end with '>' instead of relying on line breaks, because the tax
            // subqueries below span several lines. The split further down cuts on '>' so that each
            // subquery stays one column. Any expression added here must not contain '>' itself,
            // for example as a comparison, or it would be cut in two.
            query2Columns.AppendLine(" '' AS  vRefNo > ");
            query2Columns.AppendLine(" BILL.iShowID >");
            query2Columns.AppendLine("BILLITEMS.iSL >");
            query2Columns.AppendLine("BILLITEMS.iItemCode >");
            query2Columns.AppendLine("IT.vItemFullName >");
            query2Columns.AppendLine("PU.vUnitName AS vPUnitName >");
            query2Columns.AppendLine("SU.vUnitName AS vSUnitName >");
            query2Columns.AppendLine("BILLITEMS.dMRP >");
            query2Columns.AppendLine("PG.iPGroupCode >");
            query2Columns.AppendLine("BILLITEMS.dMainQty >");
            query2Columns.AppendLine("BILLITEMS.iUnitCode >");
            query2Columns.AppendLine("U.vUnitName >");
            // The adjusted quantity is reported in the primary unit. When the adjustment was
            // entered in another unit, it is multiplied by dUnitConvFactor. For example, a dAdjQty of
            // 2 with a factor of 12 gives 24.
            query2Columns.AppendLine("CASE WHEN BILLITEMS.iUnitCodeAdj=IT.iPUnitCode THEN BILLITEMS.dAdjQty ELSE BILLITEMS.dAdjQty*IT.dUnitConvFactor END AS dAdjQtyPU  >");
            query2Columns.AppendLine("BILLITEMS.dMainQtyPU >");
            // The secondary-unit quantity is the primary quantity divided by the item's conversion
            // factor. For example, 24 with a factor of 12 gives 2.
            query2Columns.AppendLine("(BILLITEMS.dMainQtyPU / IT.dUnitConvFactor) AS dMainQtySU >");
            // The rate per primary unit is product value over primary quantity, rounded to 2
            // places. A zero quantity is replaced by 1 to avoid dividing by zero, so 250 over 10
            // gives 25.00 but 250 over 0 gives 250.00.
            query2Columns.AppendLine("ROUND(BILLITEMS.dProductValue / CASE WHEN BILLITEMS.dMainQtyPU =0 THEN 1 ELSE BILLITEMS.dMainQtyPU END,2) AS dRatePU >");
            query2Columns.AppendLine("BILLITEMS.dRate >");
            query2Columns.AppendLine("BILLITEMS.dProductValue >");
            query2Columns.AppendLine("BILLITEMS.dDiscountTotal >");
            query2Columns.AppendLine("BILLITEMS.dTaxableValue >");
            query2Columns.AppendLine("BILLITEMS.dTaxTotal >");
            query2Columns.AppendLine("BILLITEMS.dNetTotal >");
            query2Columns.AppendLine("BILLITEMS.vDescription >");
            query2Columns.AppendLine("BILLITEMS.iAgentID >");
            // Lines with no agent, or with an agent id that matches no ledger, show 'Agent Less'.
            query2Columns.AppendLine("ISNULL(AG.vLedgerName,'Agent Less') AS vAgentName >");
            query2Columns.AppendLine("PA.vLedgerName AS vPartyLedger >");
            query2Columns.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup >");
            query2Columns.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory >");
            query2Columns.AppendLine("BILLITEMS.iLocationID >");
            query2Columns.AppendLine("LO.vLocationName >");
            // At item level the bill ledger comes from each item's iSaleReturnDRLedgerID through
            // alias BL, not from the bill header as in the first query.
            query2Columns.AppendLine("BILLITEMS.iSaleReturnDRLedgerID >");
            query2Columns.AppendLine("BL.vLedgerName AS vBillLedger >");
            query2Columns.AppendLine("BILLITEMS.dDutyPerQty >");
            query2Columns.AppendLine("BILLITEMS.dDutyTotal >");
            // Same time-stripping as in the header query, under the alias dteBillDocDate.
            query2Columns.AppendLine("DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteBillDocDate >");
            query2Columns.AppendLine("PG.vPGroupName >");
            query2Columns.AppendLine("SG.iSGroupCode >");
            query2Columns.AppendLine("SG.vSGroupName >");

            #region Tax Details
            // Each tax slot 1 to 3 is read from SaleReturnTaxes rows whose iDocNo and iItemSL
            // match the current item and whose iSL equals the slot number. This gives six columns
            // per slot: ledger id, ledger name, percent, tax type id, tax type name and amount.
            // Every column is its own correlated scalar subquery, and TOP 1 keeps it to a single
            // value. When the item has no tax row in a slot, the column is NULL; the ISNULL inside
            // only acts on a row that exists.
            query2Columns.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            // AppendLine ends the SELECT line, but the parts that follow use Append, so FROM, the
            // join and WHERE run together on one line. Each part starts with spaces so the words
            // stay separated.
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 1) AS iTaxLedgerID1 >");

            query2Columns.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 1 ) AS vTaxLedger1 >");

            // The percent and amount subqueries join GLedger, so a tax row whose ledger id matches
            // no GLedger row also yields NULL here.
            query2Columns.AppendLine("     (SELECT TOP 1 ST.dPercent");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 1) AS dTaxPercent1 >");

            // The type columns join TaxTypes instead of GLedger, so they depend on a matching tax
            // type rather than on a matching ledger.
            query2Columns.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 1 ) AS iTaxTypeID1 >");

            query2Columns.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 1) AS vTaxType1 >");

            query2Columns.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 1) AS dTaxAmount1 >");

            // Slot 2 repeats the slot 1 columns with ST.iSL = 2, and its column names end in 2.
            query2Columns.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 2) AS iTaxLedgerID2  >");

            query2Columns.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 2 ) AS vTaxLedger2  >");

            query2Columns.AppendLine("     (SELECT TOP 1 ST.dPercent");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 2) AS dTaxPercent2  >");

            query2Columns.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 2 ) AS iTaxTypeID2 >");

            query2Columns.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 2 ) AS vTaxType2 >");

            query2Columns.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 2) AS dTaxAmount2 >");

            // Slot 3 matches ST.iSL = 3. A tax row with a higher iSL on an item is not reported in
            // any column.
            query2Columns.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 3) AS iTaxLedgerID3 >");

            query2Columns.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 3 ) AS vTaxLedger3 >");

            query2Columns.AppendLine("     (SELECT TOP 1 ST.dPercent");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 3) AS dTaxPercent3 >");

            query2Columns.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 3 ) AS iTaxTypeID3 >");

            query2Columns.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 3 ) AS vTaxType3 >");

            query2Columns.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            query2Columns.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            query2Columns.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            query2Columns.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            query2Columns.Append("                      AND ST.iSL = 3) AS dTaxAmount3 >");
            #endregion

            // Same 'ADMIN' fallback as in the header query, so the user columns agree between the
            // two result sets.
            query2Columns.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID >");
            query2Columns.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName >");

            // Trim removes the final line break, so the string ends in '>' and RemoveEmptyEntries
            // drops the empty piece after it. Each column keeps its leading line break, which SQL
            // treats as whitespace.
            string[] ColumnsList = query2Columns.ToString().Trim().Split(new char[] { '>' }, StringSplitOptions.RemoveEmptyEntries);
            _subquery.SelectColumns(ColumnsList);
     
            // The item-level query starts from the item table and reaches the bill header through
            // the view, while the header query starts from the view.
            _subquery.SelectFromTable(" SaleReturnItems AS BILLITEMS ");
            // These inner joins drop any item line whose item, unit, product group, sub group,
            // bill header, primary unit or secondary unit has no matching row. The left joins keep
            // lines that have no location, agent, ledger, party group or user.
            _subquery.AddJoin(JoinType.InnerJoin, "Items", "IT", "iItemCode", Comparison.Equals, "BILLITEMS", "iItemCode");
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "U", "iUnitCode", Comparison.Equals, "BILLITEMS", "iUnitCode");
            _subquery.AddJoin(JoinType.InnerJoin, "PGroup", "PG", "iPGroupCode", Comparison.Equals, "IT", "iPGroupCode");
            _subquery.AddJoin(JoinType.InnerJoin, "SGroup", "SG", "iSGroupCode", Comparison.Equals, "IT", "iSGroupCode");
            // BILL must be joined before PA and Us, which refer to it. In the same way, IT is
            // joined before PG, SG, PU and SU.
            _subquery.AddJoin(JoinType.InnerJoin, "SaleReturnBill_VW", "BILL", "iDocNO", Comparison.Equals, "BILLITEMS", "iDocNO");
            _subquery.AddJoin(JoinType.LeftJoin, "Location", "LO", "iLocationID", Comparison.Equals, "BILLITEMS", "iLocationID");
            _subquery.AddJoin(JoinType.LeftJoin, "GLedger", "AG", "iLedgerID", Comparison.Equals, "BILLITEMS", "iAgentID");
            _subquery.AddJoin(JoinType.LeftJoin, "GLedger", "BL", "iLedgerID", Comparison.Equals, "BILLITEMS", "iSaleReturnDRLedgerID");
            _subquery.AddJoin(JoinType.LeftJoin, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iCRLedgerID");
            _subquery.AddJoin(JoinType.LeftJoin, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _subquery.AddJoin(JoinType.LeftJoin, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _subquery.AddJoin(JoinType.LeftJoin, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");
            _subquery.AddJoin(JoinType.LeftJoin, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            // PU and SU are the item's primary and secondary units. They are distinct from U,
            // which is the unit the line was entered in.
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "PU", "iUnitCode", Comparison.Equals, "IT", "iPUnitCode");
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "SU", "iUnitCode", Comparison.Equals, "IT", "iSUnitCode");
        }
    }

    /// <summary>
    /// Extension helper that turns a zero double into 1 and returns any other value unchanged. It
    /// is the same guard the rate column applies in SQL before dividing: 0 becomes 1, and 2.5 stays
    /// 2.5.
    /// </summary>
    public static class MyConvertation
    {
        public static double ConvertZeroToOne(this double val)
        {
            // The comparison is exact, so a tiny value such as 0.0000001 is returned as it is.
            // Negative zero compares equal to 0 and becomes 1.
            if(val == 0) return 1;
            return val;
        }
    }
}
