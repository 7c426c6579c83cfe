using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST register layout grouped by date with the items of each bill.
    /// </summary>
    public class TAX_Date_String_GST_ITEM : ReportClass
    {
    }
}
