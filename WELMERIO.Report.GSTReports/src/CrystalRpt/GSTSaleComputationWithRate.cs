using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST sale computation layout: the totals of each tax and rate.
    /// </summary>
    public class GSTSaleComputationWithRate : ReportClass
    {
    }
}
