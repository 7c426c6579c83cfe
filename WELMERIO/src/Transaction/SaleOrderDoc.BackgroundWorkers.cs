/*
 * Handles the sale order form's party ledger picker, product grid menus, tab selection and the
 * background workers behind loading, saving, updating and deleting documents. Each worker's DoWork
 * runs the database work off the UI thread and stores what it loads in shared fields
 * (_dtPartyLedgerCache, _productCache, _acscRemarks) or in e.Result, and its RunWorkerCompleted
 * handler then applies that data to controls on the UI thread. RunBackgroundWorker disables the
 * form before a worker starts, and the completion handlers enable it again. After a successful
 * save, update or delete, the completion handler queues bgwLoadControlData with a dictionary keyed
 * by TranDocControl. That dictionary always ends with SetFormMode, and its completion re-enables
 * the form and sets the focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Reflection;

using WELMERIO.Core;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.DocTran;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Represents document to deal with sale order transaction.
    /// </summary>
    public partial class SaleOrderDoc : FormExtended
    {
        /// <summary>
        /// Preselects the popup row whose column 4 equals Text3, the ID the list-selected handler
        /// stores from that same column, so the current party is highlighted when the list opens.
        /// </summary>
        private void rcmbPartyLedger_Enter(object sender, EventArgs e)
        {
            DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, 4);
            rcmbPartyLedger.ShowSelectionPopup();
        }

        /// <summary>
        /// Down arrow opens the list the same way entering the control does. Return moves on to the
        /// next header input. SuppressKeyPress keeps either key from also being handled by the
        /// combo itself.
        /// </summary>
        private void rcmbPartyLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, 4);
                rcmbPartyLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(rcmbPartyLedger);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Copies the chosen row into the combo: column 4 into Text3, column 0 into Text1 and
        /// column 2 into Text2. An ID that is empty or "0" resets the combo to its defaults
        /// instead. Whatever path is taken, including the early returns, the finally block clears
        /// and hides the search box.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                string strPartyLedgerID;
                DataGridView dgvPartyLedger = rcmbPartyLedger.DataGridsObject;
                // With no rows there is no SelectedRows[0] to read, so this returns early; the
                // finally block still runs.
                if (dgvPartyLedger.RowCount == 0)
                {
                    return;
                }

                strPartyLedgerID = MyCore.Trim(dgvPartyLedger.SelectedRows[0].Cells[4].FormattedValue);

                // Picking the party already shown only moves focus on, so the GST labels are not
                // recalculated for an unchanged party.
                if (strPartyLedgerID == rcmbPartyLedger.Text3)
                {
                    SelectNextTopInuptControl(rcmbPartyLedger);
                    return;
                }

                // For example, an ID of "15" fills the three texts and refreshes GST info, while
                // "" or "0" falls to the reset branch.
                if (strPartyLedgerID.Length > 0 && strPartyLedgerID != "0")
                {
                    rcmbPartyLedger.Text3 = strPartyLedgerID;

                    strPartyLedgerID = MyCore.Trim(dgvPartyLedger.SelectedRows[0].Cells[0].FormattedValue);
                    rcmbPartyLedger.Text1 = strPartyLedgerID;

                    strPartyLedgerID = MyCore.Trim(dgvPartyLedger.SelectedRows[0].Cells[2].FormattedValue);
                    rcmbPartyLedger.Text2 = strPartyLedgerID;

                    // Getting tag data of selected party in a DataGridView here //
                    strPartyLedgerID = dgvPartyLedger.SelectedRows[0].Cells[1].FormattedValue.ToString();
                    // Calling Function to Load GST Details of selected party in UpdatePartyGSTIN label //
                    if (CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        // An empty column 6 is passed as true for the sales-return flag. Columns 7
                        // and 8 are read through GetLong as the country and state IDs.
                        bool bolIsASalesReturn = dgvPartyLedger.SelectedRows[0].Cells[6].FormattedValue.ToString().Length == 0;
                        long lngCountryID = MyCore.GetLong(dgvPartyLedger.SelectedRows[0].Cells[7].FormattedValue);
                        long lngStateID = MyCore.GetLong(dgvPartyLedger.SelectedRows[0].Cells[8].FormattedValue);
                        DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, bolIsASalesReturn, lngCountryID, lngStateID, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
                    }
                    SelectNextTopInuptControl(rcmbPartyLedger);
                }
                else
                {
                    // Resets the combo to its default texts, with "0" in Text3, so a later pick of
                    // any real ID counts as a change.
                    rcmbPartyLedger.Text1 = "A/C";
                    rcmbPartyLedger.Text2 = "0.00";
                    rcmbPartyLedger.Text3 = "0";
                }
            }
            catch (Exception err)
            {
                // Builds the message from the error and, on its own line, the inner error. It is
                // only logged here, not shown to the user.
                StringBuilder strErr = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strErr.AppendLine();
                    strErr.AppendLine(err.InnerException.Message);
                }
                Program.LogEvent(strErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs after success, early return or error alike, so the search text never
                // carries over to the next time the list opens.
                rcmbPartyLedger.SetSearchMessage("", Color.Blue);
                rcmbPartyLedger.SearchTextBox.Text = "";
                rcmbPartyLedger.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Opens the party master dialog prefilled with the current search text. A saved party's ID
        /// is then handed to the reload so that the new party is selected once the cache is
        /// refreshed.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();

            PartyMasterForm frmParty = new PartyMasterForm(true);
            frmParty.PartyName = rcmbPartyLedger.SearchTextBox.Text;

            // The dialog is shown before IsBusy is tested. A cancel, or a busy loader, just
            // reopens the popup without reloading.
            if (frmParty.ShowDialog(this) != DialogResult.OK || bgwLoadControlData.IsBusy) // cancel the process if background worker busy 
            {
                rcmbPartyLedger.ShowSelectionPopup();
                return;
            }

            // The value is read only by the completion handler, which selects the row with this
            // ID. DoWork ignores the value for PartyLedger.
            Dictionary<TranDocControl, object> dictWorkArgument = new Dictionary<TranDocControl, object>();
            dictWorkArgument.Add(TranDocControl.PartyLedger, frmParty.LastSavedID);

            // Passes no progress message and disables the form until
            // bgwLoadControlData_RunWorkerCompleted enables it in its finally block.
            RunBackgroundWorker("", false, true, bgwLoadControlData, dictWorkArgument);
        }

        /// <summary>
        /// Reloads the party cache with the value 0, so no row is reselected after the reload.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();

            if (bgwLoadControlData.IsBusy) // cancel the process if background worker busy 
            {
                return;
            }

            Dictionary<TranDocControl, object> dictWorkArgument = new Dictionary<TranDocControl, object>();
            dictWorkArgument.Add(TranDocControl.PartyLedger, 0);

            RunBackgroundWorker("", false, true, bgwLoadControlData, dictWorkArgument);
        }

        /// <summary>
        /// The query is rebuilt from the chosen filter and the ledger balance mode before the
        /// reload, because DoWork reads _sqlPartyLedgerCache. When the worker is busy the query is
        /// left unchanged, so a running load keeps the query it started with.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, EventArgs e)
        {
            if (bgwLoadControlData.IsBusy) // cancel the process if background worker busy 
            {
                return;
            }

            _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);

            Dictionary<TranDocControl, object> dictWorkArgument = new Dictionary<TranDocControl, object>();
            dictWorkArgument.Add(TranDocControl.PartyLedger, 0);

            RunBackgroundWorker("", false, true, bgwLoadControlData, dictWorkArgument);
        }

        /// <summary>
        /// Insert and delete row are offered only outside ReadRecord and only when a grid cell is
        /// selected.
        /// </summary>
        private void ctxmnuProductDGV_Opening(object sender, CancelEventArgs e)
        {
            bool bolEnableState = _fmCurrentFormMode != FormMode.ReadRecord && dgvProducts.SelectedCells.Count > 0;
            tsmiProdDGVInsertRow.Enabled = bolEnableState;
            tsmiProdDGVDelRow.Enabled = bolEnableState;
        }

        private void tsmiProdDGVInsertRow_Click(object sender, EventArgs e)
        {
            // Inserts a new row above the current one, passing the SL column index and the
            // confirmation setting.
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
        /// Adds one dialog row per grid column, in column order, so that the dialog's row index
        /// maps straight back to the column index after OK. For SL, Product and QuantityValue, the
        /// visible value passed is always true instead of the column's current visibility, and the
        /// third argument is false where the other columns pass true.
        /// </summary>
        private void tsmiProdGridColVisibleSkipSetting_Click(object sender, EventArgs e)
        {
            int iColCount = dgvProducts.ColumnCount;
            FieldSelectionDialog.FieldData fdSelectedData = new FieldSelectionDialog.FieldData();
            for (int iCol = 0; iCol < iColCount; iCol++)
            {
                if (iCol == PDC.SL || iCol == PDC.Product || iCol == PDC.QuantityValue)
                {
                    fdSelectedData.Add(dgvProducts.Columns[iCol].HeaderText, true, false, _bolArrProductColSkip[iCol], true);
                }
                else
                {
                    fdSelectedData.Add(dgvProducts.Columns[iCol].HeaderText, dgvProducts.Columns[iCol].Visible, true, _bolArrProductColSkip[iCol], true);
                }
            }

            FieldSelectionDialog frmSelectField = new FieldSelectionDialog("Configure visibility and skip ability of Product details grid columns", "Columns", "Visible", "Skip", fdSelectedData);
            frmSelectField.Font = this.Font;
            if (frmSelectField.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Check 1 becomes the column's Visible and check 2 its skip flag.
            // _bolArrProductColSkip is indexed by column, so it needs at least ColumnCount
            // entries.
            for (int iCol = 0; iCol < iColCount; iCol++)
            {
                dgvProducts.Columns[iCol].Visible = fdSelectedData.GetCheck1ValueByRowIndex(iCol);
                _bolArrProductColSkip[iCol] = fdSelectedData.GetCheck2ValueByRowIndex(iCol);
            }

            fdSelectedData.Dispose();
        }

        private void tsmiOtherDGVExport_Click(object sender, EventArgs e)
        {
            // SourceControl is the control that opened the shared export menu. The as cast yields
            // null when that control is not a grid.
            DataGridView dgvSource = ctxmnuExport.SourceControl as DataGridView;
            DGVUtil.ExportGridData(dgvSource);
        }

        private void tsmiTabSkipSetting_Click(object sender, EventArgs e)
        {
            // Lets the user choose which tab pages are skipped, storing the choices in
            // _bolArrTabPageSkip.
            DocumentMethods.ShowTabSkipSettingDialog(tabControl, _bolArrTabPageSkip, Font);
        }

        #region Background Worker Method for Data Load During Control Initialization
        /// <summary>
        /// Runs on the worker thread and touches no controls. One DBH is used for every load, and
        /// the results go into fields for the completion handler to bind. Progress runs 5, 25, 70,
        /// 85 and 90 here, and the completion handler continues with 92, 95 and 100.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            bgwStartupInit.ReportProgress(5, "Initializing database connection...");
            using (DBH dba = new DBH(true))
            {
                bgwStartupInit.ReportProgress(25, "Loading Party Ledger...");
                _dtPartyLedgerCache = dba.GetInitedDataTableObject(_sqlPartyLedgerCache, true);

                bgwStartupInit.ReportProgress(70, "Loading Product...");
                _productCache = new ProductCacheWithLocationBalance(dba, _sqlProductCacheFilter, true, _bolShowProductBalance, 0);

                int iCacheSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                // A cache size of zero or less skips loading recent remarks and leaves
                // _acscRemarks as it was. UpdateAutoCompleteSources tests it for null.
                if (iCacheSize > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(dba, "SaleOrder", iCacheSize);
                }

                bgwStartupInit.ReportProgress(90, "Data cache completed...");
            }
        }

        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is always one of the strings passed to ReportProgress in DoWork, so
            // ToString is safe to call here.
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Runs on the UI thread. A worker failure is rethrown into the local catch, which disables
        /// the document but not the loader, shows the error in the loader and logs it. The finally
        /// block always re-enables the form, activates it and focuses Add, or else Edit.
        /// </summary>
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                _docSearchFilterShowDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
                _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
                _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
                _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Estimate >=", DocSearchFilterType.Double);

                if (_bolDocumentBatchEnabled)
                {
                    ldrProgress.SetProgress(92, "Loading batch setting...");
                    _frmBatchOrderDlg = new BatchOrderDialog(DocumentType.SaleOrder, _theme);
                }

                ldrProgress.SetProgress(95, "Loading cache data to the control...");
                DocumentMethods.SetPartyTagCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
                
                DataGridView dgv = rcmbProducts.DataGridsObject;
                DataTable dt = _productCache.CacheDataTable;
                // Grid columns mirror the cache table's columns by index. Integer columns are
                // right-aligned. Double and float columns are right-aligned and shown with two
                // decimals, so 12.5 displays as 12.50. All other types keep the default style.
                int iColCount = dt.Columns.Count;
                dgv.ColumnCount = iColCount;
                Type tDataType;

                for (int iCol = 0; iCol < iColCount; iCol++)
                {
                    dgv.Columns[iCol].HeaderText = dt.Columns[iCol].Caption;
                    tDataType = dt.Columns[iCol].DataType;

                    if (tDataType == typeof(int) || tDataType == typeof(long))
                    {
                        dgv.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        // The continue skips the floating-point check, since an integer column
                        // cannot also match it.
                        continue;
                    }

                    if (tDataType == typeof(double) || tDataType == typeof(float))
                    {
                        dgv.Columns[iCol].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[iCol].DefaultCellStyle.Format = "0.00";
                    }
                }

                // The product list is a virtual grid that holds only a row count; its cells are
                // filled from the cache as they are needed.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                rcmbProducts.applySettings();
                // Column 0 is given Fill sizing only when at least one column exists, since an
                // empty cache table would make Columns[0] throw.
                if (iColCount > 0)
                {
                    dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                txtRemarks.AutoCompleteCustomSource = _acscRemarks;
                PrepareRecordReadingMode();

                // Single mode disables navigation, search and add, and loads only
                // _iSingleModeDocID. Otherwise the last document is shown.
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
            catch (Exception err)
            {
                // EnableDisableDocument skips ldrProgress, so the warning shown next stays
                // readable on the otherwise disabled form.
                EnableDisableDocument(false); // to disable unnecessary controls created and  initialized here
                ldrProgress.ShowWarningMessage(err.Message);

                StringBuilder strErr = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strErr.AppendLine();
                    strErr.AppendLine(err.InnerException.Message);
                }
                Program.LogEvent(strErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs on both paths, so even a failed startup leaves the form enabled natively
                // while its document controls stay disabled.
                SetFormNativeEnableState(true);
                
                // Refocus this form and Set Cursor to Default //
                Activate();

                Program.MDI.SetProgressMsg("Ready", false);
                // Add is focused when it can take focus; otherwise Edit is focused, but only if it
                // is enabled.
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

        #region Background Worker Method for Data Load For Selected Party Ledger & Ledger Balance
        /// <summary>
        /// Handles each key of the argument dictionary in turn. PartyLedger reloads
        /// _dtPartyLedgerCache with the current query. ProductDetails fills ProductDetailsCache on
        /// the SelectedProductDetails object passed in. StockBalance reloads _productCache.
        /// SetFormMode does nothing here and exists only for the completion handler. Any other key
        /// throws, and the error arrives as e.Error.
        /// </summary>
        private void bgwLoadControlData_DoWork(object sender, DoWorkEventArgs e)
        {
            // initializing the variables here //
            Dictionary<TranDocControl, object> dictArgument = e.Argument as Dictionary<TranDocControl, object>;
            // i is incremented before each report, so progress is i*100/iTotal. With three keys
            // that gives 33, 66 and 100, and an empty dictionary never divides.
            int i = 0;
            int iTotal = dictArgument.Count;

            using (DBH dba = new DBH(true))
            {
                foreach (TranDocControl tdcControl in dictArgument.Keys)
                {
                    i++;
                    switch (tdcControl)
                    {
                        case TranDocControl.PartyLedger:
                            bgwLoadControlData.ReportProgress(i * 100 / iTotal, "Loading Party Ledger...");
                            _dtPartyLedgerCache = dba.GetInitedDataTableObject(_sqlPartyLedgerCache, true);
                            break;
                        case TranDocControl.ProductDetails:
                            SelectedProductDetails spdWorkArgument = dictArgument[tdcControl] as SelectedProductDetails;
                            bgwLoadControlData.ReportProgress(i * 100 / iTotal, "Loading Product Details...");
                            // Loading Product Details Of Selected Product, PartyID & Document Type using Function //
                            spdWorkArgument.ProductDetailsCache = DocumentMethods.GetSelectedProductDetails(spdWorkArgument.ProductID,
                                spdWorkArgument.PartyID, spdWorkArgument.SelectedPartyType, false, DocumentType.SaleOrder, spdWorkArgument.DocDate, dba);
                            break;
                        case TranDocControl.StockBalance:
                            _productCache.ReloadCache();
                            break;
                        case TranDocControl.SetFormMode:
                            break;
                        default:
                            throw new Exception(tdcControl.ToString() + " is not suppored in the worker");
                    }
                    // Pauses for Program.ThreadSleepTime after each key.
                    System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                }
            }

            // Returns the argument itself, so the completion handler sees every key and value,
            // including the SelectedProductDetails object filled in above.
            e.Result = e.Argument;
        }

        private void bgwLoadControlData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the worker's step text in the main window's status.
            Program.MDI.SetProgressMsg(e.UserState.ToString(), true);
        }

        /// <summary>
        /// Applies each key's result on the UI thread. An unknown key or a worker error is shown to
        /// the user and logged. The finally block always enables the form and restores the cursor,
        /// even when no SetFormMode key was queued.
        /// </summary>
        private void bgwLoadControlData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                Dictionary<TranDocControl, object> dictResult = e.Result as Dictionary<TranDocControl, object>;
                long iLatestAddedPartyLedgerID;

                foreach (TranDocControl tdcControl in dictResult.Keys)
                {
                    switch (tdcControl)
                    {
                        case TranDocControl.PartyLedger:
                            // Setting Party Ledger to Selection Panel //
                            DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);

                            // The value is a party ID. It is 0 after the options button, a filter
                            // change or a save, so nothing is selected. A positive ID comes from
                            // the insert button and selects the matching column 4 row, then
                            // reopens the popup.
                            iLatestAddedPartyLedgerID = Convert.ToInt64(dictResult[tdcControl]);
                            if (iLatestAddedPartyLedgerID > 0)
                            {
                                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, iLatestAddedPartyLedgerID.ToString(), 4);
                                rcmbPartyLedger.ShowSelectionPopup();
                            }
                            break;
                        case TranDocControl.ProductDetails:
                            LoadSelectedProductDetails(dictResult[tdcControl] as SelectedProductDetails);
                            break;
                        case TranDocControl.StockBalance:
                            // Resizes the virtual grid to the reloaded cache. The first cell is
                            // selected only when rows exist, since indexing [0, 0] on an empty
                            // grid would throw.
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                            if (_productCache.TotalRecordExists > 0)
                            {
                                rcmbProducts.DataGridsObject[0, 0].Selected = true;
                            }
                            break;
                        case TranDocControl.SetFormMode:
                            // This is the form mode captured when the reload was queued.
                            // UpdateRecord focuses the document date and ReadRecord focuses Add.
                            FormMode fmWorkArgument = (FormMode)dictResult[tdcControl];
                            SetFormNativeEnableState(true);
                            if (fmWorkArgument == FormMode.UpdateRecord)
                            {
                                if (dtpDocDate.CanSelect)
                                {
                                    dtpDocDate.Select();
                                }
                            }
                            else if (fmWorkArgument == FormMode.ReadRecord && cmdAdd.CanFocus)
                            {
                                cmdAdd.Focus();
                            }
                            break;
                        default:
                            throw new Exception(tdcControl.ToString() + " is not suppored in the worker");
                    }
                }

            }
            catch (Exception err)
            {
                Msg.ShowError(err.Message);

                StringBuilder strErr = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strErr.AppendLine();
                    strErr.AppendLine(err.InnerException.Message);
                }
                Program.LogEvent(strErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Program.MDI.SetProgressMsg("Ready", false);
                SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Background Worker Method To Save New Sale Order
        /// <summary>
        /// Runs the save on the worker thread. e.Result is set only when the save returns true, so
        /// a false result reaches the completion handler as null.
        /// </summary>
        private void bgwSaveNewDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            PurchaseSaleOrderTranDocData psodtdWorkArgument = e.Argument as PurchaseSaleOrderTranDocData;
            
            if (DocDBOperation.SaveNewPurcSaleOrderTranDocument(psodtdWorkArgument))
            {
                e.Result = psodtdWorkArgument;
            }
        }

        /// <summary>
        /// On success it prints when asked, adds the remarks to the autocomplete list and confirms
        /// with the shown document number padded to six digits, so 42 becomes "000042". Single mode
        /// closes the dialog with OK. Otherwise the form is reset for the current mode and a reload
        /// is queued whose completion enables the form and sets the focus.
        /// </summary>
        private void bgwSaveNewDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                PurchaseSaleOrderTranDocData psodtdResult = e.Result as PurchaseSaleOrderTranDocData;
                // A null result means the save returned false, so only the status text is reset
                // here.
                if (psodtdResult == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }

                if (psodtdResult.bolPrintRequested)
                {
                    // Print The Current Sale Order //
                    PrintOrDisplayVoucher(psodtdResult.iActualDocID, false);
                }

                // Updating auto complete source //
                UpdateAutoCompleteSources();

                // Display Confirmation Message //
                if (chkConfirmation.Checked)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", psodtdResult.iShowDocID) + " is saved successfully");
                }

                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    PrepareComponentsCurrentMode();

                    // Puts "AUTO" back in the number box ready for the next document.
                    txtDocNo.Text = "AUTO"; // to save user time //
                    lblDocIDDisplay.Text = "";

                    tabControl.SelectTab(tbpProductDetails);

                    // Calling background worker to update selected party ledger balance visibility is set //
                    Dictionary<TranDocControl, object> dictWorkArgument = new Dictionary<TranDocControl, object>();
                    // The value 0 means the reload selects no party row afterwards.
                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    {
                        dictWorkArgument.Add(TranDocControl.PartyLedger, 0);
                    }

                    if (_bolShowProductBalance)
                    {
                        dictWorkArgument.Add(TranDocControl.StockBalance, 0);
                    }

                    // SetFormMode is added last and carries the mode the reload's completion uses
                    // to choose what gets the focus.
                    dictWorkArgument.Add(TranDocControl.SetFormMode, _fmCurrentFormMode);

                    // The form is enabled again in bgwLoadControlData_RunWorkerCompleted's finally
                    // block, not in this handler.
                    bgwLoadControlData.RunWorkerAsync(dictWorkArgument);
                }
            }
            catch (Exception err)
            {
                // With no reload queued on this path, the form is enabled again, activated and
                // reset right here.
                Msg.ShowError(err.Message);

                StringBuilder strErr = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strErr.AppendLine();
                    strErr.AppendLine(err.InnerException.Message);
                }
                Program.LogEvent(strErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                SetFormNativeEnableState(true);
                
                // Refocus this form and Set Cursor to Default //
                Activate();

                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Background Worker Method To Update Sale Order
        /// <summary>
        /// Also passes _lstRowIDListMarkDeleted to the update. As with saving, e.Result is set only
        /// when the call returns true.
        /// </summary>
        private void bgwUpdateDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            PurchaseSaleOrderTranDocData psodtdWorkArgument = e.Argument as PurchaseSaleOrderTranDocData;
            if (DocDBOperation.UpdatePurcSaleOrderTranDocument(psodtdWorkArgument, _lstRowIDListMarkDeleted))
            {
                e.Result = psodtdWorkArgument;
            }
        }

        /// <summary>
        /// Follows the same steps as saving a new document. The difference is that it switches to
        /// ReadRecord and reloads the updated document by iActualDocID before queuing the reload.
        /// The queued SetFormMode is then ReadRecord, so its completion focuses Add.
        /// </summary>
        private void bgwUpdateDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                PurchaseSaleOrderTranDocData psodtdResult = e.Result as PurchaseSaleOrderTranDocData;
                if (psodtdResult == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }

                if (psodtdResult.bolPrintRequested)
                {
                    // Print The Current Sale Order //
                    PrintOrDisplayVoucher(psodtdResult.iActualDocID, false);
                }

                // Updating auto complete source //
                UpdateAutoCompleteSources();

                // Display Confirmation Message //
                if (chkConfirmation.Checked)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", psodtdResult.iShowDocID) + " is updated successfully");
                }

                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // Set before PrepareComponentsCurrentMode and before the mode is queued below,
                    // so both see ReadRecord.
                    _fmCurrentFormMode = FormMode.ReadRecord; // to set the component accordingly current mode //
                    PrepareComponentsCurrentMode();

                    LoadDocumentByDocumentID(psodtdResult.iActualDocID, true);

                    tabControl.SelectTab(tbpProductDetails);

                    // Calling background worker to update selected party ledger balance visibility is set //
                    Dictionary<TranDocControl, object> dictWorkArgument = new Dictionary<TranDocControl, object>();

                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    {
                        dictWorkArgument.Add(TranDocControl.PartyLedger, 0);
                    }

                    if (_bolShowProductBalance)
                    {
                        dictWorkArgument.Add(TranDocControl.StockBalance, 0);
                    }

                    dictWorkArgument.Add(TranDocControl.SetFormMode, _fmCurrentFormMode);

                    bgwLoadControlData.RunWorkerAsync(dictWorkArgument);
                }
            }
            catch (Exception err)
            {
                // With no reload queued on this path, the form is enabled again, activated and
                // reset right here.
                Msg.ShowError(err.Message);

                StringBuilder strErr = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strErr.AppendLine();
                    strErr.AppendLine(err.InnerException.Message);
                }
                Program.LogEvent(strErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                SetFormNativeEnableState(true);

                // Refocus this form and Set Cursor to Default //
                Activate();

                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Background Worker Method To Delete Sale Order
        /// <summary>
        /// Converts the argument to the document ID and deletes it with its own DBH. No Result is
        /// set, so the completion handler checks only e.Error.
        /// </summary>
        private void bgwDeleteDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            // initializing required variables //
            long lngWorkArgument = Convert.ToInt64(e.Argument);

            using (DBH dba = new DBH(true))
            {
                DocDBOperation.DeletePurcSaleOrderTranDocument(lngWorkArgument, DocumentType.SaleOrder, dba);
            }
        }

        /// <summary>
        /// The number text is taken before PrepareComponentsCurrentMode and written back
        /// afterwards, so MovePrevious starts from the deleted document's number.
        /// </summary>
        private void bgwDeleteDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                // Re-Displaying the Selected Document //
                string strShowDocNo = txtDocNo.Text;

                Program.MDI.SetProgressMsg("Ready", false);

                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The document No. " + strShowDocNo + " is deleted successfully");
                }

                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();

                    txtDocNo.Text = strShowDocNo;
                    NavigateRecord(RecordNavigation.MovePrevious, false);

                    tabControl.SelectTab(tbpProductDetails);

                    // Calling background worker to update selected party ledger balance visibility is set //
                    Dictionary<TranDocControl, object> dictWorkArgument = new Dictionary<TranDocControl, object>();
                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                    {
                        dictWorkArgument.Add(TranDocControl.PartyLedger, 0);
                    }

                    if (_bolShowProductBalance)
                    {
                        dictWorkArgument.Add(TranDocControl.StockBalance, 0);
                    }

                    dictWorkArgument.Add(TranDocControl.SetFormMode, _fmCurrentFormMode);

                    bgwLoadControlData.RunWorkerAsync(dictWorkArgument);
                }
            }
            catch (Exception err)
            {
                // The outer message is only shown to the user. Only an inner exception's message
                // is logged.
                Msg.ShowError(err.Message);
                if (err.InnerException != null)
                {
                    Program.LogEvent(err.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }

                SetFormNativeEnableState(true);

                // Refocus this form and Set Cursor to Default //
                Activate();

                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Tab Control Events

        /// <summary>
        /// In ReadRecord the additional data tab loads lazily for the document ID held in
        /// txtDocNo.Tag. tbpAdditional.Tag remembers the last ID loaded, so selecting the tab again
        /// for the same document makes no query, and an ID below 1 means there is no document to
        /// load. In other modes the fields for a new document are built only when a template is set
        /// and the grid is still empty, so values already typed survive a later reselection.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                if (e.TabPage == tbpAdditional)
                {
                    long iDocID = MyCore.GetLong(txtDocNo.Tag);
                    long iLastLoadedDocID = MyCore.GetLong(tbpAdditional.Tag); // document id of previously loaded data
                    if (iDocID < 1 || iDocID == iLastLoadedDocID)
                    {
                        return;
                    }

                    using (DBH dba = new DBH(true))
                    {
                        DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, dba, _iAdditionalDataTemplateID, iDocID, DocumentType.SaleOrder, true);
                    }

                    // Set only after the load returns, so if loading throws, the Tag stays
                    // unchanged and the next selection tries again.
                    tbpAdditional.Tag = iDocID;
                }
                return;
            }

            // When Current Mode is Modify or AddNew
            if (e.TabPage == tbpAdditional && _iAdditionalDataTemplateID > 0 && dgvfiAdditionalData.RowCount == 0)
            {
                using (DBH dba = new DBH(true))
                {
                    DocumentMethods.InitDocumentDynamicFieldForNew(dgvfiAdditionalData, dba, _iAdditionalDataTemplateID, DocumentType.SaleOrder, true);
                }
            }
        }
        #endregion

        #region Others Events
        private void tmrActivateForm_Tick(object sender, EventArgs e)
        {
            // Fires once: it selects the form and then stops its own timer.
            Select();
            tmrActivateForm.Enabled = false;
        }

        private void TopInputControls_SelectNext(object sender, KeyEventArgs e)
        {
            // Shared KeyDown handler for header inputs: Return moves on to the next input and is
            // not passed to the control.
            if (e.KeyCode == Keys.Return)
            {

                SelectNextTopInuptControl(ActiveControl);
                e.SuppressKeyPress = true;
            }
        }

        #endregion
        /// <summary>
        /// Moves the focus from a top (document header) input control to the next one; after the
        /// last, to the product grid.
        /// </summary>
        private void SelectNextTopInuptControl(Control ctlCurrent)
        {
            // SelectNextControl moves forward through tab stops, including nested ones, without
            // wrapping. It returns false after the last header control, and that, or a missing
            // control or parent, sends the focus to the product grid.
            Control ctlParent = ctlCurrent == null ? null : ctlCurrent.Parent;
            if (ctlParent == null || !ctlParent.SelectNextControl(ctlCurrent, true, true, true, false))
            {
                dgvProducts.Focus();
            }
        }
        /// <summary>
        /// Starts a background worker with its argument, unless it is already busy: shows the
        /// progress message (bolShowProgressMsg) and disables the form (bolDisableForm) until the
        /// worker's completion handler enables it again.
        /// </summary>
        private void RunBackgroundWorker(string sProgressMsg, bool bolShowProgressMsg, bool bolDisableForm,
            System.ComponentModel.BackgroundWorker bgw, object oArgument)
        {
            // A busy worker makes this return silently, and the argument is dropped.
            if (bgw.IsBusy) return;
            if (bolShowProgressMsg) Program.MDI.SetProgressMsg(sProgressMsg, true);
            if (bolDisableForm) SetFormNativeEnableState(false);
            // The wait cursor is set back to default by the completion handlers.
            Cursor.Current = Cursors.WaitCursor;
            bgw.RunWorkerAsync(oArgument);
        }
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's direct children are toggled; controls inside them follow their
            // container's Enabled state.
            foreach (Control ctl in Controls)
            {
                if (ctl != ldrProgress)
                    ctl.Enabled = bolEnable;
            }
        }
        /// <summary>
        /// After a save, offers the document's remarks among the remarks the box completes from.
        /// </summary>
        private void UpdateAutoCompleteSources()
        {
            // Trimmed, empty remarks are skipped, and Contains blocks exact duplicates.
            // _acscRemarks is null when recent remarks were not cached at startup.
            string sRemarks = txtRemarks.Text.Trim();
            if (_acscRemarks != null && sRemarks.Length > 0 && !_acscRemarks.Contains(sRemarks))
                _acscRemarks.Add(sRemarks);
        }
        /// <summary>
        /// Gives the product list's virtual grid the cache's row count; its rows are asked for
        /// again from the cache, without reloading it meanwhile.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            // Clearing the rows and then setting RowCount resizes the virtual grid; for example, a
            // count of 0 leaves it empty. The flag is true only during these two steps and is
            // reset straight after.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            rcmbProducts.DataGridsObject.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }
    }
}
