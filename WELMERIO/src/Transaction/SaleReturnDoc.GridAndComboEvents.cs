/*
 * Event handlers for a document form's item grid, terms grid, discount/tax grid, journal grid and
 * lookup combos. Edits to product cells recalculate that row and then the form's value, discount
 * and tax totals, while edits to term rows keep percent and amount in step and refresh the term
 * total. Most handlers do nothing while `_fmCurrentFormMode` is `ReadRecord`. Lookup combos fill
 * their lists from `_productCache` or from reloads started on `bgwLoadControlData`, and several
 * handlers return early while that worker is busy so two loads never overlap. Enter or Tab on the
 * last useful cell of a grid moves focus to the next tab page or the save/print button.
 */
using System;
using System.Text;
using System.Data;

using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Security.Principal;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : FormExtended
    {
        # region "DGVProduct Event Methods"

        /// <summary>
        /// Recalculates a product row after one of its cells changes. The branch taken depends on
        /// which column changed; a change in any column not listed here has no effect.
        /// </summary>
        private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Returns without recalculating in read mode, while `_bolDisableRefreshDGVProduct` is
            // set, for header events (row -1) and for the grid's blank new-row placeholder, which
            // is not a real line yet.
            if (_fmCurrentFormMode == FormMode.ReadRecord || _bolDisableRefreshDGVProduct || e.RowIndex < 0 || e.RowIndex == dgvProducts.NewRowIndex)
            { return; }

            #region "SET CELL VALUE"
            // A quantity edit only refreshes the optional quantity total. It does not recompute
            // value, tax or net for the row.
            if (e.ColumnIndex == PDC.QuantityValue)
            {
                #region "QTY CHANGED"

                if (_bolShowQtyTotal)
                {
                    // Sums the whole quantity column and rounds the result to 3 decimals. For
                    // example, 10.5 + 1.8456 = 12.3456 is shown as 12.346.
                    lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
                }
                #endregion
            }
            else if (e.ColumnIndex == PDC.Rate)
            {
                #region "RATE CHANGED"
                // Only the GST rule step is skipped while GST rules are not loaded. The row and
                // total updates still run.
                if (_bolLoadGSTRule)
                {
                    // Reapplies the GST rule for this row before the tax step below, so the row's
                    // tax uses the rule that fits the new rate.
                    ReinitGSTRule(e.RowIndex);
                }

                // The row's tax, taxable and net amounts are recalculated first. The two totals
                // that follow are summed over the whole grid, so running them after this step
                // makes them include this row's new figures.
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
                #endregion
            }
            else if (e.ColumnIndex == PDC.Discount)
            {
                #region "DISCOUNT CHANGED"

                // A discount change reapplies the GST rule only when the company setting makes the
                // rate depend on the discounted amount. Otherwise the existing rule is kept and
                // only the amounts are recalculated.
                if (CachedCompanySetting.Default.GSTRuleRateAfterDiscount && _bolLoadGSTRule)
                {
                    ReinitGSTRule(e.RowIndex);
                }
                // Uses the same order as a rate change: the row first, then the grid-wide product
                // value and tax totals.
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);

                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
                #endregion
            }
            else if (e.ColumnIndex == PDC.ProductValue)
            {
                #region "PRODUCT VALUE CHANGED"

                if (_bolLoadGSTRule)
                {
                    ReinitGSTRule(e.RowIndex);
                }

                // The discount cell's `Tag` holds the row's discount data. The `as` cast yields
                // null when the tag holds something else.
                LIDataCollection objLIDataColl = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                // Value and quantity are read from the cells' formatted text, which is what the
                // user sees, and converted to double.
                double dblProductValue = Convert.ToDouble(dgvProducts[PDC.ProductValue, e.RowIndex].FormattedValue);
                double dblProductQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, e.RowIndex].FormattedValue);

                // Discounts are recomputed from the new value and quantity before anything else.
                // The row's tax and net below then work from the updated discount, and the
                // discount total reflects it.
                DocDBOperation.UpdateLIDiscountData(objLIDataColl, dblProductValue, dblProductQty);
                DocumentMethods.UpdateTranProductGridDiscounts(dgvProducts, e.RowIndex, PDC, objLIDataColl);

                // Order of the remaining steps: discount total, then the row's tax/taxable/net,
                // then the product value and tax totals over all rows.
                DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);

                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);

                #endregion
            }
            else if (e.ColumnIndex == PDC.MRP || e.ColumnIndex == PDC.AdjustmentValue)
            {
                #region "MRP OR AJUSTMENT CHANGED"

                // MRP and adjustment edits skip the GST rule step. They only recalculate the row
                // and the two totals.
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);

                #endregion
            }
            #endregion
        }
        /// <summary>
        /// With a handler subscribed to `DataError`, the grid does not show its default error
        /// dialog. The empty body drops the error and leaves the grid as it is.
        /// </summary>
        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        /// <summary>
        /// Fills default cell values into a newly added product row. Nothing is filled in read
        /// mode, where rows come from a saved record.
        /// </summary>
        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            { return; }
            // Only `e.RowIndex`, the first row of the added batch, is passed on; `e.RowCount` is
            // not used.
            SetDGVProductDefaultCellValue(e.RowIndex);
        }
        #endregion

        #region "DGVTermDetails Event Methods"
        /// <summary>
        /// Keyboard handling for the terms grid. Delete on the serial column removes the selected
        /// entry. Enter or Tab on an empty amount in the new row leaves the grid.
        /// </summary>
        private void dgvTermDetails_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // A null current cell is checked for here because the code below reads its column
                // and row.
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvTermDetails.CurrentCell == null)
                { return; }

                int intCellIndex = dgvTermDetails.CurrentCell.ColumnIndex;
                if (e.KeyCode == Keys.Delete && intCellIndex == TDC.SL)
                {
                    DeleteSelectedTermDetailsEntry();
                }
                else if (intCellIndex == TDC.Amount && dgvTermDetails.CurrentCell.RowIndex == dgvTermDetails.NewRowIndex)
                {
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                    {
                        // The amount cell is read through `EditedFormattedValue` because it may
                        // still be in edit mode. The percent cell is read through its committed
                        // `FormattedValue`. Focus leaves the grid only when both are zero, which
                        // means the user has nothing more to enter.
                        if (MyCore.GetDouble(dgvTermDetails.CurrentCell.EditedFormattedValue) == 0 &&
                            MyCore.GetDouble(dgvTermDetails[TDC.Percent, dgvTermDetails.CurrentCell.RowIndex].FormattedValue) == 0)
                        {
                            // Suppressing the key stops the grid from also moving to another cell,
                            // after focus has already been sent to the next tab page (the page
                            // after the terms page) or to the save/print button.
                            e.SuppressKeyPress = true;
                            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpTermDetails) + 1);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The log entry is the exception message, plus the inner exception's message on a
                // new line when there is one. It is logged as an error with this method's name and
                // declaring type taken through reflection. Nothing is shown to the user.
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Shows the ledger lookup combo as an overlay on the terms grid's ledger cell. The user
        /// needs term-change privilege and the form must not be in read mode.
        /// </summary>
        private void dgvTermDetails_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord || !_bolTermChangePrivilegeAvailable)
            { return; }

            // Both the grid's focus and the current column are checked. Entering any other cell,
            // or entering while the grid is not focused, falls to the else branch, which hides the
            // overlay.
            if (dgvTermDetails.Focused && dgvTermDetails.CurrentCell.ColumnIndex == TDC.Ledger)
            {
                // The overlay is shown only when the ledger list has at least one row to choose
                // from.
                if (rcmbTDLedger.DataGridsObject.Rows.Count >= 1)
                {
                    // The combo is sized to the current row's height and the ledger column's
                    // width, then placed at the cell's on-screen rectangle so it covers the cell
                    // exactly.
                    rcmbTDLedger.Height = dgvTermDetails.CurrentRow.Height;
                    rcmbTDLedger.Width = dgvTermDetails.Columns[TDC.Ledger].Width;
                    rcmbTDLedger.Location = dgvTermDetails.GetCellDisplayRectangle(TDC.Ledger, e.RowIndex, false).Location;
                    rcmbTDLedger.Visible = true;

                    // A cell that already holds a ledger item puts its text into the combo and
                    // preselects the list row whose column 3 matches the item's numeric id. An
                    // empty cell clears the combo text instead.
                    MyItem itemLedger = dgvTermDetails.CurrentCell.Value as MyItem;
                    if (itemLedger != null)
                    {
                        rcmbTDLedger.Text1 = itemLedger.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbTDLedger.DataGridsObject, itemLedger.MyLong.ToString(), 3);
                    }
                    else
                    {
                        rcmbTDLedger.Text1 = "";
                    }
                    rcmbTDLedger.ShowSelectionPopup();
                }
            }
            else
            {
                #region "rcmbLedgerTag"
                // Hides the combo's selection form as well as the combo, so the popup does not
                // stay open after the cell loses focus.
                if (rcmbTDLedger.Visible)
                {
                    rcmbTDLedger.SelectionFormObject.Visible = false;
                    rcmbTDLedger.Visible = false;
                }
                #endregion
            }
        }
        /// <summary>
        /// Keeps a term row's percent and amount consistent after either one is edited. The base is
        /// the product value total label's text. This handler does not check the form mode.
        /// </summary>
        private void dgvTermDetails_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int intCellindex = e.ColumnIndex;
            double dblPercent, dblAmount, dblAmount100;
            if (intCellindex == TDC.Percent)
            {
                #region Percent Cell

                // An unparsable percent or base leaves the row unchanged.
                if (!double.TryParse(Convert.ToString(dgvTermDetails[intCellindex, e.RowIndex].Value), out dblPercent))
                {
                    return;
                }
                if (!double.TryParse(lblProdValueTotal.Text, out dblAmount100))
                {
                    return;
                }

                // For example, with 5 percent and a product value total of 2000, the amount is
                // 2000 × 5 / 100 = 100, written as "100.00". Writing the amount raises the grid's
                // value-changed event for the amount column, which recalculates the term total.
                dblAmount = (dblAmount100 * dblPercent / 100);
                dgvTermDetails[TDC.Amount, e.RowIndex].Value = string.Format("{0:0.00}", dblAmount);
                #endregion
            }
            else if (intCellindex == TDC.Amount)
            {
                #region Amount Cell
                // The reverse direction: an unparsable amount or base leaves the percent
                // unchanged.
                if (!double.TryParse(Convert.ToString(dgvTermDetails[intCellindex, e.RowIndex].Value), out dblAmount))
                {
                    return;
                }
                if (!double.TryParse(lblProdValueTotal.Text, out dblAmount100))
                {
                    return;
                }
                // With a zero base the percent cannot be derived, so "0.00" is written instead of
                // dividing by zero.
                if (dblAmount100 == 0)
                {
                    dgvTermDetails[TDC.Percent, e.RowIndex].Value = "0.00";
                    return;
                }

                // For example, an amount of 150 on a total of 3000 gives 150 / 3000 × 100 = 5,
                // written as "5.00".
                dblPercent = dblAmount / dblAmount100 * 100;
                dgvTermDetails[TDC.Percent, e.RowIndex].Value = string.Format("{0:0.00}", dblPercent);
                #endregion
            }
        }
        /// <summary>
        /// Recomputes the term total when a row's sign or amount changes, including amounts written
        /// by the end-of-edit handler above. Percent changes alone do not trigger it.
        /// </summary>
        private void dgvTermDetails_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            { return; }

            if (e.ColumnIndex == TDC.Sign || e.ColumnIndex == TDC.Amount)
            {
                if (e.RowIndex >= 0 && e.RowIndex != dgvTermDetails.NewRowIndex)
                {
                    // The grid total is stored in the shared field first, and the next call
                    // combines the term total with the net total.
                    _dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);
                    UpdateTermTotalWithNetTotal();
                }
            }
        }
        /// <summary>
        /// Fills default values into a newly added term row, except in read mode. As with products,
        /// only the first added row index is passed on.
        /// </summary>
        private void dgvTermDetails_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            { return; }
            SetDGVTermDefaultCellValue(e.RowIndex);

        }
        #endregion

        #region "DGVDiscountTax Event Methods"
        /// <summary>
        /// Enter or Tab leaves the discount/tax grid when it is empty, or when the cursor is on the
        /// last row at or past the description column. Any other key is left to the grid.
        /// </summary>
        private void dgvDiscountTax_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord || !(e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab))
                { return; }

                // An empty grid has no current cell to inspect, so focus moves on to the page
                // after the discount/tax page right away.
                if (dgvDiscountTax.RowCount == 0)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpDiscTax) + 1);
                    return;
                }

                int intCellIndex = dgvDiscountTax.CurrentCell.ColumnIndex;
                int intRowIndex = dgvDiscountTax.CurrentCell.RowIndex;

                // Any column index at or after the description column counts as the end of the
                // row. On the last row this means there is nothing further to enter.
                if (intCellIndex >= DTC.Description && intRowIndex == dgvDiscountTax.RowCount - 1)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpDiscTax) + 1);
                }
            }
            catch (Exception exception)
            {
                // Logged the same way as the terms grid handler, with no message shown to the
                // user.
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion
        #region "DGVJournalView Event Methods"
        /// <summary>
        /// Same Enter/Tab rule as the discount/tax grid, using the same `DTC.Description` column
        /// threshold and moving to the page after the journal page.
        /// </summary>
        private void dgvJournalView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord || !(e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab))
                { return; }

                if (dgvJournalView.RowCount == 0)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpJournal) + 1);
                    return;
                }

                int intCellIndex = dgvJournalView.CurrentCell.ColumnIndex;
                int intRowIndex = dgvJournalView.CurrentCell.RowIndex;

                if (intCellIndex >= DTC.Description && intRowIndex == dgvJournalView.RowCount - 1)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpJournal) + 1);
                }
            }
            catch (Exception exception)
            {
                // Logged as an error with this handler's name, without a message to the user.
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        # region "VCMB Reference Event Methods"

        /// <summary>
        /// `LabelText` holds the chosen reference's transaction id, set when a row is selected. "0"
        /// means no reference has been chosen yet, so entering the control opens the list at once.
        /// </summary>
        private void vcmbRefDoc_Enter(object sender, EventArgs e)
        {
            if (vcmbRefDoc.LabelText == "0")
            {
                vcmbRefDoc.ShowSelectionPopup();
                return;
            }
        }
        /// <summary>
        /// The Down key reopens the reference list. When a reference is already chosen, the list
        /// opens with the current text passed in. Return moves to the next top input.
        /// </summary>
        private void vcmbRefDoc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                if (vcmbRefDoc.LabelText != "0")
                {
                    vcmbRefDoc.ShowSelectionPopup(vcmbRefDoc.Text, true);
                }
                else
                {
                    vcmbRefDoc.ShowSelectionPopup();
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                SelectNextTopInuptControl(vcmbRefDoc);
            }
        }
        /// <summary>
        /// Reloads the reference list's grid data when the combo's refresh button is clicked.
        /// </summary>
        private void vcmbRefDoc_RefreshButtonClick(object sender, EventArgs e)
        {
            vcmbRefDoc.RefreshGridData();
        }
        /// <summary>
        /// Takes the reference picked from the list. Column 7 of the selected row is its
        /// transaction id and column 0 is the text shown in the combo.
        /// </summary>
        private void vcmbRefDoc_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            try
            {
                if (e.SelectedRowData == null) return;

                #region "Reference Info Entered"
                string strRefTranID = e.SelectedRowData[7];
                // Picking the reference that is already chosen only moves focus on, so the
                // document data from that reference is not loaded a second time.
                if (vcmbRefDoc.LabelText == strRefTranID)
                {
                    SelectNextTopInuptControl(vcmbRefDoc);
                    return;
                }
                vcmbRefDoc.LabelText = strRefTranID;
                vcmbRefDoc.Text = e.SelectedRowData[0];

                // The label and text are updated whatever the id is, but reference data is loaded
                // only when the id converts to a positive number.
                long lngRefTranID = MyCore.GetLong(strRefTranID);
                if (lngRefTranID > 0)
                {
                    SetReferenceDocData(lngRefTranID);
                }

                SelectNextTopInuptControl(vcmbRefDoc);
                #endregion
            }
            catch (Exception exception)
            {
                // Errors are only logged; the combo may keep the label and text already assigned
                // above.
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion
        #region "RCMB RCMBProducts Event Methods"

        /// <summary>
        /// Closing the product list without a choice just hides the combo that overlays the grid
        /// cell.
        /// </summary>
        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbProducts.Visible = false;
        }
        /// <summary>
        /// Applies the product chosen in the lookup list to the current product grid row. It
        /// returns early while the control-data worker is busy.
        /// </summary>
        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            #region "Initialize Variable"

            try
            {
                if (bgwLoadControlData.IsBusy) return;

                DataGridView dgvListGrid = rcmbProducts.DataGridsObject;
                int intSelectedRowIndex;
                // The grid row is captured before `CurrentCell` is reassigned below, so later
                // steps keep targeting the row being edited.
                int intProductGridRowIndex = dgvProducts.CurrentCell.RowIndex;

                if (dgvListGrid.SelectedRows.Count == 0) return;
                #endregion

                intSelectedRowIndex = dgvListGrid.SelectedRows[0].Index;
                // Column 5 of the list holds the product id.
                long lngProductID = Convert.ToInt64(dgvListGrid[5, intSelectedRowIndex].FormattedValue);

                // An id of 0 ends product entry: the cursor goes to the serial cell of the blank
                // new row, the combo hides, and focus moves to tab page 1 or the save/print
                // button.
                if (lngProductID == 0)
                {
                    dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];
                    rcmbProducts.Visible = false;
                    FocusNextTabPageOrSavePrintButton(1);
                    return;
                }

                // The current cell is set to this row's product column so the comparison below and
                // any focus move start from there.
                dgvProducts.CurrentCell = dgvProducts.Rows[intProductGridRowIndex].Cells[PDC.Product];
                MyItem itemProductID = dgvProducts.CurrentCell.Value as MyItem;
                // Reselecting the product already in the row only moves to the next editable cell,
                // skipping the columns flagged in `_bolArrProductColSkip`. A different product is
                // loaded into the row through the background worker.
                if (itemProductID != null && itemProductID.MyLong == lngProductID)
                {
                    rcmbProducts.Visible = false;
                    DocumentMethods.MoveFocusNextValidCell(
                        dgvProducts,
                        dgvProducts.CurrentCell.ColumnIndex,
                        intProductGridRowIndex,
                        _bolArrProductColSkip);
                }
                else
                {
                    LoadProductRowDataByWorker(lngProductID, intProductGridRowIndex, PDC.Product);
                }
            }
            catch (Exception exception)
            {
                // Unlike the grid handlers, this one also shows the error message before logging
                // it.
                Msg.ShowError(exception.Message);
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Reloads the first page of the product cache and puts focus back on the list grid.
        /// </summary>
        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }
        /// <summary>
        /// Opens the product master as a modal dialog, with the search text and document date
        /// passed in. Afterwards it reshows the list whether or not a product was saved.
        /// </summary>
        private void rcmbProducts_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvListGrid = rcmbProducts.DataGridsObject;
                dgvListGrid.Select();

                ProductMasterForm optionForm = new ProductMasterForm(true, dtpDocDate.Value);
                optionForm.Product = rcmbProducts.SearchTextBox.Text;
                DialogResult dlgOption = optionForm.ShowDialog(this);
                Cursor.Current = Cursors.WaitCursor;

                if (dlgOption == DialogResult.OK)
                {
                    // After a save, the new product's id is looked up in the cache's "PID" column,
                    // the cache is reloaded, and the virtual list is resized to the new record
                    // count.
                    string lastProductID = optionForm.LastSavedID.ToString();

                    int intProdID = _productCache.GetRowSL("PID", lastProductID);
                    _productCache.ReloadCache();
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);

                    if (_productCache.TotalRecordExists > 0)
                    {
                        try
                        {
                            // Selects the found row when the lookup gave a non-negative index,
                            // otherwise the first row. Selection errors are ignored here so the
                            // popup below still opens.
                            if (intProdID >= 0)
                            {
                                dgvListGrid[0, intProdID].Selected = true;
                            }
                            else
                            {
                                dgvListGrid[0, 0].Selected = true;
                            }
                        }
                        catch
                        { }
                    }
                }
                rcmbProducts.ShowSelectionPopup();
            }
            catch (Exception exception)
            {
                Msg.ShowError(exception.Message);
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The wait cursor set after the dialog closes is always reset, even when an error
                // was reported.
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Runs the list's search against the database through the product cache. The result goes
        /// back to the combo through the event args.
        /// </summary>
        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                int intRowIndex = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                // Only a hit (index 0 or more) resizes the virtual list to the cache's new record
                // count. A miss returns the negative index unchanged and leaves the row count as
                // it was.
                if (intRowIndex >= 0)
                {
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                }
                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = intRowIndex;
            }
            catch (Exception exception)
            {
                Msg.ShowError(exception.Message);
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Supplies product list cells on demand, because the list grid is virtual and holds no
        /// rows of its own.
        /// </summary>
        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While `_bolDoNotReloadProductCacheValue` is set, every cell reads as empty so
                // that no cache page is loaded.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                // Loads the cache page that holds the grid row and returns that row's position in
                // the page. Values are taken by column index, so the list's column order must
                // match the cache table's column order.
                int intActualRowIndex = _productCache.LoadCachePage(e.RowIndex);
                DataTable dtbl = _productCache.CacheDataTable;
                if (dtbl.Rows.Count > 0)
                {
                    e.Value = dtbl.Rows[intActualRowIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception exception)
            {
                // Errors are logged only. The cell then keeps whatever value the event args
                // already held.
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        # region "RCMBLedger Event Methods"

        /// <summary>
        /// Preselects the current party's row in the ledger list, matching on the id column, then
        /// opens the list.
        /// </summary>
        private void rcmbPartyLedger_Enter(object sender, EventArgs e)
        {
            DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, GetCurrentPartyLedgerID().ToString(), WELMERIO.Core.SettingProvider.LSMST.IDIndex);
            rcmbPartyLedger.ShowSelectionPopup();
        }
        /// <summary>
        /// Down does the same preselection and opens the list. Return moves to the next input. Both
        /// keys are suppressed so the combo does not handle them itself.
        /// </summary>
        private void rcmbPartyLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, GetCurrentPartyLedgerID().ToString(), WELMERIO.Core.SettingProvider.LSMST.IDIndex);
                rcmbPartyLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(rcmbPartyLedger);
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// Applies the chosen party ledger: name, city and id go into the combo's three texts, and
        /// the ledger's nature decides GST handling and where focus goes next.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvSelectionList = rcmbPartyLedger.DataGridsObject;
                // An empty list has nothing to apply. The `finally` block still clears the search
                // box.
                if (dgvSelectionList.RowCount == 0) return;

                // `partyName` is reused for the city, then the id, then the nature. After the next
                // few lines it holds the id, which is what the party tag selection receives.
                string partyName = MyCore.Trim(dgvSelectionList.SelectedRows[0].Cells[WELMERIO.Core.SettingProvider.LSMST.NameIndex].FormattedValue);
                if (partyName.Length > 0)
                {
                    rcmbPartyLedger.Text1 = partyName;
                    partyName = MyCore.Trim(dgvSelectionList.SelectedRows[0].Cells[WELMERIO.Core.SettingProvider.LSMST.CityIndex].FormattedValue);
                    rcmbPartyLedger.Text2 = partyName;
                    partyName = MyCore.Trim(dgvSelectionList.SelectedRows[0].Cells[WELMERIO.Core.SettingProvider.LSMST.IDIndex].FormattedValue);
                    rcmbPartyLedger.Text3 = partyName;

                    if (_bolPartyTagEnabled)
                    {
                        DocumentMethods.SelectTagParty(rcmbPartyTag, partyName);
                    }

                    partyName = dgvSelectionList.SelectedRows[0].Cells[WELMERIO.Core.SettingProvider.LSMST.NatureIndex].FormattedValue.ToString();
                    // `TagInt1` is 1 only for the natures "Debtor" and "Creditor", by exact text
                    // match. Every other nature gives 0.
                    rcmbPartyLedger.TagInt1 = (partyName == "Debtor" || partyName == "Creditor") ? 1 : 0;

                    // GST link and labels are reset before either branch, so values from a
                    // previously chosen party never remain.
                    lblUpdatePartyGSTIN.Visible = false;
                    DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                    DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");

                    if (rcmbPartyLedger.TagInt1 == 1)
                    {
                        #region GST Party

                        if (CachedCompanySetting.Default.IsGSTEnabled)
                        {
                            // The flag passed on is true when the party's GSTIN cell is empty. The
                            // party's state id and place-of-supply state id come from their own
                            // columns.
                            bool bolRegdPlace = (dgvSelectionList.SelectedRows[0].Cells[WELMERIO.Core.SettingProvider.LSMST.GSTINIndex].FormattedValue.ToString().Length == 0);
                            long lngPartyStateID = MyCore.GetLong(dgvSelectionList.SelectedRows[0].Cells[WELMERIO.Core.SettingProvider.LSMST.GSTStateIDIndex].FormattedValue);
                            long lngPoS = MyCore.GetLong(dgvSelectionList.SelectedRows[0].Cells[WELMERIO.Core.SettingProvider.LSMST.PoSStateIDIndex].FormattedValue);

                            DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, bolRegdPlace, lngPartyStateID, lngPoS, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
                        }

                        // With party tags enabled, focus goes on from the tag combo, so the tag
                        // selected above can be confirmed.
                        if (_bolPartyTagEnabled)
                        {
                            SelectNextTopInuptControl(rcmbPartyTag);
                        }
                        else
                        {
                            SelectNextTopInuptControl(rcmbPartyLedger);
                        }
                        #endregion
                    }
                    else
                    {
                        #region Non-GST Party

                        if (CachedCompanySetting.Default.IsGSTEnabled)
                        {
                            // Parties of any other nature are passed as the cash/bank type, with
                            // the flag true and both state ids zero.
                            DocumentMethods.UpdateGSTInfoLinks(PartyType.CashBank, true, 0, 0, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
                        }

                        SelectNextTopInuptControl(rcmbPartyLedger);
                        #endregion
                    }
                }
                else
                {
                    // A blank name clears all three texts and the nature flag.
                    rcmbPartyLedger.Text1 = "";
                    rcmbPartyLedger.Text2 = "";
                    rcmbPartyLedger.Text3 = "";
                    rcmbPartyLedger.TagInt1 = 0;
                }
            }
            catch (Exception exception)
            {
                StringBuilder newLogEntry = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    newLogEntry.AppendLine();
                    newLogEntry.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(
                    newLogEntry.ToString(),
                    WELMERIO.Core.RUtil.REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on every exit, including early returns and errors, so the search message
                // and text are cleared and the search box is hidden after each choice.
                rcmbPartyLedger.SetSearchMessage("", Color.Blue);
                rcmbPartyLedger.SearchTextBox.Text = "";
                rcmbPartyLedger.SearchTextBox.Visible = false;
            }
        }
        /// <summary>
        /// Opens the party master to add a party. If the dialog is cancelled, or a reload is
        /// already running, the list is simply shown again.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();

            PartyMasterForm optionForm = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vLedgerNature_DESC);
            optionForm.PartyName = rcmbPartyLedger.SearchTextBox.Text;
            DialogResult dlgOption = optionForm.ShowDialog(this);

            if (dlgOption != DialogResult.OK || bgwLoadControlData.IsBusy)
            {
                rcmbPartyLedger.ShowSelectionPopup();
                return;
            }

            #region ReloadAndSelect

            // A successful save reloads the party ledger list in the background, passing the new
            // party's id, with the tag entry set to 0.
            Dictionary<TranDocControl, object> dicUIData = new Dictionary<TranDocControl, object>();
            dicUIData.Add(TranDocControl.rcmbPartyLedger, optionForm.LastSavedID);
            dicUIData.Add(TranDocControl.rcmbPartyTag, 0);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicUIData);

            #endregion
        }
        /// <summary>
        /// Reloads the party ledger and tag lists with both entries set to 0. Nothing happens while
        /// the worker is busy.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();

            if (bgwLoadControlData.IsBusy) return;

            Dictionary<TranDocControl, object> dicUIData = new Dictionary<TranDocControl, object>();
            dicUIData.Add(TranDocControl.rcmbPartyLedger, 0);
            dicUIData.Add(TranDocControl.rcmbPartyTag, 0);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicUIData);
        }
        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, FilterOption e)
        {
            if (bgwLoadControlData.IsBusy) return;

            // The new cache query is stored in the shared field before the worker starts. The
            // reload that follows covers only the party ledger; the tag list is not included.
            _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);
            Dictionary<TranDocControl, object> dicUIData = new Dictionary<TranDocControl, object>();
            dicUIData.Add(TranDocControl.rcmbPartyLedger, 0);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicUIData);
        }
        #endregion
        #region "RCMB Party Tag Event Method"

        /// <summary>
        /// Preselects the tag row whose id matches `Text3` without opening the list, unlike the
        /// party ledger's Enter handler.
        /// </summary>
        private void rcmbPartyTag_Enter(object sender, EventArgs e)
        {
            DGVUtil.SetSelectedDGVRow(rcmbPartyTag.DataGridsObject, rcmbPartyTag.Text3, WELMERIO.Core.SettingProvider.TPTMST.IDIndex);
        }
        /// <summary>
        /// Down preselects the tag row and opens the list. Return moves to the next input.
        /// </summary>
        private void rcmbPartyTag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbPartyTag.DataGridsObject, rcmbPartyTag.Text3, WELMERIO.Core.SettingProvider.TPTMST.IDIndex);
                rcmbPartyTag.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(rcmbPartyTag);
                e.SuppressKeyPress = true;
            }
        }
        #endregion
    }
}
