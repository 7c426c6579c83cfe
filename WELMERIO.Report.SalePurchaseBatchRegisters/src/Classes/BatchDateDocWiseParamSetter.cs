/*
 * Fills a Crystal report for the batch register grouped by date and then document number. The
 * constructor stores the sub report type and sets the custom-object flag. SetParametters builds
 * the register object from the base class's bill and return-bill sources and the shared DBH,
 * passes it to parpreCrystalReport, and then sets the Crystal parameters for the same sub report
 * type.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.BatchDayRegister.DocNo;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System.Windows.Forms;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.Classes
{
    class BatchDateDocWiseParamSetter : BatchRegisterReporParamSetter
    {
        #region Constructor

        public BatchDateDocWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
            IsCustomObjReportWithCrystal = true;
        }
        #endregion 

        /// <summary>
        /// Chosen sub report type, given to both helper calls in SetParametters.
        /// </summary>
        eReportType _subReportType;
        #region ICrystalReportParameters Members

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            BatchDate_DocNoRegister objReport = new BatchDate_DocNoRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            parpreCrystalReport(hoster, crReport, objReport, reportPresenter, _subReportType,true );
            setCrystalParametterForReport(hoster, crReport, _subReportType);
        }
        #endregion
    }
}
