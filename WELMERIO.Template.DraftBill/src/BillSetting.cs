/*
 * Declares the settings a draft bill is printed from: company details, each with its own
 * alignment, the item columns, the layout switches and a factory that builds a
 * BillGenarationProcess. ExtBillInformation extends BillSetting, so one object supplies both the
 * company block and the items-table layout.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Template.DraftBill;

namespace WELMERIO.Template.DraftBill
{
    /// <summary>
    /// Company details and page settings. In DynamicBillGeneration, each optional text line is
    /// printed only when it is non-empty, so these properties should return empty strings rather
    /// than null.
    /// </summary>
    public interface BillSetting
    {
        String ApplicationTitle { get;}
        String CompanyName { get; }
        CBAlign CompanyNameAlign { get; }
        
        String CompanyAddressLine1 { get; }
        CBAlign CompanyAddressLine1Align { get; }
        
        String CompanyAddressLine2 { get; }
        CBAlign CompanyAddressLine2Align { get; }
        
        String CompanyPhone { get; }
        CBAlign CompanyPhoneAlign { get; }
        
        String CompanyFax { get; }
        CBAlign CompanyFaxAlign { get; }
        
        String CompanyEmail { get; }
        CBAlign CompanyEmailAlign { get; }
        
        String CompanyWebsite { get; }
        CBAlign CompanyWebsiteAlign { get; }
        
        String CompanyVAT { get; }
        CBAlign CompanyVATAlign { get; }
        
        String CompanyCST { get; }
        String CompanyPAN { get; }
        String CompanyServiceTaxNo { get; }
        String CompanyDrugLicenseNo { get; }
        String CompanyBabyFoodLicenseNo { get; }
        /// <summary>
        /// A value of zero or less turns off page breaks in the item loop of DynamicBillGeneration.
        /// </summary>
        Int32 TotalNumberOfLinesInBill { get; }
        String BillTermCondition { get; }
        Boolean PrintCustomerInfo { get; }
    }
    
    /// <summary>
    /// One printed item column and the SQL expression that fills it.
    /// </summary>
    public interface ColumnlHeader
    {
        String ColumnHeaderLabel { get; }
        Int32 ColumnWidth { get; }
        /// <summary>
        /// Must hold at least one name. When it holds several, they are joined into one SQL
        /// expression: summed or subtracted when IsNumeric is set, depending on
        /// ApplyAddOperationOnColumn, and otherwise joined with ColumnValueSeparator.
        /// </summary>
        String[] DataBaseColumnFieldNames { get; }
        Boolean ApplyAddOperationOnColumn { get; }
        Boolean IsNumeric { get; }
        /// <summary>
        /// Welmerio columns add into the page and bill totals.
        /// </summary>
        Boolean IsColumnWelmerio { get; set; }
        char ColumnValueSeparator { get; }
    }

    public interface ExtBillInformation : BillSetting
    {
        IEnumerable<ColumnlHeader> BillHeaderInformation { get; }
        Boolean AddFormFeedEndOfBill { get; }
        String BillHeader1 { get; }
        String BillHeader2 { get; }
        Boolean BoldBillHeader1 { get; }
        Boolean BoldBillHeader2 { get; }
        /// <summary>
        /// Character width used for the header, party and footer lines. The items section instead
        /// uses the sum of the column widths plus one space for each gap.
        /// </summary>
        Int32 TotalBillColumnWidth { get; }
        Boolean ShowSeparateDiscountRows { get; }
        Boolean ShowSeparateTaxRows { get; }
        Boolean ShowSeparateRoundOffRows { get; }
        Boolean ApplyCondensedModeInItemsSection { get; }
    }
    public enum CBAlign
    {
        Left,
        Right,
        Center,
        Justified
    }

    public interface AvailableBill
    {
        /// <summary>
        /// Returns the generator for document iDocNo, built from the given settings and database
        /// helper.
        /// </summary>
        BillGenarationProcess GetCustomBillObj(BillSetting billSetting, DBH dbh, long iDocNo);
    }
}
