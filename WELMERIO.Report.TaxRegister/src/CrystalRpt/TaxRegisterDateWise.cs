using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.CrystalRpt
{
    /// <summary>
    /// Tax register layout a date, with the tax of each document.
    /// </summary>
    public class TaxRegisterDateWise : ReportClass
    {
    }
}
