using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.CrystalRpt
{
    /// <summary>
    /// Register layout a date and document, with the document's terms and payment summary.
    /// </summary>
    public class RegisterDateDocTermSP : ReportClass
    {
    }
}
