/*
 * Shared parameter setup for the miscellaneous registers: the constructor tags the setter with the
 * MiscellaneousRegisters main type and keeps the specific register. SetParametters fills the
 * company name, the report name and a From-To range header, then defers to ReportParamSetterBase.
 * After that it writes the application version into the report's txtApplication text object.
 * Derived setters such as the journal voucher one call it after setting their own parameters.
 */
using System;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.Shared;
using WELMERIO.Report.MiscellaneousRegisters;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.MiscellaneousRegisters.Classes
{
    class MiscellaneousReportParamBase : ReportParamSetterBase
    {
        protected eReportType _subReportType;

        public MiscellaneousReportParamBase(eReportType report,
            WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings settings)
            : base(eMainReportType.MiscellaneousRegisters, settings)
        {
            this._subReportType = report;
        }

        public override void SetParametters(
            CrystalDecisions.CrystalReports.Engine.ReportClass crReport, 
            WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, 
            WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            WELMERIO.Report.ReportCtrls.ExDateCtrl dtpFrom =
               (hoster.GetUserCtrlFromName("From") as WELMERIO.Report.ReportCtrls.ExDateCtrl);

            WELMERIO.Report.ReportCtrls.ExDateCtrl dtpUpto =
                (hoster.GetUserCtrlFromName("Upto") as WELMERIO.Report.ReportCtrls.ExDateCtrl);

            crReport.SetParameterValue("CompanyName", this._settings.CompanyName);

            crReport.SetParameterValue("ReportName", reportPresenter.ReportHeading);
            // With no culture argument, each slash becomes the current culture's date separator,
            // unlike the invariant yyyy/MM/dd values the journal voucher setter sends.
            string date = dtpFrom.DateValue.ToString("dd/MM/yyyy");
            dtpUpto =
                (hoster.GetUserCtrlFromName("Upto") as WELMERIO.Report.ReportCtrls.ExDateCtrl);
            date += " To " + dtpUpto.DateValue.ToString("dd/MM/yyyy");


            base.SetReportCommonBasicInfo(crReport, 
                reportPresenter.ReportHeading.ToUpper(), date);

            base.SetParametters(crReport, reportPresenter, hoster);

            // The report definition must hold an object named txtApplication of type TextObject,
            // because the direct cast throws on any other type.
            CrystalDecisions.CrystalReports.Engine.TextObject textObject =
              (CrystalDecisions.CrystalReports.Engine.TextObject)crReport.
                    ReportDefinition.ReportObjects["txtApplication"];
            textObject.Text = this._settings.WELMERIOVersion;
        }
    }
}
