/*
 * Fills a Crystal Reports sale or purchase batch register from the controls on a selection form.
 * parpreCrystalReport copies the form's dates and filters into the handler's register objects,
 * lets setCrystalReportData run one handler query and bind its rows, then sets the common and
 * basic parameters. The other protected helpers set the layout flags and column headings. Controls
 * are looked up by name: optional ones are skipped when absent, but DSummary, From and Upto are
 * read without a null check, so those controls must be on the form. The only state kept between
 * calls is whether the last query returned data.
 */
using System;
using System.Collections.Generic;
using System.Data;

using WELMERIO.Shared.SQLClient;

using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;

using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.DayRegister;

using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.Classes
{
    /// <summary>
    /// Shared base for the batch register reports. It turns form selections into register filters,
    /// handler queries and Crystal parameters.
    /// </summary>
    public class BatchRegisterReport_Base : ReportParamSetterBase
    {
        /// <summary>
        /// Set only by the constructor that takes a DBH. The other constructor leaves it null.
        /// </summary>
        protected DBH _dbh;
        /// <summary>
        /// Starts true, so DataPresentinReport reports data until setCrystalReportData has run and
        /// copied the handler's IsDataPresent.
        /// </summary>
        private bool _isDataPresentInReport = true;
        /// <summary>
        /// Leaves _dbh null. Use the overload with a DBH when a derived report needs one.
        /// </summary>
        public BatchRegisterReport_Base(eMainReportType emainReportType, ICompanySettings settings)
            : base(emainReportType,settings)
         {

        }

        public BatchRegisterReport_Base(eMainReportType emainReportType, ICompanySettings settings, DBH dbh)
            : base(emainReportType, settings)
        {
            _dbh = dbh;
        }

        /// <summary>
        /// Writes the version text from the company settings into the report's txtApplication text
        /// object. The report definition must contain an object with that name.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }

        /// <summary>
        /// Passes straight to the base class with no batch-specific handling.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster,string UOM, string sumdetail, string reportTot, string showItems,string AggTotalChoice)
        {
            base.SetParametters(crReport, reportPresenter, hoster,UOM, sumdetail, reportTot, showItems, AggTotalChoice);
        }

        /// <summary>
        /// Copies one form's selections onto a register. parpreCrystalReport calls it once per
        /// register, so a sale or purchase register and its returns get the same dates and filters.
        /// </summary>
        protected void SetRegisterUserParametters(SelectionHoster hoster, DayRegisterBase reportRegister)
        {

            ExDateCtrl exFrmDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl exUpto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            reportRegister.From = exFrmDate.DateValue;
            // The stored upper bound is the day after the chosen end date. An end date of the 31st
            // becomes the 1st of the next month, so the register's Upto lies past the last
            // selected day.
            DateTime upTo = exUpto.DateValue.AddDays(1);
            reportRegister.Upto = upTo;
           
            ExMultipleChoiceBox billType = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("BillType");

            // BillType is optional. "c" (any case) sets cash bills only and "d" clears it. Any
            // other value, or a missing control, leaves IsCashBillOnly unchanged.
            if (billType != null)
            {
                if (billType.Value.ToString().ToLower() == "c")
                {
                    reportRegister.IsCashBillOnly = true;
                }
                else if (billType.Value.ToString().ToLower() == "d")
                {
                    reportRegister.IsCashBillOnly = false;
                }
            }

            // Each filter below receives null when its box is Checked or nothing was picked.
            // Otherwise it receives the first-column values of the picked rows.
            ExCheckBox productChk = (ExCheckBox)hoster.GetUserCtrlFromName("productChk");


            if (productChk != null)
            {
                reportRegister.SelectedItem = exCheckBoxParametters(productChk);
            }
            // Batch and user filters use the string helper, so their values arrive quoted, unlike
            // the integer filters around them.
            ExCheckBox productBatch = (ExCheckBox)hoster.GetUserCtrlFromName("productBatchChk");
            if (productBatch != null)
            {
                reportRegister.SelectedProductBatch = exCheckBoxStringParametters(productBatch);
            }

            ExCheckBox productGroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("productGroupChk");
            if (productGroupChk != null)
            {
                reportRegister.SelectedProductGroup = exCheckBoxParametters(productGroupChk);
            }

            ExCheckBox productCatChk = (ExCheckBox)hoster.GetUserCtrlFromName("productCategoryChk");
            if (productCatChk != null)
            {
                reportRegister.SelectedProductCategory = exCheckBoxParametters(productCatChk);
            }

            ExCheckBox partyChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyChk");
            if (partyChk != null)
            {
                reportRegister.SelectedParty = exCheckBoxParametters(partyChk);
            }

            ExCheckBox incCashPartyChk = (ExCheckBox)hoster.GetUserCtrlFromName("incCashBankPartyChk");
            if (incCashPartyChk != null)
            {
                // The meaning is inverted: Checked includes cash and bank parties, so the exclude
                // flag is false. Any other value sets it true.
                if (incCashPartyChk.SelectedValue == "Checked")
                    reportRegister.ExcludeCashBankParty = false;
                else
                    reportRegister.ExcludeCashBankParty = true;
            }

            ExCheckBox partyGroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyGroupChk");
            if (partyGroupChk != null)
            {
                reportRegister.SelectedPartyGroup = exCheckBoxParametters(partyGroupChk);
            }

            ExCheckBox partyCatChk = (ExCheckBox)hoster.GetUserCtrlFromName("partyCategoryChk");
            if (partyCatChk != null)
            {
                reportRegister.SelectedPartyCategory = exCheckBoxParametters(partyCatChk);
            }

            ExCheckBox agentChk = (ExCheckBox)hoster.GetUserCtrlFromName("agentChk");
            if (agentChk != null)
            {
                reportRegister.SelectedItemLvlAgent = exCheckBoxParametters(agentChk);
            }

            ExCheckBox userChk = (ExCheckBox)hoster.GetUserCtrlFromName("userChk");
            if (userChk != null)
            {
                reportRegister.SelectedUser = exCheckBoxStringParametters(userChk);
            }
        }

        /// <summary>
        /// Picks one handler query by display mode, summary type, item detail and the returns
        /// checkbox, then binds its result as the report's data source. For example, DSummary "S",
        /// SummaryTotal "m" and IncReturnChk Checked run the month summary with returns. If no
        /// branch matches, SetDataSource is not called in this method.
        /// </summary>
        protected void setCrystalReportData(SelectionHoster hoster, ReportClass crReport,
            DayRegisterHandlerBase baseHandler, eReportType _reportType)
        {
            ExMultipleChoiceBox exDetailSummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox exSummaryType = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox chkRetBill = (ExCheckBox)hoster.GetUserCtrlFromName("IncReturnChk");
            ExCheckBox showItemDetail = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            ExMultipleChoiceBox exBillType = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("BillType");

            ExCheckBox exUnitChk = (ExCheckBox)hoster.GetUserCtrlFromName("unitChk");
            // Checked means primary unit, so IsReportInSecUnit becomes false. Any other value
            // switches to the secondary unit. Without the control, the handler's current setting
            // is kept.
            if (exUnitChk != null)
            {
                if (exUnitChk.SelectedValue == "Checked")
                {
                    baseHandler.IsReportInSecUnit = false;
                }
                else
                {
                    baseHandler.IsReportInSecUnit = true;
                }
            }

            ExCheckBox docItemDetailWhenLine = (ExCheckBox)hoster.GetUserCtrlFromName("DocPaTermDetail");
            ExCheckBox docTermSummary = (ExCheckBox)hoster.GetUserCtrlFromName("DocTermPaSumm");

            // A null chkRetBill counts as returns excluded in every branch below. A SelectedValue
            // other than Checked or UnChecked matches neither query.
            if (exDetailSummary.Value.ToString().ToLower() == "s")
            {
                if (exSummaryType.Value.ToString().ToLower() == "d")
                {
                    if (chkRetBill != null && chkRetBill.SelectedValue == "Checked")
                    {
                        var bills = baseHandler.BillRegister_Date_Group1_DailySummary__WithReturn();
                        crReport.SetDataSource(bills);
                    }
                    else if (chkRetBill == null || chkRetBill.SelectedValue == "UnChecked")
                    {
                        var bills = baseHandler.BillRegister_Date_Group1_DailySummary__NoReturn();
                        crReport.SetDataSource(bills);
                    }
                }
                else if (exSummaryType.Value.ToString().ToLower() == "m")
                {
                    if (chkRetBill != null && chkRetBill.SelectedValue == "Checked")
                    {
                        var bills = baseHandler.BillRegister_Date_Group1_MonthSummary__WithReturn();
                        crReport.SetDataSource(bills);
                    }
                    else if (chkRetBill == null || chkRetBill.SelectedValue == "UnChecked")
                    {
                        var bills = baseHandler.BillRegister_Date_Group1_MonthSummary__NoReturn();
                        crReport.SetDataSource(bills);
                    }
                }
                else if (exSummaryType.Value.ToString().ToLower() == "c")
                {
                    // Summary type "c" groups by the two group levels instead of by date plus
                    // group.
                    if (chkRetBill != null && chkRetBill.SelectedValue == "Checked")
                    {
                        var bills = baseHandler.BillRegister_Group1_Group2_MinimunSummary__WithReturn();
                        crReport.SetDataSource(bills);
                    }
                    else if (chkRetBill == null || chkRetBill.SelectedValue == "UnChecked")
                    {
                        var bills = baseHandler.BillRegister_Group1_Group2_MinimunSummary__NoReturn();
                        crReport.SetDataSource(bills);
                    }
                }
            }

            else if (exDetailSummary.Value.ToString().ToLower() == "d")
            {
                // A missing or UnChecked ShowItemDetail selects the bill-level query without item
                // lines.
                if ((showItemDetail == null) || (showItemDetail != null && showItemDetail.SelectedValue == "UnChecked"))
                {
                    if (chkRetBill != null && chkRetBill.SelectedValue == "Checked")
                    {
                        var bills = baseHandler.BillRegister_Date_Group1_DetailsWithoutItems__WithReturn();
                        crReport.SetDataSource(bills);
                    }
                    else if (chkRetBill == null || chkRetBill.SelectedValue == "UnChecked")
                    {
                        var bills = baseHandler.BillRegister_Date_Group1_DetailsWithoutItems__NoReturn();
                        crReport.SetDataSource(bills);
                    }
                }
                else if (_reportType == eReportType.CancelledBillRegister || (showItemDetail != null && showItemDetail.SelectedValue == "Checked"))
                {
                    if (chkRetBill != null && chkRetBill.SelectedValue == "Checked")
                    {
                        var bills = baseHandler.BillRegister_Date_Group1_DetailsWithItems__WithReturn();
                        crReport.SetDataSource(bills);
                    }
                    else if (chkRetBill == null || chkRetBill.SelectedValue == "UnChecked")
                    {
                        var bills = baseHandler.BillRegister_Date_Group1_DetailsWithItems__NoReturn();
                        crReport.SetDataSource(bills);
                    }
                }
            }
            // Copied from the handler whether or not a query ran above. DataPresentinReport
            // returns this value.
            _isDataPresentInReport = baseHandler.IsDataPresent;
        }

        /// <summary>
        /// Sets the ReportName and FromToDate parameters. ReportName is the trimmed, upper-cased
        /// heading plus the display mode and, when unitChk exists, the unit. For example, the
        /// heading "Sale Batch Register" in summary mode with unitChk Checked gives "SALE BATCH
        /// REGISTER ( SUMMARY -  PRIMARY UNIT)", with a double space because unittext starts with a
        /// space.
        /// </summary>
        public void SetCrystalParamettersBasic(
            ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExMultipleChoiceBox exDetailSummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExDateCtrl exFromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");

            ExCheckBox exUnitChk = (ExCheckBox)hoster.GetUserCtrlFromName("unitChk");
            String unittext = ""; string rptName = reportPresenter.ReportHeading.ToUpper().Trim();
            if (exUnitChk != null)
            {
                if (exUnitChk.SelectedValue == "Checked")
                {
                    unittext = " PRIMARY UNIT";
                }
                else
                {
                    unittext = " SECONDARY UNIT";
                }
                // Detail mode appends its bracket with no leading space, for example "...REGISTER(
                // DETAIL - ...)". A DSummary value other than "s" or "d" leaves the plain heading.
                if (exDetailSummary.Value.ToLower() == "s")
                {
                    rptName = rptName + " ( SUMMARY - " + unittext + ")";
                }
                else if (exDetailSummary.Value.ToLower() == "d")
                {
                    rptName = rptName + "( DETAIL - " + unittext + ")";
                }
            }
            else
            {
                if (exDetailSummary.Value.ToLower() == "s")
                {
                    rptName = rptName + " ( SUMMARY )";
                }
                else if (exDetailSummary.Value.ToLower() == "d")
                {
                    rptName = rptName + "( DETAIL )";
                }
            }

            crReport.SetParameterValue("ReportName", rptName);
            // Both dates are printed as dd/MM/yyyy and joined with " To ". The shown end date is
            // the one the user picked, not the day-later bound stored by
            // SetRegisterUserParametters.
            String Dbetween = exFromDate.DateValue.ToString("dd/MM/yyyy");
            // The From variable is reused to read the Upto control.
            exFromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            Dbetween = Dbetween + " To " + exFromDate.DateValue.ToString("dd/MM/yyyy");
            crReport.SetParameterValue("FromToDate", Dbetween);


        }
        /// <summary>
        /// Sets the display flags the report layout reads: Group1ValType and the header, total and
        /// detail switches. Values depend on the display mode, the summary type and, for some
        /// flags, whether the report is a sale or purchase batch register.
        /// </summary>
        protected void setCrystalParametterForReport(SelectionHoster hoster, ReportClass crReport, eReportType reportType)
        {
            ExMultipleChoiceBox exDetailSummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox exSummaryType = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox chkRetBill = (ExCheckBox)hoster.GetUserCtrlFromName("IncReturnChk");
            ExCheckBox showItemDetail = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");
            ExMultipleChoiceBox exBillType = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("BillType");
            ExCheckBox showDocRemarts = (ExCheckBox)hoster.GetUserCtrlFromName("showDocRemarts");

            //Resetting Parametters
            crReport.SetParameterValue("Group1ValType", "");
            // Each reset gives the flag a defined value even when no branch below assigns it. In
            // detail mode, for example, Group1ValType stays as reset here.
            crReport.SetParameterValue("SUPPDATEHEAD", false);
            crReport.SetParameterValue("DATEHEADASMONTH", false);
            crReport.SetParameterValue("SHOWITEMDETAILS", false);
            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
            crReport.SetParameterValue("SHOWDOCREMARKS", false);


            // Daily summaries are tagged "D-SD" and monthly ones "D-SM". Summary type "c" keeps
            // the reset value.
            if (exDetailSummary.Value.ToString().ToLower() == "s")
            {
                if (exSummaryType.Value.ToString().ToLower() == "d")
                {
                    crReport.SetParameterValue("Group1ValType", "D-SD");
                }
                else if (exSummaryType.Value.ToString().ToLower() == "m")
                {
                    crReport.SetParameterValue("Group1ValType", "D-SM");
                }
            }

            // SUPPGROUP1HEAD, SUPPGROUP2HEAD, SHOWGROUP1SUM and SHOWGROUP2SUM are set only inside
            // these batch-register branches, not in the reset block above.
            if (reportType == eReportType.SaleBatchRegister || reportType == eReportType.PurchaseBatchRegister)
            {
                if (exDetailSummary.Value.ToString().ToLower() == "s")
                {
                    crReport.SetParameterValue("SUPPDATEHEAD", false);
                    crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("SHOWDAILYTOTAL", true);

                    // A monthly summary shows the date heading as a month and drops the daily
                    // total. A daily summary keeps both as set just above.
                    if (exSummaryType.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("DATEHEADASMONTH", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                    }
                    else if (exSummaryType.Value.ToString().ToLower() == "m")
                    {
                        crReport.SetParameterValue("DATEHEADASMONTH", true);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                    }
                }

                else if (exDetailSummary.Value.ToString().ToLower() == "d")
                {
                    // Detail mode suppresses the group-1 heading but keeps the group-2 heading,
                    // and turns off both group sums.
                    crReport.SetParameterValue("SUPPDATEHEAD", false);
                    crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                    crReport.SetParameterValue("SUPPGROUP2HEAD", false);
                    crReport.SetParameterValue("SHOWGROUP1SUM", false);
                    crReport.SetParameterValue("SHOWGROUP2SUM", false);
                }
            }
        }

        /// <summary>
        /// Sets the eight column-heading parameters H1 to H8 from the item-level flags, the display
        /// mode and the VAT setting. When no branch matches, for example summary mode with a
        /// SummaryTotal other than d, m or c, no heading parameter is set.
        /// </summary>
        protected void setRegisterReportHeading(SelectionHoster hoster, ReportClass crReport, bool bolShowQtyRate, bool isItemLVLData)
        {
            ExMultipleChoiceBox exDetailSummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExMultipleChoiceBox exSummaryType = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("SummaryTotal");
            ExCheckBox showItemDetail = (ExCheckBox)hoster.GetUserCtrlFromName("ShowItemDetail");

            // The item-level layouts take priority over the summary/detail choice. When quantity
            // and rate are not shown, H4 and H5 are blanked, and WELMERIO, TERM and NET stay in H6 to
            // H8.
            if (bolShowQtyRate && isItemLVLData)
            {
                // Both item-level layouts use PARTICULARS in H1 and leave H2 and H3 blank.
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
            else if (exDetailSummary.Value.ToString().ToLower() == "s")
            {
                if (exSummaryType.Value.ToString().ToLower() == "d" || exSummaryType.Value.ToString().ToLower() == "m" ||
                    exSummaryType.Value.ToString().ToLower() == "c")
                {
                    // With VAT on, WELMERIO and DIS. move one column left to make room for TAX in H6.
                    // The NET column stays in H8 either way.
                    if (!_settings.VATEnabled)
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
                    else if (_settings.VATEnabled)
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
            else if (exDetailSummary.Value.ToString().ToLower() == "d")
            {
                // ShowItemDetail is read without a null check here, so detail mode expects that
                // control on the form. A value other than Checked or UnChecked sets no headings.
                if (showItemDetail.SelectedValue == "UnChecked")
                {
                    if (!_settings.VATEnabled)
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
                    else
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
                else if (showItemDetail.SelectedValue == "Checked")
                {
                    if (!_settings.VATEnabled)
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
                    else if (_settings.VATEnabled)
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
        /// Returns the flag recorded by the last setCrystalReportData call, or true if it has not
        /// run yet.
        /// </summary>
        public override bool DataPresentinReport()
        {
            return _isDataPresentInReport;
        }

        /// <summary>
        /// Runs the steps in the order they depend on each other. Registers are filled before
        /// setCrystalReportData runs the handler query, and the basic parameters come after the
        /// common info.
        /// </summary>
        protected void parpreCrystalReport(
            SelectionHoster hoster, ReportClass crReport, DayRegisterHandlerBase baseHandler,
            ReportPresenter reportPresenter, eReportType reportType, bool showQryRate)
        {

            // Sale and purchase batch registers filter both the bill and the return-bill registers
            // with the same selections. Every other main report type fills only the return-bill
            // register.
            if (_mainReportType == eMainReportType.SaleBatchRegister || _mainReportType == eMainReportType.PurchaseBatchRegister)
            {
                SetRegisterUserParametters(hoster, baseHandler.BillRegister);
                SetRegisterUserParametters(hoster, baseHandler.ReturnBillRegister);
            }
            else
            {
                SetRegisterUserParametters(hoster, baseHandler.ReturnBillRegister);
            }

            setCrystalReportData(hoster, crReport, baseHandler, reportType);
            // The common info gets the presenter's heading. SetCrystalParamettersBasic then sets
            // ReportName from the same heading with the mode and unit added.
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading, "");
            SetCrystalParamettersBasic(crReport, reportPresenter, hoster);
        }

        /// <summary>
        /// Returns the first column of each picked row as integers. It returns null when the box is
        /// missing, when it is Checked, or when nothing is selected. A selection table with no rows
        /// gives an empty array, not null.
        /// </summary>
        protected int[] exCheckBoxParametters(ExCheckBox exCheck)
        {
            List<int> sel = new List<int>();
            if (exCheck != null && exCheck.SelectedValue != "Checked"
                                && exCheck.IsValueSelected)
            {
                foreach (DataRow row in exCheck.SelectionGui.SelectionTable.Rows)
                {
                    sel.Add(Convert.ToInt32(row[0]));
                }
                return sel.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Same rules as exCheckBoxParametters, but keeps the values as text.
        /// </summary>
        protected string[] exCheckBoxStringParametters(ExCheckBox exCheck)
        {
            List<string> sel = new List<string>();
            if (exCheck != null && exCheck.SelectedValue != "Checked"
                                && exCheck.IsValueSelected)
            {
                foreach (DataRow row in exCheck.SelectionGui.SelectionTable.Rows)
                {
                    // Each value is wrapped in single quotes with inner quotes doubled, so ab'c
                    // becomes 'ab''c', in the form of an SQL string literal.
                    sel.Add("'" + row[0].ToString().Replace("'", "''") + "'");
                }
                return sel.ToArray();
            }
            return null;
        }
    }
}
