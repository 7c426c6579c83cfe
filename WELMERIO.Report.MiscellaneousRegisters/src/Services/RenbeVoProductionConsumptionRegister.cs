using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.MiscellaneousRegisters.Services
{
    /// <summary>
    /// Viewer service for the consumption register (the production documents with the consumption); its menu is ConsumptionRegisterMenu.
    /// </summary>
    public class RenbeVoProductionConsumptionRegister : WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase
    {
        public RenbeVoProductionConsumptionRegister()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase btnsKeyEvent = new MiscellaneousRegisterBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo, "ConsumptionRegisterMenu");
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }
}
