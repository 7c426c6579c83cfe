/*
 * Maps each cash/bank report type to the Crystal report class that renders it. The plain register
 * chooses between two layouts depending on the "withdocno" checkbox of the selection hoster passed
 * to the constructor. The other four types each map to one fixed class. Any report type not listed
 * gets null.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.CaskBankRegisters.CrystalRpt;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.CaskBankRegisters.Services
{
    class CrystalReportCreator : ICrystalReportObject
    {
        private eMainReportType _eMainReportType;
        private eReportType _eReportType;
        private SelectionHoster _hoster;
        public CrystalReportCreator(eMainReportType mainreportType, eReportType reportType, SelectionHoster hoster)
        {
            _eMainReportType = mainreportType;
            _eReportType = reportType;
            _hoster = hoster;
        }

        public ReportClass CreateCrystalReport()
        {
            switch(_eReportType)
            {
                    //Cask/Bank Register
                    case eReportType.CashBank:
                    ExCheckBox docWithChk = _hoster.GetUserCtrlFromName("withdocno") as ExCheckBox;
                    if (docWithChk != null)
                    {
                        // The balance layout is chosen only when the control exists and its
                        // SelectedValue is exactly "Checked"; a missing control or any other value
                        // falls back to CashBookSummary.
                        if (docWithChk.SelectedValue == "Checked")
                        {
                            return new CashBookSummaryWithBalance();
                        }
                    }
                    return new CashBookSummary();

                    case eReportType.CashBankTrial:
                    return new CashBankTrialReport();

                    case eReportType.CashBankNegativeAnalysis:
                    return new CashBankNegativeAnalysisReport();

                    case eReportType.CashBankDoubleColumn:
                    return new DoubleColumnCashBank();

                    case eReportType.CashBankRegisterAgent:
                    return new CashBookSummaryWithAgent();
            }
            // Reached for report types with no case above, so callers receive null.
            return null;
        }
    }
}
