/*
 * Links the batch expiry menu (key "StockEXPMenu", main type Stock) to its reports.
 * LoadMenuBtnOptions maps the two known label IDs to StockBatchExpiryPG or StockBatchExpiryOne and
 * opens the selection view, using "Stock Batch Expiry" as both titles.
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
    #region StockExpiryReport Button
    class StockBatchExpiryReportBtnHandler : ReportButtonHandler
    {
        public StockBatchExpiryReportBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings company)
            : base(eMainReportType.Stock, service, company, exOptionDisplay, dbh, "StockEXPMenu")
        { 
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // The match is an exact, case-sensitive string comparison, and any other ID does
            // nothing. Here "Product" opens StockBatchExpiryOne, while the ledger handler maps the
            // same ID to eReportType.Product.
            switch (sLabelID)
            {
                case "ProductGroup":
                    this.IniitializeUserSelectionView(eReportType.StockBatchExpiryPG, "Stock Batch Expiry", "Stock Batch Expiry");
                    break;
                case "Product":
                    this.IniitializeUserSelectionView(eReportType.StockBatchExpiryOne, "Stock Batch Expiry", "Stock Batch Expiry");
                    break;
            }
        }
    }
    #endregion
}
