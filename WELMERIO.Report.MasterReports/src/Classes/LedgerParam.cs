/*
 * Sets the ledger master report's parameters. After the shared base values it passes an empty
 * WhereCondition and forAgent set to false, so no user selection is read and the report always
 * gets the same two fixed values.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;

namespace WELMERIO.Report.MasterReports.Classes
{
    class LedgerParam : MasterReportParamSetterBase
    {
        public LedgerParam(ICompanySettings settings)
            : base(eMainReportType.MasterReport, eReportType.LedgerMaster, settings)
        {

        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            crReport.SetParameterValue("WhereCondition", "");
            crReport.SetParameterValue("forAgent", false);
        }
    }
}
