using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST register layout grouped by date, one line a bill.
    /// </summary>
    public class TAX_Date_String_GST_Bill : ReportClass
    {
    }
}
