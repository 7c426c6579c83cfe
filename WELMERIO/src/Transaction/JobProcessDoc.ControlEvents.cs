/*
 * Runs the event handlers of a job process document form. A startup background worker opens the
 * shared `_dbh` connection, builds `_productCache` and the recent-remarks list, and reports
 * progress to the loader. Its completion handler then loads the lookup lists, builds the virtual
 * product lookup grid and shows the single document or the last record. The product lookup grid,
 * its search and its insert button all read from `_productCache`, so they depend on startup having
 * finished. A second worker fetches the details of a chosen product and fills that product row's
 * unit choices. The buttons move `_fmCurrentFormMode` between ReadRecord, AddRecord and
 * UpdateRecord and then call the shared prepare, navigate and load methods.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WELMERIO.Core.RUtil ;
using WELMERIO.Core.Util;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared.Encryption;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ComponentModel;


namespace WELMERIO.Forms.Transaction
{
    public partial class JobProcessDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region "Document specific user defined methods"

        /// <summary>
        /// Opens the product master dialog, seeded with the lookup's search text and the document
        /// date, from the product lookup's insert button. When the dialog returns OK, the product
        /// cache is reloaded and the grid's virtual row count is reset. The row found for the saved
        /// product ID is then selected, or row 0 when the lookup gives a negative index. The
        /// selection popup is reopened in every non-exception path.
        /// </summary>
        private void rcmbProducts_RComboBoxInsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvProds = this.rcmbProducts.DataGridsObject;
                dgvProds.Select();

                ProductMasterForm frm = new ProductMasterForm(true, this.dtpDocDate.Value);
                frm.Product = this.rcmbProducts.SearchTextBox.Text;

                DialogResult dlgres = frm.ShowDialog(this);

                // The wait cursor is set only after the modal dialog closes, covering the cache
                // reload; the finally block restores it.
                Cursor.Current = Cursors.WaitCursor;

                if (dlgres == DialogResult.OK)
                {
                    string lastSavedID = frm.LastSavedID.ToString();

                    // The lookup matches the dialog's LastSavedID against the cache's "PID"
                    // column. The index is taken before `ReloadCache` runs, and a negative result
                    // means no match.
                    int iPID = _productCache.GetRowSL("PID", lastSavedID);

                    _productCache.ReloadCache();
                    // After a reload, the virtual grid must be told the new total, otherwise it
                    // keeps requesting rows for the old count.
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);

                    if (_productCache.TotalRecordExists > 0)
                    {
                        try
                        {
                            if (iPID >= 0)
                            {
                                // Cell [0, iPID] is column 0 of the found row; for example, an
                                // iPID of 12 selects the first cell of row 12.
                                dgvProds[0, iPID].Selected = true;
                            }
                            else
                            {
                                dgvProds[0, 0].Selected = true;
                            }
                        }
                        catch { }
                    }
                }

                // This runs whether or not a product was saved, so cancelling the dialog still
                // brings the list back.
                this.rcmbProducts.ShowSelectionPopup();
            }
            catch (Exception e2)
            {
                Msg.ShowError(e2.Message);
                StringBuilder strb = new StringBuilder(e2.Message);
                if (e2.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(e2.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }    
        }

        /// <summary>
        /// Answers the virtual grid's search request by searching the database through the cache.
        /// The result goes back through the event args: the absolute row index (negative when
        /// nothing is found) and whether the result set includes an EOF row.
        /// </summary>
        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                int abs_row_index = this._productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);

                if (abs_row_index >= 0)
                {
                    // A successful search can change how many records the cache holds, so the
                    // grid's row count is refreshed before the found index is reported back.
                    SetVirtualProductGridRow(this._productCache.TotalRecordExists);
                }

                e.SearchResultContainsEOFRow = this._productCache.IncludeEOFRow;
                e.FoundResultRowIndex = abs_row_index;
            }
            catch (Exception e2)
            {
                Msg.ShowError(e2.Message);
                StringBuilder strb = new StringBuilder(e2.Message);
                if (e2.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(e2.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Supplies each cell value of the virtual product grid on demand. It asks the cache to
        /// load the page holding the requested absolute row, then reads that row and column from
        /// the cache's current page table.
        /// </summary>
        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While this flag is set, every cell gets an empty value and the cache is never
                // paged, so the grid can redraw without database access.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                // `LoadCachePage` maps the absolute grid row to its index inside the loaded page,
                // and `CacheDataTable` then holds that page. The row and the column therefore have
                // to be read after this call.
                int requestedPageRowIndex = this._productCache.LoadCachePage(e.RowIndex);

                DataTable tblHelper = _productCache.CacheDataTable;
                if (tblHelper.Rows.Count > 0)
                {
                    e.Value = tblHelper.Rows[requestedPageRowIndex][e.ColumnIndex];
                }
                else
                {
                    // An empty page yields an empty string instead of indexing into a table with
                    // no rows.
                    e.Value = string.Empty;
                }

            }
            catch (Exception e2)
            {
                // Errors are logged but not shown, since this handler runs once per requested cell
                // and a message box here would repeat for every cell.
                StringBuilder strb = new StringBuilder(e2.Message);
                if (e2.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(e2.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Runs on the worker thread and must not touch controls; progress text reaches the loader
        /// only through `ReportProgress`. An exception thrown here is not caught locally and
        /// arrives as e.Error in `bgwStartupInit_RunWorkerCompleted`.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(Program.ThreadSleepTime);

            this.bgwStartupInit.ReportProgress(5, "Initializing database connection...");
            _dbh = new DBH("Common Connection in Job Process Doc");
            Exception exec = null;
            // A null connection aborts startup, and the exception carries the connection error as
            // its inner exception so that the completion handler can log both messages.
            if (_dbh.GetConnection(ref exec) == null)
            {
                throw new Exception("Database error!" + "\n\n" + exec.Message + "\n\nReopening the form may resolve the issue", exec);
            }


            this.bgwStartupInit.ReportProgress(70, "Loading Product...");

            // The product cache is built on the shared `_dbh` using the configured product filter
            // and the flag for showing balances. Every later product lookup, search and cell-value
            // request reads from this object.
            this._productCache = new ProductCacheWithLocationBalance(this._dbh, this._sqlProductCacheFilter, true, this._bolShowProductBalance, 0);

            int remarksCacheSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
            // The remarks list is cached only for a positive configured size; with zero or less,
            // `_acscRemarks` is left as it was and is assigned unchanged to the remarks box on
            // completion.
            if (remarksCacheSize > 0)
            {
                this.bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                this._acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(this._dbh, "JobOrderProcess", remarksCacheSize);
            }
            this.bgwStartupInit.ReportProgress(90, "Data cache completed...");
            System.Threading.Thread.Sleep(Program.ThreadSleepTime);
        }

        /// <summary>
        /// Raised on the UI thread for each `ReportProgress` call, so it can safely update the
        /// loader with the percentage and the message passed as UserState.
        /// </summary>
        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Finishes startup on the UI thread once the worker ends. A worker error is rethrown so
        /// that it and every later initialization failure share one catch block. That block
        /// disables the document and leaves the loader visible with the warning. The finally block
        /// re-enables the form and sets focus in both outcomes.
        /// </summary>
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                // The location, employee and order-reference lists are loaded in this order, and
                // the first one that returns false stops all later setup.
                if (!this.InitLoationsFromDB())
                {
                    throw new Exception("Location initialization failed");
                }
                if (!this.InitEmployeeList())
                {
                    throw new Exception("Employee initialization failed");
                }
                if (!this.InitOrderRefList())
                {
                    throw new Exception("Order Reference initialization failed");
                }

                #region "DataGridViewColumn creation and Caption/Style setup for Product"
                DataGridView dgvProds = this.rcmbProducts.DataGridsObject;
                DataTable tblProd = this._productCache.CacheDataTable;

                Type colDT;
                int colSize = tblProd.Columns.Count;
                // The grid gets one column per column of the cache table. Headers come from the
                // DataColumn captions, so the grid's column indexes match the table's indexes used
                // in the cell-value handler.
                dgvProds.ColumnCount = colSize;
                for (int i = 0; i < colSize; i++)
                {
                    dgvProds.Columns[i].HeaderText = tblProd.Columns[i].Caption;
                    colDT = tblProd.Columns[i].DataType;
                    // Integer columns are right-aligned. Double and float columns are also given
                    // the "0.00" format, so 3.456 displays as 3.46 and 7 as 7.00.
                    if (colDT == typeof(Int32) || colDT == typeof(Int64))
                    {
                        dgvProds.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (colDT == typeof(double) || colDT == typeof(float))
                    {
                        dgvProds.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvProds.Columns[i].DefaultCellStyle.Format = "0.00";
                    }
                    if (colSize > 0)
                    {
                        dgvProds.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
                // The row count comes from the cache's total, not from the loaded page, so the
                // grid can scroll over every record while cells are fetched page by page.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);

                this.rcmbProducts.applySettings();

                if (colSize > 0)
                {
                    // Column 0 is set to Fill again after `applySettings`, so it ends in Fill mode
                    // whatever that call changed.
                    dgvProds.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                #endregion


                #region "Autocompletion and Initialization of Document Remarks"
                this.txtRemarks.AutoCompleteCustomSource = this._acscRemarks;
                #endregion


                this.PrepareRecordReadingMode();
                // In single-document mode, navigation, search, reprint and add are disabled and
                // only the document given by `_iSingleModeDocID` is loaded. Otherwise the form
                // opens on the last record.
                if (this._bolSingleDocMode)
                {
                    this.cmdGoFirst.Enabled = false;
                    this.cmdGoPrev.Enabled = false;
                    this.lblNavigation.Text = "Single Mode";
                    this.cmdGoNext.Enabled = false;
                    this.cmdGoLast.Enabled = false;
                    this.cmdFindTran.Enabled = false;
                    this.cmdReprintVoucher.Enabled = false;
                    this.cmdAdd.Enabled = false;

                    LoadDocumentByDocumentID(this._iSingleModeDocID, false);
                }
                else
                {
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }

                // The loader is hidden only on this success path; on failure it stays visible with
                // the warning message.
                this.ldrProgress.SetProgress(100, "Finalizing...");
                this.ldrProgress.Visible = false;
            }
            catch (Exception e2)
            {
                EnableDisableDocument(false);
                this.ldrProgress.ShowWarningMessage(e2.Message);
                StringBuilder strb = new StringBuilder(e2.Message);
                if (e2.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(e2.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                // Focus goes to Add when it can take focus, otherwise to Edit when it is enabled.
                // In single-document mode Add is disabled, so Edit is the one chosen there.
                if (this.cmdAdd.CanFocus)
                {
                    this.cmdAdd.Focus();
                }
                else if (this.cmdEdit.Enabled)
                {
                    this.cmdEdit.Focus();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs off the UI thread. It fills the `ProductDetailsCache` of the
        /// `SelectedProductDetails` passed as the argument with the product's detail query, then
        /// hands the same object back as the result.
        /// </summary>
        private void bgwLoadSelectedProduct_DoWork(object sender, DoWorkEventArgs e)
        {
            SelectedProductDetails selProd = (SelectedProductDetails)e.Argument;
            selProd.ProductDetailsCache = this._dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(selProd.ProductID), true);
            e.Result = selProd;
        }

        /// <summary>
        /// Applies fetched product details to the grid row recorded in `DGVRowIndex`. It sets the
        /// product item, the barcode and the unit choices, then moves focus onward from
        /// `DGVStartColIndex`. A missing or empty detail table means the product no longer exists,
        /// and the row is left untouched.
        /// </summary>
        private void bgwLoadSelectedProduct_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }

                SelectedProductDetails selProd = (SelectedProductDetails)e.Result;
                DataTable tblProdDetails = selProd.ProductDetailsCache;
                int rowIndex = selProd.DGVRowIndex;

                if (tblProdDetails == null || tblProdDetails.Rows.Count == 0)
                {
                    Msg.ShowWarning("Selected Product may no longer exists" + "\r\n\r\n" + "Please refresh Product list and then try again");
                    return;
                }

                // The product cell holds a `MyItem` with the full name and the ID. It also holds
                // the stockable and primary-purchase-unit flags, and the unit default below reads
                // the second flag back from this item.
                MyItem miProduct = new MyItem(tblProdDetails.Rows[0]["vItemFullName"].ToString(), selProd.ProductID);
                miProduct.SetDictionaryValue("Stockable", tblProdDetails.Rows[0]["bolStockable"]);
                miProduct.SetDictionaryValue("PurchaseDefaultUnitPrimary", tblProdDetails.Rows[0]["bolPurDefaultUnitPrimary"]);
                this.dgvProducts[PDC.Product, rowIndex].Value = miProduct;
                this.dgvProducts[PDC.BarcodeSearch, rowIndex].Value = tblProdDetails.Rows[0]["vBarcode"];

                // Marking the new row's current cell dirty and then clean makes the grid treat it
                // as edited, so the values just written are kept as a real row.
                if (this.dgvProducts.CurrentRow.IsNewRow)
                {
                    this.dgvProducts.NotifyCurrentCellDirty(true);
                    this.dgvProducts.NotifyCurrentCellDirty(false);
                }

                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.dgvProducts[PDC.Unit, rowIndex];
                // The unit list is rebuilt for each selection, so units of a previously chosen
                // product do not remain.
                cell.Items.Clear();

                string vUnitName = tblProdDetails.Rows[0]["vPUnitName"].ToString();
                long iUnitCode = Convert.ToInt64(tblProdDetails.Rows[0]["iPUnitCode"]);
                MyItem mi = new MyItem(vUnitName, iUnitCode);
                // The primary unit always gets a conversion factor of 1; only the secondary unit
                // takes its factor from dUnitConvFactor.
                mi.SetDictionaryValue("ConvF", 1);
                cell.Items.Add(mi);

                iUnitCode = Convert.ToInt64(tblProdDetails.Rows[0]["iSUnitCode"]);
                // A secondary unit is added only when its code differs from the primary's. For
                // example, primary code 5 and secondary code 7 give two items, and the purchase
                // flag picks index 0 when true or index 1 when false. Equal codes give one item,
                // which is then selected.
                if (mi.MyLong != iUnitCode)
                {
                    mi = new MyItem(tblProdDetails.Rows[0]["vSUnitName"].ToString(), iUnitCode);
                    mi.SetDictionaryValue("ConvF", tblProdDetails.Rows[0]["dUnitConvFactor"]);
                    cell.Items.Add(mi);

                    if (miProduct.GetDicBoolValue("PurchaseDefaultUnitPrimary"))
                    {
                        cell.Value = cell.Items[0];
                    }
                    else
                    {
                        cell.Value = cell.Items[1];
                    }
                }
                else
                {
                    cell.Value = cell.Items[0];
                }

                DocumentMethods.MoveFocusNextValidCell(this.dgvProducts, selProd.DGVStartColIndex, rowIndex);
            }
            catch (Exception e2)
            {
                Msg.ShowError(e2.Message);
                StringBuilder strb = new StringBuilder(e2.Message);
                if (e2.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(e2.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        /// <summary>
        /// Reapplies the preference style when the shared preference notifier reports a font
        /// change.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();
        }

        /// <summary>
        /// Adds the production-formula items of an order line when its Select cell is clicked. The
        /// Select cell's Tag counts how many times this has been done; a null Tag makes the cell
        /// inactive. Clicks in ReadRecord mode, on the header row, or in other columns are ignored.
        /// </summary>
        private void dgvOrderItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this._fmCurrentFormMode == FormMode.ReadRecord || e.RowIndex < 0 || e.ColumnIndex != OPC.Select || this.dgvOrderItems[e.ColumnIndex, e.RowIndex].Tag == null)
            {
                return;
            }
            MyItem mi = (MyItem)this.dgvOrderItems.Rows[e.RowIndex].Cells[OPC.Product].Value;
            if (mi == null)
            {
                return;
            }

            string pName = mi.MyString;
            long pid = mi.MyLong;

            int iSel = Convert.ToInt32(this.dgvOrderItems[e.ColumnIndex, e.RowIndex].Tag);
            // Any repeat add always asks, showing the count: a Tag of 1 reads "added 1 time" and
            // becomes 2 on success. A first add asks only when confirmation is turned on.
            if (iSel > 0)
            {
                if(Msg.AskQuestion("The items in the production formula for " + pName + " has already been added " + iSel + (iSel == 1 ? " time" : " times") + "\r\n\r\nAre you sure to add it again?") != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                if (this.chkConfirmation.Checked && Msg.AskQuestion("Are you sure to add items in the production formula for " + pName + "?") != DialogResult.Yes)
                {
                    return;
                }
            }

            // The quantity comes from the Qty cell's Tag, not from its displayed value. The row's
            // back colour is passed on along with it.
            double dQty = Convert.ToDouble(this.dgvOrderItems.Rows[e.RowIndex].Cells[OPC.Qty].Tag);
            Color clrBackColor = this.dgvOrderItems.Rows[e.RowIndex].DefaultCellStyle.BackColor;

            if (AddProductionFormulaItems(pid, dQty, clrBackColor))
            {
                // The count is raised only when the items were actually added, so a failed add
                // does not count toward the repeat warning.
                this.dgvOrderItems[e.ColumnIndex, e.RowIndex].Tag = ++iSel;
            }
        }

        /// <summary>
        /// Shared Enter-key handler: moves to the next tab stop within the sender's parent,
        /// including nested controls and wrapping at the end. Suppressing the key press keeps the
        /// Enter from reaching the control.
        /// </summary>
        private void anyControl_FocusMoveNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                (sender as Control).Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter in the remarks box moves straight to the first cell of the products grid instead
        /// of the next control.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.dgvProducts.Focus();
                this.dgvProducts.Rows[0].Cells[0].Selected = true;
                e.SuppressKeyPress = true;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Save and Save & Print share `SaveDocument`; only the Save & Print button passes
            // true.
            SaveDocument(false);
        }

        private void cmdSavePrint_Click(object sender, EventArgs e)
        {
            SaveDocument(true);
        }

        /// <summary>
        /// Insert and delete row are enabled only while adding or editing and only when the
        /// products grid has a selected cell.
        /// </summary>
        private void ctxmnuProductDGV_Opening(object sender, CancelEventArgs e)
        {
            bool bolEnableControl = (this._fmCurrentFormMode != FormMode.ReadRecord) && (this.dgvProducts.SelectedCells.Count > 0);

            this.tsmiProdDGVInsertRow.Enabled = bolEnableControl;
            this.tsmiProdDGVDelRow.Enabled = bolEnableControl;
        }

        private void tsmiProdDGVInsertRow_Click(object sender, EventArgs e)
        {
            // The menu acts only when it was opened over the products grid.
            if (ctxmnuProductDGV.SourceControl == dgvProducts)
            {
                InsertRowBeforeCurrentStockEntry();
            }
        }

        private void tsmiProdDGVDelRow_Click(object sender, EventArgs e)
        {
            if (ctxmnuProductDGV.SourceControl == dgvProducts)
            {
                // Whether the delete asks first follows the confirmation checkbox.
                DeleteCurrentProductRow(this.chkConfirmation.Checked);
            }
        }

        private void tsmiOtherDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.dgvOrderItems);
        }

        private void tsmiProdDGVExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.dgvProducts);
        }

        /// <summary>
        /// Switches to AddRecord once the components are initialized from the database, and
        /// disables the document if that fails. The date picker is bounded to the financial year
        /// before its Value is set, since a DateTimePicker rejects a value outside
        /// MinDate..MaxDate.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (InitComponetFromDBIfRequired(FormMode.AddRecord))
            {
                _fmCurrentFormMode = FormMode.AddRecord;
                PrepareComponentsCurrentMode();

                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                this.dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                // The lock check uses today's date. Without the date-change privilege, adding is
                // refused and the form goes back to reading the last record. With the privilege,
                // the lock label stays visible and a warning is shown when confirmation is on,
                // because the date must still be moved out of the locked period.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    this.lblTranPeriodLockMsg.Visible = true;
                    if (!_bolDateChangePrivilegeAvailable)
                    {
                        Msg.ShowWarning("Transaction Period Locked" + "\r\n\r\n" + "New document cannot be added");
                        // Cancel the 'Add New' operation while keeping the existing document intact
                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (this.chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period" + "\r\n\r\n" + "New document cannot be saved without a valid date");
                    }

                }
                else
                {
                    this.lblTranPeriodLockMsg.Visible = false;
                }

                // The first field to get focus is the date when the user may change it, otherwise
                // the location.
                if (_bolDateChangePrivilegeAvailable)
                {
                    this.dtpDocDate.Select();
                }
                else
                {
                    this.cmbLocation.Select();
                }
            }
            else
            {
                EnableDisableDocument(false);
            }
        }

        /// <summary>
        /// Same setup as Add but in UpdateRecord mode; the document's existing date is kept and
        /// only the financial-year bounds are applied.
        /// </summary>
        private void cmdEdit_Click(object sender, System.EventArgs e)
        {
            if (this.InitComponetFromDBIfRequired(FormMode.UpdateRecord))
            {
                _fmCurrentFormMode = FormMode.UpdateRecord;
                this.PrepareComponentsCurrentMode();

                this.dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                this.dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();

                if (_bolDateChangePrivilegeAvailable)
                {
                    this.dtpDocDate.Select();
                }
                else
                {
                    this.cmbLocation.Select();
                }
            }
            else
            {
                EnableDisableDocument(false);
            } 
        }
        
        /// <summary>
        /// Abandons the current add or edit. In single-document mode the form simply closes. A
        /// cancelled add returns to the last record. A cancelled edit reloads the same document ID
        /// from the number box's Tag, dropping the unsaved changes.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (this.chkConfirmation.Checked && Msg.AskQuestion("Are you sure to cancel current operation?") != DialogResult.Yes)
            {
                return;
            }

            if (this._bolSingleDocMode)
            {
                this.Close();
                return;
            }

            txtDocNo.Select();
            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                // Cancel the 'Add New' operation while keeping the existing document intact
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                this.NavigateRecord(RecordNavigation.MoveLast, false);
                cmdAdd.Focus();
            }
            else if (this._fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // Cancel the 'Edit' operation while keeping the existing document intact
                long iVNo = Convert.ToInt64(txtDocNo.Tag);
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                LoadDocumentByDocumentID(iVNo, true);
                cmdAdd.Focus();
            }
        }

        private void cmdGoFirst_Click(object sender, EventArgs e)
        {
            // The navigation buttons pass the confirmation checkbox to `NavigateRecord`, while
            // startup and cancel pass false.
            this.NavigateRecord(RecordNavigation.MoveFirst, this.chkConfirmation.Checked);
        }

        private void cmdGoPrev_Click(object sender, EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MovePrevious, this.chkConfirmation.Checked);
        }

        private void cmdGoNext_Click(object sender, EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MoveNext, this.chkConfirmation.Checked);
        }

        private void cmdGoLast_Click(object sender, EventArgs e)
        {
            this.NavigateRecord(RecordNavigation.MoveLast, this.chkConfirmation.Checked);
        }

        /// <summary>
        /// The search dialog is created and its handler subscribed only on first use, then reused
        /// on later clicks. It opens just below the Find button: a button at screen point (400,120)
        /// that is 25 high places the dialog at (400,145).
        /// </summary>
        private void cmdFindTran_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this._frmDocSearch == null)
                {
                    this._frmDocSearch = new DocumentSearch("Doc.No", this._theme, new DocSearchFilter[] { this._docSearchFilterDocNo, this._docSearchFilterDocDate, this._docSearchFilterDocParty, this._docSearchFilterDocJobDocID, this._docSearchFilterDocSaleDocShowID});
                    this._frmDocSearch.DocSearchEventHandler += new DocumentSearch.DocSearchHandler(DocSearch_DocSearchEventHandler);
                }
                Point pt = new Point();
                pt = this.cmdFindTran.PointToScreen(pt);
                pt.Y += this.cmdFindTran.Size.Height;

                this._frmDocSearch.Location = pt;
                if (this._frmDocSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long iDSVNo = _frmDocSearch.SelectedDocID;
                    // Only a positive selected ID loads a document, so a search that returns 0
                    // leaves the current one on screen.
                    if (iDSVNo > 0)
                    {
                        LoadDocumentByDocumentID(iDSVNo, true);
                    }
                }
            }
            catch (Exception e2)
            {
                Msg.ShowError(e2.Message);
                StringBuilder strb = new StringBuilder(e2.Message);
                if (e2.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(e2.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void cmdVoucherPrintPreview_Click(object sender, System.EventArgs e)
        {
            // The document ID lives in the number box's Tag. `Convert.ToInt64` turns a null Tag
            // into 0, which is rejected as invalid here.
            long iVNo = Convert.ToInt64(txtDocNo.Tag);
            if (iVNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(iVNo, true);
        }

        private void cmdReprintVoucher_Click(object sender, System.EventArgs e)
        {
            long iVNo = Convert.ToInt64(txtDocNo.Tag);
            if (iVNo < 1)
            {
                Msg.ShowWarning("Invalid Document Number");
                return;
            }

            PrintOrDisplayVoucher(iVNo, false);
        }

        /// <summary>
        /// Deletes the shown document and marks its job order as unprocessed. Both the document ID
        /// in the Tag and the order ID in the order lookup's Text3 must be non-zero, or it returns
        /// silently. The conditions short-circuit, so the order ID is parsed only when a document
        /// ID exists.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            long iVNo = 0;
            long iOVNo = 0;
            string sDocNo = txtDocNo.Text;
            if (txtDocNo.Tag == null
                || ((iVNo = Convert.ToInt64(txtDocNo.Tag.ToString())) == 0)
                || ((iOVNo = Convert.ToInt64(this.rcmbOrderNo.Text3)) == 0))
            {
                return;
            }


            string sMsg = string.Format("Are you sure to delete the Document No. {0} and mark the Order Document No. {1} as unprocessed?", sDocNo, this.rcmbOrderNo.Text1);
            // This question is always asked, whatever the confirmation checkbox says; the checkbox
            // controls only the success message.
            if (Msg.AskQuestion(sMsg) != DialogResult.Yes)
            {
                return;
            }

            if (DeleteOrderProcessDocument(iVNo, iOVNo))
            {
                if (this.chkConfirmation.Checked)
                {
                    Msg.ShowInfo("The Job Process Document No. " + sDocNo + " is deleted");
                }

                if (_bolSingleDocMode)
                {
                    // Close a document opened in 'Single Doc Mode' after it is deleted
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                else
                {
                    if (_bolShowProductBalance)
                    {
                        // Product balances are reloaded only when they are shown. The order list
                        // is then refreshed, since the order's processed state has changed.
                        ReloadFirstPageProductCache();
                    }
                    InitOrderRefList();
                    _fmCurrentFormMode = FormMode.ReadRecord;
                    PrepareComponentsCurrentMode();
                    // The deleted ID is put back in the Tag so that `NavigateRecord` with
                    // MoveNextOrLast can move from its position to the next or the last document.
                    this.txtDocNo.Tag = iVNo.ToString();
                    NavigateRecord(RecordNavigation.MoveNextOrLast, false);
                    this.cmdAdd.Focus();
                }
            }
        }

        /// <summary>
        /// Down opens the order popup, and Enter moves on to the next control; both keys are kept
        /// from reaching the control.
        /// </summary>
        private void rcmbOrderNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                rcmbOrderNo.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.rcmbOrderNo.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }
                
        private void rcmbOrderNo_Enter(object sender, EventArgs e)
        {
            this.rcmbOrderNo.ShowSelectionPopup();
        }

        /// <summary>
        /// Copies the chosen order row into the lookup: Text1 gets the displayed number, Text2 the
        /// second column and Text3 the numeric ID used by delete. It then loads that order's items
        /// and opens the employee popup.
        /// </summary>
        private void rcmbOrderNo_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                if (this.rcmbOrderNo.DataGridsObject.RowCount >= 1)
                {
                    string colValVNo = MyCore.Trim(this.rcmbOrderNo.DataGridsObject.SelectedRows[0].Cells[0].FormattedValue);
                    // A blank first cell resets the lookup to "J00000", "N/A" and "0" and clears
                    // the order items. With Text3 at "0", delete returns without doing anything.
                    if (colValVNo.Length > 0)
                    {
                        long orderVNo = Convert.ToInt64(this.rcmbOrderNo.DataGridsObject.SelectedRows[0].Cells[0].Value);
                        this.rcmbOrderNo.Text1 = colValVNo;
                        this.rcmbOrderNo.Text2 = MyCore.Trim(this.rcmbOrderNo.DataGridsObject.SelectedRows[0].Cells[1].Value);
                        this.rcmbOrderNo.Text3 = orderVNo.ToString();
                        SetJobOrderItems(orderVNo);

                        this.rcmbEmployee.ShowSelectionPopup();
                    }
                    else
                    {
                        this.rcmbOrderNo.Text1 = "J00000";
                        this.rcmbOrderNo.Text2 = "N/A";
                        this.rcmbOrderNo.Text3 = "0";
                        this.dgvOrderItems.Rows.Clear();
                    }

                }


            }
            catch (Exception e2)
            {
                StringBuilder strb = new StringBuilder(e2.Message);
                if (e2.InnerException != null)
                {
                    strb.AppendLine();
                    strb.AppendLine(e2.InnerException.Message);
                }
                Program.LogEvent(strb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The search message and text are always cleared and the search box is hidden,
                // even when loading the order fails.
                this.rcmbOrderNo.SetSearchMessage("", Color.Blue);
                this.rcmbOrderNo.SearchTextBox.Text = "";
                this.rcmbOrderNo.SearchTextBox.Visible = false;
            } 
        }

        /// <summary>
        /// The options button reloads the order reference list from the database.
        /// </summary>
        private void rcmbOrderNo_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            InitOrderRefList();
        }

        /// <summary>
        /// Same key handling as the order lookup: Down opens the employee popup and Enter moves on,
        /// with both keys suppressed.
        /// </summary>
        private void rcmbEmployee_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                rcmbEmployee.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.rcmbEmployee.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        /// <summary>
        /// The options button reloads the employee list.
        /// </summary>
        private void rcmbEmployee_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            this.InitEmployeeList();
        }

        private void rcmbEmployee_Enter(object sender, EventArgs e)
        {
            this.rcmbEmployee.ShowSelectionPopup();
        }      
        /// <summary>
        /// Prints or previews a voucher using the configured template and copy count. When
        /// prompting is on, the copy count is asked for and prefilled with the configured count,
        /// and cancelling aborts printing.
        /// </summary>
        private void PrintOrDisplayVoucher(long iActualDoc, bool bolPreviewOnly = false)
        {
            int iCopyCount;

            // When prompting is enabled, the copy count is asked for, prefilled with the configured
            // count. Cancelling it aborts printing entirely.
            if (CachedCompanySetting.Default.ProcessVoucherPromptPrintCopy)
            {
                Core.Util.Forms.NumberSelectionDialog frmPrintCopy = new Core.Util.Forms.NumberSelectionDialog();

                frmPrintCopy.ResultValue = CachedCompanySetting.Default.ProcessVoucherPrintCopy;
                if (frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                {
                    iCopyCount = Convert.ToInt32(frmPrintCopy.ResultValue);
                }
                else
                    return;
            }
            else
                iCopyCount = CachedCompanySetting.Default.ProcessVoucherPrintCopy;

            // Preview passes false as the final argument, while the print call leaves that
            // argument at its default.
            if (bolPreviewOnly)
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.ProcessVoucherTemplateFile, DocumentType.OrderProcess, false);
            else
                DocumentMethods.PrintOrDisplayVoucher(iActualDoc, iCopyCount, CachedCompanySetting.Default.ProcessVoucherTemplateFile, DocumentType.OrderProcess);
        }
    }
}
