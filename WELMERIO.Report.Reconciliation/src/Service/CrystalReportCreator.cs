using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.Reconciliation.CrystalRpt;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.Reconciliation.Service
{
    /// <summary>
    /// Every reconciliation check lists its mismatches on the one layout.
    /// </summary>
    class CrystalReportCreator : ICrystalReportObject
    {
        public ReportClass CreateCrystalReport()
        {
            return new TaxReconciliationRpt();
        }
    }
}
