/*
 * Holds one user's restobar profile settings. InitSettings reads that user's profile rows from the
 * Settings table into a dictionary of value-and-changed-flag pairs, then turns them into typed
 * fields, falling back to RestobarSetting.Default for any missing key. Property setters only
 * record new text in the dictionary through SetSetting and mark it changed; the typed fields keep
 * their old values until InitSettings runs again. SaveSetting writes just the changed entries back
 * through the SaveSetting stored procedure for this user. The working order is therefore
 * InitSettings, then setters, then SaveSetting, then InitSettings to refresh the getters.
 */
namespace WELMERIO.Core.SettingProvider {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;

    using WELMERIO.Data.Structure;
    using WELMERIO.Shared.SQLClient;

    /// <summary>
    /// Class for storing RestoBar Profile settings.
    /// </summary>
    public class RestobarProfileSetting
    {
        // Stored settings are in the form of a dictionary object.
        // Each setting will have key, value and modified-flag.
        //
        // sUserID            - For what user this profile belongs to.
        // bolSettingChanged  - Whether any setting has been modified.
        // dicSetting         - A Dictionary of all settings.

        private string _sUserID;
        /// <summary>
        /// Becomes true once any SetSetting call stores a new or different value. It is cleared by
        /// loading, by ClearSetting and by a save that finishes without error.
        /// </summary>
        private bool _bolSettingChanged;
        /// <summary>
        /// Keys are stored trimmed and upper-case. Each value pairs the text with a flag that stays
        /// true while the entry still has to be written by SaveSetting.
        /// </summary>
        private Dictionary<string, StringBool> _dicSetting;

        /// <summary>
        /// Typed copies computed only in InitSettings; the property setters never update them.
        /// </summary>
        private long _iSaleLedgerIDModeRestaurant;
        private long _iSaleLedgerIDModeBar;
        private long _iCashLedgerIDModeRestaurant;
        private long _iCashLedgerIDModeBar;
        private long _iLocationIDModeRestaurant;
        private long _iLocationIDModeBar;
        private long _iDefaultServicePlaceID;
        private bool _bolAllowChangeServicePlace;
        private bool _bolAllowRoomService;
        private long _iDefaultPartyLedgerID;
        private long _iDefaultTermLedgerID;
        private string _sDefaultTermSign;
        private int _iLastBillDisplayCount;
        private string _sLastBillDisplayType;
        private LedgerBalanceDisplayMode _ldmRestoBarLedgerDisplayMode;

        /// <summary>
        /// Creates the profile setting for the given user.
        /// </summary>
        /// <param name="sUserID"></param>
        public RestobarProfileSetting(string sUserID)
        {
            _sUserID = sUserID;
            _bolSettingChanged = false;
            _dicSetting = new Dictionary<string, StringBool>();
        }

        /// <summary>
        /// Empties only the dictionary and the changed flag; the typed fields keep the values from
        /// the last load.
        /// </summary>
        public void ClearSetting()
        {
            if (_dicSetting != null) {
                _dicSetting.Clear();
            }
            _bolSettingChanged = false;
        }

