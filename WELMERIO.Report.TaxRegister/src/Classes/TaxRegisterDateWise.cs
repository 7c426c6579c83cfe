/*
 * Builds a day-by-day tax register for sales or purchases as a flat TaxRegisterDTO list. Process
 * picks the table names, and ProcessForSaleBill runs up to four queries on one connection. The
 * first query gives per-ledger taxable ('A') and tax ('B') amounts for bills. The second gives the
 * same for returns, negated, when IncludeReturn is set. The third gives per-day bill totals ('C')
 * and term totals ('D'), and the fourth the same for returns. The bill-level rows then stamp each
 * day's first and last bill number onto the ledger rows. FromDate, UptoDate, TaxLedgerID and
 * IncludeReturn must be set before Process.
 */
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace WELMERIO.Report.TaxRegister.Classes
{
    class TaxRegisterDateWise : FastQueryBase
    {
        private DBH _dbh;
        private eMainReportType _mainReportType;
        private eReportType _eReportType;
        /// <summary>
        /// Lower bound, inclusive; compared with the raw document timestamp, not the truncated day.
        /// </summary>
        public DateTime FromDate { set; get; }
        /// <summary>
        /// Upper bound, inclusive (&lt;=), so a caller wanting a whole last day passes the next
        /// day's midnight.
        /// </summary>
        public DateTime UptoDate { set; get; }

        /// <summary>
        /// Null or empty means all ledgers; otherwise bills and tax rows are restricted to these
        /// ledger IDs.
        /// </summary>
        public List<int> TaxLedgerID { set; get; }

        public bool IncludeReturn { get; set; }

        public TaxRegisterDateWise(DBH dbh, eMainReportType eMainReportType, eReportType _eSubReportType)
        {
            _dbh = dbh;
            _eReportType = _eSubReportType;
            _mainReportType = eMainReportType;

            IncludeReturn = false;
        }
        public List<TaxRegisterDTO> Process()
        {
            // Both report types share one query shape and differ only in the six table names
            // passed in.
            if (_mainReportType == eMainReportType.SaleReport)
            {
                return ProcessForSaleBill("SaleTaxes", "SaleItems", "SaleBill", "SaleReturnTaxes", "SaleReturnItems", "SaleReturnBIll");
            }
            else if (_mainReportType == eMainReportType.PurchaseReport)
            {
                return ProcessForSaleBill("PurchaseTaxes", "PurchaseItems", "PurchaseBill", "PurchaseReturnTaxes", "PurchaseReturnItems", "PurchaseReturnBIll");
            }
            // Any other main report type yields null rather than an empty list.
            return null;
        }
        /// <summary>
        /// The three bill-side names fill placeholders {0}, {1} and {2} of the ledger query, and
        /// the three return names fill the same placeholders of the return query. The bill and
        /// return table names alone fill {0} of the bill-level queries.
        /// </summary>
        public List<TaxRegisterDTO> ProcessForSaleBill(string taxTable, string itemsTable, string bill, string returntaxTable, string returnitemsTable, string returnbill)
        {
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.AppendLine(" SELECT  ");
            queryBuilder.AppendLine("		dteDocDate, ");
            queryBuilder.AppendLine("		0 AS iSBNO, ");
            queryBuilder.AppendLine("		0 AS iMBNO, ");
            queryBuilder.AppendLine("		vTypeAMT, ");
            queryBuilder.AppendLine("       'B' AS vBillType,");
            queryBuilder.AppendLine("		dAmount, ");
            queryBuilder.AppendLine("		vTaxLedger ");
            queryBuilder.AppendLine(" FROM ");
            queryBuilder.AppendLine(" ( ");
            queryBuilder.AppendLine(" SELECT ");
            // DATEADD(dd,0,DATEDIFF(dd,0,x)) drops the time part. A bill at 15:30 and one at 09:10
            // on the same day group into the same 00:00 key, giving one row per day per ledger.
            queryBuilder.AppendLine("       DATEADD(dd,0,DATEDIFF(dd,0,BILL.dteDocDate)) AS dteDocDate     ");
            queryBuilder.AppendLine("      ,'A' AS vTypeAMT  ");
            // Item taxable value is summed once per matching tax row. An item worth 100 taxed
            // under ledgers X (5) and Y (5) gives 'A' rows X 100 and Y 100, and 'B' rows X 5 and Y
            // 5.
            queryBuilder.AppendLine("      ,SUM(BIT.dTaxableValue) AS dAmount ");
            // Items with no tax row survive the RIGHT OUTER JOIN with a NULL ledger and are
            // reported under '0% Tax'.
            queryBuilder.AppendLine("      ,ISNULL(TGL.vLedgerName,'0% Tax') AS vTaxLedger	");
            queryBuilder.AppendLine("      FROM {0} AS BTAX  ");
            queryBuilder.AppendLine("             LEFT OUTER JOIN TaxTypes AS TT ON BTAX.iTaxTypeID = TT.iTaxTypeID  ");
            queryBuilder.AppendLine("             RIGHT OUTER JOIN {1} AS BIT  ");
            queryBuilder.AppendLine("             INNER JOIN {2} AS BILL ON BIT.iDocNo = BILL.iDocNo ON BTAX.iDocNo = BIT.iDocNo  ");
            queryBuilder.AppendLine("             AND BTAX.iItemSL = BIT.iSL LEFT OUTER JOIN GLedger AS TGL ON BTAX.iLedgerID = TGL.iLedgerID  ");
            queryBuilder.AppendLine("             WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
            // With a ledger filter, the IN test on BTAX.iLedgerID is false for untaxed items (NULL
            // ledger), so the '0% Tax' rows disappear.
            queryBuilder.AppendLine(GetVatLedgerStr());
            queryBuilder.AppendLine("             GROUP BY   ");
            queryBuilder.AppendLine("                 DATEADD(dd,0,DATEDIFF(dd,0,BILL.dteDocDate)) ");
            queryBuilder.AppendLine("                ,TGL.vLedgerName  ");
            queryBuilder.AppendLine(" UNION ALL  ");
            queryBuilder.AppendLine(" SELECT  ");
            queryBuilder.AppendLine("      DATEADD(dd,0,DATEDIFF(dd,0,BILL.dteDocDate)) AS dteDocDate     ");
            queryBuilder.AppendLine("     ,'B' AS vTypeAMT  ");
            // Tax amount per day and ledger; same joins and grouping as the 'A' branch so the two
            // rows pair up.
            queryBuilder.AppendLine("     ,SUM(BTAX.dAmount) AS dAmount ");
            queryBuilder.AppendLine("     ,ISNULL(TGL.vLedgerName,'0% Tax') AS vTaxLedger	 ");
            queryBuilder.AppendLine("     FROM {0} AS BTAX  ");
            queryBuilder.AppendLine("             LEFT OUTER JOIN TaxTypes AS TT ON BTAX.iTaxTypeID = TT.iTaxTypeID  ");
            queryBuilder.AppendLine("             RIGHT OUTER JOIN {1} AS BIT  ");
            queryBuilder.AppendLine("             INNER JOIN {2} AS BILL ON BIT.iDocNo = BILL.iDocNo ON BTAX.iDocNo = BIT.iDocNo ");
            queryBuilder.AppendLine("             AND BTAX.iItemSL = BIT.iSL LEFT OUTER JOIN GLedger AS TGL ON BTAX.iLedgerID = TGL.iLedgerID  ");
            queryBuilder.AppendLine("             WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
            queryBuilder.AppendLine(GetVatLedgerStr());
            queryBuilder.AppendLine("             GROUP BY  ");
            queryBuilder.AppendLine("                 DATEADD(dd,0,DATEDIFF(dd,0,BILL.dteDocDate)) ");
            queryBuilder.AppendLine("                ,TGL.vLedgerName           ");
            queryBuilder.AppendLine("  ) final ");
            // The outer select adds zero first/last bill numbers and bill type 'B'; real numbers
            // are stamped later from the bill-level rows.
            queryBuilder.AppendLine(" order by    ");
            queryBuilder.AppendLine("  dteDocDate,vTaxLedger ");

            String strTaxBill = queryBuilder.ToString();
            // Table names cannot be SQL parameters, so they are formatted into the text; the query
            // contains no other braces that Format would read.
            strTaxBill = string.Format(strTaxBill, taxTable, itemsTable, bill);

            // The same connection serves every query in this method.
            SqlConnection con = _dbh.GetConnection();

            // Materialised into a List because the return, bill-number and fallback steps all
            // append to it.
            List<TaxRegisterDTO> registerDTOs = GetInitializedObject<TaxRegisterDTO>(con, new { FromDate, UptoDate }, strTaxBill.ToString()).ToList();

            if (IncludeReturn)
            {
                queryBuilder.Length = 0;
                queryBuilder.AppendLine(" SELECT  ");
                queryBuilder.AppendLine("		dteDocDate, ");
                queryBuilder.AppendLine("		0 AS iSBNO, ");
                queryBuilder.AppendLine("		0 AS iMBNO, ");
                queryBuilder.AppendLine("		vTypeAMT, ");
                // Return amounts are negated so that, summed with bill rows, they reduce the day's
                // figures.
                queryBuilder.AppendLine("		dAmount *-1 AS  dAmount, ");
                queryBuilder.AppendLine("       'R' AS vBillType,");
                queryBuilder.AppendLine("		vTaxLedger ");
                queryBuilder.AppendLine(" FROM ");
                queryBuilder.AppendLine(" ( ");
                queryBuilder.AppendLine(" SELECT ");
                queryBuilder.AppendLine("       DATEADD(dd,0,DATEDIFF(dd,0,BILL.dteDocDate)) AS dteDocDate     ");
                queryBuilder.AppendLine("      ,'A' AS vTypeAMT  ");
                queryBuilder.AppendLine("      ,SUM(BIT.dTaxableValue) AS dAmount ");
                queryBuilder.AppendLine("      ,ISNULL(TGL.vLedgerName,'0% Tax') AS vTaxLedger	");
                queryBuilder.AppendLine("      FROM {0} AS BTAX  ");
                queryBuilder.AppendLine("             LEFT OUTER JOIN TaxTypes AS TT ON BTAX.iTaxTypeID = TT.iTaxTypeID  ");
                queryBuilder.AppendLine("             RIGHT OUTER JOIN {1} AS BIT  ");
                queryBuilder.AppendLine("             INNER JOIN {2} AS BILL ON BIT.iDocNo = BILL.iDocNo ON BTAX.iDocNo = BIT.iDocNo  ");
                queryBuilder.AppendLine("             AND BTAX.iItemSL = BIT.iSL LEFT OUTER JOIN GLedger AS TGL ON BTAX.iLedgerID = TGL.iLedgerID  ");
                queryBuilder.AppendLine("             WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
                queryBuilder.AppendLine(GetVatLedgerStr());
                queryBuilder.AppendLine("             GROUP BY   ");
                queryBuilder.AppendLine("                 DATEADD(dd,0,DATEDIFF(dd,0,BILL.dteDocDate)) ");
                queryBuilder.AppendLine("                ,TGL.vLedgerName  ");
                queryBuilder.AppendLine(" UNION ALL  ");
                queryBuilder.AppendLine(" SELECT  ");
                queryBuilder.AppendLine("      DATEADD(dd,0,DATEDIFF(dd,0,BILL.dteDocDate)) AS dteDocDate     ");
                queryBuilder.AppendLine("     ,'B' AS vTypeAMT  ");
                queryBuilder.AppendLine("     ,SUM(BTAX.dAmount) AS dAmount ");
                queryBuilder.AppendLine("     ,ISNULL(TGL.vLedgerName,'0% Tax') AS vTaxLedger	 ");
                queryBuilder.AppendLine("     FROM {0} AS BTAX  ");
                queryBuilder.AppendLine("             LEFT OUTER JOIN TaxTypes AS TT ON BTAX.iTaxTypeID = TT.iTaxTypeID  ");
                queryBuilder.AppendLine("             RIGHT OUTER JOIN {1} AS BIT  ");
                queryBuilder.AppendLine("             INNER JOIN {2} AS BILL ON BIT.iDocNo = BILL.iDocNo ON BTAX.iDocNo = BIT.iDocNo ");
                queryBuilder.AppendLine("             AND BTAX.iItemSL = BIT.iSL LEFT OUTER JOIN GLedger AS TGL ON BTAX.iLedgerID = TGL.iLedgerID  ");
                queryBuilder.AppendLine("             WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
                queryBuilder.AppendLine(GetVatLedgerStr());
                queryBuilder.AppendLine("             GROUP BY  ");
                queryBuilder.AppendLine("                 DATEADD(dd,0,DATEDIFF(dd,0,BILL.dteDocDate)) ");
                queryBuilder.AppendLine("                ,TGL.vLedgerName           ");
                queryBuilder.AppendLine("  ) final ");
                queryBuilder.AppendLine(" order by    ");
                queryBuilder.AppendLine("  dteDocDate,vTaxLedger ");

                strTaxBill = queryBuilder.ToString();
                // Same query text as the bill query, filled with the return tables.
                strTaxBill = string.Format(strTaxBill, returntaxTable, returnitemsTable, returnbill);

                var returnobjs = GetInitializedObject<TaxRegisterDTO>(con, new { FromDate, UptoDate }, strTaxBill.ToString());
                registerDTOs.AddRange(returnobjs);
            }

            // Bill-level pass: one 'C' row and one 'D' row per day, each carrying the day's lowest
            // and highest iShowID as first and last bill number.
            queryBuilder.Length = 0;
            queryBuilder.AppendLine(" SELECT ");
            queryBuilder.AppendLine("	     DATEADD(dd,0,DATEDIFF(dd,0,SB.dteDocDate)) AS dteDocDate ");
            queryBuilder.AppendLine("	    ,MIN(iShowID) AS iSBNO ");
            queryBuilder.AppendLine("	    ,MAX(iShowID) AS iMBNO ");
            queryBuilder.AppendLine("     ,'C' AS vTypeAMT ");
            queryBuilder.AppendLine("     ,'B' AS vBillType");
            queryBuilder.AppendLine("     ,'~' AS vTaxLedger");
            // For inclusive-tax bills the total is product value less discount; otherwise tax is
            // added. Term totals are added to both. For example, an exclusive bill with 1000
            // product, 100 discount, 45 tax and 10 terms adds 955; the same bill inclusive adds
            // 910.
            queryBuilder.AppendLine("	    ,SUM(  CASE bolInclusiveTax  WHEN 1 THEN  dTotalProductValue - dDiscountTotal  ELSE  dTotalProductValue - dDiscountTotal + dTaxTotal  END) + SUM( dTermTotal) AS dAmount ");
            queryBuilder.AppendLine("FROM {0} AS SB ");
            queryBuilder.AppendLine("WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
            // Filtering here goes through the tax table: only bills having a tax row in a selected
            // ledger are counted.
            queryBuilder.AppendLine(GetVatLedgerStrForBill(taxTable));
            queryBuilder.AppendLine(" GROUP BY  ");
            queryBuilder.AppendLine("DATEADD(dd,0,DATEDIFF(dd,0,SB.dteDocDate)) ");
            queryBuilder.AppendLine(" UNION ALL ");
            queryBuilder.AppendLine(" SELECT ");
            queryBuilder.AppendLine("	    DATEADD(dd,0,DATEDIFF(dd,0,SB.dteDocDate)) AS dteDocDate ");
            queryBuilder.AppendLine("	    ,MIN(iShowID) AS iSBNO ");
            queryBuilder.AppendLine("	    ,MAX(iShowID) AS iMBNO ");
            queryBuilder.AppendLine("     ,'D' AS vTypeAMT ");
            queryBuilder.AppendLine("     ,'B' AS vBillType");
            queryBuilder.AppendLine("     ,'~' AS vTaxLedger");
            // Term totals alone per day, reported as type 'D'.
            queryBuilder.AppendLine("	    ,SUM( dTermTotal) AS dAmount ");
            queryBuilder.AppendLine("FROM {0} AS SB ");
            queryBuilder.AppendLine("WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
            queryBuilder.AppendLine(GetVatLedgerStrForBill(taxTable));
            queryBuilder.AppendLine(" GROUP BY  ");
            queryBuilder.AppendLine("DATEADD(dd,0,DATEDIFF(dd,0,SB.dteDocDate)) ");

            strTaxBill = queryBuilder.ToString();
            // Only placeholder {0} is used, filled with the bill table name.
            strTaxBill = string.Format(strTaxBill, bill);

            var billObjs = GetInitializedObject<TaxRegisterDTO>(con, new { FromDate, UptoDate }, strTaxBill.ToString());

            // Return-level pass mirrors the bill-level pass with bill type 'R' and negated
            // amounts.
            if (IncludeReturn)
            {
                queryBuilder.Length = 0;
                queryBuilder.AppendLine(" SELECT ");
                queryBuilder.AppendLine("	    DATEADD(dd,0,DATEDIFF(dd,0,SB.dteDocDate)) AS dteDocDate ");
                queryBuilder.AppendLine("	    ,MIN(iShowID) AS iSBNO ");
                queryBuilder.AppendLine("	    ,MAX(iShowID) AS iMBNO ");
                queryBuilder.AppendLine("     ,'C' AS vTypeAMT ");
                queryBuilder.AppendLine("     ,'R' AS vBillType");
                queryBuilder.AppendLine("     ,'~' AS vTaxLedger");
                // The whole 'C' total is negated, terms included. A return of 500 product, no
                // discount, 25 exclusive tax and 5 terms gives -525 - 5 = -530.
                queryBuilder.AppendLine("	    ,SUM(  CASE bolInclusiveTax  WHEN 1 THEN  dTotalProductValue - dDiscountTotal  ELSE  dTotalProductValue - dDiscountTotal + dTaxTotal  END) *-1 - SUM( dTermTotal)  AS dAmount ");
                queryBuilder.AppendLine("FROM {0} AS SB ");
                queryBuilder.AppendLine("WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
                queryBuilder.AppendLine(GetVatLedgerStrForBill(returntaxTable));
                queryBuilder.AppendLine(" GROUP BY  ");
                queryBuilder.AppendLine("DATEADD(dd,0,DATEDIFF(dd,0,SB.dteDocDate)) ");
                queryBuilder.AppendLine(" UNION ALL ");
                queryBuilder.AppendLine(" SELECT ");
                queryBuilder.AppendLine("	    DATEADD(dd,0,DATEDIFF(dd,0,SB.dteDocDate)) AS dteDocDate ");
                queryBuilder.AppendLine("	    ,MIN(iShowID) AS iSBNO ");
                queryBuilder.AppendLine("	    ,MAX(iShowID) AS iMBNO ");
                queryBuilder.AppendLine("     ,'D' AS vTypeAMT ");
                queryBuilder.AppendLine("     ,'R' AS vBillType");
                queryBuilder.AppendLine("     ,'~' AS vTaxLedger");
                // A 5 term total on a return day gives a 'D' amount of -5.
                queryBuilder.AppendLine("	    ,SUM( dTermTotal) *-1 AS dAmount ");
                queryBuilder.AppendLine("FROM {0} AS SB ");
                queryBuilder.AppendLine("WHERE dteDocDate >= @FROMDATE AND dteDocDate <=@UPTODATE ");
                queryBuilder.AppendLine(GetVatLedgerStrForBill(returntaxTable));
                queryBuilder.AppendLine(" GROUP BY  ");
                queryBuilder.AppendLine("DATEADD(dd,0,DATEDIFF(dd,0,SB.dteDocDate)) ");

                strTaxBill = queryBuilder.ToString();
                strTaxBill = string.Format(strTaxBill, returnbill);

                var returnbillObjs = GetInitializedObject<TaxRegisterDTO>(con, new { FromDate, UptoDate }, strTaxBill.ToString());

                // Added before the stamping loop, so the loop also visits these rows; they receive
                // the same first/last numbers they already hold.
                registerDTOs.AddRange(returnbillObjs);

                // Copies each return day's first and last return number onto every 'R' row of that
                // date, including the ledger rows from the return query.
                foreach (var obj in returnbillObjs)
                {
                    foreach(var temp in registerDTOs.Where(it => it.dteDocDate == obj.dteDocDate && it.vBillType == obj.vBillType))
                    {
                        temp.iSBNO = obj.iSBNO;
                        temp.iMBNO = obj.iMBNO;
                    }                    
                }
            }

            // Same stamping for 'B' rows. It runs before billObjs are appended, so it only touches
            // the ledger rows; a day with ledger rows but no bill row keeps 0 and 0.
            foreach (var obj in billObjs)
            {
                foreach (var temp in registerDTOs.Where(it => it.dteDocDate == obj.dteDocDate && it.vBillType == obj.vBillType))
                {
                    temp.iSBNO = obj.iSBNO;
                    temp.iMBNO = obj.iMBNO;
                }
            }

            // Bill-level rows go last; the list is not re-sorted, so the report's own grouping
            // must order the rows.
            registerDTOs.AddRange(billObjs) ;

            // When every query came back empty, one default TaxRegisterDTO is added so the report
            // still receives a row.
            if (registerDTOs == null || registerDTOs.Count < 1)
            {
                registerDTOs.Add(new TaxRegisterDTO());
            }
            return registerDTOs;
        }

        /// <summary>
        /// Returns an extra WHERE fragment on BTAX.iLedgerID, or an empty string when no ledgers
        /// are selected.
        /// </summary>
        string GetVatLedgerStr()
        {
            if (TaxLedgerID == null || TaxLedgerID.Count < 1)
            {
                return "";
            }

            // The list starts with "0" so each ID can be appended with a leading comma. IDs [3, 7]
            // produce "0,3,7", and ledger 0 is therefore always matched as well.
            string str = "0";
            foreach (var val in TaxLedgerID)
            {
                str += "," + val;
            }

            return " AND BTAX.iLedgerID IN(" + str + ")";
        }

        /// <summary>
        /// The argument is a tax table name: bills are kept when their document number appears in
        /// it under a selected ledger.
        /// </summary>
        string GetVatLedgerStrForBill(String bill)
        {
            if (TaxLedgerID == null || TaxLedgerID.Count < 1)
            {
                return "";
            }

            string str = "0";
            foreach (var val in TaxLedgerID)
            {
                str += "," + val;
            }

            // The IN subquery is placed after the date test with AND, so it narrows the same day
            // grouping.
            return " AND iDOCNO IN ( SELECT iDocNo FROM " + bill + " WHERE iLedgerID IN(" + str + ") ) ";
        }
    }
}
