/*
 * Supplies the menu for the HSN purchase-sale comparison. The base gets the menu name
 * "GSTPurchaseSaleMenu", and LoadMenuBtnOptions maps one label ID to a selection view.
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
    internal class GSTPurchaseSaleBtnHandler : ReportButtonHandler
    {
        public GSTPurchaseSaleBtnHandler(eMainReportType mainreporttype, ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company)
            : base(mainreporttype, service, company, exOptionDisplay, dbh, "GSTPurchaseSaleMenu")
        {
        }

        /// <summary>
        /// Only "gstPurchaseSale" is handled. It selects GSTHSNPurchaseSale, and
        /// CrystalReportCreator returns the compare layout for that type without reading any
        /// options.
        /// </summary>
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
          
            switch (sLabelID)
            {
                case "gstPurchaseSale":
                    base.IniitializeUserSelectionView(eReportType.GSTHSNPurchaseSale, "HSN Purchase-Sale Compare Report", " HSN Purchase-Sale Compare Report"); break;

            }
        }


    }
}
