/*
 * Runs the server-side balance refresh, records when it last ran, and checks SQL alias names.
 * PerformBalanceUpdate opens its own DBH connection, runs three stored procedures in a fixed
 * order, reads the server clock and saves it through SaveSetting. A static counter tracks how many
 * calls are in progress, and any exception is logged rather than thrown to the caller.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using System.Data.SqlClient;
using System.Data;
using WELMERIO.Core.RUtil;

namespace WELMERIO
{
    ///<summary>
    /// Not Thread Safe
    ///</summary>
    static class DBOperation
    {

        #region Data Members
        /// <summary>
        /// Counts PerformBalanceUpdate calls that have started and not yet finished; it is a plain
        /// int changed without locking.
        /// </summary>
        private static int _iRunningBalanceUpdateCount = 0;
        #endregion


        #region Public Method

        public static void PerformBalanceUpdate()
        {
            DBH dbh = null;
            try
            {
                _iRunningBalanceUpdateCount++;
                dbh = new DBH("Running Balance Update", true);
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbh.GetConnection();
                // Zero means no time limit, so none of the three procedures is cut off by the
                // command timeout.
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                
                #region Command
                cmd.CommandText = "DeleteNoTransactionBatchMaster";
                cmd.ExecuteNonQuery();  
                cmd.CommandText = "UpdateAllLedgerClosingBalance";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "UpdateAllProductBalances";
                cmd.ExecuteNonQuery();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT GETDATE() AS dteSRV";
                object o = cmd.ExecuteScalar();
                // Switching back to StoredProcedure is needed because the same command object was
                // just used for the text query.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SaveSetting";
                cmd.Parameters.Add("@i_vSettingKey", System.Data.SqlDbType.NVarChar, 100).Value = "[AUTO_UPDATE]BALANCE_UPDATE_SERVER_DATE";
                DateTime dteServer;
                // If the server date is null or cannot be parsed, the local machine clock is
                // stored instead, so the setting is written either way.
                if ((o != null) && DateTime.TryParse(o.ToString(), out dteServer))
                {
                    cmd.Parameters.Add("@i_vSettingValue", System.Data.SqlDbType.NVarChar, 255).Value = DateUtil.GetSQLFormattedDateTime(dteServer);
                }
                else
                {
                    cmd.Parameters.Add("@i_vSettingValue", System.Data.SqlDbType.NVarChar, 255).Value = DateUtil.GetSQLFormattedDateTime(DateTime.Now);
                }
                cmd.Parameters.Add("@i_vUserID", System.Data.SqlDbType.NVarChar, 15).Value = "BalanceUpdator";
                cmd.ExecuteNonQuery();
                #endregion
                      
            }
            catch (Exception ex)
            {
                Program.LogException(ex);
            } finally
            {
                // Runs even when a procedure throws, so the counter returns to its earlier value
                // and the connection is disposed.
                _iRunningBalanceUpdateCount--;
                if (dbh != null) dbh.Dispose();
            }
        }
        #endregion


        public static int RunningBalanceUpdateCount
        {
            get { return _iRunningBalanceUpdateCount; }
        }

        public static bool IsSQLAliasNameInvalid(string sAlias)
        {
            // Example: "" and "   " and "My[Alias]" are invalid, while "Main" is valid; a square
            // bracket is refused wherever it appears.
            return (sAlias.Length == 0) || (sAlias.Trim().Length == 0) || sAlias.Contains("[") || sAlias.Contains("]");
        }
    }
}
