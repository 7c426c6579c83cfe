/*
 * Feeds the product-by-agent register into a Crystal report. The constructor keeps the sub-report
 * type, and SetParametters combines it with the base fields in a ProductAgent_Register for
 * parpreCrystalReport.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Product;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print ProductWise AgentWise Register.
    /// </summary>
    internal class ProductWiseAgentWise : RegisterReporParamSetter
    {
        private eReportType _subReportType;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="report"></param>
        public ProductWiseAgentWise(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
        }
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // The register receives the bill, return-bill and DBH objects the base setter holds at
            // call time.
            ProductAgent_Register pa = new ProductAgent_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true, unlike the party-by-agent setter, which passes false.
            parpreCrystalReport(hoster, crReport, pa, reportPresenter, _subReportType, true);
        }
    }
}
