/*
 * Binds a Crystal report through the inherited parpreCrystalReport. It keeps the sub-report type
 * from construction, builds a Date_PartyWiseTaxTypeWise from the main and sub types, the inherited
 * _bill, _returnBill and _dbh, and passes it on with the final flag true.
 */
using WELMERIO.Report.DBHelper.Classes.DayRegister.TaxType;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.Classes
{
    class TaxRegisterTaxType : TaxRegisterReport_Base
    {
        /// <summary>
        /// Set once by the constructor and read only in SetParametters.
        /// </summary>
        private eReportType _subReportType;

        public TaxRegisterTaxType(eMainReportType type, eReportType report,ICompanySettings settings, DBH dbh) : base(type, settings,dbh)
        {
            _subReportType = report;
        }

        public override void SetParametters(ReportClass crReport, Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, Report.ReportCtrls.SelectionHoster hoster)
        {
            Date_PartyWiseTaxTypeWise dayWise = new Date_PartyWiseTaxTypeWise(_mainReportType, _subReportType, _bill,_returnBill, _dbh);

            parpreCrystalReport(hoster, crReport, dayWise, reportPresenter,_subReportType,true);           
        }        
    }
}
