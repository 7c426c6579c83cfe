using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;

namespace WELMERIO.Report.StockReports.Classes
{
    /// <summary>
    /// The stock reports' item, category, group and location filters as SQL fragments on the Items
    /// table (alias IT); each starts with " AND ", or is empty when "all" is ticked, so the
    /// fragments can be joined one after another.
    /// </summary>
    internal static class StockReportUserSelectionSupport
    {
        public static string GetItemCondition(SelectionHoster hoster)
        {
            return UserSelectionSupport.GetSimpleSelectionCondition(hoster, "ProductChk", "IT.iItemCode");
        }

        public static string GetItemCategoryCondition(SelectionHoster hoster)
        {
            return UserSelectionSupport.GetSimpleSelectionCondition(hoster, "CategoryChk", "IT.iSGroupCode");
        }

        public static string GetItemGroupCondition(SelectionHoster hoster)
        {
            return UserSelectionSupport.GetSimpleSelectionCondition(hoster, "GroupChk", "IT.iPGroupCode");
        }

        public static string GetLocationCondition(SelectionHoster hoster)
        {
            return UserSelectionSupport.GetSimpleSelectionCondition(hoster, "LocationChk", "iLocationID");
        }
    }
}
