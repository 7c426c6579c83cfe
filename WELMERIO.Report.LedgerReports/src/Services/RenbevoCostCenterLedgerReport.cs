/*
 * Hosts the cost-center ledger report on a reporting base given a new ReportService.
 * Setparametters wires a CostCenterLedgerReporttnHandler to the viewer's option display, DBH and
 * company info.
 */
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;

using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Interfaces;


namespace WELMERIO.Report.LedgerReports.Services
{
    public class RenbeVoCostCenterLedgerReport : ReportingServiceBase
    {
        public RenbeVoCostCenterLedgerReport()
            :base(new ReportService())
        {           
        }

        protected override void Setparametters(DBH dbh)
        {
            CostCenterLedgerReporttnHandler costcenterportBtn = new CostCenterLedgerReporttnHandler(
                this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, base.CompanyInfo);
            // The handler's buttons go into the left flow panel first, and then the saved user
            // preference is loaded.
            costcenterportBtn.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            costcenterportBtn.LoadSavedUserPreference();
        }
    }
}
