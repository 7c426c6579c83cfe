/*
 * Produces stock status rows for a report by running two SQL queries and joining their results in
 * memory. initialize builds one query that sums primary and secondary unit quantities per item
 * from the stock transaction view, and another that reads level, barcode and price fields from
 * stockable items; both are narrowed by the selected group and category codes. compute rebuilds
 * both queries from the current property values, adds the upper date bound, loads rows through
 * GetInitializedObject, joins them on iItemCode, and keeps the rows whose balance passes the level
 * that MarkedBalance picks from the Use flags. The properties must be set before compute, because
 * the queries read them only when they are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.Dapper;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister
{
    public class StockStatusReportBase : FastQueryBase
    {
        /// <summary>
        /// Aggregates transaction quantities per item; each call to initialize replaces this
        /// builder with a new one.
        /// </summary>
        protected SelectQueryBuilder _query;
        /// <summary>
        /// Reads per-item levels and price data; like _query, it is replaced on each call to
        /// initialize.
        /// </summary>
        protected SelectQueryBuilder _subquery;

        public DateTime? From { get; set; }

        public DateTime? Upto { get; set; }

        public Boolean? UseReorderLevel { get; set; }

        public Boolean? UseMinLevel { get; set; }

        public Boolean? UseMaxLevel { get; set; }

        public Boolean? UseNegtiveBalanceLevel { get; set; }

        /// <summary>
        /// Null means no group filter; a non-null array adds an IN condition on iPGroupCode to both
        /// queries when they are built.
        /// </summary>
        public Int32[] SelectedProductGroup { get; set; }
        public Int32[] SelectedProductCategory { get; set; }

        public SelectQueryBuilder MainQuery
        {
            get
            {
                return _query;
            }
        }

        public SelectQueryBuilder SubQuery
        {
            get
            {
                return _subquery;
            }
        }

        /// <summary>
        /// Object initializers and property setters run after this constructor, so the builders
        /// made here never carry the group, category or negative-balance filters, and compute
        /// rebuilds them.
        /// </summary>
        public StockStatusReportBase()
        {
            this.initialize();
        }

        /// <summary>
        /// Adds an upper bound on dteTrandate only when Upto is set, sending it as year/month/day
        /// text. It must run after initialize, which replaces _query.
        /// </summary>
        protected void AddDateCondition()
        {
            if (this.Upto.HasValue)
                this._query.AddWhere("dteTrandate", Comparison.LessThanEqualsTo, this.Upto.Value.ToString("yyyy/MM/dd"), 1);
        }
        
        private void initialize()
        {
            _query = new SelectQueryBuilder();
            _subquery = new SelectQueryBuilder();
            var arrSelect = new StringBuilder();
            arrSelect.AppendLine(" VW_TRAN.iItemCode ");
            arrSelect.AppendLine("	VW_TRAN.vItemFullName ");
            arrSelect.AppendLine("	VW_TRAN.vPGroupName ");
            arrSelect.AppendLine("	VW_TRAN.vSGroupName ");
            arrSelect.AppendLine("	SUM(VW_TRAN.dQtyPU) AS dQtyPU ");
            arrSelect.AppendLine("	SUM(VW_TRAN.dQtySU) AS dQtySU ");
            arrSelect.AppendLine("	VW_TRAN.vPUnitName ");
            arrSelect.AppendLine("	VW_TRAN.vSUnitName ");
            // Splitting on CR and LF with empty entries removed gives one column expression per
            // appended line, with its leading spaces or tab kept.
            var strarray = arrSelect.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _query.SelectColumns(strarray);
            _query.SelectFromTable("VW_StockTranLocation AS VW_TRAN");
            // Inter-stock transfer documents are left out of the summed quantities.
            _query.AddWhere("VdocType", Comparison.NotEquals, "InterStockTransfer", 1);

            if (SelectedProductGroup != null)
            {
                _query.AddWhere("iPGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(SelectedProductGroup)), 1);
            }

            if (SelectedProductCategory != null)
            {
                _query.AddWhere("iSGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(SelectedProductCategory)), 1);
            }


            // Groups by all six non-aggregated selected columns, so each item yields one summed
            // row.
            _query.GroupBy(new string[] { "iItemCode", "vItemFullName", "vPGroupName", "vSGroupName","vPUnitName", "vSUnitName" });
            if (UseNegtiveBalanceLevel == true)
            {
                // Keeps only items whose summed primary quantity is below zero: a total of -3
                // stays and a total of 0 drops.
                _query.AddHaving("SUM(VW_TRAN.dQtyPU)", Comparison.LessThan, 0, 1);
            }

            // Clears the builder so that the item query's column list starts empty.
            arrSelect.Length = 0;
            arrSelect.AppendLine("iItemCode");
            arrSelect.AppendLine("dOpeningQty");
            arrSelect.AppendLine("dBalanceQty");
            arrSelect.AppendLine("dMaxQty");
            arrSelect.AppendLine("dMinQty");
            arrSelect.AppendLine("dReorderLevel");
            arrSelect.AppendLine("vBarcode");
            arrSelect.AppendLine("dItemMRP");
            strarray = arrSelect.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            _subquery.SelectColumns(strarray);
            _subquery.SelectFromTable("Items");

            // Only stockable items are returned, so an item that has transactions but is not in
            // this result drops out of the inner join in compute.
            _subquery.AddWhere("bolStockable", Comparison.Equals, 1, 1);

            if (SelectedProductGroup != null)
            {
                _subquery.AddWhere("iPGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(SelectedProductGroup)), 1);
            }

            if (SelectedProductCategory != null)
            {
                _subquery.AddWhere("iSGroupCode", Comparison.In, new SqlLiteral(GetIntToParam(SelectedProductCategory)), 1);
            }
        }
        

        public IEnumerable<CrystalStockStatus> compute(DBH dbh)
        {
            // Rebuilding here applies the property values set after construction. Any condition
            // added earlier through MainQuery or SubQuery is discarded.
            this.initialize();
            this.AddDateCondition();
            var strMtrQuery = this.MainQuery.BuildQuery();
            var balances = this.GetInitializedObject<StockStatusDTO>(dbh, strMtrQuery);
            strMtrQuery = this.SubQuery.BuildQuery();
            var items = this.GetInitializedObject<ItemsDTO>(dbh, strMtrQuery);

            IEnumerable<CrystalStockStatus> stocks = null;

            if (UseNegtiveBalanceLevel == true)
            {
                // Negative-balance mode joins without a further filter, because the HAVING clause
                // already limited balances to below zero. A later branch replaces this result when
                // reorder, min or max is also set.
                stocks = balances.Join(items,
                    it => it.iItemCode,
                    outt => outt.iItemCode,
                    (it, st) => new CrystalStockStatus()
                    {
                        Product = it.vItemFullName,
                        PUnitName = it.vPUnitName,
                        SUnitName = it.vSUnitName,
                        PGroupName = it.vPGroupName,
                        SGroupName = it.vSGroupName,
                        Mrp = st.dItemMRP,
                        Barcode = st.vBarcode,
                        Size = st.vItemSize,
                        BalancePU = it.dQtyPU,
                        BalanceSU = it.dQtySU,
                        MarkedbalancePU = MarkedBalance(st.dMinQty, st.dMaxQty, st.dReorderLevel),
                        MarkedbalanceSU = MarkedBalance(st.dMinQty, st.dMaxQty, st.dReorderLevel)

                    });
            }

            // Keeps items at or below their marked level: with a reorder level of 10, a balance of
            // 7 stays and 12 drops. Both marked fields get the same item level, and only BalancePU
            // is compared with it.
            if (UseReorderLevel == true || UseMinLevel == true)
            {
                stocks = balances.Join(items,
                   it => it.iItemCode,
                   outt => outt.iItemCode,
                   (it, st) => new CrystalStockStatus()
                   {
                       Product = it.vItemFullName,
                       PUnitName = it.vPUnitName,
                       SUnitName = it.vSUnitName,
                       PGroupName = it.vPGroupName,
                       SGroupName = it.vSGroupName,
                       Mrp = st.dItemMRP,
                       Barcode = st.vBarcode,
                       Size = st.vItemSize,
                       BalancePU = it.dQtyPU,
                       BalanceSU = it.dQtySU,
                       MarkedbalancePU = MarkedBalance(st.dMinQty, st.dMaxQty, st.dReorderLevel),
                       MarkedbalanceSU = MarkedBalance(st.dMinQty, st.dMaxQty, st.dReorderLevel)

                   })
                .Where(it => it.BalancePU <= it.MarkedbalancePU);
            }

            else if (UseMaxLevel == true)
            {
                // Keeps balances at or above the max quantity: with a max of 50, balances of 50
                // and 60 stay and 40 drops.
                stocks = balances.Join(items,
                  it => it.iItemCode,
                  outt => outt.iItemCode,
                      (it, st) => new CrystalStockStatus()
                      {
                          Product = it.vItemFullName,
                          PUnitName = it.vPUnitName,
                          SUnitName = it.vSUnitName,
                          PGroupName = it.vPGroupName,
                          SGroupName = it.vSGroupName,
                          Mrp = st.dItemMRP,
                          Barcode = st.vBarcode,
                          Size = st.vItemSize,
                          BalancePU = it.dQtyPU,
                          BalanceSU = it.dQtySU,
                          MarkedbalancePU = MarkedBalance(st.dMinQty, st.dMaxQty, st.dReorderLevel),
                          MarkedbalanceSU = MarkedBalance(st.dMinQty, st.dMaxQty, st.dReorderLevel)

                      })
               .Where(it => it.BalancePU >= it.MarkedbalancePU);

            }

            // When no flag is true, stocks stays null. Both that case and an empty join return one
            // default row, so callers always receive at least one element.
            if (stocks == null || stocks.Count() < 1)
            {
                return new List<CrystalStockStatus>
                {
                     new CrystalStockStatus() { }
                };
            }

            return stocks;

        }

        /// <summary>
        /// Chooses the level that an item's balance is compared with, reading the flags on this
        /// instance rather than taking them as arguments.
        /// </summary>
        protected double MarkedBalance(double minQty, double maxQty, double reorderLvl)
        {
            // Tests whether a flag is true, so a flag set to false does not pick its level.
            // Precedence is reorder, then min, then max, then negative balance, which compares
            // against zero.
            if (UseReorderLevel == true)
                return reorderLvl;

            else if (UseMinLevel == true)
                return minQty;

            else if (UseMaxLevel == true)
                return maxQty;

            else if (UseNegtiveBalanceLevel == true)
                return 0;

            return 0;
        }
    }
}
