/*
 * Wires up the negative stock analysis menu under the name "StockNegativeAnalysisMenu". The single
 * label "stockNegAnalysis" maps to StockNegativeAnalysis, for which CrystalReportCreator later
 * picks the plain or with-bill report from detChk.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Services
{
    internal class NegStockAnalysisReportButtonHandler : ReportButtonHandler
    {
        public NegStockAnalysisReportButtonHandler(ExReportOptionsDisplay exOptionDisplay,
            IReportService service,DBH dbh,ICompanySettings company
            ) : base(eMainReportType.StockReport, service, company, exOptionDisplay, dbh,
            "StockNegativeAnalysisMenu")
        { }

        
        /// <summary>
        /// Any label ID other than "stockNegAnalysis" is ignored.
        /// </summary>
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            switch (sLabelID)
            {
                case ("stockNegAnalysis"):
                    base.IniitializeUserSelectionView(eReportType.StockNegativeAnalysis, "Stock Negative ^1 Wise", "Stock Negative ^1 Wise");
                    break;
            }
        }

    }
}
