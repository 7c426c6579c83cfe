/*
 * Feeds the product-group date-wise register into a Crystal report. Each time SetParametters runs,
 * it builds a Day_ProductGroupRegister from the base class fields and the stored sub-report type.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product_Group;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print Product Group Date wise Register.
    /// </summary>
    internal class ProductGroupDateWise : RegisterReporParamSetter
    {
        /// <summary>
        /// Assigned only in the constructor and passed on unchanged.
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="report"></param>
        public ProductGroupDateWise(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
        }
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            Day_ProductGroupRegister prgp = new Day_ProductGroupRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Unlike the party date-wise setters, this passes true, matching the other
            // product-based setters.
            parpreCrystalReport(hoster, crReport, prgp, reportPresenter, _subReportType, true);
        }
    }
}
