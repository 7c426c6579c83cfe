/*
 * Edits dated discount rules for purchases or sales, each rule set stored under a key made of some
 * mix of party, product, party category, product group and product category, as chosen by the
 * form's Mode. Form_Load sets the required-key flags, rearranges the selectors and prepares the
 * lookup SQL. Form_Shown starts a background worker that loads only the lists those flags need,
 * plus the discount ledgers, and its completion handler binds them to the selector combos on the
 * UI thread. Picking a value in any selector calls LoadCurrentData, which fills the rule grid from
 * the PurchaseDiscountMaster or SaleDiscountMaster table. Save validates the keys and rows, then
 * deletes and reinserts the key's whole rule set in one transaction, while the product selector is
 * a virtual grid fed page by page from a product cache.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util.CacheProviders;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Set Discount Master Details
    /// </summary>
    public class DiscountMaster : FormExtended
    {
        /// <summary>
        /// While true, the product grid's CellValueNeeded handler returns empty strings instead of
        /// paging the cache. Only SetVirtualProductGridRow sets and clears it, around its row-count
        /// change.
        /// </summary>
        private bool _bolDoNotReloadProductCacheValue;
        /// <summary>
        /// Both are set once in the constructor. The mode decides which key selectors are required;
        /// the operation's member name becomes part of the rule table name, the product filter
        /// column and the choice of ledger view.
        /// </summary>
        private Mode _formMode;
        private Operation _formOperation;
        /// <summary>
        /// Required-key flags, one per selector, all set in Form_Load by the mode switch. They
        /// drive which lists the worker loads, which selectors are shown and bound, which key
        /// columns LoadCurrentData and the save DELETE match by value rather than IS NULL, and
        /// which ids ValidateFormInput returns.
        /// </summary>
        bool _bolPartyReq;
        bool _bolProductReq;
        bool _bolPartyCategoryReq;
        bool _bolProdGroupReq;
        bool _bolProdCategoryReq;

        #region "Caching Variables"

        /// <summary>
        /// Built on the worker thread only when a product is required, so it stays null in every
        /// other mode. All the product selector handlers read it, so they only work in modes that
        /// show that selector.
        /// </summary>
        ProductCacheProvider _productCache;
        /// <summary>
        /// Lookup tables filled by the worker or by a selector's options button and bound as the
        /// DataSource of the matching combo grid. A reload replaces the table with a fresh one
        /// rather than refreshing it in place.
        /// </summary>
        DataTable _dtPartyCache;
        DataTable _dtProductGroupCache;
        DataTable _dtProductCategoryCache;
        DataTable _dtPartyCategoryCache;
        DataTable _dtDiscountLedgerCache;

        /// <summary>
        /// Query texts built in Form_Load before the worker starts. The worker and the
        /// options-button reloads reuse them; only the party query is rebuilt later, each time the
        /// party filter option changes or the party list is reloaded.
        /// </summary>
        string _sPartySQL;
        string _sProductGroupSQL;
        string _sProductCategorySQL;
        string _sPartyCategorySQL;
        string _sDiscountLedgerSQL;

        #endregion

        /// <summary>
        /// Read at construction. Form_Load loads these entries into the base combo column and uses
        /// the first as the shown value for base cells that have no value.
        /// </summary>
        private string[] _sArrDiscountBases = DiscountCalculationBases.GetBases;

        /// <summary>
        /// The privilege check sets whether the entry area can be edited. The product grid's
        /// cell-value handler is attached here because that grid runs in virtual mode.
        /// </summary>
        public DiscountMaster(Mode mode, Operation operation)
        {
            InitializeComponent();
            UserPrivilege privilege = Program.CurrentUser;
            this.gbEntryForm.Enabled = privilege.GetPrivilege(UserPrivilege.PrivilegeEnum.DiscountMaster);

            rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(rcmbProducts_DataGridsObject_CellValueNeeded);
            // Stored before the Load event, which reads both to choose the selector layout, the
            // party filter default, the warning text and the ledger view.
            this._formMode = mode;
            this._formOperation = operation;
        }

        /// <summary>
        /// Prepares the form before it is first shown: styling, size and position, the
        /// disabled-setting warning, the base column of the rule grid, the mode's key selectors
        /// with their hidden columns, and the SQL text for each lookup list. No query runs here;
        /// the lists are loaded by the worker that Form_Shown starts.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // The form stays disabled until the startup worker finishes; RunWorkerCompleted
            // re-enables it in its finally block.
            SetFormNativeEnableState(false);
            SetPreferenceStyle();
            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            this.Location = FormUtil.CenterParentLocation(this);
            // The progress loader is moved onto the form itself and brought in front of the other
            // controls, so it sits over the entry area while the worker runs. RunWorkerCompleted
            // disposes it once loading succeeds.
            this.ldrProgress.Parent = this;
            this.ldrProgress.BringToFront();
            this.ldrProgress.Location = Core.Util.FormUtil.CenterParentLocation(this.ldrProgress);

            #region "Prepare form as per operation and settings"

            // These lines only show a warning. Rules can still be edited and saved while the
            // matching setting is off.
            if (_formOperation == Operation.Purchase)
            {
                if (!CachedCompanySetting.Default.PurchaseBillDiscountMasterEnabled)
                {
                    // The leading spaces leave room for the label's warning image, which the
                    // designer aligns to the left of the text. The same padding is used in every
                    // warning message below.
                    lblDiscountMasterDisableWarning.Text = "      Purchase Discount Master is currently disabled in application setting";
                    lblDiscountMasterDisableWarning.Visible = true;
                }
            }
            else
            {
                // Without the Restobar module only the general sale setting matters, so a single
                // message covers the sale case.
                if (!CachedCompanySetting.Default.IsRestobarModuleEnabled)
                {
                    if (!CachedCompanySetting.Default.SaleBillDiscountMasterEnabled)
                    {
                        lblDiscountMasterDisableWarning.Text = "      Sale Discount Master is currently disabled in application setting";
                        lblDiscountMasterDisableWarning.Visible = true;
                    }
                }
                else
                {
                    // With the Restobar module on, sale discounts are governed by two settings.
                    // The message names whichever of the two is off.
                    if (!RestobarSetting.Default.RestobarDiscountMasterEnabled && !CachedCompanySetting.Default.SaleBillDiscountMasterEnabled)
                    {
                        lblDiscountMasterDisableWarning.Text = "      Sale Discount Master is currently disabled in both Restobar and General Sale transactions";
                        lblDiscountMasterDisableWarning.Visible = true;
                    }
                    else if (!RestobarSetting.Default.RestobarDiscountMasterEnabled && CachedCompanySetting.Default.SaleBillDiscountMasterEnabled)
                    {
                        lblDiscountMasterDisableWarning.Text = "      Sale Discount Master is currently disabled in Restobar transactions";
                        lblDiscountMasterDisableWarning.Visible = true;
                    }
                    else if (RestobarSetting.Default.RestobarDiscountMasterEnabled && !CachedCompanySetting.Default.SaleBillDiscountMasterEnabled)
                    {
                        lblDiscountMasterDisableWarning.Text = "      Sale Discount Master is currently disabled in General Sale transactions";
                        lblDiscountMasterDisableWarning.Visible = true;
                    }
                }
            }

            // Every rule row's base combo defaults to the first calculation base. GetBases must
            // return at least one entry for index 0 to exist.
            this.colCalcBase.Items.Clear();
            this.colCalcBase.Items.AddRange(_sArrDiscountBases);
            this.colCalcBase.DefaultCellStyle.NullValue = _sArrDiscountBases[0];

            // Each mode sets which key selectors are required and moves them into the first row of
            // tlpTop. The flags set here decide which lists the worker loads, which controls are
            // bound, and which columns LoadCurrentData and ValidateFormInput filter on. Modes with
            // no case, including Overall, require no key.
            switch (_formMode)
            {
                // Party mode keeps the designer layout, where the party label and combo already
                // sit in the first two cells of row 0.
                case Mode.Party:
                    {
                        _bolPartyReq = true;
                        _bolProductReq = false;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = false;
                        _bolProdCategoryReq = false;
                        this.lblParty.Text = "&1. Party";
                    }
                    break;
                // Party_Product needs no layout change either, because the designer already places
                // the product pair at columns 2 and 3 of row 0, beside the party pair.
                case Mode.Party_Product:
                    {
                        _bolPartyReq = true;
                        _bolProductReq = true;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = false;
                        _bolProdCategoryReq = false;
                        this.lblParty.Text = "&1. Party";
                        // The product label uses the company's configured product name rather than
                        // a fixed word, and the same setting names the product in the validation
                        // warning.
                        this.lblProduct.Text = "&2. " + WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductNameLabel;
                    }
                    break;
                case Mode.Party_ProductGroup:
                    {
                        _bolPartyReq = true;
                        _bolProductReq = false;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = true;
                        _bolProdCategoryReq = false;
                        this.lblParty.Text = "&1. Party";
                        this.lblProductGroup.Text = "&2. Prod. Group";
                        // Clearing the layout and re-adding only the used pair puts them in row 0.
                        // The other selectors are left out of the table.
                        this.tlpTop.Controls.Clear();
                        this.tlpTop.Controls.Add(this.lblParty, 0, 0);
                        this.tlpTop.Controls.Add(this.rcmbParty, 1, 0);
                        this.tlpTop.Controls.Add(this.lblProductGroup, 2, 0);
                        this.tlpTop.Controls.Add(this.rcmbProductGroup, 3, 0);

                    }
                    break;
                case Mode.Party_ProductCategory:
                    {
                        _bolPartyReq = true;
                        _bolProductReq = false;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = false;
                        _bolProdCategoryReq = true;
                        this.lblParty.Text = "&1. Party";
                        this.lblProductCategory.Text = "&2. Prod. Category";
                        this.tlpTop.Controls.Clear();
                        this.tlpTop.Controls.Add(this.lblParty, 0, 0);
                        this.tlpTop.Controls.Add(this.rcmbParty, 1, 0);
                        this.tlpTop.Controls.Add(this.lblProductCategory, 2, 0);
                        this.tlpTop.Controls.Add(this.rcmbProductCategory, 3, 0);
                    }
                    break;
                case Mode.PartyCategory:
                    {
                        _bolPartyReq = false;
                        _bolProductReq = false;
                        _bolPartyCategoryReq = true;
                        _bolProdGroupReq = false;
                        _bolProdCategoryReq = false;
                        this.lblPartyCategory.Text = "&1. Party Category";
                        // Only the party pair is taken out of row 0 here; the chosen selector then
                        // takes its cells.
                        this.tlpTop.Controls.RemoveByKey(this.lblParty.Name);
                        this.tlpTop.Controls.RemoveByKey(this.rcmbParty.Name);
                        this.tlpTop.Controls.Add(this.lblPartyCategory, 0, 0);
                        this.tlpTop.Controls.Add(this.rcmbPartyCategory, 1, 0);
                    }
                    break;
                case Mode.PartyCategory_Product:
                    {
                        _bolPartyReq = false;
                        _bolPartyCategoryReq = true;
                        _bolProductReq = true;
                        _bolProdGroupReq = false;
                        _bolProdCategoryReq = false;
                        this.lblPartyCategory.Text = "&1. Party Category";
                        this.lblProduct.Text = "&2. " + WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductNameLabel;
                        this.tlpTop.Controls.Clear();
                        this.tlpTop.Controls.Add(this.lblPartyCategory, 0, 0);
                        this.tlpTop.Controls.Add(this.rcmbPartyCategory, 1, 0);
                        this.tlpTop.Controls.Add(this.lblProduct, 2, 0);
                        this.tlpTop.Controls.Add(this.rcmbProducts, 3, 0);

                        // This tab order puts the party category first, ahead of the product
                        // selector, after the layout change.
                        this.lblPartyCategory.TabIndex = 0;
                        this.rcmbPartyCategory.TabIndex = 1;
                        this.lblProduct.TabIndex = 2;
                        this.rcmbProducts.TabIndex = 3;
                    }
                    break;
                // Product alone takes the first two cells of row 0, so its pair moves left from
                // its designer position at columns 2 and 3.
                case Mode.Product:
                    {
                        _bolPartyReq = false;
                        _bolProductReq = true;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = false;
                        _bolProdCategoryReq = false;
                        this.lblProduct.Text = "&1. " + WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductNameLabel;
                        this.tlpTop.Controls.RemoveByKey(this.lblParty.Name);
                        this.tlpTop.Controls.RemoveByKey(this.rcmbParty.Name);
                        this.tlpTop.Controls.Add(this.lblProduct, 0, 0);
                        this.tlpTop.Controls.Add(this.rcmbProducts, 1, 0);
                    }
                    break;
                // Both the group pair and the category pair move up from row 1 into row 0, keeping
                // group on the left and category on the right as in the designer.
                case Mode.ProductGroupCategory:
                    {
                        _bolPartyReq = false;
                        _bolProductReq = false;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = true;
                        _bolProdCategoryReq = true;
                        this.lblProductGroup.Text = "&1. Prod. Group";
                        this.lblProductCategory.Text = "&2. Prod. Category";
                        this.tlpTop.Controls.RemoveByKey(this.lblParty.Name);
                        this.tlpTop.Controls.RemoveByKey(this.rcmbParty.Name);
                        this.tlpTop.Controls.Add(this.lblProductGroup, 0, 0);
                        this.tlpTop.Controls.Add(this.rcmbProductGroup, 1, 0);
                        this.tlpTop.Controls.Add(this.lblProductCategory, 2, 0);
                        this.tlpTop.Controls.Add(this.rcmbProductCategory, 3, 0);
                    }
                    break;
                case Mode.ProductGroup:
                    {
                        _bolPartyReq = false;
                        _bolProductReq = false;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = true;
                        _bolProdCategoryReq = false;
                        this.lblProductGroup.Text = "&1. Prod. Group";
                        this.tlpTop.Controls.RemoveByKey(this.lblParty.Name);
                        this.tlpTop.Controls.RemoveByKey(this.rcmbParty.Name);
                        this.tlpTop.Controls.Add(this.lblProductGroup, 0, 0);
                        this.tlpTop.Controls.Add(this.rcmbProductGroup, 1, 0);
                    }
                    break;
                case Mode.ProductCategory:
                    {
                        _bolPartyReq = false;
                        _bolProductReq = false;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = false;
                        _bolProdCategoryReq = true;
                        this.lblProductCategory.Text = "&1. Prod. Category";
                        this.tlpTop.Controls.RemoveByKey(this.lblParty.Name);
                        this.tlpTop.Controls.RemoveByKey(this.rcmbParty.Name);
                        this.tlpTop.Controls.Add(this.lblProductCategory, 0, 0);
                        this.tlpTop.Controls.Add(this.rcmbProductCategory, 1, 0);
                    }
                    break;
                // Overall, and any mode without a case of its own, leaves every selector hidden.
                // Its rules are loaded by RunWorkerCompleted once the worker finishes.
                default:
                    {
                        _bolPartyReq = false;
                        _bolProductReq = false;
                        _bolPartyCategoryReq = false;
                        _bolProdGroupReq = false;
                        _bolProdCategoryReq = false;
                    }
                    break;
            }

            // The designer creates every selector and label hidden, so only the ones the mode
            // requires are shown here. A selector left in tlpTop by RemoveByKey but not needed by
            // the mode stays invisible.
            this.lblParty.Visible = _bolPartyReq;
            this.rcmbParty.Visible = _bolPartyReq;
            this.lblProduct.Visible = _bolProductReq;
            this.rcmbProducts.Visible = _bolProductReq;
            this.lblPartyCategory.Visible = _bolPartyCategoryReq;
            this.rcmbPartyCategory.Visible = _bolPartyCategoryReq;
            this.lblProductGroup.Visible = _bolProdGroupReq;
            this.rcmbProductGroup.Visible = _bolProdGroupReq;
            this.lblProductCategory.Visible = _bolProdCategoryReq;
            this.rcmbProductCategory.Visible = _bolProdCategoryReq;

            // These indexes follow DGVPartyList, so only the party name and city columns stay
            // visible.
            this.rcmbParty.DefaultInvisibleColumns.Add(DGVPartyList.Ledger);
            this.rcmbParty.DefaultInvisibleColumns.Add(DGVPartyList.Type);
            this.rcmbParty.DefaultInvisibleColumns.Add(DGVPartyList.ID);
            // GetPartySQL turns "All" into every type except N/A and uses the other two options as
            // the literal Type value of VW_Party.
            string[] sOptions = new string[] { "All", "Debtor", "Creditor" };
            string sDefaultMember = (_formOperation == Operation.Purchase) ? "Creditor" : "Debtor";
            // The default filter (Creditor for purchase, Debtor for sale) must be set before
            // GetPartySQL runs below, which reads it to build the startup party query.
            this.rcmbParty.setDataFilterOptions(sOptions, sDefaultMember);

            // Only product columns 0 and 4 stay visible in the list. Column 5, which holds the id,
            // is hidden but still read in code.
            this.rcmbProducts.DefaultInvisibleColumns.Add(1);
            this.rcmbProducts.DefaultInvisibleColumns.Add(2);
            this.rcmbProducts.DefaultInvisibleColumns.Add(3);
            this.rcmbProducts.DefaultInvisibleColumns.Add(5);
            this.rcmbProducts.DefaultInvisibleColumns.Add(6);
            this.rcmbProducts.DefaultInvisibleColumns.Add(7);
            this.rcmbProducts.DefaultInvisibleColumns.Add(8);
            this.rcmbProducts.DefaultInvisibleColumns.Add(9);

            // Column 1 holds the ID in the group, category and party-category queries, so only the
            // name column is shown.
            this.rcmbProductGroup.DefaultInvisibleColumns.Add(1);
            this.rcmbProductCategory.DefaultInvisibleColumns.Add(1);
            this.rcmbPartyCategory.DefaultInvisibleColumns.Add(1);

            // prepare SQLs
            this._sPartySQL = GetPartySQL();
            // ORDER BY 1 sorts the group and category lists by their first column, the name. The
            // party category query has no ORDER BY, so its rows come in whatever order the
            // database returns.
            this._sProductGroupSQL = "SELECT pg.vPGroupName AS [Group], pg.iPGroupCode AS ID FROM PGroup pg ORDER BY 1";
            this._sProductCategorySQL = "SELECT sg.vSGroupName AS Category, sg.iSGroupCode AS ID FROM SGroup sg ORDER BY 1";
            this._sPartyCategorySQL = "SELECT vPartySGroupName AS Category, iPartySGroupID AS ID FROM PartySGroup";

            if (_formOperation == Operation.Purchase)
            {
                this._sDiscountLedgerSQL = "SELECT * FROM VW_DiscountReceivedLedger;";
            }
            else
            {
                this._sDiscountLedgerSQL = "SELECT * FROM VW_DiscountAllowedLedger;";
            }

            #endregion

            // The rule grid starts with no rule rows and the changed label hidden; rules arrive
            // only through LoadCurrentData once a key is chosen, or straight after loading in
            // Overall mode.
            this.dgvGrid.Rows.Clear();
            this.lblFormChangeInfo.Visible = false;
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // The lookup lists are loaded after the form is shown, so the progress loader is
            // visible while queries run.
            this.bgwStartupInit.RunWorkerAsync();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control sees them.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form only when no grid cell is being edited, so the first
                // Escape just cancels the edit.
                if (!this.dgvGrid.IsCurrentCellInEditMode)
                {
                    e.SuppressKeyPress = true;
                    this.Close();
                    return;
                }
            }

            // F10 and Ctrl+S both save, matching the button's "[F10]" caption, and the key press
            // is suppressed so the focused control does not also act on it.
            if ((e.KeyCode == Keys.F10) || (e.KeyCode == Keys.S && e.Control))
            {
                e.SuppressKeyPress = true;
                // Focusing Save first moves focus off the grid, ending any open cell edit before
                // validation reads the cell values.
                cmdSave.Focus();
                cmdSave.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked while the startup worker runs, because its completion handler
            // still writes to this form's controls.
            if (bgwStartupInit.IsBusy)
            {
                e.Cancel = true;
                return;
            }

            // The change label doubles as the unsaved-changes flag for the close prompt.
            if (lblFormChangeInfo.Visible)
            {
                // Any answer other than Yes cancels the close and keeps the unsaved edits on
                // screen.
                if (Msg.AskQuestion("Are you sure to close the form without saving changes?") != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Resizes the virtual product grid to the given row count. The flag makes CellValueNeeded
        /// return empty strings while the rows are cleared and recreated, so resizing does not page
        /// the product cache in for rows that are about to be replaced.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            DataGridView dgv = rcmbProducts.DataGridsObject;
            _bolDoNotReloadProductCacheValue = true;
            dgv.Rows.Clear();
            // Setting RowCount on a virtual-mode grid creates empty rows whose cell values are
            // then asked for through CellValueNeeded when they are drawn.
            dgv.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }

        /// <summary>
        /// Applies the preference font to the form and a bold copy of it to the warning label and
        /// to the percent and amount cells. It runs at load and again whenever the preference
        /// notifier raises ThemeChanged.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font bfFont = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DefaultFont;
            this.Font = bfFont;
            Font rowFont = new Font(bfFont, FontStyle.Bold);
            lblDiscountMasterDisableWarning.Font = rowFont;
            this.colPercent.DefaultCellStyle.Font = rowFont;
            this.colFixedAmount.DefaultCellStyle.Font = rowFont;
        }

        /// <summary>
        /// Builds the virtual product grid's columns from the cache table. Integer and floating
        /// columns are right-aligned, and floating columns are also shown with two decimals. The
        /// row count is the cache's total record count, not the rows currently held in memory.
        /// </summary>
        private void InitProductControl()
        {
            DataGridView dgv = rcmbProducts.DataGridsObject;
            DataTable dtCache = _productCache.CacheDataTable;

            int iColumnCount = dtCache.Columns.Count;
            // The grid's columns mirror the cache table one for one, so the index-based hidden
            // columns set in Form_Load and the column 0 and column 5 reads in the selection
            // handlers all depend on the cache's column order.
            dgv.ColumnCount = iColumnCount;
            // align numeric column 
            // set column alignment
            Type colType;
            for (int i = 0; i < iColumnCount; i++)
            {
                dgv.Columns[i].HeaderText = dtCache.Columns[i].Caption;
                colType = dtCache.Columns[i].DataType;
                if (colType == typeof(int) || colType == typeof(long))
                {
                    dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (colType == typeof(double) || colType == typeof(float))
                {
                    dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns[i].DefaultCellStyle.Format = "0.00";
                }
            }

            SetVirtualProductGridRow(_productCache.TotalRecordExists);

            this.rcmbProducts.applySettings();

            // The check avoids indexing column 0 when the cache table has no columns.
            if (iColumnCount > 0)
            {
                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// Reloads the product cache from its first page, resizes the virtual grid and selects the
        /// first row if there is one.
        /// </summary>
        private void ReloadFirstPageProductCache()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // ReloadCache can change TotalRecordExists, so the virtual grid is resized only
                // after it returns.
                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                // Selecting cell [0, 0] needs at least one row; with an empty cache the grid is
                // left with no selection.
                if (_productCache.TotalRecordExists > 0)
                {
                    rcmbProducts.DataGridsObject[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Only the inner exception is logged, and only when there is one; the outer
                // message has already been shown to the user.
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Throws when no product groups exist, so a group-keyed rule cannot be set up;
        /// RunWorkerCompleted shows the message.
        /// </summary>
        private void InitProductGroupControl()
        {
            if (_dtProductGroupCache.Rows.Count == 0)
            {
                throw new Exception("No Product Group found\r\nPlease add some Product Group before configuring discount setting");
            }

            // Binding the table lets the grid build its columns from the query, giving the name in
            // column 0 and the id in column 1, the positions the selection handler reads.
            DataGridView dgv = this.rcmbProductGroup.DataGridsObject;
            dgv.DataSource = _dtProductGroupCache;
            DGVUtil.AlignFormatNumericColumn(dgv);
            dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Same check and binding as InitProductGroupControl, for the category list. An empty table
        /// throws; from RunWorkerCompleted the message reaches the loader, and from the options
        /// button it shows as an error box.
        /// </summary>
        private void InitProductCategoryControl()
        {
            if (_dtProductCategoryCache.Rows.Count == 0)
            {
                throw new Exception("No Product Category found\r\nPlease add some Product Category before configuring discount setting");
            }

            DataGridView dgv = this.rcmbProductCategory.DataGridsObject;
            dgv.DataSource = _dtProductCategoryCache;
            DGVUtil.AlignFormatNumericColumn(dgv);
            dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Builds the party query from the party combo's current filter option. An empty filter or
        /// "All" lists every party except those typed N/A; otherwise only the chosen type is
        /// listed.
        /// </summary>
        private string GetPartySQL()
        {
            // prepare sql
            string sWhere = rcmbParty.getSelectedFilter();
            // For example, choosing Creditor gives SELECT * FROM VW_Party WHERE [Type] =
            // N'Creditor', while All or no filter gives SELECT * FROM VW_Party WHERE [Type] <>
            // N'N/A'.
            if (sWhere.Length == 0 || sWhere == "All")
            {
                sWhere = " WHERE [Type] <> N'N/A'";
            }
            else
            {
                sWhere = " WHERE [Type] = N'" + sWhere + "'";
            }

            return "SELECT * FROM VW_Party" + sWhere;
        }

        /// <summary>
        /// Unlike the group and category lists, an empty party list is not rejected here.
        /// </summary>
        private void InitPartyControl()
        {
            DataGridView dgv = this.rcmbParty.DataGridsObject;
            dgv.DataSource = _dtPartyCache;
            DGVUtil.AlignFormatNumericColumn(dgv);
            // Columns are addressed through DGVPartyList, so these indexes rely on the column
            // order of VW_Party.
            dgv.Columns[DGVPartyList.PartyName].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The name column fills the spare width but never shrinks below 60 pixels when the
            // popup is narrow.
            dgv.Columns[DGVPartyList.PartyName].MinimumWidth = 60;
        }

        /// <summary>
        /// Like the group and category lists, an empty party category table throws, so a rule keyed
        /// by party category cannot be set up until one exists.
        /// </summary>
        private void InitPartyCategoryControl()
        {
            if (_dtPartyCategoryCache.Rows.Count == 0)
            {
                throw new Exception("No Party Category found\r\nPlease add some Party Category before configuring discount setting");
            }

            DataGridView dgv = this.rcmbPartyCategory.DataGridsObject;
            dgv.DataSource = _dtPartyCategoryCache;
            DGVUtil.AlignFormatNumericColumn(dgv);
            dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Rebuilds the rule grid for the selected key. It collects one filter per key column,
        /// returns early with an empty grid when a required selector has no usable id, reads the
        /// matching rows from the operation's table and writes them into the grid as text and
        /// ledger items. Unsaved grid edits are dropped, and a normal exit leaves the form marked
        /// unchanged.
        /// </summary>
        private void LoadCurrentData()
        {
            // Clearing the rows raises RowsRemoved, which marks the form changed; the two lines
            // after this undo that before any filter is checked.
            dgvGrid.Rows.Clear();

            this.lblFormChangeInfo.Visible = false;
            this.cmdSave.Enabled = false;

            // lID carries each parsed id into its filter text and is reused for every key in turn.
            long lID = 0;
            List<string> whereList = new List<string>();

            #region "Validate Form Data"

            if (_bolPartyReq)
            {
                if (!long.TryParse(rcmbParty.Text2, out lID) || lID <= 0)
                {
                    // A required key without a valid positive id leaves the grid empty without any
                    // message. Validation warnings come only from ValidateFormInput on save.
                    return;
                }
            }

            // Every key column is filtered, and unused ones are filtered with IS NULL. This keeps
            // rules saved under a broader or different mode out of the grid. For example, Party
            // mode with party 5 gives iPartyLedgerID = 5 AND iItemCode IS NULL AND iPartySGroupID
            // IS NULL AND iPGroupCode IS NULL AND iSGroupCode IS NULL.
            if (_bolPartyReq)
            {
                whereList.Add(string.Format("(iPartyLedgerID = {0})", lID));
            }
            else
            {
                whereList.Add("(iPartyLedgerID IS NULL)");
            }

            // The party id in lID is already in the where list, so the variable is cleared and
            // reused for the product id.
            lID = 0;
            if (_bolProductReq)
            {
                if (!long.TryParse(rcmbProducts.Text2, out lID) || lID <= 0)
                {
                    return;
                }
            }

            if (_bolProductReq)
            {
                whereList.Add(string.Format("(iItemCode = {0})", lID));
            }
            else
            {
                whereList.Add("(iItemCode IS NULL)");
            }

            // Category and group ids only have to parse as numbers; unlike party and product, they
            // are not checked to be positive.
            if (_bolPartyCategoryReq)
            {
                if (rcmbPartyCategory.Text2.Length == 0 || !long.TryParse(rcmbPartyCategory.Text2, out lID))
                {
                    return;
                }
                whereList.Add(string.Format("(iPartySGroupID = {0})", lID));
            }
            else
            {
                whereList.Add("(iPartySGroupID IS NULL)");
            }

            if (_bolProdGroupReq)
            {
                if (rcmbProductGroup.Text2.Length == 0 || !long.TryParse(rcmbProductGroup.Text2, out lID))
                {
                    return;
                }
                whereList.Add(string.Format("(iPGroupCode = {0})", lID));
            }
            else
            {
                whereList.Add("(iPGroupCode IS NULL)");
            }

            if (_bolProdCategoryReq)
            {
                if (rcmbProductCategory.Text2.Length == 0 || !long.TryParse(rcmbProductCategory.Text2, out lID))
                {
                    return;
                }
                whereList.Add(string.Format("(iSGroupCode = {0})", lID));
            }
            else
            {
                whereList.Add("(iSGroupCode IS NULL)");
            }

            #endregion

            // This uses the same enum-derived table name as cmdSave_Click, so reading and saving
            // stay on the same table.
            string sTableName = this._formOperation.ToString() + "DiscountMaster";

            // Rows are read back in start-date order, so the grid lists the dated rules
            // chronologically.
            string sSQL = string.Format("SELECT dteStartDate, " +
                                        "       dPercent, " +
                                        "       dAmount, " +
                                        "       iDiscountLedgerID, " +
                                        "       vBasedOn " +
                                        "FROM   {0} ", sTableName);
            if (whereList.Count > 0)
            {
                // The filters are joined with AND in the fixed order party, product, party
                // category, product group, product category. For example, Product mode with
                // product 12 gives WHERE (iPartyLedgerID IS NULL) AND (iItemCode = 12) AND
                // (iPartySGroupID IS NULL) AND (iPGroupCode IS NULL) AND (iSGroupCode IS NULL).
                sSQL += "WHERE " + whereList[0];
                for (int i = 1; i < whereList.Count; i++)
                {
                    sSQL += " AND " + whereList[i];
                }
            }
            sSQL += " ORDER BY dteStartDate;";

            // get discount rows
            DataTable dt;
            using (DBH dbh = new DBH(true))
            {
                dt = dbh.GetInitedDataTableObject(sSQL, true);
            }

            if (dt.Rows.Count > 0)
            {
                int iMaxRow = dt.Rows.Count;
                // All rows are added before the loop so that every index from 0 to iMaxRow - 1
                // already exists; the grid's blank new row stays after them.
                dgvGrid.Rows.Add(iMaxRow);
                DataGridViewComboBoxCell cmb;
                for (int i = 0; i < iMaxRow; i++)
                {
                    // The date is shown as a short date in the current culture. ValidateFormInput
                    // and the save path parse it back from that text.
                    dgvGrid[colStartDate.Index, i].Value = RUtility.ToDateTime(dt.Rows[i]["dteStartDate"]).ToShortDateString();
                    // The percent cell keeps the value as read from the database, while the amount
                    // is turned into text with two decimals, so 12.5 shows as 12.50.
                    this.dgvGrid[colPercent.Index, i].Value = dt.Rows[i]["dPercent"];
                    this.dgvGrid[colFixedAmount.Index, i].Value = Convert.ToDouble(dt.Rows[i]["dAmount"]).ToString("0.00");

                    cmb = this.dgvGrid[colLedger.Index, i] as DataGridViewComboBoxCell;

                    // sSQL is reused here to hold the ledger id text. An empty string means a NULL
                    // ledger, which is shown as the first (cash discount) item.
                    sSQL = dt.Rows[i]["iDiscountLedgerID"].ToString().Trim();
                    if (sSQL.Length > 0)
                    {
                        // Setting this cell needs colLedger.Items to be filled first. That is why
                        // InitGridDiscountLedger runs before any call to LoadCurrentData in
                        // RunWorkerCompleted.
                        cmb.Value = DGVUtil.GetMyItemFromCollection(cmb.Items, Convert.ToInt64(sSQL));
                    }
                    else
                    {
                        cmb.Value = cmb.Items[0];
                    }

                    this.dgvGrid[colCalcBase.Index, i].Value = dt.Rows[i]["vBasedOn"].ToString();
                }
            }

            // Filling the cells raises CellValueChanged, which marks the form as changed. Clear
            // that state again so freshly loaded data does not count as unsaved.
            this.lblFormChangeInfo.Visible = false;
            this.cmdSave.Enabled = false;
        }

        /// <summary>
        /// Fills the ledger combo column. "Cash Discount" with id 0 always comes first, followed by
        /// the loaded ledgers, with column 0 of the ledger view read as the id and column 1 as the
        /// name.
        /// </summary>
        private void InitGridDiscountLedger()
        {
            // With no null display value, an empty ledger cell shows blank instead of defaulting
            // to cash discount.
            colLedger.DefaultCellStyle.NullValue = null;
            MyItem itm = new MyItem("Cash Discount", 0);
            colLedger.Items.Clear();
            colLedger.Items.Add(itm);

            for (int i = 0; i < this._dtDiscountLedgerCache.Rows.Count; i++)
            {
                // For example, a ledger row with 15 in column 0 and "Discount Allowed" in column 1
                // becomes the item "Discount Allowed" with id 15. The id is what LoadCurrentData
                // matches stored ledger ids against and what save writes back.
                itm = new MyItem(this._dtDiscountLedgerCache.Rows[i][1].ToString(), Convert.ToInt64(this._dtDiscountLedgerCache.Rows[i][0]));
                colLedger.Items.Add(itm);
            }
        }

        /// <summary>
        /// Checks that every key required by the mode is selected and returns the key ids for
        /// saving. Keys not used by the mode stay DBNull. Party and product ids must be positive
        /// numbers; category and group ids are passed on as the selected text.
        /// </summary>
        private bool ValidateFormInput(out object oPartyID, out object oProductID, out object oPartyCategoryID, out object oProductGroupID, out object oProductCategoryID)
        {
            long lID = 0;
            oPartyID = DBNull.Value;
            oProductID = DBNull.Value;
            oPartyCategoryID = DBNull.Value;
            oProductGroupID = DBNull.Value;
            oProductCategoryID = DBNull.Value;

            #region "validate form input"

            if (_bolPartyReq)
            {
                if (!long.TryParse(rcmbParty.Text2, out lID) || lID <= 0)
                {
                    Msg.ShowWarning("You must select Party");
                    this.rcmbParty.Select();
                    return false;
                }
            }

            // lID still holds the parsed party id here, because the product parse below has not
            // run yet.
            if (_bolPartyReq)
            {
                oPartyID = lID;
            }

            lID = 0;
            if (_bolProductReq)
            {
                if (!long.TryParse(rcmbProducts.Text2, out lID) || lID <= 0)
                {
                    Msg.ShowWarning("You must select " + WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductNameLabel);
                    this.rcmbProducts.Select();
                    return false;
                }
            }

            if (_bolProductReq)
            {
                oProductID = lID;
            }

            if (_bolPartyCategoryReq)
            {
                if (rcmbPartyCategory.Text2.Length == 0)
                {
                    Msg.ShowWarning("You must select Party Category");
                    this.rcmbPartyCategory.Select();
                    return false;
                }
                oPartyCategoryID = rcmbPartyCategory.Text2;
            }

            if (_bolProdGroupReq)
            {
                if (rcmbProductGroup.Text2.Length == 0)
                {
                    Msg.ShowWarning("You must select Product Group");
                    this.rcmbProductGroup.Select();
                    return false;
                }
                oProductGroupID = rcmbProductGroup.Text2;
            }

            if (_bolProdCategoryReq)
            {
                if (rcmbProductCategory.Text2.Length == 0)
                {
                    Msg.ShowWarning("You must select Product Category");
                    this.rcmbProductCategory.Select();
                    return false;
                }
                oProductCategoryID = rcmbProductCategory.Text2;
            }

            // Validates each rule row and stops at the first invalid cell, selecting it for the
            // user.
            if (this.dgvGrid.Rows.Count - 1 > 0)
            {
                DataGridViewCell cel;
                double dPercent;
                double dAmount;
                DateTime dte;
                // NewRowIndex is the blank entry row, so it is excluded from validation, just as
                // it is from saving.
                for (int i = 0; i < this.dgvGrid.NewRowIndex; i++)
                {
                    cel = this.dgvGrid[colStartDate.Index, i];
                    if (!DateTime.TryParse(MyCore.Trim(cel.Value), out dte))
                    {
                        Msg.ShowWarning("Discount start date is not valid");
                        this.dgvGrid.Select();
                        cel.Selected = true;
                        return false;
                    }

                    dPercent = 0;
                    cel = this.dgvGrid[colPercent.Index, i];
                    // Percent and amount must both parse as non-negative numbers; for example "-5"
                    // or "abc" stops here with the offending cell selected.
                    if (!double.TryParse(MyCore.Trim(cel.Value), out dPercent) || dPercent < 0)
                    {
                        Msg.ShowWarning("Discount percent is not valid");
                        this.dgvGrid.Select();
                        cel.Selected = true;
                        return false;
                    }

                    dAmount = 0;
                    cel = this.dgvGrid[colFixedAmount.Index, i];
                    if (!double.TryParse(MyCore.Trim(cel.Value), out dAmount) || dAmount < 0)
                    {
                        Msg.ShowWarning("Discount fixed amount is not valid");
                        this.dgvGrid.Select();
                        cel.Selected = true;
                        return false;
                    }

                    // A rule carries either a percent or a fixed amount, never both. Both being
                    // zero passes this check.
                    if (dPercent != 0 && dAmount != 0)
                    {
                        Msg.ShowWarning("Only discount percent or amount can have non-zero positive value");
                        this.dgvGrid.Select();
                        cel.Selected = true;
                        return false;
                    }

                    cel = this.dgvGrid[colLedger.Index, i];
                    // colLedger.NullValue is null, so a row whose ledger was never chosen fails
                    // here. Cash discount has to be picked explicitly.
                    if (cel.Value == null)
                    {
                        Msg.ShowWarning("You must select cash discount option or any listed discount ledger");
                        this.dgvGrid.Select();
                        cel.Selected = true;
                        return false;
                    }

                    cel = this.dgvGrid[colCalcBase.Index, i];
                    // colCalcBase.NullValue is the first base, so an untouched base cell formats
                    // to that default.
                    if (cel.FormattedValue == null)
                    {
                        Msg.ShowWarning("You must select discount calculation base");
                        this.dgvGrid.Select();
                        cel.Selected = true;
                        return false;
                    }
                }
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Preselects the current product in the virtual list before opening the popup. Column 5
        /// holds the product id, the same cell copied into Text2 on selection. If the id is not at
        /// the expected row, the first row is selected instead.
        /// </summary>
        private void rcmbProducts_Enter(object sender, EventArgs e)
        {
            try
            {
                if (rcmbProducts.Text2.Length > 0)
                {
                    // The result is used as a row index in the virtual grid, with a negative value
                    // meaning the id was not found.
                    int ivRowIndex = _productCache.GetRowSL("PID", rcmbProducts.Text2);
                    DataGridView gvProduct = rcmbProducts.DataGridsObject;
                    if (ivRowIndex >= 0)
                    {
                        if (ivRowIndex < gvProduct.RowCount)
                        {
                            // Reading the cell raises CellValueNeeded, which pages the cache in
                            // for that row; comparing its id with Text2 confirms the row really
                            // holds the selected product before it is selected.
                            if (gvProduct[5, ivRowIndex].Value.ToString() == rcmbProducts.Text2)
                            {
                                gvProduct[0, ivRowIndex].Selected = true;
                            }
                            else
                            {
                                gvProduct[0, 0].Selected = true;
                            }
                        }
                        else
                        {
                            // The found row lies beyond the rows the grid currently has, so reload
                            // the cache and resize the grid before reading that row.
                            _productCache.ReloadCache();
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                            if (gvProduct[5, ivRowIndex].Value.ToString() == rcmbProducts.Text2)
                            {
                                gvProduct[0, ivRowIndex].Selected = true;
                            }
                            else
                            {
                                gvProduct[0, 0].Selected = true;
                            }
                        }
                    }
                    else if (gvProduct.RowCount > 0)
                    {
                        gvProduct[0, 0].Selected = true;
                    }
                }
                // The popup opens whether or not a row was preselected; with an empty Text2 the
                // grid keeps whatever selection it had.
                rcmbProducts.ShowSelectionPopup();
            }
            catch (Exception ex)
            {
                // Errors here are logged but not shown, so entering the selector never brings up a
                // message box.
                StringBuilder sbExceptMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExceptMsg.AppendLine();
                    sbExceptMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExceptMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Down opens the list the same way as entering the control; Enter moves focus to the next
        /// control inside the entry group. Both keys are suppressed so the combo does not also
        /// handle them.
        /// </summary>
        private void rcmbProducts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                rcmbProducts_Enter(sender, (EventArgs)e);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                e.SuppressKeyPress = true;
            }
        }

        private void rcmbProducts_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (rcmbProducts.DataGridsObject.RowCount >= 1)
                {
                    // Column 0 is the displayed product name and column 5 the id, matching the
                    // lookup in rcmbProducts_Enter.
                    string str = MyCore.Trim(rcmbProducts.DataGridsObject.SelectedRows[0].Cells[0].Value);
                    if (str.Length != 0)
                    {
                        // Text1 holds the shown product name and Text2 the id that LoadCurrentData
                        // and ValidateFormInput parse.
                        rcmbProducts.Text1 = str;
                        str = MyCore.Trim(rcmbProducts.DataGridsObject.SelectedRows[0].Cells[5].Value);
                        rcmbProducts.Text2 = str;
                        // Choosing a key value reloads the rules for the new selection and
                        // discards any unsaved grid edits.
                        LoadCurrentData();
                        // Focus moves on after the rules are loaded, so keyboard entry continues
                        // to the next selector or to the grid.
                        gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                    }
                    else
                    {
                        rcmbProducts.Text1 = "";
                        rcmbProducts.Text2 = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                // The search box is cleared and hidden whether or not a product was chosen, so the
                // next popup starts with an empty search.
                Cursor.Current = Cursors.Default;
                rcmbProducts.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbProducts.SearchTextBox.Text = "";
                rcmbProducts.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// The options button reloads the product cache from its first page and then puts focus on
        /// the product list.
        /// </summary>
        private void rcmbProducts_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            ReloadFirstPageProductCache();
            rcmbProducts.DataGridsObject.Select();
        }

        private void rcmbProducts_RComboBoxVirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            try
            {
                // A non-negative index means the search repositioned the cache, so the virtual row
                // count is refreshed before the match is reported back to the control.
                int rowIndex = this._productCache.SearchDatabase(e.SearchColumnName, e.SearchText, e.PatternSearch);
                if (rowIndex >= 0)
                {
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                }
                // The EOF flag and the found row are handed back through the event arguments for
                // the combo to act on; a negative index leaves the grid size unchanged.
                e.SearchResultContainsEOFRow = this._productCache.IncludeEOFRow;
                e.FoundResultRowIndex = rowIndex;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbExceptMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExceptMsg.AppendLine();
                    sbExceptMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExceptMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Virtual-mode cell source for the product list. LoadCachePage makes sure the page holding
        /// the grid row is in CacheDataTable and returns that row's position within the page.
        /// Errors are only logged, so a failed page leaves the cell blank rather than interrupting
        /// painting.
        /// </summary>
        private void rcmbProducts_DataGridsObject_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Set by SetVirtualProductGridRow while the row count changes.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }

                // LoadCachePage is called for every cell request, including each column of the
                // same row, so it is asked for the same page many times while a screen is drawn.
                int rowPosition = _productCache.LoadCachePage(e.RowIndex);
                DataTable dtSource = _productCache.CacheDataTable;
                if (dtSource.Rows.Count > 0)
                {
                    e.Value = dtSource.Rows[rowPosition][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbExceptMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExceptMsg.AppendLine();
                    sbExceptMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExceptMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbParty_RComboBoxFilterOptionClicked(object sender, WELMERIO.Controls.Custom.FilterOption e)
        {
            try
            {
                // Changing the filter option rebuilds the party query and reloads the list
                // synchronously on the UI thread.
                this._sPartySQL = GetPartySQL();
                using (DBH dbh = new DBH(true))
                {
                    this._dtPartyCache = dbh.GetInitedDataTableObject(this._sPartySQL, true);
                }

                // The party list is rebound only; the chosen party in Text1 and Text2 and the
                // rules in the grid are left as they were.
                this.InitPartyControl();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// When a party is already chosen, its row is found by matching Text2 against the ID column
        /// and selected before the popup opens.
        /// </summary>
        private void rcmbParty_Enter(object sender, EventArgs e)
        {
            if (rcmbParty.Text2.Length > 0)
            {
                DGVUtil.SetSelectedDGVRow(rcmbParty.DataGridsObject, rcmbParty.Text2, DGVPartyList.ID);
            }
            rcmbParty.ShowSelectionPopup();
        }

        /// <summary>
        /// Same Down and Enter handling as the product selector.
        /// </summary>
        private void rcmbParty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                rcmbParty_Enter(sender, (EventArgs)e);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The party name and id are read through the DGVPartyList positions, column 0 and column
        /// 4, rather than the fixed 0 and 5 used for products.
        /// </summary>
        private void rcmbParty_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (rcmbParty.DataGridsObject.RowCount >= 1)
                {
                    string str = MyCore.Trim(rcmbParty.DataGridsObject.SelectedRows[0].Cells[DGVPartyList.PartyName].Value);
                    if (str.Length != 0)
                    {
                        rcmbParty.Text1 = str;
                        str = MyCore.Trim(rcmbParty.DataGridsObject.SelectedRows[0].Cells[DGVPartyList.ID].Value);
                        rcmbParty.Text2 = str;
                        LoadCurrentData();

                        gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                    }
                    else
                    {
                        rcmbParty.Text1 = "";
                        rcmbParty.Text2 = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                rcmbParty.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbParty.SearchTextBox.Text = "";
                rcmbParty.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// Same reload as a filter change, followed by moving focus to the party list; that focus
        /// move happens even when the reload failed.
        /// </summary>
        private void rcmbParty_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            try
            {
                this._sPartySQL = GetPartySQL();
                using (DBH dbh = new DBH(true))
                {
                    this._dtPartyCache = dbh.GetInitedDataTableObject(this._sPartySQL, true);
                }

                this.InitPartyControl();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            rcmbParty.DataGridsObject.Select();
        }

        private void rcmbProductCategory_Enter(object sender, EventArgs e)
        {
            if (rcmbProductCategory.Text2.Length > 0)
            {
                // DGVPartyList.Ledger is 1, which here is simply the ID column position of the
                // category query, not a party column.
                DGVUtil.SetSelectedDGVRow(rcmbProductCategory.DataGridsObject, rcmbProductCategory.Text2, DGVPartyList.Ledger);
            }
            rcmbProductCategory.ShowSelectionPopup();
        }

        /// <summary>
        /// Same Down and Enter handling as the product selector.
        /// </summary>
        private void rcmbProductCategory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                rcmbProductCategory_Enter(sender, (EventArgs)e);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Column 0 is the category name and column 1 its id, matching the order of the category
        /// query.
        /// </summary>
        private void rcmbProductCategory_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (rcmbProductCategory.DataGridsObject.RowCount >= 1)
                {
                    string str = MyCore.Trim(rcmbProductCategory.DataGridsObject.SelectedRows[0].Cells[0].Value);
                    if (str.Length != 0)
                    {
                        rcmbProductCategory.Text1 = str;
                        str = MyCore.Trim(rcmbProductCategory.DataGridsObject.SelectedRows[0].Cells[1].Value);
                        rcmbProductCategory.Text2 = str;
                        LoadCurrentData();
                        gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                    }
                    else
                    {
                        rcmbProductCategory.Text1 = "";
                        rcmbProductCategory.Text2 = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                rcmbProductCategory.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbProductCategory.SearchTextBox.Text = "";
                rcmbProductCategory.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// The category list is queried again and rebound; an empty result throws from
        /// InitProductCategoryControl and shows as an error box, and focus still moves to the list.
        /// </summary>
        private void rcmbProductCategory_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            try
            {
                using (DBH dbh = new DBH(true))
                {
                    this._dtProductCategoryCache = dbh.GetInitedDataTableObject(this._sProductCategorySQL, true);
                }

                this.InitProductCategoryControl();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            rcmbProductCategory.DataGridsObject.Select();
        }

        /// <summary>
        /// Preselects the current group before opening the popup, in the same way as the category
        /// selector.
        /// </summary>
        private void rcmbProductGroup_Enter(object sender, EventArgs e)
        {
            if (rcmbProductGroup.Text2.Length > 0)
            {
                // Index 1 is the ID column of the product group query.
                DGVUtil.SetSelectedDGVRow(rcmbProductGroup.DataGridsObject, rcmbProductGroup.Text2, DGVPartyList.Ledger);
            }
            rcmbProductGroup.ShowSelectionPopup();
        }

        /// <summary>
        /// Same Down and Enter handling as the product selector.
        /// </summary>
        private void rcmbProductGroup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                rcmbProductGroup_Enter(sender, (EventArgs)e);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Column 0 is the group name and column 1 its id, matching the order of the group query.
        /// </summary>
        private void rcmbProductGroup_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (rcmbProductGroup.DataGridsObject.RowCount >= 1)
                {
                    string str = MyCore.Trim(rcmbProductGroup.DataGridsObject.SelectedRows[0].Cells[0].Value);
                    if (str.Length != 0)
                    {
                        rcmbProductGroup.Text1 = str;
                        str = MyCore.Trim(rcmbProductGroup.DataGridsObject.SelectedRows[0].Cells[1].Value);
                        rcmbProductGroup.Text2 = str;
                        LoadCurrentData();
                        gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                    }
                    else
                    {
                        rcmbProductGroup.Text1 = "";
                        rcmbProductGroup.Text2 = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                rcmbProductGroup.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbProductGroup.SearchTextBox.Text = "";
                rcmbProductGroup.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// The group list is queried again and rebound; an empty result throws from
        /// InitProductGroupControl and shows as an error box.
        /// </summary>
        private void rcmbProductGroup_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            try
            {
                using (DBH dbh = new DBH(true))
                {
                    this._dtProductGroupCache = dbh.GetInitedDataTableObject(this._sProductGroupSQL, true);
                }

                this.InitProductGroupControl();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            rcmbProductGroup.DataGridsObject.Select();
        }

        /// <summary>
        /// Preselects the current party category before opening the popup, in the same way as the
        /// other category selectors.
        /// </summary>
        private void rcmbPartyCategory_Enter(object sender, EventArgs e)
        {
            if (rcmbPartyCategory.Text2.Length > 0)
            {
                // Index 1 is the ID column of the party category query.
                DGVUtil.SetSelectedDGVRow(rcmbPartyCategory.DataGridsObject, rcmbPartyCategory.Text2, DGVPartyList.Ledger);
            }
            rcmbPartyCategory.ShowSelectionPopup();
        }

        /// <summary>
        /// Same Down and Enter handling as the product selector.
        /// </summary>
        private void rcmbPartyCategory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                rcmbPartyCategory_Enter(sender, (EventArgs)e);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Column 0 is the party category name and column 1 its id, matching the order of the party
        /// category query.
        /// </summary>
        private void rcmbPartyCategory_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (rcmbPartyCategory.DataGridsObject.RowCount >= 1)
                {
                    string str = MyCore.Trim(rcmbPartyCategory.DataGridsObject.SelectedRows[0].Cells[0].Value);
                    if (str.Length != 0)
                    {
                        rcmbPartyCategory.Text1 = str;
                        str = MyCore.Trim(rcmbPartyCategory.DataGridsObject.SelectedRows[0].Cells[1].Value);
                        rcmbPartyCategory.Text2 = str;
                        LoadCurrentData();
                        gbEntryForm.SelectNextControl(ActiveControl, true, true, true, false);
                    }
                    else
                    {
                        rcmbPartyCategory.Text1 = "";
                        rcmbPartyCategory.Text2 = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                rcmbPartyCategory.SetSearchMessage("", System.Drawing.Color.Blue);
                rcmbPartyCategory.SearchTextBox.Text = "";
                rcmbPartyCategory.SearchTextBox.Visible = false;
            }
        }

        /// <summary>
        /// The party category list is queried again and rebound; an empty result throws from
        /// InitPartyCategoryControl and shows as an error box.
        /// </summary>
        private void rcmbPartyCategory_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            try
            {
                using (DBH dbh = new DBH(true))
                {
                    this._dtPartyCategoryCache = dbh.GetInitedDataTableObject(this._sPartyCategorySQL, true);
                }

                this.InitPartyCategoryControl();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            rcmbPartyCategory.DataGridsObject.Select();
        }

        /// <summary>
        /// Every cell validation in the rule grid is passed to MyItem.ResolveDGVMyItemComboIssue;
        /// the ledger column is the one whose values are MyItem objects.
        /// </summary>
        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        /// <summary>
        /// New rows start with 0.00 percent and amount. Rows added by LoadCurrentData get these
        /// defaults too, before the stored values overwrite them.
        /// </summary>
        private void dgvGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int iRow = e.RowIndex;
            this.dgvGrid.Rows[iRow].Cells[this.colPercent.Index].Value = "0.00";
            this.dgvGrid.Rows[iRow].Cells[this.colFixedAmount.Index].Value = "0.00";
        }

        /// <summary>
        /// Normalises a typed start date through RUtility.GetValidDate and shows it as a short
        /// date. A blank entry becomes null, which then fails validation on save.
        /// </summary>
        private void dgvGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == this.colStartDate.Index)
            {
                DataGridViewCell cel = this.dgvGrid[e.ColumnIndex, e.RowIndex];
                string sStartDate = MyCore.Trim(cel.Value);
                if (sStartDate.Length > 0)
                {
                    DateTime dteStartDate = RUtility.GetValidDate(sStartDate);
                    cel.Value = dteStartDate.ToShortDateString();
                }
                else
                {
                    cel.Value = null;
                }
            }
        }

        private void dgvGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the current row after confirmation, but not while a cell is being
            // edited and not on the blank new row. Mono's grid can take the focus with no current
            // cell (.NET's makes the first one current).
            if (e.KeyCode == Keys.Delete && !this.dgvGrid.IsCurrentCellInEditMode && this.dgvGrid.CurrentRow != null && this.dgvGrid.CurrentRow.Index != this.dgvGrid.NewRowIndex)
            {
                if (Msg.AskQuestion("Are you sure to delete the current row?") == DialogResult.Yes)
                {
                    e.SuppressKeyPress = true;
                    // Removing the row raises RowsRemoved, which marks the form changed and
                    // enables Save, so the deletion reaches the table only on the next save.
                    this.dgvGrid.Rows.Remove(this.dgvGrid.CurrentRow);
                }
            }
            else if (this.cmdSave.Enabled)
            {
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
                {
                    // Tab or Enter on an empty date in the new row jumps to Save instead of
                    // starting another row. This only happens once something has changed.
                    if (this.dgvGrid.CurrentCell != null && this.dgvGrid.CurrentCell.RowIndex == this.dgvGrid.NewRowIndex && this.dgvGrid.CurrentCell.ColumnIndex == this.colStartDate.Index)
                    {
                        if (this.dgvGrid.CurrentCell.Value == null || this.dgvGrid.CurrentCell.Value.ToString().Length == 0)
                        {
                            e.SuppressKeyPress = true;
                            this.cmdSave.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any edit or row removal marks the form as changed and enables Save.
        /// </summary>
        private void dgvGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.lblFormChangeInfo.Visible = true;
            this.cmdSave.Enabled = true;
        }

        private void dgvGrid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.lblFormChangeInfo.Visible = true;
            this.cmdSave.Enabled = true;
        }

        /// <summary>
        /// Closing goes through Form_FormClosing, so the unsaved-changes prompt and the block while
        /// the worker is busy apply here too.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the grid's rules for the selected key. It validates first, builds one
        /// parameterised DELETE for the key and one INSERT per rule row, and hands them all to
        /// ExecuteNonQueriesInTransaction. Errors from building or running the commands are shown
        /// and logged.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                object oPartyID, oProductID, oPartyCategoryID, oProductGroupID, oProductCategoryID;
                if (!ValidateFormInput(out oPartyID, out oProductID, out oPartyCategoryID, out oProductGroupID, out oProductCategoryID))
                {
                    return;
                }

                int iMaxRow = this.dgvGrid.Rows.Count;
                StringBuilder cmdText = new StringBuilder();
                // Saving replaces the whole rule set for the selected key. All existing rows are
                // deleted and the grid rows reinserted in one transaction, so any rule removed
                // from the grid disappears from the table.
                cmdText.Append("DELETE FROM ");
                // The table name comes from the enum name, giving PurchaseDiscountMaster or
                // SaleDiscountMaster. Renaming an Operation member changes the table this form
                // reads and writes.
                cmdText.Append(this._formOperation.ToString());
                cmdText.AppendLine("DiscountMaster WHERE ");
                // A key column that is not part of the current mode is matched with IS NULL,
                // because comparing with = NULL matches no row in SQL. Every parameter is still
                // added below, whether or not the text refers to it.
                cmdText.AppendFormat("iPartyLedgerID {0} AND ", oPartyID == DBNull.Value ? "IS NULL" : "= @iPartyLedgerID");
                cmdText.AppendFormat("iItemCode {0} AND ", oProductID == DBNull.Value ? "IS NULL" : "= @iItemCode");
                cmdText.AppendFormat("iPartySGroupID {0} AND ", oPartyCategoryID == DBNull.Value ? "IS NULL" : "= @iPartySGroupID");
                cmdText.AppendFormat("iPGroupCode {0} AND ", oProductGroupID == DBNull.Value ? "IS NULL" : "= @iPGroupCode");
                cmdText.AppendFormat("iSGroupCode {0};", oProductCategoryID == DBNull.Value ? "IS NULL" : "= @iSGroupCode");

                string sSQL = cmdText.ToString();
                // The command array holds one DELETE plus one INSERT per entered row. Rows.Count
                // includes the blank new row, so the array length works out exactly. For example,
                // 3 rules plus the new row gives Rows.Count 4: a delete at index 0 and inserts at
                // 1 to 3. With only the new row, the array holds just the delete, and saving
                // clears every rule for this key.
                System.Data.SqlClient.SqlCommand[] sqlCmds = new System.Data.SqlClient.SqlCommand[iMaxRow];
                // For example, Party mode with party 5 gives DELETE FROM SaleDiscountMaster WHERE
                // iPartyLedgerID = @iPartyLedgerID AND iItemCode IS NULL AND iPartySGroupID IS
                // NULL AND iPGroupCode IS NULL AND iSGroupCode IS NULL; for a sale, with
                // @iPartyLedgerID bound to 5.
                sqlCmds[0] = new System.Data.SqlClient.SqlCommand(sSQL);
                sqlCmds[0].Parameters.Add("@iPartyLedgerID", System.Data.SqlDbType.BigInt).Value = oPartyID;
                sqlCmds[0].Parameters.Add("@iItemCode", System.Data.SqlDbType.BigInt).Value = oProductID;
                sqlCmds[0].Parameters.Add("@iPartySGroupID", System.Data.SqlDbType.BigInt).Value = oPartyCategoryID;
                sqlCmds[0].Parameters.Add("@iPGroupCode", System.Data.SqlDbType.BigInt).Value = oProductGroupID;
                sqlCmds[0].Parameters.Add("@iSGroupCode", System.Data.SqlDbType.BigInt).Value = oProductCategoryID;

                // Setting Length to 0 empties the builder so it can be reused for the INSERT text.
                cmdText.Length = 0;
                // The column list order differs from the DELETE order. Values are bound by
                // parameter name, so only the names must line up.
                cmdText.AppendFormat("INSERT INTO {0}DiscountMaster (\r\n", this._formOperation.ToString());
                cmdText.AppendLine("   iPartyLedgerID,");
                cmdText.AppendLine("   iItemCode,");
                cmdText.AppendLine("   iPartySGroupID,");
                cmdText.AppendLine("   iSGroupCode,");
                cmdText.AppendLine("   dteStartDate,");
                cmdText.AppendLine("   dPercent,");
                cmdText.AppendLine("   dAmount,");
                cmdText.AppendLine("   iDiscountLedgerID,");
                cmdText.AppendLine("   vBasedOn,");
                cmdText.AppendLine("   iPGroupCode");
                cmdText.AppendLine("   )");
                cmdText.AppendLine("VALUES (");
                cmdText.AppendLine("   @iPartyLedgerID,");
                cmdText.AppendLine("   @iItemCode,");
                cmdText.AppendLine("   @iPartySGroupID,");
                cmdText.AppendLine("   @iSGroupCode,");
                cmdText.AppendLine("   @dteStartDate,");
                cmdText.AppendLine("   @dPercent,");
                cmdText.AppendLine("   @dAmount,");
                cmdText.AppendLine("   @iDiscountLedgerID,");
                cmdText.AppendLine("   @vBasedOn,");
                cmdText.AppendLine("   @iPGroupCode");
                cmdText.AppendLine("   )");
                sSQL = cmdText.ToString();

                // Drop the trailing new row from the loop count so that only real rule rows become
                // INSERT commands.
                iMaxRow = iMaxRow - 1;
                // Inserts fill the array from index 1, after the delete at index 0, so grid row i
                // becomes command i + 1.
                int iCommandArrayIndex = 1;
                object oLedgerID;
                long lID;
                for (int i = 0; i < iMaxRow; i++)
                {
                    sqlCmds[iCommandArrayIndex] = new System.Data.SqlClient.SqlCommand(sSQL);
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@iPartyLedgerID", System.Data.SqlDbType.BigInt).Value = oPartyID;
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@iItemCode", System.Data.SqlDbType.BigInt).Value = oProductID;
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@iPartySGroupID", System.Data.SqlDbType.BigInt).Value = oPartyCategoryID;
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@iPGroupCode", System.Data.SqlDbType.BigInt).Value = oProductGroupID;
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@iSGroupCode", System.Data.SqlDbType.BigInt).Value = oProductCategoryID;
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@dteStartDate", System.Data.SqlDbType.SmallDateTime).Value = RUtility.ToDateTime(this.dgvGrid[colStartDate.Index, i].Value);
                    // Percent and amount are passed as the cell values themselves, whether numbers
                    // loaded from the database or text typed by the user, into Float parameters.
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@dPercent", System.Data.SqlDbType.Float).Value = this.dgvGrid[colPercent.Index, i].Value;
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@dAmount", System.Data.SqlDbType.Float).Value = this.dgvGrid[colFixedAmount.Index, i].Value;
                    // The ledger item with id 0 is the "Cash Discount" entry. It is stored as
                    // NULL, and LoadCurrentData maps a NULL ledger back to that first item.
                    lID = ((MyItem)this.dgvGrid[colLedger.Index, i].Value).MyLong;
                    if (lID == 0)
                    {
                        oLedgerID = DBNull.Value;
                    }
                    else
                    {
                        oLedgerID = lID;
                    }
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@iDiscountLedgerID", System.Data.SqlDbType.BigInt).Value = oLedgerID;
                    // FormattedValue is used rather than Value. An untouched base cell has a null
                    // Value but formats as the column NullValue, which is the first calculation
                    // base, so that default is what gets saved.
                    sqlCmds[iCommandArrayIndex].Parameters.Add("@vBasedOn", System.Data.SqlDbType.NVarChar, 20).Value = this.dgvGrid[colCalcBase.Index, i].FormattedValue;
                    iCommandArrayIndex++;
                }

                using (DBH dbh = new DBH(true))
                {
                    // The changed flag and the Save button are reset only when the transaction
                    // reports success. On failure the unsaved-changes prompt stays active.
                    if (dbh.ExecuteNonQueriesInTransaction(sqlCmds, true))
                    {
                        Msg.ShowInfo("The Discount Master setting is saved successfully");
                        this.lblFormChangeInfo.Visible = false;
                        this.cmdSave.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception the changed label and Save keep their state, so the edits can
                // be saved again.
                Msg.ShowError(ex.Message);
                StringBuilder sbExceptMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbExceptMsg.AppendLine();
                    sbExceptMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbExceptMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Wired to the notifier's ThemeChanged event in the designer; it reapplies the preference
        /// fonts.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// An empty handler here stops the grid from showing its default error dialog, for example
        /// when a loaded base text is not among the combo items.
        /// </summary>
        private void dgvGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #region LoaderBackgroundWorker

        /// <summary>
        /// This runs on a worker thread and only fills caches and builds the product cache. All
        /// control binding waits for RunWorkerCompleted on the UI thread. Only the lists the
        /// current mode needs are queried, but the discount ledger list is always loaded.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(20);
            // The percentages passed to ReportProgress are only loader steps; RunWorkerCompleted
            // adds 95 and 100 after binding.
            bgwStartupInit.ReportProgress(1, "Initializing...");
            // One DBH serves every query in this worker and is disposed when they finish; the
            // product cache provider is also built with it.
            using (DBH dbh = new DBH(true))
            {
                if (this._bolProductReq)
                {
                    System.Threading.Thread.Sleep(20);
                    bgwStartupInit.ReportProgress(10, "Loading " + WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductNameLabel + "...");
                    // The filter text includes the operation name, so only products flagged for
                    // purchase or for sale are listed, for example "PG.bolSale = 1".
                    _productCache = new ProductCacheProvider(dbh, "PG.bol" + _formOperation + " = 1", false);
                }

                if (this._bolPartyReq)
                {
                    System.Threading.Thread.Sleep(20);
                    bgwStartupInit.ReportProgress(30, "Loading Party...");
                    _dtPartyCache = dbh.GetInitedDataTableObject(_sPartySQL, true);
                }

                if (this._bolProdGroupReq)
                {
                    System.Threading.Thread.Sleep(20);
                    bgwStartupInit.ReportProgress(40, "Loading Product Group...");
                    _dtProductGroupCache = dbh.GetInitedDataTableObject(_sProductGroupSQL, true);
                }

                if (this._bolProdCategoryReq)
                {
                    System.Threading.Thread.Sleep(20);
                    bgwStartupInit.ReportProgress(50, "Loading Product Category...");
                    _dtProductCategoryCache = dbh.GetInitedDataTableObject(_sProductCategorySQL, true);
                }

                if (this._bolPartyCategoryReq)
                {
                    System.Threading.Thread.Sleep(20);
                    bgwStartupInit.ReportProgress(60, "Loading Party Category...");
                    _dtPartyCategoryCache = dbh.GetInitedDataTableObject(_sPartyCategorySQL, true);
                }
                System.Threading.Thread.Sleep(20);
                bgwStartupInit.ReportProgress(70, "Loading Discount Ledger...");
                // The ledger view was chosen in Form_Load according to the operation: received for
                // purchase, allowed for sale.
                _dtDiscountLedgerCache = dbh.GetInitedDataTableObject(_sDiscountLedgerSQL, true);
                System.Threading.Thread.Sleep(20);
                bgwStartupInit.ReportProgress(90, "Data cache completed...");
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the loader can be updated directly. UserState carries the step
        /// message passed to ReportProgress.
        /// </summary>
        private void bgwStartupInit_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ldrProgress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. It binds each loaded list in the same order the
        /// worker loaded them, fills the ledger column, loads the rules at once in Overall mode,
        /// then disposes the loader and enables the entry area and the bottom panel.
        /// </summary>
        private void bgwStartupInit_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    // Rethrowing sends any worker failure to the catch below, where it is shown on
                    // the loader.
                    throw e.Error;
                }

                ldrProgress.SetProgress(95, "Loading cache data to the control...");
                if (this._bolProductReq)
                {
                    // The Init*Control methods for group and category lists throw when their table
                    // is empty. The loader then shows that message, and the bottom panel stays
                    // disabled because it is only enabled on success.
                    InitProductControl();
                }

                if (this._bolPartyReq)
                {
                    InitPartyControl();
                }

                if (this._bolProdGroupReq)
                {
                    InitProductGroupControl();
                }

                if (this._bolProdCategoryReq)
                {
                    InitProductCategoryControl();
                }

                if (this._bolPartyCategoryReq)
                {
                    InitPartyCategoryControl();
                }

                // The ledger combo items must exist before LoadCurrentData assigns ledger cells.
                InitGridDiscountLedger();

                // Overall mode selects no key, so no list-selection event would ever load its
                // rules. Its query has every key IS NULL and is run as soon as the lists are
                // ready.
                if (this._formMode == Mode.Overall)
                {
                    LoadCurrentData();
                }

                ldrProgress.SetProgress(100, "Finalizing...");
                // The loader is disposed only on success. After a failure it stays on screen
                // showing the warning.
                ldrProgress.Dispose();
                // The entry area follows the user's privilege again, as in the constructor, while
                // the bottom panel holding Save and Close is enabled for every user.
                this.gbEntryForm.Enabled = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.DiscountMaster);
                this.panBottom.Enabled = true;
            }
            catch (Exception ex)
            {
                ldrProgress.ShowWarningMessage(ex.Message);
            }
            finally
            {
                // This runs on success and on failure, so the form window itself is always
                // re-enabled once loading ends.
                SetFormNativeEnableState(true);
                // Activate brings the form back to the front once its window is enabled again.
                this.Activate();
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for the components created with it, such as the layout panels and the
        /// preference notifier; Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PanelExtended picHeader;
        private GroupBox gbEntryForm;
        private ButtonExtended cmdSave;
        private ButtonExtended cmdClose;
        private PanelExtended pbLogo;
        private TableLayoutPanelExtended tlpTop;
        /// <summary>
        /// The rule grid's five columns are, in order, start date, percent, amount, ledger and
        /// base. Code reaches them through each column object's Index rather than a fixed number.
        /// </summary>
        private RDataGridView dgvGrid;
        private Label lblParty;
        private Label lblProduct;
        private Label lblProductCategory;
        private Label lblPartyCategory;
        private RComboBox rcmbParty;
        private RComboBox rcmbProducts;
        private Label lblFormChangeInfo;
        private Label lblDiscountMasterDisableWarning;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private PanelExtended panBottom;
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        private LoaderProgress ldrProgress;
        private RComboBox rcmbProductCategory;
        private RComboBox rcmbPartyCategory;
        private RComboBox rcmbProductGroup;
        private Label lblProductGroup;
        private DataGridViewTextBoxColumn colStartDate;
        private DataGridViewTextBoxColumn colPercent;
        private DataGridViewTextBoxColumn colFixedAmount;
        private DataGridViewComboBoxColumn colLedger;
        private DataGridViewComboBoxColumn colCalcBase;

        /// <summary>
        /// Disposes the designer container's components before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every selector and label starts hidden, the entry group and bottom
        /// panel start disabled, KeyPreview is on, the product combo runs in virtual mode, and the
        /// selectors sit in a four-column table that Form_Load rearranges for each mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle percentCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle amountCellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountMaster));
            this.gbEntryForm = new GroupBox();
            this.dgvGrid = new RDataGridView();
            this.colStartDate = new DataGridViewTextBoxColumn();
            this.colPercent = new DataGridViewTextBoxColumn();
            this.colFixedAmount = new DataGridViewTextBoxColumn();
            this.colLedger = new DataGridViewComboBoxColumn();
            this.colCalcBase = new DataGridViewComboBoxColumn();
            this.tlpTop = new TableLayoutPanelExtended(this.components);
            this.rcmbProductGroup = new RComboBox();
            this.rcmbPartyCategory = new RComboBox();
            this.rcmbProductCategory = new RComboBox();
            this.rcmbProducts = new RComboBox();
            this.rcmbParty = new RComboBox();
            this.lblParty = new Label();
            this.lblProduct = new Label();
            this.lblProductCategory = new Label();
            this.lblPartyCategory = new Label();
            this.lblProductGroup = new Label();
            this.cmdClose = new ButtonExtended();
            this.panBottom = new PanelExtended(this.components);
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.ldrProgress = new LoaderProgress();
            this.preferenceChangeNotifier = new PreferenceChangeNotifier(this.components);
            this.lblFormChangeInfo = new Label();
            this.cmdSave = new ButtonExtended();
            this.picHeader = new PanelExtended(this.components);
            this.lblDiscountMasterDisableWarning = new Label();
            this.pbLogo = new PanelExtended(this.components);
            this.gbEntryForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrid)).BeginInit();
            this.tlpTop.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.AutoSize = true;
            this.gbEntryForm.Controls.Add(this.dgvGrid);
            this.gbEntryForm.Controls.Add(this.tlpTop);
            this.gbEntryForm.Dock = DockStyle.Fill;
            this.gbEntryForm.Enabled = false;
            this.gbEntryForm.Location = new Point(0, 38);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new Size(634, 259);
            this.gbEntryForm.TabIndex = 1;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // dgvGrid
            // 
            alternatingRowStyle.BackColor = Color.FromArgb(239, 239, 239);
            this.dgvGrid.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgvGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.colStartDate,
            this.colPercent,
            this.colFixedAmount,
            this.colLedger,
            this.colCalcBase});
            this.dgvGrid.Dock = DockStyle.Fill;
            this.dgvGrid.Location = new Point(3, 103);
            this.dgvGrid.Name = "dgvGrid";
            this.dgvGrid.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvGrid.Size = new Size(628, 153);
            this.dgvGrid.TabIndex = 1;
            this.dgvGrid.CellEndEdit += new DataGridViewCellEventHandler(this.dgvGrid_CellEndEdit);
            this.dgvGrid.CellValidating += new DataGridViewCellValidatingEventHandler(this.DGV_MyItemComboIssueResolve_CellValidating);
            this.dgvGrid.CellValueChanged += new DataGridViewCellEventHandler(this.dgvGrid_CellValueChanged);
            this.dgvGrid.DataError += new DataGridViewDataErrorEventHandler(this.dgvGrid_DataError);
            this.dgvGrid.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvGrid_RowsAdded);
            this.dgvGrid.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvGrid_RowsRemoved);
            this.dgvGrid.KeyDown += new KeyEventHandler(this.dgvGrid_KeyDown);
            // 
            // colStartDate
            // 
            this.colStartDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colStartDate.HeaderText = "Start Date";
            this.colStartDate.MaxInputLength = 10;
            this.colStartDate.MinimumWidth = 60;
            this.colStartDate.Name = "colStartDate";
            this.colStartDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colStartDate.ToolTipText = "Discount plan start date";
            this.colStartDate.Width = 60;
            // 
            // colPercent
            // 
            this.colPercent.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            percentCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            percentCellStyle.ForeColor = Color.Teal;
            this.colPercent.DefaultCellStyle = percentCellStyle;
            this.colPercent.HeaderText = "Percent";
            this.colPercent.MaxInputLength = 6;
            this.colPercent.MinimumWidth = 60;
            this.colPercent.Name = "colPercent";
            this.colPercent.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPercent.ToolTipText = "Percentage of discount";
            this.colPercent.Width = 60;
            // 
            // colFixedAmount
            // 
            this.colFixedAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            amountCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            amountCellStyle.ForeColor = Color.ForestGreen;
            this.colFixedAmount.DefaultCellStyle = amountCellStyle;
            this.colFixedAmount.HeaderText = "Amount";
            this.colFixedAmount.MaxInputLength = 17;
            this.colFixedAmount.MinimumWidth = 60;
            this.colFixedAmount.Name = "colFixedAmount";
            this.colFixedAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colFixedAmount.ToolTipText = "Fixed Amount of discount";
            this.colFixedAmount.Width = 60;
            // 
            // colLedger
            // 
            this.colLedger.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colLedger.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colLedger.HeaderText = "Ledger";
            this.colLedger.MinimumWidth = 100;
            this.colLedger.Name = "colLedger";
            this.colLedger.ToolTipText = "Discount Ledger";
            // 
            // colCalcBase
            // 
            this.colCalcBase.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colCalcBase.HeaderText = "Base";
            this.colCalcBase.MinimumWidth = 80;
            this.colCalcBase.Name = "colCalcBase";
            this.colCalcBase.ToolTipText = "Calculation Base";
            this.colCalcBase.Width = 150;
            // 
            // tlpTop
            // 
            this.tlpTop.AutoSize = true;
            this.tlpTop.ColumnCount = 4;
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpTop.Controls.Add(this.rcmbProductGroup, 1, 1);
            this.tlpTop.Controls.Add(this.rcmbPartyCategory, 1, 2);
            this.tlpTop.Controls.Add(this.rcmbProductCategory, 3, 1);
            this.tlpTop.Controls.Add(this.rcmbProducts, 3, 0);
            this.tlpTop.Controls.Add(this.rcmbParty, 1, 0);
            this.tlpTop.Controls.Add(this.lblParty, 0, 0);
            this.tlpTop.Controls.Add(this.lblProduct, 2, 0);
            this.tlpTop.Controls.Add(this.lblProductCategory, 2, 1);
            this.tlpTop.Controls.Add(this.lblPartyCategory, 0, 2);
            this.tlpTop.Controls.Add(this.lblProductGroup, 0, 1);
            this.tlpTop.Dock = DockStyle.Top;
            this.tlpTop.Location = new Point(3, 16);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.Padding = new Padding(0, 0, 0, 3);
            this.tlpTop.RowCount = 3;
            this.tlpTop.RowStyles.Add(new RowStyle());
            this.tlpTop.RowStyles.Add(new RowStyle());
            this.tlpTop.RowStyles.Add(new RowStyle());
            this.tlpTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpTop.Size = new Size(628, 87);
            this.tlpTop.TabIndex = 0;
            // 
            // rcmbProductGroup
            // 
            this.rcmbProductGroup.AutoLayoutPersistChange = true;
            this.rcmbProductGroup.AutoSearchEnabled = true;
            this.rcmbProductGroup.AutoSize = true;
            this.rcmbProductGroup.BorderStyle = BorderStyle.None;
            this.rcmbProductGroup.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbProductGroup.DefaultInvisibleColumns");
            this.rcmbProductGroup.Dock = DockStyle.Fill;
            this.rcmbProductGroup.Location = new Point(97, 31);
            this.rcmbProductGroup.Name = "rcmbProductGroup";
            this.rcmbProductGroup.Padding = new Padding(1);
            this.rcmbProductGroup.ShowDetailsButton = false;
            this.rcmbProductGroup.ShowInsertButton = false;
            this.rcmbProductGroup.Size = new Size(213, 22);
            this.rcmbProductGroup.TabIndex = 5;
            this.rcmbProductGroup.Tag = "";
            this.rcmbProductGroup.TagObject = null;
            this.rcmbProductGroup.TotalFieldsVisible = 1;
            this.rcmbProductGroup.Visible = false;
            this.rcmbProductGroup.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbProductGroup_RComboBoxOptionsButtonClick);
            this.rcmbProductGroup.RComboBoxListSelected += new EventHandler(this.rcmbProductGroup_RComboBoxListSelected);
            this.rcmbProductGroup.Enter += new EventHandler(this.rcmbProductGroup_Enter);
            this.rcmbProductGroup.KeyDown += new KeyEventHandler(this.rcmbProductGroup_KeyDown);
            // 
            // rcmbPartyCategory
            // 
            this.rcmbPartyCategory.AutoLayoutPersistChange = true;
            this.rcmbPartyCategory.AutoSearchEnabled = true;
            this.rcmbPartyCategory.AutoSize = true;
            this.rcmbPartyCategory.BorderStyle = BorderStyle.None;
            this.rcmbPartyCategory.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbPartyCategory.DefaultInvisibleColumns");
            this.rcmbPartyCategory.Dock = DockStyle.Fill;
            this.rcmbPartyCategory.Location = new Point(97, 59);
            this.rcmbPartyCategory.Name = "rcmbPartyCategory";
            this.rcmbPartyCategory.Padding = new Padding(1);
            this.rcmbPartyCategory.ShowDetailsButton = false;
            this.rcmbPartyCategory.ShowInsertButton = false;
            this.rcmbPartyCategory.Size = new Size(213, 22);
            this.rcmbPartyCategory.TabIndex = 9;
            this.rcmbPartyCategory.Tag = "";
            this.rcmbPartyCategory.TagObject = null;
            this.rcmbPartyCategory.TotalFieldsVisible = 1;
            this.rcmbPartyCategory.Visible = false;
            this.rcmbPartyCategory.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbPartyCategory_RComboBoxOptionsButtonClick);
            this.rcmbPartyCategory.RComboBoxListSelected += new EventHandler(this.rcmbPartyCategory_RComboBoxListSelected);
            this.rcmbPartyCategory.Enter += new EventHandler(this.rcmbPartyCategory_Enter);
            this.rcmbPartyCategory.KeyDown += new KeyEventHandler(this.rcmbPartyCategory_KeyDown);
            // 
            // rcmbProductCategory
            // 
            this.rcmbProductCategory.AutoLayoutPersistChange = true;
            this.rcmbProductCategory.AutoSearchEnabled = true;
            this.rcmbProductCategory.AutoSize = true;
            this.rcmbProductCategory.BorderStyle = BorderStyle.None;
            this.rcmbProductCategory.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbProductCategory.DefaultInvisibleColumns");
            this.rcmbProductCategory.Dock = DockStyle.Fill;
            this.rcmbProductCategory.Location = new Point(411, 31);
            this.rcmbProductCategory.Name = "rcmbProductCategory";
            this.rcmbProductCategory.Padding = new Padding(1);
            this.rcmbProductCategory.ShowDetailsButton = false;
            this.rcmbProductCategory.ShowInsertButton = false;
            this.rcmbProductCategory.Size = new Size(214, 22);
            this.rcmbProductCategory.TabIndex = 7;
            this.rcmbProductCategory.Tag = "";
            this.rcmbProductCategory.TagObject = null;
            this.rcmbProductCategory.TotalFieldsVisible = 1;
            this.rcmbProductCategory.Visible = false;
            this.rcmbProductCategory.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbProductCategory_RComboBoxOptionsButtonClick);
            this.rcmbProductCategory.RComboBoxListSelected += new EventHandler(this.rcmbProductCategory_RComboBoxListSelected);
            this.rcmbProductCategory.Enter += new EventHandler(this.rcmbProductCategory_Enter);
            this.rcmbProductCategory.KeyDown += new KeyEventHandler(this.rcmbProductCategory_KeyDown);
            // 
            // rcmbProducts
            // 
            this.rcmbProducts.AutoLayoutPersistChange = true;
            this.rcmbProducts.AutoSearchEnabled = true;
            this.rcmbProducts.AutoSize = true;
            this.rcmbProducts.BorderStyle = BorderStyle.None;
            this.rcmbProducts.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbProducts.DefaultInvisibleColumns");
            this.rcmbProducts.Dock = DockStyle.Fill;
            this.rcmbProducts.Field1WidthSize = 65F;
            this.rcmbProducts.Location = new Point(411, 3);
            this.rcmbProducts.Name = "rcmbProducts";
            this.rcmbProducts.Padding = new Padding(1);
            this.rcmbProducts.ShowDetailsButton = false;
            this.rcmbProducts.ShowInsertButton = false;
            this.rcmbProducts.Size = new Size(214, 22);
            this.rcmbProducts.TabIndex = 3;
            this.rcmbProducts.Tag = "";
            this.rcmbProducts.TagObject = null;
            this.rcmbProducts.TotalFieldsVisible = 2;
            this.rcmbProducts.VirtualMode = true;
            this.rcmbProducts.Visible = false;
            this.rcmbProducts.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbProducts_RComboBoxOptionsButtonClick);
            this.rcmbProducts.RComboBoxListSelected += new EventHandler(this.rcmbProducts_RComboBoxListSelected);
            this.rcmbProducts.RComboBoxVirtualDataGridViewSearch += new EventHandler<VirtualGridViewSearchEventArgs>(this.rcmbProducts_RComboBoxVirtualDataGridViewSearch);
            this.rcmbProducts.Enter += new EventHandler(this.rcmbProducts_Enter);
            this.rcmbProducts.KeyDown += new KeyEventHandler(this.rcmbProducts_KeyDown);
            // 
            // rcmbParty
            // 
            this.rcmbParty.AutoLayoutPersistChange = true;
            this.rcmbParty.AutoSearchEnabled = true;
            this.rcmbParty.AutoSize = true;
            this.rcmbParty.BorderStyle = BorderStyle.None;
            this.rcmbParty.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbParty.DefaultInvisibleColumns");
            this.rcmbParty.Dock = DockStyle.Fill;
            this.rcmbParty.Field1WidthSize = 65F;
            this.rcmbParty.Location = new Point(97, 3);
            this.rcmbParty.Name = "rcmbParty";
            this.rcmbParty.Padding = new Padding(1);
            this.rcmbParty.ShowDetailsButton = false;
            this.rcmbParty.ShowInsertButton = false;
            this.rcmbParty.Size = new Size(213, 22);
            this.rcmbParty.TabIndex = 1;
            this.rcmbParty.Tag = "";
            this.rcmbParty.TagObject = null;
            this.rcmbParty.TotalFieldsVisible = 2;
            this.rcmbParty.Visible = false;
            this.rcmbParty.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbParty_RComboBoxOptionsButtonClick);
            this.rcmbParty.RComboBoxListSelected += new EventHandler(this.rcmbParty_RComboBoxListSelected);
            this.rcmbParty.RComboBoxFilterOptionClicked += new EventHandler<WELMERIO.Controls.Custom.FilterOption>(this.rcmbParty_RComboBoxFilterOptionClicked);
            this.rcmbParty.Enter += new EventHandler(this.rcmbParty_Enter);
            this.rcmbParty.KeyDown += new KeyEventHandler(this.rcmbParty_KeyDown);
            // 
            // lblParty
            // 
            this.lblParty.AutoSize = true;
            this.lblParty.Dock = DockStyle.Fill;
            this.lblParty.Location = new Point(3, 0);
            this.lblParty.Name = "lblParty";
            this.lblParty.Size = new Size(88, 28);
            this.lblParty.TabIndex = 0;
            this.lblParty.Text = "&1. Party";
            this.lblParty.TextAlign = ContentAlignment.MiddleLeft;
            this.lblParty.Visible = false;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Dock = DockStyle.Fill;
            this.lblProduct.Location = new Point(316, 0);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(89, 28);
            this.lblProduct.TabIndex = 2;
            this.lblProduct.Text = "&2. Product";
            this.lblProduct.TextAlign = ContentAlignment.MiddleLeft;
            this.lblProduct.Visible = false;
            // 
            // lblProductCategory
            // 
            this.lblProductCategory.AutoSize = true;
            this.lblProductCategory.Dock = DockStyle.Fill;
            this.lblProductCategory.Location = new Point(316, 28);
            this.lblProductCategory.Name = "lblProductCategory";
            this.lblProductCategory.Size = new Size(89, 28);
            this.lblProductCategory.TabIndex = 6;
            this.lblProductCategory.Text = "&4. Prod. Category";
            this.lblProductCategory.TextAlign = ContentAlignment.MiddleLeft;
            this.lblProductCategory.Visible = false;
            // 
            // lblPartyCategory
            // 
            this.lblPartyCategory.AutoSize = true;
            this.lblPartyCategory.Dock = DockStyle.Fill;
            this.lblPartyCategory.Location = new Point(3, 56);
            this.lblPartyCategory.Name = "lblPartyCategory";
            this.lblPartyCategory.Size = new Size(88, 28);
            this.lblPartyCategory.TabIndex = 8;
            this.lblPartyCategory.Text = "&5. Party Category";
            this.lblPartyCategory.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPartyCategory.Visible = false;
            // 
            // lblProductGroup
            // 
            this.lblProductGroup.AutoSize = true;
            this.lblProductGroup.Dock = DockStyle.Fill;
            this.lblProductGroup.Location = new Point(3, 28);
            this.lblProductGroup.Name = "lblProductGroup";
            this.lblProductGroup.Size = new Size(88, 28);
            this.lblProductGroup.TabIndex = 4;
            this.lblProductGroup.Text = "&3. Prod. Group";
            this.lblProductGroup.TextAlign = ContentAlignment.MiddleLeft;
            this.lblProductGroup.Visible = false;
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Location = new Point(549, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 25);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = Color.Silver;
            this.panBottom.Controls.Add(this.lblFormChangeInfo);
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Enabled = false;
            this.panBottom.Location = new Point(0, 297);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new Size(634, 30);
            this.panBottom.TabIndex = 2;
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.WorkerReportsProgress = true;
            this.bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            this.bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = Color.SteelBlue;
            this.ldrProgress.Location = new Point(189, 164);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new Size(260, 90);
            this.ldrProgress.TabIndex = 33;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // lblFormChangeInfo
            // 
            this.lblFormChangeInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblFormChangeInfo.AutoSize = true;
            this.lblFormChangeInfo.ForeColor = Color.Red;
            this.lblFormChangeInfo.Image = WELMERIO.Properties.Resources.Warning16;
            this.lblFormChangeInfo.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblFormChangeInfo.Location = new Point(12, 6);
            this.lblFormChangeInfo.Name = "lblFormChangeInfo";
            this.lblFormChangeInfo.Padding = new Padding(0, 3, 0, 3);
            this.lblFormChangeInfo.Size = new Size(137, 19);
            this.lblFormChangeInfo.TabIndex = 2;
            this.lblFormChangeInfo.Text = "       Changes not saved yet";
            this.lblFormChangeInfo.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFormChangeInfo.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdSave.Image = WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new Point(453, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.lblDiscountMasterDisableWarning);
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = DockStyle.Top;
            this.picHeader.Location = new Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new Padding(3);
            this.picHeader.Size = new Size(634, 38);
            this.picHeader.TabIndex = 25;
            // 
            // lblDiscountMasterDisableWarning
            // 
            this.lblDiscountMasterDisableWarning.AutoSize = true;
            this.lblDiscountMasterDisableWarning.BackColor = Color.Transparent;
            this.lblDiscountMasterDisableWarning.ForeColor = Color.Orange;
            this.lblDiscountMasterDisableWarning.Image = WELMERIO.Properties.Resources.Warning16;
            this.lblDiscountMasterDisableWarning.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblDiscountMasterDisableWarning.Location = new Point(12, 9);
            this.lblDiscountMasterDisableWarning.Name = "lblDiscountMasterDisableWarning";
            this.lblDiscountMasterDisableWarning.Padding = new Padding(0, 3, 0, 3);
            this.lblDiscountMasterDisableWarning.Size = new Size(197, 19);
            this.lblDiscountMasterDisableWarning.TabIndex = 0;
            this.lblDiscountMasterDisableWarning.Text = "      Discount Master is currently disabled";
            this.lblDiscountMasterDisableWarning.TextAlign = ContentAlignment.MiddleLeft;
            this.lblDiscountMasterDisableWarning.Visible = false;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = Color.Transparent;
            this.pbLogo.BackgroundImage = WELMERIO.Properties.Resources.Discount32;
            this.pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbLogo.Dock = DockStyle.Right;
            this.pbLogo.Location = new Point(599, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // DiscountMaster
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 327);
            this.Controls.Add(this.ldrProgress);
            this.Controls.Add(this.gbEntryForm);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "DiscountMaster";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Discount Master";
            this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrid)).EndInit();
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region "Inner classes and enums"

        /// <summary>
        /// Column positions in the party list grid. They must match the column order returned by
        /// VW_Party.
        /// </summary>
        private static class DGVPartyList
        {
            public static readonly int PartyName = 0;
            public static readonly int Ledger = 1;
            public static readonly int Type = 2;
            public static readonly int City = 3;
            /// <summary>
            /// ID is the value copied into the party combo's Text2 on selection and matched again
            /// when the combo is entered.
            /// </summary>
            public static readonly int ID = 4;
        }

        /// <summary>
        /// Each name lists the keys a rule is stored under; Overall uses none.
        /// </summary>
        public enum Mode { Party_Product, Party, PartyCategory_Product, Party_ProductGroup, Party_ProductCategory, PartyCategory, Product, ProductGroupCategory, ProductGroup, ProductCategory, Overall }

        /// <summary>
        /// Member names are part of SQL text: the table name and the product flag column are built
        /// from them.
        /// </summary>
        public enum Operation { Purchase, Sale }

        #endregion
    }
}
