using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST rate-wise register layout grouped by rate, then date, with the items of each bill.
    /// </summary>
    public class TAX_String_Date_GST_ITEM : ReportClass
    {
    }
}
