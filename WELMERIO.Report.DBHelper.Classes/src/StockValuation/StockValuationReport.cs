/*
 * Produces the rows of a stock valuation report: the balance quantity of each item per location,
 * priced by a chosen rate and optionally labelled by category, group or barcode. CreateReportData
 * first reads balances through StockBalWithOutZeroBalance, using the report's item, group,
 * category and location selections. For a fixed price type, or when only the opening balance is
 * wanted, it prices each row from rates already on that row. Otherwise it asks StockAvgRate for
 * calculated rates and left-joins them on item and location. CreateWithBillBreakUP reads the same
 * balances and hands them to StockAvgRate to split by bill, and CrystalStockValuation is the row
 * type both methods return.
 */
using System.Collections.Generic;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System.Linq;



namespace WELMERIO.Report.DBHelper.Classes.StockValuation
{



    /// <summary>
    /// The constructor fixes the valuation options; the selections and flags the methods read come
    /// from the GenericReportBase base class.
    /// </summary>
    public class StockValuationReport : GenericReportBase
    {
       
        #region Constrcutor declaration and initalization

        /// <summary>
        /// Passed on unchanged to both the balance query and the average-rate calculation, together
        /// with _withLocationGroup.
        /// </summary>
        protected bool _marketPriceAvailable;
        protected bool _withLocationGroup;
        protected ICompanySettings _companySettings;
        /// <summary>
        /// Chooses what Group1 holds on each row: category, group, barcode or nothing.
        /// </summary>
        protected eStockValuatiionType _eValType;
        /// <summary>
        /// Chooses the rate that values each balance. CostRate, MRP, PurchaseRate and SalesRate are
        /// priced from the balance rows; any other kind goes through the average-rate calculation.
        /// </summary>
        protected eStockValuationPriceType _eValPriceType;
        public StockValuationReport(eStockValuatiionType eValType, 
                                    eStockValuationPriceType eValPriceType,
                                    bool marketPriceAvilable,
                                    bool grouplocation,
                                    ICompanySettings companySettings)
        {
            _eValType = eValType;
            _eValPriceType = eValPriceType;
            _marketPriceAvailable = marketPriceAvilable;
            _withLocationGroup = grouplocation;
            _companySettings = companySettings;
        }

        #endregion

