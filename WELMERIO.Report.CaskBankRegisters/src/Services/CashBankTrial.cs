/*
 * Service entry for the cash/bank trial report. It reuses DailyRegisterReportBtnHandler with the
 * "DayBookTrialMenu" key, so its label mapping is the one in that handler. Its buttons are placed
 * in the left panel before saved preferences are loaded.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.CaskBankRegisters.Services
{
    public class CashBankTrial : ReportingServiceBase
    {
        public CashBankTrial()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            // Passing the menu key picks the five-argument constructor, so "DayBookMenu" is not
            // used here.
            ReportHosterBtnHandlerBase btnsKeyEvent = new DailyRegisterReportBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo,"DayBookTrialMenu");
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }    
}
