using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Ledger daily summary layout grouped by party group or category.
    /// </summary>
    public class LedgerDailySummaryWithGroup : ReportClass
    {
    }
}
