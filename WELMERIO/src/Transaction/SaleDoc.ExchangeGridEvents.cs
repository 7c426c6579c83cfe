/*
 * Handles editing in the exchange product grid of the sale document and the Enter, Tab and Delete
 * keys in the term details grid. Keys, cell entry, edit start and end, and value changes each
 * route to the matching column's logic: barcode lookup, the product picker combo, the batch,
 * discount and tax dialogs, and rate, value and unit recalculation. Each recalculation updates the
 * row and then refreshes the document totals, which are summed over both dgvProducts and
 * dgvProductsEx. Some steps chain through grid events: a value written in CellEndEdit raises
 * CellValueChanged, which recomputes discounts and tax. The unit factor saved in CellBeginEdit is
 * read back and cleared in CellEndEdit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;


using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {

        /// <summary>
        /// Handles Tab and Return to move on or finish barcode lookup, and Delete on the SL column
        /// to remove the row. Read-only mode and a missing current cell are ignored.
        /// </summary>
        private void dgvProductsEx_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Nothing is done in ReadRecord mode, and nothing is done without a current cell,
                // because both branches read CurrentCell.
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProductsEx.CurrentCell == null) { return; }

                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
                {
                    // SuppressKeyPress keeps the grid from also running its own Enter or Tab move,
                    // so only the navigation below decides the next cell.
                    e.SuppressKeyPress = true;

                    int col = dgvProductsEx.CurrentCell.ColumnIndex;
                    int row = dgvProductsEx.CurrentCell.RowIndex;

                    // The barcode is looked up only while its cell is still being edited, so
                    // EditedFormattedValue holds the text typed so far.
                    if (col == PDC.BarcodeSearch && dgvProductsEx.CurrentCell.IsInEditMode)
                    {
                        string barcode = MyCore.Trim(dgvProductsEx.CurrentCell.EditedFormattedValue);
                        long prodID;
                        using (DBH dbh = new DBH(true)) { prodID = DocumentMethods.GetProductIDFromBarcode(dbh, barcode, YesNoOther.Other, YesNoOther.Other); }

                        // Moving the current cell to SL takes the barcode cell out of edit mode
                        // before any result is handled.
                        dgvProductsEx.CurrentCell = dgvProductsEx.Rows[row].Cells[PDC.SL];

                        // A zero ID ends barcode entry here and hands focus to
                        // FocusNextTabPageOrSavePrintButton with argument 2, without loading a
                        // row.
                        if (prodID == 0)
                        {
                            FocusNextTabPageOrSavePrintButton(2);
                        }
                        else if (prodID < 0)
                        {
                            // A negative ID is handled as "not found": the barcode cell is painted
                            // red and tmrReselectExchangeRowBarcode is started.
                            dgvProductsEx[PDC.BarcodeSearch, row].Style.BackColor = Color.Red;
                            tmrReselectExchangeRowBarcode.Enabled = true;

                            // Only users with the ProductMaster privilege are offered to create
                            // the product. Other users get a warning, and only when
                            // chkConfirmation is checked.
                            if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster))
                            {
                                if (Msg.AskQuestion("No Product found with the Barcode\r\n\r\n" + barcode + "\r\n\r\nWould you like to add a new product with the Barcode?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    ProductMasterForm frmProdMaster = new ProductMasterForm(true, dtpDocDate.Value);
                                    frmProdMaster.Barcode = barcode;
                                    // The new product is loaded into this row only when the dialog
                                    // returns OK with a positive LastSavedID. Cancel leaves the
                                    // row unchanged.
                                    if (frmProdMaster.ShowDialog(this) == DialogResult.OK && frmProdMaster.LastSavedID > 0)
                                    {
                                        prodID = frmProdMaster.LastSavedID;
                                        LoadProductRowDataByWorker(prodID, row, PDC.Product, dgvProductsEx.Name);
                                    }
                                }
                            }
                            else if (chkConfirmation.Checked)
                            {
                                Msg.ShowWarning("No Product found with the Barcode\r\n\r\n" + barcode);
                            }
                        }
                        else
                        {
                            LoadProductRowDataByWorker(prodID, row, PDC.Product, dgvProductsEx.Name);
                        }
                    }
                    else if (_bolBarCodeEnabled)
                    {
                        bool goneToBarcode = false;
                        for (int i = col + 1; i < dgvProductsEx.Columns.Count; i++)
                        {
                            if (!_bolArrProductExchangeColSkip[i] && dgvProductsEx.Columns[i].Visible)
                            {
                                dgvProductsEx.CurrentCell = dgvProductsEx[i, row];
                                goneToBarcode = true;
                                break;
                            }
                        }
                        if (!goneToBarcode) { txtBarcode.Focus(); }
                    }
                    else
                    {

                        // Without barcode mode, the shared helper picks the next valid cell using
                        // the exchange grid's skip array.
                        DocumentMethods.MoveFocusNextValidCell(dgvProductsEx, col, row, _bolArrProductExchangeColSkip);
                    }
                }
                else if (e.KeyCode == Keys.Delete && dgvProductsEx.CurrentCell.ColumnIndex == PDC.SL)
                {
                    DeleteCurrentProductOrExchangeRow(dgvProductsEx);
                }

            }
            catch (Exception ex)
            {
                // The message is logged together with the inner exception's message, and the
                // exception is not rethrown, so a failure here does not stop the form.
                StringBuilder str = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    str.AppendLine();
                    str.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(str.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }


        /// <summary>
        /// Positions the product picker over the Product cell, opens the batch, discount and tax
        /// dialogs when their columns are entered, and hides the picker when any other column is
        /// entered.
        /// </summary>
        private void dgvProductsEx_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int row = e.RowIndex;
                int col = e.ColumnIndex;

                //---------------------------------------- Combo-----------------------------------------

                if (vcmbProducts.Visible && col != PDC.Product)
                {
                    vcmbProducts.HideSelectionPopup();
                    vcmbProducts.Visible = false;
                }

                //-----------------------------------------Product List Balance-----------------------------

                if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProductsEx.Focused || dgvProductsEx.CurrentRow.ReadOnly)
                { return; }

            
                DataGridViewCell cell = dgvProductsEx[col, row];
                if (col == PDC.Product)
                {
                    // The combo is sized and placed over the cell's display rectangle so it looks
                    // like an editor inside the Product cell.
                    vcmbProducts.Height = dgvProductsEx.CurrentRow.Height;
                    vcmbProducts.Width = dgvProductsEx.Columns[col].Width;
                    vcmbProducts.Location = dgvProductsEx.GetCellDisplayRectangle(col, row, false).Location;
                    vcmbProducts.Visible = true;

                    // The combo text comes from the cell's MyItem. An empty cell or a non-MyItem
                    // value clears the text, so an earlier row's product is not shown.
                    MyItem itm = cell.Value as MyItem;
                    if (itm != null)
                    {
                        vcmbProducts.TextBoxText = itm.MyString;
                    }
                    else
                    {
                        vcmbProducts.TextBoxText = "";
                    }

                    itm = dgvProductsEx[PDC.Location, e.RowIndex].Value as MyItem;
                    // The product list query is rebuilt only when balances are shown and the row's
                    // location differs from the provider's LocationID. Entering more rows of the
                    // same location reuses the existing query.
                    if (CachedCompanySetting.Default.SaleDocShowProductBalance && itm != null && itm.MyLong != _prodListSQLProvider.LocationID)
                    {

                        _prodListSQLProvider = new ProductListSQLProvider(DocumentType.Sale, itm.MyLong);
                        // These provider column indexes are passed to InitVirtualDataQuery as the
                        // columns to hide in the popup list.
                        int[] toHidearrColIndex = new int[] { _prodListSQLProvider.AliasIndex, _prodListSQLProvider.CodeIndex, _prodListSQLProvider.BarcodeIndex, _prodListSQLProvider.GroupIndex, _prodListSQLProvider.CategoryIndex, _prodListSQLProvider.BusinessBalanceIndex, _prodListSQLProvider.LocationBalanceIndex, _prodListSQLProvider.IDIndex };
                        vcmbProducts.InitVirtualDataQuery(DBH.GetSettingConnectionString(), _prodListSQLProvider.SQL, string.Empty, "ID", Program.CacheSize, toHidearrColIndex);
                    }

                    vcmbProducts.ShowSelectionPopup();
                }
                //----------------------------------------Exchange Product Batch--------------------------------

                else if (col == PDC.QuantityValue)
                {
                    // The batch dialog is only queued when batches are enabled and the quantity
                    // cell carries a Tag.
                    if (_bolDocumentBatchEnabled && cell.Tag != null)
                    {
                        // Showing the dialog is put off to Application.Idle, so it opens after
                        // this CellEnter event has finished rather than during the cell change.
                        Application.Idle += new EventHandler(Application_Idle_ShowExchangeProductBatchDialog);
                    }
                }
                //--------------------------------Discount Dialog---------------------------------
                else if (col == PDC.Discount)
                {
                    // The row's product value is the base the discount dialog works from. The
                    // existing discount collection is taken from the Discount cell's Tag and may
                    // be null.
                    double LTotal = Convert.ToDouble(dgvProductsEx[PDC.ProductValue, row].FormattedValue);
                    LIDataCollection LIData_Exist = dgvProductsEx[PDC.Discount, row].Tag as LIDataCollection;
                    Point P = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmDiscDialog, dgvProductsEx[PDC.Discount, row]);
                    _frmDiscDialog.SetDialogData(LTotal, chkConfirmation.Checked, LIData_Exist, P, _bolDiscountChangePrivilegeAvailable);
                    if (_frmDiscDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Discount cells are updated before tax, because the taxable amount is
                        // product value minus discount (see the Tax branch). Totals then cover
                        // both product grids.
                        DocumentMethods.UpdateTranProductGridDiscounts(dgvProductsEx, row, PDC, LIData_Exist);
                        DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
         

                        DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, e.RowIndex, _bolInclusiveTaxDocument,  PDC);
                        DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                        DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);

                    }
                }
                else if (col == PDC.Tax)
                {
                    // The tax dialog gets the gross value, the taxable amount and two nets.
                    // Example: a value of 100 and a discount of 5 give a taxable amount of 95.00.
                    double LTotal = Convert.ToDouble(dgvProductsEx[PDC.ProductValue, row].FormattedValue);
                    double discount = Convert.ToDouble(dgvProductsEx[PDC.Discount, row].FormattedValue);
                    double taxable = Math.Round(LTotal - discount, 2);
                    // In this branch mRP is read from the QuantityValue column, and Net is the MRP
                    // cell multiplied by it, rounded to 2 places.
                    double mRP = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, row].FormattedValue);
                    double Net = Math.Round(Convert.ToDouble(dgvProductsEx[PDC.MRP, row].FormattedValue) * mRP, 2);
                    double AdjustedNet = 0.0;
                    // The displayed unit texts are compared by value. The adjusted branch runs
                    // only when both cells show the same unit.
                    if(object.Equals(dgvProductsEx[PDC.MainUnit, row].FormattedValue, dgvProductsEx[PDC.AdjustmentUnit, row].FormattedValue))
                    {
                        // The adjustment value is added to mRP before the MRP product is taken
                        // again. For example, an MRP of 10, a quantity of 3 and an adjustment of 1
                        // give a Net of 30 and an AdjustedNet of 40.
                        mRP = mRP + Convert.ToDouble(dgvProductsEx[PDC.AdjustmentValue, row].FormattedValue);
                        AdjustedNet = Math.Round(Convert.ToDouble(dgvProductsEx[PDC.MRP, row].FormattedValue) * mRP, 2);
                    }
                    else
                    {
                        // When the units differ, AdjustedNet equals Net, so the dialog sees no
                        // adjustment.
                        AdjustedNet = Net;
                    }
                    LIDataCollection LIData_Exist = dgvProductsEx[PDC.Tax, row].Tag as LIDataCollection;
                    Point P = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmTaxDialog, dgvProductsEx[PDC.Tax, row]);
                    _frmTaxDialog.SetDialogData(LTotal, taxable, Net, AdjustedNet, chkConfirmation.Checked, _bolInclusiveTaxDocument, LIData_Exist, P,  _bolTaxChangePrivilegeAvailable);
                    if (_frmTaxDialog.ShowDialog() == DialogResult.OK)
                    {
                        // After the dialog returns OK, only the row's tax, taxable and net values
                        // and the document totals are refreshed. Discounts are not recomputed
                        // here.
                        DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, e.RowIndex, _bolInclusiveTaxDocument, PDC);

                        DocumentMethods.SetNetProductValueTotal(dgvProducts ,dgvProductsEx, lblProdValueTotal, PDC);
                        DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);

                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder str = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    str.AppendLine();
                    str.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(str.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Runs once on the first idle after the quantity cell is entered. It shows the batch
        /// dialog for the current row and then moves focus on.
        /// </summary>
        private void Application_Idle_ShowExchangeProductBatchDialog(object sender, EventArgs e)
        {
            // The handler removes itself first, so the dialog is not opened again on later idle
            // events.
            Application.Idle -= new EventHandler(Application_Idle_ShowExchangeProductBatchDialog);

            int row = dgvProductsEx.CurrentRow.Index;
            ProductBatchTransaction PBT = dgvProductsEx[PDC.QuantityValue, row].Tag as ProductBatchTransaction;
            // When the quantity cell's Tag is not a ProductBatchTransaction, no dialog opens and
            // focus stays where it is.
            if (PBT == null) { return; }
            ShowBatchDialog(PBT, dgvProductsEx, row);
            // If the helper returns false when searching from the current column, it is called
            // again from column 0 of the same row.
            if (!DocumentMethods.MoveFocusNextValidCell(dgvProductsEx, dgvProductsEx.CurrentCell.ColumnIndex, row, _bolArrProductColSkip))
            {
                DocumentMethods.MoveFocusNextValidCell(dgvProductsEx, 0, row, _bolArrProductColSkip);
            }
        }

        /// <summary>
        /// Saves the conversion factor of the unit shown before the edit in the MainUnit cell's
        /// Tag. CellEndEdit compares it with the new unit's factor to rescale the rate.
        /// </summary>
        private void dgvProductsEx_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == PDC.MainUnit)
            {
                MyItem item = dgvProductsEx[PDC.MainUnit, e.RowIndex].Value as MyItem;
                if (item != null)
                {
                    dgvProductsEx[PDC.MainUnit, e.RowIndex].Tag = item.GetDicDoubleValue("ConvF");
                }
            }
        }

        /// <summary>
        /// Recalculates the dependent cells of a row after one of its cells is committed. Writes to
        /// Rate and ProductValue also raise CellValueChanged, which refreshes the discounts, tax
        /// and totals.
        /// </summary>
        private void dgvProductsEx_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double quantity = 0, rate = 0, productValue = 0;
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            // When editing the last real row, the entered Location is copied into the new row so
            // the next entry starts with the same value. The Agent and Ledger branches below do
            // the same.
            if (col == PDC.Location)
            {
                int newRow = dgvProductsEx.NewRowIndex;
                if (row == newRow - 1)
                {
                    dgvProductsEx.Rows[newRow].Cells[col].Value = dgvProductsEx.Rows[row].Cells[col].Value;
                }
            }
            else if (col == PDC.Agent)
            {
                int newRow = dgvProductsEx.NewRowIndex;
                if (row == newRow - 1)
                {
                    dgvProductsEx.Rows[newRow].Cells[col].Value = dgvProductsEx.Rows[row].Cells[col].Value;
                }
            }
            else if (col == PDC.Ledger)
            {
                int newRow = dgvProductsEx.NewRowIndex;
                if (row == newRow - 1)
                {
                    dgvProductsEx.Rows[newRow].Cells[col].Value = dgvProductsEx.Rows[row].Cells[col].Value;
                }
            }
            else if (col == PDC.ProductValue)
            {
                quantity = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, row].FormattedValue);
                productValue = Convert.ToDouble(dgvProductsEx[col, row].FormattedValue);
                // The rate is derived from value and quantity. For example, a value of 50 for a
                // quantity of 4 gives a rate of 12.50. A zero quantity leaves the rate at 0 rather
                // than dividing by zero.
                if (quantity != 0)
                {
                    rate = Math.Round(productValue / quantity, 2);
                }
                dgvProductsEx[PDC.Rate, row].Value = rate;
            }
            else if (col == PDC.QuantityValue)
            {
                rate = Convert.ToDouble(dgvProductsEx[PDC.Rate, row].FormattedValue);
                quantity = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, row].FormattedValue);
                // The product value is quantity multiplied by rate. For example, 3 × 12.50 gives
                // 37.50.
                dgvProductsEx[PDC.ProductValue, row].Value = Math.Round(quantity * rate, 2);
            }
            else if (col == PDC.MainUnit)
            {
                // The factor saved by CellBeginEdit is read and the Tag is cleared at once, so a
                // later edit cannot reuse a stale factor.
                double oldConvF = MyCore.GetDouble(dgvProductsEx[PDC.MainUnit, row].Tag);
                dgvProductsEx[PDC.MainUnit, row].Tag = null;

                MyItem item = dgvProductsEx[PDC.MainUnit, row].Value as MyItem;
                // The rate is only rescaled when a positive old factor was saved and the new value
                // is a MyItem.
                if (oldConvF > 0 && item != null)
                {
                    double newConvF = item.GetDicDoubleValue("ConvF");
                    if (oldConvF == 1 && newConvF > 1)//From NOS to BOX
                    {
                        // Example: a rate of 10 per piece and a new factor of 12 give a rate of
                        // 120. A quantity of 3 then gives a product value of 360.00.
                        rate = Convert.ToDouble(dgvProductsEx[PDC.Rate, row].Value) * newConvF;
                        dgvProductsEx[PDC.Rate, row].Value = rate;
                        quantity = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, row].FormattedValue);
                        dgvProductsEx[PDC.ProductValue, row].Value = Math.Round(quantity * rate, 2);
                    }
                    else if (oldConvF > 1 && newConvF == 1)//From BOX to NOS
                    {
                        // Example: a rate of 120 with an old factor of 12 gives a rate of 10.
                        // Changes between two factors that are both above 1 leave the rate as it
                        // is.
                        rate = Convert.ToDouble(dgvProductsEx[PDC.Rate, row].Value) / oldConvF;
                        dgvProductsEx[PDC.Rate, row].Value = rate;
                        quantity = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, row].FormattedValue);
                        dgvProductsEx[PDC.ProductValue, row].Value = Math.Round(quantity * rate, 2);
                    }
                }
            }
            else if (col == PDC.Rate)
            {
                rate = Convert.ToDouble(dgvProductsEx[PDC.Rate, row].FormattedValue);
                quantity = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, row].FormattedValue);
                dgvProductsEx[PDC.ProductValue, row].Value = Math.Round(quantity * rate, 2);
            }
            else if (col == PDC.CashDiscPercent)
            {
                productValue = Convert.ToDouble(dgvProductsEx[PDC.ProductValue, row].FormattedValue);
                quantity = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, row].FormattedValue);
                double perc = Convert.ToDouble(dgvProductsEx[PDC.CashDiscPercent, row].FormattedValue);
                // The percentage is applied to the product value. For example, 4% of 250 gives a
                // cash discount amount of 10.00.
                double amt = Math.Round(productValue * perc / 100, 2);
                dgvProductsEx[PDC.CashDiscAmount, row].Value = amt;

                LIDataCollection LIData_Exist = dgvProductsEx[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                // The cash discount is written into the row's discount collection, and the
                // Discount cell shows the collection's TotalAmount. The totals are then refreshed
                // in the same order as after the discount dialog.
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(LIData_Exist, perc, amt, productValue, quantity);
                dgvProductsEx[PDC.Discount, e.RowIndex].Value = LIData_Exist.TotalAmount;

                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);

                DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
            else if (col == PDC.CashDiscAmount)
            {
                productValue = Convert.ToDouble(dgvProductsEx[PDC.ProductValue, row].FormattedValue);
                quantity = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, row].FormattedValue);
                double amt = Convert.ToDouble(dgvProductsEx[PDC.CashDiscAmount, row].FormattedValue);
                // A typed amount clears the percentage, and 0 is passed as the percent, so the
                // amount stands alone and is not recomputed from a rate.
                dgvProductsEx[PDC.CashDiscPercent, row].Value = 0.0;

                LIDataCollection LIData_Exist = dgvProductsEx[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(LIData_Exist, 0, amt, productValue, quantity);
                dgvProductsEx[PDC.Discount, e.RowIndex].Value = LIData_Exist.TotalAmount;

                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);

                DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, e.RowIndex, _bolInclusiveTaxDocument,  PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts , dgvProductsEx, lblTaxTotalAmount, PDC);
            }
        }

        /// <summary>
        /// Refreshes GST rules, row tax and document totals when a price-related cell changes.
        /// </summary>
        private void dgvProductsEx_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing runs in read mode, while _bolDisableRefreshDGVProduct is set, for header
            // cells (row -1) or for the new row, which has no real data yet.
            if (_fmCurrentFormMode == FormMode.ReadRecord || _bolDisableRefreshDGVProduct || e.RowIndex < 0 || e.RowIndex == dgvProductsEx.NewRowIndex) { return; }
            if (e.ColumnIndex == PDC.Rate)
            {
                // Without GST, a rate change does not update tax or totals here.
                if (!CachedCompanySetting.Default.IsGSTEnabled){ return; }

                ReinitGSTRule(dgvProductsEx, e.RowIndex);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.Discount)
            {
                // The GST rule is only re-evaluated on a discount change when GST is on and the
                // rule rate is based on the amount after discount.
                if (CachedCompanySetting.Default.IsGSTEnabled && CachedCompanySetting.Default.GSTRuleRateAfterDiscount)
                {
                    ReinitGSTRule(dgvProductsEx, e.RowIndex);
                }

                DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts ,dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
            else if (e.ColumnIndex == PDC.ProductValue)
            {
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    ReinitGSTRule(dgvProductsEx, e.RowIndex);
                }

                // The existing discount collection is first updated with the new value and
                // quantity. Its amounts are then written back to the grid before tax is
                // recalculated.
                LIDataCollection LIData_Exist = dgvProductsEx[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                double LTotal = Convert.ToDouble(dgvProductsEx[PDC.ProductValue, e.RowIndex].FormattedValue);
                double Quantity = Convert.ToDouble(dgvProductsEx[PDC.QuantityValue, e.RowIndex].FormattedValue);
                DocDBOperation.UpdateLIDiscountData(LIData_Exist, LTotal, Quantity);
                DocumentMethods.UpdateTranProductGridDiscounts(dgvProductsEx, e.RowIndex, PDC, LIData_Exist);
                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);

                DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount , PDC);
            }
            else if (e.ColumnIndex == PDC.MRP || e.ColumnIndex == PDC.AdjustmentValue)
            {
                // MRP and adjustment changes only affect the row's tax, taxable and net values and
                // the totals, not the discounts.
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProductsEx, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts , dgvProductsEx, lblTaxTotalAmount, PDC);
            }
        }

        /// <summary>
        /// An attached DataError handler replaces the grid's default error dialog. Since this
        /// handler is empty, no message is shown.
        /// </summary>
        private void dgvProductsEx_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvProductsEx_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // New rows get default cell values only while the form is editable.
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                SetDGVProductOrExchangeDefaultCellValue(e.RowIndex, dgvProductsEx);
            }
        }

        private void dgvProductsEx_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }

        /// <summary>
        /// Handles Delete on the SL column, and Enter or Tab on an empty new row's Amount cell, in
        /// the term details grid.
        /// </summary>
        private void dgvTermDetails_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvTermDetails.CurrentCell == null) { return; }
                int col = dgvTermDetails.CurrentCell.ColumnIndex;

                // Delete removes the selected entry only when the SL column is current.
                if (e.KeyCode == Keys.Delete && col == TDC.SL)
                {
                    DeleteSelectedTermDetailsEntry();
                }
                else if (col == TDC.Amount && dgvTermDetails.CurrentCell.RowIndex == dgvTermDetails.NewRowIndex)
                {
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                    {
                        //--------------------if neither the value nor the percentage is filled in a newly entered row then focus next--------------------
                        if (MyCore.GetDouble(dgvTermDetails.CurrentCell.EditedFormattedValue) == 0 && MyCore.GetDouble(dgvTermDetails[TDC.Percent, dgvTermDetails.CurrentCell.RowIndex].FormattedValue) == 0)
                        {
                            e.SuppressKeyPress = true;
                            // Focus goes to the tab page after the term details page, or to the
                            // save and print button.
                            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpTermDetails) + 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder str = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    str.AppendLine();
                    str.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(str.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
    }
}
