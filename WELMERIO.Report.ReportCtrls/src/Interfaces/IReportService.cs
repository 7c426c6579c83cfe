/*
 * Contract for a service that is initialized and then supplies the SelectionHoster and the
 * IReportWorker for a given main report type and sub report type.
 */
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.ReportCtrls.Interfaces
{   
    public interface IReportService
    {
        void Initialize();
        SelectionHoster GetSelectionHoster(eMainReportType eMainReportType, eReportType eSubReportType);
        IReportWorker GetReportWorkerObj(eMainReportType mainReportType, eReportType reportType, ICompanySettings settings, DBH dbh, SelectionHoster hoster);
    }// end of class 
}
