using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Product category master layout.
    /// </summary>
    public class ProductCategoryMaster : ReportClass
    {
    }
}
