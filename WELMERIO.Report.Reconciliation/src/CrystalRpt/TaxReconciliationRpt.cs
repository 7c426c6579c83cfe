using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.Reconciliation.CrystalRpt
{
    /// <summary>
    /// Tax reconciliation layout: one line a mismatched document (doc no, description, taxable and
    /// tax amount), from the TaxReconciliationReport rows handed to it.
    /// </summary>
    public class TaxReconciliationRpt : ReportClass
    {
    }
}
