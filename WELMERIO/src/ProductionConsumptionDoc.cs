/*
 * Runs a Windows Forms window for production and consumption stock documents, with one grid for
 * produced items and one for consumed items. The constructor reads the user's privileges and the
 * program-wide read-only flag to decide which of the add, edit and delete buttons appear. It also
 * records whether a single document ID was passed, and caches the batch field counts and formulas
 * from company settings. Load applies company settings and attaches the product dropdown to the
 * production grid, and Shown then starts the startup background worker. Key handling depends on
 * whether the form is reading or editing. Closing waits on that worker, and the search handler
 * builds SQL per filter and pages results ten at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlTypes;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Forms.Transaction;
using WELMERIO.Data.Structure;
using ClosedXML.Excel;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.License;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
	public partial class ProductionConsumptionDoc : FormExtended
	{
       
    /// <summary>
    /// Taken from company settings in Form_Load, together with the MRP, balance, info-panel and
    /// negative-stock flags below.
    /// </summary>
    private bool _bolBatchLevelRate;
    private bool _bolBatchLevelMRP;
    /// <summary>
    /// Company setting for the document-level negative stock alert, which is checked when saving.
    /// </summary>
    private bool _bolCheckBalanceNegativeOnSave;
    /// <summary>
    /// Company setting for the row-level negative stock alert, which is checked as each row is
    /// entered.
    /// </summary>
    private bool _bolCheckRowBalanceNegative;
    /// <summary>
    /// True only when the constructor receives an ID greater than zero. It changes window sizing,
    /// the close confirmation and whether UI preferences are saved on close.
    /// </summary>
    private bool _bolSingleDocMode;
    private bool _bolDocumentBatchEnabled;
    private bool _bolShowInfoPanel;
    private bool _bolDoNotReloadProductCacheValue;
    private bool _bolShowProductBalance;
    private bool _bolDateChangePrivilegeAvailable;
    /// <summary>
    /// Starts false. The constructor ANDs the user's add privilege with "not read-only", so
    /// read-only mode always leaves this false; the edit and delete flags work the same way.
    /// </summary>
    private bool _bolAddPrivilegeAvailable = false;
    private bool _bolEditPrivilegeAvailable = false;
    private bool _bolDeletePrivilegeAvailable = false;


    /// <summary>
    /// Counts of additional batch master and transaction fields, read from company settings in the
    /// constructor.
    /// </summary>
    private int _iMasterTxtCount;
    private int _iMasterNumCount;
    private int _iTranTxtCount;
    /// <summary>
    /// Also sets the length of _sarrTranNumFormula.
    /// </summary>
    private int _iTranNumCount;
    /// <summary>
    /// Document ID passed to the constructor; the parameterless constructor passes 0.
    /// </summary>
    private long _iSingleModeDocID;
    /// <summary>
    /// Set in Form_Load so that only stockable products are cached.
    /// </summary>
    private string _sqlProductCacheFilter;
    /// <summary>
    /// Index i holds the formula for additional transaction number field i + 1.
    /// </summary>
    private string[] _sarrTranNumFormula;
    private string _sQuantityFieldFormula;
    private string _sThirdQtyFieldFormula;

    private ProductBatchDialogParentForm _frmProdBatchDlg = null;
    private DocumentSearch _frmDocSearch = null;
    private NumberSelectionDialog _frmPrintCopy = null;
    private AutoCompleteStringCollection _acscRemarks = null;
    /// <summary>
    /// Built in the constructor. The search handler compares their Filter values with the incoming
    /// filter to choose which query to build.
    /// </summary>
    private DocSearchFilter _docSearchFilterDocNo;
    private DocSearchFilter _docSearchFilterDocDate;
    private DocSearchFilter _docSearchFilterDocRemarks;
    private DocSearchFilter _docSearchFilterDocLocation;
    IDocumentTheme _theme;

    private ProductCacheWithLocationBalance _productCache;
    /// <summary>
    /// Starts as ReadRecord. Escape, save and navigation shortcuts and the close confirmation all
    /// branch on this value.
    /// </summary>
    private FormMode _fmCurrentFormMode;
    /// <summary>
    /// The search handler runs its queries through this object, and Form_FormClosed disposes it
    /// when it is not null.
    /// </summary>
    private DBH _dbh;
		private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopButtons;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private Label lblTopInfo;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoFirst;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoPrev;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoNext;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoLast;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdFindTran;
        private WELMERIO.Controls.Extended.ButtonExtended cmdEdit;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAdd;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Form_Load adds this dropdown to the production grid's controls, so it is drawn over that
        /// grid's cells.
        /// </summary>
        private WELMERIO.Controls.Custom.RComboBox rcmbProducts;
        private ContextMenuStrip ctxmnuDGV;
        private ToolStripMenuItem tsmiDGVInsertRow;
        private ToolStripMenuItem tsmiDGVDelRow;
        private Label lblNavigation;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbLocation;
        private WELMERIO.Controls.Extended.TextBoxExtended txtRemarks;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopInputs;
        private Label lblLocation;
        private Label lblDocNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDocNo;
        private Label lblDocDate;
        private Label lblRemarks;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDocDate;
        private ToolTip tooltipForm;
        private ToolStripSeparator tsmiProdDGVSep1;
        private ToolStripMenuItem tsmiDGVExport;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpNetBal;
        /// <summary>
        /// When checked, closing the form with unsaved changes asks for confirmation; its state is
        /// saved as a user setting on close.
        /// </summary>
        private WELMERIO.Controls.Extended.CheckBoxExtended chkConfirmation;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private BackgroundWorker bgwLoadControlData;
        private System.Windows.Forms.Timer tmrActivateForm;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private GroupBox gbInfoPanel;
        /// <summary>
        /// Its Tag is saved as the info panel state when the form closes.
        /// </summary>
        private WELMERIO.Controls.Extended.ButtonExtended cmdInfoPanelController;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpInfoPan;
        private Label lblInfoProdNameLabel;
        private Label lblInfoProdNameVal;
        private Label lblInfoStoreLevel;
        private Label lblInfoStoreVal;
        private Label lblInfoGroupNameLabel;
        private Label lblInfoGroupVal;
        private Label lblInfoCategoryNameLabel;
        private Label lblInfoCategoryVal;
        private Label lblTranPeriodLockMsg;
        /// <summary>
        /// Form_Load reparents it to the form and centres it, and Form_Resize keeps it centred
        /// while it is visible.
        /// </summary>
        private WELMERIO.Controls.Custom.LoaderProgress ldrProgress;
        /// <summary>
        /// Started from Form_Shown. Form_FormClosing cancels any close while it is busy.
        /// </summary>
        private BackgroundWorker bgwStartupInit;
        private System.Windows.Forms.Timer tmrReselectProductionRowBarcode;
        private System.Windows.Forms.Timer tmrReselectConsumptionRowBarcode;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitContainer;
        private Label lblProductionTitle;
        private Label lblConsumptionTitle;
        private DataGridView dgvBatchInfo;
        private BackgroundWorker bgwNegativeStockCheck;
        private BackgroundWorker bgwProductBalByLocation;
        private DataGridViewTextBoxColumn colProductionSL;
        private DataGridViewTextBoxColumn colProductionBarcodeSearch;
        private DataGridViewTextBoxColumn colProductionProduct;
        private DataGridViewTextBoxColumn colProductionQty;
        private DataGridViewComboBoxColumn colProductionUnit;
        private DataGridViewTextBoxColumn colProductionRate;
        private DataGridViewTextBoxColumn colProductionAmount;
        private DataGridViewTextBoxColumn colProductionDescription;
        private DataGridViewTextBoxColumn colProductionFormula;
        private DataGridViewTextBoxColumn colConsumptionSL;
        private DataGridViewTextBoxColumn colConsumptionBarcodeSearch;
        private DataGridViewTextBoxColumn colConsumptionProduct;
        private DataGridViewTextBoxColumn colConsumptionQty;
        private DataGridViewComboBoxColumn colConsumptionUnit;
        private DataGridViewTextBoxColumn colConsumptionRate;
        private DataGridViewTextBoxColumn colConsumptionAmount;
        private DataGridViewTextBoxColumn colConsumptionDescription;
        private ButtonExtended cmdReprintVoucher;
        private ButtonExtended cmdVoucherPrintPreview;
        private ButtonExtended cmdSavePrint;
        private Label lblDocUID;
        /// <summary>
        /// F6 focuses this grid and F7 focuses the consumption grid below, from any form mode.
        /// </summary>
        private RDataGridView dgvProduction;
        private RDataGridView dgvConsumption;
        private TableLayoutPanelExtended tlpProdTotalInfo;
        private Label lblProdNetAmountValue;
        private Label lblProdNetAmountLabel;
        private Label lblProdNetQtyValue;
        private Label lblProdNetQtyLabel;
        private TableLayoutPanelExtended tlpConTotalInfo;
        private Label lblConNetAmountValue;
        private Label lblConNetAmountLabel;
        private Label lblConNetQtyValue;
        private Label lblConNetQtyLabel;
    /// <summary>
    /// Sets up privileges, browse or single-document mode, search filters and batch field formulas
    /// before the form loads. An iDocID greater than zero opens the form for that one document.
    /// </summary>
    public ProductionConsumptionDoc(long iDocID)
        {
        InitializeComponent();
        lblLocation.Text = CachedCompanySetting.Default.DocFieldLocationLabel;

        UserPrivilege privilege = Program.CurrentUser;
        //Locking of the form based on privilege
        bool bolProductionConsumptionAvailable = privilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDoc);
        // The overall document privilege is passed to EnableDisableDocument, separately from the
        // add, edit and delete button checks below.
        EnableDisableDocument(bolProductionConsumptionAvailable);

        // Date-change privilege is stored for later use and does not affect any button here.
        _bolDateChangePrivilegeAvailable = privilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDteChange);


        // Raw per-action privileges; the next block lowers them to false when the program is
        // read-only.
        _bolAddPrivilegeAvailable = privilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDocAdd);
        _bolEditPrivilegeAvailable = privilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDocEdit);
        _bolDeletePrivilegeAvailable = privilege.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDocDelete);


        //-- override privilege if program in readonly mode
        _bolAddPrivilegeAvailable = _bolAddPrivilegeAvailable && !Program.IsProgramReadOnly;
        // Example: the user holds the edit privilege and the program is read-only, so true &&
        // !true gives false.
        _bolEditPrivilegeAvailable = _bolEditPrivilegeAvailable && !Program.IsProgramReadOnly;
        _bolDeletePrivilegeAvailable = _bolDeletePrivilegeAvailable && !Program.IsProgramReadOnly;
        //-- override privilege END

        if (Program.IsProgramReadOnly)
        {
            // In read-only mode all three buttons are hidden whatever the privileges say, which
            // matches the flags already forced to false.
            FormUtil.SetEnableVisible(false, cmdAdd, cmdEdit, cmdDelete);
        }
        else
        {
            // Each button's visible and enabled state follows its own privilege flag, so a user
            // with add but not delete sees Add and no Delete.
            FormUtil.SetEnableVisible(_bolAddPrivilegeAvailable, cmdAdd);
            FormUtil.SetEnableVisible(_bolEditPrivilegeAvailable, cmdEdit);
            FormUtil.SetEnableVisible(_bolDeletePrivilegeAvailable, cmdDelete);
        }
        //END Locking of the form based on privilege

        this.rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(this.rcmbProducts_DataGridsObject_CellValueNeeded);

        // Example: iDocID 0 gives browse mode and iDocID 125 gives single-document mode for
        // document 125.
        _iSingleModeDocID = iDocID;
        _bolSingleDocMode = iDocID > 0;
        _fmCurrentFormMode = FormMode.ReadRecord;

        // The filter types are Long, Date and Text, one per search field offered in the document
        // search.
        _docSearchFilterDocNo = new DocSearchFilter("Doc. No", DocSearchFilterType.Long);
        _docSearchFilterDocDate = new DocSearchFilter("Date", DocSearchFilterType.Date);
        _docSearchFilterDocRemarks = new DocSearchFilter("Remarks", DocSearchFilterType.Text);
        _docSearchFilterDocLocation = new DocSearchFilter("Location", DocSearchFilterType.Text);

        // Formula strings for the quantity and third-quantity fields, read from batch settings.
        _sQuantityFieldFormula = BatchRawSetting.GetTranQtyFieldFormula();
        _sThirdQtyFieldFormula = BatchRawSetting.GetThirdQtyFieldFormula();

        _iMasterTxtCount = CachedCompanySetting.Default.AdditionalBatchMasterTextFieldCount;
        _iMasterNumCount = CachedCompanySetting.Default.AdditionalBatchMasterNumberFieldCount;
        _iTranTxtCount = CachedCompanySetting.Default.AdditionalBatchTranTextFieldCount;
        _iTranNumCount = CachedCompanySetting.Default.AdditionalBatchTranNumberFieldCount;
        // A count of zero gives an empty array, and the loop below then does nothing.
        _sarrTranNumFormula = new string[_iTranNumCount];
        for (int i = 0; i < _iTranNumCount; i++)
        {
            // Settings number the fields from 1, hence i + 1. With a count of 3, slots 0 to 2 hold
            // the formulas for fields 1 to 3.
            _sarrTranNumFormula[i] = BatchRawSetting.GetAdditionalBatchTranNumberFieldFormula(i + 1);
        }

    }

    /// <summary>
    /// Chains to the main constructor with 0, so the form opens in browse mode.
    /// </summary>
    public ProductionConsumptionDoc()
        : this(0)
    {

    }

    /// <summary>
    /// Applies style, window size, company and user settings and the product dropdown columns. Any
    /// exception is shown to the user and logged, and the rest of the setup after the failing step
    /// is skipped.
    /// </summary>
    private void Form_Load(object sender, EventArgs e)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;

            SetPreferenceStyle();

            if (_bolSingleDocMode)
            {
                // A single-document window is maximized; otherwise the form fills its parent's
                // client area, which requires the form to have a parent.
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.Size = this.Parent.ClientSize;
            }

            // Making the form its parent lets the loader sit on top of all other controls, centred
            // in the form.
            ldrProgress.Parent = this;
            ldrProgress.BringToFront();
            ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);

            //-- get company settings
            _bolBatchLevelRate = CachedCompanySetting.Default.BatchLevelRate;
            _bolBatchLevelMRP = CachedCompanySetting.Default.BatchLevelMRP;
            _bolShowProductBalance = CachedCompanySetting.Default.ProductionConsumptionDocShowProductBalance;
            _bolShowInfoPanel = CachedCompanySetting.Default.ProductionConsumptionDocShowInfoPanel;

            // Read once at load and not refreshed while the form stays open.
            _bolCheckBalanceNegativeOnSave = CachedCompanySetting.Default.ProductionConsumptionNegativeStockAlertDocLevel;
            _bolCheckRowBalanceNegative = CachedCompanySetting.Default.ProductionConsumptionNegativeStockAlertRowLevel;


            //-- load Info Panel state
            if (_bolShowInfoPanel)
            {
                // The saved panel state defaults to "N" when the user has no stored value.
                gbInfoPanel.Visible = true;
                LoadInfoPanelState(WELMERIO.Core.SettingProvider.UserSetting.Setting.GetSetting("[STOCK-ADJ-DOC]INFO_PANEL_STATE", "N"));
            }
            else
            {
                gbInfoPanel.Visible = false;
            }


            // The close confirmation defaults to on when no value is stored.
            chkConfirmation.Checked = WELMERIO.Core.SettingProvider.UserSetting.Setting.GetSetting("[STOCK-ADJ-DOC]SHOW_ALERT", true);


            //--Make Visible/Invisible
            rcmbProducts.DefaultInvisibleColumns.Add(1);//iMaster_ID
            // Columns are hidden by position, so these indexes must match the column order of the
            // product dropdown's data.
            rcmbProducts.DefaultInvisibleColumns.Add(2);//Barcode
            rcmbProducts.DefaultInvisibleColumns.Add(3);//TReference
            rcmbProducts.DefaultInvisibleColumns.Add(5);//bolStockable
            rcmbProducts.DefaultInvisibleColumns.Add(6);//bolAvaiSaleInv

            rcmbProducts.DefaultInvisibleColumns.Add(7);//bolAvaiPurInv


            rcmbProducts.DefaultInvisibleColumns.Add(8);//bolAvaiSaleOrder
            rcmbProducts.DefaultInvisibleColumns.Add(9);//bolAvaiPurOrder


            // When product balance is not shown, the balance column (4) and the rate column (10)
            // are hidden as well.
            if (!_bolShowProductBalance)
            {
                rcmbProducts.DefaultInvisibleColumns.Add(4);//Bal
                rcmbProducts.DefaultInvisibleColumns.Add(10);//Rate
            }

            //--Hook up with grid
            this.dgvProduction.Controls.Add(this.rcmbProducts);
            // Setting Parent to the grid keeps the dropdown's location in the grid's coordinates,
            // so it can be placed over a cell.
            this.rcmbProducts.Parent = this.dgvProduction;

            //--Check Setting:Is Auto Generate Batch Checked
            _bolDocumentBatchEnabled = CachedCompanySetting.Default.ProductBatchEnabled;
            // Cache filter applied to the product list; only rows with I.bolStockable = 1 are
            // included.
            _sqlProductCacheFilter = "I.bolStockable = 1";
            }
        catch (Exception ex)
        {
            // The message is shown and then logged, with the inner exception's message appended on
            // its own line when there is one.
            Msg.ShowError(ex.Message);
            StringBuilder sbEventMessage = new StringBuilder(ex.Message);
            if (ex.InnerException != null)
            {
                sbEventMessage.AppendLine();
                sbEventMessage.AppendLine(ex.InnerException.Message);
            }
            Program.LogEvent(sbEventMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
        }
        finally
        {
            // Runs even after an exception, so the wait cursor never stays on.
            Cursor.Current = Cursors.Default;
        }
        }

    /// <summary>
    /// Shows the progress message and then starts the startup worker, so the heavy initialisation
    /// runs after the window is visible.
    /// </summary>
    private void Form_Shown(object sender, EventArgs e)
        {
        Program.MDI.SetProgressMsg("Initializing Production-Consumption Document...", true);
        // RunWorkerAsync throws if the worker is already busy. Shown is raised only on the form's
        // first display, so it is called once.
        bgwStartupInit.RunWorkerAsync();

        }

    private void Form_Resize(object sender, EventArgs e)
        {
        // The loader is repositioned only while it is visible, since it is not needed otherwise.
        if (ldrProgress.Visible)
        {
            ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
        }

        }

    /// <summary>
    /// Maps shortcut keys to buttons by pressing them in code, so each button's own handler and its
    /// checks still run. SuppressKeyPress stops the key from reaching the focused control.
    /// </summary>
    private void Form_KeyDown(object sender, KeyEventArgs e)
        {
        // In edit mode Escape cancels the edit; in read mode Escape reaches the branch below and
        // closes the form.
        if (e.KeyCode == Keys.Escape && _fmCurrentFormMode != FormMode.ReadRecord)
        {
            e.SuppressKeyPress = true;
            cmdCancel.PerformClick();
        }
        else if (e.KeyCode == Keys.F6)
        {
            e.SuppressKeyPress = true;
            //need to specify those two row indexes to avoid system out of range exception in mono
            if (dgvProduction.CurrentCell == null)
            {
                // With no current cell, focus goes to the SL column of the new row, so the
                // Selected call below always has a cell.
                dgvProduction.CurrentCell = dgvProduction[(int)PDC.SL, dgvProduction.NewRowIndex];
            }
            dgvProduction.CurrentCell.Selected = true;
            dgvProduction.Focus();
        }
        else if (e.KeyCode == Keys.F7)
        {
            e.SuppressKeyPress = true;
            //need to specify those two row indexes to avoid system out of range exception in mono
            if (dgvConsumption.CurrentCell == null)
            {
                // Uses the same PDC.SL index as the production grid, so both grids must keep their
                // SL column at the same position.
                dgvConsumption.CurrentCell = dgvConsumption[(int)PDC.SL, dgvConsumption.NewRowIndex];
            }
            dgvConsumption.CurrentCell.Selected = true;
            dgvConsumption.Focus();
        }
        else
        {
            // Save shortcuts work only while adding or editing.
            if (_fmCurrentFormMode != FormMode.ReadRecord)
            {
                if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
                {
                    e.SuppressKeyPress = true;
                    // CanFocus is false when the Save button is hidden or disabled, so the
                    // shortcut does nothing in that case.
                    if (cmdSave.CanFocus)
                    {
                        cmdSave.Focus();
                        cmdSave.PerformClick();
                    }
                }
                else if (e.KeyCode == Keys.F11 || (e.KeyCode == Keys.P && e.Control))
                {
                    e.SuppressKeyPress = true;
                    // In edit mode Ctrl+P means save-and-print; in read mode the same keys reprint
                    // the voucher, because this branch is checked first.
                    if (cmdSavePrint.CanFocus)
                    {
                        cmdSavePrint.Focus();
                        cmdSavePrint.PerformClick();
                    }
                }
            }
            else
            {
                // In read mode Escape closes the form, and the close confirmation is skipped
                // because the mode is ReadRecord.
                if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    Close();
                }
                else if (e.KeyCode == Keys.Home && e.Shift)
                {
                    // Shift with Home, End, PageUp or PageDown moves to the first, last, previous
                    // or next document.
                    e.SuppressKeyPress = true;
                    this.cmdGoFirst.PerformClick();

                }
                else if (e.KeyCode == Keys.End && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    this.cmdGoLast.PerformClick();

                }
                else if (e.KeyCode == Keys.PageUp && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    this.cmdGoPrev.PerformClick();

                }
                else if (e.KeyCode == Keys.PageDown && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    this.cmdGoNext.PerformClick();

                }
                else if (e.KeyCode == Keys.F && e.Control)
                {
                    // Ctrl+F opens the document search.
                    e.SuppressKeyPress = true;
                    this.cmdFindTran.PerformClick();
                }
                else if (e.KeyCode == Keys.P && e.Control)
                {
                    e.SuppressKeyPress = true;
                    cmdReprintVoucher.PerformClick();
                }
            }
        }
        }
    /// <summary>
    /// Blocks closing while startup is running and asks for confirmation when an unsaved edit would
    /// be lost.
    /// </summary>
    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Cancels any close, whatever the reason, while the startup worker runs, so the worker
        // never finishes against a closed form.
        if (bgwStartupInit.IsBusy)
        {
            e.Cancel = true;
            return;
        }


        // All four conditions must hold. Example: a user clicks close in browse mode while editing
        // with confirmation on, and is asked. An application shutdown or a single-document window
        // closes without asking.
        if (e.CloseReason == CloseReason.UserClosing && !_bolSingleDocMode && chkConfirmation.Checked && _fmCurrentFormMode != FormMode.ReadRecord)
        {
            // Answering No keeps the form open; any other answer lets it close without saving.
            if (Msg.AskQuestion("Are you sure to close the form without saving changes?") == DialogResult.No)
            {
                e.Cancel = true;
            }
        }
        }
    /// <summary>
    /// Releases the database helper and child dialogs and, in browse mode only, saves the info
    /// panel state and confirmation preference.
    /// </summary>
    private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
        try
        {
            if (_dbh != null)
            {
                _dbh.Dispose();
            }
            if (_frmDocSearch != null)
            {
                _frmDocSearch.Dispose();
            }
            if (_frmProdBatchDlg != null)
            {
                _frmProdBatchDlg.Dispose();
            }

            // A single-document window never writes preferences, so only the browse form changes
            // what later windows load.
            if (_bolSingleDocMode)
            {
                //do nothing
            }
            else
            {
                //-save UI configures
                WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting("[STOCK-ADJ-DOC]INFO_PANEL_STATE", cmdInfoPanelController.Tag.ToString());
                // Stored as "True" or "False", which the Load step reads back as a bool with true
                // as the default.
                WELMERIO.Core.SettingProvider.UserSetting.Setting.SetSetting("[STOCK-ADJ-DOC]SHOW_ALERT", chkConfirmation.Checked.ToString());
            }
        }
        catch (Exception ex)
        {
            // Errors here are only logged and never shown, because the form has already closed.
            StringBuilder sbEventMessage = new StringBuilder(ex.Message);
            if (ex.InnerException != null)
            {
                sbEventMessage.AppendLine();
                sbEventMessage.AppendLine(ex.InnerException.Message);
            }
            Program.LogEvent(sbEventMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
        }
        }

    /// <summary>
    /// Builds a query for the chosen search filter, binds the result to the search grid and reports
    /// whether another page may exist. An unknown filter leaves the grid unchanged.
    /// </summary>
    private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
    {
        try
        {
            // The search dialog passes its results grid as the sender.
            DataGridView dgvDocSearchDocs = sender as DataGridView;
            // A null search string becomes empty, and single quotes are doubled so the text can be
            // placed inside the N'...' literals below.
            string sSafeSearchString = (e.SearchString ?? string.Empty).Replace("'", "''");

            string query;
            if (e.SearchFilter.Filter == _docSearchFilterDocNo.Filter)
            {
                long lSearchDocNo;
                // On a failed parse TryParse leaves 0, so the query then looks for document number
                // 0.
                long.TryParse(e.SearchString, out lSearchDocNo);

                //--set query
                StringBuilder sbSql = new StringBuilder();

                // This lookup is an exact match with no TOP limit, and it ignores
                // LastDocOrShowIDFound.
                sbSql.AppendLine("SELECT D.iDocNo AS [Doc.No],");
                sbSql.AppendLine("       CONVERT(NVARCHAR, D.dteDocDate, 103) AS Date,");
                // Documents with no matching location show the company's default store name; its
                // quotes are doubled the same way.
                sbSql.AppendFormat("       ISNULL(L.vLocationName, N'{0}') AS Location, \r\n", CachedCompanySetting.Default.DefaultStoreLocationName.Replace("'", "''"));
                sbSql.AppendLine("       D.vRemarks AS Remarks");
                sbSql.AppendLine("FROM StockAdjustmentDoc AS D");
                sbSql.AppendLine("LEFT OUTER JOIN Location AS L ");
                sbSql.AppendLine("ON D.iLocationID = L.iLocationID");
                sbSql.AppendFormat("WHERE(D.iDocNo = {0});", lSearchDocNo);
                query = sbSql.ToString();
            }
            else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
            {
                DateTime dteSearchingDate;
                // When the text is not a date, the search uses the first date of the financial
                // year.
                if (!DateTime.TryParse(e.SearchString, out dteSearchingDate))
                {
                    dteSearchingDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                }

                StringBuilder sbSql = new StringBuilder();
                // Pages of up to ten rows. Each later page asks only for document numbers greater
                // than the last one already found.
                sbSql.AppendLine("SELECT  TOP 10 D.iDocNo AS [Doc.No],");
                sbSql.AppendLine("       CONVERT(NVARCHAR, D.dteDocDate, 103) AS Date,");
                sbSql.AppendFormat("       ISNULL(L.vLocationName, N'{0}') AS Location, \r\n", CachedCompanySetting.Default.DefaultStoreLocationName.Replace("'", "''"));
                sbSql.AppendLine("       D.vRemarks AS Remarks");
                sbSql.AppendLine("FROM StockAdjustmentDoc AS D");
                sbSql.AppendLine("LEFT OUTER JOIN Location AS L ");
                sbSql.AppendLine("ON D.iLocationID = L.iLocationID");
                sbSql.AppendFormat("WHERE(D.iDocNo > {0}) \r\n", e.LastDocOrShowIDFound);
                // Converting both sides to DATE compares only the calendar day, so the time part
                // of dteDocDate is ignored.
                sbSql.AppendFormat("  AND(CONVERT(DATE, D.dteDocDate) = CONVERT(DATE, N'{0}'))", DateUtil.GetSQLFormattedDate(dteSearchingDate));
                // Sorting by the first column, the document number, keeps paging with "iDocNo >"
                // in step with the order rows are shown.
                sbSql.AppendLine("ORDER BY 1");
                query = sbSql.ToString();
            }
            else if (e.SearchFilter.Filter == _docSearchFilterDocRemarks.Filter)
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("SELECT  TOP 10 D.iDocNo AS [Doc.No],");
                sbSql.AppendLine("       CONVERT(NVARCHAR, D.dteDocDate, 103) AS Date,");
                sbSql.AppendFormat("       ISNULL(L.vLocationName, N'{0}') AS Location, \r\n", CachedCompanySetting.Default.DefaultStoreLocationName.Replace("'", "''"));
                sbSql.AppendLine("       D.vRemarks AS Remarks");
                sbSql.AppendLine("FROM StockAdjustmentDoc AS D");
                sbSql.AppendLine("LEFT OUTER JOIN Location AS L ");
                sbSql.AppendLine("ON D.iLocationID = L.iLocationID");
                sbSql.AppendFormat("WHERE(D.iDocNo > {0}) \r\n", e.LastDocOrShowIDFound);
                //Use wild card text filter
                sbSql.AppendFormat("  AND(D.vRemarks LIKE N'{0}%') \r\n", sSafeSearchString);
                sbSql.AppendLine("ORDER BY 1");
                query = sbSql.ToString();
            }
            else if (e.SearchFilter.Filter == _docSearchFilterDocLocation.Filter)
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("SELECT  TOP 10 D.iDocNo AS [Doc.No],");
                sbSql.AppendLine("       CONVERT(NVARCHAR, D.dteDocDate, 103) AS Date,");
                sbSql.AppendFormat("       ISNULL(L.vLocationName, N'{0}') AS Location, \r\n", CachedCompanySetting.Default.DefaultStoreLocationName.Replace("'", "''"));
                sbSql.AppendLine("       D.vRemarks AS Remarks");
                sbSql.AppendLine("FROM StockAdjustmentDoc AS D");
                sbSql.AppendLine("LEFT OUTER JOIN Location AS L ");
                sbSql.AppendLine("ON D.iLocationID = L.iLocationID");
                sbSql.AppendFormat("WHERE(D.iDocNo > {0}) \r\n", e.LastDocOrShowIDFound);
                //Use wild card text filter
                sbSql.AppendFormat("  AND(ISNULL(L.vLocationName, N'{0}') LIKE N'{1}%') \r\n", CachedCompanySetting.Default.DefaultStoreLocationName.Replace("'", "''"), sSafeSearchString);
                sbSql.AppendLine("ORDER BY 1");
                query = sbSql.ToString();
            }
            else
            {
                // No query is run, and the grid keeps whatever it showed before.
                return;
            }

            dgvDocSearchDocs.DataSource = _dbh.GetInitedDataTableObject(query, true);
            // Exactly ten rows also sets the flag, so the next page can come back empty. Example:
            // 10 matches give true, and the next request returns 0 rows.
            e.MoreRecordMayPresent = dgvDocSearchDocs.RowCount >= 10;
            if (dgvDocSearchDocs.RowCount > 0)
            {
                // Selects the first result and pads document numbers to six digits, so 42 shows as
                // 000042.
                dgvDocSearchDocs.CurrentCell = dgvDocSearchDocs[0, 0];
                dgvDocSearchDocs.Columns[0].DefaultCellStyle.Format = "000000";
            }
        }
        catch (Exception ex)
        {
            // The main message is shown to the user, but only an inner exception's message is
            // logged.
            Msg.ShowError(ex.Message);
            if (ex.InnerException != null)
            {
                Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
    }

    }
}
