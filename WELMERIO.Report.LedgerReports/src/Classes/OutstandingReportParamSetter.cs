/*
 * Builds the data and parameters for an outstanding report of party documents as of a chosen date.
 * SetParametters calls GetTableBasedOnCondition, which assembles one SQL query from the report sub
 * type, the user's ledger and group selections and the two group flags, then runs it through the
 * DBH helper. The resulting table is bound to the Crystal report before the base class sets its
 * own parameters, and the heading and as-on label are set after that. The WithGroupReport and
 * WithGroup flags are read only while the query is built, so they must be set before
 * SetParametters is called.
 */
using System;
using System.Text;
using WELMERIO.Report.ReportingBase.Classes;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Shared.SQLClient;

using WELMERIO.Report.ReportCtrls.Classes;
using System.Data.SqlClient;

namespace WELMERIO.Report.LedgerReports.Classes
{
    class OutstandingReportParamSetter : OutstandingReportParamBase
    {
        /// <summary>
        /// When true, the query also filters on the party category and party group selections and
        /// fills Group1 from a group name; when false, Group1 is an empty string.
        /// </summary>
        public bool WithGroupReport
        { get; set; }
        /// <summary>
        /// Chooses which name fills Group1: the primary group name when true, the secondary group
        /// name when false. It has effect only while WithGroupReport is true, and a null name shows
        /// as N/A.
        /// </summary>
        public bool WithGroup 
        { get; set; }

        /// <summary>
        /// Gives the connection for the query's command and runs that command into a DataTable.
        /// </summary>
        DBH _dbh;

        public OutstandingReportParamSetter(eReportType report,WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings settings,DBH dbh)
            : base(report,settings)
        {
            _dbh = dbh;
            // Both flags start false, so a caller that sets neither gets an ungrouped report
            // filtered only by ledger type and ledger selection.
            WithGroupReport = false;
            WithGroup = false;
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // The table is built and bound as the report's data source before base.SetParametters
            // runs and before any parameter is set here.
            DataTable dtTable = GetTableBasedOnCondition(hoster);
            crReport.SetDataSource(dtTable);
            base.SetParametters(crReport, reportPresenter, hoster);

            bool bolHideCombinedFld = false;
            crReport.SetParameterValue("bolHideCombinedFld", bolHideCombinedFld);

            DateTime asDate = ((ExDateCtrl)hoster.GetUserCtrlFromName("asOn")).DateValue;
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");

            // "As On" and the date are joined with no space, so an as-on date of 15 March 2024
            // shows as "As On15/03/2024".
            crReport.SetParameterValue("FromToDate", "As On" + asDate.ToString("dd/MM/yyyy"));

        }

        /// <summary>
        /// Returns one row per party document dated on or before the as-on date that still has an
        /// unadjusted amount, with its open debit or credit, its age in days and a group label.
        /// </summary>
        private DataTable GetTableBasedOnCondition(SelectionHoster hoster)
        {
            string selectionCond = "";
            DateTime asDate = ((ExDateCtrl)hoster.GetUserCtrlFromName("asOn")).DateValue;

            // The three debtor sub types get the same Debtor filter here, and the three creditor
            // ones the same Creditor filter; any other sub type adds no ledger type filter.
            if (_subReportType == eReportType.OutstandingWithDateAllDebtor ||
               _subReportType == eReportType.OutstandingWithDateAllDebtorDebitOnly ||
               _subReportType == eReportType.OutstandingWithDateAllDebtorCreditOnly
               )
            {
                selectionCond = " AND LT.vTypeName = N'Debtor' ";
                selectionCond += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "debtorChk",
                    "GL.iLedgerID");
            }
            else if (_subReportType == eReportType.OutstandingWithDateAllCreditor ||
               _subReportType == eReportType.OutstandingWithDateAllCreditorCreditOnly ||
               _subReportType == eReportType.OutstandingWithDateAllCreditorDebitOnly
               )
            {
                selectionCond = " AND LT.vTypeName = N'Creditor' ";
                selectionCond += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "creditorChk",
                    "GL.iLedgerID");
            }