        public virtual List<CrystalStockValuation> CreateReportData(DBH dbh)
        {
            List<CrystalStockValuation> result = null;
            // The balance query is given only Upto, so balances run up to that point with no start
            // date.
            var stockbalReport = new StockBalWithOutZeroBalance(this._marketPriceAvailable,this._withLocationGroup);
            stockbalReport.Upto = this.Upto;
            stockbalReport.SelectedLocation = this.LocationSel;
            stockbalReport.ItemSelected = this.ItemsSelected;
            stockbalReport.ItemGroupSelected = this.ProductGroupSel;
            stockbalReport.ItemCategorySelected = this.ProductCategorySel;
            stockbalReport.OnlyOpeningBalance = OnlyOpeningBalance;
            var stockList = stockbalReport.GetTableData<StockDTO>(dbh);
            // An opening-only run always takes this path, whatever the price type.
            if (_eValPriceType == eStockValuationPriceType.CostRate 
                || _eValPriceType == eStockValuationPriceType.MRP
                || _eValPriceType == eStockValuationPriceType.PurchaseRate
                || _eValPriceType == eStockValuationPriceType.SalesRate
                || this.OnlyOpeningBalance)
            {
                result = new List<CrystalStockValuation>();
                foreach(var stockDto in stockList)
                {
                    var stockResult = new CrystalStockValuation();
                    stockResult.iItemCode = stockDto.iItemCode;
                    stockResult.ItemFullName = stockDto.vItemFullName;
                    stockResult.iLocationID = stockDto.iLocationID;
                    stockResult.Location = stockDto.vLocationName;
                    stockResult.Barcode = stockDto.vBarcode;
                    stockResult.BalanceQty = stockDto.dBalanceQty;
                    // Group1 is set only for Category and Group. Any other type, ByBarcode
                    // included, keeps the empty string from the constructor, which differs from
                    // GetGroup1Value.
                    if (_eValType == eStockValuatiionType.Category)
                    {
                        stockResult.Group1 = stockDto.vSGroupName;
                    }
                    else if (_eValType == eStockValuatiionType.Group)
                    {
                        stockResult.Group1 = stockDto.vPGroupName;
                    }

                    if(OnlyOpeningBalance)
                    {
                        // Opening and cost-rate values are rounded to 2 decimals; for example, a
                        // quantity of 3 at a rate of 1.237 gives 3.711, which rounds to 3.71.
                        stockResult.BalanceValue = System.Math.Round((stockDto.dBalanceQty * stockDto.dOpeningRate),2);
                        stockResult.Rate = stockDto.dOpeningRate;
                    }
                    else
                    {
                        switch (_eValPriceType)
                        {
                            case eStockValuationPriceType.CostRate:


                                stockResult.BalanceValue = System.Math.Round((stockDto.dBalanceQty * stockDto.dCostRatePU),2);
                                stockResult.Rate = stockDto.dCostRatePU;
                                break;

                            case eStockValuationPriceType.MRP:

                                // MRP, purchase and sales values are left unrounded.
                                stockResult.BalanceValue = (stockDto.dBalanceQty * stockDto.dItemMRP);
                                stockResult.Rate = stockDto.dItemMRP;
                                break;
                            case eStockValuationPriceType.PurchaseRate:

                                stockResult.BalanceValue = (stockDto.dBalanceQty * stockDto.dPurchaseRate);
                                stockResult.Rate = stockDto.dPurchaseRate;
                                break;
                            case eStockValuationPriceType.SalesRate:

                                stockResult.BalanceValue = (stockDto.dBalanceQty * stockDto.dItemRate);
                                stockResult.Rate = stockDto.dItemRate;
                                break;
                            default:
                                stockResult.BalanceValue = 0;
                                stockResult.Rate = 0;
                                break;

                        }
                    }
                    stockResult.OpeningQty = stockDto.dOpeningQty;
                    stockResult.OpeningRate = stockDto.dOpeningRate;
                    // The opening amount always uses the opening rate, whichever price type valued
                    // the balance.
                    stockResult.OpeningAmount = (stockDto.dOpeningQty * stockDto.dOpeningRate);
                    stockResult.InwardQty = stockDto.dInwardQty;
                    stockResult.OutwardQty = stockDto.dOutwardQty;
                    stockResult.BalanceQty = stockDto.dBalanceQty;
                    result.Add(stockResult);
                }
            }
            else
            {
                
              
                // Any other price type needs a calculated rate per item and location, which
                // StockAvgRate works out with the same valuation options.
                var stockAvgRateReport = new StockAvgRate(this._eValType,
                   this._eValPriceType,
                   this._marketPriceAvailable,
                   this._withLocationGroup,
                   this._companySettings);

                // The three include flags and the before-tax flag are assigned after Clone, so
                // they hold these values whatever Clone set.
                stockAvgRateReport.Clone(this);

                stockAvgRateReport.IncludePurchaseReturn = IncludePurchaseReturn;
                stockAvgRateReport.IncludeSaleReturn = IncludeSaleReturn;
                stockAvgRateReport.StockvaluationBeforeTax = _stockValuationBeforeTax;
                stockAvgRateReport.IncludeProduction = IncludeProduction;
                // Each returned row carries an item, a location and a dCalRate; the join below
                // matches rows on item and location.
                var stockValueList = stockAvgRateReport.StockAGVRate(dbh);

                // Every balance row is kept. For example, a balance of 10 with a dCalRate of
                // 12.345 gives 123.45. A balance of -4 gives a value and rate of 0, as does a
                // balance with no matching rate row (y is null).
                result = stockList
                .LeftOuterJoin(stockValueList,
                                it => new { it.iItemCode, it.iLocationID },
                                ac => new { ac.iItemCode, ac.iLocationID },
                                (x, y) => new CrystalStockValuation
                                {
                                    Location = x.vLocationName,
                                    iItemCode = x.iItemCode,
                                    ItemFullName = x.vItemFullName,
                                    PUnitName = x.vPUnitName,
                                    iLocationID = x.iLocationID,
                                    Barcode = x.vBarcode,
                                    Group1 = GetGroup1Value(x),
                                    OpeningQty = x.dOpeningQty,
                                    OpeningRate = x.dOpeningRate,
                                    OpeningAmount = (x.dOpeningQty * x.dOpeningRate),
                                    InwardQty = x.dInwardQty,
                                    OutwardQty = x.dOutwardQty,
                                    BalanceQty = x.dBalanceQty,
                                    BalanceValue = y == null ? 0 : x.dBalanceQty < 0 ? 0 : System.Math.Round(System.Math.Abs(x.dBalanceQty * y.dCalRate), 2),
                                    Rate = y == null ? 0 : x.dBalanceQty < 0 ? 0 : y.dCalRate,
                                }
                                
                                ).ToList();
                
            }
            result.NotEmptySet();
            // ToList returns a new list built from result.
            return result.ToList();
        }
        /// <summary>
        /// Reads the same balances, except that OnlyOpeningBalance is not passed to the balance
        /// query. After Clone, only the purchase-return, sale-return and before-tax flags are set.
        /// StockAGVRateCalWithBillByBill then builds the result rows from the balance list.
        /// </summary>
        public virtual List<CrystalStockValuation> CreateWithBillBreakUP(DBH dbh)
        {
            var stockbalReport = new StockBalWithOutZeroBalance(this._marketPriceAvailable, this._withLocationGroup);
            stockbalReport.Upto = this.Upto;
            stockbalReport.SelectedLocation = this.LocationSel;
            stockbalReport.ItemSelected = this.ItemsSelected;
            stockbalReport.ItemGroupSelected = this.ProductGroupSel;
            stockbalReport.ItemCategorySelected = this.ProductCategorySel;
            var stockAvgRateReport = new StockAvgRate(this._eValType,
               this._eValPriceType,
               this._marketPriceAvailable,
               this._withLocationGroup,
               this._companySettings);

            stockAvgRateReport.Clone(this);

            stockAvgRateReport.IncludePurchaseReturn = IncludePurchaseReturn;
            stockAvgRateReport.IncludeSaleReturn = IncludeSaleReturn;
            stockAvgRateReport.StockvaluationBeforeTax = _stockValuationBeforeTax;
            var stockList = stockbalReport.GetTableData<StockDTO>(dbh);
            var results = stockAvgRateReport.StockAGVRateCalWithBillByBill(stockList, dbh);
            results.NotEmptySet();
            return results.ToList();
        }
        /// <summary>
        /// Category gives vSGroupName, Group gives vPGroupName and ByBarcode gives the barcode;
        /// Normal and any other value give an empty string.
        /// </summary>
        protected string GetGroup1Value(StockDTO x)
        {
            if (_eValType == eStockValuatiionType.Category)
            {
                return x.vSGroupName;
            }
            else if (_eValType == eStockValuatiionType.Group)
            {
                return x.vPGroupName;
            }
            else if (_eValType == eStockValuatiionType.Normal)
            {
                return "";
            }
            else if(_eValType == eStockValuatiionType.ByBarcode)
            {
                return x.vBarcode;
            }
            else
            {
                return "";
            }
        }
    }

