using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    /// <summary>
    /// Stock batch summary layout with batch fields.
    /// </summary>
    public class StockBatchSummaryReportB : ReportClass
    {
    }
}
