/*
 * Service entry for the cash/bank negative analysis report, together with its button handler.
 * Setparametters builds the handler on the "DayBookNegativeAnalysisMenu" key, adds its buttons to
 * the left panel and loads saved preferences. The handler answers exactly one menu label by
 * opening the negative-analysis selection view.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.CaskBankRegisters.Services
{
    public class CashBankNegativeAnalysis : ReportingServiceBase
    {
        public CashBankNegativeAnalysis()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase btnsKeyEvent = new CashBankNegativeAnalysisBtnHandler(RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo);
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            btnsKeyEvent.LoadSavedUserPreference(); 
        }
    }

    class CashBankNegativeAnalysisBtnHandler : ReportButtonHandler
    {
        public CashBankNegativeAnalysisBtnHandler(ReportCtrls.ExReportOptionsDisplay exOptionDisplay, WELMERIO.Report.ReportCtrls.Interfaces.IReportService service, DBH dbh, ICompanySettings company)
            : base(WELMERIO.Report.ReportingBase.Classes.eMainReportType.CashBankRegisters, service, company, exOptionDisplay, dbh, "DayBookNegativeAnalysisMenu")
        {
            // Heading editing is turned off in the hosted presenter for this report.
            _reportHostingCtrl.HostedReportPresenter.EnableReportHeadingEditOpt = false;
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {           
            // The comparison is exact and case-sensitive; any other label does nothing.
            if(sLabelID=="cashBankNegAnalysis")
            {
                IniitializeUserSelectionView(eReportType.CashBankNegativeAnalysis, "Cash/Bank Negative Analysis", "Cash/Bank Negative Analysis");
            }           
        }
    }
}
