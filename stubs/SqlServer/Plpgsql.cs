// SQL Server stand-in: T-SQL user functions made into PostgreSQL functions, so that queries can call them.
// Scalar functions become PL/pgSQL (DECLARE, SET, SELECT @v = ..., IF, WHILE, RETURN); inline table-valued
// functions become SQL functions returning the query's columns. Functions whose body uses anything else stay
// stored as T-SQL only (OBJECT_ID finds them, calls fail).
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServerStandIn
{
    public static class Plpgsql
    {
        static string VarName(string n) => Translator.Q("_" + n.TrimStart('@').ToLowerInvariant());

        /// <summary>Drops every PostgreSQL function of that name in the database's schema (with its triggers).</summary>
        public static void DropFunctions(Session s, string db, string lname)
        {
            var sigs = new List<string>();
            using (var cmd = new NpgsqlCommand("SELECT p.oid::regprocedure::text FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = $1 AND p.proname = $2", s.Pg))
            {
                cmd.Parameters.AddWithValue(db); cmd.Parameters.AddWithValue(lname);
                using var r = cmd.ExecuteReader();
                while (r.Read()) sigs.Add(r.GetString(0));
            }
            foreach (var sig in sigs)
                using (var cmd = new NpgsqlCommand("DROP FUNCTION IF EXISTS " + sig + " CASCADE", s.Pg)) cmd.ExecuteNonQuery();
        }

        public static void CreateFunction(Session s, FunctionStatementBody fb)
        {
            string db = fb.Name.DatabaseIdentifier != null ? Session.SchemaOf(fb.Name.DatabaseIdentifier.Value) : Session.SchemaOf(s.Database);
            string name = Translator.Q(db) + "." + Translator.Q(fb.Name.BaseIdentifier.Value.ToLowerInvariant());
            // parameters take the widest type of their family, so that callers' literals and columns fit without casts
            string prms = string.Join(", ", fb.Parameters.Select(p => VarName(p.VariableName.Value) + " " + WideType(SqlType.From(p.DataType))));
            var use = fb.Parameters.ToDictionary(p => p.VariableName.Value, p => SqlType.From(p.DataType).Kind is SqlKind.VarChar or SqlKind.NVarChar
                ? "CAST(" + VarName(p.VariableName.Value) + " AS public.citext)" : VarName(p.VariableName.Value), StringComparer.OrdinalIgnoreCase);
            string sql;
            var tr = new Translator(s) { VarName = n => use.TryGetValue(n, out var x) ? x : VarName(n) };
            switch (fb.ReturnType)
            {
                case ScalarFunctionReturnType sr:
                    {
                        var decl = new StringBuilder();
                        var body = new StringBuilder();
                        foreach (var st in fb.StatementList.Statements) Stmt(st, tr, decl, body, s);
                        // A scalar body that ends without RETURN yields NULL through the trailing
                        // RETURN NULL, whereas SQL Server rejects such a function when it is
                        // created.
                        sql = "CREATE OR REPLACE FUNCTION " + name + "(" + prms + ") RETURNS " + SqlType.From(sr.DataType).PgType()
                            + " LANGUAGE plpgsql AS $body$ DECLARE " + decl + " BEGIN " + body + " RETURN NULL; END $body$";
                        break;
                    }
                case SelectFunctionReturnType sel:
                    {
                        string q = tr.Query(sel.SelectStatement.QueryExpression, null, sel.SelectStatement.WithCtesAndXmlNamespaces);
                        var probe = new Translator(s) { VarName = n => "CAST(NULL AS " + SqlType.From(fb.Parameters.First(p => p.VariableName.Value.Equals(n, StringComparison.OrdinalIgnoreCase)).DataType).PgType() + ")" };
                        string pq = probe.Query(sel.SelectStatement.QueryExpression, null, sel.SelectStatement.WithCtesAndXmlNamespaces);
                        var cols = new List<string>();
                        using (var cmd = new NpgsqlCommand("SELECT * FROM (" + pq + ") q LIMIT 0", s.Pg))
                        using (var r = cmd.ExecuteReader())
                            for (int i = 0; i < r.FieldCount; i++) cols.Add(Translator.Q(r.GetName(i)) + " " + PgName(r.GetDataTypeName(i)));
                        sql = "CREATE OR REPLACE FUNCTION " + name + "(" + prms + ") RETURNS TABLE(" + string.Join(", ", cols) + ") LANGUAGE sql AS $body$ " + q + " $body$";
                        break;
                    }
                // Multi-statement table-valued functions reach this case, so no PostgreSQL
                // function is made for them, while SQL Server runs them.
                default: return;
            }
            if (tr.Params.Count > 0) return;
            DropFunctions(s, db, fb.Name.BaseIdentifier.Value.ToLowerInvariant());
            using (var cmd = new NpgsqlCommand(sql, s.Pg)) cmd.ExecuteNonQuery();
        }

        /// <summary>AFTER triggers: one statement-level PostgreSQL trigger per event, with inserted/deleted as transition tables.</summary>
        public static void CreateTrigger(Session s, TriggerStatementBody tb)
        {
            if (tb.TriggerType == TriggerType.InsteadOf || tb.TriggerObject.TriggerScope != TriggerScope.Normal)
            {
                Console.Error.WriteLine("trigger " + tb.Name.BaseIdentifier.Value + " kept as T-SQL only (INSTEAD OF / DDL triggers are not run)");
                return;
            }
            string db = tb.Name.DatabaseIdentifier != null ? Session.SchemaOf(tb.Name.DatabaseIdentifier.Value) : Session.SchemaOf(s.Database);
            string table = new Translator(s).Table(tb.TriggerObject.Name);
            string lname = tb.Name.BaseIdentifier.Value.ToLowerInvariant();
            foreach (var action in tb.TriggerActions)
            {
                string ev, suffix, refs;
                var pseudo = new Dictionary<string, string>();
                string empty = "(SELECT * FROM " + table + " WHERE false)";
                switch (action.TriggerActionType)
                {
                    case TriggerActionType.Insert: ev = "INSERT"; suffix = "__ins"; refs = "REFERENCING NEW TABLE AS \"inserted\""; pseudo["inserted"] = "\"inserted\""; pseudo["deleted"] = empty; break;
                    case TriggerActionType.Delete: ev = "DELETE"; suffix = "__del"; refs = "REFERENCING OLD TABLE AS \"deleted\""; pseudo["deleted"] = "\"deleted\""; pseudo["inserted"] = empty; break;
                    default: ev = "UPDATE"; suffix = "__upd"; refs = "REFERENCING NEW TABLE AS \"inserted\" OLD TABLE AS \"deleted\""; pseudo["inserted"] = "\"inserted\""; pseudo["deleted"] = "\"deleted\""; break;
                }
                var tr = new Translator(s) { VarName = VarName, Pseudo = pseudo };
                var decl = new StringBuilder();
                var body = new StringBuilder();
                foreach (var st in tb.StatementList.Statements) Stmt(st, tr, decl, body, s);
                if (tr.Params.Count > 0) throw Translator.Unsupported(tb);
                string fn = Translator.Q(db) + "." + Translator.Q(lname + suffix);
                using (var cmd = new NpgsqlCommand("CREATE OR REPLACE FUNCTION " + fn + "() RETURNS trigger LANGUAGE plpgsql AS $body$ DECLARE " + decl
                    + " BEGIN " + body + " RETURN NULL; END $body$", s.Pg)) cmd.ExecuteNonQuery();
                using (var cmd = new NpgsqlCommand("CREATE OR REPLACE TRIGGER " + Translator.Q(lname + suffix) + " AFTER " + ev + " ON " + table + " " + refs
                    + " FOR EACH STATEMENT EXECUTE FUNCTION " + fn + "()", s.Pg)) cmd.ExecuteNonQuery();
            }
        }

        static string WideType(SqlType t) => t.Kind switch
        {
            SqlKind.Bit or SqlKind.TinyInt or SqlKind.SmallInt or SqlKind.Int or SqlKind.BigInt => "bigint",
            SqlKind.Decimal or SqlKind.Money => "numeric",
            SqlKind.Real or SqlKind.Float => "double precision",
            SqlKind.VarChar or SqlKind.NVarChar => "text",
            SqlKind.DateTime or SqlKind.Date => "timestamp",
            _ => t.PgType()
        };

        static string PgName(string t) => t == "citext" ? "public.citext" : t;

        static void Stmt(TSqlStatement st, Translator tr, StringBuilder decl, StringBuilder body, Session s)
        {
            switch (st)
            {
                case PredicateSetStatement: return;
                // SQL Server refuses INSERT, UPDATE and DELETE on tables inside a function as
                // side-effecting operators. Here they are translated into the function body and
                // run.
                case UpdateStatement up when up.UpdateSpecification.OutputClause == null:
                    body.Append(s.UpdateSql(up.UpdateSpecification, up.WithCtesAndXmlNamespaces, tr, new List<string>())).Append("; ");
                    return;
                case DeleteStatement del when del.DeleteSpecification.OutputClause == null:
                    body.Append(s.DeleteSql(del.DeleteSpecification, del.WithCtesAndXmlNamespaces, tr, new List<string>())).Append("; ");
                    return;
                case InsertStatement ins when ins.InsertSpecification.OutputClause == null && !(ins.InsertSpecification.InsertSource is ExecuteInsertSource):
                    body.Append(s.InsertSql(ins.InsertSpecification, ins.WithCtesAndXmlNamespaces, tr)).Append("; ");
                    return;
                case DeclareVariableStatement dv:
                    foreach (var d in dv.Declarations)
                    {
                        decl.Append(VarName(d.VariableName.Value)).Append(' ').Append(SqlType.From(d.DataType).PgType()).Append("; ");
                        if (d.Value != null) body.Append(VarName(d.VariableName.Value)).Append(" := (").Append(tr.Expr(d.Value)).Append("); ");
                    }
                    return;
                case SetVariableStatement sv when sv.AssignmentKind == AssignmentKind.Equals:
                    body.Append(VarName(sv.Variable.Name)).Append(" := (").Append(tr.Expr(sv.Expression)).Append("); ");
                    return;
                case SelectStatement sel when sel.QueryExpression is QuerySpecification qs:
                    {
                        var assign = new List<string>();
                        string q = tr.Spec(qs, null, assign);
                        if (assign.Count == 0) throw Translator.Unsupported(st);
                        int from = q.IndexOf(" FROM ", StringComparison.Ordinal);
                        string into = " INTO " + string.Join(", ", assign.Select(VarName));
                        // PL/pgSQL SELECT ... INTO takes the first row and sets the variables to
                        // NULL when no row is found. SQL Server leaves a variable unchanged when
                        // its assigning SELECT finds no row.
                        body.Append(from < 0 ? q + into : q.Insert(from, into)).Append("; ");
                        return;
                    }
                case IfStatement ifs:
                    body.Append("IF ").Append(tr.Bool(ifs.Predicate)).Append(" THEN ");
                    Stmt(ifs.ThenStatement, tr, decl, body, s);
                    if (ifs.ElseStatement != null) { body.Append(" ELSE "); Stmt(ifs.ElseStatement, tr, decl, body, s); }
                    body.Append(" END IF; ");
                    return;
                case WhileStatement ws:
                    body.Append("WHILE ").Append(tr.Bool(ws.Predicate)).Append(" LOOP ");
                    Stmt(ws.Statement, tr, decl, body, s);
                    body.Append(" END LOOP; ");
                    return;
                case BeginEndBlockStatement be:
                    foreach (var x in be.StatementList.Statements) Stmt(x, tr, decl, body, s);
                    return;
                case ReturnStatement rs:
                    body.Append("RETURN ").Append(rs.Expression == null ? "NULL" : "(" + tr.Expr(rs.Expression) + ")").Append("; ");
                    return;
                case BreakStatement: body.Append("EXIT; "); return;
                case ContinueStatement: body.Append("CONTINUE; "); return;
            }
            throw Translator.Unsupported(st);
        }
    }
}
