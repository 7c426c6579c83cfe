using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Ledger summary layout: opening, debit, credit and closing of each ledger.
    /// </summary>
    public class LedgerSummary : ReportClass
    {
    }
}
