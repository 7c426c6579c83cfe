/*
 * Builds an aged outstanding report that places each open party document in one of four day-range
 * columns. SetParametters reads four range limits from text boxes, gets the table from
 * GetTableBasedOnCondition, binds it to the Crystal report, then sets column labels matching the
 * ranges and the as-on heading. GetTableBasedOnCondition runs one query text four times, each with
 * a different day window filled in by string.Format, and copies every result row into a new table
 * with the amount in the column of its window. Both methods parse the range boxes on their own.
 */
using System;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using System.Data;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using System.Data.SqlClient;

namespace WELMERIO.Report.LedgerReports.Classes
{
    class OutstandingReportWithDayRanges :OutstandingReportParamBase
    {
        /// <summary>
        /// Gives a connection for each of the four bucket commands and runs them into DataTables.
        /// </summary>
        DBH _dbh;
        public OutstandingReportWithDayRanges(eReportType report,WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings settings,DBH dbh):base(report,settings)
        {
            _dbh = dbh;


        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // int.Parse throws on an empty or non-numeric box, before any query runs. The labels
            // and buckets assume the limits rise from first to fourth.
            int iFirstRange = int.Parse(((ExTextBox)hoster.GetUserCtrlFromName("1stRangeExText")).Value);
            int iSecondRange = int.Parse(((ExTextBox)hoster.GetUserCtrlFromName("2ndRangeExText")).Value);
            int iThirdRange = int.Parse(((ExTextBox)hoster.GetUserCtrlFromName("3rdRangeExText")).Value);
            int iFourthRange = int.Parse(((ExTextBox)hoster.GetUserCtrlFromName("4thRangeExText")).Value);

            DataTable dtTable = GetTableBasedOnCondition (hoster);
            crReport.SetDataSource(dtTable);
            base.SetParametters(crReport, reportPresenter, hoster);

            bool bolHideCombinedFld = false;
            
            crReport.SetParameterValue("bolHideCombinedFld", bolHideCombinedFld);

            // Each label runs from one past the previous limit to the current one; limits 30, 60,
            // 90 and 120 give 0 - 30, 31 - 60, 61 - 90 and 91 - 120.
            crReport.SetParameterValue("1ColLabel", string.Format ("{0} - {1}" , 0, iFirstRange));
            crReport.SetParameterValue("2ColLabel", string.Format("{0} - {1}", iFirstRange+1, iSecondRange));
            crReport.SetParameterValue("3ColLabel", string.Format("{0} - {1}", iSecondRange+1, iThirdRange));
            crReport.SetParameterValue("4ColLabel", string.Format("{0} - {1}", iThirdRange+1, iFourthRange));

            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            DateTime asDate = ((ExDateCtrl)hoster.GetUserCtrlFromName("asOn")).DateValue;
            // No space separates "As On" and the date, so 15 March 2024 shows as "As
            // On15/03/2024".
            crReport.SetParameterValue("FromToDate", "As On" + asDate.ToString("dd/MM/yyyy"));
 

        }

        /// <summary>
        /// Returns one row per open document aged from 0 to the fourth limit, with its unadjusted
        /// amount in one of the columns #1 to #4 and again in #Total.
        /// </summary>
        DataTable GetTableBasedOnCondition (SelectionHoster hoster)
        {
            int iFirstRange = int.Parse(((ExTextBox)hoster.GetUserCtrlFromName("1stRangeExText")).Value);
            int iSecondRange = int.Parse(((ExTextBox)hoster.GetUserCtrlFromName("2ndRangeExText")).Value);
            int iThirdRange = int.Parse(((ExTextBox)hoster.GetUserCtrlFromName("3rdRangeExText")).Value);
            int iFourthRange = int.Parse(((ExTextBox)hoster.GetUserCtrlFromName("4thRangeExText")).Value);

            string selectionCond = "";
            DateTime asDate = ((ExDateCtrl)hoster.GetUserCtrlFromName("asOn")).DateValue;

            // Only the two day-range sub types add a ledger type filter and a ledger selection;
            // any other sub type leaves selectionCond empty.
            if (_subReportType == eReportType.OutstandingWithDayRangeDebtor)
            {
                selectionCond = " AND LT.vTypeName = N'Debtor' ";
                selectionCond += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "debtorChk",
                    "iLedgerID");
            }
            else if (_subReportType == eReportType.OutstandingWithDayRangeCreditor)
            {
                selectionCond = " AND LT.vTypeName = N'Creditor' ";
                selectionCond += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "creditorChk",
                    "iLedgerID");
            }
            
            StringBuilder sbQ = new StringBuilder ();

