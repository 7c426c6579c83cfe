/*
 * Works the stock transfer document form through background workers and their completion handlers.
 * Startup runs in bgwStartupInit: on the worker thread it opens the database connection and builds
 * the product cache and recent-remarks list. On the UI thread its completion sets up locations,
 * the batch dialog and the product popup grid, then loads the last document or the single
 * requested one. Grid rows are filled when bgwLoadControlData completes, and balances for the info
 * panel and for the negative stock warning come from bgwProductBalByLocation and
 * bgwNegativeStockCheck. The info panel's display state is kept as a letter in
 * cmdInfoPanelController.Tag.
 */
using System;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.DocTran;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using WELMERIO.Core.RUtil;
using System.Windows.Forms;

using WELMERIO.Data.Structure;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockTransferDoc : FormExtended
    {
        /// <summary>
        /// Loads one document by its internal number (iDocNo) in read mode; the navigation label
        /// shows its position when asked for.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            // Any failure shows the message to the user and logs it together with the inner
            // exception's message; the finally block restores the cursor in every case.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The inner query numbers every DOC_DATA row by iDocNo and counts all rows, and
                // the outer filter then keeps the requested one, so SL is its 1-based position and
                // TOTAL the count. For example, documents 3, 7 and 9 with 7 requested give "2 of
                // 3".
                SqlCommand sqlCmd = new SqlCommand(GetDocNevigationDataSQL("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iDocNo) AS SL FROM DOC_DATA) TT WHERE iDocNo = @iDocNo"));
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iActualDocID;
                sqlCmd.Parameters.Add("@vDefaultLocation", SqlDbType.NVarChar, 50).Value = CachedCompanySetting.Default.DefaultStoreLocationName;
                DataTable dt;
                dt = _dbh.GetInitedDataTableObject(sqlCmd, true);
                // A missing document leaves the form showing nothing new, with its top buttons
                // disabled, and the navigation label untouched.
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }
                // The whole result table goes to SetReadModeData, while the navigation position is
                // read from its first row only.
                SetReadModeData(dt);
                if (bolSetNavigationLocation)
                    lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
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
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Edit mode loads the batch details of the shown document; other modes need no data from
        /// the database.
        /// </summary>
        private bool InitComponetFromDBIfRequired(FormMode fmFormMode)
        {
            if (fmFormMode == FormMode.UpdateRecord)
            {
                return InitControlDataOnEditDoc();
            }

            return true;
        }

        /// <summary>
        /// Return moves focus to the next control in the parent's tab order. SuppressKeyPress stops
        /// the control itself from also handling the Return key.
        /// </summary>
        private void AnyControl_FocusMoveNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                (sender as Control).Parent.SelectNextControl(ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The lock message is re-evaluated on every date change and is shown only when period
        /// locking is on and the new date falls inside the locked period.
        /// </summary>
        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                                           CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);
        }

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// This is a one-shot timer: it is disabled on its first tick, so the form is selected only
        /// once.
        /// </summary>
        private void tmrActivateForm_Tick(object sender, EventArgs e)
        {
            base.Select(); // focus form by code to get hold of shortcut keys
            tmrActivateForm.Enabled = false;
        }

        /// <summary>
        /// This is a one-shot timer. It moves the current cell back to the barcode column of the
        /// same row and gives that cell the back colour of the new row's barcode cell.
        /// </summary>
        private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
        {
            tmrReselectRowBarcode.Enabled = false;
            if (dgvProducts.CurrentCell == null)
                return;

            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];
            dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;
        }

        /// <summary>
        /// Each click advances the state along the cycle N → H → M → X → N, and any other Tag value
        /// restarts at N. Entering X resets the product labels to "-" and hides the batch grid, so
        /// stale details are not shown.
        /// </summary>
        private void cmdInfoPanelController_Click(object sender, EventArgs e)
        {
            // Tag must hold one of the state letters; LoadInfoPanelState writes it back after
            // every change.
            string sState = cmdInfoPanelController.Tag.ToString();
            if (sState == "N")
            {
                sState = "H";  // Hide All
            }
            else if (sState == "H")
            {
                sState = "M";  // Show Basic Info
            }
            else if (sState == "M")
            {
                sState = "X";  // Show Detail Info
                lblInfoProdNameVal.Text = "-";
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryVal.Text = "-";
                dgvBatchInfo.Visible = false;
            }
            else
            {
                sState = "N"; // Show Normal
            }
            LoadInfoPanelState(sState);
        }

        /// <summary>
        /// UserState carries the message string passed to ReportProgress alongside the percentage.
        /// </summary>
        private void bgwStartupInit_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Applies an info panel state kept in cmdInfoPanelController.Tag: N normal, H all hidden
        /// (only the controller button stays), M basic info (product labels hidden, so no product
        /// details are looked up), X detail info.
        /// </summary>
        private void LoadInfoPanelState(string sState)
        {
            // The state is stored in Tag so that the next click and ShowBatchDialog can read it
            // back.
            cmdInfoPanelController.Tag = sState;
            // Only H hides the whole panel; every other state shows it.
            tlpInfoPan.Visible = (sState != "H");

            bool bolProductInfo = (sState != "M");
            lblInfoProdNameLabel.Visible = bolProductInfo;
            lblInfoProdNameVal.Visible = bolProductInfo;
            lblInfoGroupNameLabel.Visible = bolProductInfo;
            lblInfoGroupVal.Visible = bolProductInfo;
            lblInfoCategoryNameLabel.Visible = bolProductInfo;
            lblInfoCategoryVal.Visible = bolProductInfo;
            // In M the batch grid is hidden as well; in the other states its visibility is left as
            // it was.
            if (!bolProductInfo)
                dgvBatchInfo.Visible = false;
        }

        /// <summary>
        /// Starts the row-level negative stock check of one row on bgwNegativeStockCheck; its
        /// completion warns when the document's usage of the product exceeds the balance at the
        /// location.
        /// </summary>
        private void CheckRowBalanceNegative(int iRowIndex)
        {
            // The check is skipped when the setting is off or when a check is already running. A
            // request made while the worker is busy is dropped, not queued.
            if (!_bolCheckRowBalanceNegative || bgwNegativeStockCheck.IsBusy)
                return;
            DocumentMethods.StartRowLevelStockCheck(bgwNegativeStockCheck, dgvProducts, PDC.Product, PDC.Unit, cmbSourceLocation, MyCore.GetLong(txtDocNo.Tag), iRowIndex);
        }

        /// <summary>
        /// Document-level negative stock check run before saving: the quantities of each product
        /// (in primary units) are taken from its balance at the location, not counting this
        /// document. Rows of products that would go negative are coloured, and the user decides
        /// whether to save anyway.
        /// </summary>
        private bool CheckBalanceNegativeOnSave(long iDocNo)
        {
            // With the setting off, the method returns true at once and the save goes ahead
            // without any balance query.
            return !_bolCheckBalanceNegativeOnSave
                || DocumentMethods.ConfirmDocumentBalanceNegative(dgvProducts, PDC.Product, PDC.QuantityValue, PDC.Unit, cmbSourceLocation, DocumentType.InterStockTransfer, iDocNo);
        }

        /// <summary>
        /// This runs on the worker thread. The balance for the product and location is fetched in
        /// primary units, passing this document's type and number. The same parameter object is
        /// returned as the result; any other argument leaves Result null, and the completion
        /// handler then does nothing.
        /// </summary>
        private void bgwNegativeStockCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            RowLevelStockCheckParam chk = e.Argument as RowLevelStockCheckParam;
            if (chk == null)
                return;

            chk.AvailableBalancePUByLocation = DocumentMethods.GetProductBalancePUByLocation(chk.ProductID, chk.LocationID, DocumentType.InterStockTransfer.ToString(), chk.DocID);
            e.Result = chk;
        }

        private void bgwNegativeStockCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Worker errors and empty results end the check silently, with no warning shown.
                if (e.Error != null || e.Result == null)
                    return;

                RowLevelStockCheckParam chk = e.Result as RowLevelStockCheckParam;
                // The row may have been removed while the worker ran; an index past the last row
                // drops the result.
                if (chk == null || chk.RowIndex > dgvProducts.RowCount - 1)
                    return;

                // loop through current row to calculate the issued vale
                double stockUsage = 0;
                double tempRValue, tempConvFactor;
                Int64 validLocationID = chk.LocationID;
                Int64 validProductID = chk.ProductID;

                // Both the row's product and the selected source location must still match what
                // was checked. Otherwise the balance belongs to an earlier selection and is
                // discarded.
                MyItem tempProduct = dgvProducts[PDC.Product, chk.RowIndex].Value as MyItem;
                if (tempProduct == null || tempProduct.MyLong != chk.ProductID)
                    return;

                tempProduct = cmbSourceLocation.SelectedItem as MyItem;
                if (tempProduct == null || tempProduct.MyLong != validLocationID)
                    return;

                // Every row holding the same product adds to the usage, converted to primary units
                // by multiplying by the unit's ConvF when it is above 1. For example, 2 units with
                // ConvF 12 in one row plus 5 primary units in another give 29.
                for (int rowIndex = 0; rowIndex < dgvProducts.Rows.Count; rowIndex++)
                {
                    tempProduct = dgvProducts[PDC.Product, rowIndex].Value as MyItem;
                    if (tempProduct != null && tempProduct.MyLong == validProductID)
                    {
                        MyItem tempUnit = dgvProducts[PDC.Unit, rowIndex].Value as MyItem;
                        if (tempUnit != null)
                        {
                            tempConvFactor = tempUnit.GetDicDoubleValue("ConvF");
                            // The quantity is read from the cell's formatted text. A value that
                            // cannot be converted throws, and the empty catch below then abandons
                            // the check.
                            tempRValue = Convert.ToDouble(dgvProducts[PDC.QuantityValue, rowIndex].FormattedValue);
                            if (tempConvFactor > 1)
                                tempRValue = tempRValue * tempConvFactor;

                            stockUsage += tempRValue;
                        }
                    }
                }

                // The difference is rounded to 3 decimals so that tiny floating-point remainders
                // do not raise a warning. For example, available 20 against usage 29 gives -9 and
                // a warning, while 0 or more returns silently.
                double finalValue = Math.Round(chk.AvailableBalancePUByLocation - stockUsage, 3);
                if (finalValue >= 0)
                    return;

                #region notify and resets
                // The quantity cell is coloured only when this row's own quantity is positive.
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

                // After the warning, focus returns to the quantity cell of the row that was
                // checked, so the user can correct it.
                dgvProducts.CurrentCell = dgvProducts[PDC.QuantityValue, chk.RowIndex];
                dgvProducts.Focus();
                #endregion
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copying is offered only in read mode and only when a saved document, numbered 1 or
        /// above, is shown.
        /// </summary>
        private void ctxmnuAddOptions_Opening(object sender, CancelEventArgs e)
        {
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }
            tsmiCopyCurrentDocument.Enabled = (MyCore.GetLong(txtDocNo.Tag) >= 1);
        }

        private void tsmiCopyCurrentDocument_Click(object sender, EventArgs e)
        {
            // This guards against a click arriving after the shown document lost its number; the
            // menu item is disabled again.
            if (MyCore.GetLong(txtDocNo.Tag) < 1)
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }

            // The rows are prepared as for editing (batch details included) so they are kept; the
            // form then switches to Insert for saving as a new document.
            if (InitComponetFromDBIfRequired(FormMode.UpdateRecord))
            {
                // The mode is set to UpdateRecord first so that PrepareComponentsCurrentMode lays
                // the form out for editing. Only after the header fields are reset does the mode
                // become AddRecord.
                _fmCurrentFormMode = FormMode.UpdateRecord;
                PrepareComponentsCurrentMode();
                lblNavigation.Text = "Add Record";
                lblTopInfo.Text = "Stock Transfer Doc - New";
                FormUtil.SetEnableVisible(false, cmdDelete);
                txtDocNo.Text = "AUTO";
                // A Tag of 0 marks the document as unsaved. It fails the copy guard's ≥ 1 test and
                // is the document number passed to the row stock check.
                txtDocNo.Tag = 0L;
                txtDocSeries.Text = CachedCompanySetting.Default.InterStockTransferDocSeries;
                txtDocSeries.ReadOnly = false;
                lblDocUID.Text = Program.CurrentUser.UserID;
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                _fmCurrentFormMode = FormMode.AddRecord;
                // The date picker is limited to the current financial year and set to a valid date
                // within it.
                dtpDocDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                // The lock is tested against the current time, not the picker's value. Without the
                // date-change privilege, the form falls back to read mode on the last document.
                // With the privilege, a warning is shown only when confirmation is checked.
                if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(DateTime.Now))
                {
                    lblTranPeriodLockMsg.Visible = true;
                    if (_bolDateChangePrivilegeAvailable == false)
                    {
                        Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                        _fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(RecordNavigation.MoveLast, false);
                    }
                    else if (chkConfirmation.Checked)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                    }
                }
                else
                {
                    lblTranPeriodLockMsg.Visible = false;
                }
                // Focus goes to the first field the user may edit: the date when it can be
                // changed, otherwise the source location.
                if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    cmbSourceLocation.Select();
            }
            else
            {
                // When the edit data cannot be prepared, the document is disabled instead of being
                // copied.
                EnableDisableDocument(false);
            }
        }

        /// <summary>
        /// This is the shared launcher for workers. A busy worker makes the call return without
        /// doing anything, so that request is lost. Otherwise it optionally shows a progress
        /// message and disables the form before starting; bgwLoadControlData's completion
        /// re-enables the form in its finally block.
        /// </summary>
        private void RunBackgroundWorker(string sProgressMsg, bool bolShowProgressMsg, bool bolDisableForm,
            BackgroundWorker bgw, object oArgument)
        {
            if (bgw.IsBusy) return;
            if (bolShowProgressMsg) Program.MDI.SetProgressMsg(sProgressMsg, true);
            if (bolDisableForm) SetFormNativeEnableState(false);
            Cursor.Current = Cursors.WaitCursor;
            bgw.RunWorkerAsync(oArgument);
        }

        /// <summary>
        /// Loads the details of the product chosen in a grid row on bgwLoadControlData; its
        /// completion fills the row.
        /// </summary>
        private void LoadProductRowDataByWorker(long iProductID, int iRowIndex, int iColIndex)
        {
            // The argument is a dictionary keyed by TranDocControl, the same shape the completion
            // handler iterates over. The column index travels along so focus can move on after the
            // row is filled.
            Dictionary<TranDocControl, object> dicControlValues = new Dictionary<TranDocControl, object>();
            dicControlValues.Add(TranDocControl.SelectedProductDetails, new SelectedProductDetails(iProductID, iRowIndex, iColIndex));
            RunBackgroundWorker("", false, false, bgwLoadControlData, dicControlValues);
        }

        /// <summary>
        /// This runs on the worker thread, and the balance comes back in primary units. An argument
        /// of another type makes the cast throw, which surfaces as e.Error on completion.
        /// </summary>
        private void bgwProductBalByLocation_DoWork(object sender, DoWorkEventArgs e)
        {
            ProductBalByLocation pblParam = (ProductBalByLocation)e.Argument;
            pblParam.Balance = DocumentMethods.GetProductBalancePUByLocation(pblParam.ProductID, pblParam.LocationID);
            e.Result = pblParam;
        }

        private void bgwProductBalByLocation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Worker errors are only logged; the info panel keeps its store labels hidden.
            if (e.Error != null)
            {
                Program.LogEvent(e.Error.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return;
            }

            ProductBalByLocation pblParam = (ProductBalByLocation)e.Result;
            // A result for a row that is no longer current is discarded.
            if (dgvProducts.CurrentRow == null || pblParam.GridRowIndex != dgvProducts.CurrentRow.Index) return;

            // Without a chosen unit the balance cannot be converted, so nothing is shown.
            MyItem miUnit = dgvProducts[PDC.Unit, pblParam.GridRowIndex].Value as MyItem;
            if (miUnit == null) return;

            // The balance comes back in primary units and is shown in the row's unit.
            double dblBalance = pblParam.Balance / miUnit.GetDicDoubleValue("ConvF");

            lblInfoStoreLevel.Text = cmbSourceLocation.Text + " b/d";
            lblInfoStoreLevel.Visible = true;
            // For example, 60 primary units in a row whose unit has ConvF 12 shows as 5, followed
            // by the unit name.
            lblInfoStoreVal.Text = string.Format("{0} {1}", Math.Round(dblBalance, 3), miUnit.MyString);
            lblInfoStoreVal.Visible = true;
        }

        /// <summary>
        /// Shows the row's product in the info panel (name, group, category) and starts the
        /// lookup of its balance at the location, which bgwProductBalByLocation shows on completion.
        /// </summary>
        private void DisplayInfo(int iRowIndex)
        {
            // An index outside the grid counts as no product, so the labels reset to "-".
            MyItem miProduct = (iRowIndex >= 0 && iRowIndex < dgvProducts.RowCount) ? dgvProducts[PDC.Product, iRowIndex].Value as MyItem : null;
            // The store labels are hidden at once, so a previous row's balance is never shown
            // against this row. They reappear only when the balance worker completes for the
            // current row.
            lblInfoStoreLevel.Visible = false;
            lblInfoStoreVal.Visible = false;
            if (miProduct == null)
            {
                lblInfoProdNameVal.Text = "-";
                lblInfoGroupVal.Text = "-";
                lblInfoCategoryVal.Text = "-";
                return;
            }

            lblInfoProdNameVal.Text = miProduct.MyString;
            lblInfoGroupVal.Text = miProduct.GetDicStringValue("Group");
            lblInfoCategoryVal.Text = miProduct.GetDicStringValue("Category");

            MyItem miLocation = cmbSourceLocation.SelectedItem as MyItem;
            // The lookup is skipped when no location is selected or the balance worker is still
            // busy, so this row's balance may not appear.
            if (miLocation != null && !bgwProductBalByLocation.IsBusy)
                bgwProductBalByLocation.RunWorkerAsync(new ProductBalByLocation(miProduct.MyLong, miLocation.MyLong, iRowIndex, false));
        }

        /// <summary>
        /// This runs on the worker thread. It creates _dbh, _productCache and _acscRemarks, which
        /// the completion handler reads on the UI thread afterwards. Progress is reported at 5, 70,
        /// 85 and 90 percent.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(Program.ThreadSleepTime);
            bgwStartupInit.ReportProgress(5, @"Initializing database connection...");
            _dbh = new DBH("Common Connection in Stock Transfer Doc"); Exception ex = null;
            // A failed connection throws with the original exception as inner. It reaches the
            // completion handler as e.Error, and the handler disables the document.
            if (_dbh.GetConnection(ref ex) == null)
            {
                throw new Exception("Database error!\n\n" + ex.Message + "\n\nReopening the form may resolve the issue", ex);
            }

            bgwStartupInit.ReportProgress(70, "Loading Product...");
            _productCache = new ProductCacheWithLocationBalance(_dbh, 
                _sqlProductCacheFilter, true, _bolShowProductBalance, 0);

            // Only If document auto complete cache setting is enabled
            int iRemarksCacheSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
            // A cache size of zero or less skips the remarks query, and _acscRemarks keeps
            // whatever value it already held.
            if (iRemarksCacheSize > 0)
            {
                bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(_dbh,
                    "InterStockTransferDoc", iRemarksCacheSize);
            }
            bgwStartupInit.ReportProgress(90, "Data cache completed...");
            Thread.Sleep(Program.ThreadSleepTime);
        }

        /// <summary>
        /// e.Error is rethrown so that a failed startup takes the same path as a location failure:
        /// the document is disabled, the warning is shown on the loader, and the error is logged.
        /// The finally block re-enables the form and resets the status message in every case.
        /// </summary>
        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) throw e.Error;
                if (!InitLocations())
                {
                    throw new Exception("Location initialization failed");
                }

                // The batch dialog object exists only when batching is enabled; ShowBatchDialog
                // uses this object.
                if (_bolDocumentBatchEnabled)
                {
                    _frmProdBatchDlg = DocumentMethods.GetNewBatchDialogFormObj(_dbh, DocumentType.InterStockTransfer,
                        CachedCompanySetting.Default.BatchLevelRate, CachedCompanySetting.Default.BatchLevelMRP,
                        CachedCompanySetting.Default.StockTransferBatchModeSingle, _theme, _iMasterTxtCount, _iMasterNumCount,
                        _iTranTxtCount, _iTranNumCount, _sQuantityFieldFormula, _sThirdQtyFieldFormula, _sarrTranNumFormula);
                }

                //Product Pop Configuration
                DataGridView dgvPop = rcmbProducts.DataGridsObject;
                // The popup grid gets one column per cache table column, with the table's captions
                // as headers. Integer columns are right-aligned, floating-point columns are
                // right-aligned with two decimals, and other types keep the default style.
                DataTable dtPop = _productCache.CacheDataTable;
                int iColCount = dtPop.Columns.Count;
                dgvPop.ColumnCount = iColCount;
                for (int i = 0; i < iColCount; i++)
                {
                    dgvPop.Columns[i].HeaderText = dtPop.Columns[i].Caption;
                    Type dataType = dtPop.Columns[i].DataType;
                    if (dataType == typeof(int) || dataType == typeof(long))
                    {
                        dgvPop.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else if (dataType == typeof(double) || dataType == typeof(float))
                    {
                        dgvPop.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvPop.Columns[i].DefaultCellStyle.Format = @"0.00";
                    }
                }
                // The popup is filled virtually: its row count comes from the cache's record
                // total, not from the table's rows.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                rcmbProducts.applySettings();
                if (iColCount > 0)
                {
                    dgvPop.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                // Other Stuffs
                txtRemarks.AutoCompleteCustomSource = _acscRemarks;

                PrepareRecordReadingMode();
                // Single mode disables navigation, find, reprint and add. It loads only the
                // requested document, without a position label.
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

                ldrProgress.SetProgress(100, "Finalizing...");
                ldrProgress.Visible = false;
            }
            catch (Exception ex)
            {
                EnableDisableDocument(false);
                ldrProgress.ShowWarningMessage(ex.Message);
                StringBuilder sbErr = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
                // Focus goes to Add when it can take focus, otherwise to Edit when that is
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
        /// Opens the batch dialog for a row's batch allocation (stock going out of the source
        /// location) and writes the confirmed totals back to the row.
        /// </summary>
        private void ShowBatchDialog(ProductBatchTransaction pbt, int iCurrentRowIndex)
        {
            // A second request while the dialog is already open is ignored.
            if (_frmProdBatchDlg.Visible) return;

            _frmProdBatchDlg.Text = string.Format("Transferring   [{0}]   from {1}",
                dgvProducts[PDC.Product, iCurrentRowIndex].FormattedValue, cmbSourceLocation.Text);

            DataGridViewComboBoxCell cmbCellUnit = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, iCurrentRowIndex];
            string sPrimaryUnitName, sSecondaryUnitName;
            double dSecondaryUnitConvF;
            // With a single unit, the primary unit also serves as the secondary one with ConvF 1.
            // Otherwise item 1 is the secondary unit and carries its own ConvF.
            if (cmbCellUnit.Items.Count <= 1)
            {
                sPrimaryUnitName = cmbCellUnit.Items[0].ToString();
                sSecondaryUnitName = sPrimaryUnitName;
                dSecondaryUnitConvF = 1;
            }
            else
            {
                sPrimaryUnitName = cmbCellUnit.Items[0].ToString();
                MyItem miSecondaryUnit = (MyItem)cmbCellUnit.Items[1];
                sSecondaryUnitName = miSecondaryUnit.MyString;
                dSecondaryUnitConvF = miSecondaryUnit.GetDicDoubleValue("ConvF");
            }

            // The selected unit's name and ConvF are passed so the dialog can show quantities in
            // the row's unit.
            MyItem miSelectedUnit = dgvProducts[PDC.Unit, iCurrentRowIndex].Value as MyItem;

            _frmProdBatchDlg.SetBatchData(pbt, _fmCurrentFormMode, chkConfirmation.Checked,
                0, 0, 0,
                sPrimaryUnitName, sSecondaryUnitName, dSecondaryUnitConvF,
                miSelectedUnit.MyString, miSelectedUnit.GetDicDoubleValue("ConvF"), true);

            // On OK, the total is written to the cell recorded in the transaction data, not
            // directly to iCurrentRowIndex. When rates are kept per batch, the rate and value
            // become the batch average and total. The info panel is refreshed unless it is in
            // state M.
            if (_frmProdBatchDlg.ShowDialog(this) == DialogResult.OK)
            {
                ProductBatchTransaction pbTrans = _frmProdBatchDlg.BatchTransactionData;
                dgvProducts[pbTrans.CellColIndex, pbTrans.CellRowIndex].Value = pbTrans.QuantityTotal;
                if (_bolBatchLevelRate)
                {
                    dgvProducts[PDC.Rate, pbTrans.CellRowIndex].Value = pbTrans.AverageRate;
                    dgvProducts[PDC.ProductValue, pbTrans.CellRowIndex].Value = pbTrans.ProductValueTotal;
                }
                if (_bolShowInfoPanel && cmdInfoPanelController.Tag.ToString() != "M")
                    DisplayInfo(iCurrentRowIndex);
            }
        }

        /// <summary>
        /// Fills a grid row from the loaded product details: product (with its batch, stock, group
        /// and category flags), barcode, units with the default unit, default quantity, rate and
        /// value. A row index below 0 (imported products) adds a new row.
        /// </summary>
        private void LoadSelectedProductDetails(SelectedProductDetails spd)
        {
            DataTable dtProduct = spd.ProductDetailsCache;
            if (dtProduct == null || dtProduct.Rows.Count == 0)
            {
                Msg.ShowWarning("Selected Product may no longer exists\r\n\r\nPlease refresh Product list and then try again");
                return;
            }
            DataRow drProduct = dtProduct.Rows[0];

            int iRowIndex = spd.DGVRowIndex;
            // A negative index appends a new row and fills that row instead.
            if (iRowIndex < 0)
                iRowIndex = dgvProducts.Rows.Add();

            MyItem miProduct = new MyItem(drProduct["vItemFullName"].ToString(), spd.ProductID);
            miProduct.SetDictionaryValue("Batchable", drProduct["bolBatchEnabled"]);
            miProduct.SetDictionaryValue("Stockable", drProduct["bolStockable"]);
            miProduct.SetDictionaryValue("Group", drProduct["vPGroupName"]);
            miProduct.SetDictionaryValue("Category", drProduct["vSGroupName"]);
            dgvProducts[PDC.Product, iRowIndex].Value = miProduct;
            dgvProducts[PDC.BarcodeSearch, iRowIndex].Value = drProduct["vBarcode"];

            // When the row being filled is the grid's current new row, marking its cell dirty and
            // then clean makes the grid register the edit on that row.
            if (dgvProducts.CurrentRow != null && dgvProducts.CurrentRow.IsNewRow && dgvProducts.CurrentRow.Index == iRowIndex)
            {
                dgvProducts.NotifyCurrentCellDirty(true);
                dgvProducts.NotifyCurrentCellDirty(false);
            }

            DataGridViewComboBoxCell cmbUnitsCell = (DataGridViewComboBoxCell)dgvProducts[PDC.Unit, iRowIndex];
            // The unit list is rebuilt each time. The secondary unit is added only when its code
            // differs from the primary one, and bolPurDefaultUnitPrimary decides which of the two
            // is preselected.
            cmbUnitsCell.Items.Clear();
            // ConvF 1 marks the primary unit.
            MyItem miPUnit = new MyItem(drProduct["vPUnitName"].ToString(), Convert.ToInt64(drProduct["iPUnitCode"]));
            miPUnit.SetDictionaryValue("ConvF", 1);
            cmbUnitsCell.Items.Add(miPUnit);
            long lngSUnitCode = Convert.ToInt64(drProduct["iSUnitCode"]);
            if (miPUnit.MyLong != lngSUnitCode)
            {
                MyItem miSUnit = new MyItem(drProduct["vSUnitName"].ToString(), lngSUnitCode);
                miSUnit.SetDictionaryValue("ConvF", drProduct["dUnitConvFactor"]);
                cmbUnitsCell.Items.Add(miSUnit);
                cmbUnitsCell.Value = MyCore.GetBool(drProduct["bolPurDefaultUnitPrimary"]) ? cmbUnitsCell.Items[0] : cmbUnitsCell.Items[1];
            }
            else
                cmbUnitsCell.Value = cmbUnitsCell.Items[0];

            // The value is quantity times rate, stored as text with two decimals; for example, 3 ×
            // 12.5 gives "37.50". The quantity total is then recomputed over the whole column and
            // rounded to 3 decimals.
            double dQuantity = MyCore.GetDouble(drProduct["dDefaultPurchaseTranQty"]);
            double dRate = MyCore.GetDouble(drProduct["dPurchaseRate"]);
            dgvProducts[PDC.QuantityValue, iRowIndex].Value = dQuantity;
            dgvProducts[PDC.Rate, iRowIndex].Value = dRate.ToString("0.00");
            dgvProducts[PDC.ProductValue, iRowIndex].Value = (dQuantity * dRate).ToString("0.00");
            lblQtyTotal.Text = Math.Round(DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();

            // A negative start column leaves focus where it is.
            if (spd.DGVStartColIndex >= 0)
                DocumentMethods.MoveFocusNextValidCell(dgvProducts, spd.DGVStartColIndex, iRowIndex);
        }

        private void bgwLoadControlData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null) throw e.Error;

                // Each key names one task to apply. ProductList does nothing, and an unknown key
                // throws, which stops any remaining keys and shows the error. The finally block
                // re-enables the form either way.
                Dictionary<TranDocControl, object> workerData = e.Result as Dictionary<TranDocControl, object>;
                foreach (TranDocControl wt in workerData.Keys)
                {
                    switch (wt)
                    {
                        // The popup's virtual row count is refreshed, and its first cell is
                        // selected when the cache holds any records.
                        case TranDocControl.ProductCache:
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                            if (_productCache.TotalRecordExists > 0)
                                rcmbProducts.DataGridsObject[0, 0].Selected = true;
                            break;

                        case TranDocControl.ImportStock:
                            // Each imported product is loaded in turn through the same path as a
                            // single selection.
                            foreach (SelectedProductDetails details in (workerData[wt] as SelectedBulkProductDetails).ProductSelectionDetailList)
                                LoadSelectedProductDetails(details);
                            break;

                        case TranDocControl.SelectedProductDetails:
                            LoadSelectedProductDetails(workerData[wt] as SelectedProductDetails);
                            break;

                        case TranDocControl.ProductList:
                            break;

                        default:
                            throw new Exception(wt.ToString() + " is not suppored in the worker");
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbErr = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Program.MDI.SetProgressMsg("Ready", false);
                SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
            }
        }
}
}
