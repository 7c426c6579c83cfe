using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.CReports.FinalAccount
{
    /// <summary>
    /// Group-wise trial balance layout with the ledgers of each group.
    /// </summary>
    public class GroupLedgerDetails : ReportClass
    {
    }
}