            sbQ.AppendLine("SELECT ");
            sbQ.AppendLine("  iPartyLedgerID AS LID");
            sbQ.AppendLine("	,vLedgerName AS Ledger");
            // Group1 is always an empty string in this report.
            sbQ.AppendLine(" ,'' AS Group1 ");
            sbQ.AppendLine("	,dteDocDate AS [Date]");
            sbQ.AppendLine("	,iShowDocID AS [Doc No]");
            sbQ.AppendLine("	,vRefNo AS RefNo");
            sbQ.AppendLine("	,vDocType AS [Type]");
            sbQ.AppendLine("	,dPartyAmount AS [Doc Amount]");
            sbQ.AppendLine("	,[Day]");
            sbQ.AppendLine("	,Debit");
            // Only one of Debit and Credit is non-zero for a document, so Unadjusted is its open
            // amount on whichever side it sits.
            sbQ.AppendLine("	,Debit + Credit as  Unadjusted "); 
            sbQ.AppendLine("	,Credit ");
            sbQ.AppendLine("	,ID");
            sbQ.AppendLine("FROM (");
            sbQ.AppendLine("");
            sbQ.AppendLine("SELECT ");
            sbQ.AppendLine("  PAD.iPartyTranID AS ID");

            sbQ.AppendLine(" ,PAD.iPartyLedgerID");
            sbQ.AppendLine("	,PAD.iDocSrcID");
            sbQ.AppendLine("	,PAD.vRefNo");
            sbQ.AppendLine("	,PAD.vTranDrCr");
            sbQ.AppendLine("	,PAD.dteDocDate");
            sbQ.AppendLine("	,PAD.dteDueDate");
            sbQ.AppendLine("	,PAD.vDocType");
            sbQ.AppendLine("	,PAD.dPartyAmount");
            sbQ.AppendLine("	,PAD.iShowDocID");
            sbQ.AppendLine("	,PAD.bolOpeningDoc");
            sbQ.AppendLine("	,GL.vLedgerName");
            sbQ.AppendLine("	,GL.vContactName");
            sbQ.AppendLine("	,PPG.vPartyPGroupName");
            sbQ.AppendLine("	,PSG.vPartySGroupName");
            sbQ.AppendLine("	,Debit = CASE vTranDrCr");
            sbQ.AppendLine("		WHEN N'Dr'");
            sbQ.AppendLine("			THEN PAD.dPartyAmount - ISNULL(DRTRAN.dAdjAmount,0) ");
            sbQ.AppendLine("		ELSE 0");
            sbQ.AppendLine("		END");
            sbQ.AppendLine("	,Credit = CASE vTranDrCr");
            sbQ.AppendLine("		WHEN N'Cr'");
            sbQ.AppendLine("			THEN PAD.dPartyAmount - ISNULL(CRTRAN.dAdjAmount,0) ");
            sbQ.AppendLine("		ELSE 0");
            sbQ.AppendLine("		END");
            sbQ.AppendLine("	,DRTRAN.dAdjAmount AS drTRAN");
            sbQ.AppendLine("	,CRTRAN.dAdjAmount AS crTRAN");
            // Age counts to @QueryDate, which is the as-on date itself, so a document on the as-on
            // date is 0 days old and one dated 10 March on an as-on date of 15 March is 5.
            sbQ.AppendLine("	,ISNULL(DATEDIFF(dd, dteDocDate, @QueryDate ), 0) AS [Day]");
            sbQ.AppendLine("FROM PartyAdjustable AS PAD");
            sbQ.AppendLine("INNER JOIN GLedger AS GL ON PAD.iPartyLedgerID = GL.iLedgerID");
            sbQ.AppendLine("LEFT OUTER JOIN PartyPGroup AS PPG ON PPG.iPartyPGroupID = GL.iPartyPGroupID");
            sbQ.AppendLine("LEFT OUTER JOIN PartySGroup AS PSG ON PSG.iPartySGroupID = GL.iPartySGroupID");
            // Inner join: ledgers without a ledger type are left out for every sub type, not only
            // when a type filter is added.
            sbQ.AppendLine("INNER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID");
            sbQ.AppendLine("LEFT OUTER JOIN ");
            sbQ.AppendLine("(");
            sbQ.AppendLine("SELECT    ");
            sbQ.AppendLine("      iPartyTranIDDr");
            sbQ.AppendLine("     ,SUM(dAdjAmount) as dAdjAmount");
            sbQ.AppendLine("     ,N'Dr' AS vTYPE");
            sbQ.AppendLine("FROM  PartyAdjustment AS PADR");
            sbQ.AppendLine("GROUP BY iPartyTranIDDr");
            sbQ.AppendLine(") DRTRAN ON PAD.iPartyTranID = DRTRAN.iPartyTranIDDr");
            sbQ.AppendLine("");
            sbQ.AppendLine("LEFT OUTER JOIN ");
            sbQ.AppendLine("(");
            sbQ.AppendLine("SELECT     ");
            sbQ.AppendLine("      iPartyTranIDCr");
            sbQ.AppendLine("     ,SUM(dAdjAmount) as dAdjAmount");
            sbQ.AppendLine("     ,N'Cr' AS vTYPE");
            sbQ.AppendLine("FROM         PartyAdjustment AS PADR");
            sbQ.AppendLine("GROUP BY iPartyTranIDCr");
            sbQ.AppendLine(") CRTRAN ON PAD.iPartyTranID = CRTRAN.iPartyTranIDCr");

