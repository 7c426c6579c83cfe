using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.TaxReports.CrystalRpt;

namespace WELMERIO.Report.TaxReports.Services
{
    /// <summary>
    /// Tax Report Creator
    /// </summary>
    class CrystalReportCreator : ICrystalReportObject
    {
        private eReportType _eReportType;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrystalReportCreator"/> class.
        /// </summary>
        /// <param name="reportType">Type of the report.</param>
        public CrystalReportCreator(eReportType reportType)
        {
            _eReportType = reportType;
        }

        /// <summary>
        /// Creates the crystal report.
        /// </summary>
        /// <returns></returns>
        public ReportClass CreateCrystalReport()
        {
            // The report type is fixed at construction, so each call returns a new layout object
            // of the same class.
            switch (_eReportType)
            {
                // The four tax summary types share one TaxSummary layout.
                case eReportType.SaleTax:
                case eReportType.PurchaseTax:
                case eReportType.SalesReturnTax:
                case eReportType.PurchaseReturnTax:
                    return new TaxSummary();
                case eReportType.TaxComputation:
                    return new TaxComputationReportSummary();
                // All three annexure parts share one TaxAnnexure layout.
                case eReportType.Annexure_PART_I:
                case eReportType.Annexure_PART_II:
                case eReportType.Annexure_PART_III:
                    return new TaxAnnexure();
            }
            // Any report type not listed above gets no layout, so callers must handle a null
            // return.
            return null;
        }
    }
}
