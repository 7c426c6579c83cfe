/*
 * Fills a Crystal report for batch-wise stock from a StockBatchReport object built in code, not
 * from report-side conditions. SetParametters reads the user's choices from named controls on the
 * SelectionHoster. It picks the group or non-group report type from the flag given to the
 * constructor. It then copies the dates, selections and suppression flags onto the
 * StockBatchReport and hands its summary or detail result to the report as the data source.
 * Display parameters are set after the data source, and SetBasicReportParametters runs last.
 */
using System;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.DBHelper.Classes.Stock;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.OleDb;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.StockReports.Classes.Batch
{
    public class StockProductBatchGroupCategory : StockReportparamSetterBase
    {
        /// <summary>
        /// Set at construction: true selects the group-summary report type in SetParametters, false
        /// the plain summary type.
        /// </summary>
        bool _forGroup;
        WELMERIO.Shared.SQLClient.DBH _dbh;
        public StockProductBatchGroupCategory(WELMERIO.Shared.SQLClient.DBH dbh, ICompanySettings companyInformation, bool forGroup)
            : base(eMainReportType.Product, companyInformation)
        {
            _forGroup = forGroup;
            // True marks this report as filled from a data source object built in code, unlike the
            // batch expiry setter, where it is false.
            IsCustomObjReportWithCrystal = true;
            _dbh = dbh;
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // Each lookup is cast straight to its control type, so a control of another type
            // throws InvalidCastException here, before any report work starts.
            ExCheckBox mUnitWise = (ExCheckBox)hoster.GetUserCtrlFromName("unitChk");
            ExMultipleChoiceBox mDSummary = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExCheckBox mSuppressNullTrans = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressNullTransaction");

            ExCheckBox mchkItem = (ExCheckBox)hoster.GetUserCtrlFromName("ProductChk");
            ExCheckBox mchkProductBatch = (ExCheckBox)hoster.GetUserCtrlFromName("ProductBatchChk");
            
            ExCheckBox mchkCategory = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            ExCheckBox mchkGroup = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExDateCtrl From = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl To = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            ExCheckBox mchkSuppressZero = (ExCheckBox)hoster.GetUserCtrlFromName("SuppressZero");

            String sumflag = string.Empty;
            string includeCondition = string.Empty;
            // This compares with "Checked", like the other check boxes here; the result is
            // passed to StockBatchReport as given.
            bool unitWise = (mUnitWise.SelectedValue == "Checked") ? true : false;
                WELMERIO.Report.DBHelper.Classes.Stock.StockBatchReport batchReport = null;
            // The flag changes only the report type; the third argument false and unitWise are
            // passed the same way in both branches.
            if (_forGroup)
            {
                
                batchReport = new StockBatchReport(eReportType.StockBatchBatchExpiryWithRackGroupSummaryDetailed, _dbh, false,unitWise);

            }
            else
            {
               batchReport = new StockBatchReport(eReportType.StockBatchBatchExpiryWithRackSummaryDetailed, _dbh, false,unitWise);
            }
            
                batchReport.From = From.DateValue;
                // The end date is moved one day forward, so a chosen end day reaches
                // StockBatchReport as the start of the following day.
                batchReport.Upto = To.DateValue.AddDays(1);
                // Products, groups and categories go through exCheckBoxParametters, while batches
                // use exCheckBoxStringParametters, the string form of the selection.
                batchReport.ItemsSelected = UtlityFunctions.exCheckBoxParametters(mchkItem);
                batchReport.ItemsBatchSelected = UtlityFunctions.exCheckBoxStringParametters(mchkProductBatch);
                batchReport.ProductGroupSel = UtlityFunctions.exCheckBoxParametters(mchkGroup);
                batchReport.ProductCategorySel = UtlityFunctions.exCheckBoxParametters(mchkCategory);
                if (mSuppressNullTrans.SelectedValue == "Checked")
                {
                    batchReport.SupressNullTransaction = true;
                }
                else
                {
                    batchReport.SupressNullTransaction = false;
                }
                if (mchkSuppressZero.SelectedValue == "Checked")
                {
                    batchReport.SuppressZeroBalance = true;
                }
                else
                {
                    batchReport.SuppressZeroBalance = false;
                }

                // Only "s", in any letter case, chooses the summary; any other value, including an
                // empty one, gives the detailed data.
                if (mDSummary.Value.ToLower() == "s")
                {
                    crReport.SetDataSource(batchReport.CreateStockbatchSummaryReport());
                    // hideThirdQty is set only in the summary branch; the detail branch leaves
                    // that parameter as the report defines it.
                    crReport.SetParameterValue("hideThirdQty", true);
                }
                else
                {
                    crReport.SetDataSource(batchReport.CreateStockbatchDetailsReport());
                }

                crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);
                crReport.SetParameterValue("hideCategory", true);
                crReport.SetParameterValue("hideGroup1", false);
                crReport.SetParameterValue("hideLocation", true);
            // Runs after all report-specific parameters, with the same report, presenter and
            // hoster.
            SetBasicReportParametters(crReport, reportPresenter, hoster);
        }
    }
}
