using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockVal
{
    /// <summary>
    /// Stock valuation layout at the opening rate.
    /// </summary>
    public class StockValuationNEWOP : ReportClass
    {
    }
}
