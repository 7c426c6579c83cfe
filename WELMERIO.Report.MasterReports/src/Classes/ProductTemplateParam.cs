/*
 * Fills the product template report with only the shared base values and an empty TOP parameter.
 * No user selection is read, so the report gets the same values every time.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.Classes
{
    class ProductTemplateParam : MasterReportParamSetterBase
    {
        public ProductTemplateParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.ProductCategoryMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            crReport.SetParameterValue("TOP", "");

        }
    }
}
