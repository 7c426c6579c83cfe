/*
 * Shared base for the cash/bank register parameter setters. It stores the sub-report type and an
 * optional DBH, and each derived setter passes that DBH to its data objects. SetParametters fills
 * the FromToDate parameter from whichever date controls the selection view holds. An asOn control
 * takes priority, then a From/Upto pair, then Upto alone. SetCrystalParamettersBasic separately
 * writes the company name, the heading and the version text.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.CaskBankRegisters.Classes
{
    class CashBookDayBookParamBase : ReportParamSetterBase
    {
        protected eReportType _subReportType;
        protected WELMERIO.Shared.SQLClient.DBH _dbh;

        /// <summary>
        /// This constructor leaves _dbh null; the derived setters here use the overload that
        /// receives a DBH.
        /// </summary>
        public CashBookDayBookParamBase(eReportType type, ICompanySettings settings)
            : base(eMainReportType.CashBankRegisters, settings)
        {
            _subReportType = type;
        }

        public CashBookDayBookParamBase(eReportType type, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(eMainReportType.CashBankRegisters, settings)
        {
            _subReportType = type;
            _dbh = dbh;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);

            // An asOn date means a single-date view, so it is printed alone and the range logic
            // below is skipped.
            ExDateCtrl dsummary = hoster.GetUserCtrlFromName("asOn") as ExDateCtrl;
            if (dsummary != null)
            {
                crReport.SetParameterValue("FromToDate", dsummary.DateValue.ToString("dd/MM/yyyy"));
                return;
            }

            ExDateCtrl Todate = hoster.GetUserCtrlFromName("Upto") as ExDateCtrl;
            ExDateCtrl FromDte = hoster.GetUserCtrlFromName("From") as ExDateCtrl;
            // Stays empty when neither From nor Upto exists, and FromToDate is still set so the
            // parameter always gets a value.
            string FromToValue = "";
            if (FromDte != null && Todate != null)
            {
                // From uses a two-digit year while Upto uses a four-digit year.
                FromToValue = FromDte.DateValue.ToString("dd/MM/yy") + " TO " + Todate.DateValue.ToString("dd/MM/yyyy");
            }
            else if (Todate != null)
            {
                FromToValue = Todate.DateValue.ToString("dd/MM/yyyy");
            }

            crReport.SetParameterValue("FromToDate", FromToValue);
        }

        /// <summary>
        /// Sets CompanyName and ReportName, then writes the version string into the report's
        /// txtApplication text object. The report must define that object, because the "as" cast
        /// gives null otherwise and setting Text then throws.
        /// </summary>
        public void SetCrystalParamettersBasic(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExMultipleChoiceBox dsummary = hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            ExDateCtrl frmEx = hoster.GetUserCtrlFromName("From") as ExDateCtrl;
            ExDateCtrl toEx = hoster.GetUserCtrlFromName("Upto") as ExDateCtrl;

            crReport.SetParameterValue("CompanyName", _settings.CompanyName);
            string reportHeading = reportPresenter.ReportHeading.ToUpper().Trim();

            crReport.SetParameterValue("ReportName", reportHeading);
            CrystalDecisions.CrystalReports.Engine.TextObject txtVer = crReport.ReportDefinition.ReportObjects["txtApplication"] as CrystalDecisions.CrystalReports.Engine.TextObject;
            txtVer.Text = _settings.WELMERIOVersion;
        }
    }
}
