/*
 * Hosts the debtor and creditor ledger report on a reporting base given a new ReportService. Its
 * Setparametters override builds a DebtorCreditorBtnHandler on the viewer's option display with
 * the given DBH and company info. It adds that handler's buttons to the left flow panel, then
 * loads the saved user preference.
 */
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;

using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Interfaces;


namespace WELMERIO.Report.LedgerReports.Services
{
    public class RenbeVoDebtorCreditorLedgerReport : ReportingServiceBase
    {
        public RenbeVoDebtorCreditorLedgerReport()
            : base(new ReportService())
        {           
        }

        protected override void Setparametters(DBH dbh)
        {
            DebtorCreditorBtnHandler debtorCredditorportBtn = new DebtorCreditorBtnHandler(
                this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, base.CompanyInfo);
            debtorCredditorportBtn.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            debtorCredditorportBtn.LoadSavedUserPreference();
        }
    }
}
