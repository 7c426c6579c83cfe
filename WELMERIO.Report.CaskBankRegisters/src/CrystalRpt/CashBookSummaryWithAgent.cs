using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.CaskBankRegisters.CrystalRpt
{
    /// <summary>
    /// Cash/bank register layout with the agent of each entry.
    /// </summary>
    public class CashBookSummaryWithAgent : ReportClass
    {
    }
}
