/*
 * Pages stock transaction rows for one product or batch and one month into an in-memory DataTable,
 * fifty rows at a time, and can replace that page with a text search. The constructor fills a map
 * from grid header to SQL expression. UpdateDataCacheFilter then builds three SQL strings (select,
 * count and search) that share one WHERE clause. UpdateTotalDataCount runs the count, and
 * LoadCachePage fetches the window of ROW_NUMBER values that holds the requested row. Those two
 * methods only read the stored query strings, so any later filter change must be followed by them
 * or by ReloadCache; month zero switches to an opening-balance query for which search is disabled.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Core.Util.CacheProviders
{
    /// <summary>
    /// All state is per instance: the query strings, the cached page and the total count describe
    /// whichever filter was applied last.
    /// </summary>
    public class VoucherCacheProvider
    {
        /// <summary>
        /// Column ordinals of the result rows, matching the order of every SELECT list below, from
        /// Date 0 through SL 6; code that reads CacheDataTable by index relies on each query branch
        /// keeping that order.
        /// </summary>
        public const int Date = 0;
        public const int ShowDocNo = 1;
        public const int DocType = 2;
        public const int Quantity = 3;
        public const int Unit = 4;
        public const int DocID = 5;
        public const int SL = 6;

        /// <summary>
        /// Page size: each fetch asks for at most this many consecutive SL values, e.g. rowIndex
        /// 100 loads SL 101 to 150.
        /// </summary>
        private readonly int _iMaxCacheRecord = 50;

        /// <summary>
        /// Current page of rows; SearchDatabase may replace this table with its result table, after
        /// which paging reads SL values from that table.
        /// </summary>
        private DataTable _dtCachedData;
        private DataTable _dtSearchResult;
        /// <summary>
        /// Wraps the row query as a derived table named Records so an outer "WHERE SL BETWEEN" can
        /// filter on the ROW_NUMBER alias, which a WHERE in the same SELECT cannot see.
        /// </summary>
        private string _sSelectQuery;
        /// <summary>
        /// Row query ending in its WHERE clause, left open so SearchDatabase can append "AND
        /// (...)"; an empty string marks search as unavailable.
        /// </summary>
        private string _sDBSearchQuery;
        private string _sCountQuery;
        /// <summary>
        /// Maps a bracketed grid header to the SQL expression searched for it; the Quantity entry
        /// is switched between batch and product columns whenever the filter is rebuilt.
        /// </summary>
        private Dictionary<string, string> _dicSearchColumn;
        
        private DBH _dbh;

        /// <summary>
        /// Set by UpdateTotalDataCount and overwritten with the hit count by a successful
        /// SearchDatabase.
        /// </summary>
        private int _totalRecordExist;

        /// <summary>
        /// Order matters: the search map must exist before UpdateDataCacheFilter rewrites its
        /// Quantity entry, and the count and first page need the query strings that method builds.
        /// </summary>
        public VoucherCacheProvider(DBH dbh, long iLocationID, long iProductID, long iBatchID, int iYear, int iMonth, bool bolSupressZeroBalance)
	    {
            _dbh = dbh;
            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();
            _dicSearchColumn = new Dictionary<string, string>();

            // Date is searched as its dd/mm/yyyy text (style 103), so a search string such as
            // "05/" matches the displayed text, not a date value.
            _dicSearchColumn.Add("[Date]", "CONVERT(NVARCHAR(10), T.dteTranDate, 103)");
            _dicSearchColumn.Add("[Doc. No.]", "T.iShowDocID");
            _dicSearchColumn.Add("[Doc. Type]", "T.vDocType");
            // A positive batch ID selects batch-transaction columns; zero or a negative ID falls
            // back to per-product columns.
            if (iBatchID > 0)
            {
                _dicSearchColumn.Add("[Quantity]", "T.dTotalQtyPU");
            }
            else
            {
                _dicSearchColumn.Add("[Quantity]", "T.dQtyPU");
            }
            _dicSearchColumn.Add("[Unit]", "U.vUnitName");
            _dicSearchColumn.Add("[ID]", "T.iDocIDRef");

            UpdateDataCacheFilter(iLocationID, iProductID, iBatchID, iYear, iMonth, bolSupressZeroBalance);
            UpdateTotalDataCount();
            LoadCachePage(0);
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

        /// <summary>
        /// Rebuilds the three query strings without touching the database. Location has three
        /// cases: 0 keeps only rows whose location is NULL, a positive ID keeps that location, and
        /// a negative value keeps every location but drops inter-stock-transfer documents. Example:
        /// batch 0, product 7, location -1, month 3 yields WHERE T.iItemCode = 7 AND YEAR(...) =
        /// iYear AND MONTH(...) = 3 AND T.vDocType &lt;&gt; N'InterStockTransfer'.
        /// </summary>
        public void UpdateDataCacheFilter(long iLocationID, long iProductID, long iBatchID, int iYear, int iMonth, bool bolSupressZeroBalance)
        {
            // Month 0 means the opening balance rather than a calendar month and is built
            // separately.
            if (iMonth == 0)
            {
                UpdateDataCacheFilterForOpening(iLocationID, iProductID, iBatchID, bolSupressZeroBalance);
                return;
            }

            string LocSearchStr;
            var sb = new StringBuilder();

            if (iBatchID > 0)
            {
                // Keeps the search map's Quantity expression in step with the column this branch
                // selects.
                _dicSearchColumn["[Quantity]"] = "T.dTotalQtyPU";
                
                // Setting Length to 0 empties the shared builder so each string is built from
                // scratch.
                sb.Length = 0;
                sb.AppendFormat("WHERE  T.iBatchID = {0}\r\n", iBatchID); ;
                // Batch opening entries are excluded from monthly rows; they appear only through
                // the month-0 opening query.
                sb.AppendFormat("   AND T.vDocType <> N'{0}'\r\n", DocumentType.ProductBatchOpen.ToString());
                sb.AppendFormat("   AND YEAR(T.dteTranDate) = {0}\r\n", iYear);
                sb.AppendFormat("   AND MONTH(T.dteTranDate) = {0}\r\n", iMonth);
                if (iLocationID == 0)
                {
                    sb.AppendFormat("   AND T.iLocationID IS NULL\r\n");
                }
                else if (iLocationID > 0)
                {
                    sb.AppendFormat("   AND T.iLocationID = {0}\r\n", iLocationID);
                }
                else
                {
                    sb.AppendFormat("   AND T.vDocType <> N'{0}'\r\n", DocumentType.InterStockTransfer.ToString());
                }

                // Zero quantities are filtered per row here, whereas the opening query with all
                // locations merged filters summed totals instead.
                if (bolSupressZeroBalance)
                {
                    sb.AppendFormat("   AND T.dTotalQtyPU <> 0\r\n");
                }
                LocSearchStr = sb.ToString();

                sb.Length = 0;
                // Search query: no outer SELECT, so its trailing WHERE clause can be extended with
                // a search condition.
                sb.AppendLine("SELECT CONVERT(NVARCHAR, T.dteTranDate, 103) AS [Date],");
                // Doc number is zero-padded to six digits, e.g. 42 becomes 000042, since RIGHT
                // keeps the last six characters.
                sb.AppendLine("       RIGHT(N'000000' + CONVERT(NVARCHAR, T.iShowDocID), 6) AS [Doc. No.],");
                sb.AppendLine("       T.vDocType AS [Doc. Type],");
                sb.AppendLine("       T.dTotalQtyPU AS Quantity, ");
                sb.AppendLine("       U.vUnitName AS Unit, ");
                sb.AppendLine("       T.iDocIDRef AS ID,");
                sb.AppendLine("       ROW_NUMBER() OVER (ORDER BY T.dteTranDate) AS SL");
                sb.AppendLine("FROM   ItemsBatch AS IB ");
                sb.AppendLine("       INNER JOIN ItemBatchTransaction AS T ON IB.iBatchID = T.iBatchID ");
                sb.AppendLine("       INNER JOIN Units AS U ");
                // Units and Items are joined first on the unit code, and that pair is joined to
                // ItemsBatch by the outer ON on item code.
                sb.AppendLine("       INNER JOIN Items AS I ON U.iUnitCode = I.iPUnitCode ON IB.iItemCode = I.iItemCode ");
                sb.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID");
                sb.AppendLine(LocSearchStr);
                _sDBSearchQuery = sb.ToString();

                sb.Length = 0;
                sb.AppendLine("SELECT * FROM");
                sb.AppendLine("(");
                sb.AppendLine("SELECT CONVERT(NVARCHAR, T.dteTranDate, 103) AS [Date],");
                sb.AppendLine("       RIGHT(N'000000' + CONVERT(NVARCHAR, T.iShowDocID), 6) AS [Doc. No.],");
                sb.AppendLine("       T.vDocType AS [Doc. Type],");
                sb.AppendLine("       T.dTotalQtyPU AS Quantity, ");
                sb.AppendLine("       U.vUnitName AS Unit, ");
                sb.AppendLine("       T.iDocIDRef AS ID,");
                sb.AppendLine("       ROW_NUMBER() OVER (ORDER BY CONVERT(NVARCHAR, T.dteTranDate, 103)) AS SL");
                sb.AppendLine("FROM   ItemsBatch AS IB ");
                sb.AppendLine("       INNER JOIN ItemBatchTransaction AS T ON IB.iBatchID = T.iBatchID ");
                sb.AppendLine("       INNER JOIN Units AS U ");
                sb.AppendLine("       INNER JOIN Items AS I ON U.iUnitCode = I.iPUnitCode ON IB.iItemCode = I.iItemCode ");
                sb.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID");
                sb.AppendLine(LocSearchStr);
                sb.AppendLine(") Records");
                _sSelectQuery = sb.ToString();

                // Count query selects a single column because only the number of rows matters.
                sb.Length = 0;
                sb.AppendLine("SELECT COUNT(*) AS Total FROM");
                sb.AppendLine("(");
                sb.AppendLine("SELECT T.iShowDocID");
                sb.AppendLine("FROM   ItemsBatch AS IB ");
                sb.AppendLine("       INNER JOIN ItemBatchTransaction AS T ON IB.iBatchID = T.iBatchID ");
                sb.AppendLine("       INNER JOIN Units AS U ");
                sb.AppendLine("       INNER JOIN Items AS I ON U.iUnitCode = I.iPUnitCode ON IB.iItemCode = I.iItemCode ");
                sb.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID");
                sb.AppendLine(LocSearchStr);
                sb.AppendLine(") Records");
                _sCountQuery = sb.ToString();

                sb.Length = 0;
            }
            else
            {
                // Product branch reads ItemTransaction directly, with no batch tables.
                _dicSearchColumn["[Quantity]"] = "T.dQtyPU";

                sb.Length = 0;
                sb.AppendFormat("WHERE  T.iItemCode = {0}\r\n", iProductID); ;
                sb.AppendFormat("   AND YEAR(T.dteTranDate) = {0}\r\n", iYear);
                sb.AppendFormat("   AND MONTH(T.dteTranDate) = {0}\r\n", iMonth);
                if (iLocationID == 0)
                {
                    sb.AppendFormat("   AND T.iLocationID IS NULL\r\n");
                }
                else if (iLocationID > 0)
                {
                    sb.AppendFormat("   AND T.iLocationID = {0}\r\n", iLocationID);
                }
                else
                {
                    sb.AppendFormat("   AND T.vDocType <> N'{0}'\r\n", DocumentType.InterStockTransfer.ToString());
                }
                
                if (bolSupressZeroBalance)
                {
                    sb.AppendFormat("   AND T.dQtyPU <> 0\r\n");
                }
                LocSearchStr = sb.ToString();

                sb.Length = 0;
                sb.AppendLine("SELECT CONVERT(NVARCHAR, T.dteTranDate, 103) AS [Date], ");
                sb.AppendLine("       RIGHT(N'000000' + CONVERT(NVARCHAR, T.iShowDocID), 6) AS [Doc. No.],");
                sb.AppendLine("       T.vDocType AS [Doc. Type],");
                sb.AppendLine("       T.dQtyPU AS Quantity, ");
                sb.AppendLine("       U.vUnitName AS Unit, ");
                sb.AppendLine("       T.iDocIDRef AS ID, ");
                sb.AppendLine("       ROW_NUMBER() OVER (ORDER BY T.dteTranDate) AS SL");
                sb.AppendLine("FROM   ItemTransaction AS T ");
                sb.AppendLine("       INNER JOIN Items ON T.iItemCode = Items.iItemCode ");
                sb.AppendLine("       INNER JOIN Units AS U ON Items.iPUnitCode = U.iUnitCode ");
                sb.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID");
                sb.AppendLine(LocSearchStr);

                _sDBSearchQuery = sb.ToString();

                sb.Length = 0;
                sb.AppendLine("SELECT * FROM");
                sb.AppendLine("(");
                sb.AppendLine("SELECT CONVERT(NVARCHAR, T.dteTranDate, 103) AS [Date], ");
                sb.AppendLine("       RIGHT(N'000000' + CONVERT(NVARCHAR, T.iShowDocID), 6) AS [Doc. No.],");
                sb.AppendLine("       T.vDocType AS [Doc. Type],");
                sb.AppendLine("       T.dQtyPU AS Quantity, ");
                sb.AppendLine("       U.vUnitName AS Unit, ");
                sb.AppendLine("       T.iDocIDRef AS ID, ");
                sb.AppendLine("       ROW_NUMBER() OVER (ORDER BY T.dteTranDate) AS SL");
                sb.AppendLine("FROM   ItemTransaction AS T ");
                sb.AppendLine("       INNER JOIN Items ON T.iItemCode = Items.iItemCode ");
                sb.AppendLine("       INNER JOIN Units AS U ON Items.iPUnitCode = U.iUnitCode ");
                sb.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID");
                sb.AppendLine(LocSearchStr);
                sb.AppendLine(") Records");
                _sSelectQuery = sb.ToString();

                sb.Length = 0;
                sb.AppendLine("SELECT COUNT(*) AS Total FROM");
                sb.AppendLine("(");
                sb.AppendLine("SELECT T.iShowDocID");
                sb.AppendLine("FROM   ItemTransaction AS T ");
                sb.AppendLine("       INNER JOIN Items ON T.iItemCode = Items.iItemCode ");
                sb.AppendLine("       INNER JOIN Units AS U ON Items.iPUnitCode = U.iUnitCode ");
                sb.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID");
                sb.AppendLine(LocSearchStr);
                sb.AppendLine(") Records");
                _sCountQuery = sb.ToString();

                sb.Length = 0;
            }
        }

        /// <summary>
        /// Builds the month-0 queries: one opening row per matching record, or one per unit when
        /// all locations are summed, each with the first day of the financial year as its date, doc
        /// number 000000, ID 0 and SL 1. Setting _sDBSearchQuery to empty makes SearchDatabase
        /// return -1 for this view.
        /// </summary>
        private void UpdateDataCacheFilterForOpening(long iLocationID, long iProductID, long iBatchID, bool bolSupressZeroBalance)
        {
            string LocSearchStr;
            var sb = new StringBuilder();
            string strQuantitySql;
            string strGroupBy;

            if (iBatchID > 0)
            {
                sb.Length = 0;
                sb.AppendFormat("WHERE  T.iBatchID = {0}\r\n", iBatchID);
                sb.AppendFormat("   AND T.vDocType = N'{0}'\r\n", DocumentType.ProductBatchOpen.ToString());
                
                strGroupBy = "";
                // A NULL or specific location returns matching opening rows as they are; a
                // negative location sums them grouped by unit, so openings of 10 and 5 in two
                // locations become one row with Quantity 15.
                if (iLocationID == 0)
                {
                    strQuantitySql = " T.dTotalQtyPU AS Quantity,";
                    sb.AppendFormat("   AND T.iLocationID IS NULL\r\n");
                }
                else if (iLocationID > 0)
                {
                    strQuantitySql = " T.dTotalQtyPU AS Quantity,";
                    sb.AppendFormat("   AND T.iLocationID = {0}\r\n", iLocationID);
                }
                else
                {
                    strQuantitySql = " SUM(T.dTotalQtyPU) AS Quantity,";
                    strGroupBy = "GROUP BY U.vUnitName\r\n";
                }

                // With grouping, zero totals are removed by HAVING on the sum, because a per-row
                // filter would still keep a group whose nonzero rows add up to zero, such as 10
                // and -10.
                if (bolSupressZeroBalance)
                {
                    if (iLocationID >= 0)
                    {
                        sb.AppendFormat("   AND T.dTotalQtyPU <> 0\r\n");
                    }
                    else
                    {
                        strGroupBy += "HAVING SUM(T.dTotalQtyPU) <> 0";
                    }
                }
                
                LocSearchStr = sb.ToString();
                _sDBSearchQuery = "";
                
                sb.Length = 0;
                sb.AppendLine("SELECT * FROM");
                sb.AppendLine("(");
                // The date literal uses dd/MM/yyyy to match the style-103 text produced by the
                // monthly queries.
                sb.AppendFormat("SELECT N'{0}' AS [Date],\r\n", CachedCompanySetting.Default.GetFirstDateOfFinancialYear().ToString("dd/MM/yyyy"));
                sb.AppendLine("       N'000000' AS [Doc. No.],");
                sb.AppendLine("\t      N'Opening Batch' AS [Doc. Type],");
                sb.AppendLine(strQuantitySql);
                sb.AppendLine("       U.vUnitName AS Unit, ");
                sb.AppendLine("       0 AS ID,");
                // Every opening row gets SL 1, so LoadCachePage(0), asking for SL 1 to 50, returns
                // them all, while any larger row index clears the page and finds nothing.
                sb.AppendLine("       1 AS SL");
                sb.AppendLine("FROM   ItemsBatch AS IB ");
                sb.AppendLine("       INNER JOIN ItemBatchTransaction AS T ON IB.iBatchID = T.iBatchID ");
                sb.AppendLine("       INNER JOIN Units AS U ");
                sb.AppendLine("       INNER JOIN Items AS I ON U.iUnitCode = I.iPUnitCode ON IB.iItemCode = I.iItemCode ");
                sb.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID");
                sb.AppendLine(LocSearchStr);
                sb.AppendLine(strGroupBy);

                sb.AppendLine(") Records");
                _sSelectQuery = sb.ToString();

                sb.Length = 0;
                // Count query repeats the quantity expression so GROUP BY and HAVING apply exactly
                // as in the select; with grouping it counts units, not rows.
                sb.AppendLine("SELECT COUNT(*) AS Total FROM");
                sb.AppendLine("(");
                sb.AppendFormat("SELECT ");
                sb.AppendLine(strQuantitySql);
                sb.AppendLine(" U.vUnitName AS Unit");
                sb.AppendLine("FROM   ItemsBatch AS IB ");
                sb.AppendLine("       INNER JOIN ItemBatchTransaction AS T ON IB.iBatchID = T.iBatchID ");
                sb.AppendLine("       INNER JOIN Units AS U ");
                sb.AppendLine("       INNER JOIN Items AS I ON U.iUnitCode = I.iPUnitCode ON IB.iItemCode = I.iItemCode ");
                sb.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID");
                sb.AppendLine(LocSearchStr);
                sb.AppendLine(strGroupBy);
                
                sb.AppendLine(") Records");
                _sCountQuery = sb.ToString();

                sb.Length = 0;
            }
            else
            {
                // Product openings come from ItemOpening, and no month or year condition applies.
                sb.Length = 0;
                sb.AppendFormat("WHERE  T.iItemCode = {0}\r\n", iProductID);

                string strGroupByForLocation = "";
                if (iLocationID == 0)
                {
                    strQuantitySql = " T.dQtyPU AS Quantity,";
                    sb.AppendFormat("   AND T.iLocationID IS NULL\r\n");
                }
                else if (iLocationID > 0)
                {
                    strQuantitySql = " T.dQtyPU AS Quantity,";
                    sb.AppendFormat("   AND T.iLocationID = {0}\r\n", iLocationID);
                }
                else
                {
                    strQuantitySql = " SUM(T.dQtyPU) AS Quantity,";
                    strGroupByForLocation = "GROUP BY U.vUnitName\r\n";
                }

                if (bolSupressZeroBalance)
                {
                    if (iLocationID >= 0)
                    {
                        sb.AppendFormat("   AND T.dQtyPU <> 0\r\n");
                    }
                    else
                    {
                        strGroupByForLocation += "HAVING SUM(T.dQtyPU) <> 0";
                    }
                }

                LocSearchStr = sb.ToString();
                _sDBSearchQuery = "";
                
                sb.Length = 0;
                sb.AppendLine("SELECT * FROM");
                sb.AppendLine("(");
                sb.AppendFormat("SELECT N'{0}' AS [Date],\r\n", CachedCompanySetting.Default.GetFirstDateOfFinancialYear().ToString("dd/MM/yyyy"));
                sb.AppendLine(" N'000000' AS [Doc. No.],");
                sb.AppendLine(" N'Opening Product' AS [Doc. Type],");
                sb.AppendLine(strQuantitySql);
                sb.AppendLine(" U.vUnitName AS Unit,");
                sb.AppendLine(" 0 AS ID,");
                sb.AppendLine(" 1 AS SL");
                sb.AppendLine("FROM ItemOpening AS T");
                sb.AppendLine("INNER JOIN Items AS I ON T.iItemCode = I.iItemCode");
                sb.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode");
                sb.AppendLine(LocSearchStr);
                sb.AppendLine(strGroupByForLocation);

                sb.AppendLine(") Records");
                _sSelectQuery = sb.ToString();

                sb.Length = 0;
                sb.AppendLine("SELECT COUNT(*) AS Total FROM");
                sb.AppendLine("(");
                sb.AppendLine(" SELECT ");
                sb.AppendLine(strQuantitySql);
                sb.AppendLine(" U.vUnitName AS Unit");
                sb.AppendLine("FROM ItemOpening AS T");
                sb.AppendLine("INNER JOIN Items AS I ON T.iItemCode = I.iItemCode");
                sb.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode");
                sb.AppendLine(LocSearchStr);
                sb.AppendLine(strGroupByForLocation);
                
                sb.AppendLine(") Records");
                _sCountQuery = sb.ToString();

                sb.Length = 0;
            }
        }

        /// <summary>
        /// Runs the stored count query through DBH; a null scalar converts to 0 through
        /// Convert.ToInt32.
        /// </summary>
        public void UpdateTotalDataCount()
        {
            object objResult;

            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out objResult);
            _totalRecordExist = Convert.ToInt32(objResult);
        }

		/// <summary>
		/// Returns the position of rowIndex within the cached page. If SL rowIndex+1 lies between
		/// the first and last cached SL, no query runs: cache SL 1 to 50 and rowIndex 30 returns
		/// 30. Otherwise the page is cleared and SL rowIndex+1 to rowIndex+50 is fetched, making
		/// the requested row position 0: rowIndex 60 loads SL 61 to 110 and returns 0.
		/// </summary>
		public int LoadCachePage(int rowIndex)
		{
            int iStartSL = rowIndex + 1;
            int iEndSL = rowIndex + _iMaxCacheRecord;
            int iCachedRecords = _dtCachedData.Rows.Count;

            if (iCachedRecords > 0)
            {
                // The offset arithmetic assumes the page holds consecutive SL values in ascending
                // order, bounded by the head and tail rows.
                int iCacheHeadSL = Convert.ToInt32(_dtCachedData.Rows[0]["SL"]);
                int iCacheTailSL = Convert.ToInt32(_dtCachedData.Rows[iCachedRecords - 1]["SL"]);

                if (iStartSL >= iCacheHeadSL && iStartSL <= iCacheTailSL)
                {
                    return iStartSL - iCacheHeadSL;
                }
                else
                {
                    _dtCachedData.Rows.Clear();
                }
            }

            // SL here is the ROW_NUMBER alias exposed by the Records derived table.
            string sSelectQuery = _sSelectQuery + " WHERE SL BETWEEN " + iStartSL + " AND " + iEndSL;
            
            try
            {
                SqlDataAdapter cmd = new SqlDataAdapter(new SqlCommand(sSelectQuery, _dbh.GetConnection()));
                // Fill appends to the existing table, which was cleared above when the window
                // moved; its columns come from the first fill.
                cmd.Fill(_dtCachedData);
            }
            catch
            {
                throw;
            }               
            return 0;
		}

        /// <summary>
        /// Clearing first forces LoadCachePage(0) to query again instead of returning offset 0 from
        /// the old page.
        /// </summary>
        public void ReloadCache()
        {
            _dtCachedData.Rows.Clear();
            UpdateTotalDataCount();
            LoadCachePage(0);
        }

        /// <summary>
        /// When the search finds rows, they become the cached page and 0 is returned; otherwise -1
        /// is returned and the cache is left as it was. Pattern search sends "%text%" (contains),
        /// otherwise "text%" (starts with). The SL column and the opening view return -1 without
        /// querying, and an unknown column key throws inside the try and also ends with -1.
        /// </summary>
        public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
		{
            int iRowIndex = -1;
            string sPattern = bolPatternSearch ? "%" : "";

            try
            {
                if (sSearchColumn == "[SL]" || _sDBSearchQuery.Length == 0)
                {
                    return iRowIndex;
                }
                string searchColumnName = _dicSearchColumn[sSearchColumn];
                // Appending works because every search query ends in a WHERE clause; the column
                // expression comes from the map, while the user text travels as a parameter.
                SqlCommand cmd = new SqlCommand(_sDBSearchQuery + "   AND (" + searchColumnName +
                                                " LIKE @PARAM)", _dbh.GetConnection());
                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sPattern + sSearchString + "%";
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                
                _dtSearchResult = new DataTable();
                da.Fill(_dtSearchResult);
                if (_dtSearchResult.Rows.Count > 0)
                {
                    _totalRecordExist = _dtSearchResult.Rows.Count;
                    // The search query numbers its own hits SL 1 to n, so a later LoadCachePage
                    // below n reads from these rows, while a larger index clears them and pages
                    // the unsearched select query again.
                    _dtCachedData = _dtSearchResult;
                    iRowIndex = 0;
                }
            }
            catch
            {
            }
            return iRowIndex;
        }
    }
}
