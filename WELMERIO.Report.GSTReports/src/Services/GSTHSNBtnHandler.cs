/*
 * Supplies the menu for the HSN report. The base gets the menu name "HSNMenu", and
 * LoadMenuBtnOptions maps the single label ID "gstHSNTaxRate" to a GSTHSN selection view.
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
    internal class GSTHSNBtnHandler : ReportButtonHandler
    {
        public GSTHSNBtnHandler(eMainReportType mainreporttype, ExReportOptionsDisplay exOptionDisplay, IReportService service, DBH dbh, ICompanySettings company)
            : base(mainreporttype, service, company, exOptionDisplay, dbh, "HSNMenu")
        {
        }

        /// <summary>
        /// Other label IDs are ignored. The main bill type is not read here, so the handled case's
        /// title is " GST HSN Report", keeping its leading space.
        /// </summary>
        protected override void LoadMenuBtnOptions(string sLabelID)
        {
          
            switch (sLabelID)
            {
                case "gstHSNTaxRate":
                    base.IniitializeUserSelectionView(eReportType.GSTHSN, "GST HSN Report", " GST HSN Report"); break;

            }
        }


    }
}
