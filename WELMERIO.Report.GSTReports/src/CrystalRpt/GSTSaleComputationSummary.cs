using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST sale computation layout: the totals of each tax.
    /// </summary>
    public class GSTSaleComputationSummary : ReportClass
    {
    }
}
