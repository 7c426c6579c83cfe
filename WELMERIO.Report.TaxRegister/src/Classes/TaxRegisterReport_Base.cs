/*
 * Builds day-register and tax-register reports in Crystal Reports from the filter controls that a
 * SelectionHoster holds on screen. The constructors choose bill and return data sets from the main
 * report type. parpreCrystalReport then copies the screen filters into the handler's registers,
 * asks a DayRegisterHandlerBase for the matching data set and binds it. After that it writes
 * heading, date-range, layout-switch and column-caption parameters in a fixed order, so later
 * steps override earlier defaults. Each method looks up its controls by name when it runs, and
 * several of them, such as DSummary, From and Upto, must exist. The data-present flag is the one
 * value carried from the data step to DataPresentinReport.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using WELMERIO.Report.ReportCtrls;

namespace WELMERIO.Report.TaxRegister.Classes
{
    /// <summary>
    /// Extends ReportParamSetterBase and relies on its _mainReportType and _settings fields. The
    /// main type decides which bill data sets exist, and the settings decide the VAT-dependent
    /// parameters and column captions.
    /// </summary>
    public class TaxRegisterReport_Base : ReportParamSetterBase
    {
        #region Protected Data

        /// <summary>
        /// Set only by the three-argument constructor; the two-argument constructor leaves it null.
        /// </summary>
        protected WELMERIO.Shared.SQLClient.DBH _dbh;
        /// <summary>
        /// For a main type that none of InitializeBills' branches matches, both _bill and
        /// _returnBill stay null.
        /// </summary>
        protected DayRegisterBase _bill;
        /// <summary>
        /// Built for all four register main types, sale and purchase, both with and without
        /// returns.
        /// </summary>
        protected DayRegisterBase _returnBill;

        #endregion

        #region Private Data

        /// <summary>
        /// Starts true so the report counts as having data until setCrystalReportData runs and
        /// records the handler's result.
        /// </summary>
        private bool _isDataPresentInReport = true;

        #endregion
        #region Constructor

        /// <summary>
        /// No database helper is passed here, so _dbh stays null while the bill data sets are still
        /// built.
        /// </summary>
        public TaxRegisterReport_Base(eMainReportType emainReportType, ICompanySettings settings)
            : base(emainReportType, settings)
        {
            // Runs in the body, after the base constructor has finished, so the fields the base
            // sets are ready when InitializeBills reads _mainReportType.
            InitializeBills();
        }

        public TaxRegisterReport_Base(eMainReportType emainReportType, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(emainReportType, settings)
        {
            // _dbh is stored before InitializeBills runs, and InitializeBills does not read it.
            _dbh = dbh;
            InitializeBills();
        }

        #endregion
        #region Protected Methods

        /// <summary>
        /// Sale and purchase registers need both a bill and a return data set. Return-only
        /// registers set only _returnBill, so _bill stays null there and must not be used.
        /// </summary>
        protected void InitializeBills()
        {
            // Each branch passes the single-document type to the bill data and the return-register
            // type to the return data. For example, SaleRegister builds SaleRegisterBillData with
            // Sale and SaleReturnRegisterBillData with SaleReturnRegister.
            if (_mainReportType == eMainReportType.SaleRegister)
            {
                _bill = new SaleRegisterBillData(eMainReportType.Sale);
                _returnBill = new SaleReturnRegisterBillData(eMainReportType.SaleReturnRegister);
            }
            else if (_mainReportType == eMainReportType.SaleReturnRegister)
            {
                _returnBill = new SaleReturnRegisterBillData(eMainReportType.SaleReturnRegister);
            }
            else if (_mainReportType == eMainReportType.PurchaseRegister)
            {
                _bill = new PurchaseRegisterBillData(eMainReportType.Purchase);
                _returnBill = new PurchaseReturnRegisterBillData(eMainReportType.PurchaseReturnRegister);
            }
            else if (_mainReportType == eMainReportType.PurchaseReturnRegister)
            {
                _returnBill = new PurchaseReturnRegisterBillData(eMainReportType.PurchaseReturnRegister);
            }
        }

        /// <summary>
        /// Writes the company settings' version text into the report object named txtApplication.
        /// The cast to TextObject throws InvalidCastException if that report object is of another
        /// kind.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExMultipleChoiceBox exSelecDetliSummary = hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            ExMultipleChoiceBox exSelcSummaryRptType = hoster.GetUserCtrlFromName("SummaryTotal") as ExMultipleChoiceBox;
            ExCheckBox exSelectShowItemDetail = hoster.GetUserCtrlFromName("ShowItemDetail") as ExCheckBox;
            ExCheckBox exIncReturns = hoster.GetUserCtrlFromName("IncReturnChk") as ExCheckBox;

            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }

        /// <summary>
        /// Hands every argument unchanged to the base implementation, so this overload adds no
        /// behaviour of its own in this class.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster, string UOM, string sumdetail, string reportTot, string showItems, string AggTotalChoice)
        {
            base.SetParametters(crReport, reportPresenter, hoster, UOM, sumdetail, reportTot, showItems, AggTotalChoice);
        }

        /// <summary>
        /// Copies the on-screen filters into one register's query settings. The From and Upto
        /// controls must exist, and every other control is optional and skipped when absent.
        /// </summary>
        protected void SetRegisterUserParametters(SelectionHoster hoster, DayRegisterBase reportRegister)
        {
            //Set From, Upto Date Basic SUI Controls
            ExDateCtrl exDtFrom = hoster.GetUserCtrlFromName("From") as ExDateCtrl;
            // Both date controls are cast with as, so an absent control, or one of another type,
            // gives null and the DateValue reads below throw NullReferenceException.
            ExDateCtrl exDtUpto = hoster.GetUserCtrlFromName("Upto") as ExDateCtrl;
            // From is stored exactly as the control returns it; only the upper bound is shifted.
            reportRegister.From = exDtFrom.DateValue;
            // The upper bound is moved one day past the chosen Upto date, so a query using "<
            // Upto" still includes every time on the last chosen day; for example Upto 31/03
            // becomes 01/04 00:00.
            DateTime tomorrow = exDtUpto.DateValue.AddDays(1);
            reportRegister.Upto = tomorrow;
            // BillType is optional; when present, its Value is turned into text and lower-cased,
            // so "C" and "c" both select cash bills only.
            ExMultipleChoiceBox exBillType = hoster.GetUserCtrlFromName("BillType") as ExMultipleChoiceBox;
            // If the BillType control is absent, IsCashBillOnly keeps whatever value it already
            // had; a value other than "c" or "d" also leaves it unchanged.
            if (exBillType != null)
            {
                // ToString is called on Value directly, so a present control whose Value is null
                // throws here.
                if (exBillType.Value.ToString().ToLower() == "c")
                {
                    reportRegister.IsCashBillOnly = true;
                }
                else if (exBillType.Value.ToString().ToLower() == "d")
                {
                    reportRegister.IsCashBillOnly = false;
                }
            }
            // Each optional filter below follows one pattern: it is assigned only when its control
            // exists, and the helper returns null when the box is checked or nothing is picked. In
            // that case the register property receives null rather than an empty array.
            ExCheckBox exSelectChkProduct = (hoster.GetUserCtrlFromName("productChk") as ExCheckBox);
            if (exSelectChkProduct != null)
            {
                // The product filter receives int ids taken from the first column of the control's
                // selection table.
                reportRegister.SelectedItem = exCheckBoxParametters(exSelectChkProduct);
            }
            ExCheckBox exSelectChkProductGroup = (hoster.GetUserCtrlFromName("productGroupChk") as ExCheckBox);
            if (exSelectChkProductGroup != null)
            {
                reportRegister.SelectedProductGroup = exCheckBoxParametters(exSelectChkProductGroup);
            }
            ExCheckBox exSelectChkProductCategory = (hoster.GetUserCtrlFromName("productCategoryChk") as ExCheckBox);
            if (exSelectChkProductCategory != null)
            {
                reportRegister.SelectedProductCategory = exCheckBoxParametters(exSelectChkProductCategory);
            }
            // Party filters come in three levels (party, party group, party category), and each
            // level is set on its own property from its own control.
            ExCheckBox exSelectChkParty = (hoster.GetUserCtrlFromName("partyChk") as ExCheckBox);
            if (exSelectChkParty != null)
            {
                reportRegister.SelectedParty = exCheckBoxParametters(exSelectChkParty);
            }
            ExCheckBox exSelectChkIncCashBnkParty = (hoster.GetUserCtrlFromName("incCashBankPartyChk") as ExCheckBox);
            if (exSelectChkIncCashBnkParty != null)
            {
                // The box is worded as "include", so checked sets ExcludeCashBankParty to false;
                // an unchecked box excludes cash and bank parties.
                if (exSelectChkIncCashBnkParty.SelectedValue == "Checked")
                {
                    reportRegister.ExcludeCashBankParty = false;
                }
                else
                {
                    reportRegister.ExcludeCashBankParty = true;
                }
            }

            ExCheckBox exSelectChkPartyGrp = (hoster.GetUserCtrlFromName("partyGroupChk") as ExCheckBox);
            if (exSelectChkPartyGrp != null)
            {
                reportRegister.SelectedPartyGroup = exCheckBoxParametters(exSelectChkPartyGrp);
            }
            ExCheckBox exSelectChkPartyCat = (hoster.GetUserCtrlFromName("partyCategoryChk") as ExCheckBox);
            if (exSelectChkPartyCat != null)
            {
                reportRegister.SelectedPartyCategory = exCheckBoxParametters(exSelectChkPartyCat);
            }

            // The agent filter is written to SelectedItemLvlAgent, which is the property name the
            // register exposes for it.
            ExCheckBox exSelectChkAgnt = (hoster.GetUserCtrlFromName("agentChk") as ExCheckBox);
            if (exSelectChkAgnt != null)
            {
                reportRegister.SelectedItemLvlAgent = exCheckBoxParametters(exSelectChkAgnt);
            }

            // User keys are text, so the string helper returns quoted literals instead of ints.
            // For example, picks A and B give 'A' and 'B'.
            ExCheckBox exSelectChkUser = (hoster.GetUserCtrlFromName("userChk") as ExCheckBox);
            if (exSelectChkUser != null)
            {
                reportRegister.SelectedUser = exCheckBoxStringParametters(exSelectChkUser);
            }
            // The tax type filter uses int ids, like the product and party filters.
            ExCheckBox exSelectChkTaxType = (hoster.GetUserCtrlFromName("taxtypeChk") as ExCheckBox);
            if (exSelectChkTaxType != null)
            {
                reportRegister.SelectedTaxType = exCheckBoxParametters(exSelectChkTaxType);
            }
        }

        /// <summary>
        /// Chooses one handler query from three screen choices (summary or detail, summary type,
        /// include returns), binds its result as the report's data source, then records the
        /// handler's IsDataPresent. Worked path: DSummary "s", SummaryTotal "m" and IncReturnChk
        /// checked call the monthly with-return query. The ToLower calls make each letter test
        /// case-insensitive.
        /// </summary>
        protected void setCrystalReportData(SelectionHoster hoster, ReportClass crReport, DayRegisterHandlerBase baseHandler, eReportType _reportType)
        {

            //sale Register Summary or Detail
            ExMultipleChoiceBox exSelecDetliSummary = hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            // SummaryTotal is read without a null check, but only in summary mode, so it must
            // exist whenever DSummary is "s".
            ExMultipleChoiceBox exSelcSummaryRptType = hoster.GetUserCtrlFromName("SummaryTotal") as ExMultipleChoiceBox;
            ExCheckBox exIncReturns = hoster.GetUserCtrlFromName("IncReturnChk") as ExCheckBox;
            ExCheckBox exSelectShowItemDetail = hoster.GetUserCtrlFromName("ShowItemDetail") as ExCheckBox;
            ExMultipleChoiceBox exBillType = hoster.GetUserCtrlFromName("BillType") as ExMultipleChoiceBox;

            // Set before any query below runs, so the handler already holds this run's unit choice
            // when the data methods are called. An absent unitChk leaves IsReportInSecUnit as the
            // handler already had it.
            ExCheckBox exUnit = (hoster.GetUserCtrlFromName("unitChk") as ExCheckBox);
            if (exUnit != null)
            {
                // A checked unit box means primary unit, so IsReportInSecUnit is false; unchecked
                // selects the secondary unit.
                if (exUnit.SelectedValue == "Checked")
                {
                    baseHandler.IsReportInSecUnit = false;
                }
                else
                {
                    baseHandler.IsReportInSecUnit = true;
                }
            }

            //Supplementary Settings
            ExCheckBox exShowDocTermPaDetail = hoster.GetUserCtrlFromName("DocPaTermDetail") as ExCheckBox;
            ExCheckBox exShowDocTermPaSumm = hoster.GetUserCtrlFromName("DocTermPaSumm") as ExCheckBox;


            // "s" is summary and "d" is detail. The DSummary control must exist here, since its
            // Value is read without a null check.
            if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
            {
                // In summary mode "d" gives daily totals, "m" monthly totals and "c" a compact
                // summary grouped by Group1 and Group2.
                if (exSelcSummaryRptType.Value.ToString().ToLower() == "d")
                {
                    // Each data call has a with-return and a no-return form. A missing
                    // IncReturnChk control counts as unchecked.
                    if (exIncReturns != null && exIncReturns.SelectedValue == "Checked")
                    {
                        // Bill-level queries return CrystalRegisterBillDTO sequences, which are
                        // passed straight to SetDataSource.
                        IEnumerable<CrystalRegisterBillDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Date_Group1_DailySummary__WithReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                    else if (exIncReturns == null || exIncReturns.SelectedValue == "UnChecked")
                    {
                        // Reached when IncReturnChk is absent or explicitly UnChecked. Any other
                        // SelectedValue skips both branches, so no data source is set for this
                        // choice.
                        IEnumerable<CrystalRegisterBillDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Date_Group1_DailySummary__NoReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                }
                else if (exSelcSummaryRptType.Value.ToString().ToLower() == "m")
                {
                    if (exIncReturns != null && exIncReturns.SelectedValue == "Checked")
                    {
                        // Monthly totals use the same with-return and no-return pairing as the
                        // daily ones.
                        IEnumerable<CrystalRegisterBillDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Date_Group1_MonthSummary__WithReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                    else if (exIncReturns == null || exIncReturns.SelectedValue == "UnChecked")
                    {
                        IEnumerable<CrystalRegisterBillDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Date_Group1_MonthSummary__NoReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                }
                else if (exSelcSummaryRptType.Value.ToString().ToLower() == "c")
                {
                    if (exIncReturns != null && exIncReturns.SelectedValue == "Checked")
                    {
                        // The compact query has no Date part in its name, matching its grouping by
                        // Group1 and Group2 only.
                        IEnumerable<CrystalRegisterBillDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Group1_Group2_MinimunSummary__WithReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                    else if (exIncReturns == null || exIncReturns.SelectedValue == "UnChecked")
                    {
                        IEnumerable<CrystalRegisterBillDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Group1_Group2_MinimunSummary__NoReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                }
            }
            else if (exSelecDetliSummary.Value.ToString().ToLower() == "d")
            {
                // These report types always use bill-level detail without item lines, whatever
                // ShowItemDetail says. This test runs before the with-items branch, so an
                // unchecked ShowItemDetail also lands here.
                if (_reportType == eReportType.DayRegister_SALE_CHALLANENTRY
                    || _reportType == eReportType.DayRegister_SALE_REGISTER
                    || _reportType == eReportType.DayRegister_ORDER_REGISTER
                    || _reportType == eReportType.DayRegister_DESPATCH_REGISTER
                    || _reportType == eReportType.DayRegister_SALE_WORKING_REGISTER
                    || (exSelectShowItemDetail != null && exSelectShowItemDetail.SelectedValue == "UnChecked"))
                {
                    // Example: a DayRegister_SALE_REGISTER run with ShowItemDetail checked still
                    // lands here, because the report type test comes first and ignores the
                    // checkbox.
                    if (exIncReturns != null && exIncReturns.SelectedValue == "Checked")
                    {
                        IEnumerable<CrystalRegisterBillDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Date_Group1_DetailsWithoutItems__WithReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                    else if (exIncReturns == null || exIncReturns.SelectedValue == "UnChecked")
                    {
                        IEnumerable<CrystalRegisterBillDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Date_Group1_DetailsWithoutItems__NoReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                }

                else if (_reportType == eReportType.DayRegister_PURCHASE_WORKING_REGISTER
                    || _reportType == eReportType.DayRegister_SALERETURN_WORKING_REGISTER
                    || _reportType == eReportType.DayRegister_SALERETURN_REGISTER
                    || (exSelectShowItemDetail != null && exSelectShowItemDetail.SelectedValue == "Checked"))
                {
                    // Reached for the three listed working and return types, or for any other type
                    // with ShowItemDetail checked. These queries return CrystalRegisterBillItemDTO
                    // rows that carry item lines. If neither detail branch matches, for example a
                    // type in neither list with ShowItemDetail absent, no data source is set in
                    // this run.
                    if (exIncReturns != null && exIncReturns.SelectedValue == "Checked")
                    {
                        IEnumerable<CrystalRegisterBillItemDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Date_Group1_DetailsWithItems__WithReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                    else if (exIncReturns == null || exIncReturns.SelectedValue == "UnChecked")
                    {
                        IEnumerable<CrystalRegisterBillItemDTO> ienumDtoBillRgtr = baseHandler.BillRegister_Date_Group1_DetailsWithItems__NoReturn();
                        crReport.SetDataSource(ienumDtoBillRgtr);
                    }
                }
            }
            // Recorded even when no branch above set a data source, for example an unknown summary
            // choice, so DataPresentinReport still reports what the handler holds.
            _isDataPresentInReport = baseHandler.IsDataPresent;
        }

        //common report parameter settting per report
        public void SetCrystalParamettersBasic(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            //Crystal Report Presentaion Settings
            ExMultipleChoiceBox exSelecDetliSummary = hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            // From and Upto are read below without null checks, so both controls must exist for
            // this method.
            ExDateCtrl exDtFrom = hoster.GetUserCtrlFromName("From") as ExDateCtrl;
            ExDateCtrl exDtUpto = hoster.GetUserCtrlFromName("Upto") as ExDateCtrl;
            ExCheckBox exUnit = (hoster.GetUserCtrlFromName("unitChk") as ExCheckBox);

            // strUnit stays empty only when unitChk is absent, and in that case the branch that
            // builds the heading does not use it.
            string strUnit = "";
            // The heading is upper-cased and trimmed before the mode and unit suffix is added, for
            // example "SALE REGISTER ( SUMMARY -  PRIMARY UNIT)".
            string strHeading = reportPresenter.ReportHeading.ToUpper().Trim();
            if (exUnit != null)
            {
                if (exUnit.SelectedValue == "Checked")
                {
                    strUnit = " PRIMARY UNIT";
                }
                else
                {
                    strUnit = " SECONDARY UNIT";
                }
                // DSummary is read without a null check, so this method needs that control to
                // exist.
                if (exSelecDetliSummary.Value.ToLower() == "s")
                {
                    // Note the two spaces in the result: " ( SUMMARY - " ends with a space and
                    // strUnit begins with one.
                    strHeading = strHeading + " ( SUMMARY - " + strUnit + ")";
                }
                else if (exSelecDetliSummary.Value.ToLower() == "d")
                {
                    // The detail suffix has no leading space, so it joins the heading directly,
                    // for example "SALE REGISTER( DETAIL -  SECONDARY UNIT)".
                    strHeading = strHeading + "( DETAIL - " + strUnit + ")";
                }
            }
            else
            {
                // Without unitChk the suffix has no unit part, for example "SALE REGISTER (
                // SUMMARY )". A DSummary value other than s or d leaves the heading bare.
                if (exSelecDetliSummary.Value.ToLower() == "s")
                {
                    strHeading = strHeading + " ( SUMMARY )";
                }
                else if (exSelecDetliSummary.Value.ToLower() == "d")
                {
                    strHeading = strHeading + "( DETAIL )";
                }
            }
            //Report Name
            crReport.SetParameterValue("ReportName", strHeading);
            //From-To Date
            string strFromToDate = exDtFrom.DateValue.ToString("dd/MM/yyyy");
            // Upto is looked up again and formatted like From. The text shows the chosen Upto day,
            // not the one-day-later bound that SetRegisterUserParametters stores. The "/" in the
            // format is the current culture's date separator.
            exDtUpto = (hoster.GetUserCtrlFromName("Upto") as ExDateCtrl);
            strFromToDate = strFromToDate + " To " + exDtUpto.DateValue.ToString("dd/MM/yyyy");
            crReport.SetParameterValue("FromToDate", strFromToDate);
        }

        /// <summary>
        /// Sets the Crystal switch parameters that drive layout in two passes: a global block gives
        /// every run shared defaults, then a switch on the report type overrides some of them. When
        /// the same name is written twice, the later value replaces the earlier one. For example, a
        /// SALE_REGISTER daily summary ends with SUPPDATEHEAD true from its case, although the
        /// global block wrote false.
        /// </summary>
        private void SetCrystalParametterForReport(SelectionHoster hoster, ReportClass crReport, eReportType reportType)
        {

            //sale Register Summary or Detail
            ExMultipleChoiceBox exSelecDetliSummary = hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            // In the collection-register case SummaryTotal is read whatever the DSummary choice,
            // so for that type it must exist in both modes.
            ExMultipleChoiceBox exSelcSummaryRptType = hoster.GetUserCtrlFromName("SummaryTotal") as ExMultipleChoiceBox;
            ExCheckBox exIncReturns = hoster.GetUserCtrlFromName("IncReturnChk") as ExCheckBox;
            ExCheckBox exSelectShowItemDetail = hoster.GetUserCtrlFromName("ShowItemDetail") as ExCheckBox;
            ExMultipleChoiceBox exBillType = hoster.GetUserCtrlFromName("BillType") as ExMultipleChoiceBox;

            //Supplementary Settings
            ExCheckBox exShowDocRemarts = hoster.GetUserCtrlFromName("showDocRemarts") as ExCheckBox;
            // detailType and incPartyInfo are read only in the challan-entry detail branch, and
            // both are null-checked there.
            ExMultipleChoiceBox exPartyType = hoster.GetUserCtrlFromName("detailType") as ExMultipleChoiceBox;
            ExCheckBox exPartyInfo = hoster.GetUserCtrlFromName("incPartyInfo") as ExCheckBox;

            //global setting for Crystal parameters
            #region Global Crystal Param
            crReport.SetParameterValue("Group1ValType", "");
            crReport.SetParameterValue("SUPPDATEHEAD", false);
            crReport.SetParameterValue("DATEHEADASMONTH", false);
            crReport.SetParameterValue("SHOWITEMDETAILS", false);
            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
            crReport.SetParameterValue("SHOWDOCREMARKS", false);

            // Only summary mode changes the global Group1ValType; detail mode leaves it empty
            // until a report-type case sets it.
            if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
            {
                if (exSelcSummaryRptType.Value.ToString().ToLower() == "d")
                {                  
                    // Daily and monthly summaries get different Group1ValType codes, which the
                    // report template reads.
                    crReport.SetParameterValue("Group1ValType", "D-SD");
                }
                else if (exSelcSummaryRptType.Value.ToString().ToLower() == "m")
                {
                    crReport.SetParameterValue("Group1ValType", "D-SM");
                }
                else if (exSelcSummaryRptType.Value.ToString().ToLower() == "c")
                {                        
                    // A compact summary hides the date and Group1 headers and all group sums, so
                    // only the grouped totals show.
                    crReport.SetParameterValue("SUPPDATEHEAD", true);
                    crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("Group1ValType", "");
                    crReport.SetParameterValue("SHOWGROUP1SUM", false);
                    crReport.SetParameterValue("SHOWGROUP2SUM", false);
                    crReport.SetParameterValue("HIDEGROUP2", true);
                }
            }
            // VATENABLE follows the company setting, so the report template can switch tax columns
            // on or off.
            if (_settings.VATEnabled)
            {
                crReport.SetParameterValue("VATENABLE", true);
            }
            else
            {
                crReport.SetParameterValue("VATENABLE", false);
            }
            // ADJWITHRETURN matches the with-return or no-return data choice made in
            // setCrystalReportData, and a missing control counts as unchecked.
            if (exIncReturns != null && exIncReturns.SelectedValue == "Checked")
            {
                crReport.SetParameterValue("ADJWITHRETURN", true);
            }
            else
            {
                crReport.SetParameterValue("ADJWITHRETURN", false);
            }
            // showDocRemarts is optional here, but the challan-invoice detail branch reads it
            // again without a null check.
            if (exShowDocRemarts != null && exShowDocRemarts.SelectedValue == "Checked")
            {
                crReport.SetParameterValue("SHOWDOCREMARKS", true);
            }
            else
            {
                crReport.SetParameterValue("SHOWDOCREMARKS", false);
            }
            #endregion
            // Only the listed sale-side report types get their own switches; any other type keeps
            // the global values set above.
            switch (reportType)
            {
                #region Sale Reports

                // This case writes no HIDEQTYRATE, so for challan invoices that parameter keeps
                // the report's current value.
                case eReportType.DayRegister_SALE_CHALLANINVOICE:
                    crReport.SetParameterValue("DATEHEADASMONTH", false);
                    if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
                    {
                        // A compact choice fails this test and keeps the switches from the global
                        // compact block.
                        if (exSelcSummaryRptType.Value.ToString().ToLower() == "d" || exSelcSummaryRptType.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("SUPPDATEHEAD", true);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        }
                        // Summary mode turns document remarks off even when showDocRemarts is
                        // checked, replacing the global value.
                        crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    }
                    else if (exSelecDetliSummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                        // In this case ShowItemDetail and showDocRemarts are read without null
                        // checks, so both controls must exist for the detail view of this report
                        // type.
                        if (exSelectShowItemDetail.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                            // Group1ValType depends on item detail here: "D-DOC" with item lines
                            // and "D-DOC-PA" without them.
                            crReport.SetParameterValue("Group1ValType", "D-DOC");
                        }                       
                        else
                        {
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                            crReport.SetParameterValue("Group1ValType", "D-DOC-PA");                            
                        }
                        if (exShowDocRemarts.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWDOCREMARKS", true);
                        }
                        else
                        {
                            crReport.SetParameterValue("SHOWDOCREMARKS", false);
                        }
                    }
                    break;

                case eReportType.DayRegister_SALE_CHALLANENTRY:
                    // SUPPGROUP2HEAD is written only in this case, and it is set true for both
                    // modes.
                    crReport.SetParameterValue("SUPPGROUP2HEAD", true);
                    if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
                    {
                        if (exSelcSummaryRptType.Value.ToString().ToLower() == "d" || exSelcSummaryRptType.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("SUPPDATEHEAD", true);
                            // Unlike the challan invoice, daily and monthly summaries here keep
                            // the Group1 header shown while hiding the date header.
                            crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        }
                    }
                    else if (exSelecDetliSummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                        if (exSelectShowItemDetail != null && exSelectShowItemDetail.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                            crReport.SetParameterValue("Group1ValType", "D-DOC");
                        }
                        else if (exPartyType != null && exPartyType.Value.ToLower() == "c")//EntryWise
                        {
                            // The detailType choice "c" is reached only when ShowItemDetail is
                            // absent or not checked. It hides both the date and Group1 headers,
                            // and uses "DT-DOC-PA" only when party info is checked.
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SUPPDATEHEAD", true);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);

                            if (exPartyInfo != null && exPartyInfo.SelectedValue == "Checked")
                            {
                                crReport.SetParameterValue("Group1ValType", "DT-DOC-PA");
                            }
                            else
                            {
                                crReport.SetParameterValue("Group1ValType", "");
                            }
                        }
                        else
                        {
                            // Any other detailType value, or an absent detailType control, keeps
                            // the date header and picks "D-DOC" unless party info is checked.
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            if (exPartyInfo != null && exPartyInfo.SelectedValue == "Checked")
                            {
                                crReport.SetParameterValue("Group1ValType", "DT-DOC-PA");
                            }
                            else
                            {
                                crReport.SetParameterValue("Group1ValType", "D-DOC");
                            }
                        }
                    }
                    // The HIDEQTYRATE value set here is the reverse of what hideQtyRate returns: a
                    // listed type sends false, so quantity and rate stay visible. This overrides
                    // any HIDEQTYRATE set earlier in the case.
                    if (hideQtyRate(reportType)) 
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else 
                    {
                        // DayRegister_SALE_CHALLANENTRY is not in hideQtyRate's list, so this case
                        // ends here and hides quantity and rate in both modes.
                        crReport.SetParameterValue("HIDEQTYRATE", true);
                    }
                    break;

                case eReportType.DayRegister_QUOTATION_REGISTER:
                    // The quotation register writes its own full set of switches first and then
                    // adjusts them for the chosen mode.
                    crReport.SetParameterValue("HIDEGROUP2", true);
                    crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    crReport.SetParameterValue("SUPPDATEHEAD", true);
                    crReport.SetParameterValue("DATEHEADASMONTH", false);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                    crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    crReport.SetParameterValue("SHOWGROUP2SUM", false);

                    // In summary mode a compact choice matches neither test, so Group1ValType and
                    // SHOWGROUP1SUM keep the empty and false values from the global compact block.
                    if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
                    {
                        if (exSelcSummaryRptType.Value.ToString().ToLower() == "d")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SD");
                            crReport.SetParameterValue("SHOWGROUP1SUM", true);
                        }
                        else if (exSelcSummaryRptType.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SM");
                            crReport.SetParameterValue("SHOWGROUP1SUM", true);
                        }
                        // The HIDEQTYRATE false written here and in detail mode is replaced by the
                        // hideQtyRate step below, which for this type also sends false.
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else if (exSelecDetliSummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("Group1ValType", "D");
                        crReport.SetParameterValue("SHOWGROUP1SUM", false);
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    if (hideQtyRate(reportType)) 
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else 
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", true);
                    }
                    break;
                case eReportType.DayRegister_COLLECTION_REGISTER:
                    // Both modes set Group1ValType "D-QR" and differ only in the Group1 header.
                    // The next block then sets SUPPGROUP1HEAD true for any non-compact choice, so
                    // a detail run with SummaryTotal "d" ends with the header hidden.
                    if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
                    {
                        crReport.SetParameterValue("Group1ValType", "D-QR");
                        crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                    }
                    else if (exSelecDetliSummary.Value.ToString().ToLower() == "d")
                    {
                        crReport.SetParameterValue("Group1ValType", "D-QR");
                        crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    }
                    // For the collection register, only a compact summary choice clears
                    // Group1ValType; every other choice resets the date and detail switches.
                    if (exSelcSummaryRptType.Value.ToString().ToLower() != "c")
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
                        // With a compact choice the "D-QR" code set above is replaced by an empty
                        // one, and this happens in detail mode as well.
                        crReport.SetParameterValue("Group1ValType", "");
                    }
                    if (hideQtyRate(reportType))
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", true);
                    }
                    break;
                case eReportType.DayRegister_DESPATCH_REGISTER:
                case eReportType.DayRegister_ORDER_REGISTER:
                    //Order Despatch register.
                    if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
                    {
                        if (exSelcSummaryRptType.Value.ToString().ToLower() == "d" 
                            || exSelcSummaryRptType.Value.ToString().ToLower() == "m")
                        {
                            // Daily and monthly summaries show the date header, hide the Group1
                            // header and use an empty Group1ValType, replacing the "D-SD" or
                            // "D-SM" code from the global block.
                            crReport.SetParameterValue("SUPPDATEHEAD", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("Group1ValType", "");
                        }
                        else if (exSelcSummaryRptType.Value.ToString().ToLower() == "c")
                        {
                            // Repeats most of the global compact switches but leaves SHOWGROUP2SUM
                            // as the global block set it.
                            crReport.SetParameterValue("SUPPDATEHEAD", true);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                            crReport.SetParameterValue("SHOWITEMDETAILS", false);
                            crReport.SetParameterValue("Group1ValType", "");
                            crReport.SetParameterValue("SHOWGROUP1SUM", false);
                            crReport.SetParameterValue("HIDEGROUP2", true);
                        }
                        // Monthly summary labels the date group as a month; only daily summary
                        // shows daily totals.
                        if (exSelcSummaryRptType.Value.ToLower() == "m")
                        {
                            crReport.SetParameterValue("DATEHEADASMONTH", true);
                        }
                        if (exSelcSummaryRptType.Value.ToString().ToLower() == "d")
                        {
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);
                        }
                        else
                        {
                            crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                        }
                    }
                    else if (exSelecDetliSummary.Value.ToString().ToLower() == "d")//Detable
                    {
                        // Both item-detail states end with the same values except SHOWITEMDETAILS,
                        // so item lines are the only difference in detail mode.
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        if (exSelectShowItemDetail != null && exSelectShowItemDetail.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWITEMDETAILS", true);
                            crReport.SetParameterValue("SHOWDAILYTOTAL", true);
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
                    // Both order and despatch types are in hideQtyRate's list, so they end with
                    // HIDEQTYRATE false.
                    if (hideQtyRate(reportType)) 
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else 
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", true);
                    }
                    break;
                case eReportType.DayRegister_SALE_WORKING_REGISTER:
                case eReportType.DayRegister_SALE_REGISTER:
                    // Sale and sale-working registers start from their own defaults: the date
                    // header is hidden, the Group1 sum is shown and Group2 is hidden.
                    crReport.SetParameterValue("SUPPGROUP1HEAD", false);
                    crReport.SetParameterValue("SUPPDATEHEAD", true);
                    crReport.SetParameterValue("DATEHEADASMONTH", false);
                    crReport.SetParameterValue("SHOWITEMDETAILS", false);
                    crReport.SetParameterValue("SHOWDAILYTOTAL", false);
                    crReport.SetParameterValue("SHOWDOCREMARKS", false);
                    crReport.SetParameterValue("SHOWGROUP1SUM", true);
                    crReport.SetParameterValue("SHOWGROUP2SUM", false);
                    crReport.SetParameterValue("HIDEGROUP2", true);
                    
                    // The value set here replaces the "D-SD"/"D-SM" Group1ValType from the global
                    // block, and a compact choice turns the Group1 sum off and hides its header.
                    if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
                    {
                        if (exSelcSummaryRptType.Value.ToString().ToLower() == "d")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SD");
                        }
                        else if (exSelcSummaryRptType.Value.ToString().ToLower() == "m")
                        {
                            crReport.SetParameterValue("Group1ValType", "D-SM");
                        }
                        else if (exSelcSummaryRptType.Value.ToString().ToLower() == "c")
                        {
                            crReport.SetParameterValue("SHOWGROUP1SUM", false);
                            crReport.SetParameterValue("SUPPGROUP1HEAD", true);
                        }
                        // The false written here and in detail mode matches what the hideQtyRate
                        // step sends for these two types.
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else if (exSelecDetliSummary.Value.ToString().ToLower() == "d")//Detable
                    {
                        // Detail mode shows the date header and daily totals under the
                        // document-level Group1 code "D-DOC".
                        crReport.SetParameterValue("Group1ValType", "D-DOC");
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                        crReport.SetParameterValue("SUPPDATEHEAD", false);
                        crReport.SetParameterValue("SHOWDAILYTOTAL", true);

                        // In detail mode, Group1 sums show only when item lines are shown.
                        if (exSelectShowItemDetail != null && exSelectShowItemDetail.SelectedValue == "Checked")
                        {
                            crReport.SetParameterValue("SHOWGROUP1SUM", true);
                        }
                        else
                        {
                            crReport.SetParameterValue("SHOWGROUP1SUM", false);
                        }
                    }
                    if (hideQtyRate(reportType))
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", false);
                    }
                    else
                    {
                        crReport.SetParameterValue("HIDEQTYRATE", true);
                    }
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Picks column captions H1 to H8. Item-level data with quantity and rate uses all eight;
        /// bill-level layouts use H1 to H7 and move the tax columns in only when VAT is enabled.
        /// </summary>
        protected void SetRegisterReportHeading(SelectionHoster hoster, ReportClass crReport, bool bolShowQtyRate, bool isItemLVLData)
        {
            // DSummary and SummaryTotal are read only for bill-level data, so with item-level data
            // this method works even when those controls are absent.
            ExMultipleChoiceBox exSelecDetliSummary = hoster.GetUserCtrlFromName("DSummary") as ExMultipleChoiceBox;
            ExMultipleChoiceBox exSelcSummaryRptType = hoster.GetUserCtrlFromName("SummaryTotal") as ExMultipleChoiceBox;
            ExCheckBox exSelectShowItemDetail = hoster.GetUserCtrlFromName("ShowItemDetail") as ExCheckBox;

            // The item-level layouts are chosen before the summary or detail mode is checked, so
            // with item data the DSummary choice does not change the headings.
            if (bolShowQtyRate && isItemLVLData)
            {
                //Column Headings
                crReport.SetParameterValue("H1", "PARTICULARS");
                crReport.SetParameterValue("H2", "QTY");
                crReport.SetParameterValue("H3", "RATE");
                crReport.SetParameterValue("H4", "WELMERIO");
                crReport.SetParameterValue("H5", "DIS.");
                crReport.SetParameterValue("H6", "TAXABLE");
                crReport.SetParameterValue("H7", "TAX");
                crReport.SetParameterValue("H8", "NET");
            }
            else if (isItemLVLData && !bolShowQtyRate)
            {
                // Item data without quantity and rate blanks H2 to H5, so the template keeps eight
                // slots and only the captions change.
                crReport.SetParameterValue("H1", "PARTICULARS");
                crReport.SetParameterValue("H2", "");
                crReport.SetParameterValue("H3", "");
                crReport.SetParameterValue("H4", "");
                crReport.SetParameterValue("H5", "");
                crReport.SetParameterValue("H6", "WELMERIO.");
                crReport.SetParameterValue("H7", "TERM");
                crReport.SetParameterValue("H8", "NET");
            }
            else
            {
                // For bill-level data only H1 to H7 are written, so H8 keeps its earlier value. A
                // summary choice other than d, m or c writes no captions at all.
                if (exSelecDetliSummary.Value.ToString().ToLower() == "s")
                {
                    //monthly/daily/yearly type of reports 
                    if (exSelcSummaryRptType.Value.ToString().ToLower() == "d"
                        || exSelcSummaryRptType.Value.ToString().ToLower() == "m"
                        || exSelcSummaryRptType.Value.ToString().ToLower() == "c")
                    {
                        // Without VAT, H2 and H3 are blank and H4 and H5 carry the two captions
                        // before TERM. With VAT those two captions move to H2 and H3 so that
                        // TAXABLE and TAX can fill H4 and H5.
                        if (!_settings.VATEnabled)
                        {
                            crReport.SetParameterValue("H1", "PARTICULARS");
                            crReport.SetParameterValue("H2", "");
                            crReport.SetParameterValue("H3", "");
                            crReport.SetParameterValue("H4", "WELMERIO");
                            crReport.SetParameterValue("H5", "DIS.");
                            crReport.SetParameterValue("H6", "TERM");
                            crReport.SetParameterValue("H7", "NET");
                        }
                        else if (_settings.VATEnabled)
                        {
                            crReport.SetParameterValue("H1", "PARTICULARS");
                            crReport.SetParameterValue("H2", "WELMERIO");
                            crReport.SetParameterValue("H3", "DIS.");
                            crReport.SetParameterValue("H4", "TAXABLE");
                            crReport.SetParameterValue("H5", "TAX");
                            crReport.SetParameterValue("H6", "TERM");
                            crReport.SetParameterValue("H7", "NET");
                        }
                    }
                }
                else if (exSelecDetliSummary.Value.ToString().ToLower() == "d")
                {
                    // ShowItemDetail is read without a null check here, so detail mode with
                    // bill-level data needs that control. Both of its states currently give the
                    // same captions.
                    if (exSelectShowItemDetail.SelectedValue == "UnChecked")
                    {
                        // Detail layouts put DOC# in H1 in place of PARTICULARS; the other
                        // captions follow the same VAT rule as summary mode.
                        if (!_settings.VATEnabled)
                        {
                            crReport.SetParameterValue("H1", "DOC#");
                            crReport.SetParameterValue("H2", "");
                            crReport.SetParameterValue("H3", "");
                            crReport.SetParameterValue("H4", "WELMERIO");
                            crReport.SetParameterValue("H5", "DIS.");
                            crReport.SetParameterValue("H6", "TERM");
                            crReport.SetParameterValue("H7", "NET");
                        }
                        else if (_settings.VATEnabled)
                        {
                            crReport.SetParameterValue("H1", "DOC#");
                            crReport.SetParameterValue("H2", "WELMERIO");
                            crReport.SetParameterValue("H3", "DIS.");
                            crReport.SetParameterValue("H4", "TAXABLE");
                            crReport.SetParameterValue("H5", "TAX");
                            crReport.SetParameterValue("H6", "TERM");
                            crReport.SetParameterValue("H7", "NET");
                        }
                    }
                    else if (exSelectShowItemDetail.SelectedValue == "Checked")
                    {
                        // A ShowItemDetail value other than Checked or UnChecked writes no
                        // captions.
                        if (!_settings.VATEnabled)
                        {
                            crReport.SetParameterValue("H1", "DOC#");
                            crReport.SetParameterValue("H2", "");
                            crReport.SetParameterValue("H3", "");
                            crReport.SetParameterValue("H4", "WELMERIO");
                            crReport.SetParameterValue("H5", "DIS.");
                            crReport.SetParameterValue("H6", "TERM");
                            crReport.SetParameterValue("H7", "NET");
                        }
                        else if (_settings.VATEnabled)
                        {
                            crReport.SetParameterValue("H1", "DOC#");
                            crReport.SetParameterValue("H2", "WELMERIO");
                            crReport.SetParameterValue("H3", "DIS.");
                            crReport.SetParameterValue("H4", "TAXABLE");
                            crReport.SetParameterValue("H5", "TAX");
                            crReport.SetParameterValue("H6", "TERM");
                            crReport.SetParameterValue("H7", "NET");
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Methods 

        /// <summary>
        /// Reports the handler's data flag from the last setCrystalReportData call, and stays true
        /// if that call never ran.
        /// </summary>
        public override bool DataPresentinReport()
        {
            // Holds only the flag from the latest setCrystalReportData call, so a second run
            // replaces the first run's value.
            return _isDataPresentInReport;
        }

        /// <summary>
        /// Runs the whole report build for one register type. showQryRate and IsItemLvlData
        /// together choose which column-heading layout is used.
        /// </summary>
        protected void parpreCrystalReport(SelectionHoster hoster, ReportClass crReport, DayRegisterHandlerBase baseHandler, ReportPresenter reportPresenter, eReportType reportType, bool showQryRate)
        {
            // Sale and purchase registers fill both the bill and return registers with the same
            // filters, because the with-return data sets merge both. Return-only registers have no
            // bill register, so only the return side is set.
            if (_mainReportType == eMainReportType.SaleRegister || _mainReportType == eMainReportType.PurchaseRegister)
            {
                // Each register gets its own Upto, one day past the chosen date, because
                // SetRegisterUserParametters computes it on each call.
                SetRegisterUserParametters(hoster, baseHandler.BillRegister);
                SetRegisterUserParametters(hoster, baseHandler.ReturnBillRegister);
            }
            else
            {
                // For a return-only register, BillRegister is not touched, so any filters it
                // already holds are left as they were.
                SetRegisterUserParametters(hoster, baseHandler.ReturnBillRegister);
            }

            // Order matters: data is loaded first so _isDataPresentInReport reflects this run,
            // then base parameters and shared info, and the per-report switches last so they
            // override the defaults set before them.
            setCrystalReportData(hoster, crReport, baseHandler, reportType);
            SetCrystalParamettersBasic(crReport, reportPresenter,hoster);
            // Receives the plain presenter heading and an empty third argument; the heading with
            // the mode suffix was already sent as the ReportName parameter.
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading, "");
            SetCrystalParametterForReport(hoster, crReport, reportType);
            // Called last so the column headings match the final layout choice.
            SetRegisterReportHeading(hoster, crReport, showQryRate, baseHandler.IsItemLvlData);
        }

        /// <summary>
        /// Lists the report types that keep quantity and rate columns visible. Callers send the
        /// reverse of this result as HIDEQTYRATE.
        /// </summary>
        private bool hideQtyRate(eReportType reportType)
        {
            // The name reads as "hide", but a true result leads callers to show quantity and rate.
            switch (reportType)
            {
                case eReportType.DayRegister_QUOTATION_REGISTER:
                case eReportType.DayRegister_SALE_WORKING_REGISTER:
                case eReportType.DayRegister_SALE_REGISTER:
                case eReportType.DayRegister_COLLECTION_REGISTER:
                case eReportType.DayRegister_DESPATCH_REGISTER:
                case eReportType.DayRegister_ORDER_REGISTER:
                    // For example, DayRegister_SALE_CHALLANENTRY falls to the default, returns
                    // false, and so gets HIDEQTYRATE true.
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Reads the first column of each selected row as an int id. Returns null for "no filter",
        /// which is different from an empty array.
        /// </summary>
        protected int[] exCheckBoxParametters(ExCheckBox exCheck)
        {
            // The list is created on every call but is returned only in the filter branch.
            System.Collections.Generic.List<int> userData = new System.Collections.Generic.List<int>();
            // A "Checked" box means all values, and null is returned so no filter is applied; a
            // list is built only when the box is unchecked and the user has picked values.
            if (exCheck != null && exCheck.SelectedValue != "Checked" && exCheck.IsValueSelected == true)
            {
                // Rows are read in table order and duplicates are kept, so an id picked twice
                // appears twice in the array.
                foreach (System.Data.DataRow rw in exCheck.SelectionGui.SelectionTable.Rows)
                {
                    // Convert.ToInt32 throws if the first column holds a value that cannot convert
                    // to int.
                    userData.Add(System.Convert.ToInt32(rw[0]));
                }
                // An unchecked box with IsValueSelected true but an empty selection table returns
                // an empty array, not null.
                return userData.ToArray();
            }
            else
            {
                // Null covers three cases: an absent control, a Checked box, or an unchecked box
                // with nothing selected.
                return null;
            }
        }

        /// <summary>
        /// Same rule as exCheckBoxParametters, but returns quoted string literals for text keys
        /// such as user names.
        /// </summary>
        protected string[] exCheckBoxStringParametters(ExCheckBox exCheck)
        {
            System.Collections.Generic.List<string> userData = new System.Collections.Generic.List<string>();
            // Uses the same three-way rule as the int version, so null again means the box is
            // checked, nothing is picked, or the control is absent.
            if (exCheck != null && exCheck.SelectedValue != "Checked" && exCheck.IsValueSelected == true)
            {
                foreach (System.Data.DataRow rw in exCheck.SelectionGui.SelectionTable.Rows)
                {
                    // Each value is wrapped in single quotes with embedded quotes doubled, so the
                    // array can be joined straight into an SQL IN list; for example O'Neil becomes
                    // 'O''Neil'.
                    userData.Add("'" + rw[0].ToString().Replace("'", "''") + "'");
                }
                // A DBNull cell becomes '' here, because DBNull.ToString returns an empty string.
                return userData.ToArray();
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
