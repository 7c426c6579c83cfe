/*
 * Fills and prepares rows of the sale-return product and term grids, and loads a chosen product's
 * details into a product row. SetDGVProductDefaultCellValue seeds a row with zeros, and takes
 * agent, location and ledger from the document-level controls or from the row above.
 * LoadSelectedProductDetails reads the first row of a cached product table to set the product,
 * rates, MRP and unit lists, and locks or unlocks cells depending on whether the product is
 * batch-tracked. Batch rows carry a ProductBatchTransaction in the quantity cell's Tag, which
 * ShowBatchDialog hands to the batch dialog. On OK, the dialog's totals are written back to the
 * grid. The _bolDisableRefreshDGVProduct flag is raised around some grid writes.
 */
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Report.SalePurchaseRegisters;
using WELMERIO.Windows.Native;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : FormExtended
    {
        /// <summary>
        /// Puts starting values into one product row; it is meant to run when the row is created.
        /// Every amount starts as the text "0.00", and SL is 1-based, so row index 3 shows 4. The
        /// Discount and Tax cells get empty LIDataCollection tags (three and five zero arguments)
        /// in place of null. Errors are logged but not shown to the user.
        /// </summary>
        private void SetDGVProductDefaultCellValue(int iRowIndex)
        {
            try
            {
                // Raised for the whole method and cleared in the finally block, so it is reset
                // even when a step throws.
                _bolDisableRefreshDGVProduct = true;

                dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;
                dgvProducts.Rows[iRowIndex].Cells[PDC.MRP].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.AdjustmentValue].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.CashDiscPercent].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.CashDiscAmount].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Discount].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Discount].Tag = new LIDataCollection(new List<LIDataRow>(), 0d, 0d, 0d);
                dgvProducts.Rows[iRowIndex].Cells[PDC.Taxable].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Tax].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Tax].Tag = new LIDataCollection(new List<LIDataRow>(), 0d, 0d, 0d, 0d, 0d);
                dgvProducts.Rows[iRowIndex].Cells[PDC.Net].Value = "0.00";

                // The first row has no row above it, so its agent, location and ledger come from
                // the document-level settings or the first combo entry. Later rows copy the row
                // above, so one choice carries down the grid.
                if (iRowIndex == 0)
                {
                    // With a document-level agent, the header combo's selection is used. Otherwise
                    // the cell's first item is used, and an empty item list makes Items[0] throw,
                    // which lands in the catch and is logged.
                    if (_bolDocLevelAgent)
                        dgvProducts.Rows[0].Cells[PDC.Agent].Value = cmbAgent.SelectedItem;
                    else
                        dgvProducts.Rows[0].Cells[PDC.Agent].Value = ((DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Agent]).Items[0];

                    if (_bolDocLevelLocation)
                        dgvProducts.Rows[0].Cells[PDC.Location].Value = cmbLocation.SelectedItem;
                    else
                        dgvProducts.Rows[0].Cells[PDC.Location].Value = ((DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Location]).Items[0];

                    // The ledger is set only when the cell's combo has entries. If none match the
                    // document ledger, the cell keeps whatever value it had.
                    DataGridViewComboBoxCell dgvLedgerCell = (DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Ledger];
                    if (dgvLedgerCell.Items.Count > 0)
                    {
                        if (_bolDocLevelLedgerEnabled)
                        {
                            // Text3 must hold a numeric ledger id; a non-numeric value makes
                            // Convert throw, and the error is logged.
                            long lngDocLedger = Convert.ToInt64(rcmbDocumentLedger.Text3);
                            // Matches on the item's numeric id (MyLong), not on its display text,
                            // and stops at the first match.
                            foreach (MyItem item in dgvLedgerCell.Items)
                            {
                                if (item.MyLong == lngDocLedger)
                                {
                                    dgvProducts.Rows[0].Cells[PDC.Ledger].Value = item;
                                    break;
                                }
                            }
                        }
                        else
                            dgvLedgerCell.Value = dgvLedgerCell.Items[0];
                    }
                }
                else if (iRowIndex > 0)
                {
                    // Copies the previous row's cell values directly. If that row has no agent,
                    // location or ledger yet, this row gets none either.
                    dgvProducts.Rows[iRowIndex].Cells[PDC.Agent].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Agent].Value;
                    dgvProducts.Rows[iRowIndex].Cells[PDC.Location].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Location].Value;
                    dgvProducts.Rows[iRowIndex].Cells[PDC.Ledger].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Ledger].Value;
                }
            }
            catch (Exception ex)
            {
                System.Text.StringBuilder sbEventDetail = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbEventDetail.AppendLine();
                    sbEventDetail.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbEventDetail.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally { _bolDisableRefreshDGVProduct = false; }
        }

        /// <summary>
        /// Same numbering rule as the product grid: SL is the row index plus one, and both amounts
        /// start as "0.00". This method has no try block, so a bad index throws to the caller.
        /// </summary>
        private void SetDGVTermDefaultCellValue(int iRowIndex)
        {
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.SL].Value = iRowIndex + 1;
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Percent].Value = "0.00";
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Amount].Value = "0.00";
        }

        /// <summary>
        /// Only the first row of ProductDetailsCache is read. A null or empty table means the
        /// product has vanished, so the user is warned and the row is left untouched. Otherwise, in
        /// this order: set the rate and lock cells per the batch settings, apply the rate-change
        /// privilege, set product, barcode, HSN and MRP, store the purchase and sale rates, rebuild
        /// the unit lists, move focus, and refresh the info panel.
        /// </summary>
        private void LoadSelectedProductDetails(SelectedProductDetails selectedProdDetails)
        {
            try
            {
                DataTable dtProductDetail = selectedProdDetails.ProductDetailsCache;
                int iRowIndex = selectedProdDetails.DGVRowIndex;
                long lngSelectedProductCode = selectedProdDetails.ProductID, lngChangingCode;
                // Set only when the batch-level rate locks the Rate cell, so that the privilege
                // check further down leaves that lock alone.
                bool bolDisableRateFromBatch = false;

                if (dtProductDetail == null || dtProductDetail.Rows.Count == 0)
                {
                    Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
                    return;
                }

                // The product cell holds a MyItem whose id is the selected product id. Its
                // dictionary carries the stockable flag, group and category for other code to
                // read.
                MyItem item = new MyItem(dtProductDetail.Rows[0]["vItemFullName"].ToString(), lngSelectedProductCode);
                item.SetDictionaryValue("Stockable", dtProductDetail.Rows[0]["bolStockable"]);
                item.SetDictionaryValue("Group", dtProductDetail.Rows[0]["vPGroupName"]);
                item.SetDictionaryValue("Category", dtProductDetail.Rows[0]["vSGroupName"]);

                double dblProductRate;
                bool bolPurchaseUnitPrimary, bolSaleUnitPrimary;
                DataGridViewComboBoxCell cmbCellMainUnit, cmbCellAdjUnit;
                MyItem itmUnit;

                // Batch handling applies only when the document enables batches; otherwise the
                // rate is simply taken from dItemRate.
                if (_bolDocumentBatchEnabled)
                {
                    bool bolBatchEnabled = Convert.ToBoolean(dtProductDetail.Rows[0]["bolBatchEnabled"]);
                    item.SetDictionaryValue("Batchable", bolBatchEnabled);

                    DataGridViewCell cellMRP = dgvProducts.Rows[iRowIndex].Cells[PDC.MRP],
                        cellLocation = dgvProducts.Rows[iRowIndex].Cells[PDC.Location],
                        cellQuantity = dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue],
                        cellMainUnit = dgvProducts.Rows[iRowIndex].Cells[PDC.MainUnit],
                        cellAdjQuantity = dgvProducts.Rows[iRowIndex].Cells[PDC.AdjustmentValue];

                    // For a batch product, quantity, units, MRP and location are filled through
                    // the batch dialog. These cells are locked, and the quantity is reset to 0.
                    if (bolBatchEnabled)
                    {
                        cellMRP.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellMRP.ReadOnly = true;

                        // Captured before locking; the location must already be set, since a null
                        // value throws when its id is read on the next lines. Under Mono a cell of
                        // the uncommitted new row reads back null, so the row is made a row (as
                        // below) first.
                        if (dgvProducts.CurrentRow.IsNewRow)
                        {
                            dgvProducts.NotifyCurrentCellDirty(true);
                            dgvProducts.NotifyCurrentCellDirty(false);
                        }
                        // Read before the location cell is locked. If it is null, the
                        // itmLocation.MyLong read on the next lines throws, and the catch shows
                        // and logs the error.
                        MyItem itmLocation = cellLocation.Value as MyItem;
                        cellLocation.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellLocation.ReadOnly = true;

                        cellQuantity.Value = 0;
                        // This Tag marks the row as a batch row. ShowBatchDialog receives it, and
                        // the non-batch branch below tests it to know whether a batch lock must be
                        // undone.
                        cellQuantity.Tag = new ProductBatchTransaction(cellQuantity, item.MyLong, item.MyString, itmLocation.MyLong);
                        cellQuantity.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellQuantity.ReadOnly = true;

                        cellMainUnit.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellMainUnit.ReadOnly = true;

                        cellAdjQuantity.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellAdjQuantity.ReadOnly = true;

                        DataGridViewCell cellRate = dgvProducts.Rows[iRowIndex].Cells[PDC.Rate];
                        // With batch-level rates, rate and value come back from the batch dialog
                        // as averages and totals, so both are zeroed or locked here.
                        if (_bolBatchLevelRate)
                        {
                            cellRate.Value = 0;
                            cellRate.Style.BackColor = _theme.GridCellColorReadOnly;
                            cellRate.ReadOnly = true;
                            bolDisableRateFromBatch = true;

                            DataGridViewCell cellValue = dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue];
                            cellValue.Style.BackColor = _theme.GridCellColorReadOnly;
                            cellValue.ReadOnly = true;
                        }
                        else
                            cellRate.Value = Convert.ToDouble(dtProductDetail.Rows[0]["dItemRate"]).ToString("0.00");
                    }
                    else
                    {
                        // A non-null Tag means the row last held a batch product. The locked cells
                        // are restored to their inherited colour and their column's ReadOnly
                        // setting, and the Tag is cleared.
                        if (cellQuantity.Tag != null)
                        {
                            cellMRP.Style.BackColor = cellMRP.OwningColumn.InheritedStyle.BackColor;
                            cellMRP.ReadOnly = cellMRP.OwningColumn.ReadOnly;

                            cellLocation.Style.BackColor = cellLocation.OwningRow.InheritedStyle.BackColor;
                            cellLocation.ReadOnly = cellLocation.OwningColumn.ReadOnly;

                            cellQuantity.Tag = null;
                            cellQuantity.Style.BackColor = cellQuantity.OwningRow.InheritedStyle.BackColor;
                            cellQuantity.ReadOnly = cellQuantity.OwningColumn.ReadOnly;

                            cellMainUnit.Style.BackColor = cellMainUnit.OwningRow.InheritedStyle.BackColor;
                            cellMainUnit.ReadOnly = cellMainUnit.OwningColumn.ReadOnly;

                            cellAdjQuantity.Style.BackColor = cellQuantity.Style.BackColor;
                            cellAdjQuantity.ReadOnly = cellAdjQuantity.OwningColumn.ReadOnly;

                            // Rate is always reloaded from dItemRate when leaving batch mode. Its
                            // lock is undone only when batch-level rates could have set it.
                            DataGridViewCell cellRate = dgvProducts.Rows[iRowIndex].Cells[PDC.Rate];
                            cellRate.Value = Convert.ToDouble(dtProductDetail.Rows[0]["dItemRate"]).ToString("0.00");
                            if (_bolBatchLevelRate)
                            {
                                cellRate.Style.BackColor = cellQuantity.OwningRow.InheritedStyle.BackColor;
                                cellRate.ReadOnly = cellQuantity.OwningColumn.ReadOnly;

                                DataGridViewCell cellValue = dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue];
                                cellValue.Style.BackColor = cellQuantity.OwningRow.InheritedStyle.BackColor;
                                cellValue.ReadOnly = cellQuantity.OwningColumn.ReadOnly;
                            }
                        }
                        else
                            dgvProducts[PDC.Rate, iRowIndex].Value = Convert.ToDouble(dtProductDetail.Rows[0]["dItemRate"]).ToString("0.00");
                    }
                }
                else
                    dgvProducts[PDC.Rate, iRowIndex].Value = Convert.ToDouble(dtProductDetail.Rows[0]["dItemRate"]).ToString("0.00");
                // Without the rate-change privilege, a non-zero catalogue rate is fixed, and so is
                // the value derived from it. A zero rate is left editable, or unlocked if an
                // earlier product locked it, so the user can still enter a price.
                if (!_bolRateChangePrivilegeAvailable && !bolDisableRateFromBatch)
                {
                    DataGridViewCell cellRate = dgvProducts.Rows[iRowIndex].Cells[PDC.Rate];
                    if (Convert.ToDouble(cellRate.FormattedValue) != 0)
                    {
                        cellRate.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellRate.ReadOnly = true;

                        DataGridViewCell cellValue = dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue];
                        cellValue.Style.BackColor = _theme.GridCellColorReadOnly;
                        cellValue.ReadOnly = true;
                    }
                    else if (cellRate.ReadOnly)
                    {
                        cellRate.Style.BackColor = cellRate.OwningRow.InheritedStyle.BackColor;
                        cellRate.ReadOnly = cellRate.OwningColumn.ReadOnly;
                    }
                }
                // The product is written only after the rate and lock handling above.
                dgvProducts[PDC.Product, iRowIndex].Value = item;
                dgvProducts[PDC.BarcodeSearch, iRowIndex].Value = dtProductDetail.Rows[0]["vBarcode"];
                // Toggling the dirty state commits the new row, so the values written below stay
                // on it (see the Mono note above).
                if (dgvProducts.CurrentRow.IsNewRow)
                {
                    dgvProducts.NotifyCurrentCellDirty(true);
                    dgvProducts.NotifyCurrentCellDirty(false);
                }
                dgvProducts[PDC.HSN, iRowIndex].Value = dtProductDetail.Rows[0]["vHSNCode"];
                dgvProducts[PDC.MRP, iRowIndex].Value = dtProductDetail.Rows[0]["dItemMRP"];
                // The MRP cell's Tag keeps the product's sale-default-unit-primary flag beside the
                // MRP value.
                dgvProducts[PDC.MRP, iRowIndex].Tag = dtProductDetail.Rows[0]["bolSaleDefaultUnitPrimary"];

                dblProductRate = Convert.ToDouble(dtProductDetail.Rows[0]["dPurchaseRate"]);
                double dblUCF = Convert.ToDouble(dtProductDetail.Rows[0]["dUnitConvFactor"]);
                bolPurchaseUnitPrimary = Convert.ToBoolean(dtProductDetail.Rows[0]["bolPurDefaultUnitPrimary"]);
                bolSaleUnitPrimary = Convert.ToBoolean(dtProductDetail.Rows[0]["bolSaleDefaultUnitPrimary"]);

                // Converts the purchase rate into the sale default unit. Example: purchase default
                // is the secondary unit, sale default is primary, rate 120 and factor 12 give 120
                // / 12 = 10.00. In the reverse case 10 × 12 = 120.00. When both defaults agree,
                // the rate is not changed.
                if (!bolPurchaseUnitPrimary && bolSaleUnitPrimary)
                {
                    dblProductRate = Math.Round(dblProductRate / dblUCF, 2);
                }
                else if (bolPurchaseUnitPrimary && !bolSaleUnitPrimary)
                {
                    dblProductRate = Math.Round(dblProductRate * dblUCF, 2);
                }


                // The Rate cell's Tag keeps the converted purchase rate and the catalogue sale
                // rate; ShowBatchDialog reads them.
                dgvProducts[PDC.Rate, iRowIndex].Tag = new ProductRates(dblProductRate, Convert.ToDouble(dtProductDetail.Rows[0]["dItemRate"]));

                cmbCellMainUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iRowIndex];
                cmbCellAdjUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, iRowIndex];

                // Both unit combos are rebuilt for the new product, so units left from a previous
                // product cannot remain.
                cmbCellMainUnit.Items.Clear();
                cmbCellAdjUnit.Items.Clear();

                string strUnitName = dtProductDetail.Rows[0]["vPUnitName"].ToString();
                lngChangingCode = Convert.ToInt64(dtProductDetail.Rows[0]["iPUnitCode"]);
                itmUnit = new MyItem(strUnitName, lngChangingCode);
                // The primary unit has conversion factor 1. The same MyItem instance is added to
                // both the main and adjustment combos.
                itmUnit.SetDictionaryValue("ConvF", 1);
                _ = cmbCellMainUnit.Items.Add(itmUnit);
                _ = cmbCellAdjUnit.Items.Add(itmUnit);

                lngChangingCode = Convert.ToInt64(dtProductDetail.Rows[0]["iSUnitCode"]);
                // A second unit is listed only if its code differs from the primary one. A
                // single-unit product therefore has one entry, which ShowBatchDialog relies on.
                if (itmUnit.MyLong != lngChangingCode)
                {
                    itmUnit = new MyItem(dtProductDetail.Rows[0]["vSUnitName"].ToString(), lngChangingCode);
                    itmUnit.SetDictionaryValue("ConvF", dtProductDetail.Rows[0]["dUnitConvFactor"]);
                    _ = cmbCellMainUnit.Items.Add(itmUnit);
                    _ = cmbCellAdjUnit.Items.Add(itmUnit);

                    // Both combos start on the sale default unit: index 0 for primary, index 1 for
                    // secondary.
                    if (Convert.ToBoolean(dtProductDetail.Rows[0]["bolSaleDefaultUnitPrimary"]))
                    {
                        cmbCellMainUnit.Value = cmbCellMainUnit.Items[0];
                        cmbCellAdjUnit.Value = cmbCellAdjUnit.Items[0];
                    }
                    else
                    {
                        cmbCellMainUnit.Value = cmbCellMainUnit.Items[1];
                        cmbCellAdjUnit.Value = cmbCellAdjUnit.Items[1];
                    }
                }
                else
                {
                    cmbCellMainUnit.Value = cmbCellMainUnit.Items[0];
                    cmbCellAdjUnit.Value = cmbCellAdjUnit.Items[0];
                }

                // Focus moves on from the column where the selection began, passing over the
                // columns marked in _bolArrProductColSkip.
                DocumentMethods.MoveFocusNextValidCell(dgvProducts,
                    selectedProdDetails.DGVStartColIndex, iRowIndex, _bolArrProductColSkip);

                // The panel is refreshed unless the controller's Tag is "M".
                if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
                {
                    DisplayInfo(iRowIndex);

                    //Stock Quantity at Location
                    if (!bgwProductBalByLocation.IsBusy)
                    {
                        MyItem itmLocation = dgvProducts[PDC.Location, iRowIndex].Value as MyItem;
                        if (itmLocation != null)
                        {
                            ProductBalByLocation productBalByLocation = new ProductBalByLocation(lngSelectedProductCode,
                                itmLocation.MyLong, iRowIndex, false);
                            bgwProductBalByLocation.RunWorkerAsync(productBalByLocation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the row-defaults method, errors here are shown to the user and also
                // logged.
                Msg.ShowError(ex.Message);

                System.Text.StringBuilder sbEventDetail = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbEventDetail.AppendLine();
                    sbEventDetail.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbEventDetail.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Opens the batch dialog for one row and writes the dialog's totals back to the grid on
        /// OK. If the dialog is already visible, it returns at once, so it cannot be opened twice.
        /// </summary>
        private void ShowBatchDialog(ProductBatchTransaction pbt, int iCurrentRowIndex)
        {
            if (_frmProdBatchDlg.Visible) return;

            _frmProdBatchDlg.Text = string.Format("Returning Sale of   [{0}]   to {1}",
                dgvProducts[PDC.Product, iCurrentRowIndex].FormattedValue,
                dgvProducts[PDC.Location, iCurrentRowIndex].FormattedValue);

            // The dialog's quantity-adjustment part follows the visibility of the grid's
            // adjustment column.
            _frmProdBatchDlg.ShowHideQuantityAdjustment(colQtyAdj.Visible);

            // MRP is parsed from the cell's displayed text. Purchase and sale rates stay 0 unless
            // the Rate cell has the ProductRates Tag from LoadSelectedProductDetails.
            double mrpForRetailSale = Convert.ToDouble(dgvProducts[PDC.MRP, iCurrentRowIndex].FormattedValue), dblPurchaseRate = 0, dblSaleRate = 0;
            if (dgvProducts[PDC.Rate, iCurrentRowIndex].Tag != null)
            {
                ProductRates productRates = (ProductRates)dgvProducts[PDC.Rate, iCurrentRowIndex].Tag;
                dblPurchaseRate = productRates.PurchaseRate;
                dblSaleRate = productRates.SaleRate;
            }

            DataGridViewComboBoxCell cmbCellMainUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iCurrentRowIndex];
            string strCellPrimaryUnitName = "", strCellSecondaryUnitName = "";
            double cellMainUnitConversionFactor;

            // With one unit, the primary name is also used as the secondary name and the factor is
            // 1. Otherwise index 1 is the secondary unit and its factor comes from ConvF. An empty
            // list makes Items[0] throw, and nothing here catches it.
            if (cmbCellMainUnit.Items.Count <= 1)
            {
                strCellPrimaryUnitName = cmbCellMainUnit.Items[0].ToString();
                strCellSecondaryUnitName = strCellPrimaryUnitName;
                cellMainUnitConversionFactor = 1;
            }
            else
            {
                strCellPrimaryUnitName = cmbCellMainUnit.Items[0].ToString();
                MyItem itmCellSecondaryUnit = (MyItem)cmbCellMainUnit.Items[1];
                strCellSecondaryUnitName = itmCellSecondaryUnit.MyString;
                cellMainUnitConversionFactor = itmCellSecondaryUnit.GetDicDoubleValue("ConvF");
            }

            // This reads the selected value of the MainUnit cell, so the name and ConvF passed
            // next belong to the chosen unit.
            MyItem itmProduct = dgvProducts[PDC.MainUnit, iCurrentRowIndex].Value as MyItem;

            _frmProdBatchDlg.SetBatchData(pbt, _fmCurrentFormMode, chkConfirmation.Checked,
                mrpForRetailSale, dblPurchaseRate, dblSaleRate,
                strCellPrimaryUnitName, strCellSecondaryUnitName, cellMainUnitConversionFactor,
                itmProduct.MyString, itmProduct.GetDicDoubleValue("ConvF"), false);

            if (_frmProdBatchDlg.ShowDialog(this) == DialogResult.OK)
            {
                // Results go to the row and column recorded in the returned transaction, not
                // necessarily to iCurrentRowIndex.
                ProductBatchTransaction productBatchTransaction = _frmProdBatchDlg.BatchTransactionData;

                int iProductCellColIndex = productBatchTransaction.CellColIndex;
                int iProductCellRowIndex = productBatchTransaction.CellRowIndex;

                dgvProducts[PDC.MRP, iProductCellRowIndex].Value = productBatchTransaction.AverageMRP;
                dgvProducts[iProductCellColIndex, iProductCellRowIndex].Value = productBatchTransaction.QuantityTotal;
                dgvProducts[PDC.AdjustmentValue, iProductCellRowIndex].Value = productBatchTransaction.AdjQuantityTotal;

                // With batch-level rates, the average rate is written with the flag raised and
                // then cleared. The value total is written after that, with the flag off.
                if (_bolBatchLevelRate)
                {
                    _bolDisableRefreshDGVProduct = true;
                    dgvProducts[PDC.Rate, iProductCellRowIndex].Value = productBatchTransaction.AverageRate;
                    _bolDisableRefreshDGVProduct = false;
                    dgvProducts[PDC.ProductValue, iProductCellRowIndex].Value = productBatchTransaction.ProductValueTotal;
                }
                else
                    dgvProducts_CellEndEdit(dgvProducts, new DataGridViewCellEventArgs(PDC.Rate, iProductCellRowIndex));
                // The info panel is refreshed only when it is on and its controller's Tag is not
                // "M".
                if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
                    DisplayInfo(iCurrentRowIndex);
            }
        }
    }
}
