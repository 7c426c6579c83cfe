/*
 * Sets up the sale exchange GST register. The base gets a new ReportService, and Setparametters
 * builds a GSTRExchangeRegisterBtnHandler for SaleBill, adds its buttons to the viewer's left
 * panel, then loads saved preferences.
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
    public class GSTSaleExchangeRegister : ReportingServiceBase
    {
        public GSTSaleExchangeRegister()
            : base(new WELMERIO.Report.GSTReports.Services.ReportService())
        {

        }

        protected override void Setparametters(DBH dbh)
        {
            // SaleBill is the only main type this handler turns into a title prefix, so titles
            // read, for example, "Sale Bill GST Register".
            ReportHosterBtnHandlerBase BtnCreator = new GSTRExchangeRegisterBtnHandler(eMainReportType.SaleBill, this.RptViewerWindow.ReportCtrlHostingBase, this.RptService,dbh,base.CompanyInfo);
            BtnCreator.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            BtnCreator.LoadSavedUserPreference();
        }
    }
}
