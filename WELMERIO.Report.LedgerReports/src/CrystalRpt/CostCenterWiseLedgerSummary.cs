using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Cost center-wise ledger layout: the totals of each ledger under each cost center.
    /// </summary>
    public class CostCenterWiseLedgerSummary : ReportClass
    {
    }
}
