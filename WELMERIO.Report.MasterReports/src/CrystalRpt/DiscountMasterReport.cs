using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Discount scheme master layout.
    /// </summary>
    public class DiscountMasterReport : ReportClass
    {
    }
}
