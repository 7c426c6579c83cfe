/*
 * Builds the stock level status report screen. Setparametters passes the option host, report
 * service, database handle and company settings to a StockLevelReportBtnHandler, has it place its
 * single-menu buttons on the left, and then has it load saved user choices.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.StockReports.Services
{
    public class RenbeVoStockLevelStatusReport : ReportingServiceBase
    {
        public RenbeVoStockLevelStatusReport()
            : base(new ReportService())
        {
        }
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase rptBtnHandlerBase = new StockLevelReportBtnHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);
            rptBtnHandlerBase.AddButtonsToLeftLayout(base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Follows button creation, so the stored preferences apply to buttons that already
            // exist.
            rptBtnHandlerBase.LoadSavedUserPreference();
        }
    }
}
