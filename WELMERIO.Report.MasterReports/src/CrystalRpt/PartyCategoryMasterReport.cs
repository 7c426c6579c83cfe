using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Party category master layout.
    /// </summary>
    public class PartyCategoryMasterReport : ReportClass
    {
    }
}
