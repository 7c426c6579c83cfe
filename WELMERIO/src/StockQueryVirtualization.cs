/*
 * Drills through stock balances in a window with virtual-mode grids for product, group, category,
 * batch and voucher views. The constructor takes the financial-year bounds from the company
 * settings. Form_Load fills the view and location pickers, opens the connection, attaches the
 * CellValueNeeded handlers and then clicks Refresh. Each InitParam method builds a SQL filter from
 * the Suppress Zeros box and, where it applies, the selected grid row. It then switches tabs and
 * calls its Load method, which builds a fresh cache, copies the column layout from the cache table
 * and sizes the grid through a SetVirtual*GridRow helper.
 */
#region USING_DIRECTIVES
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

using WELMERIO.Classes;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms; 
using WELMERIO.Core.Util.CacheProviders;
using WELMERIO.Data.Structure;

using WELMERIO.Shared.SQLClient;
#endregion
namespace WELMERIO.Forms
{
    public partial class StockQueryVirtualization : FormExtended
    {
        #region PRIVATE_MEMBER_VARIABLES
        /// <summary>
        /// Each flag is true only while the matching grid's rows are being cleared and its RowCount
        /// reset. Code that reads them can tell that reset apart from ordinary cell requests.
        /// </summary>
        bool _bolDoNotReloadProductCacheValue = false,
             _bolDoNotReloadGroupCacheValue = false,
             _bolDoNotReloadCategoryCacheValue = false,
             _bolDoNotReloadBatchCacheValue = false,
             _bolDoNotReloadVoucherCacheValue = false;
        /// <summary>
        /// Each cache is replaced by a new instance every time its Load method runs, so it always
        /// reflects the most recent filter.
        /// </summary>
        StockQueryProductViewCache _productCache = null; 
        StockQueryGroupViewCache _groupCache = null;
        StockQueryCategoryViewCache _categoryCache = null;
        BatchCacheProvider _batchCache = null;
        VoucherCacheProvider _voucherCache = null;
        /// <summary>
        /// Set by InitParamProductView modes 1 and 2 to ProductListing and by mode 3 to
        /// ProductListingForBatch.
        /// </summary>
        DrillPhase _currentPhase;
        bool _bolAlertFormClose = false;
        /// <summary>
        /// These four values are fixed in the constructor. A January–December year gives one
        /// calendar year for both bounds and month 1, while any other year starts in month 4 and
        /// spans two years.
        /// </summary>
        readonly bool JAN_DEC_FINANCIAL_YEAR;
        readonly int START_FINANCIAL_YEAR;
        readonly int END_FINANCIAL_YEAR;
        readonly int MONTH_START;
        /// <summary>
        /// Created in Form_Load before any query runs and disposed in Form_FormClosed. Every cache
        /// and the location lookup query through it.
        /// </summary>
        DBH _dbh;
        /// <summary>
        /// Stays false until Form_Load has connected, filled the locations and attached the grid
        /// handlers. It is set true just before the first programmatic Refresh click.
        /// </summary>
        bool _bolRefreshEnabled = false;
        #endregion
        #region CONTROLS
        private System.ComponentModel.IContainer components;
        private PanelExtended pbLogo;
        private TableLayoutPanelExtended tlpBottom;
        private CheckBoxExtended chkSuppressZeros;
        private TableLayoutPanelExtended tlpTop;
        private Label lblProductName;
        private ButtonExtended cmdRefresh;
        private Label lblMonthYear;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private ComboBoxExtended cmbStockView;
        private Label lblGroupCategoryName;
        private ButtonExtended cmdDrillUp;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private ContextMenuStrip ctxmnuMonthDGV;
        private ToolStripMenuItem mnuMonthExport;
        private ButtonExtended cmdClose;
        private PanelExtended panTop;
        private TabControlExtended tabCtrl;
        private TabPage tpProduct;
        private TabPage tpGroup;
        private TabPage tpCategory;
        private TabPage tpMonth;
        private TabPage tpVoucher;
        private TabPage tpBatch;
        private SearchGridView sgvProduct;
        private GroupBox gbData;
        private ButtonExtended cmdCloseImagePreview;
        private PictureBox picProduct;
        private RChart rchartView;
        private SearchGridView sgvGroup;
        private SearchGridView sgvCategory;
        private SearchGridView sgvBatch;
        private SearchGridView sgvVoucher;
        private Label lblTitleLocation;
        private Label label10;
        private PanelExtended panProductThumbnail;
        private ToolTip toolTip;
        private Label lblBatchName;
        private RDataGridView dgvMonthView;
        private Label lblPhaseMonth;
        private Label lblPhaseBatch;
        private Label lblPhaseProduct;
        private Label lblPhaseCategory;
        private Label lblPhaseGroup;
        private ComboBoxExtended cmbLocation;
        private TableLayoutPanelExtended tlpPhasePlan;
        private PictureBox picPhaseBatch;
        private PictureBox picPhaseProduct;
        private PictureBox picPhaseCategory;
        private PictureBox picPhaseGroup;
        private Label lblPhaseSrcDoc;
        private Label lblPhaseVoucher;
        private PictureBox picPhaseVoucher;
        private PictureBox picPhaseMonth;
        #endregion
        #region CONSTRUCTOR
        /// <summary>
        /// Fills the financial-year fields. InitializeComponent runs first so the designer controls
        /// exist before anything else touches the form.
        /// </summary>
        public StockQueryVirtualization()
        {
            InitializeComponent();

            // For a non-calendar year the string is read as "YYYY-YYYY": characters 0–3 are the
            // start year and characters 5–8 the end year.
            string sCurrentFinancialRange = CachedCompanySetting.Default.CurrentFinancialYear;
            this.JAN_DEC_FINANCIAL_YEAR = CachedCompanySetting.Default.IsJanuaryDecemberFinancialYear;
            // A calendar financial year holds a single year, so the whole string converts straight
            // to one int used for both bounds.
            if (JAN_DEC_FINANCIAL_YEAR)
            {
                MONTH_START = 1;
                START_FINANCIAL_YEAR = END_FINANCIAL_YEAR = Convert.ToInt32(sCurrentFinancialRange);
            }
            else
            {
                // Month 4 is the first month of a split financial year; month 1 is used only for
                // the January–December case.
                MONTH_START = 4;
                START_FINANCIAL_YEAR = Convert.ToInt32(sCurrentFinancialRange.Substring(0, 4));
                END_FINANCIAL_YEAR = Convert.ToInt32(sCurrentFinancialRange.Substring(5, 4));
            }
        }
        #endregion

