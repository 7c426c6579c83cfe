using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Unit master layout.
    /// </summary>
    public class UnitMaster : ReportClass
    {
    }
}
