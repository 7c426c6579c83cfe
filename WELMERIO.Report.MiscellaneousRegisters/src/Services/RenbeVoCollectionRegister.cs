/*
 * Opens the collection register viewer by putting a miscellaneous register button handler, set to
 * the CollectionRegisterMenu menu, on the viewer's left panel.
 */
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.MiscellaneousRegisters.Services
{
    /// <summary>
    /// Viewer service for the collection register; its menu is CollectionRegisterMenu.
    /// </summary>
    public class RenbeVoCollectionRegister : WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase
    {
        /// <summary>
        /// Each instance gets a new ReportService of its own.
        /// </summary>
        public RenbeVoCollectionRegister()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase btnsKeyEvent = new MiscellaneousRegisterBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo, "CollectionRegisterMenu");
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Saved user preferences are loaded only after the buttons are on the panel.
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }
}
