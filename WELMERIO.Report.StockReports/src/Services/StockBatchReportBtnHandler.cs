/*
 * Links the batch stock menu (key "StockBatchMenu", main type Stock) to report types.
 * LoadMenuBtnOptions handles six label IDs in two groups of three: product, product group and
 * product category, once in general GRStockBatch form and once location-wise. Each case opens the
 * user selection view with identical first and second title strings.
 */
using System.Windows.Forms;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;


namespace WELMERIO.Report.StockReports.Services
{
    #region StockBatchReport  Button
    class StockBatchReportBtnHandler : ReportButtonHandler
    {
        public StockBatchReportBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh,WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings company)
            : base(eMainReportType.Stock, service,company, exOptionDisplay, dbh, "StockBatchMenu")
        { 
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // The labels are matched exactly, so any unlisted ID leaves the view untouched. The
            // ^1, ^7 and ^8 tokens in the titles are passed through as written and match the
            // product, group and category cases respectively.
            switch (sLabelID)
            {
                case "ProductBatch":
                    this.IniitializeUserSelectionView(eReportType.GRStockBatch, "^1 Batch Wise Stock", "^1 Batch Wise Stock");
                    break;
                case "BProductGroup":
                    this.IniitializeUserSelectionView(eReportType.GRStockBatchPG, "^7 Batch Wise Stock", "^7 Batch Wise Stock");
                    break;
                case "BProductCategory":
                    this.IniitializeUserSelectionView(eReportType.GRStockBatchPC, "^8 Batch Wise Stock", "^8 Batch Wise Stock");
                    break;

                // The "Lo" prefix marks the location-wise variants, which map to the
                // LocWiseProductBatch types instead of the GRStockBatch types.
                case "LoProductBatch":
                    this.IniitializeUserSelectionView(eReportType.LocWiseProductBatch, "Location Wise ^1 Batch Stock", "Location Wise ^1 Batch Stock");
                    break;
                case "LoBProductGroup":
                    this.IniitializeUserSelectionView(eReportType.LocWiseProductBatchPG, "Location Wise ^7 Batch Stock", "Location Wise ^7 Batch Stock");
                    break;
                case "LoBProductCategory":
                    this.IniitializeUserSelectionView(eReportType.LocWiseProductBatchPC, "Location Wise ^8 Batch Stock", "Location Wise ^8 Batch Stock");
                    break;
            }
        }
    }

    #endregion
}
