using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.CrystalRpt
{
    /// <summary>
    /// Tax register layout grouped by name, then by date, from item-level rows.
    /// </summary>
    public class TAX_StringDateRAW_ITM_LVL : ReportClass
    {
    }
}
