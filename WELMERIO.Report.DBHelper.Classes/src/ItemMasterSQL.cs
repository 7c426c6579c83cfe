/*
 * Builds a SELECT over the Items table, joined to primary and secondary units and groups, for item
 * master data. Two constructor flags shape the query: one adds a market-price column and the other
 * restricts rows to positive balances. The overridden steps fill the shared _tableQuery with
 * columns, joins and a filter. GetTableData then turns that builder into a query string and loads
 * typed rows through the base class.
 */
using WELMERIO.Report.CodeEngine;
using Enums = WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Shared.SQLClient;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace WELMERIO.Report.DBHelper.Classes
{
    class ItemMasterSQL : GenericTable
    {
        /// <summary>
        /// When true, the where step keeps only items with a balance above zero.
        /// </summary>
        private bool politiveBalanceOnly;
        /// <summary>
        /// Controls whether dMarketPrice is added to the selected columns.
        /// </summary>
        private bool _marketPriceAvailable = false;
        public ItemMasterSQL(bool positivelyStockOnly, bool marketPriceAvailable)
        {
            this.politiveBalanceOnly = positivelyStockOnly;
            _marketPriceAvailable = marketPriceAvailable;
        }
        protected override void Initialize()
        {
             _tableQuery = null;
            _tableQuery = new SelectQueryBuilder();
            var columnsString = new StringBuilder();
            columnsString.AppendLine("       iItemCode ");
            columnsString.AppendLine("       iItemUserGivenCode ");
            columnsString.AppendLine("       vItemShortName ");
            columnsString.AppendLine("       vItemFullName ");
            columnsString.AppendLine("       vItemDescription ");
            columnsString.AppendLine("       vItemSize ");
            columnsString.AppendLine("       iPUnitCode ");
            columnsString.AppendLine("       PU.vUnitName AS vPUnitName ");
            columnsString.AppendLine("       SU.vUnitName AS vSUnitName ");
            columnsString.AppendLine("       dItemRate ");
            columnsString.AppendLine("       dItemMRP ");
            columnsString.AppendLine("       IT.iPGroupCode ");
            columnsString.AppendLine("       IT.iSGroupCode ");
            columnsString.AppendLine("       vPGroupName ");   
            columnsString.AppendLine("       vSGroupName ");
            columnsString.AppendLine("       iSUnitCode ");
            columnsString.AppendLine("       dUnitConvFactor ");
            columnsString.AppendLine("       bolStockable ");
            columnsString.AppendLine("       dMaxQty ");
            columnsString.AppendLine("       dReorderLevel ");
            columnsString.AppendLine("       dMinQty ");
            columnsString.AppendLine("       bolFormulaEnabled ");
            columnsString.AppendLine("       dFormulaQty ");
            columnsString.AppendLine("       iFormulaType ");
            columnsString.AppendLine("       dOpeningQty ");
            columnsString.AppendLine("       dBalanceQty ");
            columnsString.AppendLine("       dOpeningRate ");
            columnsString.AppendLine("       vBarcode ");
            columnsString.AppendLine("       iTempleteID ");
            columnsString.AppendLine("       vNote ");
            columnsString.AppendLine("       bolBatchEnabled ");
            columnsString.AppendLine("       dDefaultSaleTranQty ");
            columnsString.AppendLine("       bolPurDefaultUnitPrimary ");
            columnsString.AppendLine("       bolSaleDefaultUnitPrimary ");
            columnsString.AppendLine("       dPurchaseRate ");
            columnsString.AppendLine("       dDefaultPurchaseTranQty ");
            columnsString.AppendLine("       vTag ");
            if(_marketPriceAvailable)
            {
                columnsString.AppendLine("       dMarketPrice ");
            }
            // Each AppendLine becomes one entry once CR/LF are split out and empty pieces dropped,
            // so the list has 37 columns, or 38 with dMarketPrice; entries keep their padding
            // spaces.
            string[] selectStringArr = columnsString.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _tableQuery.SelectColumns(selectStringArr);
        }

        protected override void AddJoinClasues()
        {
            _tableQuery.SelectFromTable("Items AS IT");
            // Units is joined twice, under the aliases PU and SU, so the two vUnitName columns are
            // told apart by the aliases given in the column list.
            _tableQuery.AddJoin(Enums.JoinType.AnyJoin, "Units", "PU", "iUnitCode", Enums.Comparison.Equal, "IT", "iPUnitCode"); 
            _tableQuery.AddJoin(Enums.JoinType.AnyJoin, "Units", "SU", "iUnitCode", Enums.Comparison.Equal, "IT", "iSUnitCode");
            // PGroup and SGroup repeat the item's group code columns, which is why the column list
            // qualifies iPGroupCode and iSGroupCode with IT.
            _tableQuery.AddJoin(Enums.JoinType.AnyJoin, "PGroup", "PG", "iPGroupCode", Enums.Comparison.Equal, "IT", "iPGroupCode");
            _tableQuery.AddJoin(Enums.JoinType.AnyJoin, "SGroup", "SG", "iSGroupCode", Enums.Comparison.Equal, "IT", "iSGroupCode");
        }

        protected override void AddWhereClasues()
        {
            if(this.politiveBalanceOnly)
            {
                // The comparison is strict, so an item with a balance of exactly 0 is left out
                // along with negative ones.
                _tableQuery.AddWhere("dBalanceQty", Enums.Comparison.GreaterThan, 0);
            }
        }

        /// <summary>
        /// ItemsDTO is the method's own type parameter, so the row type is picked by the caller
        /// rather than fixed here.
        /// </summary>
        public override IEnumerable<ItemsDTO> GetTableData<ItemsDTO>(DBH dbh)
        {
            // Builds the query text from the current _tableQuery state.
            string query = CreateQueryString();
            return GetInitializedObject<ItemsDTO>(dbh, query);
        }
    }
}
