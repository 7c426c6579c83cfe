/*
 * Builds the average-rate calculation report screen. Setparametters hands the viewer's option
 * host, the report service, the database handle and the company settings to a
 * StockAvgRateBtnHandler, which places its buttons and then restores saved choices.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.StockReports.Services
{
    public class RenbeVoStockAvgRateCalculation : ReportingServiceBase
    {
        public RenbeVoStockAvgRateCalculation()
            : base(new ReportService())
        {
        }
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase rptBtnHandlerBase = new StockAvgRateBtnHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);
            rptBtnHandlerBase.AddButtonsToLeftLayout(base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Runs after the buttons are in the left panel, so restoring saved choices finds the
            // buttons already there.
            rptBtnHandlerBase.LoadSavedUserPreference();
        }
    }
}
