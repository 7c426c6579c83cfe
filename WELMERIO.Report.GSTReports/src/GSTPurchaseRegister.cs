/*
 * Sets up the purchase bill GST register. The base gets a new ReportService, and Setparametters
 * builds a GSTRegisterBtnHandler for PurchaseBill, adds its buttons to the viewer's left panel,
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
    public class GSTPurchaseRegister : ReportingServiceBase
    {
        public GSTPurchaseRegister()
            : base(new WELMERIO.Report.GSTReports.Services.ReportService())
        {

        }

        protected override void Setparametters(DBH dbh)
        {
            // PurchaseBill prefixes every register title, for example "Purchase Bill HSN Register"
            // for gstHSNDateDocNo.
            ReportHosterBtnHandlerBase BtnCreator = new GSTRegisterBtnHandler(eMainReportType.PurchaseBill, this.RptViewerWindow.ReportCtrlHostingBase, this.RptService,dbh,base.CompanyInfo);
            BtnCreator.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            BtnCreator.LoadSavedUserPreference();
        }

        

       
    }
}
