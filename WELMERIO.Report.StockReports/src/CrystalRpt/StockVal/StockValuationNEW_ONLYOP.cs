using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockVal
{
    /// <summary>
    /// Stock valuation layout of the opening stock only.
    /// </summary>
    public class StockValuationNEW_ONLYOP : ReportClass
    {
    }
}
