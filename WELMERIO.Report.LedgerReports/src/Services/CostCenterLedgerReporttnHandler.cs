/*
 * Maps the cost-center ledger menu to report types. The handler registers under the Ledger main
 * report type with the menu key "CostCenterLedgerMenu". When a menu label ID arrives, the override
 * picks the matching report type and passes it to the base class, along with its display strings,
 * to set up the user's selection view.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;

using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;

namespace WELMERIO.Report.LedgerReports.Services
{
    class CostCenterLedgerReporttnHandler : ReportButtonHandler 
    {
        public CostCenterLedgerReporttnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service,
                                          DBH dbh, ICompanySettings company)
            : base(eMainReportType.Ledger, service, company, exOptionDisplay,dbh,
                  "CostCenterLedgerMenu")
        {

        }


        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // A label ID that matches no case does nothing.
            switch (sLabelID)
            {
                case "LedgerCostCenter":
                    base.IniitializeUserSelectionView(eReportType.LedgerWithCostCenter, "Ledger With Cost Center", "Ledger With Cost Center");
                    break; 
                case "CostCenterLedger":
                    base.IniitializeUserSelectionView(eReportType.CostCenterWiseLedger, "Cost Center Wise Ledger", "Cost Center Wise Ledger");
                    break;
            }
        }

    }
}