        /// <summary>
        /// Initialize settings for that particular user.
        /// </summary>
        public void InitSettings()
        {
            DBH dbh = null;
            SqlDataReader reader = null;

            // There is no catch block here. A database error or an unparsable stored value
            // propagates to the caller after the finally block closes the reader and the
            // connection, and the typed fields after the failing one keep their previous values.
            try {
                string sQueryString;

                dbh = new DBH("Restobary Profile Setting Connection");
                SqlConnection con = dbh.GetConnection();

                // In LIKE each underscore also matches any single character, so the pattern picks
                // keys that start with RESTOBAR plus one more character and end with one character
                // followed by PROFILE.
                sQueryString = "SELECT vKey, vValue FROM Settings WHERE vUserID = @vUserID " +
                    @"AND vKey LIKE N'RESTOBAR_%_PROFILE' ORDER BY vKey;";
                SqlCommand cmdSettings = new SqlCommand(sQueryString, con);
                cmdSettings.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = _sUserID;

                reader = cmdSettings.ExecuteReader();
                // Pending unsaved changes are discarded here, after the query has run.
                _bolSettingChanged = false;
                _dicSetting.Clear();

                while (reader.Read()) {
                    // Keys are trimmed and upper-cased to match SetSetting. Two rows that differ
                    // only in case or surrounding spaces make Dictionary.Add throw
                    // ArgumentException, and GetString throws if vValue is NULL.
                    sQueryString = reader.GetString(0).Trim().ToUpper();
                    string sV = reader.GetString(1).Trim();
                    _dicSetting.Add(sQueryString, new StringBool(sV, false));
                }

                // Each value comes from the profile when present, otherwise from the global
                // RestobarSetting.Default value converted to text. For example, with no
                // sale-ledger profile row and a global ID of 12, the field becomes
                // Convert.ToInt64("12") = 12.
                _iSaleLedgerIDModeRestaurant = Convert.ToInt64(GetSetting("RESTOBAR_SALE_LEDGER_ID_MODE_RESTAURANT_PROFILE", 
                    RestobarSetting.Default.SaleLedgerIDModeRestaurant.ToString()));
                _iSaleLedgerIDModeBar = Convert.ToInt64(GetSetting("RESTOBAR_SALE_LEDGER_ID_MODE_BAR_PROFILE", 
                    RestobarSetting.Default.SaleLedgerIDModeBar.ToString()));
                _iCashLedgerIDModeRestaurant = Convert.ToInt64(GetSetting("RESTOBAR_CASH_LEDGER_ID_MODE_RESTAURANT_PROFILE", 
                    RestobarSetting.Default.CashLedgerIDModeRestaurant.ToString()));
                _iCashLedgerIDModeBar = Convert.ToInt64(GetSetting("RESTOBAR_CASH_LEDGER_ID_MODE_BAR_PROFILE", 
                    RestobarSetting.Default.CashLedgerIDModeBar.ToString()));
                _iLocationIDModeRestaurant = Convert.ToInt64(GetSetting("RESTOBAR_LOCATION_ID_MODE_RESTAURANT_PROFILE", 
                    RestobarSetting.Default.LocationIDModeRestaurant.ToString()));
                _iLocationIDModeBar = Convert.ToInt64(GetSetting("RESTOBAR_LOCATION_ID_MODE_BAR_PROFILE", 
                    RestobarSetting.Default.LocationIDModeBar.ToString()));
                _iDefaultServicePlaceID = Convert.ToInt64(GetSetting("RESTOBAR_DEFAULT_SERVICE_PLACE_ID_PROFILE", 
                    RestobarSetting.Default.DefaultServicePlaceID.ToString()));
                // These two settings have fixed defaults rather than global ones: changing the
                // service place is allowed and room service is not, unless the profile stores
                // otherwise. Stored text must parse with Convert.ToBoolean.
                _bolAllowChangeServicePlace = Convert.ToBoolean(GetSetting("RESTOBAR_ALLOW_CHANGE_SERVICE_PLACE_PROFILE", "True"));
                _bolAllowRoomService = Convert.ToBoolean(GetSetting("RESTOBAR_ALLOW_ROOM_SERVICE_PROFILE", "False"));
                _iDefaultPartyLedgerID = Convert.ToInt64(GetSetting("RESTOBAR_DEFAULT_PARTY_LEDGER_ID_PROFILE", 
                    RestobarSetting.Default.DefaultPartyLedgerID.ToString()));
                _iDefaultTermLedgerID = Convert.ToInt64(GetSetting("RESTOBAR_DEFAULT_TERM_LEDGER_ID_PROFILE", 
                    RestobarSetting.Default.DefaultTermLedgerID.ToString()));
                _sDefaultTermSign = GetSetting("RESTOBAR_DEFAULT_TERM_SIGN_PROFILE", 
                    RestobarSetting.Default.DefaultTermSign).ToString();
                _iLastBillDisplayCount = Convert.ToInt32(GetSetting("RESTOBAR_LAST_BILL_DISPLAY_COUNT_PROFILE",
                    RestobarSetting.Default.LastBillDisplayCount.ToString()));
                _sLastBillDisplayType = GetSetting("RESTOBAR_LAST_BILL_DISPLAY_TYPE_PROFILE",
                    RestobarSetting.Default.LastBillDisplayType);
                // The enum is stored as its integer text, matching the RestoBarLedgerDisplayMode
                // setter. A stored "2" is cast to the value 2 without checking that it is a
                // defined member.
                _ldmRestoBarLedgerDisplayMode = (LedgerBalanceDisplayMode)Convert.ToInt32(GetSetting("RESTOBAR_LEDGER_BALANCE_DISPLAY_MODE_PROFILE",
                    ((int)RestobarSetting.Default.RestoBarLedgerDisplayMode).ToString()));
            }
            finally {
                if (reader != null) {
                    reader.Close();
                }
                if (dbh != null) {
                    dbh.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Get a setting which is stored in the in-memory dictionary.
        /// </summary>
        /// <param name="sKey">Setting key.</param>
        /// <returns>Setting value of the given key.</returns>
        public string GetSetting(string sKey)
        {
            string returnValue = "";

            // Any failure, such as a missing key (KeyNotFoundException) or a null key, yields an
            // empty string, so callers cannot tell a missing setting from one stored as empty. The
            // key is upper-cased but not trimmed, unlike in SetSetting.
            try {
                returnValue = _dicSetting[sKey.ToUpper()].Str;
            }
            catch {
            }
            return returnValue;
        }

        /// <summary>
        /// Overloaded GetSetting method that set default value if there is no saved value.
        /// </summary>
        /// <param name="sKey">Setting key.</param>
        /// <param name="sDefault">The value to set when the setting has no current value.</param>
        /// <returns>Setting value of the given key.</returns>
        public string GetSetting(string sKey, string sDefault)
        {
            // A key that exists but holds an empty string returns the empty string, not sDefault,
            // and InitSettings' Convert.ToInt64 on it would throw FormatException. A null key
            // lands in the catch and returns sDefault.
            try {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey)) {
                    return _dicSetting[sKey].Str;
                }
                else {
                    return sDefault;
                }
            }
            catch {
                return sDefault;
            }
        }

        /// <summary>
        /// Set a setting in memory, not saved to database (database require name-space).
        /// </summary>
        /// <param name="sKey">Setting key.</param>
        /// <param name="sValue">Value of the given key.</param>
        public void SetSetting(string sKey, string sValue)
        {
            // A null key throws inside the try and is silently ignored, so nothing is recorded.
            try {
                sKey = sKey.Trim().ToUpper();
                if (_dicSetting.ContainsKey(sKey)) {
                    StringBool sbVal = _dicSetting[sKey];
                    // An identical value under ordinal string comparison leaves the entry and the
                    // changed flag untouched, so setting a property to its stored text causes no
                    // write.
                    if (sbVal.Str != sValue) {
                        sbVal.Str = sValue;
                        sbVal.Bool = true;
                        _bolSettingChanged = true;
                    }
                }
                else {
                    // A new key is flagged for saving at once.
                    StringBool sb = new StringBool(sValue, true);
                    _dicSetting.Add(sKey, sb);
                    _bolSettingChanged = true;
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Save back the settings in the memory to database.
        /// </summary>
        public void SaveSetting()
        {
            // Returns before opening any connection when nothing was changed or the dictionary is
            // empty.
            if (!_bolSettingChanged || _dicSetting.Count == 0) {
                return;
            }

            DBH dbh = null;
            StringBool sbVal;

            try {
                dbh = new DBH("Restobar Profile Setting Persistence");

                SqlCommand cmdSettings = new SqlCommand("SaveSetting", dbh.GetConnection());
                cmdSettings.CommandType = CommandType.StoredProcedure;
                cmdSettings.Parameters.Add("@i_vSettingKey", SqlDbType.VarChar, 100);
                cmdSettings.Parameters.Add("@i_vSettingValue", SqlDbType.VarChar, 255);
                // The user ID is bound once and scopes every row written in this call to this
                // profile's user.
                cmdSettings.Parameters.Add("@i_vUserID", SqlDbType.VarChar, 15).Value = _sUserID;

                foreach (KeyValuePair<string, StringBool> sbPair in _dicSetting) {
                    sbVal = sbPair.Value;
                    // Only flagged entries are written, and each flag is cleared right after its
                    // own write succeeds.
                    if (sbVal.Bool) {
                        cmdSettings.Parameters["@i_vSettingKey"].Value = sbPair.Key;
                        cmdSettings.Parameters["@i_vSettingValue"].Value = sbVal.Str;
                        cmdSettings.ExecuteNonQuery();
                        sbVal.Bool = false;
                    }
                }
                // This line is reached only if every write succeeded. After a failure the catch
                // swallows the error: entries already written stay cleared, the rest stay flagged,
                // and _bolSettingChanged stays true, so a later SaveSetting sends only those.
                _bolSettingChanged = false;
            }
            catch {
            }
            finally {
                if (dbh != null) {
                    dbh.CloseConnection();
                }
            }
        }

        //=========================================================================================
        // Properties.
        //=========================================================================================

        /// <summary>
        /// User this profile belongs to.
        /// </summary>
        public string UserID {
            get {
                return _sUserID;
            }
        }

        /// <summary>
        /// Number of entities (setting-keys) there is in the profile.
        /// </summary>
        public int SettingKeyCount {
            // Counts the loaded keys plus the keys added by SetSetting since the last load or
            // clear.
            get {
                if (_dicSetting == null) {
                    return 0;
                }
                else {
                    return _dicSetting.Count;
                }
            }
        }

        /// <summary>
        /// Value that indicate wheather there is some modification or not.
        /// </summary>
        public bool IsSettingChanged {
            get {
                return _bolSettingChanged;
            }
        }

        /// <summary>
        /// The getter returns the value from the last InitSettings. The setter only records the
        /// text in the dictionary, so reading this right after setting it still returns the old
        /// number until InitSettings runs again.
        /// </summary>
        public long SaleLedgerIDModeRestaurant {
            get {
                return _iSaleLedgerIDModeRestaurant;
            }
            set {
                SetSetting("RESTOBAR_SALE_LEDGER_ID_MODE_RESTAURANT_PROFILE", value.ToString());
            }
        }

        public long SaleLedgerIDModeBar {
            get {
                return _iSaleLedgerIDModeBar;
            }
            set {
                SetSetting("RESTOBAR_SALE_LEDGER_ID_MODE_BAR_PROFILE", value.ToString());
            }
        }

        public long CashLedgerIDModeRestaurant {
            get {
                return _iCashLedgerIDModeRestaurant;
            }
            set {
                SetSetting("RESTOBAR_CASH_LEDGER_ID_MODE_RESTAURANT_PROFILE", value.ToString());
            }
        }

        public long CashLedgerIDModeBar {
            get {
                return _iCashLedgerIDModeBar;
            }
            set {
                SetSetting("RESTOBAR_CASH_LEDGER_ID_MODE_BAR_PROFILE", value.ToString());
            }
        }

        public long LocationIDModeRestaurant {
            get {
                return _iLocationIDModeRestaurant;
            }
            set {
                SetSetting("RESTOBAR_LOCATION_ID_MODE_RESTAURANT_PROFILE", value.ToString());
            }
        }

        public long LocationIDModeBar {
            get {
                return _iLocationIDModeBar;
            }
            set {
                SetSetting("RESTOBAR_LOCATION_ID_MODE_BAR_PROFILE", value.ToString());
            }
        }

        public long DefaultServicePlaceID {
            get {
                return _iDefaultServicePlaceID;
            }
            set {
                SetSetting("RESTOBAR_DEFAULT_SERVICE_PLACE_ID_PROFILE", value.ToString());
            }
        }

        /// <summary>
        /// Stored as "True" or "False" by bool.ToString, which Convert.ToBoolean reads back on the
        /// next load.
        /// </summary>
        public bool AllowChangeServicePlace {
            get {
                return _bolAllowChangeServicePlace;
            }
            set {
                SetSetting("RESTOBAR_ALLOW_CHANGE_SERVICE_PLACE_PROFILE", value.ToString());
            }
        }

        public bool AllowRoomService {
            get {
                return _bolAllowRoomService;
            }
            set {
                SetSetting("RESTOBAR_ALLOW_ROOM_SERVICE_PROFILE", value.ToString());
            }
        }

        public long DefaultPartyLedgerID {
            get {
                return _iDefaultPartyLedgerID;
            }
            set {
                SetSetting("RESTOBAR_DEFAULT_PARTY_LEDGER_ID_PROFILE", value.ToString());
            }
        }

        public long DefaultTermLedgerID {
            get {
                return _iDefaultTermLedgerID;
            }
            set {
                SetSetting("RESTOBAR_DEFAULT_TERM_LEDGER_ID_PROFILE", value.ToString());
            }
        }

        public string DefaultTermSign {
            get {
                return _sDefaultTermSign;
            }
            set {
                // A null value throws NullReferenceException here, before SetSetting runs.
                SetSetting("RESTOBAR_DEFAULT_TERM_SIGN_PROFILE", value.ToString());
            }
        }

        public int LastBillDisplayCount {
            get {
                return _iLastBillDisplayCount;
            }
            set {
                SetSetting("RESTOBAR_LAST_BILL_DISPLAY_COUNT_PROFILE", value.ToString());
            }
        }

        public string LastBillDisplayType {
            get {
                return _sLastBillDisplayType;
            }
            set {
                SetSetting("RESTOBAR_LAST_BILL_DISPLAY_TYPE_PROFILE", value.ToString());
            }
        }

        public LedgerBalanceDisplayMode RestoBarLedgerDisplayMode {
            get {
                return _ldmRestoBarLedgerDisplayMode;
            }
            set {
                // Stores the underlying integer rather than the member name, because InitSettings
                // converts the text with Convert.ToInt32 before casting.
                SetSetting("RESTOBAR_LEDGER_BALANCE_DISPLAY_MODE_PROFILE", ((int)value).ToString());
            }
        }
    }
}
