/*
 * Values closing stock by drawing issues down from receipts, oldest first, and pricing what is
 * left. StockUsingFifo runs selector objects that all share the report's location, item, group,
 * category and cut-off filters. They fetch opening stock, purchases, sales, returns, stock
 * adjustments, transfers and stock issues. Each result becomes day-level rows with a DOCSL rank:
 * receipts (and exchange-item sales as negative rows) go to one list, issues to another. For each
 * item, or each item and location, with a non-negative balance, both lists are loaded into stacks
 * so that the lowest rank and earliest day come off first. Each leftover receipt is valued at its
 * rounded rate times its remaining quantity.
 */
using WELMERIO.Report.DBHelper.Classes.ItemOpening;
using WELMERIO.Report.DBHelper.Classes.Stock;
using WELMERIO.Report.DBHelper.Classes.StockAdjustment;
using WELMERIO.Report.DBHelper.Classes.StockIssue;
using WELMERIO.Report.DBHelper.Classes.StockTransferData;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.StockValuation
{
    /// <summary>
    /// LocationSel, ItemsSelected, ProductGroupSel, ProductCategorySel, Upto, IncludeProduction and
    /// OnlyOpeningBalance are read but not set here. Set them before StockUsingFifo runs, because
    /// every query takes its filters from them.
    /// </summary>
    public class StockFifoBased : GenericReportBase
    {
        private eStockValuatiionType _eValType;
        private eStockValuationPriceType _eValPriceType;
        /// <summary>
        /// Only passed on to the balance query that decides which items are valued.
        /// </summary>
        private bool _marketPriceAvailable;
        /// <summary>
        /// When true, stock is valued per location. It is handed to the opening, adjustment and
        /// balance queries and turns on the transfer queries. It also picks the branch that matches
        /// receipts to issues within one item and location rather than across all locations.
        /// </summary>
        private bool _withLocationGroup;
        /// <summary>
        /// Only StartOfFinancialYear is read, as the document date of every opening row.
        /// </summary>
        private ICompanySettings _companySettings;

        /// <summary>
        /// Both return flags start false. Purchase and sale return documents stay out of the
        /// valuation unless the caller sets the flags after construction and before StockUsingFifo.
        /// </summary>
        public StockFifoBased(eStockValuatiionType eValType, eStockValuationPriceType eValPriceType, bool marketPriceAvilable, bool grouplocation, ICompanySettings companySettings)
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
        /// Runs every query against dbh in one pass. It returns one CrystalStockValuation per
        /// remaining item, location and rate, or a single blank row when nothing remains.
        /// </summary>
        public IEnumerable<CrystalStockValuation> StockUsingFifo(DBH dbh)
        {
            // These four stay null unless their flag turns them on. Every loop that reads them
            // sits under the same flag, so a null list is never enumerated.
            List<BillItemDTO> saleReturnList = null;
            List<BillItemDTO> purchaseReturnList = null;
            IEnumerable<StockTransferDocItemDTO> sourceLocationList = null;
            IEnumerable<StockTransferDocItemDTO> outgoingTransferList = null;

            // Despite its name, SaleReturnList collects all issue rows, while aMainList collects
            // receipt rows. The DOCSL on each row later sets its place in the draw-down order.
            List<StockValuationDTO> aMainList = new List<StockValuationDTO>();
            List<StockValuationDTO> SaleReturnList = new List<StockValuationDTO>();
            // The opening selector gets the location, item, group and category filters but no
            // Upto, unlike the selectors after it.
            ItemOpeningSQL itemOpening = new ItemOpeningSQL(_withLocationGroup);
            itemOpening.SelectedLocation = LocationSel;
            itemOpening.ItemSelected = ItemsSelected;
            itemOpening.ItemGroupSelected = ProductGroupSel;
            itemOpening.ItemCategorySelected = ProductCategorySel;
            itemOpening.SuppressNegativeStockTransaction = true;
            IEnumerable<ItemOpeningDTO> openingstockList = itemOpening.GetTransactionBillData(dbh);

            // The four register selectors differ only in report type. Each gets the same filters
            // and cut-off.
            PurchaseRegisterBillData purchaseTrans = new PurchaseRegisterBillData(eMainReportType.Purchase);
            purchaseTrans.SelectedProductGroup = ProductGroupSel;
            purchaseTrans.SelectedProductCategory = ProductCategorySel;
            purchaseTrans.SelectedItem = ItemsSelected;
            purchaseTrans.SelectedItemLvlLocation = LocationSel;
            purchaseTrans.Upto = Upto;

            PurchaseReturnRegisterBillData purchaseReturnTrans = new PurchaseReturnRegisterBillData(eMainReportType.PurchaseReturn);
            purchaseReturnTrans.SelectedProductGroup = ProductGroupSel;
            purchaseReturnTrans.SelectedProductCategory = ProductCategorySel;
            purchaseReturnTrans.SelectedItem = ItemsSelected;
            purchaseReturnTrans.SelectedItemLvlLocation = LocationSel;
            purchaseReturnTrans.Upto = Upto;

            SaleRegisterBillData saleTrans = new SaleRegisterBillData(eMainReportType.Sale);
            saleTrans.SelectedProductGroup = ProductGroupSel;
            saleTrans.SelectedProductCategory = ProductCategorySel;
            saleTrans.SelectedItem = ItemsSelected;
            saleTrans.SelectedItemLvlLocation = LocationSel;
            saleTrans.Upto = Upto;

            SaleReturnRegisterBillData saleReturnTrans = new SaleReturnRegisterBillData(eMainReportType.SaleReturn);
            saleReturnTrans.SelectedProductGroup = ProductGroupSel;
            saleReturnTrans.SelectedProductCategory = ProductCategorySel;
            saleReturnTrans.SelectedItem = ItemsSelected;
            saleReturnTrans.SelectedItemLvlLocation = LocationSel;
            saleReturnTrans.Upto = Upto;

            StockAdjustmentTranSQL stockAdjSel = new StockAdjustmentTranSQL(_withLocationGroup);
            stockAdjSel.SelectedLocation = LocationSel;
            stockAdjSel.ItemSelected = ItemsSelected;
            stockAdjSel.ItemGroupSelected = ProductGroupSel;
            stockAdjSel.ItemCategorySelected = ProductCategorySel;
            stockAdjSel.Upto = Upto;

            // Two transfer selectors with opposite roles: this one filters on destination, the
            // next one on source, both against the same selected locations.
            StockTransferSQL sourceLocSel = new StockTransferSQL();
            sourceLocSel.DestinationLocationID = LocationSel;
            sourceLocSel.ItemSelected = ItemsSelected;
            sourceLocSel.ItemGroupSelected = ProductGroupSel;
            sourceLocSel.ItemCategorySelected = ProductCategorySel;
            sourceLocSel.Upto = Upto;

            StockTransferSQL outgoingTransferSel = new StockTransferSQL();
            outgoingTransferSel.SourceLocationID = LocationSel;
            outgoingTransferSel.ItemSelected = ItemsSelected;
            outgoingTransferSel.ItemGroupSelected = ProductGroupSel;
            outgoingTransferSel.ItemCategorySelected = ProductCategorySel;
            outgoingTransferSel.Upto = Upto;

            StockIssueSQL StockIssueSel = new StockIssueSQL();
            StockIssueSel.ItemGroupSelected = ProductGroupSel;
            StockIssueSel.ItemCategorySelected = ProductCategorySel;
            StockIssueSel.ItemSelected = ItemsSelected;
            StockIssueSel.SelectedLocation = LocationSel;
            StockIssueSel.Upto = Upto;


            List<BillItemDTO> purchaseList = purchaseTrans.GetBillRegisterItemsData(dbh);
            // The same sale selector is queried twice. The first call fetches only exchange items,
            // which become negative receipt rows. The second runs with exchange-only off and item
            // exchange excluded, giving the sales drawn down as issues. The flags must change
            // between the two calls, or both lists would hold the same rows.
            saleTrans.OnlyExchangeItems = true;
            List<BillItemDTO> saleList = saleTrans.GetBillRegisterItemsData(dbh);
            saleTrans.OnlyExchangeItems = false;
            saleTrans.IncludeItemExchange = false;
            List<BillItemDTO> saleReturnSaleList = saleTrans.GetBillRegisterItemsData(dbh);

            if (IncludePurchaseReturn)
            {
                purchaseReturnList = purchaseReturnTrans.GetBillRegisterItemsData(dbh).ToList();
            }

            if (IncludeSaleReturn)
            {
                saleReturnList = saleReturnTrans.GetBillRegisterItemsData(dbh);
            }

            // Adjustments are always fetched but used only when IncludeProduction is set. cAddLess
            // then splits them: '+' rows become receipts and '-' rows become issues.
            IEnumerable<StockAdjustmentDocItemDTO> stockAdjustmentList = stockAdjSel.GetTransactionBillItemsData(dbh);

            // Transfers are fetched only when valuing per location; across all locations a
            // transfer's receipt and issue would cancel. Transfers into the selected locations are
            // receipts at their destination, transfers out of them issues at their source.
            if (_withLocationGroup)
            {
                sourceLocationList = sourceLocSel.GetTransactionBillItemData(dbh);
                outgoingTransferList = outgoingTransferSel.GetTransactionBillItemData(dbh);
            }

            // Stock issues are read and turned into issue rows whatever the flags say.
            IEnumerable<StockIssueDocItemDTO> StockIssueAdjustmentList = StockIssueSel.GetTransactionBillItemData(dbh);

            foreach (var itOpening in openingstockList)
            {
                // Zero-quantity openings are dropped so they add no empty layer to the stack.
                if (itOpening.dQtyPU == 0)
                    continue;
                StockValuationDTO st = new StockValuationDTO();
                // Openings are dated at the start of the financial year and given DOCSL 1, the
                // lowest receipt rank, so they are the first receipts consumed.
                st.dteDocDate = _companySettings.StartOfFinancialYear;
                st.iShowDoc = -1;
                st.vDocType = "OPENING";
                st.iItemCode = itOpening.iItemCode;
                st.iLocationID = itOpening.iLocationID;
                st.vLocationName = itOpening.vLocationName;
                st.dCalRate = itOpening.dOpeningRate;
                st.dQtyPU = itOpening.dQtyPU;
                st.dAmountValue = itOpening.dOpeningValue;
                st.DOCSL = 1;

                aMainList.Add(st);
            }

            // Bill lines are merged per location, item, exact unit rate and calendar day, so the
            // time of day is lost. Quantity adds main and adjusted quantity. Amount is the taxable
            // value alone, or with tax added, depending on _stockValuationBeforeTax.
            foreach (var gp in from it in purchaseList
                               group it by new { it.iLocationID, it.vLocationName, it.iItemCode, it.dRatePU, it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year } into allGroup
                               select allGroup)
            {
                StockValuationDTO aRow = new StockValuationDTO();
                aRow.DOCSL = 2;
                aRow.iItemCode = gp.Key.iItemCode;
                // The group key used the unrounded rate, so lines at 5.004 and 5.001 on one day
                // form two rows here, both at 5.00. The later regrouping on dCalRate merges them.
                aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                aRow.iLocationID = gp.Key.iLocationID;
                aRow.vLocationName = gp.Key.vLocationName;
                aRow.dQtyPU = gp.Sum(ac => ac.dMainQtyPU) + gp.Sum(ac => ac.dAdjQtyPU);
                aRow.dAmountValue = _stockValuationBeforeTax ? gp.Sum(tt => tt.dTaxableValue) : gp.Sum(tt => tt.dTaxableValue) + gp.Sum(tt => tt.dTaxTotal);

                aMainList.Add(aRow);
            }

            if (IncludeSaleReturn)
            {

                foreach (var gp in from it in saleReturnList
                                   group it by new { it.iItemCode, it.iLocationID, it.vLocationName, it.dRatePU, it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    // Sale returns are receipts of rank 3, popped after openings and purchases.
                    aRow.DOCSL = 3;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.iLocationID = gp.Key.iLocationID;
                    aRow.vLocationName = gp.Key.vLocationName;
                    aRow.dQtyPU = gp.Sum(ac => ac.dMainQtyPU) + gp.Sum(ac => ac.dAdjQtyPU);
                    aRow.dAmountValue = _stockValuationBeforeTax ? gp.Sum(tt => tt.dTaxableValue) : gp.Sum(tt => tt.dTaxableValue) + gp.Sum(tt => tt.dTaxTotal);

                    aMainList.Add(aRow);
                }
            }

            // Add Sale Data

            foreach (var gp in from it in saleList
                               group it by new { it.iItemCode, it.iLocationID, it.vLocationName, it.dRatePU, it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year } into allGroup
                               select allGroup)
            {
                StockValuationDTO aRow = new StockValuationDTO();
                // Exchange-item sale lines enter the receipt list with quantity and amount
                // negated, at rank 4. When the matching loop pops such a row, its negative
                // quantity is below any non-negative issue, so the else branch grows the issue.
                // For example, an issue of 3 meeting a row of -2 becomes 5.
                aRow.DOCSL = 4;
                aRow.iItemCode = gp.Key.iItemCode;
                aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                aRow.iLocationID = gp.Key.iLocationID;
                aRow.vLocationName = gp.Key.vLocationName;
                aRow.dQtyPU = (gp.Sum(ac => ac.dMainQtyPU) + gp.Sum(ac => ac.dAdjQtyPU)) * -1;
                aRow.dAmountValue = _stockValuationBeforeTax ? gp.Sum(tt => tt.dTaxableValue) * -1 : (gp.Sum(tt => tt.dTaxableValue) + gp.Sum(tt => tt.dTaxTotal)) * -1;

                aMainList.Add(aRow);
            }

            if (IncludeProduction)
            {
                // Stock Adjustment
                foreach (var gp in from it in stockAdjustmentList.Where(it => it.cAddLess == "+")
                                   group it by new { it.iItemCode, iLocationID = it.iLocationID, it.vLocationName, it.dRatePU, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    // '+' adjustments are receipts of rank 5, the last popped.
                    aRow.DOCSL = 5;
                    aRow.iItemCode = gp.Key.iItemCode;
                    // If an adjustment row's location is null, .Value throws
                    // InvalidOperationException.
                    aRow.iLocationID = gp.Key.iLocationID.Value;
                    aRow.vLocationName = gp.Key.vLocationName;
                    aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.dQtyPU = gp.Sum(ac => ac.dNetQtyPU);
                    aRow.dAmountValue = gp.Sum(it => it.dAmount);

                    aMainList.Add(aRow);
                }
            }



            // Source Location
            if (_withLocationGroup)
            {
                foreach (var gp in from it in sourceLocationList
                                   group it by new { it.iItemCode, it.iDestinationLocationID, it.vDestinationLOC, it.dRatePU, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    // Incoming transfers are receipts at their destination, with the same rank 5
                    // as '+' adjustments, so between those two kinds the order falls to day and
                    // then rate.
                    aRow.DOCSL = 5;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.iLocationID = gp.Key.iDestinationLocationID;
                    aRow.vLocationName = gp.Key.vDestinationLOC;
                    aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.dQtyPU = gp.Sum(ac => ac.dNetQtyPU);
                    aRow.dAmountValue = gp.Sum(it => it.dAmount);

                    aMainList.Add(aRow);
                }
            }

            foreach (var gp in from it in saleReturnSaleList
                               group it by new { it.iLocationID, it.vLocationName, it.iItemCode, it.dRatePU, it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year } into allGroup
                               select allGroup)
            {
                StockValuationDTO aRow = new StockValuationDTO();
                // Ordinary sales, with exchange items excluded, become issue rows of rank 1 with
                // positive quantity. They are drawn down before any other kind of issue.
                aRow.DOCSL = 1;
                aRow.iItemCode = gp.Key.iItemCode;
                aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                aRow.iLocationID = gp.Key.iLocationID;
                aRow.vLocationName = gp.Key.vLocationName;
                aRow.dQtyPU = gp.Sum(ac => ac.dMainQtyPU) + gp.Sum(ac => ac.dAdjQtyPU);
                aRow.dAmountValue = _stockValuationBeforeTax ? gp.Sum(tt => tt.dTaxableValue) : gp.Sum(tt => tt.dTaxableValue) + gp.Sum(tt => tt.dTaxTotal);

                SaleReturnList.Add(aRow);
            }

            if (IncludePurchaseReturn)
            {
                foreach (var gp in from it in purchaseReturnList
                                   group it by new { it.iItemCode, it.iLocationID, it.vLocationName, it.dRatePU, it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    // Purchase returns are issues of rank 2. Unlike the other bill lists, only
                    // dMainQtyPU is counted, so adjusted quantity on a return line is not
                    // included.
                    aRow.DOCSL = 2;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.iLocationID = gp.Key.iLocationID;
                    aRow.vLocationName = gp.Key.vLocationName;
                    aRow.dQtyPU = gp.Sum(ac => ac.dMainQtyPU);
                    aRow.dAmountValue = _stockValuationBeforeTax ? gp.Sum(tt => tt.dTaxableValue) : gp.Sum(tt => tt.dTaxableValue) + gp.Sum(tt => tt.dTaxTotal);

                    SaleReturnList.Add(aRow);
                }
            }

            if (IncludeProduction)
            {
                //Stock Adjustment
                foreach (var gp in from it in stockAdjustmentList.Where(it => it.cAddLess == "-")
                                   group it by new { it.iItemCode, iLocationID = it.iLocationID, it.vLocationName, it.dRatePU, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    // '-' adjustments are issues of rank 4, sharing that rank with stock issues.
                    // dNetQtyPU is taken as it is, not negated.
                    aRow.DOCSL = 4;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.iLocationID = gp.Key.iLocationID.Value;
                    aRow.vLocationName = gp.Key.vLocationName;
                    aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.dQtyPU = gp.Sum(ac => ac.dNetQtyPU);
                    aRow.dAmountValue = gp.Sum(it => it.dAmount);

                    SaleReturnList.Add(aRow);
                }
            }

            // Source Location
            if (_withLocationGroup)
            {
                foreach (var gp in from it in outgoingTransferList
                                   group it by new { it.iItemCode, it.iSourceLocationID, it.vSourceLOC, it.dRatePU, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    // Outgoing transfers are issues of rank 3, booked at their source location.
                    aRow.DOCSL = 3;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.iLocationID = gp.Key.iSourceLocationID;
                    aRow.vLocationName = gp.Key.vSourceLOC;
                    aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.dQtyPU = gp.Sum(ac => ac.dNetQtyPU);
                    aRow.dAmountValue = gp.Sum(it => it.dAmount);
                    SaleReturnList.Add(aRow);
                }
            }

            foreach (var gp in from it in StockIssueAdjustmentList
                               group it by new { it.iItemCode, iLocationID = it.iLocationID, it.vLocationName, it.dRatePU, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year } into allGroup
                               select allGroup)
            {
                StockValuationDTO aRow = new StockValuationDTO();
                // Stock issues are rank 4 issues, ordered among '-' adjustments by day and then
                // rate.
                aRow.DOCSL = 4;
                aRow.iItemCode = gp.Key.iItemCode;
                aRow.dCalRate = Math.Round(gp.Key.dRatePU, 2);   /// Price Change
                aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                aRow.iLocationID = gp.Key.iLocationID;
                aRow.vLocationName = gp.Key.vLocationName;
                aRow.dQtyPU = gp.Sum(ac => ac.dQtyPU);
                aRow.dAmountValue = gp.Sum(ac => ac.dAmount);

                SaleReturnList.Add(aRow);
            }

            IEnumerable<StockDTO> withoutZeroBalStockList;
            // This query supplies the items, or item-location pairs when grouping by location,
            // together with each one's balance. Anything it does not return gets no output row.
            StockBalWithOutZeroBalance stockwithzeroBalList = new StockBalWithOutZeroBalance(_marketPriceAvailable, _withLocationGroup);
            stockwithzeroBalList.Upto = Upto;
            stockwithzeroBalList.SelectedLocation = LocationSel;
            stockwithzeroBalList.ItemSelected = ItemsSelected;
            stockwithzeroBalList.ItemGroupSelected = ProductGroupSel;
            stockwithzeroBalList.ItemCategorySelected = ProductCategorySel;
            stockwithzeroBalList.OnlyOpeningBalance = OnlyOpeningBalance;
            stockwithzeroBalList.ExcludeNegativeOpening = true; ;
            withoutZeroBalStockList = stockwithzeroBalList.GetTableData<StockDTO>(dbh);

            // sellStockList receives the regrouped receipts from aMainList, and buyStockList the
            // regrouped issues from SaleReturnList.
            List<StockValuationDTO> sellStockList = new List<StockValuationDTO>();
            List<StockValuationDTO> buyStockList = new List<StockValuationDTO>();



            if (!_withLocationGroup)
            {
                // Location is left out of the key, so rows of one item, rounded rate, day and rank
                // from several locations merge into one. The merged rows set no location, so this
                // branch's output rows keep whatever StockValuationDTO holds by default for
                // location.
                foreach (var gp in from it in aMainList
                                   group it by new { it.iItemCode, it.dCalRate, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.DOCSL } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    aRow.DOCSL = gp.Key.DOCSL;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.dCalRate = Math.Round(gp.Key.dCalRate, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.dQtyPU = gp.Sum(ac => ac.dQtyPU);
                    aRow.dAmountValue = gp.Sum(ac => ac.dAmountValue);
                    sellStockList.Add(aRow);
                }

                foreach (var gp in from it in SaleReturnList
                                   group it by new { it.iItemCode, it.dCalRate, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.DOCSL } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    aRow.DOCSL = gp.Key.DOCSL;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.dCalRate = Math.Round(gp.Key.dCalRate, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.dQtyPU = gp.Sum(ac => ac.dQtyPU);
                    aRow.dAmountValue = gp.Sum(ac => ac.dAmountValue);
                    buyStockList.Add(aRow);
                }

                // SaleStack holds an item's receipt layers and buyStack its issues. Both are
                // rebuilt for each balance row.
                Stack<StockValuationDTO> SaleStack = new Stack<StockValuationDTO>();
                Stack<StockValuationDTO> buyStack = new Stack<StockValuationDTO>();

                List<CrystalStockValuation> stockValuationData3 = new List<CrystalStockValuation>();

                foreach (StockDTO aItem in withoutZeroBalStockList)
                {
                    // Only non-negative balances are valued. An item with a negative balance gets
                    // no row at all.
                    if (aItem.dBalanceQty >= 0)
                    {
                        // Leftover receipts of the previous item stay on SaleStack after its
                        // draw-down. Without this clear they would be priced again under this
                        // item.
                        SaleStack.Clear();
                        buyStack.Clear();

                        // Sorting descending and then pushing in that order leaves the smallest
                        // key on top. Rows therefore pop by DOCSL ascending, then earliest day,
                        // then lowest rate. Rank outranks date, so a rank 2 purchase from day 9
                        // comes off before a rank 5 adjustment from day 1.
                        var lIFOValuationList = (from it in sellStockList
                                                 where it.iItemCode == aItem.iItemCode
                                                 orderby it.DOCSL descending, it.dteDocDate descending, it.dCalRate descending
                                                 select it);
                        var lIFO1ValuationList = (from it in buyStockList
                                                  where it.iItemCode == aItem.iItemCode
                                                  orderby it.DOCSL descending, it.dteDocDate descending, it.dCalRate descending
                                                  select it);

                        foreach (StockValuationDTO s in lIFOValuationList)
                        {
                            SaleStack.Push(s);
                        }

                        foreach (StockValuationDTO b in lIFO1ValuationList)
                        {
                            buyStack.Push(b);
                        }

                        // Each issue row consumes receipt rows from the top of SaleStack.
                        // Matching stops once the stack is empty, so issues beyond an item's total
                        // receipts are left unmatched. Example: receipts
                        // 10 @ 5.00 then 8 @ 6.00, and an issue of 12. The 10 is used up and the
                        // issue drops to 2. Then 2 is taken from the 8, leaving 6 @ 6.00 on the
                        // stack.
                        while (buyStack.Count > 0)
                        {
                            var aStackItem = buyStack.Pop();
                            bool fLoop = true;
                            while (fLoop && SaleStack.Count > 0)
                            {
                                var topItem = SaleStack.Pop();
                                if (topItem.dQtyPU >= aStackItem.dQtyPU)
                                {
                                    topItem.dQtyPU = (topItem.dQtyPU - aStackItem.dQtyPU);
                                    // A receipt used up exactly is not pushed back, so no
                                    // zero-quantity layer reaches the output.
                                    if (topItem.dQtyPU != 0)
                                        SaleStack.Push(topItem);
                                    fLoop = false;
                                }
                                else
                                {
                                    // The receipt is smaller than the issue, so it is discarded
                                    // rather than pushed back, and the loop continues with the
                                    // reduced issue.
                                    aStackItem.dQtyPU = (aStackItem.dQtyPU - topItem.dQtyPU);
                                }
                            }
                        }
                        // Leftover layers are merged by item, rate and location regardless of day.
                        // Layers of 4 and 6 at 6.00 give one row of 10 valued at 60.00. The value
                        // is quantity times rounded rate, and the summed amounts of the layers are
                        // not used.
                        foreach (var gp in from it in SaleStack.AsEnumerable()
                                           group it by new { it.iItemCode, it.vItemFullName, it.dCalRate, it.iLocationID, it.vLocationName } into allGroup
                                           select allGroup)
                        {
                            CrystalStockValuation st = new CrystalStockValuation();
                            st.DocNo = -1;
                            st.iItemCode = gp.Key.iItemCode;
                            // The name comes from the balance row because the stacked rows never
                            // set vItemFullName.
                            st.ItemFullName = aItem.vItemFullName;
                            st.Location = gp.Key.vLocationName;
                            st.iLocationID = gp.Key.iLocationID;
                            st.Rate = Math.Round(gp.Key.dCalRate, 2);
                            st.DocDate = DateTime.MinValue;
                            st.BalanceQty = gp.Sum(ac => ac.dQtyPU);
                            st.BalanceValue = (gp.Sum(ac => ac.dQtyPU) * Math.Round(gp.Key.dCalRate, 2));
                            stockValuationData3.Add(st);
                        }
                    }
                }
                // When nothing is left to value, a single blank row is returned, so the result
                // always holds at least one element.
                if (stockValuationData3.Count < 1)
                    stockValuationData3.Add(new CrystalStockValuation());

                return stockValuationData3;
            }
            else
            {
                // Same regrouping as the other branch, but location stays in the key, so each row
                // keeps its location.
                foreach (var gp in from it in aMainList
                                   group it by new { it.iLocationID, it.vLocationName, it.iItemCode, it.dCalRate, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.DOCSL } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    aRow.DOCSL = gp.Key.DOCSL;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.dCalRate = Math.Round(gp.Key.dCalRate, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.iLocationID = gp.Key.iLocationID;
                    aRow.vLocationName = gp.Key.vLocationName;
                    aRow.dQtyPU = gp.Sum(ac => ac.dQtyPU);
                    aRow.dAmountValue = gp.Sum(ac => ac.dAmountValue);
                    sellStockList.Add(aRow);
                }

                foreach (var gp in from it in SaleReturnList
                                   group it by new { it.iLocationID, it.vLocationName, it.iItemCode, it.dCalRate, it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.DOCSL } into allGroup
                                   select allGroup)
                {
                    StockValuationDTO aRow = new StockValuationDTO();
                    aRow.DOCSL = gp.Key.DOCSL;
                    aRow.iItemCode = gp.Key.iItemCode;
                    aRow.dCalRate = Math.Round(gp.Key.dCalRate, 2);   /// Price Change
                    aRow.dteDocDate = new DateTime(gp.Key.Year, gp.Key.Month, gp.Key.Day);
                    aRow.iLocationID = gp.Key.iLocationID;
                    aRow.vLocationName = gp.Key.vLocationName;
                    aRow.dQtyPU = gp.Sum(ac => ac.dQtyPU);
                    aRow.dAmountValue = gp.Sum(ac => ac.dAmountValue);
                    buyStockList.Add(aRow);
                }

                Stack<StockValuationDTO> SaleStack = new Stack<StockValuationDTO>();
                Stack<StockValuationDTO> buyStack = new Stack<StockValuationDTO>();

                List<CrystalStockValuation> stockValuationData3 = new List<CrystalStockValuation>();

                foreach (StockDTO aItem in withoutZeroBalStockList)
                {
                    // Only non-negative balances are valued, and the stacks below are filtered by
                    // this row's item and location. A transfer out of one location therefore draws
                    // down only that location's receipts.
                    if (aItem.dBalanceQty >= 0)
                    {
                        // Clearing keeps the previous item-location's leftover receipts from being
                        // priced again here.
                        SaleStack.Clear();
                        buyStack.Clear();
                        var lIFOValuationList = (from it in sellStockList
                                                 where it.iItemCode == aItem.iItemCode && it.iLocationID == aItem.iLocationID
                                                 orderby it.DOCSL descending, it.dteDocDate descending, it.dCalRate descending
                                                 select it);
                        var lIFO1ValuationList = (from it in buyStockList
                                                  where it.iItemCode == aItem.iItemCode && it.iLocationID == aItem.iLocationID
                                                  orderby it.DOCSL descending, it.dteDocDate descending, it.dCalRate descending
                                                  select it);


                        foreach (StockValuationDTO s in lIFOValuationList)
                        {
                            SaleStack.Push(s);
                        }

                        foreach (StockValuationDTO b in lIFO1ValuationList)
                        {
                            buyStack.Push(b);
                        }

                        // Same draw-down as the other branch, limited to one item and location.
                        while (buyStack.Count > 0)
                        {
                            var aStackItem = buyStack.Pop();
                            bool fLoop = true;
                            while (fLoop && SaleStack.Count > 0)
                            {
                                // SaleStack holds only this item and location's receipts. Matching
                                // stops once those receipts run out.
                                var topItem = SaleStack.Pop();
                                if (topItem.dQtyPU >= aStackItem.dQtyPU)
                                {
                                    topItem.dQtyPU = (topItem.dQtyPU - aStackItem.dQtyPU);
                                    if (topItem.dQtyPU != 0)
                                        SaleStack.Push(topItem);
                                    fLoop = false;
                                }
                                else
                                {
                                    aStackItem.dQtyPU = (aStackItem.dQtyPU - topItem.dQtyPU);
                                }
                            }
                        }
                        // Each remaining layer kept its own location here, so each output row is
                        // one item, location and rate, valued as quantity times rounded rate.
                        foreach (var gp in from it in SaleStack.AsEnumerable()
                                           group it by new { it.iItemCode, it.vItemFullName, it.dCalRate, it.iLocationID, it.vLocationName } into allGroup
                                           select allGroup)
                        {
                            CrystalStockValuation st = new CrystalStockValuation();
                            st.DocNo = -1;
                            st.iItemCode = gp.Key.iItemCode;
                            st.ItemFullName = aItem.vItemFullName;
                            st.Location = gp.Key.vLocationName;
                            st.iLocationID = gp.Key.iLocationID;
                            st.Rate = Math.Round(gp.Key.dCalRate, 2);
                            st.DocDate = DateTime.MinValue;
                            st.BalanceQty = gp.Sum(ac => ac.dQtyPU);
                            st.BalanceValue = (gp.Sum(ac => ac.dQtyPU) * Math.Round(gp.Key.dCalRate, 2));
                            stockValuationData3.Add(st);
                        }
                    }
                }
                // As in the other branch, an empty result is replaced by one blank row.
                if (stockValuationData3.Count < 1)
                    stockValuationData3.Add(new CrystalStockValuation());

                return stockValuationData3;
            }
        }
    }
}
