namespace WELMERIO.Report.CodeEngine
{
    /// <summary>
    /// SQL text put into a query as it stands, neither quoted nor escaped (a value list, an
    /// expression or a sub-query).
    /// </summary>
    public class SqlLiteral
    {
        public SqlLiteral(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
