using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.CrystalRpt
{
    /// <summary>
    /// Tax register layout grouped by the chosen name, then by date.
    /// </summary>
    public class TAX_String_DateRAW : ReportClass
    {
    }
}
