using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger.Batch
{
    /// <summary>
    /// Stock ledger summary layout a location and product, in the secondary unit.
    /// </summary>
    public class LOC_StockSummaryReportProductSU : ReportClass
    {
    }
}
