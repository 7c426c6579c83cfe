using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Bill outstanding layout grouped by party group or category.
    /// </summary>
    public class BillOutstandingWithGroupCategory : ReportClass
    {
    }
}
