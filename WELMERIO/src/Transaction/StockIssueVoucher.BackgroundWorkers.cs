/*
 * Runs the stock issue voucher form's slow data loads on BackgroundWorker threads and applies the
 * results on the UI thread, along with a few small UI event handlers. Each DoWork handler queries
 * the database and returns its data through e.Result or a form field, and the matching
 * RunWorkerCompleted handler binds that data to controls. The startup worker opens the shared _dbh
 * connection and fills _productCache and _acscRemarks. Later workers (selected product, control
 * reload, negative stock check) read that state, so they depend on startup having finished. Errors
 * thrown in DoWork come back as e.Error and are rethrown into each completed handler's catch,
 * which reports and logs them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockIssueVoucher : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region Start Up Background Worker methods

        /// <summary>
        /// Runs off the UI thread, so it touches no controls and reports progress instead. Data for
        /// four controls is gathered into a ControlInitRef list returned through e.Result. The
        /// product cache and remarks go into fields. Progress rises from 5 to 90, and the completed
        /// handler sets 100.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(Program.ThreadSleepTime);

            #region releated to DBConnecion
            // set db connection
            bgwStartupInit.ReportProgress(05, "Initializing database connection...");
            // _dbh stays open for the form and is also used by bgwLoadSelectedProduct_DoWork and
            // by the product cache built below.
            _dbh = new DBH("Common Connection in Stock Issue Voucher");
            Exception ex = null;
            // A null connection counts as failure, and the message of the exception passed back by
            // ref goes into the thrown one. The exception reaches
            // bgwStartupInit_RunWorkerCompleted as e.Error, so no control is bound.
            if (_dbh.GetConnection(ref ex) == null)
                throw new Exception("Database error!\n\n" + ex.Message + "\n\nReopening the form may resolve the issue", ex);
            #endregion

            // Capacity 4 matches the four entries added below: location, document ledger, row
            // ledger and cost center.
            List<ControlInitRef> initRef = new List<ControlInitRef>(4);
            /* ControlRef will store initial data pushed to it and during complete operation will
             * do data binding with initial data
             */

            #region Load Location
            bgwStartupInit.ReportProgress(20, "Loading Locations...");
            ControlInitRef controlRef = new ControlInitRef(ControlInitRef.SupportedControls.LocationList);
            controlRef.ControlDT = GetLocationDataTable();
            initRef.Add(controlRef);
            #endregion

            #region Load Document ledger
            bgwStartupInit.ReportProgress(40, "Loading Document Ledger...");
            controlRef = new ControlInitRef(ControlInitRef.SupportedControls.DocLevelLedger);
            controlRef.ControlDT = GetDocLevelLedgerDataTable();
            initRef.Add(controlRef);
            #endregion

            #region Load Products
            bgwStartupInit.ReportProgress(60, "Loading Product...");
            // The product cache is not put in initRef. It is kept in _productCache and read in the
            // completed handler through CacheDataTable and TotalRecordExists. It needs _dbh, so it
            // must come after the connection step.
            _productCache = new ProductCacheWithLocationBalance(_dbh, _sqlProductCacheFilter, true, _bolShowProductBalance, 0);
            #endregion

            #region Load Row ledger
            bgwStartupInit.ReportProgress(70, "Loading Row Ledger...");
            controlRef = new ControlInitRef(ControlInitRef.SupportedControls.RowLevelLedger);
            controlRef.ControlDT = GetRowLevelLedgerDataTable();
            initRef.Add(controlRef);
            #endregion

            #region Load Cost Center
            bgwStartupInit.ReportProgress(80, "Loading Cost Center...");
            controlRef = new ControlInitRef(ControlInitRef.SupportedControls.CostCenterList);
            controlRef.ControlDT = GetCostCenterDataTable();
            initRef.Add(controlRef);
            #endregion

            #region Load Recent Remarks
            // Remarks are cached only when the setting is above zero. Otherwise _acscRemarks is
            // left as it was, yet the completed handler still assigns it to txtRemarks.
            int recentRemarksSetting = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
            if (recentRemarksSetting > 0)
            {
                bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(_dbh, "IssueVoucherDoc", recentRemarksSetting);
            }
            #endregion
            bgwStartupInit.ReportProgress(90, "Data cache completed...");
            // Reached only when no step above threw, so the completed handler gets either this
            // list or an error.
            e.Result = initRef;
            Thread.Sleep(Program.ThreadSleepTime);
        }

        /// <summary>
        /// Runs on the UI thread. UserState is never null here because every ReportProgress call in
        /// this file passes a message.
        /// </summary>
        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// On the UI thread, binds the four control tables, builds the product drop-down columns
        /// and then picks the record to show. Any failure, including a rethrown worker error,
        /// disables the document and shows the message on the loader. The finally block still
        /// re-enables the form and sets focus.
        /// </summary>
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                #region bgwStartupInit background worker error checking
                // Rethrowing sends worker failures to the same catch. It also stops the code from
                // reading e.Result, which throws when Error is set.
                if (e.Error != null)
                    throw e.Error;
                #endregion

                // Uses the same switch as bgwLoadControlData_RunWorkerCompleted. An enum value
                // without a case is skipped.
                foreach (ControlInitRef item in (List<ControlInitRef>)e.Result)
                {
                    switch (item.ControlRef)
                    {
                        case ControlInitRef.SupportedControls.DocLevelLedger:
                            SetDocumentLevelLedger(item.ControlDT);
                            break;
                        case ControlInitRef.SupportedControls.LocationList:
                            SetLocationList(item.ControlDT);
                            break;
                        case ControlInitRef.SupportedControls.RowLevelLedger:
                            SetRowLevelLedger(item.ControlDT);
                            break;
                        case ControlInitRef.SupportedControls.CostCenterList:
                            SetCostCenterData(item.ControlDT);
                            break;
                    }
                }

                #region Load Products
                DataGridView dgvReference = rcmbProducts.DataGridsObject;
                DataTable productsDT = _productCache.CacheDataTable;

                // setting Columns in RComboBox
                int colCount = productsDT.Columns.Count;
                // Grid columns map one-to-one by index to the cache table's columns, so column i
                // shows the caption of table column i.
                dgvReference.ColumnCount = colCount;
                for (int colIndex = 0; colIndex < colCount; colIndex++)
                {
                    dgvReference.Columns[colIndex].HeaderText = productsDT.Columns[colIndex].Caption;

                    Type thisColType = productsDT.Columns[colIndex].DataType;
                    // Integer columns are right-aligned. Floating-point columns are right-aligned
                    // and shown with two decimals, so 3.456 appears as 3.46. Other types keep the
                    // default style.
                    if (thisColType == typeof(int) || thisColType == typeof(long))
                    {
                        dgvReference.Columns[colIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (thisColType == typeof(double) || thisColType == typeof(float))
                    {
                        dgvReference.Columns[colIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvReference.Columns[colIndex].DefaultCellStyle.Format = "0.00";
                    }
                }

                // setting the vitual count in DGV
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                rcmbProducts.applySettings();
                // The guard makes sure Columns[0] exists before setting it to fill the remaining
                // width.
                if (colCount > 0)
                    dgvReference.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                #endregion

                #region Remarks
                txtRemarks.AutoCompleteCustomSource = _acscRemarks;
                #endregion

                #region Navigation settings
                // Single mode shuts off navigation, find, reprint and add, and loads only
                // _iSingleModeDocID. Otherwise the form opens at the last record.
                PrepareRecordReadingMode();
                if (_bolSingleDocMode)
                {
                    // disableing the Navigation control
                    cmdGoFirst.Enabled = false;
                    cmdGoPrev.Enabled = false;
                    lblNavigation.Text = "Single Mode";
                    cmdGoNext.Enabled = false;
                    cmdGoLast.Enabled = false;
                    cmdFindTran.Enabled = false;
                    cmdReprintVoucher.Enabled = false;

                    // disabling the add button in single mode
                    cmdAdd.Enabled = false;

                    // load the document here
                    LoadDocumentByDocumentID(_iSingleModeDocID, false);
                }
                else
                {
                    // go to last record
                    NavigateRecord(RecordNavigation.MoveLast, false);
                }
                #endregion

                // The loader is hidden only on success. On failure it stays visible with the
                // warning text.
                ldrProgress.SetProgress(100, "Finalizing...");
                ldrProgress.Visible = false;
            }
            catch (Exception ex)
            {
                #region error handling of bgwStartupInit_RunWorkerCompleted
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(ex.Message);
                StringBuilder errMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(ex.InnerException.Message);
                }
                // The log entry holds the outer message plus one level of inner message, tagged
                // with this method and class name.
                Program.LogEvent(errMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                #endregion
            }
            finally
            {
                // Runs on success and failure alike. After a failure the form is re-enabled, but
                // the document area stays disabled by EnableDisableDocument(false).
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                // If Add cannot take focus, for example in single mode where it was disabled,
                // focus falls back to Edit when Edit is enabled.
                if (cmdAdd.CanFocus)
                    cmdAdd.Focus();
                else if (cmdEdit.Enabled)
                    cmdEdit.Focus();

                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region Product product details laod on selection
        /// <summary>
        /// e.Argument is a SelectedProductDetails carrying ProductID and the grid row. The product
        /// query runs here on _dbh, and the same object is passed back with ProductDetailsCache
        /// filled.
        /// </summary>
        private void bgwLoadSelectedProduct_DoWork(object sender, DoWorkEventArgs e)
        {
            SelectedProductDetails txnDetails = (SelectedProductDetails)e.Argument;
            // GET PRODUCT INFO IN CACHE
            txnDetails.ProductDetailsCache = _dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(txnDetails.ProductID),true);
            e.Result = txnDetails;
        }
        /// <summary>
        /// Fills the grid row at DGVRowIndex in this order: product item, barcode, unit list, rate
        /// and amount. Then it moves focus to the next cell that is not skipped.
        /// </summary>
        private void bgwLoadSelectedProduct_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                #region bgwLoadSelectedProduct background worker error checking
                if (e.Error != null)
                    throw e.Error;
                #endregion
                // set data
                SelectedProductDetails txnDetails = (SelectedProductDetails)e.Result;
                DataTable productInfoDT = txnDetails.ProductDetailsCache;
                int rowIndex = txnDetails.DGVRowIndex;

                // the data could be null because product may not exist at the time of loading remote database
                if (productInfoDT == null || productInfoDT.Rows.Count == 0)
                {
                    Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
                    return;
                }

                #region PRODUCT-------------------------------------
                // select row stuff
                MyItem newProd = new MyItem(productInfoDT.Rows[0]["vItemFullName"].ToString(), txnDetails.ProductID);
                newProd.SetDictionaryValue("PurchaseDefaultUnitPrimary", productInfoDT.Rows[0]["bolPurDefaultUnitPrimary"]);
                newProd.SetDictionaryValue("Stockable", productInfoDT.Rows[0]["bolStockable"]);
                dgvProducts[PDC.Product, rowIndex].Value = newProd;

                dgvProducts[PDC.BarcodeSearch, rowIndex].Value = productInfoDT.Rows[0]["vBarcode"];

                #region checking last row creation
                // Marks the current cell dirty and then clean so that a product picked on the
                // grid's new row is treated as an edit of that row. This checks CurrentRow, not
                // rowIndex.
                if (dgvProducts.CurrentRow.IsNewRow)
                {
                    dgvProducts.NotifyCurrentCellDirty(true);
                    dgvProducts.NotifyCurrentCellDirty(false);
                }
                #endregion
                #endregion

                #region UNITS---------------------------------------
                DataGridViewComboBoxCell cmbUnitsCell = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, rowIndex];
                // Clearing stops a reselected product from keeping the previous product's units.
                cmbUnitsCell.Items.Clear();

                // primary unit
                string primaryUnitName = productInfoDT.Rows[0]["vPUnitName"].ToString();
                Int64 tempCode = Convert.ToInt64(productInfoDT.Rows[0]["iPUnitCode"]);
                MyItem unit1 = new MyItem(primaryUnitName, tempCode);
                // ConvF is the number of primary units per unit: 1 here, and dUnitConvFactor for
                // the secondary unit. bgwNegativeStockCheck_RunWorkerCompleted uses it to convert
                // row quantities.
                unit1.SetDictionaryValue("ConvF", 1);
                cmbUnitsCell.Items.Add(unit1);

                // secondary unit
                tempCode = Convert.ToInt64(productInfoDT.Rows[0]["iSUnitCode"]);
                // The secondary unit is added only when its code differs from the primary. For
                // example, if both codes are 5, the list holds one item and that item is selected.
                if (unit1.MyLong != tempCode)
                {
                    MyItem unit2 = new MyItem(productInfoDT.Rows[0]["vSUnitName"].ToString(), tempCode);
                    unit2.SetDictionaryValue("ConvF", productInfoDT.Rows[0]["dUnitConvFactor"]);
                    cmbUnitsCell.Items.Add(unit2);

                    // setting default Unit
                    if (newProd.GetDicBoolValue("PurchaseDefaultUnitPrimary")) // set default unit as primary
                    {
                        cmbUnitsCell.Value = cmbUnitsCell.Items[0];
                    }
                    else
                    {
                        cmbUnitsCell.Value = cmbUnitsCell.Items[1];
                    }
                }
                else // no default unit
                {
                    cmbUnitsCell.Value = cmbUnitsCell.Items[0];
                }
                #endregion

                #region RATE----------------------------------------
                // set Rate in cell
                double rate = Convert.ToDouble(productInfoDT.Rows[0]["dPurchaseRate"]);
                // The rate is stored as text with two decimals, so 12.5 becomes "12.50".
                dgvProducts[PDC.Rate, rowIndex].Value = rate.ToString("0.00");
                #endregion

                #region TOTAL AMOUNT--------------------------------
                // The amount uses the quantity already in the row. For example, quantity 4 at rate
                // 12.5 gives "50.00". An empty quantity cell converts to 0 and gives "0.00".
                double quantityValue = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIndex].Value);
                dgvProducts[PDC.Amount, rowIndex].Value = (quantityValue * rate).ToString("0.00");
                #endregion

                #region SELECTION COMPLETED- GOING TO NEXT VALULE TYPE CELL-----
                // Starts from DGVStartColIndex and skips the columns flagged in
                // _bolArrIssueColSkip, which the DGV skip submenu sets.
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, txnDetails.DGVStartColIndex, rowIndex, _bolArrIssueColSkip);
                #endregion
            }
            catch (Exception ex)
            {
                #region error handling of bgwLoadSelectedProduct_RunWorkerCompleted

                Msg.ShowError(ex.Message);
                StringBuilder errMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                #endregion
            }
        }
        #endregion

        #region Load Control Data
        /// <summary>
        /// Reloads only the controls named in the argument list and returns that same list with
        /// each ControlDT replaced. Entries without a matching case are returned unchanged.
        /// </summary>
        private void bgwLoadControlData_DoWork(object sender, DoWorkEventArgs e)
        {
            List<ControlInitRef> toLoadControls = (List<ControlInitRef>)e.Argument;
            foreach (ControlInitRef controlItem in toLoadControls)
            {
                switch (controlItem.ControlRef)
                {
                    case ControlInitRef.SupportedControls.DocLevelLedger:
                        controlItem.ControlDT = GetDocLevelLedgerDataTable();
                        break;
                    case ControlInitRef.SupportedControls.LocationList:
                        controlItem.ControlDT = GetLocationDataTable();
                        break;
                    case ControlInitRef.SupportedControls.RowLevelLedger:
                        controlItem.ControlDT = GetRowLevelLedgerDataTable();
                        break;
                    case ControlInitRef.SupportedControls.CostCenterList:
                        controlItem.ControlDT = GetCostCenterDataTable();
                        break;
                }
            }
            e.Result = toLoadControls;
        }

        /// <summary>
        /// Binds the reloaded tables the same way startup does. The finally block resets the status
        /// message and re-enables the form, whether or not binding failed.
        /// </summary>
        private void bgwLoadControlData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                #region bgwLoadControlData background worker error checking
                if (e.Error != null)
                    throw e.Error;
                #endregion

                // set each controls' iniit data
                foreach (ControlInitRef item in (List<ControlInitRef>)e.Result)
                {
                    switch (item.ControlRef)
                    {
                        case ControlInitRef.SupportedControls.DocLevelLedger:
                            SetDocumentLevelLedger(item.ControlDT);
                            break;
                        case ControlInitRef.SupportedControls.LocationList:
                            SetLocationList(item.ControlDT);
                            break;
                        case ControlInitRef.SupportedControls.RowLevelLedger:
                            SetRowLevelLedger(item.ControlDT);
                            break;
                        case ControlInitRef.SupportedControls.CostCenterList:
                            SetCostCenterData(item.ControlDT);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                #region error handling of bgwLoadControlData_RunWorkerCompleted

                Msg.ShowError(ex.Message);
                StringBuilder errMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                #endregion
            }
            finally
            {
                #region finalizing steps of bgwLoadControlData_RunWorkerCompleted
                Program.MDI.SetProgressMsg("Ready", false);
                SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
                #endregion
            }
        }
        #endregion

        #region Check Negative Stock at Location
        /// <summary>
        /// A missing or wrong-typed argument leaves e.Result null, and the completed handler then
        /// does nothing. The balance is fetched in primary units for the product and location,
        /// passing the issue voucher type and chk.DocID.
        /// </summary>
        private void bgwNegativeStockCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            RowLevelStockCheckParam chk = e.Argument as RowLevelStockCheckParam;
            if (chk == null)
                return;

            chk.AvailableBalancePUByLocation = DocumentMethods.GetProductBalancePUByLocation(chk.ProductID, chk.LocationID, DocumentType.IssueVoucher.ToString(), chk.DocID);
            e.Result = chk;
        }

        /// <summary>
        /// The result is dropped if it is stale: the row index no longer exists, the row's product
        /// has changed, or the selected location differs from the one that was checked. Otherwise
        /// the quantities of every row with this product are summed in primary units and compared
        /// with the fetched balance.
        /// </summary>
        private void bgwNegativeStockCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null || e.Result == null)
                    return;

                RowLevelStockCheckParam chk = e.Result as RowLevelStockCheckParam;
                if (chk == null || chk.RowIndex > dgvProducts.RowCount - 1)
                    return;

                // loop through current row to calculate the issued vale
                double stockUsage = 0;
                double tempRValue, tempConvFactor;
                Int64 validLocationID = chk.LocationID;
                Int64 validProductID = chk.ProductID;

                MyItem tempProduct = dgvProducts[PDC.Product, chk.RowIndex].Value as MyItem;
                if (tempProduct == null || tempProduct.MyLong != chk.ProductID)
                    return;

                tempProduct = cmbLocation.SelectedItem as MyItem;
                if (tempProduct == null || tempProduct.MyLong != validLocationID)
                    return;

                for (int rowIndex = 0; rowIndex < dgvProducts.Rows.Count; rowIndex++)
                {
                    tempProduct = dgvProducts[PDC.Product, rowIndex].Value as MyItem;
                    if (tempProduct != null && tempProduct.MyLong == validProductID)
                    {
                        MyItem tempUnit = dgvProducts[PDC.Unit, rowIndex].Value as MyItem;
                        if (tempUnit != null)
                        {
                            // A factor above 1 converts secondary units to primary units;
                            // otherwise the quantity is used unchanged. For example, 2 units with
                            // ConvF 12 count as 24. The quantity is read from the displayed text
                            // of the cell.
                            tempConvFactor = tempUnit.GetDicDoubleValue("ConvF");
                            tempRValue = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIndex].FormattedValue);
                            if (tempConvFactor > 1)
                                tempRValue = tempRValue * tempConvFactor;

                            stockUsage += tempRValue;
                        }
                    }
                }

                // Rounded to three decimals before the sign test. For example, available 10 and
                // usage 10.0004 give -0.0004, which rounds to 0 and raises no warning. Available
                // 10 and usage 12 give -2, which raises one.
                double finalValue = Math.Round(chk.AvailableBalancePUByLocation - stockUsage, 3);
                if (finalValue >= 0)
                    return;

                #region notify and resets
                // The quantity cell is colored only when this row's own quantity is positive. The
                // warning message is shown in both cases.
                if (Convert.ToDouble(dgvProducts[PDC.QuantityValue, chk.RowIndex].FormattedValue) > 0)
                    DGVUtil.ApplyWarningCellColor(dgvProducts[PDC.QuantityValue, chk.RowIndex]);

                // show warning
                StringBuilder warningMsg = new StringBuilder();
                warningMsg.AppendFormat("Balance getting Negative by    {0} {1}\r\n\r\n", finalValue, chk.PrimaryUnitName);
                warningMsg.AppendFormat("Product: {0}\r\n", chk.ProductName);
                warningMsg.AppendFormat("Location: {0}\r\n", chk.LocationName);
                warningMsg.AppendFormat("Available: {0} {1}\r\n", chk.AvailableBalancePUByLocation, chk.PrimaryUnitName);
                warningMsg.AppendFormat("Document Usage: {0} {1}\r\n", stockUsage, chk.PrimaryUnitName);
                Msg.ShowWarning(warningMsg.ToString());

                // set focus to the qty cell
                if (dgvProducts.CurrentCell == null) // current cell is empty if form is closed as soon as this method compltes work
                    return;

                dgvProducts.CurrentCell = dgvProducts[PDC.QuantityValue, chk.RowIndex];
                dgvProducts.Focus();
                #endregion
            }
            catch
            {
            }
        }
        #endregion
        #region Misc
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }
        /// <summary>
        /// Enter moves to the next tab-stop control in the sender's parent, wrapping around and
        /// including nested controls. SuppressKeyPress keeps the Enter key from reaching the
        /// control.
        /// </summary>
        private void AnyControl_FocusMoveNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                (sender as Control).Parent.SelectNextControl(ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The lock message shows only when period locking is enabled and the chosen date falls
            // in the locked period.
            lblTranPeriodLockMsg.Visible = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                                           WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);
        }

        #region DGV Skip
        private void tsmiIssueDGVSkipColSetBySubMenu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem temp = sender as ToolStripMenuItem;
            // The submenu item's position is used as the array index, so the order of
            // tsmiIssueDGVSkip's items must match the column order of _bolArrIssueColSkip.
            int cIndex = tsmiIssueDGVSkip.DropDownItems.IndexOf(temp);
            _bolArrIssueColSkip[cIndex] = temp.Checked;
        }
        #endregion

        /// <summary>
        /// Works as a one-shot timer: it disables itself first so it fires once per start. It then
        /// moves the current cell to the barcode column of the same row and copies the back color
        /// of the new row's barcode cell.
        /// </summary>
        private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
        {
            tmrReselectRowBarcode.Enabled = false;
            if (dgvProducts.CurrentCell == null)
                return;

            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];
            dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
