/*
 * Drives the product grid of the stock transfer form: barcode entry adds a new row or bumps an
 * existing row's quantity, and the product column shows a popup combo backed by the paged
 * _productCache. Quantity, rate and value cells are kept in step when an edit ends, and a unit
 * change rescales the rate by the units' conversion factors. Most handlers return early when
 * _fmCurrentFormMode is ReadRecord. CellBeginEdit parks the old unit factor in the Unit cell's
 * Tag, and CellEndEdit reads and clears it. Bulk import, product detail loading and cache reloads
 * run in bgwLoadControlData, keyed by TranDocControl values.
 */
using System;
using System.Data;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockTransferDoc : FormExtended
    {
        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            // Passes true so the save is followed by printing.
            SaveDocument(true);
        }

        private void cmdImportRecord_Click(object sender, EventArgs e)
        {
            // Import is refused while the loader worker is running or while an existing record is
            // only being viewed.
            if (bgwLoadControlData.IsBusy || _fmCurrentFormMode == FormMode.ReadRecord) return;

            ProductImportBarcodeQtyExcelDialog dlg = new ProductImportBarcodeQtyExcelDialog(_theme);

            // A cancelled dialog, a null table or a table with no rows ends here without starting
            // the worker.
            if (dlg.ShowDialog(this) != DialogResult.OK || dlg.ImportedData == null || dlg.ImportedData.Rows.Count == 0) return;

            // The imported table is wrapped and sent to the worker under the ImportStock key;
            // DoWork fills the wrapper's ProductSelectionDetailList one entry per usable row.
            SelectedBulkProductDetails selectedBulkProductDetails = new SelectedBulkProductDetails(dlg.ImportedData);
            Dictionary<TranDocControl, object> workerList = new Dictionary<TranDocControl, object>();
            workerList.Add(TranDocControl.ImportStock, selectedBulkProductDetails);

            RunBackgroundWorker("", false, false, bgwLoadControlData, workerList);
        }

        private void cmbSourceLocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the source location moves the user along the header chain to the
                // destination combo and opens its list.
                cmbDestinationLocation.Select();
                // SuppressKeyPress stops the Enter from also being processed by the control that
                // now has focus.
                cmbDestinationLocation.DroppedDown = true; e.SuppressKeyPress = true;
            }
        }

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;

            // Scanned or typed text is trimmed, so a barcode made only of spaces takes the empty
            // branch below.
            string enteredBarcode = txtBarcode.Text.Trim();

            // An empty Enter means the user wants to leave the barcode box, so focus jumps to the
            // barcode search cell of the first grid row on the product details tab.
            if (enteredBarcode.Length == 0)
            {
                txtBarcode.Text = "";
                tabControl.SelectTab(tbpProductDetails);
                dgvProducts.Focus();
                dgvProducts.Rows[0].Cells[PDC.BarcodeSearch].Selected = true;
                e.SuppressKeyPress = true;
                return;
            }

            try
            {
                // Rows are scanned only up to NewRowIndex so the uncommitted new-row placeholder
                // is never matched.
                for (int row = 0; row < dgvProducts.NewRowIndex; row++)
                {
                    if (dgvProducts[PDC.BarcodeSearch, row].FormattedValue.ToString() == enteredBarcode)
                    {
                        // A repeat scan adds one to the quantity of the matching row instead of
                        // adding a duplicate row. For example, with rate 12.5 the quantity goes
                        // from 3 to 4 and the value becomes 50.00.
                        double qty = MyCore.GetDouble(dgvProducts[PDC.QuantityValue, row].FormattedValue) + 1;
                        dgvProducts[PDC.QuantityValue, row].Value = qty;

                        double rate = MyCore.GetDouble(dgvProducts[PDC.Rate, row].FormattedValue);
                        double val = Math.Round(rate * qty, 2);
                        dgvProducts[PDC.ProductValue, row].Value = val;
                        txtBarcode.Text = "";
                        // Setting the cell value programmatically does not raise CellEndEdit, so
                        // the balance check is called here directly.
                        CheckRowBalanceNegative(row);
                        return;
                    }
                }

                // The sign of the returned ID picks the branch: zero ends entry and moves to the
                // save buttons, a negative value gives the warning, and a positive value adds a
                // row.
                long productID = DocumentMethods.GetProductIDFromBarcode(_dbh, enteredBarcode, YesNoOther.Yes, YesNoOther.Other);

                if (productID == 0)
                {
                    txtBarcode.Text = "";
                    // The current cell is parked on the new row's SL column before focus goes to
                    // whichever save button the preference index selects.
                    dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];
                    DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.InterStockVoucherDefaultSaveActionIndex);
                    // The product popup is hidden so it does not stay floating over the grid once
                    // focus has left it.
                    rcmbProducts.Visible = false;
                    return;
                }
                if (productID < 0) { Msg.ShowWarning("No stockable product found with the product level barcode\r\n\r\n" + enteredBarcode); return; }

                // Rows.Add raises RowsAdded, so the new row gets its default cell values before
                // the product details are written into it.
                int rowNumber = dgvProducts.Rows.Add();

                SelectedProductDetails selectedProductDetails = new SelectedProductDetails(productID, rowNumber, PDC.Product);
                // Details are fetched on the UI thread here, whereas the grid's own barcode cell
                // loads them through the worker.
                selectedProductDetails.ProductDetailsCache = _dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(productID), true);
                LoadSelectedProductDetails(selectedProductDetails);

                txtBarcode.Text = "";
                txtBarcode.Focus();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                // The inner exception's message is added on a new line so the log keeps both
                // levels of the failure.
                if (ex.InnerException != null) { sb.AppendLine(); sb.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void txtRefNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the reference number moves on to the source location and opens its list.
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                cmbSourceLocation.Select();
                cmbSourceLocation.DroppedDown = true;
            }
        }

        private void dtpDocDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                // When the reference number box cannot take focus, the chain skips straight to the
                // source location.
                if (txtRefNo.CanSelect) txtRefNo.Select();
                else
                {
                    cmbSourceLocation.Select();
                    cmbSourceLocation.DroppedDown = true;
                }
            }
        }

        private void dgvProducts_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The info panel follows the current row only when it is shown and its controller's
            // Tag is not "M".
            if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
            {
                DisplayInfo(e.RowIndex);
            }
        }

        private void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int rowIndex = e.RowIndex;

                int columnIndex = e.ColumnIndex;

                // Leaving the product column hides both the popup and its selection form; this
                // runs before the read-only check, so the popup also closes when the form is
                // read-only.
                if (rcmbProducts.Visible && columnIndex != PDC.Product)
                {
                    rcmbProducts.SelectionFormObject.Visible = false;
                    rcmbProducts.Visible = false;
                }

                // Cell changes made while the grid lacks focus, such as programmatic moves, do not
                // open popups or dialogs.
                if (_fmCurrentFormMode == FormMode.ReadRecord || (dgvProducts.Focused == false)) return;

                DataGridViewCell current = dgvProducts[columnIndex, rowIndex];
                System.Windows.Forms.DataGridView virtualGrid = rcmbProducts.DataGridsObject;

                if (columnIndex == PDC.Product)
                {
                    // When balances are displayed, the cache is filtered by location. A source
                    // location different from the cache's current one triggers a refilter and
                    // reload, so the listed balances match the chosen source.
                    if (_bolShowProductBalance)
                    {
                        MyItem loc = cmbSourceLocation.SelectedItem as MyItem;
                        if ((loc != null) && (loc.MyLong != _productCache.ZeroBasedLocationID))
                        {
                            _productCache.UpdateFilterOnLocationChange(loc.MyLong);
                            _productCache.ReloadCache();
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                        }
                    }
                    // The overlay combo is sized and placed exactly over the current product cell
                    // so it looks like an in-cell editor.
                    rcmbProducts.Height = dgvProducts.CurrentRow.Height;
                    rcmbProducts.Width = dgvProducts.Columns[columnIndex].Width;
                    rcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(columnIndex, rowIndex, false).Location;
                    rcmbProducts.Visible = true;

                    // If the cell already holds a product, its row in the virtual grid is
                    // preselected. Column 5 of the virtual grid carries the product ID, and the
                    // first row is the fallback when the IDs do not match.
                    MyItem selectedProduct = current.Value as MyItem;

                    if (selectedProduct != null)
                    {
                        rcmbProducts.Text1 = selectedProduct.MyString;
                        int rowNum = _productCache.GetRowSL("PID", selectedProduct.MyLong.ToString());
                        if (rowNum >= 0)
                        {
                            // A row position within the current RowCount can be checked at once;
                            // otherwise the cache is reloaded and the virtual row count is reset
                            // before the same ID comparison is made.
                            if (rowNum < virtualGrid.RowCount)
                            {
                                if (virtualGrid[5, rowNum].Value.ToString() == selectedProduct.MyLong.ToString()) virtualGrid[0, rowNum].Selected = true;
                                else virtualGrid[0, 0].Selected = true;
                            }
                            else      //not found in current page - load result page where the record exists and check again
                            {
                                _productCache.ReloadCache();
                                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                                if (virtualGrid[5, rowNum].Value.ToString() == selectedProduct.MyLong.ToString()) virtualGrid[0, rowNum].Selected = true;
                                else virtualGrid[0, 0].Selected = true;
                            }
                        }
                        else virtualGrid[0, 0].Selected = true;
                    }
                    else
                    {
                        rcmbProducts.Text1 = "";
                        virtualGrid[0, 0].Selected = true;
                    }
                    rcmbProducts.ShowSelectionPopup();
                }
                else if (columnIndex == PDC.QuantityValue && _bolDocumentBatchEnabled && current.Tag != null)
                {
                    // The batch dialog is deferred to the next idle moment so it opens after the
                    // grid has finished entering the cell, not inside this event.
                    Application.Idle += Application_Idle;
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null) { sb.AppendLine(); sb.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        void Application_Idle(object sender, EventArgs e)
        {
            // Unsubscribing first makes the handler run once for each subscription made in
            // CellEnter.
            Application.Idle -= Application_Idle;

            // The row is read again at idle time, and a missing batch tag on that row ends the
            // handler without a dialog.
            int rowIndex = dgvProducts.CurrentRow.Index;
            ProductBatchTransaction pbt = dgvProducts[PDC.QuantityValue, rowIndex].Tag as ProductBatchTransaction;
            if (pbt == null) return;
            ShowBatchDialog(pbt, rowIndex);
            // After the dialog, focus moves to the next valid cell to the right; if none exists,
            // the search restarts from column 0 of the same row.
            if (!DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, rowIndex))
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, 0, rowIndex);
        }

        private void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == PDC.QuantityValue)
            {
                // The quantity cell's warning colour is reset only when one of the
                // negative-balance checks is enabled, because only those checks colour it.
                if (!_bolCheckRowBalanceNegative && !_bolCheckBalanceNegativeOnSave) return;
                int rowIndex = e.RowIndex;
                DGVUtil.ResetCellColor(dgvProducts[PDC.QuantityValue, rowIndex]);
            }

            else if (e.ColumnIndex == PDC.Unit)
            {
                MyItem um = dgvProducts[PDC.Unit, e.RowIndex].Value as MyItem;
                // The unit's conversion factor from before the edit is stored in the Tag so
                // CellEndEdit can compare it with the newly chosen unit's factor.
                if (um != null) dgvProducts[PDC.Unit, e.RowIndex].Tag = um.GetDicDoubleValue("ConvF");
            }
        }

        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;

            // The balance check runs first so the quantity just entered is judged before the value
            // is recomputed.
            if (columnIndex == PDC.QuantityValue) CheckRowBalanceNegative(rowIndex);

            double qty = 0, rat = 0, gro = 0, val = 0;
            if (columnIndex == PDC.ProductValue)
            {
                // Editing the value derives the rate as value divided by quantity, rounded to 2
                // places. For example, value 100 and quantity 3 give rate 33.33; a zero quantity
                // leaves the rate at 0.
                qty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIndex].FormattedValue);
                gro = Convert.ToDouble(dgvProducts[columnIndex, rowIndex].FormattedValue);
                if (qty != 0) rat = Math.Round(gro / qty, 2);
                dgvProducts[PDC.Rate, rowIndex].Value = rat;
            }

            else if (columnIndex == PDC.QuantityValue || columnIndex == PDC.Rate)
            {
                // Editing the quantity or the rate derives the value as quantity times rate,
                // rounded to 2 places. For example, 2.5 times 19.99 gives 49.98 after rounding
                // 49.975.
                rat = Convert.ToDouble(dgvProducts[PDC.Rate, rowIndex].FormattedValue);
                qty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIndex].FormattedValue);
                val = Math.Round(qty * rat, 2);
                dgvProducts[PDC.ProductValue, rowIndex].Value = val;
            }
            else if (e.ColumnIndex == PDC.Unit)
            {
                // The stored factor is read and the Tag is cleared at once, so a later edit cannot
                // reuse a stale factor. A missing Tag reads as 0 and skips the rescaling.
                double oldConvF = MyCore.GetDouble(dgvProducts[PDC.Unit, rowIndex].Tag);
                dgvProducts[PDC.Unit, rowIndex].Tag = null;

                MyItem um = dgvProducts[PDC.Unit, rowIndex].Value as MyItem;
                if (oldConvF > 0 && um != null)
                {
                    double newConvF = um.GetDicDoubleValue("ConvF");

                    //if conversion shifts from fraction to integer => fraction to integer => 1: 0.5 ===> 1: 2
                    if (oldConvF == 1 && newConvF > 1)
                    {
                        rat = Convert.ToDouble(dgvProducts[PDC.Rate, rowIndex].Value);
                        rat = rat * newConvF;
                        dgvProducts[PDC.Rate, rowIndex].Value = rat;
                        qty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIndex].FormattedValue);
                        dgvProducts[PDC.ProductValue, rowIndex].Value = Math.Round(qty * rat, 2);
                    }

                    //if conversion shifts from integer to fraction => 1: 2 ===> 1: 0.5
                    else if (oldConvF > 1 && newConvF == 1)
                    {
                        rat = Convert.ToDouble(dgvProducts[PDC.Rate, rowIndex].Value);
                        // The rate is stored unrounded here; only the value is rounded to 2
                        // places.
                        rat = rat / oldConvF;
                        dgvProducts[PDC.Rate, rowIndex].Value = rat;
                        qty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIndex].FormattedValue);
                        dgvProducts[PDC.ProductValue, rowIndex].Value = Math.Round(qty * rat, 2);
                    }
                }
            }
        }

        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Rows added while viewing a saved record keep their loaded values instead of getting
            // defaults.
            if (_fmCurrentFormMode == FormMode.ReadRecord) return;
            SetDGVProductDefaultCellValue(e.RowIndex);
        }

        private void dgvProducts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.CurrentCell == null) return;

                // Tab and Enter are both taken over by the grid so that moving between cells
                // follows the grid's own rules.
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)               //Tab
                {
                    e.SuppressKeyPress = true;
                    int columnIndex = dgvProducts.CurrentCell.ColumnIndex;
                    int rowIndex = dgvProducts.CurrentCell.RowIndex;

                    if (columnIndex == PDC.BarcodeSearch && dgvProducts.CurrentCell.IsInEditMode)
                    {
                        // The edited text is read before it is committed, because the cell is
                        // still in edit mode.
                        string enteredBarcode = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);
                        long productID = DocumentMethods.GetProductIDFromBarcode(_dbh, enteredBarcode, YesNoOther.Yes, YesNoOther.Other);
                        // Moving the current cell to the SL column ends the edit before the result
                        // of the lookup is acted on.
                        dgvProducts.CurrentCell = dgvProducts.Rows[rowIndex].Cells[PDC.SL];

                        // A zero ID ends product entry and sends focus to the preferred save or
                        // print button.
                        if (productID == 0) DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.InterStockVoucherDefaultSaveActionIndex);

                        else if (productID < 0)
                        {
                            // An unknown barcode turns the cell red and starts
                            // tmrReselectRowBarcode.
                            dgvProducts[PDC.BarcodeSearch, rowIndex].Style.BackColor = System.Drawing.Color.Red;
                            tmrReselectRowBarcode.Enabled = true;
                        }

                        else LoadProductRowDataByWorker(productID, rowIndex, PDC.Product);
                    }

                    else DocumentMethods.MoveFocusNextValidCell(dgvProducts, columnIndex, rowIndex);
                }

                else if (e.KeyCode == Keys.Delete)
                {
                    // Delete removes a row only when it is pressed in the SL column; the
                    // confirmation checkbox decides whether the user is asked first.
                    if (dgvProducts.CurrentCell.OwningColumn != colSL) return;
                    DeleteCurrentProductRow(chkConfirmation.Checked);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null) { sb.AppendLine(); sb.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvProducts_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Validation is handed to MyItem's helper for cells that hold MyItem combo values.
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord || e.RowIndex < 0) return;

            // The quantity total is shown to 3 decimals, and the net amount below is shown with
            // exactly 2 decimals ("0.00").
            if (e.ColumnIndex == PDC.QuantityValue && _bolShowQtyTotal)
                lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();

            // Both rate and value changes recompute the net amount from the sum of the value
            // column.
            if (e.ColumnIndex == PDC.Rate || e.ColumnIndex == PDC.ProductValue)
                lblNetBalanceAmount.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.ProductValue), 2).ToString("0.00");
        }

        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the list without a choice hides the overlay and leaves the cell's value as
            // it was.
            rcmbProducts.Visible = false;
        }

        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                // A selection made while the worker is busy is ignored, so two loads cannot
                // overlap.
                if (bgwLoadControlData.IsBusy) return;

                System.Windows.Forms.DataGridView virtualGrid = rcmbProducts.DataGridsObject;
                int rowNum = dgvProducts.CurrentCell.RowIndex;

                if (virtualGrid.SelectedRows.Count == 0) return;
                int selectedRowNum = virtualGrid.SelectedRows[0].Index;
                // The product ID comes from column 5 of the selected virtual row, the same column
                // CellEnter checks.
                long ProductID = Convert.ToInt64(virtualGrid[5, selectedRowNum].FormattedValue);

                // An ID of 0 is treated like the end marker: the current cell moves to the new row
                // and focus goes to the save or print button.
                if (ProductID == 0) { dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL]; DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.InterStockVoucherDefaultSaveActionIndex); rcmbProducts.Visible = false; return; }
                dgvProducts.CurrentCell = dgvProducts.Rows[rowNum].Cells[PDC.Product];

                MyItem current = dgvProducts.CurrentCell.Value as MyItem;
                // Choosing the product the cell already holds only closes the popup and moves on;
                // a different product is loaded through the worker.
                if (current != null && current.MyLong == ProductID)
                {
                    rcmbProducts.Visible = false;
                    DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, rowNum);
                }
                else LoadProductRowDataByWorker(ProductID, rowNum, PDC.Product);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null) { sb.AppendLine(); sb.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // The options button resets the cache to its first page and gives keyboard focus to
            // the popup's virtual grid.
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }

        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                // The search runs against the database through the cache. A non-negative index
                // means a match, and the virtual row count is then refreshed to the new result
                // size.
                int foundResultRowIndex = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                if (foundResultRowIndex >= 0) SetVirtualProductGridRow(_productCache.TotalRecordExists);
                // The end-of-file flag and the found index are handed back to the combo through
                // the event args.
                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = foundResultRowIndex;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null) { sb.AppendLine(); sb.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While this flag is set, cells get an empty string instead of making the cache
                // page in data.
                if (_bolDoNotReloadProductCacheValue) { e.Value = string.Empty; return; }
                // In virtual mode the grid asks for each cell. The cache loads the page that holds
                // the requested row and returns that row's index within the page.
                int retRowIndex = _productCache.LoadCachePage(e.RowIndex);
                DataTable dt = _productCache.CacheDataTable;
                // An empty cache page yields an empty string rather than an index lookup.
                e.Value = dt.Rows.Count > 0 ? dt.Rows[retRowIndex][e.ColumnIndex] : string.Empty;
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null) { sb.AppendLine(); sb.AppendLine(ex.InnerException.Message); }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void ctxmnuProductDGV_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Insert and delete are enabled only in edit modes and only when at least one cell is
            // selected.
            bool toEnable = !(_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.SelectedCells.Count == 0);

            tsmiProdDGVInsertRow.Enabled = toEnable;
            tsmiProdDGVDelRow.Enabled = toEnable;
        }

        private void tsmiProdDGVInsertRow_Click(object sender, EventArgs e)
        {
            // The insert runs only when the menu was opened on the product grid.
            if (ctxmnuProductDGV.SourceControl != dgvProducts) return;
            InsertRowBeforeCurrentStockEntry();
        }

        private void tsmiProdDGVDelRow_Click(object sender, EventArgs e)
        {
            // The same source check guards the delete, which also honours the confirmation
            // checkbox.
            if (ctxmnuProductDGV.SourceControl != dgvProducts) return;
            DeleteCurrentProductRow(chkConfirmation.Checked);
        }

        private void tsmiProdDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvProducts);
        }

        private void bgwLoadControlData_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread. Each key in the dictionary names one job, and
            // counter tracks the position of that job for progress.
            Dictionary<TranDocControl, object> workerData = e.Argument as Dictionary<TranDocControl, object>;
            int counter = 0;
            int count = workerData.Count;

            foreach (TranDocControl wt in workerData.Keys)
            {
                counter++;

                switch (wt)
                {
                    case TranDocControl.ProductCache:
                        _productCache.ReloadCache();
                        break;

                    case TranDocControl.ImportStock:
                        // For ImportStock, each imported row's PID is looked up. IDs below 1 and
                        // products whose detail query returns no rows are skipped.
                        SelectedBulkProductDetails selectedBulkProductDetails = workerData[wt] as SelectedBulkProductDetails;
                        DataTable br = selectedBulkProductDetails.BulkDataTable;
                        int brcount = br.Rows.Count;
                        List<SelectedProductDetails> productDetailsList = selectedBulkProductDetails.ProductSelectionDetailList;

                        for (int j = 0; j < brcount; j++)
                        {
                            long productID = MyCore.GetLong(br.Rows[j]["PID"]);
                            if (productID < 1) continue;
                            // Integer arithmetic makes this the same figure for every row of one
                            // job. For example, counter 1, count 1 and brcount 40 give 100/1/40 =
                            // 2.
                            bgwLoadControlData.ReportProgress(counter * 100 / count / brcount, "Loading Product Details...");
                            // Row and column are -1 because imported products are not yet tied to
                            // a grid cell.
                            SelectedProductDetails details = new SelectedProductDetails(productID, -1, -1);
                            details.ProductDetailsCache = _dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(productID), true);

                            if (details.ProductDetailsCache.Rows.Count == 0) continue;
                            // The imported Quantity replaces the product's default quantity, and
                            // the primary unit flag is forced on for the imported row.
                            details.ProductDetailsCache.Rows[0]["dDefaultPurchaseTranQty"] = br.Rows[j]["Quantity"];
                            details.ProductDetailsCache.Rows[0]["bolPurDefaultUnitPrimary"] = true;
                            productDetailsList.Add(details);
                        }
                        break;

                    case TranDocControl.SelectedProductDetails:
                        SelectedProductDetails selectedProductDetails = workerData[wt] as SelectedProductDetails;
                        bgwLoadControlData.ReportProgress(counter * 100 / count, "Loading Product Details...");
                        // The details are stored on the same object the caller passed in, so the
                        // result reaches the UI through that object.
                        selectedProductDetails.ProductDetailsCache = _dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(selectedProductDetails.ProductID), true);
                        break;

                    case TranDocControl.ProductList:
                        // ProductList is accepted but does no work here.
                        break;

                    default:
                        // Any other key throws, and BackgroundWorker reports the exception through
                        // RunWorkerCompleted's Error.
                        throw new Exception(wt.ToString() + " is not suppored in the worker");
                }
                // The thread pauses for the configured time between jobs.
                System.Threading.Thread.Sleep(Program.ThreadSleepTime);
            }

            // The same dictionary, with its objects now filled, is handed on as the result for
            // RunWorkerCompleted.
            e.Result = e.Argument;
        }

        private void bgwLoadControlData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Each progress report only shows its message text on the main window's status area.
            Program.MDI.SetProgressMsg(e.UserState.ToString(), true);
        }
    }
}
