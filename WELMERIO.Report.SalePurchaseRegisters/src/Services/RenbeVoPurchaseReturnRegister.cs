/*
 * Purchase return register: it passes a ReportService created with true to ReportingServiceBase.
 * Setparametters builds a DailyRegistersBtnHandler for PurchaseReturn, so its full titles start
 * with "Purchase Return Bill". The handler's buttons go into the left panel, and then the saved
 * user preference is loaded.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;


namespace WELMERIO.Report.SalePurchaseRegisters.Services
{
    public class RenbeVoPurchaseReturnRegister : ReportingServiceBase
    {
        public RenbeVoPurchaseReturnRegister()
            : base(new ReportService(true))
        { }

        /// <summary>
        /// Uses the viewer's hosting control both as the option display and as the source of the
        /// left panel for the buttons.
        /// </summary>
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase oDailyRegistersBtnHandler
                = new DailyRegistersBtnHandler(eMainReportType.PurchaseReturn
                    ,"RegisterMenu"
                    ,base.RptViewerWindow.ReportCtrlHostingBase
                    ,base.RptService
                    ,dbh
                    ,base.CompanyInfo);

            oDailyRegistersBtnHandler.AddButtonsToLeftLayout(
                base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Called after the buttons are added, matching the order used by the purchase and sale
            // registers.
            oDailyRegistersBtnHandler.LoadSavedUserPreference();
        }
    }
}
