using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Party master layout with the full details of each party.
    /// </summary>
    public class PartyMasterDetailsReport : ReportClass
    {
    }
}
