/*
 * Declares an internal contract for report controls that expose string State and Value.
 */
namespace WELMERIO.Report.ReportCtrls.Classes
{
    internal interface IReportCtrl
    {
        string State { get; set; }

        string Value { get; set; }
    }//end of class
}
