using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Debtor/creditor summary layout: opening, debit, credit and closing of each party.
    /// </summary>
    public class DebtorCreditorSummary : ReportClass
    {
    }
}
