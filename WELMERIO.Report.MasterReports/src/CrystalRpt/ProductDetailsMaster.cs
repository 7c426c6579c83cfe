using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Product master layout with the full details of each product.
    /// </summary>
    public class ProductDetailsMaster : ReportClass
    {
    }
}
