/*
 * Reads the user's choices from named selection controls and uses them to fill and configure a
 * Crystal Reports sale or purchase register. The entry point for subclasses is
 * parpreCrystalReport. It copies date, bill-type and selection filters into the handler's register
 * objects, then chooses one handler data method by mode and return option. After that it sets the
 * report name and date range, the per-report-type display flags, and finally the column headings.
 * Every helper looks up its controls by name through the hoster on each call. The data-presence
 * flag is written when the data source is chosen and read back through DataPresentinReport.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls;
 
namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// Base for register report setters; subclasses supply the handler and report type and call
    /// parpreCrystalReport to do the work.
    /// </summary>
    public class RegisterReport_Base : ReportParamSetterBase
    {
        /// <summary>
        /// Handler passed to the second constructor; the first constructor leaves it null.
        /// </summary>
        protected DBH _dbh;
        /// <summary>
        /// Starts true, so DataPresentinReport answers true until setCrystalReportData has run and
        /// copied the handler's IsDataPresent.
        /// </summary>
        bool _isDataPresentInReport = true;

        /// <summary>
        /// Leaves _dbh unset; use the other constructor when a subclass needs it.
        /// </summary>
        public RegisterReport_Base(WELMERIO.Report.ReportingBase.Classes.eMainReportType emainReportType, ICompanySettings settings):
            base(emainReportType, settings)
        {            
        }

        /// <summary>
        /// Same as the first constructor but also keeps the given handler in _dbh.
        /// </summary>
        public RegisterReport_Base(WELMERIO.Report.ReportingBase.Classes.eMainReportType emainReportType, ICompanySettings settings, DBH dbh)
            : base(emainReportType, settings)
        {
            _dbh = dbh;
        }

        /// <summary>
        /// Writes the application version from the company settings into the report's
        /// txtApplication text object.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            ExMultipleChoiceBox eDailySummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox eSummaryTotal = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox chkShowItemDetails = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            ExCheckBox eIncReturn = (ExCheckBox)hoster.GetUserCtrlFromName("IncReturnChk");

            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = this._settings.WELMERIOVersion;
        }

        /// <summary>
        /// Forwards every argument unchanged to the base implementation.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster, string UOM, string sumdetail, string reportTot, string showItems, string AggTotalChoice)
        {
            base.SetParametters(crReport, reportPresenter, hoster, UOM, sumdetail, reportTot, showItems, AggTotalChoice);
        }

        /// <summary>
        /// Copies the on-screen filters into one register object. Optional controls that are not on
        /// the screen leave the matching register property untouched. The From and Upto date
        /// controls are used without a null check, so they must exist.
        /// </summary>
        protected void SetRegisterUserParametters(WELMERIO.Report.ReportCtrls.SelectionHoster hoster, DayRegisterBase reportRegister)
        {
            ExDateCtrl eFromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl eUpToDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            reportRegister.From = eFromDate.DateValue;

            // Stores the day after the chosen end date, so a range picked as the 10th to the 20th
            // is stored as From 10th and Upto 21st at midnight. The printed range in
            // SetCrystalParamettersBasic reads the control again and shows the 20th.
            var upTo = eUpToDate.DateValue.AddDays(1);
            reportRegister.Upto = upTo;

            ExMultipleChoiceBox eCashBill = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("BillType");
            // The comparison is case-insensitive through ToLower. Any value other than "c" or "d"
            // leaves IsCashBillOnly at whatever the register already held.
            if (eCashBill != null)
            {
                //If Value is "c" then cash bill only; if value is "d" then credit bills only; otherwise show both.
                if (eCashBill.Value.ToString().ToLower() == "c")
                {
                    reportRegister.IsCashBillOnly = true;
                }
                else if (eCashBill.Value.ToString().ToLower() == "d")
                {
                    reportRegister.IsCashBillOnly = false;
                }
            }

            // Each list filter below goes through exCheckBoxParametters. That call gives null when
            // the box is "Checked" or nothing is picked, and otherwise gives the integer ids of
            // the picked rows.
            ExCheckBox chkSelectedProduct = (ExCheckBox)hoster.GetUserCtrlFromName("productChk");
            if (chkSelectedProduct != null)
            {
                reportRegister.SelectedItem = exCheckBoxParametters(chkSelectedProduct);
            }

            ExCheckBox chkSelectedProductGroup = (ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk");
            if (chkSelectedProductGroup != null)
            {
                reportRegister.SelectedProductGroup = exCheckBoxParametters(chkSelectedProductGroup);
            }

            ExCheckBox chkSelectedProductCategory = (ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk");
            if (chkSelectedProductCategory != null)
            {
                reportRegister.SelectedProductCategory = exCheckBoxParametters(chkSelectedProductCategory);
            }

            ExCheckBox chkSelectedParty = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
            if (chkSelectedParty != null)
            {
                reportRegister.SelectedParty = exCheckBoxParametters(chkSelectedParty);
            }

            // Inverts the box: "Checked" means cash and bank parties are kept (Exclude false). Any
            // other state, including "UnChecked", sets Exclude to true.
            ExCheckBox chkIncCashBankParty = (ExCheckBox)hoster.GetUserCtrlFromName("incCashBankPartyChk");
            if (chkIncCashBankParty != null)
            {
                if (chkIncCashBankParty.SelectedValue == "Checked")
                {
                    reportRegister.ExcludeCashBankParty = false;
                }
                else
                    reportRegister.ExcludeCashBankParty = true;
            }

            ExCheckBox chkSelectedPartyGroup = (ExCheckBox)hoster.GetUserCtrlFromName("partyGroupChk");
            if (chkSelectedPartyGroup != null)
            {
                reportRegister.SelectedPartyGroup = exCheckBoxParametters(chkSelectedPartyGroup);
            }

            ExCheckBox chkSelectedPartyCategory = (ExCheckBox)hoster.GetUserCtrlFromName("partyCategoryChk");
            if (chkSelectedPartyCategory != null)
            {
                reportRegister.SelectedPartyCategory = exCheckBoxParametters(chkSelectedPartyCategory);
            }

            ExCheckBox chkSelectedAgent = (ExCheckBox)hoster.GetUserCtrlFromName("agentChk");
            if (chkSelectedAgent != null)
            {
                reportRegister.SelectedItemLvlAgent = exCheckBoxParametters(chkSelectedAgent);
            }

            // Users are passed as quoted strings rather than integer ids, using the string variant
            // of the selection helper.
            ExCheckBox chkSelectedUser = (ExCheckBox)hoster.GetUserCtrlFromName("userChk");
            if (chkSelectedUser != null)
            {
                reportRegister.SelectedUser = exCheckBoxStringParametters(chkSelectedUser);
            }
        }

        /// <summary>
        /// Picks exactly one handler data method from the DSummary mode, the SummaryTotal choice,
        /// the item-detail box and the return box, then hands that data to the report. DSummary is
        /// read without a null check, and so is SummaryTotal in summary mode. A DSummary value
        /// other than "s" or "d" leaves the report without a new data source.
        /// </summary>
        protected void setCrystalReportData(WELMERIO.Report.ReportCtrls.SelectionHoster hoster, ReportClass crReport, DayRegisterHandlerBase baseHandler, eReportType _reportType)
        {
            ExMultipleChoiceBox eDailySummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox eSummaryTotal = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox eIncReturn = (ExCheckBox)hoster.GetUserCtrlFromName("IncReturnChk");
            ExCheckBox chkShowItemDetails = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            ExMultipleChoiceBox eCashBill = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("BillType");
            ExCheckBox eUnit = (ExCheckBox)hoster.GetUserCtrlFromName("unitChk");
            ExCheckBox eDocTaxesTableDetail = (ExCheckBox)hoster.GetUserCtrlFromName("DocPaTermDetail");
            ExCheckBox eDocTaxesTableSumm = (ExCheckBox)hoster.GetUserCtrlFromName("DocTermPaSumm");

            // Inverted mapping: a "Checked" unit box gives IsReportInSecUnit false, and an
            // unchecked one gives true. When the control is absent, the handler's flag is left as
            // it was.
            if (eUnit != null)
            {
                if (eUnit.SelectedValue == "Checked")
                {
                    baseHandler.IsReportInSecUnit = false;
                }
                else
                    baseHandler.IsReportInSecUnit = true;
            }

            // Summary mode. SummaryTotal "d", "m" and "c" select the daily, monthly and minimum
            // summaries. In each case the return box picks WithReturn for "Checked" and NoReturn
            // when the box is absent or "UnChecked".
            if (eDailySummary.Value.ToString().ToLower() == "s")
            {
                if (eSummaryTotal.Value.ToString().ToLower() == "d")
                {
                    // The absent-control case falls to NoReturn. A SelectedValue that is neither
                    // "Checked" nor "UnChecked" matches neither branch, and no data source is set.
                    if (eIncReturn != null && eIncReturn.SelectedValue == "Checked")
                    {
                        var baseData = baseHandler.BillRegister_Date_Group1_DailySummary__WithReturn();
                        crReport.SetDataSource(baseData);
                    }
                    else if (eIncReturn == null || eIncReturn.SelectedValue == "UnChecked")
                    {
                        var baseData = baseHandler.BillRegister_Date_Group1_DailySummary__NoReturn();
                        crReport.SetDataSource(baseData);
                    }
                }
                else if (eSummaryTotal.Value.ToString().ToLower() == "m")
                {
                    if (eIncReturn != null && eIncReturn.SelectedValue == "Checked")
                    {
                        var baseData = baseHandler.BillRegister_Date_Group1_MonthSummary__WithReturn();
                        crReport.SetDataSource(baseData);
                    }
                    else if (eIncReturn == null || eIncReturn.SelectedValue == "UnChecked")
                    {
                        var baseData = baseHandler.BillRegister_Date_Group1_MonthSummary__NoReturn();
                        crReport.SetDataSource(baseData);
                    }
                }
                else if (eSummaryTotal.Value.ToString().ToLower() == "c")
                {
                    if (eIncReturn != null && eIncReturn.SelectedValue == "Checked")
                    {
                        var baseData = baseHandler.BillRegister_Group1_Group2_MinimunSummary__WithReturn();
                        crReport.SetDataSource(baseData);
                    }
                    else if (eIncReturn == null || eIncReturn.SelectedValue == "UnChecked")
                    {
                        var baseData = baseHandler.BillRegister_Group1_Group2_MinimunSummary__NoReturn();
                        crReport.SetDataSource(baseData);
                    }
                }
            }
            else if (eDailySummary.Value.ToString().ToLower() == "d")
            {
                // Detail mode. SalePartyWise is tested first, so it always gets the without-items
                // data even when ShowItemDetail is checked. For any type, an "UnChecked" item box
                // also leads here.
                if (_reportType == eReportType.SalePartyWise || (chkShowItemDetails != null && chkShowItemDetails.SelectedValue == "UnChecked"))
                {
                    if (eIncReturn != null && eIncReturn.SelectedValue == "Checked")
                    {
                        var baseData = baseHandler.BillRegister_Date_Group1_DetailsWithoutItems__WithReturn();
                        crReport.SetDataSource(baseData);
                    }
                    else if (eIncReturn == null || eIncReturn.SelectedValue == "UnChecked")
                    {
                        var baseData = baseHandler.BillRegister_Date_Group1_DetailsWithoutItems__NoReturn();
                        crReport.SetDataSource(baseData);
                    }
                }
                else if (_reportType == eReportType.QuotationRegister || _reportType == eReportType.TaxRegister || _reportType == eReportType.OrderRegister || (chkShowItemDetails != null && chkShowItemDetails.SelectedValue == "Checked"))
                {
                    if (eIncReturn != null && eIncReturn.SelectedValue == "Checked")
                    {
                        var baseData = baseHandler.BillRegister_Date_Group1_DetailsWithItems__WithReturn();
                        crReport.SetDataSource(baseData);
                    }
                    else if (eIncReturn == null || eIncReturn.SelectedValue == "UnChecked")
                    {
                        var baseData = baseHandler.BillRegister_Date_Group1_DetailsWithItems__NoReturn();
                        crReport.SetDataSource(baseData);
                    }
                }
            }

            // Read after the data method has run, whichever branch ran. DataPresentinReport later
            // returns this value.
            _isDataPresentInReport = baseHandler.IsDataPresent;
        }

        /// <summary>
        /// Sets the ReportName and FromToDate parameters. DSummary, From and Upto must exist on the
        /// screen, because they are used without null checks.
        /// </summary>
        public void SetCrystalParamettersBasic(ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            ExMultipleChoiceBox eDailySummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExDateCtrl eFromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl eUpToDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            ExCheckBox eUnit = (ExCheckBox)hoster.GetUserCtrlFromName("unitChk");

            string unitValue = "";
            // Example: a heading of " sales register " becomes "SALES REGISTER".
            string reportName1 = reportPresenter.ReportHeading.ToUpper().Trim();

            // With the unit box present, summary mode yields "SALES REGISTER ( SUMMARY -  PRIMARY
            // UNIT)" (two spaces, since unitValue starts with one). Detail mode yields "SALES
            // REGISTER( DETAIL -  SECONDARY UNIT)" with no space before the bracket.
            if (eUnit != null)
            {
                if (eUnit.SelectedValue == "Checked")
                {
                    unitValue = " PRIMARY UNIT";
                }
                else
                    unitValue = " SECONDARY UNIT";

                if (eDailySummary.Value.ToLower() == "s")
                    reportName1 = reportName1 + " ( SUMMARY - " + unitValue + ")";
                else if (eDailySummary.Value.ToLower() == "d")
                    reportName1 = reportName1 + "( DETAIL - " + unitValue + ")";
            }
            else
            {
                // Without the unit box only the mode is appended. A DSummary value other than "s"
                // or "d" leaves the heading as the trimmed upper-case text.
                if (eDailySummary.Value.ToLower() == "s")
                    reportName1 += " ( SUMMARY )";
                else if (eDailySummary.Value.ToLower() == "d")
                    reportName1 += "( DETAIL )";
            }

            crReport.SetParameterValue("ReportName", reportName1);
            // Both dates print as dd/MM/yyyy joined by " To ". The end date comes straight from
            // the control, not the day-after value stored in the register.
            string fromToDate = eFromDate.DateValue.ToString("dd/MM/yyyy");
            eUpToDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            fromToDate = (fromToDate + " To " + eUpToDate.DateValue.ToString("dd/MM/yyyy"));
            crReport.SetParameterValue("FromToDate", fromToDate);
        }

        /// <summary>
        /// Sets the report's display flags. Defaults are written first, general settings next, then
        /// the switch on report type overwrites them, so the last write of each parameter wins.
        /// SUPPGROUP1HEAD, SHOWGROUP1SUM, SHOWGROUP2SUM, HIDEGROUP2 and HIDEQTYRATE have no default
        /// here and are written only inside branches. The default case leaves them as they were.
        /// </summary>
        private void setCrystalParametterForReport(WELMERIO.Report.ReportCtrls.SelectionHoster hoster, ReportClass crReport, eReportType reportType)
        {
            ExMultipleChoiceBox eDailySummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox eSummaryTotal = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox eIncReturn = (ExCheckBox)hoster.GetUserCtrlFromName("IncReturnChk");
            ExCheckBox chkShowItemDetails = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            ExMultipleChoiceBox eCashBill = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("BillType");
            ExCheckBox eShowDocRemarks = (ExCheckBox)hoster.GetUserCtrlFromName("showDocRemarts");
            ExMultipleChoiceBox eDetailType = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("detailType");

            // Baseline values that every path starts from before the mode and report type adjust
            // them.
            crReport.SetParameterValue("Group1ValType", "");
            crReport.SetParameterValue("SUPPDATEHEAD", false);
            crReport.SetParameterValue("DATEHEADASMONTH", false);
            crReport.SetParameterValue("SHOWITEMDETAILS", false);
            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
            crReport.SetParameterValue("SHOWDOCREMARKS", false);

            // Summary-mode Group1ValType: "D-SD" for SummaryTotal "d" and "D-SM" for "m". The
            // minimum summary "c" clears it and hides the date head, the group 1 head and group 2.
            if (eDailySummary.Value.ToString().ToLower() == "s")
            {
                if (eSummaryTotal.Value.ToString().ToLower() == "d")
                {
                    crReport.SetParameterValue("Group1ValType", "D-SD");
                }
                else if (eSummaryTotal.Value.ToString().ToLower() == "m")
                {
                    crReport.SetParameterValue("Group1ValType", "D-SM");
                }
                //Minimum summary
                else if (eSummaryTotal.Value.ToString().ToLower() == "c")
                {
                    crReport.SetParameterValue("SUPPDATEHEAD", true);
                    crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("Group1ValType", "");
                    crReport.SetParameterValue("SHOWGROUP1SUM", false);
                    crReport.SetParameterValue("SHOWGROUP2SUM", false);
                    crReport.SetParameterValue("HIDEGROUP2", true);
                }
            }

            // VATENABLE simply mirrors the company setting.
            if (_settings.VATEnabled)
            {
                crReport.SetParameterValue("VATENABLE", true);
            }
            else
                crReport.SetParameterValue("VATENABLE", false);

            // ADJWITHRETURN is true only when the return box exists and is "Checked".
            if (eIncReturn != null && eIncReturn.SelectedValue == "Checked")
            {
                crReport.SetParameterValue("ADJWITHRETURN", true);
            }
            else
                crReport.SetParameterValue("ADJWITHRETURN", false);

            // This remarks value stands only for report types whose case below does not overwrite
            // SHOWDOCREMARKS. Most cases reset it to false.
            if (eShowDocRemarks != null && eShowDocRemarks.SelectedValue == "Checked")
            {
                crReport.SetParameterValue("SHOWDOCREMARKS", true);
            }
            else
                crReport.SetParameterValue("SHOWDOCREMARKS", false);

            switch (reportType)
            {
                // Sale and purchase bill registers. This case never writes HIDEQTYRATE.
                case eReportType.SaleBillRegister:
                case eReportType.PurchaseBillRegister:

                    crReport.SetParameterValue("DATEHEADASMONTH", false);

                    if (eDailySummary.Value.ToString().ToLower() == "s")
                    {
                        // The daily and monthly summaries suppress the date and group 1 heads and
                        // turn off item details and daily totals. Group1ValType keeps the "D-SD"
                        // or "D-SM" set above.
                        if (eSummaryTotal.Value.ToString().ToLower() == "d" || eSummaryTotal.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("SUPPDATEHEAD", true);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        }
                        crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    }
                    else if (eDailySummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);

                        // ShowItemDetail and showDocRemarts are read here without null checks, so
                        // detail mode for these two report types needs both controls on the
                        // screen.
                        if (chkShowItemDetails.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);

                            // With item details the group type is "D-DOC"; without them, below, it
                            // is "D-DOC-PA". Daily totals show in both.
                            crReport.SetParameterValue("Group1ValType", "D-DOC");
                        }
                        else
                        {
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-PA");
                        }

                        if (eShowDocRemarks.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWDOCREMARKS", true);
                        }
                        else
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    }
                    break;

                // Cash bill, external purchase and purchase tax, party and category registers
                // share one layout.
                case eReportType.SaleCashBillRegister:
                case eReportType.PurchaseCashBillRegister:
                case eReportType.ExPurRegister:
                case eReportType.PurchaseTaxWise:
                case eReportType.PurchasePartyWise:
                case eReportType.PurchaseCatWise:
                    if (eDailySummary.Value.ToString().ToLower() == "s")
                    {
                        // The daily and monthly summaries keep the date head visible and clear
                        // Group1ValType. The minimum summary "c" hides the date head, the group 1
                        // head, the group 1 sum and group 2.
                        if (eSummaryTotal.Value.ToString().ToLower() == "d" || eSummaryTotal.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);

                            crReport.SetParameterValue("Group1ValType", "");
                        }
                        else if (eSummaryTotal.Value.ToString().ToLower() == "c")
                        {
                            crReport.SetParameterValue("SUPPDATEHEAD", true);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);

                            crReport.SetParameterValue("Group1ValType", "");
                            crReport.SetParameterValue("SHOWGROUP1SUM", false);
                            crReport.SetParameterValue("HIDEGROUP2", true);
                        }
                        // SummaryTotal "m" prints the date head as a month. Only "d" shows daily
                        // totals; "m", "c" and any other value turn them off.
                        if (eSummaryTotal.Value.ToLower() == "m")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", true);
                        }

                        if (eSummaryTotal.Value.ToString().ToLower() == "d")
                        { crReport.SetParameterValue("SHOWDAILYTOTAL", true); }
                        else
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);

                    }
                    else if (eDailySummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        // ShowItemDetail is used without a null check here. Both outcomes give
                        // "D-DOC", a visible group 1 head and daily totals, and differ only in
                        // SHOWITEMDETAILS.
                        if (chkShowItemDetails.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);

                            //Group in Show Bill Detail mode shows a blank group bar. Its not needed
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);

                            crReport.SetParameterValue("Group1ValType", "D-DOC");
                        }
                        else
                        {
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);

                            crReport.SetParameterValue("Group1ValType", "D-DOC");
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                        }

                    }

                    // Inverted on purpose: hideQtyRate true sets HIDEQTYRATE false. Example:
                    // PurchaseCashBillRegister is in that list and gets false, while
                    // SaleCashBillRegister is not and gets true.
                    if (hideQtyRate(reportType))
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    else
                        crReport.SetParameterValue("HIDEQTYRATE", true);

                    break;

                // The quotation register uses "D-QR" in both modes, but the SummaryTotal test
                // below runs afterwards. That test reads SummaryTotal without a null check even in
                // detail mode.
                case eReportType.QuotationRegister:

                    if (eDailySummary.Value.ToString().ToLower() == "s")
                    {
                        crReport.SetParameterValue("Group1ValType", "D-QR");
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                    }
                    else if (eDailySummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("Group1ValType", "D-QR");
                        crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    }

                    // For any SummaryTotal other than "c", this block forces SUPPGROUP1HEAD back
                    // to true. Example: detail mode with SummaryTotal "d" ends with the group 1
                    // head suppressed, despite the false set just above. "c" instead clears
                    // Group1ValType.
                    if (eSummaryTotal.Value.ToString().ToLower() != "c")
                    {
                        crReport.SetParameterValue("DATEHEADASMONTH", false);
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                        crReport.SetParameterValue("SHOWITEMDETAILS", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    }
                    else
                    {
                        crReport.SetParameterValue("Group1ValType", "");
                    }

                    // QuotationRegister is in the hideQtyRate list, so HIDEQTYRATE ends false.
                    if (hideQtyRate(reportType))
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    else
                        crReport.SetParameterValue("HIDEQTYRATE", true);

                    break;

                // The tax register starts from a fixed set of flags: date head suppressed, group 2
                // hidden, no item details, daily totals or remarks.
                case eReportType.TaxRegister:

                    crReport.SetParameterValue("HIDEGROUP2", true);
                    crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    crReport.SetParameterValue("SUPPDATEHEAD", true);
                    crReport.SetParameterValue("DATEHEADASMONTH", false);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                    crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    crReport.SetParameterValue("SHOWGROUP2SUM", false);

                    // Summary "d" and "m" show the group 1 sum with "D-SD" or "D-SM". Detail mode
                    // uses "D" with no group 1 sum. The HIDEQTYRATE values written in these
                    // branches are overwritten a few lines later.
                    if (eDailySummary.Value.ToString().ToLower() == "s")
                    {
                        if (eSummaryTotal.Value.ToString().ToLower() == "d")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SD");
                            crReport.SetParameterValue("SHOWGROUP1SUM", true);
                        }
                        else if (eSummaryTotal.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SM");
                            crReport.SetParameterValue("SHOWGROUP1SUM", true);
                        }
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else if (eDailySummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("Group1ValType", "D");
                        crReport.SetParameterValue("SHOWGROUP1SUM", false);
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }

                    // TaxRegister is in the hideQtyRate list, so the final HIDEQTYRATE here is
                    // always false.
                    if (hideQtyRate(reportType))
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    else
                        crReport.SetParameterValue("HIDEQTYRATE", true);

                    break;

                // Tax-wise, item-wise and category-wise variants start with the group 1 sum on,
                // and with group 2 and the date head hidden.
                case eReportType.QuotationTaxWise:
                case eReportType.QuotationItemWise:
                case eReportType.TaxPartyWise:
                case eReportType.DCTaxWise:
                case eReportType.DCCatWise:
                case eReportType.SaleCatWise:
                case eReportType.PurGRNItemWise:

                    crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    crReport.SetParameterValue("SUPPDATEHEAD", true);
                    crReport.SetParameterValue("DATEHEADASMONTH", false);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                    crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    crReport.SetParameterValue("SHOWGROUP1SUM", true);
                    crReport.SetParameterValue("SHOWGROUP2SUM", false);
                    crReport.SetParameterValue("HIDEGROUP2", true);

                    // Summary mode: "d" gives "D-SD" and "m" gives "D-SM". "c" hides the group 1
                    // head and sum without setting Group1ValType, so it keeps whatever value it
                    // already had. Any other value falls back to "D-SD".
                    if (eDailySummary.Value.ToString().ToLower() == "s")
                    {
                        if (eSummaryTotal.Value.ToString().ToLower() == "d")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SD");
                        }
                        else if (eSummaryTotal.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SM");
                        }
                        else if (eSummaryTotal.Value.ToString().ToLower() == "c")
                        {
                            crReport.SetParameterValue("SHOWGROUP1SUM", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                        }
                        else
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SD");
                        }
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else if (eDailySummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("Group1ValType", "D-DOC");
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", true);

                        if (chkShowItemDetails.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWGROUP1SUM", true);
                        }
                        else if (eDetailType != null && eDetailType.Value.ToString().ToLower() == "d")
                        {
                            crReport.SetParameterValue("Group1ValType", "WD");
                            crReport.SetParameterValue("HIDEQTYRATE", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SHOWGROUP1SUM", true);
                        }
                        else
                        {
                            crReport.SetParameterValue("SHOWGROUP1SUM", false);
                        }
                    }

                    // Of this case's types, only QuotationTaxWise and QuotationItemWise are in the
                    // hideQtyRate list and end with HIDEQTYRATE false. The other five end with
                    // true.
                    if (hideQtyRate(reportType))
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    else
                        crReport.SetParameterValue("HIDEQTYRATE", true);

                    break;

                // Party-wise, item-wise, order, delivery and goods-received registers start with
                // both group sums on and group 2 hidden.
                case eReportType.SalePartyWise:
                case eReportType.OrderRegister:
                case eReportType.DCItemWise:
                case eReportType.DCRegister:
                case eReportType.POrderRegister:
                case eReportType.OrderItemWise:
                case eReportType.TaxItemWise:
                case eReportType.TaxCatWise:
                case eReportType.DCPartyWise:
                case eReportType.QuotationPartyWise:
                case eReportType.PurGRNRegister:
                case eReportType.ProductDetail:
                case eReportType.SaleItemWise:
                case eReportType.PurchaseItemWise:
                case eReportType.QuotationCatWise:
                case eReportType.POrderItemWise:

                    crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    crReport.SetParameterValue("SUPPDATEHEAD", true);
                    crReport.SetParameterValue("DATEHEADASMONTH", false);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                    crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    crReport.SetParameterValue("SHOWGROUP1SUM", true);
                    crReport.SetParameterValue("SHOWGROUP2SUM", true);
                    crReport.SetParameterValue("HIDEGROUP2", true);

                    // Summary "d" and "m" reveal group 2 with "D-SD" or "D-SM". Minimum summary
                    // "c" uses "D-G2" without the group 2 sum, except PurGRNRegister, which
                    // switches to "D-SD" and shows group 2.
                    if (eDailySummary.Value.ToString().ToLower() == "s")
                    {
                        if (eSummaryTotal.Value.ToString().ToLower() == "d")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SD");
                            crReport.SetParameterValue("HIDEGROUP2", false);
                        }
                        else if (eSummaryTotal.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SM");
                            crReport.SetParameterValue("SHOWGROUP1SUM", true);
                            crReport.SetParameterValue("HIDEGROUP2", false);
                        }
                        else if (eSummaryTotal.Value.ToString().ToLower() == "c")
                        {
                            crReport.SetParameterValue("SUPPDATEHEAD", true);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);

                            crReport.SetParameterValue("Group1ValType", "D-G2");
                            crReport.SetParameterValue("HIDEQTYRATE", false);
                            crReport.SetParameterValue("SHOWGROUP2SUM", false);

                            if (reportType == eReportType.PurGRNRegister)
                            {
                                crReport.SetParameterValue("SUPPDATEHEAD", true);
                                crReport.SetParameterValue("Group1ValType", "D-SD");
                                crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                                crReport.SetParameterValue("HIDEGROUP2", false);
                            }
                        }
                    }
                    else if (eDailySummary.Value.ToString().ToLower() == "d")
                    {
                        // Detail mode always shows group 2 and the group 1 head with "D-DOC".
                        // DCRegister, DCItemWise, OrderItemWise and POrderRegister use "D-DOC-D"
                        // instead, but only when item details are checked.
                        if (chkShowItemDetails != null && chkShowItemDetails.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-DOC");
                            crReport.SetParameterValue("HIDEQTYRATE", false);
                            crReport.SetParameterValue("HIDEGROUP2", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);

                            if (reportType == eReportType.DCRegister || reportType == eReportType.DCItemWise
                                || reportType == eReportType.OrderItemWise || reportType == eReportType.POrderRegister)
                            { crReport.SetParameterValue("Group1ValType", "D-DOC-D"); }
                        }
                        else
                        {
                            crReport.SetParameterValue("Group1ValType", "D-DOC");
                            crReport.SetParameterValue("HIDEQTYRATE", false);
                            crReport.SetParameterValue("HIDEGROUP2", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);

                        }

                        // Written after the item-detail choice, so OrderRegister in detail mode
                        // always ends with "D-SD".
                        if (reportType == eReportType.OrderRegister)
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SD");
                        }
                    }

                    // Only PurchaseItemWise and POrderItemWise fall outside the hideQtyRate list
                    // and end with HIDEQTYRATE true. All other types in this case end with false.
                    if (hideQtyRate(reportType))
                        crReport.SetParameterValue("HIDEQTYRATE", false);

                    else
                        crReport.SetParameterValue("HIDEQTYRATE", true);

                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// Fills headings H1 to H8. Item-level data takes precedence over the mode. With quantity
        /// and rate shown, H4 and H5 read QTY and RATE; otherwise they are blank. In non-item
        /// summary and detail modes, turning VAT on shifts WELMERIO and DIS. one column left to make
        /// room for TAX in H6. If no branch matches, the headings are left unset.
        /// </summary>
        protected void setRegisterReportHeading(WELMERIO.Report.ReportCtrls.SelectionHoster hoster, ReportClass crReport, bool bolShowQtyRate, bool isItemLVLData)
        {
            ExMultipleChoiceBox eDailySummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox eSummaryTotal = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox chkShowItemDetails = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");

            // Both operands are plain bools, so the non-short-circuit & gives the same result as
            // &&.
            if (bolShowQtyRate & isItemLVLData)
            {
                crReport.SetParameterValue("H1", "PARTICULARS");
                crReport.SetParameterValue("H2", "");
                crReport.SetParameterValue("H3", "");
                crReport.SetParameterValue("H4", "QTY");
                crReport.SetParameterValue("H5", "RATE");
                crReport.SetParameterValue("H6", "WELMERIO.");
                crReport.SetParameterValue("H7", "TERM");
                crReport.SetParameterValue("H8", "NET");
            }
            else if (isItemLVLData && !bolShowQtyRate)
            {
                crReport.SetParameterValue("H1", "PARTICULARS");
                crReport.SetParameterValue("H2", "");
                crReport.SetParameterValue("H3", "");
                crReport.SetParameterValue("H4", "");
                crReport.SetParameterValue("H5", "");
                crReport.SetParameterValue("H6", "WELMERIO.");
                crReport.SetParameterValue("H7", "TERM");
                crReport.SetParameterValue("H8", "NET");
            }
            else if (eDailySummary.Value.ToString().ToLower() == "s")
            {
                // In summary mode, a SummaryTotal other than "d", "m" or "c" matches nothing and
                // writes no headings.
                if (eSummaryTotal.Value.ToString().ToLower() == "d" || eSummaryTotal.Value.ToString().ToLower() == "m" || eSummaryTotal.Value.ToString().ToLower() == "c")
                {
                    if (_settings.VATEnabled == false)
                    {
                        crReport.SetParameterValue("H1", "PARTICULARS");
                        crReport.SetParameterValue("H2", "");
                        crReport.SetParameterValue("H3", "");
                        crReport.SetParameterValue("H4", "");
                        crReport.SetParameterValue("H5", "WELMERIO");
                        crReport.SetParameterValue("H6", "DIS.");
                        crReport.SetParameterValue("H7", "TERM");
                        crReport.SetParameterValue("H8", "NET");
                    }
                    else if (_settings.VATEnabled == true)
                    {
                        crReport.SetParameterValue("H1", "PARTICULARS");
                        crReport.SetParameterValue("H2", "");
                        crReport.SetParameterValue("H3", "");
                        crReport.SetParameterValue("H4", "WELMERIO");
                        crReport.SetParameterValue("H5", "DIS.");
                        crReport.SetParameterValue("H6", "TAX");
                        crReport.SetParameterValue("H7", "TERM");
                        crReport.SetParameterValue("H8", "NET");
                    }
                }
            }
            else if (eDailySummary.Value.ToString().ToLower() == "d")
            {
                // Both item-detail branches write the same headings, so detail-mode headings
                // depend only on the VAT setting. If the ShowItemDetail control is absent, or its
                // value is neither "Checked" nor "UnChecked", no headings are written.
                if (chkShowItemDetails != null && chkShowItemDetails.SelectedValue == "UnChecked")
                {
                    if (_settings.VATEnabled == false)
                    {
                        crReport.SetParameterValue("H1", "DOC#");
                        crReport.SetParameterValue("H2", "");
                        crReport.SetParameterValue("H3", "");
                        crReport.SetParameterValue("H4", "");
                        crReport.SetParameterValue("H5", "WELMERIO");
                        crReport.SetParameterValue("H6", "DIS.");
                        crReport.SetParameterValue("H7", "TERM");
                        crReport.SetParameterValue("H8", "NET");
                    }
                    else if (_settings.VATEnabled == true)
                    {
                        crReport.SetParameterValue("H1", "DOC#");
                        crReport.SetParameterValue("H2", "");
                        crReport.SetParameterValue("H3", "");
                        crReport.SetParameterValue("H4", "WELMERIO");
                        crReport.SetParameterValue("H5", "DIS.");
                        crReport.SetParameterValue("H6", "TAX");
                        crReport.SetParameterValue("H7", "TERM");
                        crReport.SetParameterValue("H8", "NET");
                    }
                }
                else if (chkShowItemDetails != null && chkShowItemDetails.SelectedValue == "Checked")
                {
                    if (_settings.VATEnabled == false)
                    {
                        crReport.SetParameterValue("H1", "DOC#");
                        crReport.SetParameterValue("H2", "");
                        crReport.SetParameterValue("H3", "");
                        crReport.SetParameterValue("H4", "");
                        crReport.SetParameterValue("H5", "WELMERIO");
                        crReport.SetParameterValue("H6", "DIS.");
                        crReport.SetParameterValue("H7", "TERM");
                        crReport.SetParameterValue("H8", "NET");
                    }
                    else if (_settings.VATEnabled == true)
                    {
                        crReport.SetParameterValue("H1", "DOC#");
                        crReport.SetParameterValue("H2", "");
                        crReport.SetParameterValue("H3", "");
                        crReport.SetParameterValue("H4", "WELMERIO");
                        crReport.SetParameterValue("H5", "DIS.");
                        crReport.SetParameterValue("H6", "TAX");
                        crReport.SetParameterValue("H7", "TERM");
                        crReport.SetParameterValue("H8", "NET");
                    }
                }
            }
        }

        /// <summary>
        /// Reports the flag captured in setCrystalReportData, or true if that method has not run
        /// yet.
        /// </summary>
        public override bool DataPresentinReport()
        {
            return _isDataPresentInReport;
        }

        /// <summary>
        /// Runs the whole setup in a fixed order. The register filters are set before any handler
        /// data method is called. The data source is set before the parameters. Headings come last,
        /// using the handler's IsItemLvlData as it stands after the data call.
        /// </summary>
        protected void parpreCrystalReport(WELMERIO.Report.ReportCtrls.SelectionHoster hoster, ReportClass crReport, DayRegisterHandlerBase baseHandler, ReportPresenter reportPresenter, WELMERIO.Report.ReportingBase.Classes.eReportType reportType, bool showQryRate)
        {
            // Sales and purchase main types fill both the bill and return registers with the same
            // filters. Every other main type fills only the return register.
            if (_mainReportType == eMainReportType.SalesRegister || _mainReportType == eMainReportType.PurchaseRegister)
            {
                this.SetRegisterUserParametters(hoster, baseHandler.BillRegister);
                this.SetRegisterUserParametters(hoster, baseHandler.ReturnBillRegister);
            }
            else
            {
                this.SetRegisterUserParametters(hoster, baseHandler.ReturnBillRegister);
            }

            this.setCrystalReportData(hoster, crReport, baseHandler, reportType);
            this.SetCrystalParamettersBasic(crReport, reportPresenter, hoster);

            // The base class's common info is set between the basic parameters and the per-type
            // flags, using the heading and an empty string.
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading, "");
            this.setCrystalParametterForReport(hoster, crReport, reportType);
            this.setRegisterReportHeading(hoster, crReport, showQryRate, baseHandler.IsItemLvlData);
        }

        /// <summary>
        /// Returns true for the listed report types and false for all others. Callers invert it, so
        /// true leads to HIDEQTYRATE false.
        /// </summary>
        private bool hideQtyRate(eReportType reportType)
        {
            switch (reportType)
            {
                case eReportType.QuotationRegister:
                case eReportType.PurchaseCashBillRegister:
                case eReportType.ExPurRegister:
                case eReportType.TaxRegister:
                case eReportType.SalePartyWise:
                case eReportType.OrderRegister:
                case eReportType.QuotationTaxWise:
                case eReportType.DCItemWise:
                case eReportType.DCRegister:
                case eReportType.QuotationItemWise:
                case eReportType.POrderRegister:
                case eReportType.OrderItemWise:
                case eReportType.TaxItemWise:
                case eReportType.TaxCatWise:
                case eReportType.DCPartyWise:
                case eReportType.QuotationPartyWise:
                case eReportType.PurGRNRegister:
                case eReportType.ProductDetail:
                case eReportType.SaleItemWise:
                case eReportType.QuotationCatWise:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Turns a selection box into integer ids taken from the first column of its selection
        /// table. It returns null when the control is null, when the box is "Checked", or when
        /// nothing is selected. Convert.ToInt32 throws if that column holds a non-numeric value.
        /// </summary>
        protected int[] exCheckBoxParametters(ExCheckBox exCheck)
        {
            List<int> selectedIds = new List<int>();
            if (exCheck != null)
            {
                // Example: a box that is not "Checked", with rows holding 4 and 9, returns [4, 9].
                // If IsValueSelected is true but the table has no rows, the result is an empty
                // array rather than null.
                if (exCheck.SelectedValue != "Checked" && exCheck.IsValueSelected)
                {
                    foreach (System.Data.DataRow item in exCheck.SelectionGui.SelectionTable.Rows)
                    {
                        selectedIds.Add(System.Convert.ToInt32(item[0]));
                    }
                    return selectedIds.ToArray();
                }
                
            }

            return null;
        }

        /// <summary>
        /// Same null rules as exCheckBoxParametters, but returns each first-column value as a
        /// quoted string.
        /// </summary>
        protected string[] exCheckBoxStringParametters(ExCheckBox exCheck)
        {
            List<string> selectedValues = new List<string>();
            if (exCheck != null)
            {
                if (exCheck.SelectedValue != "Checked" && exCheck.IsValueSelected)
                {
                    foreach (System.Data.DataRow item in exCheck.SelectionGui.SelectionTable.Rows)
                    {
                        // Each value is trimmed, its single quotes are doubled, and it is wrapped
                        // in single quotes, so ab'c becomes 'ab''c'.
                        selectedValues.Add("'" + item[0].ToString().Trim().Replace("'", "''") + "'");
                    }
                    return selectedValues.ToArray();
                }

            }

            return null;
        }
    }
}
