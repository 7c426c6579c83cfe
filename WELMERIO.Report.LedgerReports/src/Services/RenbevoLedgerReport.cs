/*
 * Hosts the general ledger report on a reporting base given a new ReportService. Setparametters
 * builds a LedgerReportBtnHandler on the viewer's option display with the given DBH and company
 * info. It adds the handler's buttons to the left flow panel, then loads the saved user
 * preference.
 */
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;

using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Interfaces;


namespace WELMERIO.Report.LedgerReports.Services
{
    public class RenbeVoLedgerReport : ReportingServiceBase
    {
        public RenbeVoLedgerReport()
            : base(new ReportService())
        {           
        }

        protected override void Setparametters(DBH dbh)
        {
            LedgerReportBtnHandler ledgerportBtn = new LedgerReportBtnHandler(
                this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, base.CompanyInfo);
            ledgerportBtn.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            ledgerportBtn.LoadSavedUserPreference();
        }
    }
}
