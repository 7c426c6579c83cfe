/*
 * Fills the party group master report the same way as the party category report. TOP is always
 * empty, and PAGCondition holds a filter built from the partyGroupChk selection on column
 * iPartyPGroupID, set after the shared base values.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;

namespace WELMERIO.Report.MasterReports.Classes
{
    class PartyGroupParam : MasterReportParamSetterBase
    {
        public PartyGroupParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.PartyGroupMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);

            string strTopCondt = "";
            string strWhereCondt = UserSelectionSupport.GetSimpleSelectionConditionFirstIdIsNull(hoster, "partyGroupChk", "iPartyPGroupID");

            crReport.SetParameterValue("TOP", strTopCondt);
            crReport.SetParameterValue("PAGCondition", strWhereCondt);
        }
    }
}
