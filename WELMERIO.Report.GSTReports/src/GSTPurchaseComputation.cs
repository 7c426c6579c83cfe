/*
 * Sets up the purchase GST computation report. The base gets a new ReportService, and
 * Setparametters builds a GSTComputationRegisterBtnHandler for PurchaseBill, adds its buttons to
 * the viewer's left panel, then loads saved preferences.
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
    public class GSTPurchaseComputation : ReportingServiceBase
    {
        public GSTPurchaseComputation()
            : base(new WELMERIO.Report.GSTReports.Services.ReportService())
        {

        }

        protected override void Setparametters(DBH dbh)
        {
            // PurchaseBill gives the title "Purchase Bill GST Computation" and selects the
            // purchase computation layouts in CrystalReportCreator.
            ReportHosterBtnHandlerBase BtnCreator = new GSTComputationRegisterBtnHandler(eMainReportType.PurchaseBill, this.RptViewerWindow.ReportCtrlHostingBase, this.RptService, dbh, base.CompanyInfo);
            BtnCreator.AddButtonsToLeftLayout(this.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            BtnCreator.LoadSavedUserPreference();
        }

        

       
    }
}
