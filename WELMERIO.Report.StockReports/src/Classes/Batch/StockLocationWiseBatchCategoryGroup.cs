/*
 * Fills a Crystal report with batch-wise stock rows filtered by date range, product, batch,
 * location, group and category taken from the selection screen. SetParametters reads the named
 * controls from the hoster and builds a StockBatchReport. The report type passed to it depends on
 * the forGroup flag given to the constructor. It copies the selections onto that object and asks
 * it for summary or detail rows, depending on the DSummary choice. Fixed visibility flags and the
 * default location name are then set, and SetBasicReportParametters from the base class runs last.
 */
using System;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.StockReports.Classes.Batch
{
    public class StockLocationWiseBatchCategoryGroup : StockReportparamSetterBase
    {
        private DBH _dbh;
        /// <summary>
        /// Set once in the constructor; it only chooses between the group and category variants of
        /// the StockProductWiseBatchWiseSummaryWithPrice report type.
        /// </summary>
        private bool _forGroup;


        public StockLocationWiseBatchCategoryGroup(DBH dbh, ICompanySettings companyInformation, bool forGroup)
            :
            base(eMainReportType.STOCK, companyInformation)
        {
            _forGroup = forGroup;
            _dbh = dbh;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport,
            ReportCtrls.ExCtrls.ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            ExCheckBox unitChk = (ExCheckBox)hoster.GetUserCtrlFromName("unitChk");
            ExMultipleChoiceBox cmb = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExCheckBox SuppressNullTransaction = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressNullTransaction");
            ExCheckBox ProductChk = (ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
            ExCheckBox ProductBatchChk = (ExCheckBox)hoster.GetUserCtrlFromName("ProductBatchChk");
            ExCheckBox CategoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            ExCheckBox GroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExDateCtrl From = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl Upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            ExCheckBox LocationChk = (ExCheckBox)hoster.GetUserCtrlFromName("LocationChk");
            ExCheckBox SuppressZero = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressZero");
            // Only the exact text "Checked" counts as ticked, so any other value, including a
            // different case, gives false; the result becomes the fourth StockBatchReport
            // constructor argument.
            bool isChecked = unitChk.SelectedValue == "Checked" ? true : false;
            StockBatchReport report = null;
            if (_forGroup)
            {
                report = new StockBatchReport(eReportType.StockProductWiseBatchWiseSummaryWithPriceGroup, _dbh, true, isChecked);
            }
            else
            {
                report = new StockBatchReport(eReportType.StockProductWiseBatchWiseSummaryWithPriceCategory, _dbh, true, isChecked);
            }
            report.From = From.DateValue;
            // One day is added to the chosen end date, so picking the last day of a month passes
            // the first day of the next month to the report.
            report.Upto = Upto.DateValue.AddDays(1);
            report.ItemsSelected = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(ProductChk);
            // Batches go through the string helper, while products, locations, groups and
            // categories use exCheckBoxParametters.
            report.ItemsBatchSelected = ReportCtrls.Classes.UtlityFunctions.exCheckBoxStringParametters(ProductBatchChk);
            report.LocationSel = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(LocationChk);
            report.ProductGroupSel = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(GroupChk);
            report.ProductCategorySel = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(CategoryChk);

            // Both suppress flags are set explicitly to true or false, so the report object never
            // keeps a value it had before this call.
            if (SuppressNullTransaction.SelectedValue == "Checked")
            {
                report.SupressNullTransaction = true;
            }
            else
            {
                report.SupressNullTransaction = false;
            }

            if (SuppressZero.SelectedValue == "Checked")
            {
                report.SuppressZeroBalance = true;
            }
            else
            {
                report.SuppressZeroBalance = false;
            }

            // The choice is lower-cased, so "S" and "s" both give the summary; any other value
            // gives the detail rows.
            if (cmb.Value.ToLower() == "s")
            {
                var batchReport = report.CreateStockbatchSummaryReport();
                crReport.SetDataSource(batchReport);
                
                // hideThirdQty is set only in the summary branch; the detail branch leaves it
                // untouched.
                crReport.SetParameterValue("hideThirdQty", true);
            }
            else
            {
                var batchReport = report.CreateStockbatchDetailsReport();
                crReport.SetDataSource(batchReport);
               
            }
            
            // These four parameters are set after the data source in both branches; hideCategory
            // is always true, and hideGroup1 and hideLocation are always false, whichever variant
            // _forGroup chose.
            crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);
            crReport.SetParameterValue("hideCategory",true);
            crReport.SetParameterValue("hideGroup1",false);
            crReport.SetParameterValue("hideLocation",false);
            // The base class's common parameters are applied last, after the data source and the
            // report-specific parameters.
            this.SetBasicReportParametters(crReport, reportPresenter, hoster);
        }
    }
}
