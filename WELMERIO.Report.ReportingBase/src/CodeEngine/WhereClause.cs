using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using WELMERIO.Report.CodeEngine.Enums;

namespace WELMERIO.Report.CodeEngine
{
    /// <summary>
    /// One condition on a field, with any further conditions on the same field joined to it by
    /// AND or OR; the whole is written in parentheses.
    /// </summary>
    public class WhereClause
    {
        private readonly string _field;
        private readonly List<Tuple<LogicOperator, Comparison, object>> _parts = new List<Tuple<LogicOperator, Comparison, object>>();

        public WhereClause(string field, Comparison comparison, object value)
        {
            _field = field;
            _parts.Add(Tuple.Create(LogicOperator.And, comparison, value));
        }

        public void AddClause(LogicOperator logic, Comparison comparison, object value)
        {
            _parts.Add(Tuple.Create(logic, comparison, value));
        }

        public override string ToString()
        {
            var sb = new StringBuilder("(");
            for (int i = 0; i < _parts.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(_parts[i].Item1 == LogicOperator.Or ? " OR " : " AND ");
                }
                sb.Append(Compare(_field, _parts[i].Item2, _parts[i].Item3));
            }
            return sb.Append(")").ToString();
        }

        /// <summary>
        /// A null value compared with Equals or NotEquals becomes IS NULL or IS NOT NULL. In and
        /// NotIn wrap the value list in parentheses unless it already stands in them.
        /// </summary>
        internal static string Compare(string field, Comparison comparison, object value)
        {
            field = field.Trim();
            if (comparison == Comparison.IsNull)
            {
                return field + " IS NULL";
            }
            if (value == null || value == DBNull.Value)
            {
                if (comparison == Comparison.Equals)
                {
                    return field + " IS NULL";
                }
                if (comparison == Comparison.NotEquals)
                {
                    return field + " IS NOT NULL";
                }
                throw new ArgumentException("Cannot compare " + field + " with NULL using " + comparison);
            }

            string sValue = Format(value);
            switch (comparison)
            {
                case Comparison.Equals: return field + " = " + sValue;
                case Comparison.NotEquals: return field + " <> " + sValue;
                case Comparison.GreaterThan: return field + " > " + sValue;
                case Comparison.GreaterOrEquals: return field + " >= " + sValue;
                case Comparison.LessThan: return field + " < " + sValue;
                case Comparison.LessOrEquals: return field + " <= " + sValue;
                case Comparison.In: return field + " IN " + InList(sValue);
                case Comparison.NotIn: return field + " NOT IN " + InList(sValue);
                default: throw new ArgumentOutOfRangeException("comparison");
            }
        }

        private static string InList(string sValue)
        {
            string trimmed = sValue.Trim();
            return trimmed.StartsWith("(") && trimmed.EndsWith(")") ? trimmed : "(" + sValue + ")";
        }

        /// <summary>
        /// Text is quoted with its quotes doubled; a literal goes in as it stands.
        /// </summary>
        internal static string Format(object value)
        {
            if (value is SqlLiteral)
            {
                return ((SqlLiteral)value).Value;
            }
            if (value is string)
            {
                return "'" + ((string)value).Replace("'", "''") + "'";
            }
            if (value is DateTime)
            {
                return "'" + ((DateTime)value).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            }
            if (value is bool)
            {
                return (bool)value ? "1" : "0";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
