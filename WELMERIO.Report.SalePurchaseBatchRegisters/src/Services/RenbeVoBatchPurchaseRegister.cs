/*
 * Entry point for the purchase-bill batch register. It builds a non-return ReportService, and when
 * parameters are set it wires a DailyRegistersBtnHandler for PurchaseBill into the viewer's left
 * panel before restoring the user's saved preferences.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.Services
{
    public class RenbeVoBatchPurchaseRegister : ReportingServiceBase
    {
        /// <summary>
        /// Passing false means the service never strips return-only controls from its hosters.
        /// </summary>
        public RenbeVoBatchPurchaseRegister():base(new ReportService(false))
        {
           
        }
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase registerBtnHandler = new DailyRegistersBtnHandler(eMainReportType.PurchaseBill, "BatchRegisterMenu",
                    RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo);
            registerBtnHandler.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            registerBtnHandler.LoadSavedUserPreference();
        }
    }
}
