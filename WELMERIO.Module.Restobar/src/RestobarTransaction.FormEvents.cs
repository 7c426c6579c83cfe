using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region Form Events
        /// <summary>
        /// Saved splitter positions are restored once the form has its final size. A stored value
        /// out of range is ignored.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            try
            {
                splitTableStatusAnd2ndSplit.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitTableStatusAnd2ndSplit.Name, splitTableStatusAnd2ndSplit.SplitterDistance));
                splitMainInputAndRight.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitMainInputAndRight.Name, splitMainInputAndRight.SplitterDistance));
                splitContainerRightMost.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitContainerRightMost.Name, splitContainerRightMost.SplitterDistance));

                // A disabled form failed to load or the user lacks the right: no lock warning.
                if (!splitTableStatusAnd2ndSplit.Enabled)
                {
                    return;
                }
                bool bolTranDateInLockPeriod = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                                               CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpKBOTDate.Value);
                lblTranPeriodLockMsg.Visible = bolTranDateInLockPeriod;
                if (bolTranDateInLockPeriod)
                {
                    Msg.ShowWarning(_bolDateChangePrivilegeAvailable ? "Transaction date in Locked Period" : "Transaction Period Locked!");
                }
                cmbTableRef.Focus();
            }
            catch { }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // On a disabled form only Escape is handled, and it closes the form.
            if (!splitTableStatusAnd2ndSplit.Enabled)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    this.Close();
                }
                return;
            }
            // F6, F7 and F8 switch to the tabs their captions name; a removed tab is skipped.
            if (e.KeyCode == Keys.F6 && tabControl.TabPages.Contains(tbpKBOTEntry))
            {
                e.SuppressKeyPress = true;
                tabControl.SelectedTab = tbpKBOTEntry;
            }
            else if (e.KeyCode == Keys.F7 && tabControl.TabPages.Contains(tbpBillGen))
            {
                e.SuppressKeyPress = true;
                tabControl.SelectedTab = tbpBillGen;
            }
            else if (e.KeyCode == Keys.F8 && tabControl.TabPages.Contains(tbpSettlement))
            {
                e.SuppressKeyPress = true;
                tabControl.SelectedTab = tbpSettlement;
            }
            // F10 or Ctrl+S saves and F11 saves and prints on the active tab.
            else if (e.KeyCode == Keys.F10 || (e.Control && e.KeyCode == Keys.S))
            {
                e.SuppressKeyPress = true;
                if (tabControl.SelectedTab == tbpKBOTEntry)
                    cmdSaveKBOT.PerformClick();
                else if (tabControl.SelectedTab == tbpBillGen)
                    cmdSaveBillGen.PerformClick();
                else if (tabControl.SelectedTab == tbpSettlement)
                    cmdSaveSettlement.PerformClick();
            }
            else if (e.KeyCode == Keys.F11)
            {
                e.SuppressKeyPress = true;
                if (tabControl.SelectedTab == tbpKBOTEntry)
                    cmdSavePrintKBOT.PerformClick();
                else if (tabControl.SelectedTab == tbpBillGen)
                    cmdSavePrintBillGen.PerformClick();
            }
        }

        /// <summary>
        /// An order being entered is not closed over without asking; once closing is certain the
        /// flag stops background completions and timer ticks from touching the controls.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (splitTableStatusAnd2ndSplit.Enabled && (dgvSelectedKBOTItems.Rows.Count > 0 || _iKBOTIDInEdit > 0) &&
                Msg.AskQuestion("Are you sure to close the form without saving the current " + _sKBOTName + "?",
                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            _FORM_CLOSING = true;
            tmrAutoRefreshTableStatus.Enabled = false;
            tmrAnimateProductField.Enabled = false;
            tmrAnimateWaiterField.Enabled = false;
        }

        /// <summary>
        /// Layout is saved on close; a storage error is only logged so it never blocks closing.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                RegHandler.SaveAppSetting(Name, "WinState", WindowState);
                RegHandler.SaveAppSetting(Name, splitTableStatusAnd2ndSplit.Name, splitTableStatusAnd2ndSplit.SplitterDistance);
                RegHandler.SaveAppSetting(Name, splitMainInputAndRight.Name, splitMainInputAndRight.SplitterDistance);
                RegHandler.SaveAppSetting(Name, splitContainerRightMost.Name, splitContainerRightMost.SplitterDistance);
                PrefUtil.UpdateDataGridViewColumnPreference(dgvTableStatus, "[RESTOBAR]TABLE_DETAILS_DGV_");
                PrefUtil.UpdateDataGridViewColumnPreference(dgvKBOTDetails, "[RESTOBAR]KBOT_DETAILS_DGV_");
                PrefUtil.UpdateDataGridViewColumnPreference(dgvRecentSaleBills, "[RESTOBAR]RECENT_BILL_DGV_");
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError,
                        MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region Form Helpers
        private void SetProgressMsg(string msg, bool bolShowProgress)
        {
            if (statusStrip.Visible)
            {
                tsProgress.Visible = bolShowProgress;
                tslblProgress.Visible = bolShowProgress;
                tslblMsg.Text = msg;
                statusStrip.Refresh();
            }
        }

        /// <summary>
        /// Index 0 of the user's default save action is "Save and Print", index 1 "Save Only".
        /// </summary>
        private bool IsKOTDefaultSaveActionSavePrint()
        {
            return (_restobarMode == RestobarMode.Bar ? PreferenceSetting.Default.BarBOTDefaultSaveActionIndex
                : PreferenceSetting.Default.RestaurantKOTDefaultSaveActionIndex) == 0;
        }

        private bool IsBillingDefaultSaveActionSavePrint()
        {
            return (_restobarMode == RestobarMode.Bar ? PreferenceSetting.Default.BarBillingDefaultSaveActionIndex
                : PreferenceSetting.Default.RestaurantBillingDefaultSaveActionIndex) == 0;
        }

        /// <summary>
        /// After the party details, focus goes to the cash discount input, then to the terms grid,
        /// then to the default save button, whichever is shown first.
        /// </summary>
        private void FocusCashDiscOrTermInputOrSavePrint()
        {
            if (gtlpCashDiscount.Visible)
            {
                numCashDiscPercent.Select();
            }
            else if (dgvTermDetails.Visible)
            {
                dgvTermDetails.Focus();
                dgvTermDetails.CurrentCell = dgvTermDetails[_TDC.Percent, dgvTermDetails.NewRowIndex];
            }
            else if (IsBillingDefaultSaveActionSavePrint())
            {
                cmdSavePrintBillGen.Focus();
            }
            else
            {
                cmdSaveBillGen.Focus();
            }
        }

        /// <summary>
        /// Lets the user choose which columns of the grid are shown; they are saved on close.
        /// </summary>
        private void ShowColumnConfigDialog(DataGridView dgv, string sGridTitle)
        {
            int iTotColCnt = dgv.ColumnCount;
            FieldSelectionDialog.FieldData fieldData = new FieldSelectionDialog.FieldData();
            for (int i = 0; i < iTotColCnt; ++i)
            {
                fieldData.Add(dgv.Columns[i].HeaderText, dgv.Columns[i].Visible, true);
            }
            FieldSelectionDialog frmVisibility = new FieldSelectionDialog("Configure visibility of " + sGridTitle + " grid columns",
                "Columns", "Visible", fieldData);
            frmVisibility.Font = this.Font;
            if (frmVisibility.ShowDialog(this) == DialogResult.OK)
            {
                for (int i = 0; i < iTotColCnt; ++i)
                {
                    dgv.Columns[i].Visible = fieldData.GetCheck1ValueByRowIndex(i);
                }
            }
            fieldData.Dispose();
        }

        /// <summary>
        /// Returns true when no KBOT entry is in progress or the user agreed to drop it; the entry
        /// controls are then made ready for a new KBOT.
        /// </summary>
        private bool CanelCurrentKBOTInProgress()
        {
            if (dgvSelectedKBOTItems.Rows.Count > 0 || _iKBOTIDInEdit > 0)
            {
                if (Msg.AskQuestion("Are you sure to cancel the current " + _sKBOTName + " entry?",
                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return false;
                }
            }

            // An edited KBOT showed its own serial and date; the next serial is read again.
            if (_iKBOTIDInEdit > 0)
            {
                if (LicenseSetting.Default.MultiUser) txtKBOTSL.Text = "AUTO";
                else InitNextKBOTSLFromDB();
                dtpKBOTDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
            }

            cmbServicePlace.Enabled = true;
            cmbTableRef.Enabled = true;
            cmbTableRef.Text = "";
            cmbTableRef.ForeColor = SystemColors.WindowText;

            lblRoomGuestIdentityValue.Text = "Running Table...";
            lblRoomGuestIdentityValue.ForeColor = SystemColors.ControlText;
            lblRoomGuestIdentityValue.Tag = null;

            rcmbWaiter.Text1 = "";
            rcmbWaiter.Text2 = "Not Applicable";
            rcmbWaiter.Text3 = "0";

            txtSL.Text = "1";
            rcmbProducts.Text1 = "";
            numQty.Text = "1";
            cmbUnit.SelectedIndex = -1;
            numRate.Text = "0.00";
            numAmount.Text = "0.00";

            chkComplementaryKBOT.Checked = false;
            txtWelmerioKBOTAmount.Text = "0.00";
            dgvSelectedKBOTItems.Rows.Clear();

            _iKBOTIDInEdit = 0;
            SetDefaultServicePlace();
            return true;
        }

        /// <summary>
        /// Selects the profile's default service place; with no such place in the list nothing is
        /// selected.
        /// </summary>
        private void SetDefaultServicePlace()
        {
            cmbServicePlace.SelectedIndex = MyItem.GetIndexOf(cmbServicePlace, _restProfileSetting.DefaultServicePlaceID);
        }

        /// <summary>
        /// Puts the profile's default party ledger into the bill party combo, taken from the loaded
        /// party list data (name in column 0, type in column 1, ID in column 4); without it the combo
        /// shows the placeholder "A/C".
        /// </summary>
        private void SetDefaultPartyLedger()
        {
            long iDefaultPartyLedgerID = _restProfileSetting.DefaultPartyLedgerID;
            if (iDefaultPartyLedgerID > 0)
            {
                DataTable dt = rcmbPartyLedger.DataGridsObject.DataSource as DataTable;
                for (int i = 0; dt != null && i < dt.Rows.Count; i++)
                {
                    if (MyCore.GetLong(dt.Rows[i][4]) == iDefaultPartyLedgerID)
                    {
                        rcmbPartyLedger.Text1 = dt.Rows[i][0].ToString().Trim();
                        rcmbPartyLedger.Text2 = dt.Rows[i][1].ToString().Trim();
                        rcmbPartyLedger.Text3 = iDefaultPartyLedgerID.ToString();
                        return;
                    }
                }
            }
            rcmbPartyLedger.Text1 = "A/C";
            rcmbPartyLedger.Text2 = string.Empty;
            rcmbPartyLedger.Text3 = "0";
        }

        /// <summary>
        /// Rows of the table status grid whose table is the one in the order entry are shown in
        /// the highlight colour; all other rows keep the grid's colours.
        /// </summary>
        private void HighlightApplicableRunningTable()
        {
            string sTableRef = cmbTableRef.Text.Trim();
            for (int i = 0; i < dgvTableStatus.Rows.Count; i++)
            {
                bool bolApplicable = sTableRef.Length > 0 &&
                    dgvTableStatus[colTableStatusTableRef.Index, i].FormattedValue.ToString() == sTableRef;
                dgvTableStatus.Rows[i].DefaultCellStyle.BackColor = bolApplicable ? Color.Gold : Color.Empty;
            }
        }
        #endregion

        #region Load Helpers
        /// <summary>
        /// Front desk support is active when the module is enabled and its database is on the
        /// server the restobar connection uses.
        /// </summary>
        private void CheckIfFrontDeskActive(DBH dbh)
        {
            _Is_FrontDesk_Active = false;
            if (!CachedCompanySetting.Default.IsFrontDeskModuleEnabled)
            {
                return;
            }
            try
            {
                SqlCommand sqlCmd = new SqlCommand("SELECT name FROM master.sys.databases WHERE name = @name");
                sqlCmd.Parameters.Add("@name", SqlDbType.NVarChar, 128).Value = CachedCompanySetting.Default.FrontDeskDatabaseName;
                _Is_FrontDesk_Active = dbh.IsTupleExist(sqlCmd);
            }
            catch (Exception ex)
            {
                _logHandler.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Shows the sale ledger, cash ledger and store location the screen posts to in the title
        /// bar.
        /// </summary>
        private bool SetTitleFieldsValue(DBH dbh)
        {
            try
            {
                lblSalesLedgerValue.Text = GetLedgerName(dbh, _iSaleDocLedgerID);
                lblCashLedgerValue.Text = GetLedgerName(dbh, _iDefaultCashLedgerID);

                // Location 0 is the company's default store location.
                if (_iStoreLocationID <= 0)
                {
                    lblStoreLocationValue.Text = CachedCompanySetting.Default.DefaultStoreLocationName;
                }
                else
                {
                    SqlCommand sqlCmd = new SqlCommand("SELECT vLocationName FROM Location WHERE iLocationID = @iLocationID");
                    sqlCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = _iStoreLocationID;
                    object oResult;
                    dbh.ExecuteScalar(sqlCmd, true, out oResult);
                    if (oResult == null)
                    {
                        throw new Exception("Store location for " + this.Text + " is not found");
                    }
                    lblStoreLocationValue.Text = oResult.ToString();
                }
                lblServicePlaceValue.Text = cmbServicePlace.Text;
                return true;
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
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        private string GetLedgerName(DBH dbh, long iLedgerID)
        {
            SqlCommand sqlCmd = new SqlCommand("SELECT vLedgerName FROM GLedger WHERE iLedgerID = @iLedgerID");
            sqlCmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iLedgerID;
            object oResult;
            dbh.ExecuteScalar(sqlCmd, true, out oResult);
            if (oResult == null)
            {
                throw new Exception("Ledger ID " + iLedgerID + " for " + this.Text + " is not found");
            }
            return oResult.ToString();
        }

        /// <summary>
        /// With the settlement tab shown, the on-account ledger list is loaded and the cash, bank
        /// card and gift card ledgers the settlement posts to are named beside their amounts.
        /// </summary>
        private bool InitSettlementTabIfApplicable(DBH dbh)
        {
            if (!tabControl.TabPages.Contains(tbpSettlement))
            {
                return true;
            }
            try
            {
                lblSMCashLedger.Text = GetLedgerName(dbh, _iDefaultCashLedgerID);
                lblSMBankLedger.Text = _iDefaultBankCardLedgerID > 0 ? GetLedgerName(dbh, _iDefaultBankCardLedgerID) : "Undefined";
                lblSMGiftCardLedger.Text = _iDefaultGiftCardBankLedgerID > 0 ? GetLedgerName(dbh, _iDefaultGiftCardBankLedgerID) : "Undefined";
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            return InitSettlementOnAccountPartyLedger();
        }

        /// <summary>
        /// Loads the debtor ledgers a bill can be left on account to: name in column 0, ID in
        /// column 1.
        /// </summary>
        private bool InitSettlementOnAccountPartyLedger()
        {
            Cursor.Current = Cursors.WaitCursor;
            DBH dbh = null;
            try
            {
                dbh = new DBH("On Account Ledger list on Settlement Screen", true);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
                sb.AppendLine("   GL.iLedgerID AS ID");
                sb.AppendLine("FROM GLedger AS GL");
                sb.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sb.AppendLine("WHERE (LT.vLedgerNature = N'Sundry Debtors')");
                sb.AppendLine("ORDER BY GL.vLedgerName");

                DataTable dt = dbh.GetInitedDataTableObject(sb.ToString(), true);
                DataGridView dgv = rcmbSMLedgerOnAc.DataGridsObject;
                dgv.DataSource = dt;
                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[0].MinimumWidth = 60;
                return true;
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
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Round-off is on when the company rounds sale bills and its round-off ledger is one of the
        /// term ledgers listed in rcmbTermLedger; the ledger name is shown in lblLedger and its ID
        /// kept in the label's Tag for the term entry.
        /// </summary>
        private bool InitAutoRoundOff(Label lblLedger, RComboBox rcmbTermLedger, int iIDColIndex, int iNameColIndex)
        {
            lblLedger.Tag = null;
            long iRoundOffLedgerID = CachedCompanySetting.Default.RoundOffLedgerID;
            if (!CachedCompanySetting.Default.SaleDocRoundOffEnabled || iRoundOffLedgerID < 1)
            {
                return false;
            }
            DataTable dt = rcmbTermLedger.DataGridsObject.DataSource as DataTable;
            for (int i = 0; dt != null && i < dt.Rows.Count; i++)
            {
                if (MyCore.GetLong(dt.Rows[i][iIDColIndex]) == iRoundOffLedgerID)
                {
                    lblLedger.Text = dt.Rows[i][iNameColIndex].ToString().Trim();
                    lblLedger.Tag = iRoundOffLedgerID;
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
