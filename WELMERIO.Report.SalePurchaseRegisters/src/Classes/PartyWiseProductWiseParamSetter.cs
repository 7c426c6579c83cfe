using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Party;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print PartyWise ProductWise Register.
    /// </summary>
    internal class PartyWiseProductWiseParamSetter : RegisterReporParamSetter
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
        public PartyWiseProductWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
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
            // For return registers _bill is null; only _returnBill is built for them.
            PartyProduct_Register register = new PartyProduct_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true, unlike the party wise date and agent layouts, which pass false.
            parpreCrystalReport(hoster, crReport, register, reportPresenter, _subReportType, true);
        }
    }
}
