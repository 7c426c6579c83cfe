/*
 * Lets a user define a production formula for a saleable product: a batch size, a consumption
 * type, an enabled flag and a numbered list of ingredient lines. Form_Load opens one DBH
 * connection, fills the list of products that already have formula lines, and builds two
 * virtual-mode product pickers whose cells are paged from ProductCacheProvider caches. Picking a
 * product or choosing a listed formula runs LoadUpdateData, which fills the entry form and, when
 * lines exist, switches cmdSave.Tag to "Update" and cmdClose.Text to "Cancel". cmdSave_Click then
 * routes to SaveNewFormula or UpdateExistingFormula, each one transaction on the shared
 * connection. cmdClose_Click in "Cancel" state resets everything to a blank new entry.
 */
namespace WELMERIO.Forms
{
    using WELMERIO.Controls.Custom;
    using WELMERIO.Controls.Extended;
    using WELMERIO.Core.RUtil;
    using WELMERIO.Core.SettingProvider;
    using WELMERIO.Core.Util;
    using WELMERIO.Core.Util.CacheProviders;
    using WELMERIO.Core.Util.Forms;
    using WELMERIO.Properties;
    using WELMERIO.Shared.SQLClient;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Screen for defining a production formula: a saleable product, a batch quantity, a
    /// consumption type and a numbered list of ingredient products. cmdSave.Tag ("Save" or
    /// "Update") and cmdClose.Text ("Close" or "Cancel") together record whether the form is
    /// entering a new formula or editing a loaded one.
    /// </summary>
    public class ProductionFormula : FormExtended
    {
        /// <summary>
        /// Adds the pending ingredient line to the grid once ValidateIngredientInput passes; Enter
        /// in the quantity field moves focus here.
        /// </summary>
        private ButtonExtended cmdAdd;
        /// <summary>
        /// Its Text, "Close" or "Cancel", is read by cmdClose_Click to decide between closing the
        /// form and resetting the entry, so code that changes modes also sets this text.
        /// </summary>
        private ButtonExtended cmdClose;
        /// <summary>
        /// Hidden by the designer and shown only after a formula is loaded for update, and then
        /// only with the delete privilege.
        /// </summary>
        private ButtonExtended cmdDelete;
        /// <summary>
        /// Its Tag, "Save" or "Update", selects the write path in cmdSave_Click and also changes
        /// how cmdDelete_Click and the closing prompt behave.
        /// </summary>
        private ButtonExtended cmdSave;
        private IContainer components;
        /// <summary>
        /// Holds two items: index 0 is the default type and index 1 the stock-based type, which
        /// turns on unit matching in both validators.
        /// </summary>
        private ComboBoxExtended cmbFormulaType;
        private ContextMenuStrip ctxMenuIngredientList;
        private ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// Columns 1, 2, 3, colSelectedIngrUnit and 5 sit at grid positions 0 to 4 and hold serial,
        /// product name, quantity, unit name and ingredient ID; the save, load and duplicate checks
        /// read them by position.
        /// </summary>
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn colSelectedIngrUnit;
        /// <summary>
        /// Created in Form_Load and disposed in Form_FormClosed; every list query, unit lookup,
        /// delete and save transaction, and both product caches share it.
        /// </summary>
        private DBH _dbh;
        /// <summary>
        /// Pages saleable products for the formula product picker; built in Form_Load only after
        /// the connection and the list query succeed.
        /// </summary>
        private ProductCacheProvider _formulableProductCache;
        /// <summary>
        /// Pages products from formula groups for the ingredient picker; built in the same step as
        /// the formula product cache.
        /// </summary>
        private ProductCacheProvider _ingredientCache;
        /// <summary>
        /// Set and cleared around the row reset in SetVirtualFormulaProductGridRow and false at all
        /// other times.
        /// </summary>
        private bool _bolDoNotReloadFormulaProductCacheValue;
        /// <summary>
        /// The same guard for the ingredient picker, set only inside
        /// SetVirtualIngrediantProductGridRow.
        /// </summary>
        private bool _bolDoNotReloadIngredientCacheValue;
        /// <summary>
        /// Read once in the constructor; it gates F2, double-click loading, the list's edit option
        /// and the parameterless LoadUpdateData.
        /// </summary>
        private bool _bolEditPrivilegeAvailable;
        /// <summary>
        /// Read once in the constructor; it gates F3, the list's delete option and whether
        /// cmdDelete appears while a formula is loaded.
        /// </summary>
        private bool _bolDeletePrivilegeAvailable;
        /// <summary>
        /// Written to Items.bolFormulaEnabled by both save paths; reset to checked on Cancel and
        /// for a product that has no lines.
        /// </summary>
        private CheckBoxExtended chkFormulaEnabled;
        /// <summary>
        /// Unbound grid of the lines being edited; rows enter only through cmdAdd_Click or
        /// LoadUpdateData and leave through DeleteSelectedIngredient or a full clear.
        /// </summary>
        private DataGridView dgvIngredients;
        private GroupBox gbAvailableData;
        private GroupBox gbEntryForm;
        private GroupBox gbIngredientList;
        private GroupBox groupBox3;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        /// <summary>
        /// Shows the formula product's unit name and is filled only by LoadUpdateData; the
        /// stock-based checks compare it by text with each ingredient's unit.
        /// </summary>
        private Label lblFormulaUnit;
        /// <summary>
        /// Filled by a database lookup when an ingredient is picked and copied into the unit column
        /// of the new line.
        /// </summary>
        private Label lblIngredientUnitName;
        /// <summary>
        /// Shows the serial the next added line will receive, kept at the row count plus one by
        /// add, delete and load.
        /// </summary>
        private Label lblSL;
        private PanelExtended panBottom;
        private PanelExtended pbLogo;
        private PanelExtended picHeader;
        /// <summary>
        /// Raises ThemeChanged, which reapplies the preferred font through SetPreferenceStyle.
        /// </summary>
        private PreferenceChangeNotifier preferenceChangeNotifier;
        /// <summary>
        /// Text1 holds the chosen product's name and Text3 its ID as text; both save paths, the
        /// delete path and the self-reference checks read the ID from Text3.
        /// </summary>
        private RComboBox rcmbFormulaProduct;
        /// <summary>
        /// Text1 and Text3 hold the picked ingredient's name and ID text until the line is added or
        /// the inputs are cleared.
        /// </summary>
        private RComboBox rcmbIngredient;
        /// <summary>
        /// Lists products that already have formula lines; its hidden column 4 carries the product
        /// ID used for editing and deleting.
        /// </summary>
        private SearchGridView searchView;
        private SplitContainerExtended splitContainer;
        private TableLayoutPanelExtended tlpMiddle;
        /// <summary>
        /// Ingredient quantity for one batch; copied as text into grid column 2 when the line is
        /// added.
        /// </summary>
        private NumberBox txtQty;
        /// <summary>
        /// Batch size the formula produces; it is stored as dFormulaQty and is the divisor for
        /// every per-unit quantity.
        /// </summary>
        private NumberBox txtQtyBase;

