/*
 * Maps a register's sub report type to a new instance of its Crystal layout class.
 * ReportService.GetReportWorkerObj builds one creator for each worker request and passes it to
 * ReportWorkerBase together with the parameter setter for the same type. Both switches list the
 * same report types, so when you add a register, add it to both.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.MiscellaneousRegisters.CrystalRpt;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.MiscellaneousRegisters.Services
{
    /// <summary>
    /// Chooses the Crystal report layout from the sub report type. A register and its "Form" twin
    /// share one layout.
    /// </summary>
    class CrystalReportCreator : ICrystalReportObject
    {
        private eMainReportType _eMainReportType;
        private eReportType _eReportType;
        private SelectionHoster _hoster;
        public CrystalReportCreator(eMainReportType mainreportType, eReportType reportType, SelectionHoster hoster)
        {
            _eMainReportType = mainreportType;
            _eReportType = reportType;
            _hoster = hoster;
        }

        /// <summary>
        /// Each call returns a new layout object, so a run never shares a ReportClass with an
        /// earlier run. The only field this method reads is _eReportType.
        /// </summary>
        public ReportClass CreateCrystalReport()
        {
            switch (_eReportType)
            {
                case eReportType.InterStockTransferRegister:
                    return new InterStockTransferRegisterReport();
                case eReportType.IssueRegister:
                    return new StoreIssueRegisterReport();
                // Example: ProductionConsumptionDateWiseForm has no statement of its own, so it
                // falls through to the next label and gets ProductionConsumptionDateWiseReport,
                // the same as the plain register.
                case eReportType.ProductionConsumptionDateWiseForm:
                case eReportType.ProductionConsumptionDateWise:
                    return new ProductionConsumptionDateWiseReport();
                case eReportType.ProductConsumtionProductWiseForm:
                case eReportType.ProductConsumtionProductWise:
                    return new ProductionConsumptionProductWiseReport();
                case eReportType.ProductConsumptionBatchDateWiseForm:
                case eReportType.ProductConsumptionBatchDateWise:
                    return new ProductionConsumptionBatchDateWiseReport();
                case eReportType.ProductConsumtionBatchProductWiseForm:
                case eReportType.ProductConsumtionBatchProductWise:
                    return new ProductionConsumptionBatchProductWiseReport();
                case eReportType.CollectionRegister:
                    return new CollectionRegisterReport();
                case eReportType.JournalVoucher:
                    return new JournalVoucherRegisterReport();
                case eReportType.OrderProcessRegister:
                    return new OrderProcessRegisterReport();
            }
            // Any report type not listed above gets null instead of a layout. The tax
            // reconciliation types are among them.
            return null;
        }
    }
}
