using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockVal
{
    /// <summary>
    /// Stock valuation layout of the opening stock only, batch-wise.
    /// </summary>
    public class StockValuationNEW_ONLYOP_BATCH : ReportClass
    {
    }
}
