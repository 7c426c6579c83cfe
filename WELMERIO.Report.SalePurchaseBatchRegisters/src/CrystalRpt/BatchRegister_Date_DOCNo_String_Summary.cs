using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt
{
    /// <summary>
    /// Batch register layout grouped by date and document number, with document totals only.
    /// </summary>
    public class BatchRegister_Date_DOCNo_String_Summary : ReportClass
    {
    }
}
