/*
 * Handles user input on a sale document form: the term-details grid (ledger picker, percent and
 * amount cross-calculation, term total), Enter/Tab navigation out of the discount-tax and journal
 * grids, the order-reference picker that loads a job order's items into the product grid, the
 * product lookup combo, barcode entry and the party-ledger picker. Edits to a term's Sign or
 * Amount feed the term total back into the net total; editing Percent reaches that path by
 * rewriting Amount. Picking an order first removes the rows loaded from the previous order, then
 * fills and renumbers the product grid and recomputes the product value, discount and tax totals.
 * Product lookups and barcode scans hand work to the shared background worker
 * `bgwLoadControlData`, and both handlers do nothing while it is busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        /// <summary>
        /// Lays the ledger picker `rcmbTDLedger` over the Ledger cell when that cell is entered in
        /// the focused grid, and hides the picker when any other cell is entered. In read mode, or
        /// without the term-change privilege, the method returns before either branch, so the
        /// picker is neither shown nor hidden.
        /// </summary>
        private void dgvTermDetails_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord || !_bolTermChangePrivilegeAvailable)
            {
                return;
            }

            if (dgvTermDetails.Focused && dgvTermDetails.CurrentCell.ColumnIndex == TDC.Ledger)
            {
                // The picker is only opened when its list has at least one ledger row; with an
                // empty list the cell gets no overlay.
                if (rcmbTDLedger.DataGridsObject.Rows.Count >= 1)
                {
                    // Size and location are copied from the cell, so the picker covers the cell
                    // exactly at its current scroll position.
                    rcmbTDLedger.Height = dgvTermDetails.CurrentRow.Height;
                    rcmbTDLedger.Width = dgvTermDetails.Columns[TDC.Ledger].Width;
                    rcmbTDLedger.Location = dgvTermDetails.GetCellDisplayRectangle(TDC.Ledger, e.RowIndex, false).Location;

                    rcmbTDLedger.Visible = true;

                    // A Ledger cell holds a MyItem whose MyString is the shown name and whose
                    // MyLong is the ledger ID; the ID is matched in column 3 of the picker list to
                    // preselect that row.
                    MyItem mi = dgvTermDetails.CurrentCell.Value as MyItem;
                    if (mi != null)
                    {
                        rcmbTDLedger.Text1 = mi.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbTDLedger.DataGridsObject, mi.MyLong.ToString(), 3);
                    }
                    else
                    {
                        // An empty or non-MyItem cell clears the picker text and leaves the list
                        // selection unchanged.
                        rcmbTDLedger.Text1 = "";
                    }

                    rcmbTDLedger.ShowSelectionPopup();
                }
            }
            else
            {
                // The popup form is hidden together with the picker, so it does not stay open
                // after the picker is gone.
                if (rcmbTDLedger.Visible)
                {
                    (rcmbTDLedger.SelectionFormObject).Visible = false;
                    rcmbTDLedger.Visible = false;
                }
            }
        }
        /// <summary>
        /// Keeps Percent and Amount of a term row consistent, always measured against the product
        /// value total shown in `lblProdValueTotal`. Editing one column rewrites the other, and the
        /// rewrite of Amount then raises CellValueChanged, which updates the term total. If either
        /// value does not parse as a double, nothing is changed.
        /// </summary>
        private void dgvTermDetails_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int colIndex = e.ColumnIndex;
            double dPercent, dAmount, dTotal;

            if (colIndex == TDC.Percent)
            {
                if (Double.TryParse(dgvTermDetails[colIndex, e.RowIndex].Value.ToString(), out dPercent) == false
                    || Double.TryParse(lblProdValueTotal.Text, out dTotal) == false)
                {
                    return;
                }

                // Example: a product total of 2000 and a percent of 5 give 2000 * 5 / 100 = 100,
                // written as "100.00".
                dAmount = dTotal * dPercent / 100;
                dgvTermDetails[TDC.Amount, e.RowIndex].Value = String.Format("{0:0.00}", dAmount);
                return;
            }

            if (colIndex == TDC.Amount)
            {
                if (Double.TryParse(dgvTermDetails[colIndex, e.RowIndex].Value.ToString(), out dAmount) == false
                    || Double.TryParse(lblProdValueTotal.Text, out dTotal) == false)
                {
                    return;
                }

                // A zero product total would make the percent a division by zero, so Percent is
                // set to "0.00" instead.
                if (dTotal == 0)
                {
                    dgvTermDetails[TDC.Percent, e.RowIndex].Value = "0.00";
                    return;
                }

                // Example: an amount of 150 against a total of 3000 gives 150 / 3000 * 100 = 5,
                // written as "5.00".
                dPercent = dAmount / dTotal * 100;
                dgvTermDetails[TDC.Percent, e.RowIndex].Value = String.Format("{0:0.00}", dPercent);
                return;
            }
        }
        /// <summary>
        /// Recomputes the grid's term total whenever a Sign or Amount cell changes and pushes it
        /// into the net total. Percent changes are not watched directly because CellEndEdit turns
        /// them into an Amount change.
        /// </summary>
        private void dgvTermDetails_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            if (e.ColumnIndex == TDC.Sign || e.ColumnIndex == TDC.Amount)
            {
                // Header changes (row index -1) and the new-row placeholder are skipped, so
                // default values being filled into a fresh row do not trigger a recalculation.
                if (e.RowIndex >= 0 && e.RowIndex != dgvTermDetails.NewRowIndex)
                {
                    _dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);
                    UpdateTermTotalWithNetTotal();
                }
            }
        }
        /// <summary>
        /// Fills default cell values into new term rows except in read mode, where rows being shown
        /// for an existing record keep their stored values.
        /// </summary>
        private void dgvTermDetails_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            SetDGVTermDefaultCellValue(e.RowIndex);
        }

        /// <summary>
        /// Moves on from the discount-tax grid when Enter or Tab is pressed on its last cell area:
        /// an empty grid hands over at once, otherwise only the last row at or right of the
        /// Description column does. Other keys, and other cells, keep the grid's normal navigation.
        /// </summary>
        private void dgvDiscountTax_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    return;
                }

                if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab)
                {
                    return;
                }

                if (dgvDiscountTax.RowCount == 0)
                {
                    // SuppressKeyPress stops the grid from also acting on the key after focus has
                    // moved to the next tab page or to the save/print button.
                    e.SuppressKeyPress = true;
                    // The index passed is the tab page following the discount-tax page.
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpDiscTax) + 1);
                    return;
                }

                int iColIndex = dgvDiscountTax.CurrentCell.ColumnIndex;
                int iRowIndex = dgvDiscountTax.CurrentCell.RowIndex;

                // Left of Description, or on any earlier row, the key is left to the grid so it
                // moves to the next cell.
                if (iColIndex >= DTC.Description)
                {
                    if (iRowIndex == dgvDiscountTax.RowCount - 1)
                    {
                        e.SuppressKeyPress = true;
                        FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpDiscTax) + 1);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged with the inner exception's message appended; the user
                // sees no message box here.
                StringBuilder sbExMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMsg.AppendLine();
                    sbExMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExMsg.ToString(), REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Same navigation rule as the discount-tax grid, applied to the journal grid and its tab
        /// page; the column limit is taken from the DTC column set as well.
        /// </summary>
        private void dgvJournalView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    return;
                }

                if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab)
                {
                    return;
                }

                if (dgvJournalView.RowCount == 0)
                {
                    e.SuppressKeyPress = true;
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpJournal) + 1);
                    return;
                }

                int iColIndex = dgvJournalView.CurrentCell.ColumnIndex;
                int iRowIndex = dgvJournalView.CurrentCell.RowIndex;

                // Only the last row at or right of the Description column hands focus on; other
                // cells keep the grid's own movement.
                if (iColIndex >= DTC.Description)
                {
                    if (iRowIndex == dgvJournalView.RowCount - 1)
                    {
                        e.SuppressKeyPress = true;
                        FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpJournal) + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbExMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMsg.AppendLine();
                    sbExMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExMsg.ToString(), REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Loads the picked job order's items into the product grid. `rcmbOrderRef.Tag` holds the
        /// number of the order whose rows are currently loaded, or 0 for a direct sale. The search
        /// box is cleared and hidden in finally, whatever path the method takes.
        /// </summary>
        private void rcmbOrderRef_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                long orderRefNo = 0, currentItemID = 0;
                DataGridView dgv = rcmbOrderRef.DataGridsObject;

                // A Tag that does not read as a long, such as null before any order is picked,
                // leaves the current ID at 0.
                if (MyCore.IsLong(rcmbOrderRef.Tag))
                {
                    currentItemID = Convert.ToInt64(rcmbOrderRef.Tag);
                }

                #region Row Count = 0
                // An empty order list means a direct sale: the display texts get placeholder
                // values, and rows from an earlier order are removed only when one was loaded.
                if (dgv.RowCount == 0)
                {
                    rcmbOrderRef.Text1 = "J00000";
                    rcmbOrderRef.Text2 = "Direct Sale Document";
                    rcmbOrderRef.Text3 = "P00000";

                    if (currentItemID != 0)
                    {
                        this.RemoveAutoSaleItemRowsNRecalculate();
                        rcmbOrderRef.Tag = 0;
                    }
                    SelectNextTopInuptControl(rcmbOrderRef);
                    return;
                }
                #endregion

                #region Load Order Reference Items

                // Picking the order already loaded only moves focus on, so the rows are not
                // removed and loaded again.
                orderRefNo = Convert.ToInt64(dgv.SelectedRows[0].Cells[0].Value);
                if (orderRefNo == currentItemID)
                {
                    SelectNextTopInuptControl(rcmbOrderRef);
                    return;
                }
                // Tag is set before the old rows are removed, so it already names the new order
                // while the grid is rebuilt.
                rcmbOrderRef.Tag = orderRefNo;
                RemoveAutoSaleItemRowsNRecalculate();

                // Example: order number 42 is shown as "J00042"; column 1 of the list gives the
                // second text and column 2, prefixed with "P", the third.
                rcmbOrderRef.Text1 = "J" + orderRefNo.ToString("00000");
                rcmbOrderRef.Text2 = MyCore.Trim(dgv.SelectedRows[0].Cells[1].FormattedValue);
                rcmbOrderRef.Text3 = "P" + MyCore.Trim(dgv.SelectedRows[0].Cells[2].FormattedValue);

                // Each order line comes back in the product-row column layout: duty, discount, tax
                // and cash-discount columns are 0, the line amount fills product value, taxable
                // value and net total, the line's own unit serves as both main and adjustment
                // unit, and agent, location and sale ledger are NULL.
                StringBuilder sbQry = new StringBuilder();
                sbQry.AppendLine("SELECT JOI.iDocNo,");
                sbQry.AppendLine("   JOI.iSL,");
                sbQry.AppendLine("   JOI.iItemCode,");
                sbQry.AppendLine("   I.vItemFullName,");
                sbQry.AppendLine("   I.dItemMRP AS dMRP,");                
                sbQry.AppendLine("   I.iPUnitCode AS iItemPUnitCode,");
                sbQry.AppendLine("   PUnit.vUnitName AS vPUnitName,");
                sbQry.AppendLine("   I.iSUnitCode AS iItemSUnitCode,");
                sbQry.AppendLine("   SUnit.vUnitName AS vSUnitName,");
                sbQry.AppendLine("   I.dUnitConvFactor,");
                sbQry.AppendLine("   JOI.dQty AS dMainQty,");
                sbQry.AppendLine("   MainUnit.vUnitName AS vMUnitName,");
                sbQry.AppendLine("   0 AS dAdjQty,");
                sbQry.AppendLine("   MainUnit.vUnitName AS vAdjUnitName,");
                sbQry.AppendLine("   JOI.dRate,");
                sbQry.AppendLine("   0 AS dDutyPerQty,");
                sbQry.AppendLine("   0 AS dDutyTotal,");
                sbQry.AppendLine("   JOI.dAmount AS dProductValue,");
                sbQry.AppendLine("   0 AS dDiscountTotal,");
                sbQry.AppendLine("   JOI.dAmount AS dTaxableValue,");
                sbQry.AppendLine("   0 AS dTaxTotal,");
                sbQry.AppendLine("   JOI.dAmount AS dNetTotal,");
                sbQry.AppendLine("   JOI.vDescription,");
                sbQry.AppendLine("   NULL AS iAgentID,");
                sbQry.AppendLine("   NULL AS iLocationID,");
                sbQry.AppendLine("   NULL AS iSaleCRLedgerID,");
                sbQry.AppendLine("   NULL AS vLedgerName,");
                sbQry.AppendLine("   I.bolStockable,");
                sbQry.AppendLine("   I.bolBatchEnabled,");
                sbQry.AppendLine("   I.vBarcode,");
                sbQry.AppendLine("   I.vHSNCode,");
                sbQry.AppendLine("   I.vItemSize,");
                sbQry.AppendLine("   0 AS dCashDiscPercent,");
                sbQry.AppendLine("   0 AS dCashDiscAmount");
                sbQry.AppendLine("FROM JobOrderItems AS JOI");
                sbQry.AppendLine("INNER JOIN Units AS MainUnit");
                sbQry.AppendLine("   ON JOI.iUnitCode = MainUnit.iUnitCode");
                // Nested join: PUnit and SUnit are joined to Items first, and the trailing ON then
                // joins that whole group to JobOrderItems by item code.
                sbQry.AppendLine("INNER JOIN Items AS I");
                sbQry.AppendLine("INNER JOIN Units AS PUnit");
                sbQry.AppendLine("   ON I.iPUnitCode = PUnit.iUnitCode");
                sbQry.AppendLine("INNER JOIN Units AS SUnit");
                sbQry.AppendLine("   ON I.iSUnitCode = SUnit.iUnitCode");
                sbQry.AppendLine("      ON JOI.iItemCode = I.iItemCode");
                // The order number is a long formatted straight into the query text.
                sbQry.Append("WHERE JOI.iDocNo = ");
                sbQry.Append(orderRefNo.ToString());
                string sQuery = sbQry.ToString();

                DataTable dtOrderRefItems;
                // The DBH connection is disposed as soon as the table is read, before the grid is
                // filled.
                using (DBH dbh = new DBH(true))
                {
                    dtOrderRefItems = dbh.GetInitedDataTableObject(sQuery, true);
                }

                // SetDGVProductRows is run with the form mode forced to view so handlers that
                // return early in fmView (term recalculation, default cell values on RowsAdded)
                // stay idle while the rows are filled. The saved mode is put back in finally, also
                // when filling the rows throws.
                FormMode curFormMode = _fmCurrentFormMode;
                _fmCurrentFormMode = FormMode.ReadRecord;
                try
                {
                    SetDGVProductRows(dgvProducts, dtOrderRefItems, true);
                }
                finally
                {
                    _fmCurrentFormMode = curFormMode;
                }
                // Renumbering runs after the fill so the serial column counts existing and loaded
                // rows in one sequence.
                DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);

                // The three totals are recomputed here, after the mode has been restored, because
                // the fill itself ran with handlers idle.
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);

                SelectNextTopInuptControl(rcmbOrderRef);

                #endregion
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and also logged with any inner exception message.
                Msg.ShowError(ex.Message);

                StringBuilder sbExMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMsg.AppendLine();
                    sbExMsg.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbExMsg.ToString(), REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

            }
            finally
            {
                rcmbOrderRef.SetSearchMessage("", Color.Blue);
                rcmbOrderRef.SearchTextBox.Text = "";
                rcmbOrderRef.SearchTextBox.Visible = false;
            }
        }
        /// <summary>
        /// Reopens the order list with the row of the currently loaded order preselected, matched
        /// on column 0. When Tag is null the popup opens without changing the selection.
        /// </summary>
        private void rcmbOrderRef_Enter(object sender, EventArgs e)
        {
            if (rcmbOrderRef.Tag != null)
            {
                string sSelectedID = rcmbOrderRef.Tag.ToString();
                DGVUtil.SetSelectedDGVRow(rcmbOrderRef.DataGridsObject, sSelectedID, 0);
            }
            rcmbOrderRef.ShowSelectionPopup();
        }
        private void rcmbOrderRef_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                // The popup reopens on the order currently loaded. Before an order or a party is
                // picked Tag is null, and the popup opens with no row preselected, as on Enter.
                if (rcmbOrderRef.Tag != null)
                    DGVUtil.SetSelectedDGVRow(rcmbOrderRef.DataGridsObject, rcmbOrderRef.Tag.ToString(), 0);
                rcmbOrderRef.ShowSelectionPopup();
                return;
            }

            // Enter accepts the current choice and moves to the next top-level input control.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                SelectNextTopInuptControl(rcmbOrderRef);
                return;
            }
        }
        /// <summary>
        /// Moves focus to the order list and, once a party is chosen (ledger ID above 0), rebuilds
        /// the order-reference cache for that party; with no party the list is left as it is.
        /// </summary>
        private void rcmbOrderRef_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbOrderRef.DataGridsObject.Select();
            
            long currentPartyLedgerID = GetCurrentPartyLedgerID();
            if (currentPartyLedgerID > 0)
            {
                SetOrderReferenceCache(currentPartyLedgerID);
            }
        }

        /// <summary>
        /// Removes every product row whose Tag converts to true and, only if at least one was
        /// removed, renumbers the grid and recomputes the three totals. A null Tag converts to
        /// false, so such rows are kept.
        /// </summary>
        private void RemoveAutoSaleItemRowsNRecalculate()
        {
            bool bRemovedOne = false;

            // The bound is NewRowIndex, so the placeholder new row is never tested; it moves down
            // by one with each removal.
            for (int row = 0; row < dgvProducts.NewRowIndex; row++)
            {
                if (Convert.ToBoolean(dgvProducts.Rows[row].Tag))
                {
                    dgvProducts.Rows.Remove(dgvProducts.Rows[row]);
                    // Removing a row shifts later rows up, so the scan restarts from the top (the
                    // loop increment turns -1 into 0) instead of skipping the row that moved into
                    // this index.
                    row = -1;
                    bRemovedOne = true;
                }
            }

            if (bRemovedOne)
            {
                DGVUtil.ResetSLNoColumeValue(dgvProducts, PDC.SL);

                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
            }
        }

        /// <summary>
        /// Opens the product master dialog with the combo's search text and the document date so a
        /// missing product can be created. On OK the lookup list is refreshed with the filter "ID =
        /// n" for the saved product; the popup reopens whether or not anything was saved.
        /// </summary>
        private void vcmbProducts_InsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                string searchText = vcmbProducts.SearchText;
                ProductMasterForm pm = new ProductMasterForm(true, dtpDocDate.Value) { Product = searchText };
                var dr = pm.ShowDialog(this);
                // The wait cursor is only set after the modal dialog returns, covering the
                // refresh, and is reset in finally.
                Cursor.Current = Cursors.WaitCursor;

                if (dr == DialogResult.OK)
                {                        
                    string sProductID = pm.LastSavedID.ToString();
                    vcmbProducts.RefreshGridData("ID = " + sProductID, String.Empty);
                }
                vcmbProducts.ShowSelectionPopup();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbExMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMsg.AppendLine();
                    sbExMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExMsg.ToString(), REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Shows the history of the product in the lookup's current row, whose ID is read from the
        /// row's last cell. An empty cell or an ID of 0 or less opens nothing.
        /// </summary>
        private void vcmbProducts_DetailsButtonClick(object sender, EventArgs e)
        {
            try
            {
                string sProductID = vcmbProducts.GetLastCellTextCurrentRow();
                if (string.IsNullOrEmpty(sProductID))
                {
                    return;
                }

                long lProductID = MyCore.GetLong(sProductID);
                if (lProductID <= 0)
                {
                    return;
                }
                
                // The history form is shown modally with this form's font and disposed when it
                // closes.
                using (ProductHistory ph = new ProductHistory(lProductID))
                {
                    ph.Font = this.Font;
                    ph.ShowDialog(this);
                }

            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbExMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMsg.AppendLine();
                    sbExMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExMsg.ToString(), REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void vcmbProducts_RefreshButtonClick(object sender, EventArgs e)
        {
            vcmbProducts.RefreshGridData();
        }
        /// <summary>
        /// Applies a row picked in the product lookup to the product grid that hosts it. The last
        /// element of the row data is the product ID.
        /// </summary>
        private void vcmbProducts_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            try
            {
                // While the background worker is still loading a row, another pick is ignored so
                // two loads cannot run at once.
                if (bgwLoadControlData.IsBusy)
                {
                    return;
                }

                RDataGridView dgvParent = (RDataGridView)vcmbProducts.Parent;
                int iRowIndex = dgvParent.CurrentCell.RowIndex;

                string[] sSelectedRowData = e.SelectedRowData;
                long lProductID = Convert.ToInt64(sSelectedRowData[sSelectedRowData.Length - 1]);

                // An ID of 0 ends product entry: the cursor goes to the serial cell of the new
                // row, the lookup hides and focus moves to tab page 1 or on to save/print.
                if (lProductID == 0)
                {
                    dgvParent.CurrentCell = dgvParent.Rows[dgvParent.NewRowIndex].Cells[PDC.SL];
                    vcmbProducts.Visible = false;
                    FocusNextTabPageOrSavePrintButton(1);
                    return;
                }

                dgvParent.CurrentCell = dgvParent.Rows[iRowIndex].Cells[PDC.Product];

                MyItem item = dgvParent.CurrentCell.Value as MyItem;
                // Re-picking the product already in the cell skips the reload and just moves to
                // the next cell that is not flagged in `_bolArrProductColSkip`.
                if (item != null && item.MyLong == lProductID)
                {
                    vcmbProducts.Visible = false;
                    DocumentMethods.MoveFocusNextValidCell(dgvParent, dgvParent.CurrentCell.ColumnIndex, iRowIndex, _bolArrProductColSkip);
                    return;
                }

                // A different product is loaded into the row by the background worker, with the
                // Product column and the grid's name telling it where to write.
                LoadProductRowDataByWorker(lProductID, iRowIndex, PDC.Product, dgvParent.Name);
            }
            catch (System.Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbExMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMsg.AppendLine();
                    sbExMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExMsg.ToString(), REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        private void vcmbProducts_PopupClosed(object sender, EventArgs e)
        {
            vcmbProducts.Visible = false;
        }

        /// <summary>
        /// Handles Enter in the barcode box; other keys, and Enter while the worker is busy, are
        /// left alone. The trimmed text is written back to the box before it is used.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || bgwLoadControlData.IsBusy)
            {
                return;
            }

            e.SuppressKeyPress = true;

            string sBarCode = txtBarcode.Text.Trim();
            txtBarcode.Text = sBarCode;

            // With barcodes turned off or an empty box, focus moves to the next top control, or,
            // when the preference to skip document-level controls is on, straight into the first
            // valid cell of the product grid's new row.
            if (!_bolBarCodeEnabled || sBarCode.Length == 0)
            {
                if (!PreferenceSetting.Default.SaleSkipDocLevelControls)
                {
                    SelectNextTopInuptControl(txtBarcode);
                    return;
                }
                else
                {
                    dgvProducts.Focus();

                    DocumentMethods.MoveFocusNextValidCell(
                        dgvProducts, 0, dgvProducts.NewRowIndex, _bolArrProductColSkip);
                    return;
                }                
            }

            // A code made only of zeros, such as "000", ends scanning: the new row's serial cell
            // becomes current, the box is cleared and focus goes to tab page 0 or on to
            // save/print.
            if (System.Text.RegularExpressions.Regex.IsMatch(sBarCode, @"^0+$"))
            {
                dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];
                txtBarcode.Text = "";
                FocusNextTabPageOrSavePrintButton(0);
                return;
            }

            Dictionary<TranDocControl, object> dicControlValues = new Dictionary<TranDocControl, object>();
            long iDebitLedgerID = GetCurrentPartyLedgerID();
            // TagInt1 equal to 1 marks a debtor/creditor party; any other value is treated as
            // cash/bank.
            PartyType iPartyType = (rcmbPartyLedger.TagInt1 == 1)
                ? PartyType.DebtorsCredits : PartyType.CashBank;

            // The details carry the current party, party type and document date, and the discount
            // and tax master names passed as text; the barcode lookup then runs on the background
            // worker.
            SelectedProductDetails spd = new SelectedProductDetails(null, null, 0, iDebitLedgerID,
                iPartyType, dtpDocDate.Value, "SaleDiscountMaster", "SaleTaxMaster", -1, PDC.Product);
            // A scan made while the exchange tab is shown is flagged for the second product grid.
            spd.IsSecondGridProduct = (tabControl.SelectedTab == tbpExchange);
            spd.Barcode = sBarCode;
            // Whether Ctrl was held during the Enter is passed on with the scan.
            spd.BarcodeScanedWithControlKey = e.Control;

            dicControlValues.Add(TranDocControl.ProductDetailsGrid, spd);            
            RunBackgroundWorker("", false, false, bgwLoadControlData, dicControlValues);
        }
        /// <summary>
        /// Opens the party list with the current party's row preselected, matched on column 4.
        /// </summary>
        private void rcmbPartyLedger_Enter(object sender, EventArgs e)
        {
            DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, GetCurrentPartyLedgerID().ToString(), 4);
            rcmbPartyLedger.ShowSelectionPopup();
        }
        /// <summary>
        /// Down reopens the party list on the current party, as on Enter; Return moves to the next
        /// top-level input control. Both keys are suppressed so the control does not also act on
        /// them.
        /// </summary>
        private void rcmbPartyLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, GetCurrentPartyLedgerID().ToString(), 4);
                rcmbPartyLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(rcmbPartyLedger);
                e.SuppressKeyPress = true;
                return;
            }
        }
    }
}
