/*
 * Builds the batch-wise stock report screen. Setparametters gives a StockBatchReportBtnHandler the
 * option host, report service, database handle and company settings, has it add buttons to the
 * left flow panel, and then has it reload the user's saved preferences.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.StockReports.Services
{
    public class RenbeVoStockBatchReport : ReportingServiceBase
    {
        public RenbeVoStockBatchReport()
            : base(new ReportService())
        {
        }
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase rptBtnHandlerBase = new StockBatchReportBtnHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);
            rptBtnHandlerBase.AddButtonsToLeftLayout(base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Comes last so that the handler's buttons already exist when the saved preferences
            // are applied.
            rptBtnHandlerBase.LoadSavedUserPreference();
        }
    }
}
