using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.CrystalRpt
{
    /// <summary>
    /// Negative stock analysis layout: products whose balance went below zero.
    /// </summary>
    public class StockNegativeAnalysisReport : ReportClass
    {
    }
}
