/*
 * Contract for the per-report object that checks selections, fills Crystal parameters or supplies
 * a DataTable, and reports whether any data exists. ReportWorkerBase calls validation, parameter
 * filling and the data check in that order.
 */
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.ReportCtrls.Interfaces
{
    public interface ICrystalReportParam
    {
        bool IsDataTableReport { get; set; }

        bool IsCustomObjReportWithCrystal { get; set; }

        IReportWorker ReportWorker { get; set; }

        bool validateReportConditions(SelectionHoster hoster);

        bool DataPresentinReport();

        void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster);

        System.Data.DataTable GetReportDataTable(ReportPresenter reportPresenter, SelectionHoster hoster);
    } //end of class
}
