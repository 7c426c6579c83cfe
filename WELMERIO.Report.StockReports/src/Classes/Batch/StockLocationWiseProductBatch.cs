/*
 * Reads the user's choices from the hoster's named controls, builds one product-wise batch summary
 * StockBatchReport from them, and fills the Crystal report with its data. The dates, product,
 * batch and location filters and the two suppress flags are copied onto the report object first.
 * The summary or detail choice only decides which Create method supplies the data source. The
 * visibility parameters and the location name come next, and the shared parameters are applied
 * last.
 */
using System;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes.Batch
{
    /// <summary>
    /// Fills the batch stock report by location, filtered only by product, batch and location.
    /// Group and category columns stay hidden.
    /// </summary>
    public class StockLocationWiseProductBatch : StockReportparamSetterBase
    {
        /// <summary>
        /// Database helper kept from construction and passed to each StockBatchReport that
        /// SetParametters builds.
        /// </summary>
        private DBH _dbh;


        public StockLocationWiseProductBatch(DBH dbh, ICompanySettings companyInformation)
            : base(eMainReportType.STOCK, companyInformation)
        {
            _dbh = dbh;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport,
            ReportCtrls.ExCtrls.ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            // The flag is cleared on every call, before the data is built.
            this.IsCustomObjReportWithCrystal = false;
            // Each control is looked up by name and cast straight to its type, so the hoster must
            // hold every listed name with a matching control type.
            ExCheckBox unitChk = (ExCheckBox)hoster.GetUserCtrlFromName("unitChk");
            ExMultipleChoiceBox cmb = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExCheckBox ProductChk = (ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
            ExCheckBox ProductBatchChk = (ExCheckBox)hoster.GetUserCtrlFromName("ProductBatchChk");
            ExCheckBox LocationChk = (ExCheckBox)hoster.GetUserCtrlFromName("LocationChk");
            ExCheckBox IFBChk = (ExCheckBox) hoster.GetUserCtrlFromName("IFBChk");
            ExCheckBox SuppressNullTransaction = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressNullTransaction");
            ExCheckBox ThirdQtyChk = (ExCheckBox)hoster.GetUserCtrlFromName("ThirdQtyChk");
            ExDateCtrl From = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl Upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            ExCheckBox SuppressZero = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressZero");
            // Only the exact text "Checked" gives true; "checked" or any other value gives false.
            bool isChecked = unitChk.SelectedValue == "Checked" ? true : false;
            // The report type stays the same in both modes; the DSummary choice later picks
            // between the summary and detail data.
            StockBatchReport report = new StockBatchReport(eReportType.StockProductWiseBatchWiseSummary, _dbh, true, isChecked);
            report.From = From.DateValue;
            // Adding one day makes the chosen end day inclusive.
            report.Upto = Upto.DateValue.AddDays(1);
            report.ItemsSelected = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(ProductChk);
            // Batch selections go through the string helper, while product and location selections
            // use the other helper.
            report.ItemsBatchSelected = ReportCtrls.Classes.UtlityFunctions.exCheckBoxStringParametters(ProductBatchChk);
            report.LocationSel = ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(LocationChk);
           
            // Both branches assign the flag, so it reflects the current box on every call.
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

            // "s" gives the summary data and hides the third quantity. Any other code gives the
            // detailed data.
            if (cmb.Value.ToLower() == "s")
            {
                // For example, "S" lower-cases to "s" and takes this branch, while "D" takes the
                // detail branch.
                var batchReport = report.CreateStockbatchSummaryReport();
                crReport.SetDataSource(batchReport);
                crReport.SetParameterValue("hideThirdQty", true);
            }
            else
            {
                // No value for hideThirdQty is set in this branch.
                var batchReport = report.CreateStockbatchDetailsReport();
                crReport.SetDataSource(batchReport);
             
            }
            crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);
            // These three values are the same in summary and detail mode: category and group are
            // hidden, and location is shown.
            crReport.SetParameterValue("hideCategory", true);
            crReport.SetParameterValue("hideGroup1", true);
            crReport.SetParameterValue("hideLocation", false);
            // The common report parameters are applied last, after all the report-specific ones.
            this.SetBasicReportParametters(crReport, reportPresenter, hoster);
        }
    }
}
