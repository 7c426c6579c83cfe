/*
 * Feeds the product date-wise register into a Crystal report. It wraps the base fields and the
 * stored sub-report type in a Day_ProductRegister and hands it to parpreCrystalReport.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print Product Date wise Register.
    /// </summary>
    internal class ProductWiseDateWise : RegisterReporParamSetter
    {
        /// <summary>
        /// Sub-report type given to the constructor and passed on unchanged.
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="report"></param>
        public ProductWiseDateWise(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
        }
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            Day_ProductRegister prgp = new Day_ProductRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true like the other product-based setters; the party date-wise setter passes
            // false for the same call.
            parpreCrystalReport(hoster, crReport, prgp, reportPresenter, _subReportType, true);
        }
    }
}
