/*
 * Typed settings for the restaurant and bar screens, read from and written to the company-wide
 * cache that RawCompanySetting keeps. The expected order is RawCompanySetting.Setting.InitSettings
 * to load rows, then RestobarSetting.Default.InitSettings to parse each key into a field with a
 * fallback for missing rows. Properties read those parsed fields, and each setter forwards its
 * value as text to SetSetting under the same key that InitSettings reads. Save pushes the dirty
 * keys through SaveSetting and then parses again, so both classes' shared static state stays in
 * step.
 */
using System;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.SettingProvider
{
    /// <summary>
    /// Typed view over RawCompanySetting. Getters return values copied at the last InitSettings;
    /// setters only stage text in the raw cache. A value assigned through a setter is not visible
    /// to its getter until Save or InitSettings runs.
    /// </summary>
    public class RestobarSetting
    {
        #region Declaration

        /// <summary>
        /// The one instance handed out by Default. It stays null until the first access.
        /// </summary>
        private static RestobarSetting _restobarSettingObj;

        /// <summary>
        /// Each static field below holds the parsed form of one stored key. Only InitSettings
        /// assigns them, and none of the setters write to them.
        /// </summary>
        private static bool _bolModeEnabledRestaurant;
        private static bool _bolModeEnabledBar;
        /// <summary>
        /// The ledger fields come in Restaurant and Bar pairs. Their keys differ only in the
        /// _MODE_RESTAURANT or _MODE_BAR suffix, so the two modes can point at different ledgers.
        /// </summary>
        private static long _iSaleLedgerIDModeRestaurant;
        private static long _iSaleLedgerIDModeBar;
        private static long _iCashLedgerIDModeRestaurant;
        private static long _iCashLedgerIDModeBar;
        private static long _iBankLedgerIDModeRestaurant;
        private static long _iBankLedgerIDModeBar;
        private static long _iGiftCardLedgerIDModeRestaurant;
        private static long _iGiftCardLedgerIDModeBar;
        /// <summary>
        /// Locations follow the same Restaurant and Bar pairing as the ledgers, with the same
        /// fallback of 0.
        /// </summary>
        private static long _iLocationIDModeRestaurant;
        private static long _iLocationIDModeBar;
        /// <summary>
        /// These flags are parsed with Convert.ToBoolean, which matches "True" and "False" without
        /// regard to case, so "TRUE" stored by hand still loads as true.
        /// </summary>
        private static bool _bolRestobarAdditionalPartyData;
        private static bool _bolRestobarRemarks;
        private static bool _bolRestobarAllowZeroValues;
        private static bool _bolRestobarDiscountMasterEnabled;
        private static bool _bolRestobarShowTenderDialogBilling;
        /// <summary>
        /// The billing flag above reads RESTOBAR_SHOW_TENDER_DIALOG with no suffix, and this
        /// final-settlement flag reads its own key with one. The two are set independently.
        /// </summary>
        private static bool _bolRestobarShowTenderDialogFinalSettlement;
        private static bool _bolRestobarEnableProductionFormula;
        private static bool _bolRestobarEnableAudit;
        private static bool _bolRestobarPopupProductSelection;
        private static bool _bolRestobarPopupToggleSearchBehavior;

        /// <summary>
        /// Default service place, party ledger and term ledger IDs all fall back to 0 when no row
        /// exists.
        /// </summary>
        private static long _iDefaultServicePlaceID;
        private static long _iDefaultPartyLedgerID;
        private static long _iDefaultTermLedgerID;
        /// <summary>
        /// Kept as free text. Nothing in this class checks it against a list of allowed signs.
        /// </summary>
        private static string _sDefaultTermSign;

        /// <summary>
        /// With no row the count is 10 and the type is "Any Type". Both are read straight from
        /// text, the count through Convert.ToInt32.
        /// </summary>
        private static int _iLastBillDisplayCount;
        private static string _sLastBillDisplayType;

        private static bool _bolRestobarRateMasterEnabled;
        private static bool _bolRestobarShowProductBalance;

        /// <summary>
        /// Loaded from a stored integer, so with no row it holds (LedgerBalanceDisplayMode)0.
        /// </summary>
        private static LedgerBalanceDisplayMode _ldmRestoBarLedgerDisplayMode;

        /// <summary>
        /// The two draft-mode fields are instance fields while the rest are static. This only works
        /// because the object is reached through Default.
        /// </summary>
        private bool _bolKOTPrintModeDraft;
        /// <summary>
        /// Template and command paths are kept exactly as stored, relative as in their fallbacks,
        /// and this class neither resolves nor checks them.
        /// </summary>
        private static string _sKOTTemplateFile;
        private static string _sKOTDraftTemplateFile;
        private static string _sKOTDraftPrintCmdFile;
        /// <summary>
        /// Copy counts fall back to 1 when no row exists. Like LastBillDisplayCount, any parsed int
        /// is kept, including 0.
        /// </summary>
        private static int _iKOTPrintCopy;

        /// <summary>
        /// The BOT draft flag is an instance field like its KOT counterpart. The template, command
        /// file and copy count fields beside it are static.
        /// </summary>
        private bool _bolBOTPrintModeDraft;
        private static string _sBOTTemplateFile;
        private static string _sBOTDraftTemplateFile;
        private static string _sBOTDraftPrintCmdFile;
        private static int _iBOTPrintCopy;

        /// <summary>
        /// Estimate slips have a template path and a copy count but no draft mode, unlike KOT and
        /// BOT.
        /// </summary>
        private static string _sEstimateTemplateFile;
        private static int _iEstimatePrintCopy;

        /// <summary>
        /// These three flags fall back to false. SHOW_SETTLEMENT_TAB is the one key among them
        /// without the RESTOBAR_ prefix.
        /// </summary>
        private static bool _bolPromptSlipSelection;
        private static bool _bolDeductStockOnOrder;
        private static bool _bolShowSettlementTab;

        /// <summary>
        /// Cash discount input falls back to true and term input to false, so with neither row
        /// present only the cash discount field is enabled.
        /// </summary>
        private static bool _bolEnableCashDiscountInput;
        private static bool _bolEnableTermInput;

        #endregion

        #region Object

        /// <summary>
        /// Callers reach every property through this instance. The instance fields for draft modes
        /// are meaningful only because every caller shares it.
        /// </summary>
        public static RestobarSetting Default
        {
            get
            {
                // Unlocked lazy creation. InitSettings is not called here, so every value stays at
                // its type default until a caller runs it.
                if (_restobarSettingObj == null) _restobarSettingObj = new RestobarSetting();
                return _restobarSettingObj;
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// RawCompanySetting must already be loaded, or every key falls back to its default. A
        /// stored value that does not parse, such as "yes" for a bool or "" for a number, makes the
        /// Convert call throw. The fields assigned before that keep their new values and the rest
        /// keep the old ones.
        /// </summary>
        public void InitSettings()
        {
            #region Mode Enabled

            // Restaurant mode is on and bar mode is off when no row exists.
            _bolModeEnabledRestaurant       = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("MODE_ENABLED_RESTAURANT", "True"));
            // Restaurant and bar modes are stored under separate keys, so both can be true at
            // once, and nothing here keeps at least one of them on.
            _bolModeEnabledBar              = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("MODE_ENABLED_BAR", "False"));

            #endregion

            #region Sale Cash Credit Bank Ledger ID & Location ID

            // 0 is the fallback for every ledger and location ID, meaning the key is absent.
            _iSaleLedgerIDModeRestaurant        = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_SALE_LEDGER_ID_MODE_RESTAURANT", "0"));
            // Each ID is parsed with Convert.ToInt64. For example, a stored "42" gives 42, and a
            // missing row gives the fallback "0", which becomes 0.
            _iSaleLedgerIDModeBar               = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_SALE_LEDGER_ID_MODE_BAR", "0"));

            _iCashLedgerIDModeRestaurant        = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_CASH_LEDGER_ID_MODE_RESTAURANT", "0"));
            _iCashLedgerIDModeBar               = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_CASH_LEDGER_ID_MODE_BAR", "0"));

            _iBankLedgerIDModeRestaurant        = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_BANK_LEDGER_ID_MODE_RESTAURANT", "0"));
            _iBankLedgerIDModeBar               = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_BANK_LEDGER_ID_MODE_BAR", "0"));

            _iGiftCardLedgerIDModeRestaurant    = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_GIFT_CARD_LEDGER_ID_MODE_RESTAURANT", "0"));
            _iGiftCardLedgerIDModeBar           = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_GIFT_CARD_LEDGER_ID_MODE_BAR", "0"));

            _iLocationIDModeRestaurant          = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_LOCATION_ID_MODE_RESTAURANT", "0"));
            _iLocationIDModeBar                 = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_LOCATION_ID_MODE_BAR", "0"));

            #endregion

            #region Misc

            // Every flag in this region falls back to "False", so a fresh company starts with all
            // of these features off.
            _bolRestobarAdditionalPartyData     = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_ADDITIONAL_PARTY_DATA", "False"));
            _bolRestobarRemarks                 = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_REMARKS", "False"));
            _bolRestobarAllowZeroValues         = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_ALLOW_ZERO_VALUES", "False"));

            _bolRestobarDiscountMasterEnabled   = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_DISCOUNT_MASTER_ENABLED", "False"));

            // Billing uses the key without a suffix, and final settlement adds _FINAL_SETTLEMENT.
            _bolRestobarShowTenderDialogBilling = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_SHOW_TENDER_DIALOG", "False"));
            _bolRestobarShowTenderDialogFinalSettlement = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_SHOW_TENDER_DIALOG_FINAL_SETTLEMENT", "False"));

            _bolRestobarEnableProductionFormula = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_ENABLE_PRODUCTION_FORMULA", "False"));
            // The stored key is spelled AUTIT. Its setter uses the same spelling, so the existing
            // rows still match.
            _bolRestobarEnableAudit = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_ENABLE_AUTIT", "False"));

            _bolRestobarPopupProductSelection = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_POPUP_PRODUCT_SELECTION", "False"));
            _bolRestobarPopupToggleSearchBehavior = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_POPUP_TOGGLE_SEARCH_BEHAVIOR", "False"));

            // A stored ID such as "12" parses to 12. Text holding a decimal point, such as "12.0",
            // makes Convert.ToInt64 throw.
            _iDefaultServicePlaceID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_DEFAULT_SERVICE_PLACE_ID", "0"));
            _iDefaultPartyLedgerID  = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_DEFAULT_PARTY_LEDGER_ID", "0"));
            _iDefaultTermLedgerID   = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("RESTOBAR_DEFAULT_TERM_LEDGER_ID", "0"));
            // Used as text with no parsing; the fallback is "+ Cr".
            _sDefaultTermSign       = RawCompanySetting.Setting.GetSetting("RESTOBAR_DEFAULT_TERM_SIGN", "+ Cr").ToString();

            // Convert.ToInt32 throws on text outside the int range or with a fraction, so a stored
            // "10.5" stops the load here. A stored "25" gives 25.
            _iLastBillDisplayCount  = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("RESTOBAR_LAST_BILL_DISPLAY_COUNT", "10"));
            // Read as text. A value staged by a setter is stored without trimming, while rows
            // loaded from the database are trimmed.
            _sLastBillDisplayType   = RawCompanySetting.Setting.GetSetting("RESTOBAR_LAST_BILL_DISPLAY_TYPE", "Any Type");

            // Product balance and rate master flags both fall back to false.
            _bolRestobarShowProductBalance = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_SHOW_PRODUCT_BALANCE", "False"));
            _bolRestobarRateMasterEnabled = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_RATE_MASTER_ENABLED", "False"));

            // Any integer is cast into the enum without a range check, so an out-of-range stored
            // number passes through unchanged.
            _ldmRestoBarLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(
                                                RawCompanySetting.Setting.GetSetting(
                                                    "RESTOBAR_LEDGER_BALANCE_DISPLAY_MODE", 
                                                    "0"));

            #endregion

            #region KOT Print Settings

            // Assigned to the instance field, so it is reloaded on the Default object each time
            // InitSettings runs.
            _bolKOTPrintModeDraft           = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("KOT_PRINT_MODE_DRAFT", "False"));

            // KOTTemplateFile and KOTPrintCopy use the shared KBOT_ keys, while the BOT settings
            // below have their own BOT_ keys.
            _sKOTTemplateFile               = RawCompanySetting.Setting.GetSetting("KBOT_TEMPLATE_FILE", "CReports\\Misc Slips Formats\\KOTSlip.rpt").ToString();
            // The command file falls back to a path under Command. It is read separately from the
            // draft template file below.
            _sKOTDraftPrintCmdFile          = RawCompanySetting.Setting.GetSetting("KOT_DRAFT_PRINT_CMD_FILE", "Command\\KOTDFTPRINT.BAT").ToString();
            // An empty string is the fallback here, unlike the other template paths, which have
            // default report files.
            _sKOTDraftTemplateFile          = RawCompanySetting.Setting.GetSetting("KOT_DRAFT_TEMPLATE_FILE", "").ToString();


            // With no KBOT_PRINT_COPY row the KOT copy count is 1.
            _iKOTPrintCopy                  = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("KBOT_PRINT_COPY", "1"));

            #endregion

            #region BOT Print Settings

            // BOT settings read their own BOT_ keys, so setting a BOT value never changes the KOT
            // fields, and the reverse holds as well.
            _bolBOTPrintModeDraft = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("BOT_PRINT_MODE_DRAFT", "False"));

            // Falls back to the BOT slip report, next to the KOT slip report used for the KOT
            // template.
            _sBOTTemplateFile = RawCompanySetting.Setting.GetSetting("BOT_TEMPLATE_FILE", "CReports\\Misc Slips Formats\\BOTSlip.rpt").ToString();
            // Falls back to a command file under Command, in the same way as the KOT draft command
            // file.
            _sBOTDraftPrintCmdFile = RawCompanySetting.Setting.GetSetting("BOT_DRAFT_PRINT_CMD_FILE", "Command\\BOTDFTPRINT.BAT").ToString();
            // As with the KOT draft template, an empty string is the fallback.
            _sBOTDraftTemplateFile = RawCompanySetting.Setting.GetSetting("BOT_DRAFT_TEMPLATE_FILE", "").ToString();

            // With no row the BOT copy count is 1.
            _iBOTPrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("BOT_PRINT_COPY", "1"));

            #endregion

            #region Estimate Settings

            // The estimate template falls back to a report under the same slip-format folder as
            // the KOT and BOT templates.
            _sEstimateTemplateFile = RawCompanySetting.Setting.GetSetting("RESTOBAR_ESTIMATE_TEMPLATE_FILE", "CReports\\Misc Slips Formats\\RestobarEstimate.rpt").ToString();
            // With no row the estimate copy count is 1.
            _iEstimatePrintCopy = Convert.ToInt32(RawCompanySetting.Setting.GetSetting("RESTOBAR_ESTIMATE_PRINT_COPY", "1"));

            #endregion

            // These settings are parsed last, so if an earlier Convert call throws they keep their
            // previous values.
            _bolPromptSlipSelection = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_PROMPT_SLIP_SELECTION", "False"));
            _bolDeductStockOnOrder = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("RESTOBAR_DEDUCT_STOCK_ON_ORDER", "False"));
            _bolShowSettlementTab  = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("SHOW_SETTLEMENT_TAB", "False"));

            // This flag falls back to "True" because, with no row, cash discount input starts
            // enabled.
            _bolEnableCashDiscountInput = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("CASH_DISCOUNT_INPUT_ENABLE", "True"));
            // Term input falls back to "False", the opposite of the cash discount flag above it.
            _bolEnableTermInput         = Convert.ToBoolean(RawCompanySetting.Setting.GetSetting("TERM_INPUT_ENABLE", "False"));
        }

        /// <summary>
        /// Saves first and then reloads, so the getters show the saved values. If SaveSetting fails
        /// its exception reaches the caller and the reload does not run.
        /// </summary>
        public void Save()
        {
            // SaveSetting returns at once when nothing is marked changed, but the reparse below
            // still runs.
            RawCompanySetting.Setting.SaveSetting();
            // The reparse reads the in-memory cache, not the database. A value staged with
            // surrounding spaces therefore keeps them here until RawCompanySetting.InitSettings
            // reloads the trimmed rows.
            InitSettings();
        }

        #endregion

        #region Misc Property

        public bool ModeEnabledRestaurant
        {
            get { return _bolModeEnabledRestaurant; }
            // Stored as bool.ToString(), "True" or "False", which is the same text
            // Convert.ToBoolean reads back on the next load.
            set { RawCompanySetting.Setting.SetSetting("MODE_ENABLED_RESTAURANT", value.ToString()); }
        }

        /// <summary>
        /// Writes MODE_ENABLED_BAR, the key InitSettings reads with its "False" fallback.
        /// </summary>
        public bool ModeEnabledBar
        {
            get { return _bolModeEnabledBar; }
            set { RawCompanySetting.Setting.SetSetting("MODE_ENABLED_BAR", value.ToString()); }
        }

        /// <summary>
        /// These boolean setters all store bool.ToString() under the key their InitSettings line
        /// reads.
        /// </summary>
        public bool RestobarAdditionalPartyData
        {
            get { return _bolRestobarAdditionalPartyData; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_ADDITIONAL_PARTY_DATA", value.ToString()); }
        }

        public bool RestobarRemarks
        {
            get { return _bolRestobarRemarks; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_REMARKS", value.ToString()); }
        }

        public bool RestobarAllowZeroValues
        {
            get { return _bolRestobarAllowZeroValues; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_ALLOW_ZERO_VALUES", value.ToString()); }
        }

        public bool RestobarDiscountMasterEnabled
        {
            get { return _bolRestobarDiscountMasterEnabled; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_DISCOUNT_MASTER_ENABLED", value.ToString()); }
        }

        /// <summary>
        /// The setter writes the unsuffixed RESTOBAR_SHOW_TENDER_DIALOG key, matching the key
        /// InitSettings reads for billing.
        /// </summary>
        public bool RestobarShowTenderDialogBilling
        {
            get { return _bolRestobarShowTenderDialogBilling; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_SHOW_TENDER_DIALOG", value.ToString()); }
        }

        /// <summary>
        /// Writes the _FINAL_SETTLEMENT key, so changing it leaves the billing flag alone.
        /// </summary>
        public bool RestobarShowTenderDialogFinalSettlement
        {
            get { return _bolRestobarShowTenderDialogFinalSettlement; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_SHOW_TENDER_DIALOG_FINAL_SETTLEMENT", value.ToString()); }
        }

        public bool RestobarEnableProductionFormula
        {
            get { return _bolRestobarEnableProductionFormula; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_ENABLE_PRODUCTION_FORMULA", value.ToString()); }
        }

        public bool RestobarEnableAudit
        {
            get { return _bolRestobarEnableAudit; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_ENABLE_AUTIT", value.ToString()); }
        }

        public bool RestobarPopupProductSelection
        {
            get { return _bolRestobarPopupProductSelection; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_POPUP_PRODUCT_SELECTION", value.ToString()); }
        }

        public bool RestobarPopupToggleSearchBehavior
        {
            get { return _bolRestobarPopupToggleSearchBehavior; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_POPUP_TOGGLE_SEARCH_BEHAVIOR", value.ToString()); }
        }

        #endregion

        #region Sale Cash Credit Bank Ledger ID Property

        public long SaleLedgerIDModeRestaurant
        {
            get { return _iSaleLedgerIDModeRestaurant; }
            // A value assigned here is read back only after Save or InitSettings.
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_SALE_LEDGER_ID_MODE_RESTAURANT", value.ToString()); }
        }

        /// <summary>
        /// The bar half of the sale ledger pair. A long such as 1234 is stored as "1234" and parsed
        /// back by Convert.ToInt64.
        /// </summary>
        public long SaleLedgerIDModeBar
        {
            get { return _iSaleLedgerIDModeBar; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_SALE_LEDGER_ID_MODE_BAR", value.ToString()); }
        }

        public long CashLedgerIDModeRestaurant
        {
            get { return _iCashLedgerIDModeRestaurant; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_CASH_LEDGER_ID_MODE_RESTAURANT", value.ToString()); }
        }

        public long CashLedgerIDModeBar
        {
            get { return _iCashLedgerIDModeBar; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_CASH_LEDGER_ID_MODE_BAR", value.ToString()); }
        }

        /// <summary>
        /// Restaurant bank ledger. A setter call with the number already stored leaves the key
        /// clean in SetSetting.
        /// </summary>
        public long BankLedgerIDModeRestaurant
        {
            get { return _iBankLedgerIDModeRestaurant; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_BANK_LEDGER_ID_MODE_RESTAURANT", value.ToString()); }
        }

        public long BankLedgerIDModeBar
        {
            get { return _iBankLedgerIDModeBar; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_BANK_LEDGER_ID_MODE_BAR", value.ToString()); }
        }

        /// <summary>
        /// Gift card ledgers use keys containing GIFT_CARD, paired by mode like the other ledgers.
        /// </summary>
        public long GiftCardLedgerIDModeRestaurant
        {
            get { return _iGiftCardLedgerIDModeRestaurant; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_GIFT_CARD_LEDGER_ID_MODE_RESTAURANT", value.ToString()); }
        }
        
        public long GiftCardLedgerIDModeBar
        {
            get { return _iGiftCardLedgerIDModeBar; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_GIFT_CARD_LEDGER_ID_MODE_BAR", value.ToString()); }
        }

        /// <summary>
        /// Location setters write the same _MODE_RESTAURANT and _MODE_BAR keys that InitSettings
        /// reads.
        /// </summary>
        public long LocationIDModeRestaurant
        {
            get { return _iLocationIDModeRestaurant; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_LOCATION_ID_MODE_RESTAURANT", value.ToString()); }
        }

        public long LocationIDModeBar
        {
            get { return _iLocationIDModeBar; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_LOCATION_ID_MODE_BAR", value.ToString()); }
        }

        #endregion

        #region Default Property

        /// <summary>
        /// Storing 0 here makes the loaded value the same as a missing row, since 0 is also the
        /// fallback.
        /// </summary>
        public long DefaultServicePlaceID
        {
            get { return _iDefaultServicePlaceID; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_DEFAULT_SERVICE_PLACE_ID", value.ToString()); }
        }

        public long DefaultPartyLedgerID
        {
            get { return _iDefaultPartyLedgerID; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_DEFAULT_PARTY_LEDGER_ID", value.ToString()); }
        }

        public long DefaultTermLedgerID
        {
            get { return _iDefaultTermLedgerID; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_DEFAULT_TERM_LEDGER_ID", value.ToString()); }
        }

        /// <summary>
        /// For a null string, value.ToString() throws in this setter before SetSetting and its
        /// catch are reached.
        /// </summary>
        public string DefaultTermSign
        {
            get { return _sDefaultTermSign; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_DEFAULT_TERM_SIGN", value.ToString()); }
        }

        public int LastBillDisplayCount
        {
            get { return _iLastBillDisplayCount; }
            // Any int is accepted, including 0 and negatives. InitSettings passes it through
            // without a range check.
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_LAST_BILL_DISPLAY_COUNT", value.ToString()); }
        }

        /// <summary>
        /// Stored exactly as given, and read back as text with "Any Type" as the fallback.
        /// </summary>
        public string LastBillDisplayType
        {
            get { return _sLastBillDisplayType; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_LAST_BILL_DISPLAY_TYPE", value.ToString()); }
        }

        /// <summary>
        /// Both flags here round-trip through bool.ToString() and Convert.ToBoolean.
        /// </summary>
        public bool RestobarShowProductBalance
        {
            get { return _bolRestobarShowProductBalance; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_SHOW_PRODUCT_BALANCE", value.ToString()); }
        }

        public bool RestobarRateMasterEnabled
        {
            get { return _bolRestobarRateMasterEnabled; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_RATE_MASTER_ENABLED", value.ToString()); }
        }

        public LedgerBalanceDisplayMode RestoBarLedgerDisplayMode
        {
            get { return _ldmRestoBarLedgerDisplayMode; }
            // Stored as the numeric value, not the enum name, because InitSettings parses it with
            // Convert.ToInt32.
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_LEDGER_BALANCE_DISPLAY_MODE",
                                                                                        ((int)value).ToString()); }
        }

        #endregion

        #region KOT Print Settings

        /// <summary>
        /// Reads the instance field that InitSettings fills, and the setter stages
        /// KOT_PRINT_MODE_DRAFT.
        /// </summary>
        public bool KOTPrintModeDraft
        {
            get { return _bolKOTPrintModeDraft;  }
            set { RawCompanySetting.Setting.SetSetting(
                  "KOT_PRINT_MODE_DRAFT", value.ToString());}
        }

        /// <summary>
        /// For a null string the ToString call throws before anything is staged.
        /// </summary>
        public string KOTDraftPrintCmdFile
        {
            get { return _sKOTDraftPrintCmdFile; }
            set { RawCompanySetting.Setting.SetSetting(
                  "KOT_DRAFT_PRINT_CMD_FILE", value.ToString()); }
        }

        public string KOTTemplateFile
        {
            get { return _sKOTTemplateFile; }
            // This sets the KBOT_TEMPLATE_FILE key, the same key InitSettings reads for
            // KOTTemplateFile.
            set { RawCompanySetting.Setting.SetSetting(
                  "KBOT_TEMPLATE_FILE", value.ToString()); }
        }

        /// <summary>
        /// Staging an empty string when no row exists still adds a new entry marked as edited, so
        /// Save writes it.
        /// </summary>
        public string KOTDraftTemplateFile
        {
            get { return _sKOTDraftTemplateFile; }
            set { RawCompanySetting.Setting.SetSetting(
                  "KOT_DRAFT_TEMPLATE_FILE", value.ToString()); }
        }

        public int KOTPrintCopy
        {
            get { return _iKOTPrintCopy; }
            // This sets the KBOT_PRINT_COPY key, the same key InitSettings reads for KOTPrintCopy.
            set { RawCompanySetting.Setting.SetSetting(
                  "KBOT_PRINT_COPY", value.ToString()); }
        }

        #endregion

        #region BOT Print Settings

        /// <summary>
        /// Writes BOT_PRINT_MODE_DRAFT, kept apart from the KOT draft key.
        /// </summary>
        public bool BOTPrintModeDraft
        {
            get { return _bolBOTPrintModeDraft;  }
            set { RawCompanySetting.Setting.SetSetting(
                  "BOT_PRINT_MODE_DRAFT", value.ToString());}
        }

        public string BOTDraftPrintCmdFile
        {
            get { return _sBOTDraftPrintCmdFile; }
            set { RawCompanySetting.Setting.SetSetting(
                  "BOT_DRAFT_PRINT_CMD_FILE", value.ToString()); }
        }

        /// <summary>
        /// Writes BOT_TEMPLATE_FILE. BOT templates are stored only under this key, unlike KOT
        /// templates, which use KBOT_TEMPLATE_FILE.
        /// </summary>
        public string BOTTemplateFile
        {
            get { return _sBOTTemplateFile; }
            set { RawCompanySetting.Setting.SetSetting(
                  "BOT_TEMPLATE_FILE", value.ToString()); }
        }

        public string BOTDraftTemplateFile
        {
            get { return _sBOTDraftTemplateFile; }
            set { RawCompanySetting.Setting.SetSetting(
                  "BOT_DRAFT_TEMPLATE_FILE", value.ToString()); }
        }

        /// <summary>
        /// Writes BOT_PRINT_COPY. For example, 2 is stored as "2" and read back as 2 after Save.
        /// </summary>
        public int BOTPrintCopy
        {
            get { return _iBOTPrintCopy; }
            set { RawCompanySetting.Setting.SetSetting(
                  "BOT_PRINT_COPY", value.ToString()); }
        }

        #endregion

        #region Estimate Setttings

        /// <summary>
        /// Writes RESTOBAR_ESTIMATE_TEMPLATE_FILE, the key read with the estimate report fallback.
        /// </summary>
        public string EstimateTemplateFile
        {
            get { return _sEstimateTemplateFile; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_ESTIMATE_TEMPLATE_FILE", value.ToString()); }
        }

        /// <summary>
        /// Writes RESTOBAR_ESTIMATE_PRINT_COPY. Any int, including 0, is stored as its digits.
        /// </summary>
        public int EstimatePrintCopy
        {
            get { return _iEstimatePrintCopy; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_ESTIMATE_PRINT_COPY", value.ToString()); }
        }

        #endregion

        /// <summary>
        /// Writes RESTOBAR_PROMPT_SLIP_SELECTION, which falls back to false on load.
        /// </summary>
        public bool PromptSlipSelection
        {
            get { return _bolPromptSlipSelection; }
            set { RawCompanySetting.Setting.SetSetting("RESTOBAR_PROMPT_SLIP_SELECTION", value.ToString()); }
        }

        /// <summary>
        /// Writes RESTOBAR_DEDUCT_STOCK_ON_ORDER as "True" or "False".
        /// </summary>
        public bool DeductStockOnOrder
        {
            get { return _bolDeductStockOnOrder; }
            set
            {
                RawCompanySetting.Setting.SetSetting(
                    "RESTOBAR_DEDUCT_STOCK_ON_ORDER", value.ToString());
            }
        }

        /// <summary>
        /// Writes SHOW_SETTLEMENT_TAB, the key without the RESTOBAR_ prefix.
        /// </summary>
        public bool ShowSettlementTab
        {
            get { return _bolShowSettlementTab; }
            set
            {
                RawCompanySetting.Setting.SetSetting(
                    "SHOW_SETTLEMENT_TAB", value.ToString());
            }
        }

        /// <summary>
        /// With no row stored, assigning true still adds "True" as a new edited entry, even though
        /// the getter already returned true through the fallback, so Save writes a row.
        /// </summary>
        public bool CashDiscountInputEnable
        {
            get { return _bolEnableCashDiscountInput; }
            set
            {
                RawCompanySetting.Setting.SetSetting(
                    "CASH_DISCOUNT_INPUT_ENABLE", value.ToString());
            }
        }

        /// <summary>
        /// Writes TERM_INPUT_ENABLE. Like the other setters, the getter shows the new value only
        /// after Save or InitSettings.
        /// </summary>
        public bool TermInputEnable
        {
            get { return _bolEnableTermInput;  }
            set
            {
                RawCompanySetting.Setting.SetSetting(
                    "TERM_INPUT_ENABLE", value.ToString());
            }
        }
    }
}
