/*
 * Maps the four buttons of the TaxReconciliationMenu to the reconciliation reports. The menu name
 * is fixed here. The main report type comes from the viewer service, such as POST_REP_SALES from
 * the sale reconciliation service, and goes to the base class together with the menu.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.Reconciliation.Service
{
    /// <summary>
    /// Button handler of the tax reconciliation menu; the main report type picks the sale or the
    /// purchase documents.
    /// </summary>
    class TaxReconciliationBtnHandler : ReportButtonHandler
    {
        public TaxReconciliationBtnHandler(eMainReportType mainReportType, ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company)
            : base(mainReportType, service, company, exOptionDisplay, dbh, "TaxReconciliationMenu")
        {
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // Any label ID outside these four matches no case, and nothing opens.
            switch (sLabelID)
            {
                // Each case passes a report type, a short caption and a heading that is the
                // caption followed by Reconciliation.
                case "taxLedgerPercentage":
                    IniitializeUserSelectionView(eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERTAXPEERSENTVSDOCUMENTLEDGERANDPERSENT, "Tax Ledger And Rate", "Tax Ledger And Rate Reconciliation"); break;
                case "taxTypePercentage":
                    IniitializeUserSelectionView(eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXTYPEPERCENTAGESENTVSDOCUMENTTYPEANDPERSENT, "Tax Type And Rate", "Tax Type And Rate Reconciliation"); break;
                case "taxLedgerTaxType":
                    IniitializeUserSelectionView(eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERANDTAXTYPESENTVSDOCUMENTTYPEANDLEDGER, "Tax Ledger And Tax Type", "Tax Ledger And Tax Type Reconciliation"); break;
                // The user sees taxPercentageZero as Rate Without Tax.
                case "taxPercentageZero":
                    IniitializeUserSelectionView(eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXPERCENTAGEZERO, "Rate Without Tax", "Rate Without Tax Reconciliation"); break;
            }
        }
    }
}
