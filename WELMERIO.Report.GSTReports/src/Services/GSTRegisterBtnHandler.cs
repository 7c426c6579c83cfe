/*
 * Builds the menu for sale, purchase and return GST registers under the menu name
 * "GSTTaxRegisterMenu". The main bill type becomes a title prefix. LoadMenuBtnOptions maps each of
 * seven label IDs to a report type, a short label and a title, and label IDs outside those seven
 * do nothing.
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
    internal class GSTRegisterBtnHandler : ReportButtonHandler
    {
        public GSTRegisterBtnHandler(eMainReportType mainreporttype, ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company)
            : base(mainreporttype, service, company, exOptionDisplay, dbh, "GSTTaxRegisterMenu")
        {
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // For example, PurchaseReturnBill gives "Purchase Return Bill", so gstHSNDateDocNo is
            // titled "Purchase Return Bill HSN Register". A main type outside these four leaves
            // the prefix empty.
            string sType = "";

            if (_xMainReportType == eMainReportType.SaleBill)
            {
                sType = "Sale Bill";
            }else if (_xMainReportType == eMainReportType.PurchaseBill)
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
                // The report type chosen here decides the layout group in CrystalReportCreator.
                // GSTRateDocNo and GSTRateDateWise (gstParty) share the date-string bill layouts.
                case "gstRegisterDocNo":
                    base.IniitializeUserSelectionView(eReportType.GSTRateDocNo, "Doc No", sType + " GST Register"); break;
                case "gstRegisterProduct":
                    base.IniitializeUserSelectionView(eReportType.GSTProductRegister, "^1 Wise", sType + " ^1 Wise GST Register"); break;
                case "gstRegisterProductGroup":
                    base.IniitializeUserSelectionView(eReportType.GSTProductGroupRegister, "^7 Wise", sType + " ^7 Wise GST Register"); break;
                case "gstRegisterProductCategory":
                    base.IniitializeUserSelectionView(eReportType.GSTProductCategoryRegister, "^8 Wise", sType + " ^8 Wise GST Register"); break;
                case "gstParty":
                    base.IniitializeUserSelectionView(eReportType.GSTRateDateWise, "Date Wise Party Wise", sType + " Party GST Register"); break;
                case "gstHSNDateDocNo":
                    // Among this handler's IDs, only gstHSNDateDocNo has a summary layout
                    // different from its unchecked detail layout: HSN versus HSN details.
                    base.IniitializeUserSelectionView(eReportType.GSTDateHSNRegister, "Date Wise HSN", sType + " HSN Register"); break;
                case "gstPartyDatewise":
                    // gstPartyDatewise uses GSTRateDateWiseBilling, which CrystalReportCreator
                    // sends to the string-date layouts instead of the date-string ones.
                    base.IniitializeUserSelectionView(eReportType.GSTRateDateWiseBilling, "Party Wise HSN", sType + " HSN Register"); break;

            }
        }

    }
}
