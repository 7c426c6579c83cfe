using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST rate-wise register layout grouped by rate, then date, one line a bill.
    /// </summary>
    public class TAX_String_Date_GST_Bill : ReportClass
    {
    }
}
