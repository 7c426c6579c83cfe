/*
 * Loads key/value settings from a Settings table in a separately named catalogue into a static
 * dictionary and serves read-only lookups from it. Callers get the lazily created single instance
 * through Setting, call InitSettings to fill the dictionary, then read values with GetSetting.
 * Keys are trimmed and upper-cased on load and upper-cased on lookup, so lookups ignore case.
 */
using System;
using System.Collections.Generic;
using System.Text;


using System.Data.SqlClient;
using System.Data;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.SettingProvider
{
    public class RawCatalogueMasterSetting
    {
        static bool _bolSettingChanged;
        static RawCatalogueMasterSetting _catSettingObj;
        static Dictionary<string, string> _dicSetting;

        private RawCatalogueMasterSetting()
        {
            _bolSettingChanged      = false;
            _dicSetting             = new Dictionary<string, string>();
        }

        public static RawCatalogueMasterSetting Setting
        {
            get 
            {
                // The first access runs the private constructor, which creates the shared
                // dictionary that InitSettings and GetSetting depend on.
                if (_catSettingObj == null) _catSettingObj = new RawCatalogueMasterSetting();
                return _catSettingObj;
            }
        }

        public bool IsSettingChanged
        {
            get { return _bolSettingChanged; }
        }

        public static void ClearSetting()
        {
            if (_dicSetting != null) _dicSetting.Clear();
            _bolSettingChanged      = false;
        }

        public void InitSettings()
        {
            DBH dbh         = null;
            SqlDataReader reader    = null;

            try
            {
                dbh                         = new DBH("Raw Global Setting Connection");
                SqlConnection cnn           = dbh.GetConnection();

                #region Query

                // The catalogue name is wrapped in brackets with each "]" doubled, so a name such
                // as a]b becomes [a]]b] and stays one identifier.
                string sqlSettings =        //0    1
                                            "SELECT vKey, vValue " +
                                            "FROM [" + (DBH.InitialCatalogNoOverwrite ?? "").Replace("]", "]]") + "].dbo.Settings " +
                                            "ORDER BY vKey";

                #endregion

                SqlCommand cmdSettings      = new SqlCommand(sqlSettings, cnn);
                reader                      = cmdSettings.ExecuteReader();

                // Clearing happens only after the reader opens, so a failed query keeps the
                // previously loaded settings. Keys must be unique after trimming and upper-casing,
                // because a duplicate makes Add throw and stops the load.
                _bolSettingChanged          = false;
                _dicSetting.Clear();

                while (reader.Read())
                {
                    string sKey             = reader.GetString(0).Trim().ToUpper();
                    string sVal             = reader.GetString(1).Trim();

                    _dicSetting.Add(sKey, sVal);
                }
            }
            finally
            {
                if (reader != null) reader.Close();
                if (dbh != null) dbh.CloseConnection();
            }
        }

        /// <summary>
        /// A missing key or a null sKey throws inside the try and is swallowed, so the result is an
        /// empty string; GetSetting("mode") reads the entry stored as "MODE".
        /// </summary>
        public string GetSetting(string sKey)
        {
            string sValue       = "";

            try
            {
                sValue          = _dicSetting[sKey.ToUpper()];
            }
            catch
            {
            }

            return sValue;
        }

        /// <summary>
        /// Works like the other lookup, but returns sDefault instead of an empty string for a
        /// missing or null key.
        /// </summary>
        public string GetSetting(string sKey, string sDefault)
        {
            try
            {
                sKey            = sKey.ToUpper();

                if (_dicSetting.ContainsKey(sKey)) return _dicSetting[sKey];
                else return sDefault;
            }
            catch
            {
                return sDefault;
            }
        }
    }
}
