namespace WELMERIO.Report.ReportingBase.Classes.SelectionHandler
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    using global::WELMERIO.Report.ReportingBase.Interfaces;
    using global::WELMERIO.Shared.SQLClient;

    /// <summary>
    /// Item Selection handler.
    /// </summary>
    public class ItemSelection : SelectionBase
    {
        /// <summary>
        /// The data-base connection handler object.
        /// </summary>
        protected DBH _dbh;

        /// <summary>
        /// The local cache of data-cells for particular row/column combination.
        /// </summary>
        protected DataTable _CachedData;

        /// <summary>
        /// The company specific settings of the program.
        /// </summary>
        protected ICompanySettings _companySettings;

        /// <summary>
        /// The size of page, defining local cache size of data beyond a particular row id.
        /// </summary>
        /// <remarks>
        /// The whole table is not cached into the memory, because it may be too big. Instead, local cache
        /// is refreshed whenever a new data is requested beyond current page, starting from that row number.
        /// </remarks>
        protected int PageSize = 50;

        /// <summary>
        /// The last row index: the start of last cached page.
        /// </summary>
        protected int _lastRowIndex = -1;

        /// <summary>
        /// The total number of user selectable rows.
        /// </summary>
        protected int _totalRowCount = -1;

        /// <summary>
        /// The base SQL. It should ideally fetch User selectable related columns. Should be overriden by sub/child class.
        /// </summary>
        protected string _sBaseSQL = string.Empty;

        /// <summary>
        /// The total count of row for user selectable rows. Mostly, it's equal to the total row count in a particular user selectable
        /// table.
        /// </summary>
        protected string _sCountRowSQL = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemSelection"/> class.
        /// </summary>
        /// <param name="dbh">
        /// The data-base connection handler object.
        /// </param>
        public ItemSelection(DBH dbh)
        {
            // dbh may be null. Subclass constructors pass null when no connection is available
            // yet.
            this._dbh = dbh;
        }

        /// <summary>
        /// Sets the Data-Base connection.
        /// </summary>
        /// <param name="dbh">
        /// The dbh.
        /// </param>
        public override void SetDBH(DBH dbh)
        {
            this._dbh = dbh;
        }

        /// <summary>
        /// Sets the companySettings.
        /// </summary>
        /// <param name="companySetting">
        /// The company Setting.
        /// </param>
        public virtual void SetCompanySettings(ICompanySettings companySetting)
        {
            this._companySettings = companySetting;
        }

        /// <summary>
        /// Gets the column info for this selection.
        /// </summary>
        /// <returns>
        /// The column information.
        /// </returns>
        public override System.Xml.XmlDocument GetColumnInfo()
        {
            // An empty string is not valid XML, so LoadXml throws here. Subclasses override this
            // to supply their columns.
            string sCols = @"";
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.LoadXml(sCols);
            return xDoc;
        }

        /// <summary>
        /// Gets the total row count that is user selectable.
        /// </summary>
        /// <returns>Total count of user selectable rows.</returns>
        public override int TotalRowCount()
        {
            // -1 means "not counted yet". The result is cached until ResetCacheData, so rows added
            // later are not counted until then.
            if (this._totalRowCount == -1)
            {
                // The command runs on whatever connection the handler returns. This method does
                // not open or close it.
                object oRowCount = new SqlCommand(this._sCountRowSQL, this._dbh.GetConnection()).ExecuteScalar();
                if (null
                    == oRowCount || oRowCount
                    == System.DBNull.Value)
                {
                    // A null or DBNull scalar is treated as an empty list.
                    this._totalRowCount = 0;
                }
                else
                {
                    // One is added to the query result. For example, a count of 120 is reported as
                    // 121.
                    this._totalRowCount = Convert.ToInt32(oRowCount) + 1;
                }

                return this._totalRowCount;
            }

            return this._totalRowCount;
        }

        /// <summary>
        /// Loads the page of data for user selectable rows.
        /// </summary>
        /// <param name="rowIndex">Currently displayed row's index.</param>
        public virtual void LoadUserSelectablePage(int rowIndex)
        {
            // loads the page of data for cache.
            int actualCacheStartRow = rowIndex - (rowIndex % this.PageSize);
            // The page start is rounded down to a multiple of PageSize. With PageSize 50, row 137
            // maps to start 100. Any row from 100 to 149 reuses the cached page.
            if (actualCacheStartRow == this._lastRowIndex)
            {
                return; // data already loaded in cache
            }

            // purgle old cache
            // destroy cache
            this._lastRowIndex = actualCacheStartRow;
            if (this._CachedData == null)
            {
                this._CachedData = new DataTable();
            }

            // Only the rows are cleared. The columns stay, so Fill adds the new rows into the
            // existing schema.
            this._CachedData.Rows.Clear();

            // fetch from the database
            SqlCommand comm = new SqlCommand
                                  {
                                      Connection = this._dbh.GetConnection(), 
                                      CommandText =
                                          this._sBaseSQL + " AND RowNumber between ( @lastRow + 1 ) and ( @lastRow + @pageSize ) ", 
                                      Parameters =
                                          {
                                              new SqlParameter("@lastRow", SqlDbType.BigInt)
                                          }
                                  };
            // RowNumber starts at 1, so start 100 with page size 50 selects RowNumber 101 through
            // 150. These are cache slots 0 to 49.
            comm.Parameters["@lastRow"].Value = this._lastRowIndex;
            comm.Parameters.Add(new SqlParameter("@pageSize", SqlDbType.BigInt));
            comm.Parameters["@pageSize"].Value = this.PageSize;

            SqlDataAdapter oDataAdapter = new SqlDataAdapter(comm);

            oDataAdapter.Fill(this._CachedData);
        }

        /// <summary>
        /// Gets the Row-Number based on particular ID.
        /// </summary>
        /// <param name="ID">Unique key identifier for a table.</param>
        /// <returns>Row Number of the requested record.</returns>
        public override int RowNumberBasedOnID(int ID)
        {
            // Every failure, including a missing connection or a bad base SQL, is reported as -1,
            // the same as "not found".
            try
            {
                // fetch from database, only the required ID's row
                SqlCommand comm = new SqlCommand
                                      {
                                          Connection = this._dbh.GetConnection(), 
                                          CommandText = this._sBaseSQL + " AND  ID = @ID", 
                                          Parameters =
                                              {
                                                  new SqlParameter("@ID", SqlDbType.BigInt)
                                              }
                                      };
                comm.Parameters["@ID"].Value = ID;

                DataTable table = new DataTable();
                SqlDataAdapter oDataAdapter = new SqlDataAdapter(comm);
                oDataAdapter.Fill(table);

                if (table.Rows.Count < 1)
                {
                    return -1;
                }

                // This returns the row's position in the full list, not a page offset. A DBNull
                // value converts to an empty string and gives -1.
                string sVal = table.Rows[0]["RowNumber"].ToString();
                if (string.IsNullOrEmpty(sVal))
                {
                    return -1;
                }

                return Convert.ToInt32(sVal);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Gets the cell value.
        /// </summary>
        /// <param name="rowIndex">
        /// The row index.
        /// </param>
        /// <param name="colIndex">
        /// The col index.
        /// </param>
        /// <returns>
        /// The object value.
        /// </returns>
        public override object GetCellValue(int rowIndex, int colIndex)
        {
            // Any exception, including a missing connection, yields null. The grid then shows an
            // empty cell.
            try
            {
                // fetch from database, only the required Row's record
                this.LoadUserSelectablePage(rowIndex);

                // load cache if necessary
                // retrieve data
                rowIndex %= this.PageSize;
                // The last page can hold fewer than PageSize rows. An index past its end returns
                // null.
                if (rowIndex >= this._CachedData.Rows.Count)
                {
                    return null;
                }

                return this._CachedData.Rows[rowIndex][colIndex];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the base SQL for this particular selection. Could be overridden by the sub-class.
        /// </summary>
        /// <returns>
        /// The actually used base SQL.
        /// </returns>
        protected override string GetBaseSQL()
        {
            return this._sBaseSQL;
        }

        /// <summary>
        /// Gets the Row count SQL for this particular selection. Could be overridden by the sub-class.
        /// </summary>
        /// <returns>
        /// The actually used Row-Count SQL.
        /// </returns>
        protected override string GetTotalRowCountSQL()
        {
            return this._sCountRowSQL;
        }

        /// <summary>
        /// Resets the Cached memory.
        /// </summary>
        public override void ResetCacheData()
        {
            // The cached rows are kept, but the -1 sentinels force both the count and the next
            // page to be fetched again.
            this._totalRowCount = -1;
            this._lastRowIndex = -1;
        }

        /// <summary>
        /// Creates cache for initial display.
        /// </summary>
        public override void CreateCache()
        {
            // This loads page 0 first and then the count. Neither step depends on the other.
            this.LoadUserSelectablePage(0);
            this.TotalRowCount();
        }
    }
}
