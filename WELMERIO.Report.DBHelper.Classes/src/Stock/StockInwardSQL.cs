/*
 * Builds the inward leg of the stock query. Initialize supplies the column list, with only the
 * inward column summed. AddWhereClasues adds the date and positive-quantity filters, then passes
 * on to the base class filters.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using System;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    /// <summary>
    /// Inward-quantity query: sums positive movements inside the range into dInwardQty.
    /// </summary>
    internal class StockInwardSQL : StockTransactionSQL
    {

        #region Constructors

        public StockInwardSQL(bool withLocationgroup, bool withCostPrice)
            : base(withLocationgroup, withCostPrice)
        { }

        #endregion

        /// <summary>
        /// The two zero columns keep the same column names and order as the opening and outward
        /// queries.
        /// </summary>
        protected override void Initialize()
        {
            initialize(() => new[]
            {
                "0 AS dOpeningQty",
                "SUM(dQtyPU)  AS dInwardQty",
                "0 AS dOutwardQty"
            });
        }

        protected override void AddWhereClasues()
        {
            if (From.HasValue)
            {
                // The range excludes the From day itself, which belongs to opening, and
                // includes Upto.
                _tableQuery.AddWhere("dteTranDate", Comparison.Greater, From.Value.ToString("MM/dd/yyyy"));
                if (Upto.HasValue)
                {
                    _tableQuery.AddWhere("dteTranDate", Comparison.Lessdatediv, Upto.Value.ToString("MM/dd/yyyy"));
                }
            }
            else if (!From.HasValue)
            {
                if (Upto.HasValue)
                {
                    // Without From, the not-null clause leaves undated rows out of inward, because
                    // the opening query counts those rows when only Upto is set.
                    _tableQuery.AddWhere("dteTranDate", Comparison.Lessdatediv, Upto.Value.ToString("MM/dd/yyyy")).AddClause(LogicOperator.And, Comparison.NotEquals, null);
                }
            }

            // Only positive quantities count as inward.
            _tableQuery.AddWhere("dQtyPU", Comparison.Greater, 0);


            // The base class filters are added after this class's own date and quantity
            // conditions.
            base.AddWhereClasues();
        }
    }
}
