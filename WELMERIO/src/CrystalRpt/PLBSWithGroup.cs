using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.CReports.FinalAccount
{
    /// <summary>
    /// Profit and loss account and balance sheet layout with ledger groups.
    /// </summary>
    public class PLBSWithGroup : ReportClass
    {
    }
}
