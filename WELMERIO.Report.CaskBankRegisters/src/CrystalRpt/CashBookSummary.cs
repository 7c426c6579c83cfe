using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.CaskBankRegisters.CrystalRpt
{
    /// <summary>
    /// Cash/bank register layout: receipts and payments a day with the day's closing balance.
    /// </summary>
    public class CashBookSummary : ReportClass
    {
    }
}
