/*
 * Builds the company settings from key/value rows that the constructor reads once, with a default
 * for any missing key. Keys are trimmed and matched ignoring case. Flags accept only text that
 * bool.TryParse reads and otherwise keep their default; the ledger and province ids fall back the
 * same way on integer parsing. The financial-year bounds are derived from the stored year text.
 * The state name comes from a second, parameterised lookup on the Province table by the stored
 * province id. Every property stays settable afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.ReportCtrls.Forms
{
    /// <summary>
    /// The company's details and settings as the reports print and use them, read from the
    /// company-wide rows (empty user) of the company's Settings table through the given connection.
    /// </summary>
    public class CompanyInformation : ICompanySettings
    {
        public CompanyInformation(DBH dbh)
        {
            var settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            DataTable table = dbh.GetInitedDataTableObject("SELECT vKey, vValue FROM Settings WHERE vUserID = N''");
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    // A key that appears more than once keeps the value of the last row read.
                    settings[Convert.ToString(row["vKey"]).Trim()] = Convert.ToString(row["vValue"]);
                }
            }
            Func<string, string, string> get = (key, dflt) => settings.ContainsKey(key) ? settings[key] : dflt;
            // Defaults go through the same parse, so true and false in any letter case are read;
            // anything else, such as yes or 1, gives the default.
            Func<string, bool, bool> flag = (key, dflt) => { bool b; return bool.TryParse(get(key, dflt.ToString()), out b) ? b : dflt; };

            VATEnabled = flag("VAT_ENABLED", false);
            ProductBatchEnable = flag("PRODUCT_BATCH_ENABLED", false);
            StockValuationBeforeTax = flag("STOCK_VALUATION_BEFORE_TAX", true);
            StockValuationIncludeReturn = flag("STOCK_VALUATION_INCLUDE_RETURN", false);
            EnableDoubleUnit = flag("PRODUCT_DOUBLE_UNIT_ENABLED", false);
            IsRestobarModuleEnabled = flag("RESTOBAR_MODULE_ENABLED", false);

            CompanyName = get("COMPANY_NAME", "");
            CompanyAddressL1 = get("ADDRESS_LINE_1", "");
            CompanyAddressL2 = get("ADDRESS_LINE_2", "");
            CompanyAddressPin = get("PIN", "");
            CompanyEmail = get("EMAIL", "");
            CompanyWebsite = get("WEB_SITE", "");
            CompanyPhone = get("PHONE_NO", "");
            CompanyType = get("COMPANY_TYPE", "General");
            DefaultLocationName = get("DEFAULT_STORE_LOCATION_NAME", "Shop");
            BatchDateColumnLabel = get("BATCH_DATE_LABEL", "Exp.-Date");
            int roundOff;
            // A missing or non-numeric id gives ledger 1.
            RoundOffLedgerID = int.TryParse(get("ROUND_OFF_LEDGER_ID", "1"), out roundOff) ? roundOff : 1;

            ProductLabelName = get("PRODUCT_NAME_LABEL", "Product");
            ProductAliasLabelName = get("PRODUCT_ALIAS_LABEL", "Alias");
            ProductCodeLabelName = get("PRODUCT_CODE_LABEL", "Code");
            ProductTypeLabelName = get("PRODUCT_TYPE_LABEL", "Type");
            ProductSizeLabelName = get("PRODUCT_SIZE_LABEL", "Size");
            ProductNoteLabelName = get("PRODUCT_NOTE_LABEL", "Note");
            // These two labels are fixed and are not read from the settings.
            CategoryLabelName = "Category";
            GroupLabelName = "Group";

            // The financial year is "2023-2024" (April to March) or "2023" (January to December).
            string year = get("CURRENT_FINANCIAL_YEAR", "");
            if (flag("IS_JAN_DEC_FINANCIAL_YEAR", false))
            {
                // Here the whole year text must be a number; the year runs from the first of
                // January to the last second of the thirty-first of December.
                StartOfFinancialYear = new DateTime(Convert.ToInt32(year), 1, 1);
                EndOfFinicialYear = new DateTime(Convert.ToInt32(year), 12, 31, 23, 59, 59);
            }
            else if (year.Length >= 9)
            {
                // The first four characters give the April start year and everything after the
                // fifth the March end year. A value of the form AAAA-BBBB therefore spans the
                // first of April of AAAA to 23:59:59 on the thirty-first of March of BBBB.
                StartOfFinancialYear = new DateTime(Convert.ToInt32(year.Substring(0, 4)), 4, 1);
                EndOfFinicialYear = new DateTime(Convert.ToInt32(year.Substring(5)), 3, 31, 23, 59, 59);
            }
            else
            {
                // Without a usable year the current financial year is assumed. In February (month
                // 2, below 4) it began the previous April; in May it began this April. It ends one
                // second before the following first of April.
                StartOfFinancialYear = new DateTime(DateTime.Today.Month < 4 ? DateTime.Today.Year - 1 : DateTime.Today.Year, 4, 1);
                EndOfFinicialYear = StartOfFinancialYear.AddYears(1).AddSeconds(-1);
            }

            var cmd = new SqlCommand("SELECT vProvinceName FROM Province WHERE iProvinceID = @iProvinceID");
            long provinceId;
            // A missing or non-numeric province id is sent as 0.
            cmd.Parameters.AddWithValue("@iProvinceID", long.TryParse(get("COMPANY_PROVINCE_ID", "0"), out provinceId) ? provinceId : 0);
            DataTable province = dbh.GetInitedDataTableObject(cmd, false);
            // No matching province, or a null table, leaves CompanyState empty.
            CompanyState = province != null && province.Rows.Count > 0 ? Convert.ToString(province.Rows[0][0]) : "";
        }

        public bool VATEnabled { get; set; }
        public bool ProductBatchEnable { get; set; }
        public bool StockValuationBeforeTax { get; set; }
        public bool StockValuationIncludeReturn { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddressL1 { get; set; }
        public string CompanyAddressL2 { get; set; }
        public string CompanyAddressPin { get; set; }
        public string CompanyState { get; set; }
        public string CompanyEmail { get; set; }
        public string CompanyWebsite { get; set; }
        public string CompanyPhone { get; set; }
        public string DefaultLocationName { get; set; }
        public string BatchDateColumnLabel { get; set; }
        public bool EnableDoubleUnit { get; set; }
        public DateTime StartOfFinancialYear { get; set; }
        public DateTime EndOfFinicialYear { get; set; }
        public int RoundOffLedgerID { get; set; }
        public string CategoryLabelName { get; set; }
        public string GroupLabelName { get; set; }
        public string ProductLabelName { get; set; }
        public string ProductAliasLabelName { get; set; }
        public string ProductCodeLabelName { get; set; }
        public string ProductTypeLabelName { get; set; }
        public string ProductSizeLabelName { get; set; }
        public string ProductNoteLabelName { get; set; }
        public string CompanyType { get; set; }
        public bool IsRestobarModuleEnabled { get; set; }
        /// <summary>
        /// The constructor does not set this property, so it stays null unless a caller assigns it.
        /// </summary>
        public string WELMERIOVersion { get; set; }
    }
}
