using System;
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
    /// This Class is used to print Party Category Date wise Register.
    /// </summary>
    internal class PartyCategoryDateWiseParamSetter : RegisterReporParamSetter
    {
        /// <summary>
        /// Type of sub report
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="subreport"></param>
        public PartyCategoryDateWiseParamSetter(eMainReportType type, eReportType subreport, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            // Kept so SetParametters can hand the same sub report type both to the register data
            // class and to parpreCrystalReport.
            _subReportType = subreport;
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
            // The register reads _bill and _returnBill, which the base constructor has already
            // built, so for return registers _bill is null here.
            PartyCategoryDateWise_Register prgp = new PartyCategoryDateWise_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // The last argument is false for this date wise layout, unlike the product category
            // and product group layouts, which pass true.
            parpreCrystalReport(hoster, crReport, prgp, reportPresenter, _subReportType, false);
        }
    }
}
