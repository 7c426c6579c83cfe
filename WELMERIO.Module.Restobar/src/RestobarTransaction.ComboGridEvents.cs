/*
 * Event handlers that move the cashier through a restaurant order and billing form. They cover the
 * waiter, party ledger and term-ledger selection popups, the table status grid, the bill line
 * grid, the term details grid and a few date and number fields. The waiter selection hands focus
 * to product entry. The party ledger selection fills the ledger fields, starts a background lookup
 * of contact details and can reload the bill lines. The term-ledger popup is an overlay that
 * CellEnter places over the Ledger cell of dgvTermDetails, and its selection handler writes the
 * chosen ledger back into that cell. The table status grid starts a row drag on MouseDown and
 * turns a drop on another row into a table merge.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using Microsoft.Win32;

using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;


#endregion

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region Private Utility Methods

        /// <summary>
        /// Supplies cell values for the product grid from a paged cache. LoadCachePage makes sure
        /// the page holding e.RowIndex is loaded and returns that row's offset inside
        /// CacheDataTable, and the value is then read at that offset and column. Errors are only
        /// logged here, with no message box.
        /// </summary>
        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While this flag is set, every cell gets an empty string and the cache is not
                // touched.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                // The cache table is read only after this call, so the returned offset applies to
                // the page just loaded and not to the absolute grid row.
                int intRowOffsetIndex = _productCache.LoadCachePage(e.RowIndex);
                DataTable dtbCacheValue = _productCache.CacheDataTable;
                // An empty cache table gives an empty string instead of indexing a row that does
                // not exist.
                if (dtbCacheValue.Rows.Count > 0)
                {
                    e.Value = dtbCacheValue.Rows[intRowOffsetIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception SysEx)
            {
                // The error text is the exception message, plus the inner exception message on its
                // own line when there is one.
                StringBuilder sbErr = new StringBuilder(SysEx.Message);
                if (SysEx.InnerException != null)
                {
                    sbErr.AppendLine().AppendLine(SysEx.InnerException.Message);
                }
                _logHandler.LogEvent(sbErr.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #region Handler for Control Events

        /// <summary>
        /// Down preselects the popup row whose column 1 matches Text3 and opens the popup. Return
        /// with empty text goes straight to product entry. With text, FindSetWaiterByName must
        /// succeed first, or the text stays selected for retyping and the waiter-field timer
        /// starts.
        /// </summary>
        private void rcmbWaiter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;

                // Column 1 is the same column the list-selected handler copies into Text3, so the
                // current waiter comes up highlighted.
                DGVUtil.SetSelectedDGVRow(rcmbWaiter.DataGridsObject, rcmbWaiter.Text3, 1);

                rcmbWaiter.ShowSelectionPopup();
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;

                if (rcmbWaiter.Text1.Length == 0)
                {
                    rcmbProducts.TextBox1.Select();

                    // The product popup opens on its own only when RestobarPopupProductSelection
                    // is on. Otherwise only the product text box gets focus.
                    if (RestobarSetting.Default.RestobarPopupProductSelection)
                    {
                        rcmbProducts.ShowSelectionPopup();
                    }
                }
                else
                {
                    if (FindSetWaiterByName(rcmbWaiter.Text1))
                    {
                        rcmbProducts.TextBox1.Select();

                        if (RestobarSetting.Default.RestobarPopupProductSelection)
                        {
                            rcmbProducts.ShowSelectionPopup();
                        }
                    }
                    else
                    {
                        rcmbWaiter.TextBox1.SelectAll();

                        tmrAnimateWaiterField.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected waiter row into the combo: column 1 goes to Text3 and column 0 to
        /// Text2, and Text1 is cleared. Focus then moves to product entry. The finally block clears
        /// and hides the search box on every path, including the early return.
        /// </summary>
        private void rcmbWaiter_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvGrid = rcmbWaiter.DataGridsObject;

                // With no rows there is nothing to read from SelectedRows, so the handler only
                // moves on to product entry.
                if (dgvGrid.RowCount == 0)
                {
                    rcmbProducts.TextBox1.Select();

                    if (RestobarSetting.Default.RestobarPopupProductSelection)
                    {
                        rcmbProducts.ShowSelectionPopup();
                    }

                    return;
                }

                rcmbWaiter.Text1 = string.Empty;

                string strData = MyCore.Trim(dgvGrid.SelectedRows[0].Cells[1].FormattedValue);
                rcmbWaiter.Text3 = strData;

                strData = MyCore.Trim(dgvGrid.SelectedRows[0].Cells[0].FormattedValue);
                rcmbWaiter.Text2 = strData;

                rcmbProducts.TextBox1.Select();

                if (RestobarSetting.Default.RestobarPopupProductSelection)
                {
                    rcmbProducts.ShowSelectionPopup();
                }
            }
            catch (Exception SysEx)
            {
                Msg.ShowError(SysEx.Message);
                StringBuilder sbErr = new StringBuilder(SysEx.Message);
                if (SysEx.InnerException != null)
                {
                    sbErr.AppendLine().AppendLine(SysEx.InnerException.Message);
                }
                _logHandler.LogEvent(sbErr.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbWaiter.SetSearchMessage(string.Empty, Color.Blue);
                rcmbWaiter.SearchTextBox.Text = string.Empty;
                rcmbWaiter.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// The popup opens only when InitWaiterList reports that the list was reloaded.
        /// </summary>
        private void rcmbWaiter_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            if (InitWaiterList())
            {
                rcmbWaiter.ShowSelectionPopup();
            }
        }

        /// <summary>
        /// Down preselects the popup row whose column 4 holds the current ledger id in Text3 and
        /// opens the popup. Return moves on to the billing table reference.
        /// </summary>
        private void rcmbPartyLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;

                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, 4);

                rcmbPartyLedger.ShowSelectionPopup();
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;

                cmbTableRefBilling.Focus();
            }
        }

        /// <summary>
        /// Applies a chosen party ledger. Column 4 holds the ledger id, column 0 the name and
        /// column 1 the ledger kind. If the same ledger is picked again, nothing is reloaded and
        /// focus jumps to the default save button. An empty id or "0" resets the combo to the "A/C"
        /// placeholder with id "0".
        /// </summary>
        private void rcmbPartyLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvGrid = rcmbPartyLedger.DataGridsObject;
                if (dgvGrid.RowCount >= 1)
                {
                    string strData = MyCore.Trim(dgvGrid.SelectedRows[0].Cells[4].FormattedValue);

                    // Re-picking the current ledger goes straight to Save or Save and Print,
                    // whichever IsBillingDefaultSaveActionSavePrint selects.
                    if (strData == rcmbPartyLedger.Text3)
                    {
                        if (IsBillingDefaultSaveActionSavePrint())
                        {
                            cmdSavePrintBillGen.Focus();
                        }
                        else
                        {
                            cmdSaveBillGen.Focus();
                        }
                        return;
                    }

                    if (strData.Length > 0 && strData != "0")
                    {
                        rcmbPartyLedger.Text3 = strData;

                        // The id is converted only after the empty and "0" checks. Text that is
                        // not a number throws here, and the catch shows and logs it.
                        long lngLedgerId = Convert.ToInt64(strData);

                        strData = MyCore.Trim(dgvGrid.SelectedRows[0].Cells[0].FormattedValue);
                        rcmbPartyLedger.Text1 = strData;

                        // strData now holds column 1, so the Debtor/Creditor test below checks the
                        // ledger kind, not the id.
                        strData = MyCore.Trim(dgvGrid.SelectedRows[0].Cells[1].FormattedValue);
                        rcmbPartyLedger.Text2 = strData;

                        // The contact fields are cleared first so details from the previous party
                        // never stay visible while the lookup runs or when it is skipped.
                        txtName.Text = string.Empty;
                        txtPhone.Text = string.Empty;
                        txtAddress.Text = string.Empty;

                        // The lookup starts only when no earlier lookup is still running and the
                        // additional-data panel is visible.
                        if (!bgwLoadAdditionalPartyData.IsBusy && gtlpAdditionalPartyData.Visible)
                        {
                            if (strData == "Debtor" || strData == "Creditor")
                            {
                                // The ledger id goes to the worker. The completion handler
                                // compares the returned id with Text3 and drops results for a
                                // ledger that is no longer selected.
                                bgwLoadAdditionalPartyData.RunWorkerAsync(lngLedgerId);
                            }
                        }

                        // Bill lines are reloaded when the grid is empty, or when GST rules, VAT
                        // or discounts are on, because those can depend on the party.
                        if (dgvBillGenData.Rows.Count == 0 || _bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled || _bolDiscountEnabled)
                        {
                            LoadBillGenerationData();
                        }

                        cmbTableRefBilling.Focus();
                    }
                    else
                    {
                        rcmbPartyLedger.Text1 = "A/C";
                        rcmbPartyLedger.Text2 = string.Empty;
                        rcmbPartyLedger.Text3 = "0";
                    }
                }
            }
            catch (Exception SysEx)
            {
                Msg.ShowError(SysEx.Message);
                StringBuilder sbErr = new StringBuilder(SysEx.Message);
                if (SysEx.InnerException != null)
                {
                    sbErr.AppendLine().AppendLine(SysEx.InnerException.Message);
                }
                _logHandler.LogEvent(sbErr.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbPartyLedger.SetSearchMessage(string.Empty, Color.Blue);
                rcmbPartyLedger.SearchTextBox.Text = string.Empty;
                rcmbPartyLedger.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// The party ledger list is reloaded for the chosen filter, and the popup reopens only if
        /// the reload succeeds.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, FilterOption e)
        {
            if (InitBillGeneratePartyLedger())
            {
                rcmbPartyLedger.ShowSelectionPopup();
            }
        }

        /// <summary>
        /// Raises the party creation request, passing the current search text. When the request
        /// reports a saved id above zero, the list is reloaded and the new party preselected by its
        /// id in column 4. The popup reopens either way.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Focus();

            var evnArg = new WELMERIO.Core.Util.StructProvider.PartyLedgerCreateRequestedEventArgs(rcmbPartyLedger.SearchTextBox.Text, true);

            OnPartyLedgerCreateRequested(evnArg);

            if (evnArg.SavedPartyID > 0)
            {
                InitBillGeneratePartyLedger();

                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, evnArg.SavedPartyID.ToString(), 4);
            }

            rcmbPartyLedger.ShowSelectionPopup();
        }

        /// <summary>
        /// Entering the combo opens the popup with the current ledger preselected, except when
        /// Text2 is "Cash".
        /// </summary>
        private void rcmbPartyLedger_Enter(object sender, EventArgs e)
        {
            if (rcmbPartyLedger.Text2 != "Cash")
            {
                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, 4);
                rcmbPartyLedger.ShowSelectionPopup();
            }
        }

        private void rcmbPartyLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            if (InitBillGeneratePartyLedger())
            {
                rcmbPartyLedger.ShowSelectionPopup();
            }
        }

        /// <summary>
        /// The term-ledger combo is only an overlay over the Ledger cell, so closing it without a
        /// choice just hides it.
        /// </summary>
        private void rcmbTDLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbTDLedger.Visible = false;
        }

        /// <summary>
        /// Writes the chosen ledger into the current term details row as a MyItem built from the
        /// name in column 0 and the id in column 3. It then moves the current cell to Description
        /// on the same row and hides the overlay.
        /// </summary>
        private void rcmbTDLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvGrid = rcmbTDLedger.DataGridsObject;

                // The row is captured before CurrentCell is reassigned, so both later cell moves
                // stay on the row being edited.
                int rowIndex = dgvTermDetails.CurrentCell.RowIndex;

                if (dgvGrid.SelectedRows.Count > 0)
                {
                    dgvTermDetails.CurrentCell = dgvTermDetails.Rows[rowIndex].Cells[_TDC.Ledger];

                    // Column 3 must hold a whole number. Convert.ToInt64 throws otherwise, and the
                    // catch only logs the error.
                    MyItem item = new MyItem(MyCore.Trim(dgvGrid.SelectedRows[0].Cells[0].FormattedValue),
                                             Convert.ToInt64(dgvGrid.SelectedRows[0].Cells[3].FormattedValue));

                    rcmbTDLedger.Text1 = item.MyString;
                    dgvTermDetails.CurrentCell.Value = item;
                    
                    // [NOTE] dgv.NewRowIndex is still -1 if called within event, so refresh edit state to check if dgv.CurrentRow is newrow
                    if (dgvTermDetails.CurrentRow.IsNewRow)
                    {
                        dgvTermDetails.NotifyCurrentCellDirty(true);
                        dgvTermDetails.NotifyCurrentCellDirty(false);
                    }

                    // Rows[0] exists because a row is selected. When the next Ledger cell holds no
                    // MyItem, CellEnter does not preselect, so the popup then starts on its first
                    // row.
                    dgvGrid.Rows[0].Cells[0].Selected = true;
                    dgvTermDetails.CurrentCell = dgvTermDetails[_TDC.Description, rowIndex];
                }
                rcmbTDLedger.SetSearchMessage(string.Empty, Color.Blue);
                rcmbTDLedger.SearchTextBox.Text = string.Empty;
                rcmbTDLedger.SearchTextBox.Visible = false;
                rcmbTDLedger.Visible = false;
            }
            catch (Exception SysEx)
            {
                StringBuilder sbErr = new StringBuilder(SysEx.Message);
                if (SysEx.InnerException != null)
                {
                    sbErr.AppendLine().AppendLine(SysEx.InnerException.Message);
                }
                _logHandler.LogEvent(sbErr.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Focuses the popup grid and reloads the term ledgers.
        /// </summary>
        private void rcmbTDLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Focus();
            LoadTermLedger();
        }

        private void dgvTableStatus_DoubleClick(object sender, EventArgs e)
        {
            UpdateTableDetails(true);
        }

        // Merging tables (Added with DragDrop)
        private void dgvTableStatus_DragDrop(object sender, DragEventArgs e)
        {
            // Only a DataGridViewRow payload is accepted, which is what MouseDown on this grid
            // starts.
            if (!e.Data.GetDataPresent(typeof(DataGridViewRow))) return;

            DataGridViewRow draggedRow = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));

            // Drop coordinates arrive in screen space and must be converted before hit-testing the
            // grid.
            Point cp = dgvTableStatus.PointToClient(new Point(e.X, e.Y));

            var hitTest = dgvTableStatus.HitTest(cp.X, cp.Y);

            // A drop outside any row, such as on a header or empty space, does nothing, and so
            // does dropping a row onto itself.
            if (hitTest.RowIndex < 0) return;

            DataGridViewRow targetRow = dgvTableStatus.Rows[hitTest.RowIndex];
            if (targetRow == null || draggedRow.Equals(targetRow)) return;

            string draggedTableRef = draggedRow.Cells[colTableStatusTableRef.Index].FormattedValue.ToString();
            string targetTableRef = targetRow.Cells[colTableStatusTableRef.Index].FormattedValue.ToString();
            
            // Service place ids come from the cell Value, while table references come from
            // FormattedValue, the text shown to the user.
            long draggedSPlaceID = Convert.ToInt64(draggedRow.Cells[colTableStatusServicePlaceID.Index].Value);
            long targetSPlaceID = Convert.ToInt64(targetRow.Cells[colTableStatusServicePlaceID.Index].Value);
            
            // Validate same ServicePlaceID
            if(draggedSPlaceID != targetSPlaceID)
            {
                Msg.ShowWarning("Cannot merger tables having " + _sKBOTName + " of different service places");
                return;
            }

            // Only Yes continues. No and Cancel both leave the tables unchanged.
            DialogResult dlgRes = Msg.AskQuestion(string.Format("Merger table {0} to table {1}?", draggedTableRef, targetTableRef), MessageBoxButtons.YesNoCancel);
            if (dlgRes != DialogResult.Yes) return;

            DBH dbh = null;
            try
            {
                // The merge uses its own connection, which the finally block closes whether the
                // merge returns, fails or throws.
                dbh = new DBH("Table Merge Connection", true);

                // The dragged table's service place is passed, which equals the target's after the
                // check above. The grid is refreshed only when the merge reports success.
                if (RestobarUtil.PerformTableMerge(dbh, _restobarMode, draggedTableRef, targetTableRef, draggedSPlaceID))
                {
                    RefreshTableStatusGrid(100);
                }
            }
            catch (Exception ex)
            {
                // Failures are both logged and shown to the user.
                _logHandler.LogException(ex);
                Msg.ShowError(ex.Message);
            }
            finally
            {
                if (dbh != null) dbh.CloseConnection();
            }
        }

        private void dgvTableStatus_DragEnter(object sender, DragEventArgs e)
        {
            // Any payload other than a grid row gets DragDropEffects.None, so the no-drop cursor
            // shows over the grid.
            if (e.Data.GetDataPresent(typeof(DataGridViewRow))) e.Effect = DragDropEffects.Move;
            else e.Effect = DragDropEffects.None;
        }

        private void dgvTableStatus_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a single left press starts a drag, so the second press of a double-click
            // (Clicks == 2) is not turned into one. DoDragDrop blocks until the drop ends.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                var hitTest = dgvTableStatus.HitTest(e.X, e.Y);
                if (hitTest.RowIndex >= 0)
                {
                    DataGridViewRow draggedRow = dgvTableStatus.Rows[hitTest.RowIndex];
                    if (draggedRow != null) dgvTableStatus.DoDragDrop(draggedRow, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Shows the running-duration column as a day/hour/minute string built from a whole number
        /// of minutes. Other columns and header rows are left alone.
        /// </summary>
        private void dgvTableStatus_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skip if not the target column or row
            if (e.ColumnIndex != colTableStatusRunningDuration.Index || e.RowIndex < 0)
                return;

            // Get the value of the cell
            var rawValue = dgvTableStatus[e.ColumnIndex, e.RowIndex].Value;
            // A null value keeps the grid's default formatting.
            if (rawValue == null)
                return;

            // Try to parse to integer
            if (!int.TryParse(rawValue.ToString(), out int totalMinutes) || totalMinutes == 0)
            {
                // Text that is not a whole number, such as "abc", and a value of 0 both display as
                // "0m".
                e.Value = "0m";
                return;
            }

            e.Value = DateUtil.GetDayHourMinFormatString(totalMinutes);
        }
        

        /// <summary>
        /// Delete in the order items grid runs the same delete as the context menu item, passing
        /// the key event as its EventArgs.
        /// </summary>
        private void dgvKBOTItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.SuppressKeyPress = true;

                tsmiDeleteKBOTEnteredItem_Click(sender, e);
            }
        }

        private void dgvBillGenData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;

            DataGridViewCell objCell = dgvBillGenData[colIndex, rowIndex];

            // The discount dialog opens only when discounts are enabled. The tax dialog needs GST
            // rules or VAT.
            if (colIndex == colDiscBillGenerate.Index && _bolDiscountEnabled)
            {
                double dblProdVal = Convert.ToDouble(dgvBillGenData[colProdValBillGenerate.Index, rowIndex].FormattedValue);

                LIDataCollection objDiscCollection = dgvBillGenData[colDiscBillGenerate.Index, rowIndex].Tag as LIDataCollection;

                Point pnLoc = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmDiscDialog, dgvBillGenData[colDiscBillGenerate.Index, rowIndex]);

                _frmDiscDialog.SetDialogData(dblProdVal, chkWarnBillGenerate.Checked, objDiscCollection, pnLoc, false);
                _frmDiscDialog.ShowDialog(this);
            }
            else if (colIndex == colTaxBillGenerate.Index)
            {
                if (_bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled)
                {
                    double dblProdVal = Convert.ToDouble(dgvBillGenData[colProdValBillGenerate.Index, rowIndex].FormattedValue);

                    double dblDiscVal = Convert.ToDouble(dgvBillGenData[colDiscBillGenerate.Index, rowIndex].FormattedValue);
                    // Taxable value is product value minus discount, rounded to 2 places: 500 with
                    // a 50 discount gives 450.
                    double dblTaxableVal = Math.Round(dblProdVal - dblDiscVal, 2);

                    double dblQty = Convert.ToDouble(dgvBillGenData[colQtyBillGenerate.Index, rowIndex].FormattedValue);
                    // The MRP total is the unit MRP times quantity, rounded to 2 places: 120 × 3
                    // gives 360. The same figure is passed as both MRP arguments.
                    double dblMRP = Math.Round(Convert.ToDouble(dgvBillGenData[colMRPBillGenerate.Index, rowIndex].FormattedValue) * dblQty, 2);
                    double dblMRPVal = dblMRP;

                    LIDataCollection objTaxCollection = dgvBillGenData[colTaxBillGenerate.Index, rowIndex].Tag as LIDataCollection;

                    Point pnLoc = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmTaxDialog, dgvBillGenData[colTaxBillGenerate.Index, rowIndex]);

                    _frmTaxDialog.SetDialogData(dblProdVal, dblTaxableVal, dblMRP, dblMRPVal, chkWarnBillGenerate.Checked, _bolInclusiveTaxDocument, objTaxCollection, pnLoc, false);
                    _frmTaxDialog.ShowDialog(this);
                }
            }
        }

        private void dgvBillGenData_Leave(object sender, EventArgs e)
        {
            dgvBillGenData.ClearSelection();
        }

        /// <summary>
        /// Delete on the SL column removes the selected term entry. Return or Tab on the Amount
        /// cell of the new row with a zero amount ends term entry and jumps to the default save
        /// button instead of moving within the grid.
        /// </summary>
        private void dgvTermDetails_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Without a current cell there is no column or row to test, so the key is left to
                // the grid.
                if (dgvTermDetails.CurrentCell == null) return;
                
                if (e.KeyCode == Keys.Delete && dgvTermDetails.CurrentCell.ColumnIndex == _TDC.SL)
                {
                    e.SuppressKeyPress = true;

                    DeleteSelectedTermDetailsEntry();
                }
                else if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
                {
                    if (dgvTermDetails.CurrentCell.ColumnIndex == _TDC.Amount && dgvTermDetails.CurrentCell.RowIndex == dgvTermDetails.NewRowIndex)
                    {
                        // A non-zero amount on the new row lets Return or Tab keep their normal
                        // grid behaviour.
                        if (MyCore.GetDouble(dgvTermDetails.CurrentCell.FormattedValue) == 0.0)
                        {
                            e.SuppressKeyPress = true;

                            if (IsBillingDefaultSaveActionSavePrint())
                            {
                                cmdSavePrintBillGen.Focus();
                            }
                            else
                            {
                                cmdSaveBillGen.Focus();
                            }
                        }
                    }
                }
            }
            catch (Exception SysEx)
            {
                StringBuilder sbErr = new StringBuilder(SysEx.Message);
                if (SysEx.InnerException != null)
                {
                    sbErr.AppendLine().AppendLine(SysEx.InnerException.Message);
                }
                _logHandler.LogEvent(sbErr.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }
        
        /// <summary>
        /// Places the term-ledger combo exactly over the Ledger cell, matching the row height,
        /// column width and cell position, then opens its popup. This happens only while the grid
        /// itself has focus.
        /// </summary>
        private void dgvTermDetails_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvTermDetails.Focused && dgvTermDetails.CurrentCell.ColumnIndex == _TDC.Ledger)
            {
                rcmbTDLedger.Height = dgvTermDetails.CurrentRow.Height;
                rcmbTDLedger.Width = dgvTermDetails.Columns[_TDC.Ledger].Width;
                rcmbTDLedger.Location = dgvTermDetails.GetCellDisplayRectangle(_TDC.Ledger, e.RowIndex, false).Location;
                rcmbTDLedger.Visible = true;

                // An existing ledger shows its name and is preselected by its id in column 3, the
                // same column its MyItem id was taken from. An empty cell shows blank text.
                MyItem objLedger = dgvTermDetails.CurrentCell.Value as MyItem;
                if (objLedger != null)
                {
                    rcmbTDLedger.Text1 = objLedger.MyString;
                    DGVUtil.SetSelectedDGVRow(rcmbTDLedger.DataGridsObject, objLedger.MyLong.ToString(), 3);
                }
                else
                {
                    rcmbTDLedger.Text1 = string.Empty;
                }

                rcmbTDLedger.ShowSelectionPopup();
            }
        }

        /// <summary>
        /// Keeps Percent and Amount in step against the product total in lblProdValueTotal. If
        /// either number does not parse, the other cell stays as it is.
        /// </summary>
        private void dgvTermDetails_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int colIndex = e.ColumnIndex;

            double dblPercent, dblAmount, dblTotal;
            if (colIndex == _TDC.Percent)
            {
                if (!double.TryParse(dgvTermDetails[colIndex, e.RowIndex].Value.ToString(), out dblPercent) || !double.TryParse(lblProdValueTotal.Text, out dblTotal)) return;

                // With a total of 2000, a Percent of 5 writes an Amount of "100.00". Writing
                // Amount also fires CellValueChanged, which updates the totals.
                dblAmount = dblTotal * dblPercent / 100;
                dgvTermDetails[_TDC.Amount, e.RowIndex].Value = string.Format("{0:0.00}", dblAmount);

            }
            else if (colIndex == _TDC.Amount)
            {
                if (!double.TryParse(dgvTermDetails[colIndex, e.RowIndex].Value.ToString(), out dblAmount) || !double.TryParse(lblProdValueTotal.Text, out dblTotal)) return;

                // A zero total writes a Percent of "0.00" instead of dividing by zero. Otherwise
                // an Amount of 150 on 2000 gives "7.50".
                if (dblTotal == 0)
                {
                    dgvTermDetails[_TDC.Percent, e.RowIndex].Value = "0.00";
                }
                else
                {
                    dblPercent = dblAmount / dblTotal * 100;
                    dgvTermDetails[_TDC.Percent, e.RowIndex].Value = string.Format("{0:0.00}", dblPercent);
                }
            }
        }

        /// <summary>
        /// Recomputes term and net totals when Sign or Amount changes on a committed row. Percent
        /// changes reach the totals only through the Amount that CellEndEdit writes.
        /// </summary>
        private void dgvTermDetails_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == _TDC.Sign || e.ColumnIndex == _TDC.Amount)
            {
                if (e.RowIndex >= 0 && e.RowIndex != dgvTermDetails.NewRowIndex)
                {
                    UpdateTermNNetTotal();
                }
            }
        }

        private void dgvTermDetails_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int rowIndex = e.RowIndex;

            // SL is the row index plus one, so index 2 shows 3. Percent and Amount start at
            // "0.00".
            dgvTermDetails.Rows[rowIndex].Cells[_TDC.SL].Value = rowIndex + 1;
            dgvTermDetails.Rows[rowIndex].Cells[_TDC.Percent].Value = "0.00";
            dgvTermDetails.Rows[rowIndex].Cells[_TDC.Amount].Value = "0.00";
        }

        /// <summary>
        /// Runs on the worker thread and must not touch controls. It reads contact name, city,
        /// phone and id from GLedger for the ledger id and returns the table as e.Result. The id is
        /// a long, so only a number is formatted into the query.
        /// </summary>
        private void bgwLoadAdditionalPartyData_DoWork(object sender, DoWorkEventArgs e)
        {
            long lngLedgerId = MyCore.GetLong(e.Argument);

            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("SELECT vContactName,");
            sbQuery.AppendLine("       vCity,");
            sbQuery.AppendLine("       vPhone,");
            sbQuery.AppendLine("       iLedgerID ");
            sbQuery.AppendLine("FROM GLedger");
            sbQuery.AppendFormat("WHERE(iLedgerID = {0}); \r\n", lngLedgerId);

            using (DBH dbh = new DBH(true))
            {
                DataTable dtb = dbh.GetInitedDataTableObject(sbQuery.ToString(), true);
                e.Result = dtb;
            }
        }

        /// <summary>
        /// Runs after the lookup and fills the contact fields. A worker error is rethrown only so
        /// the catch logs it.
        /// </summary>
        private void bgwLoadAdditionalPartyData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                DataTable dtb = e.Result as DataTable;
                // An empty result, or a ledger id that no longer matches Text3 because another
                // party was picked meanwhile, leaves the fields blank.
                if (dtb == null || dtb.Rows.Count == 0 || dtb.Rows[0]["iLedgerID"].ToString() != rcmbPartyLedger.Text3) return;

                txtName.Text = dtb.Rows[0]["vContactName"].ToString();
                txtPhone.Text = dtb.Rows[0]["vPhone"].ToString();
                // The city column is what fills the address box.
                txtAddress.Text = dtb.Rows[0]["vCity"].ToString();
            }
            catch (Exception SysEx)
            {
                StringBuilder sbErr = new StringBuilder(SysEx.Message);
                if (SysEx.InnerException != null)
                {
                    sbErr.AppendLine().AppendLine(SysEx.InnerException.Message);
                }
                _logHandler.LogEvent(sbErr.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        private void dtpKBOTDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;

                cmbTableRef.Focus();
            }
        }

        private void dtpKBOTDate_Leave(object sender, EventArgs e)
        {
            // The next order serial is re-read from the database when the date is editable and the
            // licence is not multi-user.
            if (dtpKBOTDate.Enabled && !LicenseSetting.Default.MultiUser)
            {
                InitNextKBOTSLFromDB();
            }
        }
        
        private void dtpBillGenDate_Enter(object sender, EventArgs e)
        {
            // The date on entry is kept in Tag so Leave can tell whether it changed.
            dtpBillGenDate.Tag = dtpBillGenDate.Value;
        }

        private void dtpBillGenDate_Leave(object sender, EventArgs e)
        {
            // Bill lines are reloaded only when discounts are on, the date actually changed and
            // there are lines to reprice.
            if (_bolDiscountEnabled && RUtility.ToDateTime(dtpBillGenDate.Tag) != dtpBillGenDate.Value && dgvBillGenData.Rows.Count > 0)
            {
                LoadBillGenerationData();
            }
        }

        private void dtpKBOTDate_ValueChanged(object sender, EventArgs e)
        {
            // Both date pickers drive the same lock-period label, so it reflects whichever date
            // changed last.
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                                           CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpKBOTDate.Value);
        }

        private void dtpBillGenDate_ValueChanged(object sender, EventArgs e)
        {
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                                           CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpBillGenDate.Value);
        }

        private void numQty_Leave(object sender, EventArgs e)
        {
            // Trimmed text that is still non-empty updates the line total. Blank text leaves the
            // total as it was.
            numQty.Text = numQty.Text.Trim();
            if (numQty.Text.Length > 0)
            {
                UpdateItemTotalAmount();
            }
        }

        private void numQty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;

                if (numRate.Text.Length == 0 || Convert.ToDouble(numRate.Text) == 0)
                {
                    numRate.ReadOnly = false;
                    numRate.Focus();
                    return;
                }

                cmdAddItem.Focus();
            }
        }

        private void numRate_Leave(object sender, EventArgs e)
        {
            // As with quantity, only non-empty trimmed text updates the line total.
            numRate.Text = numRate.Text.Trim();
            if (numRate.Text.Length > 0)
            {
                UpdateItemTotalAmount();
            }
        }

        private void numRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;

                // Return on the rate goes straight to the add button.
                cmdAddItem.Focus();
            }
        }

        private void numAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;

                // Return on the amount also goes to the add button.
                cmdAddItem.Focus();
            }
        }

        #endregion
    }
}
