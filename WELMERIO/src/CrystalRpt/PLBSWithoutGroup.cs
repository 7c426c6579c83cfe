using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.CReports.FinalAccount
{
    /// <summary>
    /// Profit and loss account and balance sheet layout without ledger groups.
    /// </summary>
    public class PLBSWithoutGroup : ReportClass
    {
    }
}
