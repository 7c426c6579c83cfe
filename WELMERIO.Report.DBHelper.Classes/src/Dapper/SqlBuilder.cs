namespace WELMERIO.Report.Dapper
{
    /// <summary>
    /// Template-based SQL builder of the report queries: Dapper's SqlBuilder (Where, GroupBy,
    /// OrderBy, Select, AddTemplate), plus WHERE clauses under a name of their own for templates
    /// that filter in more than one place (/**where1**/, /**where2**/, ...).
    /// </summary>
    public class SqlBuilder : global::Dapper.SqlBuilder
    {
        public SqlBuilder Where(string clauseName, string sql, object parameters)
        {
            AddClause(clauseName, sql, parameters, " AND ", "WHERE ", "\n", false);
            return this;
        }
    }
}
