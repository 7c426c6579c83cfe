using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.CrystalRpt
{
    /// <summary>
    /// Tax register layout grouped by date, then by name, from item-level rows.
    /// </summary>
    public class TAX_Date_StringRAW_ITM_LVL : ReportClass
    {
    }
}
