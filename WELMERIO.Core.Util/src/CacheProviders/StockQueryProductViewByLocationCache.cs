/*
 * Pages a per-product stock list from SQL Server into a DataTable; the grid headers for product
 * name, alias, code and note come from company settings. UpdateProductCacheFilter builds three
 * query strings from a WHERE filter, or UpdateSQL supplies them directly. UpdateTotalProductCount
 * runs the count query, and LoadCachePage fetches a block of rows by the ROW_NUMBER column SL; the
 * constructor runs these in that order because the count and the loads read the query strings.
 * SearchDatabase replaces the cached table with a capped result set, and ReloadCache returns to
 * normal paging.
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
    public class StockQueryProductViewByLocationCache
    {
        #region Grid Column No declaration

        /// <summary>
        /// Column ordinals in the order the select query emits them; SL at 12 is the row number
        /// LoadCachePage reads from the first and last cached rows.
        /// </summary>
        public const int Product = 0;
        public const int Alias = Product + 1;
        public const int Group = Alias + 1;
        public const int Category = Group + 1;
        public const int Code = Category + 1;
        public const int Barcode = Code + 1;
        public const int MRP = Barcode + 1;
        public const int Opening = MRP + 1;
        public const int Balance = Opening + 1;
        public const int Unit = Balance + 1;
        public const int Note = Unit + 1;
        public const int PID = Note + 1;
        public const int SL = PID + 1;

        #endregion

        /// <summary>
        /// Block size taken from the constructor; with 100, rowIndex 0 requests SL 1 to 100.
        /// </summary>
        private int _iMaxCacheRecord;
        private DataTable _dtCachedData;
        private DataTable _dtSearchResult;
        private string _sSelectQuery;
        /// <summary>
        /// Select list through the WHERE clause without the SELECT keyword, so SearchDatabase can
        /// put SELECT or SELECT TOP n in front and an AND condition behind.
        /// </summary>
        private string _sDBSearchQuery;
        private string _sCountQuery;
        private Dictionary<string, string> _dicSearchColumn;
        private DBH _dbh;

        /// <summary>
        /// Product count for the current filter, or after a search the number of rows shown,
        /// including any trailing summary row.
        /// </summary>
        private int _totalRecordExist;

        #region Constructor

        public StockQueryProductViewByLocationCache(DBH dbh, string sProductFilter, int iMaxCacheRecord)
        {
            _dbh = dbh;
            _iMaxCacheRecord = iMaxCacheRecord;

            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();

            _dicSearchColumn = new Dictionary<string, string>();

            // Keys are the bracketed grid headers, so the label settings must match the aliases
            // the select query uses. Two labels with the same text make Add throw
            // ArgumentException here.
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNameLabel + "]", "I.vItemFullName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductAliasLabel + "]", "I.vItemShortName");
            _dicSearchColumn.Add("[Group]", "PG.vPGroupName");
            _dicSearchColumn.Add("[Category]", "SG.vSGroupName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductCodeLabel + "]", "I.iItemUserGivenCode");
            _dicSearchColumn.Add("[Barcode]", "I.vBarcode");
            _dicSearchColumn.Add("[MRP]", "I.dItemMRP");
            _dicSearchColumn.Add("[Opening]", "ROUND(I.dOpeningQty, 3)");
            _dicSearchColumn.Add("[Balance]", "ROUND(I.dBalanceQty, 3)");
            _dicSearchColumn.Add("[Unit]", "PU.vUnitName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNoteLabel + "]", "I.vNote");
            _dicSearchColumn.Add("[PID]", "I.iItemCode");

            // The count and the first load read the query strings this call builds, so it must run
            // first.
            UpdateProductCacheFilter(sProductFilter);
            UpdateTotalProductCount();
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

        /// <summary>
        /// Replaces the three queries without recounting or reloading, so call ReloadCache
        /// afterwards. A replacement search query must omit SELECT and accept a trailing " AND
        /// (...)". The select query must expose SL to an outer WHERE, and the count query must
        /// return one number.
        /// </summary>
        public void UpdateSQL(string sDBSearchQuery, string sSelectQuery, string sCountQuery)
        {
            _sDBSearchQuery = sDBSearchQuery;
            _sSelectQuery = sSelectQuery;
            _sCountQuery = sCountQuery;
        }

        public void UpdateProductCacheFilter(string sProductFilter)
        {
            // A null filter throws here on Length. A leading AND is cut, so "AND I.iPGroupCode =
            // 3" becomes " WHERE ( I.iPGroupCode = 3) ". An empty filter becomes WHERE (1 = 1), so
            // appended AND conditions still parse.
            if (sProductFilter.Length > 0)
            {
                sProductFilter = sProductFilter.Trim();
                if (sProductFilter.StartsWith("AND ", StringComparison.InvariantCultureIgnoreCase))
                {
                    sProductFilter = sProductFilter.Substring(3);
                }
                sProductFilter = " WHERE (" + sProductFilter + ") ";
            }
            else
            {
                sProductFilter = " WHERE (1 = 1) ";
            }

            #region Prepare Select Query

            StringBuilder sbSelectQuery = new StringBuilder();

            sbSelectQuery.AppendFormat("I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
            sbSelectQuery.AppendFormat(" I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
            sbSelectQuery.AppendLine(" PG.vPGroupName AS [Group],");
            sbSelectQuery.AppendLine(" SG.vSGroupName AS Category,");
            sbSelectQuery.AppendFormat(" I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
            sbSelectQuery.AppendLine(" I.vBarcode AS Barcode,");
            sbSelectQuery.AppendLine(" I.dItemMRP AS MRP,");
            sbSelectQuery.AppendLine(" ROUND(I.dOpeningQty, 3) AS Opening,");
            sbSelectQuery.AppendLine(" ROUND(I.dBalanceQty, 3) AS Balance,");
            sbSelectQuery.AppendLine(" PU.vUnitName AS Unit,");
            sbSelectQuery.AppendFormat(" I.vNote AS [{0}], \r\n", CachedCompanySetting.Default.ProductNoteLabel);
            sbSelectQuery.AppendLine(" I.iItemCode AS PID,");
            // Rows are numbered by full item name, which sets the paging order.
            sbSelectQuery.AppendLine(" ROW_NUMBER() OVER (ORDER BY I.vItemFullName) AS SL");
            sbSelectQuery.AppendLine("FROM Items AS I");
            sbSelectQuery.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
            sbSelectQuery.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
            sbSelectQuery.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
            sbSelectQuery.AppendLine(sProductFilter);

            this._sDBSearchQuery = sbSelectQuery.ToString();

            // Resets the builder so it can be reused for the next query text.
            sbSelectQuery.Length = 0;
            // The derived table lets LoadCachePage filter on the SL alias, which the inner SELECT
            // cannot reference itself.
            sbSelectQuery.AppendLine("SELECT * FROM");
            sbSelectQuery.AppendLine("(");

            sbSelectQuery.AppendFormat("SELECT I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
            sbSelectQuery.AppendFormat(" I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
            sbSelectQuery.AppendLine(" PG.vPGroupName AS [Group],");
            sbSelectQuery.AppendLine(" SG.vSGroupName AS Category,");
            sbSelectQuery.AppendFormat(" I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
            sbSelectQuery.AppendLine(" I.vBarcode AS Barcode,");
            sbSelectQuery.AppendLine(" I.dItemMRP AS MRP,");
            sbSelectQuery.AppendLine(" ROUND(I.dOpeningQty, 3) AS Opening,");
            sbSelectQuery.AppendLine(" ROUND(I.dBalanceQty, 3) AS Balance,");
            sbSelectQuery.AppendLine(" PU.vUnitName AS Unit,");
            sbSelectQuery.AppendFormat(" I.vNote AS [{0}], \r\n", CachedCompanySetting.Default.ProductNoteLabel);
            sbSelectQuery.AppendLine(" I.iItemCode AS PID,");
            sbSelectQuery.AppendLine(" ROW_NUMBER() OVER (ORDER BY I.vItemFullName) AS SL");
            sbSelectQuery.AppendLine("FROM Items AS I");
            sbSelectQuery.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
            sbSelectQuery.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
            sbSelectQuery.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
            sbSelectQuery.AppendLine(sProductFilter);

            sbSelectQuery.AppendLine(") Records");

            this._sSelectQuery = sbSelectQuery.ToString();

            sbSelectQuery.Length = 0;
            // There is no grouping here, so a plain COUNT(*) over the joined, filtered items
            // equals the number of rows the select query numbers.
            sbSelectQuery.AppendLine("SELECT COUNT(*) AS Total");
            sbSelectQuery.AppendLine("FROM Items AS I");
            sbSelectQuery.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
            sbSelectQuery.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
            sbSelectQuery.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
            sbSelectQuery.AppendLine(sProductFilter);

            this._sCountQuery = sbSelectQuery.ToString();

            #endregion
        }

        public void UpdateTotalProductCount()
        {
            object value;

            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out value);
            _totalRecordExist = Convert.ToInt32(value);
        }

        /// <summary>
        /// rowIndex is zero-based and SL is one-based. With 50-row blocks and the cache holding SL
        /// 51 to 100, rowIndex 70 gives minIndex 71, which is a hit, and the method returns offset
        /// 20 into CacheDataTable. Only minIndex is checked, so the rows after the offset may end
        /// before maxIndex. A miss clears the table, loads SL 71 to 120 and returns 0.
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

            // Load errors are discarded, so a failed fetch leaves the table empty and still
            // returns 0.
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(new SqlCommand(sQuery, _dbh.GetConnection()));
                sda.Fill(_dtCachedData);
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Clears the current table, which after a search is the search result, then recounts and
        /// loads the first block.
        /// </summary>
        public void ReloadCache()
        {
            this._dtCachedData.Rows.Clear();
            UpdateTotalProductCount();
            LoadCachePage(0);
        }

        /// <summary>
        /// Returns 0 once matches are in CacheDataTable. Returns -1 for no match, the SL column, an
        /// unknown header or any exception. bolPatternSearch true builds "%text%" for a contains
        /// match; false builds "text%" for a prefix match.
        /// </summary>
        public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
        {
            const int notFound = -1;
            string pattern = bolPatternSearch ? "%" : "";

            try
            {
                if (sSearchColumn == "[SL]") return notFound;

                string colName = this._dicSearchColumn[sSearchColumn];
                // The added AND extends the WHERE clause, so both the count and ROW_NUMBER cover
                // only matching products.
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
                // only the text changes for the second fill.
                cmd.CommandText = seqQuery;
                this._dtSearchResult = new DataTable();
                sda.Fill(this._dtSearchResult);

                if (this._dtSearchResult.Rows.Count > 0)
                {
                    // With 80 matches and a result size of 30, 30 rows load and 50 remain. A row
                    // with "..... 50 more" in the product column and SL 31 is appended, and the
                    // total becomes 31.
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
