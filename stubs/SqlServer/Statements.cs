// SQL Server stand-in: the statements that run on PostgreSQL: queries, INSERT/UPDATE/DELETE/MERGE with
// IDENTITY and OUTPUT, DDL (tables, indexes, views, procedures, functions), databases, variables, SET options,
// EXEC, transactions, PRINT/RAISERROR/THROW.
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed partial class Session
    {
        readonly Dictionary<string, string> _identityCol = new();
        readonly HashSet<string> _identityInsert = new();

        void RunSimple(TSqlStatement st)
        {
            if (_fmtOnly && !(st is SelectStatement || st is PredicateSetStatement || st is SetCommandStatement)) return;
            switch (st)
            {
                case SelectStatement sel: Select(sel); return;
                case InsertStatement ins: Insert(ins.InsertSpecification, ins.WithCtesAndXmlNamespaces); return;
                case UpdateStatement up: Update(up.UpdateSpecification, up.WithCtesAndXmlNamespaces); return;
                case DeleteStatement del: Delete(del.DeleteSpecification, del.WithCtesAndXmlNamespaces); return;
                case MergeStatement me: Merge(me.MergeSpecification); return;
                case TruncateTableStatement tt:
                    Exec("TRUNCATE TABLE " + new Translator(this).Table(tt.TableName) + " RESTART IDENTITY");
                    return;
                case DeclareVariableStatement dv:
                    foreach (var d in dv.Declarations)
                    {
                        var t = SqlType.From(d.DataType);
                        Frame[d.VariableName.Value] = new Var { Type = t, Value = d.Value == null ? DBNull.Value : t.Coerce(Eval(d.Value)) };
                    }
                    return;
                case DeclareTableVariableStatement dt:
                    {
                        // Table variables live here as temporary tables, so a ROLLBACK undoes
                        // their rows and their creation. SQL Server table variables keep their
                        // rows through a rollback.
                        string name = "@" + dt.Body.VariableName.Value.TrimStart('@').ToLowerInvariant() + "_" + Interlocked.Increment(ref _tempCounter);
                        Exec("CREATE TEMP TABLE " + Translator.Q(name) + " (" + TableBody(dt.Body.Definition, null) + ")");
                        Frame[dt.Body.VariableName.Value] = new Var { Type = SqlType.Variant, TempTable = name };
                        return;
                    }
                case SetVariableStatement sv:
                    {
                        var v = GetVar(sv.Variable.Name) ?? throw new SqlError(137, 15, "Must declare the scalar variable \"" + sv.Variable.Name + "\".");
                        object val = Eval(sv.Expression);
                        if (sv.AssignmentKind != AssignmentKind.Equals)
                        {
                            var tr = new Translator(this);
                            string op = sv.AssignmentKind switch { AssignmentKind.AddEquals => "+", AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", _ => "/" };
                            val = Query("SELECT " + tr.Value(v.Value, v.Type) + " " + op + " " + tr.Value(val, SqlType.OfValue(val)), tr).Rows[0][0];
                        }
                        v.Value = v.Type.Coerce(val);
                        return;
                    }
                case PredicateSetStatement ps:
                    if ((ps.Options & SetOptions.NoCount) != 0) _noCount = ps.IsOn;
                    if ((ps.Options & SetOptions.FmtOnly) != 0) _fmtOnly = ps.IsOn;
                    return;
                case SetIdentityInsertStatement si:
                    {
                        string t = new Translator(this).Table(si.Table);
                        // Several tables may have IDENTITY_INSERT on at once here. SQL Server
                        // allows it for one table per session and raises an error for a second.
                        if (si.IsOn) _identityInsert.Add(t);
                        else
                        {
                            _identityInsert.Remove(t);
                            string col = IdentityColumn(t);
                            // Turning IDENTITY_INSERT off reseeds the sequence to the column's
                            // largest value plus one, even below the earlier next value: a max of
                            // 7 gives a next value of 8. SQL Server does not reseed on OFF; it
                            // only raises the current identity when an inserted value exceeds it.
                            if (col != null)
                                Query("SELECT setval(pg_get_serial_sequence(" + Translator.Lit(t) + ", " + Translator.Lit(col) + "), coalesce(max(" + Translator.Q(col) + "), 0) + 1, false) FROM " + t, null);
                        }
                        return;
                    }
                case SetCommandStatement gs:
                    foreach (var c in gs.Commands)
                        if (c is GeneralSetCommand g && g.CommandType == GeneralSetCommandType.DateFormat)
                        {
                            string f = (g.Parameter as StringLiteral)?.Value ?? (g.Parameter as IdentifierLiteral)?.Value ?? "mdy";
                            // Only dmy and ymd are kept. myd, dym and ydm, which SQL Server
                            // accepts, fall back to MDY here.
                            Exec("SET DateStyle = 'ISO, " + (f.ToLowerInvariant() switch { "dmy" => "DMY", "ymd" => "YMD", _ => "MDY" }) + "'");
                        }
                    return;
                // These SET statements are accepted and do nothing. SET ROWCOUNT does not limit
                // affected or returned rows, and SET TRANSACTION ISOLATION LEVEL does not change
                // the isolation level.
                case SetStatisticsStatement: case SetTransactionIsolationLevelStatement: case SetRowCountStatement: case SetOnOffStatement:
                case SetErrorLevelStatement:
                    return;
                case UseStatement us:
                    {
                        string old = Database;
                        if (!OpenDatabase(us.DatabaseName.Value))
                            throw new SqlError(911, 16, "Database '" + us.DatabaseName.Value + "' does not exist. Make sure that the name is entered correctly.");
                        _resetFrom = null;
                        _w.EnvChange(1, Database, old);
                        _w.Message(false, 5701, 1, 0, "Changed database context to '" + Database + "'.", "", 1);
                        return;
                    }
                case CreateDatabaseStatement cd: CreateDatabase(cd.DatabaseName.Value); return;
                case DropDatabaseStatement dd:
                    foreach (var db in dd.Databases) DropDatabase(db.Value, dd.IsIfExists);
                    return;
                case AlterDatabaseStatement: return;
                case CreateTableStatement ct: CreateTable(ct); return;
                case AlterTableAddTableElementStatement at: AlterAdd(at); return;
                case AlterTableDropTableElementStatement adt: AlterDrop(adt); return;
                case AlterTableAlterColumnStatement aac: AlterColumn(aac); return;
                // ALTER TABLE NOCHECK/CHECK CONSTRAINT and ENABLE/DISABLE TRIGGER are accepted and
                // do nothing here.
                case AlterTableConstraintModificationStatement: case AlterTableTriggerModificationStatement: return;
                case CreateIndexStatement ci: CreateIndex(ci); return;
                case DropIndexStatement di:
                    foreach (var c in di.DropIndexClauses)
                        if (c is DropIndexClause dc) Exec("DROP INDEX IF EXISTS " + Translator.Id(dc.Index));
                    return;
                case ViewStatementBody vb: CreateView(vb); return;
                case ProcedureStatementBody pb: SaveModule(pb.ProcedureReference.Name, "P", pb, pb is AlterProcedureStatement); return;
                case FunctionStatementBody fb: CreateFunction(fb); return;
                case TriggerStatementBody tb:
                    SaveModule(tb.Name, "TR", tb, tb is AlterTriggerStatement);
                    Plpgsql.CreateTrigger(this, tb);
                    return;
                case DropObjectsStatement dob: DropObjects(dob); return;
                case ExecuteStatement ex: Execute(ex.ExecuteSpecification); return;
                case BeginTransactionStatement: Begin(); return;
                case CommitTransactionStatement: Commit(false); return;
                case RollbackTransactionStatement rb:
                    Rollback(rb.Name == null ? null : rb.Name.Identifier?.Value ?? (rb.Name.ValueExpression is VariableReference vr ? GetVar(vr.Name)?.Value?.ToString() : null));
                    return;
                case SaveTransactionStatement sv2:
                    Exec("SAVEPOINT " + Translator.Q("sp_" + sv2.Name.Identifier.Value.ToLowerInvariant()));
                    return;
                case PrintStatement pr:
                    _w.Message(false, 0, 1, 0, Convert.ToString(Eval(pr.Expression)) ?? "", "", 1);
                    return;
                case RaiseErrorStatement re: RaiseError(re); return;
                case ThrowStatement th:
                    if (th.ErrorNumber == null) throw CaughtError ?? new SqlError(10704, 16, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                    throw new SqlError(Convert.ToInt32(Eval(th.ErrorNumber)), 16, Convert.ToString(Eval(th.Message))) { State = Convert.ToByte(Eval(th.State)) };
                case BackupDatabaseStatement bd: Backup(bd); return;
                case RestoreStatement rs: Restore(rs); return;
                case InsertBulkStatement ib:
                    _bulkTarget = (new Translator(this).Table(ib.To), ib.ColumnDefinitions.Select(c => Translator.Id(c.Column.ColumnIdentifier)).ToList());
                    return;
                // These are accepted without effect: WAITFOR does not wait, and GRANT, DENY and
                // REVOKE change no permissions.
                case CheckpointStatement: case DbccStatement: case GrantStatement: case DenyStatement: case RevokeStatement: case WaitForStatement:
                    return;
            }
            throw Translator.Unsupported(st);
        }

        // ------------------------------------------------------------------ queries and DML
        void Select(SelectStatement sel)
        {
            var tr = new Translator(this);
            if (sel.QueryExpression is QuerySpecification qs && qs.SelectElements.Any(e => e is SelectSetVariable))
            {
                var assign = new List<string>();
                string body = tr.With(sel.WithCtesAndXmlNamespaces) + tr.Spec(qs, null, assign);
                var rs = Query(body, tr);
                if (rs.Rows.Count > 0)
                {
                    var last = rs.Rows[^1];
                    for (int i = 0; i < assign.Count; i++)
                    {
                        var v = GetVar(assign[i]);
                        v.Value = v.Type.Coerce(last[i]);
                    }
                }
                RowCount = rs.Rows.Count;
                return;
            }
            var names = new List<string>();
            string q = tr.Query(sel.QueryExpression, names, sel.WithCtesAndXmlNamespaces);
            if (sel.Into != null)
            {
                bool temp = sel.Into.BaseIdentifier.Value.StartsWith("#");
                var created = Query("CREATE " + (temp ? "TEMP " : "") + "TABLE " + tr.Table(sel.Into) + " AS " + q, tr);
                RowCount = created.Affected;
                DoneStatement(0xC1, RowCount, true);
                return;
            }
            SendResult(Query(_fmtOnly ? "SELECT * FROM (" + q + ") AS \"_fmt\" LIMIT 0" : q, tr, names));
        }

        string IdentityColumn(string table)
        {
            string key = Database + "|" + table;
            lock (_identityCol)
                if (_identityCol.TryGetValue(key, out var c)) return c;
            using var cmd = new NpgsqlCommand("SELECT attname::text FROM pg_attribute WHERE attrelid = to_regclass($1) AND attidentity <> '' AND attnum > 0", Pg);
            cmd.Parameters.AddWithValue(table);
            string col = cmd.ExecuteScalar() as string;
            lock (_identityCol) _identityCol[key] = col;
            return col;
        }
        void DdlChanged() { lock (_identityCol) _identityCol.Clear(); }

        string Target(TableReference t, Translator tr) => t switch
        {
            NamedTableReference n => tr.Table(n.SchemaObject),
            VariableTableReference v => Translator.Q(GetVar(v.Variable.Name)?.TempTable ?? throw new SqlError(1087, 15, "Must declare the table variable \"" + v.Variable.Name + "\".")),
            _ => throw Translator.Unsupported(t)
        };

        string Returning(OutputClause oc, Translator tr, List<string> names)
        {
            if (oc == null) return "";
            var items = new List<string>();
            foreach (var el in oc.SelectColumns)
            {
                if (el is SelectScalarExpression se)
                {
                    string x = se.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null && cr.MultiPartIdentifier.Identifiers.Count == 2
                        && (cr.MultiPartIdentifier.Identifiers[0].Value.Equals("inserted", StringComparison.OrdinalIgnoreCase) || cr.MultiPartIdentifier.Identifiers[0].Value.Equals("deleted", StringComparison.OrdinalIgnoreCase))
                        ? Translator.Id(cr.MultiPartIdentifier.Identifiers[1]) : tr.Expr(se.Expression);
                    items.Add(x);
                    names.Add(se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression c2 ? c2.MultiPartIdentifier.Identifiers.Last().Value : ""));
                }
                else { items.Add("*"); names.Add(null); }
            }
            return " RETURNING " + string.Join(", ", items);
        }

        public string InsertSql(InsertSpecification ins, WithCtesAndXmlNamespaces ctes, Translator tr)
        {
            string table = Target(ins.Target, tr);
            var sb = new StringBuilder("INSERT INTO ").Append(table);
            if (ins.Columns.Count > 0) sb.Append(" (").Append(string.Join(", ", ins.Columns.Select(c => Translator.Id(c.MultiPartIdentifier.Identifiers.Last())))).Append(")");
            if (_identityInsert.Contains(table)) sb.Append(" OVERRIDING SYSTEM VALUE");
            switch (ins.InsertSource)
            {
                case ValuesInsertSource vs:
                    if (vs.IsDefaultValues) sb.Append(" DEFAULT VALUES");
                    else sb.Append(" VALUES ").Append(string.Join(", ", vs.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(tr.Expr)) + ")")));
                    break;
                case SelectInsertSource ss: sb.Append(" ").Append(tr.Query(ss.Select, null, ctes)); break;
                default: throw Translator.Unsupported(ins.InsertSource);
            }
            return sb.ToString();
        }

        void Insert(InsertSpecification ins, WithCtesAndXmlNamespaces ctes)
        {
            var tr = new Translator(this);
            string table = Target(ins.Target, tr);
            var sb = new StringBuilder();
            switch (ins.InsertSource)
            {
                case ValuesInsertSource: case SelectInsertSource: sb.Append(InsertSql(ins, ctes, tr)); break;
                case ExecuteInsertSource es:
                    {
                        var rows = Capture(() => Execute(es.Execute));
                        if (rows.Rows.Count == 0) { DoneStatement(0xC3, 0, true); return; }
                        sb.Append("INSERT INTO ").Append(table);
                        if (ins.Columns.Count > 0) sb.Append(" (").Append(string.Join(", ", ins.Columns.Select(c => Translator.Id(c.MultiPartIdentifier.Identifiers.Last())))).Append(")");
                        sb.Append(" VALUES ").Append(string.Join(", ", rows.Rows.Select(r => "(" + string.Join(", ", r.Select((v, i) => tr.Value(v, rows.Columns[i].Type))) + ")")));
                        break;
                    }
                default: throw Translator.Unsupported(ins.InsertSource);
            }
            var names = new List<string>();
            string ret = Returning(ins.OutputClause, tr, names);
            string idcol = ins.Target is NamedTableReference ? IdentityColumn(table) : null;
            if (ret.Length == 0 && idcol != null) ret = " RETURNING " + Translator.Q(idcol);
            else if (ret.Length > 0 && idcol != null) ret += ", " + Translator.Q(idcol);
            var rs = Query(sb + ret, tr, ins.OutputClause != null ? names.Concat(new[] { "" }).ToList() : null);
            long n = ret.Length > 0 ? rs.Rows.Count : rs.Affected;
            if (idcol != null && rs.Rows.Count > 0) Identity = Convert.ToDecimal(rs.Rows[^1][rs.Columns.Count - 1]);
            RowCount = n;
            if (ins.OutputClause != null)
            {
                if (idcol != null) { rs.Columns.RemoveAt(rs.Columns.Count - 1); for (int i = 0; i < rs.Rows.Count; i++) rs.Rows[i] = rs.Rows[i][..^1]; }
                SendResult(rs);
                return;
            }
            DoneStatement(0xC3, n, true);
        }

        /// <summary>The table reference in FROM that an UPDATE/DELETE target names (by alias or table name).</summary>
        static TableReference FindTarget(TableReference r, string name)
        {
            switch (r)
            {
                case NamedTableReference n:
                    return (n.Alias != null ? n.Alias.Value : n.SchemaObject.BaseIdentifier.Value).Equals(name, StringComparison.OrdinalIgnoreCase) ? n : null;
                case VariableTableReference v:
                    return (v.Alias != null ? v.Alias.Value : v.Variable.Name).Equals(name, StringComparison.OrdinalIgnoreCase) ? v : null;
                case JoinTableReference j: return FindTarget(j.FirstTableReference, name) ?? FindTarget(j.SecondTableReference, name);
                case JoinParenthesisTableReference jp: return FindTarget(jp.Join, name);
            }
            return null;
        }

        (string head, string extraWhere, string from) TargetWithFrom(TableReference target, FromClause from, Translator tr, string keyword)
        {
            string tname = target is NamedTableReference nt ? nt.SchemaObject.BaseIdentifier.Value : ((VariableTableReference)target).Variable.Name;
            if (from == null) return (Target(target, tr) + (target is NamedTableReference n2 && n2.Alias != null ? " AS " + Translator.Id(n2.Alias) : ""), null, null);
            TableReference found = null;
            foreach (var r in from.TableReferences) { found = FindTarget(r, tname); if (found != null) break; }
            if (found == null)
                return (Target(target, tr), null, string.Join(", ", from.TableReferences.Select(tr.TableRef)));
            string alias = found is NamedTableReference fn ? (fn.Alias != null ? Translator.Id(fn.Alias) : Translator.Q(fn.SchemaObject.BaseIdentifier.Value.ToLowerInvariant()))
                : Translator.Q((((VariableTableReference)found).Alias?.Value ?? ((VariableTableReference)found).Variable.Name).ToLowerInvariant());
            string real = Target(found, tr);
            using (var cmd = new NpgsqlCommand("SELECT attname::text FROM pg_attribute WHERE attrelid = to_regclass($1) AND attnum > 0 AND NOT attisdropped", Pg))
            {
                cmd.Parameters.AddWithValue(real);
                var cols = new HashSet<string>();
                using (var r = cmd.ExecuteReader()) while (r.Read()) cols.Add(r.GetString(0));
                tr.TargetColumns = cols; tr.TargetAlias = alias;
            }
            return (real + " AS \"__t\"", "\"__t\".ctid = " + alias + ".ctid", string.Join(", ", from.TableReferences.Select(tr.TableRef)));
        }

        public string UpdateSql(UpdateSpecification up, WithCtesAndXmlNamespaces ctes, Translator tr, List<string> names)
        {
            string with = tr.With(ctes);
            var (head, extra, from) = TargetWithFrom(up.Target, up.FromClause, tr, "FROM");
            var sets = new List<string>();
            foreach (var sc in up.SetClauses)
            {
                if (sc is AssignmentSetClause a && a.Column != null)
                {
                    string col = Translator.Id(a.Column.MultiPartIdentifier.Identifiers.Last());
                    string val = tr.Expr(a.NewValue);
                    if (a.AssignmentKind != AssignmentKind.Equals)
                    {
                        string op = a.AssignmentKind switch { AssignmentKind.AddEquals => "+", AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", _ => "/" };
                        val = col + " " + op + " (" + val + ")";
                    }
                    sets.Add(col + " = " + val);
                }
                else throw Translator.Unsupported(sc);
            }
            string where = up.WhereClause != null ? tr.Bool(up.WhereClause.SearchCondition) : null;
            if (up.TopRowFilter != null) throw Translator.Unsupported(up.TopRowFilter);
            return with + "UPDATE " + head + " SET " + string.Join(", ", sets) + (from != null ? " FROM " + from : "")
                + Where(extra, where) + Returning(up.OutputClause, tr, names);
        }

        void Update(UpdateSpecification up, WithCtesAndXmlNamespaces ctes)
        {
            var tr = new Translator(this);
            var names = new List<string>();
            var rs = Query(UpdateSql(up, ctes, tr, names), tr, names);
            RowCount = up.OutputClause != null ? rs.Rows.Count : rs.Affected;
            if (up.OutputClause != null) { SendResult(rs); return; }
            DoneStatement(0xC5, RowCount, true);
        }

        static string Where(string a, string b) =>
            a == null && b == null ? "" : " WHERE " + (a != null && b != null ? a + " AND (" + b + ")" : a ?? b);

        public string DeleteSql(DeleteSpecification del, WithCtesAndXmlNamespaces ctes, Translator tr, List<string> names)
        {
            string with = tr.With(ctes);
            var (head, extra, from) = TargetWithFrom(del.Target, del.FromClause, tr, "USING");
            string where = del.WhereClause != null ? tr.Bool(del.WhereClause.SearchCondition) : null;
            if (del.TopRowFilter != null)
                where = "ctid IN (SELECT ctid FROM " + head + Where(null, where) + " LIMIT (" + tr.Expr(del.TopRowFilter.Expression) + "))";
            return with + "DELETE FROM " + head + (from != null ? " USING " + from : "") + Where(extra, where) + Returning(del.OutputClause, tr, names);
        }

        void Delete(DeleteSpecification del, WithCtesAndXmlNamespaces ctes)
        {
            var tr = new Translator(this);
            var names = new List<string>();
            var rs = Query(DeleteSql(del, ctes, tr, names), tr, names);
            RowCount = del.OutputClause != null ? rs.Rows.Count : rs.Affected;
            if (del.OutputClause != null) { SendResult(rs); return; }
            DoneStatement(0xC4, RowCount, true);
        }

        void Merge(MergeSpecification m)
        {
            var tr = new Translator(this);
            var sb = new StringBuilder("MERGE INTO ").Append(Target(m.Target, tr));
            if (m.TableAlias != null) sb.Append(" AS ").Append(Translator.Id(m.TableAlias));
            else if (m.Target is NamedTableReference nt && nt.Alias != null) sb.Append(" AS ").Append(Translator.Id(nt.Alias));
            sb.Append(" USING ").Append(tr.TableRef(m.TableReference)).Append(" ON ").Append(tr.Bool(m.SearchCondition));
            foreach (var a in m.ActionClauses)
            {
                if (a.Condition == MergeCondition.NotMatchedBySource) throw Translator.Unsupported(a);
                sb.Append(a.Condition == MergeCondition.Matched ? " WHEN MATCHED" : " WHEN NOT MATCHED");
                if (a.SearchCondition != null) sb.Append(" AND ").Append(tr.Bool(a.SearchCondition));
                sb.Append(" THEN ");
                switch (a.Action)
                {
                    case UpdateMergeAction u:
                        sb.Append("UPDATE SET ").Append(string.Join(", ", u.SetClauses.Cast<AssignmentSetClause>().Select(s =>
                            Translator.Id(s.Column.MultiPartIdentifier.Identifiers.Last()) + " = " + tr.Expr(s.NewValue))));
                        break;
                    case DeleteMergeAction: sb.Append("DELETE"); break;
                    case InsertMergeAction i:
                        if (i.Columns.Count > 0) sb.Append("INSERT (").Append(string.Join(", ", i.Columns.Select(c => Translator.Id(c.MultiPartIdentifier.Identifiers.Last())))).Append(")");
                        else sb.Append("INSERT");
                        sb.Append(" VALUES (").Append(string.Join(", ", i.Source.RowValues[0].ColumnValues.Select(tr.Expr))).Append(")");
                        break;
                }
            }
            // An OUTPUT clause on MERGE is never read, so no output rows come back as SQL Server
            // would send them.
            var rs = Query(sb.ToString(), tr);
            RowCount = rs.Affected;
            DoneStatement(0xC5, RowCount, true);
        }

        /// <summary>Runs an action whose result sets are captured rather than sent (INSERT ... EXEC).</summary>
        ResultSet Capture(Action a)
        {
            var saved = _captured;
            _captured = new List<ResultSet>();
            // Only the last result set is kept. So INSERT ... EXEC of a procedure that returns two
            // result sets inserts only the second one's rows, while SQL Server inserts the rows of
            // both.
            try { a(); return _captured.LastOrDefault() ?? new ResultSet(); }
            finally { _captured = saved; }
        }

        // ------------------------------------------------------------------ DDL
        string ColumnDef(ColumnDefinition c, string table)
        {
            Catalog.Remember(c.ColumnIdentifier.Value, Pg);
            var tr = new Translator(this);
            var sb = new StringBuilder(Translator.Id(c.ColumnIdentifier)).Append(' ');
            if (c.ComputedColumnExpression != null)
            {
                // A computed column is always numeric and STORED here, whatever its expression's
                // type. SQL Server takes the type from the expression and does not persist the
                // column unless told to.
                return sb.Append("numeric GENERATED ALWAYS AS (").Append(tr.Expr(c.ComputedColumnExpression)).Append(") STORED").ToString();
            }
            var t = SqlType.From(c.DataType);
            sb.Append(t.PgType());
            // Identity columns are GENERATED BY DEFAULT, so an INSERT may give them explicit
            // values without IDENTITY_INSERT. SQL Server rejects that with an error.
            if (c.IdentityOptions != null)
                sb.Append(" GENERATED BY DEFAULT AS IDENTITY (START WITH ").Append(c.IdentityOptions.IdentitySeed != null ? tr.Expr(c.IdentityOptions.IdentitySeed) : "1")
                  .Append(" INCREMENT BY ").Append(c.IdentityOptions.IdentityIncrement != null ? tr.Expr(c.IdentityOptions.IdentityIncrement) : "1").Append(")");
            if (c.DefaultConstraint != null) sb.Append(" DEFAULT ").Append(tr.Expr(c.DefaultConstraint.Expression));
            foreach (var k in c.Constraints)
            {
                if (k is NullableConstraintDefinition nc) sb.Append(nc.Nullable ? " NULL" : " NOT NULL");
                else sb.Append(' ').Append(Constraint(k, c.ColumnIdentifier));
            }
            return sb.ToString();
        }

        string Constraint(ConstraintDefinition k, Identifier column)
        {
            var tr = new Translator(this);
            string name = "";
            if (k.ConstraintIdentifier != null) { Catalog.Remember(k.ConstraintIdentifier.Value, Pg); name = "CONSTRAINT " + Translator.Id(k.ConstraintIdentifier) + " "; }
            string Cols(IEnumerable<ColumnReferenceExpression> cs) => string.Join(", ", cs.Select(c => Translator.Id(c.MultiPartIdentifier.Identifiers.Last())));
            switch (k)
            {
                case UniqueConstraintDefinition u:
                    return name + (u.IsPrimaryKey ? "PRIMARY KEY" : "UNIQUE") + (u.Columns.Count > 0 ? " (" + Cols(u.Columns.Select(c => c.Column)) + ")" : "");
                case ForeignKeyConstraintDefinition f:
                    {
                        string s = (f.Columns.Count > 0 ? name + "FOREIGN KEY (" + string.Join(", ", f.Columns.Select(Translator.Id)) + ") " : name)
                            + "REFERENCES " + tr.Table(f.ReferenceTableName) + (f.ReferencedTableColumns.Count > 0 ? " (" + string.Join(", ", f.ReferencedTableColumns.Select(Translator.Id)) + ")" : "");
                        // Only CASCADE and SET NULL on delete and CASCADE on update are carried
                        // over. SET DEFAULT, and SET NULL on update, become the default no-action
                        // behaviour.
                        if (f.DeleteAction == DeleteUpdateAction.Cascade) s += " ON DELETE CASCADE";
                        else if (f.DeleteAction == DeleteUpdateAction.SetNull) s += " ON DELETE SET NULL";
                        if (f.UpdateAction == DeleteUpdateAction.Cascade) s += " ON UPDATE CASCADE";
                        return s;
                    }
                case CheckConstraintDefinition ch: return name + "CHECK (" + tr.Bool(ch.CheckCondition) + ")";
                case DefaultConstraintDefinition d: return "DEFAULT " + tr.Expr(d.Expression);
            }
            throw Translator.Unsupported(k);
        }

        string TableBody(TableDefinition def, string table)
        {
            var parts = def.ColumnDefinitions.Select(c => ColumnDef(c, table)).ToList();
            parts.AddRange(def.TableConstraints.Select(k => Constraint(k, null)));
            return string.Join(", ", parts);
        }

        void CreateTable(CreateTableStatement ct)
        {
            var tr = new Translator(this);
            string name = tr.Table(ct.SchemaObjectName);
            // A global ## temporary table also becomes a session TEMP table, visible only to this
            // session, unlike SQL Server's global temporary tables.
            bool temp = ct.SchemaObjectName.BaseIdentifier.Value.StartsWith("#");
            if (!temp) Catalog.Remember(ct.SchemaObjectName.BaseIdentifier.Value, Pg);
            Exec("CREATE " + (temp ? "TEMP " : "") + "TABLE " + name + " (" + TableBody(ct.Definition, name) + ")");
            if (ct.Definition.Indexes != null)
                foreach (var ix in ct.Definition.Indexes)
                    Exec("CREATE " + (ix.Unique ? "UNIQUE " : "") + "INDEX " + Translator.Id(ix.Name) + " ON " + name + " (" + string.Join(", ", ix.Columns.Select(c => Translator.Id(c.Column.MultiPartIdentifier.Identifiers.Last()))) + ")");
            DdlChanged();
        }

        void AlterAdd(AlterTableAddTableElementStatement at)
        {
            string t = new Translator(this).Table(at.SchemaObjectName);
            var parts = at.Definition.ColumnDefinitions.Select(c => "ADD COLUMN " + ColumnDef(c, t)).ToList();
            foreach (var k in at.Definition.TableConstraints)
            {
                // Under WITH NOCHECK only a foreign key is added NOT VALID. A CHECK constraint
                // added WITH NOCHECK is still tested against existing rows here, unlike SQL
                // Server.
                if (k is DefaultConstraintDefinition d)
                    parts.Add("ALTER COLUMN " + Translator.Id(d.Column) + " SET DEFAULT " + new Translator(this).Expr(d.Expression));
                else
                    parts.Add("ADD " + Constraint(k, null) + (at.ExistingRowsCheckEnforcement == ConstraintEnforcement.NoCheck && k is ForeignKeyConstraintDefinition ? " NOT VALID" : ""));
            }
            if (parts.Count > 0) Exec("ALTER TABLE " + t + " " + string.Join(", ", parts));
            DdlChanged();
        }

        void AlterDrop(AlterTableDropTableElementStatement adt)
        {
            string t = new Translator(this).Table(adt.SchemaObjectName);
            foreach (var e in adt.AlterTableDropTableElements)
            {
                // Constraints are always dropped with IF EXISTS, so dropping a missing constraint
                // is silently accepted. SQL Server raises an error unless IF EXISTS is written.
                if (e.TableElementType == TableElementType.Column)
                    Exec("ALTER TABLE " + t + " DROP COLUMN " + (e.IsIfExists ? "IF EXISTS " : "") + Translator.Id(e.Name));
                else
                    Exec("ALTER TABLE " + t + " DROP CONSTRAINT IF EXISTS " + Translator.Id(e.Name));
            }
            DdlChanged();
        }

        void AlterColumn(AlterTableAlterColumnStatement ac)
        {
            string t = new Translator(this).Table(ac.SchemaObjectName);
            string col = Translator.Id(ac.ColumnIdentifier);
            if (ac.DataType != null)
            {
                string pt = SqlType.From(ac.DataType).PgType();
                Exec("ALTER TABLE " + t + " ALTER COLUMN " + col + " TYPE " + pt + " USING CAST(CAST(" + col + " AS text) AS " + pt + ")");
            }
            string opt = ac.AlterTableAlterColumnOption.ToString();
            // When ALTER COLUMN names neither NULL nor NOT NULL, the column's nullability is left
            // as it was. SQL Server by default makes the column nullable in that case.
            if (opt == "NotNull") Exec("ALTER TABLE " + t + " ALTER COLUMN " + col + " SET NOT NULL");
            else if (opt == "Null") Exec("ALTER TABLE " + t + " ALTER COLUMN " + col + " DROP NOT NULL");
            DdlChanged();
        }

        void CreateIndex(CreateIndexStatement ci)
        {
            var tr = new Translator(this);
            Catalog.Remember(ci.Name.Value, Pg);
            string sql = "CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX " + Translator.Id(ci.Name) + " ON " + tr.Table(ci.OnName) + " ("
                + string.Join(", ", ci.Columns.Select(c => Translator.Id(c.Column.MultiPartIdentifier.Identifiers.Last()) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")";
            if (ci.IncludeColumns.Count > 0) sql += " INCLUDE (" + string.Join(", ", ci.IncludeColumns.Select(c => Translator.Id(c.MultiPartIdentifier.Identifiers.Last()))) + ")";
            if (ci.FilterPredicate != null) sql += " WHERE " + tr.Bool(ci.FilterPredicate);
            if (tr.Params.Count > 0) throw Translator.Unsupported(ci);
            Exec(sql);
        }

        void CreateView(ViewStatementBody vb)
        {
            var tr = new Translator(this);
            Catalog.Remember(vb.SchemaObjectName.BaseIdentifier.Value, Pg);
            string name = tr.Table(vb.SchemaObjectName);
            var names = new List<string>();
            string q = tr.Query(vb.SelectStatement.QueryExpression, names, vb.SelectStatement.WithCtesAndXmlNamespaces);
            if (tr.Params.Count > 0) throw Translator.Unsupported(vb);
            foreach (var n in names) if (!string.IsNullOrEmpty(n)) Catalog.Remember(n, Pg);
            string cols = vb.Columns.Count > 0 ? " (" + string.Join(", ", vb.Columns.Select(Translator.Id)) + ")" : "";
            if (vb is CreateViewStatement)
            {
                using var chk = new NpgsqlCommand("SELECT to_regclass($1) IS NOT NULL", Pg);
                chk.Parameters.AddWithValue(name);
                if ((bool)chk.ExecuteScalar()) throw new SqlError(2714, 16, "There is already an object named '" + vb.SchemaObjectName.BaseIdentifier.Value + "' in the database.");
            }
            // ALTER VIEW drops and recreates the view without checking that it exists, so altering
            // a missing view creates it. SQL Server raises an error instead.
            Exec("DROP VIEW IF EXISTS " + name);
            Exec("CREATE VIEW " + name + cols + " AS " + q);
        }

        string ModuleText(TSqlFragment f)
        {
            var sb = new StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
            return sb.ToString();
        }

        void SaveModule(SchemaObjectName n, string type, TSqlFragment body, bool alter)
        {
            string db = n.DatabaseIdentifier != null ? SchemaOf(n.DatabaseIdentifier.Value) : SchemaOf(Database);
            string lname = n.BaseIdentifier.Value.ToLowerInvariant();
            Catalog.Remember(n.BaseIdentifier.Value, Pg);
            // ALTER PROCEDURE, FUNCTION or TRIGGER upserts the row, so altering a module that does
            // not exist creates it. SQL Server raises an error instead.
            bool createOnly = body is CreateProcedureStatement || body is CreateFunctionStatement || body is CreateTriggerStatement;
            using var cmd = new NpgsqlCommand(createOnly
                ? "INSERT INTO _tsql.modules(db, lname, type, definition) VALUES ($1, $2, $3, $4)"
                : "INSERT INTO _tsql.modules(db, lname, type, definition) VALUES ($1, $2, $3, $4) ON CONFLICT (db, lname) DO UPDATE SET definition = excluded.definition, type = excluded.type, modify_date = localtimestamp", Pg);
            cmd.Parameters.AddWithValue(db); cmd.Parameters.AddWithValue(lname); cmd.Parameters.AddWithValue(type); cmd.Parameters.AddWithValue(ModuleText(body));
            try { cmd.ExecuteNonQuery(); }
            catch (PostgresException pe) when (pe.SqlState == "23505")
            {
                throw new SqlError(2714, 16, "There is already an object named '" + n.BaseIdentifier.Value + "' in the database.");
            }
        }

        void CreateFunction(FunctionStatementBody fb)
        {
            string type = fb.ReturnType switch { ScalarFunctionReturnType => "FN", SelectFunctionReturnType => "IF", _ => "TF" };
            SaveModule(fb.Name, type, fb, fb is AlterFunctionStatement);
            if (TranCount > 0) Exec("SAVEPOINT _fn");
            try { Plpgsql.CreateFunction(this, fb); }
            catch (Exception e) when (e is SqlError || e is PostgresException)
            {
                if (TranCount > 0) Exec("ROLLBACK TO SAVEPOINT _fn");
                Console.Error.WriteLine("function " + fb.Name.BaseIdentifier.Value + " kept as T-SQL only: " + e.Message);
            }
        }

        void DropObjects(DropObjectsStatement d)
        {
            var tr = new Translator(this);
            foreach (var o in d.Objects)
            {
                string lname = o.BaseIdentifier.Value.ToLowerInvariant();
                string db = o.DatabaseIdentifier != null ? SchemaOf(o.DatabaseIdentifier.Value) : SchemaOf(Database);
                switch (d)
                {
                    case DropTableStatement:
                        if (!d.IsIfExists && !Exists(tr.Table(o))) throw new SqlError(3701, 11, "Cannot drop the table '" + o.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
                        // CASCADE also drops views and foreign keys that depend on the table. SQL
                        // Server refuses to drop a table that a foreign key references.
                        Exec("DROP TABLE IF EXISTS " + tr.Table(o) + " CASCADE");
                        break;
                    case DropViewStatement:
                        if (!d.IsIfExists && !Exists(tr.Table(o))) throw new SqlError(3701, 11, "Cannot drop the view '" + o.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
                        Exec("DROP VIEW IF EXISTS " + tr.Table(o) + " CASCADE");
                        break;
                    default:
                        {
                            // The module row is deleted whatever its type, so DROP PROCEDURE also
                            // removes a function or trigger of that name. SQL Server rejects that.
                            using var cmd = new NpgsqlCommand("DELETE FROM _tsql.modules WHERE db = $1 AND lname = $2 RETURNING type", Pg);
                            cmd.Parameters.AddWithValue(db); cmd.Parameters.AddWithValue(lname);
                            string type = cmd.ExecuteScalar() as string;
                            if (type == null && !d.IsIfExists)
                                throw new SqlError(3701, 11, "Cannot drop the object '" + o.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
                            if (type == "FN" || type == "TF" || type == "IF")
                                Plpgsql.DropFunctions(this, db, lname);
                            if (type == "TR")
                                foreach (var ev in new[] { "__ins", "__upd", "__del" })
                                    Exec("DROP FUNCTION IF EXISTS " + Translator.Q(db) + "." + Translator.Q(lname + ev) + "() CASCADE");
                            break;
                        }
                }
            }
            DdlChanged();
        }

        bool Exists(string regclass)
        {
            using var chk = new NpgsqlCommand("SELECT to_regclass($1) IS NOT NULL", Pg);
            chk.Parameters.AddWithValue(regclass);
            return (bool)chk.ExecuteScalar();
        }

        void CreateDatabase(string name)
        {
            using (var cmd = new NpgsqlCommand("INSERT INTO _tsql.databases(name, schema_name) VALUES ($1, $2) ON CONFLICT DO NOTHING", Pg))
            {
                cmd.Parameters.AddWithValue(name); cmd.Parameters.AddWithValue(SchemaOf(name));
                if (cmd.ExecuteNonQuery() == 0) throw new SqlError(1801, 16, "Database '" + name + "' already exists. Choose a different database name.");
            }
            Exec("CREATE SCHEMA IF NOT EXISTS " + Translator.Q(SchemaOf(name)));
        }

        void DropDatabase(string name, bool ifExists)
        {
            using (var cmd = new NpgsqlCommand("DELETE FROM _tsql.databases WHERE name = $1::public.citext", Pg))
            {
                cmd.Parameters.AddWithValue(name);
                if (cmd.ExecuteNonQuery() == 0)
                {
                    if (ifExists) return;
                    throw new SqlError(3701, 11, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
                }
            }
            using (var cmd = new NpgsqlCommand("DELETE FROM _tsql.modules WHERE db = $1", Pg)) { cmd.Parameters.AddWithValue(SchemaOf(name)); cmd.ExecuteNonQuery(); }
            Exec("DROP SCHEMA IF EXISTS " + Translator.Q(SchemaOf(name)) + " CASCADE");
        }

        // ------------------------------------------------------------------ EXEC
        void Execute(ExecuteSpecification spec)
        {
            switch (spec.ExecutableEntity)
            {
                case ExecutableStringList sl:
                    {
                        string text = string.Concat(sl.Strings.Select(s => Convert.ToString(Eval(s))));
                        var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                        _frames.Push(frame);
                        // Temporary tables made inside the dynamic batch outlive it here. SQL
                        // Server drops a #table created in EXEC of a string when that batch ends.
                        try { RunStatements(Parse(text).Batches.SelectMany(b => b.Statements).ToList()); }
                        catch (ReturnSignal) { }
                        finally { _frames.Pop(); }
                        return;
                    }
                case ExecutableProcedureReference pr:
                    {
                        string name;
                        if (pr.ProcedureReference.ProcedureVariable != null) name = Convert.ToString(GetVar(pr.ProcedureReference.ProcedureVariable.Name)?.Value);
                        else
                        {
                            var n = pr.ProcedureReference.ProcedureReference.Name;
                            name = (n.DatabaseIdentifier != null ? n.DatabaseIdentifier.Value + ".." : "") + n.BaseIdentifier.Value;
                        }
                        var args = new List<(string name, bool output, SqlType type, object value)>();
                        foreach (var p in pr.Parameters)
                        {
                            object v = p.ParameterValue is DefaultLiteral ? new DefaultMarker() : Eval(p.ParameterValue);
                            args.Add((p.Variable?.Name, p.IsOutput, SqlType.OfValue(v), v));
                        }
                        Dictionary<string, object> outs;
                        int ret;
                        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ret = ExecSql(args, out outs);
                        else ret = CallProcedure(name, args, out outs);
                        for (int i = 0; i < pr.Parameters.Count; i++)
                        {
                            var p = pr.Parameters[i];
                            if (p.IsOutput && p.ParameterValue is VariableReference vr)
                            {
                                string key = p.Variable?.Name ?? "#" + i;
                                if (key != null && outs.TryGetValue(key, out var ov)) { var v = GetVar(vr.Name); v.Value = v.Type.Coerce(ov); }
                            }
                        }
                        if (spec.Variable != null) GetVar(spec.Variable.Name).Value = ret;
                        return;
                    }
            }
            throw Translator.Unsupported(spec);
        }

        int ExecSql(List<(string name, bool output, SqlType type, object value)> args, out Dictionary<string, object> outs)
        {
            outs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            for (int i = 2; i < args.Count; i++) frame[args[i].name] = new Var { Type = args[i].type, Value = args[i].value };
            if (args.Count > 1 && args[1].value is string decl && decl.Length > 0) DeclareParams(decl, frame);
            _frames.Push(frame);
            // As with EXEC of a string, #tables made here persist after the call, unlike in SQL
            // Server.
            try { RunStatements(Parse(Convert.ToString(args[0].value)).Batches.SelectMany(b => b.Statements).ToList()); }
            catch (ReturnSignal) { }
            finally { _frames.Pop(); }
            for (int i = 2; i < args.Count; i++) if (args[i].output) outs[args[i].name] = frame[args[i].name].Value;
            return 0;
        }

        bool SystemProcedure(string lname, List<(string name, bool output, SqlType type, object value)> args)
        {
            switch (lname)
            {
                case "sp_rename":
                    {
                        string from = Convert.ToString(args[0].value), to = Convert.ToString(args[1].value);
                        string kind = args.Count > 2 ? Convert.ToString(args[2].value).ToUpperInvariant() : "OBJECT";
                        var parts = from.Replace("[", "").Replace("]", "").Split('.').Where(p => !p.Equals("dbo", StringComparison.OrdinalIgnoreCase)).ToArray();
                        Catalog.Remember(to, Pg);
                        if (kind == "COLUMN")
                            Exec("ALTER TABLE " + Translator.Q(parts[0].ToLowerInvariant()) + " RENAME COLUMN " + Translator.Q(parts[1].ToLowerInvariant()) + " TO " + Translator.Q(to.ToLowerInvariant()));
                        else
                            Exec("ALTER TABLE " + Translator.Q(parts[^1].ToLowerInvariant()) + " RENAME TO " + Translator.Q(to.ToLowerInvariant()));
                        // No caution message is sent after the rename, unlike SQL Server's
                        // sp_rename.
                        DdlChanged();
                        return true;
                    }
                case "sp_reset_connection": return true;
                case "sp_tablecollations_100":
                    {
                        string obj = Convert.ToString(args[0].value).Replace("[", "").Replace("]", "");
                        var tr = new Translator(this);
                        string table = tr.Value(obj.Split('.').Last().ToLowerInvariant(), SqlType.NVarChar);
                        SendResult(Query("SELECT a.attnum::int AS colid, _tsql.oname(a.attname::text) AS name, NULL::bytea AS tds_collation_100, "
                            + "CASE WHEN t.typname IN ('citext', 'text', 'varchar', 'bpchar') THEN 'SQL_Latin1_General_CP1_CI_AS' END AS collation_name "
                            + "FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = to_regclass(" + table + "::text) AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum", tr));
                        return true;
                    }
            }
            return false;
        }

        (string table, List<string> columns) _bulkTarget;

        /// <summary>The rows of an INSERT BULK (SqlBulkCopy): COLMETADATA, ROW tokens, DONE.</summary>
        void BulkLoad(Cur c)
        {
            var target = _bulkTarget;
            _bulkTarget = default;
            if (target.table == null) throw new SqlError(4804, 16, "While reading current row from host, a premature end-of-message was encountered.");
            var types = new List<byte[]>();
            long count = 0;
            while (!c.End)
            {
                byte tok = c.U8();
                if (tok == 0x81)
                {
                    int n = c.U16();
                    types.Clear();
                    for (int i = 0; i < n; i++) { c.U32(); c.U16(); types.Add(c.TypeInfoBytes()); c.Ucs2(c.U8()); }
                }
                else if (tok == 0xD1)
                {
                    var tr = new Translator(this);
                    var vals = types.Select(t => { var (ty, v) = c.ValueOf(t); return tr.Value(v, ty); }).ToList();
                    Query("INSERT INTO " + target.table + " (" + string.Join(", ", target.columns.Take(vals.Count)) + ") VALUES (" + string.Join(", ", vals) + ")", tr);
                    count++;
                }
                else break; // DONE
            }
            RowCount = count;
            _w.Done(0xFD, TdsWriter.DoneCount, 0xC3, count);
        }

        void RaiseError(RaiseErrorStatement re)
        {
            object first = Eval(re.FirstParameter);
            int sev = Convert.ToInt32(Eval(re.SecondParameter));
            int state = Convert.ToInt32(Eval(re.ThirdParameter));
            string msg = first is string s ? s : "Error " + first;
            int ai = 0;
            var args = re.OptionalParameters.Select(Eval).ToList();
            // Only the argument text is substituted; width, flags and the x/X hex form are
            // ignored. So %5d gives no padding, and %x with 255 gives 255, not ff as in SQL
            // Server.
            msg = System.Text.RegularExpressions.Regex.Replace(msg, "%[-+ 0#]*[0-9]*[sdiuxX]", m => ai < args.Count ? Convert.ToString(args[ai++]) : m.Value);
            if (sev <= 10) { _w.Message(false, 50000, (byte)state, (byte)sev, msg, "", 1); return; }
            throw new SqlError(first is string ? 50000 : Convert.ToInt32(first), (byte)sev, msg) { State = (byte)state, StatementOnly = sev < 20 };
        }
    }
}
