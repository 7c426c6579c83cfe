using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.CrystalRpt
{
    /// <summary>
    /// Tax register layout grouped by date, then by name, from item-level rows with the items shown.
    /// </summary>
    public class TAX_Date_StringRAW_With_Item_ITM_LVL : ReportClass
    {
    }
}
