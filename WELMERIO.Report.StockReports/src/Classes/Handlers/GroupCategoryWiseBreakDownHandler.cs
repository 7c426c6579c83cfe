/*
 * Loads a stock breakdown by product group or category into a Crystal report. SetParametters first
 * runs the base class's setup. It then reads the date, group, category, zero and summary controls
 * and builds a GroupCategoryBreakDown in detail or summary mode. That object gets the date range
 * and the selected ids, and its processed data is bound as the report's data source. Finally the
 * "tag" checkbox decides whether the group or the category section is shown, and showItems follows
 * the detail choice. GetItemCondition turns a checkbox selection into an id array, or null.
 */
using System;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes.Handlers
{
    class GroupCategoryWiseBreakDownHandler :StockReportparamSetterBase
    {
        private DBH _dbh;
        public GroupCategoryWiseBreakDownHandler(DBH dbh, ICompanySettings settingsInfo) : base(eMainReportType.STOCK, settingsInfo)
        {
            _dbh = dbh;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport,
            ReportCtrls.ExCtrls.ReportPresenter reportPresenter, ReportCtrls.SelectionHoster hoster)
        {
            // The base setup runs before anything else here, so the parameters set below override
            // any of the same name it may have set.
            base.SetParametters(crReport, reportPresenter, hoster);
            ExDateCtrl From = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl Upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            ExCheckBox ProductGroupChk = (ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ExCheckBox ProductCategoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            // True only when SupZero reads exactly "Checked"; it goes to the breakdown as its
            // third constructor argument.
            bool bIncZero = ((ExCheckBox)hoster.GetUserCtrlFromName("SupZero")).SelectedValue=="Checked";
            ExMultipleChoiceBox cmb = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
            ExCheckBox groupCategory = (ExCheckBox)hoster.GetUserCtrlFromName("tag");

            GroupCategoryBreakDown grpCategoryBrkdown;

            // A lower-cased "d" builds the breakdown with true (detail); anything else builds it
            // with false.
            if (cmb.Value.ToString().ToLower() == "d")
            {
                grpCategoryBrkdown = new GroupCategoryBreakDown(_dbh, true, bIncZero);
            }
            else
            {
                grpCategoryBrkdown = new GroupCategoryBreakDown(_dbh, false, bIncZero);
            }

            grpCategoryBrkdown.Fromdate = From.DateValue;
            // One day is added, so choosing the last day of a month passes the first of the next
            // month as UptoDate.
            grpCategoryBrkdown.UptoDate = Upto.DateValue.AddDays(1);
            grpCategoryBrkdown.SelectedProductGroup = GetItemCondition(ProductGroupChk);
            grpCategoryBrkdown.SelectedProductCategory = GetItemCondition(ProductCategoryChk);
            var result = grpCategoryBrkdown.GetProcessedData();
            crReport.SetDataSource(result);
          

            // Both branches set hideGroup and hideCategory the same way; only showItems differs.
            // With tag checked, the group is shown and the category hidden, otherwise the reverse.
            if (cmb.Value.ToString().ToLower() == "d")
            {                
                crReport.SetParameterValue("showItems", true);

                if (groupCategory.SelectedValue == "Checked")
                {
                    crReport.SetParameterValue("hideGroup", false);
                    crReport.SetParameterValue("hideCategory", true);
                }
                else
                {
                    crReport.SetParameterValue("hideGroup", true);
                    crReport.SetParameterValue("hideCategory", false);
                }
            }
            else
            {
             
                crReport.SetParameterValue("showItems", false);

                if (groupCategory.SelectedValue == "Checked")
                {
                    crReport.SetParameterValue("hideGroup", false);
                    crReport.SetParameterValue("hideCategory", true);
                }
                else
                {
                    crReport.SetParameterValue("hideGroup", true);
                    crReport.SetParameterValue("hideCategory", false);
                }
            }


        }

        /// <summary>
        /// Returns null when the box reads "Checked". Otherwise it returns the first column of
        /// every row in the selection table as an int: rows holding 3 and 7 give [3, 7], and an
        /// empty table gives an empty array rather than null. A value Convert.ToInt32 cannot
        /// convert throws.
        /// </summary>
        private int[]  GetItemCondition(ExCheckBox ctrl)
        {
            if (ctrl.SelectedValue == "Checked") return null;

            System.Collections.Generic.List<int> l = new System.Collections.Generic.List<int>();

            foreach (System.Data.DataRow dr in ctrl.SelectionGui.SelectionTable.Rows)
            {
                l.Add(Convert.ToInt32(dr[0]));
            }

            return l.ToArray ();
        }
    }
}
