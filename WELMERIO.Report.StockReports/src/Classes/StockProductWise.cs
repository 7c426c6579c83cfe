/*
 * Sets up the product-wise stock report in one of two ways. When the daily-balances box is
 * checked, it fills a StockLedgerDailyBalances object for the chosen items, binds its list to the
 * report and returns before the base setup runs. Otherwise it runs the base setup and may blank
 * out some label and field objects for the summary view. It then fills Crystal parameters for the
 * HAVING filter, the unit type, the "P" grouping type and the item condition.
 */
using System;
using System.Collections.Generic;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes
{
    public class StockProductWise : StockReportparamSetterBase
    {
        /// <summary>
        /// Database helper from the constructor, passed to the daily-balance object.
        /// </summary>
        DBH _dbh;
        public StockProductWise(DBH dbh, ICompanySettings settingsInfo) :
            base(WELMERIO.Report.ReportingBase.Classes.eMainReportType.Stock, settingsInfo)
        {
            _dbh = dbh;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {


            ReportCtrls.ExMultipleChoiceBox mcbDetailed = (ReportCtrls.ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ReportCtrls.ExCheckBox onlyBalances = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("OnlyBal");
            ReportCtrls.ExCheckBox chkNegBalancesSupressZero = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("MBSN");
            ReportCtrls.ExCheckBox chkSuprressZeroBalance = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("SupZero");
            ReportCtrls.ExCheckBox chkShowonlyTransaction = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("showTransactionItems");
            ReportCtrls.ExCheckBox chkSecUnit = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("UOMChk");
            ReportCtrls.ExCheckBox chkDailyBalances = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("ShowDaliyBalChk");
            ReportCtrls.ExDateCtrl nFrom = (ReportCtrls.ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ReportCtrls.ExDateCtrl nUpto = (ReportCtrls.ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            ReportCtrls.ExCheckBox chkProductWise = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
            // Looks up "UOMChk" a second time rather than reusing chkSecUnit; both refer to the
            // same control.
            bool IsSecondaryQty = (((ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("UOMChk")).SelectedValue == "Checked");

            string condtn = string.Empty;
            // The daily-balance path exits before base.SetParametters, so the base setup only runs
            // for the parameter-driven report.
            if (chkDailyBalances.SelectedValue == "Checked")
            {
                base.IsCustomObjReportWithCrystal = true;
                // All three leading flags are false here, unlike the group and category reports,
                // and only the items selected under "ProductChk" restrict the rows.
                StockLedgerDailyBalances dailyBalances = new StockLedgerDailyBalances(false, false, false, IsSecondaryQty, _settings, _dbh);
                // Upto is one day past the chosen end date, so an end of 30 June gives 1 July.
                dailyBalances.From = nFrom.DateValue; dailyBalances.Upto = nUpto.DateValue.AddDays(1);
                dailyBalances.ItemsSelected = WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(chkProductWise);
                List<WELMERIO.Report.DBHelper.Classes.InventoryDailyBalance> balances = dailyBalances.GetDailyBalanceReportData();
                crReport.SetDataSource(balances);
                crReport.SetParameterValue("WithLocation", false);
                // WithGroup1 is false because this report lists products without a group level.
                crReport.SetParameterValue("WithGroup1", false);
                crReport.SetParameterValue("H1", "PARTICULARS");
                crReport.SetParameterValue("H2", "OPENING");
                crReport.SetParameterValue("H3", "INWARD");
                crReport.SetParameterValue("H4", "OUTWARD");
                crReport.SetParameterValue("H5", "BALANCE");
                // Adds the trimmed, upper-cased heading and the from/to text, then returns with no
                // SQL parameters set.
                SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
                return;
            }
           
            base.SetParametters(crReport, reportPresenter, hoster);

            // A "DSummary" value of "s" or "S" selects the summary layout.
            if (mcbDetailed.Value.ToLower() == "s")//Summary
            {
                // Only when balances-only is checked and the "MBSN" box is in the "Disable" state
                // are the note, size, barcode and MRP labels cleared and their fields moved to a
                // Left of 18000. The secondary-unit branch also retitles the heading to "Product
                // Wise Stock Report (Secondary Unit)".
                if (onlyBalances.SelectedValue == "Checked" && chkNegBalancesSupressZero.State == "Disable")
                {
                    // Summary Reports
                    if(chkSecUnit.SelectedValue =="UnChecked")
                    {
                        
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtNoteLabel"]).Text = "";
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtSizeLabel"]).Text = "";
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtBarcodeLabel"]).Text = "";
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtMrpLabel"]).Text = "";
                        ((CrystalDecisions.CrystalReports.Engine.FieldObject)crReport.ReportDefinition.ReportObjects["fNote"]).Left = 18000;
                        ((CrystalDecisions.CrystalReports.Engine.FieldObject)crReport.ReportDefinition.ReportObjects["fSize"]).Left = 18000;
                        ((CrystalDecisions.CrystalReports.Engine.FieldObject)crReport.ReportDefinition.ReportObjects["fBarcode"]).Left = 18000;
                        ((CrystalDecisions.CrystalReports.Engine.FieldObject)crReport.ReportDefinition.ReportObjects["fMrp"]).Left= 18000;
                    }
                    else
                    {
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtNoteLabel"]).Text = "";
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtSizeLabel"]).Text = "";
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtBarcodeLabel"]).Text = "";
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtMrpLabel"]).Text = "";
                        ((CrystalDecisions.CrystalReports.Engine.FieldObject)crReport.ReportDefinition.ReportObjects["fNote"]).Left = 18000;
                        ((CrystalDecisions.CrystalReports.Engine.FieldObject)crReport.ReportDefinition.ReportObjects["fSize"]).Left = 18000;
                        ((CrystalDecisions.CrystalReports.Engine.FieldObject)crReport.ReportDefinition.ReportObjects["fBarcode"]).Left = 18000;
                        ((CrystalDecisions.CrystalReports.Engine.FieldObject)crReport.ReportDefinition.ReportObjects["fMrp"]).Left = 18000;
                        ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtReportHeading"]).Text = "Product Wise Stock Report (Secondary Unit)";
                    }
                }
                // Both the summary and detailed branches set the same four values: category, group
                // and location hidden, totals shown.
                crReport.SetParameterValue("hideCategory", true);
                crReport.SetParameterValue("hideGroup", true);
                crReport.SetParameterValue("hideLocation", true);
                crReport.SetParameterValue("showTotals", true);
            }
            else
            {
                crReport.SetParameterValue("showTotals", true);
                crReport.SetParameterValue("hideCategory", true);
                crReport.SetParameterValue("hideGroup", true);
                crReport.SetParameterValue("hideLocation", true);
            }          

            // Zero-balance suppression takes precedence over the transactions-only filter. Opening
            // 4, inward 6 and outward −10 gives 4 + 6 − 10 = 0, so the row is dropped.
            if (chkSuprressZeroBalance.SelectedValue == "Checked")
            {
                condtn = " HAVING SUM(comTable.dOpeningQty) + SUM(dInwardQty) - ABS(SUM(dOutwardQty)) <> 0 ";
                crReport.SetParameterValue("SuppressCondition", condtn);
            }
            else if (chkShowonlyTransaction != null && chkShowonlyTransaction.SelectedValue == "Checked")
            {
                // Keeps rows with any inward or outward movement. The absolute value stops an
                // outward sum from cancelling the inward one, so inward 5 and outward −5 give 10.
                condtn = " HAVING  SUM(dInwardQty) + ABS(SUM(dOutwardQty)) <> 0 ";
                crReport.SetParameterValue("SuppressCondition", condtn);
            }
            else
            {
                // An empty string is passed so the parameter is still filled when neither filter
                // is selected.
                crReport.SetParameterValue("SuppressCondition", "");
            }

            // An unchecked UOM box sends "P"; any other state, including "Checked", sends "S".
            if (chkSecUnit.SelectedValue == "UnChecked")
            {
                crReport.SetParameterValue("UNITTYPE", "P");
            }
            else
            {
                crReport.SetParameterValue("UNITTYPE", "S");
            }
            // "P" is the grouping type for this product-level report.
            crReport.SetParameterValue("GTYPE", "P");
            // Only the item selection is applied; no category or group fragment is added to
            // ItemCondition here.
            string slctItemSql = StockReportUserSelectionSupport.GetItemCondition(hoster);
           
            crReport.SetParameterValue("ItemCondition", slctItemSql);
        }



    }
}
