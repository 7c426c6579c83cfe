/*
 * Fills a Crystal report with the agent-wise, product-wise register. The constructor keeps the
 * sub-report type and passes the rest to RegisterReporParamSetter. SetParametters builds an
 * AgentProduct_Register from both report types, the inherited _bill and _returnBill and the
 * database handle, then hands it to parpreCrystalReport.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Agent;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print AgentWise ProductWise Register.
    /// </summary>
    internal class AgentProductWiseParamSetter : RegisterReporParamSetter
    {
        private eReportType _subReportType;

        public AgentProductWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
        }

        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            AgentProduct_Register register = new AgentProduct_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true as the last argument, as the product-based setters do; the party, agent
            // and user setters pass false.
            parpreCrystalReport(hoster, crReport, register, reportPresenter, _subReportType, true);
        }
    }
}
