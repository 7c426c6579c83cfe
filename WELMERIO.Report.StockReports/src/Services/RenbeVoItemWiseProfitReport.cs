/*
 * Entry point for the item-wise profit report, built on ReportingServiceBase with a new
 * ReportService. Its parameter hook attaches the profit menu handler to the viewer window's
 * hosting control.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.StockReports.Services;

namespace WELMERIO.Report.StockReports.Services
{
    /// <summary>
    /// Derived class from ReportingServiceBase 
    /// Override SetParams To MenuBtnByPass Class
    /// </summary>
    public class RenbeVoItemWiseProfitReport : ReportingServiceBase
    {
        public RenbeVoItemWiseProfitReport() : base(new ReportService())
        {
           
        }

        /// <summary>
        /// The handler first adds its buttons to the left flow panel and then loads the saved user
        /// preference, using the hosting control, report service, database handle and company info.
        /// </summary>
        protected override void Setparametters(WELMERIO.Shared.SQLClient.DBH dbh)
        {
            var stockOptions = new ItemWiseProfitReportBtnHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);

            stockOptions.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);

            stockOptions.LoadSavedUserPreference();
        }
    }
}
