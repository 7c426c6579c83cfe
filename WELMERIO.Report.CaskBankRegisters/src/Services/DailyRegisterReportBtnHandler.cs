/*
 * Shared button handler for the daily cash/bank registers. It is built on a menu key, given
 * explicitly or defaulting to "DayBookMenu", and it turns off heading editing. LoadMenuBtnOptions
 * maps three menu labels to the register, trial and double-column selection views. The register,
 * trial and double-column services all reuse it with different menu keys.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.CaskBankRegisters.Services
{
    class DailyRegisterReportBtnHandler : ReportButtonHandler
    {
        /// <summary>
        /// Used when a service needs its own menu layout, such as the trial and double-column
        /// menus.
        /// </summary>
        public DailyRegisterReportBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company, string menuxml)
            : base(eMainReportType.CashBankRegisters, service, company, exOptionDisplay, dbh, menuxml)
        {
            _reportHostingCtrl.HostedReportPresenter.EnableReportHeadingEditOpt = false;
        }

        /// <summary>
        /// Default overload: takes "DayBookMenu" as the menu key.
        /// </summary>
        public DailyRegisterReportBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company)
            : base(eMainReportType.CashBankRegisters, service, company, exOptionDisplay, dbh, "DayBookMenu")
        {
            _reportHostingCtrl.HostedReportPresenter.EnableReportHeadingEditOpt = false;
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {           
            // Labels are compared exactly; a label not listed opens no view.
            if (sLabelID == "DayBookRegister")
            {
                IniitializeUserSelectionView(eReportType.CashBank, "Cash/Bank Register", "Cash/Bank Register");
            }
            else if (sLabelID == "cashBankTrial")
            {
                IniitializeUserSelectionView(eReportType.CashBankTrial, "Cash/Bank Trial", "Cash/Bank Trial");
            }
            else if (sLabelID == "cashBankDoubleColumn")
            {
                IniitializeUserSelectionView(eReportType.CashBankDoubleColumn, "Cash/Bank Double Column", "Cash/Bank Double Column");
            }           
        }
    }
}
