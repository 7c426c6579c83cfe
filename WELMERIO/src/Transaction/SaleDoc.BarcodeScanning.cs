/*
 * Handles a barcode scan on the sale document by adding a product row or adding to the quantity of
 * a row already there, in either the main products grid or the second grid (dgvProductsEx). A
 * product-level scan either adds the default quantity to a matching row and re-runs that grid's
 * CellEndEdit handler, or opens the batch dialog for a batch-tracked row, or sets up a new row and
 * hands the scan details to bgwLoadControlData. A batch-level scan fills a new row itself (units,
 * rate, discounts, taxes) and merges the batch through AddBatchOrUpdateQty into the
 * ProductBatchTransaction kept in the quantity cell's Tag. Both batch paths and the batch dialog
 * push the resulting batch totals back into the grid through UpdateDocFromBatchTransaction. A scan
 * made with the control key negates the default sale quantity, so the same code also takes
 * quantities off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using WELMERIO.Core.Util;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using System.Text;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        #region Methods

        #region Private Methods

        /// <summary>
        /// Prepares a term-details row: the serial is one-based (row 0 shows 1), and percent and
        /// amount start as the text "0.00" rather than as numbers.
        /// </summary>
        private void SetDGVTermDefaultCellValue(int iRowIndex)
        {
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.SL].Value = (iRowIndex + 1);
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Percent].Value = "0.00";
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Amount].Value = "0.00";
        }


        /// <summary>
        /// Reads the company setting into _bolAdditionalPartyDataEnabled; when it is off, the name,
        /// address and phone labels and boxes are disposed, so other code must not use them while
        /// the flag is false.
        /// </summary>
        private void AdditionalPartyDataControlSetting()
        {

            _bolAdditionalPartyDataEnabled = CachedCompanySetting.Default.SaleAdditionalPartyData;

            if (!_bolAdditionalPartyDataEnabled)
            {
                lblName.Dispose();
                txtName.Dispose();
                lblAddress.Dispose();
                txtAddress.Dispose();
                lblPhone.Dispose();
                txtPhone.Dispose();
            }
        }

        /// <summary>
        /// Scans the filled rows for the scanned product, and the first row that qualifies decides
        /// the outcome. For a batch-tracked product in a batch-enabled document, the row is locked
        /// and the batch dialog opens. Otherwise the default quantity is added if its sign agrees
        /// with the row's quantity. When no row takes the scan, a new row is prepared and the work
        /// is queued on bgwLoadControlData. Any exception is shown to the user and also logged.
        /// </summary>
        private void AddProductOrUpdateQtyFromProductLevelBarcode(SelectedProductDetails selectedBarcodeProdDetails)
        {
            try
            {
                RDataGridView dgvCurrent = selectedBarcodeProdDetails.IsSecondGridProduct ? dgvProductsEx : dgvProducts;
                DataTable dtbarcodeQueryResult = selectedBarcodeProdDetails.ProductDetailsCache;
                // Control-key scans subtract: with a default sale quantity of 1, dDefaultTranQty
                // below becomes -1.
                int iOperator = selectedBarcodeProdDetails.BarcodeScanedWithControlKey ? -1 : 1;

                MyItem myitem;
                // NewRowIndex is the grid's blank row at the bottom, so indices 0 to
                // iLastRowIndex-1 are the real rows searched below; the same index is later reused
                // as the slot for a new row.
                int iLastRowIndex = dgvCurrent.NewRowIndex;
                long iProductId = selectedBarcodeProdDetails.ProductID;
                // Only the first row of the cached query result is read here and below, so that
                // table must hold at least one row.
                bool bolBatchEnabled = Convert.ToBoolean(dtbarcodeQueryResult.Rows[0]["bolBatchEnabled"]);

                for (int i = 0; i < iLastRowIndex; i++)
                {
                    myitem = (MyItem)dgvCurrent.Rows[i].Cells[PDC.Product].Value;

                    if (myitem != null && myitem.MyLong == iProductId)
                    {
                        // Both the product's own batch flag and the document-level batch flag must
                        // be on before the batch path is used.
                        if (bolBatchEnabled && _bolDocumentBatchEnabled)
                        {
                            DataGridViewCell dgvcTranQty = dgvCurrent.Rows[i].Cells[PDC.QuantityValue];
                            var dgvcMainUnit = (DataGridViewComboBoxCell)dgvCurrent.Rows[i].Cells[PDC.MainUnit];
                            DataGridViewCell dgvcTranAdj = dgvCurrent.Rows[i].Cells[PDC.AdjustmentValue];
                            DataGridViewCell dgvcLocation = dgvCurrent.Rows[i].Cells[PDC.Location];

                            MyItem myitemSelectedProduct = dgvCurrent[PDC.Product, i].Value as MyItem;
                            // The item object held by the cell is marked batchable in place, so
                            // anything reading that cell later sees the flag.
                            myitemSelectedProduct.SetDictionaryValue("Batchable", true);

                            MyItem myitemLocation = dgvcLocation.Value as MyItem;

                            // Location is locked because the batch transaction created below is
                            // built for this row's location id.
                            dgvcLocation.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcLocation.ReadOnly = true;

                            ProductBatchTransaction pbt = dgvcTranQty.Tag as ProductBatchTransaction;

                            // An existing transaction is reused so batches already picked for the
                            // row are kept; a new one is only created the first time.
                            if (pbt == null)
                            {
                                pbt = new ProductBatchTransaction(dgvcTranQty, myitemSelectedProduct.MyLong,
                                    myitemSelectedProduct.MyString, myitemLocation.MyLong);
                                dgvcTranQty.Tag = pbt;
                            }

                            // Quantity, unit and adjustment become read-only because from now on
                            // their values come from the batch dialog, not from typing.
                            dgvcTranQty.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcTranQty.ReadOnly = true;

                            dgvcMainUnit.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcMainUnit.ReadOnly = true;

                            dgvcTranAdj.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcTranAdj.ReadOnly = true;

                            // With batch-level rates, rate and product value also come from the
                            // batches, so they are locked too.
                            if (_bolBatchLevelRate)
                            {
                                DataGridViewCell dgvcRate = dgvCurrent.Rows[i].Cells[PDC.Rate];
                                dgvcRate.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcRate.ReadOnly = true;

                                DataGridViewCell dgvcPValue = dgvCurrent.Rows[i].Cells[PDC.ProductValue];
                                dgvcPValue.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcPValue.ReadOnly = true;
                            }

                            dgvCurrent.CurrentCell = dgvcTranQty;
                            ShowBatchDialog(pbt, dgvCurrent, i);

                            // The barcode cache is cleared and focus returns to the barcode box so
                            // the next scan starts fresh.
                            ClearBarcodeUpdateCache();
                            txtBarcode.Focus();
                            return;
                        }
                        else
                        {
                            dgvCurrent.CurrentCell = dgvCurrent.Rows[i].Cells[PDC.QuantityValue];

                            double dTranQty = Convert.ToDouble(dgvCurrent.Rows[i].Cells[PDC.QuantityValue].FormattedValue);
                            double dDefaultTranQty = Convert.ToDouble(dtbarcodeQueryResult.Rows[0]["dDefaultSaleTranQty"]) * iOperator;

                            // Quantities merge only when both have the same sign, with zero
                            // counted as positive. Example: a row with 3 and a scan of 1 becomes
                            // 4. A row with -2 and a scan of 1 is not merged, and the search moves
                            // on to later rows. If no other row takes the scan, a new row is
                            // added.
                            if ((dTranQty >= 0 && dDefaultTranQty >= 0) || (dTranQty < 0 && dDefaultTranQty < 0))
                            {

                                dTranQty += dDefaultTranQty;
                                dgvCurrent.Rows[i].Cells[PDC.QuantityValue].Value = dTranQty;

                                // The CellEndEdit handler of the matching grid is called directly,
                                // as if the user had typed the quantity, so everything that
                                // handler does after a quantity edit runs for this row.
                                if (selectedBarcodeProdDetails.IsSecondGridProduct)
                                {
                                    dgvProductsEx_CellEndEdit(dgvCurrent,
                                        new DataGridViewCellEventArgs(PDC.QuantityValue, i));
                                }
                                else
                                {
                                    dgvProducts_CellEndEdit(dgvCurrent,
                                        new DataGridViewCellEventArgs(PDC.QuantityValue, i));
                                }

                                ClearBarcodeUpdateCache();
                                txtBarcode.Focus();
                                return;
                            }
                        }
                    }
                }

                // Rows.Count includes the blank new row. When the limit is reached the method
                // returns without adding anything, and the warning appears only when
                // chkConfirmation is ticked.
                if ((dgvCurrent.Rows.Count > CachedCompanySetting.Default.SaleDocProductRowLimit))
                {
                    if (chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Limit reached for number of Product rows in a sale document");
                    }

                    return;
                }

                // Rows.Add inserts a row above the blank new row and returns its index, which
                // becomes the row prepared below.
                if (iLastRowIndex <= 0 || dgvCurrent.NewRowIndex == iLastRowIndex)
                {
                    iLastRowIndex = dgvCurrent.Rows.Add();
                }

                // RowCount counts the blank row, so with three filled rows the blank row is
                // labelled 4.
                dgvCurrent[PDC.SL, dgvCurrent.NewRowIndex].Value = dgvCurrent.RowCount;

                // Location, agent and ledger are copied from the row above so consecutive scans
                // share them; the first row has nothing to copy from.
                if (iLastRowIndex > 0)
                {
                    dgvCurrent[PDC.Location, iLastRowIndex].Value = dgvCurrent[PDC.Location, iLastRowIndex - 1].Value;
                    dgvCurrent[PDC.Agent, iLastRowIndex].Value = dgvCurrent[PDC.Agent, iLastRowIndex - 1].Value;
                    dgvCurrent[PDC.Ledger, iLastRowIndex].Value = dgvCurrent[PDC.Ledger, iLastRowIndex - 1].Value;
                }

                // A batch-tracked product leaves the cursor on the product cell; any other product
                // puts it on the quantity cell.
                if (bolBatchEnabled && _bolDocumentBatchEnabled)
                {
                    dgvCurrent.CurrentCell = dgvCurrent.Rows[iLastRowIndex].Cells[PDC.Product];
                }
                else
                {
                    dgvCurrent.CurrentCell = dgvCurrent.Rows[iLastRowIndex].Cells[PDC.QuantityValue];
                }

                // The new row's discount and tax collections are taken from the cell Tags and stay
                // null when the related setting is off or the Tag holds no LIDataCollection.
                LIDataCollection liDiscounts = null;
                LIDataCollection liTaxes = null;

                if (CachedCompanySetting.Default.SaleBillDiscountMasterEnabled)
                {
                    liDiscounts = dgvCurrent[PDC.Discount, iLastRowIndex].Tag as LIDataCollection;
                }

                if (_bolTaxApplicationEnabled)
                {
                    liTaxes = dgvCurrent[PDC.Tax, iLastRowIndex].Tag as LIDataCollection;
                }

                selectedBarcodeProdDetails.DiscountDataCollection = liDiscounts;
                selectedBarcodeProdDetails.TaxDataCollection = liTaxes;
                selectedBarcodeProdDetails.ProductID = iProductId;
                selectedBarcodeProdDetails.DGVRowIndex = iLastRowIndex;

                // The row index, product id and collections stored above are what the worker
                // receives, wrapped in a dictionary keyed by TranDocControl.Barcode.
                Dictionary<TranDocControl, object> myDictionaryworkArgument = new Dictionary<TranDocControl, object>();

                myDictionaryworkArgument.Add(TranDocControl.Barcode, selectedBarcodeProdDetails);

                ClearBarcodeUpdateCache();

                RunBackgroundWorker("", false, true, bgwLoadControlData, myDictionaryworkArgument);
            }
            catch (Exception ex)
            {
                // The message is shown first, then the message and any inner exception message are
                // logged together with this method and class name.
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Returns true only when the scanned batch ends up merged into a row and the grid has been
        /// updated from it. The first row holding the product decides the result: if its quantity
        /// Tag holds a ProductBatchTransaction, the batch is merged there; otherwise the method
        /// returns false and adds no second row. With no matching row, a new row is built, filled
        /// and locked, and the batch is added to it. If that add fails, the row is removed.
        /// Exceptions are only logged, never shown.
        /// </summary>
        private bool AddProductOrUpdateQtyWithBatchFromBatchLevelBarcode(SelectedProductDetails selectedBarcodeProdDetails)
        {
            try
            {
                RDataGridView dgvCurrent = selectedBarcodeProdDetails.IsSecondGridProduct ? dgvProductsEx : dgvProducts;
                DataTable dtbarcodeQueryResult = selectedBarcodeProdDetails.ProductDetailsCache;
                int iOperator = selectedBarcodeProdDetails.BarcodeScanedWithControlKey ? -1 : 1;

                long iProductID = selectedBarcodeProdDetails.ProductID;
                long iBatchID = selectedBarcodeProdDetails.BatchID;

                MyItem myitem;
                int iLastRowIndex = dgvCurrent.NewRowIndex;

                for (int i = 0; i < iLastRowIndex; i++)
                {
                    myitem = (MyItem)dgvCurrent.Rows[i].Cells[PDC.Product].Value;

                    // Rows with an empty product cell are skipped, as in the product-level
                    // method.
                    if (myitem != null && myitem.MyLong == iProductID)
                    {
                        ProductBatchTransaction pbt = dgvCurrent[PDC.QuantityValue, i].Tag as ProductBatchTransaction;

                        if (pbt != null)
                        {
                            MyItem mainunit = dgvCurrent[PDC.MainUnit, i].Value as MyItem;

                            // A selected unit with ConvF of 1 or less counts as the primary unit,
                            // because the primary unit item is created with ConvF 1; this decides
                            // whether PU or SU batch rates are read for a new batch.
                            bool bolBatchInPrimaryUnit = (mainunit.GetDicDoubleValue("ConvF") <= 1);

                            if (AddBatchOrUpdateQty(pbt, iBatchID, Convert.ToDouble(dtbarcodeQueryResult.Rows[0]["dDefaultSaleTranQty"]) * iOperator, bolBatchInPrimaryUnit))
                            {
                                UpdateDocFromBatchTransaction(pbt, dgvCurrent);
                                return true;
                            }

                            return false;
                        }

                        // A matching row without a batch transaction is not batch-managed, so the
                        // scan is refused here.
                        return false;
                    }
                }

                // Here the row limit is checked only for the main grid; the second grid is not
                // limited in this method.
                if (!selectedBarcodeProdDetails.IsSecondGridProduct && dgvCurrent.Rows.Count > CachedCompanySetting.Default.SaleDocProductRowLimit)
                {
                    if (chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Limit reached for number of Product rows in a sale document");
                    }

                    return false;
                }

                // A product that is not batch-enabled gets no row at all; this check comes after
                // the limit check.
                if (!Convert.ToBoolean(dtbarcodeQueryResult.Rows[0]["bolBatchEnabled"]))
                {
                    return false;
                }

                if (iLastRowIndex <= 0 || dgvCurrent.NewRowIndex == iLastRowIndex)
                {
                    iLastRowIndex = dgvCurrent.Rows.Add();
                }

                DataGridViewCell dgvcTranQty = dgvCurrent.Rows[iLastRowIndex].Cells[PDC.QuantityValue];
                var dgvcMainUnit = (DataGridViewComboBoxCell)dgvCurrent.Rows[iLastRowIndex].Cells[PDC.MainUnit];
                var dgvcAdjUnit = (DataGridViewComboBoxCell)dgvCurrent.Rows[iLastRowIndex].Cells[PDC.AdjustmentUnit];
                DataGridViewCell dgvcTranAdj = dgvCurrent.Rows[iLastRowIndex].Cells[PDC.AdjustmentValue];
                DataGridViewCell dgvcLocation = dgvCurrent.Rows[iLastRowIndex].Cells[PDC.Location];

                // The blank row's serial is set to RowCount, which includes that row.
                dgvCurrent[PDC.SL, dgvCurrent.NewRowIndex].Value = dgvCurrent.RowCount;

                if (iLastRowIndex > 0)
                {
                    dgvcLocation.Value = dgvCurrent[PDC.Location, iLastRowIndex - 1].Value;
                    dgvCurrent[PDC.Agent, iLastRowIndex].Value = dgvCurrent[PDC.Agent, iLastRowIndex - 1].Value;
                    dgvCurrent[PDC.Ledger, iLastRowIndex].Value = dgvCurrent[PDC.Ledger, iLastRowIndex - 1].Value;
                }

                // The cursor moves to the product cell so the CurrentCell.Value assignment below
                // sets the product.
                dgvCurrent.CurrentCell = dgvCurrent.Rows[iLastRowIndex].Cells[PDC.Product];


                // The product item takes its name from the query and its id from the scan;
                // Stockable is copied from the query, while Batchable is always set to true.
                myitem = new MyItem(dtbarcodeQueryResult.Rows[0]["vItemFullName"].ToString(), iProductID);
                myitem.SetDictionaryValue("Stockable", dtbarcodeQueryResult.Rows[0]["bolStockable"]);
                myitem.SetDictionaryValue("Batchable", true);

                // Set product name in current Cell
                dgvCurrent.CurrentCell.Value = myitem;

                // Marking the current cell dirty makes the grid treat the blank row as edited, so
                // it becomes a real row and a new blank row appears below; the second call then
                // clears the dirty state.
                if (dgvCurrent.CurrentRow.IsNewRow)
                {
                    dgvCurrent.NotifyCurrentCellDirty(true);
                    dgvCurrent.NotifyCurrentCellDirty(false);
                }

                // The MRP cell's Tag keeps whether the primary unit is the default sale unit.
                dgvCurrent[PDC.MRP, iLastRowIndex].Value = dtbarcodeQueryResult.Rows[0]["dItemMRP"];
                dgvCurrent[PDC.MRP, iLastRowIndex].Tag = dtbarcodeQueryResult.Rows[0]["bolSaleDefaultUnitPrimary"];

                // The rate is stored as two-decimal text, for example 12.5 becomes "12.50".
                dgvCurrent[PDC.Rate, iLastRowIndex].Value = Convert.ToDouble(dtbarcodeQueryResult.Rows[0]["dItemRate"]).ToString("0.00");

                long iPartyLedgerID = GetCurrentPartyLedgerID();
                PartyType ltypeParty = rcmbPartyLedger.TagInt1 == 1 ? PartyType.DebtorsCredits : PartyType.DebtorsCredits;

                // One database helper serves both the discount and tax lookups and is disposed
                // when the using block ends.
                using (DBH dbh = new DBH(true))
                {
                    // The discount collection in the cell Tag is filled for this product, party
                    // and document date, its total is shown in the cell, and the document discount
                    // label is recomputed over both grids.
                    if (CachedCompanySetting.Default.SaleBillDiscountMasterEnabled)
                    {
                        LIDataCollection liDiscounts = dgvCurrent[PDC.Discount, iLastRowIndex].Tag as LIDataCollection;
                        DocDBOperation.InitAutoDiscount(liDiscounts, iProductID, iPartyLedgerID, ltypeParty,
                            dtpDocDate.Value, dbh, "SaleDiscountMaster");
                        dgvCurrent[PDC.Discount, iLastRowIndex].Value = liDiscounts.TotalAmount;
                        DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
                    }

                    if (_bolTaxApplicationEnabled)
                    {
                        LIDataCollection liTaxes = dgvCurrent[PDC.Tax, iLastRowIndex].Tag as LIDataCollection;

                        // For GST the query rate is rounded to a whole number. If the default unit
                        // is secondary, it is then divided by the conversion factor and rounded to
                        // two decimals. Example: 119.6 becomes 120, and with a factor of 12 that
                        // gives 10.00.
                        if (CachedCompanySetting.Default.IsGSTEnabled)
                        {
                            double dItemRate = Math.Round(Convert.ToDouble(dtbarcodeQueryResult.Rows[0]["dItemRate"]));

                            if (dItemRate != 0 && !MyCore.GetBool(dtbarcodeQueryResult.Rows[0]["bolSaleDefaultUnitPrimary"]))
                            {
                                dItemRate =
                                    Math.Round(
                                        dItemRate / MyCore.GetDouble(dtbarcodeQueryResult.Rows[0]["dUnitConvFactor"]), 2);
                            }

                            DocDBOperation.InitAutoGSTTax(liTaxes, iProductID, iPartyLedgerID, dtpDocDate.Value, false, dItemRate, ltypeParty, dbh);
                        }
                        else
                        {
                            DocDBOperation.InitAutoVATTax(liTaxes, iProductID, iPartyLedgerID, ltypeParty, dbh, "SaleTaxMaster");
                        }

                        // The event args only carry the row index into the per-row update.
                        DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(PDC.Product, iLastRowIndex);

                        // The row's tax, taxable value and net are updated first, then the
                        // document's product-value and tax totals over both grids.
                        DocumentMethods.UpdateRowTaxTaxableNet(dgvCurrent, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                        DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                        DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
                    }
                }

                // Both unit lists are rebuilt from the query. The primary unit always goes first
                // with ConvF 1, and the secondary unit is added second only when its code differs.
                dgvcMainUnit.Items.Clear();
                dgvcAdjUnit.Items.Clear();

                string vPUnit = dtbarcodeQueryResult.Rows[0]["vPUnitName"].ToString().Trim();
                long iUnitCode = Convert.ToInt64(dtbarcodeQueryResult.Rows[0]["iPUnitCode"]);

                MyItem myitemUnit = new MyItem(vPUnit, iUnitCode);
                myitemUnit.SetDictionaryValue("ConvF", 1);

                double dLiquorLimitFactor = 0;
                double dItemSize = 0;

                // For the liquor limit, the item size is parsed from text, and a non-numeric size
                // leaves it at 0. LitterFactor is size/1000, so 750 gives 0.75. The secondary
                // unit's factor is that value times ConvF, so a factor of 12 gives 9.
                if (_dLiquorLimitLitter > 0)
                {
                    double.TryParse(dtbarcodeQueryResult.Rows[0]["vItemSize"].ToString(), out dItemSize);
                    dLiquorLimitFactor = dItemSize / 1000;

                    myitemUnit.SetDictionaryValue("LitterFactor", dLiquorLimitFactor);
                }

                dgvcMainUnit.Items.Add(myitemUnit);
                dgvcAdjUnit.Items.Add(myitemUnit);

                iUnitCode = Convert.ToInt64(dtbarcodeQueryResult.Rows[0]["iSUnitCode"]);

                if (myitemUnit.MyLong != iUnitCode)
                {
                    myitemUnit = new MyItem(dtbarcodeQueryResult.Rows[0]["vSUnitName"].ToString().Trim(), iUnitCode);

                    // dItemSize is reused here to hold the unit conversion factor.
                    dItemSize = Convert.ToDouble(dtbarcodeQueryResult.Rows[0]["dUnitConvFactor"]);
                    myitemUnit.SetDictionaryValue("ConvF", dItemSize);

                    if (_dLiquorLimitLitter > 0)
                    {
                        myitemUnit.SetDictionaryValue("LitterFactor", dLiquorLimitFactor * dItemSize);
                    }

                    dgvcMainUnit.Items.Add(myitemUnit);
                    dgvcAdjUnit.Items.Add(myitemUnit);

                    // Items[0] is the primary unit and Items[1] the secondary; the flag from the
                    // query picks the default for both unit columns.
                    if (Convert.ToBoolean(dtbarcodeQueryResult.Rows[0]["bolSaleDefaultUnitPrimary"]))
                    {
                        dgvcMainUnit.Value = dgvcMainUnit.Items[0];
                        dgvcAdjUnit.Value = dgvcAdjUnit.Items[0];
                    }
                    else
                    {
                        dgvcMainUnit.Value = dgvcMainUnit.Items[1];
                        dgvcAdjUnit.Value = dgvcAdjUnit.Items[1];
                    }
                }
                else
                {
                    dgvcMainUnit.Value = dgvcMainUnit.Items[0];
                    dgvcAdjUnit.Value = dgvcAdjUnit.Items[0];
                }

                // The location is read before its cell is locked, and the new batch transaction is
                // tied to that location id.
                MyItem mylocation = dgvcLocation.Value as MyItem;
                dgvcLocation.Style.BackColor = _theme.GridCellColorReadOnly;
                dgvcLocation.ReadOnly = true;

                ProductBatchTransaction pbtNew = new ProductBatchTransaction(dgvcTranQty, myitem.MyLong, myitem.MyString, mylocation.MyLong);
                // Storing the transaction in the quantity cell's Tag is how later scans of this
                // product find it in the matching-row check above.
                dgvcTranQty.Tag = pbtNew;

                dgvcTranQty.Style.BackColor = _theme.GridCellColorReadOnly;
                dgvcTranQty.ReadOnly = true;

                dgvcMainUnit.Style.BackColor = _theme.GridCellColorReadOnly;
                dgvcMainUnit.ReadOnly = true;

                dgvcTranAdj.Style.BackColor = _theme.GridCellColorReadOnly;
                dgvcTranAdj.ReadOnly = true;

                if (_bolBatchLevelRate)
                {
                    DataGridViewCell dgvcRate = dgvCurrent.Rows[iLastRowIndex].Cells[PDC.Rate];
                    dgvcRate.Style.BackColor = _theme.GridCellColorReadOnly;
                    dgvcRate.ReadOnly = true;

                    DataGridViewCell dgvcPValue = dgvCurrent.Rows[iLastRowIndex].Cells[PDC.ProductValue];
                    dgvcPValue.Style.BackColor = _theme.GridCellColorReadOnly;
                    dgvcPValue.ReadOnly = true;
                }



                // The variable now holds the selected main unit item. Its ConvF decides whether
                // batch rates are read in the primary or secondary unit.
                mylocation = dgvcMainUnit.Value as MyItem;
                bool bolNewBatchInPrimaryUnit = (mylocation.GetDicDoubleValue("ConvF") <= 1);

                if (AddBatchOrUpdateQty(pbtNew, iBatchID, Convert.ToDouble(dtbarcodeQueryResult.Rows[0]["dDefaultSaleTranQty"]) * iOperator, bolNewBatchInPrimaryUnit))
                {
                    UpdateDocFromBatchTransaction(pbtNew, dgvCurrent);
                    return true;
                }
                else
                {
                    // If the batch cannot be added, the row just added is removed and the blank
                    // row's serial is recomputed.
                    dgvCurrent.Rows.RemoveAt(iLastRowIndex);
                    dgvCurrent[PDC.SL, dgvCurrent.NewRowIndex].Value = dgvCurrent.RowCount;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged; the caller sees false and the user sees no message.
                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

            return false;
        }

        /// <summary>
        /// Merges dQty into the first batch with the same id whose quantity has the same sign, then
        /// recomputes that batch's amount and the transaction totals. When no batch qualifies, the
        /// batch is read from ItemsBatch and appended as a new BatchRow. It returns false when the
        /// batch id is not found or an exception occurs.
        /// </summary>
        private bool AddBatchOrUpdateQty(ProductBatchTransaction pbt, long iBatchID, double dQty,
            bool bolBatchInPrimaryUnit)
        {
            try
            {
                List<BatchRow> batches = pbt.BatchRows;

                foreach (BatchRow br in batches)
                {
                    if (br.BatchID == iBatchID)
                    {
                        // Zero counts as positive, so a batch at 0 accepts a positive scan but not
                        // a negative one.
                        if ((br.TranQuantityTotal >= 0 && dQty >= 0) || (br.TranQuantityTotal < 0 && dQty < 0))
                        {
                            // For quantity
                            br.TranQuantityTotal += dQty;

                            // The amount is recomputed from the whole quantity, and only the
                            // change is added to the product value. Example: quantity 2 to 3 at a
                            // rate of 10.50 moves the amount from 21.00 to 31.50, adding 10.50.
                            double dAmount = br.Amount;
                            br.Amount = Math.Round(br.TranQuantityTotal * br.SaleRate, 2);

                            // For product value
                            pbt.ProductValueTotal += (br.Amount - dAmount);

                            pbt.QuantityTotal += dQty;

                            // Average rate is value divided by quantity, rounded to two decimals,
                            // for example 31.50 / 3 = 10.50; it is set to 0 when the quantity
                            // total is 0 to avoid dividing by zero.
                            if (pbt.QuantityTotal != 0)
                            {
                                pbt.AverageRate = Math.Round(pbt.ProductValueTotal / pbt.QuantityTotal, 2);
                            }
                            else
                            {
                                pbt.AverageRate = 0;
                            }

                            DocumentMethods.UpdateAverageMRP(pbt);

                            return true;
                        }
                    }
                }

                // The PU or SU suffix picks the primary-unit or secondary-unit purchase rate, sale
                // rate and MRP columns.
                string strQuery = string.Format(@"SELECT vBatchName, vBarcode, dteDate,
                                                        dPurRate{0} AS PRate, dSalRate{0} AS SRate, dMRP{0} AS MRP
                                                      FROM   ItemsBatch
                                                      WHERE iBatchID = {1}", bolBatchInPrimaryUnit ? "PU" : "SU",
                    iBatchID);

                DataTable dt;

                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(strQuery, true);
                }

                // An unknown batch id leaves the transaction unchanged and returns false.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return false;
                }

                // The new batch gets the next serial after the existing batches, so with two
                // batches it gets 3.
                int iSL = batches.Count + 1;

                string sBatch = dt.Rows[0]["vBatchName"].ToString();
                string sBarcode = dt.Rows[0]["vBarcode"].ToString();

                strQuery = dt.Rows[0]["dteDate"].ToString();

                // An empty batch date becomes DBNull; otherwise it is stored as a short date
                // string.
                object odteBDate = string.IsNullOrEmpty(strQuery) ? DBNull.Value : RUtility.ToDateTime(strQuery).ToShortDateString();

                double dPurAmt = 0, dPurRate = 0, dPurTaxAmt = 0, dMRP;
                double dTaxableNet = 0, dSaleRate = 0;

                dMRP = Convert.ToDouble(dt.Rows[0]["MRP"]);

                // Only with batch-level rates does the new batch carry rates and value, for
                // example 2 × 12.345 = 24.69. Otherwise rates and value are 0 and only the
                // quantity is added.
                if (_bolBatchLevelRate)
                {
                    dPurRate = Convert.ToDouble(dt.Rows[0]["PRate"]);
                    dSaleRate = Convert.ToDouble(dt.Rows[0]["SRate"]);
                    dTaxableNet = Math.Round(dQty * dSaleRate, 2);
                }
                else
                {
                    dPurRate = 0;
                    dSaleRate = 0;
                    dTaxableNet = 0;
                }

                //Master Data Init
                string[] mtxt;
                // The extra master and transaction field arrays are sized by the form's counts;
                // text slots are filled so that none is null.
                mtxt = new string[_iMasterTxtCount];

                for (int i = 0; i < _iMasterTxtCount; i++)
                {
                    mtxt[i] = "";
                }

                double[] mnum;
                mnum = new double[_iMasterNumCount];

                for (int i = 0; i < _iMasterNumCount; i++)
                {
                    mnum[i++] = 0;
                }


                //Tran Data Init
                string[] ttxt;
                ttxt = new string[_iTranTxtCount];

                for (int i = 0; i < _iTranTxtCount; i++)
                {
                    ttxt[i] = "";
                }

                double[] tnum;
                tnum = new double[_iTranNumCount];

                for (int i = 0; i < _iTranNumCount; i++)
                {
                    tnum[i++] = 0;
                }

                // Purchase amount and purchase tax start at 0 for a batch added by scanning.
                BatchRow brNew = new BatchRow(0, iBatchID, iSL, sBatch, sBarcode, odteBDate, dQty, dPurAmt, dPurTaxAmt, dPurRate, dSaleRate, dTaxableNet, dMRP,mtxt,mnum,ttxt,tnum);
                batches.Add(brNew);

                // Totals and average rate are updated the same way as in the merge branch above.
                pbt.ProductValueTotal += dTaxableNet;
                pbt.QuantityTotal += dQty;

                if (pbt.QuantityTotal != 0)
                    {
                        pbt.AverageRate = Math.Round(pbt.ProductValueTotal / pbt.QuantityTotal, 2);
                    }
                    else
                    {
                        pbt.AverageRate = 0;
                    }

                    DocumentMethods.UpdateAverageMRP(pbt);

                    return true;
            }
            catch (Exception ex)
            {
                // Errors are logged only, and the caller gets false.
                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

            return false;
        }

        /// <summary>
        /// Returns at once if the batch dialog is already open. It fills the dialog title and
        /// options from the grid it was given, then passes MRP, rates, unit names and factors along
        /// with the transaction. The grid is updated only when the dialog returns OK.
        /// </summary>
        private void ShowBatchDialog(ProductBatchTransaction pbt, RDataGridView dgvProductsOrExchange,
            int iCurrentRowIndex)
        {
            if (_frmProdBatchDlg.Visible)
            {
                return;
            }

            bool bolProductDGV = dgvProductsOrExchange == dgvProducts;

            if (bolProductDGV)
            {
                _frmProdBatchDlg.Text =
                    string.Format("Selling of   [{0}]   from {1}",
                                    dgvProductsOrExchange[PDC.Product, iCurrentRowIndex].FormattedValue,
                                    dgvProductsOrExchange[PDC.Location, iCurrentRowIndex].FormattedValue);

                // The quantity-adjustment part of the dialog follows the visibility of the
                // matching grid's adjustment column.
                _frmProdBatchDlg.ShowHideQuantityAdjustment(colQtyAdj.Visible);
            }
            else
            {
                _frmProdBatchDlg.Text =
                    string.Format("Exchange of   [{0}]   to {1}",
                                    dgvProductsOrExchange[PDC.Product, iCurrentRowIndex].FormattedValue,
                                    dgvProductsOrExchange[PDC.Location, iCurrentRowIndex].FormattedValue);

                _frmProdBatchDlg.ShowHideQuantityAdjustment(colQtyAdjEx.Visible);
            }

            
            // MRP is parsed from the cell's displayed text.
            double dMRP = Convert.ToDouble(dgvProductsOrExchange[PDC.MRP, iCurrentRowIndex].FormattedValue);
            double dPurRat = 0;
            double dSalRat = 0;

            // Purchase and sale rates stay 0 unless the Rate cell's Tag holds a ProductRates.
            if (dgvProductsOrExchange[PDC.Rate, iCurrentRowIndex].Tag != null)
            {
                ProductRates rates =
                    (ProductRates)dgvProductsOrExchange[PDC.Rate, iCurrentRowIndex].Tag;

                dPurRat = rates.PurchaseRate;
                dSalRat = rates.SaleRate;
            }

            var dgvcMainUnit = (DataGridViewComboBoxCell)dgvProductsOrExchange[PDC.MainUnit, iCurrentRowIndex];

            string sPU = "";
            string sSU = "";

            double dConvF;

            // With a single unit, both unit names are the same and the factor is 1. Otherwise the
            // second list item supplies the secondary unit name and its ConvF.
            if (dgvcMainUnit.Items.Count <= 1)
            {
                sPU = dgvcMainUnit.Items[0].ToString();
                sSU = sPU;
                dConvF = 1;
            }
            else
            {
                sPU = dgvcMainUnit.Items[0].ToString();

                MyItem mi = (MyItem)dgvcMainUnit.Items[1];
                sSU = mi.MyString;
                dConvF = mi.GetDicDoubleValue("ConvF");
            }

            // The currently selected unit's name and factor are passed separately from the primary
            // and secondary pair.
            MyItem mi2 = dgvProductsOrExchange[PDC.MainUnit, iCurrentRowIndex].Value as MyItem;

            _frmProdBatchDlg.SetBatchData(pbt, _fmCurrentFormMode, chkConfirmation.Checked, dMRP,
                dPurRat, dSalRat,
                sPU, sSU, dConvF, mi2.MyString, mi2.GetDicDoubleValue("ConvF"),
                bolProductDGV);

            // The dialog is modal with this form as owner; its BatchTransactionData is written
            // back to the grid only on OK.
            if (_frmProdBatchDlg.ShowDialog(this) == DialogResult.OK)
            {
                ProductBatchTransaction tmppbt = _frmProdBatchDlg.BatchTransactionData;

                UpdateDocFromBatchTransaction(tmppbt, dgvProductsOrExchange);

                // The info panel is refreshed for the row only when it is enabled and its
                // controller's Tag is not "M".
                if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
                {
                    DisplayInfo(iCurrentRowIndex, dgvProductsOrExchange);
                }
            }
        }


        #endregion
        #endregion
    }
}