        #region FORM_EVENT
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is restored in the finally block whether loading succeeds,
                // returns early or throws.
                Cursor.Current = Cursors.WaitCursor;
                this.SetPreferenceStyle();

                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 100);
                this.Location = FormUtil.CenterParentLocation(this);
               
                #region PRODUCT
                // The order is Product, then Batch only when batches are enabled, then Group and
                // Category. Group and Category therefore sit one index later when batches are
                // enabled.
                cmbStockView.Items.Add(QueryView.ProductView);
                if (CachedCompanySetting.Default.ProductBatchEnabled)
                {
                    cmbStockView.Items.Add("Batch View");
                }
                cmbStockView.Items.Add(QueryView.GroupView);
                cmbStockView.Items.Add(QueryView.CategoryView);
                #endregion

                // Column indexes hidden by default in each grid. In the group and category grids,
                // hidden column 5 holds the id that InitParamProductView reads from the selected
                // row.
                sgvProduct.DefaultInvisibleCols.Clear();
                sgvProduct.DefaultInvisibleCols.Add(1);
                sgvProduct.DefaultInvisibleCols.Add(4);
                sgvProduct.DefaultInvisibleCols.Add(2);
                sgvProduct.DefaultInvisibleCols.Add(3);
                sgvProduct.DefaultInvisibleCols.Add(6);
                sgvProduct.DefaultInvisibleCols.Add(10);
                sgvProduct.DefaultInvisibleCols.Add(11);
                sgvProduct.DefaultInvisibleCols.Add(12);

                sgvGroup.DefaultInvisibleCols.Clear();
                sgvGroup.DefaultInvisibleCols.Add(5);
                sgvGroup.DefaultInvisibleCols.Add(6);

                sgvCategory.DefaultInvisibleCols.Clear();
                sgvCategory.DefaultInvisibleCols.Add(5);
                sgvCategory.DefaultInvisibleCols.Add(6);

