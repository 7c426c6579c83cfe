/*
 * Builds and runs the two SQL queries behind a stock transfer report with batches. One query
 * returns a row per transfer document header. The other returns a row per transferred item line
 * and batch row, with source and destination location names and the batch quantities and amounts.
 * Each public getter calls Initialize to create fresh query builders with their columns and joins,
 * then calls AddWhereClasues to add the report's filters, and then builds its own query and reads
 * the rows into DTOs. Date filters reach both queries; the location, item, group, category, batch
 * and document-type filters go on the item query only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;

using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.StockTransferData
{
    /// <summary>
    /// Uses the inherited From, Upto and the item, group, category and batch selections next to its
    /// own location arrays; the two query builders are the inherited _tableQuery and
    /// _tableItemsQuery fields.
    /// </summary>
    class StockBatchTransferSQL : GenericTable
    {
        public string UserID { get; set; }
        /// <summary>
        /// Destination locations to keep. Null means no destination filter, and an entry of -1 also
        /// keeps transfers whose destination is NULL, the same -1 that ISNULL puts in the selected
        /// columns.
        /// </summary>
        public int[] DestinationLocationID { get; set; }
        /// <summary>
        /// Source locations to keep, with the same null and -1 rules as DestinationLocationID.
        /// </summary>
        public int[] SourceLocationID { get; set; }
        /// <summary>
        /// Replaces both query builders with new ones, so each getter starts from empty queries and
        /// filters added by an earlier call do not pile up.
        /// </summary>
        protected override void Initialize()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Text.StringBuilder sb2 = new System.Text.StringBuilder();
            _tableItemsQuery = null;
            _tableItemsQuery = new SelectQueryBuilder();

            _tableQuery = null;
            _tableQuery = new SelectQueryBuilder();
            // Each appended line is one column expression. No commas are written here; the split
            // below turns the text into an array, and each entry is handed to SelectColumns as its
            // own column.
            sb.AppendLine("       iDocNo ");
            sb.AppendLine("       dteDocDate ");
            sb.AppendLine("       ISNULL(iSourceLocationID,-1) AS iSourceLocationID ");
            sb.AppendLine("       ISNULL(iDestinationLocationID,-1) AS iDestinationLocationID ");
            sb.AppendLine("       vRemarks ");
            sb.AppendLine("       vUserID ");
            sb.AppendLine("       dDocTotal");

            // Splitting on both CR and LF with RemoveEmptyEntries gives one entry per appended
            // line whatever the line ending is; each entry keeps its leading spaces.
            string[] stringArray = sb.ToString().Split(new char[] {
            '\r',
            '\n'
        }, StringSplitOptions.RemoveEmptyEntries);
            this._tableQuery.SelectColumns(stringArray);
            this._tableQuery.SelectFromTable("InterStockTransferDoc AS IST ");

            sb2.AppendLine("      ISDOC.iDocNo ");
            // A document with no location comes back with -1 as the ID and an empty string as the
            // name, so the item DTO never receives NULL for these columns.
            sb2.AppendLine("      ISNULL(iSourceLocationID,-1) AS iSourceLocationID");
            sb2.AppendLine("      ISNULL(iDestinationLocationID,-1) AS  iDestinationLocationID");
            sb2.AppendLine("      ISNULL(LOS.vLocationName,'') AS vSourceLOC ");
            sb2.AppendLine("      ISNULL(LOD.vLocationName,'') AS vDestinationLOC ");

            sb2.AppendLine("      IST.iSL ");
            sb2.AppendLine("      IT.iItemCode ");
            sb2.AppendLine("      IST.dQty ");
            sb2.AppendLine("      IST.iUnitCode ");
            sb2.AppendLine("      IST.vDescription ");
            sb2.AppendLine("      IST.dNetQtyPU ");
            sb2.AppendLine("      IST.dRate ");
            sb2.AppendLine("      IST.dAmount ");
            sb2.AppendLine("      ISDOC.vRemarks ");
            sb2.AppendLine("      dteDocDate ");
            sb2.AppendLine("       IB.vBatchName ");
            sb2.AppendLine("       IB.iBatchID ");

            // Batch figures get a dBatch prefix so that they fill the batch DTO's own properties
            // and do not clash with the line's dQty, dNetQtyPU and dAmount.
            sb2.AppendLine("       IBT.dMainQty AS dBatchMainQty ");
            sb2.AppendLine("       IBT.dTotalQtyPU AS dBatchTotalQtyPU");
            sb2.AppendLine("       IBT.dAmount AS dBatchAmount ");

            string[] tStringArray = sb2.ToString().Split(new char[] {
            '\r',
            '\n'
        }, StringSplitOptions.RemoveEmptyEntries);
            this._tableItemsQuery.SelectColumns(tStringArray);
            this._tableItemsQuery.SelectFromTable("InterStockTransferItems AS IST ");
            // Every join is a left outer join, so an item line survives a missing document, item
            // or location row; the WHERE filters added later can still drop it.
            this._tableItemsQuery.AddJoin(JoinType.LeftOuter, "InterStockTransferDoc", "ISDOC", "iDocNo", Comparison.Equals, "IST", "iDocNo");
            this._tableItemsQuery.AddJoin(JoinType.LeftOuter, "Items", "IT", "iItemCode", Comparison.Equals, "IST", "iItemCode");
            this._tableItemsQuery.AddJoin(JoinType.LeftOuter, "Location", "LOS", "iLocationID", Comparison.Equals, "ISDOC", "iSourceLocationID");
            this._tableItemsQuery.AddJoin(JoinType.LeftOuter, "Location", "LOD", "iLocationID", Comparison.Equals, "ISDOC", "iDestinationLocationID");
            // Each line's batch rows are matched by document, line and destination location: the
            // save writes every batch row twice, out of the source and into the destination, and
            // only the row coming in is taken. A NULL location is the default store on both sides.
            this._tableItemsQuery.AddJoin(" LEFT OUTER JOIN itembatchtransaction AS IBT ON IBT.iDocIDRef = IST.iDocNo AND IBT.iDocRowSL = IST.iSL AND ISNULL(IBT.iLocationID,-1) = ISNULL(ISDOC.iDestinationLocationID,-1)");
            // The batch name and ID are looked up from the batch row picked by the join above.
            this._tableItemsQuery.AddJoin(JoinType.LeftOuter, "ItemsBatch", "IB", "iBatchID", Comparison.Equals, "IBT", "iBatchID");

        }

        /// <summary>
        /// Filters use the aliases set up in Initialize, so this must run after Initialize and
        /// before BuildQuery.
        /// </summary>
        protected override void AddWhereClasues()
        {


            if (From.HasValue)
            {
                // With both ends set, both queries are limited to the range. Dates are sent as
                // yyyy/MM/dd text and both ends are inclusive.
                if (Upto.HasValue)
                {
                    _tableQuery.AddWhere("IST.dteDocDate", Comparison.GreaterThanOrEqualTo, From.Value.ToString("yyyy/MM/dd"), true);
                    _tableQuery.AddWhere("IST.dteDocDate", Comparison.SmallerThanOrEqualTo, Upto.Value.ToString("yyyy/MM/dd"), true);

                    _tableItemsQuery.AddWhere("ISDOC.dteDocDate", Comparison.GreaterThanOrEqualTo, From.Value.ToString("yyyy/MM/dd"), true);
                    _tableItemsQuery.AddWhere("ISDOC.dteDocDate", Comparison.SmallerThanOrEqualTo, Upto.Value.ToString("yyyy/MM/dd"), true);
                }
            }
            else if (!From.HasValue)
            {
                // With only an upper bound, only the item query is limited; the header query keeps
                // every date.
                if (Upto.HasValue)
                {
                    _tableItemsQuery.AddWhere("ISDOC.dteDocDate", Comparison.SmallerThanOrEqualTo, Upto.Value.ToString("yyyy/MM/dd"), true);
                }
            }

            if (DestinationLocationID != null)
            {
                // Because -1 stands for a NULL location, the condition becomes "destination IS
                // NULL OR destination IN (list)".
                if (DestinationLocationID.Contains(-1))
                {
                    _tableItemsQuery
                        .AddWhere("ISDOC.iDestinationLocationID", Comparison.Equals, null, true)
                        .AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(GetIntToParam(DestinationLocationID)));
                }
                else
                {
                    // Without -1 in the list, NULL destinations are left out, because IN never
                    // matches NULL.
                    _tableItemsQuery
                        .AddWhere("ISDOC.iDestinationLocationID", Comparison.In, new SqlLiteral(GetIntToParam(DestinationLocationID)), true);
                }
            }

            if (SourceLocationID != null)
            {
                // Same -1 handling as the destination filter, applied to the source location.
                if (SourceLocationID.Contains(-1))
                {
                    _tableItemsQuery
                        .AddWhere("ISDOC.iSourceLocationID", Comparison.Equals, null, true)
                        .AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(GetIntToParam(SourceLocationID)));
                }
                else
                {
                    _tableItemsQuery
                        .AddWhere("ISDOC.iSourceLocationID", Comparison.In, new SqlLiteral(GetIntToParam(SourceLocationID)), true);
                }
            }

            if (ItemSelected != null)
            {

                // Item, group and category filters are checked against the joined Items row, so
                // they combine with AND.
                _tableItemsQuery.AddWhere("IT.iItemCode ", Comparison.In, new SqlLiteral(GetIntToParam(ItemSelected)), true);

            }


            if (ItemGroupSelected != null)
            {

                _tableItemsQuery.AddWhere("IT.iPGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemGroupSelected)), true);
            }

            if (ItemCategorySelected != null)
            {

                _tableItemsQuery.AddWhere("IT.iSGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemCategorySelected)), true);
            }

            if (ItemBatchSelected != null)
            {
                // Batch names are strings, so they go through GetStringToParam rather than
                // GetIntToParam.
                _tableItemsQuery.AddWhere("IB.vBatchName", Comparison.In, new SqlLiteral(GetStringToParam(ItemBatchSelected)), true);
            }

            // Keeps only batch rows written for stock transfers. This tests a column of the
            // left-joined IBT table in WHERE, so an item line with no matching batch row has NULL
            // here and is dropped too.
            _tableItemsQuery.AddWhere("IBT.vDocType", Comparison.Equals, "InterStockTransfer", true);



        }


        /// <summary>
        /// Main Header Data
        /// </summary>
        /// <param name="dbh"></param>
        /// <returns></returns>
        public IEnumerable<StockTransferDocDTO> GetTransactionBillData(DBH dbh)
        {

            // Rebuilds both queries and all filters on every call. Only _tableQuery is used here,
            // so only the From/Upto range filters the headers.
            this.Initialize();


            this.AddWhereClasues();
            string query = this._tableQuery.BuildQuery();
            // Rows are read into StockTransferDocDTO, whose property names match the header
            // columns selected above.
            return this.GetInitializedObject<StockTransferDocDTO>(dbh, query);
        }


        /// <summary>
        /// Main Detail Data
        /// </summary>
        /// <param name="dbh"></param>
        /// <returns></returns>
        public IEnumerable<StockBatchTransferDocItemDTO> GetTransactionBillItemData(DBH dbh)
        {
            this.Initialize();


            this.AddWhereClasues();
            // Builds the item query with every filter. The rows become
            // StockBatchTransferDocItemDTO, one per item line and matching destination batch row.
            string query = this._tableItemsQuery.BuildQuery();
            return this.GetInitializedObject<StockBatchTransferDocItemDTO>(dbh, query);

        }
    }
}
