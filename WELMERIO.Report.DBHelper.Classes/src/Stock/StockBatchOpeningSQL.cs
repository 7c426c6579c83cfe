/*
 * Builds the opening-balance part of a batch stock query. The summed primary-unit and third
 * quantities go into the opening columns, and inward and outward are zero. The where clauses limit
 * rows to batch opening documents. Initialize picks a summary or a detail column list from
 * _withDetails. AddWhereClasues adds its own filters first and then calls the base method, so the
 * base filters come after them.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    internal class StockBatchOpeningSQL : StockWithBatchTransactionSQL
    {
        #region Constructors

        public StockBatchOpeningSQL(bool withLocationgroup, bool withCostPrice, bool withDetails)
            : base(withLocationgroup, withCostPrice, withDetails)
        { }

        #endregion

        protected override void Initialize()
        {
            // The two conditions on _withDetails exclude each other, so exactly one column list is
            // passed to initialize.
            if (!_withDetails)

                initialize(() => new[]
            {
                    "SUM(dTotalQtyPU)  AS dOpeningQty",
                    "0 AS dInwardQty",
                    "0 AS dOutwardQty",

                    " SUM(dThirdQty)  AS dOpeningThirdQty",
                    "0 AS dThirdInwardQty " ,
                    " 0 AS dThirdOutwardQty"

            });

            if (_withDetails)
            {
                StringBuilder str = new StringBuilder();
                str.Length = 0;
                List<string> strlist = new List<string>();

                strlist.Add("   SUM(dTotalQtyPU)  AS dOpeningQty");
                strlist.Add("   0 AS dInwardQty ");
                strlist.Add("   0 AS dOutwardQty");
                strlist.Add("   SUM(dThirdQty)  AS dOpeningThirdQty");
                strlist.Add("   0 AS dThirdInwardQty ");
                strlist.Add("   0 AS dThirdOutwardQty ");

                // The detail columns follow the six quantity columns that the summary list also
                // has.
                strlist.Add("   iShowDocID");
                strlist.Add("   iDocIDRef");
                // DATEADD(D, 0, DATEDIFF(D, 0, x)) drops the time of day, so a 10:30 transaction
                // is reported at midnight of the same day.
                strlist.Add("   DATEADD(D, 0, DATEDIFF(D, 0, dteTranDate))  AS dteTranDate");
                strlist.Add("\t  vDocType                  ");
                // In detail rows the opening stock of each document is shown as an inward
                // movement, and its outward movement is zero.
                strlist.Add("   dTotalQtyPU AS dDocInwardQty ");
                strlist.Add("   0  AS dDocOutwardQty ");
                initialize(() => strlist.ToArray());
            }
        }

        protected override void AddWhereClasues()
        {
            // With From set, the opening takes rows up to From whether or not Upto is set.
            if (From.HasValue)
            {
                // The From date is formatted month first, as MM/dd/yyyy, before it is given to the
                // comparison.
                WhereClause pw = _tableQuery.AddWhere("dteTranDate", Comparison.Lessdatediv, From.Value.ToString("MM/dd/yyyy"));
                // Adds a second comparison with null to the same clause, joined with Or.
                pw.AddClause(LogicOperator.Or, Comparison.Equals, null);
                // Only rows with document type ProductBatchOpen count as batch opening stock.
                _tableQuery.AddWhere("vDocType", Comparison.Equals, "ProductBatchOpen");
            }
            else if (!From.HasValue)
            {
                // When neither From nor Upto is set, this method adds no date or document-type
                // filter.
                if (Upto.HasValue)
                {
                    _tableQuery.AddWhere("vDocType", Comparison.Equals, "ProductBatchOpen");
                }
            }

            // The base filters are applied after the ones above.
            base.AddWhereClasues();
        }
    }
}
