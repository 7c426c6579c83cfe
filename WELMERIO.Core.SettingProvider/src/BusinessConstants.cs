namespace WELMERIO.Core.SettingProvider
{
    /// <summary>
    /// Start values of the cached company settings; each equals the fallback InitSettings reads
    /// for the same setting, and UNKNOWN_ID marks an ID that is not set.
    /// </summary>
    public static class BusinessConstants
    {
        public const long UNKNOWN_ID = -1;
        public const int DEFAULT_DOCUMENT_RECENT_REMARKS_CACHE_SIZE = 20;
        public const int DEFAULT_TRANSACTION_PERIOD_LOCK_DAYS = 365;
        public const int DEFAULT_BATCH_NEW_ROW_INPUT_DIALOG_ID = 0;
        public const string INTER_STOCK_DOC_SERIES_TEXT_ONLY = "";
        public const int DEFAULT_RECENT_MENU_CACHE_SIZE = 15;
        public const int DEFAULT_GRID_SEARCH_CACHE_SIZE = 60;
        public const int DEFAULT_RUNNING_BALANCE_SYNC_DURATION_DAY = 5;
        public const int DEFAULT_BACKUP_NOTIFICATION_FREQUENCEY_DAY = 7;
        public const string DEFAULT_DEBIT_NOTE_DOC_SERIES = "";
        public const string DEFAULT_CREDIT_NOTE_DOC_SERIES = "";
        public const string DEFAULT_PURCHASE_DOC_REF_NO_FORMAT_VALUE = "";
        public const string DEFAULT_PURCHASE_RETURN_DOC_REF_NO_FORMAT_VALUE = "PR-{0}";
        public const string DEFAULT_SALE_DOC_REF_NO_FORMAT_VALUE = "";
        public const string DEFAULT_SALE_RETURN_DOC_REF_NO_FORMAT_VALUE = "SR-{0}";
        public const string DEFAULT_DEBIT_NOTE_DOC_REF_NO_FORMAT_VALUE = "DN-{0}";
        public const string DEFAULT_CREDIT_NOTE_DOC_REF_NO_FORMAT_VALUE = "CN-{0}";
    }

    /// <summary>
    /// Stock valuation method texts as stored in STOCK_VALUATION_METHOD.
    /// </summary>
    public static class WelmerioValuationMethod
    {
        public const string FROM_LEDGER_DATA = "Stock Ledger";
    }
}
