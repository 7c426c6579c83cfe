/*
 * Builds stock valuation figures for the selected items, item groups, item categories and
 * locations, up to the Upto date. StockAGVRate collects quantity and value rows from opening
 * stock, purchases, and optionally sale returns, purchase returns, "+" stock adjustment entries
 * and incoming transfers. It then sums them per item, or per location and item, into a weighted
 * average rate. StockAGVRateCalWithBillByBill takes a set of StockDTO balance rows and gathers the
 * same kinds of documents into one CrystalStockValuation line each, with a rate and value set by
 * the chosen price type. FormBillObject builds those lines for bill items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.DBHelper.Classes.StockAdjustment;
using WELMERIO.Report.DBHelper.Classes.StockTransferData;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.DBHelper.Classes.StockValuation
{
    class StockAvgRate : GenericReportBase
    {
        bool _marketPriceAvailable = false;
        /// <summary>
        /// When true, rows are kept apart per location and stock transfers are read. When false,
        /// StockAGVRate totals per item only, and the bill-by-bill method relabels every fetched
        /// line with location -1.
        /// </summary>
        bool _withLocationGroup = false;
        ICompanySettings _companySettings;
        /// <summary>
        /// Decides which group name, product group or sales group, is copied into Group1 on each
        /// bill-by-bill line. Any other value leaves Group1 unset.
        /// </summary>
        private eStockValuatiionType _eValType;
        /// <summary>
        /// Picks where a bill-by-bill line's rate comes from: a fixed rate on the balance row
        /// (cost, MRP, purchase or sales), or, for any other value, the document's own amount
        /// divided by its quantity.
        /// </summary>
        private eStockValuationPriceType _eValPriceType;

        /// <summary>
        /// Only stores its arguments and sets flags. No data is read until one of the two public
        /// methods is called with a DBH.
        /// </summary>
        public StockAvgRate(eStockValuatiionType eValType, eStockValuationPriceType eValPriceType, bool marketPriceAvilable, bool grouplocation, ICompanySettings companySettings)
        {
            _eValType = eValType;
            _eValPriceType = eValPriceType;
            _marketPriceAvailable = marketPriceAvilable;
            _withLocationGroup = grouplocation;
            _companySettings = companySettings;
            // Both return kinds start switched off, so the return queries and return rows are
            // skipped unless these flags are changed after construction.
            IncludePurchaseReturn = false;
            IncludeSaleReturn = false;
        }

        public IEnumerable<StockValuationDTO> StockAGVRate(DBH dbh)
        {

            // These stay null unless the matching flag is set. They are read only under the same
            // flag further down.
            var saleReturnBillItems = default(List<BillItemDTO>);
            var prchaseReturnItems  = default(List<BillItemDTO>);
            var stockTransferData = default(IEnumerable<StockTransferDocItemDTO>);

            // Opening stock is always read, whatever the flags, and later adds one row per opening
            // record.
            var opening = new Classes.ItemOpening.ItemOpeningSQL(_withLocationGroup) { SelectedLocation = LocationSel, ItemSelected = ItemsSelected, ItemGroupSelected = ProductGroupSel, ItemCategorySelected = ProductCategorySel }.GetTransactionBillData(dbh);
            var purchase = new PurchaseRegisterBillData(eMainReportType.PURCHASE) { SelectedProductGroup = this.ProductGroupSel, SelectedProductCategory = this.ProductCategorySel, SelectedItem = this.ItemsSelected, SelectedItemLvlLocation = this.LocationSel, Upto = Upto };
            var purchaseReturn = new PurchaseReturnRegisterBillData(eMainReportType.PURCHASERETURN) { SelectedProductGroup = this.ProductGroupSel, SelectedProductCategory = this.ProductCategorySel, SelectedItem = this.ItemsSelected, SelectedItemLvlLocation = this.LocationSel, Upto = Upto };
            var saleReturn = new SaleReturnRegisterBillData(eMainReportType.SALERETURN) { SelectedProductGroup = this.ProductGroupSel, SelectedProductCategory = this.ProductCategorySel, SelectedItem = this.ItemsSelected, SelectedItemLvlLocation = this.LocationSel, Upto = Upto };
            var entry = new StockAdjustmentTranSQL(_withLocationGroup) { SelectedLocation = LocationSel, ItemSelected = ItemsSelected, ItemGroupSelected = ProductGroupSel, ItemCategorySelected = ProductCategorySel, Upto = Upto };
            // Transfers are filtered on the destination location, so only the incoming side of a
            // transfer is counted for a location.
            var stockTransfer = new StockTransferSQL() { DestinationLocationID = LocationSel, ItemSelected = ItemsSelected, ItemGroupSelected = ProductGroupSel, ItemCategorySelected = ProductCategorySel, Upto = this.Upto };

            var purchaseBill = purchase.GetBillRegisterItemsData(dbh);
            if (IncludePurchaseReturn)
            {
                prchaseReturnItems = purchaseReturn.GetBillRegisterItemsData(dbh).ToList();
            }

            // The sale return lines are used as returned, without a ToList call, unlike the
            // purchase returns above.
            if (IncludeSaleReturn) saleReturnBillItems = saleReturn.GetBillRegisterItemsData(dbh);

            var entryItems = default(IEnumerable<StockAdjustmentDocItemDTO>);
            // Adjustment entries are read only when production is included. Both their "+" filter
            // and their loop sit under the same flag.
            if (IncludeProduction) entryItems = entry.GetTransactionBillItemsData(dbh);

            // Transfers are read only for location-wise valuation, because they move stock between
            // locations and do not change an item's total.
            if (_withLocationGroup)
            {
                stockTransferData = stockTransfer.GetTransactionBillItemData(dbh);
            }
            
            var stockValuation = new List<StockValuationDTO>();

            // Each (location, item) group of purchase lines becomes one row. The quantity is the
            // sum of main quantities, and the value is the taxable value, with tax totals added
            // when valuation is not before tax.
            foreach (var purchaseItem in purchaseBill.GroupBy(it => new { it.iLocationID, it.iItemCode }))
            {
                var item = new StockValuationDTO();
                item.iItemCode = purchaseItem.Key.iItemCode;
                item.iLocationID = purchaseItem.Key.iLocationID;
                item.dQtyPU = purchaseItem.Sum(ac => ac.dMainQtyPU);
                // For example, lines with taxable values 1000 and 500 and tax 180 and 90 give 1500
                // before tax and 1770 otherwise.
                item.dAmountValue = _stockValuationBeforeTax ? purchaseItem.Sum(tt => tt.dTaxableValue) : purchaseItem.Sum(tt => tt.dTaxableValue) + purchaseItem.Sum(tt => tt.dTaxTotal);
                stockValuation.Add(item);
            }

            if (IncludeSaleReturn)
            {
                // Sale returns bring stock back, so they are added with positive quantity and
                // value, just like purchases.
                foreach (var purchaseItem in saleReturnBillItems.GroupBy(it => new { it.iItemCode, it.iLocationID }))
                {
                    var item = new StockValuationDTO();
                    item.iItemCode = purchaseItem.Key.iItemCode;
                    item.iLocationID = purchaseItem.Key.iLocationID;
                    item.dQtyPU = purchaseItem.Sum(ac => ac.dMainQtyPU);
                    item.dAmountValue = _stockValuationBeforeTax ? purchaseItem.Sum(tt => tt.dTaxableValue) : purchaseItem.Sum(tt => tt.dTaxableValue) + purchaseItem.Sum(tt => tt.dTaxTotal);
                    stockValuation.Add(item);
                }
            }
            if (IncludePurchaseReturn)
            {
                foreach (var purchaseItem in prchaseReturnItems.GroupBy(it => new { it.iItemCode, it.iLocationID }))
                {
                    var item = new StockValuationDTO();
                    item.iItemCode = purchaseItem.Key.iItemCode;
                    item.iLocationID = purchaseItem.Key.iLocationID;
                    // Purchase returns take stock out, so both quantity and value are negated.
                    // Returning 2 units worth 200 adds a row of -2 and -200.
                    item.dQtyPU = purchaseItem.Sum(ac => ac.dMainQtyPU) * -1;
                    item.dAmountValue = (_stockValuationBeforeTax ? purchaseItem.Sum(tt => tt.dTaxableValue) : purchaseItem.Sum(tt => tt.dTaxableValue) + purchaseItem.Sum(tt => tt.dTaxTotal)) * -1;
                    stockValuation.Add(item);
                }
            }
            if (IncludeProduction)
            {
                // Only entries marked "+" count as additions. A null location on an entry becomes
                // -1.
                foreach (var entryItem in entryItems.Where(it => it.cAddLess == "+").GroupBy(it => new { it.iItemCode, it.iLocationID }))
                {
                    var item = new StockValuationDTO();
                    item.iItemCode = entryItem.Key.iItemCode;
                    item.iLocationID = entryItem.Key.iLocationID?? -1;
                    item.dQtyPU = entryItem.Sum(ac => ac.dNetQtyPU);
                    item.dAmountValue = entryItem.Sum(it => it.dAmount);
                    stockValuation.Add(item);
                }
            }
            if (_withLocationGroup)
            {
                // Transfers are grouped by destination location, so the received quantity and
                // amount count toward the receiving location.
                foreach (var transfer in stockTransferData.GroupBy(it => new { it.iItemCode, it.iDestinationLocationID }))
                {
                    var item = new StockValuationDTO();
                    item.iItemCode = transfer.Key.iItemCode;
                    item.iLocationID = transfer.Key.iDestinationLocationID;
                    item.dQtyPU = transfer.Sum(ac => ac.dNetQtyPU);
                    item.dAmountValue = transfer.Sum(it => it.dAmount);
                    stockValuation.Add(item);
                }
            }
            // Each opening record becomes a row dated at the start of the financial year, with
            // document type "OPENING" and show id -1.
            foreach (var itemOpening in opening)
            {
                var item = new StockValuationDTO();
                item.dteDocDate = _companySettings.StartOfFinancialYear;
                item.iShowDoc = -1;
                item.vDocType = "OPENING";
                item.iItemCode = itemOpening.iItemCode;
                item.iLocationID = itemOpening.iLocationID;
                item.dQtyPU = itemOpening.dQtyPU;
                item.dAmountValue = itemOpening.dOpeningValue;
                stockValuation.Add(item);
            }
            IEnumerable<StockValuationDTO> stockbalance;
            // The weighted average rate is the total value over the total quantity, rounded to 2
            // places. For example, opening 5 units at 400 plus a purchase of 10 units at 1000
            // gives 1400 / 15 = 93.33. A zero total quantity gives a rate of 0 instead of a
            // division by zero.
            if(_withLocationGroup)
            stockbalance = stockValuation.GroupBy(it => new { it.iLocationID, it.iItemCode }).Select(it => new StockValuationDTO { iItemCode = it.Key.iItemCode, iLocationID = it.Key.iLocationID, dQtyPU = it.Sum(ac => ac.dQtyPU), 
                                                           dCalRate = it.Sum(ac => ac.dQtyPU) == 0 ? 0 : Math.Round(it.Sum(ac => ac.dAmountValue) / it.Sum(ac => ac.dQtyPU), 2), dAmountValue = Math.Round(it.Sum(ac => ac.dAmountValue), 2) });
            else
                stockbalance = stockValuation.GroupBy(it => new { it.iItemCode }).Select(it => new StockValuationDTO
                {
                    iItemCode = it.Key.iItemCode,
                    dQtyPU = it.Sum(ac => ac.dQtyPU),
                    dCalRate = it.Sum(ac => ac.dQtyPU) == 0 ? 0 : Math.Round(it.Sum(ac => ac.dAmountValue) / it.Sum(ac => ac.dQtyPU), 2),
                    dAmountValue = Math.Round(it.Sum(ac => ac.dAmountValue), 2)
                });

            // The result is a LINQ Select, so the grouping and sums run each time the caller
            // enumerates it.
            return stockbalance;
        }

        /// <summary>
        /// For each balance row, gathers the matching purchase, return, adjustment, transfer and
        /// opening lines by item code and location. It turns each line into one report line and
        /// returns them all in a flat list, ordered by balance row and then by document kind. A
        /// balance row whose location matches no fetched line contributes nothing.
        /// </summary>
        public IEnumerable<CrystalStockValuation> StockAGVRateCalWithBillByBill(IEnumerable<StockDTO> stockbalance, DBH dbh)
        {

            var opening = new Classes.ItemOpening.ItemOpeningSQL(_withLocationGroup) { SelectedLocation = LocationSel, ItemSelected = ItemsSelected, ItemGroupSelected = ProductGroupSel, ItemCategorySelected = ProductCategorySel }.GetTransactionBillData(dbh);

            var purchase = new PurchaseRegisterBillData(eMainReportType.PURCHASE) { SelectedProductGroup = this.ProductGroupSel, SelectedProductCategory = this.ProductCategorySel, SelectedItem = this.ItemsSelected, SelectedItemLvlLocation = this.LocationSel, Upto = Upto };
            var purchaseReturn = new PurchaseReturnRegisterBillData(eMainReportType.PURCHASERETURN) { SelectedProductGroup = this.ProductGroupSel, SelectedProductCategory = this.ProductCategorySel, SelectedItem = this.ItemsSelected, SelectedItemLvlLocation = this.LocationSel, Upto = Upto };
            var saleReturn = new SaleReturnRegisterBillData(eMainReportType.SALERETURN) { SelectedProductGroup = this.ProductGroupSel, SelectedProductCategory = this.ProductCategorySel, SelectedItem = this.ItemsSelected, SelectedItemLvlLocation = this.LocationSel, Upto = Upto };
            var entry = new StockAdjustmentTranSQL(_withLocationGroup) { SelectedLocation = LocationSel, ItemSelected = ItemsSelected, ItemGroupSelected = ProductGroupSel, ItemCategorySelected = ProductCategorySel, Upto = Upto };
            var stockTransfer = new StockTransferSQL() { DestinationLocationID = LocationSel, ItemSelected = ItemsSelected, ItemGroupSelected = ProductGroupSel, ItemCategorySelected = ProductCategorySel, Upto = this.Upto };

            var purchaseBill = default(List<BillItemDTO>);
            var saleReturnBillItems = default(List<BillItemDTO>);
            var prchaseReturnItems = default(List<BillItemDTO>);

            var entryItems = default(IEnumerable<StockAdjustmentDocItemDTO>);
            var stockTransferData = default(IEnumerable<StockTransferDocItemDTO>);

            // With location grouping, the fetched lines keep their own locations, so they match
            // balance rows location by location.
            if (_withLocationGroup)
            {
                purchaseBill = purchase.GetBillRegisterItemsData(dbh);
                if (IncludePurchaseReturn) prchaseReturnItems = purchaseReturn.GetBillRegisterItemsData(dbh).ToList();
                if (IncludeSaleReturn) saleReturnBillItems = saleReturn.GetBillRegisterItemsData(dbh).ToList();
                if (IncludeProduction) entryItems = entry.GetTransactionBillItemsData(dbh);
                stockTransferData = stockTransfer.GetTransactionBillItemData(dbh);
            }
            else
            {
                // Without location grouping, each fetched line is given location -1 and an empty
                // location name before the matching below. Balance rows are then matched on a
                // location of -1.
                purchaseBill = purchase.GetBillRegisterItemsData(dbh);
                purchaseBill.ToList().ForEach(x => { x.iLocationID = -1; x.vLocationName = ""; });

                if (IncludeProduction)
                {
                    entryItems = entry.GetTransactionBillItemsData(dbh);
                    // Entries are read and relabelled only when production is included. This
                    // mirrors the flag check in the matching loop.
                    entryItems.ToList().ForEach(x => { x.iLocationID = -1; x.vLocationName = ""; });
                }

                stockTransferData = stockTransfer.GetTransactionBillItemData(dbh);
                // Transfers are read and relabelled here too, but the transfer region below reads
                // them only under location grouping.
                stockTransferData.ToList().ForEach(x => { x.iDestinationLocationID = -1; x.vDestinationLOC = ""; });

                if (IncludePurchaseReturn)
                {
                    prchaseReturnItems = purchaseReturn.GetBillRegisterItemsData(dbh).ToList();
                    prchaseReturnItems.ToList().ForEach(x => { x.iLocationID = -1; x.vLocationName = ""; });
                }
                if (IncludeSaleReturn)
                {
                    saleReturnBillItems = saleReturn.GetBillRegisterItemsData(dbh).ToList();
                    saleReturnBillItems.ToList().ForEach(x => { x.iLocationID = -1; x.vLocationName = ""; });
                }
            }
            

            var stockValuation = new List<CrystalStockValuation>();
            foreach (var item in stockbalance)
            {
                #region Purchase
                // Purchases are always included, with positive quantity and the "PB" document
                // type.
                foreach(var t in purchaseBill.Where(it=>it.iItemCode== item.iItemCode && it.iLocationID == item.iLocationID))
                {
                    var billObject = FormBillObject(t, item, false, "PB");
                    stockValuation.Add(billObject);
                }
                #endregion

                #region SaleReturn
                if (IncludeSaleReturn)
                {
                    foreach (var t in saleReturnBillItems.Where(it => it.iItemCode == item.iItemCode && it.iLocationID == item.iLocationID))
                    {
                        // Sale returns are added as positive stock with the "SBR" type.
                        var billObject = FormBillObject(t, item, false, "SBR");
                        stockValuation.Add(billObject);
                    }
                }
                #endregion

                #region Purchase Return
                if (IncludePurchaseReturn)
                {
                    foreach (var t in prchaseReturnItems.Where(it => it.iItemCode == item.iItemCode && it.iLocationID == item.iLocationID))
                    {
                        // Purchase returns pass true, so FormBillObject negates their quantity
                        // and, for the document-amount case, their value.
                        var billObject = FormBillObject(t, item, true, "PBR");
                        stockValuation.Add(billObject);
                    }
                }
                #endregion

                #region Production
                if (IncludeProduction)
                {
                    // As in StockAGVRate, only "+" adjustment entries are listed, and only those
                    // for this balance row's item and location.
                    foreach (var ent in entryItems.Where(it => it.cAddLess == "+" && it.iItemCode == item.iItemCode && it.iLocationID == item.iLocationID))
                    {
                        var be = new CrystalStockValuation();
                        be.iItemCode = ent.iItemCode;
                        be.ItemFullName = item.vItemFullName;
                        be.Location = ent.vLocationName;
                        be.DocNo = ent.iDocNo;
                        be.DocDate = ent.dteDocDate;
                        be.DocType = "Fc";
                        // The bill number is the type plus the document number padded to four
                        // digits. Document 7 becomes "Fc 0007".
                        be.BillNo = be.DocType + " " + ent.iDocNo.ToString("0000");
                        be.Remarks = ent.vRemarks;
                        be.BalanceQty = ent.dNetQtyPU;
                        // For the four fixed price types, the line value is the entry quantity
                        // times the rate taken from the balance row. Otherwise, the entry's own
                        // amount is kept and the rate is worked back from it.
                        if (_eValPriceType == eStockValuationPriceType.COST)
                        {
                            be.Rate = item.dCostRatePU; be.BalanceValue = be.BalanceQty * be.Rate;
                        }
                        else if (_eValPriceType == eStockValuationPriceType.MRP)
                        {
                            be.Rate = item.dItemMRP; be.BalanceValue = be.BalanceQty * be.Rate;
                        }
                        else if (_eValPriceType == eStockValuationPriceType.PURCHASE)
                        {
                            be.Rate = item.dPurchaseRate; be.BalanceValue = be.BalanceQty * be.Rate;
                        }
                        else if (_eValPriceType == eStockValuationPriceType.SALES)
                        {
                            be.Rate = item.dItemRate; be.BalanceValue = be.BalanceQty * be.Rate;
                        }
                        else
                        {
                            be.BalanceValue = ent.dAmount;
                            be.Rate = be.BalanceValue / be.BalanceQty;
                        }
                        // Group1 is filled only for product-group or sales-group valuation. For
                        // other valuation types it keeps its default.
                        if (_eValType == eStockValuatiionType.PRODUCTGROUP)
                        {
                            be.Group1 = item.vPGroupName;
                        }
                        else if (_eValType == eStockValuatiionType.SALESGROUP)
                        {
                            be.Group1 = item.vSGroupName;
                        }
                        // A null entry location is stored as -1, the same fallback StockAGVRate
                        // uses.
                        be.iLocationID = ent.iLocationID ?? -1;
                        be.PUnitName = item.vPUnitName;

                        stockValuation.Add(be);
                    }
                }
                #endregion

                #region Transfer

                // Transfer lines are listed only for location-wise valuation. They are matched on
                // destination location and typed "ST".
                if (_withLocationGroup)
                {
                    foreach (var t in stockTransferData.Where(it => it.iItemCode == item.iItemCode && it.iDestinationLocationID == item.iLocationID))
                    {
                        var st = new CrystalStockValuation();
                        st.iItemCode = t.iItemCode;
                        st.ItemFullName = item.vItemFullName;
                        st.Location = t.vDestinationLOC;
                        st.DocNo = t.iDocNo;
                        st.DocType = "ST";
                        st.BillNo = st.DocType + " " + t.iDocNo.ToString("0000");
                        st.Remarks = t.vRemarks;
                        // The transfer's net quantity is taken as a positive addition at the
                        // destination.
                        st.BalanceQty = t.dNetQtyPU;
                        if (_eValPriceType == eStockValuationPriceType.COST)
                        {
                            st.Rate = item.dCostRatePU; st.BalanceValue = st.BalanceQty * st.Rate;
                        }
                        else if (_eValPriceType == eStockValuationPriceType.MRP)
                        {
                            st.Rate = item.dItemMRP; st.BalanceValue = st.BalanceQty * st.Rate;
                        }
                        else if (_eValPriceType == eStockValuationPriceType.PURCHASE)
                        {
                            st.Rate = item.dPurchaseRate; st.BalanceValue = st.BalanceQty * st.Rate;
                        }
                        else if (_eValPriceType == eStockValuationPriceType.SALES)
                        {
                            st.Rate = item.dItemRate; st.BalanceValue = st.BalanceQty * st.Rate;
                        }
                        else
                        {
                            st.BalanceValue = t.dAmount;
                            st.Rate = st.BalanceValue / st.BalanceQty;
                        }
                        if (_eValType == eStockValuatiionType.PRODUCTGROUP)
                        {
                            st.Group1 = item.vPGroupName;
                        }
                        else if (_eValType == eStockValuatiionType.SALESGROUP)
                        {
                            st.Group1 = item.vSGroupName;
                        }
                        // The line's location is the destination location, the side the transfer
                        // was matched on.
                        st.iLocationID = t.iDestinationLocationID;
                        st.PUnitName = item.vPUnitName;
                        stockValuation.Add(st);
                    }
                }
                #endregion
                #region Opening
                // Opening records are matched on item and location like the other documents, and
                // each yields one line.
                foreach (var opening1 in opening.Where(it => it.iLocationID == item.iLocationID && it.iItemCode == item.iItemCode))
                {
                    var o = new CrystalStockValuation();
                    o.iItemCode = opening1.iItemCode;
                    o.ItemFullName = item.vItemFullName;
                    o.Location = opening1.vLocationName;
                    // The opening quantity is valued the same way as the other lines: a fixed rate
                    // from the balance row, or the recorded opening value.
                    o.BalanceQty = opening1.dQtyPU;
                    if (_eValPriceType == eStockValuationPriceType.COST)
                    {
                        o.Rate = item.dCostRatePU; o.BalanceValue = o.BalanceQty * o.Rate;
                    }
                    else if (_eValPriceType == eStockValuationPriceType.MRP)
                    {
                        o.Rate = item.dItemMRP; o.BalanceValue = o.BalanceQty * o.Rate;
                    }
                    else if (_eValPriceType == eStockValuationPriceType.PURCHASE)
                    {
                        o.Rate = item.dPurchaseRate; o.BalanceValue = o.BalanceQty * o.Rate;
                    }
                    else if (_eValPriceType == eStockValuationPriceType.SALES)
                    {
                        o.Rate = item.dItemRate; o.BalanceValue = o.BalanceQty * o.Rate;
                    }
                    else
                    {
                        o.BalanceValue = opening1.dOpeningValue;
                        // A zero opening quantity gives a rate of 0 instead of a division by zero.
                        o.Rate = o.BalanceQty == 0 ? 0 : o.BalanceValue / o.BalanceQty;
                    }
                    if (_eValType == eStockValuatiionType.PRODUCTGROUP)
                    {
                        o.Group1 = item.vPGroupName;
                    }
                    else if (_eValType == eStockValuatiionType.SALESGROUP)
                    {
                        o.Group1 = item.vSGroupName;
                    }
                    o.PUnitName = item.vPUnitName;
                    o.iItemCode = opening1.iItemCode;
                    // Opening lines have no document, so the document number is -1 and the type
                    // and remarks are both "OPENING". The date is the start of the financial year,
                    // as in StockAGVRate.
                    o.DocNo = -1;
                    o.DocType = "OPENING";
                    o.DocDate = _companySettings.StartOfFinancialYear;
                    o.Remarks = "OPENING";
                    o.iLocationID = opening1.iLocationID;
                    stockValuation.Add(o);

                }
                #endregion
            }
            return stockValuation;

        }

        /// <summary>
        /// Builds one report line from a bill item. The bill argument becomes the document type and
        /// bill number prefix. invertPrice marks a stock-reducing document: the quantity is
        /// negated, and so is the bill value when the price type falls to the document-amount case.
        /// </summary>
        private CrystalStockValuation FormBillObject(BillItemDTO t, StockDTO item, bool invertPrice, string bill)
        {
            var billObj = new CrystalStockValuation();
            billObj.DocType = bill;
            billObj.DocNo = t.iShowID;
            // The bill number uses the bill's show id padded to four digits, so id 42 with "PB"
            // becomes "PB 0042".
            billObj.BillNo = billObj.DocType + " " + t.iShowID.ToString("0000");
            if (invertPrice)
            {
                billObj.BalanceQty = t.dMainQtyPU * -1;
            }
            else
            {
                billObj.BalanceQty = t.dMainQtyPU ;
            }
            // A fixed rate from the balance row multiplies the already signed quantity, so a
            // returned line's value comes out negative without any further negation.
            if (_eValPriceType == eStockValuationPriceType.COST)
            {
                billObj.Rate = item.dCostRatePU; billObj.BalanceValue = billObj.BalanceQty * billObj.Rate;
            }
            else if (_eValPriceType == eStockValuationPriceType.MRP)
            {
                billObj.Rate = item.dItemMRP; billObj.BalanceValue = billObj.BalanceQty * billObj.Rate;
            }
            else if (_eValPriceType == eStockValuationPriceType.PURCHASE)
            {
                billObj.Rate = item.dPurchaseRate; billObj.BalanceValue = billObj.BalanceQty * billObj.Rate;
            }
            else if (_eValPriceType == eStockValuationPriceType.SALES)
            {
                billObj.Rate = item.dItemRate; billObj.BalanceValue = billObj.BalanceQty * billObj.Rate;
            }
            else
            {
                if (invertPrice)
                {
                    // For a purchase return of 3 units with taxable value 300 and tax 54, the
                    // after-tax value is -354. With quantity -3, the rate below comes out at 118.
                    billObj.BalanceValue = (_stockValuationBeforeTax ? t.dTaxableValue : t.dTaxableValue + t.dTaxTotal) * -1;
                }
                else
                {
                    billObj.BalanceValue = _stockValuationBeforeTax ? t.dTaxableValue : t.dTaxableValue + t.dTaxTotal;
                }
                
                // Rate is value over quantity, and a bill line with zero quantity gets a rate
                // of 0.
                billObj.Rate = billObj.BalanceQty == 0 ? 0 : billObj.BalanceValue / billObj.BalanceQty;
            }
            if (_eValType == eStockValuatiionType.PRODUCTGROUP)
            {
                billObj.Group1 = item.vPGroupName;
            }
            else if (_eValType == eStockValuatiionType.SALESGROUP)
            {
                billObj.Group1 = item.vSGroupName;
            }
            // Remarks carries the party ledger of the bill, while the date, item name and location
            // are taken from the bill line itself.
            billObj.Remarks = t.vPartyLedger;
            billObj.DocDate = t.dteBillDocDate;
            billObj.iItemCode = t.iItemCode;
            billObj.ItemFullName = t.vItemFullName;
            billObj.Location = t.vLocationName;
            // The unit name comes from the balance row, not from the bill line.
            billObj.PUnitName = item.vPUnitName;
            billObj.iLocationID = t.iLocationID;
            return billObj;
        }
    }
}
