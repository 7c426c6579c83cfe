/*
 * Service entry for the cash/bank double-column report. When parameters are set, it builds a
 * DailyRegisterReportBtnHandler on the "DayBookDoubleColumnMenu" menu key. It adds the handler's
 * buttons to the viewer's left panel and then loads the user's saved preferences.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.CaskBankRegisters.Services
{
    public class CashBankDoubleColumn : ReportingServiceBase
    {
        public CashBankDoubleColumn()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase btnsKeyEvent = new DailyRegisterReportBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo,"DayBookDoubleColumnMenu");
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Preferences are loaded after the buttons are placed in the panel.
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }
}
