using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.Util;
using System.Reflection;
using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Sale Return Document
    /// </summary>
    public partial class SaleReturnDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region TabPageEvents

        /// <summary>
        /// On selecting tab page, refresh if require
        /// </summary>        
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            //in read-only mode, refresh the data of Journal View and Dynamic Fields for the opened document
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                //if the page is Journal View page, then refresh its data
                if (e.TabPage == tbpJournal)
                {
                    // txtDocNo.Tag holds the id of the opened document, and each page's Tag holds
                    // the id it was last filled for. Switching tabs on the same document does not
                    // query the database again.
                    long docId = WELMERIO.Core.RUtil.MyCore.GetLong(txtDocNo.Tag);
                    long previousId = WELMERIO.Core.RUtil.MyCore.GetLong(tbpJournal.Tag);

                    //make the call only, if the page is not refreshed for this doc id
                    if (docId < 1 || docId == previousId) { return; }//return if no for the backed doc or already page refreshed

                    using (DBH dbh = new DBH(true))
                    {
                        DocumentMethods.SetReadModeJournalViewData(dgvJournalView, this.JDC, dbh, docId, DocumentType.SaleReturn, true);
                    }
                    //save opened document in the page incase change of page without change of doc
                    tbpJournal.Tag = docId;
                    return;
                }

                //now if the page is addiional data, then refresh its data
                if (e.TabPage == tbpAdditional)
                {
                    long docId = WELMERIO.Core.RUtil.MyCore.GetLong(txtDocNo.Tag);
                    long previousId = WELMERIO.Core.RUtil.MyCore.GetLong(tbpAdditional.Tag);
                    //make the call only, if the page is not refreshed for this doc id
                    if (docId < 1 || docId == previousId) { return; }//return if no for the backed doc or already page refreshed
                    using (DBH dbh = new DBH(true))
                    {
                        DocumentMethods.InitDynamicFieldForExisting(dgvfiAdditionalData, dbh, this._iAdditionalDataTemplateID, docId, DocumentType.SaleReturn, true);
                    }
                    //save opened document in the page incase change of page without change of doc
                    tbpAdditional.Tag = docId;
                }
                // Read-only mode stops here, so the editable-mode recalculation below never runs
                // for a saved document.
                return;
            }

            //In editable modes, refresh the journal view in case of change of page
            if (e.TabPage == tbpJournal)
            {
                using (DBH dbh = new DBH(true))
                {
                    // The discount/tax grid is rebuilt first because the journal view below is
                    // built from dgvDiscountTax as well as the product rows.
                    DocumentMethods.RefreshDiscountTaxGrid(dgvProducts, dgvDiscountTax, PDC, DTC, dbh);
                }

                long iPartyLedger = this.GetCurrentPartyLedgerID();

                //get change ledger amounts if a round off ledger is set and round off amount exists
                Dictionary<long, double> targetLedgerForChangeAmount = new Dictionary<long, double>();
                // The round-off amount is posted to the round-off ledger only when such a ledger
                // is set and the amount is non-zero. Otherwise the dictionary stays empty.
                if (_iRoundOffLedgerID > 0 && (numRoundOffAmount.Value != 0))
                    targetLedgerForChangeAmount.Add(_iRoundOffLedgerID, numRoundOffAmount.Value);

                using (DBH dbh = new DBH(true))
                {
                    DocumentMethods.ShowJournalView(
                           dgvJournalView, dgvProducts, dgvDiscountTax, dgvTermDetails, targetLedgerForChangeAmount,
                           lblNetBalanceAmount, iPartyLedger, dbh, _bolInclusiveTaxDocument, PDC, DTC, TDC, JDC, true, false, true, true, false
                       );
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
                // Rows are created only while the grid is empty, so revisiting the tab does not
                // discard values already entered. Nothing is created when no template is set.
                if (_iAdditionalDataTemplateID > 0 && dgvfiAdditionalData.RowCount == 0)
                {
                    //if no rows yet added, then init the row
                    using (DBH dbh = new DBH(true))
                    {
                        DocumentMethods.InitDocumentDynamicFieldForNew(dgvfiAdditionalData, dbh, _iAdditionalDataTemplateID, DocumentType.SaleReturn, true);
                    }
                }
            }
        }

        #endregion

        #region Load Control Events

        /// <summary>
        /// Load control data
        /// </summary>        
        private void bgwLoadControlData_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Keys name what to load and values carry their data: a ledger id to preselect (0
            // means none), a SelectedProductDetails to fill in, or the final form mode. The same
            // dictionary is handed back as the result, so objects filled here reach the completion
            // handler.
            Dictionary<TranDocControl, object> dicControlIDGrid = e.Argument as Dictionary<TranDocControl, object>;

            //track progress index here
            int iProgressIndex = 0;
            int iProgressTotal = dicControlIDGrid.Count;

            using (DBH dbh = new DBH(true))
            {
                foreach (TranDocControl ctlDocControl in (dicControlIDGrid.Keys))
                {
                    iProgressIndex++;

                    switch (ctlDocControl)
                    {
                        case TranDocControl.LedgerMain:
                            // The percentage uses integer arithmetic: the 3rd of 4 entries reports
                            // 300 / 4 = 75. An empty dictionary never enters the loop, so the
                            // count is never used as a divisor at zero.
                            bgwLoadControlData.ReportProgress(((iProgressIndex * 100) / iProgressTotal), "Loading Main Ledger...");
                            // Worker results go into fields only, never into controls. Controls
                            // are set from these caches in the completion handler, which runs on
                            // the UI thread.
                            this._dtMainLedgerCache = dbh.GetInitedDataTableObject(this._sqlMainLedgerCache, true);
                            break;

                        case TranDocControl.LedgerParty:
                        case TranDocControl.rcmbPartyLedger:
                            bgwLoadControlData.ReportProgress(((iProgressIndex * 100) / iProgressTotal), "Loading Party Ledger...");
                            this._dtPartyLedgerCache = dbh.GetInitedDataTableObject(this._sqlPartyLedgerCache, true);
                            break;

                        case TranDocControl.PartyTag:
                        case TranDocControl.rcmbPartyTag:
                            {
                                // The party tag cache is filled only when party tags are enabled.
                                // The completion handler checks the same flag before binding it.
                                if (this._bolPartyTagEnabled)
                                {
                                    bgwLoadControlData.ReportProgress(((iProgressIndex * 100) / iProgressTotal), "Loading Party Tag...");
                                    this._dtPartyTagCache = dbh.GetInitedDataTableObject(this._sqlPartyTagCache, true);
                                }
                            }
                            break;

                        case TranDocControl.LedgerTerm:
                            bgwLoadControlData.ReportProgress(((iProgressIndex * 100) / iProgressTotal), "Loading Term Ledger...");
                            this._dtTermLedgerCache = dbh.GetInitedDataTableObject(this._sqlTermLedgerCache, true);
                            break;
                        case TranDocControl.ProductDetails:
                            //For product, we have to actually reload the product list as well, basedon current store setting

                            SelectedProductDetails bodProductDetails = dicControlIDGrid[ctlDocControl] as SelectedProductDetails;

                            bgwLoadControlData.ReportProgress(((iProgressIndex * 100) / iProgressTotal), "Loading Product Details...");
                            //Get the fully integrated product details
                            bodProductDetails.ProductDetailsCache = DocumentMethods.GetSelectedProductDetails(bodProductDetails.ProductID, bodProductDetails.PartyID, bodProductDetails.SelectedPartyType,
                                CachedCompanySetting.Default.SaleBillRateMasterEnabled, DocumentType.SaleReturn, bodProductDetails.DocDate, dbh);

                            //Load the auto discount defined for thie product and selected party
                            DocumentMethods.InitAutoDiscount(bodProductDetails, dbh);

                            //we need GST settings also in order to init tax
                            if (this._bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled)
                            {
                                DocumentMethods.InitAutoTax(bodProductDetails, CachedCompanySetting.Default.IsGSTEnabled, false, false, dbh);
                            }
                            break;
                        // The product list is reloaded from the database here so the grid row
                        // count set on completion matches fresh data.
                        case TranDocControl.ProductsList:
                            {
                                //reload the product cursor as well, because we need fresh data in it so that it can be integreated with operaton parameters                                
                                this._productCache.ReloadCache();
                            }
                            break;
                        case TranDocControl.FormModeFinally:
                            //deliberatly blank: it is handled when the work is completed
                            break;
                        default:
                            // A key this switch does not handle fails the worker. The completion
                            // handler then shows e.Error, and its finally block still re-enables
                            // the form.
                            throw new Exception(ctlDocControl.ToString() + " is not suppored in the worker");
                    }

                    System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                }
            }

            //Build a carrier
            e.Result = e.Argument;
        }

        /// <summary>
        /// UserState always carries the text set by ReportProgress in the loader.
        /// </summary>
        private void bgwLoadControlData_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            Program.MDI.SetProgressMsg(e.UserState.ToString(), true);
        }

        private void bgwLoadControlData_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // On success each key is applied to its control in the dictionary's order. The
                // finally block always clears the progress message and re-enables the form, even
                // after an error.
                if (e.Error != null)
                {
                    Msg.ShowError(e.Error.Message);
                }
                else
                {
                    Dictionary<TranDocControl, object> dicControlIDGrid = e.Result as Dictionary<TranDocControl, object>;

                    foreach (TranDocControl ctlDocControl in (dicControlIDGrid.Keys))
                    {
                        switch (ctlDocControl)
                        {
                            case TranDocControl.LedgerMain:
                                DocumentMethods.SetDocumentMainLedgerCache(colDocLedger, _bolDocLevelLedgerEnabled == true ? rcmbDocumentLedger.DataGridsObject : null, this._dtMainLedgerCache);

                                // The value is the ledger id to preselect. Zero leaves the combo
                                // without a selection and shows no popup.
                                Int64 lngMainLedgerID = Convert.ToInt64(dicControlIDGrid[ctlDocControl]);
                                if (_bolDocLevelLedgerEnabled == true && lngMainLedgerID > 0)
                                {
                                    WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject, lngMainLedgerID.ToString(), 3);
                                    //Direct display because this is combo; cursor stay in the control
                                    rcmbDocumentLedger.ShowSelectionPopup();
                                }
                                break;

                            case TranDocControl.LedgerParty:
                            case TranDocControl.rcmbPartyLedger:
                                DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, this._dtPartyLedgerCache);

                                Int64 lngPartyLedgerID = Convert.ToInt64(dicControlIDGrid[ctlDocControl]);
                                if (lngPartyLedgerID > 0)
                                {
                                    WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, lngPartyLedgerID.ToString(), 4);
                                    //Direct display because this is combo; cuersor stay in the control
                                    rcmbPartyLedger.ShowSelectionPopup();
                                }

                                break;

                            case TranDocControl.PartyTag:
                            case TranDocControl.rcmbPartyTag:
                                if (this._bolPartyTagEnabled)
                                {
                                    DocumentMethods.SetPartyTagCache(rcmbPartyTag.DataGridsObject, _dtPartyTagCache);
                                }
                                break;

                            case TranDocControl.LedgerTerm:
                                DocumentMethods.SetTermLedgerCache(rcmbTDLedger.DataGridsObject, this._dtTermLedgerCache);

                                Int64 lngTermLedgerID = Convert.ToInt64(dicControlIDGrid[ctlDocControl]);
                                if (lngTermLedgerID > 0)
                                {
                                    WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbTDLedger.DataGridsObject, lngTermLedgerID.ToString(), 3);
                                    //Direct display because this is combo; cuersor stay in the control
                                    rcmbTDLedger.ShowSelectionPopup();
                                }

                                break;
                            case TranDocControl.ProductDetails:
                                //In this case, we have a product for which we to load its details   
                                LoadSelectedProductDetails(dicControlIDGrid[ctlDocControl] as SelectedProductDetails);
                                break;
                            case TranDocControl.ProductsList:
                                // The virtual product grid gets one row per cached record. The
                                // first row is selected only when at least one exists.
                                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                                if (_productCache.TotalRecordExists > 0)
                                {
                                    //select the first row - which will auto load a selected row in case of single row
                                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                                }
                                break;
                            case TranDocControl.FormModeFinally:
                                //Set the native enablesate here once again, as it could be modified by some of the earlier load control functions (for example, a new file window)
                                FormMode fmLoadComplateMode = (FormMode)dicControlIDGrid[ctlDocControl];
                                SetFormNativeEnableState(true);

                                if (fmLoadComplateMode == FormMode.AddRecord)
                                {
                                    // When the date picker cannot take focus, focus goes to the
                                    // reference document combo instead.
                                    if (dtpDocDate.CanSelect)
                                    {
                                        dtpDocDate.Select();
                                    }
                                    else
                                    {
                                        vcmbRefDoc.Select();
                                    }
                                }
                                else if (fmLoadComplateMode == FormMode.ReadRecord && cmdAdd.CanFocus)
                                {
                                    //Make sure that the commandbuttons do not goes out of focus in the read-only state
                                    cmdAdd.Focus();
                                }
                                break;

                            default:
                                throw new Exception(ctlDocControl.ToString() + " is not suppored in the worker");
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                //Display as MessageBox
                Msg.ShowError(exp.Message);

                //Display error in one line
                StringBuilder sbLogText = new StringBuilder(exp.Message);
                // The inner exception message is added on its own line so the log keeps both
                // causes.
                if (exp.InnerException != null)
                {
                    sbLogText.AppendLine();
                    sbLogText.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbLogText.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Program.MDI.SetProgressMsg("Ready", false);

                SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region ProductBalTask
        private void bgwProductBalByLocation_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The argument carries the grid row index along with the product and location, so the
            // completion handler can check that the row is still current.
            ProductBalByLocation pbl = (ProductBalByLocation)e.Argument;

            double dblBalance = DocumentMethods.GetProductBalancePUByLocation(pbl.ProductID, pbl.LocationID);
            pbl.Balance = dblBalance;

            e.Result = pbl;
        }

        private void bgwProductBalByLocation_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // A failed balance lookup is only logged, not shown in a message box, so data
                // entry carries on without the store-level info.
                Program.LogEvent(e.Error.Message, REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return;
            }

            // The balance was computed on a worker thread while the user could keep moving through
            // the grid. It is shown only if the current row is still the row it was computed for.
            // Otherwise another product's balance would appear beside this row.
            ProductBalByLocation pblRes = (ProductBalByLocation)e.Result;

            //Just to double ensure, to match the row
            if (this.dgvProducts.CurrentRow == null || pblRes.GridRowIndex != this.dgvProducts.CurrentRow.Index)
            {
                return; // cell has changed
            }

            Core.RUtil.MyItem oUnit = this.dgvProducts[PDC.MainUnit, pblRes.GridRowIndex].Value as Core.RUtil.MyItem;
            if (oUnit == null)
            {
                return; //invalid product or unit combo                
            }

            // The location balance is divided by the conversion factor of the row's main unit and
            // rounded to three places, so it is shown in that unit: a balance of 250 with a factor
            // of 12 shows as 20.833.
            double dblbalanceQty = Math.Round((pblRes.Balance / oUnit.GetDicDoubleValue(ItemProperty.ConvF.ToString())), 3);
            lblInfoStoreLevel.Text = this.dgvProducts[PDC.Location, pblRes.GridRowIndex].FormattedValue.ToString() + " b/d";
            lblInfoStoreLevel.Visible = true;

            lblInfoStoreVal.Text = string.Format("{0} {1}", dblbalanceQty, oUnit.MyString);
            lblInfoStoreVal.Visible = true;
        }

        #endregion

        #region SaveUpdate Events

        #region Save New Document

        /// <summary>
        /// Save new document
        /// </summary>        
        private void bgwSaveNewDoc_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //carry document that needs to be saved
            TranDocData tddSaveData = e.Argument as TranDocData;
            //try saving the data
            if (DocDBOperation.SaveNewTransactionDocument(tddSaveData))
            {
                // The result is set only when the save reports success. A null result tells the
                // completion handler that nothing was saved.
                e.Result = tddSaveData;
            }
        }

        /// <summary>
        /// Save new document is completed
        /// </summary>
        private void bgwSaveNewDoc_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    // Rethrowing the worker's error sends it to the catch below, which shows it,
                    // logs it and re-enables the form.
                    throw e.Error;
                }
                TranDocData tdd = e.Result as TranDocData;
                if (tdd == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }

                string strPartyAdjustmentMsg = string.Empty;
                // The adjustment dialog opens only for a returned adjustable transaction id with
                // party adjustment enabled. The dialog is created once and reused for later saves.
                if (tdd.PartyAdjustableTranID > 0 && CachedCompanySetting.Default.SaleEnablePartyAdjustment)
                {
                    if (_frmPartyAdj == null)
                    {
                        _frmPartyAdj = new PartyAdjustmentDialog();
                    }
                    _frmPartyAdj.SetPartyAdjustmentData(tdd.PartyAdjustableTranID, tdd.dteDocDate, chkConfirmation.Checked);
                    if (_frmPartyAdj.ShowDialog(this) == DialogResult.OK)
                    {
                        if (_frmPartyAdj.TotalAdjustedAmount > 0)
                        {
                            // The adjustment text is added to the success message only when a
                            // positive amount was actually adjusted.
                            strPartyAdjustmentMsg = string.Format(" and \r\n{0} document adjusted with total value {1:0.00}",
                                _frmPartyAdj.TotalDocAdjusted, _frmPartyAdj.TotalAdjustedAmount);
                        }
                    }
                }

                if (tdd.bolPrintRequested)
                {
                    Cursor.Current = Cursors.Default;
                    PrintOrDisplayVoucher(tdd.iActualDocID, false);
                }
                //Update sources: so that recently added part, city, state can be shown
                this.UpdateAutoCompleteSources();
                //Should we prompt for success? Not in case of navigation
                if (chkConfirmation.Checked == true)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    // The shown number is padded to six digits, so 42 appears as 000042.
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", tdd.iShowDocID) + " is saved" + strPartyAdjustmentMsg);
                }
                //For single mode, return now with proper DialgResult
                if (_bolSingleDocMode)
                {
                    // In single-document mode the form closes with OK after one save, so the
                    // caller can tell that a document was saved.
                    this.DialogResult = DialogResult.OK;
                    base.Close();
                    return;
                }

                //Save last sued entry tag so that we can reuse
                if (_bolDocLevelLedgerEnabled == true)
                {
                    // The ledger chosen for this document is kept for reuse on the next new
                    // document.
                    _iLastUsedDocLedgerID = Convert.ToInt64(this.rcmbDocumentLedger.Text3);
                }

                //Set the mode state to new document
                PrepareComponentsCurrentMode();
                //Empty the controls
                txtDocNo.Text = "AUTO";
                lblDocIDDisplay.Text = "";

                //Select the default tabpage
                this.tabControl.SelectTab(tbpProductDetails);

                //Load the controls for new document
                Dictionary<TranDocControl, object> loadCD = new Dictionary<TranDocControl, object>();

                // Ledger, party tag and term lists are reloaded only when ledger balances are
                // displayed, so the shown balances include the document just saved.
                if ((_lbdmLedgerBalance) != LedgerBalanceDisplayMode.NoDisplay)
                {
                    loadCD.Add(TranDocControl.LedgerMain, 0);
                    loadCD.Add(TranDocControl.LedgerParty, 0);
                    loadCD.Add(TranDocControl.PartyTag, 0);
                    loadCD.Add(TranDocControl.LedgerTerm, 0);
                }

                // The product list is reloaded only when product balances are shown.
                if (_bolShowProductBalance)
                {
                    loadCD.Add(TranDocControl.ProductsList, 0);
                }

                // FormModeFinally is added last in every load request in this file. On completion
                // it restores the enable state and focus after the other entries have touched the
                // controls.
                loadCD.Add(TranDocControl.FormModeFinally, _fmCurrentFormMode);

                // RunWorkerAsync throws if the loader is still running. The catch below reports
                // that like any other failure.
                bgwLoadControlData.RunWorkerAsync(loadCD);
            }
            catch (Exception exp)
            {
                //Display as MessageBox
                Msg.ShowError(exp.Message);

                //Display error in one line
                StringBuilder sbLogText = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbLogText.AppendLine();
                    sbLogText.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbLogText.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);

                SetFormNativeEnableState(true);
                this.Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Update Doc

        /// <summary>
        /// Update document
        /// </summary>       
        private void bgwUpdateDoc_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //carry document that needs to be updated
            TranDocData tddSaveData = e.Argument as TranDocData;
            //try update data            
            if (DocDBOperation.UpdateTransactionDocument(tddSaveData))
            {
                e.Result = tddSaveData;
            }
        }

        /// <summary>
        /// Update document is completed
        /// </summary>
        private void bgwUpdateDoc_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                TranDocData tdd = e.Result as TranDocData;
                if (tdd == null)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    return;
                }

                string strPartyAdjustmentMsg = string.Empty;
                // The dialog is shown only for a returned adjustable transaction id and when the
                // setting checked here is on. The dialog instance is shared with the save path.
                if (tdd.PartyAdjustableTranID > 0 && CachedCompanySetting.Default.PurchaseEnablePartyAdjustment)
                {
                    if (_frmPartyAdj == null)
                    {
                        _frmPartyAdj = new PartyAdjustmentDialog();
                    }
                    _frmPartyAdj.SetPartyAdjustmentData(tdd.PartyAdjustableTranID, tdd.dteDocDate, chkConfirmation.Checked);
                    if (_frmPartyAdj.ShowDialog(this) == DialogResult.OK)
                    {
                        if (_frmPartyAdj.TotalAdjustedAmount > 0)
                        {
                            strPartyAdjustmentMsg = string.Format(" and \r\n{0} document adjusted with total value {1:0.00}",
                                _frmPartyAdj.TotalDocAdjusted, _frmPartyAdj.TotalAdjustedAmount);
                        }
                    }
                }

                if (tdd.bolPrintRequested)
                {
                    Cursor.Current = Cursors.Default;
                    //Print the document
                    this.PrintOrDisplayVoucher(tdd.iActualDocID, false);
                }
                //Update sources: so that recently added part, city, state can be shown
                this.UpdateAutoCompleteSources();

                //Should we prompt for success? Not in case of navigation
                if (chkConfirmation.Checked == true)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Msg.ShowInfo("The Document No. " + string.Format("{0:000000}", tdd.iShowDocID) + " is updated" + strPartyAdjustmentMsg);
                }

                //For single mode, return now with proper DialgResult
                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    this.DialogResult = DialogResult.OK;
                    base.Close();
                    return;
                }

                //Set the mode state to Read-Only document
                _fmCurrentFormMode = FormMode.ReadRecord;
                // The mode is set to read-only before the components are prepared, so the screen
                // is laid out for viewing. The document is then reloaded from the database by its
                // actual id.
                PrepareComponentsCurrentMode();
                //Load the updated document
                LoadDocumentByDocumentID(tdd.iActualDocID, true);

                //Select the default tabpage
                this.tabControl.SelectTab(tbpProductDetails);

                //Load the controls for any single document
                Dictionary<TranDocControl, object> loadCD = new Dictionary<TranDocControl, object>();

                if ((_lbdmLedgerBalance) != LedgerBalanceDisplayMode.NoDisplay)
                {
                    loadCD.Add(TranDocControl.LedgerMain, 0);
                    loadCD.Add(TranDocControl.LedgerParty, 0);
                    loadCD.Add(TranDocControl.PartyTag, 0);
                    loadCD.Add(TranDocControl.LedgerTerm, 0);
                }

                if (_bolShowProductBalance)
                {
                    loadCD.Add(TranDocControl.ProductsList, 0);
                }

                loadCD.Add(TranDocControl.FormModeFinally, _fmCurrentFormMode);

                bgwLoadControlData.RunWorkerAsync(loadCD);
            }
            catch (Exception exp)
            {
                //Display as MessageBox
                Msg.ShowError(exp.Message);

                //Display error in one line
                StringBuilder sbLogText = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbLogText.AppendLine();
                    sbLogText.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbLogText.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                SetFormNativeEnableState(true);
                this.Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #endregion

        #region Delete DOC Events

        /// <summary>
        /// The argument is the id of the document to delete. No result is set, so the completion
        /// handler relies only on e.Error to tell success from failure.
        /// </summary>
        private void bgwDeleteDoc_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //Call the core logic for deleting the locking document                        
            DocDBOperation.DeleteDocument(Convert.ToInt64(e.Argument), DocumentType.SaleReturn, _bolDocumentBatchEnabled, Program.CurrentUser.UserID);
        }

        private void bgwDeleteDoc_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                //Get the doc id which is running            
                string iDeletedDoc = txtDocNo.Text;

                //Should we prompt for sucess?
                Program.MDI.SetProgressMsg("Ready", false);

                // The number is taken from txtDocNo as it is shown on screen, not from the
                // database id.
                if (chkConfirmation.Checked == true)
                {
                    Msg.ShowInfo("The document No. " + iDeletedDoc + " is deleted");
                }

                //For single mode, return now with proper DialgResult
                if (_bolSingleDocMode)
                {
                    Program.MDI.SetProgressMsg("Ready", false);
                    Cursor.Current = Cursors.Default;
                    this.DialogResult = DialogResult.OK;
                    base.Close();
                    return;
                }

                //Set the mode state to Read-Only document and add mode
                _fmCurrentFormMode = FormMode.ReadRecord;

                PrepareComponentsCurrentMode();

                //Reload the batch which is just entered
                txtDocNo.Text = iDeletedDoc;

                // txtDocNo is set back to the deleted number so navigation moves to the record
                // after it, or to the last one when none follows.
                NavigateRecord(RecordNavigation.MoveNextOrLast, false);

                //Select the default tabpage
                this.tabControl.SelectTab(tbpProductDetails);

                //Load the controls for any single document
                Dictionary<TranDocControl, object> loadCD = new Dictionary<TranDocControl, object>();

                if ((_lbdmLedgerBalance) != LedgerBalanceDisplayMode.NoDisplay)
                {
                    loadCD.Add(TranDocControl.LedgerMain, 0);
                    loadCD.Add(TranDocControl.LedgerParty, 0);
                    loadCD.Add(TranDocControl.PartyTag, 0);
                    loadCD.Add(TranDocControl.LedgerTerm, 0);
                }

                if (_bolShowProductBalance)
                {
                    loadCD.Add(TranDocControl.ProductsList, 0);
                }

                loadCD.Add(TranDocControl.FormModeFinally, _fmCurrentFormMode);

                bgwLoadControlData.RunWorkerAsync(loadCD);
            }
            catch (Exception exp)
            {
                //Display as MessageBox
                Msg.ShowError(exp.Message);

                SetFormNativeEnableState(true);
                this.Activate();

                Program.MDI.SetProgressMsg("Ready", false);
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Listing Record Selection

        /// <summary>
        /// This is a one-shot timer: it selects the form once and then turns itself off.
        /// </summary>
        private void tmrActivateForm_Tick(object sender, EventArgs e)
        {
            this.Select();
            this.tmrActivateForm.Enabled = false;
        }

        #endregion

        #region Total Field Lost Focus

        private void TopInputControls_SelectNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextTopInuptControl(this.ActiveControl);
                // Suppressing the key press keeps Enter from reaching the control after focus has
                // already moved on.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Update <see cref="lblNetBalanceAmount"/> and <see cref="grhTermNetTotal"/> because the discount has changed
        /// </summary>        
        private void TotalFieldTextChange_DiscountOrTax(object sender, EventArgs e)
        {
            //Note:lost-focus at least is required to validate the control, but we do not need to wait for the lost focus:
            //we can update total fields on the way, because errors cannot occur due to modification of the disocunt amount
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                // Read-only documents show stored totals, so text changes there do not trigger
                // recalculation.
                return;
            }

            UpdateTermTotalWithNetTotal();
        }

        #endregion

        #region Item Combo Issue Resolve

        /// <summary>
        /// To resolve the issue of dispaly in combobox cells when CellValueNeeded and CellValuePushed
        /// are not suitable to be handled each time
        /// </summary>        
        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        #endregion

        #region PreferenceChangeNotifier interface implementation

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        #endregion        

        #region InfoPanel

        private void cmdInfoPanelController_Click(object sender, EventArgs e)
        {
            // The panel state cycles N, H, M, X and back to N. Any other tag value restarts the
            // cycle at N.
            string strPanelState = cmdInfoPanelController.Tag.ToString();
            if (strPanelState == "N")
            {
                strPanelState = "H";
            }
            else if (strPanelState == "H")
            {
                strPanelState = "M";
            }
            else if (strPanelState == "M")
            {
                // On leaving M, the product info is kept only if the current row still shows the
                // same product name. Otherwise the labels are reset to "-" and the batch grid is
                // hidden.
                strPanelState = "X";
                //Check if still the product is same then retain info
                if (dgvProducts.CurrentRow == null || dgvProducts.CurrentRow.Cells[PDC.Product].FormattedValue.ToString() != this.lblInfoProdNameVal.Text)
                {
                    this.lblInfoProdNameVal.Text = "-";
                    this.lblInfoGroupVal.Text = "-";
                    this.lblInfoCategoryVal.Text = "-";
                    this.dgvBatchInfo.Visible = false;
                }
            }
            else
            {
                //For X or undefined
                strPanelState = "N";
            }

            LoadInfoPanelState(strPanelState);
        }

        #endregion        

        #region Doc Date Value Changed Event

        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The lock message shows only when period locking is enabled and the chosen date falls
            // inside the locked period.
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpDocDate.Value);
        }

        #endregion

        #region Additional Data

        /// <summary>
        /// Focus the next tab page
        /// </summary> 
        private void dgvfiAdditionalData_RequestedToLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (this._fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;//allow the tab pages movement in this mode
            }

            // Leaving the additional data grid moves focus to the page after it, or on to the
            // save/print buttons.
            this.FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpAdditional) + 1);
        }

        #endregion

        #region BarcodeSearch: Only supported in product tab

        private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so the reselection happens only once per start.
            tmrReselectRowBarcode.Enabled = false;

            if (dgvProducts.CurrentCell == null) { return; }

            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];//The cell selection issue is resolved here:as problem is caused inside the control , may be some race condition

            // The reselected cell takes the back colour of the barcode cell on the new row.
            dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;

        }

        #endregion

        private void lblUpdatePartyGSTIN_Click(object sender, EventArgs e)
        {
            long lngLedgerID = GetCurrentPartyLedgerID();
            if (lngLedgerID < 1) { return; }//nothing to update
            // Only a party whose combo TagInt1 is 1 can have its GSTIN updated here.
            if (rcmbPartyLedger.TagInt1 != 1)
            {
                return; //no GST update allowed as GST is not enabled nor it is invoice party
            }
            // The GST links are refreshed only when the update reports success, so a cancelled
            // edit leaves them unchanged.
            if (DocumentMethods.UpdatePartyGSTIN(this, lngLedgerID, rcmbPartyLedger.Text1))
            {
                DocumentMethods.UpdateGSTInfoLinks(lngLedgerID, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply, null);
            }
        }

        private void lblInvoiceType_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text);
        }

        private void lblPointOfSupply_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text);
        }
    }
}
