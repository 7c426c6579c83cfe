using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST purchase computation layout: the totals of each tax.
    /// </summary>
    public class GSTPurchaseComputationSummary : ReportClass
    {
    }
}
