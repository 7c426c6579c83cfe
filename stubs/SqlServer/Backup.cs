// SQL Server stand-in: BACKUP DATABASE ... TO DISK writes the database's schema (tables, data, views, functions,
// and its stored T-SQL modules) to that file with pg_dump; RESTORE DATABASE ... FROM DISK reads it back with psql,
// under the same or another database name (REPLACE drops the existing one).
using System.Diagnostics;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed partial class Session
    {
        string NameOf(IdentifierOrValueExpression n) =>
            n.Identifier != null ? n.Identifier.Value : Convert.ToString(Eval(n.ValueExpression));

        string DeviceOf(IList<DeviceInfo> devices)
        {
            // Only the first device is read, and a logical backup device name (no physical path)
            // fails with 3201. SQL Server stripes a backup across every listed device and resolves
            // logical names.
            if (devices.Count == 0 || devices[0].PhysicalDevice == null) throw new SqlError(3201, 16, "Cannot open backup device. Operating system error 2 (The system cannot find the file specified.).");
            string file = Convert.ToString(Eval(devices[0].PhysicalDevice)).Replace('\\', '/');
            if (Path.IsPathRooted(file)) return file;
            // A bare file name is in the server's default backup folder, as SQL Server's is: here Backup beside the stand-in.
            string dir = Path.Combine(AppContext.BaseDirectory, "Backup");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, file);
        }

        static string PgBin(string tool)
        {
            var dirs = Directory.Exists("/usr/lib/postgresql") ? Directory.GetDirectories("/usr/lib/postgresql").OrderByDescending(d => d) : Enumerable.Empty<string>();
            foreach (var d in dirs) if (File.Exists(Path.Combine(d, "bin", tool))) return Path.Combine(d, "bin", tool);
            return tool;
        }

        static void RunTool(string tool, params string[] args)
        {
            var cs = new NpgsqlConnectionStringBuilder(Server.PgConnectionString);
            var psi = new ProcessStartInfo(PgBin(tool)) { RedirectStandardError = true, RedirectStandardOutput = true };
            psi.ArgumentList.Add("-h"); psi.ArgumentList.Add(cs.Host ?? "127.0.0.1");
            psi.ArgumentList.Add("-p"); psi.ArgumentList.Add(cs.Port.ToString());
            psi.ArgumentList.Add("-U"); psi.ArgumentList.Add(cs.Username ?? "postgres");
            foreach (var a in args) psi.ArgumentList.Add(a);
            psi.ArgumentList.Add(cs.Database ?? "postgres");
            if (!string.IsNullOrEmpty(cs.Password)) psi.Environment["PGPASSWORD"] = cs.Password;
            using var p = Process.Start(psi);
            string err = p.StandardError.ReadToEndAsync().Result;
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) throw new SqlError(3013, 16, tool + " failed: " + err.Trim());
        }

        void Backup(BackupDatabaseStatement bd)
        {
            if (TranCount > 0) throw new SqlError(3021, 16, "Cannot perform a backup or restore operation within a transaction.");
            string db = NameOf(bd.DatabaseName);
            string schema = SchemaOf(db);
            if (!OpenableDatabase(db)) throw new SqlError(911, 16, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
            string file = DeviceOf(bd.Devices);
            string q = Translator.Q(schema);
            Exec("DROP TABLE IF EXISTS " + q + ".\"__modules\"");
            using (var cmd = new NpgsqlCommand("CREATE TABLE " + q + ".\"__modules\" AS SELECT lname, type, definition FROM _tsql.modules WHERE db = $1", Pg))
            {
                cmd.Parameters.AddWithValue(schema);
                cmd.ExecuteNonQuery();
            }
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(file));
                if (!Directory.Exists(dir)) throw new SqlError(3201, 16, "Cannot open backup device '" + file + "'. Operating system error 3 (The system cannot find the path specified.).");
                // pg_dump -f overwrites the file, and the statement's WITH options are not read.
                // SQL Server's default NOINIT appends a new backup set to media that already
                // exists.
                RunTool("pg_dump", "-n", schema, "-O", "-x", "-f", file);
            }
            finally { Exec("DROP TABLE IF EXISTS " + q + ".\"__modules\""); }
            File.AppendAllText(file, "\n-- source schema: " + schema + "\n");
            _w.Message(false, 3014, 1, 0, "BACKUP DATABASE successfully processed.", "", 1);
        }

        bool OpenableDatabase(string db)
        {
            using var cmd = new NpgsqlCommand("SELECT count(*) FROM _tsql.databases WHERE name = $1::public.citext", Pg);
            cmd.Parameters.AddWithValue(db);
            return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
        }

        void Restore(RestoreStatement rs)
        {
            if (TranCount > 0) throw new SqlError(3021, 16, "Cannot perform a backup or restore operation within a transaction.");
            // Only a database restore is carried out here, while SQL Server also restores
            // transaction logs.
            if (rs.Kind != RestoreStatementKind.Database) throw Translator.Unsupported(rs);
            string db = NameOf(rs.DatabaseName);
            string target = SchemaOf(db);
            string file = DeviceOf(rs.Devices);
            if (!File.Exists(file)) throw new SqlError(3201, 16, "Cannot open backup device '" + file + "'. Operating system error 2 (The system cannot find the file specified.).");
            string source = File.ReadLines(file).LastOrDefault(l => l.StartsWith("-- source schema: "))?.Substring(18).Trim()
                ?? throw new SqlError(3241, 16, "The media family on device '" + file + "' is incorrectly formed. SQL Server cannot process this media family.");
            // An existing database is dropped whether or not WITH REPLACE was given, and options
            // such as NORECOVERY and MOVE are not read. Without REPLACE, SQL Server refuses to
            // overwrite a different database, and NORECOVERY leaves it restoring.
            if (OpenableDatabase(db)) DropDatabase(db, true);
            string parked = null;
            if (source != target)
            {
                using var chk = new NpgsqlCommand("SELECT count(*) FROM pg_namespace WHERE nspname = $1", Pg);
                chk.Parameters.AddWithValue(source);
                if (Convert.ToInt64(chk.ExecuteScalar()) > 0)
                {
                    parked = source + "__parked";
                    Exec("ALTER SCHEMA " + Translator.Q(source) + " RENAME TO " + Translator.Q(parked));
                }
            }
            try
            {
                RunTool("psql", "-q", "-v", "ON_ERROR_STOP=1", "-f", file);
                if (source != target) Exec("ALTER SCHEMA " + Translator.Q(source) + " RENAME TO " + Translator.Q(target));
            }
            finally
            {
                if (parked != null) Exec("ALTER SCHEMA " + Translator.Q(parked) + " RENAME TO " + Translator.Q(source));
            }
            using (var cmd = new NpgsqlCommand("INSERT INTO _tsql.databases(name, schema_name) VALUES ($1, $2) ON CONFLICT DO NOTHING", Pg))
            {
                cmd.Parameters.AddWithValue(db); cmd.Parameters.AddWithValue(target);
                cmd.ExecuteNonQuery();
            }
            string q = Translator.Q(target);
            using (var cmd = new NpgsqlCommand("INSERT INTO _tsql.modules(db, lname, type, definition) SELECT $1, lname, type, definition FROM " + q + ".\"__modules\" ON CONFLICT DO NOTHING", Pg))
            {
                cmd.Parameters.AddWithValue(target);
                cmd.ExecuteNonQuery();
            }
            Exec("DROP TABLE IF EXISTS " + q + ".\"__modules\"");
            DdlChanged();
            _w.Message(false, 3014, 1, 0, "RESTORE DATABASE successfully processed.", "", 1);
        }
    }
}
