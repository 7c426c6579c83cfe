/*
 * Keeps a paged window of product rows for a grid. The rows come from Items joined to their PGroup
 * and SGroup rows, optionally with per-location stock balances and a leading end-of-selection row.
 * The constructor builds three SQL texts (count, paged selection and search) from the product
 * filter, location and flags, then counts the rows and loads the first page. Changing the filter
 * or the location rebuilds those texts. LoadCachePage turns a grid row index into SL numbers,
 * which ROW_NUMBER assigns over item names, and reuses cached rows when it can. GetRowSL and
 * SearchDatabase locate products, and SearchDatabase also replaces the cached table with its
 * result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;


using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.DocTran
{

    public class ProductCacheWithLocationBalance
    {

        /// <summary>
        /// Zero-based positions of the columns that the selection and search queries return, in
        /// SELECT order: name, alias, code, barcode, business balance, PID, SL, group, category,
        /// MRP and location balance. Reordering a SELECT list breaks these indexes.
        /// </summary>
        public const int Product = 0, Alias = 1, Code = 2, Barcode = 3, Business_Balance = 4, PID = 5, SL = 6, Group = 7, Category = 8, MRP = 9, Location_Balance = 10;
        #region fields
        /// <summary>
        /// Page size: LoadCachePage fetches up to this many consecutive SL numbers per database
        /// call.
        /// </summary>
        private int _iMaxCacheRecord = 50;
        /// <summary>
        /// Holds the current window of rows in ascending SL order, and LoadCachePage reads its
        /// first and last SL to detect a cache hit. SearchDatabase swaps its own result table in
        /// here.
        /// </summary>
        private DataTable _dtCachedData;
        /// <summary>
        /// Result of the last GetRowSL database lookup or SearchDatabase query; each call creates a
        /// new table.
        /// </summary>
        private DataTable _dtSearchResult;

        /// <summary>
        /// Paged selection query, wrapped as the derived table Records so callers can append a
        /// WHERE on SL, PID or a grid column name.
        /// </summary>
        private string _sSelectQuery;
        /// <summary>
        /// Search query that ends in the product filter's WHERE; SearchDatabase appends an AND
        /// clause to it.
        /// </summary>
        private string _sDBSearchQuery;
        /// <summary>
        /// Row-count query, which counts one extra row when the end-of-selection row is included.
        /// </summary>
        private string _sCountQuery;

        /// <summary>
        /// Maps a bracketed grid column header to the SQL column that SearchDatabase filters with
        /// LIKE.
        /// </summary>
        private Dictionary<string, string> _dicSearchColumn;

        private DBH _dbh;
        /// <summary>
        /// Total row count as the grid sees it. The count query sets it, and SearchDatabase
        /// overwrites it with the size of its result.
        /// </summary>
        private int _totalRecordExist;
        /// <summary>
        /// When true, every query puts a synthetic end-of-selection row with SL 0 first, so the
        /// grid row index equals SL. When false, the grid row index is SL minus one.
        /// </summary>
        private bool _bolIncludeEOFRow;
        /// <summary>
        /// When true, the queries compute business and location balances; when false, those columns
        /// come back NULL.
        /// </summary>
        private bool _bolDoNotNullBalanceCols;
        /// <summary>
        /// Values below 1 select stock rows whose iLocationID is NULL; any other value filters on
        /// that exact location.
        /// </summary>
        private long _iZeroBasedLocationID;
        /// <summary>
        /// Raw SQL condition inserted as WHERE (...) after the joins, so it can use the aliases I,
        /// PG and SG. An empty string means no filter. It must not be null, because its Length is
        /// read.
        /// </summary>
        private string _sProductFilter;

        #endregion

        #region constructor
        /// <summary>
        /// The fields must be set before UpdateFilterSQLs runs, because the SQL builders read them.
        /// The count and the first page need the finished SQL texts, so the three calls at the end
        /// must stay in this order.
        /// </summary>
        public ProductCacheWithLocationBalance(DBH dbh, string sProductFilter, bool bolIncludeEOFRow, bool bolDoNotNullBalanceCol, long iZeroBasedLocationID)
        {
            _dbh = dbh;
            _bolIncludeEOFRow = bolIncludeEOFRow;
            _bolDoNotNullBalanceCols = bolDoNotNullBalanceCol;
            _dtCachedData = new DataTable("Recrods");
            _dtSearchResult = new DataTable();
            _iZeroBasedLocationID = iZeroBasedLocationID;
            _sProductFilter = sProductFilter;

            _dicSearchColumn = new Dictionary<string, string>();

            // Keys use the same bracketed label text that the queries use as column aliases, so a
            // grid column header can be looked up directly. The labels are read once, here.
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNameLabel + "]", "I.vItemFullName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductAliasLabel + "]", "I.vItemShortName");
            _dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductCodeLabel + "]", "I.iItemUserGivenCode");
            _dicSearchColumn.Add("[Barcode]", "I.vBarcode");
            _dicSearchColumn.Add("[Business-b/d]", "I.dBalanceQty");
            _dicSearchColumn.Add("[PID]", "I.iItemCode");
            _dicSearchColumn.Add("[Group]", "PG.vPGroupName");
            _dicSearchColumn.Add("[Category]", "SG.vSGroupName");
            _dicSearchColumn.Add("[MRP]", "I.dItemMRP");
            _dicSearchColumn.Add("[Location-b/d]", "LB.dLocationBalance");


            UpdateFilterSQLs();
            UpdateTotalProductCount();
            LoadCachePage(0);
        }

        #endregion

        #region properties

        /// <summary>
        /// Location used in the balance queries; a value below 1 means stock rows that have no
        /// location.
        /// </summary>
        public long ZeroBasedLocationID
        {
            get
            {
                return _iZeroBasedLocationID;
            }
        }
        public int MaxCacheRecord
        {
            get
            {
                return _iMaxCacheRecord;
            }
        }
        public int TotalRecordExists { get { return _totalRecordExist; } }
        public DataTable CacheDataTable { get { return _dtCachedData; } }
        public bool IncludeEOFRow { get { return _bolIncludeEOFRow; } }
        #endregion

        #region methods
        /// <summary>
        /// Rebuilds only the SQL texts. Cached rows and the total count stay as they were until
        /// ReloadCache runs or LoadCachePage misses and queries again. Passing the current location
        /// does nothing.
        /// </summary>
        public void UpdateFilterOnLocationChange(long iZeroBasedLocationID)
        {
            if (_iZeroBasedLocationID == iZeroBasedLocationID)
                return;

            _iZeroBasedLocationID = iZeroBasedLocationID;
            UpdateFilterSQLs();
        }
        /// <summary>
        /// Same as above for the product filter. The strings are compared by value, so passing an
        /// identical filter does nothing.
        /// </summary>
        public void UpdateFilterSQLs(string sProductFilter)
        {
            if (_sProductFilter != sProductFilter)
            {
                _sProductFilter = sProductFilter;
                UpdateFilterSQLs();
            }
        }


        /// <summary>
        /// Rebuilds all three queries from the current filter, location and flags. The count query
        /// uses the same inner joins to PGroup and SGroup as the row queries, so an item that lacks
        /// either group is left out of both.
        /// </summary>
        private void UpdateFilterSQLs()
        {
            InitProductSearchSQL();
            InitProductSelectionSQL();

            string sFilter = "";
            if (_sProductFilter.Length > 0)
                sFilter = " WHERE (" + _sProductFilter + ") ";

            StringBuilder sbQuery = new StringBuilder();

            // The extra 1 counts the end-of-selection row that the row queries put first, so
            // TotalRecordExists equals the number of grid rows. Example: 40 matching items give
            // 41.
            if (_bolIncludeEOFRow)
                sbQuery.AppendLine("SELECT COUNT(*) + 1 ");
            else
                sbQuery.AppendLine("SELECT COUNT(*) ");

            sbQuery.AppendLine("FROM Items AS I");
            sbQuery.AppendLine("INNER JOIN PGroup AS PG");
            sbQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
            sbQuery.AppendLine("INNER JOIN SGroup AS SG");
            sbQuery.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode ");
            sbQuery.AppendLine(sFilter);

            _sCountQuery = sbQuery.ToString();
        }
        private void InitProductSearchSQL()
        {
            string sFilter = "";
            if (_sProductFilter.Length > 0)
                sFilter = " WHERE (" + _sProductFilter + ") ";

            StringBuilder sbQuery = new StringBuilder();
            if (_bolIncludeEOFRow)
            {
                // Synthetic first row with SL 0. Under UNION ALL its aliases name the result
                // columns, so unaliased columns in the SELECT below come out as Barcode, PID,
                // Group and so on.
                sbQuery.AppendFormat("SELECT N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                sbQuery.AppendFormat("       N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                sbQuery.AppendFormat("       0 AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
                sbQuery.AppendLine("       N'00000' AS Barcode, ");
                sbQuery.AppendLine("       0 AS [Business-b/d], ");
                sbQuery.AppendLine("       0 AS PID, ");
                sbQuery.AppendLine("       0 AS SL,");
                sbQuery.AppendLine("       N' -END OF SELECTION-' AS [Group],");
                sbQuery.AppendLine("       N' -END OF SELECTION-' AS Category,");
                sbQuery.AppendLine("       0 AS MRP,");
                sbQuery.AppendLine("       0 AS [Location-b/d] ");
                sbQuery.AppendLine("UNION ALL ");
            }

            // Balance variant: the location balance is joined in, and the business balance comes
            // from Items.
            if (_bolDoNotNullBalanceCols)
            {
                string sLocationFilter;
                // Example: location 0 gives "iLocationID IS NULL"; location 3 gives "iLocationID =
                // 3".
                if (_iZeroBasedLocationID < 1)
                    sLocationFilter = "iLocationID IS NULL";
                else
                    sLocationFilter = "iLocationID = " + _iZeroBasedLocationID.ToString();

                // TOP applies only to this SELECT, so with the end-of-selection row the result can
                // hold GridSearchResultSize plus one rows. SL numbers the rows that pass the WHERE
                // by full name, starting at 1.
                sbQuery.AppendFormat("SELECT TOP {0} I.vItemFullName AS [{1}], \r\n", CachedCompanySetting.Default.GridSearchResultSize, CachedCompanySetting.Default.ProductNameLabel);
                sbQuery.AppendFormat("   I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                sbQuery.AppendFormat("   I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
                sbQuery.AppendLine("   I.vBarcode,");
                sbQuery.AppendLine("   I.dBalanceQty AS [Business-b/d],");
                sbQuery.AppendLine("   I.iItemCode,");
                sbQuery.AppendLine("   ROW_NUMBER() OVER (");
                sbQuery.AppendLine("      ORDER BY I.vItemFullName");
                sbQuery.AppendLine("      ) AS SL,");
                sbQuery.AppendLine("   PG.vPGroupName,");
                sbQuery.AppendLine("   SG.vSGroupName,");
                sbQuery.AppendLine("   I.dItemMRP,");
                // An item with no opening or transaction rows at the location gets no LB match
                // from the left join, and ISNULL turns that into 0.
                sbQuery.AppendLine("   ISNULL(LB.dLocationBalance, 0) AS [Location-b/d]");
                sbQuery.AppendLine("FROM Items AS I");
                sbQuery.AppendLine("INNER JOIN PGroup AS PG");
                sbQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
                sbQuery.AppendLine("INNER JOIN SGroup AS SG");
                sbQuery.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
                // LB sums dQtyPU per item across ItemOpening and ItemTransaction for the chosen
                // location. Example: an opening of 10 followed by transactions of 5 and -3 gives a
                // location balance of 12.
                sbQuery.AppendLine("LEFT OUTER JOIN (");
                sbQuery.AppendLine("   SELECT iItemCode,");
                sbQuery.AppendLine("      SUM(dQtyPU) AS dLocationBalance");
                sbQuery.AppendLine("   FROM (");
                sbQuery.AppendLine("      SELECT iItemCode,");
                sbQuery.AppendLine("         dQtyPU");
                sbQuery.AppendLine("      FROM ItemOpening");
                sbQuery.AppendFormat("      WHERE ({0})\r\n", sLocationFilter);

                sbQuery.AppendLine("      ");
                sbQuery.AppendLine("      UNION ALL");
                sbQuery.AppendLine("      ");
                sbQuery.AppendLine("      SELECT iItemCode,");
                sbQuery.AppendLine("         dQtyPU");
                sbQuery.AppendLine("      FROM ItemTransaction");
                sbQuery.AppendFormat("      WHERE ({0})\r\n", sLocationFilter);

                sbQuery.AppendLine("      ) AS LOCATION_BALANCE");
                sbQuery.AppendLine("   GROUP BY iItemCode");
                sbQuery.AppendLine("   ) AS LB");
                sbQuery.AppendLine("   ON I.iItemCode = LB.iItemCode");
                // The filter closes the query; SearchDatabase appends " AND (...)" right after it.
                sbQuery.AppendLine(sFilter);
            }
            else
            {
                // No-balance variant: both balance columns are NULL, which is why SearchDatabase
                // refuses to search the location column in this mode.
                sbQuery.AppendFormat("SELECT TOP {0} I.vItemFullName AS [{1}], \r\n", CachedCompanySetting.Default.GridSearchResultSize, CachedCompanySetting.Default.ProductNameLabel);
                sbQuery.AppendFormat("   I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                sbQuery.AppendFormat("   I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
                sbQuery.AppendLine("   I.vBarcode AS Barcode, ");
                sbQuery.AppendLine("   NULL AS [Balance-b/d],");
                sbQuery.AppendLine("       I.iItemCode AS PID, ");
                sbQuery.AppendLine("       row_number() OVER(ORDER BY I.vItemFullName) AS SL,");
                sbQuery.AppendLine("       PG.vPGroupName AS [Group],");
                sbQuery.AppendLine("       SG.vSGroupName AS Category,");
                sbQuery.AppendLine("       I.dItemMRP AS MRP, ");
                sbQuery.AppendLine("   NULL AS [Location-b/d]");
                sbQuery.AppendLine("FROM Items AS I");
                sbQuery.AppendLine("INNER JOIN PGroup AS PG");
                sbQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
                sbQuery.AppendLine("INNER JOIN SGroup AS SG");
                sbQuery.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
                sbQuery.AppendLine(sFilter);
            }
            _sDBSearchQuery = sbQuery.ToString();
        }


        /// <summary>
        /// Wraps every variant as SELECT * FROM (...) Records, so ROW_NUMBER runs over the full
        /// filtered set before any outer WHERE is appended. Example: appending WHERE SL BETWEEN 51
        /// AND 100 returns the 51st to 100th items by name, each with its true SL number.
        /// </summary>
        private void InitProductSelectionSQL()
        {
            string sBalanceFilter;
            string sFilter = "";
            if (_sProductFilter.Length > 0)
                sFilter = " WHERE (" + _sProductFilter + ") ";

            // Same location rule as in InitProductSearchSQL.
            if (_iZeroBasedLocationID < 1)
                sBalanceFilter = "iLocationID IS NULL";
            else
                sBalanceFilter = "iLocationID = " + _iZeroBasedLocationID.ToString();


            StringBuilder sbQuery = new StringBuilder();
            if (_bolIncludeEOFRow)
            {
                if (_bolDoNotNullBalanceCols)
                {
                    sbQuery.AppendLine("SELECT *");
                    sbQuery.AppendLine("FROM (");
                    // Synthetic first row with SL 0. Item rows are numbered from 1, so with this
                    // row present the grid row index equals SL.
                    sbQuery.AppendFormat("	SELECT N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                    sbQuery.AppendFormat("        N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                    sbQuery.AppendFormat("        0 AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
                    sbQuery.AppendLine("      N'00000' AS Barcode,");
                    sbQuery.AppendLine("      0 AS [Business-b/d],");
                    sbQuery.AppendLine("      0 AS PID,");
                    sbQuery.AppendLine("      0 AS SL,");
                    sbQuery.AppendLine("      N' -END OF SELECTION-' AS [Group],");
                    sbQuery.AppendLine("      N' -END OF SELECTION-' AS Category,");
                    sbQuery.AppendLine("      0 AS MRP,");
                    sbQuery.AppendLine("      0 AS [Location-b/d]");
                    sbQuery.AppendLine("   ");
                    sbQuery.AppendLine("   UNION ALL");
                    sbQuery.AppendLine("   ");
                    sbQuery.AppendFormat("   SELECT I.vItemFullName AS [{0}],\r\n", CachedCompanySetting.Default.ProductNameLabel);
                    sbQuery.AppendFormat("      I.vItemShortName AS [{0}],\r\n", CachedCompanySetting.Default.ProductAliasLabel);
                    sbQuery.AppendFormat("      I.iItemUserGivenCode AS [{0}],\r\n", CachedCompanySetting.Default.ProductCodeLabel);
                    sbQuery.AppendLine("      I.vBarcode,");
                    sbQuery.AppendLine("      I.dBalanceQty AS [Business-b/d],");
                    sbQuery.AppendLine("      I.iItemCode,");
                    sbQuery.AppendLine("      ROW_NUMBER() OVER (");
                    sbQuery.AppendLine("         ORDER BY I.vItemFullName");
                    sbQuery.AppendLine("         ) AS SL,");
                    sbQuery.AppendLine("      PG.vPGroupName,");
                    sbQuery.AppendLine("      SG.vSGroupName,");
                    sbQuery.AppendLine("      I.dItemMRP,");
                    sbQuery.AppendLine("      ISNULL(LB.dLocationBalance, 0) AS [Location-b/d]");
                    sbQuery.AppendLine("   FROM Items AS I");
                    sbQuery.AppendLine("   INNER JOIN PGroup AS PG");
                    sbQuery.AppendLine("      ON I.iPGroupCode = PG.iPGroupCode");
                    sbQuery.AppendLine("   INNER JOIN SGroup AS SG");
                    sbQuery.AppendLine("      ON I.iSGroupCode = SG.iSGroupCode");
                    sbQuery.AppendLine("   LEFT OUTER JOIN (");
                    sbQuery.AppendLine("      SELECT iItemCode,");
                    sbQuery.AppendLine("         SUM(dQtyPU) AS dLocationBalance");
                    sbQuery.AppendLine("      FROM (");
                    sbQuery.AppendLine("         SELECT iItemCode,");
                    sbQuery.AppendLine("            dQtyPU");
                    sbQuery.AppendLine("         FROM ItemOpening");
                    sbQuery.AppendFormat("         WHERE ({0})\r\n", sBalanceFilter);

                    sbQuery.AppendLine("         ");
                    sbQuery.AppendLine("         UNION ALL");
                    sbQuery.AppendLine("         ");
                    sbQuery.AppendLine("         SELECT iItemCode,");
                    sbQuery.AppendLine("            dQtyPU");
                    sbQuery.AppendLine("         FROM ItemTransaction");
                    sbQuery.AppendFormat("         WHERE ({0})\r\n", sBalanceFilter);

                    sbQuery.AppendLine("         ) AS LOCATION_BALANCE");
                    sbQuery.AppendLine("      GROUP BY iItemCode");
                    sbQuery.AppendLine("      ) AS LB");
                    sbQuery.AppendLine("      ON I.iItemCode = LB.iItemCode");
                    sbQuery.AppendLine(sFilter);
                    sbQuery.AppendLine("   ) Records");
                }
                else
                {
                    // Non-balance variant with the end-of-selection row. The inner Prod table
                    // selects raw columns and NULL balances, and the SELECT above it renames them
                    // and numbers the rows by the product-name label column.
                    sbQuery.AppendLine("SELECT * FROM");
                    sbQuery.AppendLine("(");
                    sbQuery.AppendFormat("	SELECT N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                    sbQuery.AppendFormat("        N' -END OF SELECTION-' AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                    sbQuery.AppendFormat("        0 AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
                    sbQuery.AppendLine("        N'00000' AS Barcode, ");
                    sbQuery.AppendLine("        Null AS [Business-b/d], ");
                    sbQuery.AppendLine("        0 AS PID, ");
                    sbQuery.AppendLine("        0 AS SL,");
                    sbQuery.AppendLine("        N' -END OF SELECTION-' AS [Group],");
                    sbQuery.AppendLine("        N' -END OF SELECTION-' AS Category,");
                    sbQuery.AppendLine("        0 AS MRP, ");
                    sbQuery.AppendLine("        Null AS [Location-b/d] ");
                    sbQuery.AppendLine("	UNION ALL ");
                    sbQuery.AppendFormat("SELECT [{0}]\r\n", CachedCompanySetting.Default.ProductNameLabel);
                    sbQuery.AppendFormat(", vItemShortName AS [{0}]\r\n", CachedCompanySetting.Default.ProductAliasLabel);
                    sbQuery.AppendFormat(", iItemUserGivenCode AS [{0}]\r\n", CachedCompanySetting.Default.ProductCodeLabel);
                    sbQuery.Append(", vBarcode AS Barcode");
                    sbQuery.Append(", [Business-b/d]");
                    sbQuery.Append(", iItemCode AS PID");
                    sbQuery.AppendFormat(", row_number() OVER(ORDER BY [{0}]) AS SL\r\n", CachedCompanySetting.Default.ProductNameLabel);
                    sbQuery.Append(", vPGroupName AS [Group]");
                    sbQuery.Append(", vSGroupName AS Category");
                    sbQuery.Append(", dItemMRP AS MRP");
                    sbQuery.Append(", [Location-b/d] FROM");
                    sbQuery.AppendLine("(");
                    sbQuery.AppendFormat("	SELECT I.vItemFullName AS [{0}],\r\n", CachedCompanySetting.Default.ProductNameLabel);
                    sbQuery.AppendLine("         I.vItemShortName,");
                    sbQuery.AppendLine("         I.iItemUserGivenCode,");
                    sbQuery.AppendLine("         I.vBarcode,");
                    sbQuery.AppendLine("         NULL AS [Business-b/d],");
                    sbQuery.AppendLine("         I.iItemCode,");
                    sbQuery.AppendLine("         PG.vPGroupName,");
                    sbQuery.AppendLine("         SG.vSGroupName,");
                    sbQuery.AppendLine("         I.dItemMRP, ");
                    sbQuery.AppendLine("         NULL AS [Location-b/d]");
                    sbQuery.AppendLine("FROM Items AS I");
                    sbQuery.AppendLine("INNER JOIN PGroup AS PG");
                    sbQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
                    sbQuery.AppendLine("INNER JOIN SGroup AS SG");
                    sbQuery.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
                    sbQuery.AppendLine(sFilter);

                    sbQuery.AppendLine(") Prod");
                    sbQuery.AppendLine(") Records");
                }
            }
            else
            {
                if (_bolDoNotNullBalanceCols)
                {
                    // Without the end-of-selection row, the grid row index is SL minus one, and
                    // LoadCachePage and GetRowSL apply that shift.
                    sbQuery.AppendLine("SELECT *");
                    sbQuery.AppendLine("FROM (");
                    sbQuery.AppendFormat("  SELECT I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                    sbQuery.AppendFormat("         I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                    sbQuery.AppendFormat("         I.iItemUserGivenCode [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
                    sbQuery.AppendLine("      I.vBarcode,");
                    sbQuery.AppendLine("      I.dBalanceQty AS [Business-b/d],");
                    sbQuery.AppendLine("      I.iItemCode,");
                    sbQuery.AppendLine("      ROW_NUMBER() OVER (");
                    sbQuery.AppendLine("         ORDER BY I.vItemFullName");
                    sbQuery.AppendLine("         ) AS SL,");
                    sbQuery.AppendLine("      PG.vPGroupName,");
                    sbQuery.AppendLine("      SG.vSGroupName,");
                    sbQuery.AppendLine("      I.dItemMRP,");
                    sbQuery.AppendLine("      ISNULL(LB.dLocationBalance, 0) AS [Location-b/d]");
                    sbQuery.AppendLine("   FROM Items AS I");
                    sbQuery.AppendLine("   INNER JOIN PGroup AS PG");
                    sbQuery.AppendLine("      ON I.iPGroupCode = PG.iPGroupCode");
                    sbQuery.AppendLine("   INNER JOIN SGroup AS SG");
                    sbQuery.AppendLine("      ON I.iSGroupCode = SG.iSGroupCode");
                    sbQuery.AppendLine("   LEFT OUTER JOIN (");
                    sbQuery.AppendLine("      SELECT iItemCode,");
                    sbQuery.AppendLine("         SUM(dQtyPU) AS dLocationBalance");
                    sbQuery.AppendLine("      FROM (");
                    sbQuery.AppendLine("         SELECT iItemCode,");
                    sbQuery.AppendLine("            dQtyPU");
                    sbQuery.AppendLine("         FROM ItemOpening");
                    sbQuery.AppendFormat("         WHERE ({0})\r\n", sBalanceFilter);
                    sbQuery.AppendLine("         ");
                    sbQuery.AppendLine("         UNION ALL");
                    sbQuery.AppendLine("         ");
                    sbQuery.AppendLine("         SELECT iItemCode,");
                    sbQuery.AppendLine("            dQtyPU");
                    sbQuery.AppendLine("         FROM ItemTransaction");
                    sbQuery.AppendFormat("         WHERE ({0})\r\n", sBalanceFilter);
                    sbQuery.AppendLine("         ) AS LOCATION_BALANCE");
                    sbQuery.AppendLine("      GROUP BY iItemCode");
                    sbQuery.AppendLine("      ) AS LB");
                    sbQuery.AppendLine("      ON I.iItemCode = LB.iItemCode");
                    sbQuery.AppendLine(sFilter);
                    sbQuery.AppendLine("   ) Records");
                }
                else
                {
                    sbQuery.AppendLine("SELECT * FROM");
                    sbQuery.AppendLine("(");
                    sbQuery.AppendFormat("  SELECT I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                    sbQuery.AppendFormat("         I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                    sbQuery.AppendFormat("         I.iItemUserGivenCode [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
                    sbQuery.AppendLine("         I.vBarcode AS Barcode, ");
                    sbQuery.AppendLine("         NULL AS [Business-b/d],");
                    sbQuery.AppendLine("         I.iItemCode AS PID, ");
                    sbQuery.AppendLine("         row_number() OVER(ORDER BY I.vItemFullName) AS SL, ");
                    sbQuery.AppendLine("         PG.vPGroupName AS [Group],");
                    sbQuery.AppendLine("         SG.vSGroupName AS Category,");
                    sbQuery.AppendLine("         I.dItemMRP AS MRP, ");
                    sbQuery.AppendLine("         NULL AS [Location-b/d]");
                    sbQuery.AppendLine("FROM Items AS I");
                    sbQuery.AppendLine("INNER JOIN PGroup AS PG");
                    sbQuery.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
                    sbQuery.AppendLine("INNER JOIN SGroup AS SG");
                    sbQuery.AppendLine("   ON I.iSGroupCode = SG.iSGroupCode");
                    sbQuery.AppendLine(sFilter);

                    sbQuery.AppendLine(") Records");
                }
            }



            _sSelectQuery = sbQuery.ToString();
        }
        /// <summary>
        /// Runs the count query and stores the result. A null scalar becomes 0 through
        /// Convert.ToInt32.
        /// </summary>
        public void UpdateTotalProductCount()
        {
            object oCount;
            _dbh.ExecuteScalar(new SqlCommand(_sCountQuery), true, out oCount);
            _totalRecordExist = Convert.ToInt32(oCount);
        }
        /// <summary>
        /// Takes a grid row index and returns where that row sits in CacheDataTable. It turns the
        /// index into a window of MaxCacheRecord SL numbers, then either reuses the cached rows or
        /// replaces them with a freshly loaded page.
        /// </summary>
        public int LoadCachePage(int rowIndex)
        {
            int iStartIndex, iEndIndex;

            // With the end-of-selection row, SL equals the grid index. Example: rowIndex 120 asks
            // for SL 120 to 169.
            if (_bolIncludeEOFRow)
            {
                iStartIndex = rowIndex;
                iEndIndex = rowIndex + _iMaxCacheRecord - 1;
            }
            else
            {
                // Without that row, SL is one past the grid index. Example: rowIndex 120 asks for
                // SL 121 to 170.
                iStartIndex = rowIndex + 1;
                iEndIndex = rowIndex + _iMaxCacheRecord;
            }

            int iCacheRows = _dtCachedData.Rows.Count;
            if (iCacheRows > 0)
            {
                // The hit test uses the first and last cached SL, which works while the cached
                // rows are contiguous and ascending. Only the start is checked, so fewer than
                // MaxCacheRecord rows may follow the returned offset.
                int iCachedStartIndex = Convert.ToInt32(_dtCachedData.Rows[0]["SL"]);
                int iCachedEndIndex = Convert.ToInt32(_dtCachedData.Rows[iCacheRows - 1]["SL"]);

                if (iStartIndex >= iCachedStartIndex && iStartIndex <= iCachedEndIndex)
                    return iStartIndex - iCachedStartIndex;

                // Clearing only the rows keeps the table's columns, so Fill adds the new page into
                // the same schema.
                _dtCachedData.Rows.Clear();
            }

            // SL is the row number computed inside Records, so this range picks items by their
            // position in the full name-ordered list.
            string sQuery = _sSelectQuery + " WHERE SL BETWEEN " + iStartIndex + " AND " + iEndIndex;
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(sQuery, _dbh.GetConnection()));
                da.Fill(_dtCachedData);
            }
            catch { }
            return 0; // return 0 as cached record item is retrieved from oth index of the data table
        }
        /// <summary>
        /// Reloads one product's values into its cached row. It does nothing when the cache is
        /// empty, the product is not cached or the query finds nothing, and it swallows errors.
        /// </summary>
        public void RefreshCacheRow(long iProductID)
        {
            try
            {
                if (_dtCachedData == null || _dtCachedData.Rows.Count == 0)
                    return;

                // Only the first cached row with this PID is updated.
                DataRow[] row = _dtCachedData.Select("PID = " + iProductID.ToString());
                if (row.Length == 0)
                    return;

                // Uses the same selection query, so the fetched columns line up by position with
                // the cached table's columns.
                string sQuery = _sSelectQuery + " WHERE PID = " + iProductID;
                DataTable dtProduct = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(sQuery, _dbh.GetConnection()));
                da.Fill(dtProduct);

                if (dtProduct.Rows.Count == 0)
                    return;

                int iCols = dtProduct.Columns.Count;

                for (int col = 0; col < iCols; col++)
                {
                    // SL keeps its loaded value, so the cached SL sequence that LoadCachePage
                    // reads from the first and last rows does not change, even if the refreshed
                    // name would now sort elsewhere.
                    if (dtProduct.Columns[col].ColumnName == "SL")
                        continue;

                    row[0][col] = dtProduct.Rows[0][col];
                }
            }
            catch { }
        }

        /// <summary>
        /// Clearing the rows first makes LoadCachePage skip its hit test and query again. The count
        /// is refreshed before the first page loads.
        /// </summary>
        public void ReloadCache()
        {
            _dtCachedData.Rows.Clear();
            UpdateTotalProductCount();
            LoadCachePage(0);
        }

        /// <summary>
        /// Returns the grid row index of the row whose column exactly equals the search text, or -1
        /// when nothing matches or an error occurs. The column name is used in both a DataTable
        /// expression and SQL, so it must be valid in both, such as a bracketed label.
        /// </summary>
        public int GetRowSL(string sCacheSearchColumn, string sFullSearchString)
        {
            int iSL = -1;
            try
            {
                // Compares the column as text with the escaped search string, so a numeric column
                // matches its string form.
                DataRow[] row = _dtCachedData.Select("Convert(" + sCacheSearchColumn + ", 'System.String') = '" + RUtility.GetEscaped(sFullSearchString) + "'");

                if (row.Length != 0)
                {
                    iSL = Convert.ToInt32(row[0]["SL"]);
                    // Turns SL into a grid index. Example: a product with SL 37 is row 37 with the
                    // end-of-selection row, and row 36 without it.
                    if (!_bolIncludeEOFRow)
                        iSL--;
                }
                else
                {
                    // Cache miss: the database is asked for the same exact match, with the value
                    // passed as an NVarChar(50) parameter.
                    SqlCommand cmd = new SqlCommand(_sSelectQuery + " WHERE " + sCacheSearchColumn + " = @PARAM", _dbh.GetConnection());
                    cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sFullSearchString;

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    _dtSearchResult = new DataTable();
                    // Reads only the first matching record into the result table.
                    da.Fill(0, 1, _dtSearchResult);

                    if (_dtSearchResult.Rows.Count == 1)
                    {
                        iSL = Convert.ToInt32(_dtSearchResult.Rows[0]["SL"]);
                        if (!_bolIncludeEOFRow)
                            iSL--;
                    }
                }
            }
            catch { }
            return iSL;
        }

        /// <summary>
        /// Searches the database for items whose column starts with the text, or contains it when
        /// pattern search is on. A hit replaces the cached table and total count with the result.
        /// It returns the grid row to select, or -1 when nothing is found, the column cannot be
        /// searched or an error occurs.
        /// </summary>
        public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
        {
            int iSL = -1;
            string sPattern = bolPatternSearch ? "%" : "";

            try
            {
                // SL has no entry in the search column map, and the location column is NULL when
                // balances are not computed, so neither is searched.
                if (sSearchColumn == "[SL]" || (sSearchColumn == "[Location-b/d]" &&!_bolDoNotNullBalanceCols))
                    return iSL;

                // An unknown header throws KeyNotFoundException, which the catch below turns into
                // -1.
                string sRealSearchColumnName = _dicSearchColumn[sSearchColumn];
                SqlCommand cmd = new SqlCommand(_sDBSearchQuery + "   AND (" + sRealSearchColumnName + " LIKE @PARAM)", _dbh.GetConnection());
                // Example: the text "tea" gives "tea%" for a prefix match and "%tea%" with pattern
                // search.
                cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sPattern + sSearchString + "%";

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                _dtSearchResult = new DataTable();
                da.Fill(_dtSearchResult);

                // With the end-of-selection row, the result always includes that row. More than
                // one row means at least one item matched, and row 1 is returned; a single row
                // means only the end-of-selection row came back, and row 0 is returned.
                if (_bolIncludeEOFRow)
                {
                    if (_dtSearchResult.Rows.Count > 1)
                    {
                        _totalRecordExist = _dtSearchResult.Rows.Count;
                        // The search table becomes CacheDataTable, and its SL values come from the
                        // search query's own numbering.
                        _dtCachedData = _dtSearchResult;
                        iSL = 1;
                    }
                    else if (_dtSearchResult.Rows.Count > 0)
                    {
                        _totalRecordExist = _dtSearchResult.Rows.Count;
                        _dtCachedData = _dtSearchResult;
                        iSL = 0;
                    }
                }
                else
                {
                    // Without the end-of-selection row, any match selects row 0, and no match
                    // leaves the cache and count unchanged.
                    if (_dtSearchResult.Rows.Count > 0)
                    {
                        _totalRecordExist = _dtSearchResult.Rows.Count;
                        _dtCachedData = _dtSearchResult;
                        iSL = 0;
                    }
                }
            }
            catch { }

            return iSL;
        }

        #endregion
    }
}
