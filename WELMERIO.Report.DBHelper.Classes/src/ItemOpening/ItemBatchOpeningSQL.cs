/*
 * Builds and runs the SQL that reports opening stock per item batch. Quantities come from
 * ItemBatchTransaction rows whose document type is ProductBatchOpen, joined to their location,
 * batch and item, then summed per item and batch and valued at the item's opening rate. Initialize
 * creates a fresh SelectQueryBuilder in the shared _tableItemsQuery field with columns, joins and
 * grouping. AddWhereClasues appends filters from the selections inherited from GenericTable, and
 * GetTransactionBillData calls these in that order before building the query and mapping rows to
 * ItemBatchOpeningDTO. The withLocGroup flag decides whether totals are split by location or
 * merged across all locations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.ReportingBase;

namespace WELMERIO.Report.DBHelper.Classes.ItemOpening
{
    class ItemBatchOpeningSQL : GenericTable
    {
        #region Variable

        /// <summary>
        /// Fixed at construction; Initialize reads it to choose between grouping by location and
        /// giving every row the constant location -1.
        /// </summary>
        private bool _withLocGroup;

        #endregion

        #region Constructors

        public ItemBatchOpeningSQL(bool withLocGroup)
        {
            _withLocGroup = withLocGroup;
        }

        #endregion

        #region Methods

        protected override void Initialize()
        {
            var selectColumns = new StringBuilder();
            // Replacing the builder discards clauses from an earlier run, so every call rebuilds
            // the whole query, and anything added to _tableItemsQuery before Initialize is lost.
            _tableItemsQuery = null;
            _tableItemsQuery = new CodeEngine.SelectQueryBuilder();

            // Each AppendLine is one select column; the Split below on CR and LF, dropping empty
            // pieces, turns the buffer into one entry per line.
            selectColumns.AppendLine(" IT.iItemCode ");
            selectColumns.AppendLine(" IT.vItemFullName ");
            if (_withLocGroup)
            {
                // ISNULL maps rows without a location to -1 and an empty name, the same values the
                // else branch uses for every row and that ItemOpeningDTO starts with.
                selectColumns.AppendLine("	ISNULL(ITOP.iLocationID,-1) AS iLocationID");
                selectColumns.AppendLine("	ISNULL(LO.vLocationName,'') AS  vLocationName");
            }
            else
            {
                // Without location grouping the location columns are constants and stay out of the
                // GROUP BY, so quantities from all locations fall into one row per item and batch.
                selectColumns.AppendLine("	-1 AS iLocationID");
                selectColumns.AppendLine("	'' AS  vLocationName");
            }
            selectColumns.AppendLine("	SUM(ITOP.dTotalQtyPU) AS dQtyPU  ");
            selectColumns.AppendLine("	IT.dOpeningRate AS dOpeningRate ");
            selectColumns.AppendLine("	IB.vBatchName ");
            selectColumns.AppendLine("	IB.iBatchID ");
            // Value is summed per row: for a rate of 12.5 and quantities 4 and 6 the group gives
            // 50 + 75 = 125, equal to 12.5 * 10 because the rate is constant within the group.
            selectColumns.AppendLine("	SUM((IT.dOpeningRate * ITOP.dTotalQtyPU )) AS dOpeningValue ");

            _tableItemsQuery.SelectColumns(selectColumns.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            _tableItemsQuery.SelectFromTable("ItemBatchTransaction AS ITOP ");
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "Location", "LO", "iLocationID", Comparison.Equals, "ITOP",
                                     "iLocationID");
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "ItemsBatch", "IB", "iBatchID", Comparison.Equals, "ITOP",
                                     "iBatchID");
            // Items is reached through the batch's item code, not through the transaction row.
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "Items", "IT", "iItemCode", Comparison.Equals, "IB",
                                     "iItemCode");
            // The cleared buffer is reused for the GROUP BY list, which must hold every
            // non-aggregated select column, IT.dOpeningRate included, for the SQL to be valid.
            selectColumns.Length = 0;
            selectColumns.AppendLine("IT.iItemCode");
            selectColumns.AppendLine("IT.vItemFullName");
            selectColumns.AppendLine("IB.dPurRatePU ");
            selectColumns.AppendLine("IB.vBatchName ");
            selectColumns.AppendLine("IB.iBatchID ");
            selectColumns.AppendLine(" IT.dOpeningRate ");
            // Location columns join the grouping only in the case where they are selected from
            // data.
            if (_withLocGroup)
            {
                selectColumns.AppendLine("ITOP.iLocationID");
                selectColumns.AppendLine("LO.vLocationName");
            }
            _tableItemsQuery.GroupBy(selectColumns.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        protected override void AddWhereClasues()
        {
            if (SelectedLocation != null)
            {
                // A -1 in the location selection also admits transactions with no location, which
                // the select shows as -1; that test and the IN list are combined with OR.
                if (SelectedLocation.Contains(-1))
                {
                    _tableItemsQuery.AddWhere("ITOP.iLocationID", Comparison.Equals, null, 1)
                        .AddClause(LogicOperator.Or, Comparison.InExpression, new CodeEngine.SqlLiteral(GetIntToParam(SelectedLocation)));
                }
                else
                {
                    _tableItemsQuery.AddWhere("ITOP.iLocationID", Comparison.InExpression, new CodeEngine.SqlLiteral(GetIntToParam(SelectedLocation)), 1);
                }
            }
            if (ItemSelected != null)
            {
                _tableItemsQuery.AddWhere("IT.iItemCode ", Comparison.InExpression, new CodeEngine.SqlLiteral(GetIntToParam(ItemSelected)), 1);
            }
            if (ItemGroupSelected != null)
            {
                _tableItemsQuery.AddWhere("IT.iPGroupCode", Comparison.InExpression, new CodeEngine.SqlLiteral(GetIntToParam(ItemGroupSelected)), 1);
            }
            if (ItemCategorySelected != null)
            {
                _tableItemsQuery.AddWhere("IT.iSGroupCode", Comparison.InExpression, new CodeEngine.SqlLiteral(GetIntToParam(ItemCategorySelected)), 1);
            }
            if (ItemBatchSelected != null)
            {
                // Batches are filtered by name, so this selection holds strings and goes through
                // GetStringToParam.
                _tableItemsQuery.AddWhere("IB.vBatchName", Comparison.InExpression, new CodeEngine.SqlLiteral(GetStringToParam(ItemBatchSelected)), 1);
            }

            // Added unconditionally, so only ProductBatchOpen transactions are ever counted.
            _tableItemsQuery.AddWhere("ITOP.vDocType", Comparison.Equals, "ProductBatchOpen", 1);
        }

        public IEnumerable<ItemBatchOpeningDTO> GetTransactionBillData(WELMERIO.Shared.SQLClient.DBH dbh)
        {
            // Initialize must run first because it replaces _tableItemsQuery; the filters are then
            // attached to the new builder before BuildQuery.
            Initialize();
            AddWhereClasues();
            var finalqueryBuilder = _tableItemsQuery.BuildQuery();
            return GetInitializedObject<ItemBatchOpeningDTO>(dbh, finalqueryBuilder);
        }

        #endregion
    }
}
