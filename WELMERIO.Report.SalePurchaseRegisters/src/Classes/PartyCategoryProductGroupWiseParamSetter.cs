using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using WELMERIO.Report.DBHelper.Classes.DayRegister.PartyCategory;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print Party Category Product Group wise Register.
    /// </summary>
    internal class PartyCategoryProductGroupWiseParamSetter : RegisterReporParamSetter
    {
        /// <summary>
        /// Set once in the constructor and passed unchanged to the register and to
        /// parpreCrystalReport.
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="report"></param>
        public PartyCategoryProductGroupWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            // Stored for SetParametters; the base constructor has already built the bill objects
            // for the main report type.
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
            // For return registers _bill is null, because InitializeBills only fills _returnBill
            // for them.
            PartyCategoryProductGroup_Register prg = new PartyCategoryProductGroup_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true, the same as the other product category and product group layouts.
            parpreCrystalReport(hoster, crReport, prg, reportPresenter, _subReportType, true);
        }
    }
}
