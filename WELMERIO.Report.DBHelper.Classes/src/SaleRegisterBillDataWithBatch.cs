/*
 * Builds the SQL for a sales register in batch mode, made of two queries on fields of the shared
 * base class. `_query` reads one row per bill from `SaleBill_VW`, with party, ledger and user
 * details. `_subquery` reads one row per sold item and batch transaction, with item, unit, group,
 * location, agent, batch and up to three tax slots. `initialize` only sets up the column lists,
 * tables and joins; running the queries and combining their results is left to `DayRegisterBase`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.CodeEngine;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Batch-aware sales register query definition; the shared state it fills (`_query`,
    /// `_subquery`, `_forBatch`) lives in `DayRegisterBase`.
    /// </summary>
    public class SaleRegisterBillDataWithBatch : DayRegisterBase
    {
        /// <summary>
        /// Hands the report type to the base class unchanged and then switches the base into batch
        /// mode.
        /// </summary>
        public SaleRegisterBillDataWithBatch(eMainReportType mainreport)
            : base(mainreport)
        {
            // Set after the base constructor has run, so batch mode is on by the time any base
            // method reads `_forBatch`.
            _forBatch = true;
        }

        /// <summary>
        /// Rebuilds both query definitions. Columns go in first, then the source table, then the
        /// joins. A join whose ON clause names another alias is added after the join that brings
        /// that alias in, because SQL needs an alias in scope before it can be referenced.
        /// </summary>
        protected override void initialize()
        {
            // Header column list kept one field per line, because the lines are split apart into
            // separate columns later on.
            StringBuilder subselGroupFields = new StringBuilder();
            // Item column list. Each entry is one whole column expression, so entries may span
            // several lines.
            List<string> _queryfields = new List<string>();
            // Reused buffer for the multi-line tax subqueries. Its `Length` is set to zero before
            // each new subquery is written.
            StringBuilder StaticContent = new StringBuilder();
            // Holds the first two tax subqueries, which are built by string concatenation instead
            // of the buffer.
            string ContraParent = "";


            // New builders are created on each call, so columns and joins from an earlier call are
            // not carried over.
            _query = null;
            _query = new SelectQueryBuilder();
            _subquery = null;
            _subquery = new SelectQueryBuilder();

            // Bill header columns. There are no commas between the fields; each line becomes one
            // entry of the column array passed to `SelectColumns`.
            subselGroupFields.AppendLine(" BILL.iDocNo ");
            subselGroupFields.AppendLine("	BILL.iShowID ");
            // Removes the time of day by counting whole days from day zero and adding them back.
            // For example, a bill stamped at 14:35 comes out as midnight of the same day.
            subselGroupFields.AppendLine("	DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteDocDate ");
            subselGroupFields.AppendLine("	BILL.vRefNo ");
            subselGroupFields.AppendLine("	BILL.iCRLedgerID ");
            // `LT` is joined through the party ledger `PA`, so this is the party's ledger type,
            // not the type of the bill ledger `SL`.
            subselGroupFields.AppendLine(" LT.vTypeName AS vPTypeName");
            subselGroupFields.AppendLine(" LT.vLedgerNature AS vPLedgerNature");
            // `SL` is the ledger in `iCRLedgerID` and `PA` is the ledger in `iDRLedgerID`; both
            // are aliases of `GLedger`.
            subselGroupFields.AppendLine("	SL.vLedgerName AS vBillLedger ");
            subselGroupFields.AppendLine("	BILL.iDRLedgerID ");
            subselGroupFields.AppendLine("	PA.vLedgerName AS vPartyLedger ");
            // A NULL, empty or whitespace-only name becomes 'N/A'. For example, '  ' is trimmed to
            // '', `NULLIF` turns that into NULL, and `ISNULL` returns 'N/A'.
            subselGroupFields.AppendLine(" ISNULL(NULLIF(LTRIM(RTRIM(PPG.vPartyPGroupName)), ''), 'N/A') AS vPartyGroup ");
            subselGroupFields.AppendLine(" ISNULL(NULLIF(LTRIM(RTRIM(PSG.vPartySGroupName)), ''), 'N/A') AS vPartyCategory ");
            subselGroupFields.AppendLine("	BILL.vRemarks ");
            subselGroupFields.AppendLine("	BILL.dTotalProductValue ");
            subselGroupFields.AppendLine("	BILL.dDiscountTotal ");
            subselGroupFields.AppendLine("	BILL.dTaxableTotal");
            subselGroupFields.AppendLine("	BILL.dTaxTotal ");
            subselGroupFields.AppendLine("	BILL.dTermTotal ");
            subselGroupFields.AppendLine("	BILL.dNetBalance ");
            // When a bill has no user ID, the join on `Us` finds no match, so both the ID and the
            // name fall back to 'ADMIN'.
            subselGroupFields.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            subselGroupFields.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");
            subselGroupFields.AppendLine("	BILL.bolInclusiveTax ");
            subselGroupFields.AppendLine("	BILL.dteDueDate ");
            subselGroupFields.AppendLine("	BILL.vFormType ");

            // Splits on CR and LF and drops empty entries. This gives one column per `AppendLine`,
            // with its leading tab or space kept. Writing two fields on one line would therefore
            // merge them into a single entry.
            string[] _extSubQryFields = subselGroupFields.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _query.SelectColumns(_extSubQryFields);
            // The bill header comes from the `SaleBill_VW` view. Every join here is a left outer
            // join, so a bill is not dropped when a user, ledger or party group is missing.
            _query.SelectFromTable(" SaleBill_VW AS BILL ");
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "Users", "Us", "vUserID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILL", "vUserID");
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "GLedger", "SL", "iLedgerID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILL", "iCRLedgerID");
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "GLedger", "PA", "iLedgerID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILL", "iDRLedgerID");
            // Added after `PA` because its ON clause refers to `PA.iLedgerTypeID`; the same goes
            // for `PPG` and `PSG`.
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "LedgerType", "LT", "iLedgerTypeID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "PA", "iLedgerTypeID");
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "PartyPGroup", "PPG", "iPartyPGroupID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "PA", "iPartyPGroupID"); 
            _query.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "PartySGroup", "PSG", "iPartySGroupID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "PA", "iPartySGroupID"); 

            // Item-level columns. Header values that also appear at bill level are given
            // bill-prefixed aliases here, such as `dBillTermTotal` and `dteBillDocDate`.
            _queryfields.Add("BILL.iDocNo ");
            _queryfields.Add("BILL.iShowID ");
            _queryfields.Add("BILL.dTermTotal AS dBillTermTotal ");
            _queryfields.Add("BILL.dNetBalance AS dBillNetBalance ");
            _queryfields.Add("BILLITEMS.iSL ");
            _queryfields.Add("BILLITEMS.iItemCode ");
            _queryfields.Add("IT.vItemFullName ");
            _queryfields.Add("PU.vUnitName AS vPUnitName ");
            _queryfields.Add("SU.vUnitName AS vSUnitName ");
            _queryfields.Add("BILLITEMS.dMRP ");
            _queryfields.Add("PG.iPGroupCode ");
            _queryfields.Add("BILLITEMS.dMainQty ");
            _queryfields.Add("BILLITEMS.iUnitCode ");
            _queryfields.Add("U.vUnitName ");
            _queryfields.Add("BILLITEMS.dMainQtyPU ");
            // Turns the primary-unit quantity into secondary units. For example, 24 with a factor
            // of 12 gives 2. A factor of zero makes SQL Server raise a divide-by-zero error.
            _queryfields.Add("(BILLITEMS.dMainQtyPU / IT.dUnitConvFactor) AS dMainQtySU ");
            _queryfields.Add("BILLITEMS.dRate ");
            _queryfields.Add("BILLITEMS.dProductValue ");
            _queryfields.Add("BILLITEMS.dDiscountTotal ");
            _queryfields.Add("BILLITEMS.dTaxableValue ");
            _queryfields.Add("BILLITEMS.dTaxTotal ");
            _queryfields.Add("BILLITEMS.dNetTotal ");
            _queryfields.Add("BILLITEMS.vDescription ");
            _queryfields.Add("BILLITEMS.iAgentID ");
            // Items with no agent, or whose agent has no ledger row, show 'Agent Less'.
            _queryfields.Add("ISNULL(AG.vLedgerName,'Agent Less') AS vAgentName ");
            _queryfields.Add("BILLITEMS.iLocationID ");
            _queryfields.Add("LO.vLocationName ");
            _queryfields.Add("BILLITEMS.iSaleCRLedgerID ");
            // Unlike the header query, `vBillLedger` here comes from the item's own
            // `iSaleCRLedgerID` through `BL`, not from the bill's `iCRLedgerID`.
            _queryfields.Add("BL.vLedgerName AS vBillLedger ");
            _queryfields.Add("PA.vLedgerName AS vPartyLedger ");
            _queryfields.Add("ISNULL(NULLIF(LTRIM(RTRIM(PPG.vPartyPGroupName)), ''), 'N/A') AS vPartyGroup ");
            _queryfields.Add("ISNULL(NULLIF(LTRIM(RTRIM(PSG.vPartySGroupName)), ''), 'N/A') AS vPartyCategory ");
            _queryfields.Add("BILLITEMS.dDutyPerQty ");
            _queryfields.Add("BILLITEMS.dDutyTotal ");
            _queryfields.Add("DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteBillDocDate ");
            _queryfields.Add("PG.vPGroupName ");
            _queryfields.Add("PG.iPGroupCode ");
            _queryfields.Add("SG.iSGroupCode ");
            _queryfields.Add("SG.vSGroupName ");
            // Batch columns come from `IB` and `IBT`. There is one row per batch transaction, so
            // item amounts such as `dNetTotal` repeat on each batch row of the same item.
            _queryfields.Add("IB.iBatchID");
            _queryfields.Add("IB.vBatchName");
            _queryfields.Add("IB.dteDate AS dteEXPDate");
            _queryfields.Add("IBT.dMainQty AS dBatchMainQty");
            // Flips the sign of the batch quantity. For example, -5 becomes 5.
            _queryfields.Add("IBT.dTotalQtyPU *-1 AS dBatchTotalQtyPU");
            _queryfields.Add("IBT.dTotalQtyPU *-1 / IT.dUnitConvFactor AS dBatchTotalQtySU");
            _queryfields.Add("IBT.dThirdQty AS dThirdQty");
            _queryfields.Add("IBT.dAmount * -1 AS dBatchAmount");
            // Batch value worked out from the flipped quantity times the item rate, next to the
            // stored `dBatchAmount`. For example, a quantity of -5 at a rate of 20 gives 100.
            _queryfields.Add("(IBT.dTotalQtyPU *-1 ) * BILLITEMS.dRate AS dCalBatchAmount");

            // Tax slots 1 to 3 are read with correlated scalar subqueries on `SaleTaxes`, matched
            // on document and item row (`iItemSL = BILLITEMS.iSL`) and on slot number `ST.iSL`. If
            // there is no tax row for a slot, the subquery returns NULL. `TOP 1` keeps each
            // subquery to a single value.
            ContraParent = " (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ";
            ContraParent += " FROM  SaleTaxes AS ST INNER JOIN ";
            ContraParent += "                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ";
            ContraParent += "                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL ";
            ContraParent += "                      AND ST.iSL = 1 ) AS iTaxLedgerID1 ";
           
            _queryfields.Add(ContraParent);
            // Clears the buffer. It has not been written to yet, so nothing is lost at this point.
            StaticContent.Length = 0;
            // The pieces are joined with nothing between them, so each one starts with spaces. For
            // example, 'SGL.vLedgerName' followed by '        FROM' still leaves the two tokens
            // apart.
            ContraParent = "    (SELECT TOP 1 SGL.vLedgerName";
            ContraParent += "        FROM  SaleTaxes AS ST INNER JOIN";
            ContraParent += "                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ";
            ContraParent += "                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL";
            ContraParent += "                      AND ST.iSL = 1 ) AS vTaxLedger1 ";
            _queryfields.Add(ContraParent);
            StaticContent.Length = 0;
            // `Append` adds no line breaks here, unlike the later blocks. The leading spaces in
            // each piece are what keep the SQL tokens separate.
            StaticContent.Append("     (SELECT TOP 1 ST.dPercent");
            StaticContent.Append("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.Append("                      AND ST.iSL = 1) AS dTaxPercent1 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            // Multi-line text is fine in `_queryfields`, because this list is passed straight to
            // `SelectColumns` without the line split used for the header fields.
            StaticContent.AppendLine("      (SELECT  TOP 1 ST.iTaxTypeID");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 1) AS iTaxTypeID1 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            // The tax type name is looked up through `TaxTypes` on `iTaxTypeID`, so this value
            // depends on a matching tax type rather than on the tax ledger.
            StaticContent.AppendLine("      (SELECT  TOP 1 SGL.vTaxType ");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      TaxTypes AS SGL ON ST.iTaxTypeID = SGL.iTaxTypeID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 1) AS vTaxType1 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 1) AS dTaxAmount1 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            // Slot 2 repeats the six slot-1 subqueries, with only `ST.iSL = 2` and the column
            // suffix changed.
            StaticContent.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 2) AS iTaxLedgerID2 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 2 ) AS vTaxLedger2 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("     (SELECT TOP 1 ST.dPercent");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 2) AS dTaxPercent2 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("      (SELECT  TOP 1 ST.iTaxTypeID");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 2) AS iTaxTypeID2 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("      (SELECT  TOP 1 SGL.vTaxType ");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      TaxTypes AS SGL ON ST.iTaxTypeID = SGL.iTaxTypeID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 2) AS vTaxType2 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 2) AS dTaxAmount2 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            // Slot 3 follows the same pattern. Adding a fourth slot would mean adding six more
            // subqueries with a new suffix.
            StaticContent.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 3) AS iTaxLedgerID3  ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 3 ) AS vTaxLedger3 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("     (SELECT TOP 1 ST.dPercent");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 3) AS dTaxPercent3 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("      (SELECT  TOP 1 ST.iTaxTypeID");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 3) AS iTaxTypeID3 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("      (SELECT  TOP 1 SGL.vTaxType ");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      TaxTypes AS SGL ON ST.iTaxTypeID = SGL.iTaxTypeID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 3) AS vTaxType3 ");
            _queryfields.Add(StaticContent.ToString());
            StaticContent.Length = 0;
            StaticContent.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            StaticContent.AppendLine("        FROM  SaleTaxes AS ST INNER JOIN");
            StaticContent.AppendLine("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            StaticContent.AppendLine("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            StaticContent.AppendLine("                      AND ST.iSL = 3) AS dTaxAmount3 ");
            _queryfields.Add(StaticContent.ToString());
            // Same 'ADMIN' fallback as in the header query, so item rows and bill rows agree on
            // the user.
            _queryfields.Add("ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            _queryfields.Add("ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");

            // `_queryfields` is complete only at this point, so this call has to stay after every
            // `Add` above.
            _subquery.SelectColumns(_queryfields.ToArray());
            // `SaleItems` drives the query; every bill-level value reaches it through the join to
            // `BILL`.
            _subquery.SelectFromTable(" SaleItems AS BILLITEMS ");
            // These joins are inner joins, so an item row is dropped when its item, unit, product
            // group or sub-group is missing.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "Items", "IT", "iItemCode", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILLITEMS", "iItemCode");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "Units", "U", "iUnitCode", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILLITEMS", "iUnitCode");

            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "PGroup", "PG", "iPGroupCode", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "IT", "iPGroupCode");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "SGroup", "SG", "iSGroupCode", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "IT", "iSGroupCode");

            
            // The inner join to the bill view drops item rows that have no matching bill. It has
            // to come before the joins that reference `BILL`.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "SaleBill_VW", "BILL", "iDocNO", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILLITEMS", "iDocNO");
           
            // Location, agent and item bill ledger are optional, so these are left outer joins and
            // keep the item row when no match is found.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "Location", "LO", "iLocationID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILLITEMS", "iLocationID");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "GLedger", "AG", "iLedgerID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILLITEMS", "iAgentID");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "GLedger", "BL", "iLedgerID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILLITEMS", "iSaleCRLedgerID");
            // The party ledger is reached through the bill's `iDRLedgerID`, the same way as in the
            // header query.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "GLedger", "PA", "iLedgerID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILL", "iDRLedgerID");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "PartyPGroup", "PPG", "iPartyPGroupID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "PA", "iPartyPGroupID"); 
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "PartySGroup", "PSG", "iPartySGroupID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "PA", "iPartySGroupID"); 
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "LedgerType", "LT", "iLedgerTypeID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "PA", "iLedgerTypeID"); 
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.LeftOuterJoin, "Users", "Us", "vUserID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "BILL", "vUserID");

            // Primary and secondary units are both inner joins on `Units`, so items lacking either
            // unit code match are excluded. `IT` must already be joined.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "Units", "PU", "iUnitCode", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "IT", "iPUnitCode");
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "Units", "SU", "iUnitCode", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "IT", "iSUnitCode");

            // The condition matches on two columns, document and row, so it is passed as raw SQL
            // text instead of the single-column-pair overload used elsewhere. Because it is an
            // inner join, items without a batch transaction are excluded from this report.
            _subquery.AddJoin(" INNER JOIN ItemBatchTransaction AS IBT ON  IBT.iDocIDRef=BILLITEMS.iDocNO AND IBT.iDocRowSL=BILLITEMS.iSL");
            // Added after `IBT` because its ON clause uses `IBT.iBatchID`. Each batch transaction
            // must point to an existing batch, or the row is dropped.
            _subquery.AddJoin(WELMERIO.Report.CodeEngine.Enums.JoinType.InnerJoin, "ItemsBatch", "IB", "iBatchID", WELMERIO.Report.CodeEngine.Enums.Comparison.Equals, "IBT", "iBatchID");
            
        }


    }

}
