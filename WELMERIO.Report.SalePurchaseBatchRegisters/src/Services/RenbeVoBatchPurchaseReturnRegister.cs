/*
 * Builds the purchase return batch register: the base gets a report service created with true, and
 * Setparametters, given a database handle, wires a daily-register button handler for
 * PurchaseReturn into the viewer's left panel, then loads saved user preferences.
 */
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.SalePurchaseBatchRegisters.Services
{
    /// <summary>
    /// Purchase return register; this service is created with true, so the include-returns controls
    /// are removed.
    /// </summary>
    public class RenbeVoBatchPurchaseReturnRegister : ReportingServiceBase
    {
        public RenbeVoBatchPurchaseReturnRegister()
            : base(new ReportService(true))
        {

        }
        protected override void Setparametters(DBH dbh)
        {
            // Only the PurchaseReturn argument sets this apart from the sale return register.
            ReportHosterBtnHandlerBase registerBtnHandler = new DailyRegistersBtnHandler(eMainReportType.PurchaseReturn, "BatchRegisterMenu",
                    RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo);
            registerBtnHandler.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Runs after the buttons are placed, so they exist when preferences load.
            registerBtnHandler.LoadSavedUserPreference();
        }
    }
}
