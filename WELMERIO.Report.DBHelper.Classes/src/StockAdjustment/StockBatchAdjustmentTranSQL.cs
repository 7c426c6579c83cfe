/*
 * Works like the plain stock adjustment query pair, but its items query also joins batch
 * transactions and the batch master table. Each returned item row is therefore one batch portion
 * of an item line. The header query is the same as in the plain version. Initialize rebuilds both
 * builders, and AddWhereClasues adds date, location, item and batch-name filters plus a fixed
 * vDocType test. Each Get method builds one query and maps it to its DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.CodeEngine.Enums;

namespace WELMERIO.Report.DBHelper.Classes.StockAdjustment
{
    class StockBatchAdjustmentTranSQL : GenericTable 
    {
        public string[] UserID { get; set; }
        private bool _withLocationGroup = true;

        public StockBatchAdjustmentTranSQL(bool withLocGroup) : base()
        {
            _withLocationGroup = withLocGroup;
        }

        /// <summary>
        /// Both builders are replaced on every call, so filters from an earlier Get call do not
        /// carry over.
        /// </summary>
        protected override void Initialize()
        {
            StringBuilder query = new StringBuilder();
            StringBuilder items = new StringBuilder();
            _tableItemsQuery = null;
            _tableItemsQuery = new SelectQueryBuilder();
            _tableQuery = null;
            _tableQuery = new SelectQueryBuilder();

            items.AppendLine("       SADD.iDocNo ");
            // iSL and dAmount are qualified with SADDIT because the batch joins bring more tables
            // into scope. IBT has its own dAmount, which is returned as dBatchAmount.
            items.AppendLine("       SADDIT.iSL ");
            items.AppendLine("       IT.iItemCode ");
            items.AppendLine("       ISNULL(LO.iLocationID,-1) AS iLocationID");
            items.AppendLine("       ISNULL(LO.vLocationName,'') AS  vLocationName ");
            items.AppendLine("       [cAddLess] ");
            items.AppendLine("       [dQty] ");
            items.AppendLine("       [iUnitCode] ");
            items.AppendLine("       [vDescription] ");
            items.AppendLine("       [dNetQtyPU] ");
            items.AppendLine("       [dRate] ");
            items.AppendLine("       SADDIT.dAmount ");
            items.AppendLine("       [dteDocDate] ");
            items.AppendLine("       IB.vBatchName");
            items.AppendLine("       IB.iBatchID ");
            // The batch quantities and amount are aliased so they map to the batch DTO's own
            // fields rather than the line's dQty and dAmount.
            items.AppendLine("       IBT.dMainQty AS dBatchMainQty");
            items.AppendLine("       IBT.dTotalQtyPU AS dBatchTotalQtyPU");
            items.AppendLine("       IBT.dAmount AS dBatchAmount ");
            items.AppendLine("       [vRemarks]");

            // Yields one column entry per appended line, with the empty pieces from line breaks
            // dropped.
            _tableItemsQuery.SelectColumns(items.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            _tableItemsQuery.SelectFromTable("StockAdjustmentItems AS SADDIT ");
            _tableItemsQuery.AddJoin(JoinType.Left, "StockAdjustmentDoc", "SADD", "iDocNo", Comparison.Equals, "SADDIT", "iDocNo");
            _tableItemsQuery.AddJoin(JoinType.Left, "Items", "IT", "iItemCode", Comparison.Equals, "SADDIT", "iItemCode");
            // Location is taken from the document header, as in the plain query.
            _tableItemsQuery.AddJoin(JoinType.Left, "Location", "LO", "iLocationID", Comparison.Equals, "SADD", "iLocationID");
            // Batch transactions are matched on document number and line, so an item line repeats
            // once for every batch row of that line.
            _tableItemsQuery.AddJoin(" LEFT OUTER JOIN itembatchtransaction AS IBT ON IBT.iDocIDRef = SADDIT.iDocNo AND IBT.iDocRowSL = SADDIT.iSL");
            // Batch details come through the batch transaction row, so they are null for a line
            // that has no batch row.
            _tableItemsQuery.AddJoin(JoinType.Left, "ItemsBatch", "IB", "iBatchID", Comparison.Equals, "IBT", "iBatchID");

            query.AppendLine("      [iDocNo]");
            query.AppendLine("      [dteDocDate] ");
            query.AppendLine("      ISNULL([iLocationID],-1) AS iLocationID ");
            query.AppendLine("      [vRemarks]");
            query.AppendLine("      [vUserID]");

            _tableQuery.SelectColumns(query.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            _tableQuery.SelectFromTable("StockAdjustmentDoc AS SADD ");

        }

        /// <summary>
        /// Date bounds are yyyy/MM/dd strings. All other filters go to the items query only.
        /// </summary>
        protected override void AddWhereClasues()
        {
            if (From != null && Upto != null)
            {
                _tableQuery.AddWhere("SADD.dteDocDate", Comparison.GreaterThanOrEqual, From.Value.ToString("yyyy/MM/dd"));
                _tableQuery.AddWhere("SADD.dteDocDate", Comparison.SmallerThanOrEqual, Upto.Value.ToString("yyyy/MM/dd"));
                _tableItemsQuery.AddWhere("SADD.dteDocDate", Comparison.GreaterThanOrEqual, From.Value.ToString("yyyy/MM/dd"));
                _tableItemsQuery.AddWhere("SADD.dteDocDate", Comparison.SmallerThanOrEqual, Upto.Value.ToString("yyyy/MM/dd"));
            }
            // With only Upto set, only the items query gets the upper bound; the header query gets
            // no date filter.
            if (From == null && Upto != null)
            {
               
                _tableItemsQuery.AddWhere("SADD.dteDocDate", Comparison.SmallerThanOrEqual, Upto.Value.ToString("yyyy/MM/dd"));
               
            } 
            if (From != null && Upto == null)
            {
                _tableQuery.AddWhere("SADD.dteDocDate", Comparison.GreaterThanOrEqual, From.Value.ToString("yyyy/MM/dd"));
                _tableItemsQuery.AddWhere("SADD.dteDocDate", Comparison.GreaterThanOrEqual, From.Value.ToString("yyyy/MM/dd"));
            }

            if (SelectedLocation != null)
            {
                // -1 means "Not Assigned". Lines whose document has no location match IS NULL,
                // OR-ed with the listed IDs.
                if (SelectedLocation.Contains(-1)) // Not Assigned
                {
                    _tableItemsQuery.AddWhere("LO.iLocationID", Comparison.Equals, null)
                        .AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(GetIntToParam(SelectedLocation)));
                }
                else
                {
                    _tableItemsQuery.AddWhere("LO.iLocationID", Comparison.In, new SqlLiteral(GetIntToParam(SelectedLocation)));
                }
            }

            if (ItemSelected != null)
            {
                _tableItemsQuery.AddWhere("IT.iItemCode ", Comparison.In, new SqlLiteral(GetIntToParam(ItemSelected)));
            }

            if (ItemGroupSelected != null)
            {
                _tableItemsQuery.AddWhere("IT.iPGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemGroupSelected)));
            }

            if (ItemCategorySelected != null)
            {
                _tableItemsQuery.AddWhere("IT.iSGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemCategorySelected)));
            }

            // Batch names are matched with IN over literal SQL text built by GetStringToParam.
            if (ItemBatchSelected != null)
            {
                _tableItemsQuery.AddWhere("IB.vBatchName ", Comparison.In, new SqlLiteral(GetStringToParam(ItemBatchSelected)));
            }

            // This test is always added. Because the batch join matches only the document number
            // and line, it limits batch rows to stock adjustments. A line with no batch row has a
            // null vDocType, so this test does not hold for it.
            _tableItemsQuery.AddWhere("IBT.vDocType", Comparison.Equals, "StockAdjustment");
        }

        /// <summary>
        /// Builds the header query the same way as StockAdjustmentTranSQL does.
        /// </summary>
        public IEnumerable<StockAdjustmentDocDTO> GetTransactionBillData(DBH dbh)
        {
            Initialize();
            AddWhereClasues();
            string query = _tableQuery.BuildQuery();
            return GetInitializedObject<StockAdjustmentDocDTO>(dbh, query);
        }

        /// <summary>
        /// Initialize must run before AddWhereClasues, because the filters go onto the builders it
        /// creates.
        /// </summary>
        public IEnumerable<StockBatchAdjustmentDocItemDTO> GetTransactionBillItemsData(DBH dbh)
        {
            Initialize();
            AddWhereClasues();
            string query = _tableItemsQuery.BuildQuery();
            return GetInitializedObject<StockBatchAdjustmentDocItemDTO>(dbh, query);
        }
    }
}
