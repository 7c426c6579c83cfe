using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.CReports.FinalAccount
{
    /// <summary>
    /// Ledger-wise trial balance layout.
    /// </summary>
    public class LedgerTrial : ReportClass
    {
    }
}
