using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.CrystalRpt
{
    /// <summary>
    /// Tax register layout grouped by date, then by tax type, from item-level rows.
    /// </summary>
    public class TAX_DateStringRAW_ITM_LVL_TAXTYPE : ReportClass
    {
    }
}
