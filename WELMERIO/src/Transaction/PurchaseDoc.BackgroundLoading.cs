/*
 * Loads and refreshes the purchase document form's data on background workers and applies the
 * results on the UI thread. bgwStartupInit checks the configured ledgers, then fills ledger, tag,
 * tax, product and remarks caches. Tables it keeps in fields are read back from those fields, and
 * the five one-off tables travel in a DataSet to its completed handler. That handler binds
 * everything to grids and dialogs, builds the product grid columns, then opens one document or the
 * last record. bgwLoadControlData takes a dictionary keyed by TranDocControl, reloads caches or
 * builds product-detail objects per key, and returns the same dictionary for its completed handler
 * to apply key by key.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing.Imaging;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.RUtil;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region bgwStartupInit
        /// <summary>
        /// Runs on the worker thread, so the only control updates here go through Invoke and every
        /// status message goes through ReportProgress. Any exception thrown here ends the work and
        /// reaches the completed handler as e.Error. Cache fields such as _dtMainLedgerCache,
        /// _productCache and _acscRemarks are assigned here and read later by the completed
        /// handler, which runs only after this method returns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void bgwStartupInit_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Progress rises from 5 to 90 across these steps; the completed handler carries the
            // same loader on from 92 to 100.
            bgwStartupInit.ReportProgress(05, "Initializing database connection...");
            // A single DBH serves every query in this method and is disposed when the block exits,
            // including when one of the configuration checks throws.
            using (DBH itsDBH = new DBH())
            {
                // A round-off ledger ID of zero or less skips this lookup entirely; a positive ID
                // must resolve to a non-empty ledger name or startup stops.
                if (_iRoundOffLedgerID > 0)
                {
                    bgwStartupInit.ReportProgress(07, "Initializing Auto Round Off Ledger...");
                    string sql = string.Format("SELECT vLedgerName FROM GLedger WHERE iLedgerID = {0};", this._iRoundOffLedgerID);
                    string sRoundOffLedgerName = itsDBH.ExecuteScalarString(new SqlCommand(sql));
                    if (string.IsNullOrEmpty(sRoundOffLedgerName))
                    {
                        throw new Exception("Round off Ledger is not configured");
                    }
                    else
                    {
                        // Invoke blocks the worker until the label is set on the UI thread, which
                        // owns the control.
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            this.lblRoundOffLedger.Text = sRoundOffLedgerName;
                        }));
                    }
                }

                // With GST enabled, all nine ledger IDs must be at least 1. A single zero or
                // negative value stops startup with this configuration message before any cache is
                // loaded.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    if (this._iRCMPayableLedgerID < 1 ||
                        CachedCompanySetting.Default.CessRCMLedgerID < 1 ||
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

                // This sits outside the GST block, so the RCM label is filled whenever a positive
                // RCM payable ledger ID is set, whatever the GST setting.
                if (_iRCMPayableLedgerID > 0)
                {
                    bgwStartupInit.ReportProgress(09, "Initializing RCM Provision Ledger...");
                    string sql = string.Format("SELECT vLedgerName FROM GLedger WHERE iLedgerID = {0};", this._iRCMPayableLedgerID);
                    string sRCMProvisionLedgerName = itsDBH.ExecuteScalarString(new SqlCommand(sql));
                    if (string.IsNullOrEmpty(sRCMProvisionLedgerName))
                    {
                        throw new Exception("RCM Provision Ledger is not configured");
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            this.lblRCMProvisionLedger.Text = sRCMProvisionLedgerName;
                        }));
                    }
                }

                bgwStartupInit.ReportProgress(10, "Loading Main Ledger...");
                // Main ledger, party ledger, party tag and term ledger tables are kept in fields
                // because bgwLoadControlData reloads them later and both completed handlers bind
                // from the fields.
                _dtMainLedgerCache = itsDBH.GetInitedDataTableObject(_sqlMainLedgerCache);

                bgwStartupInit.ReportProgress(20, "Loading Party Ledger...");
                _dtPartyLedgerCache = itsDBH.GetInitedDataTableObject(_sqlPartyLedgerCache);

                bgwStartupInit.ReportProgress(25, "Loading Party Tag...");
                _dtPartyTagCache = itsDBH.GetInitedDataTableObject(_sqlPartyTagCache);

                bgwStartupInit.ReportProgress(30, "Loading Agent Ledger...");
                // Agent, location, discount, tax type and tax ledger tables stay local and are
                // handed over in the DataSet built at the end.
                DataTable dtAgentLedgerCache = itsDBH.GetInitedDataTableObject(_sqlAgentCache);

                bgwStartupInit.ReportProgress(35, "Loading Location...");
                DataTable dtLocationCache = itsDBH.GetInitedDataTableObject(_sqlLocationCache);

                bgwStartupInit.ReportProgress(40, "Loading Discount Ledger...");
                DataTable dtDiscountLedgerCache = itsDBH.GetInitedDataTableObject(_sqlDiscountLedgerCache);

                bgwStartupInit.ReportProgress(50, "Loading Tax Type...");
                SqlCommand cmdTaxTypeCache = new SqlCommand(_sqlTaxTypeCache);
                // The tax type query is the only cache query here sent as a command with a bound
                // parameter; @iProvinceID takes the company's province ID.
                cmdTaxTypeCache.Parameters.Add("@iProvinceID", SqlDbType.BigInt).Value = CachedCompanySetting.Default.CompanyProvinceID;
                DataTable dtTaxTypeCache = itsDBH.GetInitedDataTableObject(cmdTaxTypeCache, false);

                bgwStartupInit.ReportProgress(60, "Loading Tax Ledger...");
                DataTable dtTaxLedgerCache = itsDBH.GetInitedDataTableObject(_sqlTaxLedgerCache);

                bgwStartupInit.ReportProgress(70, "Loading Product...");
                // The product cache object built here is later reloaded in place for Product keys.
                // The completed handler reads its CacheDataTable for the column layout and its
                // TotalRecordExists for the row count.
                _productCache = new ProductCacheWithLocationBalance(itsDBH, _sqlProductCacheFilter, true, _bolShowProductBalance, 0);

                bgwStartupInit.ReportProgress(80, "Loading Term Ledger...");
                _dtTermLedgerCache = itsDBH.GetInitedDataTableObject(_sqlTermLedgerCache);

                int iRecentRemarksSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                // A cache size of zero or less skips the remarks query and leaves _acscRemarks as
                // it was; the completed handler assigns it to txtRemarks either way.
                if (iRecentRemarksSize > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(itsDBH, "PurchaseBill", iRecentRemarksSize);
                }

                // Reads one Settings value by key and user ID. The raw scalar is converted by
                // MyCore.GetBool into the POS discount scheme flag.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT vValue");
                sb.AppendLine("FROM Settings");
                sb.AppendLine("WHERE vKey = N'POS_ENABLE_DISCOUNT_SCHEME'");
                sb.AppendLine("  AND vUserID = N'GROSSPOS'");

                object val;
                itsDBH.ExecuteScalar(new SqlCommand(sb.ToString()), true, out val);
                this._bolPOSDiscountSchemeEnabled = MyCore.GetBool(val);

                bgwStartupInit.ReportProgress(90, "Data cache completed...");
                // The order of adding fixes the table indexes: agent 0, location 1, discount 2,
                // tax type 3, tax ledger 4. The completed handler reads them by these positions,
                // so any change here must be matched there.
                DataSet ds = new DataSet();
                ds.Tables.Add(dtAgentLedgerCache);
                ds.Tables.Add(dtLocationCache);
                ds.Tables.Add(dtDiscountLedgerCache);
                ds.Tables.Add(dtTaxTypeCache);
                ds.Tables.Add(dtTaxLedgerCache);

                // Pauses for Program.ThreadSleepTime before the result is handed back.
                System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                e.Result = ds;
            }
        }

        private void bgwStartupInit_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // UserState carries the message string passed with each ReportProgress call in the
            // startup worker.
            this.ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. Rethrowing e.Error sends worker failures, such
        /// as a missing ledger, into the same catch as failures here. That catch disables the
        /// document and shows the message on the loader. The finally block re-enables the form and
        /// sets focus whatever the outcome.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void bgwStartupInit_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                DataSet ds = (DataSet)e.Result;

                // These positions must match the order of ds.Tables.Add in the startup worker.
                DataTable dtAgentLedgerCache = ds.Tables[0];
                DataTable dtLocationCache = ds.Tables[1];
                DataTable dtDiscountLedgerCache = ds.Tables[2];
                DataTable dtTaxTypeCache = ds.Tables[3];
                DataTable dtTaxLedgerCache = ds.Tables[4];

                // The search filters pair a caption with a value type and are created only once
                // the caches have loaded.
                this._docSearchFilterShowDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
                this._docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
                this._docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
                this._docSearchFilterDocRefNo = new DocSearchFilter("Ref. No", DocSearchFilterType.Text);
                this._docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Net >=", DocSearchFilterType.Double);

                if (this._bolDocumentBatchEnabled)
                {
                    // Batch setup reads the batch-level rate and MRP settings and builds the batch
                    // dialog. It opens its own DBH on the UI thread because the worker's
                    // connection is already disposed.
                    ldrProgress.SetProgress(92, "Loading batch setting...");
                    _bolBatchLevelRate = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BatchLevelRate;
                    _bolBatchLevelMRP = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.BatchLevelMRP;
                    using (DBH itsDBH = new DBH())
                    {
                        this._frmProdBatchDlg = DocumentMethods.GetNewBatchDialogFormObj(
                            itsDBH,
                            DocumentType.Purchase,
                            _bolBatchLevelRate,
                            _bolBatchLevelMRP,
                            WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.PurchaseBatchModeSingle,
                            _theme,
                            _iMasterTxtCount,
                            _iMasterNumCount,
                            _iTranTxtCount,
                            _iTranNumCount,
                            _sQuantityFieldFormula,
                            _sThirdQtyFieldFormula,
                            _sarrTranNumFormula);
                    }
                }

                ldrProgress.SetProgress(95, "Loading cache data to the control...");
                // When a document-level feature is off, null is passed instead of its combo grid,
                // so the helper fills only the grid column; agent and location below follow the
                // same pattern.
                DocumentMethods.SetDocumentMainLedgerCache(this.colDocLedger, this._bolDocLevelLedgerEnabled ? this.rcmbDocumentLedger.DataGridsObject : null, this._dtMainLedgerCache);
                DocumentMethods.SetPartyLedgerCache(this.rcmbPartyLedger.DataGridsObject, this._dtPartyLedgerCache);
                if (this._bolPartyTagEnabled)
                {
                    DocumentMethods.SetPartyTagCache(this.rcmbPartyTag.DataGridsObject, this._dtPartyTagCache);
                }

                DocumentMethods.SetAgentCache(this.colAgent, this._bolDocLevelAgent ? this.cmbAgent : null, dtAgentLedgerCache);
                DocumentMethods.SetLocationCache(this.colLocation, this._bolDocLevelLocation ? this.cmbLocation : null, dtLocationCache);

                this._frmDiscDialog.SetDiscountLedgerCache(dtDiscountLedgerCache);
                this._frmTaxDialog.SetTaxLedgerCache(dtTaxLedgerCache);
                this._frmTaxDialog.SetTaxTypeCache(dtTaxTypeCache);

                DocumentMethods.SetTermLedgerCache(this.rcmbTDLedger.DataGridsObject, this._dtTermLedgerCache);

                // The product grid columns come from the cache table's schema. Each data column
                // becomes a grid column headed by its caption. Integer and long columns are
                // right-aligned; double and float columns are right-aligned with format "0.00";
                // all others keep the default style. For example, columns (name string, code long,
                // rate double) give a left-aligned name, a right-aligned code and a rate shown as
                // 12.50.
                DataGridView dgv = this.rcmbProducts.DataGridsObject;

                // Configure Product Grid -- start
                DataTable dt = this._productCache.CacheDataTable;
                int iNumCols = dt.Columns.Count;
                dgv.ColumnCount = iNumCols;
                for (int i = 0; i < iNumCols; i++)
                {
                    dgv.Columns[i].HeaderText = dt.Columns[i].Caption;
                    Type dtype = dt.Columns[i].DataType;
                    if (dtype == typeof(int) || dtype == typeof(long))
                    {
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (dtype == typeof(double) || dtype == typeof(float))
                    {
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].DefaultCellStyle.Format = "0.00";
                    }
                }

                // The grid's row count is set from TotalRecordExists rather than by binding rows,
                // then the combo's settings are applied.
                this.SetVirtualProductGridRow(this._productCache.TotalRecordExists);
                this.rcmbProducts.applySettings();
                // The first column is set to fill only when there is at least one column, because
                // Columns[0] would throw on an empty schema.
                if (iNumCols > 0)
                {
                    dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                // The basis column lists in the discount and tax dialogs are refilled from the
                // bases arrays. Each array's first element becomes the NullValue shown in empty
                // cells, so each array must hold at least one entry.
                this._frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.Clear();
                this._frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.AddRange(this._sArrDiscountBases);
                this._frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = this._sArrDiscountBases[0];

                this._frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.Clear();
                this._frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.AddRange(this._sArrTaxBases);
                this._frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = this._sArrTaxBases[0];

                // Configure Product Grid -- end

                this.txtRemarks.AutoCompleteCustomSource = this._acscRemarks;
                // Single-document mode disables navigation, search and add and loads only
                // _iSingleModeDocID; otherwise the form opens at the last record.
                PrepareRecordReadingMode();
                if (this._bolSingleDocMode)
                {
                    this.cmdGoFirst.Enabled = false;
                    this.cmdGoPrev.Enabled = false;
                    this.lblNavigation.Text = "Single Mode";
                    this.cmdGoNext.Enabled = false;
                    this.cmdGoLast.Enabled = false;

                    this.cmdFindTran.Enabled = false;
                    this.cmdAdd.Enabled = false;
                    this.cmdAddOption.Enabled = false;

                    this.LoadDocumentByDocumentID(this._iSingleModeDocID, false);
                }
                else NavigateRecord(RecordNavigation.MoveLast, false);

                ldrProgress.SetProgress(100, "Finalizing...");
                this.ldrProgress.Visible = false;
            }
            catch (Exception ex)
            {
                // On failure the document is disabled and the message is shown on the loader
                // rather than in a dialog.
                EnableDisableDocument(false);

                ldrProgress.ShowWarningMessage(ex.Message);

                // The log entry holds the exception message, plus the inner exception's message on
                // a following line when there is one.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Because this runs after failures too, the form is always re-enabled. Focus goes
                // to Add when it can take focus, otherwise to Edit when it is enabled.
                this.SetFormNativeEnableState(true);
                this.Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                if (this.cmdAdd.CanFocus)
                    this.cmdAdd.Focus();
                else if (this.cmdEdit.Enabled)
                    this.cmdEdit.Focus();

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Each key names a refresh, and its value carries that key's input. Several enum values
        /// share one action; for example MainLedgerCache, LedgerDoc and DocumentLedger all reload
        /// the main ledger table. Progress is the key's position times 100 over the key count, so
        /// with 4 keys the third reports 75. Keys not matched by any case throw and end the work.
        /// </summary>
        private void bgwLoadControlData_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The argument must be a Dictionary<TranDocControl, object>; with anything else the
            // cast yields null and reading dic.Count fails.
            Dictionary<TranDocControl, object> dic = e.Argument as Dictionary<TranDocControl, object>;
            int progress = 0;
            int maxProcess = dic.Count;
            using (DBH itsDBH = new DBH())
            {
                foreach (TranDocControl type in dic.Keys)
                {
                    progress++;
                    switch (type)
                    {
                        case TranDocControl.MainLedgerCache:
                        case TranDocControl.LedgerDoc:
                        case TranDocControl.DocumentLedger:
                            bgwLoadControlData.ReportProgress((progress * 100 / maxProcess), "Loading Main Ledger...");
                            this._dtMainLedgerCache = itsDBH.GetInitedDataTableObject(_sqlMainLedgerCache);
                            break;
                        case TranDocControl.PartyLedgerCache:
                        case TranDocControl.LedgerParty:
                        case TranDocControl.PartyLedger:
                            bgwLoadControlData.ReportProgress((progress * 100 / maxProcess), "Loading Party Ledger...");
                            this._dtPartyLedgerCache = itsDBH.GetInitedDataTableObject(_sqlPartyLedgerCache);
                            break;
                        case TranDocControl.PartyTagCache:
                        case TranDocControl.LedgerPartyTag:
                            // With party tags disabled the key is accepted but nothing is loaded,
                            // and the completed handler also skips binding.
                            if (this._bolPartyTagEnabled)
                            {
                                bgwLoadControlData.ReportProgress((progress * 100 / maxProcess), "Loading Party Tag...");
                                this._dtPartyTagCache = itsDBH.GetInitedDataTableObject(_sqlPartyTagCache);
                            }
                            break;
                        case TranDocControl.TermLedgerCache:
                        case TranDocControl.LedgerTerm:
                        case TranDocControl.AllLedger:
                            bgwLoadControlData.ReportProgress((progress * 100 / maxProcess), "Loading Term Ledger...");
                            this._dtTermLedgerCache = itsDBH.GetInitedDataTableObject(_sqlTermLedgerCache);
                            break;
                        case TranDocControl.ProductDetailsCache:
                            {
                                // The payload is filled in place: its detail table here, and its
                                // discount and tax collections through the DocumentMethods calls.
                                // The completed handler gets the same object back through the
                                // dictionary.
                                SelectedProductDetails spd = (SelectedProductDetails)dic[type];

                                bgwLoadControlData.ReportProgress((progress * 100 / maxProcess), "Loading Product Details...");
                                spd.ProductDetailsCache = DocumentMethods.GetSelectedProductDetails(spd.ProductID, spd.PartyID, spd.SelectedPartyType, CachedCompanySetting.Default.PurchaseBillRateMasterEnabled, DocumentType.Purchase, spd.DocDate, itsDBH);

                                DocumentMethods.InitAutoDiscount(spd, itsDBH);
                                // Automatic tax rules are set up only when the GST rule flag is
                                // set or VAT is enabled; the bulk paths below use the same
                                // condition.
                                if (this._bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled)
                                {
                                    DocumentMethods.InitAutoTax(spd, CachedCompanySetting.Default.IsGSTEnabled, true, _bolRCMApplicable,itsDBH);
                                }
                            }
                            break;
                        case TranDocControl.OrderSelectionProductDetailsCache:
                            {
                                // Each view row whose bolTake is true becomes a new
                                // SelectedProductDetails with empty discount and tax collections
                                // and party type DebtorsCredits. Products whose detail query
                                // returns no rows are left out. The rest are appended to
                                // ProductSelectionDetailList in view order, and the completed
                                // handler turns them into grid rows.
                                SelectedBulkOrderProductDetails sbopd = (SelectedBulkOrderProductDetails)dic[type];
                                DataView dv = sbopd.OrderSelectionDataView;
                                int iRowsCounts = dv.Count;
                                List<SelectedProductDetails> productDetailsList = sbopd.ProductSelectionDetailList;
                                for (int i = 0; i < iRowsCounts; i++)
                                {
                                    if (Convert.ToBoolean(dv[i]["bolTake"]))
                                    {
                                        // The value uses integer division and does not change
                                        // inside the loop: with 1 key and 4 view rows every
                                        // selected row reports 1*100/1/4 = 25.
                                        bgwLoadControlData.ReportProgress((progress * 100 / maxProcess / iRowsCounts), "Loading Product Details...");
                                        LIDataCollection discDDC = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0);
                                        LIDataCollection taxDDC = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0);
                                        long prodID = Convert.ToInt64(dv[i]["iItemCode"]);
                                        SelectedProductDetails prodDetails = new
                                            SelectedProductDetails(
                                            discDDC, taxDDC, prodID,
                                            sbopd.PartyID, PartyType.DebtorsCredits,
                                            sbopd.DocDate, sbopd.DiscountTableName, sbopd.TaxTableName,
                                            -1, -1);

                                        prodDetails.ProductDetailsCache = DocumentMethods.GetSelectedProductDetails(prodDetails.ProductID, prodDetails.PartyID, prodDetails.SelectedPartyType, CachedCompanySetting.Default.PurchaseBillRateMasterEnabled, DocumentType.Purchase, prodDetails.DocDate, itsDBH);

                                        if (prodDetails.ProductDetailsCache.Rows.Count != 0)
                                        {
                                            DocumentMethods.InitAutoDiscount(prodDetails, itsDBH);

                                            if (this._bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled)
                                            {
                                                DocumentMethods.InitAutoTax(prodDetails, CachedCompanySetting.Default.IsGSTEnabled, true, _bolRCMApplicable, itsDBH);
                                            }

                                            // For batch-enabled products the ordered batches are
                                            // read from PurchaseOrderBatch by the order row ID,
                                            // sorted by batch name, with single quotes in the ID
                                            // doubled. Otherwise the ordered quantity becomes the
                                            // default purchase quantity on the first detail row.
                                            if (_bolDocumentBatchEnabled && Convert.ToBoolean(dv[i]["bolTake"]) &&
                                                   Convert.ToBoolean(prodDetails.ProductDetailsCache.Rows[0]["bolBatchEnabled"]))
                                            {
                                                string sql = string.Format("SELECT vBatchName, dQuantity FROM PurchaseOrderBatch WHERE vOrderRowID = N'{0}' ORDER BY vBatchName", Convert.ToString(dv[i]["vOrderRowID"]).Replace("'", "''"));
                                                prodDetails.OrderBatchCache = itsDBH.GetInitedDataTableObject(sql);
                                            }
                                            else
                                                prodDetails.ProductDetailsCache.Rows[0]["dDefaultPurchaseTranQty"] = dv[i]["vQuantity"];

                                            // The primary-unit flag is set only when the product's
                                            // purchase unit code, compared as text, equals the
                                            // order row's unit code. The order row ID is kept in
                                            // vReference on the detail row.
                                            prodDetails.ProductDetailsCache.Rows[0]["bolPurDefaultUnitPrimary"] = prodDetails.ProductDetailsCache.Rows[0]["iPUnitCode"].ToString() == dv[i]["iUnitCode"].ToString();
                                            prodDetails.ProductDetailsCache.Rows[0]["vReference"] = dv[i]["vOrderRowID"];
                                            productDetailsList.Add(prodDetails);
                                        }
                                    }
                                }
                            }
                            break;
                        case TranDocControl.BulkProductDetailsCache:
                            {
                                // Bulk entry follows the order path, with these differences: rows
                                // whose PID converts to less than 1 are skipped, and the party
                                // type comes from the payload's DocPartyType. Each kept row's
                                // Quantity becomes the default purchase quantity, and the
                                // primary-unit flag is always true.
                                SelectedBulkProductDetails sbpd = (SelectedBulkProductDetails)dic[type];
                                DataTable dt = sbpd.BulkDataTable;

                                int iRowCount = dt.Rows.Count;

                                List<SelectedProductDetails> productDetailsList = sbpd.ProductSelectionDetailList;
                                for (int i = 0; i < iRowCount; i++)
                                {
                                    //take only valid product
                                    long prodID = MyCore.GetLong(dt.Rows[i]["PID"]);
                                    if (prodID >= 1)
                                    {
                                        bgwLoadControlData.ReportProgress((progress * 100 / maxProcess / iRowCount), "Loading Product Details...");
                                        LIDataCollection discDDC = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0);
                                        LIDataCollection taxDDC = new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0);

                                        SelectedProductDetails prodDetails = new
                                                    SelectedProductDetails(
                                                    discDDC, taxDDC, prodID,
                                                    sbpd.PartyID, sbpd.DocPartyType,
                                                    sbpd.DocDate, sbpd.DiscountTableName, sbpd.TaxTableName,
                                                    -1, -1);

                                        prodDetails.ProductDetailsCache = DocumentMethods.GetSelectedProductDetails(prodDetails.ProductID, prodDetails.PartyID, prodDetails.SelectedPartyType, CachedCompanySetting.Default.PurchaseBillRateMasterEnabled, DocumentType.Purchase, prodDetails.DocDate, itsDBH);

                                        if (prodDetails.ProductDetailsCache.Rows.Count != 0)
                                        {
                                            DocumentMethods.InitAutoDiscount(prodDetails, itsDBH);

                                            if (this._bolLoadGSTRule || CachedCompanySetting.Default.IsVATEnabled)
                                            {
                                                DocumentMethods.InitAutoTax(prodDetails, CachedCompanySetting.Default.IsGSTEnabled, true, _bolRCMApplicable, itsDBH);
                                            }

                                            prodDetails.ProductDetailsCache.Rows[0]["dDefaultPurchaseTranQty"] = dt.Rows[i]["Quantity"];
                                            prodDetails.ProductDetailsCache.Rows[0]["bolPurDefaultUnitPrimary"] = true;
                                            productDetailsList.Add(prodDetails);
                                        }
                                    }
                                }
                            }
                            break;
                        case TranDocControl.ProductCacheAfterSave:
                        case TranDocControl.Product:
                            {
                                // Reloads the existing product cache object in place; the
                                // completed handler then resizes the product grid from its new
                                // TotalRecordExists.
                                this._productCache.ReloadCache();
                            }
                            break;
                        // These keys need no database work here and pass straight through to the
                        // completed handler.
                        case TranDocControl.SetFocusBackToDocument:
                        case TranDocControl.FormMode:
                        case TranDocControl.CashLedger:
                            break;
                        default:
                            throw new Exception(type + " is not suppored in the worker");
                    }
                    // The pause runs after every key, pass-through keys included.
                    System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                }
            }
            // Returns the same dictionary that was passed in, now with its payload objects filled.
            e.Result = e.Argument;
        }

        private void bgwLoadControlData_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Shows the message in the main window's status area; the percentage is not used here.
            Program.MDI.SetProgressMsg(e.UserState.ToString(), true);
        }

        /// <summary>
        /// Applies each key's result on the UI thread, in dictionary order. For ledger keys the
        /// payload is a ledger ID. A positive ID selects the matching row, searching column 3 for
        /// document and term ledgers and column 4 for party ledgers, and opens the selection popup.
        /// Zero or less only rebinds the cache. Errors show a message box and are logged, and the
        /// finally block always re-enables the form.
        /// </summary>
        private void bgwLoadControlData_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw (e.Error);
                }

                Dictionary<TranDocControl, object> dicResult = e.Result as Dictionary<TranDocControl, object>;

                foreach (TranDocControl type in dicResult.Keys)
                {
                    switch (type)
                    {
                        case TranDocControl.MainLedgerCache:
                        case TranDocControl.LedgerDoc:
                        case TranDocControl.DocumentLedger:
                            {
                                DocumentMethods.SetDocumentMainLedgerCache(this.colDocLedger, this._bolDocLevelLedgerEnabled ? this.rcmbDocumentLedger.DataGridsObject : null, this._dtMainLedgerCache);
                                // The payload must be convertible to Int64; a null payload
                                // converts to 0, so the cache is rebound without changing the
                                // selection.
                                long lDocLedgerID = Convert.ToInt64(dicResult[type]);
                                // The selection is applied only when document-level ledgers are
                                // enabled, since only then was the combo grid given the cache.
                                if (this._bolDocLevelLedgerEnabled && lDocLedgerID > 0)
                                {
                                    DGVUtil.SetSelectedDGVRow(this.rcmbDocumentLedger.DataGridsObject, lDocLedgerID.ToString(), 3);
                                    this.rcmbDocumentLedger.ShowSelectionPopup();
                                }
                            }
                            break;
                        case TranDocControl.PartyLedgerCache:
                        case TranDocControl.LedgerParty:
                        case TranDocControl.PartyLedger:
                            {
                                DocumentMethods.SetPartyLedgerCache(this.rcmbPartyLedger.DataGridsObject, this._dtPartyLedgerCache);
                                long lPartyID = Convert.ToInt64(dicResult[type]);
                                if (lPartyID > 0)
                                {
                                    DGVUtil.SetSelectedDGVRow(this.rcmbPartyLedger.DataGridsObject, lPartyID.ToString(), 4);
                                    this.rcmbPartyLedger.ShowSelectionPopup();
                                }
                            }
                            break;
                        case TranDocControl.PartyTagCache:
                        case TranDocControl.LedgerPartyTag:
                            {
                                if (this._bolPartyTagEnabled)
                                {
                                    DocumentMethods.SetPartyTagCache(this.rcmbPartyTag.DataGridsObject, this._dtPartyTagCache);
                                }
                            }
                            break;
                        case TranDocControl.TermLedgerCache:
                        case TranDocControl.LedgerTerm:
                        case TranDocControl.AllLedger:
                            {
                                DocumentMethods.SetTermLedgerCache(this.rcmbTDLedger.DataGridsObject, this._dtTermLedgerCache);
                                long lTDLedgerID = Convert.ToInt64(dicResult[type]);
                                if (lTDLedgerID > 0)
                                {
                                    DGVUtil.SetSelectedDGVRow(this.rcmbTDLedger.DataGridsObject, lTDLedgerID.ToString(), 3);
                                    this.rcmbTDLedger.ShowSelectionPopup();
                                }
                            }
                            break;
                        case TranDocControl.ProductDetailsCache:
                            {
                                SelectedProductDetails selectionSummary = dicResult[type] as SelectedProductDetails;
                                // LoadSelectedProductDetails receives the object the worker
                                // filled, including its detail table and its discount and tax
                                // collections.
                                this.LoadSelectedProductDetails(selectionSummary);
                            }
                            break;
                        case TranDocControl.OrderSelectionProductDetailsCache:
                            {
                                SelectedBulkOrderProductDetails sbopd = (SelectedBulkOrderProductDetails)dicResult[type];
                                // New rows go in at the grid's new-row position, and each Rows.Add
                                // pushes that placeholder down one row, so currRowIndex always
                                // points at the row just added. For example, with 3 filled rows
                                // NewRowIndex is 3, and two products fill rows 3 and 4. The
                                // discount and tax collections are stored in cell Tags before
                                // LoadSelectedProductDetails, which finds its row through
                                // DGVRowIndex.
                                int currRowIndex = this.dgvProducts.NewRowIndex;
                                foreach (var selectionSummary in sbopd.ProductSelectionDetailList)
                                {
                                    this.dgvProducts.Rows.Add();
                                    selectionSummary.DGVRowIndex = currRowIndex;

                                    dgvProducts.Rows[currRowIndex].Cells[PDC.Discount].Tag = selectionSummary.DiscountDataCollection;
                                    dgvProducts.Rows[currRowIndex].Cells[PDC.Tax].Tag = selectionSummary.TaxDataCollection;

                                    LoadSelectedProductDetails(selectionSummary);
                                    currRowIndex++;
                                }

                                // The placeholder row's serial cell is then set to RowCount, which
                                // counts the placeholder itself; with 4 filled rows plus the
                                // placeholder it shows 5.
                                this.dgvProducts.Rows[this.dgvProducts.NewRowIndex].Cells[PDC.SL].Value = this.dgvProducts.RowCount;
                            }
                            break;
                        case TranDocControl.BulkProductDetailsCache:
                            {
                                SelectedBulkProductDetails sbpd = (SelectedBulkProductDetails)dicResult[type];
                                // Rows are appended and numbered exactly as in the order-selection
                                // case above.
                                int currRowIndex = this.dgvProducts.NewRowIndex;
                                foreach (var selectionSummary in sbpd.ProductSelectionDetailList)
                                {
                                    this.dgvProducts.Rows.Add();
                                    selectionSummary.DGVRowIndex = currRowIndex;

                                    dgvProducts.Rows[currRowIndex].Cells[PDC.Discount].Tag = selectionSummary.DiscountDataCollection;
                                    dgvProducts.Rows[currRowIndex].Cells[PDC.Tax].Tag = selectionSummary.TaxDataCollection;

                                    LoadSelectedProductDetails(selectionSummary);
                                    currRowIndex++;
                                }

                                this.dgvProducts.Rows[this.dgvProducts.NewRowIndex].Cells[PDC.SL].Value = this.dgvProducts.RowCount;
                            }
                            break;
                        case TranDocControl.ProductCacheAfterSave:
                        case TranDocControl.Product:
                            {
                                // The virtual row count is reset from the reloaded cache, and the
                                // first cell is selected only when at least one record exists,
                                // since cell [0, 0] would otherwise be missing.
                                this.SetVirtualProductGridRow(this._productCache.TotalRecordExists);
                                if (this._productCache.TotalRecordExists > 0)
                                {
                                    this.rcmbProducts.DataGridsObject[0, 0].Selected = true;
                                }
                            }
                            break;
                        case TranDocControl.CashLedger:
                            break;
                        case TranDocControl.SetFocusBackToDocument:
                        case TranDocControl.FormMode:
                            {
                                // The payload must be a FormMode. In update mode focus goes to the
                                // date picker if it can be selected, otherwise to the reference
                                // number. In read mode focus goes to Add when it can take focus.
                                // Other modes only re-enable the form.
                                FormMode fm = (FormMode)(dicResult[type]);
                                this.SetFormNativeEnableState(true);
                                if (fm == FormMode.UpdateRecord)
                                {
                                    if (this.dtpDocDate.CanSelect)
                                        this.dtpDocDate.Select();
                                    else
                                        this.txtRefNo.Select();
                                }
                                else if (fm == FormMode.ReadRecord)
                                {
                                    if (this.cmdAdd.CanFocus)
                                        this.cmdAdd.Focus();
                                }
                            }
                            break;
                        default:
                            throw new Exception(type + " is not suppored in the worker");
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike startup, failures here show a message box and leave the document enabled;
                // the log entry adds the inner exception's message when present.
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Program.MDI.SetProgressMsg("Ready", false);
                this.SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        private void bgwProductBalByLocation_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread. Looks up the product's balance at the location through
            // DocumentMethods, stores it in Balance on the same argument object, and returns that
            // object as the result.
            ProductBalByLocation pbbl = (ProductBalByLocation)e.Argument;
            double dBal = DocumentMethods.GetProductBalancePUByLocation(pbbl.ProductID, pbbl.LocationID);
            pbbl.Balance = dBal;
            e.Result = pbbl;
        }
    }
}
