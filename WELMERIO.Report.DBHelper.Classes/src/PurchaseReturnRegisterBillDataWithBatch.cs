/*
 * Builds the column lists, source tables and joins for a batch-level purchase-return register as
 * two query builders. The head query (_query) reads one row per bill from PurchaseReturnBill_VW
 * and adds bill ledger, party, party type, party groups and user. The subquery (_subquery) reads
 * PurchaseReturnItems and gives one row per item row per batch transaction, with item, unit,
 * group, location, agent and ledger lookups, plus up to three tax slots per row. The constructor
 * sets _forBatch before anything else, and initialize rebuilds both builders from scratch each
 * time it runs.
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
    /// Supplies only the query shape. The base class gets the report type and the _forBatch flag;
    /// running the queries and shaping results happen outside this class.
    /// </summary>
    public class PurchaseReturnRegisterBillDataWithBatch : DayRegisterBase
    {
        /// <summary>
        /// Passes the report type to DayRegisterBase unchanged, then sets the batch flag on the
        /// inherited state.
        /// </summary>
        public PurchaseReturnRegisterBillDataWithBatch(eMainReportType mainreport)
            : base(mainreport)
        {
            // Set after the base constructor has finished, so the base constructor sees the flag's
            // earlier value, and everything that runs later sees true.
            _forBatch = true;
        }
        /// <summary>
        /// Replaces both builders with new, empty ones, so a repeated call does not stack columns
        /// or joins on earlier ones. After that it fills the head query first and the item subquery
        /// second.
        /// </summary>
        protected override void initialize()
        {
            // Head columns are collected one per line and later split on line breaks. Subquery
            // columns are collected with '>' separators, because some of them span several
            // appended fragments.
            StringBuilder _selectColsDataHead = new StringBuilder();
            StringBuilder _selectColsDataSubQuery = new StringBuilder();
            // Fresh builders here mean nothing from an earlier run of initialize survives.
            _query = null; _query = new SelectQueryBuilder();
            _subquery = null; _subquery = new SelectQueryBuilder();


            //Data Head Select Columns
            _selectColsDataHead.AppendLine(" BILL.iDocNo ");
            // Each AppendLine adds one column followed by a line break. The leading tab or space
            // stays part of the column text after the split.
            _selectColsDataHead.AppendLine("	BILL.iShowID ");
            // DATEDIFF counts whole days from day zero, and DATEADD adds them back, which drops
            // the time of day. A value at 14:35 on a given day becomes midnight of that same day,
            // so rows group by date alone.
            _selectColsDataHead.AppendLine("	DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteDocDate ");
            // The bill's credit ledger is resolved to a name through the SL join below. The
            // party's debit ledger is resolved through the PA join.
            _selectColsDataHead.AppendLine("	BILL.iCRLedger ");
            _selectColsDataHead.AppendLine("	SL.vLedgerName AS vBillLedger ");
            _selectColsDataHead.AppendLine("	BILL.iDRLedgerID ");
            _selectColsDataHead.AppendLine("	PA.vLedgerName AS vPartyLedger ");
            // Comes from LedgerType joined through the party ledger PA, so it describes the party,
            // not the bill ledger.
            _selectColsDataHead.AppendLine(" LT.vTypeName AS vPTypeName");
            _selectColsDataHead.AppendLine(" LT.vLedgerNature AS vPLedgerNature");
            // NULLIF turns an empty name into NULL, then ISNULL turns NULL into 'N/A'. A blank
            // name, a NULL name and a missing group row from the left join all show as 'N/A'.
            _selectColsDataHead.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup ");
            _selectColsDataHead.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory ");
            _selectColsDataHead.AppendLine("	BILL.vRemarks ");
            _selectColsDataHead.AppendLine("	BILL.dTotalProductValue ");
            _selectColsDataHead.AppendLine("	BILL.dDiscountTotal ");
            _selectColsDataHead.AppendLine("	BILL.dTaxableTotal");
            _selectColsDataHead.AppendLine("	BILL.dTaxTotal ");
            _selectColsDataHead.AppendLine("	BILL.dTermTotal ");
            _selectColsDataHead.AppendLine("	BILL.dNetBalance ");
            // Bills with no stored user ID report 'ADMIN'.
            _selectColsDataHead.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            // Also becomes 'ADMIN' when the left join to Users finds no row for the bill's user
            // ID.
            _selectColsDataHead.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");
            _selectColsDataHead.AppendLine("	BILL.bolInclusiveTax ");
            _selectColsDataHead.AppendLine("	BILL.vFormType ");
            // Splits on both '\r' and '\n' and drops empty entries, so each CRLF pair leaves no
            // blank column. The result holds exactly one entry per AppendLine call above.
            string[] aryDataHeadCols = _selectColsDataHead.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // Data Head Columns.
            _query.SelectColumns(aryDataHeadCols);

            //Select Sub Query or Head Query From Table
            _query.SelectFromTable(" PurchaseReturnBill_VW AS BILL ");
            // Query Join
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "Users", "Us", "vUserID",
               Comparison.Equals, "BILL", "vUserID");
            // GLedger is joined twice under different aliases. SL matches the bill's credit ledger
            // and PA matches its debit (party) ledger. Both are left joins, so a bill whose ledger
            // ID has no GLedger row still appears, with NULL names.
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "GLedger", "SL", "iLedgerID",
                   Comparison.Equals, "BILL", "iCRLedger");
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "GLedger", "PA", "iLedgerID",
                Comparison.Equals, "BILL", "iDRLedgerID");
            // This join and the two group joins below match on columns of alias PA, which is
            // joined just above, so they only find rows when the party ledger was found.
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "LedgerType", "LT", "iLedgerTypeID",
                Comparison.Equals, "PA", "iLedgerTypeID");
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "PartyPGroup", "PPG", "iPartyPGroupID",
               Comparison.Equals, "PA", "iPartyPGroupID");
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "PartySGroup", "PSG", "iPartySGroupID",
                Comparison.Equals, "PA", "iPartySGroupID");
       

            //Data Sub Query Select Columns
            _selectColsDataSubQuery.AppendLine("BILL.iDocNo >");
            // Every subquery column ends with '>', which the split below uses as the separator.
            _selectColsDataSubQuery.AppendLine("BILL.iShowID >");
            _selectColsDataSubQuery.AppendLine("BILL.dTermTotal AS dBillTermTotal >");
            _selectColsDataSubQuery.AppendLine("BILL.dNetBalance AS dBillNetBalance >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.iSL >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.iItemCode >");
            _selectColsDataSubQuery.AppendLine("IT.vItemFullName >");
            _selectColsDataSubQuery.AppendLine("PU.vUnitName AS vPUnitName >");
            _selectColsDataSubQuery.AppendLine("SU.vUnitName AS vSUnitName >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dMRP >");
            _selectColsDataSubQuery.AppendLine("PG.iPGroupCode >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dMainQty >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.iUnitCode >");
            _selectColsDataSubQuery.AppendLine("U.vUnitName >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dMainQtyPU >");
            // Converts the purchase-unit quantity to the sales unit. With dMainQtyPU 24 and
            // dUnitConvFactor 12, dMainQtySU is 2.
            _selectColsDataSubQuery.AppendLine("(BILLITEMS.dMainQtyPU / IT.dUnitConvFactor) AS dMainQtySU  >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dRate >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dProductValue >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dDiscountTotal >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dTaxableValue >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dTaxTotal >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dNetTotal >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.vDescription >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.iAgentID >");
            // The agent join is a left join, so item rows with no matching agent ledger show
            // 'Agent Less'.
            _selectColsDataSubQuery.AppendLine("ISNULL(AG.vLedgerName,'Agent Less') AS vAgentName >");
            _selectColsDataSubQuery.AppendLine("PA.vLedgerName AS vPartyLedger >");
            _selectColsDataSubQuery.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup >");
            _selectColsDataSubQuery.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.iLocationID >");
            _selectColsDataSubQuery.AppendLine("LO.vLocationName >");
            // Same time-of-day truncation as the head query's dteDocDate, exposed under a
            // different alias.
            _selectColsDataSubQuery.AppendLine("DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteBillDocDate >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.iPurchaseCRLedgerID >");
            _selectColsDataSubQuery.AppendLine("BL.vLedgerName AS vBillLedger >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dDutyPerQty >");
            _selectColsDataSubQuery.AppendLine("BILLITEMS.dDutyTotal >");
            _selectColsDataSubQuery.AppendLine("PG.vPGroupName >");
            _selectColsDataSubQuery.AppendLine("SG.iSGroupCode >");
            _selectColsDataSubQuery.AppendLine("SG.vSGroupName >");
            _selectColsDataSubQuery.AppendLine("IB.iBatchID >");
            _selectColsDataSubQuery.AppendLine("IB.vBatchName >");
            _selectColsDataSubQuery.AppendLine("IB.dteDate AS dteEXPDate >");
            // dBatchMainQty and dThirdQty are passed through with their stored sign. The total
            // quantity and amount columns below are negated.
            _selectColsDataSubQuery.AppendLine("IBT.dMainQty AS dBatchMainQty >");
            // Multiplying by -1 flips the stored sign: a stored dTotalQtyPU of -5 reports as 5.
            _selectColsDataSubQuery.AppendLine("IBT.dTotalQtyPU *-1 AS dBatchTotalQtyPU >");
            // * and / apply left to right, so the negation happens before the division. A stored
            // -24 with factor 12 gives 24 / 12 = 2.
            _selectColsDataSubQuery.AppendLine("IBT.dTotalQtyPU *-1 / IT.dUnitConvFactor AS dBatchTotalQtySU >");
            _selectColsDataSubQuery.AppendLine("IBT.dThirdQty AS dThirdQty >");
            // Reports the stored batch amount with its sign flipped, separate from the recomputed
            // amount on the next line.
            _selectColsDataSubQuery.AppendLine("IBT.dAmount * -1 AS dBatchAmount >");
            // Recomputes the batch value from the negated quantity and the item row's rate. A
            // stored -5 at rate 10 gives 50. This can differ from dBatchAmount when the stored
            // amount was not quantity times rate.
            _selectColsDataSubQuery.AppendLine("(IBT.dTotalQtyPU *-1 ) * BILLITEMS.dRate AS dCalBatchAmount >");
            // Tax slot 1. Each correlated subquery finds the tax rows of this item row by document
            // number and item serial, then picks the row with ST.iSL = 1. TOP 1 keeps the result
            // to a single value. When the slot has no tax row, every column of the slot is NULL.
            _selectColsDataSubQuery.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            // Append adds no line break, so the fragments run together on one line. The leading
            // spaces in each fragment keep the SQL tokens apart. The column ends only at the next
            // '>'.
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 1) AS iTaxLedgerID1  >");
            // The ledger name goes through the same GLedger inner join, so a tax row whose ledger
            // is missing from GLedger gives NULL here as well as for the ledger ID.
            _selectColsDataSubQuery.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 1 ) AS vTaxLedger1 >");
            // The percent is read through the GLedger join too, so it is NULL when the tax row's
            // ledger is missing, even though the percent itself is stored on the tax row.
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 ST.dPercent");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 1) AS dTaxPercent1 >");
            // The type ID and type name use TaxTypes instead of GLedger. A tax row can therefore
            // have its ledger columns filled while these are NULL, or the other way round.
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 1 ) AS iTaxTypeID1 >");
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 1) AS vTaxType1 >");
            // The tax amount of slot 1, read from the same row as the percent.
            _selectColsDataSubQuery.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 1) AS dTaxAmount1 >");

            // Tax slot 2 repeats the six columns of slot 1 with ST.iSL = 2. Only serials 1, 2 and
            // 3 are read, so tax rows with any other serial do not appear in these columns.
            _selectColsDataSubQuery.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 2) AS iTaxLedgerID2  >");
            _selectColsDataSubQuery.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 2 ) AS vTaxLedger2 >");
            // Slot 2 percent, again filtered through GLedger like the slot 1 percent.
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 ST.dPercent");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 2) AS dTaxPercent2 >");
            // Slot 2 type ID, looked up through TaxTypes.
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 2) AS iTaxTypeID2 >");
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 2) AS vTaxType2 >");
            // Slot 2 amount, read from the same tax row as the slot 2 percent.
            _selectColsDataSubQuery.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 2) AS dTaxAmount2 >");
            // Tax slot 3, the last one read; same six columns with ST.iSL = 3.
            _selectColsDataSubQuery.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 3) AS iTaxLedgerID3  >");
            _selectColsDataSubQuery.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 3 ) AS vTaxLedger3 >");
            // Slot 3 percent, filtered through GLedger.
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 ST.dPercent");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 3) AS dTaxPercent3 >");
            // Slot 3 type ID and, next, type name, both through TaxTypes.
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 3 ) AS iTaxTypeID3 >");
            _selectColsDataSubQuery.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 3) AS vTaxType3 >");
            // Slot 3 amount. This is the last tax column; the user columns follow.
            _selectColsDataSubQuery.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            _selectColsDataSubQuery.Append("        FROM  PurchaseReturnTaxes AS ST INNER JOIN");
            _selectColsDataSubQuery.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            _selectColsDataSubQuery.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            _selectColsDataSubQuery.Append("                      AND ST.iSL = 3) AS dTaxAmount3 >");


            // Same 'ADMIN' fallbacks as the head query, so item rows and bill rows report the same
            // user values.
            _selectColsDataSubQuery.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID >");
            _selectColsDataSubQuery.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName >");

            // Trim removes the line break after the final '>', so no whitespace-only entry appears
            // at the end. RemoveEmptyEntries then drops the empty string after the last '>'.
            // Entries keep their leading line breaks and spaces. No column text may contain '>'
            // itself, or it would be cut in two here.
            string[] aryDataSubQueryCols = _selectColsDataSubQuery.ToString().Trim().Split(new char[] { '>' }, StringSplitOptions.RemoveEmptyEntries);

            // Data Sub Query Columns.
            _subquery.SelectColumns(aryDataSubQueryCols);



            //Select Sub Query From Table
            _subquery.SelectFromTable(" PurchaseReturnItems AS BILLITEMS ");
            // Query Join For SubQuery
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "Items", "IT", "iItemCode",
               Comparison.Equals, "BILLITEMS", "iItemCode");
            // Items, Units, PGroup and SGroup are inner joins. An item row whose item, unit or
            // item group has no matching row is left out of the result entirely.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "Units", "U", "iUnitCode",
                   Comparison.Equals, "BILLITEMS", "iUnitCode");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "PGroup", "PG", "iPGroupCode",
                   Comparison.Equals, "IT", "iPGroupCode");

            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "SGroup", "SG", "iSGroupCode",
                   Comparison.Equals, "IT", "iSGroupCode");
            // Inner join to the same bill view the head query reads. Only item rows whose document
            // appears in that view are returned, under the same BILL alias the columns use.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "PurchaseReturnBill_VW", "BILL", "iDocNO",
                   Comparison.Equals, "BILLITEMS", "iDocNO");
            // Location, agent and bill ledger are left joins, so a missing match leaves the name
            // NULL but keeps the row.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "Location", "LO", "iLocationID",
                 Comparison.Equals, "BILLITEMS", "iLocationID");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "GLedger", "AG", "iLedgerID",
                 Comparison.Equals, "BILLITEMS", "iAgentID");
            // BL resolves the item row's own credit ledger, reported as vBillLedger. This is a
            // different source from the head query's SL alias.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "GLedger", "BL", "iLedgerID",
                Comparison.Equals, "BILLITEMS", "iPurchaseCRLedgerID");
            // The party ledger PA comes from the bill header's debit ledger, and the two group
            // joins on this and the next line match on PA's columns.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "GLedger", "PA", "iLedgerID",
                 Comparison.Equals, "BILL", "iDRLedgerID"); _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "PartyPGroup", "PPG", "iPartyPGroupID",
               Comparison.Equals, "PA", "iPartyPGroupID");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "PartySGroup", "PSG", "iPartySGroupID",
                Comparison.Equals, "PA", "iPartySGroupID");
            // LedgerType is joined on the party ledger here too, as in the head query.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "LedgerType", "LT", "iLedgerTypeID",
                Comparison.Equals, "PA", "iLedgerTypeID");
            // Left join, so an unknown user ID still keeps the row and falls back to 'ADMIN'.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftJoin, "Users", "Us", "vUserID",
                Comparison.Equals, "BILL", "vUserID");

            // PU and SU join Units a second and third time, for the item's purchase unit and sales
            // unit. As inner joins, they drop items whose unit codes have no Units row.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "Units", "PU", "iUnitCode",
                Comparison.Equals, "IT", "iPUnitCode");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "Units", "SU", "iUnitCode",
                Comparison.Equals, "IT", "iSUnitCode");
         
            // Written as raw join text because it matches on two columns: document number and row
            // serial. Each item row pairs only with its own batch transactions. An item row with
            // three batch rows gives three output rows, and one with none is dropped.
            _subquery.AddJoin(" INNER JOIN ItemBatchTransaction AS IBT ON "
               + " IBT.iDocIDRef=BILLITEMS.iDocNO AND IBT.iDocRowSL=BILLITEMS.iSL");

            // Adds the batch name and expiry date for each batch transaction. Inner join, so a
            // transaction whose batch ID has no ItemsBatch row is dropped.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "ItemsBatch", "IB", "iBatchID",
                  Comparison.Equals, "IBT", "iBatchID");
        }
    }
}
