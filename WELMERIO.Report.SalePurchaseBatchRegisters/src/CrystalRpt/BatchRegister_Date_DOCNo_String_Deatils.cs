using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt
{
    /// <summary>
    /// Batch register layout grouped by date and document number, one line a batch entry.
    /// </summary>
    public class BatchRegister_Date_DOCNo_String_Deatils : ReportClass
    {
    }
}
