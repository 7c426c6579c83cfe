/*
 * Builds stock profit analysis data with transfers and binds it to a Crystal report. The report
 * type given to the constructor is mapped to a valuation type, and the ValMethod letter to a price
 * type. Three valuation settings are then read from the Settings table through one SqlCommand on
 * the DBH connection. These feed a StockProfitAnalysisWithTranferReport, which also receives the
 * date and selection filters; its CreateReportData result becomes the data source. HIDELOC follows
 * the constructor's location flag, HIDEG1 follows the valuation type, and SetReportCommonBasicInfo
 * writes the common heading and date line.
 */
using System;
using WELMERIO.Report.DBHelper.Classes.StockValuation;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes.StockProfit
{
    internal class StockProfitAnalysisWithTransfer : StockReportparamSetterBase
    {
        private DBH _dbh;
        private WELMERIO.Report.ReportingBase.Classes.eReportType _valuationType;
        /// <summary>
        /// Set by the constructor's withLoc argument; its only use is to decide the HIDELOC
        /// parameter.
        /// </summary>
        private bool _withLocationWise;

        public StockProfitAnalysisWithTransfer(DBH dbh, ICompanySettings settingsInfo, eReportType valuationType,
        bool withLoc) : base(eMainReportType.STOCK, settingsInfo)
        {
            _dbh = dbh;
            _valuationType = valuationType;
            _withLocationWise = withLoc;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport,
        ReportCtrls.ExCtrls.ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            ExMultipleChoiceBox cmb = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("ValMethod");
            ExCheckBox ProductChk = (ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
            ExCheckBox CategoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            ExCheckBox GroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExCheckBox LocationChk = (ExCheckBox)hoster.GetUserCtrlFromName("LocationChk");
            ExCheckBox incSaleReturn = (ExCheckBox)hoster.GetUserCtrlFromName("incSaleReturn");
            ExCheckBox incPurchaseReturn = (ExCheckBox)hoster.GetUserCtrlFromName("incPurchaseReturn");
            ExDateCtrl From = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl Upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            // Read as a plain object and tested for null, so a screen without this control does
            // not fail here.
            object wOpeningRateChk = hoster.GetUserCtrlFromName("wOpeningRateChk");
            if (wOpeningRateChk != null)
            {
                bool bWithOP = ((ExCheckBox)wOpeningRateChk).SelectedValue == "Checked";
            }
            eStockValuationPriceType priceType;
            eStockValuatiionType eValType;

            // Only the three listed report types are recognised; any other type falls back to
            // FIFO.
            if (_valuationType == eReportType.StockProfitAnalysisFIFOWiseWithTransfer)
            {
                eValType = eStockValuatiionType.FIFO;
            }
            else if (_valuationType == eReportType.StockProfitAnalysisRevFIFOWiseWithTransfer)
            {
                eValType = eStockValuatiionType.RevFIFO;
            }
            else if (_valuationType == eReportType.StockProfitAnalysisFIFOWiseWithTransferBatchWise)
            {
                eValType = eStockValuatiionType.BatchWise;
            }
            else
            {
                eValType = eStockValuatiionType.FIFO;
            }

            // The letter is compared lower-cased: a gives Avg, m MaxPSPP, s Sale, p Purchase and t
            // LastPurchaseDate, and any other value falls back to Avg.
            if (cmb.Value.ToLower() == "a")
            {
                priceType = eStockValuationPriceType.Avg;
            }
            else if (cmb.Value.ToLower() == "m")
            {
                priceType = eStockValuationPriceType.MaxPSPP;
            }
            else if (cmb.Value.ToLower() == "s")
            {
                priceType = eStockValuationPriceType.Sale;
            }
            else if (cmb.Value.ToLower() == "p")
            {
                priceType = eStockValuationPriceType.Purchase;
            }
            else if (cmb.Value.ToLower() == "t")
            {
                priceType = eStockValuationPriceType.LastPurchaseDate;
            }
            else
            {
                priceType = eStockValuationPriceType.Avg;
            }

            bool mktrate = false;
            System.Data.DataTable dt = new System.Data.DataTable();
            string strSQL = "";
            // The command is created with empty text on the DBH connection; its text is replaced
            // before each ExecuteScalar, so the one command serves all three settings queries in
            // turn.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSQL, _dbh.GetConnection());
            // ' now set the rate type
            strSQL = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_METHOD'";
            cmd.CommandText = strSQL;
            // ExecuteScalar returns null when the key has no row, so a missing setting leaves
            // mktrate false; only the exact text "Market Price" turns it on.
            object settingValue = cmd.ExecuteScalar();
            if (settingValue != null && settingValue.ToString() == "Market Price")
            {
                mktrate = true;
            }
            else
            {
                mktrate = false;
            }

            WELMERIO.Report.DBHelper.Classes.StockProfitAnalysis.StockProfitAnalysisWithTranferReport report
                = new WELMERIO.Report.DBHelper.Classes.StockProfitAnalysis
                .StockProfitAnalysisWithTranferReport(
                            eValType, priceType, mktrate, false, _settings);

            // The comparison is case-sensitive, so only "True" enables valuation before tax;
            // "true" or a missing row leaves it off.
            strSQL = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_BEFORE_TAX'";
            cmd.CommandText = strSQL;
            settingValue = cmd.ExecuteScalar();
            if (settingValue != null && settingValue.ToString() == "True")
            {
                report.StockvaluationBeforeTax = true;
            }
            else
            {
                report.StockvaluationBeforeTax = false;
            }

            strSQL = "SELECT vValue FROM Settings WHERE vKey='STOCK_VALUATION_INCLUDE_RETURN'";
            cmd.CommandText = strSQL;
            settingValue = cmd.ExecuteScalar();
            // This setting drives only IncludePurchaseReturn; IncludeSaleReturn is fixed to false
            // on the next line whatever the settings hold.
            if (settingValue != null && settingValue.ToString() == "True")
                report.IncludePurchaseReturn = true;
            else
                report.IncludePurchaseReturn = false;
            report.IncludeSaleReturn = false;

            report.From = From.DateValue;
            // One day is added, so choosing the last day of a month passes the first of the next
            // month as Upto.
            report.Upto = Upto.DateValue.AddDays(1);
            report.ItemsSelected = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(ProductChk);
            report.LocationSel = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(LocationChk);
            report.ProductGroupSel = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(GroupChk);
            report.ProductCategorySel = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(CategoryChk);
            // Called only after every filter and setting property above has been assigned on the
            // report object.
            System.Collections.Generic.List<CrystalStockValuation> l = report.CreateReportData(_dbh);
            crReport.SetDataSource(l);
            // HIDELOC is the inverse of the constructor's location flag.
            if (!_withLocationWise)
            {
                crReport.SetParameterValue("HIDELOC", true);
            }
            else
            {
                crReport.SetParameterValue("HIDELOC", false);
            }

            // HIDEG1 is true for FIFO, including the fallback case, and false for RevFIFO and
            // BatchWise.
            if (eValType == eStockValuatiionType.FIFO)
            {
                crReport.SetParameterValue("HIDEG1", true);
            }
            else
            {
                crReport.SetParameterValue("HIDEG1", false);
            }
            crReport.SetParameterValue("DefaultLoc", _settings.DefaultLocationName);
            // No culture is given here, so "/" in the format is replaced by the current culture's
            // date separator, unlike the invariant-culture dates in the other setters.
            string toStr = "AS ON " + Upto.DateValue.ToString("dd/MM/yyyy");
            this.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading, toStr);
        }
    }
}
