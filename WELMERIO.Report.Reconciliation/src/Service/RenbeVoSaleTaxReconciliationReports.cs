using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.Reconciliation.Service
{
    /// <summary>
    /// Viewer service for the sale tax reconciliation: checks the sale documents' taxes against
    /// the chosen tax ledger, type and rate.
    /// </summary>
    public class RenbeVoSaleTaxReconciliationReports : WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase
    {
        public RenbeVoSaleTaxReconciliationReports()
            : base(new ReportService())
        {
        }

        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase btnsKeyEvent = new TaxReconciliationBtnHandler(eMainReportType.POST_REP_SALES, RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo);
            btnsKeyEvent.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            btnsKeyEvent.LoadSavedUserPreference();
        }
    }
}
