/*
 * Fills a Crystal report for the batch register grouped by party and then product. The constructor
 * stores the sub report type and sets the custom-object flag. SetParametters builds a
 * BatchPartyProduct_Register from the base class's bill and return-bill sources and the shared
 * DBH, then passes it to parpreCrystalReport. Unlike the date and document-number setter, it makes
 * no separate setCrystalParametterForReport call.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.BatchDayRegister.Party;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System.Windows.Forms;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.Classes
{
    class BatchPartyWiseProductWiseParamSetter : BatchRegisterReporParamSetter
    {
        #region Constructor

        public BatchPartyWiseProductWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
            IsCustomObjReportWithCrystal = true;
        }
        #endregion 

        eReportType _subReportType;
        #region ICrystalReportParameters Members

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            BatchPartyProduct_Register objReport = new BatchPartyProduct_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);      
            parpreCrystalReport(hoster, crReport, objReport, reportPresenter, _subReportType, true);
        }
        #endregion
    }
}
