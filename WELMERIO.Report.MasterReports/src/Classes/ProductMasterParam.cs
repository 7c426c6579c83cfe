/*
 * Fills the product master report with three separate filters built from the user's picks:
 * products on Items.iItemCode, product groups on Items.iPGroupCode and product categories on
 * Items.iSGroupCode. They are passed as ItemCondt, PGroupID and SGroupID after the shared base
 * values.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.Classes
{
    class ProductMasterParam : MasterReportParamSetterBase
    {
        public ProductMasterParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.ProductCategoryMaster, settings)
        {
 
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            

            // Each helper call reads one check box by name, so renaming a selection control means
            // changing the matching name here.
            string strItemCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productChk", "Items.iItemCode");
            string strPGroupCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productGroupChk", "Items.iPGroupCode");
            string strSGroupCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productCategoryChk", "Items.iSGroupCode");

            crReport.SetParameterValue("ItemCondt", strItemCondition);
            crReport.SetParameterValue("PGroupID", strPGroupCondition);
            crReport.SetParameterValue("SGroupID", strSGroupCondition);
        }
    }
}
