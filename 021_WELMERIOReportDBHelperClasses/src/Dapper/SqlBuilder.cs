namespace WELMERIO.Report.Dapper
{
    /// <summary>
    /// Template-based SQL builder of the report queries (Where, GroupBy, OrderBy, Select and
    /// AddTemplate with its Template): Dapper's SqlBuilder.
    /// </summary>
    public class SqlBuilder : global::Dapper.SqlBuilder
    {
    }
}
