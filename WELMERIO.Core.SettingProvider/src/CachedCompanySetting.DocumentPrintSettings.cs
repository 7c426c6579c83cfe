/*
 * Exposes company-level document display, stock alert, numbering, print, messaging and module
 * settings as typed properties of the partial CachedCompanySetting class. Every getter returns a
 * private field of the matching type. Every setter turns the new value into text and passes it,
 * under a fixed key string, to RawCompanySetting.Setting.SetSetting. Reads and writes take
 * different paths: a write goes to the raw store and does not assign the field, so the getter
 * keeps returning the old cached value until that field is assigned again. Booleans, integers,
 * Int64 IDs, strings and Version values are stored through ToString, and both enum types are
 * stored as their Int32 number.
 */
using System;
using WELMERIO.Data.Structure;
namespace WELMERIO.Core.SettingProvider
{
    public partial class CachedCompanySetting
    {
        /// <summary>
        /// Boolean settings are stored with Boolean.ToString, so setting true writes "True" under
        /// "SALE_RETURN_BILL_SHOW_PRODUCT_BALANCE" and false writes "False". The key literal is
        /// what ties this property to its stored entry, so a change to its spelling makes the
        /// setter write to a different entry.
        /// </summary>
        public System.Boolean SaleReturnDocShowProductBalance
        {
            // Only the raw store is written here. Reading SaleReturnDocShowProductBalance right
            // after setting it still returns _bolSaleReturnDocShowProductBalance as it was,
            // because nothing in this setter assigns that field.
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_SHOW_PRODUCT_BALANCE", value.ToString());
            }
            get
            {
                return _bolSaleReturnDocShowProductBalance;
            }
        }
        /// <summary>
        /// Works like the product balance flag above, but has its own key. Toggling the info panel
        /// leaves the sale return product balance and round-off entries unchanged.
        /// </summary>
        public System.Boolean SaleReturnDocShowInfoPanel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_SHOW_INFO_PANEL", value.ToString());
            }
            get
            {
                return _bolSaleReturnDocShowInfoPanel;
            }
        }
        /// <summary>
        /// Round-off for sale returns is a separate boolean entry. Writing it has no effect on the
        /// sale return ledger balance mode, which is stored under its own key further down.
        /// </summary>
        public System.Boolean SaleReturnDocRoundOffEnabled
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_ROUND_OFF_ENABLED", value.ToString());
            }
            get
            {
                return _bolSaleReturnDocRoundOffEnabled;
            }
        }
        /// <summary>
        /// The inter-stock keys do not share one prefix. Product balance uses
        /// "INTER_STOCK_TRANSFER_DOC_", while the info panel and quantity total keys use
        /// "INTER_STOCK_TRANSFER_" without "DOC". Each literal has to be kept exactly as written
        /// for the setter to keep addressing the same entry.
        /// </summary>
        public System.Boolean InterStockDocShowProductBalance
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_TRANSFER_DOC_SHOW_PRODUCT_BALANCE", value.ToString());
            }
            get
            {
                return _bolInterStockDocShowProductBalance;
            }
        }
        public System.Boolean InterStockDocShowInfoPanel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_TRANSFER_SHOW_INFO_PANEL", value.ToString());
            }
            get
            {
                return _bolInterStockDocShowInfoPanel;
            }
        }
        /// <summary>
        /// Quantity total display for inter-stock documents is stored as "True" or "False" under
        /// its own key, apart from the two inter-stock flags above.
        /// </summary>
        public System.Boolean InterStockDocShowQtyTotal
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_TRANSFER_SHOW_QTY_TOTAL", value.ToString());
            }
            get
            {
                return _bolInterStockDocShowQtyTotal;
            }
        }
        /// <summary>
        /// The ProductionConsumption properties are stored under "STOCK_ADJ" keys, not under keys
        /// built from the property name. Searching the stored settings for "PROD" finds the
        /// negative stock alert entries below, but not this one.
        /// </summary>
        public System.Boolean ProductionConsumptionDocShowProductBalance
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJ_DOC_SHOW_PRODUCT_BALANCE", value.ToString());
            }
            get
            {
                return _bolProductionConsumptionDocShowProductBalance;
            }
        }
        /// <summary>
        /// The getter reads _bolStockAdjDocShowInfoPanel. That field name follows the "STOCK_ADJ"
        /// key rather than the property name, so use that field when tracing where this value comes
        /// from.
        /// </summary>
        public System.Boolean ProductionConsumptionDocShowInfoPanel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJ_SHOW_INFO_PANEL", value.ToString());
            }
            get
            {
                return _bolStockAdjDocShowInfoPanel;
            }
        }
        /// <summary>
        /// Order receive and order process settings are stored under "JOB_ORDER" and "JOB_PROCESS"
        /// keys. Two different entries hold the product balance flags for the two document kinds.
        /// </summary>
        public System.Boolean OrderReceiveDocShowProductBalance
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOB_ORDER_DOC_SHOW_PRODUCT_BALANCE", value.ToString());
            }
            get
            {
                return _bolOrderReceiveDocShowProductBalance;
            }
        }
        public System.Boolean OrderProcessDocShowProductBalance
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOB_PROCESS_DOC_SHOW_PRODUCT_BALANCE", value.ToString());
            }
            get
            {
                return _bolOrderProcessDocShowProductBalance;
            }
        }
        /// <summary>
        /// Shares the "JOB_ORDER_DOC_" prefix with the order receive product balance flag, but it
        /// is an independent boolean. Setting one flag does not change the other.
        /// </summary>
        public System.Boolean OrderReceiveDocAutoProcessWithoutFormula
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOB_ORDER_DOC_AUTO_PROCESS_WITHOUT_FORMULA", value.ToString());
            }
            get
            {
                return _bolOrderReceiveDocAutoProcessWithoutFormula;
            }
        }
        /// <summary>
        /// The issue voucher product balance flag, written as "True" or "False". The issue voucher
        /// ledger balance mode, negative stock alerts, template, copy count and prompt are each
        /// stored under their own keys.
        /// </summary>
        public System.Boolean IssueVoucherShowProductBalance
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_VOUCHER_SHOW_PRODUCT_BALANCE", value.ToString());
            }
            get
            {
                return _bolIssueVoucherShowProductBalance;
            }
        }
        /// <summary>
        /// Enum settings cast to Int32 before calling ToString, so the stored text is the member's
        /// numeric value. A LedgerBalanceDisplayMode member whose underlying value is 1 is stored
        /// as "1", not as its name. Renumbering the enum members would change what numbers that are
        /// already stored mean.
        /// </summary>
        public LedgerBalanceDisplayMode PurchaseDocLedgerBalanceDisplayMode
        {
            set
            {
                // The cast is what makes the stored text numeric. Without it, ToString on the enum
                // would write the member name, for example a word instead of "1".
                RawCompanySetting.Setting.SetSetting("PURCHASE_BILL_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmPurchaseDocLedgerDisplayMode;
            }
        }
        /// <summary>
        /// Purchase return has a display mode entry separate from purchase. Setting one does not
        /// affect the other, even though both use the same enum and the same Int32 encoding.
        /// </summary>
        public LedgerBalanceDisplayMode PurchaseReturnDocLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_BILL_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmPurchaseReturnDocLedgerDisplayMode;
            }
        }
        /// <summary>
        /// Like the other ledger balance modes, the sale document mode has no range check. An Int32
        /// cast of any value passed in, including one that matches no named member, is written as
        /// its digits.
        /// </summary>
        public LedgerBalanceDisplayMode SaleDocLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BILL_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmSaleDocLedgerDisplayMode;
            }
        }
        /// <summary>
        /// The sale return mode is stored under "SALE_RETURN_BILL_" and the sale mode under
        /// "SALE_BILL_". The key prefixes say "BILL" although the property names say "Doc".
        /// </summary>
        public LedgerBalanceDisplayMode SaleReturnDocLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmSaleReturnDocLedgerDisplayMode;
            }
        }
        /// <summary>
        /// Cash book ledger balance display mode, stored numerically in the same way as the
        /// document modes above.
        /// </summary>
        public LedgerBalanceDisplayMode CashBookLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmCashBookLedgerDisplayMode;
            }
        }
        /// <summary>
        /// Journal vouchers have their own display mode entry. The encoding is the same Int32 text
        /// as the other modes.
        /// </summary>
        public LedgerBalanceDisplayMode JournalVoucherLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOURNAL_VOUCHER_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmJournalVoucherLedgerDisplayMode;
            }
        }
        /// <summary>
        /// The debit note key spells "DEBITNOTE" as one word. The reference number format and
        /// series keys below use "DEBIT_NOTE" instead, so the two spellings address separate
        /// entries.
        /// </summary>
        public LedgerBalanceDisplayMode DebitNoteVoucherLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBITNOTE_VOUCHER_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmDebitNoteVoucherLedgerDisplayMode;
            }
        }
        /// <summary>
        /// Has the same "CREDITNOTE" versus "CREDIT_NOTE" split as the debit note keys. Keep each
        /// literal as written.
        /// </summary>
        public LedgerBalanceDisplayMode CreditNoteVoucherLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDITNOTE_VOUCHER_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmCreditNoteVoucherLedgerDisplayMode;
            }
        }
        /// <summary>
        /// The issue voucher ledger mode is read from _lbdmIssueVoucherLedgerBalanceDisplayMode, a
        /// field name that includes "Balance", unlike the other ledger mode fields.
        /// </summary>
        public LedgerBalanceDisplayMode IssueVoucherLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_VOUCHER_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmIssueVoucherLedgerBalanceDisplayMode;
            }
        }
        /// <summary>
        /// Int32 settings are written with value.ToString(), so 25 becomes "25". No bounds are
        /// applied here: zero and negative numbers are written exactly as given.
        /// </summary>
        public Int32 RecentMenuCacheSize
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("RECENT_MENU_CACHE_SIZE", value.ToString());
            }
            get
            {
                return _iRecentMenuCacheSize;
            }
        }
        /// <summary>
        /// The property is named GridSearchResultSize, but the key is "GRID_SEARCH_CACHE_SIZE" and
        /// the field is _iGridSearchCacheSize. Search for the key or field name, not the property
        /// name, when following this value.
        /// </summary>
        public Int32 GridSearchResultSize
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("GRID_SEARCH_CACHE_SIZE", value.ToString());
            }
            get
            {
                return _iGridSearchCacheSize;
            }
        }
        /// <summary>
        /// A day count, written as digits. A value of 0 or below passes through this setter
        /// unchanged, and any meaning it has is decided where the cached field is consumed.
        /// </summary>
        public Int32 RunningBalanceSyncDurationDay
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("RUNNING_BALANCE_SYNC_DURATION_DAY", value.ToString());
            }
            get
            {
                return _iRunningBalanceSyncDurationDay;
            }
        }
        /// <summary>
        /// The property, key and field all share the spelling "Frequencey". All three have to stay
        /// consistent with each other as spelled.
        /// </summary>
        public Int32 BackupNotificationFrequenceyDay
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("BACKUP_NOTIFICATION_FREQUENCEY_DAY", value.ToString());
            }
            get
            {
                return _iBackupNotificationFrequenceyDay;
            }
        }
        /// <summary>
        /// Another Int32 cache size, stored as decimal text under its own key with no range check.
        /// </summary>
        public Int32 DocumentRecentRemarksCacheSize
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("DOCUMENT_RECENT_REMARKS_CACHE_SIZE", value.ToString());
            }
            get
            {
                return _iDocumentRecentRemarksCacheSize;
            }
        }
        /// <summary>
        /// Unlike the alert flags below, this one is named as blocking a save with negative stock
        /// rather than warning about it. It is stored as an independent "True" or "False" entry.
        /// </summary>
        public System.Boolean SalePreventNegativeStockSave
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_PREVENT_NEGATIVE_STOCK_SAVE", value.ToString());
            }
            get
            {
                return _bolSalePreventNegativeStockSave;
            }
        }
        /// <summary>
        /// Negative stock alerts come in doc-level and row-level pairs for sale, issue voucher,
        /// production consumption and inter-stock. Each level of each document kind is a separate
        /// key, so enabling the doc-level alert does not enable the matching row-level alert.
        /// </summary>
        public System.Boolean SaleNegativeStockAlertDocLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_DOC_LEVEL_NEGATIVE_STOCK_ALERT", value.ToString());
            }
            get
            {
                return _bolSaleNegativeStockAlertDocLevel;
            }
        }
        /// <summary>
        /// The issue voucher doc-level alert. Its row-level counterpart further down is written
        /// separately.
        /// </summary>
        public System.Boolean IssueVoucherNegativeStockAlertDocLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_DOC_LEVEL_NEGATIVE_STOCK_ALERT", value.ToString());
            }
            get
            {
                return _bolIssueVoucherNegativeStockAlertDocLevel;
            }
        }
        /// <summary>
        /// The key uses the "PROD_CONSUMPTION_" prefix, unlike the "STOCK_ADJ" keys used by the
        /// other production consumption settings in this file.
        /// </summary>
        public System.Boolean ProductionConsumptionNegativeStockAlertDocLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PROD_CONSUMPTION_DOC_LEVEL_NEGATIVE_STOCK_ALERT", value.ToString());
            }
            get
            {
                return _bolProductionConsumptionNegativeStockAlertDocLevel;
            }
        }
        /// <summary>
        /// The inter-stock doc-level alert key starts with "INTER_STOCK_" without "TRANSFER",
        /// unlike the inter-stock display keys above.
        /// </summary>
        public System.Boolean InterStockNegativeStockAlertDocLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_DOC_LEVEL_NEGATIVE_STOCK_ALERT", value.ToString());
            }
            get
            {
                return _bolInterStockNegativeStockAlertDocLevel;
            }
        }
        /// <summary>
        /// The sale row-level negative stock alert. It pairs with SaleNegativeStockAlertDocLevel
        /// but is stored under its own key.
        /// </summary>
        public System.Boolean SaleNegativeStockAlertRowLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ROW_LEVEL_NEGATIVE_STOCK_ALERT", value.ToString());
            }
            get
            {
                return _bolSaleNegativeStockAlertRowLevel;
            }
        }
        /// <summary>
        /// Sale is the only document kind here with a separate row-level stock level alert, in
        /// addition to its row-level negative stock alert. The two flags are stored independently.
        /// </summary>
        public System.Boolean SaleStockLevelAlertRowLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ROW_LEVEL_STOCK_LEVEL_ALERT", value.ToString());
            }
            get
            {
                return _bolSaleStockLevelAlertRowLevel;
            }
        }
        /// <summary>
        /// The row-level counterpart of IssueVoucherNegativeStockAlertDocLevel, stored as its own
        /// boolean entry.
        /// </summary>
        public System.Boolean IssueVoucherNegativeStockAlertRowLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_ROW_LEVEL_NEGATIVE_STOCK_ALERT", value.ToString());
            }
            get
            {
                return _bolIssueVoucherNegativeStockAlertRowLevel;
            }
        }
        /// <summary>
        /// Like its doc-level pair, this key uses the "PROD_CONSUMPTION_" prefix.
        /// </summary>
        public System.Boolean ProductionConsumptionNegativeStockAlertRowLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PROD_CONSUMPTION_ROW_LEVEL_NEGATIVE_STOCK_ALERT", value.ToString());
            }
            get
            {
                return _bolProductionConsumptionNegativeStockAlertRowLevel;
            }
        }
        /// <summary>
        /// This is the last of the row-level alert flags. Every alert in this group is a boolean
        /// written through Boolean.ToString.
        /// </summary>
        public System.Boolean InterStockNegativeStockAlertRowLevel
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_ROW_LEVEL_NEGATIVE_STOCK_ALERT", value.ToString());
            }
            get
            {
                return _bolInterStockNegativeStockAlertRowLevel;
            }
        }
        /// <summary>
        /// String settings here call value.ToString(), which returns the same string for a non-null
        /// value. With null, the call throws NullReferenceException before SetSetting runs, so
        /// these setters cannot pass null to the store.
        /// </summary>
        public System.String PurchaseDocRefNoFormat
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_REF_NO_FORMAT", value.ToString());
            }
            get
            {
                return _sPurchaseDocRefNoFormat;
            }
        }
        /// <summary>
        /// The purchase return reference number format is stored apart from the purchase format,
        /// and each is read from its own cached field.
        /// </summary>
        public System.String PurchaseReturnDocRefNoFormat
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_REF_NO_FORMAT", value.ToString());
            }
            get
            {
                return _sPurchaseReturnDocRefNoFormat;
            }
        }
        /// <summary>
        /// The sale reference number format. The same null behaviour applies as for the other
        /// format strings.
        /// </summary>
        public System.String SaleDocRefNoFormat
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_REF_NO_FORMAT", value.ToString());
            }
            get
            {
                return _sSaleDocRefNoFormat;
            }
        }
        /// <summary>
        /// The sale return format. Its key uses "SALE_RETURN_REF_NO_FORMAT", without the "BILL"
        /// seen in other sale return keys.
        /// </summary>
        public System.String SaleReturnDocRefNoFormat
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_REF_NO_FORMAT", value.ToString());
            }
            get
            {
                return _sSaleReturnDocRefNoFormat;
            }
        }
        /// <summary>
        /// These keys use "DEBIT_NOTE_" with an underscore, unlike the "DEBITNOTE_VOUCHER_" keys
        /// used for the template, copy and prompt settings.
        /// </summary>
        public System.String DebitNoteDocRefNoFormat
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBIT_NOTE_REF_NO_FORMAT", value.ToString());
            }
            get
            {
                return _sDebitNoteDocRefNoFormat;
            }
        }
        /// <summary>
        /// Uses the "CREDIT_NOTE_" spelling, paired with the debit note format above.
        /// </summary>
        public System.String CreditNoteDocRefNoFormat
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDIT_NOTE_REF_NO_FORMAT", value.ToString());
            }
            get
            {
                return _sCreditNoteDocRefNoFormat;
            }
        }
        /// <summary>
        /// A DocumentType is stored as its Int32 number, like the ledger modes. Changing the
        /// numeric values of DocumentType members would change how stored entries read back.
        /// </summary>
        public DocumentType PurchaseDocCreditBillSource
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_DOC_CREDIT_BILL_SOURCE", ((Int32)value).ToString());
            }
            get
            {
                return _doctypePurchaseDocCreditBillSource;
            }
        }
        /// <summary>
        /// The sale credit bill source has its own key apart from purchase and uses the same
        /// numeric encoding.
        /// </summary>
        public DocumentType SaleDocCreditBillSource
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_DOC_CREDIT_BILL_SOURCE", ((Int32)value).ToString());
            }
            get
            {
                return _doctypeSaleDocCreditBillSource;
            }
        }
        /// <summary>
        /// Purchase order settings group a quantity total flag, a product balance flag, a ledger
        /// mode and a template ID, each under a "PURCHASE_ORDER_" key.
        /// </summary>
        public System.Boolean PurchaseOrderDocShowQtyTotal
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ORDER_SHOW_QTY_TOTAL", value.ToString());
            }
            get
            {
                return _bolPurchaseOrderDocShowQtyTotal;
            }
        }
        public System.Boolean PurchaseOrderDocShowProductBalance
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ORDER_SHOW_PRODUCT_BALANCE", value.ToString());
            }
            get
            {
                return _bolPurchaseOrderDocShowProductBalance;
            }
        }
        /// <summary>
        /// Uses the same Int32 encoding as the other LedgerBalanceDisplayMode setters, under the
        /// purchase order key.
        /// </summary>
        public LedgerBalanceDisplayMode PurchaseOrderDocLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ORDER_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmPurchaseOrderDocLedgerDisplayMode;
            }
        }
        /// <summary>
        /// The Int64 ID is written with Int64.ToString, so a value such as 42 is stored as "42".
        /// Values beyond the Int32 range are written in full, without truncation.
        /// </summary>
        public System.Int64 PurchaseOrderDocAdditionalDataTemplateID
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ORDER_ADDITIONAL_TEMPLATE_ID", value.ToString());
            }
            get
            {
                return _iPurchaseOrderDocAdditionalDataTemplateID;
            }
        }
        /// <summary>
        /// Sale order settings mirror the purchase order group: quantity total, product balance,
        /// ledger mode and additional template ID.
        /// </summary>
        public System.Boolean SaleOrderDocShowQtyTotal
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ORDER_SHOW_QTY_TOTAL", value.ToString());
            }
            get
            {
                return _bolSaleOrderDocShowQtyTotal;
            }
        }
        public System.Boolean SaleOrderDocShowProductBalance
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ORDER_SHOW_PRODUCT_BALANCE", value.ToString());
            }
            get
            {
                return _bolSaleOrderDocShowProductBalance;
            }
        }
        /// <summary>
        /// The sale order ledger mode is stored numerically through the Int32 cast.
        /// </summary>
        public LedgerBalanceDisplayMode SaleOrderDocLedgerBalanceDisplayMode
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ORDER_LEDGER_BALANCE_DISPLAY_MODE", ((Int32)value).ToString());
            }
            get
            {
                return _lbdmSaleOrderDocLedgerDisplayMode;
            }
        }
        /// <summary>
        /// The sale order additional template ID is stored as Int64 decimal text, separately from
        /// the purchase order ID.
        /// </summary>
        public System.Int64 SaleOrderDocAdditionalDataTemplateID
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ORDER_ADDITIONAL_TEMPLATE_ID", value.ToString());
            }
            get
            {
                return _iSaleOrderDocAdditionalDataTemplateID;
            }
        }
        /// <summary>
        /// Template file setters pass value directly instead of calling ToString. A null path is
        /// therefore handed to SetSetting rather than throwing in this setter, unlike the format
        /// and series string setters.
        /// </summary>
        public System.String PurchaseVoucherTemplateFile
        {
            set
            {
                // No path check or file existence check is made before storing.
                RawCompanySetting.Setting.SetSetting("PURCHASE_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sPurchaseVoucherTemplateFile;
            }
        }
        public System.String PurchaseReturnVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sPurchaseReturnVoucherTemplateFile;
            }
        }
        public System.String PurchaseOrderVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ORDER_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sPurchaseOrderVoucherTemplateFile;
            }
        }
        /// <summary>
        /// The property, key and field are spelled "Temple", and stored entries are reached only
        /// through that exact key, "SALE_BILL_TEMPLE_FILE".
        /// </summary>
        public System.String SaleBillTempleFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_BILL_TEMPLE_FILE", value);
            }
            get
            {
                return _sSaleBillTempleFile;
            }
        }
        /// <summary>
        /// The property says "Memo", but the key is "SALE_RETURN_BILL_TEMPLATE_FILE". Use the key
        /// when looking for stored values.
        /// </summary>
        public System.String SaleReturnMemoTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_TEMPLATE_FILE", value);
            }
            get
            {
                return _sSaleReturnMemoTemplateFile;
            }
        }
        public System.String SaleOrderVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ORDER_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sSaleOrderVoucherTemplateFile;
            }
        }
        /// <summary>
        /// The cash book has separate receipt and payment templates, but only one copy count
        /// (CashBookMemoPrintCopy) and one prompt flag (CashBookMemoPromptPrintCopy) for both.
        /// </summary>
        public System.String CashBookReceiptTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_RECEIPT_TEMPLATE_FILE", value);
            }
            get
            {
                return _sCashBookReceiptTemplateFile;
            }
        }
        public System.String CashBookPaymentTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_PAYMENT_TEMPLATE_FILE", value);
            }
            get
            {
                return _sCashBookPaymentTemplateFile;
            }
        }
        /// <summary>
        /// The journal voucher template path, passed to the store as given.
        /// </summary>
        public System.String JournalVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOURNAL_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sJournalVoucherTemplateFile;
            }
        }
        /// <summary>
        /// Debit and credit note template keys use "DEBITNOTE_" and "CREDITNOTE_", matching their
        /// print copy and prompt keys.
        /// </summary>
        public System.String DebitNoteVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBITNOTE_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sDebitNoteVoucherTemplateFile;
            }
        }
        public System.String CreditNoteVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDITNOTE_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sCreditNoteVoucherTemplateFile;
            }
        }
        public System.String IssueVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sIssueVoucherTemplateFile;
            }
        }
        /// <summary>
        /// The inter-stock template key includes "TRANSFER", like the inter-stock display keys.
        /// </summary>
        public System.String InterStockVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_TRANSFER_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sInterStockVoucherTemplateFile;
            }
        }
        /// <summary>
        /// The production consumption template is stored under "STOCK_ADJ_VOUCHER_TEMPLATE_FILE",
        /// which matches its copy count and prompt keys.
        /// </summary>
        public System.String ProdConsumVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJ_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sProdConsumVoucherTemplateFile;
            }
        }
        /// <summary>
        /// The process voucher template. Its key has no "JOB_" prefix, unlike the order receipt
        /// template below.
        /// </summary>
        public System.String ProcessVoucherTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PROCESS_VOUCHER_TEMPLATE_FILE", value);
            }
            get
            {
                return _sProcessVoucherTemplateFile;
            }
        }
        /// <summary>
        /// The order receipt template key starts with "JOB_ORDER_DOC_RECEIPT_", the same prefix as
        /// its copy count and prompt keys.
        /// </summary>
        public System.String OrderReceiptTemplateFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOB_ORDER_DOC_RECEIPT_TEMPLATE_FILE", value);
            }
            get
            {
                return _sOrderReceiptTemplateFile;
            }
        }
        /// <summary>
        /// Print copy counts are Int32 values stored as digits, for example 2 becomes "2". Zero or
        /// negative counts are written unchanged, and no clamping happens here.
        /// </summary>
        public System.Int32 PurchaseVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iPurchaseVoucherPrintCopy;
            }
        }
        public System.Int32 PurchaseReturnVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iPurchaseReturnVoucherPrintCopy;
            }
        }
        public System.Int32 PurchaseOrderVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ORDER_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iPurchaseOrderVoucherPrintCopy;
            }
        }
        /// <summary>
        /// The sale bill copy count key is just "BILL_PRINT_COPY", with no "SALE_" prefix. It must
        /// be kept as is so the same stored entry is written.
        /// </summary>
        public System.Int32 SaleBillPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("BILL_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iSaleBillPrintCopy;
            }
        }
        /// <summary>
        /// Stored under "SALE_RETURN_BILL_PRINT_COPY", in line with the sale return template key
        /// rather than the "Memo" property name.
        /// </summary>
        public System.Int32 SaleReturnMemoPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iSaleReturnMemoPrintCopy;
            }
        }
        public System.Int32 SaleOrderVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ORDER_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iSaleOrderVoucherPrintCopy;
            }
        }
        /// <summary>
        /// One count covers both cash book receipt and payment printing, since there is no separate
        /// copy count per cash book template.
        /// </summary>
        public System.Int32 CashBookMemoPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_MEMO_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iCashBookMemoPrintCopy;
            }
        }
        public System.Int32 JournalVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOURNAL_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iJournalVoucherPrintCopy;
            }
        }
        public System.Int32 DebitNoteVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBITNOTE_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iDebitNoteVoucherPrintCopy;
            }
        }
        public System.Int32 CreditNoteVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDITNOTE_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iCreditNoteVoucherPrintCopy;
            }
        }
        public System.Int32 IssueVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iIssueVoucherPrintCopy;
            }
        }
        public System.Int32 InterStockVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_TRANSFER_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iInterStockVoucherPrintCopy;
            }
        }
        /// <summary>
        /// Like the production consumption template, this uses a "STOCK_ADJ_" key.
        /// </summary>
        public System.Int32 ProdConsumVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJ_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iProdConsumVoucherPrintCopy;
            }
        }
        /// <summary>
        /// The order receipt copy count, under the "JOB_ORDER_DOC_RECEIPT_" prefix.
        /// </summary>
        public System.Int32 OrderReceiptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOB_ORDER_DOC_RECEIPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iOrderReceiptPrintCopy;
            }
        }
        /// <summary>
        /// The process voucher copy count. Its key has no "JOB_" prefix.
        /// </summary>
        public System.Int32 ProcessVoucherPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PROCESS_VOUCHER_PRINT_COPY", value.ToString());
            }
            get
            {
                return _iProcessVoucherPrintCopy;
            }
        }
        /// <summary>
        /// Each PromptPrintCopy boolean sits beside a PrintCopy count for the same document kind,
        /// but the two are separate keys. Writing one leaves the other unchanged.
        /// </summary>
        public System.Boolean PurchaseVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolPurchaseVoucherPromptPrintCopy;
            }
        }
        public System.Boolean PurchaseReturnVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolPurchaseReturnVoucherPromptPrintCopy;
            }
        }
        public System.Boolean PurchaseOrderVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ORDER_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolPurchaseOrderVoucherPromptPrintCopy;
            }
        }
        /// <summary>
        /// The word order here differs: the key is "PROMPT_BILL_PRINT_COPY" rather than
        /// "BILL_PROMPT_PRINT_COPY", and it has no "SALE_" prefix.
        /// </summary>
        public System.Boolean SaleBillPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PROMPT_BILL_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolSaleBillPromptPrintCopy;
            }
        }
        /// <summary>
        /// The sale return prompt flag, under the "SALE_RETURN_BILL_" prefix like its copy count.
        /// </summary>
        public System.Boolean SaleReturnMemoPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_BILL_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolSaleReturnMemoPromptPrintCopy;
            }
        }
        public System.Boolean SaleOrderVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ORDER_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolSaleOrderVoucherPromptPrintCopy;
            }
        }
        /// <summary>
        /// The getter returns _bolCashMemoPromptPrintCopy, a field named without "Book", while the
        /// key is "CASH_BOOK_MEMO_PROMPT_PRINT_COPY".
        /// </summary>
        public System.Boolean CashBookMemoPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_MEMO_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolCashMemoPromptPrintCopy;
            }
        }
        public System.Boolean JournalVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOURNAL_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolJournalVoucherPromptPrintCopy;
            }
        }
        public System.Boolean DebitNoteVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBITNOTE_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolDebitNoteVoucherPromptPrintCopy;
            }
        }
        public System.Boolean CreditNoteVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDITNOTE_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolCreditNoteVoucherPromptPrintCopy;
            }
        }
        /// <summary>
        /// The issue voucher prompt flag, paired with IssueVoucherPrintCopy.
        /// </summary>
        public System.Boolean IssueVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolIssueVoucherPromptPrintCopy;
            }
        }
        public System.Boolean InterStockVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_TRANSFER_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolInterStockVoucherPromptPrintCopy;
            }
        }
        /// <summary>
        /// The prompt flag for the production consumption voucher, stored under the "STOCK_ADJ_"
        /// prefix.
        /// </summary>
        public System.Boolean ProdConsumVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJ_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolProdConsumVoucherPromptPrintCopy;
            }
        }
        /// <summary>
        /// Paired with OrderReceiptPrintCopy through the same "JOB_ORDER_DOC_RECEIPT_" key prefix.
        /// </summary>
        public System.Boolean OrderReceiptPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("JOB_ORDER_DOC_RECEIPT_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolOrderReceiptPromptPrintCopy;
            }
        }
        /// <summary>
        /// The process voucher prompt flag. It is the last of the print prompt booleans.
        /// </summary>
        public System.Boolean ProcessVoucherPromptPrintCopy
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("PROCESS_VOUCHER_PROMPT_PRINT_COPY", value.ToString());
            }
            get
            {
                return _bolProcessVoucherPromptPrintCopy;
            }
        }
        /// <summary>
        /// The SMS settings are strings stored via ToString. A null value throws
        /// NullReferenceException in the setter instead of reaching the store.
        /// </summary>
        public System.String SMSAPIType
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SMS_API_TYPE", value.ToString());
            }
            get
            {
                return _sSMSAPIType;
            }
        }
        /// <summary>
        /// The property name says Custom, but the key is just "SMS_API_FILE". It is stored as text
        /// with the same null behaviour.
        /// </summary>
        public System.String CustomSMSAPIFile
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SMS_API_FILE", value.ToString());
            }
            get
            {
                return _sCustomSMSAPIFile;
            }
        }
        /// <summary>
        /// The base address is stored as given, and no URI validation happens here.
        /// </summary>
        public System.String SMSBaseURL
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SMS_BASE_URL", value.ToString());
            }
            get
            {
                return _sSMSBaseURL;
            }
        }
        /// <summary>
        /// The server path for email attachments is stored as plain text, with no path check in
        /// this setter.
        /// </summary>
        public System.String EmailAttachmentServerPath
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("EMAIL_ATTACHMENT_SERVER_PATH", value.ToString());
            }
            get
            {
                return _sEmailAttachmentServerPath;
            }
        }
        /// <summary>
        /// The subject text for sale document emails. It has the same null behaviour as the other
        /// ToString string setters.
        /// </summary>
        public System.String SaleDocEmailSubject
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_DOC_EMAIL_SUBJECT", value.ToString());
            }
            get
            {
                return _sSaleDocEmailSubject;
            }
        }
        /// <summary>
        /// The database name is stored as text. The matching version is kept under its own key next
        /// to it.
        /// </summary>
        public System.String FrontDeskDatabaseName
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("FRONTDESK_DATABASE_NAME", value.ToString());
            }
            get
            {
                return _sFrontDeskDatabaseName;
            }
        }
        public System.Version FrontDeskDatabaseVersion
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("FRONTDESK_DATABASE_VERSION", value.ToString());
            }
            get
            {
                return _verFrontDeskDatabaseVersion;
            }
        }
        /// <summary>
        /// The demo license key goes through the same SetSetting path as every other setting, as
        /// plain text.
        /// </summary>
        public System.String WELMERIODemoLicenseKey
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("WELMERIO_DEMO_LICENSE_KEY", value.ToString());
            }
            get
            {
                return _sWELMERIODemoLicenseKey;
            }
        }
        /// <summary>
        /// The inter-stock transfer document series string, stored with the same null behaviour as
        /// the other series setters.
        /// </summary>
        public System.String InterStockTransferDocSeries
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("INTER_STOCK_TRANSFER_DOC_SERIES", value.ToString());
            }
            get
            {
                return _sInterStockTransferDocSeries;
            }
        }
        /// <summary>
        /// The debit and credit note series keys use the underscored "DEBIT_NOTE_" and
        /// "CREDIT_NOTE_" spellings, like the reference number formats.
        /// </summary>
        public System.String DebitNoteDocSeries
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBIT_NOTE_DOC_SERIES", value.ToString());
            }
            get
            {
                return _sDebitNoteDocSeries;
            }
        }
        public System.String CreditNoteDocSeries
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDIT_NOTE_DOC_SERIES", value.ToString());
            }
            get
            {
                return _sCreditNoteDocSeries;
            }
        }
        /// <summary>
        /// Module flags are three independent booleans under separate keys. Nothing in these
        /// setters stops more than one from being true at the same time.
        /// </summary>
        public System.Boolean IsFrontDeskModuleEnabled
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("FRONTDESK_MODULE_ENABLED", value.ToString());
            }
            get
            {
                return _bolIsFrontDeskModuleEnabled;
            }
        }
        /// <summary>
        /// The second module flag, written as "True" or "False".
        /// </summary>
        public System.Boolean IsRestobarModuleEnabled
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("RESTOBAR_MODULE_ENABLED", value.ToString());
            }
            get
            {
                return _bolIsRestobarModuleEnabled;
            }
        }
        /// <summary>
        /// The POS module flag, stored the same way as the other two module flags.
        /// </summary>
        public System.Boolean IsPOSModuleEnabled
        {
            set
            {
                RawCompanySetting.Setting.SetSetting("POS_MODULE_ENABLED", value.ToString());
            }
            get
            {
                return _bolIsPOSModuleEnabled;
            }
        }
    }
}
