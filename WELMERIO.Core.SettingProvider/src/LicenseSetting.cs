/*
 * Loads the license details and basic-edition registration from the Settings table into one lazily
 * created shared object and exposes them as properties. Default hands out the single instance,
 * InitSetting fills it from the database, and UnloadSetting drops it so that a later Default call
 * builds a fresh instance that has not been loaded. The text settings live in static fields shared
 * by every instance, while the values decoded from the license key live in instance fields.
 * Callers check IsSettingInitialized before trusting the values, because InitSetting swallows
 * every failure. RegisterBasicEdition writes the company ID and the encrypted company name back
 * through a stored procedure.
 */
namespace WELMERIO.Core.SettingProvider {
    using System;
    using System.Data;

    using System.Data.SqlClient;

    using WELMERIO.Shared.Encryption;
    using WELMERIO.Shared.SQLClient;
    using WELMERIO.Core.License;

    /// <summary>
    ///  Class for License setting
    /// </summary>
    public class LicenseSetting
    {
        /// <summary>
        /// Text settings are static, so they outlive UnloadSetting and keep their last loaded
        /// values until the next InitSetting resets them to empty strings.
        /// </summary>
        private static string _sActivationCode;
        private static string _sLicenseKey;
        private static string _sProductID;
        private static string _sContactName;
        private static string _sEmail;
        private static string _sOrganization;
        private static string _sCity;
        private static string _sState;
        private static string _sCountry;
        private static bool _bolIsOnlineActivation;
        private static string _sBasicEditionCompanyName;
        private static string _sBasicEditionCompanyID;

        /// <summary>
        /// Decoded from the license key by InitSetting. As instance fields they start at the
        /// language defaults (false, 0, DateTime.MinValue) on every new instance until InitSetting
        /// runs, so NodeLimit reads 0 before loading and 1 after loading when no key is stored.
        /// </summary>
        private bool _bolMultiUser;
        private int _iNodeLimit;
        private int _iDayLimit;
        private int _iSequenceNo;
        private DateTime _dteKeyDate;
        private Edition _edition;
        private bool _bolLicenseKeyParseSuccessful;
        /// <summary>
        /// Becomes true only as the last step of an InitSetting run that threw nothing; Default and
        /// UnloadSetting reset it whenever a new instance is due.
        /// </summary>
        private static bool _bolIsSettingInitialized;

        private static LicenseSetting _licenseSetting;

        /// <summary>
        /// Creates the shared instance on first access, or on the first access after UnloadSetting,
        /// and clears the initialised flag. It loads nothing, so InitSetting must be called on the
        /// returned object.
        /// </summary>
        public static LicenseSetting Default {
            get {
                if (_licenseSetting == null) {
                    _bolIsSettingInitialized = false;
                    _licenseSetting = new LicenseSetting();                    
                }

                return _licenseSetting;
            }
        }

        /// <summary>
        /// Unload all the license setting - because another server information 
        /// might be loaded subsequently.
        /// </summary>
        public static void UnloadSetting() {
            // The next Default access creates a new instance whose key-derived fields are back at
            // their language defaults.
            _licenseSetting = null;
            _bolIsSettingInitialized = false;
        }

