namespace WELMERIO.Report.ReportingBase.Classes.SelectionHandler
{
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// A selection list over one master table (or join): the shown columns, the key each row is
    /// chosen by (ID) and its position in the list ordered by name (RowNumber). The paging, row
    /// count and cell reading come from ItemSelection; this class builds its SQL and search.
    /// </summary>
    public abstract class ListSelection : ItemSelection
    {
        private readonly string[][] _columns;
        private readonly string _from;
        private readonly string _filter;
        private readonly string _nameExpr;
        private readonly string _searchSQL;

        /// <summary>
        /// Each column is { caption, SQL expression, TEXT or FLOAT }; the first one is the name the
        /// list is ordered and searched by. idExpr is the key; filter limits the rows.
        /// </summary>
        protected ListSelection(string from, string filter, string idExpr, params string[][] columns)
            : base(null)
        {
            _columns = columns;
            _from = from;
            _filter = filter;
            _nameExpr = columns[0][1];
            this._sBaseSQL = this.BuildSql(idExpr, string.Empty);
            this._sCountRowSQL = "SELECT COUNT(*) FROM " + from + " WHERE " + filter;
            _searchSQL = this.BuildSql(idExpr, " AND " + _nameExpr + " LIKE @searchStr");
        }

        private string BuildSql(string idExpr, string extraFilter)
        {
            var sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(string.Join(", ", _columns.Select(c => "[" + c[0] + "]")));
            sb.Append(", ID, RowNumber FROM ( SELECT ");
            sb.Append(string.Join(", ", _columns.Select(c => c[1] + " AS [" + c[0] + "]")));
            sb.Append(", " + idExpr + " AS ID, row_number() over( order by " + _nameExpr + " ) as RowNumber");
            sb.Append(" FROM " + _from + " WHERE " + _filter + extraFilter);
            sb.Append(" ) data WHERE 1=1 ");
            return sb.ToString();
        }

        public override System.Xml.XmlDocument GetColumnInfo()
        {
            var sb = new StringBuilder("<Columns>");
            foreach (string[] c in _columns)
            {
                sb.AppendFormat("<Column Type=\"{0}\" MinSize=\"{1}\">{2}</Column>", c[2], c[2] == "TEXT" ? 160 : 80, c[0]);
            }
            sb.Append("<Column Type=\"TEXT\" MinSize=\"60\" UserSelection=\"true\" Visibility=\"false\">ID</Column>");
            sb.Append("<Column Type=\"FLOAT\" MinSize=\"60\" Visibility=\"false\">RowNumber</Column>");
            sb.Append("</Columns>");
            var xDoc = new System.Xml.XmlDocument();
            xDoc.LoadXml(sb.ToString());
            return xDoc;
        }

        /// <summary>
        /// The rows whose name starts with the text.
        /// </summary>
        public override DataTable Search(string sSearchStr)
        {
            var comm = new SqlCommand(_searchSQL, this._dbh.GetConnection());
            comm.Parameters.Add("@searchStr", SqlDbType.NVarChar).Value = sSearchStr + "%";
            var table = new DataTable();
            new SqlDataAdapter(comm).Fill(table);
            return table;
        }
    }
}
