/*
 * Builds the stock batch expiry report screen. Setparametters gives a
 * StockBatchExpiryReportBtnHandler the option host, report service, database handle and company
 * settings, has it add buttons to the left flow panel, and then has it reload saved preferences.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.StockReports.Services
{
    public class StockBatchExpiryReport : ReportingServiceBase
    {
        public StockBatchExpiryReport()
            : base(new ReportService())
        {
        }
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase rptBtnHandlerBase = new StockBatchExpiryReportBtnHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);
            rptBtnHandlerBase.AddButtonsToLeftLayout(base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Runs after the buttons are added, so the saved choices are applied to an already
            // built panel.
            rptBtnHandlerBase.LoadSavedUserPreference();
        }
    }
}
