using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt
{
    /// <summary>
    /// Negative stock analysis layout with the documents that took the balance below zero.
    /// </summary>
    public class StockNegativeAnalysisReportWithBill : ReportClass
    {
    }
}
