/*
 * Keeps company-wide settings, the rows whose vUserID is empty, in a static dictionary, tracks
 * which ones were edited and writes only those back. InitSettings loads every row unmarked.
 * SetSetting updates or adds entries, marking each changed one and raising a shared changed flag.
 * SaveSetting then sends each marked entry to the SaveSetting stored procedure and clears the
 * marks. The single instance is created lazily through Setting, and lookups ignore case because
 * keys are upper-cased.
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
    public class RawCompanySetting
    {
        static bool _bolSettingChanged;
        static RawCompanySetting _ccSettingObj;
        /// <summary>
        /// Each value pairs the stored text (Str) with a flag (Bool) that stays true while the
        /// value differs from what was last loaded or saved.
        /// </summary>
        static Dictionary<string, StringBool> _dicSetting;

        private RawCompanySetting()
        {
            _bolSettingChanged      = false;
            _dicSetting             = new Dictionary<string, StringBool>();
        }

        public static RawCompanySetting Setting
        {
            get 
            {
                if (_ccSettingObj == null) _ccSettingObj = new RawCompanySetting();
                return _ccSettingObj; 
            }
        }

        public int SettingKeyCount
        {
            get
            {
                // The dictionary stays null until the first access to Setting, so the count is 0
                // before then.
                if (_dicSetting == null) return 0;
                return _dicSetting.Count;
            }
        }

        public bool IsSettingChanged
        {
            get { return _bolSettingChanged; }
        }


        public static void ClearSetting()
        {
            if (_dicSetting != null) _dicSetting.Clear();
            _bolSettingChanged          = false;
        }

        public void InitSettings()
        {
            DBH dbh         = null;
            SqlDataReader reader    = null;

            try
            {
                dbh                         = new DBH("Raw Company Setting Connection");
                SqlConnection cnn           = dbh.GetConnection();

                #region Query

                               //0    1
                string sqlSettings = "SELECT vKey, vValue " +
                                     "FROM Settings " +
                                     "WHERE vUserID = N'' " +
                                     "ORDER BY vKey;";

                #endregion

                SqlCommand cmdSettings      = new SqlCommand(sqlSettings, cnn);
                reader                      = cmdSettings.ExecuteReader();

                // Clearing comes after the reader opens, so a failed query keeps the old entries.
                _bolSettingChanged          = false;
                _dicSetting.Clear();

                while (reader.Read())
                {
                    string sKey             = reader.GetString(0).Trim().ToUpper();
                    string sVal             = reader.GetString(1).Trim();

                    // Loaded values start unmarked, so SaveSetting writes none of them back until
                    // SetSetting changes them.
                    _dicSetting.Add(sKey, new StringBool(sVal, false));
                }
            }
            finally
            {
                if (reader != null) reader.Close();
                if (dbh != null) dbh.CloseConnection();
            }
        }

        /// <summary>
        /// A missing or null key yields an empty string through the swallowed exception.
        /// </summary>
        public string GetSetting(string sKey)
        {
            string sValue       = "";

            try
            {
                sValue          = _dicSetting[sKey.ToUpper()].Str;
            }
            catch
            {
            }

            return sValue;
        }

        public string GetSetting(string sKey, string sDefault)
        {
            try
            {
                sKey            = sKey.ToUpper();

                if (_dicSetting.ContainsKey(sKey)) return _dicSetting[sKey].Str;
                else return sDefault;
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
                // Unlike GetSetting, this also trims the key, so " Tax " is stored as "TAX".
                // Setting an existing key to its current value changes nothing and leaves the flag
                // as it was. A null key throws and is swallowed, so the call does nothing.
                sKey                            = sKey.Trim().ToUpper();

                if (_dicSetting.ContainsKey(sKey))
                {
                    StringBool sb               = _dicSetting[sKey];

                    if (sb.Str != sValue)
                    {
                        sb.Str                  = sValue;
                        sb.Bool                 = true;

                        _bolSettingChanged      = true;
                    }
                }
                else
                {
                    StringBool sb               = new StringBool(sValue, true);
                    _dicSetting.Add(sKey, sb);
                    _bolSettingChanged          = true;
                }
            }
            catch
            {
            }
        }

        public void SaveSetting()
        {
           // Nothing is sent when no SetSetting call has changed a value since the last load or
           // save.
           if(!_bolSettingChanged || _dicSetting.Count == 0) return;
  
           DBH dbh                       = null;
           try
           {
                dbh                      = new DBH("Raw Company Setting Persistence");
                SqlCommand cmdSettings   = new SqlCommand("SaveSetting", dbh.GetConnection());
                cmdSettings.CommandType  = CommandType.StoredProcedure;
                // One command and its parameters are reused for every row, and only the values
                // change on each pass. The empty user ID matches the rows InitSettings reads.
                cmdSettings.Parameters.Add("@i_vSettingKey", SqlDbType.VarChar, 100);
                cmdSettings.Parameters.Add("@i_vSettingValue", SqlDbType.VarChar, 255);
                cmdSettings.Parameters.Add("@i_vUserID", SqlDbType.VarChar, 15).Value = "";

                StringBool sBool            = null;

                foreach (KeyValuePair<string, StringBool> kv in _dicSetting)
                {
                    sBool                   = kv.Value;

                    if (!sBool.Bool) continue;

                    cmdSettings.Parameters["@i_vSettingKey"].Value      = kv.Key;
                    cmdSettings.Parameters["@i_vSettingValue"].Value    = sBool.Str;

                    cmdSettings.ExecuteNonQuery();

                    // Each mark is cleared right after its row is written. If a later row fails,
                    // the rows already written stay unmarked while the rest and the changed flag
                    // stay set, so the next SaveSetting resends only the unwritten rows.
                    sBool.Bool          = false;
                }

                _bolSettingChanged      = false;
            }
            catch
            {
                throw;
            }
            finally
            {
                // The exception is rethrown unchanged, and the connection is closed whether or not
                // the save succeeded.
                if (dbh != null) dbh.CloseConnection();
            }
        }
    }
}
