/*
 * Fills the store master report. Besides the shared values and an empty TOP, it passes the default
 * location name from settings and a locationCondition built from the storeChk selection on
 * iLocationID. The default location is sent whatever the user selects.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.Classes
{
    class StoreMasterParam : MasterReportParamSetterBase
    {
        public StoreMasterParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.ProductCategoryMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            crReport.SetParameterValue("TOP", "");

            crReport.SetParameterValue("DefaultLocation", _settings.DefaultLocationName);
            string strStoreCondt = UserSelectionSupport.GetSimpleSelectionConditionFirstIdIsNull(hoster, "storeChk", "iLocationID");

            crReport.SetParameterValue("locationCondition", strStoreCondt);

        }
    }
}
