using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxReports.CrystalRpt
{
    /// <summary>
    /// Tax computation layout: output tax, input tax and the tax payable for the period.
    /// </summary>
    public class TaxComputationReportSummary : ReportClass
    {
    }
}
