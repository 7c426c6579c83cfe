/*
 * Fills the heading parameters shared by the tax register reports. The company name comes from
 * settings and the report name from the presenter's heading. The date range is built as
 * "dd/MM/yyyy To dd/MM/yyyy" from the From and Upto controls, and the version from settings is
 * written into the txtApplication text object. The heading shows the Upto date as picked, not the
 * next-day bound the date-wise handler queries with.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.Classes
{
    class TaxRegisterReportBase : ReportParamSetterBase
    {
        protected eReportType _subReportType;
        public TaxRegisterReportBase(eMainReportType eReport, eReportType report, ICompanySettings settings) : base(eReport, settings)
        {
            _subReportType = report;
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl from = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            crReport.SetParameterValue("CompanyName", _settings.CompanyName);
            crReport.SetParameterValue("ReportName", reportPresenter.ReportHeading);

            // An explicit format string fixes the day/month/year order, for example "01/04/… To
            // 30/04/…".
            string FromToDate = from.DateValue.ToString("dd/MM/yyyy");
            upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            FromToDate = FromToDate + " To " + upto.DateValue.ToString("dd/MM/yyyy");

            crReport.SetParameterValue("FromToDate", FromToDate);
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }
    }
}
