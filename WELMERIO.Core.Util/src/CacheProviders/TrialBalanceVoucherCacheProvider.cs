/*
 * Pages the transactions of one ledger up to a trial date for a grid, in windows of rows held in a
 * DataTable. Three query strings are built from the ledger name, the date and the zero-amount
 * option. A count query sets the total, and the window is refilled by SL row number. LoadCachePage
 * maps a 0-based grid row to an offset in the window, SearchDatabase replaces the window with
 * capped LIKE matches on one column, and ReloadCache returns to the full set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Core.Util.CacheProviders
{
  public class TrialBalanceVoucherCacheProvider
  {
    /// <summary>
    /// Column ordinals of each returned row, in SELECT order; SearchDatabase writes its placeholder
    /// into Particulars and SL.
    /// </summary>
    public const int Date = 0;
    public const int DocNo = 1;
    public const int TranType = 2;
    public const int Particulars = 3;
    public const int Narration = 4;
    public const int Amount = 5;
    public const int DrCr = 6;
    public const int ID = 7;
    public const int SL = 8;

    /// <summary>
    /// Window size: a load requests SL values from rowIndex + 1 to rowIndex plus this value.
    /// </summary>
    private int _iMaxCacheRecord;
    private DataTable _dtCachedData;
    private DataTable _dtSearchResult;
    private string _sSelectQuery;
    private string _sDBSearchQuery;
    private string _sCountQuery;
    private Dictionary<string, string> _dicSearchColumn;
    private DBH _dbh;
    private int _totalRecordExist;

    #region Constructor

    public TrialBalanceVoucherCacheProvider(DBH dbh, string sLedgerName, DateTime dteTrialDate, bool bolSupressZeroBalance, int iMaxCacheRecord)
    {
      this._dbh = dbh;
      this._iMaxCacheRecord = iMaxCacheRecord;
      this._dtCachedData = new DataTable("Recrods");
      this._dtSearchResult = new DataTable();

      // Keys are the bracketed grid headers and must match the aliases in
      // UpdateProductCacheFilter. Values are the view expressions searched with LIKE.
      this._dicSearchColumn = new Dictionary<string, string>();
      // Style 103 renders the date as dd/mm/yyyy text, so a Date search matches against that text.
      this._dicSearchColumn.Add("[Date]", "CONVERT(NVARCHAR, dteTranDate, 103)");
      this._dicSearchColumn.Add("[Doc.-No.]", "iShowDocID");
      this._dicSearchColumn.Add("[Tran-Type]", "vDocType");
      this._dicSearchColumn.Add("[Particulars]", "vOppLedgerName");
      this._dicSearchColumn.Add("[Narration]", "vTranDescription");
      this._dicSearchColumn.Add("[Amount]", "dTranAmount");
      this._dicSearchColumn.Add("[DrCr]", "vDrCr");
      this._dicSearchColumn.Add("[ID]", "iDocIDRef");

      // Builds the queries that the count and first page load below depend on.
      this.UpdateProductCacheFilter(sLedgerName, dteTrialDate, bolSupressZeroBalance);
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
    /// Rebuilds the three queries for a ledger but reads no data, so follow it with ReloadCache or
    /// with the count and load calls.
    /// </summary>
    public void UpdateProductCacheFilter(string sLedgerName, DateTime dteTrialDate, bool bolSupressZeroBalance)
    {
      // Doubles single quotes because the name is placed inside an N'...' literal; a null name
      // throws here.
      string sSafeLedgerName = sLedgerName.ToString().Replace("'", "''");
      StringBuilder sbWhereClause = new StringBuilder();
      sbWhereClause.AppendLine(" CONVERT(NVARCHAR, dteTranDate, 103) AS [Date],");
      sbWhereClause.AppendLine(" iShowDocID AS [Doc.-No.],");
      sbWhereClause.AppendLine(" vDocType AS [Tran-Type],");
      sbWhereClause.AppendLine(" vOppLedgerName AS Particulars,");
      sbWhereClause.AppendLine(" vTranDescription AS Narration,");
      sbWhereClause.AppendLine(" dTranAmount AS Amount,");
      sbWhereClause.AppendLine(" vDrCr AS DrCr,");
      sbWhereClause.AppendLine(" iDocIDRef AS ID, ");
      sbWhereClause.AppendLine(" ROW_NUMBER() OVER (ORDER BY CONVERT(NVARCHAR, dteTranDate, 103)) AS SL");
      sbWhereClause.AppendLine("FROM VW_LedgerTransaction");
      // All three queries carry the same ledger, date and amount conditions, so the count agrees
      // with the rows that are paged and searched.
      sbWhereClause.AppendFormat("WHERE (vLedgerName = N'{0}') \r\n", sSafeLedgerName);
      sbWhereClause.AppendLine(" AND (");
      sbWhereClause.AppendLine("  (dteTranDate IS NULL)");
      // The bound is dteTrialDate plus one day, as formatted by DateUtil.GetSQLFormattedDate; rows
      // with no date always pass.
      sbWhereClause.AppendFormat("  OR (dteTranDate <= '{0}') \r\n", DateUtil.GetSQLFormattedDate(dteTrialDate.AddDays(1)));
      sbWhereClause.AppendLine("  )");
      // With suppression on, zero-amount transactions drop out of the count, the pages and the
      // search alike.
      if (bolSupressZeroBalance)
        sbWhereClause.AppendLine(" AND (dTranAmount <> 0)");
      // Select list without the SELECT keyword, finished by the WHERE clause. SearchDatabase
      // prepends SELECT or SELECT TOP n and adds its AND term.
      _sDBSearchQuery = sbWhereClause.ToString();

      sbWhereClause.Length = 0;
      sbWhereClause.AppendLine("SELECT * FROM");
      sbWhereClause.AppendLine("(");
      sbWhereClause.AppendLine(" SELECT");
      sbWhereClause.AppendLine(" CONVERT(NVARCHAR, dteTranDate, 103) AS [Date],");
      sbWhereClause.AppendLine(" iShowDocID AS [Doc.-No.],");
      sbWhereClause.AppendLine(" vDocType AS [Tran-Type],");
      sbWhereClause.AppendLine(" vOppLedgerName AS Particulars,");
      sbWhereClause.AppendLine(" vTranDescription AS Narration,");
      sbWhereClause.AppendLine(" dTranAmount AS Amount,");
      sbWhereClause.AppendLine(" vDrCr AS DrCr,");
      sbWhereClause.AppendLine(" iDocIDRef AS ID, ");
      // Wrapped as the derived table Records so LoadCachePage can filter on SL; here SL follows
      // dteTranDate itself.
      sbWhereClause.AppendLine(" ROW_NUMBER() OVER (ORDER BY dteTranDate) AS SL");
      sbWhereClause.AppendLine("FROM VW_LedgerTransaction");
      sbWhereClause.AppendFormat("WHERE (vLedgerName = N'{0}') \r\n", sSafeLedgerName);
      sbWhereClause.AppendLine(" AND (");
      sbWhereClause.AppendLine("  (dteTranDate IS NULL)");
      sbWhereClause.AppendFormat("  OR (dteTranDate <= '{0}') \r\n", DateUtil.GetSQLFormattedDate(dteTrialDate.AddDays(1)));
      sbWhereClause.AppendLine("  )");
      if (bolSupressZeroBalance)
        sbWhereClause.AppendLine(" AND (dTranAmount <> 0)");
      sbWhereClause.AppendLine(") Records");
      _sSelectQuery = sbWhereClause.ToString();

      sbWhereClause.Length = 0;
      sbWhereClause.AppendLine("SELECT COUNT(*) AS Total");
      sbWhereClause.AppendLine("FROM VW_LedgerTransaction");
      sbWhereClause.AppendFormat("WHERE (vLedgerName = N'{0}') \r\n", sSafeLedgerName);
      sbWhereClause.AppendLine(" AND (");
      sbWhereClause.AppendLine("  (dteTranDate IS NULL)");
      sbWhereClause.AppendFormat("  OR (dteTranDate <= '{0}') \r\n", DateUtil.GetSQLFormattedDate(dteTrialDate.AddDays(1)));
      sbWhereClause.AppendLine("  )");
      if (bolSupressZeroBalance)
        sbWhereClause.AppendLine(" AND (dTranAmount <> 0)");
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
      // With a window of 100, rowIndex 0 loads SL 1 to 100. A cached range of 101 to 200 answers
      // rowIndex 120 with offset 19.
      int iRowIndex = rowIndex + 1;
      int iEndRange = rowIndex + this._iMaxCacheRecord;
      int iRowCount = this._dtCachedData.Rows.Count;
      if (iRowCount > 0)
      {
        int iFirstCachedRowIndex = Convert.ToInt32(this._dtCachedData.Rows[0]["SL"]);
        int iLastCachedRowIndex = Convert.ToInt32(this._dtCachedData.Rows[iRowCount - 1]["SL"]);
        if ((iRowIndex >= iFirstCachedRowIndex) && (iRowIndex <= iLastCachedRowIndex))
          return iRowIndex - iFirstCachedRowIndex;
        // A miss empties the window and reloads it starting at the requested row, so the returned
        // offset is 0.
        this._dtCachedData.Rows.Clear();
      }

      string query = this._sSelectQuery + string.Format(" WHERE SL BETWEEN {0} AND {1}", iRowIndex, iEndRange);

      try
      {
        // Errors from the fill are swallowed and 0 is still returned, leaving the window empty or
        // partly filled.
        SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(query, this._dbh.GetConnection()));
        da.Fill(this._dtCachedData);
      }
      catch { }

      return 0;
    }

    public void ReloadCache()
    {
      // Clearing rows bypasses the hit check and refills whichever table the cache holds,
      // including one substituted by SearchDatabase.
      this._dtCachedData.Rows.Clear();
      this.UpdateTotalProductCount();
      this.LoadCachePage(0);
    }

    #endregion

    /// <summary>
    /// Returns 0 once matches are in the cache. It returns -1 for the SL column, a header missing
    /// from the map, no match, or an error.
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
        string sCountQuery = "SELECT COUNT(*) AS CTR FROM (SELECT " + this._sDBSearchQuery + "   AND (" + sProgSearchColumn + " LIKE @PARAM)) CT";
        SqlCommand cmd = new SqlCommand(sCountQuery, this._dbh.GetConnection());
        // The value always ends with %: "abc%" for a prefix search, or "%abc%" when
        // bolPatternSearch is true. The parameter is declared as NVarChar of 50 characters.
        cmd.Parameters.Add("@PARAM", SqlDbType.NVarChar, 50).Value = sPatternSearchFlag + sSearchString + "%";
        SqlDataAdapter da = new SqlDataAdapter(cmd);
        DataTable tbl = new DataTable();
        da.Fill(tbl);
        // No match returns -1 and leaves the current cache untouched.
        if ((tbl.Rows.Count == 0) || (Convert.ToInt32(tbl.Rows[0][0]) == 0))
          return iReturnValue;

        // Reuses cmd and its parameter to fetch at most GridSearchResultSize rows; SL counts
        // within the matches.
        string sSearchQuery = "SELECT TOP " + CachedCompanySetting.Default.GridSearchResultSize.ToString() + " \r\n" + this._sDBSearchQuery
          + "   AND (" + sProgSearchColumn + " LIKE @PARAM)";
        cmd.CommandText = sSearchQuery;
        this._dtSearchResult = new DataTable();
        da.Fill(this._dtSearchResult);

        if (this._dtSearchResult.Rows.Count > 0)
        {
          this._totalRecordExist = this._dtSearchResult.Rows.Count;
          // The cache now points at a new table, so earlier CacheDataTable references keep the old
          // one.
          this._dtCachedData = this._dtSearchResult;

          // For 120 matches and a result size of 100, a row reading "..... 20 more" is added in
          // Particulars with SL 101, and the total becomes 101.
          int iRemainingRecordCount = Convert.ToInt32(tbl.Rows[0][0]) - this._totalRecordExist;
          if (iRemainingRecordCount > 0)
          {
            DataRow dr = this._dtCachedData.NewRow();
            sSearchString = string.Format("..... {0} more", iRemainingRecordCount);
            this._totalRecordExist++;
            dr[Particulars] = sSearchString;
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
