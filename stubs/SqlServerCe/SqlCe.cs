// Stand-in for System.Data.SqlServerCe (SQL Server Compact): only the members WELMERIO.Module.POS calls.
// The .sdf file is an SQLite database opened through Mono.Data.Sqlite; SqlCeDialect turns the SQL CE bits the module
// sends into SQLite. SQLite has no password: the Password key of the connection string is dropped, the file is not encrypted.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine
    {
        private readonly string _connStr;
        public SqlCeEngine(string connectionString) { _connStr = connectionString; }

        /// <summary>
        /// An existing file at the Data Source path is emptied and reused here, unlike SQL Server
        /// Compact's engine, which throws when the database file already exists.
        /// </summary>
        public void CreateDatabase()
        {
            SqliteConnection.CreateFile(SqlCeConnection.DataSourceOf(_connStr));
        }
    }

    public sealed class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            Inner = new SqliteConnection("Data Source=" + DataSourceOf(connectionString) + ";Version=3");
        }

        internal static string DataSourceOf(string connectionString)
        {
            var csb = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return (string)csb["Data Source"];
        }

        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }
        public SqlCeTransaction BeginTransaction() { return new SqlCeTransaction(Inner.BeginTransaction()); }
        public SqlCeCommand CreateCommand() { return new SqlCeCommand { Connection = this }; }
    }

    public sealed class SqlCeTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;
        internal SqlCeTransaction(SqliteTransaction inner) { Inner = inner; }

        public void Commit() { Inner.Commit(); }
        public void Rollback() { Inner.Rollback(); }
        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class SqlCeParameter
    {
        public string ParameterName { get; set; }
        public SqlDbType SqlDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public sealed class SqlCeParameterCollection
    {
        private readonly List<SqlCeParameter> _list = new List<SqlCeParameter>();

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            return Add(parameterName, type, 0);
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            var p = new SqlCeParameter { ParameterName = parameterName, SqlDbType = type, Size = size };
            _list.Add(p);
            return p;
        }

        public SqlCeParameter this[string parameterName]
        {
            get { return _list.Find(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Clear() { _list.Clear(); }

        internal IEnumerable<SqlCeParameter> Items { get { return _list; } }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        public SqlCeCommand() { Parameters = new SqlCeParameterCollection(); }
        public SqlCeCommand(string commandText) : this() { CommandText = commandText; }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeTransaction Transaction { get; set; }
        public SqlCeParameterCollection Parameters { get; private set; }

        // The SQLite command for one execution: the text in SQLite's dialect, each value bound as its SQL type's
        // DbType so that Mono.Data.Sqlite converts it as SQL CE would (e.g. a grid's text "2" bound as Int).
        internal SqliteCommand ToSqlite()
        {
            var cmd = new SqliteCommand(SqlCeDialect.Translate(CommandText), Connection.Inner);
            if (Transaction != null) cmd.Transaction = Transaction.Inner;
            foreach (SqlCeParameter p in Parameters.Items)
            {
                var sp = new SqliteParameter(p.ParameterName, new SqlParameter { SqlDbType = p.SqlDbType }.DbType);
                sp.Value = p.Value ?? DBNull.Value;
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite()) return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite()) return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Disposing does nothing in this stub, unlike the library's command, which releases its
        /// resources; here each execution builds and disposes its own SQLite command, so nothing is
        /// held between calls.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        private readonly SqlCeCommand _selectCommand;
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { _selectCommand = selectCommand; }

        public int Fill(DataTable dataTable)
        {
            using (SqliteCommand cmd = _selectCommand.ToSqlite())
            using (var da = new SqliteDataAdapter(cmd))
                return da.Fill(dataTable);
        }

        public void Dispose() { }
    }
}
