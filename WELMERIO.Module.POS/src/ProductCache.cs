/*
 * Serves product rows to a grid in windows of 50, read from the Items table joined to its PGroup
 * and SGroup tables. UpdateProductCacheFilter builds three SQL texts from a product filter: a
 * paged select, a search query and a count. Every result begins with a marker row numbered 0,
 * ahead of products numbered from 1 by full name. LoadCachePage fetches the window that holds a
 * requested row number and reports where that row sits in CacheDataTable. GetRowSL and
 * SearchDatabase locate rows, and SearchDatabase does so by replacing the cache with its matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Module.POS
{
    class ProductCache
    {
        /// <summary>
        /// Column positions in every query result, in the order the SELECT lists produce them, from
        /// the product name at 0 to the row number at 8.
        /// </summary>
        public const int Product = 0;
        public const int Alias = 1;
        public const int Code = 2;
        public const int Barcode = 3;
        public const int Group = 4;
        public const int Category = 5;
        public const int MRP = 6;
        public const int PID = 7;
        public const int SL = 8;

        private DataTable _dtCachedData;
        private DataTable _dtSearchResult;
        private string _sSelectQuery;
        private string _sDBSearchQuery;
        private string _sCountQuery;
        /// <summary>
        /// Rows fetched per page: LoadCachePage asks for SL rowIndex through rowIndex + 49.
        /// </summary>
        private int _iMaxCacheRecord = 50;
        /// <summary>
        /// Maps a bracketed grid column header to the SQL column that SearchDatabase matches with
        /// LIKE. Three keys come from company settings, so two equal labels would make Add throw an
        /// ArgumentException in the constructor.
        /// </summary>
        private Dictionary<string, string> _dicSearchColumn;
        private DBH _dbh;

        //Must call UpdateTotalProductCount() when new Product is added
        private int _totalRecordExist;

        public ProductCache(DBH dbh, string sProductFilter)
        {
            _dbh = dbh;
            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();
            _dicSearchColumn = new Dictionary<string, string>();
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNameLabel + "]", "I.vItemFullName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductAliasLabel + "]", "I.vItemShortName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductCodeLabel + "]", "I.iItemUserGivenCode");
            _dicSearchColumn.Add("[Barcode]", "I.vBarcode");
            _dicSearchColumn.Add("[Group]", "PG.vPGroupName");
            _dicSearchColumn.Add("[Category]", "SG.vSGroupName");
            _dicSearchColumn.Add("[MRP]", "I.dItemMRP");
            _dicSearchColumn.Add("[PID]", "I.iItemCode");

            // The count and the first page both run the queries built here, so this call must come
            // first.
            UpdateProductCacheFilter(sProductFilter);
            UpdateTotalProductCount();
            LoadCachePage(0);
        }

        public int MaxCacheRecord
        {
            get
            {
                return _iMaxCacheRecord;
            }
        }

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

        public void UpdateProductCacheFilter(string sProductFilter)
        {
            // An empty filter becomes an always-true WHERE. Otherwise a leading AND is cut so the
            // filter can be wrapped in a WHERE. For example, "AND I.iPGroupCode = 5" becomes "
            // WHERE ( I.iPGroupCode = 5) ".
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

            // Search query: the marker row is united with at most GridSearchResultSize matching
            // products. The text ends with the filter's WHERE, so SearchDatabase can append an AND
            // condition. That condition reaches only the product half of the union, which leaves
            // the marker row in every result.
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendFormat("SELECT N'   -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
            sbQuery.AppendFormat("       N'   -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
            sbQuery.AppendFormat("       0 AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
            sbQuery.AppendLine("       N'00000' AS Barcode, ");
            sbQuery.AppendLine("       N'   -END OF SELECTION-' AS [Group],");
            sbQuery.AppendLine("       N'   -END OF SELECTION-' AS Category,");
            sbQuery.AppendLine("       0 AS MRP, ");
            sbQuery.AppendLine("       0 AS PID, ");
            sbQuery.AppendLine("       0 AS SL");
            sbQuery.AppendLine("UNION ");
            sbQuery.AppendFormat("SELECT TOP {0} I.vItemFullName AS [{1}], \r\n", CachedCompanySetting.Default.GridSearchResultSize, CachedCompanySetting.Default.ProductNameLabel);
            sbQuery.AppendFormat("       I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
            sbQuery.AppendFormat("       I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
            sbQuery.AppendLine("       I.vBarcode AS Barcode, ");
            sbQuery.AppendLine("       PG.vPGroupName AS [Group],");
            sbQuery.AppendLine("       SG.vSGroupName AS Category,");
            sbQuery.AppendLine("       I.dItemMRP AS MRP, ");
            sbQuery.AppendLine("       I.iItemCode AS PID, ");
            sbQuery.AppendLine("       row_number() OVER(ORDER BY I.vItemFullName) AS SL");
            sbQuery.AppendLine("FROM Items AS I");
            sbQuery.AppendLine("INNER JOIN PGroup AS PG");
            sbQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbQuery.AppendLine("INNER JOIN SGroup AS SG");
            sbQuery.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
            sbQuery.AppendLine(sProductFilter);

            this._sDBSearchQuery = sbQuery.ToString();

            // Paged select: the union is wrapped as the derived table Records, so callers can
            // append a WHERE on its SL or PID columns. The inner Prod table names the full-name
            // column after the configured label, so the row number can order by that label.
            sbQuery.Length = 0;
            sbQuery.AppendLine("SELECT * FROM");
            sbQuery.AppendLine("(");

            sbQuery.AppendFormat("	SELECT N'   -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
            sbQuery.AppendFormat("        N'   -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
            sbQuery.AppendFormat("        0 AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
            sbQuery.AppendLine("        N'00000' AS Barcode, ");
            sbQuery.AppendLine("        N'   -END OF SELECTION-' AS [Group],");
            sbQuery.AppendLine("        N'   -END OF SELECTION-' AS Category,");
            sbQuery.AppendLine("        0 AS MRP, ");
            sbQuery.AppendLine("        0 AS PID, ");
            sbQuery.AppendLine("        0 AS SL");
            sbQuery.AppendLine("	UNION ");

            sbQuery.AppendFormat("SELECT [{0}]", CachedCompanySetting.Default.ProductNameLabel);
            sbQuery.AppendFormat(", vItemShortName AS [{0}]", CachedCompanySetting.Default.ProductAliasLabel);
            sbQuery.AppendFormat(", iItemUserGivenCode AS [{0}]", CachedCompanySetting.Default.ProductCodeLabel);
            sbQuery.Append(", vBarcode AS Barcode");
            sbQuery.Append(", vPGroupName AS [Group]");
            sbQuery.Append(", vSGroupName AS Category");
            sbQuery.Append(", dItemMRP AS MRP");
            sbQuery.Append(", iItemCode AS PID");
            sbQuery.AppendFormat(", row_number() OVER(ORDER BY [{0}]) AS SL\r\n", CachedCompanySetting.Default.ProductNameLabel);
            sbQuery.AppendLine(" FROM (");

            sbQuery.AppendFormat("	SELECT I.vItemFullName AS [{0}],\r\n", CachedCompanySetting.Default.ProductNameLabel);
            sbQuery.AppendLine("         I.vItemShortName,");
            sbQuery.AppendLine("         I.iItemUserGivenCode,");
            sbQuery.AppendLine("         I.vBarcode,");
            sbQuery.AppendLine("         PG.vPGroupName,");
            sbQuery.AppendLine("         SG.vSGroupName,");
            sbQuery.AppendLine("         I.dItemMRP, ");
            sbQuery.AppendLine("         I.iItemCode");
            sbQuery.AppendLine("FROM Items AS I");
            sbQuery.AppendLine("INNER JOIN PGroup AS PG");
            sbQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbQuery.AppendLine("INNER JOIN SGroup AS SG");
            sbQuery.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
            sbQuery.AppendLine(sProductFilter);

            sbQuery.AppendLine(") Prod");
            sbQuery.AppendLine(") Records");

            _sSelectQuery = sbQuery.ToString();

            sbQuery.Length = 0;
            // Counts matching products plus one for the marker row. With 120 products the total is
            // 121, and SL runs from 0 to 120.
            sbQuery.AppendLine("SELECT COUNT(*) + 1 ");
            sbQuery.AppendLine("FROM Items AS I");
            sbQuery.AppendLine("INNER JOIN PGroup AS PG");
            sbQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbQuery.AppendLine("INNER JOIN SGroup AS SG");
            sbQuery.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode ");
            sbQuery.AppendLine(sProductFilter);

            _sCountQuery = sbQuery.ToString();
        }

        public void UpdateTotalProductCount()
        {
            object oData;
            // Stores the row count of the current filter, marker included, for TotalRecordExists.
            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out oData);
            _totalRecordExist = Convert.ToInt32(oData);
        }

        /// <summary>
        /// Returns where rowIndex's row sits in CacheDataTable. Only lowerBound is tested against
        /// the cached SL range, so a hit can leave fewer than 50 rows after it. Example: with SL 50
        /// to 99 cached, rowIndex 73 returns 23 without a query. rowIndex 120 clears the cache,
        /// loads SL 120 to 169 and returns 0.
        /// </summary>
        public int LoadCachePage(int rowIndex)
        {
            int lowerBound = rowIndex;
            int upperBound = rowIndex + _iMaxCacheRecord - 1;
            int iCurrentRecords = _dtCachedData.Rows.Count;
            if (iCurrentRecords > 0)
            {
                // The hit test takes the first and last cached rows as the range, so it assumes
                // the rows run in ascending SL order without gaps.
                int lowestRecordSL = Convert.ToInt32(_dtCachedData.Rows[0]["SL"]);
                int highestRecordSL = Convert.ToInt32(_dtCachedData.Rows[iCurrentRecords - 1]["SL"]);

                if (lowerBound >= lowestRecordSL && lowerBound <= highestRecordSL)
                {
                    //No need to reload
                    return lowerBound - lowestRecordSL;
                }
                else
                {
                    this._dtCachedData.Rows.Clear();
                }
            }

            //Load the sepcified Cache
            string sSelectQuery = _sSelectQuery + " WHERE SL BETWEEN " + lowerBound + " AND " + upperBound;
            // A failed load is ignored: the cache stays empty or partly filled, and 0 is still
            // returned.
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(new SqlCommand(sSelectQuery, this._dbh.GetConnection()));
                sda.Fill(_dtCachedData);
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Re-reads one product already held in the cache and copies every column but SL into the
        /// first cached row with that PID. Columns are matched by position, which works because
        /// both tables come from the same column layout. Nothing happens when the product is not
        /// cached or not found, and errors are ignored.
        /// </summary>
        public void RefreshCacheRow(Int64 iProductID)
        {
            try
            {
                if (this._dtCachedData == null || this._dtCachedData.Rows.Count == 0)
                {
                    return;
                }

                DataRow[] drowMatching = _dtCachedData.Select("PID = " + iProductID.ToString());
                if (drowMatching.Length == 0)
                {
                    return;
                }

                String sSelectQuery = _sSelectQuery + " WHERE PID = " + iProductID;
                DataTable dtTemp = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter(new SqlCommand(sSelectQuery, this._dbh.GetConnection()));
                sda.Fill(dtTemp);
                if (dtTemp.Rows.Count == 0)
                {
                    return;
                }

                for (int i = 0, iL = dtTemp.Columns.Count; i < iL; i++)
                {
                    // SL is left as cached, so the row keeps its place in the page.
                    if (dtTemp.Columns[i].ColumnName != "SL")
                    {
                        drowMatching[0][i] = dtTemp.Rows[0][i];
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clearing the rows first makes LoadCachePage miss its hit test and fetch page 0 afresh
        /// with the current filter. This also replaces a cache left by SearchDatabase.
        /// </summary>
        public void ReloadCache()
        {
            this._dtCachedData.Rows.Clear();
            UpdateTotalProductCount();
            LoadCachePage(0);
        }

        /// <summary>
        /// Finds the SL of the first row whose sSearchColumn equals sFullSearchString.
        /// sSearchColumn must be a column name of the Records query, such as [Barcode]. The cached
        /// page is checked first by comparing the column as text. Only on a miss is the database
        /// asked, and just the first match is loaded. Returns -1 when nothing matches or an error
        /// is reported.
        /// </summary>
        public int GetRowSL(string sSearchColumn, string sFullSearchString)
        {
            int iRowSL = -1;
            try
            {

                DataRow[] drow = this._dtCachedData.Select("Convert(" + sSearchColumn + ", 'System.String') = '" + RUtility.GetEscaped(sFullSearchString) + "'");
                if (drow.Length != 0)
                {
                    //The data exists in Cached data
                    iRowSL = Convert.ToInt32(drow[0]["SL"]);
                }
                else
                {
                    //The data does not exists in cached data
                    //So query DB for the desired data
                    SqlCommand cmd = new SqlCommand(_sSelectQuery + " WHERE " + sSearchColumn + " = @PARAM", _dbh.GetConnection());
                    // The value is passed as a parameter of up to 50 characters rather than placed
                    // in the SQL text.
                    cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sFullSearchString;
                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    _dtSearchResult.Rows.Clear();
                    sda.Fill(0, 1, new DataTable[] { _dtSearchResult });
                    if (_dtSearchResult.Rows.Count == 1)
                    {
                        //The data exists in the table
                        //Return the appropriate SL
                        iRowSL = Convert.ToInt32(_dtSearchResult.Rows[0]["SL"]);
                    }
                }

            }
            catch (SqlException sqlex)
            {
                // Database errors are only shown. Other errors are shown and also logged with this
                // method's and this class's names.
                Msg.ShowError("Database related exception occured\r\n\r\n" + sqlex.Message);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.Logger.LogEvent(sb.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

            return iRowSL;
        }
        /// <summary>
        /// Replaces the cache with products whose mapped column starts with sSearchString, or
        /// contains it when bolPatternSearch is set: "abc" gives "abc%" or "%abc%". The marker row
        /// is part of every result, so more than one row means products matched, and 1 is returned.
        /// A single row means only the marker came back: the cache and the total shrink to it, and
        /// 0 is returned. -1 is returned for the [SL] column, for no rows, or after an error.
        /// ReloadCache restores the filtered list.
        /// </summary>
        public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
        {
            int iRowSL = -1;
            string sUsePattern = bolPatternSearch ? "%" : "";

            try
            {
                if (sSearchColumn == "[SL]")
                {
                    return iRowSL; //No need to search database, the cached data is enough
                }

                // A header missing from the map throws KeyNotFoundException, which the general
                // handler shows and logs before -1 is returned.
                string sColumn = this._dicSearchColumn[sSearchColumn];

                SqlCommand cmd = new SqlCommand(_sDBSearchQuery +
                    "   AND (" + sColumn + " LIKE @PARAM)", _dbh.GetConnection());
                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sUsePattern + sSearchString + "%";
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                _dtSearchResult.Rows.Clear();
                sda.Fill(this._dtSearchResult);

                if (this._dtSearchResult.Rows.Count > 1)
                {
                    //The data exists in the table
                    this._totalRecordExist = this._dtSearchResult.Rows.Count;
                    // The cache takes its own copy of the search results, so later searches leave
                    // it intact.
                    this._dtCachedData = _dtSearchResult.Copy();
                    iRowSL = 1;
                }
                else if (this._dtSearchResult.Rows.Count > 0)
                {
                    this._totalRecordExist = this._dtSearchResult.Rows.Count;
                    this._dtCachedData = _dtSearchResult.Copy();
                    iRowSL = 0;
                }
            }
            catch (SqlException sqlex)
            {
                Msg.ShowError("Database related exception occured\r\n\r\n" + sqlex.Message);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.Logger.LogEvent(sb.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

            return iRowSL;
        }
    }
}
