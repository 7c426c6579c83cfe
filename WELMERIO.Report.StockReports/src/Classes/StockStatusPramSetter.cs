/*
 * Fills the stock status report by reading the group and category checkbox selections, giving them
 * to a StockStatusReportBase with reorder-level use switched on, and setting the report's data
 * source to what compute returns for the stored database helper. The heading is then upper-cased
 * and set through SetReportCommonBasicInfo with an empty second text.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes
{
    /// <summary>
    /// Fills the stock status report: the balance of each stockable product in the chosen groups and
    /// categories against its reorder level.
    /// </summary>
    internal class StockStatusPramSetter : StockReportparamSetterBase
    {
        /// <summary>
        /// Held here because the base constructor receives only the report type and settings, and
        /// compute needs the helper.
        /// </summary>
        DBH _dbh;
        public StockStatusPramSetter(ICompanySettings settings, DBH dbh)
            : base(eMainReportType.Stock, settings)
        {
            _dbh = dbh;
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // These are direct casts, so a control of another type under either name throws
            // InvalidCastException.
            ExCheckBox chkGroup = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExCheckBox chkCategory = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");

            StockStatusReportBase status = new StockStatusReportBase();
            status.UseReorderLevel = true;
            status.SelectedProductGroup = UtlityFunctions.exCheckBoxParametters(chkGroup);
            status.SelectedProductCategory = UtlityFunctions.exCheckBoxParametters(chkCategory);
            // compute runs with the selections set just above, so they must be assigned before
            // this call.
            crReport.SetDataSource(status.compute(_dbh));

            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
        }
    }
}
