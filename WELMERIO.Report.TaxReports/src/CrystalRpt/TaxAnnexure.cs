using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxReports.CrystalRpt
{
    /// <summary>
    /// Tax annexure layout: the documents behind each tax ledger for the period.
    /// </summary>
    public class TaxAnnexure : ReportClass
    {
    }
}
