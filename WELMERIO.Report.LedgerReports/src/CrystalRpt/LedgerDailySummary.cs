using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Ledger daily summary layout: the debit and credit totals of each day.
    /// </summary>
    public class LedgerDailySummary : ReportClass
    {
    }
}
