/*
 * Event handlers for the purchase order form: they colour the top inputs and product grid by form
 * mode, run the record buttons (navigate, find, print, add, edit, delete, cancel, save), and drive
 * editing in the product grid. A product cell is edited through the rcmbProducts overlay, whose
 * popup grid is in virtual mode and is filled page by page from _productCache. Quantity, rate,
 * value and unit edits recalculate the row, and value changes update the running totals.
 * _fmCurrentFormMode gates most grid handlers, and txtDocNo.Tag carries the current document ID.
 * Cell Tags hold temporary data: the old unit factor between CellBeginEdit and CellEndEdit, and a
 * batch dictionary on the quantity cell.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseOrderDoc : FormExtended
    {
        /// <summary>
        /// Read mode paints every matching top input and every grid column read-only, whatever
        /// their own flags; the other modes let each control's or column's own ReadOnly flag
        /// choose. Only direct children of tlpTopInputs are visited, because Controls is not
        /// recursive.
        /// </summary>
        private void SetControlColorByFormMode(FormMode  fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control ctl in tlpTopInputs.Controls)
                {
                    if (ctl is TextBox || ctl is DateTimeWriterPicker || ctl is RComboBox || ctl is ComboBox)
                        ctl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                }
                

                // This is the column default style, so a cell with its own Style.BackColor, such
                // as the red barcode cell, keeps that colour.
                foreach (DataGridViewColumn dc in dgvProducts.Columns)
                    dc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
            }
            else
            {
                foreach (Control ctl in tlpTopInputs.Controls)
                {
                    if (ctl is TextBox)
                    {
                        if (((TextBox)ctl).ReadOnly)
                            ctl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        else
                            ctl.BackColor = _theme.DocTopLevelControlBack;
                    }
                    else if (ctl is DateTimeWriterPicker)
                    {
                        if (((DateTimeWriterPicker)ctl).ReadOnly)
                            ctl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        else
                            ctl.BackColor = _theme.DocTopLevelControlBack;
                    }
                    else if (ctl is RComboBox)
                    {
                        if (((RComboBox)ctl).ReadOnlyMode)
                            ctl.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        else
                            ctl.BackColor = _theme.DocTopLevelControlBack;
                    }
                    else if (ctl is ComboBox && ctl.Enabled)
                        ctl.BackColor = _theme.DocTopLevelControlBack;
                }

                foreach (DataGridViewColumn dc in dgvProducts.Columns)
                {
                    if (dc.ReadOnly)
                        dc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    else
                        dc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                }
            }
        }

        private void cmdGoFirst_Click(object sender, EventArgs e)
        {
            // The four navigation buttons differ only in direction; each passes the confirmation
            // checkbox state through to NavigateRecord.
            NavigateRecord(RecordNavigation.MoveFirst, chkConfirmation.Checked);
        }

        private void cmdGoPrev_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MovePrevious, chkConfirmation.Checked);
        }

        private void cmdGoNext_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveNext, chkConfirmation.Checked);
        }

        private void cmdGoLast_Click(object sender, EventArgs e)
        {
            NavigateRecord(RecordNavigation.MoveLast, chkConfirmation.Checked);
        }

        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                // The search dialog is built once and reused, and its event is subscribed only on
                // that first build, so the handler is never attached twice.
                if ( _frmDocSearch == null)
                {
                    _frmDocSearch = new DocumentSearch("ID", _theme, new DocSearchFilter[] { _docSearchFilterShowDocNo, _docSearchFilterDocDate, _docSearchFilterDocParty, _docSearchFilterDocAmountAboveOrEqual });         
                    _frmDocSearch.DocSearchEventHandler += new DocumentSearch.DocSearchHandler(DocSearch_DocSearchEventHandler);
                }

                // A Point of (0,0) converted to screen coordinates is the button's top-left
                // corner; adding the height puts the dialog just below the button. A button at
                // screen (400,120) that is 25 high gives (400,145).
                Point p = new Point();

                p = cmdFindTran.PointToScreen(p);
                p.Y += cmdFindTran.Size.Height;
                _frmDocSearch.Location = p;

                DialogResult drCheck = _frmDocSearch.ShowDialog(this);

                if (drCheck == DialogResult.OK)
                {
                    long lngDocIDFound = _frmDocSearch.SelectedDocID;

                    // Only a positive ID is loaded, so an OK result with no selection does
                    // nothing.
                    if (lngDocIDFound > 0)
                        LoadDocumentByDocumentID(lngDocIDFound, true);
                }
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and also logged with the inner exception's
                // message appended on its own line.
                Msg.ShowError(ex.Message);

                StringBuilder sbLog = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        
        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            // txtDocNo.Tag holds the loaded document's ID. Convert.ToInt64 of a null Tag gives 0,
            // so a form with no document lands in the warning branch.
            long lngDocIDCurrent = Convert.ToInt64(txtDocNo.Tag);

            if (lngDocIDCurrent < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            // Preview passes true here, while the reprint button passes false for the same
            // document.
            PrintOrDisplayVoucher(lngDocIDCurrent, true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            long lngDocIDCurrent = Convert.ToInt64(txtDocNo.Tag);

            if (lngDocIDCurrent < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(lngDocIDCurrent, false);
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // When the components cannot be prepared for add mode, the whole document is disabled
            // instead.
            if (InitComponetFromDBIfRequired(FormMode.AddRecord))
            {
                _fmCurrentFormMode = FormMode.AddRecord;
                PrepareComponentsCurrentMode();

                // The date bounds are set to the current financial year before the value is
                // assigned, so the default date falls inside them.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                // The lock check uses today's date, not the picker's value. Users without the
                // date-change privilege are sent back to read mode on the last record. Users with
                // it only get a warning, and only when confirmations are on.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    lblTranPeriodLockMsg.Visible = true;

                    if (!this._bolDateChangePrivilegeAvailable)
                    {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");

                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (chkConfirmation.Checked)
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                }
                else
                    lblTranPeriodLockMsg.Visible = false;

                if (dtpDocDate.CanSelect)
                    dtpDocDate.Select();
            }
            else
                EnableDisableDocument(false);
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (InitComponetFromDBIfRequired(FormMode.UpdateRecord))
            {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();

                // The current estimate amount is kept as a double in the label's Tag before
                // editing begins. The text must parse as a number here.
                lblEstimateAmount.Tag = Convert.ToDouble(lblEstimateAmount.Text);

                // Unlike add mode, the loaded document's date is kept; only the allowed range is
                // reset to the financial year.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

                if (dtpDocDate.CanSelect)
                    dtpDocDate.Select();
            }
            else
                EnableDisableDocument(false);
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // A second click while the delete worker is still running is ignored.
            if (bgwDeleteDoc.IsBusy)
                return;

            // A document that purchase documents still refer to cannot be deleted. The count comes
            // from the text of txtPurcDocRefCount.
            if (MyCore.GetInt(txtPurcDocRefCount.Text) > 0 )
            {
                Msg.ShowWarning(string.Format("This document has {0} Purchase document reference", txtPurcDocRefCount.Text));
                return;
            }
            
            long lngID = Convert.ToInt64(txtDocNo.Tag);
            string strDocNo = txtDocNo.Text;

            // Only Yes proceeds; No and Cancel both abort.
            if (Msg.AskQuestion("Are you sure to delete the Document No. " + strDocNo, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // The delete itself runs on bgwDeleteDoc, with the document ID as its argument.
            RunBackgroundWorker("Deleting document...", true, true, bgwDeleteDoc, lngID);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
                    return;
            }

            // In single-document mode, cancelling closes the form instead of returning to
            // browsing.
            if (_bolSingleDocMode)
            {
                this.Close();
                return;
            }

            // The tab control is re-enabled through a native call before the mode changes, so
            // browsing works again.
            NativeMethods.SetNativeEnabled(true, tabControl.Handle);
            txtDocNo.Select();

            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                _fmCurrentFormMode = FormMode.ReadRecord;

                // A cancelled add has no record to return to, so the form shows the last record.
                PrepareRecordReadingMode();
                NavigateRecord(RecordNavigation.MoveLast, false);
                cmdAdd.Focus();
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();

                // A cancelled edit reloads the same document by its ID, which discards the unsaved
                // grid and field changes.
                long lngDocIDCurrent = Convert.ToInt64(txtDocNo.Tag);
                LoadDocumentByDocumentID(lngDocIDCurrent, true);
                cmdAdd.Focus();
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveDocument(false);
        }

        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            SaveDocument(true);
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps Enter from reaching the remarks box. Focus moves on to the
            // next tab page or the save-and-print button.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                FocusNextTabPageOrSavePrintButton(0);
            }
        }

        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The lock notice follows whatever date is in the picker, so picking a date outside
            // the locked period hides it.
            lblTranPeriodLockMsg.Visible = (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value));
        }

        private void dgvProducts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // In read mode, or when no cell is current, keys keep their default grid
                // behaviour.
                if (_fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.ReadRecord || dgvProducts.CurrentCell == null)
                    return;

                // Tab and Enter are taken over: the default move is suppressed and focus is moved
                // by code, skipping the columns flagged in _bolArrProductColSkip.
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
                {
                    e.SuppressKeyPress = true;

                    int intColIndex = dgvProducts.CurrentCell.ColumnIndex;
                    int intRowIndex = dgvProducts.CurrentCell.RowIndex;                

                    // EditedFormattedValue is the text typed so far, which has not yet been
                    // committed to the cell.
                    if (intColIndex == PDC.BarcodeSearch && dgvProducts.CurrentCell.IsInEditMode)
                    {
                        string strBarcode = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);
                        long lngPID;

                        using (DBH dbh = new DBH(true))
                        {
                            lngPID = DocumentMethods.GetProductIDFromBarcode(dbh, strBarcode, YesNoOther.Other, YesNoOther.Other);
                        }

                        // Moving the current cell to SL ends the barcode edit before the result is
                        // acted on.
                        dgvProducts.CurrentCell = dgvProducts.Rows[intRowIndex].Cells[PDC.SL];

                        // An ID of 0 sends focus out of the grid. A negative ID marks the barcode
                        // cell red and starts tmrReselectRowBarcode. A positive ID loads that
                        // product into the row in the background.
                        if (lngPID == 0)
                        {
                            FocusNextTabPageOrSavePrintButton(1);
                        }
                        else if (lngPID < 0)
                        {
                            dgvProducts[PDC.BarcodeSearch, intRowIndex].Style.BackColor = Color.Red;
                            tmrReselectRowBarcode.Enabled = true;
                        }
                        else
                            LoadProductRowDataByWorker(lngPID, intRowIndex, PDC.Product);

                        return;
                    }

                    DocumentMethods.MoveFocusNextValidCell(dgvProducts, intColIndex, intRowIndex, _bolArrProductColSkip);                    
                    return;
                }
                else if (e.KeyCode == Keys.Delete && dgvProducts.CurrentCell.OwningColumn == colSL)
                {
                    DeleteCurrentProductRow();
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged but not shown, so a failed key action fails silently for
                // the user.
                StringBuilder sbLog = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int intRowIndex = e.RowIndex;
                int intColIndex = e.ColumnIndex;

                // The product overlay is hidden as soon as any other column is entered, before the
                // read-mode check, so it never stays open over a different cell.
                if (rcmbProducts.Visible && intColIndex != PDC.Product)
                {
                    rcmbProducts.SelectionFormObject.Visible = false;
                    rcmbProducts.Visible = false;
                }

                // In read mode, or when the cell change did not come from the focused grid, the
                // overlay and batch dialog are not opened.
                if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProducts.Focused)
                    return;

                DataGridViewCell dgvCellCurrent = dgvProducts[intColIndex, intRowIndex];
                DataGridView dgvShowProducts = rcmbProducts.DataGridsObject;                

                if (intColIndex == PDC.Product)
                {
                    // The overlay is sized to the current row's height and the column's width, and
                    // placed at the cell's display rectangle, so it covers the product cell.
                    rcmbProducts.Height = dgvProducts.CurrentRow.Height;
                    rcmbProducts.Width = dgvProducts.Columns[intColIndex].Width;
                    rcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(intColIndex, intRowIndex, false).Location;
                    rcmbProducts.Visible = true;

                    MyItem miValue = dgvCellCurrent.Value as MyItem;

                    if (miValue != null)
                    {
                        rcmbProducts.Text1 = miValue.MyString;

                        // Column 5 of the popup grid holds the product ID. The cache gives the row
                        // where that ID should be, and the ID at that row is checked again before
                        // it is selected. If the check fails, the first row is selected.
                        int intRowCounter = _productCache.GetRowSL("PID", miValue.MyLong.ToString());

                        if (intRowCounter >= 0)
                        {
                            if (intRowCounter < dgvShowProducts.RowCount)
                            {
                                if (dgvShowProducts[5, intRowCounter].Value.ToString() == miValue.MyLong.ToString())
                                    dgvShowProducts[0, intRowCounter].Selected = true;
                                else
                                    dgvShowProducts[0, 0].Selected = true;
                            }
                            else
                            {
                                _productCache.ReloadCache();
                                SetVirtualProductGridRow(_productCache.TotalRecordExists);

                                if (dgvShowProducts[5, intRowCounter].Value.ToString() == miValue.MyLong.ToString())
                                    dgvShowProducts[0, intRowCounter].Selected = true;
                                else
                                    dgvShowProducts[0, 0].Selected = true;
                            }
                        }
                        else
                            dgvShowProducts[0, 0].Selected = true;
                    }
                    else
                    {
                        rcmbProducts.Text1 = "";

                        dgvShowProducts[0, 0].Selected = true;

                    }



                    rcmbProducts.ShowSelectionPopup();
                }
                else if (intColIndex == PDC.QuantityValue && _bolDocumentBatchEnabled && dgvCellCurrent.Tag != null)
                {
                    // The batch dialog is deferred to Application.Idle, so it opens only after the
                    // grid has finished handling the cell change.
                    Application.Idle += new EventHandler(Application_Idle_ShowMainProductBatchDialog);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbLog = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void Application_Idle_ShowMainProductBatchDialog(object sender, EventArgs e)
        {
            // The handler removes itself first, so the batch dialog opens once for each entry into
            // the quantity cell.
            Application.Idle -= new EventHandler(Application_Idle_ShowMainProductBatchDialog);

            int intRowIndex = dgvProducts.CurrentRow.Index;
            // The quantity cell's Tag holds the batch dictionary. Without it, nothing is shown.
            Dictionary<string, double> dicOpeningBatch = dgvProducts[PDC.QuantityValue, intRowIndex].Tag as Dictionary<string, double>;

            if (dicOpeningBatch == null)
                return;

            ShowBatchDialog(dicOpeningBatch, intRowIndex);

            // After the dialog, focus moves to the next valid cell. If there is none after the
            // current column, the search restarts from column 0 of the same row.
            if (!DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, intRowIndex, _bolArrProductColSkip))
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, 0, intRowIndex, _bolArrProductColSkip);
        }

        private void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The unit's current conversion factor ("ConvF") is kept in the cell's Tag, so
            // CellEndEdit can compare the old and new units.
            if (e.ColumnIndex == PDC.MainUnit)
            {
                MyItem miRateCalBasis = dgvProducts[PDC.MainUnit, e.RowIndex].Value as MyItem;

                if (miRateCalBasis != null)
                    dgvProducts[PDC.MainUnit, e.RowIndex].Tag = miRateCalBasis.GetDicDoubleValue("ConvF");
            }
        }

        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double dblQty = 0d, dblRate = 0d, dblProductValue = 0d;
            int intRowIndex = e.RowIndex;
            int intCol = e.ColumnIndex;

            // Editing the value derives the rate as value / quantity, rounded to 2 places. A value
            // of 100 over a quantity of 3 gives 33.33. A zero quantity leaves the rate at 0.
            if (intCol == PDC.ProductValue)
            {
                dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, intRowIndex].FormattedValue);

                dblProductValue = Convert.ToDouble(dgvProducts[intCol, intRowIndex].FormattedValue);

                if (dblQty != 0)
                    dblRate = Math.Round(dblProductValue / dblQty,2);

                dgvProducts[PDC.Rate, intRowIndex].Value = dblRate;
            }
            else if (intCol == PDC.QuantityValue)
            {
                dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, intRowIndex].FormattedValue);
                dblQty = Convert.ToDouble(dgvProducts[intCol, intRowIndex].FormattedValue);

                dgvProducts[PDC.ProductValue, intRowIndex].Value = Math.Round(dblQty * dblRate, 2);
            }
            else if (intCol == PDC.MainUnit)
            {
                // The factor saved in CellBeginEdit is read, and the Tag is cleared so a later
                // edit cannot reuse it. The rate changes only when the old factor is above 0 and
                // the new unit is known.
                double dblOldMainUnitConv = MyCore.GetDouble(dgvProducts[PDC.MainUnit, intRowIndex].Tag);

                dgvProducts[PDC.MainUnit, intRowIndex].Tag = null;
                MyItem miRateCalBasisEndEdit = dgvProducts[PDC.MainUnit, intRowIndex].Value as MyItem;

                if (dblOldMainUnitConv > 0 && miRateCalBasisEndEdit != null)
                {
                    double dblNewMainUnitConv = miRateCalBasisEndEdit.GetDicDoubleValue("ConvF");
                    
                    // Going from factor 1 to a larger factor multiplies the rate by it: a rate of
                    // 5 with a factor of 12 becomes 60. The reverse divides: 60 with an old factor
                    // of 12 becomes 5. Moving between two factors above 1, such as 6 to 12, leaves
                    // the rate unchanged. The rate itself is not rounded; only the value is.
                    if (dblOldMainUnitConv == 1 && dblNewMainUnitConv > 1)
                    {
                        dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, intRowIndex].Value) * dblNewMainUnitConv;
                        dgvProducts[PDC.Rate, intRowIndex].Value = dblRate;
                        dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, intRowIndex].FormattedValue);
                        dgvProducts[PDC.ProductValue, intRowIndex].Value = Math.Round(dblQty * dblRate, 2);
                    }
                    else if (dblOldMainUnitConv > 1 && dblNewMainUnitConv == 1)
                    {
                        dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, intRowIndex].Value) / dblOldMainUnitConv;
                        dgvProducts[PDC.Rate, intRowIndex].Value = dblRate;
                        dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, intRowIndex].FormattedValue);
                        dgvProducts[PDC.ProductValue, intRowIndex].Value = Math.Round(dblQty * dblRate, 2);
                    }
                }
            }
            else if (intCol == PDC.Rate)
            {
                dblRate = Convert.ToDouble(dgvProducts[intCol, intRowIndex].FormattedValue);
                dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, intRowIndex].FormattedValue);

                dgvProducts[PDC.ProductValue, intRowIndex].Value = Math.Round(dblQty * dblRate, 2);
            }
        }

        private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Totals are not refreshed in read mode, or while _bolDisableRefreshDGVProduct is set.
            if ((_fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.ReadRecord ||
                _bolDisableRefreshDGVProduct))
                return;

            // Header changes and the new-row placeholder are ignored.
            if (e.RowIndex < 0 || e.RowIndex == dgvProducts.NewRowIndex)
                return;

            if (e.ColumnIndex == PDC.QuantityValue)
            {
                // The quantity total is the column sum rounded to 3 places, and is shown only when
                // _bolShowQtyTotal is set.
                if (_bolShowQtyTotal)
                    lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts,PDC.QuantityValue),3).ToString();
            }
            else if (e.ColumnIndex == PDC.ProductValue)
            {
                // Value cells written by CellEndEdit also arrive here, so every recalculation
                // updates the estimate total.
                UpdateEstimateTotal();
            }
        }

        /// <summary>
        /// Handling DataError with an empty body stops the grid from showing its default error
        /// dialog for bad cell values.
        /// </summary>
        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Defaults are filled only while adding or editing, and only for the row at
            // e.RowIndex.
            if (_fmCurrentFormMode != FormMode.ReadRecord)
                SetDGVProductDefaultCellValue(e.RowIndex);
        }

        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the list without a pick just hides the overlay; the cell keeps its value.
            rcmbProducts.Visible = false;
        }

        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                // A pick made while the control-data worker is busy is ignored.
                if (bgwLoadControlData.IsBusy)
                    return;

                DataGridView dgvShowProducts = rcmbProducts.DataGridsObject;
                int intRowIndex = dgvProducts.CurrentCell.RowIndex;

                if (dgvShowProducts.SelectedRows.Count == 0 )
                    return;

                int intSelectedRowIndex = dgvShowProducts.SelectedRows[0].Index;
                // Column 5 holds the product ID. An ID of 0 sends focus to the new row's SL cell
                // and then out of the grid.
                long lngSelectedProductID = Convert.ToInt64(dgvShowProducts[5, intSelectedRowIndex].FormattedValue);

                if (lngSelectedProductID == 0)
                {
                    dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];
                    rcmbProducts.Visible = false;
                    FocusNextTabPageOrSavePrintButton(1);
                    return;
                }

                dgvProducts.CurrentCell = dgvProducts.Rows[intRowIndex].Cells[PDC.Product];

                MyItem miExistingvalue = dgvProducts.CurrentCell.Value as MyItem;

                // Picking the product the row already has only moves focus on. It does not reload
                // the row, so the quantity and rate already typed are kept.
                if (miExistingvalue != null && miExistingvalue.MyLong == lngSelectedProductID)
                {
                    rcmbProducts.Visible = false;
                    DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, intRowIndex, _bolArrProductColSkip);
                    return;
                }

                // Any other product is loaded into the row in the background.
                LoadProductRowDataByWorker(lngSelectedProductID, intRowIndex, PDC.Product);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbLog = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // Reloads the first cache page and returns focus to the popup grid.
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }

        private void rcmbProducts_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = rcmbProducts.DataGridsObject;

                dgv.Select();

                // The product form opens with the document date and with the popup's search text
                // as the product name.
                ProductMasterForm frmProductMaster = new ProductMasterForm(true, dtpDocDate.Value);

                frmProductMaster.Product = rcmbProducts.SearchTextBox.Text;

                DialogResult drValue = frmProductMaster.ShowDialog(this);
                Cursor.Current = Cursors.WaitCursor;

                if (drValue == DialogResult.OK)
                {
                    string strPID = frmProductMaster.LastSavedID.ToString();
                    // The row for the newly saved ID is looked up, then the cache is reloaded and
                    // the virtual row count reset. A failed selection is ignored, and the first
                    // row is used when the lookup gives no row.
                    int intSelectRowIndex = _productCache.GetRowSL("PID", strPID);

                    _productCache.ReloadCache();
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);

                    if (_productCache.TotalRecordExists > 0)
                    {
                        try
                        {
                            if (intSelectRowIndex >= 0)
                                dgv[0, intSelectRowIndex].Selected = true;
                            else
                                dgv[0, 0].Selected = true;
                        }
                        catch { }
                    }
                }

                // The popup is shown again whether or not a product was saved, and the wait cursor
                // is always reset in finally.
                rcmbProducts.ShowSelectionPopup();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbLog = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, WELMERIO.Controls.Custom.VirtualGridViewSearchEventArgs e)
        {
            try
            {
                // A hit refreshes the virtual row count so the found row exists in the grid. A
                // negative index skips the refresh and is passed back unchanged, together with the
                // cache's end-of-file flag.
                int rowIndex = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);

                if (rowIndex >= 0)
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);

                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = rowIndex;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbLog = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While _bolDoNotReloadProductCacheValue is set, empty strings are supplied so no
                // cache page is loaded.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                // LoadCachePage makes sure the page holding the requested grid row is loaded. It
                // returns that row's position within CacheDataTable, which is then read at the
                // requested column.
                int intPage = _productCache.LoadCachePage(e.RowIndex);
                System.Data.DataTable dtCache = _productCache.CacheDataTable;

                if (dtCache.Rows.Count > 0)
                    e.Value = dtCache.Rows[intPage][e.ColumnIndex];
                else
                    e.Value = string.Empty;
            }
            catch (Exception ex)
            {
                StringBuilder sbLog = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbPartyLedger_Enter(object sender, EventArgs e)
        {
            // On entering the party field, the popup row whose column 4 matches Text3 is selected
            // before the popup opens.
            DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, 4);
            rcmbPartyLedger.ShowSelectionPopup();
        }
    }
}
