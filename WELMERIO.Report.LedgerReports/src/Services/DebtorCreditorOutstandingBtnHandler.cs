/*
 * Maps the debtor and creditor outstanding menu to report types. The handler registers under the
 * Ledger main report type with the menu key "DebtorCreditorOutstandingMenu". Each recognised label
 * ID sends one outstanding report type to the base class with its two display strings. The type
 * can be plain, grouped, categorised or ageing.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;

using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;

namespace WELMERIO.Report.LedgerReports.Services
{
    class DebtorCreditorOutstandingBtnHandler : ReportButtonHandler 
    {
        public DebtorCreditorOutstandingBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service,
                                          DBH dbh, ICompanySettings company)
            : base(eMainReportType.Ledger, service, company, exOptionDisplay,dbh,
                  "DebtorCreditorOutstandingMenu")
        {

        }


        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // Label IDs here must match those the menu supplies, and an unmatched ID does nothing.
            // The debtor report types are spelled Debitor in the enum, while the labels use
            // Debtor.
            switch (sLabelID)
            {
                 case "DebtorOutstanding":
                    // The type chosen here decides the layout CrystalReportCreator builds later.
                    // Plain outstanding types share BillOutstandingSummary, and grouped and
                    // categorised ones share BillOutstandingWithGroupCategory.
                    base.IniitializeUserSelectionView(eReportType.DebitorOutstanding,
                        "Debtor Outstanding",
                        "Debtor Outstanding");
                    break;
                case "DebtorOutstandingWithGroup":
                    base.IniitializeUserSelectionView(eReportType.DebitorOutstandingWithGroup,
                        "Debtor Outstanding with Group",
                        "Debtor Outstanding with Group");
                    break;
                case "DebtorOutstandingWithCategory":
                    base.IniitializeUserSelectionView(eReportType.DebitorOutstandingWithCategory,
                        "Debtor Outstanding with Category",
                        "Debtor Outstanding with Category");
                    break;
                     case "CreditorOutstanding":
                    base.IniitializeUserSelectionView(eReportType.CreditorOutstanding,
                         "Oustanding Report",
                        "Outstanding Report");
                    break;
                case "CreditorOutstandingWithGroup":
                    base.IniitializeUserSelectionView(eReportType.CreditorOutstandingWithGroup,
                        "Creditor Outstanding with Group",
                        "Creditor Outstanding with Group");
                    break;
                case "CreditorOutstandingWithCategory":
                    base.IniitializeUserSelectionView(eReportType.CreditorOutstandingWithCategory,
                        "Creditor Outstanding with Category",
                        "Creditor Outstanding with Category");
                    break;
                // Only the debtor side has an ageing entry. CrystalReportCreator turns this type
                // into the BillOutstandlingWithDateRanges layout.
                case "DebtorOutstandingAgeingAnalysis":
                    base.IniitializeUserSelectionView(eReportType.DebitorOutstandingAgeingAnalysis,
                        "Outstanding Ageing Analysis",
                        "Outstanding Ageing Analysis");
                    break;

            }
        }

    }
}
