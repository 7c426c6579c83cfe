/*
 * Sets up a Crystal report that takes no data source from this code, showing batch stock as on one
 * date. Instead of binding rows, SetParametters passes the date, unit type and a product filter as
 * report parameters. The product filter is built as text from the hoster's selection helpers.
 * Several condition parameters are cleared to empty strings. The company name, date line, heading
 * and application text are then written straight into named text objects of the report layout.
 */
using System;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes.Batch
{
    public class StockProductBatchExpiry : StockReportparamSetterBase
    {
        private bool _forGroup;
        private DBH _dbh;

        public StockProductBatchExpiry(DBH dbh,  ICompanySettings companyInformation, bool forGroup) :
            base (eMainReportType.STOCK, companyInformation)
        {
            _forGroup = forGroup;
            // Set to false here, which distinguishes this report from the other setters that bind
            // a data source themselves.
            this.IsCustomObjReportWithCrystal = false;
            _dbh = dbh;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport,
            ReportCtrls.ExCtrls.ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            ExCheckBox utype = (ExCheckBox) hoster.GetUserCtrlFromName("unitChk");
            ExDateCtrl Upto = (ExDateCtrl) hoster.GetUserCtrlFromName("Upto");
            string SuppressZero = string.Empty;
            crReport.SetParameterValue("hideLocation", true);
            // Date1 is the day after Upto, written as yyyy/MM/dd with the invariant culture so the
            // separators stay slashes on any machine; for the last day of a month it rolls to the
            // first of the next month.
            crReport.SetParameterValue("Date1", Upto.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            crReport.SetParameterValue("GTYPE", "");
            crReport.SetParameterValue("hideCategory", true );
            crReport.SetParameterValue("hideGroup", true);
            // UTYPE is "PU" only when the unit box reads exactly "Checked", and "SU" otherwise.
            if (utype.SelectedValue == "Checked")
            {
                crReport.SetParameterValue("UTYPE", "PU");
            }
            else
            {
                crReport.SetParameterValue("UTYPE", "SU");
            }

            // These conditions get empty strings, and WITHLOC gets 0, so the report runs without
            // any location or suppression filter from this setter.
            crReport.SetParameterValue("SuppressCondition", "");
            crReport.SetParameterValue("GroupCondition", "");
            crReport.SetParameterValue("BatchCondition", "");
            crReport.SetParameterValue("LocationConditionStr", "");
            crReport.SetParameterValue("WITHLOC", 0);
            // The item, category, group and batch fragments are joined in that order with no
            // separator, so any connecting text has to come from the fragments themselves; the
            // batch fragment filters on vBatchName from the ProductBatchChk selection.
            string prdcond =  StockReportUserSelectionSupport.GetItemCondition(hoster);
            prdcond += StockReportUserSelectionSupport.GetItemCategoryCondition(hoster);
            prdcond += StockReportUserSelectionSupport.GetItemGroupCondition(hoster);
            prdcond += WELMERIO.Report.ReportCtrls.Classes.UserSelectionSupport.GetSimpleStringSelectionCondition(hoster, "ProductBatchChk", "vBatchName");
            crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);
            crReport.SetParameterValue("ItemCondition", prdcond);
            // The heading shows Upto itself, not the day-after value sent in Date1.
            string toStr = " AS ON " + Upto.DateValue.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtCompanyName"]).Text = _settings.CompanyName;
            ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtFromToDate"]).Text = toStr;
            ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtReportHeading"]).Text = reportPresenter.ReportHeading.ToUpper();
            ((CrystalDecisions.CrystalReports.Engine.TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }
    }
}
