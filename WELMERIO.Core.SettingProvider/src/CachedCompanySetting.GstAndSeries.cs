/*
 * Exposes company options as properties of the partial CachedCompanySetting class: job orders, GST
 * ledger and type IDs, party adjustment per voucher type and voucher series. Each getter returns a
 * cached field. Each setter only writes the value as text to RawCompanySetting.Setting under a
 * fixed upper-case key and never touches that field, so a getter keeps returning its old value
 * until the field is reassigned. IDs are written as decimal digits and flags as "True" or "False"
 * through ToString.
 */
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.License;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.SettingProvider
{
    public partial class CachedCompanySetting
    {
        #region Property for Jobs
        public bool JobOrderEnabled
        {
            get 
            {
                // Assigning true writes "True" under JOB_ORDER_ENABLED, yet reading right after
                // still returns the cached _bolJobOrderEnabled.
                return _bolJobOrderEnabled;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("JOB_ORDER_ENABLED", value.ToString());
            }
        }

        /// <summary>
        /// Read-only and constant: it returns false whatever the stored settings hold, and it reads
        /// and writes no key.
        /// </summary>
        public bool ChallanFeatureAvailable
        {
            get
            {
                return false;
            }
        }

        // GST property
        public long IGSTLedgerID
        {
            // The IGST, CGST, SGST and cess ledger IDs each have their own key, named as the
            // property in upper snake case. For example, assigning 42 writes "42" under
            // IGST_LEDGER_ID.
            get
            {
                return _iIGSTLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("IGST_LEDGER_ID", value.ToString());
            }
        }
        public long CGSTLedgerID
        {
            get
            {
                return _iCGSTLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CGST_LEDGER_ID", value.ToString());
            }
        }
        public long SGSTLedgerID
        {
            get
            {
                return _iSGSTLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SGST_LEDGER_ID", value.ToString());
            }
        }
        /// <summary>
        /// Cess is stored beside the three GST ledger keys, under CESS_LEDGER_ID. Setting it
        /// changes no other ledger key.
        /// </summary>
        public long CessLedgerID
        {
            get
            {
                return _iCessLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CESS_LEDGER_ID", value.ToString());
            }
        }
        public long IGSTInputTypeID
        {
            // The four input type IDs use keys ending in _INPUT_TYPE_ID. Each setter writes only
            // its own key, so changing the IGST input type leaves the CGST, SGST and cess keys
            // unchanged.
            get
            {
                return _iIGSTInputTypeID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("IGST_INPUT_TYPE_ID", value.ToString());
            }
        }
        public long CGSTInputTypeID
        {
            get
            {
                return _iCGSTInputTypeID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CGST_INPUT_TYPE_ID", value.ToString());
            }
        }
        public long SGSTInputTypeID
        {
            get
            {
                return _iSGSTInputTypeID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SGST_INPUT_TYPE_ID", value.ToString());
            }
        }
        public long CessInputTypeID
        {
            get
            {
                return _iCessInputTypeID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CESS_INPUT_TYPE_ID", value.ToString());
            }
        }
        public long IGSTOutputTypeID
        {
            // The output type IDs mirror the input ones with keys ending in _OUTPUT_TYPE_ID. An
            // input ID and an output ID are never written together, so setting both takes two
            // assignments.
            get
            {
                return _iIGSTOutputTypeID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("IGST_OUTPUT_TYPE_ID", value.ToString());
            }
        }
        public long CGSTOutputTypeID
        {
            get
            {
                return _iCGSTOutputTypeID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CGST_OUTPUT_TYPE_ID", value.ToString());
            }
        }
        public long SGSTOutputTypeID
        {
            get
            {
                return _iSGSTOutputTypeID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SGST_OUTPUT_TYPE_ID", value.ToString());
            }
        }
        public long CessOutputTypeID
        {
            get
            {
                return _iCessOutputTypeID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CESS_OUTPUT_TYPE_ID", value.ToString());
            }
        }
        public long IGSTRCMLedgerID
        {
            // The RCM ledger IDs use keys separate from the plain ledger keys. Assigning
            // IGSTRCMLedgerID = 7 writes "7" under IGST_RCM_LEDGER_ID and leaves IGST_LEDGER_ID as
            // it was.
            get
            {
                return _iIGSTRCMLedgerID;
            }
            set
            {
                // long.ToString gives plain digits here. A negative ID such as -1 is written as
                // "-1" like any other value.
                RawCompanySetting.Setting.SetSetting("IGST_RCM_LEDGER_ID", value.ToString());
            }
        }
        public long CGSTRCMLedgerID
        {
            get
            {
                return _iCGSTRCMLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CGST_RCM_LEDGER_ID", value.ToString());
            }
        }
        public long SGSTRCMLedgerID
        {
            get
            {
                return _iSGSTRCMLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SGST_RCM_LEDGER_ID", value.ToString());
            }
        }
        public long CessRCMLedgerID
        {
            get
            {
                return _iCessRCMLedgerID;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CESS_RCM_LEDGER_ID", value.ToString());
            }
        }
        public bool GSTRuleRateAfterDiscount
        {
            // Written as "True" or "False" under GST_RULE_RATE_AFTER_DISCOUNT. The getter returns
            // _bolGSTRuleRateAfterDiscount, not the text just written.
            get
            {
                return _bolGSTRuleRateAfterDiscount;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("GST_RULE_RATE_AFTER_DISCOUNT",value.ToString());
            }
        }

        public bool FeatureEnabledCostCenter
        {
            get
            {
                // Stored under FEATURE_ENABLED_COST_CENTER. The key's word order differs from the
                // PURCHASE_ENABLE_... pattern below, so it cannot be found by searching for
                // ENABLE_.
                return _bolFeatureEnabledCostCenter;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("FEATURE_ENABLED_COST_CENTER", value.ToString());
            }
        }

        public bool PurchaseEnablePartyAdjustment
        {
            // The eight party-adjustment flags each map to a key ending in
            // _ENABLE_PARTY_ADJUSTMENT. They cover purchase, purchase return, sale, sale return,
            // cash book, journal voucher, debit note and credit note. Assigning false to
            // PurchaseReturnEnablePartyAdjustment writes "False" under
            // PURCHASE_RETURN_ENABLE_PARTY_ADJUSTMENT.
            get
            {
                return _bolPurchaseEnablePartyAdjustment;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ENABLE_PARTY_ADJUSTMENT", value.ToString());
            }
        }
        public bool PurchaseReturnEnablePartyAdjustment
        {
            get
            {
                return _bolPurchaseReturnEnablePartyAdjustment;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_ENABLE_PARTY_ADJUSTMENT", value.ToString());
            }
        }
        public bool SaleEnablePartyAdjustment
        {
            get
            {
                return _bolSaleEnablePartyAdjustment;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ENABLE_PARTY_ADJUSTMENT", value.ToString());
            }
        }
        public bool SaleReturnEnablePartyAdjustment
        {
            get
            {
                return _bolSaleReturnEnablePartyAdjustment;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_ENABLE_PARTY_ADJUSTMENT", value.ToString());
            }
        }
        public bool CashBookEnablePartyAdjustment
        {
            // The cash book key is CASH_BOOK_ENABLE_PARTY_ADJUSTMENT, split into two words like
            // its property name. The same split holds for its series key below.
            get
            {
                return _bolCashBookEnablePartyAdjustment;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_ENABLE_PARTY_ADJUSTMENT", value.ToString());
            }
        }
        public bool JournalVoucherEnablePartyAdjustment
        {
            get
            {
                return _bolJournalVoucherEnablePartyAdjustment;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("JOURNAL_VOUCHER_ENABLE_PARTY_ADJUSTMENT", value.ToString());
            }
        }
        public bool DebitNoteEnablePartyAdjustment
        {
            get
            {
                return _bolDebitNoteEnablePartyAdjustment;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBIT_NOTE_ENABLE_PARTY_ADJUSTMENT", value.ToString());
            }
        }
        public bool CreditNoteEnablePartyAdjustment
        {
            get
            {
                return _bolCreditNoteEnablePartyAdjustment;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDIT_NOTE_ENABLE_PARTY_ADJUSTMENT", value.ToString());
            }
        }
        public bool CashBookEnableSeries
        {
            // The thirteen series flags use keys ending in _ENABLE_SERIES. Apart from the stock
            // transfer flag, each key is its property name in upper snake case, e.g.
            // JournalVoucherEnableSeries writes JOURNAL_VOUCHER_ENABLE_SERIES.
            get
            {
                return _bolCashBookEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CASH_BOOK_ENABLE_SERIES", value.ToString());
            }
        }
        public bool JournalVoucherEnableSeries
        {
            get
            {
                return _bolJournalVoucherEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("JOURNAL_VOUCHER_ENABLE_SERIES", value.ToString());
            }
        }
        public bool DebitNoteEnableSeries
        {
            get
            {
                return _bolDebitNoteEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("DEBIT_NOTE_ENABLE_SERIES", value.ToString());
            }
        }
        public bool CreditNoteEnableSeries
        {
            get
            {
                return _bolCreditNoteEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("CREDIT_NOTE_ENABLE_SERIES", value.ToString());
            }
        }
        public bool PurchaseOrderEnableSeries
        {
            // The order flags have their own keys, separate from the matching voucher flags.
            // PURCHASE_ORDER_ENABLE_SERIES and PURCHASE_ENABLE_SERIES can therefore hold different
            // values.
            get
            {
                return _bolPurchaseOrderEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ORDER_ENABLE_SERIES", value.ToString());
            }
        }
        public bool PurchaseEnableSeries
        {
            get
            {
                return _bolPurchaseEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_ENABLE_SERIES", value.ToString());
            }
        }
        public bool PurchaseReturnEnableSeries
        {
            get
            {
                return _bolPurchaseReturnEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("PURCHASE_RETURN_ENABLE_SERIES", value.ToString());
            }
        }
        public bool SaleOrderEnableSeries
        {
            get
            {
                return _bolSaleOrderEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ORDER_ENABLE_SERIES", value.ToString());
            }
        }
        public bool SaleEnableSeries
        {
            get
            {
                return _bolSaleEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_ENABLE_SERIES", value.ToString());
            }
        }
        public bool SaleReturnEnableSeries
        {
            get
            {
                return _bolSaleReturnEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("SALE_RETURN_ENABLE_SERIES", value.ToString());
            }
        }
        public bool InterStockTransferEnableSeries
        {
            // This key is STOCK_TRANSFER_ENABLE_SERIES, without the INTER that the property name
            // carries. Code reading the key directly must use that exact text.
            get
            {
                return _bolInterStockTransferEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_TRANSFER_ENABLE_SERIES", value.ToString());
            }
        }
        public bool StockAdjustmentEnableSeries
        {
            get
            {
                // Stored under STOCK_ADJUSTMENT_ENABLE_SERIES. Like every setter here, it leaves
                // the cached field unchanged.
                return _bolStockAdjustmentEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("STOCK_ADJUSTMENT_ENABLE_SERIES", value.ToString());
            }
        }
        public bool IssueVoucherEnableSeries
        {
            get
            {
                // The last series flag. Assigning true writes "True" under
                // ISSUE_VOUCHER_ENABLE_SERIES, while the getter keeps returning
                // _bolIssueVoucherEnableSeries.
                return _bolIssueVoucherEnableSeries;
            }
            set
            {
                RawCompanySetting.Setting.SetSetting("ISSUE_VOUCHER_ENABLE_SERIES", value.ToString());
            }
        }
        #endregion
    }
}
