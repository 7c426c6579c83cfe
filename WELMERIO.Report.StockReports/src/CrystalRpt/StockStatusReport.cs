using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt
{
    /// <summary>
    /// Stock status layout: each product's balance against its marked level.
    /// </summary>
    public class StockStatusReport : ReportClass
    {
    }
}
