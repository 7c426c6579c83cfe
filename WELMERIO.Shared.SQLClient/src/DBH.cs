using System;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared.Encryption;

namespace WELMERIO.Shared.SQLClient
{
    /// <summary>
    /// DatabaseHelper(DBH) class for WELMERIO
    /// </summary>
    /// <remarks>
    /// This DBH class also provides some methods which may be needed to do
    /// database execution/extraction and some other database functionality
    /// </remarks>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class DBH : IDisposable
    {
        #region... private members ...
        /// <summary>
        /// Applied to every connection string this class builds. InitConnection reapplies it on
        /// each open, so a change takes effect at the next connection rather than on connections
        /// already open.
        /// </summary>
        private static string _sConnectionApplicationName = "WELMERIO.Shared.SQLClient";
        /// <summary>
        /// Shared by all instances. It is raised after each successful Open and lowered on each
        /// Close, so it is only an estimate of connections held by DBH objects.
        /// </summary>
        private static long _iConnectionCtr = 0;

        /// <summary>
        /// When non-empty, this replaces the Initial Catalog of the setting connection string the
        /// next time that string is built.
        /// </summary>
        private static string _sOverwrittenSettingDBName = null;

        /// <summary>
        /// Cached setting connection string. Null or empty means it is rebuilt on the next
        /// GetSettingConnectionString call.
        /// </summary>
        private static string _sSettingConnectionString = null;

        /// <summary>
        /// One connection per instance, opened lazily by GetConnection, or at construction when
        /// bolImmediateInit is true.
        /// </summary>
        private SqlConnection _conObj = null;

        private string _sConnectionName = null;
        /// <summary>
        /// When non-empty, this takes precedence over the setting connection string in
        /// InitConnection.
        /// </summary>
        private string _sUserDefinedConnectionString = null;
        /// <summary>
        /// Host through _bolPassPresent describe the connection string of the last InitConnection
        /// attempt and stay null or false until then.
        /// </summary>
        private string _sHost = null;
        private string _sDatabase = null;
        private string _sUser = null;
        private bool _bolWinAuth = false;
        private bool _bolPassPresent = false;
        #endregion //... private members ...

        #region... constructors and destructor ...
        public DBH()
            : this(false)
        {
        }
        /// <summary>
        /// The default connection name is the creation time. It is only returned by ToString.
        /// </summary>
        public DBH(bool bolImmediateInit)
            : this("Object created at " + DateTime.Now.ToString(), bolImmediateInit)
        {
        }
        public DBH(string sConnectionName)
            : this(sConnectionName, false)
        {
        }
        /// <summary>
        /// No connection string is stored, so the setting connection string is read when the
        /// connection is first opened, not here.
        /// </summary>
        public DBH(string sConnectionName, bool bolImmediateInit)
        {
            _sConnectionName = sConnectionName;
            if (bolImmediateInit)
            {
                this.InitConnection();
            }
        }
        public DBH(bool bolImmediateInit, string sDatabaseName)
        {
            // The setting string is read now, so later changes to the setting file or to
            // OverwrittenSettingDBName do not reach this instance. If the setting cannot be read,
            // the builder starts empty and only the catalog and application name get set.
            SqlConnectionStringBuilder myConnectionStringBuilder = new SqlConnectionStringBuilder(DBH.GetSettingConnectionString());
            myConnectionStringBuilder.InitialCatalog = sDatabaseName;
            myConnectionStringBuilder.ApplicationName = DBH._sConnectionApplicationName;

            _sConnectionName = "Object created at " + DateTime.Now.ToString();
            _sUserDefinedConnectionString = myConnectionStringBuilder.ToString();

            if (bolImmediateInit)
            {
                this.InitConnection();
            }
        }
        public DBH(string sConnectionName, string sConnectionString)
            : this(sConnectionName, new SqlConnectionStringBuilder(sConnectionString), false)
        {
        }
        public DBH(string sConnectionName, string sConnectionString, bool bolImmediateInit)
            : this(sConnectionName, new SqlConnectionStringBuilder(sConnectionString), bolImmediateInit)
        {
        }
        public DBH(SqlConnectionStringBuilder sqlcsb)
            : this(sqlcsb, false)
        {
        }
        public DBH(SqlConnectionStringBuilder sqlcsb, bool bolImmediateInit)
            : this("Object created at " + DateTime.Now.ToString(), sqlcsb, bolImmediateInit)
        {
        }
        /// <summary>
        /// The caller's builder is modified, with its ApplicationName overwritten, and then copied
        /// to a string. Later edits to the builder do not affect this instance.
        /// </summary>
        public DBH(string sConnectionName, SqlConnectionStringBuilder sqlcsb, bool bolImmediateInit)
        {
            //... setting mandatory options ...
            sqlcsb.ApplicationName = DBH._sConnectionApplicationName;

            _sConnectionName = sConnectionName;
            _sUserDefinedConnectionString = sqlcsb.ToString();

            if (bolImmediateInit)
            {
                this.InitConnection();
            }
        }
        /// <summary>
        /// The finalizer path only closes the connection, the same as Dispose.
        /// </summary>
        ~DBH()
        {
            this.Dispose(false);
        }
        #endregion //... constructors and destructor ...

        #region... properties ...
        /// <summary>
        /// OverwrittenSettingFilePath property.
        /// Gets or sets overwritten setting file path. If not set then use default setting
        /// </summary>
        public static string OverwrittenSettingFilePath
        {
            get
            {
                return DBLibSettings.OverwrittenSettingFilePath;
            }
            set
            {
                DBLibSettings.OverwrittenSettingFilePath = value;
                // Reloading re-reads the file at the new path and clears the cached connection
                // string.
                DBH.ReloadDBHSetting();
            }
        }

        /// <summary>
        /// EstimatedOpenConnection property.
        /// Gets estimated open connection number created by all instance of
        /// this DBH during object instantiation
        /// </summary>
        public static long EstimatedOpenConnection
        {
            get
            {
                return DBH._iConnectionCtr;
            }
        }

        /// <summary>
        /// OverwrittenSettingDBName property.
        /// Gets or sets the database name that replaces the initial catalog of the setting connection string.
        /// Note: the cached setting connection string is invalidated once this value is set
        /// </summary>
        public static string OverwrittenSettingDBName
        {
            get
            {
                return DBH._sOverwrittenSettingDBName;
            }
            set
            {
                DBH._sOverwrittenSettingDBName = value;
                // String.Empty is used rather than null. GetSettingConnectionString treats both as
                // not cached.
                DBH._sSettingConnectionString = String.Empty; //... invalid current setting as new setting is applied
            }
        }

        /// <summary>
        /// ConnectionApplicationName property.
        /// Gets or sets connection application name used for any connection created in this application session
        /// </summary>
        public static string ConnectionApplicationName
        {
            get
            {
                return DBH._sConnectionApplicationName;
            }
            set
            {
                // The cached setting string is not cleared here because InitConnection sets the
                // application name again on every connection it builds.
                DBH._sConnectionApplicationName = value;
            }
        }

        /// <summary>
        /// InitialCatalogNoOverwrite property.
        /// Gets InitialCatalog of setting file that is not overwriteen
        /// </summary>
        public static string InitialCatalogNoOverwrite
        {
            get
            {
                // This is the catalog from the setting file, or the built-in default when the
                // file's connection string names none. OverwrittenSettingDBName is not applied.
                return DBLibSettings.Default.InitialCatalog;
            }
        }

        /// <summary>
        /// Host property.
        /// Gets Host/DataSource in which current connection is connected.
        /// </summary>
        public string Host
        {
            get
            {
                return _sHost;
            }
        }

        /// <summary>
        /// Database property.
        /// Gets Database/InitialCatalog in which current connection is connected.
        /// </summary>
        public string Database
        {
            get
            {
                return _sDatabase;
            }
        }

        /// <summary>
        /// User property.
        /// Gets User by while current connection is established.
        /// </summary>
        public string User
        {
            get
            {
                return _sUser;
            }
        }

        /// <summary>
        /// IntrigatedSecurity property.
        /// Gets trus if current connection is established from intirgated security
        /// </summary>
        public bool IntrigatedSecurity
        {
            get
            {
                return _bolWinAuth;
            }
        }

        /// <summary>
        /// PasswordPresent property.
        /// Gets True if Password is used to establish current connection
        /// </summary>
        public bool PasswordPresent
        {
            get
            {
                return _bolPassPresent;
            }
        }
        #endregion //... properties ...

        #region... public/private needed methods ...
        /// <summary>
        /// disposing is not used. Both Dispose and the finalizer only close the connection.
        /// </summary>
        private void Dispose(bool disposing)
        {
            this.CloseConnection();
        }

        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Throwing variant used by the constructors. The null check also covers the case where no
        /// exception was recorded.
        /// </summary>
        private void InitConnection()
        {
            Exception errInitConnection = null;
            InitConnection(ref errInitConnection);
            if (errInitConnection != null)
            {
                throw errInitConnection;
            }
            if (_conObj == null)
            {
                throw new DBLibWarning("Failed to initialize connection");
            }
        }
        private void InitConnection(ref Exception errObj)
        {
            // A user-defined connection string wins. Otherwise the setting string is fetched,
            // which is empty when the setting could not be read; Open then throws and lands in the
            // catch below.
            string sValue = String.IsNullOrEmpty(_sUserDefinedConnectionString) ?
                            DBH.GetSettingConnectionString() : _sUserDefinedConnectionString;
            try
            {
                SqlConnectionStringBuilder myConnectionStringBuilder = new SqlConnectionStringBuilder(sValue);

                //... setting mandatory options ...
                myConnectionStringBuilder.ApplicationName = DBH._sConnectionApplicationName;

                // These fields are filled before Open, so after a failed open they still describe
                // the target that was tried.
                _sHost = myConnectionStringBuilder.DataSource;
                if (_sHost == ".") //... just to display Localhost will be better instead of .
                {
                    _sHost = "Localhost";
                }
                _sDatabase = myConnectionStringBuilder.InitialCatalog;
                _bolWinAuth = myConnectionStringBuilder.IntegratedSecurity;
                if (_bolWinAuth)
                {
                    _sUser = null;
                    _bolPassPresent = false;
                }
                else
                {
                    _sUser = myConnectionStringBuilder.UserID;
                    // The builder returns an empty Password when none is given, so this is false
                    // rather than an error.
                    _bolPassPresent = myConnectionStringBuilder.Password.Length > 0;
                }

                // Re-initializing replaces the current connection. The counter is lowered only if
                // Close succeeds.
                if (_conObj != null)
                {
                    try
                    {
                        _conObj.Close();
                        _iConnectionCtr--;
                    }
                    catch
                    {
                        //... ignoring any error here because to create new connection we are closing one
                    }
                }

                _conObj = new SqlConnection(myConnectionStringBuilder.ConnectionString);
                _conObj.Open();
                // Counted only after Open succeeds, so a failed open leaves the counter unchanged.
                _iConnectionCtr++;
            }
            catch (SqlException errSQL)
            {
                // SQL errors are converted to DBLib exceptions. A null _conObj tells callers the
                // init failed.
                errObj = GetDBLibSQLException(errSQL);
                _conObj = null;
            }
            catch (Exception errOthers)
            {
                errObj = errOthers;
                _conObj = null;
            }
        }
        #pragma warning disable 1591
        public override string ToString()
        {
            return _sConnectionName;
        }
        #pragma warning restore 1591

        /// <summary> 
        /// Method. returns connection object
        /// </summary>
        /// <param name="errObj"></param>
        /// <returns></returns>
        public SqlConnection GetConnection(ref Exception errObj)
        {
            // On failure this returns null with errObj set. On success errObj is left untouched.
            if (_conObj == null)
            {
                InitConnection(ref errObj);

                return _conObj;
            }
            else
            {
                try
                {
                    // The Connecting, Executing and Fetching states fall through, and the existing
                    // object is returned as is.
                    if (_conObj.State == ConnectionState.Open)
                    {
                        return _conObj;
                    }
                    else if (_conObj.State == ConnectionState.Broken)
                    {
                        // A Broken connection was counted as open, so the counter is lowered
                        // before the reopen and raised again after it.
                        _iConnectionCtr--;
                        _conObj.Close();
                        _conObj.Open();
                        _iConnectionCtr++;
                    }
                    else if (_conObj.State == ConnectionState.Closed)
                    {
                        _conObj.Open();
                        _iConnectionCtr++;
                    }
                }
                catch (Exception errOthers)
                {
                    errObj = errOthers;
                    // Dropping the object makes the next call build a new connection through
                    // InitConnection.
                    _conObj = null;
                }
            }
            return _conObj;
        }
        /// <summary>
        /// Creates and returns an initialize connection when not errorObject requested
        /// </summary>
        /// <returns>action desired to execute</returns>
        public SqlConnection GetConnection()
        {
            // The error is discarded. Callers of this overload only see a null connection.
            Exception errObj = null;

            return GetConnection(ref errObj);
        }
        /// <summary>
        /// Closes the connection of this class
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                // Calling this again after the connection is gone does nothing. A failed Close
                // still clears the field, so GetConnection builds a new connection.
                if (_conObj != null)
                {
                    _conObj.Close();
                    _iConnectionCtr--;
                    _conObj = null;
                }
            }
            catch
            {
                //... there is no way to handle close method exception
                //... set it to null;
                _conObj = null;
            }
        }

        /// <summary>
        /// IsTupleExist query which return true if tuple exist
        /// </summary>
        /// <returns>whether the given tuple desired to exist</returns>
        /// <exception cref="DBLibWarning">If SqlCommandis null or does not have command in it</exception>
        public bool IsTupleExist(SqlCommand sqlCmd)
        {
            // The reader is closed in the finally block because, without MARS, a connection can
            // hold only one open reader, and this connection is reused by later calls.
            SqlDataReader sDR = null;
            Exception errObj = null;

            try
            {
                //... checking connection ...
                SqlConnection sqlcon = GetConnection(ref errObj);
                if (sqlcon == null)
                {
                    throw errObj;
                }

                //... checking sql commands
                if (sqlCmd == null || sqlCmd.CommandText.Length == 0)
                {
                    throw new DBLibWarning("SQL Command is not initialized!");
                }

                // Any connection already on the command is replaced by this instance's connection.
                sqlCmd.Connection = sqlcon;

                sDR = sqlCmd.ExecuteReader();

                // True when at least one row came back, even if its values are NULL. The rows
                // themselves are not read.
                return sDR.HasRows;
            }
            finally
            {
                if (sDR != null)
                {
                    try
                    {
                        sDR.Close();
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        ///  IsTupleExist query which return true if tuple exist
        /// </summary>
        /// <param name="sSQL"></param>
        /// <returns></returns>
        public bool IsTupleExist(string sSQL)
        {
            // The text is sent as is, with no parameters.
            return IsTupleExist(new SqlCommand(sSQL));
        }

        /// <summary>
        /// Enum for DatabaseObjectType
        /// </summary>
        public enum DatabaseObjectType
        {
            /// <summary>
            /// AF = Aggregate function (CLR)
            /// </summary>
            AF,

            /// <summary>
            /// C = CHECK constraint
            /// </summary>
            C,

            /// <summary>
            /// D = DEFAULT (constraint or stand-alone)
            /// </summary>
            D,

            /// <summary>
            /// F = FOREIGN_KEY_CONSTRAINT
            /// </summary>
            F,

            /// <summary>
            /// FN = SQL scalar function
            /// </summary>
            FN,

            /// <summary>
            /// FS = Assembly (CLR) scalar function
            /// </summary>
            FS,

            /// <summary>
            /// FT = Assembly (CLR) table-valued function
            /// </summary>
            FT,

            /// <summary>
            /// IF = SQL inline table-valued function
            /// </summary>
            IF,

            /// <summary>
            /// IT = Internal table
            /// </summary>
            IT,

            /// <summary>
            /// P = SQL Stored Procedure
            /// </summary>
            P,

            /// <summary>
            /// PC = Assembly (CLR) stored-procedure
            /// </summary>
            PC,

            /// <summary>
            /// PG = Plan guide
            /// </summary>
            PG,

            /// <summary>
            /// PK = PRIMARY_KEY_CONSTRAINT
            /// </summary>
            PK,

            /// <summary>
            /// R = Rule (old-style, stand-alone)
            /// </summary>
            R,

            /// <summary>
            /// RF = Replication-filter-procedure
            /// </summary>
            RF,

            /// <summary>
            /// S = System base table
            /// </summary>
            S,

            /// <summary>
            /// SN = Synonym
            /// </summary>
            SN,

            /// <summary>
            /// SQ = Service queue
            /// </summary>
            SQ,

            /// <summary>
            /// TA = LR trigger (CLR)
            /// </summary>
            TA,

            /// <summary>
            /// TF = SQL table-valued-function
            /// </summary>
            TF,

            /// <summary>
            /// TR = SQL DR trigger
            /// </summary>
            TR,

            /// <summary>
            /// U = User table
            /// </summary>
            U,

            /// <summary>
            /// UQ = UNIQUE_CONSTRAINT
            /// </summary>
            UQ,

            /// <summary>
            /// V = View
            /// </summary>
            V,

            /// <summary>
            /// X = Extended stored-procedure
            /// </summary>
            X
        }

        /// <summary>
        /// Method. return whether the given database object exist
        /// </summary>
        /// <param name="sObjectName">The object name</param>
        /// <param name="objectType">The object type</param>
        /// <returns>whether the given object exist</returns>
        /// <remarks>
        /// #temp = Temporary table
        /// ##glbtemp = Global temporary table
        /// </remarks>
        public bool IsDatabaseObjectExist(string sObjectName, DatabaseObjectType objectType)
        {
            Exception errObj = null;

            // SQL errors from the query itself are thrown as a raw SqlException. There is no
            // bolThrowError switch here.
            SqlConnection conn = this.GetConnection(ref errObj);
            if (conn == null)
            {
                throw errObj;
            }

            SqlCommand sqlCmd = new SqlCommand("SELECT OBJECT_ID(@ObjectName, @ObjectType)", conn);
            // A null name is sent as an empty string. OBJECT_ID returns NULL for it, so the method
            // returns false.
            sqlCmd.Parameters.AddWithValue("@ObjectName", (object)sObjectName ?? String.Empty);
            // The enum member name is passed as the type code, so each member name must equal a
            // SQL Server object type code.
            sqlCmd.Parameters.AddWithValue("@ObjectType", objectType.ToString());
            // OBJECT_ID yields NULL, read back as DBNull.Value, when the object is missing or not
            // visible to the current user.
            return sqlCmd.ExecuteScalar() != DBNull.Value;
        }

        /// <summary>
        /// ExecuteTransaction
        /// </summary>
        /// <param name="sqlCmds"></param>
        /// <param name="bolThrowError"></param>
        /// <returns></returns>
        public bool ExecuteNonQueriesInTransaction(SqlCommand[] sqlCmds, bool bolThrowError)
        {
            // All commands run on this instance's connection in one local transaction. Either all
            // of them commit, or the SQL error path rolls them back.
            SqlTransaction sqlTran = null;
            Exception errConnectionInit = null;
            SqlConnection conn = this.GetConnection(ref errConnectionInit);

            if (conn == null)
            {
                if (bolThrowError)
                {
                    throw errConnectionInit;
                }
                return false;
            }

            try
            {
                // Every command is checked before the transaction starts, so an invalid entry
                // stops the call before anything runs. A null array also ends up in the general
                // catch.
                for (int i = 0; i < sqlCmds.Length; i++)
                {
                    if (sqlCmds[i] == null || sqlCmds[i].CommandText.Length == 0)
                    {
                        throw new DBLibWarning("SQL Command number " + i.ToString() + " is not initialized!");
                    }
                }

                //... Start a local transaction
                sqlTran = conn.BeginTransaction();

                // Each command must carry the transaction. SqlClient rejects commands on a
                // connection with a pending local transaction unless they are enlisted in it.
                for (int i = 0; i < sqlCmds.Length; i++)
                {
                    sqlCmds[i].Connection = conn;
                    sqlCmds[i].Transaction = sqlTran;
                    sqlCmds[i].ExecuteNonQuery();
                }

                //... Attempt to commit the transaction.
                sqlTran.Commit();

                return true;
            }
            #region...SqlException...
            catch (SqlException errSQL)
            {
                try
                {
                    // Rollback errors are ignored so that the original SQL error is what gets
                    // reported. If BeginTransaction itself failed, sqlTran is null, and that also
                    // lands in the empty catch.
                    sqlTran.Rollback();
                }
                catch { }

                if (bolThrowError)
                {
                    throw GetDBLibSQLException(errSQL);
                }
                else
                {
                    return false;
                }
            }
            #endregion //...SqlException...
            #region...Exception...
            catch
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch { }

                // Other exceptions, including the DBLibWarning for an invalid command, are
                // rethrown unchanged or turned into false.
                if (bolThrowError)
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
            #endregion //...Exception...
        }
        /// <summary>
        /// executes non query with given sql command on given connection string
        /// </summary>
        /// <returns>whether excution successful</returns>
        public bool ExecuteNonQuery(SqlCommand sqlCmd, bool bolThrowError)
        {
            try
            {
                Exception errNonQuery = null;
                SqlConnection conn = GetConnection(ref errNonQuery);

                if (conn == null)
                {
                    if (bolThrowError)
                    {
                        // This is thrown inside the try. An already converted DBLib exception is
                        // not a SqlException, so the general catch rethrows it as is.
                        throw errNonQuery;
                    }
                    return false;
                }

                // As in IsTupleExist, the connection is opened before the command is checked.
                if (sqlCmd == null || sqlCmd.CommandText.Length == 0)
                {
                    if (bolThrowError)
                    {
                        throw new DBLibWarning("SQL Command is not initialized!");
                    }
                    return false;
                }

                sqlCmd.Connection = conn;

                sqlCmd.ExecuteNonQuery();

                return true;
            }
            #region...SqlException...
            catch (SqlException errSQL)
            {
                if (bolThrowError)
                {
                    throw GetDBLibSQLException(errSQL);
                }
                else
                {
                    return false;
                }
            }
            #endregion //...SqlException...

            #region...Exception...
            catch
            {
                if (bolThrowError)
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
            #endregion //...Exception...
        }
        /// <summary>
        /// executes non query with given sql string on given connection string
        /// </summary>
        /// <returns>whether excution successful</returns>
        public bool ExecuteNonQuery(string sSQL, bool bolThrowError)
        {
            try
            {
                Exception errNonQuery = null;
                SqlConnection conn = GetConnection(ref errNonQuery);

                if (conn == null)
                {
                    if (bolThrowError)
                    {
                        throw errNonQuery;
                    }
                    return false;
                }

                // A null or empty sSQL is not checked here. SqlCommand throws on execute, and the
                // general catch handles it.
                SqlCommand sqlCmd = new SqlCommand(sSQL, conn);
                sqlCmd.ExecuteNonQuery();

                return true;
            }
            #region...SqlException...
            catch (SqlException errSQL)
            {
                if (bolThrowError)
                {
                    throw GetDBLibSQLException(errSQL);
                }
                else
                {
                    return false;
                }
            }
            #endregion //...SqlException...

            #region...Exception...
            catch
            {
                if (bolThrowError)
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
            #endregion //...Exception...
        }
        /// <summary>
        /// return initized data table object - in case of error throw exception
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public DataTable GetInitedDataTableObject(SqlCommand sqlCmd, bool bolThrowError)
        {
            // This overload always attaches this instance's connection to the command.
            return GetInitedDataTableObject(sqlCmd, true, bolThrowError);
        }
        /// <summary>
        /// return initized data table object - in case of error throw exception
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public DataTable GetInitedDataTableObject(SqlCommand sqlCmd, bool bolSetConnectionToCmd, bool bolThrowError)
        {
            //... validating sqlCmd
            if (sqlCmd == null || sqlCmd.CommandText.Length == 0)
            {
                if (bolThrowError)
                {
                    throw new DBLibWarning("SQL Command is not initialized!");
                }
                else
                {
                    return null;
                }
            }

            //... SqlData Adopter Fill uses an internal Open Close method which is very light weight
            //... least used/released in .NET connection pool.
            //... Connection can be manually setted into SqlCommand Object
            //...     If already a connection pool is there and connection object is a executable one
            if (bolSetConnectionToCmd)
            {
                // When bolSetConnectionToCmd is false, the command must already carry a
                // connection. Fill opens a closed connection and closes it again, and leaves an
                // already open one open.
                Exception errConnectionInit = null;
                SqlConnection conn = GetConnection(ref errConnectionInit);
                if (conn == null)
                {
                    if (bolThrowError)
                    {
                        throw errConnectionInit;
                    }
                    return null;
                }

                sqlCmd.Connection = conn;
            }

            try
            {
                DataTable dt = new DataTable();

                SqlDataAdapter sqlDA = new SqlDataAdapter(sqlCmd);
                sqlDA.Fill(dt);

                return dt;
            }
            #region...SqlException...
            catch (SqlException errSQL)
            {
                // When bolThrowError is false, this returns null, never a partly filled table.
                if (bolThrowError)
                {
                    throw GetDBLibSQLException(errSQL);
                }
                else
                {
                    return null;
                }
            }
            #endregion //...SqlException...

            #region...Exception...
            catch
            {
                if (bolThrowError)
                {
                    throw;
                }
                else
                {
                    return null;
                }
            }
            #endregion //...Exception...
        }
        /// <summary>
        /// return initized data table object - in case of error throw exception
        /// </summary>
        /// <param name="sSQL"></param>
        /// <returns></returns>
        public DataTable GetInitedDataTableObject(string sSQL)
        {
            // With bolThrowError false, every failure yields null instead of an exception.
            return GetInitedDataTableObject(sSQL, false);
        }
        /// <summary>
        /// return initized data table object - in case of error throw exception
        /// </summary>
        /// <param name="sSQL"></param>
        /// <returns></returns>
        public DataTable GetInitedDataTableObject(string sSQL, bool bolThrowError)
        {
            DataTable dt = null;

            Exception errConnectionInit = null;
            SqlConnection conn = GetConnection(ref errConnectionInit);
            if (conn == null)
            {
                if (bolThrowError)
                {
                    throw errConnectionInit;
                }
                return null;
            }

            // Created outside the try. A null sSQL only fails in Fill, where the general catch
            // handles it.
            SqlCommand sqlCmd = new SqlCommand(sSQL, conn);

            try
            {
                dt = new DataTable();

                //... SqlData Adopter Fill uses an internal Open Close method which is very light weight least used/released in .NET connection pool.
                SqlDataAdapter sqlDA = new SqlDataAdapter(sqlCmd);
                sqlDA.Fill(dt);

                return dt;
            }
            #region...SqlException...
            catch (SqlException errSQL)
            {
                if (bolThrowError)
                {
                    throw GetDBLibSQLException(errSQL);
                }
                else
                {
                    return null;
                }
            }
            #endregion //...SqlException...

            #region...Exception...
            catch
            {
                if (bolThrowError)
                {
                    throw;
                }
                else
                {
                    return null;
                }
            }
            #endregion //...Exception...
        }

        /// <summary>
        /// ExecuteScalar
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public bool ExecuteScalar(SqlCommand sqlCmd, bool bolThrowError, out object objIdentityValue)
        {
            SqlTransaction sqlTran = null;
            // The connection error is discarded here and replaced by a generic DBLibWarning.
            SqlConnection conn = GetConnection();
            objIdentityValue = null;

            if (conn == null)
            {
                if (bolThrowError)
                {
                    throw new DBLibWarning("Connection is not initialized");
                }
                return false;
            }

            if (sqlCmd == null || sqlCmd.CommandText.Length == 0)
            {
                if (bolThrowError)
                {
                    throw new DBLibWarning("SQL Command is not initialized!");
                }
                return false;
            }

            // The suffix is added to the caller's command permanently, so running the same command
            // twice appends it twice. ExecuteScalar returns the first column of the first row of
            // the first result set, so the identity comes back only when the original text returns
            // no result set of its own. SCOPE_IDENTITY gives DBNull.Value when no identity value
            // was generated in this scope.
            sqlCmd.CommandText += ";SELECT SCOPE_IDENTITY();";

            try
            {
                conn.CreateCommand();
                // The statement and the identity select run in one transaction, which is committed
                // before returning.
                sqlTran = conn.BeginTransaction();

                sqlCmd.Connection = conn;
                sqlCmd.Transaction = sqlTran;
                objIdentityValue = sqlCmd.ExecuteScalar();

                sqlTran.Commit();
                // Cleared after Commit so that the catch blocks never try to roll back a committed
                // transaction.
                sqlTran = null;

                return true;
            }
            #region...SqlException...
            catch (SqlException errSQL)
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch { }

                if (bolThrowError)
                {
                    throw GetDBLibSQLException(errSQL);
                }
                else
                {
                    return false;
                }
            }
            #endregion //...SqlException...
            #region...Exception...
            catch
            {
                try
                {
                    if (sqlTran != null)
                    {
                        sqlTran.Rollback();
                    }
                }
                catch { }

                if (bolThrowError)
                {
                    throw;
                }
                else
                {
                    return false;
                }
            }
            #endregion //...Exception...
        }
        /// <summary>
        /// Executes the query, and returns the first column of the first row in the result set returned by the query.
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public object ExecuteScalarObject(SqlCommand sqlCmd)
        {
            // No validation or error translation happens here. A null command throws
            // NullReferenceException, and SQL errors surface as a raw SqlException.
            SqlConnection conn = GetConnection();
            if (conn == null)
            {
                throw new DBLibWarning("Connection is not initialized");
            }

            sqlCmd.Connection = conn;

            return sqlCmd.ExecuteScalar();
        }
        /// <summary>
        /// Executes the query, and returns the first column of the first row in the result set returned by the query.
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public string ExecuteScalarString(SqlCommand sqlCmd)
        {
            // When there is no row, the result is null and ToString throws NullReferenceException.
            // A DBNull result yields an empty string.
            return this.ExecuteScalarObject(sqlCmd).ToString();
        }
        /// <summary>
        /// Executes the query, and returns the first column of the first row in the result set returned by the query.
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public int ExecuteScalarInt(SqlCommand sqlCmd)
        {
            // No row gives 0. Other values go through text, so DBNull (""), "12.5", or a value
            // beyond Int32 such as 3000000000 all give 0 because TryParse fails.
            object objScalarValue = this.ExecuteScalarObject(sqlCmd);
            if (objScalarValue == null)
            {
                return 0;
            }
            else
            {
                int iInt = 0;
                Int32.TryParse(objScalarValue.ToString(), out iInt);
                return iInt;
            }
        }
        /// <summary>
        /// Executes the query, and returns the first column of the first row in the result set returned by the query.
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public long ExecuteScalarLong(SqlCommand sqlCmd)
        {
            // Same rules with the Int64 range. DBNull and fractional text give 0.
            object objScalarValue = this.ExecuteScalarObject(sqlCmd);
            if (objScalarValue == null)
            {
                return 0;
            }
            else
            {
                long lLong = 0;
                Int64.TryParse(objScalarValue.ToString(), out lLong);
                return lLong;
            }
        }
        /// <summary>
        /// Executes the query, and returns the first column of the first row in the result set returned by the query.
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public double ExecuteScalarDouble(SqlCommand sqlCmd)
        {
            // ToString and TryParse both use the current culture, so the decimal separator
            // round-trips. DBNull gives 0.
            object objScalarValue = this.ExecuteScalarObject(sqlCmd);
            if (objScalarValue == null)
            {
                return 0;
            }
            else
            {
                double dDouble = 0;
                double.TryParse(objScalarValue.ToString(), out dDouble);
                return dDouble;
            }
        }
        /// <summary>
        /// Executes the query, and returns the first column of the first row in the result set returned by the query.
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public DateTime ExecuteScalarDateTime(SqlCommand sqlCmd)
        {
            // No row gives null, which Convert turns into DateTime.MinValue. A DBNull result
            // throws InvalidCastException.
            return Convert.ToDateTime(this.ExecuteScalarObject(sqlCmd));
        }

        /// <summary>
        /// Method. Get converted DBLibSQLException
        /// </summary>
        /// <param name="sqlException"></param>
        /// <returns></returns>
        public static Exception GetDBLibSQLException(SqlException sqlException)
        {
            // SQL Server error numbers: 4060 cannot open database, 18456 login failed, 547
            // constraint conflict, 2627 and 2601 duplicate key. The original SqlException is kept
            // as InnerException.
            int iErrNum = sqlException.Number;
            Exception errReplacedSQL;

            switch (iErrNum)
            {
                case 4060:
                    errReplacedSQL = new DBLibInvalidDatabase("Invalid Database", sqlException);
                    break;
                case 18456:
                    errReplacedSQL = new DBLibLoginFailed("Database login failed!\r\n\r\nPlease retry the operation after verifying the database and its server access", sqlException);
                    break;
                case 547:
                    errReplacedSQL = new DBLibForeignKeyViolation("The operation cannot be completed due to reference violation!\r\n" +
                                                                  "Please check whether the object is already tagged with other object", sqlException);
                    break;
                case 2627: //...UQ_ violation
                case 2601: //... index with unique constraint
                    errReplacedSQL = new DBLibPrimaryIndexUniqueIndexViolation("The operation cannot be completed due to duplicate value!\r\n" +
                                                                               "Please check whether similar record exist", sqlException);
                    break;
                default:
                    // Only the first sentence is kept. For example, "Timeout expired.  The timeout
                    // period elapsed..." becomes "Timeout expired". A message with no dot, or one
                    // starting with a dot, is kept whole.
                    string sShortenError = sqlException.Message.Trim();
                    int iDot = sShortenError.IndexOf('.');
                    if (iDot > 0)
                    {
                        sShortenError = sShortenError.Substring(0, iDot);
                    }
                    errReplacedSQL = new DBLibSqlException("The operation cannot be completed due to database error\r\n" + sShortenError, sqlException);
                    break;
            }

            return errReplacedSQL;
        }
        #endregion //... public methods ...

        #region... static methods ...
        /// <summary>
        /// Method. Reload DBHSetting
        /// </summary>
        public static void ReloadDBHSetting()
        {
            // Reload first, then clear the cache, so the next GetSettingConnectionString builds
            // from the new values.
            DBLibSettings.Default.ReloadSetting();
            DBH._sSettingConnectionString = String.Empty; //... invalid current setting as new setting is applied
        }
        /// <summary>
        /// Method. Get setting connection string from XML setting
        /// </summary>
        /// <returns></returns>
        public static string GetSettingConnectionString()
        {
            try
            {
                // An empty cache counts as unset, so after a failed build every call tries again.
                if (!String.IsNullOrEmpty(_sSettingConnectionString))
                {
                    return _sSettingConnectionString;
                }

                string sConnectionString = DBLibSettings.Default.ConnectionString;
                // Thrown only to reach the catch below, which returns an empty string.
                if (sConnectionString.Length == 0)
                {
                    throw new Exception("Empty connection string read from setting file");
                }

                SqlConnectionStringBuilder sqlcsb = new SqlConnectionStringBuilder(sConnectionString);

                //... setting mandatory options ...
                sqlcsb.ApplicationName = DBH._sConnectionApplicationName;

                // The stored password is decrypted only for SQL authentication and only when the
                // setting file marks it as encrypted. The cached string then holds the decrypted
                // password.
                if (!sqlcsb.IntegratedSecurity)
                {
                    if (DBLibSettings.Default.EncryptedPassword)
                    {
                        string sPassword = sqlcsb.Password;
                        sPassword = REncDec2011.DecryptStringAES(sPassword, "<encryption-key>");
                        sqlcsb.Password = sPassword;
                    }
                }

                // Applied after the password step. A null or empty override keeps the catalog from
                // the file.
                if (!String.IsNullOrEmpty(_sOverwrittenSettingDBName))
                {
                    sqlcsb.InitialCatalog = _sOverwrittenSettingDBName;
                }

                _sSettingConnectionString = sqlcsb.ConnectionString;

                return _sSettingConnectionString;
            }
            catch
            {
                // Every failure, including a failed decrypt or a malformed string, yields "" and
                // leaves nothing cached.
                _sSettingConnectionString = "";
                return _sSettingConnectionString;
            }
        }
        /// <summary>
        /// Method. Get setting SqlConnectionStringBuilder using conennection string from XML setting. If anything is not valid then
        /// an empty SqlConnectionStringBuilder is returned
        /// </summary>
        /// <returns></returns>
        public static SqlConnectionStringBuilder GetSettingConStringBuilder()
        {
            // An empty setting string gives an empty builder rather than an exception.
            return new SqlConnectionStringBuilder(GetSettingConnectionString());
        }
        /// <summary>
        /// Method. Save setting connection string and encryption option into setting XML file
        /// </summary>
        /// <returns></returns>
        public static void SaveConnectionSettingString(string sConnectionString, bool bolEncryptedPassword)
        {
            // The string is stored as given, and nothing is encrypted here. The cached setting
            // string keeps its old value until ReloadDBHSetting or OverwrittenSettingDBName clears
            // it.
            DBLibSettings.Default.EncryptedPassword = bolEncryptedPassword;
            DBLibSettings.Default.ConnectionString = sConnectionString;
            DBLibSettings.Default.SaveSetting();
        }
        /// <summary>
        /// Method. Get User Friendly DB column name; Insert space before valid new word
        /// </summary>
        /// <param name="sDBColName">Database column name</param>
        /// <returns>User friendly db column name</returns>
        public static string GetUserFriendlyDBColName(string sDBColName)
        {
            // Null or empty input is returned as is.
            if (String.IsNullOrEmpty(sDBColName))
            {
                return sDBColName;
            }

            // Underscores become spaces, so "Order_Date" becomes "Order Date".
            String sTempDBColName = sDBColName.Replace('_', ' ').Trim();

            //... Short name (may be 1 length name character) does not have any problem ...
            if (sTempDBColName.Length < 2)
            {
                // A name shorter than two characters after trimming is returned unchanged,
                // underscores included.
                return sDBColName;
            }
            //... A name without a capital has no lowercase prefix to drop, so it is kept whole
            if (sTempDBColName.ToLower() == sTempDBColName)
            {
                return sTempDBColName;
            }
            // j1 and j2 are the last indexes of a capital and of a digit. j2 starts at -2 so that
            // the run test j2 == i - 1 fails at i = 0. j1 starting at -1 passes that test, which
            // only means no space is added, and nothing precedes index 0 anyway.
            int j1 = -1;
            int j2 = -2;
            char[] cDBColName = sTempDBColName.ToCharArray();
            sTempDBColName = "";
            int i = 0;

            // The loop stops before the last character because the capital test looks at
            // cDBColName[i + 1]. The last character is handled after the loop.
            for (; i < cDBColName.Length - 1; i++)
            {
                if (char.IsUpper(cDBColName[i]))
                {
                    // A capital that follows a capital and precedes another one stays joined.
                    // "XMLFile" becomes "XML File", because the F, followed by lowercase, starts a
                    // new word.
                    if (j1 == i - 1 && char.IsUpper(cDBColName[i + 1]))//... if previous char is also upper and next char is also upper 
                    {
                        //... no space
                        sTempDBColName += cDBColName[i];
                    }
                    else
                    {
                        // No space is added at the start of the name or after an existing space.
                        if (i > 0 && cDBColName[i - 1] != ' ')
                        {
                            sTempDBColName += " ";
                        }
                        sTempDBColName += cDBColName[i];
                    }
                    j1 = i;
                }
                else if (char.IsDigit(cDBColName[i]))
                {
                    if (j2 == i - 1)//... if previous char is also digit  
                    {
                        //... no space
                        sTempDBColName += cDBColName[i];
                    }
                    else
                    {
                        if (i > 0 && cDBColName[i - 1] != ' ')
                        {
                            sTempDBColName += " ";
                        }
                        sTempDBColName += cDBColName[i];
                    }
                    j2 = i;
                }
                else if (j1 >= 0)
                {
                    // Lowercase letters, spaces and other characters are copied only once a
                    // capital has been seen.
                    sTempDBColName += cDBColName[i];
                }
            }

            // Here i is the last index. A final capital joins a preceding capital without the
            // look-ahead, so "CustomerID" becomes "Customer ID".
            if (char.IsUpper(cDBColName[i]))
            {
                if (j1 == i - 1)//... if previous char is also upper  
                {
                    //... no space
                    sTempDBColName += cDBColName[i];
                }
                else
                {
                    if (i > 0 && cDBColName[i - 1] != ' ')
                    {
                        sTempDBColName += " ";
                    }
                    sTempDBColName += cDBColName[i];
                }
            }
            else if (char.IsDigit(cDBColName[i]))
            {
                if (j2 == i - 1)//... if previous char is also digit  
                {
                    //... no space
                    sTempDBColName += cDBColName[i];
                }
                else
                {
                    if (i > 0 && cDBColName[i - 1] != ' ')
                    {
                        sTempDBColName += " ";
                    }
                    sTempDBColName += cDBColName[i];
                }
            }
            else if (j1 >= 0)
            {
                sTempDBColName += cDBColName[i];
            }

            // Trim removes spaces left by leading or trailing underscores.
            return sTempDBColName.Trim();
        }

        /// <summary>
        /// In case of unique index violation extract table name and column name. return both of them in pascal case with space
        /// </summary>
        /// <param name="sErrorMessage"></param>
        /// <returns>if table name and/or column name not availalbe then it return empty string</returns>
        public static string GetUniqueKeyViolationUserFriendlyTableWtihColumnName(string sErrorMessage)
        {
            //...Fetch Table name
            int i = sErrorMessage.IndexOf("'UK_");
            // Only constraint names quoted as 'UK_...' are recognised. Any other message gives an
            // empty string.
            if (i < 0)
            {
                return "";
            }
            // The search starts after the opening quote at i, so it finds the closing one.
            int i1 = sErrorMessage.IndexOf("'", i + 1);
            if (i1 < 0)
            {
                return "";
            }

            // This skips the quote and "UK_". For example, "'UK_CustomerName'" yields
            // "CustomerName", shown as "Customer Name".
            i += 4;
            return GetUserFriendlyDBColName(sErrorMessage.Substring(i, i1 - i));
        }
        /// <summary>
        /// In case of foreign key violation extract table names which are effected by this reference violation and
        /// return other table names with table concatenation and space at appropiate places with user friendly table names
        /// </summary>
        /// <param name="sSQLRefErrMsg"></param>
        /// <returns></returns>
        public static string GetReferenceViolationUserFriendlyTableNames(string sSQLRefErrMsg, string sIgnoreTable1, string sIgnoreTable2)
        {
            string sDisplayTableName = "";

            //... Fetch Table name
            int i = sSQLRefErrMsg.IndexOf("FK_");
            // The name is expected as FK_... ending in a double quote. Without both, an empty
            // string is returned.
            if (i >= 0)
            {
                int i1 = sSQLRefErrMsg.IndexOf('"', i + 1);
                if (i1 > i)
                {
                    string sFKNameTableName = "";
                    try
                    {
                        int iLen = sSQLRefErrMsg.Length;
                        int iStart = i;
                        // The closing quote is excluded. Since i1 > i, iStart <= iEnd always holds
                        // here.
                        int iEnd = i1 - 1;
                        if ((iStart >= 0) && (iStart < iLen) && (iStart <= iEnd))
                        {
                            if (iEnd >= iLen)
                            {
                                iEnd = iLen - 1;
                            }

                            int iCount = iEnd - iStart + 1;
                            sFKNameTableName = sSQLRefErrMsg.Substring(iStart, iCount);
                        }
                    }
                    catch { }

                    // For example, "FK_Order_Customer" with sIgnoreTable1 "Order" becomes
                    // "Customer". With no ignore table it becomes "Order and Customer".
                    sFKNameTableName = sFKNameTableName.Replace("FK_", "");
                    // sIgnoreTable2 is used only when sIgnoreTable1 is non-empty.
                    if (sIgnoreTable1.Length > 0)
                    {
                        sFKNameTableName = sFKNameTableName.Replace(sIgnoreTable1 + "_", "");
                        sFKNameTableName = sFKNameTableName.Replace("_" + sIgnoreTable1, "");
                        if (sIgnoreTable2.Length > 0)
                        {
                            sFKNameTableName = sFKNameTableName.Replace(sIgnoreTable2 + "_", "");
                            sFKNameTableName = sFKNameTableName.Replace("_" + sIgnoreTable2, "");
                        }
                    }
                    sFKNameTableName = sFKNameTableName.Replace("_", " and ");
                    // This collapses a double space wherever " and " meets a space already in the
                    // text.
                    sFKNameTableName = sFKNameTableName.Replace("  ", " ");
                    sDisplayTableName = GetUserFriendlyDBColName(sFKNameTableName);
                }
            }

            return sDisplayTableName;
        }

        /// <summary>
        /// Conver SQL error into user friendly message. It also return whether current database setting can be reused for next execution. If it
        /// cannot, setting should be refetch by calling SetDBSetting function
        /// </summary>
        /// <param name="sqlException"></param>
        /// <returns></returns>
        public static string GetUserFriendlySQLError(SqlException sqlException, out bool bolReInitSuggested)
        {
            // Re-initialization is suggested for an invalid database, a login failure and unlisted
            // errors. It is not suggested for constraint or duplicate-key errors.
            bolReInitSuggested = false;

            string sError = "Database operation failed!";

            switch (sqlException.Number)
            {
                case 4060:
                    sError = "Invalid Database";
                    bolReInitSuggested = true;
                    break;
                case 18456:
                    sError = "Database login failed! Please retry the operation after verifying the database and its server access";
                    bolReInitSuggested = true;
                    break;
                case 547:
                    sError = "The operation cannot be completed due to reference violation!\r\nPlease check whether the object is already tagged with other object or it is deleted";
                    break;
                case 2627: //...UQ_ violation
                case 2601: //... index with unique constraint
                    sError = "The operation cannot be completed due to duplicate value!\r\nPlease check whether similar record exist";
                    break;
                default:
                    sError = "The operation cannot be completed due to database error";
                    bolReInitSuggested = true;
                    break;
            }

            return sError;
        }
        #endregion // ... static methods ...
    }
}
