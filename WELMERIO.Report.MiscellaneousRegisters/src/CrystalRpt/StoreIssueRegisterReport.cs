using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MiscellaneousRegisters.CrystalRpt
{
    /// <summary>
    /// Store issue register layout: the issues to expense ledgers and cost centers.
    /// </summary>
    public class StoreIssueRegisterReport : ReportClass
    {
    }
}
