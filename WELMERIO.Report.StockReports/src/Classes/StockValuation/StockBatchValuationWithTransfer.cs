/*
 * Fills a batch-wise stock valuation Crystal report from the user's selections and from company
 * options stored in the Settings table. SetParametters looks up the selection controls by name and
 * turns the chosen method letter into a price type. It then queries three setting keys through one
 * reused command and configures a StockValuationWithBatchReport. The rows that builder returns
 * become the report's data source, after which the display parameters and common header are set.
 * The valuation type and location-wise flag fixed at construction steer both the data build and
 * which report sections are hidden.
 */
using System;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.StockReports.Classes.StockValuation;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.DBHelper.Classes.StockValuation;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.StockReports.Classes.StockValuation
{
    /// <summary>
    /// Keeps the database helper, valuation type and location-wise flag for one report run. The
    /// base is given the StockReportRGbm report type and the company settings, and _settings below
    /// supplies the data builder and the default location name.
    /// </summary>
    class StockBatchValuationWithTransfer : StockReportparamSetterBase
    {
        private DBH _dbh;
        private eStockValuatiionType _valuationType;
        private bool _withLocationWise;
        
        public StockBatchValuationWithTransfer(DBH dbh, ICompanySettings settingsInfo, eStockValuatiionType valuationType, bool withLoc) :
            base(eMainReportType.StockReportRGbm, settingsInfo)
        {
            _dbh = dbh;
            _valuationType = valuationType;
            _withLocationWise = withLoc;
        }

        /// <summary>
        /// Controls are fetched by name and cast directly. ValMethod, the four selection
        /// checkboxes, ProductBatchChk and AsOn are used without a null check, so the hoster must
        /// provide them. chkOnlyOpening and wOpeningRateChk are checked for null and may be absent.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExMultipleChoiceBox mValMet = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("ValMethod");
            ExCheckBox mProdsSel = (ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
            ExCheckBox mProdCatSel = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            ExCheckBox mProdGrpSel = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExCheckBox mLocsSel = (ExCheckBox)hoster.GetUserCtrlFromName("LocationChk");
            ExDateCtrl todt = (ExDateCtrl)hoster.GetUserCtrlFromName("AsOn");
            ExCheckBox incPurchaseReturn = (ExCheckBox)hoster.GetUserCtrlFromName("incPurchaseReturn");
            ExCheckBox incSaleReturn = (ExCheckBox)hoster.GetUserCtrlFromName("incSaleReturn");
            ExCheckBox incBatches = (ExCheckBox)hoster.GetUserCtrlFromName("ProductBatchChk");
            var chkOnlyOpening = (ExCheckBox)hoster.GetUserCtrlFromName("chkOnlyOpening");

            var wOpenRateChk = (ExCheckBox)hoster.GetUserCtrlFromName("wOpeningRateChk");
            if (wOpenRateChk != null)
            {
                bool includeOpRate = wOpenRateChk.SelectedValue == "Checked";
            }

            eStockValuationPriceType valMethod;
            // The letter is compared after ToLower, so "P" and "p" both give Purchase. Any other
            // value, including an empty one, falls back to Average, the same result as "a".
            if (mValMet.Value.ToLower() == "a")
                valMethod = eStockValuationPriceType.Average;
            else if (mValMet.Value.ToLower() == "m")
                valMethod = eStockValuationPriceType.MRP;
            else if (mValMet.Value.ToLower() == "s")
                valMethod = eStockValuationPriceType.Sales;
            else if (mValMet.Value.ToLower() == "p")
                valMethod = eStockValuationPriceType.Purchase;
            else if (mValMet.Value.ToLower() == "t")
                valMethod = eStockValuationPriceType.TransferRate;
            else
                valMethod = eStockValuationPriceType.Average;

            bool priceIsMarketPrice = false;
            SqlCommand dCmd = new SqlCommand();
            string dbQuery = "";
            // One command on the helper's connection serves every Settings lookup below; only
            // CommandText is swapped before each ExecuteScalar.
            dCmd = new SqlCommand(dbQuery, _dbh.GetConnection());
            dbQuery = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_METHOD'";
            dCmd.CommandText = dbQuery;
            object settingValue = dCmd.ExecuteScalar();
            // ExecuteScalar gives null when the key has no row. A NULL column comes back as
            // DBNull, whose text is empty, so both cases leave market pricing off. Only the exact,
            // case-sensitive text "Market Price" turns it on.
            if (settingValue != null && settingValue.ToString() == "Market Price")
            {
                priceIsMarketPrice = true;
            }
            else
            {
                priceIsMarketPrice = false;
            }

            // The market-price flag must be known before this point because it is a constructor
            // argument, whereas the tax, return and opening options are set as properties
            // afterwards.
            StockValuationWithBatchReport svr = new StockValuationWithBatchReport(_valuationType, valMethod, priceIsMarketPrice, _withLocationWise, _settings);

                if (chkOnlyOpening != null && chkOnlyOpening.SelectedValue == "Checked")
                {
                    svr.OnlyOpeningBalance = true;
                }
                else
                {
                    svr.OnlyOpeningBalance = false;
                }
                dbQuery = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_BEFORE_TAX'";
                dCmd.CommandText = dbQuery;
                settingValue = dCmd.ExecuteScalar();

                // Only the exact string "True" enables before-tax valuation; "true", "1" or a
                // missing key all give false.
                if (settingValue != null && settingValue.ToString() == "True")
                {
                    svr.StockvaluationBeforeTax = true;
                }
                else
                {
                    svr.StockvaluationBeforeTax = false;
                }
                dbQuery = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_INCLUDE_RETURN'";
                dCmd.CommandText = dbQuery;
                settingValue = dCmd.ExecuteScalar();

                // The same exact "True" test, applied here to purchase returns.
                if (settingValue != null && settingValue.ToString() == "True")
                {
                    svr.IncludePurchaseReturn = true;
                }
                else
                {
                    svr.IncludePurchaseReturn = false;
                }

                // Upto is midnight at the start of the day after the chosen date. For example,
                // choosing the last day of a month gives the first day of the next month at 00:00.
                svr.Upto = todt.DateValue.AddDays(1);

                // Product, location, group and category selections go through
                // exCheckBoxParametters, while the batch selection uses the string variant, so
                // batches reach the builder in a different form from the other filters.
                svr.ItemsSelected = mProdsSel.exCheckBoxParametters();
                svr.LocationSel = mLocsSel.exCheckBoxParametters();
                svr.ProductGroupSel = mProdGrpSel.exCheckBoxParametters();
                svr.ProductCategorySel = mProdCatSel.exCheckBoxParametters();
                svr.ItemsBatchSelected = incBatches.exCheckBoxStringParametters();



                // Rows are built only after every property above is set, because
                // CreateReportDataWithBatch works from them. The list is bound before any report
                // parameter is assigned.
                List<CrystalStockValuationWithBatch> stockValuation = svr.CreateReportDataWithBatch(_dbh);
                crReport.SetDataSource(stockValuation);

            // HIDELOC is the inverse of the location-wise flag, so a report built without
            // locations hides its location section.
            if (_withLocationWise == false)
            {
                crReport.SetParameterValue("HIDELOC", true);
            }
            else
            {
                crReport.SetParameterValue("HIDELOC", false);
            }

            // Only the ZeroUnit valuation type hides the G1 section; every other type shows it.
            if (_valuationType == eStockValuatiionType.ZeroUnit)
            {
                crReport.SetParameterValue("HIDEG1", true);
            }
            else
            {
                crReport.SetParameterValue("HIDEG1", false);
            }
            // This batch report always shows the batch date, under a fixed column label.
            crReport.SetParameterValue("BatchDTLbl", "Batch Dt.");
            crReport.SetParameterValue("SHOWBATCHDATE", true);
            crReport.SetParameterValue("DefaultLoc", _settings.DefaultLocationName);
            // The subtitle uses the picked date, not Upto, so it shows the chosen day rather than
            // the following day used as the data bound.
            var strPrName = "AS ON " + todt.DateValue.ToString("dd/MM/yyyy");
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading, strPrName);

        }
    }
}