        /// <summary>
        /// Data access is happening in this class.
        /// </summary>
        public void InitSetting() {
            DBH dbh = null;

            try {
                // Cleared first so that a failure anywhere below leaves the setting marked as not
                // initialised.
                _bolIsSettingInitialized = false;

                // Every field is reset before reading, so values from a previously loaded server
                // cannot survive when the new Settings table lacks a key.
                _sActivationCode = string.Empty;
                _sLicenseKey = string.Empty;
                _sProductID = string.Empty;
                _sContactName = string.Empty;
                _sEmail = string.Empty;
                _sOrganization = string.Empty;
                _sCity = string.Empty;
                _sState = string.Empty;
                _sCountry = string.Empty;
                _bolIsOnlineActivation = false;
                _sBasicEditionCompanyName = string.Empty;
                _sBasicEditionCompanyID = string.Empty;

                _bolMultiUser = false;
                // These defaults stand when no license key is stored: one node, a day limit of 0,
                // a key date equal to the moment of loading, and the Professional edition.
                _iNodeLimit = 1;
                _iDayLimit = 0;
                _iSequenceNo = 0;
                _dteKeyDate = DateTime.Now;
                _edition = Edition.Professional;
                _bolLicenseKeyParseSuccessful = false;

                // The setting connection string is reused with its catalog replaced by
                // DBH.InitialCatalogNoOverwrite before the connection is opened.
                SqlConnectionStringBuilder scsb = DBH.GetSettingConStringBuilder();
                scsb.InitialCatalog = DBH.InitialCatalogNoOverwrite;
                dbh = new DBH("License Setting", scsb, true);

                // All key/value rows are read once. Each key is then looked up in memory with
                // DataTable.Select, and only the first matching row's second column (vValue) is
                // used, trimmed.
                DataTable dtbl = dbh.GetInitedDataTableObject("SELECT vKey, vValue FROM Settings ORDER BY vKey", true);
                DataRow[] drc = dtbl.Select("vKey = 'ACTIVATION_CODE'");
                if (drc.Length > 0) {
                    _sActivationCode = drc[0][1].ToString().Trim();
                }

                drc = dtbl.Select("vKey = 'LICENSE_KEY'");
                if (drc.Length > 0) {
                    _sLicenseKey = drc[0][1].ToString().Trim();
                }
                drc = dtbl.Select("vKey = 'PRODUCT_ID'");
                if (drc.Length > 0) {
                    _sProductID = drc[0][1].ToString().Trim();
                }
                drc = dtbl.Select("vKey = 'CONTACT_NAME'");
                if (drc.Length > 0) {
                    _sContactName = drc[0][1].ToString().Trim();
                }
                drc = dtbl.Select("vKey = 'EMAIL'");
                if (drc.Length > 0) {
                    _sEmail = drc[0][1].ToString().Trim();
                }
                drc = dtbl.Select("vKey = 'ORGANIZATION'");
                if (drc.Length > 0) {
                    _sOrganization = drc[0][1].ToString().Trim();
                }
                drc = dtbl.Select("vKey = 'CITY'");
                if (drc.Length > 0) {
                    _sCity = drc[0][1].ToString().Trim();
                }
                drc = dtbl.Select("vKey = 'STATE'");
                if (drc.Length > 0) {
                    _sState = drc[0][1].ToString().Trim();
                }
                drc = dtbl.Select("vKey = 'COUNTRY'");
                if (drc.Length > 0) {
                    _sCountry = drc[0][1].ToString().Trim();
                }
                // Convert.ToBoolean accepts only "True" or "False" in any case. Any other stored
                // text throws, the catch below ends loading, and the later keys and the license
                // key stay unread while IsSettingInitialized remains false.
                drc = dtbl.Select("vKey = 'IS_ONLINE_ACTIVATION'");
                if (drc.Length > 0) {
                    _bolIsOnlineActivation = Convert.ToBoolean(drc[0][1].ToString().Trim());
                }

                // The company name is stored encrypted and is decrypted here with the same
                // passphrase RegisterBasicEdition encrypts with; the company ID is stored as plain
                // text.
                drc = dtbl.Select("vKey = 'BASIC_CNAME'");
                if (drc.Length > 0) {
                    _sBasicEditionCompanyName = drc[0][1].ToString().Trim();
                    _sBasicEditionCompanyName = REncDec2011.DecryptStringAES(_sBasicEditionCompanyName, "ENCRYPTION_PASSPHRASE_PLACEHOLDER");
                }
                drc = dtbl.Select("vKey = 'BASIC_CID'");
                if (drc.Length > 0) {
                    _sBasicEditionCompanyID = drc[0][1].ToString().Trim();
                }

                // The out arguments write straight into the instance fields, so they take whatever
                // values the parser assigns, even when it reports failure. An empty key leaves the
                // defaults above untouched and LicenseKeyParseSuccessful false.
                if (_sLicenseKey.Length > 0) {
                    _bolLicenseKeyParseSuccessful = 
                        RLicense.ParseLicenseKey(_sLicenseKey, out _bolMultiUser, out _iNodeLimit,
                        out _iDayLimit, out _iSequenceNo, out _dteKeyDate, out _edition);
                }

                _bolIsSettingInitialized = true;
            }
            catch {
            }
            finally {
                // The connection is closed on success and on failure alike.
                if (dbh != null) {
                    dbh.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Stores the basic-edition company ID and name through the SaveSetting stored procedure
        /// and then updates the in-memory values. Unlike InitSetting, database errors are not
        /// caught and reach the caller.
        /// </summary>
        public void RegisterBasicEdition(string sBasicEditionCompanyID, string sBasicEditionCompanyName) {
            DBH dbh = null;

            // Both arguments are checked before any connection is opened; an empty or null name or
            // ID throws ArgumentException and nothing is written.
            if (string.IsNullOrEmpty(sBasicEditionCompanyName) || 
                string.IsNullOrEmpty(sBasicEditionCompanyID)) {
                throw new ArgumentException("Invalid company name or ID");
            }

            try {
                dbh = new DBH(true, DBH.InitialCatalogNoOverwrite);
                // One command is reused for both writes; only the parameter values change between
                // executions.
                SqlCommand cmdInitBasic = new SqlCommand("SaveSetting", dbh.GetConnection()) {
                    CommandType = CommandType.StoredProcedure,
                    Parameters = {
                        {"@i_vSettingKey", SqlDbType.NVarChar, 100},
                        {"@i_vSettingValue", SqlDbType.NVarChar, 255}
                    }
                };
                cmdInitBasic.Parameters["@i_vSettingKey"].Value = "BASIC_CID";
                cmdInitBasic.Parameters["@i_vSettingValue"].Value = sBasicEditionCompanyID;
                cmdInitBasic.ExecuteNonQuery();

                // The name is encrypted before storage so that InitSetting can decrypt it. If this
                // second write throws, BASIC_CID is already saved while the in-memory properties
                // keep their old values.
                cmdInitBasic.Parameters["@i_vSettingKey"].Value = "BASIC_CNAME";
                string sTemp = REncDec2011.EncryptStringAES(sBasicEditionCompanyName, "ENCRYPTION_PASSPHRASE_PLACEHOLDER");
                cmdInitBasic.Parameters["@i_vSettingValue"].Value = sTemp;
                cmdInitBasic.ExecuteNonQuery();

                // Memory is updated only after both writes succeed, so readers see the new
                // registration without calling InitSetting again.
                BasicEditionCompanyName = sBasicEditionCompanyName;
                BasicEditionCompanyID = sBasicEditionCompanyID;
            }
            finally {
                if (dbh != null) {
                    dbh.Dispose();
                }
            }
        }

        //=========================================================================================
        // Properties
        //=========================================================================================

        public static bool IsSettingInitialized {
            // Static, so it reports the state of the shared setting without touching Default; it
            // reads false until a load completes.
            get {
                return _bolIsSettingInitialized;
            }
        }

        public string ActivationCode {
            get {
                return _sActivationCode;
            }
        }

        public string LicenseKey {
            get {
                return _sLicenseKey;
            }
        }

        public string ProductID {
            get {
                return _sProductID;
            }
        }

        public string ContactName {
            get {
                return _sContactName;
            }
        }

        public string Email {
            get {
                return _sEmail;
            }
        }

        public string Organization {
            get {
                return _sOrganization;
            }
        }

        public string City {
            get {
                return _sCity;
            }
        }

        public string State {
            get {
                return _sState;
            }
        }

        public string Country {
            get {
                return _sCountry;
            }
        }

        public bool IsOnlineActivation {
            get {
                return _bolIsOnlineActivation;
            }
        }

        /// <summary>
        /// The setter changes only the shared static field and writes nothing to the database;
        /// RegisterBasicEdition is what stores it.
        /// </summary>
        public string BasicEditionCompanyName
        {
            get
            {
                return _sBasicEditionCompanyName;
            }
            set
            {
                _sBasicEditionCompanyName = value;                
            }
        }

        public string BasicEditionCompanyID
        {
            get
            {
                return _sBasicEditionCompanyID;
            }
            // Like the company name, a new ID is seen through every instance but is not saved.
            set {
                _sBasicEditionCompanyID = value;
            }
        }

        /// <summary>
        /// Holds the value from the last InitSetting on this instance; it is false when no key was
        /// parsed.
        /// </summary>
        public bool MultiUser
        {
            get
            {
                return _bolMultiUser;
            }
        }

        public int NodeLimit
        {
            get
            {
                return _iNodeLimit;
            }
        }

        public int DayLimit
        {
            get
            {
                return _iDayLimit;
            }
        }

        public int SequenceNo
        {
            get
            {
                return _iSequenceNo;
            }
        }

        /// <summary>
        /// Set to DateTime.Now at the start of each InitSetting and replaced only by the date the
        /// key parser assigns.
        /// </summary>
        public DateTime KeyDate
        {
            get
            {
                return _dteKeyDate;
            }
        }

        public Edition AppEdition {
            get {
                return _edition;
            }
        }

        /// <summary>
        /// False when no license key is stored, when the parser reports failure, or when loading
        /// stopped before the key was reached.
        /// </summary>
        public bool LicenseKeyParseSuccessful
        {
            get
            {
                return _bolLicenseKeyParseSuccessful;
            }
        }
    }
}
