using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.CrystalRpt.Date_String
{
    /// <summary>
    /// Register layout grouped by date, then by name, from item-level rows.
    /// </summary>
    public class Date_StringRAW_ITM_LVL : ReportClass
    {
    }
}
