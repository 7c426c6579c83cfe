/*
 * Common base for the master report setters: it stores the sub report type for subclasses and
 * fills the parameters that every master report shares.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.Classes;

namespace WELMERIO.Report.MasterReports.Classes
{
    class MasterReportParamSetterBase : ReportParamSetterBase
    {
        /// <summary>
        /// Set once in the constructor; subclasses read it to choose their query or filters.
        /// </summary>
        protected eReportType _subReportType;

        public MasterReportParamSetterBase(eMainReportType eReport, eReportType report, ICompanySettings settings)
            : base(eReport, settings)
        {
            _subReportType = report;
        }
        /// <summary>
        /// Every report passed here must define the CompanyName and ReportName parameters and a
        /// text object named txtApplication, because all three are set unconditionally.
        /// txtApplication receives the version setting.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            crReport.SetParameterValue("CompanyName", _settings.CompanyName);
            crReport.SetParameterValue("ReportName", reportPresenter.ReportHeading);

            TextObject txtReportApplication;

            txtReportApplication = (TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"];
            txtReportApplication.Text = _settings.WELMERIOVersion;
        }
    }
}
