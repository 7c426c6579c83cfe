/*
 * Handles the Restobar transaction form's KOT/bill input events and the background refreshes of
 * its grids. Three BackgroundWorker pairs run a prepared SqlCmd on a worker thread, each through
 * its own DBH connection that is closed in finally. The matching completion handler binds the
 * returned DataTable on the UI thread and logs any failure. Click and key handlers check item
 * entry, move focus along the entry order (table, waiter, product, quantity, rate, save) and call
 * the save, print and lookup routines. Two private helpers move a sale bill to another party
 * ledger and recompute one bill row's tax, taxable and net cells.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Module.Restobar;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region Private Methods

        /// <summary>
        /// Runs three UPDATE statements one after another on the caller's command, so they share
        /// whatever connection and transaction the caller attached to it; commit or rollback is
        /// left to the caller. SaleBill gets the new debit ledger, then the LedgerTransaction rows
        /// of this sale move from the old ledger to the new one, first on the iLedgerID side and
        /// then on the iOppLedgerID side. Example: bill 120, old 15, new 22: a row (15, 40) becomes
        /// (22, 40) and a row (40, 15) becomes (40, 22).
        /// </summary>
        private void ChangeSaleDocPartyLedger(SqlCommand sqlTranEnabledCmd, Int64 iBillID, Int64 iOldPartyLedgerID, Int64 iNewPartyLedgerID)
        {
            StringBuilder sbAULedTrd = new StringBuilder();

            sqlTranEnabledCmd.CommandType = CommandType.Text;
            // The SQL is built with literal values, so any parameters left on the reused command
            // from earlier use are removed first.
            sqlTranEnabledCmd.Parameters.Clear();
            //
            sbAULedTrd.AppendLine("UPDATE SaleBill");
            sbAULedTrd.AppendLine("  SET");
            sbAULedTrd.AppendFormat("      iDRLedgerID = {0} \r\n", iNewPartyLedgerID);
            sbAULedTrd.AppendFormat("WHERE(iDocNo = {0}); \r\n", iBillID);
            //
            string sCmd = sbAULedTrd.ToString();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.ExecuteNonQuery();
            // Emptying the builder keeps the next statement from being appended to the text
            // already executed.
            sbAULedTrd.Length = 0;
            //
            sbAULedTrd.AppendLine("UPDATE LedgerTransaction");
            sbAULedTrd.AppendLine("  SET");
            sbAULedTrd.AppendFormat("      iLedgerID = {0} \r\n", iNewPartyLedgerID);
            sbAULedTrd.AppendFormat("WHERE(iDocIDRef = {0}) \r\n", iBillID);
            // Limiting to Sale rows leaves entries of other document types that share the same
            // iDocIDRef untouched.
            sbAULedTrd.AppendFormat("     AND (vDocType = N'{0}') \r\n", DocumentType.Sale);
            // Only entries whose ledger is the old party ledger change; the bill's other ledger
            // lines keep their IDs.
            sbAULedTrd.AppendFormat("     AND (iLedgerID = {0}); \r\n", iOldPartyLedgerID);
            //
            sCmd = sbAULedTrd.ToString();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.ExecuteNonQuery();
            sbAULedTrd.Length = 0;
            //
            sbAULedTrd.AppendLine("UPDATE LedgerTransaction");
            sbAULedTrd.AppendLine("  SET");
            // The second pass covers entries where the party is the opposite ledger, which the
            // previous statement did not touch.
            sbAULedTrd.AppendFormat("      iOppLedgerID = {0} \r\n", iNewPartyLedgerID);
            sbAULedTrd.AppendFormat("WHERE(iDocIDRef = {0}) \r\n", iBillID);
            sbAULedTrd.AppendFormat("     AND (vDocType = N'{0}') \r\n", DocumentType.Sale);
            sbAULedTrd.AppendFormat("     AND (iOppLedgerID = {0}); \r\n", iOldPartyLedgerID);
            //
            sCmd = sbAULedTrd.ToString();
            sqlTranEnabledCmd.CommandText = sCmd;
            sqlTranEnabledCmd.ExecuteNonQuery();
            //
            sqlTranEnabledCmd.Parameters.Clear();
        }
        /// <summary>
        /// Rebuilds a bill grid row's tax from its quantity, product value, discount and MRP cells.
        /// DocDBOperation.UpdateLITaxData recalculates the LIDataCollection kept in the tax cell's
        /// Tag. Its TotalAmount becomes the tax, and the taxable and net cells are split according
        /// to whether the document is tax-inclusive. A row without that Tag is left unchanged.
        /// </summary>
        private void UpdateRowTaxTaxableNet(int iRowIndex, bool bolInclusiveTaxDocument)
        {
            LIDataCollection lic = dgvBillGenData[colTaxBillGenerate.Index, iRowIndex].Tag as LIDataCollection;
            if (lic == null) return;
            //
            double dQty = Convert.ToDouble(dgvBillGenData[colQtyBillGenerate.Index, iRowIndex].FormattedValue);
            // Free quantity is fixed at zero here, so dMRPValFree always equals dMRPVal.
            double dFreeQty = 0.00;
            double dProdVal = Convert.ToDouble(dgvBillGenData[colProdValBillGenerate.Index, iRowIndex].FormattedValue);
            double dDisc = Convert.ToDouble(dgvBillGenData[colDiscBillGenerate.Index, iRowIndex].FormattedValue);
            // The amount taxed is value after discount, e.g. 120.00 - 10.00 = 110.00.
            double dAmount = dProdVal - dDisc;
            //
            double dMRP = Convert.ToDouble(dgvBillGenData[colMRPBillGenerate.Index, iRowIndex].FormattedValue);
            // MRP times quantity rounded to two places, e.g. 12.5 * 3 = 37.50.
            double dMRPVal = Math.Round((dMRP * dQty), 2);
            double dMRPValFree = Math.Round((dMRP * (dQty + dFreeQty)), 2);
            //
            DocDBOperation.UpdateLITaxData(lic, dProdVal, dAmount, dMRPVal, dMRPValFree, bolInclusiveTaxDocument);
            //
            dgvBillGenData[colTaxBillGenerate.Index, iRowIndex].Value = lic.TotalAmount;
            //
            if (bolInclusiveTaxDocument)
            {
                // Inclusive: the tax is inside the amount, so amount 110.00 with tax 10.00 gives
                // taxable 100.00 and net 110.00.
                dgvBillGenData[colTaxableBillGenerate.Index, iRowIndex].Value = (dAmount - lic.TotalAmount);
                dgvBillGenData[colNetAmountBillGenerate.Index, iRowIndex].Value = dAmount;
            }
            else
            {
                // Exclusive: the tax is added on top, so amount 100.00 with tax 18.00 gives
                // taxable 100.00 and net 118.00.
                dgvBillGenData[colTaxableBillGenerate.Index, iRowIndex].Value = dAmount;
                dgvBillGenData[colNetAmountBillGenerate.Index, iRowIndex].Value = (dAmount + lic.TotalAmount);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        protected virtual void OnActivateWELMERIOMainWindow(EventArgs e)
        {
            if (Restobar_ActivateWELMERIOMainWindow != null) Restobar_ActivateWELMERIOMainWindow(this, e);
        }
        protected virtual void OnLoadFrontDeskModule(EventArgs e)
        {
            if (Restobar_LoadFrontDeskModule != null) Restobar_LoadFrontDeskModule(this, e);
        }

        #endregion


        #region Events Handlers

        private void bgwUpdateTableStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            _paramTableStatus.SqlCmd.Parameters["@Now"].Value = DateTime.Now;

            DBH dbh = null;
            try
            {
                dbh = new DBH("Table Status Connection", true);
                e.Result = dbh.GetInitedDataTableObject(_paramTableStatus.SqlCmd, true);
            }
            finally { if (dbh != null) dbh.CloseConnection(); }
        }
        /// <summary>
        /// Rebinds the table status grid and rebuilds the billing table combo from it. It then
        /// reselects the last saved table and refreshes table details. Errors are logged, not
        /// shown.
        /// </summary>
        private void bgwUpdateTableStatus_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dgvTableStatus.DataSource = null;
                //
                tmrAutoRefreshTableStatus.Enabled = false;
                // Disabling and re-enabling restarts the countdown; seconds are turned into
                // milliseconds, e.g. 30 gives 30000. The timer is restarted before the error
                // check, so auto refresh continues after a failed load.
                tmrAutoRefreshTableStatus.Interval = _AUTO_REFRESH_TABLE_STATUS_FREQUENCY_SECOND * 1000;
                tmrAutoRefreshTableStatus.Enabled = true;
                //
                if (e.Error != null)
                {
                    cmbTableRefBilling.Items.Clear();
                    cmbTableRefBilling.Items.Add(new MyItem("Failed!"));
                    cmbTableRefBilling.SelectedIndex = 0;
                    gbTableStatus.Text = "Data Listing Failed!";
                    // Rethrown into the outer catch below, which only logs it.
                    throw e.Error;
                }
                //
                cmbTableRefBilling.Items.Clear();
                // The "Wait..." placeholder makes cmbTableRefBilling_Leave skip loading bill data
                // while the list is being rebuilt.
                cmbTableRefBilling.Items.Add(new MyItem("Wait..."));
                cmbTableRefBilling.SelectedIndex = 0;
                cmbTableRefBilling.Refresh();
                //
                DataTable dt = e.Result as DataTable;
                // A null result means the worker produced no DataTable; the placeholder is turned
                // into "Failed!" and the grid stays unbound.
                if (dt == null)
                {
                    gbTableStatus.Text = "Data Listing Failed!";
                    ((MyItem)cmbTableRefBilling.Items[0]).MyString = "Failed!";
                    cmbTableRefBilling.Refresh();
                    return;
                }
                else
                    gbTableStatus.Text = "Table Status at " + DateTime.Now.ToString("hh:mm:ss tt");
                //
                dgvTableStatus.DataSource = dt;
                //
                HighlightApplicableRunningTable();
                //Fill Cmd Table Ref
                try
                {
                    // Each combo item carries the row's table, time, service place ID and charge
                    // in its dictionary. If building fails, the combo gets a single "Failed!" item
                    // and the rest of the refresh still runs.
                    cmbTableRefBilling.Items.Clear();
                    //
                    for (int iRow = 0; iRow < dgvTableStatus.Rows.Count; iRow++)
                    {
                        MyItem mit = new MyItem(GetSelectedTableRefFromGrid(iRow));
                        mit.SetDictionaryValue("Table", dgvTableStatus[colTableStatusTableRef.Index, iRow].Value);
                        mit.SetDictionaryValue("Time", dgvTableStatus[colTableStatusTime.Index, iRow].Value);
                        mit.SetDictionaryValue("SPID", dgvTableStatus[colTableStatusServicePlaceID.Index, iRow].Value);
                        mit.SetDictionaryValue("Charge", dgvTableStatus[colTableStatusServiceCharge.Index, iRow].Value);
                        cmbTableRefBilling.Items.Add(mit);
                    }
                }
                catch (Exception ex)
                {
                    _logHandler.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                    cmbTableRefBilling.Items.Clear();
                    cmbTableRefBilling.Items.Add(new MyItem("Failed!"));
                    cmbTableRefBilling.SelectedIndex = 0;
                }
                //
                int iNewRow = dgvTableStatus.Rows.Count - 1;
                // Reselects the last saved table: the last grid row is checked first, and only if
                // it differs is column 0 searched for a complete match. Nothing is selected when
                // no row matches or the grid is empty.
                if (iNewRow >= 0)
                {
                    if (dgvTableStatus[colTableStatusTableRef.Index, iNewRow].FormattedValue.ToString() == _sLastSavedTableRef)
                    {
                        dgvTableStatus.FirstDisplayedScrollingRowIndex = iNewRow;
                        dgvTableStatus.Rows[iNewRow].Selected = true;
                    }
                    else
                    {
                        iNewRow = DGVUtil.DataGridViewSearch(dgvTableStatus, _sLastSavedTableRef, 0, SearchMatchType.CompleteMatch);
                        if (iNewRow >= 0)
                        {
                            dgvTableStatus.FirstDisplayedScrollingRowIndex = iNewRow;
                            dgvTableStatus.Rows[iNewRow].Selected = true;
                        }
                    }
                }
                //
                UpdateTableDetails(false);
            }
            catch (Exception ex)
            {
                // Inner exception text is appended so the log holds both messages.
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same worker pattern as the table status load; _paramKOTDetails.SqlCmd must already carry
        /// its parameters when the worker starts.
        /// </summary>
        private void bgwKOTDetails_DoWork(object sender, DoWorkEventArgs e)
        {
            DBH dbh = null;
            try
            {
                dbh = new DBH("Table Details Connection", true);
                e.Result = dbh.GetInitedDataTableObject(_paramKOTDetails.SqlCmd, true);
            }
            finally { if (dbh != null) dbh.CloseConnection(); }
        }
        /// <summary>
        /// Clears the KOT details grid before each load, so after an error or null result it stays
        /// empty with a failure caption.
        /// </summary>
        private void bgwKOTDetails_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dgvKBOTDetails.DataSource = null;
                //
                if (e.Error != null)
                {
                    gbKBOTDetailsByTableRef.Text = "Data Listing Failed!";
                    throw e.Error;
                }
                //
                DataTable dt = e.Result as DataTable;
                if (dt == null)
                {
                    gbKBOTDetailsByTableRef.Text = "Data Listing Failed!";
                    return;
                }
                //
                dgvKBOTDetails.DataSource = dt;
                // Saved column preferences are applied after binding, so they reach the columns
                // generated from the new table.
                PrefUtil.LoadDataGridViewColumnPreference(dgvKBOTDetails, "[RESTOBAR]KBOT_DETAILS_DGV_");
            }
            catch (Exception ex)
            {
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// With a display count below 1 no query runs and e.Result stays null.
        /// </summary>
        private void bgwRecentBills_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_iLastBillDisplayCount < 1) return;

            DBH dbh = null;
            try
            {
                dbh = new DBH("Recent Sale Bill Details Connection", true);
                e.Result = dbh.GetInitedDataTableObject(_paramRecentBills.SqlCmd, true);
            }
            finally { if (dbh != null) dbh.CloseConnection(); }
        }
        /// <summary>
        /// The count is checked again so a zero setting leaves the grid untouched. On error it
        /// returns without logging and keeps the previous data. A non-DataTable result binds null
        /// and empties the grid.
        /// </summary>
        private void bgwRecentBills_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (_iLastBillDisplayCount <= 0) return;
                if (e.Error != null) return;
                //
                DataTable dt = e.Result as DataTable;
                //
                dgvRecentSaleBills.DataSource = dt;
                PrefUtil.LoadDataGridViewColumnPreference(dgvRecentSaleBills, "[RESTOBAR]RECENT_BILL_DGV_");
            }
            catch (Exception ex)
            {
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Adds the entered product to the KBOT item grid after checks in this order: table ref,
        /// product selected with a positive code, then quantity, rate and amount. The three numbers
        /// must be positive unless _bolAllowZeroOrNegativeValues is set. It then updates the
        /// running KBOT total and resets the product inputs for the next item.
        /// </summary>
        private void cmdAddItem_Click(object sender, EventArgs e)
        {
            if (cmbTableRef.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Please select or enter the Table / Room No.");
                cmbTableRef.Focus();
                return;
            }
            //
            if (rcmbProducts.Text1.Length == 0 || rcmbProducts.Text2.Length == 0 || rcmbProducts.Text3.Length == 0)
            {
                Msg.ShowWarning("Please select a Product to add");
                rcmbProducts.TextBox1.Select();
                return;
            }
            else if (Convert.ToInt64(rcmbProducts.Text3) <= 0)
            {
                Msg.ShowWarning("Please select a Product to add");
                rcmbProducts.TextBox1.Select();
                return;
            }
            //
            double dNum = Convert.ToDouble(numQty.Text);
            if (!_bolAllowZeroOrNegativeValues && dNum <= 0.00)
            {
                Msg.ShowWarning("Quantity cannot be zero or negative");
                numQty.Focus();
                return;
            }
            dNum = Convert.ToDouble(numRate.Text);
            if (!_bolAllowZeroOrNegativeValues && dNum <= 0.00)
            {
                Msg.ShowWarning("Product Rate cannot be zero or negative");
                // The rate box is made editable so the user can correct the rate; it goes back to
                // read-only after an item is added.
                numRate.ReadOnly = false;
                numRate.Focus();
                return;
            }
            dNum = Convert.ToDouble(numAmount.Text);
            if (!_bolAllowZeroOrNegativeValues && dNum <= 0.00)
            {
                Msg.ShowWarning("Product amount cannot be zero or negative");
                numAmount.Focus();
                return;
            }
            //
            AddItemToGrid();
            //
            if (chkComplementaryKBOT.Checked) txtWelmerioKBOTAmount.Text = "0.00";
            else
            {
                // Running total, e.g. 150.00 + 45.50 gives "195.50"; a complimentary KBOT instead
                // resets the total to 0.00 on every add.
                double dKBOTTotal = Convert.ToDouble(txtWelmerioKBOTAmount.Text);
                dKBOTTotal += Convert.ToDouble(numAmount.Text);
                txtWelmerioKBOTAmount.Text = String.Format("{0:0.00}", dKBOTTotal);
            }
            //
            txtSL.Text = (dgvSelectedKBOTItems.Rows.Count + 1).ToString();
            rcmbProducts.Text1 = "";
            rcmbProducts.Text2 = "";
            // "0" makes the positive-code check above reject another add until a new product is
            // chosen.
            rcmbProducts.Text3 = "0";
            rcmbProducts.Tag = false; //Treated as Readonly flag
            rcmbProducts.TagInt1 = 0;
            rcmbProducts.TagInt2 = 0;
            numQty.Text = "1";
            cmbUnit.Items.Clear();
            numRate.Text = "0.00";
            lblProdSelRate.Text = "&Rate";
            numRate.ReadOnly = true;
            numAmount.Text = "0.00";
            // Table and service place are locked once an item is in the grid, so later items go to
            // the same table and place.
            cmbTableRef.Enabled = false;
            cmbServicePlace.Enabled = false;
            rcmbProducts.TextBox1.Select();

            if (RestobarSetting.Default.RestobarPopupProductSelection)
                rcmbProducts.ShowSelectionPopup();
        }
        /// <summary>
        /// Saves the KBOT and prints or displays it using the ID that SaveNReadyKBOT returns. A
        /// declined confirmation returns focus to the product box. Any exception is logged with its
        /// inner message and also shown to the user.
        /// </summary>
        private void cmdSavePrintKBOT_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateKBOTData()) return;
                //
                if (chkWarnKBOTEntry.Checked && Msg.AskQuestion("Do you want to save and print the " + _sKBOTName + "?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    rcmbProducts.TextBox1.Select();
                    return;
                }
                //
                Int64 iKOTID = SaveNReadyKBOT();
                //
                PrintOrDisplayKBOT(iKOTID);
            }
            catch (Exception ex)
            {
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(ex.Message);
            }
        }
        /// <summary>
        /// Saves without printing; unlike the save-and-print handler there is no try/catch here, so
        /// an exception from validation or saving leaves this handler.
        /// </summary>
        private void cmdSaveKBOT_Click(object sender, EventArgs e)
        {
            if (!ValidateKBOTData()) return;
            //
            if (chkWarnKBOTEntry.Checked && Msg.AskQuestion("Do you want to save the " + _sKBOTName + "?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                rcmbProducts.TextBox1.Select();
                return;
            }
            //
            SaveNReadyKBOT();
        }

        /// <summary>
        /// The cancel routine's result picks the focus: the table box when the KBOT was cancelled,
        /// the product box when it was kept.
        /// </summary>
        private void cmdCancelKOTInput_Click(object sender, EventArgs e)
        {
            if (CanelCurrentKBOTInProgress())
                cmbTableRef.Focus();
            else
                rcmbProducts.TextBox1.Select();
        }

        private void cmdSaveBillGen_Click(object sender, EventArgs e)
        {
            SaveDocument(false);
        }
        private void cmdSavePrintBillGen_Click(object sender, EventArgs e)
        {
            SaveDocument(true);
        }
        /// <summary>
        /// Confirmation is asked only when the bill has rows and the warning checkbox is on; any
        /// answer but Yes keeps the entry.
        /// </summary>
        private void cmdCancelBillEntry_Click(object sender, EventArgs e)
        {
            if ((dgvBillGenData.RowCount > 0 && chkWarnBillGenerate.Checked) &&
                Msg.AskQuestion("Are you sure to cancel current bill entry?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                return;

            CancelBillEntryMode();
        }

        private void cmbUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key stops Enter from also reaching the combo; focus moves on to
                // the rate.
                e.SuppressKeyPress = true;
                //
                numRate.Focus();
            }
        }

        private void cmbProductGroup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                //
                cmbTableRef.Focus();
            }
        }
        /// <summary>
        /// Reloads the product cache only when a group is selected and its ID differs from
        /// _iLastProductFilterGroupID. The filter SQL is rebuilt first, then passed to the cache,
        /// then the first page is reloaded.
        /// </summary>
        private void cmbProductGroup_Leave(object sender, EventArgs e)
        {
            MyItem itm = cmbProductGroup.SelectedItem as MyItem;
            if (itm != null && itm.MyLong != _iLastProductFilterGroupID)
            {
                InitSqlProductCacheFilter();
                _productCache.UpdateFilterSQLs(_sqlProductCacheFilter);
                ReloadFirstPageProductCache();
            }
        }

        /// <summary>
        /// Enter on a selected billing table moves to the next input. Remarks are chosen whenever
        /// visible. Name, phone and address are chosen only when visible and empty, in that order.
        /// Otherwise focus goes to discount, terms or save.
        /// </summary>
        private void cmbTableRefBilling_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || cmbTableRefBilling.SelectedIndex < 0)
                return;
            e.SuppressKeyPress = true;
            //
            if (txtRemarks.Visible)
            {
                txtRemarks.Select();
                return;
            }
            else if (txtName.Visible && txtName.TextLength == 0)
            {
                txtName.Select();
                return;
            }
            else if (txtPhone.Visible && txtPhone.TextLength == 0)
            {
                txtPhone.Select();
                return;
            }
            else if (txtAddress.Visible && txtAddress.TextLength == 0)
            {
                txtAddress.Select();
                return;
            }
            //
            FocusCashDiscOrTermInputOrSavePrint();
        }
        private void cmbTableRefBilling_Enter(object sender, EventArgs e)
        {
            // Keeps the item selected on entry so Leave can tell whether the selection changed.
            cmbTableRefBilling.Tag = cmbTableRefBilling.SelectedItem;
        }
        private void cmbTableRefBilling_Leave(object sender, EventArgs e)
        {
            // Bill data loads only when the form is not closing, an item is selected, the
            // placeholder is not showing, and the selection differs by reference from the one
            // stored on entry.
            if (_FORM_CLOSING || cmbTableRefBilling.SelectedIndex < 0 || cmbTableRefBilling.Text.StartsWith("Wait...") || cmbTableRefBilling.Tag == cmbTableRefBilling.SelectedItem)
                return;

            LoadBillGenerationData();
        }

        private void cmbTableRef_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || cmbTableRef.Text.Trim().Length == 0)
                return;

            // Enter with a non-empty table ref first checks the service place. Focus then goes to
            // products when the waiter grid has at most one row. Otherwise the waiter row matching
            // Text3 in column 1 is selected and the waiter box is focused.
            e.SuppressKeyPress = true;
            if (!SelectedServicePlaceAllowed())
            {
                Msg.ShowWarning("The selected Service Place is not allowed for transaction");
                cmbServicePlace.Focus();
                return;
            }
            //
            if (rcmbWaiter.DataGridsObject.RowCount <= 1) rcmbProducts.Focus();
            else
            {
                DGVUtil.SetSelectedDGVRow(rcmbWaiter.DataGridsObject, rcmbWaiter.Text3, 1);
                rcmbWaiter.TextBox1.Select();
            }
        }
        private void cmbTableRef_Enter(object sender, EventArgs e)
        {
            // Restores the default text colour whenever the box gets focus.
            cmbTableRef.ForeColor = SystemColors.WindowText;
        }
        private void cmbTableRef_Leave(object sender, EventArgs e)
        {
            // Same check as when leaving the service place, called with true here and false there.
            CheckFrontdeskGuestWithServicePlace(true);
        }

        private void cmbServicePlace_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Reset production values
            rcmbProducts.Text1 = "";
            numQty.Text = "1";
            cmbUnit.SelectedIndex = -1;
            numRate.Text = "0.00";
            lblProdSelRate.Text = "&Rate";
            numAmount.Text = "0.00";
            //
            lblServicePlaceValue.Text = cmbServicePlace.Text;
        }
        private void cmbServicePlace_Leave(object sender, EventArgs e)
        {
            CheckFrontdeskGuestWithServicePlace(false);
        }

        /// <summary>
        /// Down opens the product popup. Enter needs a service place first. With an empty product
        /// box it moves to the default save button, or does nothing when no items exist. Otherwise
        /// the product is looked up and loaded with a parameterised condition.
        /// </summary>
        private void rcmbProducts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                rcmbProducts.ShowSelectionPopup();
                return;
            }
            else if (e.KeyCode != Keys.Return)
                return;

            e.SuppressKeyPress = true;
            //
            if (cmbServicePlace.SelectedIndex < 0)
            {
                Msg.ShowWarning("Please select a Service Place first");
                cmbServicePlace.Focus();
                return;
            }
            //
            string sText1 = rcmbProducts.Text1.Trim();
            if (sText1.Length == 0)
            {
                if (dgvSelectedKBOTItems.Rows.Count == 0) return;

                //save KOT
                if (IsKOTDefaultSaveActionSavePrint())
                    cmdSavePrintKBOT.Focus();
                else
                    cmdSaveKBOT.Focus();
                return;
            }
            //
            long lProdHID = 0;
            // Text1 equal to Text2 means the text still matches the last selection, so Text3 is
            // used as the item code. If that code is not above zero, the text is tried as a short
            // ID and then as a name.
            if (sText1 == rcmbProducts.Text2)
                lProdHID = MyCore.GetLong(rcmbProducts.Text3);
            //
            if (lProdHID > 0)
            {
                //Find by HID
                SqlParameter sqlPrm = new SqlParameter("@iItemCode", SqlDbType.BigInt);
                sqlPrm.Value = lProdHID;
                sText1 = "(I.iItemCode=@iItemCode)";
                LoadProductSelected(sText1, sqlPrm);
            }
            else if (Int64.TryParse(sText1, out lProdHID))
            {
                //Find by Short ID
                SqlParameter sqlPrm = new SqlParameter("@iItemUserGivenCode", SqlDbType.BigInt);
                // Numeric text is a user-given code, e.g. "105" looks up iItemUserGivenCode 105.
                sqlPrm.Value = lProdHID;
                sText1 = "(I.iItemUserGivenCode=@iItemUserGivenCode)";
                LoadProductSelected(sText1, sqlPrm);
            }
            else
            {
                //Find by Name
                SqlParameter sqlPrm = new SqlParameter("@vItemShortName", SqlDbType.NVarChar, 30);
                // Any other text must equal the short name exactly, e.g. "COLA"; the parameter
                // allows 30 characters.
                sqlPrm.Value = sText1;
                sText1 = "(I.vItemShortName=@vItemShortName)";
                LoadProductSelected(sText1, sqlPrm);
            }
        }
        /// <summary>
        /// Reads the item code from column 5 of the popup's selected row. A code of 0 with items
        /// already entered moves to the default save button. Otherwise the product box is cleared
        /// and the item is loaded by that code. In both cases the search message is cleared and the
        /// search box is hidden.
        /// </summary>
        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            DataGridView dgv = rcmbProducts.DataGridsObject;
            if (dgv.SelectedRows.Count == 0) return;
            //
            if (cmbServicePlace.SelectedIndex < 0)
            {
                Msg.ShowWarning("Please select a Service Place first");
                cmbServicePlace.Focus();
                return;
            }
            //
            int iRowIndex = dgv.SelectedRows[0].Index;
            Int64 iItemCode = Convert.ToInt64(dgv[5, iRowIndex].FormattedValue);
            if (iItemCode == 0 && dgvSelectedKBOTItems.Rows.Count > 0)
            {
                //Save KOT
                if (IsKOTDefaultSaveActionSavePrint())
                    cmdSavePrintKBOT.Focus();
                else
                    cmdSaveKBOT.Focus();
            }
            else
            {
                rcmbProducts.Text1 = "";
                rcmbProducts.Text2 = "";
                rcmbProducts.Text3 = "0";
                rcmbProducts.Tag = false; //Treated as Readonly flag
                rcmbProducts.TagInt1 = 0;
                rcmbProducts.TagInt2 = 0;
                // With popup selection on, the popup grid's current cell is moved back to its
                // first cell.
                if (RestobarSetting.Default.RestobarPopupProductSelection)
                    rcmbProducts.DataGridsObject.CurrentCell = rcmbProducts.DataGridsObject[0, 0];
                //
                SqlParameter sqlPrm = new SqlParameter("@iItemCode", SqlDbType.BigInt);
                sqlPrm.Value = iItemCode;
                string sConditionCode = "(I.iItemCode=@iItemCode)";
                LoadProductSelected(sConditionCode, sqlPrm);
            }
            rcmbProducts.SetSearchMessage("", Color.Blue);
            rcmbProducts.SearchTextBox.Text = "";
            rcmbProducts.SearchTextBox.Visible = false;
        }
        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // Reloads the cache's first page and puts focus in the popup grid.
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Focus();
        }
        /// <summary>
        /// Runs popup searches against the product cache rather than only the rows already loaded.
        /// A setting can swap pattern and exact matching. When a row is found, the virtual grid's
        /// row count is updated to the cache total. The found index, negative when nothing matches,
        /// and the EOF flag go back through the event args. Errors are shown and logged.
        /// </summary>
        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                if (RestobarSetting.Default.RestobarPopupToggleSearchBehavior)
                    e.PatternSearch = !e.PatternSearch;
                //
                int iRow = _productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                if (iRow >= 0) SetVirtualProductGridRow(_productCache.TotalRecordExists);
                e.SearchResultContainsEOFRow = _productCache.IncludeEOFRow;
                e.FoundResultRowIndex = iRow;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion
    }
}
