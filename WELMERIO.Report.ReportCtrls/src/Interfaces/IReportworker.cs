/*
 * Contract for objects that build a report from the user's selections, either as a Crystal
 * ReportClass or as a DataTable. It also lets callers save settings under a key and mark a report
 * as unavailable.
 */
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;


namespace WELMERIO.Report.ReportCtrls.Interfaces
{
    public interface IReportWorker
    {
        bool ReportNotAvilable { get; set; }

        void SaveSettingsUsing(string sKeyName);

        ICrystalReportParam CrystalReportParamSetter { get; set; }

        ReportClass CreateCrystalObjFromParam(ReportPresenter reportPresenter, SelectionHoster selectionHoster);

        System.Data.DataTable CreateDataTableFromParam(ReportPresenter reportPresenter, SelectionHoster selectionHoster);
    }//end of class
}
