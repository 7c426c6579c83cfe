using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.CaskBankRegisters.CrystalRpt
{
    /// <summary>
    /// Cash/bank negative analysis layout: the days on which a ledger's balance went below zero.
    /// </summary>
    public class CashBankNegativeAnalysisReport : ReportClass
    {
    }
}
