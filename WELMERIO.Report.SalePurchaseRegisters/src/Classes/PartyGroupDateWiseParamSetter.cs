/*
 * Feeds the party-group date-wise register into a Crystal report. The constructor stores the
 * sub-report type after the base setter takes the main type, settings and DBH. SetParametters
 * wraps the base fields in a PartyGroupDate_Register and passes it to parpreCrystalReport.
 */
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
    /// This Class is used to print PartyGroup Date wise Register.
    /// </summary>
    internal class PartyGroupDateWiseParamSetter : RegisterReporParamSetter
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
        public PartyGroupDateWiseParamSetter(eMainReportType type, eReportType subreport, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = subreport;
        }
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // A new register object is built on each call from the current base fields
            // _mainReportType, _bill, _returnBill and _dbh.
            PartyGroupDate_Register prgp = new PartyGroupDate_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes false, as do the other setters here whose register has no product, product
            // group or product category grouping.
            parpreCrystalReport(hoster, crReport, prgp, reportPresenter, _subReportType, false);
        }
    }
}
