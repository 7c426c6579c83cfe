using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// Production formula master layout: each formula with its items.
    /// </summary>
    public class ProductionFormulaMaster : ReportClass
    {
    }
}