            if (WithGroupReport == true)
            {
                // Category selections filter on the secondary group id and party group selections
                // on the primary group id.
                selectionCond += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "partyCategoryChk",
                 "GL.iPartySGroupID");
                selectionCond += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "partyGroupChk",
                 "GL.iPartyPGroupID");
            }

            StringBuilder sbQ = new StringBuilder ();
                    sbQ.AppendLine("SELECT ");
                    sbQ.AppendLine("  iPartyLedgerID AS LID");
                    sbQ.AppendLine("	,vLedgerName AS Ledger");
                    if (WithGroupReport == true)
                    {
                       if(WithGroup==true)
                       {
                           sbQ.AppendLine(" ,ISNULL(vPartyPGroupName,'N/A') AS Group1 ");
                       }
                       else
                       {
                           sbQ.AppendLine (" , ISNULL(vPartySGroupName,'N/A') AS Group1 ");
                       }

                    }
                    else
                    {
                       // An empty Group1 keeps the same column set whichever branch runs, so the
                       // report always receives a Group1 field.
                       sbQ.AppendLine (" ,'' AS Group1 ");
                    }
                    
                    sbQ.AppendLine("	,dteDocDate AS [Date]");
                    sbQ.AppendLine("	,iShowDocID AS [Doc No]");
                    sbQ.AppendLine("	,vRefNo AS RefNo");
                    sbQ.AppendLine("	,vDocType AS [Type]");
                    sbQ.AppendLine("	,dPartyAmount AS [Doc Amount]");
                    sbQ.AppendLine("	,[Day]");
                    sbQ.AppendLine("	,Debit");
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
                    // Only the side matching the document's Dr or Cr mark gets a value, the
                    // document amount less everything adjusted against it; the other side is 0. A
                    // Dr document of 1000 adjusted by 300 and 200 gives Debit 500 and Credit 0.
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
                    // Age counts to @QueryDate, which is the day after the as-on date, so a
                    // document dated 10 March on an as-on date of 15 March is 6 days old.
                    sbQ.AppendLine("	,ISNULL(DATEDIFF(dd, dteDocDate, @QueryDate ), 0) AS [Day]");
                    sbQ.AppendLine("FROM PartyAdjustable AS PAD");
                    sbQ.AppendLine("INNER JOIN GLedger AS GL ON PAD.iPartyLedgerID = GL.iLedgerID");
                    sbQ.AppendLine("LEFT OUTER JOIN PartyPGroup AS PPG ON PPG.iPartyPGroupID = GL.iPartyPGroupID");
                    sbQ.AppendLine("LEFT OUTER JOIN PartySGroup AS PSG ON PSG.iPartySGroupID = GL.iPartySGroupID");
                    // When a Debtor or Creditor filter is added, ledgers with no ledger type drop
                    // out, because vTypeName is NULL for them.
                    sbQ.AppendLine("LEFT OUTER JOIN LedgerType AS LT ON LT.iLedgerTypeID = GL.iLedgerTypeID");
                    sbQ.AppendLine("LEFT OUTER JOIN ");
                    sbQ.AppendLine("(");
                    // Adjustments are summed per transaction id before the join, so each document
                    // meets at most one debit row and one credit row and is never repeated.
                    sbQ.AppendLine("SELECT     ");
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

                    // Because @QueryDate is the day after the as-on date, the strict less-than
                    // keeps documents on the as-on date itself; selectionCond follows directly.
                    sbQ.AppendLine(" WHERE  (dteDocDate < @QueryDate) "+selectionCond);
                    sbQ.AppendLine(") final");
                    // Documents whose open amount is zero or negative, that is fully or
                    // over-adjusted ones, are dropped.
                    sbQ.AppendLine(" WHERE (Debit + Credit) > 0");
                    sbQ.AppendLine(" ORDER BY  vLedgerName ,[Date]");

            string sSQL = sbQ.ToString();
            SqlCommand cmd = new SqlCommand(sSQL, _dbh.GetConnection());
            // One day is added so that the query's strict less-than test still includes the as-on
            // date and the age is counted to the next day.
            cmd.Parameters.Add("@QueryDate", SqlDbType.SmallDateTime).Value = asDate.AddDays(1);

            return _dbh.GetInitedDataTableObject(cmd, true);
        }

    }
}
