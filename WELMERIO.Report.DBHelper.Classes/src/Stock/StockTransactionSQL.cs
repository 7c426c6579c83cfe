/*
 * Builds a stock query that reads VW_StockTranLocation, left-joins Items on the item code, and
 * groups item details, with optional location and cost price columns. Column lists are written one
 * per line in a StringBuilder and split into arrays for the shared _tableQuery, which initialize
 * recreates. The GROUP BY repeats the non-aggregated select columns, and the overloads taking
 * fields add the caller's extra columns to both lists.
 */
using System;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using System.Linq;
using System.Text;
using WELMERIO.Report.DBHelper.Classes;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    class StockTransactionSQL : GenericTable
    {
        protected Boolean _withLocationGroup;
        protected Boolean _withCostPrice;
        public bool IncludeProduction { get; internal set; }

        public StockTransactionSQL(Boolean withLocationgroup, Boolean withCostPrice)
			: base()
		{
            _withCostPrice = withCostPrice;
            _withLocationGroup = withLocationgroup;
        }

        /// <summary>
        /// Location grouping is on and cost price off, so location name and ID appear in both the
        /// select list and the GROUP BY.
        /// </summary>
        public StockTransactionSQL()
            : base()
        {
            _withCostPrice = false;
            _withLocationGroup = true;
        }

        protected override void initialize(AdditinalFields fields)
        {

            StringBuilder t = new StringBuilder();
            // A new builder is created on each call, so a repeated call starts from an empty
            // column list and does not add to the previous query.
            _tableQuery = null;
            _tableQuery = new SelectQueryBuilder();

            // Added for StockReport & StockValueReport without Location & with LocationWise -Start
            if (_withLocationGroup) 
            {
                // ISNULL turns a NULL location into an empty name and ID -1, and AddWhereClasues
                // relies on that -1.
                t.AppendLine("	 ISNULL(vLocationName,N'') AS vLocationName");
                t.AppendLine("	 ISNULL(iLocationID,-1) AS iLocationID ");
            }
            // Added for StockReport & StockValueReport without Location & with LocationWise -End

            t.AppendLine("    IT.iItemCode ");
            t.AppendLine("	 IT.vItemFullName ");
            t.AppendLine("	 vPGroupName ");
            t.AppendLine("	 vSGroupName ");
            t.AppendLine("	 vPUnitName	 ");
            t.AppendLine("	 vSUnitName	 ");
            t.AppendLine("	 IT.dItemRate ");
            t.AppendLine("	 IT.dItemMRP ");
            t.AppendLine("	 IT.dOpeningRate ");
            t.AppendLine("	 IT.dPurchaseRate	");

            // Added for BarCode -Start
            t.AppendLine("	 IT.vBarcode	");
            // Added for BarCode -End

            if (_withCostPrice)
                t.AppendLine("	 IT.dCostRatePU");



            //Additional fields 
            if (fields != null)
            {
                // Each returned string becomes one select line. Because the split below cuts only
                // at line breaks, a string containing commas stays a single column expression.
                String[] retObj = fields();
                if (retObj.Count() > 0)
                {
                    foreach (String item in retObj)
                        t.AppendLine(item);
                }
            }


            // RemoveEmptyEntries drops the blanks left between CR and LF, and the leading tabs
            // stay in each entry.
            string[] tableColumns = t.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            _tableQuery.SelectColumns(tableColumns);

        }

        protected override void AddJoinClasues()
        {
            _tableQuery.SelectFromTable("VW_StockTranLocation AS VST ");
            _tableQuery.AddJoin(JoinType.LeftOuterJoin, "Items", "IT", "iItemCode", Comparison.Equals, "VST", "iItemCode");
        }

        protected override void AddWhereClasues()
        {
            if (SelectedLocation != null)
            {
                // -1 is the placeholder for a NULL location, so selecting it adds an OR that also
                // matches rows whose iLocationID is null.
                if (SelectedLocation.Contains(-1))
                    _tableQuery.AddWhere("iLocationID", Comparison.Equals, null, 1).AddClause(LogicOperator.Or, Comparison.In, new SqlLiteral(GetIntToParam(SelectedLocation)));
                else
                    _tableQuery.AddWhere("iLocationID", Comparison.In, new SqlLiteral(GetIntToParam(SelectedLocation)), 1);
            }

            if (ItemSelected != null)
                _tableQuery.AddWhere("IT.iItemCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemSelected)), 1);

            if (ItemGroupSelected != null)
                _tableQuery.AddWhere("IT.iPGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemGroupSelected)), 1);

            if (ItemCategorySelected != null)
                _tableQuery.AddWhere("IT.iSGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(ItemCategorySelected)), 1);

        }

        protected override void AddGroupClasues()
        {

            //groupby colmns from table 
            StringBuilder t = new StringBuilder();
            // These lines hold comma-separated names, so the split below also cuts at commas. For
            // example, "IT.iItemCode,IT.vItemFullName" gives two GROUP BY columns.
            t.AppendLine("IT.iItemCode,IT.vItemFullName");
            t.AppendLine("vPGroupName,vSUnitName,vSGroupName");
            // Added for StockReport & StockValueReport without Location & with LocationWise -Start
            if (_withLocationGroup) 
            {
                // This groups on the raw location columns while initialize selects them inside
                // ISNULL, so keep both lists in step when either changes.
                t.AppendLine("vLocationName,iLocationID");
            }
            // Added for StockReport & StockValueReport without Location & with LocationWise -End
            t.AppendLine("vPUnitName,IT.dItemRate");
            t.AppendLine("IT.dItemMRP,IT.dOpeningRate");
            t.AppendLine("IT.dPurchaseRate");
            t.AppendLine("IT.vBarcode");
            if (_withCostPrice)
                t.AppendLine("	 IT.dCostRatePU");

            string[] tableColumns = t.ToString().Split(new char[] { '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);

            _tableQuery.GroupBy(tableColumns);
        }
        protected override void AddGroupClasues(AdditinalFields fields)
        {
            if (fields != null)
            {

                StringBuilder t = new StringBuilder();
                // This takes the same delegate as initialize, so the extra select columns also
                // reach the GROUP BY. Here commas split one string into several columns.
                String[] retObj = fields();
                if (retObj.Count() > 0)
                {
                    foreach (String item in retObj)
                        t.AppendLine(item);
                }

                string[] tableColumns = t.ToString().Split(new char[] { '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);

                _tableQuery.GroupBy(tableColumns);
            }
        }

        protected override void AddHavingClasues()
        {
            base.AddHavingClasues();
        }

    }

}
