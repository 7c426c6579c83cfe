/*
 * Sets the tax computation report's parameters: the base class fills the shared dates, names and
 * range text, then the incReturn check box decides the text of the withReturn parameter.
 */
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Interfaces;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.TaxReports.Classes
{
    class TaxComputationParamSetter : TaxParamSetterBase
    {
        public TaxComputationParamSetter(WELMERIO.Report.ReportingBase.Classes.eReportType retype, ICompanySettings settings)
            : base(WELMERIO.Report.ReportingBase.Classes.eMainReportType.TaxReports, retype, settings)
        { 
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);

            ExCheckBox chkb = (ExCheckBox)hoster.GetUserCtrlFromName("incReturn");
            string sIncRetString = string.Empty;
            // Only the exact text "UnChecked" adds the fragment limiting tc.vDocType to PurDoc and
            // SaleDoc; any other value sends an empty string.
            if (chkb.SelectedValue == "UnChecked")
            {
                sIncRetString = " AND tc.vDocType IN (N'PurDoc',N'SaleDoc')";
            }
            crReport.SetParameterValue("withReturn",sIncRetString);
        }
    }
}
