using System.Text.RegularExpressions;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.ReportingBase.Service
{
    public static class Services
    {
        /// <summary>
        /// Puts the company's own captions in place of the fixed words Product, Category and Group
        /// in a report caption, e.g. "All Product" becomes "All Item" where products are called
        /// items.
        /// </summary>
        public static string ChangeStrWithDynamicLabel(string text, ICompanySettings settings)
        {
            if (string.IsNullOrEmpty(text) || settings == null)
            {
                return text;
            }
            text = Regex.Replace(text, @"\bProduct\b", settings.ProductLabelName ?? "Product");
            text = Regex.Replace(text, @"\bCategory\b", settings.CategoryLabelName ?? "Category");
            return Regex.Replace(text, @"\bGroup\b", settings.GroupLabelName ?? "Group");
        }
    }
}
