/*
 * Fills the Crystal Reports parameters for a register grouped first by date and then by tax type.
 * It reads three selection controls from the hoster by name and lets the base setter assign the
 * common parameters. It then fixes the grouping, clears the item conditions and picks suppression
 * flags for summary or detail mode.
 */
using System;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    class DateWiseTaxTypeWiseParamSetter : RegisterReporParamSetter
    {
        public DateWiseTaxTypeWiseParamSetter(eMainReportType  type, ICompanySettings settings)
            : base(type, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // The casts throw if a named control is of another type.
            ExMultipleChoiceBox SummaryTotal = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox ShowItemDetail = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            ExMultipleChoiceBox ddl = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");

            

            base.SetParametters(crReport, reportPresenter, hoster);
            crReport.SetParameterValue("Group1", "D");
            crReport.SetParameterValue("Group2", "TAT");

            // Both condition parameters get the same empty string.
            string strUCond = "";
            crReport.SetParameterValue("ItemCondition", strUCond);
            crReport.SetParameterValue("SubItemCondition", strUCond);


            // Lowercasing makes "S" and "s" both choose summary mode.
            if (ddl.Value.ToLower() == "s")
            {
                // For example, a summary total of "d" shows daily totals and hides monthly ones,
                // and any other value swaps the two.
                if (SummaryTotal.Value.ToLower() == "d")
                {
                    crReport.SetParameterValue("SuppDailyTotal", false);
                    crReport.SetParameterValue("SuppMonthTot", true);
                }
                else
                {
                    crReport.SetParameterValue("SuppDailyTotal", true);
                    crReport.SetParameterValue("SuppMonthTot", false);
                }
                crReport.SetParameterValue("SuppG2Heading", true);
            }
            else
            {
                // Only the exact string "Checked" turns item detail on; otherwise these four
                // parameters are not set here.
                if(ShowItemDetail.SelectedValue == "Checked")
                {
                    crReport.SetParameterValue("SuppItmDet", false);
                    crReport.SetParameterValue("ShowQtyHeader", 1);
                    crReport.SetParameterValue("SuppQtyLeft", false);
                    crReport.SetParameterValue("SuppQtyRight", true);
                }
                // In detail mode, daily totals and the second group's heading, totals and
                // separator all stay visible.
                crReport.SetParameterValue("SuppDailyTotal", false);
                crReport.SetParameterValue("SuppG2Heading", false);
                crReport.SetParameterValue("SuppG2Tot", false);
                crReport.SetParameterValue("SuppG2TotalSeparator", false);
            }

        }
    }
}
