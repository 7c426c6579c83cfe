/*
 * Drives the product pop-up combo that serves both the production and consumption grids, and runs
 * the background workers that load startup data, product details, cache reloads, location balances
 * and negative-stock checks. A pick in the combo either ends grid entry, when the picked id is 0,
 * or hands the product to LoadProductRowDataByWorker; the popup grid runs virtually and pulls its
 * cells on demand from _productCache. bgwStartupInit creates _dbh and _productCache, and the combo
 * and cache handlers depend on both. Each worker fills its parameter object in DoWork and returns
 * it as Result, so its RunWorkerCompleted handler can apply it to controls on the UI thread.
 * Several completed handlers recheck the row, product or location first, because the grid may have
 * changed while the worker ran.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

using WELMERIO.Core;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Forms.Transaction;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class ProductionConsumptionDoc : FormExtended
    {
        /// <summary>
        /// Handles a pick in the product popup for whichever grid hosts rcmbProducts at that
        /// moment. Picks that arrive while bgwLoadControlData is busy are dropped, so a second
        /// worker run is never started over the first one.
        /// </summary>
        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                if (bgwLoadControlData.IsBusy) return;
                // The combo is parented to one grid at a time, and that parent decides which grid
                // receives the product.
                RDataGridView dgv = (RDataGridView)rcmbProducts.Parent;
                bool isConsumptionDGV = (dgv == dgvConsumption);

                DataGridView dgvPop = rcmbProducts.DataGridsObject;
                int iDOCRow = dgv.CurrentCell.RowIndex;
                if (dgvPop.SelectedRows.Count == 0) return;
                int iPopSelectedRow = dgvPop.SelectedRows[0].Index;

                // Column 5 of the popup row is read as the product id through its formatted text.
                // A non-numeric value throws and is reported by the catch below.
                long iSelectedProductID = Convert.ToInt64(dgvPop[5, iPopSelectedRow].FormattedValue);
                // A zero id ends line entry. The cursor moves to the SL cell of the new row and
                // the popup hides. From the production grid, focus then moves on to the
                // consumption grid's new row; from the consumption grid, it goes to the save or
                // save-print button chosen by the preference index.
                if (iSelectedProductID == 0)
                {
                    dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells[PDC.SL];
                    rcmbProducts.Visible = false;
                    if (!isConsumptionDGV)
                    {
                        dgvConsumption.Focus();
                        dgvConsumption.MoveFocusNextValidCell(0, dgvConsumption.NewRowIndex);
                    }
                    else
                    {
                        DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint,
                            PreferenceSetting.Default.ProdConsumVoucherDefaultSaveActionIndex);
                    }
                    return;
                }

                // Re-anchors on the Product cell of the row being edited before comparing its
                // current value with the pick.
                dgv.CurrentCell = dgv.Rows[iDOCRow].Cells[PDC.Product];

                MyItem mi = dgv.CurrentCell.Value as MyItem;
                // Picking the product the row already holds skips the row reload. The popup just
                // closes and focus moves to the next valid cell.
                if (mi != null && mi.MyLong == iSelectedProductID)
                {
                    rcmbProducts.Visible = false;
                    dgv.MoveFocusNextValidCell(dgv.CurrentCell.ColumnIndex, iDOCRow);
                    return;
                }

                // A different product is loaded into the row through the worker, together with the
                // flag telling which grid it belongs to.
                LoadProductRowDataByWorker(iSelectedProductID, iDOCRow, PDC.Product, isConsumptionDGV);
            }
            catch (Exception ex)
            {
                // The error is shown to the user. Its message, plus the inner exception's message
                // when there is one, is then logged with the method and class name; the other
                // handlers use the same pattern.
                Msg.ShowError(ex.Message);
                StringBuilder sbErr = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // Reloads the first page of the product cache, then puts focus in the popup grid so
            // keyboard navigation continues there.
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }

        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                // SearchDatabase returns the row index of the match, or a negative value when
                // nothing is found. Only on a match is the virtual row count reset to
                // TotalRecordExists. The EOF flag and the index are passed back to the combo
                // either way, so a miss reports a negative index.
                int iSearchResultIndex = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                if (iSearchResultIndex >= 0)
                {
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                }

                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = iSearchResultIndex;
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
        }

        /// <summary>
        /// Supplies cells for the virtual popup grid. LoadCachePage returns the row's offset within
        /// CacheDataTable, and the cell is read at that offset and the grid's column index. For
        /// this to work, the popup columns must follow the cache table's column order, which the
        /// startup handler sets up.
        /// </summary>
        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (_bolDoNotReloadProductCacheValue) // avoid CellValueNeeded event recursion when Application.DoEvents
                {
                    // While the flag is set, every cell shows empty text and the cache is not
                    // touched.
                    e.Value = string.Empty;
                    return;
                }

                int iCachePageOffset = _productCache.LoadCachePage(e.RowIndex);
                DataTable dtCache = _productCache.CacheDataTable;
                // An empty cache table gives empty text, so no row is indexed.
                if (dtCache.Rows.Count > 0)
                {
                    e.Value = dtCache.Rows[iCachePageOffset][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged, never shown in a message box.
                StringBuilder sbErr = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Insert Row and Delete Row are enabled only outside ReadRecord mode, and only when the
        /// grid that opened the menu has focus and at least one selected cell. The Export item is
        /// not changed here.
        /// </summary>
        private void ctxmnuDGV_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isShow = false;
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                if (ctxmnuDGV.SourceControl == dgvProduction)
                {
                    isShow = dgvProduction.Focused && dgvProduction.SelectedCells.Count > 0;
                }
                else if (ctxmnuDGV.SourceControl == dgvConsumption)
                {
                    isShow = dgvConsumption.Focused && dgvConsumption.SelectedCells.Count > 0;
                }
            }
            tsmiDGVInsertRow.Enabled = isShow;
            tsmiDGVDelRow.Enabled = isShow;
        }

        private void tsmiDGVInsertRow_Click(object sender, EventArgs e)
        {
            // Each menu action goes to whichever of the two grids opened the context menu. A menu
            // opened from any other control does nothing.
            if (ctxmnuDGV.SourceControl == dgvProduction)
            {
                InsertRowBeforeCurrentEntry(dgvProduction);
            }
            else if (ctxmnuDGV.SourceControl == dgvConsumption)
            {
                InsertRowBeforeCurrentEntry(dgvConsumption);
            }
        }

        private void tsmiDGVDelRow_Click(object sender, EventArgs e)
        {
            if (ctxmnuDGV.SourceControl == dgvProduction)
            {
                // The confirmation checkbox state is passed along with the grid whose current row
                // is deleted.
                DeleteCurrentProductionConsumptionRow(chkConfirmation.Checked, dgvProduction);
            }
            else if (ctxmnuDGV.SourceControl == dgvConsumption)
            {
                DeleteCurrentProductionConsumptionRow(chkConfirmation.Checked, dgvConsumption);
            }
        }

        private void tsmiDGVExport_Click(object sender, EventArgs e)
        {
            if (ctxmnuDGV.SourceControl == dgvProduction)
            {
                DGVUtil.ExportGridData(dgvProduction);
            }
            else if (ctxmnuDGV.SourceControl == dgvConsumption)
            {
                DGVUtil.ExportGridData(dgvConsumption);
            }
        }

        void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        private void AnyControl_FocusMoveNext(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control inside the sender's parent, wrapping around.
            // Suppressing the key press keeps Enter from also reaching the control as typed input.
            if (e.KeyCode == Keys.Return)
            {
                (sender as Control).Parent.SelectNextControl(ActiveControl, true, true, true, true);
                e.SuppressKeyPress = true;
            }
        }

        private void tmrActivateForm_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it selects the form once and then turns itself off.
            base.Select(); // focus form by code to get heled shotkeys
            tmrActivateForm.Enabled = false;
        }

        private void cmdInfoPanelController_Click(object sender, EventArgs e)
        {
            // The panel state lives in the button's Tag and cycles N, H, M, X, then back to N; any
            // unknown tag value restarts at N. Moving to X resets the product name, group and
            // category labels to "-" and hides the batch grid before LoadInfoPanelState applies
            // the new state.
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

        // Worker Fills Control and initialize everything costly once
        private void bgwLoadControlData_DoWork(object sender, DoWorkEventArgs e)
        {
            // Use a dictionary to protect good modify conflict at row level
            Dictionary<TranDocControl, object> dicControlWorkParams = e.Argument as Dictionary<TranDocControl, object>;

            // The argument maps each task key to its parameter object, and the keys are processed
            // in dictionary order. Progress is reported only by the product-detail task, as
            // step*100/count; for example, as the second of two keys it reports 100.
            int iStep = 0;
            int iMaxStep = dicControlWorkParams.Count;
            foreach (TranDocControl tdControl in dicControlWorkParams.Keys)
            {
                iStep++;
                switch (tdControl)
                {
                    case TranDocControl.cmbProduct_View_SelectedProductDetail:
                        // The query depends on IsSecondGridProduct: the document product-details
                        // query when true, the production-document query otherwise. The table is
                        // stored on the parameter object so the completed handler can apply it on
                        // the UI thread.
                        SelectedProductDetails spdInfo = dicControlWorkParams[tdControl] as SelectedProductDetails;
                        bgwLoadControlData.ReportProgress((iStep * 100) / iMaxStep, @"Loading Product Details...");
                        if (spdInfo.IsSecondGridProduct)
                        {
                            spdInfo.ProductDetailsCache = _dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(spdInfo.ProductID), true);
                        }
                        else
                        {
                            spdInfo.ProductDetailsCache = _dbh.GetInitedDataTableObject(TransactionSQLHelper.GetProductionDocSelectedProductDetails(spdInfo.ProductID), true);
                        }
                        break;

                    case TranDocControl.productCacheWithLocationBalance_ReloadCache:
                        // Only the cache data is reloaded here. The popup row count is updated
                        // later, in the completed handler.
                        _productCache.ReloadCache();
                        break;

                    case TranDocControl.workerCompleted: // No Action
                        break;

                    default:
                        // An unsupported key throws. The exception reaches the completed handler
                        // as e.Error, which shows and logs it.
                        throw new Exception(tdControl.ToString() + " is not suppored in the worker");
                }
                // The worker pauses for the program-wide sleep time after every task.
                Thread.Sleep(Program.ThreadSleepTime);
            }
            // The same dictionary is returned so the completed handler sees every key and the
            // filled parameter objects.
            e.Result = e.Argument;
        }

        private void bgwLoadControlData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Program.MDI.SetProgressMsg(e.UserState.ToString(), true);
        }

        private void bgwLoadControlData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A worker exception is rethrown so the catch below shows and logs it.
                if (e.Error != null) throw e.Error;

                Dictionary<TranDocControl, object> dicControlWorkParams = e.Result as Dictionary<TranDocControl, object>;
                // Applies each task's result on the UI thread, in the same key order the worker
                // used.
                foreach (TranDocControl tdControl in dicControlWorkParams.Keys)
                {
                    switch (tdControl)
                    {
                        case TranDocControl.cmbProduct_View_SelectedProductDetail:
                            LoadSelectedProductDetails(dicControlWorkParams[tdControl] as SelectedProductDetails);
                            break;

                        case TranDocControl.productCacheWithLocationBalance_ReloadCache:
                            // After a reload, the virtual row count is reset and the first popup
                            // cell is selected. The selection is skipped when the cache is empty,
                            // because the grid would then have no cell [0,0].
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                            if (_productCache.TotalRecordExists > 0)
                            {
                                rcmbProducts.DataGridsObject[0, 0].Selected = true;
                            }
                            break;

                        case TranDocControl.workerCompleted:
                            // The workerCompleted key re-enables the form and gives focus to Add
                            // when it can take focus.
                            SetFormNativeEnableState(true);
                            if (cmdAdd.CanFocus)
                            {
                                cmdAdd.Focus();
                            }
                            break;

                        default:
                            throw new Exception(tdControl.ToString() + " is not suppored in the worker");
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
                // Runs on success and on error alike, so the status bar goes back to Ready, the
                // form is re-enabled and the wait cursor is cleared.
                Program.MDI.SetProgressMsg("Ready", false);
                SetFormNativeEnableState(true);
                Cursor.Current = Cursors.Default;
            }
        }

        private void bgwProductBalByLocation_DoWork(object sender, DoWorkEventArgs e)
        {
            // The parameter carries the product, location and grid row index. It comes back with
            // the balance filled in.
            ProductBalByLocation pblParam = (ProductBalByLocation)e.Argument;
            double dblBalance = DocumentMethods.GetProductBalancePUByLocation(pblParam.ProductID, pblParam.LocationID);
            pblParam.Balance = dblBalance;

            e.Result = pblParam;
        }

        private void bgwProductBalByLocation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.LogEvent(e.Error.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return;
            }

            ProductBalByLocation pblParam = (ProductBalByLocation)e.Result;
            // The result applies to whichever grid has focus, with consumption taking precedence.
            // It is dropped when that grid's current row is no longer the requested row, so a late
            // balance never labels another row.
            DataGridView dgv = dgvConsumption.Focused ? dgvConsumption : dgvProduction;
            if (dgv.CurrentRow == null || pblParam.GridRowIndex != dgv.CurrentRow.Index) return;

            MyItem miUnit = dgv[PDC.Unit, pblParam.GridRowIndex].Value as MyItem;
            if (miUnit == null) return;

            // The balance is divided by the row unit's ConvF. For example, 120 with ConvF 12 shows
            // as 10 in that unit, rounded to three decimals.
            double dblBalance = pblParam.Balance / miUnit.GetDicDoubleValue("ConvF");

            lblInfoStoreLevel.Text = cmbLocation.Text + " b/d";
            lblInfoStoreLevel.Visible = true;
            lblInfoStoreVal.Text = string.Format("{0} {1}", Math.Round(dblBalance, 3), miUnit.MyString);
            lblInfoStoreVal.Visible = true;
        }

        // Worker Fills Control and initialize everything costly once
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e)
        {
            // Startup order: connect, build the product cache, then optionally cache remarks,
            // reporting 5, 70, 85 and 90 percent. The completed handler reports 100.
            Thread.Sleep(Program.ThreadSleepTime);
            bgwStartupInit.ReportProgress(5, @"Initializing database connection...");
            _dbh = new DBH("Common Connection in Production-Consumption Doc"); Exception ex = null;
            // GetConnection returns null on failure and fills ex. The thrown exception wraps ex,
            // so the completed handler shows its message on the loader.
            if (_dbh.GetConnection(ref ex) == null)
            {
                throw new Exception("Database error!\n\n" + ex.Message + "\n\nReopening the form may resolve the issue", ex);
            }

            bgwStartupInit.ReportProgress(70, "Loading Product...");
            // The popup grid reads from this cache, which is built with the product filter and the
            // show-balance flag.
            _productCache = new ProductCacheWithLocationBalance(_dbh, 
                _sqlProductCacheFilter, true, _bolShowProductBalance, 0);

            // Only If document auto complete cache setting is enabled
            int iRemarksCacheSize = CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
            // Remarks are cached only when the size setting is positive. Otherwise _acscRemarks
            // keeps whatever value it had, and that value is still assigned to the remarks box
            // later.
            if (iRemarksCacheSize > 0)
            {
                bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(_dbh,
                    "StockAdjustmentDoc", iRemarksCacheSize);
            }
            bgwStartupInit.ReportProgress(90, "Data cache completed...");
            Thread.Sleep(Program.ThreadSleepTime);
        }

        private void bgwStartupInit_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A worker error, or failed location setup, goes to the catch, which disables the
                // document and shows the message on the loader panel.
                if (e.Error != null) throw e.Error;
                if (!InitLoationsFromDB())
                {
                    throw new Exception("Location initialization failed");
                }

                // The batch dialog object is created only when batches are enabled for the
                // document.
                if (_bolDocumentBatchEnabled)
                {
                    _frmProdBatchDlg = DocumentMethods.GetNewBatchDialogFormObj(_dbh, DocumentType.StockAdjustment,
                        CachedCompanySetting.Default.BatchLevelRate, CachedCompanySetting.Default.BatchLevelMRP,
                        CachedCompanySetting.Default.StockAdjustmentBatchModeSingle, _theme, _iMasterTxtCount, _iMasterNumCount,
                        _iTranTxtCount, _iTranNumCount, _sQuantityFieldFormula, _sThirdQtyFieldFormula, _sarrTranNumFormula);
                }

                //Product Pop Configuration
                DataGridView dgvPop = rcmbProducts.DataGridsObject;
                // Builds one popup column per cache column, using the caption as the header. Int
                // and long columns are right-aligned; double and float columns are right-aligned
                // and formatted to two decimals. The column order must match the cache table,
                // because CellValueNeeded reads cells by column index.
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
                // The row count is set before the combo settings are applied, and the first column
                // then fills the remaining width.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                rcmbProducts.applySettings();
                if (iColCount > 0)
                {
                    dgvPop.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                // Other Stuffs
                txtRemarks.AutoCompleteCustomSource = _acscRemarks;

                PrepareRecordReadingMode();
                // Single mode disables navigation, find, reprint and add, and loads only
                // _iSingleModeDocID. Otherwise the last record is opened.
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
                // Always re-enables and activates the form. Focus goes to Add when it can take
                // focus, otherwise to Edit when Edit is enabled.
                SetFormNativeEnableState(true);
                Activate();
                Program.MDI.SetProgressMsg("Ready", false);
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

        private void bgwNegativeStockCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            // A missing or wrong-typed argument ends the work with a null result, which the
            // completed handler ignores.
            RowLevelStockCheckParam rlStockCheckParam = e.Argument as RowLevelStockCheckParam;
            if (rlStockCheckParam == null) return;

            // Get Balance along with added batch row
            double dblCurrentBalancePU = DocumentMethods.GetProductBalancePUByLocation(rlStockCheckParam.ProductID, rlStockCheckParam.LocationID,
                DocumentType.StockAdjustment.ToString(), rlStockCheckParam.DocID);
            // The balance is in the primary unit and is returned on the same parameter object.
            rlStockCheckParam.AvailableBalancePUByLocation = dblCurrentBalancePU;
            e.Result = rlStockCheckParam;
        }

        private void bgwNegativeStockCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Worker errors and empty results are ignored without any message.
                if (e.Error != null || e.Result == null) return;

                RowLevelStockCheckParam rlStockCheck = e.Result as RowLevelStockCheckParam;
                // The check is dropped as stale unless the row still exists, still holds the same
                // product, and the location combo still shows the same location.
                if (rlStockCheck == null || rlStockCheck.RowIndex > dgvConsumption.RowCount - 1) return;

                double dblProdConSumTotal = 0;
                MyItem miSelectedProd = dgvConsumption[PDC.Product, rlStockCheck.RowIndex].Value as MyItem;
                if (miSelectedProd == null || miSelectedProd.MyLong != rlStockCheck.ProductID) return;

                MyItem miSelectedLoc = cmbLocation.SelectedItem as MyItem;
                if (miSelectedLoc == null || miSelectedLoc.MyLong != rlStockCheck.LocationID) return;

                // Sums that product's quantity over every consumption row, in the primary unit. A
                // row with ConvF above 1 is multiplied, so 2 at ConvF 12 adds 24; a row with ConvF
                // of 1 or less adds its quantity unchanged; a row without a unit is skipped.
                for (int r = 0; r < dgvConsumption.Rows.Count; r++)
                {
                    miSelectedProd = dgvConsumption[PDC.Product, r].Value as MyItem;
                    if(miSelectedProd != null && miSelectedProd.MyLong == rlStockCheck.ProductID)
                    {
                        MyItem miSelectedUnit = dgvConsumption[PDC.Unit, r].Value as MyItem;
                        if (miSelectedUnit != null)
                        {
                            double dblConvF = miSelectedUnit.GetDicDoubleValue("ConvF");
                            double dblQty = Convert.ToDouble(dgvConsumption[PDC.QuantityValue, r].FormattedValue);
                            if (dblConvF > 1)
                            {
                                dblQty *= dblConvF; // Quantity in PUnit
                            }
                            dblProdConSumTotal += dblQty;
                        }
                    }
                }
                
                // check again to ensure no other thread generated negative balance on same time
                double dblNetBalanceCheck = Math.Round(rlStockCheck.AvailableBalancePUByLocation - dblProdConSumTotal, 3);
                // The net is rounded to three decimals. For example, 50 available against 72 used
                // gives -22 and a warning; zero or above returns quietly.
                if (dblNetBalanceCheck >= 0) return;

                //highlight the cell in document grid
                if (Convert.ToDouble(dgvConsumption[PDC.QuantityValue, rlStockCheck.RowIndex].FormattedValue) > 0)
                {
                    DGVUtil.ApplyWarningCellColor(dgvConsumption[PDC.QuantityValue, rlStockCheck.RowIndex]);
                }

                StringBuilder sbWarn = new StringBuilder();
                sbWarn.AppendFormat("Balance getting Negative by    {0} {1}\r\n\r\n", dblNetBalanceCheck, rlStockCheck.PrimaryUnitName);
                sbWarn.AppendFormat("Product: {0}\r\n", rlStockCheck.ProductName);
                sbWarn.AppendFormat("Location: {0}\r\n", rlStockCheck.LocationName);
                sbWarn.AppendFormat("Available: {0} {1}\r\n", rlStockCheck.AvailableBalancePUByLocation, rlStockCheck.PrimaryUnitName);
                sbWarn.AppendFormat("Document Usage: {0} {1}\r\n", dblProdConSumTotal, rlStockCheck.PrimaryUnitName);
                Msg.ShowWarning(sbWarn.ToString());

                // After the warning, focus returns to the checked row's quantity cell, but only if
                // the grid has a current cell.
                if (dgvConsumption.CurrentCell == null) return;

                dgvConsumption.CurrentCell = dgvConsumption[PDC.QuantityValue, rlStockCheck.RowIndex];
                dgvConsumption.Focus();
            }
            catch { }
        }

        private void Application_Idle_Production(object sender, EventArgs e)
        {
            // One-shot Idle handler: it unsubscribes first so it runs once per subscription. It
            // then opens the batch dialog for the current production row when that row's quantity
            // Tag holds a batch transaction, and moves on to the next valid cell, falling back to
            // column 0 of the same row.
            Application.Idle -= new EventHandler(Application_Idle_Production);

            int iCurrRow = dgvProduction.CurrentRow.Index;
            ProductBatchTransaction pbt = dgvProduction[PDC.QuantityValue, iCurrRow].Tag as ProductBatchTransaction;
            if(pbt == null) return;
            
            ShowBatchDialog(pbt, iCurrRow, dgvProduction, false);
            if (!dgvProduction.MoveFocusNextValidCell(dgvProduction.CurrentCell.ColumnIndex, iCurrRow))
            {
                dgvProduction.MoveFocusNextValidCell(0, iCurrRow);
            }
        }

        private void Application_Idle_Consumption(object sender, EventArgs e)
        {
            // Same one-shot pattern as the production handler, applied to the consumption grid's
            // current row.
            Application.Idle -= new EventHandler(Application_Idle_Consumption);

            int iCurrRow = dgvConsumption.CurrentRow.Index;
            ProductBatchTransaction pbt = dgvConsumption[PDC.QuantityValue, iCurrRow].Tag as ProductBatchTransaction;
            if(pbt == null) return;

            ShowBatchDialog(pbt, iCurrRow, dgvConsumption, false);
            if (!dgvConsumption.MoveFocusNextValidCell(dgvConsumption.CurrentCell.ColumnIndex, iCurrRow))
            {
                dgvConsumption.MoveFocusNextValidCell(0, iCurrRow);
            }
        }

        private void dtpDocDate_ValueChanged(object sender, EventArgs e)
        {
            // The lock message shows only when period locking is enabled and the chosen date falls
            // inside the locked period.
            lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);
        }

        private void tmrReselectProductionRowBarcode_Tick(object sender, EventArgs e)
        {
            // One-shot timer: it returns the cursor to the barcode-search cell of the same row and
            // copies the new row's barcode back colour onto it, replacing any colour set on that
            // cell.
            tmrReselectProductionRowBarcode.Enabled = false;
            if(dgvProduction.CurrentCell == null) return;
            
            dgvProduction.CurrentCell = dgvProduction[PDC.BarcodeSearch, dgvProduction.CurrentCell.RowIndex];
            dgvProduction.CurrentCell.Style.BackColor = dgvProduction[PDC.BarcodeSearch, dgvProduction.NewRowIndex].Style.BackColor;
        }

        private void tmrReselectConsumptionRowBarcode_Tick(object sender, EventArgs e)
        {
            tmrReselectConsumptionRowBarcode.Enabled = false;
            if(dgvConsumption.CurrentCell == null) return;
            
            dgvConsumption.CurrentCell = dgvConsumption[PDC.BarcodeSearch, dgvConsumption.CurrentCell.RowIndex];
            dgvConsumption.CurrentCell.Style.BackColor = dgvConsumption[PDC.BarcodeSearch, dgvConsumption.NewRowIndex].Style.BackColor;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose; the base dispose
            // always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
