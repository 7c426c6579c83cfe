/*
 * Sets up the sale bill GST register. The base gets a new ReportService, and Setparametters builds
 * a GSTRegisterBtnHandler for SaleBill, adds its buttons to the viewer's left panel, then loads
 * saved preferences.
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
    public class GSTSaleRegister : ReportingServiceBase
    {
        public GSTSaleRegister()
            : base(new WELMERIO.Report.GSTReports.Services.ReportService())
        {

        }

        protected override void Setparametters(DBH dbh)
        {
            // SaleBill prefixes every title, for example "Sale Bill Party GST Register" for
            // gstParty.
            ReportHosterBtnHandlerBase BtnCreator = new GSTRegisterBtnHandler(eMainReportType.SaleBill, this.RptViewerWindow.ReportCtrlHostingBase, this.RptService,dbh,base.CompanyInfo);
            BtnCreator.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            BtnCreator.LoadSavedUserPreference();
        }

        

       
    }
}
