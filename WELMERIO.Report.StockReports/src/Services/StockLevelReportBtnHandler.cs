/*
 * Links the stock level menu (key "StockLevelMenu", main type Stock) to a single report.
 * LoadMenuBtnOptions opens the StockLevel selection view with the title "Stock Level Status".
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
    #region StockLevelReport Button
    class StockLevelReportBtnHandler : ReportButtonHandler
    {
        public StockLevelReportBtnHandler(ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings company)
            : base(eMainReportType.Stock, service, company, exOptionDisplay, dbh, "StockLevelMenu")
        { 
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // The == comparison is ordinal and case-sensitive, so only the exact ID
            // "stockLevelStatus" opens the report. Anything else is ignored.
            if (sLabelID == "stockLevelStatus")
                this.IniitializeUserSelectionView(eReportType.StockLevel, "Stock Level Status", "Stock Level Status");
        }
    }
    #endregion
}
