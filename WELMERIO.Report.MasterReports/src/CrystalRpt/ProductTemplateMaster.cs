using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Product template master layout.
    /// </summary>
    public class ProductTemplateMaster : ReportClass
    {
    }
}
