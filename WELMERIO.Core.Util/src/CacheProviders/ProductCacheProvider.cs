/*
 * Keeps a page of product rows in a DataTable for a paging grid. The products are joined to their
 * group and category, limited by a filter the caller supplies, and shown under column headers
 * taken from company settings. An optional marker row with SL 0 can come before the real products.
 * With the marker, a grid index equals SL; without it, the grid index is SL minus 1. The two flags
 * set in the constructor shape every query that UpdateProductCacheFilter builds, and
 * LoadCachePage, GetRowSL and SearchDatabase all adjust their numbering by the marker flag. The
 * constructor builds the queries, counts the rows and loads the first page. All methods share the
 * cached table, the total and the query strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;


namespace WELMERIO.Core.Util.CacheProviders
{
    /// <summary>
    /// Provide uniform origin of cache grid functionality for invoice and price list.
    /// </summary>
    public class ProductCacheProvider
    {   
        /// <summary>
        /// Column definitions
        /// </summary>
        public const int Product = 0, Alias = 1, Code = 2, Barcode = 3, Balance = 4, PID = 5, SL = 6,
                           Group = 7, Category = 8, MRP = 9, HSN = 10;

        /// <summary>
        /// Cached 
        /// </summary>
        private DataTable _dtCachedData;
        /// <summary>
        /// Holds the last search result. After a successful SearchDatabase, the cache refers to
        /// this same table.
        /// </summary>
        private DataTable _dtSearchResult;

        /// <summary>
        /// Numbered product rows wrapped in a derived table named Records, so callers can filter on
        /// SL and PID. With the marker row, that row is part of the set.
        /// </summary>
        private string _sSelectQuery;
        /// <summary>
        /// TOP-limited product select that already ends with the filter's WHERE. SearchDatabase
        /// appends an AND clause to it.
        /// </summary>
        private string _sDBSearchQuery;
        /// <summary>
        /// Counts the filtered products, plus one when the marker row is on.
        /// </summary>
        private string _sCountQuery;

        /// <summary>
        /// Keys come partly from configurable labels so they match the grid headers. For example, a
        /// name label "Item" gives the key "[Item]".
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
        /// Includes the marker row when it is on. SearchDatabase replaces it with the number of
        /// rows returned.
        /// </summary>
        private int _totalRecordExist;
        public int TotalRecordExists
        {
            get { return _totalRecordExist; }
        }

        public DataTable CacheDataTable
        {
            get { return _dtCachedData; }
        }

        /// <summary>
        /// When true, a row with SL 0 and zero or marker text in every column comes before the
        /// products, and all row numbering shifts by one.
        /// </summary>
        private bool _bolIncludeEOFRow;
        public bool IncludeEOFRow { get { return _bolIncludeEOFRow; } }

        /// <summary>
        /// When false, the Balance column is selected as NULL instead of I.dBalanceQty.
        /// </summary>
        private bool _bolDoNotNullBalanceCol;
         

        /// <summary>
        /// Defaults to selecting the real balance column.
        /// </summary>
        public ProductCacheProvider(DBH dbh, string sProductFilter, bool bolIncludeEOFRow)
            : this(dbh, sProductFilter, bolIncludeEOFRow, true)
        {
            
        }
              
        /// <summary>
        /// Cache constructor
        /// </summary>
        /// <param name="dbh">Database connection object</param>
        /// <param name="sProductFilter">filter on query</param>
        /// <param name="bolIncludeEOFRow">End of file row constrain</param>
        public ProductCacheProvider(DBH dbh, string sProductFilter, bool bolIncludeEOFRow, bool bolDoNotNullBalanceCol)
        {
            // Both flags must be set before UpdateProductCacheFilter runs, because it reads them
            // to shape every query.
            _dbh = dbh;
            _bolIncludeEOFRow = bolIncludeEOFRow;
            _bolDoNotNullBalanceCol = bolDoNotNullBalanceCol;
            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();

            _dicSearchColumn = new Dictionary<string, string>();
            // Dictionary.Add throws if two settings labels are the same text, so such labels make
            // the constructor fail.
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNameLabel + "]", "I.vItemFullName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductAliasLabel + "]", "I.vItemShortName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductCodeLabel + "]", "I.iItemUserGivenCode");
            _dicSearchColumn.Add("[Barcode]", "I.vBarcode");
            _dicSearchColumn.Add("[Balance]", "I.dBalanceQty");
            _dicSearchColumn.Add("[PID]", "I.iItemCode");
            _dicSearchColumn.Add("[Group]", "PG.vPGroupName");
            _dicSearchColumn.Add("[Category]", "SG.vSGroupName");
            _dicSearchColumn.Add("[MRP]", "I.dItemMRP");
            _dicSearchColumn.Add("[HSN/SAC]", "I.vHSNCode");
            
            // Query text first, then the count, then the first page; the last two depend on the
            // first.
            UpdateProductCacheFilter(sProductFilter);
            UpdateTotalProductCount();
            LoadCachePage(0); //Setup Initial cache
        }

        /// <summary>
        /// Rebuilds all three query strings from a new filter. It leaves the cached rows and the
        /// count as they were; ReloadCache refetches both with the new text.
        /// </summary>
        public void UpdateProductCacheFilter(string sProductFilter)
        {
            // Expects a non-null filter. An empty filter means no restriction.
            if (sProductFilter.Length > 0)
            {
                sProductFilter = sProductFilter.Trim();
                // A leading AND is dropped after trimming, in any letter case. For example, "AND
                // PG.iPGroupCode = 3" becomes " WHERE ( PG.iPGroupCode = 3) ".
                if (sProductFilter.StartsWith("AND ", StringComparison.InvariantCultureIgnoreCase))
                {
                    sProductFilter = sProductFilter.Substring(3); //Remove AND
                }
                sProductFilter = " WHERE (" + sProductFilter + ") ";
            }
            else
            {
                // The always-true clause keeps a WHERE in place, so SearchDatabase can always
                // append "AND (...)".
                sProductFilter = " WHERE (1 = 1) ";
            }

            StringBuilder sbQueryCommon = new StringBuilder();
            // Chooses the Balance column text once, for use in every query below.
            string ProductBalanceColumn = _bolDoNotNullBalanceCol ? "       I.dBalanceQty AS Balance, " : "       NULL AS Balance, ";
            // With the marker on, the marker row is joined by UNION ahead of the product select.
            // The search's appended AND belongs to the product select only, so search results
            // always include the marker.
            if (_bolIncludeEOFRow)
            {
                sbQueryCommon.AppendFormat("SELECT N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                sbQueryCommon.AppendFormat("       N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                sbQueryCommon.AppendFormat("       0 AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);                
                sbQueryCommon.AppendLine("       N'00000' AS Barcode, ");
                sbQueryCommon.AppendLine("       0 AS Balance, ");
                sbQueryCommon.AppendLine("       0 AS PID, ");
                sbQueryCommon.AppendLine("       0 AS SL,");
                sbQueryCommon.AppendLine("       N' -END OF SELECTION-' AS [Group],");
                sbQueryCommon.AppendLine("       N' -END OF SELECTION-' AS Category,");
                sbQueryCommon.AppendLine("       0 AS MRP, ");
                sbQueryCommon.AppendLine("       N'' AS [HSN/SAC] ");
                sbQueryCommon.AppendLine("UNION ");
            }
            // GridSearchResultSize caps the matching products. With the marker on, the result can
            // hold one row more.
            sbQueryCommon.AppendFormat("SELECT TOP {0} I.vItemFullName AS [{1}], \r\n", CachedCompanySetting.Default.GridSearchResultSize, CachedCompanySetting.Default.ProductNameLabel);
            sbQueryCommon.AppendFormat("       I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
            sbQueryCommon.AppendFormat("       I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
            sbQueryCommon.AppendLine("       I.vBarcode AS Barcode, ");
            sbQueryCommon.AppendLine(ProductBalanceColumn);
            sbQueryCommon.AppendLine("       I.iItemCode AS PID, ");
            // SL numbers products 1..n in full-name order.
            sbQueryCommon.AppendLine("       row_number() OVER(ORDER BY I.vItemFullName) AS SL,");
            sbQueryCommon.AppendLine("       PG.vPGroupName AS [Group],");
            sbQueryCommon.AppendLine("       SG.vSGroupName AS Category,");
            sbQueryCommon.AppendLine("       I.dItemMRP AS MRP, ");
            sbQueryCommon.AppendLine("       I.vHSNCode AS [HSN/SAC] ");
            sbQueryCommon.AppendLine("FROM Items AS I");
            sbQueryCommon.AppendLine("INNER JOIN PGroup AS PG");
            sbQueryCommon.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbQueryCommon.AppendLine("INNER JOIN SGroup AS SG");
            sbQueryCommon.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
            // The filter's WHERE ends the search query, so an appended " AND (...)" extends it.
            sbQueryCommon.AppendLine(sProductFilter);

            _sDBSearchQuery = sbQueryCommon.ToString();
            // Resetting Length reuses the builder for the paging query.
            sbQueryCommon.Length = 0;
            

            // Three levels are used. The inner Prod select applies the joins and filter and
            // aliases the name to its label. The middle select numbers rows by that label and
            // unions the SL 0 marker row. The outer Records level lets callers filter on SL and
            // PID.
            if (_bolIncludeEOFRow)
            {
                sbQueryCommon.AppendLine("SELECT * FROM");
                sbQueryCommon.AppendLine("(");
                sbQueryCommon.AppendFormat("\tSELECT N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                sbQueryCommon.AppendFormat("        N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                sbQueryCommon.AppendFormat("        0 AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);                
                sbQueryCommon.AppendLine("        N'00000' AS Barcode, ");
                sbQueryCommon.AppendLine("        0 AS Balance, ");
                sbQueryCommon.AppendLine("        0 AS PID, ");
                sbQueryCommon.AppendLine("        0 AS SL,");
                sbQueryCommon.AppendLine("        N' -END OF SELECTION-' AS [Group],");
                sbQueryCommon.AppendLine("        N' -END OF SELECTION-' AS Category,");
                sbQueryCommon.AppendLine("       0 AS MRP, ");
                sbQueryCommon.AppendLine("       N'' AS [HSN/SAC] ");
                sbQueryCommon.AppendLine("\tUNION ");
                // The name column is referenced here by its label alias from the Prod select.
                sbQueryCommon.AppendFormat("SELECT [{0}]", CachedCompanySetting.Default.ProductNameLabel);
                sbQueryCommon.AppendFormat(", vItemShortName AS [{0}]", CachedCompanySetting.Default.ProductAliasLabel);
                sbQueryCommon.AppendFormat(", iItemUserGivenCode AS [{0}]", CachedCompanySetting.Default.ProductCodeLabel);
                sbQueryCommon.Append(", vBarcode AS Barcode");
                sbQueryCommon.Append(", Balance");
                sbQueryCommon.Append(", iItemCode AS PID");
                sbQueryCommon.AppendFormat(", row_number() OVER(ORDER BY [{0}]) AS SL\r\n", CachedCompanySetting.Default.ProductNameLabel);
                sbQueryCommon.Append(", vPGroupName AS [Group]");
                sbQueryCommon.Append(", vSGroupName AS Category");
                sbQueryCommon.Append(", dItemMRP AS MRP ");
                sbQueryCommon.Append(", vHSNCode AS [HSN/SAC] FROM");
                sbQueryCommon.AppendLine("(");
                sbQueryCommon.AppendFormat("\tSELECT I.vItemFullName AS [{0}],\r\n", CachedCompanySetting.Default.ProductNameLabel);
                sbQueryCommon.AppendLine("         I.vItemShortName,");
                sbQueryCommon.AppendLine("         I.iItemUserGivenCode,");
                sbQueryCommon.AppendLine("         I.vBarcode,");
                sbQueryCommon.AppendLine(ProductBalanceColumn);
                sbQueryCommon.AppendLine("         I.iItemCode,");
                sbQueryCommon.AppendLine("         PG.vPGroupName,");
                sbQueryCommon.AppendLine("         SG.vSGroupName,");
                sbQueryCommon.AppendLine("         I.dItemMRP, ");
                sbQueryCommon.AppendLine("         I.vHSNCode ");
                sbQueryCommon.AppendLine("FROM Items AS I");
                sbQueryCommon.AppendLine("INNER JOIN PGroup AS PG");
                sbQueryCommon.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
                sbQueryCommon.AppendLine("INNER JOIN SGroup AS SG");
                sbQueryCommon.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
                sbQueryCommon.AppendLine(sProductFilter);
                sbQueryCommon.AppendLine(") Prod");
                sbQueryCommon.AppendLine(") Records");
            }
            else
            {
                // Without the marker, a single derived table numbers the products from SL 1.
                sbQueryCommon.AppendLine("SELECT * FROM");
                sbQueryCommon.AppendLine("(");
                sbQueryCommon.AppendFormat("  SELECT I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                sbQueryCommon.AppendFormat("         I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                sbQueryCommon.AppendFormat("         I.iItemUserGivenCode [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);                
                sbQueryCommon.AppendLine("         I.vBarcode AS Barcode, ");
                sbQueryCommon.AppendLine(ProductBalanceColumn);
                sbQueryCommon.AppendLine("         I.iItemCode AS PID, ");
                sbQueryCommon.AppendLine("         row_number() OVER(ORDER BY I.vItemFullName) AS SL, ");
                sbQueryCommon.AppendLine("         PG.vPGroupName AS [Group],");
                sbQueryCommon.AppendLine("         SG.vSGroupName AS Category,");
                sbQueryCommon.AppendLine("         I.dItemMRP AS MRP, ");
                sbQueryCommon.AppendLine("         I.vHSNCode AS [HSN/SAC] ");
                sbQueryCommon.AppendLine("FROM Items AS I");
                sbQueryCommon.AppendLine("INNER JOIN PGroup AS PG");
                sbQueryCommon.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
                sbQueryCommon.AppendLine("INNER JOIN SGroup AS SG");
                sbQueryCommon.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
                sbQueryCommon.AppendLine(sProductFilter);
                sbQueryCommon.AppendLine(") Records");
            }

            // Resetting Length reuses the builder for the count query.
            _sSelectQuery = sbQueryCommon.ToString();
            sbQueryCommon.Length = 0;
            if (_bolIncludeEOFRow)
            {
                // The extra one counts the marker row, so TotalRecordExists matches the number of
                // grid rows.
                sbQueryCommon.AppendLine("SELECT COUNT(*) + 1 ");
            }
            else
            {
                sbQueryCommon.AppendLine("SELECT COUNT(*) ");
            }
            // Uses the same joins and filter as the selects, so products dropped by the inner
            // joins are not counted.
            sbQueryCommon.AppendLine("FROM Items AS I");
            sbQueryCommon.AppendLine("INNER JOIN PGroup AS PG");
            sbQueryCommon.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbQueryCommon.AppendLine("INNER JOIN SGroup AS SG");
            sbQueryCommon.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode ");
            sbQueryCommon.AppendLine(sProductFilter);

            _sCountQuery = sbQueryCommon.ToString();            
        }
        /// <summary>
        /// Calculate total data counts of product table.
        /// </summary>
        public void UpdateTotalProductCount()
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
        /// If the end of file row is included, it holds SL 0 as the 1st row.
        /// </returns>
        public int LoadCachePage(int rowIndex)
        {
            int iStartRowNumber;
            int iEndRowNumber;
            // With the marker, row index 0 asks for SL 0 to 49, which is the marker plus 49
            // products. Without it, index 0 asks for SL 1 to 50. Either way the page spans 50 SL
            // values.
            if (_bolIncludeEOFRow)
            {
                iStartRowNumber = rowIndex;
                iEndRowNumber = rowIndex + _iMaxCacheRecord - 1;
            }
            else
            {
                iStartRowNumber = rowIndex + 1;
                iEndRowNumber = rowIndex + _iMaxCacheRecord;
            }
            // A hit is judged by the start row only. If the cache holds SL 0 to 49, row index 30
            // returns offset 30 without a query.
            int count = _dtCachedData.Rows.Count;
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
            // ORDER BY SL makes the first and last cached rows carry the lowest and highest SL,
            // which the hit test above reads as the page bounds.
            string sQuerry = _sSelectQuery +
                " WHERE SL BETWEEN " + iStartRowNumber + " AND " + iEndRowNumber + " ORDER BY SL";
            try
            {
                SqlDataAdapter cmd = new SqlDataAdapter(new SqlCommand(sQuerry, _dbh.GetConnection()));
                // The first Fill also creates the columns. Exceptions are swallowed, which leaves
                // the cache empty or partly filled, and 0 is returned.
                cmd.Fill(_dtCachedData);
            }
            catch { }
            // After a reload, the requested row is the first row of the new page.
            return 0;
        }
        /// <summary>
        /// Refreshes only a product that is already cached; others are read fresh when paged in.
        /// </summary>
        public void RefreshCacheRow(long iProductID)
        {
            try
            {
                if ((_dtCachedData == null) || (_dtCachedData.Rows.Count == 0)) return;
                DataRow[] CachedRows = _dtCachedData.Select("PID = " + iProductID.ToString());
                if (CachedRows.Length == 0) return;
                // Reads the current row for that product through the same select, so its column
                // order matches the cache.
                string sQuerry = _sSelectQuery + " WHERE PID = " + iProductID;
                DataTable dt = new DataTable();
                SqlDataAdapter cmd = new SqlDataAdapter(new SqlCommand(sQuerry, _dbh.GetConnection()));
                cmd.Fill(dt);

                if (dt.Rows.Count == 0) return;
                // Values are copied by column position. SL is skipped so the cached row keeps its
                // place in the page.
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
            // Clearing first stops LoadCachePage from answering from the old page. The count is
            // re-read, which also picks up a changed filter.
            _dtCachedData.Rows.Clear();
            UpdateTotalProductCount();
            LoadCachePage(0);            
        }

        /// <summary>
        /// Get SL of searched row in grid
        /// </summary>
        /// <param name="sSearchColumn">Column name token eq. [Name]</param>
        /// <param name="sFullSearchString">Full name eq. Sample Item</param>
        /// <returns>Grid row index, -1 if no row found.</returns>
        public int GetRowSL(string sSearchColumn, string sFullSearchString)
        {
            int iRowIndex = -1;
            try
            {
                // Tokens are checked against the known set before they are put into filter text.
                // An unknown token gives -1.
                if (!IsKnownSearchColumn(sSearchColumn))
                    return iRowIndex;

                // Converting the column to string lets text input match numeric columns such as
                // PID or MRP. The value is escaped before it goes into the filter expression.
                DataRow[] dr = _dtCachedData.Select("Convert(" + sSearchColumn + ", 'System.String') = '" +
                    RUtility.GetEscaped(sFullSearchString) + "'");
                if (dr.Length != 0)
                {
                    // With the marker in grid row 0, SL equals the grid index. Without it, SL 15
                    // becomes index 14.
                    iRowIndex = Convert.ToInt32(dr[0]["SL"]);
                    if (!_bolIncludeEOFRow) iRowIndex--;
                    
                }
                else
                {
                    // On a cache miss, the database is queried on the Records column named by the
                    // token. The label tokens match because the select aliases use the same
                    // labels. Fill(0, 1, ...) keeps only the first row.
                    SqlCommand cmd = new SqlCommand(_sSelectQuery + " WHERE " + sSearchColumn + " = @PARAM", _dbh.GetConnection());
                    cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sFullSearchString;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    _dtSearchResult = new DataTable();
                    da.Fill(0, 1, _dtSearchResult);

                    if (_dtSearchResult.Rows.Count == 1)
                    {
                        iRowIndex = Convert.ToInt32(_dtSearchResult.Rows[0]["SL"]);
                        if (!_bolIncludeEOFRow) iRowIndex--;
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
                // The filter already supplied the WHERE, so the LIKE test is joined with AND.
                SqlCommand cmd = new SqlCommand(_sDBSearchQuery + "   AND (" + sSearchFilter + " LIKE @PARAM)", _dbh.GetConnection());
                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sPattern + sSearchString + "%";
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                _dtSearchResult = new DataTable();
                da.Fill(_dtSearchResult);
                // With the marker on, the marker row always comes back. More than one row
                // therefore means at least one product matched.
                if (_bolIncludeEOFRow)
                {
                    if (_dtSearchResult.Rows.Count > 1)
                    {
                        // The count includes the marker row. Returning 1 points the grid past the
                        // marker to the first match.
                        _totalRecordExist = _dtSearchResult.Rows.Count; //1 EOF row in the query;
                        _dtCachedData = _dtSearchResult; //Overwrite rebuild cache (for InitialRecord, last record rowIndex row request and rebuild cache).
                        return iRowIndex = 1;
                    }
                    else if (_dtSearchResult.Rows.Count > 0)
                    {
                        // Only the marker row came back. It still replaces the cache, and 0 points
                        // at it.
                        _totalRecordExist = _dtSearchResult.Rows.Count;
                        _dtCachedData = _dtSearchResult; //Overwrite rebuild cache (for InitialRecord, last record rowIndex row request and rebuild cache).
                        return iRowIndex = 0;
                    }
                }
                else
                {
                    // Without the marker, any returned row is a match, and 0 points at the first.
                    if (_dtSearchResult.Rows.Count > 0)
                    {
                        _totalRecordExist = _dtSearchResult.Rows.Count;
                        _dtCachedData = _dtSearchResult; //Overwrite rebuild cache (for InitialRecord, last record rowIndex row request and rebuild cache).                    
                        return iRowIndex = 0;
                    }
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
