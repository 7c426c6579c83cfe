using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Product group master layout.
    /// </summary>
    public class ProductGroupMaster : ReportClass
    {
    }
}
