/*
 * Fills a Crystal GST register report keyed by date and document number. It prepares the GST
 * registers and user selections, loads records through a Date_DocNoRegisterWithGST query into the
 * report, then sets report parameters and heading details.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.GSTReports.Classes
{
    /// <summary>
    /// Key as Date+Doc No
    /// </summary>
    internal class GSTDocNoWise : GSTReportParamBase
    {
        public GSTDocNoWise(eMainReportType mainReportType, eReportType eReportType, ICompanySettings settings, DBH dbh)
            : base(mainReportType, eReportType, settings, dbh)
        {
        }
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            this.InitializeGSTRegisters();
            this.SetUserParametters(hoster);            
            // Built only after the register and user-parameter setup calls, from the inherited
            // _gstBill and _dbh fields.
            Date_DocNoRegisterWithGST gstRecords = new Date_DocNoRegisterWithGST(_gstBill, _dbh);
            AssignDatabaseDataToReport(crReport, hoster, gstRecords);
            SetReportParametters(hoster, crReport, _reportType);
            // The heading is upper-cased and trimmed; the date text comes from the hoster's
            // selection.
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }
}
