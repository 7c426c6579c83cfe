/*
 * Wires up the product master form's load, keyboard and closing events. Loading shapes the layout
 * from cached company settings, fills the lookup lists and, outside one-record mode, binds the
 * product grid to a virtual-mode cache. The one-record flag is checked throughout: it turns off
 * the grid setup, the edit and delete shortcuts and the close confirmation, and it keeps its own
 * saved window size. Form_Load builds the tab-skip array that FocusNextTabPageOrSavePrintButton
 * walks and Form_FormClosed saves under the same prefix; the splitter position restored in
 * Form_Shown is also saved on close. Function keys switch tabs and focus their first input, or
 * trigger the save and print buttons.
 */
namespace WELMERIO.Forms
{
    using WELMERIO.Controls.Extended;
    using WELMERIO.Controls.Custom;
    using WELMERIO.Core.RUtil;
    using WELMERIO.Core.SettingProvider;
    using WELMERIO.Core.Util;
    using WELMERIO.Core.Util.CacheProviders;
    using WELMERIO.Core.Util.Forms;
    using WELMERIO.Report.ReportCtrls;
    using WELMERIO.Shared.SQLClient;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Reflection;

    public partial class ProductMasterForm : FormExtended
    {
        /// <summary>
        /// Runs once when the form loads, and the order matters. Visibility flags and captions are
        /// set before the Init lists run, and any Init that returns false disables input and
        /// returns at once. Any exception is shown, then logged, and the finally block always
        /// restores the cursor.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.SetPreferenceStyle();

                if (this._bolAddOneRecordOnly)
                {
                    // One-record mode passes its own key, the same key Form_FormClosed saves
                    // under, so the compact dialog and the full form remember separate sizes; 80
                    // is passed as the percentage in both calls.
                    base.Size = FormUtil.GetLastOrNPercentParentSize(this, 80, "WindowMatrixOneRecMode");
                }
                else
                {
                    base.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                }

                base.Location = FormUtil.CenterParentLocation(this);

                // The field-presence flags are copied once from the cached settings, so later code
                // tests these fields instead of reading the settings again.
                _bolFieldPresentProductType = CachedCompanySetting.Default.ProductShowTypeField;
                _bolFieldPresentnumCode = CachedCompanySetting.Default.ProductShowCodeField;
                _bolFieldPresentAlias = CachedCompanySetting.Default.ProductShowAliasField;
                _bolFieldPresentBarcode = CachedCompanySetting.Default.ProductShowBarcodeField;
                _bolFieldPresentProductSize = CachedCompanySetting.Default.ProductShowSizeField;
                _bolFieldPresentProductNote = CachedCompanySetting.Default.ProductShowNoteField;
                _bolFieldPresentDefaultPurchaseCashDiscPercent = CachedCompanySetting.Default.ProductShowPurcCashDiscField;
                _bolFieldPresentDefaultSaleCashDiscPercent = CachedCompanySetting.Default.ProductShowSaleCashDiscField;
                _bolFieldPresentSecondUnit = CachedCompanySetting.Default.IsProductDoubleUnitEnabled;
                _bolFieldPresentTax = CachedCompanySetting.Default.ProductShowTaxMasterField;

                if (CachedCompanySetting.Default.ProductNameUpperCase)
                {
                    // The casing is applied at the text box, so names are converted as they are
                    // typed.
                    txtProduct.CharacterCasing = CharacterCasing.Upper;
                }

