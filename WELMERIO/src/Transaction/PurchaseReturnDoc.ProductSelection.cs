/*
 * Loads a chosen product into a row of the purchase return's product grid, fills new product and
 * term rows with default values, and runs the batch dialog for batch-tracked products.
 * LoadSelectedProductDetails reads the product's cached details, then sets the row's rate, units
 * and MRP and which cells are read-only. For a batchable product it stores a
 * ProductBatchTransaction in the quantity cell's Tag. ShowBatchDialog later takes that
 * transaction, and on OK writes the quantity, adjustment, MRP and rate totals back into the grid.
 * Cell Tags carry data between these methods: the Rate tag holds a ProductRates, and the Discount
 * and Tax tags start as empty LIDataCollections. The _bolDisableRefreshDGVProduct flag is raised
 * around programmatic cell writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc : FormExtended
    {
        /// <summary>
        /// Fills a new product row with zeroed amounts and a serial number, then chooses its agent,
        /// location and ledger. Row 0 takes the document-level choices or each combo's first item,
        /// and later rows copy the row above. Errors are logged only and never shown to the user.
        /// </summary>
        private void SetDGVProductDefaultCellValue(int iRowIndex)
        {
            try
            {
                // This is reset in the finally block, so an exception thrown partway through
                // cannot leave the flag stuck at true.
                _bolDisableRefreshDGVProduct = true;

                // The serial number is one-based, so the row at index 4 shows 5.
                dgvProducts.Rows[iRowIndex].Cells[PDC.SL].Value = iRowIndex + 1;
                dgvProducts.Rows[iRowIndex].Cells[PDC.MRP].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.QuantityValue].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.AdjustmentValue].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Rate].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.ProductValue].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.CashDiscPercent].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.CashDiscAmount].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Discount].Value = "0.00";
                // The Discount tag starts as an empty LIDataCollection with three zero arguments,
                // and the Tax tag below takes five zero arguments.
                dgvProducts.Rows[iRowIndex].Cells[PDC.Discount].Tag = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0);
                dgvProducts.Rows[iRowIndex].Cells[PDC.Taxable].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Tax].Value = "0.00";
                dgvProducts.Rows[iRowIndex].Cells[PDC.Tax].Tag = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0);
                dgvProducts.Rows[iRowIndex].Cells[PDC.Net].Value = "0.00";

                // Only the first row looks at the document-level settings. Every later row
                // inherits from the row before it, so the first row's choices flow down the whole
                // grid.
                if (iRowIndex == 0)
                {
                    if (_bolDocLevelAgent)
                    {
                        dgvProducts.Rows[0].Cells[PDC.Agent].Value = cmbAgent.SelectedItem;
                    }
                    else
                    {
                        // If the combo has no items, Items[0] throws, and the catch below logs the
                        // error, so the cells after this one are never filled.
                        dgvProducts.Rows[0].Cells[PDC.Agent].Value = ((DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Agent]).Items[0];
                    }

                    if (_bolDocLevelLocation)
                    {
                        dgvProducts.Rows[0].Cells[PDC.Location].Value = cmbLocation.SelectedItem;
                    }
                    else
                    {
                        dgvProducts.Rows[0].Cells[PDC.Location].Value = ((DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Location]).Items[0];
                    }

                    DataGridViewComboBoxCell dgvCellLedger = (DataGridViewComboBoxCell)dgvProducts.Rows[0].Cells[PDC.Ledger];
                    // An empty ledger list leaves the ledger cell untouched rather than indexing
                    // into it.
                    if (dgvCellLedger.Items.Count > 0)
                    {
                        if (_bolDocLevelLedgerEnabled)
                        {
                            // Text3 is parsed as the ledger ID. If no combo item has a matching
                            // MyLong, the cell keeps whatever value it had before.
                            long lngSelectedLedgerID = Convert.ToInt64(rcmbDocumentLedger.Text3);
                            foreach (MyItem myItem in dgvCellLedger.Items)
                            {
                                if (myItem.MyLong == lngSelectedLedgerID)
                                {
                                    dgvProducts.Rows[0].Cells[PDC.Ledger].Value = myItem;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            dgvCellLedger.Value = dgvCellLedger.Items[0];
                        }
                    }
                }
                else if (iRowIndex > 0)
                {
                    // Row 3 copies row 2, which itself copied row 1, so every later row ends up
                    // with row 0's values unless a row in between was changed.
                    dgvProducts.Rows[iRowIndex].Cells[PDC.Agent].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Agent].Value;
                    dgvProducts.Rows[iRowIndex].Cells[PDC.Location].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Location].Value;
                    dgvProducts.Rows[iRowIndex].Cells[PDC.Ledger].Value = dgvProducts.Rows[iRowIndex - 1].Cells[PDC.Ledger].Value;
                }
            }
            catch (Exception ex)
            {
                // The message combines the exception's message and, on the next line, its inner
                // exception's message. It is logged with the names of the current method and its
                // class.
                StringBuilder sbErrorText = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrorText.AppendLine();
                    sbErrorText.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrorText.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                _bolDisableRefreshDGVProduct = false;
            }
        }

        /// <summary>
        /// Sets only the serial number (one-based) and zero percent and amount for a term row.
        /// Unlike the product version, it has no try block, so a bad index throws to the caller.
        /// </summary>
        private void SetDGVTermDefaultCellValue(int iRowIndex)
        {
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.SL].Value = iRowIndex + 1;
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Percent].Value = "0.00";
            dgvTermDetails.Rows[iRowIndex].Cells[TDC.Amount].Value = "0.00";
        }

        /// <summary>
        /// Fills the row at DGVRowIndex from the first row of the product's cached details table.
        /// It sets the row's rate, read-only states, product, barcode, HSN code, MRP, both unit
        /// combos and the rate tag, then moves focus and may refresh the info panel. Any exception
        /// is both shown and logged.
        /// </summary>
        private void LoadSelectedProductDetails(SelectedProductDetails selectedProdDetails)
        {
            try
            {
                DataTable dtSelectedProductDetails = selectedProdDetails.ProductDetailsCache;
                int iCurrentRowIndex = selectedProdDetails.DGVRowIndex;
                long lngProductID = selectedProdDetails.ProductID;

                long lngUnitID;
                bool bolBatchLevelRateSet = false;

                // A null or empty cache shows a warning and returns without touching the row.
                if (dtSelectedProductDetails == null || dtSelectedProductDetails.Rows.Count == 0)
                {
                    Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
                    return;
                }

                // The product cell's item carries the name and the product ID, plus Stockable,
                // Group and Category in its dictionary. When batches are enabled, Batchable is
                // added as well.
                MyItem mBaseItem = new MyItem(dtSelectedProductDetails.Rows[0]["vItemFullName"].ToString(), lngProductID);
                mBaseItem.SetDictionaryValue("Stockable", dtSelectedProductDetails.Rows[0]["bolStockable"]);
                mBaseItem.SetDictionaryValue("Group", dtSelectedProductDetails.Rows[0]["vPGroupName"]);
                mBaseItem.SetDictionaryValue("Category", dtSelectedProductDetails.Rows[0]["vSGroupName"]);

                // Batch handling runs only when the document enables batches. Otherwise the rate
                // is simply set from dPurchaseRate.
                if (_bolDocumentBatchEnabled)
                {
                    bool bolBatchEnabled = Convert.ToBoolean(dtSelectedProductDetails.Rows[0]["bolBatchEnabled"]);

                    mBaseItem.SetDictionaryValue("Batchable", bolBatchEnabled);

                    DataGridViewCell dgvCellMRP = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.MRP];
                    DataGridViewCell dgvCellLocation = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.Location];
                    DataGridViewCell dgvCellQuantity = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.QuantityValue];
                    DataGridViewCell dgvCellMQ = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.MainUnit];
                    DataGridViewCell dgvCellAdjQuantity = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.AdjustmentValue];

                    // The MRP, location, quantity, main unit and adjustment quantity cells are
                    // locked because ShowBatchDialog writes MRP, quantity and adjustment totals
                    // back into the row.
                    if (bolBatchEnabled)
                    {
                        dgvCellMRP.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvCellMRP.ReadOnly = true;

                        // Under Mono a cell of the uncommitted new row reads back null, so the row
                        // is made a row (as below) before its location is read.
                        if (dgvProducts.CurrentRow.IsNewRow)
                        {
                            dgvProducts.NotifyCurrentCellDirty(true);
                            dgvProducts.NotifyCurrentCellDirty(false);
                        }
                        MyItem myItemLocation = dgvCellLocation.Value as MyItem;
                        dgvCellLocation.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvCellLocation.ReadOnly = true;

                        // This will be overwritten on batch dialog closure if its affirmative.
                        dgvCellQuantity.Value = 0;
                        // A non-null quantity Tag is what later marks this row as previously
                        // batchable. If the location cell does not hold a MyItem, this line
                        // throws, and the catch shows the error.
                        dgvCellQuantity.Tag = new ProductBatchTransaction(dgvCellQuantity, mBaseItem.MyLong, mBaseItem.MyString, myItemLocation.MyLong);
                        dgvCellQuantity.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvCellQuantity.ReadOnly = true;

                        dgvCellMQ.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvCellMQ.ReadOnly = true;

                        dgvCellAdjQuantity.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvCellAdjQuantity.ReadOnly = true;

                        DataGridViewCell dgvCellRate = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.Rate];
                        // With batch-level rates, the rate starts at zero and both the rate and
                        // value cells are locked. Setting bolBatchLevelRateSet keeps the privilege
                        // check below from unlocking the rate.
                        if (_bolBatchLevelRate)
                        {
                            dgvCellRate.Value = 0;
                            dgvCellRate.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvCellRate.ReadOnly = true;
                            bolBatchLevelRateSet = true;

                            DataGridViewCell dgvCellValue = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.ProductValue];
                            dgvCellValue.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvCellValue.ReadOnly = true;
                        }
                        else
                        {
                            dgvCellRate.Value = Convert.ToDouble(dtSelectedProductDetails.Rows[0]["dPurchaseRate"]).ToString("0.00");
                        }
                    }
                    else
                    {
                        // A product that is not batchable replacing a batchable one restores each
                        // locked cell's colour and read-only state from its column or row, and
                        // clears the quantity Tag.
                        if (dgvCellQuantity.Tag != null) // previously batchable
                        {
                            dgvCellMRP.Style.BackColor = dgvCellMRP.OwningColumn.InheritedStyle.BackColor;
                            dgvCellMRP.ReadOnly = dgvCellMRP.OwningColumn.ReadOnly;

                            dgvCellLocation.Style.BackColor = dgvCellLocation.OwningRow.InheritedStyle.BackColor;
                            dgvCellLocation.ReadOnly = dgvCellLocation.OwningColumn.ReadOnly;

                            dgvCellQuantity.Tag = null;
                            dgvCellQuantity.Style.BackColor = dgvCellQuantity.OwningRow.InheritedStyle.BackColor;
                            dgvCellQuantity.ReadOnly = dgvCellQuantity.OwningColumn.ReadOnly;

                            dgvCellMQ.Style.BackColor = dgvCellMQ.OwningRow.InheritedStyle.BackColor;
                            dgvCellMQ.ReadOnly = dgvCellMQ.OwningColumn.ReadOnly;

                            dgvCellAdjQuantity.Style.BackColor = dgvCellQuantity.Style.BackColor;
                            dgvCellAdjQuantity.ReadOnly = dgvCellAdjQuantity.OwningColumn.ReadOnly;

                            DataGridViewCell dgvCellRate = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.Rate];
                            dgvCellRate.Value = Convert.ToDouble(dtSelectedProductDetails.Rows[0]["dPurchaseRate"]).ToString("0.00");

                            if (_bolBatchLevelRate)
                            {
                                dgvCellRate.Style.BackColor = dgvCellQuantity.OwningRow.InheritedStyle.BackColor;
                                dgvCellRate.ReadOnly = dgvCellQuantity.OwningColumn.ReadOnly;

                                DataGridViewCell dgvCellValue = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.ProductValue];
                                dgvCellValue.Style.BackColor = dgvCellQuantity.OwningRow.InheritedStyle.BackColor;
                                dgvCellValue.ReadOnly = dgvCellQuantity.OwningColumn.ReadOnly;
                            }
                        }
                        else
                        {
                            // A row that never held a batchable product only needs its rate set.
                            dgvProducts[PDC.Rate, iCurrentRowIndex].Value = (Convert.ToDouble(dtSelectedProductDetails.Rows[0]["dPurchaseRate"])).ToString("0.00");
                        }
                    }
                }
                else
                {
                    dgvProducts[PDC.Rate, iCurrentRowIndex].Value = (Convert.ToDouble(dtSelectedProductDetails.Rows[0]["dPurchaseRate"])).ToString("0.00");
                }

                // Without the rate-change privilege, a nonzero rate locks the rate and value
                // cells. For example, dPurchaseRate 0 becomes "0.00", which reads as 0, so the
                // rate stays editable. If it had been locked by an earlier product, it is unlocked
                // here.
                if (!_bolRateChangePrivilegeAvailable && !bolBatchLevelRateSet)
                {
                    DataGridViewCell dgvCellRate = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.Rate];
                    if (Convert.ToDouble(dgvCellRate.FormattedValue) != 0) // when it is a very first product selection for e.g.
                    {
                        dgvCellRate.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvCellRate.ReadOnly = true;

                        DataGridViewCell dgvCellValue = dgvProducts.Rows[iCurrentRowIndex].Cells[PDC.ProductValue];
                        dgvCellValue.Style.BackColor = _theme.GridCellColorReadOnly;
                        dgvCellValue.ReadOnly = true;
                    }
                    else if (dgvCellRate.ReadOnly)
                    {
                        dgvCellRate.Style.BackColor = dgvCellRate.OwningRow.InheritedStyle.BackColor;
                        dgvCellRate.ReadOnly = dgvCellRate.OwningColumn.ReadOnly;
                    }
                }

                // The product and barcode are written before the new-row commit below, so the
                // commit happens with the product already set. The HSN code, MRP and units are
                // written after it.
                dgvProducts[PDC.Product, iCurrentRowIndex].Value = mBaseItem;
                dgvProducts[PDC.BarcodeSearch, iCurrentRowIndex].Value = dtSelectedProductDetails.Rows[0]["vBarcode"];

                if (dgvProducts.CurrentRow.IsNewRow)
                {
                    dgvProducts.NotifyCurrentCellDirty(true);
                    dgvProducts.NotifyCurrentCellDirty(false);
                }

                dgvProducts[PDC.HSN, iCurrentRowIndex].Value = dtSelectedProductDetails.Rows[0]["vHSNCode"];
                dgvProducts[PDC.MRP, iCurrentRowIndex].Value = dtSelectedProductDetails.Rows[0]["dItemMRP"];
                // The MRP cell's Tag keeps the product's sale-default-unit-primary flag.
                dgvProducts[PDC.MRP, iCurrentRowIndex].Tag = dtSelectedProductDetails.Rows[0]["bolSaleDefaultUnitPrimary"];

                double dblItemRate = Convert.ToDouble(dtSelectedProductDetails.Rows[0]["dItemRate"]);
                double dblConvFactor = Convert.ToDouble(dtSelectedProductDetails.Rows[0]["dUnitConvFactor"]);
                bool bolPurDefUnitPri = Convert.ToBoolean(dtSelectedProductDetails.Rows[0]["bolPurDefaultUnitPrimary"]);
                bool bolSalDefUnitPri = Convert.ToBoolean(dtSelectedProductDetails.Rows[0]["bolSaleDefaultUnitPrimary"]);

                // The item rate is moved into the purchase unit when the default purchase and sale
                // units differ. For example, an item rate of 120 with a factor of 12 becomes 10.00
                // when purchase is primary and sale is alternate. In the reverse case, 10 becomes
                // 120.00.
                if (bolPurDefUnitPri && !bolSalDefUnitPri) // default Purchase-Unit is Primary and Default Sales-Unit is Alternate
                {
                    dblItemRate = Math.Round(dblItemRate / dblConvFactor, 2);
                }
                else if (!bolPurDefUnitPri & bolSalDefUnitPri) // default Purchase-Unit is Alternate and Default Sales-Unit is Primary
                {
                    dblItemRate = Math.Round(dblItemRate * dblConvFactor, 2);
                }
                // ShowBatchDialog reads this tag's PurchaseRate and SaleRate. When the tag is
                // missing, it falls back to zero rates.
                dgvProducts[PDC.Rate, iCurrentRowIndex].Tag = new ProductRates(Convert.ToDouble(dtSelectedProductDetails.Rows[0]["dPurchaseRate"]), dblItemRate);

                DataGridViewComboBoxCell dgvComboBoxCellMainUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iCurrentRowIndex];
                DataGridViewComboBoxCell dgvComboBoxCellAdjUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.AdjustmentUnit, iCurrentRowIndex];
                // Both unit lists are cleared so that units from a previous product do not stay
                // behind. The same MyItem objects are added to both combos.
                dgvComboBoxCellMainUnit.Items.Clear();
                dgvComboBoxCellAdjUnit.Items.Clear();

                string strUnit = dtSelectedProductDetails.Rows[0]["vPUnitName"].ToString();
                lngUnitID = Convert.ToInt64(dtSelectedProductDetails.Rows[0]["iPUnitCode"]);
                MyItem myUnitFirstAdded = new MyItem(strUnit, lngUnitID);
                // The primary unit's conversion factor is 1. The secondary unit is added, with
                // dUnitConvFactor as its factor, only when its code differs from the primary
                // unit's code.
                myUnitFirstAdded.SetDictionaryValue("ConvF", 1);
                dgvComboBoxCellMainUnit.Items.Add(myUnitFirstAdded);
                dgvComboBoxCellAdjUnit.Items.Add(myUnitFirstAdded);

                lngUnitID = Convert.ToInt64(dtSelectedProductDetails.Rows[0]["iSUnitCode"]);
                if (myUnitFirstAdded.MyLong != lngUnitID)
                {
                    MyItem myUnit = new MyItem(dtSelectedProductDetails.Rows[0]["vSUnitName"].ToString(), lngUnitID);
                    myUnit.SetDictionaryValue("ConvF", dtSelectedProductDetails.Rows[0]["dUnitConvFactor"]);
                    dgvComboBoxCellMainUnit.Items.Add(myUnit);
                    dgvComboBoxCellAdjUnit.Items.Add(myUnit);

                    // When there are two units, bolPurDefaultUnitPrimary selects item 0 (primary)
                    // or item 1 (secondary) in both combos.
                    if (Convert.ToBoolean(dtSelectedProductDetails.Rows[0]["bolPurDefaultUnitPrimary"]))
                    {
                        dgvComboBoxCellMainUnit.Value = dgvComboBoxCellMainUnit.Items[0];
                        dgvComboBoxCellAdjUnit.Value = dgvComboBoxCellAdjUnit.Items[0];
                    }
                    else
                    {
                        dgvComboBoxCellMainUnit.Value = dgvComboBoxCellMainUnit.Items[1];
                        dgvComboBoxCellAdjUnit.Value = dgvComboBoxCellAdjUnit.Items[1];
                    }
                }
                else
                {
                    dgvComboBoxCellMainUnit.Value = dgvComboBoxCellMainUnit.Items[0];
                    dgvComboBoxCellAdjUnit.Value = dgvComboBoxCellAdjUnit.Items[0];
                }

                // Focus moves from DGVStartColIndex to the next cell in this row that is not
                // flagged in _bolArrProductColSkip.
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, selectedProdDetails.DGVStartColIndex, iCurrentRowIndex, _bolArrProductColSkip);

                // The info panel refreshes only when it is enabled and the controller's Tag is not
                // "M". A location balance lookup starts only if the worker is idle, so a busy
                // worker means no lookup is run for this row.
                if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
                {
                    DisplayInfo(iCurrentRowIndex);

                    if (!bgwProductBalByLocation.IsBusy)
                    {
                        MyItem lItem = dgvProducts[PDC.Location, iCurrentRowIndex].Value as MyItem;
                        if (lItem != null)
                        {
                            ProductBalByLocation pbPrm = new ProductBalByLocation(lngProductID, lItem.MyLong, iCurrentRowIndex, false);
                            bgwProductBalByLocation.RunWorkerAsync(pbPrm);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the default-value method, this one shows the error to the user as well as
                // logging it.
                Msg.ShowError(ex.Message);

                StringBuilder sbErrorText = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrorText.AppendLine();
                    sbErrorText.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrorText.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Opens the batch dialog for a row, unless the dialog is already visible. The dialog is
        /// filled from the row's MRP, rates and units. On OK, the totals it returns are written
        /// into the grid at the cell the returned transaction names.
        /// </summary>
        private void ShowBatchDialog(ProductBatchTransaction pbt, int iCurrentRowIndex)
        {
            if (_frmProdBatchDlg.Visible)
            {
                return;
            }

            _frmProdBatchDlg.Text = string.Format(
                "Returning Purchase of   [{0}]   from {1}",
                dgvProducts[PDC.Product, iCurrentRowIndex].FormattedValue,
                dgvProducts[PDC.Location, iCurrentRowIndex].FormattedValue);

            // The dialog shows its adjustment column only when the grid's quantity-adjustment
            // column is visible.
            _frmProdBatchDlg.ShowHideQuantityAdjustment(colQtyAdj.Visible);

            // MRP is parsed from the cell's formatted text. The purchase and sale rates stay zero
            // when the Rate cell has no ProductRates tag.
            double dblMRP = Convert.ToDouble(dgvProducts[PDC.MRP, iCurrentRowIndex].FormattedValue);
            double dblPurchaseRate = 0;
            double dblSaleRate = 0;
            if (dgvProducts[PDC.Rate, iCurrentRowIndex].Tag != null)
            {
                ProductRates pr = (ProductRates)dgvProducts[PDC.Rate, iCurrentRowIndex].Tag;
                dblPurchaseRate = pr.PurchaseRate;
                dblSaleRate = pr.SaleRate;
            }

            DataGridViewComboBoxCell dgvCBCMUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.MainUnit, iCurrentRowIndex];
            string strPUnit = "", strSUnit = "";
            double dblSUnitConvF;

            // With a single unit, the primary and secondary names are the same and the factor is
            // 1. With two units, the second item's name and ConvF are used.
            if (dgvCBCMUnit.Items.Count <= 1)
            {
                strPUnit = dgvCBCMUnit.Items[0].ToString();
                strSUnit = strPUnit;
                dblSUnitConvF = 1;
            }
            else
            {
                strPUnit = dgvCBCMUnit.Items[0].ToString();

                MyItem matSUnit = (MyItem)dgvCBCMUnit.Items[1];
                strSUnit = matSUnit.MyString;
                dblSUnitConvF = matSUnit.GetDicDoubleValue("ConvF");
            }

            // The currently chosen main unit is passed with its own ConvF, so the dialog knows
            // which of the two units the row uses.
            MyItem mItemSelectedSUnit = dgvProducts[PDC.MainUnit, iCurrentRowIndex].Value as MyItem;

            _frmProdBatchDlg.SetBatchData(
                pbt, _fmCurrentFormMode, chkConfirmation.Checked,
                dblMRP,
                dblPurchaseRate, dblSaleRate,
                strPUnit, strSUnit, dblSUnitConvF,
                mItemSelectedSUnit.MyString, mItemSelectedSUnit.GetDicDoubleValue("ConvF"), true);

            if (_frmProdBatchDlg.ShowDialog(this) == DialogResult.OK)
            {
                ProductBatchTransaction pbTrans = _frmProdBatchDlg.BatchTransactionData;

                // The results go to the column and row carried by the returned transaction, not to
                // the column of the caller's cell.
                int iRequestColIndex = pbTrans.CellColIndex;
                int iRequestRowIndex = pbTrans.CellRowIndex;

                dgvProducts[PDC.MRP, iRequestRowIndex].Value = pbTrans.AverageMRP;
                dgvProducts[iRequestColIndex, iRequestRowIndex].Value = pbTrans.QuantityTotal;
                dgvProducts[PDC.AdjustmentValue, iRequestRowIndex].Value = pbTrans.AdjQuantityTotal;

                // With batch-level rates, the average rate is written while the flag is raised,
                // and the value total is written after the flag is lowered. Otherwise, the grid's
                // end-edit handler is called for the Rate column as if the user had just edited
                // the rate.
                if (_bolBatchLevelRate)
                {
                    _bolDisableRefreshDGVProduct = true;
                    dgvProducts[PDC.Rate, iRequestRowIndex].Value = pbTrans.AverageRate;
                    _bolDisableRefreshDGVProduct = false;
                    dgvProducts[PDC.ProductValue, iRequestRowIndex].Value = pbTrans.ProductValueTotal;
                }
                else
                {
                    dgvProducts_CellEndEdit(dgvProducts, new DataGridViewCellEventArgs(PDC.Rate, iRequestRowIndex));
                }

                if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
                {
                    // The info panel is refreshed for the row the caller passed in, even though
                    // the totals were written at the transaction's row index.
                    DisplayInfo(iCurrentRowIndex);
                }
            }
        }
    }
}
