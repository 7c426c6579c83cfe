using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockLedger
{
    /// <summary>
    /// Stock ledger summary layout a location and product.
    /// </summary>
    public class LOC_StockSummaryReportProduct : ReportClass
    {
    }
}
