/*
 * Declares one operation that shows a titled report, given a DBH and an owner window.
 */
using System.Windows.Forms;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;


namespace WELMERIO.Report.ReportingBase.Interfaces
{
    public interface IReportingService
    {
        void ShowReport(DBH dbh, IWin32Window owner, string sReportTitle);
    }
}
