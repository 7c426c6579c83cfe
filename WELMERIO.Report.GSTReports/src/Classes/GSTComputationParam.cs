/*
 * Fills a Crystal report's FromDate and ToDate parameters from the From and Upto date controls on
 * the selection host. It then passes the upper-cased, trimmed report heading and a from-to date
 * string to the shared base routine that sets the common header fields.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.GSTReports.Classes 
{
    internal class GSTComputationParam : GSTReportParamBase
    {
        public GSTComputationParam
                    (         eMainReportType   mainReportType,
                              eReportType       eReportType, 
                              ICompanySettings  settings,
                              DBH               dbh): base(mainReportType, eReportType, settings,dbh)
        {
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // Set to false on every call, so an earlier value does not carry over into this run.
            IsCustomObjReportWithCrystal = false;

            // These are direct casts, so a control of another type throws InvalidCastException. A
            // missing control gives null, which only fails later when DateValue is read.
            ExDateCtrl fromDate             = (ExDateCtrl)hoster.GetUserCtrlFromName ("From");
            ExDateCtrl toDate               = (ExDateCtrl)hoster.GetUserCtrlFromName ("Upto");
            ExMultipleChoiceBox productsMCB = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
        
            crReport.SetParameterValue ("FromDate", fromDate.DateValue);
            crReport.SetParameterValue ("ToDate", toDate.DateValue);
            
            SetReportCommonBasicInfo (crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }
}
