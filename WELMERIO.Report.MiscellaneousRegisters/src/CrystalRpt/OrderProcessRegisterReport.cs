using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MiscellaneousRegisters.CrystalRpt
{
    /// <summary>
    /// Job register layout: the job order process documents and their products.
    /// </summary>
    public class OrderProcessRegisterReport : ReportClass
    {
    }
}
