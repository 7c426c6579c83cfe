/*
 * Produces the negative stock analysis. For each item it walks the stock movements in date order,
 * carries a running balance forward, and reports every point where the balance drops below zero,
 * together with the date of the next later point where it is positive again. Two nested query
 * classes extend StockTransactionSQL, collecting their filters, grouping and ordering in a
 * SqlBuilder over a base query from QueryStrings: one gives a row per item and day, the other also
 * orders by bill. Each public method runs one of these queries and applies the same balance and
 * matching logic. Rows are converted through StockToCrystalObject, which uses _settings for rows
 * without a date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.Dapper;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.ReportingBase;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.Items
{
    public class NegativeStockAnalysisCrptReport : GenericReportBase
    {
        #region Variable

        /// <summary>
        /// Connection source passed to the nested query classes; _settings supplies the
        /// financial-year start for undated rows.
        /// </summary>
        private readonly DBH _dbh;
        private readonly ICompanySettings _settings;

        #endregion

        public NegativeStockAnalysisCrptReport(ICompanySettings settings, DBH dbh)
        {
            _dbh = dbh;
            _settings = settings;
        }

        #region Methods

        /// <summary>
        /// Per-day stock query: overrides the filter, grouping and ordering hooks of
        /// StockTransactionSQL and collects them in _builder.
        /// </summary>
        private class StockNegativeAna : StockTransactionSQL
        {
            #region Instance Variables

            protected SqlBuilder.Template _sqlTemplate;
            /// <summary>
            /// Clauses accumulate here across calls, so each instance serves one GetTableData call,
            /// as in NegativeAnalysisReport.
            /// </summary>
            protected SqlBuilder _builder = new SqlBuilder();

            #endregion

            #region Constructors

            public StockNegativeAna(bool withLocationgroup, bool withCostPrice) : base(withLocationgroup, withCostPrice)
            {
            }

            #endregion

            #region Methods

            protected override void AddWhereClasues()
            {
                if (ItemSelected != null)
                {
                    // Selections are passed as list parameters, so IN @iItemCode receives the
                    // whole set of item codes.
                    _builder.Where("( IT.iItemCode IN @iItemCode )", new { iItemCode = ItemSelected });
                }
                if (ItemGroupSelected != null)
                {
                    _builder.Where("( IT.iPGroupCode IN @iPGroupCode )", new { iPGroupCode = ItemGroupSelected });
                }
                if (ItemCategorySelected != null)
                {
                    _builder.Where("( IT.iSGroupCode IN @iSGroupCode )", new { iSGroupCode = ItemCategorySelected });
                }

                // Rows with a null dteTranDate pass both date filters. With From and Upto set the
                // range is inclusive at both ends; with only Upto, everything up to it is kept;
                // with From but no Upto, no date filter is added.
                if (From != null)
                {
                    if (Upto != null)
                    {
                        _builder.Where(" ( dteTranDate IS NULL OR (dteTranDate >= @dteDocDate1 AND dteTranDate<= @dteDocDate2)) ",
                                       new
                                       {
                                           Alias = "Master",
                                           dteDocDate1 = From,
                                           dteDocDate2 = Upto
                                       });
                    }
                }
                else
                {
                    if (Upto != null)
                    {
                        _builder.Where(" ( dteTranDate IS NULL OR dteTranDate <= @dteDocDate2 ) ",
                                       new
                                       {
                                           Alias = "Master",
                                           dteDocDate2 = Upto
                                       });
                    }
                }
            }

            protected override void AddGroupClasues()
            {
                // Grouping by date and its text form gives one row per item per transaction day;
                // the names and units are grouped so they can be selected alongside.
                _builder.GroupBy(" iItemCode");
                _builder.GroupBy(" vItemFullName");
                _builder.GroupBy(" vPGroupName");
                _builder.GroupBy(" vSGroupName");
                _builder.GroupBy(" vPUnitName");
                _builder.GroupBy(" vSUnitName");
                _builder.GroupBy(" dteTranDate");
                _builder.GroupBy(" TextTranDate");
            }

            protected override void AddOrderByClauses()
            {
                // The balance walk relies on this order: within an item, rows must arrive by
                // ascending date so each row can take the previous row's balance as its opening.
                _builder.OrderBy("  vItemFullName,dteTranDate ASC ");
            }

            public override IEnumerable<T> GetTableData<T>(DBH dbh)
            {
                // Joins, filters, grouping and ordering are registered on _builder before
                // AddTemplate wraps the base SQL; the template then supplies both the final SQL
                // text and the collected parameters.
                string baseclause = QueryStrings.GetStockDailyBalance();
                AddJoinClasues();
                AddWhereClasues();
                AddGroupClasues();
                AddOrderByClauses();
                _sqlTemplate = _builder.AddTemplate(baseclause);
                // The connection from dbh goes directly to GetInitializedObject, which maps each
                // row to T.
                var sqlConnect = dbh.GetConnection();
                return GetInitializedObject<T>(sqlConnect,
                                               _sqlTemplate.Parameters,
                                               _sqlTemplate.RawSql);
            }

            #endregion
        }

        /// <summary>
        /// Walks the per-day rows of each item, keeps the rows whose running balance is negative,
        /// and links each to the next later positive day. An empty result still yields one default
        /// NegativeBalanceAnalysis, so callers always receive at least one row.
        /// </summary>
        public IEnumerable<NegativeBalanceAnalysis> NegativeAnalysisReport()
        {
            // Only Upto is assigned among the dates; the item, group and category selections come
            // from properties of GenericReportBase.
            var objStockNegAna = new StockNegativeAna(false, false)
                {
                    Upto = Upto,
                    ItemSelected = ItemsSelected,
                    ItemGroupSelected = ProductGroupSel,
                    ItemCategorySelected = ProductCategorySel,
                    IncludeProduction = true
                };

            var result = objStockNegAna.GetTableData<StockDTO>(_dbh).ToList();
            var positiveData = new Queue<NegativeBalanceAnalysis>();
            var negativeData = new List<NegativeBalanceAnalysis>();
            var fullData = new List<NegativeBalanceAnalysis>();
            // Position within the current item's dataRows. It is reset to 0, with isItemChanged
            // set true, at the end of each item so the first row of the next item uses its own
            // opening quantity.
            int index = 0;

            bool isItemChanged = true;

            foreach (var item in result.GroupBy(it => it.iItemCode))
            {
                // Rows of one item in query order, filtered again from the full result by the
                // group's item code.
                List<StockDTO> dataRows = result.Where(ac => ac.iItemCode == item.First().iItemCode).ToList();

                foreach (StockDTO it in dataRows)
                {
                    if (!isItemChanged)
                    {
                        // Later rows chain balances: the opening is the previous row's computed
                        // balance. Outward quantity counts as an outflow whatever its sign, so
                        // opening 10, inward 5 and outward -20 give 10 + 5 - 20 = -5, and a
                        // following row with inward 8 gives -5 + 8 = 3.
                        it.dOpeningQty = dataRows[index - 1].dBalanceQty;
                        it.dBalanceQty = it.dOpeningQty + it.dInwardQty - Math.Abs(it.dOutwardQty);
                        // A balance of exactly zero is neither positive nor negative, so that row
                        // is neither reported nor used for matching.
                        if (it.dBalanceQty > 0)
                        {
                            NegativeBalanceAnalysis obj = StockToCrystalObject(it);
                            positiveData.Enqueue(obj);
                        }
                        else if (it.dBalanceQty < 0)
                        {
                            NegativeBalanceAnalysis obj = StockToCrystalObject(it);
                            negativeData.Add(obj);
                        }
                    }
                    else if (isItemChanged)
                    {
                        // The first row of an item keeps the opening quantity delivered by the
                        // query and only computes its closing balance.
                        it.dBalanceQty = it.dOpeningQty + it.dInwardQty - Math.Abs(it.dOutwardQty);
                        if (it.dBalanceQty > 0)
                        {
                            NegativeBalanceAnalysis obj = StockToCrystalObject(it);
                            positiveData.Enqueue(obj);
                        }
                        else if (it.dBalanceQty < 0)
                        {
                            NegativeBalanceAnalysis obj = StockToCrystalObject(it);
                            negativeData.Add(obj);
                        }
                        isItemChanged = false;
                    }
                    index++;
                }
                // Each negative row gets NextPositiveDate from the earliest positive row of the
                // same item dated strictly after it; a row with no such later positive keeps
                // whatever NextPositiveDate the new object starts with.
                foreach (NegativeBalanceAnalysis aTranItem in negativeData)
                {
                    if (positiveData.Count >= 1)
                    {
                        // positiveData is read through LINQ here, not dequeued, so every negative
                        // row searches the item's full set of positive rows.
                        var tp = positiveData.Where(ac => ac.ColumnID == aTranItem.ColumnID).OrderBy(ad => ad.Date).ToList();

                        bool check = false;
                        do
                        {
                            if (tp.Count() < 1)
                            {
                                break;
                            }
                            NegativeBalanceAnalysis objP = tp.First();
                            // DateTime.Compare returns 1 only when objP is later; equal or earlier
                            // positives are removed from tp and the next is tried. With negatives
                            // on the 3rd and 6th and positives on the 1st, 5th and 9th, the 3rd
                            // gets the 5th and the 6th gets the 9th.
                            if (DateTime.Compare(objP.Date, aTranItem.Date) >= 1 && objP.ColumnID == aTranItem.ColumnID)
                            {
                                aTranItem.NextPositiveDate = objP.TextTranDate;
                                check = false;
                            }
                            else if (DateTime.Compare(objP.Date, aTranItem.Date) < 1 && objP.ColumnID == aTranItem.ColumnID)
                            {
                                tp.RemoveAt(0);
                                check = true;
                            }
                        } while (check == true);
                    }
                }

                // This item's negatives are kept, then the buffers and walk state are reset before
                // the next item.
                fullData.AddRange(negativeData);
                negativeData.Clear();
                positiveData.Clear();
                isItemChanged = true;
                index = 0;
            }
            if (fullData.Count() < 1)
            {
                NegativeBalanceAnalysis obj = new NegativeBalanceAnalysis();
                return new List<NegativeBalanceAnalysis> { obj };
            }
            return fullData;
        }

        /// <summary>
        /// Per-document variant: the same filters as StockNegativeAna, but built on
        /// GetStockDailyWithDocBalance and ordered additionally by BILL; it keeps the inherited
        /// AddGroupClasues rather than the per-day grouping.
        /// </summary>
        private class StockNegativeAnalysisWithBill : StockTransactionSQL
        {
            #region Instance VAriables

            protected SqlBuilder.Template _sqlTemplate;
            protected SqlBuilder _builder = new SqlBuilder();

            #endregion

            #region Constructors

            public StockNegativeAnalysisWithBill(bool withLocationgroup, bool withCostPrice) : base(withLocationgroup, withCostPrice)
            {
            }

            #endregion

            #region Methods

            protected override void AddWhereClasues()
            {
                if (ItemSelected != null)
                {
                    _builder.Where("( IT.iItemCode IN @iItemCode )", new { iItemCode = ItemSelected });
                }
                if (ItemGroupSelected != null)
                {
                    _builder.Where("( IT.iPGroupCode IN @iPGroupCode )", new { iPGroupCode = ItemGroupSelected });
                }
                if (ItemCategorySelected != null)
                {
                    _builder.Where("( IT.iSGroupCode IN @iSGroupCode )", new { iSGroupCode = ItemCategorySelected });
                }

                if (From != null)
                {
                    if (Upto != null)
                    {
                        _builder.Where(" ( dteTranDate IS NULL OR (dteTranDate >= @dteDocDate1 AND dteTranDate<= @dteDocDate2)) ",
                                       new
                                       {
                                           Alias = "Master",
                                           dteDocDate1 = From,
                                           dteDocDate2 = Upto
                                       });
                    }
                }
                else
                {
                    if (Upto != null)
                    {
                        _builder.Where(" ( dteTranDate IS NULL OR dteTranDate <= @dteDocDate2 ) ",
                                       new
                                       {
                                           Alias = "Master",
                                           dteDocDate2 = Upto
                                       });
                    }
                }
            }

            protected override void AddOrderByClauses()
            {
                // BILL orders the rows of one item and day, so the balance chain in
                // NegativeStockAnalysisWithDocDetails follows document order within a day.
                _builder.OrderBy("  vItemFullName,dteTranDate,BILL  ASC ");
            }

            public override IEnumerable<T> GetTableData<T>(DBH dbh)
            {
                string baseclause = QueryStrings.GetStockDailyWithDocBalance();
                AddJoinClasues();
                AddWhereClasues();
                AddGroupClasues();
                AddOrderByClauses();
                _sqlTemplate = _builder.AddTemplate(baseclause);
                var sqlConnect = dbh.GetConnection();
                return GetInitializedObject<T>(sqlConnect,
                                               _sqlTemplate.Parameters,
                                               _sqlTemplate.RawSql);
            }

            #endregion
        }

        /// <summary>
        /// Same balance walk and next-positive matching as NegativeAnalysisReport, applied to
        /// per-document rows; each result also carries the row's iShowDocID and vDocType as ShowID
        /// and DocType.
        /// </summary>
        public IEnumerable<NegativeBalanceAnalysis> NegativeStockAnalysisWithDocDetails()
        {
            var objStockNegAna = new StockNegativeAnalysisWithBill(false, false)
            {
                Upto = Upto,
                ItemSelected = ItemsSelected,
                ItemGroupSelected = ProductGroupSel,
                ItemCategorySelected = ProductCategorySel,
                IncludeProduction = true
            };

            var result = objStockNegAna.GetTableData<StockDTO>(_dbh).ToList();
            var positiveData = new Queue<NegativeBalanceAnalysis>();
            var negativeData = new List<NegativeBalanceAnalysis>();
            var fullData = new List<NegativeBalanceAnalysis>();
            int index = 0;

            bool isItemChanged = true;

            foreach (var item in result.GroupBy(it => it.iItemCode))
            {
                List<StockDTO> dataRows = result.Where(ac => ac.iItemCode == item.First().iItemCode).ToList();

                foreach (StockDTO it in dataRows)
                {
                    if (!isItemChanged)
                    {
                        it.dOpeningQty = dataRows[index - 1].dBalanceQty;
                        it.dBalanceQty = it.dOpeningQty + it.dInwardQty - Math.Abs(it.dOutwardQty);
                        if (it.dBalanceQty > 0)
                        {
                            NegativeBalanceAnalysis obj = StockToCrystalObject(it);
                            positiveData.Enqueue(obj);
                        }
                        else if (it.dBalanceQty < 0)
                        {
                            NegativeBalanceAnalysis obj = StockToCrystalObject(it);
                            negativeData.Add(obj);
                        }
                    }
                    else if (isItemChanged)
                    {
                        it.dBalanceQty = it.dOpeningQty + it.dInwardQty - Math.Abs(it.dOutwardQty);
                        if (it.dBalanceQty > 0)
                        {
                            NegativeBalanceAnalysis obj = StockToCrystalObject(it);
                            positiveData.Enqueue(obj);
                        }
                        else if (it.dBalanceQty < 0)
                        {
                            NegativeBalanceAnalysis obj = StockToCrystalObject(it);
                            negativeData.Add(obj);
                        }
                        isItemChanged = false;
                    }
                    index++;
                }
                foreach (NegativeBalanceAnalysis aTranItem in negativeData)
                {
                    if (positiveData.Count >= 1)
                    {
                        // Positives dated the same day as the negative are skipped here too, so a
                        // later document on that day that restores the balance is not linked; only
                        // a strictly later date counts.
                        var tp = positiveData.Where(ac => ac.ColumnID == aTranItem.ColumnID).OrderBy(ad => ad.Date).ToList();

                        bool check = false;
                        do
                        {
                            if (tp.Count() < 1)
                            {
                                break;
                            }
                            NegativeBalanceAnalysis objP = tp.First();
                            if (DateTime.Compare(objP.Date, aTranItem.Date) >= 1 && objP.ColumnID == aTranItem.ColumnID)
                            {
                                aTranItem.NextPositiveDate = objP.TextTranDate;
                                check = false;
                            }
                            else if (DateTime.Compare(objP.Date, aTranItem.Date) < 1 && objP.ColumnID == aTranItem.ColumnID)
                            {
                                tp.RemoveAt(0);
                                check = true;
                            }
                        } while (check == true);
                    }
                }

                fullData.AddRange(negativeData);
                negativeData.Clear();
                positiveData.Clear();
                isItemChanged = true;
                index = 0;
            }
            if (fullData.Count() < 1)
            {
                NegativeBalanceAnalysis obj = new NegativeBalanceAnalysis();
                return new List<NegativeBalanceAnalysis> { obj };
            }
            return fullData;
        }

        /// <summary>
        /// Copies one stock row into the report object. A dteTranDate of DateTime.MinValue, the
        /// value a DateTime holds when no date was set, is shown as the company's start of
        /// financial year. Dates are formatted dd/MM/yyyy with the invariant culture, so the text
        /// does not depend on the machine's locale.
        /// </summary>
        private NegativeBalanceAnalysis StockToCrystalObject(StockDTO obj)
        {
            var r = new NegativeBalanceAnalysis();
            if (obj.dteTranDate == DateTime.MinValue)
            {
                r.Date = _settings.StartOfFinancialYear;
                r.TextTranDate = r.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                r.Date = obj.dteTranDate;
                r.TextTranDate = r.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            r.Balance = obj.dBalanceQty;
            r.Column1Text = obj.vItemFullName;
            // ColumnID carries the item code; the report methods pair negative and positive rows
            // through it.
            r.ColumnID = obj.iItemCode;
            r.PosTran = obj.dInwardQty;
            r.NegTran = obj.dOutwardQty;
            r.Opening = obj.dOpeningQty;
            r.ShowID = obj.iShowDocID;
            r.DocType = obj.vDocType;

            return r;
        }
        #endregion
    }
}
