using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Party group master layout.
    /// </summary>
    public class PartyGroupMasterReport : ReportClass
    {
    }
}
