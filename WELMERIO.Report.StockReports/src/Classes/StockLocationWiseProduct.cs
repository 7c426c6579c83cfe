/*
 * Sets the data and parameters of a stock-by-location Crystal report for one of three report
 * types, reading the user's choices from named controls on a SelectionHoster. With the
 * daily-balance box checked, it fills the report from StockLedgerDailyBalances as a custom object
 * source and returns early. Otherwise it lets the base class set its parameters, then passes SQL
 * condition text, a zero-balance filter and column visibility flags as report parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.StockReports.Classes
{
    /// <summary>
    /// The report type is fixed at construction and selects both the daily-balance builder settings
    /// and the visibility parameters.
    /// </summary>
    public class StockLocationWiseProduct : StockReportparamSetterBase
    {
        public enum ReportType
        {
            eProductWise = 0,
            eProductGroupWise,
            eProductCategoryWise
        }
        private ReportType _reportType;
        private WELMERIO.Shared.SQLClient.DBH _dbh;

        public StockLocationWiseProduct(ICompanySettings settings, ReportType reportType, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(eMainReportType.eStockReport, settings)
        {
            _reportType = reportType;
            _dbh = dbh;
        }

        /// <summary>
        /// Each lookup is cast straight to its control type, and the check boxes are read without a
        /// null check, so the controls named "SupZero", "ShowDaliyBalChk", "From", "Upto" and
        /// "UOMChk" must be present on the hoster.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExMultipleChoiceBox cbxDetailSummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExCheckBox checkSupZero = (ExCheckBox)hoster.GetUserCtrlFromName("SupZero");
            ExCheckBox chkShowDaliyBalances = (ExCheckBox)hoster.GetUserCtrlFromName("ShowDaliyBalChk");
            ExDateCtrl dtFrom = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl dtUpto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            ExCheckBox queryProductWise = (ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
            ExCheckBox queryGroupWise = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExCheckBox queryCategoryWise = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            ExCheckBox queryGroupCategoryWise = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExCheckBox queryCatBrekDown = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");

            // Check boxes report their state as the text "Checked"; any other value counts as
            // unchecked.
            bool withDefaultUom = ((ExCheckBox)hoster.GetUserCtrlFromName("UOMChk")).SelectedValue == "Checked";

            // Daily-balance path: the report is fed a list of InventoryDailyBalance objects
            // instead of running its own query, and base.SetParametters is not called.
            if (chkShowDaliyBalances.SelectedValue == "Checked")
            {
                this.IsCustomObjReportWithCrystal = true;
                if (this._reportType == ReportType.eProductWise)
                {
                    StockLedgerDailyBalances stockSummary = new StockLedgerDailyBalances(true, false, false, withDefaultUom, _settings, _dbh);
                    stockSummary.From = dtFrom.DateValue;
                    // The upper bound passed on is one day past the chosen end date.
                    stockSummary.Upto = dtUpto.DateValue.AddDays(1);
                    // Only the selection matching the report type is passed: items here, and
                    // product groups or categories in the branches below.
                    stockSummary.ItemsSelected = UtlityFunctions.exCheckBoxParametters(queryProductWise);
                    List<InventoryDailyBalance> balancedDataList = stockSummary.GetDailyBalanceReportData();
                    crReport.SetDataSource(balancedDataList);
                    crReport.SetParameterValue("WithLocation", true);
                    crReport.SetParameterValue("WithGroup1", false);
                }
                else if (this._reportType == ReportType.eProductGroupWise)
                {
                    // The three branches differ in the second and third constructor flags and in
                    // which selection they set; WithGroup1 is true only for the group-wise type.
                    StockLedgerDailyBalances stockSummary = new StockLedgerDailyBalances(true, false, true, withDefaultUom, _settings, _dbh);
                    stockSummary.From = dtFrom.DateValue;
                    stockSummary.Upto = dtUpto.DateValue.AddDays(1);
                    stockSummary.ProductGroupSel = UtlityFunctions.exCheckBoxParametters(queryGroupWise);

                    List<InventoryDailyBalance> balancedDataList = stockSummary.GetDailyBalanceReportData();
                    crReport.SetDataSource(balancedDataList);
                    crReport.SetParameterValue("WithLocation", true);
                    crReport.SetParameterValue("WithGroup1", true);
                }
                else if (this._reportType == ReportType.eProductCategoryWise)
                {
                    StockLedgerDailyBalances stockSummary = new StockLedgerDailyBalances(true, true, false, withDefaultUom, _settings, _dbh);
                    stockSummary.From = dtFrom.DateValue;
                    stockSummary.Upto = dtUpto.DateValue.AddDays(1);
                    stockSummary.ProductCategorySel = UtlityFunctions.exCheckBoxParametters(queryCatBrekDown);

                    List<InventoryDailyBalance> balancedDataList = stockSummary.GetDailyBalanceReportData();
                    crReport.SetDataSource(balancedDataList);
                    crReport.SetParameterValue("WithLocation", true);
                    crReport.SetParameterValue("WithGroup1", false);
                }

                // Column headings are passed as parameters and are the same for all three types.
                crReport.SetParameterValue("H1", "PARTICULARS");
                crReport.SetParameterValue("H2", "OPENING");
                crReport.SetParameterValue("H3", "INWARD");
                crReport.SetParameterValue("H4", "OUTWARD");
                crReport.SetParameterValue("H5", "BALANCE");

                this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), this.GetFromToDateUptoDateString(hoster));
                return;
            }

            // Calls the base implementation before adding the report-specific parameters below.
            base.SetParametters(crReport, reportPresenter, hoster);

            string supZero = string.Empty;
            if (checkSupZero.SelectedValue == "Checked")
            {
                // The HAVING text is handed to the report as a parameter. Its formula, opening
                // plus inward minus absolute outward not equal to 0, matches how
                // GroupCategoryBreakDown computes dBalance; when unchecked an empty string is
                // passed, so the parameter is always set.
                supZero = " HAVING SUM(dOpeningQty) + SUM(dInwardQty) - ABS(SUM(dOutwardQty)) <> 0 ";
                crReport.SetParameterValue("SuppressCondition", supZero);
            }
            else
            {
                crReport.SetParameterValue("SuppressCondition", "");
            }

            // Item, group and category conditions are concatenated into one string in that order;
            // the location condition gets its own parameter.
            string conditionStr = StockReportUserSelectionSupport.GetItemCondition(hoster);
            conditionStr += StockReportUserSelectionSupport.GetItemGroupCondition(hoster);
            conditionStr += StockReportUserSelectionSupport.GetItemCategoryCondition(hoster);
            crReport.SetParameterValue("ItemCondition", conditionStr);
            crReport.SetParameterValue("LocationConditionStr", StockReportUserSelectionSupport.GetLocationCondition(hoster));

            // Product-wise hides both category and group, group-wise shows the group only, and
            // category-wise shows both; for any other enum value none of these three parameters is
            // set here.
            if (this._reportType == ReportType.eProductWise)
            {
                crReport.SetParameterValue("hideCategory", true);
                crReport.SetParameterValue("hideGroup", true);
                crReport.SetParameterValue("GTYPE", "P");
            }
            else if (this._reportType == ReportType.eProductGroupWise)
            {
                crReport.SetParameterValue("hideCategory", true);
                crReport.SetParameterValue("hideGroup", false);
                crReport.SetParameterValue("GTYPE", "PG");
            }
            else if (this._reportType == ReportType.eProductCategoryWise)
            {
                crReport.SetParameterValue("hideCategory", false);
                crReport.SetParameterValue("hideGroup", false);
                crReport.SetParameterValue("GTYPE", "PC");
            }

            // These last parameters are set the same way for every report type.
            crReport.SetParameterValue("hideLocation", false);
            crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);

            crReport.SetParameterValue("showTotals", true);
        }
    }
}
