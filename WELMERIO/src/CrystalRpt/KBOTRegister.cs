using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.Crystal.Restobar
{
    /// <summary>
    /// Restobar KOT / BOT register layout.
    /// </summary>
    public class KBOTRegister : ReportClass
    {
    }
}
