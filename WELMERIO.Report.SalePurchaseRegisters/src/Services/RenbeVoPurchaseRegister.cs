/*
 * Purchase register entry point: it passes a ReportService created with false to
 * ReportingServiceBase. Setparametters builds a DailyRegistersBtnHandler for PURCHASE, so its full
 * titles start with "Purchase Bill". The handler's menu buttons go into the viewer's left panel,
 * and then the saved user preference is loaded.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.SalePurchaseRegisters.Services
{
    public class RenbeVoPurchaseRegister : ReportingServiceBase
    {
        public RenbeVoPurchaseRegister()
            : base(new ReportService(false))
        { }

        /// <summary>
        /// Runs with the database handle given by the base class. RptViewerWindow, RptService and
        /// CompanyInfo are read from the base at that point.
        /// </summary>
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase oDailyRegistersBtnHandler
                = new DailyRegistersBtnHandler(eMainReportType.PURCHASE 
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
