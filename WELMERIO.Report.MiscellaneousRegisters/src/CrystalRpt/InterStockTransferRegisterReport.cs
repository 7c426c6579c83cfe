using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MiscellaneousRegisters.CrystalRpt
{
    /// <summary>
    /// Inter-stock transfer register layout: the transfers between the chosen source and destination locations.
    /// </summary>
    public class InterStockTransferRegisterReport : ReportClass
    {
    }
}
