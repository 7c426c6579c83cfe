/*
 * Base for the tax report parameter setters. It stores the sub report type for subclasses to
 * branch on. Its SetParametters reads the From and Upto date controls and sets the shared Date1,
 * Date2, CompanyName, ReportName and FromToDate parameters, plus the txtApplication text object.
 */
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using CrystalDecisions.CrystalReports.Engine;
namespace WELMERIO.Report.TaxReports.Classes
{
    class TaxParamSetterBase : ReportParamSetterBase
    {
        protected eReportType _subReportType;

        public TaxParamSetterBase(eMainReportType eReport, eReportType report, ICompanySettings settings)
            : base(eReport, settings)
        {
            _subReportType = report;
        }

        public override void SetParametters(ReportClass crReport, ReportCtrls.ExCtrls.ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl startDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl endDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            crReport.SetParameterValue("Date1", startDate.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // Date2 is the day after Upto, giving an exclusive upper bound that still covers the
            // whole end day; InvariantCulture keeps the "/" separators literal.
            crReport.SetParameterValue("Date2", endDate.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            crReport.SetParameterValue("CompanyName", _settings.CompanyName);
            crReport.SetParameterValue("ReportName", reportPresenter.ReportHeading);
            // This display text passes no culture, so its separators follow the current culture,
            // unlike Date1 and Date2.
            string sFromToDate = startDate.DateValue.ToString("dd/MM/yyyy") + " To " + endDate.DateValue.ToString("dd/MM/yyyy");

            crReport.SetParameterValue("FromToDate", sFromToDate);
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = this._settings.WELMERIOVersion;
        }
    }
}
