using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.CrystalRpt
{
    /// <summary>
    /// Tax register layout grouped by date, then by the chosen name.
    /// </summary>
    public class TAX_Date_StringRAW : ReportClass
    {
    }
}
