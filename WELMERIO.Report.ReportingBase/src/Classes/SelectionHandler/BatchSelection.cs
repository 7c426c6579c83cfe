/*
 * Supplies the batch list for a paged selection dropdown by filling the SQL fields that
 * ItemSelection runs. Initialize, called from both constructors, stores a base query that numbers
 * every ItemsBatch row by batch name, plus a separate count query. The inherited paging, ID lookup
 * and row-count methods append their own AND clauses to that base query, so its trailing WHERE
 * must stay open for them. GetColumnInfo describes the returned columns for the grid, and Search
 * runs its own prefix query outside the page cache.
 */
namespace WELMERIO.Report.ReportingBase.Classes.SelectionHandler
{
    using System.Text;

    using global::WELMERIO.Shared.SQLClient;

    /// <summary>
    /// Dropdown for selecting Batch.
    /// </summary>
    public class BatchSelection : ItemSelection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BatchSelection"/> class.
        /// </summary>
        /// <param name="dbh">
        /// The data-base connection handler object.
        /// </param>
        public BatchSelection(DBH dbh) : base(dbh)
        {
            // Runs after base(dbh), so the SQL fields are set before any inherited query can use
            // them.
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchSelection"/> class.
        /// </summary>
        public BatchSelection()
            : base(null)
        {
            // The handler starts with no connection, so SetDBH has to supply one before any query
            // runs, because every query calls GetConnection on it.
            this.Initialize();
        }

        /// <summary>
        /// Setting the base SQL and Basic queryies.
        /// </summary>
        private void Initialize()
        {
            // RowNumber follows vBatchName order. With PageSize 50, the inherited paging turns row
            // index 73 into page start 50 and fetches RowNumber 51 through 100.
            this._sBaseSQL =
                @"SELECT Batch,
       Barcode,
       [MRP-PU], +
       [PurRate-PU],
       [SalRate-PU],
       ID,
       RowNumber
 FROM (
 SELECT vBatchName AS Batch ,
         vBarcode AS Barcode ,
        dteDate AS [Date] ,
        dMRPPU AS [MRP-PU],
        dPurRatePU AS  [PurRate-PU] ,
        dSalRatePU AS [SalRate-PU],
        iBatchID AS ID ,
        row_number() over( order by vBatchName ) as RowNumber
        FROM ItemsBatch
  ) data WHERE 1=1 "; // WHERE 1=1 is needed for appended AND conditions.
            // Counts distinct groups of item, batch name and barcode from the ItemsBatch and Items
            // join. TotalRowCount runs this once, caches the result plus one and reuses it until
            // ResetCacheData.
            var builder = new StringBuilder();
            builder.AppendLine(" SELECT   COUNT(*) FROM ( ");
            builder.AppendLine("SELECT");
            builder.AppendLine("     iItemCode  ");
            builder.AppendLine("    ,vItemFullName");
            builder.AppendLine("    ,vBatchName     ");
            builder.AppendLine("		   ,vItemBarcode		");
            builder.AppendLine("FROM (");
            builder.AppendLine(" SELECT  ");
            builder.AppendLine("         IT.iItemCode");
            builder.AppendLine("        ,IT.vItemFullName  ");
            builder.AppendLine("        ,vBatchName ");
            builder.AppendLine("		,IT.vBarcode AS vItemBarcode		");
            builder.AppendLine("	FROM ItemsBatch AS IB INNER JOIN Items AS IT ON IT.iItemCode = IB.iItemCode");
            builder.AppendLine("	GROUP BY ");
            builder.AppendLine("	   vBatchName,");
            builder.AppendLine("	   IT.vBarcode,");
            builder.AppendLine("	   IT.iItemCode,");
            builder.AppendLine("       IT.vItemFullName ");
            builder.AppendLine(") data ) IB 	");
            this._sCountRowSQL = builder.ToString();
        }

        /// <summary>
        /// Gets the column info for this selection.
        /// </summary>
        /// <returns>
        /// The column information.
        /// </returns>
        public override System.Xml.XmlDocument GetColumnInfo()
        {
            // Column names must match the base query's aliases. ID carries UserSelection, so it is
            // the value taken from a chosen row, while ID and RowNumber stay hidden.
            string sCols =
                @"<Columns> 
    <Column Type=""TEXT"" MinSize=""120"">Batch</Column> 
    <Column Type=""TEXT"" MinSize=""120"">Barcode</Column> 
    <Column Type=""FLOAT"" MinSize=""80"">MRP-PU</Column> 
    <Column Type=""FLOAT"" MinSize=""80"">PurRate-PU</Column> 
    <Column Type=""FLOAT"" MinSize=""80"">SalRate-PU</Column> 
    <Column Type=""FLOAT"" MinSize=""120"" UserSelection=""true"" Visibility=""false"">ID</Column> 
     <Column Type=""FLOAT"" MinSize=""120"" Visibility=""false"">RowNumber</Column>
</Columns> 
 ";
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            // Parses a fresh document on each call, so callers may change it without affecting
            // later calls.
            xDoc.LoadXml(sCols);
            return xDoc;
        }

        /// <summary>
        /// Searches the batches whose name starts with the given text.
        /// </summary>
        /// <returns>
        /// The matching rows.
        /// </returns>
        public override System.Data.DataTable Search(string sSearchStr)
        {
            // RowNumber here is computed after the LIKE filter, so it numbers only the matches and
            // does not line up with the paged RowNumber.
            System.Data.SqlClient.SqlCommand comm =
                new System.Data.SqlClient.SqlCommand(
                    @"SELECT Batch,
       Barcode,
       [DATE],
       [MRP-PU], +
       [PurRate-PU],
       [SalRate-PU], 
       ID,
       RowNumber
 FROM (
 SELECT vBatchName AS Batch ,
         vBarcode AS Barcode ,
        dteDate AS [Date] ,
        dMRPPU AS [MRP-PU],
        dPurRatePU AS  [PurRate-PU] ,
        dSalRatePU AS [SalRate-PU],
        iBatchID AS ID ,
        row_number() over( order by vBatchName ) as RowNumber
        FROM ItemsBatch 
         WHERE  vBatchName LIKE @searchStr 
  ) data WHERE 1=1 ", this._dbh.GetConnection());
            comm.Parameters.Add("@searchStr", System.Data.SqlDbType.NVarChar);
            // Appending % makes a prefix match: "B1" becomes "B1%", which matches "B1" and "B10".
            // An empty or null input becomes "%" and returns every batch.
            comm.Parameters["@searchStr"].Value = sSearchStr + "%";
            System.Data.SqlClient.SqlDataAdapter adap = new System.Data.SqlClient.SqlDataAdapter(comm);
            System.Data.DataTable dTable = new System.Data.DataTable();
            // The result bypasses the page cache and leaves _CachedData and _lastRowIndex
            // unchanged.
            adap.Fill(dTable);
            return dTable;
        }
    }
}
