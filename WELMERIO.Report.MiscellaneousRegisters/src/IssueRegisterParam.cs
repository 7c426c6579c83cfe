/*
 * Fills Crystal Reports parameters for several miscellaneous register reports from the controls on
 * a SelectionHoster. Each SetParametters override reads the named date controls and check boxes.
 * It turns the check-box selections into SQL fragments through UserSelectionSupport, writes them
 * into named report parameters, sets the upper-cased heading, and most overrides finish by calling
 * the base SetParametters. Date bounds usually go in as invariant "yyyy/MM/dd" strings, with the
 * end date moved one day later. InterStockTransferRegisterParam also overrides
 * validateReportConditions so that it requires both a source and a destination location.
 */
using System;

using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;


namespace WELMERIO.Report.MiscellaneousRegisters.Classes
{
    /// <summary>
    /// Builds one WhereCondition for the issue register from five independent filters on ledger,
    /// product, group, category and cost center, plus a date range.
    /// </summary>
    class IssueRegisterParam:MiscellaneousReportParamBase
    {
        public IssueRegisterParam(eReportType report, ICompanySettings settings): base(report,settings)
        {
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl fromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl uptoDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            string condition = "";
            // The fragments are appended in order into one string, so the report's query must
            // define the aliases used here (ExpGL, IT, IVR) for the combined condition to be
            // valid.
            condition += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "ledgerChk", "ExpGL.iLedgerID");
            condition += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productChk", "IT.iItemCode");
            condition += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "groupChk", "IT.iPGroupCode");
            condition += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "categoryChk", "IT.iSGroupCode");
            condition += UserSelectionSupport.GetSimpleSelectionCondition(hoster, "costCenterChk", "IVR.iCostCenterID");
            crReport.SetParameterValue("WhereCondition", condition);
            crReport.SetParameterValue("FromDate", fromDate.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // The end bound is the day after the chosen Upto date, so a chosen last day D is sent
            // as D + 1 and rows anywhere on day D can fall inside the range; FromDate is sent
            // unchanged.
            crReport.SetParameterValue("DateUpto", uptoDate.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // The heading is upper-cased and passed with an empty condition text; this class sets
            // its own parameters before handing over to the base at the end.
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);

        }
    }
    /// <summary>
    /// Sets item, location, date and ShowConsumption parameters for the date-wise production
    /// consumption report and its Form variant.
    /// </summary>
    class ProductionConsumptionDateWiseParam : MiscellaneousReportParamBase
    {
        public ProductionConsumptionDateWiseParam(eReportType reportType, ICompanySettings settings)
            : base(reportType, settings)
        {
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl fromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl uptoDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            string itemCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productChk", "IT.iItemCode");
            // Wraps the item filter in a subquery on StockAdjustmentItems, so a document is kept
            // when any of its lines matches the selected items. "WHERE 1=1" lets the fragment,
            // which begins with AND, be appended directly; an empty fragment leaves every document
            // that has lines joined to Items.
            string condition = " AND iDocNo IN ( SELECT iDocNo FROM StockAdjustmentItems SAIT " +
                " INNER JOIN Items AS IT ON IT.iItemCode = SAIT.iItemCode" +
                " WHERE 1=1 " + itemCondition + " ) ";
            crReport.SetParameterValue("ItemCondition", condition);
            // The bare item fragment is passed as well, for the parts of the report that filter
            // item rows directly rather than whole documents.
            crReport.SetParameterValue("SubTableItemCondition", itemCondition);
            /////////////////// Locaion
            string locCondition = "";
            // Location uses the FirstIdIsNull variant of the selection helper, unlike the batch
            // date-wise class below, which uses the plain one.
            locCondition = UserSelectionSupport.GetSimpleSelectionConditionFirstIdIsNull(hoster,
                 "locChk", "LO.iLocationID");
            crReport.SetParameterValue("LocationCondition", locCondition);
            // The company's default location name comes from the settings given to the
            // constructor, so the report can show it.
            crReport.SetParameterValue("DefaultLocationName", this._settings.DefaultLocationName);
            ////

            crReport.SetParameterValue("Date1", fromDate.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            crReport.SetParameterValue("Date2", uptoDate.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // Only the Form sub-report type hides consumption; every other value of _subReportType
            // shows it.
            if (this._subReportType == eReportType.ProductionConsumptionDateWiseForm)
            {
                crReport.SetParameterValue("ShowConsumption", false);
            }
            else
            {
                crReport.SetParameterValue("ShowConsumption", true);
            }
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);
        }
    }
    /// <summary>
    /// Batch-aware version of the date-wise consumption report: it adds a batch filter and uses the
    /// same document-level item subquery.
    /// </summary>
    class ProductConsumptionBatchDateWise : MiscellaneousReportParamBase
    {
        public ProductConsumptionBatchDateWise(eReportType reportType, ICompanySettings settings)
            : base(reportType, settings)
        {
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl fromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl uptoDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            crReport.SetParameterValue("Date1", fromDate.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            crReport.SetParameterValue("Date2", uptoDate.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            crReport.SetParameterValue("DefaultLocationName", this._settings.DefaultLocationName);
            ////////////
            string itemCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productChk",  "IT.iItemCode");
            // Same subquery as the production date-wise class: documents are kept when any
            // StockAdjustmentItems line matches the item selection.
            string condition = " AND iDocNo IN ( " +
            "SELECT iDocNo FROM StockAdjustmentItems SAIT " +
            " INNER JOIN Items AS IT ON IT.iItemCode = SAIT.iItemCode" +
            " WHERE 1=1 " + itemCondition + " ) ";
            ////////////
            string batchCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productBatchChk", "IB.iBatchID");
            // The location filter here comes from the plain GetSimpleSelectionCondition, not the
            // FirstIdIsNull variant.
            string locCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "locChk", "LO.iLocationID");
            crReport.SetParameterValue("ItemCondition", condition);
            crReport.SetParameterValue("SubTableItemCondition", itemCondition);
            // The batch fragment only reaches the sub-table parameter; it is not folded into the
            // document-level ItemCondition subquery.
            crReport.SetParameterValue("SubTableBatchCondition", batchCondition);
            crReport.SetParameterValue("LocationCondition", locCondition);
            // ShowConsumption is false only for ProductConsumptionBatchDateWiseForm.
            if (this._subReportType == eReportType.ProductConsumptionBatchDateWiseForm)
            {
                crReport.SetParameterValue("ShowConsumption", false);
            }
            else
            {
                crReport.SetParameterValue("ShowConsumption", true);
            }
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);
        }
    }

    /// <summary>
    /// Product-and-batch report with no date or location parameters; only the two selection
    /// fragments and the consumption flag are set.
    /// </summary>
    class ProductConsumptionBatchProductWise : MiscellaneousReportParamBase
    {
        public ProductConsumptionBatchProductWise(eReportType reportType, ICompanySettings settings)
            : base(reportType, settings)
        {
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            string batchCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productBatchChk", "IB.iBatchID");
            string itemCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productChk", "IT.iItemCode");
            // The item fragment is passed as is, with no StockAdjustmentItems subquery around it,
            // unlike the date-wise classes.
            crReport.SetParameterValue("ItemCondition", itemCondition);
            crReport.SetParameterValue("ItemBatchCondition", batchCondition);
            if (this._subReportType == eReportType.ProductConsumtionBatchProductWiseForm)
            {
                crReport.SetParameterValue("ShowConsumption", false);
            }
            else
            {
                crReport.SetParameterValue("ShowConsumption", true);
            }
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);
        }
    }


    /// <summary>
    /// Product-wise consumption report: it sets item, location, date and ShowConsumption
    /// parameters, using the FirstIdIsNull location variant.
    /// </summary>
    class ProductConsumptionProductWiseParam : MiscellaneousReportParamBase
    {
        public ProductConsumptionProductWiseParam(eReportType reportType, ICompanySettings settings)
            : base(reportType, settings)
        {
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl fromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl uptoDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            base.SetParametters(crReport, reportPresenter, hoster);
            string condition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productChk", "IT.iItemCode");
            crReport.SetParameterValue("ItemCondition", condition);
            /////////
            string locCondition = "";
            locCondition = UserSelectionSupport.GetSimpleSelectionConditionFirstIdIsNull(hoster,
                 "locChk", "LO.iLocationID");
            crReport.SetParameterValue("LocationCondition", locCondition);
            crReport.SetParameterValue("DefaultLocationName", this._settings.DefaultLocationName);
            /////
            crReport.SetParameterValue("Date1", fromDate.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            crReport.SetParameterValue("Date2", uptoDate.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            // The Form variant hides consumption; any other report type shows it.
            if (this._subReportType == eReportType.ProductConsumtionProductWiseForm)
            {
                crReport.SetParameterValue("ShowConsumption", false);
            }
            else
            {
                crReport.SetParameterValue("ShowConsumption", true);
            }
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);
        }
    }
    /// <summary>
    /// Stock transfer register that filters on the source and destination location columns of the
    /// transfer document, using its own location helper.
    /// </summary>
    class InterStockTransferRegisterParam : MiscellaneousReportParamBase
    {
        public InterStockTransferRegisterParam(eReportType reportType, ICompanySettings settins)
            : base(reportType, settins)
        {
        }
        /// <summary>
        /// Rejects the run unless both location check boxes hold a selection; the error message is
        /// shown here and false is returned.
        /// </summary>
        public override bool validateReportConditions(SelectionHoster hoster)
        {
            ExCheckBox sourceLocChk = (ExCheckBox)hoster.GetUserCtrlFromName("sourceLocChk");
            ExCheckBox desLocChk = (ExCheckBox)hoster.GetUserCtrlFromName("desLocChk");
            if (!sourceLocChk.IsValueSelected || !desLocChk.IsValueSelected)
            {
                UtlityFunctions.ShowErrorMessage("A Source and Destination Must Be Selected!");
                return false;
            }
            return true;
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl fromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl uptoDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            string whereCondition = "";
            string prodCondition = "";
            prodCondition = UserSelectionSupport.GetSimpleSelectionCondition(hoster, "productChk", "IT.iItemCode");
            // Source and destination fragments are concatenated, so both filters apply together in
            // one LocationCondition parameter.
            whereCondition=this.GetSimpleLocationSelectionCondition(hoster, "sourceLocChk", "ISDoc.iSourceLocationID");
            whereCondition +=this.GetSimpleLocationSelectionCondition(hoster, "desLocChk", "ISDoc.iDestinationLocationID");
            crReport.SetParameterValue("ItemCondition", prodCondition);
            crReport.SetParameterValue("LocationCondition", whereCondition);
            crReport.SetParameterValue("DefaultLocationName", this._settings.DefaultLocationName);
            crReport.SetParameterValue("Date1", fromDate.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            crReport.SetParameterValue("Date2", uptoDate.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);
        }
        /// <summary>
        /// Turns a location check box into a fragment on sPreFix. The first cell of the first row
        /// of SelectionTable is used as the id list: "-1" yields " AND (col IS NULL ) ", and a cell
        /// such as "3,7" yields " AND col IN (3,7)".
        /// </summary>
        private string GetSimpleLocationSelectionCondition(SelectionHoster hoster, string uCtrlName,
                                    string sPreFix)
        {
            ExCheckBox locationChk = (ExCheckBox)hoster.GetUserCtrlFromName(uCtrlName);
            string locCondition = "";
            // Empty result only when nothing is selected and the box reads "Checked". After
            // validateReportConditions has passed, IsValueSelected is true, so the else branch is
            // the one taken.
            if (!locationChk.IsValueSelected &&
                locationChk.SelectedValue == "Checked")
            {
                locCondition = "";
            }
            else
            {
                // This "0" is always replaced by one of the two branches below before it is
                // returned.
                locCondition = "0";
                // The else branch reads SelectionTable.Rows[0] as well, so at least one row must
                // be present when this path runs.
                if (locationChk.SelectionGui != null && locationChk.SelectionGui.SelectionTable.Rows[0][0].ToString() == "-1")
                {
                    locCondition = " AND (" + sPreFix + " IS NULL ) ";
                }
                else
                {
                    locCondition = " AND " + sPreFix +
                    " IN (" + locationChk.SelectionGui.SelectionTable.Rows[0][0].ToString() + ")";
                }
            }
            return locCondition;
        }
    }
    /// <summary>
    /// Sets user and document-type filters for the collection register, with dates passed as
    /// DateTime values rather than formatted strings.
    /// </summary>
    class CollectionRegisterParamSetter:MiscellaneousReportParamBase
    {
        public CollectionRegisterParamSetter(eReportType report, ICompanySettings settings)
            : base(report,settings)
        {

        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl fromDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl uptoDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            ExCheckBox showOnlyReceipt = (ExCheckBox)hoster.GetUserCtrlFromName("showOnlyReceive");
            string userCondition = "";
            string whereCondition = "";
            // The user filter uses the string variant of the helper on vUserID.
            userCondition = UserSelectionSupport.GetSimpleStringSelectionConditionFirstIdIsNullUser(hoster, "userChk", "vUserID");
            // With showOnlyReceive checked, only Sale, JournalVoucher and CashBook debit entries
            // are kept. Otherwise SaleReturn is added and no Dr/Cr filter is applied.
            if (showOnlyReceipt.SelectedValue == "Checked")
            {
                whereCondition = " AND vDocType IN ('Sale','JournalVoucher','CashBook')";
                whereCondition += " AND  vDrCr = 'Dr' ";
            }
            else
            {
                whereCondition += " AND vDocType IN ('Sale','JournalVoucher','CashBook','SaleReturn')";
            }
            crReport.SetParameterValue("UserCondition", userCondition);
            crReport.SetParameterValue("WhereCondition", whereCondition);
            // FromDate and UptoDate are DateTime parameters; UptoDate is one day after the chosen
            // end date, as in the string-based classes.
            crReport.SetParameterValue("FromDate", fromDate.DateValue);
            crReport.SetParameterValue("UptoDate", uptoDate.DateValue.AddDays(1));
            crReport.SetParameterValue("UserGroup", "Y");
            // The heading's condition text uses dd/MM/yyyy with the current culture and shows the
            // user's own end date, not the one-day-later bound.
            string condition = fromDate.DateValue.ToString("dd/MM/yyyy");
            condition = condition + " To " + uptoDate.DateValue.ToString("dd/MM/yyyy");
            // Unlike the other setters, this one ends here without calling base.SetParametters.
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), condition);
        }
    }
}
