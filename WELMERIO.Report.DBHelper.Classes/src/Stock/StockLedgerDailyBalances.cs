/*
 * Produces per-day stock balance rows for items, optionally split by location. A private nested
 * query class fills a SqlBuilder with select, where, group by and order by pieces. It applies them
 * to the SQL text from QueryStrings.GetStockDailyBalance and runs it. GetDailyBalanceReportData
 * copies the report filters into that query and reads StockDTO rows. It walks each item, or each
 * item and location, in row order, carrying each row's balance forward as the next row's opening.
 * StockToCrystalObject maps every row to an InventoryDailyBalance, using the company settings for
 * missing dates and location names.
 */
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.Dapper;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.Stock
{
    public class StockLedgerDailyBalances : GenericReportBase
    {
        /// <summary>
        /// Fills its own SqlBuilder in place of the _tableQuery calls used by the other stock query
        /// classes.
        /// </summary>
        private class StockDailyBalance : StockTransactionSQL
        {
            protected SqlBuilder.Template _sqlTemplate;
            /// <summary>
            /// Each instance has one builder, and every Add step appends to it.
            /// </summary>
            protected SqlBuilder _builder = new SqlBuilder();
            private bool _withLoc;
            public StockDailyBalance(bool withLocationgroup)
            {
                _withLoc = withLocationgroup;
            }

            /// <summary>
            /// Adds the location id and name columns only when grouping by location.
            /// </summary>
            protected void AddSelectClasues()
            {
                if (_withLoc)
                {
                    _builder.Select(" ,iLocationID");
                    _builder.Select(" vLocationName");
                }
            }

            /// <summary>
            /// Each filter is added twice with parameter names ending in 1 and 2: once under where1
            /// and once under where2. Both parts of the query template then get the same filter
            /// without the parameter names clashing.
            /// </summary>
            protected override void AddWhereClasues()
            {
                if (ItemSelected != null)
                {
                    _builder.Where("where1",
                        @"( IT.iItemCode IN (@iItemCode1) )", new { iItemCode1 = ItemSelected });
                    _builder.Where("where2",
                      @"( IT.iItemCode IN (@iItemCode2) )", new { iItemCode2 = ItemSelected });
                }
                if (ItemGroupSelected != null)
                {
                    _builder.Where("where1",
                        @"( IT.iPGroupCode IN (@iPGroupCode1) )", new { iPGroupCode1 = ItemGroupSelected });
                    _builder.Where("where2",
                       @"( IT.iPGroupCode IN (@iPGroupCode2) )", new { iPGroupCode2 = ItemGroupSelected });
                }
                if (ItemCategorySelected != null)
                {
                    _builder.Where("where1",
                    @"( IT.iSGroupCode IN (@iSGroupCode1) )", new { iSGroupCode1 = ItemCategorySelected });
                    _builder.Where("where2",
                       @"( IT.iSGroupCode IN (@iSGroupCode2) )", new { iSGroupCode2 = ItemCategorySelected });
                }

                // With From set, where1 keeps Master documents, undated rows and rows up to From.
                // where2 keeps rows after From and, if Upto is set, up to Upto. For example, From
                // 1 April and Upto 30 April put rows up to 1 April in where1 and later April rows
                // in where2.
                if (From.HasValue)
                {
                    if (Upto.HasValue)
                    {
                        _builder.Where("where1",
                        @"(vDocType =@vDocType OR dteTranDate IS NULL OR  dteTranDate<= @dteDocDate1) ", new { vDocType = "Master", dteDocDate1 = From });
                        _builder.Where("where2",
                        @"(  dteTranDate > @dteDocDate2 AND dteTranDate <= @dteDocDate3 ) ", new { dteDocDate2 = From, dteDocDate3 = Upto });
                    }
                    else
                    {
                        _builder.Where("where1",
                        @"(vDocType =@vDocType OR dteTranDate IS NULL OR  dteTranDate<= @dteDocDate1) ", new { vDocType = "Master", dteDocDate1 = From });
                        _builder.Where("where2",
                        @"(  dteTranDate > @dteDocDate2 ) ", new { dteDocDate2 = From });
                    }
                }
                else if (!From.HasValue)
                {
                    if (Upto.HasValue)
                    {
                        // With only Upto set, one condition is added without a where1 or where2
                        // name. It keeps undated rows and rows up to Upto.
                        _builder.Where(" ( dteTranDate IS NULL OR dteTranDate <= @dteDocDate2 ) ",
                        new { vDocType = "Master", dteDocDate2 = Upto });
                    }
                }
                // An empty or null location selection adds no location filter.
                if (SelectedLocation != null && SelectedLocation.Count() > (0))
                {
                    var withAll = SelectedLocation.Where(it => it == (-1));
                    // The value -1 in the selection also lets rows with a null location through.
                    // For example, {-1, 3} keeps location 3 and rows that have no location.
                    if (withAll != null && withAll.Count() > (0))
                    {
                        _builder.Where("where1",
                     @" ( iLocationID IS NULL OR iLocationID IN (@iLocationID1) ) ", new { iLocationID1 = SelectedLocation });
                        _builder.Where("where2",
                         @" ( iLocationID IS NULL OR iLocationID IN (@iLocationID2) ) ", new { iLocationID2 = SelectedLocation });
                    }
                    else
                    {
                        _builder.Where("where1",
                     @" ( iLocationID IN (@iLocationID1) ) ", new { iLocationID1 = SelectedLocation });
                        _builder.Where("where2",
                         @" ( iLocationID IN (@iLocationID2) ) ", new { iLocationID2 = SelectedLocation });
                    }
                }
            }

            /// <summary>
            /// The two branches differ only in the two location columns. Each result row is one
            /// item, with its location when grouping by location, on one transaction date.
            /// </summary>
            protected override void AddGroupClasues()
            {
                if (_withLoc)
                {
                    _builder.GroupBy(" iLocationID");
                    _builder.GroupBy(" vLocationName");
                    _builder.GroupBy(" iItemCode");
                    _builder.GroupBy(" vItemFullName");
                    _builder.GroupBy(" vPGroupName");
                    _builder.GroupBy(" vSGroupName");
                    _builder.GroupBy(" vPUnitName");
                    _builder.GroupBy(" vSUnitName");
                    _builder.GroupBy(" dteTranDate");
                    _builder.GroupBy(" TextTranDate");
                }
                else
                {
                    _builder.GroupBy(" iItemCode");
                    _builder.GroupBy(" vItemFullName");
                    _builder.GroupBy(" vPGroupName");
                    _builder.GroupBy(" vSGroupName");
                    _builder.GroupBy(" vPUnitName");
                    _builder.GroupBy(" vSUnitName");
                    _builder.GroupBy(" dteTranDate");
                    _builder.GroupBy(" TextTranDate");
                }
            }

            /// <summary>
            /// Sorting by item name and then date gives the row order that
            /// GetDailyBalanceReportData relies on when it carries balances forward.
            /// </summary>
            protected override void AddOrderByClauses()
            {
                _builder.OrderBy("  vItemFullName,dteTranDate ASC ");
            }

            /// <summary>
            /// When From is not set, the template is built for today's date.
            /// </summary>
            public override IEnumerable<T> GetTableData<T>(DBH dbh)
            {
                string commontable = QueryStrings.GetStockDailyBalance(From.HasValue ? From.Value : DateTime.Today);

                // All Add steps must run before AddTemplate so that every clause is in the
                // template. Calling this method again appends the clauses a second time to the
                // same builder.
                AddSelectClasues();
                AddWhereClasues();
                AddJoinClasues();
                AddGroupClasues();
                AddOrderByClauses();

                _sqlTemplate = _builder.AddTemplate(commontable);

                // The template gives both the final SQL text and the collected parameters used to
                // run it.
                return GetInitializedObject<T>(dbh.GetConnection(), _sqlTemplate.Parameters, _sqlTemplate.RawSql);

            }



        }

        protected bool _withLocationGroup;
        protected bool _withGroup;
        protected bool _withCategory;
        protected bool _withprimaryunit;
        ICompanySettings _companySettings;
        private DBH _dbh;
        /// <summary>
        /// The second argument is the category flag and the third is the group flag, in the
        /// opposite order to the fields below.
        /// </summary>
        public StockLedgerDailyBalances(bool grouplocation, bool category, bool group, bool inprimaryunit, ICompanySettings settings,
          DBH dbh)
        {
            _withLocationGroup = grouplocation;
            _withGroup = group;
            _withCategory = category;
            _withprimaryunit = inprimaryunit;
            _dbh = dbh;
            _companySettings = settings;
        }

        /// <summary>
        /// Runs the daily query, then recomputes openings and balances within each group in row
        /// order.
        /// </summary>
        public List<InventoryDailyBalance> GetDailyBalanceReportData()
        {
            // The report's filters are copied to the query before GetTableData builds the SQL.
            StockDailyBalance ledgerobj = new StockDailyBalance(this._withLocationGroup);
            ledgerobj.From = this.From;
            ledgerobj.Upto = this.Upto;
            ledgerobj.ItemSelected = this.ItemsSelected;
            ledgerobj.ItemGroupSelected = this.ProductGroupSel;
            ledgerobj.ItemCategorySelected = this.ProductCategorySel;
            ledgerobj.SelectedLocation = this.LocationSel;

            var queryresults = ledgerobj.GetTableData<StockDTO>(_dbh).ToList();

            List<InventoryDailyBalance> results = new List<InventoryDailyBalance>();
            int counter = 0;
            bool isFirstRowOfItem = true;

            // Without location grouping the key's Loc is always null, so all locations of an item
            // fall into one group.
            foreach (var it in queryresults.GroupBy(it => new { it.iItemCode, Loc = _withLocationGroup ? it.vLocationName : null }))
            {
                // Takes this group's rows again from the full list in query order. The
                // carry-forward depends on that order.
                List<StockDTO> varitems = queryresults.Where(ac => ac.iItemCode == it.Key.iItemCode && (!_withLocationGroup || ac.vLocationName == it.Key.Loc)).ToList();
                foreach (var item in varitems)
                {
                    // For every row after the first, the opening is the previous row's balance.
                    // For example, a previous balance of 10, inward 5 and outward -3 give an
                    // opening of 10 and a balance of 12. Math.Abs makes the sign of the outward
                    // quantity irrelevant.
                    if (!isFirstRowOfItem)
                    {
                        item.dOpeningQty = varitems[counter - 1].dBalanceQty;
                        item.dBalanceQty = item.dOpeningQty + item.dInwardQty - Math.Abs(item.dOutwardQty);

                        InventoryDailyBalance DR = StockToCrystalObject(item);
                        results.Add(DR);

                    }
                    else if (isFirstRowOfItem)
                    {
                        // The first row of a group keeps the balance that the query returned and
                        // uses it as its opening too.
                        item.dBalanceQty = item.dBalanceQty;
                        item.dOpeningQty = item.dBalanceQty;
                        isFirstRowOfItem = false;
                        InventoryDailyBalance DR = StockToCrystalObject(item);
                        results.Add(DR);
                    }
                    counter++;
                }
                // The first-row flag and the index are reset so the next group starts fresh.
                isFirstRowOfItem = true; counter = 0;

            }
            // An empty result gets one blank row, so the caller always receives at least one row.
            if (results.Count < 1)
            {
                InventoryDailyBalance DR = new InventoryDailyBalance();
                results.Add(DR);
            }

            return results;

        }

        /// <summary>
        /// Maps one StockDTO to a report row, and fills in defaults where the row has no date or
        /// location name.
        /// </summary>
        private InventoryDailyBalance StockToCrystalObject(StockDTO obj)
        {
            InventoryDailyBalance result = new InventoryDailyBalance();

           
            // An undated row, read as DateTime.MinValue, is shown at the start of the financial
            // year. The date text is always day/month/year.
            if (obj.dteTranDate == DateTime.MinValue)
            {
                result.Date = _companySettings.StartOfFinancialYear;
                result.TextTranDate = result.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                result.Date = obj.dteTranDate;
                result.TextTranDate = result.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            result.Balance = obj.dBalanceQty;
            result.Column1Text = obj.vItemFullName;
            // The group name takes priority over the category name. If neither flag is set, Group1
            // is left unset.
            if (_withGroup)
            {
                result.Group1 = obj.vPGroupName;
            }
            else if (_withCategory)
            {
                result.Group1 = obj.vSGroupName;
            }
            if (_withLocationGroup)
            {
                // Only an empty string is replaced by the default location name. A null name is
                // copied as it is.
                if (obj.vLocationName == "")
                {
                    result.Location = this._companySettings.DefaultLocationName;
                }
                else
                    result.Location = obj.vLocationName;
            }
            if (_withprimaryunit)
            {
                result.Unit = obj.vPUnitName;

            }
            else
            {
                result.Unit = obj.vSUnitName;
            }
            result.ColumnID = obj.iItemCode;

            result.PosTran = obj.dInwardQty;
            // The outward quantity is copied without Math.Abs.
            result.NegTran = obj.dOutwardQty;
            result.Opening = obj.dOpeningQty;
            result.ShowID = obj.iShowDocID;
            result.DocType = obj.vDocType;

            return result;
        }
    }
}
