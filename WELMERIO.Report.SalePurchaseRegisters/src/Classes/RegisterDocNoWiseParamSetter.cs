/*
 * Fills a Crystal document-number register in one of two ways. When the summary choice is "s" and
 * the aggregation-sum box is ticked, SetParametters reads the selection controls itself. It sets
 * report type, date range, aggregation mode, term detail, return inclusion and a ledger filter
 * directly on the report, then adds the common and basic parameters from the base. Otherwise it
 * builds a Date_DocNoRegister from the base fields and the sub-report type and passes it to
 * parpreCrystalReport.
 */
using System;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister.DocNo;
using WELMERIO.Report.DBHelper.Classes.DayRegister;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print Document wise Register.
    /// </summary>
    internal class RegisterDocNoWiseParamSetter : RegisterReporParamSetter
    {
        private eReportType _subReportType;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        public RegisterDocNoWiseParamSetter(eMainReportType type, ICompanySettings settings, eReportType subreport, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(type, settings, dbh)
        {
            // This constructor takes settings before the sub-report type, unlike the other
            // register setters, so callers must pass arguments in this order.
            _subReportType = subreport;
        }
        /// <summary>
        /// Set Crystal Report Paramaters
        /// </summary>
        /// <param name="crReport"></param>
        /// <param name="reportPresenter"></param>
        /// <param name="hoster"></param>
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // Controls are looked up by name in the selection hoster and cast directly. Only
            // IncReturn is null-checked later, so every other control the summary branch reads
            // must be present.
            ExMultipleChoiceBox cmbDsummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox cmbTotal = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox IncReturn = (ExCheckBox)hoster.GetUserCtrlFromName("IncReturnChk");
            ExCheckBox chkItemDetail = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            ExMultipleChoiceBox cmbCashorBank = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("BillType");
            ExCheckBox showDocRemarks = (ExCheckBox)hoster.GetUserCtrlFromName("showDocRemarts");
            ExCheckBox ShowTermChk = (ExCheckBox)hoster.GetUserCtrlFromName("DocPaTermDetail");
            ExCheckBox chkDocAggregationSum = (ExCheckBox)hoster.GetUserCtrlFromName("DocTermPaSumm");
            ExCheckBox chkTotalSum = (ExCheckBox)hoster.GetUserCtrlFromName("DocTaxTermDetail");
            
            string ledcondCondition = "";
            // The summary choice is compared case-insensitively, but the checkbox must report
            // exactly "Checked".
            if (cmbDsummary.Value.ToLower() == "s" && chkDocAggregationSum.SelectedValue == "Checked")
            {
                // For any main report type other than these four, ReportType is left unset.
                if (_mainReportType == eMainReportType.eSaleRegister)
                    crReport.SetParameterValue("ReportType", "SaleBill");
                else if (_mainReportType == eMainReportType.ePurchaseRegister)
                    crReport.SetParameterValue("ReportType", "PurchaseBill");
                else if (_mainReportType == eMainReportType.eSaleReturnRegister)
                    crReport.SetParameterValue("ReportType", "SaleReturnBill");
                else if (_mainReportType == eMainReportType.ePurchaseReturnRegister)
                    crReport.SetParameterValue("ReportType", "PurchaseReturnBill");

                ExDateCtrl _fromDateCtrl = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
                crReport.SetParameterValue("Date1", _fromDateCtrl.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
                _fromDateCtrl = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
                // Date2 is one day past Upto, which gives an exclusive end bound. For example, an
                // Upto of the 31st becomes the 1st of the next month, so the whole last day is
                // included.
                crReport.SetParameterValue("Date2", _fromDateCtrl.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
                // Default aggregation; it is changed to "D" below when the tax-term total box is
                // ticked.
                crReport.SetParameterValue("Aggregation", "N");

                if (ShowTermChk.SelectedValue == "Checked")
                    crReport.SetParameterValue("ShowTermDetail", true);
                else
                    crReport.SetParameterValue("ShowTermDetail", false);

                crReport.SetParameterValue("agentCondition", "");
                // BillType "c" keeps ledgers whose type is Cash or Bank, and "d" drops them. Any
                // other value leaves the condition empty, so no ledger filter applies. The
                // fragment starts with AND and uses the alias GL.
                if (cmbCashorBank.Value.ToLower() == "c")
                    ledcondCondition = " AND  GL.iLedgerTypeID IN (Select iLedgerTypeID FROM LedgerType WHERE vTypeName IN (N'Cash',N'Bank') ) ";
                else if (cmbCashorBank.Value.ToLower() == "d")
                    ledcondCondition = " AND  GL.iLedgerTypeID NOT IN (Select iLedgerTypeID FROM LedgerType WHERE vTypeName IN (N'Cash',N'Bank') ) ";

                // A missing IncReturn control is treated as unticked.
                if (IncReturn != null && IncReturn.SelectedValue == "Checked")
                    crReport.SetParameterValue("IncludeReturn", true);
                else
                    crReport.SetParameterValue("IncludeReturn", false);
                crReport.SetParameterValue("LedgerCondition", ledcondCondition);

                // RoundOffLedger is set only in this case, using the ledger ID from the company
                // settings.
                if (chkTotalSum.SelectedValue == "Checked")
                {
                    crReport.SetParameterValue("RoundOffLedger", _settings.RoundOffLedgerID);
                    crReport.SetParameterValue("Aggregation", "D");
                }

                // The common heading and basic parameters are applied after the branch-specific
                // values.
                SetReportCommonBasicInfo
                    (crReport, reportPresenter.ReportHeading, "");
                SetCrystalParamettersBasic(crReport, reportPresenter, hoster);
            }
            else
            {
                // Every other combination of summary choice and checkbox goes through the generic
                // register path, with the flag set to false.
                Date_DocNoRegister prgp = new Date_DocNoRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
                parpreCrystalReport(hoster, crReport, prgp, reportPresenter, _subReportType, false);
            }
        }
    }
}
