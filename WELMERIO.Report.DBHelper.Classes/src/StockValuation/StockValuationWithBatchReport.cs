/*
 * Extends the stock valuation report to one row per item, location and batch, adding the batch
 * name and an expiry text to each row. CreateReportDataWithBatch follows the same two paths as the
 * base CreateReportData. Fixed price types and opening-only runs price each batch balance from
 * rates on the balance row. Other price types take calculated rates from StockBatchAvgRate, joined
 * on item, location and batch name. Unlike the base report, no value is rounded here, and the
 * opening figures use the valuation rate in the fixed-rate path and the row's dItemRate in the
 * average-rate path.
 */
using System.Collections.Generic;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System.Linq;



namespace WELMERIO.Report.DBHelper.Classes.StockValuation
{

    //Stock valuation with batch
    public class StockValuationWithBatchReport : StockValuationReport
    {

        /// <summary>
        /// Hands every option to the base constructor; this class keeps no state of its own.
        /// </summary>
        public StockValuationWithBatchReport(eStockValuatiionType eValType,
                                    eStockValuationPriceType eValPriceType,
                                    bool marketPriceAvilable,
                                    bool grouplocation,
                                    ICompanySettings companySettings)
            : base(eValType, eValPriceType, marketPriceAvilable, grouplocation, companySettings)
        {

        }
        public List<CrystalStockValuationWithBatch> CreateReportDataWithBatch(DBH dbh)
        {
            List<CrystalStockValuationWithBatch> result = null;
            // Uses the same selections as the base report plus ItemsBatchSelected; the true and
            // false arguments are passed as given.
            var stockbalReport = new StockWithBatchBalWithOutZeroBalance(this._marketPriceAvailable, this._withLocationGroup,true,false);
            stockbalReport.Upto = this.Upto;
            stockbalReport.SelectedLocation = this.LocationSel;
            stockbalReport.ItemSelected = this.ItemsSelected;
            stockbalReport.ItemGroupSelected = this.ProductGroupSel;
            stockbalReport.ItemCategorySelected = this.ProductCategorySel;
            stockbalReport.ItemBatchSelected = this.ItemsBatchSelected;
            stockbalReport.OnlyOpeningBalance = OnlyOpeningBalance;
            // Each balance row is one batch of one item at one location.
            var stockList = stockbalReport.GetTableData<StockBatchDTO>(dbh);
            // Same branch condition as the base report: an opening-only run always takes the
            // fixed-rate path.
            if (_eValPriceType == eStockValuationPriceType.CostRate
                || _eValPriceType == eStockValuationPriceType.MRP
                || _eValPriceType == eStockValuationPriceType.PurchaseRate
                || _eValPriceType == eStockValuationPriceType.SalesRate
                || OnlyOpeningBalance)
            {
                result = new List<CrystalStockValuationWithBatch>();
                foreach (var stockDto in stockList)
                {
                    var stockResult = new CrystalStockValuationWithBatch();
                    stockResult.iItemCode = stockDto.iItemCode;
                    stockResult.ItemFullName = stockDto.vItemFullName;
                    stockResult.iLocationID = stockDto.iLocationID;
                    stockResult.Location = stockDto.vLocationName;
                    stockResult.Barcode = stockDto.vBarcode;
                    stockResult.BalanceQty = stockDto.dBalanceQty;
                    // As in the base report, Group1 is set only for Category and Group, so
                    // ByBarcode leaves it empty here.
                    if (_eValType == eStockValuatiionType.Category)
                    {
                        stockResult.Group1 = stockDto.vSGroupName;
                    }
                    else if (_eValType == eStockValuatiionType.Group)
                    {
                        stockResult.Group1 = stockDto.vPGroupName;
                    }

                    if (OnlyOpeningBalance)
                    {
                        // The opening-only value is left unrounded.
                        stockResult.BalanceValue = (stockDto.dBalanceQty * stockDto.dOpeningRate);
                        stockResult.Rate = stockDto.dOpeningRate;
                    }
                    else
                    {
                        // No default case is needed: this branch is entered only for the four
                        // fixed price types or for an opening-only run, and an opening-only run
                        // skips the switch.
                        switch (_eValPriceType)
                        {
                            case eStockValuationPriceType.CostRate:


                                stockResult.BalanceValue = stockDto.dBalanceQty * stockDto.dCostRatePU;
                                stockResult.Rate = stockDto.dCostRatePU;
                                break;

                            case eStockValuationPriceType.MRP:

                                stockResult.BalanceValue = stockDto.dBalanceQty * stockDto.dMRP;
                                stockResult.Rate = stockDto.dMRP;
                                break;
                            case eStockValuationPriceType.PurchaseRate:

                                // Purchase, sales and cost rates are read from the batch row's
                                // per-unit fields.
                                stockResult.BalanceValue = (stockDto.dBalanceQty * stockDto.dPurRatePU);
                                stockResult.Rate = stockDto.dPurRatePU;
                                break;
                            case eStockValuationPriceType.SalesRate:

                                stockResult.BalanceValue = stockDto.dBalanceQty * stockDto.dSalRatePU;
                                stockResult.Rate = stockDto.dSalRatePU;
                                break;

                        }
                    }
                    // Opening rate and amount reuse the rate that valued the balance; for example,
                    // an opening quantity of 5 at a cost rate of 20 gives an opening amount of
                    // 100.
                    stockResult.OpeningRate = stockResult.Rate;
                    stockResult.OpeningAmount = stockDto.dOpeningQty * stockResult.Rate;
                    stockResult.OpeningQty = stockDto.dOpeningQty;
                    stockResult.InwardQty = stockDto.dInwardQty;
                    stockResult.OutwardQty = stockDto.dOutwardQty;
                    stockResult.BalanceQty = stockDto.dBalanceQty;
                    stockResult.BatchName = stockDto.vBatchName;
                    // The expiry text is day/month/year, or empty when the batch has no date.
                    stockResult.TextExpDate = stockDto.dteBatchDate == null ? "" : stockDto.dteBatchDate.Value.ToString("dd/MM/yyyy");
                    // BatchDate is set only when the batch has a date; otherwise it keeps the
                    // value the row was created with.
                    if (stockDto.dteBatchDate != null)
                    {
                        stockResult.BatchDate = stockDto.dteBatchDate.Value;

                    }
                    result.Add(stockResult);
                }
            }
            else
            {


                // Rates are calculated per batch, with the same valuation options as the base
                // report.
                var stockAvgRateReport = new StockBatchAvgRate(this._eValType,
                   this._eValPriceType,
                   this._marketPriceAvailable,
                   this._withLocationGroup,
                   this._companySettings);

                stockAvgRateReport.Clone(this);

                stockAvgRateReport.IncludePurchaseReturn = IncludePurchaseReturn;
                stockAvgRateReport.IncludeSaleReturn = IncludeSaleReturn;
                // After Clone, only these three flags are set on the batch rate calculation.
                stockAvgRateReport.StockvaluationBeforeTax = _stockValuationBeforeTax;
                var stockValueList = stockAvgRateReport.StockBatchAGVRate(dbh);

                // The batch name is part of the join key, so two batches of one item at one
                // location each match their own rate row. A balance of 8 with a dCalRate of 2.5
                // gives 20, unrounded; a negative balance or a missing rate row gives 0.
                result = stockList
                .LeftOuterJoin(stockValueList,
                                it => new { it.iItemCode, it.iLocationID,it.vBatchName },
                                ac => new { ac.iItemCode, ac.iLocationID ,ac.vBatchName},
                                (x, y) => new CrystalStockValuationWithBatch
                                {
                                    Location = x.vLocationName,
                                    iItemCode = x.iItemCode,
                                    ItemFullName = x.vItemFullName,
                                    PUnitName=x.vPUnitName,
                                    iLocationID = x.iLocationID,
                                    Barcode = x.vBarcode,
                                    Group1 = GetGroup1Value(x),
                                    OpeningQty = x.dOpeningQty,
                                    OpeningRate = x.dItemRate,
                                    OpeningAmount = x.dOpeningQty * x.dItemRate,
                                    InwardQty = x.dInwardQty,
                                    OutwardQty = x.dOutwardQty,
                                    BalanceQty = x.dBalanceQty,
                                    BatchName=x.vBatchName,
                                    TextExpDate = x.dteBatchDate == null ? "" : x.dteBatchDate.Value.ToString("dd/MM/yyyy"),
                                    BalanceValue = y == null ? 0 : x.dBalanceQty < 0 ? 0 : System.Math.Abs(x.dBalanceQty * y.dCalRate),
                                    Rate = y == null ? 0 : x.dBalanceQty < 0 ? 0 : y.dCalRate
                                }

                                ).ToList();

            }
            result.NotEmptySet();
            return result.ToList();


        }

        public List<CrystalStockValuationWithBatch> CreateWithBillBreakUPAndBatch(DBH dbh)
        {

            return null;
        }
    }
}
