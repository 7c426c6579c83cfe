/*
 * Sale register entry point: it passes a ReportService created with false to ReportingServiceBase.
 * Setparametters builds a DailyRegistersBtnHandler for SALE, so its full titles start with "Sale
 * Bill". The handler's buttons go into the left panel, and then the saved user preference is
 * loaded.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;


namespace WELMERIO.Report.SalePurchaseRegisters.Services
{
    public class RenbeVoSaleRegister : ReportingServiceBase
    {
        public RenbeVoSaleRegister() 
            :base(new ReportService(false))
        { }

        /// <summary>
        /// The handler is held only as a local, so after this method returns it is reachable only
        /// through what the base classes keep of it.
        /// </summary>
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase oDailyRegistersBtnHandler
                = new DailyRegistersBtnHandler(eMainReportType.SALE
                     , "RegisterMenu"
                     , base.RptViewerWindow.ReportCtrlHostingBase
                     , base.RptService
                     , dbh
                     , base.CompanyInfo);
                     
            oDailyRegistersBtnHandler.AddButtonsToLeftLayout(
                base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
             // Called after the buttons are added to the left panel, so the preference is loaded
             // once the menu exists.
             oDailyRegistersBtnHandler.LoadSavedUserPreference();
        }
    }
}
