/*
 * Fills the product category master report. After the shared base values, TOP is always an empty
 * string and categoryCondt is a condition built from the categoryChk selection on column
 * iSGroupCode.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;

namespace WELMERIO.Report.MasterReports.Classes
{
    class ProductCategoryParam : MasterReportParamSetterBase
    {
        public ProductCategoryParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.ProductCategoryMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);

            string strCategoryCondt = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "categoryChk", "iSGroupCode");
            crReport.SetParameterValue("TOP", "");
            crReport.SetParameterValue("categoryCondt", strCategoryCondt);
        }
    }
}
