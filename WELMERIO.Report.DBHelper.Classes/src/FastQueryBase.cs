/*
 * Runs SQL text through SqlMapper inside a transaction that is committed right after the query,
 * reads single values through DBH.ExecuteScalar, and builds comma-separated literal lists for
 * splicing into query text. The DBH overload gets its connection from dbh and closes it itself,
 * while the connection overload leaves the connection open for the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using WELMERIO.Report.Dapper;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Report.DBHelper.Classes
{
    public class FastQueryBase
    {
        public virtual IEnumerable<T> GetInitializedObject<T>(DBH dbh, string SqlQuery)
        {
            SqlConnection connection = dbh.GetConnection();
            // A missing connection gives null rather than an empty sequence, so callers must check
            // the result.
            if (connection == null)
            {
                return null;
            }
            var transaction = connection.BeginTransaction();
            IEnumerable<T> retval = SqlMapper.Query<T>(connection, SqlQuery, null, transaction);
            transaction.Commit();

            connection.Close();
            return retval;
        }

        /// <summary>
        /// The caller owns the connection, and it must already be open because BeginTransaction is
        /// called on it.
        /// </summary>
        public virtual IEnumerable<T> GetInitializedObject<T>(SqlConnection connection, object prams, string SqlQuery)
        {
            if(connection==null)
            {
                return null;
            }
            var transaction = connection.BeginTransaction();
            IEnumerable<T> retval = SqlMapper.Query<T>(connection, SqlQuery,prams,transaction);
            transaction.Commit();

            return retval;
        }

        public virtual object GetSingleValue(DBH dbh, string SqlQuery)
        {
            object obj;
            SqlCommand myCmd = new SqlCommand(SqlQuery);
                    
            dbh.ExecuteScalar(myCmd, true, out obj);
            return obj;
            
        }



        protected string GetIntToParam(int[] array)
        {
            if (array == null)
            {
                return null;
            }

            string param = "";
            // The leading 0 means an empty array yields " 0 " rather than nothing; for example,
            // {3,7} gives " 0,3,7 ".
            param = "0";
            foreach (int x in array)
            {
                param = param + "," + x;
            }
            param = " " + param + " ";

            return param;
        }

        protected string GetStringToParam(string[] array)
        {
            if (array == null)
            {
                return null;
            }

            string param = "";
            // Each string is trimmed and quoted after the fixed first literal, so {"a ", "O'Neil"}
            // gives " '@@@@@@@@@','a','O''Neil' ".
            param = "'@@@@@@@@@'";
            foreach (string x in array)
            {
                param = param + "," + QuoteLiteral(x.Trim());
            }
            param = " " + param + " ";

            return param;
        }

        private static string QuoteLiteral(string value)
        {
            // Doubling each single quote keeps the value inside one T-SQL string literal.
            return "'" + value.Replace("'", "''") + "'";
        }

    }
}
