/*
 * Builds the menu for exchange GST registers under the menu name "GSTExchangeTaxRegisterMenu".
 * LoadMenuBtnOptions maps each of seven label IDs to a report type, a short label and a title. For
 * the same IDs it picks different report types than GSTRegisterBtnHandler does, so the layouts
 * chosen in CrystalReportCreator differ.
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
    internal class GSTRExchangeRegisterBtnHandler : ReportButtonHandler
    {
        public GSTRExchangeRegisterBtnHandler(eMainReportType mainreporttype, ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company)
            : base(mainreporttype, service, company, exOptionDisplay, dbh, "GSTExchangeTaxRegisterMenu")
        {
        }

        protected override void LoadMenuBtnOptions(string sLabelID)
        {
            // Only SaleBill sets a prefix. For any other main type the titles start with a space,
            // for example " GST Register".
            string sType = "";

            if (_xMainReportType == eMainReportType.SaleBill)
            {
                sType = "Sale Bill";
            }

            switch (sLabelID)
            {
                // CrystalReportCreator groups GSTExchangeTaxRegister with the product registers,
                // so doc-number output here uses the plain GST layouts rather than the bill
                // layouts.
                case "gstRegisterDocNo":
                    base.IniitializeUserSelectionView(eReportType.GSTExchangeTaxRegister, "Doc No", sType + " GST Register"); break;
                case "gstRegisterProduct":
                    base.IniitializeUserSelectionView(eReportType.GSTProductRegisterRemarks, "^1 Wise", sType + " ^1 Wise GST Register"); break;
                case "gstRegisterProductGroup":
                    base.IniitializeUserSelectionView(eReportType.GSTProductGroupRegisterRemarks, "^7 Wise", sType + " ^7 Wise GST Register"); break;
                case "gstRegisterProductCategory":
                    base.IniitializeUserSelectionView(eReportType.GSTProductCategoryRegisterRemarks, "^8 Wise", sType + " ^8 Wise GST Register"); break;
                case "gstParty":
                    // gstParty maps to GSTDatePartyRegister here. That type gets the plain GST
                    // layout, not the bill layout GSTRateDateWise gets.
                    base.IniitializeUserSelectionView(eReportType.GSTDatePartyRegister, "Date Wise Party Wise", sType + " Party GST Register"); break;
                case "gstHSNDateDocNo":
                    // GSTExchangeDateHSNRegister shares the HSN layouts of GSTDateHSNRegister,
                    // including the separate details layout for unchecked detail.
                    base.IniitializeUserSelectionView(eReportType.GSTExchangeDateHSNRegister, "Date Wise HSN", sType + " HSN Register"); break;
                case "gstPartyDatewise":
                    base.IniitializeUserSelectionView(eReportType.GSTPartyDateHSNRegister, "Party Wise HSN", sType + " HSN Register"); break;

            }
        }


    }
}
