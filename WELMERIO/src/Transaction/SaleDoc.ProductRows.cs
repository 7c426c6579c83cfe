/*
 * Fills rows of the sale document's product grids, either in bulk from a DataTable of stored rows
 * or one row at a time from a selected product's cached details. Both paths build the main and
 * adjustment unit combo cells the same way: the primary unit with ConvF 1, an optional secondary
 * unit with its conversion factor, and a LitterFactor taken from the item size when
 * _dLiquorLimitLitter is positive. The single-product path locks or unlocks cells according to the
 * batch and rate-privilege settings and sets quantity and rate. It then calls the grid's
 * CellEndEdit handler so the row is processed as if the user had typed the quantity. Finally it
 * may move focus and start background workers for location balance and last-transaction info.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        /// <summary>
        /// Appends one grid row for each DataTable row, starting at the grid's new-row position,
        /// and copies the stored columns into the matching PDC cells as they are, without
        /// recalculating. Agent, location and ledger combo cells are matched by MyLong against the
        /// items already in each cell. When bolOrderItem is true, the added rows are first marked
        /// as order rows.
        /// </summary>
        private void SetDGVProductRows(RDataGridView dgvProductsOrExchange, DataTable dtRowData, bool bolOrderItem)
        {
            int irowCount = dtRowData.Rows.Count;

            // An empty table adds nothing and returns early. Rows.Add(int) does not accept a count
            // below one, so this check also keeps the call below valid.
            if (irowCount == 0)
                return;

            string stext;
            long ilong;

            int iNewRowIndex = 0;
            // The index is read before Rows.Add, so it becomes the index of the first added row.
            // Example: 3 data rows plus the new row give NewRowIndex 3; adding 2 rows fills
            // indexes 3 and 4 and moves NewRowIndex to 5.
            iNewRowIndex = dgvProductsOrExchange.NewRowIndex;
            dgvProductsOrExchange.Rows.Add(irowCount);

            int irow;

            // After Rows.Add, NewRowIndex has moved past the added rows, so this loop covers
            // exactly the rows just inserted.
            if (bolOrderItem)
            {
                //colors orders first
                for (irow = iNewRowIndex; irow < dgvProductsOrExchange.NewRowIndex; irow++)
                {
                    // A coral SL cell and a row Tag of true mark each row as an order item.
                    // Defaults are set here, before the data loop, so the stored values written
                    // below overwrite them.
                    dgvProductsOrExchange[PDC.SL, irow].Style.BackColor = Color.Coral;
                    dgvProductsOrExchange.Rows[irow].Tag = true;
                    //Sets the default transaction cells as it was a new row
                    SetDGVProductOrExchangeDefaultCellValue(irow, dgvProductsOrExchange);
                }
            }

            for (int i = 0; i < irowCount; i++)
            {
                // i indexes dtRowData and irow is the matching grid row, offset by the starting
                // new-row index.
                irow = iNewRowIndex + i;

                string sUnitNameMain = "";
                string sUnitNameSecondary = "";

                //SL
                //iSL, NO iRow
                dgvProductsOrExchange.Rows[irow].Cells[PDC.SL].Value = dtRowData.Rows[i]["iSL"];

                dgvProductsOrExchange.Rows[irow].Cells[PDC.BarcodeSearch].Value = dtRowData.Rows[i]["vBarcode"];

                // The product cell holds a MyItem of full name and item code, with Stockable and
                // Batchable stored in its dictionary from the row's flags.
                ilong = Convert.ToInt64(dtRowData.Rows[i]["iItemCode"]);
                stext = dtRowData.Rows[i]["vItemFullName"].ToString();
                MyItem mItemProduct = new MyItem(stext, ilong);
                mItemProduct.SetDictionaryValue("Stockable", dtRowData.Rows[i]["bolStockable"]);
                mItemProduct.SetDictionaryValue("Batchable", dtRowData.Rows[i]["bolBatchEnabled"]);
                dgvProductsOrExchange.Rows[irow].Cells[PDC.Product].Value = mItemProduct;

                dgvProductsOrExchange.Rows[irow].Cells[PDC.HSN].Value = dtRowData.Rows[i]["vHSNCode"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.MRP].Value = dtRowData.Rows[i]["dMRP"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.QuantityValue].Value = dtRowData.Rows[i]["dMainQty"];

                //QTY UNIT
                var cboCellQtyMainUnit = (DataGridViewComboBoxCell)dgvProductsOrExchange[PDC.MainUnit, irow];
                // The main and adjustment unit combos receive the same items in the same order.
                // Items[0] is always the primary unit, and Items[1] is the secondary unit when one
                // was added.
                var cboCellQtyAdjustmentUnit = (DataGridViewComboBoxCell)dgvProductsOrExchange[PDC.AdjustmentUnit, irow];

                //Primary
                sUnitNameMain = dtRowData.Rows[i]["vPUnitName"].ToString();
                // The primary unit is the base of conversion, so its ConvF is 1.
                ilong = Convert.ToInt64(dtRowData.Rows[i]["iItemPUnitCode"]);
                mItemProduct = new MyItem(sUnitNameMain, ilong);
                mItemProduct.SetDictionaryValue("ConvF", 1);

                double dSalePLitterFactor = 0;
                double dItemSize = 0;

                if (_dLiquorLimitLitter > 0)
                {
                    // If vItemSize does not parse, dItemSize stays 0 and the factor is 0. Example:
                    // "750" gives 750 / 1000 = 0.75.
                    double.TryParse(dtRowData.Rows[i]["vItemSize"].ToString(), out dItemSize);
                    dSalePLitterFactor = dItemSize / 1000;
                    mItemProduct.SetDictionaryValue("LitterFactor", dSalePLitterFactor);
                }

                cboCellQtyMainUnit.Items.Add(mItemProduct);
                cboCellQtyAdjustmentUnit.Items.Add(mItemProduct);

                //Secondary
                ilong = Convert.ToInt64(dtRowData.Rows[i]["iItemSUnitCode"]);
                // The secondary unit is added only when its code differs from the primary code, so
                // a product with a single unit has a one-item combo.
                if (mItemProduct.MyLong != ilong)
                {
                    sUnitNameSecondary = dtRowData.Rows[i]["vSUnitName"].ToString();
                    mItemProduct = new MyItem(sUnitNameSecondary, ilong);
                    double dConvF = Convert.ToDouble(dtRowData.Rows[i]["dUnitConvFactor"]); //Secondary Conversion Factor
                    mItemProduct.SetDictionaryValue("ConvF", dConvF);

                    if (_dLiquorLimitLitter > 0)
                    {
                        // The secondary litter factor scales the primary one by the conversion
                        // factor. Example: 0.75 × 12 = 9.
                        mItemProduct.SetDictionaryValue("LitterFactor", dSalePLitterFactor * dConvF);
                    }

                    cboCellQtyMainUnit.Items.Add(mItemProduct);
                    cboCellQtyAdjustmentUnit.Items.Add(mItemProduct);
                }

                // The stored selection is matched by unit name, not code. The primary name is
                // checked first, then the secondary name.
                stext = dtRowData.Rows[i]["vMUnitName"].ToString();
                if (stext.Equals(sUnitNameMain))
                {
                    cboCellQtyMainUnit.Value = cboCellQtyMainUnit.Items[0];
                }
                else if (stext.Equals(sUnitNameSecondary))
                {
                    cboCellQtyMainUnit.Value = cboCellQtyMainUnit.Items[1];
                }
                else
                {
                    // When neither name matches, a warning is logged and the main unit cell keeps
                    // no value; loading continues with the next cells.
                    Program.LogEvent("Could not found the user selected main unit for the sold items" +
                                     "\r\n\r\nIf this warning occurs then the program should be updated to not to store unit codes for sold items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type."
                                     , REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }

                // The adjustment unit is resolved the same way as the main unit, by name against
                // the primary then the secondary.
                stext = dtRowData.Rows[i]["vAdjUnitName"].ToString();
                if (stext.Equals(sUnitNameMain))
                {
                    cboCellQtyAdjustmentUnit.Value = cboCellQtyAdjustmentUnit.Items[0];
                }
                else if (stext.Equals(sUnitNameSecondary))
                {
                    cboCellQtyAdjustmentUnit.Value = cboCellQtyAdjustmentUnit.Items[1];
                }
                else
                {
                    Program.LogEvent("Could not found the user selected adjustment unit for the sold items" +
                                     "\r\n\r\nIf this warning occurs then the program should be updated to not to store unit codes for sold items rather it could store whether primary or secondary unit is selected, although this could also cause problem if primary and secondary unit is changed to same type."
                                     , REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }

                //Rest
                dgvProductsOrExchange.Rows[irow].Cells[PDC.AdjustmentValue].Value = dtRowData.Rows[i]["dAdjQty"];
                // Rate, value, discount, taxable, tax and net amounts are copied as stored rather
                // than recomputed from quantity and rate.
                dgvProductsOrExchange.Rows[irow].Cells[PDC.Rate].Value = dtRowData.Rows[i]["dRate"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.ProductValue].Value = dtRowData.Rows[i]["dProductValue"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.CashDiscPercent].Value = dtRowData.Rows[i]["dCashDiscPercent"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.CashDiscAmount].Value = dtRowData.Rows[i]["dCashDiscAmount"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.Discount].Value = dtRowData.Rows[i]["dDiscountTotal"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.Taxable].Value = dtRowData.Rows[i]["dTaxableValue"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.Tax].Value = dtRowData.Rows[i]["dTaxTotal"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.Net].Value = dtRowData.Rows[i]["dNetTotal"];
                dgvProductsOrExchange.Rows[irow].Cells[PDC.Description].Value = dtRowData.Rows[i]["vDescription"];

                //Agent
                stext = dtRowData.Rows[i]["iAgentID"].ToString();
                // An empty agent ID is treated as 0. The cell is then set only if an item with
                // MyLong 0 exists; otherwise it stays unset.
                if (stext.Length == 0) stext = "0";
                ilong = Convert.ToInt64(stext);
                DataGridViewComboBoxCell cboCell = (DataGridViewComboBoxCell)dgvProductsOrExchange[PDC.Agent, irow];
                foreach (MyItem mItem in cboCell.Items)
                {
                    if (mItem.MyLong == ilong)
                    {
                        cboCell.Value = mItem;
                        break;
                    }
                }

                //Location
                stext = dtRowData.Rows[i]["iLocationID"].ToString();
                // Location uses the same rule as agent: empty becomes 0, and the value is set only
                // when a matching item exists.
                if (stext.Length == 0) stext = "0";
                ilong = Convert.ToInt64(stext);
                cboCell = (DataGridViewComboBoxCell)dgvProductsOrExchange[PDC.Location, irow];
                foreach (MyItem mItem in cboCell.Items)
                {
                    if (mItem.MyLong == ilong)
                    {
                        cboCell.Value = mItem;
                        break;
                    }
                }

                //Ledger

                stext = dtRowData.Rows[i]["iSaleCRLedgerID"].ToString();
                // An empty stored ledger falls back first to the document-level ledger, when that
                // feature is on and Text3 holds a long. Otherwise it falls back to the first item
                // in the cell, and to 0 when the cell has no items.
                cboCell = (DataGridViewComboBoxCell)dgvProductsOrExchange[PDC.Ledger, irow];

                if (stext.Length == 0)
                {
                    if (_bolDocLevelLedgerEnabled && rcmbDocumentLedger.Text3.IsLong())
                    {
                        stext = rcmbDocumentLedger.Text3;
                    }
                    else
                    {
                        if (cboCell.Items.Count > 0)
                            stext = ((MyItem)cboCell.Items[0]).MyLong.ToString();
                        else
                            stext = "0";
                    }
                }

                ilong = Convert.ToInt64(stext);
                // bolFound records whether the stored ledger already exists among the cell's
                // items.
                bool bolFound = false;
                foreach (MyItem mItem in cboCell.Items)
                {
                    if (mItem.MyLong == ilong)
                    {
                        cboCell.Value = mItem;
                        bolFound = true;
                        break;
                    }
                }
                
                // push new item //
                //adds new referenced ledger
                if (!bolFound && ilong > 0)
                {
                    
                    // A ledger ID that is not in the list and is above zero becomes a new item
                    // built from the stored ID and ledger name.
                    MyItem newRowLedgerItem = DocumentMethods.GetRowLevelLedgerDataElement(ilong, dtRowData.Rows[i]["vLedgerName"].ToString());
                    
                    // The new item is added to the ledger column's shared List<MyItem> DataSource
                    // so the combo will accept it as a value. If the DataSource is not such a
                    // list, the cell stays unset.
                    var sourceLedgers = colDocLedger.DataSource as List<MyItem>;
                    
                    if (sourceLedgers != null)
                    {
                        sourceLedgers.Add(newRowLedgerItem);
                        cboCell.Value = newRowLedgerItem;
                    }
                }
            }
        }

        /// <summary>
        /// Fills one grid row from the product details carried in selectedProdDetails. It sets
        /// quantity and rate, locks cells for batch products or for users without the rate
        /// privilege, and rebuilds the unit combos. It then runs the grid's CellEndEdit logic for
        /// the quantity cell. Any exception is shown to the user and logged instead of propagating.
        /// </summary>
        private void LoadSelectedProductDetails(SelectedProductDetails selectedProdDetails)
        {
            try
            {
                // IsSecondGridProduct selects the exchange grid (dgvProductsEx) or the main
                // product grid. The rest of the method works on whichever grid is selected.
                var dgvProducts = selectedProdDetails.IsSecondGridProduct ? dgvProductsEx : this.dgvProducts;
                var isSecondGridProduct = selectedProdDetails.IsSecondGridProduct;
                var dtProduct = selectedProdDetails.ProductDetailsCache;

                // A barcode scanned with the control key gives a multiplier of -1. Example: a
                // default sale quantity of 2 is entered as -2.
                int multiplier = selectedProdDetails.BarcodeScanedWithControlKey ? -1 : 1;
                int irow = selectedProdDetails.DGVRowIndex;
                long ilongProductCode = selectedProdDetails.ProductID;
                long ilong;
                bool rateAlreadySet = false;

                // A missing or empty cache means the product could not be read; the user is warned
                // and the row is left unchanged.
                if (dtProduct == null || dtProduct.Rows.Count == 0)
                {
                    Msg.ShowWarning("Selected Product may no longer exists" + "\r\n\r\nPlease refresh Product list and then try again");
                    return;
                }

                // Only the first row of the cached table is used. Group and category names go into
                // the product item's dictionary along with Stockable.
                MyItem mItemProduct = new MyItem(dtProduct.Rows[0]["vItemFullName"].ToString(), ilongProductCode);
                mItemProduct.SetDictionaryValue("Stockable", dtProduct.Rows[0]["bolStockable"]);
                mItemProduct.SetDictionaryValue("Group", dtProduct.Rows[0]["vPGroupName"]);
                mItemProduct.SetDictionaryValue("Category", dtProduct.Rows[0]["vSGroupName"]);

                // Batch handling applies only when the document has batches enabled. Otherwise
                // quantity and rate are simply set from the cache in the final else.
                if (_bolDocumentBatchEnabled)
                {
                    bool isProductBatchable = Convert.ToBoolean(dtProduct.Rows[0]["bolBatchEnabled"]);
                    mItemProduct.SetDictionaryValue("Batchable", isProductBatchable);

                    //Locking Cell for Batches
                    DataGridViewCell cellMrp = dgvProducts.Rows[irow].Cells[PDC.MRP];
                    DataGridViewCell cellLocation = dgvProducts.Rows[irow].Cells[PDC.Location];
                    DataGridViewCell cellQty = dgvProducts.Rows[irow].Cells[PDC.QuantityValue];
                    DataGridViewCell cellUnitMain = dgvProducts.Rows[irow].Cells[PDC.MainUnit];
                    DataGridViewCell cellQtyAdj = dgvProducts.Rows[irow].Cells[PDC.AdjustmentValue];

                    // For a batchable product, MRP, location, quantity, main unit and adjustment
                    // quantity are all locked, because the quantity comes from batch selection.
                    if (isProductBatchable)
                    {
                        cellMrp.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellMrp.ReadOnly = true;

                        // The location is read before locking. productLocationData.MyLong throws
                        // if the location cell has no MyItem value, so a location must already be
                        // set on the row. Under Mono a cell of the uncommitted new row reads back
                        // null, so the row is made a row (as below) first.
                        if (dgvProducts.CurrentRow.IsNewRow)
                        {
                            dgvProducts.NotifyCurrentCellDirty(true);
                            dgvProducts.NotifyCurrentCellDirty(false);
                        }
                        var productLocationData = cellLocation.Value as MyItem;

                        cellLocation.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellLocation.ReadOnly = true;

                        //Change Qty
                        cellQty.Value = 0;
                        // Quantity starts at 0. The Tag holds a ProductBatchTransaction built from
                        // the product code, name and the row's location code. The non-batchable
                        // branch below checks this Tag to find rows that need unlocking.
                        cellQty.Tag = new ProductBatchTransaction(cellQty, mItemProduct.MyLong, mItemProduct.MyString, productLocationData.MyLong);
                        cellQty.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellQty.ReadOnly = true;

                        //Change Unit
                        cellUnitMain.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellUnitMain.ReadOnly = true;

                        //Change Adj Unit
                        cellQtyAdj.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellQtyAdj.ReadOnly = true;

                        DataGridViewCell cellRate = dgvProducts.Rows[irow].Cells[PDC.Rate];
                        // With batch-level rates, the rate is set to 0 and locked along with the
                        // product value. rateAlreadySet then keeps the rate-privilege block below
                        // from changing these cells.
                        if (_bolBatchLevelRate)
                        {
                            cellRate.Value = 0;
                            cellRate.Style.BackColor = _theme.GridCellColorReadOnly;
                            cellRate.ReadOnly = true;
                            rateAlreadySet = true;

                            DataGridViewCell cellProductValue = dgvProducts.Rows[irow].Cells[PDC.ProductValue];
                            cellProductValue.Style.BackColor = _theme.GridCellColorReadOnly;
                            cellProductValue.ReadOnly = true;
                        }
                        else
                        {
                            // Without batch-level rates, the item rate is written as a two-decimal
                            // string, for example 45.5 becomes "45.50".
                            cellRate.Value = Convert.ToDouble(dtProduct.Rows[0]["dItemRate"]).ToString("0.00");
                        }
                    }
                    else
                    {
                        // A non-null quantity Tag means this row was last locked for a batchable
                        // product. Styles and ReadOnly flags are restored from the owning row's or
                        // column's inherited settings, and quantity and rate are set from the
                        // cache.
                        if (cellQty.Tag != null)
                        {
                            cellMrp.Style.BackColor = cellMrp.OwningColumn.InheritedStyle.BackColor;
                            cellMrp.ReadOnly = cellMrp.OwningColumn.ReadOnly;

                            cellLocation.Style.BackColor = cellLocation.OwningRow.InheritedStyle.BackColor;
                            cellLocation.ReadOnly = cellLocation.OwningColumn.ReadOnly;

                            //Change Qty
                            cellQty.Value = Convert.ToDouble(dtProduct.Rows[0]["dDefaultSaleTranQty"]) * multiplier;
                            cellQty.Tag = null;
                            cellQty.Style.BackColor = cellQty.OwningRow.InheritedStyle.BackColor;
                            cellQty.ReadOnly = cellQty.OwningColumn.ReadOnly;

                            //Change Unit
                            cellUnitMain.Style.BackColor = cellUnitMain.OwningRow.InheritedStyle.BackColor;
                            cellUnitMain.ReadOnly = cellUnitMain.OwningColumn.ReadOnly;

                            //Change Adj Unit
                            cellQtyAdj.Style.BackColor = cellQty.Style.BackColor;
                            cellQtyAdj.ReadOnly = cellQtyAdj.OwningColumn.ReadOnly;

                            DataGridViewCell cellRate = dgvProducts.Rows[irow].Cells[PDC.Rate];
                            cellRate.Value = Convert.ToDouble(dtProduct.Rows[0]["dItemRate"]).ToString("0.00");

                            // Rate and product value were locked only under batch-level rates, so
                            // they are unlocked only in that case.
                            if (_bolBatchLevelRate)
                            {
                                cellRate.Style.BackColor = cellQty.OwningRow.InheritedStyle.BackColor;
                                cellRate.ReadOnly = cellQty.OwningColumn.ReadOnly;

                                DataGridViewCell cellProductValue = dgvProducts.Rows[irow].Cells[PDC.ProductValue];
                                cellProductValue.Style.BackColor = cellQty.OwningRow.InheritedStyle.BackColor;
                                cellProductValue.ReadOnly = cellQty.OwningColumn.ReadOnly;
                            }
                        }
                        else //No change needed
                        {
                            //Change Qty
                            dgvProducts[PDC.QuantityValue, irow].Value = Convert.ToDouble(dtProduct.Rows[0]["dDefaultSaleTranQty"]) * multiplier;
                            
                            //Change Rate
                            dgvProducts[PDC.Rate, irow].Value = Convert.ToDouble(dtProduct.Rows[0]["dItemRate"]).ToString("0.00");
                        }
                    }
                }
                else
                {
                    //Change Qty
                    dgvProducts[PDC.QuantityValue, irow].Value = Convert.ToDouble(dtProduct.Rows[0]["dDefaultSaleTranQty"]) * multiplier;
                                        
                    //Change rate
                    dgvProducts[PDC.Rate, irow].Value = Convert.ToDouble(dtProduct.Rows[0]["dItemRate"]).ToString("0.00");
                }

                // Users without the rate-change privilege get a locked rate and product value when
                // the rate is nonzero. A zero rate leaves the rate editable, and unlocks it if a
                // previous product had locked it, so a price can still be entered.
                if (!_bolRateChangePrivilegeAvailable && !rateAlreadySet)
                {
                    DataGridViewCell cellRate = dgvProducts.Rows[irow].Cells[PDC.Rate];
                    // FormattedValue is read because the rate may hold a formatted string such as
                    // "0.00", and converting it gives the numeric test value.
                    if (Convert.ToDouble(cellRate.FormattedValue) != 0)
                    {
                        cellRate.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellRate.ReadOnly = true;

                        DataGridViewCell cellProductValue = dgvProducts.Rows[irow].Cells[PDC.ProductValue];
                        cellProductValue.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellProductValue.ReadOnly = true;
                    }
                    else  //Zero Case : Unlocks for HSN Case etc
                    {
                        if (cellRate.ReadOnly)
                        {
                            cellRate.Style.BackColor = cellRate.OwningRow.InheritedStyle.BackColor;
                            cellRate.ReadOnly = cellRate.OwningColumn.ReadOnly;
                        }
                    }
                }

                // The product and barcode cells are written after quantity and rate are set.
                dgvProducts[PDC.Product, irow].Value = mItemProduct;
                dgvProducts[PDC.BarcodeSearch, irow].Value = dtProduct.Rows[0]["vBarcode"];

                //change happens in product col changed, but datagridviewprogrammatically doesn't invoke value changed effect
                if (dgvProducts.CurrentRow.IsNewRow)
                {
                    dgvProducts.NotifyCurrentCellDirty(true);
                    dgvProducts.NotifyCurrentCellDirty(false);
                }

                // The quantity total label reflects only the main grid, rounded to three decimals.
                // Example: 1.2345 + 2 shows 3.235.
                if (_bolShowQtyTotal && !isSecondGridProduct)
                {
                    lblQtyTotal.Text = Math.Round(dgvProducts.GetDGVColumnSum(PDC.QuantityValue), 3).ToString();
                }

                dgvProducts[PDC.HSN, irow].Value = dtProduct.Rows[0]["vHSNCode"];
                dgvProducts[PDC.MRP, irow].Value = dtProduct.Rows[0]["dItemMRP"];
                // The MRP cell's Tag keeps the sale-default-primary flag for this product.
                dgvProducts[PDC.MRP, irow].Tag = dtProduct.Rows[0]["bolSaleDefaultUnitPrimary"];

                double dPurchasePrice = Convert.ToDouble(dtProduct.Rows[0]["dPurchaseRate"]);
                double dConversionFactor = Convert.ToDouble(dtProduct.Rows[0]["dUnitConvFactor"]);
                bool bolPurUnitIsPrimary = Convert.ToBoolean(dtProduct.Rows[0]["bolPurDefaultUnitPrimary"]);
                bool bolSaleUnitIsPrimary = Convert.ToBoolean(dtProduct.Rows[0]["bolSaleDefaultUnitPrimary"]);

                // The purchase rate is converted to the sale default unit when the two defaults
                // differ. Example: 120 with factor 12 becomes 10.00 when the purchase default is
                // secondary and the sale default is primary, and 1440.00 in the opposite case.
                // When both defaults match, it is unchanged.
                if (!bolPurUnitIsPrimary & bolSaleUnitIsPrimary)
                {
                    dPurchasePrice = Math.Round((dPurchasePrice / dConversionFactor), 2);
                }
                else if (bolPurUnitIsPrimary && !bolSaleUnitIsPrimary)
                {
                    dPurchasePrice = Math.Round((dPurchasePrice * dConversionFactor), 2);
                }

                // The rate cell's Tag carries both the converted purchase price and the item's
                // sale rate.
                dgvProducts[PDC.Rate, irow].Tag = new ProductRates(dPurchasePrice, Convert.ToDouble(dtProduct.Rows[0]["dItemRate"]));

                var cboCellQtyMainUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, irow];
                var cboCellQtyAdjustmentUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, irow];

                // The combos are cleared because the row may already hold another product's units;
                // this path edits an existing row rather than appending new ones.
                cboCellQtyMainUnit.Items.Clear();
                cboCellQtyAdjustmentUnit.Items.Clear();

                //Primary
                string sUnitNamePrimary = dtProduct.Rows[0]["vPUnitName"].ToString();
                ilong = Convert.ToInt64(dtProduct.Rows[0]["iPUnitCode"]);
                mItemProduct = new MyItem(sUnitNamePrimary, ilong);
                // Unit items are built exactly as in SetDGVProductRows: primary with ConvF 1,
                // secondary with dUnitConvFactor, and litter factors when the limit is active.
                mItemProduct.SetDictionaryValue("ConvF", 1);

                double dSalePLitterFactor = 0;
                double dItemSize = 0;

                if (_dLiquorLimitLitter > 0)
                {
                    double.TryParse(dtProduct.Rows[0]["vItemSize"].ToString(), out dItemSize);
                    dSalePLitterFactor = dItemSize / 1000;
                    mItemProduct.SetDictionaryValue("LitterFactor", dSalePLitterFactor);
                }

                cboCellQtyMainUnit.Items.Add(mItemProduct);
                cboCellQtyAdjustmentUnit.Items.Add(mItemProduct);

                //Secondary
                ilong = Convert.ToInt64(dtProduct.Rows[0]["iSUnitCode"]);
                if (mItemProduct.MyLong != ilong)
                {
                    mItemProduct = new MyItem(dtProduct.Rows[0]["vSUnitName"].ToString(), ilong);
                    double dConvF = Convert.ToDouble(dtProduct.Rows[0]["dUnitConvFactor"]); //Secondary Conversion Factor
                    mItemProduct.SetDictionaryValue("ConvF", dConvF);

                    if (_dLiquorLimitLitter > 0)
                    {
                        mItemProduct.SetDictionaryValue("LitterFactor", dSalePLitterFactor * dConvF);
                    }

                    cboCellQtyMainUnit.Items.Add(mItemProduct);
                    cboCellQtyAdjustmentUnit.Items.Add(mItemProduct);

                    // With two units, bolSaleDefaultUnitPrimary picks Items[0] or Items[1] for
                    // both the main and the adjustment combo.
                    if (Convert.ToBoolean(dtProduct.Rows[0]["bolSaleDefaultUnitPrimary"]))
                    { //Sale will be shown on default unit selection
                        cboCellQtyMainUnit.Value = cboCellQtyMainUnit.Items[0];
                        cboCellQtyAdjustmentUnit.Value = cboCellQtyAdjustmentUnit.Items[0];
                    }
                    else
                    {
                        cboCellQtyMainUnit.Value = cboCellQtyMainUnit.Items[1];
                        cboCellQtyAdjustmentUnit.Value = cboCellQtyAdjustmentUnit.Items[1];
                    }
                }
                else
                {
                    // A single-unit product always selects its only item.
                    cboCellQtyMainUnit.Value = cboCellQtyMainUnit.Items[0];
                    cboCellQtyAdjustmentUnit.Value = cboCellQtyAdjustmentUnit.Items[0];
                }
                
                // The handler is called directly with the quantity cell's coordinates, so the
                // grid's edit-end processing runs for this row even though the values were set in
                // code.
                if (isSecondGridProduct)
                {
                    dgvProductsEx_CellEndEdit(dgvProducts, new DataGridViewCellEventArgs(PDC.QuantityValue, irow));
                }
                else
                {
                    dgvProducts_CellEndEdit(dgvProducts, new DataGridViewCellEventArgs(PDC.QuantityValue, irow));
                }

                //"||" The above auto calc seems to disturb this case
                //when invoked from barcode end handling 
                if (string.IsNullOrEmpty(selectedProdDetails.Barcode))
                {
                    if (isSecondGridProduct)
                        DocumentMethods.MoveFocusNextValidCell(dgvProducts, selectedProdDetails.DGVStartColIndex, irow, _bolArrProductExchangeColSkip);
                    else
                        DocumentMethods.MoveFocusNextValidCell(dgvProducts, selectedProdDetails.DGVStartColIndex, irow, _bolArrProductColSkip);
                }

                // Info work runs only when the panel is enabled and its controller's Tag is not
                // "M". DisplayInfo runs first, then the background queries start.
                if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
                {
                    DisplayInfo(irow, dgvProducts);

                    // A busy worker means this request is skipped, not queued. The balance query
                    // also needs a location item on the row.
                    if (!bgwProductBalByLocation.IsBusy)
                    {
                        //location can be null
                        var dmiLocationProduct = dgvProducts[PDC.Location, irow].Value as MyItem;

                        if (dmiLocationProduct != null)
                        {
                            var productBalData = new ProductBalByLocation(ilongProductCode, dmiLocationProduct.MyLong, irow, isSecondGridProduct);
                            bgwProductBalByLocation.RunWorkerAsync(productBalData);
                        }
                    }

                    // Last-transaction info is requested only for a party ledger whose Text2 is
                    // neither "Cash" nor "Bank" and whose ID is positive. The item passes the
                    // party name and ID, the product ID and the grid choice to the worker.
                    if (!bgwLastTranInfo.IsBusy && rcmbPartyLedger.Text2 != "Cash" && rcmbPartyLedger.Text2 != "Bank" && GetCurrentPartyLedgerID() > 0)
                    {
                        var itemInfo = new MyItem(rcmbPartyLedger.Text1, GetCurrentPartyLedgerID());
                        itemInfo.SetDictionaryValue("ProductID", ilongProductCode);
                        itemInfo.SetDictionaryValue("IsSecondGrid", selectedProdDetails.IsSecondGridProduct);
                        bgwLastTranInfo.RunWorkerAsync(itemInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is shown first. The log entry then adds the inner exception's
                // message on its own line when there is one.
                Msg.ShowError(ex.Message);
                var sbErrMsg = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
    }
}
