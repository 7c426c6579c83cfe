/*
 * Builds the SQL select definitions for a purchase register with batch detail: a bill-level main
 * query over PurchaseBill_VW and a line-level subquery over PurchaseItems. The constructor only
 * sets the batch flag after the base constructor has run. initialize replaces both _query and
 * _subquery with new SelectQueryBuilder objects, so each call starts with no columns or joins.
 * Column texts are first collected in StringBuilders and then split into the arrays passed to
 * SelectColumns: the main list is split on line breaks, the subquery list on '>'. Joins are added
 * in dependency order, because a join that reads from an alias (PA, IT, BILL, IBT) has to follow
 * the join that introduces that alias.
 */
using WELMERIO.Report.CodeEngine;
using Enums = WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.ReportingBase.Classes;

using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace WELMERIO.Report.DBHelper.Classes {
    /// <summary>
    /// Purchase register at bill level in the main query, with a line item subquery that carries
    /// batch rows.
    /// </summary>
    public class PurchaseRegisterBillDataWithBatch : DayRegisterBase {
        /// <summary>
        /// Hands the report type to DayRegisterBase unchanged; the batch flag is the only state
        /// this class adds.
        /// </summary>
        public PurchaseRegisterBillDataWithBatch(eMainReportType mainreport)
            : base(mainreport) {
            // Set after the base constructor runs, so the base code sees the batch flag only from
            // this point on.
            _forBatch = true;
        }
        /// <summary>
        /// Builds both queries from the ground up on every call. Because each builder is replaced,
        /// calling this method twice gives the same columns and joins, with no duplicates.
        /// </summary>
        protected override void initialize() {
            // Each AppendLine below adds exactly one main-query column. The split on line breaks
            // further down depends on this, so a column text must not contain a line break of its
            // own.
            var columnsString = new StringBuilder();
            // A new builder replaces whatever the field held, which discards columns and joins
            // left over from an earlier call.
            _query = null;
            _query = new SelectQueryBuilder();
            _subquery = null;
            // The subquery gets its own builder, so its columns and joins stay separate from the
            // bill-level query.
            _subquery = new SelectQueryBuilder();

            // The column texts carry no commas; each line becomes one array element, with its
            // leading spaces or tab kept as written.
            columnsString.AppendLine(" BILL.iDocNo ");
            columnsString.AppendLine("	BILL.iShowID ");
            // DATEADD over DATEDIFF from day zero drops the time of day, so bills on one date
            // group together; for example 14:35 on a day becomes midnight of that day.
            columnsString.AppendLine("	DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteDocDate ");
            columnsString.AppendLine("	BILL.vRefNo ");
            columnsString.AppendLine("	BILL.iCRLedgerID ");
            // SL is the GLedger row for the bill's debit ledger id, so vBillLedger here is the
            // debit ledger name. The party name below comes from the credit ledger id through PA.
            columnsString.AppendLine("	SL.vLedgerName AS vBillLedger ");
            columnsString.AppendLine("	BILL.iDRLedgerID ");
            // The type name and nature come from LT, which is keyed on the party ledger's
            // iLedgerTypeID. They describe the credit-side party ledger, not the bill ledger.
            columnsString.AppendLine(" LT.vTypeName AS vPTypeName");
            columnsString.AppendLine(" LT.vLedgerNature AS vPLedgerNature");
            columnsString.AppendLine("	PA.vLedgerName AS vPartyLedger ");
            // NULLIF turns an empty group name into NULL, so both empty and missing groups show as
            // N/A.
            columnsString.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup ");
            columnsString.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory ");
            columnsString.AppendLine("	BILL.vRemarks ");
            // The bill totals are read as stored in the view and are not recomputed from the item
            // lines.
            columnsString.AppendLine("	BILL.dTotalProductValue ");
            columnsString.AppendLine("	BILL.dDiscountTotal ");
            columnsString.AppendLine("	BILL.dTaxableTotal");
            columnsString.AppendLine("	BILL.dTaxTotal ");
            columnsString.AppendLine("	BILL.dTermTotal ");
            columnsString.AppendLine("	BILL.dNetBalance ");
            // A bill with no user id, or whose user row is missing, is shown as ADMIN.
            columnsString.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            // The name falls back to ADMIN whenever the Us lookup yields NULL. A bill with no user
            // id therefore shows ADMIN in both columns.
            columnsString.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");
            columnsString.AppendLine("	BILL.bolInclusiveTax ");
            columnsString.AppendLine("	BILL.dteDueDate ");
            columnsString.AppendLine("	BILL.vFormType ");

            // Splitting on both '\r' and '\n' with RemoveEmptyEntries removes the empty piece
            // between them in a "\r\n" line ending. For example, " BILL.iDocNo \r\n\tBILL.iShowID
            // \r\n" becomes " BILL.iDocNo " and "\tBILL.iShowID ". The surrounding whitespace is
            // not trimmed.
            string[] selectStringArr = columnsString.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _query.SelectColumns(selectStringArr);
            // Every BILL-prefixed column above refers to this alias, so renaming it means renaming
            // it in the column texts as well.
            _query.SelectFromTable(" PurchaseBill_VW AS BILL ");
            _query.AddJoin(Enums.JoinType.AnyJoin, "Users", "Us", "vUserID", Enums.Comparison.Equal, "BILL", "vUserID");
            // GLedger is joined twice, as SL for the debit side and PA for the credit side. The
            // separate aliases keep the two lookups apart, and each column text picks one of them.
            _query.AddJoin(Enums.JoinType.AnyJoin, "GLedger", "SL", "iLedgerID", Enums.Comparison.Equal, "BILL", "iDRLedgerID");
            _query.AddJoin(Enums.JoinType.AnyJoin, "GLedger", "PA", "iLedgerID", Enums.Comparison.Equal, "BILL", "iCRLedgerID");

            // LedgerType and the party groups hang off the PA alias, so they must be joined after
            // PA.
            _query.AddJoin(Enums.JoinType.AnyJoin, "LedgerType", "LT", "iLedgerTypeID", Enums.Comparison.Equal, "PA", "iLedgerTypeID");
            _query.AddJoin(Enums.JoinType.AnyJoin, "PartyPGroup", "PPG", "iPartyPGroupID", Enums.Comparison.Equal, "PA", "iPartyPGroupID");
            _query.AddJoin(Enums.JoinType.AnyJoin, "PartySGroup", "PSG", "iPartySGroupID", Enums.Comparison.Equal, "PA", "iPartySGroupID");

            // The subquery columns are separated by '>' and not by line breaks, because the tax
            // subselects span several Append calls on one logical column; a stray '>' inside a
            // column would split it.
            var subQueryColumsString = new StringBuilder();
            // Every subquery column ends with '>'. The line break that AppendLine writes after it
            // therefore ends up at the start of the next piece, where SQL treats it as plain
            // whitespace.
            subQueryColumsString.AppendLine(" BILL.iDocNo >");
            subQueryColumsString.AppendLine("BILL.iShowID >");
            subQueryColumsString.AppendLine("BILL.dTermTotal AS dBillTermTotal >");
            subQueryColumsString.AppendLine("BILL.dNetBalance AS dBillNetBalance >");
            // iSL is the row number of an item line within its bill. The batch join and each tax
            // subselect match on it together with the document number.
            subQueryColumsString.AppendLine("BILLITEMS.iSL >");
            subQueryColumsString.AppendLine("BILLITEMS.iItemCode >");
            subQueryColumsString.AppendLine("IT.vItemFullName >");
            subQueryColumsString.AppendLine("PU.vUnitName AS vPUnitName >");
            subQueryColumsString.AppendLine("SU.vUnitName AS vSUnitName >");
            subQueryColumsString.AppendLine("BILLITEMS.dMRP >");
            subQueryColumsString.AppendLine("PG.iPGroupCode >");
            subQueryColumsString.AppendLine("BILLITEMS.dMainQty >");
            subQueryColumsString.AppendLine("BILLITEMS.iUnitCode >");
            subQueryColumsString.AppendLine("U.vUnitName >");
            subQueryColumsString.AppendLine("BILLITEMS.dMainQtyPU >");
            // Derived secondary unit quantity: for 24 primary units with a conversion factor of 12
            // this gives 2; a factor of zero makes SQL Server raise a divide error.
            subQueryColumsString.AppendLine("(BILLITEMS.dMainQtyPU / IT.dUnitConvFactor ) AS dMainQtySU >");
            subQueryColumsString.AppendLine("BILLITEMS.dRate >");
            subQueryColumsString.AppendLine("BILLITEMS.dProductValue >");
            subQueryColumsString.AppendLine("BILLITEMS.dDiscountTotal >");
            subQueryColumsString.AppendLine("BILLITEMS.dTaxableValue >");
            subQueryColumsString.AppendLine("BILLITEMS.dTaxTotal >");
            subQueryColumsString.AppendLine("BILLITEMS.dNetTotal >");
            subQueryColumsString.AppendLine("BILLITEMS.vDescription >");

            // When a line has no agent ledger name, the ISNULL below shows 'Agent Less' instead of
            // NULL.
            subQueryColumsString.AppendLine("BILLITEMS.iAgentID >");
            subQueryColumsString.AppendLine("ISNULL(AG.vLedgerName,'Agent Less') AS vAgentName >");
            // In the subquery, PA is reached through the BILL join, so the party columns repeat
            // the bill's party on every item row.
            subQueryColumsString.AppendLine("PA.vLedgerName AS vPartyLedger >");
            subQueryColumsString.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup >");
            subQueryColumsString.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory >");
            subQueryColumsString.AppendLine("BILLITEMS.iLocationID >");
            subQueryColumsString.AppendLine("LO.vLocationName >");
            // Here vBillLedger comes from the item line's own purchase ledger through BL. In the
            // main query it comes from the bill's debit ledger, so the two columns with the same
            // name can differ.
            subQueryColumsString.AppendLine("BILLITEMS.iPurchaseDRLedgerID >");
            subQueryColumsString.AppendLine("BL.vLedgerName AS vBillLedger >");

            // This uses the same day truncation as the main query but the alias dteBillDocDate.
            // Code that reads the subquery rows has to use this name.
            subQueryColumsString.AppendLine("DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteBillDocDate >");
            subQueryColumsString.AppendLine("BILLITEMS.dDutyPerQty >");
            subQueryColumsString.AppendLine("BILLITEMS.dDutyTotal >");
            subQueryColumsString.AppendLine("PG.vPGroupName >");
            // Both the sub-group and the product group come from the item master through IT, not
            // from the purchase line.
            subQueryColumsString.AppendLine("SG.iSGroupCode >");
            subQueryColumsString.AppendLine("SG.vSGroupName >");
          


            // The batch master gives the batch name and id. Its dteDate column is exposed as
            // dteEXPDate.
            subQueryColumsString.AppendLine("IB.vBatchName >");
            subQueryColumsString.AppendLine("IB.iBatchID >");
            subQueryColumsString.AppendLine("IB.dteDate AS dteEXPDate >");


            // The quantities and amount come from the batch transaction row. All item-level
            // columns such as dNetTotal repeat on each batch row, so an item split over two
            // batches appears twice with the same line totals.
            subQueryColumsString.AppendLine("IBT.dMainQty AS dBatchMainQty > ");
            subQueryColumsString.AppendLine("IBT.dTotalQtyPU  AS dBatchTotalQtyPU >");
            // The batch secondary quantity uses the same conversion as the line: 36 primary units
            // with a factor of 12 give 3. A factor of zero fails here too.
            subQueryColumsString.AppendLine("IBT.dTotalQtyPU / IT.dUnitConvFactor AS dBatchTotalQtySU >");
            subQueryColumsString.AppendLine("IBT.dThirdQty AS dThirdQty >");
            subQueryColumsString.AppendLine("IBT.dAmount  AS dBatchAmount >");
            // Batch amount worked out from the batch quantity and the line rate, beside the stored
            // dBatchAmount; for 5 units at a rate of 10 it gives 50.
            subQueryColumsString.AppendLine("(IBT.dTotalQtyPU) * BILLITEMS.dRate AS dCalBatchAmount >");
            #region TaxDetails

            // Tax slots 1 to 3 are each read as separate TOP 1 subselects keyed on document, item
            // row and tax row iSL; a line with no tax in a slot gives NULL for every column of
            // that slot.
            subQueryColumsString.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            // The FROM, ON and WHERE pieces are added with Append, so they join one another
            // without line breaks. The leading spaces in each piece are what keep "JOIN" apart
            // from "GLedger" and "iSL" apart from "AND".
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            // Matching on both iDocNo and iItemSL ties each tax row to one item line. ST.iSL then
            // picks the slot within that line.
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            // The '>' after the alias closes the whole multi-piece subselect as one column for the
            // split.
            subQueryColumsString.Append("                      AND ST.iSL = 1) AS iTaxLedgerID1 >");
            // The ledger name for slot 1 comes from its own subselect with the same key, not from
            // the ledger id column above.
            subQueryColumsString.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 1 ) AS vTaxLedger1  >");

            // The percent is read through the GLedger join, so a tax row whose ledger is missing
            // gives NULL here even though the row has a percent.
            subQueryColumsString.AppendLine("     (SELECT TOP 1 ST.dPercent");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 1) AS dTaxPercent1 >");
            // Type id and type name join TaxTypes, while ledger, percent and amount join GLedger,
            // so a tax row missing from one of those tables drops out of only the columns that use
            // it.
            subQueryColumsString.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 1) AS iTaxTypeID1 >");
            subQueryColumsString.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 1) AS vTaxType1 >");
            // If several tax rows share the same document, item row and iSL, TOP 1 with no ORDER
            // BY returns whichever row SQL Server reads first.
            subQueryColumsString.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 1) AS dTaxAmount1 >");

            // Slot 2 repeats the shape of slot 1 exactly, and only the iSL filter and the alias
            // suffixes change. A change to one slot has to be copied to the others.
            subQueryColumsString.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 2) AS iTaxLedgerID2 >");
            subQueryColumsString.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 2 ) AS vTaxLedger2 >");

            // This is the slot 2 percent, with the same GLedger dependency as slot 1.
            subQueryColumsString.AppendLine("     (SELECT TOP 1 ST.dPercent");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 2) AS dTaxPercent2 >");
            subQueryColumsString.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 2) AS iTaxTypeID2 >");
            subQueryColumsString.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 2) AS vTaxType2 >");
            subQueryColumsString.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 2) AS dTaxAmount2 >");

            // Slot 3 is the last slot. A tax row with iSL 4 or higher on a line gets no column in
            // this subquery.
            subQueryColumsString.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 3) AS iTaxLedgerID3 >");
            subQueryColumsString.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 3 ) AS vTaxLedger3  >");

            subQueryColumsString.AppendLine("     (SELECT TOP 1 ST.dPercent");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 3) AS dTaxPercent3 >");
            subQueryColumsString.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 3 ) AS iTaxTypeID3 >");
            subQueryColumsString.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 3) AS vTaxType3 >");
            // With three slots of five subselects each, every item row runs fifteen correlated
            // lookups against PurchaseTaxes.
            subQueryColumsString.AppendLine("   (SELECT  TOP 1 ST.dAmount");
            subQueryColumsString.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subQueryColumsString.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subQueryColumsString.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subQueryColumsString.Append("                      AND ST.iSL = 3) AS dTaxAmount3 >");
            #endregion

            // The user fallback matches the main query, so bill rows and item rows show the same
            // user text.
            subQueryColumsString.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID >");
            subQueryColumsString.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName >");

            // Trim removes the final line break so the last piece is not whitespace; the split by
            // '>' keeps the line breaks inside each column text.
            string[] subSelectStringArr = subQueryColumsString.ToString().Trim().Split(new char[] { '>' }, StringSplitOptions.RemoveEmptyEntries);
            // The pieces are passed as they are; each one after the first still starts with the
            // line break left from the previous AppendLine.
            _subquery.SelectColumns(subSelectStringArr);

            // Before the batch join, this gives one row per purchase item line. The inner joins
            // below can only remove rows from it or, for batches, multiply them.
            _subquery.SelectFromTable(" PurchaseItems AS BILLITEMS ");


            // Items is an inner join, so a line whose item code has no Items row is dropped. IT
            // also has to be joined before PG, SG, PU and SU, which read from it.
            _subquery.AddJoin(Enums.JoinType.InnerJoin, "Items", "IT", "iItemCode", Enums.Comparison.Equal, "BILLITEMS", "iItemCode");
            // U is the unit recorded on the purchase line. PU and SU further down are the item
            // master's primary and secondary units, which makes three separate Units aliases.
            _subquery.AddJoin(Enums.JoinType.InnerJoin, "Units", "U", "iUnitCode", Enums.Comparison.Equal, "BILLITEMS", "iUnitCode");
            // The product and sub-group joins are inner joins, so an item with no matching group
            // row drops out of the subquery.
            _subquery.AddJoin(Enums.JoinType.InnerJoin, "PGroup", "PG", "iPGroupCode", Enums.Comparison.Equal, "IT", "iPGroupCode");
            _subquery.AddJoin(Enums.JoinType.InnerJoin, "SGroup", "SG", "iSGroupCode", Enums.Comparison.Equal, "IT", "iSGroupCode");
            // The bill view is an inner join here, so items whose bill is absent from
            // PurchaseBill_VW are left out of the subquery.
            _subquery.AddJoin(Enums.JoinType.InnerJoin, "PurchaseBill_VW", "BILL", "iDocNO", Enums.Comparison.Equal, "BILLITEMS", "iDocNO");
            // The location, agent and purchase-ledger lookups all key on columns of the item line,
            // not of the bill.
            _subquery.AddJoin(Enums.JoinType.AnyJoin, "Location", "LO", "iLocationID", Enums.Comparison.Equal, "BILLITEMS", "iLocationID");
            _subquery.AddJoin(Enums.JoinType.AnyJoin, "GLedger", "AG", "iLedgerID", Enums.Comparison.Equal, "BILLITEMS", "iAgentID");
            _subquery.AddJoin(Enums.JoinType.AnyJoin, "GLedger", "BL", "iLedgerID", Enums.Comparison.Equal, "BILLITEMS", "iPurchaseDRLedgerID");
            // PA is joined from BILL, so this join has to come after the BILL join.
            _subquery.AddJoin(Enums.JoinType.AnyJoin, "GLedger", "PA", "iLedgerID", Enums.Comparison.Equal, "BILL", "iCRLedgerID");
            // The party group joins read from PA, so they must stay after the PA join above.
            _subquery.AddJoin(Enums.JoinType.AnyJoin, "PartyPGroup", "PPG", "iPartyPGroupID", Enums.Comparison.Equal, "PA", "iPartyPGroupID");
            _subquery.AddJoin(Enums.JoinType.AnyJoin, "PartySGroup", "PSG", "iPartySGroupID", Enums.Comparison.Equal, "PA", "iPartySGroupID");

            _subquery.AddJoin(Enums.JoinType.AnyJoin, "LedgerType", "LT", "iLedgerTypeID", Enums.Comparison.Equal, "PA", "iLedgerTypeID");
            // Us is keyed on the bill's vUserID, so it depends on the BILL join being in place
            // before it.
            _subquery.AddJoin(Enums.JoinType.AnyJoin, "Users", "Us", "vUserID", Enums.Comparison.Equal, "BILL", "vUserID");

            // The unit joins are inner joins, so an item without a matching primary or secondary
            // unit row drops out of the register.
            _subquery.AddJoin(Enums.JoinType.InnerJoin, "Units", "PU", "iUnitCode", Enums.Comparison.Equal, "IT", "iPUnitCode");
            _subquery.AddJoin(Enums.JoinType.InnerJoin, "Units", "SU", "iUnitCode", Enums.Comparison.Equal, "IT", "iSUnitCode");
            // Written as raw text because it matches on two columns, document and row number; an
            // item row with no batch transaction is left out, and one with several batches gives
            // one row per batch.
            _subquery.AddJoin(" INNER JOIN ItemBatchTransaction AS IBT ON  IBT.iDocIDRef=BILLITEMS.iDocNO AND IBT.iDocRowSL=BILLITEMS.iSL");
            // Joins the batch master to IBT, so it must follow the batch transaction join.
            _subquery.AddJoin(Enums.JoinType.InnerJoin, "ItemsBatch", "IB", "iBatchID", Enums.Comparison.Equal, "IBT", "iBatchID");
        }

    }
}
