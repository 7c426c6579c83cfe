/*
 * Event handlers for the debit note voucher form, bound to its grid, pickers, menus and two
 * BackgroundWorkers. Grid edits and row removals recompute the tax and net totals shown in labels.
 * Picking a party ledger fills the header and, when GST is on, refreshes the GST info labels.
 * Picking a ledger or an HSN code fills the current row; a changed HSN code against a referenced
 * invoice starts bgwTaxInit, which loads that invoice's tax data off the UI thread and then
 * refreshes the row. bgwStartupInit loads the agent, tax and remarks caches into a DataSet whose
 * completion handler fills the controls and opens the last document, or a single document in
 * single mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.Assets;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class DebitNoteVoucher : FormExtended
    {
        #region DataGridView Events

        private void dgvTransaction_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Edits are ignored while a record is only being read, for the header row (index -1)
            // and for the grid's placeholder new row, so loading or browsing never rewrites
            // totals.
            if (_fmCurrentFormMode == FormMode.ReadRecord || e.RowIndex < 0 || e.RowIndex == dgvTransaction.NewRowIndex)
            {
                return;
            }
            // A Net edit re-sums the whole Net column; an Amount edit goes to UpdateRowTaxInfo for
            // that row; a Tax edit re-sums the Tax column. Totals use two decimals, e.g. a sum of
            // 12.5 shows as "12.50".
            if (e.ColumnIndex == colNet.Index)
            {
                var netTotal = DGVUtil.GetDGVColumnSum(dgvTransaction, e.ColumnIndex);
                lblNetTotalAmount.Text = string.Format("{0:0.00}", netTotal);
            }
            else if (e.ColumnIndex == colAmount.Index)
            {
                UpdateRowTaxInfo(e.RowIndex);
            }
            else if (e.ColumnIndex == colTax.Index)
            {
                double taxTotal = DGVUtil.GetDGVColumnSum(dgvTransaction, e.ColumnIndex);
                lblTaxTotalAmount.Text = string.Format("{0:0.00}", taxTotal);
            }
        }

        private void dgvTransaction_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            // Both totals are re-summed over the remaining rows after a deletion, because the
            // removed rows no longer add to either column.
            var taxTotal = DGVUtil.GetDGVColumnSum(dgvTransaction, colTax.Index);
            lblTaxTotalAmount.Text = string.Format("{0:0.00}", taxTotal);
            var netTotal = DGVUtil.GetDGVColumnSum(dgvTransaction, colNet.Index);
            lblNetTotalAmount.Text = string.Format("{0:0.00}", netTotal);
        }

        private void dgvTransaction_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            // Only e.RowIndex is passed, so defaults are set on the first row of the added range.
            SetDGVRowDefaultCellValue(e.RowIndex);
        }

        private void dgvTransaction_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_fmCurrentFormMode == FormMode.ReadRecord)
                {
                    return;
                }

                // Delete removes the row only when the current cell is in the SL column, so Delete
                // in any other column acts on the cell as usual.
                if (e.KeyCode == Keys.Delete && dgvTransaction.CurrentCell.OwningColumn == colSL)
                {
                    DeleteSelectedRowEntry();
                }
            }
            catch (Exception ex)
            {
                // The logged text is the exception message, plus the inner exception's message on
                // a new line when there is one, tagged with this method's and type's names; the
                // other handlers log in the same way.
                var msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(msg.ToString(), REventType.iTError,
                                 MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// With a DataError handler attached, the grid does not show its default error dialog for
        /// cell data errors.
        /// </summary>
        private void dgvTransaction_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion DataGridView Events

        #region Party Ledger Events

        private void rcmbPartyLedger_Enter(object sender, EventArgs e)
        {
            // The popup's grid row whose Code column matches the stored code in Text3 is
            // preselected before the list opens.
            DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, (int)DGVPartyLedger.Code);
            rcmbPartyLedger.ShowSelectionPopup();
        }

        private void rcmbPartyLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, (int)DGVPartyLedger.Code);
                rcmbPartyLedger.ShowSelectionPopup();
                // Down opens the list instead of moving the caret, and Enter moves on to the
                // invoice reference type and drops its list open; both keys are suppressed so the
                // text box does not act on them.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                cmbInvoiceRefType.Select();
                cmbInvoiceRefType.DroppedDown = true;
                e.SuppressKeyPress = true;
            }
        }

        private void rcmbPartyLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = rcmbPartyLedger.DataGridsObject;
                // An empty list has no selected row, so there is nothing to read.
                if (dgv.RowCount == 0)
                {
                    return;
                }

                var iLedgerCode = MyCore.Trim(dgv.SelectedRows[0].Cells[(int)DGVPartyLedger.Code].FormattedValue);
                // Picking the ledger already chosen only moves focus on, leaving the name, area
                // and GST labels as they are.
                if (iLedgerCode == rcmbPartyLedger.Text3)
                {
                    cmbInvoiceRefType.Select();
                    cmbInvoiceRefType.DroppedDown = true;
                }
                else if (iLedgerCode.Length > 0 && iLedgerCode != "0")
                {
                    rcmbPartyLedger.Text3 = iLedgerCode;
                    var vLedName = MyCore.Trim(dgv.SelectedRows[0].Cells[(int)DGVPartyLedger.Party].FormattedValue);
                    rcmbPartyLedger.Text1 = vLedName;
                    var vArea = MyCore.Trim(dgv.SelectedRows[0].Cells[2].FormattedValue);
                    rcmbPartyLedger.Text2 = vArea;

                    if (CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        // A party with an empty GSTIN cell counts as an unregistered dealer; its
                        // state and dispatch state IDs go with that flag to UpdateGSTInfoLinks,
                        // which is given the three GST labels.
                        bool bolUnregisteredDealer = dgv.SelectedRows[0].Cells[(int)DGVPartyLedger.GSTIN].FormattedValue.ToString().Length == 0;
                        long iLedgerState = MyCore.GetLong(dgv.SelectedRows[0].Cells[(int)DGVPartyLedger.State].FormattedValue);
                        long iDispStateID = MyCore.GetLong(dgv.SelectedRows[0].Cells[(int)DGVPartyLedger.DispatchState].FormattedValue);
                        DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, bolUnregisteredDealer, iLedgerState, iDispStateID,
                                                           this.lblUpdatePartyGSTIN, this.lblInvoiceType, this.lblPointOfSupply);
                    }

                    cmbInvoiceRefType.Select();
                    cmbInvoiceRefType.DroppedDown = true;
                }
                else
                {
                    rcmbPartyLedger.Text1 = "";
                    rcmbPartyLedger.Text2 = "";
                    rcmbPartyLedger.Text3 = "";
                }
            }
            catch (Exception ex)
            {
                var msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(msg.ToString(), REventType.iTError,
                                 MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The search prompt and text are cleared and hidden whichever branch ran or
                // failed, so the next open starts without a filter text.
                rcmbPartyLedger.SetSearchMessage("", Color.Blue);
                rcmbPartyLedger.SearchTextBox.Text = "";
                rcmbPartyLedger.SearchTextBox.Visible = false;
            }
        }

        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, FilterOption e)
        {
            // The query is rebuilt from the chosen filter and the ledger balance setting and kept
            // in _sqlPartyLedgerCache, the same field bgwStartupInit reads, before the party grid
            // is reloaded from a new DataTable.
            _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);
            try
            {
                using (DBH dbh = new DBH(true))
                {
                    _dtPartyLedgerCache = dbh.GetInitedDataTableObject(_sqlPartyLedgerCache, true);
                }
                DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
            }
            catch
            {
            }
        }

        #endregion Party Ledger Events

        #region Invoice Reference Events

        private void vcmbOriginalInvoiceRef_Enter(object sender, EventArgs e)
        {
            // In read-only mode entering the control does not run InvoiceRefControlQuery.
            if (vcmbOriginalInvoiceRef.ReadOnlyMode)
            {
                return;
            }
            InvoiceRefControlQuery();
        }

        private void vcmbOriginalInvoiceRef_RefreshButtonClick(object sender, EventArgs e)
        {
            InvoiceRefControlQuery();
        }

        private void vcmbOriginalInvoiceRef_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            if (e.SelectedRowData == null)
            {
                return;
            }

            string vInvoiceNo = string.Empty;
            // Our invoice number is used when the reference type is the first entry and that
            // number is not empty; otherwise the supplier number is used. For example, with index
            // 0 and an empty OurInvNo the supplier number is shown.
            if (cmbInvoiceRefType.SelectedIndex == 0 && e.SelectedRowData[(int)DGVOriginalInvoice.OurInvNo].Length > 0)
            {
                vInvoiceNo = e.SelectedRowData[(int)DGVOriginalInvoice.OurInvNo];
            }
            else
            {
                vInvoiceNo = e.SelectedRowData[(int)DGVOriginalInvoice.SupplierInvNo];
            }

            // The values "000000" and " NOT APPLICABLE" are shown as an empty reference.
            if (vInvoiceNo == "000000" || vInvoiceNo == " NOT APPLICABLE")
            {
                vInvoiceNo = string.Empty;
            }
            vcmbOriginalInvoiceRef.Text = vInvoiceNo;
            // The last column of the selected row is kept in TagLong1; vcmbHSNCode_RowSelected
            // needs it above 0 to fetch tax and passes it as DocNo.
            vcmbOriginalInvoiceRef.TagLong1 = MyCore.GetLong(e.SelectedRowData[e.SelectedRowData.Length - 1]);
            dtpOriginalInvoiceRefDate.Value = RUtility.GetValidDate(e.SelectedRowData[(int)DGVOriginalInvoice.InvoiceDate]);

            cmbReason.Select();
        }

        #endregion Invoice Reference Events

        #region Ledger Events

        private void rcmbLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // The ledger picker is overlaid on the grid, so it is hidden when its list closes with
            // nothing chosen.
            rcmbLedger.Visible = false;
        }

        private void rcmbLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                int vRowIndex = -1;
                if (rcmbLedger.DataGridsObject.RowCount >= 1)
                {
                    var iLedgerID = Convert.ToInt64(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.ID].Value);
                    // A selected ID of 0 ends line entry: the current cell moves to the new row's
                    // SL column and focus goes to the save button given by the preference index.
                    if (iLedgerID == 0)
                    {
                        dgvTransaction.CurrentCell = dgvTransaction.Rows[dgvTransaction.NewRowIndex].Cells[colSL.Index];
                        DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, PreferenceSetting.Default.DebitNoteVoucherDefaultSaveActionIndex);
                        return;
                    }
                    vRowIndex = dgvTransaction.CurrentCell.RowIndex;
                    dgvTransaction.CurrentCell = dgvTransaction.Rows[vRowIndex].Cells[colLedger.Index];
                    var myItem = dgvTransaction.CurrentCell.Value as MyItem;
                    // Choosing the ledger the row already holds changes nothing and jumps to the
                    // HSN column, or to Amount when HSN is hidden.
                    if (myItem != null && myItem.MyLong == iLedgerID)
                    {
                        rcmbLedger.Visible = false;
                        if (colHSN.Visible)
                        {
                            dgvTransaction[colHSN.Index, vRowIndex].Selected = true;
                        }
                        else
                        {
                            dgvTransaction[colAmount.Index, vRowIndex].Selected = true;
                        }
                        return;
                    }
                    var vLedName = MyCore.Trim(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.Ledger].Value);
                    // The ledger cell holds a MyItem pairing the name with the ID, and the ID is
                    // what the equality check above compares.
                    myItem = new MyItem(vLedName, iLedgerID);
                    rcmbLedger.Text1 = vLedName;
                    dgvTransaction.CurrentCell.Value = myItem;
                    // On the placeholder new row, marking the current cell dirty makes the grid
                    // treat the row as being edited so it is kept as a real row; the flag is
                    // cleared again right after.
                    if (dgvTransaction.CurrentRow.IsNewRow)
                    {
                        dgvTransaction.NotifyCurrentCellDirty(true);
                        dgvTransaction.NotifyCurrentCellDirty(false);
                    }

                    // The picker's selection goes back to its first row for its next opening.
                    rcmbLedger.DataGridsObject.Rows[0].Cells[0].Selected = true;
                }

                rcmbLedger.SetSearchMessage("", Color.Blue);
                rcmbLedger.SearchTextBox.Text = "";
                rcmbLedger.SearchTextBox.Visible = false;
                rcmbLedger.Visible = false;

                if (colHSN.Visible)
                {
                    dgvTransaction[colHSN.Index, vRowIndex].Selected = true;
                }
                else
                {
                    dgvTransaction[colAmount.Index, vRowIndex].Selected = true;
                }
            }
            catch (Exception ex)
            {
                var msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(msg.ToString(), REventType.iTError,
                                 MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // The options button reloads the ledger list through InitLedgerList.
            rcmbLedger.DataGridsObject.Select();
            InitLedgerList();
        }

        private void rcmbLedger_SelectionPopupForm_VisibleChanged(object sender, EventArgs e)
        {
            if (rcmbLedger.SelectionFormObject.Visible)
            {
                // Each time the popup appears, its first row is painted with the theme's read-only
                // row colour unless it already has the system Control colour, and TagInt1 and
                // TagInt2 are reset to 0.
                if (rcmbLedger.DataGridsObject.Rows.Count > 0 && rcmbLedger.DataGridsObject.Rows[0].DefaultCellStyle.BackColor != SystemColors.Control)
                {
                    rcmbLedger.DataGridsObject.Rows[0].DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
                rcmbLedger.TagInt1 = 0;
                rcmbLedger.TagInt2 = 0;
            }
        }

        private void rcmbLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            // The ledger master dialog opens with the search text as the proposed name. The list
            // is reloaded only when the dialog returns OK, but the row matching LastSavedID is
            // selected and the popup reopened in either case.
            LedgerMasterForm frm = new LedgerMasterForm(true) { LedgerName = rcmbLedger.SearchTextBox.Text };
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                InitLedgerList();
            }
            var iLedgerID = frm.LastSavedID.ToString();
            DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, iLedgerID, DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        #endregion Ledger Events

        #region Tax Control Events

        private void vcmbHSNCode_PopupClosed(object sender, EventArgs e)
        {
            // The HSN picker is overlaid on the grid and is hidden whenever its popup closes.
            vcmbHSNCode.Visible = false;
        }

        private void vcmbHSNCode_RefreshButtonClick(object sender, EventArgs e)
        {
            vcmbHSNCode.RefreshGridData();
        }

        private void vcmbHSNCode_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            int rowIndex = 0;
            try
            {
                rowIndex = dgvTransaction.CurrentCell.RowIndex;
                vcmbHSNCode.Visible = false;
                // Column 0 of the picked row is the HSN code; it is written into the cell before
                // the checks, so the code is kept even when no tax fetch follows.
                var curHSNCode = e.SelectedRowData[0];
                var oldHSNCode = dgvTransaction[colHSN.Index, rowIndex].FormattedValue.ToString();
                dgvTransaction[colHSN.Index, rowIndex].Value = curHSNCode;

                // No fetch starts while the worker is still busy (RunWorkerAsync throws on a busy
                // worker), when no invoice is referenced, when the code is empty, or when the code
                // is unchanged.
                if (bgwTaxInit.IsBusy || vcmbOriginalInvoiceRef.TagLong1 <= 0 || String.IsNullOrEmpty(curHSNCode) || oldHSNCode == curHSNCode)
                {
                    return;
                }

                // The argument keys and boxed types must match the casts in bgwTaxInit_DoWork. The
                // tax collection is the object in the Tax cell's Tag, handed to the worker by
                // reference.
                LIDataCollection itemTaxDC = dgvTransaction[colTax.Index, rowIndex].Tag as LIDataCollection;
                var argDC = new Dictionary<string, Object>();
                argDC.Add("DocNo", vcmbOriginalInvoiceRef.TagLong1);
                // Reference type index 0 maps to CreditNote and any other index to DebitNote.
                argDC.Add("DocumentType", (cmbInvoiceRefType.SelectedIndex == 0) ? DocumentType.CreditNote : DocumentType.DebitNote);
                argDC.Add("HSN", curHSNCode);
                argDC.Add("RowIndex", rowIndex);
                argDC.Add("LiDC", itemTaxDC);
                bgwTaxInit.RunWorkerAsync(argDC);
            }
            catch (Exception ex)
            {
                // Unlike most handlers here, this one also shows the error to the user before
                // logging it.
                Msg.ShowError(ex.Message);
                var msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(msg.ToString(), REventType.iTError,
                                 MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The current cell always ends on the Amount column of the row; if reading the row
                // failed first, rowIndex is still 0 and row 0 is used.
                dgvTransaction.CurrentCell = dgvTransaction.Rows[rowIndex].Cells[colAmount.Index];
            }
        }

        #endregion Tax Control Events

        #region DGV Add Remove Context Menu Events

        private void ctxmnuAddOptions_Opening(object sender, CancelEventArgs e)
        {
            // Copying is offered only while reading a saved record, that is one whose document
            // number in txtDocNo.Tag is 1 or more.
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }
            var iDocNo = MyCore.GetLong(txtDocNo.Tag);
            tsmiCopyCurrentDocument.Enabled = (iDocNo >= 1);
        }

        private void tsmiCopyCurrentDocument_Click(object sender, EventArgs e)
        {
            if (MyCore.GetLong(txtDocNo.Tag) < 1)
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }

            // The mode is UpdateRecord while PrepareComponentsCurrentMode runs and becomes
            // AddRecord only after the header labels, delete button, user ID and save buttons are
            // set for a new document.
            if (InitComponetFromDBIfRequired(FormMode.AddRecord))
            {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();
                lblNavigation.Text = "Add Record";
                lblTopInfo.Text = "Debit Note Voucher - New";
                FormUtil.SetEnableVisible(false, cmdDelete);
                lblDocIDDisplay.Text = "";
                lblDocUID.Text = Program.CurrentUser.UserID;
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                _fmCurrentFormMode = FormMode.AddRecord;
                // The date picker is limited to the current financial year, and its value is set
                // to a valid date in that year for today.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                // The lock check uses today's date. Without the date-change privilege the copy is
                // abandoned: the form goes back to read mode on the last record. With the
                // privilege and confirmation checked, only a warning is shown.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    lblTranPeriodLockMsg.Visible = true;
                    if (_bolDateChangePrivilegeAvailable == false)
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
                // Focus starts on the date when the user may change it, otherwise on the ledger
                // text box.
                if (_bolDateChangePrivilegeAvailable)
                {
                    dtpDocDate.Select();
                }
                else
                {
                    rcmbLedger.TextBox1.Select();
                }
            }
            else
            {
                // When InitComponetFromDBIfRequired returns false, the document is disabled.
                EnableDisableDocument(false);
            }
        }

        private void ctxmnuLedgerDGV_Opening(object sender, CancelEventArgs e)
        {
            bool vEnableState = false;
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                // Insert and delete are enabled only while editing, with the grid focused and at
                // least one cell selected.
                vEnableState = dgvTransaction.Focused && dgvTransaction.SelectedCells.Count > 0;
            }
            tsmiLedgerDGVInsertRow.Enabled = vEnableState;
            tsmiLedgerDGVDelRow.Enabled = vEnableState;
        }

        private void tsmiLedgerDGVInsertRow_Click(object sender, EventArgs e)
        {
            // The menu acts only when it was opened from the transaction grid.
            if (ctxmnuLedgerDGV.SourceControl == dgvTransaction)
            {
                InsertRowBeforeCurrentStockEntry();
            }
        }

        private void tsmiLedgerDGVDelRow_Click(object sender, EventArgs e)
        {
            if (ctxmnuLedgerDGV.SourceControl == dgvTransaction)
            {
                DeleteSelectedRowEntry();
            }
        }

        private void tsmiLedgerDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvTransaction);
        }

        #endregion DGV Add Remove Context Menu Events

        #region BGW Startup Events

        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(Program.ThreadSleepTime); //To avoid lightning fast nature
            bgwStartupInit.ReportProgress(5, "Initializing database connection...");
            using (DBH dbh = new DBH(true))
            {
                _dtPartyLedgerCache = dbh.GetInitedDataTableObject(_sqlPartyLedgerCache, true);

                bgwStartupInit.ReportProgress(30, "Loading Agent Ledger...");
                // A fixed row with ID 0 and name ' N/A' is added to the active agents; ORDER BY 2
                // sorts on the name, and the leading space places it ahead of names that begin
                // with a letter or digit.
                var sqlAgentQuery = "SELECT 0 AS iLedgerID, ' N/A' AS vContactName UNION SELECT iLedgerID, vContactName FROM GLedger " +
                                    "WHERE (bolSuspend = 0) AND (bolIsAgent = 1) ORDER BY 2";
                DataTable dtAgent = dbh.GetInitedDataTableObject(sqlAgentQuery, true);

                bgwStartupInit.ReportProgress(50, "Loading Tax Type...");
                DataTable dtTaxType = dbh.GetInitedDataTableObject(_sqlTaxTypeCache, true);

                bgwStartupInit.ReportProgress(70, "Loading Tax Ledger...");
                DataTable dtTaxLedger = dbh.GetInitedDataTableObject(_sqlTaxLedgerCache, true);

                // Remarks are cached only for a cache size above 0; otherwise _acscRemarks keeps
                // its current value, which is still assigned to txtRemarks later.
                var autoCompleteHintSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                if (autoCompleteHintSize > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(dbh, "DebitNoteDoc",
                                                                                          autoCompleteHintSize);
                }

                bgwStartupInit.ReportProgress(90, "Data cache completed...");

                // The table order here is agent, tax type, tax ledger, and the completion handler
                // reads them by index 0, 1 and 2 in that order.
                DataSet ds = new DataSet();
                ds.Tables.Add(dtAgent);
                ds.Tables.Add(dtTaxType);
                ds.Tables.Add(dtTaxLedger);
                Thread.Sleep(Program.ThreadSleepTime); //To avoid lightning fast nature
                e.Result = ds;
            }
        }

        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the status text passed to each ReportProgress call in the startup
            // worker.
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    // A worker error is rethrown so the catch below disables the document, shows
                    // the message on the loader and logs it.
                    throw e.Error;
                }

                DataSet ds = (DataSet)e.Result;
                DataTable dtAgent = ds.Tables[0];
                DataTable dtTaxType = ds.Tables[1];
                DataTable dtTaxLedger = ds.Tables[2];

                // The party cache was read into the shared field by the worker and is bound to the
                // party grid here on the UI thread.
                DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);

                // Ledger loading reports failure by returning false, which is turned into an
                // exception to stop startup.
                if (!InitLedgerList())
                {
                    throw new Exception("Ledger initialization failed");
                }
                cmbAgent.Items.Clear();
                for (int i = 0; i < dtAgent.Rows.Count; i++)
                {
                    // Each agent becomes a MyItem of trimmed name and ID, so the selected item
                    // carries the ledger ID.
                    cmbAgent.Items.Add(new MyItem(dtAgent.Rows[i][(int)DGVAgent.Name].ToString().Trim(), Convert.ToInt64(dtAgent.Rows[i][(int)DGVAgent.ID])));
                }
                dtAgent.Dispose();

                _frmTaxDialog.SetTaxLedgerCache(dtTaxLedger);
                _frmTaxDialog.SetTaxTypeCache(dtTaxType);
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.Clear();
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrTaxBases);
                // NullValue makes an empty basis cell display the first tax basis.
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrTaxBases[0];

                txtRemarks.AutoCompleteCustomSource = _acscRemarks;

                PrepareRecordReadingMode();
                // Single mode turns off navigation, search, reprint and add, then opens only the
                // document _iSingleModeDocID; otherwise the last record opens.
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
            catch (Exception ex)
            {
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(ex.Message);
                var msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(msg.ToString(), REventType.iTError,
                                 MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Whether startup worked or failed, the form is re-enabled and activated, the main
                // window shows "Ready" and the cursor is reset.
                SetFormNativeEnableState(true);
                Activate();

                Program.MDI.SetProgressMsg("Ready", false);

                // For Security Reasons cmdEdit Focus to avoid first CellValueChanged Event
                if (cmdAdd.CanFocus)
                {
                    cmdAdd.Focus();
                }
                else if (cmdEdit.Enabled)
                {
                    cmdEdit.Focus();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion BGW Startup Events

        #region BGW Update Tax Events

        private void bgwTaxInit_DoWork(object sender, DoWorkEventArgs e)
        {
            // The keys and unboxing casts must match the dictionary built in
            // vcmbHSNCode_RowSelected; unboxing needs the exact boxed type.
            var argDC = (Dictionary<string, Object>)e.Argument;
            using (DBH dbh = new DBH(true))
            {
                var itemTaxDC = (LIDataCollection)argDC["LiDC"];
                var docNo = (long)argDC["DocNo"];
                var documentType = (DocumentType)argDC["DocumentType"];
                var hsn = (string)argDC["HSN"];

                DocDBOperation.InitRefDocGSTTax(itemTaxDC, docNo, documentType, hsn, dbh);
            }
            // Only the row index comes back; the tax collection went to InitRefDocGSTTax as the
            // same object held in the Tax cell's Tag.
            e.Result = (int)argDC["RowIndex"];
        }

        private void bgwTaxInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                int rowIndex = MyCore.GetInt(e.Result);
                // The row may have been removed, or the form moved to read mode, while the worker
                // ran, so a stale index or read mode ends the update here.
                if (rowIndex < 0 || rowIndex >= dgvTransaction.RowCount || _fmCurrentFormMode == FormMode.ReadRecord)  // In async mode
                {
                    return;
                }
                UpdateRowTaxInfo(rowIndex);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                var msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(msg.ToString(), REventType.iTError,
                                 MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion BGW Update Tax Events

        #region Preference Event

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        #endregion Preference Event

        #region Navigation and Control Events

        /// <summary>
        /// Enter moves focus to the next tab stop within the sender's parent, searching nested
        /// controls and wrapping at the end, and opens a combo box's list when one gets focus. The
        /// key is always suppressed so Enter does nothing else.
        /// </summary>
        private void AnyControl_FocusMoveNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            var sendingControl = sender as Control;
            if (sendingControl.Parent.SelectNextControl(this.ActiveControl, true, true, true, true))
            {
                if (this.ActiveControl is ComboBox)
                {
                    ((ComboBox)this.ActiveControl).DroppedDown = true;
                }
            }
            e.SuppressKeyPress = true;
        }

        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The lock message follows the chosen date: it shows only when the period lock is on
            // and the date falls in the locked period.
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);
        }

        private void lblInvoiceType_Click(object sender, EventArgs e)
        {
            // Clicking either GST label shows an explanation chosen from the label's current text.
            DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text);
        }

        private void lblPointOfSupply_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text);
        }

        #endregion Navigation and Control Events
    }
}
