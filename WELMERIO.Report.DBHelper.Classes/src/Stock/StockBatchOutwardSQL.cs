/*
 * Builds the outward-movement part of a batch stock query. Only rows with a negative primary-unit
 * quantity are kept, and their sums go into the outward columns, while opening and inward are
 * zero. In summary mode the sums are wrapped in ABS, so a total of -7 is reported as 7. In detail
 * mode each row also carries its document id, reference, date truncated to the day and document
 * type, and its quantity is shown as the document outward quantity.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    internal class StockBatchOutwardSQL : StockWithBatchTransactionSQL
    {
        public StockBatchOutwardSQL(bool withLocationgroup, bool withCostPrice, bool withDetails)
            : base(withLocationgroup, withCostPrice, withDetails)
        { }

        protected override void Initialize()
        {
            // One of the two column lists is chosen by _withDetails and passed to initialize.
            if (!_withDetails)

                initialize(() => new[]
                {
                    "0 AS dOpeningQty",
                    "0 AS dInwardQty",
                    "ABS(SUM(dTotalQtyPU)) AS dOutwardQty",

                     "0  AS dOpeningThirdQty",
                     "0 AS dThirdInwardQty " ,
                     " ABS(SUM(dThirdQty)) AS dThirdOutwardQty"

            });

            if (_withDetails)
            {
                StringBuilder str = new StringBuilder();
                str.Length = 0;
                List<string> strlist = new List<string>();

                strlist.Add("   0  AS dOpeningQty");
                strlist.Add("   0 AS dInwardQty ");
                // This sum is taken without ABS.
                strlist.Add("   SUM(dTotalQtyPU)  AS dOutwardQty");
                strlist.Add("   0  AS dOpeningThirdQty");
                strlist.Add("   0 AS dThirdInwardQty ");
                strlist.Add("   SUM(dThirdQty) AS dThirdOutwardQty ");

                strlist.Add("   iShowDocID");
                strlist.Add("   iDocIDRef");
                strlist.Add("   DATEADD(D, 0, DATEDIFF(D, 0, dteTranDate))  AS dteTranDate");
                strlist.Add("\tvDocType                  ");
                strlist.Add("   0 AS dDocInwardQty ");
                // The row's own quantity fills the document outward column, and the document
                // inward column is zero.
                strlist.Add("   dTotalQtyPU AS dDocOutwardQty ");
                initialize(() => strlist.ToArray());
            }
        }

        /// <summary>
        /// Builds the transaction date window, adds the negative-quantity filter, then appends the
        /// base filters.
        /// </summary>
        protected override void AddWhereClasues()
        {
            if (From.HasValue)
            {
                // From and Upto bound the range; with only From set, only From is applied.
                _tableQuery.AddWhere("dteTranDate", Comparison.Greaterdatediv, From.Value.ToString("MM/dd/yyyy"));
                // Upto closes the window above when it is set together with From.
                if (Upto.HasValue)
                {
                    _tableQuery.AddWhere("dteTranDate", Comparison.Lessdatediv, Upto.Value.ToString("MM/dd/yyyy"));
                }
            }
            else if (!From.HasValue)
            {
                // When only Upto is set, the upper bound is extended with a not-equals-null
                // comparison joined by And. When neither date is set, no date filter is added.
                if (Upto.HasValue)
                {
                    _tableQuery.AddWhere("dteTranDate", Comparison.Lessdatediv, Upto.Value.ToString("MM/dd/yyyy")).AddClause(LogicOperator.And, Comparison.NotEquals, null);
                }
            }

            // This filter is added whatever the dates are. It selects outward movements, so a
            // quantity of -3 passes and a quantity of 0 or 5 does not.
            _tableQuery.AddWhere("dTotalQtyPU", Comparison.LessThan, 0);


            base.AddWhereClasues();
        }
    }
}
