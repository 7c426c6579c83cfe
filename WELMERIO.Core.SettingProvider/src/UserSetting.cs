/*
 * Keeps one user's settings in memory as a static singleton and writes changes back to the
 * database. Login builds the instance, which loads that user's rows from the Settings table into a
 * dictionary whose keys are trimmed and upper-cased. The typed getters read from that dictionary
 * and fall back to a caller's default. SetSetting marks each changed entry dirty and raises an
 * overall changed flag, and SaveSetting sends only the dirty entries to a stored procedure, on the
 * caller's thread or a new one. Setting is null until Login runs and again after Logout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;

using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Core.SettingProvider
{
    public sealed class UserSetting
    {
        /// <summary>
        /// Returns null before Login and after Logout, so callers can guard with
        /// IsSettingInitialized.
        /// </summary>
        public static UserSetting Setting { get { return _userSettingObj; } }
        static UserSetting() { }

        private static UserSetting _userSettingObj;
        private string _sUserID = "";
        private bool _bolSaveOperationInProgress = false;
        private bool _bolSettingChanged = false;

        /// <summary>
        /// Each value is paired with a dirty flag: rows loaded from the database start false, and
        /// entries changed or added through SetSetting become true until SaveSetting writes them.
        /// </summary>
        private Dictionary<string, StringBool> _dicSetting = new Dictionary<string, StringBool>();

        public string UserID { get { return _sUserID; } }
        public bool IsSettingChanged { get { return _bolSettingChanged; } }

        /// <summary>
        /// The constructor is private, so instances come only from Login, and loading happens at
        /// once inside it.
        /// </summary>
        private UserSetting(string sUserID)
        {
            _sUserID = sUserID;
            InitSettings();
        }
        public static bool IsSettingInitialized()
        {
            return (_userSettingObj != null);
        }
        public static void Logout()
        {
            _userSettingObj = null;
        }
        public static void Login(string sUserID)
        {
            // Logout runs first, so if loading throws, Setting is left null rather than still
            // holding the previous user's instance.
            Logout();
            _userSettingObj = new UserSetting(sUserID);
        }

        #region Persistence
        private void InitSettings()
        {
            DBH dbh = null; SqlDataReader dr = null;
            try
            {
                // An empty ID is rejected before any connection is opened. There is no catch
                // block, so this and any database error propagate out of Login.
                if (_sUserID.Length == 0) throw new Exception("User ID must be assigned in User Setting before calling Init");

                dbh = new DBH("User Setting Connection", true);
                // When the connected database name does not start with "WELMERIO", loading stops here
                // and the dictionary stays empty, so every getter returns its default and
                // SaveSetting never writes because the count is zero.
                if (!dbh.Database.StartsWith("WELMERIO", StringComparison.CurrentCultureIgnoreCase)) return;
                SqlConnection conn = dbh.GetConnection();

                string sqlstr = "SELECT vKey, vValue FROM Settings WHERE vUserID=@vUserID ORDER BY vKey";
                SqlCommand cm = new SqlCommand(sqlstr, conn);
                cm.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = _sUserID;
                dr = cm.ExecuteReader();

                _dicSetting.Clear();
                while (dr.Read())
                {
                    // Keys are trimmed and upper-cased. Rows such as "Theme" and "THEME "
                    // therefore collide, and Add throws, which aborts the whole load.
                    sqlstr = dr.GetString(0).Trim().ToUpper();
                    string s = dr.GetString(1).Trim();
                    _dicSetting.Add(sqlstr, new StringBool(s, false));
                }
                // Rows just read match the database, so nothing counts as changed.
                _bolSettingChanged = false;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (dbh != null) dbh.Dispose();
            }
        }

        #region Query block
        public string GetSetting(string sKey)
        {
            // A missing key or a null key throws inside the try, and an empty string is returned.
            // The key is upper-cased but not trimmed, unlike in SetSetting.
            string s = "";
            try { s = _dicSetting[sKey.ToUpper()].Str; }
            catch { }
            return s;
        }
        public string GetSetting(string sKey, string sDefault)
        {
            try
            {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey)) return _dicSetting[sKey].Str;
                return sDefault;
            }
            catch { return sDefault; }
        }
        /// <summary>
        /// A stored value that fails conversion returns the default: "12" gives 12, while "abc" or
        /// "12.5" throws and yields iDefault.
        /// </summary>
        public int GetSetting(string sKey, int iDefault)
        {
            try
            {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey)) return Convert.ToInt32(_dicSetting[sKey].Str);
                return iDefault;
            }
            catch { return iDefault; }
        }
        public long GetSetting(string sKey, long iDefault)
        {
            try
            {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey)) return Convert.ToInt64(_dicSetting[sKey].Str);
                return iDefault;
            }
            catch { return iDefault; }
        }
        public double GetSetting(string sKey, double dDefault)
        {
            try
            {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey)) return Convert.ToDouble(_dicSetting[sKey].Str);
                return dDefault;
            }
            catch { return dDefault; }
        }
        /// <summary>
        /// Convert.ToBoolean accepts "True" or "false" in any case, but "1" throws and the default
        /// is returned.
        /// </summary>
        public bool GetSetting(string sKey, bool bolDefault)
        {
            try
            {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey)) return Convert.ToBoolean(_dicSetting[sKey].Str);
                return bolDefault;
            }
            catch { return bolDefault; }
        }
        #endregion

        #region Update block
        public void SetSetting(string sKey, string sValue)
        {
            try
            {
                // A null value is ignored, and a null key throws in Trim and is swallowed, so
                // neither changes any state.
                if (sValue == null) return;
                sKey = sKey.Trim().ToUpper();
                if (_dicSetting.ContainsKey(sKey))
                {
                    StringBool sb = _dicSetting[sKey];
                    // Writing back an identical value leaves both the entry and the overall flag
                    // clean, so no save is triggered.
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
            catch { }
        }
        public void SaveSetting(bool bolUseNewThread)
        {
            if (bolUseNewThread)
            {
                try
                { // avoid too many threads created
                    // The same guards as SaveSetting() are checked here, so no thread is started
                    // when there is nothing to write. The thread's own call checks them again.
                    if (_bolSaveOperationInProgress || !_bolSettingChanged || _dicSetting.Count == 0 || _sUserID.Length == 0) return;
                    Thread th = new Thread(SaveSetting);
                    th.Name = "User SaveSetting";
                    th.Start();
                }
                catch { }
            }
            else
            {
                SaveSetting();
            }
        }
        public void SaveSetting()
        {
            // The in-progress flag keeps a second call from starting while a save is running, and
            // a clean or empty state means there is nothing to send.
            if (_bolSaveOperationInProgress || !_bolSettingChanged || _dicSetting.Count == 0 || _sUserID.Length == 0) return;

            DBH dbh = null;
            try
            {
                _bolSaveOperationInProgress = true;
                dbh = new DBH("User Setting Persistence");
                SqlConnection conn = dbh.GetConnection();

                // An early return here happens before the overall flag is cleared, so the changes
                // stay pending for a later save.
                if (conn == null) return;
                SqlCommand cm = new SqlCommand("SaveSetting", conn);
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.Add("@i_vSettingKey", SqlDbType.VarChar, 100);
                cm.Parameters.Add("@i_vSettingValue", SqlDbType.VarChar, 255);
                cm.Parameters.Add("@i_vUserID", SqlDbType.VarChar, 15).Value = _sUserID;

                // The overall flag is cleared before the writes, so a change made while saving sets
                // it again; after an exception it is set back so a later save retries.
                _bolSettingChanged = false;
                foreach (KeyValuePair<string, StringBool> kp in _dicSetting)
                {
                    StringBool sb = kp.Value;
                    // Only dirty entries are sent, and each flag is cleared right after its own
                    // write. If a write fails partway, the entries not yet written stay dirty for
                    // the retry.
                    if (sb.Bool)
                    {
                        cm.Parameters["@i_vSettingKey"].Value = kp.Key;
                        cm.Parameters["@i_vSettingValue"].Value = sb.Str;
                        cm.ExecuteNonQuery();
                        sb.Bool = false;
                    }
                }
            }
            catch { _bolSettingChanged = true; }
            finally
            {
                if (dbh != null) dbh.CloseConnection();
                // This runs on every exit path, including early returns and exceptions, so a
                // failed save never blocks later ones.
                _bolSaveOperationInProgress = false;
            }
        }
        #endregion
        #endregion
    }
}
