/*
 * One parameter name and value pair of a saved report option, which ConfigrationSettings stores as
 * "[name^value]".
 */
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls.ExCtrls.Classes
{
    public class UserSelectedReportOption
    {
        public string ParameName { get; set; }
        public string ParamValue { get; set; }

        public UserSelectedReportOption() { }
    }
}
