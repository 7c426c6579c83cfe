/*
 * Opens the inter-stock transfer register viewer by putting a miscellaneous register button
 * handler for the InterStockTransferMenu menu on the viewer's left panel.
 */
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.MiscellaneousRegisters.Services
{
    /// <summary>
    /// Viewer service for the inter-stock transfer register; its menu is InterStockTransferMenu.
    /// </summary>
    public class RenbeVoInterStockTransferRegister : WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase
    {
        public RenbeVoInterStockTransferRegister()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            // A new handler is built on each call, from the viewer's hosting control, RptService,
            // dbh and the company settings.
            ReportHosterBtnHandlerBase btnsKeyEvent = new MiscellaneousRegisterBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo, "InterStockTransferMenu");
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Preferences load after the buttons are added.
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }
}
