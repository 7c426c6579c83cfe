using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.CrystalRpt.Date_String
{
    /// <summary>
    /// Register layout grouped by date, then by name, with the items of each document.
    /// </summary>
    public class Date_StringRAW_With_Item : ReportClass
    {
    }
}
