/*
 * Event handlers for a cash book document form: the toolbar buttons for edit, delete, cancel, save
 * and save-and-print, the transaction grid, the document-level cash book ledger picker, and the
 * floating ledger and cost center pickers that sit over grid cells. Most grid handlers do nothing
 * when _fmCurrentFormMode is ReadRecord, so the mode has to be set before rows are loaded or
 * edited. The pickers rcmbLedger and rcmbCostCenter are moved over the current cell in
 * dgvTransaction_CellEnter, and a pick writes a MyItem back into that cell. The MyItem carries
 * "Type" and "CostCenterEnabled" entries that later handlers read. _dgvcDebtorCreditorLedger holds
 * the one grid cell allowed to carry a Debtor or Creditor ledger; edit mode rebuilds it and ledger
 * selection checks it.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms.Transaction
{
    public partial class CashBookDocument : FormExtended
    {
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Edit is abandoned when the party adjustment check returns false. The delete handler
            // makes the same check with false as the last argument instead of true.
            if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(Convert.ToInt64(txtDocNo.Tag), DocumentType.CashBook.ToString(), true))
            {
                return;
            }

            // The mode is assigned first because PrepareComponentsCurrentMode takes no argument
            // and so cannot be told the new mode any other way.
            _fmCurrentFormMode = FormMode.UpdateRecord;
            PrepareComponentsCurrentMode();

            // The party cell tracker is cleared and rebuilt from the loaded rows, so a second
            // Debtor or Creditor ledger is still refused while editing an existing document.
            _dgvcDebtorCreditorLedger = null;

            // Stopping before NewRowIndex skips the uncommitted new row. With three saved rows the
            // new row sits at index 3, so i runs 0, 1, 2.
            for (int i = 0; i < dgvTransaction.NewRowIndex; i++)
            {
                var myRec = dgvTransaction[colLedger.Index, i].Value as MyItem;

                if (myRec is not null)
                {
                    var type = myRec.GetDicStringValue("Type");

                    SetOptionalCellValueWithStyleBasedOnLedgerType(type, i);

                    // Only the first Debtor or Creditor row found is kept as the party cell; later
                    // matches are ignored.
                    if (_dgvcDebtorCreditorLedger is null)
                    {
                        if (type == "Debtor" ||
                            type == "Creditor")
                        {
                            _dgvcDebtorCreditorLedger = dgvTransaction[colLedger.Index, i] as DataGridViewTextBoxCell;
                        }
                    }
                }
            }

            // The date picker is limited to the first and last dates of the company's current
            // financial year.
            dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

            // Focus goes to the date when the user may change it. Otherwise it goes to the agent
            // combo if that is shown, and else to the cash book ledger.
            if (_bolDateChangePrivilegeAvailable)
            {
                dtpDocDate.Select();
            }
            else
            {
                if (cmbAgent.Visible)
                {
                    cmbAgent.Select();
                }
                else
                {
                    rcmbCashBookLedger.Select();
                }
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            long documentID = MyCore.GetLong(txtDocNo.Tag);
            string docNo = txtDocNo.Text;

            // An ID below 1 means no saved document is loaded, so the handler returns without
            // asking.
            if (documentID < 1) { return; }

            // Only Yes goes on; No and Cancel both stop, and the default button is the second one
            // (No).
            if (Msg.AskQuestion("Are you sure to delete the Document No. " + docNo + "?",
                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) !=
                DialogResult.Yes)
            {
                return;
            }

            // The party adjustment check runs after the user confirms, and a false result stops
            // the delete.
            if (!DocumentMethods.CheckPartyAdjustmentOnDocumentEditOrDelete(documentID, DocumentType.CashBook.ToString(), false))
            {
                return;
            }

            if (DeleteDocument(documentID, docNo))
            {
                // The success message appears only when confirmation messages are switched on.
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The Cash Book Document No. " + docNo + " is deleted");
                }

                // In single-document mode the form closes with DialogResult.OK so its caller sees
                // that the delete succeeded.
                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                else
                {
                    // The two ledger lists are reloaded only when some ledger balance display mode
                    // is active.
                    if (_lbdmCBLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    {
                        InitCashBookLedger();
                        InitRowLedger();
                    }

                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();

                    // show previously deleted doc no 
                    txtDocNo.Text = docNo;

                    // After the deleted number is put back in txtDocNo, navigation moves to the
                    // previous record.
                    NavigateRecord(RecordNavigation.MovePrevious, false);

                    tabControl.SelectTab(tbpTranDetails);

                    if (cmdAdd.CanFocus)
                    {
                        cmdAdd.Focus();
                    }
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The cancel prompt appears only when confirmation messages are enabled; any answer
            // other than Yes keeps the current edit.
            if (chkConfirmation.Checked)
            {
                if (Msg.AskQuestion("Are you sure to cancel current operation?") !=
                    DialogResult.Yes)
                {
                    return;
                }
            }

            // In single-document mode, cancel closes the form without setting a DialogResult here.
            if (_bolSingleDocMode)
            {
                Close();
                return;
            }

            txtDocNo.Select();

            // Cancelling an add drops the unsaved entry and shows the last record. Cancelling an
            // update reloads the stored document by its ID, which throws away grid changes. In
            // ReadRecord mode only txtDocNo gets focus.
            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                //cancel save mood

                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                
                // now navigate Last record
                NavigateRecord(RecordNavigation.MoveLast, false);
                cmdAdd.Focus();
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord) // is in edit mode
            {
                //cancel edit mood
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();

                long documentID = Convert.ToInt64(txtDocNo.Tag);
                LoadDocumentByDocumentID(documentID, true);

                cmdAdd.Focus();
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The argument false saves without printing; the Save and Print button passes true.
            SaveDocument(false);
        }

        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            SaveDocument(true);
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the remarks box jumps to the Transactions tab and selects column 1 of the
            // first grid row. The key press is suppressed so the Enter does not also reach the
            // text box.
            if (e.KeyCode == Keys.Enter)
            {
                tabControl.SelectTab(tbpTranDetails);

                dgvTransaction.Select();
                dgvTransaction.Rows[0].Cells[1].Selected = true;

                e.SuppressKeyPress = true;
            }
        }

        private void dgvTransaction_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Pickers are not shown in read mode, or when the grid lacks focus, so a CurrentCell
            // change made in code while focus is elsewhere does not open a popup.
            if (_fmCurrentFormMode == FormMode.ReadRecord || !dgvTransaction.Focused) { return; }

            if (dgvTransaction.CurrentCell.ColumnIndex == colLedger.Index)
            {
                // The ledger picker is sized and placed over the current cell only when its list
                // has at least one row.
                if (rcmbLedger.DataGridsObject.Rows.Count >= 1)
                {
                    rcmbLedger.Height = dgvTransaction.CurrentRow.Height;
                    rcmbLedger.Width = dgvTransaction.Columns[colLedger.Index].Width;
                    rcmbLedger.Location = dgvTransaction.GetCellDisplayRectangle(colLedger.Index, e.RowIndex, false).Location;
                    rcmbLedger.Visible = true;

                    // The popup preselects the cell's current ledger by ID. An empty cell selects
                    // the row with ID "0".
                    MyItem instMyItem = dgvTransaction.CurrentCell.Value as MyItem;

                    if (instMyItem is not null)
                    {
                        rcmbLedger.Text1 = instMyItem.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, instMyItem.MyLong.ToString(), DGVLedger.ID);
                    }
                    else
                    {
                        rcmbLedger.Text1 = "";
                        DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, "0", DGVLedger.ID);
                    }

                    rcmbLedger.ShowSelectionPopup();
                }
            }
            else if (dgvTransaction.CurrentCell.ColumnIndex == colCostCenter.Index)
            {
                // With the cost center feature switched off, the cell is left alone and no picker
                // opens.
                if (!CachedCompanySetting.Default.FeatureEnabledCostCenter)
                {
                    return;
                }

                MyItem instMyItem = dgvTransaction[colLedger.Index, e.RowIndex].Value as MyItem;

                // A cost center is allowed only when the row's ledger has CostCenterEnabled set.
                // Otherwise any value is cleared and no popup opens.
                if (instMyItem is null || !instMyItem.GetDicBoolValue("CostCenterEnabled"))
                {
                    dgvTransaction.CurrentCell.Value = null;
                    return;
                }

                if (rcmbCostCenter.DataGridsObject.Rows.Count >= 1)
                {
                    rcmbCostCenter.Height = dgvTransaction.CurrentRow.Height;
                    rcmbCostCenter.Width = dgvTransaction.Columns[colCostCenter.Index].Width;
                    rcmbCostCenter.Location = dgvTransaction.GetCellDisplayRectangle(colCostCenter.Index, e.RowIndex, false).Location;
                    rcmbCostCenter.Visible = true;

                    instMyItem = dgvTransaction.CurrentCell.Value as MyItem;

                    if (instMyItem is not null)
                    {
                        rcmbCostCenter.Text1 = instMyItem.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, instMyItem.MyLong.ToString(), DGVCostCenter.ID);
                    }
                    else
                    {
                        rcmbCostCenter.Text1 = "";
                        DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, "0", DGVCostCenter.ID);
                    }

                    rcmbCostCenter.ShowSelectionPopup();
                }
            }
            else
            {
                // Entering any other column hides an open picker. Because of the else-if, only the
                // ledger picker is hidden when both are visible.
                if (rcmbLedger.Visible)
                {
                    rcmbLedger.SelectionFormObject.Visible = false;
                    rcmbLedger.Visible = false;
                }
                else if (rcmbCostCenter.Visible)
                {
                    rcmbCostCenter.SelectionFormObject.Visible = false;
                    rcmbCostCenter.Visible = false;
                }
            }
        }

        private void dgvTransaction_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Cheque date and clearing date cells are passed through RUtility.GetValidDate and
            // stored back as a short date string. A blank cell is set to null.
            if (e.ColumnIndex == colChequeDate.Index || e.ColumnIndex == colClrDate.Index)
            {
                DataGridViewCell cell = dgvTransaction[e.ColumnIndex, e.RowIndex];

                string innerValue = MyCore.Trim(cell.FormattedValue);
                if (innerValue.Length > 0)
                {
                    DateTime dt = RUtility.GetValidDate(innerValue);
                    cell.Value = dt.ToShortDateString();
                }
                else
                {
                    cell.Value = null;
                }
            }
        }

        private void dgvTransaction_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header row events (index -1) and the uncommitted new row are skipped, so totals are
            // recomputed only for real rows and only when Amount or Flow changes.
            if (_fmCurrentFormMode == FormMode.ReadRecord) { return; }

            if (e.RowIndex < 0) { return; }
            if (e.RowIndex == dgvTransaction.NewRowIndex) { return; }

            if (e.ColumnIndex == colAmount.Index || e.ColumnIndex == colFlow.Index)
            {
                UpdateTotalFigures();
            }
        }

        private void dgvTransaction_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) { return; }

            // Totals are recomputed after rows are removed, except in read mode.
            UpdateTotalFigures();
        }

        private void dgvTransaction_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) { return; }

            // A newly added row receives default cell values only while adding or editing.
            SetDGVRowDefaultCellValue(e.RowIndex);
        }

        private void dgvTransaction_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord) { return; }

                // Tab and Enter are suppressed and replaced by MoveFocusNextValidCell, starting
                // from the current cell's column and row.
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;

                    int colIndex = dgvTransaction.CurrentCell.ColumnIndex;
                    int rowIndex = dgvTransaction.CurrentCell.RowIndex;

                    MoveFocusNextValidCell(colIndex, rowIndex);
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // Delete removes a row entry only when the current cell is in the colSL
                    // column; Delete in other columns is not handled here.
                    if (dgvTransaction.CurrentCell.OwningColumn == colSL)
                    {
                        DeleteSelectedRowEntry();
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are logged together with the inner exception's message and the method and
                // class names, and are not shown to the user.
                StringBuilder strBuilder = new StringBuilder(exp.Message);
                if (exp.InnerException is not null)
                {
                    strBuilder.AppendLine();
                    strBuilder.AppendLine(exp.InnerException.Message);
                }

                Program.LogEvent(strBuilder.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Because a handler is attached, the grid does not show its default data error dialog;
        /// conversion errors are ignored.
        /// </summary>
        private void dgvTransaction_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void rcmbCashBookLedger_Enter(object sender, EventArgs e)
        {
            // The popup preselects the row whose ID equals Text3, the ID of the cash book ledger
            // picked last.
            DGVUtil.SetSelectedDGVRow(
                rcmbCashBookLedger.DataGridsObject,
                rcmbCashBookLedger.Text3,
                DGVDocLevelLedger.ID);
            rcmbCashBookLedger.ShowSelectionPopup();
        }

        private void rcmbCashBookLedger_KeyDown(object sender, KeyEventArgs e)
        {
            // Down opens the picker with the current ledger preselected. Enter moves to the next
            // control in tab order.
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(
                    rcmbCashBookLedger.DataGridsObject,
                    rcmbCashBookLedger.Text3,
                    DGVDocLevelLedger.ID);
                rcmbCashBookLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                rcmbCashBookLedger.Parent.SelectNextControl(ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        private void rcmbCashBookLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbCashBookLedger.DataGridsObject.Select();
            // The list is reloaded after the options button is used.
            InitCashBookLedger();
        }

        private void rcmbCashBookLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                // An empty list changes nothing, but the finally block still clears the search
                // box.
                if (rcmbCashBookLedger.DataGridsObject.RowCount < 1) { return; }

                // A selected row with a blank ledger name clears Text1, Text2, Text3 and Tag
                // instead of filling them.
                string innerString = MyCore.Trim(rcmbCashBookLedger.DataGridsObject.SelectedRows[0].Cells[DGVDocLevelLedger.Ledger].FormattedValue);
                if (innerString.Length > 0)
                {
                    // display the updated figures
                    rcmbCashBookLedger.Text1 = innerString;
                    innerString = MyCore.Trim(rcmbCashBookLedger.DataGridsObject.SelectedRows[0].Cells[DGVDocLevelLedger.Balance].FormattedValue);
                    rcmbCashBookLedger.Text2 = innerString;

                    innerString = MyCore.Trim(rcmbCashBookLedger.DataGridsObject.SelectedRows[0].Cells[DGVDocLevelLedger.ID].FormattedValue);
                    rcmbCashBookLedger.Text3 = innerString;

                    rcmbCashBookLedger.Tag = rcmbCashBookLedger.DataGridsObject.SelectedRows[0].Cells[DGVDocLevelLedger.Type].FormattedValue.ToString();

                    // After the cash book ledger changes, each saved row is styled again from its
                    // own ledger type, the same pass cmdEdit_Click makes.
                    for (int i = 0; i < dgvTransaction.NewRowIndex; i++)
                    {
                        MyItem instMyItem = dgvTransaction.Rows[i].Cells[colLedger.Index].Value as MyItem;
                        if (instMyItem is not null)
                        {
                            var type = instMyItem.GetDicStringValue("Type");
                            SetOptionalCellValueWithStyleBasedOnLedgerType(type, i);
                        }
                    }

                    txtRemarks.Select();
                }
                else
                {
                    rcmbCashBookLedger.Text1 = "";
                    rcmbCashBookLedger.Text2 = "";
                    rcmbCashBookLedger.Text3 = "";

                    rcmbCashBookLedger.Tag = "";
                }
            }
            catch (Exception exp)
            {
                StringBuilder strBuilder = new StringBuilder(exp.Message);
                if (exp.InnerException is not null)
                {
                    strBuilder.AppendLine();
                    strBuilder.AppendLine(exp.InnerException.Message);
                }

                Program.LogEvent(strBuilder.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The finally block resets the search message, text and visibility whether the
                // selection worked or threw.
                rcmbCashBookLedger.SetSearchMessage("", Color.Blue);
                rcmbCashBookLedger.SearchTextBox.Text = "";
                rcmbCashBookLedger.SearchTextBox.Visible = false;
            }
        }

        private void rcmbCashBookLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbCashBookLedger.DataGridsObject.Select();

            // The new ledger form is limited to the two cash ledger types and opens with the typed
            // search text as the ledger name.
            string[] strArrayType = new string[] { "Cash in Hand", "Cash at Bank" };

            LedgerMasterForm frmInner = new LedgerMasterForm(true, strArrayType, LedgerMasterForm.LedgerTypeOrder.BY_vLedgerNature_DESC)
            {
                LedgerName = rcmbCashBookLedger.SearchTextBox.Text
            };

            // The list is reloaded only on OK, but the row matching LastSavedID is selected and
            // the popup reopened whatever the dialog returned.
            if (frmInner.ShowDialog(this) == DialogResult.OK)
            {
                InitCashBookLedger();
            }

            string strID = frmInner.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbCashBookLedger.DataGridsObject, strID, DGVDocLevelLedger.ID);
            rcmbCashBookLedger.ShowSelectionPopup();
        }

        private void rcmbLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the popup without choosing just hides the overlay and leaves the cell value
            // unchanged.
            rcmbLedger.Visible = false;
        }

        private void rcmbLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                // rowIndex stays -1 unless the list has rows; it is used for the final Flow or
                // Amount selection.
                int rowIndex = -1;

                if (rcmbLedger.DataGridsObject.RowCount >= 1)
                {
                    long ledgerID = Convert.ToInt64(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.ID].FormattedValue);

                    // A chosen row with ledger ID 0 ends row entry. The current cell moves to the
                    // new row's serial column, and focus goes to Save or Save and Print according
                    // to the cash book preference.
                    if (ledgerID == 0)
                    {
                        dgvTransaction.CurrentCell = dgvTransaction.Rows[dgvTransaction.NewRowIndex].Cells[colSL.Index];

                        DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.CashBookDefaultSaveActionIndex);

                        return;
                    }

                    rowIndex = dgvTransaction.CurrentCell.RowIndex; //for focus next column

                    // The current cell is set back to the ledger column of the same row before its
                    // value is read or replaced.
                    dgvTransaction.CurrentCell = dgvTransaction.Rows[rowIndex].Cells[colLedger.Index];

                    MyItem instMyItem = dgvTransaction.CurrentCell.Value as MyItem;

                    // Picking the ledger the cell already holds only hides the picker and moves to
                    // Flow, or to Amount when Flow is hidden. Styling and GST labels are left as
                    // they are.
                    if (instMyItem is not null && instMyItem.MyLong == ledgerID)
                    {
                        rcmbLedger.Visible = false;

                        if (colFlow.Visible)
                        {
                            dgvTransaction[colFlow.Index, rowIndex].Selected = true;
                        }
                        else
                        {
                            dgvTransaction[colAmount.Index, rowIndex].Selected = true;
                        }

                        return;
                    }

                    string ledgerType = MyCore.Trim(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.Type].FormattedValue);

                    if (ledgerType == "Debtor" || ledgerType == "Creditor")
                    {
                        // Only one party ledger is allowed per document. If another cell already
                        // holds one, a warning is shown and the method returns with the picker
                        // still visible.
                        if (_dgvcDebtorCreditorLedger is not null && _dgvcDebtorCreditorLedger != dgvTransaction.CurrentCell)
                        {
                            Msg.ShowWarning("You cannot select multiple Party ledger in a single document");
                            return;
                        }

                        _dgvcDebtorCreditorLedger = dgvTransaction.CurrentCell as DataGridViewTextBoxCell;

                        if (CachedCompanySetting.Default.IsGSTEnabled)
                        {
                            // GST links are worked out from whether the party has a GSTIN,
                            // together with its province and country IDs, and only when GST is
                            // enabled for the company.
                            bool blnNoGST = rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.GSTIN].FormattedValue.ToString().Length == 0;

                            long intProvinceID = MyCore.GetLong(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.ProvinceID].FormattedValue);
                            long intCountryID = MyCore.GetLong(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.CountryID].FormattedValue);

                            DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, blnNoGST,
                                intProvinceID, intCountryID,
                                lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
                        }
                    }
                    else
                    {
                        // Replacing the party ledger in the tracked cell with a non-party ledger
                        // releases the tracker, hides the GSTIN link and clears the invoice type
                        // and place of supply labels.
                        if (_dgvcDebtorCreditorLedger == dgvTransaction.CurrentCell)
                        {
                            _dgvcDebtorCreditorLedger = null;

                            lblUpdatePartyGSTIN.Visible = false;

                            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, ""); //  clear text
                            DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");
                        }
                    }

                    if (_docMode == DocumentMode.Mixed)
                    {
                        // In Mixed mode a Debtor ledger, or any type containing "Income", sets
                        // Flow to "Receive"; other types leave Flow unchanged.
                        if (ledgerType == "Debtor"
                            || ledgerType.Contains("Income"))
                        {
                            dgvTransaction[colFlow.Index, rowIndex].Value = "Receive";
                        }
                    }

                    SetOptionalCellValueWithStyleBasedOnLedgerType(ledgerType, rowIndex);

                    string ledgerName = MyCore.Trim(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.Ledger].FormattedValue);

                    instMyItem = new MyItem(ledgerName, ledgerID);

                    // A ledger without cost centers clears the row's cost center cell. The flag is
                    // stored on the MyItem so dgvTransaction_CellEnter can block cost center entry
                    // later.
                    bool bolCostCenter = Convert.ToBoolean(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.CostCenter].Value);
                    if (!bolCostCenter)
                    {
                        dgvTransaction[colCostCenter.Index, rowIndex].Value = null;
                    }

                    instMyItem.SetDictionaryValue("CostCenterEnabled", bolCostCenter);
                    // The "Type" entry is read back by cmdEdit_Click and the cash book selection
                    // handler when they style the row again.
                    instMyItem.SetDictionaryValue("Type", rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.Type].Value);

                    rcmbLedger.Text1 = ledgerName;

                    dgvTransaction.CurrentCell.Value = instMyItem;

                    // On the new row, marking the cell dirty and then clean makes the grid treat
                    // the row as edited, so it is committed and a fresh new row appears below.
                    if (dgvTransaction.CurrentRow.IsNewRow)
                    {
                        dgvTransaction.NotifyCurrentCellDirty(true);
                        dgvTransaction.NotifyCurrentCellDirty(false);
                    }

                    // The popup's selection goes back to its first row, ready for the next
                    // opening.
                    rcmbLedger.DataGridsObject.Rows[0].Cells[0].Selected = true;
                }

                rcmbLedger.SetSearchMessage("", Color.Blue);
                rcmbLedger.SearchTextBox.Text = "";
                rcmbLedger.SearchTextBox.Visible = false;

                // The picker is hidden and the selection moves to Flow when visible, or else to
                // Amount, the same target as when the same ledger is picked again.
                rcmbLedger.Visible = false;

                if (colFlow.Visible)
                {
                    dgvTransaction[colFlow.Index, rowIndex].Selected = true;
                }
                else
                {
                    dgvTransaction[colAmount.Index, rowIndex].Selected = true;
                }
            }
            catch (Exception exp)
            {
                StringBuilder strBuilder = new StringBuilder(exp.Message);
                if (exp.InnerException is not null)
                {
                    strBuilder.AppendLine();
                    strBuilder.AppendLine(exp.InnerException.Message);
                }

                Program.LogEvent(strBuilder.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            // The row ledger list is reloaded after the options button is used.
            InitRowLedger();
        }

        private void rcmbLedger_SelectionPopupForm_VisibleChanged(object sender, EventArgs e)
        {
            if (rcmbLedger.SelectionFormObject.Visible)
            {
                // combobox is visible  and so datagrid is also visible
                if (rcmbLedger.DataGridsObject.Rows.Count > 0)
                {
                    // Each time the popup opens, its first row is recoloured with the theme's
                    // read-only row colour unless it already uses SystemColors.Control. TagInt1
                    // and TagInt2 are reset to 0.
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

            // The insert button opens the party master with the search text as the party name. The
            // details button opens the ledger master with no type filter. Both then select
            // LastSavedID, and they reload the list only on OK.
            PartyMasterForm frmInner = new PartyMasterForm(true);
            frmInner.PartyName = rcmbLedger.SearchTextBox.Text;

            if (frmInner.ShowDialog(this) == DialogResult.OK)
            {
                InitRowLedger();
            }

            string strID = frmInner.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, strID, DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        private void rcmbLedger_RComboBoxDetailsButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();

            LedgerMasterForm frmInner = new LedgerMasterForm(true);
            frmInner.LedgerName = rcmbLedger.SearchTextBox.Text;

            if (frmInner.ShowDialog(this) == DialogResult.OK)
            {
                InitRowLedger();
            }

            string strID = frmInner.LastSavedID.ToString();

            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, strID, DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        private void rcmbCostCenter_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbCostCenter.DataGridsObject.Select();

            // The new cost center name is prefilled from the search text, and LastSavedID is
            // selected whether or not the dialog returned OK.
            CostCenterMasterForm frmInner = new CostCenterMasterForm(true);
            frmInner.txtCostCenterName.Text = rcmbCostCenter.SearchTextBox.Text;
            if (frmInner.ShowDialog(this) == DialogResult.OK)
            {
                InitCostCenterList();
            }

            string strID = frmInner.LastSavedID.ToString();

            DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, strID, DGVCostCenter.ID);
            rcmbCostCenter.ShowSelectionPopup();
        }

        private void rcmbCostCenter_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the cost center popup without choosing hides the overlay and keeps the
            // existing value.
            rcmbCostCenter.Visible = false;
        }
    }
}
