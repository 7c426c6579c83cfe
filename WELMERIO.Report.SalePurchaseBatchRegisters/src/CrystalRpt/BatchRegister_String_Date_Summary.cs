using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt
{
    /// <summary>
    /// Batch register layout grouped by product, then party and date, with group totals only.
    /// </summary>
    public class BatchRegister_String_Date_Summary : ReportClass
    {
    }
}
