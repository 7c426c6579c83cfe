/*
 * Binds a Crystal report through the inherited parpreCrystalReport. It keeps the sub-report type
 * from construction, and on SetParametters it builds a Date_DocNoRegister from the main and sub
 * types, the inherited _bill, _returnBill and _dbh, then hands it over with the final flag false.
 */
using WELMERIO.Report.DBHelper.Classes.DayRegister.DocNo;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.Classes
{
    class TaxRegisterDateDocNo : TaxRegisterReport_Base
    {
        /// <summary>
        /// Set once by the constructor; it goes both to the register builder and to
        /// parpreCrystalReport.
        /// </summary>
        private eReportType _subReportType;

        public TaxRegisterDateDocNo(eMainReportType type, ICompanySettings settings, eReportType subreport,DBH dbh) : base(type, settings,dbh)
        {            
            _subReportType = subreport;
        }
        public override void SetParametters(ReportClass crReport, Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, Report.ReportCtrls.SelectionHoster hoster)
        {
            Date_DocNoRegister dateWiseDayRegister = new Date_DocNoRegister(_mainReportType, _subReportType, _bill,_returnBill, _dbh);

            parpreCrystalReport(hoster, crReport, dateWiseDayRegister, reportPresenter, _subReportType, false);
        }
    }
}
