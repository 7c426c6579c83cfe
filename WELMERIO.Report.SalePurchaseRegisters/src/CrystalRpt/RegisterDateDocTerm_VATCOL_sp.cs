using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.CrystalRpt
{
    /// <summary>
    /// Register layout a date and document, with the payment summary and a column a tax term.
    /// </summary>
    public class RegisterDateDocTerm_VATCOL_sp : ReportClass
    {
    }
}
