/*
 * Keeps a paged cache of the SGroup category table for a grid, 50 rows at a time, numbered by SL
 * in category-name order. The constructor maps grid headers to columns, and UpdateCacheSQL builds
 * the query strings that UpdateTotalRecordCount and LoadCachePage run, so it must run first.
 * GetRowSL turns a cell value into a zero-based row index for LoadCachePage. RefreshCacheRow
 * updates one cached row in place. SearchDatabase can swap the cached table for a match list,
 * which stays in place until ReloadCache refills from the stored queries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Core.Util.CacheProviders
{
    public class SGroupCacheProvider
    {
        #region Constants (Cache Columns)
        /// <summary>
        /// Column indexes into CacheDataTable rows, matching the SELECT order in UpdateCacheSQL. SL
        /// (4) is the 1-based row number.
        /// </summary>
        public const int Category = 0;
        public const int Alias = 1;
        public const int Description = 2;
        public const int ID = 3;
        public const int SL = 4;
        #endregion

        #region Private Member Variables
        private DataTable _dtCachedData;
        private DataTable _dtSearchResult;
        private string _sSelectQuery;
        private string _sDBSearchQuery;
        private string _sCountQuery;
        private Dictionary<string, string> _dicSearchColumn;
        private DBH _dbh;
        private int _totalRecordExist;
        /// <summary>
        /// Page size used by LoadCachePage, also exposed through MaxCacheRecord.
        /// </summary>
        private int _iMaxCacheRecord = 50;
        #endregion


        #region Constructor
        public SGroupCacheProvider(DBH dbh)
        {
            _dbh = dbh;
            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();
            _dicSearchColumn = new Dictionary<string, string>();
            // Keys are bracketed grid headers. SearchDatabase looks them up to get the column it
            // matches with LIKE.
            _dicSearchColumn.Add("[Category]", "SG.vSGroupName");
            _dicSearchColumn.Add("[Alias]", "SG.vSGroupAlias");
            _dicSearchColumn.Add("[Description]", "SG.vSGroupDescription");
            _dicSearchColumn.Add("[ID]", "SG.iSGroupCode");

            UpdateCacheSQL();
            UpdateTotalRecordCount();
            LoadCachePage(0);
        }
        #endregion

        #region Properties

        public int MaxCacheRecord
        {
            get
            {
                return (_iMaxCacheRecord);
            }
        }

        public int TotalRecordExists
        { 
            get
            { 
                return (_totalRecordExist); 
            }
        }
        public DataTable CacheDataTable
        { 
            get 
            { 
                return (_dtCachedData); 
            } 
        }
        #endregion

        #region Public Methods
        #region UpdateCacheSQL
        public void UpdateCacheSQL()
        {
            StringBuilder sb = new StringBuilder();
            // This query has no WHERE, so SearchDatabase appends its own WHERE. TOP caps the
            // matches at GridSearchResultSize, and ROW_NUMBER numbers only the matching rows.
            sb.AppendFormat("SELECT TOP {0} SG.vSGroupName AS Category, \r\n", CachedCompanySetting.Default.GridSearchResultSize);
            sb.AppendLine("       SG.vSGroupAlias AS Alias, ");
            sb.AppendLine("       SG.vSGroupDescription AS Description, ");
            sb.AppendLine("       SG.iSGroupCode AS ID,");
            sb.AppendLine("       row_number() OVER(ORDER BY SG.vSGroupName) AS SL");
            sb.AppendLine("FROM SGroup SG");
            _sDBSearchQuery = sb.ToString();
            sb.Length = 0;

            // Wrapping the numbered query as Records lets outer WHERE clauses use SL and ID.
            // Because SL is computed over the whole table first, it stays the global position.
            sb.AppendLine("SELECT * FROM");
            sb.AppendLine("(");
            sb.AppendLine("   SELECT SG.vSGroupName AS Category, ");
            sb.AppendLine("       SG.vSGroupAlias AS Alias, ");
            sb.AppendLine("       SG.vSGroupDescription AS Description, ");
            sb.AppendLine("       SG.iSGroupCode AS ID,");
            sb.AppendLine("       row_number() OVER(ORDER BY SG.vSGroupName) AS SL");
            sb.AppendLine("   FROM SGroup SG");
            sb.AppendLine(") Records");
            _sSelectQuery = sb.ToString();

            // Counts the whole table, matching the unfiltered select query, so the total equals
            // the largest SL.
            _sCountQuery = "SELECT COUNT(*) AS Total FROM SGroup";
        }
        #endregion

        #region UpdateTotalRecordCount
        public void UpdateTotalRecordCount()
        {
            object oResult;
            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out oResult);
            // A null result from ExecuteScalar converts to 0.
            _totalRecordExist = Convert.ToInt32(oResult);
        }
        #endregion

        #region LoadCachePage
        /// <summary>
        /// Returns the offset of zero-based grid row rowIndex inside CacheDataTable, loading SL
        /// rowIndex+1..rowIndex+50 when that row is not cached. For example, with SL 1..50 cached,
        /// rowIndex 20 returns 20 without a query.
        /// </summary>
        public int LoadCachePage(int rowIndex)
        {
            int CacheRecordFirstSL = rowIndex + 1;
            int CacheRecordLastSL = rowIndex + _iMaxCacheRecord;
            string sDBQuery;
            int CachedDataFirstSL;
            int CachedDataLastSL;

            int iCachedRecords = _dtCachedData.Rows.Count;
            if (iCachedRecords > 0)
            {
                CachedDataFirstSL = Convert.ToInt32(_dtCachedData.Rows[0]["SL"]);
                CachedDataLastSL = Convert.ToInt32(_dtCachedData.Rows[iCachedRecords - 1]["SL"]);
                // Only the first requested SL is checked, so a hit may leave fewer than 50 cached
                // rows after it.
                if (CacheRecordFirstSL >= CachedDataFirstSL && CacheRecordFirstSL <= CachedDataLastSL)
                {
                    return (CacheRecordFirstSL - CachedDataFirstSL);
                }
                // Fill appends, so old rows are dropped to keep one contiguous SL range.
                _dtCachedData.Rows.Clear();
            }

            sDBQuery = _sSelectQuery + " WHERE SL BETWEEN " + CacheRecordFirstSL + " AND " + CacheRecordLastSL;

            try
            {
                SqlDataAdapter adptr = new SqlDataAdapter(new SqlCommand(sDBQuery, _dbh.GetConnection()));
                adptr.Fill(_dtCachedData);
            }
            catch
            { }

            // A fetch error is swallowed, and 0 is returned with the table possibly empty.
            return (0);
        }
        #endregion

        #region RefreshCacheRow
        /// <summary>
        /// Re-reads one category from the database into its cached row, for example after it was
        /// edited. It does nothing when the ID is not currently cached, not found in the database,
        /// or the query fails.
        /// </summary>
        public void RefreshCacheRow(long iID)
        {
            try
            {
                if (_dtCachedData == null || _dtCachedData.Rows.Count == 0)
                {
                    return;
                }

                DataRow[] foundRecord = _dtCachedData.Select("ID = " + iID.ToString());
                if (foundRecord.Length == 0)
                {
                    return;
                }

                // ID is a column alias of the derived table Records, so the outer WHERE can filter
                // on it.
                string sDBQuery = _sSelectQuery + " WHERE ID = " + iID;

                DataTable dtQueryResult = new DataTable();

                SqlDataAdapter adptr = new SqlDataAdapter(new SqlCommand(sDBQuery, _dbh.GetConnection()));
                adptr.Fill(dtQueryResult);

                if (dtQueryResult.Rows.Count == 0)
                {
                    return;
                }

                // Copies by position, which depends on the cached table and the query result
                // having the same column order. SL is kept as cached, so the row keeps its place
                // in the loaded window even if a renamed category would sort elsewhere.
                int c = dtQueryResult.Columns.Count;
                for (int i = 0; i < c; i++)
                {
                    if (dtQueryResult.Columns[i].ColumnName == "SL")
                    {
                        continue;
                    }
                    foundRecord[0][i] = dtQueryResult.Rows[0][i];
                }
            }
            catch { }
        }
        #endregion

        #region ReloadCache
        public void ReloadCache()
        {
            _dtCachedData.Rows.Clear();
            UpdateTotalRecordCount();
            LoadCachePage(0);
        }
        #endregion

        #region GetRowSL
        /// <summary>
        /// Finds the SL of the first row whose column value equals sFullSearchString and returns it
        /// minus one, which is the rowIndex form LoadCachePage takes. For example, a match at SL 7
        /// returns 6. It returns -1 when the column is unknown, nothing matches, or an error
        /// occurs.
        /// </summary>
        public int GetRowSL(string sSearchColumn, string sFullSearchString)
        {
            int iReturn = (-1);
            try
            {
                // Accepts the column name with or without brackets. It must name a column already
                // in the cached table, so an empty, schema-less cache always yields -1.
                string sColumnName = sSearchColumn.Trim().TrimStart('[').TrimEnd(']');
                if (!_dtCachedData.Columns.Contains(sColumnName))
                {
                    return (iReturn);
                }
                // Uses the table's own column name, with any ] doubled, so the name works
                // bracketed in both DataTable.Select and SQL.
                sSearchColumn = "[" + _dtCachedData.Columns[sColumnName].ColumnName.Replace("]", "]]") + "]";

                // Converting the cell to string lets numeric columns such as ID be compared with
                // the text value.
                DataRow[] foundRecords = _dtCachedData.Select("Convert(" + sSearchColumn + ", 'System.String') = '" 
                    + RUtility.GetEscaped(sFullSearchString) + "'");

                if (foundRecords.Length != 0)
                {
                    iReturn = Convert.ToInt32(foundRecords[0]["SL"]);
                    iReturn--;
                }
                else
                {
                    // Got from database search
                    SqlCommand cmd = new SqlCommand(_sSelectQuery 
                        + " WHERE " + sSearchColumn + " = @PARAM", _dbh.GetConnection());
                    cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sFullSearchString;

                    SqlDataAdapter adptr = new SqlDataAdapter(cmd);
                    _dtSearchResult.Rows.Clear();
                    // Fill(0, 1, ...) reads at most one row, so only the first match in the result
                    // is used.
                    adptr.Fill(0, 1, _dtSearchResult);
                    if (_dtSearchResult.Rows.Count == 1)
                    {
                        iReturn = Convert.ToInt32(_dtSearchResult.Rows[0]["SL"]);
                        iReturn--;
                    }
                }
            }
            catch { }
            return (iReturn);
        }
        #endregion
        
        #region SearchDatabase
        /// <summary>
        /// Returns 0 and replaces the cache and total with the matches when any exist; otherwise it
        /// returns -1 and leaves the cache as it was. [SL] and headers missing from the map return
        /// -1.
        /// </summary>
        public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
        {
            int iReturn = (-1);
            string wildCardPrefix = (bolPatternSearch) ? "%" : "";
            try
            {
                if (sSearchColumn == "[SL]")
                {
                    return (iReturn);
                }
                
                string sDBColumn = _dicSearchColumn[sSearchColumn];
                SqlCommand cmd = new SqlCommand(_sDBSearchQuery + " WHERE (" 
                    + sDBColumn + " LIKE @PARAM)", _dbh.GetConnection());
                // Pattern search puts % at both ends ("%ab%"); otherwise only a trailing % is
                // added, so it matches by prefix.
                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = wildCardPrefix + sSearchString + "%";

                SqlDataAdapter adptr = new SqlDataAdapter(cmd);
                _dtSearchResult.Rows.Clear();
                adptr.Fill(_dtSearchResult);
                if (_dtSearchResult.Rows.Count > 0)
                {
                    _totalRecordExist = _dtSearchResult.Rows.Count;
                    _dtCachedData = _dtSearchResult;
                    // The filled table is now the cache, so a fresh one is created. Otherwise the
                    // next search or GetRowSL would clear the rows on display through Rows.Clear.
                    _dtSearchResult = new DataTable();
                    iReturn = 0;
                }
            }
            catch { }
            return (iReturn);
        }
        #endregion
        #endregion

    }
}
