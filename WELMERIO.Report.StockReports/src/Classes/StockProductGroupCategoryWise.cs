/*
 * Sets up a stock report grouped by product group or by product category, chosen once by the
 * constructor flag. If the daily-balances box is checked, it fills a StockLedgerDailyBalances
 * object, binds its list to the report as the data source and returns early. Otherwise it builds
 * the report through Crystal parameters. These carry a HAVING fragment, the unit type, the
 * grouping type and an item condition assembled from the user's selections. The base class's
 * SetParametters runs first, before either path.
 */
using System;
using System.Collections.Generic;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportCtrls;
using CrystalDecisions.Shared;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes
{
    public class StockProductGroupCategoryWise : StockReportparamSetterBase
    {
        /// <summary>
        /// True for the product-group report, false for the product-category report; it picks the
        /// daily-balance constructor flags and the GTYPE parameter.
        /// </summary>
        bool _forGroupReport;

        DBH _dbh;
        public StockProductGroupCategoryWise(bool forGroupReport, ICompanySettings setings, DBH dbh)
            : base(WELMERIO.Report.ReportingBase.Classes.eMainReportType.Stock, setings)
        {
            _forGroupReport = forGroupReport;
            _dbh = dbh;
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {

            // The base setup runs before the daily-balance check, so it also applies when the
            // method returns early.
            base.SetParametters(crReport, reportPresenter, hoster);
            ReportCtrls.ExCheckBox chkIsUom = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("UOMChk");
            ReportCtrls.ExCheckBox chkGroup = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ReportCtrls.ExCheckBox chkCategory = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            ReportCtrls.ExMultipleChoiceBox mcbDetailed = (ReportCtrls.ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ReportCtrls.ExCheckBox onlyBalances = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("OnlyBal");
            ReportCtrls.ExCheckBox chkNegBalancesSupressZero = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("MBSN");
            ReportCtrls.ExCheckBox chkSuprressZeroBalance = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("SupZero");
            ReportCtrls.ExCheckBox chkShowonlyTransaction = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("showTransactionItems");
            ReportCtrls.ExCheckBox chkDailyBalances = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("ShowDaliyBalChk");
            ReportCtrls.ExDateCtrl nFrom = (ReportCtrls.ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ReportCtrls.ExDateCtrl nUpto = (ReportCtrls.ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            ReportCtrls.ExCheckBox chkProductWise = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");

            // The unit choice is read once here for the daily-balance path; the parameter path
            // reads the same check box again further down.
            bool IsUOM = (chkIsUom.SelectedValue == "Checked");

            if (chkDailyBalances.SelectedValue == "Checked")
            {

                // Marks the report as fed by a custom object list rather than by its own query.
                base.IsCustomObjReportWithCrystal = true;
                if (_forGroupReport)
                {

                    // For the group report, the third flag is true and the second false; the
                    // category branch below swaps them.
                    StockLedgerDailyBalances dailyBalances = new StockLedgerDailyBalances(false, false, true, IsUOM, _settings, _dbh);
                    // Upto is one day past the chosen end date, so an end of 10 May gives 11 May.
                    dailyBalances.From = nFrom.DateValue; dailyBalances.Upto = nUpto.DateValue.AddDays(1);
                    dailyBalances.ProductGroupSel = WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(chkGroup);
                    dailyBalances.ProductCategorySel = WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(chkCategory);

                    List<WELMERIO.Report.DBHelper.Classes.InventoryDailyBalance> balances = dailyBalances.GetDailyBalanceReportData();
                    crReport.SetDataSource(balances);
                    // Both grouping branches turn location off and Group1 on, and both set the
                    // same five column headings.
                    crReport.SetParameterValue("WithLocation", false);
                    crReport.SetParameterValue("WithGroup1", true);
                    crReport.SetParameterValue("H1", "PARTICULARS");
                    crReport.SetParameterValue("H2", "OPENING");
                    crReport.SetParameterValue("H3", "INWARD");
                    crReport.SetParameterValue("H4", "OUTWARD");
                    crReport.SetParameterValue("H5", "BALANCE");
                }
                else
                {
                    StockLedgerDailyBalances dailyBalances = new StockLedgerDailyBalances(false, true, false, IsUOM, _settings, _dbh);
                    dailyBalances.From = nFrom.DateValue; dailyBalances.Upto = nUpto.DateValue.AddDays(1);
                    dailyBalances.ProductGroupSel = WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(chkGroup);
                    dailyBalances.ProductCategorySel = WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(chkCategory);

                    List<WELMERIO.Report.DBHelper.Classes.InventoryDailyBalance> balances = dailyBalances.GetDailyBalanceReportData();
                    crReport.SetDataSource(balances);
                    crReport.SetParameterValue("WithLocation", false);
                    crReport.SetParameterValue("WithGroup1", true);
                    crReport.SetParameterValue("H1", "PARTICULARS");
                    crReport.SetParameterValue("H2", "OPENING");
                    crReport.SetParameterValue("H3", "INWARD");
                    crReport.SetParameterValue("H4", "OUTWARD");
                    crReport.SetParameterValue("H5", "BALANCE");
                }
                // Adds the trimmed, upper-cased heading and the from/to text, then returns so none
                // of the SQL parameters below are set.
                SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));

                return;
            }
            string condtn = string.Empty;
            // Location columns are always hidden on the parameter-driven path.
            crReport.SetParameterValue("hideLocation", true);
            // Zero-balance suppression takes precedence over the transactions-only filter; if both
            // are checked, only the balance test is applied.
            if (chkSuprressZeroBalance.SelectedValue == "Checked")
            {
                // Keeps rows whose closing quantity is non-zero. Outward is taken as an absolute
                // value, so opening 10, inward 5 and outward −15 (or 15) give 10 + 5 − 15 = 0, and
                // the row is dropped.
                condtn = " HAVING SUM(comTable.dOpeningQty) + SUM(dInwardQty) - ABS(SUM(dOutwardQty)) <> 0 ";
                crReport.SetParameterValue("SuppressCondition", condtn);
            }
            else if (chkShowonlyTransaction != null && chkShowonlyTransaction.SelectedValue == "Checked")
            {
                // Keeps rows with any movement, for example inward 0 and outward −3 gives 0 + 3 =
                // 3, so the row stays.
                condtn = " HAVING SUM(dInwardQty) + ABS(SUM(dOutwardQty)) <> 0 ";
                crReport.SetParameterValue("SuppressCondition", condtn);
            }
            else
            {
                // An empty string is passed so the report parameter still gets a value when no
                // filter is chosen.
                crReport.SetParameterValue("SuppressCondition", "");
            }
            // A checked UOM box sends "P"; an unchecked one sends "S".
            if (chkIsUom.SelectedValue == "Checked")
            {
                crReport.SetParameterValue("UNITTYPE", "P");

            }
            else
            {
                crReport.SetParameterValue("UNITTYPE", "S");
            }
            // "PG" is sent for the group report and "PC" for the category report.
            if (_forGroupReport)
            {
                crReport.SetParameterValue("GTYPE", "PG");

            }
            else
            {
                crReport.SetParameterValue("GTYPE", "PC");

            }
            // The category column is hidden and the group column is shown, whichever grouping flag
            // is set.
            crReport.SetParameterValue("hideCategory", true);
            crReport.SetParameterValue("hideGroup", false);
            crReport.SetParameterValue("showTotals", true);
            // The item, category and group fragments are joined in that order with nothing placed
            // between them, and the result is passed as one ItemCondition parameter.
            string slctItemSql = StockReportUserSelectionSupport.GetItemCondition(hoster);

            slctItemSql += StockReportUserSelectionSupport.GetItemCategoryCondition(hoster);
            slctItemSql += StockReportUserSelectionSupport.GetItemGroupCondition(hoster);
            crReport.SetParameterValue("ItemCondition", slctItemSql);





        }
    }
}
