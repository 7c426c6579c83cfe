/*
 * Service entry for the main cash/bank register. It creates DailyRegisterReportBtnHandler through
 * the four-argument constructor, so the default "DayBookMenu" key is used. It adds the handler's
 * buttons to the viewer's left panel and then loads the user's saved preferences.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.CaskBankRegisters.Services
{
    public class RenbeVoCashBankRegisters : WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase
    {
        public RenbeVoCashBankRegisters()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {          
            ReportHosterBtnHandlerBase btnsKeyEvent = new DailyRegisterReportBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo);
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Runs after the buttons are in place, matching the order used by the other cash/bank
            // services.
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }    
}