                sgvBatch.DefaultInvisibleCols.Clear();
                sgvBatch.DefaultInvisibleCols.Add(8);
                sgvBatch.DefaultInvisibleCols.Add(9);

                sgvVoucher.DefaultInvisibleCols.Clear();
                sgvVoucher.DefaultInvisibleCols.Add(5);
                sgvVoucher.DefaultInvisibleCols.Add(6);

                // Tag carries the picture-enabled setting as a bool, so the thumbnail panel can be
                // checked without re-reading the company setting.
                panProductThumbnail.Tag = CachedCompanySetting.Default.IsProductPictureEnabled;

                // Header labels start empty and are filled only as the user drills into a group,
                // category, product or month.
                lblGroupCategoryName.Text = "";
                lblProductName.Text = "";
                lblBatchName.Text = "";
                lblMonthYear.Text = "";

                // Without a connection the form stays visible but unusable. The top bar, tabs and
                // bottom bar are disabled, the error is shown and logged, and loading stops before
                // locations or grid handlers are set up.
                _dbh = new DBH("Stock Query Connection");
                Exception dbException = null;
                SqlConnection cnn = _dbh.GetConnection(ref dbException);
                if (cnn == null)
                {
                    tlpTop.Enabled = false;
                    tabCtrl.Enabled = false;
                    tlpBottom.Enabled = false;
                    Msg.ShowError(dbException.Message);
                    // The log entry holds the outer message plus the inner exception's message on
                    // a new line when there is one. The dialog shows only the outer message.
                    StringBuilder stbrError = new StringBuilder(dbException.Message);
                    if (dbException.InnerException != null)
                    {
                        stbrError.AppendLine();
                        stbrError.AppendLine(dbException.InnerException.Message);
                    }
                    Program.LogEvent(
                        stbrError.ToString(), REventType.iTError,
                        MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);
                    return;
                }

                // Runs only after the connection check, because the location list is read from the
                // database through _dbh.
                InitStockLocation();
                // Restores the location id saved under "[STOCK_QUERY]LOCATION_ID". The fallback
                // "-1" matches the All Locations item. An id not found in the list selects the
                // first item instead.
                int iIndex = MyItem.GetIndexOf(
                    cmbLocation,
                    Convert.ToInt64(RawCompanySetting.Setting.GetSetting("[STOCK_QUERY]LOCATION_ID", "-1")));
                if (iIndex >= 0) cmbLocation.SelectedIndex = iIndex;
                else if (cmbLocation.Items.Count > 0) cmbLocation.SelectedIndex = 0;

                LoadInputControlPreferences();

                #region AST_VIEW
                // Handlers are attached only after the connection succeeds, so no grid asks for
                // cell values before a cache can be built.
                sgvProduct.DataGridViewControl.CellValueNeeded += new DataGridViewCellValueEventHandler(sgvProduct_DataGridViewControl_CellValueNeeded);
                sgvGroup.DataGridViewControl.CellValueNeeded += new DataGridViewCellValueEventHandler(sgvGroup_DataGridViewControl_CellValueNeeded);
                sgvCategory.DataGridViewControl.CellValueNeeded += new DataGridViewCellValueEventHandler(sgvCategory_DataGridViewControl_CellValueNeeded);
                sgvBatch.DataGridViewControl.CellValueNeeded += new DataGridViewCellValueEventHandler(sgvBatch_DataGridViewControl_CellValueNeeded);
                sgvVoucher.DataGridViewControl.CellValueNeeded += new DataGridViewCellValueEventHandler(sgvVoucher_DataGridViewControl_CellValueNeeded);
                #endregion

