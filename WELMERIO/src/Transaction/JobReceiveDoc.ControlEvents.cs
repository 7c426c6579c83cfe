/*
 * Event handlers for a document-entry form with two grids: products and cash-book receipts. A
 * product row is filled from a barcode lookup or from a virtual-mode product popup, and each
 * cash-book row gets a ledger chosen from a second popup. Both paths resolve an ID and then either
 * move focus on, flag the entry, or fill the row. Startup runs on bgwStartupInit, which creates
 * the shared _dbh connection, the _productCache and the remarks list before its completion handler
 * builds the controls and loads a document. Later handlers read _dbh, _productCache and
 * _fmCurrentFormMode, so they rely on that startup having finished.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Shared.SQLClient;

using WELMERIO.Core.RUtil;

using WELMERIO.Core.SettingProvider;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;


using WELMERIO.Core.DocTran;

using WELMERIO.Controls.Custom;

using WELMERIO.Data.Structure;

using System.Threading;


namespace WELMERIO.Forms.Transaction
{
    public partial class JobReceiveDoc : FormExtended
    {
        #region PRODUCT

        /// <summary>
        /// Handles Tab/Return navigation and Delete on the serial column of the product grid.
        /// Nothing happens in read mode or when there is no current cell. Exceptions are only
        /// logged here, with no message shown.
        /// </summary>
        private void dgvProducts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.CurrentCell == null)
                {
                    return;
                }
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
                {
                    // Suppressing the key press stops the grid's own Tab/Return move, so focus
                    // goes only where this handler sends it.
                    e.SuppressKeyPress = true;
                    int iCol = dgvProducts.CurrentCell.ColumnIndex;
                    int iRow = dgvProducts.CurrentCell.RowIndex;
                    if (iCol == PDC.BarcodeSearch)
                    {
                        // A barcode lookup runs only while the barcode cell is still being edited.
                        // Otherwise control falls through to the ordinary focus move below.
                        if (dgvProducts.CurrentCell.IsInEditMode)
                        {
                            // EditedFormattedValue is read because the typed barcode is not yet
                            // committed to the cell's Value while editing.
                            string sBarcode = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);
                            // The returned ID picks one of three branches. Zero moves focus out of
                            // the product grid, a negative value flags the barcode cell, and a
                            // positive value loads that product into the row.
                            long lRetProductID = DocumentMethods.GetProductIDFromBarcode(_dbh, sBarcode, YesNoOther.Other, YesNoOther.No);
                            // Moving the current cell to the serial column leaves the barcode cell
                            // before any branch runs, which ends its edit.
                            dgvProducts.CurrentCell = dgvProducts.Rows[iRow].Cells[PDC.SL];
                            if (lRetProductID == 0)
                            {
                                // When Panel2 is collapsed the cash-book grid is hidden, so focus
                                // goes to the save or save-print button chosen by
                                // OrderReceiveDefaultSaveActionIndex. Otherwise it goes to the new
                                // row of the cash-book grid.
                                if (splitBase.Panel2Collapsed)
                                {
                                    DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.OrderReceiveDefaultSaveActionIndex);
                                }
                                else
                                {
                                    dgvCashBookReceive[colCBRSL.Index, dgvCashBookReceive.NewRowIndex].Selected = true;
                                    dgvCashBookReceive.Focus();
                                }
                            }
                            else if (lRetProductID < 0)
                            {
                                // The cell is painted red and tmrReselectRowBarcode is enabled;
                                // the red cell is the only feedback, with no message box.
                                dgvProducts[PDC.BarcodeSearch, iRow].Style.BackColor = Color.Red;
                                tmrReselectRowBarcode.Enabled = true;
                            }
                            else
                            {
                                // The product ID, the grid row and PDC.Product are handed to
                                // LoadProductRowDataByWorker, and this handler returns without
                                // moving focus itself.
                                LoadProductRowDataByWorker(lRetProductID, iRow, PDC.Product);
                            }
                            return;
                        }
                    }
                    // Reached for any column other than the barcode column, and for a barcode cell
                    // that is not in edit mode.
                    DocumentMethods.MoveFocusNextValidCell(dgvProducts, iCol, iRow);
                }
                else if (e.KeyCode == Keys.Delete && dgvProducts.CurrentCell.OwningColumn == colSL)
                {
                    // Deletion applies only when the current cell is in the serial column. The
                    // checkbox state is passed along as the confirmation flag.
                    DeleteCurrentProductRow(chkConfirmation.Checked);
                }
            }
            catch (Exception ex)
            {
                // The log text is the exception message, followed by the inner exception's message
                // on a new line when there is one. It is recorded with the method and class names.
                StringBuilder logMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    logMsg.AppendLine();
                    logMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(logMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Having any DataError handler stops the DataGridView from showing its default error
        /// dialog, so bad cell values are silently ignored.
        /// </summary>
        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Do nothing
        }

        private void dgvProducts_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cell validation is delegated to MyItem.ResolveDGVMyItemComboIssue with the grid's
            // own sender and event args.
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        #endregion

        #region PRODUCT LIST SELECTION

        /// <summary>
        /// Closing the product popup without a choice only hides the combo and leaves the grid row
        /// untouched.
        /// </summary>
        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbProducts.Visible = false;
        }

        /// <summary>
        /// Applies the product picked in the popup list to the current product-grid row.
        /// </summary>
        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset in the finally block, including after the early returns
                // below.
                Cursor.Current = Cursors.WaitCursor;
                DataGridView dgvList = rcmbProducts.DataGridsObject;
                // The target row is captured before the current cell is moved, because the later
                // moves change CurrentCell.
                int iRow = dgvProducts.CurrentCell.RowIndex;
                if (dgvList.SelectedRows.Count == 0)
                {
                    return;
                }
                int iListRow = dgvList.SelectedRows[0].Index;
                // The product ID is read from column 5 of the popup list's selected row, through
                // its formatted value.
                long lRetProductID = Convert.ToInt64(dgvList[5, iListRow].FormattedValue);
                // An ID of zero ends product entry. The current cell moves to the grid's new row,
                // focus leaves the grid the same way as the barcode path, and the popup is hidden.
                if (lRetProductID == 0)
                {
                    dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];
                    if (splitBase.Panel2Collapsed)
                    {
                        DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.OrderReceiveDefaultSaveActionIndex);
                    }
                    else
                    {
                        dgvCashBookReceive[colCBRSL.Index, dgvCashBookReceive.NewRowIndex].Selected = true;
                        dgvCashBookReceive.Focus();
                    }
                    rcmbProducts.Visible = false;
                    return;
                }
                dgvProducts.CurrentCell = dgvProducts.Rows[iRow].Cells[PDC.Product];
                MyItem myItem = dgvProducts.CurrentCell.Value as MyItem;
                if (myItem != null)
                {
                    // Picking the product already in the row only hides the popup and advances
                    // focus. No reload happens, so the row's unit, rate and amount stay as they
                    // are.
                    if (myItem.MyLong == lRetProductID)
                    {
                        rcmbProducts.Visible = false;
                        DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, iRow);
                        return;
                    }
                }
                // Any other product, or an empty product cell, loads fresh details for the row.
                LoadProductRowDataByWorker(lRetProductID, iRow, PDC.Product);
            }
            catch (Exception ex)
            {
                // Unlike the grid key handler, this handler shows the error to the user as well as
                // logging it.
                Msg.ShowError(ex.Message);
                StringBuilder logMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    logMsg.AppendLine();
                    logMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(logMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // The options button reloads the first page of the product cache and then puts focus
            // in the popup list.
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }

        /// <summary>
        /// Opens the product master dialog, prefilled with the popup's search text and the document
        /// date, so a new product can be created from the lookup.
        /// </summary>
        private void rcmbProducts_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvList = rcmbProducts.DataGridsObject;
                dgvList.Select();
                ProductMasterForm pmForm = new ProductMasterForm(true, dtpDocDate.Value);
                pmForm.Product = rcmbProducts.SearchTextBox.Text;
                // The dialog is modal; the wait cursor is set only after it closes.
                DialogResult drInitialBalance = pmForm.ShowDialog(this);
                Cursor.Current = Cursors.WaitCursor;
                if (drInitialBalance == DialogResult.OK)
                {
                    string strProductID = pmForm.LastSavedID.ToString();
                    // The list position of the saved product is looked up in the PID column before
                    // ReloadCache, using the new ID as a string.
                    int newRowIndex = _productCache.GetRowSL("PID", strProductID);
                    _productCache.ReloadCache();
                    // The virtual grid's row count is resynced to the reloaded cache total.
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                    if (_productCache.TotalRecordExists > 0)
                    {
                        try
                        {
                            // The new product's row is selected when found, otherwise the first
                            // row. Any exception during selection is swallowed so the popup still
                            // reopens.
                            if (newRowIndex >= 0)
                            {
                                dgvList[0, newRowIndex].Selected = true;
                            }
                            else
                            {
                                dgvList[0, 0].Selected = true;
                            }
                        }
                        catch { }
                    }
                }
                // The popup is shown again whether the dialog returned OK or was cancelled.
                rcmbProducts.ShowSelectionPopup();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder logMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    logMsg.AppendLine();
                    logMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(logMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region VIRTUAL PRODUCT CACHEING

        /// <summary>
        /// Runs a search for the virtual product popup through _productCache.SearchDatabase. A
        /// non-negative row means a match, and the grid's row count is then resynced to the cache
        /// total. The row index, even when negative, and the cache's EOF flag are returned through
        /// the event args for the combo to use.
        /// </summary>
        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                int row = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                if (row >= 0)
                {
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                }
                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = row;
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder logMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    logMsg.AppendLine();
                    logMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(logMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// In virtual mode the grid calls this for each visible cell it paints. LoadCachePage
        /// returns the index within CacheDataTable that holds the requested grid row, and the cell
        /// value comes from that row and column. While _bolDoNotReloadProductCacheValue is set,
        /// every cell is given an empty string without touching the cache.
        /// </summary>
        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // retrive from cache and then from database
            try
            {
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }
                int iRetRow = _productCache.LoadCachePage(e.RowIndex);
                DataTable cache = _productCache.CacheDataTable;
                // An empty cache table yields an empty string rather than indexing a row that does
                // not exist.
                if (cache.Rows.Count > 0)
                {
                    e.Value = cache.Rows[iRetRow][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                StringBuilder logMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    logMsg.AppendLine();
                    logMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(logMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #region BANKER CELLENTER

        /// <summary>
        /// Overlays the ledger combo on the ledger cell and opens its popup. This happens only
        /// outside read mode and only while the cash-book grid itself has focus, so moving the
        /// current cell in code while focus is elsewhere does not open it.
        /// </summary>
        private void dgvCashBookReceive_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }
            if (dgvCashBookReceive.Focused == false)
            {
                return;
            }
            if (dgvCashBookReceive.CurrentCell.ColumnIndex == colCBRLedger.Index)
            {
                // The overlay is shown only when the ledger list has at least one row. It takes
                // the cell's height, the column's width and the cell's display location.
                if (rcmbLedger.DataGridsObject.Rows.Count >= 1)
                {
                    rcmbLedger.Height = dgvCashBookReceive.CurrentRow.Height;
                    rcmbLedger.Width = dgvCashBookReceive.Columns[colCBRLedger.Index].Width;
                    rcmbLedger.Location = dgvCashBookReceive.GetCellDisplayRectangle(colCBRLedger.Index, e.RowIndex, false).Location;
                    rcmbLedger.Visible = true;
                    // The popup preselects the ledger already in the cell by its ID. An empty cell
                    // preselects by "0" and clears the combo text.
                    MyItem myLedger = dgvCashBookReceive.CurrentCell.Value as MyItem;
                    if (myLedger != null)
                    {
                        rcmbLedger.Text1 = myLedger.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, myLedger.MyLong.ToString(), DGVLedger.ID);
                    }
                    else
                    {
                        rcmbLedger.Text1 = "";
                        DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, "0", DGVLedger.ID);
                    }
                    rcmbLedger.ShowSelectionPopup();
                    return;
                }
            }
            else if (rcmbLedger.Visible)
            {
                // Leaving the ledger column hides both the popup form and the combo if it was
                // showing.
                rcmbLedger.SelectionFormObject.Visible = false;
                rcmbLedger.Visible = false;
            }
        }

        private void dgvCashBookReceive_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A non-empty cheque date is parsed by RUtility.GetValidDate and rewritten as a short
            // date string. Blank text becomes null, so no empty string is stored in the column.
            if (e.ColumnIndex == colCBRChequeDate.Index)
            {
                DataGridViewCell curCell = dgvCashBookReceive[e.ColumnIndex, e.RowIndex];
                string strDate = MyCore.Trim(curCell.Value);
                if (strDate.Length > 0)
                {
                    curCell.Value = RUtility.GetValidDate(strDate).ToShortDateString();
                }
                else
                {
                    curCell.Value = null;
                }
            }
        }

        /// <summary>
        /// Recomputes the net advance label as the sum of the amount column, formatted to two
        /// decimals. For example, amounts 100 and 250.5 show "350.50". This happens only for edits
        /// to the amount column in add mode.
        /// </summary>
        private void dgvCashBookReceive_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != colCBRAmount.Index)
            {
                return;
            }
            if (_fmCurrentFormMode != FormMode.AddRecord)
            {
                return;
            }
            lblNetAdvanceAmount.Text = DGVUtil.GetDGVColumnSum(dgvCashBookReceive, colCBRAmount.Index).ToString("0.00");
        }

        private void dgvCashBookReceive_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }
            // Outside read mode, the row at e.RowIndex receives default values from
            // SetAdvDGVRowDefaultCellValue.
            SetAdvDGVRowDefaultCellValue(e.RowIndex);
        }

        /// <summary>
        /// An empty handler keeps the grid from showing its default data-error dialog for the
        /// cash-book grid.
        /// </summary>
        private void dgvCashBookReceive_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Do nothing
        }

        #endregion

        #region BANKER SELECTION

        private void rcmbLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the ledger popup without a choice only hides the combo.
            rcmbLedger.Visible = false;
        }

        /// <summary>
        /// Writes the ledger picked in the popup into the current cash-book row and moves selection
        /// to that row's amount cell. Errors are only logged, not shown.
        /// </summary>
        private void rcmbLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                int curRow = -1;
                if (rcmbLedger.DataGridsObject.RowCount >= 1)
                {
                    // The ledger ID comes from the DGVLedger.ID cell of the popup's first selected
                    // row.
                    long lRetLedgerID = Convert.ToInt64(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.ID].FormattedValue);
                    if (lRetLedgerID == 0)
                    {
                        // master showed up, for new entry, So, move to save
                        dgvCashBookReceive.CurrentCell = dgvCashBookReceive.Rows[dgvCashBookReceive.NewRowIndex].Cells[colSL.Index];
                        DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint,
                            PreferenceSetting.Default.OrderReceiveDefaultSaveActionIndex);
                        return;
                    }
                    // The row is captured before the current cell is moved to the ledger column of
                    // that same row.
                    curRow = dgvCashBookReceive.CurrentCell.RowIndex;
                    dgvCashBookReceive.CurrentCell = dgvCashBookReceive.Rows[curRow].Cells[colCBRLedger.Index];
                    MyItem myItem = dgvCashBookReceive.CurrentCell.Value as MyItem;
                    if (myItem != null)
                    {
                        // Choosing the ledger already in the cell only hides the combo and selects
                        // the amount cell, leaving the cell value unchanged.
                        if (myItem.MyLong == lRetLedgerID)
                        {
                            rcmbLedger.Visible = false;
                            dgvCashBookReceive[colCBRAmount.Index, curRow].Selected = true;
                            return;
                        }
                    }
                    string strBankName = MyCore.Trim(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.Ledger].FormattedValue);
                    // The cell stores a MyItem pairing the ledger name shown to the user with its
                    // ID. Other handlers read this back through MyString and MyLong.
                    myItem = new MyItem(strBankName, lRetLedgerID);
                    rcmbLedger.Text1 = strBankName;  // show information
                    dgvCashBookReceive.CurrentCell.Value = myItem;
                    // On the grid's new row, toggling the dirty flag makes the grid treat the row
                    // as edited, so it keeps the value and appends a fresh empty row below.
                    if (dgvCashBookReceive.CurrentRow.IsNewRow)
                    {
                        dgvCashBookReceive.NotifyCurrentCellDirty(true);
                        dgvCashBookReceive.NotifyCurrentCellDirty(false);
                    }
                    rcmbLedger.DataGridsObject.Rows[0].Cells[0].Selected = true;  // cursor at zero index row
                }
                // The search message, search text and search box are cleared before the combo is
                // hidden, so the next opening starts with an empty search.
                rcmbLedger.SetSearchMessage("", Color.Blue);
                rcmbLedger.SearchTextBox.Text = "";
                rcmbLedger.SearchTextBox.Visible = false;
                rcmbLedger.Visible = false;
                dgvCashBookReceive[colCBRAmount.Index, curRow].Selected = true;
            }
            catch (Exception ex)
            {
                StringBuilder logMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    logMsg.AppendLine();
                    logMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(logMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // The options button focuses the ledger list and rebuilds it through InitRowLedger.
            rcmbLedger.DataGridsObject.Select();
            InitRowLedger();
        }

        private void rcmbLedger_SelectionPopupForm_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the popup form becomes visible, its first row gets the theme's read-only
            // row color unless it already uses SystemColors.Control. TagInt1 and TagInt2 are then
            // reset to zero.
            if (rcmbLedger.SelectionFormObject.Visible == true)
            {
                if (rcmbLedger.DataGridsObject.Rows.Count > 0)
                {
                    if (rcmbLedger.DataGridsObject.Rows[0].DefaultCellStyle.BackColor != SystemColors.Control)
                    {
                        rcmbLedger.DataGridsObject.Rows[0].DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                }
                rcmbLedger.TagInt1 = 0;
                rcmbLedger.TagInt2 = 0;
            }
        }

        private void rcmbLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            string[] ledNature = new string[] { "Cash in Hand", "Cash at Bank" };
            // The ledger master dialog is limited to the two ledger natures listed, ordered by
            // vLedgerNature descending, and is prefilled with the popup's search text.
            LedgerMasterForm lm = new LedgerMasterForm(true, ledNature, LedgerMasterForm.LedgerTypeOrder.BY_vLedgerNature_DESC);
            lm.LedgerName = rcmbLedger.SearchTextBox.Text;
            if (lm.ShowDialog(this) == DialogResult.OK)
            {
                // The ledger list is reloaded only when the dialog returns OK.
                InitRowLedger();
            }
            string strLedgerID = lm.LastSavedID.ToString();
            // The popup row matching the dialog's LastSavedID is selected, and the popup is
            // reopened either way.
            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, strLedgerID, DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        #endregion

        #region INITING THE CONTROLS

        /// <summary>
        /// Runs on a background thread and touches no control directly; progress messages reach the
        /// loader only through ReportProgress. Any exception thrown here arrives as e.Error in
        /// RunWorkerCompleted, which rethrows it into its own catch.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(Program.ThreadSleepTime);
            bgwStartupInit.ReportProgress(5, "Initializing database connection...");
            _dbh = new DBH("Common Connection in Order Receive Doc");
            Exception exDBINIT = null;
            // GetConnection returns null on failure and passes the cause back through the ref
            // argument. That cause is chained as the inner exception so it is logged as well.
            if (_dbh.GetConnection(ref exDBINIT) == null)
            {
                throw new Exception("Database error!\n\n" + exDBINIT.Message + "\n\nReopening the form may resolve the issue", exDBINIT);
            }
            bgwStartupInit.ReportProgress(70, "Loading Product...");
            // The product cache is built on the shared connection using the form's product filter
            // and its show-balance flag.
            _productCache = new ProductCacheWithLocationBalance(_dbh, _sqlProductCacheFilter, true, _bolShowProductBalance, 0);
            int iRecCount = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
            // Recent remarks are cached only when the company setting is above zero. With zero or
            // less, _acscRemarks is not assigned here.
            if (iRecCount > 0)
            {
                bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(_dbh, "JobOrder", iRecCount);
            }
            bgwStartupInit.ReportProgress(90, "Data cache completed...");
            Thread.Sleep(Program.ThreadSleepTime);
        }

        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. UserState holds the message string passed with each
            // ReportProgress call.
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Runs on the UI thread once startup work ends, successfully or not. It loads locations,
        /// parties and row ledgers, sets up the product popup's columns from the cache schema, and
        /// then loads a document. Any failure disables the document and leaves the loader showing a
        /// warning.
        /// </summary>
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                if (InitLoationsFromDB() == false || InitPartyList() == false)  // Initialize form controls
                {
                    throw new Exception("Location initialization failed");
                }
                if (InitPartyList() == false)
                {
                    throw new Exception("Party initialization failed");
                }
                if (InitRowLedger() == false)
                {
                    throw new Exception("Row level ledger initialization failed");
                }
                // The popup gets one column per cache column, with the header taken from the
                // column caption. Integer and long columns are right-aligned; double and float
                // columns are also formatted "0.00", so 12.5 shows as "12.50". Other types keep
                // their default style.
                DataGridView dgvSupList = rcmbProducts.DataGridsObject;
                DataTable cache = _productCache.CacheDataTable;
                int iColCount = cache.Columns.Count;
                dgvSupList.ColumnCount = iColCount;
                for (int i = 0; i < iColCount; i++)
                {
                    dgvSupList.Columns[i].HeaderText = cache.Columns[i].Caption;
                    Type colType = cache.Columns[i].DataType;
                    if (colType == typeof(int) || colType == typeof(long))
                    {
                        dgvSupList.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (colType == typeof(double) || colType == typeof(float))
                    {
                        dgvSupList.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvSupList.Columns[i].DefaultCellStyle.Format = "0.00";
                    }
                }
                // Virtual mode needs the row count set explicitly; cell values then come through
                // CellValueNeeded.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                rcmbProducts.applySettings();
                // The first column fills the remaining width. This is guarded for a cache with no
                // columns.
                if (iColCount > 0)
                {
                    dgvSupList.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                txtRemarks.AutoCompleteCustomSource = _acscRemarks;
                PrepareRecordReadingMode();
                // Single-document mode disables navigation, find and add, then loads only
                // _iSingleModeDocID. Otherwise the form opens on the last record.
                if (_bolSingleDocMode == true)
                {
                    cmdGoFirst.Enabled = false;
                    cmdGoPrev.Enabled = false;
                    lblNavigation.Text = "Single Mode";
                    cmdGoNext.Enabled = false;
                    cmdGoLast.Enabled = false;
                    cmdFindTran.Enabled = false;
                    cmdAdd.Enabled = false;
                    LoadDocumentByDocumentID(_iSingleModeDocID, false);
                }
                else
                {
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }
                ldrProgress.SetProgress(100, "Finalizing...");
                ldrProgress.Visible = false;
            }
            catch (Exception ex)
            {
                // On failure the loader stays visible with the warning message instead of being
                // hidden.
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(ex.Message);
                StringBuilder logMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    logMsg.AppendLine();
                    logMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(logMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs after success and failure alike. It re-enables the form, activates it, sets
                // the MDI status to "Ready" and focuses Add if it can take focus, otherwise Edit
                // if it is enabled.
                SetFormNativeEnableState(true);
                this.Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                if (cmdAdd.CanFocus == true)
                {
                    cmdAdd.Focus();
                }
                else if (cmdEdit.Enabled == true)
                {
                    cmdEdit.Focus();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on a worker thread using the shared _dbh. The details table is stored on the same
        /// SelectedProductDetails object, which is returned as the Result so the completion handler
        /// knows the target row and start column.
        /// </summary>
        private void bgwLoadSelectedProduct_DoWork(object sender, DoWorkEventArgs e)
        {
            SelectedProductDetails sProd = (SelectedProductDetails)e.Argument;
            sProd.ProductDetailsCache = _dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(sProd.ProductID), true);
            e.Result = sProd;
        }

        /// <summary>
        /// Fills the target product row from the loaded details on the UI thread. It sets the
        /// product, barcode, unit choices, rate and amount, then advances focus.
        /// </summary>
        private void bgwLoadSelectedProduct_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                SelectedProductDetails sProd = (SelectedProductDetails)e.Result;
                DataTable dtbl = sProd.ProductDetailsCache;
                int iRow = sProd.DGVRowIndex;
                // A null or empty result leaves the row unchanged and warns the user to refresh
                // the product list.
                if (dtbl == null || dtbl.Rows.Count == 0)
                {
                    Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
                    return;
                }
                // primary unit data
                MyItem myItem = new MyItem(dtbl.Rows[0]["vItemFullName"].ToString(), sProd.ProductID);
                // The stockable flag and the default-unit flag are kept on the MyItem itself. The
                // default-unit flag is read back below to pick the unit.
                myItem.SetDictionaryValue("Stockable", dtbl.Rows[0]["bolStockable"]);
                myItem.SetDictionaryValue("PurchaseDefaultUnitPrimary", dtbl.Rows[0]["bolPurDefaultUnitPrimary"]);
                dgvProducts[PDC.Product, iRow].Value = myItem;
                // set barcode if its within screen, user may lose the data
                dgvProducts[PDC.BarcodeSearch, iRow].Value = dtbl.Rows[0]["vBarcode"];
                if (dgvProducts.CurrentRow.IsNewRow)
                {
                    // this will make one empty row up when all column data is not null
                    dgvProducts.NotifyCurrentCellDirty(true);
                    dgvProducts.NotifyCurrentCellDirty(false);
                }
                // conversion unit data
                DataGridViewComboBoxCell cmbCell = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, iRow];
                // The unit combo is rebuilt for every load. The primary unit always comes first
                // with conversion factor 1.
                cmbCell.Items.Clear();
                string pUnitName = dtbl.Rows[0]["vPUnitName"].ToString();
                long pUnitLong = Convert.ToInt64(dtbl.Rows[0]["iPUnitCode"]);
                MyItem myAttachUnit = new MyItem(pUnitName, pUnitLong);
                myAttachUnit.SetDictionaryValue("ConvF", 1);   // Factor
                cmbCell.Items.Add(myAttachUnit);
                // load second unit, if available
                pUnitLong = Convert.ToInt64(dtbl.Rows[0]["iSUnitCode"]);
                // A secondary unit is added only when its code differs from the primary unit's. It
                // carries dUnitConvFactor as its factor, and the product's default-unit flag picks
                // item 0 or item 1.
                if (myAttachUnit.MyLong != pUnitLong)
                {
                    string sUnitName = dtbl.Rows[0]["vSUnitName"].ToString();
                    myAttachUnit = new MyItem(sUnitName, pUnitLong);
                    // put factor of it
                    myAttachUnit.SetDictionaryValue("ConvF", dtbl.Rows[0]["dUnitConvFactor"]);  // Attach Unit Conversion Factor
                    cmbCell.Items.Add(myAttachUnit);
                    if (myItem.GetDicBoolValue("PurchaseDefaultUnitPrimary") == true)
                    {
                        cmbCell.Value = cmbCell.Items[0];
                    }
                    else
                    {
                        cmbCell.Value = cmbCell.Items[1];
                    }
                }
                else
                {
                    // With a single unit, that unit is the only choice and is selected.
                    cmbCell.Value = cmbCell.Items[0];
                }
                // load the rate
                double dPurRate = Convert.ToDouble(dtbl.Rows[0]["dPurchaseRate"]);
                dgvProducts[PDC.Rate, iRow].Value = dPurRate.ToString("0.00");
                // Amount is quantity times purchase rate, both shown to two decimals. For example,
                // quantity 3 at rate 12.5 gives "37.50", and an empty (null) quantity converts to
                // 0 and gives "0.00".
                double dQty = Convert.ToDouble(dgvProducts[PDC.Qty, iRow].Value);
                dgvProducts[PDC.Amount, iRow].Value = (dQty * dPurRate).ToString("0.00");
                // now set focus
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, sProd.DGVStartColIndex, iRow);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder logMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    logMsg.AppendLine();
                    logMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(logMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #region MINOR EVENTS

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            // A font change from the preference notifier reapplies the form's style through
            // SetPreferenceStyle.
            SetPreferenceStyle();
        }

        /// <summary>
        /// On Return, focus moves forward to the next tab-stop control within the sender's parent,
        /// including nested controls and wrapping at the end. The key press is then suppressed.
        /// </summary>
        private void anyControl_FocusMoveNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                (sender as Control).Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return in the remarks box jumps to column 1 of the product grid's first row.
                dgvProducts.Focus();
                dgvProducts.Rows[0].Cells[1].Selected = true;
                e.SuppressKeyPress = true;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Save and Save-Print share SaveUpdateDocument, differing only in its print flag.
            SaveUpdateDocument(false);
        }

        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            SaveUpdateDocument(true);
        }

        private void ctxmnuProductDGV_Opening(object sender, CancelEventArgs e)
        {
            // Insert Row and Delete Row are enabled only outside read mode and when at least one
            // product cell is selected.
            bool bolIsItemAddable = _fmCurrentFormMode != FormMode.ReadRecord && dgvProducts.SelectedCells.Count > 0;
            tsmiProdDGVInsertRow.Enabled = bolIsItemAddable;
            tsmiProdDGVDelRow.Enabled = bolIsItemAddable;
        }
        #endregion
    }
}
