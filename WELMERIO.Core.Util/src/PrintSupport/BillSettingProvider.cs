/*
 * Describes how a printed bill is laid out and filled. TempBill0002 is a settable record of one
 * item column: its label, source field names, width, flags and value separator, exposed through
 * the ColumnlHeader members. BillSettingProvider builds three such columns once in its constructor
 * and hands out that same list from BillHeaderInformation. Its company details are read from
 * SettingProvider.CachedCompanySetting.Default on every property access rather than stored, so
 * they follow whatever that cached setting holds when a bill is printed. The remaining layout
 * values are fixed constants.
 */
using System.Collections.Generic;
using WELMERIO.Template.DraftBill;

namespace WELMERIO.Core.Util.PrintSupport
{
    class TempBill0002 : ColumnlHeader
    {
        string slabel;
        string[] arrDatabaseCol;
        int width;
        bool applyCondensedMode;
        bool isNumeric;
        bool isColWelmerio;
        char colValueSepar;
        /// <summary>
        /// Stores each argument as given, with no checks. The array is kept by reference, so later
        /// changes to the caller's array show through DataBaseColumnFieldNames.
        /// </summary>
        public TempBill0002(string slabel, string[] arrDatabaseCol, int width,
            bool applyCondensedMode, bool isNumeric, bool isColWelmerio, char colValueSepar)
        {
            this.slabel = slabel;
            this.arrDatabaseCol = arrDatabaseCol;
            this.width = width;
            this.applyCondensedMode = applyCondensedMode;
            this.isNumeric = isNumeric;
            this.isColWelmerio = isColWelmerio;
            this.colValueSepar = colValueSepar;
        }
        #region ColumnlHeader Members

        public string ColumnHeaderLabel
        {
            get { return slabel;  }
            set { slabel = value; }
        }

        public int ColumnWidth
        {
            get { return width; }
            set { width = value; }
        }

        public string[] DataBaseColumnFieldNames
        {
            get { return arrDatabaseCol; }
            set { arrDatabaseCol = value;}
        }

        /// <summary>
        /// This property reads and writes the field the constructor fills from its fourth argument,
        /// applyCondensedMode. That argument therefore sets ApplyAddOperationOnColumn.
        /// </summary>
        public bool ApplyAddOperationOnColumn
        {
            get { return applyCondensedMode; }
            set {applyCondensedMode = value; }
        }

        public bool IsNumeric
        {
            get { return isNumeric; }
            set { isNumeric = value; }
        }

        public bool IsColumnWelmerio
        {
            get { return isColWelmerio; }
            set { isColWelmerio = value; }
        }

        public char ColumnValueSeparator
        {
            get { return colValueSepar; }
            set { colValueSepar = value; }
        }
        #endregion
    }
    class BillSettingProvider : BillSetting
    {
        /// <summary>
        /// Filled only in the constructor and returned as is, not copied, by BillHeaderInformation,
        /// so callers get the columns in the order SL, Description, Amount. The widths add up to 10
        /// + 50 + 18 = 78, two less than TotalBillColumnWidth of 80.
        /// </summary>
        List<ColumnlHeader> lst = new List<ColumnlHeader>();
        public BillSettingProvider()
        { 
            // All three columns pass false for the add-operation flag and a space as the value
            // separator.
            lst.Add(new TempBill0002("SL",new string[]{"SIT.iSL"},10,false,false,false,' '));
            lst.Add(new TempBill0002("Description", new string[] { "IT.vItemFullName" }, 50, false, false,false,' '));
            // Amount is the only column flagged as numeric and as the welmerio column, so it is the
            // one whose values count as money.
            lst.Add(new TempBill0002("Amount", new string[] { "SIT.dNetTotal" }, 18, false, true,true,' '));
        }
        public string CompanyName
        {
            // Nothing is cached here. Each get goes back to the shared company setting, so a
            // changed setting shows on the next bill without creating a new provider, and the same
            // holds for each company text value below.
            get { return SettingProvider.CachedCompanySetting.Default.CompanyName; }
        }

        public CBAlign CompanyNameAlign
        {
            // Each company alignment property returns Center, fixed in code rather than taken from
            // the company setting.
            get { return CBAlign.Center; }
        }

