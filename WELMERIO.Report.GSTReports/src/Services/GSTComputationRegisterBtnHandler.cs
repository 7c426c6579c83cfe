/*
 * Builds the option menu for GST computation reports. The constructor gives the base the menu name
 * "GSTComputationRegisterMenu". LoadMenuBtnOptions turns a chosen label ID into a GSTComputation
 * selection view whose title starts with the main bill type.
 */
using WELMERIO.Report.GSTReports.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.DBHelper;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.GSTReports.Services

{
    internal class GSTComputationRegisterBtnHandler : ReportButtonHandler
    {
        public GSTComputationRegisterBtnHandler(eMainReportType mainreporttype, ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company)
            : base(mainreporttype, service, company, exOptionDisplay, dbh, "GSTComputationRegisterMenu")
        {
        }

        /// <summary>
        /// Only the label ID "GSTComputation" is handled, and any other ID does nothing.
        /// </summary>
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // For main types outside the four bill types this stays empty, so the title becomes "
            // GST Computation" with a leading space.
            string sType = "";

            if (_xMainReportType == eMainReportType.SaleBill)
            {
                sType = "Sale Bill";
            }
            else if (_xMainReportType == eMainReportType.PurchaseBill)
            {
                sType = "Purchase Bill";
            }
            else if (_xMainReportType == eMainReportType.SaleReturnBill)
            {
                sType = "Sale Return Bill";
            }
            else if (_xMainReportType == eMainReportType.PurchaseReturnBill)
            {
                sType = "Purchase Return Bill";
            }
            switch (sLabelID)
            {
                case "GSTComputation":
                    // For example, with PurchaseBill the last argument becomes "Purchase Bill GST
                    // Computation", while the middle argument is fixed.
                    base.IniitializeUserSelectionView(eReportType.GSTComputation, "GST Computation Report", sType + " GST Computation"); break;

            }
        }


    }
}
