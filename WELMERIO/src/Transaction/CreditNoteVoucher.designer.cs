using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    partial class CreditNoteVoucher : WELMERIO.Core.Util.Forms.FormExtended
    {
        private void dgvTransaction_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Update labels only if on data modification mode
            if (_fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.ReadRecord || e.RowIndex < 0 ||
                e.RowIndex == dgvTransaction.NewRowIndex)
            {
                return;
            }

            if (e.ColumnIndex == colNet.Index)
            {
                double dblNetTotal = WELMERIO.Core.RUtil.DGVUtil.GetDGVColumnSum(dgvTransaction, colNet.Index);
                lblNetTotalAmount.Text = string.Format("{0:0.00}", dblNetTotal);
            }
            else if (e.ColumnIndex == colAmount.Index)
            {
                UpdateRowTaxInfo(e.RowIndex);
            }
            else if (e.ColumnIndex == colTax.Index)
            {
                double dblTaxTotal = WELMERIO.Core.RUtil.DGVUtil.GetDGVColumnSum(dgvTransaction, colTax.Index);
                lblTaxTotalAmount.Text = string.Format("{0:0.00}", dblTaxTotal);
            }
        }

        private void dgvTransaction_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            // Update labels only if on data modification mode
            if (_fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.ReadRecord)
            {
                return;
            }
            double dblTaxTotal = WELMERIO.Core.RUtil.DGVUtil.GetDGVColumnSum(dgvTransaction, colTax.Index);
            lblTaxTotalAmount.Text = string.Format("{0:0.00}", dblTaxTotal);

            double dblNetTotal = WELMERIO.Core.RUtil.DGVUtil.GetDGVColumnSum(dgvTransaction, colNet.Index);
            lblNetTotalAmount.Text = string.Format("{0:0.00}", dblNetTotal);
        }

        private void dgvTransaction_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            // Abort if the event is triggered and raised from Search Mode
            if (_fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.ReadRecord)
            {
                return;
            }

            SetDGVRowDefaultCellValue(e.RowIndex);
        }

        private void dgvTransaction_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // No action in reading mode
                if (_fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.ReadRecord)
                {
                    return;
                }

                if (e.KeyCode == System.Windows.Forms.Keys.Delete && dgvTransaction.CurrentCell.OwningColumn == colSL)
                {
                    DeleteSelectedRowEntry();
                }
            }
            catch (System.Exception ex)
            {
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void dgvTransaction_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            // Do nothing when data error occurs
        }

        private void rcmbPartyLedger_Enter(object sender, System.EventArgs e)
        {
            // Select the ParyLedger row in the DataGrivView with Ledder Name
            WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, 4);
            rcmbPartyLedger.ShowSelectionPopup();
        }

        private void rcmbPartyLedger_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Down)
            {
                // Select the ParyLedger row in the DataGrivView with Ledder Name
                WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbPartyLedger.DataGridsObject, rcmbPartyLedger.Text3, 4);
                rcmbPartyLedger.ShowSelectionPopup();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                cmbInvoiceRefType.Select();
                cmbInvoiceRefType.DroppedDown = true;
                e.SuppressKeyPress = true;
            }
        }

        private void rcmbPartyLedger_RComboBoxListSelected(object sender, System.EventArgs e)
        {
            try
            {
                string strData;
                System.Windows.Forms.DataGridView dgvParty = rcmbPartyLedger.DataGridsObject;
                if (dgvParty.RowCount == 0)
                {
                    return;
                }

                strData = WELMERIO.Core.RUtil.MyCore.Trim(dgvParty.SelectedRows[0].Cells[4].FormattedValue);
                if (strData == rcmbPartyLedger.Text3)
                {
                    // Same party selected again
                    cmbInvoiceRefType.Select();
                    cmbInvoiceRefType.DroppedDown = true;
                    return;
                }
                else if (strData.Length > 0 && strData != "0")
                {
                    // Party has changed
                    rcmbPartyLedger.Text3 = strData;
                    strData = WELMERIO.Core.RUtil.MyCore.Trim(dgvParty.SelectedRows[0].Cells[0].FormattedValue);
                    rcmbPartyLedger.Text1 = strData;
                    strData = WELMERIO.Core.RUtil.MyCore.Trim(dgvParty.SelectedRows[0].Cells[2].FormattedValue);
                    rcmbPartyLedger.Text2 = strData;

                    if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsGSTEnabled)
                    {
                        bool bolIsUnRegisteredGSTParty = dgvParty.SelectedRows[0].Cells[6].FormattedValue.ToString().Length == 0;
                        long ilPOSID = WELMERIO.Core.RUtil.MyCore.GetLong(dgvParty.SelectedRows[0].Cells[7].FormattedValue);
                        long ilInvoiceTypeID = WELMERIO.Core.RUtil.MyCore.GetLong(dgvParty.SelectedRows[0].Cells[8].FormattedValue);
                        DocumentMethods.UpdateGSTInfoLinks(WELMERIO.Data.Structure.PartyType.DebtorsCredits, bolIsUnRegisteredGSTParty,
                            ilPOSID, ilInvoiceTypeID, lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
                    }

                    cmbInvoiceRefType.Select();
                    cmbInvoiceRefType.DroppedDown = true;
                }
                else
                {
                    // No Party selected
                    rcmbPartyLedger.Text1 = "";
                    rcmbPartyLedger.Text2 = "";
                    rcmbPartyLedger.Text3 = "";
                }
            }
            catch (System.Exception ex)
            {
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                rcmbPartyLedger.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbPartyLedger.SearchTextBox.Text = "";
                rcmbPartyLedger.SearchTextBox.Visible = false;
            }
        }

        private void rcmbPartyLedger_RComboBoxFilterOptionClicked(object sender, FilterOption e)
        {
            _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(),
                _lbdmLedgerBalance);

            try
            {
                using (WELMERIO.Shared.SQLClient.DBH dbh = new WELMERIO.Shared.SQLClient.DBH(true))
                {
                    _dtPartyLedgerCache = dbh.GetInitedDataTableObject(_sqlPartyLedgerCache, true);
                }
                DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
            }
            catch
            {
            }
        }

        // Invoice Reference Entry Control -------------------------------------------------------------------------
        private void vcmbOriginalInvoiceRef_Enter(object sender, System.EventArgs e)
        {
            if (vcmbOriginalInvoiceRef.ReadOnlyMode)
            {
                return;
            }
            InvoiceRefControlQuery();
        }

        private void vcmbOriginalInvoiceRef_RefreshButtonClick(object sender, System.EventArgs e)
        {
            InvoiceRefControlQuery();
        }

        private void vcmbOriginalInvoiceRef_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            if (e.SelectedRowData == null)
            {
                return;
            }
            string strData = string.Empty;
            if (cmbInvoiceRefType.SelectedIndex == 0 && e.SelectedRowData[1].Length > 0)
            {
                strData = e.SelectedRowData[1];
            }
            else
            {
                strData = e.SelectedRowData[0];
            }

            if (strData == "000000" || strData == " NOT APPLICABLE")
            {
                strData = string.Empty;
            }
            vcmbOriginalInvoiceRef.Text = strData;
            vcmbOriginalInvoiceRef.TagLong1 = WELMERIO.Core.RUtil.MyCore.GetLong(e.SelectedRowData[e.SelectedRowData.Length - 1]);
            dtpOriginalInvoiceRefDate.Value = WELMERIO.Core.RUtil.RUtility.GetValidDate(e.SelectedRowData[2]);
            cmbReason.Select();
        }

        // Ledger name Control --------------------------------------------------------------------------------------
        private void rcmbLedger_RComboBoxListClosedUnselected(object sender, System.EventArgs e)
        {
            rcmbLedger.Visible = false;
        }

        private void rcmbLedger_RComboBoxListSelected(object sender, System.EventArgs e)
        {
            try
            {
                string strLedgerName;
                long lID;
                int rowIndex = -1;

                if (rcmbLedger.DataGridsObject.RowCount >= 1)
                {
                    lID = System.Convert.ToInt64(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.ID].Value);
                    if (lID == 0)
                    {
                        // selected No Entry
                        // Go to the new row and focus to where Save button spawns
                        dgvTransaction.CurrentCell = dgvTransaction.Rows[dgvTransaction.NewRowIndex].Cells[colSL.Index];
                        DocumentMethods.FocusSaveOrPrintButton(cmdSave, cmdSavePrint, WELMERIO.Core.SettingProvider.PreferenceSetting.Default.CreditNoteVoucherDefaultSaveActionIndex);
                        return;
                    }
                    rowIndex = dgvTransaction.CurrentCell.RowIndex;
                    dgvTransaction.CurrentCell = dgvTransaction.Rows[rowIndex].Cells[colLedger.Index];

                    WELMERIO.Core.RUtil.MyItem objMItemOld = dgvTransaction.CurrentCell.Value as WELMERIO.Core.RUtil.MyItem;
                    if (objMItemOld != null && objMItemOld.MyLong == lID)
                    {
                        //No change so return
                        rcmbLedger.Visible = false;
                        if (colHSN.Visible)
                        {
                            dgvTransaction[colHSN.Index, rowIndex].Selected = true;
                        }
                        else
                        {
                            dgvTransaction[colAmount.Index, rowIndex].Selected = true;
                        }
                        return;
                    }

                    strLedgerName = WELMERIO.Core.RUtil.MyCore.Trim(rcmbLedger.DataGridsObject.SelectedRows[0].Cells[DGVLedger.Ledger].Value);

                    WELMERIO.Core.RUtil.MyItem objMItem = new WELMERIO.Core.RUtil.MyItem(strLedgerName, lID);
                    rcmbLedger.Text1 = strLedgerName;
                    dgvTransaction.CurrentCell.Value = objMItem;

                    if (dgvTransaction.CurrentRow.IsNewRow)
                    {
                        // To display only control code instead of MyItem
                        dgvTransaction.NotifyCurrentCellDirty(true);
                        dgvTransaction.NotifyCurrentCellDirty(false);
                    }

                    rcmbLedger.DataGridsObject.Rows[0].Cells[0].Selected = true;
                }

                rcmbLedger.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbLedger.SearchTextBox.Text = "";
                rcmbLedger.SearchTextBox.Visible = false;
                rcmbLedger.Visible = false;

                if (colHSN.Visible)
                {
                    dgvTransaction[colHSN.Index, rowIndex].Selected = true;
                }
                else
                {
                    dgvTransaction[colAmount.Index, rowIndex].Selected = true;
                }
            }
            catch (System.Exception ex)
            {
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                  System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbLedger_RComboBoxOptionsButtonClick(object sender, System.EventArgs e)
        {
            rcmbLedger.DataGridsObject.Select();
            InitLedgerList();
        }

        private void rcmbLedger_SelectionPopupForm_VisibleChanged(object sender, System.EventArgs e)
        {
            // Set dgv as current control if select form is visible and vice versa.
            if (rcmbLedger.SelectionFormObject.Visible)
            {
                if (rcmbLedger.DataGridsObject.Rows.Count > 0 && rcmbLedger.DataGridsObject.Rows[0].DefaultCellStyle.BackColor != System.Drawing.SystemColors.Control)
                {
                    rcmbLedger.DataGridsObject.Rows[0].DefaultCellStyle.BackColor =
                        _theme.GridDefaultRowColorReadOnly;
                }
                rcmbLedger.TagInt1 = 0;
                rcmbLedger.TagInt2 = 0;
            }
        }

        private void rcmbLedger_RComboBoxInsertButtonClick(object sender, System.EventArgs e)
        {
            // Gives back the control to the grid, so that popup disappears
            rcmbLedger.DataGridsObject.Select();

            // Add New Ledger Option was Clicked, show LedgerController and get added ID
            LedgerMasterForm fmLedger = new LedgerMasterForm(true) { LedgerName = rcmbLedger.SearchTextBox.Text };
            if (fmLedger.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                InitLedgerList();
            }
            string strID = fmLedger.LastSavedID.ToString();

            // Select the newly added row in the DataGrivView
            WELMERIO.Core.RUtil.DGVUtil.SetSelectedDGVRow(rcmbLedger.DataGridsObject, strID, DGVLedger.ID);
            rcmbLedger.ShowSelectionPopup();
        }

        // Tax Details Control -------------------------------------------------------------------------------------
        private void vcmbHSNCode_PopupClosed(object sender, System.EventArgs e)
        {
            vcmbHSNCode.Visible = false;
        }

        private void vcmbHSNCode_RefreshButtonClick(object sender, System.EventArgs e)
        {
            vcmbHSNCode.RefreshGridData();
        }

        private void vcmbHSNCode_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            int rowIndex = 0;
            try
            {
                rowIndex = dgvTransaction.CurrentCell.RowIndex;

                vcmbHSNCode.Visible = false;
                string newHSN = e.SelectedRowData[0];
                string oldHSN = dgvTransaction[colHSN.Index, rowIndex].FormattedValue.ToString();
                
                // Set new value on the cell
                dgvTransaction[colHSN.Index, rowIndex].Value = newHSN;
                if (bgwTaxInit.IsBusy || vcmbOriginalInvoiceRef.TagLong1 <= 0 || string.IsNullOrEmpty(newHSN) || oldHSN == newHSN)
                {
                    return;
                }
                WELMERIO.Data.Structure.LIDataCollection liDC = dgvTransaction[colTax.Index, rowIndex].Tag as WELMERIO.Data.Structure.LIDataCollection;

                System.Collections.Generic.Dictionary<string, object> params1 = new System.Collections.Generic.Dictionary<string, object>();
                params1.Add("DocNo", vcmbOriginalInvoiceRef.TagLong1);
                params1.Add("DocumentType", cmbInvoiceRefType.SelectedIndex == 0 ? WELMERIO.Data.Structure.DocumentType.Sale : WELMERIO.Data.Structure.DocumentType.Purchase);
                params1.Add("HSN", newHSN);
                params1.Add("RowIndex", rowIndex);
                params1.Add("LiDC", liDC);
                bgwTaxInit.RunWorkerAsync(params1);
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                dgvTransaction.CurrentCell = dgvTransaction.Rows[rowIndex].Cells[colAmount.Index];
            }
        }

        // Contaxt menu control events --------------------------------------------------------------------------------
        private void ctxmnuAddOptions_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_fmCurrentFormMode != WELMERIO.Data.Structure.FormMode.ReadRecord)
            {
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }
            long lCurrentDoc = WELMERIO.Core.RUtil.MyCore.GetLong(txtDocNo.Tag);
            // Copy current document is enabled only when 
            // current document is not empty 
            tsmiCopyCurrentDocument.Enabled = lCurrentDoc >= 1;
        }

        private void tsmiCopyCurrentDocument_Click(object sender, System.EventArgs e)
        {
            if (WELMERIO.Core.RUtil.MyCore.GetLong(txtDocNo.Tag) < 1)
            {
                //Noting to copy
                tsmiCopyCurrentDocument.Enabled = false;
                return;
            }

            if (InitComponetFromDBIfRequired(WELMERIO.Data.Structure.FormMode.ReadRecord))
            {
                _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.AddRecord;
                PrepareComponentsCurrentMode();

                lblNavigation.Text = "Add Record";
                lblTopInfo.Text = "Credit Note Voucher - New";
                WELMERIO.Core.Util.FormUtil.SetEnableVisible(false, cmdDelete);
                lblDocIDDisplay.Text = "";
                lblDocUID.Text = Program.CurrentUser.UserID;

                WELMERIO.Core.Util.FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdSave, cmdSavePrint);
                _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.ReadRecord;

                dtpDocDate.MinDate = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpDocDate.MaxDate = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpDocDate.Value = WELMERIO.Core.SettingProvider.SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                    && WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsDocDateInLockPeriod(System.DateTime.Now))
                {
                    // Date now is in lock period
                    lblTranPeriodLockMsg.Visible = true;

                    if (!_bolDateChangePrivilegeAvailable)
                    {
                        // User dont have date change previlage, so no more save
                        WELMERIO.Core.Util.Msg.ShowWarning("Transaction Period Locked\r\n\r\nNew document cannot be added");
                        _fmCurrentFormMode = WELMERIO.Data.Structure.FormMode.ReadRecord;
                        PrepareRecordReadingMode();
                        NavigateRecord(WELMERIO.Data.Structure.RecordNavigation.MoveLast, false);
                    }
                    else if (chkConfirmation.Checked)
                    {
                        // Show date message only when confirmation is on
                        WELMERIO.Core.Util.Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nNew document cannot be saved without a valid date");
                    }
                }
                else
                {
                    lblTranPeriodLockMsg.Visible = false;
                }

                // Goto control as per priviledges
                if (_bolDateChangePrivilegeAvailable)
                {
                    dtpDocDate.Select();
                    return;
                }
                // No date priviledge or lock period
                rcmbLedger.TextBox1.Select();
            }
            else
            {
                EnableDisableDocument(false);
            }
        }

        // Contaxt menu for DGV control events ------------------------------------------------------------------------
        private void ctxmnuLedgerDGV_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool bolEnableControl = false;

            if (_fmCurrentFormMode != WELMERIO.Data.Structure.FormMode.ReadRecord)
            {
                bolEnableControl = dgvTransaction.Focused && dgvTransaction.SelectedCells.Count > 0;
            }
            tsmiLedgerDGVInsertRow.Enabled = bolEnableControl;
            tsmiLedgerDGVDelRow.Enabled = bolEnableControl;
        }

        private void tsmiLedgerDGVInsertRow_Click(object sender, System.EventArgs e)
        {
            if (ctxmnuLedgerDGV.SourceControl == dgvTransaction)
            {
                InsertRowBeforeCurrentStockEntry();
            }
        }

        private void tsmiLedgerDGVDelRow_Click(object sender, System.EventArgs e)
        {
            if (ctxmnuLedgerDGV.SourceControl == dgvTransaction)
            {
                DeleteSelectedRowEntry();
            }
        }

        private void tsmiLedgerDGVExport_Click(object sender, System.EventArgs e)
        {
            WELMERIO.Core.RUtil.DGVUtil.ExportGridData(dgvTransaction);
        }

        //==================================== Background worker routines
        private void bgwStartupInit_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Load Data cache from Database 
            System.Threading.Thread.Sleep(Program.ThreadSleepTime);

            bgwStartupInit.ReportProgress(5, "Initializing database connection...");
            using (WELMERIO.Shared.SQLClient.DBH dbh = new WELMERIO.Shared.SQLClient.DBH(true))
            {
                _dtPartyLedgerCache = dbh.GetInitedDataTableObject(_sqlPartyLedgerCache, true);

                bgwStartupInit.ReportProgress(30, "Loading Agent Ledger...");
                string strSQL = "SELECT 0 AS iLedgerID, ' N/A' AS vContactName "
                    + "UNION SELECT iLedgerID, vContactName FROM GLedger WHERE (bolSuspend = 0) AND (bolIsAgent = 1) ORDER BY 2";
                System.Data.DataTable dtAgentList = dbh.GetInitedDataTableObject(strSQL, true);

                bgwStartupInit.ReportProgress(50, "Loading Tax Type...");
                System.Data.DataTable dtTaxType = dbh.GetInitedDataTableObject(_sqlTaxTypeCache, true);

                bgwStartupInit.ReportProgress(70, "Loading Tax Ledger...");
                System.Data.DataTable dtTaxLedger = dbh.GetInitedDataTableObject(_sqlTaxLedgerCache, true);

                int cacheCount = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.DocumentRecentRemarksCacheSize;
                if (cacheCount > 0)
                {
                    bgwStartupInit.ReportProgress(85, "Caching recent remarks...");
                    _acscRemarks = DocumentMethods.GetRemarksAutoCompleteStringCollection(dbh, "CreditNoteDoc", cacheCount);
                }

                bgwStartupInit.ReportProgress(90, "Data cache completed...");

                System.Data.DataSet rDataSet = new System.Data.DataSet();
                rDataSet.Tables.Add(dtAgentList);
                rDataSet.Tables.Add(dtTaxType);
                rDataSet.Tables.Add(dtTaxLedger);

                System.Threading.Thread.Sleep(Program.ThreadSleepTime);
                e.Result = rDataSet;
            }
        }

        private void bgwStartupInit_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        private void bgwStartupInit_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                System.Data.DataSet rDataSet = (System.Data.DataSet)e.Result;
                System.Data.DataTable dtAgentList = rDataSet.Tables[0];
                System.Data.DataTable dtTaxType = rDataSet.Tables[1];
                System.Data.DataTable dtTaxLedger = rDataSet.Tables[2];

                DocumentMethods.SetPartyLedgerCache(rcmbPartyLedger.DataGridsObject, _dtPartyLedgerCache);
                if (!InitLedgerList())
                {
                    throw new System.Exception("Ledger initialization failed");
                }

                cmbAgent.Items.Clear();
                for (int i = 0; i < dtAgentList.Rows.Count; i++)
                {
                    cmbAgent.Items.Add(new WELMERIO.Core.RUtil.MyItem(dtAgentList.Rows[i][1].ToString().Trim(), System.Convert.ToInt64(dtAgentList.Rows[i][0])));
                }
                dtAgentList.Dispose();

                _frmTaxDialog.SetTaxLedgerCache(dtTaxLedger);
                _frmTaxDialog.SetTaxTypeCache(dtTaxType);

                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.Clear();
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrTaxBases);
                _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrTaxBases[0];

                txtRemarks.AutoCompleteCustomSource = _acscRemarks;

                PrepareRecordReadingMode();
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
                    cmdAddOption.Enabled = false;
                    LoadDocumentByDocumentID(_iSingleModeDocID, false);
                }
                else
                {
                    NavigateRecord(WELMERIO.Data.Structure.RecordNavigation.MoveLast, false);
                }
                ldrProgress.SetProgress(100, "Finalizing...");
                ldrProgress.Visible = false;
            }
            catch (System.Exception ex)
            {
                EnableDisableDocument(false);

                ldrProgress.ShowWarningMessage(ex.Message);
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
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
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void bgwTaxInit_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.Collections.Generic.Dictionary<string, object> rParam = (System.Collections.Generic.Dictionary<string, object>)e.Argument;

            using (WELMERIO.Shared.SQLClient.DBH dbh = new WELMERIO.Shared.SQLClient.DBH(true))
            {
                WELMERIO.Data.Structure.LIDataCollection liDC = (WELMERIO.Data.Structure.LIDataCollection)rParam["LiDC"];
                // call DocDBOperation.InitRefDocGSTTax to get tax value and column index in dataset liDC (ReferenceTax)
                long lngDocNo = (long)rParam["DocNo"];
                WELMERIO.Data.Structure.DocumentType docType = (WELMERIO.Data.Structure.DocumentType)rParam["DocumentType"];
                string strHSN = (string)rParam["HSN"];
                WELMERIO.Core.DocTran.DocDBOperation.InitRefDocGSTTax(liDC, lngDocNo, docType, strHSN, dbh);
            }

            e.Result = (int)rParam["RowIndex"];
        }

        private void bgwTaxInit_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                int rowIndex = WELMERIO.Core.RUtil.MyCore.GetInt(e.Result);
                if (rowIndex < 0 || rowIndex >= dgvTransaction.RowCount || _fmCurrentFormMode == WELMERIO.Data.Structure.FormMode.ReadRecord)
                {
                    return;
                }
                UpdateRowTaxInfo(rowIndex);
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        // Preference Setting Changed Notifier ---------------------------------------------------
        private void preferenceChangeNotifier_FontChanged(object sender, System.EventArgs e)
        {
            SetPreferenceStyle();
        }

        // Common Controls Events
        private void AnyControl_FocusMoveNext(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != System.Windows.Forms.Keys.Return)
            {
                return;
            }

            if ((sender as System.Windows.Forms.Control).Parent.SelectNextControl(ActiveControl, true, true, true, true)
                  && ActiveControl is System.Windows.Forms.ComboBox)
            {
                // make the drop down list visible
                ((System.Windows.Forms.ComboBox)ActiveControl).DroppedDown = true;
            }

            e.SuppressKeyPress = true;
        }

        // Date Change Event handler to display lock document msg
        private void dtpDocDate_ValueChanged(object sender, System.EventArgs e)
        {
            lblTranPeriodLockMsg.Visible = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsTransactionPeriodLockEnabled
                && WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value);
        }

        private void lblInvoiceType_Click(object sender, System.EventArgs e)
        {
            DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text);
        }

        private void lblPointOfSupply_Click(object sender, System.EventArgs e)
        {
            DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text);
        }
    }
}
