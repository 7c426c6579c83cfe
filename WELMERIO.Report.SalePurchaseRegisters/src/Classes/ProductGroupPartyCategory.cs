using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Product_Group;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print Product Group Party Category wise Register.
    /// </summary>
    internal class ProductGroupPartyCategory : RegisterReporParamSetter
    {
        /// <summary>
        /// Set once in the constructor and passed unchanged to the register and to the report
        /// preparation.
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="report"></param>
        public ProductGroupPartyCategory(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            // Stored for SetParametters; the bill objects are built before this line runs.
            _subReportType = report;
        }
        /// <summary>
        /// Set Crystal Report Paramaters
        /// </summary>
        /// <param name="crReport"></param>
        /// <param name="reportPresenter"></param>
        /// <param name="hoster"></param>
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // _bill is null when the main type is a return register.
            ProductGroupPartyCategory_Register register = new ProductGroupPartyCategory_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true, the same as the other product group layouts.
            parpreCrystalReport(hoster, crReport, register, reportPresenter, _subReportType, true);
        }
    }
}
