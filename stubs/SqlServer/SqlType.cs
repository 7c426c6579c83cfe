// SQL Server stand-in: the SQL Server data types, as declared in T-SQL, their PostgreSQL column types, their
// Npgsql parameter types and the conversion of values assigned to variables.
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    public enum SqlKind { TinyInt, SmallInt, Int, BigInt, Bit, Real, Float, Money, Decimal, DateTime, Date, Time, Guid, Binary, VarChar, NVarChar, Variant }

    public sealed class SqlType
    {
        public SqlKind Kind; public int Precision; public int Scale; public int Length;
        SqlType(SqlKind k, int p = 0, int s = 0) { Kind = k; Precision = p; Scale = s; }
        public static readonly SqlType TinyInt = new(SqlKind.TinyInt), SmallInt = new(SqlKind.SmallInt), Int = new(SqlKind.Int),
            BigInt = new(SqlKind.BigInt), Bit = new(SqlKind.Bit), Real = new(SqlKind.Real), Float = new(SqlKind.Float),
            Money = new(SqlKind.Money, 19, 4), DateTime = new(SqlKind.DateTime), Date = new(SqlKind.Date), Time = new(SqlKind.Time),
            Guid = new(SqlKind.Guid), Binary = new(SqlKind.Binary), VarChar = new(SqlKind.VarChar), NVarChar = new(SqlKind.NVarChar),
            Variant = new(SqlKind.Variant);
        public static SqlType Dec(int p, int s) => new(SqlKind.Decimal, p, s);

        public static SqlType From(DataTypeReference dt)
        {
            string name = dt.Name.BaseIdentifier.Value.ToLowerInvariant();
            var prms = (dt as ParameterizedDataTypeReference)?.Parameters;
            int P(int i, int def) => prms != null && prms.Count > i && int.TryParse(prms[i].Value, out int v) ? v : def;
            SqlType t = FromName(name, P(0, 18), P(1, 0));
            if (t.Kind == SqlKind.VarChar || t.Kind == SqlKind.NVarChar || t.Kind == SqlKind.Binary)
            {
                // A binary or varbinary declared without a length gets -1 here, and Coerce never
                // cuts binary values. SQL Server gives such a declaration length 1 and cuts longer
                // values.
                t = new SqlType(t.Kind) { Length = prms != null && prms.Count > 0 && prms[0].Value.ToLowerInvariant() != "max" ? P(0, 0) : ((prms == null || prms.Count == 0) && name.EndsWith("char") ? 1 : -1) };
            }
            return t;
        }
        public static SqlType FromName(string name, int p = 18, int s = 0)
        {
            switch (name)
            {
                case "tinyint": return TinyInt;
                case "smallint": return SmallInt;
                case "int": case "integer": return Int;
                case "bigint": return BigInt;
                case "bit": return Bit;
                case "real": return Real;
                case "float": return Float;
                case "money": case "smallmoney": return Money;
                case "decimal": case "numeric": return Dec(p, s);
                // datetime2, datetimeoffset and smalldatetime all become DateTime and timestamp(3)
                // here. So datetime2 keeps milliseconds rather than SQL Server's seven fractional
                // digits, and datetimeoffset loses its offset.
                case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset": return DateTime;
                case "date": return Date;
                case "time": return Time;
                case "uniqueidentifier": return Guid;
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": return Binary;
                // char maps to VarChar, so a char(n) value is not padded with blanks to n, as SQL
                // Server pads it.
                case "char": case "varchar": case "text": return VarChar;
                case "sql_variant": return Variant;
                default: return NVarChar;
            }
        }

        /// <summary>The PostgreSQL column type. Strings are citext: the databases compare ignoring case.</summary>
        public string PgType()
        {
            switch (Kind)
            {
                case SqlKind.TinyInt: return "_tsql.tinyint";
                case SqlKind.SmallInt: return "smallint";
                case SqlKind.Int: return "integer";
                case SqlKind.BigInt: return "bigint";
                case SqlKind.Bit: return "_tsql.tbit";
                case SqlKind.Real: return "real";
                case SqlKind.Float: return "double precision";
                case SqlKind.Money: return "numeric(19,4)";
                case SqlKind.Decimal: return "numeric(" + Precision + "," + Scale + ")";
                case SqlKind.DateTime: return "timestamp(3)";
                case SqlKind.Date: return "date";
                case SqlKind.Time: return "time";
                case SqlKind.Guid: return "uuid";
                case SqlKind.Binary: return "bytea";
                case SqlKind.Variant: return "text";
                default: return "public.citext";
            }
        }

        public NpgsqlDbType DbType()
        {
            switch (Kind)
            {
                case SqlKind.TinyInt: case SqlKind.SmallInt: case SqlKind.Bit: return NpgsqlDbType.Smallint;
                case SqlKind.Int: return NpgsqlDbType.Integer;
                case SqlKind.BigInt: return NpgsqlDbType.Bigint;
                case SqlKind.Real: return NpgsqlDbType.Real;
                case SqlKind.Float: return NpgsqlDbType.Double;
                case SqlKind.Money: case SqlKind.Decimal: return NpgsqlDbType.Numeric;
                case SqlKind.DateTime: return NpgsqlDbType.Timestamp;
                case SqlKind.Date: return NpgsqlDbType.Date;
                case SqlKind.Time: return NpgsqlDbType.Time;
                case SqlKind.Guid: return NpgsqlDbType.Uuid;
                case SqlKind.Binary: return NpgsqlDbType.Bytea;
                case SqlKind.Variant: return NpgsqlDbType.Text;
                default: return NpgsqlDbType.Citext;
            }
        }

        /// <summary>Converts a value to this type, as an assignment to a variable or parameter does.</summary>
        public object Coerce(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            var ci = CultureInfo.InvariantCulture;
            switch (Kind)
            {
                // tinyint values are held as short with no 0–255 check, so 300 is kept where SQL
                // Server raises an arithmetic overflow. A fraction such as 2.7 rounds to 3 here
                // rather than truncating to 2.
                case SqlKind.TinyInt: case SqlKind.SmallInt: return v is bool b1 ? (short)(b1 ? 1 : 0) : Convert.ToInt16(v is string s1 ? decimal.Parse(s1.Trim(), ci) : v, ci);
                case SqlKind.Bit:
                    // Any string other than "1" or "true" gives 0, so "2" gives 0 here, while SQL
                    // Server gives 1 for it.
                    if (v is string sb) return (short)(sb.Trim() == "1" || sb.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0);
                    return (short)(Convert.ToDecimal(v is bool b ? (b ? 1 : 0) : v, ci) != 0 ? 1 : 0);
                case SqlKind.Int: return v is bool b2 ? (b2 ? 1 : 0) : Convert.ToInt32(v is string s2 ? decimal.Parse(s2.Trim(), ci) : v is double || v is float || v is decimal ? Math.Truncate(Convert.ToDecimal(v)) : v, ci);
                case SqlKind.BigInt: return Convert.ToInt64(v is string s3 ? decimal.Parse(s3.Trim(), ci) : v is double || v is float || v is decimal ? Math.Truncate(Convert.ToDecimal(v)) : v, ci);
                case SqlKind.Real: return Convert.ToSingle(v, ci);
                case SqlKind.Float: return Convert.ToDouble(v, ci);
                case SqlKind.Money: case SqlKind.Decimal:
                    {
                        decimal d = v is string s4 ? decimal.Parse(s4.Trim(), NumberStyles.Float, ci) : Convert.ToDecimal(v, ci);
                        return Kind == SqlKind.Decimal ? Math.Round(d, Scale, MidpointRounding.AwayFromZero) : d;
                    }
                case SqlKind.DateTime: case SqlKind.Date:
                    {
                        DateTime dt = v is string s5 ? System.DateTime.Parse(s5, ci) : v is DateTime d0 ? d0 : Convert.ToDateTime(v, ci);
                        return Kind == SqlKind.Date ? dt.Date : dt;
                    }
                case SqlKind.Time: return v is TimeSpan ? v : v is DateTime dt2 ? dt2.TimeOfDay : TimeSpan.Parse(v.ToString(), ci);
                case SqlKind.Guid: return v is Guid ? v : System.Guid.Parse(v.ToString());
                case SqlKind.Binary: return v is byte[] ? v : System.Text.Encoding.Unicode.GetBytes(v.ToString());
                case SqlKind.Variant: return v;
                default:
                    {
                        string s = v is DateTime d1 ? d1.ToString("MMM d yyyy h:mmtt", ci) : v is bool bb ? (bb ? "1" : "0") : Convert.ToString(v, ci);
                        if (Length > 0 && s.Length > Length) s = s.Substring(0, Length);
                        return s;
                    }
            }
        }

        /// <summary>The type of a value in a variable declared without one (results of queries).</summary>
        public static SqlType OfValue(object v) => v switch
        {
            short => SmallInt, int => Int, long => BigInt, bool => Bit, float => Real, double => Float, decimal => Dec(38, 10),
            System.DateTime => DateTime, System.TimeSpan => Time, System.Guid => Guid, byte[] => Binary, _ => NVarChar
        };
    }
}
