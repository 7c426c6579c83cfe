using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Ledger detail layout with running balance, grouped by party group or category.
    /// </summary>
    public class LedgerDetailsBalanceGroup : ReportClass
    {
    }
}
