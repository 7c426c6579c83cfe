/*
 * Links the stock ledger menu (key "StockLedgerMenu", main type Stock) to report types.
 * LoadMenuBtnOptions maps six label IDs, product, group and category in general and location-wise
 * form, to an eReportType and opens the user selection view.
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
    #region StockLedger  Button
    class StockLedgerMenuBtnHandler : ReportButtonHandler
    {
        public StockLedgerMenuBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh,WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings company)
            : base(eMainReportType.Stock, service, company,exOptionDisplay, dbh, "StockLedgerMenu")
        { 
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // The ID is compared exactly, so "product_group" would not match "Product_Group".
            // Unknown IDs open nothing.
            switch (sLabelID)
            {
                case "Product":
                    this.IniitializeUserSelectionView(eReportType.Product, "^1 Wise Stock", "^1 Wise Stock");
                    break;
                case "Product_Group":
                    this.IniitializeUserSelectionView(eReportType.PG, "^7 Wise Stock", "^7 Wise Stock");
                    break;
                case "Product_Category":
                    this.IniitializeUserSelectionView(eReportType.PC, "^8 Wise Stock", "^8 Wise Stock");
                    break;
                // The location-wise product case uses eReportType.locRwise, and the first title
                // string ends with a space that the second does not have.
                case "LocationWiseProduct":
                    this.IniitializeUserSelectionView(eReportType.locRwise, "Location Wise ^1 Stock ", "Location Wise ^1 Stock");
                    break;
                case "LocationPG":
                    this.IniitializeUserSelectionView(eReportType.LocPG, "Location Wise ^7 Stock", "Location Wise ^7 Stock");
                    break;
                case "LocationPC":
                    this.IniitializeUserSelectionView(eReportType.LocPC, "Location Wise ^8 Stock", "Location Wise ^8 Stock");
                    break;
            }
        }
    }
    #endregion
}
