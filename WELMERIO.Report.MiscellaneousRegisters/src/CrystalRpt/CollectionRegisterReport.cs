using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MiscellaneousRegisters.CrystalRpt
{
    /// <summary>
    /// Collection register layout: the receipts a user took in the period.
    /// </summary>
    public class CollectionRegisterReport : ReportClass
    {
    }
}
