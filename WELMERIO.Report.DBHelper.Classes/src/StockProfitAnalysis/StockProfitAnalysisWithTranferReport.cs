/*
 * Works out sold quantity, sold amount, cost and profit per item, and per location when location
 * grouping is on. CreateReportData first gets rates from StockAvgRate with this report's filters.
 * It reads sale and sale-return register lines with the same selections and negates the returns so
 * the two sets net against each other. It groups the lines, joins them to the item master and
 * left-joins the rates on item and location. Profit is the sold amount minus the rate times the
 * sold quantity in the primary unit.
 */
using System.Collections.Generic;
using WELMERIO.Report.DBHelper.Classes.StockValuation;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.StockProfitAnalysis
{
    public class StockProfitAnalysisWithTranferReport : GenericReportBase
    {
        private readonly bool _marketPriceAvailable;
        private readonly bool _withLocationGroup;
        private readonly ICompanySettings _companySettings;
        private eStockValuatiionType _eValType;
        private eStockValuationPriceType _eValPriceType;
        /// <summary>
        /// IncludePurchaseReturn and IncludeSaleReturn start false and are later copied into
        /// StockAvgRate, so callers must change them before CreateReportData.
        /// </summary>
        public StockProfitAnalysisWithTranferReport(eStockValuatiionType eValType, eStockValuationPriceType eValPriceType, bool marketPriceAvilable, bool grouplocation, ICompanySettings companySettings)
        {
            _eValType = eValType;
            _eValPriceType = eValPriceType;
            _marketPriceAvailable = marketPriceAvilable;
            _withLocationGroup = grouplocation;
            _companySettings = companySettings;
            IncludePurchaseReturn = false;
            IncludeSaleReturn = false;

        }
        
        public List<CrystalStockValuation> CreateReportData(DBH dbh)
        {
            var q = new StockAvgRate(_eValType, _eValPriceType, _marketPriceAvailable, _withLocationGroup, _companySettings);
            // The return flags and the before-tax setting are assigned after Clone, so those three
            // values come from this report whatever Clone copies.
            q.Clone(this);
            q.IncludePurchaseReturn = IncludePurchaseReturn;
            q.IncludeSaleReturn = IncludeSaleReturn;
            q.StockvaluationBeforeTax = _stockValuationBeforeTax;
            // The rate rows are matched later on iItemCode and iLocationID.
            var billAg = q.StockAGVRate(dbh);
            // Sales and sale returns get the same group, category, item, location and date
            // selections, so both sets cover the same range and net correctly.
            var saleReg = new SaleRegisterBillData(eMainReportType.ePetroleumSaleRegisterSummary);
            saleReg.SelectedProductGroup = ProductGroupSel;
            saleReg.SelectedProductCategory = ProductCategorySel;
            saleReg.SelectedItem = ItemsSelected;
            saleReg.SelectedItemLvlLocation = LocationSel;
            saleReg.Upto = Upto;
            saleReg.From = From;
            var saleRegRE = new SaleReturnRegisterBillData(eMainReportType.ePetroleumSaleReturnRegisterSummary);
            saleRegRE.SelectedProductGroup = ProductGroupSel;
            saleRegRE.SelectedProductCategory = ProductCategorySel;
            saleRegRE.SelectedItem = ItemsSelected;
            saleRegRE.SelectedItemLvlLocation = LocationSel;
            saleRegRE.Upto = Upto;
            saleRegRE.From = From;

            var a = saleReg.GetBillRegisterItemsData(dbh);
            
            // Materialised into a list because TransposeBills changes these objects in place, and
            // the negated objects are the ones merged below.
            var saleReturnItems = saleRegRE.GetBillRegisterItemsData(dbh).ToList();

            List<BillItemDTO> items = a.ToList();
            
           
            // Negating the returns makes the sums below net figures. Sold 10 for 500 with 2
            // returned for 100 becomes -2 and -100, which group to 8 and 400.
            TransposeBills(saleReturnItems);
            // Union drops elements that are equal under BillItemDTO's equality; the grouping then
            // sums what remains for each key.
            items = items.Union(saleReturnItems).ToList();

            IEnumerable<BillItemDTO> itAss;

            // With location grouping the key includes location id and name, so one result row
            // exists per item per location.
            if (_withLocationGroup)
            {
                itAss = from it in items
                        group it by new { it.iItemCode, it.vItemFullName, it.vLocationName, it.iLocationID, it.vPGroupName, it.vSGroupName, it.vPUnitName }
                            into ac
                        select new BillItemDTO
                        {
                            // This branch also sums dMainQty, so SoldQty is filled when grouping by
                            // location.
                            iItemCode = ac.Key.iItemCode,
                            vItemFullName = ac.Key.vItemFullName,
                            iLocationID = ac.Key.iLocationID,
                            vLocationName = ac.Key.vLocationName,
                            dMainQtyPU = ac.Sum(tt => tt.dMainQtyPU),
                            dMainQty = ac.Sum(tt => tt.dMainQty),
                            dProductValue = ac.Sum(tt => tt.dProductValue),
                            dTaxableValue = ac.Sum(tt => tt.dTaxableValue),
                            dNetTotal = ac.Sum(tt => tt.dNetTotal),
                            vPGroupName = ac.Key.vPGroupName,
                            vSGroupName = ac.Key.vSGroupName,
                            vUnitName = ac.Key.vPUnitName
                        };
            }
            else
            {
                // Without location grouping, lines from all locations add into one row per item,
                // marked with iLocationID -1. The later join on item and location therefore
                // matches only a rate row whose iLocationID is also -1.
                itAss = from it in items
                        group it by new { it.iItemCode, it.vItemFullName, it.vPGroupName, it.vSGroupName, it.vPUnitName } into ac
                        select new BillItemDTO
                        {
                            iItemCode = ac.Key.iItemCode,
                            vItemFullName = ac.Key.vItemFullName,
                            iLocationID = -1,
                            dMainQtyPU = ac.Sum(tt => tt.dMainQtyPU),
                            dMainQty = ac.Sum(tt => tt.dMainQty),
                            dProductValue = ac.Sum(tt => tt.dProductValue),
                            dTaxableValue = ac.Sum(tt => tt.dTaxableValue),
                            dNetTotal = ac.Sum(tt => tt.dNetTotal),
                            vPGroupName = ac.Key.vPGroupName,
                            vSGroupName = ac.Key.vSGroupName,
                            vUnitName = ac.Key.vPUnitName
                        };
            }

            // The item master supplies barcode, groups, rates and unit names for the join below.
            var il = new ItemMasterSQL(false, false);
            var itemMaster = il.GetTableData<ItemsDTO>(dbh);

            // Join is an inner join, so a grouped item with no item master row is left out.
            // SoldAmount takes the taxable value when valuing before tax, else the net total. In
            // the left join a missing rate row reaches GetRate as null. With a rate of 40,
            // SoldQtyPU 8 and SoldAmount 400, BalanceValue is 320 and Profit is 80.
            var crystalObjct = itAss.Join(itemMaster, it => it.iItemCode, ac => ac.iItemCode,
                                                        (x, y) => new ItemMasterData
                                                        {
                                                            iLocationID = x.iLocationID,
                                                            Location = x.vLocationName,
                                                            iItemCode = x.iItemCode,
                                                            ItemFullName = x.vItemFullName,
                                                            Barcode = y.vBarcode,
                                                            PGroupID = y.iPGroupCode,
                                                            PGroup = y.vPGroupName,
                                                            SGroup = y.vSGroupName,
                                                            OpeningRate = y.dOpeningRate,
                                                            PurchaseRate = y.dPurchaseRate,
                                                            PUnitName = y.vPUnitName,
                                                            SUnitName = y.vSUnitName,
                                                            SaleUnitName = x.vUnitName,
                                                            SoldQtyPU = x.dMainQtyPU,
                                                            SoldQty = x.dMainQty,
                                                            SoldAmount = (_stockValuationBeforeTax) ? x.dTaxableValue : x.dNetTotal,
                                                        })
                                                        .LeftOuterJoin(billAg, it => new { it.iItemCode, it.iLocationID }, ac => new { ac.iItemCode, ac.iLocationID },
                                                        (x, y) => new CrystalStockValuation
                                                        {
                                                            Location = x.Location,
                                                            iItemCode = x.iItemCode,
                                                            ItemFullName = x.ItemFullName,
                                                            PUnitName = x.PUnitName,
                                                            SUnitName = x.SUnitName,
                                                            SaleUnitName = x.SaleUnitName,
                                                            iLocationID = x.iLocationID,
                                                            Barcode = "",
                                                            Group1 = GetGroup1Value(x),
                                                            SoldQtyPU = x.SoldQtyPU,
                                                            SoldQty = x.SoldQty,
                                                            SoldAmount = x.SoldAmount,
                                                            Rate = GetRate(x, y),
                                                            BalanceValue = GetRate(x, y) * x.SoldQtyPU,
                                                            Profit = x.SoldAmount - (GetRate(x, y) * x.SoldQtyPU)
                                                        }).ToList();
            crystalObjct.NotEmptySet();
            return crystalObjct;
        }

        /// <summary>
        /// Product-group valuation returns the secondary group name and sub-location-group
        /// valuation returns the primary group name. Every other valuation type returns an empty
        /// string.
        /// </summary>
        private string GetGroup1Value(ItemMasterData x)
        {
            if (_eValType == eStockValuatiionType.eStockValuationByProductGroup) return x.SGroup;
            if (_eValType == eStockValuatiionType.eStockValuationBySubLocationGroup) return x.PGroup;
            if (_eValType == eStockValuatiionType.eStockValuationNone) return "";
            return "";
        }

        /// <summary>
        /// Changes the caller's objects in place, flipping the sign of eight quantity and value
        /// fields; fields not listed keep their sign.
        /// </summary>
        private void TransposeBills(List<BillItemDTO> items)
        {
            foreach (var t in items)
            {
                t.dMainQtyPU = t.dMainQtyPU*-1;
                t.dMainQty = t.dMainQty*-1;
                t.dMainQtySU = t.dMainQtySU*-1;
                t.dProductValue = t.dProductValue*-1;
                t.dTaxableValue = t.dTaxableValue*-1;
                t.dTaxTotal = t.dTaxTotal*-1;
                t.dNetTotal = t.dNetTotal*-1;
                t.dDiscountTotal = t.dDiscountTotal*-1;
            }
        }

        /// <summary>
        /// Average-rate pricing needs a matched rate row and gives 0 without one. Last-purchase
        /// pricing uses the item master's PurchaseRate and ignores y. Any other price type gives 0,
        /// so BalanceValue is 0 and Profit equals SoldAmount.
        /// </summary>
        private double GetRate(ItemMasterData x,StockValuationDTO y)
        {
            if (_eValPriceType == eStockValuationPriceType.eByAverageRate)
            {
                if (y == null)return 0;
                return y.dCalRate;
            }

            if (_eValPriceType == eStockValuationPriceType.eByLastPriPrice)
            {
                return x.PurchaseRate;
            }
            return 0;
        }

        /// <summary>
        /// Intermediate row between the item master join and the rate join. Its string fields start
        /// empty but are overwritten with whatever the join supplies.
        /// </summary>
        private class ItemMasterData
        {
            public int iLocationID;
            public string Location="";
            public int iItemCode;
            public string ItemFullName = "";
            public string Barcode="";

            public int PGroupID;
            public string PGroup="";
            public string SGroup = "";
            public double OpeningRate;
            public double PurchaseRate;
            public string PUnitName="";
            public string SUnitName="";
            public string SaleUnitName="";
            public double SoldQtyPU;
            public double SoldQty;
            public double SoldAmount;

        }
    }

   
}
