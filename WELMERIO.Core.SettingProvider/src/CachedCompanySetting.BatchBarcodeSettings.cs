/*
 * Exposes company settings for sales, purchases, vouchers, barcodes, batches, stock valuation,
 * ledgers and period locks as typed properties on the partial CachedCompanySetting class. Each
 * getter returns a private field of the class, so a read touches no storage. Each setter turns the
 * value into text and passes it, with a fixed upper-case key, to
 * RawCompanySetting.Setting.SetSetting. No setter here assigns its backing field, so reading a
 * property right after writing it returns whatever the field already held. Booleans are written as
 * "True" or "False", enums as their integer value, numbers as decimal text and the lock date as
 * year-month-day text.
 */
using System;

using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;

using WELMERIO.Shared.Encryption;

namespace WELMERIO.Core.SettingProvider
{
    public partial class CachedCompanySetting
    {
        #region Public Properties

        /// <summary>
        /// The getter and setter share no state in this code: get returns the cached
        /// _bolSaleBillRateMasterEnabled, and set writes under SALE_BILL_RATE_MASTER_ENABLED.
        /// Assigning true and then reading at once can still give false if the field held false.
        /// </summary>
        public bool SaleBillRateMasterEnabled
        {
            get
            {
                return _bolSaleBillRateMasterEnabled;
            }
            set
            {
                // bool.ToString yields "True" or "False" with a capital first letter, so one of
                // exactly these two strings reaches SetSetting for this and every other boolean
                // setter in the class.
                RawCompanySetting.Setting.SetSetting("SALE_BILL_RATE_MASTER_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// Follows the same pattern as the rate master flag: a cached field for reads, and the key
        /// SALE_BILL_DISCOUNT_MASTER_ENABLED for writes.
        /// </summary>
        public bool SaleBillDiscountMasterEnabled
        {
            get
            {
                return _bolSaleBillDiscountMasterEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BILL_DISCOUNT_MASTER_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// The key ends in ZERO_VALUES although the property name also says negative. SetSetting
        /// receives the key text, not the property name, so renaming the property leaves the
        /// written entry unchanged, while editing the string writes to a different entry.
        /// </summary>
        public bool CashBookAllowZeroOrNegativeValues
        {
            get
            {
                return _bolCashBookAllowZeroOrNegativeValues;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_ALLOW_ZERO_VALUES", value.ToString());
            }
        }

        /// <summary>
        /// Written under CASH_BOOK_ENABLE_AGENT. The cash book audit flag is declared further down
        /// under CASH_BOOK_AUDIT_ENABLED.
        /// </summary>
        public bool CashBookEnableAgent
        {
            get
            {
                return _bolCashBookEnableAgent;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_ENABLE_AGENT", value.ToString());
            }
        }

        /// <summary>
        /// Journal voucher counterpart of the cash book flag. Like it, the key
        /// JOURNAL_VOUCHER_ALLOW_ZERO_VALUES leaves out the word negative.
        /// </summary>
        public bool JournalVoucherAllowZeroOrNegativeValues
        {
            get
            {
                return _bolJournalVoucherAllowZeroOrNegativeValues;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("JOURNAL_VOUCHER_ALLOW_ZERO_VALUES", value.ToString());
            }
        }

        /// <summary>
        /// Starts the debit note group. This flag, the document-level agent flag and the audit flag
        /// all write keys that begin with DEBITNOTE_VOUCHER_.
        /// </summary>
        public bool DebitNoteVoucherAllowZeroOrNegativeValues
        {
            get
            {
                return _bolDebitNoteVoucherAllowZeroOrNegativeValues;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBITNOTE_VOUCHER_ALLOW_ZERO_VALUES", value.ToString());
            }
        }

        /// <summary>
        /// The field, property and key all carry DocLevel/DOC_LEVEL, and the value is stored as
        /// "True" or "False".
        /// </summary>
        public bool DebitNoteVoucherDocLevelAgent
        {
            get
            {
                return _bolDebitNoteVoucherDocLevelAgent;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBITNOTE_VOUCHER_DOC_LEVEL_AGENT", value.ToString());
            }
        }

        public bool DebitNoteVoucherAuditEnabled
        {
            get
            {
                return _bolDebitNoteVoucherAuditEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBITNOTE_VOUCHER_AUDIT_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// Starts the credit note group, which mirrors the debit note group exactly but writes keys
        /// beginning with CREDITNOTE_VOUCHER_.
        /// </summary>
        public bool CreditNoteVoucherAllowZeroOrNegativeValues
        {
            get
            {
                return _bolCreditNoteVoucherAllowZeroOrNegativeValues;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDITNOTE_VOUCHER_ALLOW_ZERO_VALUES", value.ToString());
            }
        }

        public bool CreditNoteVoucherDocLevelAgent
        {
            get
            {
                return _bolCreditNoteVoucherDocLevelAgent;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDITNOTE_VOUCHER_DOC_LEVEL_AGENT", value.ToString());
            }
        }

        public bool CreditNoteVoucherAuditEnabled
        {
            get
            {
                return _bolCreditNoteVoucherAuditEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDITNOTE_VOUCHER_AUDIT_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// The only issue voucher flag in this part of the class, written under
        /// ISSUE_VOUCHER_ALLOW_ZERO_VALUES.
        /// </summary>
        public bool IssueVoucherAllowZeroOrNegativeValues
        {
            get
            {
                return _bolIssueVoucherAllowZeroOrNegativeValues;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_VOUCHER_ALLOW_ZERO_VALUES", value.ToString());
            }
        }

        /// <summary>
        /// Starts the purchase bill flags written with the PURCHASE_BILL_ prefix: barcode print,
        /// zero values, rate master and discount master.
        /// </summary>
        public bool PurchaseBillBarcodePrintEnabled
        {
            get
            {
                return _bolPurchaseBillBarcodePrintEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_BARCODE_PRINT_ENABLED", value.ToString());
            }
        }

        public bool PurchaseBillAllowZeroOrNegativeValues
        {
            get
            {
                return _bolPurchaseBillAllowZeroOrNegativeValues;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_ALLOW_ZERO_VALUES", value.ToString());
            }
        }

        public bool PurchaseBillRateMasterEnabled
        {
            get
            {
                return _bolPurchaseBillRateMasterEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_RATE_MASTER_ENABLED", value.ToString());
            }
        }

        public bool PurchaseBillDiscountMasterEnabled
        {
            get
            {
                return _bolPurchaseBillDiscountMasterEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_DISCOUNT_MASTER_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// Written as plain decimal text with no range check, so 0 or a negative count is stored as
        /// given. For example, 25 becomes "25" and -5 becomes "-5".
        /// </summary>
        public int TotalLinesPerBill
        {
            get
            {
                return _iTotalLinesPerBill;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("TOTAL_LINES_PER_BILL", value.ToString());
            }
        }

        /// <summary>
        /// The key is spelled USE_TEMPLETE_IN_SALE_BILL, while the property says Template. The key
        /// must be kept character for character, because that text is what SetSetting receives.
        /// </summary>
        public bool UseTemplateInSaleBill
        {
            get
            {
                return _bolUseTemplateInSaleBill;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("USE_TEMPLETE_IN_SALE_BILL", value.ToString());
            }
        }

        /// <summary>
        /// The property name, the field _bolSaleVoucherPromptTemplateSelection and the key
        /// PROMPT_TEMPLATE_SELECTION each differ. The key has no sale or voucher prefix.
        /// </summary>
        public bool PromptTemplateSelection
        {
            get
            {
                return _bolSaleVoucherPromptTemplateSelection;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PROMPT_TEMPLATE_SELECTION", value.ToString());
            }
        }

        /// <summary>
        /// The string is passed to SetSetting unchanged, with no trimming, path check or null check
        /// in this setter. The field and key both use the TEMPLETE spelling.
        /// </summary>
        public string ProductBarcodeTemplateFile
        {
            get
            {
                return _sProductBarcodeTempleteFile;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BARCODE_TEMPLETE_FILE", value);
            }
        }


        /// <summary>
        /// The enum is stored by its integer value: a member whose underlying value is 2 is written
        /// as "2". Renumbering or reordering the members of BarcodePrinterMode therefore changes
        /// what previously stored numbers stand for.
        /// </summary>
        public BarcodePrinterMode BarcodePrinterMode
        {
            get
            {
                return _bpmBarcodePrinterMode;
            }
            set
            {
                // The cast to int comes before ToString because Enum.ToString would produce the
                // member's name instead of its number.
                RawCompanySetting.Setting.SetSetting("BARCODE_PRINTER_MODE", ((int)value).ToString());
            }
        }

        /// <summary>
        /// Written as decimal text with no lower or upper bound checked here, so 0 or a negative
        /// length is stored unchanged.
        /// </summary>
        public int MinimumBarcodeLength
        {
            get
            {
                return _iMinimumBarcodeLength;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("MINIMUM_BARCODE_LENGTH", value.ToString());
            }
        }

        /// <summary>
        /// Like ProductBarcodeTemplateFile, the value goes to SetSetting exactly as given.
        /// </summary>
        public string BarcodePrintBatchFile
        {
            get
            {
                return _sBarcodePrintBatchFile;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BARCODE_PRINT_BATCH_FILE", value);
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so this property only exposes _sDBVersion, and nothing in
        /// this part of the class writes a DB version key.
        /// </summary>
        public string DBVersion
        {
            get
            {
                return _sDBVersion;
            }
        }

        /// <summary>
        /// Starts the purchase return document-level flags for ledger, location and agent. Their
        /// keys share the DOC_LEVEL_PURCHASE_RETURN_ prefix.
        /// </summary>
        public bool DocLevelPurchaseReturnLedger
        {
            get
            {
                return _bolDocLevelPurchaseReturnLedger;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DOC_LEVEL_PURCHASE_RETURN_LEDGER", value.ToString());
            }
        }

        public bool DocLevelPurchaseReturnLocation
        {
            get
            {
                return _bolDocLevelPurchaseReturnLocation;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DOC_LEVEL_PURCHASE_RETURN_LOCATION", value.ToString());
            }
        }

        /// <summary>
        /// The key DOC_PURCHASE_RETURN_ENABLE_PARTY_TAG has DOC_ but not DOC_LEVEL_, unlike its
        /// neighbours. Copy it exactly when adding related settings.
        /// </summary>
        public bool PurchaseReturnEnablePartyTag
        {
            get
            {
                return _bolPurchaseReturnEnablePartyTag;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DOC_PURCHASE_RETURN_ENABLE_PARTY_TAG", value.ToString());
            }
        }

        public bool DocLevelPurchaseReturnAgent
        {
            get
            {
                return _bolDocLevelPurchaseReturnAgent;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DOC_LEVEL_PURCHASE_RETURN_AGENT", value.ToString());
            }
        }

        /// <summary>
        /// Written under PURCHASE_RETURN_BILL_ALLOW_ZERO_VALUES, which uses the
        /// PURCHASE_RETURN_BILL_ prefix rather than DOC_LEVEL_PURCHASE_RETURN_.
        /// </summary>
        public bool PurchaseReturnBillAllowZeroOrNegativeValues
        {
            get
            {
                return _bolPurchaseReturnBillAllowZeroOrNegativeValues;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BILL_ALLOW_ZERO_VALUES", value.ToString());
            }
        }


        /// <summary>
        /// An enum stored as its integer value, as with BarcodePrinterMode, so the numbering of
        /// BarcodeLabelColumn members determines the stored text.
        /// </summary>
        public BarcodeLabelColumn BarcodeLabelColumn
        {
            get
            {
                return _blblColBarcodeLabelColumn;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BARCODE_LABEL_COLUMN", ((int)value).ToString());
            }
        }


        /// <summary>
        /// Also stored as an integer cast, under BARCODE_PATTERN_TYPE.
        /// </summary>
        public BarcodePatternType BarcodePatternType
        {
            get
            {
                return _bptBarcodePatternType;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BARCODE_PATTERN_TYPE", ((int)value).ToString());
            }
        }

        /// <summary>
        /// The first of six numbered barcode data field slots. The property uses the Prduct
        /// spelling as it stands, while the keys read PRODUCT_BARCODE_DATA_FIELD_1 through _6. In
        /// each slot, the number in the property, the field and the key is the same.
        /// </summary>
        public string PrductBarCodeDataField1
        {
            get
            {
                return _sPrductBarCodeDataField1;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BARCODE_DATA_FIELD_1", value);
            }
        }

        /// <summary>
        /// Slot 2 follows the same numbering: _sPrductBarCodeDataField2 is read and
        /// PRODUCT_BARCODE_DATA_FIELD_2 is written.
        /// </summary>
        public string PrductBarCodeDataField2
        {
            get
            {
                return _sPrductBarCodeDataField2;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BARCODE_DATA_FIELD_2", value);
            }

        }
        public string PrductBarCodeDataField3
        {
            get
            {
                return _sPrductBarCodeDataField3;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BARCODE_DATA_FIELD_3", value);
            }
        }

        public string PrductBarCodeDataField4
        {
            get
            {
                return _sPrductBarCodeDataField4;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BARCODE_DATA_FIELD_4", value);
            }
        }

        /// <summary>
        /// Slots 5 and 6 pass their strings unchanged, like slots 1 to 4. None of the six setters
        /// checks for null or empty text.
        /// </summary>
        public string PrductBarCodeDataField5
        {
            get
            {
                return _sPrductBarCodeDataField5;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BARCODE_DATA_FIELD_5", value);
            }
        }

        public string PrductBarCodeDataField6
        {
            get
            {
                return _sPrductBarCodeDataField6;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BARCODE_DATA_FIELD_6", value);
            }
        }

        /// <summary>
        /// A general round-off flag under AUTO_ROUND_OFF_ENABLED. The per-document round-off flags
        /// further down use their own separate keys.
        /// </summary>
        public bool AutoRoundOffEnabled
        {
            get
            {
                return _bolAutoRoundOffEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("AUTO_ROUND_OFF_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// Starts the stock valuation settings. The method, before-tax, returns and production
        /// options each write their own key.
        /// </summary>
        public bool AutoStockValuationEnabled
        {
            get
            {
                return _bolAutoStockValuationEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("AUTO_STOCK_VALUATION_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// Free text with no check that it names any known method. Whatever string is assigned
        /// reaches SetSetting unchanged.
        /// </summary>
        public string StockValuationMethod
        {
            get
            {
                return _sStockValuationMethod;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_VALUATION_METHOD", value);
            }

        }

        public bool StockValuationBeforeTax
        {
            get
            {
                return _bolStockValuationBeforeTax;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_VALUATION_BEFORE_TAX", value.ToString());
            }
        }

        /// <summary>
        /// The key STOCK_VALUATION_INCLUDE_RETURN is singular while the property is plural. The key
        /// text is what gets written.
        /// </summary>
        public bool StockValuationIncludeReturns
        {
            get
            {
                return _bolStockValuationIncludeReturns;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_VALUATION_INCLUDE_RETURN", value.ToString());
            }

        }

        public bool StockValuationIncludeProduction
        {
            get
            {
                return _bolStockValuationIncludeProduction;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_VALUATION_INCLUDE_PRODUCTION", value.ToString());
            }
        }

        /// <summary>
        /// Written under PRODUCT_BATCH_ENABLED. In this code the setter does not touch any of the
        /// batch settings that follow.
        /// </summary>
        public bool ProductBatchEnabled
        {
            get
            {
                return _bolProductBatchEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BATCH_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// The numeric ID is written as decimal text with no check that it is positive.
        /// </summary>
        public int ProductBatchInputDialogID
        {
            get
            {
                return _iProductBatchInputDialogID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PRODUCT_BATCH_INPUT_DIALOG_ID", value.ToString());
            }
        }

        /// <summary>
        /// The first of four field-count settings: master text, master number, transaction text and
        /// transaction number. Each is written as decimal text with no range check, so a negative
        /// count is stored unchanged.
        /// </summary>
        public int AdditionalBatchMasterTextFieldCount
        {
            get
            {
                return _iAdditionalBatchMasterTextFieldCount;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_MASTER_TEXT_FIELD_COUNT", value.ToString());
            }
        }

        public int AdditionalBatchMasterNumberFieldCount
        {
            get
            {
                return _iAdditionalBatchMasterNumberFieldCount;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_MASTER_NUMBER_FIELD_COUNT", value.ToString());
            }
        }

        public int AdditionalBatchTranTextFieldCount
        {
            get
            {
                return _iAdditionalBatchTranTextFieldCount;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_TRAN_TEXT_FIELD_COUNT", value.ToString());
            }
        }

        public int AdditionalBatchTranNumberFieldCount
        {
            get
            {
                return _iAdditionalBatchTranNumberFieldCount;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_TRAN_NUMBER_FIELD_COUNT", value.ToString());
            }
        }

        /// <summary>
        /// Uses BID in the property, field and key, while the other five documents' show-ID flags
        /// use ID. Keep that difference when matching keys across documents.
        /// </summary>
        public bool PurchaseBatchShowBID
        {
            get
            {
                return _bolPurchaseBatchShowBID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BATCH_SHOW_BID", value.ToString());
            }
        }

        /// <summary>
        /// The show-ID flags for purchase return, sale, sale return, stock adjustment and stock
        /// transfer follow one pattern: a _bol field for reads and a &lt;DOCUMENT&gt;_BATCH_SHOW_ID
        /// key for writes.
        /// </summary>
        public bool PurchaseReturnBatchShowID
        {
            get
            {
                return _bolPurchaseReturnBatchShowID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BATCH_SHOW_ID", value.ToString());
            }
        }

        public bool SaleBatchShowID
        {
            get
            {
                return _bolSaleBatchShowID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BATCH_SHOW_ID", value.ToString());
            }
        }

        public bool SaleReturnBatchShowID
        {
            get
            {
                return _bolSaleReturnBatchShowID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BATCH_SHOW_ID", value.ToString());
            }
        }

        public bool StockAdjustmentBatchShowID
        {
            get
            {
                return _bolStockAdjustmentBatchShowID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJUSTMENT_BATCH_SHOW_ID", value.ToString());
            }
        }

        public bool StockTransferBatchShowID
        {
            get
            {
                return _bolStockTransferBatchShowID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_TRANSFER_BATCH_SHOW_ID", value.ToString());
            }
        }

        /// <summary>
        /// Starts six show-TID flags, one per document type, each writing a
        /// &lt;DOCUMENT&gt;_BATCH_SHOW_TID key.
        /// </summary>
        public bool PurchaseBatchShowTID
        {
            get
            {
                return _bolPurchaseBatchShowTID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BATCH_SHOW_TID", value.ToString());
            }
        }

        public bool PurchaseReturnBatchShowTID
        {
            get
            {
                return _bolPurchaseReturnBatchShowTID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BATCH_SHOW_TID", value.ToString());
            }
        }

        public bool SaleBatchShowTID
        {
            get
            {
                return _bolSaleBatchShowTID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BATCH_SHOW_TID", value.ToString());
            }
        }

        public bool SaleReturnBatchShowTID
        {
            get
            {
                return _bolSaleReturnBatchShowTID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BATCH_SHOW_TID", value.ToString());
            }
        }

        public bool StockAdjustmentBatchShowTID
        {
            get
            {
                return _bolStockAdjustmentBatchShowTID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJUSTMENT_BATCH_SHOW_TID", value.ToString());
            }
        }

        public bool StockTransferBatchShowTID
        {
            get
            {
                return _bolStockTransferBatchShowTID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_TRANSFER_BATCH_SHOW_TID", value.ToString());
            }
        }

        /// <summary>
        /// Calls ToString on a string. For non-null text this returns the same text, but a null
        /// value throws NullReferenceException before SetSetting runs, unlike
        /// ProductBarcodeTemplateFile, which passes null through. The field is _sBatchNameColLabel
        /// and the key is BATCH_NAME_LABEL.
        /// </summary>
        public string BatchNameColumnLabel
        {
            get
            {
                return _sBatchNameColLabel;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_NAME_LABEL", value.ToString());
            }
        }

        /// <summary>
        /// The same ToString-on-string pattern as the name label applies here, so null throws
        /// before anything is written under BATCH_DATE_LABEL.
        /// </summary>
        public string BatchDateColumnLabel
        {
            get
            {
                return _sBatchDateColLabel;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_DATE_LABEL", value.ToString());
            }
        }

        /// <summary>
        /// The third-quantity column label. Its key, BATCH_THIRD_QUANTITY_LABEL, spells out
        /// QUANTITY where the field says Qty.
        /// </summary>
        public string BatchThirdQtyColumnLabel
        {
            get
            {
                return _sBatchThirdQtyColLabel;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_THIRD_QUANTITY_LABEL", value.ToString());
            }
        }

        public bool BatchInputDate
        {
            get
            {
                return _bolBatchInputDate;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_INPUT_DATE", value.ToString());
            }
        }

        /// <summary>
        /// A boolean, not a format string: SetSetting receives "True" or "False" under
        /// BATCH_DATE_FORMAT_MM_YY, never a pattern such as MM/yy.
        /// </summary>
        public bool BatchDateFormatMMYY
        {
            get
            {
                return _bolBatchDateFormatMMYY;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_DATE_FORMAT_MM_YY", value.ToString());
            }
        }

        /// <summary>
        /// The field _bolBatchInputDoubleQty is read, and BATCH_INPUT_DOUBLE_QUANTITY is written.
        /// </summary>
        public bool BatchInputDoubleQuantity
        {
            get
            {
                return _bolBatchInputDoubleQty;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_INPUT_DOUBLE_QUANTITY", value.ToString());
            }
        }

        public bool BatchInputThirdQuantity
        {
            get
            {
                return _bolBatchInputThirdQty;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_INPUT_THIRD_QUANTITY", value.ToString());
            }
        }

        /// <summary>
        /// Batch-level rate and batch-level MRP are independent flags with separate keys, so either
        /// can be on without the other.
        /// </summary>
        public bool BatchLevelRate
        {
            get
            {
                return _bolBatchLevelRate;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_LEVEL_RATE", value.ToString());
            }
        }

        public bool BatchLevelMRP
        {
            get
            {
                return _bolBatchLevelMRP;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("BATCH_LEVEL_MRP", value.ToString());
            }
        }

        /// <summary>
        /// Starts six show-barcode flags, one per document type, each writing
        /// &lt;DOCUMENT&gt;_BATCH_SHOW_BARCODE.
        /// </summary>
        public bool PurchaseBatchShowBarcode
        {
            get
            {
                return _bolPurchaseBatchShowBarcode;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BATCH_SHOW_BARCODE", value.ToString());
            }
        }

        public bool PurchaseReturnBatchShowBarcode
        {
            get
            {
                return _bolPurchaseReturnBatchShowBarcode;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BATCH_SHOW_BARCODE", value.ToString());
            }
        }

        public bool SaleBatchShowBarcode
        {
            get
            {
                return _bolSaleBatchShowBarcode;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BATCH_SHOW_BARCODE", value.ToString());
            }
        }

        public bool SaleReturnBatchShowBarcode
        {
            get
            {
                return _bolSaleReturnBatchShowBarcode;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BATCH_SHOW_BARCODE", value.ToString());
            }
        }

        public bool StockAdjustmentBatchShowBarcode
        {
            get
            {
                return _bolStockAdjustmentBatchShowBarcode;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJUSTMENT_BATCH_SHOW_BARCODE", value.ToString());
            }
        }

        public bool StockTransferBatchShowBarcode
        {
            get
            {
                return _bolStockTransferBatchShowBarcode;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_TRANSFER_BATCH_SHOW_BARCODE", value.ToString());
            }
        }

        /// <summary>
        /// Starts six single-mode flags, one per document type, each writing
        /// &lt;DOCUMENT&gt;_BATCH_MODE_SINGLE. A false value is written as "False"; no key is
        /// removed.
        /// </summary>
        public bool PurchaseBatchModeSingle
        {
            get
            {
                return _bolPurchaseBatchModeSingle;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BATCH_MODE_SINGLE", value.ToString());
            }
        }

        public bool PurchaseReturnBatchModeSingle
        {
            get
            {
                return _bolPurchaseReturnBatchModeSingle;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BATCH_MODE_SINGLE", value.ToString());
            }
        }

        public bool SaleBatchModeSingle
        {
            get
            {
                return _bolSaleBatchModeSingle;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BATCH_MODE_SINGLE", value.ToString());
            }
        }

        public bool SaleReturnBatchModeSingle
        {
            get
            {
                return _bolSaleReturnBatchModeSingle;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BATCH_MODE_SINGLE", value.ToString());
            }
        }

        public bool StockAdjustmentBatchModeSingle
        {
            get
            {
                return _bolStockAdjustmentBatchModeSingle;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJUSTMENT_BATCH_MODE_SINGLE", value.ToString());
            }
        }

        public bool StockTransferBatchModeSingle
        {
            get
            {
                return _bolStockTransferBatchModeSingle;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_TRANSFER_BATCH_MODE_SINGLE", value.ToString());
            }
        }


        /// <summary>
        /// Ledger IDs are long values written as decimal text, for example 42 as "42". The setter
        /// does not check that the ID exists or is positive.
        /// </summary>
        public long DefaultPurchaseLedgerID
        {
            get
            {
                return _iDefaultPurchaseLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DEFAULT_PURCHASE_LEDGER_ID", value.ToString());
            }
        }

        public long DefaultSaleLedgerID
        {
            get
            {
                return _iDefaultSaleLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DEFAULT_SALE_LEDGER_ID", value.ToString());
            }
        }

        /// <summary>
        /// The round-off ledger ID is stored the same way as the default purchase and sale ledger
        /// IDs.
        /// </summary>
        public long RoundOffLedgerID
        {
            get
            {
                return _iRoundOffLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("ROUND_OFF_LEDGER_ID", value.ToString());
            }
        }

        /// <summary>
        /// Written under RCM_PAYABLE_LEDGER_ID as decimal text.
        /// </summary>
        public long RCMPayableLedgerID
        {
            get
            {
                return _iRCMPayableLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("RCM_PAYABLE_LEDGER_ID", value.ToString());
            }
        }

        /// <summary>
        /// An enum stored as its integer value, as with the barcode enums, so renumbering
        /// TranPeriodLockType members changes the meaning of stored numbers.
        /// </summary>
        public TranPeriodLockType TransactionPeriodLockType
        {
            get
            {
                return _tpltTranPeriodLockType;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("TRANSACTION_PERIOD_LOCK_TYPE", ((int)value).ToString());
            }
        }

        /// <summary>
        /// Formatted with the custom pattern yyyy-MM-dd: a four-digit year, then a two-digit month
        /// and day joined by hyphens. The time of day is dropped, so any two values on the same
        /// calendar day store identical text.
        /// </summary>
        public DateTime TransactionPeriodLockDate
        {
            get
            {
                return _dteTranPeriodLockDate;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("TRANSACTION_PERIOD_LOCK_DATE", value.ToString("yyyy-MM-dd"));
            }
        }

        /// <summary>
        /// The day count is written as decimal text with no range check, so 0 or a negative number
        /// is stored unchanged.
        /// </summary>
        public int TransactionPeriodLockDays
        {
            get
            {
                return _iTranPeriodLockDays;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("TRANSACTION_PERIOD_LOCK_DAYS", value.ToString());
            }
        }

        /// <summary>
        /// The property says Enabled, the field _bolIsTranPeriodLockEnable drops the d, and the key
        /// is TRANSACTION_PERIOD_LOCK_ENABLED.
        /// </summary>
        public bool IsTransactionPeriodLockEnabled
        {
            get
            {
                return _bolIsTranPeriodLockEnable;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("TRANSACTION_PERIOD_LOCK_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// The cash book audit flag, separate from the cash book zero-values and agent flags
        /// declared near the top.
        /// </summary>
        public bool CashBookAuditEnabled
        {
            get
            {
                return _bolCashBookAuditEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_AUDIT_ENABLED", value.ToString());
            }
        }

        public bool JournalVoucherAuditEnabled
        {
            get
            {
                return _bolJournalVoucherAuditEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("JOURNAL_VOUCHER_AUDIT_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// The first of four additional-data template IDs (purchase, purchase return, sale and sale
        /// return), each written as decimal text under a &lt;DOCUMENT&gt;_ADDITIONAL_TEMPLATE_ID
        /// key.
        /// </summary>
        public long PurchaseDocAdditionalDataTemplateID
        {
            get
            {
                return _iPurchaseDocAdditionalDataTemplateID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ADDITIONAL_TEMPLATE_ID", value.ToString());
            }
        }

        public long PurchaseReturnDocAdditionalDataTemplateID
        {
            get
            {
                return _iPurchaseReturnDocAdditionalDataTemplateID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_ADDITIONAL_TEMPLATE_ID", value.ToString());
            }
        }

        public long SaleDocAdditionalDataTemplateID
        {
            get
            {
                return _iSaleDocAdditionalDataTemplateID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ADDITIONAL_TEMPLATE_ID", value.ToString());
            }
        }


        /// <summary>
        /// The property says SMSEnabled, while the key is SALE_DOC_SEND_SMS_ADD_BILL. Match the key
        /// text, not the property name, when relating this to stored data.
        /// </summary>
        public bool SaleDocSMSEnabled
        {
            get
            {
                return _bolSaleDocSMSEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_DOC_SEND_SMS_ADD_BILL", value.ToString());
            }
        }

        /// <summary>
        /// The e-mail counterpart of the SMS flag, written under SALE_DOC_SEND_EMAIL_ADD_BILL.
        /// </summary>
        public bool SaleDocEmailEnabled
        {
            get
            {
                return _bolSaleDocEmailEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_DOC_SEND_EMAIL_ADD_BILL", value.ToString());
            }
        }

        /// <summary>
        /// As with the batch labels, ToString is called on the string, so a null message throws
        /// NullReferenceException and nothing is written under SALE_DOC_SMS_MESSAGE.
        /// </summary>
        public string SaleDocSMSMessage
        {
            get
            {
                return _sSaleDocSMSMessage;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_DOC_SMS_MESSAGE", value.ToString());
            }
        }

        /// <summary>
        /// Written under SALE_RETURN_ADDITIONAL_TEMPLATE_ID. It is declared apart from the other
        /// three template IDs but follows the same pattern.
        /// </summary>
        public long SaleReturnDocAdditionalDataTemplateID
        {
            get
            {
                return _iSaleReturnDocAdditionalDataTemplateID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_ADDITIONAL_TEMPLATE_ID", value.ToString());
            }
        }

        /// <summary>
        /// The field _bolPurchaseReturnAuditEnabled has no Doc in its name, while the key uses
        /// PURCHASE_RETURN_BILL_.
        /// </summary>
        public bool PurchaseReturnDocAuditEnabled
        {
            get
            {
                return _bolPurchaseReturnAuditEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BILL_AUDIT_ENABLED", value.ToString());
            }
        }
         /// <summary>
         /// Written on fewer lines, but it behaves the same as the expanded properties: the getter
         /// returns the field, and the setter writes "True" or "False" under
         /// PURCHASE_BILL_AUDIT_ENABLED.
         /// </summary>
         public bool PurchaseDocAuditEnabled
        {
	        get { return _bolPurchaseDocAuditEnabled;}
	        set { RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_AUDIT_ENABLED",value.ToString());}
        }
 
         /// <summary>
         /// Sale and sale return audit flags use the same compact form, with keys
         /// SALE_BILL_AUDIT_ENABLED and SALE_RETURN_BILL_AUDIT_ENABLED.
         /// </summary>
         public bool SaleDocAuditEnabled
        {
            get { return _bolSaleDocAuditEnabled; }
            set { RawCompanySetting.Setting.SetSetting("SALE_BILL_AUDIT_ENABLED", value.ToString()); }
        }

        public bool SaleReturnDocAuditEnabled
        {
            get { return _bolSaleReturnDocAuditEnabled; }
            set { RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_AUDIT_ENABLED", value.ToString()); }
        }

        /// <summary>
        /// Starts four show-quantity-total flags for purchase, purchase return, sale and sale
        /// return. Each writes a &lt;DOCUMENT&gt;_BILL_SHOW_QTY_TOTAL key.
        /// </summary>
        public bool PurchaseDocShowQtyTotal
        {
            get
            {
                return _bolPurchaseDocShowQtyTotal;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_SHOW_QTY_TOTAL", value.ToString());
            }
        }

        public bool PurchaseReturnDocShowQtyTotal
        {
            get
            {
                return _bolPurchaseReturnDocShowQtyTotal;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BILL_SHOW_QTY_TOTAL", value.ToString());
            }
        }

        public bool SaleDocShowQtyTotal
        {
            get
            {
                return _bolSaleDocShowQtyTotal;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BILL_SHOW_QTY_TOTAL", value.ToString());
            }
        }

        public bool SaleReturnDocShowQtyTotal
        {
            get
            {
                return _bolSaleReturnDocShowQtyTotal;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_SHOW_QTY_TOTAL", value.ToString());
            }
        }

        /// <summary>
        /// Starts the purchase document display and calculation flags: product balance, info panel,
        /// round-off, auto tax composite and two rate-update flags.
        /// </summary>
        public bool PurchaseDocShowProductBalance
        {
            get
            {
                return _bolPurchaseDocShowProductBalance;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_SHOW_PRODUCT_BALANCE", value.ToString());
            }
        }
        public bool PurchaseDocShowInfoPanel
        {
            get
            {
                return _bolPurchaseDocShowInfoPanel;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_SHOW_INFO_PANEL", value.ToString());
            }
        }

        /// <summary>
        /// The round-off flag for purchase documents, stored under its own key and separate from
        /// AutoRoundOffEnabled above.
        /// </summary>
        public bool PurchaseDocRoundOffEnabled
        {
            get
            {
                return _bolPurchaseDocRoundOffEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_ROUND_OFF_ENABLED", value.ToString());
            }
        }

        public bool PurchaseDocAutoTaxComposite
        {
            get
            {
                return _bolPurchaseDocAutoTaxComposite;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_AUTO_TAX_COMPOSITE", value.ToString());
            }
        }

        /// <summary>
        /// Updating the rate on adding a document and on editing one are separate keys, so one can
        /// be "True" while the other is "False".
        /// </summary>
        public bool PurchaseDocUpdateRateOnAddDoc
        {
            get
            {
                return _bolPurchaseDocUpdateRateOnAddDoc;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_UPDATE_RATE_ON_ADD_DOC", value.ToString());
            }
        }

        public bool PurchaseDocUpdateRateOnEditDoc
        {
            get
            {
                return _bolPurchaseDocUpdateRateOnEditDoc;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_UPDATE_RATE_ON_EDIT_DOC", value.ToString());
            }
        }

        /// <summary>
        /// The purchase return display flags mirror the purchase set, apart from auto tax and rate
        /// updates, and use the PURCHASE_RETURN_BILL_ prefix.
        /// </summary>
        public bool PurchaseReturnDocShowProductBalance
        {
            get
            {
                return _bolPurchaseReturnDocShowProductBalance;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BILL_SHOW_PRODUCT_BALANCE", value.ToString());
            }
        }

        public bool PurchaseReturnDocShowInfoPanel
        {
            get
            {
                return _bolPurchaseReturnDocShowInfoPanel;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BILL_SHOW_INFO_PANEL", value.ToString());
            }
        }

        public bool PurchaseReturnDocRoundOffEnabled
        {
            get
            {
                return _bolPurchaseReturnDocRoundOffEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BILL_ROUND_OFF_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// The sale display flags use the SALE_BILL_ prefix, matching the purchase and purchase
        /// return sets.
        /// </summary>
        public bool SaleDocShowProductBalance
        {
            get
            {
                return _bolSaleDocShowProductBalance;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BILL_SHOW_PRODUCT_BALANCE", value.ToString());
            }
        }

        public bool SaleDocShowInfoPanel
        {
            get
            {
                return _bolSaleDocShowInfoPanel;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BILL_SHOW_INFO_PANEL", value.ToString());
            }
        }

        public bool SaleDocRoundOffEnabled
        {
            get
            {
                return _bolSaleDocRoundOffEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BILL_ROUND_OFF_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// Uses the SALE_DOC_ prefix rather than SALE_BILL_ like the sale flags above it, so the
        /// key text must be copied exactly.
        /// </summary>
        public bool SaleDocOverallCashDiscountEnabled
        {
            get
            {
                return _bolSaleDocOverallCashDiscountEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_DOC_OVERALL_CASH_DISCOUNT_ENABLED", value.ToString());
            }
        }

        #endregion
    }

}
