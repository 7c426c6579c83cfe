/*
 * Links the batch valuation menu (key "StockWithBatchValuationMenu", main type Stock) to report
 * types. LoadMenuBtnOptions handles product, group, category and barcode valuation, plus
 * location-wise product, group and category, and opens the user selection view with a title pair
 * for each.
 */
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;


namespace WELMERIO.Report.StockReports.Services
{
    #region StockBatchValuationReport Button
    class StockBatchValuationReportBtnHandler : ReportButtonHandler
    {
        public StockBatchValuationReportBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings company)
            : base(eMainReportType.Stock, service, company, exOptionDisplay, dbh, "StockWithBatchValuationMenu")
        { 
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // Unmatched IDs do nothing. In some cases the two title strings are not identical: the
            // barcode case has a trailing space in the first title, and two location cases omit
            // the final "Wise" from the second.
            switch (sLabelID)
            {
                case "SBatchValProduct":
                    this.IniitializeUserSelectionView(eReportType.StockBatchValuationOne, "Stock Valuation ^1 Wise", "Stock Valuation ^1 Wise");
                    break;
                case "SBatchValProductGroup":
                    this.IniitializeUserSelectionView(eReportType.StockBatchValuationPG, "Stock Valuation ^7 Wise", "Stock Valuation ^7 Wise");
                    break;
                case "SBatchValProductCategory":
                    this.IniitializeUserSelectionView(eReportType.StockBatchValuationPC, "Stock Valuation ^8 Wise", "Stock Valuation ^8 Wise");
                    break;
                // This label ID also appears in the average-rate handler, where it opens
                // AVGRateBarcode. Here it opens StockBatchValuationBarcode.
                case "SVProductBarcode":
                    this.IniitializeUserSelectionView(eReportType.StockBatchValuationBarcode, "Stock Valuation Barcode Wise " ,"Stock Valuation Barcode Wise");
                    break;

                // Only product, group and category have location-wise forms, all mapping to the
                // LocStockBatchValuation types. There is no location-wise barcode case.
                case "SBatchValLocProduct":
                    this.IniitializeUserSelectionView(eReportType.LocStockBatchValuationOne, "Stock Valuation Location Wise ^1 Wise", "Stock Valuation Location Wise ^1");
                    break;
                case "SBatchValLocProductGroup":
                    this.IniitializeUserSelectionView(eReportType.LocStockBatchValuationPG, "Stock Valuation Location Wise ^7 Wise", "Stock Valuation Location Wise ^7 Wise");
                    break;
                case "SBatchValLocProductCategory":
                    this.IniitializeUserSelectionView(eReportType.LocStockBatchValuationPC, "Stock Valuation Location Wise ^8 Wise", "Stock Valuation Location Wise ^8");
                    break;
            }
        }
    }
    #endregion
}
