/*
 * Holds the POS module's settings as typed properties over the string key-value store in
 * AddOnAppSetting.Setting. The first read of Default sets AddOnAppSetting.AddOnAppID to POS,
 * builds the single instance and runs InitSettings, which reads each key as text and converts it
 * into one of thirteen static fields. Setters write text back to the store without touching those
 * fields; Save persists the store and then reloads every field. Because the fields are static, any
 * instance, including one made with new, reads the same values, which stay zero and false until
 * InitSettings has run once.
 */
namespace WELMERIO.Core.SettingProvider
{
    /// <summary>
    /// Singleton class that provides POS settings.
    /// </summary>
    public class POSSetting
    {
        /// <summary>
        /// Created and loaded on first access to Default; the values are static and shared.
        /// </summary>
        private static POSSetting _POSSettingObj;

        // Module POS settings variables

        private static long _iSaleLedgerID;
        private static long _iPartyLedgerID;
        private static long _iLocationID;
        private static long _iTenderLedgerID1;
        private static long _iTenderLedgerID2;
        private static long _iTenderLedgerID3;
        private static long _iTenderLedgerID4;
        private static bool _bolAllowRateChange;
        private static bool _bolAcceptPartyDetails;
        private static bool _bolEnableTenderOptions;
        private static bool _bolAllowZeroValueMainPartyLedger;
        private static bool _bolEnableDiscountScheme;
        private static bool _bolEnablePromosionalScheme;

        public static POSSetting Default
        {
            get
            {
                if (_POSSettingObj == null)
                {
                    // The POS settings are the add-on app settings kept under the id POS.
                    AddOnAppSetting.AddOnAppID = "POS";
                    // The instance is stored before InitSettings runs, so if loading throws, later
                    // reads of Default return this instance with only the fields set before the
                    // failure and never try to load again.
                    _POSSettingObj = new POSSetting();
                    _POSSettingObj.InitSettings();
                }
                return _POSSettingObj;
            }
        }

        /// <summary>
        /// Missing keys give zero for IDs and false for flags; a stored value that is not a valid
        /// number or boolean throws.
        /// </summary>
        private void InitSettings()
        {
            // Each line reads one key as text and converts it; for example a stored 1024 gives
            // 1024, and a missing key falls back to the default text 0, which gives 0.
            _iSaleLedgerID = System.Convert.ToInt64(AddOnAppSetting.Setting.GetSetting("POS_SALE_LEDGER_ID", "0"));
            _iPartyLedgerID = System.Convert.ToInt64(AddOnAppSetting.Setting.GetSetting("POS_PARTY_LEDGER_ID", "0"));
            _iLocationID = System.Convert.ToInt64(AddOnAppSetting.Setting.GetSetting("POS_LOCATION_ID", "0"));
            // Convert.ToBoolean accepts True or False in any letter case and with surrounding
            // spaces, so a stored true parses, but a stored 1 or yes throws FormatException.
            _bolAllowRateChange = System.Convert.ToBoolean(AddOnAppSetting.Setting.GetSetting("POS_ALLOW_RATE_CHANGE", "False"));
            _bolEnableTenderOptions = System.Convert.ToBoolean(AddOnAppSetting.Setting.GetSetting("POS_ENABLE_TENDER_OPTIONS", "False"));
            _bolAllowZeroValueMainPartyLedger = System.Convert.ToBoolean(AddOnAppSetting.Setting.GetSetting("POS_ALLOW_ZERO_MAIN_PARTY_LEDGER", "False"));
            // The four tender ledger IDs use numbered keys ending in 1 to 4, each read on its own,
            // so an unset slot reads back as 0 while the others keep their stored values.
            _iTenderLedgerID1 = System.Convert.ToInt64(AddOnAppSetting.Setting.GetSetting("POS_TENDER_LEDGER_ID_1", "0"));
            _iTenderLedgerID2 = System.Convert.ToInt64(AddOnAppSetting.Setting.GetSetting("POS_TENDER_LEDGER_ID_2", "0"));
            _iTenderLedgerID3 = System.Convert.ToInt64(AddOnAppSetting.Setting.GetSetting("POS_TENDER_LEDGER_ID_3", "0"));
            _iTenderLedgerID4 = System.Convert.ToInt64(AddOnAppSetting.Setting.GetSetting("POS_TENDER_LEDGER_ID_4", "0"));
            _bolAcceptPartyDetails = System.Convert.ToBoolean(AddOnAppSetting.Setting.GetSetting("POS_ACCEPT_PARTY_DETAILS", "False"));
            _bolEnableDiscountScheme = System.Convert.ToBoolean(AddOnAppSetting.Setting.GetSetting("POS_ENABLE_DISCOUNT_SCHEME", "False"));
            _bolEnablePromosionalScheme = System.Convert.ToBoolean(AddOnAppSetting.Setting.GetSetting("POS_ENABLE_PROMOTIONAL_SCHEME", "False"));
        }

