/*
 * Builds and runs two SELECT queries over stock adjustments. One reads document headers from
 * StockAdjustmentDoc; the other reads item lines from StockAdjustmentItems joined to their
 * document, item and location. Initialize creates fresh query builders, and AddWhereClasues then
 * adds date, location and item filters. Each Get method builds just one of the two queries and
 * maps its rows to a DTO. Because both Get methods run Initialize first, filters never pile up
 * across calls.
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
    class StockAdjustmentTranSQL : GenericTable 
    {
        public string[] UserID { get; set; }
        private bool _withLocationGroup = true;

        public StockAdjustmentTranSQL(bool withLocGroup) : base()
        {
            _withLocationGroup = withLocGroup;
        }

        /// <summary>
        /// Both builders are replaced on every call, which discards columns, joins and filters from
        /// any earlier query.
        /// </summary>
        protected override void Initialize()
        {
            StringBuilder query = new StringBuilder();
            StringBuilder items = new StringBuilder();
            _tableItemsQuery = null;
            _tableItemsQuery = new SelectQueryBuilder();
            _tableQuery = null;
            _tableQuery = new SelectQueryBuilder();

            // Each appended line becomes one column entry after the split below.
            items.AppendLine("       SADD.iDocNo ");
            items.AppendLine("       [iSL] ");
            items.AppendLine("       IT.iItemCode ");
            items.AppendLine("       ISNULL(LO.iLocationID,-1) AS iLocationID");
            items.AppendLine("       ISNULL(LO.vLocationName,'') AS  vLocationName ");
            items.AppendLine("       [cAddLess] ");
            items.AppendLine("       [dQty] ");
            items.AppendLine("       [iUnitCode] ");
            items.AppendLine("       [vDescription] ");
            items.AppendLine("       [dNetQtyPU] ");
            // The per-unit rate is amount divided by net quantity, rounded to 2 places, and a zero
            // quantity divides by 1 instead. Example: dAmount 250 with dNetQtyPU 4 gives 62.5, and
            // with dNetQtyPU 0 gives 250.
            items.AppendLine("       ROUND([dAmount]/(CASE WHEN [dNetQtyPU] = 0 THEN 1 ELSE [dNetQtyPU] END ),2) AS dRatePU");
            items.AppendLine("       [dRate] ");
            items.AppendLine("       [dAmount] ");
            items.AppendLine("       [dteDocDate] ");
            items.AppendLine("       [vRemarks]");

            // Splitting on both '\r' and '\n' and dropping empty entries yields one entry per
            // line, whatever line ending AppendLine wrote.
            _tableItemsQuery.SelectColumns(items.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            _tableItemsQuery.SelectFromTable("StockAdjustmentItems AS SADDIT ");
            _tableItemsQuery.AddJoin(JoinType.Left, "StockAdjustmentDoc", "SADD", "iDocNo", Comparison.Equals, "SADDIT", "iDocNo");
            _tableItemsQuery.AddJoin(JoinType.Left, "Items", "IT", "iItemCode", Comparison.Equals, "SADDIT", "iItemCode");
            // Location is joined from the document (SADD), not the item line, so every line of a
            // document shares one location.
            _tableItemsQuery.AddJoin(JoinType.Left, "Location", "LO", "iLocationID", Comparison.Equals, "SADD", "iLocationID");

            query.AppendLine("      [iDocNo]");
            query.AppendLine("      [dteDocDate] ");
            query.AppendLine("      ISNULL([iLocationID],-1) AS iLocationID ");
            query.AppendLine("      [vRemarks]");
            query.AppendLine("      [vUserID]");

            _tableQuery.SelectColumns(query.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            _tableQuery.SelectFromTable("StockAdjustmentDoc AS SADD ");

        }

        /// <summary>
        /// Dates are passed as yyyy/MM/dd strings. Location and item filters go to the items query
        /// only.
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
            // With only Upto set, the upper bound is added to the items query alone. The header
            // query gets no date filter in this case.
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
                // -1 stands for "Not Assigned". Lines whose document has no location match
                // LO.iLocationID IS NULL, OR-ed with the listed IDs.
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

            // The item, group and category filters use IN over literal SQL text built by
            // GetIntToParam.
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
        }

        /// <summary>
        /// Builds only the header query, so the location and item filters do not affect it.
        /// </summary>
        public IEnumerable<StockAdjustmentDocDTO> GetTransactionBillData(DBH dbh)
        {
            Initialize();
            AddWhereClasues();
            string query = _tableQuery.BuildQuery();
            return GetInitializedObject<StockAdjustmentDocDTO>(dbh, query);
        }

        /// <summary>
        /// Initialize must run before AddWhereClasues, because the filters are added to the
        /// builders it creates.
        /// </summary>
        public IEnumerable<StockAdjustmentDocItemDTO> GetTransactionBillItemsData(DBH dbh)
        {
            Initialize();
            AddWhereClasues();
            string query = _tableItemsQuery.BuildQuery();
            return GetInitializedObject<StockAdjustmentDocItemDTO>(dbh, query);
        }
    }
}
