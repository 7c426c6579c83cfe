using System.Collections.Generic;
using System.Data;

namespace WELMERIO.Report.Dapper
{
    /// <summary>
    /// The report queries' object mapper: hands each call on to Dapper.
    /// </summary>
    public static class SqlMapper
    {
        public static IEnumerable<T> Query<T>(IDbConnection cnn, string sql, object param, IDbTransaction transaction)
        {
            return global::Dapper.SqlMapper.Query<T>(cnn, sql, param, transaction);
        }
    }
}
