using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Product rate master layout.
    /// </summary>
    public class ProductRateMaster : ReportClass
    {
    }
}
