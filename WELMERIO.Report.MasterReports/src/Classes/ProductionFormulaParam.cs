/*
 * Fills the production formula report. After the shared values, TOP is set to an empty string and
 * formulaCondition holds a condition built from the productionFormulaChk selection on
 * Items.iItemCode, so the filter is on item codes.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.Classes
{
    class ProductionFormulaParam : MasterReportParamSetterBase
    {
        public ProductionFormulaParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.ProductCategoryMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            crReport.SetParameterValue("TOP", "");

            string strFormulaCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productionFormulaChk", "Items.iItemCode");

            crReport.SetParameterValue("formulaCondition", strFormulaCondition);
        }
    }
}
