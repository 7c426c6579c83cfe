using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.CReports.Stock
{
    /// <summary>
    /// Stock cross-tab layout of sizes by category, group and MRP.
    /// </summary>
    public class StockCrossTabSizeByCategoryGroupMRP : ReportClass
    {
    }
}
