using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST register layout grouped by date and the chosen key (product, group, category, party or HSN).
    /// </summary>
    public class TAX_Date_String_GST : ReportClass
    {
    }
}
