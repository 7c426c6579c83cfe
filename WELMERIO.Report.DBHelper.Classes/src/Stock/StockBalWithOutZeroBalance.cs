/*
 * Builds the SQL for a stock balance report and for a batch inward source, and defines a row type
 * for batch stock results. StockBalWithOutZeroBalance combines an opening, an inward and an
 * outward subquery into one grouped query. It sums their quantity columns per item, and per
 * location when asked, and keeps only rows whose summed balance is zero or more.
 * StockBatchInwardSQL supplies the inward side for batch stock, either as totals or with one row
 * per document. Flags that shape the query are read when Initialize runs, so they must be set
 * before it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.DBHelper.Classes.Service;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    /// <summary>
    /// Result row for batch stock reports; adds a batch name, a batch date and third-quantity
    /// columns to the inherited stock status fields.
    /// </summary>
    public class CrystalBatchStockStatus : CrystalStockStatus
    {
        public string vBatchName { get; set; }
        /// <summary>
        /// Defaults to the creation time, but TextBatchDate stays empty until the setter below is
        /// used, so the two agree only after an explicit assignment.
        /// </summary>
        private DateTime _dteBatchDate = DateTime.Now;
        public DateTime dteBatchDate
        {
            get { return _dteBatchDate; }
            // Keeps the display text in step with the date, day first, as two-digit day, two-digit
            // month and four-digit year.
            set { TextBatchDate = value.ToString("dd/MM/yyyy"); _dteBatchDate = value; }
        }
        public string TextBatchDate { get; set; }


        public double dOpeningThirdQty { get; set; }
        public double dThirdInwardQty { get; set; }
        public double dThirdOutwardQty { get; set; }
        public double dThirdBalanceQty { get; set; }


        public CrystalBatchStockStatus() {
            this.TextBatchDate = "";
            this.vBatchName = "";

            // The inherited per-document quantities start at zero, so rows without document detail
            // still carry numbers.
            this.dDocInwardQty = 0;
            this.dDocOutwardQty = 0;
        
        }
        
    }

    /// <summary>
    /// Stock balance query over opening, inward and outward sources, grouped per item and
    /// optionally per location.
    /// </summary>
    public class StockBalWithOutZeroBalance : CompoundTable
    {
        /// <summary>
        /// Both flags are fixed by the constructor and shape the select list, the group list and
        /// the subqueries alike.
        /// </summary>
        protected bool _withCostPrice;
        protected bool _withLocationGroup;
        public bool OnlyOpeningBalance { get; set; }
        /// <summary>
        /// Only code in the same assembly can set this; Initialize passes it to the opening
        /// subquery.
        /// </summary>
        public bool ExcludeNegativeOpening { get; internal set; }
        public StockBalWithOutZeroBalance(bool withCostPrice, bool withLocationgroup)
        {
            _withCostPrice = withCostPrice;
            _withLocationGroup = withLocationgroup;
            OnlyOpeningBalance = false;
        }

        /// <summary>
        /// Builds the outer select list, creates the subqueries, copies this query's selection
        /// parameters into each, and then lets the base class assemble them. OnlyOpeningBalance and
        /// ExcludeNegativeOpening must be set before this runs.
        /// </summary>
        protected override void Initialize()
        {
            StringBuilder tableColumn = new StringBuilder();

            // Location columns come first and fall back to an empty name and ID -1, so rows with
            // no location group together instead of as NULL.
            if (_withLocationGroup)
            {
                tableColumn.AppendLine("	 ISNULL(vLocationName,N'') AS vLocationName");
                tableColumn.AppendLine("	 ISNULL(iLocationID,-1) AS iLocationID ");
            }

            tableColumn.AppendLine("  iItemCode ");
            tableColumn.AppendLine("	 vItemFullName ");
            tableColumn.AppendLine("	 vPGroupName ");
            tableColumn.AppendLine("	 vSGroupName ");
            tableColumn.AppendLine("	 vPUnitName	 ");
            tableColumn.AppendLine("	 vSUnitName	 ");
            tableColumn.AppendLine("	 dItemRate ");
            tableColumn.AppendLine("	 dItemMRP ");
            tableColumn.AppendLine("	 dOpeningRate ");
            tableColumn.AppendLine("	 dPurchaseRate	");
            tableColumn.AppendLine("	 vBarcode	");
            if (_withCostPrice)
            {
                tableColumn.AppendLine("	 dCostRatePU");
            }

            tableColumn.AppendLine(" ROUND(SUM(dOpeningQty),3) AS dOpeningQty");
            tableColumn.AppendLine(" ROUND(SUM(dInwardQty),3) AS dInwardQty");
            tableColumn.AppendLine(" ROUND(SUM(dOutwardQty),3) AS dOutwardQty");
            // The balance rounds each sum to four places, combines them, and rounds the result to
            // three places. For example, 10.00004 + 2 - 3.00001 becomes 10 + 2 - 3 = 9.
            tableColumn.AppendLine(" ROUND(ROUND(SUM(dOpeningQty),4) + ROUND(SUM(dInwardQty),4)  - ROUND(SUM(dOutwardQty),4),3) AS dBalanceQty");

            // Each AppendLine entry becomes one array element; splitting on both CR and LF with
            // empty entries removed drops the blank pieces left by whichever line ending
            // AppendLine wrote.
            TableColumns = tableColumn.ToString().Split(new[] { '\r', '\n' },
                                                                      StringSplitOptions.RemoveEmptyEntries);


            var inwartQuery = new StockInwardSQL(_withLocationGroup, _withCostPrice);
            var outWardQuery = new StockOutwardSQL(_withLocationGroup, _withCostPrice);
            // Only the opening subquery receives OnlyOpeningBalance and, below,
            // ExcludeNegativeOpening.
            var openingQuery = new StockOpeningSQL(_withLocationGroup, _withCostPrice, OnlyOpeningBalance);

        
            // Copying must happen after the subqueries are built and before base.Initialize, so
            // that each subquery filters on the same selection as this query.
            this.CopySelectionParamettersTo(inwartQuery);
            this.CopySelectionParamettersTo(outWardQuery);
            this.CopySelectionParamettersTo(openingQuery);
            openingQuery.ExcludeNegativeOpening = this.ExcludeNegativeOpening;

            // In opening-only mode only the opening subquery is combined; the inward and outward
            // ones are created but not used.
            if (!OnlyOpeningBalance)
                Tables = new GenericTable[] { openingQuery, inwartQuery, outWardQuery };
            else
                Tables = new GenericTable[] { openingQuery };


            base.Initialize();
        }

        /// <summary>
        /// Groups by the same non-aggregate columns as the select list in Initialize, without the
        /// aliases. A column added to one list must be added to the other with the same expression.
        /// </summary>
        protected override void AddGroupClasues()
        {
            StringBuilder tableColumn = new StringBuilder();
            if (_withLocationGroup)
            {
                tableColumn.AppendLine("	 ISNULL(vLocationName,N'') ");
                tableColumn.AppendLine("	 ISNULL(iLocationID,-1)");
            }

            tableColumn.AppendLine("  iItemCode ");
            tableColumn.AppendLine("	 vItemFullName ");
            tableColumn.AppendLine("	 vPGroupName ");
            tableColumn.AppendLine("	 vSGroupName ");
            tableColumn.AppendLine("	 vPUnitName	 ");
            tableColumn.AppendLine("	 vSUnitName	 ");
            tableColumn.AppendLine("	 dItemRate ");
            tableColumn.AppendLine("	 dItemMRP ");
            tableColumn.AppendLine("	 dOpeningRate ");
            tableColumn.AppendLine("	 dPurchaseRate	");
            tableColumn.AppendLine("	 vBarcode	");
            if (_withCostPrice)
            {
                tableColumn.AppendLine("	 dCostRatePU");
            }

            var columns = tableColumn.ToString().Split(new[] { '\r', '\n' },
                                                                      StringSplitOptions.RemoveEmptyEntries);


            _tableQuery.GroupBy(columns);
        }

        protected override void AddWhereClasues()
        {
            base.AddWhereClasues();
        }

        protected override void AddHavingClasues()
        {
            // Keeps only groups whose balance is zero or more. A group with opening 5, inward 0
            // and outward 5 stays, while one with outward 6 is dropped. Here each sum is rounded
            // to three places before combining, unlike the four-place rounding in the select list.
            _tableQuery.AddHaving("  ROUND(SUM(dOpeningQty),3) + ROUND(SUM(dInwardQty),3)  - ROUND(SUM(dOutwardQty),3) ", Comparison.MoreThanEqualTo, 0);
        }
    }

    /// <summary>
    /// Inward source for batch stock; the opening and outward columns are constant zeros so it
    /// lines up column for column with the other sources.
    /// </summary>
    class StockBatchInwardSQL : StockWithBatchTransactionSQL
    {
        public StockBatchInwardSQL(bool withLocationgroup, bool withCostPrice, bool withDetails)
            : base(withLocationgroup, withCostPrice, withDetails)
        { 
        }

        /// <summary>
        /// Without details it returns only summed quantities; with details it adds document columns
        /// so results can be broken down per document.
        /// </summary>
        protected override void Initialize()
        {
            if (_withDetails == false)
            {
                this.initialize(() =>
                {
                    return new string[]{
                                        "0 AS dOpeningQty",
                                        "SUM(dTotalQtyPU)  AS dInwardQty",
                                        "0 AS dOutwardQty",
                                        " 0 AS dOpeningThirdQty",
                                        "SUM(dThirdQty) dThirdInwardQty ",
                                        " 0 AS dThirdOutwardQty"
                        };
                });
            }
            else
            {
                StringBuilder tableColumns = new StringBuilder();
                tableColumns.Length = 0;
                List<string> columns = new List<string>();
                columns.Add("   0 AS dOpeningQty");
                columns.Add("   SUM(dTotalQtyPU) AS dInwardQty ");
                columns.Add("   0 AS dOutwardQty");
                columns.Add("   0 AS dOpeningThirdQty");
                columns.Add("   SUM(dThirdQty) AS dThirdInwardQty ");
                columns.Add("   0 AS dThirdOutwardQty ");

                columns.Add("   iShowDocID");
                columns.Add("   iDocIDRef");
                // Strips the time part by counting whole days from day 0 and adding them back,
                // which leaves midnight of the same day.
                columns.Add("   DATEADD(D, 0, DATEDIFF(D, 0, dteTranDate))  AS dteTranDate");
                columns.Add("	vDocType                  ");
                // Per-row quantity beside the summed one; this source has no outward side, so the
                // matching column is zero.
                columns.Add("   dTotalQtyPU AS dDocInwardQty ");
                columns.Add("   0 AS dDocOutwardQty ");
                this.initialize(() =>
                {
                    return columns.ToArray();
                });
            }
        }

        protected override void AddWhereClasues()
        {
            if (From.HasValue && Upto.HasValue)
            {
                // Dates are passed as MM/dd/yyyy text, which relies on the database reading that
                // order; with only one bound set, only that bound is applied.
                _tableQuery.AddWhere("dteTranDate", Comparison.MoreThanEqualTo, From.Value.ToString("MM/dd/yyyy"), JoiningOperator.AND);
                _tableQuery.AddWhere("dteTranDate", Comparison.LessThanEqualTo, Upto.Value.ToString("MM/dd/yyyy"), JoiningOperator.AND);
            }
            else if (!From.HasValue && Upto.HasValue)
                _tableQuery.AddWhere("dteTranDate", Comparison.LessThanEqualTo, Upto.Value.ToString("MM/dd/yyyy"), JoiningOperator.AND);
            else if (From.HasValue && !Upto.HasValue)
                _tableQuery.AddWhere("dteTranDate", Comparison.MoreThanEqualTo, From.Value.ToString("MM/dd/yyyy"), JoiningOperator.AND);


            // Only rows of document type "ProductBatchOpen" with a nonzero dTotalQtyPU are taken.
            _tableQuery.AddWhere("vDocType", Comparison.EqualTo, "ProductBatchOpen");
            _tableQuery.AddWhere("dTotalQtyPU", Comparison.NotEqual, 0,JoiningOperator.AND);
            // The base class conditions are added after these ones.
            base.AddWhereClasues();
        }
    }
}