            // Documents keep their time of day, so the bound is the midnight after the as-on date.
            sbQ.AppendLine(" WHERE  (dteDocDate < DATEADD(dd, 1, @QueryDate)) "+selectionCond);
            sbQ.AppendLine(") final");
            sbQ.AppendLine(" WHERE  ( (Debit + Credit) > 0 ) ");
            // The {0} and {1} placeholders are filled by string.Format below with each bucket's
            // lower and upper day limit, both inclusive.
            sbQ.AppendLine(" AND( [Day] >= {0} AND[Day] <= {1} ) ");
            sbQ.AppendLine(" ORDER BY  vLedgerName ,[Date]");

            string basicQuery = sbQ.ToString();
            int temp1 = iFirstRange;
            int temp2 = iSecondRange;
            int temp3 = iThirdRange;
            int temp4 = iFourthRange;

            // Bucket 1 covers ages 0 to the first limit. Documents older than the fourth limit
            // match none of the four windows and do not appear in the result.
            string sSQL1 = string.Format (basicQuery, 0, temp1);


            SqlCommand cmd1 = new SqlCommand(sSQL1, _dbh.GetConnection());
            // @QueryDate is the as-on date unchanged; the query itself adds the extra day for its
            // date bound.
            cmd1.Parameters.Add("@QueryDate", SqlDbType.SmallDateTime).Value = asDate;
            DataTable oht1 = _dbh.GetInitedDataTableObject(cmd1, true);

            // Bucket 2 starts one day past the first limit; with limits 30 and 60 it covers ages
            // 31 to 60.
            string sSQL2 = string.Format(basicQuery, temp1+1, temp2);
            // The command is disposed before the variable is reused for the next bucket; its
            // result table has already been returned.
            cmd1.Dispose();
            cmd1 = null;

            cmd1 = new SqlCommand(sSQL2, _dbh.GetConnection());
            cmd1.Parameters.Add("@QueryDate", SqlDbType.SmallDateTime).Value = asDate;

            DataTable oht2 = _dbh.GetInitedDataTableObject(cmd1, true);


            // Bucket 3 runs from one past the second limit to the third.
            string sSQL3 = string.Format(basicQuery, temp2+1, temp3);
            cmd1.Dispose();
            cmd1 = null;

            cmd1 = new SqlCommand(sSQL3, _dbh.GetConnection());
            cmd1.Parameters.Add("@QueryDate", SqlDbType.SmallDateTime).Value = asDate;

            DataTable oht3 = _dbh.GetInitedDataTableObject(cmd1, true);


            // Bucket 4 runs from one past the third limit to the fourth.
            string sSQL4 = string.Format(basicQuery, temp3 + 1, temp4);
            cmd1.Dispose();
            cmd1 = null;
            cmd1 = new SqlCommand(sSQL4, _dbh.GetConnection());
            cmd1.Parameters.Add("@QueryDate", SqlDbType.SmallDateTime).Value = asDate;

            DataTable oht4 = _dbh.GetInitedDataTableObject(cmd1, true);

            // The output table has its own column set: one row per document with four bucket
            // amounts, their total and the document type.
            DataTable dt = new DataTable();
            dt.Columns.Add("ledger", typeof(string));
            dt.Columns.Add("dtdate", typeof(DateTime));
            dt.Columns.Add("docno", typeof(Int64));
            dt.Columns.Add("#1", typeof(double));
            dt.Columns.Add("#2", typeof(double));
            dt.Columns.Add("#3", typeof(double));
            dt.Columns.Add("#4", typeof(double));
            dt.Columns.Add("#Total", typeof(double));
            dt.Columns.Add("doctype", typeof(string));

            // Sets the opening date to the latest 1 April on or before the as-on date. For an as-on
            // date of 15 Feb 2024 this gives 1 Apr 2023.
            DateTime OpeningDate = new DateTime(asDate.Month >= 4 ? asDate.Year : asDate.Year - 1, 4, 1);


