using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Product master layout, one line a product.
    /// </summary>
    public class ProductSummaryMaster : ReportClass
    {
    }
}
