/*
 * Fills a Crystal stock valuation report as on a chosen date, always at the average rate, using
 * bill-wise breakup data. SetParametters reads the as-on date and the product, location, group and
 * category selections from the hoster. It then looks up four Settings keys through one reused
 * SqlCommand on the DBH connection and uses them to configure a StockValuationReport. Every
 * builder property is set before CreateWithBillBreakUP runs and its list is bound as the data
 * source. Only after that are the display parameters and the common header written to the report.
 */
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

namespace WELMERIO.Report.StockReports.Classes.StockValuation
{
    /// <summary>
    /// Average-rate valuation whose data comes from the bill-wise breakup builder; the user cannot
    /// choose another method here.
    /// </summary>
    class StockWithTranferShowAVGRateCal : StockReportparamSetterBase
    {
        /// <summary>
        /// Supplies the connection for the Settings lookups and is also passed to the data builder.
        /// </summary>
        private DBH _dbh;
        private eStockValuatiionType _valuationType;
        private bool _withLocationWise;
        public StockWithTranferShowAVGRateCal(DBH dbh, ICompanySettings settingsInfo, eStockValuatiionType valuationType, bool withLoc) :
            base(eMainReportType.StockReportRGbm, settingsInfo)
        {
            _dbh = dbh;
            _valuationType = valuationType;
            _withLocationWise = withLoc;
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // The as-on date feeds both the day-after cutoff and the printed heading.
            ExDateCtrl todt = (ExDateCtrl)hoster.GetUserCtrlFromName("AsOn");
            ExCheckBox mProdsSel = (ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
            ExCheckBox mProdCatSel = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            ExCheckBox mProdGrpSel = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExCheckBox mLocsSel = (ExCheckBox)hoster.GetUserCtrlFromName("LocationChk");
            ExCheckBox incPurchaseReturn = (ExCheckBox)hoster.GetUserCtrlFromName("incPurchaseReturn");
            ExCheckBox incSaleReturn = (ExCheckBox)hoster.GetUserCtrlFromName("incSaleReturn");

            eStockValuationPriceType valMethod;            
                // The method is fixed to Average, so no valuation-method control is read.
                valMethod = eStockValuationPriceType.Average;
       
            bool priceIsMarketPrice = false;
            SqlCommand dCmd = new SqlCommand();
            string dbQuery = "";
            // The command starts with empty text and gets each real query by swapping CommandText
            // before ExecuteScalar, so all four lookups share one command and the DBH connection.
            dCmd = new SqlCommand(dbQuery, _dbh.GetConnection());
            dbQuery = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_METHOD'";
            dCmd.CommandText = dbQuery;
            object settingValue = dCmd.ExecuteScalar();
            // Market pricing is on only for the exact setting text "Market Price"; a missing row
            // leaves it off.
            if (settingValue != null && settingValue.ToString() == "Market Price")
            {
                priceIsMarketPrice = true;
            }
            else
            {
                priceIsMarketPrice = false;
            }

                // The builder takes the fixed Average method, the market-price flag and the
                // location-wise flag at construction; the remaining options are set as properties
                // before the data is built.
                StockValuationReport svr = new StockValuationReport(_valuationType, valMethod, priceIsMarketPrice, _withLocationWise, _settings);

                dbQuery = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_BEFORE_TAX'";
                dCmd.CommandText = dbQuery;
                settingValue = dCmd.ExecuteScalar();

                // Only the exact text "True" turns on before-tax valuation; a missing row or any
                // other spelling, such as "true", leaves it false.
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

                // As with the before-tax key, a null result or any text other than "True" excludes
                // purchase returns.
                if (settingValue != null && settingValue.ToString() == "True")
                {
                    svr.IncludePurchaseReturn = true;
                }
                else
                {
                    svr.IncludePurchaseReturn = false;
                }
                // Sale returns are always left out here; only purchase returns follow the
                // include-return setting.
                svr.IncludeSaleReturn = false;
                dbQuery = "select vValue from Settings where vKey='STOCK_VALUATION_INCLUDE_PRODUCTION'";
                dCmd.CommandText = dbQuery;
                settingValue = dCmd.ExecuteScalar();
                // Production is included unless the setting is exactly "False"; a missing key
                // counts as included.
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
                // One day is added so the whole as-on day falls before the cutoff.
                svr.Upto = todt.DateValue.AddDays(1);

                // Each selection checkbox is turned into the builder's filter value by
                // exCheckBoxParametters; the batch filter used elsewhere is not set here.
                svr.ItemsSelected = mProdsSel.exCheckBoxParametters();
                svr.LocationSel = mLocsSel.exCheckBoxParametters();
                svr.ProductGroupSel = mProdGrpSel.exCheckBoxParametters();
                svr.ProductCategorySel = mProdCatSel.exCheckBoxParametters();


                // CreateWithBillBreakUP is used instead of CreateReportData; the opening-only flag
                // is never set on this path.
                List<CrystalStockValuation> stockValuation = svr.CreateWithBillBreakUP (_dbh);
                crReport.SetDataSource(stockValuation);
         

            // HIDELOC is the inverse of the location-wise flag, e.g. withLoc false gives HIDELOC
            // true and the location column is hidden.
            if (_withLocationWise == false)
            {
                crReport.SetParameterValue("HIDELOC", true);
            }
            else
            {
                crReport.SetParameterValue("HIDELOC", false);
            }

            // HIDEG1 hides the G1 grouping only for the ZeroUnit valuation type.
            if (_valuationType == eStockValuatiionType.ZeroUnit)
            {
                crReport.SetParameterValue("HIDEG1", true);
            }
            else
            {
                crReport.SetParameterValue("HIDEG1", false);
            }
            // DefaultLoc comes from company settings, not from the location selection.
            crReport.SetParameterValue("DefaultLoc", _settings.DefaultLocationName);
            // The heading shows the chosen day rather than the cutoff: as on 31/03/2024 prints "AS
            // ON 31/03/2024" while Upto is 01/04/2024.
            var strPrName = "AS ON " + todt.DateValue.ToString("dd/MM/yyyy");
            // This overload is given no valuation method, unlike the call that passes valMethod
            // for the selectable-method report.
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading, strPrName);

        }
    }
}
