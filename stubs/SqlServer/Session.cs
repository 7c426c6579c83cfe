// SQL Server stand-in: one client connection. Parses each batch with ScriptDom and runs it statement by
// statement on its own PostgreSQL connection: queries and DML are translated (Translator), variables, control flow,
// transactions, stored procedures (kept as T-SQL in _tsql.modules) and databases (schemas) are run here.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class Var { public SqlType Type; public object Value = DBNull.Value; public string TempTable; }

    sealed class ReturnSignal : Exception { public object Value; }
    sealed class BreakSignal : Exception { }
    sealed class ContinueSignal : Exception { }

    public sealed class ResultSet
    {
        public List<TdsColumn> Columns = new();
        public List<object[]> Rows = new();
        public long Affected;
    }

    public sealed partial class Session : IDisposable
    {
        public readonly int Spid;
        public NpgsqlConnection Pg;
        public string Database;
        public object Identity = DBNull.Value;
        public long RowCount;
        public int LastError;
        public int TranCount;
        public SqlError CaughtError;
        public int ClientPid; public string ClientHost = "", ClientApp = "";
        bool _fmtOnly;
        bool _noCount;
        long _tranId;
        TdsWriter _w;
        bool _inProc; // DONEINPROC rather than DONE
        readonly Stack<Dictionary<string, Var>> _frames = new();
        readonly List<string> _tempTables = new();
        int _procDepth;
        static int _tempCounter;

        static readonly bool Log = Environment.GetEnvironmentVariable("SQLSTANDIN_LOG") == "1";

        public Session(int spid)
        {
            Spid = spid;
            Pg = Catalog.Source.OpenConnection();
        }
        public void Dispose() { try { Pg.Dispose(); } catch { } }

        public static string SchemaOf(string db) => db.ToLowerInvariant();

        public bool OpenDatabase(string db)
        {
            string old = Database;
            using var cmd = new NpgsqlCommand("SELECT name::text FROM _tsql.databases WHERE name = $1::public.citext", Pg);
            cmd.Parameters.AddWithValue(db);
            string name = cmd.ExecuteScalar() as string;
            if (name == null) return false;
            Exec("SET search_path TO " + Translator.Q(SchemaOf(name)) + ", public");
            string app = SchemaOf(name) + "|" + ClientPid + "|" + ClientHost + "|" + ClientApp;
            Exec("SET application_name TO " + Translator.Lit(app.Length > 63 ? app.Substring(0, 63) : app));
            Database = name;
            if (old != null && old != name) _resetFrom ??= old;
            return true;
        }

        public string LoginDatabase;
        string _resetFrom;

        /// <summary>A pooled connection handed out again: back to the login database, no transaction, no temp tables.</summary>
        public void CreateIfMissing(string db, string script)
        {
            if (OpenDatabase(db)) return;
            _w = new TdsWriter(Stream.Null);
            _frames.Push(new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase));
            CreateDatabase(db);
            OpenDatabase(db);
            foreach (var batch in Parse(script).Batches)
            {
                try { RunStatements(batch.Statements); }
                catch (Exception e) when (e is SqlError || e is PostgresException) { Console.Error.WriteLine(db + ": " + e.Message); }
            }
            Console.WriteLine("created database " + db);
        }

        public void Reset()
        {
            if (Database != LoginDatabase && OpenDatabase(LoginDatabase)) { }
            _identityInsert.Clear();
            try { if (TranCount > 0) Exec("ROLLBACK"); } catch { }
            TranCount = 0;
            try { Exec("DISCARD TEMP"); } catch { }
            _tempTables.Clear();
            _noCount = false;
            _fmtOnly = false;
        }

        void Exec(string sql)
        {
            using var cmd = new NpgsqlCommand(sql, Pg);
            cmd.ExecuteNonQuery();
        }

        public Var GetVar(string name)
        {
            foreach (var f in _frames) { if (f.TryGetValue(name, out var v)) return v; break; }
            return null;
        }
        Dictionary<string, Var> Frame => _frames.Peek();

        // ================================================================= requests
        public void Request(byte type, byte[] data, TdsWriter w)
        {
            _w = w;
            if (_resetFrom != null) { if (_resetFrom != Database) w.EnvChange(1, Database, _resetFrom); _resetFrom = null; }
            var c = new Cur(data);
            if (type != 0x07) c.AllHeaders();
            _frames.Clear();
            _frames.Push(new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase));
            bool error = false;
            try
            {
                if (type == 0x01)
                {
                    _inProc = false;
                    string text = Encoding.Unicode.GetString(data, c.P, data.Length - c.P);
                    if (Log) Console.Error.WriteLine("[" + Spid + "] batch: " + text);
                    error = RunBatchText(text);
                    w.Done(0xFD, error ? TdsWriter.DoneError : 0, 0, 0);
                }
                else if (type == 0x03) error = Rpc(c);
                else if (type == 0x07) BulkLoad(c);
                else Tm(c);
            }
            catch (Exception e)
            {
                SendError(e as SqlError ?? new SqlError(50000, 16, e.Message));
                w.Done(0xFD, TdsWriter.DoneError, 0, 0);
            }
            w.Flush();
        }

        void Tm(Cur c)
        {
            int req = c.U16();
            switch (req)
            {
                case 5: Begin(); break;
                case 7: Commit(true); break;
                case 8: Rollback(null); break;
                case 9: Exec("SAVEPOINT " + Translator.Q("sp_" + c.Ucs2(c.U8()).ToLowerInvariant())); break;
                default: throw new SqlError(50000, 16, "Transaction manager request " + req + " is not supported.");
            }
            _w.Done(0xFD, 0, 0, 0);
        }

        byte[] TranBytes() => BitConverter.GetBytes(_tranId);
        void Begin()
        {
            if (TranCount == 0)
            {
                Exec("BEGIN");
                _tranId = Interlocked.Increment(ref _tempCounter) + ((long)Spid << 32);
                _w.EnvChangeBytes(8, TranBytes(), Array.Empty<byte>());
            }
            TranCount++;
        }
        void Commit(bool all)
        {
            if (TranCount == 0) throw new SqlError(3902, 16, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TranCount = all ? 0 : TranCount - 1;
            if (TranCount == 0)
            {
                Exec("COMMIT");
                _w.EnvChangeBytes(9, Array.Empty<byte>(), TranBytes());
            }
        }
        void Rollback(string savepoint)
        {
            if (TranCount == 0) throw new SqlError(3903, 16, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (savepoint != null) { Exec("ROLLBACK TO SAVEPOINT " + Translator.Q("sp_" + savepoint.ToLowerInvariant())); return; }
            TranCount = 0;
            Exec("ROLLBACK");
            _w.EnvChangeBytes(10, Array.Empty<byte>(), TranBytes());
        }

        /// <summary>Runs a batch; true when an error was sent.</summary>
        bool RunBatchText(string text)
        {
            var script = Parse(text);
            bool error = false;
            // Batches split at GO by ScriptDom run one after another here. SQL Server itself does
            // not treat GO as a separator and reports a syntax error for it.
            foreach (var batch in script.Batches)
            {
                try { RunStatements(batch.Statements); }
                catch (ReturnSignal) { }
                catch (SqlError e) { SendError(e); error = true; }
                catch (PostgresException pe) { SendError(Errors.Map(pe, null, Database)); error = true; }
            }
            return error;
        }

        static TSqlScript Parse(string text)
        {
            var parser = new TSql160Parser(true);
            var frag = parser.Parse(new StringReader(text), out IList<ParseError> errs);
            if (errs.Count > 0)
            {
                var pe = errs[0];
                // Every parse error is reported as number 102, severity 15. SQL Server uses other
                // numbers for some syntax errors, such as 156 for a misplaced keyword.
                throw new SqlError(102, 15, pe.Message + " (line " + pe.Line + ")");
            }
            return (TSqlScript)frag;
        }

        public void SendError(SqlError e)
        {
            LastError = e.Number;
            _w.Message(true, e.Number, e.State, e.Class, e.Message, "", 1);
        }

        void DoneStatement(int curCmd, long count, bool withCount)
        {
            if (_captured != null) return;
            _w.Done(_inProc ? (byte)0xFF : (byte)0xFD, TdsWriter.DoneMore | (withCount && !_noCount ? TdsWriter.DoneCount : 0), curCmd, count);
        }

        // ================================================================= RPC
        bool Rpc(Cur c)
        {
            int nameLen = c.U16();
            string proc;
            if (nameLen == 0xFFFF)
            {
                int id = c.U16();
                proc = id switch { 10 => "sp_executesql", 12 => "sp_prepexec", 13 => "sp_unprepare", 11 => "sp_prepare", _ => "proc#" + id };
            }
            else proc = c.Ucs2(nameLen);
            c.U16(); // option flags
            if (Log) Console.Error.WriteLine("[" + Spid + "] rpc: " + proc);
            var args = new List<(string name, bool output, SqlType type, object value)>();
            while (!c.End && c.B[c.P] != 0xFF && c.B[c.P] != 0x80)
            {
                string name = c.Ucs2(c.U8());
                byte status = c.U8();
                var (t, v) = c.TypedValue();
                args.Add((name, (status & 1) != 0, t, v));
            }
            _inProc = true;
            bool error = false;
            var outs = new List<(int ordinal, string name, SqlType type, object value)>();
            int status0 = 0;
            try
            {
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var frame = Frame;
                    for (int i = 2; i < args.Count; i++)
                        frame[args[i].name] = new Var { Type = args[i].type, Value = args[i].value };
                    if (args.Count > 1 && args[1].value is string decl && decl.Length > 0)
                        DeclareParams(decl, frame);
                    // SET options set inside the dynamic SQL go back when it returns, as on SQL Server
                    // (Mono's schema-only read sends SET FMTONLY ON without an OFF).
                    bool fmtOnly = _fmtOnly, noCount = _noCount;
                    try { RunStatements(Parse((string)args[0].value).Batches.SelectMany(b => b.Statements).ToList()); }
                    catch (ReturnSignal) { }
                    finally { _fmtOnly = fmtOnly; _noCount = noCount; }
                    for (int i = 2; i < args.Count; i++)
                        if (args[i].output) outs.Add((i, args[i].name, args[i].type, frame[args[i].name].Value));
                }
                else
                {
                    var actual = args.Select(a => (a.name, a.output, a.type, a.value)).ToList();
                    status0 = CallProcedure(proc, actual, out var outVals);
                    for (int i = 0; i < args.Count; i++)
                        if (args[i].output && outVals.TryGetValue(args[i].name, out var ov)) outs.Add((i, args[i].name, args[i].type, ov));
                }
            }
            catch (SqlError e) { SendError(e); error = true; }
            catch (PostgresException pe) { SendError(Errors.Map(pe, null, Database)); error = true; }
            _w.ReturnStatus(status0);
            foreach (var o in outs)
            {
                _w.Byte(0xAC); _w.UShort(o.ordinal); _w.BVarChar(o.name); _w.Byte(1); _w.UInt(0); _w.UShort(1);
                _w.TypeInfo(o.type); _w.Value(o.type, o.type.Coerce(o.value) is short sv && o.type.Kind == SqlKind.Bit ? sv != 0 : o.type.Coerce(o.value));
            }
            _w.Done(0xFE, error ? TdsWriter.DoneError : 0, 0, 0);
            return error;
        }

        void DeclareParams(string decl, Dictionary<string, Var> frame)
        {
            var parser = new TSql160Parser(true);
            var frag = parser.Parse(new StringReader("CREATE PROCEDURE p " + decl + " AS RETURN"), out var errs);
            if (errs.Count > 0) throw new SqlError(102, 15, "Incorrect parameter declaration: " + decl);
            var cp = (CreateProcedureStatement)((TSqlScript)frag).Batches[0].Statements[0];
            foreach (var p in cp.Parameters)
            {
                var t = SqlType.From(p.DataType);
                if (frame.TryGetValue(p.VariableName.Value, out var v)) { v.Type = t; v.Value = t.Coerce(v.Value); }
                else frame[p.VariableName.Value] = new Var { Type = t, Value = p.Value != null ? t.Coerce(Eval(p.Value)) : DBNull.Value };
            }
        }

        // ================================================================= procedures
        readonly Dictionary<string, (string def, TSqlFragment ast)> _moduleCache = new();

        (string type, string def) LoadModule(string db, string lname)
        {
            using var cmd = new NpgsqlCommand("SELECT type, definition FROM _tsql.modules WHERE db = $1 AND lname = $2", Pg);
            cmd.Parameters.AddWithValue(db); cmd.Parameters.AddWithValue(lname);
            using var r = cmd.ExecuteReader();
            return r.Read() ? (r.GetString(0), r.GetString(1)) : (null, null);
        }

        public bool IsUserFunction(string lname)
        {
            var (t, _) = LoadModule(SchemaOf(Database), lname);
            return t == "FN" || t == "IF" || t == "TF";
        }

        int CallProcedure(string name, List<(string name, bool output, SqlType type, object value)> args, out Dictionary<string, object> outVals)
        {
            outVals = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var parts = name.Replace("[", "").Replace("]", "").Split('.');
            string db = parts.Length >= 3 && parts[0].Length > 0 ? SchemaOf(parts[0]) : SchemaOf(Database);
            string lname = parts.Last().ToLowerInvariant();
            if (SystemProcedure(lname, args)) return 0;
            var (type, def) = LoadModule(db, lname);
            if (type != "P") throw new SqlError(2812, 16, "Could not find stored procedure '" + name + "'.");
            var proc = (ProcedureStatementBody)Parse(def).Batches[0].Statements[0];
            if (_procDepth > 32) throw new SqlError(217, 16, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            int pos = 0;
            var outArgs = new List<(int arg, string param)>();
            foreach (var p in proc.Parameters)
            {
                var t = SqlType.From(p.DataType);
                int ai = args.FindIndex(a => string.Equals(a.name, p.VariableName.Value, StringComparison.OrdinalIgnoreCase));
                // Arguments that match no parameter are ignored, so too many arguments or an
                // unknown parameter name raise none of SQL Server's errors 8144 and 8145.
                if (ai < 0 && pos < args.Count && string.IsNullOrEmpty(args[pos].name)) ai = pos;
                // An argument sent as OUTPUT to a parameter not declared OUTPUT simply gets no
                // value back, where SQL Server raises error 8162.
                if (ai >= 0 && p.Modifier == ParameterModifier.Output) outArgs.Add((ai, p.VariableName.Value));
                pos++;
                object val;
                if (ai >= 0 && !(args[ai].value is DefaultMarker)) val = t.Coerce(args[ai].value);
                else if (p.Value != null) val = t.Coerce(Eval(p.Value));
                else throw new SqlError(201, 16, "Procedure or function '" + name + "' expects parameter '" + p.VariableName.Value + "', which was not supplied.");
                frame[p.VariableName.Value] = new Var { Type = t, Value = val };
            }
            _frames.Push(frame);
            _procDepth++;
            bool wasInProc = _inProc;
            _inProc = true;
            int ret = 0;
            try { RunStatements(proc.StatementList.Statements); }
            catch (ReturnSignal r) { ret = r.Value == null || r.Value is DBNull ? 0 : Convert.ToInt32(r.Value); }
            finally
            {
                _frames.Pop();
                _procDepth--;
                _inProc = wasInProc;
            }
            foreach (var p in proc.Parameters)
                if (p.Modifier == ParameterModifier.Output) outVals[p.VariableName.Value] = frame[p.VariableName.Value].Value;
            foreach (var (arg, param) in outArgs) outVals["#" + arg] = frame[param].Value;
            return ret;
        }
        public sealed class DefaultMarker { }

        // ================================================================= statements
        void RunStatements(IList<TSqlStatement> list)
        {
            foreach (var st in list) Run(st);
        }

        /// <summary>Statement errors that end only the statement (constraints); others end the batch.</summary>
        static bool StatementLevel(SqlError e) => e.StatementOnly || e.Number is 2627 or 2601 or 547 or 515 or 8152 or 2628;

        void Run(TSqlStatement st)
        {
            switch (st)
            {
                case BeginEndBlockStatement be: RunStatements(be.StatementList.Statements); return;
                case IfStatement ifs:
                    if (Guarded(() => Test(ifs.Predicate))) Run(ifs.ThenStatement);
                    else if (ifs.ElseStatement != null) Run(ifs.ElseStatement);
                    return;
                case WhileStatement ws:
                    while (Guarded(() => Test(ws.Predicate)))
                    {
                        try { Run(ws.Statement); }
                        catch (BreakSignal) { break; }
                        catch (ContinueSignal) { }
                    }
                    return;
                case BreakStatement: throw new BreakSignal();
                case ContinueStatement: throw new ContinueSignal();
                case ReturnStatement rs: throw new ReturnSignal { Value = rs.Expression == null ? 0 : Guarded(() => Eval(rs.Expression)) };
                case TryCatchStatement tc:
                    try
                    {
                        _tryDepth++;
                        try { RunStatements(tc.TryStatements.Statements); }
                        finally { _tryDepth--; }
                    }
                    catch (SqlError e)
                    {
                        var saved = CaughtError;
                        CaughtError = e;
                        LastError = e.Number;
                        try { RunStatements(tc.CatchStatements.Statements); }
                        finally { CaughtError = saved; }
                    }
                    return;
            }
            // statements that touch the database: errors inside an open transaction roll back to a savepoint
            bool sp = TranCount > 0 && !(st is TransactionStatement);
            if (sp) Exec("SAVEPOINT _stmt");
            try
            {
                LastError = 0;
                RunSimple(st);
                if (sp && TranCount > 0) Exec("RELEASE SAVEPOINT _stmt");
            }
            catch (PostgresException pe)
            {
                if (sp && TranCount > 0) Exec("ROLLBACK TO SAVEPOINT _stmt");
                var e = Errors.Map(pe, st, Database);
                if (StatementLevel(e) && !_inTry()) { SendError(e); _w.Done(_inProc ? (byte)0xFF : (byte)0xFD, TdsWriter.DoneMore | TdsWriter.DoneError, 0, 0); return; }
                throw e;
            }
            catch (SqlError e)
            {
                if (sp && TranCount > 0) Exec("ROLLBACK TO SAVEPOINT _stmt");
                if (StatementLevel(e) && !_inTry()) { SendError(e); _w.Done(_inProc ? (byte)0xFF : (byte)0xFD, TdsWriter.DoneMore | TdsWriter.DoneError, 0, 0); return; }
                throw;
            }
        }
        /// <summary>An expression evaluated outside a statement: inside a transaction a failure must not end it.</summary>
        T Guarded<T>(Func<T> f)
        {
            bool sp = TranCount > 0;
            if (sp) Exec("SAVEPOINT _expr");
            try
            {
                T r = f();
                if (sp && TranCount > 0) Exec("RELEASE SAVEPOINT _expr");
                return r;
            }
            catch (PostgresException pe)
            {
                if (sp && TranCount > 0) Exec("ROLLBACK TO SAVEPOINT _expr");
                throw Errors.Map(pe, null, Database);
            }
        }

        int _tryDepth;
        bool _inTry() => _tryDepth > 0;

        bool Test(BooleanExpression b)
        {
            var tr = new Translator(this);
            string sql = "SELECT CASE WHEN " + tr.Bool(b) + " THEN 1 ELSE 0 END";
            var rs = Query(sql, tr);
            return Convert.ToInt32(rs.Rows[0][0]) == 1;
        }

        public object Eval(ScalarExpression e)
        {
            switch (e)
            {
                // A whole-number literal that fits a long but not an int, such as 3000000000,
                // comes back as long (bigint). SQL Server types such a literal as numeric.
                case IntegerLiteral il: return long.TryParse(il.Value, out long l) ? (l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l) : decimal.Parse(il.Value);
                case StringLiteral sl: return sl.Value;
                case NullLiteral: return DBNull.Value;
                case VariableReference v: return (GetVar(v.Name) ?? throw new SqlError(137, 15, "Must declare the scalar variable \"" + v.Name + "\".")).Value;
                case UnaryExpression u when u.UnaryExpressionType == UnaryExpressionType.Negative && u.Expression is IntegerLiteral il2: return -int.Parse(il2.Value);
            }
            var tr = new Translator(this);
            var rs = Query("SELECT " + tr.Expr(e), tr);
            return rs.Rows[0][0];
        }

        // ------------------------------------------------------------------ running SQL on PostgreSQL
        public ResultSet Query(string sql, Translator tr, List<string> names = null)
        {
            using var cmd = new NpgsqlCommand(sql, Pg);
            if (tr != null)
                foreach (var (v, t) in tr.Params)
                {
                    object val = v is DBNull || v == null ? DBNull.Value : t.Coerce(v);
                    cmd.Parameters.Add(new NpgsqlParameter { Value = val, NpgsqlDbType = t.DbType() });
                }
            var rs = new ResultSet();
            var origins = new List<(int idx, uint oid, short attnum)>();
            var computed = new List<int>();
            using (var r = cmd.ExecuteReader())
            {
                if (r.FieldCount > 0)
                {
                    var schema = r.GetColumnSchema();
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        string n = names != null && names.Count == r.FieldCount && names[i] != null ? names[i] : r.GetName(i);
                        if (n == "?column?") n = "";
                        else if (names == null || names.Count != r.FieldCount || names[i] == null) n = Catalog.OName(n);
                        var st = PgToSql(r.GetDataTypeName(i));
                        if (st.Kind == SqlKind.SmallInt && schema[i].TableOID != 0 && schema[i].ColumnAttributeNumber is short an)
                            origins.Add((i, schema[i].TableOID, an));
                        else if (st.Kind == SqlKind.SmallInt) computed.Add(i);
                        rs.Columns.Add(new TdsColumn { Name = n, Type = st });
                    }
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            object v;
                            try { v = r.GetValue(i); }
                            catch (InvalidCastException) { v = r.GetFieldValue<string>(i); }
                            catch (OverflowException) { v = decimal.Parse(r.GetFieldValue<string>(i).Substring(0, 28), System.Globalization.CultureInfo.InvariantCulture); }
                            if (v is DateTime dt && dt.Kind != DateTimeKind.Unspecified) v = DateTime.SpecifyKind(dt.ToLocalTime(), DateTimeKind.Unspecified);
                            else if (v is DateOnly d0) v = d0.ToDateTime(TimeOnly.MinValue);
                            else if (v is TimeOnly t0) v = t0.ToTimeSpan();
                            row[i] = v;
                        }
                        rs.Rows.Add(row);
                    }
                }
                rs.Affected = r.RecordsAffected;
            }
            if (tr != null && tr.Forced.Count == rs.Columns.Count)
                for (int i = 0; i < rs.Columns.Count; i++)
                    if (tr.Forced[i] != null && rs.Columns[i].Type.Kind == SqlKind.SmallInt) rs.Columns[i].Type = tr.Forced[i];
            foreach (var (idx, oid, attnum) in origins)
            {
                string dom;
                lock (_colTypes) _colTypes.TryGetValue((oid, attnum), out dom);
                if (dom == null)
                {
                    using var q = new NpgsqlCommand("SELECT t.typname::text FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = $1 AND a.attnum = $2", Pg);
                    q.Parameters.AddWithValue((long)oid); q.Parameters.AddWithValue(attnum);
                    q.Parameters[0].NpgsqlDbType = NpgsqlTypes.NpgsqlDbType.Oid; q.Parameters[0].Value = oid;
                    dom = q.ExecuteScalar() as string ?? "";
                    lock (_colTypes) _colTypes[(oid, attnum)] = dom;
                }
                if (dom == "tbit") rs.Columns[idx].Type = SqlType.Bit;
                else if (dom == "tinyint") rs.Columns[idx].Type = SqlType.TinyInt;
            }
            computed.RemoveAll(i => rs.Columns[i].Type.Kind != SqlKind.SmallInt);
            // a view takes no parameters: each one ($n, typed where first used) stands there as a NULL
            if (computed.Count > 0 && rs.Rows.Count > 0
                && System.Text.RegularExpressions.Regex.IsMatch(sql, @"^\s*\(*\s*(SELECT|WITH)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                DomainsOfComputedColumns(System.Text.RegularExpressions.Regex.Replace(sql, @"\$\d+", "NULL"), rs, computed);
            foreach (var c in rs.Columns.Where(c => c.Type.Kind == SqlKind.Decimal && c.Type.Scale < 0).ToList())
            {
                int idx = rs.Columns.IndexOf(c);
                int scale = rs.Rows.Select(r => r[idx] is decimal d ? d.Scale : 0).DefaultIfEmpty(0).Max();
                // SQL Server keeps a decimal column's declared scale, but a numeric with no scale
                // from PostgreSQL takes the largest scale among the returned values, capped at 20.
                // For example, values 1.5 and 2.25 give decimal(38,2), and no rows give
                // decimal(38,0).
                c.Type = SqlType.Dec(38, Math.Min(scale, 20));
            }
            return rs;
        }

        /// <summary>
        /// A computed column (a UNION's, a CASE's) has no table column to tell its bit or tinyint domain, which
        /// PostgreSQL reports as smallint; a temporary view over the query keeps the domain.
        /// </summary>
        void DomainsOfComputedColumns(string sql, ResultSet rs, List<int> computed)
        {
            if (TranCount > 0) Exec("SAVEPOINT _tsql_desc");
            try
            {
                Exec("CREATE TEMP VIEW _tsql_desc AS " + sql);
                using (var q = new NpgsqlCommand("SELECT a.attnum, t.typname::text FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = 'pg_temp._tsql_desc'::regclass AND a.attnum > 0", Pg))
                using (var r = q.ExecuteReader())
                    while (r.Read())
                    {
                        int idx = r.GetInt16(0) - 1;
                        if (!computed.Contains(idx)) continue;
                        if (r.GetString(1) == "tbit") rs.Columns[idx].Type = SqlType.Bit;
                        else if (r.GetString(1) == "tinyint") rs.Columns[idx].Type = SqlType.TinyInt;
                    }
                Exec("DROP VIEW pg_temp._tsql_desc");
                if (TranCount > 0) Exec("RELEASE SAVEPOINT _tsql_desc");
            }
            catch (PostgresException)
            {
                if (TranCount > 0) Exec("ROLLBACK TO SAVEPOINT _tsql_desc");
            }
        }

        static readonly Dictionary<(uint, short), string> _colTypes = new();
        SqlType PgToSql(string typeName)
        {
            string t = typeName.ToLowerInvariant();
            if (t.StartsWith("numeric"))
            {
                int open = t.IndexOf('(');
                // Precision is always reported as 38, even for a column declared decimal(10,2),
                // which SQL Server describes with its declared precision 10.
                if (open > 0) { var ps = t.Substring(open + 1).TrimEnd(')').Split(','); return SqlType.Dec(38, ps.Length > 1 ? int.Parse(ps[1]) : 0); }
                return SqlType.Dec(38, -1);
            }
            if (t.StartsWith("timestamp")) return SqlType.DateTime;
            if (t.StartsWith("time")) return SqlType.Time;
            // Any PostgreSQL type not matched here, such as character varying, text or citext, is
            // described to the client as nvarchar. A column SQL Server would report as varchar
            // therefore arrives as nvarchar.
            return t switch
            {
                "smallint" => SqlType.SmallInt, "integer" => SqlType.Int, "bigint" => SqlType.BigInt, "boolean" => SqlType.Bit,
                "real" => SqlType.Real, "double precision" => SqlType.Float, "date" => SqlType.Date, "uuid" => SqlType.Guid, "bytea" => SqlType.Binary,
                _ => SqlType.NVarChar
            };
        }

        List<ResultSet> _captured;
        void SendResult(ResultSet rs)
        {
            RowCount = rs.Rows.Count;
            if (_captured != null) { _captured.Add(rs); return; }
            _w.ColMetadata(rs.Columns);
            foreach (var row in rs.Rows)
            {
                _w.Byte(0xD1);
                for (int i = 0; i < row.Length; i++) _w.Value(rs.Columns[i].Type, row[i]);
            }
            RowCount = rs.Rows.Count;
            DoneStatement(0xC1, rs.Rows.Count, true);
        }
    }
}
