/*
 * Feeds the party-by-agent register into a Crystal report. SetParametters builds a
 * PartyAgent_Register from the base fields and the sub-report type stored by the constructor, then
 * passes it to parpreCrystalReport.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Party;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print PartyWise AgentWise Register.
    /// </summary>
    internal class PartyWiseAgentWiseParamSetter : RegisterReporParamSetter
    {
        /// <summary>
        /// Set once in the constructor and read only by SetParametters.
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="report"></param>
        public PartyWiseAgentWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
        }
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            PartyAgent_Register pa = new PartyAgent_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // The same sub-report type goes to both the register and the report preparation. The
            // flag is false, matching the other setters whose register has no product grouping.
            parpreCrystalReport(hoster, crReport, pa, reportPresenter, _subReportType, false);
        }
    }
}
