using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockVal
{
    /// <summary>
    /// Stock valuation layout at first-in first-out rates.
    /// </summary>
    public class StockValuationFIFO : ReportClass
    {
    }
}
