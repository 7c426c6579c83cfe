/*
 * Builds the sale return batch register: the base gets a report service created with true, and
 * Setparametters, given a database handle, wires a daily-register button handler for SaleReturn
 * into the viewer's left panel, then loads saved user preferences.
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
    /// Sale return register; this service is created with true, so the include-returns controls are
    /// removed.
    /// </summary>
    public class RenbeVoBatchSaleReturnRegister : ReportingServiceBase
    {
        public RenbeVoBatchSaleReturnRegister()
            : base(new ReportService(true))
        {

        }
        protected override void Setparametters(DBH dbh)
        {
            // Only the SaleReturn argument sets this apart from the purchase return register.
            ReportHosterBtnHandlerBase registerBtnHandler = new DailyRegistersBtnHandler(eMainReportType.SaleReturn, "BatchRegisterMenu",
                    RptViewerWindow.ReportCtrlHostingBase, RptService, dbh, CompanyInfo);
            registerBtnHandler.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            // Runs after the buttons are placed, so they exist when preferences load.
            registerBtnHandler.LoadSavedUserPreference();
        }
    }
}