        public string CompanyAddressLine1
        {
            get { return SettingProvider.CachedCompanySetting.Default.AddressLine1; }
        }

        public CBAlign CompanyAddressLine1Align
        {
            get { return CBAlign.Center; }
        }

        public string CompanyAddressLine2
        {
            get { return SettingProvider.CachedCompanySetting.Default.AddressLine2; }
        }

        public CBAlign CompanyAddressLine2Align
        {
            get { return CBAlign.Center; }
        }

        public string CompanyPhone
        {
            get {  return SettingProvider.CachedCompanySetting.Default.PhoneNo; }
        }

        public CBAlign CompanyPhoneAlign
        {
            get { return CBAlign.Center; }
        }

        public string CompanyFax
        {
            get { return SettingProvider.CachedCompanySetting.Default.FAXNo; }
        }

        public CBAlign CompanyFaxAlign
        {
            get { return CBAlign.Center; }
        }

        public string CompanyEmail
        {
            get { return SettingProvider.CachedCompanySetting.Default.Email; }
        }

        public CBAlign CompanyEmailAlign
        {
            get { return CBAlign.Center; }
        }

        public string CompanyWebsite
        {
            get { return  SettingProvider.CachedCompanySetting.Default.WebSite; }
        }

        public CBAlign CompanyWebsiteAlign
        {
            get { return CBAlign.Center; }
        }

        public string CompanyVAT
        {
            get { return SettingProvider.CachedCompanySetting.Default.VATNo; }
        }

        public CBAlign CompanyVATAlign
        {
            get { return CBAlign.Center; }
        }

        public bool PrintCustomerInfo
        {
            // Customer details are left off the bill.
            get { return false; }
        }

        public int TotalNumberOfLinesInBill
        {
            // The number of lines per bill comes from the company setting, unlike the total width,
            // which is fixed at 80.
            get { return SettingProvider.CachedCompanySetting.Default.TotalLinesPerBill; }
        }

        public string BillTermCondition
        {
            // Read from DataPrinting on each access rather than from the company setting.
            get { return DataPrinting.SaleDocTermConditon; }
        }

        public string ApplicationTitle
        {
            get { return "WELMERIO"; }
        }

        public IEnumerable<ColumnlHeader> BillHeaderInformation
        {
            get {
                return lst;
             }
        }

        public bool ApplyCondensedModeInItemsSection
        {
            // Condensed mode is switched on here for the whole items section, independent of the
            // per-column flags set in the constructor.
            get { return true; }
        }

        public int TotalBillColumnWidth
        {
            get { return 80; }
        }

        /// <summary>
        /// With this and the next two flags true, discount, tax and round-off each get their own
        /// rows, and AddFormFeedEndOfBill ends every bill with a form feed.
        /// </summary>
        public bool ShowSeparateDiscountRows
        {
            get { return true; }
        }

        public bool ShowSeparateTaxRows
        {
            get { return true; }
        }

        public bool ShowSeparateRoundOffRows
        {
            get { return true; }
        }

        public bool AddFormFeedEndOfBill
        {
            get { return true; }
        }

        public string BillHeader1
        {
            // Both header texts are fixed strings, and BoldBillHeader1 and BoldBillHeader2 flag
            // both of them as bold.
            get { return "Hello 1"; }
        }

        public string BillHeader2
        {
            get { return "Hello 2"; }
        }

        public bool BoldBillHeader1
        {
            get { return true; }
        }

        public bool BoldBillHeader2
        {
            get { return true; }
        }

        public string CompanyCST
        {
            // Like the other company values, the CST, PAN, service tax and licence numbers are
            // fetched fresh from the cached company setting on each get.
            get { return SettingProvider.CachedCompanySetting.Default.CSTNo; }
        }

        public string CompanyPAN
        {
            get { return SettingProvider.CachedCompanySetting.Default.PAN; }
        }

        public string CompanyServiceTaxNo
        {
            get
            {
                return SettingProvider.CachedCompanySetting.Default.ServiceTaxNo;
            }
        }

        public string CompanyDrugLicenseNo
        {
            get { return SettingProvider.CachedCompanySetting.Default.DrugLicense; }
        }

        public string CompanyBabyFoodLicenseNo
        {
            get { return SettingProvider.CachedCompanySetting.Default.BabyFoodLicense; }
        }
    }
}
