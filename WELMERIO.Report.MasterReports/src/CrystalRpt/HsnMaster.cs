using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// HSN master layout.
    /// </summary>
    public class HsnMaster : ReportClass
    {
    }
}
