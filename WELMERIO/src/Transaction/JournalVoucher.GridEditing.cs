/*
 * Runs the journal voucher's grid editing, startup loading and document copying. Entering a ledger
 * or cost-center cell lays a searchable picker combo over that cell. Picking a row from it writes
 * a MyItem (display name plus ID) back into the cell, then moves the highlight to the next column
 * of the same row. Nearly every editing handler returns early while _fmCurrentFormMode is
 * ReadRecord. _dgvcDebtorCreditorLedger remembers the one grid cell that holds the Debtor or
 * Creditor ledger; the GST labels follow it. At startup a background worker caches remarks, and
 * its completion handler loads the pick lists before it opens the last document or a single one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    public partial class JournalVoucher : FormExtended
    {
        /// <summary>
        /// Opens the matching picker when a ledger or cost-center cell is entered, and hides any
        /// open picker when another column is entered. The picker is sized and placed to cover the
        /// cell exactly, so it looks like in-cell editing.
        /// </summary>
        private void dgvTransaction_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) return;
            // Cell entries that happen while the grid lacks focus, such as CurrentCell being set
            // from code in the selection handlers, do not open a picker.
            if (!dgvTransaction.Focused) return;

            if (dgvTransaction.CurrentCell.ColumnIndex == colLedger.Index)
            {
                // With an empty ledger list there is nothing to pick, so no overlay is shown.
                if (rcmbLedger.DataGridsObject.Rows.Count >= 1)
                {
                    rcmbLedger.Height = dgvTransaction.CurrentRow.Height;
                    rcmbLedger.Width = dgvTransaction.Columns[colLedger.Index].Width;
                    rcmbLedger.Location = dgvTransaction.GetCellDisplayRectangle(colLedger.Index, e.RowIndex, false).Location;
                    rcmbLedger.Visible = true;

                    // A filled cell holds a MyItem whose MyString is shown and whose MyLong ID
                    // preselects the matching list row. An empty cell preselects the row whose ID
                    // is 0.
                    MyItem miLedger = dgvTransaction.CurrentCell.Value as MyItem;
                    if (miLedger != null)
                    {
                        rcmbLedger.Text1 = miLedger.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, miLedger.MyLong.ToString(), JournalVoucher.DGVLedger.ID);
                    }
                    else
                    {
                        rcmbLedger.Text1 = "";
                        DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, "0", JournalVoucher.DGVLedger.ID);
                    }

                    rcmbLedger.ShowSelectionPopup();
                }
            }
            else if (dgvTransaction.CurrentCell.ColumnIndex == colCostCenter.Index)
            {
                // COST CENTER
                if (!CachedCompanySetting.Default.FeatureEnabledCostCenter) return;

                MyItem miLedger = dgvTransaction[colLedger.Index, e.RowIndex].Value as MyItem;
                // A cost center is allowed only when the row's ledger item carries a true
                // CostCenterEnabled flag, set when the ledger was picked. A missing ledger or a
                // ledger without the flag clears the cell, so no cost center stays on a ledger
                // that does not take one.
                if (miLedger == null || miLedger.GetDicBoolValue("CostCenterEnabled") == false)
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

                    MyItem miCostCenter = dgvTransaction.CurrentCell.Value as MyItem;
                    if (miCostCenter != null)
                    {
                        rcmbCostCenter.Text1 = miCostCenter.MyString;
                        DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, miCostCenter.MyLong.ToString(), JournalVoucher.DGVCostCenter.ID);
                    }
                    else
                    {
                        rcmbCostCenter.Text1 = "";
                        DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, "0", JournalVoucher.DGVCostCenter.ID);
                    }

                    rcmbCostCenter.ShowSelectionPopup();
                }
            }
            else
            {
                // Only one picker is checked because of the else-if; the ledger picker is hidden
                // first when it is visible.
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

        /// <summary>
        /// Totals are recomputed only when an amount or Dr/Cr value changes. Header events (row -1)
        /// and the grid's placeholder new row are skipped.
        /// </summary>
        private void dgvTransaction_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) return;
            if (e.RowIndex < 0) return;
            if (e.RowIndex == dgvTransaction.NewRowIndex) return;

            if (e.ColumnIndex == colAmount.Index || e.ColumnIndex == colDrCr.Index)
            {
                UpdateDocTotals(true);
            }
        }

        /// <summary>
        /// Removing rows changes the totals, so they are recomputed for each removal outside read
        /// mode.
        /// </summary>
        private void dgvTransaction_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) return;
            UpdateDocTotals(false);
        }

        /// <summary>
        /// Fills default cell values for the row at e.RowIndex whenever the grid adds rows while
        /// editing.
        /// </summary>
        private void dgvTransaction_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord) return;
            SetDGVRowDefaultCellValue(e.RowIndex);
        }

        private void dgvTransaction_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord) return;

                // Delete deletes the row only when pressed in the serial-number column. In other
                // columns the key keeps its normal behaviour.
                if (e.KeyCode == Keys.Delete &&
                    dgvTransaction.CurrentCell.OwningColumn == colSL)
                {
                    DeleteSelectedRowEntry();
                }
            }
            catch (Exception exp)
            {
                // The exception message and any inner message, on separate lines, are logged as a
                // warning with the handler and class names taken from reflection. The user sees no
                // error.
                StringBuilder sbExp = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbExp.AppendLine();
                    sbExp.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbExp.ToString(), REventType.iTWarning, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Handling DataError with an empty body stops the grid from showing its default error
        /// dialog for cell value conversion errors.
        /// </summary>
        private void dgvTransaction_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Closing the list without picking only hides the overlay; the cell keeps its previous
        /// value.
        /// </summary>
        private void rcmbLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbLedger.Visible = false;
        }

        /// <summary>
        /// Commits the ledger picked in the popup into the current row's ledger cell. Along the way
        /// it enforces the single-party-ledger rule, keeps the GST labels in step and resets the
        /// cost center when the new ledger does not take one.
        /// </summary>
        private void rcmbLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                int rowIndex = -1;
                if (rcmbLedger.DataGridsObject.RowCount >= 1)
                {
                    long ledgerID = Convert.ToInt64(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVLedger.ID].Value);
                    // Picking the row with ID 0 ends line entry. The current cell moves to the
                    // serial column of the new row, and focus goes to Save or Save & Print
                    // according to the saved preference.
                    if (ledgerID == 0)
                    {
                        dgvTransaction.CurrentCell = dgvTransaction.Rows[dgvTransaction.NewRowIndex].Cells[colSL.Index];
                        DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.JournalVoucherDefaultSaveActionIndex);
                        return;
                    }

                    // CurrentCell is pinned to the ledger column of the same row, so the value
                    // below is written to the ledger cell even if another cell was current.
                    rowIndex = dgvTransaction.CurrentCell.RowIndex;
                    dgvTransaction.CurrentCell = dgvTransaction.Rows[rowIndex].Cells[colLedger.Index];

                    MyItem miLedger = dgvTransaction.CurrentCell.Value as MyItem;
                    // Picking the ledger that is already in the cell changes nothing. The overlay
                    // hides and the Dr/Cr cell is highlighted, so cost center and GST state stay
                    // as they are.
                    if (miLedger != null && miLedger.MyLong == ledgerID)
                    {
                        rcmbLedger.Visible = false;
                        dgvTransaction[colDrCr.Index, rowIndex].Selected = true;
                        return;
                    }

                    string ledgerType = MyCore.Trim(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVLedger.Type].FormattedValue);
                    // Debtor and Creditor ledgers count as the party. Only one cell may hold a
                    // party: a second cell picking one gets a warning and returns with the picker
                    // still open. The same cell picking again, or the first party pick, claims the
                    // slot.
                    if (ledgerType == "Debtor" ||
                        ledgerType == "Creditor")
                    {
                        if (_dgvcDebtorCreditorLedger != null && !object.ReferenceEquals(_dgvcDebtorCreditorLedger, dgvTransaction.CurrentCell))
                        {
                            Msg.ShowWarning("You cannot select multiple Party ledger in a single document");
                            return;
                        }
                        else
                        {
                            _dgvcDebtorCreditorLedger = dgvTransaction.CurrentCell as DataGridViewTextBoxCell;
                            if (CachedCompanySetting.Default.IsGSTEnabled)
                            {
                                // When GST is on, the GST links are refreshed from the picked
                                // ledger row's province and country IDs, together with a flag
                                // computed from whether its GSTIN text is empty.
                                bool bolPartyGSTINAvailable = rcmbLedger.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVLedger.GSTIN].FormattedValue.ToString().Length == 0;
                                long lngProvinceID = MyCore.GetLong(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVLedger.ProvinceID].FormattedValue);
                                long lngCountryID = MyCore.GetLong(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVLedger.CountryID].FormattedValue);
                                DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, bolPartyGSTINAvailable, lngProvinceID, lngCountryID, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
                            }
                        }
                    }
                    else
                    {
                        // Putting a non-party ledger into the cell that held the party frees the
                        // slot and clears the GST info labels. Non-party picks in other cells
                        // leave the slot alone.
                        if (object.ReferenceEquals(_dgvcDebtorCreditorLedger, dgvTransaction.CurrentCell))
                        {
                            _dgvcDebtorCreditorLedger = null;
                            lblUpdatePartyGSTIN.Visible = false;
                            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType, "");
                            DocumentMethods.SetGSTPoSText(lblPointOfSupply, "");
                        }
                    }

                    // ledgerType now receives the ledger's name, which becomes the cell item's
                    // display text. The ID comes from the list row.
                    ledgerType = MyCore.Trim(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVLedger.Ledger].Value);
                    miLedger = new MyItem(ledgerType, ledgerID);
                    // Turning off the cost center for this ledger clears any cost center already
                    // in the row. The flag is stored on the item for the check in CellEnter.
                    bool bolCostCenterEnabled = Convert.ToBoolean(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVLedger.CostCenter].Value);
                    if (!bolCostCenterEnabled) dgvTransaction[colCostCenter.Index, rowIndex].Value = null;
                    miLedger.SetDictionaryValue("CostCenterEnabled", bolCostCenterEnabled);
                    miLedger.SetDictionaryValue("Type", rcmbLedger.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVLedger.Type].Value);

                    rcmbLedger.Text1 = ledgerType;
                    dgvTransaction.CurrentCell.Value = miLedger;

                    // A value set from code on the placeholder new row is marked dirty and then
                    // clean, so the grid treats the row as edited rather than as its untouched new
                    // row.
                    if (dgvTransaction.CurrentRow.IsNewRow)
                    {
                        dgvTransaction.NotifyCurrentCellDirty(true);
                        dgvTransaction.NotifyCurrentCellDirty(false);
                    }

                    // The list highlight goes back to its first row, ready for the next time it
                    // opens.
                    rcmbLedger.DataGridsObject.Rows[0].Cells[0].Selected = true;
                }
                // Search text and message are cleared and the overlay is hidden, then the Dr/Cr
                // cell of the edited row is highlighted. For example, picking a ledger on row 2
                // highlights row 2's Dr/Cr cell.
                rcmbLedger.SetSearchMessage("", Color.Blue);
                rcmbLedger.SearchTextBox.Text = "";
                rcmbLedger.SearchTextBox.Visible = false;
                rcmbLedger.Visible = false;
                dgvTransaction[colDrCr.Index, rowIndex].Selected = true;
            }
            catch (Exception exp)
            {
                StringBuilder sbExp = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbExp.AppendLine();
                    sbExp.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbExp.ToString(), REventType.iTWarning, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// The options button moves focus to the list and reloads the ledger list.
        /// </summary>
        private void rcmbLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            InitLedgerList();
        }

        /// <summary>
        /// Each time the popup becomes visible, the first list row gets the theme's read-only
        /// colour unless its colour is already SystemColors.Control, and both tag counters are
        /// reset to 0.
        /// </summary>
        private void rcmbLedger_SelectionPopupForm_VisibleChanged(object sender, EventArgs e)
        {
            if (rcmbLedger.SelectionFormObject.Visible)
            {
                if (rcmbLedger.DataGridsObject.Rows.Count > 0 && rcmbLedger.DataGridsObject.Rows[0].DefaultCellStyle.BackColor != SystemColors.Control)
                {
                    rcmbLedger.DataGridsObject.Rows[0].DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
                rcmbLedger.TagInt1 = 0;
                rcmbLedger.TagInt2 = 0;
            }
        }

        /// <summary>
        /// Opens the party master with the search text as the new party name and reloads the ledger
        /// list only if the dialog returns OK. The list then selects the form's LastSavedID and the
        /// popup reopens, so a newly saved party comes up selected.
        /// </summary>
        private void rcmbLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            PartyMasterForm pm = new PartyMasterForm(true);
            pm.PartyName = rcmbLedger.SearchTextBox.Text;
            if (pm.ShowDialog(this) == DialogResult.OK)
            {
                InitLedgerList();
            }

            string strSelectedID = pm.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, strSelectedID, JournalVoucher.DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        /// <summary>
        /// Works like the insert button but opens the ledger master, using the search text as the
        /// ledger name.
        /// </summary>
        private void rcmbLedger_RComboBoxDetailsButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            LedgerMasterForm lm = new LedgerMasterForm(true);
            lm.LedgerName = rcmbLedger.SearchTextBox.Text;
            if (lm.ShowDialog(this) == DialogResult.OK)
            {
                InitLedgerList();
            }

            string strSelectedID = lm.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, strSelectedID, JournalVoucher.DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        /// <summary>
        /// Opens the cost-center master with the search text as its name and reloads the list on
        /// OK. It then selects the form's LastSavedID and reopens the popup.
        /// </summary>
        private void rcmbCostCenter_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbCostCenter.DataGridsObject.Select();
            CostCenterMasterForm cfm = new CostCenterMasterForm(true);
            cfm.txtCostCenterName.Text = rcmbCostCenter.SearchTextBox.Text;
            if (cfm.ShowDialog(this) == DialogResult.OK)
            {
                InitCostCenterList();
            }

            string strSelectedID = cfm.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbCostCenter.DataGridsObject, strSelectedID, JournalVoucher.DGVCostCenter.ID);
            rcmbCostCenter.ShowSelectionPopup();
        }

        /// <summary>
        /// Closing without a pick only hides the cost-center overlay.
        /// </summary>
        private void rcmbCostCenter_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbCostCenter.Visible = false;
        }

        /// <summary>
        /// Commits the picked cost center into the current row's cost-center cell. It follows the
        /// ledger handler's steps but has no end-entry row and no party rule, and afterwards
        /// highlights the Description cell.
        /// </summary>
        private void rcmbCostCenter_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                int rowIndex = -1;
                if (rcmbCostCenter.DataGridsObject.RowCount >= 1)
                {
                    long costCenterID = Convert.ToInt64(rcmbCostCenter.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVCostCenter.ID].Value);
                    rowIndex = dgvTransaction.CurrentCell.RowIndex;
                    dgvTransaction.CurrentCell = dgvTransaction.Rows[rowIndex].Cells[colCostCenter.Index];
                    MyItem miCostCenter = dgvTransaction.CurrentCell.Value as MyItem;
                    // Re-picking the same cost center only hides the overlay and moves on to
                    // Description.
                    if (miCostCenter != null && miCostCenter.MyLong == costCenterID)
                    {
                        rcmbCostCenter.Visible = false;
                        dgvTransaction[colDescription.Index, rowIndex].Selected = true;
                        return;
                    }

                    string strLedgerName = MyCore.Trim(rcmbCostCenter.DataGridsObject.SelectedRows[0].Cells[JournalVoucher.DGVCostCenter.Name].Value);
                    miCostCenter = new MyItem(strLedgerName, costCenterID);
                    rcmbCostCenter.Text1 = strLedgerName;
                    dgvTransaction.CurrentCell.Value = miCostCenter;

                    if (dgvTransaction.CurrentRow.IsNewRow)
                    {
                        dgvTransaction.NotifyCurrentCellDirty(true);
                        dgvTransaction.NotifyCurrentCellDirty(false);
                    }
                }
                rcmbCostCenter.SetSearchMessage("", Color.Blue);
                rcmbCostCenter.SearchTextBox.Text = "";
                rcmbCostCenter.SearchTextBox.Visible = false;
                rcmbCostCenter.Visible = false;
                dgvTransaction[colDescription.Index, rowIndex].Selected = true;
            }
            catch (Exception exp)
            {
                StringBuilder sbExp = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbExp.AppendLine();
                    sbExp.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbExp.ToString(), REventType.iTWarning, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbCostCenter_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbCostCenter.DataGridsObject.Select();
            InitCostCenterList();
        }

        /// <summary>
        /// Copying is offered only while a saved document is being read. Its number must parse as a
        /// long of at least 1, so a number shown as AUTO or a blank one disables the item.
        /// </summary>
        private void ctxmnuAddOptions_Opening(object sender, CancelEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                long lngTemp = 0;
                if (!long.TryParse(txtDocNo.Text, out lngTemp) || lngTemp < 1)
                {
                    tsmiCopyCurrentDocument.Enabled = false;
                    return;
                }

                tsmiCopyCurrentDocument.Enabled = true;
            }
            else
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }
        }

        /// <summary>
        /// Turns the document on screen into a new unsaved one. The form switches to add mode with
        /// an AUTO number, no ID, the current user and a date inside the financial year. This
        /// method clears no grid row or other field.
        /// </summary>
        private void tsmiCopyCurrentDocument_Click(object sender, EventArgs e)
        {
            long lngTemp = 0;
            if (!long.TryParse(txtDocNo.Text, out lngTemp) || lngTemp < 1)
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }

            _fmCurrentFormMode = FormMode.AddRecord;
            PrepareComponentsCurrentMode();

            lblNavigation.Text = "Add Record";
            lblTopInfo.Text = "Journal Voucher - New";

            FormUtil.SetEnableVisible(false, cmdDelete);

            txtDocNo.Text = "AUTO";
            // The Tag holds 0 as a long, marking the document as having no stored ID yet.
            txtDocNo.Tag = 0L;
            lblDocIDDisplay.Text = "";

            lblDocUID.Text = Program.CurrentUser.UserID;
            FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);

            _fmCurrentFormMode = FormMode.AddRecord;
            // The date picker is limited to the current financial year. Its value is a valid date
            // in that year based on today.
            dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

            // The lock is checked against today's date, not the picker's value. Without
            // date-change rights the copy is abandoned and the form returns to reading the last
            // record. With those rights, a warning is shown only when the confirmation box is
            // ticked.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
            {
                lblTranPeriodLockMsg.Visible = true;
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

            // Focus starts on the date when the user may change it; otherwise it starts on
            // remarks.
            if (_bolDateChangePrivilegeAvailable)
            {
                dtpDocDate.Select();
            }
            else
            {
                txtRemarks.Select();
            }
        }

        /// <summary>
        /// Insert Row and Delete Row are enabled only while editing, with the grid focused and at
        /// least one cell selected.
        /// </summary>
        private void ctxmnuLedgerDGV_Opening(object sender, CancelEventArgs e)
        {
            bool enableFlag = false;
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                enableFlag = dgvTransaction.Focused && dgvTransaction.SelectedCells.Count > 0;
            }

            tsmiLedgerDGVInsertRow.Enabled = enableFlag;
            tsmiLedgerDGVDelRow.Enabled = enableFlag;
        }

        private void tsmiLedgerDGVInsertRow_Click(object sender, EventArgs e)
        {
            // SourceControl confirms that the menu was opened on the transaction grid before any
            // row is inserted.
            if (ctxmnuLedgerDGV.SourceControl == dgvTransaction)
            {
                InsertRowBeforeCurrentStockEntry();
            }
        }

        private void tsmiLedgerDGVDelRow_Click(object sender, EventArgs e)
        {
            // As with insert, rows are deleted only when the menu was opened on the transaction
            // grid.
            if (ctxmnuLedgerDGV.SourceControl == dgvTransaction)
            {
                DeleteSelectedRowEntry();
            }
        }

        /// <summary>
        /// Export works in every mode, since its menu item is never disabled here.
        /// </summary>
        private void tsmiLedgerDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvTransaction);
        }

        /// <summary>
        /// Runs on the worker thread. It opens a database handle and, when the remarks cache size
        /// is above zero, fills _acscRemarks with that many recent remarks, reporting progress at
        /// 5, 85 and 90 percent. The autocomplete source is attached to the text box later, in the
        /// completion handler.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            bgwStartupInit.ReportProgress(5, "Initializing database connection...");
            using (DBH objDB = new DBH(true))
            {
                int recentRemarksCount = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                if (recentRemarksCount > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(objDB, "JournalVoucherDoc", recentRemarksCount);
                }
                bgwStartupInit.ReportProgress(90, "Data cache completed...");
            }
        }

        /// <summary>
        /// UserState carries the status text passed to ReportProgress, shown beside the percentage.
        /// </summary>
        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Finishes startup on the UI thread. A worker error is rethrown so it takes the same path
        /// as a list failure. Ledger, tax-type and cost-center lists load in that order, and the
        /// first one returning false stops the rest.
        /// </summary>
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) throw e.Error;

                if (!InitLedgerList()) throw new Exception("Ledger initialization failed");
                if (!InitTaxTypeList()) throw new Exception("Tax Type initialization failed");
                if (!InitCostCenterList()) throw new Exception("Cost Center initialization failed");
                txtRemarks.AutoCompleteCustomSource = _acscRemarks;

                PrepareRecordReadingMode();

                // Single mode shows only the given document: navigation, find, reprint and add are
                // disabled before the document is loaded by its ID. Otherwise the last record
                // opens.
                if (_bolSingleDocMode)
                {
                    cmdGoFirst.Enabled = false;
                    cmdGoPrev.Enabled = false;
                    lblNavigation.Text = "Single Mode";
                    cmdGoNext.Enabled = false;
                    cmdGoLast.Enabled = false;
                    cmdFindTran.Enabled = false;
                    cmdReprintVoucher.Enabled = false;
                    cmdAdd.Enabled = false;
                    cmdAddOption.Enabled = false;
                    LoadDocumentByDocumentID(_iSingleModeDocID, false);
                }
                else
                {
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }

                ldrProgress.SetProgress(100, "Finalizing...");
                ldrProgress.Visible = false;
            }
            catch (Exception exp)
            {
                // On any failure the document area is disabled, and the message stays visible on
                // the loader instead of the loader being hidden.
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(exp.Message);

                StringBuilder sbExp = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbExp.AppendLine();
                    sbExp.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbExp.ToString(), REventType.iTWarning, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                //Make the form usable
                SetFormNativeEnableState(true);

                //Take the focus back to the form
                this.Activate();
                // Whether startup succeeded or failed, the form is made usable again. Focus goes
                // to Add when it can take focus, otherwise to Edit when enabled.
                Program.MDI.SetProgressMsg("Ready", false);
                if (cmdAdd.CanFocus) cmdAdd.Focus();
                else if (cmdEdit.Enabled) cmdEdit.Focus();

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A font preference change reapplies the form's preference styles.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// Enter moves focus forward through tab stops, nested containers included and wrapping at
        /// the end, like Tab. Suppressing the key press keeps the Enter from reaching the control.
        /// </summary>
        private void AnyControl_FocusMoveNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                (sender as Control).Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The lock message follows the chosen date, showing only when period locking is on and the
        /// date falls in the locked period.
        /// </summary>
        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);
        }

        private void lblInvoiceType_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text);
        }

        private void lblPointOfSupply_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text);
        }

        /// <summary>
        /// Edits the GSTIN of the party ledger held in the remembered cell. Nothing happens when
        /// there is no party cell or its item has an ID below 1. After a successful update, the GST
        /// links are refreshed from the ledger ID.
        /// </summary>
        private void lblUpdatePartyGSTIN_Click(object sender, EventArgs e)
        {
            if (_dgvcDebtorCreditorLedger == null) return;

            DataGridViewTextBoxCell objDgvDocLedgerCell = (DataGridViewTextBoxCell)_dgvcDebtorCreditorLedger;
            MyItem objActiveLedger = (MyItem)objDgvDocLedgerCell.Value;
            if (objActiveLedger == null || objActiveLedger.MyLong < 1) return;

            if (DocumentMethods.UpdatePartyGSTIN(this, objActiveLedger.MyLong, objActiveLedger.MyString))
            {
                DocumentMethods.UpdateGSTInfoLinks(objActiveLedger.MyLong, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply, null);
            }
        }

        /// <summary>
        /// Disposes the designer's component container when disposing, before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
