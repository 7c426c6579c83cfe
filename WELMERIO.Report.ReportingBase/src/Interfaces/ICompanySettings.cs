/*
 * Declares the company-wide settings that reports read through one interface. These are flags for
 * VAT, product batches, double units and stock valuation options, the company's name and contact
 * details, the financial year bounds, caption texts for product columns, and the company type and
 * module settings. Every member is a read-write property, so an implementer must support both get
 * and set for each one.
 */
using System;


namespace WELMERIO.Report.ReportingBase.Interfaces
{
    public interface ICompanySettings
    {
        #region global flag
        bool VATEnabled { get; set; }
        bool ProductBatchEnable { get; set; }
        bool StockValuationBeforeTax { get; set; }
        bool StockValuationIncludeReturn { get; set; }
        #endregion

        #region Company Properties
        string CompanyName { get; set; }
        string CompanyAddressL1 { get; set; }
        string CompanyAddressL2 { get; set; }
        string CompanyAddressPin { get; set; }
        string CompanyState { get; set; }
        string CompanyEmail { get; set; }
        string CompanyWebsite { get; set; }
        string CompanyPhone { get; set; }
        string DefaultLocationName { get; set; }
        string BatchDateColumnLabel { get; set; }
        bool EnableDoubleUnit { get; set; }
        /// <summary>
        /// Nothing in the interface requires StartOfFinancialYear to come before EndOfFinicialYear,
        /// so code using both should not assume the order.
        /// </summary>
        DateTime StartOfFinancialYear { get; set; }
        DateTime EndOfFinicialYear { get; set; }
        int RoundOffLedgerID { get; set; }



        #region Label Properties
        /// <summary>
        /// These strings are captions that a report can show for its category, group and product
        /// columns.
        /// </summary>
        string CategoryLabelName { get; set; }
        string GroupLabelName { get; set; }
        string ProductLabelName { get; set; }
        string ProductAliasLabelName { get; set; }
        string ProductCodeLabelName { get; set; }
        string ProductTypeLabelName { get; set; }
        string ProductSizeLabelName { get; set; }
        string ProductNoteLabelName { get; set; }
        #endregion

        #region WELMERIO Settings
        string CompanyType { get; set; }
        bool IsRestobarModuleEnabled { get; set; }
        string WELMERIOVersion { get; set; }
        #endregion

        #endregion

    }
}
