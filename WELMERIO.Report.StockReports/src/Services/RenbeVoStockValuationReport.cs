/*
 * Builds the stock valuation report screen. Setparametters hands the option host, report service,
 * database handle and company settings to a StockValuationReportBtnHandler, has it put buttons in
 * the left flow panel, and then has it restore saved choices.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.StockReports.Services
{
    public class RenbeVoStockValuationReport : ReportingServiceBase
    {
        public RenbeVoStockValuationReport()
            : base(new ReportService())
        {
        }
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase rptBtnHandlerBase = new StockValuationReportBtnHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);
            rptBtnHandlerBase.AddButtonsToLeftLayout(base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Ordered after AddButtonsToLeftLayout, so the saved preferences load once the buttons
            // exist.
            rptBtnHandlerBase.LoadSavedUserPreference();
        }
    }
}
