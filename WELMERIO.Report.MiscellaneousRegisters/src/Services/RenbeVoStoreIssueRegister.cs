/*
 * Opens the store issue register viewer by putting a miscellaneous register button handler for the
 * StoreIssueMenu menu on the viewer's left panel.
 */
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.MiscellaneousRegisters.Services
{
    /// <summary>
    /// Viewer service for the store issue register; its menu is StoreIssueMenu.
    /// </summary>
    public class RenbeVoStoreIssueRegister : WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase
    {
        public RenbeVoStoreIssueRegister()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            // A new handler is built on each call, from the viewer's hosting control, RptService,
            // dbh and CompanyInfo.
            ReportHosterBtnHandlerBase btnsKeyEvent = new MiscellaneousRegisterBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo, "StoreIssueMenu");
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // This runs only once the buttons are on the panel.
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }
}
