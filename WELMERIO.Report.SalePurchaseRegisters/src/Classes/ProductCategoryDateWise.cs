/*
 * Feeds the product-category date-wise register into a Crystal report. The constructor hands the
 * type, settings and DBH to the base setter. SetParametters builds a Day_ProductCategoryRegister
 * and passes it to parpreCrystalReport.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product_Category;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print Product Category Date wise Register.
    /// </summary>
    internal class ProductCategoryDateWise : RegisterReporParamSetter
    {
        /// <summary>
        /// Sub-report type, set by the constructor and used for both the register and the report
        /// preparation.
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="report"></param>
        public ProductCategoryDateWise(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
        }
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            Day_ProductCategoryRegister prgp = new Day_ProductCategoryRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true, as do all setters here with a product, product group or product
            // category grouping.
            parpreCrystalReport(hoster, crReport, prgp, reportPresenter, _subReportType, true);
        }
    }
}
