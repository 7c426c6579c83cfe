/*
 * Handles the lookup combos, grid context menus and the form's startup loading for a purchase
 * return document. The option, filter, insert and details handlers put TranDocControl keys and
 * values into a dictionary and pass it with bgwLoadControlData to RunBackgroundWorker, which
 * reloads the named caches; they skip the reload while that worker is busy. Selection handlers
 * copy cells of the chosen grid row into the combo's Text1..Text3 and move focus on. At startup,
 * bgwStartupInit_DoWork checks the configured ledgers and loads every cache on a worker thread,
 * storing some in fields and returning five tables in a DataSet. bgwStartupInit_RunWorkerCompleted
 * reads those tables by position, binds all caches to controls, and then opens either the single
 * document or the last record.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.XPath;
using System.Xml.Xsl;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.Util;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.CReports.Stock;
using WELMERIO.CReports.FinalAccount;

using WELMERIO.Forms.Transaction;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc : FormExtended
    {
        #region "EVENT HANDLING CONTROLS_CACHE_LOAD"

        /// <summary>
        /// Queues both the party ledger and party tag keys in one dictionary, so a single worker
        /// run reloads both caches; the value 0 sits where the insert handlers pass the id of a
        /// newly saved record.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // Focus moves to the combo's grid before the busy check, so this happens even when the
            // reload is skipped.
            rcmbPartyLedger.DataGridsObject.Select();

            // Avoids starting a second run of the same BackgroundWorker while one is in progress;
            // the click is simply dropped.
            if (bgwLoadControlData.IsBusy)
            {
                return;
            }

            Dictionary<TranDocControl, object> arg = new Dictionary<TranDocControl, object>();
            arg.Add(TranDocControl.PartyLedger, 0);
            arg.Add(TranDocControl.PartyTag, 0);
            RunBackgroundWorker(String.Empty, false, true, bgwLoadControlData, arg);
        }

        /// <summary>
        /// Rebuilds the party ledger query from the chosen filter and the ledger balance setting,
        /// then reloads only the party ledger cache; while the worker is busy the click is ignored
        /// and the query field keeps its old value.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, FilterOption e)
        {
            if (!bgwLoadControlData.IsBusy)
            {
                _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);

                Dictionary<TranDocControl, object> arg = new Dictionary<TranDocControl, object>();
                arg.Add(TranDocControl.PartyLedger, 0);
                RunBackgroundWorker(String.Empty, false, true, bgwLoadControlData, arg);
            }
        }

        /// <summary>
        /// Down arrow selects the grid row whose SalesConcernID equals Text3 and opens the popup;
        /// Return moves to the next top input. SuppressKeyPress keeps either key from reaching the
        /// control itself.
        /// </summary>
        private void rcmbPartyTag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbPartyTag.DataGridsObject, rcmbPartyTag.Text3, PartyTagCacheColumns.SalesConcernID);
                rcmbPartyTag.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(rcmbPartyTag);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Copies Text, VehicleNo and SalesConcernID of the selected row into Text1, Text2 and
        /// Text3. A blank Text cell clears Text1 and Text2 but leaves Text3 as it was. The early
        /// return on an empty grid still runs the finally block, so the search box is reset on
        /// every path.
        /// </summary>
        private void rcmbPartyTag_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = rcmbPartyTag.DataGridsObject;
                if (dgv.RowCount == 0)
                {
                    return;
                }

                String selRowValue;
                // SelectedRows[0] throws when the grid has rows but none is selected; the catch
                // below logs that instead of letting it escape the event.
                selRowValue = MyCore.Trim(dgv.SelectedRows[0].Cells[PartyTagCacheColumns.Text].FormattedValue);
                if (selRowValue.Length > 0)
                {
                    rcmbPartyTag.Text1 = selRowValue;

                    selRowValue = MyCore.Trim(dgv.SelectedRows[0].Cells[PartyTagCacheColumns.VehicleNo].FormattedValue);
                    rcmbPartyTag.Text2 = selRowValue;

                    selRowValue = MyCore.Trim(dgv.SelectedRows[0].Cells[PartyTagCacheColumns.SalesConcernID].FormattedValue);
                    rcmbPartyTag.Text3 = selRowValue;

                    //select next ctrl
                    SelectNextTopInuptControl(rcmbPartyTag);
                }
                else
                {
                    rcmbPartyTag.Text1 = String.Empty;
                    rcmbPartyTag.Text2 = String.Empty;
                }
            }
            catch (Exception ex)
            {
                // The logged text is the exception message, followed on a new line by the inner
                // exception's message when there is one; nothing is rethrown.
                StringBuilder errMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errMessage.AppendLine();
                    errMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(errMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on success, early return and failure alike, clearing the search message and
                // hiding the search box.
                rcmbPartyTag.SetSearchMessage(String.Empty, Color.Blue);
                rcmbPartyTag.SearchTextBox.Text = String.Empty;
                rcmbPartyTag.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Reloads only the party tag cache, unlike the party ledger options button, which reloads
        /// both.
        /// </summary>
        private void rcmbPartyTag_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbPartyTag.DataGridsObject.Select();

            if (bgwLoadControlData.IsBusy)
            {
                return;
            }

            Dictionary<TranDocControl, object> arg = new Dictionary<TranDocControl, object>();
            arg.Add(TranDocControl.PartyTag, 0);
            RunBackgroundWorker(String.Empty, false, true, bgwLoadControlData, arg);
        }
        #endregion "EVENT HANDLING CONTROLS_CACHE_LOAD"

        #region "EVENT HANDLING TERM DETAIL GRID"
        /// <summary>
        /// Closing the list without a choice hides the combo that edits the term grid's Ledger
        /// cell.
        /// </summary>
        private void rcmbTDLedger_RComboBoxListClosedUnselected(object sender, EventArgs e)
        {
            rcmbTDLedger.Visible = false;
        }

        /// <summary>
        /// Writes the chosen ledger into the current term row as a MyItem of LedgerName and
        /// GLedgerID, then hides the combo and moves selection to the Description cell. The row
        /// index is read before the current cell changes so both steps target the same row. The
        /// cleanup lines sit inside the try, so when an exception is logged the combo stays visible
        /// with its search text.
        /// </summary>
        private void rcmbTDLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = rcmbTDLedger.DataGridsObject;
                int intRowIndex = dgvTermDetails.CurrentCell.RowIndex;
                if (dgv.SelectedRows.Count > 0)
                {
                    // Makes the Ledger cell current whatever column was current, so the Value
                    // assignment below lands in that cell.
                    dgvTermDetails.CurrentCell = dgvTermDetails.Rows[intRowIndex].Cells[TDC.Ledger];

                    // Convert.ToInt64 on the formatted GLedgerID throws if the text is not a whole
                    // number; that ends up in the catch and log.
                    MyItem newValue = new MyItem(MyCore.Trim(dgv.SelectedRows[0].Cells[MLCC.LedgerName].FormattedValue), Convert.ToInt64(dgv.SelectedRows[0].Cells[MLCC.GLedgerID].FormattedValue));
                    rcmbTDLedger.Text1 = newValue.MyString;
                    dgvTermDetails.CurrentCell.Value = newValue;

                    //If the newly added row's cell value is changed then NotifyCurrentCellDirty will not fire CellVAlueChanged event, so to fix this
                    if (dgvTermDetails.CurrentRow.IsNewRow)
                    {
                        dgvTermDetails.NotifyCurrentCellDirty(true);
                        dgvTermDetails.NotifyCurrentCellDirty(false);
                    }
                    //'Select the first row again
                    dgv.Rows[0].Cells[0].Selected = true;
                }
                rcmbTDLedger.SetSearchMessage(String.Empty, Color.Blue);
                rcmbTDLedger.SearchTextBox.Text = String.Empty;
                rcmbTDLedger.SearchTextBox.Visible = false;
                rcmbTDLedger.Visible = false;

                // Uses the row index captured at the start, since the current cell was moved to
                // the Ledger column above.
                dgvTermDetails[TDC.Description, intRowIndex].Selected = true;
            }
            catch (Exception ex)
            {
                StringBuilder errMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errMessage.AppendLine();
                    errMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(errMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Opens the party master with the search text as its name. On OK with the worker idle, the
        /// term ledger cache is reloaded with LastSavedID as the value; if the dialog is cancelled,
        /// or the worker is busy when the dialog closes, the popup is reopened instead.
        /// </summary>
        private void rcmbTDLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();

            PartyMasterForm dlgNewParty = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vTypeName_ASC);
            dlgNewParty.PartyName = rcmbTDLedger.SearchTextBox.Text;
            // The busy check comes after the modal dialog closes, so it reflects the worker's
            // state at that moment; a record saved while the worker is busy is not passed on here.
            if (dlgNewParty.ShowDialog(this) != DialogResult.OK || bgwLoadControlData.IsBusy)
            {
                rcmbTDLedger.ShowSelectionPopup();
                return;
            }
            else
            {
                Dictionary<TranDocControl, object> arg = new Dictionary<TranDocControl, object>();
                arg.Add(TranDocControl.TDLedger, dlgNewParty.LastSavedID);
                RunBackgroundWorker(String.Empty, false, true, bgwLoadControlData, arg);
            }
        }

        /// <summary>
        /// Same flow as the insert button but with the ledger master form, passing its LastSavedID
        /// to the term ledger reload.
        /// </summary>
        private void rcmbTDLedger_RComboBoxDetailsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();

            LedgerMasterForm dlgLedger = new LedgerMasterForm(true);
            dlgLedger.LedgerName = rcmbTDLedger.SearchTextBox.Text;
            if (dlgLedger.ShowDialog(this) != DialogResult.OK || bgwLoadControlData.IsBusy)
            {
                rcmbTDLedger.ShowSelectionPopup();
                return;
            }
            else
            {
                Dictionary<TranDocControl, object> arg = new Dictionary<TranDocControl, object>();
                arg.Add(TranDocControl.TDLedger, dlgLedger.LastSavedID);
                RunBackgroundWorker(String.Empty, false, true, bgwLoadControlData, arg);
            }
        }

        /// <summary>
        /// Reloads only the term ledger cache, with 0 as the value.
        /// </summary>
        private void rcmbTDLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbTDLedger.DataGridsObject.Select();

            if (bgwLoadControlData.IsBusy)
            {
                return;
            }

            Dictionary<TranDocControl, object> arg = new Dictionary<TranDocControl, object>();
            arg.Add(TranDocControl.TDLedger, 0);
            RunBackgroundWorker(String.Empty, false, true, bgwLoadControlData, arg);
        }
        #endregion "EVENT HANDLING TERM DETAIL GRID"

        #region "EVENT HANDLING GENERAL"
        /// <summary>
        /// On entering, selects the grid row whose GLedgerID equals Text3, so the popup opens on
        /// the ledger already chosen.
        /// </summary>
        private void rcmbDocumentLedger_Enter(object sender, EventArgs e)
        {
            DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, MLCC.GLedgerID);
            rcmbDocumentLedger.ShowSelectionPopup();
        }

        /// <summary>
        /// Down reopens the popup on the current ledger's row; Return moves to the next input. Both
        /// keys are suppressed.
        /// </summary>
        private void rcmbDocumentLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, rcmbDocumentLedger.Text3, MLCC.GLedgerID);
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
        /// Copies LedgerName, BalHeading and GLedgerID into Text1..Text3 and pushes the ledger id
        /// to the product grid's Ledger column. Unlike the party tag handler, a blank name clears
        /// all three texts. An id that Convert.ToInt64 cannot parse throws after the texts are
        /// already set, and that error is logged.
        /// </summary>
        private void rcmbDocumentLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgv = rcmbDocumentLedger.DataGridsObject;
                if (dgv.RowCount == 0)
                {
                    return;
                }

                String selRowValue;
                selRowValue = MyCore.Trim(dgv.SelectedRows[0].Cells[MLCC.LedgerName].FormattedValue);
                if (selRowValue.Length > 0)
                {
                    rcmbDocumentLedger.Text1 = selRowValue;

                    selRowValue = MyCore.Trim(dgv.SelectedRows[0].Cells[MLCC.BalHeading].FormattedValue);
                    rcmbDocumentLedger.Text2 = selRowValue;

                    selRowValue = MyCore.Trim(dgv.SelectedRows[0].Cells[MLCC.GLedgerID].FormattedValue);
                    rcmbDocumentLedger.Text3 = selRowValue;

                    // selRowValue holds the GLedgerID text at this point; if the cell shows "42",
                    // the product rows are handed ledger id 42.
                    DocumentMethods.ChangeAllRowLevelDocLedger(dgvProducts, PDC.Ledger, Convert.ToInt64(selRowValue));

                    //select next ctrl
                    SelectNextTopInuptControl(rcmbDocumentLedger);
                }
                else
                {
                    rcmbDocumentLedger.Text1 = String.Empty;
                    rcmbDocumentLedger.Text2 = String.Empty;
                    rcmbDocumentLedger.Text3 = String.Empty;
                }
            }
            catch (Exception ex)
            {
                StringBuilder errMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errMessage.AppendLine();
                    errMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(errMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbDocumentLedger.SetSearchMessage(String.Empty, Color.Blue);
                rcmbDocumentLedger.SearchTextBox.Text = String.Empty;
                rcmbDocumentLedger.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Reloads only the document ledger cache, with 0 as the value.
        /// </summary>
        private void rcmbDocumentLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();

            if (bgwLoadControlData.IsBusy)
            {
                return;
            }

            Dictionary<TranDocControl, object> arg = new Dictionary<TranDocControl, object>();
            arg.Add(TranDocControl.DocLedger, 0);
            RunBackgroundWorker(String.Empty, false, true, bgwLoadControlData, arg);
        }

        /// <summary>
        /// The ledger master opens limited to the single "Purchases" type, ordered by type name,
        /// with the search text as the new ledger's name; on OK with the worker idle, the document
        /// ledger cache reloads with the saved id.
        /// </summary>
        private void rcmbDocumentLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbDocumentLedger.DataGridsObject.Select();

            //open ledger master
            String[] arrLedgerTypes = new String[]{"Purchases"};
            LedgerMasterForm dlgLedger = new LedgerMasterForm(true, arrLedgerTypes, LedgerMasterForm.LedgerTypeOrder.BY_vTypeName_ASC);
            dlgLedger.LedgerName = rcmbDocumentLedger.SearchTextBox.Text;
            if (dlgLedger.ShowDialog(this) != DialogResult.OK || bgwLoadControlData.IsBusy)
            {
                rcmbDocumentLedger.ShowSelectionPopup();
                return;
            }
            else
            {
                Dictionary<TranDocControl, object> arg = new Dictionary<TranDocControl, object>();
                arg.Add(TranDocControl.DocLedger, dlgLedger.LastSavedID);
                RunBackgroundWorker(String.Empty, false, true, bgwLoadControlData, arg);
            }
        }
        #endregion "EVENT HANDLING GENERAL"

        #region "EVENT HANDLING PRODUCT GRID"

        /// <summary>
        /// Insert and delete are enabled only outside ReadRecord mode and with at least one
        /// selected cell; export stays as it is.
        /// </summary>
        private void ctxmnuProductDGV_Opening(object sender, CancelEventArgs e)
        {
            Boolean boolEnable = _fmCurrentFormMode != FormMode.ReadRecord && dgvProducts.SelectedCells.Count > 0;
            tsmiProdDGVInsertRow.Enabled = boolEnable;
            tsmiProdDGVDelRow.Enabled = boolEnable;
        }

        private void tsmiProdDGVInsertRow_Click(object sender, EventArgs e)
        {
            // Passes the SL column and the confirmation checkbox state to the shared row insert
            // helper.
            DocumentMethods.InsertRowBeforeCurrent(dgvProducts, PDC.SL, chkConfirmation.Checked);
        }

        private void tsmiProdDGVDelRow_Click(object sender, EventArgs e)
        {
            DeleteCurrentProductRow();
        }

        private void tsmiProdDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvProducts);
        }

        /// <summary>
        /// Adds one dialog row per grid column, in column order. SL, Product, QuantityValue and Net
        /// are always offered as visible, with false in the third argument where the other columns
        /// pass true; the others start from their current Visible state. Every column carries its
        /// current skip flag.
        /// </summary>
        private void tsmiProdGridColVisibleSkipSetting_Click(object sender, EventArgs e)
        {
            Int32 iColCount = dgvProducts.ColumnCount;
            FieldSelectionDialog.FieldData fieldData = new FieldSelectionDialog.FieldData();
            for (Int32 i = 0; i < iColCount; i++)
            {
                if (i == PDC.SL || i == PDC.Product || i == PDC.QuantityValue  || i == PDC.Net)
                {
                    fieldData.Add(dgvProducts.Columns[i].HeaderText, true, false, _bolArrProductColSkip[i], true);
                }
                else
                {
                    fieldData.Add(dgvProducts.Columns[i].HeaderText, dgvProducts.Columns[i].Visible, true, _bolArrProductColSkip[i], true);
                }
            }

            FieldSelectionDialog fieldSelectionDialog = new FieldSelectionDialog("Configure visibility and skip ability of Product details grid columns", "Columns", "Visible", "Skip", fieldData)
            {
                Font = this.Font
            };
            // Cancelling leaves column visibility and the skip array unchanged.
            if (fieldSelectionDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Reads the dialog back by row index, which matches column index only because rows
            // were added in column order; _bolArrProductColSkip must have at least ColumnCount
            // entries.
            for (Int32 i = 0; i < iColCount; i++)
            {
                dgvProducts.Columns[i].Visible = fieldData.GetCheck1ValueByRowIndex(i);
                _bolArrProductColSkip[i] = fieldData.GetCheck2ValueByRowIndex(i);
            }
            fieldData.Dispose();
        }

        #endregion "EVENT HANDLING PRODUCT GRID"

        #region "EVENT HANDLING TERM DETAIL GRID MENU"

        /// <summary>
        /// Same enabling rule as the product grid menu, applied to the term details grid.
        /// </summary>
        private void ctxmnuTermDGV_Opening(object sender, CancelEventArgs e)
        {
            Boolean boolEnable = _fmCurrentFormMode != FormMode.ReadRecord && dgvTermDetails.SelectedCells.Count > 0;
            tsmiTermDGVInsertRow.Enabled = boolEnable;
            tsmiTermDGVDelRow.Enabled = boolEnable;
        }

        private void tsmiTermDGVInsertRow_Click(object sender, EventArgs e)
        {
            // Same insert helper as the product grid, keyed on the term grid's SL column.
            DocumentMethods.InsertRowBeforeCurrent(dgvTermDetails, TDC.SL, chkConfirmation.Checked);
        }

        private void tsmiTermDGVDelRow_Click(object sender, EventArgs e)
        {
            DeleteSelectedTermDetailsEntry();
        }

        private void tsmiTermDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvTermDetails);
        }

        #endregion "EVENT HANDLING TERM DETAIL GRID MENU"

        #region "EVENT HANDLING DOCUMENT AREA COMMON"

        /// <summary>
        /// The tab skip dialog edits _bolArrTabPageSkip for the pages of tabControl.
        /// </summary>
        private void tsmiTabSkipSetting_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowTabSkipSettingDialog(tabControl, _bolArrTabPageSkip, this.Font);
        }

        /// <summary>
        /// The export menu is shared, so the grid comes from the control that opened it; a source
        /// that is not a DataGridView becomes null through the as cast.
        /// </summary>
        private void tsmiOtherDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(ctxmnuExport.SourceControl as DataGridView);
        }

        #endregion "EVENT HANDLING DOCUMENT AREA COMMON"

        #region "BGW_STARTUP"
        /// <summary>
        /// Runs on a worker thread, so labels are set through Invoke, and any exception thrown here
        /// reaches RunWorkerCompleted as e.Error. The caches stored in fields here are read by the
        /// completed handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            bgwStartupInit.ReportProgress(1, "Initializing database connection...");
            // One DBH serves every query in this method and is disposed when the using block ends,
            // before the completed handler runs.
            using (DBH dbh = new DBH(true))
            {
                // When a round-off ledger id is set, its name must exist in GLedger; a null or
                // empty name aborts the whole startup.
                if (_iRoundOffLedgerID > 0)
                {
                    bgwStartupInit.ReportProgress(7, "Initializing Auto Round Off Ledger...");
                    String sqlROLedger = @"SELECT vLedgerName FROM GLedger WHERE iLedgerID = @iLedgerID;";
                    SqlCommand cmdROLedger = new SqlCommand(sqlROLedger);
                    cmdROLedger.Parameters.AddWithValue("@iLedgerID", _iRoundOffLedgerID);
                    String sRoundOffLedgerName = dbh.ExecuteScalarString(cmdROLedger);
                    if (string.IsNullOrEmpty(sRoundOffLedgerName))
                    {
                        throw new Exception("Round off Ledger is not configured");
                    }
                    
                    // Invoke waits until the UI thread has set the label, because controls may not
                    // be touched from the worker thread.
                    Invoke(new MethodInvoker(() => { lblRoundOffLedger.Text = sRoundOffLedgerName; }));
                }

                // With GST enabled, the RCM payable id and all eight GST, RCM and cess ledger ids
                // must each be at least 1; any one below that aborts startup.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    if (_iRCMPayableLedgerID < 1 || CachedCompanySetting.Default.CessRCMLedgerID < 1 || CachedCompanySetting.Default.IGSTRCMLedgerID < 1 || CachedCompanySetting.Default.CGSTRCMLedgerID < 1 || CachedCompanySetting.Default.SGSTRCMLedgerID < 1 || CachedCompanySetting.Default.CessLedgerID < 1 || CachedCompanySetting.Default.IGSTLedgerID < 1 || CachedCompanySetting.Default.CGSTLedgerID < 1 || CachedCompanySetting.Default.SGSTLedgerID < 1)
                    {
                        throw new Exception("GST Ledger Setup is incomplete - Please review it in Application Configuration");
                    }
                }

                // Looks up the RCM provision ledger by the same GLedger query text and fails
                // startup if the name is null or empty.
                if (_iRCMPayableLedgerID > 0)
                {
                    bgwStartupInit.ReportProgress(9, "Initializing RCM Provision Ledger...");
                    String sqlROLedger = @"SELECT vLedgerName FROM GLedger WHERE iLedgerID = @iLedgerID;";
                    SqlCommand cmdRCMLedger = new SqlCommand(sqlROLedger);
                    cmdRCMLedger.Parameters.AddWithValue("@iLedgerID", _iRCMPayableLedgerID);
                    String sRCMProvisionLedgerName = dbh.ExecuteScalarString(cmdRCMLedger);
                    if (string.IsNullOrEmpty(sRCMProvisionLedgerName))
                    {
                        throw new Exception("RCM Provision Ledger is not configured");
                    }

                    Invoke(new MethodInvoker(() => { lblRCMProvisionLedger.Text = sRCMProvisionLedgerName; }));
                }

                bgwStartupInit.ReportProgress(10, "Loading Main Ledger...");
                // The main, party, party tag and term ledger tables and the product cache are kept
                // in fields; the other five tables travel back through e.Result.
                _dtMainLedgerCache = dbh.GetInitedDataTableObject(_sqlMainLedgerCache, true);

                bgwStartupInit.ReportProgress(20, "Loading Party Ledger...");
                _dtPartyLedgerCache = dbh.GetInitedDataTableObject(_sqlPartyLedgerCache, true);
                bgwStartupInit.ReportProgress(25, "Loading Party Tag...");
                _dtPartyTagCache = dbh.GetInitedDataTableObject(_sqlPartyTagCache, true);

                bgwStartupInit.ReportProgress(30, "Loading Agent Ledger...");
                DataTable dtAgentCache = dbh.GetInitedDataTableObject(_sqlAgentCache, true);

                bgwStartupInit.ReportProgress(35, "Loading Location...");
                DataTable dtLocationCache = dbh.GetInitedDataTableObject(_sqlLocationCache, true);

                bgwStartupInit.ReportProgress(40, "Loading Discount Ledger...");
                DataTable dtDiscountLedgerCache = dbh.GetInitedDataTableObject(_sqlDiscountLedgerCache, true);

                bgwStartupInit.ReportProgress(45, "Loading Tax Type...");
                SqlCommand cmdTaxTypeCache = new SqlCommand(_sqlTaxTypeCache);
                // The tax type query is limited to the company's province through the @iProvinceID
                // parameter.
                cmdTaxTypeCache.Parameters.Add("@iProvinceID", SqlDbType.BigInt).Value = CachedCompanySetting.Default.CompanyProvinceID;
                DataTable dtTaxTypeCache = dbh.GetInitedDataTableObject(cmdTaxTypeCache, true);
                bgwStartupInit.ReportProgress(50, "Loading Tax Ledger...");
                DataTable dtTaxLedgerCache = dbh.GetInitedDataTableObject(_sqlTaxLedgerCache, true);

                bgwStartupInit.ReportProgress(55, "Loading Product...");
                _productCache = new ProductCacheWithLocationBalance(dbh, _sqlProductCacheFilter, true, _bolShowProductBalance, 0);

                bgwStartupInit.ReportProgress(80, "Loading Term Ledger...");
                _dtTermLedgerCache = dbh.GetInitedDataTableObject(_sqlTermLedgerCache, true);

                // Remarks are cached only for a positive cache size; otherwise _acscRemarks keeps
                // whatever it held before.
                Int32 iRemarksCount = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                if (iRemarksCount > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(dbh, "PurchaseReturnBill", iRemarksCount);
                }

                bgwStartupInit.ReportProgress(90, "Data cache completed...");
                // The order in which tables are added sets their index: agent 0, location 1,
                // discount ledger 2, tax type 3, tax ledger 4. The completed handler reads them by
                // those numbers, so both lists must change together.
                DataSet dsCacheData = new DataSet();
                dsCacheData.Tables.Add(dtAgentCache);
                dsCacheData.Tables.Add(dtLocationCache);
                dsCacheData.Tables.Add(dtDiscountLedgerCache);
                dsCacheData.Tables.Add(dtTaxTypeCache);
                dsCacheData.Tables.Add(dtTaxLedgerCache);

                Thread.Sleep(Program.ThreadSleepTime);
                e.Result = dsCacheData;
            }
        }
        /// <summary>
        /// Runs on the UI thread; every UserState passed by DoWork is a string message.
        /// </summary>
        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }
        /// <summary>
        /// Rethrowing e.Error sends worker failures into the same catch as errors raised here: the
        /// document is disabled, the message is shown on the loader and logged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                // e.Result is read only after the error check, since BackgroundWorker throws when
                // Result is read after the work failed.
                DataSet dsCachedData = (DataSet)e.Result;
                DataTable dtAgentCache = dsCachedData.Tables[0];
                DataTable dtLocationCache = dsCachedData.Tables[1];
                DataTable dtDiscountLedgerCache = dsCachedData.Tables[2];
                DataTable dtTaxTypeCache = dsCachedData.Tables[3];
                DataTable dtTaxLedgerCache = dsCachedData.Tables[4];

                _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
                _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
                _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
                _docSearchFilterDocRefDocNo = new DocSearchFilter("Ref. Doc", DocSearchFilterType.Long);
                _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Net >=", DocSearchFilterType.Double);

                //Prod Batch Dialog Form
                if (_bolDocumentBatchEnabled)
                {
                    // Reads the batch rate and MRP flags, then builds the batch dialog with a new
                    // DBH, because the worker's connection is already disposed.
                    ldrProgress.SetProgress(92, "Loading batch setting...");
                    _bolBatchLevelRate = CachedCompanySetting.Default.BatchLevelRate;
                    _bolBatchLevelMRP = CachedCompanySetting.Default.BatchLevelMRP;
                    using (DBH dbh = new DBH(true))
                    {
                        _frmProdBatchDlg = DocumentMethods.GetNewBatchDialogFormObj(dbh, DocumentType.Purchase, _bolBatchLevelRate, _bolBatchLevelMRP, CachedCompanySetting.Default.PurchaseReturnBatchModeSingle, _theme, _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount, _sQuantityFieldFormula, _sThirdQtyFieldFormula, _sarrTranNumFormula);
                    }
                }

                // The document ledger grid receives the main ledger cache only when document-level
                // ledger is enabled; otherwise null is passed and only the grid column is filled.
                ldrProgress.SetProgress(95, "Loading cache data to the control...");
                //Set Document Level Ledger Cache
                DocumentMethods.SetDocumentMainLedgerCache(colDocLedger, _bolDocLevelLedgerEnabled ? rcmbDocumentLedger.DataGridsObject : null, _dtMainLedgerCache);

                //Set Ledger and related controls Cache
                DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
                // The party tag grid is filled only when party tags are enabled.
                if (_bolPartyTagEnabled)
                {
                    DocumentMethods.SetPartyTagCache(rcmbPartyTag.DataGridsObject, _dtPartyTagCache);
                }
                // Agent and location columns are always filled; their document-level combos only
                // when those options are on.
                DocumentMethods.SetAgentCache(colAgent, (_bolDocLevelAgent ? cmbAgent : null), dtAgentCache);
                DocumentMethods.SetLocationCache(colLocation, (_bolDocLevelLocation ? cmbLocation : null), dtLocationCache);
                _frmDiscDialog.SetDiscountLedgerCache(dtDiscountLedgerCache);
                _frmTaxDialog.SetTaxLedgerCache(dtTaxLedgerCache);
                _frmTaxDialog.SetTaxTypeCache(dtTaxTypeCache);
                DocumentMethods.SetTermLedgerCache(rcmbTDLedger.DataGridsObject, _dtTermLedgerCache);

                //Product Search Cache
                DataGridView dgvProductSuggestion = rcmbProducts.DataGridsObject;
                // The suggestion grid gets one column per cache column with the same caption.
                // Integer columns are right-aligned, and Double or float columns are also
                // formatted "0.00", so 12.5 shows as 12.50.
                DataTable dtProdSearchTemp = _productCache.CacheDataTable;
                Int32 iColumnCount = dtProdSearchTemp.Columns.Count;
                dgvProductSuggestion.ColumnCount = iColumnCount;
                for (Int32 i = 0; i < iColumnCount; i++)
                {
                    dgvProductSuggestion.Columns[i].HeaderText = dtProdSearchTemp.Columns[i].Caption;
                    Type typ = dtProdSearchTemp.Columns[i].DataType;
                    //To align the data
                    if (typ == typeof(Int32) || typ == typeof(Int64))
                    {
                        dgvProductSuggestion.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (typ == typeof(Double) || typ == typeof(float))
                    {
                        dgvProductSuggestion.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvProductSuggestion.Columns[i].DefaultCellStyle.Format = "0.00";
                    }

                }
                // Passes the cache's TotalRecordExists count to SetVirtualProductGridRow before
                // the combo settings are applied and column 0 is set to fill.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                rcmbProducts.applySettings();
                if (iColumnCount > 0)
                {
                    dgvProductSuggestion.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; //Set the Product Name column to auto size fill
                }

                //Set column Based On for both discount and tax dialog
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.Clear();
                // Both dialogs' BasedOn columns are refilled from the base arrays, and an empty
                // cell displays the first entry; each array needs at least one item or the [0]
                // index throws.
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrDiscountBases);
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrDiscountBases[0];
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.Clear();
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrTaxBases);
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrTaxBases[0];

                // The remarks cache loaded by the worker becomes the autocomplete source; it stays
                // whatever it was if caching was skipped.
                txtRemarks.AutoCompleteCustomSource = _acscRemarks;

                // After reading mode is prepared, single-document mode disables navigation, find,
                // reprint and add and loads _iSingleModeDocID; otherwise the form moves to the
                // last record.
                PrepareRecordReadingMode();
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
                    LoadDocumentByDocumentID(_iSingleModeDocID, false);
                }
                else
                {
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }

                // The loader is hidden only on success; on failure it stays visible to show the
                // warning.
                ldrProgress.SetProgress(100, "Finalizing...");
                ldrProgress.Visible = false;
            }
            catch (Exception ex)
            {
                // A failed startup leaves the document disabled while the warning is shown.
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(ex.Message);

                StringBuilder errMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errMessage.AppendLine();
                    errMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(errMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs after success or failure: re-enables the form, activates it, sets the
                // status to Ready, and focuses Add if it can take focus, else Edit if enabled.
                this.SetFormNativeEnableState(true);
                this.Activate();
                Program.MDI.SetProgressMsg("Ready");
                //To handle state if an alert message is shown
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
        #endregion
    }

}
