using System.Data;
using System.Xml;

using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.ReportingBase.Classes
{
    /// <summary>
    /// The logic behind a selection list: the columns it shows, its rows read a page at a time
    /// by position, and a search over them. UserSelectionGui shows it in a virtual grid.
    /// </summary>
    public abstract class SelectionBase
    {
        public abstract void SetDBH(DBH dbh);

        /// <summary>
        /// The columns as &lt;Columns&gt;&lt;Column Type=".." ...&gt;Name&lt;/Column&gt;...&lt;/Columns&gt;.
        /// </summary>
        public abstract XmlDocument GetColumnInfo();

        public abstract int TotalRowCount();

        public abstract int RowNumberBasedOnID(int ID);

        public abstract object GetCellValue(int rowIndex, int colIndex);

        protected abstract string GetBaseSQL();

        protected abstract string GetTotalRowCountSQL();

        public abstract void ResetCacheData();

        public abstract void CreateCache();

        /// <summary>
        /// The rows matching the search text; a selection that does not search returns no rows.
        /// </summary>
        public virtual DataTable Search(string sSearchStr)
        {
            return new DataTable();
        }
    }
}