                // configure Datagridview default invisible columns
                sgvProducts.DefaultInvisibleCols.Clear();
                // Indices 1–3 and 5–9 start hidden, leaving columns 0 and 4 outside the default
                // hidden set.
                sgvProducts.DefaultInvisibleCols.Add(1);
                sgvProducts.DefaultInvisibleCols.Add(2);
                sgvProducts.DefaultInvisibleCols.Add(3);
                sgvProducts.DefaultInvisibleCols.Add(5);
                sgvProducts.DefaultInvisibleCols.Add(6);
                sgvProducts.DefaultInvisibleCols.Add(7);
                sgvProducts.DefaultInvisibleCols.Add(8);
                sgvProducts.DefaultInvisibleCols.Add(9);

                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    StringBuilder sbQHSNCode = new StringBuilder();
                    // The first SELECT adds a blank-code row labelled Unknown alongside the
                    // HSNMaster rows. UNION, unlike UNION ALL, also removes duplicate rows.
                    sbQHSNCode.AppendLine("SELECT N'' AS [HSN/SAC-Code],");
                    sbQHSNCode.AppendLine("       N'' AS [Chapter-Code],");
                    sbQHSNCode.AppendLine("       N'Unknown' AS Description");
                    sbQHSNCode.AppendLine("UNION");
                    sbQHSNCode.AppendLine("SELECT vHSNCode AS [HSN/SAC-Code],");
                    sbQHSNCode.AppendLine("       vChapterNo AS [Chapter-Code],");
                    sbQHSNCode.AppendLine("       vDescription AS Description");
                    sbQHSNCode.AppendLine("FROM HSNMaster");
                    // The query runs against the setting connection string, not the company data
                    // connection, and it is attached only when GST is enabled.
                    vcmbHSNCode.InitVirtualDataQuery(DBH.GetSettingConnectionString(), sbQHSNCode.ToString(), "HSN/SAC-Code", "HSN/SAC-Code", Program.CacheSize, new int[] { }, new int[] { 2 });
                }

                // In both filter combos only column 0 stays out of the default hidden set: the
                // group filter hides 1–5 and the category filter hides 1–3.
                rcmbProductGroupFilter.DefaultInvisibleColumns.Add(1);
                rcmbProductGroupFilter.DefaultInvisibleColumns.Add(2);
                rcmbProductGroupFilter.DefaultInvisibleColumns.Add(3);
                rcmbProductGroupFilter.DefaultInvisibleColumns.Add(4);
                rcmbProductGroupFilter.DefaultInvisibleColumns.Add(5);

                rcmbProductCategoryFilter.DefaultInvisibleColumns.Add(1);
                rcmbProductCategoryFilter.DefaultInvisibleColumns.Add(2);
                rcmbProductCategoryFilter.DefaultInvisibleColumns.Add(3);

                dtpPurcCashDiscStartDate.Value = _dteDiscStartDate;
                dtpSaleCashDiscStartDate.Value = _dteDiscStartDate;
                cmdSetProductName.Visible = CachedCompanySetting.Default.IsProductNamingTemplateEnabled;
                if (CachedCompanySetting.Default.IsProductNamingTemplateEnabled)
                {
                    string sSeparator;
                    // A configured separator of "?" is treated as a single space; any other value
                    // is used as it is. Empty entries are dropped, so "A  B" split on a space
                    // gives two fields. A template that yields no fields leaves the naming button
                    // visible but disabled.
                    if (CachedCompanySetting.Default.ProductNamingSeparator == "?")
                    {
                        sSeparator = " ";
                    }
                    else
                    {
                        sSeparator = CachedCompanySetting.Default.ProductNamingSeparator;
                    }
                    _sProductNamingFields = CachedCompanySetting.Default.ProductNamingTemplateString.Split(new string[] { sSeparator }, StringSplitOptions.RemoveEmptyEntries);
                    if (_sProductNamingFields.Length == 0)
                    {
                        cmdSetProductName.Enabled = false;
                    }
                }

                _bolBoundRelationProductSizeWithCategory = CachedCompanySetting.Default.BoundRelationProductSizeWithCategory;
                _bolBoundRelationProductNoteWithCategory = CachedCompanySetting.Default.BoundRelationProductNoteWithCategory;

