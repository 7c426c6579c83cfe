using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Bill outstanding layout: the unsettled bills of each party.
    /// </summary>
    public class BillOutstandingSummary : ReportClass
    {
    }
}
