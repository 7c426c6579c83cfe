using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.CrystalRpt
{
    /// <summary>
    /// Tax register layout grouped by date, then by name, with the items of each document.
    /// </summary>
    public class TAX_Date_StringRAW_With_Item : ReportClass
    {
    }
}
