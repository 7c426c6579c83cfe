using System;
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
    /// This Class is used to print PartyGroup Product Category wise Register.
    /// </summary>
    internal class PartyGroupProductCategoryWiseParamSetter : RegisterReporParamSetter
    {
        /// <summary>
        /// Type of Sub Report
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="reportType"></param>
        public PartyGroupProductCategoryWiseParamSetter(eMainReportType type, eReportType reportType, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            // Stored for SetParametters, which passes it both to the register and to
            // parpreCrystalReport so the two stay on one sub report type.
            _subReportType = reportType;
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
            // _bill and _returnBill come from InitializeBills; for sale return and purchase return
            // registers only _returnBill is set.
            PartyGroupProductCategory_Register prgp = new PartyGroupProductCategory_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true, the same as every layout grouped by product category or product group.
            parpreCrystalReport(hoster, crReport, prgp, reportPresenter, _subReportType, true);
        }
    }
}
