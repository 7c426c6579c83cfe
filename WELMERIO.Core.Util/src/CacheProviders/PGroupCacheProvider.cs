/*
 * Keeps a page of product group rows from the PGroup table in a DataTable, so a grid can move
 * through the table without loading all of it. The constructor builds the SQL text, reads the row
 * count and loads the first page. After that, LoadCachePage either serves a row from the page it
 * holds or fetches a new page, keyed by the 1-based SL row number. GetRowSL finds where a value
 * sits in that numbering, and SearchDatabase replaces the cached table with the rows that match.
 * Every method shares the cached table, the total count and the query strings from UpdateCacheSQL,
 * so those strings must exist before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Core.SettingProvider;


namespace WELMERIO.Core.Util.CacheProviders
{
    /// <summary>
    /// The integer constants give column positions in the order the queries in UpdateCacheSQL
    /// select them, from Group at 0 through SL at 7.
    /// </summary>
    public class PGroupCacheProvider
    {
        /// <summary>
        /// Column definitions
        /// </summary>
        public const int Group = 0, Alias = 1, Description = 2, Purchase = 3, Sale = 4, Formula = 5, ID = 6, SL = 7;

        /// <summary>
        /// Cached 
        /// </summary>
        private DataTable _dtCachedData;
        /// <summary>
        /// Holds the last result of GetRowSL or SearchDatabase. After a successful SearchDatabase,
        /// this field and the cache refer to the same table.
        /// </summary>
        private DataTable _dtSearchResult;

        /// <summary>
        /// Wraps the numbered rows in a derived table named Records. Callers can then append a
        /// WHERE on the result aliases such as SL and ID.
        /// </summary>
        private string _sSelectQuery;
        /// <summary>
        /// Plain TOP-limited select over PGroup. SearchDatabase appends its own WHERE on the real
        /// PG columns.
        /// </summary>
        private string _sDBSearchQuery;
        private string _sCountQuery;

        /// <summary>
        /// Maps bracketed grid column tokens to the table columns used in LIKE filters. [SL] has no
        /// entry.
        /// </summary>
        private Dictionary<string, string> _dicSearchColumn;

        private WELMERIO.Shared.SQLClient.DBH _dbh;
        /// <summary>
        /// Control parameters
        /// </summary>
        private int _iMaxCacheRecord = 50; //Default 50 records.
        //Properties
        public int MaxCacheRecord
        {
            get { return _iMaxCacheRecord; }
        }
        /// <summary>
        /// Set to the full table count by UpdateTotalRecordCount. SearchDatabase overwrites it with
        /// the number of matching rows.
        /// </summary>
        private int _totalRecordExist;
        public int TotalRecordExists
        {
            get { return _totalRecordExist; }
        }

        /// <summary>
        /// Returns the live table. After SearchDatabase this is a different instance, so a
        /// reference taken earlier no longer follows the cache.
        /// </summary>
        public DataTable CacheDataTable
        {
            get { return _dtCachedData; }
        }

        /// <summary>
        /// Order matters: UpdateCacheSQL must fill the query strings before the count and the first
        /// page are read.
        /// </summary>
        public PGroupCacheProvider(WELMERIO.Shared.SQLClient.DBH dbh)
        {
            _dbh = dbh;
            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();

            // Keys keep their brackets because callers pass grid header tokens such as "[Group]"
            // unchanged.
            _dicSearchColumn = new Dictionary<string, string>();
            _dicSearchColumn.Add("[Group]", "PG.vPGroupName");
            _dicSearchColumn.Add("[Alias]", "PG.vPGroupAlias");
            _dicSearchColumn.Add("[Description]", "PG.vPGroupDescription");
            _dicSearchColumn.Add("[Purchase]", "PG.bolPurchase");
            _dicSearchColumn.Add("[Sale]", "PG.bolSale");
            _dicSearchColumn.Add("[Formula]", "PG.bolFormula");
            _dicSearchColumn.Add("[ID]", "PG.iPGroupCode");

            
            UpdateCacheSQL();
            UpdateTotalRecordCount();
            LoadCachePage(0); //Setup Initial cache
        }

        public void UpdateCacheSQL()
        {
            StringBuilder sbQueryGroup = new StringBuilder();

            // The TOP limit comes from the GridSearchResultSize setting and applies only to the
            // database search query.
            sbQueryGroup.AppendFormat("SELECT TOP {0} PG.vPGroupName AS [Group], \r\n", CachedCompanySetting.Default.GridSearchResultSize);
            sbQueryGroup.AppendLine("       PG.vPGroupAlias AS Alias, ");
            sbQueryGroup.AppendLine("       PG.vPGroupDescription AS Description, ");
            sbQueryGroup.AppendLine("       PG.bolPurchase AS Purchase, ");
            sbQueryGroup.AppendLine("       PG.bolSale AS Sale, ");
            sbQueryGroup.AppendLine("       PG.bolFormula AS Formula, ");
            sbQueryGroup.AppendLine("       PG.iPGroupCode AS ID,");
            sbQueryGroup.AppendLine("       row_number() OVER(ORDER BY PG.vPGroupName) AS SL");
            sbQueryGroup.AppendLine("FROM   PGroup PG");

            _sDBSearchQuery = sbQueryGroup.ToString();
            // Resetting Length reuses the builder for the second query.
            sbQueryGroup.Length = 0;

            // The derived table lets the outer WHERE filter on SL, an alias that cannot be
            // referenced in the WHERE of the select that computes it.
            sbQueryGroup.AppendLine("SELECT * FROM");
            sbQueryGroup.AppendLine("(");
            sbQueryGroup.AppendLine("  SELECT PG.vPGroupName AS [Group], ");
            sbQueryGroup.AppendLine("       PG.vPGroupAlias AS Alias, ");
            sbQueryGroup.AppendLine("       PG.vPGroupDescription AS Description, ");
            sbQueryGroup.AppendLine("       PG.bolPurchase AS Purchase, ");
            sbQueryGroup.AppendLine("       PG.bolSale AS Sale, ");
            sbQueryGroup.AppendLine("       PG.bolFormula AS Formula, ");
            sbQueryGroup.AppendLine("       PG.iPGroupCode AS ID,");
            sbQueryGroup.AppendLine("       row_number() OVER(ORDER BY PG.vPGroupName) AS SL");
            sbQueryGroup.AppendLine("  FROM PGroup PG");            
            sbQueryGroup.AppendLine(") Records");

            _sSelectQuery = sbQueryGroup.ToString();
            _sCountQuery = "SELECT COUNT(*) AS Total FROM PGroup";            
        }
        /// <summary>
        /// Calculate total data counts of product group table.
        /// </summary>
        public void UpdateTotalRecordCount()
        {
            object objOutput;
            // The scalar count result is converted to int and kept as the grid's total row count.
            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out objOutput);
            _totalRecordExist = Convert.ToInt32(objOutput);
        }
        /// <summary>
        /// Method to load the dtCached (cache) DataTable with a new page of records.
        /// </summary>
        /// <param name="rowIndex">Zero based grid row index.</param>
        /// <returns>Offset from 0 of the requested row within the cached page.
        /// 0 Position of grid row index is noticeable in the grid as the 1st row.
        /// </returns>
        public int LoadCachePage(int rowIndex)
        {
            // Grid indexes are 0-based and SL is 1-based. Row index 0 asks for SL 1 to 50; row
            // index 120 asks for SL 121 to 170.
            int iStartRowNumber = rowIndex + 1;
            int iEndRowNumber = rowIndex + _iMaxCacheRecord;
            int count = _dtCachedData.Rows.Count;
            // A hit is judged by the start row only. If the cache holds SL 101 to 150, row index
            // 120 gives start 121, which is in range, and 121 - 101 = 20 is returned without a
            // query.
            if (count > 0)
            {
                int StartSL = Convert.ToInt32(_dtCachedData.Rows[0]["SL"]);
                int EndSL = Convert.ToInt32(_dtCachedData.Rows[count - 1]["SL"]);
                if ((iStartRowNumber >= StartSL) && (iStartRowNumber <= EndSL))
                {
                    return iStartRowNumber - StartSL;
                }
                else
                    _dtCachedData.Rows.Clear();
            }
            // The SL filter picks the requested page from the numbered Records set.
            string sQuerry = _sSelectQuery +
                " WHERE SL BETWEEN " + iStartRowNumber + " AND " + iEndRowNumber;
            try
            {
                SqlDataAdapter cmd = new SqlDataAdapter(new SqlCommand(sQuerry, _dbh.GetConnection()));
                // The first Fill also creates the columns. Exceptions are swallowed, which leaves
                // the cache empty or partly filled.
                cmd.Fill(_dtCachedData);
            }
            catch { }
            // After a reload, the requested row is the first row of the new page, so its offset is
            // 0.
            return 0;
        }
        /// <summary>
        /// Refreshes only a row that is already cached. Rows outside the page are read fresh when
        /// they are paged in.
        /// </summary>
        public void RefreshCacheRow(long iID)
        {
            try
            {
                if ((_dtCachedData == null) || (_dtCachedData.Rows.Count == 0)) return;
                DataRow[] CachedRows = _dtCachedData.Select("ID = " + iID.ToString());
                if (CachedRows.Length == 0) return;
                // Reads the single current row for that ID through the same select, so its columns
                // line up with the cached ones.
                string sQuerry = _sSelectQuery + " WHERE ID = " + iID;
                DataTable dt = new DataTable();
                SqlDataAdapter cmd = new SqlDataAdapter(new SqlCommand(sQuerry, _dbh.GetConnection()));
                cmd.Fill(dt);

                if (dt.Rows.Count == 0) return;
                // Values are copied by column position, relying on both tables coming from
                // _sSelectQuery. SL is skipped so the cached row keeps its place.
                int j = dt.Columns.Count;
                for (int i = 0; i < j; i++)
                {
                    if (dt.Columns[i].ColumnName != "SL")
                    CachedRows[0][i] = dt.Rows[0][i];
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reload cache starting from the first record.
        /// </summary>
        public void ReloadCache()
        {
            // Clearing first stops LoadCachePage from answering from the old page.
            _dtCachedData.Rows.Clear();
            UpdateTotalRecordCount();
            LoadCachePage(0);            
        }

        /// <summary>
        /// Get SL of searched row in grid
        /// </summary>
        /// <param name="sSearchColumn">Column name token eq. [Name]</param>
        /// <param name="sFullSearchString">Full name eq. Sample Group</param>
        /// <returns>Zero based row index, -1 if no row found.</returns>
        public int GetRowSL(string sSearchColumn, string sFullSearchString)
        {
            int iRowIndex = -1;
            try
            {
                // Tokens are checked against the known set before they are put into filter text.
                // An unknown token gives -1.
                if (!IsKnownSearchColumn(sSearchColumn))
                    return iRowIndex;

                // Converting the column to string lets text input match any column type; for
                // example, "7" matches ID 7. The value is escaped before it goes into the filter
                // expression.
                DataRow[] dr = _dtCachedData.Select("Convert(" + sSearchColumn + ", 'System.String') = '" +
                    WELMERIO.Core.RUtil.RUtility.GetEscaped(sFullSearchString) + "'");
                if (dr.Length != 0)
                {
                    // SL is 1-based, so SL 15 becomes grid index 14.
                    iRowIndex = Convert.ToInt32(dr[0]["SL"]);
                    iRowIndex--;
                }
                else
                {
                    // On a cache miss, the database is queried on the Records alias named by the
                    // token. Fill(0, 1, ...) keeps only the first row.
                    SqlCommand cmd = new SqlCommand(_sSelectQuery + " WHERE " + sSearchColumn + " = @PARAM", _dbh.GetConnection());
                    cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sFullSearchString;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    _dtSearchResult = new DataTable();
                    da.Fill(0, 1, _dtSearchResult);

                    if (_dtSearchResult.Rows.Count == 1)
                    {
                        iRowIndex = Convert.ToInt32(_dtSearchResult.Rows[0]["SL"]);
                        iRowIndex--;
                    }
                }
            }
            catch { }

            return iRowIndex;
        }

        /// <summary>
        /// Do a database search, load the matching records into the _dtCachedData DataTable.
        /// </summary>
        /// <param name="sSearchColumn">Column name token eq. [Name]</param>
        /// <param name="sSearchString"></param>
        /// <returns>Row index of the first match in the newly loaded page, -1 if nothing found.</returns>
        public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
        {
            int iRowIndex = -1;            

            // A trailing % is always added. "ab" becomes "ab%" for a prefix match, or "%ab%" when
            // pattern search is on.
            string sPattern = bolPatternSearch ? "%" : "";
            try
            {
                // [SL] has no entry in the search map, so it ends here with -1.
                if (sSearchColumn == "[SL]")
                    return iRowIndex; //Unknown [SL] column, Pattern searching is not that important.

                // The indexer throws for an unknown token. The catch below turns that into -1.
                string sSearchFilter = _dicSearchColumn[sSearchColumn];
                // This query is capped at GridSearchResultSize rows, and SL numbers only the
                // matching rows.
                SqlCommand cmd = new SqlCommand(_sDBSearchQuery + " WHERE (" + sSearchFilter + " LIKE @PARAM)", _dbh.GetConnection());
                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sPattern + sSearchString + "%";
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                _dtSearchResult = new DataTable();
                da.Fill(_dtSearchResult);
                if (_dtSearchResult.Rows.Count > 0)
                {
                    // The cache and total now describe only the matches. The next LoadCachePage
                    // miss clears this table and refills it from the whole PGroup select.
                    _totalRecordExist = _dtSearchResult.Rows.Count;                   
                    _dtCachedData = _dtSearchResult; //Overwrite rebuild cache (for InitialRecord, last record rowIndex row request and rebuild cache).                    
                    // 0 points the grid at the first match.
                    return iRowIndex = 0;
                }
             }
            catch{}

            return iRowIndex;
        }

        /// <summary>
        /// Accepts [SL] as well as mapped tokens, so GetRowSL can search by row number.
        /// </summary>
        private bool IsKnownSearchColumn(string sSearchColumn)
        {
            return sSearchColumn == "[SL]" || _dicSearchColumn.ContainsKey(sSearchColumn);
        }
    }
}
