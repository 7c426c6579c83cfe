/*
 * Sets up and runs the journal voucher form. The constructor reads the user's privileges and
 * decides whether the form shows one voucher or browses all of them. The load and shown handlers
 * size the form and start the startup background worker, and closing stores the confirmation
 * preference. LoadDocumentByDocumentID fetches one voucher together with its position among all
 * vouchers. DocSearch_DocSearchEventHandler answers the search dialog ten rows at a time.
 * SaveDocument hands off to the add or update save, may open PartyAdjustmentDialog, and then
 * prints, confirms and resets the form according to _fmCurrentFormMode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class JournalVoucher
    {
        /// <summary>
        /// Parameterless construction opens the browsing form, because passing 0 leaves
        /// single-document mode off.
        /// </summary>
        public JournalVoucher() : this(0) { }
        /// <summary>
        /// A positive iDocID opens only that voucher in single-document mode. In that mode a
        /// successful save closes the form with DialogResult.OK instead of preparing it for the
        /// next voucher.
        /// </summary>
        public JournalVoucher(long iDocID)
        {
            InitializeComponent();
            UserPrivilege uP = Program.CurrentUser;
            EnableDisableDocument(uP.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc));
            _bolDateChangePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDocDateChange);
            // Add, edit and delete are also denied whenever the program is read-only. The
            // date-change privilege above is not tied to that flag.
            _bolAddPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDocAdd) && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDocEdit) && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDocDelete) && !Program.IsProgramReadOnly;
            FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
            FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
            FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);

            _iSingleModeDocID = iDocID;
            _bolSingleDocMode = iDocID > 0;
            // The form starts in read mode. The four filters below are later told apart by their
            // Filter value, so the search handler depends on each filter keeping a distinct one.
            _fmCurrentFormMode = FormMode.ReadRecord;
            _docSearchFilterShowDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocRemarks = new DocSearchFilter("Remarks", DocSearchFilterType.Text);
            _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Amount >=", DocSearchFilterType.Double);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();
                // A single voucher opens maximized. Otherwise the form takes its parent's client
                // size, so Parent must already be set in that mode, or the resulting exception is
                // reported by the catch below.
                if (_bolSingleDocMode)
                    WindowState = FormWindowState.Maximized;
                else
                    Size = Parent.ClientSize;

                // The loader is reparented onto the form and brought to the front so it draws
                // above the other controls, then centred. Form_Resize re-centres it while it is
                // visible.
                ldrProgress.Parent = this;
                ldrProgress.BringToFront();
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
                _lbdmLedgerBalance = CachedCompanySetting.Default.JournalVoucherLedgerBalanceDisplayMode;
                // Restores the user's saved alert choice, defaulting to true when none is stored.
                // Form_FormClosed writes it back.
                chkConfirmation.Checked = UserSetting.Setting.GetSetting("[JOURNAL-VOUCHER]SHOW_ALERT", true);
                rcmbLedger.ShowDetailsButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
                rcmbLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
                // Inserting cost centers needs both the company-wide feature and the user's
                // privilege.
                rcmbCostCenter.ShowInsertButton = CachedCompanySetting.Default.FeatureEnabledCostCenter &&
                                                  Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CostCenterMaster);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The log entry holds the outer message and, when present, the inner exception's
                // message on the following line.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            Program.MDI.SetProgressMsg("Initializing Journal Voucher...", true);
            // The worker's completion enables the form again.
            SetFormNativeEnableState(false);
            // Disabling happens before RunWorkerAsync, so the user cannot act on the form while
            // startup data is still loading.
            bgwStartupInit.RunWorkerAsync();
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            if (ldrProgress.Visible)
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            DocumentMethods.DocumentFormKeyDown(this, e, _fmCurrentFormMode, cmdGoFirst, cmdGoLast, cmdGoPrev, cmdGoNext, cmdFindTran,
                cmdReprintVoucher, cmdCancel, cmdSave, cmdSavePrint, tabControl, tbpTranDetails, dgvTransaction);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            DocumentMethods.DocumentFormClosing(e, bgwStartupInit, _bolSingleDocMode, chkConfirmation.Checked, _fmCurrentFormMode);
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_frmDocSearch != null)
                _frmDocSearch.Dispose();
            // A single-document session does not overwrite the user's saved alert preference.
            if (!_bolSingleDocMode)
                UserSetting.Setting.SetSetting("[JOURNAL-VOUCHER]SHOW_ALERT", chkConfirmation.Checked.ToString());
        }

        /// <summary>
        /// iActualDocID is the record key (iDocNo), not the displayed number. With
        /// bolSetNavigationLocation true, the navigation label also shows the voucher's position in
        /// display-number order.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // ROW_NUMBER is computed over all vouchers before the outer WHERE filters, so SL
                // is the voucher's rank by iShowID among every voucher and TOTAL is their count.
                // For example, the third-lowest show number among 12 vouchers produces "3 of 12".
                SqlCommand cmdDocData = new SqlCommand(
                    "SELECT *, (SELECT COUNT(*) FROM JournalVoucherDoc) AS TOTAL FROM ( SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM JournalVoucherDoc) TT WHERE iDocNo = @iDocNo");
                cmdDocData.Parameters.AddWithValue("@iDocNo", iActualDocID);
                DataTable dtDocData;
                using (DBH dbh = new DBH(true))
                {
                    dtDocData = dbh.GetInitedDataTableObject(cmdDocData, true);
                }
                // An unknown ID only shows a warning and leaves the data already on the form
                // untouched.
                if (dtDocData == null || dtDocData.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    return;
                }
                SetReadModeData(dtDocData);
                if (bolSetNavigationLocation)
                    lblNavigation.Text = dtDocData.Rows[0]["SL"].ToString() + " of " + dtDocData.Rows[0]["TOTAL"].ToString();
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
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                string sWhere;
                SqlCommand cmdSearch = new SqlCommand();
                // The chosen filter is matched against the four filters created in the
                // constructor. Any other filter returns before a query is built.
                if (e.SearchFilter.Filter == _docSearchFilterShowDocNo.Filter)
                {
                    sWhere = "iShowID = @iShowID";
                    cmdSearch.Parameters.AddWithValue("@iShowID", MyCore.GetLong(e.SearchString));
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
                {
                    DateTime dteFrom;
                    // An unparseable date falls back to the first date of the financial year
                    // instead of failing the search.
                    if (!DateTime.TryParse(e.SearchString, out dteFrom))
                        dteFrom = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                    // Only the date part is compared, so a voucher stamped at any time on that day
                    // matches.
                    sWhere = "CONVERT(DATE, dteDocDate) = @dteDocDate";
                    cmdSearch.Parameters.AddWithValue("@dteDocDate", dteFrom.Date);
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocRemarks.Filter)
                {
                    sWhere = "vRemarks LIKE @vRemarks";
                    // Remarks match by prefix, so "rent" becomes "rent%". A null search string
                    // becomes "%", which matches every non-null remark.
                    cmdSearch.Parameters.AddWithValue("@vRemarks", (e.SearchString ?? string.Empty) + "%");
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocAmountAboveOrEqual.Filter)
                {
                    sWhere = "dDocTotal >= @dAmount";
                    cmdSearch.Parameters.AddWithValue("@dAmount", MyCore.GetDouble(e.SearchString));
                }
                else
                {
                    return;
                }

                // Paging is by show number: each call returns at most 10 matches whose iShowID is
                // above the last one found. For example, after a page ending at 40, the next page
                // starts above 40.
                cmdSearch.Parameters.AddWithValue("@iLastShowID", e.LastDocOrShowIDFound);
                // sWhere holds only the fixed text chosen above, and the search values reach the
                // query only as parameters.
                cmdSearch.CommandText =
                    "SELECT TOP 10 iShowID AS [Doc.No], dteDocDate AS [Date], dDocTotal AS Net, vRemarks AS Remarks, iDocNo AS ID " +
                    "FROM JournalVoucherDoc WHERE " + sWhere + " AND iShowID > @iLastShowID ORDER BY [Doc.No]";
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(cmdSearch, true);
                }

                // A full page of 10 rows signals that more may exist. This is also true when
                // exactly ten matches remained, in which case the next page comes back empty.
                e.MoreRecordMayPresent = dgv.RowCount >= 10;
                if (dgv.RowCount > 0)
                {
                    dgv.CurrentCell = dgv[0, 0];
                    // Column 2 is Net (dDocTotal). It is shown with two decimals and
                    // right-aligned.
                    dgv.Columns[2].DefaultCellStyle.Format = "0.00";
                    dgv.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        private void SaveDocument(bool bolPrint)
        {
            long iDocNo;
            long iShowDocNo;
            long iPartyAdjTranID;

            // Only add and update modes save. In any other mode the method returns without doing
            // anything.
            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                // SaveNewDocument returns the display number and hands back the record ID.
                iShowDocNo = SaveNewDocument(out iPartyAdjTranID, out iDocNo);
                // A show number below 1 means the new voucher was not stored, so no message,
                // printing or reset follows.
                if (iShowDocNo < 1)
                    return;
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // In update mode the record ID is kept in txtDocNo.Tag and the display number in
                // its text, so both must be set when a voucher is loaded for editing.
                iDocNo = Convert.ToInt64(txtDocNo.Tag);
                iShowDocNo = Convert.ToInt64(txtDocNo.Text);
                if (!SaveExistingDocument(iDocNo, iShowDocNo, out iPartyAdjTranID))
                    return;
            }
            else
            {
                return;
            }

            StringBuilder sbMsg = new StringBuilder("The Journal Voucher is saved");
            // The adjustment dialog is offered only when the save returned a party transaction,
            // the company enables party adjustment, that transaction still has a non-zero
            // unadjusted amount, and at least one document is reported as adjustable against it.
            if (iPartyAdjTranID > 0 && CachedCompanySetting.Default.JournalVoucherEnablePartyAdjustment)
            {
                bool bolProceed;
                using (DBH dbh = new DBH())
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = dbh.GetConnection();
                    bolProceed = PartyAdjustment.GetUnadjustedAmount(cmd, iPartyAdjTranID) != 0
                                 && PartyAdjustment.GetAdjustableDocumentCount(iPartyAdjTranID, cmd) > 0;
                }
                if (bolProceed)
                {
                    using (PartyAdjustmentDialog frmPartyAdj = new PartyAdjustmentDialog())
                    {
                        frmPartyAdj.SetPartyAdjustmentData(iPartyAdjTranID, dtpDocDate.Value, chkConfirmation.Checked);
                        // The adjustment summary is added to the message only when the user
                        // pressed Adjust and a positive total was adjusted.
                        if (frmPartyAdj.ShowDialog(this) == DialogResult.OK && frmPartyAdj.TotalAdjustedAmount > 0)
                        {
                            sbMsg.AppendFormat(" and \r\n{0} document adjusted with total value {1:0.00}",
                                               frmPartyAdj.TotalDocAdjusted, frmPartyAdj.TotalAdjustedAmount);
                        }
                    }
                }
            }

            // Printing takes the record ID, not the display number.
            if (bolPrint)
                PrintOrDisplayVoucher(iDocNo);
            if (chkConfirmation.Checked)
                Msg.ShowInfo(sbMsg.ToString());

            // In single-document mode the caller receives DialogResult.OK and the form closes,
            // skipping the reset below.
            if (_bolSingleDocMode)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // The saved voucher can change ledger balances, so the ledger list is reloaded unless
            // balances are not displayed.
            if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                InitLedgerList();

            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                // Add mode stays on for the next voucher.
                PrepareComponentsCurrentMode();
                // The form stays in add mode for another voucher, with the number box back at
                // "AUTO". Focus goes to the date only when the user may change it, otherwise to
                // the remarks.
                txtDocNo.Text = "AUTO";
                tabControl.SelectTab(tbpTranDetails);
                if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    txtRemarks.Select();
            }
            else
            {
                // After an update the form returns to read mode and reloads the stored voucher
                // with its navigation position.
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareRecordReadingMode();
                LoadDocumentByDocumentID(iDocNo, true);
                cmdAdd.Focus();
            }
        }
    }
}
