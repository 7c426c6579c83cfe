/*
 * Collects the parts of one SELECT statement and writes them out in SQL clause order only when
 * BuildQuery is called, so parts may be added in any order. Joins become text at once. WHERE and
 * HAVING keep WhereClause objects until the end, so a clause returned by AddWhere can still gain
 * conditions through AddClause before BuildQuery. Both condition sets are keyed by an integer
 * level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIO.Report.CodeEngine.Enums;

namespace WELMERIO.Report.CodeEngine
{
    /// <summary>
    /// Builds a SELECT statement from its parts: columns, the table (or derived table) it reads,
    /// joins, WHERE and HAVING conditions and GROUP BY expressions.
    /// Conditions added at the same level are joined with AND; the levels are joined with OR.
    /// </summary>
    public class SelectQueryBuilder
    {
        private readonly List<string> _columns = new List<string>();
        private readonly List<string> _tables = new List<string>();
        private readonly List<string> _joins = new List<string>();
        private readonly List<string> _groupBy = new List<string>();
        /// <summary>
        /// Maps each level to its clauses. SortedDictionary makes BuildQuery emit levels in
        /// ascending number, not in the order they were first used.
        /// </summary>
        private readonly SortedDictionary<int, List<WhereClause>> _where = new SortedDictionary<int, List<WhereClause>>();
        private readonly SortedDictionary<int, List<WhereClause>> _having = new SortedDictionary<int, List<WhereClause>>();

        public void SelectColumns(params string[] columns)
        {
            _columns.AddRange(columns);
        }

        public void SelectFromTable(string table)
        {
            _tables.Add(table);
        }

        /// <summary>
        /// Joins toTable under toAlias: ON toAlias.toColumn (comparison) fromTable.fromColumn.
        /// </summary>
        public void AddJoin(JoinType join, string toTable, string toAlias, string toColumn, Comparison comparison, string fromTable, string fromColumn)
        {
            // Example: AddJoin(Inner, "Items", "IT", "iItemCode", Equals, "IB", "iItemCode") gives
            // INNER JOIN Items AS IT ON IT.iItemCode = IB.iItemCode. The right side goes in as a
            // SqlLiteral, so Format does not quote it as text.
            _joins.Add(JoinKeyword(join) + " " + toTable + " AS " + toAlias + " ON "
                + WhereClause.Compare(toAlias + "." + toColumn, comparison, new SqlLiteral(fromTable + "." + fromColumn)));
        }

        /// <summary>
        /// Joins toTable under its own name: ON toTable.toColumn (comparison) fromTable.fromColumn.
        /// </summary>
        public void AddJoin(JoinType join, string toTable, string toColumn, Comparison comparison, string fromTable, string fromColumn)
        {
            _joins.Add(JoinKeyword(join) + " " + toTable + " ON "
                + WhereClause.Compare(toTable + "." + toColumn, comparison, new SqlLiteral(fromTable + "." + fromColumn)));
        }

        /// <summary>
        /// A join written out in full, put into the query as it stands.
        /// </summary>
        public void AddJoin(string joinText)
        {
            _joins.Add(joinText.Trim());
        }

        public WhereClause AddWhere(string field, Comparison comparison, object value)
        {
            return AddWhere(field, comparison, value, 1);
        }

        public WhereClause AddWhere(string field, Comparison comparison, object value, int level)
        {
            return AddWhere(new WhereClause(field, comparison, value), level);
        }

        /// <summary>
        /// The flag does not change where the clause goes. Like the ClauseAttachType and
        /// JoiningOperator overloads, this one puts the clause at level 1.
        /// </summary>
        public WhereClause AddWhere(string field, Comparison comparison, object value, bool andWithOthers)
        {
            return AddWhere(field, comparison, value, 1);
        }

        public WhereClause AddWhere(string field, Comparison comparison, object value, ClauseAttachType attach)
        {
            return AddWhere(field, comparison, value, 1);
        }

        public WhereClause AddWhere(string field, Comparison comparison, object value, JoiningOperator attach)
        {
            return AddWhere(field, comparison, value, 1);
        }

        public WhereClause AddWhere(WhereClause clause, ClauseAttachType attach)
        {
            return AddWhere(clause, 1);
        }

        /// <summary>
        /// The same object is stored and returned, so conditions added to it later with AddClause
        /// appear in the built query.
        /// </summary>
        public WhereClause AddWhere(WhereClause clause, int level)
        {
            Add(_where, clause, level);
            return clause;
        }

        public WhereClause AddHaving(string expression, Comparison comparison, object value)
        {
            return AddHaving(expression, comparison, value, 1);
        }

        public WhereClause AddHaving(string expression, Comparison comparison, object value, int level)
        {
            var clause = new WhereClause(expression, comparison, value);
            Add(_having, clause, level);
            return clause;
        }

        public void GroupBy(params string[] expressions)
        {
            _groupBy.AddRange(expressions);
        }

        public string BuildQuery()
        {
            var sb = new StringBuilder();
            // With no columns this gives SELECT *; several columns are separated by a comma and a
            // line break. Several tables in FROM are separated by commas, and the joins follow on
            // their own lines.
            sb.AppendLine("SELECT " + (_columns.Count == 0 ? "*" : string.Join("," + Environment.NewLine, _columns)));
            sb.AppendLine("FROM " + string.Join(", ", _tables));
            foreach (string join in _joins)
            {
                sb.AppendLine(join);
            }
            // WHERE, GROUP BY and HAVING are written in the order SQL requires, each only when it
            // has entries.
            if (_where.Count > 0)
            {
                sb.AppendLine("WHERE " + Conditions(_where));
            }
            if (_groupBy.Count > 0)
            {
                sb.AppendLine("GROUP BY " + string.Join("," + Environment.NewLine, _groupBy));
            }
            if (_having.Count > 0)
            {
                sb.AppendLine("HAVING " + Conditions(_having));
            }
            return sb.ToString();
        }

        private static void Add(SortedDictionary<int, List<WhereClause>> levels, WhereClause clause, int level)
        {
            List<WhereClause> clauses;
            if (!levels.TryGetValue(level, out clauses))
            {
                clauses = new List<WhereClause>();
                levels.Add(level, clauses);
            }
            clauses.Add(clause);
        }

        /// <summary>
        /// One level gives its clauses joined by AND; several levels give each level in
        /// parentheses, joined by OR. Example: level 1 holding a = 1 and b = 2, plus level 2
        /// holding c = 3, gives ((a = 1) AND (b = 2)) OR ((c = 3)), because each WhereClause adds
        /// its own parentheses.
        /// </summary>
        private static string Conditions(SortedDictionary<int, List<WhereClause>> levels)
        {
            if (levels.Count == 1)
            {
                return string.Join(" AND ", levels.Values.First());
            }
            return string.Join(" OR ", levels.Values.Select(l => "(" + string.Join(" AND ", l) + ")"));
        }

        private static string JoinKeyword(JoinType join)
        {
            switch (join)
            {
                case JoinType.InnerJoin: return "INNER JOIN";
                case JoinType.LeftOuterJoin: return "LEFT OUTER JOIN";
                // Every JoinType name shares its value with InnerJoin, LeftOuterJoin or
                // RightOuterJoin. The first two cases therefore cover all their names, and every
                // other value, RIGHT included, gives RIGHT OUTER JOIN.
                default: return "RIGHT OUTER JOIN";
            }
        }
    }
}
