using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.CrystalRpt.Date_String
{
    /// <summary>
    /// Register layout grouped by date, then by the chosen name (party, product, group, category).
    /// </summary>
    public class Date_StringRAW : ReportClass
    {
    }
}
