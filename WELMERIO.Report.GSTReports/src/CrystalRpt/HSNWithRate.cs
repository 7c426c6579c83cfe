using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST HSN summary layout: the totals of each HSN code and rate.
    /// </summary>
    public class HSNWithRate : ReportClass
    {
    }
}
