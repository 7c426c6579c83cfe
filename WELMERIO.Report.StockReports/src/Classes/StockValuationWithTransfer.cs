/*
 * Fills a stock valuation Crystal report and picks one of two data builders according to the
 * valuation method the user selects. SetParametters reads the selection controls by name, maps the
 * method letter to a price type and reads company options from the Settings table through one
 * reused command. A FIFO choice goes to StockFifoBased.StockUsingFifo, and every other method goes
 * to StockValuationReport.CreateReportData. Each branch applies the settings with its own rules
 * for returns, production and opening balance. Both branches bind their rows as the data source,
 * then the shared display parameters and common header are set, including a flag that shows item
 * groups only for FIFO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

namespace WELMERIO.Report.StockReports.Classes
{
    /// <summary>
    /// State is fixed at construction: the database helper used for both settings and data, the
    /// valuation type that decides whether the G1 section is hidden, and whether the report is
    /// location-wise.
    /// </summary>
    class StockValuationWithTransfer : StockReportparamSetterBase
    {
        private DBH _dbh;
        private eStockValuatiionType _valuationType;
        private bool _withLocationWise;
        public StockValuationWithTransfer(DBH dbh, ICompanySettings settingsInfo, eStockValuatiionType valuationType, bool withLoc) :
            base(eMainReportType.StockReportRGbm, settingsInfo)
        {
            _dbh = dbh;
            _valuationType = valuationType;
            _withLocationWise = withLoc;
        }

        /// <summary>
        /// Controls are fetched by name and cast directly. ValMethod, the four selection checkboxes
        /// and AsOn are used without a null check, so the hoster must provide them. chkOnlyOpening
        /// and wOpeningRateChk are checked for null first.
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
            var wOpenRateChk = (ExCheckBox)hoster.GetUserCtrlFromName("wOpeningRateChk");
            if (wOpenRateChk != null)
            {
                bool includeOpRate = wOpenRateChk.SelectedValue == "Checked";
            }

            eStockValuationPriceType valMethod;
            // Matching is case-insensitive through ToLower. This version also accepts "f" for
            // Fifo, so "F" gives Fifo, while an unknown letter such as "x" falls back to Average.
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
            else if (mValMet.Value.ToLower() == "f")
                valMethod = eStockValuationPriceType.Fifo;
            else
                valMethod = eStockValuationPriceType.Average;

            bool priceIsMarketPrice = false;
            SqlCommand dCmd = new SqlCommand();
            string dbQuery = "";
            // One command on the helper's connection is reused for all Settings lookups in both
            // branches; only CommandText changes before each ExecuteScalar.
            dCmd= new SqlCommand(dbQuery, _dbh.GetConnection());
            dbQuery = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_METHOD'";
            dCmd.CommandText = dbQuery;
            object settingValue = dCmd.ExecuteScalar();
            // A missing row (null) or a NULL value (DBNull, empty text) leaves market pricing off.
            // Only the exact text "Market Price" turns it on.
            if (settingValue != null && settingValue.ToString() == "Market Price")
            {
                priceIsMarketPrice = true;
            }
            else
            {
                priceIsMarketPrice = false;
            }

            // Every method except Fifo takes this branch, including unknown letters that fell back
            // to Average.
            if (valMethod != eStockValuationPriceType.Fifo)
            {
                // The market-price flag goes in through the constructor. The tax, return,
                // production, date and selection options are set as properties and must all be in
                // place before CreateReportData runs.
                StockValuationReport svr = new StockValuationReport(_valuationType, valMethod, priceIsMarketPrice, _withLocationWise, _settings);
                dbQuery = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_BEFORE_TAX'";
                dCmd.CommandText = dbQuery;
                settingValue = dCmd.ExecuteScalar();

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

                // Here the include-return setting covers purchase returns only, and sale returns
                // are set off unconditionally. The FIFO branch instead switches both from the same
                // setting.
                if (settingValue != null && settingValue.ToString() == "True")
                {
                    svr.IncludePurchaseReturn = true;
                }
                else
                {
                    svr.IncludePurchaseReturn = false;
                }
                svr.IncludeSaleReturn = false;
                dbQuery = "select vValue from Settings where vKey='STOCK_VALUATION_INCLUDE_PRODUCTION'";
                dCmd.CommandText = dbQuery;
                settingValue = dCmd.ExecuteScalar();
                // Production uses a three-way test: exact "True" turns it on, exact "False" turns
                // it off, and anything else, such as a missing key, a NULL value or "false",
                // leaves it on. Production is therefore included by default.
                if (settingValue != null && settingValue.ToString() == "True")
                {
                    svr.IncludeProduction = true;
                }
                else if (settingValue != null && settingValue.ToString() == "False")
                {
                    svr.IncludeProduction = false;
                }
                else
                {
                    svr.IncludeProduction = true;
                }
                // Upto is the start of the day after the picked date. A date on the last day of a
                // month gives midnight on the first of the next month.
                svr.Upto = todt.DateValue.AddDays(1);

                svr.ItemsSelected = mProdsSel.exCheckBoxParametters();
                svr.LocationSel = mLocsSel.exCheckBoxParametters();
                svr.ProductGroupSel = mProdGrpSel.exCheckBoxParametters();
                svr.ProductCategorySel = mProdCatSel.exCheckBoxParametters();

                // This control is read only in the non-FIFO branch. If it is missing or unchecked,
                // the full valuation is produced.
                var chkOnlyOpening = (ExCheckBox)hoster.GetUserCtrlFromName("chkOnlyOpening");
                if (chkOnlyOpening != null && chkOnlyOpening.SelectedValue == "Checked")
                {
                    svr.OnlyOpeningBalance = true;
                }
                else
                {
                    svr.OnlyOpeningBalance = false;
                }



                // The builder returns a list of CrystalStockValuation rows, the same row type the
                // FIFO branch produces, so both branches bind to the same report layout.
                List<CrystalStockValuation> stockValuation = svr.CreateReportData(_dbh);
                crReport.SetDataSource(stockValuation);
            }
            else if (valMethod == eStockValuationPriceType.Fifo)
            {
                // Gets the same constructor arguments as the other builder; valMethod is always
                // Fifo at this point.
                StockFifoBased svr = new StockFifoBased(_valuationType, valMethod, priceIsMarketPrice, _withLocationWise, _settings);
                dbQuery = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_BEFORE_TAX'";
                dCmd.CommandText = dbQuery;
                settingValue = dCmd.ExecuteScalar();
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
                // One setting switches purchase and sale returns together: "True" includes both,
                // and any other value excludes both.
                if (settingValue != null && settingValue.ToString() == "True")
                {
                    svr.IncludePurchaseReturn = true;
                    svr.IncludeSaleReturn = true;
                }
                else
                {
                    svr.IncludePurchaseReturn = false;
                    svr.IncludeSaleReturn = false;
                }
                dbQuery = "select vValue from Settings where vKey='STOCK_VALUATION_INCLUDE_PRODUCTION'";
                dCmd.CommandText = dbQuery;
                settingValue = dCmd.ExecuteScalar();
                // Same default-on rule for production as in the other branch: only exact "False"
                // turns it off.
                if (settingValue != null && settingValue.ToString() == "True")
                {
                    svr.IncludeProduction = true;
                }
                else if (settingValue != null && settingValue.ToString() == "False")
                {
                    svr.IncludeProduction = false;
                }
                else
                {
                    svr.IncludeProduction = true;
                }
                svr.Upto = todt.DateValue.AddDays(1);
                svr.ItemsSelected = mProdsSel.exCheckBoxParametters();
                svr.LocationSel = mLocsSel.exCheckBoxParametters();
                svr.ProductGroupSel = mProdGrpSel.exCheckBoxParametters();
                svr.ProductCategorySel = mProdCatSel.exCheckBoxParametters();
                // FIFO output is always the full valuation, not opening balance only, whatever
                // chkOnlyOpening holds.
                svr.OnlyOpeningBalance = false;
                // The FIFO builder yields an IEnumerable rather than a list, and it is passed to
                // SetDataSource as returned.
                IEnumerable<CrystalStockValuation> stockValuation = svr.StockUsingFifo(_dbh);
                crReport.SetDataSource(stockValuation);
            }

            // HIDELOC is the inverse of the location-wise flag.
            if (_withLocationWise == false)
            {
                crReport.SetParameterValue("HIDELOC", true);
            }
            else
            {
                crReport.SetParameterValue("HIDELOC", false);
            }

            // Only the ZeroUnit valuation type hides the G1 section.
            if (_valuationType == eStockValuatiionType.ZeroUnit)
            {
                crReport.SetParameterValue("HIDEG1", true);
            }
            else
            {
                crReport.SetParameterValue("HIDEG1", false);
            }
            // SHOWITEMGR depends on the method alone, so item groups appear only for FIFO
            // valuation.
            if (valMethod == eStockValuationPriceType.Fifo)
            {
                crReport.SetParameterValue("SHOWITEMGR", true);
            }
            else
            {
                crReport.SetParameterValue("SHOWITEMGR", false);
            }
            crReport.SetParameterValue("DefaultLoc", _settings.DefaultLocationName);
            var strPrName = "AS ON " + todt.DateValue.ToString("dd/MM/yyyy");
            // This overload also receives the price type, along with the heading and the AS ON
            // text. That text uses the picked date rather than the day-after Upto.
            SetReportCommonBasicInfo(crReport, valMethod, reportPresenter.ReportHeading, strPrName);

        }
    }
}
