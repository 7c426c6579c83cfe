/*
 * Runs the purchase return form's long database work on BackgroundWorker threads and handles the
 * UI events that follow from it. Save, update and delete each call a DocDBOperation method in
 * DoWork. Their RunWorkerCompleted handlers run on the UI thread, where they handle party
 * adjustment, printing and confirmation. They then either close the form in single-document mode
 * or reset it and queue bgwLoadControlData with a dictionary of TranDocControl keys. That loader
 * fills the shared DataTable cache fields on its worker thread, and its completion handler binds
 * those caches to the combo grids and restores enable state and focus. The remaining handlers
 * rebuild tab content on demand, recalculate RCM tax, cycle the info panel and print vouchers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using System.ComponentModel;
using System.Text;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseReturnDoc : FormExtended
    {
        /// <summary>
        /// Runs on a worker thread. Each dictionary value depends on its key: a ledger ID to
        /// reselect for ledger keys, a SelectedProductDetails for rcmbProducts_Row, and a FormMode
        /// for FormReset. This method only loads data into fields and reports progress, and leaves
        /// the controls to the completion handler. A null argument throws here and arrives there as
        /// e.Error.
        /// </summary>
        private void bgwLoadControlData_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<TranDocControl, object> dicControlPair = e.Argument as Dictionary<TranDocControl, object>;
            // An empty dictionary never enters the loop, so the division by iTotal below never
            // runs with zero.
            int iCount = 0;
            int iTotal = dicControlPair.Count;
            // One DBH is shared by every key in the batch and disposed only after the last key is
            // processed.
            using (DBH dbh = new DBH(true))
            {
                foreach (TranDocControl tdc in dicControlPair.Keys)
                {
                    // Counting before reporting gives the first key a nonzero share and the last
                    // key 100. For example, with 6 keys the third reports 3 * 100 / 6 = 50.
                    iCount++;
                    switch (tdc)
                    {
                        // Both keys of a pair fill the same cache. If a batch holds both, the
                        // query runs once for each of them.
                        case TranDocControl.rcmbMainLedger:
                        case TranDocControl.DocLedger:
                            bgwLoadControlData.ReportProgress(iCount * 100 / iTotal, "Loading Main Ledger...");
                            _dtMainLedgerCache = dbh.GetInitedDataTableObject(_sqlMainLedgerCache, true);
                            break;
                        case TranDocControl.rcmbPartyLedger:
                        case TranDocControl.PartyLedger:
                            bgwLoadControlData.ReportProgress(iCount * 100 / iTotal, "Loading Party Ledger...");
                            _dtPartyLedgerCache = dbh.GetInitedDataTableObject(_sqlPartyLedgerCache, true);
                            break;
                        case TranDocControl.rcmbPartyTag:
                        case TranDocControl.PartyTag:
                        case TranDocControl.CBGetTagLedger:
                            // When party tags are off the key is still counted, but nothing is
                            // reported and the previous cache is kept.
                            if (_bolPartyTagEnabled)
                            {
                                bgwLoadControlData.ReportProgress(iCount * 100 / iTotal, "Loading Party Tag...");
                                _dtPartyTagCache = dbh.GetInitedDataTableObject(_sqlPartyTagCache, true);
                            }
                            break;
                        case TranDocControl.rcmbTDLedger:
                        case TranDocControl.TDLedger:
                            bgwLoadControlData.ReportProgress(iCount * 100 / iTotal, "Loading Term Ledger...");
                            _dtTermLedgerCache = dbh.GetInitedDataTableObject(_sqlTermLedgerCache, true);
                            break;
                        case TranDocControl.rcmbProducts_Row:
                            // The SelectedProductDetails object is filled in place: first its
                            // ProductDetailsCache, then its auto discount and tax. Because
                            // e.Result is the same dictionary, the completion handler receives
                            // this same filled object.
                            SelectedProductDetails selectedProductDetails = dicControlPair[tdc] as SelectedProductDetails;
                            bgwLoadControlData.ReportProgress(iCount * 100 / iTotal, "Loading Product Details...");
                            selectedProductDetails.ProductDetailsCache = DocumentMethods.GetSelectedProductDetails(selectedProductDetails.ProductID, selectedProductDetails.PartyID, selectedProductDetails.SelectedPartyType, CachedCompanySetting.Default.PurchaseBillRateMasterEnabled, DocumentType.PurchaseReturn, selectedProductDetails.DocDate, dbh);
                            DocumentMethods.InitAutoDiscount(selectedProductDetails, dbh);
                            // Tax rules are applied only with a loaded GST rule or with VAT.
                            // IsGSTEnabled and the current RCM flag pick how they are applied.
                            if (_bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled)
                            {
                                DocumentMethods.InitAutoTax(selectedProductDetails, CachedCompanySetting.Default.IsGSTEnabled, true, _bolRCMApplicable, dbh);
                            }
                            break;
                        case TranDocControl.rcmbProducts_RefreshCache:
                            // The product cache reloads here, off the UI thread. The completion
                            // handler then resizes the virtual product grid to the new record
                            // count.
                            _productCache.ReloadCache();
                            break;
                        // FormReset does no loading. It only counts toward progress, and its work
                        // happens in the completion handler.
                        case TranDocControl.FormReset:
                            break;
                        default:
                            // An unknown key stops the whole batch. Any keys after it are not
                            // loaded, and the exception reaches the completion handler as e.Error.
                            throw new Exception(tdc.ToString() + " is not suppored in the worker");
                    }
                    // The pause runs after every key, including keys that loaded nothing.
                    System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                }
            }
            // The original dictionary is passed on so the completion handler sees the same keys
            // and values, with product objects already filled in.
            e.Result = e.Argument;
        }

        /// <summary>
        /// Runs on the UI thread. The percentage is ignored and only the message string in
        /// UserState is shown.
        /// </summary>
        private void bgwLoadControlData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Program.MDI.SetProgressMsg(e.UserState.ToString(), true);
        }

        /// <summary>
        /// Runs on the UI thread and applies each loaded cache in the same key order the worker
        /// used. A worker error is rethrown into the catch so that one path shows and logs it. The
        /// finally block runs on both paths, so the status, enable state and cursor are always
        /// restored.
        /// </summary>
        private void bgwLoadControlData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                Dictionary<TranDocControl, object> dicControlPair = e.Result as Dictionary<TranDocControl, object>;
                long lResult;
                foreach (TranDocControl tdc in dicControlPair.Keys)
                {
                    switch (tdc)
                    {
                        case TranDocControl.rcmbMainLedger:
                        case TranDocControl.DocLedger:
                            // The document-level ledger grid gets the cache only when that feature
                            // is on. Otherwise null is passed and only colDocLedger receives it.
                            DocumentMethods.SetDocumentMainLedgerCache(colDocLedger, _bolDocLevelLedgerEnabled ? rcmbDocumentLedger.DataGridsObject : null, _dtMainLedgerCache);
                            // A null value converts to 0. A value of 0, which the save, update and
                            // delete handlers always queue, leaves no row selected and opens no
                            // popup.
                            lResult = Convert.ToInt64(dicControlPair[tdc]);
                            if (_bolDocLevelLedgerEnabled && lResult > 0)
                            {
                                // The row is matched on the ledger ID column, and the popup then
                                // shows the chosen row.
                                DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, lResult.ToString(), MLCC.GLedgerID);
                                rcmbDocumentLedger.ShowSelectionPopup();
                            }
                            break;
                        case TranDocControl.rcmbPartyLedger:
                        case TranDocControl.PartyLedger:
                            DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
                            lResult = Convert.ToInt64(dicControlPair[tdc]);
                            if (lResult > 0)
                            {
                                // Party ledger rows are matched on grid column 4, not on
                                // MLCC.GLedgerID as the other ledgers are.
                                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, lResult.ToString(), 4);
                                rcmbPartyLedger.ShowSelectionPopup();
                            }
                            break;
                        case TranDocControl.rcmbPartyTag:
                        case TranDocControl.PartyTag:
                        case TranDocControl.CBGetTagLedger:
                            if (_bolPartyTagEnabled)
                            {
                                DocumentMethods.SetPartyTagCache(rcmbPartyTag.DataGridsObject, _dtPartyTagCache);
                            }
                            break;
                        case TranDocControl.rcmbTDLedger:
                        case TranDocControl.TDLedger:
                            DocumentMethods.SetTermLedgerCache(rcmbTDLedger.DataGridsObject, _dtTermLedgerCache);
                            lResult = Convert.ToInt64(dicControlPair[tdc]);
                            if (lResult > 0)
                            {
                                DGVUtil.SetSelectedDGVRow(rcmbTDLedger.DataGridsObject, lResult.ToString(), MLCC.GLedgerID);
                                rcmbTDLedger.ShowSelectionPopup();
                            }
                            break;
                        case TranDocControl.rcmbProducts_Row:
                            // Applies the product details the worker loaded for one product row.
                            LoadSelectedProductDetails(dicControlPair[tdc] as SelectedProductDetails);
                            break;
                        case TranDocControl.rcmbProducts_RefreshCache:
                            // With zero records, no row exists to select, so the first-cell
                            // selection is skipped.
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                            if (_productCache.TotalRecordExists > 0)
                            {
                                rcmbProducts.DataGridsObject[0, 0].Selected = true;
                            }
                            break;
                        case TranDocControl.FormReset:
                            // For FormReset the value is the mode the form was in when the batch
                            // was queued. New focuses the document date, or the reference document
                            // when the date cannot be selected. Reading focuses the Add button.
                            FormMode fmCurrentMode = (FormMode)dicControlPair[tdc];

                            // The form is enabled before any control is given focus below. In
                            // modes other than AddRecord and ReadRecord, focus is left where it
                            // is.
                            SetFormNativeEnableState(true);
                            if (fmCurrentMode == FormMode.AddRecord)
                            {
                                if (dtpDocDate.CanSelect)
                                {
                                    dtpDocDate.Select();
                                }
                                else
                                {
                                    vcmbRefDoc.Select();
                                }
                            }
                            else if (fmCurrentMode == FormMode.ReadRecord)
                            {
                                if (cmdAdd.CanFocus)
                                {
                                    cmdAdd.Focus();
                                }
                            }
                            break;
                        default:
                            throw new Exception(tdc.ToString() + " is not suppored in the worker");
                    }
                }
            }
            catch (Exception ex)
            {
                // The user sees only the outer message. The log also gets the inner exception's
                // message on its own line, tagged with this handler's name and its declaring type.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // This runs even after a successful FormReset has already enabled the form.
                // Repeating SetFormNativeEnableState(true) there has no further effect.
                Program.MDI.SetProgressMsg("Ready", false);
                SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on a worker thread. The same ProductBalByLocation object carries the product,
        /// location and grid row index in, and carries the balance back out.
        /// </summary>
        private void bgwProductBalByLocation_DoWork(object sender, DoWorkEventArgs e)
        {
            ProductBalByLocation pbl = (ProductBalByLocation)e.Argument;
            double dResult = DocumentMethods.GetProductBalancePUByLocation(pbl.ProductID, pbl.LocationID);
            pbl.Balance = dResult;
            e.Result = pbl;
        }

        /// <summary>
        /// Errors are only logged, not shown. A result is dropped if the user has since moved to
        /// another row or the row has no unit selected.
        /// </summary>
        private void bgwProductBalByLocation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.LogEvent(e.Error.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return;
            }
            ProductBalByLocation pbl = (ProductBalByLocation)e.Result;
            // This row-index check stops a late result from labelling a row the user is no longer
            // on.
            if (dgvProducts.CurrentRow == null || pbl.GridRowIndex != dgvProducts.CurrentRow.Index)
            {
                return;
            }
            MyItem miUnit = dgvProducts[PDC.MainUnit, pbl.GridRowIndex].Value as MyItem;
            if (miUnit == null)
            {
                return;
            }
            // The stock balance is converted to the row's selected unit by dividing by the unit's
            // "ConvF" value, then rounded to 3 places. For example, a balance of 25 with a ConvF
            // of 12 gives 2.083.
            double dBalInSelUnit = Math.Round(pbl.Balance / miUnit.GetDicDoubleValue("ConvF"), 3); 
            lblInfoStoreLevel.Text = dgvProducts[PDC.Location, pbl.GridRowIndex].FormattedValue.ToString() + " b/d";
            lblInfoStoreLevel.Visible = true;
            lblInfoStoreVal.Text = string.Format("{0} {1}", dBalInSelUnit, miUnit.MyString);
            lblInfoStoreVal.Visible = true;
        }

        /// <summary>
        /// Runs on a worker thread. e.Result is set only when the save reports success. A false
        /// return leaves it null, and the completion handler reads that as nothing saved. An
        /// exception reaches the handler as e.Error.
        /// </summary>
        private void bgwSaveNewDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            TranDocData tdData = e.Argument as TranDocData;
            if (DocDBOperation.SaveNewTransactionDocument(tdData))
            {
                e.Result = tdData;
            }
        }

        /// <summary>
        /// Runs on the UI thread after a save. On success the form is not re-enabled here: the
        /// bgwLoadControlData batch queued at the end does that in its own finally block.
        /// </summary>
        private void bgwSaveNewDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                TranDocData tdData = e.Result as TranDocData;
                // A null result means the save returned false. Only the status text is reset, and
                // the form is not re-enabled on this path.
                if (tdData == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                string strAddMsg = string.Empty;
                // The party adjustment dialog is created on first use and reused after that. Its
                // summary is added to the confirmation message only when the dialog returns OK and
                // the adjusted amount is above zero. For example, 2 documents and 1500.5 give "
                // and \r\n2 document adjusted with total value 1500.50".
                if (tdData.PartyAdjustableTranID > 0 && CachedCompanySetting.Default.PurchaseReturnEnablePartyAdjustment)
                {
                    if (_frmPartyAdj == null)
                    {
                        _frmPartyAdj = new PartyAdjustmentDialog();
                    }
                    _frmPartyAdj.SetPartyAdjustmentData(tdData.PartyAdjustableTranID, tdData.dteDocDate, chkConfirmation.Checked);
                    if (_frmPartyAdj.ShowDialog(this) == DialogResult.OK && _frmPartyAdj.TotalAdjustedAmount > 0)
                    {
                        strAddMsg = string.Format(" and \r\n{0} document adjusted with total value {1:0.00}", _frmPartyAdj.TotalDocAdjusted, _frmPartyAdj.TotalAdjustedAmount);
                    }
                }
                if (tdData.bolPrintRequested)
                {
                    // Printing uses the internal document ID. The message below shows iShowDocID
                    // padded to six digits, so 42 appears as "000042".
                    PrintOrDisplayVoucher(tdData.iActualDocID, false);
                }
                UpdateAutoCompleteSources();
                if (chkConfirmation.Checked)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", tdData.iShowDocID) + " is saved" + strAddMsg);
                }
                // In single-document mode the form closes with OK right after saving, and no
                // reload batch is queued.
                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                if (_bolDocLevelLedgerEnabled)
                {
                    // The ledger ID in Text3 is kept in _iLastUsedDocLedgerID before the
                    // components are prepared for the next document.
                    _iLastUsedDocLedgerID = Convert.ToInt64(rcmbDocumentLedger.Text3);
                }
                PrepareComponentsCurrentMode();
                // The form stays in its current mode, ready for a new document, with the number
                // shown as "AUTO" and the ID display cleared.
                txtDocNo.Text = "AUTO";
                lblDocIDDisplay.Text = "";
                tabControl.SelectTab(tbpProductDetails);
                // Ledger keys are queued with 0, meaning no reselection, and only when ledger
                // balances are displayed. The product cache refresh is queued only when product
                // balances are shown. FormReset is always added last, carrying the mode whose
                // focus should be restored.
                Dictionary<TranDocControl, object> dicControlLoad = new Dictionary<TranDocControl, object>();
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    dicControlLoad.Add(TranDocControl.rcmbMainLedger, 0);
                    dicControlLoad.Add(TranDocControl.rcmbPartyLedger, 0);
                    dicControlLoad.Add(TranDocControl.rcmbPartyTag, 0);
                    dicControlLoad.Add(TranDocControl.rcmbTDLedger, 0);
                }
                if (_bolShowProductBalance)
                {
                    dicControlLoad.Add(TranDocControl.rcmbProducts_RefreshCache, 0);
                }
                dicControlLoad.Add(TranDocControl.FormReset, _fmCurrentFormMode);
                // RunWorkerAsync throws InvalidOperationException if the loader is still busy.
                // That exception lands in the catch below.
                bgwLoadControlData.RunWorkerAsync(dicControlLoad);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on a worker thread. As with saving, e.Result stays null unless the update reports
        /// success.
        /// </summary>
        private void bgwUpdateDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            TranDocData tdData = e.Argument as TranDocData;
            if (DocDBOperation.UpdateTransactionDocument(tdData))
            {
                e.Result = tdData;
            }
        }

        /// <summary>
        /// Runs on the UI thread after an update. It mirrors the save handler but checks
        /// PurchaseEnablePartyAdjustment, and ends by reloading the updated document instead of
        /// preparing a new one.
        /// </summary>
        private void bgwUpdateDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                TranDocData tdData = e.Result as TranDocData;
                if (tdData == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }
                string strAddMsg = string.Empty;
                if (tdData.PartyAdjustableTranID > 0 && CachedCompanySetting.Default.PurchaseEnablePartyAdjustment)
                {
                    if (_frmPartyAdj == null)
                    {
                        _frmPartyAdj = new PartyAdjustmentDialog();
                    }
                    _frmPartyAdj.SetPartyAdjustmentData(tdData.PartyAdjustableTranID, tdData.dteDocDate, chkConfirmation.Checked);
                    if (_frmPartyAdj.ShowDialog(this) == DialogResult.OK && _frmPartyAdj.TotalAdjustedAmount > 0)
                    {
                        strAddMsg = string.Format(" and \r\n{0} document adjusted with total value {1:0.00}", _frmPartyAdj.TotalDocAdjusted, _frmPartyAdj.TotalAdjustedAmount);
                    }
                }
                if (tdData.bolPrintRequested)
                {
                    PrintOrDisplayVoucher(tdData.iActualDocID, false);
                }
                UpdateAutoCompleteSources();
                if (chkConfirmation.Checked)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", tdData.iShowDocID) + " is updated" + strAddMsg);
                }
                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // After an update the form returns to reading mode and reloads the saved document by
                // its actual ID.
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();
                // The document is loaded after the components are prepared for reading mode, and
                // before the loader batch is queued.
                LoadDocumentByDocumentID(tdData.iActualDocID, true);
                tabControl.SelectTab(tbpProductDetails);
                Dictionary<TranDocControl, object> dicControlLoad = new Dictionary<TranDocControl, object>();
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    dicControlLoad.Add(TranDocControl.rcmbMainLedger, 0);
                    dicControlLoad.Add(TranDocControl.rcmbPartyLedger, 0);
                    dicControlLoad.Add(TranDocControl.rcmbPartyTag, 0);
                    dicControlLoad.Add(TranDocControl.rcmbTDLedger, 0);
                }
                if (_bolShowProductBalance)
                {
                    dicControlLoad.Add(TranDocControl.rcmbProducts_RefreshCache, 0);
                }
                // _fmCurrentFormMode is ReadRecord at this point, so FormReset will focus the Add
                // button.
                dicControlLoad.Add(TranDocControl.FormReset, _fmCurrentFormMode);
                bgwLoadControlData.RunWorkerAsync(dicControlLoad);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on a worker thread. The argument is converted to the document ID. No result is set,
        /// so success is signalled only by the absence of e.Error.
        /// </summary>
        private void bgwDeleteDoc_DoWork(object sender, DoWorkEventArgs e)
        {
            DocDBOperation.DeleteDocument(Convert.ToInt64(e.Argument), DocumentType.PurchaseReturn, _bolDocumentBatchEnabled, Program.CurrentUser.UserID);
        }

        /// <summary>
        /// Runs on the UI thread after a delete. Unlike the save and update handlers, its catch
        /// shows the error but does not log it.
        /// </summary>
        private void bgwDeleteDoc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                // The deleted document's number is captured first, for the confirmation message
                // and for navigation.
                string strDocIDNow = txtDocNo.Text;
                Program.MDI.SetProgressMsg("Ready", false);
                if (chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The document No. " + strDocIDNow + " is deleted");
                }
                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();
                // The deleted number is put back after the components are prepared, so navigation
                // starts from it.
                txtDocNo.Text = strDocIDNow;
                // Moves to the record after the deleted one, or to the last one when none follows.
                NavigateRecord(RecordNavigation.MoveNextOrLast, false);
                tabControl.SelectTab(tbpProductDetails);
                Dictionary<TranDocControl, object> dicControlLoad = new Dictionary<TranDocControl, object>();
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    dicControlLoad.Add(TranDocControl.rcmbMainLedger, 0);
                    dicControlLoad.Add(TranDocControl.rcmbPartyLedger, 0);
                    dicControlLoad.Add(TranDocControl.rcmbPartyTag, 0);
                    dicControlLoad.Add(TranDocControl.rcmbTDLedger, 0);
                }
                if (_bolShowProductBalance)
                {
                    dicControlLoad.Add(TranDocControl.rcmbProducts_RefreshCache, 0);
                }
                // The mode is ReadRecord here, so the loader's FormReset step focuses the Add
                // button.
                dicControlLoad.Add(TranDocControl.FormReset, _fmCurrentFormMode);
                bgwLoadControlData.RunWorkerAsync(dicControlLoad);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds tab content when a tab is chosen. In reading mode the content is read from the
        /// stored document. In other modes the journal and tax grids are rebuilt from the current
        /// grid values each time their tab is selected.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // In reading mode the journal and additional data are loaded once per document. Each
            // tab's Tag holds the ID last loaded into it, and an ID below 1 means no document is
            // loaded.
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                if (e.TabPage == tbpJournal)
                {
                    long initDocID = MyCore.GetLong(txtDocNo.Tag);
                    long loadedDocID = MyCore.GetLong(tbpJournal.Tag);

                    // Nothing is reloaded when no document is open, or when this tab already holds
                    // the open document.
                    if (initDocID < 1 || initDocID == loadedDocID)
                    {
                        return;
                    }

                    using (DBH dbh = new DBH(true))
                    {
                        DocumentMethods.SetReadModeJournalViewData(dgvJournalView, JDC, dbh, initDocID, DocumentType.PurchaseReturn, true);
                    }
                    // The tab remembers the document only after its journal loads, so a failed
                    // load is tried again on the next selection.
                    tbpJournal.Tag = initDocID;
                }
                else if (e.TabPage == tbpAdditional)
                {
                    //to check if initing dtl grid is needed or if it is already inited to save loading time
                    long initDocID = MyCore.GetLong(txtDocNo.Tag);
                    // This tab's Tag tracks the loaded document the same way the journal tab's
                    // does.
                    long loadedDocID = MyCore.GetLong(tbpAdditional.Tag);

                    if (initDocID < 1 || initDocID == loadedDocID)
                    {
                        return;
                    }

                    using (DBH dbh = new DBH(true))
                    {
                        DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, dbh, _iAdditionalDataTemplateID, initDocID, DocumentType.Purchase, true);
                    }
                    tbpAdditional.Tag = initDocID;
                }
            }
            else
            {
                if (e.TabPage == tbpJournal)
                {
                    using (DBH dbh = new DBH(true))
                    {
                        // The discount and tax grid is refreshed first, so the journal below is
                        // built from current totals.
                        DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvDiscountTax, PDC, DTC, dbh);
                    }

                    long lCurrentPartyLedgerID = GetCurrentPartyLedgerID();

                    // Extra journal lines are keyed by ledger ID. RCM is added only with an RCM
                    // ledger configured, the box checked and a nonzero amount. Round-off is added
                    // only with its ledger configured and a nonzero amount. For example, a
                    // round-off of 0.40 on ledger 17 adds {17: 0.40}.
                    Dictionary<long, double> dicOtherAdditions = new Dictionary<long, double>();
                    if (_iRCMPayableLedgerID > 0 && chkRCMApplicable.Checked && numRCMAmount.Value != 0)
                    {
                        dicOtherAdditions.Add(_iRCMPayableLedgerID, numRCMAmount.Value);
                    }
                    if (_iRoundOffLedgerID > 0 && numRoundOffAmount.Value != 0)
                    {
                        dicOtherAdditions.Add(_iRoundOffLedgerID, numRoundOffAmount.Value);
                    }

                    using (DBH dbh = new DBH(true))
                    {
                        DocumentMethods.ShowJournalView(dgvJournalView, dgvProducts, dgvDiscountTax, dgvTermDetails, dicOtherAdditions, lblNetBalanceAmount, lCurrentPartyLedgerID, dbh, _bolInclusiveTaxDocument, PDC, DTC, TDC, JDC, false, true, false, false, true);
                    }
                }
                else if (e.TabPage == tbpDiscTax)
                {
                    using (DBH dbh = new DBH(true))
                    {
                        DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvDiscountTax, PDC, DTC, dbh);
                    }
                }
                else if (e.TabPage == tbpAdditional)
                {
                    // The additional data grid is built for a new document only when a template is
                    // set and the grid is still empty, so entries the user has typed are kept.
                    if (_iAdditionalDataTemplateID > 0 && dgvfiAdditionalData.RowCount == 0)
                    {
                        using (DBH dbh = new DBH(true))
                        {
                            DocumentMethods.InitDocumentDynamicFieldForNew(dgvfiAdditionalData, dbh, _iAdditionalDataTemplateID, DocumentType.Purchase, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A one-shot tick: it selects the form and then stops the timer.
        /// </summary>
        private void tmrActivateForm_Tick(object sender, EventArgs e)
        {
            Select();
            tmrActivateForm.Enabled = false;
        }

        /// <summary>
        /// Enter moves to the next top input control. Suppressing the key press stops Enter from
        /// being handled any further.
        /// </summary>
        private void TopInputControls_SelectNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelectNextTopInuptControl(ActiveControl);
                e.SuppressKeyPress = true;
            }
        }

        private void TotalFieldTextChange_DiscountOrTax(object sender, EventArgs e)
        {
            // Totals are not recalculated in reading mode.
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }
            // Recalculates the term totals against the net total.
            UpdateTermTotalWithNetTotal();
        }

        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Passes cell validation for MyItem combo cells to MyItem's shared resolver.
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            // Reapplies the form's style when the font preference changes.
            SetPreferenceStyle();
        }

        /// <summary>
        /// The button's Tag cycles through N, H, M, X and back to N, and any other value restarts
        /// at N. The new state goes to LoadInfoPanelState.
        /// </summary>
        private void cmdInfoPanelController_Click(object sender, EventArgs e)
        {
            string strControllerType = cmdInfoPanelController.Tag.ToString();
            if (strControllerType == "N")
            {
                strControllerType = "H";
            }
            else if (strControllerType == "H")
            {
                strControllerType = "M";
            }
            else if (strControllerType == "M")
            {
                strControllerType = "X";
                // On the change to X, the product labels are reset to "-" and the batch grid is
                // hidden, unless they still describe the current row's product.
                if (dgvProducts.CurrentRow == null || dgvProducts.CurrentRow.Cells[PDC.Product].FormattedValue.ToString() != lblInfoProdNameVal.Text)
                {
                    lblInfoProdNameVal.Text = "-";
                    lblInfoGroupVal.Text = "-";
                    lblInfoCategoryVal.Text = "-";
                    dgvBatchInfo.Visible = false;
                }
            }
            else
            {
                strControllerType = "N";
            }
            LoadInfoPanelState(strControllerType);
        }

        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The lock message shows only when period locking is on and the chosen date falls in
            // the locked period.
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);
        }

        private void dgvfiAdditionalData_RequestedToLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }
            // Leaving the additional data grid moves on to whatever follows its tab: the next tab
            // page or the save and print buttons. This does nothing in reading mode.
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpAdditional) + 1);
        }

        private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each start gives only one reselection.
            tmrReselectRowBarcode.Enabled = false;
            if (dgvProducts.CurrentCell == null)
            {
                return;
            }
            // The current row's barcode search cell is made current again. It takes the back color
            // of the new row's barcode cell.
            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];
            dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;
        }

        private void lblUpdatePartyGSTIN_Click(object sender, EventArgs e)
        {
            long lPartyLedgerID = GetCurrentPartyLedgerID();
            // Nothing happens without a selected party ledger, or when the party combo's TagInt1
            // is not 1.
            if (lPartyLedgerID <= 0 || rcmbPartyLedger.TagInt1 != 1)
            {
                return;
            }
            if (DocumentMethods.UpdatePartyGSTIN(this, lPartyLedgerID, rcmbPartyLedger.Text1))
            {
                // The GST labels are refreshed only if the GSTIN update reports success.
                DocumentMethods.UpdateGSTInfoLinks(lPartyLedgerID, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply, lblTaxSchemeComposite);
            }
        }

        private void lblInvoiceType_Click(object sender, EventArgs e)
        {
            // Shows the message for the displayed invoice type.
            DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text);
        }

        private void lblPointOfSupply_Click(object sender, EventArgs e)
        {
            // Shows the message for the displayed point of supply.
            DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text);
        }

        private void chkRCMApplicable_CheckedChanged(object sender, EventArgs e)
        {
            // RCM changes are ignored without a GST rule and for loaded documents in reading mode.
            if (!_bolLoadGSTRule || _fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            if (chkRCMApplicable.Checked)
            {
                // Checking RCM also removes the first RCM provision ledger from the term grid.
                // Unchecking it zeroes the RCM amount instead.
                _bolRCMApplicable = true;
                RemoveFirstRCMProvisionLedgerFromTermGrid();
            }
            else
            {
                _bolRCMApplicable = false;
                numRCMAmount.Text = "0.00";
            }

            // RowCount - 1 skips the grid's trailing new row. Each real row gets its GST rule
            // rebuilt and its tax, taxable and net values recalculated before the totals are
            // refreshed.
            for (int iRow = 0; iRow < dgvProducts.RowCount - 1; iRow++)
            {
                ReinitGSTRule(iRow);
                DocumentMethods.UpdateRowTaxTaxableNet(dgvProducts, iRow, _bolInclusiveTaxDocument, PDC);
            }
            DocumentMethods.SetNetProductValueTotal(dgvProducts, null, lblProdValueTotal, PDC);
            DocumentMethods.SetNetTaxTotal(dgvProducts, null, lblTaxTotalAmount, PDC);
            UpdateTermTotalWithNetTotal();

            // The RCM provision group is shown only while RCM is checked.
            gbRCMProvision.Visible = chkRCMApplicable.Checked;

            // Switching away and back fires tabControl_Selected again, so an open journal tab is
            // rebuilt with the new RCM amounts.
            if (tabControl.SelectedTab == tbpJournal)
            {
                tabControl.SelectedTab = tbpDiscTax;
                tabControl.SelectedTab = tbpJournal;
            }
        }

        private void lblTaxSchemeComposite_Click(object sender, EventArgs e)
        {
            Msg.ShowInfo("This transaction was made with Composition Taxable Person");
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components before the base form cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Prints or displays a voucher for the internal document ID, using the company's purchase
        /// return template and copy settings.
        /// </summary>
        private void PrintOrDisplayVoucher(long iActualDoc, bool bolPreviewOnly = false)
        {
            int iCopyCount;

            // When prompting is enabled, the copy count is asked for, prefilled with the configured
            // count. Cancelling it aborts printing entirely.
            if (CachedCompanySetting.Default.PurchaseReturnVoucherPromptPrintCopy)
            {
                if (_frmPrintCopy == null)
                {
                    _frmPrintCopy = new NumberSelectionDialog();
                }

                // The dialog is created on first use and reused after that. The configured copy
                // count is set again before each showing, so a value typed earlier does not carry
                // over.
                _frmPrintCopy.ResultValue = CachedCompanySetting.Default.PurchaseReturnVoucherPrintCopy;
                if (_frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                {
                    iCopyCount = Convert.ToInt32(_frmPrintCopy.ResultValue);
                }
                else
                    return;
            }
            else
                iCopyCount = CachedCompanySetting.Default.PurchaseReturnVoucherPrintCopy;

            // The preview case passes an extra false argument to
            // DocumentMethods.PrintOrDisplayVoucher. Otherwise the call is made without it.
            if (bolPreviewOnly)
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.PurchaseReturnVoucherTemplateFile, DocumentType.PurchaseReturn, false);
            else
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.PurchaseReturnVoucherTemplateFile, DocumentType.PurchaseReturn);
        }
    }
}
