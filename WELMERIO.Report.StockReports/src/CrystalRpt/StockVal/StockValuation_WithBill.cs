using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt.StockVal
{
    /// <summary>
    /// Stock valuation layout with the bills that make up each balance.
    /// </summary>
    public class StockValuation_WithBill : ReportClass
    {
    }
}
