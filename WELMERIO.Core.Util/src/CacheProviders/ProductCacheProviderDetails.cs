/*
 * Keeps a paged in-memory window of a product list read from SQL Server, with opening and balance
 * quantities for one location. The constructor maps grid headers to SQL expressions.
 * UpdateProductCacheFilter then builds three query strings, UpdateTotalProductCount runs the count
 * query, and LoadCachePage fills CacheDataTable with up to 50 rows numbered by SL. The query
 * strings must exist before counting or paging, since both only read them. SearchDatabase can swap
 * the cached table and total for a match list, and ReloadCache refills the current table from the
 * stored queries and recounts.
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
    /// <summary>
    /// Callers read rows through CacheDataTable, using the column index constants, and the offset
    /// returned by LoadCachePage.
    /// </summary>
    public class ProductCacheProviderDetails
    {
        #region Constants (Cache Columns)
        /// <summary>
        /// Column indexes into CacheDataTable rows. They follow the SELECT list order built in
        /// UpdateProductCacheFilter, so reordering that list means renumbering these. SL (12) is
        /// the 1-based row number in product full-name order.
        /// </summary>
        public const int Product = 0;
        public const int Alias = 1;
        public const int Group = 2;
        public const int Category = 3;
        public const int Code = 4;
        public const int Barcode = 5;
        public const int MRP = 6;
        public const int Opening = 7;
        public const int Balance = 8;
        public const int Unit = 9;
        public const int Note = 10;
        public const int PID = 11;
        public const int SL = 12;
        #endregion

        #region Private Member Variables
        /// <summary>
        /// The rows currently shown. SearchDatabase may replace this object with a search result
        /// table, so callers should re-read CacheDataTable after a search.
        /// </summary>
        private DataTable _dtCachedData;
        private DataTable _dtSearchResult;
        /// <summary>
        /// Wraps the product query as a derived table named Records, so LoadCachePage can filter on
        /// the SL alias.
        /// </summary>
        private string _sSelectQuery;
        /// <summary>
        /// Capped by TOP and ending in a WHERE clause, so SearchDatabase can append an AND
        /// condition.
        /// </summary>
        private string _sDBSearchQuery;
        private string _sCountQuery;
        /// <summary>
        /// Maps a bracketed grid header to the SQL expression that SearchDatabase matches with
        /// LIKE.
        /// </summary>
        private Dictionary<string, string> _dicSearchColumn;
        private DBH _dbh;
        /// <summary>
        /// Holds the count query result, or the number of matches after a successful
        /// SearchDatabase.
        /// </summary>
        private int _totalRecordExist;
        /// <summary>
        /// Page size. LoadCachePage fetches SL values from rowIndex+1 to rowIndex+50.
        /// </summary>
        private int _iMaxCacheRecord = 50;
        #endregion


        #region Constructor
        /// <summary>
        /// Runs setup in the order it needs: headers, then query strings, then total, then the
        /// first page. The filter must not be null, because UpdateProductCacheFilter reads its
        /// Length.
        /// </summary>
        public ProductCacheProviderDetails(DBH dbh, string sProductFilter, long iLocationID)
        {
            _dbh = dbh;
            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();
            _dicSearchColumn = new Dictionary<string, string>();
            // Product name, alias, code and note headers come from company settings.
            // Dictionary.Add throws ArgumentException if two of these labels match each other or a
            // fixed header such as [Group].
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNameLabel + "]", "I.vItemFullName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductAliasLabel + "]", "I.vItemShortName");
            _dicSearchColumn.Add("[Group]", "PG.vPGroupName");
            _dicSearchColumn.Add("[Category]", "SG.vSGroupName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductCodeLabel + "]", "I.iItemUserGivenCode");
            _dicSearchColumn.Add("[Barcode]", "I.vBarcode");
            _dicSearchColumn.Add("[MRP]", "I.dItemMRP");
            // Opening and Balance map to the full expressions rather than their aliases, because a
            // WHERE clause cannot refer to SELECT aliases.
            _dicSearchColumn.Add("[Opening]", "ROUND(ISNULL(OP.dOpenPU, 0), 3)");
            _dicSearchColumn.Add("[Balance]", "ROUND(ISNULL(OP.dOpenPU, 0) + ISNULL(TR.dTranPU, 0), 3)");
            _dicSearchColumn.Add("[Unit]", "PU.vUnitName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNoteLabel + "]", "I.vNote");
            _dicSearchColumn.Add("[PID]", "I.iItemCode");

            // Called from here and also public, so it can be called again later to rebuild all
            // three queries for a new filter or location.
            UpdateProductCacheFilter(sProductFilter, iLocationID);
            UpdateTotalProductCount();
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
        #region UpdateProductCacheFilter
        public void UpdateProductCacheFilter(string sProductFilter, long iLocationID)
        {
            // The filter becomes a WHERE clause shared by all three queries. For example, "AND
            // I.bolStockable = 1" is trimmed, loses its leading AND, and becomes " WHERE (
            // I.bolStockable = 1) ".
            if (sProductFilter.Length > 0)
            {
                sProductFilter = sProductFilter.Trim();
                if (sProductFilter.StartsWith("AND ", StringComparison.InvariantCultureIgnoreCase) == true)
                {
                    // Substring(3) drops only the three letters "AND" and keeps the following
                    // space, which SQL ignores inside the parentheses.
                    sProductFilter = sProductFilter.Substring(3);
                }
                sProductFilter = " WHERE (" + sProductFilter + ") ";
            }
            else
            {
                // An always-true clause, so that the " AND (...)" appended by SearchDatabase
                // always follows a WHERE.
                sProductFilter = " WHERE (1 = 1) ";
            }

            StringBuilder sb = new StringBuilder();
            // TOP limits this query, which only SearchDatabase uses, to GridSearchResultSize rows.
            // Here ROW_NUMBER runs after the filter and search condition, so its SL values count
            // matches from 1.
            sb.AppendFormat("SELECT TOP {0} I.vItemFullName AS [{1}], \r\n", CachedCompanySetting.Default.GridSearchResultSize, CachedCompanySetting.Default.ProductNameLabel);
            sb.AppendFormat(" I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
            sb.AppendLine(" PG.vPGroupName AS [Group],");
            sb.AppendLine(" SG.vSGroupName AS Category,");
            sb.AppendFormat(" I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
            sb.AppendLine(" I.vBarcode AS Barcode,");
            sb.AppendLine(" I.dItemMRP AS MRP,");
            sb.AppendLine(" ROUND(ISNULL(OP.dOpenPU, 0), 3) AS Opening,");
            sb.AppendLine(" ROUND(ISNULL(OP.dOpenPU, 0) + ISNULL(TR.dTranPU, 0), 3) AS Balance,");
            sb.AppendLine(" PU.vUnitName AS Unit,");
            sb.AppendFormat(" I.vNote AS [{0}], \r\n", CachedCompanySetting.Default.ProductNoteLabel);
            sb.AppendLine(" I.iItemCode AS PID,");
            sb.AppendLine(" ROW_NUMBER() OVER (ORDER BY I.vItemFullName) AS SL");
            sb.AppendLine("FROM Items AS I");
            sb.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
            sb.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
            sb.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine(" SELECT iItemCode,");
            sb.AppendLine("  SUM(dQtyPU) AS dTranPU");
            sb.AppendLine(" FROM ItemTransaction");
            // The location picks which movements are summed. 0 sums rows whose iLocationID is
            // NULL, a positive ID sums that location only, and a negative ID adds no WHERE, so
            // every location is summed.
            if (iLocationID == 0)
            {
                sb.AppendLine(" WHERE (iLocationID IS NULL)");
            }                
            else if (iLocationID > 0)
            {
                sb.AppendFormat(" WHERE (iLocationID = {0})\r\n", iLocationID);
            }            
            sb.AppendLine(" GROUP BY iItemCode");
            // LEFT JOIN keeps items with no transactions. Their dTranPU is NULL, which ISNULL in
            // Balance turns into 0; for example, opening 5 with no transactions gives Balance 5.
            sb.AppendLine(" ) AS TR ON I.iItemCode = TR.iItemCode");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine(" SELECT iItemCode,");
            sb.AppendLine("  SUM(dQtyPU) AS dOpenPU");
            sb.AppendLine(" FROM ItemOpening");
            if (iLocationID == 0)
            {
                sb.AppendLine(" WHERE (iLocationID IS NULL)");
            }                
            else if (iLocationID > 0)
            {
                sb.AppendFormat(" WHERE (iLocationID = {0})\r\n", iLocationID);
            }
            sb.AppendLine(" GROUP BY iItemCode");
            sb.AppendLine(" ) AS OP ON I.iItemCode = OP.iItemCode");
            sb.AppendLine(sProductFilter);
            _sDBSearchQuery = sb.ToString();
            sb.Length = 0;

            // The inner query numbers every filtered product by name. Wrapping it as Records lets
            // LoadCachePage add "WHERE SL BETWEEN", since ROW_NUMBER cannot be filtered at the
            // same query level.
            sb.AppendLine("SELECT * FROM");
            sb.AppendLine("(");
            sb.AppendFormat("SELECT I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
            sb.AppendFormat(" I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
            sb.AppendLine(" PG.vPGroupName AS [Group],");
            sb.AppendLine(" SG.vSGroupName AS Category,");
            sb.AppendFormat(" I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
            sb.AppendLine(" I.vBarcode AS Barcode,");
            sb.AppendLine(" I.dItemMRP AS MRP,");
            sb.AppendLine(" ROUND(ISNULL(OP.dOpenPU, 0), 3) AS Opening,");
            sb.AppendLine(" ROUND(ISNULL(OP.dOpenPU, 0) + ISNULL(TR.dTranPU, 0), 3) AS Balance,");
            sb.AppendLine(" PU.vUnitName AS Unit,");
            sb.AppendFormat(" I.vNote AS [{0}], \r\n", CachedCompanySetting.Default.ProductNoteLabel);
            sb.AppendLine(" I.iItemCode AS PID,");
            sb.AppendLine(" ROW_NUMBER() OVER (ORDER BY I.vItemFullName) AS SL");
            sb.AppendLine("FROM Items AS I");
            sb.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
            sb.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
            sb.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine(" SELECT iItemCode,");
            sb.AppendLine("  SUM(dQtyPU) AS dTranPU");
            sb.AppendLine(" FROM ItemTransaction");
            if (iLocationID == 0)
            {
                sb.AppendLine(" WHERE (iLocationID IS NULL)");
            }                
            else if (iLocationID > 0)
            {
                sb.AppendFormat(" WHERE (iLocationID = {0})\r\n", iLocationID);
            }
            sb.AppendLine(" GROUP BY iItemCode");
            sb.AppendLine(" ) AS TR ON I.iItemCode = TR.iItemCode");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine(" SELECT iItemCode,");
            sb.AppendLine("  SUM(dQtyPU) AS dOpenPU");
            sb.AppendLine(" FROM ItemOpening");
            if (iLocationID == 0)
            {
                sb.AppendLine(" WHERE (iLocationID IS NULL)");
            }                
            else if (iLocationID > 0)
            {
                sb.AppendFormat(" WHERE (iLocationID = {0})\r\n", iLocationID);
            }
            sb.AppendLine(" GROUP BY iItemCode");
            sb.AppendLine(" ) AS OP ON I.iItemCode = OP.iItemCode");
            sb.AppendLine(sProductFilter);
            sb.AppendLine(") Records");
            _sSelectQuery = sb.ToString();
            sb.Length = 0;

            // Uses the same joins, location subqueries and filter as the select query, so the
            // total equals the highest SL the select query can return.
            sb.AppendLine("SELECT COUNT(*) AS Total");
            sb.AppendLine("FROM Items AS I");
            sb.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
            sb.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
            sb.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine(" SELECT iItemCode,");
            sb.AppendLine("  SUM(dQtyPU) AS dTranPU");
            sb.AppendLine(" FROM ItemTransaction");
            if (iLocationID == 0)
            {
                sb.AppendLine(" WHERE (iLocationID IS NULL)");
            }                
            else if (iLocationID > 0)
            {
                sb.AppendFormat(" WHERE (iLocationID = {0})\r\n", iLocationID);
            }
            sb.AppendLine(" GROUP BY iItemCode");
            sb.AppendLine(" ) AS TR ON I.iItemCode = TR.iItemCode");
            sb.AppendLine("LEFT JOIN (");
            sb.AppendLine(" SELECT iItemCode,");
            sb.AppendLine("  SUM(dQtyPU) AS dOpenPU");
            sb.AppendLine(" FROM ItemOpening");
            if (iLocationID == 0)
            {
                sb.AppendLine(" WHERE (iLocationID IS NULL)");
            }                
            else if (iLocationID > 0)
            {
                sb.AppendFormat(" WHERE (iLocationID = {0})\r\n", iLocationID);
            }
            sb.AppendLine(" GROUP BY iItemCode");
            sb.AppendLine(" ) AS OP ON I.iItemCode = OP.iItemCode");
            sb.AppendLine(sProductFilter);
            _sCountQuery = sb.ToString();
        }
        #endregion

        #region UpdateTotalProductCount
        public void UpdateTotalProductCount()
        {
            object oResult;
            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out oResult);
            // Convert.ToInt32 turns a null object into 0.
            _totalRecordExist = Convert.ToInt32(oResult);
        }
        #endregion

        #region LoadCachePage
        /// <summary>
        /// Makes sure the zero-based grid row rowIndex is in the cache and returns its offset
        /// within CacheDataTable. For example, with SL 51..100 cached, rowIndex 60 gives first SL
        /// 61, which is found, so it returns 61 - 51 = 10. With SL 1..50 cached, the cache is
        /// cleared, SL 61..110 is fetched, and it returns 0.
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
                // Only the first requested SL is tested, so a cache hit can hold fewer than 50
                // rows after the requested one. For instance, rowIndex 90 against SL 51..100
                // leaves only 10 rows.
                if (CacheRecordFirstSL >= CachedDataFirstSL && CacheRecordFirstSL <= CachedDataLastSL)
                {
                    return (CacheRecordFirstSL - CachedDataFirstSL);
                }
                // Fill adds rows to the existing table, so old rows are removed first to keep one
                // contiguous SL range.
                _dtCachedData.Rows.Clear();
            }

            sDBQuery = _sSelectQuery + " WHERE SL BETWEEN " + CacheRecordFirstSL + " AND " + CacheRecordLastSL;

            try
            {
                SqlDataAdapter adptr = new SqlDataAdapter(new SqlCommand(sDBQuery, _dbh.GetConnection()));
                adptr.Fill(_dtCachedData);
            }
            catch { }

            // 0 means the requested row is the first row of the freshly filled table. A failed
            // fetch is swallowed above and also returns 0, leaving the table empty.
            return (0);
        }
        #endregion

        #region ReloadCache
        /// <summary>
        /// Clearing first means LoadCachePage finds no cache hit and always goes to the database.
        /// After a search, the refill goes into the swapped-in search table.
        /// </summary>
        public void ReloadCache()
        {
            _dtCachedData.Rows.Clear();
            UpdateTotalProductCount();
            LoadCachePage(0);
        }
        #endregion
        
        #region SearchDatabase
        /// <summary>
        /// Returns 0 and replaces the cache when at least one row matches. It returns -1 when
        /// nothing matches, the header is [SL], or the query fails, and in those cases the cache
        /// and total are left unchanged.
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
                
                // A header missing from _dicSearchColumn raises KeyNotFoundException. The catch
                // below turns that into -1.
                string sDBColumn = _dicSearchColumn[sSearchColumn];
                SqlCommand cmd = new SqlCommand(_sDBSearchQuery + "   AND (" 
                    + sDBColumn + " LIKE @PARAM)", _dbh.GetConnection());
                // With bolPatternSearch set, "cola" becomes "%cola%" and matches anywhere;
                // otherwise it becomes "cola%" and matches prefixes only. The NVarChar parameter
                // is sized at 50 characters.
                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = wildCardPrefix + sSearchString + "%";

                SqlDataAdapter adptr = new SqlDataAdapter(cmd);
                DataTable dtResult = new DataTable();
                adptr.Fill(dtResult);
                if (dtResult.Rows.Count > 0)
                {
                    // The search rows carry their own SL 1..n, so later LoadCachePage calls with
                    // rowIndex below n are served from this table.
                    _dtSearchResult = dtResult;
                    _totalRecordExist = _dtSearchResult.Rows.Count;
                    _dtCachedData = _dtSearchResult;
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
