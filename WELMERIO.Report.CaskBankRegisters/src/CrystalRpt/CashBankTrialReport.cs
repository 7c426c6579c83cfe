using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.CaskBankRegisters.CrystalRpt
{
    /// <summary>
    /// Cash/bank trial layout: opening, receipts, payments and closing of each ledger.
    /// </summary>
    public class CashBankTrialReport : ReportClass
    {
    }
}
