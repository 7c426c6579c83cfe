/*
 * Builds the two SQL queries behind the purchase return register: one row per bill from the return
 * bill view, and one row per returned item line with its units, groups, agent, party and three tax
 * slots. The constructor only forwards the report type to DayRegisterBase; initialize replaces
 * _query and _subquery with new SelectQueryBuilder objects and gives each its columns, source
 * table and joins. Column lists are written into StringBuilders and split into the arrays
 * SelectColumns takes, the bill list on line breaks and the item list on '>' markers.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.ReportingBase.Classes;
using System;
using System.Linq;
using System.Text;

namespace WELMERIO.Report.DBHelper.Classes
{
    public class PurchaseReturnRegisterBillData : DayRegisterBase
    {
        /// <summary>
        /// Keeps no state of its own; the report type goes to the base class and all query setup
        /// happens in initialize.
        /// </summary>
        public PurchaseReturnRegisterBillData(eMainReportType mainreport)
            : base(mainreport)
        {
           
        }

        /// <summary>
        /// Each call replaces both builders with new ones, so a second call starts from empty
        /// column and join lists instead of adding to the old ones.
        /// </summary>
        protected override void initialize()
        {
            System.Text.StringBuilder sbCols = new System.Text.StringBuilder();
            System.Text.StringBuilder sbConds = new System.Text.StringBuilder();

            _query = null;
            _query = new SelectQueryBuilder();
            _subquery = null;
            _subquery = new SelectQueryBuilder();

            // After the split below, each AppendLine here becomes exactly one selected column, so
            // a column expression must stay within one AppendLine call.
            sbCols.AppendLine(" BILL.iDocNo ");
            sbCols.AppendLine(" '' AS vRefNo  ");
            sbCols.AppendLine("	BILL.iShowID ");
            // Drops the time part by counting whole days from day zero and adding them back, so a
            // bill stamped 15:30 on a day becomes midnight of that day.
            sbCols.AppendLine("	DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteDocDate ");
            sbCols.AppendLine("	BILL.iCRLedger ");
            sbCols.AppendLine("	SL.vLedgerName AS vBillLedger ");
            sbCols.AppendLine("	BILL.iDRLedgerID ");
            sbCols.AppendLine("	PA.vLedgerName AS vPartyLedger ");
            sbCols.AppendLine(" LT.vTypeName AS vPTypeName");
            sbCols.AppendLine(" LT.vLedgerNature AS vPLedgerNature");                        
            // NULLIF turns an empty group name into NULL and ISNULL then gives 'N/A', so a blank
            // name and a party with no group both read 'N/A'.
            sbCols.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup ");
            sbCols.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory ");
            sbCols.AppendLine("	BILL.vRemarks ");
            sbCols.AppendLine("	BILL.dTotalProductValue ");
            sbCols.AppendLine("	BILL.dDiscountTotal ");
            sbCols.AppendLine("	BILL.dTaxableTotal");
            sbCols.AppendLine("	BILL.dTaxTotal ");
            sbCols.AppendLine("	BILL.dTermTotal ");
            sbCols.AppendLine("	BILL.dNetBalance ");
            // A null user ID shows as ADMIN, and the user name does too when the LEFT join to
            // Users finds no row.
            sbCols.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            sbCols.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");
            sbCols.AppendLine("	BILL.bolInclusiveTax ");
            sbCols.AppendLine("	BILL.vFormType ");

            // Splitting on both '\r' and '\n' with RemoveEmptyEntries leaves one entry per
            // AppendLine whatever the line ending; the leading spaces and tabs stay in each entry.
            string[] Cols = sbCols.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _query.SelectColumns(Cols);          
            _query.SelectFromTable(" PurchaseReturnBill_VW AS BILL ");            
            // Every bill-level join is LEFT, so a bill keeps its row when its ledger, party type,
            // party groups or user are missing; those columns come back NULL unless wrapped in
            // ISNULL above.
            _query.AddJoin(JoinType.LEFT, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            _query.AddJoin(JoinType.LEFT, "GLedger", "SL", "iLedgerID", Comparison.Equals, "BILL", "iCRLedger");
            _query.AddJoin(JoinType.LEFT, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iDRLedgerID");
            // LT, PPG and PSG are keyed on the party ledger PA, not on BILL, so they rely on the
            // PA join just above.
            _query.AddJoin(JoinType.LEFT, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _query.AddJoin(JoinType.LEFT, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _query.AddJoin(JoinType.LEFT, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");

            //+++++sub query columns
            sbConds.AppendLine("BILL.iDocNo >");
            // Each item-line column ends with '>', the marker used when this text is split, so one
            // expression may span several text lines but must contain no '>' of its own or it
            // would be cut into two columns.
            sbConds.AppendLine(" '' AS  vRefNo > ");
            sbConds.AppendLine("BILL.iShowID >");
            sbConds.AppendLine("BILLITEMS.iSL >");
            sbConds.AppendLine("BILLITEMS.iItemCode >");
            sbConds.AppendLine("IT.vItemFullName >");
            sbConds.AppendLine("PU.vUnitName AS vPUnitName >");
            sbConds.AppendLine("SU.vUnitName AS vSUnitName >");
            sbConds.AppendLine("BILLITEMS.dMRP >");
            sbConds.AppendLine("PG.iPGroupCode >");
            sbConds.AppendLine("BILLITEMS.dMainQty >");
            sbConds.AppendLine("BILLITEMS.iUnitCode >");
            sbConds.AppendLine("U.vUnitName >");
            // The adjusted quantity is brought into the purchase unit. If it was entered in
            // another unit it is multiplied by the item's conversion factor. For example, 2 with a
            // factor of 12 gives 24.
            sbConds.AppendLine(" CASE WHEN BILLITEMS.iUnitCodeAdj=IT.iPUnitCode THEN BILLITEMS.dAdjQty ELSE BILLITEMS.dAdjQty*IT.dUnitConvFactor END AS dAdjQtyPU  >");
            sbConds.AppendLine("BILLITEMS.dMainQtyPU >");
            // Turns the purchase-unit quantity into the secondary unit by dividing by the same
            // conversion factor; 24 with a factor of 12 gives 2.
            sbConds.AppendLine("(BILLITEMS.dMainQtyPU / IT.dUnitConvFactor) AS dMainQtySU  >");
            // Rate per purchase unit is the product value over the purchase-unit quantity, rounded
            // to two places; 250 over 3 gives 83.33, and a zero quantity divides by 1, so the rate
            // equals the product value.
            sbConds.AppendLine("ROUND(BILLITEMS.dProductValue / CASE WHEN BILLITEMS.dMainQtyPU =0 THEN 1 ELSE BILLITEMS.dMainQtyPU END,2) AS dRatePU >");
            sbConds.AppendLine("BILLITEMS.dRate >");
            sbConds.AppendLine("BILLITEMS.dProductValue >");
            sbConds.AppendLine("BILLITEMS.dDiscountTotal >");
            sbConds.AppendLine("BILLITEMS.dTaxableValue >");
            sbConds.AppendLine("BILLITEMS.dTaxTotal >");
            sbConds.AppendLine("BILLITEMS.dNetTotal >");
            sbConds.AppendLine("BILLITEMS.vDescription >");
            sbConds.AppendLine("BILLITEMS.iAgentID >");
            // Lines with no agent, or with an agent ID not found in GLedger, show 'Agent Less'.
            sbConds.AppendLine("ISNULL(AG.vLedgerName,'Agent Less') AS vAgentName >");
            sbConds.AppendLine("PA.vLedgerName AS vPartyLedger >");
            sbConds.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup >");
            sbConds.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory >");

            sbConds.AppendLine("BILLITEMS.iLocationID >");
            sbConds.AppendLine("LO.vLocationName >");
            // Uses the same whole-day cut as the bill query, under the name dteBillDocDate.
            sbConds.AppendLine("DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteBillDocDate >");
            sbConds.AppendLine("BILLITEMS.iPurchaseCRLedgerID >");
            sbConds.AppendLine("BL.vLedgerName AS vBillLedger >");
            sbConds.AppendLine("BILLITEMS.dDutyPerQty >");
            sbConds.AppendLine("BILLITEMS.dDutyTotal >");
            sbConds.AppendLine("PG.vPGroupName >");
            sbConds.AppendLine("SG.iSGroupCode >");
            sbConds.AppendLine("SG.vSGroupName >");



            //*************BEGIN TAX PICKUP******************************
            sbConds.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            // Taxes are laid out as three fixed slots, matched on iSL 1, 2 and 3. Each slot has
            // six columns (ledger ID, ledger name, percent, tax type ID, tax type name, amount),
            // and each column is its own correlated subselect tied to the current line by iDocNo
            // and iItemSL. Append keeps the rest of each subselect on one text line; this does not
            // change the split, since only '>' separates columns.
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            // When a line has no tax row in this slot, the subselect returns no row and the column
            // is NULL.
            sbConds.Append("                      AND ST.iSL = 1) AS iTaxLedgerID1  >");
            sbConds.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 1 ) AS vTaxLedger1 >");
            sbConds.AppendLine("     (SELECT TOP 1 ST.dPercent");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 1) AS dTaxPercent1 >");
            // The tax type pair joins TaxTypes instead of GLedger, so these columns depend on a
            // matching tax type rather than a matching ledger, and a slot can show a type with a
            // NULL ledger or the reverse.
            sbConds.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 1 ) AS iTaxTypeID1 >");
            sbConds.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 1) AS vTaxType1 >");
            sbConds.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 1) AS dTaxAmount1 >");

            // Slot 2 repeats slot 1 with iSL = 2; adding a slot means copying all six subselects
            // with a new iSL and a new suffix on every alias.
            sbConds.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 2) AS iTaxLedgerID2  >");
            sbConds.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 2 ) AS vTaxLedger2 >");
            sbConds.AppendLine("     (SELECT TOP 1 ST.dPercent");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 2) AS dTaxPercent2 >");
            sbConds.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 2) AS iTaxTypeID2 >");
            sbConds.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 2) AS vTaxType2 >");
            sbConds.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 2) AS dTaxAmount2 >");

            // Slot 3 is the last one read; tax rows with iSL above 3 do not appear in this query.
            sbConds.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 3) AS iTaxLedgerID3  >");
            sbConds.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 3 ) AS vTaxLedger3 >");
            sbConds.AppendLine("     (SELECT TOP 1 ST.dPercent");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 3) AS dTaxPercent3 >");
            sbConds.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 3 ) AS iTaxTypeID3 >");
            sbConds.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 3) AS vTaxType3 >");
            sbConds.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            sbConds.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            sbConds.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbConds.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbConds.Append("                      AND ST.iSL = 3) AS dTaxAmount3 >");
            //*************END TAX PICKUP****
            sbConds.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID >");
            sbConds.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName >");
            // Trim removes the line break after the last '>', and RemoveEmptyEntries drops the
            // empty piece left at the end; each piece still keeps the line breaks and spaces that
            // came before it.
            string[] SbonCols = sbConds.ToString().Trim().Split(new char[] { '>' }, StringSplitOptions.RemoveEmptyEntries);
            _subquery.SelectColumns(SbonCols);
            
            //+++++sub query
            _subquery.SelectFromTable(" PurchaseReturnItems AS BILLITEMS ");            
            // The INNER joins on Items, Units, PGroup, SGroup, the bill view and the purchase and
            // secondary units drop any item line that has no match in one of those tables. The
            // LEFT joins keep lines that have no location, agent, bill ledger, party or user.
            _subquery.AddJoin(JoinType.INNER, "Items", "IT", "iItemCode", Comparison.Equals, "BILLITEMS", "iItemCode");
            _subquery.AddJoin(JoinType.INNER, "Units", "U", "iUnitCode", Comparison.Equals, "BILLITEMS", "iUnitCode");
            _subquery.AddJoin(JoinType.INNER, "PGroup", "PG", "iPGroupCode", Comparison.Equals, "IT", "iPGroupCode");
            _subquery.AddJoin(JoinType.INNER, "SGroup", "SG", "iSGroupCode", Comparison.Equals, "IT", "iSGroupCode");
            // Joins back to the bill view so that bill date, party and user can be read for each
            // line; the party, party group, ledger type and user joins below are keyed on this
            // BILL alias.
            _subquery.AddJoin(JoinType.INNER, "PurchaseReturnBill_VW", "BILL", "iDocNO", Comparison.Equals, "BILLITEMS", "iDocNO");
            _subquery.AddJoin(JoinType.LEFT, "Location", "LO", "iLocationID", Comparison.Equals, "BILLITEMS", "iLocationID");
            _subquery.AddJoin(JoinType.LEFT, "GLedger", "AG", "iLedgerID", Comparison.Equals, "BILLITEMS", "iAgentID");
            _subquery.AddJoin(JoinType.LEFT, "GLedger", "BL", "iLedgerID", Comparison.Equals, "BILLITEMS", "iPurchaseCRLedgerID");
            _subquery.AddJoin(JoinType.LEFT, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iDRLedgerID");
            _subquery.AddJoin(JoinType.LEFT, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _subquery.AddJoin(JoinType.LEFT, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");
            _subquery.AddJoin(JoinType.LEFT, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _subquery.AddJoin(JoinType.LEFT, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            // PU and SU are two more aliases of Units, keyed on the item's purchase and secondary
            // unit codes, so the unit names appear beside the entered unit U.
            _subquery.AddJoin(JoinType.INNER, "Units", "PU", "iUnitCode", Comparison.Equals, "IT", "iPUnitCode");
            _subquery.AddJoin(JoinType.INNER, "Units", "SU", "iUnitCode", Comparison.Equals, "IT", "iSUnitCode");
        }

    }
}
