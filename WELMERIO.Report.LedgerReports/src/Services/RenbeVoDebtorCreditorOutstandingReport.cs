/*
 * Hosts the debtor and creditor outstanding report. The constructor hands a new ReportService to
 * the reporting base. Setparametters builds a DebtorCreditorOutstandingBtnHandler on the viewer's
 * option display with the given DBH and company info.
 */
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;

using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Interfaces;


namespace WELMERIO.Report.LedgerReports.Services
{
    public class RenbeVoDebtorCreditorOutstandingReport: ReportingServiceBase
    {
        public RenbeVoDebtorCreditorOutstandingReport()
            : base(new ReportService())
        {           
        }

        protected override void Setparametters(DBH dbh)
        {
            DebtorCreditorOutstandingBtnHandler debtorCreditorOutstanding = 
                new DebtorCreditorOutstandingBtnHandler(
                this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, base.CompanyInfo);
            // Buttons are added to the left panel before the saved preference is loaded, in the
            // same order the other ledger report hosts use.
            debtorCreditorOutstanding.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            debtorCreditorOutstanding.LoadSavedUserPreference();
        }
    }
}