                // When size or note is bound to the category, its combo becomes a drop-down list,
                // so only listed values can be picked. Category text changes are then routed to
                // ProductCategory_IDValueChanged, and the handler is attached once even when both
                // bindings are on.
                if (_bolBoundRelationProductSizeWithCategory)
                {
                    cmbProductSize.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                if (_bolBoundRelationProductNoteWithCategory)
                {
                    cmbProductNote.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                if (_bolBoundRelationProductSizeWithCategory || _bolBoundRelationProductNoteWithCategory)
                {
                    rcmbProductCategoryFilter.TextBox2.TextChanged += new System.EventHandler(this.ProductCategory_IDValueChanged);
                }

                _bolProductOptionalInfoEnabled = CachedCompanySetting.Default.IsProductOptionalDataEnabled;
                // With optional data off, the Optional tab is removed and the thumbnail box is
                // disabled. With it on, the picture setting decides whether the box is enabled and
                // whether the image open dialog is created here.
                if (!_bolProductOptionalInfoEnabled)
                {
                    tabControl.TabPages.Remove(tbpOptional);
                    gbProductThumbnail.Enabled = false;
                }
                else
                {
                    gbProductThumbnail.Enabled = CachedCompanySetting.Default.IsProductPictureEnabled;
                    if (gbProductThumbnail.Enabled)
                    {
                        _openFileDialogProductImage = new OpenFileDialog();
                        //https://docs.microsoft.com/en-us/dotnet/api/system.windows.forms.filedialog.filter?view=netframework-4.7.2
                        _openFileDialogProductImage.Filter = "All Supported Images|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff" +
                                                            "|Bitmap Images (*.bmp)|*.bmp" +
                                                            "|JPEG Images (*.jpg, *.jpeg)|*.jpg;*.jpeg" +
                                                            "|GIF Images (*.gif)|*.gif" +
                                                            "|PNG Images (*.png)|*.png" +
                                                            "|TIFF Images (*.tif, *.tiff)|*.tif;*.tiff";
                    }
                }

                _bolProductAdditionalInfoEnabled = CachedCompanySetting.Default.IsProductAdditionalDataEnabled;
                // The Additional tab and its grid are disposed, not just hidden. Afterwards F8
                // reaches tbpAdditional only through the enabled flag, and
                // FocusNextTabPageOrSavePrintButton only through TabPages, which no longer holds
                // it.
                if (!_bolProductAdditionalInfoEnabled)
                {
                    tabControl.TabPages.Remove(tbpAdditional);
                    dgvfiAdditionalData.Dispose();
                    tbpAdditional.Dispose();
                }

                // iMenuIndex numbers each visible caption, and that digit becomes its Alt
                // mnemonic; a hidden field takes no number. For example, with the alias hidden,
                // Code gets "&2." and Group follows at "&3.". Doubling & in configured labels
                // shows any ampersand literally instead of adding a second mnemonic.
                int iMenuIndex = 1;

                this.lblCapProductName.Text = "&" + (iMenuIndex++).ToString() + ". " + CachedCompanySetting.Default.ProductNameLabel.Replace("&", "&&");
                if (this._bolFieldPresentAlias)
                {
                    this.lblCapAlias.Text = "&" + (iMenuIndex++).ToString() + ". " + CachedCompanySetting.Default.ProductAliasLabel.Replace("&", "&&") + "*";
                }
                else
                {
                    this.flpAlias.Visible = false;
                }
                if (this._bolFieldPresentnumCode)
                {
                    this.lblCapCode.Text = "&" + (iMenuIndex++).ToString() + ". " + CachedCompanySetting.Default.ProductCodeLabel.Replace("&", "&&") + "*";
                }
                else
                {
                    this.flpCode.Visible = false;
                }
                this.lblCapGroup.Text = "&" + (iMenuIndex++).ToString() + ". Group";
                this.lblCapCategory.Text = "&" + (iMenuIndex++).ToString() + ". Category";
                if (this._bolFieldPresentProductType)
                {
                    this.lblCapType.Text = "&" + (iMenuIndex++).ToString() + ". " + CachedCompanySetting.Default.ProductTypeLabel.Replace("&", "&&");
                }
                else
                {
                    this.flpType.Visible = false;
                }
                if (_bolFieldPresentSecondUnit)
                {
                    // With two units enabled, the new-product default indices from the settings
                    // pick the purchase unit and the sale unit.
                    this.cmbDefaultPurchaseUnit.SelectedIndex = CachedCompanySetting.Default.NewProductPurchaseUnitIndex;
                    this.cmbDefaultSaleUnit.SelectedIndex = CachedCompanySetting.Default.NewProductSaleUnitIndex;
                }
                else
                {
                    // Single-unit mode hides every second-unit control and removes item 1 from
                    // both unit-choice combos, which must therefore hold at least two items. Index
                    // 0 is then selected.
                    this.lblUnitConvInfo.Visible = false;
                    this.numUnitConvFactor.Visible = false;
                    this.lblCapConvFac.Visible = false;
                    this.lnkNewUnit2Master.Visible = false;
                    this.cmbSecondaryUnit.Visible = false;
                    this.lblCapUnit2.Visible = false;
                    this.lblCapUnit1.Text = "&Unit";
                    this.cmbDefaultPurchaseUnit.Items.RemoveAt(1);
                    this.cmbDefaultSaleUnit.Items.RemoveAt(1);
                    this.cmbDefaultPurchaseUnit.SelectedIndex = 0;
                    this.cmbDefaultSaleUnit.SelectedIndex = 0;
                }
                if (this._bolFieldPresentProductSize)
                {
                    this.lblCapSize.Text = "&" + (iMenuIndex++).ToString() + ". " + CachedCompanySetting.Default.ProductSizeLabel.Replace("&", "&&");
                }
                else
                {
                    this.flpSize.Visible = false;
                }
                if (this._bolFieldPresentBarcode)
                {
                    this.lblCapBarcode.Text = "&" + (iMenuIndex++).ToString() + ". Barcode*";
                }
                else
                {
                    this.flpBarcode.Visible = false;
                }
                if (this._bolFieldPresentProductNote)
                {
                    this.lblCapNote.Text = "&" + (iMenuIndex++).ToString() + ". " + CachedCompanySetting.Default.ProductNoteLabel.Replace("&", "&&");
                }
                else
                {
                    this.flpNote.Visible = false;
                }

                // The purchase panel counts four control slots: the rate with its unit counts two,
                // quantity one and cash discount one, and the panel hides only when the count
                // reaches 0. bolMarginShow stays true only when both the purchase rate and the
                // sale rate are shown.
                bool bolMarginShow = true;
                int iCountNumPControls = 4;
                if (!CachedCompanySetting.Default.ProductShowPurcRateField)
                {
                    this.lblCapPurcRate.Visible = false;
                    this.numPurchaseDefaultRate.Visible = false;
                    this.lblCapPurcUnit.Visible = false;
                    this.cmbDefaultPurchaseUnit.Visible = false;
                    iCountNumPControls -= 2;
                    bolMarginShow = false;
                }
                if (!CachedCompanySetting.Default.ProductShowPurcQtyField)
                {
                    this.lblCapPurcQty.Visible = false;
                    this.numDefaultPurchaseQty.Visible = false;
                    iCountNumPControls -= 1;
                }
                this.lblPurchaseDiscPercent.Visible = this._bolFieldPresentDefaultPurchaseCashDiscPercent;
                this.numDefaultPurchaseCashDiscPercent.Visible = this._bolFieldPresentDefaultPurchaseCashDiscPercent;
                // The discount box is reset to 0.00 whether or not it is visible.
                this.numDefaultPurchaseCashDiscPercent.Text = "0.00";
                this.lblPurcCashDiscStartDate.Visible = this._bolFieldPresentDefaultPurchaseCashDiscPercent;
                this.dtpPurcCashDiscStartDate.Visible = this._bolFieldPresentDefaultPurchaseCashDiscPercent;
                if (!this._bolFieldPresentDefaultPurchaseCashDiscPercent)
                {
                    iCountNumPControls -= 1;
                }
                this.tlpPurcDefault.Visible = (iCountNumPControls > 0);

                // The sale panel starts at five slots: rate, MRP, unit, quantity and discount. The
                // count is 3 at the unit check only when both rate and MRP are off, and only then
                // is the unit hidden. For example, rate and MRP off gives 3, the unit drops it to
                // 2, and with quantity and discount also off it reaches 0 and the panel hides.
                iCountNumPControls = 5;
                if (!CachedCompanySetting.Default.ProductShowSaleRateField)
                {
                    this.lblCapSaleRate.Visible = false;
                    this.numSaleDefaultRate.Visible = false;
                    iCountNumPControls -= 1;
                    bolMarginShow = false;
                }
                this.lblCapMargin.Visible = bolMarginShow;
                this.numProfitMargin.Visible = bolMarginShow;
                if (!CachedCompanySetting.Default.ProductShowMRPField)
                {
                    this.lblCapMRP.Visible = false;
                    this.numMRP.Visible = false;
                    iCountNumPControls -= 1;
                }
                if (iCountNumPControls == 3)
                {
                    this.lblCapSaleUnit.Visible = false;
                    this.cmbDefaultSaleUnit.Visible = false;
                    iCountNumPControls -= 1;
                }
                if (!CachedCompanySetting.Default.ProductShowSaleQtyField)
                {
                    this.lblCapSaleQty.Visible = false;
                    this.numDefaultSaleQty.Visible = false;
                    iCountNumPControls -= 1;
                }
                this.lblSaleDiscPercent.Visible = this._bolFieldPresentDefaultSaleCashDiscPercent;
                this.numDefaultSaleCashDiscPercent.Visible = this._bolFieldPresentDefaultSaleCashDiscPercent;
                this.numDefaultSaleCashDiscPercent.Text = "0.00";
                this.lblSaleCashDiscStartDate.Visible = this._bolFieldPresentDefaultSaleCashDiscPercent;
                this.dtpSaleCashDiscStartDate.Visible = this._bolFieldPresentDefaultSaleCashDiscPercent;
                if (!this._bolFieldPresentDefaultSaleCashDiscPercent)
                {
                    iCountNumPControls -= 1;
                }
                this.tlpSaleDefault.Visible = (iCountNumPControls > 0);

                this.tlpTax.Visible = this._bolFieldPresentTax;

                // The skip array is sized after the Optional and Additional tabs may have been
                // removed, so its indices match the remaining TabPages. Every tab except the first
                // starts marked as skipped. The array is then handed to TabPageSkipInit with the
                // same prefix that Form_FormClosed passes to TabPageSkipUpdate.
                _bolArrTabPageSkip = new bool[tabControl.TabCount];
                for (int i = 1; i < _bolArrTabPageSkip.Length; i++)//skip the 1st tab
                {
                    _bolArrTabPageSkip[i] = true;
                }
                PrefUtil.TabPageSkipInit(tabControl, _bolArrTabPageSkip, "PRODUCT_TABCONTROL_SKIP_");

                // Each Init returns false on failure. The first failure disables form input and
                // ends loading, leaving the later lists, the defaults and the grid uninitialised.
                if (!InitUnitList())
                {
                    this.FormInputEnabled(false);
                    return;
                }
                if (!InitProductGroup())
                {
                    this.FormInputEnabled(false);
                    return;
                }
                if (!InitProductCategory())
                {
                    this.FormInputEnabled(false);
                    return;
                }
                if (!InitProductTemplate())
                {
                    this.FormInputEnabled(false);
                    return;
                }
                if (!InitTypeList())
                {
                    this.FormInputEnabled(false);
                    return;
                }
                if (!InitSizeList())
                {
                    this.FormInputEnabled(false);
                    return;
                }
                if (!InitNoteList())
                {
                    this.FormInputEnabled(false);
                    return;
                }
                if (!InitTaxControls())
                {
                    this.FormInputEnabled(false);
                    return;
                }
                // In one-record mode the grid offers no edit or delete option, which matches the
                // F2 and F3 checks in Form_KeyDown.
                if (_bolAddOneRecordOnly)
                {
                    sgvProducts.ShowEditOption = false;
                    sgvProducts.ShowDeleteOption = false;
                }
                // ComboBox
                SelectFirstProductGroup();
                SelectFirstProductCategory();
                FormUtil.SelectFirstComboItem(this.cmbPrimaryUnit);
                FormUtil.SelectFirstComboItem(this.cmbSecondaryUnit);
                // Control
                this.numDefaultSaleQty.Text = CachedCompanySetting.Default.NewProductSaleQty.ToString();
                this.numDefaultPurchaseQty.Text = CachedCompanySetting.Default.NewProductPurchaseQty.ToString();
                // CheckBox
                this.chkStockable.Checked = CachedCompanySetting.Default.NewProductStockable;
                this.chkFormulaEnabled.Checked = CachedCompanySetting.Default.NewProductFormulaEnabled;
                this.chkBatchEnabled.Visible = CachedCompanySetting.Default.ProductBatchEnabled;
                this.chkBatchEnabled.Tag = false;
                this.chkBatchEnabled.Checked = CachedCompanySetting.Default.ProductBatchEnabled && CachedCompanySetting.Default.NewProductBatchEnabled;
                if (!_bolAddOneRecordOnly)
                {
                    // The grid and the cache are built only outside one-record mode. In virtual
                    // mode the grid holds no rows itself and raises CellValueNeeded for each
                    // displayed cell, which sgvProducts_DataGridViewControl_CellValueNeeded
                    // answers. Here the cache's DataTable supplies the column count, captions and
                    // types.
                    DataGridView gridTmp = sgvProducts.DataGridViewControl;
                    _productCache = new ProductCacheProvider(new DBH(true), "", false);

                    gridTmp.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    gridTmp.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                    gridTmp.VirtualMode = true;
                    sgvProducts.DataGridViewControl.CellValueNeeded += new DataGridViewCellValueEventHandler(sgvProducts_DataGridViewControl_CellValueNeeded);

                    DataTable dtbCache = _productCache.CacheDataTable;
                    Type typeCol;
                    int iTotalCols = dtbCache.Columns.Count;
                    gridTmp.ColumnCount = iTotalCols;
                    for (int i = 0; i < iTotalCols; i++)
                    {
                        gridTmp.Columns[i].HeaderText = dtbCache.Columns[i].Caption;
                        typeCol = dtbCache.Columns[i].DataType;
                        // Integer columns are right-aligned. Double and float columns are also
                        // right-aligned and shown with two decimals, so 12.5 appears as 12.50.
                        // Other types keep the default style.
                        if (typeCol == typeof(Int32) || typeCol == typeof(Int64))
                        {
                            gridTmp.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        }
                        else if (typeCol == typeof(double) || typeCol == typeof(float))
                        {
                            gridTmp.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            gridTmp.Columns[i].DefaultCellStyle.Format = "0.00";
                        }
                    }
                    // The grid's row count is taken from the cache's TotalRecordExists value.
                    SetVirtualProductGridRow(_productCache.TotalRecordExists);
                    // Column 0 fills the remaining width but never narrows below 100 pixels. The
                    // guard skips this when the cache has no columns.
                    if (iTotalCols > 0)
                    {
                        gridTmp.Columns[0].MinimumWidth = 100;
                        gridTmp.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }

                    // This runs only after the columns and row count are set, and the additional
                    // context menu is added last.
                    sgvProducts.InitializeAfterVirtualMode();
                    SetAdditionalContextMenu();
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and also logged. The inner exception's message,
                // when present, goes on a new line, tagged with this method's name and the class
                // name.
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine().AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Every handled key sets SuppressKeyPress, so the focused control does not also get it.
        /// Escape, F10/Ctrl+S and F11/Ctrl+P act through the buttons' PerformClick, so they follow
        /// the same path as a mouse click.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                this.cmdClose.PerformClick();
                return;
            }
            if (e.KeyCode == Keys.F2)
            {
                if (!this._bolAddOneRecordOnly)
                {
                    if (this._bolEditPrivilegeAvailable)
                    {
                        e.SuppressKeyPress = true;
                        // F2 starts an edit only when the Save button's Tag is not "Update". If it
                        // is "Update", the key is still suppressed but nothing else happens, and
                        // none of the checks below match F2.
                        if (cmdSave.Tag.ToString() != "Update")
                        {
                            this.sgvProducts_OnEditMenuClick(sender, null);
                            return;
                        }
                    }
                }
            }
            // F3 needs the delete privilege and works only outside one-record mode. The delete
            // handler is called with null event args.
            if (e.KeyCode == Keys.F3)
            {
                if (!this._bolAddOneRecordOnly)
                {
                    if (this._bolDeletePrivilegeAvailable)
                    {
                        e.SuppressKeyPress = true;
                        this.sgvProducts_OnDeleteMenuClick(sender, null);
                        return;
                    }
                }
            }
            // F6 to F9 select a tab and focus its first input, and errors while focusing are
            // swallowed. F7, F8 and F9 do nothing, and leave the key unsuppressed, when their tab
            // is disabled or the opening privilege is missing.
            if (e.KeyCode == Keys.F6)
            {
                e.SuppressKeyPress = true;
                try
                {
                    this.tabControl.SelectedTab = this.tbpBasic;
                    FocusNextControlOnEnterPressBasicTabControls(lblCapProductName);
                }
                catch
                {
                }
            }
            if (e.KeyCode == Keys.F7)
            {
                if (this._bolProductOptionalInfoEnabled)
                {
                    e.SuppressKeyPress = true;
                    try
                    {
                        this.tabControl.SelectedTab = this.tbpOptional;
                        // On the Optional tab the stock check box gets focus first, with the
                        // minimum quantity as the fallback when it cannot take focus.
                        if (chkStockable.CanFocus)
                        {
                            chkStockable.Focus();
                        }
                        else
                        {
                            numMinQty.Focus();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            if (e.KeyCode == Keys.F8)
            {
                if (this._bolProductAdditionalInfoEnabled)
                {
                    e.SuppressKeyPress = true;
                    try
                    {
                        this.tabControl.SelectedTab = this.tbpAdditional;
                        if (cmbProductTemplate.CanFocus)
                        {
                            cmbProductTemplate.Focus();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            if (e.KeyCode == Keys.F9)
            {
                if (this._bolEditOpeningPrivilegeAvailabe)
                {
                    e.SuppressKeyPress = true;
                    try
                    {
                        this.tabControl.SelectedTab = this.tbpOpening;
                        if (numOpeningCostRate.CanFocus)
                        {
                            numOpeningCostRate.Focus();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Save takes focus before the click, so the control being edited loses focus first and
            // its Leave and validation events run before saving.
            if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
            {
                e.SuppressKeyPress = true;
                this.cmdSave.Focus();
                this.cmdSave.PerformClick();
                return;
            }
            // The same focus-first order applies here, so pending edits are validated before
            // saving and printing barcodes.
            if (e.KeyCode == Keys.F11 || (e.KeyCode == Keys.P && e.Control))
            {
                e.SuppressKeyPress = true;
                this.cmdSavePrintBarcode.Focus();
                this.cmdSavePrintBarcode.PerformClick();
            }
        }

        /// <summary>
        /// Outside one-record mode, this restores the splitter position saved by Form_FormClosed,
        /// passing the current distance as the default. It then focuses the first input on the
        /// basic tab.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if (!this._bolAddOneRecordOnly)
            {
                this.splitContainer.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name, this.splitContainer.Name, this.splitContainer.SplitterDistance));
            }
            FocusNextControlOnEnterPressBasicTabControls(lblCapProductName);
        }

        /// <summary>
        /// Closing is blocked while the barcode background worker is busy, in either mode.
        /// Otherwise only the full form asks for confirmation, and only when a product name has
        /// been typed; an empty name or one-record mode closes without asking.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.bgwWinModeBarcodePrint.IsBusy)
            {
                e.Cancel = true;
                Msg.ShowWarning("Please wait until the print job spooling completes");
                return;
            }
            if (this.txtProduct.Text.Length != 0)
            {
                if (!this._bolAddOneRecordOnly)
                {
                    if (Msg.AskQuestion("Are you sure to close the form?") != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the tab-skip flags and window size under the same keys that Form_Load reads. The
        /// splitter position is saved only for the full form. Errors are swallowed, so a failed
        /// save does not stop the close.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                PrefUtil.TabPageSkipUpdate(tabControl, _bolArrTabPageSkip, "PRODUCT_TABCONTROL_SKIP_");
                if (this._bolAddOneRecordOnly)
                {
                    FormUtil.SaveLastSizeNormalWindow(this, "WindowMatrixOneRecMode");
                }
                else
                {
                    FormUtil.SaveLastSizeNormalWindow(this);
                    RegHandler.SaveAppSetting(this.Name, this.splitContainer.Name, this.splitContainer.SplitterDistance);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Write-only property that sets the barcode text box, letting a caller pre-fill the
        /// barcode.
        /// </summary>
        internal string Barcode
        {
            set
            {
                this.txtBarcode.Text = value;
            }
        }

        /// <summary>
        /// Selects the tax type and tax ledger entries whose text mentions the rate in numPTax. The
        /// rate is formatted as its double string plus %, so 18 becomes "18%" and 5.5 becomes
        /// "5.5%", following the current culture's format. An empty box leaves every selection
        /// unchanged, and errors are logged, not shown.
        /// </summary>
        private void SearchSetTaxControlValues()
        {
            try
            {
                if (numPTax.Text.Length == 0)
                {
                    return;
                }

                double dTax = numPTax.Value;
                string sTaxMatch = dTax.ToString() + "%";
                string sText;
                for (int i = 0; i < cmbPTaxType.Items.Count; i++)
                {
                    sText = cmbPTaxType.Items[i].ToString();
                    // An item matches when the text appears at its start or after a space, so
                    // "18%" matches "GST 18%" but not "GST 118%". The first match wins, and with
                    // no match the selection is left unchanged.
                    if (sText.Contains(sTaxMatch))
                    {
                        if (sText.StartsWith(sTaxMatch) || sText.Contains(" " + sTaxMatch))
                        {
                            cmbPTaxType.SelectedIndex = i;
                            break;
                        }
                    }
                }

                for (int i = 0; i < cmbSTaxType.Items.Count; i++)
                {
                    sText = cmbSTaxType.Items[i].ToString();
                    if (sText.Contains(sTaxMatch))
                    {
                        if (sText.StartsWith(sTaxMatch) || sText.Contains(" " + sTaxMatch))
                        {
                            cmbSTaxType.SelectedIndex = i;
                            break;
                        }
                    }
                }

                // A zero rate selects index 0 in both ledger combos and skips the ledger search;
                // the type combos above were still searched for "0%". Both ledger combos must hold
                // at least one item for this to work.
                if (dTax == 0)
                {
                    cmbPTaxLedger.SelectedIndex = 0;
                    cmbSTaxLedger.SelectedIndex = 0;
                    return;
                }
                for (int i = 0; i < cmbPTaxLedger.Items.Count; i++)
                {
                    sText = cmbPTaxLedger.Items[i].ToString();
                    if (sText.Contains(sTaxMatch))
                    {
                        if (sText.StartsWith(sTaxMatch) || sText.Contains(" " + sTaxMatch))
                        {
                            cmbPTaxLedger.SelectedIndex = i;
                            break;
                        }
                    }
                }
                for (int i = 0; i < cmbSTaxLedger.Items.Count; i++)
                {
                    sText = cmbSTaxLedger.Items[i].ToString();
                    if (sText.Contains(sTaxMatch))
                    {
                        if (sText.StartsWith(sTaxMatch) || sText.Contains(" " + sTaxMatch))
                        {
                            cmbSTaxLedger.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine().AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Moves to the first tab at or after iStartTabIndex that is not marked as skipped, or to
        /// the save/print button when none remains. For example, with flags [false, true, true,
        /// true], a start of 1 finds every later tab skipped and focuses the button, while a start
        /// of 0 reaches the Basic tab. A negative or too-large start also goes to the button.
        /// </summary>
        private void FocusNextTabPageOrSavePrintButton(int iStartTabIndex)
        {
            int iNearestEnabledPageIndex = -1;
            for (; iStartTabIndex >= 0 && iStartTabIndex < _bolArrTabPageSkip.Length; iStartTabIndex++)
            {
                if (!_bolArrTabPageSkip[iStartTabIndex])
                {
                    iNearestEnabledPageIndex = iStartTabIndex;
                    break;
                }
            }
            if (iNearestEnabledPageIndex < 0)
            {
                FocusSaveOrPrintButton();
                return;
            }
            // The index refers to the current TabPages, which lines up with _bolArrTabPageSkip
            // because the array was sized after removed tabs were taken out.
            TabPage tabPageTmp = tabControl.TabPages[iNearestEnabledPageIndex];
            if (tabPageTmp == this.tbpBasic)
            {
                try
                {
                    this.tabControl.SelectedTab = this.tbpBasic;
                    FocusNextControlOnEnterPressBasicTabControls(lblCapProductName);
                }
                catch
                {
                }
            }
            else if (tabPageTmp == this.tbpOptional)
            {
                try
                {
                    this.tabControl.SelectedTab = this.tbpOptional;
                    if (chkStockable.CanFocus)
                    {
                        chkStockable.Focus();
                    }
                    else
                    {
                        numMinQty.Focus();
                    }
                }
                catch
                {
                }
            }
            else if (tabPageTmp == this.tbpAdditional)
            {
                try
                {
                    this.tabControl.SelectedTab = this.tbpAdditional;
                    // Unlike the F8 path, focus is set here without a CanFocus check.
                    cmbProductTemplate.Focus();
                }
                catch
                {
                }
            }
            else if (tabPageTmp == this.tbpOpening)
            {
                try
                {
                    this.tabControl.SelectedTab = this.tbpOpening;
                    // When the opening rate cannot take focus, the save or print button gets focus
                    // instead of leaving it on the tab.
                    if (numOpeningCostRate.CanFocus)
                    {
                        numOpeningCostRate.Focus();
                    }
                    else
                    {
                        FocusSaveOrPrintButton();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
