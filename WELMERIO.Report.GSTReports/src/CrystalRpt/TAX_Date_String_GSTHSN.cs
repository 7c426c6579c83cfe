using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST HSN register layout: the summary a HSN code.
    /// </summary>
    public class TAX_Date_String_GSTHSN : ReportClass
    {
    }
}
