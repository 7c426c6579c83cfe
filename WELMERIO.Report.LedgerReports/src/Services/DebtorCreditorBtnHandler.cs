/*
 * Turns a pressed button on the debtor and creditor ledger menu into the selection screen for one
 * report type. The constructor hands the Ledger main type, the service, the company settings, the
 * option display, the database handle and the menu name DebtorCreditorMenu to ReportButtonHandler.
 * LoadMenuBtnOptions overrides the base handler: it matches the label ID and passes one report
 * type and one title, given twice, to IniitializeUserSelectionView.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;

using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;

namespace WELMERIO.Report.LedgerReports.Services
{
    /// <summary>
    /// Button handler for the debtor and creditor ledger menu. It covers plain, group, category and
    /// collection reports.
    /// </summary>
    class DebtorCreditorBtnHandler : ReportButtonHandler 
    {
        /// <summary>
        /// Every argument goes straight to the base. Only the Ledger main type and the menu name
        /// are fixed here, so each ledger handler differs from the others mainly by its menu name
        /// and its switch.
        /// </summary>
        public DebtorCreditorBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service,
                                          DBH dbh, ICompanySettings company)
            : base(eMainReportType.Ledger, service, company, exOptionDisplay,dbh,
                  "DebtorCreditorMenu")
        {

        }


        /// <summary>
        /// Group and category buttons go to report types that CrystalReportCreator sends to the
        /// grouped layouts. Plain ledger buttons go to the ungrouped ones.
        /// </summary>
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // Matching is an exact, case-sensitive string comparison. An ID that differs only in
            // case, or a null ID, matches no case and falls through with no effect.
            switch (sLabelID)
            {
                 case "DebtorLedger":
                    base.IniitializeUserSelectionView(eReportType.DebtorLdger,
                        "Debtor Ledger",
                        "Debtor Ledger");
                    break;
                case "DebtorGroup":
                    base.IniitializeUserSelectionView(eReportType.DebtorLdgerWithGroup,
                        "Debtor Ledger with Group",
                        "Debtor Ledger with Group");
                    break;
                case "DebtorCategory":
                    base.IniitializeUserSelectionView(eReportType.DebtorLdgerWithCategory,
                        "Debtor Ledger with Category",
                        "Debtor Ledger with Category");
                    break;
                     case "CreditorLedger":
                    base.IniitializeUserSelectionView(eReportType.CreditorLdger,
                         "Creditor Ledger",
                        "Creditor Ledger");
                    break;
                // The creditor cases follow the three debtor cases above in the same order: plain,
                // group, then category.
                case "CreditorGroup":
                    base.IniitializeUserSelectionView(eReportType.CreditorLdgerWithGroup,
                        "Creditor Ledger with Group",
                        "Creditor Ledger with Group");
                    break;
                case "CreditorCategory":
                    base.IniitializeUserSelectionView(eReportType.CreditorLedgerWithCategory,
                        "Creditor Ledger with Category",
                        "Creditor Ledger with Category");
                    break;
                // Debtor collection and creditor payment both use this report type, so any layout
                // change made for it applies to both buttons.
                case "DebtorCollection":
                    base.IniitializeUserSelectionView(eReportType.DebtorCollection,
                        "Debtor Collection",
                        "Debtor Collection");
                    break;
                // The creditor payment button uses the same report type as debtor collection. Only
                // the title differs.
                case "CreditorCollection":
                    base.IniitializeUserSelectionView(eReportType.DebtorCollection,
                        "Creditor Payment",
                        "Creditor Payment");
                    break;
            }
        }

    }
}
