/*
 * Sets up and runs the job process document screen. The constructor applies the current user's
 * privileges and builds the search filters. Load sizes the window and reads settings, then Shown
 * disables the form while bgwStartupInit prepares data in the background.
 * DocSearch_DocSearchEventHandler answers the DocumentSearch dialog: it turns the chosen filter
 * into a parameterised query on VW_OrderProcessDoc and fills the dialog's grid ten rows at a time.
 * SaveDocument either adds a document and stays in add mode for the next one, or updates one and
 * returns to read mode; in single-document mode it closes the screen after saving.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class JobProcessDoc
    {
        /// <summary>
        /// Search filters this screen adds to the shared Doc. No, Date and Party ones; the search
        /// handler matches each by its Filter text.
        /// </summary>
        private DocSearchFilter _docSearchFilterDocJobDocID;
        private DocSearchFilter _docSearchFilterDocSaleDocShowID;

        /// <summary>
        /// Opens in list mode, since a document ID of 0 turns single-document mode off.
        /// </summary>
        public JobProcessDoc() : this(0) { }
        public JobProcessDoc(long iDocID)
        {
            InitializeComponent();
            UserPrivilege uP = Program.CurrentUser;
            EnableDisableDocument(uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDoc));
            _bolDateChangePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocDateChange);
            // Add, edit and delete also require that the program is not read-only; date change
            // does not.
            _bolAddPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocAdd) && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocEdit) && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocDelete) && !Program.IsProgramReadOnly;
            FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
            FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
            FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(rcmbProducts_DataGridsObject_CellValueNeeded);

            _iSingleModeDocID = iDocID;
            // Any positive ID opens just that document; 0 or less browses all documents.
            _bolSingleDocMode = iDocID > 0;
            _fmCurrentFormMode = FormMode.ReadRecord;
            // The search handler compares filters by this text, so the labels must stay distinct.
            _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
            _docSearchFilterDocJobDocID = new DocSearchFilter("Job Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocSaleDocShowID = new DocSearchFilter("Sale Doc. No", DocSearchFilterType.Long);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();
                // A single document fills the screen. In list mode the form takes its parent's
                // client size, so Parent must be set here; otherwise the catch below reports the
                // failure.
                if (_bolSingleDocMode)
                    WindowState = FormWindowState.Maximized;
                else
                    Size = Parent.ClientSize;

                // The progress loader is moved onto this form and centred over it; Form_Resize
                // keeps it centred while it is visible.
                ldrProgress.Parent = this;
                ldrProgress.BringToFront();
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
                _bolShowProductBalance = CachedCompanySetting.Default.OrderProcessDocShowProductBalance;
                // No product filter: the cache lists every product.
                _sqlProductCacheFilter = "";
                // Confirmation messages default to on; the choice is saved back on close only in
                // list mode.
                chkConfirmation.Checked = UserSetting.Setting.GetSetting("[JOB-PROCESS]SHOW_ALERT", true);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The user sees only the outer message, but the log gets the inner one too, on its
                // own line.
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
            Program.MDI.SetProgressMsg("Initializing Job Process Document...", true);
            // The worker's completion enables the form again.
            SetFormNativeEnableState(false);
            bgwStartupInit.RunWorkerAsync();
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            if (ldrProgress.Visible)
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcut keys are handled by shared DocumentMethods code, which receives the current
            // mode and the buttons and controls it may act on.
            DocumentMethods.DocumentFormKeyDown(this, e, _fmCurrentFormMode, cmdGoFirst, cmdGoLast, cmdGoPrev, cmdGoNext, cmdFindTran,
                cmdReprintVoucher, cmdCancel, cmdSave, cmdSavePrint, tabControl, tbpTranDetails, dgvProducts);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shared code decides whether the form may close, based on the startup worker,
            // single-document mode, the confirmation choice and the current mode.
            DocumentMethods.DocumentFormClosing(e, bgwStartupInit, _bolSingleDocMode, chkConfirmation.Checked, _fmCurrentFormMode);
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form's own database helper and the reused search dialog are released with the
            // form.
            if (_dbh != null)
                _dbh.Dispose();
            if (_frmDocSearch != null)
                _frmDocSearch.Dispose();
            if (!_bolSingleDocMode)
                UserSetting.Setting.SetSetting("[JOB-PROCESS]SHOW_ALERT", chkConfirmation.Checked.ToString());
        }

        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                // The sender is the DocumentSearch result grid, which is filled here in place.
                DataGridView dgv = sender as DataGridView;
                string sWhere;
                SqlCommand cmdSearch = new SqlCommand();
                if (e.SearchFilter.Filter == _docSearchFilterDocNo.Filter)
                {
                    sWhere = "iDocNo = @vValue";
                    // Each branch picks a fixed WHERE text and binds the typed value as @vValue,
                    // so the user's input is never part of the SQL text.
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetLong(e.SearchString));
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
                {
                    DateTime dteFrom;
                    // Text that does not parse as a date falls back to the first day of the
                    // financial year.
                    if (!DateTime.TryParse(e.SearchString, out dteFrom))
                        dteFrom = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                    // CONVERT(DATE, ...) drops the time of day so any document on that day
                    // matches, and the parameter is passed with no time part.
                    sWhere = "CONVERT(DATE, dteDocDate) = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", dteFrom.Date);
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocParty.Filter)
                {
                    sWhere = "vPartyName LIKE @vValue";
                    // Prefix match: typing Sha binds Sha% and finds every party name starting with
                    // Sha; an empty search binds % and lists all parties.
                    cmdSearch.Parameters.AddWithValue("@vValue", (e.SearchString ?? string.Empty) + "%");
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocJobDocID.Filter)
                {
                    sWhere = "iJODocNo = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetLong(e.SearchString));
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocSaleDocShowID.Filter)
                {
                    sWhere = "iSaleShowID = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetLong(e.SearchString));
                }
                else
                {
                    // An unknown filter runs no query and leaves the grid as it was.
                    return;
                }

                // Keyset paging: only documents numbered above the last one shown are read; this
                // value is 0 on a fresh search.
                cmdSearch.Parameters.AddWithValue("@iLastDocNo", e.LastDocOrShowIDFound);
                // Returns ten rows in document order with the number first, because DocumentSearch
                // reads column 0 to start the next page. For example, a page ending at 87 makes
                // More ask for iDocNo > 87.
                cmdSearch.CommandText = "SELECT TOP 10 iDocNo AS [Doc.No], dteDocDate AS [Date], vPartyName AS Party, iJODocNo AS [Job No], iSaleShowID AS [Sale No], vRemarks AS Remarks " +
                    "FROM VW_OrderProcessDoc WHERE " + sWhere + " AND iDocNo > @iLastDocNo ORDER BY iDocNo";
                // A separate helper from the form's _dbh, opened for this query and disposed once
                // the table is loaded.
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(cmdSearch, true);
                }

                // A full page means more rows may follow; fewer than ten ends the paging.
                e.MoreRecordMayPresent = dgv.RowCount >= 10;
                // Making the first row current lets Enter or OK in the dialog accept it without a
                // click.
                if (dgv.RowCount > 0)
                    dgv.CurrentCell = dgv[0, 0];
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Only the inner exception is logged here; the outer message is shown to the user.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        /// <summary>
        /// Starts bgwLoadSelectedProduct for the product picked at the given grid cell. A request
        /// made while the worker is busy is dropped, not queued.
        /// </summary>
        private void LoadProductRowDataByWorker(long iProductID, int iRowIndex, int iColIndex)
        {
            // One product lookup at a time; the worker's completion fills the row.
            if (bgwLoadSelectedProduct.IsBusy)
                return;
            bgwLoadSelectedProduct.RunWorkerAsync(new SelectedProductDetails(iProductID, iRowIndex, iColIndex));
        }

        /// <summary>
        /// Saves the document in add or update mode and prints it when asked; in any other mode it
        /// does nothing.
        /// </summary>
        private void SaveDocument(bool bolPrint)
        {
            long iDocNo;
            if (_fmCurrentFormMode == FormMode.AddRecord)
            {
                // A number below 1 means the save did not happen, so none of the steps after it
                // run.
                iDocNo = SaveOrderProcessDocument();
                if (iDocNo < 1)
                    return;
                if (bolPrint)
                    PrintOrDisplayVoucher(iDocNo);
                // Add mode stays on for the next document.
                PrepareComponentsCurrentMode();
                txtDocNo.Text = "AUTO";
                if (chkConfirmation.Checked)
                    Msg.ShowInfo("The Job Process Document No. " + iDocNo + " is saved");
                // In single-document mode the screen closes with OK after the first save.
                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                tabControl.SelectedTab = tbpTranDetails;
                // Focus goes to the date only for users who may change it; otherwise it goes to
                // rcmbOrderNo.
                if (_bolDateChangePrivilegeAvailable)
                    dtpDocDate.Select();
                else
                    rcmbOrderNo.Select();
                // Reloads the first page of the product cache when balances are shown, so they can
                // reflect the document just saved.
                if (_bolShowProductBalance)
                    ReloadFirstPageProductCache();
            }
            else if (_fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // Tag holds the document's ID while Text shows its number, which is why the
                // message below uses Text.
                iDocNo = Convert.ToInt64(txtDocNo.Tag);
                // A failed update returns early and leaves the screen in update mode.
                if (!UpdateOrderProcessDocument(iDocNo))
                    return;
                if (bolPrint)
                    PrintOrDisplayVoucher(iDocNo);
                if (chkConfirmation.Checked)
                    Msg.ShowInfo("The Job Process Document No. " + txtDocNo.Text + " is updated");
                if (_bolSingleDocMode)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
                if (_bolShowProductBalance)
                    ReloadFirstPageProductCache();
                // Read mode is set before the controls are prepared, then the document is reloaded
                // from the database so the screen shows what was stored.
                _fmCurrentFormMode = FormMode.ReadRecord;
                PrepareComponentsCurrentMode();
                LoadDocumentByDocumentID(iDocNo, true);
                tabControl.SelectedTab = tbpTranDetails;
                cmdAdd.Focus();
            }
        }
    }
}
