/*
 * Maps the general ledger menu, registered as "LedgerReportMenu" under the Ledger main report
 * type, to a report type. Its one recognised label, "GeneralLedger", opens the selection view for
 * LedgerWiseCostCenter.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;

using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;

namespace WELMERIO.Report.LedgerReports.Services
{
    class LedgerReportBtnHandler : ReportButtonHandler 
    {
        public LedgerReportBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service,
                                          DBH dbh, ICompanySettings company)
            : base(eMainReportType.Ledger, service, company, exOptionDisplay,dbh,
                  "LedgerReportMenu")
        {

        }


        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // Any other label ID is ignored.
            switch (sLabelID)
            {
                 case "GeneralLedger":
                    base.IniitializeUserSelectionView(eReportType.LedgerWiseCostCenter,
                        "General Ledger",
                        "General Ledger");
                    break;

            }
        }

    }
}