        /// <summary>
        /// Reads the user's privileges, hooks the virtual-mode cell handlers and sets the list
        /// caption; no database work happens until Form_Load.
        /// </summary>
        public ProductionFormula()
        {
            this.InitializeComponent();
            // Privileges are read once here, so the cached edit and delete flags stay as they were
            // when the form opened.
            UserPrivilege currentUser = Program.CurrentUser;
            // The create privilege decides whether the entry group is usable at all. The edit and
            // delete flags are kept in fields because the key handlers, the list menu and the
            // double-click handler check them again later.
            this.gbEntryForm.Enabled = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionFormula);
            this._bolEditPrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionFormulaEdit);
            this._bolDeletePrivilegeAvailable = currentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionFormulaDelete);
            // Both pickers run in virtual mode, so their cells are filled on demand from the
            // product caches through these handlers.
            this.rcmbFormulaProduct.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(this.rcmbFormulaProduct_DataGridsObject_CellValueNeeded);
            this.rcmbIngredient.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(this.rcmbIngredient_DataGridsObject_CellValueNeeded);
            // The list's own edit and delete options follow the same two flags as the F2 and F3
            // keys.
            this.searchView.ShowEditOption = this._bolEditPrivilegeAvailable;
            this.searchView.ShowDeleteOption = this._bolDeletePrivilegeAvailable;
            // The designer caption advertises both F2 and F3. It is only changed when at least one
            // of the privileges is missing, so the caption never offers a key the user cannot use.
            if (!(this._bolEditPrivilegeAvailable || this._bolDeletePrivilegeAvailable))
            {
                // With neither privilege the caption drops the key hints entirely.
                this.gbAvailableData.Text = "Formul&ated Products";
            }
            else if (!this._bolEditPrivilegeAvailable)
            {
                this.gbAvailableData.Text = "Formul&ated Products  [F3: Delete]";
            }
            else if (!this._bolDeletePrivilegeAvailable)
            {
                this.gbAvailableData.Text = "Formul&ated Products  [F2: Edit]";
            }
        }

        /// <summary>
        /// Saves the normal-window size for the next opening, then releases the connection the
        /// queries and caches shared.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);
            this._dbh.Dispose();
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only new, unsaved entries with at least one ingredient line ask before closing. In
            // update mode, or with an empty list, the form closes without a prompt.
            if (this.cmdSave.Tag.Equals("Save") && ((this.dgvIngredients.Rows.Count > 0) && (Msg.AskQuestion("Are you sure to close the form?") != DialogResult.Yes)))
            {
                // Cancelling keeps the form open with its unsaved lines intact.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form whichever control has
        /// focus; SuppressKeyPress stops the focused control from acting on them too.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                // Escape behaves exactly like the Close or Cancel button, resetting an entry in
                // progress or closing the form.
                this.cmdClose_Click(sender, e);
            }
            else if ((e.KeyCode == Keys.F2) && this._bolEditPrivilegeAvailable)
            {
                e.SuppressKeyPress = true;
                // While a formula is already loaded for update, F2 does nothing, so the loaded
                // edit is not replaced without confirmation.
                if (this.cmdSave.Tag.ToString() != "Update")
                {
                    this.LoadUpdateData();
                }
            }
            else if ((e.KeyCode == Keys.F3) && this._bolDeletePrivilegeAvailable)
            {
                e.SuppressKeyPress = true;
                // Passes null event args. The handler reads only the grid selection and the
                // privilege flag.
                this.searchView_OnDeleteMenuClick(sender, null);
            }
            else if ((e.KeyCode == Keys.F10) || ((e.KeyCode == Keys.S) && e.Control))
            {
                e.SuppressKeyPress = true;
                // Focus moves to Save before the click so the previously focused input has left
                // before the save reads the fields.
                this.cmdSave.Focus();
                this.cmdSave.PerformClick();
            }
        }

        /// <summary>
        /// Runs in stages: style and size, hidden columns, connection, formula list, then both
        /// pickers; each stage runs only if the one before succeeded, and any exception disables
        /// input.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            Exception connectionException;
            Type dataType;
            DataTable cacheDataTable;
            int iColumns;
            DataGridView dgvObject;
            int iCol;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.SetPreferenceStyle();
                // The location is computed after the size is set, so centring on the parent uses
                // the new size.
                base.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                base.Location = FormUtil.CenterParentLocation(this);
                // In the formulated-products list only column 0, the product name, stays visible.
                // The ID in column 4 is hidden but is still read when editing or deleting.
                this.searchView.DefaultInvisibleCols.Clear();
                this.searchView.DefaultInvisibleCols.Add(1);
                this.searchView.DefaultInvisibleCols.Add(2);
                this.searchView.DefaultInvisibleCols.Add(3);
                this.searchView.DefaultInvisibleCols.Add(4);
                // New entries start in the default consumption type.
                this.cmbFormulaType.SelectedIndex = 0;
                // In both pickers, columns 0 and 4 stay visible. Column 5 is read as the product
                // ID when a row is selected, so these indices must follow the column order of the
                // cache query.
                this.rcmbFormulaProduct.DefaultInvisibleColumns.Add(1);
                this.rcmbFormulaProduct.DefaultInvisibleColumns.Add(2);
                this.rcmbFormulaProduct.DefaultInvisibleColumns.Add(3);
                this.rcmbFormulaProduct.DefaultInvisibleColumns.Add(5);
                this.rcmbFormulaProduct.DefaultInvisibleColumns.Add(6);
                this.rcmbFormulaProduct.DefaultInvisibleColumns.Add(7);
                this.rcmbFormulaProduct.DefaultInvisibleColumns.Add(8);
                this.rcmbFormulaProduct.DefaultInvisibleColumns.Add(9);
                this.rcmbIngredient.DefaultInvisibleColumns.Add(1);
                this.rcmbIngredient.DefaultInvisibleColumns.Add(2);
                this.rcmbIngredient.DefaultInvisibleColumns.Add(3);
                this.rcmbIngredient.DefaultInvisibleColumns.Add(5);
                this.rcmbIngredient.DefaultInvisibleColumns.Add(6);
                this.rcmbIngredient.DefaultInvisibleColumns.Add(7);
                this.rcmbIngredient.DefaultInvisibleColumns.Add(8);
                this.rcmbIngredient.DefaultInvisibleColumns.Add(9);
                // One helper per form instance; Form_FormClosed disposes it.
                this._dbh = new DBH();
                connectionException = null;
                // GetConnection returns null on failure and reports the cause through the ref
                // argument. In that case only Save is disabled and nothing else is loaded.
                if (this._dbh.GetConnection(ref connectionException) == null)
                {
                    // The error is shown, then logged with the inner exception's message appended
                    // when one exists; the same pattern recurs in the handlers below.
                    Msg.ShowError(connectionException.Message);
                    StringBuilder myStrBuilder = new StringBuilder(connectionException.Message);
                    if (connectionException.InnerException != null)
                    {
                        myStrBuilder.AppendLine();
                        myStrBuilder.AppendLine(connectionException.InnerException.Message);
                    }
                    Program.LogEvent(myStrBuilder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                    this.cmdSave.Enabled = false;
                }
                else if (!this.InitAvailableData())
                {
                    // The list query failed, so every input and button that could write is
                    // switched off.
                    this.FormInputEnabled(false);
                }
                else
                {
                    // Products to formulate come only from saleable groups, and ingredients only
                    // from groups marked for formula use.
                    this._formulableProductCache = new ProductCacheProvider(this._dbh, "PG.bolSale = 1", false);
                    this._ingredientCache = new ProductCacheProvider(this._dbh, "PG.bolFormula = 1", false);

                    // The formula product picker and the ingredient picker below are built by the
                    // same steps from their own caches.
                    dgvObject = this.rcmbFormulaProduct.DataGridsObject;
                    cacheDataTable = this._formulableProductCache.CacheDataTable;
                    iColumns = cacheDataTable.Columns.Count;
                    // The grid gets exactly as many columns as the cache table, in the same order.
                    // CellValueNeeded relies on this because it uses e.ColumnIndex directly as the
                    // cache column index.
                    dgvObject.ColumnCount = iColumns;
                    for (iCol = 0; iCol < iColumns; iCol++)
                    {
                        // Grid headers take the cache table's column captions.
                        dgvObject.Columns[iCol].HeaderText = cacheDataTable.Columns[iCol].Caption;
                        dataType = cacheDataTable.Columns[iCol].DataType;
                        // Integer columns are right-aligned; float and double columns are
                        // right-aligned and shown with two decimals, so 2.5 appears as 2.50.
                        if ((dataType == typeof(int)) || (dataType == typeof(long)))
                        {
                            dgvObject.Columns[iCol].DefaultCellStyle.Alignment =
                                DataGridViewContentAlignment.MiddleRight;
                        }
                        else if ((dataType == typeof(double)) || (dataType == typeof(float)))
                        {
                            dgvObject.Columns[iCol].DefaultCellStyle.Alignment =
                                DataGridViewContentAlignment.MiddleRight;
                            dgvObject.Columns[iCol].DefaultCellStyle.Format = "0.00";
                        }
                    }
                    // In virtual mode the row count is the total number of records, not the number
                    // of rows in the loaded page.
                    this.SetVirtualFormulaProductGridRow(this._formulableProductCache.TotalRecordExists);
                    // Settings are applied after the columns and the row count exist.
                    this.rcmbFormulaProduct.applySettings();
                    // Guards against a cache that returned no columns, where Columns[0] would
                    // throw.
                    if (iColumns > 0)
                    {
                        dgvObject.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }

                    // The ingredient picker repeats the same column, format, row-count and fill
                    // steps on its own cache.
                    dgvObject = this.rcmbIngredient.DataGridsObject;
                    cacheDataTable = this._ingredientCache.CacheDataTable;
                    iColumns = cacheDataTable.Columns.Count;
                    dgvObject.ColumnCount = iColumns;
                    for (iCol = 0; iCol < iColumns; iCol++)
                    {
                        dgvObject.Columns[iCol].HeaderText = cacheDataTable.Columns[iCol].Caption;
                        dataType = cacheDataTable.Columns[iCol].DataType;
                        if ((dataType == typeof(int)) || (dataType == typeof(long)))
                        {
                            dgvObject.Columns[iCol].DefaultCellStyle.Alignment =
                                DataGridViewContentAlignment.MiddleRight;
                        }
                        else if ((dataType == typeof(double)) || (dataType == typeof(float)))
                        {
                            dgvObject.Columns[iCol].DefaultCellStyle.Alignment =
                                DataGridViewContentAlignment.MiddleRight;
                            dgvObject.Columns[iCol].DefaultCellStyle.Format = "0.00";
                        }
                    }
                    this.SetVirtualIngrediantProductGridRow(this._ingredientCache.TotalRecordExists);
                    this.rcmbIngredient.applySettings();
                    if (iColumns > 0)
                    {
                        dgvObject.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
            }
            catch (Exception exception)
            {
                this.FormInputEnabled(false);
                Msg.ShowError(exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The wait cursor is reset on every path, including after an error dialog.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Used when the list of existing formulas cannot be loaded, or when Load fails, so that no
        /// save or delete can run against a half-initialised form.
        /// </summary>
        private void FormInputEnabled(bool bolEnable)
        {
            this.gbEntryForm.Enabled = bolEnable;
            this.gbIngredientList.Enabled = bolEnable;
            this.searchView.Enabled = bolEnable;
            // cmdDelete is switched as well, though in normal flow it stays hidden until a formula
            // is loaded.
            this.cmdDelete.Enabled = bolEnable;
            this.cmdSave.Enabled = bolEnable;
        }

        /// <summary>
        /// Reloads the formula product cache from the database for the picker's options button and
        /// resizes the virtual grid to the new total.
        /// </summary>
        private void ReloadFirstPageFormulaProductCache()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this._formulableProductCache.ReloadCache();
                this.SetVirtualFormulaProductGridRow(this._formulableProductCache.TotalRecordExists);
                // The count check keeps cell [0, 0] from being read when the reload returned no
                // rows.
                if (this._formulableProductCache.TotalRecordExists > 0)
                {
                    // Selects the first row so keyboard navigation in the popup starts at the top
                    // of the reloaded page.
                    this.rcmbFormulaProduct.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    // Only the inner exception is logged here. An exception without one is shown
                    // to the user but not logged.
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The flag makes CellValueNeeded return empty strings while the rows are cleared and
        /// recreated. Without it, every repaint during the reset would page the cache for rows that
        /// are being removed.
        /// </summary>
        private void SetVirtualFormulaProductGridRow(int iRowCount)
        {
            DataGridView dgvObject = this.rcmbFormulaProduct.DataGridsObject;
            this._bolDoNotReloadFormulaProductCacheValue = true;
            // Rows are cleared before the count is set; a count of 0 leaves the grid empty.
            dgvObject.Rows.Clear();
            dgvObject.RowCount = iRowCount;
            // Cleared again so later repaints page the cache normally.
            this._bolDoNotReloadFormulaProductCacheValue = false;
        }

        /// <summary>
        /// Same reload steps as the formula product picker, applied to the ingredient cache and
        /// picker.
        /// </summary>
        private void ReloadFirstPageIngrediantProductCache()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this._ingredientCache.ReloadCache();
                this.SetVirtualIngrediantProductGridRow(this._ingredientCache.TotalRecordExists);
                if (this._ingredientCache.TotalRecordExists > 0)
                {
                    this.rcmbIngredient.DataGridsObject[0, 0].Selected = true;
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
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same guard as for the formula product picker, applied to the ingredient cache.
        /// </summary>
        private void SetVirtualIngrediantProductGridRow(int iRowCount)
        {
            DataGridView dgvObject = this.rcmbIngredient.DataGridsObject;
            this._bolDoNotReloadIngredientCacheValue = true;
            dgvObject.Rows.Clear();
            dgvObject.RowCount = iRowCount;
            this._bolDoNotReloadIngredientCacheValue = false;
        }

        /// <summary>
        /// Applies the preferred font to the whole form; called from Form_Load and whenever the
        /// preference notifier fires.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font preferenceFont = PreferenceSetting.Default.DefaultFont;
            this.Font = preferenceFont;
            // The quantity fields and the serial label are bold versions of the preferred font,
            // and they are rebuilt whenever that font changes.
            Font labFont = new Font(preferenceFont, FontStyle.Bold);
            this.txtQtyBase.Font = labFont;
            this.txtQty.Font = labFont;
            this.lblSL.Font = labFont;
        }

        /// <summary>
        /// Returns false on error so that Form_Load disables input. Also called after every save,
        /// update and delete to refresh the list.
        /// </summary>
        private bool InitAvailableData()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder builder = new StringBuilder();
                // The aliases become the list's column headers, and the order of the selected
                // columns is relied on by index elsewhere.
                builder.AppendLine("SELECT DISTINCT I.vItemFullName AS Product,");
                builder.AppendLine(" I.dFormulaQty AS [F-Qty],");
                builder.AppendLine(" U.vUnitName AS Unit,");
                builder.AppendLine(" I.bolFormulaEnabled AS Enabled,");
                // ID must remain column 4 and also the last column. LoadUpdateData reads Cells[4],
                // and cmdDelete_Click reads the last column.
                builder.AppendLine(" I.iItemCode AS ID");
                builder.AppendLine("FROM Items AS I");
                builder.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
                builder.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode");
                // The inner join lists only products that have at least one ingredient line.
                // DISTINCT collapses those lines into one row per product.
                builder.AppendLine("INNER JOIN ProductionFormula AS PF ON PF.iItemCode = I.iItemCode");
                // Only saleable products appear, the same group rule the formula product picker
                // uses.
                builder.AppendLine("WHERE (PG.bolSale = 1)");
                builder.AppendLine("ORDER BY Product");
                string query = builder.ToString();
                // Rebinding replaces the previous table, so a second call refreshes the list in
                // place.
                DataTable dt = this._dbh.GetInitedDataTableObject(query, true);


                DataGridView dgvObject = this.searchView.DataGridViewControl;
                dgvObject.DataSource = dt;
                // Numeric columns such as F-Qty get numeric alignment and formatting.
                DGVUtil.AlignFormatNumericColumn(dgvObject);
                // The product column header follows the company's configured product label rather
                // than the query alias.
                dgvObject.Columns[0].HeaderText = CachedCompanySetting.Default.ProductNameLabel;
                dgvObject.Columns[0].MinimumWidth = 100;
                dgvObject.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                return true;
            }
            catch (Exception exception)
            {
                Msg.ShowError(exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Resets only the ingredient entry fields. Both the next serial number and the ingredient
        /// list are handled by the callers.
        /// </summary>
        private void ClearIngredientInputForm()
        {
            this.lblSL.Text = "";
            this.rcmbIngredient.Text1 = "";
            this.rcmbIngredient.Text3 = "";
            // "Unit" is the placeholder text shown until an ingredient is picked.
            this.lblIngredientUnitName.Text = "Unit";
            // The quantity returns to 1, its designer starting value.
            this.txtQty.Text = "1";
        }

        /// <summary>
        /// Checks the pending line in a fixed order and stops at the first failure, opening the
        /// picker or focusing the field to correct; returns true only when every check passes.
        /// </summary>
        private bool ValidateIngredientInput()
        {
            // A formula product must be chosen first, since the self-reference and unit checks
            // compare against it.
            if (this.rcmbFormulaProduct.Text1.Length == 0)
            {
                Msg.ShowWarning("Product to Formulate must be selected");
                this.rcmbFormulaProduct.ShowSelectionPopup();
                return false;
            }
            if (this.rcmbIngredient.Text1.Length == 0)
            {
                Msg.ShowWarning("Product must be selected for the formula");
                this.rcmbIngredient.ShowSelectionPopup();
                return false;
            }
            // Compares product IDs rather than names, so two products with the same name are not
            // confused.
            if (this.rcmbIngredient.Text3.Equals(this.rcmbFormulaProduct.Text3))
            {
                Msg.ShowWarning("Cannot add the Product to formulate as a product in the formula");
                this.rcmbIngredient.ShowSelectionPopup();
                return false;
            }
            // Index 1 is the stock-based type. It needs the ingredient to use the same unit as the
            // product being formulated, compared by unit name.
            if ((this.cmbFormulaType.SelectedIndex == 1) && (this.lblFormulaUnit.Text != this.lblIngredientUnitName.Text))
            {
                Msg.ShowWarning("Unit of product to formulate and its formula products\r\nmust be same for the selected stock consumption type");
                this.rcmbIngredient.ShowSelectionPopup();
                return false;
            }
            double iQty = 0.0;
            // A value that fails to parse leaves 0, which the check below rejects.
            double.TryParse(this.txtQty.Text, out iQty);
            if (iQty <= 0.0)
            {
                Msg.ShowWarning("You must enter a valid value for the amount of unit the formula should be prepared");
                this.txtQty.Select();
                return false;
            }
            // Column 4 holds the ingredient ID, so each product can appear in the list only once.
            if (DGVUtil.DataGridViewSearch(this.dgvIngredients, this.rcmbIngredient.Text3, 4,
                                           SearchMatchType.CompleteMatch) >= 0)
            {
                Msg.ShowWarning("The selected Product is already added to the list");
                this.rcmbIngredient.ShowSelectionPopup();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the whole formula before a save or update: a positive batch quantity, at least
        /// one line, and for the stock-based type, matching units on every line.
        /// </summary>
        private bool ValidateFormula()
        {
            double dFormulaQty = 0.0;
            // Same parse rule as the line quantity: text that does not parse counts as 0 and is
            // rejected.
            double.TryParse(this.txtQtyBase.Text, out dFormulaQty);
            if (dFormulaQty <= 0.0)
            {
                Msg.ShowWarning("You must enter a valid value for the amount of unit the formula should be prepared");
                this.txtQtyBase.Select();
                return false;
            }
            // An empty list is rejected, so this screen never writes a formula header without
            // lines; removing a whole formula goes through cmdDelete_Click.
            if (this.dgvIngredients.RowCount < 1)
            {
                Msg.ShowWarning("No Product found for the formula");
                this.rcmbIngredient.ShowSelectionPopup();
                return false;
            }
            // This is checked again for every row at save time. Rows added while the default type
            // was selected are not checked when they are added.
            if (cmbFormulaType.SelectedIndex == 1)
            {
                for (int i = 0; i < this.dgvIngredients.RowCount; i++)
                {
                    // The unit column holds the unit name copied when the line was added or
                    // loaded, compared as text with the product's unit.
                    if (this.dgvIngredients[colSelectedIngrUnit.Index, i].Value.ToString() != lblFormulaUnit.Text)
                    {
                        Msg.ShowWarning("Unit of product to formulate and its selected formula products\r\nmust be same for the selected stock consumption nature");                        
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the stored formula: it deletes all ingredient lines, updates the product
        /// header, then inserts the current grid rows, all in one transaction. If any step fails,
        /// the rollback keeps the previous formula.
        /// </summary>
        private bool UpdateExistingFormula()
        {
            if (!this.ValidateFormula())
            {
                return false;
            }
            SqlConnection myConn;
            SqlCommand myCmd;
            SqlTransaction myTran = null;
            // The ID is kept as text; the BigInt parameters convert it when each command runs.
            string sItemID = this.rcmbFormulaProduct.Text3.Trim();
            // Parsed only after ValidateFormula has confirmed a positive number. This value is
            // also the divisor for the per-unit quantities.
            double iFormulaQty = Convert.ToDouble((this.txtQtyBase.Text));
            try
            {
                // Uses the form's shared connection; the command and transaction are created on it
                // for this call only.
                myConn = this._dbh.GetConnection();
                myCmd = myConn.CreateCommand();
                // Every command below runs inside this transaction, so no change is committed
                // until Commit succeeds.
                myTran = myConn.BeginTransaction();
                myCmd.Connection = myConn;
                myCmd.Transaction = myTran;
                // Existing lines are removed rather than matched, so serial numbers and removed
                // ingredients need no separate handling.
                myCmd.CommandText = "DELETE FROM ProductionFormula WHERE iItemCode = @iItemCode";
                myCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = sItemID;
                myCmd.ExecuteNonQuery();

                // The @iItemCode parameter added for the delete is reused by this update. Only the
                // three new parameters are added.
                myCmd.CommandText = "UPDATE Items SET dFormulaQty = @dFormulaQty, iFormulaType = @iFormulaType, bolFormulaEnabled = @bolFormulaEnabled WHERE iItemCode = @iItemCode";
                myCmd.Parameters.Add("@dFormulaQty", SqlDbType.Float).Value = iFormulaQty;
                // The combo's selected index is what gets stored as iFormulaType, and
                // LoadUpdateData puts it back into SelectedIndex. The order of the combo items is
                // therefore the stored encoding.
                myCmd.Parameters.Add("@iFormulaType", SqlDbType.Int).Value = cmbFormulaType.SelectedIndex;
                // The checkbox state is stored as a bit.
                myCmd.Parameters.Add("@bolFormulaEnabled", SqlDbType.Bit).Value = (this.chkFormulaEnabled.Checked);
                myCmd.ExecuteNonQuery();

                // Clears all parameters so the insert can declare its own set, including a fresh
                // @iItemCode, without adding a duplicate name.
                myCmd.Parameters.Clear();
                myCmd.CommandText = "INSERT INTO ProductionFormula(iItemCode, iSL, iIngredientCode, dQtyInput, dPerUnitQty) VALUES (@iItemCode, @iSL, @iIngredientCode, @dQtyInput, @dPerUnitQty)";
                myCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                myCmd.Parameters.Add("@iSL", SqlDbType.Int);
                myCmd.Parameters.Add("@iIngredientCode", SqlDbType.BigInt);
                myCmd.Parameters.Add("@dQtyInput", SqlDbType.Float);
                myCmd.Parameters.Add("@dPerUnitQty", SqlDbType.Float);
                for (int i = 0; i < this.dgvIngredients.Rows.Count; i++)
                {
                    // One command and parameter set are reused for every row, and only the values
                    // change between executions.
                    myCmd.Parameters["@iItemCode"].Value = sItemID;
                    // Serials come from column 0, which add and delete keep numbered 1 to n.
                    myCmd.Parameters["@iSL"].Value = this.dgvIngredients.Rows[i].Cells[0].Value;
                    // Column 4 holds the ingredient ID.
                    myCmd.Parameters["@iIngredientCode"].Value = this.dgvIngredients.Rows[i].Cells[4].Value;
                    // Column 2 holds text for lines added in this session and the stored number
                    // for loaded lines; the Float parameter converts either.
                    myCmd.Parameters["@dQtyInput"].Value = this.dgvIngredients.Rows[i].Cells[2].Value;
                    // The per-unit quantity is the line quantity divided by the batch quantity,
                    // rounded to 5 decimals. For example, 250 for a batch of 4 gives 62.5, and 1
                    // for a batch of 3 gives 0.33333.
                    myCmd.Parameters["@dPerUnitQty"].Value = Math.Round((Convert.ToDouble(this.dgvIngredients.Rows[i].Cells[2].Value) / iFormulaQty), 5);
                    myCmd.ExecuteNonQuery();
                }
                // The catch rolls back only while myTran is set, which includes a Commit that
                // throws; after a successful Commit it is cleared.
                myTran.Commit();
                myTran = null;
                return true;
            }
            catch (Exception exception)
            {
                // A failed rollback is ignored so that the original error is still the one shown
                // and logged.
                try
                {
                    if (myTran != null)
                    {
                        myTran.Rollback();
                    }
                }
                catch
                {}
                myTran = null;
                Msg.ShowError("Could not update Production Formula due to the following error\n\n" + exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Writes a formula for a product that has no lines yet. There is no delete step, and the
        /// product header row is updated rather than inserted.
        /// </summary>
        private bool SaveNewFormula()
        {
            if (!this.ValidateFormula())
            {
                return false;
            }
            SqlConnection myConn;
            SqlCommand myCmd;
            SqlTransaction myTran = null;
            string sItemID = (this.rcmbFormulaProduct.Text3.Trim());
            double iFormulaQty = Convert.ToDouble((this.txtQtyBase.Text));
            try
            {
                myConn = this._dbh.GetConnection();
                myCmd = myConn.CreateCommand();
                myTran = myConn.BeginTransaction();
                myCmd.Connection = myConn;
                myCmd.Transaction = myTran;

                // The header update binds all four parameters itself, including @iItemCode,
                // because there is no earlier delete to reuse it from.
                myCmd.CommandText = "UPDATE Items SET dFormulaQty = @dFormulaQty, iFormulaType = @iFormulaType, bolFormulaEnabled = @bolFormulaEnabled WHERE iItemCode = @iItemCode";
                myCmd.Parameters.Add("@dFormulaQty", SqlDbType.Float).Value = iFormulaQty;
                myCmd.Parameters.Add("@iFormulaType", SqlDbType.Int).Value = cmbFormulaType.SelectedIndex;
                myCmd.Parameters.Add("@bolFormulaEnabled", SqlDbType.Bit).Value = (this.chkFormulaEnabled.Checked);
                myCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = sItemID;
                myCmd.ExecuteNonQuery();

                // Cleared for the same reason as in the update path: the insert declares its own
                // complete parameter set.
                myCmd.Parameters.Clear();
                myCmd.CommandText = "INSERT INTO ProductionFormula(iItemCode, iSL, iIngredientCode, dQtyInput, dPerUnitQty) VALUES (@iItemCode, @iSL, @iIngredientCode, @dQtyInput, @dPerUnitQty)";
                myCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt);
                myCmd.Parameters.Add("@iSL", SqlDbType.Int);
                myCmd.Parameters.Add("@iIngredientCode", SqlDbType.BigInt);
                myCmd.Parameters.Add("@dQtyInput", SqlDbType.Float);
                myCmd.Parameters.Add("@dPerUnitQty", SqlDbType.Float);
                for (int i = 0; i < this.dgvIngredients.Rows.Count; i++)
                {
                    myCmd.Parameters["@iItemCode"].Value = sItemID;
                    // These values come from the cells' formatted values, and the declared
                    // SqlDbType converts them when the command runs.
                    myCmd.Parameters["@iSL"].Value = this.dgvIngredients.Rows[i].Cells[0].FormattedValue;
                    myCmd.Parameters["@iIngredientCode"].Value = this.dgvIngredients.Rows[i].Cells[4].FormattedValue;
                    myCmd.Parameters["@dQtyInput"].Value = this.dgvIngredients.Rows[i].Cells[2].FormattedValue;
                    // Divides the cell's raw Value by the batch size and rounds to 5 decimals, as
                    // the update path does; 0.5 for a batch of 2 gives 0.25.
                    myCmd.Parameters["@dPerUnitQty"].Value = Math.Round((Convert.ToDouble(this.dgvIngredients.Rows[i].Cells[2].Value) / iFormulaQty), 5);
                    myCmd.ExecuteNonQuery();
                }

                // Same commit and rollback handling as UpdateExistingFormula.
                myTran.Commit();
                myTran = null;
                return true;
            }
            catch (Exception exception)
            {
                try
                {
                    if (myTran != null)
                    {
                        myTran.Rollback();
                    }
                }
                catch
                {
                }
                myTran = null;
                Msg.ShowError("Could not save Production Formula due to the following error\n\n" + exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Loads a product's formula header and lines into the entry form. It throws if the product
        /// row no longer exists. Update mode is switched on only when lines are found. A product
        /// without lines stays in new-entry mode, with Enabled checked.
        /// </summary>
        private void LoadUpdateData(long iProductID)
        {
            double dFormulaQty;
            // The inputs and grid are cleared first so lines from a previous product never mix
            // with the loaded ones, even if the query below fails.
            this.ClearIngredientInputForm();
            this.dgvIngredients.Rows.Clear();
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("SELECT I.vItemFullName,");
            builder.AppendLine(" I.dFormulaQty,");
            builder.AppendLine(" U.vUnitName,");
            builder.AppendLine(" I.bolFormulaEnabled, ");
            builder.AppendLine(" I.iFormulaType ");
            builder.AppendLine("FROM Items AS I");
            builder.AppendLine("INNER JOIN PGroup AS PG ON I.iPGroupCode = PG.iPGroupCode");
            builder.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode ");
            builder.AppendLine("WHERE (I.iItemCode = @iItemCode)");
            string query = builder.ToString();
            SqlCommand cmd = new SqlCommand(query);
            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
            DataTable dt = this._dbh.GetInitedDataTableObject(cmd, true);
            if (dt.Rows.Count == 0)
            {
                throw new Exception("Requested product may not exist any more");
            }
            // Name goes into Text1 and the ID into Text3, the same pair the picker selection and
            // both save paths use.
            this.rcmbFormulaProduct.Text1 = dt.Rows[0]["vItemFullName"].ToString();
            this.rcmbFormulaProduct.Text3 = iProductID.ToString();
            // The product is locked while its formula is being edited, so the lines cannot be
            // saved under another product. The selection handler unlocks it again after loading.
            this.rcmbFormulaProduct.Enabled = false;
            // A stored type past the combo's two items throws here, and the caller reports the
            // error.
            this.cmbFormulaType.SelectedIndex = Convert.ToInt32(dt.Rows[0]["iFormulaType"]);
            dFormulaQty = Convert.ToDouble(dt.Rows[0]["dFormulaQty"]);
            // A zero or negative stored batch quantity is shown as 1. Otherwise validation would
            // reject it, and it would be used as a divisor.
            if (dFormulaQty <= 0.0)
            {
                dFormulaQty = 1.0;
            }
            // The adjusted quantity is shown, so a stored 0 reaches the form as 1.
            this.txtQtyBase.Text = dFormulaQty.ToString();
            this.lblFormulaUnit.Text = dt.Rows[0]["vUnitName"].ToString();
            this.chkFormulaEnabled.Checked = Convert.ToBoolean(dt.Rows[0]["bolFormulaEnabled"]);
            // The same SqlCommand and its @iItemCode parameter are reused for the line query. Only
            // the text changes.
            builder.Length = 0;
            builder.AppendLine("SELECT PF.iSL,");
            builder.AppendLine(" I.vItemFullName,");
            builder.AppendLine(" PF.dQtyInput,");
            builder.AppendLine(" U.vUnitName,");
            builder.AppendLine(" PF.iIngredientCode");
            builder.AppendLine("FROM Items AS I");
            builder.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode");
            // Joined on the ingredient code, so each line's name and unit come from the
            // ingredient's own Items row.
            builder.AppendLine("INNER JOIN ProductionFormula AS PF ON PF.iIngredientCode = I.iItemCode");
            builder.AppendLine("WHERE (PF.iItemCode = @iItemCode)");
            // Ordered by serial so the grid shows the lines in their stored order.
            builder.AppendLine("ORDER BY PF.iSL");
            query = builder.ToString();
            cmd.CommandText = query;
            dt = this._dbh.GetInitedDataTableObject(cmd, true);
            int iRows = dt.Rows.Count;
            if (iRows == 0)
            {
                this.lblSL.Text = "1";
                this.chkFormulaEnabled.Checked = true;
            }
            else
            {
                // The next serial number is one past the number of loaded lines. For example, 3
                // lines gives 4.
                this.lblSL.Text = (iRows + 1).ToString();
                // All rows are added in one call, then filled by column position in the same
                // layout cmdAdd_Click produces.
                this.dgvIngredients.Rows.Add(iRows);
                for (int i = 0; i < iRows; i++)
                {
                    this.dgvIngredients[0, i].Value = dt.Rows[i]["iSL"];
                    this.dgvIngredients[1, i].Value = dt.Rows[i]["vItemFullName"];
                    this.dgvIngredients[2, i].Value = dt.Rows[i]["dQtyInput"];
                    this.dgvIngredients[3, i].Value = dt.Rows[i]["vUnitName"];
                    this.dgvIngredients[4, i].Value = dt.Rows[i]["iIngredientCode"];
                }
                // Setting these here means that picking a product with lines in the picker also
                // enters update mode.
                this.searchView.Enabled = false;
                this.cmdDelete.Visible = this._bolDeletePrivilegeAvailable;
                this.cmdDelete.Enabled = this._bolDeletePrivilegeAvailable;
                this.cmdClose.Text = "Cancel";
                this.cmdSave.Tag = "Update";
            }
            // Focus moves to the consumption type, the next field after the product.
            this.cmbFormulaType.Select();
        }

        /// <summary>
        /// Loads the formula selected in the list for update. It asks first only when ingredient
        /// lines are already in the grid, so unsaved input is not silently replaced.
        /// </summary>
        private void LoadUpdateData()
        {
            DataGridView dgvObject = this.searchView.DataGridViewControl;
            // Without the edit privilege or a selected list row, nothing happens.
            if (this._bolEditPrivilegeAvailable && (dgvObject.SelectedRows.Count > 0))
            {
                if ((this.dgvIngredients.Rows.Count == 0) ||
                    (Msg.AskQuestion("Are you sure to load the selected formula for update?") == DialogResult.Yes))
                {
                    try
                    {
                        // Column 4 of the list is the ID alias from InitAvailableData.
                        long iProductID = Convert.ToInt64(dgvObject.SelectedRows[0].Cells[4].Value);
                        this.LoadUpdateData(iProductID);
                        // The list stays disabled until cmdClose_Click resets the form, so no
                        // other formula can be chosen mid-edit.
                        this.searchView.Enabled = false;
                        // Coral marks the list row being edited. cmdClose_Click restores the
                        // system highlight colour.
                        dgvObject.DefaultCellStyle.SelectionBackColor = Color.Coral;
                        // These repeat the switches in LoadUpdateData(long), so choosing from the
                        // list enters update mode even if the product's lines came back empty.
                        this.cmdDelete.Visible = this._bolDeletePrivilegeAvailable;
                        this.cmdDelete.Enabled = this._bolDeletePrivilegeAvailable;
                        this.cmdClose.Text = "Cancel";
                        this.cmdSave.Tag = "Update";
                    }
                    catch (Exception exception)
                    {
                        Msg.ShowError(exception.Message);
                        StringBuilder builder = new StringBuilder(exception.Message);
                        if (exception.InnerException != null)
                        {
                            builder.AppendLine();
                            builder.AppendLine(exception.InnerException.Message);
                        }
                        Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                            MethodBase.GetCurrentMethod().DeclaringType.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected line after confirmation, then renumbers the remaining lines and the
        /// next serial.
        /// </summary>
        private void DeleteSelectedIngredient()
        {
            if ((this.dgvIngredients.Rows.Count > 0) &&
                (Msg.AskQuestion("Are you sure to delete the item from the list?") == DialogResult.Yes))
            {
                // The grid does not allow multi-select, and both callers require exactly one
                // selected row, so SelectedRows[0] is the row to remove.
                this.dgvIngredients.Rows.Remove(this.dgvIngredients.SelectedRows[0]);
                int rows = this.dgvIngredients.Rows.Count;
                if (rows > 0)
                {
                    this.lblSL.Text = (rows + 1).ToString();
                    // Renumbers the remaining rows 1..n so the stored serial numbers stay
                    // contiguous. For example, removing row 2 of 3 turns the old row 3 into 2 and
                    // sets the next serial to 3.
                    while (rows > 0)
                    {
                        this.dgvIngredients.Rows[rows - 1].Cells[0].Value = rows;
                        rows--;
                    }
                }
                else
                {
                    // With the list empty, the next serial restarts at 1.
                    this.lblSL.Text = "1";
                }
            }
        }


        private void cmdClose_Click(object sender, EventArgs e)
        {
            // In edit or entered state, "Cancel" resets the form to a blank new entry instead of
            // closing it. This also takes the form back out of update mode.
            if (this.cmdClose.Text == "Cancel")
            {
                this.rcmbFormulaProduct.Text1 = "";
                this.rcmbFormulaProduct.Text2 = "";
                this.rcmbFormulaProduct.Text3 = "";
                // Re-enabled because LoadUpdateData locks the product picker while a formula is
                // loaded.
                this.rcmbFormulaProduct.Enabled = true;
                this.chkFormulaEnabled.Checked = true;
                // Type, batch size, unit label and enabled flag go back to the designer's starting
                // values.
                this.cmbFormulaType.SelectedIndex = 0;
                this.txtQtyBase.Text = "1";
                this.lblFormulaUnit.Text = "Unit";
                this.ClearIngredientInputForm();
                this.lblSL.Text = "1";
                this.dgvIngredients.Rows.Clear();
                this.searchView.Enabled = true;
                this.searchView.DataGridViewControl.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                // Delete is hidden again; only loading a formula shows it.
                this.cmdDelete.Visible = false;
                this.cmdClose.Text = "Close";
                // With the Tag back at "Save", the next save inserts lines instead of replacing
                // them.
                this.cmdSave.Tag = "Save";
            }
            else
            {
                base.Close();
            }
        }

        /// <summary>
        /// Routes on cmdSave.Tag: "Save" writes a new formula and any other value replaces the
        /// loaded one; both paths validate first and report their own errors.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (this.cmdSave.Tag.Equals("Save"))
            {
                if (this.SaveNewFormula())
                {
                    Msg.ShowInfo("The Production Formula is saved successfully");
                    // Sets the text to "Cancel" so that the following call resets the form rather
                    // than closing it.
                    this.InitAvailableData();
                    this.cmdClose.Text = "Cancel";
                    this.cmdClose_Click(sender, e);
                }
            }
            else if (this.UpdateExistingFormula())
            {
                Msg.ShowInfo("The Production Formula is updated successfully");
                // At this point the button reads "Cancel", so the click resets the form before the
                // list is refreshed.
                this.cmdClose.PerformClick();
                this.InitAvailableData();
            }
        }

        /// <summary>
        /// Deletes every ingredient line of one product after confirmation; the header columns on
        /// Items are not changed.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to delete the selected Production Formula?") == DialogResult.Yes)
            {
                DataGridView dgvObject = this.searchView.DataGridViewControl;
                SqlCommand myCmd = new SqlCommand();
                // In update mode the loaded product's ID is used. Otherwise the product ID is read
                // from the last column of the list, which the list query keeps as ID.
                object sItemID = this.cmdSave.Tag.Equals("Update")
                    ? (object)this.rcmbFormulaProduct.Text3.Trim()
                    : dgvObject.SelectedRows[0].Cells[dgvObject.Columns.Count - 1].Value;
                myCmd.CommandText = "DELETE FROM ProductionFormula WHERE iItemCode = @iItemCode";
                // Both ID sources are bound through the same BigInt parameter.
                myCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = sItemID;
                try
                {
                    // A false return skips the success message, the refresh and the reset.
                    if (this._dbh.ExecuteNonQuery(myCmd, true))
                    {
                        Msg.ShowInfo("The Production Formula is deleted successfully");
                        this.InitAvailableData();
                        // The reset clears the form only when cmdClose reads "Cancel", which holds
                        // in update mode and during the list's delete option.
                        this.cmdClose_Click(sender, e);
                    }
                }
                catch (DBLibForeignKeyViolation exception)
                {
                    // A foreign key violation means other data still refers to these lines. Its
                    // message is turned into readable table names for the user.
                    string tableNames = DBH.GetReferenceViolationUserFriendlyTableNames(
                        exception.InnerException.Message, "ProductionFormula", "");
                    StringBuilder builder = new StringBuilder("Cannot delete Production Formula when it is in use");
                    if (tableNames.Length > 0)
                    {
                        builder.AppendLine();
                        builder.AppendLine();
                        builder.Append("You may check ");
                        builder.AppendLine(tableNames);
                    }
                    Msg.ShowError(builder.ToString());
                    StringBuilder logBuilder = new StringBuilder(builder.ToString());
                    if (exception.InnerException != null)
                    {
                        logBuilder.AppendLine();
                        logBuilder.AppendLine(exception.InnerException.Message);
                    }
                    Program.LogEvent(logBuilder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                catch (Exception exception)
                {
                    // The user sees a fixed message; the exception type and message go only to the
                    // log.
                    Msg.ShowError("Could not delete formula due to the following error\n\n");
                    Program.LogEvent(
                        "An exception of type " + exception.GetType() + " was encountered while inserting the data.\r\n" +
                        exception.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        /// <summary>
        /// Enter moves on to the consumption type; Down opens the picker list.
        /// </summary>
        private void rcmbFormulaProduct_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.cmbFormulaType.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                this.rcmbFormulaProduct.ShowSelectionPopup();
            }
        }

        /// <summary>
        /// Handles a pick from the formula product list by loading that product's data into the
        /// entry form.
        /// </summary>
        private void rcmbFormulaProduct_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvObject = this.rcmbFormulaProduct.DataGridsObject;
                if (dgvObject.SelectedRows.Count != 0)
                {
                    // Only the first selected row is used.
                    int iRow = dgvObject.SelectedRows[0].Index;
                    // Column 5 of the picker grid holds the product ID.
                    string iSearchTagValue = dgvObject[5, iRow].FormattedValue.ToString();
                    // Picking the product already loaded only moves focus, so edits in progress
                    // are not reloaded.
                    if (this.rcmbFormulaProduct.Text3 == iSearchTagValue)
                    {
                        this.cmbFormulaType.Select();
                    }
                    else
                    {
                        // Choosing a product loads its existing formula, if it has one. An
                        // existing formula is therefore never entered twice as new.
                        long iProductID = Convert.ToInt64(iSearchTagValue);
                        // If the product row is gone this throws; the catch below reports it, and
                        // the grid has already been cleared.
                        this.LoadUpdateData(iProductID);
                        // Unlocked right after loading, so picking another product later replaces
                        // the loaded formula without a prompt.
                        this.rcmbFormulaProduct.Enabled = true;
                        // The search state is cleared so the picker shows the chosen name rather
                        // than the typed search.
                        this.rcmbFormulaProduct.SetSearchMessage("", Color.Blue);
                        this.rcmbFormulaProduct.SearchTextBox.Text = "";
                        this.rcmbFormulaProduct.SearchTextBox.Visible = false;
                    }
                }
            }
            catch (Exception exception)
            {
                Msg.ShowError(exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Reloads the first page and moves focus into the picker grid so arrow keys work at once.
        /// </summary>
        private void rcmbFormulaProduct_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            this.ReloadFirstPageFormulaProductCache();
            this.rcmbFormulaProduct.DataGridsObject.Select();
        }

        /// <summary>
        /// Runs the picker search against the database. A found index of 0 or more means the cache
        /// was repositioned, so the virtual row count is reset to match.
        /// </summary>
        private void rcmbFormulaProduct_RComboBoxVirtualDataGridViewSearch(object sender,
                                                                           VirtualGridViewSearchEventArgs e)
        {
            try
            {
                // Search column, text and pattern flag are passed to the cache unchanged.
                int newIndex = this._formulableProductCache.SearchDatabase(e.SearchColumnName, e.SearchText,
                                                                          e.PatternSearch);
                if (newIndex >= 0)
                {
                    this.SetVirtualFormulaProductGridRow(this._formulableProductCache.TotalRecordExists);
                }
                // Tells the picker whether the result set includes the cache's end-of-file row.
                e.SearchResultContainsEOFRow = this._formulableProductCache.IncludeEOFRow;
                // The found index goes back to the picker, including a negative value when nothing
                // matched.
                e.FoundResultRowIndex = newIndex;
            }
            catch (Exception exception)
            {
                Msg.ShowError(exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Supplies each visible cell from the cached page that contains the requested row.
        /// </summary>
        private void rcmbFormulaProduct_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (this._bolDoNotReloadFormulaProductCacheValue)
                {
                    e.Value = string.Empty;
                }
                else
                {
                    // LoadCachePage loads the page containing the absolute row if needed and
                    // returns that row's offset within the page. The offset, not e.RowIndex,
                    // indexes CacheDataTable.
                    int iPageOffsetIndex = this._formulableProductCache.LoadCachePage(e.RowIndex);
                    DataTable cacheDataTable = this._formulableProductCache.CacheDataTable;
                    // An empty cache page yields empty cells rather than an index error.
                    if (cacheDataTable.Rows.Count > 0)
                    {
                        e.Value = cacheDataTable.Rows[iPageOffsetIndex][e.ColumnIndex];
                    }
                    else
                    {
                        e.Value = string.Empty;
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors here are only logged, with no message box; the cell keeps whatever
                // e.Value held.
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Enter moves to the quantity field; Down opens the ingredient list.
        /// </summary>
        private void rcmbIngredient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.txtQty.Select();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                this.rcmbIngredient.ShowSelectionPopup();
            }
        }

        /// <summary>
        /// Handles a pick from the ingredient list: it fills the line's name, ID and unit, then
        /// focuses the quantity.
        /// </summary>
        private void rcmbIngredient_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvObject = this.rcmbIngredient.DataGridsObject;
                if (dgvObject.SelectedRows.Count != 0)
                {
                    int iRow = dgvObject.SelectedRows[0].Index;
                    string iSearchTagValue = dgvObject[5, iRow].FormattedValue.ToString();
                    // Rejects the formula product as its own ingredient at the moment of
                    // selection. The same rule is checked again when the line is added.
                    if (this.rcmbFormulaProduct.Text3 == iSearchTagValue)
                    {
                        Msg.ShowWarning("The Product to formulate cannot be used as a formula product");
                        this.rcmbIngredient.ShowSelectionPopup();
                    }
                    else
                    {
                        StringBuilder builder = new StringBuilder();
                        builder.AppendLine("SELECT U.vUnitName");
                        builder.AppendLine("FROM Items AS I");
                        builder.AppendLine("INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode");
                        builder.AppendLine("WHERE (I.iItemCode = @iItemCode)");
                        string query = builder.ToString();
                        object returnValue;
                        SqlCommand cmd = new SqlCommand(query);
                        // The ID text goes into a BigInt parameter, converted when the command
                        // runs.
                        cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iSearchTagValue;
                        // Looks up the ingredient's unit name, which is what the stock-based unit
                        // check compares.
                        this._dbh.ExecuteScalar(cmd, true, out returnValue);
                        // If the lookup throws, the catch shows it and the ingredient name and ID
                        // keep their earlier values, since they are set only after this.
                        this.lblIngredientUnitName.Text = returnValue.ToString();
                        this.rcmbIngredient.Text1 = dgvObject[0, iRow].FormattedValue.ToString();
                        this.rcmbIngredient.Text3 = iSearchTagValue;
                        this.rcmbIngredient.SetSearchMessage("", Color.Blue);
                        this.rcmbIngredient.SearchTextBox.Text = "";
                        this.rcmbIngredient.SearchTextBox.Visible = false;
                        this.txtQty.Select();
                    }
                }
            }
            catch (Exception exception)
            {
                Msg.ShowError(exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Reloads the ingredient cache's first page and focuses the picker grid, as the formula
        /// product picker does.
        /// </summary>
        private void rcmbIngredient_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            this.ReloadFirstPageIngrediantProductCache();
            this.rcmbIngredient.DataGridsObject.Select();
        }

        /// <summary>
        /// Same search handling as the formula product picker, applied to the ingredient cache.
        /// </summary>
        private void rcmbIngredient_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                int newIndex = this._ingredientCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                if (newIndex >= 0)
                {
                    this.SetVirtualIngrediantProductGridRow(this._ingredientCache.TotalRecordExists);
                }
                e.SearchResultContainsEOFRow = this._ingredientCache.IncludeEOFRow;
                e.FoundResultRowIndex = newIndex;
            }
            catch (Exception exception)
            {
                Msg.ShowError(exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same paging scheme as the formula product picker, reading from the ingredient cache.
        /// </summary>
        private void rcmbIngredient_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (this._bolDoNotReloadIngredientCacheValue)
                {
                    e.Value = string.Empty;
                }
                else
                {
                    int iPageOffsetIndex = this._ingredientCache.LoadCachePage(e.RowIndex);
                    DataTable cacheDataTable = this._ingredientCache.CacheDataTable;
                    if (cacheDataTable.Rows.Count > 0)
                    {
                        e.Value = cacheDataTable.Rows[iPageOffsetIndex][e.ColumnIndex];
                    }
                    else
                    {
                        e.Value = string.Empty;
                    }
                }
            }
            catch (Exception exception)
            {
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                Program.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Enter continues the keyboard path product, type, batch size, ingredient, quantity, Add.
        /// </summary>
        private void cmbFormulaType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.txtQtyBase.Select();
            }
        }

        /// <summary>
        /// Enter opens the ingredient picker; Up or Down jump to the formulated products list.
        /// </summary>
        private void txtQtyBase_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.rcmbIngredient.ShowSelectionPopup();
            }
            else if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up))
            {
                e.SuppressKeyPress = true;
                this.searchView.Focus();
            }
        }

        /// <summary>
        /// Enter only moves focus to Add; the line is added when Add is clicked.
        /// </summary>
        private void txtQty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.cmdAdd.Focus();
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (this.ValidateIngredientInput())
            {
                int iIndex;
                // The row is added first, and its index then gives the serial number. For example,
                // with 2 rows the new index is 2, the serial is 3 and the label shows 4.
                this.dgvIngredients.Rows.Add();
                int iRowIndex = this.dgvIngredients.Rows.Count - 1;
                DataGridViewCellCollection dgvrCells = this.dgvIngredients.Rows[iRowIndex].Cells;
                // Pre-increment turns the zero-based row index into the one-based serial.
                dgvrCells[0].Value = ++iRowIndex;
                dgvrCells[1].Value = this.rcmbIngredient.Text1;
                // The quantity is stored as the entered text. Both save paths convert it to a
                // number when it is written.
                dgvrCells[2].Value = this.txtQty.Text;
                dgvrCells[3].Value = this.lblIngredientUnitName.Text;
                // The ID goes into hidden column 4, which ValidateIngredientInput searches for
                // duplicates.
                dgvrCells[4].Value = this.rcmbIngredient.Text3;
                this.ClearIngredientInputForm();
                iIndex = iRowIndex + 1;
                this.lblSL.Text = iIndex.ToString();
                // The picker reopens so the next ingredient can be chosen straight away.
                this.rcmbIngredient.ShowSelectionPopup();
            }
        }

        /// <summary>
        /// The Delete key removes a line only when exactly one row is selected.
        /// </summary>
        private void dgvIngredients_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && (this.dgvIngredients.SelectedRows.Count == 1))
            {
                this.DeleteSelectedIngredient();
            }
        }

        /// <summary>
        /// Same single-row rule as the Delete key and the menu's Opening handler.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dgvIngredients.SelectedRows.Count == 1)
            {
                this.DeleteSelectedIngredient();
            }
        }

        /// <summary>
        /// Delete is offered only when exactly one row is selected, matching the check in the click
        /// handler.
        /// </summary>
        private void ctxMenuIngredientList_Opening(object sender, CancelEventArgs e)
        {
            if (this.dgvIngredients.SelectedRows.Count == 1)
            {
                this.deleteToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.deleteToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// This handler is hooked to the notifier's ThemeChanged event.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();
        }

        /// <summary>
        /// Double-clicking a listed formula loads it for update, subject to the edit privilege.
        /// </summary>
        private void searchView_DoubleClick(object sender, EventArgs e)
        {
            if ((this.searchView.DataGridViewControl.Rows.Count > 0) && this._bolEditPrivilegeAvailable)
            {
                // Asks before loading only when a product is already chosen in the entry form.
                if ((this.rcmbFormulaProduct.Text1.Length == 0) ||
                    (Msg.AskQuestion("Are you sure to load the selected data for update?") == DialogResult.Yes))
                {
                    // LoadUpdateData asks again when lines are present, so both prompts can appear
                    // in turn.
                    this.LoadUpdateData();
                }
            }
        }

        private void searchView_OnDeleteMenuClick(object sender, SearchGridViewEvent e)
        {
            // A selected list row is required, so the list-based ID read in cmdDelete_Click has a
            // row to read.
            if ((this.searchView.DataGridViewControl.SelectedRows.Count > 0) && this._bolDeletePrivilegeAvailable)
            {
                // The temporary "Cancel" makes cmdClose_Click reset the form after a successful
                // delete instead of closing it. The text is then always set back to "Close".
                this.cmdClose.Text = "Cancel";
                this.cmdDelete_Click(sender, e);
                this.cmdClose.Text = "Close";
            }
        }

        /// <summary>
        /// Goes straight to LoadUpdateData, which checks the privilege and the selection itself.
        /// </summary>
        private void searchView_OnEditMenuClick(object sender, SearchGridViewEvent e)
        {
            this.LoadUpdateData();
        }

        /// <summary>
        /// Disposes the designer components; the database helper is disposed in Form_FormClosed
        /// instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler above; the Tag "Save", the "Close"
        /// caption, the combo item order and the hidden ID columns set here are the starting state
        /// the mode logic relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionFormula));
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.gbEntryForm = new GroupBox();
            this.cmbFormulaType = new ComboBoxExtended();
            this.label5 = new Label();
            this.chkFormulaEnabled = new CheckBoxExtended();
            this.lblFormulaUnit = new Label();
            this.groupBox3 = new GroupBox();
            this.cmdAdd = new ButtonExtended();
            this.txtQty = new NumberBox();
            this.lblIngredientUnitName = new Label();
            this.label6 = new Label();
            this.lblSL = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.rcmbIngredient = new RComboBox();
            this.txtQtyBase = new NumberBox();
            this.rcmbFormulaProduct = new RComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.cmdClose = new ButtonExtended();
            this.dgvIngredients = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.colSelectedIngrUnit = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.ctxMenuIngredientList = new ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.cmdDelete = new ButtonExtended();
            this.pbLogo = new PanelExtended(this.components);
            this.splitContainer = new SplitContainerExtended();
            this.gbIngredientList = new GroupBox();
            this.gbAvailableData = new GroupBox();
            this.searchView = new SearchGridView();
            this.picHeader = new PanelExtended(this.components);
            this.cmdSave = new ButtonExtended();
            this.tlpMiddle = new TableLayoutPanelExtended(this.components);
            this.panBottom = new PanelExtended(this.components);
            this.preferenceChangeNotifier = new PreferenceChangeNotifier(this.components);
            this.gbEntryForm.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.dgvIngredients)).BeginInit();
            this.ctxMenuIngredientList.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.gbIngredientList.SuspendLayout();
            this.gbAvailableData.SuspendLayout();
            ((ISupportInitialize)(this.searchView.DataGridViewControl)).BeginInit();
            this.picHeader.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.panBottom.SuspendLayout();
            base.SuspendLayout();
            this.gbEntryForm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.gbEntryForm.Controls.Add(this.cmbFormulaType);
            this.gbEntryForm.Controls.Add(this.label5);
            this.gbEntryForm.Controls.Add(this.chkFormulaEnabled);
            this.gbEntryForm.Controls.Add(this.lblFormulaUnit);
            this.gbEntryForm.Controls.Add(this.groupBox3);
            this.gbEntryForm.Controls.Add(this.txtQtyBase);
            this.gbEntryForm.Controls.Add(this.rcmbFormulaProduct);
            this.gbEntryForm.Controls.Add(this.label2);
            this.gbEntryForm.Controls.Add(this.label1);
            this.gbEntryForm.Location = new Point(3, 3);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new Size(230, 353);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            this.cmbFormulaType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbFormulaType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFormulaType.FormattingEnabled = true;
            this.cmbFormulaType.Items.AddRange(new object[]
            {
                "Default - Consume all listed in Ratio",
                "Stock based - By SL. on availability"
            });
            this.cmbFormulaType.Location = new Point(9, 0x4e);
            this.cmbFormulaType.Name = "cmbFormulaType";
            this.cmbFormulaType.Size = new Size(0xd4, 0x15);
            this.cmbFormulaType.TabIndex = 3;
            this.cmbFormulaType.KeyDown += new KeyEventHandler(this.cmbFormulaType_KeyDown);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(9, 0x3d);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x86, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "S&tock Consumption Nature";
            this.chkFormulaEnabled.AutoSize = true;
            this.chkFormulaEnabled.Checked = true;
            this.chkFormulaEnabled.CheckState = CheckState.Checked;
            this.chkFormulaEnabled.Location = new Point(15, 315);
            this.chkFormulaEnabled.Name = "chkFormulaEnabled";
            this.chkFormulaEnabled.Size = new Size(0x69, 17);
            this.chkFormulaEnabled.TabIndex = 8;
            this.chkFormulaEnabled.Text = "Formula &Enabled";
            this.chkFormulaEnabled.UseVisualStyleBackColor = true;
            this.lblFormulaUnit.AutoSize = true;
            this.lblFormulaUnit.Location = new Point(0x9a, 0x69);
            this.lblFormulaUnit.Name = "lblFormulaUnit";
            this.lblFormulaUnit.Size = new Size(0x1a, 13);
            this.lblFormulaUnit.TabIndex = 6;
            this.lblFormulaUnit.Text = "Unit";
            this.groupBox3.Controls.Add(this.cmdAdd);
            this.groupBox3.Controls.Add(this.txtQty);
            this.groupBox3.Controls.Add(this.lblIngredientUnitName);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.lblSL);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.rcmbIngredient);
            this.groupBox3.Location = new Point(9, 0x7d);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0xd4, 0xb8);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Input Ingredient";
            this.cmdAdd.Image = Resources.Add16;
            this.cmdAdd.Location = new Point(9, 0x97);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new Size(0xc5, 0x17);
            this.cmdAdd.TabIndex = 7;
            this.cmdAdd.Text = "Add to &Formula Product List";
            this.cmdAdd.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
            this.txtQty.DefaultValueOnLeaveEmpty = "1";
            this.txtQty.Location = new Point(9, 120);
            this.txtQty.MaxLength = 0x11;
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new Size(0x4d, 20);
            this.txtQty.TabIndex = 5;
            this.txtQty.Text = "1";
            this.txtQty.TextAlign = HorizontalAlignment.Right;
            this.txtQty.KeyDown += new KeyEventHandler(this.txtQty_KeyDown);
            this.lblIngredientUnitName.AutoSize = true;
            this.lblIngredientUnitName.Location = new Point(0x59, 0x7b);
            this.lblIngredientUnitName.Name = "lblIngredientUnitName";
            this.lblIngredientUnitName.Size = new Size(0x1a, 13);
            this.lblIngredientUnitName.TabIndex = 6;
            this.lblIngredientUnitName.Text = "Unit";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(9, 0x68);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x1a, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "&Qty.";
            this.lblSL.BorderStyle = BorderStyle.Fixed3D;
            this.lblSL.Location = new Point(9, 0x21);
            this.lblSL.Name = "lblSL";
            this.lblSL.Size = new Size(0x30, 20);
            this.lblSL.TabIndex = 1;
            this.lblSL.Text = "1";
            this.lblSL.TextAlign = ContentAlignment.MiddleRight;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 0x11);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x17, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "SL.";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0xbc, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Pr&oduct (Formula Product / Ingredient)";
            this.rcmbIngredient.AutoLayoutPersistChange = true;
            this.rcmbIngredient.AutoSearchEnabled = true;
            this.rcmbIngredient.BorderStyle = BorderStyle.None;
            this.rcmbIngredient.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbIngredient.DefaultInvisibleColumns");
            this.rcmbIngredient.Location = new Point(9, 0x4c);
            this.rcmbIngredient.Name = "rcmbIngredient";
            this.rcmbIngredient.Padding = new Padding(1);
            this.rcmbIngredient.ShowDetailsButton = false;
            this.rcmbIngredient.ShowInsertButton = false;
            this.rcmbIngredient.Size = new Size(0xc5, 0x16);
            this.rcmbIngredient.TabIndex = 3;
            this.rcmbIngredient.TagObject = null;
            this.rcmbIngredient.TotalFieldsVisible = 1;
            this.rcmbIngredient.VirtualMode = true;
            this.rcmbIngredient.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbIngredient_RComboBoxOptionsButtonClick);
            this.rcmbIngredient.RComboBoxListSelected += new EventHandler(this.rcmbIngredient_RComboBoxListSelected);
            this.rcmbIngredient.RComboBoxVirtualDataGridViewSearch += new EventHandler<VirtualGridViewSearchEventArgs>(this.rcmbIngredient_RComboBoxVirtualDataGridViewSearch);
            this.rcmbIngredient.KeyDown += new KeyEventHandler(this.rcmbIngredient_KeyDown);
            this.txtQtyBase.DefaultValueOnLeaveEmpty = "1";
            this.txtQtyBase.Location = new Point(0x6c, 0x66);
            this.txtQtyBase.MaxLength = 10;
            this.txtQtyBase.Name = "txtQtyBase";
            this.txtQtyBase.Size = new Size(40, 20);
            this.txtQtyBase.TabIndex = 5;
            this.txtQtyBase.Text = "1";
            this.txtQtyBase.TextAlign = HorizontalAlignment.Right;
            this.txtQtyBase.KeyDown += new KeyEventHandler(this.txtQtyBase_KeyDown);
            this.rcmbFormulaProduct.AutoLayoutPersistChange = true;
            this.rcmbFormulaProduct.AutoSearchEnabled = true;
            this.rcmbFormulaProduct.BorderStyle = BorderStyle.None;
            this.rcmbFormulaProduct.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbFormulaProduct.DefaultInvisibleColumns");
            this.rcmbFormulaProduct.Location = new Point(9, 0x23);
            this.rcmbFormulaProduct.Name = "rcmbFormulaProduct";
            this.rcmbFormulaProduct.Padding = new Padding(1);
            this.rcmbFormulaProduct.ShowDetailsButton = false;
            this.rcmbFormulaProduct.ShowInsertButton = false;
            this.rcmbFormulaProduct.Size = new Size(0xd4, 0x16);
            this.rcmbFormulaProduct.TabIndex = 1;
            this.rcmbFormulaProduct.TagObject = null;
            this.rcmbFormulaProduct.TotalFieldsVisible = 1;
            this.rcmbFormulaProduct.VirtualMode = true;
            this.rcmbFormulaProduct.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbFormulaProduct_RComboBoxOptionsButtonClick);
            this.rcmbFormulaProduct.RComboBoxListSelected += new EventHandler(this.rcmbFormulaProduct_RComboBoxListSelected);
            this.rcmbFormulaProduct.RComboBoxVirtualDataGridViewSearch += new EventHandler<VirtualGridViewSearchEventArgs>(this.rcmbFormulaProduct_RComboBoxVirtualDataGridViewSearch);
            this.rcmbFormulaProduct.KeyDown += new KeyEventHandler(this.rcmbFormulaProduct_KeyDown);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 0x69);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x60, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "P&repare formula for";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 0x12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xc3, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Product to Formulate (Saleable Product)";
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(0x26e, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(0x4b, 0x19);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.dgvIngredients.AllowUserToAddRows = false;
            this.dgvIngredients.AllowUserToDeleteRows = false;
            this.dgvIngredients.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = Color.FromArgb(239, 239, 239);
            this.dgvIngredients.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            this.dgvIngredients.BackgroundColor = SystemColors.Control;
            this.dgvIngredients.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIngredients.Columns.AddRange(new DataGridViewColumn[]
            {
                this.Column1,
                this.Column2,
                this.Column3,
                this.colSelectedIngrUnit,
                this.Column5
            });
            this.dgvIngredients.ContextMenuStrip = this.ctxMenuIngredientList;
            this.dgvIngredients.Dock = DockStyle.Fill;
            this.dgvIngredients.Location = new Point(3, 0x10);
            this.dgvIngredients.MultiSelect = false;
            this.dgvIngredients.Name = "dgvIngredients";
            this.dgvIngredients.RowHeadersVisible = false;
            this.dgvIngredients.RowHeadersWidth = 0x19;
            this.dgvIngredients.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvIngredients.Size = new Size(0xe5, 0x14e);
            this.dgvIngredients.StandardTab = true;
            this.dgvIngredients.TabIndex = 0;
            this.dgvIngredients.KeyDown += new KeyEventHandler(this.dgvIngredients_KeyDown);
            this.Column1.HeaderText = "SL.";
            this.Column1.MinimumWidth = 0x19;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 0x19;
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Product";
            this.Column2.MinimumWidth = 100;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column3.HeaderText = "Qty.";
            this.Column3.MinimumWidth = 10;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 0x32;
            this.colSelectedIngrUnit.HeaderText = "Unit";
            this.colSelectedIngrUnit.MinimumWidth = 10;
            this.colSelectedIngrUnit.Name = "colSelectedIngrUnit";
            this.colSelectedIngrUnit.ReadOnly = true;
            this.colSelectedIngrUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colSelectedIngrUnit.Width = 0x32;
            this.Column5.HeaderText = "ID";
            this.Column5.Name = "Column5";
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column5.Visible = false;
            this.ctxMenuIngredientList.Items.AddRange(new ToolStripItem[]
            {
                this.deleteToolStripMenuItem
            });
            this.ctxMenuIngredientList.Name = "ctxMenuIngredientList";
            this.ctxMenuIngredientList.Size = new Size(0x6c, 0x1a);
            this.ctxMenuIngredientList.Opening += new CancelEventHandler(this.ctxMenuIngredientList_Opening);
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(0x6b, 0x16);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
            this.cmdDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdDelete.Image = Resources.Delete16;
            this.cmdDelete.Location = new Point(6, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new Size(0x4b, 0x19);
            this.cmdDelete.TabIndex = 2;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Visible = false;
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            this.pbLogo.BackColor = Color.Transparent;
            this.pbLogo.BackgroundImage = Resources.Formula32;
            this.pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbLogo.Dock = DockStyle.Right;
            this.pbLogo.Location = new Point(0x29f, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(0x20, 0x20);
            this.pbLogo.TabIndex = 0x20;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new Point(0xef, 3);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.gbIngredientList);
            this.splitContainer.Panel1MinSize = 120;
            this.splitContainer.Panel2.Controls.Add(this.gbAvailableData);
            this.splitContainer.Panel2MinSize = 140;
            this.splitContainer.Size = new Size(0x1d0, 0x161);
            this.splitContainer.SplitterDistance = 0xeb;
            this.splitContainer.SplitterIncrement = 5;
            this.splitContainer.SplitterWidth = 5;
            this.splitContainer.TabIndex = 4;
            this.gbIngredientList.Controls.Add(this.dgvIngredients);
            this.gbIngredientList.Dock = DockStyle.Fill;
            this.gbIngredientList.Location = new Point(0, 0);
            this.gbIngredientList.Name = "gbIngredientList";
            this.gbIngredientList.Size = new Size(0xeb, 0x161);
            this.gbIngredientList.TabIndex = 0;
            this.gbIngredientList.TabStop = false;
            this.gbIngredientList.Text = "Formula Product &List";
            this.gbAvailableData.Controls.Add(this.searchView);
            this.gbAvailableData.Dock = DockStyle.Fill;
            this.gbAvailableData.Location = new Point(0, 0);
            this.gbAvailableData.Name = "gbAvailableData";
            this.gbAvailableData.Size = new Size(0xe0, 0x161);
            this.gbAvailableData.TabIndex = 1;
            this.gbAvailableData.TabStop = false;
            this.gbAvailableData.Text = "Formul&ated Products  [F2: Edit  F3: Delete]";
            this.searchView.DataGridViewControl.AllowUserToAddRows = false;
            this.searchView.DataGridViewControl.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(239, 239, 239);
            this.searchView.DataGridViewControl.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.searchView.DataGridViewControl.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.searchView.DataGridViewControl.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.searchView.DataGridViewControl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.searchView.DataGridViewControl.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.searchView.DataGridViewControl.DefaultCellStyle = dataGridViewCellStyle5;
            this.searchView.DataGridViewControl.Dock = DockStyle.Fill;
            this.searchView.DataGridViewControl.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.searchView.DataGridViewControl.Location = new Point(0, 0);
            this.searchView.DataGridViewControl.MultiSelect = false;
            this.searchView.DataGridViewControl.Name = "dgvList";
            this.searchView.DataGridViewControl.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.searchView.DataGridViewControl.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.searchView.DataGridViewControl.RowHeadersWidth = 0x15;
            this.searchView.DataGridViewControl.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.searchView.DataGridViewControl.Size = new Size(0xda, 0x11e);
            this.searchView.DataGridViewControl.StandardTab = true;
            this.searchView.DataGridViewControl.TabIndex = 0;
            this.searchView.Dock = DockStyle.Fill;
            this.searchView.Location = new Point(3, 0x10);
            this.searchView.Name = "searchView";
            this.searchView.Size = new Size(0xda, 0x14e);
            this.searchView.TabIndex = 0;
            this.searchView.OnEditMenuClick += new SearchGridView.searchGridCustomEvent(this.searchView_OnEditMenuClick);
            this.searchView.OnDeleteMenuClick += new SearchGridView.searchGridCustomEvent(this.searchView_OnDeleteMenuClick);
            this.searchView.OnDgvDoubleClick += new EventHandler(this.searchView_DoubleClick);
            this.picHeader.BackgroundImage = Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = DockStyle.Top;
            this.picHeader.Location = new Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new Padding(3);
            this.picHeader.Size = new Size(0x2c2, 0x26);
            this.picHeader.TabIndex = 0x19;
            this.cmdSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdSave.Image = Resources.Save16;
            this.cmdSave.Location = new Point(0x20e, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(90, 0x19);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.tlpMiddle.AutoScroll = true;
            this.tlpMiddle.ColumnCount = 2;
            this.tlpMiddle.ColumnStyles.Add(new ColumnStyle());
            this.tlpMiddle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tlpMiddle.Controls.Add(this.gbEntryForm, 0, 0);
            this.tlpMiddle.Controls.Add(this.splitContainer, 1, 0);
            this.tlpMiddle.Dock = DockStyle.Fill;
            this.tlpMiddle.Location = new Point(0, 0x26);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new RowStyle());
            this.tlpMiddle.Size = new Size(0x2c2, 0x167);
            this.tlpMiddle.TabIndex = 0;
            this.panBottom.BackColor = Color.Silver;
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Controls.Add(this.cmdDelete);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Location = new Point(0, 0x18d);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new Size(0x2c2, 30);
            this.panBottom.TabIndex = 1;
            this.preferenceChangeNotifier.ThemeChanged += new EventHandler(this.preferenceChangeNotifier_FontChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2c2, 0x1ab);
            base.Controls.Add(this.tlpMiddle);
            base.Controls.Add(this.panBottom);
            base.Controls.Add(this.picHeader);
            base.KeyPreview = true;
            base.Name = "ProductionFormula";
            base.SizeGripStyle = SizeGripStyle.Show;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Production Formula";
            base.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
            base.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
            base.Load += new EventHandler(this.Form_Load);
            base.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.dgvIngredients)).EndInit();
            this.ctxMenuIngredientList.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.gbIngredientList.ResumeLayout(false);
            this.gbAvailableData.ResumeLayout(false);
            ((ISupportInitialize)(this.searchView.DataGridViewControl)).EndInit();
            this.picHeader.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
