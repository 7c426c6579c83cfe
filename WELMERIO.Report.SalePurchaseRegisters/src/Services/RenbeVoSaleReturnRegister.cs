/*
 * Sale return register: it passes a ReportService created with true to ReportingServiceBase.
 * Setparametters builds a DailyRegistersBtnHandler for SaleReturn, so its full titles start with
 * "Sale Return Bill". The handler's menu buttons go into the left panel of the viewer's hosting
 * control.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;


namespace WELMERIO.Report.SalePurchaseRegisters.Services
{
    public class RenbeVoSaleReturnRegister : ReportingServiceBase
    {
        public RenbeVoSaleReturnRegister()
            : base(new ReportService(true))
        { }

        /// <summary>
        /// Only adds the menu buttons; no saved user preference is loaded in this method.
        /// </summary>
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase oDailyRegistersBtnHandler
                = new DailyRegistersBtnHandler(eMainReportType.SaleReturn
                    ,"RegisterMenu"
                    , base.RptViewerWindow.ReportCtrlHostingBase
                    ,base.RptService
                    ,dbh
                    ,base.CompanyInfo);
           
            oDailyRegistersBtnHandler.AddButtonsToLeftLayout(
                base.RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
        }
    }
}
