/*
 * Report setter for the HSN master that adds nothing of its own: it fixes the sub report type at
 * construction and applies only the shared CompanyName, ReportName and application text from the
 * base.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.Classes;


namespace WELMERIO.Report.MasterReports.Classes
{
    class HSNMaster: MasterReportParamSetterBase
    {
        public HSNMaster(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.HSNMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
        }
    }
}
