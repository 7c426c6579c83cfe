/*
 * Caches a stock summary for a grid, one row per product category and unit, paging 50 groups at a
 * time by SL in category-name order. Only stockable items are grouped. Each group shows its
 * alphabetically first item name with a count of the others, the rounded sum of item balances, and
 * hidden unit and category IDs. The caller's filter becomes a HAVING clause, so it can test
 * aggregates. The constructor builds the query strings, counts groups and loads the first page.
 * SearchDatabase can swap the cache for at most GridSearchResultSize matches plus a row stating
 * how many more exist.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WELMERIO.Shared.SQLClient;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Core.Util.CacheProviders
{
    public class StockQueryCategoryViewCache
    {
        #region Constants (Cache Columns)
        /// <summary>
        /// Column indexes into CacheDataTable rows, matching the SELECT order built in
        /// UpdateDataCacheFilter. UID and CID carry IDs, and SL (6) is the 1-based row number.
        /// </summary>
        public const int ProductCategory = 0;
        public const int ProductLike = 1;
        public const int Balance = 2;
        public const int Unit = 3;
        public const int UID = 4;
        public const int CID = 5;
        public const int SL = 6;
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
        private int _iMaxCacheRecord = 50;
        #endregion


        #region Constructor
        public StockQueryCategoryViewCache(DBH dbh, string sHavingClauseFilter)
        {
            _dbh = dbh;
            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();
            _dicSearchColumn = new Dictionary<string, string>();
            // Each grid header maps to a grouped column or an aggregate, because SearchDatabase
            // appends its LIKE test to the HAVING clause. [Product Like] matches only
            // MIN(I.vItemFullName), not the " +N other" suffix.
            _dicSearchColumn.Add("[Product Category]", "PC.vSGroupName");
            _dicSearchColumn.Add("[Product Like]", "MIN(I.vItemFullName)");
            _dicSearchColumn.Add("[Balance]", "ROUND(SUM(I.dBalanceQty), 3)");
            _dicSearchColumn.Add("[Unit]", "U.vUnitName");
            _dicSearchColumn.Add("[UID]", "U.iUnitCode");
            _dicSearchColumn.Add("[CID]", "PC.iSGroupCode");

            // The filter must not be null, since its Length is read before anything else.
            UpdateDataCacheFilter(sHavingClauseFilter);
            UpdateTotalDataCount();
            LoadCachePage(0);
        }
        #endregion

        #region Properties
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
        #region UpdateDataCacheFilter
        public void UpdateDataCacheFilter(string sHavingClauseFilter)
        {
            // Same normalization as a WHERE filter, but producing HAVING. For example, "AND
            // SUM(I.dBalanceQty) > 0" becomes " HAVING ( SUM(I.dBalanceQty) > 0) ", and an empty
            // filter becomes the always-true HAVING (1 = 1).
            if (sHavingClauseFilter.Length > 0)
            {
                sHavingClauseFilter = sHavingClauseFilter.Trim();
                if (sHavingClauseFilter.StartsWith("AND ", StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    sHavingClauseFilter = sHavingClauseFilter.Substring(3);
                }
                sHavingClauseFilter = " HAVING (" + sHavingClauseFilter + ") ";
            }
            else
            {
                sHavingClauseFilter = " HAVING (1 = 1) ";
            }

            StringBuilder sb = new StringBuilder();
            // This query deliberately starts after the SELECT keyword. SearchDatabase prefixes
            // either "SELECT " inside its count subquery or "SELECT TOP n".
            sb.AppendLine("   PC.vSGroupName AS [Product Category],");
            // Builds the label from the first item name alphabetically. With items Apple, Banana
            // and Cherry the group shows "Apple +2 other"; with only Apple it shows "Apple".
            sb.AppendLine("   MIN(I.vItemFullName) + (");
            sb.AppendLine("    CASE WHEN COUNT(I.vItemFullName) > 1 THEN ' +' + ");
            sb.AppendLine("     CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
            sb.AppendLine("    ELSE '' END) AS [Product Like],");
            sb.AppendLine("   ROUND(SUM(I.dBalanceQty), 3) AS Balance,");
            sb.AppendLine("   U.vUnitName AS Unit,");
            sb.AppendLine("   U.iUnitCode AS UID,");               // hidden column (ID)
            sb.AppendLine("   PC.iSGroupCode AS CID,");            // hidden column (ID)
            sb.AppendLine("   ROW_NUMBER() OVER (ORDER BY PC.vSGroupName) AS SL");     // hidden column (RowNo)
            sb.AppendLine("FROM Items AS I");
            sb.AppendLine("INNER JOIN Units AS U");
            sb.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            sb.AppendLine("INNER JOIN SGroup AS PC");
            sb.AppendLine("   ON I.iSGroupCode = PC.iSGroupCode");
            sb.AppendLine("WHERE (I.bolStockable = 1)");
            // Grouping by both category and unit means a category whose items use two units
            // produces two rows, each with its own SL.
            sb.AppendLine("GROUP BY PC.vSGroupName, U.vUnitName, U.iUnitCode, PC.iSGroupCode");
            sb.AppendLine(sHavingClauseFilter);
            _sDBSearchQuery = sb.ToString();
            sb.Length = 0;

            // The derived table Records lets LoadCachePage filter on the SL alias after ROW_NUMBER
            // has numbered every group that passes HAVING.
            sb.AppendLine("SELECT * FROM");
            sb.AppendLine("(");
            sb.AppendLine("SELECT PC.vSGroupName AS [Product Category],");
            sb.AppendLine("   MIN(I.vItemFullName) + (");
            sb.AppendLine("    CASE WHEN COUNT(I.vItemFullName) > 1 THEN ' +' + ");
            sb.AppendLine("     CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
            sb.AppendLine("    ELSE '' END) AS [Product Like],");
            sb.AppendLine("   ROUND(SUM(I.dBalanceQty), 3) AS Balance,");
            sb.AppendLine("   U.vUnitName AS Unit,");
            sb.AppendLine("   U.iUnitCode AS UID,");               // hidden column (ID)
            sb.AppendLine("   PC.iSGroupCode AS CID,");            // hidden column (ID)
            sb.AppendLine("   ROW_NUMBER() OVER (ORDER BY PC.vSGroupName) AS SL");     // hidden column (RowNo)
            sb.AppendLine("FROM Items AS I");
            sb.AppendLine("INNER JOIN Units AS U");
            sb.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            sb.AppendLine("INNER JOIN SGroup AS PC");
            sb.AppendLine("   ON I.iSGroupCode = PC.iSGroupCode");
            sb.AppendLine("WHERE (I.bolStockable = 1)");
            sb.AppendLine("GROUP BY PC.vSGroupName, U.vUnitName, U.iUnitCode, PC.iSGroupCode");
            sb.AppendLine(sHavingClauseFilter);
            sb.AppendLine(") Records");
            _sSelectQuery = sb.ToString();
            sb.Length = 0;

            // Counts grouped rows rather than items, with the same WHERE, GROUP BY and HAVING, so
            // the total equals the highest SL.
            sb.AppendLine("SELECT COUNT(*) AS Total FROM");
            sb.AppendLine("(");
            sb.AppendLine("SELECT PC.vSGroupName");
            sb.AppendLine("FROM Items AS I");
            sb.AppendLine("INNER JOIN Units AS U");
            sb.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
            sb.AppendLine("INNER JOIN SGroup AS PC");
            sb.AppendLine("   ON I.iSGroupCode = PC.iSGroupCode");
            sb.AppendLine("WHERE (I.bolStockable = 1)");
            sb.AppendLine("GROUP BY PC.vSGroupName, U.vUnitName, U.iUnitCode, PC.iSGroupCode");
            sb.AppendLine(sHavingClauseFilter);
            sb.AppendLine(") Records");
            _sCountQuery = sb.ToString();
            sb.Length = 0;
        }
        #endregion

        #region UpdateTotalDataCount
        public void UpdateTotalDataCount()
        {
            object oResult;
            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out oResult);
            // A null result converts to 0.
            _totalRecordExist = Convert.ToInt32(oResult);
        }
        #endregion

        #region LoadCachePage
        /// <summary>
        /// Returns the offset of zero-based grid row rowIndex inside CacheDataTable. When only the
        /// first requested SL is already cached, no query runs; for example, SL 1..50 cached and
        /// rowIndex 10 gives 10. Otherwise it refetches rowIndex+1..rowIndex+50 and returns 0.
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
                if (CacheRecordFirstSL >= CachedDataFirstSL && CacheRecordFirstSL <= CachedDataLastSL)
                {
                    return (CacheRecordFirstSL - CachedDataFirstSL);
                }
                // Fill appends, so the old window is dropped before the new range is loaded.
                _dtCachedData.Rows.Clear();
            }

            sDBQuery = _sSelectQuery + " WHERE SL BETWEEN " + CacheRecordFirstSL + " AND " + CacheRecordLastSL;

            // Database errors are rethrown to the caller, by which point the cache may already
            // have been cleared.
            try
            {
                SqlDataAdapter adptr = new SqlDataAdapter(new SqlCommand(sDBQuery, _dbh.GetConnection()));
                adptr.Fill(_dtCachedData);
            }
            catch { throw; }

            return (0);
        }
        #endregion

        #region ReloadCache
        /// <summary>
        /// Clearing first forces a database load instead of a cache hit.
        /// </summary>
        public void ReloadCache()
        {
            _dtCachedData.Rows.Clear();
            UpdateTotalDataCount();
            LoadCachePage(0);
        }
        #endregion

        #region SearchDatabase
        /// <summary>
        /// Returns 0 when any group matches and replaces the cache with the matches; otherwise it
        /// returns -1 and leaves the cache unchanged. Matches are counted first so that a result
        /// cut by TOP can report how many rows were left out.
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
                // Wraps the grouped query, with the LIKE test added to HAVING, as subquery CT, so
                // COUNT(*) counts matching groups.
                string sSQL = "SELECT COUNT(*) AS CTR FROM (SELECT " + _sDBSearchQuery 
                    + "   AND (" + sDBColumn + " LIKE @PARAM)) CT";
                SqlCommand cmd = new SqlCommand(sSQL, _dbh.GetConnection());
                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = wildCardPrefix + sSearchString + "%";

                SqlDataAdapter adptr = new SqlDataAdapter(cmd);
                DataTable dtCTR = new DataTable();
                adptr.Fill(dtCTR);
                if (dtCTR.Rows.Count == 0 || Convert.ToInt32(dtCTR.Rows[0][0]) == 0)
                {
                    return (iReturn);
                }
                // Reuses the same command and @PARAM. The adapter's select command is cmd, so
                // changing CommandText changes what the next Fill runs.
                sSQL = "SELECT TOP " + CachedCompanySetting.Default.GridSearchResultSize + " \r\n" 
                    + _sDBSearchQuery + "   AND (" + sDBColumn + " LIKE @PARAM)";
                cmd.CommandText = sSQL;

                _dtSearchResult = new DataTable();
                adptr.Fill(_dtSearchResult);
                if (_dtSearchResult.Rows.Count > 0)
                {
                    _totalRecordExist = _dtSearchResult.Rows.Count;
                    _dtCachedData = _dtSearchResult;

                    // For example, with 130 matches and a GridSearchResultSize of 100, 100 rows
                    // are loaded and iMore is 30.
                    int iMore = Convert.ToInt32(dtCTR.Rows[0][0]) - _totalRecordExist;
                    if (iMore > 0)
                    {
                        // Adds a marker row whose first column reads "..... 30 more" and whose SL
                        // continues the sequence, so SL is 101 and the total becomes 101. Its
                        // other columns stay empty.
                        DataRow row = _dtCachedData.NewRow();
                        sSQL = String.Format("..... {0} more", iMore);
                        _totalRecordExist++;
                        row[0] = sSQL;
                        row["SL"] = _totalRecordExist;
                        _dtCachedData.Rows.Add(row);
                    }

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
