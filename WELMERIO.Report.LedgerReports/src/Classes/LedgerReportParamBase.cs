/*
 * Turns the From and Upto date controls of the selection host into ledger report date parameters
 * and a period caption, and writes the settings' version text into the txtApplication object.
 * Subclasses set their own parameters first, then call this override.
 */
namespace WELMERIO.Report.LedgerReports.Classes
{
    using WELMERIO.Report.ReportCtrls;
    using WELMERIO.Report.ReportCtrls.Classes;
    using WELMERIO.Report.ReportingBase.Classes;
    using WELMERIO.Report.ReportingBase.Interfaces;
    using System;

    internal class LedgerReportParamBase : ReportParamSetterBase
    {
        public LedgerReportParamBase(eMainReportType type, ICompanySettings settings) : base(type, settings)
        {
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            string str = "";
            DateTime time;
            ExDateCtrl userCtrlFromName = (ExDateCtrl) hoster.GetUserCtrlFromName("From");
            time = userCtrlFromName.DateValue;
            // The caption uses the current culture's date separator, while the parameter values
            // use the invariant culture so they always keep the yyyy/MM/dd form.
            str = time.ToString("dd/MM/yyyy");
            CrystalDecisions.CrystalReports.Engine.ReportClass fromReport = crReport;
            string name = "FromDate";
            time = userCtrlFromName.DateValue;
            fromReport.SetParameterValue(name, time.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            userCtrlFromName = (ExDateCtrl) hoster.GetUserCtrlFromName("Upto");
            string fromText = str;
            string separator = " To ";
            time = userCtrlFromName.DateValue;
            str = fromText + separator + time.ToString("dd/MM/yyyy");
            CrystalDecisions.CrystalReports.Engine.ReportClass uptoReport = crReport;
            string uptoName = "DateUpto";
            time = userCtrlFromName.DateValue;
            // DateUpto is one day past the chosen end, e.g. an Upto on the 31st of a month goes
            // out as the 1st of the next month.
            time = time.AddDays(1.0);
            uptoReport.SetParameterValue(uptoName, time.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // The caption keeps the unshifted end date, in the form dd/MM/yyyy To dd/MM/yyyy.
            crReport.SetParameterValue("FromToDate", str);
            ((CrystalDecisions.CrystalReports.Engine.TextObject) crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = this._settings.WELMERIOVersion;
        }
    }
}
