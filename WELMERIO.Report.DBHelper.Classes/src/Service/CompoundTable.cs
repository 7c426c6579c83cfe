/*
 * Builds one select over the stacked results of several other table queries. Initialize wraps each
 * entry of Tables in a parenthesised block joined by UNION ALL, aliases the block OUTERFINAL and
 * selects TableColumns from it. Tables and TableColumns must both be set before Initialize runs.
 */
using System;
using System.Text;
using WELMERIO.Shared.SQLClient;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.Service
{
    public class CompoundTable : GenericTable
    {
        public GenericTable[] Tables
        {
            get;
            set;
        }

        public string[] TableColumns
        {
            get;
            set;
        }

        public CompoundTable()
        {

        }

        public CompoundTable(GenericTable[] tables, string[] tableColumns )
        {
            Tables = tables;
            TableColumns = tableColumns;
        }

        protected override void Initialize()
        {
            _tableQuery = null;
            _tableQuery = new CodeEngine.SelectQueryBuilder();
            _tableQuery.SelectColumns(TableColumns);
            StringBuilder sbt = new StringBuilder();
            sbt.AppendLine("(");
            // The first table gets no UNION ALL, and each table is preceded by an SQL comment
            // line. With two tables the text reads "(", "-- 0 TABLE", query 0, "-- 1 TABLE",
            // "UNION ALL", query 1, ") AS OUTERFINAL".
            for (int i = 0; i < Tables.Count(); i++)
			{
                if (i > 0)
                {
                    sbt.AppendLine(string.Format("-- {0} TABLE", i));
                    sbt.AppendLine("UNION ALL");
                    sbt.AppendLine(Tables[i].CreateQueryString());
                }
                else
                {
                    sbt.AppendLine(string.Format("-- {0} TABLE", i));
                    sbt.AppendLine(Tables[i].CreateQueryString());
                }
                
			}
            sbt.AppendLine(") AS OUTERFINAL");

            

            _tableQuery.SelectFromTable(sbt.ToString());
            
        }
    }
}
