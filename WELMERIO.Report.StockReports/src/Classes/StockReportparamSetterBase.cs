/*
 * Fills Crystal Reports parameters and header text objects for stock reports from the "From" and
 * "Upto" date controls on a selection hoster and from the company settings. SetParametters passes
 * the date range as yyyy/MM/dd parameters, moving the end date one day later, and writes a
 * dd/MM/yyyy range into the header. SetBasicReportParametters sets the same header text and
 * location without the date parameters. SetParametterMinumum sets only name and heading
 * parameters, and GetFromToDateUptoDateString returns the display range on its own.
 */
using System;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using CrystalDecisions.Shared;
using System.Globalization;

namespace WELMERIO.Report.StockReports.Classes
{
    /// <summary>
    /// Derived stock report setters override SetParametters or call the protected helpers;
    /// _settings is inherited from the base class.
    /// </summary>
    public class StockReportparamSetterBase : ReportParamSetterBase
    {
 
        public StockReportparamSetterBase(eMainReportType eStock, ICompanySettings settingsInfo)
            : base(eStock, settingsInfo)
        {
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            string strFromToDate;
            // If no control has this name the cast yields null and DateValue throws; a control of
            // another type throws on the cast.
            ExDateCtrl from = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            strFromToDate = from.DateValue.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            
            // Invariant culture keeps "/" as the separator whatever the machine culture, so the
            // report always gets year/month/day text.
            crReport.SetParameterValue("Date1", from.DateValue.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
            crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);
            crReport.SetParameterValue("SuppressCondition", "");


            ExDateCtrl to = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            strFromToDate = strFromToDate + " To " + to.DateValue.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Upto is moved one day later, so an Upto on the 31st sends the following day as Date2
            // while the header still shows the 31st.
            crReport.SetParameterValue("Date2", to.DateValue.AddDays(1).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
            

            ((TextObject)crReport.ReportDefinition.ReportObjects["txtCompanyName"]).Text = _settings.CompanyName;
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtFromToDate"]).Text = strFromToDate;
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtReportHeading"]).Text = reportPresenter.ReportHeading.ToUpper();
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }

        protected void SetBasicReportParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            string strFromToDate;
            ExDateCtrl from = (ExDateCtrl)hoster.GetUserCtrlFromName("From");

            strFromToDate = from.DateValue.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

            // Date1, Date2 and SuppressCondition are not set here, so reports using this helper
            // must not require them.
            crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);

            
            ExDateCtrl to = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            strFromToDate = strFromToDate + " To " + to.DateValue.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

            ((TextObject)crReport.ReportDefinition.ReportObjects["txtCompanyName"]).Text = _settings.CompanyName;
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtFromToDate"]).Text = strFromToDate;
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtReportHeading"]).Text = reportPresenter.ReportHeading.ToUpper();
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }

        /// <summary>
        /// Company name and heading go into report parameters rather than text objects, and
        /// FromToDate is cleared.
        /// </summary>
        public void SetParametterMinumum(ReportClass crReport, ReportPresenter reportPresenter)
        {
            crReport.SetParameterValue("FromToDate", "");
            crReport.SetParameterValue("CompanyName", _settings.CompanyName);
            crReport.SetParameterValue("ReportName", reportPresenter.ReportHeading.ToUpper());            
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }

        protected string GetFromToDateUptoDateString(SelectionHoster hoster)
        {
            ExDateCtrl from = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl to = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            // Unlike the other methods, a missing control gives an empty string instead of an
            // exception.
            if (from != null && to != null)
            {
                // Without a culture argument the current culture's date separator replaces "/".
                return from.DateValue.ToString("dd/MM/yyyy") + " TO " + to.DateValue.ToString("dd/MM/yyyy");
            }

            return "";
        }

    }
}
