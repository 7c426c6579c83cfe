/*
 * Turns the POS sale and exchange grids into one sale document. Each grid row is read through
 * NewProductGridRow, and the stock check runs on those lines. Promotion schemes may then split the
 * lines, and InitAutoDiscountTax gives each line its discounts and taxes before exchange lines are
 * negated and everything is totalled. All database reads for one bill share a single DBH. The
 * cash-discount handler works on the previewed document kept in lblNetTotalFigure.Tag and redraws
 * the preview. The focus handlers start and stop the bill-generation animation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Module.POS.Controls;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.POS
{
    partial class MainForm
    {
        /// <summary>
        /// Builds the sale document from the sale and exchange grids: each line gets its discounts
        /// (discount scheme or discount master) and taxes (GST rule or VAT master) as of the bill
        /// date, promotion schemes split sale lines into free and charged parts, and exchange lines
        /// take the discounts and taxes of the bill they came from and enter with negative values.
        /// Returns null when there is nothing to bill or a check fails.
        /// </summary>
        private TranDocData ValidateFormData()
        {
            // With both grids empty this returns null before any message, so the caller gets
            // nothing to save and no warning is shown.
            if (dgvItems.RowCount == 0 && dgvExchange.RowCount == 0)
            {
                return null;
            }
            // The lock-period check runs before any grid or database work, so a locked date costs
            // no lookups.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(_dteDocDate))
            {
                Msg.ShowWaring("Transaction date in Locked Period\r\n\r\nDocument cannot be saved", splitcontainerGrids.Handle);
                return null;
            }

            // The party label's Tag holds a StringLong. Str is compared with the two sundry group
            // names, and Lng is the party ledger id passed to every discount and tax lookup.
            StringLong slgParty = (StringLong)lblDispPartyLedger.Tag;
            // Any group other than Sundry Debtors or Sundry Creditors counts as cash/bank. That
            // picks the PartyType used for the lookups and is also stored on the document as
            // IsSaleDocInCashBank.
            bool bolCashBank = slgParty.Str != "Sundry Debtors" && slgParty.Str != "Sundry Creditors";
            PartyType pt = bolCashBank ? PartyType.CashBank : PartyType.DebtorsCredits;
            bool bolInclusiveTaxDocument = CachedCompanySetting.Default.IsSaleVATInclusive;

            try
            {
                // The finally block resets the cursor, so every return path restores it, including
                // the exception path.
                Cursor.Current = Cursors.WaitCursor;

                // Sale lines, one per grid row; iSL is the grid row number, as the stock check expects.
                List<ProductGridRowData> lstSaleRows = new List<ProductGridRowData>(dgvItems.RowCount);
                for (int k = 0; k < dgvItems.RowCount; k++)
                {
                    lstSaleRows.Add(NewProductGridRow(dgvItems, k, false));
                }
                // Stock is checked on the unsplit grid lines, while iSL still equals the grid row
                // number; a false result ends the bill with null.
                if (!CheckBalanceNegativeOnSave(lstSaleRows))
                {
                    return null;
                }

                List<ProductGridRowData> lstRows = new List<ProductGridRowData>();
                // One DBH serves every lookup of this bill, and the using block disposes it on
                // return and on exception alike.
                using (DBH dbh = new DBH("POS Bill Generation", true))
                {
                    // Promotions run only with at least one sale line. The returned list replaces
                    // the old one, so every later step sees the split lines.
                    if (POSSetting.Default.EnablePromotionalScheme && lstSaleRows.Count > 0)
                    {
                        lstSaleRows = ApplyPromotionSchemes(lstSaleRows, dbh);
                    }

                    foreach (ProductGridRowData pgd in lstSaleRows)
                    {
                        // The discount is set first, so UpdateTaxTaxableNet works out taxable, tax
                        // and net on the discounted line.
                        InitAutoDiscountTax(pgd, slgParty.Lng, pt, dbh);
                        UpdateTaxTaxableNet(pgd, bolInclusiveTaxDocument);
                        lstRows.Add(pgd);
                    }

                    for (int k = 0; k < dgvExchange.RowCount; k++)
                    {
                        ProductGridRowData pgd = NewProductGridRow(dgvExchange, k, true);
                        // An exchange row's Tag can name the bill the goods came from. Without one
                        // (null), the line is priced by the current rules as of this bill date.
                        ProductExchangeBillDetails pebd = ((ProductAdditionalDetails)dgvExchange[GridIndex.Barcode, k].Tag).ExchangeBillDetails;
                        bool bolInclusive = bolInclusiveTaxDocument;
                        if (pebd != null)
                        {
                            // Discounts and taxes are copied from the original bill's document
                            // number and line. The discount amounts are then recomputed on this
                            // line's value and quantity.
                            InitializeExchangeProductDiscounts(dbh, pgd.lidcDicount.LIDataList, pebd.iDocNo, pebd.iItemSL);
                            InitializeExchangeProductTaxes(dbh, pgd.lidcTax.LIDataList, pebd.iDocNo, pebd.iItemSL);
                            DocDBOperation.UpdateLIDiscountData(pgd.lidcDicount, pgd.dProductValue, pgd.dMainQuantityValue);
                            pgd.dDiscount = pgd.lidcDicount.TotalAmount;
                            // For this line only, the original bill's inclusive flag replaces the
                            // company setting.
                            bolInclusive = pebd.bolInclusiveTax;
                        }
                        else
                        {
                            InitAutoDiscountTax(pgd, slgParty.Lng, pt, dbh);
                        }
                        UpdateTaxTaxableNet(pgd, bolInclusive);

                        // Goods coming back: the line's values count against the bill.
                        pgd.dProductValue = -pgd.dProductValue;
                        // Negation comes after UpdateTaxTaxableNet, so figures are worked out as
                        // positive and then flipped. For example, value 200 with discount 20
                        // becomes -200 and -20.
                        pgd.dDiscount = -pgd.dDiscount;
                        pgd.dTaxable = -pgd.dTaxable;
                        pgd.dTax = -pgd.dTax;
                        pgd.dNet = -pgd.dNet;
                        lstRows.Add(pgd);
                    }

                    for (int i = 0; i < lstRows.Count; i++)
                    {
                        // Lines are renumbered 1..n across sale and exchange lines, because
                        // promotion splits and the appended exchange lines break the grid
                        // numbering.
                        lstRows[i].iSL = i + 1;
                    }

                    // The discount/tax summary is built from the final, renumbered lines, so it
                    // refers to the same iSL values the document carries.
                    List<DiscTaxGridData> lstDiscTax = GetDiscountTaxData(dbh, lstRows);

                    bool bolGST = _bolLoadGSTRule;
                    // Header totals are line sums rounded to two places, so exchange lines reduce
                    // them: a sale net of 500 and an exchange net of -120 give 380. Invoice type,
                    // place of supply and the GSTIN flag are filled only under GST.
                    TranDocData di = new TranDocData(null, 0, 0, POSSetting.Default.SaleLedgerID, slgParty.Lng, DocumentType.Sale,
                        FormMode.AddRecord, _dteDocDate, _dteDocDate, "", "",
                        DBNull.Value, DBNull.Value, DBNull.Value, POSSetting.Default.LocationID, DBNull.Value, DBNull.Value, DBNull.Value,
                        DBNull.Value, DBNull.Value, DBNull.Value,
                        Math.Round(lstRows.Sum(r => r.dProductValue), 2), Math.Round(lstRows.Sum(r => r.dDiscount), 2),
                        Math.Round(lstRows.Sum(r => r.dTax), 2), 0, Math.Round(lstRows.Sum(r => r.dNet), 2),
                        bolInclusiveTaxDocument, false, 0, 0, 0, 0, true, false,
                        lstRows, lstDiscTax, new List<TermGridData>(), null, Program.CurrentUser.UserID,
                        bolGST ? lblDispPartyInvoiceType.Text : "", bolGST ? lblDispPartyPoS.Text : "",
                        bolGST && lblDispPartyGSTIN.Text.Length > 0, false);
                    di.IsSaleDocInCashBank = bolCashBank;
                    return di;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown and logged, then ends in null just like a failed check.
                Msg.ShowError(ex.Message, splitcontainerGrids.Handle);
                Program.Logger.LogException(ex);
                return null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A document line for one grid row, in the row's sale unit, with empty discount and tax
        /// collections.
        /// </summary>
        private ProductGridRowData NewProductGridRow(DataGridView dgvItemOrExchange, int iRowIndex, bool bolExchangeRow)
        {
            // The Barcode cell's Tag must hold ProductAdditionalDetails, because the cast throws
            // otherwise.
            ProductAdditionalDetails pad = (ProductAdditionalDetails)dgvItemOrExchange[GridIndex.Barcode, iRowIndex].Tag;

            ProductGridRowData pgd = new ProductGridRowData(bolExchangeRow);
            pgd.iSL = iRowIndex + 1;
            pgd.iLocationID = POSSetting.Default.LocationID;
            pgd.iProductID = pad.ProductID;
            pgd.bolStockableProduct = pad.Stockable;
            pgd.bolBatchableProduct = false;
            pgd.pbt = null;
            pgd.dMRP = pad.MRP;
            // For the primary sale unit the conversion factor is 1; otherwise it is the product's
            // UnitConvFactor. Two secondary units with factor 12 count as 24 primary units later
            // on.
            pgd.iMainUnitID = pad.SaleUnitPrimary ? pad.PrimaryUnit.Lng : pad.SecondaryUnit.Lng;
            pgd.dMainUnitConvFactor = pad.SaleUnitPrimary ? 1 : pad.UnitConvFactor;
            pgd.dItemUnitConvFactor = pad.UnitConvFactor;
            // Quantity and rate are parsed from the cells' displayed text, so a cell that is not
            // numeric throws here.
            pgd.dMainQuantityValue = Convert.ToDouble(dgvItemOrExchange[GridIndex.Qty, iRowIndex].FormattedValue);
            pgd.iAdjustmentUnitID = pgd.iMainUnitID;
            pgd.dAdjustmentUnitConvFactor = pgd.dMainUnitConvFactor;
            pgd.dAdjustmentValue = 0;
            pgd.dRate = Math.Round(Convert.ToDouble(dgvItemOrExchange[GridIndex.Rate, iRowIndex].FormattedValue), 2);
            // The value is quantity times the rounded rate, rounded to two places: 3 × 12.50 =
            // 37.50.
            pgd.dProductValue = Math.Round(pgd.dMainQuantityValue * pgd.dRate, 2);
            pgd.lidcDicount = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0);
            pgd.lidcTax = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0);
            pgd.sDescription = "";
            pgd.iAgentID = pad.Agent.Lng;
            pgd.iLedgerID = POSSetting.Default.SaleLedgerID;
            pgd.sTag1 = dgvItemOrExchange[GridIndex.Product, iRowIndex].FormattedValue.ToString();
            pgd.sTag2 = dgvItemOrExchange[GridIndex.Unit, iRowIndex].FormattedValue.ToString();
            return pgd;
        }

        /// <summary>
        /// Fills a line's discounts from the discount scheme (when enabled) or the discount master,
        /// and its taxes from the GST rule or the VAT master.
        /// </summary>
        private void InitAutoDiscountTax(ProductGridRowData pgd, long iPartyLedgerID, PartyType pt, DBH dbh)
        {
            // This is the quantity in primary units: 2 secondary units with factor 12 gives 24.
            double dQtyPU = pgd.dMainQuantityValue * pgd.dMainUnitConvFactor;
            // The discount scheme takes precedence over the discount master. With neither enabled,
            // no discount rows are added to the collection.
            if (POSSetting.Default.EnableDiscountScheme)
            {
                // The rate is passed per primary unit: 60 per secondary unit of 12 becomes 5.00.
                DocDBOperation.InitSaleDiscountScheme(pgd.lidcDicount, pgd.iProductID, iPartyLedgerID, pt, _dteDocDate, dbh,
                    dQtyPU, Math.Round(pgd.dRate / pgd.dMainUnitConvFactor, 2));
            }
            else if (CachedCompanySetting.Default.SaleBillDiscountMasterEnabled)
            {
                DocDBOperation.InitAutoDiscount(pgd.lidcDicount, pgd.iProductID, iPartyLedgerID, pt, _dteDocDate, dbh, "SaleDiscountMaster");
            }
            // This runs in every branch, so dDiscount always matches the collection for the line's
            // current value and quantity.
            DocDBOperation.UpdateLIDiscountData(pgd.lidcDicount, pgd.dProductValue, pgd.dMainQuantityValue);
            pgd.dDiscount = pgd.lidcDicount.TotalAmount;

            // A GST rule replaces VAT. With neither enabled, the tax collection is left as it came
            // in, which is empty for a new line.
            if (_bolLoadGSTRule)
            {
                ReinitGSTRule(dbh, pgd, iPartyLedgerID, _dteDocDate, pt);
            }
            else if (CachedCompanySetting.Default.IsVATEnabled)
            {
                DocDBOperation.InitAutoVATTax(pgd.lidcTax, pgd.iProductID, iPartyLedgerID, pt, dbh, "SaleTaxMaster");
            }
        }

        /// <summary>
        /// Runs the sale lines through the promotion schemes, product-wise first, then group and
        /// category, group, category; returns the lines as split, free parts at a zero rate with
        /// the scheme named in their description.
        /// </summary>
        private List<ProductGridRowData> ApplyPromotionSchemes(List<ProductGridRowData> lstSaleRows, DBH dbh)
        {
            GridDataDS.ItemGridDataTable itemGridDT = new GridDataDS.ItemGridDataTable();
            for (int k = 0; k < lstSaleRows.Count; k++)
            {
                ProductGridRowData pgd = lstSaleRows[k];
                // Index k is used as the grid row, so lstSaleRows must be in grid order with one
                // entry per row, as ValidateFormData builds it.
                ProductAdditionalDetails pad = (ProductAdditionalDetails)dgvItems[GridIndex.Barcode, k].Tag;
                GridDataDS.ItemGridRow row = itemGridDT.NewItemGridRow();
                // iGridRowIndex lets every resulting row, including each part of a split line, be
                // rebuilt from its source grid row.
                row["iGridRowIndex"] = k;
                row["iProductID"] = pgd.iProductID;
                row["iPGroupID"] = pad.Group.Lng;
                row["iSGroupID"] = pad.Category.Lng;
                row["dMainQuantityValue"] = pgd.dMainQuantityValue;
                row["dMainQuantityPU"] = pgd.dMainQuantityValue * pgd.dMainUnitConvFactor;
                row["dItemUnitConvFactor"] = pgd.dMainUnitConvFactor;
                row["dRate"] = pgd.dRate;
                row["sSchemeDetails"] = "";
                row["bolPromotionApplied"] = false;
                itemGridDT.AddItemGridRow(row);
            }

            const string sSchemeCols = "SELECT iSchemeID, iItemCode, iPGroupCode, iSGroupCode, iQtyPUBuy, iQtyPUFree FROM SalePromotionScheme WHERE ";
            // The four scheme sets do not overlap, since each is chosen by which of the item,
            // group and category codes are set. They are applied in this order to the same table.
            ApplyPromotionSchemeProductWise(itemGridDT, dbh.GetInitedDataTableObject(sSchemeCols + "iItemCode IS NOT NULL", true));
            ApplyPromotionSchemeGroupPlusCategoryWise(itemGridDT, dbh.GetInitedDataTableObject(sSchemeCols + "iItemCode IS NULL AND iPGroupCode IS NOT NULL AND iSGroupCode IS NOT NULL", true));
            ApplyPromotionSchemeGroupWise(itemGridDT, dbh.GetInitedDataTableObject(sSchemeCols + "iItemCode IS NULL AND iPGroupCode IS NOT NULL AND iSGroupCode IS NULL", true));
            ApplyPromotionSchemeCategoryWise(itemGridDT, dbh.GetInitedDataTableObject(sSchemeCols + "iItemCode IS NULL AND iPGroupCode IS NULL AND iSGroupCode IS NOT NULL", true));

            List<ProductGridRowData> lstRows = new List<ProductGridRowData>(itemGridDT.Rows.Count);
            foreach (DataRow row in itemGridDT.Rows)
            {
                // Each row is rebuilt from the grid, then takes the scheme's quantity and rate.
                // The value is recomputed from those two, so a free part at rate 0 comes out as 0.
                ProductGridRowData pgd = NewProductGridRow(dgvItems, Convert.ToInt32(row["iGridRowIndex"]), false);
                pgd.dMainQuantityValue = Convert.ToDouble(row["dMainQuantityValue"]);
                pgd.dRate = Convert.ToDouble(row["dRate"]);
                pgd.dProductValue = Math.Round(pgd.dMainQuantityValue * pgd.dRate, 2);
                pgd.sDescription = row["sSchemeDetails"].ToString();
                lstRows.Add(pgd);
            }
            return lstRows;
        }

        /// <summary>
        /// Enter applies the typed cash discount to the previewed bill and shows it again; focus
        /// then leaves the box, so the next Enter saves the bill.
        /// </summary>
        private void numApplyCashDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            e.SuppressKeyPress = true;

            // The previewed document lives in the net total label's Tag. Without one, Enter only
            // has its key press suppressed.
            TranDocData di = lblNetTotalFigure.Tag as TranDocData;
            if (di == null) return;
            try
            {
                ApplyCashData(di, numApplyCashDiscount.Value);
                // The preview is cleared first so SetPreviewData redraws the changed document
                // instead of appending to the old rows.
                dgvPreview.Rows.Clear();
                SetPreviewData(di);
                dgvPreview.Focus();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message, splitcontainerGrids.Handle);
                Program.Logger.LogException(ex);
            }
        }

        private void rcmbProducts_Enter(object sender, EventArgs e)
        {
            // Product box focus starts the bill-generation animation when it applies, and leaving
            // the box stops it.
            StartBillGenAnimationIfApplicable();
        }

        private void rcmbProducts_Leave(object sender, EventArgs e)
        {
            lbGenBill.StopAnimation();
        }

        private void lbSwitchWELMERIO_Click(object sender, EventArgs e)
        {
            OnActivateWELMERIOMainWindow(EventArgs.Empty);
        }
    }
}
