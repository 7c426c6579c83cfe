using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.CReports.Stock
{
    /// <summary>
    /// Stock particulars layout with sizes.
    /// </summary>
    public class StockParticularsWithSize : ReportClass
    {
    }
}
