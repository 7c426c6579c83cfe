/*
 * Copies each company-level setting from the shared RawCompanySetting.Setting store into the
 * private fields of CachedCompanySetting, so the rest of the class can answer from fields without
 * going back to the store. Each read passes a key and a fallback string to GetSetting. The text is
 * then turned into the field's type with Convert, an enum cast, the Version constructor or, for
 * the lock date, a guarded Convert.ToDateTime. A few fallbacks are built from fields set earlier
 * in the same call, so those values are snapshots taken during InitSettings. Calling InitSettings
 * again repeats the whole sequence of reads in the same order.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared.Encryption;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.SettingProvider
{
    /// <summary>
    /// Read/ write cache setting object
    /// </summary>
    public partial class CachedCompanySetting
    {
        #region Initialization     

        /// <summary>
        /// Reads every company setting from RawCompanySetting into the cached fields, each with a
        /// hard-coded fallback. The order of the reads matters in a few places: the company name,
        /// the auto round-off flag and the financial-year settings are loaded first because later
        /// reads use them. Most values go through Convert without a try/catch. A stored value that
        /// does not parse (a boolean other than True/False, or a number with letters) throws and
        /// ends the whole load part way, leaving later fields unset. Only the lock-date block
        /// handles bad input.
        /// </summary>
        public void InitSettings()
        { 
            // Kept as the raw string, not parsed, so any stored text is accepted here. Callers
            // that compare versions have to parse it themselves.
            _sDBVersion = RawCompanySetting.Setting.GetSetting("DB_VER", "0");
            
            // Module switches. A stored value must read True or False, in any letter case, or
            // Convert.ToBoolean throws.
            _bolIsFrontDeskModuleEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("FRONTDESK_MODULE_ENABLED", "False"));
            // Convert.ToBoolean trims white space around the text before parsing, so a stored "
            // true " gives true. Text such as "1", "0", "yes" or "on" throws a FormatException.
            _bolIsRestobarModuleEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_MODULE_ENABLED", "False"));
            // When a conversion throws, InitSettings stops at that line. Every field after it
            // keeps the value it held before the call, so a second call that fails part way leaves
            // a mix of fresh values and values from the earlier load.
            _bolIsPOSModuleEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("POS_MODULE_ENABLED", "False"));
            // Only the switch is read here. The JOB_ORDER_DOC_* settings further down are loaded
            // whatever this flag holds, so they carry values even when the flag is false.
            _bolJobOrderEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOB_ORDER_ENABLED", "False"));

            // Numeric ids are read as 64-bit integers. A blank stored value passed to
            // Convert.ToInt64 throws, so a key that exists but is empty is not treated like a
            // missing key.
            _iCompanyCountryID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("COMPANY_COUNTRY_ID", "1"));
            // The country and province defaults are separate constants, and nothing here ties the
            // province id to the country id. A stored value outside the Int64 range throws an
            // OverflowException rather than a FormatException.
            _iCompanyProvinceID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("COMPANY_PROVINCE_ID", "35"));            

            // VAT and GST are separate flags, and nothing here stops both being true at once.
            _bolIsVATEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("VAT_ENABLED", "False"));
            // With no stored values both tax flags are false, so a company with nothing saved
            // starts with neither tax mode on.
            _bolIsGSTEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("GST_ENABLED", "False")); 
            // The tax scheme is kept as text with the fallback "Regular". Any spelling or letter
            // case is stored as it is, so a comparison elsewhere sees exactly the stored
            // characters.
            _sTaxScheme = RawCompanySetting.Setting.GetSetting("TAX_SCHEME", "Regular");
            // The purchase and sale inclusive flags are separate keys. Purchase rates can be
            // flagged inclusive while sale rates are not, or the other way round.
            _bolPurchaseVATInclusive = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_VAT_INCLUSIVE", "False"));
            _bolSaleVATInclusive = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_VAT_INCLUSIVE", "False"));

            // The contact and registration fields from here down fall back to an empty string.
            // They are stored without parsing or trimming.
            _sAddressLine1 = RawCompanySetting.Setting.GetSetting("ADDRESS_LINE_1", "");
            _sAddressLine2 = RawCompanySetting.Setting.GetSetting("ADDRESS_LINE_2", "");
            _sPhoneNo = RawCompanySetting.Setting.GetSetting("PHONE_NO", "");
            _sWebSite = RawCompanySetting.Setting.GetSetting("WEB_SITE", "");
            // The registration numbers are loaded whatever the VAT and GST flags above hold, so a
            // GST number is cached even when GST_ENABLED is false.
            _sVATNo = RawCompanySetting.Setting.GetSetting("VAT_NO", "");
            _sGSTNo = RawCompanySetting.Setting.GetSetting("GST_NO", "");
            _sUINNo = RawCompanySetting.Setting.GetSetting("UIN_NO", "");
            _sCSTNo = RawCompanySetting.Setting.GetSetting("CST_NO", "");
            _sPAN = RawCompanySetting.Setting.GetSetting("PAN", "");
            _sDrugLicense = RawCompanySetting.Setting.GetSetting("DRUG_LICENSE", "");
            _sBabyFoodLicense = RawCompanySetting.Setting.GetSetting("BABY_FOOD_LICENSE", "");
            _sServiceTaxNo = RawCompanySetting.Setting.GetSetting("SERVICE_TAX_NO", "");
            // The other-info text has no length limit applied here and may contain line breaks or
            // any other characters that were stored.
            _sCompanyOtherInfo = RawCompanySetting.Setting.GetSetting("COMPANY_OTHER_INFO", "");
            // The company name must be loaded before the sale SMS and email defaults further down,
            // because both build their fallback text from this field.
            _sCompanyName = RawCompanySetting.Setting.GetSetting("COMPANY_NAME", "");
            // COMPANY_ID is kept as a string and is not parsed, unlike the country and province
            // ids, which go through Convert.ToInt64.
            _sCompanyAlias = RawCompanySetting.Setting.GetSetting("COMPANY_ALIAS", "");
            _sCompanyID = RawCompanySetting.Setting.GetSetting("COMPANY_ID", "");
            // COMPANY_TYPE is free text, so any stored string is kept as it is.
            _sCompanyType = RawCompanySetting.Setting.GetSetting("COMPANY_TYPE", "General");
            // PIN is kept as text, not converted to a number, so leading zeros in the stored value
            // are kept.
            _sPIN = RawCompanySetting.Setting.GetSetting("PIN", "");
            _sFAXNo = RawCompanySetting.Setting.GetSetting("FAX_NO", "");
            // The email address is stored as it is read. Its format is not checked here.
            _sEmail = RawCompanySetting.Setting.GetSetting("EMAIL", "");
            // This master round-off flag must be read before the per-document round-off settings.
            // Those use its current value as their default, so a document type with no stored
            // round-off setting follows this flag.
            _bolAutoRoundOffEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("AUTO_ROUND_OFF_ENABLED", "True"));            

            // A ledger id of 0 is the fallback for every tax ledger. Code using these ids must
            // treat 0 as "not configured" rather than as a real ledger.
            _iIGSTLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("IGST_LEDGER_ID", "0"));
            // Each tax ledger has its own key. The same ledger id stored under two keys is
            // accepted, so two tax ledgers can hold one id.
            _iCGSTLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("CGST_LEDGER_ID", "0"));
            _iSGSTLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("SGST_LEDGER_ID", "0"));
            // The cess ledger follows the same rule as the three GST ledgers above: a fallback of
            // 0 and a 64-bit parse.
            _iCessLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("CESS_LEDGER_ID", "0"));
            // The input and output tax type ids run as a fixed block from 1000 to 1007 by default.
            // Changing one default without the others can make two tax types share an id.
            _iIGSTInputTypeID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("IGST_INPUT_TYPE_ID", "1000"));
            // The input type ids are read one key at a time. A stored id is not checked against
            // the other seven type ids.
            _iCGSTInputTypeID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("CGST_INPUT_TYPE_ID", "1001"));
            _iSGSTInputTypeID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("SGST_INPUT_TYPE_ID", "1002"));                
            _iCessInputTypeID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("CESS_INPUT_TYPE_ID", "1003"));

            // Worked example: with no stored values the IGST input id is 1000 and the IGST output
            // id is 1004. While all eight keys keep their defaults, each output id is its input id
            // plus 4, so CGST goes from 1001 to 1005.
            _iIGSTOutputTypeID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("IGST_OUTPUT_TYPE_ID", "1004"));
            _iCGSTOutputTypeID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("CGST_OUTPUT_TYPE_ID", "1005"));
            _iSGSTOutputTypeID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("SGST_OUTPUT_TYPE_ID", "1006"));
            _iCessOutputTypeID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("CESS_OUTPUT_TYPE_ID", "1007"));
            
            // The RCM ledger ids form a third group of four, parallel to the tax ledgers above.
            // Each again falls back to 0.
            _iIGSTRCMLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("IGST_RCM_LEDGER_ID", "0"));
            _iCGSTRCMLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("CGST_RCM_LEDGER_ID", "0"));
            _iSGSTRCMLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("SGST_RCM_LEDGER_ID", "0"));
            _iCessRCMLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("CESS_RCM_LEDGER_ID", "0"));

            // RCM_PAYABLE_LEDGER_ID is a single id, not one per tax like the four RCM ledgers
            // above. Like them, it falls back to 0.
            _iRCMPayableLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RCM_PAYABLE_LEDGER_ID", "0"));

            // Defaults to true, so with no stored value the GST rate rule is applied to the amount
            // after discount.
            _bolGSTRuleRateAfterDiscount = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("GST_RULE_RATE_AFTER_DISCOUNT", "True")); 

            // The double-unit switch is read on its own. The new-product unit indexes further down
            // are loaded whatever it holds.
            _bolIsProductDoubleUnitEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_DOUBLE_UNIT_ENABLED", "False"));

            // The naming template flag and its template string are separate keys.
            _bolIsProductNamingTemplateEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_NAMING_TEMPLATE_ENABLED", "False"));
            // The template string is loaded even when the flag above is false, so both values sit
            // in the cache whatever the flag holds.
            _sProductNamingTemplateString = RawCompanySetting.Setting.GetSetting("PRODUCT_NAMING_TEMPLATE_STRING", "");
            // The separator is kept as it is read. There is no length check, so a multi-character
            // or empty separator is accepted.
            _sProductNamingSeparator = RawCompanySetting.Setting.GetSetting("PRODUCT_NAMING_SEPARATOR", "?").ToString();

            // The product field labels have English fallbacks and are taken as text. They are not
            // trimmed or checked for length here.
            _sProductNameLabel = RawCompanySetting.Setting.GetSetting("PRODUCT_NAME_LABEL", "Product");
            _sProductAliasLabel = RawCompanySetting.Setting.GetSetting("PRODUCT_ALIAS_LABEL", "Alias");
            _sProductCodeLabel = RawCompanySetting.Setting.GetSetting("PRODUCT_CODE_LABEL", "Code");
            _sProductTypeLabel = RawCompanySetting.Setting.GetSetting("PRODUCT_TYPE_LABEL", "Type");
            _sProductSizeLabel = RawCompanySetting.Setting.GetSetting("PRODUCT_SIZE_LABEL", "Size");
            _sProductNoteLabel = RawCompanySetting.Setting.GetSetting("PRODUCT_NOTE_LABEL", "Note");

            // These three labels name the agent, location and party-tag fields. Their per-document
            // switches are read later under the DOC_LEVEL_*_AGENT, DOC_LEVEL_*_LOCATION and
            // DOC_*_ENABLE_PARTY_TAG keys.
            _sDocFieldAgentLabel = RawCompanySetting.Setting.GetSetting("DOC_FIELD_AGENT_LABEL", "Agent");
            _sDocFieldLocationLabel = RawCompanySetting.Setting.GetSetting("DOC_FIELD_LOCATION_LABEL", "Location");
            _sDocFieldPartyTagLabel = RawCompanySetting.Setting.GetSetting("DOC_FIELD_PARTY_TAG_LABEL", "Party Tag");
            
            // Of the show flags read from here to the tax field, only barcode, purchase rate, sale
            // rate and MRP fall back to true. All the others fall back to false.
            _bolProductShowAliasField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_ALIAS_FIELD", "False"));
            _bolProductShowCodeField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_CODE_FIELD", "False"));
            _bolProductShowTypeField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_TYPE_FIELD", "False"));
            _bolProductShowSizeField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_SIZE_FIELD", "False"));
            // The barcode field is the only identity field (alias, code, type, size, barcode,
            // note) whose show flag falls back to true.
            _bolProductShowBarcodeField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_BARCODE_FIELD", "True"));
            _bolProductShowNoteField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_NOTE_FIELD", "False"));

            _bolProductShowPurcRateField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_PURC_RATE_FIELD", "True"));
            _bolProductShowPurcQtyField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_PURC_QTY_FIELD", "False"));            
            _bolProductShowPurcCashDiscField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_PURC_CASH_DISC_FIELD", "False"));

            _bolProductShowSaleRateField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_SALE_RATE_FIELD", "True"));
            _bolProductShowMRPField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_MRP_FIELD", "True"));
            _bolProductShowSaleQtyField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_SALE_QTY_FIELD", "False"));           
            _bolProductShowSaleCashDiscField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_SALE_CASH_DISC_FIELD", "False"));

            // The key PRODUCT_SHOW_TAX_FIELD does not follow the field's TaxMaster name. Renaming
            // the key means existing stored values are no longer read.
            _bolProductShowTaxMasterField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SHOW_TAX_FIELD", "False"));            
            // Each of the twenty skip flags falls back to false, so with no stored values no
            // product field is skipped. Show and skip are separate keys, and this method does not
            // reconcile a field that is both shown and skipped.
            _bolProductSkipNameField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_NAME_FIELD", "False"));
            _bolProductSkipAliasField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_ALIAS_FIELD", "False"));
            _bolProductSkipCodeField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_CODE_FIELD", "False"));
            _bolProductSkipGroupField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_GROUP_FIELD", "False"));
            _bolProductSkipCategoryField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_CATEGORY_FIELD", "False"));
            _bolProductSkipTypeField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_TYPE_FIELD", "False"));
            _bolProductSkipUnit1Field = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_UNIT1_FIELD", "False"));
            _bolProductSkipUnit2Field = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_UNIT2_FIELD", "False"));
            _bolProductSkipSizeField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_SIZE_FIELD", "False"));
            _bolProductSkipBarcodeField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_BARCODE_FIELD", "False"));
            _bolProductSkipNoteField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_NOTE_FIELD", "False"));
            _bolProductSkipPurcRateField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_PURC_RATE_FIELD", "False"));
            _bolProductSkipPurcUnitField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_PURC_UNIT_FIELD", "False"));
            _bolProductSkipPurcQtyField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_PURC_QTY_FIELD", "False"));            
            _bolProductSkipPurcCashDiscField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_PURC_CASH_DISC_FIELD", "False"));
            _bolProductSkipSaleRateField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_SALE_RATE_FIELD", "False"));
            _bolProductSkipMRPField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_MRP_FIELD", "False"));
            _bolProductSkipSaleUnitField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_SALE_UNIT_FIELD", "False"));
            _bolProductSkipSaleQtyField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_SALE_QTY_FIELD", "False"));            
            _bolProductSkipSaleCashDiscField = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SKIP_SALE_CASH_DISC_FIELD", "False"));            

            // Unit indexes are 32-bit and are not range-checked here. An index beyond the
            // product's unit list is not caught at load time.
            _iNewProductPurchaseUnitIndex = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("NEW_PRODUCT_PURCHASE_UNIT_INDEX", "0"));
            // Convert.ToInt32 accepts white space around the number and a leading sign, so " 1"
            // gives 1 and "-1" gives -1. "1.0" throws a FormatException, and a number beyond the
            // Int32 range throws an OverflowException.
            _iNewProductSaleUnitIndex = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("NEW_PRODUCT_SALE_UNIT_INDEX", "0"));
            // Quantities are parsed with the current culture's decimal separator. A value such as
            // "1.5" stored under a culture that uses a comma can fail to parse or give a different
            // number.
            _dblNewProductSaleQty = Convert.ToDouble(RawCompanySetting.Setting.GetSetting("NEW_PRODUCT_SALE_QTY", "1"));
            _dblNewProductPurchaseQty = Convert.ToDouble(RawCompanySetting.Setting.GetSetting("NEW_PRODUCT_PURCHASE_QTY", "0"));
            // Defaults to 11. It is not checked against zero or negative numbers.
            _iMinimumBarcodeLength = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("MINIMUM_BARCODE_LENGTH", "11"));
            // The upper-case flag falls back to true. Only the flag is stored here; no product
            // name is changed by this read.
            _bolProductNameUpperCase = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_NAME_UPPER_CASE", "True"));
            // New-product defaults: stockable falls back to true, formula and batch to false.
            _bolNewProductStockable = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("NEW_PRODUCT_STOCKABLE", "True"));
            _bolNewProductFormulaEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("NEW_PRODUCT_FORMULA_ENABLED", "False"));
            // NEW_PRODUCT_BATCH_ENABLED is a different key from PRODUCT_BATCH_ENABLED further
            // down. Each is loaded on its own, and neither takes its fallback from the other.
            _bolNewProductBatchEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("NEW_PRODUCT_BATCH_ENABLED", "False"));

            // Only the flag for numeric sizes is read. No size values are parsed here.
            _bolIsProductSizeDataTypeNumeric = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_SIZE_DATA_TYPE_NUMERIC", "False"));
            // The size and note category bindings are two separate flags, each falling back to
            // false.
            _bolBoundRelationProductSizeWithCategory = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BOUND_RELATION_PRODUCT_SIZE_WITH_CATEGORY", "False"));
            _bolBoundRelationProductNoteWithCategory = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BOUND_RELATION_PRODUCT_NOTE_WITH_CATEGORY", "False"));
            
            // PRODUCT_OPTIONAL_DATA and PRODUCT_ADDITIONAL_DATA further down are separate keys,
            // each falling back to false.
            _bolIsProductOptionalDataEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_OPTIONAL_DATA", "False"));

            // The picture switch and the picture folder are read as separate keys.
            _bolIsProductPictureEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_PIC_ENABLED", "False"));
            // The folder falls back to the relative name "Product Images", which resolves against
            // the working directory like the barcode paths below. It is loaded even when pictures
            // are off.
            _sProductPicturePath = RawCompanySetting.Setting.GetSetting("PRODUCT_PIC_PATH", "Product Images");

            _bolIsProductAdditionalDataEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_ADDITIONAL_DATA", "False"));
            
            // The casts to BarcodePrinterMode, BarcodeLabelColumn and BarcodePatternType do not
            // validate the value. Any integer is accepted, even one with no named member, and then
            // falls through in switch statements that use it.
            _bpmBarcodePrinterMode = (BarcodePrinterMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("BARCODE_PRINTER_MODE", "0"));
            // These are relative paths, so they resolve against the process working directory at
            // the time they are used.
            _sProductBarcodeTempleteFile = RawCompanySetting.Setting.GetSetting("PRODUCT_BARCODE_TEMPLETE_FILE", "Template\\SATO.bct");
            _sBarcodePrintBatchFile = RawCompanySetting.Setting.GetSetting("BARCODE_PRINT_BATCH_FILE", "Command\\BCTPRINT.bat");
            // The label column and the pattern type fall back to 0, like the printer mode, and
            // pass through the same unchecked cast.
            _blblColBarcodeLabelColumn = (BarcodeLabelColumn)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("BARCODE_LABEL_COLUMN", "0"));
            _bptBarcodePatternType = (BarcodePatternType)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("BARCODE_PATTERN_TYPE", "0"));
            // Field 1 defaults to the "@COMPANY_NAME" token, which is stored literally. Any
            // substitution happens where the barcode is printed, not here.
            _sPrductBarCodeDataField1 = RawCompanySetting.Setting.GetSetting("PRODUCT_BARCODE_DATA_FIELD_1", "@COMPANY_NAME");
            // Data fields 2 to 6 fall back to empty text. With no stored values only field 1
            // carries anything, the company-name token.
            _sPrductBarCodeDataField2 = RawCompanySetting.Setting.GetSetting("PRODUCT_BARCODE_DATA_FIELD_2", "");
            _sPrductBarCodeDataField3 = RawCompanySetting.Setting.GetSetting("PRODUCT_BARCODE_DATA_FIELD_3", "");
            _sPrductBarCodeDataField4 = RawCompanySetting.Setting.GetSetting("PRODUCT_BARCODE_DATA_FIELD_4", "");
            _sPrductBarCodeDataField5 = RawCompanySetting.Setting.GetSetting("PRODUCT_BARCODE_DATA_FIELD_5", "");
            _sPrductBarCodeDataField6 = RawCompanySetting.Setting.GetSetting("PRODUCT_BARCODE_DATA_FIELD_6", "");

            // The general batch switch falls back to false. The batch settings after it are read
            // even when it is false.
            _bolProductBatchEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PRODUCT_BATCH_ENABLED", "False"));
            // The dialog id defaults to 0. It is not checked against the dialogs that actually
            // exist.
            _iProductBatchInputDialogID = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PRODUCT_BATCH_INPUT_DIALOG_ID", "0"));
            // Batch-level rate and batch-level MRP are separate flags, each falling back to false.
            _bolBatchLevelRate =  Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BATCH_LEVEL_RATE", "False"));
            _bolBatchLevelMRP = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BATCH_LEVEL_MRP", "False"));
            // BATCH_INPUT_DATE and BATCH_DATE_FORMAT_MM_YY both fall back to true and are read
            // independently of each other.
            _bolBatchInputDate = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BATCH_INPUT_DATE", "True"));
            _bolBatchDateFormatMMYY = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BATCH_DATE_FORMAT_MM_YY", "True"));
            // The double and third quantity flags fall back to false. The third-quantity label
            // below is loaded whatever they hold.
            _bolBatchInputDoubleQty = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BATCH_INPUT_DOUBLE_QUANTITY", "False"));
            _bolBatchInputThirdQty = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BATCH_INPUT_THIRD_QUANTITY", "False"));
            _sBatchNameColLabel = RawCompanySetting.Setting.GetSetting("BATCH_NAME_LABEL", "Batch");
            _sBatchDateColLabel = RawCompanySetting.Setting.GetSetting("BATCH_DATE_LABEL", "Exp.-Date");
            // The three batch column labels have fixed English fallbacks and are kept as text.
            _sBatchThirdQtyColLabel = RawCompanySetting.Setting.GetSetting("BATCH_THIRD_QUANTITY_LABEL", "Third-Qty");
            // The additional batch field counts are not bounded here. A negative stored count is
            // accepted as it is.
            _iAdditionalBatchMasterTextFieldCount = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_MASTER_TEXT_FIELD_COUNT", "0"));
            // The four counts cover text and number fields for the batch master and the batch
            // transaction separately. All fall back to 0, and a value beyond the Int32 range
            // throws.
            _iAdditionalBatchMasterNumberFieldCount = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_MASTER_NUMBER_FIELD_COUNT", "0"));
            _iAdditionalBatchTranTextFieldCount = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_TRAN_TEXT_FIELD_COUNT", "0"));
            _iAdditionalBatchTranNumberFieldCount = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_TRAN_NUMBER_FIELD_COUNT", "0"));

            // Only the purchase key ends in SHOW_BID; the other five in this group end in SHOW_ID.
            // Stored keys must match this spelling exactly to be found.
            _bolPurchaseBatchShowBID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BATCH_SHOW_BID", "False"));
            _bolPurchaseReturnBatchShowID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BATCH_SHOW_ID", "False"));
            _bolSaleBatchShowID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BATCH_SHOW_ID", "False"));
            _bolSaleReturnBatchShowID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BATCH_SHOW_ID", "False"));
            _bolStockAdjustmentBatchShowID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_ADJUSTMENT_BATCH_SHOW_ID", "False"));
            _bolStockTransferBatchShowID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_TRANSFER_BATCH_SHOW_ID", "False"));
        
            // The ID, TID, barcode and single-mode groups each have six entries in the same order:
            // purchase, purchase return, sale, sale return, stock adjustment, stock transfer. All
            // 24 fall back to false.
            _bolPurchaseBatchShowTID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BATCH_SHOW_TID", "False"));
            _bolPurchaseReturnBatchShowTID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BATCH_SHOW_TID", "False"));
            _bolSaleBatchShowTID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BATCH_SHOW_TID", "False"));
            _bolSaleReturnBatchShowTID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BATCH_SHOW_TID", "False"));
            _bolStockAdjustmentBatchShowTID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_ADJUSTMENT_BATCH_SHOW_TID", "False"));
            _bolStockTransferBatchShowTID = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_TRANSFER_BATCH_SHOW_TID", "False"));

            _bolPurchaseBatchShowBarcode = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BATCH_SHOW_BARCODE", "False"));
            _bolPurchaseReturnBatchShowBarcode = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BATCH_SHOW_BARCODE", "False"));
            _bolSaleBatchShowBarcode = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BATCH_SHOW_BARCODE", "False"));
            _bolSaleReturnBatchShowBarcode = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BATCH_SHOW_BARCODE", "False"));
            _bolStockAdjustmentBatchShowBarcode = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_ADJUSTMENT_BATCH_SHOW_BARCODE", "False"));
            _bolStockTransferBatchShowBarcode = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_TRANSFER_BATCH_SHOW_BARCODE", "False"));

            _bolPurchaseBatchModeSingle = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BATCH_MODE_SINGLE", "False"));
            _bolPurchaseReturnBatchModeSingle = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BATCH_MODE_SINGLE", "False"));
            _bolSaleBatchModeSingle = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BATCH_MODE_SINGLE", "False"));
            _bolSaleReturnBatchModeSingle = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BATCH_MODE_SINGLE", "False"));
            _bolStockAdjustmentBatchModeSingle = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_ADJUSTMENT_BATCH_MODE_SINGLE", "False"));
            _bolStockTransferBatchModeSingle = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_TRANSFER_BATCH_MODE_SINGLE", "False"));

            // The draft-mode flag falls back to false. The draft batch file and template below are
            // loaded whatever it holds.
            _bolDraftModeBillPrint = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DRAFT_MODE_BILL_PRINT", "False"));
            // The copy count is not clamped. A stored 0 or a negative number reaches the print
            // code unchanged.
            _iSaleBillPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("BILL_PRINT_COPY", "1"));
            // The prompt flag and the copy count above are separate keys, and the count is loaded
            // even when prompting is on.
            _bolSaleBillPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PROMPT_BILL_PRINT_COPY", "False"));
            // The key is spelled USE_TEMPLETE_IN_SALE_BILL. A stored value under a different
            // spelling is not read, and the field falls back to true.
            _bolUseTemplateInSaleBill = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("USE_TEMPLETE_IN_SALE_BILL", "True"));
            // The key PROMPT_TEMPLATE_SELECTION has no SALE prefix, but its value goes only into
            // the sale voucher field here.
            _bolSaleVoucherPromptTemplateSelection = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PROMPT_TEMPLATE_SELECTION", "False"));
            // The draft print batch file is relative, like the barcode batch file.
            _sDraftPrintBatchFile = RawCompanySetting.Setting.GetSetting("DRAFT_PRINT_BATCH_FILE", "Command\\DFTPRINT.bat");
            // The draft template falls back to a .dll name rather than an .rpt report.
            _sDraftBillTemplateFileName = RawCompanySetting.Setting.GetSetting("DRAFT_BILL_TEMPLATE_FILE_NAME", "DefaultDraftBill.dll");
            // 0 is the default and is kept as it is. What 0 lines per bill means is left to the
            // printing code.
            _iTotalLinesPerBill = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("TOTAL_LINES_PER_BILL", "0"));

            // Audit falls back to true for purchase, purchase return, sale, sale return, cash
            // book, journal, debit note and credit note alike.
            _bolPurchaseDocAuditEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_AUDIT_ENABLED", "True"));
            // The additional-data template ids fall back to 0 for every document type that has
            // one.
            _iPurchaseDocAdditionalDataTemplateID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("PURCHASE_ADDITIONAL_TEMPLATE_ID", "0"));
            // On each document type, the document-level ledger falls back to true, while location
            // and agent fall back to false.
            _bolDocLevelPurchaseLedger = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_PURCHASE_LEDGER", "True"));
            _bolDocLevelPurchaseLocation = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_PURCHASE_LOCATION", "False"));
            _bolDocLevelPurchaseAgent = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_PURCHASE_AGENT", "False"));
            _bolPurchaseEnablePartyTag = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_PURCHASE_ENABLE_PARTY_TAG", "False"));
            _bolPurchaseBillBarcodePrintEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_BARCODE_PRINT_ENABLED", "False"));
            // The allow-zero flag falls back to true for purchase, purchase return, sale and sale
            // return. It falls back to false for cash book, journal, debit note, credit note and
            // issue vouchers.
            _bolPurchaseBillAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_ALLOW_ZERO_VALUES", "True"));            
            // The rate master and discount master switches are separate keys for purchase here and
            // for sale further down.
            _bolPurchaseBillRateMasterEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_RATE_MASTER_ENABLED", "False"));
            _bolPurchaseBillDiscountMasterEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_DISCOUNT_MASTER_ENABLED", "False"));
            _bolPurchaseDocShowQtyTotal = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_SHOW_QTY_TOTAL", "True"));
            // Quantity total and product balance both fall back to true for purchase documents.
            // The info panel below falls back to false.
            _bolPurchaseDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_SHOW_PRODUCT_BALANCE", "True"));
            // The info panel flag falls back to false on every document type that has one.
            _bolPurchaseDocShowInfoPanel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_SHOW_INFO_PANEL", "False"));
            // The default is the master auto round-off flag as text, "True" or "False", so
            // Convert.ToBoolean can always parse the fallback.
            _bolPurchaseDocRoundOffEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_ROUND_OFF_ENABLED", _bolAutoRoundOffEnabled.ToString()));
            // Auto tax composite falls back to true and is read only for purchase documents in
            // this method.
            _bolPurchaseDocAutoTaxComposite = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_AUTO_TAX_COMPOSITE", "True"));
            // Updating rates on add and updating rates on edit are separate keys, so one can be on
            // while the other is off.
            _bolPurchaseDocUpdateRateOnAddDoc = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_UPDATE_RATE_ON_ADD_DOC", "False"));
            _bolPurchaseDocUpdateRateOnEditDoc = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_UPDATE_RATE_ON_EDIT_DOC", "False"));
            // Display mode 2 is the default for every document. The cast does not check that 2, or
            // the stored value, is a defined LedgerBalanceDisplayMode.
            _lbdmPurchaseDocLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PURCHASE_BILL_LEDGER_BALANCE_DISPLAY_MODE", "2"));
            // The default is Purchase's numeric value turned into a string, so it follows the
            // enum if its members are renumbered. A stored number is only as stable as the enum's
            // numbering.
            _doctypePurchaseDocCreditBillSource = (DocumentType)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PURCHASE_DOC_CREDIT_BILL_SOURCE", ((int)DocumentType.Purchase).ToString()));
            // Purchase and sale reference formats default to empty. Returns, notes and similar
            // documents default to a "{0}" pattern. If such a pattern is passed to string.Format
            // with 15, "PR-{0}" gives "PR-15". A stored format with unmatched braces would make
            // string.Format throw.
            _sPurchaseDocRefNoFormat = RawCompanySetting.Setting.GetSetting("PURCHASE_REF_NO_FORMAT", "").ToString();


            // The purchase-return block repeats most purchase keys with a RETURN infix. It has no
            // auto-tax-composite or update-rate keys of its own.
            _bolPurchaseReturnAuditEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BILL_AUDIT_ENABLED", "True"));
            // A template id of 0 is stored as it is. This method gives 0 no special meaning.
            _iPurchaseReturnDocAdditionalDataTemplateID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_ADDITIONAL_TEMPLATE_ID", "0"));
            _bolDocLevelPurchaseReturnLedger = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_PURCHASE_RETURN_LEDGER", "True"));
            _bolDocLevelPurchaseReturnLocation = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_PURCHASE_RETURN_LOCATION", "False"));
            _bolDocLevelPurchaseReturnAgent = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_PURCHASE_RETURN_AGENT", "False"));
            _bolPurchaseReturnEnablePartyTag = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_PURCHASE_RETURN_ENABLE_PARTY_TAG", "False"));            
            _bolPurchaseReturnBillAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BILL_ALLOW_ZERO_VALUES", "True"));
            _bolPurchaseReturnDocShowQtyTotal = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BILL_SHOW_QTY_TOTAL", "True"));
            _bolPurchaseReturnDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BILL_SHOW_PRODUCT_BALANCE", "True"));
            _bolPurchaseReturnDocShowInfoPanel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BILL_SHOW_INFO_PANEL", "False"));
            // Worked example: if AUTO_ROUND_OFF_ENABLED holds "False" and this key is missing, the
            // fallback text is "False" and the field is false. A stored "True" under this key
            // still gives true.
            _bolPurchaseReturnDocRoundOffEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BILL_ROUND_OFF_ENABLED", _bolAutoRoundOffEnabled.ToString()));
            _lbdmPurchaseReturnDocLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_BILL_LEDGER_BALANCE_DISPLAY_MODE", "2"));
            // Same default rule as the purchase format above, with the "PR-" prefix.
            _sPurchaseReturnDocRefNoFormat = RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_REF_NO_FORMAT", "PR-{0}").ToString();

            // Purchase orders read fewer keys: no audit, round-off, reference-format or party-tag
            // keys are read for them here.
            _iPurchaseOrderDocAdditionalDataTemplateID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("PURCHASE_ORDER_ADDITIONAL_TEMPLATE_ID", "0"));
            _bolPurchaseOrderDocShowQtyTotal = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_ORDER_SHOW_QTY_TOTAL", "True"));
            _bolPurchaseOrderDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_ORDER_SHOW_PRODUCT_BALANCE", "True"));
            _lbdmPurchaseOrderDocLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PURCHASE_ORDER_LEDGER_BALANCE_DISPLAY_MODE", "2"));

            // The sale block reads the most keys of any document type, including stock alerts,
            // dialogs, SMS and email.
            _bolSaleDocAuditEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_AUDIT_ENABLED", "True"));
            _iSaleDocAdditionalDataTemplateID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("SALE_ADDITIONAL_TEMPLATE_ID", "0"));
            // The liquor limit is a double parsed in the current culture. 0 is the default and is
            // not treated as a special value here.
            _dLiquorLimitLitter = Convert.ToDouble(RawCompanySetting.Setting.GetSetting("LIQUOR_LIMIT_LITTER", "0"));
            // The sale row limit defaults to 100 and has no lower bound here.
            _iSaleDocProductRowLimit = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("SALE_PRODUCT_ROW_LIMIT", "100")); 
            // Blocking a save on negative stock is a separate key from the three alert flags that
            // follow. All four fall back to false.
            _bolSalePreventNegativeStockSave = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_PREVENT_NEGATIVE_STOCK_SAVE", "False"));
            _bolSaleNegativeStockAlertDocLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_DOC_LEVEL_NEGATIVE_STOCK_ALERT", "False"));
            _bolSaleNegativeStockAlertRowLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ROW_LEVEL_NEGATIVE_STOCK_ALERT", "False"));
            // The stock-level alert is a row-level flag only; there is no document-level key for
            // it here.
            _bolSaleStockLevelAlertRowLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ROW_LEVEL_STOCK_LEVEL_ALERT", "False"));
            _bolDocLevelSaleLedger = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_SALE_LEDGER", "True"));
            _bolDocLevelSaleLocation = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_SALE_LOCATION", "False"));
            _bolDocLevelSaleAgent = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_SALE_AGENT", "False"));
            _bolSaleEnablePartyTag = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_SALE_ENABLE_PARTY_TAG", "False"));            
            // The sale key is SALE_BILL_BARCODE_ENABLED, while the purchase key is
            // PURCHASE_BILL_BARCODE_PRINT_ENABLED. The two are not named in parallel.
            _bolSaleBillBarcodeEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_BARCODE_ENABLED", "False"));
            _bolSaleBillAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_ALLOW_ZERO_VALUES", "True"));            
            _bolSaleBillRateMasterEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_RATE_MASTER_ENABLED", "False"));
            _bolSaleBillDiscountMasterEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_DISCOUNT_MASTER_ENABLED", "False"));
            // The additional party data flag is read for sale only and falls back to false.
            _bolSaleAdditionalPartyData = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ADDITIONAL_PARTY_DATA", "False"));
            // The tender dialog and the settlement dialog are separate flags, and both may be true
            // at once.
            _bolSaleShowTenderDialog = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_SHOW_TENDER_DIALOG", "False"));            
            _bolSaleShowSettlementDialog = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_SHOW_SETTLEMENT_DIALOG", "False"));
            // The positive-stockables listing flag falls back to false.
            _bolSaleListPositiveStockables = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_LIST_POSITIVE_STOCKABLES", "False"));            
            _bolSaleDocShowQtyTotal = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_SHOW_QTY_TOTAL", "True"));
            _bolSaleDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_SHOW_PRODUCT_BALANCE", "True"));
            _bolSaleDocShowInfoPanel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_SHOW_INFO_PANEL", "False"));            
            // The sale round-off fallback is taken from the master flag the same way as the
            // purchase and return round-off settings.
            _bolSaleDocRoundOffEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_BILL_ROUND_OFF_ENABLED", _bolAutoRoundOffEnabled.ToString()));
            // The overall cash discount flag exists only for sale documents here and falls back to
            // false.
            _bolSaleDocOverallCashDiscountEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_DOC_OVERALL_CASH_DISCOUNT_ENABLED", "False"));
            // Every ledger balance display mode in this method falls back to 2: purchase, return
            // and order documents, cash book, journal, notes and issue vouchers.
            _lbdmSaleDocLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("SALE_BILL_LEDGER_BALANCE_DISPLAY_MODE", "2"));
            // Same rule as the purchase credit-bill source: the default is the numeric value of
            // DocumentType.Sale.
            _doctypeSaleDocCreditBillSource = (DocumentType)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("SALE_DOC_CREDIT_BILL_SOURCE", ((int)DocumentType.Sale).ToString()));
            // The SMS switch is read before the message, and the message below is loaded whether
            // the switch is on or off.
            _bolSaleDocSMSEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_DOC_SEND_SMS_ADD_BILL", "False"));
            // string.Format fills only {0} with the company name. The @BILLNO, @BILLDATE and
            // @AMOUNT tokens stay literal for replacement when the message is sent. A company name
            // containing braces is safe here, because it is an argument and not part of the
            // format.
            string sDfltSaleDocSMS= string.Format("Greetings from {0}, thank you for shopping with us. Your bill number @BILLNO dated @BILLDATE of Rs. @AMOUNT has been raised.", _sCompanyName);
            // A stored message replaces the whole default. It is not run through string.Format, so
            // it never picks up the company name automatically.
            _sSaleDocSMSMessage = RawCompanySetting.Setting.GetSetting("SALE_DOC_SMS_MESSAGE", sDfltSaleDocSMS).ToString();
            // Built from the company name loaded earlier. The subject is fixed at load time, so a
            // later change to the name does not update it unless the settings are loaded again.
            string sDfltSaleDocEmailSubject = string.Format("Your bill at {0}", _sCompanyName);
            // Worked example: when COMPANY_NAME is empty, the default subject is "Your bill at "
            // with a trailing space.
            _sSaleDocEmailSubject = RawCompanySetting.Setting.GetSetting("SALE_DOC_EMAIL_SUBJECT", sDfltSaleDocEmailSubject).ToString();            
            // The email switch is read after the subject, and both are loaded independently of the
            // SMS settings.
            _bolSaleDocEmailEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_DOC_SEND_EMAIL_ADD_BILL", "False"));
            // The sale reference format falls back to empty text, as the purchase format does.
            _sSaleDocRefNoFormat = RawCompanySetting.Setting.GetSetting("SALE_REF_NO_FORMAT", "").ToString();

            // The sale-return block mirrors the purchase-return block key for key, with
            // SALE_RETURN in place of PURCHASE_RETURN.
            _bolSaleReturnDocAuditEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_AUDIT_ENABLED", "True"));
            _iSaleReturnDocAdditionalDataTemplateID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("SALE_RETURN_ADDITIONAL_TEMPLATE_ID", "0"));
            _bolDocLevelSaleReturnLedger = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_SALE_RETURN_LEDGER", "True"));
            _bolDocLevelSaleReturnLocation = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_SALE_RETURN_LOCATION", "False"));
            _bolDocLevelSaleReturnAgent = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_LEVEL_SALE_RETURN_AGENT", "False"));
            _bolSaleReturnEnablePartyTag = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DOC_SALE_RETURN_ENABLE_PARTY_TAG", "False"));            
            _bolSaleReturnBillAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_ALLOW_ZERO_VALUES", "True"));
            _bolSaleReturnDocShowQtyTotal = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_SHOW_QTY_TOTAL", "True"));
            _bolSaleReturnDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_SHOW_PRODUCT_BALANCE", "True"));
            _bolSaleReturnDocShowInfoPanel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_SHOW_INFO_PANEL", "False"));
            _bolSaleReturnDocRoundOffEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_ROUND_OFF_ENABLED", _bolAutoRoundOffEnabled.ToString()));
            _lbdmSaleReturnDocLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_LEDGER_BALANCE_DISPLAY_MODE", "2"));
            // Literal braces in a stored format must be doubled for string.Format. For example,
            // "{{SR}}-{0}" with 42 gives "{SR}-42".
            _sSaleReturnDocRefNoFormat = RawCompanySetting.Setting.GetSetting("SALE_RETURN_REF_NO_FORMAT", "SR-{0}").ToString();

            // Sale orders read the same four keys as purchase orders: template id, quantity total,
            // product balance and display mode.
            _iSaleOrderDocAdditionalDataTemplateID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("SALE_ORDER_ADDITIONAL_TEMPLATE_ID", "0"));
            _bolSaleOrderDocShowQtyTotal = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ORDER_SHOW_QTY_TOTAL", "True"));
            _bolSaleOrderDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ORDER_SHOW_PRODUCT_BALANCE", "True"));
            _lbdmSaleOrderDocLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("SALE_ORDER_LEDGER_BALANCE_DISPLAY_MODE", "2"));

            // The cash book falls back to audit on, zero values off and agent off.
            _bolCashBookAuditEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CASH_BOOK_AUDIT_ENABLED", "True"));
            _bolCashBookAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CASH_BOOK_ALLOW_ZERO_VALUES", "False"));
            // The cash book agent key is CASH_BOOK_ENABLE_AGENT rather than a DOC_LEVEL key,
            // unlike sale and purchase.
            _bolCashBookEnableAgent = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CASH_BOOK_ENABLE_AGENT", "False"));
            _lbdmCashBookLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("CASH_BOOK_LEDGER_BALANCE_DISPLAY_MODE", "2"));

            // Journal vouchers read only audit, allow-zero and display mode here. Their template,
            // copy count, prompt, party adjustment and series keys come further down.
            _bolJournalVoucherAuditEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOURNAL_VOUCHER_AUDIT_ENABLED", "True"));
            _bolJournalVoucherAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOURNAL_VOUCHER_ALLOW_ZERO_VALUES", "False"));
            _lbdmJournalVoucherLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("JOURNAL_VOUCHER_LEDGER_BALANCE_DISPLAY_MODE", "2"));

            // Debit and credit notes mirror each other key for key: audit on, zero values off,
            // document-level agent off, display mode 2, and a reference format with a DN- or CN-
            // prefix.
            _bolDebitNoteVoucherAuditEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DEBITNOTE_VOUCHER_AUDIT_ENABLED", "True"));
            _bolDebitNoteVoucherAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DEBITNOTE_VOUCHER_ALLOW_ZERO_VALUES", "False"));
            _bolDebitNoteVoucherDocLevelAgent = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DEBITNOTE_VOUCHER_DOC_LEVEL_AGENT", "False"));
            _lbdmDebitNoteVoucherLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("DEBITNOTE_VOUCHER_LEDGER_BALANCE_DISPLAY_MODE", "2"));
            // Worked example: the fallback "DN-{0}" with a number of 7 passed to string.Format
            // gives "DN-7".
            _sDebitNoteDocRefNoFormat = RawCompanySetting.Setting.GetSetting("DEBIT_NOTE_REF_NO_FORMAT", "DN-{0}").ToString();

            
            _bolCreditNoteVoucherAuditEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CREDITNOTE_VOUCHER_AUDIT_ENABLED", "True"));
            _bolCreditNoteVoucherAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CREDITNOTE_VOUCHER_ALLOW_ZERO_VALUES", "False"));
            _bolCreditNoteVoucherDocLevelAgent = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CREDITNOTE_VOUCHER_DOC_LEVEL_AGENT", "False"));
            _lbdmCreditNoteVoucherLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("CREDITNOTE_VOUCHER_LEDGER_BALANCE_DISPLAY_MODE", "2"));
            _sCreditNoteDocRefNoFormat = RawCompanySetting.Setting.GetSetting("CREDIT_NOTE_REF_NO_FORMAT", "CN-{0}").ToString();

            // The issue voucher's row-level negative-stock alert is the only negative-stock alert
            // in this method that falls back to true. Its document-level alert falls back to
            // false, as all the others do.
            _bolIssueVoucherNegativeStockAlertDocLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("ISSUE_DOC_LEVEL_NEGATIVE_STOCK_ALERT", "False"));
            _bolIssueVoucherNegativeStockAlertRowLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("ISSUE_ROW_LEVEL_NEGATIVE_STOCK_ALERT", "True"));
            _bolIssueVoucherAllowZeroOrNegativeValues = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("ISSUE_VOUCHER_ALLOW_ZERO_VALUES", "False"));
            // The issue voucher key ends in LEDGER_BALANCE_DISPLAY_MODE, like the others, and goes
            // through the same unchecked cast.
            _lbdmIssueVoucherLedgerBalanceDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("ISSUE_VOUCHER_LEDGER_BALANCE_DISPLAY_MODE", "2"));
            _bolIssueVoucherShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("ISSUE_VOUCHER_SHOW_PRODUCT_BALANCE", "True"));            

            _bolInterStockNegativeStockAlertDocLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("INTER_STOCK_DOC_LEVEL_NEGATIVE_STOCK_ALERT", "False"));
            _bolInterStockNegativeStockAlertRowLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("INTER_STOCK_ROW_LEVEL_NEGATIVE_STOCK_ALERT", "False"));            
            // The inter-stock document series falls back to empty text and is kept as a string.
            _sInterStockTransferDocSeries = RawCompanySetting.Setting.GetSetting("INTER_STOCK_TRANSFER_DOC_SERIES", "");
            _bolInterStockDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("INTER_STOCK_TRANSFER_DOC_SHOW_PRODUCT_BALANCE", "True"));
            _bolInterStockDocShowInfoPanel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("INTER_STOCK_TRANSFER_SHOW_INFO_PANEL", "False"));
            // The inter-stock quantity total falls back to false. The purchase, purchase-return,
            // purchase-order, sale, sale-return and sale-order quantity totals fall back to true.
            _bolInterStockDocShowQtyTotal = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("INTER_STOCK_TRANSFER_SHOW_QTY_TOTAL", "False"));

            _bolProductionConsumptionNegativeStockAlertDocLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PROD_CONSUMPTION_DOC_LEVEL_NEGATIVE_STOCK_ALERT", "False"));
            _bolProductionConsumptionNegativeStockAlertRowLevel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PROD_CONSUMPTION_ROW_LEVEL_NEGATIVE_STOCK_ALERT", "False"));
            // This production-consumption flag is read from a STOCK_ADJ key. The template file and
            // print-copy settings further down read STOCK_ADJ keys in the same way. Renaming
            // either side splits what is currently one stored value.
            _bolProductionConsumptionDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_ADJ_DOC_SHOW_PRODUCT_BALANCE", "True"));            
            
            // The info-panel key is STOCK_ADJ_SHOW_INFO_PANEL, and its value lands in the
            // stock-adjustment field.
            _bolStockAdjDocShowInfoPanel = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_ADJ_SHOW_INFO_PANEL", "False"));

            // Increasing the product in order receive falls back to true.
            _bolIncreaseProductInOrderReceive = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("INCREASE_PRODUCT_IN_ORDER_RECEIVE", "True"));
            // The default is 90. There is no lower or upper bound here.
            _iMaxDaysOfDelivery = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("MAX_DAYS_OF_DELIVERY", "90"));

            // The JOB_ORDER and JOB_PROCESS keys feed fields named OrderReceive and OrderProcess.
            // Searching by one name does not find the other.
            _bolOrderReceiveDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOB_ORDER_DOC_SHOW_PRODUCT_BALANCE", "False"));
            _bolOrderReceiveDocAutoProcessWithoutFormula = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOB_ORDER_DOC_AUTO_PROCESS_WITHOUT_FORMULA", "False"));
            _bolOrderProcessDocShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOB_PROCESS_DOC_SHOW_PRODUCT_BALANCE", "False"));

            // The debit and credit note series strings are separate from the enable-series flags
            // near the end. Both are loaded whatever the flags hold.
            _sDebitNoteDocSeries = RawCompanySetting.Setting.GetSetting("DEBIT_NOTE_DOC_SERIES", "");
            _sCreditNoteDocSeries = RawCompanySetting.Setting.GetSetting("CREDIT_NOTE_DOC_SERIES", "");

            // Template paths are relative and use Windows separators. Whether the file exists is
            // not checked at load time.
            _sPurchaseVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("PURCHASE_VOUCHER_TEMPLATE_FILE", "CReports\\Purchase Voucher Formats\\PurchaseVoucher.rpt").ToString();
            // Each voucher template path falls back to a file under its own CReports subfolder.
            _sPurchaseReturnVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_VOUCHER_TEMPLATE_FILE", "CReports\\Purchase Return Voucher Formats\\PurchaseReturnVoucher.rpt").ToString();
            _sPurchaseOrderVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("PURCHASE_ORDER_VOUCHER_TEMPLATE_FILE", "CReports\\Purchase Order Voucher Formats\\PurchaseOrderVoucher.rpt").ToString();

            // The key is spelled SALE_BILL_TEMPLE_FILE. A value stored under any other spelling is
            // not read.
            _sSaleBillTempleFile = RawCompanySetting.Setting.GetSetting("SALE_BILL_TEMPLE_FILE", "CReports\\Sale Bill Formats\\SaleBill.rpt");
            _sSaleReturnMemoTemplateFile = RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_TEMPLATE_FILE", "CReports\\Return Memos\\SaleReturnMemo.rpt").ToString();
            _sSaleOrderVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("SALE_ORDER_VOUCHER_TEMPLATE_FILE", "CReports\\Sale Order Voucher Formats\\SaleOrderVoucher.rpt").ToString();            
            
            // Receipts and payments have separate template files. They share one copy count and
            // one prompt flag, read under the CASH_BOOK_MEMO keys below.
            _sCashBookReceiptTemplateFile = RawCompanySetting.Setting.GetSetting("CASH_BOOK_RECEIPT_TEMPLATE_FILE", "CReports\\Cash Memo Formats\\ReceiptVoucher.rpt");
            _sCashBookPaymentTemplateFile = RawCompanySetting.Setting.GetSetting("CASH_BOOK_PAYMENT_TEMPLATE_FILE", "CReports\\Cash Memo Formats\\DebitVoucher.rpt");
            _sJournalVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("JOURNAL_VOUCHER_TEMPLATE_FILE", "CReports\\Journal Voucher Formats\\JournalVoucher.rpt").ToString();
            _sDebitNoteVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("DEBITNOTE_VOUCHER_TEMPLATE_FILE", "CReports\\Debit Note Voucher Formats\\DebitNoteVoucher.rpt").ToString();
            _sCreditNoteVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("CREDITNOTE_VOUCHER_TEMPLATE_FILE", "CReports\\Credit Note Voucher Formats\\CreditNoteVoucher.rpt").ToString();

            _sIssueVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("ISSUE_VOUCHER_TEMPLATE_FILE", "CReports\\Issue Voucher Formats\\IssueVoucher.rpt").ToString();
            _sInterStockVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("INTER_STOCK_TRANSFER_VOUCHER_TEMPLATE_FILE", "CReports\\Inter-Stock Voucher Formats\\InterStockVoucher.rpt").ToString();
            _sProdConsumVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("STOCK_ADJ_VOUCHER_TEMPLATE_FILE", "CReports\\Production-Consumption Voucher Formats\\ProductionConsumptionVoucher.rpt").ToString();

            // The order receipt template is read from a JOB_ORDER key, while the process template
            // uses PROCESS_VOUCHER.
            _sOrderReceiptTemplateFile = RawCompanySetting.Setting.GetSetting("JOB_ORDER_DOC_RECEIPT_TEMPLATE_FILE", "CReports\\Order Receipt Formats\\Order.rpt");
            _sProcessVoucherTemplateFile = RawCompanySetting.Setting.GetSetting("PROCESS_VOUCHER_TEMPLATE_FILE", "CReports\\Order Process Formats\\Process.rpt").ToString();

            // Print copy counts default to 1 and are not validated.
            _iPurchaseVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PURCHASE_VOUCHER_PRINT_COPY", "1"));
            _iPurchaseReturnVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_VOUCHER_PRINT_COPY", "1"));
            _iPurchaseOrderVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PURCHASE_ORDER_VOUCHER_PRINT_COPY", "1"));
                        
            // The sale bill copy count was already read earlier as BILL_PRINT_COPY, so sale bills
            // are not repeated in this group.
            _iSaleReturnMemoPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_PRINT_COPY", "1"));            
            _iSaleOrderVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("SALE_ORDER_VOUCHER_PRINT_COPY", "1"));            
            
            _iCashBookMemoPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("CASH_BOOK_MEMO_PRINT_COPY", "1"));
            _iJournalVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("JOURNAL_VOUCHER_PRINT_COPY", "1"));
            _iDebitNoteVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("DEBITNOTE_VOUCHER_PRINT_COPY", "1"));
            _iCreditNoteVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("CREDITNOTE_VOUCHER_PRINT_COPY", "1"));
            
            // Issue, inter-stock and production-consumption copy counts each fall back to 1.
            _iIssueVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("ISSUE_VOUCHER_PRINT_COPY", "1"));
            _iInterStockVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("INTER_STOCK_TRANSFER_VOUCHER_PRINT_COPY", "1"));
            _iProdConsumVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("STOCK_ADJ_VOUCHER_PRINT_COPY", "1"));

            _iOrderReceiptPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("JOB_ORDER_DOC_RECEIPT_PRINT_COPY", "1"));
            _iProcessVoucherPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("PROCESS_VOUCHER_PRINT_COPY", "1"));
                        

            // These 14 prompt flags pair one to one with the 14 copy counts above. All fall back
            // to false.
            _bolPurchaseVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_VOUCHER_PROMPT_PRINT_COPY", "False"));
            _bolPurchaseReturnVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_VOUCHER_PROMPT_PRINT_COPY", "False"));
            _bolPurchaseOrderVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_ORDER_VOUCHER_PROMPT_PRINT_COPY", "False"));

            _bolSaleReturnMemoPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_BILL_PROMPT_PRINT_COPY", "False"));            
            _bolSaleOrderVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ORDER_VOUCHER_PROMPT_PRINT_COPY", "False"));                                    

            _bolCashMemoPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CASH_BOOK_MEMO_PROMPT_PRINT_COPY", "False"));
            _bolJournalVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOURNAL_VOUCHER_PROMPT_PRINT_COPY", "False"));
            _bolDebitNoteVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DEBITNOTE_VOUCHER_PROMPT_PRINT_COPY", "False"));
            _bolCreditNoteVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CREDITNOTE_VOUCHER_PROMPT_PRINT_COPY", "False"));

            _bolIssueVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("ISSUE_VOUCHER_PROMPT_PRINT_COPY", "False"));
            _bolInterStockVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("INTER_STOCK_TRANSFER_VOUCHER_PROMPT_PRINT_COPY", "False"));
            _bolProdConsumVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_ADJ_VOUCHER_PROMPT_PRINT_COPY", "False"));

            _bolOrderReceiptPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOB_ORDER_DOC_RECEIPT_PROMPT_PRINT_COPY", "False"));
            _bolProcessVoucherPromptPrintCopy = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PROCESS_VOUCHER_PROMPT_PRINT_COPY", "False"));
                        
            // The eight party-adjustment flags cover purchase, purchase return, sale, sale return,
            // cash book, journal, debit note and credit note. All fall back to false.
            _bolPurchaseEnablePartyAdjustment = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_ENABLE_PARTY_ADJUSTMENT", "False"));
            _bolPurchaseReturnEnablePartyAdjustment = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_ENABLE_PARTY_ADJUSTMENT", "False"));
            _bolSaleEnablePartyAdjustment = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ENABLE_PARTY_ADJUSTMENT", "False"));
            _bolSaleReturnEnablePartyAdjustment = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_ENABLE_PARTY_ADJUSTMENT", "False"));

            _bolCashBookEnablePartyAdjustment = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CASH_BOOK_ENABLE_PARTY_ADJUSTMENT", "False"));
            _bolJournalVoucherEnablePartyAdjustment = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOURNAL_VOUCHER_ENABLE_PARTY_ADJUSTMENT", "False"));
            _bolDebitNoteEnablePartyAdjustment = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DEBIT_NOTE_ENABLE_PARTY_ADJUSTMENT", "False"));
            _bolCreditNoteEnablePartyAdjustment = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CREDIT_NOTE_ENABLE_PARTY_ADJUSTMENT", "False"));             
                                      
            // The 13 enable-series flags from here to the issue voucher all fall back to false.
            _bolCashBookEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CASH_BOOK_ENABLE_SERIES", "False"));
            _bolJournalVoucherEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("JOURNAL_VOUCHER_ENABLE_SERIES", "False"));
            _bolDebitNoteEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("DEBIT_NOTE_ENABLE_SERIES", "False"));
            _bolCreditNoteEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CREDIT_NOTE_ENABLE_SERIES", "False"));
            _bolPurchaseOrderEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_ORDER_ENABLE_SERIES", "False"));
            _bolPurchaseEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_ENABLE_SERIES", "False"));
            _bolPurchaseReturnEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("PURCHASE_RETURN_ENABLE_SERIES", "False"));
            _bolSaleOrderEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ORDER_ENABLE_SERIES", "False"));
            _bolSaleEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_ENABLE_SERIES", "False"));
            _bolSaleReturnEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SALE_RETURN_ENABLE_SERIES", "False"));
            // STOCK_TRANSFER_ENABLE_SERIES feeds the inter-stock transfer field, while the other
            // inter-stock keys use INTER_STOCK.
            _bolInterStockTransferEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_TRANSFER_ENABLE_SERIES", "False"));
            _bolStockAdjustmentEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_ADJUSTMENT_ENABLE_SERIES", "False"));
            _bolIssueVoucherEnableSeries = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("ISSUE_VOUCHER_ENABLE_SERIES", "False"));

                      
            // The financial-year fields are loaded before the lock-date block below, which calls
            // GetFirstDateOfFinancialYear.
            _sCurrentFinancialYear = RawCompanySetting.Setting.GetSetting("CURRENT_FINANCIAL_YEAR", "");
            // The financial year is kept as text and not parsed here. A malformed value is only
            // noticed if code that reads it fails, for example inside the guarded call below,
            // which then falls back to today.
            _bolIsJanuaryDecemberFinancialYear = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("IS_JAN_DEC_FINANCIAL_YEAR", "False"));
            // The non-profit flag and the cost-center flag after it each fall back to false.
            _bolIsNonProfitOrganization = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("IS_NON_PROFIT_ORGANIZATION", "False"));
            _bolFeatureEnabledCostCenter = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("FEATURE_ENABLED_COST_CENTER", "False"));
            // The default store location name falls back to "Shop" and is kept as text.
            _sDefaultStoreLocationName = RawCompanySetting.Setting.GetSetting("DEFAULT_STORE_LOCATION_NAME", "Shop");

            // Stock valuation falls back to on, with "Average Cost" as free-text method. The
            // before-tax, include-returns and include-production flags all fall back to true.
            _bolAutoStockValuationEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("AUTO_STOCK_VALUATION_ENABLED", "True"));
            _sStockValuationMethod = RawCompanySetting.Setting.GetSetting("STOCK_VALUATION_METHOD", "Average Cost");
            _bolStockValuationBeforeTax = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_VALUATION_BEFORE_TAX", "True"));
            _bolStockValuationIncludeReturns = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_VALUATION_INCLUDE_RETURN", "True"));
            _bolStockValuationIncludeProduction = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("STOCK_VALUATION_INCLUDE_PRODUCTION", "True"));

            // The default ledger ids 4, 5 and 1 are plain constants. They are not checked against
            // the ledgers in the database.
            _iDefaultPurchaseLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("DEFAULT_PURCHASE_LEDGER_ID", "4"));
            // The sale ledger falls back to 5 and the round-off ledger to 1, next to the purchase
            // ledger's 4.
            _iDefaultSaleLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("DEFAULT_SALE_LEDGER_ID", "5"));
            _iRoundOffLedgerID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("ROUND_OFF_LEDGER_ID", "1"));

            // Lock type 0 is the default. The cast accepts any integer.
            _tpltTranPeriodLockType = (TranPeriodLockType)Convert.ToInt32(RawCompanySetting.Setting.GetSetting("TRANSACTION_PERIOD_LOCK_TYPE", "0"));
            // dteTmp has no initial value. Both branches of the first try assign it, so it always
            // holds a date before the second try uses it.
            DateTime dteTmp;
            // If the financial-year start cannot be worked out, today is used as the base. Any
            // exception at all is swallowed here.
            try
            {
                dteTmp = GetFirstDateOfFinancialYear();
            }
            catch
            {
                // DateTime.Today has its time set to midnight, so this fallback carries no time of
                // day.
                dteTmp = DateTime.Today;
            }
            // Both the GetSetting call and the date parse sit inside this try, so a failure in
            // either one leaves the lock date at dteTmp. The fallback text comes from
            // dteTmp.ToString(), which uses the general format and so includes a time part.
            try
            {
                // The fallback date is written with the current culture and read back with the
                // same culture, so the default always parses. A stored date written under a
                // different culture can fail to parse or be read with day and month swapped.
                _dteTranPeriodLockDate = Convert.ToDateTime(RawCompanySetting.Setting.GetSetting("TRANSACTION_PERIOD_LOCK_DATE", dteTmp.ToString()));
            }
            catch
            {
                // A stored date that cannot be parsed is replaced silently with the financial-year
                // start, or with today.
                _dteTranPeriodLockDate = dteTmp;
            }
            // The lock span defaults to 365 days and is read separately from the lock date.
            _iTranPeriodLockDays = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("TRANSACTION_PERIOD_LOCK_DAYS", "365"));
            // The lock flag falls back to false. With no stored values the lock date and day count
            // are loaded, but the lock is off.
            _bolIsTranPeriodLockEnable = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("TRANSACTION_PERIOD_LOCK_ENABLED", "False"));

            // Cache sizes are not bounded, so a 0 or a negative number is accepted as it is.
            _iDocumentRecentRemarksCacheSize = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("DOCUMENT_RECENT_REMARKS_CACHE_SIZE", "20"));
            // The cache sizes fall back to 20 remarks, 15 menu entries and 60 grid searches.
            _iRecentMenuCacheSize = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("RECENT_MENU_CACHE_SIZE", "15"));
            _iGridSearchCacheSize = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("GRID_SEARCH_CACHE_SIZE", "60"));
            _iRunningBalanceSyncDurationDay = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("RUNNING_BALANCE_SYNC_DURATION_DAY", "5"));
            // The running-balance sync falls back to 5 days and the backup notice to 7 days. The
            // key keeps the spelling FREQUENCEY.
            _iBackupNotificationFrequenceyDay = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("BACKUP_NOTIFICATION_FREQUENCEY_DAY", "7"));

            // The SMS API type falls back to "HTTP POST" as free text. Any stored string is kept.
            _sSMSAPIType = RawCompanySetting.Setting.GetSetting("SMS_API_TYPE", "HTTP POST").ToString();
            // The custom SMS API file falls back to empty text and is read whatever the API type
            // holds.
            _sCustomSMSAPIFile = RawCompanySetting.Setting.GetSetting("SMS_API_FILE", "").ToString();
            // The base URL defaults to just the scheme. A real host has to be stored before any
            // SMS can be sent.
            _sSMSBaseURL = RawCompanySetting.Setting.GetSetting("SMS_BASE_URL", "http://").ToString();

            // The attachment path falls back to an absolute folder, unlike the relative template
            // and batch-file paths.
            _sEmailAttachmentServerPath = RawCompanySetting.Setting.GetSetting("EMAIL_ATTACHMENT_SERVER_PATH", "C:\\Attachments").ToString();

            // The front-desk database name is kept as text. The Version read below gives the
            // fallback "1.0" a Major of 1, a Minor of 0, and Build and Revision of -1, so it
            // compares as less than "1.0.0".
            _sFrontDeskDatabaseName = RawCompanySetting.Setting.GetSetting("FRONTDESK_DATABASE_NAME", "FrontDesk_WELMERIO").ToString();
            // The Version constructor throws on text that is not a version, such as a single
            // number like "1" or letters. This read is outside the try/catch, so a bad stored
            // value ends the load here.
            _verFrontDeskDatabaseVersion = new Version(RawCompanySetting.Setting.GetSetting("FRONTDESK_DATABASE_VERSION", "1.0").ToString());

            // The two bank slots are independent. Either slot can be partly filled, and nothing
            // here checks that the fields in a slot agree with each other.
            _sBankName1 = RawCompanySetting.Setting.GetSetting("BANK_NAME1", "");
            _sBranchName1 = RawCompanySetting.Setting.GetSetting("BRANCH_NAME1", "");
            _sBankACNo1 = RawCompanySetting.Setting.GetSetting("BANK_AC_NO1", "");
            _sIFSCCode1 = RawCompanySetting.Setting.GetSetting("IFSC_CODE1", "");
            _sMICRCode1 = RawCompanySetting.Setting.GetSetting("MICR_CODE1", "");

            // Slot 2 reads the same five keys as slot 1, with the digit 2 in place of 1.
            _sBankName2 = RawCompanySetting.Setting.GetSetting("BANK_NAME2", "");
            _sBranchName2 = RawCompanySetting.Setting.GetSetting("BRANCH_NAME2", "");
            _sBankACNo2 = RawCompanySetting.Setting.GetSetting("BANK_AC_NO2", "");
            _sIFSCCode2 = RawCompanySetting.Setting.GetSetting("IFSC_CODE2", "");
            _sMICRCode2 = RawCompanySetting.Setting.GetSetting("MICR_CODE2", "");

            // The demo key must be read before the validity check below, which works only on the
            // string read here. It runs last, after every other setting has loaded.
            _sWELMERIODemoLicenseKey = RawCompanySetting.Setting.GetSetting("WELMERIO_DEMO_LICENSE_KEY", "").ToString();
            // CheckDemoLicenseValid runs once per InitSettings call. Its result stays in
            // _bolDemoLicenseValid and does not follow later changes to the demo key field until
            // InitSettings runs again.
            _bolDemoLicenseValid = CheckDemoLicenseValid(_sWELMERIODemoLicenseKey);            
        }
        #endregion           
    }
}
