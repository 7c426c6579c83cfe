using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.CrystalRpt.String_Date
{
    /// <summary>
    /// Register layout grouped by name, then by date, with the items of each document.
    /// </summary>
    public class String_DateRAW_With_Item : ReportClass
    {
    }
}
