using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.CaskBankRegisters.CrystalRpt
{
    /// <summary>
    /// Cash/bank register layout with document numbers and the running balance after each entry.
    /// </summary>
    public class CashBookSummaryWithBalance : ReportClass
    {
    }
}