            int days = 0;

            // The gap is a whole number of days from the opening date to the as-on date; an as-on
            // date of 10 May 2024 gives an opening date of 1 April 2024 and a gap of 39.
            TimeSpan t = asDate.Subtract(OpeningDate);
            // The absolute value is taken so the gap is never negative. The opening date does not
            // fall after the as-on date.
            days = System.Math.Abs(t.Days);


            foreach (DataRow dr in oht1.Rows)
            {
                DataRow newdr = dt.NewRow();
                
                    // Bucket 1 rows of type Master are placed by days since the opening date
                    // rather than by their own age: with limits 30, 60, 90 and 120 and a gap of
                    // 39, such a row goes to #2. Past the third limit it goes to #4 whatever the
                    // fourth limit is.
                    if (dr["Type"].ToString().Trim() == "Master")
                    {


                        if (days <= iFirstRange)
                        {
                            newdr["#1"] = dr["Unadjusted"];
                            newdr["#2"] = 0;
                            newdr["#3"] = 0;
                            newdr["#4"] = 0;
                        }
                        else if (days <= iSecondRange)
                        {
                            newdr["#2"] = dr["Unadjusted"];
                            newdr["#1"] = 0;
                            newdr["#3"] = 0;
                            newdr["#4"] = 0;
                        }
                        else if (days <= iThirdRange)
                        {
                            newdr["#1"] = 0;
                            newdr["#2"] = 0;
                            newdr["#3"] = dr["Unadjusted"];
                            newdr["#4"] = 0;
                        }
                        else
                        {
                            newdr["#1"] = 0;
                            newdr["#2"] = 0;
                            newdr["#3"] = 0;
                            newdr["#4"] = dr["Unadjusted"];
                        }

                    }
                    else
                    {
                        // Any other bucket 1 row stays in #1.
                        newdr["#1"] = dr["Unadjusted"];
                        newdr["#2"] = 0;
                        newdr["#3"] = 0;
                        newdr["#4"] = 0;
                    }

                    newdr["ledger"] = dr["Ledger"];
                    newdr["dtdate"] = dr["Date"];
                    newdr["docno"] = dr["Doc No"];
                    // In every row, #Total equals the one bucket column that holds the amount.
                    newdr["#Total"] = dr["Unadjusted"];
                    // dr["type"] finds the "Type" column, since DataTable column lookup by name
                    // falls back to a case-insensitive match.
                    newdr["doctype"] = dr["type"];
                    dt.Rows.Add(newdr);
            }

            // Bucket 2 rows take their amount in #2 and zero in the other bucket columns.
            foreach (DataRow dr in oht2.Rows)
            {
                DataRow newdr = dt.NewRow();
                newdr["ledger"] = dr["Ledger"];
                newdr["dtdate"] = dr["Date"];
                newdr["docno"] = dr["Doc No"];
                newdr["#1"] = 0;
                newdr["#2"] = dr["Unadjusted"];
                newdr["#3"] = 0;
                newdr["#4"] = 0;
                newdr["#Total"] = dr["Unadjusted"];
                newdr["doctype"] = dr["type"];
                dt.Rows.Add(newdr);
            }

            // Bucket 3 rows take their amount in #3.
            foreach (DataRow dr in oht3.Rows)
            {
                DataRow newdr = dt.NewRow();
                newdr["ledger"] = dr["Ledger"];
                newdr["dtdate"] = dr["Date"];
                newdr["docno"] = dr["Doc No"];
                newdr["#1"] = 0;
                newdr["#2"] = 0;
                newdr["#3"] = dr["Unadjusted"];
                newdr["#4"] = 0;
                newdr["#Total"] = dr["Unadjusted"];
                newdr["doctype"] = dr["type"];
                dt.Rows.Add(newdr);
            }

            // Bucket 4 rows take their amount in #4.
            foreach (DataRow dr in oht4.Rows)
            {
                DataRow newdr = dt.NewRow();
                newdr["ledger"] = dr["Ledger"];
                newdr["dtdate"] = dr["Date"];
                newdr["docno"] = dr["Doc No"];
                newdr["#1"] = 0;
                newdr["#2"] = 0;
                newdr["#3"] = 0;
                newdr["#4"] = dr["Unadjusted"];
                newdr["#Total"] = dr["Unadjusted"];
                newdr["doctype"] = dr["type"];
                dt.Rows.Add(newdr);
            }

            // Rows come in bucket order, and within each bucket in the query's ledger then date
            // order.
            return dt;
        }

    }
}
