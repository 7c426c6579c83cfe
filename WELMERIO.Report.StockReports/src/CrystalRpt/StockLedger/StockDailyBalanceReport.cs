using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger
{
    /// <summary>
    /// Stock ledger layout with the balance at the end of each day.
    /// </summary>
    public class StockDailyBalanceReport : ReportClass
    {
    }
}
