using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MiscellaneousRegisters.CrystalRpt
{
    /// <summary>
    /// Production/consumption layout by product; ShowConsumption shows or hides the consumed lines.
    /// </summary>
    public class ProductionConsumptionProductWiseReport : ReportClass
    {
    }
}
