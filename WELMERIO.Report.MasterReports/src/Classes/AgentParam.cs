/*
 * Configures the agent variant of a master report. The shared setup in the base class runs first,
 * then this class adds a filter on bolISAgent and sets the forAgent flag on the Crystal report.
 */
using WELMERIO.Report.MasterReports.CrystalRpt;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using System.Windows.Forms;
namespace WELMERIO.Report.MasterReports.Classes
{
    class AgentParam : MasterReportParamSetterBase
    {
        public AgentParam(ICompanySettings settings) : base(eMainReportType.Agent, eReportType.AgentMaster, settings)
        {

        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            // The text starts with a space and AND, so it is shaped to follow another condition
            // rather than to stand alone.
            crReport.SetParameterValue("WhereCondition", " AND bolISAgent=1");
            crReport.SetParameterValue("forAgent", true);
        }
    }
}
