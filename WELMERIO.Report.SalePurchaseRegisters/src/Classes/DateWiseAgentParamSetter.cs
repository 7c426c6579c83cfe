/*
 * Fills a Crystal report with the date-wise, agent-wise register. The constructor keeps the
 * sub-report type and passes the rest to RegisterReporParamSetter. SetParametters builds a
 * Day_AgentRegister from both report types, the inherited _bill and _returnBill and the database
 * handle, then calls parpreCrystalReport with false.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Agent;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print DateWise AgentWise Register.
    /// </summary>
    internal class DateWiseAgentParamSetter : RegisterReporParamSetter
    {
        private eReportType _subReportType;

        public DateWiseAgentParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
        }

        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // This is the same register class that AgentWiseDateWiseParamSetter uses; only the
            // sub-report type passed in tells the two apart.
            Day_AgentRegister register = new Day_AgentRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            parpreCrystalReport(hoster, crReport, register, reportPresenter, _subReportType, false);
        }
    }
}
