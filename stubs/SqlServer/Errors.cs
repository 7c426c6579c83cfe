// SQL Server stand-in: PostgreSQL errors turned into the SQL Server error numbers, classes and message texts that
// SqlClient callers read (2627/2601 duplicate key, 547 reference/check conflict, 515 NULL, 208 invalid object...).
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServerStandIn
{
    public static class Errors
    {
        static string Quoted(string msg)
        {
            var m = Regex.Match(msg, "\"([^\"]+)\"");
            return m.Success ? m.Groups[1].Value : "";
        }

        public static SqlError Map(PostgresException e, TSqlStatement st, string database)
        {
            string verb = st switch { InsertStatement => "INSERT", UpdateStatement => "UPDATE", DeleteStatement => "DELETE", MergeStatement => "MERGE", _ => "INSERT" };
            string table = Catalog.OName(e.TableName ?? "");
            string cons = Catalog.OName(e.ConstraintName ?? "");
            string column = Catalog.OName(e.ColumnName ?? "");
            string db = e.SchemaName == null || e.SchemaName == Session.SchemaOf(database) ? database : e.SchemaName;
            string dup = "";
            var dm = Regex.Match(e.Detail ?? "", @"\)=\((.*)\) already exists");
            if (dm.Success) dup = dm.Groups[1].Value;
            switch (e.SqlState)
            {
                case "23505":
                    {
                        string kind = null;
                        try
                        {
                            using var c = Catalog.Source.OpenConnection();
                            using var cmd = new NpgsqlCommand("SELECT contype::text FROM pg_constraint WHERE conname = $1 LIMIT 1", c);
                            cmd.Parameters.AddWithValue(e.ConstraintName ?? "");
                            kind = cmd.ExecuteScalar() as string;
                        }
                        catch { }
                        if (kind == null)
                            return new SqlError(2601, 14, "Cannot insert duplicate key row in object 'dbo." + table + "' with unique index '" + cons + "'. The duplicate key value is (" + dup + ").");
                        return new SqlError(2627, 14, "Violation of " + (kind == "p" ? "PRIMARY KEY" : "UNIQUE KEY") + " constraint '" + cons + "'. Cannot insert duplicate key in object 'dbo." + table + "'. The duplicate key value is (" + dup + ").");
                    }
                case "23503":
                    {
                        bool reference = e.MessageText.StartsWith("update or delete");
                        string col = "";
                        var cm = Regex.Match(e.Detail ?? "", @"Key \(([^)]*)\)");
                        if (cm.Success) col = Catalog.OName(cm.Groups[1].Value);
                        string other = table;
                        var om = Regex.Matches(e.MessageText, "table \"([^\"]+)\"");
                        if (om.Count > 0) other = Catalog.OName(om[om.Count - 1].Groups[1].Value);
                        if (reference || verb == "DELETE")
                            return new SqlError(547, 16, "The " + verb + " statement conflicted with the REFERENCE constraint \"" + cons + "\". The conflict occurred in database \"" + db + "\", table \"dbo." + other + "\", column '" + col + "'.");
                        return new SqlError(547, 16, "The " + verb + " statement conflicted with the FOREIGN KEY constraint \"" + cons + "\". The conflict occurred in database \"" + db + "\", table \"dbo." + table + "\", column '" + col + "'.");
                    }
                case "23514":
                    return new SqlError(547, 16, "The " + verb + " statement conflicted with the CHECK constraint \"" + cons + "\". The conflict occurred in database \"" + db + "\", table \"dbo." + table + "\".");
                case "23502":
                    return new SqlError(515, 16, "Cannot insert the value NULL into column '" + column + "', table '" + db + ".dbo." + table + "'; column does not allow nulls. " + verb + " fails.");
                case "42P01": return new SqlError(208, 16, "Invalid object name '" + Catalog.OName(Quoted(e.MessageText)) + "'.");
                case "42703":
                    {
                        string c = Quoted(e.MessageText);
                        if (c.Length == 0) { var m = Regex.Match(e.MessageText, @"column (\S+) does not exist"); c = m.Success ? m.Groups[1].Value : ""; }
                        return new SqlError(207, 16, "Invalid column name '" + Catalog.OName(c.Split('.').Last()) + "'.");
                    }
                case "42883":
                    return e.MessageText.StartsWith("operator")
                        ? new SqlError(402, 16, "The data types in the operator are incompatible (" + e.MessageText + ").")
                        : new SqlError(4121, 16, "Cannot find either column \"dbo\" or the user-defined function or aggregate, or the name is ambiguous (" + e.MessageText + ").");
                case "42P07": case "42710": return new SqlError(2714, 16, "There is already an object named '" + Catalog.OName(Quoted(e.MessageText)) + "' in the database.");
                case "42701": return new SqlError(2705, 16, "Column names in each table must be unique. Column name '" + Catalog.OName(Quoted(e.MessageText)) + "' is specified more than once.");
                case "22012": return new SqlError(8134, 16, "Divide by zero error encountered.");
                // The 245 text carries PostgreSQL's message instead of the value and target type
                // that SQL Server's message names, as in "converting the varchar value 'abc' to
                // data type int".
                case "22P02": return new SqlError(245, 16, "Conversion failed when converting the value to the data type (" + e.MessageText + ").");
                case "22007": case "22008": return new SqlError(241, 16, "Conversion failed when converting date and/or time from character string.");
                // This message always names numeric, while SQL Server names the type that
                // overflowed, such as int.
                case "22003": return new SqlError(8115, 16, "Arithmetic overflow error converting expression to data type numeric.");
                case "22001": return new SqlError(8152, 16, "String or binary data would be truncated.");
                case "40P01": return new SqlError(1205, 13, "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.");
                case "42804": return new SqlError(206, 16, "Operand type clash: " + e.MessageText + ".");
                case "42601": return new SqlError(102, 15, "Incorrect syntax: " + e.MessageText + ".");
                case "42725": case "42702": return new SqlError(209, 16, "Ambiguous column name '" + Catalog.OName(Quoted(e.MessageText)) + "'.");
                case "42803": return new SqlError(8120, 16, "Column is invalid in the select list because it is not contained in either an aggregate function or the GROUP BY clause (" + e.MessageText + ").");
                case "21000": return new SqlError(512, 16, "Subquery returned more than 1 value. This is not permitted when the subquery follows =, !=, <, <= , >, >= or when the subquery is used as an expression.");
                case "3F000": return new SqlError(911, 16, "Database '" + Quoted(e.MessageText) + "' does not exist. Make sure that the name is entered correctly.");
                case "25P02": return new SqlError(3930, 16, "The current transaction cannot be committed and cannot support operations that write to the log file. Roll back the transaction.");
            }
            // Any other PostgreSQL error becomes 8180 with PostgreSQL's text and state, not the
            // specific error that SQL Server would raise.
            return new SqlError(8180, 16, "Statement(s) could not be prepared. " + e.MessageText + " (" + e.SqlState + ").");
        }
    }
}
