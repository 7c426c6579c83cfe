/*
 * Runs the sale document form's database reads on BackgroundWorker threads and applies the results
 * to its controls on the UI thread. In the startup and control-data workers, DoWork opens a DBH,
 * runs the queries, and puts tables or filled objects into fields or e.Result. Their
 * RunWorkerCompleted handlers rethrow any e.Error into a catch that shows and logs it before any
 * control is touched. Startup must complete before the form is usable, because its completed
 * handler binds the caches to grid columns, combos and dialogs and then loads the first document.
 * The on-demand worker takes a dictionary keyed by TranDocControl, fills its values in place and
 * returns that same dictionary, so the completed handler can read the IDs and product details it
 * carries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Extended;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Threading;
using WELMERIO.Shared.SQLClient;
using System.Reflection;
using WELMERIO.Report.SalePurchaseRegisters;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Module.POS;
using WELMERIO.Module.FrontDesk;
using WELMERIO.Module.Restobar;
using WELMERIO.Core.SettingProvider;
using WELMERIO.SQL.Script;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        /// <summary>
        /// Startup worker body, run off the UI thread. It checks the round-off and GST ledger
        /// configuration, then reads the lookup tables the sale form needs through one DBH. Some
        /// tables go straight into fields; five come back packed in a DataSet. BackgroundWorker
        /// captures any exception thrown here into e.Error, and bgwStartupInit_RunWorkerCompleted
        /// then disables the document. DebuggerNonUserCode makes the debugger treat the method as
        /// non-user code under Just My Code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(Program.ThreadSleepTime);
            // Progress here climbs from 1 to 90, and the completed handler continues at 92, 95 and
            // 100 on the same loader, so any new step must fit between its neighbours to keep the
            // bar moving forward.
            bgwStartupInit.ReportProgress(1, "Initializing database connection...");
            // One DBH serves every query below and is disposed when the block ends, including when
            // one of the configuration checks throws.
            using (DBH dbObj = new DBH(true))
            {
                // Auto Round Off Ledger
                if (_iRoundOffLedgerID > 0)
                {
                    // This lookup runs only when a round-off ledger ID above 0 is set; otherwise
                    // neither the query nor the label update happens.
                    bgwStartupInit.ReportProgress(7, "Initializing Auto Round Off Ledger...");
                    string subCommdText = String.Format("SELECT vLedgerName FROM GLedger WHERE iLedgerID = {0};",
                        _iRoundOffLedgerID);
                    String sRoundOffLedgerName = dbObj.ExecuteScalarString(
                        new SqlCommand(subCommdText));
                    // A null or empty name stops the whole startup, and the message reaches the
                    // user through e.Error and the completed handler's warning on the loader.
                    if (string.IsNullOrEmpty(sRoundOffLedgerName))
                    {
                        throw new Exception("Round off Ledger is not configured");
                    }
                    // The label belongs to the UI thread, so the assignment is marshalled through
                    // Invoke, which blocks this worker until the UI thread has run the delegate.
                    MethodInvoker methodInvoker = delegate
                    {
                        lblRoundOffLedger.Text = sRoundOffLedgerName;
                    };
                    this.Invoke(methodInvoker);
                }

                // With GST on, all eight tax and reverse-charge ledger IDs must be 1 or more. A
                // single ID below 1 aborts startup before any of the caches below is loaded.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    if (CachedCompanySetting.Default.CessRCMLedgerID < 1 ||
                        CachedCompanySetting.Default.IGSTRCMLedgerID < 1 ||
                        CachedCompanySetting.Default.CGSTRCMLedgerID < 1 ||
                        CachedCompanySetting.Default.SGSTRCMLedgerID < 1 ||
                        CachedCompanySetting.Default.CessLedgerID < 1 ||
                        CachedCompanySetting.Default.IGSTLedgerID < 1 ||
                        CachedCompanySetting.Default.CGSTLedgerID < 1 ||
                        CachedCompanySetting.Default.SGSTLedgerID < 1)
                    {
                        throw new Exception("GST Ledger Setup is incomplete - Please review it in Application Configuration");
                    }
                }
                
                //==========================================================
                // 30. Initializes and fills the caches.
                //==========================================================
                bgwStartupInit.ReportProgress(10, "Loading Main Ledger...");
                // These cache fields are assigned here on the worker thread and read later by the
                // completed handler on the UI thread. bgwLoadControlData_DoWork also reassigns
                // them.
                _dtMainLedgerCache = dbObj.GetInitedDataTableObject(_sqlMainLedgerCache, true);

                bgwStartupInit.ReportProgress(20, "Loading Party Ledger...");
                _dtPartyLedgerCache = dbObj.GetInitedDataTableObject(_sqlPartyLedgerCache, true);

                // The tender ledger cache is loaded only when the tender dialog setting is on;
                // otherwise the field keeps whatever it held before.
                if (CachedCompanySetting.Default.SaleShowTenderDialog)
                {
                    _dtTenderPartyLedgerCache = dbObj.GetInitedDataTableObject(
                        TransactionSQLHelper.GetTenderLedgerCacheQuery(), true);
                }
                
                bgwStartupInit.ReportProgress(25, "Loading Party Tag...");
                _dtPartyTagCache = dbObj.GetInitedDataTableObject(_sqlPartyTagCache, true);

                bgwStartupInit.ReportProgress(30, "Loading Agent Ledger...");
                // The agent, location, discount, tax type and tax ledger tables stay local and
                // travel back through e.Result, unlike the ledger caches, which go into fields.
                DataTable dtAgent = dbObj.GetInitedDataTableObject(_sqlAgentCache, true);

                bgwStartupInit.ReportProgress(35, "Loading Location...");
                DataTable dtLocation = dbObj.GetInitedDataTableObject(_sqlLocationCache, true);

                bgwStartupInit.ReportProgress(40, "Loading Discount Ledger...");
                DataTable dtDisc = dbObj.GetInitedDataTableObject(_sqlDiscountLedgerCache, true);

                bgwStartupInit.ReportProgress(50, "Loading Tax Type...");
                DataTable dtVAT = dbObj.GetInitedDataTableObject(_sqlTaxTypeCache, true);

                bgwStartupInit.ReportProgress(60, "Loading Tax Ledger...");
                DataTable dtTax = dbObj.GetInitedDataTableObject(_sqlTaxLedgerCache, true);

                bgwStartupInit.ReportProgress(80, "Loading Term Ledger...");
                _dtTermLedgerCache = dbObj.GetInitedDataTableObject(_sqlTermLedgerCache, true);

                // Recent Remarks
                int iRecentRemarksCount = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                // A cache size of 0 or less skips the remarks query and leaves _acscRemarks as it
                // was. The completed handler assigns the field to the remarks box either way.
                if (iRecentRemarksCount > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(
                        dbObj, "SaleBill", iRecentRemarksCount);
                }
                // The barcode autocomplete list starts empty on every startup.
                _acscBarcode = new AutoCompleteStringCollection();

                bgwStartupInit.ReportProgress(90, "Data cache completed...");
                //==========================================================
                // 40. Returns the result.
                //==========================================================
                DataSet dsTransactionCache = new DataSet();
                // The order of these five Add calls defines table indexes 0 to 4, which
                // bgwStartupInit_RunWorkerCompleted reads back by position, so both places must
                // change together.
                dsTransactionCache.Tables.Add(dtAgent);
                dsTransactionCache.Tables.Add(dtLocation);
                dsTransactionCache.Tables.Add(dtDisc);
                dsTransactionCache.Tables.Add(dtVAT);
                dsTransactionCache.Tables.Add(dtTax);
                System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                e.Result = dsTransactionCache;
            }
        }

        /// <summary>
        /// Runs on the UI thread. Every ReportProgress call in this file passes a string as user
        /// state, and ToString turns it into the loader's caption.
        /// </summary>
        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Binds the startup caches to the form on the UI thread, builds the search filters and the
        /// batch dialog, then opens either the single requested document or the last one. Any
        /// failure, including one rethrown from the worker, disables the document and shows its
        /// message on the loader. The finally block still re-enables the form and moves focus to
        /// Add or Edit.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Rethrowing first matters, because reading e.Result while e.Error is set raises a
                // TargetInvocationException. The throw sends the original error into the catch
                // below.
                if (e.Error != null)
                {
                    throw e.Error;
                }
                // The product list is refreshed only for users who hold the add or edit privilege.
                if (_bolAddPrivilegeAvailable || _bolEditPrivilegeAvailable)
                {
                    vcmbProducts.RefreshGridData();
                }

                // These indexes follow the Add order in bgwStartupInit_DoWork: 0 agent, 1
                // location, 2 discount ledgers, 3 tax types, 4 tax ledgers.
                DataSet dsTransactionCache = (DataSet)e.Result;
                DataTable dtAgent = dsTransactionCache.Tables[0];
                DataTable dtLocation = dsTransactionCache.Tables[1];
                DataTable dtDisc = dsTransactionCache.Tables[2];
                DataTable dtVAT = dsTransactionCache.Tables[3];
                DataTable dtTax = dsTransactionCache.Tables[4];

                // Each filter pairs a caption with the value type the search parses for it:
                // document number as long, date as date, party and reference as text, and the net
                // amount as double.
                _docSearchFilterDocNo =
                    new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
                _docSearchFilterDocDate =
                    new DocSearchFilter("Date", DocSearchFilterType.Date);
                _docSearchFilterDocParty =
                    new DocSearchFilter("Party", DocSearchFilterType.Text);
                _docSearchFilterDocRefNo =
                    new DocSearchFilter("Ref. No", DocSearchFilterType.Text);
                _docSearchFilterDocAmountAboveOrEqual =
                    new DocSearchFilter("Net >=", DocSearchFilterType.Double);

                // The batch dialog is created only when batch tracking is on; with it off,
                // _frmProdBatchDlg is not assigned here.
                if (_bolDocumentBatchEnabled)
                {
                    ldrProgress.SetProgress(92, "Loading batch setting...");

                    _bolBatchLevelRate = CachedCompanySetting.Default.BatchLevelRate;
                    _bolBatchLevelMRP = CachedCompanySetting.Default.BatchLevelMRP;

                    // The batch-level rate and MRP flags are stored in fields just before being
                    // passed in, so the dialog and the form work from the same values.
                    _frmProdBatchDlg = DocumentMethods.GetNewBatchDialogFormObj(new DBH(), DocumentType.Sale, 
                        _bolBatchLevelRate, _bolBatchLevelMRP, CachedCompanySetting.Default.SaleBatchModeSingle, 
                        _theme, _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount, 
                        _sQuantityFieldFormula, _sThirdQtyFieldFormula, _sarrTranNumFormula);
                }

                //==========================================================
                // 20. Add Cache Object To the Controls
                //==========================================================
                ldrProgress.SetProgress(95, "Loading cache data to the control...");
                // The main and exchange grid ledger columns both get the same main ledger table.
                // The document-level combo is passed only when document-level ledger is enabled,
                // and null otherwise.
                DocumentMethods.SetDocumentMainLedgerCache(
                    colDocLedger, _bolDocLevelLedgerEnabled ? 
                    rcmbDocumentLedger.DataGridsObject : null, _dtMainLedgerCache);
                DocumentMethods.SetDocumentMainLedgerCache(colDocLedgerEx, _bolDocLevelLedgerEnabled ? 
                    rcmbDocumentLedger.DataGridsObject : null, _dtMainLedgerCache);
                DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
                if (_bolPartyTagEnabled)
                {
                    DocumentMethods.SetPartyTagCache(rcmbPartyTag.DataGridsObject, _dtPartyTagCache);
                }
                // Agent and location follow the same pattern: the grid columns are always bound,
                // and the header combo only when its document-level flag is set.
                DocumentMethods.SetAgentCache(colAgent, colAgentEx, _bolDocLevelAgent ? cmbAgent : null, dtAgent);
                DocumentMethods.SetLocationCache(colLocation, colLocationEx, 
                    _bolDocLevelLocation ? cmbLocation : null, dtLocation);
                _frmDiscDialog.SetDiscountLedgerCache(dtDisc);
                _frmTaxDialog.SetTaxLedgerCache(dtTax);
                _frmTaxDialog.SetTaxTypeCache(dtVAT);
                DocumentMethods.SetTermLedgerCache(rcmbTDLedger.DataGridsObject, _dtTermLedgerCache);
                // The based-on column's choices are cleared before they are added, so binding
                // again does not duplicate them. NullValue shows the first choice in new rows. An
                // empty _sArrDiscountBases would throw on index 0 and land in the catch.
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.Clear();
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrDiscountBases);
                _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrDiscountBases[0];

                // The tax dialog gets the same setup, using _sArrTaxBases and its first entry as
                // the display default.
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.Clear();
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrTaxBases);
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrTaxBases[0];

                txtRemarks.AutoCompleteCustomSource = _acscRemarks;
                txtBarcode.AutoCompleteCustomSource = _acscBarcode;
                // Reading mode is prepared before the first document is loaded below.
                PrepareRecordReadingMode();

                // Single mode locks the form to one document: navigation, search and Add are
                // disabled, and only _iSingleModeDocID is loaded.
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
                    // Outside single mode, the form opens on the last record.
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }
                ldrProgress.SetProgress(100, "Finalizing...");
                ldrProgress.Visible = false;
            }
            catch (Exception ex)
            {
                // A startup failure leaves the document disabled. ldrProgress is not hidden on
                // this path, unlike the success path.
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(ex.Message);
                // The log entry holds the outer message plus one level of inner exception message
                // on a new line; deeper inner exceptions are not included.
                StringBuilder sbExMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMsg.AppendLine().AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExMsg.ToString(),
                    REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // This runs on both success and failure, so the form frame is usable even when the
                // document itself stays disabled.
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready");
                // Focus goes to Add when it can take focus, otherwise to Edit when Edit is
                // enabled. In single mode Add is disabled, so focus falls to Edit if it is
                // enabled.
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

        /// <summary>
        /// On-demand reload worker. The argument must be a Dictionary&lt;TranDocControl,
        /// object&gt;: each key picks a cache to reload or a product lookup to run, and its value
        /// carries the data for that step. SelectedProductDetails values are filled in place. Any
        /// other argument type makes dicArg null, and the Count call then throws, which arrives as
        /// e.Error.
        /// </summary>
        private void bgwLoadControlData_DoWork(object sender, DoWorkEventArgs e)
        {
            Dictionary<TranDocControl, object> dicArg = 
                e.Argument as Dictionary<TranDocControl, object>;
            int i = 0;
            // Progress is (i * 100) / totalSteps with integer division, so with 3 keys the steps
            // report 33, 66 and 100. An empty dictionary never enters the loop, so the zero
            // divisor is never used.
            int totalSteps = dicArg.Count;
            using (DBH dbObj = new DBH(true))
            {
                foreach (TranDocControl tdc in dicArg.Keys)
                {
                    i++;
                    switch (tdc)
                    {
                        // Both party keys reload the party ledger cache, plus the tender ledger
                        // cache when the tender dialog setting is on.
                        case TranDocControl.PartyLedger:
                        case TranDocControl.MyPartyBalance:
                            bgwLoadControlData.ReportProgress(
                                ((i * 100) / totalSteps), "Loading Party Ledger...");
                            _dtPartyLedgerCache = dbObj.GetInitedDataTableObject(_sqlPartyLedgerCache, true);
                            if (CachedCompanySetting.Default.SaleShowTenderDialog)
                            {
                                _dtTenderPartyLedgerCache = dbObj.GetInitedDataTableObject(
                                    TransactionSQLHelper.GetTenderLedgerCacheQuery(), true);
                            }
                            break;
                        case TranDocControl.PartyTag:
                            // With party tags disabled, this key reports no progress and loads
                            // nothing.
                            if (_bolPartyTagEnabled)
                            {
                                bgwLoadControlData.ReportProgress(
                                    ((i * 100) / totalSteps), "Loading Party Tag...");
                                _dtPartyTagCache = dbObj.GetInitedDataTableObject(_sqlPartyTagCache, 
                                    true);
                            }
                            break;
                        // Any of these three ledger keys reloads the full main ledger cache.
                        case TranDocControl.MainLedger:
                        case TranDocControl.DocumentLedger:
                        case TranDocControl.MyDocLedgerBalance:
                            bgwLoadControlData.ReportProgress(
                                ((i * 100) / totalSteps), "Loading Main Ledger...");
                            _dtMainLedgerCache = dbObj.GetInitedDataTableObject(_sqlMainLedgerCache, true);
                            break;
                        case TranDocControl.TermLedger:
                            bgwLoadControlData.ReportProgress(
                                ((i * 100) / totalSteps), "Loading Term Ledger...");
                            _dtTermLedgerCache = dbObj.GetInitedDataTableObject(_sqlTermLedgerCache, true);
                            break;
                        // The value must be a SelectedProductDetails. The product rows are looked
                        // up by its ProductID, party and document date. Auto discount is then
                        // prepared on the same object, and auto tax as well when GST rules or VAT
                        // apply.
                        case TranDocControl.AddRowFromProductCode:
                            SelectedProductDetails productDetailsFromProductCode = dicArg[tdc] as SelectedProductDetails;
                            bgwLoadControlData.ReportProgress(
                                ((i * 100) / totalSteps), "Loading Product Details...");
                            productDetailsFromProductCode.ProductDetailsCache =
                                DocumentMethods.GetSelectedProductDetails(productDetailsFromProductCode.ProductID,
                                productDetailsFromProductCode.PartyID,
                                productDetailsFromProductCode.SelectedPartyType,
                                CachedCompanySetting.Default.SaleBillRateMasterEnabled,
                                DocumentType.Sale,
                                productDetailsFromProductCode.DocDate,
                                dbObj);
                            
                            DocumentMethods.InitAutoDiscount(productDetailsFromProductCode, dbObj);
                            if (_bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled)
                            {
                                DocumentMethods.InitAutoTax(productDetailsFromProductCode, 
                                    CachedCompanySetting.Default.IsGSTEnabled, false, false, dbObj);
                            }
                            break;
                        // Unlike AddRowFromProductCode, this case does not fetch
                        // ProductDetailsCache and leaves it as the caller set it; only discount
                        // and, where applicable, tax are prepared.
                        case TranDocControl.ProductCode:
                            SelectedProductDetails productDetailsAfterProduct = dicArg[tdc] as SelectedProductDetails;
                            bgwLoadControlData.ReportProgress(
                                ((i * 100) / totalSteps), "Loading Product Details...");
                            DocumentMethods.InitAutoDiscount(productDetailsAfterProduct, dbObj);
                            if (_bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled)
                            {
                                DocumentMethods.InitAutoTax(productDetailsAfterProduct, 
                                    CachedCompanySetting.Default.IsGSTEnabled, false, false, dbObj);
                            }
                            break;
                        // Resolves a scanned barcode in two steps: first as a batch-level barcode
                        // when batch tracking is on, then as a product-level barcode. On success
                        // ProductID is set, and BatchID tells the completed handler which path to
                        // take: a batch ID for a batch barcode, 0 for a product barcode.
                        case TranDocControl.Barcode:
                        case TranDocControl.ProductDetailsGrid:
                            SelectedProductDetails selectedItem = dicArg[tdc] as SelectedProductDetails;
                            string strBarCode = selectedItem.Barcode;
                            bgwLoadControlData.ReportProgress(
                            ((i * 100) / totalSteps), "Loading Product Details...");
                            bool isEntryWithBatch = false;
                            if (_bolDocumentBatchEnabled)
                            {
                                //Logic 1 : isEntryWithBatch
                                StringBuilder sbBatchByBarCode = new StringBuilder();
                                // The barcode is sent as a 30-character NVARCHAR parameter. When
                                // several batches share it, only the first returned row is used.
                                sbBatchByBarCode.AppendLine("SELECT B.iBatchID, I.iItemCode");
                                sbBatchByBarCode.AppendLine("FROM ItemsBatch AS B");
                                sbBatchByBarCode.AppendLine("INNER JOIN Items AS I ");
                                sbBatchByBarCode.AppendLine("ON B.iItemCode = I.iItemCode");
                                sbBatchByBarCode.AppendLine("WHERE B.vBarcode = @vBarcode");
                                SqlCommand cmd = new SqlCommand(sbBatchByBarCode.ToString());
                                cmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 30).Value = strBarCode;
                                DataTable dtBatchByBarCode = dbObj.GetInitedDataTableObject(cmd, true);
                                if (dtBatchByBarCode.Rows.Count > 0)
                                {
                                    long iBarcodeProduct = Convert.ToInt64(dtBatchByBarCode.Rows[0]["iItemCode"]);
                                    long iBarcodeBatch = Convert.ToInt64(dtBatchByBarCode.Rows[0]["iBatchID"]);
                                    selectedItem.ProductDetailsCache =
                                        DocumentMethods.GetSelectedProductDetails(iBarcodeProduct,
                                        selectedItem.PartyID,
                                        selectedItem.SelectedPartyType,
                                        CachedCompanySetting.Default.SaleBillRateMasterEnabled,
                                        DocumentType.Sale,
                                        selectedItem.DocDate,
                                        dbObj);
                                    // ProductID and BatchID change only when product rows come
                                    // back. isEntryWithBatch is set on any batch match, so the
                                    // product-level lookup below is skipped, and an empty cache
                                    // then sends the completed handler down its not-found branch.
                                    if (selectedItem.ProductDetailsCache != null &&
                                        selectedItem.ProductDetailsCache.Rows.Count > 0)
                                    {
                                        selectedItem.ProductID = iBarcodeProduct;
                                        selectedItem.BatchID = iBarcodeBatch;
                                    }
                                    isEntryWithBatch = true;
                                }
                            }

                            // The product-level lookup passes the barcode text itself. The product
                            // ID comes from the iItemCode column of the first returned row, and
                            // BatchID is reset to 0 so the completed handler takes the
                            // product-level path.
                            if (!isEntryWithBatch)
                            {
                                //Logic 2 : isBaseBarcodeForProduct
                                selectedItem.ProductDetailsCache = 
                                    DocumentMethods.GetSelectedProductDetails(strBarCode,
                                    selectedItem.PartyID,
                                    selectedItem.SelectedPartyType,
                                    CachedCompanySetting.Default.SaleBillRateMasterEnabled,
                                    DocumentType.Sale,
                                    selectedItem.DocDate,
                                    dbObj);
                                if (selectedItem.ProductDetailsCache != null && 
                                    selectedItem.ProductDetailsCache.Rows.Count > 0)
                                {
                                    selectedItem.ProductID = 
                                        Convert.ToInt64(selectedItem.ProductDetailsCache.Rows[0]["iItemCode"]);
                                    selectedItem.BatchID = 0;
                                }
                            }
                            break;
                        // The product list keys need no data here, because the completed handler
                        // refreshes the product grid itself.
                        case TranDocControl.ProductList:
                        case TranDocControl.ProductBalance:
                            //No need to do anything here - just make the progress
                            break;
                        // These keys only advance progress here; the form mode keys are handled
                        // entirely by the completed handler.
                        case TranDocControl.NavigateRecord:
                        case TranDocControl.CurrentFormMode:
                        case TranDocControl.DynamicFieldTemplate:
                        case TranDocControl.Agent:
                        case TranDocControl.SourceLedger:
                        case TranDocControl.DestinationLedger:
                        case TranDocControl.MyPartyBalanceOldOutStanding:
                        case TranDocControl.MyDocLedgerBalanceOldOutStanding:
                        case TranDocControl.MyGridLocationBalance:
                            //No need to do anything here - just make the progress
                            break;
                        // Any key not listed throws, and the message reaches the user through
                        // e.Error and the completed handler's error box.
                        default:
                            throw new Exception(tdc.ToString() + " is not suppored in the worker");
                    }
                    // A pause follows every step, including the ones that do nothing, so the total
                    // run time grows with the number of keys.
                    System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                }
            }
            // Handing back the argument lets the completed handler read the IDs and filled objects
            // from the same dictionary.
            e.Result = e.Argument;
        }

        /// <summary>
        /// Shows the step caption on the main window's status bar rather than on the form's loader.
        /// </summary>
        private void bgwLoadControlData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Program.MDI.SetProgressMsg(e.UserState.ToString(), true);
        }

        /// <summary>
        /// Applies the reloaded data on the UI thread, key by key. Depending on the key, it
        /// re-binds caches and reselects rows by ID, adds scanned or chosen products to the grid,
        /// refreshes the product list, or sets focus for the new form mode. Errors, including those
        /// rethrown from the worker, are shown in a message box and logged. The finally block
        /// always restores the status message, the form state and the cursor.
        /// </summary>
        private void bgwLoadControlData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                Dictionary<TranDocControl, object> dicArg = e.Result as Dictionary<TranDocControl, object>;
                foreach (TranDocControl tdc in dicArg.Keys)
                {
                    switch (tdc)
                    {
                        case TranDocControl.MainLedger:
                        case TranDocControl.DocumentLedger:
                        case TranDocControl.MyDocLedgerBalance:
                            DocumentMethods.SetDocumentMainLedgerCache(colDocLedger,
                            _bolDocLevelLedgerEnabled ? rcmbDocumentLedger.DataGridsObject : null, _dtMainLedgerCache);
                            DocumentMethods.SetDocumentMainLedgerCache(colDocLedgerEx,
                            _bolDocLevelLedgerEnabled ? rcmbDocumentLedger.DataGridsObject : null, _dtMainLedgerCache);
                            // For ledger keys, the dictionary value is the ID to reselect, and a
                            // null value converts to 0, which only rebinds. A positive ID, with
                            // document-level ledger on, is passed as text with column index 3 to
                            // DGVUtil.SetSelectedDGVRow, and the selection popup then opens.
                            long iCashID = Convert.ToInt64(dicArg[tdc]);
                            if (_bolDocLevelLedgerEnabled && iCashID > 0)
                            {
                                DGVUtil.SetSelectedDGVRow(rcmbDocumentLedger.DataGridsObject,
                                    iCashID.ToString(),
                                    3);
                                rcmbDocumentLedger.ShowSelectionPopup();
                            }
                            break;
                        case TranDocControl.PartyLedger:
                        case TranDocControl.MyPartyBalance:
                            DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
                            // The party combo works the same way, but uses column index 4 and has
                            // no document-level flag to check.
                            long iPartyID = Convert.ToInt64(dicArg[tdc]);
                            if (iPartyID > 0)
                            {
                                DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject,
                                    iPartyID.ToString(),
                                    4);
                                rcmbPartyLedger.ShowSelectionPopup();
                            }
                            break;
                        case TranDocControl.PartyTag:
                            if (_bolPartyTagEnabled)
                            {
                                DocumentMethods.SetPartyTagCache(rcmbPartyTag.DataGridsObject, _dtPartyTagCache);
                            }
                            break;
                        case TranDocControl.TermLedger:
                            DocumentMethods.SetTermLedgerCache(rcmbTDLedger.DataGridsObject, _dtTermLedgerCache);
                            // The term ledger combo reuses the same pattern with column index 3.
                            long iTDLedgerID = Convert.ToInt64(dicArg[tdc]);
                            if (iTDLedgerID > 0)
                            {
                                DGVUtil.SetSelectedDGVRow(rcmbTDLedger.DataGridsObject,
                                    iTDLedgerID.ToString(),
                                    3);
                                rcmbTDLedger.ShowSelectionPopup();
                            }
                            break;
                        case TranDocControl.AddRowFromProductCode:
                            // The worker has already filled ProductDetailsCache, discount and tax,
                            // so LoadSelectedProductDetails works from that object.
                            LoadSelectedProductDetails(dicArg[tdc] as SelectedProductDetails);
                            break;
                        case TranDocControl.ProductCode:
                            SelectedProductDetails productDetailsAfterProduct = dicArg[tdc] as SelectedProductDetails;
                            // The cursor and status are reset before loading, and the barcode box
                            // regains focus if it was the active control, so scanning can
                            // continue.
                            Cursor.Current = Cursors.Default;
                            Program.MDI.SetProgressMsg("Ready");
                            LoadSelectedProductDetails(productDetailsAfterProduct);
                            if (this.ActiveControl == txtBarcode)
                            {
                                txtBarcode.Focus();
                            }
                            break;
                        case TranDocControl.ProductList:
                        case TranDocControl.ProductBalance:
                            // ProductList and ProductBalance both just refresh the product grid.
                            vcmbProducts.RefreshGridData();
                            break;
                        case TranDocControl.Barcode:
                        case TranDocControl.ProductDetailsGrid:
                            SelectedProductDetails productDetailsFromBarCode = dicArg[tdc] as SelectedProductDetails;
                            // A scan counts as not found when no product ID was resolved, the
                            // barcode is empty, or no detail rows came back. The barcode box is
                            // then refocused and tmrAnimateBarcodeField is started.
                            if (productDetailsFromBarCode.ProductID <= 0 ||
                                productDetailsFromBarCode.Barcode.Length == 0 ||
                                productDetailsFromBarCode.ProductDetailsCache == null ||
                                productDetailsFromBarCode.ProductDetailsCache.Rows.Count == 0)
                            {
                                txtBarcode.Focus();
                                tmrAnimateBarcodeField.Enabled = true;

                                // Users with the product master privilege are offered to create a
                                // product with this barcode. Others get only a warning, and only
                                // when chkConfirmation is checked. Both messages use
                                // txtBarcode.Text, not the barcode stored in the object.
                                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster))
                                {
                                    DialogResult dr = Msg.AskQuestion("No Product found with the Barcode" + "\r\n\r\n" +
                                        txtBarcode.Text + "\r\n\r\n" +
                                        "Would you like to add a new product with the Barcode?",
                                        MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                                    // Only Yes opens the product master dialog, pre-filled with
                                    // the barcode and the document date; No and Cancel do nothing
                                    // more.
                                    if (dr == DialogResult.Yes)
                                    {
                                        ProductMasterForm frmProdMst =
                                            new ProductMasterForm(true, dtpDocDate.Value);
                                        frmProdMst.Barcode = txtBarcode.Text;
                                        frmProdMst.ShowDialog(this);
                                    }
                                }
                                else if (chkConfirmation.Checked)
                                {
                                    Msg.ShowWarning("No Product found with the Barcode" + "\r\n\r\n" + txtBarcode.Text);
                                }
                            }
                            //Means that it is a batch level barcode
                            else if (productDetailsFromBarCode.BatchID > 0)
                            {
                                // A positive BatchID means the worker matched a batch row. On
                                // failure the barcode box is refocused and the timer restarted,
                                // instead of the update cache being cleared.
                                bool bolSuccess = AddProductOrUpdateQtyWithBatchFromBatchLevelBarcode(
                                    productDetailsFromBarCode);
                                Program.MDI.SetProgressMsg("Ready");
                                Cursor.Current = Cursors.Default;
                                if (bolSuccess)
                                {
                                    ClearBarcodeUpdateCache();
                                    txtBarcode.Focus();
                                }
                                else
                                {
                                    txtBarcode.Focus();
                                    tmrAnimateBarcodeField.Enabled = true;
                                }
                                
                            }
                            else
                            {
                                // A BatchID of 0 means a product-level barcode. Unlike the batch
                                // path, the status and cursor are left to the finally block here.
                                AddProductOrUpdateQtyFromProductLevelBarcode(productDetailsFromBarCode);
                            }
                            break;
                        // Refresh keys a delete sends that need no reload of the sale's lists.
                        case TranDocControl.Agent:
                        case TranDocControl.SourceLedger:
                        case TranDocControl.DestinationLedger:
                        case TranDocControl.MyPartyBalanceOldOutStanding:
                        case TranDocControl.MyDocLedgerBalanceOldOutStanding:
                        case TranDocControl.MyGridLocationBalance:
                            break;
                        case TranDocControl.NavigateRecord:
                        case TranDocControl.CurrentFormMode:
                        case TranDocControl.DynamicFieldTemplate:
                            // For these keys the value is a FormMode, and any other value makes
                            // the cast throw into the catch. The form state is re-enabled before
                            // focus moves.
                            FormMode eFormMode = (FormMode)dicArg[tdc];
                            SetFormNativeEnableState(true);
                            // In update mode, focus goes to FocusNextTabPageOrSavePrintButton(0)
                            // when doc-level controls are skipped. Otherwise it tries, in order,
                            // the barcode box when barcodes are on, the date, the reference number
                            // and the document ledger, and falls back to the barcode box.
                            if (eFormMode == FormMode.UpdateRecord)
                            {
                                if (PreferenceSetting.Default.SaleSkipDocLevelControls)
                                {
                                    FocusNextTabPageOrSavePrintButton(0);
                                }
                                else if (_bolBarCodeEnabled)
                                {
                                    txtBarcode.Focus();
                                }
                                else if (dtpDocDate.CanSelect)
                                {
                                    dtpDocDate.Select();
                                }
                                else if (txtRefNo.CanSelect)
                                {
                                    txtRefNo.Select();
                                }
                                else if (_bolDocLevelLedgerEnabled)
                                {
                                    rcmbDocumentLedger.Select();
                                }
                                else
                                {
                                    txtBarcode.Focus();
                                }
                            }
                            else if (eFormMode == FormMode.ReadRecord)
                            {
                                // In read mode, focus moves to Add only when Add can take focus.
                                // Other modes change nothing beyond the enable state.
                                if(cmdAdd.CanFocus)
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
                // Unlike the startup handler, failures here do not disable the document. They show
                // an error box and are logged with one level of inner message.
                Msg.ShowError(ex.Message);
                StringBuilder sbExMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExMsg.AppendLine().AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExMsg.ToString(),
                    REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // This runs on every path, so the status bar and form state are restored even
                // after an error box.
                Program.MDI.SetProgressMsg("Ready");
                SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads one product's balance at one location off the UI thread. The argument must be a
        /// ProductBalByLocation; its Balance is filled and the same object is returned as e.Result.
        /// </summary>
        private void bgwProductBalByLocation_DoWork(object sender, DoWorkEventArgs e)
        {
            ProductBalByLocation pbl = (ProductBalByLocation)e.Argument;
            double dBal = DocumentMethods.GetProductBalancePUByLocation(pbl.ProductID, pbl.LocationID);
            pbl.Balance = dBal;
            e.Result = pbl;
        }

        /// <summary>
        /// Shows the fetched balance for the grid row it was requested for. An error is only
        /// logged, leaving the store labels as they were. A result whose row is no longer the
        /// current row is dropped, because the selection may have changed while the query ran.
        /// </summary>
        private void bgwProductBalByLocation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.LogEvent(e.Error.Message, REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return;
            }
            ProductBalByLocation pbl = (ProductBalByLocation)e.Result;
            RDataGridView dgv;
            // IsExchangeProductGrid picks which of the two product grids the request came from.
            if (pbl.IsExchangeProductGrid)
            {
                dgv = dgvProductsEx;
            }
            else
            {
                dgv = dgvProducts;
            }

            if (dgv.CurrentRow == null ||
                pbl.GridRowIndex != dgv.CurrentRow.Index)
            {
                return;
            }
            // The main unit cell must hold a MyItem; otherwise the labels are left unchanged.
            MyItem myUnit = dgv[PDC.MainUnit,
                    pbl.GridRowIndex].Value as MyItem;
            if (myUnit == null)
            {
                return;
            }
            // The balance is divided by the unit's ConvF value and rounded to three decimals. For
            // example, a balance of 25 with ConvF 12 gives 2.083, which is shown followed by the
            // unit's MyString.
            double balQty = Math.Round((pbl.Balance / myUnit.GetDicDoubleValue("ConvF")), 3);
            // The caption is the location cell's formatted text with " b/d" appended.
            lblInfoStoreLevel.Text =
                dgv[PDC.Location, pbl.GridRowIndex].FormattedValue + " b/d";
            lblInfoStoreLevel.Visible = true;
            lblInfoStoreVal.Text = string.Format("{0} {1}",
                balQty, myUnit.MyString);
            lblInfoStoreVal.Visible = true;
        }

        /// <summary>
        /// Looks up the most recent sale of one product to one party. The argument must be a
        /// MyItem: its MyLong is matched against the sale bill's iDRLedgerID, and its "ProductID"
        /// entry against the item code.
        /// </summary>
        private void bgwLastTranInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            MyItem mi = (MyItem)e.Argument;
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine("SELECT TOP (1) ");
            sbSQL.AppendLine("  RL.dRate,");
            sbSQL.AppendLine("  TU.vUnitName,");
            // CONVERT style 103 formats the date as dd/mm/yyyy text, so the date arrives as a
            // string rather than a DateTime.
            sbSQL.AppendLine("  CONVERT(NVARCHAR, DL.dteDocDate, 103) AS vTranDate");
            sbSQL.AppendLine("FROM SaleBill AS DL");
            sbSQL.AppendLine("INNER JOIN SaleItems AS RL ");
            sbSQL.AppendLine("ON DL.iDocNo = RL.iDocNo");
            sbSQL.AppendLine("INNER JOIN Units AS TU ");
            sbSQL.AppendLine("ON RL.iUnitCode = TU.iUnitCode");
            // Both IDs are formatted into the SQL text as numbers, and each clause ends with CRLF
            // so it stays on its own line.
            sbSQL.AppendFormat("WHERE DL.iDRLedgerID = {0} \r\n", mi.MyLong);
            sbSQL.AppendFormat("  AND RL.iItemCode = {0} \r\n", mi.GetDicLongValue("ProductID"));
            // Ordering by newest date with TOP (1) returns a single line; when several lines share
            // the latest date, this ORDER BY does not fix which one comes back. An empty table
            // means no earlier sale matched.
            sbSQL.AppendLine("ORDER BY DL.dteDocDate DESC;");
            string sSQL = sbSQL.ToString();
            using (DBH dbObj = new DBH(true))
            {
                DataTable dt = dbObj.GetInitedDataTableObject(sSQL, true);
                // The table is stored in the item's dictionary under "Result", and the same MyItem
                // is returned as e.Result.
                mi.SetDictionaryValue("Result", dt);
                e.Result = mi;
            }
        }
    }
}
