/*
 * Picks which Crystal Reports layout to create for a batch register, from the sub-report type
 * fixed at construction and the current values of option controls held by the SelectionHoster.
 * CreateCrystalReport switches on the report type, then asks the private helpers whether the user
 * chose detail or compact-summary output. Each helper looks up the DSummary control and one
 * companion control by name. The controls are read when CreateCrystalReport runs, not in the
 * constructor, so the choice follows whatever the user has set at that moment.
 */
using System;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.Services
{
    class CrystalReportCreator : ICrystalReportObject
    {
        private eMainReportType _eMainReportType;
        private eReportType _eReportType;
        SelectionHoster _hoster;

        public CrystalReportCreator(eMainReportType mainreportType, eReportType reportType, SelectionHoster hoster)
        {
            _eMainReportType = mainreportType;
            _eReportType = reportType;
            _hoster = hoster;
        }
        /// <summary>
        /// Returns a new report object on each call; a report type outside the listed cases returns
        /// null.
        /// </summary>
        public ReportClass CreateCrystalReport()
        {
            switch (_eReportType)
            {
                #region Date Wise
                // DateWise and DocNoWise share one layout choice. The two helper checks cannot
                // both be true, because one needs DSummary 'd' and the other needs 's', so their
                // order does not change the result. For example, DSummary 'S' with SummaryTotal
                // 'c' gives BatchRegister_Date_String_Summary. DSummary 's' with SummaryTotal 'x',
                // or 'd' with ShowItemDetail "Checked", falls through to the DOCNo summary layout.
                case eReportType.DateWise:
                case eReportType.DocNoWise:
                    if (IsDetailWithoutItems())
                    {
                        return new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_Date_DOCNo_String_Deatils();
                    }
                    else if (IsCompactSummary())
                    {
                        return new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_Date_String_Summary();
                    }
                    else 
                    {
                        return new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_Date_DOCNo_String_Summary();
                    }
                #endregion

                #region PartyName Wise
                case eReportType.PartyProductWise:
                    if (IsCompactSummary())
                    {
                        return new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_Date_String_Summary();
                    }
                    else if (IsDetailWithoutItems())
                    {
                        return new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_Date_String_Details();
                    }
                    else
                    {
                        return new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_Date_String_Summary();
                    }
                #endregion

                #region Item Wise
                case eReportType.ProductPartyWise:
                    if (IsCompactSummary())
                    {
                        return new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_String_Date_Summary();
                    }
                    else if (IsDetailWithoutItems())
                    {
                        return null;
                    }
                    else
                    {
                        return new WELMERIO.Report.SalePurchaseBatchRegisters.CrystalRpt.BatchRegister_String_Date_Summary();
                    }
                #endregion

                default:
                    return null;
            }
        }
        private bool IsDetailWithItems()
        {
            ExMultipleChoiceBox dsummarychoice = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("DSummary");
            ExCheckBox showitemDetail = (ExCheckBox)_hoster.GetUserCtrlFromName("ShowItemDetail");

            if (dsummarychoice.Value.ToString().ToLower() == "d")
            {
                if (showitemDetail != null && showitemDetail.SelectedValue == "Checked")
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// True only when DSummary is 'd' in either case and the ShowItemDetail check box is either
        /// absent from the hoster or exactly "UnChecked". The DSummary control must exist, because
        /// its Value is dereferenced without a null check.
        /// </summary>
        private bool IsDetailWithoutItems()
        {
            ExMultipleChoiceBox dsummarychoice = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("DSummary");
            ExCheckBox showitemDetail = (ExCheckBox)_hoster.GetUserCtrlFromName("ShowItemDetail");

            if (dsummarychoice.Value.ToString().ToLower() == "d")
            {
                if (showitemDetail==null || showitemDetail.SelectedValue == "UnChecked")
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// True only when DSummary is 's' and a SummaryTotal control exists whose value is 'c',
        /// both compared case-insensitively. A hoster without a SummaryTotal control never yields a
        /// compact summary.
        /// </summary>
        private bool IsCompactSummary()
        {
            ExMultipleChoiceBox dsummarychoice = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox summaryTotal = (ExMultipleChoiceBox)_hoster.GetUserCtrlFromName("SummaryTotal");

            if (dsummarychoice.Value.ToString().ToLower() == "s")
            {
                if (summaryTotal!=null && summaryTotal.Value.ToLower() == "c")
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }
    }
}
