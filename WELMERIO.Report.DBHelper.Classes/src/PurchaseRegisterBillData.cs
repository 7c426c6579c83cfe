/*
 * Builds the two SQL SELECT definitions behind a purchase register report and declares the row
 * types that hold their results. PurchaseRegisterBillData overrides initialize to fill the
 * inherited _query and _subquery builders. _query yields one row per purchase bill from
 * PurchaseBill_VW. _subquery yields one row per bill item from PurchaseItems, joined back to its
 * bill, item, units, groups, ledgers, location and user. Each item row also carries up to three
 * tax slots, each read from PurchaseTaxes by correlated subqueries keyed on document, item serial
 * and tax serial. BillDTO and BillItemDTO are the header and item row shapes, and most of their
 * property names match the column aliases built here.
 */
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.ReportingBase;
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Shared;
using Dapper;
namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Defines only what the bill and item builders select and join; the class adds no filters,
    /// sorting or execution of its own.
    /// </summary>
    public class PurchaseRegisterBillData : DayRegisterBase
    {
        /// <summary>
        /// Passes the report type straight to DayRegisterBase; the class has no fields of its own
        /// to set up.
        /// </summary>
        public PurchaseRegisterBillData(ReportingBase.Classes.eMainReportType mainreport) : base(mainreport)
        {

        }

        /// <summary>
        /// Configures both inherited builders from scratch. New SelectQueryBuilder instances are
        /// assigned before any column or join is added, so a repeated call starts from new builders
        /// rather than adding to the ones it already filled.
        /// </summary>
        protected override void initialize()
        {
            // header gets one column expression per line, while subheader ends each expression
            // with '>' because several of its expressions span more than one line.
            StringBuilder header = new StringBuilder();
            StringBuilder subheader = new StringBuilder();

            this._query = null;
            this._query = new CodeEngine.SelectQueryBuilder();

            this._subquery = null;
            this._subquery = new CodeEngine.SelectQueryBuilder();

            header.AppendLine(" BILL.iDocNo ");
            header.AppendLine("	BILL.iShowID ");
            // DATEDIFF counts whole days from base date 0 and DATEADD adds them back, which drops
            // the time part; a bill stamped at 15:30 comes out at 00:00 of the same day, so rows
            // group by calendar day.
            header.AppendLine("	DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteDocDate ");
            header.AppendLine("	ISNULL(BILL.vRefNo,'') AS vRefNo ");
            header.AppendLine("	BILL.iCRLedgerID ");
            // SL is joined on BILL.iDRLedgerID, so vBillLedger is the name of the bill's debit
            // ledger, while PA below is joined on iCRLedgerID and gives the party ledger.
            header.AppendLine("	SL.vLedgerName AS vBillLedger ");
            header.AppendLine("	BILL.iDRLedgerID ");
            // LT, PPG and PSG are all joined through PA, so the type, nature, group and category
            // describe the party (credit) ledger, not the bill ledger.
            header.AppendLine(" LT.vTypeName AS vPTypeName");
            header.AppendLine(" LT.vLedgerNature AS vPLedgerNature"); //LedgerNature
            header.AppendLine("	PA.vLedgerName AS vPartyLedger ");
            // NULLIF turns an empty name into NULL so that an empty name and a missing left-join
            // match both show as 'N/A'.
            header.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup ");
            header.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory ");
            header.AppendLine("	BILL.vRemarks ");
            header.AppendLine("	BILL.dTotalProductValue ");
            header.AppendLine("	BILL.dDiscountTotal ");
            header.AppendLine("	BILL.dTaxableTotal");
            header.AppendLine("	BILL.dTaxTotal ");
            header.AppendLine("	BILL.dTermTotal ");
            header.AppendLine("	BILL.dNetBalance ");
            // vUserID falls back to 'ADMIN' when the bill has no user id; vUserName falls back
            // when the Users left join finds no matching user.
            header.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID ");
            header.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName ");
            header.AppendLine("	BILL.bolInclusiveTax ");
            header.AppendLine("	BILL.dteDueDate ");
            header.AppendLine("	BILL.vFormType ");

            // Splitting on CR and LF with RemoveEmptyEntries makes each AppendLine one column
            // entry, so a header expression must stay on a single line or it would be cut into two
            // entries.
            string[] headercols1 = header.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _query.SelectColumns(headercols1);
            // Every join here is a left join, so a bill whose user, ledgers, ledger type or party
            // groups are missing still appears, with those columns NULL or given the fallbacks
            // above.
            _query.SelectFromTable(" PurchaseBill_VW AS BILL ");
            _query.AddJoin(JoinType.LeftJoin, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            _query.AddJoin(JoinType.LeftJoin, "GLedger", "SL", "iLedgerID", Comparison.Equals, "BILL", "iDRLedgerID");
            _query.AddJoin(JoinType.LeftJoin, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iCRLedgerID");
            _query.AddJoin(JoinType.LeftJoin, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _query.AddJoin(JoinType.LeftJoin, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _query.AddJoin(JoinType.LeftJoin, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");

            // Each entry is closed by '>', the separator used by the split further down; the
            // columns themselves carry no commas.
            subheader.AppendLine(" BILL.iDocNo >");
            subheader.AppendLine(" ISNULL(BILL.vRefNo,'') AS vRefNo  > ");
            subheader.AppendLine("BILL.iShowID >");
            subheader.AppendLine("BILLITEMS.iSL >");
            subheader.AppendLine("BILLITEMS.iItemCode >");
            subheader.AppendLine("IT.vItemFullName >");
            subheader.AppendLine("PU.vUnitName AS vPUnitName >");
            subheader.AppendLine("SU.vUnitName AS vSUnitName >");
            subheader.AppendLine("BILLITEMS.dMRP >");
            subheader.AppendLine("PG.iPGroupCode >");
            subheader.AppendLine("BILLITEMS.dMainQty >");
            subheader.AppendLine("BILLITEMS.iUnitCode >");
            subheader.AppendLine("U.vUnitName >");
            subheader.AppendLine("BILLITEMS.dMainQtyPU >");
            // The adjustment quantity is given in the primary unit. It is used as is when it is
            // already in that unit, and otherwise multiplied by the item's conversion factor. For
            // example, dAdjQty 2 with dUnitConvFactor 12 gives dAdjQtyPU 24.
            subheader.AppendLine(" CASE WHEN BILLITEMS.iUnitCodeAdj=IT.iPUnitCode THEN BILLITEMS.dAdjQty ELSE BILLITEMS.dAdjQty*IT.dUnitConvFactor END AS dAdjQtyPU  >");
            // Converts the primary-unit quantity to the secondary unit by dividing by the item's
            // conversion factor; for example, dMainQtyPU 24 with dUnitConvFactor 12 gives
            // dMainQtySU 2.
            subheader.AppendLine("(BILLITEMS.dMainQtyPU / IT.dUnitConvFactor ) AS dMainQtySU >");
            // Divides product value by the primary-unit quantity and rounds to 2 places; 250 over
            // 12 gives 20.83. A zero quantity is replaced by 1 in the divisor, so the rate then
            // equals the product value rather than raising a divide-by-zero error.
            subheader.AppendLine("ROUND(BILLITEMS.dProductValue / CASE WHEN BILLITEMS.dMainQtyPU =0 THEN 1 ELSE BILLITEMS.dMainQtyPU END,2) AS dRatePU >");
            subheader.AppendLine("BILLITEMS.dRate >");
            subheader.AppendLine("BILLITEMS.dProductValue >");
            subheader.AppendLine("BILLITEMS.dDiscountTotal >");
            subheader.AppendLine("BILLITEMS.dTaxableValue >");
            subheader.AppendLine("BILLITEMS.dTaxTotal >");
            subheader.AppendLine("BILLITEMS.dNetTotal >");
            subheader.AppendLine("BILLITEMS.vDescription >");
            subheader.AppendLine("BILLITEMS.iAgentID >");
            // Items whose iAgentID matches no GLedger row, or is NULL, show 'Agent Less' instead
            // of NULL.
            subheader.AppendLine("ISNULL(AG.vLedgerName,'Agent Less') AS vAgentName >");
            subheader.AppendLine("PA.vLedgerName AS vPartyLedger >");
            subheader.AppendLine(" ISNULL(NULLIF(PPG.vPartyPGroupName, ''), 'N/A') AS vPartyGroup >");
            subheader.AppendLine(" ISNULL(NULLIF(PSG.vPartySGroupName, ''), 'N/A') AS vPartyCategory >");
            subheader.AppendLine("BILLITEMS.iLocationID >");
            subheader.AppendLine("LO.vLocationName >");
            subheader.AppendLine("BILLITEMS.iPurchaseDRLedgerID >");
            // BL is joined on the item's iPurchaseDRLedgerID, so here vBillLedger is the purchase
            // ledger of the item line, not the bill's debit ledger used by the header query.
            subheader.AppendLine("BL.vLedgerName AS vBillLedger >");
            // Same time-stripping as the header's dteDocDate, under the alias dteBillDocDate.
            subheader.AppendLine("DATEADD(D, 0, DATEDIFF(D, 0, BILL.dteDocDate)) AS dteBillDocDate >");
            subheader.AppendLine("BILLITEMS.dDutyPerQty >");
            subheader.AppendLine("BILLITEMS.dDutyTotal >");
            subheader.AppendLine("PG.vPGroupName >");
            subheader.AppendLine("SG.iSGroupCode >");
            subheader.AppendLine("SG.vSGroupName >");
            // Tax slot 1: each of its six columns is a separate correlated subquery over
            // PurchaseTaxes rows whose iDocNo and iItemSL match the current item and whose iSL is
            // 1. TOP 1 keeps a single value if several rows match, and no matching row yields NULL
            // for that column.
            subheader.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            // Append rather than AppendLine keeps the rest of the subquery inside the same entry;
            // only the trailing '>' ends it.
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 1) AS iTaxLedgerID1 >");
            subheader.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 1 ) AS vTaxLedger1  >");
            subheader.AppendLine("     (SELECT TOP 1 ST.dPercent");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 1) AS dTaxPercent1 >");
            // The tax type columns join TaxTypes instead of GLedger, so a tax row whose type has
            // no TaxTypes match gives NULL type columns while its ledger, percent and amount can
            // still be filled, and the reverse holds for a missing ledger.
            subheader.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 1) AS iTaxTypeID1 >");
            subheader.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 1) AS vTaxType1 >");
            subheader.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 1) AS dTaxAmount1 >");

            // Tax slot 2: the same six subqueries as slot 1, restricted to iSL = 2.
            subheader.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 2) AS iTaxLedgerID2 >");
            subheader.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 2 ) AS vTaxLedger2 >");
            subheader.AppendLine("     (SELECT TOP 1 ST.dPercent");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 2) AS dTaxPercent2 >");
            subheader.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 2) AS iTaxTypeID2 >");
            subheader.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 2) AS vTaxType2 >");
            subheader.AppendLine("      (SELECT  TOP 1 ST.dAmount");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 2) AS dTaxAmount2 >");

            // Tax slot 3: the same six subqueries, restricted to iSL = 3; tax rows with iSL above
            // 3 never reach the item row.
            subheader.AppendLine("    (SELECT TOP 1 ISNULL(SGL.iLedgerID,-1) ");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 3) AS iTaxLedgerID3 >");
            subheader.AppendLine("    (SELECT TOP 1 SGL.vLedgerName");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 3 ) AS vTaxLedger3  >");
            subheader.AppendLine("     (SELECT TOP 1 ST.dPercent");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 3) AS dTaxPercent3 >");
            subheader.AppendLine("     (SELECT TOP 1 ST.iTaxTypeID");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 3 ) AS iTaxTypeID3 >");
            subheader.AppendLine("     (SELECT TOP 1 STT.vTaxType");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                     TaxTypes AS STT ON ST.iTaxTypeID = STT.iTaxTypeID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 3) AS vTaxType3 >");
            subheader.AppendLine("   (SELECT  TOP 1 ST.dAmount");
            subheader.Append("        FROM  PurchaseTaxes AS ST INNER JOIN");
            subheader.Append("                      GLedger AS SGL ON ST.iLedgerID = SGL.iLedgerID ");
            subheader.Append("                      WHERE ST.iDocNo = BILLITEMS.iDocNo AND ST.iItemSL = BILLITEMS.iSL");
            subheader.Append("                      AND ST.iSL = 3) AS dTaxAmount3 >");
            // Same 'ADMIN' fallbacks as the header query, taken from the bill and its user.
            subheader.AppendLine("	ISNULL(BILL.vUserID,N'ADMIN') AS vUserID >");
            subheader.AppendLine("	ISNULL(Us.vUserName,N'ADMIN') AS vUserName >");

            // Trim removes the trailing line break so the string ends in '>', and
            // RemoveEmptyEntries drops the empty piece after it. Entries keep the line breaks and
            // spaces left by AppendLine as leading whitespace, which SQL ignores; " BILL.iDocNo
            // >\r\n ISNULL(...) AS vRefNo  >" splits into " BILL.iDocNo " and "\r\n ISNULL(...) AS
            // vRefNo  ".
            string[] newheadercols1 = subheader.ToString().Trim().Split(new char[] { '>' }, StringSplitOptions.RemoveEmptyEntries);

            _subquery.SelectColumns(newheadercols1);
            // Inner joins to Items, Units, PGroup, SGroup, PurchaseBill_VW and the item's primary
            // and secondary units drop any item row without a match in one of them. Left joins
            // keep rows whose location, agent, item ledger, party, party groups or user are
            // missing.
            _subquery.SelectFromTable(" PurchaseItems AS BILLITEMS ");
            _subquery.AddJoin(JoinType.InnerJoin, "Items", "IT", "iItemCode", Comparison.Equals, "BILLITEMS", "iItemCode");
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "U", "iUnitCode", Comparison.Equals, "BILLITEMS", "iUnitCode");
            _subquery.AddJoin(JoinType.InnerJoin, "PGroup", "PG", "iPGroupCode", Comparison.Equals, "IT", "iPGroupCode");
            _subquery.AddJoin(JoinType.InnerJoin, "SGroup", "SG", "iSGroupCode", Comparison.Equals, "IT", "iSGroupCode");
            // Each join refers only to aliases introduced earlier in the list: BILL comes before
            // PA and Us, PA before PPG, PSG and LT, and IT before PG, SG, PU and SU. Keep that
            // order when adding joins.
            _subquery.AddJoin(JoinType.InnerJoin, "PurchaseBill_VW", "BILL", "iDocNO", Comparison.Equals, "BILLITEMS", "iDocNO");
            _subquery.AddJoin(JoinType.LeftJoin, "Location", "LO", "iLocationID", Comparison.Equals, "BILLITEMS", "iLocationID");
            _subquery.AddJoin(JoinType.LeftJoin, "GLedger", "AG", "iLedgerID", Comparison.Equals, "BILLITEMS", "iAgentID");
            _subquery.AddJoin(JoinType.LeftJoin, "GLedger", "BL", "iLedgerID", Comparison.Equals, "BILLITEMS", "iPurchaseDRLedgerID");
            // The party is taken from the bill's credit ledger, as in the header query, so every
            // item row shows the same party, group and category as its bill.
            _subquery.AddJoin(JoinType.LeftJoin, "GLedger", "PA", "iLedgerID", Comparison.Equals, "BILL", "iCRLedgerID");
            _subquery.AddJoin(JoinType.LeftJoin, "PartyPGroup", "PPG", "iPartyPGroupID", Comparison.Equals, "PA", "iPartyPGroupID");
            _subquery.AddJoin(JoinType.LeftJoin, "PartySGroup", "PSG", "iPartySGroupID", Comparison.Equals, "PA", "iPartySGroupID");
            _subquery.AddJoin(JoinType.LeftJoin, "LedgerType", "LT", "iLedgerTypeID", Comparison.Equals, "PA", "iLedgerTypeID");
            _subquery.AddJoin(JoinType.LeftJoin, "Users", "Us", "vUserID", Comparison.Equals, "BILL", "vUserID");
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "PU", "iUnitCode", Comparison.Equals, "IT", "iPUnitCode");
            _subquery.AddJoin(JoinType.InnerJoin, "Units", "SU", "iUnitCode", Comparison.Equals, "IT", "iSUnitCode");
        }
    }

    /// <summary>
    /// Row shape for one bill from the header query. Apart from vGroup1 and vBillType, which that
    /// query does not select, its properties match the header column names and aliases, with
    /// amounts held as double.
    /// </summary>
    public class BillDTO
    {

        public int iDocNo { get; set; }
        public int iShowID { get; set; }
        public DateTime dteDocDate { get; set; }
        //vGroup1
        public string vGroup1 { get; set; }
        public string vBillType { get; set; }
        //vRefNo
        public string vRefNo { get; set; }
        //iCRLedgerID
        public int iCRLedgerID { get; set; }
        //vBillLedger
        public string vBillLedger { get; set; }
        //iDRLedgerID
        public int iDRLedgerID { get; set; }
        //vPartyLedger
        public string vPartyLedger { get; set; }
        //vPartyCategory
        public string vPartyCategory { get; set; }
        //vPartyGroup
        public string vPartyGroup { get; set; }
        //vRemarks
        public string vRemarks { get; set; }
        //dTotalProductValue
        public double dTotalProductValue { get; set; }
        //dDiscountTotal
        public double dDiscountTotal { get; set; }
        //dTaxableTotal
        public double dTaxableTotal { get; set; }
        //dTaxTotal
        public double dTaxTotal { get; set; }
        //dTermTotal
        public double dTermTotal { get; set; }
        //dNetBalance
        public double dNetBalance { get; set; }
        //vUserID
        public string vUserID { get; set; }
        //vUserName
        public string vUserName { get; set; }
        //vPTypeName (Purchase Type)
        public string vPTypeName { get; set; }
        //vPLedgerNature (Purchase Ledger)
        public string vPLedgerNature { get; set; }
        //bolInclusiveTax
        public bool bolInclusiveTax { get; set; }
        //dteDueDate
        public DateTime dteDueDate { get; set; }
        //vFormType
        public string vFormType { get; set; }

        /// <summary>
        /// Only vPTypeName, vPLedgerNature and vRefNo start as empty strings; other strings such as
        /// vRemarks start null, numbers start at 0 and dates at DateTime.MinValue.
        /// </summary>
        public BillDTO()
        {
            vPTypeName = "";
            vPLedgerNature = "";
            vRefNo = "";
        }
    }

    /// <summary>
    /// Row shape for one bill item from the item query. Most properties match that query's column
    /// names and aliases. Group1, vBillType, dBillTermTotal, dBillNetBalance and the batch fields
    /// are not among its columns.
    /// </summary>
    public class BillItemDTO
    {

        public int iDocNo { get; set; }
        //iShowID
        public int iShowID { get; set; }
        //dteBillDocDate
        public DateTime dteBillDocDate { get; set; }
        public string Group1 { get; set; }
        public double dBillTermTotal { get; set; }
        //dBillNetBalance
        public double dBillNetBalance { get; set; }
        //vBillType
        public string vBillType { get; set; }
        //vPartyLedger
        public string vPartyLedger { get; set; }
        //vPartyCategory
        public string vPartyCategory { get; set; }
        //vPartyGroup
        public string vPartyGroup { get; set; }

        //iSL
        public int iSL { get; set; }
        //iItemCode
        public int iItemCode { get; set; }
        //vItemFullName
        public string vItemFullName { get; set; }
        //dMRP
        public double dMRP { get; set; }
        //iPGroupCode
        public int iPGroupCode { get; set; }
        //dMainQty
        public double dMainQty { get; set; }
        //iUnitCode
        public int iUnitCode { get; set; }
        //vUnitName
        public string vUnitName { get; set; }
        //dAdjQtyPU
        public double dAdjQtyPU { get; set; }
        //dMainQtyPU
        public double dMainQtyPU { get; set; }
        //dMainQtySU
        public double dMainQtySU { get; set; }
        //dRatePU
        public double dRatePU { get; set; }
        //dRate
        public double dRate { get; set; }
        //dProductValue
        public double dProductValue { get; set; }
        //dDiscount
        public double dDiscountTotal { get; set; }
        //dTaxableValue
        public double dTaxableValue { get; set; }
        //dTaxTotal
        public double dTaxTotal { get; set; }
        //dNetTotal
        public double dNetTotal { get; set; }
        //vDescription
        public string vDescription { get; set; }
        //iAgentID
        public int iAgentID { get; set; }
        //vAgentName
        public string vAgentName { get; set; }
        //iLocationID
        public int iLocationID { get; set; }
       
        //vLocationName
        public string vLocationName { get; set; }

        //iSaleCRLedgerID
        public int iSaleCRLedgerID { get; set; }
        //vBillLedger
        public string vBillLedger { get; set; }

        //dDutyPerQty
        public double dDutyPerQty { get; set; }
        //dDutyTotal
        public double dDutyTotal { get; set; }
        //vPGroupName
        public string vPGroupName { get; set; }
        //iSGroupCode
        public int iSGroupCode { get; set; }
        //vSGroupName
        public string vSGroupName { get; set; }
        //vPUnitName
        public string vPUnitName { get; set; }
        //vSUnitName
        public string vSUnitName { get; set; }

        //vRefNo
        public string vRefNo { get; set; }
        //iTaxLedgerID1
        public int iTaxLedgerID1 { get; set; }
        //vTaxLedger1
        public string vTaxLedger1 { get; set; }
        //dTaxPercent1
        public double dTaxPercent1 { get; set; }
        //dTaxAmount1
        public double dTaxAmount1 { get; set; }
        //iTaxTypeID1
        public int iTaxTypeID1 { get; set; }
        //vTaxType1
        public string vTaxType1 { get; set; }
        //iTaxLedgerID2
        public int iTaxLedgerID2 { get; set; }
        //vTaxLedger2
        public string vTaxLedger2 { get; set; }
        //dTaxPercent2
        public double dTaxPercent2 { get; set; }
        //dTaxAmount2
        public double dTaxAmount2 { get; set; }
        //iTaxTypeID2
        public int iTaxTypeID2 { get; set; }
        //vTaxType2
        public string vTaxType2 { get; set; }
        //iTaxLedgerID3
        public int iTaxLedgerID3 { get; set; }
        //vTaxLedger3
        public string vTaxLedger3 { get; set; }
        //dTaxPercent3
        public double dTaxPercent3 { get; set; }
        //dTaxAmount3
        public double dTaxAmount3 { get; set; }
        //iTaxTypeID3
        public int iTaxTypeID3 { get; set; }
        //vTaxType3
        public string vTaxType3 { get; set; }
        //Batch Wise Reports
        #region
        public int iBatchID { get; set; }
        /// <summary>
        /// Batch fields are not selected by the item query in initialize; vBatchName, dBatchMainQty
        /// and dBatchAmount get the constructor defaults, and the others keep their type defaults.
        /// </summary>
        public string vBatchName { get; set; }
        public DateTime dteEXPDate { get; set; }
        public double dBatchMainQty { get; set; }
        public double dBatchTotalQtyPU { get; set; }
        public double dBatchTotalQtySU { get; set; }
        public double dThirdQty { get; set; }
        public double dBatchAmount { get; set; }
        public double dCalBatchAmount { get; set; }
        #endregion
        /// <summary>
        /// Starts iLocationID and the three tax ledger ids at -1 and the location, unit, tax, batch
        /// and reference names at empty strings. Other ids such as iAgentID stay 0, and
        /// dBatchMainQty, dBatchAmount and dBillNetBalance are set to 0 explicitly.
        /// </summary>
        public BillItemDTO()
        {
            iLocationID = -1; vLocationName = ""; vPUnitName = ""; vSUnitName = ""; vTaxLedger1 = ""; vTaxLedger2 = ""; vTaxLedger3 = ""; vTaxType1 = "";
            vTaxType2 = ""; vTaxType3 = ""; iTaxLedgerID1 = -1; iTaxLedgerID2 = -1; iTaxLedgerID3 = -1; vBatchName = ""; vRefNo = "";
            dBatchMainQty = 0; dBatchAmount = 0; dBillNetBalance = 0;
        }
    }
}
