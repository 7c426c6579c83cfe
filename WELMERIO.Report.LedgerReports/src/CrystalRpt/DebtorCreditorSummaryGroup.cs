using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Debtor/creditor summary layout grouped by party group or category.
    /// </summary>
    public class DebtorCreditorSummaryGroup : ReportClass
    {
    }
}
