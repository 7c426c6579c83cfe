/*
 * Opens the job register viewer by putting a miscellaneous register button handler for the
 * OrderProcessRegisterMenu menu on the viewer's left panel, although the class is declared in the
 * OrderRegisters namespace.
 */
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.MiscellaneousRegisters.Services;

namespace WELMERIO.Report.OrderRegisters.Services
{
    /// <summary>
    /// Viewer service for the job (order process) register; its menu is OrderProcessRegisterMenu.
    /// </summary>
    public class RenbeVoOrderProcessRegister : WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase
    {
        public RenbeVoOrderProcessRegister()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            // The handler is built on each call and shares the viewer's RptService, dbh and
            // CompanyInfo.
            ReportHosterBtnHandlerBase btnsKeyEvent = new MiscellaneousRegisterBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo, "OrderProcessRegisterMenu");
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Preferences load after the buttons are added.
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }
}
