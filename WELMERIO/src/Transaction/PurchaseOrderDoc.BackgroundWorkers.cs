/*
 * Event handlers and BackgroundWorker plumbing for the purchase order form, covering the party
 * ledger combo, the product grid's context menu, tab selection and the load, save, update and
 * delete workers. Database work runs in each worker's DoWork on a pool thread, and its
 * RunWorkerCompleted handler then pushes the results into the controls on the UI thread. The
 * workers share form fields such as _dtPartyLedgerCache, _productCache and _acscRemarks: DoWork
 * writes them and the completion handler reads them. Reloads go through bgwLoadControlData, whose
 * argument is a Dictionary from TranDocControl to a per-entry value; the same dictionary comes
 * back as the result. RunBackgroundWorker disables the form before starting a worker, and the
 * completion handlers call SetFormNativeEnableState(true) to enable it again.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;                                   //Uses Forms
using System.Reflection;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Data.Structure;
using WELMERIO.Core.License;
using WELMERIO.Core.DocTran;
using static WELMERIO.Core.Util.StructProvider;
using String = System.String;
using System.Linq;
using CrystalDecisions.Shared;

namespace WELMERIO.Forms.Transaction
{
    public
    partial class PurchaseOrderDoc : FormExtended
    {
        /// <summary>
        /// Handles keys in the party ledger combo. Down arrow opens the selection popup with the
        /// current party preselected, and Enter moves focus on to the next header control.
        /// </summary>
        private
        void rcmbPartyLedger_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Preselects the grid row whose column 4 equals Text3. Column 4 is also the column
                // that a newly saved ledger ID is matched against after a reload.
                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, 4);
                rcmbPartyLedger.ShowSelectionPopup();
                // Suppressing the key stops the combo from also handling it, so it cannot move a
                // selection the popup has just set.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter here does not pick from the list; it only advances focus and keeps the
                // current party.
                SelectNextTopInuptControl(rcmbPartyLedger);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Copies the picked party row into the combo's three texts: column 4 goes to Text3, column
        /// 0 to Text1 and column 2 to Text2. It then refreshes the GST labels and moves focus on.
        /// The finally block clears and hides the search box on every path, including the early
        /// returns.
        /// </summary>
        private
        void rcmbPartyLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            //This gets triggered once after the keydown event got processed
            //if dropdown is showing and we select with enter. and now
            //we are doing all the things of keydown event.
            try
            {
                DataGridView dgvSelectStock = rcmbPartyLedger.DataGridsObject;
                // With an empty list there is nothing to copy, but the finally block still resets
                // the search box.
                if (dgvSelectStock.RowCount == 0) return; //no row in the datagrid so calling return
                string s = MyCore.Trim(dgvSelectStock.SelectedRows[0].Cells[4].FormattedValue);
                // Picking the party that is already set only moves focus on, so the GST links are
                // not refreshed for an unchanged party.
                if (s == rcmbPartyLedger.Text3)
                {
                    SelectNextTopInuptControl(rcmbPartyLedger);
                    return;
                }
                // Only a non-empty key other than "0" counts as a real party. Anything else drops
                // to the else branch, which resets the combo to its placeholder values.
                if (s.Length > 0 && s != "0")
                {
                    rcmbPartyLedger.Text3 = s;
                    s = MyCore.Trim(dgvSelectStock.SelectedRows[0].Cells[0].FormattedValue);
                    rcmbPartyLedger.Text1 = s;
                    s = MyCore.Trim(dgvSelectStock.SelectedRows[0].Cells[2].FormattedValue);
                    rcmbPartyLedger.Text2 = s;
                    s = dgvSelectStock.SelectedRows[0].Cells[1].FormattedValue.ToString();
                    // GST details are read from columns 6 to 8 only when GST is enabled for the
                    // company.
                    if (CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        // The transaction mode flag is true when column 6 is empty. For example,
                        // an empty cell gives true and any text gives false.
                        bool bTranMode = dgvSelectStock.SelectedRows[0].Cells[6].FormattedValue.ToString().Length == 0 ? true : false;
                        long iStateNo = MyCore.GetLong(dgvSelectStock.SelectedRows[0].Cells[7].FormattedValue);
                        long iCountryNo = MyCore.GetLong(dgvSelectStock.SelectedRows[0].Cells[8].FormattedValue);
                        //to update the gst info link with the new inserted data.
                        DocumentMethods.UpdateGSTInfoLinks(PartyType.DebtorsCredits, bTranMode, iStateNo, iCountryNo, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
                    }
                    SelectNextTopInuptControl(rcmbPartyLedger); //select the next control
                }
                else
                {
                    // Placeholder values for "no party": Text1 "A/C", Text2 "0.00" and Text3 "0".
                    // Text3 "0" is also the value the branch above rejects.
                    rcmbPartyLedger.Text1 = "A/C";
                    rcmbPartyLedger.Text2 = "0.00";
                    rcmbPartyLedger.Text3 = "0";
                }
            }
            catch (Exception ex)
            {
                // The log entry is the exception message, followed by the inner exception's
                // message on a new line when there is one. The other catch blocks in this partial
                // class build their entries the same way, except the delete handler's.
                StringBuilder sbErrLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrLog.AppendLine();
                    sbErrLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs whether the selection succeeded, returned early or threw, so the search
                // text never lingers after a pick.
                rcmbPartyLedger.SetSearchMessage("", Color.Blue);
                rcmbPartyLedger.SearchTextBox.Text = "";
                rcmbPartyLedger.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Opens the party master dialog with the typed search text as the new party's name. After
        /// a successful save it reloads the party list and selects the saved ID.
        /// </summary>
        private
        void rcmbPartyLedger_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();
            PartyMasterForm frmLedgerMaster = new PartyMasterForm(true, PartyMasterForm.LedgerTypeOrder.BY_vTypeName_ASC);    //To Create New Ledger
            frmLedgerMaster.PartyName = rcmbPartyLedger.SearchTextBox.Text;
            // If the dialog is cancelled, or a reload is already running, the popup is shown again
            // so the user is back at the list. No reload is started in that case.
            if (frmLedgerMaster.ShowDialog(this) != DialogResult.OK || bgwLoadControlData.IsBusy)
            {
                rcmbPartyLedger.ShowSelectionPopup();
                return;
            }
            Dictionary<TranDocControl, object> dicSelFilter = new Dictionary<TranDocControl, object>();
            // The value for PartyLedger is the ID to select after the reload. The completion
            // handler finds it in column 4 and reopens the popup when the ID is greater than zero.
            dicSelFilter.Add(TranDocControl.PartyLedger, frmLedgerMaster.LastSavedID);
            // No progress message is shown. The form is disabled until bgwLoadControlData's
            // completion handler enables it again.
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicSelFilter);
        }

        /// <summary>
        /// Reloads the party list from the database with no row to select, because the value 0
        /// fails the "&gt; 0" test in the completion handler.
        /// </summary>
        private
        void rcmbPartyLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            rcmbPartyLedger.DataGridsObject.Select();
            if (bgwLoadControlData.IsBusy) return;
            Dictionary<TranDocControl, object> dicSelFilter = new Dictionary<TranDocControl, object>();
            dicSelFilter.Add(TranDocControl.PartyLedger, 0);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicSelFilter);
        }

        /// <summary>
        /// Rebuilds the party ledger query from the combo's selected filter and the balance display
        /// mode, then reloads the list with that query.
        /// </summary>
        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, EventArgs e)
        {
            // Checked before _sqlPartyLedgerCache is replaced, because a running
            // bgwLoadControlData reads that field from its worker thread.
            if (bgwLoadControlData.IsBusy) return;
            _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(),
                                                                            _lbdmLedgerBalance);
            Dictionary<TranDocControl, object> dicSelFilter = new Dictionary<TranDocControl, object>();
            dicSelFilter.Add(TranDocControl.PartyLedger, 0);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicSelFilter);
        }

        /// <summary>Handle opening event of the right click context menu of the product details data grid</summary>
        private
        void ctxmnuProductDGV_Opening(object sender, CancelEventArgs e)
        {
            // Insert and delete are offered only outside read mode and only when the product grid
            // has at least one selected cell.
            bool bEditMode = (_fmCurrentFormMode != FormMode.ReadRecord) &&
                             dgvProducts.SelectedCells.Count > 0;
            //set Enabled true if at least one column is selected
            tsmiProdDGVInsertRow.Enabled = bEditMode;
            tsmiProdDGVDelRow.Enabled = bEditMode;
        }

        /// <summary>when the insert before current row in product grid is clicked</summary>
        private
        void tsmiProdDGVInsertRow_Click(object sender, EventArgs e)
        {
            // Inserts a row before the current one, keyed on the SL column. The confirmation
            // checkbox state is passed along with the request.
            DocumentMethods.InsertRowBeforeCurrent(dgvProducts, PDC.SL, chkConfirmation.Checked);
        }

        /// <summary>when the delete row in product grid is clicked</summary>
        private
        void tsmiProdDGVDelRow_Click(object sender, EventArgs e)
        {
            // Row deletion goes through DeleteCurrentProductRow, not DocumentMethods, unlike the
            // insert above.
            DeleteCurrentProductRow();
        }

        /// <summary>when the Export in product grid is clicked</summary>
        private
        void tsmiProdDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvProducts);
        }

        /// <summary>when the visibility setting in product grid is clicked</summary>
        private
        void tsmiProdGridColVisibleSkipSetting_Click(object sender, EventArgs e)
        {
            // Builds one dialog row per grid column, in column order. The index i therefore
            // addresses the same column in both loops and in _bolArrProductColSkip.
            int iTotColCnt = dgvProducts.ColumnCount;
            FieldSelectionDialog.FieldData fieldData = new FieldSelectionDialog.FieldData();
            for (int i = 0; i < iTotColCnt; ++i)
            {
                //set all  3 (SL, StockDetails and Qty) columns visibility and skip check mark disabled
                if (i == PDC.SL || i == PDC.Product || i == PDC.QuantityValue)
                    fieldData.Add(dgvProducts.Columns[i].HeaderText, true, false, _bolArrProductColSkip[i], true);
                else
                    fieldData.Add(dgvProducts.Columns[i].HeaderText, dgvProducts.Columns[i].Visible, true, _bolArrProductColSkip[i], true);
            }
            // Check 1 in the dialog is column visibility and check 2 is the skip flag. The
            // write-back loop below reads them in that order.
            FieldSelectionDialog frmVisibility
                = new FieldSelectionDialog("Configure visibility and skip ability of Product details grid columns", "Columns", "Visible", "Skip", fieldData);
            frmVisibility.Font = this.Font;
            // On cancel, neither column visibility nor the skip flags are changed.
            if (frmVisibility.ShowDialog() != DialogResult.OK) return;
            for (int i = 0; i < iTotColCnt; ++i)
            {
                // For SL, Product and QuantityValue the dialog row was built with visible true and
                // false as its third argument, where every other column passes true.
                dgvProducts.Columns[i].Visible = fieldData.GetCheck1ValueByRowIndex(i);
                _bolArrProductColSkip[i] = fieldData.GetCheck2ValueByRowIndex(i);
            }
            fieldData.Dispose();
        }

        /// <summary>when the Export in other grid is clicked</summary>
        private
        void tsmiOtherDGVExport_Click(object sender, EventArgs e)
        {
            // SourceControl is the control the shared export menu was opened on. Because of the
            // as-cast, any control that is not a DataGridView arrives as null.
            DGVUtil.ExportGridData(ctxmnuExport.SourceControl as DataGridView);
        }

        /// <summary>when the tab skip setting  menu item is clicked</summary>
        private
        void tsmiTabSkipSetting_Click(object sender, EventArgs e)
        {
            // Tab skip flags are kept in _bolArrTabPageSkip, which the dialog receives together
            // with the tab control and the form font.
            DocumentMethods.ShowTabSkipSettingDialog(tabControl, _bolArrTabPageSkip, Font);
        }

        /// <summary>
        /// Load the party ledger completion source and product cache.
        /// Called by RunWorkerAsync
        /// </summary>
        private
        void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. It only fills fields and reports progress, and touches no
            // controls; the completion handler moves the data into the controls. Progress steps
            // are 5, 25, 70, an optional 85 and 90.
            bgwStartupInit.ReportProgress(5, "Initializing database connection...");
            // One connection serves all the cache loads and is disposed when they finish or when
            // one of them throws. A throw reaches the completion handler as e.Error.
            using (DBH linker = new DBH(true))
            {
                bgwStartupInit.ReportProgress(25, "Loading Party Ledger...");
                _dtPartyLedgerCache = linker.GetInitedDataTableObject(_sqlPartyLedgerCache, true);
                bgwStartupInit.ReportProgress(70, "Loading Product...");
                // The product cache is built with the product filter query, the product balance
                // flag and a location of 0L.
                _productCache = new ProductCacheWithLocationBalance(linker, _sqlProductCacheFilter, true, _bolShowProductBalance, 0L);
                int iMaxRemarksCacheSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                // A cache size of 0 or less skips the remarks step, so _acscRemarks keeps its
                // earlier value, possibly null. UpdateAutoCompleteSources checks for null for that
                // reason.
                if (iMaxRemarksCacheSize > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(linker, "PurchaseOrder", iMaxRemarksCacheSize);
                }
                bgwStartupInit.ReportProgress(90, "Data cache completed...");
            }//using end
        }

        /// <summary>
        /// Progress the loading progress. Asynchronous call from a different thread [routed by the framework]
        /// </summary>
        private
        void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged is raised on the UI thread, so the loader can be updated here. Every
            // ReportProgress call in bgwStartupInit_DoWork passes a string as the user state.
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Assigns cache data to control options.
        /// Loading of whole dataset is completed. Called by RunWorkerAsync.
        /// </summary>
        private
        void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Rethrowing the worker's error sends load failures into the same catch as UI
                // failures. That catch disables the document and shows the warning on the loader.
                if (e.Error != null) throw e.Error;
                _docSearchFilterShowDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
                _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
                _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
                _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Estimate >=", DocSearchFilterType.Double);
                // The batch dialog is created only when document batches are enabled, so
                // _frmBatchOrderDlg stays unset otherwise.
                if (_bolDocumentBatchEnabled)
                {
                    ldrProgress.SetProgress(92, "Loading batch setting...");
                    _frmBatchOrderDlg = new BatchOrderDialog(DocumentType.PurchaseOrder, _theme);
                }
                ldrProgress.SetProgress(95, "Loading cache data to the control...");

                DocumentMethods.SetPartyTagCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);

                DataGridView dgvSelectStock = rcmbProducts.DataGridsObject;
                DataTable dtProductCacheBuilder = _productCache.CacheDataTable;
                Type DataTableFieldType;

                // The product popup grid gets one column per cache column, with the caption as its
                // header. Its alignment and format come from the column's data type.
                int iColCount = dtProductCacheBuilder.Columns.Count;
                dgvSelectStock.ColumnCount = iColCount;
                for (int i = 0; i < iColCount; ++i)
                {
                    dgvSelectStock.Columns[i].HeaderText = dtProductCacheBuilder.Columns[i].Caption;

                    DataTableFieldType = dtProductCacheBuilder.Columns[i].DataType;
                    // Integer columns are right-aligned with no format.
                    if (DataTableFieldType == typeof(Int32) || DataTableFieldType == typeof(Int64))
                    {
                        dgvSelectStock.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (DataTableFieldType == typeof(double) || DataTableFieldType == typeof(float))
                    {
                        dgvSelectStock.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvSelectStock.Columns[i].DefaultCellStyle.Format = "0.00";
                    }

                }
                // The product popup's rows come from the cache: only the record count is given to
                // the grid here.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                //To auto-apply Search and Selection settings
                rcmbProducts.applySettings();
                // Column 0 fills the remaining width. The guard skips this for a cache that has no
                // columns.
                if (iColCount > 0)
                    dgvSelectStock.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                txtRemarks.AutoCompleteCustomSource = _acscRemarks;
                PrepareRecordReadingMode();
                // Single document mode disables navigation, search and add, and opens only
                // _iSingleModeDocID. Otherwise the form opens on the last record.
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
                // The loader is hidden only on success. After a failure it stays visible and shows
                // the warning.
                ldrProgress.Visible = false;
            }
            catch (Exception ex)
            {
                //disable saving by make buttons edit-delete disabled and viewmode
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(ex.Message);
                StringBuilder sbErrLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrLog.AppendLine();
                    sbErrLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs whether loading succeeded or not. It enables the form, brings it to the
                // front and focuses Add, or Edit when Add cannot take focus.
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                if (cmdAdd.CanFocus) cmdAdd.Focus();
                else if (cmdEdit.Enabled) cmdEdit.Focus();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Load the parameter based(dynamic) party ledger completion source, product cache and create
        /// new party ledger (dialog) and set these data in the control. Called by RunWorkerAsync
        /// </summary>
        private
        void bgwLoadControlData_DoWork(object sender, DoWorkEventArgs e)
        {
            #region Opening Statements
            // Each key names one thing to reload, and the switch below decides what its value
            // means. The dictionary is handed back unchanged through e.Result, so the completion
            // handler sees the same keys and values.
            Dictionary<TranDocControl, Object> dicSelFilter = e.Argument as Dictionary<TranDocControl, Object>;
            int iOperationCounter = 0;
            // Progress is counter * 100 / count with integer division. For example, three entries
            // report 33, 66 and 100. Only PartyLedger and SelectedProductDetails report progress,
            // but every entry, including ProductList and Misc, advances the counter.
            int iTotalOperation = dicSelFilter.Count;
            using (DBH linker = new DBH(true))
            {
                #endregion Opening Statements
                foreach (TranDocControl SelTranDocControl in dicSelFilter.Keys)
                {
                    iOperationCounter++;
                    switch (SelTranDocControl)
                    {
                        case TranDocControl.PartyLedger:
                            bgwLoadControlData.ReportProgress((iOperationCounter * 100 / iTotalOperation), "Loading Party Ledger...");
                            _dtPartyLedgerCache = linker.GetInitedDataTableObject(_sqlPartyLedgerCache, true);
                            break;
                        case TranDocControl.SelectedProductDetails:
                            // The value is a SelectedProductDetails request. Its
                            // ProductDetailsCache is filled here on the worker thread and read by
                            // LoadSelectedProductDetails in the completion handler.
                            SelectedProductDetails spd = dicSelFilter[SelTranDocControl] as SelectedProductDetails;
                            bgwLoadControlData.ReportProgress((iOperationCounter * 100 / iTotalOperation), "Loading Product Details...");
                            spd.ProductDetailsCache = DocumentMethods.GetSelectedProductDetails(spd.ProductID, spd.PartyID, spd.SelectedPartyType, false, DocumentType.PurchaseOrder, spd.DocDate, linker);
                            break;
                        case TranDocControl.ProductList:
                            // ReloadCache takes no connection argument, so it does not use the
                            // shared linker.
                            _productCache.ReloadCache();
                            break;

                        // Misc does no work here. Its value is the form mode, which the completion
                        // handler uses to pick the control to focus.
                        case TranDocControl.Misc:    //To Focus the first Control
                            break;
                        default:
                            // A key with no case here fails the whole run. The completion handler
                            // then receives the exception as e.Error and shows it.
                            throw (new Exception(SelTranDocControl.ToString() + " is not suppored in the worker"));
                    }
                }//foreach end
            }//using end
            #region Closeing statements
            // Passes the argument dictionary, including the filled SelectedProductDetails objects,
            // on to bgwLoadControlData_RunWorkerCompleted.
            e.Result = e.Argument;   //to pass some data to the event RunWorkerCompleted

            #endregion Closeing statements
        }

        /// <summary>
        /// Set the progress message. Asynchronous call from a different thread [routed by the framework]
        /// </summary>
        private
        void bgwLoadControlData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. Each message from bgwLoadControlData_DoWork is shown in the
            // main window's status area rather than on the form's loader.
            Program.MDI.SetProgressMsg(e.UserState.ToString(), true);
        }

        /// <summary>
        /// Assigns new data to control options. Called by RunWorkerAsync
        /// Also focus to the appropriate control.
        /// </summary>
        private
        void bgwLoadControlData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // On error none of the keys are applied, and the finally block still enables the
                // form.
                if (e.Error != null) throw e.Error;
                Dictionary<TranDocControl, Object> dicSelFilter = e.Result as Dictionary<TranDocControl, Object>;

                SelectedProductDetails productdetails;
                foreach (TranDocControl SelTranDocControl in dicSelFilter.Keys)
                {
                    switch (SelTranDocControl)
                    {
                        case TranDocControl.PartyLedger:
                            // The party grid is refilled from _dtPartyLedgerCache, which
                            // bgwLoadControlData_DoWork replaced.
                            DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
                            // Convert.ToInt64 accepts the boxed int 0 that the reload callers pass
                            // as well as a saved ledger ID. Only a value greater than zero selects
                            // a row and opens the popup.
                            long lShowInComboBox = Convert.ToInt64(dicSelFilter[SelTranDocControl]);
                            if (lShowInComboBox > 0L)
                            {
                                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, lShowInComboBox.ToString(), 4);
                                rcmbPartyLedger.ShowSelectionPopup();
                            }
                            break;
                        case TranDocControl.SelectedProductDetails:
                            productdetails = dicSelFilter[SelTranDocControl] as SelectedProductDetails;
                            LoadSelectedProductDetails(productdetails);
                            break;
                        case TranDocControl.ProductList:
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                            // Selecting cell [0, 0] gives the list a current row; the check skips
                            // this when the cache holds no records.
                            if (_productCache.TotalRecordExists > 0)
                                rcmbProducts.DataGridsObject[0, 0].Selected = true;
                            break;
                        case TranDocControl.Misc:
                            {
                                // The value stored under Misc is the boxed FormMode.
                                FormMode fm = (FormMode)dicSelFilter[SelTranDocControl];
                                SetFormNativeEnableState(true);
                                // In add mode focus goes to the document date. In read mode it
                                // goes to Add when Add can take focus, and in any other mode focus
                                // is left where it is.
                                if (fm == FormMode.AddRecord)
                                {
                                    if (dtpDocDate.CanSelect) dtpDocDate.Select();
                                }
                                else if (fm == FormMode.ReadRecord && cmdAdd.CanFocus)
                                    cmdAdd.Focus();
                            }
                            break;
                        default:
                            throw (new Exception(SelTranDocControl.ToString() + " is not suppored in the worker"));
                    }//switch end

                }//foreach end

            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbErrLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrLog.AppendLine();
                    sbErrLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Program.MDI.SetProgressMsg("Ready", false);
                // Enables the form even if Misc was absent or an exception stopped the loop.
                SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>Creates the document. Called by RunWorkerAsync</summary>       
        private
        void bgwSaveNewDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. e.Result is set only when the save reports success, so a
            // null result tells the completion handler nothing was saved.
            PurchaseSaleOrderTranDocData docData = e.Argument as PurchaseSaleOrderTranDocData;
            if (DocDBOperation.SaveNewPurcSaleOrderTranDocument(docData))
            {
                e.Result = docData;
            }
        }

        /// <summary>
        /// Prints the voucher if requested and refreshes the AutoSource completion sources. Set the document saved successfully
        /// message. If in single doc mode then close the form otherwise prepares the form for
        /// a new data entry.</summary>        
        private
        void bgwSaveNewDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) throw e.Error;
                PurchaseSaleOrderTranDocData docData = e.Result as PurchaseSaleOrderTranDocData;
                // A null result ends the handler after resetting the status message, without
                // printing, confirming or reloading.
                if (docData == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                else if (docData.bolPrintRequested)
                {
                    // Printing uses iActualDocID, while the message below shows iShowDocID.
                    PrintOrDisplayVoucher(docData.iActualDocID, false);
                }

                // Adds the saved remarks to the remarks autocomplete list so they can be completed
                // next time.
                UpdateAutoCompleteSources();

                if (chkConfirmation.Checked)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    // Pads the shown number to six digits; for example, 42 displays as "000042".
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", docData.iShowDocID) + " is saved successfully");
                }

                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // Prepares the form again in the current mode. The document number shows
                    // "AUTO" and the product tab is selected for the next entry.
                    PrepareComponentsCurrentMode();
                    txtDocNo.Text = "AUTO";
                    lblDocIDDisplay.Text = "";
                    tabControl.SelectTab(tbpProductDetails);
                    Dictionary<TranDocControl, Object> dicSelFilter = new Dictionary<TranDocControl, Object>();
                    // Shown balances can change after a save, so the party list is reloaded when
                    // ledger balances are displayed and the product list when product balances are
                    // shown. Misc always goes last in insertion order and carries the mode used to
                    // place focus.
                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                        dicSelFilter.Add(TranDocControl.PartyLedger, 0);
                    if (_bolShowProductBalance)
                        dicSelFilter.Add(TranDocControl.ProductList, 0);
                    dicSelFilter.Add(TranDocControl.Misc, _fmCurrentFormMode);
                    // RunWorkerAsync is called directly rather than through RunBackgroundWorker.
                    // bgwLoadControlData's completion handler enables the form again afterwards.
                    bgwLoadControlData.RunWorkerAsync(dicSelFilter);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbErrLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrLog.AppendLine();
                    sbErrLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                // On failure the form is enabled here, because no reload is queued to do it.
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>Processes the document updation aync</summary>       
        private
        void bgwUpdateDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            // _lstRowIDListMarkDeleted is passed with the document, so rows marked for deletion in
            // the grid are part of the same update.
            PurchaseSaleOrderTranDocData docData = e.Argument as PurchaseSaleOrderTranDocData;
            if (DocDBOperation.UpdatePurcSaleOrderTranDocument(docData, _lstRowIDListMarkDeleted))
            {
                e.Result = docData;
            }
        }

        /// <summary>
        /// Refreshes the AutoSource completion sources. Toggles the doc no field.
        /// Set the document updated successfully message
        /// and if in nonsingle doc mode then reload the updated record
        /// </summary>   
        private
        void bgwUpdateDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) throw e.Error;
                // As with a new document, a null result means the update did not report success,
                // and nothing else is done.
                PurchaseSaleOrderTranDocData docData = e.Result as PurchaseSaleOrderTranDocData;
                if (docData == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                else if (docData.bolPrintRequested)
                {
                    PrintOrDisplayVoucher(docData.iActualDocID, false);
                }

                UpdateAutoCompleteSources();

                if (chkConfirmation.Checked)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", docData.iShowDocID) + " is updated successfully");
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
                    // Switches to read mode before PrepareComponentsCurrentMode, then reloads the
                    // updated document from the database by its actual ID.
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();
                    LoadDocumentByDocumentID(docData.iActualDocID, true);
                    tabControl.SelectTab(tbpProductDetails);
                    Dictionary<TranDocControl, Object> dicSelFilter = new Dictionary<TranDocControl, Object>();
                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                        dicSelFilter.Add(TranDocControl.PartyLedger, 0);
                    if (_bolShowProductBalance)
                        dicSelFilter.Add(TranDocControl.ProductList, 0);
                    // Misc carries ReadRecord, so after the reload focus goes to Add when Add can
                    // take focus.
                    dicSelFilter.Add(TranDocControl.Misc, _fmCurrentFormMode);
                    bgwLoadControlData.RunWorkerAsync(dicSelFilter);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbErrLog = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrLog.AppendLine();
                    sbErrLog.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>Processes the document deletion aync</summary>    
        private
        void bgwDeleteDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. The argument is the document ID, and the deletion uses its
            // own connection, disposed when the call returns or throws.
            Int64 iDelDocId = System.Convert.ToInt64(e.Argument);
            using (DBH linker = new DBH(true))
            {
                DocDBOperation.DeletePurcSaleOrderTranDocument(iDelDocId, DocumentType.PurchaseOrder, linker);
            }
        }

        /// <summary>
        /// Set the document deleted successfully
        /// message and if in nonsingle doc mode then refresh the data [or close it]
        /// </summary>        
        private
        void bgwDeleteDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) throw e.Error;

                // The number is read before PrepareComponentsCurrentMode runs, so both the
                // confirmation and the restore below use the deleted document's number.
                string strDocNo = txtDocNo.Text;
                Program.MDI.SetProgressMsg("Ready", false);
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The document No. " + strDocNo + " is deleted successfully");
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
                    // The deleted number is put back before MovePrevious is issued, so the number
                    // box still holds it when navigation starts.
                    txtDocNo.Text = strDocNo;
                    NavigateRecord(RecordNavigation.MovePrevious, false); //goto the just Prev record
                    tabControl.SelectTab(tbpProductDetails);
                    Dictionary<TranDocControl, Object> dicSelFilter = new Dictionary<TranDocControl, Object>();
                    if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                        dicSelFilter.Add(TranDocControl.PartyLedger, 0);
                    if (_bolShowProductBalance)
                        dicSelFilter.Add(TranDocControl.ProductList, 0);
                    dicSelFilter.Add(TranDocControl.Misc, _fmCurrentFormMode);
                    bgwLoadControlData.RunWorkerAsync(dicSelFilter);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Only the inner exception's message is logged, and only when there is one. The
                // outer message is shown to the user.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary> It's the resposibility of the tab pages to clean up </summary>
        private
        void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // In read mode the additional data is loaded from the database only when its tab is
            // selected. tbpAdditional.Tag records which document ID was last loaded.
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                if (e.TabPage == tbpAdditional)
                {
                    Int64 lCurrentDocID = MyCore.GetLong(txtDocNo.Tag);
                    Int64 lLastAdditionalDataSelectedDocID = MyCore.GetLong(tbpAdditional.Tag);
                    //check should be <1
                    if (lCurrentDocID < 1 || lCurrentDocID == lLastAdditionalDataSelectedDocID)
                        return;
                    using (DBH linker = new DBH(true))
                    {
                        DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, linker, _iAdditionalDataTemplateID,
                                                                lCurrentDocID, DocumentType.PurchaseOrder, true);
                    }//using end
                    tbpAdditional.Tag = lCurrentDocID;//updating tag with the current document id
                }
            }
            else
            {
                // Outside read mode, the template for a new document is loaded only when a
                // template is set and the grid is still empty. Data entered on an earlier visit to
                // the tab is therefore not replaced.
                if (e.TabPage == tbpAdditional)
                {
                    using (DBH linker = new DBH(true))
                    {
                        //even there is no row in the grid, we need to update the template
                        //also identify the new button and quit button positions after template load
                        if (_iAdditionalDataTemplateID > 0 && dgvfiAdditionalData.RowCount == 0)
                            DocumentMethods.InitDocumentDynamicFieldForNew(dgvfiAdditionalData, linker,
                                                                           _iAdditionalDataTemplateID, DocumentType.PurchaseOrder, true);
                    }//using end
                }
            }
        }


        private
        void tmrActivateForm_Tick(object sender, EventArgs e)
        {
            // Disabling the timer after the first tick makes it select the form only once.
            Select();
            tmrActivateForm.Enabled = false;
        }

        private
        void TopInputControls_SelectNext(object sender, KeyEventArgs e)
        {
            // Enter moves to the next header control, and suppressing the key stops the control
            // from also processing it.
            if (e.KeyCode == Keys.Return)
            {
                SelectNextTopInuptControl(ActiveControl);
                e.SuppressKeyPress = true;
            }
        }

        private
        void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The validation is passed to MyItem.ResolveDGVMyItemComboIssue with the grid and the
            // event arguments.
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        private
        void PreferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            // Restyles the form when the shared font preference changes.
            SetPreferenceStyle();
        }
        /// <summary>
        /// Moves the focus from a top (document header) input control to the next one; after the
        /// last, to the product grid.
        /// </summary>
        private void SelectNextTopInuptControl(Control ctlCurrent)
        {
            Control ctlParent = ctlCurrent == null ? null : ctlCurrent.Parent;
            // SelectNextControl moves forward among tab-stop controls, including nested ones,
            // without wrapping. It returns false after the last control, and focus then goes to
            // the product grid; a null control or parent does the same.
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
            // A busy worker makes the call do nothing: no message, no disabling and no wait
            // cursor. This matters because the cleanup is left to that running worker's
            // completion.
            if (bgw.IsBusy) return;
            if (bolShowProgressMsg) Program.MDI.SetProgressMsg(sProgressMsg, true);
            if (bolDisableForm) SetFormNativeEnableState(false);
            Cursor.Current = Cursors.WaitCursor;
            bgw.RunWorkerAsync(oArgument);
        }
        /// <summary>
        /// Enables or disables the whole document; the loader stays as it is, so a message it shows
        /// stays readable.
        /// </summary>
        private void EnableDisableDocument(bool bolEnable)
        {
            // Only the form's direct child controls are set. Controls inside a disabled container
            // become unusable through it.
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
            // Trimmed remarks are added only when non-empty and not already listed. This does
            // nothing when the remarks cache was never loaded.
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
            // The flag is true only while the rows are cleared and the count is set. Code that
            // reads _bolDoNotReloadProductCacheValue can tell these grid changes apart from
            // ordinary row requests.
            _bolDoNotReloadProductCacheValue = true;
            rcmbProducts.DataGridsObject.Rows.Clear();
            rcmbProducts.DataGridsObject.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }
    }
}
