/*
 * Runs the debit note document screen. The constructor reads the current user's privileges and the
 * program's read-only state to show or hide the add, edit and delete buttons. It also switches to
 * single-document mode when given a positive document id and prepares the search filters.
 * Form_Load picks GST or VAT behaviour, hides lookup columns, restores saved preferences, and
 * builds cached query text for tax types, tax ledgers and party ledgers. Form_Shown starts a
 * background worker, and closing is refused while it runs. Keyboard shortcuts, close confirmation
 * and settings persistence all depend on the shared form mode and single-document flag.
 */
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Report.MiscellaneousRegisters;
using WELMERIO.Shared.SQLClient;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class DebitNoteVoucher : FormExtended
    {
        #region Form Global Constants

        #region Private Variables

        /// <summary>
        /// True when the form was constructed with a positive document id; such a form opens
        /// maximized, never asks for close confirmation and does not write user settings back on
        /// close.
        /// </summary>
        private bool _bolSingleDocMode;
        private bool _bolDocLevelAgent;
        /// <summary>
        /// Set once in the constructor from the user's date-change privilege for debit notes.
        /// </summary>
        private bool _bolDateChangePrivilegeAvailable;
        /// <summary>
        /// These three flags are first read from the user's privileges and then ANDed with the
        /// negation of Program.IsProgramReadOnly, so in read-only mode all three end up false.
        /// </summary>
        private bool _bolAddPrivilegeAvailable;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;

        /// <summary>
        /// Document id handed to the constructor; the parameterless constructor passes zero, which
        /// leaves single-document mode off.
        /// </summary>
        private long _iSingleModeDocID;

        /// <summary>
        /// Dialogs owned by this form; Form_FormClosed disposes each one that is not null, whether
        /// or not the form is in single-document mode.
        /// </summary>
        private DocumentSearch _frmDocSearch;
        private NumberSelectionDialog _frmPrintCopy;
        /// <summary>
        /// Created in Form_Load with GST or VAT arguments; its size is persisted as a user setting
        /// across sessions.
        /// </summary>
        private WELMERIO.Core.Util.Forms.TaxDialog _frmTaxDialog;
        private PartyAdjustmentDialog _frmPartyAdj;

        private AutoCompleteStringCollection _acscRemarks;

        /// <summary>
        /// The search handler compares the incoming filter against each of these instances to
        /// choose which query to build.
        /// </summary>
        private DocSearchFilter _docSearchFilterShowDocNo;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocRemarks;
        private DocSearchFilter _docSearchFilterDocAmountAboveOrEqual;

        /// <summary>
        /// Query text only, built in Form_Load; which tables and ledger natures it selects depends
        /// on whether GST is enabled.
        /// </summary>
        private string _sqlTaxTypeCache;
        private string _sqlTaxLedgerCache;

        private IDocumentTheme _theme;
        private LedgerBalanceDisplayMode _lbdmLedgerBalance;
        /// <summary>
        /// Starts as ReadRecord; Form_KeyDown and Form_FormClosing both branch on whether the form
        /// is still in this mode.
        /// </summary>
        private FormMode _fmCurrentFormMode;

        private DataTable _dtPartyLedgerCache;
        /// <summary>
        /// Party ledger query text built from the party lookup's selected filter and the ledger
        /// balance display mode.
        /// </summary>
        private string _sqlPartyLedgerCache;

        #endregion

        #endregion

        #region Designer Fields

        private IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// Chains with a zero id, so the form opens in normal browse mode rather than
        /// single-document mode.
        /// </summary>
        public DebitNoteVoucher()
            : this(0)
        {
        }

        /// <summary>
        /// Field initializer, so it runs before the constructor body; the set of tax bases returned
        /// depends on the company's GST flag.
        /// </summary>
        private String[] _sArrTaxBases = TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled);

        public DebitNoteVoucher(long iDocID)
        {
            InitializeComponent();
            lblAgent.Text = CachedCompanySetting.Default.DocFieldAgentLabel;

            UserPrivilege up = Program.CurrentUser;

            //Privileges
            bool bolGeneralTransactionOption = up.GetPrivilege(UserPrivilege.PrivilegeEnum.DebitNoteDoc);
            // The general debit note privilege decides whether the document area is enabled at
            // all, independent of the add/edit/delete flags below.
            EnableDisableDocument(bolGeneralTransactionOption);
            _bolDateChangePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.DebitNoteDocDateChange);
            _bolAddPrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.DebitNoteDocAdd);
            _bolEditPrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.DebitNoteDocEdit);
            _bolDeletePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.DebitNoteDocDelete);

            // Read-only mode overrides every privilege: even a user holding add, edit or delete
            // rights loses them here.
            _bolAddPrivilegeAvailable = _bolAddPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = _bolEditPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = _bolDeletePrivilegeAvailable && !Program.IsProgramReadOnly;

            // In read-only mode the buttons are hidden outright; otherwise each button follows its
            // own privilege flag, and add controls both cmdAdd and cmdAddOption.
            if (Program.IsProgramReadOnly)
            {
                FormUtil.SetEnableVisible(false, cmdAdd, cmdAddOption, cmdEdit, cmdDelete);
            }
            else
            {
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd, cmdAddOption);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            //Put Event Handler on Visibilty Change Event
            this.rcmbLedger.SelectionFormObject.VisibleChanged += rcmbLedger_SelectionPopupForm_VisibleChanged;

            _iSingleModeDocID = iDocID;
            // Only ids above zero count as a specific document; zero or negative ids leave the
            // form browsing all documents.
            _bolSingleDocMode = iDocID > 0;
            // The form always begins in read mode; editing modes are entered later through the
            // command buttons.
            _fmCurrentFormMode = FormMode.ReadRecord;

            // Each filter pairs the label shown in the search dialog with the type of value it
            // accepts, which the search handler then parses.
            _docSearchFilterShowDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocRemarks = new DocSearchFilter("Remarks", DocSearchFilterType.Text);
            _docSearchFilterDocAmountAboveOrEqual = new DocSearchFilter("Net >=", DocSearchFilterType.Double);

            DocumentMethods.SetGSTInvoiceTypeText(lblInvoiceType);
            DocumentMethods.SetGSTPoSText(lblPointOfSupply);

            // The invoice-type and point-of-supply labels are shown only when GST is enabled.
            lblInvoiceType.Visible =
			lblPointOfSupply.Visible = CachedCompanySetting.Default.IsGSTEnabled;
        }

        #endregion


        #region Control Event Handlers

        #region Form Events

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is put back in the finally block, so it is reset even when
                // loading throws.
                Cursor.Current = Cursors.WaitCursor;

                // Under GST the tax dialog uses its default setup and the HSN column is shown;
                // otherwise the dialog is pointed at the purchase tax ledger view with an "Input
                // VAT" caption and HSN is hidden.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    _frmTaxDialog = new WELMERIO.Core.Util.Forms.TaxDialog();
                    colHSN.Visible = true;
                }
                else
                {
                    _frmTaxDialog = new WELMERIO.Core.Util.Forms.TaxDialog("VW_PurchaseTaxLedger", "Input VAT");
                    colHSN.Visible = false;
                }

                //Setting scren layout as per preferences
                SetPreferenceStyle();

                // A single-document form, or one with no parent, is maximized; a child form
                // instead sizes itself to fill its parent's client area.
                if (this._bolSingleDocMode || Parent == null)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    Size = Parent.ClientSize;
                }

                //Setting loader
                ldrProgress.Parent = this;
                // The loader is reparented to this form, raised above other controls and centered;
                // Form_Resize recenters it while it is visible.
                ldrProgress.BringToFront();
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);

                //Value Init
                _lbdmLedgerBalance = CachedCompanySetting.Default.DebitNoteVoucherLedgerBalanceDisplayMode;
                _bolDocLevelAgent = CachedCompanySetting.Default.DebitNoteVoucherDocLevelAgent;
                lblAgent.Visible = _bolDocLevelAgent;
                cmbAgent.Visible = _bolDocLevelAgent;

                chkConfirmation.Checked = UserSetting.Setting.GetSetting("[DEBITNOTE-VOUCHER]SHOW_ALERT", true);
                // The dialog's current size, converted to text, is the default setting, so on
                // first use the designer size is kept; later runs restore the size saved in
                // Form_FormClosed.
                string strTaxLedgerSize = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Size)).ConvertToString(_frmTaxDialog.Size);
                Size szFrmTaxLedger = (Size)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Size)).ConvertFromString(UserSetting.Setting.GetSetting("[DEBITNOTE-VOUCHER]TAX_LEDGER_SIZE", strTaxLedgerSize));
                _frmTaxDialog.Size = szFrmTaxLedger;

                //Set Privileges and define Invisible columns
                //Ledger
                this.rcmbLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
                // The Type and ID columns are always hidden; Balance joins the hidden list only
                // when the display mode is something other than NoDisplay.
                this.rcmbLedger.DefaultInvisibleColumns.Add(DGVLedger.Type);
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    this.rcmbLedger.DefaultInvisibleColumns.Add(DGVLedger.Balance);
                }
                this.rcmbLedger.DefaultInvisibleColumns.Add(DGVLedger.ID);

                //Party Ledger
                this.rcmbPartyLedger.DefaultInvisibleColumns.Add(1);
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.NoDisplay)
                {
                    this.rcmbPartyLedger.DefaultInvisibleColumns.Add(2);
                }
                this.rcmbPartyLedger.DefaultInvisibleColumns.Add(3);
                this.rcmbPartyLedger.DefaultInvisibleColumns.Add(4);
                this.rcmbPartyLedger.DefaultInvisibleColumns.Add(5);
                this.rcmbPartyLedger.DefaultInvisibleColumns.Add(6);
                this.rcmbPartyLedger.DefaultInvisibleColumns.Add(7);
                this.rcmbPartyLedger.DefaultInvisibleColumns.Add(8);
                //Serializer: Party Due Data Filter
                string[] sarrFilterItems = new string[] { "All", "Debtor", "Creditor" };
                // The size variable is reused here to hold the saved party filter name, which
                // defaults to "Creditor" when no setting exists.
                strTaxLedgerSize = UserSetting.Setting.GetSetting("[DEBITNOTE-VOUCHER]PARTY_LEDGER_FILTER", "Creditor");
                rcmbPartyLedger.setDataFilterOptions(sarrFilterItems, strTaxLedgerSize);

                //intializing the HSN code text box	            
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    // The union adds a row with empty codes and an "Unknown" description, so an
                    // empty HSN value remains selectable alongside the HSNMaster rows.
                    const string SQLSelectQuery = "SELECT N'' AS [HSN/SAC-Code],\r\n       N'' AS [Chapter-Code],\r\n       N'Unknown' AS Description\r\nUNION\r\nSELECT vHSNCode AS [HSN/SAC-Code],\r\n       vChapterNo AS [Chapter-Code],\r\n       vDescription AS Description\r\nFROM HSNMaster\r\n";

                    // No column indexes and a single row index are passed to the virtual lookup
                    // exactly as given.
                    int[] iarrColumnsToSearch = new int[] {};
                    int[] iarrRowsToSearch = new int[] { 2 };

                    vcmbHSNCode.InitVirtualDataQuery(DBH.GetSettingConnectionString(), SQLSelectQuery,
                        "HSN/SAC-Code", "HSN/SAC-Code", Program.CacheSize, iarrColumnsToSearch,
                        iarrRowsToSearch);
                }

                //Needed for proper positioning if Multiple VCmbs are there in DGV               
                this.vcmbHSNCode.Parent = this.dgvTransaction;

                //Cache data
                _sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);

                // Under GST, tax types are those tagged GST and tax ledgers are those of the four
                // GST natures. Otherwise, tax types are those linked to the company's province and
                // ledgers are those of Output VAT or Input VAT nature.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    //We need Output tax all tax type data for calculating Item wise tax amount
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("SELECT iTaxTypeID,");
                    sb.AppendLine("       vTaxType");
                    sb.AppendLine("FROM TaxTypes");
                    sb.AppendLine("WHERE (vTag1 = N'GST')");
                    sb.AppendLine("ORDER BY vTaxType;");

                    // Stored as text only; nothing in this method runs the query.
                    _sqlTaxTypeCache = sb.ToString();

                    //We need Output Tax Ledger Data for Look-up Function
                    sb.Length = 0;
                    sb.AppendLine("SELECT GL.iLedgerID AS ID,");
                    sb.AppendLine("       GL.vLedgerName AS Ledger");
                    sb.AppendLine("FROM GLedger AS GL");
                    sb.AppendLine("INNER JOIN LedgerType AS LT ");
                    sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                    sb.AppendLine("WHERE(LT.vLedgerNature = N'Integrated Tax')");
                    sb.AppendLine("   OR (LT.vLedgerNature = N'Central Tax')");
                    sb.AppendLine("   OR (LT.vLedgerNature = N'State / UT Tax')");
                    sb.AppendLine("   OR (LT.vLedgerNature = N'Cess')");
                    sb.AppendLine("ORDER BY Ledger;");

                    _sqlTaxLedgerCache = sb.ToString();
                }
                else
                {
                    //We need Output tax all tax type data for calculating Item wise tax amount
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("SELECT TT.iTaxTypeID,");
                    sb.AppendLine("       TT.vTaxType");
                    sb.AppendLine("FROM TaxTypes AS TT");
                    sb.AppendLine("INNER JOIN ProvinceTaxType AS PT ON TT.iTaxTypeID = PT.iTaxTypeID");
                    // The province id is written into the query text; AppendFormat adds no line
                    // break of its own, so one is written explicitly before ORDER BY.
                    sb.AppendFormat("WHERE(PT.iProvinceID = {0}) \r\n", CachedCompanySetting.Default.CompanyProvinceID);
                    sb.AppendLine("ORDER BY TT.vTaxType;");

                    _sqlTaxTypeCache = sb.ToString();

                    //We need Output Tax Ledger Data for Look-up Function
                    sb.Length = 0;
                    sb.AppendLine("SELECT GL.iLedgerID,");
                    sb.AppendLine("       GL.vLedgerName");
                    sb.AppendLine("FROM GLedger AS GL");
                    sb.AppendLine("INNER JOIN LedgerType AS TT ON GL.iLedgerTypeID = TT.iLedgerTypeID");
                    sb.AppendLine("WHERE (TT.vLedgerNature = N'Output VAT')");
                    sb.AppendLine("   OR (TT.vLedgerNature = N'Input VAT')");
                    sb.AppendLine("ORDER BY vLedgerName;");

                    _sqlTaxLedgerCache = sb.ToString();
                }

                //Add Ledger Controls - on change need to set all row DGV to Ledger DGV Cell
                dgvTransaction.Controls.Add(rcmbLedger);

                //Setting Default Values for New Row
                SetDGVRowDefaultCellValue(0);
            }
            catch (Exception ex)
            {
                // The error is shown first, then logged with the inner exception's message
                // appended on a new line when one exists.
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

        private void Form_Shown(object sender, EventArgs e)
        {
            // The progress message is set before the worker starts; while the worker is busy,
            // Form_FormClosing refuses to close the form.
            Program.MDI.SetProgressMsg("Initializing Debit Note Document...", true);
            bgwStartupInit.RunWorkerAsync();
        }

        //Gets triggered on Minimiz from full screen too
        private void Form_Resize(object sender, EventArgs e)
        {
            // Recentering is skipped while the loader is hidden, since it will be centered again
            // when it is used.
            if (ldrProgress.Visible)
            {
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // In read mode the keys work as follows: Escape closes the form, Shift with
            // Home/End/PageUp/PageDown navigates between documents, Ctrl+F opens search and Ctrl+P
            // reprints. In any other mode, Ctrl+P means save-and-print instead.
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // Suppressing the key press stops the keystroke from also reaching the focused
                    // control after the button click has handled it.
                    e.SuppressKeyPress = true;
                    Close();
                }
                else if (e.KeyCode == Keys.Home && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoFirst.PerformClick();
                }
                else if (e.KeyCode == Keys.End && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoLast.PerformClick();
                }
                else if (e.KeyCode == Keys.PageUp && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoPrev.PerformClick();
                }
                else if (e.KeyCode == Keys.PageDown && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoNext.PerformClick();
                }
                else if (e.KeyCode == Keys.F && e.Control)
                {
                    e.SuppressKeyPress = true;
                    cmdFindTran.PerformClick();
                }
                else if (e.KeyCode == Keys.P && e.Control)
                {
                    e.SuppressKeyPress = true;
                    cmdReprintVoucher.PerformClick();
                }
            }
            else
            {
                //Cancel
                if (e.KeyCode == Keys.Escape && cmdCancel.Enabled)
                {
                    e.SuppressKeyPress = true;
                    cmdCancel.PerformClick();
                }
                else if (e.KeyCode == Keys.F6 && tabControl.Enabled)
                {
                    // F6 moves to the transaction details tab and puts focus in the grid, but only
                    // while the tab control is enabled.
                    e.SuppressKeyPress = true;
                    tabControl.SelectTab(tbpTranDetails);
                    dgvTransaction.Select();
                }
                //Save
                else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
                {
                    e.SuppressKeyPress = true;
                    // The CanFocus check means a disabled or hidden save button is never clicked,
                    // though the key press is still suppressed.
                    if (cmdSave.CanFocus)
                    {
                        cmdSave.Focus();//leave the current editing cell into non edit mode - needed if clode button used
                        cmdSave.PerformClick();
                    }
                }
                //Save-Print
                else if (e.KeyCode == Keys.F11 || (e.KeyCode == Keys.P && e.Control))
                {
                    e.SuppressKeyPress = true;
                    if (cmdSavePrint.CanFocus)
                    {
                        cmdSavePrint.Focus();//leave the current editing cell into non edit mode - needed if clode button used
                        cmdSavePrint.PerformClick();
                    }
                }
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while the startup worker is busy is always refused, regardless of the close
            // reason.
            if (bgwStartupInit.IsBusy)
            {
                e.Cancel = true;
                return;
            }

            // Confirmation is asked only when the user closes the form, it is not in
            // single-document mode, the alert checkbox is ticked, and the form is in an edit mode
            // rather than read mode.
            if (e.CloseReason == CloseReason.UserClosing && !_bolSingleDocMode && chkConfirmation.Checked && _fmCurrentFormMode != FormMode.ReadRecord)
            {
                if (Msg.AskQuestion("Are you sure to close the form without saving changes?") == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Dialogs are disposed before the single-document check, so they are released in
                // both modes.
                if (_frmDocSearch != null)
                {
                    _frmDocSearch.Dispose();
                }
                if (_frmPrintCopy != null)
                {
                    _frmPrintCopy.Dispose();
                }
                if (_frmTaxDialog != null)
                {
                    _frmTaxDialog.Dispose();
                }
                if (_frmPartyAdj != null)
                {
                    _frmPartyAdj.Dispose();
                }
                // A single-document form returns here, so viewing one document never overwrites
                // the saved alert, filter or dialog-size settings.
                if (this._bolSingleDocMode)
                {
                    return;
                }

                UserSetting.Setting.SetSetting("[DEBITNOTE-VOUCHER]SHOW_ALERT", chkConfirmation.Checked.ToString());
                UserSetting.Setting.SetSetting("[DEBITNOTE-VOUCHER]PARTY_LEDGER_FILTER", rcmbPartyLedger.getSelectedFilter());
                // The size is saved in the same converter string form that Form_Load parses back.
                string strTaxLedgerSize = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Size)).ConvertToString(_frmTaxDialog.Size);
                UserSetting.Setting.SetSetting("[DEBITNOTE-VOUCHER]TAX_LEDGER_SIZE", strTaxLedgerSize);
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                 MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #region DocSearch Events
        //Non Virtual Doc Selection - From Applicaton Doc Selection Form
        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                // The sender is the result grid of the search dialog, and the query result is
                // bound to it directly.
                DataGridView dgv = sender as DataGridView;

                string strSQLQuery;
                // A document-number search is an exact match on iShowID with no TOP limit. The
                // other filters fetch at most ten rows above the last show id already found,
                // ordered by show id, so repeated searches page forward through the results.
                if (e.SearchFilter.Filter == _docSearchFilterShowDocNo.Filter)
                {
                    strSQLQuery = "SELECT iShowID AS [Doc.No], " +
                        "dteDocDate AS [Date], " +
                        "dDocTotal AS Net, " +
                        "vRemarks AS Remarks, " +
                        "iDocNo AS ID FROM DebitNoteDoc " +
                        "WHERE iShowID = " + MyCore.GetLong(e.SearchString);
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
                {
                    //add to search from last found
                    DateTime dteFrom;
                    // When the text does not parse as a date, the search falls back to the first
                    // date of the financial year.
                    if (!DateTime.TryParse(e.SearchString, out dteFrom))
                        dteFrom = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();

                    // The stored date is converted with SQL Server style 103 (dd/mm/yyyy) and
                    // compared as text against the parsed date formatted the same way in the
                    // invariant culture, so the time of day is ignored.
                    strSQLQuery = "SELECT TOP 10 iShowID AS [Doc.No], " +
                        "dteDocDate AS [Date], " +
                        "dDocTotal AS Net, " +
                        "vRemarks AS Remarks, " +
                        "iDocNo AS ID FROM DebitNoteDoc " +
                        "WHERE CONVERT(NVARCHAR, dteDocDate, 103) = N'" + dteFrom.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'" +
                        " AND iShowID > " + e.LastDocOrShowIDFound + " ORDER BY [Doc.No]";
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocRemarks.Filter)
                {
                    // Single quotes are doubled and the text is matched as a prefix; a null search
                    // string becomes empty, which matches every remark.
                    strSQLQuery = "SELECT TOP 10 iShowID AS [Doc.No], " +
                        "dteDocDate AS [Date], " +
                        "dDocTotal AS Net, " +
                        "vRemarks AS Remarks, " +
                        "iDocNo AS ID FROM DebitNoteDoc " +
                        "WHERE vRemarks LIKE N'" + (e.SearchString ?? string.Empty).Replace("'", "''") + "%'" +
                        " AND iShowID > " + e.LastDocOrShowIDFound + " ORDER BY [Doc.No]";
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocAmountAboveOrEqual.Filter)
                {
                    // The parsed amount is written into the query, selecting documents whose total
                    // is at least that value.
                    strSQLQuery = "SELECT TOP 10 iShowID AS [Doc.No], " +
                        "dteDocDate AS [Date], " +
                        "dDocTotal AS Net, " +
                        "vRemarks AS Remarks, " +
                        "iDocNo AS ID FROM DebitNoteDoc " +
                        "WHERE dDocTotal >=" + MyCore.GetDouble(e.SearchString) +
                        " AND iShowID > " + e.LastDocOrShowIDFound + " ORDER BY [Doc.No]";
                }
                else
                {
                    // An unrecognised filter leaves the grid's current contents untouched.
                    return;
                }

                //Fill record
                using (DBH dbhMan = new DBH(true))
                {
                    // The helper is disposed by the using block once the table has been fetched.
                    dgv.DataSource = dbhMan.GetInitedDataTableObject(strSQLQuery, true);
                }

                //Check More Records may present or not
                e.MoreRecordMayPresent = dgv.RowCount >= 10;

                //For nice looking grid cell values
                if (dgv.RowCount > 0)
                {
                    // Column 2 is Net in every query above, so it is shown with two decimals and
                    // right-aligned.
                    dgv.CurrentCell = dgv[0, 0];
                    dgv.Columns[2].DefaultCellStyle.Format = "0.00";
                    dgv.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            catch (Exception ex)
            {
                // Only the inner exception's message is logged; an exception with no inner
                // exception is shown but not logged.
                Msg.ShowError(ex.Message);

                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        #endregion

        #region DGV Events

        /// <summary>
        /// Recalculates one grid row's tax and net amounts. It reads the Amount cell's displayed
        /// value and passes that same figure as amount, unit cost, freight and factor to the tax
        /// update. It expects the Tax cell's Tag to hold the row's LIDataCollection. For example,
        /// an amount of 100 with 18 of computed tax gives Tax 18 and Net 118.
        /// </summary>
        private void UpdateRowTaxInfo(int iCurrentRowIndex)
        {
            // The formatted value is read, so the figure comes from the text shown in the cell
            // rather than the underlying value.
            double dblAmount = Convert.ToDouble(dgvTransaction[colAmount.Index, iCurrentRowIndex].FormattedValue);
            double dblUnitCost = dblAmount;
            double dblUnitFreight = dblAmount;
            double dblUnitFactor = dblAmount;
            LIDataCollection objTaxLiDataColn = dgvTransaction[colTax.Index, iCurrentRowIndex].Tag as LIDataCollection;

            DocDBOperation.UpdateLITaxData(objTaxLiDataColn, dblAmount, dblUnitCost, dblUnitFreight, dblUnitFactor, false);
            dgvTransaction[colTax.Index, iCurrentRowIndex].Value = objTaxLiDataColn.TotalAmount;
            dgvTransaction[colNet.Index, iCurrentRowIndex].Value = Math.Round(dblAmount + objTaxLiDataColn.TotalAmount, 2);//setting for mark as edited (Cache it)
        }

        #endregion
        #endregion

    }
}
