/*
 * Handles the lookup combos, grid context menus and startup loading of a sale return document
 * form. The party tag, term ledger and document ledger combos copy cells from the selected
 * popup-grid row into their Text1–Text3 values. Their Options, Add and Details buttons ask
 * bgwLoadControlData for a reload, through RunBackgroundWorker, with a dictionary keyed by
 * TranDocControl. That request is skipped while the worker is busy. At startup, bgwStartupInit
 * loads ledger, tax, product and remark caches on a worker thread; some go into fields, the rest
 * into a DataSet whose table order the completion handler relies on. The completion handler then
 * binds every cache to controls on the UI thread and opens the first document.
 */
#region << Directives >>

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.CReports.FinalAccount;
using WELMERIO.CReports.Stock;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Module.Restobar;
using WELMERIO.Report;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;

#endregion

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Sale Return Voucher Component (TDI)
    /// </summary>
    public partial class SaleReturnDoc : FormExtended
    {

        /// <summary>
        /// Event Handler for RComboBox - Party Tag -list selection
        /// </summary>
        /// <param name="sender">RComboBox - Party Tag</param>
        /// <param name="e">Event Argument</param>
        private void rcmbPartyTag_RComboBoxListSelected(object sender, EventArgs e)
        {
            // Copies cells 0, 2 and 4 of the selected popup row into Text1, Text2 and Text3; a
            // blank first cell clears the control instead.
            try
            {
                DataGridView _dgvTemp = rcmbPartyTag.DataGridsObject;
                // An empty list returns at once, but the finally block below still runs and hides
                // the search box.
                if (_dgvTemp.RowCount == 0)
                {
                    return;
                }
                // The trimmed first cell decides whether the row is a real entry; only then are
                // the other two cells read.
                string _sTemp = MyCore.Trim(_dgvTemp.SelectedRows[0].Cells[0].FormattedValue);
                if (_sTemp.Length != 0)
                {
                    rcmbPartyTag.Text1 = _sTemp;
                    _sTemp = MyCore.Trim(_dgvTemp.SelectedRows[0].Cells[2].FormattedValue);
                    rcmbPartyTag.Text2 = _sTemp;
                    _sTemp = MyCore.Trim(_dgvTemp.SelectedRows[0].Cells[4].FormattedValue);
                    rcmbPartyTag.Text3 = _sTemp;

                    // Focus moves on only after a real selection, not after the control is
                    // cleared.
                    SelectNextTopInuptControl(rcmbPartyTag);
                }
                else
                {
                    // A blank selection resets the control, with Text3 set to "0" rather than an
                    // empty string.
                    rcmbPartyTag.Text1 = "";
                    rcmbPartyTag.Text2 = "";
                    rcmbPartyTag.Text3 = "0";
                }
            }
            catch (Exception ex)
            {
                // The message and any inner message are logged and not rethrown, so the event
                // handler returns normally after a failure.
                StringBuilder sbExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExceptionMsg.AppendLine();
                    sbExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs after success, the early return and an exception, so the search message and
                // search box are always reset.
                rcmbPartyTag.SetSearchMessage("", Color.Blue);
                rcmbPartyTag.SearchTextBox.Text = "";
                rcmbPartyTag.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Event Handler for Options button click of Control - Party Tag
        /// </summary>
        /// <param name="sender">Control - Party Tag</param>
        /// <param name="e">Event Argument</param>
        private void rcmbPartyTag_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // Focus moves to the popup grid before the busy check, so it moves even when the
            // reload is skipped.
            rcmbPartyTag.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy)
            {
                return;
            }
            // Options passes 0 as the value for PartyTag, where the Add and Details handlers of
            // the other combos pass a newly saved ID.
            Dictionary<TranDocControl, object> dctRunWorkerArgument = new Dictionary<TranDocControl, object>
            {
                { TranDocControl.PartyTag, 0 }
            };
            // The reload runs on bgwLoadControlData. Nothing here waits for it to finish.
            RunBackgroundWorker("", false, true, bgwLoadControlData, dctRunWorkerArgument);
        }

        /// <summary>
        /// Event Handler for Control - Term Ledger - when list is closed without selection
        /// </summary>
        /// <param name="sender">Control - Term Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbTDLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            // Closing the list without a choice only hides the combo; the term grid cell keeps its
            // previous value.
            rcmbTDLedger.Visible = false;
        }

        /// <summary>
        /// Event Handler for Control - Term Ledger - when list is selected
        /// </summary>
        /// <param name="sender">Control - Term Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbTDLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvTemp = rcmbTDLedger.DataGridsObject;
                // The row index is captured before CurrentCell is reassigned, so every later step
                // works on the same term row; a null CurrentCell throws and is logged.
                int iRowIndex = dgvTermDetails.CurrentCell.RowIndex;
                if (dgvTemp.SelectedRows.Count > 0)
                {
                    // Moves the current cell to the Ledger column so that the value assignment
                    // below lands in that column and not the one the user was on.
                    dgvTermDetails.CurrentCell = dgvTermDetails.Rows[iRowIndex].Cells[TDC.Ledger];
                    // The cell value pairs the ledger name from column 0 with the ID from column
                    // 3; a non-numeric ID makes Convert.ToInt64 throw, and the catch logs it.
                    MyItem miTemp = new MyItem(MyCore.Trim(dgvTemp.SelectedRows[0].Cells[0].FormattedValue),
                        Convert.ToInt64(dgvTemp.SelectedRows[0].Cells[3].FormattedValue));
                    rcmbTDLedger.Text1 = miTemp.MyString;
                    dgvTermDetails.CurrentCell.Value = miTemp;
                    // Marking the grid's new row dirty and then clean makes the DataGridView turn
                    // it into an ordinary row, so the chosen ledger is kept and a fresh empty row
                    // is appended.
                    if (dgvTermDetails.CurrentRow.IsNewRow)
                    {
                        dgvTermDetails.NotifyCurrentCellDirty(true);
                        dgvTermDetails.NotifyCurrentCellDirty(false);
                    }
                    // Resets the popup selection to its first row for the next time the list
                    // opens.
                    dgvTemp.Rows[0].Cells[0].Selected = true;
                }
                rcmbTDLedger.SetSearchMessage("", Color.Blue);
                rcmbTDLedger.SearchTextBox.Text = "";
                rcmbTDLedger.SearchTextBox.Visible = false;
                rcmbTDLedger.Visible = false;
                // After the popup is hidden, selection moves to the Description cell of the same
                // row so entry can continue there.
                dgvTermDetails[TDC.Description, iRowIndex].Selected = true;
            }
            catch (Exception ex)
            {
                StringBuilder sbExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExceptionMsg.AppendLine();
                    sbExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Event Handler for "Add" button click of Control - Term Ledger
        /// </summary>
        /// <param name="sender">Control - Term Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbTDLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();
            // Add opens the party master dialog, prefilled with the current search text and
            // ordered by ledger nature descending.
            PartyMasterForm frmPMDlg = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vLedgerNature_DESC)
            {
                PartyName = rcmbTDLedger.SearchTextBox.Text
            };
            // A cancelled dialog or a busy worker reopens the popup without a reload. After OK
            // with a busy worker, the saved record is not loaded into the list yet.
            if (frmPMDlg.ShowDialog(this) != DialogResult.OK || bgwLoadControlData.IsBusy)
            {
                rcmbTDLedger.ShowSelectionPopup();
                return;
            }
            // The dialog's LastSavedID goes to the worker as the LedgerTerm value.
            Dictionary<TranDocControl, object> dctRunWorkerArgument = new Dictionary<TranDocControl, object>
            {
                { TranDocControl.LedgerTerm, frmPMDlg.LastSavedID }
            };
            RunBackgroundWorker("", false, true, bgwLoadControlData, dctRunWorkerArgument);
        }

        /// <summary>
        /// Event Handler for "Details" button click of Control - Term Ledger
        /// </summary>
        /// <param name="sender">Control - Term Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbTDLedger_RComboBoxDetailsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();
            // Details opens the ledger master dialog instead, prefilled the same way; its saved ID
            // is handled like the one from Add.
            LedgerMasterForm frmLMDlg = new LedgerMasterForm(true)
            {
                LedgerName = rcmbTDLedger.SearchTextBox.Text
            };
            if (frmLMDlg.ShowDialog(this) != DialogResult.OK || bgwLoadControlData.IsBusy)
            {
                rcmbTDLedger.ShowSelectionPopup();
                return;
            }
            Dictionary<TranDocControl, object> dctRunWorkerArgument = new Dictionary<TranDocControl, object>
            {
                { TranDocControl.LedgerTerm, frmLMDlg.LastSavedID }
            };
            RunBackgroundWorker("", false, true, bgwLoadControlData, dctRunWorkerArgument);
        }

        /// <summary>
        /// Event Handler for Options button click of Control - Term Ledger
        /// </summary>
        /// <param name="sender">Control - Term Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbTDLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy)
            {
                return;
            }
            Dictionary<TranDocControl, object> dctRunWorkerArgument = new Dictionary<TranDocControl, object>
            {
                { TranDocControl.LedgerTerm, 0 }
            };
            RunBackgroundWorker("", false, true, bgwLoadControlData, dctRunWorkerArgument);
        }

        /// <summary>
        /// Event Handler for Control - DocumentLedger - when Control is focussed
        /// </summary>
        /// <param name="sender">Control - Document Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbDocumentLedger_Enter(object sender, EventArgs e)
        {
            // Preselects the popup row whose column 3 matches Text3, which holds column 3 of the
            // last selection, then opens the list.
            DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, 3);
            rcmbDocumentLedger.ShowSelectionPopup();
        }

        /// <summary>
        /// Event Handler for Control - Document Ledger - when down arrow key is pressed
        /// </summary>
        /// <param name="sender">Control - Document Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbDocumentLedger_KeyDown(object sender, KeyEventArgs e)
        {
            // Down opens the list at the current ledger and Return moves to the next input.
            // SuppressKeyPress stops both keys from reaching the control itself.
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, 3);
                rcmbDocumentLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(rcmbDocumentLedger);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Event Handler for Control - Document Ledger-list selection
        /// </summary>
        /// <param name="sender">Control - Document Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbDocumentLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView _dgvTemp = rcmbDocumentLedger.DataGridsObject;
                if (_dgvTemp.RowCount == 0)
                {
                    return;
                }
                string _sTemp = MyCore.Trim(_dgvTemp.SelectedRows[0].Cells[0].FormattedValue);
                if (_sTemp.Length != 0)
                {
                    rcmbDocumentLedger.Text1 = _sTemp;
                    _sTemp = MyCore.Trim(_dgvTemp.SelectedRows[0].Cells[2].FormattedValue);
                    rcmbDocumentLedger.Text2 = _sTemp;
                    _sTemp = MyCore.Trim(_dgvTemp.SelectedRows[0].Cells[3].FormattedValue);
                    rcmbDocumentLedger.Text3 = _sTemp;
                    // Text3 holds column 3 of the chosen row. It is converted to a long and
                    // written into the Ledger column of every product row, so a new document
                    // ledger replaces the row-level ledgers.
                    DocumentMethods.ChangeAllRowLevelDocLedger(dgvProducts, PDC.Ledger, Convert.ToInt64(_sTemp));
                    SelectNextTopInuptControl(rcmbDocumentLedger);
                }
                else
                {
                    // A blank selection clears all three values, Text3 included, and leaves the
                    // product rows untouched.
                    rcmbDocumentLedger.Text1 = "";
                    rcmbDocumentLedger.Text2 = "";
                    rcmbDocumentLedger.Text3 = "";
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExceptionMsg.AppendLine();
                    sbExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbDocumentLedger.SetSearchMessage("", Color.Blue);
                rcmbDocumentLedger.SearchTextBox.Text = "";
                rcmbDocumentLedger.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Event Handler for "Add" button click of Control - Document Ledger
        /// </summary>
        /// <param name="sender">Control - Document Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbDocumentLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();
            // Add limits the ledger master dialog to the "Sales" ledger type, sorted by type name
            // ascending.
            string[] sarrLedgerTypeFilter = { "Sales" };
            LedgerMasterForm frmLMDlg = new LedgerMasterForm(true, sarrLedgerTypeFilter, LedgerMasterForm.LedgerTypeOrder.BY_vTypeName_ASC)
            {
                LedgerName = rcmbDocumentLedger.SearchTextBox.Text
            };
            if (frmLMDlg.ShowDialog(this) != DialogResult.OK || bgwLoadControlData.IsBusy)
            {
                rcmbDocumentLedger.ShowSelectionPopup();
                return;
            }
            var dctRunWorkerArgument = new Dictionary<TranDocControl, object>
            {
                { TranDocControl.DocumentLedger, frmLMDlg.LastSavedID }
            };
            RunBackgroundWorker("", false, true, bgwLoadControlData, dctRunWorkerArgument);
        }

        /// <summary>
        /// Event Handler for Options button click of Control - Document Ledger
        /// </summary>
        /// <param name="sender">Control - Document Ledger</param>
        /// <param name="e">Event Argument</param>
        private void rcmbDocumentLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy)
            {
                return;
            }
            var dctRunWorkerArgument = new Dictionary<TranDocControl, object>
            {
                { TranDocControl.DocumentLedger, 0 }
            };
            RunBackgroundWorker("", false, true, bgwLoadControlData, dctRunWorkerArgument);
        }

        /// <summary>
        /// Event Handler for "Insert Below" menustrip item click of product details datagridview
        /// </summary>
        /// <param name="sender">"Insert Below" menustrip item </param>
        /// <param name="e">Event Argument</param>
        private void tsmiProdDGVInsertRow_Click(object sender, EventArgs e)
        {
            // Passes the SL column index and the state of the confirmation checkbox to the shared
            // row-insert routine.
            DocumentMethods.InsertRowBeforeCurrent(dgvProducts, PDC.SL, chkConfirmation.Checked);
        }

        /// <summary>
        /// Event Handler for "Remove" menustrip item click of product details datagridview
        /// </summary>
        /// <param name="sender">"Remove" menustrip item</param>
        /// <param name="e">Event Argument</param>
        private void tsmiProdDGVDelRow_Click(object sender, EventArgs e)
        {
            DeleteCurrentProductRow();
        }

        /// <summary>
        /// Event Handler for opening of the context menu strip of the datagridview
        /// </summary>
        /// <param name="sender">Product details datagridview context menu strip</param>
        /// <param name="e">Event Argument</param>
        private void ctxmnuProductDGV_Opening(object sender, CancelEventArgs e)
        {
            // Insert and Remove are enabled only outside ReadRecord mode and only when at least
            // one product cell is selected.
            bool bolEnabled = _fmCurrentFormMode != FormMode.ReadRecord && dgvProducts.SelectedCells.Count > 0;
            tsmiProdDGVInsertRow.Enabled = bolEnabled;
            tsmiProdDGVDelRow.Enabled = bolEnabled;
        }

        /// <summary>
        /// Event Handler for "Export to Excel" menustrip item click of product details datagridview
        /// </summary>
        /// <param name="sender">"Export to Excel" menustrip item </param>
        /// <param name="e">Event Argument</param>
        private void tsmiProdDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvProducts);
        }

        /// <summary>
        /// Event Handler for "Column Visibility & skip Setting" menustrip item click of product details datagridview
        /// </summary>
        /// <param name="sender">"Column Visibility & skip Setting" menustrip item </param>
        /// <param name="e">Event Argument</param>
        private void tsmiProdGridColVisibleSkipSetting_Click(object sender, EventArgs e)
        {
            // Each grid column becomes one row of the selection dialog, in column order. That same
            // index is used again to read the choices back.
            int iCount = dgvProducts.ColumnCount;
            FieldSelectionDialog.FieldData fdtTemp = new FieldSelectionDialog.FieldData();
            for (int iRowIndex = 0; iRowIndex < iCount; iRowIndex++)
            {
                // SL, Product, QuantityValue and Net are always listed as visible and get false as
                // the third argument, where other columns get true and their current visibility.
                if (iRowIndex == PDC.SL || iRowIndex == PDC.Product || iRowIndex == PDC.QuantityValue || iRowIndex == PDC.Net)
                {
                    fdtTemp.Add(dgvProducts.Columns[iRowIndex].HeaderText, true, false, _bolArrProductColSkip[iRowIndex], true);
                }
                else
                {
                    fdtTemp.Add(dgvProducts.Columns[iRowIndex].HeaderText, dgvProducts.Columns[iRowIndex].Visible, true, _bolArrProductColSkip[iRowIndex], true);
                }
            }
            FieldSelectionDialog frmSelectDlg = new FieldSelectionDialog("Configure visibility and skip ability of Product details grid columns", "Columns", "Visible", "Skip", fdtTemp)
            {
                Font = Font,
            };
            // Cancelling leaves both column visibility and the skip flags unchanged.
            if (frmSelectDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The first check sets column visibility and the second sets the column's entry in
            // _bolArrProductColSkip, matched by index.
            for (int iRowIndex = 0; iRowIndex < iCount; iRowIndex++)
            {
                dgvProducts.Columns[iRowIndex].Visible = fdtTemp.GetCheck1ValueByRowIndex(iRowIndex);
                _bolArrProductColSkip[iRowIndex] = fdtTemp.GetCheck2ValueByRowIndex(iRowIndex);
            }
            fdtTemp.Dispose();
        }

        /// <summary>
        /// Event Handler for "Export to Excel" menustrip item click of the other datagridviews
        /// </summary>
        /// <param name="sender">"Export to Excel" menustrip item </param>
        /// <param name="e">Event Argument</param>
        private void tsmiOtherDGVExport_Click(object sender, EventArgs e)
        {
            // SourceControl is whichever control opened the export menu; the as-cast yields null
            // when that control is not a DataGridView.
            DGVUtil.ExportGridData(ctxmnuExport.SourceControl as DataGridView);
        }

        /// <summary>
        /// Event Handler for "Insert Below" menustrip item click of term details datagridview
        /// </summary>
        /// <param name="sender">"Insert Below" menustrip item </param>
        /// <param name="e">Event Argument</param>
        private void tsmiTermDGVInsertRow_Click(object sender, EventArgs e)
        {
            DocumentMethods.InsertRowBeforeCurrent(dgvTermDetails, TDC.SL, chkConfirmation.Checked);
        }

        /// <summary>
        /// Event Handler for "Remove" menustrip item click of term details datagridview
        /// </summary>
        /// <param name="sender">"Remove" menustrip item</param>
        /// <param name="e">Event Argument</param>
        private void tsmiTermDGVDelRow_Click(object sender, EventArgs e)
        {
            DeleteSelectedTermDetailsEntry();
        }

        /// <summary>
        /// Event Handler for "Export to Excel" menustrip item click of term details datagridview
        /// </summary>
        /// <param name="sender">"Export to Excel" menustrip item </param>
        /// <param name="e">Event Argument</param>
        private void tsmiTermDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvTermDetails);
        }

        /// <summary>
        /// Event Handler for opening of the context menu strip of the datagridview
        /// </summary>
        /// <param name="sender">Term details datagridview context menu strip</param>
        /// <param name="e">Event Argument</param>
        private void ctxmnuTermDGV_Opening(object sender, CancelEventArgs e)
        {
            // Same rule as the product grid: editing items need a non-read mode and a selected
            // term cell.
            bool bolEnabled = _fmCurrentFormMode != FormMode.ReadRecord && dgvTermDetails.SelectedCells.Count > 0;
            tsmiTermDGVInsertRow.Enabled = bolEnabled;
            tsmiTermDGVDelRow.Enabled = bolEnabled;
        }

        /// <summary>
        /// Event handler for the menu item "Tab Page Skip Setting" click event
        /// </summary>
        /// <param name="sender">Context menu striip "menu item Tab Skip Setting"</param>
        /// <param name="e">Event Argument</param>
        private void tsmiTabSkipSetting_Click(object sender, EventArgs e)
        {
            // The tab control and its skip flags array go to the shared dialog.
            DocumentMethods.ShowTabSkipSettingDialog(tabControl, _bolArrTabPageSkip, Font);
        }

        /// <summary>
        /// Event Handler for Thread - Initialize Background Process
        /// </summary>
        /// <param name="sender">Backgroundworker</param>
        /// <param name="e">Event Argument</param>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. ReportProgress hands each message to ProgressChanged on
            // the UI thread, and any exception thrown here reaches RunWorkerCompleted as e.Error.
            bgwStartupInit.ReportProgress(1, "Initializing database connection...");
            // One database handle serves every load below and is disposed when the block ends.
            using (DBH dbMain = new DBH(true))
            {
                // The round-off ledger is looked up only when its ID is positive; a missing or
                // empty name aborts the whole startup.
                if (_iRoundOffLedgerID > 0)
                {
                    bgwStartupInit.ReportProgress(7, "Initializing Auto Round Off Ledger...");
                    SqlCommand sqlTemp = new SqlCommand("SELECT vLedgerName FROM GLedger WHERE iLedgerID = @iLedgerID;");
                    sqlTemp.Parameters.AddWithValue("@iLedgerID", _iRoundOffLedgerID);
                    string sRoundOffLedgerName = dbMain.ExecuteScalarString(sqlTemp);
                    if (string.IsNullOrEmpty(sRoundOffLedgerName))
                    {
                        throw new Exception("Round off Ledger is not configured");
                    }
                    // The label is set through Invoke because this code is not on the UI thread.
                    Invoke(new MethodInvoker(() => { lblRoundOffLedger.Text = sRoundOffLedgerName; }));
                }

                // With GST enabled, all eight GST and RCM ledger IDs must be at least 1; any one
                // below 1 aborts startup with a configuration message.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    if (CachedCompanySetting.Default.CessRCMLedgerID < 1 || CachedCompanySetting.Default.IGSTRCMLedgerID < 1 || CachedCompanySetting.Default.CGSTRCMLedgerID < 1 || CachedCompanySetting.Default.SGSTRCMLedgerID < 1 || CachedCompanySetting.Default.CessLedgerID < 1 || CachedCompanySetting.Default.IGSTLedgerID < 1 || CachedCompanySetting.Default.CGSTLedgerID < 1 || CachedCompanySetting.Default.SGSTLedgerID < 1)
                    {
                        throw new Exception("GST Ledger Setup is incomplete - Please review it in Application Configuration");
                    }
                }

                bgwStartupInit.ReportProgress(10, "Loading Main Ledger...");
                // Main ledger, party ledger, party tag and term ledger tables go into fields used
                // by other handlers; the other tables stay local and travel in the result DataSet.
                _dtMainLedgerCache = dbMain.GetInitedDataTableObject(_sqlMainLedgerCache);

                bgwStartupInit.ReportProgress(20, "Loading Party Ledger...");
                _dtPartyLedgerCache = dbMain.GetInitedDataTableObject(_sqlPartyLedgerCache);

                bgwStartupInit.ReportProgress(25, "Loading Party Tag...");
                _dtPartyTagCache = dbMain.GetInitedDataTableObject(_sqlPartyTagCache);

                bgwStartupInit.ReportProgress(30, "Loading Agent Ledger...");
                DataTable dtAgent = dbMain.GetInitedDataTableObject(_sqlAgentCache);

                bgwStartupInit.ReportProgress(35, "Loading Location...");
                DataTable dtLocation = dbMain.GetInitedDataTableObject(_sqlLocationCache);

                bgwStartupInit.ReportProgress(40, "Loading Discount Ledger...");
                DataTable dtDiscountLedger = dbMain.GetInitedDataTableObject(_sqlDiscountLedgerCache);

                bgwStartupInit.ReportProgress(45, "Loading Tax Type...");
                SqlCommand cmdTaxTypeCache = new SqlCommand(_sqlTaxTypeCache);
                // The tax type query is filtered by the company's province, passed as a BigInt
                // parameter.
                cmdTaxTypeCache.Parameters.Add("@iProvinceID", SqlDbType.BigInt).Value = CachedCompanySetting.Default.CompanyProvinceID;
                DataTable dtTaxType = dbMain.GetInitedDataTableObject(cmdTaxTypeCache, false);

                bgwStartupInit.ReportProgress(50, "Loading Tax Ledger...");
                DataTable dtTaxLedger = dbMain.GetInitedDataTableObject(_sqlTaxLedgerCache);

                bgwStartupInit.ReportProgress(55, "Loading Product...");
                // The product cache is built with the product filter and the show-balance flag; it
                // takes the progress range from 55 to 80.
                _productCache = new ProductCacheWithLocationBalance(dbMain, _sqlProductCacheFilter, true, _bolShowProductBalance, 0);

                bgwStartupInit.ReportProgress(80, "Loading Term Ledger...");
                _dtTermLedgerCache = dbMain.GetInitedDataTableObject(_sqlTermLedgerCache);

                // Recent remarks are cached only for a positive size; otherwise _acscRemarks is
                // not set here but is still assigned to txtRemarks on completion.
                int iRecentRemarksCacheSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                if (iRecentRemarksCacheSize > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(dbMain, "SaleReturnBill", iRecentRemarksCacheSize);
                }
                bgwStartupInit.ReportProgress(90, "Data cache completed...");
                // Tables are added as agent, location, discount ledger, tax type and tax ledger.
                // RunWorkerCompleted reads them back by index 0 to 4, so both places must keep
                // this order.
                DataSet dsCache = new DataSet();
                dsCache.Tables.Add(dtAgent);
                dsCache.Tables.Add(dtLocation);
                dsCache.Tables.Add(dtDiscountLedger);
                dsCache.Tables.Add(dtTaxType);
                dsCache.Tables.Add(dtTaxLedger);

                // Waits Program.ThreadSleepTime before handing back the result.
                System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                e.Result = dsCache;
            }
        }

        /// <summary>
        /// Event Handler for Thread - Notifies the progress of Background Process
        /// </summary>
        /// <param name="sender">Backgroundworker</param>
        /// <param name="e">Event Argument</param>
        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the message string passed with each ReportProgress call in DoWork.
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Event Handler for Thread - Finalize the data from the background process
        /// </summary>
        /// <param name="sender">Backgroundworker</param>
        /// <param name="e">Event Argument</param>
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Rethrowing sends worker failures to the same catch as UI-side failures; reading
                // e.Result while Error is set would throw anyway.
                if (e.Error != null)
                {
                    throw e.Error;
                }
                var resultTotal = (DataSet)e.Result;

                var dtAgent = resultTotal.Tables[0];
                var dtLocation = resultTotal.Tables[1];
                var dtDiscountLedger = resultTotal.Tables[2];
                var dtTaxType = resultTotal.Tables[3];
                var dtTaxLedger = resultTotal.Tables[4];
                // Document search filters are created for number, date, party, reference document
                // and a minimum net amount.
                _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
                _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
                _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
                _docSearchFilterDocRefDocNo = new DocSearchFilter("Ref. Doc", DocSearchFilterType.Long);
                _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Net >=", DocSearchFilterType.Double);
                // The batch dialog and the batch-level rate and MRP flags are set up only when
                // batches are enabled; this needs its own database handle because the worker's
                // handle is already disposed.
                if (_bolDocumentBatchEnabled)
                {
                    ldrProgress.SetProgress(92, "Loading batch setting...");
                    _bolBatchLevelRate = CachedCompanySetting.Default.BatchLevelRate;
                    _bolBatchLevelMRP = CachedCompanySetting.Default.BatchLevelMRP;
                    using (DBH dbMain = new DBH(true))
                    {
                        _frmProdBatchDlg = DocumentMethods.GetNewBatchDialogFormObj(dbMain,
                            DocumentType.SaleReturn, _bolBatchLevelRate, _bolBatchLevelMRP,
                            CachedCompanySetting.Default.SaleReturnBatchModeSingle, _theme, _iMasterTxtCount,
                            _iMasterNumCount, _iTranTxtCount, _iTranNumCount, _sQuantityFieldFormula,
                            _sThirdQtyFieldFormula, _sarrTranNumFormula);
                    }
                }

                ldrProgress.SetProgress(95, "Loading cache data to the control...");
                // The document-level ledger combo gets the main ledger cache only when
                // document-level ledgers are enabled; otherwise null is passed in its place.
                DocumentMethods.SetDocumentMainLedgerCache(colDocLedger, _bolDocLevelLedgerEnabled ? rcmbDocumentLedger.DataGridsObject : null, _dtMainLedgerCache);
                DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
                if (_bolPartyTagEnabled)
                {
                    DocumentMethods.SetPartyTagCache(rcmbPartyTag.DataGridsObject, _dtPartyTagCache);
                }
                DocumentMethods.SetAgentCache(colAgent, _bolDocLevelAgent ? cmbAgent : null, dtAgent);
                DocumentMethods.SetLocationCache(colLocation, _bolDocLevelLocation ? cmbLocation : null, dtLocation);
                _frmDiscDialog.SetDiscountLedgerCache(dtDiscountLedger);
                _frmTaxDialog.SetTaxLedgerCache(dtTaxLedger);
                _frmTaxDialog.SetTaxTypeCache(dtTaxType);
                DocumentMethods.SetTermLedgerCache(rcmbTDLedger.DataGridsObject, _dtTermLedgerCache);
                // The product popup grid copies the cache table's columns and captions. Integer
                // and long columns are right-aligned, and double and float columns are
                // right-aligned with the format "0.00".
                var dgvTempRcmbDataGrids = rcmbProducts.DataGridsObject;
                var dtTempCacheData = _productCache.CacheDataTable;
                var iColumnCount = dtTempCacheData.Columns.Count;
                dgvTempRcmbDataGrids.ColumnCount = iColumnCount;
                for (int iColumnIndex = 0; iColumnIndex < iColumnCount; iColumnIndex++)
                {
                    dgvTempRcmbDataGrids.Columns[iColumnIndex].HeaderText = dtTempCacheData.Columns[iColumnIndex].Caption;
                    var typTemp = dtTempCacheData.Columns[iColumnIndex].DataType;
                    if (typTemp == typeof(int) || typTemp == typeof(long))
                    {
                        dgvTempRcmbDataGrids.Columns[iColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (typTemp == typeof(double) || typTemp == typeof(float))
                    {
                        dgvTempRcmbDataGrids.Columns[iColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvTempRcmbDataGrids.Columns[iColumnIndex].DefaultCellStyle.Format = "0.00";
                    }
                }
                // Gives the product grid the cache's total record count before the combo's
                // settings are applied.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                rcmbProducts.applySettings();
                if (iColumnCount > 0)
                {
                    // The first column fills the remaining width, and only when the cache has at
                    // least one column.
                    dgvTempRcmbDataGrids.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                // The discount and tax based-on columns are refilled. The first entry of each
                // array becomes NullValue, so blank cells show it, and each array must be
                // non-empty.
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.Clear();
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrDiscountBases);
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrDiscountBases[0];
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.Clear();
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrTaxBases);
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrTaxBases[0];
                txtRemarks.AutoCompleteCustomSource = _acscRemarks;
                // Reading mode is set up before any document is loaded into the form.
                PrepareRecordReadingMode();

                // Single mode disables navigation, search and Add, then loads the one document
                // given by _iSingleModeDocID. Otherwise the form moves to the last record.
                if (_bolSingleDocMode)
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
                // On failure the document is disabled and the error is shown on the loader, which
                // stays visible because the line that hides it was skipped.
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(ex.Message);
                StringBuilder sbExceptionMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExceptionMsg.AppendLine();
                    sbExceptionMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExceptionMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Always runs: it re-enables the form, sets the MDI status to Ready and restores
                // the cursor. Focus goes to Add if it can take focus, else to Edit if it is
                // enabled.
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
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
    }
}
