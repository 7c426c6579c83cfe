/*
 * Builds the batch valuation report screen. Setparametters creates a
 * StockBatchValuationReportBtnHandler with the option host, report service, database handle and
 * company settings, has it fill the left flow panel with buttons, and then has it restore saved
 * user choices.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.StockReports.Services
{
    public class RenbeVoStockBatchValuationReport : ReportingServiceBase
    {
        public RenbeVoStockBatchValuationReport()
            : base(new ReportService())
        {
        }
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase rptBtnHandlerBase = new StockBatchValuationReportBtnHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);
            rptBtnHandlerBase.AddButtonsToLeftLayout(base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // The buttons are added first, so the preferences load against a populated panel.
            rptBtnHandlerBase.LoadSavedUserPreference();
        }
    }
}
