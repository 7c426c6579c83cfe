// Part of the System.Data.SqlServerCe stand-in: turns the SQL CE statements the POS module sends into SQLite.
// - ALTER TABLE t ADD CONSTRAINT n PRIMARY KEY (c)   -> a unique index n on t (c)
// - ALTER TABLE t ADD CONSTRAINT n FOREIGN KEY (c) REFERENCES p (k) -> triggers that refuse what the key refuses
// - N'text' -> 'text';  a + next to a string literal -> ||;  CONVERT(NVARCHAR, d, 105 | 108) -> strftime dd-mm-yyyy | hh:mi:ss
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private static readonly Regex PrimaryKey = new Regex(
            @"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+CONSTRAINT\s+(\w+)\s+PRIMARY\s+KEY\s*\(([^)]*)\)\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex ForeignKey = new Regex(
            @"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+CONSTRAINT\s+(\w+)\s+FOREIGN\s+KEY\s*\(([^)]*)\)\s*REFERENCES\s+(\w+)\s*\(([^)]*)\)\s*$",
            RegexOptions.IgnoreCase);
        private static readonly Regex Convert = new Regex(
            @"CONVERT\s*\(\s*N?VARCHAR\s*,\s*(\w+)\s*,\s*(105|108)\s*\)", RegexOptions.IgnoreCase);

        public static string Translate(string sql)
        {
            Match m = PrimaryKey.Match(sql);
            if (m.Success)
                return string.Format("CREATE UNIQUE INDEX {1} ON {0} ({2})", m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
            m = ForeignKey.Match(sql);
            if (m.Success)
                return ForeignKeyTriggers(m.Groups[1].Value, m.Groups[2].Value, Columns(m.Groups[3].Value), m.Groups[4].Value, Columns(m.Groups[5].Value));

            // Outside string literals only: odd pieces of the split are the literals' insides.
            string[] parts = sql.Split('\'');
            var sb = new StringBuilder();
            for (int i = 0; i < parts.Length; i++)
            {
                string s = parts[i];
                if (i % 2 == 0)
                {
                    s = Convert.Replace(s, c => string.Format("strftime('{0}', {1})",
                        c.Groups[2].Value == "105" ? "%d-%m-%Y" : "%H:%M:%S", c.Groups[1].Value));
                    if (i > 0) s = Regex.Replace(s, @"^\s*\+", " ||");
                    if (i < parts.Length - 1) s = Regex.Replace(Regex.Replace(s, @"\+\s*N?$", "|| "), @"(?<![\w@])N$", "");
                    sb.Append(s);
                }
                else
                    sb.Append('\'').Append(s).Append('\'');
            }
            return sb.ToString();
        }

        private static string[] Columns(string list)
        {
            return list.Split(',').Select(c => c.Trim()).ToArray();
        }

        private static string ForeignKeyTriggers(string table, string name, string[] cols, string refTable, string[] refCols)
        {
            string newMatch = string.Join(" AND ", cols.Select((c, i) => refCols[i] + " = NEW." + c));
            string oldMatch = string.Join(" AND ", cols.Select((c, i) => c + " = OLD." + refCols[i]));
            string raise = " BEGIN SELECT RAISE(ABORT, 'FOREIGN KEY constraint " + name + "'); END;\n";
            return "CREATE TRIGGER " + name + "_ins BEFORE INSERT ON " + table
                    + " WHEN NOT EXISTS (SELECT 1 FROM " + refTable + " WHERE " + newMatch + ")" + raise
                + "CREATE TRIGGER " + name + "_upd BEFORE UPDATE ON " + table
                    + " WHEN NOT EXISTS (SELECT 1 FROM " + refTable + " WHERE " + newMatch + ")" + raise
                + "CREATE TRIGGER " + name + "_del BEFORE DELETE ON " + refTable
                    + " WHEN EXISTS (SELECT 1 FROM " + table + " WHERE " + oldMatch + ")" + raise;
        }
    }
}
