/*
 * Sets the cost-center ledger report's filter parameters from the host's selection checklists and
 * SupZero checkbox, then its upper-cased heading. It finally delegates to LedgerReportParamBase
 * for the date parameters and version text.
 */
namespace WELMERIO.Report.LedgerReports.Classes
{
    using WELMERIO.Report.ReportCtrls;
    using WELMERIO.Report.ReportCtrls.ExCtrls;
    using WELMERIO.Report.ReportingBase.Classes;
    using WELMERIO.Report.ReportingBase.Interfaces;
    using System;

    internal class LedgerWithCostCenterParamSetter : LedgerReportParamBase
    {
        public LedgerWithCostCenterParamSetter(eMainReportType type, ICompanySettings settings) : base(type, settings)
        {
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExCheckBox userCtrlFromName = (ExCheckBox) hoster.GetUserCtrlFromName("SupZero");
            string simpleSelectionCondition = string.Empty;
            // The string from UserSelectionSupport is passed to the report unchanged as a text
            // parameter.
            simpleSelectionCondition = WELMERIO.Report.ReportCtrls.Classes.UserSelectionSupport.GetSimpleSelectionCondition(hoster, "costCenterMasChk", "LT.iCostCenterID");
            crReport.SetParameterValue("CostCenterWhereCondition", simpleSelectionCondition);
            simpleSelectionCondition = WELMERIO.Report.ReportCtrls.Classes.UserSelectionSupport.GetSimpleSelectionCondition(hoster, "ledgerWithCostChk", "GL.iLedgerID");
            crReport.SetParameterValue("WhereCondition", simpleSelectionCondition);
            // Reset so that an unchecked SupZero sends an empty SuppressCondition instead of the
            // ledger condition still held in the variable.
            simpleSelectionCondition = "";
            if (userCtrlFromName.SelectedValue == "Checked")
            {
                // The SQL fragment keeps only rows with a non-zero GL.dBalance, and its leading
                // AND lets it follow an existing condition.
                simpleSelectionCondition = "AND GL.dBalance <> 0";
            }
            crReport.SetParameterValue("SuppressCondition", simpleSelectionCondition);
            base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);
        }
    }
}
