/*
 * Handles the purchase return form's toolbar buttons and its product grid events. The button
 * handlers move the form between add, update and read modes through the shared _fmCurrentFormMode
 * field, and most of them take the current document's ID from txtDocNo.Tag. The grid handlers keep
 * each row's figures consistent. Editing quantity, rate, value or unit recomputes the row's value
 * or rate. Cash discount edits are written into the discount collection held in the Discount
 * cell's Tag. After each change, the row's tax, taxable and net amounts and the footer totals are
 * refreshed. Entering a cell can open the popup product picker, the discount dialog or the tax
 * dialog, or queue the batch dialog on Application.Idle.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Core.Util;
using WELMERIO.Windows.Native;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms.Transaction {
    public partial class PurchaseReturnDoc : FormExtended {
        /// <summary>
        /// Previews the voucher. Convert.ToInt64 turns a null Tag into 0, so a form with no loaded
        /// document reaches the warning instead of the print call.
        /// </summary>
        void cmdVoucherPrintPreview_Click(object sender, EventArgs e) {
            long lngDocumentID = Convert.ToInt64(txtDocNo.Tag);
            if (lngDocumentID < 1) {
                Msg.ShowWarning("Invalid Document Number"); return;
            }
            // Passing true here and false in the reprint handler is the only difference between
            // the two buttons.
            PrintOrDisplayVoucher(lngDocumentID, true);
        }

        void cmdReprintVoucher_Click(object sender, EventArgs e) {
            long lngDocumentID = Convert.ToInt64(txtDocNo.Tag);
            if (lngDocumentID < 1) {
                Msg.ShowWarning("Invalid Document Number"); return;
            }
            PrintOrDisplayVoucher(lngDocumentID, false);
        }

        /// <summary>
        /// Starts a new document, but only if InitComponetFromDBIfRequired succeeds; otherwise the
        /// document controls are disabled. The mode field is set before the components are
        /// prepared, and later grid handlers read it to decide whether to act.
        /// </summary>
        void cmdAdd_Click(object sender, EventArgs e) {
            if (InitComponetFromDBIfRequired(FormMode.AddRecord)) {
                _fmCurrentFormMode = FormMode.AddRecord;
                PrepareComponentsCurrentMode();
                // MinDate and MaxDate are set before Value because a DateTimePicker throws when
                // Value falls outside its range. The picker is limited to the current financial
                // year.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                // The lock is tested against today's date, not the picker's value. A user without
                // the date-change privilege is sent back to read mode on the last record. A user
                // with the privilege only gets a warning, and only when confirmations are on,
                // because they can still pick an unlocked date.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now)) {
                    lblTranPeriodLockMsg.Visible = true;
                    if (!_bolDateChangePrivilegeAvailable) {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\n" +
                            "New document cannot be added");
                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (chkConfirmation.Checked) {
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\n" +
                            "New document cannot be saved without a valid date");
                    }
                }
                else {
                    lblTranPeriodLockMsg.Visible = false;
                }
                // Focus goes to the date picker when it can take it, otherwise to the reference
                // document combo.
                if (dtpDocDate.CanSelect) { dtpDocDate.Select(); }
                else { vcmbRefDoc.Select(); }
            }
            else { EnableDisableDocument(false); }
        }

        /// <summary>
        /// Opens the loaded document for editing. With GST enabled, documents dated before a fixed
        /// cutoff are refused. The party adjustment check then runs with true; delete runs it with
        /// false.
        /// </summary>
        void cmdEdit_Click(object sender, EventArgs e) {
            if (CachedCompanySetting.Default.IsGSTEnabled &&
                dtpDocDate.Value < new DateTime(2017, 7, 1)) {
                Msg.ShowWarning("Document created before 01 July 2017 cannot be edited when GST enabled.");
                return;
            }
            if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(
                Convert.ToInt64(txtDocNo.Tag), DocumentType.PurchaseReturn.ToString(), true)) { return; }
            // Same preparation as in add mode, except the date value is left as the loaded
            // document's date. Only the financial-year range is reapplied.
            if (InitComponetFromDBIfRequired(FormMode.UpdateRecord)) {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                if (dtpDocDate.CanSelect) { dtpDocDate.Select(); }
                else { vcmbRefDoc.Select(); }
            }
            else { EnableDisableDocument(false); }
        }

        /// <summary>
        /// Returns at once while a delete is still running, so the worker cannot be started twice.
        /// </summary>
        void cmdDelete_Click(object sender, EventArgs e) {
            if (bgwDeleteDoc.IsBusy) { return; }
            long lngDocumentID = Convert.ToInt64(txtDocNo.Tag);
            string strDocumentNo = txtDocNo.Text;
            // Only an explicit Yes continues; No, Cancel and closing the box all abort. The
            // default button is No.
            if (Msg.AskQuestion("Are you sure to delete the Document No. " + strDocumentNo + "?",
                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes) {
                return;
            }

            if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(
                lngDocumentID, DocumentType.PurchaseReturn.ToString(), false)) { return; }

            // Deletion runs on bgwDeleteDoc with the document ID captured above as its argument,
            // after the party adjustment check has passed.
            RunBackgroundWorker("Deleting document...", true, true, bgwDeleteDoc, lngDocumentID);
        }

        /// <summary>
        /// Asks for confirmation only when chkConfirmation is checked. In single-document mode
        /// cancelling just closes the form.
        /// </summary>
        void cmdCancel_Click(object sender, EventArgs e) {
            if (chkConfirmation.Checked && Msg.AskQuestion("Are you sure to cancel current operation?")
                != DialogResult.Yes) {
                return;
            }
            if (_bolSingleDocMode) { Close(); return; }
            // Re-enables the tab control through a native call before returning to reading.
            NativeMethods.SetNativeEnabled(true, tabControl.Handle);
            txtDocNo.Select();
            // An unsaved new document has no record to return to, so the last record is shown. An
            // edit instead reloads the same document by ID, discarding the changes in the grid. In
            // read mode nothing past re-enabling and focusing happens.
            if (_fmCurrentFormMode == FormMode.AddRecord) {
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                NavigateRecord(RecordNavigation.MoveLast, false);
                cmdAdd.Focus();
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord) {
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                long lngDocumentID = Convert.ToInt64(txtDocNo.Tag);
                this.LoadDocumentByDocumentID(lngDocumentID, true);
                cmdAdd.Focus();
            }
        }

        /// <summary>
        /// Both save buttons share SaveDocument; the flag asks it to print as well.
        /// </summary>
        void cmdSave_Click(object sender, EventArgs e) { SaveDocument(false); }

        void cmdSavePrint_Click(object sender, EventArgs e) { SaveDocument(true); }

        /// <summary>
        /// When focus leaves the location or agent combo, its selection is pushed into the matching
        /// column of the product grid.
        /// </summary>
        void cmbLocation_Leave(object sender, EventArgs e) {
            DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbLocation, dgvProducts, PDC.Location);
        }

        void cmbAgent_Leave(object sender, EventArgs e) {
            DocumentMethods.SetMyItemFromComboBoxToGridCells(cmbAgent, dgvProducts, PDC.Agent);
        }

        /// <summary>
        /// Enter is suppressed so the remarks box gets no line break; focus moves on with argument
        /// 0. The barcode path below uses 1.
        /// </summary>
        void txtRemarks_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Enter) { return; }
            e.SuppressKeyPress = true;
            FocusNextTabPageOrSavePrintButton(0);
        }

        /// <summary>
        /// Refreshes the info panel for the entered row when the panel is shown and the
        /// controller's Tag is not "M".
        /// </summary>
        void dgvProducts_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M") {
                DisplayInfo(e.RowIndex);
            }
        }

        void dgvProducts_KeyDown(object sender, KeyEventArgs e) {
            try {
                // Read mode and a grid with no current cell ignore keys entirely.
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProducts.CurrentCell == null) { return; }
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter) {
                    e.SuppressKeyPress = true;
                    int colIdx = dgvProducts.CurrentCell.ColumnIndex, rowIdx = dgvProducts.CurrentCell.RowIndex;
                    // In the barcode column the typed text is still uncommitted, so
                    // EditedFormattedValue is read rather than Value.
                    if (colIdx == PDC.BarcodeSearch && dgvProducts.CurrentCell.IsInEditMode) {
                        string strBarcode = MyCore.Trim(dgvProducts.CurrentCell.EditedFormattedValue);
                        long lngProductID;
                        // The database handle is disposed as soon as the single lookup finishes.
                        using (DBH dbh = new DBH(true)) {
                            lngProductID = DocumentMethods.GetProductIDFromBarcode(dbh, strBarcode,
                                YesNoOther.Other, YesNoOther.Other);
                        }
                        // Moving to the SL cell ends the barcode edit before the result is acted
                        // on.
                        dgvProducts.CurrentCell = dgvProducts.Rows[rowIdx].Cells[PDC.SL];
                        // A result of 0 moves focus on to the next tab page or the save-print
                        // button. A negative result colours the barcode cell red and starts the
                        // reselect timer. A positive ID loads that product into the row's Product
                        // column through a worker.
                        if (lngProductID == 0) {
                            FocusNextTabPageOrSavePrintButton(1);
                        }
                        else if (lngProductID < 0) {
                            dgvProducts[PDC.BarcodeSearch, rowIdx].Style.BackColor = System.Drawing.Color.Red;
                            tmrReselectRowBarcode.Enabled = true;
                        }
                        else {
                            LoadProductRowDataByWorker(lngProductID, rowIdx, PDC.Product);
                        }
                    }
                    else {
                        // Tab or Enter in any other column moves to the next cell that
                        // _bolArrProductColSkip does not mark for skipping.
                        DocumentMethods.MoveFocusNextValidCell(dgvProducts, colIdx, rowIdx, _bolArrProductColSkip);
                    }
                }
                else if (e.KeyCode == Keys.Delete && dgvProducts.CurrentCell.OwningColumn == colSL) {
                    DeleteCurrentProductRow();
                }
            }
            catch (Exception ex) {
                StringBuilder strbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    strbMessage.AppendLine(); strbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strbMessage.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        void dgvProducts_CellEnter(object sender, DataGridViewCellEventArgs e) {
            try {
                int rowIdx = e.RowIndex, colIdx = e.ColumnIndex;
                // The product popup is hidden when any other column is entered. This runs before
                // the read-mode check, so it also happens in read mode.
                if (rcmbProducts.Visible && colIdx != PDC.Product) {
                    rcmbProducts.SelectionFormObject.Visible = false; rcmbProducts.Visible = false;
                }
                // Dialogs open only when the grid itself has focus. Cell changes made while focus
                // is elsewhere do not trigger them.
                if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvProducts.Focused) { return; }
                DataGridViewCell dgvcCurrent = dgvProducts[colIdx, rowIdx];
                DataGridView dgvPopGrid = rcmbProducts.DataGridsObject;
                if (colIdx == PDC.Product) {
                    // When balances are shown and the row's location differs from the one the
                    // product cache is filtered on, the cache is refiltered and reloaded. The
                    // virtual popup grid is then resized to the new record count.
                    if (_bolShowProductBalance) {
                        var myLocation = dgvProducts[PDC.Location, rowIdx].Value as MyItem;
                        if (myLocation != null && myLocation.MyLong != _productCache.ZeroBasedLocationID) {
                            _productCache.UpdateFilterOnLocationChange(myLocation.MyLong);
                            _productCache.ReloadCache();
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                        }
                    }
                    // The popup combo is laid exactly over the cell by copying the row height,
                    // column width and the cell's on-screen position.
                    rcmbProducts.Height = dgvProducts.CurrentRow.Height;
                    rcmbProducts.Width = dgvProducts.Columns[colIdx].Width;
                    rcmbProducts.Location = dgvProducts.GetCellDisplayRectangle(colIdx, rowIdx, false).Location;
                    rcmbProducts.Visible = true;
                    MyItem myTemp = dgvcCurrent.Value as MyItem;
                    if (myTemp != null) {
                        rcmbProducts.Text1 = myTemp.MyString;
                        // Finds the cache row of the cell's product by PID. Column 5 of the popup
                        // grid holds the product ID, and it is compared to confirm the match;
                        // otherwise the first row is selected.
                        int intRow = _productCache.GetRowSL("PID", myTemp.MyLong.ToString());
                        if (intRow >= 0) {
                            if (intRow < dgvPopGrid.RowCount) {
                                if (dgvPopGrid[5, intRow].Value.ToString() == myTemp.MyLong.ToString()) {
                                    dgvPopGrid[0, intRow].Selected = true;
                                }
                                else { dgvPopGrid[0, 0].Selected = true; }
                            }
                            else {
                                // The cache row lies beyond the rows the popup grid currently has,
                                // so the cache is reloaded and the grid resized before the row is
                                // read.
                                _productCache.ReloadCache();
                                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                                if (dgvPopGrid[5, intRow].Value.ToString() == myTemp.MyLong.ToString()) {
                                    dgvPopGrid[0, intRow].Selected = true;
                                }
                                else { dgvPopGrid[0, 0].Selected = true; }
                            }
                        }
                        else { dgvPopGrid[0, 0].Selected = true; }
                    }
                    else {
                        rcmbProducts.Text1 = ""; dgvPopGrid[0, 0].Selected = true;
                    }
                    rcmbProducts.ShowSelectionPopup();
                }
                else if (colIdx == PDC.QuantityValue) {
                    // The batch dialog is queued on Application.Idle so it opens only after this
                    // cell-enter event has finished.
                    if (_bolDocumentBatchEnabled && dgvcCurrent.Tag != null) {
                        Application.Idle += new EventHandler(Application_Idle_ShowMainProductBatchDialog);
                    }
                }
                else if (colIdx == PDC.Discount) {
                    // The discount dialog gets the row's product value, the discount collection
                    // stored in the cell's Tag, and a position next to the cell.
                    double dblProductValue = Convert.ToDouble(dgvProducts[PDC.ProductValue, rowIdx].FormattedValue);
                    LIDataCollection resDiscountEntries = dgvProducts[PDC.Discount, rowIdx].Tag as LIDataCollection;
                    var location = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmDiscDialog,
                        dgvProducts[PDC.Discount, rowIdx]);
                    _frmDiscDialog.SetDialogData(dblProductValue, chkConfirmation.Checked, resDiscountEntries,
                        location, _bolDiscountChangePrivilegeAvailable);
                    if (_frmDiscDialog.ShowDialog() == DialogResult.OK) {
                        // On OK the row's discount is updated first, then the discount total, and
                        // then the row's tax, taxable and net values, since taxable depends on
                        // discount. Product value and tax totals come last.
                        DocumentMethods.UpdateTranProductGridDiscounts(dgvProducts, rowIdx, PDC, resDiscountEntries);
                        DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
                        DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                        DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                        DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
                    }
                }
                else if (colIdx == PDC.Tax) {
                    // Taxable is value minus discount, rounded to 2 places; for example 1000 and
                    // 50 give 950. Value in the current unit is MRP times quantity.
                    double dblProductValue = Convert.ToDouble(dgvProducts[PDC.ProductValue, rowIdx].FormattedValue),
                        dblDiscount = Convert.ToDouble(dgvProducts[PDC.Discount, rowIdx].FormattedValue),
                        dblTaxable = Math.Round(dblProductValue - dblDiscount, 2),
                        dblQuantity = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIdx].FormattedValue),
                        dblValueCurrUnit = Math.Round(Convert.ToDouble(dgvProducts[PDC.MRP, rowIdx].FormattedValue) * dblQuantity, 2),
                        dblValueMainUnit;
                    // When the main unit matches the adjustment unit, the adjustment quantity is
                    // added before pricing the main-unit value. For example, MRP 20, quantity 10
                    // and adjustment 2 give 200 for the current unit and 240 for the main unit.
                    // Otherwise both values are equal.
                    if (object.Equals(dgvProducts[PDC.MainUnit, rowIdx].FormattedValue, dgvProducts[PDC.AdjustmentUnit, rowIdx].FormattedValue)) {
                        dblQuantity += Convert.ToDouble(dgvProducts[PDC.AdjustmentValue, rowIdx].FormattedValue);
                        dblValueMainUnit = Math.Round(Convert.ToDouble(dgvProducts[PDC.MRP, rowIdx].FormattedValue) * dblQuantity, 2);
                    }
                    else {
                        dblValueMainUnit = dblValueCurrUnit;
                    }
                    LIDataCollection resTaxEntries = dgvProducts[PDC.Tax, rowIdx].Tag as LIDataCollection;
                    var location = DGVUtil.GetFormLocationRelativeToDataGridViewCell(_frmTaxDialog,
                        dgvProducts[PDC.Tax, rowIdx]);
                    _frmTaxDialog.SetDialogData(dblProductValue, dblTaxable, dblValueCurrUnit, dblValueMainUnit,
                        chkConfirmation.Checked, _bolInclusiveTaxDocument, resTaxEntries, location,
                        _bolTaxChangePrivilegeAvailable);
                    // After the tax dialog, only tax, taxable and net and the value and tax totals
                    // are refreshed; discounts are untouched.
                    if (_frmTaxDialog.ShowDialog() == DialogResult.OK) {
                        DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                        DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                        DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
                    }
                }
            }
            catch (Exception ex) {
                StringBuilder strbMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    strbMessage.AppendLine(); strbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strbMessage.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void Application_Idle_ShowMainProductBatchDialog(object sender, EventArgs e) {
            // The handler unsubscribes itself first, so it runs once per queued request. A new
            // delegate removes the old one because delegate equality compares target and method.
            Application.Idle -= new EventHandler(Application_Idle_ShowMainProductBatchDialog);
            int rowIdx = dgvProducts.CurrentRow.Index;
            ProductBatchTransaction resMainProductBatchTran =
                dgvProducts[PDC.QuantityValue, rowIdx].Tag as ProductBatchTransaction;
            // Rows whose quantity Tag holds no batch transaction show no dialog.
            if (resMainProductBatchTran == null) { return; }
            ShowBatchDialog(resMainProductBatchTran, rowIdx);
            // If no valid cell follows in the row, the search restarts from column 0 of the same
            // row.
            if (!DocumentMethods.MoveFocusNextValidCell(dgvProducts,
                    dgvProducts.CurrentCell.ColumnIndex, rowIdx, _bolArrProductColSkip)) {
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, 0, rowIdx, _bolArrProductColSkip);
            }
        }

        /// <summary>
        /// Before the main unit changes, the old unit's conversion factor is parked in the cell's
        /// Tag for CellEndEdit to compare against.
        /// </summary>
        void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            if (e.ColumnIndex == PDC.MainUnit) {
                MyItem myUnitMain = dgvProducts[PDC.MainUnit, e.RowIndex].Value as MyItem;
                if (myUnitMain != null) {
                    dgvProducts[PDC.MainUnit, e.RowIndex].Tag = myUnitMain.GetDicDoubleValue("ConvF");
                }
            }
        }

        void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            double dblQuantity = 0d, dblRate = 0d, dblAmount = 0d;
            int rowIdx = e.RowIndex, colIdx = e.ColumnIndex;
            if (colIdx == PDC.Location) {
                // When the last data row (the one just above the new-row placeholder) is edited,
                // its value is copied into the placeholder so the next row inherits it. If the
                // grid has no new row, NewRowIndex is -1 and no row matches.
                int i = dgvProducts.NewRowIndex;
                if (rowIdx == i - 1) {
                    dgvProducts.Rows[i].Cells[colIdx].Value = dgvProducts.Rows[rowIdx].Cells[colIdx].Value;
                }
            }
            else if (colIdx == PDC.Agent) {
                int i = dgvProducts.NewRowIndex;
                if (rowIdx == i - 1) {
                    dgvProducts.Rows[i].Cells[colIdx].Value = dgvProducts.Rows[rowIdx].Cells[colIdx].Value;
                }
            }
            else if (colIdx == PDC.Ledger) {
                int i = dgvProducts.NewRowIndex;
                if (rowIdx == i - 1) {
                    dgvProducts.Rows[i].Cells[colIdx].Value = dgvProducts.Rows[rowIdx].Cells[colIdx].Value;
                }
            }
            else if (colIdx == PDC.ProductValue) {
                dblQuantity = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIdx].FormattedValue);
                dblAmount = Convert.ToDouble(dgvProducts[colIdx, rowIdx].FormattedValue);
                // A zero quantity leaves the rate at 0 instead of dividing. For example, value 250
                // and quantity 4 give a rate of 62.5.
                if (dblQuantity != 0d) {
                    dblRate = Math.Round(dblAmount / dblQuantity, 2);
                }
                dgvProducts[PDC.Rate, rowIdx].Value = dblRate;
            }
            else if (colIdx == PDC.QuantityValue) {
                dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, rowIdx].FormattedValue);
                dblQuantity = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIdx].FormattedValue);
                // Quantity changes keep the rate and recompute value as quantity times rate,
                // rounded to 2 places.
                dgvProducts[PDC.ProductValue, rowIdx].Value = Math.Round(dblQuantity * dblRate, 2);
            }
            else if (colIdx == PDC.MainUnit) {
                double dblCurrUnitConvF = MyCore.GetDouble(dgvProducts[PDC.MainUnit, rowIdx].Tag);
                // The stored factor is cleared so a later edit cannot reuse it.
                dgvProducts[PDC.MainUnit, rowIdx].Tag = null;
                MyItem myUnit = dgvProducts[PDC.MainUnit, rowIdx].Value as MyItem;
                if (dblCurrUnitConvF > 0d && myUnit != null) {
                    double dblNewUnitConvF = myUnit.GetDicDoubleValue("ConvF");
                    // The rate is rescaled only when moving between a factor of 1 and a factor
                    // above 1. For example, rate 5 with a factor-12 unit becomes 60, and 60 back
                    // to factor 1 becomes 5. Other changes, such as 6 to 12, leave rate and value
                    // as they were. The new rate is not rounded.
                    if (dblCurrUnitConvF == 1d && dblNewUnitConvF > 1d) {
                        dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, rowIdx].Value) * dblNewUnitConvF;
                        dgvProducts[PDC.Rate, rowIdx].Value = dblRate;
                        dblQuantity = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIdx].FormattedValue);
                        dgvProducts[PDC.ProductValue, rowIdx].Value = Math.Round(dblQuantity * dblRate, 2);
                    }
                    else if (dblCurrUnitConvF > 1d && dblNewUnitConvF == 1d) {
                        dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, rowIdx].Value) / dblCurrUnitConvF;
                        dgvProducts[PDC.Rate, rowIdx].Value = dblRate;
                        dblQuantity = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIdx].FormattedValue);
                        dgvProducts[PDC.ProductValue, rowIdx].Value = Math.Round(dblQuantity * dblRate, 2);
                    }
                }
            }
            else if (colIdx == PDC.Rate) {
                // A rate edit recomputes value as quantity times rate, rounded to 2 places.
                dblRate = Convert.ToDouble(dgvProducts[PDC.Rate, rowIdx].FormattedValue);
                dblQuantity = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIdx].FormattedValue);
                dgvProducts[PDC.ProductValue, rowIdx].Value = Math.Round(dblQuantity * dblRate, 2);
            }
            else if (colIdx == PDC.CashDiscPercent) {
                dblAmount = Convert.ToDouble(dgvProducts[PDC.ProductValue, rowIdx].FormattedValue);
                dblQuantity = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIdx].FormattedValue);
                var cashDiscPercent = Convert.ToDouble(dgvProducts[PDC.CashDiscPercent, rowIdx].FormattedValue);
                // Cash discount amount is the percentage of product value, rounded; for example
                // 1200 at 2.5 gives 30.
                var cashDiscAmount = Math.Round(dblAmount * cashDiscPercent / 100, 2);
                dgvProducts[PDC.CashDiscAmount, rowIdx].Value = cashDiscAmount;

                LIDataCollection resDiscountEntries = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                // The cash discount is written into the row's discount collection, and the
                // Discount cell then shows that collection's total. The totals follow in the same
                // order as after the discount dialog.
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(resDiscountEntries,
                    cashDiscPercent, cashDiscAmount, dblAmount, dblQuantity);
                dgvProducts[PDC.Discount, e.RowIndex].Value = resDiscountEntries.TotalAmount;

                DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            }
            else if (colIdx == PDC.CashDiscAmount) {
                dblAmount = Convert.ToDouble(dgvProducts[PDC.ProductValue, rowIdx].FormattedValue);
                dblQuantity = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIdx].FormattedValue);
                var cashDiscAmount = Convert.ToDouble(dgvProducts[PDC.CashDiscAmount, rowIdx].FormattedValue);
                // An amount typed directly clears the percentage, so the collection is updated
                // with a percentage of 0 and the typed amount stands.
                dgvProducts[PDC.CashDiscPercent, rowIdx].Value = 0d;

                LIDataCollection resDiscountEntries = dgvProducts[PDC.Discount, e.RowIndex].Tag as LIDataCollection;
                DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(resDiscountEntries, 0, cashDiscAmount,
                    dblAmount, dblQuantity);
                dgvProducts[PDC.Discount, e.RowIndex].Value = resDiscountEntries.TotalAmount;

                DocumentMethods.SetNetDiscountTotal(dgvProducts, null, lblDiscountTotalAmount, PDC);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, e.RowIndex, _bolInclusiveTaxDocument, PDC);
                DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            }
        }
    }
}
