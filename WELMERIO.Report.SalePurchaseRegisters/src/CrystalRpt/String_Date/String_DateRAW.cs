using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.CrystalRpt.String_Date
{
    /// <summary>
    /// Register layout grouped by the chosen name, then by date.
    /// </summary>
    public class String_DateRAW : ReportClass
    {
    }
}
