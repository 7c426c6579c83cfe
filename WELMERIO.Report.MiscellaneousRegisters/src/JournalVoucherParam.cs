/*
 * Supplies the journal voucher register's Crystal Reports parameters by reading the From and Upto
 * date controls from the selection hoster and passing them as Date1 and Date2. It then sets a
 * heading with no date text and hands over to the miscellaneous base for the shared company,
 * heading and range values.
 */
using System;
using WELMERIO.Report.ReportingBase.Classes;
using System.Windows.Forms;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.Shared;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.MiscellaneousRegisters.Classes
{
    class JournalVoucherParam : MiscellaneousReportParamBase
    {
        public JournalVoucherParam(ICompanySettings settings)
            : base(eReportType.JournalVoucher, settings)
        {
        }

        public override void SetParametters(
            CrystalDecisions.CrystalReports.Engine.ReportClass crReport, 
            WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter,
            WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            // Both controls must exist on the hoster as ExDateCtrl, or the as cast yields null and
            // the DateValue reads below throw.
            WELMERIO.Report.ReportCtrls.ExDateCtrl dtpFrom =
               (hoster.GetUserCtrlFromName("From") as WELMERIO.Report.ReportCtrls.ExDateCtrl);

            WELMERIO.Report.ReportCtrls.ExDateCtrl dtpUpto =
                (hoster.GetUserCtrlFromName("Upto") as WELMERIO.Report.ReportCtrls.ExDateCtrl);

            crReport.SetParameterValue("Date1", dtpFrom.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // Date2 is the day after Upto, in invariant yyyy/MM/dd form, so an Upto on the 31st of
            // a month gives the 1st of the next.
            crReport.SetParameterValue("Date2", dtpUpto.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            
            base.SetReportCommonBasicInfo(crReport, 
                reportPresenter.ReportHeading.ToUpper(), "");

            base.SetParametters(crReport, reportPresenter, hoster);
        }
     
    }
}
