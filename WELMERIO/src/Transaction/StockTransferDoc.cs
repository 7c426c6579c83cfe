/*
 * Shows, browses, searches, creates, edits and prints inter-location stock transfer documents. The
 * constructor reads the user's privileges, strips add, edit and delete rights when the program is
 * read-only, and enters single-document mode when a positive document ID is passed. Form_Load
 * applies company and user settings for the info panel, the quantity total, negative-stock alerts
 * and the product dropdown's columns. Form_Shown then starts the startup background worker, and
 * the form refuses to close while that worker runs. The search handler builds a parameterized
 * query for the chosen filter and pages through matches by ascending document ID. SaveDocument
 * branches on _fmCurrentFormMode to insert or update, can print through PrintOrDisplayVoucher, and
 * then either closes (single-document mode) or resets the controls for the next entry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared.Assets;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Windows.Native;

namespace WELMERIO.Forms.Transaction
{
    public partial class StockTransferDoc : FormExtended
    {
        /// <summary>
        /// Prefix placed in square brackets to build user-setting keys, such as
        /// "[INTER-STOCK-TRANSF-DOC]INFO_PANEL_STATE", so this form's saved preferences do not
        /// collide with other forms' keys.
        /// </summary>
        const string TABLE_CODE_NAME = "INTER-STOCK-TRANSF-DOC";

        private bool _bolBatchLevelRate;
        private bool _bolBatchLevelMRP;
        /// <summary>
        /// Negative-stock alert flags for the whole document and for each row, copied from company
        /// settings in Form_Load.
        /// </summary>
        private bool _bolCheckBalanceNegativeOnSave;
        private bool _bolCheckRowBalanceNegative;
        /// <summary>
        /// True when the constructor gets a positive document ID. It maximizes the window, skips
        /// the unsaved-changes prompt, skips saving user settings on close, and makes a successful
        /// save close the form with DialogResult.OK.
        /// </summary>
        private bool _bolSingleDocMode = false;
        private bool _bolDocumentBatchEnabled = false;
        private bool _bolShowInfoPanel;
        private bool _bolDoNotReloadProductCacheValue;
        private bool _bolShowProductBalance;
        private bool _bolShowQtyTotal;
        private bool _bolDateChangePrivilegeAvailable;
        private bool _bolAddPrivilegeAvailable;
        private bool _bolEditPrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;
        /// <summary>
        /// Counts of additional batch fields from company settings; _iTranNumCount also sets the
        /// length of _sarrTranNumFormula.
        /// </summary>
        private int _iMasterTxtCount;
        private int _iMasterNumCount;
        private int _iTranTxtCount;
        private int _iTranNumCount;
        /// <summary>
        /// Document ID given to the constructor; the parameterless constructor passes 0.
        /// </summary>
        private long _iSingleModeDocID;
        /// <summary>
        /// Set in Form_Load so the product cache only covers items flagged as stockable.
        /// </summary>
        private string _sqlProductCacheFilter = "";
        /// <summary>
        /// One formula per additional transaction number field; index i holds the formula for field
        /// i + 1.
        /// </summary>
        private string[] _sarrTranNumFormula;
        private string _sQuantityFieldFormula;
        private string _sThirdQtyFieldFormula;
        /// <summary>
        /// Dialogs are created on demand and kept for reuse. The batch dialog and the search form
        /// are disposed in Form_FormClosed.
        /// </summary>
        private ProductBatchDialogParentForm _frmProdBatchDlg = null;
        private DocumentSearch _frmDocSearch = null;
        private NumberSelectionDialog _frmPrintCopy = null;
        private AutoCompleteStringCollection _acscRemarks;
        /// <summary>
        /// The search handler compares the incoming filter's Filter value with each of these to
        /// pick the WHERE clause.
        /// </summary>
        private DocSearchFilter _docSearchFilterDocNo;
        private DocSearchFilter _docSearchFilterRefNo;
        private DocSearchFilter _docSearchFilterDocDate;
        private DocSearchFilter _docSearchFilterDocSourceLocation;
        private DocSearchFilter _docSearchFilterDocDestinationLocation;
        private IDocumentTheme _theme;
        private ProductCacheWithLocationBalance _productCache;

        /// <summary>
        /// Drives which shortcuts Form_KeyDown accepts, whether closing asks for confirmation, and
        /// which branch SaveDocument takes.
        /// </summary>
        private FormMode _fmCurrentFormMode = FormMode.ReadRecord;
        /// <summary>
        /// Database helper used by the search handler; disposed when the form closes.
        /// </summary>
        private DBH _dbh;

        private IContainer components;
        private PanelExtended picHeader;
        private TableLayoutPanelExtended tlpTopButtons;
        private ButtonExtended cmdCancel;
        private Label lblTopInfo;
        private ButtonExtended cmdGoFirst;
        private ButtonExtended cmdGoPrev;
        private ButtonExtended cmdGoNext;
        private ButtonExtended cmdGoLast;
        private ButtonExtended cmdDelete;
        private ButtonExtended cmdFindTran;
        private ButtonExtended cmdEdit;
        private ButtonExtended cmdAdd;
        private TabControl tabControl;
        private TabPage tbpProductDetails;
        private RComboBox rcmbProducts;
        private RDataGridView dgvProducts;
        private ContextMenuStrip ctxmnuProductDGV;
        private ToolStripMenuItem tsmiProdDGVInsertRow;
        private ToolStripMenuItem tsmiProdDGVDelRow;
        private Label lblNavigation;
        private ComboBoxExtended cmbSourceLocation;
        private TextBoxExtended txtRemarks;
        private TableLayoutPanelExtended tlpTopInputs;
        private Label lblSrcLocation;
        private Label lblDocNo;
        private TextBoxExtended txtDocNo;
        private Label lblDocDate;
        private Label lblRemarks;
        private PanelExtended pbLogo;
        private DateTimeWriterPicker dtpDocDate;
        private ToolTip tooltipForm;
        private Label lblDestLocation;
        private ComboBoxExtended cmbDestinationLocation;
        private ToolStripSeparator tsmiProdDGVSep1;
        private ToolStripMenuItem tsmiProdDGVExport;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private ButtonExtended cmdSave;
        private CheckBoxExtended chkConfirmation;
        private TableLayoutPanelExtended tlpNetBal;
        private BackgroundWorker bgwLoadControlData;
        private System.Windows.Forms.Timer tmrActivateForm;
        private TableLayoutPanelExtended tlpMiddle;
        private GroupBox gbInfoPanel;
        private ButtonExtended cmdInfoPanelController;
        private TableLayoutPanelExtended tlpInfoPan;
        private Label lblInfoProdNameLabel;
        private Label lblInfoProdNameVal;
        private Label lblInfoStoreLevel;
        private Label lblInfoStoreVal;
        private Label lblInfoGroupNameLabel;
        private Label lblInfoGroupVal;
        private Label lblInfoCategoryNameLabel;
        private Label lblInfoCategoryVal;
        private DataGridView dgvBatchInfo;
        private BackgroundWorker bgwProductBalByLocation;
        private Label lblTranPeriodLockMsg;
        private LoaderProgress ldrProgress;
        private BackgroundWorker bgwStartupInit;
        private System.Windows.Forms.Timer tmrReselectRowBarcode;
        private BackgroundWorker bgwNegativeStockCheck;
        private ButtonExtended cmdReprintVoucher;
        private ButtonExtended cmdSavePrint;
        private Label lblBarcode;
        private TextBoxExtended txtBarcode;
        private Label lblQtyTotalCaption;
        private Label lblQtyTotal;
        private ButtonExtended cmdAddOption;
        private ContextMenuStrip ctxmnuAddOptions;
        private ToolStripMenuItem tsmiCopyCurrentDocument;
        private Label lblDocUID;
        private DataGridViewTextBoxColumn colSL;
        private DataGridViewTextBoxColumn colBarcodeSearch;
        private DataGridViewTextBoxColumn colProduct;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewComboBoxColumn colUnitQty;
        private DataGridViewTextBoxColumn colRate;
        private DataGridViewTextBoxColumn colProductValue;
        private DataGridViewTextBoxColumn colDescription;
        private Label lblNetBalance;
        private Label lblNetBalanceAmount;
        private TextBoxExtended txtDocSeries;
        private Label lblSeries;
        private TextBoxExtended txtRefNo;
        private Label lblRefNo;
        private ButtonExtended cmdImportRecord;
        private ButtonExtended cmdVoucherPrintPreview;

        /// <summary>
        /// A positive iDocID opens that single document; 0 or a negative value opens the browsing
        /// form.
        /// </summary>
        public StockTransferDoc(long iDocID)
        {
            InitializeComponent();

            #region DOCUMENT PROGRAM ENABLE / DISABLE
            // The document-level privilege decides whether the form is usable at all, before the
            // add, edit and delete rights are read.
            UserPrivilege up = Program.CurrentUser;
            bool bolDocumentEnabled = up.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferDoc);
            EnableDisableDocument(bolDocumentEnabled);
            #endregion                                  

            _bolDateChangePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferDocDteChange);
            _bolAddPrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferDocAdd);
            _bolEditPrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferDocEdit);
            _bolDeletePrivilegeAvailable = up.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferDocDelete);

            // A read-only program removes add, edit and delete rights whatever the user holds. For
            // example, a user with edit privilege ends with _bolEditPrivilegeAvailable false when
            // Program.IsProgramReadOnly is true.
            _bolAddPrivilegeAvailable = _bolAddPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolEditPrivilegeAvailable = _bolEditPrivilegeAvailable && !Program.IsProgramReadOnly;
            _bolDeletePrivilegeAvailable = _bolDeletePrivilegeAvailable && !Program.IsProgramReadOnly;           

            //Set visiblity of command buttons of doc mode
            if (Program.IsProgramReadOnly)
            {
                // In a read-only program all four document buttons are hidden and disabled.
                // Otherwise each button follows its own privilege flag, which the lines above have
                // already masked.
                FormUtil.SetEnableVisible(false, cmdAdd, cmdAddOption, cmdEdit, cmdDelete);
            }
            else
            {
                FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd, cmdAddOption);
                FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
                FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
            }

            //Assign Product Cache
            rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(rcmbProducts_DataGridsObject_CellValueNeeded);

            //Document Search Assignments
            this._iSingleModeDocID = iDocID;
            // Only a strictly positive ID counts, so the default constructor's 0 leaves the form
            // in browsing mode.
            _bolSingleDocMode = iDocID > 0;
            _fmCurrentFormMode = FormMode.ReadRecord;

            // The captions given here are the column names the search query returns, so the
            // filters line up with the result grid.
            _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Text);
            _docSearchFilterRefNo = new DocSearchFilter("Ref. No", DocSearchFilterType.Text);
            _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
            _docSearchFilterDocSourceLocation = new DocSearchFilter("Source", DocSearchFilterType.Text);
            _docSearchFilterDocDestinationLocation = new DocSearchFilter("Destination", DocSearchFilterType.Text);

            // Quantity formulas come from batch settings once per form instance, not on each row
            // edit.
            _sQuantityFieldFormula = BatchRawSetting.GetTranQtyFieldFormula();
            _sThirdQtyFieldFormula = BatchRawSetting.GetThirdQtyFieldFormula();

            //Load Additional Batch Settings Info
            _iMasterTxtCount = CachedCompanySetting.Default.AdditionalBatchMasterTextFieldCount;
            _iMasterNumCount = CachedCompanySetting.Default.AdditionalBatchMasterNumberFieldCount;
            _iTranTxtCount = CachedCompanySetting.Default.AdditionalBatchTranTextFieldCount;
            _iTranNumCount = CachedCompanySetting.Default.AdditionalBatchTranNumberFieldCount;

            // The array length follows the company's field count. With a count of 3, indexes 0, 1
            // and 2 hold the formulas for fields 1, 2 and 3; with a count of 0 the array is empty
            // and the loop does not run.
            _sarrTranNumFormula = new string[_iTranNumCount];
            for (int i = 0; i < _iTranNumCount; i++)
                _sarrTranNumFormula[i] = BatchRawSetting.GetAdditionalBatchTranNumberFieldFormula(i + 1);
        }

        /// <summary>
        /// Chains to the main constructor with ID 0, which opens the browsing form.
        /// </summary>
        public StockTransferDoc() : this(0)
        {
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                #region GENERAL FORM SETTINGS ASSIGNMENT
                //Set Form Settings            
                this.SetPreferenceStyle();
                
                // A single document opens maximized; in browsing mode the form takes its parent's
                // client size.
                if (_bolSingleDocMode)
                    this.WindowState = FormWindowState.Maximized;
                else
                    this.Size = this.Parent.ClientSize;

                //Loader Progress Location
                ldrProgress.Parent = this;
                // The loader is parented to the form, brought in front of the other controls and
                // centred; Form_Resize re-centres it while it is visible.
                ldrProgress.BringToFront();
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
                #endregion

                #region INFO PANEL STATE               
                // Company settings are copied into fields once here, so later changes to them only
                // take effect when the form is reopened.
                _bolBatchLevelRate = CachedCompanySetting.Default.BatchLevelRate;
                _bolBatchLevelMRP = CachedCompanySetting.Default.BatchLevelMRP;
                _bolShowProductBalance = CachedCompanySetting.Default.InterStockDocShowProductBalance;
                _bolShowInfoPanel = CachedCompanySetting.Default.InterStockDocShowInfoPanel;
                _bolShowQtyTotal = CachedCompanySetting.Default.InterStockDocShowQtyTotal;
                _bolCheckBalanceNegativeOnSave = CachedCompanySetting.Default.InterStockNegativeStockAlertDocLevel;
                _bolCheckRowBalanceNegative = CachedCompanySetting.Default.InterStockNegativeStockAlertRowLevel;
                // The info panel's expanded or collapsed state comes from a per-user setting that
                // defaults to "N". Form_FormClosed writes the same key back from
                // cmdInfoPanelController.Tag.
                if (_bolShowInfoPanel)
                {
                    gbInfoPanel.Visible = true;
                    LoadInfoPanelState(UserSetting.Setting.GetSetting("[" + TABLE_CODE_NAME + "]INFO_PANEL_STATE", "N"));
                }
                else
                {
                    gbInfoPanel.Visible = false;
                }

                lblQtyTotalCaption.Visible = _bolShowQtyTotal;
                lblQtyTotal.Visible = _bolShowQtyTotal;
                #endregion

                #region ADVANCE SETTING ASSIGNMENT
                // The confirmation checkbox defaults to checked the first time; it controls save
                // messages and the close prompt.
                chkConfirmation.Checked = UserSetting.Setting.GetSetting("[" + TABLE_CODE_NAME + "]SHOW_ALERT", true);
                #endregion

                #region DGV PRODUCT INITIALIZE                   
                SetDGVProductDefaultCellValue(0);
                // Dropdown columns are hidden by index. Columns 4 and 10 are hidden only when
                // product balances are not shown, so the balance columns appear only when that
                // setting is on.
                rcmbProducts.DefaultInvisibleColumns.Add(1); //Product Code
                rcmbProducts.DefaultInvisibleColumns.Add(2); //Group
                rcmbProducts.DefaultInvisibleColumns.Add(3); //Category
                rcmbProducts.DefaultInvisibleColumns.Add(5); //Secondary Group
                rcmbProducts.DefaultInvisibleColumns.Add(6); //Tertiary Group
                rcmbProducts.DefaultInvisibleColumns.Add(7); //Cost Rate
                rcmbProducts.DefaultInvisibleColumns.Add(8); //Selling Rate
                rcmbProducts.DefaultInvisibleColumns.Add(9); //MRP Rate
                if (!_bolShowProductBalance)
                {
                    rcmbProducts.DefaultInvisibleColumns.Add(4); //Product Balance - Destination Location                
                    rcmbProducts.DefaultInvisibleColumns.Add(10);
                }
                dgvProducts.Controls.Add(rcmbProducts);
                #endregion

                //Batch Settings
                _bolDocumentBatchEnabled = CachedCompanySetting.Default.ProductBatchEnabled;

                // Restricts the product cache query to stockable items.
                _sqlProductCacheFilter = "I.bolStockable = 1";
            }
            catch (Exception ex)
            {
                // The user sees only the outer message. The log also gets the inner exception's
                // message on a new line.
                Msg.ShowError(ex.Message);

                StringBuilder excpMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    excpMsg.AppendLine();
                    excpMsg.AppendLine(ex.InnerException.Message);
                }

                // The event is logged with the current method and class names from reflection.
                Program.LogEvent(excpMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally { Cursor.Current = Cursors.Default; }
        }

        /// <summary>
        /// Only starts background initialization. Form_FormClosing cancels any close attempt until
        /// bgwStartupInit finishes.
        /// </summary>
        private void Form_Shown(object sender, System.EventArgs e)
        {
            Program.MDI.SetProgressMsg("Initializing Inter-Stock Document...", true);
            this.bgwStartupInit.RunWorkerAsync();
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            // Re-centres the loader only while it is visible, so hidden loaders are not
            // repositioned on every resize.
            if (ldrProgress.Visible) ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            switch (_fmCurrentFormMode)
            {
                // While reading records, Escape closes the form, Shift with Home, End, Page Up or
                // Page Down navigates, Ctrl+F opens the search and Ctrl+P reprints. Each handled
                // key sets SuppressKeyPress so the focused control does not also act on it.
                case FormMode.ReadRecord:
                    if (e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; this.Close(); }
                    else if (e.KeyCode == Keys.Home && e.Shift) { e.SuppressKeyPress = true; cmdGoFirst.PerformClick(); }
                    else if (e.KeyCode == Keys.End && e.Shift) { e.SuppressKeyPress = true; cmdGoLast.PerformClick(); }
                    else if (e.KeyCode == Keys.PageUp && e.Shift) { e.SuppressKeyPress = true; cmdGoPrev.PerformClick(); }
                    else if (e.KeyCode == Keys.PageDown && e.Shift) { e.SuppressKeyPress = true; cmdGoNext.PerformClick(); }
                    else if (e.KeyCode == Keys.F && e.Control) { e.SuppressKeyPress = true; cmdFindTran.PerformClick(); }
                    else if (e.KeyCode == Keys.P && e.Control) { e.SuppressKeyPress = true; cmdReprintVoucher.PerformClick(); }
                    break;

                // In add or edit mode, Escape cancels only when Cancel is enabled, and F6 jumps to
                // the product grid. Because && binds tighter than ||, F10 alone or Ctrl+S saves,
                // and F11 alone or Ctrl+P saves and prints. So Ctrl+P prints in both modes but
                // saves first here. The key is swallowed even when the Save button cannot take
                // focus.
                default:
                    if (e.KeyCode == Keys.Escape && cmdCancel.Enabled) { e.SuppressKeyPress = true; cmdCancel.PerformClick(); }
                    else if (e.KeyCode == Keys.F6) { e.SuppressKeyPress = true; tabControl.SelectTab(tbpProductDetails); dgvProducts.Focus(); }
                    else if (e.KeyCode == Keys.F10 || e.KeyCode == Keys.S && e.Control) { e.SuppressKeyPress = true; if (cmdSave.CanFocus) { cmdSave.Focus(); cmdSave.PerformClick(); } }
                    else if (e.KeyCode == Keys.F11 || e.KeyCode == Keys.P && e.Control) { e.SuppressKeyPress = true; if (cmdSavePrint.CanFocus) { cmdSavePrint.Focus(); cmdSavePrint.PerformClick(); } }
                    break;
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while startup initialization runs, whatever the close reason.
            if (bgwStartupInit.IsBusy)
            {
                e.Cancel = true;
                return;
            }

            // The prompt only appears when the user closes a browsing form with confirmations on,
            // and the form is not in ReadRecord mode. Answering No cancels the close; any other
            // answer lets it proceed.
            if (e.CloseReason == CloseReason.UserClosing && !_bolSingleDocMode && chkConfirmation.Checked)
            {
                if (_fmCurrentFormMode != FormMode.ReadRecord
                    && Msg.AskQuestion("Are you sure to close the form without saving changes?") == DialogResult.No)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Disposes the helper objects, then saves per-user settings, but only for the browsing
        /// form.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //Dispose Objects
                if (_dbh != null)
                {
                    _dbh.Dispose();
                }

                if (_frmDocSearch != null)
                    _frmDocSearch.Dispose();

                if (_frmProdBatchDlg != null)
                    _frmProdBatchDlg.Dispose();

                //Save Form Settings
                if (!_bolSingleDocMode)
                {
                    // Stores the info panel button's Tag and the confirmation flag under the same
                    // keys that Form_Load reads.
                    UserSetting.Setting.SetSetting("[" + TABLE_CODE_NAME + "]INFO_PANEL_STATE", cmdInfoPanelController.Tag.ToString());

                    UserSetting.Setting.SetSetting("[" + TABLE_CODE_NAME + "]SHOW_ALERT", chkConfirmation.Checked.ToString());
                }
            }
            catch (Exception ex)
            {
                // Errors during close are only logged, not shown, because the form is already
                // closed.
                StringBuilder excpMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    excpMsg.AppendLine();
                    excpMsg.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(excpMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Fills the search grid passed as sender with at most 10 matching documents for the
        /// selected filter.
        /// </summary>
        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                SqlCommand sqlcmd = new SqlCommand();
                StringBuilder sqlQuery = new StringBuilder();
                // TOP 10 together with ORDER BY iDocNo makes one page of results; the next page
                // starts after e.LastDocOrShowIDFound.
                sqlQuery.AppendLine("SELECT TOP 10");
                sqlQuery.AppendLine("       IST.vDocNo AS [Doc. No],");
                sqlQuery.AppendLine("       IST.vRefNo AS [Ref. No],");
                sqlQuery.AppendLine("       IST.dteDocDate AS Date,");
                // A document whose location ID has no row in Location shows the company's default
                // store location name, through the LEFT JOIN and ISNULL.
                sqlQuery.AppendLine("       ISNULL(SLoc.vLocationName, @vDefaultLocation) AS Source,");
                sqlQuery.AppendLine("       ISNULL(DLoc.vLocationName, @vDefaultLocation) AS Destination,");
                sqlQuery.AppendLine("       IST.vRemarks AS Remarks,");
                sqlQuery.AppendLine("       IST.iDocNo AS ID");
                sqlQuery.AppendLine("FROM InterStockTransferDoc AS IST");
                sqlQuery.AppendLine("LEFT OUTER JOIN Location AS DLoc ");
                sqlQuery.AppendLine("ON IST.iDestinationLocationID = DLoc.iLocationID");
                sqlQuery.AppendLine("LEFT OUTER JOIN Location AS SLoc ");
                sqlQuery.AppendLine("ON IST.iSourceLocationID = SLoc.iLocationID");

                // The default location name is passed as a parameter because both the SELECT list
                // and the location filters use it.
                sqlcmd.Parameters.Add("@vDefaultLocation", SqlDbType.NVarChar, 50).Value = CachedCompanySetting.Default.DefaultStoreLocationName;

                // A document number search is an exact match and does not page, so it returns at
                // most the first 10 documents with that number.
                if (e.SearchFilter.Filter == _docSearchFilterDocNo.Filter)
                {
                    sqlQuery.AppendLine("WHERE IST.vDocNo = @vDocNo");

                    sqlcmd.Parameters.Add("@vDocNo", SqlDbType.NVarChar, 16).Value = e.SearchString;
                }
                else if (e.SearchFilter.Filter == _docSearchFilterRefNo.Filter)
                {
                    // Reference, source and destination searches are prefix matches. Typing "TR"
                    // sends "TR%", which matches "TR-001" but not "XTR".
                    sqlQuery.AppendLine("WHERE IST.vRefNo LIKE @SearchString");
                    // Paging condition: only documents with an ID above the last one already shown
                    // are returned.
                    sqlQuery.AppendFormat("AND IST.iDocNo > {0}", e.LastDocOrShowIDFound);

                    sqlcmd.Parameters.Add("@SearchString", SqlDbType.NVarChar, 50).Value = e.SearchString + "%";
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
                {
                    DateTime dteSearchValue;
                    // Text that cannot be parsed as a date falls back to the first date of the
                    // financial year, instead of aborting the search.
                    if (!DateTime.TryParse(e.SearchString, out dteSearchValue))
                        dteSearchValue = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();

                    // CONVERT(DATE, ...) drops the time part, so any time on the chosen day
                    // matches.
                    sqlQuery.AppendLine("WHERE CONVERT(DATE, IST.dteDocDate) = @dteDocDate");
                    sqlQuery.AppendFormat("AND IST.iDocNo > {0}", e.LastDocOrShowIDFound);

                    sqlcmd.Parameters.Add("@dteDocDate", SqlDbType.Date).Value = dteSearchValue;
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocSourceLocation.Filter)
                {
                    // The ISNULL here lets a search for the default location's name also find
                    // documents with no matching location row.
                    sqlQuery.AppendLine("WHERE ISNULL(SLoc.vLocationName, @vDefaultLocation) LIKE @SearchString");
                    sqlQuery.AppendFormat("AND IST.iDocNo > {0}", e.LastDocOrShowIDFound);

                    sqlcmd.Parameters.Add("@SearchString", SqlDbType.NVarChar, 50).Value = e.SearchString + "%";
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDestinationLocation.Filter)
                {
                    sqlQuery.AppendLine("WHERE ISNULL(DLoc.vLocationName, @vDefaultLocation) LIKE @SearchString");
                    sqlQuery.AppendFormat("AND IST.iDocNo > {0}", e.LastDocOrShowIDFound);

                    sqlcmd.Parameters.Add("@SearchString", SqlDbType.NVarChar, 50).Value = e.SearchString + "%";
                }
                else
                    return;

                // Ascending ID order keeps the last row the highest ID, which the next page's
                // "iDocNo >" condition relies on.
                sqlQuery.AppendLine("ORDER BY IST.iDocNo;");
                sqlcmd.CommandText = sqlQuery.ToString();

                DataGridView dgvSearch = sender as DataGridView;
                dgvSearch.DataSource = _dbh.GetInitedDataTableObject(sqlcmd, true);

                // A full page of 10 rows is taken as a sign of more rows. With exactly 10 matches,
                // the next request simply returns an empty page.
                e.MoreRecordMayPresent = dgvSearch.RowCount >= 10;
                // Selects the first result so keyboard navigation starts on a row.
                if (dgvSearch.RowCount > 0) dgvSearch.CurrentCell = dgvSearch[0, 0];
            }
            catch (Exception ex)
            {
                // The outer message is shown; only the inner exception's message is logged.
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }
       
        /// <summary>
        /// Saves according to _fmCurrentFormMode; in any mode other than add or update it does
        /// nothing.
        /// </summary>
        private void SaveDocument(bool bolPrint)
        {
            long iInsertedDocNo;

            #region Save New / Insert Document
            // SaveNewDocument returns the new document ID; any value of 0 or less means the save
            // failed, and everything below is skipped.
            if (this._fmCurrentFormMode == FormMode.AddRecord)
            {

                iInsertedDocNo = SaveNewDocument();
                if (iInsertedDocNo > 0)
                {
                    #region If Print
                    // Printing happens before the save confirmation message and before the form
                    // closes or resets.
                    if (bolPrint)
                    {
                        PrintOrDisplayVoucher(iInsertedDocNo);
                    }
                    #endregion

                    //Update Controls After Saving                  
                    UpdateAutoCompleteSources();
                    PrepareComponentsCurrentMode();

                    tabControl.SelectTab(tbpProductDetails);

                    if (chkConfirmation.Checked)
                        Msg.ShowInfo("The Stock Transfer Document is saved");

                    // A single-document form returns OK to its caller and closes. A browsing form
                    // refreshes cached balances when they are displayed and puts focus on the
                    // first field it can.
                    if (_bolSingleDocMode)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        //Reload Product Balance Cache Data - For Current Batch
                        if (_bolShowProductBalance)
                            ReloadFirstPageProductCache();

                        // Focus goes to the series box if it can be selected, else to the date if
                        // the user may change it, else to the source location.
                        if (txtDocSeries.CanSelect)
                            txtDocSeries.Select();
                        else if (_bolDateChangePrivilegeAvailable)
                            dtpDocDate.Select();
                        else
                            cmbSourceLocation.Select();
                    }
                }
            }
            #endregion
            #region Save Existing / Update Document
            else if (this._fmCurrentFormMode == FormMode.UpdateRecord)
            {
                // For an update, the document's ID is taken from the Tag of the document number
                // box.
                iInsertedDocNo = Convert.ToInt64(txtDocNo.Tag);

                if (SaveExistingDocument(iInsertedDocNo))
                {
                    #region If Print
                    if (bolPrint)
                    {
                        PrintOrDisplayVoucher(iInsertedDocNo);
                    }
                    #endregion

                    if (chkConfirmation.Checked)
                        Msg.ShowInfo("The Stock Transfer Document is updated");

                    if (_bolSingleDocMode)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        //Update Controls After Saving
                        UpdateAutoCompleteSources();

                        //Reload Product Balance Cache Data - For Current Batch
                        if (_bolShowProductBalance)
                            ReloadFirstPageProductCache();

                        // The mode is set back to ReadRecord before the controls are rearranged
                        // and the saved document is reloaded, so the form shows what was stored.
                        this._fmCurrentFormMode = FormMode.ReadRecord;
                        PrepareComponentsCurrentMode();
                        LoadDocumentByDocumentID(iInsertedDocNo, true);
                        tabControl.SelectTab(tbpProductDetails);
                        cmdAdd.Focus();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Works out the number of copies and passes the document to the shared voucher routine
        /// using the company's stock transfer template.
        /// </summary>
        private void PrintOrDisplayVoucher(long iDocNo, bool bolPreviewOnly = false)
        {
            int iPrintCopy;

            // When the company asks for a copy count, the dialog starts at the default count;
            // cancelling returns without printing or previewing.
            if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.InterStockVoucherPromptPrintCopy)
            {
                if (_frmPrintCopy == null) _frmPrintCopy = new NumberSelectionDialog();

                _frmPrintCopy.ResultValue = CachedCompanySetting.Default.InterStockVoucherPrintCopy;
                if (_frmPrintCopy.ShowDialog(this) == DialogResult.OK)
                    iPrintCopy = Convert.ToInt32(_frmPrintCopy.ResultValue);
                else
                    return;
            }
            else
                iPrintCopy = CachedCompanySetting.Default.InterStockVoucherPrintCopy;

            // Preview passes an explicit false as the last argument; normal printing leaves that
            // argument at the shared routine's default.
            if (bolPreviewOnly)
                DocumentMethods.PrintOrDisplayVoucher(iDocNo, iPrintCopy, CachedCompanySetting.Default.InterStockVoucherTemplateFile, DocumentType.InterStockTransfer, false);
            else
                DocumentMethods.PrintOrDisplayVoucher(iDocNo, iPrintCopy, CachedCompanySetting.Default.InterStockVoucherTemplateFile, DocumentType.InterStockTransfer);
        }
    }
}
