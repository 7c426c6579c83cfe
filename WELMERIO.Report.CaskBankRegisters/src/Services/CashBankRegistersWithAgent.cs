/*
 * Service entry for the cash/bank register with agent, together with its own button handler.
 * Setparametters builds the handler on the "DayBookAgentMenu" key, places its buttons in the
 * viewer's left panel and then loads saved user preferences. The handler maps only the label
 * "DayBookWithAgentRegister" to the CashBankRegisterAgent selection view. It uses a dedicated
 * handler because the shared daily register handler does not recognise that label.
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
    public class CashBankRegistersWithAgent : ReportingServiceBase
    {
        public CashBankRegistersWithAgent()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {          
            ReportHosterBtnHandlerBase btnsKeyEvent = new DailyRegisterWithAgentReportBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo);
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }    

    class DailyRegisterWithAgentReportBtnHandler : ReportButtonHandler
    {
        public DailyRegisterWithAgentReportBtnHandler(ReportCtrls.ExReportOptionsDisplay exOptionDisplay, WELMERIO.Report.ReportCtrls.Interfaces.IReportService service, DBH dbh, ICompanySettings company)
            : base(WELMERIO.Report.ReportingBase.Classes.eMainReportType.CashBankRegisters, service, company, exOptionDisplay, dbh, "DayBookAgentMenu")
        {
            // As in the other cash/bank handlers, the report heading cannot be edited.
            _reportHostingCtrl.HostedReportPresenter.EnableReportHeadingEditOpt = false;
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {           
            // Any other label falls through and nothing is opened.
            if (sLabelID == "DayBookWithAgentRegister")
            {
                IniitializeUserSelectionView(eReportType.CashBankRegisterAgent, "Cash/Bank Register with Agent", "Cash/Bank Register with Agent");
            }          
        }
    }
}
