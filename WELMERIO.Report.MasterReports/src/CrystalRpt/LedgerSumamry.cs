using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MasterReports.CrystalRpt
{
    /// <summary>
    /// General ledger / agent master layout.
    /// </summary>
    public class LedgerSumamry : ReportClass
    {
    }
}
