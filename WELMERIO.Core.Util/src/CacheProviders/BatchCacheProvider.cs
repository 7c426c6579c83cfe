/*
 * Serves the batches of one product to a grid in pages of up to 50 rows, with their rates, summed
 * stock balance and unit, and reads SQL Server again only when the requested row is outside the
 * rows already held. UpdateDataCacheFilter builds three SQL strings from the same joins, filters
 * and HAVING clause: a paging query, a row count query and a capped search query. The constructor
 * runs it first, then UpdateTotalDataCount, then LoadCachePage(0), because the later two execute
 * the stored strings. SearchDatabase swaps the cached table for its own hits, so later paging
 * compares against the SL numbers of those hits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Core.Util.CacheProviders
{
    /// <summary>
    /// Holds one cached window of rows and the SQL that refills it; calling UpdateDataCacheFilter
    /// alone changes only the stored queries, so ReloadCache is what recounts and refetches
    /// afterwards.
    /// </summary>
    public class BatchCacheProvider
    {
        /// <summary>
        /// Current page, or a copy of the last successful search; SearchDatabase replaces this
        /// reference rather than refilling it, so callers must read CacheDataTable again after a
        /// search instead of keeping the old table.
        /// </summary>
        private DataTable _dtCachedData;
        /// <summary>
        /// Scratch table for SearchDatabase, cleared and refilled on each search and never handed
        /// out directly.
        /// </summary>
        private DataTable _dtSearchResult;

        /// <summary>
        /// Window size: each fetch asks for SL values rowIndex + 1 through rowIndex + 50.
        /// </summary>
        private int _iMaxCacheRecord = 50;

        /// <summary>
        /// Paging query: the grouped select wrapped as a derived table so that an outer WHERE can
        /// filter on the SL row number.
        /// </summary>
        private string _sSelectQuery;
        /// <summary>
        /// Search query: the grouped select capped by TOP GridSearchResultSize and ending in its
        /// HAVING clause, so SearchDatabase can append one more AND condition.
        /// </summary>
        private string _sDBSearchQuery;
        /// <summary>
        /// Counts grouped rows, one per batch, which is the same set of rows the paging query
        /// numbers.
        /// </summary>
        private string _sCountQuery;
        /// <summary>
        /// Maps a bracketed grid header to the SQL expression searched for it; aggregate
        /// expressions work here because the search condition is added to the HAVING clause.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _dicSearchColumn;
        private DBH _dbh;
        /// <summary>
        /// Row count for the grid: the database count after UpdateTotalDataCount, or the number of
        /// hits after a successful SearchDatabase.
        /// </summary>
        private int _totalRecordExist;
        #region Columns
        /// <summary>
        /// Ordinals of the ten select-list columns in the order the queries emit them, with SL last
        /// at 9.
        /// </summary>
        public const int Batch = 0;
        public const int Barcode = 1;
        public const int PRate = 2;
        public const int SRate = 3;
        public const int MRP = 4;
        public const int Balance = 5;
        public const int Unit = 6;
        public const int ThirdQty = 7;
        public const int ID = 8;
        public const int SL = 9;
        #endregion
        /// <summary>
        /// Leaves a new instance with TotalRecordExists set and rows for SL 1 to 50 loaded; an
        /// exception from the first page read propagates out of the constructor.
        /// </summary>
        public BatchCacheProvider(DBH dbh, string sHavingClauseFilter,
            long iLocationID, long iProductID)
        {
            _dbh = dbh;  

            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();

            _dicSearchColumn = new System.Collections.Generic.Dictionary<string, string>();
            // The key uses the same configured batch label as the column alias in the queries, so
            // it matches the header text that label produces.
            _dicSearchColumn.Add("[" + WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BatchNameColumnLabel + "]", "IB.vBatchName"); //Batch
            _dicSearchColumn.Add("[Barcode]", "IB.vBarcode"); //Barcode
            _dicSearchColumn.Add("[Purc. Rate]", "IB.dPurRatePU"); //Purc. Rate
            _dicSearchColumn.Add("[Sale Rate]", "IB.dSalRatePU"); //Sale Rate
            _dicSearchColumn.Add("[MRP]", "IB.dMRP"); //MRP
            _dicSearchColumn.Add("[Balance]", "SUM(IT.dTotalQtyPU)"); //Balance
            _dicSearchColumn.Add("[Unit]", "U.vUnitName"); //Unit
            _dicSearchColumn.Add("[" + WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BatchThirdQtyColumnLabel + "]", "SUM(IT.dThirdQty)"); //Third Qty
            _dicSearchColumn.Add("[ID]", "IB.iBatchID"); //ID

            UpdateDataCacheFilter(sHavingClauseFilter, iLocationID, iProductID);
            UpdateTotalDataCount();
            LoadCachePage(0);
        }

        /// <summary>
        /// Find out how many records are really exist with this filter condition
        /// </summary>
        public int TotalRecordExists
        {
            get { return _totalRecordExist; }
        }

        /// <summary>
        /// Returns the DataTable which hold limited number of records
        /// </summary>
        public DataTable CacheDataTable
        {
            get { return _dtCachedData; }
        }

        /// <summary>
        /// This will update the cache storage query
        /// assign the extra having clause to this
        /// query
        /// </summary>
        /// <param name="sHavingClauseFilter">DB query generated filter,
        /// placed in select query with 'HAVING' clause</param>
        /// <param name="iLocationID">filter for searching with location vise</param>
        public void UpdateDataCacheFilter(string sHavingClauseFilter,
            long iLocationID, long iProductID)
        {
            // A null filter throws here. Example: "AND SUM(IT.dTotalQtyPU) > 0" is trimmed and
            // loses its leading AND (Substring(3) keeps the following space), giving " HAVING (
            // SUM(IT.dTotalQtyPU) > 0) ".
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
                // An always-true HAVING keeps the clause present, so the " AND (... LIKE @PARAM)"
                // that SearchDatabase appends is still valid SQL.
                sHavingClauseFilter = " HAVING (1 = 1) ";
            }
            
            StringBuilder query = new StringBuilder();

            // TOP bounds only the search query; paging is bounded by SL instead. ROW_NUMBER orders
            // batches by name from 1 and is computed after HAVING, so batches filtered out leave
            // no gaps in SL.
            query.AppendFormat("SELECT TOP {0} IB.vBatchName AS [{1}],\r\n", WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.GridSearchResultSize, WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BatchNameColumnLabel);
            query.AppendLine(" IB.vBarcode AS Barcode,");
            query.AppendLine(" IB.dPurRatePU AS [Purc. Rate],");
            query.AppendLine(" IB.dSalRatePU AS [Sale Rate],");
            query.AppendLine(" IB.dMRP AS MRP,");
            query.AppendLine(" SUM(IT.dTotalQtyPU) AS Balance,");
            query.AppendLine(" U.vUnitName AS Unit,");
            query.AppendFormat(" SUM(IT.dThirdQty) AS [{0}-b/d],\r\n", WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BatchThirdQtyColumnLabel);
            query.AppendLine(" IB.iBatchID AS ID,");
            query.AppendLine(" ROW_NUMBER() OVER (ORDER BY IB.vBatchName) AS SL");
            query.AppendLine("FROM ItemsBatch AS IB");
            query.AppendLine("INNER JOIN Items AS I ON IB.iItemCode = I.iItemCode");
            query.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode");
            // Inner join: a batch with no transaction rows that pass the location test never
            // appears, and Balance and the third quantity are sums over those rows only.
            query.AppendLine("INNER JOIN ItemBatchTransaction AS IT ON IB.iBatchID = IT.iBatchID");
            query.AppendFormat("WHERE (IB.iItemCode = {0})\r\n", iProductID);

            // Location 0 keeps transactions with no location, a positive id keeps that location
            // only, and a negative id adds no location condition, so every transaction is summed.
            if (iLocationID == 0)
            {
                query.AppendLine(" AND (IT.iLocationID IS NULL)");
            }
            else if (iLocationID > 0)
            {
                query.AppendFormat(" AND (IT.iLocationID = {0})\r\n", iLocationID);
            }

            query.AppendLine("GROUP BY IB.vBatchName,");
            query.AppendLine(" U.vUnitName,");
            query.AppendLine(" IB.vBarcode,");
            query.AppendLine(" IB.dPurRatePU,");
            query.AppendLine(" IB.dSalRatePU,");
            query.AppendLine(" IB.dMRP,");
            query.AppendLine(" IB.iBatchID");
            query.AppendLine(sHavingClauseFilter);

            _sDBSearchQuery = query.ToString();


            // Resets the builder for reuse; the next two queries repeat these joins, filters and
            // grouping, and they must stay identical or the count and the SL range drift apart.
            query.Length = 0;
            // ROW_NUMBER cannot be filtered in the WHERE of its own SELECT, hence the derived
            // table Records that LoadCachePage filters by SL.
            query.AppendLine("SELECT * FROM");
            query.AppendLine("(");

            query.AppendFormat("SELECT IB.vBatchName AS [{1}],\r\n", WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.GridSearchResultSize, WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BatchNameColumnLabel);
            query.AppendLine(" IB.vBarcode AS Barcode,");
            query.AppendLine(" IB.dPurRatePU AS [Purc. Rate],");
            query.AppendLine(" IB.dSalRatePU AS [Sale Rate],");
            query.AppendLine(" IB.dMRP AS MRP,");
            query.AppendLine(" SUM(IT.dTotalQtyPU) AS Balance,");
            query.AppendLine(" U.vUnitName AS Unit,");
            query.AppendFormat(" SUM(IT.dThirdQty) AS [{0}-b/d],\r\n", WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BatchThirdQtyColumnLabel);
            query.AppendLine(" IB.iBatchID AS ID,");
            query.AppendLine(" ROW_NUMBER() OVER (ORDER BY IB.vBatchName) AS SL");
            query.AppendLine("FROM ItemsBatch AS IB");
            query.AppendLine("INNER JOIN Items AS I ON IB.iItemCode = I.iItemCode");
            query.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode");
            query.AppendLine("INNER JOIN ItemBatchTransaction AS IT ON IB.iBatchID = IT.iBatchID");
            query.AppendFormat("WHERE (IB.iItemCode = {0})\r\n", iProductID);

            if (iLocationID == 0)
            {
                query.AppendLine(" AND (IT.iLocationID IS NULL)");
            }
            else if (iLocationID > 0)
            {
                query.AppendFormat(" AND (IT.iLocationID = {0})\r\n", iLocationID);
            }

            query.AppendLine("GROUP BY IB.vBatchName,");
            query.AppendLine(" U.vUnitName,");
            query.AppendLine(" IB.vBarcode,");
            query.AppendLine(" IB.dPurRatePU,");
            query.AppendLine(" IB.dSalRatePU,");
            query.AppendLine(" IB.dMRP,");
            query.AppendLine(" IB.iBatchID");
            query.AppendLine(sHavingClauseFilter);

            query.AppendLine(") Records");

            _sSelectQuery = query.ToString();

            query.Length = 0;
            // Counts grouped rows rather than transactions, so the total equals the highest SL the
            // paging query can yield.
            query.AppendLine("SELECT COUNT(*) AS Total FROM "); 
            query.AppendLine("(");
            query.AppendLine(" SELECT IB.iBatchID AS ID");
            query.AppendLine("FROM ItemsBatch AS IB");
            query.AppendLine("INNER JOIN Items AS I ON IB.iItemCode = I.iItemCode");
            query.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode");
            query.AppendLine("INNER JOIN ItemBatchTransaction AS IT ON IB.iBatchID = IT.iBatchID");
            query.AppendFormat("WHERE (IB.iItemCode = {0})\r\n", iProductID);

            if (iLocationID == 0)
            {
                query.AppendLine(" AND (IT.iLocationID IS NULL)");
            }
            else if (iLocationID > 0)
            {
                query.AppendFormat(" AND (IT.iLocationID = {0})\r\n", iLocationID);
            }

            query.AppendLine("GROUP BY IB.vBatchName,");
            query.AppendLine(" U.vUnitName,");
            query.AppendLine(" IB.vBarcode,");
            query.AppendLine(" IB.dPurRatePU,");
            query.AppendLine(" IB.dSalRatePU,");
            query.AppendLine(" IB.dMRP,");
            query.AppendLine(" IB.iBatchID");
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
            // The count comes back through the out parameter; a null result converts to 0 under
            // Convert.ToInt32.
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
            // Example: rowIndex 120 asks for SL 121 to 170. If the cache holds SL 101 to 150, 121
            // is inside it and the method returns 20, that row's position in CacheDataTable.
            // Otherwise the cache is emptied, SL 121 to 170 are fetched and 0 is returned, because
            // the requested row is now first.
            int cachedTableRows = _dtCachedData.Rows.Count;

            if (cachedTableRows > 0)
            {
                int cachedMinSL = System.Convert.ToInt32(_dtCachedData.Rows[0]["SL"]);
                int cachedMaxSL = System.Convert.ToInt32(_dtCachedData.Rows[cachedTableRows - 1]["SL"]);

                // Only the first requested row is tested, so a hit may leave fewer than 50 cached
                // rows after it; the returned offset is still correct for that row.
                if (minSL >= cachedMinSL && minSL <= cachedMaxSL)
                {
                    return minSL - cachedMinSL;
                }
                else
                {
                    // Rows are cleared but columns kept, so Fill maps the new rows onto the
                    // existing schema by column name.
                    _dtCachedData.Rows.Clear();
                }
            }

            // Past the last SL the fetch returns fewer or no rows, and the return value is still
            // 0.
            string bigSelectQuery = _sSelectQuery + " WHERE SL BETWEEN " + minSL + " AND " + maxSL;
            try
            {
                // Connection or fill errors are rethrown to the caller; at this point the cache
                // has already been emptied.
                SqlDataAdapter ad = new SqlDataAdapter(new SqlCommand(bigSelectQuery, _dbh.GetConnection()));
                ad.Fill(_dtCachedData);
            }
            catch
            {
                throw;
            }
            
            return 0;
        }

        public void ReloadCache()
        {
            // Clearing first makes LoadCachePage(0) query the database instead of returning an
            // offset into old rows; the count is refreshed before that.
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
            // -1 covers an SL search, an unknown header (the KeyNotFoundException is caught), no
            // matches and any database error; in each of these cases the cache and the count stay
            // as they were.
            int iReturnValue = -1;
            // Pattern search adds a leading %, so "ab" matches anywhere ("%ab%"); otherwise it
            // matches only as a prefix ("ab%").
            string sPattern = bolPatternSearch ? "%" : "";

            try
            {
                if (sSearchColumn == "[SL]")
                {
                    return iReturnValue;
                }

                string sDBSearchColumn = _dicSearchColumn[sSearchColumn];

                // The condition joins the HAVING clause, which is why aggregates such as
                // SUM(IT.dTotalQtyPU) can be searched; the column expression comes from the fixed
                // map and the user text goes in as a parameter.
                SqlCommand searchCmd = new SqlCommand(_sDBSearchQuery +
                    "   AND (" + sDBSearchColumn + " LIKE @PARAM)", _dbh.GetConnection());
                searchCmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sPattern + sSearchString + "%";

                SqlDataAdapter ad = new SqlDataAdapter(searchCmd);

                _dtSearchResult.Rows.Clear();
                ad.Fill(_dtSearchResult);

                if (_dtSearchResult.Rows.Count > 0)
                {
                    // The count becomes the number of hits, which TOP caps at
                    // GridSearchResultSize.
                    _totalRecordExist = _dtSearchResult.Rows.Count;

                    // Copy gives the cache rows of its own, so clearing _dtSearchResult on the
                    // next search leaves it intact; the hits are numbered from SL 1, and
                    // LoadCachePage then treats that range as cached.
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
