/*
 * Sets up the tax report menu in the report viewer. RenbeVoTaxReport builds on a new
 * ReportService. When Setparametters runs with a DBH, it creates a TaxReportsBtnHandler tied to
 * the viewer's hosting control, adds the handler's buttons to the left flow panel, and then loads
 * the saved user preference. TaxReportsBtnHandler passes "TaxMenu" to its base class and turns
 * each menu label ID into a tax report type and its display titles.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

using System.Windows.Forms;
namespace WELMERIO.Report.TaxReports.Services
{
    public class RenbeVoTaxReport : ReportingServiceBase
    {
        public RenbeVoTaxReport()
            : base(new ReportService())
        {

        }

        protected override void Setparametters(DBH dbh)
        {
            // The handler is built from the viewer's ReportCtrlHostingBase, the service and
            // company info held by this base class, and the given DBH.
            TaxReportsBtnHandler objTaxRptBase = new TaxReportsBtnHandler(eMainReportType.TaxReports, this.RptViewerWindow.ReportCtrlHostingBase
                , this.RptService, this.CompanyInfo, dbh);
            objTaxRptBase.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            objTaxRptBase.LoadSavedUserPreference();
        }
    }
    class TaxReportsBtnHandler : ReportButtonHandler
    {
        /// <summary>
        /// The base constructor gets the same arguments in a different order (service, company,
        /// then display) plus the fixed menu name "TaxMenu".
        /// </summary>
        public TaxReportsBtnHandler(eMainReportType mainReportType, ExReportOptionsDisplay exOptionDisplay, IReportService service, ICompanySettings company, DBH dbh)
            : base(mainReportType, service, company, exOptionDisplay, dbh, "TaxMenu")
        {
        }
        /// <summary>
        /// Matches the label ID exactly, since a C# string switch is case-sensitive, and passes the
        /// report type with two title strings to IniitializeUserSelectionView. An ID not listed
        /// here does nothing.
        /// </summary>
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            switch (sLabelID)
            {
                // The four tax summary cases differ only in report type and titles.
                case "saleTaxSummary":
                    IniitializeUserSelectionView(eReportType.SaleTax, "Sale Tax Summary", "Sale Tax Summary");
                    break;
                case "purchaseTaxSummary":
                    IniitializeUserSelectionView(eReportType.PurchaseTax, "Purchase Tax Summary", "Purchase Tax Summary");
                    break;
                case "saleReturnTaxSummary":
                    IniitializeUserSelectionView(eReportType.SalesReturnTax, "Sale Return Tax Sumamry", "Sale Return Tax Summary");
                    break;
                case "purchaseReturnTaxSummary":
                    IniitializeUserSelectionView(eReportType.PurchaseReturnTax, "Purchase Return Tax Summary", "Purchase Return Tax Summary");
                    break;
                case "TaxComputation":
                    IniitializeUserSelectionView(eReportType.TaxComputation, "Tax Computation", "Tax Computation");
                    break;
                case "AnnexurePART-I":
                    IniitializeUserSelectionView(eReportType.Annexure_PART_I, " Annexure PART-I", "Annexure PART-I");
                    break;
                case "AnnexurePART-II":
                    IniitializeUserSelectionView(eReportType.Annexure_PART_II, "Annexure PART-II", "Annexure PART-II ");
                    break;
                case "AnnexurePART-III":
                    IniitializeUserSelectionView(eReportType.Annexure_PART_III, "Annexure PART-III", "Annexure PART-III");
                    break;
                     

            }
            
        }





    }
}
