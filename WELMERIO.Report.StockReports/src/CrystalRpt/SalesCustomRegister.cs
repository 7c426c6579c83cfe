using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt
{
    /// <summary>
    /// Sales register layout with the columns the user picked.
    /// </summary>
    public class SalesCustomRegister : ReportClass
    {
    }
}
