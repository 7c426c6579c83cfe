/*
 * Builds the stock ledger report screen. Setparametters wires a StockLedgerMenuBtnHandler to the
 * option host, report service, database handle and company settings, has it lay out buttons in the
 * left flow panel, and then has it load saved preferences.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.StockReports.Services
{
    public class RenbeVoStockLedgerReport : ReportingServiceBase
    {
        public RenbeVoStockLedgerReport()
            : base(new ReportService())
        {
        }
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase rptBtnHandlerBase = new StockLedgerMenuBtnHandler(this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, this.CompanyInfo);
            rptBtnHandlerBase.AddButtonsToLeftLayout(base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Runs after AddButtonsToLeftLayout, so saved preferences see the ledger buttons
            // already in place.
            rptBtnHandlerBase.LoadSavedUserPreference();
        }
    }
}
