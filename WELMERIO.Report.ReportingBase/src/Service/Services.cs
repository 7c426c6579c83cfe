using System.Text.RegularExpressions;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.ReportingBase.Service
{
    public static class Services
    {
        /// <summary>
        /// Puts the company's own captions in place of the fixed words Product, Category and Group
        /// in a report caption, e.g. "All Product" becomes "All Item" where products are called
        /// items. The report titles name them by marker: ^1 the product, ^7 the group, ^8 the
        /// category ("Stock Valuation ^7 Wise" is the group-wise valuation).
        /// </summary>
        public static string ChangeStrWithDynamicLabel(string text, ICompanySettings settings)
        {
            if (string.IsNullOrEmpty(text) || settings == null)
            {
                return text;
            }
            text = text.Replace("^1", "Product").Replace("^7", "Group").Replace("^8", "Category");
            text = Regex.Replace(text, @"\bProduct\b", settings.ProductLabelName ?? "Product");
            text = Regex.Replace(text, @"\bCategory\b", settings.CategoryLabelName ?? "Category");
            return Regex.Replace(text, @"\bGroup\b", settings.GroupLabelName ?? "Group");
        }
    }
}
