/*
 * Builds the SQL for a sale register at two levels by filling the two query builders it inherits
 * from DayRegisterBase. initialize resets both builders. It then sets _query to read one row per
 * bill from SaleBill_VW, with the bill's ledgers, party groups and user. It sets _subquery to read
 * one row per bill line from SaleItems, with item, unit, group, location, agent and up to three
 * tax slots. Column lists are plain strings passed to SelectColumns, and each join is declared by
 * table, alias and key columns. Both queries carry BILL.iDocNo, which ties item lines to their
 * bill.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Adds no fields of its own; it only overrides initialize to shape the two builders it
    /// inherits.
    /// </summary>
    public class SaleRegisterBillData : DayRegisterBase
    {
      
        /// <summary>
        /// The report type goes straight to DayRegisterBase, and the constructor itself builds no
        /// query.
        /// </summary>
        public SaleRegisterBillData(eMainReportType mainreport) : base(mainreport)
        {
          
        }

        protected override void initialize()
        {
            
            StringBuilder sb = new StringBuilder();
            List<string> stTemp = new List<string>();

            StringBuilder sbTemp = new StringBuilder();

            string s = "";
            // Both builders are replaced rather than cleared, so each run starts without the
            // columns, joins or conditions of an earlier one.
            _query = null;
            _query = new SelectQueryBuilder();
            _subquery=null;
            _subquery=new SelectQueryBuilder();

            // Header columns, one expression per AppendLine; none ends with a comma, because the
            // text is split into separate entries below.
            sb.AppendLine(" BILL.iDocNo ");
            sb.AppendLine("	BILL.iShowID ");
            // DATEADD over DATEDIFF from day 0 drops the time part, so a bill stamped at 14:35
            // reports midnight of the same day.
            sb.AppendLine("	DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteDocDate ");
            sb.AppendLine("	ISNULL(BILL.vRefNo,'') AS vRefNo ");
            sb.AppendLine("	BILL.iCRLedgerID ");
            // The LT columns describe the ledger type of the party, since LT is joined through PA
            // below and not through the sale ledger.
            sb.AppendLine(" LT.vTypeName AS vPTypeName");
            sb.AppendLine(" LT.vLedgerNature AS vPLedgerNature");
            sb.AppendLine("	SL.vLedgerName AS vBillLedger ");
            sb.AppendLine("	BILL.iDRLedgerID ");
            sb.AppendLine("	PA.vLedgerName AS vPartyLedger ");
            // Missing, empty or whitespace-only group names all show as 'N/A': trimming turns
            // whitespace into '', NULLIF turns '' into NULL, and ISNULL supplies the text.
            sb.AppendLine(" ISNULL(NULLIF(LTRIM(RTRIM(PPG.vPartyPGroupName)), ''), 'N/A') AS vPartyGroup ");
            sb.AppendLine(" ISNULL(NULLIF(LTRIM(RTRIM(PSG.vPartySGroupName)), ''), 'N/A') AS vPartyCategory ");
            sb.AppendLine("	BILL.vRemarks ");
            sb.AppendLine("	BILL.dTotalProductValue ");
            sb.AppendLine("	BILL.dDiscountTotal ");
            sb.AppendLine("	BILL.dTaxableTotal");
            sb.AppendLine("	BILL.dTaxTotal ");
            sb.AppendLine("	BILL.dTermTotal ");
            sb.AppendLine("	BILL.dNetBalance ");
            // A bill with no user, or whose user has no row in Users, reports ADMIN for both the
            // id and the name.
            sb.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            sb.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");
            sb.AppendLine("	BILL.bolInclusiveTax ");
            sb.AppendLine("	BILL.dteDueDate ");
            sb.AppendLine("	BILL.vFormType ");
            // Splitting on both CR and LF with empty entries removed leaves one string per
            // AppendLine, so the 24 lines above become 24 column entries.
            string[] selectcolumns = sb.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    
           _query.SelectColumns(selectcolumns);
            _query.SelectFromTable(" SaleBill_VW AS BILL ");
            // All header joins are LEFT, so a bill is kept even when its user, ledgers, ledger
            // type or party groups are missing; those columns come out NULL or take the ISNULL
            // defaults above.
            _query.AddJoin(JoinType.LEFT,  "Users", "Us", "vUserID",Comparison.Equals, "BILL", "vUserID");
            _query.AddJoin(JoinType.LEFT, "GLedger", "SL", "iLedgerID", Comparison.Equals, "BILL", "iCRLedgerID");
            _query.AddJoin(JoinType.LEFT, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iDRLedgerID");
            // LT, PPG and PSG are keyed on PA's columns, so they depend on the PA join declared
            // before them.
            _query.AddJoin(JoinType.LEFT, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _query.AddJoin(JoinType.LEFT, "PartyPGroup", "PPG", "iPartyPGroupID",Comparison.Equals,"PA","iPartyPGroupID");
            _query.AddJoin(JoinType.LEFT, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");
            // bill query ends


            stTemp.Add("BILL.iDocNo ");
            // Item-level columns, one row per bill line; BILL.iDocNo and iShowID tie each line
            // back to its bill header.
            stTemp.Add("ISNULL(BILL.vRefNo,'') AS vRefNo ");
            stTemp.Add("BILL.iShowID ");
            stTemp.Add("BILLITEMS.iSL ");
            stTemp.Add("BILLITEMS.iItemCode ");

            stTemp.Add("IT.vItemFullName ");
            stTemp.Add("PU.vUnitName AS vPUnitName ");
            stTemp.Add("SU.vUnitName AS vSUnitName ");
            stTemp.Add("BILLITEMS.dMRP ");
          
            stTemp.Add("PG.iPGroupCode ");
            stTemp.Add("BILLITEMS.dMainQty ");
            stTemp.Add("BILLITEMS.iUnitCode ");
            stTemp.Add("U.vUnitName ");
            // The adjusted quantity is reported in the primary unit: it passes through as is when
            // already in that unit, otherwise it is multiplied by the conversion factor. A NULL
            // factor yields NULL.
            stTemp.Add(" CASE WHEN BILLITEMS.iUnitCodeAdj=IT.iPUnitCode THEN BILLITEMS.dAdjQty ELSE BILLITEMS.dAdjQty*IT.dUnitConvFactor END AS dAdjQtyPU ");
            stTemp.Add("BILLITEMS.dMainQtyPU ");
            // Converts the primary-unit quantity to the secondary unit by dividing by the same
            // factor, e.g. 36 / 12 = 3.
            stTemp.Add("(BILLITEMS.dMainQtyPU / IT.dUnitConvFactor) AS dMainQtySU ");
            // Rate per primary unit: a product value of 250 over 4 units gives 62.50. A zero
            // quantity divides by 1 instead, so the rate equals the product value rather than
            // raising a divide-by-zero error.
            stTemp.Add("ROUND(BILLITEMS.dProductValue / CASE WHEN BILLITEMS.dMainQtyPU =0 THEN 1 ELSE BILLITEMS.dMainQtyPU END,2) AS dRatePU ");
            stTemp.Add("BILLITEMS.dRate ");
            stTemp.Add("BILLITEMS.dProductValue ");
            stTemp.Add("BILLITEMS.dDiscountTotal ");
            stTemp.Add("BILLITEMS.dTaxableValue ");
            stTemp.Add("BILLITEMS.dTaxTotal ");
            stTemp.Add("BILLITEMS.dNetTotal ");
            stTemp.Add("BILLITEMS.vDescription ");
            stTemp.Add("BILLITEMS.iAgentID ");
            // A line with no agent, or with an agent id that has no ledger row, is labelled 'Agent
            // Less'.
            stTemp.Add("ISNULL(AG.vLedgerName,'Agent Less') AS vAgentName ");
            stTemp.Add("BILLITEMS.iLocationID ");
            stTemp.Add("LO.vLocationName ");
            stTemp.Add("BILLITEMS.iSaleCRLedgerID ");
            // The sale ledger here comes from the line's own iSaleCRLedgerID through BL, whereas
            // the header reads it from the bill's iCRLedgerID.
            stTemp.Add("BL.vLedgerName AS vBillLedger ");
            
            stTemp.Add("PA.vLedgerName AS vPartyLedger ");
            stTemp.Add("ISNULL(NULLIF(LTRIM(RTRIM(PPG.vPartyPGroupName)), ''), 'N/A') AS vPartyGroup ");
            stTemp.Add("ISNULL(NULLIF(LTRIM(RTRIM(PSG.vPartySGroupName)), ''), 'N/A') AS vPartyCategory ");
            stTemp.Add("BILLITEMS.dDutyPerQty ");
            stTemp.Add("BILLITEMS.dDutyTotal ");
            // The bill date, with its time removed as in the header, is named dteBillDocDate at
            // line level.
            stTemp.Add("DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteBillDocDate ");
            stTemp.Add("PG.vPGroupName ");
            stTemp.Add("PG.iPGroupCode ");
            stTemp.Add("SG.iSGroupCode ");
            stTemp.Add("SG.vSGroupName ");


            // The next six correlated subqueries read SaleTaxes for this line (matching iDocNo,
            // with iItemSL equal to the line's iSL) in tax slot ST.iSL = 1. They return the ledger
            // id, ledger name, percent, tax type id, tax type name and amount. A line with no
            // slot-1 row gets NULL in all six.
            s = " (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ";
            s += " FROM  SaleTaxes AS ST INNER JOIN ";
            s += "                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ";
            s += "                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL ";
            s += "                      AND ST.iSL = 1 ) AS iTaxLedgerID1 ";
            stTemp.Add(s);


            // Clears sbTemp before reuse; the two slot-1 ledger subqueries used the string s, and
            // from here each subquery text is built afresh in sbTemp and added whole.
            sbTemp.Length = 0;
                s = "    (SELECT TOP 1 SGL.vLedgerName";
                s += "        FROM  SaleTaxes AS ST INNER JOIN";
                s += "                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ";
                s += "                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL";
                s += "                      AND ST.iSL = 1 ) AS vTaxLedger1 ";
                stTemp.Add(s);


            sbTemp.Length = 0;
            // Append adds no line breaks, so the fragments run together; each fragment begins with
            // spaces, which keeps the SQL keywords apart.
            sbTemp.Append("     (SELECT TOP 1 ST.dPercent");
                sbTemp.Append("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.Append("                      AND ST.iSL = 1) AS dTaxPercent1 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            // AppendLine leaves line breaks inside the text. This string goes into stTemp whole
            // and is never split the way the header list is, so it stays one column entry.
            sbTemp.AppendLine("      (SELECT  TOP 1 ST.iTaxTypeID");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 1) AS iTaxTypeID1 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            // The type name is read from TaxTypes through the tax row's iTaxTypeID, not from
            // GLedger, so it follows that key rather than the tax ledger.
            sbTemp.AppendLine("      (SELECT  TOP 1 SGL.vTaxType ");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      TaxTypes AS SGL ON ST.iTaxTypeID = SGL.iTaxTypeID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 1) AS vTaxType1 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("      (SELECT  TOP 1 ST.dAmount");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 1) AS dTaxAmount1 ");
                stTemp.Add(sbTemp.ToString());



            // Slot 2 repeats the slot-1 set with ST.iSL = 2 and column names ending in 2; that
            // suffix is what tells the slots apart in the result.
            sbTemp.Length = 0;
            sbTemp.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 2) AS iTaxLedgerID2 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 2 ) AS vTaxLedger2 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;

            sbTemp.AppendLine("     (SELECT TOP 1 ST.dPercent");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 2) AS dTaxPercent2 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("      (SELECT  TOP 1 ST.iTaxTypeID");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 2) AS iTaxTypeID2 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("      (SELECT  TOP 1 SGL.vTaxType ");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      TaxTypes AS SGL ON ST.iTaxTypeID = SGL.iTaxTypeID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 2) AS vTaxType2 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("      (SELECT  TOP 1 ST.dAmount");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 2) AS dTaxAmount2 ");
                stTemp.Add(sbTemp.ToString());



            // Slot 3 is the last slot read, so a fourth tax row on a line appears in no column.
            sbTemp.Length = 0;
            sbTemp.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 3) AS iTaxLedgerID3  ");
                stTemp.Add(sbTemp.ToString());

            sbTemp.Length = 0;
            sbTemp.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 3 ) AS vTaxLedger3 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("     (SELECT TOP 1 ST.dPercent");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 3) AS dTaxPercent3 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("      (SELECT  TOP 1 ST.iTaxTypeID");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 3) AS iTaxTypeID3 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("      (SELECT  TOP 1 SGL.vTaxType ");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      TaxTypes AS SGL ON ST.iTaxTypeID = SGL.iTaxTypeID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 3) AS vTaxType3 ");
                stTemp.Add(sbTemp.ToString());


            sbTemp.Length = 0;
            sbTemp.AppendLine("      (SELECT  TOP 1 ST.dAmount");
                sbTemp.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
                sbTemp.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
                sbTemp.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
                sbTemp.AppendLine("                      AND ST.iSL = 3) AS dTaxAmount3 ");
            stTemp.Add(sbTemp.ToString());

            // The same ADMIN default as the header applies when the bill has no user or no
            // matching Users row.
            stTemp.Add("ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            stTemp.Add("ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");



            // The list goes in as one array, and its order is the column order handed to the
            // builder.
            _subquery.SelectColumns(stTemp.ToArray());
            _subquery.SelectFromTable(" SaleItems AS BILLITEMS ");
            // INNER joins to Items, Units, PGroup, SGroup, the bill view, and the PU and SU unit
            // rows drop any line that lacks one of these from the item result, even though its
            // bill still appears in the header query.
            _subquery.AddJoin(JoinType.INNER, "Items", "IT", "iItemCode", Comparison.Equals, "BILLITEMS", "iItemCode");
            _subquery.AddJoin(JoinType.INNER, "Units", "U", "iUnitCode", Comparison.Equals, "BILLITEMS", "iUnitCode");
            _subquery.AddJoin(JoinType.INNER, "PGroup", "PG", "iPGroupCode", Comparison.Equals, "IT", "iPGroupCode");
            _subquery.AddJoin(JoinType.INNER, "SGroup", "SG", "iSGroupCode", Comparison.Equals, "IT", "iSGroupCode");
            _subquery.AddJoin(JoinType.INNER, "SaleBill_VW", "BILL", "iDocNO", Comparison.Equals, "BILLITEMS", "iDocNO");
            // Location, agent, line ledger, party, party groups, ledger type and user are
            // optional; these LEFT joins keep the line and leave those columns NULL or defaulted.
            _subquery.AddJoin(JoinType.LEFT, "Location", "LO", "iLocationID", Comparison.Equals, "BILLITEMS", "iLocationID");
            _subquery.AddJoin(JoinType.LEFT, "GLedger", "AG", "iLedgerID", Comparison.Equals, "BILLITEMS", "iAgentID");
            _subquery.AddJoin(JoinType.LEFT, "GLedger", "BL", "iLedgerID", Comparison.Equals, "BILLITEMS", "iSaleCRLedgerID");
            // PA is keyed on BILL, so it relies on the BILL join above it; PPG, PSG and LT in turn
            // rely on PA.
            _subquery.AddJoin(JoinType.LEFT, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iDRLedgerID");
            _subquery.AddJoin(JoinType.LEFT, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _subquery.AddJoin(JoinType.LEFT, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");
            _subquery.AddJoin(JoinType.LEFT, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _subquery.AddJoin(JoinType.LEFT, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            // The item's primary and secondary units are joined as separate aliases of Units, PU
            // and SU, beside U for the unit the line was entered in.
            _subquery.AddJoin(JoinType.INNER, "Units", "PU", "iUnitCode", Comparison.Equals, "IT", "iPUnitCode");
            _subquery.AddJoin(JoinType.INNER, "Units", "SU", "iUnitCode", Comparison.Equals, "IT", "iSUnitCode");
        }
    }
}
