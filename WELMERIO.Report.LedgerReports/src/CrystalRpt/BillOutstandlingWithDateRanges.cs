using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.LedgerReports.CrystalRpt
{
    /// <summary>
    /// Bill outstanding ageing layout: the unsettled amounts of each party by day range.
    /// </summary>
    public class BillOutstandlingWithDateRanges : ReportClass
    {
    }
}
