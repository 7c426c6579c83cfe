namespace WELMERIO.Report.ReportingBase.Classes.SelectionHandler
{
    using System.Data;
    using System.Data.SqlClient;

    using global::WELMERIO.Report.ReportingBase.Interfaces;
    using global::WELMERIO.Shared.SQLClient;

    /// <summary>
    /// The selection options for Locations.
    /// </summary>
    public class LocationSelection : ItemSelection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocationSelection"/> class.
        /// </summary>
        /// <param name="dbh">
        /// The data-base connection handler data.
        /// </param>
        /// <param name="settings">
        /// The settings.
        /// </param>
        public LocationSelection(DBH dbh, ICompanySettings settings)
            : base(dbh)
        {
            // The settings must be set before any query runs. Every query here binds
            // DefaultLocationName.
            this._companySettings = settings;
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationSelection"/> class.
        /// </summary>
        public LocationSelection()
            : base(null)
        {
            // The settings and the connection stay null here. SetCompanySettings and SetDBH must
            // be called before any query, or it fails on null.
            this.Initialize();
        }

        /// <summary>
        /// Initialize local variables to be used later.
        /// </summary>
        private void Initialize()
        {
            // A row named after the company's default location, with ID -1, is unioned with the
            // real locations. It is numbered by name like any other row, so every command using
            // this SQL must bind @LocationName.
            this._sBaseSQL = @"SELECT Location,   	ID,   	RowNumber   	FROM ( 	   SELECT lo.*,  	   row_number() over( order by Location ) as RowNumber   	   FROM  	   ( 	    SELECT @LocationName AS Location , 	       -1 AS ID 	    UNION ALL   	    SELECT vLocationName AS Location ,   		iLocationID AS ID 		FROM Location  		) AS lo   	) data WHERE 1=1 "; 
            // The +1 counts the default-location row. TotalRowCount adds one more, so 10 locations
            // report 12.
            this._sCountRowSQL = @"SELECT COUNT(*)+ 1 FROM Location";
        }

        /// <summary>
        /// Gets the column info for this selection.
        /// </summary>
        /// <returns>
        /// The column information.
        /// </returns>
        public override System.Xml.XmlDocument GetColumnInfo()
        {
            string sCols = @"<Columns> 
    <Column Type=""TEXT"" MinSize=""120"" Visibility=""true"">Location</Column> 
    <Column Type=""FLOAT"" MinSize=""120"" UserSelection=""true"" Visibility=""false"">ID</Column> 
     <Column Type=""FLOAT"" MinSize=""120"" Visibility=""false"">RowNumber</Column>
</Columns> 
 ";
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.LoadXml(sCols);
            return xDoc;
        }

        /// <summary>
        /// Searches the locations whose name starts with the given text.
        /// </summary>
        /// <returns>
        /// The matching rows.
        /// </returns>
        public override System.Data.DataTable Search(string sSearchStr)
        {
            // The filter here is in the outer query, so RowNumber keeps the row's position in the
            // full list. The default-location row matches too if its name has the prefix.
            SqlCommand comm = new SqlCommand(
                    @"SELECT Location,   	ID,   	RowNumber   	FROM ( 	   SELECT lo.*,  	   row_number() over( order by Location ) as RowNumber   	   FROM  	   ( 	    SELECT @LocationName AS   Location , 	       -1 AS ID 	    UNION ALL   	    SELECT vLocationName AS Location ,   		iLocationID AS ID 		FROM Location  		) AS lo   	) data WHERE Location LIKE @searchStr ", this._dbh.GetConnection());
            comm.Parameters.Add("@searchStr", System.Data.SqlDbType.NVarChar);
            // Appending % makes this a prefix match. An empty search text returns every row,
            // including the default one.
            comm.Parameters["@searchStr"].Value = sSearchStr + "%";
            // This reads _companySettings unconditionally. Null settings throw here.
            comm.Parameters.Add("@LocationName", System.Data.SqlDbType.VarChar, 255).Value =
                this._companySettings.DefaultLocationName;
            System.Data.SqlClient.SqlDataAdapter adap = new System.Data.SqlClient.SqlDataAdapter(comm);
            System.Data.DataTable dTable = new System.Data.DataTable();
            adap.Fill(dTable);
            return dTable;
        }

        /// <summary>
        /// Loads the page of data for user selectable rows.
        /// </summary>
        /// <param name="rowIndex">Currently displayed row's index.</param>
        public override void LoadUserSelectablePage(int rowIndex)
        {
            // loads the page of data for cache.
            int actualCacheStartRow = rowIndex - (rowIndex % this.PageSize);
            // Paging works as in the base class. Row 137 maps to start 100 and fetches RowNumber
            // 101 to 150.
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

            this._CachedData.Rows.Clear();

            // fetch from the database
            SqlCommand comm = new SqlCommand
                                  {
                                      Connection = this._dbh.GetConnection(), 
                                      CommandText =
                                          this._sBaseSQL
                                          + " AND RowNumber between ( @lastRow + 1 ) and ( @lastRow + @pageSize ) Order BY ID"
                                  };
            // This binds the value for the synthetic default-location row in _sBaseSQL. Without it
            // the query fails with an undeclared parameter.
            comm.Parameters.Add("@LocationName", System.Data.SqlDbType.VarChar, 255).Value =
                this._companySettings.DefaultLocationName;
            comm.Parameters.Add(new SqlParameter("@lastRow", SqlDbType.BigInt));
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
            comm.Parameters.Add("@LocationName", System.Data.SqlDbType.VarChar, 255).Value =
                this._companySettings.DefaultLocationName;
            DataTable table = new DataTable();
            SqlDataAdapter oDataAdapter = new SqlDataAdapter(comm);
            oDataAdapter.Fill(table);

            if (table.Rows.Count < 1)
            {
                return -1;
            }

            // This gives the position in the full name-ordered list, which is what GetCellValue
            // expects as a row index after adjusting for 1-based numbering.
            string sVal = table.Rows[0]["RowNumber"].ToString();
            if (string.IsNullOrEmpty(sVal))
            {
                return -1;
            }

            return System.Convert.ToInt32(sVal);
        }
    }
}
