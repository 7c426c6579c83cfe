/*
 * Prepares the product-group batch expiry Crystal report by passing it parameters and a filter
 * string instead of a data source built in code. SetParametters reads the unit check box and the
 * end date and fixes the grouping and hide flags. It joins the user's item, category, group and
 * batch selections into one ItemCondition string. It also writes the company, period, heading and
 * version text straight into named text objects of the report definition.
 */
using System;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.DBHelper.Classes.Stock;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.OleDb;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.DBHelper.Classes;

namespace WELMERIO.Report.StockReports.Classes.Batch
{
    public class StockProductGroupBatchExpiry : StockReportparamSetterBase
    {
        bool _forGroup;
        WELMERIO.Shared.SQLClient.DBH _dbh;
        public StockProductGroupBatchExpiry(WELMERIO.Shared.SQLClient.DBH dbh, ICompanySettings companyInformation, bool forGroup)
            : base(eMainReportType.Product, companyInformation)
        {
            _forGroup = forGroup;
            // No data source is set in this class; the report is driven by the parameters below.
            IsCustomObjReportWithCrystal = false;
            _dbh = dbh;
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExCheckBox mUnitWise = (ExCheckBox)hoster.GetUserCtrlFromName("unitChk");
            ExDateCtrl To = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            
            string includeCondition = string.Empty;
            String fromDate;


            crReport.SetParameterValue("hideLocation", true);
            // Date1 is the day after the chosen end date, written as yyyy/MM/dd with the invariant
            // culture so the text does not change with the machine's regional settings.
            crReport.SetParameterValue("Date1", To.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
            crReport.SetParameterValue("GTYPE", "PG");
            crReport.SetParameterValue("hideCategory", true);
            crReport.SetParameterValue("hideGroup", false);
            // A checked unit box sends UTYPE "PU"; any other value sends "SU".
            if (mUnitWise.SelectedValue == "Checked")
                crReport.SetParameterValue("UTYPE", "PU");
            else
                crReport.SetParameterValue("UTYPE", "SU");

            // These conditions are sent empty and WITHLOC as 0, so only ItemCondition carries the
            // user's filters.
            crReport.SetParameterValue("SuppressCondition", "");
            crReport.SetParameterValue("GroupCondition", "");
            crReport.SetParameterValue("BatchCondition", "");
            crReport.SetParameterValue("LocationConditionStr", "");
            crReport.SetParameterValue("WITHLOC", 0);
            // The condition texts are appended in turn: items, then categories, then groups, then
            // batches matched on vBatchName. No separator is added between them here.
            includeCondition = StockReportUserSelectionSupport.GetItemCondition(hoster);
            includeCondition += StockReportUserSelectionSupport.GetItemCategoryCondition(hoster);
            includeCondition += StockReportUserSelectionSupport.GetItemGroupCondition(hoster);
            includeCondition += UserSelectionSupport.GetSimpleStringSelectionCondition(hoster, "ProductBatchChk", "vBatchName");
            crReport.SetParameterValue("DefaultLocationName", _settings.DefaultLocationName);
            crReport.SetParameterValue("ItemCondition", includeCondition);
            // The heading shows the chosen end date itself as dd/MM/yyyy, while Date1 above
            // carries the following day.
            fromDate = " AS ON " + To.DateValue.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtCompanyName"]).Text = _settings.CompanyName;
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtFromToDate"]).Text = fromDate;
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtReportHeading"]).Text = reportPresenter.ReportHeading.ToUpper();
            ((TextObject)crReport.ReportDefinition.ReportObjects["txtApplication"]).Text = _settings.WELMERIOVersion;
        }
    }
}
