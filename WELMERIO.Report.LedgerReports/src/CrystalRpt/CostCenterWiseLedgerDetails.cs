using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Cost center-wise ledger layout: the entries of each ledger under each cost center.
    /// </summary>
    public class CostCenterWiseLedgerDetails : ReportClass
    {
    }
}
