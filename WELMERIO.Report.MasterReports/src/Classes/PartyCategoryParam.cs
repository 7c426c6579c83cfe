/*
 * Fills the party category master report. After the shared base values, TOP gets an empty string
 * whatever is selected, and PACCondition gets a filter built from the partyCategoryChk selection
 * on column iPartySGroupID.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;

namespace WELMERIO.Report.MasterReports.Classes
{
    class PartyCategoryParam : MasterReportParamSetterBase
    {
        public PartyCategoryParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.PartyCategoryMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);

            string strTopCondt = "";
            string strWhereCondt = UserSelectionSupport.GetSimpleSelectionConditionFirstIdIsNull(hoster, "partyCategoryChk", "iPartySGroupID");

            crReport.SetParameterValue("TOP", strTopCondt);
            crReport.SetParameterValue("PACCondition", strWhereCondt);
        }
    }
}
