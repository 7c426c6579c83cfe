/*
 * Drives the startup and user-interface events of a cash book document form. A BackgroundWorker
 * fills the ledger, tax type, cost center, remarks and agent caches off the UI thread and reports
 * progress to the loader. Its completion handler then fills the agent combo, switches to reading
 * mode, and either loads one document or moves to the last record. The cost center combo writes
 * its choice into the transaction grid as a MyItem, and a context menu inserts, deletes or exports
 * grid rows.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Threading;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.License;

using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util.Forms;

using WELMERIO.Core.DocTran;

using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;

using ClosedXML.Excel;
using WELMERIO.Windows.Native;

using WELMERIO.CReports.FinalAccount;

using WELMERIO.Module.POS;
using WELMERIO.Module.FrontDesk;
using WELMERIO.Module.Restobar;

#endregion

namespace WELMERIO.Forms.Transaction
{
    public partial class CashBookDocument : FormExtended
    {
        #region Delegates

        /// <summary>
        /// Writes the cost center picked in the combo's grid into the cost center cell of the
        /// current transaction row, then hides the combo and selects that row's Description cell.
        /// </summary>
        private void rcmbCostCenter_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                string sCostCenter;
                long iCostCenterID;
                int rowIndex = -1;

                if (rcmbCostCenter.DataGridsObject.RowCount >= 1)
                {
                    // Reads the ID from the combo grid's first selected row, so a row must be
                    // selected whenever the grid has any rows.
                    iCostCenterID = Convert.ToInt64(rcmbCostCenter.DataGridsObject.SelectedRows[0].Cells[DGVCostCenter.ID].Value);

                    rowIndex = dgvTransaction.CurrentCell.RowIndex;
                    // Moves the current cell to the cost center column of the same row, so the
                    // reads and writes below hit that column whichever column was active.
                    dgvTransaction.CurrentCell = dgvTransaction.Rows[rowIndex].Cells[colCostCenter.Index];

                    // The cell holds a MyItem pairing name and ID, or null when empty. If the ID
                    // already matches, the cell is not rewritten and the method returns early.
                    MyItem mniGoVAT = dgvTransaction.CurrentCell.Value as MyItem;
                    if (mniGoVAT != null)
                    {
                        if (mniGoVAT.MyLong == iCostCenterID)
                        {
                            rcmbCostCenter.Visible = false;
                            dgvTransaction[colDescription.Index, rowIndex].Selected = true;
                            return;
                        }
                    }

                    sCostCenter = MyCore.Trim(rcmbCostCenter.DataGridsObject.SelectedRows[0].Cells[DGVCostCenter.Name].Value);

                    mniGoVAT = new MyItem(sCostCenter, iCostCenterID);

                    rcmbCostCenter.Text1 = sCostCenter;
                    dgvTransaction.CurrentCell.Value = mniGoVAT;

                    // On the grid's new row, marking the cell dirty and then clean makes the grid
                    // treat the row as edited after its value was set in code.
                    if (dgvTransaction.CurrentRow.IsNewRow == true)
                    {
                        dgvTransaction.NotifyCurrentCellDirty(true);
                        dgvTransaction.NotifyCurrentCellDirty(false);
                    }
                }

                // Clears the search message and text and hides the search box, so the combo
                // reopens clean.
                rcmbCostCenter.SetSearchMessage("", Color.Blue);
                rcmbCostCenter.SearchTextBox.Text = "";
                rcmbCostCenter.SearchTextBox.Visible = false;

                rcmbCostCenter.Visible = false;
                dgvTransaction[colDescription.Index, rowIndex].Selected = true;
            }
            catch (Exception excp)
            {
                // Logs the message and any inner message instead of rethrowing, so a failure
                // leaves the grid and combo as they were.
                StringBuilder sb = new StringBuilder(excp.Message);
                if (excp.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(excp.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Focuses the combo's grid, then reloads the cost center list; the bool result of the
        /// reload is ignored here.
        /// </summary>
        private void rcmbCostCenter_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbCostCenter.DataGridsObject.Select();

            InitCostCenterList();
        }

        /// <summary>
        /// Insert and Delete are enabled only outside ReadRecord mode, while the grid has focus and
        /// at least one cell is selected; Export is left as it is.
        /// </summary>
        private void ctxmnuLedgerDGV_Opening(object sender, CancelEventArgs e)
        {
            bool bEnabled = false;

            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                bEnabled = dgvTransaction.Focused && dgvTransaction.SelectedCells.Count > 0;
            }
            tsmiLedgerDGVInsertRow.Enabled = bEnabled;
            tsmiLedgerDGVDelRow.Enabled = bEnabled;
        }
        private void tsmiLedgerDGVInsertRow_Click(object sender, EventArgs e)
        {
            // Acts only when the menu was opened over the transaction grid.
            if (ctxmnuLedgerDGV.SourceControl == dgvTransaction)
            {
                InsertRowBeforeCurrent();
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
        #endregion Delegates

        #region Background Operations

        /// <summary>
        /// Runs on the worker thread. Any Init method that returns false throws, and the worker
        /// hands that exception to RunWorkerCompleted as e.Error, which stops the later steps.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(Program.ThreadSleepTime);

            // Only reports a message; no connection is opened at this point.
            bgwStartupInit.ReportProgress(5, "Initializing database connection...");

            bgwStartupInit.ReportProgress(30, "Caching Cash Book ledger...");
            
            if (InitCashBookLedger() == false)
            {
                throw new Exception("Cash Book ledger initialization failed");
            }

            bgwStartupInit.ReportProgress(50, "Caching Row level ledger...");
            if (InitRowLedger() == false)
            {
                throw new Exception("Row level ledger initialization failed");
            }

            bgwStartupInit.ReportProgress(70, "Caching Tax Type...");
            if (InitTaxTypeList() == false)
            {
                throw new Exception("Tax Type initialization failed");
            }

            bgwStartupInit.ReportProgress(80, "Caching Cost Center...");
            if (InitCostCenterList() == false)
            {
                throw new Exception("Cost Center initialization failed");
            }

            // The DBH is created inside using, so it is disposed once the remarks and agent
            // queries finish.
            using (DBH dbh = new DBH(true))
            {
                int iRecentRemarksCacheSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                // Remarks autocomplete is built only for a positive cache size; otherwise
                // _acscRemarks keeps whatever it held.
                if (iRecentRemarksCacheSize > 0)
                {
                    bgwStartupInit.ReportProgress(20, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(dbh, "CashBookDoc", iRecentRemarksCacheSize);
                }

                bgwStartupInit.ReportProgress(90, "Loading Agent Ledger...");
                // The UNION adds a placeholder row, ID 0 and name " N/A", and ORDER BY 2 sorts by
                // contact name. The leading space makes it sort ahead of ordinary names.
                string sCommand = "SELECT 0 AS iLedgerID, ' N/A' AS vContactName " +
                    "UNION " +
                    "SELECT iLedgerID, vContactName FROM GLedger WHERE (bolSuspend = 0) AND (bolIsAgent = 1) " +
                    "ORDER BY 2";
                DataTable dtb = dbh.GetInitedDataTableObject(sCommand, true);

                bgwStartupInit.ReportProgress(95, "Data cache completed...");
                // The table travels to the UI thread through e.Result and is read in
                // RunWorkerCompleted.
                e.Result = dtb;
            }
        }

        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; UserState is always a string, because every ReportProgress
            // call above passes one.
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    // Rethrows the worker's exception here, so the catch below handles startup
                    // failures and UI failures alike.
                    throw e.Error;
                }

                ldrProgress.SetProgress(100, "Finalizing...");

                DataTable dtb = e.Result as DataTable;
                cmbAgent.Items.Clear();
                for (int iItemIndex = 0; iItemIndex < dtb.Rows.Count; iItemIndex++)
                {
                    // Column 1 is the name, trimmed, which also drops the leading space of " N/A";
                    // column 0 is the ledger ID.
                    cmbAgent.Items.Add(new MyItem(dtb.Rows[iItemIndex][1].ToString().Trim(), Convert.ToInt64(dtb.Rows[iItemIndex][0])));
                }
                // The table is disposed once its rows have been copied into the combo.
                dtb.Dispose();

                txtRemarks.AutoCompleteCustomSource = _acscRemarks;

                // Reading mode is set first, so the document loaded or navigated to next is shown
                // read-only.
                PrepareRecordReadingMode();

                // Single-document mode disables navigation, find, reprint and add, and loads only
                // _iSingleModeDocID.
                if (_bolSingleDocMode == true)
                {
                    //------------ SINGLE DOCUMENT MODE --------------
                    cmdGoFirst.Enabled = false;
                    cmdGoPrev.Enabled = false;
                    lblNavigation.Text = "Single Mode";
                    cmdGoNext.Enabled = false;
                    cmdGoLast.Enabled = false;
                    cmdFindTran.Enabled = false;
                    cmdReprintVoucher.Enabled = false;

                    cmdAdd.Enabled = false;

                    LoadDocumentByDocumentID(_iSingleModeDocID, false);
                }
                else
                {
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }

                ldrProgress.Visible = false;
            }
            catch (Exception excp)
            {
                // On failure the document is disabled and the loader stays visible with the
                // warning, because the line hiding it is skipped.
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(excp.Message);

                StringBuilder sb = new StringBuilder(excp.Message);
                if (excp.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(excp.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on success and failure: re-enables the form, resets the MDI status, and
                // focuses Add if it can take focus, otherwise Edit if enabled.
                SetFormNativeEnableState(true);
                Activate();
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

        #endregion Background Operations

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// Handles only Enter. It moves to the next tab-stop control inside the sender's parent,
        /// wrapping at the end, and drops down a combo box it lands on.
        /// </summary>
        private void AnyControl_FocusMoveNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            if ((sender as Control).Parent.SelectNextControl(this.ActiveControl, true, true, true, true) == true)
            {
                if (this.ActiveControl is ComboBox)
                {
                    ((ComboBox)(this.ActiveControl)).DroppedDown = true;
                }
            }

            // Suppressed so the Enter key does not also reach the control that had focus.
            e.SuppressKeyPress = true;
        }

        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The lock message shows only when period locking is enabled and the chosen date falls
            // inside the locked period.
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);
        }

        private void lblInvoiceType_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text);
        }
        private void lblPointOfSupply_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text);
        }
        private void lblUpdatePartyGSTIN_Click(object sender, EventArgs e)
        {
            // Needs a debtor/creditor cell holding a ledger ID of at least 1. After a successful
            // GSTIN update, the invoice type, point of supply and GSTIN links are refreshed for
            // that ledger.
            if (_dgvcDebtorCreditorLedger == null)
            {
                return;
            }
            MyItem mniDebtorCreditorLedger = (MyItem)_dgvcDebtorCreditorLedger.Value;
            if (mniDebtorCreditorLedger == null || mniDebtorCreditorLedger.MyLong < 1)
            {
                return ;
            }
            if (DocumentMethods.UpdatePartyGSTIN(this, mniDebtorCreditorLedger.MyLong, mniDebtorCreditorLedger.MyString) == true)
            {
                DocumentMethods.UpdateGSTInfoLinks(mniDebtorCreditorLedger.MyLong, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply, null);
            }
        }
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer, before
            // the base class disposes.
            if (disposing == true && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose
    }
}
