using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.GSTReports.CrystalRpt
{
    /// <summary>
    /// GST HSN layout comparing purchase and sale totals of each HSN code.
    /// </summary>
    public class TAX_Purchase_Sale_HSN_Compare : ReportClass
    {
    }
}
