/*
 * Maps each label ID of the "StockValuationMenu" definition to a stock valuation report type and
 * two titles, which each case hands to IniitializeUserSelectionView. The constructor only forwards
 * the report family, the menu name and its dependencies to ReportButtonHandler. All the behaviour
 * lives in the LoadMenuBtnOptions switch.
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
    #region StockValuationReport Button
    /// <summary>
    /// Handles the "StockValuationMenu" buttons for valuation by product, group, category, barcode
    /// and location.
    /// </summary>
    class StockValuationReportBtnHandler : ReportButtonHandler
    {
        /// <summary>
        /// Passes eMainReportType.Stock and the "StockValuationMenu" name to the base.
        /// StockAvgRateBtnHandler passes the same menu name, so both handlers work from one set of
        /// label IDs.
        /// </summary>
        public StockValuationReportBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings company)
            : base(eMainReportType.Stock, service, company, exOptionDisplay, dbh, "StockValuationMenu")
        { 
        }

        /// <summary>
        /// The same label IDs are reused by StockAvgRateBtnHandler on this menu, so renaming one
        /// here affects both.
        /// </summary>
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // A label ID with no matching case falls through and opens nothing, so a new menu
            // entry needs its own case here.
            switch (sLabelID)
            {
                case "SValProduct":
                    this.IniitializeUserSelectionView(eReportType.ValuationOne, "Stock Valuation ^1 Wise", "Stock Valuation ^1 Wise");
                    break;
                case "SVProductGroup":
                    // Group and category titles carry "^7" and "^8" where the product title
                    // carries "^1". Each token is passed through unchanged.
                    this.IniitializeUserSelectionView(eReportType.ValuationPG, "Stock Valuation ^7 Wise", "Stock Valuation ^7 Wise");
                    break;
                case "SVProductCategory":
                    this.IniitializeUserSelectionView(eReportType.ValuationPC, "Stock Valuation ^8 Wise", "Stock Valuation ^8 Wise");
                    break;
                // This class does not override AddButtonsToLayout, so it removes no batch entry
                // itself. This case uses Stock_ValuationWithTransferBatchParam, whereas the
                // average-rate handler uses Stock_ValuationWithBatchParam.
                case "SVProductBatchMRP":
                    this.IniitializeUserSelectionView(eReportType.Stock_ValuationWithTransferBatchParam, "Stock Valuation ^1 Wise MRP Batch", "Stock Valuation ^1 Wise MRP Batch");
                    break;
                case "SVProductBarcode":
                    // The first title ends with a trailing space; both strings are passed as
                    // written.
                    this.IniitializeUserSelectionView(eReportType.ValuationBarcode, "Stock Valuation Barcode Wise " ,"Stock Valuation Barcode Wise");
                    break;

                // Location-wise cases; the second title sometimes drops the final "Wise".
                case "SValLocProduct":
                    this.IniitializeUserSelectionView(eReportType.LocValuationOne, "Stock Valuation Location Wise ^1 Wise", "Stock Valuation Location Wise ^1");
                    break;
                case "SVLocProductGroup":
                    this.IniitializeUserSelectionView(eReportType.LocValuationPG, "Stock Valuation Location Wise ^7 Wise", "Stock Valuation Location Wise ^7 Wise");
                    break;
                case "SVLocProductCategory":
                    this.IniitializeUserSelectionView(eReportType.LocValuationPC, "Stock Valuation Location Wise ^8 Wise", "Stock Valuation Location Wise ^8");
                    break;
            }
        }
    }
    #endregion
}
