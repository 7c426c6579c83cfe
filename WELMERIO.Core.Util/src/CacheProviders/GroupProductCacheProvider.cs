/*
 * Pages product groups to a grid, with one row per group and unit giving a sample item name, a
 * count of the other items and the summed location stock, loaded from SQL Server up to 50 rows at
 * a time. UpdateDataCacheFilter builds the paging, count and capped search queries over stockable
 * items and stores them. The constructor counts and loads the first page after that, since both
 * steps execute the stored strings. LoadCachePage turns a grid row index into an offset into the
 * cached rows, refetching when needed; SearchDatabase swaps in its hits as the cache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Core.Util.CacheProviders
{
    /// <summary>
    /// The cached rows belong to the filter last built; calling UpdateDataCacheFilter again changes
    /// only the queries, so follow it with ReloadCache.
    /// </summary>
    public class GroupProductCacheProvider
    {
        /// <summary>
        /// Page rows or a copy of the last search hits; the reference changes on a successful
        /// search, so callers should read CacheDataTable again.
        /// </summary>
        private DataTable _dtCachedData;
        private DataTable _dtSearchResult;

        /// <summary>
        /// Rows per fetch: SL rowIndex + 1 to rowIndex + 50.
        /// </summary>
        private int _iMaxCacheRecord = 50;

        private string _sSelectQuery; 
        private string _sDBSearchQuery;
        private string _sCountQuery;
        /// <summary>
        /// Search header map; aggregate expressions such as MIN(I.vItemFullName) work because the
        /// LIKE test is appended to the HAVING clause.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _dicSearchColumn;
        private DBH _dbh;
        private int _totalRecordExist;
        #region columns
        /// <summary>
        /// Ordinals of the seven emitted columns, SL last at 6.
        /// </summary>
        public const int ProductGroup = 0;
        public const int ProductLike = 1;
        public const int Balance = 2;
        public const int Unit = 3;
        public const int UID = 4;
        public const int GID = 5;
        public const int SL = 6;
        #endregion

        /// <summary>
        /// Builds the queries, then the count, then the first page; a first page read that fails is
        /// swallowed and leaves an empty cache.
        /// </summary>
        public GroupProductCacheProvider(DBH dbh, string sHavingClauseFilter,
            long iLocationID)
        {
            _dbh = dbh;

            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();

            _dicSearchColumn = new System.Collections.Generic.Dictionary<string, string>();
            _dicSearchColumn.Add("[Product Group]", "PG.vPGroupName"); //Product Group
            _dicSearchColumn.Add("[Product Like]", "MIN(I.vItemFullName)"); //Product Like
            _dicSearchColumn.Add("[Balance]", "SUM(IV.dQtyPULocation)"); //Balance
            _dicSearchColumn.Add("[Unit]", "U.vUnitName");
            _dicSearchColumn.Add("[UID]", "U.iUnitCode"); //UID
            _dicSearchColumn.Add("[GID]", "PG.iPGroupCode"); //GID

            UpdateDataCacheFilter(sHavingClauseFilter, iLocationID);
            UpdateTotalDataCount();
            LoadCachePage(0);
        }

        public int TotalRecordExists
        {
            get { return _totalRecordExist; }
        }

        public DataTable CacheDataTable
        {
            get { return _dtCachedData; }
        }

        public void UpdateDataCacheFilter(string sHavingClauseFilter,
            long iLocationID)
        {
            // A null filter throws here. Example: "AND SUM(IV.dQtyPULocation) > 0" becomes "
            // HAVING ( SUM(IV.dQtyPULocation) > 0) "; an empty filter becomes HAVING (1 = 1), so
            // an appended AND stays valid.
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

            StringBuilder query = new StringBuilder();

            // TOP caps only the search query. Rows are grouped by group and unit, so a group whose
            // items use different units yields one row per unit.
            query.AppendFormat("SELECT TOP {0} PG.vPGroupName AS [Product Group],\r\n", WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.GridSearchResultSize);
            // Example: two items, Bolt and Nut, give "Bolt +1 other"; one item gives its name
            // alone.
            query.AppendLine("   MIN(I.vItemFullName) + (");
            query.AppendLine("    CASE WHEN COUNT(I.vItemFullName) > 1 THEN ' +' + ");
            query.AppendLine("     CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
            query.AppendLine("    ELSE '' END) AS [Product Like],");

            query.AppendLine("   SUM(IV.dQtyPULocation) AS Balance,");
            query.AppendLine("   U.vUnitName AS Unit,");
            query.AppendLine("   U.iUnitCode AS UID,");
            query.AppendLine("   PG.iPGroupCode AS GID,");
            query.AppendLine("   ROW_NUMBER() OVER (ORDER BY PG.vPGroupName) AS SL");
            query.AppendLine("FROM Items AS I");
            query.AppendLine("INNER JOIN Units AS U");
            query.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            query.AppendLine("INNER JOIN PGroup AS PG");
            query.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            // Left join: items without stock rows keep null IV columns. Location 0 matches them as
            // well as unlocated stock rows, and a positive id drops items with no row at that
            // location.
            query.AppendLine("LEFT OUTER JOIN VW_ItemByLocation AS IV");
            query.AppendLine("   ON I.iItemCode = IV.iItemCode");
            query.AppendLine("WHERE (I.bolStockable = 1)");

            // A negative location id adds no location condition.
            if (iLocationID == 0)
            {
                query.AppendLine(" AND (IV.iLocationID IS NULL)");
            }
            else if (iLocationID > 0)
            {
                query.AppendFormat(" AND (IV.iLocationID = {0})\r\n", iLocationID);
            }


            query.AppendLine("GROUP BY PG.vPGroupName, U.vUnitName, U.iUnitCode, PG.iPGroupCode");
            query.AppendLine(sHavingClauseFilter);

            _sDBSearchQuery = query.ToString();

            query.Length = 0;
            // The derived table Records lets LoadCachePage filter the SL row number with an outer
            // WHERE.
            query.AppendLine("SELECT * FROM");
            query.AppendLine("(");
            query.AppendLine("SELECT PG.vPGroupName AS [Product Group],");
            query.AppendLine("   MIN(I.vItemFullName) + (");
            query.AppendLine("    CASE WHEN COUNT(I.vItemFullName) > 1 THEN ' +' + ");
            query.AppendLine("     CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
            query.AppendLine("    ELSE '' END) AS [Product Like],");

            query.AppendLine("   SUM(IV.dQtyPULocation) AS Balance,");
            query.AppendLine("   U.vUnitName AS Unit,");
            query.AppendLine("   U.iUnitCode AS UID,");
            query.AppendLine("   PG.iPGroupCode AS GID,");
            query.AppendLine("   ROW_NUMBER() OVER (ORDER BY PG.vPGroupName) AS SL");
            query.AppendLine("FROM Items AS I");
            query.AppendLine("INNER JOIN Units AS U");
            query.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            query.AppendLine("INNER JOIN PGroup AS PG");
            query.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            query.AppendLine("LEFT OUTER JOIN VW_ItemByLocation AS IV");
            query.AppendLine("   ON I.iItemCode = IV.iItemCode");
            query.AppendLine("WHERE (I.bolStockable = 1)");

            if (iLocationID == 0)
            {
                query.AppendLine(" AND (IV.iLocationID IS NULL)");
            }
            else if (iLocationID > 0)
            {
                query.AppendFormat(" AND (IV.iLocationID = {0})\r\n", iLocationID);
            }

            query.AppendLine("GROUP BY PG.vPGroupName, U.vUnitName, U.iUnitCode, PG.iPGroupCode");
            query.AppendLine(sHavingClauseFilter);
            query.AppendLine(") Records");

            _sSelectQuery = query.ToString();

            query.Length = 0;
            // Counts group and unit rows, the same rows the paging query numbers, so the total
            // equals the highest SL.
            query.AppendLine("SELECT COUNT(*) AS Total FROM");
            query.AppendLine("(");
            query.AppendLine("SELECT PG.vPGroupName");
            query.AppendLine("FROM Items AS I");
            query.AppendLine("INNER JOIN Units AS U");
            query.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            query.AppendLine("INNER JOIN PGroup AS PG");
            query.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            query.AppendLine("LEFT OUTER JOIN VW_ItemByLocation AS IV");
            query.AppendLine("   ON I.iItemCode = IV.iItemCode");
            query.AppendLine("WHERE (I.bolStockable = 1)");

            if (iLocationID == 0)
            {
                query.AppendLine(" AND (IV.iLocationID IS NULL)");
            }
            else if (iLocationID > 0)
            {
                query.AppendFormat(" AND (IV.iLocationID = {0})\r\n", iLocationID);
            }

            query.AppendLine("GROUP BY PG.vPGroupName, U.vUnitName, U.iUnitCode, PG.iPGroupCode");
            query.AppendLine(sHavingClauseFilter);
            query.AppendLine(") Records");

            _sCountQuery = query.ToString();

            query.Length = 0;
        }

        /// <summary>
        /// This will find the count value as how many records exist
        /// in database
        /// </summary>
        public void UpdateTotalDataCount()
        {
            object resultObject;
            // A null scalar result converts to 0.
            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery),
                true, out resultObject);
            _totalRecordExist = System.Convert.ToInt32(resultObject);
        }

        /// <summary>
        /// This is really helpfull when checking for datagridview's 
        /// row's value against cache data
        /// </summary>
        /// <param name="rowIndex">0 based row index, cause dgv works like that</param>
        /// <returns>cache data's row index, for which row are call.</returns>
        public int LoadCachePage(int rowIndex)
        {
            int minSL = rowIndex + 1; //Just cause SL values are 1 based
            int maxSL = rowIndex + _iMaxCacheRecord;
            // Example: with SL 51 to 100 cached, rowIndex 75 gives minSL 76 and returns 25;
            // rowIndex 10 falls outside, so the cache is cleared, SL 11 to 60 are fetched and 0 is
            // returned.
            int cachedTableRows = _dtCachedData.Rows.Count;

            if (cachedTableRows > 0)
            {
                int cachedMinSL = System.Convert.ToInt32(_dtCachedData.Rows[0]["SL"]); //Sl indexing starting from 1
                int cachedMaxSL = System.Convert.ToInt32(_dtCachedData.Rows[cachedTableRows - 1]["SL"]);

                // Only the first requested row is tested, so the cache may end before rowIndex +
                // 50.
                if (minSL >= cachedMinSL && minSL <= cachedMaxSL)
                {
                    return minSL - cachedMinSL;
                }
                else
                {
                    _dtCachedData.Rows.Clear();
                }
            }

            string bigSelectQuery = _sSelectQuery + " WHERE SL BETWEEN " + minSL + " AND " + maxSL;
            try
            {
                // Fill errors are swallowed; the method returns 0 with the cache left empty.
                SqlDataAdapter ad = new SqlDataAdapter(new SqlCommand(bigSelectQuery, _dbh.GetConnection()));
                ad.Fill(_dtCachedData);
            }
            catch
            {
            }
            
            return 0;
        }

        public void ReloadCache()
        {
            // Clearing first makes the recount and the fetch of SL 1 to 50 replace the old rows.
            _dtCachedData.Rows.Clear();
            UpdateTotalDataCount();
            LoadCachePage(0);
        }
        
        /// <returns>
        /// -1 = Exceptional issues occured
        /// 0 = Successfully able to search from DB
        /// </returns>
        public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
        {
            // Stays -1 for an SL search, an unknown header, no hits or a database error, with the
            // cache and the count unchanged; becomes 0 when the hits replace the cache.
            int iReturnValue = -1;
            string sPattern = bolPatternSearch ? "%" : "";

            try
            {
                if (sSearchColumn == "[SL]")
                {
                    return iReturnValue;
                }

                string sDBSearchColumn = _dicSearchColumn[sSearchColumn];

                SqlCommand searchCmd = new SqlCommand(_sDBSearchQuery +
                    "   AND (" + sDBSearchColumn + " LIKE @PARAM)", _dbh.GetConnection());
                // "bolt" becomes "%bolt%" for pattern search, otherwise the prefix match "bolt%";
                // only the text is parameterized, and the column comes from the fixed map.
                searchCmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sPattern + sSearchString + "%";

                SqlDataAdapter ad = new SqlDataAdapter(searchCmd);

                _dtSearchResult.Rows.Clear();
                ad.Fill(_dtSearchResult);

                if (_dtSearchResult.Rows.Count > 0)
                {
                    // The count becomes the number of hits, capped by TOP at GridSearchResultSize;
                    // SL in the hits starts at 1.
                    _totalRecordExist = _dtSearchResult.Rows.Count;

                    // Copied, so clearing _dtSearchResult on the next search does not empty the
                    // cache.
                    _dtCachedData = _dtSearchResult.Copy();

                    iReturnValue = 0; //start at the top of this temporary grid view         
                }
            }
            catch
            {
            }
         
            return iReturnValue;
        }
    }
}
