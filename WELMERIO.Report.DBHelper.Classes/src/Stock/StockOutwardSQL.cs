/*
 * Builds the outward-movement part of the non-batch stock query. It keeps rows with a negative
 * dQtyPU and reports ABS of their sum as dOutwardQty, so -4 and -6 give 10. The date window starts
 * after From and ends at Upto. When only Upto is set, the upper bound is joined with a
 * not-equals-null comparison.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using System;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    internal class StockOutwardSQL : StockTransactionSQL
    {
        #region Constructors

        public StockOutwardSQL(bool withLocationgroup, bool withCostPrice)
            : base(withLocationgroup, withCostPrice)
        { }

        #endregion

        protected override void Initialize()
        {
            initialize(() => new[]
            {
                "0 AS dOpeningQty",
                "0 AS dInwardQty",
                "ABS(SUM(dQtyPU)) AS dOutwardQty"
            });
        }

        protected override void AddWhereClasues()
        {
            if (From.HasValue)
            {
                // The lower bound uses a plain Greater comparison, while the upper bound uses
                // Lessdatediv.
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
                    _tableQuery.AddWhere("dteTranDate", Comparison.Lessdatediv, Upto.Value.ToString("MM/dd/yyyy")).AddClause(LogicOperator.And, Comparison.NotEquals, null);
                }
            }

            // Added for every date case, so only outward movements are summed.
            _tableQuery.AddWhere("dQtyPU", Comparison.LessThan, 0);


            base.AddWhereClasues();
        }
    }
}
