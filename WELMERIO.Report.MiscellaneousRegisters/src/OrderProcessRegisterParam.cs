/*
 * Fills the job register report's parameters from the selection screen: product and location
 * filters as condition strings, the default location name, the date range as two text dates and
 * the upper-cased heading, then leaves the rest to the base class.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.MiscellaneousRegisters.Classes
{
    /// <summary>
    /// Job register: the job order process documents of the period, filtered by product and
    /// location like the other registers here.
    /// </summary>
    class OrderProcessRegisterParam : MiscellaneousReportParamBase
    {
        public OrderProcessRegisterParam(eReportType reportType, ICompanySettings settings)
            : base(reportType, settings)
        {
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // Both casts throw InvalidCastException if the From or Upto control is not an
            // ExDateCtrl.
            ExDateCtrl fromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl uptoDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            crReport.SetParameterValue("ItemCondition", UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productChk", "IT.iItemCode"));
            crReport.SetParameterValue("LocationCondition", UserSelectionSupport.GetSimpleSelectionConditionFirstIdIsNull(hoster, "locChk", "LO.iLocationID"));
            crReport.SetParameterValue("DefaultLocationName", this._settings.DefaultLocationName);
            // The invariant culture keeps the slashes whatever the user's regional settings, since
            // a format's / otherwise becomes the culture's date separator.
            crReport.SetParameterValue("Date1", fromDate.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // Date2 is the day after Upto (an Upto on the 31st of a 31-day month becomes the 1st
            // of the next), so a range ending below Date2 takes in the whole Upto day, times
            // included.
            crReport.SetParameterValue("Date2", uptoDate.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);
        }
    }
}
