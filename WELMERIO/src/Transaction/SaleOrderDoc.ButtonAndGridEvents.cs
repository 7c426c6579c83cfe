/*
 * Event handlers for a sale order document form: toolbar buttons for moving between records,
 * finding, printing, adding, editing, deleting, cancelling and saving documents, plus the product
 * grid and its pop-up product picker. Every add, edit and cancel path sets _fmCurrentFormMode
 * first and then rebuilds the controls for that mode, and most grid handlers return early in read
 * mode. Product rows are filled by barcode or by the picker, and both call
 * LoadProductRowDataByWorker. The picker's grid runs in virtual mode: _productCache supplies its
 * rows page by page, and SetVirtualProductGridRow resizes the grid after each cache reload or
 * search. Cell edits keep quantity, rate and amount in step and refresh the totals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Shared.Encryption;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Custom;

//GORSS_CODE_START_CS_Imports


namespace WELMERIO.Forms.Transaction
{
    //WELMERIO_CODE_START_CS_default_code
    public partial class SaleOrderDoc : FormExtended
    {
        #region "Core Commom Methods"

        /// <summary>
        /// Paints the header inputs and grid columns for the given mode. In read mode every
        /// matching control and every column gets the read-only color, whatever its own ReadOnly
        /// flag. In other modes each control's own read-only state picks the color. A control that
        /// is none of the tested types keeps its current color.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                // In read mode only TextBox, DateTimeWriterPicker, RComboBox and ComboBox controls
                // are repainted.
                foreach (Control ctr in tlpTopInputs.Controls)
                {
                    if (ctr is TextBox || ctr is DateTimeWriterPicker || ctr is RComboBox || ctr is ComboBox)
                    {
                        ctr.BackColor = _theme.DocTopLevelControlBackReadOnly;
                    }
                }
                foreach (DataGridViewColumn col in dgvProducts.Columns)
                {
                    col.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                // The first matching type test wins, so the custom combo checks come before the
                // plain ComboBox test.
                foreach (Control ctr in tlpTopInputs.Controls)
                {
                    if (ctr is TextBox)
                    {
                        if (((TextBox)ctr).ReadOnly)
                        {
                            ctr.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctr.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctr is DateTimeWriterPicker)
                    {
                        if (((DateTimeWriterPicker)ctr).ReadOnly)
                        {
                            ctr.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctr.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctr is RComboBox)
                    {
                        if (((RComboBox)ctr).ReadOnlyMode)
                        {
                            ctr.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctr.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctr is VComboBox)
                    {
                        if (((VComboBox)ctr).ReadOnlyMode)
                        {
                            ctr.BackColor = _theme.DocTopLevelControlBackReadOnly;
                        }
                        else
                        {
                            ctr.BackColor = _theme.DocTopLevelControlBack;
                        }
                    }
                    else if (ctr is ComboBox && ctr.Enabled)
                    {
                        ctr.BackColor = _theme.DocTopLevelControlBack;
                    }
                }
                // Column colors follow each column's ReadOnly flag, so locked columns stand out
                // from the editable ones while a document is being entered.
                foreach (DataGridViewColumn col in dgvProducts.Columns)
                {
                    if (col.ReadOnly)
                    {
                        col.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        col.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                    }
                }
            }
        }

        #endregion

        #region "Common Controls Events"

        /// <summary>
        /// The four navigation buttons pass the confirmation checkbox state to NavigateRecord, so
        /// the user is asked to confirm only when that box is ticked.
        /// </summary>
        private void cmdGoFirst_Click(object sender, EventArgs e)
        {
            //CheckConfirmation
            bool bolConfirmation = chkConfirmation.Checked;
            NavigateRecord(RecordNavigation.MoveFirst, bolConfirmation);
        }

        private void cmdGoPrev_Click(object sender, EventArgs e)
        {
            bool bolConfirmation = chkConfirmation.Checked;
            NavigateRecord(RecordNavigation.MovePrevious, bolConfirmation);
        }

        private void cmdGoNext_Click(object sender, EventArgs e)
        {
            bool bolConfirmation = chkConfirmation.Checked;
            NavigateRecord(RecordNavigation.MoveNext, bolConfirmation);
        }

        private void cmdGoLast_Click(object sender, EventArgs e)
        {
            bool bolConfirmation = chkConfirmation.Checked;
            NavigateRecord(RecordNavigation.MoveLast, bolConfirmation);
        }

        /// <summary>
        /// The search dialog is created on first use and then reused, so its event handler is
        /// subscribed only once and its filter state carries over between searches.
        /// </summary>
        private void cmdFindTran_Click(object sender, EventArgs e)
        {
            try
            {
                if (_frmDocSearch == null)
                {
                    _frmDocSearch = new DocumentSearch("ID", _theme, new DocSearchFilter[] { _docSearchFilterShowDocNo, _docSearchFilterDocDate, _docSearchFilterDocParty, _docSearchFilterDocAmountAboveOrEqual });
                    _frmDocSearch.DocSearchEventHandler += new DocumentSearch.DocSearchHandler(DocSearch_DocSearchEventHandler);
                }
                // Converts the button's top-left corner to screen coordinates and moves it down by
                // the button height, so the dialog opens just below the button.
                Point p = new Point();
                p = cmdFindTran.PointToScreen(p);
                p.Y += cmdFindTran.Size.Height;
                _frmDocSearch.Location = p;
                if (_frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long lngDocID = _frmDocSearch.SelectedDocID;
                    // A cancelled or empty search leaves the current document in place; only a
                    // positive ID triggers a load.
                    if (lngDocID > 0)
                    {
                        LoadDocumentByDocumentID(lngDocID, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e)
        {
            // The document ID is kept in the document number box's Tag. Convert.ToInt64 turns a
            // null Tag into 0, so a form with no loaded document hits the warning.
            long lngDocID = Convert.ToInt64(txtDocNo.Tag);
            if (lngDocID < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }
            // The two print buttons differ only in the flag passed to PrintOrDisplayVoucher: true
            // for preview here, false for reprint below.
            PrintOrDisplayVoucher(lngDocID, true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e)
        {
            long lngDocID = Convert.ToInt64(txtDocNo.Tag);
            if (lngDocID < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }
            PrintOrDisplayVoucher(lngDocID, false);
        }

        /// <summary>
        /// When InitComponetFromDBIfRequired fails, the document is disabled instead of entering
        /// add mode.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (InitComponetFromDBIfRequired(FormMode.AddRecord))
            {
                _fmCurrentFormMode = FormMode.AddRecord;
                PrepareComponentsCurrentMode();

                // Limits the date picker to the current financial year and sets the value to a
                // date inside it. The bounds are set before the value so the new value fits the
                // range.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                // The lock check here uses the current system date, not the picker value; later
                // date changes are handled by dtpDocDate_ValueChanged.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    lblTranPeriodLockMsg.Visible = true;

                    // A user without the date change privilege cannot add a document in a locked
                    // period, so the form drops back to read mode on the last record. A user with
                    // the privilege stays in add mode and is only warned, and only when
                    // confirmation is on.
                    if (!_bolDateChangePrivilegeAvailable)
                    {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                    }
                }
                else
                {
                    lblTranPeriodLockMsg.Visible = false;
                }
                if (dtpDocDate.CanSelect)
                {
                    dtpDocDate.Select();
                }
            }
            else
            {
                EnableDisableDocument(false);
            }
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (InitComponetFromDBIfRequired(FormMode.UpdateRecord))
            {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();
                lblEstimateAmount.Tag = Convert.ToDouble(lblEstimateAmount.Text);

                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                if (dtpDocDate.CanSelect)
                {
                    dtpDocDate.Select();
                }
            }
            else
            {
                EnableDisableDocument(false);
            }
        }

        /// <summary>
        /// The busy check stops a second delete from starting while one is still running in the
        /// background worker.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (bgwDeleteDoc.IsBusy)
            {
                return;
            }
            // A sale order that is referenced by sale documents cannot be deleted; the count shown
            // in txtSaleDocRefCount decides this.
            if (MyCore.GetInt(txtSaleDocRefCount.Text) > 0L)
            {
                Msg.ShowWarning(string.Format("This document has {0} Sale document reference", txtSaleDocRefCount.Text));
                return;
            }

            long lngDocID = Convert.ToInt64(txtDocNo.Tag);
            string strDocNo = txtDocNo.Text;
            // Button2 makes No the default answer; only an explicit Yes goes ahead, while No and
            // Cancel both abort.
            if (Msg.AskQuestion("Are you sure to delete the Document No. " + strDocNo, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            // The delete runs on bgwDeleteDoc with the document ID as its argument, behind a
            // progress message.
            RunBackgroundWorker("Deleting document...", true, true, bgwDeleteDoc, lngDocID);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
                {
                    return;
                }
            }
            // In single document mode cancelling closes the form. Otherwise the tab control is
            // enabled again through a native call and the form returns to read mode.
            if (_bolSingleDocMode)
            {
                Close();
            }
            else
            {
                WELMERIO.Windows.Native.NativeMethods.SetNativeEnabled(true, tabControl.Handle);
                txtDocNo.Select();
                // Cancelling an add shows the last record. Cancelling an edit reloads the same
                // document by its ID, dropping the unsaved changes. In any other mode only the tab
                // control and focus change.
                if (_fmCurrentFormMode == FormMode.AddRecord)
                {
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    NavigateRecord(RecordNavigation.MoveLast, false);
                    cmdAdd.Focus();
                }
                else if (_fmCurrentFormMode == FormMode.UpdateRecord)
                {
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    long lngDocID = Convert.ToInt64(txtDocNo.Tag);
                    LoadDocumentByDocumentID(lngDocID, true);
                    cmdAdd.Focus();
                }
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
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            // Suppressing the key press stops Enter from reaching the text box, so Enter on the
            // remarks field only moves focus onward.
            e.SuppressKeyPress = true;
            FocusNextTabPageOrSavePrintButton(ControlBackwardMovementType.Normal);
        }

        /// <summary>
        /// Shows the period lock label whenever the chosen date falls inside a locked period, and
        /// hides it otherwise; saving rules are applied elsewhere.
        /// </summary>
        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value))
            {
                lblTranPeriodLockMsg.Visible = true;
            }
            else
            {
                lblTranPeriodLockMsg.Visible = false;
            }
        }
        #endregion

        #region "Product Row Events"

        /// <summary>
        /// In edit or add mode, Tab and Enter move through the grid instead of doing their default
        /// action. Delete on the serial number column removes the current row. Errors here are only
        /// logged, not shown.
        /// </summary>
        private void dgvProducts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.CurrentCell == null)
                {
                    return;
                }
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;

                    int intCurrentCol = dgvProducts.CurrentCell.ColumnIndex;
                    int intCurrentRow = dgvProducts.CurrentCell.RowIndex;

                    // A barcode typed in the search column is resolved when Tab or Enter is
                    // pressed while the cell is still being edited. EditedFormattedValue is read
                    // here because moving the current cell below ends the edit.
                    if (intCurrentCol == PDC.BarcodeSearch && dgvProducts.CurrentCell.IsInEditMode)
                    {
                        string txtBarcode = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);

                        long lngProductID;
                        using (DBH dbh = new DBH(true))
                        {
                            lngProductID = DocumentMethods.GetProductIDFromBarcode(dbh, txtBarcode, YesNoOther.Other, YesNoOther.Other);
                        }

                        // Moving the current cell to the serial column takes the barcode cell out
                        // of edit mode before the result is used.
                        dgvProducts.CurrentCell = dgvProducts.Rows[intCurrentRow].Cells[PDC.SL];
                        // A product ID of 0 ends product entry and moves on to the next tab page
                        // or the save button. A negative ID turns the barcode cell red and starts
                        // tmrReselectRowBarcode. A positive ID fills the row through the
                        // background worker.
                        if (lngProductID == 0)
                        {
                            FocusNextTabPageOrSavePrintButton(ControlBackwardMovementType.BarcodeSearchColumnInSaleSeriesForm);
                        }
                        else if (lngProductID < 0)
                        {
                            dgvProducts[PDC.BarcodeSearch, intCurrentRow].Style.BackColor = Color.Red;
                            tmrReselectRowBarcode.Enabled = true;
                        }
                        else
                        {
                            LoadProductRowDataByWorker(lngProductID, intCurrentRow, PDC.Product);
                        }
                        // Returns so the barcode path does not also run the general move to the
                        // next cell.
                        return;
                    }
                    // _bolArrProductColSkip marks the columns that Tab and Enter jump over.
                    DocumentMethods.MoveFocusNextValidCell(dgvProducts, intCurrentCol, intCurrentRow, _bolArrProductColSkip);
                }
                else if (e.KeyCode == Keys.Delete && dgvProducts.CurrentCell.OwningColumn == colSL)
                {
                    DeleteCurrentProductRow();
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Places the product picker over the product cell and preselects the current product in
        /// its list. It also queues the batch dialog for the quantity cell. The picker is hidden
        /// whenever any other column is entered, even in read mode.
        /// </summary>
        private void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int intCurrentRow = e.RowIndex;
                int intCurrentCol = e.ColumnIndex;
                if (rcmbProducts.Visible && intCurrentCol != PDC.Product)
                {
                    rcmbProducts.SelectionFormObject.Visible = false;
                    rcmbProducts.Visible = false;
                }
                // Only edit or add mode reacts, and only when the grid has focus, so entering a
                // cell by code does not open the picker.
                if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProducts.Focused)
                {
                    return;
                }

                DataGridViewCell cell = dgvProducts[intCurrentCol, intCurrentRow];
                DataGridView dgv = rcmbProducts.DataGridsObject;

                if (intCurrentCol == PDC.Product)
                {
                    // Sizes and places the picker exactly over the product cell, using the cell's
                    // display rectangle in grid coordinates.
                    rcmbProducts.Height = dgvProducts.CurrentRow.Height;
                    rcmbProducts.Width = dgvProducts.Columns[intCurrentCol].Width;
                    rcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(intCurrentCol, intCurrentRow, false).Location;
                    rcmbProducts.Visible = true;

                    MyItem objItem = cell.Value as MyItem;
                    if (objItem != null)
                    {
                        rcmbProducts.Text1 = objItem.MyString;

                        // Finds the cache row for the product's ID. Column 5 of the picker grid
                        // holds the product ID, so that row is selected only when its ID matches;
                        // if not, the first row is selected.
                        int intCacheRowID = _productCache.GetRowSL("PID", objItem.MyLong.ToString());
                        if (intCacheRowID >= 0)
                        {
                            if (intCacheRowID < dgv.RowCount)
                            {
                                if (dgv[5, intCacheRowID].Value.ToString() == objItem.MyLong.ToString())
                                {
                                    dgv[0, intCacheRowID].Selected = true;
                                }
                                else
                                {
                                    dgv[0, 0].Selected = true;
                                }
                            }
                            else
                            {
                                _productCache.ReloadCache();
                                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                                if (dgv[5, intCacheRowID].Value.ToString() == objItem.MyLong.ToString())
                                {
                                    dgv[0, intCacheRowID].Selected = true;
                                }
                                else
                                {
                                    dgv[0, 0].Selected = true;
                                }

                            }
                        }
                        else
                        {
                            dgv[0, 0].Selected = true;
                        }
                    }
                    else
                    {
                        // An empty product cell clears the picker text and starts the selection on
                        // the first row.
                        rcmbProducts.Text1 = "";
                        dgv[0, 0].Selected = true;
                    }
                    rcmbProducts.ShowSelectionPopup();
                }
                else if (intCurrentCol == PDC.QuantityValue && _bolDocumentBatchEnabled && cell.Tag != null)
                {
                    //Load batch alllocated data
                    Application.Idle += new EventHandler(Application_Idle_ShowMainProductBatchDialog);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Runs once per subscription: it unsubscribes itself first, so the next idle event does
        /// not open the dialog again.
        /// </summary>
        void Application_Idle_ShowMainProductBatchDialog(object sender, EventArgs e)
        {
            Application.Idle -= new EventHandler(Application_Idle_ShowMainProductBatchDialog);
            //Showm Batch dialog
            int intCurrentRow = dgvProducts.CurrentRow.Index;
            // The quantity cell's Tag carries the batch quantities as a string-to-double
            // dictionary; any other Tag content skips the dialog.
            Dictionary<string, double> diTags = dgvProducts[PDC.QuantityValue, intCurrentRow].Tag as Dictionary<string, double>;
            if (diTags == null)
            {
                return;
            }
            ShowBatchDialog(diTags, intCurrentRow);
            // After the dialog, focus moves to the next usable cell. If none follows in the row,
            // the search starts again from column 0 of the same row.
            if (!DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, intCurrentRow, _bolArrProductColSkip))
            {
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, 0, intCurrentRow, _bolArrProductColSkip);
            }
        }

        /// <summary>
        /// Saves the conversion factor of the unit chosen before the edit in the unit cell's Tag,
        /// so CellEndEdit can compare it with the new unit.
        /// </summary>
        private void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == PDC.MainUnit)
            {
                MyItem objItem = dgvProducts[PDC.MainUnit, e.RowIndex].Value as MyItem;
                if (objItem != null)
                {
                    dgvProducts[PDC.MainUnit, e.RowIndex].Tag = objItem.GetDicDoubleValue("ConvF");
                }
            }
        }

        /// <summary>
        /// Keeps quantity, rate and amount in step for the edited row; every result is rounded to 2
        /// decimals. Editing the amount sets the rate: amount 250 and quantity 4 give rate 62.5. A
        /// quantity of 0 leaves the rate at 0.
        /// </summary>
        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double dblQty = 0;
            double dblRate = 0;
            double dblAmount = 0;
            int intCurrRowIndex = e.RowIndex;
            int intCurrColIndex = e.ColumnIndex;

            if (intCurrColIndex == PDC.ProductValue)
            {
                //Amount  Edited
                //Calculate Rate
                dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, intCurrRowIndex].FormattedValue);
                dblAmount = Convert.ToDouble(dgvProducts[intCurrColIndex, intCurrRowIndex].FormattedValue);
                if (dblQty != 0)
                {
                    dblRate = Math.Round(dblAmount / dblQty, 2);
                }
                dgvProducts[PDC.Rate, intCurrRowIndex].Value = dblRate;
            }
            else if (intCurrColIndex == PDC.QuantityValue)
            {
                // Editing the quantity sets amount = quantity × rate; for example quantity 3 at
                // rate 12.5 gives 37.5.
                dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, intCurrRowIndex].FormattedValue);
                dblQty = Convert.ToDouble(dgvProducts[intCurrColIndex, intCurrRowIndex].FormattedValue);
                dgvProducts[PDC.ProductValue, intCurrRowIndex].Value = Math.Round(dblQty * dblRate, 2);
            }
            else if (intCurrColIndex == PDC.MainUnit)
            {
                // Reads and clears the factor saved by CellBeginEdit, so a stale factor is never
                // reused. With no saved factor (0) nothing is recalculated.
                double dblPrevConvF = MyCore.GetDouble(dgvProducts[PDC.MainUnit, intCurrRowIndex].Tag);
                dgvProducts[PDC.MainUnit, intCurrRowIndex].Tag = null;
                MyItem objItem = dgvProducts[PDC.MainUnit, intCurrRowIndex].Value as MyItem;
                if (dblPrevConvF > 0 && objItem != null)
                {
                    double dblCurrentConvF = objItem.GetDicDoubleValue("ConvF");
                    // Only a change between a factor of 1 and a factor above 1 rescales the rate.
                    // Moving from factor 1 to 12 turns rate 5 into 60, so quantity 2 gives amount
                    // 120; moving from 12 back to 1 turns 60 into 5. A change between two factors
                    // above 1 leaves the rate as it is.
                    if (dblPrevConvF == 1 && dblCurrentConvF > 1)
                    {
                        dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, intCurrRowIndex].Value) * dblCurrentConvF;
                        dgvProducts[PDC.Rate, intCurrRowIndex].Value = dblRate;
                        dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, intCurrRowIndex].FormattedValue);
                        dgvProducts[PDC.ProductValue, intCurrRowIndex].Value = Math.Round(dblQty * dblRate, 2);
                    }
                    else if (dblPrevConvF > 1 && dblCurrentConvF == 1)
                    {
                        dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, intCurrRowIndex].Value) / dblPrevConvF;
                        dgvProducts[PDC.Rate, intCurrRowIndex].Value = dblRate;
                        dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, intCurrRowIndex].FormattedValue);
                        dgvProducts[PDC.ProductValue, intCurrRowIndex].Value = Math.Round(dblQty * dblRate, 2);
                    }
                }
            }
            else if (intCurrColIndex == PDC.Rate)
            {
                //Rate Edited
                //Rearrange amount
                dblRate = Convert.ToDouble(dgvProducts[intCurrColIndex, intCurrRowIndex].FormattedValue);
                dblQty = Convert.ToDouble(dgvProducts[PDC.QuantityValue, intCurrRowIndex].FormattedValue);
                dgvProducts[PDC.ProductValue, intCurrRowIndex].Value = Math.Round(dblQty * dblRate, 2);
            }
        }

        /// <summary>
        /// Refreshes the totals after a value changes. It is skipped in read mode, while
        /// _bolDisableRefreshDGVProduct is set, and for the header row (index -1).
        /// </summary>
        private void dgvProducts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord || _bolDisableRefreshDGVProduct || e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == PDC.QuantityValue)
            {
                if (_bolShowQtyTotal)
                {
                    // The quantity total is the column sum rounded to 3 decimals, and it is shown
                    // only when _bolShowQtyTotal is set.
                    lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
                }
            }
            else if (e.ColumnIndex == PDC.ProductValue)
            {
                UpdateEstimateTotal();
            }
        }
        /// <summary>
        /// Handling the event with an empty body stops the grid from showing its default error
        /// dialog for bad cell values.
        /// </summary>
        private void dgvProducts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// New rows get default cell values only while editing, so rows added while a saved
        /// document loads keep their stored values.
        /// </summary>
        private void dgvProducts_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                SetDGVProductDefaultCellValue(e.RowIndex);
            }
        }

        #endregion

        #region "Product ReadOnlyComboBox Events"
        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbProducts.Visible = false;
        }
        /// <summary>
        /// Applies the row the user picked in the product list to the current grid row. It is
        /// ignored while bgwLoadControlData is still busy, so a second pick cannot start another
        /// load.
        /// </summary>
        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                if (bgwLoadControlData.IsBusy)
                {
                    return;
                }
                DataGridView dgv = rcmbProducts.DataGridsObject;
                int intCurrentRow = dgvProducts.CurrentCell.RowIndex;
                if (dgv.SelectedRows.Count == 0)
                {
                    return;
                }
                int intRowIndex = dgv.SelectedRows[0].Index;
                // Column 5 of the picker grid holds the product ID. An ID of 0 means no product
                // was chosen, so the cursor goes to the new row and entry moves on to the next tab
                // page or the save button.
                long lngProductID = Convert.ToInt64(dgv[5, intRowIndex].FormattedValue);
                if (lngProductID == 0)
                {
                    dgvProducts.CurrentCell = dgvProducts.Rows[dgvProducts.NewRowIndex].Cells[PDC.SL];
                    rcmbProducts.Visible = false;
                    FocusNextTabPageOrSavePrintButton(ControlBackwardMovementType.BarcodeSearchColumnInSaleSeriesForm);
                    return;
                }

                dgvProducts.CurrentCell = dgvProducts.Rows[intCurrentRow].Cells[PDC.Product];
                MyItem objItem = dgvProducts.CurrentCell.Value as MyItem;
                // Picking the product already in the cell only closes the picker and moves on, so
                // the row's quantity and rate are not reloaded.
                if (objItem != null && objItem.MyLong == lngProductID)
                {
                    rcmbProducts.Visible = false;
                    DocumentMethods.MoveFocusNextValidCell(dgvProducts, dgvProducts.CurrentCell.ColumnIndex, intCurrentRow, _bolArrProductColSkip);
                    return;
                }
                LoadProductRowDataByWorker(lngProductID, intCurrentRow, PDC.Product);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Reloads the first page of the product cache and gives focus back to the picker grid.
        /// </summary>
        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }
        /// <summary>
        /// Opens the product master form with the picker's search text as the product name and the
        /// document date. After a save it reloads the cache and selects the new product if its row
        /// can be found, then reopens the picker.
        /// </summary>
        private void rcmbProducts_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = rcmbProducts.DataGridsObject;
                dgv.Select();
                ProductMasterForm frmProduct = new ProductMasterForm(true, dtpDocDate.Value);
                frmProduct.Product = rcmbProducts.SearchTextBox.Text;
                DialogResult dlgRes = frmProduct.ShowDialog(this);
                Cursor.Current = Cursors.WaitCursor;
                if (dlgRes == DialogResult.OK)
                {
                    string strPID = frmProduct.LastSavedID.ToString();
                    // The row index is looked up before the cache reload, so a product that was
                    // not yet cached gives -1 and the first row is selected instead.
                    int lngRowID = _productCache.GetRowSL("PID", strPID);

                    _productCache.ReloadCache();
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                    if (_productCache.TotalRecordExists > 0)
                    {
                        // Any failure while selecting the row is ignored, so the picker still
                        // reopens below.
                        try
                        {
                            if (lngRowID >= 0)
                            {
                                dgv[0, lngRowID].Selected = true;
                            }
                            else
                            {
                                dgv[0, 0].Selected = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // The picker reopens whether the product form was saved or cancelled.
                rcmbProducts.ShowSelectionPopup();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Restores the cursor after the wait cursor set once the product form closes, even
                // when an error occurs.
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Runs a picker search against the database through the cache. The grid's virtual row
        /// count is reset only when a row is found. The found index and the cache's EOF-row flag
        /// are passed back through the event args.
        /// </summary>
        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                int intRowIndex = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                if (intRowIndex >= 0)
                {
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                }
                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = intRowIndex;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Supplies cell values for the picker grid in virtual mode. LoadCachePage makes sure the
        /// page holding the requested row is loaded and returns that row's position within the
        /// page. While _bolDoNotReloadProductCacheValue is set, or the cache is empty, every cell
        /// shows an empty string.
        /// </summary>
        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }
                int intRowIndexOnPage = _productCache.LoadCachePage(e.RowIndex);
                DataTable dt = _productCache.CacheDataTable;
                if (dt.Rows.Count > 0)
                {
                    e.Value = dt.Rows[intRowIndexOnPage][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here, not shown, because this event fires for every
                // visible cell and a message box would repeat.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

    }
    //WELMERIO_CODE_END_CS_default_code
}