        /// <summary>
        /// Saving writes all staged changes, then reloads so the getters reflect the values just
        /// set.
        /// </summary>
        public void Save()
        {
            // If SaveSetting throws, InitSettings is skipped and the getters keep the values
            // loaded before.
            AddOnAppSetting.Setting.SaveSetting();
            // Reloading rereads all thirteen keys, not only the ones staged since the last load.
            InitSettings();
        }

        /// <summary>
        /// Setters only stage the value in AddOnAppSetting; the getter keeps the old value until
        /// Save runs.
        /// </summary>
        public long SaleLedgerID
        {
            get
            {
                return _iSaleLedgerID;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_SALE_LEDGER_ID", value.ToString());
            }
        }

        public long PartyLedgerID
        {
            get
            {
                return _iPartyLedgerID;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_PARTY_LEDGER_ID", value.ToString());
            }
        }

        public long LocationID
        {
            get
            {
                return _iLocationID;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_LOCATION_ID", value.ToString());
            }
        }

        public bool AllowRateChange
        {
            get
            {
                return _bolAllowRateChange;
            }
            set
            {
                // bool.ToString gives True or False, the same text InitSettings parses back and
                // uses as its default.
                AddOnAppSetting.Setting.SetSetting("POS_ALLOW_RATE_CHANGE", value.ToString());
            }
        }

        public bool EnableTenderOptions
        {
            get
            {
                return _bolEnableTenderOptions;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_ENABLE_TENDER_OPTIONS", value.ToString());
            }
        }

        public bool AllowZeroValueMainPartyLedger
        {
            get
            {
                return _bolAllowZeroValueMainPartyLedger;
            }
            set
            {
                // The key must match the one read in InitSettings exactly; it leaves VALUE out of
                // the property name, so building the key from the property name would write a
                // setting that is never read.
                AddOnAppSetting.Setting.SetSetting("POS_ALLOW_ZERO_MAIN_PARTY_LEDGER", value.ToString());
            }
        }

        public long TenderLedgerID1
        {
            get
            {
                return _iTenderLedgerID1;
            }
            set
            {
                // Each tender slot writes only its own numbered key, so setting slot 1 leaves
                // whatever is staged for slots 2 to 4 unchanged.
                AddOnAppSetting.Setting.SetSetting("POS_TENDER_LEDGER_ID_1", value.ToString());
            }
        }

        public long TenderLedgerID2
        {
            get
            {
                return _iTenderLedgerID2;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_TENDER_LEDGER_ID_2", value.ToString());
            }
        }

        public long TenderLedgerID3
        {
            get
            {
                return _iTenderLedgerID3;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_TENDER_LEDGER_ID_3", value.ToString());
            }
        }

        public long TenderLedgerID4
        {
            get
            {
                return _iTenderLedgerID4;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_TENDER_LEDGER_ID_4", value.ToString());
            }
        }

        public bool AcceptPartyDetails
        {
            get
            {
                return _bolAcceptPartyDetails;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_ACCEPT_PARTY_DETAILS", value.ToString());
            }
        }

        public bool EnableDiscountScheme
        {
            get
            {
                return _bolEnableDiscountScheme;
            }
            set
            {
                AddOnAppSetting.Setting.SetSetting("POS_ENABLE_DISCOUNT_SCHEME", value.ToString());
            }
        }

        /// <summary>
        /// The backing field is spelt differently from this property, but it is the one loaded from
        /// the promotional scheme key.
        /// </summary>
        public bool EnablePromotionalScheme
        {
            get
            {
                return _bolEnablePromosionalScheme;
            }
            set
            {
                // This key string, not the field name, links the setter to InitSettings, so any
                // rename has to change both places together.
                AddOnAppSetting.Setting.SetSetting("POS_ENABLE_PROMOTIONAL_SCHEME", value.ToString());
            }
        }
    }
}
