/*
 * Fills the Crystal Reports parameters for a cash or bank day book register from the selection
 * controls held by the hoster. SetParametters reads the From and Upto dates, the first selected
 * ledger, and the remarks and agent options. It writes them as report parameters, then sets the
 * common heading and calls the base class's own parameter step.
 */
using System;
using CrystalDecisions.Shared;
using Classes = WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;

namespace WELMERIO.Report.CaskBankRegisters.Classes
{
    class CaskBankDayBookRegister : CashBookDayBookParamBase
    {
        public CaskBankDayBookRegister(ReportingBase.Classes.eReportType reportType, ReportingBase.Interfaces.ICompanySettings settings) : base(reportType, settings) { }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            ExDateCtrl fromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl uptoDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            crReport.SetParameterValue("OPDate1", fromDate.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // The Upto date is sent as the following day. Both dates are formatted as yyyy/MM/dd
            // with the invariant culture, so the text does not depend on the machine's culture.
            crReport.SetParameterValue("Date2", uptoDate.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // Only the first id selected in cashBankLedgerChk is used, and it is passed as
            // CashLedgerID.
            string cashLedgerID = UserSelectionSupport.GetSimpleSelectionConditionFirstId(hoster, "cashBankLedgerChk");
            ExCheckBox chkDoc = (ExCheckBox)hoster.GetUserCtrlFromName("withdocno");

            if(_subReportType != ReportingBase.Classes.eReportType.CashBankRegisterAgent)
            {
                // For non-agent registers, ShowRemarks is set only when the withdocno checkbox
                // exists and is checked. Otherwise it is not set here.
                if(chkDoc != null && chkDoc.SelectedValue == "Checked")
                {
                    if(((ExCheckBox)hoster.GetUserCtrlFromName("showRemarks")).SelectedValue == "Checked")
                        crReport.SetParameterValue("ShowRemarks", true);
                    else
                        crReport.SetParameterValue("ShowRemarks", false);
                }
            }
            else
            {
                if(((ExCheckBox)hoster.GetUserCtrlFromName("showRemarks")).SelectedValue == "Checked")
                    crReport.SetParameterValue("ShowRemarks", true);
                else
                    crReport.SetParameterValue("ShowRemarks", false);

                // Agent registers also pass a condition on CDOC.iAgentID, built from the agentChk
                // selection.
                var agentwhere = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "agentChk", "CDOC.iAgentID");
                crReport.SetParameterValue("wherecondition", agentwhere);
            }
            crReport.SetParameterValue("CashLedgerID", cashLedgerID);

            base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            // The base step runs last, after this class has set all its own parameters.
            base.SetParametters(crReport, reportPresenter, hoster);
        }
    }
}
