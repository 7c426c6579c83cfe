/*
 * Holds every Settings row whose vUserID is FrontDesk as a map of upper-cased keys to text, each
 * entry with its own change flag. Flagged entries are written back through the SaveSetting stored
 * procedure under the same user ID. Setting creates the single instance, and its constructor
 * allocates the static map. InitSettings fills the map, GetSetting and SetSetting read and change
 * it, and SaveSetting sends only the changed entries.
 */
using System;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using System.Collections.Generic;
using WELMERIO.Core.License;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.SettingProvider
{
    public class FrontDeskSettingsRaw
    {
        #region Private Variable
        static bool _bolSettingChanged = false;
        #endregion

        #region Private Constructor
        /// <summary>
        /// The static map is assigned only here, so it stays null until Setting is first read.
        /// </summary>
        private FrontDeskSettingsRaw()
        {
            _bolSettingChanged = false;
            _dicSetting = new Dictionary<string, StringBool>();
        }
        static FrontDeskSettingsRaw _ccSettingObj = null;
        #endregion

        #region Public Static Method
        public static FrontDeskSettingsRaw Setting
        {
            get
            {
                if (_ccSettingObj == null)
                {
                    _ccSettingObj = new FrontDeskSettingsRaw();
                }
                return _ccSettingObj;
            }
        }
        #endregion

        #region Public Property
        public int SettingKeyCount
        {
            get
            {
                if (_dicSetting == null)
                    return 0;
                return _dicSetting.Count;
            }
        }
        public bool IsSettingChanged
        {
            get
            {
                return _bolSettingChanged;
            }
        }
        #endregion

        #region Public Static Method
        /// <summary>
        /// Static, so it can run before any instance exists, which is why it checks for null. It
        /// drops every entry, including unsaved changes, without touching the database.
        /// </summary>
        public static void ClearSetting()
        {
            if (_dicSetting != null)
                _dicSetting.Clear();
            _bolSettingChanged = false;
        }
        public void InitSettings()
        {
            DBH oDB = null;
            SqlDataReader oDR = null;
            try
            {
                oDB = new DBH("Raw FrontDesk Setting Connection");
                SqlConnection oConn = oDB.GetConnection();
                string sQry = "SELECT vKey, vValue FROM Settings WHERE vUserID = N'FrontDesk' ORDER BY vKey;";
                SqlCommand oCmd = new SqlCommand(sQry, oConn);
                oDR = oCmd.ExecuteReader();
                // Reset only after the query has run. A duplicate key after trimming and
                // upper-casing makes Dictionary.Add throw, leaving the map partly filled.
                _bolSettingChanged = false;
                _dicSetting.Clear();
                while (oDR.Read())
                {
                    sQry = oDR.GetString(0).Trim().ToUpper();
                    string val = oDR.GetString(1).Trim();
                    _dicSetting.Add(sQry, new StringBool(val, false));
                }
            }
            finally
            {
                if (oDR != null)
                    oDR.Close();
                if (oDB != null)
                    oDB.CloseConnection();
            }
        }

        public string GetSetting(string sKey)
        {
            string sVal = "";
            try
            {
                // A missing or null key gives an empty string. Only case is normalised, so
                // surrounding spaces make the lookup miss.
                sVal = _dicSetting[sKey.ToUpper()].Str;
            }
            catch { }
            return sVal;
        }
        public string GetSetting(string sKey, string sDefault)
        {
            try
            {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey))
                    return _dicSetting[sKey].Str;
                else
                    return sDefault;
            }
            catch
            {
                return sDefault;
            }
        }
        public void SetSetting(string sKey, string sValue)
        {
            try
            {
                // Normalised like the loaded keys, so " check_out_time " updates CHECK_OUT_TIME.
                // An unchanged value leaves the entry and the dirty flag as they were.
                sKey = sKey.Trim().ToUpper();
                if (_dicSetting.ContainsKey(sKey))
                {
                    StringBool sb = _dicSetting[sKey];
                    if (sb.Str != sValue)
                    {
                        sb.Str = sValue;
                        sb.Bool = true;
                        _bolSettingChanged = true;
                    }
                }
                else
                {
                    StringBool sb = new StringBool(sValue, true);
                    _dicSetting.Add(sKey, sb);
                    _bolSettingChanged = true;
                }
            }
            catch
            {
            }
        }
        public void SaveSetting()
        {
            // Returns before opening a connection when nothing has changed or the map is empty.
            if (!_bolSettingChanged || _dicSetting.Count == 0)
                return;
            DBH oDB = null;
            try
            {
                oDB = new DBH("Raw Company Setting Persistence");
                SqlCommand oCmd = new SqlCommand("SaveSetting", oDB.GetConnection());
                oCmd.CommandType = System.Data.CommandType.StoredProcedure;
                oCmd.Parameters.Add("@i_vSettingKey", System.Data.SqlDbType.VarChar, 100);
                oCmd.Parameters.Add("@i_vSettingValue", System.Data.SqlDbType.VarChar, 255);
                oCmd.Parameters.Add("@i_vUserID", System.Data.SqlDbType.VarChar, 15).Value = "FrontDesk";
                foreach (KeyValuePair<string, StringBool> kvp in _dicSetting)
                {
                    StringBool sb = kvp.Value;
                    if (sb.Bool)
                    {
                        oCmd.Parameters["@i_vSettingKey"].Value = kvp.Key;
                        oCmd.Parameters["@i_vSettingValue"].Value = sb.Str;
                        oCmd.ExecuteNonQuery();
                        // Cleared after each successful call. A thrown exception is swallowed, so
                        // entries already sent stay cleared, while the rest and the dirty flag
                        // stay set for the next save.
                        sb.Bool = false;
                    }
                }
                _bolSettingChanged = false;
            }
            catch { }
            finally
            {
                if (oDB != null)
                    oDB.CloseConnection();
            }
        }
        #endregion

        #region Private Static
        /// <summary>
        /// Shared by every access through Setting and declared without an initializer.
        /// </summary>
        static Dictionary<string, StringBool> _dicSetting;
        #endregion Private Static
    }
}
