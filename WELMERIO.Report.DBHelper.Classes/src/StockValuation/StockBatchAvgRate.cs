/*
 * Builds batch-level stock totals and an average rate per item by reading opening balances,
 * purchases, optional sale and purchase returns, stock adjustments that add stock and, when
 * locations are kept apart, incoming stock transfers. Each source has its own query object, given
 * the item, group, category, batch and location selections from the report base, and every source
 * except the opening balances is also limited by Upto. Rows from each source become
 * StockValuationDTO entries grouped per location, item and batch, and those entries are then
 * merged again, so the rate is total amount over total quantity. The constructor clears both
 * return flags, so returns are left out unless a caller sets the flags before calling
 * StockBatchAGVRate.
 */
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.StockValuation
{
    class StockBatchAvgRate : GenericReportBase
    {
        private bool _marketPriceAvailable;
        /// <summary>
        /// When true, totals stay per location and transfers are read; when false, locations are
        /// merged and transfers are skipped.
        /// </summary>
        private bool _withLocationGroup;
        private WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings _companySettings;
        private WELMERIO.Report.ReportingBase.Classes.eStockValuatiionType _eValType;
        /// <summary>
        /// Chooses where FormBillObject takes its rate from: the item master, or the bill's own
        /// value.
        /// </summary>
        private WELMERIO.Report.ReportingBase.Classes.eStockValuationPriceType _eValPriceType;

        public StockBatchAvgRate(WELMERIO.Report.ReportingBase.Classes.eStockValuatiionType eValType,
             WELMERIO.Report.ReportingBase.Classes.eStockValuationPriceType eValPriceType,
            bool marketPriceAvilable, bool grouplocation,WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings companySettings
            
            )
        {
            _eValType = eValType;
            _eValPriceType = eValPriceType;
            _marketPriceAvailable = marketPriceAvilable;
            _withLocationGroup = grouplocation;
            _companySettings = companySettings;
            IncludePurchaseReturn = false;
            IncludeSaleReturn = false;
        }

        /// <summary>
        /// Reads every stock source with the selections set on this object and returns a lazy LINQ
        /// query, so the final sums are computed again each time the result is enumerated.
        /// </summary>
        public IEnumerable<StockValuationDTO> StockBatchAGVRate(WELMERIO.Shared.SQLClient.DBH dbh)
        {

            
            // These stay null unless the matching Include flag is set, and every later use sits
            // behind the same flag.
            List<BillItemDTO> saleReturnList = null;
            List<BillItemDTO> purchaseReturnList = null;

            // Opening balances are fetched at once and carry no Upto filter, unlike the other
            // sources.
            var itemWiseOpeningItemBatch = new WELMERIO.Report.DBHelper.Classes.ItemOpening.ItemBatchOpeningSQL(_withLocationGroup)
            {
                SelectedLocation = LocationSel,
                ItemSelected = ItemsSelected,
                ItemGroupSelected = ProductGroupSel,
                ItemCategorySelected = ProductCategorySel,
                ItemBatchSelected = ItemsBatchSelected
            }.GetTransactionBillData(dbh);


            var purchaseRegisterBillData = new PurchaseRegisterBillDataWithBatch(WELMERIO.Report.ReportingBase.Classes.eMainReportType.PURCHASE_REGISTER)
            {
                SelectedProductGroup = ProductGroupSel,
                SelectedProductCategory = ProductCategorySel,
                SelectedItem = ItemsSelected,
                SelectedItemLvlLocation = LocationSel,
                Upto = Upto,
                SelectedProductBatch = ItemsBatchSelected
            };
            var purchaseReturnRegisterBillData = new PurchaseReturnRegisterBillDataWithBatch(WELMERIO.Report.ReportingBase.Classes.eMainReportType.PURCHASE_RETURN_REGISTER)
            {
                SelectedProductGroup = ProductGroupSel,
                SelectedProductCategory = ProductCategorySel,
                SelectedItem = ItemsSelected,
                SelectedItemLvlLocation = LocationSel,
                Upto = Upto,
                SelectedProductBatch = ItemsBatchSelected
            };

            var saleReturnRegisterBillData = new SaleReturnRegisterBillDataWithBatch(WELMERIO.Report.ReportingBase.Classes.eMainReportType.SALE_RETURN_REGISTER)
            {
                SelectedProductGroup = ProductGroupSel,
                SelectedProductCategory = ProductCategorySel,
                SelectedItem = ItemsSelected,
                SelectedItemLvlLocation = LocationSel,
                Upto = Upto,
                SelectedProductBatch = ItemsBatchSelected
            };

            var itemBatchAdjustment = new WELMERIO.Report.DBHelper.Classes.StockAdjustment.StockBatchAdjustmentTranSQL(_withLocationGroup)
            {
                SelectedLocation = LocationSel,
                ItemSelected = ItemsSelected,
                ItemGroupSelected = ProductGroupSel,
                ItemCategorySelected = ProductCategorySel,
                Upto = Upto,
                ItemBatchSelected = ItemsBatchSelected,

            };

            // Transfers are filtered on their destination location, so only stock arriving at a
            // selected location is read.
            var itemBatchTransfer = new WELMERIO.Report.DBHelper.Classes.StockTransferData.StockBatchTransferSQL()
            {
                DestinationLocationID = LocationSel,
                ItemSelected = ItemsSelected,
                ItemGroupSelected = ProductGroupSel,
                ItemCategorySelected = ProductCategorySel,
                Upto = Upto,
                ItemBatchSelected = ItemsBatchSelected
            };

            // Stays null unless _withLocationGroup is true, and the loop at the end checks the
            // same flag.
            IEnumerable<WELMERIO.Report.DBHelper.Classes.StockTransferData.StockBatchTransferDocItemDTO> transferData = null;


            var purchaseBill = purchaseRegisterBillData.GetBillRegisterItemsData(dbh);


            if (IncludePurchaseReturn)
            {
                purchaseReturnList = purchaseReturnRegisterBillData.GetBillRegisterItemsData(dbh).ToList();
            }

            if (IncludeSaleReturn)
            {
                saleReturnList = saleReturnRegisterBillData.GetBillRegisterItemsData(dbh);
            }

            var transferAdjustmentData = itemBatchAdjustment.GetTransactionBillItemsData(dbh);

            if (_withLocationGroup)
            {
                transferData = itemBatchTransfer.GetTransactionBillItemData(dbh);
            }

            var returnData = new List<StockValuationDTO>();

            // Purchases add stock: quantity is the batch total, and value is the taxable amount
            // alone when _stockValuationBeforeTax is set, or taxable plus tax otherwise, e.g.
            // taxable 1000 with tax 180 gives 1000 or 1180.
            foreach (var k in purchaseBill.GroupBy(it => new { it.iLocationID, it.iItemCode, it.vBatchName }))
            {
                var s = new StockValuationDTO();
                s.BatchName = k.Key.vBatchName;
                s.iItemCode = k.Key.iItemCode;
                s.iLocationID = k.Key.iLocationID;
                s.dQtyPU = k.Sum(ac => ac.dBatchTotalQtyPU);
                s.dAmountValue = _stockValuationBeforeTax ? k.Sum(tt => tt.dTaxableValue) : k.Sum(tt => tt.dTaxableValue) + k.Sum(tt => tt.dTaxTotal);
                returnData.Add(s);
            }

            if (IncludeSaleReturn)
            {
                // Sale returns keep a positive sign, so they raise both quantity and value.
                foreach (var k in saleReturnList.GroupBy(it => new { it.iItemCode, it.iLocationID, it.vBatchName }))
                {
                    var s = new StockValuationDTO();
                    s.iItemCode = k.Key.iItemCode;
                    s.BatchName = k.Key.vBatchName;
                    s.iLocationID = k.Key.iLocationID;
                    s.dQtyPU = k.Sum(ac => ac.dBatchTotalQtyPU);
                    s.dAmountValue = _stockValuationBeforeTax ? k.Sum(tt => tt.dTaxableValue) : k.Sum(tt => tt.dTaxableValue) + k.Sum(tt => tt.dTaxTotal);
                    returnData.Add(s);
                }
            }

            if (IncludePurchaseReturn)
            {
                foreach (var k in purchaseReturnList.GroupBy(it => new { it.iItemCode, it.iLocationID, it.vBatchName }))
                {
                    var st = new StockValuationDTO();
                    st.iItemCode = k.Key.iItemCode;
                    st.BatchName = k.Key.vBatchName;
                    st.iLocationID = k.Key.iLocationID;
                    // Purchase returns are negated so they lower the totals, e.g. 3 units worth
                    // 150 become -3 and -150.
                    st.dQtyPU = k.Sum(ac => ac.dBatchTotalQtyPU) * -1;
                    st.dAmountValue = (_stockValuationBeforeTax ? k.Sum(tt => tt.dTaxableValue) : k.Sum(tt => tt.dTaxableValue) + k.Sum(tt => tt.dTaxTotal)) * -1;
                    returnData.Add(st);
                }
            }



            // Only adjustment rows marked "+" are read. The location is nullable here, and .Value
            // throws on a row without one.
            foreach (var k in transferAdjustmentData.Where(it => it.cAddLess == "+").GroupBy(it => new { it.iItemCode, it.iLocationID, it.vBatchName }))
            {
                var s = new StockValuationDTO();
                s.iItemCode = k.Key.iItemCode;
                s.BatchName = k.Key.vBatchName;
                s.iLocationID = k.Key.iLocationID.Value;
                s.dQtyPU = k.Sum(ac => ac.dBatchTotalQtyPU);
                s.dAmountValue = k.Sum(it => it.dAmount);
                returnData.Add(s);
            }

            if (_withLocationGroup)
            {
                // Transfers are keyed by destination location, so each one is counted as incoming
                // stock at the receiving location.
                foreach (var k in transferData.GroupBy(it => new { it.iItemCode, it.iDestinationLocationID, it.vBatchName }))
                {
                    var s = new StockValuationDTO();
                    s.iItemCode = k.Key.iItemCode;
                    s.BatchName = k.Key.vBatchName;
                    s.iLocationID = k.Key.iDestinationLocationID;
                    s.dQtyPU = k.Sum(ac => ac.dBatchTotalQtyPU);
                    s.dAmountValue = k.Sum(it => it.dBatchAmount);
                    returnData.Add(s);
                }
            }

            // Opening rows are added one by one without grouping, dated at the start of the
            // financial year and marked as OPENING with show ID -1; these extra fields are not
            // carried into the merged result.
            foreach (var it in itemWiseOpeningItemBatch)
            {
                var s = new StockValuationDTO();
                s.dteDocDate = _companySettings.StartOfFinancialYear;
                s.iShowDoc = -1;
                s.vDocType = "OPENING";
                s.iItemCode = it.iItemCode;
                s.iLocationID = it.iLocationID;
                s.dQtyPU = it.dQtyPU;
                s.dAmountValue = it.dOpeningValue;
                s.BatchName = it.vBatchName;
                s.BatchID = it.iBatchID;
                returnData.Add(s);
            }

            if (_withLocationGroup)
            {
                // Merges all sources per location, item and batch. For example, opening 10 units
                // at 500 plus a purchase return of -2 at -100 gives quantity 8, value 400 and rate
                // 50. A zero total quantity gives rate 0 and avoids dividing by zero.
                return returnData.GroupBy(it => new { it.iLocationID, it.iItemCode, it.BatchName })
                    .Select(it => new StockValuationDTO
                    {
                        iItemCode = it.Key.iItemCode,
                        BatchName = it.Key.BatchName,
                        iLocationID = it.Key.iLocationID,
                        dQtyPU = it.Sum(ac => ac.dQtyPU),
                        dCalRate = it.Sum(ac => ac.dQtyPU) == 0 ? 0 : it.Sum(ac => ac.dAmountValue) / it.Sum(ac => ac.dQtyPU),
                        dAmountValue = it.Sum(ac => ac.dAmountValue)
                    });
            }
            else
            {
                // Without location grouping, the same merge runs across all locations per item and
                // batch, and the result leaves iLocationID at its default.
                return returnData.GroupBy(it => new { it.iItemCode, it.BatchName })
                    .Select(it => new StockValuationDTO
                    {
                        iItemCode = it.Key.iItemCode,
                        BatchName = it.Key.BatchName,
                        dQtyPU = it.Sum(ac => ac.dQtyPU),
                        dCalRate = it.Sum(ac => ac.dQtyPU) == 0 ? 0 : it.Sum(ac => ac.dAmountValue) / it.Sum(ac => ac.dQtyPU),
                        dAmountValue = it.Sum(ac => ac.dAmountValue)
                    });
            }

            


            
        }

        /// <summary>
        /// Turns one bill line into a CrystalStockValuation row. The quantity comes from the bill,
        /// the rate comes from the item master or from the bill's value depending on
        /// _eValPriceType, and the grouping column depends on _eValType.
        /// </summary>
        private CrystalStockValuation FormBillObject(BillItemDTO t,StockDTO item, bool invertPrice,string bill)
        {
            var r = new CrystalStockValuation();
            r.DocType = ( bill);
            r.DocNo = t.iShowID;
            // The bill number joins the document type and the show ID padded to four digits, e.g.
            // "SR" and 12 give "SR 0012".
            r.BillNo = r.DocType + " " + t.iShowID.ToString("0000");

            // invertPrice flips the sign so that stock leaving through this bill lowers the
            // balance.
            if (invertPrice)
            {
                r.BalanceQty = t.dMainQtyPU * -1;

            }
            else
            {
                r.BalanceQty = t.dMainQtyPU;
            }

            // For the four master-price types, the value is quantity times the chosen rate, so it
            // keeps the sign of the quantity.
            if (_eValPriceType == WELMERIO.Report.ReportingBase.Classes.eStockValuationPriceType.AVG_COST_RATE)
            {
                r.Rate =item.dCostRatePU;
                r.BalanceValue = r.BalanceQty * r.Rate;
            }
            else if (_eValPriceType == WELMERIO.Report.ReportingBase.Classes.eStockValuationPriceType.ITEM_MRP)
            {
                r.Rate = item.dItemMRP;
                r.BalanceValue = r.BalanceQty * r.Rate;
            }
            else if (_eValPriceType == WELMERIO.Report.ReportingBase.Classes.eStockValuationPriceType.PURCHASE_RATE)
            {
                r.Rate = item.dPurchaseRate;
                r.BalanceValue = r.BalanceQty * r.Rate;
            }
            else if (_eValPriceType == WELMERIO.Report.ReportingBase.Classes.eStockValuationPriceType.SALE_RATE)
            {
                r.Rate = item.dItemRate;
                r.BalanceValue = r.BalanceQty * r.Rate;
            }
            else
            {
                // Any other price type values the row from the bill itself, before or after tax,
                // negated together with the quantity when invertPrice is set.
                if (invertPrice)
                {
                    r.BalanceValue = (_stockValuationBeforeTax ? t.dTaxableValue : t.dTaxableValue + t.dTaxTotal) * -1;
                }else
                {
                    r.BalanceValue = _stockValuationBeforeTax ? t.dTaxableValue : t.dTaxableValue + t.dTaxTotal;
                }
              
                // The rate is derived back from value over quantity, so it stays positive when
                // both are negated.
                r.Rate = r.BalanceValue / r.BalanceQty;
            }

            
           // Group1 is filled only for product-group or sales-group valuation and keeps its
           // default for any other type.
           if (_eValType == WELMERIO.Report.ReportingBase.Classes.eStockValuatiionType.PGROUP_WISE)
            {
                r.Group1 = item.vPGroupName;
            }else if (_eValType == WELMERIO.Report.ReportingBase.Classes.eStockValuatiionType.SGROUP_WISE)
            {
                r.Group1 = item.vSGroupName;
            }
                // The rest of the fields are copied directly: the party ledger becomes the remark,
                // and the date, item and location come from the bill line.
                r.Remarks = t.vPartyLedger;
            r.DocDate = t.dteBillDocDate;
            r.iItemCode = t.iItemCode;
            r.ItemFullName = t.vItemFullName;
            r.Location = t.vLocationName;
            r.PUnitName = item.vPUnitName;
            r.iLocationID = t.iLocationID;
            return r;


        }
    }

}
