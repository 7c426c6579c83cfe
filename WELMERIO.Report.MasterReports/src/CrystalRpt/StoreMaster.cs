using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Store (location) master layout.
    /// </summary>
    public class StoreMaster : ReportClass
    {
    }
}
