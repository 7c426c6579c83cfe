using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using WELMERIO.Report.DBHelper.Classes.DayRegister.PartyGroup;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print PartyGroup Product Group wise Register.
    /// </summary>
    internal class PartyGroupProductGroupWiseParamSetter : RegisterReporParamSetter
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
        public PartyGroupProductGroupWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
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
            // For return registers _bill reaches the register as null, since only _returnBill is
            // built for them.
            PartyGroupProducGroup_Register prg = new PartyGroupProducGroup_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true, as the other product group layouts do.
            parpreCrystalReport(hoster, crReport, prg, reportPresenter, _subReportType, true);
        }
    }
}
