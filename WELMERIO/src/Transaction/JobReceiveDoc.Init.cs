/*
 * Sets up and runs the job receive document screen, which has a delivery date and a link to a
 * process document. The constructor applies the current user's privileges and builds five search
 * filters. Load sizes the window and reads settings, then Shown disables the form and starts
 * bgwStartupInit. DocSearch_DocSearchEventHandler turns the filter picked in DocumentSearch into a
 * parameterised query on VW_OrderReceiveDoc, ten documents a page in number order. InitRowLedger
 * fills a ledger picker through the form's shared _dbh.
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
    public partial class JobReceiveDoc
    {
        /// <summary>
        /// Filters only this screen has; the search handler matches them by their Filter text, so
        /// these labels must differ from the three shared ones.
        /// </summary>
        private DocSearchFilter _docSearchFilterDocDeliveryDate;
        private DocSearchFilter _docSearchFilterDocProcessDocID;

        /// <summary>
        /// A document ID of 0 opens the screen in list mode.
        /// </summary>
        public JobReceiveDoc() : this(0) { }
        public JobReceiveDoc(long iDocID)
        {
            InitializeComponent();
            UserPrivilege uP = Program.CurrentUser;
            EnableDisableDocument(uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDoc));
            _bolDateChangePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocDateChange);
            // Add, edit and delete privileges count only while the program is not read-only; the
            // date-change privilege ignores that.
            _bolAddPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocAdd) && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocEdit) && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = uP.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocDelete) && !Program.IsProgramReadOnly;
            FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
            FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
            FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(rcmbProducts_DataGridsObject_CellValueNeeded);

            _iSingleModeDocID = iDocID;
            // A positive ID opens one document, maximized; 0 or less browses all documents.
            _bolSingleDocMode = iDocID > 0;
            _fmCurrentFormMode = FormMode.ReadRecord;
            _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocParty = new DocSearchFilter("Party", DocSearchFilterType.Text);
            _docSearchFilterDocDeliveryDate = new DocSearchFilter("Delivery Date", DocSearchFilterType.Date);
            _docSearchFilterDocProcessDocID = new DocSearchFilter("Process Doc. No", DocSearchFilterType.Long);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();
                // In list mode the form takes its parent's client size; without a parent this
                // throws and the catch reports it.
                if (_bolSingleDocMode)
                    WindowState = FormWindowState.Maximized;
                else
                    Size = Parent.ClientSize;

                // The loader overlay is parented to this form and centred on it.
                ldrProgress.Parent = this;
                ldrProgress.BringToFront();
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
                _bolShowProductBalance = CachedCompanySetting.Default.OrderReceiveDocShowProductBalance;
                // No product filter: the cache lists every product.
                _sqlProductCacheFilter = "";
                // The confirmation choice is read with a default of on and written back on close
                // only outside single-document mode.
                chkConfirmation.Checked = UserSetting.Setting.GetSetting("[JOB-RECEIVE]SHOW_ALERT", true);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The log entry holds the outer message and, when there is one, the inner message
                // on the next line.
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
            Program.MDI.SetProgressMsg("Initializing Job Receive Document...", true);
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
            // Key handling is shared with the other document screens through DocumentMethods.
            DocumentMethods.DocumentFormKeyDown(this, e, _fmCurrentFormMode, cmdGoFirst, cmdGoLast, cmdGoPrev, cmdGoNext, cmdFindTran,
                cmdReprintVoucher, cmdCancel, cmdSave, cmdSavePrint, tabControl, tbpTranDetails, dgvProducts);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shared code decides whether the form may close, given the startup worker and the
            // current mode.
            DocumentMethods.DocumentFormClosing(e, bgwStartupInit, _bolSingleDocMode, chkConfirmation.Checked, _fmCurrentFormMode);
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the form's long-lived database helper and the reused search dialog.
            if (_dbh != null)
                _dbh.Dispose();
            if (_frmDocSearch != null)
                _frmDocSearch.Dispose();
            if (!_bolSingleDocMode)
                UserSetting.Setting.SetSetting("[JOB-RECEIVE]SHOW_ALERT", chkConfirmation.Checked.ToString());
        }

        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                // The grid belongs to DocumentSearch and is filled here directly.
                DataGridView dgv = sender as DataGridView;
                string sWhere;
                SqlCommand cmdSearch = new SqlCommand();
                if (e.SearchFilter.Filter == _docSearchFilterDocNo.Filter)
                {
                    sWhere = "iDocNo = @vValue";
                    // Like every branch below, this binds the value as a parameter; only the fixed
                    // WHERE text changes between branches.
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetLong(e.SearchString));
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
                {
                    DateTime dteFrom;
                    // A date that does not parse falls back to the first day of the financial
                    // year.
                    if (!DateTime.TryParse(e.SearchString, out dteFrom))
                        dteFrom = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                    // Comparing CONVERT(DATE, ...) against a date with no time part matches
                    // documents at any time on that day.
                    sWhere = "CONVERT(DATE, dteDocDate) = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", dteFrom.Date);
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDeliveryDate.Filter)
                {
                    DateTime dteFrom;
                    if (!DateTime.TryParse(e.SearchString, out dteFrom))
                        dteFrom = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                    // The delivery date filter works the same way on dteDeliveryDate; an entry
                    // that does not parse lists deliveries on the financial year's first day.
                    sWhere = "CONVERT(DATE, dteDeliveryDate) = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", dteFrom.Date);
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocParty.Filter)
                {
                    sWhere = "vContactName LIKE @vValue";
                    // Prefix match on the contact name: Ram becomes Ram%, and a blank search lists
                    // every party.
                    cmdSearch.Parameters.AddWithValue("@vValue", (e.SearchString ?? string.Empty) + "%");
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocProcessDocID.Filter)
                {
                    // Finds the receive documents linked to a given process document number.
                    sWhere = "iJPDocNo = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetLong(e.SearchString));
                }
                else
                {
                    // Any other filter leaves the grid unchanged.
                    return;
                }

                // Only documents numbered above the last row shown are read; a new search passes
                // 0.
                cmdSearch.Parameters.AddWithValue("@iLastDocNo", e.LastDocOrShowIDFound);
                // Doc.No comes first because DocumentSearch reads column 0 to start the next page,
                // and ORDER BY iDocNo keeps the pages contiguous. For example, a page ending at
                // 152 makes the next page ask for iDocNo > 152.
                cmdSearch.CommandText = "SELECT TOP 10 iDocNo AS [Doc.No], dteDocDate AS [Date], dteDeliveryDate AS [Delivery], vContactName AS Party, iJPDocNo AS [Process No], vRemarks AS Remarks " +
                    "FROM VW_OrderReceiveDoc WHERE " + sWhere + " AND iDocNo > @iLastDocNo ORDER BY iDocNo";
                // Opened for this one query and disposed right after, separate from the form's
                // _dbh.
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(cmdSearch, true);
                }

                // Ten rows back means another page may exist; nine or fewer turns More off.
                e.MoreRecordMayPresent = dgv.RowCount >= 10;
                // The first row becomes current so Enter or OK can accept it straight away.
                if (dgv.RowCount > 0)
                    dgv.CurrentCell = dgv[0, 0];
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Logging happens here only for an inner exception; the user always sees the outer
                // message.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        /// <summary>
        /// Hands the product ID and target cell to bgwLoadSelectedProduct; a request made while the
        /// worker is busy is dropped.
        /// </summary>
        private void LoadProductRowDataByWorker(long iProductID, int iRowIndex, int iColIndex)
        {
            // One product lookup at a time; the worker's completion fills the row.
            if (bgwLoadSelectedProduct.IsBusy)
                return;
            bgwLoadSelectedProduct.RunWorkerAsync(new SelectedProductDetails(iProductID, iRowIndex, iColIndex));
        }

        /// <summary>
        /// Loads the cash and bank ledgers the advance receipt grid's ledger column picks from.
        /// </summary>
        private bool InitRowLedger()
        {
            // The wait cursor is set before the try, so the finally block restores it on both
            // success and failure.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataGridView dgv = rcmbLedger.DataGridsObject;
                // Uses the form's shared _dbh, so that helper must be open before this runs; the
                // rows come sorted by ledger name.
                dgv.DataSource = _dbh.GetInitedDataTableObject("SELECT Ledger, Type, Balance, ID FROM VW_CashBookLedger ORDER BY Ledger", true);
                DGVUtil.AlignFormatNumericColumn(dgv);
                // The Ledger column takes the spare width but never shrinks below 60 pixels.
                dgv.Columns[DGVLedger.Ledger].MinimumWidth = 60;
                dgv.Columns[DGVLedger.Ledger].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                return true;
            }
            catch (Exception exc)
            {
                // A failure is shown, logged with any inner message, and reported to the caller as
                // false.
                Msg.ShowError(exc.Message);
                StringBuilder sbErr = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbErr.AppendLine();
                    sbErr.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(sbErr.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
