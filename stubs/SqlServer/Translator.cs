// SQL Server stand-in: turns the T-SQL syntax tree (ScriptDom) of one statement, query or expression into
// PostgreSQL SQL text. Variables and @@ values become positional parameters; names are kept in lower case on
// PostgreSQL (their spelling is remembered for result column names and error messages).
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    public sealed class SqlError : Exception
    {
        public int Number; public byte Class; public byte State = 1;
        /// <summary>RAISERROR: the batch goes on after the error is sent.</summary>
        public bool StatementOnly;
        public SqlError(int number, byte cls, string msg) : base(msg) { Number = number; Class = cls; }
    }

    public sealed class Translator
    {
        readonly Session S;
        public readonly List<(object value, SqlType type)> Params = new();
        readonly Dictionary<string, int> _paramOf = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>In a function body: variables are the function's own names, not parameters.</summary>
        public Func<string, string> VarName;
        /// <summary>UPDATE/DELETE ... FROM: unqualified columns of the target table at the outer level get its alias.</summary>
        public HashSet<string> TargetColumns; public string TargetAlias;
        int _depth;
        /// <summary>In a trigger: the inserted/deleted tables (transition tables, or an empty row set).</summary>
        public Dictionary<string, string> Pseudo;
        /// <summary>Output columns made bit/tinyint by CAST/CONVERT (PostgreSQL reports their base type, smallint).</summary>
        public readonly List<SqlType> Forced = new();

        public Translator(Session s) { S = s; }

        public static string Q(string s) => "\"" + s.Replace("\"", "\"\"") + "\"";
        public static string Id(Identifier id)
        {
            Catalog.RememberIfNew(id.Value);
            return Q(id.Value.ToLowerInvariant());
        }
        public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

        string Param(string key, object value, SqlType type)
        {
            if (key != null && _paramOf.TryGetValue(key, out int i)) return "$" + i;
            // a date parameter's NULL keeps its type, so that ISNULL(@dte, '') gives a date
            if (value == null || value is DBNull) return type.Kind is SqlKind.DateTime or SqlKind.Date ? "CAST(NULL AS " + type.PgType() + ")" : "NULL";
            Params.Add((value ?? DBNull.Value, type));
            int n = Params.Count;
            if (key != null) _paramOf[key] = n;
            string cast = type.Kind switch
            {
                SqlKind.VarChar or SqlKind.NVarChar => "::public.citext",
                SqlKind.Int => "::integer", SqlKind.BigInt => "::bigint", SqlKind.SmallInt or SqlKind.TinyInt or SqlKind.Bit => "::smallint",
                SqlKind.Decimal or SqlKind.Money => "::numeric", SqlKind.DateTime => "::timestamp", SqlKind.Date => "::date",
                SqlKind.Float => "::double precision", SqlKind.Real => "::real", SqlKind.Guid => "::uuid", SqlKind.Binary => "::bytea", SqlKind.Time => "::time", _ => "::text"
            };
            return "$" + n + cast;
        }
        public string Value(object v, SqlType t) => Param(null, v, t);

        // ------------------------------------------------------------ names
        public string Table(SchemaObjectName n)
        {
            string b = n.BaseIdentifier.Value;
            Catalog.RememberIfNew(b);
            string lb = b.ToLowerInvariant();
            string schema = n.SchemaIdentifier?.Value.ToLowerInvariant();
            if (lb.StartsWith("#")) return Q(lb);
            if (schema == "sys")
            {
                switch (lb)
                {
                    case "objects": case "all_objects": case "tables": case "views": case "procedures": case "columns": case "databases": case "sysprocesses":
                        return "_tsql." + (lb == "all_objects" ? "sys_objects" : "sys_" + lb);
                }
            }
            if (lb == "sysobjects") return "_tsql.sys_objects";
            if (lb == "sysdatabases") return "_tsql.sys_databases";
            if (schema == "information_schema")
                return "_tsql.is_" + lb;
            if (n.DatabaseIdentifier != null && n.DatabaseIdentifier.Value.Length > 0)
                return Q(Session.SchemaOf(n.DatabaseIdentifier.Value)) + "." + Q(lb);
            return Q(lb);
        }

        // ------------------------------------------------------------ expressions
        public string Expr(ScalarExpression e)
        {
            switch (e)
            {
                case null: return "NULL";
                case IntegerLiteral i: return i.Value;
                case NumericLiteral nl: return nl.Value;
                case RealLiteral rl: return "CAST(" + rl.Value + " AS double precision)";
                case MoneyLiteral ml: return ml.Value.TrimStart('$');
                case StringLiteral sl: return Lit(sl.Value);
                case NullLiteral: return "NULL";
                case DefaultLiteral: return "DEFAULT";
                case BinaryLiteral bl: return "'\\x" + bl.Value.Substring(2) + "'::bytea";
                case VariableReference v: return Var(v.Name);
                case GlobalVariableExpression g: return Global(g.Name);
                case ColumnReferenceExpression c: return Column(c);
                case ParenthesisExpression p: return "(" + Expr(p.Expression) + ")";
                case UnaryExpression u:
                    return (u.UnaryExpressionType == UnaryExpressionType.Negative ? "-" : u.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "~" : "+") + Expr(u.Expression);
                case BinaryExpression b:
                    {
                        string op = b.BinaryExpressionType switch
                        {
                            BinaryExpressionType.Add => "+", BinaryExpressionType.Subtract => "-", BinaryExpressionType.Multiply => "*",
                            BinaryExpressionType.Divide => "/", BinaryExpressionType.Modulo => "%", BinaryExpressionType.BitwiseAnd => "&",
                            BinaryExpressionType.BitwiseOr => "|", _ => "#"
                        };
                        return Expr(b.FirstExpression) + " " + op + " " + Expr(b.SecondExpression);
                    }
                case CastCall cc: return Cast(Expr(cc.Parameter), cc.DataType);
                case TryCastCall tc: return Cast(Expr(tc.Parameter), tc.DataType);
                case ConvertCall cv: return Convert(cv.Parameter, cv.DataType, cv.Style);
                case TryConvertCall tcv: return Convert(tcv.Parameter, tcv.DataType, tcv.Style);
                case SearchedCaseExpression sc:
                    {
                        var sb = new StringBuilder("CASE");
                        foreach (var w in sc.WhenClauses) sb.Append(" WHEN ").Append(Bool(w.WhenExpression)).Append(" THEN ").Append(Expr(w.ThenExpression));
                        if (sc.ElseExpression != null) sb.Append(" ELSE ").Append(Expr(sc.ElseExpression));
                        return sb.Append(" END").ToString();
                    }
                case SimpleCaseExpression sc2:
                    {
                        var sb = new StringBuilder("CASE ").Append(Expr(sc2.InputExpression));
                        foreach (var w in sc2.WhenClauses) sb.Append(" WHEN ").Append(Expr(w.WhenExpression)).Append(" THEN ").Append(Expr(w.ThenExpression));
                        if (sc2.ElseExpression != null) sb.Append(" ELSE ").Append(Expr(sc2.ElseExpression));
                        return sb.Append(" END").ToString();
                    }
                case CoalesceExpression co: return "COALESCE(" + string.Join(", ", co.Expressions.Select(Expr)) + ")";
                case NullIfExpression ni: return "NULLIF(" + Expr(ni.FirstExpression) + ", " + Expr(ni.SecondExpression) + ")";
                case IIfCall ii: return "CASE WHEN " + Bool(ii.Predicate) + " THEN " + Expr(ii.ThenExpression) + " ELSE " + Expr(ii.ElseExpression) + " END";
                case ScalarSubquery sq: return "(" + Query(sq.QueryExpression, null) + ")";
                case LeftFunctionCall lf: return "left(CAST(" + Expr(lf.Parameters[0]) + " AS text), " + Expr(lf.Parameters[1]) + ")::public.citext";
                case RightFunctionCall rf: return "right(CAST(" + Expr(rf.Parameters[0]) + " AS text), " + Expr(rf.Parameters[1]) + ")::public.citext";
                case ParameterlessCall pc:
                    // Every parameterless call other than CURRENT_TIMESTAMP gives 'dbo' here. SQL
                    // Server answers SYSTEM_USER with the login name, which need not be 'dbo'.
                    return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "statement_timestamp()::timestamp(3)" : "'dbo'";
                case FunctionCall f: return Function(f);
            }
            throw Unsupported(e);
        }

        public static SqlError Unsupported(TSqlFragment f)
        {
            string text = f.ScriptTokenStream == null ? f.GetType().Name
                : string.Concat(f.ScriptTokenStream.Skip(f.FirstTokenIndex).Take(Math.Min(8, f.LastTokenIndex - f.FirstTokenIndex + 1)).Select(t => t.Text));
            // Error 102 is a syntax error. Here it is also raised for valid T-SQL that this
            // translator does not handle, which SQL Server would run.
            return new SqlError(102, 15, "Incorrect syntax near '" + text + "' (" + f.GetType().Name + " is not supported by this server).");
        }

        string Var(string name)
        {
            if (VarName != null) return VarName(name);
            var v = S.GetVar(name);
            if (v == null) throw new SqlError(137, 15, "Must declare the scalar variable \"" + name + "\".");
            return Param(name, v.Value, v.Type);
        }

        string Global(string name)
        {
            switch (name.ToUpperInvariant())
            {
                case "@@IDENTITY": return Value(S.Identity, SqlType.Dec(38, 0));
                case "@@ROWCOUNT": return Value((int)S.RowCount, SqlType.Int);
                case "@@ERROR": return Value(S.LastError, SqlType.Int);
                case "@@TRANCOUNT": return Value(S.TranCount, SqlType.Int);
                case "@@SPID": return Value(S.Spid, SqlType.SmallInt);
                // No cursors are kept, so @@FETCH_STATUS is always -1. SQL Server reports the
                // outcome of the last FETCH.
                case "@@FETCH_STATUS": return Value(-1, SqlType.Int);
                case "@@SERVERNAME": case "@@SERVICENAME": return Lit(Server.Name);
                case "@@VERSION": return Lit("Microsoft SQL Server 2022 (stand-in on PostgreSQL)");
                // This is fixed at 7. SQL Server changes @@DATEFIRST after SET DATEFIRST or SET
                // LANGUAGE.
                case "@@DATEFIRST": return "7";
            }
            throw new SqlError(137, 15, "Must declare the scalar variable \"" + name + "\".");
        }

        string Column(ColumnReferenceExpression c)
        {
            if (c.ColumnType == ColumnType.Wildcard)
                return c.MultiPartIdentifier == null ? "*" : Id(c.MultiPartIdentifier.Identifiers.Last()) + ".*";
            var ids = c.MultiPartIdentifier.Identifiers;
            if (ids.Count == 1 && _depth == 0 && TargetColumns != null && TargetColumns.Contains(ids[0].Value.ToLowerInvariant())) return TargetAlias + "." + Id(ids[0]);
            if (ids.Count == 1) return Id(ids[0]);
            return Id(ids[ids.Count - 2]) + "." + Id(ids[ids.Count - 1]);
        }

        /// <summary>CAST/CONVERT to a string type without a length means 30 characters.</summary>
        static SqlType CastType(DataTypeReference dt)
        {
            var t = SqlType.From(dt);
            if ((t.Kind == SqlKind.VarChar || t.Kind == SqlKind.NVarChar) && !(dt is ParameterizedDataTypeReference p && p.Parameters.Count > 0)
                && dt.Name.BaseIdentifier.Value.ToLowerInvariant().EndsWith("char")) t.Length = 30;
            return t;
        }

        public string Cast(string x, DataTypeReference dt)
        {
            var t = CastType(dt);
            if ((t.Kind == SqlKind.VarChar || t.Kind == SqlKind.NVarChar) && t.Length > 0)
                return "left(CAST(" + x + " AS text), " + t.Length + ")::public.citext";
            if (t.Kind == SqlKind.Int || t.Kind == SqlKind.BigInt || t.Kind == SqlKind.SmallInt)
                return "CAST(_tsql.trunc_num(" + x + ") AS " + t.PgType() + ")";
            if (t.Kind == SqlKind.Bit)
                return "CAST(_tsql.tobit(" + x + ") AS " + t.PgType() + ")";
            return "CAST(" + x + " AS " + t.PgType() + ")";
        }

        static readonly Dictionary<int, string> Styles = new()
        {
            [0] = "Mon DD YYYY HH12:MIAM", [100] = "Mon DD YYYY HH12:MIAM", [1] = "MM/DD/YY", [101] = "MM/DD/YYYY", [2] = "YY.MM.DD", [102] = "YYYY.MM.DD",
            [3] = "DD/MM/YY", [103] = "DD/MM/YYYY", [4] = "DD.MM.YY", [104] = "DD.MM.YYYY", [5] = "DD-MM-YY", [105] = "DD-MM-YYYY",
            [6] = "DD Mon YY", [106] = "DD Mon YYYY", [7] = "Mon DD, YY", [107] = "Mon DD, YYYY", [8] = "HH24:MI:SS", [108] = "HH24:MI:SS",
            [9] = "Mon DD YYYY HH12:MI:SS:MSAM", [109] = "Mon DD YYYY HH12:MI:SS:MSAM", [10] = "MM-DD-YY", [110] = "MM-DD-YYYY",
            [11] = "YY/MM/DD", [111] = "YYYY/MM/DD", [12] = "YYMMDD", [112] = "YYYYMMDD", [13] = "DD Mon YYYY HH24:MI:SS:MS", [113] = "DD Mon YYYY HH24:MI:SS:MS",
            [14] = "HH24:MI:SS:MS", [114] = "HH24:MI:SS:MS", [20] = "YYYY-MM-DD HH24:MI:SS", [120] = "YYYY-MM-DD HH24:MI:SS",
            [21] = "YYYY-MM-DD HH24:MI:SS.MS", [121] = "YYYY-MM-DD HH24:MI:SS.MS", [23] = "YYYY-MM-DD", [126] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS",
            [22] = "MM/DD/YY HH12:MI:SS AM",
        };

        string Convert(ScalarExpression p, DataTypeReference dt, ScalarExpression style)
        {
            var t = CastType(dt);
            string x = Expr(p);
            if (style is IntegerLiteral il && Styles.TryGetValue(int.Parse(il.Value), out string fmt))
            {
                if (t.Kind == SqlKind.VarChar || t.Kind == SqlKind.NVarChar)
                {
                    string s = "_tsql.tochar(" + x + ", " + Lit(fmt) + ")";
                    return (t.Length > 0 ? "left(" + s + ", " + t.Length + ")" : s) + "::public.citext";
                }
                if (t.Kind == SqlKind.DateTime || t.Kind == SqlKind.Date)
                    return "CAST(_tsql.todt(" + x + ", " + Lit(fmt) + ") AS " + t.PgType() + ")";
            }
            return Cast(x, dt);
        }

        string Arg(FunctionCall f, int i) => Expr(f.Parameters[i]);
        /// <summary>A date argument: an integer is days after 1900-01-01, a string literal a datetime.</summary>
        string DateArg(FunctionCall f, int i) => f.Parameters[i] switch
        {
            IntegerLiteral il => "(TIMESTAMP '1900-01-01' + " + il.Value + " * interval '1 day')",
            UnaryExpression { Expression: IntegerLiteral } u => "(TIMESTAMP '1900-01-01' + " + Expr(u) + " * interval '1 day')",
            StringLiteral or NullLiteral => "CAST(" + Expr(f.Parameters[i]) + " AS timestamp)",
            _ => Expr(f.Parameters[i])
        };
        string Part(FunctionCall f) => Lit(f.Parameters[0] is ColumnReferenceExpression c ? c.MultiPartIdentifier.Identifiers.Last().Value.ToLowerInvariant() : ((Literal)f.Parameters[0]).Value.ToLowerInvariant());

        string Function(FunctionCall f)
        {
            string name = f.FunctionName.Value.ToLowerInvariant();
            string args() => string.Join(", ", f.Parameters.Select(Expr));
            string over = f.OverClause == null ? "" : " OVER (" + Over(f.OverClause) + ")";
            if (f.CallTarget is MultiPartIdentifierCallTarget)
                return UserFunction(f);
            switch (name)
            {
                case "getdate": case "sysdatetime": case "current_timestamp": return "statement_timestamp()::timestamp(3)";
                case "getutcdate": case "sysutcdatetime": return "(now() AT TIME ZONE 'utc')::timestamp(3)";
                case "isnull":   // ISNULL(x, ''): '' takes x's type, and an empty string as a date is 1900-01-01
                    return f.Parameters[1] is StringLiteral { Value: "" } && !(f.Parameters[0] is Literal) && Arg(f, 0) != "NULL"
                        ? "_tsql.isnull_blank(" + Arg(f, 0) + ")" : "COALESCE(" + args() + ")";
                case "len": return "length(rtrim(CAST(" + Arg(f, 0) + " AS text)))";
                // octet_length counts the bytes of the text in the database encoding. For nvarchar
                // values this need not match SQL Server's DATALENGTH, which counts two bytes per
                // character: DATALENGTH(N'abc') is 6 there.
                case "datalength": return "octet_length(CAST(" + Arg(f, 0) + " AS text))";
                case "ltrim": case "rtrim": case "upper": case "lower": case "reverse":
                    return name + "(CAST(" + Arg(f, 0) + " AS text))::public.citext";
                case "trim": return "btrim(CAST(" + Arg(f, 0) + " AS text))::public.citext";
                case "substring": return "substr(CAST(" + Arg(f, 0) + " AS text), " + Arg(f, 1) + ", greatest(" + Arg(f, 2) + ", 0))::public.citext";
                case "charindex": return "_tsql.charindex(" + args() + ")";
                case "patindex": return "_tsql.patindex(" + args() + ")";
                case "replace": return "replace(CAST(" + Arg(f, 0) + " AS text), CAST(" + Arg(f, 1) + " AS text), CAST(" + Arg(f, 2) + " AS text))::public.citext";
                case "replicate": return "repeat(CAST(" + Arg(f, 0) + " AS text), " + Arg(f, 1) + ")::public.citext";
                case "space": return "repeat(' ', " + Arg(f, 0) + ")";
                case "stuff": return "overlay(CAST(" + Arg(f, 0) + " AS text) placing CAST(" + Arg(f, 3) + " AS text) from " + Arg(f, 1) + " for " + Arg(f, 2) + ")::public.citext";
                case "concat": return "concat(" + args() + ")::public.citext";
                // lpad cuts a number that is too long for the length. SQL Server's STR returns
                // asterisks instead, so STR(123456, 3) gives '***' there but '123' here.
                case "str": return "lpad(CAST(round(CAST(" + Arg(f, 0) + " AS numeric), " + (f.Parameters.Count > 2 ? Arg(f, 2) : "0") + ") AS text), " + (f.Parameters.Count > 1 ? Arg(f, 1) : "10") + ")";
                case "char": case "nchar": return "chr(" + Arg(f, 0) + ")";
                case "ascii": case "unicode": return "ascii(" + Arg(f, 0) + ")";
                case "year": case "month": case "day": return "_tsql.datepart('" + name + "', " + DateArg(f, 0) + ")";
                case "dateadd": return "_tsql.dateadd(" + Part(f) + ", " + Arg(f, 1) + ", " + DateArg(f, 2) + ")";
                case "datediff": return "_tsql.datediff(" + Part(f) + ", " + DateArg(f, 1) + ", " + DateArg(f, 2) + ")";
                case "datepart": return "_tsql.datepart(" + Part(f) + ", " + DateArg(f, 1) + ")";
                case "datename":
                    {
                        string part = Part(f).Trim('\'');
                        if (part == "month" || part == "mm" || part == "m") return "to_char(" + Arg(f, 1) + ", 'FMMonth')";
                        if (part == "weekday" || part == "dw") return "to_char(" + Arg(f, 1) + ", 'FMDay')";
                        return "CAST(_tsql.datepart(" + Part(f) + ", " + Arg(f, 1) + ") AS text)";
                    }
                // Any second argument, the month offset, is ignored here. SQL Server's
                // EOMONTH(date, n) moves n months before taking the month's end.
                case "eomonth": return "(date_trunc('month', " + Arg(f, 0) + ") + interval '1 month - 1 day')::date";
                case "isdate": return "_tsql.isdate(CAST(" + Arg(f, 0) + " AS text))";
                // The pattern accepts only plain decimals. SQL Server's ISNUMERIC also returns 1
                // for forms such as '1e5' or '$12'.
                case "isnumeric": return "(CASE WHEN CAST(" + Arg(f, 0) + " AS text) ~ '^\\s*[-+]?[0-9]*\\.?[0-9]+\\s*$' THEN 1 ELSE 0 END)";
                case "round": return "_tsql.round(" + args() + ")";
                case "ceiling": case "floor": case "abs": case "power": case "sqrt": case "sign": case "exp": case "pi": case "square":
                    return (name == "square" ? "power" : name) + "(" + args() + (name == "square" ? ", 2" : "") + ")";
                case "log": return "ln(" + args() + ")";
                case "log10": return "log(" + args() + ")";
                // A seed argument is dropped, so RAND(5) is not repeatable here as it is in SQL
                // Server.
                case "rand": return "random()";
                case "newid": return "gen_random_uuid()";
                case "count_big": name = "count"; goto case "count";
                case "stdev": name = "stddev"; goto case "count";
                case "count": case "sum": case "avg": case "min": case "max": case "stddev": case "var":
                    {
                        string a = f.Parameters.Count == 1 && f.Parameters[0] is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Wildcard ? "*" : args();
                        string d = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                        string r = (name == "sum" ? "_tsql.sum" : name) + "(" + d + a + ")" + over;
                        return name == "count" ? "CAST(" + r + " AS integer)" : r;
                    }
                case "string_agg": return "string_agg(CAST(" + Arg(f, 0) + " AS text), " + Arg(f, 1) + ")" + over;
                case "row_number": case "rank": case "dense_rank": case "ntile":
                    return "CAST(" + name + "(" + args() + ")" + over + " AS bigint)";
                case "lag": case "lead": case "first_value": case "last_value":
                    return name + "(" + args() + ")" + over;
                case "object_id": return "_tsql.object_id(" + args() + ")";
                case "object_name": return "(SELECT name FROM _tsql.sys_objects WHERE object_id = " + Arg(f, 0) + ")";
                case "db_name": return f.Parameters.Count == 0 ? Lit(S.Database) : "(SELECT name FROM _tsql.databases WHERE database_id = " + Arg(f, 0) + ")";
                case "db_id":
                    return "(SELECT database_id FROM _tsql.databases WHERE name = " + (f.Parameters.Count == 0 ? Lit(S.Database) : Arg(f, 0)) + ")";
                case "scope_identity": case "ident_current": return Value(S.Identity, SqlType.Dec(38, 0));
                case "error_message": return Value(S.CaughtError?.Message, SqlType.NVarChar);
                case "error_number": return Value(S.CaughtError?.Number, SqlType.Int);
                case "error_severity": return Value((int?)S.CaughtError?.Class, SqlType.Int);
                case "error_state": return Value((int?)S.CaughtError?.State, SqlType.Int);
                // ERROR_LINE gives 1 for any caught error and ERROR_PROCEDURE always gives NULL.
                // SQL Server reports the line and the procedure where the error was raised.
                case "error_line": return Value(S.CaughtError == null ? null : 1, SqlType.Int);
                case "error_procedure": return "NULL";
                // Any argument is ignored and the server's user is always returned. SQL Server's
                // USER_NAME(id) or SUSER_SNAME(sid) look up the given principal.
                case "user_name": case "suser_sname": case "suser_name": case "system_user": case "current_user": return Lit(Server.User);
                case "host_name": return Lit(S.ClientHost);
                case "app_name": return Lit(S.ClientApp);
                // Whatever property is asked for, the server name comes back. SQL Server returns
                // the value of the named property, such as 'Edition'.
                case "serverproperty": return "'" + Server.Name + "'";
                // SQL Server checks the caller's access to the named database, whereas this always
                // gives 1.
                case "has_dbaccess": return "1";
                case "col_length":
                    return "(SELECT max_length FROM _tsql.sys_columns WHERE object_id = _tsql.object_id(" + Arg(f, 0) + ") AND name = " + Arg(f, 1) + ")";
                // The second argument is ignored and a ']' inside the name is not doubled. SQL
                // Server returns [a]]b] for 'a]b'.
                case "quotename": return "('[' || " + Arg(f, 0) + " || ']')";
                case "format": return "_tsql.format(" + args() + ")";
                case "choose": return "(ARRAY[" + string.Join(", ", f.Parameters.Skip(1).Select(Expr)) + "])[" + Arg(f, 0) + "]";
            }
            if (S.IsUserFunction(name)) return UserFunction(f);
            throw new SqlError(195, 15, "'" + f.FunctionName.Value + "' is not a recognized built-in function name.");
        }

        string UserFunction(FunctionCall f)
        {
            string target = "";
            if (f.CallTarget is MultiPartIdentifierCallTarget mt && mt.MultiPartIdentifier.Identifiers.Count > 1)
                target = Q(Session.SchemaOf(mt.MultiPartIdentifier.Identifiers[0].Value)) + ".";
            return target + Id(f.FunctionName) + "(" + string.Join(", ", f.Parameters.Select(Expr)) + ")";
        }

        string Over(OverClause o)
        {
            var parts = new List<string>();
            if (o.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", o.Partitions.Select(Expr)));
            if (o.OrderByClause != null) parts.Add(OrderBy(o.OrderByClause).Trim());
            if (o.WindowFrameClause != null) parts.Add(Raw(o.WindowFrameClause));
            return string.Join(" ", parts);
        }
        static string Raw(TSqlFragment f) => string.Concat(f.ScriptTokenStream.Skip(f.FirstTokenIndex).Take(f.LastTokenIndex - f.FirstTokenIndex + 1).Select(t => t.Text));

        // ------------------------------------------------------------ predicates
        public string Bool(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanComparisonExpression c:
                    {
                        string op = c.ComparisonType switch
                        {
                            BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                            BooleanComparisonType.GreaterThanOrEqualTo => ">=", BooleanComparisonType.LessThanOrEqualTo => "<=",
                            BooleanComparisonType.NotLessThan => ">=", BooleanComparisonType.NotGreaterThan => "<=", _ => "<>"
                        };
                        return Expr(c.FirstExpression) + " " + op + " " + Expr(c.SecondExpression);
                    }
                case BooleanBinaryExpression bb:
                    return Bool(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression);
                case BooleanNotExpression n: return "NOT " + Bool(n.Expression);
                case BooleanParenthesisExpression p: return "(" + Bool(p.Expression) + ")";
                case BooleanIsNullExpression isn: return Expr(isn.Expression) + (isn.IsNot ? " IS NOT NULL" : " IS NULL");
                case InPredicate ip:
                    {
                        string inner = ip.Subquery != null ? Query(ip.Subquery.QueryExpression, null) : string.Join(", ", ip.Values.Select(Expr));
                        return Expr(ip.Expression) + (ip.NotDefined ? " NOT IN (" : " IN (") + inner + ")";
                    }
                case LikePredicate lp:
                    return "CAST(" + Expr(lp.FirstExpression) + " AS text)" + (lp.NotDefined ? " NOT ILIKE " : " ILIKE ")
                        + (lp.EscapeExpression != null ? Expr(lp.SecondExpression) + " ESCAPE " + Expr(lp.EscapeExpression) : "_tsql.likepat(" + Expr(lp.SecondExpression) + ")");
                case BooleanTernaryExpression bt:
                    return Expr(bt.FirstExpression) + (bt.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                        + Expr(bt.SecondExpression) + " AND " + Expr(bt.ThirdExpression);
                case ExistsPredicate ep: return "EXISTS (" + Query(ep.Subquery.QueryExpression, null) + ")";
                case SubqueryComparisonPredicate sp:
                    {
                        string op = sp.ComparisonType switch
                        {
                            BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                            BooleanComparisonType.GreaterThanOrEqualTo => ">=", BooleanComparisonType.LessThanOrEqualTo => "<=", _ => "<>"
                        };
                        return Expr(sp.Expression) + " " + op + (sp.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.All ? " ALL (" : " ANY (")
                            + Query(sp.Subquery.QueryExpression, null) + ")";
                    }
            }
            throw Unsupported(b);
        }

        // ------------------------------------------------------------ queries
        /// <summary>Translates a query; names (when given) receives the T-SQL names of the output columns.</summary>
        public string Query(QueryExpression q, List<string> names, WithCtesAndXmlNamespaces ctes = null)
        {
            _depth++;
            try { return With(ctes) + QueryBody(q, names) + (_depth == 1 && q is QuerySpecification qs ? GroupOrder(qs) : ""); }
            finally { _depth--; }
        }

        public string With(WithCtesAndXmlNamespaces ctes)
        {
            if (ctes == null || ctes.CommonTableExpressions.Count == 0) return "";
            return "WITH RECURSIVE " + string.Join(", ", ctes.CommonTableExpressions.Select(c =>
                Id(c.ExpressionName) + (c.Columns.Count > 0 ? "(" + string.Join(", ", c.Columns.Select(Id)) + ")" : "") + " AS (" + Query(c.QueryExpression, null) + ")")) + " ";
        }

        string QueryBody(QueryExpression q, List<string> names)
        {
            string body;
            switch (q)
            {
                case QuerySpecification qs: return Spec(qs, names, null);
                case QueryParenthesisExpression qp: body = "(" + QueryBody(qp.QueryExpression, names) + ")"; break;
                case BinaryQueryExpression bq:
                    {
                        string op = bq.BinaryQueryExpressionType switch { BinaryQueryExpressionType.Union => " UNION ", BinaryQueryExpressionType.Except => " EXCEPT ", _ => " INTERSECT " };
                        body = Branch(bq.FirstQueryExpression, names) + op + (bq.All ? "ALL " : "") + Branch(bq.SecondQueryExpression, null);
                        break;
                    }
                default: throw Unsupported(q);
            }
            if (q.OrderByClause != null) body += OrderBy(q.OrderByClause);
            if (q.OffsetClause != null) body += " OFFSET " + Expr(q.OffsetClause.OffsetExpression) + " ROWS FETCH NEXT " + Expr(q.OffsetClause.FetchExpression) + " ROWS ONLY";
            return body;
        }

        /// <summary>A UNION branch with its own TOP/ORDER BY goes in parentheses.</summary>
        string Branch(QueryExpression q, List<string> names) =>
            q is QuerySpecification qs && (qs.TopRowFilter != null || qs.OrderByClause != null || qs.OffsetClause != null)
                ? "(" + QueryBody(q, names) + ")" : QueryBody(q, names);

        /// <summary>SQL Server hands a grouped SELECT without ORDER BY back in the order of its groups (NULL first), and
        /// callers read running balances in that order; PostgreSQL's hash grouping has none, so the group keys order it.</summary>
        string GroupOrder(QuerySpecification qs) =>
            qs.GroupByClause == null || qs.GroupByClause.GroupByOption != GroupByOption.None || qs.OrderByClause != null || qs.TopRowFilter != null
                || qs.UniqueRowFilter == UniqueRowFilter.Distinct ? ""
                : " ORDER BY " + string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g => Expr(((ExpressionGroupingSpecification)g).Expression) + " NULLS FIRST"));

        string OrderBy(OrderByClause o) =>
            " ORDER BY " + string.Join(", ", o.OrderByElements.Select(e => Expr(e.Expression) + (e.SortOrder == SortOrder.Descending ? " DESC NULLS LAST" : " NULLS FIRST")));

        /// <summary>One SELECT. assign (when given) receives the variables of SELECT @v = ... items.</summary>
        public string Spec(QuerySpecification qs, List<string> names, List<string> assign)
        {
            var sb = new StringBuilder("SELECT ");
            if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
            var items = new List<string>();
            foreach (var el in qs.SelectElements)
            {
                switch (el)
                {
                    case SelectScalarExpression se:
                        {
                            string x = Expr(se.Expression);
                            string alias = se.ColumnName?.Value;
                            if (alias != null) { items.Add(x + " AS " + Q(alias.ToLowerInvariant())); Catalog.RememberIfNew(alias); }
                            else items.Add(x);
                            names?.Add(alias ?? (se.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular ? cr.MultiPartIdentifier.Identifiers.Last().Value : ""));
                            if (names != null)
                            {
                                var dt = (se.Expression as CastCall)?.DataType ?? (se.Expression as ConvertCall)?.DataType;
                                var ft = dt == null ? null : SqlType.From(dt);
                                Forced.Add(ft != null && (ft.Kind == SqlKind.Bit || ft.Kind == SqlKind.TinyInt) ? ft : null);
                            }
                            break;
                        }
                    case SelectStarExpression st:
                        items.Add(st.Qualifier == null ? "*" : Id(st.Qualifier.Identifiers.Last()) + ".*");
                        names?.Add(null);
                        if (names != null) Forced.Add(null);
                        break;
                    case SelectSetVariable sv:
                        {
                            if (assign == null) throw Unsupported(sv);
                            string x = Expr(sv.Expression);
                            if (sv.AssignmentKind != AssignmentKind.Equals)
                            {
                                string op = sv.AssignmentKind switch { AssignmentKind.AddEquals => "+", AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", _ => "/" };
                                x = Var(sv.Variable.Name) + " " + op + " (" + x + ")";
                            }
                            items.Add(x);
                            assign.Add(sv.Variable.Name);
                            break;
                        }
                }
            }
            sb.Append(string.Join(", ", items));
            if (qs.FromClause != null) sb.Append(From(qs.FromClause));
            if (qs.WhereClause != null) sb.Append(" WHERE ").Append(Bool(qs.WhereClause.SearchCondition));
            if (qs.GroupByClause != null)
            {
                var gs = qs.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification eg ? Expr(eg.Expression) : throw Unsupported(g)).ToList();
                sb.Append(" GROUP BY ").Append(qs.GroupByClause.GroupByOption == GroupByOption.Rollup ? "ROLLUP(" + string.Join(", ", gs) + ")" : string.Join(", ", gs));
            }
            if (qs.HavingClause != null) sb.Append(" HAVING ").Append(Bool(qs.HavingClause.SearchCondition));
            if (qs.OrderByClause != null) sb.Append(OrderBy(qs.OrderByClause));
            if (qs.OffsetClause != null) sb.Append(" OFFSET " + Expr(qs.OffsetClause.OffsetExpression) + " ROWS FETCH NEXT " + Expr(qs.OffsetClause.FetchExpression) + " ROWS ONLY");
            if (qs.TopRowFilter != null)
            {
                if (qs.TopRowFilter.Percent)
                {
                    // Only TOP 100 PERCENT is accepted, and it adds no limit. SQL Server accepts
                    // any percentage.
                    if (!(qs.TopRowFilter.Expression is IntegerLiteral { Value: "100" }) && !(qs.TopRowFilter.Expression is ParenthesisExpression { Expression: IntegerLiteral { Value: "100" } }))
                        throw Unsupported(qs.TopRowFilter);
                }
                else sb.Append(qs.TopRowFilter.WithTies ? " FETCH FIRST (" + Expr(qs.TopRowFilter.Expression) + ") ROWS WITH TIES" : " LIMIT (" + Expr(qs.TopRowFilter.Expression) + ")");
            }
            return sb.ToString();
        }

        public string From(FromClause f) => " FROM " + string.Join(", ", f.TableReferences.Select(TableRef));

        public string TableRef(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference n:
                    if (Pseudo != null && n.SchemaObject.SchemaIdentifier == null && Pseudo.TryGetValue(n.SchemaObject.BaseIdentifier.Value.ToLowerInvariant(), out string pseudo))
                        return pseudo + " AS " + (n.Alias != null ? Id(n.Alias) : Q(n.SchemaObject.BaseIdentifier.Value.ToLowerInvariant()));
                    return Table(n.SchemaObject) + (n.Alias != null ? " AS " + Id(n.Alias) : "");
                case QualifiedJoin qj:
                    {
                        string j = qj.QualifiedJoinType switch
                        {
                            QualifiedJoinType.Inner => " INNER JOIN ", QualifiedJoinType.LeftOuter => " LEFT JOIN ",
                            QualifiedJoinType.RightOuter => " RIGHT JOIN ", _ => " FULL JOIN "
                        };
                        return TableRef(qj.FirstTableReference) + j + TableRef(qj.SecondTableReference) + " ON " + Bool(qj.SearchCondition);
                    }
                case UnqualifiedJoin uj:
                    switch (uj.UnqualifiedJoinType)
                    {
                        case UnqualifiedJoinType.CrossJoin: return TableRef(uj.FirstTableReference) + " CROSS JOIN " + TableRef(uj.SecondTableReference);
                        case UnqualifiedJoinType.CrossApply: return TableRef(uj.FirstTableReference) + " CROSS JOIN LATERAL " + TableRef(uj.SecondTableReference);
                        default: return TableRef(uj.FirstTableReference) + " LEFT JOIN LATERAL " + TableRef(uj.SecondTableReference) + " ON true";
                    }
                case JoinParenthesisTableReference jp: return "(" + TableRef(jp.Join) + ")";
                case QueryDerivedTable qd:
                    return "(" + Query(qd.QueryExpression, null) + ") AS " + Id(qd.Alias) + (qd.Columns.Count > 0 ? "(" + string.Join(", ", qd.Columns.Select(Id)) + ")" : "");
                case InlineDerivedTable id:
                    return "(VALUES " + string.Join(", ", id.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(Expr)) + ")")) + ") AS " + Id(id.Alias)
                        + (id.Columns.Count > 0 ? "(" + string.Join(", ", id.Columns.Select(Id)) + ")" : "");
                case VariableTableReference vt:
                    {
                        var v = S.GetVar(vt.Variable.Name);
                        if (v?.TempTable == null) throw new SqlError(1087, 15, "Must declare the table variable \"" + vt.Variable.Name + "\".");
                        return Q(v.TempTable) + (vt.Alias != null ? " AS " + Id(vt.Alias) : " AS " + Q(vt.Variable.Name.ToLowerInvariant()));
                    }
                case SchemaObjectFunctionTableReference sf:
                    return Table(sf.SchemaObject) + "(" + string.Join(", ", sf.Parameters.Select(Expr)) + ")" + (sf.Alias != null ? " AS " + Id(sf.Alias) : "");
            }
            throw Unsupported(t);
        }
    }
}
