/*
 * Handles the job receive document form's commands: product grid context-menu actions, the add,
 * edit, cancel, delete, navigate, search and print buttons, the party picker and the two date
 * fields. Add and edit switch _fmCurrentFormMode, call PrepareComponentsCurrentMode and bound the
 * document date to the financial year. Cancel and delete return the form to ReadRecord mode and
 * reload a document through NavigateRecord or LoadDocumentByDocumentID. The handlers share several
 * pieces of state: txtDocNo.Tag holds the loaded document's ID, _bolSingleDocMode makes cancel and
 * delete close the form, and chkConfirmation decides whether prompts appear. Document date changes
 * feed the delivery date limits and the period-lock label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using ClosedXML.Excel;
using WELMERIO.Core;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Module.POS;
using WELMERIO.SQL.Script;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;

namespace WELMERIO.Forms.Transaction {
    public partial class JobReceiveDoc : WELMERIO.Core.Util.Forms.FormExtended {
        #region Toolstrip & Contextmenu Events
        private void tsmiProdDGVInsertRow_Click(object sender, EventArgs e) {
            // The action is skipped when the menu was opened from any control other than
            // dgvProducts.
            if (ctxmnuProductDGV.SourceControl == dgvProducts) {
                InsertRowBeforeCurrentStockEntry();
            }
        }

        private void tsmiProdDGVDelRow_Click(object sender, EventArgs e) {
            if (ctxmnuProductDGV.SourceControl == dgvProducts) {
                // The confirmation checkbox state is passed on, so the row delete follows the same
                // prompt setting as the rest of the form.
                DeleteCurrentProductRow(chkConfirmation.Checked);
            }
        }

        private void tsmiProdDGVExport_Click(object sender, EventArgs e) {
            DGVUtil.ExportGridData(dgvProducts);
        }

        #endregion

        #region Document Control Events
        private void cmdAdd_Click(object sender, EventArgs e) {
            // The mode only changes when InitComponetFromDBIfRequired returns true; otherwise the
            // document controls are disabled.
            if (InitComponetFromDBIfRequired(FormMode.AddRecord)) {
                _fmCurrentFormMode = FormMode.AddRecord;
                PrepareComponentsCurrentMode();
                // Min and Max are set before Value so the date supplied by
                // GetValidDateInCurrentFinancialYearForNow falls inside the financial year range.
                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                this.dtpDocDate.Value= SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                // The lock test uses today's date, not the picker value. A user who cannot change
                // the date has the add abandoned and the last document reloaded. A user who can
                // change it is only warned, and only when confirmation is on.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                    && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    this.lblTranPeriodLockMsg.Visible = true;
                    if (!this._bolDateChangePrivilegeAvailable)
                    {
                        Msg.ShowWarning("Transaction Period Locked" +
                            "\r\n\r\nNew document cannot be added");
                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(RecordNavigation.MoveLast,false);//load last document opened
                    }
                    else if (chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period" +
                            "\r\n\r\nNew document cannot be saved without a valid date");
                    }
                }
                else {
                    this.lblTranPeriodLockMsg.Visible = false;
                }
                // The Leave handler is called directly so the delivery date limits are derived
                // from the new document date; the mode is already AddRecord, so its branch runs.
                this.dtpDocDate_Leave(this.dtpDeliveryDate,null);//to prepare delivery date field
                // Focus goes to the document date only for users who may change it.
                if (_bolDateChangePrivilegeAvailable)
                    this.dtpDocDate.Select();
                else this.dtpDeliveryDate.Select();
            } else EnableDisableDocument(false);
        }

        private void cmdEdit_Click(object sender, EventArgs e) {
            if (InitComponetFromDBIfRequired(FormMode.UpdateRecord)) {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();
                // Edit keeps the loaded date and only re-bounds it; unlike add, there is no
                // period-lock check here.
                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                if (this._bolDateChangePrivilegeAvailable)
                    this.dtpDocDate.Select();
                else this.dtpDeliveryDate.Select();
            } else EnableDisableDocument(false);
        }

        private void cmdCancel_Click(object sender, EventArgs e) {
            // With confirmation on, any answer other than Yes aborts the cancel.
            if (chkConfirmation.Checked && Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
                return;

            if (_bolSingleDocMode) {
                this.Close();
            } else {
                tabControl.SelectedTab = tbpTranDetails;
                txtDocNo.Select();
                // A cancelled add has no saved document to return to, so the last one is shown. A
                // cancelled update reloads the same ID from txtDocNo.Tag, which drops unsaved
                // edits.
                if (_fmCurrentFormMode == FormMode.AddRecord) {
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    NavigateRecord(RecordNavigation.MoveLast, false);//load last document opened
                    cmdAdd.Focus();
                } else if (_fmCurrentFormMode == FormMode.UpdateRecord) {
                    Int64 int64TranID = Convert.ToInt64(txtDocNo.Tag);
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareRecordReadingMode();
                    LoadDocumentByDocumentID(int64TranID, true);
                    cmdAdd.Focus();
                }
            }
        }

        private void cmdGoFirst_Click(object sender, EventArgs e) {
            // The button handlers pass the confirmation setting, while the internal navigation
            // calls in this class pass false.
            this.NavigateRecord(RecordNavigation.MoveFirst, chkConfirmation.Checked);
        }

        private void cmdGoPrev_Click(object sender, EventArgs e) {
            this.NavigateRecord(RecordNavigation.MovePrevious, chkConfirmation.Checked);
        }

        private void cmdGoNext_Click(object sender, EventArgs e) {
            this.NavigateRecord(RecordNavigation.MoveNext, chkConfirmation.Checked);
        }

        private void cmdGoLast_Click(object sender, EventArgs e) {
            this.NavigateRecord(RecordNavigation.MoveLast, chkConfirmation.Checked);
        }

        private void cmdFindTran_Click(object sender, EventArgs e) {
            try {

                // The search dialog is created once and then reused, so its filters are built and
                // its event handler is subscribed only on the first click.
                if (_frmDocSearch == null) {
                    _frmDocSearch = new DocumentSearch("Doc.No", this._theme, new DocSearchFilter[] { 
                        _docSearchFilterDocNo, _docSearchFilterDocDate, _docSearchFilterDocDeliveryDate, 
                        _docSearchFilterDocParty, _docSearchFilterDocProcessDocID});
                    _frmDocSearch.DocSearchEventHandler += new DocumentSearch.DocSearchHandler(DocSearch_DocSearchEventHandler);                  
                }

                // move the form to a new location
                Point location = new Point();
                // PointToScreen of (0,0) gives the button's top-left corner on screen. For
                // example, a button at (400,120) with height 23 places the dialog at (400,143),
                // just below the button.
                location = this.cmdFindTran.PointToScreen(location);
                location.Y = location.Y + cmdFindTran.Size.Height;
                _frmDocSearch.Location = location;
                
                if (_frmDocSearch.ShowDialog(this) == DialogResult.OK) {
                    Int64 selectedDoc = _frmDocSearch.SelectedDocID;
                    // IDs of 0 or below are ignored.
                    if (selectedDoc > 0) {
                        LoadDocumentByDocumentID(selectedDoc, true);
                    }
                }
            } catch (Exception ex) {
                // The error is shown, then logged together with the inner exception message and
                // the method and class names.
                Msg.ShowError(ex.Message);
                StringBuilder _Str = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    _Str.AppendLine(); // Carriage return LineFeed
                    _Str.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_Str.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void cmdVoucherPrintPreview_Click(object sender, EventArgs e) {
            // Convert.ToInt64 of a null Tag gives 0, so an empty form reaches the warning instead
            // of printing.
            Int64 int64TranID = Convert.ToInt64(txtDocNo.Tag);
            if (int64TranID < 1) {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }
            // true previews the voucher; the reprint handler passes false.
            PrintOrDisplayVoucher(int64TranID, true);
        }

        private void cmdReprintVoucher_Click(object sender, EventArgs e) {
            Int64 int64TranID = Convert.ToInt64(txtDocNo.Tag);
            if (int64TranID < 1) {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }
            PrintOrDisplayVoucher(int64TranID, false);
        }

        private void cmdDelete_Click(object sender, EventArgs e) {
            Int64 int64TranID=0;
            String strTranNo = txtDocNo.Text;
            // The assignment inside the condition stores the ID while testing it. A null Tag or an
            // ID of 0 returns without any message.
            if (txtDocNo.Tag == null || (int64TranID = Convert.ToInt64(txtDocNo.Tag.ToString())) == 0)
                return;            
            if (Msg.AskQuestion("Are you sure to delete the Document No. " +
                strTranNo + "?") != DialogResult.Yes)
                return;
            // The follow-up steps run only when DeleteJobOrderRecord returns true.
            if (DeleteJobOrderRecord(int64TranID)) {
                if (chkConfirmation.Checked)
                    Msg.ShowInfo("The Job Receive Document No. " +
                    strTranNo + " is deleted");

                if (_bolSingleDocMode) {
                    // In single-document mode the caller receives DialogResult.OK.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                } else {
                    // Deleting a document changes stock, so the cached first page of product
                    // balances is reloaded.
                    if (this._bolShowProductBalance) {//recalcuate the stock balance of products
                        this.ReloadFirstPageProductCache();
                    }
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();
                    // The deleted ID is written back to Tag so MoveNextOrLast can find the nearest
                    // remaining document relative to it.
                    txtDocNo.Tag = int64TranID.ToString();
                    NavigateRecord(RecordNavigation.MoveNextOrLast, false);//load nearest document
                    cmdAdd.Focus();
                }
            }
        }
        #endregion

        #region Tran Particular Events

        private void rcmbParty_KeyDown(object sender, KeyEventArgs e) {
            // Down opens the popup and Enter moves to the next control. SuppressKeyPress stops
            // either key from also reaching the combo.
            if (e.KeyCode == Keys.Down) {
                rcmbParty.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            } else if (e.KeyCode == Keys.Enter) {
                rcmbParty.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        private void rcmbParty_Enter(object sender, EventArgs e) {
            // The grid row whose ID matches Text3 is highlighted before the popup opens.
            DGVUtil.SetSelectedDGVRow(rcmbParty.DataGridsObject, rcmbParty.Text3, DGVPARTYLList.ID);
            rcmbParty.ShowSelectionPopup();
        }

        private void rcmbParty_RComboBoxInsertButtonClick(object sender, EventArgs e) {
            // The party form is prefilled with the current search text. After a save, the list is
            // reloaded and the new party is selected by LastSavedID. The popup reopens either way.
            PartyMasterForm frmParty = new PartyMasterForm(true);
            frmParty.PartyName = this.rcmbParty.SearchTextBox.Text;
            if (frmParty.ShowDialog(this) == DialogResult.OK) {
                this.InitPartyList();
                String strPartyID = frmParty.LastSavedID.ToString();
                DGVUtil.SetSelectedDGVRow(rcmbParty.DataGridsObject, strPartyID, DGVPARTYLList.ID);
            }
            rcmbParty.ShowSelectionPopup();
            rcmbParty.DataGridsObject.Focus();
        }

        private void rcmbParty_RComboBoxOptionsButtonClick(object sender, EventArgs e) {
            InitPartyList();
        }

        private void rcmbParty_RComboBoxListSelected(object sender, EventArgs e) {
            try {
                // The name, type and ID of the selected row go into Text1, Text2 and Text3. An
                // empty name clears them and sets the ID to "0".
                if (rcmbParty.DataGridsObject.RowCount >= 1) {
                    String strText;

                    strText = MyCore.Trim(rcmbParty.DataGridsObject.SelectedRows[0].Cells[DGVPARTYLList.PartyName].FormattedValue);
                    if (strText.Length != 0) {
                        rcmbParty.Text1 = strText;
                        strText = MyCore.Trim(rcmbParty.DataGridsObject.SelectedRows[0].Cells[DGVPARTYLList.Type].FormattedValue);
                        rcmbParty.Text2 = strText;
                        strText = MyCore.Trim(rcmbParty.DataGridsObject.SelectedRows[0].Cells[DGVPARTYLList.ID].FormattedValue);
                        rcmbParty.Text3 = strText;
                        txtReference.Select();
                    } else {
                        rcmbParty.Text1 = "";
                        rcmbParty.Text2 = "";
                        rcmbParty.Text3 = "0";
                    }
                }
            } catch (Exception ex) {
                // Errors here are logged but not shown to the user.
                StringBuilder _Str = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    _Str.AppendLine(); // Carriage return LineFeed
                    _Str.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(_Str.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            } finally {
                // The search box is cleared and hidden whether or not the selection succeeded.
                rcmbParty.SetSearchMessage("", Color.Blue);
                rcmbParty.SearchTextBox.Text = "";
                rcmbParty.SearchTextBox.Visible = false;
            }
        }

        private void dtpDocDate_Leave(object sender, EventArgs e) {
            if (this._fmCurrentFormMode != FormMode.ReadRecord) {
                // The range is widened first because DateTimePicker throws when MinDate is set
                // above the current MaxDate. For example, with an old range of 1–8 January,
                // setting MinDate to 1 February would fail.
                this.dtpDeliveryDate.MinDate = DateTimePicker.MinimumDateTime;
                this.dtpDeliveryDate.MaxDate = DateTimePicker.MaximumDateTime;
                this.dtpDeliveryDate.MinDate = dtpDocDate.Value;
                // With MaxDaysOfDelivery 7 and a document date of 10 March, the delivery range
                // becomes 10–17 March and the value starts at 10 March. The step is skipped in
                // ReadRecord, so browsing documents leaves the stored dates alone.
                this.dtpDeliveryDate.MaxDate = dtpDocDate.Value.AddDays(CachedCompanySetting.Default.MaxDaysOfDelivery);
                this.dtpDeliveryDate.Value = dtpDocDate.Value;
            }
        }

        //To handle Return Key
        private void dtpDeliveryDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return jumps to the location combo and opens its list instead of being handled
                // by the picker.
                e.SuppressKeyPress = true;
                cmbLocation.Select();
                cmbLocation.DroppedDown = true;
            }
        }
        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The label follows the picker value, so choosing an unlocked date hides it again.
            this.lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                && CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpDocDate.Value);
        }
        private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so each enable produces a single tick.
            tmrReselectRowBarcode.Enabled = false;

            // There is no row to reselect without a current cell.
            if (dgvProducts.CurrentCell == null) { return; }
            // Focus returns to the barcode search column of the same row.
            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];
            // That cell is given the back colour of the new row's barcode cell.
            dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;
        }
        #endregion

        #region Designer Code
        protected override void Dispose(bool disposing) {
            // Designer-created components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
