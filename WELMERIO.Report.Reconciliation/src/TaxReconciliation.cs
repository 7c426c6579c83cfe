/*
 * Finds purchase or sales tax lines whose tax ledger, tax type or percentage disagree with what
 * the user chose, or that carry no tax although a GST rule gives a rate. The handler sets the date
 * range and the chosen ids and percentage, then calls Process. Process runs one SQL query over the
 * tax rows of the range and maps them to TaxReconciliationDTO objects. It then filters them in
 * memory according to the sub-report type and turns each hit into a TaxReconciliationReport with a
 * text description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using System.Windows.Forms;
using WELMERIO.Report.ReportCtrls;

namespace WELMERIO.Report.Reconciliation.Classes
{
    /// <summary>
    /// Uses GetInitializedObject and GetSingleValue from FastQueryBase for its database reads.
    /// </summary>
    class TaxReconciliation : FastQueryBase
    {
        public DateTime FromDate { get; set; }
        public DateTime UptoDate { get; set; }
        DBH _dbh;
        /// <summary>
        /// The chosen ledger id, tax type id and percentage. Which of them matter depends on the
        /// sub-report type, and the others keep their defaults.
        /// </summary>
        public int TaxLedgerID { get; set; }
        public int TaxTypeID { get; set; }
        public double TaxPercentage { get; set; }
        /// <summary>
        /// The main type picks the purchase or sales tables; the sub type picks the check applied
        /// to the rows.
        /// </summary>
        eMainReportType _mainReportType;
        eReportType _eReportType;

        public TaxReconciliation(DBH dbh, eMainReportType eMainReportType, eReportType _eSubReportType)
        {
            _dbh = dbh;
            _eReportType = _eSubReportType;
            _mainReportType = eMainReportType;
        }


        /// <summary>
        /// Runs the query once, then applies only the check named by the sub-report type. An
        /// unrecognised sub type produces no matches. The result is never empty.
        /// </summary>
        public List<TaxReconciliationReport> Process()
        {

            // 1000 is only the starting capacity; the list grows past it.
            List<TaxReconciliationReport> ReportList = new List<TaxReconciliationReport>(1000);

            StringBuilder stb = new StringBuilder();

            String  validationquery = string.Empty;

            if (_mainReportType == eMainReportType.POST_REP_PURCHASE)
            {

                #region taxes

                stb.AppendLine(@"SELECT     PB.iShowID, ");
                stb.AppendLine(@"           PIT.iSL, ");
                stb.AppendLine(@"           PTAX.iDocNo, ");
                stb.AppendLine(@"           PB.dteDocDate, ");
                stb.AppendLine(@"           PTAX.dPercent AS dTaxPercent, ");
                stb.AppendLine(@"           PTAX.dAmount AS dTaxAmount, ");
                // The taxable amount comes from the item line, so every tax row of the same line
                // carries the same taxable value.
                stb.AppendLine(@"           PIT.dTaxableValue AS dTaxableAmount, ");
                stb.AppendLine(@"           GL.vLedgerName AS vTaxLedgerName, ");
                stb.AppendLine(@"           PTAX.vBasedOn, ");
                stb.AppendLine(@"           PTAX.iTaxTypeID, ");
                stb.AppendLine(@"           TT.vTaxType, ");
                stb.AppendLine(@"           IT.iItemCode, ");
                // Both rule lookups match the item's HSN code with the latest dteRuleStart on or
                // before the document date. When no rule matches, the code comes back as '' and the
                // percentage as -1.
                stb.AppendLine(@"           ISNULL((SELECT TOP 1 vHSNCode from GSTTaxRule AS GST WHERE GST.dteRuleStart <= PB.dteDocDate AND IT.vHSNCode= GST.VHSNCode ORDER BY GST.dteRuleStart DESC),'') AS vTAXHSNCode, ");
                // Among rules starting on the same date, the highest percentage is taken.
                stb.AppendLine(@"           ISNULL((SELECT TOP 1 dTaxPercent from GSTTaxRule AS GST WHERE GST.dteRuleStart <= PB.dteDocDate AND IT.vHSNCode= GST.VHSNCode ORDER BY GST.dteRuleStart DESC, dTaxPercent DESC) ,-1) AS dTAXHSNPercentage,");
                stb.AppendLine(@"           GL.iLedgerID AS iTaxLedgerID  ");
                // The join starts from the tax rows, so each tax line of a document yields one
                // row. The outer joins keep it when ledger, type, item line or item is missing. A
                // tax row without a bill is dropped by the WHERE test on dteDocDate, since a null
                // date fails both comparisons.
                stb.AppendLine(@" FROM         PurchaseTaxes AS PTAX LEFT OUTER JOIN ");
                stb.AppendLine(@"                      PurchaseBill AS PB ON PTAX.iDocNo = PB.iDocNo LEFT OUTER JOIN ");
                stb.AppendLine(@"                      GLedger AS GL ON PTAX.iLedgerID = GL.iLedgerID LEFT OUTER JOIN ");
                stb.AppendLine(@"                      TaxTypes AS TT ON PTAX.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN ");
                stb.AppendLine(@"                      PurchaseItems AS PIT ON PTAX.iDocNo = PIT.iDocNo AND PTAX.iItemSL=PIT.iSL LEFT OUTER JOIN ");
                stb.AppendLine(@"                      Items AS IT ON PIT.iItemCode = IT.iItemCode ");
                // Both ends of the range are inclusive; the handler passes the day after Upto, so
                // the documents of the whole Upto day, saved with their time, are taken.
                stb.AppendLine(@" WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
                #endregion


            }

            else if (_mainReportType == eMainReportType.POST_REP_SALES)
            {

                #region taxes

                // Same columns as the purchase query, read from the sale tables instead.
                stb.AppendLine(@"SELECT     PB.iShowID, ");
                stb.AppendLine(@"           PTAX.iDocNo, ");
                stb.AppendLine(@"           PIT.iSL, ");
                stb.AppendLine(@"           PB.dteDocDate, ");
                stb.AppendLine(@"           PTAX.dPercent AS dTaxPercent, ");
                stb.AppendLine(@"           PTAX.dAmount AS dTaxAmount, ");
                stb.AppendLine(@"           GL.vLedgerName AS vTaxLedgerName, ");
                stb.AppendLine(@"           PIT.dTaxableValue AS dTaxableAmount, ");
                stb.AppendLine(@"           PTAX.vBasedOn, ");
                stb.AppendLine(@"           PTAX.iTaxTypeID, ");
                stb.AppendLine(@"           TT.vTaxType, ");
                stb.AppendLine(@"           IT.iItemCode, ");
                stb.AppendLine(@"           ISNULL((SELECT TOP 1 vHSNCode from GSTTaxRule AS GST WHERE GST.dteRuleStart <= PB.dteDocDate AND IT.vHSNCode= GST.VHSNCode ORDER BY GST.dteRuleStart DESC),'') AS vTAXHSNCode, ");
                stb.AppendLine(@"           ISNULL((SELECT TOP 1 dTaxPercent from GSTTaxRule AS GST WHERE GST.dteRuleStart <= PB.dteDocDate AND IT.vHSNCode= GST.VHSNCode ORDER BY GST.dteRuleStart DESC, dTaxPercent DESC) ,-1) AS dTAXHSNPercentage,");
                stb.AppendLine(@"           GL.iLedgerID AS iTaxLedgerID  ");
                stb.AppendLine(@" FROM         SaleTaxes AS PTAX LEFT OUTER JOIN ");
                stb.AppendLine(@"                      SaleBill AS PB ON PTAX.iDocNo = PB.iDocNo LEFT OUTER JOIN ");
                stb.AppendLine(@"                      GLedger AS GL ON PTAX.iLedgerID = GL.iLedgerID LEFT OUTER JOIN ");
                stb.AppendLine(@"                      TaxTypes AS TT ON PTAX.iTaxTypeID = TT.iTaxTypeID LEFT OUTER JOIN ");
                stb.AppendLine(@"                      SaleItems AS PIT ON PTAX.iDocNo = PIT.iDocNo AND PTAX.iItemSL=PIT.iSL LEFT OUTER JOIN ");
                stb.AppendLine(@"                      Items AS IT ON PIT.iItemCode = IT.iItemCode ");
                stb.AppendLine(@" WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
                #endregion


            }

            String query = stb.ToString();

            SqlConnection SqlCon = _dbh.GetConnection();

            // The anonymous object's property names match the @FROMDATE and @UPTODATE placeholders
            // in the query text.
            var needed = GetInitializedObject<TaxReconciliationDTO>(SqlCon, new { FROMDATE = FromDate, UPTODATE = UptoDate }, query.ToString());

            if (_eReportType == eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERTAXPEERSENTVSDOCUMENTLEDGERANDPERSENT)
            {
                 // Reads the chosen ledger's name for the description; when the lookup returns
                 // null the text says UNKNOWN.
                 validationquery = "SELECT vLedgerName FROM GLedger WHERE iLedgerID = " + TaxLedgerID;

                object cusObj = GetSingleValue(_dbh, validationquery);
                string cusName;
                if (cusObj == null)
                {
                    cusName = "UNKNOWN";
                }
                else
                {
                    cusName = cusObj.ToString();
                }
                // A row is a mismatch when it has the chosen percentage under a different ledger,
                // or the chosen ledger with a different percentage. Rows where both differ are not
                // reported. Percentages are compared as doubles with exact equality.
                var mismatches = needed.Where(it => (it.dTaxPercent == TaxPercentage && it.iTaxLedgerID != TaxLedgerID) ||
                    it.iTaxLedgerID == TaxLedgerID && it.dTaxPercent != TaxPercentage);

                // Because of the either-or test, every mismatch falls into exactly one of the two
                // lists below. Example with ledger 12 and 18 chosen: a row on ledger 7 at 18 lands
                // here. A row on ledger 12 at 5 gives "18% Mismatched With Doc 5%". A row on
                // ledger 7 at 5 gives nothing.
                var pLedgerMismatch = mismatches.Where(it => it.iTaxLedgerID != TaxLedgerID);

                // Lines are added in two groups, all ledger mismatches before all percentage
                // mismatches, not in document order.
                foreach (var item in pLedgerMismatch)
                    ReportList.Add(createReportObject(item, cusName.ToString() + "  Mismatched With Doc Ledger " + item.vTaxLedgerName));

                var pPercentageMismatch = mismatches.Where(it => it.dTaxPercent != TaxPercentage);

                foreach (var item in pPercentageMismatch)
                    ReportList.Add(createReportObject(item, TaxPercentage.ToString() + "% Mismatched With Doc " + item.dTaxPercent.ToString() + "%"));

            }
            else if (_eReportType == eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXTYPEPERCENTAGESENTVSDOCUMENTTYPEANDPERSENT)
            {
                // Same check as the ledger mode, with the tax type id in place of the ledger id
                // and the type name in the description.
                validationquery = "SELECT vTaxType FROM TaxTypes WHERE iTaxTypeID = " + TaxTypeID;

                object cusObj = GetSingleValue(_dbh, validationquery);
                string cusName;
                if (cusObj == null)
                {
                    cusName = "UNKNOWN";
                }
                else
                {
                    cusName = cusObj.ToString();
                }


                var mismatches = needed.Where(it => (it.dTaxPercent == TaxPercentage && it.iTaxTypeID != TaxTypeID ||
                    it.iTaxTypeID == TaxTypeID && it.dTaxPercent != TaxPercentage));
                var pLedgerMismatch = mismatches.Where(it => it.iTaxTypeID != TaxTypeID);

                foreach (var item in pLedgerMismatch)
                    ReportList.Add(createReportObject(item, cusName.ToString() + "  Mismatched With Doc Taxtype " + item.vTaxType));

                var pPercentageMismatch = mismatches.Where(it => it.dTaxPercent != TaxPercentage);

                foreach (var item in pPercentageMismatch)
                    ReportList.Add(createReportObject(item, TaxPercentage.ToString() + "% Mismatched With Doc " + item.dTaxPercent.ToString() + "%"));

            }

            else if (_eReportType == eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERANDTAXTYPESENTVSDOCUMENTTYPEANDLEDGER)
            {

                #region LEDGERANDTAX
                // Compares ledger with tax type and ignores the percentage. Both names are looked
                // up first, each falling back to UNKNOWN.
                validationquery = "SELECT vTaxType FROM TaxTypes WHERE iTaxTypeID = " + TaxTypeID;

                object taxTypeObj = GetSingleValue(_dbh, validationquery);
                string taxType = "UNKNOWN";
                if (taxTypeObj != null)
                {
                    taxType = taxTypeObj.ToString();
                }


                validationquery = "SELECT vLedgerName FROM GLedger WHERE iLedgerID = " + TaxLedgerID;

                object taxLedgerObj = GetSingleValue(_dbh, validationquery);
                string taxLedger = "UNKNOWN";
                if (taxLedgerObj != null)
                {
                    taxLedger = taxLedgerObj.ToString();
                }

                // A row matching one chosen value but not the other is a mismatch. The
                // type-mismatch lines are listed first, then the ledger-mismatch lines.
                var mismatches = needed.Where(it => (it.iTaxLedgerID == TaxLedgerID && it.iTaxTypeID != TaxTypeID ||
                                    it.iTaxTypeID == TaxTypeID && it.iTaxLedgerID != TaxLedgerID));
                var pTaxTypeMismatch = mismatches.Where(it => it.iTaxTypeID != TaxTypeID);

                foreach (var item in pTaxTypeMismatch)
                    ReportList.Add(createReportObject(item, taxType.ToString() + "  Mismatched With Doc Taxtype " + item.vTaxType));

                var pLedgerMismatch = mismatches.Where(it => it.iTaxLedgerID != TaxLedgerID).ToList();

                foreach (var item in pLedgerMismatch)
                    ReportList.Add(createReportObject(item, taxLedger.ToString() + "  Mismatched With Doc Ledger " + item.vTaxLedgerName));
            }
            #endregion
            else if (_eReportType == eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXPERCENTAGEZERO)
            {
                 //detect documents with tax percent specified but tax is 0


                var mismatches = needed.Where(it => it.dTaxAmount == 0 && it.dTAXHSNPercentage > 0);

                // Rows with no matching GST rule carry -1 as percentage, so they never pass the
                // greater-than-zero test. The line number is padded to two digits: 3 becomes "03".
                foreach (var item in mismatches)
                    ReportList.Add(createReportObject(item, " SL NO " + item.iSL.ToString("00") + " TaxPercentage is Present but Tax is 0"));

            }

            // With no matches, one row with default values (zero amounts, null text) is returned,
            // so the caller always gets at least one row.
            if (ReportList.Count < 1)
                ReportList.Add(new TaxReconciliationReport());

            return ReportList;
        }

        /// <summary>
        /// Copies the shown document id and both amounts from the query row and attaches the given
        /// description.
        /// </summary>
        private TaxReconciliationReport createReportObject(TaxReconciliationDTO obj, String description)
        {
            return new TaxReconciliationReport() { dTaxableAmount = obj.dTaxableAmount, dTaxAmount = obj.dTaxAmount, iShowDocID = obj.iShowID, sDescription = description };
        }
    }
}
