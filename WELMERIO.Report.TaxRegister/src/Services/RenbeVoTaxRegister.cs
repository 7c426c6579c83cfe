/*
 * Defines the sale and purchase tax register reporting services and the handler that turns menu
 * label IDs into report types. When a service's parameters are set, it builds a
 * TaxRegisterReportBtnHandler for its main report type and adds the handler's buttons to the
 * viewer's left panel. It then loads the saved user preferences. The handler picks the menu title
 * from the main report type and opens the selection view for the report type that matches the
 * clicked label. Sale and purchase use the same Purchase-named report types and differ only in the
 * title passed along.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Report.TaxRegister.Services
{
    public class RenbeVoPurchaseTaxRegister : ReportingServiceBase
    {
        public RenbeVoPurchaseTaxRegister()
            : base(new ReportService())
        {
        }
        /// <summary>
        /// Receives the database handle and passes it to the handler. Buttons are placed in the
        /// left flow panel before the saved preferences are loaded.
        /// </summary>
        protected override void Setparametters(DBH dbh)
        {
            ReportHosterBtnHandlerBase btnHost = new TaxRegisterReportBtnHandler(eMainReportType.PurchaseReport, RptViewerWindow.ReportCtrlHostingBase, RptService, CompanyInfo, dbh);
            btnHost.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            btnHost.LoadSavedUserPreference();
        }

    }

    public class RenbeVoSaleTaxRegister : ReportingServiceBase
    {

        public RenbeVoSaleTaxRegister()
            : base(new ReportService())
        {

        }
        protected override void Setparametters(DBH dbh)
        {

            // Same sequence as the purchase service, except the handler is given SaleReport, which
            // later selects the "Sale Tax Register" title.
            ReportHosterBtnHandlerBase btnHost = new TaxRegisterReportBtnHandler(eMainReportType.SaleReport, RptViewerWindow.ReportCtrlHostingBase, RptService, CompanyInfo, dbh);
            btnHost.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
            btnHost.LoadSavedUserPreference();

        }



    }

    class TaxRegisterReportBtnHandler : ReportButtonHandler
    {
        public TaxRegisterReportBtnHandler(eMainReportType mainReportType, ExReportOptionsDisplay exOptionDisplay,
                                          IReportService service, ICompanySettings company,
                                          DBH dbh)

            : base(mainReportType, service, company, exOptionDisplay, dbh, "TaxRegisterMenu")
        {
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            string menu = "";
            // Any main report type other than SaleReport gets the purchase title.
            if (_xMainReportType == eMainReportType.SaleReport)
            {
                menu = "Sale Tax Register";
            }
            else
            {
                menu = "Purchase Tax Register";
            }
            // A label ID that matches no case leaves the view unchanged.
            switch (sLabelID)
            {

                case ("taxRegisterDatewise"):

                    // The menu title is passed twice, in both title arguments of the selection
                    // view.
                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterDatewise, menu, menu); break;

                case ("taxRegisterDocNo"):

                    // The label "taxRegisterDocNo" maps to PurchaseTaxRegisterProduct. The label
                    // "taxRegisterProduct" maps to the detailed product type instead, so label
                    // names and report types do not line up one to one.
                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterProduct, menu, menu); break;

                case ("taxRegisterProduct"):

                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterProductDetailed, menu, menu); break;

                case ("taxRegisterProductGroup"):

                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterProductGroup, menu, menu); break;

                case ("taxRegisterTaxType"):

                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterTaxType, menu, menu); break;

                case ("taxRegisterProductCategory"):

                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterProductCategory, menu, menu); break;

                case ("taxRegisterDateProduct"):

                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterDateProduct, menu, menu); break;

                case ("taxRegisterDateProductGroup"):

                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterDateProductGroup, menu, menu); break;

                case ("taxRegisterDateProductCategory"):

                    IniitializeUserSelectionView(eReportType.PurchaseTaxRegisterDateProductCategory, menu, menu); break;


            }
        }
    }
}
