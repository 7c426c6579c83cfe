/*
 * Sets up the HSN tax-rate report. The constructor gives the base a new ReportService, and
 * Setparametters builds a GSTHSNBtnHandler, adds its buttons to the viewer's left panel, then
 * loads the user's saved preferences.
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
    public class GSTHSNReport : ReportingServiceBase
    {

        public GSTHSNReport()
            : base(new WELMERIO.Report.GSTReports.Services.ReportService())
        {

        }

        protected override void Setparametters(DBH dbh)
        {
            // GSTHSNBtnHandler's menu code does not read this main type, and its only entry is
            // gstHSNTaxRate.
            ReportHosterBtnHandlerBase BtnCreator = new GSTHSNBtnHandler(eMainReportType.PurchasexReturnBill_SaleReturn, this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, base.CompanyInfo);
            BtnCreator.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            BtnCreator.LoadSavedUserPreference();
        }



    }
}
