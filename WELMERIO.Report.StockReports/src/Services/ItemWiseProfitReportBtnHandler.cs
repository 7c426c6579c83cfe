/*
 * Wires up the item-wise profit menu for the stock report family under the menu name
 * "ItemWiseProfitMenu". When a menu label is chosen, LoadMenuBtnOptions maps it to one of three
 * profit-analysis report types and asks the base class to set up the user selection view with that
 * type and a title.
 */
using WELMERIO.Report.ReportingBase.Classes;
using System.Windows.Forms;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Services
{
    internal class ItemWiseProfitReportBtnHandler : ReportButtonHandler
    {
        public ItemWiseProfitReportBtnHandler(ExReportOptionsDisplay exOptionDisplay,
            IReportService service,DBH dbh,ICompanySettings company
            ) : base(eMainReportType.StockReport, service, company, exOptionDisplay, dbh, "ItemWiseProfitMenu")
        { }

        
        /// <summary>
        /// Only the three listed label IDs act, and any other ID does nothing. The ^1, ^7 and ^8
        /// markers in the titles go to the base class unchanged.
        /// </summary>
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            switch (sLabelID)
            {
                case ("SVPProfitablityProductP"):
                    base.IniitializeUserSelectionView(eReportType.StockProfitAnylisisProductPur, "Stock Profit ^1 Wise", "Stock Profit ^1 Wise");
                    break;
                case ("SVPProfitablityProductPG"):
                    base.IniitializeUserSelectionView(eReportType.StockProfitAnylisisProductGroupPur, "Stock Profit ^7 Wise Stock", "Stock Profit ^7 Wise Stock");
                    break;
                case ("SVPProfitablityProductPC"):
                    base.IniitializeUserSelectionView(eReportType.StockProfitAnylisisProductCategoryPur, "Stock Profit ^8 Wise Stock", "Stock Profit ^8 Wise Stock");
                    break;
            }
        }

    }
}
