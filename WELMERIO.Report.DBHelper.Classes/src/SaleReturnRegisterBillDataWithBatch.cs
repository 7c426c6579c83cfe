/*
 * Builds the two SELECT statements for a sale return register broken down by batch. _query reads
 * one row per bill from SaleReturnBill_VW, with ledger, party group, category and user names.
 * _subquery reads item rows joined to their batch transactions, and fetches each row's three tax
 * slots through correlated subselects. Both column lists go to the builders as string arrays split
 * out of StringBuilder text: the first is split on line breaks, the second on '>'.
 */
using System;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.Dapper;
using System.Text;
using System.Linq;


namespace WELMERIO.Report.DBHelper.Classes
{
    public class SaleReturnRegisterBillDataWithBatch : DayRegisterBase
    {
        /// <summary>
        /// _forBatch is assigned after the base constructor returns, so any code inside the base
        /// constructor sees the field's earlier value, not true.
        /// </summary>
        public SaleReturnRegisterBillDataWithBatch(eMainReportType mainreport)
            : base(mainreport)
        {
            _forBatch = true;
        }

        protected override void initialize()
        {
            StringBuilder sbTemp1 = new StringBuilder();
            StringBuilder sbTemp2 = new StringBuilder();
            _query = null;
            _query = new SelectQueryBuilder();
            _subquery = null;
            _subquery = new SelectQueryBuilder();


            #region First Query

            // Each AppendLine adds one column. The text is later split on line breaks, so no
            // commas are written here and each column must fit on one line; leading spaces and
            // tabs stay in each entry.
            sbTemp1.AppendLine(" BILL.iDocNo ");
            sbTemp1.AppendLine("	BILL.iShowID ");
            // DATEDIFF counts whole days since day 0 and DATEADD adds them back, which drops the
            // time. For example, a bill stamped 14:35 comes out as 00:00 on the same day, so bills
            // from one day carry equal dates.
            sbTemp1.AppendLine("	DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteDocDate ");
            sbTemp1.AppendLine("	BILL.iCRLedgerID ");
            // SL is the ledger on the bill's debit side (iDRLedgerID) and PA the ledger on its
            // credit side (iCRLedgerID). Both come from GLedger under different aliases.
            sbTemp1.AppendLine("	SL.vLedgerName AS vBillLedger ");
            sbTemp1.AppendLine("	BILL.iDRLedgerID ");
            // The LT type name and nature, and the PPG and PSG group names, are all reached
            // through PA, so they describe the credit-side ledger rather than the bill ledger.
            sbTemp1.AppendLine(" LT.vTypeName AS vPTypeName");
            sbTemp1.AppendLine(" LT.vLedgerNature AS vPLedgerNature");
            sbTemp1.AppendLine("	PA.vLedgerName AS vPartyLedger ");
            // NULLIF turns an empty name into NULL and ISNULL turns NULL into 'N/A'. A missing
            // group and a blank group both read 'N/A', while any other name passes through
            // unchanged.
            sbTemp1.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup ");
            sbTemp1.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory ");
            sbTemp1.AppendLine("	BILL.vRemarks ");
            sbTemp1.AppendLine("	BILL.dTotalProductValue ");
            sbTemp1.AppendLine("	BILL.dDiscountTotal ");
            sbTemp1.AppendLine("	BILL.dTaxableTotal");
            sbTemp1.AppendLine("	BILL.dTaxTotal ");
            sbTemp1.AppendLine("	BILL.dTermTotal ");
            sbTemp1.AppendLine("	BILL.dNetBalance ");
            // A bill with a NULL user ID gets N'ADMIN', and a NULL user name also becomes
            // N'ADMIN'.
            sbTemp1.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            sbTemp1.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");
            sbTemp1.AppendLine("	BILL.bolInclusiveTax ");
            sbTemp1.AppendLine("	BILL.vFormType ");


            // Splitting on both \r and \n with RemoveEmptyEntries drops the empty piece between \r
            // and \n, so each AppendLine becomes exactly one array element.
            string[] arrColumns = sbTemp1.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _query.SelectColumns(arrColumns);
            _query.SelectFromTable(" SaleReturnBill_VW AS BILL ");
            _query.AddJoin(JoinType.LeftInnerJoin, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            _query.AddJoin(JoinType.LeftInnerJoin, "GLedger", "SL", "iLedgerID", Comparison.Equals, "BILL", "iDrLedgerID");
            _query.AddJoin(JoinType.LeftInnerJoin, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iCRLedgerID");
            // LT, PPG and PSG join on columns of alias PA, so they are added after the PA join; an
            // ON condition can only refer to tables joined before it.
            _query.AddJoin(JoinType.LeftInnerJoin, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _query.AddJoin(JoinType.LeftInnerJoin, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _query.AddJoin(JoinType.LeftInnerJoin, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");

            #endregion



            # region Second Query
            // Unlike the first list, each column here ends with '>' and the text is split on that
            // character. This is needed because the tax subselects below run over several Append
            // calls and line breaks yet must stay one column. Column text must therefore not
            // contain '>' itself: a condition such as x > 0 would be cut into two columns.
            sbTemp2.AppendLine(" BILL.iDocNo >");
            sbTemp2.AppendLine(" BILL.iShowID >");
            sbTemp2.AppendLine("BILL.dTermTotal AS dBillTermTotal >");
            sbTemp2.AppendLine("BILL.dNetBalance AS dBillNetBalance >");
            sbTemp2.AppendLine("BILLITEMS.iSL >");
            sbTemp2.AppendLine("BILLITEMS.iItemCode >");
            sbTemp2.AppendLine("IT.vItemFullName >");
            // Units is joined three times: U for the row's own iUnitCode, and PU and SU for the
            // item's iPUnitCode and iSUnitCode. The aliases keep the three vUnitName columns
            // apart.
            sbTemp2.AppendLine("PU.vUnitName AS vPUnitName >");
            sbTemp2.AppendLine("SU.vUnitName AS vSUnitName >");
            sbTemp2.AppendLine("BILLITEMS.dMRP >");
            sbTemp2.AppendLine("PG.iPGroupCode >");
            sbTemp2.AppendLine("BILLITEMS.dMainQty >");
            sbTemp2.AppendLine("BILLITEMS.iUnitCode >");
            sbTemp2.AppendLine("U.vUnitName >");
            sbTemp2.AppendLine("BILLITEMS.dMainQtyPU >");
            // Divides the row's quantity by the item's conversion factor: 24 with a factor of 12
            // gives 2. The factor must be non-zero for the division to succeed. dBatchTotalQtySU
            // below uses the same factor.
            sbTemp2.AppendLine("(BILLITEMS.dMainQtyPU / IT.dUnitConvFactor) AS dMainQtySU >");
            sbTemp2.AppendLine("BILLITEMS.dRate >");
            sbTemp2.AppendLine("BILLITEMS.dProductValue >");
            sbTemp2.AppendLine("BILLITEMS.dDiscountTotal >");
            sbTemp2.AppendLine("BILLITEMS.dTaxableValue >");
            sbTemp2.AppendLine("BILLITEMS.dTaxTotal >");
            sbTemp2.AppendLine("BILLITEMS.dNetTotal >");
            sbTemp2.AppendLine("BILLITEMS.vDescription >");
            sbTemp2.AppendLine("BILLITEMS.iAgentID >");
            sbTemp2.AppendLine("ISNULL(AG.vLedgerName,'Agent Less') AS vAgentName >");
            sbTemp2.AppendLine("PA.vLedgerName AS vPartyLedger >");
            sbTemp2.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup >");
            sbTemp2.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory >");
            sbTemp2.AppendLine("BILLITEMS.iLocationID >");
            sbTemp2.AppendLine("LO.vLocationName >");
            // BL is looked up from the row's own iSaleReturnDRLedgerID, so here vBillLedger can
            // differ per item. In the first list it comes from the bill's debit ledger.
            sbTemp2.AppendLine("BILLITEMS.iSaleReturnDRLedgerID >");
            sbTemp2.AppendLine("BL.vLedgerName AS vBillLedger >");
            sbTemp2.AppendLine("BILLITEMS.dDutyPerQty >");
            sbTemp2.AppendLine("BILLITEMS.dDutyTotal >");
            sbTemp2.AppendLine("DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteBillDocDate >");
            sbTemp2.AppendLine("PG.vPGroupName >");
            sbTemp2.AppendLine("SG.iSGroupCode >");
            sbTemp2.AppendLine("SG.vSGroupName >");
            // Batch columns come from IBT, the batch transaction for this item row, and from IB,
            // the batch it points to. dteEXPDate is IB's dteDate.
            sbTemp2.AppendLine("IB.iBatchID >");
            sbTemp2.AppendLine("IB.vBatchName >");
            sbTemp2.AppendLine("IB.dteDate AS dteEXPDate >");
            sbTemp2.AppendLine("IBT.dMainQty AS dBatchMainQty >");
            sbTemp2.AppendLine("IBT.dTotalQtyPU AS dBatchTotalQtyPU >");
            sbTemp2.AppendLine("IBT.dTotalQtyPU / IT.dUnitConvFactor AS dBatchTotalQtySU >");
            sbTemp2.AppendLine("IBT.dThirdQty AS dThirdQty >");
            sbTemp2.AppendLine("IBT.dAmount AS dBatchAmount >");
            // Recomputes a batch amount as batch quantity times the item rate, for example 10 ×
            // 5.5 = 55, and returns it alongside the stored dBatchAmount.
            sbTemp2.AppendLine("(IBT.dTotalQtyPU) * BILLITEMS.dRate AS dCalBatchAmount >");
            //taxledger1
            sbTemp2.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            // Each tax value is a correlated subselect on SaleReturnTaxes. It matches this
            // document (iDocNo) and item row (iItemSL), and ST.iSL picks slot 1, 2 or 3; TOP 1
            // keeps the result to a single value. When a row has no tax in a slot, the column is
            // NULL. Append adds no line break, so each fragment starts with spaces to keep words
            // apart.
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            // The '>' after the alias ends this column. Everything since the previous '>', across
            // all the Append calls, becomes one array element.
            sbTemp2.Append("                      AND ST.iSL = 1) AS iTaxLedgerID1 >");
            sbTemp2.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 1 ) AS vTaxLedger1 >");
            sbTemp2.AppendLine("     (SELECT TOP 1 ST.dPercent");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 1) AS dTaxPercent1 >");
            // Type ID and type name join TaxTypes on iTaxTypeID, while ledger, percent and amount
            // join GLedger on iLedgerID. So a tax row can return a type but a NULL percent if its
            // ledger is missing, or the reverse.
            sbTemp2.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 1 ) AS iTaxTypeID1 >");
            sbTemp2.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 1) AS vTaxType1 >");
            sbTemp2.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 1) AS dTaxAmount1 >");
            //taxledger2
            sbTemp2.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            // Slot 2 repeats slot 1's six subselects with ST.iSL = 2.
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 2) AS iTaxLedgerID2  >");
            sbTemp2.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 2 ) AS vTaxLedger2  >");
            sbTemp2.AppendLine("     (SELECT TOP 1 ST.dPercent");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 2) AS dTaxPercent2  >");
            sbTemp2.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 2 ) AS iTaxTypeID2 >");
            sbTemp2.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 2 ) AS vTaxType2 >");
            sbTemp2.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 2) AS dTaxAmount2 >");
            //taxledger3
            sbTemp2.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            // Slot 3 follows the same pattern with ST.iSL = 3. Taxes stored in any higher slot are
            // not read by this query.
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 3) AS iTaxLedgerID3 >");
            sbTemp2.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 3 ) AS vTaxLedger3 >");
            sbTemp2.AppendLine("     (SELECT TOP 1 ST.dPercent");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 3) AS dTaxPercent3 >");
            sbTemp2.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 3 ) AS iTaxTypeID3 >");
            sbTemp2.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 3 ) AS vTaxType3 >");
            sbTemp2.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            sbTemp2.Append("        FROM  SaleReturnTaxes AS ST INNER JOIN");
            sbTemp2.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            sbTemp2.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            sbTemp2.Append("                      AND ST.iSL = 3) AS dTaxAmount3 >");
            // User ID and name fall back to N'ADMIN' as in the first list.
            sbTemp2.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID >");
            sbTemp2.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName >");


            // Trim drops the final line break, and RemoveEmptyEntries drops the empty piece after
            // the last '>'. The line breaks inside each element stay in the SQL text as
            // whitespace.
            arrColumns = sbTemp2.ToString().Trim().Split(new char[] { '>' }, StringSplitOptions.RemoveEmptyEntries);
            _subquery.SelectColumns(arrColumns);
            _subquery.SelectFromTable(" SaleReturnItems AS BILLITEMS ");
            // The Items, Units, PGroup, SGroup and SaleReturnBill_VW joins use JoinType.InnerJoin.
            // BILL is joined here too because several columns and the PA join read from it.
            _subquery.AddJoin(JoinType.InnerJoin, "Items", "IT", "iItemCode", Comparison.Equals, "BILLITEMS", "iItemCode");
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "U", "iUnitCode", Comparison.Equals, "BILLITEMS", "iUnitCode");
            _subquery.AddJoin(JoinType.InnerJoin, "PGroup", "PG", "iPGroupCode", Comparison.Equals, "IT", "iPGroupCode");
            _subquery.AddJoin(JoinType.InnerJoin, "SGroup", "SG", "iSGroupCode", Comparison.Equals, "IT", "iSGroupCode");
            _subquery.AddJoin(JoinType.InnerJoin, "SaleReturnBill_VW", "BILL", "iDocNO", Comparison.Equals, "BILLITEMS", "iDocNO");
            _subquery.AddJoin(JoinType.LeftInnerJoin, "Location", "LO", "iLocationID", Comparison.Equals, "BILLITEMS", "iLocationID");
            _subquery.AddJoin(JoinType.LeftInnerJoin, "GLedger", "AG", "iLedgerID", Comparison.Equals, "BILLITEMS", "iAgentID");
            _subquery.AddJoin(JoinType.LeftInnerJoin, "GLedger", "BL", "iLedgerID", Comparison.Equals, "BILLITEMS", "iSaleReturnDRLedgerID");
            // PA is reached through BILL.iCRLedgerID, so the BILL join must come first, and LT,
            // PPG and PSG then follow PA.
            _subquery.AddJoin(JoinType.LeftInnerJoin, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iCRLedgerID");
            _subquery.AddJoin(JoinType.LeftInnerJoin, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _subquery.AddJoin(JoinType.LeftInnerJoin, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _subquery.AddJoin(JoinType.LeftInnerJoin, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");
            _subquery.AddJoin(JoinType.LeftInnerJoin, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "PU", "iUnitCode", Comparison.Equals, "IT", "iPUnitCode");
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "SU", "iUnitCode", Comparison.Equals, "IT", "iSUnitCode");
            // Written as raw SQL because it matches on two columns: IBT's document and row serial
            // must equal the item row's iDocNO and iSL. Because it is an INNER JOIN, an item row
            // without batch transactions is left out. A row spread over two batches yields two
            // result rows, each repeating that row's item values such as dNetTotal.
            _subquery.AddJoin(" INNER JOIN ItemBatchTransaction AS IBT ON  IBT.iDocIDRef=BILLITEMS.iDocNO AND IBT.iDocRowSL=BILLITEMS.iSL");
            // IB joins on IBT.iBatchID, so it must come after the IBT join above.
            _subquery.AddJoin(JoinType.InnerJoin, "ItemsBatch", "IB", "iBatchID", Comparison.Equals, "IBT", "iBatchID");

            #endregion

            
        }
    }
}
