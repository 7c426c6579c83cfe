/*
 * Feeds the party date-wise register into a Crystal report through a Day_PartyRegister. That
 * register is built from the base class's _mainReportType, _bill, _returnBill and _dbh, plus the
 * sub-report type stored by the constructor.
 */
using System;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.DayRegister;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print Party Date wise Register.
    /// </summary>
    internal class PartyWiseDateWiseParamSetter : RegisterReporParamSetter
    {
        /// <summary>
        /// Type of sub report
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="report"></param>
        public PartyWiseDateWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            // The sub-report type is the only state this class adds to the base setter.
            _subReportType = report;
        }
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            Day_PartyRegister prgp = new Day_PartyRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // The sub-report type passed here matches the one given to the register. The flag is
            // false, as in the other setters with no product grouping.
            parpreCrystalReport(hoster, crReport, prgp, reportPresenter, _subReportType, false);
        }
    }
}
