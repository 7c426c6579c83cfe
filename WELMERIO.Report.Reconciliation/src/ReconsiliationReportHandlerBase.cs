/*
 * Supplies the shared base for reconciliation report handlers. The constructor keeps the
 * sub-report type, which derived handlers read to choose their check. SetParametters writes the
 * report's "FromToDate" parameter from the From and Upto date controls of the selection host.
 * Derived handlers fill the data source first and call this last.
 */
using System;
using System.Linq;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared;
using System.Windows.Forms;
using WELMERIO.Report.DBHelper.Classes;

namespace WELMERIO.Report.Reconciliation.Classes
{
    class ReconsiliationReportHandlerBase : ReportParamSetterBase
    {
        /// <summary>
        /// itis set at the time of constructor and accesed by all the sub function
        /// </summary>

        protected eReportType _subReportType;
        public ReconsiliationReportHandlerBase(eMainReportType eReport, eReportType report, ICompanySettings settings) :
            base(eReport, settings)
        {
            _subReportType = report;

        }


        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl from = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            // Only the calendar date is shown, giving text of the form dd/MM/yyyy To dd/MM/yyyy.
            // In this custom format "/" becomes the current culture's date separator.
            String vfromUptoText = from.DateValue.ToString("dd/MM/yyyy");

            from = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            vfromUptoText = vfromUptoText + " To " + from.DateValue.ToString("dd/MM/yyyy");
            crReport.SetParameterValue("FromToDate", vfromUptoText);

        }
    }
}
