/*
 * Builds the opening-balance part of the non-batch stock query. It sums dQtyPU into dOpeningQty
 * and sets inward and outward to zero. With From set, it keeps rows dated before From, with an
 * extra comparison to null joined by Or. With only Upto set, only rows whose date compares equal
 * to null count as opening. When ExcludeNegativeOpening is set, a HAVING clause drops groups whose
 * total is not above zero.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using System;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    internal class StockOpeningSQL : StockTransactionSQL
    {
        #region Properties

        /// <summary>
        /// Starts as false and can be set only inside this assembly.
        /// </summary>
        public bool ExcludeNegativeOpening { get; internal set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Set only by the three-argument constructor. With the two-argument constructor it stays
        /// false.
        /// </summary>
        bool _excludeZeroOpeningBalance;
        public StockOpeningSQL(bool withLocationgroup, bool withCostPrice, bool excludeZeroOpeningBalance)
            : base(withLocationgroup, withCostPrice)
        {
            _excludeZeroOpeningBalance = excludeZeroOpeningBalance;
        }

        public StockOpeningSQL(bool withLocationgroup, bool withCostPrice)
            : base(withLocationgroup, withCostPrice)
        {

        }
        #endregion

        protected override void Initialize()
        {
            initialize(() => new[]
            {
                "SUM(dQtyPU) AS dOpeningQty",
                "0 AS dInwardQty",
                "0 AS dOutwardQty"
            });
        }

        protected override void AddWhereClasues()
        {
            if (From.HasValue)
            {
                WhereClause pw = _tableQuery.AddWhere("dteTranDate", Comparison.Lessdatediv, From.Value.ToString("MM/dd/yyyy"));
                pw.AddClause(LogicOperator.Or, Comparison.Equals, null);
            }
            else if (!From.HasValue)
            {
                if (Upto.HasValue)
                {
                    // Without From, no dated row is taken as opening stock.
                    _tableQuery.AddWhere("dteTranDate", Comparison.Equals, null);
                }
            }

            base.AddWhereClasues();
        }

        protected override void AddHavingClasues()
        {
            if (ExcludeNegativeOpening)
            {
                // The comparison is strictly greater than zero, so a total of 0 is dropped as well
                // as a total of -2.
                _tableQuery.AddHaving("SUM(dQtyPU)", Comparison.Greater, 0);
            }
        }
    }
}
