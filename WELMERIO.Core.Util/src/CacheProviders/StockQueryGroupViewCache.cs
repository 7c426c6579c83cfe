/*
 * Pages a grouped stock summary from SQL Server into a DataTable, one row per product group and
 * unit, with a summed balance and a sample item name. UpdateDataCacheFilter builds three query
 * strings from one HAVING filter. UpdateTotalDataCount runs the count query, and LoadCachePage
 * fetches a block of rows by the ROW_NUMBER column SL, so the filter must be set before either
 * runs, as the constructor does. SearchDatabase swaps the cached table for a capped result set,
 * and ReloadCache returns to normal paging.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using System.Collections.Generic;

namespace WELMERIO.Core.Util.CacheProviders
{
    public class StockQueryGroupViewCache
    {
        #region Grid Column No declaration

        /// <summary>
        /// Column ordinals in the order the select query emits them, so SL at 6 is the row number
        /// used for paging.
        /// </summary>
        public const int ProductGroup = 0;
        public const int ProductLike = ProductGroup + 1;
        public const int Balance = ProductLike + 1;
        public const int Unit = Balance + 1;
        public const int UID = Unit + 1;
        public const int GID = UID + 1;
        public const int SL = GID + 1;

        #endregion

        /// <summary>
        /// Rows fetched per block, so LoadCachePage with rowIndex 0 asks for SL 1 to 50.
        /// </summary>
        private int _iMaxCacheRecord = 50;
        private DataTable _dtCachedData;
        /// <summary>
        /// Holds only the latest search result, which SearchDatabase also installs as the cached
        /// table.
        /// </summary>
        private DataTable _dtSearchResult;
        private string _sSelectQuery;
        /// <summary>
        /// Select list through HAVING without the leading SELECT keyword, so SearchDatabase can put
        /// SELECT or SELECT TOP n in front and an AND condition behind.
        /// </summary>
        private string _sDBSearchQuery;
        private string _sCountQuery;
        private Dictionary<string, string> _dicSearchColumn;
        private DBH _dbh;

        /// <summary>
        /// Group count for the current filter, or after a search the number of rows shown,
        /// including any trailing summary row.
        /// </summary>
        private int _totalRecordExist;

        #region Constructor

        public StockQueryGroupViewCache(DBH dbh, string sHavingClauseFilter)
        {
            _dbh = dbh;

            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();

            _dicSearchColumn = new Dictionary<string, string>();

            // Maps a bracketed grid header to the SQL expression SearchDatabase uses in its LIKE
            // condition; aggregate expressions are needed because that condition lands in the
            // HAVING clause.
            _dicSearchColumn.Add("[Product Group]", "PG.vPGroupName");
            _dicSearchColumn.Add("[Product Like]", "MIN(I.vItemFullName)");
            _dicSearchColumn.Add("[Balance]", "ROUND(SUM(I.dBalanceQty), 3)");
            _dicSearchColumn.Add("[Unit]", "U.vUnitName");
            _dicSearchColumn.Add("[UID]", "U.iUnitCode");
            _dicSearchColumn.Add("[GID]", "PG.iPGroupCode");

            // The count and the page load read the query strings this call builds, so it must run
            // first.
            UpdateDataCacheFilter(sHavingClauseFilter);
            UpdateTotalDataCount();
            LoadCachePage(0);
        }
       
        #endregion

        #region Public Functions

        #region Public Properties

        public int TotalRecordExists
        {
            get
            {
                return _totalRecordExist;
            }
        }

        public DataTable CacheDataTable
        {
            get
            {
                return _dtCachedData;
            }
        }

        #endregion

        public void UpdateDataCacheFilter(string sHavingClauseFilter)
        {
            // A null filter throws here on Length. A leading AND is cut, keeping its trailing
            // space, so "AND PG.iPGroupCode = 5" becomes " HAVING ( PG.iPGroupCode = 5) ". An
            // empty filter becomes HAVING (1 = 1), so the " AND (...)" that SearchDatabase appends
            // still parses.
            if (sHavingClauseFilter.Length > 0)
            {
                sHavingClauseFilter = sHavingClauseFilter.Trim();
                if (sHavingClauseFilter.StartsWith("AND ", StringComparison.InvariantCultureIgnoreCase))
                {
                    sHavingClauseFilter = sHavingClauseFilter.Substring(3);
                }
                sHavingClauseFilter = " HAVING (" + sHavingClauseFilter + ") ";
            }
            else
            {
                sHavingClauseFilter = " HAVING (1 = 1) ";
            }

            StringBuilder sbSelectQuery = new StringBuilder();

            // The item column shows the alphabetically smallest name plus a count of the rest, so
            // a group of three items shows "Bolt +2 other".
            sbSelectQuery.AppendLine("PG.vPGroupName AS [Product Group],");
            sbSelectQuery.AppendLine("MIN(I.vItemFullName) + (");
            sbSelectQuery.AppendLine("CASE WHEN COUNT(I.vItemFullName) > 1 THEN ' +' + ");
            sbSelectQuery.AppendLine("  CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
            sbSelectQuery.AppendLine("ELSE '' END) AS [Product Like],");
            sbSelectQuery.AppendLine("ROUND(SUM(I.dBalanceQty), 3) AS Balance,");
            sbSelectQuery.AppendLine("U.vUnitName AS Unit,");
            sbSelectQuery.AppendLine("U.iUnitCode AS UID,");
            sbSelectQuery.AppendLine("PG.iPGroupCode AS GID,");
            sbSelectQuery.AppendLine("ROW_NUMBER() OVER (ORDER BY PG.vPGroupName) AS SL");
            sbSelectQuery.AppendLine("FROM Items AS I");
            sbSelectQuery.AppendLine("INNER JOIN Units AS U");
            sbSelectQuery.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            sbSelectQuery.AppendLine("INNER JOIN PGroup AS PG");
            sbSelectQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbSelectQuery.AppendLine("WHERE (I.bolStockable = 1)");
            sbSelectQuery.AppendLine("GROUP BY PG.vPGroupName, U.vUnitName, U.iUnitCode, PG.iPGroupCode");
            sbSelectQuery.AppendLine(sHavingClauseFilter);

            this._sDBSearchQuery = sbSelectQuery.ToString();

            // Resets the builder so it can be reused for the next query text.
            sbSelectQuery.Length = 0;
            // The grouped query is wrapped in a derived table because the SL alias of ROW_NUMBER
            // cannot be filtered in the same SELECT; LoadCachePage appends WHERE SL BETWEEN to
            // this text.
            sbSelectQuery.AppendLine("SELECT * FROM");
            sbSelectQuery.AppendLine("(");

            sbSelectQuery.AppendLine("SELECT PG.vPGroupName AS [Product Group],");
            sbSelectQuery.AppendLine("   MIN(I.vItemFullName) + (");
            sbSelectQuery.AppendLine("    CASE WHEN COUNT(I.vItemFullName) > 1 THEN ' +' + ");
            sbSelectQuery.AppendLine("     CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
            sbSelectQuery.AppendLine("    ELSE '' END) AS [Product Like],");
            sbSelectQuery.AppendLine("   ROUND(SUM(I.dBalanceQty), 3) AS Balance,");
            sbSelectQuery.AppendLine("   U.vUnitName AS Unit,");
            sbSelectQuery.AppendLine("   U.iUnitCode AS UID,");
            sbSelectQuery.AppendLine("   PG.iPGroupCode AS GID,");
            sbSelectQuery.AppendLine("   ROW_NUMBER() OVER (ORDER BY PG.vPGroupName) AS SL");
            sbSelectQuery.AppendLine("FROM Items AS I");
            sbSelectQuery.AppendLine("INNER JOIN Units AS U");
            sbSelectQuery.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            sbSelectQuery.AppendLine("INNER JOIN PGroup AS PG");
            sbSelectQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbSelectQuery.AppendLine("WHERE (I.bolStockable = 1)");
            sbSelectQuery.AppendLine("GROUP BY PG.vPGroupName, U.vUnitName, U.iUnitCode, PG.iPGroupCode");
            sbSelectQuery.AppendLine(sHavingClauseFilter);

            sbSelectQuery.AppendLine(") Records");

            this._sSelectQuery = sbSelectQuery.ToString();

            sbSelectQuery.Length = 0;
            // Counts groups, not items, by counting the rows of the grouped subquery.
            sbSelectQuery.AppendLine("SELECT COUNT(*) AS Total FROM");
            sbSelectQuery.AppendLine("(");

            sbSelectQuery.AppendLine("SELECT PG.vPGroupName");
            sbSelectQuery.AppendLine("FROM Items AS I");
            sbSelectQuery.AppendLine("INNER JOIN Units AS U");
            sbSelectQuery.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            sbSelectQuery.AppendLine("INNER JOIN PGroup AS PG");
            sbSelectQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbSelectQuery.AppendLine("WHERE (I.bolStockable = 1)");
            sbSelectQuery.AppendLine("GROUP BY PG.vPGroupName, U.vUnitName, U.iUnitCode, PG.iPGroupCode");
            sbSelectQuery.AppendLine(sHavingClauseFilter);

            sbSelectQuery.AppendLine(") Records");

            this._sCountQuery = sbSelectQuery.ToString();

            sbSelectQuery.Length = 0;
        }

        public void UpdateTotalDataCount()
        {
            object value;

            // Convert.ToInt32 gives 0 for a null scalar and throws for DBNull.
            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out value);
            _totalRecordExist = Convert.ToInt32(value);
        }

        /// <summary>
        /// rowIndex is zero-based and SL is one-based. If the cache holds SL 101 to 150, rowIndex
        /// 120 gives minIndex 121, which is a hit, and the return value 20 is that row's offset in
        /// CacheDataTable. Only minIndex is checked, so after a hit the rows past the offset can
        /// end before maxIndex. A miss clears the table, loads SL 121 to 170 and returns 0, because
        /// the new block starts at the requested row.
        /// </summary>
        public int LoadCachePage(int rowIndex)
        {
            int minIndex = rowIndex + 1;
            int maxIndex = rowIndex + this._iMaxCacheRecord;

            int rowCount = _dtCachedData.Rows.Count;

            if (rowCount > 0)
            {
                int cachedMinIndex = Convert.ToInt32(_dtCachedData.Rows[0]["SL"]);
                int cachedMaxIndex = Convert.ToInt32(_dtCachedData.Rows[rowCount - 1]["SL"]);

                if (minIndex >= cachedMinIndex && minIndex <= cachedMaxIndex)
                {
                    return (minIndex - cachedMinIndex);
                }
                else
                {
                    _dtCachedData.Rows.Clear();
                }
            }

            string sQuery = this._sSelectQuery + " WHERE SL BETWEEN " + minIndex + " AND " + maxIndex;

            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(new SqlCommand(sQuery, _dbh.GetConnection()));
                sda.Fill(_dtCachedData);
            }
            catch
            {
                // Load errors reach the caller after the cached rows have already been cleared.
                throw;
            }

            return 0;
        }

        /// <summary>
        /// Clears whatever table is cached, which after a search is the search result, then
        /// recounts and loads the first block, undoing the search.
        /// </summary>
        public void ReloadCache()
        {
            this._dtCachedData.Rows.Clear();
            UpdateTotalDataCount();
            LoadCachePage(0);
        }

        /// <summary>
        /// Returns 0 when matches were loaded into CacheDataTable. Returns -1 for no match, the SL
        /// column, an unknown header or any exception, because the empty catch falls through to -1.
        /// bolPatternSearch true builds "%text%" for a contains match; false builds "text%" for a
        /// prefix match.
        /// </summary>
        public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
        {
            const int notFound = -1;
            string pattern = bolPatternSearch ? "%" : "";

            try
            {
                if (sSearchColumn == "[SL]") return notFound;

                string colName = this._dicSearchColumn[sSearchColumn];
                // The added AND joins the HAVING clause, so both the count and ROW_NUMBER cover
                // only matching groups.
                string cntQuery = "SELECT COUNT(*) AS CTR FROM (SELECT " + this._sDBSearchQuery + "   AND (" + colName + " LIKE @PARAM)) CT";
                SqlCommand cmd = new SqlCommand(cntQuery, this._dbh.GetConnection());

                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = pattern + sSearchString + "%";
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                DataTable dtCount = new DataTable();
                sda.Fill(dtCount);

                if (dtCount.Rows.Count == 0 || Convert.ToInt32(dtCount.Rows[0][0]) == 0)
                {
                    return notFound;
                }

                string seqQuery = "SELECT TOP " + CachedCompanySetting.Default.GridSearchResultSize + " \r\n" +
                        this._sDBSearchQuery + "   AND (" + colName + " LIKE @PARAM)";

                // The command keeps its @PARAM value and the adapter still holds the command, so
                // changing the text is enough for the second fill.
                cmd.CommandText = seqQuery;
                this._dtSearchResult = new DataTable();
                sda.Fill(this._dtSearchResult);

                if (this._dtSearchResult.Rows.Count > 0)
                {
                    // With 120 matches and a result size of 50, 50 rows load and 70 remain. A row
                    // reading "..... 70 more" with SL 51 is appended, making the total 51.
                    this._totalRecordExist = this._dtSearchResult.Rows.Count;
                    this._dtCachedData = this._dtSearchResult;

                    int remStk = Convert.ToInt32(dtCount.Rows[0][0]) - this._totalRecordExist;

                    if (remStk > 0)
                    {
                        DataRow dr1 = this._dtCachedData.NewRow();
                        seqQuery = string.Format("..... {0} more", remStk);
                        this._totalRecordExist++;
                        dr1[0] = seqQuery;
                        dr1["SL"] = this._totalRecordExist;

                        _dtCachedData.Rows.Add(dr1);
                    }

                    return 0;
                }
            }
            catch
            {
            }

            return notFound;
        }

        #endregion
    }
}
