/*
 * Opens the journal voucher register viewer by putting a miscellaneous register button handler for
 * the JournalRegisterMenu menu on the viewer's left panel.
 */
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.MiscellaneousRegisters.Services
{
    /// <summary>
    /// Viewer service for the journal voucher register; its menu is JournalRegisterMenu.
    /// </summary>
    public class RenbeVoJournalRegister : WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase
    {
        public RenbeVoJournalRegister()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            // The handler gets the viewer's hosting control, RptService, dbh and CompanyInfo.
            ReportHosterBtnHandlerBase btnsKeyEvent = new MiscellaneousRegisterBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo, "JournalRegisterMenu");
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // This runs only once the buttons are on the panel.
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }
}
