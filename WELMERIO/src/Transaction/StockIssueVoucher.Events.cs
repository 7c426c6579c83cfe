/*
 * Handles the events of a voucher form whose product grid holds quantity, unit, rate, amount,
 * ledger and cost center per row, plus the popup lists that fill those cells. Edits cascade:
 * CellEndEdit recomputes Amount or Rate, and because writing Amount raises CellValueChanged, which
 * calls UpdateDocTotals, document totals follow any rate, unit or amount change. Popup selections
 * capture the current grid row before moving CurrentCell, write a MyItem into the target cell,
 * then pass focus on through DocumentMethods.MoveFocusNextValidCell with the shared
 * _bolArrIssueColSkip array. List reloads run on bgwLoadControlData behind IsBusy checks. The grid
 * edit, row, key and context-menu handlers do nothing when _fmCurrentFormMode is ReadRecord.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using DBH = WELMERIO.Shared.SQLClient.DBH;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;
using Msg = WELMERIO.Core.Util.Msg;

namespace WELMERIO.Forms.Transaction
{

    public partial class StockIssueVoucher
    {
        //CELL EVENTS

        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            // Header rows and read-only mode are ignored, so amounts are only recalculated while
            // the voucher is editable.
            if ((_fmCurrentFormMode == FormMode.ReadRecord) || (iRow < 0) || (iRow < 0)) return;


            // After a quantity edit the row's stock balance check runs first; the amount is then
            // rebuilt as quantity times rate and stored as a two-decimal string, e.g. 3 × 12.5
            // gives "37.50".
            if (e.ColumnIndex == StockIssueVoucher.PDC.QuantityValue)
            {
                this.CheckRowBalanceNegative(iRow);

                double dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRow].FormattedValue);
                double dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                dgvProducts[PDC.Amount, iRow].Value = Math.Round(dblQty * dblRate, 2).ToString("0.00");
            }
            else if (e.ColumnIndex == StockIssueVoucher.PDC.Unit)
            {
                // The Tag holds the conversion factor of the unit chosen before this edit; it is
                // read and cleared at once so each stored factor drives at most one conversion.
                double dblEvtOldUnitConvF = WELMERIO.Core.RUtil.MyCore.GetDouble(dgvProducts[PDC.Unit, iRow].Tag);
                dgvProducts[PDC.Unit, iRow].Tag = null;

                MyItem cbItem = dgvProducts[PDC.Unit, iRow].Value as MyItem;
                // With no usable previous factor or no MyItem in the cell, rate and amount stay as
                // they are.
                if ((dblEvtOldUnitConvF <= 0) || (cbItem == null)) return;

                double dblUnitConvF = cbItem.GetDicDoubleValue("ConvF");
                // Moving from a factor-1 unit to a larger one multiplies the rate: rate 5 with new
                // factor 12 becomes 60, and quantity 2 then gives amount 120.
                if ((dblEvtOldUnitConvF == 1.0) && (dblUnitConvF > 1))
                {//Ctn < Nos
                    double dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRow].Value) * dblUnitConvF;
                    dgvProducts[PDC.Rate, iRow].Value = dblRate;
                    double dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                    dgvProducts[PDC.Amount, iRow].Value = Math.Round(dblQty * dblRate, 2);
                }
                else if ((dblEvtOldUnitConvF > 1) && (dblUnitConvF == 1.0))
                {//Ctn > Nos
                    double dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRow].Value) / dblEvtOldUnitConvF;
                    dgvProducts[PDC.Rate, iRow].Value = dblRate;
                    double dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                    dgvProducts[PDC.Amount, iRow].Value = Math.Round(dblQty * dblRate, 2);
                }
            }
            else if (e.ColumnIndex == StockIssueVoucher.PDC.Rate)
            {
                // A rate edit recomputes the amount; the resulting Amount write is what triggers
                // the totals refresh in CellValueChanged.
                double dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, iRow].FormattedValue);
                double dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                dgvProducts[PDC.Amount, iRow].Value = Math.Round(dblQty * dblRate, 2);
            }
            else if (e.ColumnIndex == StockIssueVoucher.PDC.Amount)
            {
                // An amount edit works backwards to the rate, rounded to two decimals: amount 100
                // over quantity 3 gives rate 33.33, so rate × quantity may not reproduce the typed
                // amount exactly.
                double dblAmt = Convert.ToDouble(dgvProducts[PDC.Amount, iRow].FormattedValue);
                double dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, iRow].FormattedValue);
                double dblRate = 0;
                // A zero quantity would divide by zero, so the rate is set to 0 instead.
                if (dblQty != 0)
                {
                    dblRate = Math.Round(dblAmt / dblQty, 2);
                }
                dgvProducts[PDC.Rate, iRow].Value = dblRate;
            }
        }

        private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The new-row placeholder is skipped so its default values never count toward totals.
            if ((_fmCurrentFormMode == FormMode.ReadRecord) || (e.RowIndex < 0) || (e.RowIndex == ((DataGridView)dgvProducts).NewRowIndex)) return;

            // Only quantity and amount feed the totals; rate and unit changes reach them
            // indirectly through the Amount value written in CellEndEdit.
            if ((e.ColumnIndex == StockIssueVoucher.PDC.QuantityValue) || (e.ColumnIndex == StockIssueVoucher.PDC.Amount))
            {
                this.UpdateDocTotals();
            }
        }

        private void dgvProducts_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) return;

            // Totals are rebuilt after deletion because the removed rows' amounts no longer belong
            // in the sum.
            this.UpdateDocTotals();
        }

        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) return;

            // Defaults are applied to the row at e.RowIndex as soon as the grid adds it.
            this.SetDGVRowDefaultCellValue(e.RowIndex);
        }

        private void dgvProducts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((_fmCurrentFormMode == FormMode.ReadRecord) || (((DataGridView)dgvProducts).CurrentCell == null)) return;

                // Tab and Enter are handled here instead of by the grid, so the grid's own cell
                // movement is suppressed and the custom skip-aware navigation below takes over.
                if ((e.KeyCode == Keys.Tab) || (e.KeyCode == Keys.Enter))
                {
                    e.SuppressKeyPress = true;

                    int iCol = ((DataGridView)dgvProducts).CurrentCell.ColumnIndex;
                    int iRow = ((DataGridView)dgvProducts).CurrentCell.RowIndex;
                    // While the barcode cell is still being edited, EditedFormattedValue holds the
                    // typed text that has not been committed to the cell yet.
                    if ((iCol == PDC.BarcodeSearch) && (((DataGridView)dgvProducts).CurrentCell.IsInEditMode))
                    {
                        string strBarcode = MyCore.Trim(((DataGridView)dgvProducts).CurrentCell.EditedFormattedValue);
                        // Focus moves to the SL cell before the lookup result is acted on, which
                        // takes the barcode cell out of edit mode.
                        long lngProdID = DocumentMethods.GetProductIDFromBarcode(_dbh, strBarcode, YesNoOther.Other, YesNoOther.No);
                        ((DataGridView)dgvProducts).CurrentCell = ((DataGridView)dgvProducts).Rows[iRow].Cells[StockIssueVoucher.PDC.SL];
                        // An ID of 0 ends entry by focusing the save or save-and-print button
                        // chosen in the preferences.
                        if (lngProdID == 0)
                        {
                            DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.IssueVoucherDefaultSaveActionIndex);
                        }
                        else if (lngProdID < 0)
                        {
                            ((DataGridView)dgvProducts)[PDC.BarcodeSearch, iRow].Style.BackColor = Color.Red;
                            // A negative ID marks the barcode cell red and starts
                            // tmrReselectRowBarcode.
                            tmrReselectRowBarcode.Enabled = true;
                        }
                        else
                        {
                            // A positive ID loads that product's data into this row, targeting the
                            // Product column.
                            this.LoadProductRowDataByWorker(lngProdID, iRow, PDC.Product);
                        }
                        // Barcode handling replaces normal navigation, so the method returns
                        // before moving to the next cell.
                        return;
                    }

                    // Every other Tab or Enter moves to the next cell that _bolArrIssueColSkip
                    // does not mark as skipped.
                    DocumentMethods.MoveFocusNextValidCell((DataGridView)dgvProducts, iCol, iRow, _bolArrIssueColSkip);
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // Delete removes a whole row only when pressed on the SL column, so Delete in
                    // other cells is left alone; chkConfirmation decides whether the user is asked
                    // first.
                    if (((DataGridView)dgvProducts).CurrentCell.OwningColumn.Index == StockIssueVoucher.PDC.SL)
                    {
                        this.DeleteCurrentProductRow(chkConfirmation.Checked);
                    }
                }
            }
            catch (Exception Ex)
            {
                // Errors are logged with the inner exception's message appended, and are not shown
                // to the user.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(Ex.Message);
                if (Ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(Ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Attaching a DataError handler, even an empty one, stops DataGridView from showing its
        /// default error dialog when a cell value fails to format or parse.
        /// </summary>
        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cell validation for MyItem combo cells is delegated to the shared MyItem helper.
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        //END CELL EVENTS

        // RCOMBOBOX EVENTS
        private void rcmbDocumentLedger_Enter(object sender, EventArgs e)
        {
            // Preselects the list row whose column 3 matches Text3, the value written from cell 3
            // when a ledger was last chosen, so the popup opens at the current choice.
            DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, 3);
            rcmbDocumentLedger.ShowSelectionPopup();
        }

        private void rcmbDocumentLedger_KeyDown(object sender, KeyEventArgs e)
        {
            // Down opens the popup like entering the control does; SuppressKeyPress keeps the key
            // from reaching the control itself.
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, 3);
                rcmbDocumentLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Enter advances to the next control in tab order inside the same parent.
                rcmbDocumentLedger.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        private void rcmbDocumentLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                if (rcmbDocumentLedger.DataGridsObject.RowCount >= 1)
                {
                    // Cell 0 of the selected row decides the outcome: non-empty copies cells 0, 2
                    // and 3 into Text1, Text2 and Text3; empty clears all three.
                    String strTrim = MyCore.Trim(rcmbDocumentLedger.DataGridsObject.SelectedRows[0].Cells[0].FormattedValue);
                    if (strTrim.Length > 0)
                    {
                        rcmbDocumentLedger.Text1 = strTrim;
                        strTrim = MyCore.Trim(rcmbDocumentLedger.DataGridsObject.SelectedRows[0].Cells[2].FormattedValue);
                        rcmbDocumentLedger.Text2 = strTrim;
                        strTrim = MyCore.Trim(rcmbDocumentLedger.DataGridsObject.SelectedRows[0].Cells[3].FormattedValue);
                        rcmbDocumentLedger.Text3 = strTrim;
                        // After a valid choice focus jumps straight to the remarks box.
                        txtRemarks.Select();
                    }
                    else
                    {
                        rcmbDocumentLedger.Text1 = "";
                        rcmbDocumentLedger.Text2 = "";
                        rcmbDocumentLedger.Text3 = "";
                    }
                }
            }
            catch (Exception Ex)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(Ex.Message);
                if (Ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(Ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The search text and message are reset in finally, so they clear whether or not
                // the selection succeeded.
                rcmbDocumentLedger.SetSearchMessage("", Color.Blue);
                rcmbDocumentLedger.SearchTextBox.Text = "";
                rcmbDocumentLedger.SearchTextBox.Visible = false;
            }
        }

        private void rcmbDocumentLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();
            // A reload already in progress makes this click do nothing beyond focusing the list.
            if (bgwLoadControlData.IsBusy)
            {
                return;
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                // The form is disabled and a wait cursor shown before the worker starts, so
                // nothing can be edited while the list reloads.
                this.SetFormNativeEnableState(false);

                //CallWorker
                ControlInitRef ctrlToInit = new ControlInitRef(ControlInitRef.SupportedControls.DocLevelLedger);
                // The worker takes a list of controls to initialise; here it holds only the
                // document-level ledger.
                List<ControlInitRef> lctlToInit = new List<ControlInitRef>(1);
                lctlToInit.Add(ctrlToInit);
                bgwLoadControlData.RunWorkerAsync(lctlToInit);
            }
        }

        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the product popup without a choice just hides it, leaving the grid cell
            // unchanged.
            rcmbProducts.Visible = false;
        }
        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                // A selection made while a product is still loading is ignored so two loads cannot
                // target rows at once.
                if (bgwLoadSelectedProduct.IsBusy)
                {
                    return;
                }
                DataGridView dgvProd = rcmbProducts.DataGridsObject;
                // The row index is read before CurrentCell changes, so later steps work on the row
                // the user was on.
                int iEvtCurRowIdx = ((DataGridView)dgvProducts).CurrentCell.RowIndex;
                if (dgvProd.SelectedRows.Count == 0)
                {
                    return;
                }
                int iProdListSelRowIndex = dgvProd.SelectedRows[0].Index;
                // Column 5 of the product list carries the product ID.
                long lngProdID = Convert.ToInt64(dgvProd[5, iProdListSelRowIndex].FormattedValue);
                // ID 0 ends product entry: focus goes to the new row's SL cell, then to the save
                // or save-and-print button, and the popup closes.
                if (lngProdID == 0)
                {
                    ((DataGridView)dgvProducts).CurrentCell = ((DataGridView)dgvProducts).Rows[((DataGridView)dgvProducts).NewRowIndex].Cells[StockIssueVoucher.PDC.SL];
                    DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.IssueVoucherDefaultSaveActionIndex);
                    rcmbProducts.Visible = false;
                    return;
                }
                ((DataGridView)dgvProducts).CurrentCell = ((DataGridView)dgvProducts).Rows[iEvtCurRowIdx].Cells[StockIssueVoucher.PDC.Product];
                MyItem myi = ((DataGridView)dgvProducts).CurrentCell.Value as MyItem;
                // Picking the product already in the row skips the reload and only moves focus on.
                if ((myi != null) && (myi.MyLong == lngProdID))
                {
                    rcmbProducts.Visible = false;
                    DocumentMethods.MoveFocusNextValidCell((DataGridView)dgvProducts, StockIssueVoucher.PDC.Product, iEvtCurRowIdx, _bolArrIssueColSkip);
                    return;
                }

                // A different product is loaded into the captured row, targeting the Product
                // column.
                this.LoadProductRowDataByWorker(lngProdID, iEvtCurRowIdx, PDC.Product);
            }
            catch (Exception Ex)
            {
                Msg.ShowError(Ex.Message);
                System.Text.StringBuilder sb = new System.Text.StringBuilder(Ex.Message);
                if (Ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(Ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

        }

        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // The options button rebuilds the product cache from its first page before focusing
            // the list.
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }

        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                // The search runs against the database through the cache and returns a virtual row
                // index; a negative value means no match.
                int iVirtualRowIndex = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);

                if (iVirtualRowIndex >= 0)
                {
                    // On a match the virtual grid's row count is reset to the cache's total record
                    // count so the found index falls inside the grid.
                    this.SetVirtualProductGridRow(_productCache.TotalRecordExists);
                }

                // Both the EOF-row flag and the index, found or not, are handed back to the
                // control to position its selection.
                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = iVirtualRowIndex;
            }
            catch (Exception Ex)
            {
                Msg.ShowError(Ex.Message);
                System.Text.StringBuilder sb = new System.Text.StringBuilder(Ex.Message);
                if (Ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(Ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Return value from local cache data
            try
            {
                // While this flag is set, cells get empty values and no cache page is loaded.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = String.Empty;
                    return;
                }

                // LoadCachePage brings in the page holding the requested grid row and returns that
                // row's position inside CacheDataTable, not the grid row index.
                int iPageIndex = _productCache.LoadCachePage(e.RowIndex);
                DataTable dt = _productCache.CacheDataTable;
                // An empty cache table gives an empty cell instead of an out-of-range read.
                if (dt.Rows.Count > 0)
                {
                    e.Value = dt.Rows[iPageIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = "";
                }
            }
            catch (Exception Ex)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(Ex.Message);
                if (Ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(Ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the ledger popup without a choice only hides it.
            rcmbLedger.Visible = false;
        }
        private void rcmbLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                String strLedgName; long lngLedgID; int lngEvtCurRowIndex = -1;
                if (rcmbLedger.DataGridsObject.RowCount >= 1)
                {
                    // The ledger ID comes from the ID column of the selected popup row, and the
                    // grid row is captured before CurrentCell moves to the Ledger cell.
                    lngLedgID = Convert.ToInt64(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.ID].Value);
                    lngEvtCurRowIndex = ((DataGridView)dgvProducts).CurrentCell.RowIndex;
                    ((DataGridView)dgvProducts).CurrentCell = ((DataGridView)dgvProducts).Rows[lngEvtCurRowIndex].Cells[StockIssueVoucher.PDC.Ledger];
                    MyItem myi = ((DataGridView)dgvProducts).CurrentCell.Value as MyItem;
                    // Reselecting the row's current ledger changes nothing; focus moves past
                    // Ledger, or past CostCenter too when cost centers are disabled for that
                    // ledger.
                    if ((myi != null) && (myi.MyLong == lngLedgID))
                    {
                        rcmbLedger.Visible = false;
                        if (myi.GetDicBoolValue("CostCenterEnabled"))
                        {
                            DocumentMethods.MoveFocusNextValidCell((DataGridView)dgvProducts, StockIssueVoucher.PDC.Ledger, lngEvtCurRowIndex, _bolArrIssueColSkip);
                        }
                        else
                        {
                            DocumentMethods.MoveFocusNextValidCell((DataGridView)dgvProducts, StockIssueVoucher.PDC.CostCenter, lngEvtCurRowIndex, _bolArrIssueColSkip);
                        }
                        return;
                    }
                    strLedgName = MyCore.Trim(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.Ledger].Value);
                    // A new MyItem is built from the popup's name and ID, carrying whether the
                    // ledger uses cost centers under the key "CostCenterEnabled".
                    myi = new MyItem(strLedgName, lngLedgID);
                    bool bolCosCentEnabled = Convert.ToBoolean(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.CostCenter].Value);
                    // A ledger without cost centers clears any cost center already in the row so
                    // none stays attached to it.
                    if (bolCosCentEnabled == false)
                    {
                        ((DataGridView)dgvProducts)[StockIssueVoucher.PDC.CostCenter, lngEvtCurRowIndex].Value = null;
                    }
                    myi.SetDictionaryValue("CostCenterEnabled", bolCosCentEnabled);
                    rcmbLedger.Text1 = strLedgName;
                    ((DataGridView)dgvProducts).CurrentCell.Value = myi;

                    // Setting Value alone on the new-row placeholder does not count as a user
                    // edit; toggling the dirty flag makes the grid keep the row and add a fresh
                    // new row below.
                    if (((DataGridView)dgvProducts).CurrentRow.IsNewRow)
                    {
                        ((DataGridView)dgvProducts).NotifyCurrentCellDirty(true);
                        ((DataGridView)dgvProducts).NotifyCurrentCellDirty(false);
                    }

                    // With cost centers enabled focus moves to the next cell after Ledger;
                    // otherwise navigation starts from CostCenter so that column is skipped.
                    if (bolCosCentEnabled == true)
                    {
                        DocumentMethods.MoveFocusNextValidCell((DataGridView)dgvProducts, StockIssueVoucher.PDC.Ledger, lngEvtCurRowIndex, _bolArrIssueColSkip);
                    }
                    else
                    {
                        DocumentMethods.MoveFocusNextValidCell((DataGridView)dgvProducts, StockIssueVoucher.PDC.CostCenter, lngEvtCurRowIndex, _bolArrIssueColSkip);
                        // The popup grid's selection is reset to its first cell.
                        rcmbLedger.DataGridsObject.Rows[0].Cells[0].Selected = true;
                    }
                }
                // Search state is cleared and the popup hidden on every path except the
                // unchanged-ledger return above.
                rcmbLedger.SetSearchMessage("", Color.Blue);
                rcmbLedger.SearchTextBox.Text = "";
                rcmbLedger.SearchTextBox.Visible = false;
                rcmbLedger.Visible = false;
            }
            catch (Exception Ex)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(Ex.Message);
                if (Ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(Ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy)
            {
                return;
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                this.SetFormNativeEnableState(false);

                //CallWorker
                ControlInitRef ctrlToInit = new ControlInitRef(ControlInitRef.SupportedControls.RowLevelLedger);
                List<ControlInitRef> lctlToInit = new List<ControlInitRef>(1);
                lctlToInit.Add(ctrlToInit);
                bgwLoadControlData.RunWorkerAsync(lctlToInit);
            }
        }

        private void rcmbLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            PartyMasterForm frmPM = new PartyMasterForm(true);
            // The party form opens with the current search text as its name so a missing entry can
            // be created directly.
            frmPM.PartyName = rcmbLedger.SearchTextBox.Text;
            if (frmPM.ShowDialog(this) == DialogResult.OK)
            {
                // The row-level ledger list is reloaded only when the dialog returns OK.
                this.SetRowLevelLedger(this.GetRowLevelLedgerDataTable());
            }
            // The popup then selects the row with the dialog's LastSavedID in the ID column and
            // reopens, whatever the dialog result.
            string s = frmPM.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, s, DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        private void rcmbLedger_RComboBoxDetailsButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            LedgerMasterForm frmLM = new LedgerMasterForm(true);
            // Same flow as the insert button but through the ledger master form, prefilled with
            // the search text.
            frmLM.LedgerName = rcmbLedger.SearchTextBox.Text;
            if (frmLM.ShowDialog(this) == DialogResult.OK)
            {
                this.SetRowLevelLedger(this.GetRowLevelLedgerDataTable());
            }
            string s = frmLM.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, s, DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        private void rcmbCostCenter_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbCostCenter.DataGridsObject.Select();
            CostCenterMasterForm frmCCM = new CostCenterMasterForm(true);
            // The new cost center's name is prefilled from the search text; the list reloads on
            // OK, and the popup then selects LastSavedID and reopens.
            frmCCM.txtCostCenterName.Text = rcmbCostCenter.SearchTextBox.Text;
            if (frmCCM.ShowDialog(this) == DialogResult.OK)
            {
                this.SetCostCenterData(this.GetCostCenterDataTable());
            }
            string s = frmCCM.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, s, DGVCostCenter.ID);
            rcmbCostCenter.ShowSelectionPopup();
        }

        private void rcmbCostCenter_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the cost center popup without a choice only hides it.
            rcmbCostCenter.Visible = false;
        }
        private void rcmbCostCenter_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                String strCCName; long lngCCID; int lngEvtCurRowIndex = -1;
                if (rcmbCostCenter.DataGridsObject.RowCount >= 1)
                {
                    // The chosen ID and current row are read before CurrentCell moves to the row's
                    // CostCenter cell.
                    lngCCID = Convert.ToInt64(rcmbCostCenter.DataGridsObject.SelectedRows[0].Cells[DGVCostCenter.ID].Value);
                    lngEvtCurRowIndex = ((DataGridView)dgvProducts).CurrentCell.RowIndex;
                    ((DataGridView)dgvProducts).CurrentCell = ((DataGridView)dgvProducts).Rows[lngEvtCurRowIndex].Cells[StockIssueVoucher.PDC.CostCenter];

                    MyItem myi = ((DataGridView)dgvProducts).CurrentCell.Value as MyItem;
                    // Reselecting the same cost center only hides the popup and moves on, leaving
                    // its search text as it was.
                    if ((myi != null) && (myi.MyLong == lngCCID))
                    {
                        rcmbCostCenter.Visible = false;
                        DocumentMethods.MoveFocusNextValidCell((DataGridView)dgvProducts, StockIssueVoucher.PDC.CostCenter, lngEvtCurRowIndex, _bolArrIssueColSkip);
                        return;
                    }

                    strCCName = MyCore.Trim(rcmbCostCenter.DataGridsObject.SelectedRows[0].Cells[DGVCostCenter.Name].Value);
                    myi = new MyItem(strCCName, lngCCID);
                    rcmbCostCenter.Text1 = strCCName;
                    ((DataGridView)dgvProducts).CurrentCell.Value = myi;

                    // Same dirty-flag toggle as in the ledger handler, so choosing a cost center
                    // on the placeholder row turns it into a real row.
                    if (((DataGridView)dgvProducts).CurrentRow.IsNewRow)
                    {
                        ((DataGridView)dgvProducts).NotifyCurrentCellDirty(true);
                        ((DataGridView)dgvProducts).NotifyCurrentCellDirty(false);
                    }

                }
                rcmbCostCenter.SetSearchMessage("", Color.Blue);
                rcmbCostCenter.SearchTextBox.Text = "";
                rcmbCostCenter.SearchTextBox.Visible = false;
                rcmbCostCenter.Visible = false;
                // Focus then moves to the next valid cell after CostCenter.
                DocumentMethods.MoveFocusNextValidCell((DataGridView)dgvProducts, StockIssueVoucher.PDC.CostCenter, lngEvtCurRowIndex, _bolArrIssueColSkip);
            }
            catch (Exception Ex)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(Ex.Message);
                if (Ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(Ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbCostCenter_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbCostCenter.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy)
            {
                return;
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                this.SetFormNativeEnableState(false);

                //CallWorker
                ControlInitRef ctrlToInit = new ControlInitRef(ControlInitRef.SupportedControls.CostCenterList);
                List<ControlInitRef> lctlToInit = new List<ControlInitRef>(1);
                lctlToInit.Add(ctrlToInit);
                bgwLoadControlData.RunWorkerAsync(lctlToInit);
            }
        }
        // END RCOMBOBOX EVENTS

        //MENUSTRIP EVENTS
        private void ctxmnuIssueDGV_Opening(object sender, CancelEventArgs e)
        {
            bool bolEnable = false;
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                // Insert and delete are enabled only in edit modes, and only when the grid has
                // focus and at least one selected cell.
                bolEnable = ((DataGridView)dgvProducts).Focused && (((DataGridView)dgvProducts).SelectedCells.Count > 0);
            }
            tsmiIssueDGVInsertRow.Enabled = bolEnable;
            tsmiIssueDGVDelRow.Enabled = bolEnable;
        }

        private void tsmiIssueDGVInsertRow_Click(object sender, EventArgs e)
        {
            // The menu can open over other controls, so the click acts only when it was opened on
            // the product grid.
            if (ctxmnuIssueDGV.SourceControl == dgvProducts)
            {
                this.InsertRowBeforeCurrentStockEntry();
            }
        }

        private void tsmiIssueDGVDelRow_Click(object sender, EventArgs e)
        {
            if (ctxmnuIssueDGV.SourceControl == dgvProducts)
            {
                // Deletion goes through the same routine as the Delete key, with the same
                // confirmation setting.
                DeleteCurrentProductRow(chkConfirmation.Checked);
            }
        }

        private void tsmiIssueDGVExport_Click(object sender, EventArgs e)
        {
            // Export is not tied to the form mode, so grid data can be exported from a read-only
            // voucher as well.
            DGVUtil.ExportGridData(dgvProducts);
        }
        //END MENUSTRIP EVENTS
    }
}