                // The flag goes true before the click, so this first Refresh runs with the form
                // fully set up. F5 reuses the same button.
                _bolRefreshEnabled = true;
                cmdRefresh.PerformClick();                
            }
            catch (DBLibWarning ex)
            {
                tlpTop.Enabled = false;
                tabCtrl.Enabled = false;
                tlpBottom.Enabled = false;
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (DBLibSqlException ex)
            {
                tlpTop.Enabled = false;
                tabCtrl.Enabled = false;
                tlpBottom.Enabled = false;
                Msg.ShowError(ex.Message);
                // For database SQL errors the inner exception's message is what gets logged, while
                // the dialog shows the outer message.
                Program.LogEvent(ex.InnerException.Message, REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (Exception ex)
            {
                tlpTop.Enabled = false;
                tabCtrl.Enabled = false;
                tlpBottom.Enabled = false;
                Msg.ShowError(ex.Message);
                StringBuilder stbrError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbrError.AppendLine();
                    stbrError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(stbrError.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape drills up from any control and suppresses the key so it does not reach the
            // focused control.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                DrillUp();
            }
            else if (e.KeyCode == Keys.Back && this.ActiveControl != null)
            {
                // A SearchGridView counts only when its inner grid is focused; otherwise the key
                // goes to the search field.
                if (this.ActiveControl is SearchGridView && ((SearchGridView)this.ActiveControl).DataGridViewControl.Focused)
                {
                    e.SuppressKeyPress = true;
                    DrillUp();
                }
                else if (this.ActiveControl is DataGridView)
                {
                    e.SuppressKeyPress = true;
                    DrillUp();
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 clicks the Refresh button, so keyboard and mouse refresh share one handler.
                e.SuppressKeyPress = true;
                cmdRefresh.PerformClick();
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the window size and the input preferences first, then releases the connection
            // held since Form_Load.
            FormUtil.SaveLastSizeNormalWindow(this);

            this.UpdateInputControlPreferencesToPreferenceCache();

            // _dbh stays null if Form_Load threw before creating it, hence the check.
            if (_dbh != null)
                _dbh.Dispose();
        }
        #endregion

        #region OTHER_FUNCTIONS
        /// <summary>
        /// Fills the location picker with "All Locations" (value -1), then the default store (value
        /// 0), then every Location row sorted by name. Items are cleared first, so calling it again
        /// does not duplicate entries.
        /// </summary>
        private void InitStockLocation()
        {
            cmbLocation.Items.Clear();

            MyItem item = new MyItem("All Locations", -1);
            cmbLocation.Items.Add(item);

            item = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);
            cmbLocation.Items.Add(item);

            // ORDER BY 2 sorts on the second selected column, vLocationName. Each row's
            // iLocationID becomes the item value that MyItem.GetIndexOf matches against the saved
            // setting.
            DataTable dtbSource = _dbh.GetInitedDataTableObject(
                "SELECT iLocationID, vLocationName FROM Location ORDER BY 2", true);
            for (int i = 0; i < dtbSource.Rows.Count; i++)
            {
                item = new MyItem(
                    dtbSource.Rows[i]["vLocationName"].ToString(),
                    Convert.ToInt64(dtbSource.Rows[i]["iLocationID"]));
                cmbLocation.Items.Add(item);
            }
        }
        #region PRODUCT_GROUP_CATEGORY_PROCEDURE
        /// <summary>
        /// Resets the product grid to a new virtual row count. The reload flag is raised around the
        /// reset so cell requests during the change can be told apart, then lowered once the grid
        /// holds the new count.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            this._bolDoNotReloadProductCacheValue = true;

            // Rows are cleared first so the new count starts from zero rows rather than trimming
            // or extending the old ones.
            this.sgvProduct.DataGridViewControl.Rows.Clear();
            this.sgvProduct.DataGridViewControl.RowCount = iRowCount;

            this._bolDoNotReloadProductCacheValue = false;
        }
        /// <summary>
        /// Same reset as the product helper, guarded by the group flag.
        /// </summary>
        private void SetVirtualGroupGridRow(int iRowCount)
        {
            this._bolDoNotReloadGroupCacheValue = true;

            this.sgvGroup.DataGridViewControl.Rows.Clear();
            this.sgvGroup.DataGridViewControl.RowCount = iRowCount;

            this._bolDoNotReloadGroupCacheValue = false;
        }
        /// <summary>
        /// Same reset as the product helper, guarded by the category flag.
        /// </summary>
        private void SetVirtualCategoryGridRow(int iRowCount)
        {
            this._bolDoNotReloadCategoryCacheValue = true;

            this.sgvCategory.DataGridViewControl.Rows.Clear();
            this.sgvCategory.DataGridViewControl.RowCount = iRowCount;

            this._bolDoNotReloadCategoryCacheValue = false;
        }
        /// <summary>
        /// Same reset as the product helper, guarded by the batch flag.
        /// </summary>
        private void SetVirtualBatchGridRow(int iRowCount)
        {
            this._bolDoNotReloadBatchCacheValue = true;

            this.sgvBatch.DataGridViewControl.Rows.Clear();
            this.sgvBatch.DataGridViewControl.RowCount = iRowCount;

            this._bolDoNotReloadBatchCacheValue = false;
        }
        /// <summary>
        /// Same reset as the product helper, guarded by the voucher flag.
        /// </summary>
        private void SetVirtualVoucherGridRow(int iRowCount)
        {
            this._bolDoNotReloadVoucherCacheValue = true;

            this.sgvVoucher.DataGridViewControl.Rows.Clear();
            this.sgvVoucher.DataGridViewControl.RowCount = iRowCount;

            this._bolDoNotReloadVoucherCacheValue = false;
        }
        /// <summary>
        /// Builds the WHERE filter for the product grid by mode. Mode 0 reuses the stored
        /// ProductViewParam ids, mode 1 drills from the selected group row, mode 2 from the
        /// selected category row and mode 3 lists batch-enabled products. Any other mode throws,
        /// and the catch below shows and logs the error.
        /// </summary>
        private void InitParamProductView(int iMode)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Every mode starts from stockable items only. The Suppress Zeros box adds a
                // non-zero balance condition on top.
                StringBuilder stbrProductFilter = new StringBuilder("(I.bolStockable = 1) ");

                if (chkSuppressZeros.Checked)
                {
                    stbrProductFilter.AppendLine(" AND (I.dBalanceQty <> 0) ");
                }

                string sProductFilter;
                if (iMode == 0)
                {
                    // Only ids above 0 add a condition, so 0 means "no filter on this field". For
                    // example, SetValues(5, 0, 2) gives "(I.bolStockable = 1) AND (I.iPGroupCode =
                    // 5) AND (I.iPUnitCode = 2)".
                    if (ProductViewParam.GroupID > 0)
                    {
                        stbrProductFilter.AppendFormat(" AND (I.iPGroupCode = {0}) \r\n", ProductViewParam.GroupID);
                    }
                    if (ProductViewParam.CategoryID > 0)
                    {
                        stbrProductFilter.AppendFormat(" AND (I.iSGroupCode = {0}) \r\n", ProductViewParam.CategoryID);
                    }
                    if (ProductViewParam.UnitID > 0)
                    {
                        stbrProductFilter.AppendFormat(" AND (I.iPUnitCode = {0})\r\n", ProductViewParam.UnitID);
                    }
                }
                else if (iMode == 1)
                {
                    // With no selected row the method returns before touching the tab or the
                    // cache. The finally block still restores the cursor.
                    if (sgvGroup.DataGridViewControl.SelectedRows == null ||
                        sgvGroup.DataGridViewControl.SelectedRows.Count == 0)
                    {
                        return;
                    }
                    // Cell 5 holds the group id, cell 4 the unit id and cell 0 the name shown in
                    // the header label. Formatted text is converted back to numbers.
                    long iGroupID = Convert.ToInt64(sgvGroup.DataGridViewControl.SelectedRows[0].Cells[5].FormattedValue);
                    int iUnitID = Convert.ToInt32(sgvGroup.DataGridViewControl.SelectedRows[0].Cells[4].FormattedValue);
                    string sGroupName = sgvGroup.DataGridViewControl.SelectedRows[0].Cells[0].FormattedValue.ToString();
                    stbrProductFilter.AppendFormat(" AND (I.iPGroupCode = {0})\r\n", iGroupID);                    
                    stbrProductFilter.AppendFormat(" AND (I.iPUnitCode = {0})\r\n", iUnitID);
                    // Stores the drill values with category 0, so a later mode-0 refresh rebuilds
                    // the same group-and-unit filter.
                    ProductViewParam.SetValues(iGroupID, 0, iUnitID);
                    lblGroupCategoryName.Text = sGroupName;
                    _currentPhase = DrillPhase.ProductListing;
                }
                else if (iMode == 2)
                {
                    if (sgvCategory.DataGridViewControl.SelectedRows == null ||
                        sgvCategory.DataGridViewControl.SelectedRows.Count == 0)
                    {
                        return;
                    }
                    long iCategoryID = Convert.ToInt64(sgvCategory.DataGridViewControl.SelectedRows[0].Cells[5].FormattedValue);
                    int iUnitID = Convert.ToInt32(sgvCategory.DataGridViewControl.SelectedRows[0].Cells[4].FormattedValue);
                    string sCategoryName = sgvCategory.DataGridViewControl.SelectedRows[0].Cells[0].FormattedValue.ToString();
                    stbrProductFilter.AppendFormat(" AND (I.iSGroupCode = {0})\r\n", iCategoryID);
                    stbrProductFilter.AppendFormat(" AND (I.iPUnitCode = {0})\r\n", iUnitID);
                    // Stores group 0, so a later mode-0 refresh filters only by category and unit.
                    ProductViewParam.SetValues(0, iCategoryID, iUnitID);
                    lblGroupCategoryName.Text = sCategoryName;
                    _currentPhase = DrillPhase.ProductListing;
                }
                else if (iMode == 3)
                {
                    // Mode 3 ignores ProductViewParam and lists every batch-enabled product under
                    // the base filters.
                    stbrProductFilter.AppendLine(" AND (I.bolBatchEnabled = 1) ");
                    _currentPhase = DrillPhase.ProductListingForBatch;
                }
                else
                {
                    throw new Exception("Unsupported product view mode = " + iMode.ToString());
                }
                sProductFilter = stbrProductFilter.ToString();
               
                // The tab switches before loading so the user sees the grid being filled. The grid
                // is then focused so the arrow keys and Backspace act on it at once.
                tabCtrl.SelectedTab = tpProduct;
                LoadProductView(sProductFilter);
                sgvProduct.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder stbrError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbrError.AppendLine();
                    stbrError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(stbrError.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void LoadProductView(string sProductFilter)
        {
            #region INIT
            DataGridView dgvGrid = sgvProduct.DataGridViewControl;                       
            // A new cache is built for each filter, sized from the HKCU cache setting for the
            // current host topology. Grid columns are then copied from its table schema.
            _productCache = new StockQueryProductViewCache(_dbh, sProductFilter, CacheProvidersSetting.HKCU.GetCacheSize(Program.DBHostTopology));
            dgvGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Row autosizing covers only displayed cells, matching virtual mode where values exist
            // only as they are requested.
            dgvGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            // In virtual mode the grid stores no values and raises CellValueNeeded for each
            // visible cell.
            dgvGrid.VirtualMode = true;
            #endregion
            DataTable dtbDimensionalDTable = _productCache.CacheDataTable;            
            #region CONFIGURE_COLUMN
            int iColumnCount = dtbDimensionalDTable.Columns.Count;
            dgvGrid.ColumnCount = iColumnCount;
            for (int iColumnIndex = 0; iColumnIndex < iColumnCount; iColumnIndex++)
            {
                // Headers use each column's Caption. Integer columns are right-aligned, and
                // floating columns are right-aligned with "0.00", so 12.5 shows as 12.50 and 3.456
                // as 3.46.
                dgvGrid.Columns[iColumnIndex].HeaderText = dtbDimensionalDTable.Columns[iColumnIndex].Caption;
                Type colType = dtbDimensionalDTable.Columns[iColumnIndex].DataType;
                if (colType == typeof(int) || colType == typeof(long))
                {
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (colType == typeof(double) || colType == typeof(float))
                {
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Format = "0.00";
                }
            }
            #endregion
            // The row count is set only after the columns exist, using the cache's total record
            // count.
            SetVirtualProductGridRow(_productCache.TotalRecordExists);
            #region DATAGRIDVIEW_FORMATING
            // The first column fills the spare width with a minimum of 100 pixels; the rest keep
            // fixed widths because column autosizing is off.
            if (iColumnCount > 0)
            {
                dgvGrid.Columns[0].MinimumWidth = 100;
                dgvGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            sgvProduct.InitializeAfterVirtualMode();
            #endregion
        }
        /// <summary>
        /// Loads the group totals. With Suppress Zeros checked, groups whose summed balance rounds
        /// to zero at 3 decimals are dropped: a sum of 0.0004 rounds to 0.000 and is hidden, while
        /// 0.0006 rounds to 0.001 and stays.
        /// </summary>
        private void InitParamGroupView()
        {
            try
            {                
                Cursor.Current = Cursors.WaitCursor;
                tabCtrl.SelectedTab = tpGroup;
                // An empty string passes no HAVING condition, so every group is listed.
                string sHavingClause = "";
                if (chkSuppressZeros.Checked)
                {
                    sHavingClause = "(ROUND(SUM(I.dBalanceQty), 3) <> 0)";
                }
                LoadGroupView(sHavingClause);
                sgvGroup.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder stbrError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbrError.AppendLine();
                    stbrError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(stbrError.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void LoadGroupView(string sHavingClauseFilter)
        {
            #region INIT
            DataGridView dgvGrid = sgvGroup.DataGridViewControl;            
            // The group cache is built without the cache-size setting the product cache receives.
            _groupCache = new StockQueryGroupViewCache(_dbh, sHavingClauseFilter);
            dgvGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgvGrid.VirtualMode = true;
            #endregion
            DataTable dtbDimensionalDTable = _groupCache.CacheDataTable;            
            #region CONFIGURE_COLUMN
            int iColumnCount = dtbDimensionalDTable.Columns.Count;
            dgvGrid.ColumnCount = iColumnCount;
            for (int iColumnIndex = 0; iColumnIndex < iColumnCount; iColumnIndex++)
            {
                dgvGrid.Columns[iColumnIndex].HeaderText = dtbDimensionalDTable.Columns[iColumnIndex].Caption;
                Type colType = dtbDimensionalDTable.Columns[iColumnIndex].DataType;
                if (colType == typeof(int) || colType == typeof(long))
                {
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (colType == typeof(double) || colType == typeof(float))
                {
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Format = "0.00";
                }
            }
            #endregion
            SetVirtualGroupGridRow(_groupCache.TotalRecordExists);
            #region DATAGRIDVIEW_FORMATING
            // The first two columns both fill the spare width, each with a minimum of 100 pixels.
            if (iColumnCount > 0)
            {
                dgvGrid.Columns[0].MinimumWidth = 100;
                dgvGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvGrid.Columns[1].MinimumWidth = 100;
                dgvGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            #endregion
            sgvGroup.InitializeAfterVirtualMode();
        }
        /// <summary>
        /// Same flow as InitParamGroupView, applied to the category totals and the category tab.
        /// </summary>
        private void InitParamCategoryView()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tabCtrl.SelectedTab = tpCategory;
                string sHavingClause = "";
                if (chkSuppressZeros.Checked)
                {
                    sHavingClause = "(ROUND(SUM(I.dBalanceQty), 3) <> 0)";
                }
                LoadCategoryView(sHavingClause);
                sgvCategory.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder stbrError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    stbrError.AppendLine();
                    stbrError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(stbrError.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Mirrors LoadGroupView with the category cache. Its first two columns fill the width and
        /// the row count comes from the cache total.
        /// </summary>
        private void LoadCategoryView(string sHavingClauseFilter)
        {
            #region INIT
            DataGridView dgvGrid = sgvCategory.DataGridViewControl;
            _categoryCache = new StockQueryCategoryViewCache(_dbh, sHavingClauseFilter);
            dgvGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgvGrid.VirtualMode = true;
            #endregion
            DataTable dtbDimensionalDTable = _categoryCache.CacheDataTable;            
            #region CONFIGURE_COLUMN
            int iColumnCount = dtbDimensionalDTable.Columns.Count;
            dgvGrid.ColumnCount = iColumnCount;
            for (int iColumnIndex = 0; iColumnIndex < iColumnCount; iColumnIndex++)
            {
                dgvGrid.Columns[iColumnIndex].HeaderText = dtbDimensionalDTable.Columns[iColumnIndex].Caption;
                Type colType = dtbDimensionalDTable.Columns[iColumnIndex].DataType;
                if (colType == typeof(int) || colType == typeof(long))
                {
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (colType == typeof(double) || colType == typeof(float))
                {
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvGrid.Columns[iColumnIndex].DefaultCellStyle.Format = "0.00";
                }
            }
            #endregion
            SetVirtualCategoryGridRow(_categoryCache.TotalRecordExists);
            #region DATAGRIDVIEW_FORMATING
            if (iColumnCount > 0)
            {
                dgvGrid.Columns[0].MinimumWidth = 100;
                dgvGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvGrid.Columns[1].MinimumWidth = 100;
                dgvGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            #endregion
            sgvCategory.InitializeAfterVirtualMode();
        }
        #endregion
        #endregion
    }
}
