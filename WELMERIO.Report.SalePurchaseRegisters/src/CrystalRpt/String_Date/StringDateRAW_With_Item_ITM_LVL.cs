using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.CrystalRpt.String_Date
{
    /// <summary>
    /// Register layout grouped by name, then by date, from item-level rows with the items shown.
    /// </summary>
    public class StringDateRAW_With_Item_ITM_LVL : ReportClass
    {
    }
}
