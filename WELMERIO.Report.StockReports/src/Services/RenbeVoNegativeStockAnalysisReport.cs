/*
 * Entry point for the negative stock analysis report, built on ReportingServiceBase with a new
 * ReportService. Its parameter hook attaches the negative-analysis menu handler to the viewer
 * window's hosting control.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.StockReports.Services;

namespace WELMERIO.Report.StockReports.Services
{
    /// <summary>
    /// Derived class from ReportingServiceBase 
    /// Override SetParams To MenuBtnByPass Class
    /// </summary>
    public class RenbeVoNegativeStockAnalysisReport : ReportingServiceBase
    {
        public RenbeVoNegativeStockAnalysisReport() : base(new ReportService())
        {
           
        }

        /// <summary>
        /// The handler first adds its buttons to the left flow panel and then loads the saved user
        /// preference, in the same order as the item-wise profit report.
        /// </summary>
        protected override void Setparametters(WELMERIO.Shared.SQLClient.DBH dbh)
        {
            var stockNegAna = new NegStockAnalysisReportButtonHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);

            stockNegAna.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);

            stockNegAna.LoadSavedUserPreference();
        }
    }
}
