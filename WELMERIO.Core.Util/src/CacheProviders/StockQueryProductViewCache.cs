/*
 * Pages product rows for a grid out of SQL Server, keeping one window of rows in a DataTable and
 * refilling it when a requested row falls outside that window. The constructor builds three query
 * strings from a product filter, counts the matching products and loads the first window.
 * LoadCachePage then maps a 0-based grid row to an offset in the window, using the 1-based SL row
 * number that every query emits. SearchDatabase swaps the window for a capped set of matches on
 * one column, and ReloadCache goes back to paging the full filtered set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using System.Collections.Generic;

namespace WELMERIO.Core.Util.CacheProviders
{
  public class StockQueryProductViewCache
  {
    /// <summary>
    /// Ordinal positions of the columns in every row the queries return, in SELECT order;
    /// SearchDatabase uses them to address cells of its placeholder row.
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

    /// <summary>
    /// Window size: each refill asks for SL values from the requested row through rowIndex plus
    /// this value.
    /// </summary>
    private int _iMaxCacheRecord;
    private DataTable _dtCachedData;
    private DataTable _dtSearchResult;
    private string _sSelectQuery;
    private string _sDBSearchQuery;
    private string _sCountQuery;
    /// <summary>
    /// Maps a bracketed grid header, as the caller passes it, to the SQL expression searched with
    /// LIKE. The label-driven keys must match the aliases built in UpdateProductCacheFilter.
    /// </summary>
    private Dictionary<string, string> _dicSearchColumn;
    private DBH _dbh;
    /// <summary>
    /// Count shown to the grid. After UpdateTotalProductCount it is the full filtered total; after
    /// SearchDatabase it is the search row count, plus one when a placeholder row is added.
    /// </summary>
    private int _totalRecordExist;

    #region Constructor

    public StockQueryProductViewCache(DBH dbh, string sProductFilter, int iMaxCacheRecord)
    {
      this._dbh = dbh;
      this._iMaxCacheRecord = iMaxCacheRecord;
      this._dtCachedData = new DataTable("Recrods");
      this._dtSearchResult = new DataTable();

      this._dicSearchColumn = new Dictionary<string, string>();
      this._dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNameLabel + "]", "I.vItemFullName");
      this._dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductAliasLabel + "]", "I.vItemShortName");
      this._dicSearchColumn.Add("[Group]", "PG.vPGroupName");
      this._dicSearchColumn.Add("[Category]", "SG.vSGroupName");
      this._dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductCodeLabel + "]", "I.iItemUserGivenCode");
      this._dicSearchColumn.Add("[Barcode]", "I.vBarcode");
      this._dicSearchColumn.Add("[MRP]", "I.dItemMRP");
      this._dicSearchColumn.Add("[Opening]", "ROUND(I.dOpeningQty, 3)");
      this._dicSearchColumn.Add("[Balance]", "ROUND(I.dBalanceQty, 3)");
      this._dicSearchColumn.Add("[Unit]", "PU.vUnitName");
      this._dicSearchColumn.Add("[" + CachedCompanySetting.Default.ProductNoteLabel + "]", "I.vNote");
      this._dicSearchColumn.Add("[PID]", "I.iItemCode");

      // Order matters: the count and page queries used by the next two calls are built here.
      this.UpdateProductCacheFilter(sProductFilter);
      this.UpdateTotalProductCount();
      this.LoadCachePage(0);
    }
    #endregion

    #region Props
    public int TotalRecordExists { get { return this._totalRecordExist; } }
    public DataTable CacheDataTable { get { return this._dtCachedData; } }
    #endregion

    #region Methods

    #region Cache Load

    /// <summary>
    /// Rebuilds the three query strings from a filter but reads no data, so callers follow it with
    /// UpdateTotalProductCount and LoadCachePage, or with ReloadCache.
    /// </summary>
    public void UpdateProductCacheFilter(string sProductFilter)
    {
      // An empty filter becomes WHERE (1 = 1), so the "AND (...)" that SearchDatabase appends
      // always follows a valid clause.
      if (sProductFilter.Length > 0)
      {
        sProductFilter = sProductFilter.Trim();
        // A leading "AND " is dropped: "AND I.iPGroupCode = 5" becomes " WHERE ( I.iPGroupCode =
        // 5) ", because Substring(3) keeps the space after AND.
        if (sProductFilter.StartsWith("AND ", StringComparison.InvariantCultureIgnoreCase))
          sProductFilter = sProductFilter.Substring(3);
        sProductFilter = " WHERE (" + sProductFilter + ") ";
      }
      else
        sProductFilter = " WHERE (1 = 1) ";

      // Builds the column list without a leading SELECT and ends it with the WHERE clause.
      // SearchDatabase prepends "SELECT" or "SELECT TOP n" and appends its own AND term.
      StringBuilder sbWhereClause = new StringBuilder();
      sbWhereClause.AppendFormat("I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
      sbWhereClause.AppendFormat(" I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
      sbWhereClause.AppendLine(" PG.vPGroupName AS [Group],");
      sbWhereClause.AppendLine(" SG.vSGroupName AS Category,");
      sbWhereClause.AppendFormat(" I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
      sbWhereClause.AppendLine(" I.vBarcode AS Barcode,");
      sbWhereClause.AppendLine(" I.dItemMRP AS MRP,");
      sbWhereClause.AppendLine(" ROUND(I.dOpeningQty, 3) AS Opening,");
      sbWhereClause.AppendLine(" ROUND(I.dBalanceQty, 3) AS Balance,");
      sbWhereClause.AppendLine(" PU.vUnitName AS Unit,");
      sbWhereClause.AppendFormat(" I.vNote AS [{0}], \r\n", CachedCompanySetting.Default.ProductNoteLabel);
      sbWhereClause.AppendLine(" I.iItemCode AS PID,");
      sbWhereClause.AppendLine(" ROW_NUMBER() OVER (ORDER BY I.vItemFullName) AS SL");
      sbWhereClause.AppendLine("FROM Items AS I");
      sbWhereClause.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
      sbWhereClause.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
      sbWhereClause.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
      sbWhereClause.AppendLine(sProductFilter);
      _sDBSearchQuery = sbWhereClause.ToString();

      // Wraps the same list as the derived table Records, so LoadCachePage can append a WHERE on
      // the computed SL column. A window function cannot be filtered inside the query that
      // computes it.
      sbWhereClause.Length = 0;
      sbWhereClause.AppendLine("SELECT * FROM");
      sbWhereClause.AppendLine("(");
      sbWhereClause.AppendFormat("SELECT I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
      sbWhereClause.AppendFormat(" I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
      sbWhereClause.AppendLine(" PG.vPGroupName AS [Group],");
      sbWhereClause.AppendLine(" SG.vSGroupName AS Category,");
      sbWhereClause.AppendFormat(" I.iItemUserGivenCode AS [{0}], \r\n", CachedCompanySetting.Default.ProductCodeLabel);
      sbWhereClause.AppendLine(" I.vBarcode AS Barcode,");
      sbWhereClause.AppendLine(" I.dItemMRP AS MRP,");
      sbWhereClause.AppendLine(" ROUND(I.dOpeningQty, 3) AS Opening,");
      sbWhereClause.AppendLine(" ROUND(I.dBalanceQty, 3) AS Balance,");
      sbWhereClause.AppendLine(" PU.vUnitName AS Unit,");
      sbWhereClause.AppendFormat(" I.vNote AS [{0}], \r\n", CachedCompanySetting.Default.ProductNoteLabel);
      sbWhereClause.AppendLine(" I.iItemCode AS PID,");
      sbWhereClause.AppendLine(" ROW_NUMBER() OVER (ORDER BY I.vItemFullName) AS SL");
      sbWhereClause.AppendLine("FROM Items AS I");
      sbWhereClause.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
      sbWhereClause.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
      sbWhereClause.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
      sbWhereClause.AppendLine(sProductFilter);
      sbWhereClause.AppendLine(") Records");
      _sSelectQuery = sbWhereClause.ToString();

      // Uses the same joins and filter, so the total agrees with the rows the paged query can
      // number.
      sbWhereClause.Length = 0;
      sbWhereClause.AppendLine("SELECT COUNT(*) AS Total");
      sbWhereClause.AppendLine("FROM Items AS I");
      sbWhereClause.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
      sbWhereClause.AppendLine("INNER JOIN SGroup AS SG ON I.iSGroupCode = SG.iSGroupCode");
      sbWhereClause.AppendLine("INNER JOIN Units AS PU ON I.iPUnitCode = PU.iUnitCode");
      sbWhereClause.AppendLine(sProductFilter);
      _sCountQuery = sbWhereClause.ToString();

    }

    public void UpdateTotalProductCount()
    {
      object objValue;
      this._dbh.ExecuteScalar(new SqlCommand(this._sCountQuery), true, out objValue);
      this._totalRecordExist = Convert.ToInt32(objValue);
    }

    /// <param name="rowIndex">0 based row index</param>
    public int LoadCachePage(int rowIndex)
    {
      // SL is 1-based and the range is inclusive at both ends. With a window of 100, rowIndex 0
      // asks for SL 1 to 100, and rowIndex 250 asks for 251 to 350.
      int iRowIndex = rowIndex + 1;
      int iEndRange = rowIndex + this._iMaxCacheRecord;
      int iRowCount = this._dtCachedData.Rows.Count;
      if (iRowCount > 0)
      {
        // A cache hit returns the offset within the window: with SL 101 to 200 cached, rowIndex
        // 149 gives SL 150 and returns 49.
        int iFirstCachedRowIndex = Convert.ToInt32(this._dtCachedData.Rows[0]["SL"]);
        int iLastCachedRowIndex = Convert.ToInt32(this._dtCachedData.Rows[iRowCount - 1]["SL"]);
        if ((iRowIndex >= iFirstCachedRowIndex) && (iRowIndex <= iLastCachedRowIndex))
          return iRowIndex - iFirstCachedRowIndex;
        // On a miss the window is emptied and refilled starting at the requested row, which is why
        // the miss path returns 0.
        this._dtCachedData.Rows.Clear();
      }

      string query = this._sSelectQuery + string.Format(" WHERE SL BETWEEN {0} AND {1}", iRowIndex, iEndRange);

      try
      {
        // Fill appends into the existing table and keeps its columns after the first load. Errors
        // from the fill propagate to the caller.
        SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(query, this._dbh.GetConnection()));
        da.Fill(this._dtCachedData);
      }
      catch { throw; }

      return 0;
    }

    public void ReloadCache()
    {
      // Clearing first forces LoadCachePage past its hit check. It also refills a table that
      // SearchDatabase substituted, this time with the full filtered rows.
      this._dtCachedData.Rows.Clear();
      this.UpdateTotalProductCount();
      this.LoadCachePage(0);
    }

    #endregion

    /// <summary>
    /// Returns 0 when matches were loaded into the cache. It returns -1 for the SL column, a header
    /// missing from the map, no match, or any error.
    /// </summary>
    public int SearchDatabase(string sSearchColumn, string sSearchString, bool bolPatternSearch)
    {
      int iReturnValue = -1;
      string sPatternSearchFlag = bolPatternSearch ? "%" : "";
      try
      {
        if (sSearchColumn == "[SL]")
          return iReturnValue;

        string sProgSearchColumn = this._dicSearchColumn[sSearchColumn];
        // Counts all matches under the current filter plus the LIKE term. The same cmd and @PARAM
        // are reused for the row query below.
        string sCountQuery = "SELECT COUNT(*) AS CTR FROM (SELECT " + this._sDBSearchQuery + "   AND (" + sProgSearchColumn + " LIKE @PARAM)) CT";
        SqlCommand cmd = new SqlCommand(sCountQuery, this._dbh.GetConnection());
        // The value always ends in %, so a false flag gives a prefix match ("abc%") and a true
        // flag a contains match ("%abc%"). The parameter is declared as NVarChar of 50 characters.
        cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sPatternSearchFlag + sSearchString + "%";
        SqlDataAdapter da = new SqlDataAdapter(cmd);
        DataTable tbl = new DataTable();
        da.Fill(tbl);
        // Zero matches return -1 before the cache is touched.
        if ((tbl.Rows.Count == 0) || (Convert.ToInt32(tbl.Rows[0][0]) == 0))
          return iReturnValue;

        // Loads at most GridSearchResultSize matches. SL is numbered within the matches, because
        // the LIKE term sits in the same WHERE as ROW_NUMBER.
        string sSearchQuery = "SELECT TOP " + CachedCompanySetting.Default.GridSearchResultSize.ToString() + " \r\n" + this._sDBSearchQuery
          + "   AND (" + sProgSearchColumn + " LIKE @PARAM)";
        cmd.CommandText = sSearchQuery;
        this._dtSearchResult = new DataTable();
        da.Fill(this._dtSearchResult);

        if (this._dtSearchResult.Rows.Count > 0)
        {
          this._totalRecordExist = this._dtSearchResult.Rows.Count;
          // The cache now refers to the search table, so a CacheDataTable reference taken earlier
          // still points at the old table.
          this._dtCachedData = this._dtSearchResult;

          // With 57 matches and a result size of 50, 7 remain. A row reading "..... 7 more" is
          // added in the Product column with SL 51, and the total becomes 51.
          int iRemainingRecordCount = Convert.ToInt32(tbl.Rows[0][0]) - this._totalRecordExist;
          if (iRemainingRecordCount > 0)
          {
            DataRow dr = this._dtCachedData.NewRow();
            sSearchString = string.Format("..... {0} more", iRemainingRecordCount);
            this._totalRecordExist++;
            dr[Product] = sSearchString;
            dr[SL] = this._totalRecordExist;
            this._dtCachedData.Rows.Add(dr);
          }
          return 0;
        }
      }
      catch { }
      return iReturnValue;
    }
    #endregion
  }
}