    /// <summary>
    /// One report row. The fields from DocType down describe a single bill and are used when the
    /// valuation is broken down bill by bill.
    /// </summary>
    public class CrystalStockValuation
    {
        public int iItemCode { get; set; }
        public int iLocationID { get; set; }

        public string ItemFullName { get; set; }
        public string Group1 { get; set; }
        public string Location { get; set; }
        public double BalanceQty { get; set; }
        public double Rate { get; set; }
        public double BalanceValue { get; set; }


        public double OpeningRate { get; set; }
        public double OpeningQty { get; set; }
        public double OpeningAmount { get; set; }
        public double InwardQty { get; set; }
        public double OutwardQty { get; set; }
        public string Barcode { get; set; }

        //With Bill Break Up
        public string DocType { get; set; }
        public string Party { get; set; }
        public int DocNo { get; set; }
        public string BillNo { get; set; }
        public System.DateTime DocDate { get; set; }

        public string Remarks { get; set; }

        public double SoldAmount { get; set; }
        public double SoldQtyPU { get; set; }
        public double SoldQtySU { get; set; }
        public double SoldQty { get; set; }

        public double Profit { get; set; }
        public string PUnitName { get; set; }
        public string SUnitName { get; set; }
        public string SaleUnitName { get; set; }
        /// <summary>
        /// Starts every row with -1 IDs, empty strings and zero figures. DocDate is set to the
        /// current time, so a row that is never given a document date carries the time it was
        /// created.
        /// </summary>
        public CrystalStockValuation()
        {
            DocDate = System.DateTime.Now;
            DocNo = -1;
            Remarks = "";

            this.Location = "";
            this.ItemFullName = "";
            this.iItemCode = -1;
            this.Group1 = "";
            this.iLocationID = -1;
            PUnitName = "";
            DocType = "";
            BillNo = "";

            Barcode = "";
            BalanceQty = 0;
            Rate = 0;
            BalanceValue = 0;

            OpeningRate = 0;
            OpeningQty = 0;
            OpeningAmount = 0;
            InwardQty = 0;
            OutwardQty = 0;

            SoldAmount = 0;
            SoldQty = 0;
            Profit = 0;
        }
        /// <summary>
        /// Copies item, balance, opening and bill fields. iLocationID is reset to -1 rather than
        /// copied. Remarks, the sold and profit fields, SUnitName and SaleUnitName are not copied,
        /// so they keep the type defaults: null strings and zero numbers.
        /// </summary>
        public CrystalStockValuation(CrystalStockValuation y)
        {
            iItemCode = y.iItemCode;
            ItemFullName = y.ItemFullName;
            Group1 = y.Group1;
            Location = y.Location;
            PUnitName=y.PUnitName;
            BalanceQty = y.BalanceQty;
            Rate = y.Rate;
            BalanceValue = y.BalanceValue;


            OpeningRate = y.OpeningRate;
            OpeningQty = y.OpeningQty;
            OpeningAmount = y.OpeningAmount;
            InwardQty = y.InwardQty;
            OutwardQty = y.OutwardQty;
            Barcode = y.Barcode;
            DocType = y.DocType;
            Party = y.Party;
            DocNo = y.DocNo;
            BillNo = y.BillNo;
            DocDate = y.DocDate;

            iLocationID = -1;




        }

    }
}
