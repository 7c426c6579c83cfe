/*
 * Validates a connected database against the application's short name and schema version, upgrades
 * a version 15 database to 16, and builds new company identifiers. UpgradeDatabase first calls
 * IsDatabaseValid and uses the major and minor versions it reports to choose a path. The only
 * supported path applies pending version 15 minor scripts, then the 15-to-16 script and Settings
 * rows, and finally records the new version in the catalog database. Script text comes from
 * DatabaseUpgrade and is split into batches on GO lines before it runs. The company ID helpers
 * join a letters-only name with random digits, random letters and a timestamp.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;

namespace WELMERIO
{
    [DebuggerNonUserCode]
    internal class DBUtil
    {
        #region Static Methods

        static internal bool IsDatabaseValid(DBH dbh, string sAppShortName, int iSupportedDBVersion, out string sReason, out int iDBVerMajor, out int iDBVerMinor)
        {
            // Wraps the single version in a one-element array so both overloads share the same
            // checks.
            int[] ss = { iSupportedDBVersion };
            return IsDatabaseValid(dbh, sAppShortName, ss, out sReason, out iDBVerMajor, out iDBVerMinor);
        }

        static internal bool IsDatabaseValid(DBH dbh, string sAppShortName, int[] irrSupportedDBVersions, out string sReason, out int iDBVerMajor, out int iDBVerMinor)
        {

            // The outputs are cleared first, so a caller sees 0 for both versions when validation
            // stops before they are read; UpgradeDatabase treats a major version of 0 as an
            // invalid database.
            sReason = "";
            iDBVerMajor = 0;
            iDBVerMinor = 0;
            try
            {
                string sSQL = dbh.GetConnection().ServerVersion;
                Version d_SQLServerVersion = new Version(sSQL);
                // ServerVersion has the form major.minor.build, so "10.50.1600" gives Major 10,
                // which is SQL Server 2008; any lower major is refused.
                if (d_SQLServerVersion.Major < 10)
                {
                    sReason = "The connected SQL Server version is " + sSQL + " which is not supported; Required SQL Server 2008 or higher";
                    return false;
                }
                // Settings must exist as a user table before any of the queries below read it.
                if (!dbh.IsDatabaseObjectExist("Settings", DBH.DatabaseObjectType.U))
                {
                    sReason = "The database is inconsistent; it does not contain required relations!";
                    return false;
                }
                sSQL = "SELECT * FROM Settings WHERE vKey='APP_SHORT_NAME' AND vValue=@vValue;";
                SqlCommand cmd = new SqlCommand(sSQL);
                cmd.Parameters.Add("@vValue", SqlDbType.NVarChar, 255).Value = sAppShortName;
                // Only a database whose Settings table has an APP_SHORT_NAME row holding the given
                // name passes this check.
                if (!dbh.IsTupleExist(cmd))
                {
                    sReason = "The database is inconsistent; it does not contain or has invalid value for the setting [APP_SHORT_NAME]!";
                    return false;
                }

                ////***********************
                ////### Determining Upgradation Requirment 
                iDBVerMajor = dbh.ExecuteScalarInt(new SqlCommand("SELECT vValue FROM Settings WHERE vKey='DB_VER';"));
                // A value below 14 counts as missing or invalid, but it stays in iDBVerMajor, so
                // UpgradeDatabase still sees it and refuses to upgrade from it.
                if (iDBVerMajor < 14)
                {
                    sReason = "The database is inconsistent; it does not contain or has invalid value for the setting [DB_VER]!";
                    return false;
                }
                // DB_UPDATE holds the number of the last minor script applied; the upgrade uses it
                // as its starting point.
                iDBVerMinor = dbh.ExecuteScalarInt(new SqlCommand("SELECT vValue FROM Settings WHERE vKey='DB_UPDATE';"));
                try
                {
                    if (irrSupportedDBVersions.Length == 0)
                    {
                        sReason = "No supported database version specified!";
                        return false;
                    }
                    // Only an exact match passes. Example: with supported {16}, DB_VER 15 gives
                    // the "required to be updated" message and DB_VER 17 gives the higher-version
                    // message. With supported {14, 16}, DB_VER 15 falls through to "incompatible".
                    if (irrSupportedDBVersions.Contains(iDBVerMajor))
                    {
                        return true;
                    }
                    else
                    {
                        if (iDBVerMajor < irrSupportedDBVersions.Min())
                        {
                            sReason = "The database is required to be updated to new version!";
                            return false;
                        } else if (iDBVerMajor > irrSupportedDBVersions.Max())
                        {
                            sReason = "The database is of higher version than supported; the application is required to be updated!";
                            return false;
                        }

                        sReason = "The database version is incompitable!";
                        return false;
                    }
                }
                catch
                {
                    // Any exception raised while comparing against the supported list is reported
                    // as a bad DB_VER value and does not reach the outer handler.
                    sReason = "The database is inconsistent; it does not contain valid value for settings [DB_VER]!";
                    return false;
                }
                ////===========================

            }
            catch (Exception exp)
            {
                // Every other failure ends here as a false result with the exception message in
                // sReason; this includes a server version string that the Version constructor
                // cannot parse.
                sReason = "Exception occured while validating database!\r\n\r\n" + exp.Message;
                return false;
            }
        }

        static internal bool UpgradeDatabase(DBH dbh, string sAppShortName, int iRequestedDBVersionMajor, bool bolBackup)
        {
            string sReason;
            int iDBVerMajor, iDBVerMinor;

            // A database that is already valid needs no work; otherwise the out values from the
            // failed check decide the path.
            if (IsDatabaseValid(dbh, sAppShortName, iRequestedDBVersionMajor, out sReason, out iDBVerMajor, out iDBVerMinor))
            {
                return true;
            }

            // A major version of 0 means validation stopped before DB_VER was read, or DB_VER was
            // read as 0.
            if (iDBVerMajor <= 0)
            {
                throw new Exception("Invalid Database\r\n\r\n" + sReason);
            }
            if (iDBVerMajor > iRequestedDBVersionMajor)
            {
                throw new Exception("Downgrade is not supported\r\n\r\n" + sReason);
            }

            // Only the step from 15 to 16 exists. Example: DB_VER 14 with 16 requested passes both
            // checks above and still reaches the exception below.
            if (iDBVerMajor == 15 && iRequestedDBVersionMajor == 16)
            {
                return Upgrade_DB_VER_15to16(dbh, bolBackup, iDBVerMinor);
            }

            throw new Exception("Database upgrade from DB_VER " + iDBVerMajor.ToString() + " to DB_VER " + iRequestedDBVersionMajor.ToString() + " is not supported\r\n\r\nYou may contact the vendor for manual upgrade");
        }

        /// <summary>
        /// Upgrades in three stages that are not one transaction. First, pending version 15 minor
        /// scripts are committed and DB_UPDATE is saved. Next, the 15-to-16 script and the DB_VER
        /// and DB_UPDATE rows commit together. Last, the catalog entry is updated and its errors
        /// are ignored. A failure in the second stage rolls back only that stage, which leaves the
        /// database at version 15 with its minor updates applied.
        /// </summary>
        private static bool Upgrade_DB_VER_15to16(DBH dbh, bool bolBackup, int iLastAppliedDBMinor)
        {
            SqlTransaction tran = null;
            try
            {
                #region take backup
                // The backup runs before any transaction is opened, because SQL Server does not
                // allow BACKUP DATABASE inside a user transaction.
                if (bolBackup)
                {
                    string sSQL = "BACKUP DATABASE @DATABASE_NAME TO DISK = @BACKUP_PATH WITH DESCRIPTION = @BACKUP_DESCRIPTION, FORMAT, INIT, NAME = @DATABASE_BACKUP_NAME, SKIP, NOREWIND, NOUNLOAD, STATS = 10";
                    SqlCommand cmdBKP = new SqlCommand(sSQL);
                    cmdBKP.CommandTimeout = 180;
                    cmdBKP.Parameters.Add("@DATABASE_NAME", SqlDbType.NVarChar).Value = dbh.Database;
                    cmdBKP.Parameters.Add("@DATABASE_BACKUP_NAME", SqlDbType.NVarChar).Value = dbh.Database + " Full Database Backup";
                    cmdBKP.Parameters.Add("@BACKUP_DESCRIPTION", SqlDbType.NVarChar).Value = "Backup taken by DBUtil Library before upgrade attempt";
                    // The file name has no folder, so SQL Server writes it to its default backup
                    // directory; hh is a 12-hour hour and tt adds the AM/PM designator.
                    cmdBKP.Parameters.Add("@BACKUP_PATH", SqlDbType.NVarChar).Value = dbh.Database + "_Before_Upgrade_15to16_" + DateTime.Now.ToString("dd_MM_yyyy_hh_mm_ss_tt") + ".bak";
                    dbh.ExecuteNonQuery(cmdBKP, true);
                }
                #endregion

                #region pending minor updates
                // Minor scripts after the last applied one run before the major script. Example:
                // with DB_UPDATE 2 and highest minor 5, scripts 3 to 5 run.
                int iHighestDBMinor = DatabaseUpgrade.GetHighestMinorVersionDB15;
                if (iLastAppliedDBMinor < iHighestDBMinor)
                {
                    int iAppliedDBMinor = MinorDatabaseUpgradeDB15(dbh, iLastAppliedDBMinor, iHighestDBMinor, false);
                    // A result of 0 means no script ran, so DB_UPDATE is left unchanged; this save
                    // runs after the minor scripts have already committed.
                    if (iAppliedDBMinor > 0)
                    {
                        SqlCommand cmdSetting = new SqlCommand("SaveSetting", dbh.GetConnection()) { CommandType = CommandType.StoredProcedure };
                        cmdSetting.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 100).Value = "DB_UPDATE";
                        cmdSetting.Parameters.Add("@i_vSettingValue", SqlDbType.NVarChar, 255).Value = iAppliedDBMinor;
                        cmdSetting.Parameters.Add("@i_vUserID", SqlDbType.NVarChar, 15).Value = "";
                        cmdSetting.ExecuteNonQuery();
                    }
                }
                #endregion

                #region 15to16 script upgrade
                // An empty script is treated as an error before any transaction is opened.
                string sScript = DatabaseUpgrade.GetUpgradeScript15To16();
                if (sScript.Length == 0)
                {
                    throw new Exception("No script returned by script host");
                }
                SqlConnection cnn = dbh.GetConnection();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.CommandTimeout = 0;
                // All batches of the major script and both Settings updates share this
                // transaction, so DB_VER becomes 16 only if every batch succeeds.
                tran = cnn.BeginTransaction();
                cmd.Connection = cnn;
                cmd.Transaction = tran;
                // Splits the script at lines that start with optional whitespace and then GO, and
                // drops each whole GO line. Each remaining piece runs as its own batch, since GO
                // is not a T-SQL statement the server accepts.
                System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("^(\\s|\\t)*GO(\\s\\t)?.*", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                foreach (string sSQL in rx.Split(sScript))
                {
                    string sCommand = sSQL.Trim();
                    // Blank pieces are skipped, such as the text before a leading GO or after a
                    // trailing one.
                    if (sCommand.Length == 0)
                    {
                        continue;
                    }
                    cmd.CommandText = sCommand;
                    cmd.ExecuteNonQuery();
                }
                string sSQLSettingUpdate = "UPDATE Settings SET vValue=N'16' WHERE vKey=N'DB_VER'";
                cmd.CommandText = sSQLSettingUpdate;
                cmd.ExecuteNonQuery();
                // DB_UPDATE is reset to 0 so that the minor count starts over for version 16.
                sSQLSettingUpdate = "UPDATE Settings SET vValue=N'0' WHERE vKey=N'DB_UPDATE'";
                cmd.CommandText = sSQLSettingUpdate;
                cmd.ExecuteNonQuery();
                tran.Commit();
                // Clearing tran tells the finally block not to roll back a transaction that has
                // already committed.
                tran = null;
                #endregion

                #region catalog entry
                // The catalog is reached through a separate connection built from the settings
                // connection string, with only the database name changed.
                SqlConnectionStringBuilder csbCatalog = DBH.GetSettingConStringBuilder();
                csbCatalog.InitialCatalog = Program.CatalogDatabaseName;
                DBH dbhCatalog = null;
                try
                {
                    dbhCatalog = new DBH("Catalog Maintainence", csbCatalog.ToString(), true);
                    UpgradeCatalogDBVersionEntry(dbhCatalog, dbh.Database, "16");
                }
                catch { }
                finally
                {
                    // Catalog failures are swallowed above, so the upgrade still returns true when
                    // the catalog entry stays at the old version.
                    if (dbhCatalog != null)
                    {
                        dbhCatalog.CloseConnection();
                    }
                }
                #endregion

                return true;
            }
            finally
            {
                try
                {
                    // tran is set here only when an exception escaped between BeginTransaction and
                    // Commit; rollback errors are swallowed so the original exception keeps
                    // propagating.
                    if (tran != null)
                    {
                        tran.Rollback();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs version 15 minor scripts from iLastAppliedDBMinor+1 through
        /// iHighetDBMinorUpdateAvailable inside one transaction. It returns the number of the last
        /// script that ran a statement, or 0 if none did. It does not write DB_UPDATE; the caller
        /// saves the returned value. Example: with last 3 and highest 6, where script 5 is empty,
        /// script 4 runs, the loop stops at 5, and 4 is returned.
        /// </summary>
        static internal int MinorDatabaseUpgradeDB15(DBH dbh, int iLastAppliedDBMinor, int iHighetDBMinorUpdateAvailable, bool bolBackup)
        {
            SqlTransaction tran = null;
            try
            {
                #region take backup
                if (bolBackup)
                {
                    string sSQL = "BACKUP DATABASE @DATABASE_NAME TO DISK = @BACKUP_PATH WITH DESCRIPTION = @BACKUP_DESCRIPTION, FORMAT, INIT, NAME = @DATABASE_BACKUP_NAME, SKIP, NOREWIND, NOUNLOAD, STATS = 10";
                    SqlCommand cmdBKP = new SqlCommand(sSQL);
                    cmdBKP.CommandTimeout = 180;
                    cmdBKP.Parameters.Add("@DATABASE_NAME", SqlDbType.NVarChar).Value = dbh.Database;
                    cmdBKP.Parameters.Add("@DATABASE_BACKUP_NAME", SqlDbType.NVarChar).Value = dbh.Database + " Full Database Backup";
                    cmdBKP.Parameters.Add("@BACKUP_DESCRIPTION", SqlDbType.NVarChar).Value = "Backup taken by DBUtil Library before minor upgrade attempt";
                    cmdBKP.Parameters.Add("@BACKUP_PATH", SqlDbType.NVarChar).Value = dbh.Database + "_Before_Minor_Upgrade_" + DateTime.Now.ToString("dd_MM_yyyy_hh_mm_ss_tt") + ".bak";
                    dbh.ExecuteNonQuery(cmdBKP, true);
                } 
                #endregion

                SqlConnection cnn = dbh.GetConnection();
                SqlCommand cmd = cnn.CreateCommand();
                cmd.CommandTimeout = 0;
                // Every script in the range shares one transaction, so a failure in any batch
                // undoes all of them and the exception propagates with nothing committed.
                tran = cnn.BeginTransaction();
                cmd.Connection = cnn;
                cmd.Transaction = tran;
                int iDBMinorVersionBeforeLoop = 0;
                for (int i = iLastAppliedDBMinor + 1; i <= iHighetDBMinorUpdateAvailable; i++)
                {
                    string sScript = DatabaseUpgrade.GetMinorUpgradeScriptDB15(i);
                    if (sScript.Length == 0)
                    {
                        // An empty script ends the run, so later numbers are not tried.
                        break;
                    }
                    System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("^(\\s|\\t)*GO(\\s\\t)?.*", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    foreach (string sSQL in rx.Split(sScript))
                    {
                        string sCommand = sSQL.Trim();
                        if (sCommand.Length == 0)
                        {
                            continue;
                        }
                        cmd.CommandText = sCommand;
                        cmd.ExecuteNonQuery();
                        // This is updated for each batch that runs, so a script made only of blank
                        // pieces does not advance the returned number.
                        iDBMinorVersionBeforeLoop = i;
                    }
                }
                tran.Commit();
                tran = null;

                return iDBMinorVersionBeforeLoop;
            }
            finally
            {
                try
                {
                    if (tran != null)
                    {
                        tran.Rollback();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Sets vDBVer on the CatalogMaster row whose vDatabaseName matches. If no row matches,
        /// nothing changes, and every exception is swallowed, so the caller gets no signal either
        /// way.
        /// </summary>
        private static void UpgradeCatalogDBVersionEntry(DBH dbhMasterWELMERIO, string sDatabaseName, string sDBVersion)
        {
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("UPDATE CatalogMaster");
                sbSQL.AppendLine("   SET vDBVer = @vDBVer");
                sbSQL.AppendLine(" WHERE vDatabaseName = @vDatabaseName");
                SqlCommand cmd = new SqlCommand(sbSQL.ToString());
                cmd.Parameters.Add("@vDBVer", SqlDbType.NVarChar, 50).Value = sDBVersion;
                cmd.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar, 50).Value = sDatabaseName;
                dbhMasterWELMERIO.ExecuteNonQuery(cmd, true);
            }
            catch { }
        }
        #endregion

        #region Database Generation Utilities
        /// <summary>
        /// Builds an ID of four hyphen-joined parts: the name's A–Z letters, 15 random digits, 15
        /// random letters and the local time as ddMMyyHHmm. Example: "Acme &amp; Co." gives
        /// ACMECO-&lt;15 digits&gt;-&lt;15 letters&gt;-&lt;10-digit time&gt;. A null or empty name
        /// returns "", and a name with no A–Z letters gives an ID that starts with a hyphen.
        /// </summary>
        static internal string GetNewCompanyID(string sCompanyName)
        {
            if (string.IsNullOrEmpty(sCompanyName)) return "";
            string sUpper = GetUpperCaseAlphaOnly(sCompanyName);
            StringBuilder sbNewCompanyID = new StringBuilder(sUpper);
            sbNewCompanyID.Append("-");
            sUpper = GetRandomNumberString(15);
            sbNewCompanyID.Append(sUpper);
            sbNewCompanyID.Append("-");
            sUpper = GetRandomAlphaString(15);
            sbNewCompanyID.Append(sUpper);
            sbNewCompanyID.Append("-");
            sUpper = DateTime.Now.ToString("ddMMyyHHmm");
            sbNewCompanyID.Append(sUpper);
            sUpper = sbNewCompanyID.ToString();
            return sUpper;
        }

        /// <summary>
        /// Trims and uppercases with the current culture, then keeps only ASCII A–Z, so digits,
        /// spaces, punctuation and accented letters are dropped. Example: " Café 24 " becomes
        /// "CAF".
        /// </summary>
        static internal string GetUpperCaseAlphaOnly(string source)
        {
            string sUpper = source.Trim().ToUpper();
            int iLen = sUpper.Length;
            if (iLen == 0) return "";
            char[] chr = sUpper.ToCharArray();
            StringBuilder sbAlphaOnlyUpper = new StringBuilder(iLen);
            for (int i = 0; i < iLen; i++)
            {
                if (chr[i] >= 'A' && chr[i] <= 'Z')
                {
                    sbAlphaOnlyUpper.Append(chr[i]);
                }
            }
            return sbAlphaOnlyUpper.ToString();
        }

        /// <summary>
        /// Each call makes a new Random seeded from the low 32 bits of the current tick count. For
        /// each position, Next(26) picks an index from 0 to 25 into the alphabet; a size of 0
        /// returns an empty string.
        /// </summary>
        static internal string GetRandomAlphaString(int size)
        {
            char[] chr = new char[size];
            const string allowedChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            Random random = new Random((int)DateTime.Now.Ticks);
            for (int i = 0; i < size; i++)
            {
                chr[i] = allowedChars[random.Next(26)];
            }
            return new string(chr);
        }

        /// <summary>
        /// Same scheme as GetRandomAlphaString but over the ten digits, with Next(10) giving
        /// indexes 0 to 9.
        /// </summary>
        static internal string GetRandomNumberString(int size)
        {
            char[] chr = new char[size];
            const string allowedChars = "0123456789";
            Random random = new Random((int)DateTime.Now.Ticks);
            for (int i = 0; i < size; i++)
            {
                chr[i] = allowedChars[random.Next(10)];
            }
            return new string(chr);
        }
        #endregion
    }
}
