using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MiscellaneousRegisters.CrystalRpt
{
    /// <summary>
    /// Production/consumption layout by date; ShowConsumption shows or hides the consumed lines.
    /// </summary>
    public class ProductionConsumptionDateWiseReport : ReportClass
    {
    }
}
