/*
 * Builds and runs the SQL for item opening stock, summing ItemOpening quantities per item, and per
 * location when withLocGroup is set, and valuing them at the item's opening rate. Initialize
 * recreates the shared _tableItemsQuery with columns, joins and grouping. AddWhereClasues applies
 * the location, item, group and category selections, and AddHavingClasues can drop groups whose
 * total quantity is not positive. GetTransactionBillData runs these steps in order, builds the
 * query and maps the rows to ItemOpeningDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.ReportingBase;

namespace WELMERIO.Report.DBHelper.Classes.ItemOpening
{
    class ItemOpeningSQL : GenericTable
    {
        #region Variable

        private bool _withLocGroup;

        #endregion

        #region Constructors

        public ItemOpeningSQL(bool withLocGroup)
        {
            _withLocGroup = withLocGroup;
            // Starts false, so the HAVING filter stays off unless a caller sets the property after
            // construction and before GetTransactionBillData.
            SuppressNegativeStockTransaction = false;
        }

        #endregion

        #region Methods

        protected override void Initialize()
        {
            var selectColumns = new StringBuilder();
            _tableItemsQuery = null;
            _tableItemsQuery = new CodeEngine.SelectQueryBuilder();

            // The item code comes from the opening row itself and Items is left-joined for name
            // and rate, so an opening row whose item is absent from Items still appears, with null
            // name and rate.
            selectColumns.AppendLine(" ITOP.iItemCode ");
            selectColumns.AppendLine("	IT.vItemFullName ");
            if (_withLocGroup)
            {
                selectColumns.AppendLine("	ISNULL(ITOP.iLocationID,-1) AS iLocationID");
                selectColumns.AppendLine("	ISNULL(LO.vLocationName,'') AS  vLocationName");
            }
            else
            {
                selectColumns.AppendLine("	-1 AS iLocationID");
                selectColumns.AppendLine("	'' AS  vLocationName");
            }
            selectColumns.AppendLine("	SUM(ITOP.dQtyPU) AS dQtyPU  ");
            selectColumns.AppendLine("	IT.dOpeningRate AS dOpeningRate ");
            // For an opening rate of 8 and quantities 3 and -1 in one group, the value is 24 - 8 =
            // 16.
            selectColumns.AppendLine("	SUM((IT.dOpeningRate * ITOP.dQtyPU )) AS dOpeningValue ");



            _tableItemsQuery.SelectColumns(selectColumns.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            _tableItemsQuery.SelectFromTable("ItemOpening AS ITOP ");
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "Items", "IT", "iItemCode", Comparison.Equals, "ITOP", "iItemCode");
            _tableItemsQuery.AddJoin(JoinType.LeftOuterJoin, "Location", "LO", "iLocationID", Comparison.Equals, "ITOP", "iLocationID");
            // Every non-aggregated select column must appear in this GROUP BY list; location
            // columns are added only when they are selected from data.
            selectColumns.Length = 0;
            selectColumns.AppendLine("ITOP.iItemCode");
            selectColumns.AppendLine("IT.vItemFullName");
            selectColumns.AppendLine("IT.dOpeningRate");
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
                // A -1 in the selection stands for no location: rows with a null location are
                // matched alongside the IN list.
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

        }

        protected override void AddHavingClasues()
        {
            // With quantities 5 and -5 the group sums to 0 and is dropped, as is any negative
            // total; only groups summing to more than 0 stay.
            if (SuppressNegativeStockTransaction)
            {
                _tableItemsQuery.AddHaving(" SUM(ITOP.dQtyPU) ", Comparison.Greater, 0, 1);
            }
        }

        public IEnumerable<ItemOpeningDTO> GetTransactionBillData(WELMERIO.Shared.SQLClient.DBH dbh)
        {
            // Initialize must come first because it replaces the builder; WHERE, GROUP and HAVING
            // clauses are then added to that new builder before BuildQuery.
            Initialize();
            AddWhereClasues();
            AddGroupClasues();
            AddHavingClasues();
            var finalqueryBuilder = _tableItemsQuery.BuildQuery();
            return GetInitializedObject<ItemOpeningDTO>(dbh, finalqueryBuilder);
        }

        #endregion
    }
}
