/*
 * Keeps an in-memory map of setting keys to text values for one add-on app ID and writes changed
 * entries back through the SaveSetting stored procedure. The map is loaded from the Settings rows
 * whose vUserID equals that ID. Assigning AddOnAppID triggers the load. The GetSetting overloads
 * read the map and fall back to a default, SetSetting changes it and raises a shared dirty flag,
 * and SaveSetting sends only the entries flagged as changed. The map and flags are static, so
 * every caller of Setting sees the same state.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.License;
using System.Collections.Generic;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.SettingProvider
{
    public class AddOnAppSetting
    {
        private static AddOnAppSetting _AddOnAppSettingObj = null;

        public static AddOnAppSetting Setting
        {
            get
            {
                if (_AddOnAppSettingObj == null)
                {
                    _AddOnAppSettingObj = new AddOnAppSetting();
                }
                return _AddOnAppSettingObj;
            }
        }

        #region Property
        /// <summary>
        /// Keys are stored trimmed and upper-cased. Each StringBool holds the text value and a
        /// flag, which is false after a load and set true by SetSetting when the value is added or
        /// changed.
        /// </summary>
        static Dictionary<string, StringBool> _dicSetting = new Dictionary<string, StringBool>();
        static string _sAddOnAppID = "";
        public static string AddOnAppID
        {
            get
            {
                return _sAddOnAppID;
            }
            set
            {
                // Assigning the current ID again skips the reload. Any other value is stored
                // before InitSettings runs. If the reload then throws (for example an empty ID,
                // which is rejected before the map is cleared), the new ID stays set while the map
                // still holds the previous app's settings.
                if (!_sAddOnAppID.Equals(value))
                {
                    _sAddOnAppID = value;
                    InitSettings();
                }
            }
        }

        static bool _bolSaveOperationInProgress = false;
        /// <summary>
        /// Raised by SetSetting and lowered by a full load or by a save that finishes its loop. A
        /// save that fails part way leaves it raised, so the next save retries the entries still
        /// flagged.
        /// </summary>
        static bool _bolSettingChanged = false;
        public bool IsSettingChanged
        {
            get
            {
                return _bolSettingChanged;
            }
        }
        #endregion

        private static void InitSettings()
        {
            DBH oDB = null;
            SqlDataReader oDR = null;

            try
            {
                if (_sAddOnAppID.Length == 0)
                    throw new Exception("Add-on App ID must be assigned before calling Init");

                oDB = new DBH("Add-on App Setting Connection", true);
                SqlConnection oConn = oDB.GetConnection();
                string sQry = "SELECT vKey, vValue FROM Settings WHERE vUserID=@vUserID ORDER BY vKey";
                SqlCommand oCmd = new SqlCommand(sQry, oConn);
                oCmd.Parameters.Add("@vUserID", System.Data.SqlDbType.NVarChar, 15).Value = _sAddOnAppID;
                oDR = oCmd.ExecuteReader();
                // The map is cleared only after the query has run, so a failed connection or query
                // leaves the earlier settings readable. Rows such as 'Foo' and 'FOO ' both become
                // FOO, so Dictionary.Add throws. The exception leaves after the finally block,
                // with the map holding only the rows read before the duplicate.
                _dicSetting.Clear();
                while (oDR.Read())
                {
                    sQry = oDR.GetString(0).Trim().ToUpper();
                    string val = oDR.GetString(1).Trim();
                    _dicSetting.Add(sQry, new StringBool(val, false));
                }
                _bolSettingChanged = false;
            }
            finally
            {
                if (oDR != null)
                {
                    oDR.Close();
                }

                if (oDB != null)
                {
                    oDB.CloseConnection();
                }
            }
        }

        public string GetSetting(string sKey)
        {
            string sVal = "";
            try
            {
                // Only case is normalised, not whitespace, so GetSetting(" foo ") misses an entry
                // stored as FOO. A missing or null key is swallowed and gives an empty string.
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
        public int GetSetting(string sKey, int iDefault)
        {
            try
            {
                // Convert.ToInt32 parses with the current culture. A stored "42" gives 42, while
                // "abc", "" or a number outside the Int32 range throws and the catch returns
                // iDefault.
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey))
                    return Convert.ToInt32(_dicSetting[sKey].Str);
                else
                    return iDefault;
            }
            catch
            {
                return iDefault;
            }
        }
        public long GetSetting(string sKey, long iDefault)
        {
            try
            {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey))
                    return Convert.ToInt64(_dicSetting[sKey].Str);
                else
                    return iDefault;
            }
            catch
            {
                return iDefault;
            }
        }
        public double GetSetting(string sKey, double dDefault)
        {
            try
            {
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey))
                    return Convert.ToDouble(_dicSetting[sKey].Str);
                else
                    return dDefault;
            }
            catch
            {
                return dDefault;
            }
        }
        public bool GetSetting(string sKey, bool bolDefault)
        {
            try
            {
                // Convert.ToBoolean accepts "True" or "False" in any case, which matches what
                // bool.ToString writes. A stored "1" or "yes" throws and bolDefault is returned.
                sKey = sKey.ToUpper();
                if (_dicSetting.ContainsKey(sKey))
                    return Convert.ToBoolean(_dicSetting[sKey].Str);
                else
                    return bolDefault;
            }
            catch
            {
                return bolDefault;
            }
        }
        public void SetSetting(string sKey, string sValue)
        {
            try
            {
                // A null value is ignored and leaves the dirty flag as it was.
                if (sValue == null)
                    return;
                
                // Normalised like the keys InitSettings builds, so SetSetting(" foo ", "1")
                // updates FOO. Writing the same text again flags nothing, so it is not resent.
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
        public void SaveSetting(bool bolUseNewThread)
        {
            if (bolUseNewThread)
            {
                try
                {
                    if (_bolSaveOperationInProgress == true || _bolSettingChanged == false
                        || _dicSetting.Count == 0
                        || _sAddOnAppID.Length == 0)
                        return;
                    // The method group binds to the parameterless SaveSetting as the thread's
                    // start method. The caller does not wait, and failures on that thread are
                    // swallowed inside SaveSetting.
                    Thread oThr = new Thread(SaveSetting);
                    oThr.Name = "Add-on App SaveSetting";
                    oThr.Start();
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
            if (_bolSaveOperationInProgress == true
                || _bolSettingChanged == false
                || _dicSetting.Count == 0
                || _sAddOnAppID.Length == 0)
                return;
            DBH myDB = null;
            try
            {
                // Raised inside the try so the finally block lowers it on every exit, including
                // the early return when no connection is obtained.
                _bolSaveOperationInProgress = true;
                myDB = new DBH("Add-on App Setting Persistence");
                SqlConnection myConn = myDB.GetConnection();
                if (myConn == null)
                    return;
                SqlCommand myQry = new SqlCommand("SaveSetting", myConn);
                myQry.CommandType = System.Data.CommandType.StoredProcedure;
                myQry.Parameters.Add("@i_vSettingKey", System.Data.SqlDbType.VarChar, 100);
                myQry.Parameters.Add("@i_vSettingValue", System.Data.SqlDbType.VarChar, 255);
                myQry.Parameters.Add("@i_vUserID", System.Data.SqlDbType.VarChar, 15).Value = _sAddOnAppID;
                // The three parameters are built once. Only the key and value change for each
                // flagged entry, while the user ID stays the add-on app ID.
                foreach (KeyValuePair<string, StringBool> kvp in _dicSetting)
                {
                    StringBool sb = kvp.Value;
                    if (sb.Bool)
                    {
                        myQry.Parameters["@i_vSettingKey"].Value = kvp.Key;
                        myQry.Parameters["@i_vSettingValue"].Value = sb.Str;
                        myQry.ExecuteNonQuery();
                        // Cleared right after its call succeeds. If a later call throws, the
                        // entries already written are not sent again, and the rest stay flagged.
                        sb.Bool = false;
                    }
                }
                _bolSettingChanged = false;
            }
            catch { }
            finally
            {
                if (myDB != null)
                    myDB.CloseConnection();
                _bolSaveOperationInProgress = false;
            }
        }
    }
}
