/*
 * Presents company settings as typed properties over a cache: each getter returns a private field,
 * and each setter converts its value to text and writes it under a fixed key through
 * RawCompanySetting.Setting.SetSetting. The setters leave the cached fields untouched, so a getter
 * keeps returning its old value after its setter runs. Save writes pending values with SaveSetting
 * and then calls InitSettings. Alongside the properties are a few computed helpers that read the
 * same cached fields: a demo license ID derived from the company ID, a check against the
 * transaction lock period, and financial-year lookups and formatting.
 */
using System;
using System.Text;
using WELMERIO.Core.License;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.SettingProvider {
    /// <summary>
    /// Cached Company Setting helper class
    /// Cache the company settings an provide wrapper methods
    /// See the SettingUtility class for utility methods
    /// </summary>
    public partial class CachedCompanySetting {

        /// <summary>
        /// Builds a six-digit ID from the cached company ID. It reverses the ID, drops every
        /// non-digit character and keeps the first six digits left, which are the last six digits
        /// of the original ID in reverse order. For example "AB12-3456-78" reverses to
        /// "87-6543-21BA", its digits are "87654321", and the result is "876543". An empty company
        /// ID, or one with fewer than six digits, yields String.Empty.
        /// </summary>
        public string GetDemoLicenseID() {
            string sCompanyID = _sCompanyID;
            // Returns early for the empty case before the array and builder are allocated; the
            // length check further down would give the same result.
            if(sCompanyID.Length == 0) return String.Empty;
            char[] ch = sCompanyID.ToCharArray();
            // Reversing first is what makes the result come from the tail of the ID rather than
            // from its start.
            Array.Reverse(ch);
            StringBuilder sb = new StringBuilder();
            foreach(char ch1 in ch) {
                // Only ASCII '0' to '9' count. Digits from other scripts and all separators are
                // skipped rather than ending the scan, so "1-2-3" contributes three digits.
                if(ch1 >= '0' && ch1 <= '9') {
                    sb.Append(ch1);
                }
            }
            sCompanyID = sb.ToString();
            // With five or fewer digits, for example "X-123-45", no partial ID is returned. The
            // caller gets String.Empty, the same value as for an empty company ID.
            if(sCompanyID.Length < 6) return String.Empty;
            return sCompanyID.Substring(0, 6);
        }
        /// <summary>
        /// Parses the key with RLicense.ParseLicenseKey and keeps only the parsed valid-from date;
        /// the encoded flag, type, year, month, day and edition outputs are discarded. A null or
        /// empty key, or one the parser rejects, returns false without any date comparison.
        /// </summary>
        static bool CheckDemoLicenseValid(string sDemoLicenseKey) {
            if(String.IsNullOrEmpty(sDemoLicenseKey)) return false;
            bool bEncoded; 
            int iType; 
            int iYear, iMonth, iDay; 
            DateTime dteValidFrom; 
            Edition ed;
            bool bRes;
            bRes = RLicense.ParseLicenseKey(sDemoLicenseKey, out bEncoded, out iType, out iYear, out iMonth, out iDay, out dteValidFrom, out ed);
            if(!bRes) return false;
            // The comparison is inclusive against DateTime.Today, whose time part is midnight. If
            // the parsed date is today at midnight the key still passes, and from tomorrow on it
            // fails. A parsed date carrying a later time of day on today also passes.
            return DateTime.Today <= dteValidFrom;
        }
        
        // GENERAL
        
        /// <summary>
        /// Save the company setting
        /// </summary>
        public void Save() {
            // Calls SaveSetting on the raw setting store first and InitSettings second. The
            // property setters below only call SetSetting and never assign their cached fields, so
            // a getter returns the value it held before its setter ran until those fields are
            // assigned again.
            RawCompanySetting.Setting.SaveSetting();
            InitSettings();
        }

        /// <summary>
        /// Returns true when the document date falls on or before the end of the lock day. For the
        /// Day lock type, the lock day is a rolling one, a set number of days before today. For any
        /// other lock type it is the fixed cached lock date.
        /// </summary>
        public bool IsDocDateInLockPeriod(DateTime dteDocDate) {
            DateTime dteLockDate;
            if (_tpltTranPeriodLockType == TranPeriodLockType.Day) {
                // Multiplying by -1 turns the configured day count into a step back from today.
                // With 5 the lock day is five days ago. With 0 it is today itself, so documents
                // dated today are locked too.
                dteLockDate = DateTime.Today.AddDays(_iTranPeriodLockDays * -1);
            } else {
                dteLockDate = _dteTranPeriodLockDate;
            }
            // DateTime.Today and a date-only lock date both sit at midnight, so this step moves
            // the cutoff to 23:59:59 on the lock day. Without it, a document stamped at noon on
            // the lock day would compare later than the cutoff and not be locked. With it, noon on
            // the lock day is locked and midnight of the following day is not.
            dteLockDate = dteLockDate.AddDays(1).AddSeconds(-1);
            return dteDocDate <= dteLockDate;
        }

        /// <summary>
        /// Delegates to SettingUtility with the cached financial-year string and the
        /// January-December flag. Both come from cached fields, so the result reflects
        /// CurrentFinancialYear and IsJanuaryDecemberFinancialYear as last cached, not values just
        /// passed to their setters.
        /// </summary>
        public DateTime GetFirstDateOfFinancialYear() {
            return SettingUtility.GetFirstDateOfFinancialYear(_sCurrentFinancialYear, _bolIsJanuaryDecemberFinancialYear);
        }

        /// <summary>
        /// Uses the same two cached inputs as GetFirstDateOfFinancialYear, so the pair describes
        /// the same financial year.
        /// </summary>
        public DateTime GetLastDateOfFinancialYear() {
            return SettingUtility.GetLastDateOfFinancialYear(_sCurrentFinancialYear, _bolIsJanuaryDecemberFinancialYear);
        }

        #region Static Utility Methods ..................................................
        /// <summary>
        /// Formats the financial year that contains a date. For a January-December company it is
        /// the bare calendar year. Otherwise the year runs from April to March and is written as
        /// start-end. A date in February of year Y gives "(Y-1)-Y", while any date from April
        /// through December of year Y gives "Y-(Y+1)".
        /// </summary>
        public static string GetFinancialYear(DateTime dt, bool bolJanDecFinancialYear) {
            int iMonth = dt.Month;
            int iYear = dt.Year;
            string sFinancialYear;
            if(bolJanDecFinancialYear) {
                sFinancialYear = iYear.ToString();
            } else {
                // January to March belong to the year that began the previous April, so both ends
                // shift back by one. The lower bound of 1 always holds because DateTime.Month
                // ranges from 1 to 12.
                if(iMonth >= 1 && iMonth <= 3) {
                    sFinancialYear = (iYear - 1).ToString() + "-" + iYear.ToString();
                } else {
                    // Months 4 to 12 open a financial year that starts in the current calendar
                    // year and ends in the next.
                    sFinancialYear = iYear.ToString() + "-" + (iYear + 1).ToString();
                }
            }
           return sFinancialYear;
        }
        #endregion

        // GENERAL COMPANY SETTING (read)

        /// <summary>
        /// Check whether the demo license is valid or not.
        /// If there demo license is not validated then check
        /// the menu and disable them for data modification.
        /// </summary>
        public bool IsDemoLicenseValid {
            // Read-only: this class has no setter for it, so the flag changes only when its cached
            // field is assigned elsewhere in the class.
            get { return _bolDemoLicenseValid; }
        }
        /// <summary>
        /// Every property from here down follows one pattern: the getter returns its cached field,
        /// and the setter stores the value as text under the quoted key via SetSetting. The getter
        /// does not see the new value until the cached field is assigned again. Strings are stored
        /// as given, while numbers and booleans go through ToString.
        /// </summary>
        public string DefaultStoreLocationName {
            get { return _sDefaultStoreLocationName; }
            set { RawCompanySetting.Setting.SetSetting("DEFAULT_STORE_LOCATION_NAME", value); }
        }
        public bool IsJanuaryDecemberFinancialYear {
            get { return _bolIsJanuaryDecemberFinancialYear; }
            // bool.ToString writes "True" or "False". This flag is one of the two inputs that
            // GetFirstDateOfFinancialYear and GetLastDateOfFinancialYear pass on, once the cached
            // field holds the new value.
            set { RawCompanySetting.Setting.SetSetting("IS_JAN_DEC_FINANCIAL_YEAR", value.ToString()); }
        }
        public bool IsNonProfitOrganization {
            get { return _bolIsNonProfitOrganization; }
            set { RawCompanySetting.Setting.SetSetting("IS_NON_PROFIT_ORGANIZATION", value.ToString()); }
        }
        public bool IncreaseProductInOrderReceive {
            get { return _bolIncreaseProductInOrderReceive; }
            set { RawCompanySetting.Setting.SetSetting("INCREASE_PRODUCT_IN_ORDER_RECEIVE", value.ToString()); }
        }
        /// <summary>
        /// When sale bill is created a delivery date is calculated. This is max days for delivery.
        /// If this is zero then no delivery date will
        /// be calculated.
        /// </summary>
        public int MaxDaysOfDelivery {
            get { return _iMaxDaysOfDelivery; }
            set { RawCompanySetting.Setting.SetSetting("MAX_DAYS_OF_DELIVERY", value.ToString()); }
        }

        // COMPANY INFO (Read/Write)

        public string CurrentFinancialYear {
            // Both financial-year date methods pass this cached string unchanged to
            // SettingUtility. GetFinancialYear produces strings in the forms "Y" and "Y-(Y+1)" for
            // the two year modes.
            get { return _sCurrentFinancialYear; }
            set { RawCompanySetting.Setting.SetSetting("CURRENT_FINANCIAL_YEAR", value); }
        }
        public string AddressLine1 {
            get { return _sAddressLine1; }
            set { RawCompanySetting.Setting.SetSetting("ADDRESS_LINE_1", value); }
        }
        public string AddressLine2 {
            get { return _sAddressLine2; }
            set { RawCompanySetting.Setting.SetSetting("ADDRESS_LINE_2", value); }
        }
        public string PhoneNo {
            get { return _sPhoneNo; }
            set { RawCompanySetting.Setting.SetSetting("PHONE_NO", value); }
        }
        public string WebSite {
            get { return _sWebSite; }
            set { RawCompanySetting.Setting.SetSetting("WEB_SITE", value); }
        }
        public long CompanyCountryID {
            get { return _iCompanyCountryID; }
            // The numeric ID is stored as its decimal text under COMPANY_COUNTRY_ID. The province
            // ID below has its own key, so this class does not keep the two consistent with each
            // other.
            set { RawCompanySetting.Setting.SetSetting("COMPANY_COUNTRY_ID", value.ToString()); }
        }
        public long CompanyProvinceID {
            get { return _iCompanyProvinceID; }
            set { RawCompanySetting.Setting.SetSetting("COMPANY_PROVINCE_ID", value.ToString()); }
        }
        /// <summary>
        /// VAT and GST are separate boolean keys; nothing in these setters stops both from being
        /// true at once.
        /// </summary>
        public bool IsVATEnabled {
            get { return _bolIsVATEnabled; }
            set { RawCompanySetting.Setting.SetSetting("VAT_ENABLED", value.ToString()); }
        }
        public bool IsGSTEnabled {
            get { return _bolIsGSTEnabled; }
            set { RawCompanySetting.Setting.SetSetting("GST_ENABLED", value.ToString()); }
        }
        public bool IsTaxSchemeComposite {
            // Stored as text under TAX_SCHEME rather than as a boolean. The getter uses an exact,
            // case-sensitive comparison, so only "Composite" reads as true; "Regular",
            // "composite", an empty value or any other text reads as false. Setting false writes
            // "Regular".
            get { return _sTaxScheme == "Composite"; }
            set { RawCompanySetting.Setting.SetSetting("TAX_SCHEME", value ? "Composite" : "Regular"); }
        }
        public bool IsPurchaseVATInclusive {
            // The inclusive flags for purchase and sale are independent keys, so each side can be
            // set on its own.
            get { return _bolPurchaseVATInclusive; }
            set { RawCompanySetting.Setting.SetSetting("PURCHASE_VAT_INCLUSIVE", value.ToString()); }
        }
        public bool IsSaleVATInclusive {
            get { return _bolSaleVATInclusive; }
            set { RawCompanySetting.Setting.SetSetting("SALE_VAT_INCLUSIVE", value.ToString()); }
        }
        public string VATNo {
            get { return _sVATNo; }
            set { RawCompanySetting.Setting.SetSetting("VAT_NO", value); }
        }
        public string GSTNo {
            get { return _sGSTNo; }
            set { RawCompanySetting.Setting.SetSetting("GST_NO", value); }
        }
        public string UINNo {
            get { return _sUINNo; }
            set { RawCompanySetting.Setting.SetSetting("UIN_NO", value); }
        }
        public string CSTNo {
            get { return _sCSTNo; }
            set { RawCompanySetting.Setting.SetSetting("CST_NO", value); }
        }
        public string PAN {
            get { return _sPAN; }
            set { RawCompanySetting.Setting.SetSetting("PAN", value); }
        }
        public string DrugLicense {
            get { return _sDrugLicense; }
            set { RawCompanySetting.Setting.SetSetting("DRUG_LICENSE", value); }
        }
        public string BabyFoodLicense {
            get { return _sBabyFoodLicense; }
            set { RawCompanySetting.Setting.SetSetting("BABY_FOOD_LICENSE", value); }
        }
        public string ServiceTaxNo {
            get { return _sServiceTaxNo; }
            set { RawCompanySetting.Setting.SetSetting("SERVICE_TAX_NO", value); }
        }
        public string CompanyOtherInfo {
            get { return _sCompanyOtherInfo; }
            set { RawCompanySetting.Setting.SetSetting("COMPANY_OTHER_INFO", value); }
        }
        public string CompanyName {
            get { return _sCompanyName; }
            set { RawCompanySetting.Setting.SetSetting("COMPANY_NAME", value); }
        }
        public string CompanyAlias {
            get { return _sCompanyAlias; }
            set { RawCompanySetting.Setting.SetSetting("COMPANY_ALIAS", value); }
        }
        public string CompanyID {
            // This cached company ID is also the input to GetDemoLicenseID, and only its digits
            // matter there. Changing it changes the derived demo license ID once the cached field
            // holds the new value.
            get { return _sCompanyID; }
            set { RawCompanySetting.Setting.SetSetting("COMPANY_ID", value); }
        }
        public string CompanyType {
            get { return _sCompanyType; }
            set { RawCompanySetting.Setting.SetSetting("COMPANY_TYPE", value); }
        }
        public string PIN {
            get { return _sPIN; }
            set { RawCompanySetting.Setting.SetSetting("PIN", value); }
        }
        public string FAXNo {
            get { return _sFAXNo; }
            set { RawCompanySetting.Setting.SetSetting("FAX_NO", value); }
        }
        public string Email {
            get { return _sEmail; }
            set { RawCompanySetting.Setting.SetSetting("EMAIL", value); }
        }

        // BANK ACCOUNT 1

        public string BankName1 {
            // The two bank accounts use parallel keys ending in 1 and 2. Each field is stored on
            // its own, so a partly filled account is possible.
            get { return _sBankName1; }
            set { RawCompanySetting.Setting.SetSetting("BANK_NAME1", value); }
        }
        public string BranchName1 {
            get { return _sBranchName1; }
            set { RawCompanySetting.Setting.SetSetting("BRANCH_NAME1", value); }
        }
        public string BankACNo1 {
            get { return _sBankACNo1; }
            set { RawCompanySetting.Setting.SetSetting("BANK_AC_NO1", value); }
        }
        public string IFSCCode1 {
            get { return _sIFSCCode1; }
            set { RawCompanySetting.Setting.SetSetting("IFSC_CODE1", value); }
        }
        public string MICRCode1 {
            get { return _sMICRCode1; }
            set { RawCompanySetting.Setting.SetSetting("MICR_CODE1", value); }
        }

        // BANK ACCOUNT 2

        public string BankName2 {
            get { return _sBankName2; }
            set { RawCompanySetting.Setting.SetSetting("BANK_NAME2", value); }
        }
        public string BranchName2 {
            get { return _sBranchName2; }
            set { RawCompanySetting.Setting.SetSetting("BRANCH_NAME2", value); }
        }
        public string BankACNo2 {
            get { return _sBankACNo2; }
            set { RawCompanySetting.Setting.SetSetting("BANK_AC_NO2", value); }
        }
        public string IFSCCode2 {
            get { return _sIFSCCode2; }
            set { RawCompanySetting.Setting.SetSetting("IFSC_CODE2", value); }
        }
        public string MICRCode2 {
            get { return _sMICRCode2; }
            set { RawCompanySetting.Setting.SetSetting("MICR_CODE2", value); }
        }

        // HEADING LABEL
        public string ProductNameLabel {
            // Heading labels are plain strings, stored as given, including empty strings.
            get { return _sProductNameLabel; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_NAME_LABEL", value); }
        }
        public string ProductAliasLabel {
            get { return _sProductAliasLabel; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_ALIAS_LABEL", value); }
        }
        public string ProductCodeLabel {
            get { return _sProductCodeLabel; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_CODE_LABEL", value); }
        }
        public string ProductTypeLabel {
            get { return _sProductTypeLabel; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_TYPE_LABEL", value); }
        }
        public string ProductSizeLabel {
            get { return _sProductSizeLabel; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SIZE_LABEL", value); }
        }
        public string ProductNoteLabel {
            get { return _sProductNoteLabel; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_NOTE_LABEL", value); }
        }

        // DOCUMENT FIELD

        public string DocFieldAgentLabel {
            get { return _sDocFieldAgentLabel; }
            set { RawCompanySetting.Setting.SetSetting("DOC_FIELD_AGENT_LABEL", value); }
        }
        public string DocFieldLocationLabel {
            get { return _sDocFieldLocationLabel; }
            set { RawCompanySetting.Setting.SetSetting("DOC_FIELD_LOCATION_LABEL", value); }
        }
        public string DocFieldPartyTagLabel {
            get { return _sDocFieldPartyTagLabel; }
            set { RawCompanySetting.Setting.SetSetting("DOC_FIELD_PARTY_TAG_LABEL", value); }
        }

        // PRODUCT TAB SHOW FIELD

        public bool ProductShowAliasField {
            // Each product field has its own show key with the PRODUCT_SHOW_ prefix, stored as
            // "True" or "False".
            get { return _bolProductShowAliasField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_ALIAS_FIELD", value.ToString()); }
        }
        public bool ProductShowCodeField {
            get { return _bolProductShowCodeField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_CODE_FIELD", value.ToString()); }
        }
        public bool ProductShowTypeField {
            get { return _bolProductShowTypeField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_TYPE_FIELD", value.ToString()); }
        }
        public bool ProductShowSizeField {
            get { return _bolProductShowSizeField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_SIZE_FIELD", value.ToString()); }
        }
        public bool ProductShowBarcodeField {
            get { return _bolProductShowBarcodeField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_BARCODE_FIELD", value.ToString()); }
        }
        public bool ProductShowNoteField {
            get { return _bolProductShowNoteField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_NOTE_FIELD", value.ToString()); }
        }

        public bool ProductShowPurcRateField {
            get { return _bolProductShowPurcRateField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_PURC_RATE_FIELD", value.ToString()); }
        }
        public bool ProductShowPurcQtyField {
            get { return _bolProductShowPurcQtyField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_PURC_QTY_FIELD", value.ToString()); }
        }
        public bool ProductShowPurcCashDiscField {
            get { return _bolProductShowPurcCashDiscField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_PURC_CASH_DISC_FIELD", value.ToString()); }
        }

        public bool ProductShowSaleRateField {
            get { return _bolProductShowSaleRateField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_SALE_RATE_FIELD", value.ToString()); }
        }
        public bool ProductShowMRPField {
            get { return _bolProductShowMRPField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_MRP_FIELD", value.ToString()); }
        }
        public bool ProductShowSaleQtyField {
            get { return _bolProductShowSaleQtyField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_SALE_QTY_FIELD", value.ToString()); }
        }
        public bool ProductShowSaleCashDiscField {
            get { return _bolProductShowSaleCashDiscField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_SALE_CASH_DISC_FIELD", value.ToString()); }
        }

        public bool ProductShowTaxMasterField {
            get { return _bolProductShowTaxMasterField; }
            // The key here is PRODUCT_SHOW_TAX_FIELD rather than one ending in TAX_MASTER like the
            // property name, so code reading the raw setting must use this exact key.
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SHOW_TAX_FIELD", value.ToString()); }
        }

        // PRODUCT FIELD VALIDATION

        public bool ProductSkipNameField {
            // Skip flags use the PRODUCT_SKIP_ prefix and are independent of the matching show
            // flags, so a field can have both its show and its skip flag set.
            get { return _bolProductSkipNameField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_NAME_FIELD", value.ToString()); }
        }
        public bool ProductSkipAliasField {
            get { return _bolProductSkipAliasField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_ALIAS_FIELD", value.ToString()); }
        }
        public bool ProductSkipCodeField {
            get { return _bolProductSkipCodeField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_CODE_FIELD", value.ToString()); }
        }
        public bool ProductSkipGroupField {
            get { return _bolProductSkipGroupField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_GROUP_FIELD", value.ToString()); }
        }
        public bool ProductSkipCategoryField {
            get { return _bolProductSkipCategoryField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_CATEGORY_FIELD", value.ToString()); }
        }
        public bool ProductSkipTypeField {
            get { return _bolProductSkipTypeField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_TYPE_FIELD", value.ToString()); }
        }
        public bool ProductSkipUnit1Field {
            get { return _bolProductSkipUnit1Field; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_UNIT1_FIELD", value.ToString()); }
        }
        public bool ProductSkipUnit2Field {
            get { return _bolProductSkipUnit2Field; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_UNIT2_FIELD", value.ToString()); }
        }
        public bool ProductSkipSizeField {
            get { return _bolProductSkipSizeField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_SIZE_FIELD", value.ToString()); }
        }
        public bool ProductSkipBarcodeField {
            get { return _bolProductSkipBarcodeField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_BARCODE_FIELD", value.ToString()); }
        }
        public bool ProductSkipNoteField {
            get { return _bolProductSkipNoteField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_NOTE_FIELD", value.ToString()); }
        }
        public bool ProductSkipPurcRateField {
            get { return _bolProductSkipPurcRateField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_PURC_RATE_FIELD", value.ToString()); }
        }
        public bool ProductSkipPurcUnitField {
            get { return _bolProductSkipPurcUnitField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_PURC_UNIT_FIELD", value.ToString()); }
        }
        public bool ProductSkipPurcQtyField {
            get { return _bolProductSkipPurcQtyField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_PURC_QTY_FIELD", value.ToString()); }
        }
        public bool ProductSkipPurcCashDiscField {
            get { return _bolProductSkipPurcCashDiscField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_PURC_CASH_DISC_FIELD", value.ToString()); }
        }
        public bool ProductSkipSaleRateField {
            get { return _bolProductSkipSaleRateField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_SALE_RATE_FIELD", value.ToString()); }
        }
        public bool ProductSkipMRPField {
            get { return _bolProductSkipMRPField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_MRP_FIELD", value.ToString()); }
        }
        public bool ProductSkipSaleUnitField {
            get { return _bolProductSkipSaleUnitField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_SALE_UNIT_FIELD", value.ToString()); }
        }
        public bool ProductSkipSaleQtyField {
            get { return _bolProductSkipSaleQtyField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_SALE_QTY_FIELD", value.ToString()); }
        }
        public bool ProductSkipSaleCashDiscField {
            get { return _bolProductSkipSaleCashDiscField; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SKIP_SALE_CASH_DISC_FIELD", value.ToString()); }
        }

        // PRODUCT RELATED

        public bool IsProductSizeDataTypeNumeric {
            get { return _bolIsProductSizeDataTypeNumeric; }
            // Stored under PRODUCT_SIZE_DATA_TYPE_NUMERIC as "True" or "False".
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_SIZE_DATA_TYPE_NUMERIC", value.ToString()); }
        }
        public bool BoundRelationProductSizeWithCategory {
            get { return _bolBoundRelationProductSizeWithCategory; }
            set { RawCompanySetting.Setting.SetSetting("BOUND_RELATION_PRODUCT_SIZE_WITH_CATEGORY", value.ToString()); }
        }
        public bool BoundRelationProductNoteWithCategory {
            get { return _bolBoundRelationProductNoteWithCategory; }
            set { RawCompanySetting.Setting.SetSetting("BOUND_RELATION_PRODUCT_NOTE_WITH_CATEGORY", value.ToString()); }
        }
        public bool IsProductPictureEnabled {
            get { return _bolIsProductPictureEnabled; }
            // The key is PRODUCT_PIC_ENABLED. The picture folder is a separate string stored under
            // PRODUCT_PIC_PATH further down.
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_PIC_ENABLED", value.ToString()); }
        }
        public bool IsProductOptionalDataEnabled {
            get { return _bolIsProductOptionalDataEnabled; }
            // The keys for optional and additional data are PRODUCT_OPTIONAL_DATA and
            // PRODUCT_ADDITIONAL_DATA, without the _ENABLED suffix the property names suggest.
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_OPTIONAL_DATA", value.ToString()); }
        }
        public bool IsProductAdditionalDataEnabled {
            get { return _bolIsProductAdditionalDataEnabled; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_ADDITIONAL_DATA", value.ToString()); }
        }
        /// <summary>
        /// This is replacement of multi UnitQty
        /// This is DoubleQty Option
        /// </summary>
        public bool IsProductDoubleUnitEnabled {
            get { return _bolIsProductDoubleUnitEnabled; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_DOUBLE_UNIT_ENABLED", value.ToString()); }
        }
        public bool IsProductNamingTemplateEnabled {
            get { return _bolIsProductNamingTemplateEnabled; }
            // The template flag, the template string and the separator are three independent keys,
            // so the flag can be true while the template string is empty.
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_NAMING_TEMPLATE_ENABLED", value.ToString()); }
        }
        public string ProductNamingTemplateString {
            get { return _sProductNamingTemplateString; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_NAMING_TEMPLATE_STRING", value.ToString()); }
        }
        public string ProductNamingSeparator {
            get { return _sProductNamingSeparator; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_NAMING_SEPARATOR", value.ToString()); }
        }

        // New Product Set Proprties

        public int NewProductPurchaseUnitIndex {
            get { return _iNewProductPurchaseUnitIndex; }
            // Unit indexes are stored as integer text; nothing here checks them against a range of
            // units.
            set { RawCompanySetting.Setting.SetSetting("NEW_PRODUCT_PURCHASE_UNIT_INDEX", value.ToString()); }
        }
        public int NewProductSaleUnitIndex {
            get { return _iNewProductSaleUnitIndex; }
            set { RawCompanySetting.Setting.SetSetting("NEW_PRODUCT_SALE_UNIT_INDEX", value.ToString()); }
        }
        public double NewProductPurchaseQty {
            get { return _dblNewProductPurchaseQty; }
            // double.ToString() formats with the current culture, so the stored text uses that
            // culture's decimal separator. For example 1.5 is written as "1,5" under a culture
            // that uses a comma.
            set { RawCompanySetting.Setting.SetSetting("NEW_PRODUCT_PURCHASE_QTY", value.ToString()); }
        }
        public double NewProductSaleQty {
            get { return _dblNewProductSaleQty; }
            set { RawCompanySetting.Setting.SetSetting("NEW_PRODUCT_SALE_QTY", value.ToString()); }
        }
        public bool NewProductStockable {
            get { return _bolNewProductStockable; }
            set { RawCompanySetting.Setting.SetSetting("NEW_PRODUCT_STOCKABLE", value.ToString()); }
        }
        public bool ProductNameUpperCase {
            get { return _bolProductNameUpperCase; }
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_NAME_UPPER_CASE", value.ToString()); }
        }
        
        // FORMULA AND BATCH

        public bool NewProductFormulaEnabled {
            get { return _bolNewProductFormulaEnabled; }
            // Formula and batch defaults for new products are separate boolean keys with the
            // NEW_PRODUCT_ prefix.
            set { RawCompanySetting.Setting.SetSetting("NEW_PRODUCT_FORMULA_ENABLED", value.ToString()); }
        }
        public bool NewProductBatchEnabled {
            get { return _bolNewProductBatchEnabled; }
            set { RawCompanySetting.Setting.SetSetting("NEW_PRODUCT_BATCH_ENABLED", value.ToString()); }
        }

        // DRAFT MODE & PRINTING
        public string ProductPicturePath {
            get { return _sProductPicturePath; }
            // The path is stored as given; nothing here validates or normalises it.
            set { RawCompanySetting.Setting.SetSetting("PRODUCT_PIC_PATH", value); }
        }
        public string DraftPrintBatchFile {
            get { return _sDraftPrintBatchFile; }
            set { RawCompanySetting.Setting.SetSetting("DRAFT_PRINT_BATCH_FILE", value); }
        }
        public string DraftBillTemplateFileName {
            get { return _sDraftBillTemplateFileName; }
            set { RawCompanySetting.Setting.SetSetting("DRAFT_BILL_TEMPLATE_FILE_NAME", value); }
        }
        public bool DraftModeBillPrint {
            // This boolean key is stored independently of the batch file and template name strings
            // above it.
            get { return _bolDraftModeBillPrint; }
            set { RawCompanySetting.Setting.SetSetting("DRAFT_MODE_BILL_PRINT", value.ToString()); }
        }

        // Purchase
        public bool DocLevelPurchaseLedger {
            // The document-level flags for ledger, location and agent are independent keys. The
            // sale and sale-return flags below follow the same DOC_LEVEL_ naming with SALE and
            // SALE_RETURN.
            get { return _bolDocLevelPurchaseLedger; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_PURCHASE_LEDGER", value.ToString()); }
        }
        public bool DocLevelPurchaseLocation {
            get { return _bolDocLevelPurchaseLocation; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_PURCHASE_LOCATION", value.ToString()); }
        }
        public bool DocLevelPurchaseAgent {
            get { return _bolDocLevelPurchaseAgent; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_PURCHASE_AGENT", value.ToString()); }
        }
        public bool PurchaseEnablePartyTag {
            get { return _bolPurchaseEnablePartyTag; }
            // The party-tag keys use the DOC_ prefix followed by PURCHASE, SALE or SALE_RETURN,
            // not the DOC_LEVEL_ prefix of the flags next to them.
            set { RawCompanySetting.Setting.SetSetting("DOC_PURCHASE_ENABLE_PARTY_TAG", value.ToString()); }
        }
        public bool DocLevelSaleLedger {
            get { return _bolDocLevelSaleLedger; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_SALE_LEDGER", value.ToString()); }
        }
        public bool DocLevelSaleLocation {
            get { return _bolDocLevelSaleLocation; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_SALE_LOCATION", value.ToString()); }
        }
        public bool DocLevelSaleAgent {
            get { return _bolDocLevelSaleAgent; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_SALE_AGENT", value.ToString()); }
        }
        public bool SaleEnablePartyTag {
            get { return _bolSaleEnablePartyTag; }
            set { RawCompanySetting.Setting.SetSetting("DOC_SALE_ENABLE_PARTY_TAG", value.ToString()); }
        }
        public bool SaleAdditionalPartyData {
            get { return _bolSaleAdditionalPartyData; }
            set { RawCompanySetting.Setting.SetSetting("SALE_ADDITIONAL_PARTY_DATA", value.ToString()); }
        }
        public bool SaleShowTenderDialog {
            // The tender and settlement dialog flags are separate keys, so both can be true
            // together.
            get { return _bolSaleShowTenderDialog; }
            set { RawCompanySetting.Setting.SetSetting("SALE_SHOW_TENDER_DIALOG", value.ToString()); }
        }
        public bool SaleShowSettlementDialog {
            get { return _bolSaleShowSettlementDialog; }
            set { RawCompanySetting.Setting.SetSetting("SALE_SHOW_SETTLEMENT_DIALOG", value.ToString()); }
        }
        public bool SaleListPositiveStockables {
            get { return _bolSaleListPositiveStockables; }
            set { RawCompanySetting.Setting.SetSetting("SALE_LIST_POSITIVE_STOCKABLES", value.ToString()); }
        }
        public double LiquorLimitLitter {
            get { return _dLiquorLimitLitter; }
            // Stored under LIQUOR_LIMIT_LITTER with the same culture-dependent double formatting
            // as the new-product quantities.
            set { RawCompanySetting.Setting.SetSetting("LIQUOR_LIMIT_LITTER", value.ToString()); }
        }
        public int SaleDocProductRowLimit {
            get { return _iSaleDocProductRowLimit; }
            // The key is SALE_PRODUCT_ROW_LIMIT. The value is stored as integer text, and no range
            // is enforced here.
            set { RawCompanySetting.Setting.SetSetting("SALE_PRODUCT_ROW_LIMIT", value.ToString()); }
        }

        // Sale Return
        public bool DocLevelSaleReturnLedger {
            get { return _bolDocLevelSaleReturnLedger; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_SALE_RETURN_LEDGER", value.ToString()); }
        }
        public bool DocLevelSaleReturnLocation {
            get { return _bolDocLevelSaleReturnLocation; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_SALE_RETURN_LOCATION", value.ToString()); }
        }
        public bool DocLevelSaleReturnAgent {
            get { return _bolDocLevelSaleReturnAgent; }
            set { RawCompanySetting.Setting.SetSetting("DOC_LEVEL_SALE_RETURN_AGENT", value.ToString()); }
        }
        public bool SaleReturnEnablePartyTag {
            get { return _bolSaleReturnEnablePartyTag; }
            set { RawCompanySetting.Setting.SetSetting("DOC_SALE_RETURN_ENABLE_PARTY_TAG", value.ToString()); }
        }
        public bool SaleReturnBillAllowZeroOrNegativeValues {
            get { return _bolSaleReturnBillAllowZeroOrNegativeValues; }
            // The key ends in ZERO_VALUES although the property also names negative values. The
            // sale bill flag at the end uses the matching SALE_BILL_ALLOW_ZERO_VALUES key.
            set { RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_ALLOW_ZERO_VALUES", value.ToString()); }
        }

        // Barcode

        public bool SaleBillBarcodeEnabled {
            get { return _bolSaleBillBarcodeEnabled; }
            // The sale-bill barcode flag and the sale-bill zero-or-negative flag are separate
            // keys, each stored as "True" or "False".
            set { RawCompanySetting.Setting.SetSetting("SALE_BILL_BARCODE_ENABLED", value.ToString()); }
        }
        public bool SaleBillAllowZeroOrNegativeValues {
            get { return _bolSaleBillAllowZeroOrNegativeValues; }
            set { RawCompanySetting.Setting.SetSetting("SALE_BILL_ALLOW_ZERO_VALUES", value.ToString()); }
        }
    }
}
