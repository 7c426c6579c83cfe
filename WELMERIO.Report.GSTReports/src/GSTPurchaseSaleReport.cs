/*
 * Sets up the HSN purchase-sale comparison report. The base gets a new ReportService, and
 * Setparametters builds a GSTPurchaseSaleBtnHandler, adds its buttons to the viewer's left panel,
 * then loads saved preferences.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.GSTReports.Services;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.DBHelper;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.GSTReports

{
    public class GSTPurchaseSaleReport : ReportingServiceBase
    {
        public GSTPurchaseSaleReport()
            : base(new WELMERIO.Report.GSTReports.Services.ReportService())
        {

        }

        protected override void Setparametters(DBH dbh)
        {
            // The handler offers one entry, gstPurchaseSale. CrystalReportCreator returns the
            // layout for that entry without reading any options.
            ReportHosterBtnHandlerBase BtnCreator = new GSTPurchaseSaleBtnHandler(eMainReportType.PurchasexReturnBill_SaleReturn, this.RptViewerWindow.ReportCtrlHostingBase, this.RptService,dbh,base.CompanyInfo);
            BtnCreator.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            BtnCreator.LoadSavedUserPreference();
        }

        

       
    }
}
