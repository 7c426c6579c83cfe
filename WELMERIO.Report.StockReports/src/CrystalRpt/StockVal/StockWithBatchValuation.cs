using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockVal
{
    /// <summary>
    /// Stock valuation layout batch-wise.
    /// </summary>
    public class StockWithBatchValuation : ReportClass
    {
    }
}
