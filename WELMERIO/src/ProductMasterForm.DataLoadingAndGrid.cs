/*
 * Loads and shows product data for the product master form: the group picker's list, the virtual
 * product grid fed page by page from _productCache, and one product record read from Items into
 * the entry controls for editing or copying. The grid runs in virtual mode: CellValueNeeded asks
 * the cache for the page holding each row, and _bolDoNotReloadProductCacheValue blocks those loads
 * while the row count is reset. LoadUpdateData's edit branch records the saved units, barcode and
 * batch flag in control Tags and marks cmdSave with "Update". SavePrintProduct reads that mark to
 * choose update or insert, and CheckUnitChangePass compares the Tags to block unit changes on
 * products with transactions. Enter-key navigation walks the basic tab in tab order, skipping
 * controls turned on in _dicBasicTabControlsSkipSetting, and barcode printing goes through a
 * Crystal .rpt template.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class ProductMasterForm : FormExtended
    {
        private void SetPreferenceStyle()
        {
            Font defaultFont = PreferenceSetting.Default.DefaultFont;
            this.Font = defaultFont;
            // A bold variant of the form's preference font, with the same family and size.
            txtProduct.Font = new Font(defaultFont, FontStyle.Bold);
        }

        /// <summary>
        /// Turns the entry controls and the save buttons on or off.
        /// </summary>
        private void FormInputEnabled(bool bolEnabled)
        {
            tabControl.Enabled = bolEnabled;
            cmdSave.Enabled = bolEnabled;
            cmdSavePrintBarcode.Enabled = bolEnabled;
            // cmdDelete is only enabled or disabled here; LoadUpdateData sets its visibility from
            // the delete privilege.
            cmdDelete.Enabled = bolEnabled;
        }

        /// <summary>
        /// Initializes the product group list.
        /// </summary>
        private bool InitProductGroup()
        {
            try
            {
                // The column order matters: SelectFirstRComboRow and TakeRComboSelectedRow read
                // the name from column 0 and the ID from column 1. ORDER BY 1 sorts by the group
                // name.
                string sql = "SELECT vPGroupName AS [Group], iPGroupCode AS ID FROM PGroup ORDER BY 1";

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sql, true);
                }

                DataGridView dgvx = rcmbProductGroupFilter.DataGridsObject;
                dgvx.DataSource = dt;
                // The name column fills the picker's width, and the ID column keeps its default
                // size.
                dgvx.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                return true;
            }
            catch (Exception ex)
            {
                // On failure the user sees the message and the log gets it with any inner
                // exception message on a new line. Returning false tells the caller that the list
                // was not loaded.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        private void SelectFirstProductGroup()
        {
            SelectFirstRComboRow(rcmbProductGroupFilter);
        }

        private void SelectFirstProductCategory()
        {
            SelectFirstRComboRow(rcmbProductCategoryFilter);
        }

        /// <summary>
        /// Shows the first row of the picker's list: its name in Text1 and its ID in Text2.
        /// </summary>
        private static void SelectFirstRComboRow(RComboBox rcmb)
        {
            DataGridView dgvx = rcmb.DataGridsObject;
            // With an empty list, both texts keep their current values.
            if (dgvx.Rows.Count > 0)
            {
                rcmb.Text1 = Convert.ToString(dgvx[0, 0].Value);
                rcmb.Text2 = Convert.ToString(dgvx[1, 0].Value);
            }
        }

        private void rcmbProductGroupFilter_RComboBoxListSelected(object sender, EventArgs e)
        {
            TakeRComboSelectedRow(rcmbProductGroupFilter);
        }

        private void rcmbProductCategoryFilter_RComboBoxListSelected(object sender, EventArgs e)
        {
            TakeRComboSelectedRow(rcmbProductCategoryFilter);
        }

        /// <summary>
        /// Takes the row picked in the picker's list: its name into Text1, its ID into Text2, and
        /// moves on to the next field.
        /// </summary>
        private void TakeRComboSelectedRow(RComboBox rcmb)
        {
            DataGridView dgvx = rcmb.DataGridsObject;
            // Without a selected row nothing changes and the focus stays on the picker.
            if (dgvx.SelectedRows.Count > 0)
            {
                rcmb.Text1 = Convert.ToString(dgvx.SelectedRows[0].Cells[0].Value);
                rcmb.Text2 = Convert.ToString(dgvx.SelectedRows[0].Cells[1].Value);
                FocusNextControlOnEnterPressBasicTabControls(rcmb);
            }
        }

        private void vcmbHSNCode_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            // Column 0 of the picker's row is the HSN/SAC-Code of the query built in Form_Load.
            if (e.SelectedRowData != null && e.SelectedRowData.Length > 0)
            {
                vcmbHSNCode.Text = e.SelectedRowData[0];
                FocusNextControlOnEnterPressBasicTabControls(vcmbHSNCode);
            }
        }

        private void sgvProducts_DataGridViewControl_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // While this flag is set, cells are filled with empty text and no cache page is
                // loaded.
                if (_bolDoNotReloadProductCacheValue)
                {
                    e.Value = string.Empty;
                    return;
                }
                // The returned index is used as the row position in CacheDataTable, so
                // CacheDataTable is read only after LoadCachePage has run for the same grid row.
                int requestedPageRowIndex = this._productCache.LoadCachePage(e.RowIndex);
                DataTable tblHelper = _productCache.CacheDataTable;
                // An empty cache table gives an empty cell instead of an index error.
                if (tblHelper.Rows.Count > 0)
                {
                    e.Value = tblHelper.Rows[requestedPageRowIndex][e.ColumnIndex];
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // A failure leaves the cell empty and is only logged; this per-cell event shows no
                // message box.
                e.Value = string.Empty;
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Gives the product grid the cache's row count; its rows are asked for again from the
        /// cache.
        /// </summary>
        private void SetVirtualProductGridRow(int iRowCount)
        {
            // Clearing the rows and setting RowCount raise CellValueNeeded; while the flag is on,
            // those calls return empty text instead of loading cache pages. The flag is cleared
            // afterwards so that later paints read the cache again.
            _bolDoNotReloadProductCacheValue = true;
            sgvProducts.DataGridViewControl.Rows.Clear();
            // For example, 250 records give 250 virtual rows, and each row's values come from the
            // cache only when the grid asks for them.
            sgvProducts.DataGridViewControl.RowCount = iRowCount;
            _bolDoNotReloadProductCacheValue = false;
        }

        private void ReloadFirstPageProductCache()
        {
            // There is nothing to reload before the cache exists.
            if (_productCache == null)
            {
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // After the reload, TotalRecordExists gives the new row count for the grid.
                _productCache.ReloadCache();
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                // Selecting cell [0,0] needs at least one row; with zero records the grid stays
                // empty and nothing is selected.
                if (_productCache.TotalRecordExists > 0)
                {
                    sgvProducts.DataGridViewControl[0, 0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                // The cursor is restored even when the reload throws.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds the barcode print and copy options to the product grid's context menu.
        /// </summary>
        private void SetAdditionalContextMenu()
        {
            ContextMenuStrip ctxmnu = sgvProducts.DataGridViewControl.ContextMenuStrip;
            // A new menu is created and attached only when the grid has none; otherwise the items
            // are appended after the existing ones, behind a separator.
            if (ctxmnu == null)
            {
                ctxmnu = new ContextMenuStrip();
                sgvProducts.DataGridViewControl.ContextMenuStrip = ctxmnu;
            }
            ctxmnu.Items.Add(new ToolStripSeparator());
            mnuCtxPrintBarcode.Text = "Print Barcode";
            ctxmnu.Items.Add(mnuCtxPrintBarcode);
            // Each call to this method adds another separator, another Copy item wired to
            // mnuCtxCopyProduct_Click, and mnuCtxPrintBarcode again.
            ToolStripMenuItem mnuCtxCopyProduct = new ToolStripMenuItem("Copy Product");
            mnuCtxCopyProduct.Click += mnuCtxCopyProduct_Click;
            ctxmnu.Items.Add(mnuCtxCopyProduct);
        }

        /// <summary>
        /// Moves the focus from the given control to the next one on the basic tab that is not set
        /// to be skipped; past its last control the focus goes on to the next tab page or the save button.
        /// </summary>
        private void FocusNextControlOnEnterPressBasicTabControls(Control ctlCurrent)
        {
            Control ctlNext = ctlCurrent;
            bool bolSkip;
            // With forward set to true, GetNextControl walks tbpBasic's controls in tab order
            // after ctlNext. Null means the last control has been passed.
            while ((ctlNext = tbpBasic.GetNextControl(ctlNext, true)) != null)
            {
                // Controls whose skip setting is on are passed over.
                if (ctlNext.CanSelect && ctlNext.TabStop
                    && !(_dicBasicTabControlsSkipSetting.TryGetValue(ctlNext.Name, out bolSkip) && bolSkip))
                {
                    ctlNext.Select();
                    return;
                }
            }
            // This passes the index of the page after the basic tab; for example, with basic at
            // index 0, FocusNextTabPageOrSavePrintButton gets 1.
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpBasic) + 1);
        }

        private void FocusSaveOrPrintButton()
        {
            // Falls back to the save-and-print button when cmdSave is disabled.
            if (cmdSave.Enabled)
            {
                cmdSave.Select();
            }
            else
            {
                cmdSavePrintBarcode.Select();
            }
        }

        /// <summary>
        /// A change of the units or of their factor is allowed only while the product has no
        /// transactions, since its recorded quantities are kept in those units.
        /// </summary>
        private bool CheckUnitChangePass(long lngProductCode)
        {
            // LoadUpdateData's edit branch stores the saved primary unit in this Tag. While the
            // Tag is null there is no saved unit to compare with, so the check passes.
            if (cmbPrimaryUnit.Tag == null)
            {
                return true;
            }
            long lngUnitID = ((MyItem)cmbPrimaryUnit.SelectedItem).MyLong;
            // Without the second-unit field, the second unit is taken as the primary unit and the
            // factor as 1. For example, primary unit 4 gives second unit 4 and factor 1, which are
            // then compared with the saved Tags.
            long lngSecondUnitID = _bolFieldPresentSecondUnit ? ((MyItem)cmbSecondaryUnit.SelectedItem).MyLong : lngUnitID;
            double dFactor = _bolFieldPresentSecondUnit ? Convert.ToDouble(numUnitConvFactor.Text) : 1;
            // When the unit, second unit and factor all equal their saved Tags, the check passes
            // without a database query.
            if (Convert.ToInt64(cmbPrimaryUnit.Tag) == lngUnitID && Convert.ToInt64(cmbSecondaryUnit.Tag) == lngSecondUnitID
                && Convert.ToDouble(numUnitConvFactor.Tag) == dFactor)
            {
                return true;
            }
            // A single ItemTransaction row for the product is enough to block the change, so TOP 1
            // limits the lookup to one row.
            SqlCommand cmd = new SqlCommand("SELECT TOP 1 iItemCode FROM ItemTransaction WHERE iItemCode = @iItemCode");
            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
            using (DBH dbh = new DBH(true))
            {
                if (dbh.IsTupleExist(cmd))
                {
                    // Shows the basic tab and puts the focus on the primary unit so the user can
                    // set it back.
                    tabControl.SelectedTab = tbpBasic;
                    Msg.ShowWarning("The unit of this product cannot be changed because it has transactions");
                    cmbPrimaryUnit.Select();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the new or edited product and, when asked, prints its barcode. The form then
        /// closes in single-record mode, or is reset for the next product.
        /// </summary>
        private void SavePrintProduct(bool bolPrintBarcode)
        {
            string strProductName = txtProduct.Text;
            // LoadUpdateData's edit branch sets cmdSave.Tag to "Update". Any other Tag value, null
            // included, saves the entries as a new product.
            bool bolSaved = cmdSave.Tag != null && cmdSave.Tag.ToString() == "Update" ? UpdateExistingProduct() : SaveNewProduct();
            // A failed save stops here: nothing is printed and the form keeps its entries.
            if (!bolSaved)
            {
                return;
            }
            if (bolPrintBarcode)
            {
                // Batch 0 and one copy print the product-level label for the ID that the save left
                // in _iLastProcessedID.
                ShowBarcodePrintDialog(_iLastProcessedID, 0, 1, "Print product level Barcode for " + strProductName);
            }
            // In single-record mode the form closes with OK after one save.
            if (_bolAddOneRecordOnly)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // Otherwise the grid is reloaded and the form cleared. Starting the focus search from
            // the name label lands on the first enterable control after it.
            ReloadFirstPageProductCache();
            ResetFormToAddNew();
            tabControl.SelectedTab = tbpBasic;
            FocusNextControlOnEnterPressBasicTabControls(lblCapProductName);
        }

        /// <summary>
        /// Prints the barcode of one product (and batch) through the Crystal barcode template;
        /// Shift+Ctrl shows a preview instead.
        /// </summary>
        private void ShowBarcodePrintDialog(long iItemCode, long iBatchID, int iPrintQty, string sTitle)
        {
            string sTemplateFilePath = CachedCompanySetting.Default.ProductBarcodeTemplateFile;
            // An empty template setting stops printing with a hint about where to set one.
            if (sTemplateFilePath.Length == 0)
            {
                Msg.ShowWarning("No barcode template defined" + "\r\n\r\n" + "You may define the barcode template in the application setting");
                return;
            }
            // Only a .rpt file is accepted; the extension is matched without regard to case.
            if (!sTemplateFilePath.EndsWith(".rpt", StringComparison.CurrentCultureIgnoreCase))
            {
                Msg.ShowWarning(sTitle + "\r\n\r\n" + "Product level barcode needs a Crystal barcode template");
                return;
            }
            // FileInfo resolves a relative template path against the current directory, so that
            // directory is set to Program.Path first; the change stays in effect for the whole
            // process.
            Directory.SetCurrentDirectory(Program.Path);
            FileInfo fiTemplateFile = new FileInfo(sTemplateFilePath);
            if (!fiTemplateFile.Exists)
            {
                Program.LogEvent("Barcode Crystal Template file, " + fiTemplateFile.FullName + " does not exist", REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError("Barcode Crystal Template file does not exist" + "\r\n\r\n" + "You may need to change the Barcode template file in the application settting");
                return;
            }
            // A preview needs exactly Shift+Ctrl held at the time of the call. Any other
            // combination, for example Shift+Ctrl+Alt, prints the label.
            bool bolPreviewOnly = ModifierKeys == (Keys.Shift | Keys.Control);
            string sProgramIdentity = Program.AppShortName + " v" + Program.Version.ToString();
            if (bolPreviewOnly)
            {
                // The preview call runs on the current thread.
                DataPrinting.PrintDisplayCrystalBarcode(iItemCode, iBatchID, sTemplateFilePath, true, iPrintQty, sProgramIdentity);
            }
            else
            {
                // Printing runs on a new thread named after the title, so this method returns
                // without waiting for the print.
                ThreadStart printingThreadProc = delegate
                {
                    DataPrinting.PrintDisplayCrystalBarcode(iItemCode, iBatchID, sTemplateFilePath, false, iPrintQty, sProgramIdentity);
                };
                new Thread(printingThreadProc) { Name = sTitle }.Start();
            }
        }

        /// <summary>
        /// When sizes or notes are bound to the category, fills their lists from the selected
        /// category's Size-List and Note-List.
        /// </summary>
        private void LoadSizeNoteLists()
        {
            // With neither relation bound, both lists are left as they are.
            if (!_bolBoundRelationProductSizeWithCategory && !_bolBoundRelationProductNoteWithCategory)
            {
                return;
            }
            // The category picker's table is scanned for the row whose ID text equals Text2. With
            // no table or no matching row, both list strings stay empty, so each bound list is
            // emptied.
            DataTable dt = rcmbProductCategoryFilter.DataGridsObject.DataSource as DataTable;
            string sSizeList = "", sNoteList = "";
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (Convert.ToString(row["ID"]) == rcmbProductCategoryFilter.Text2)
                    {
                        sSizeList = Convert.ToString(row["Size-List"]);
                        sNoteList = Convert.ToString(row["Note-List"]);
                        break;
                    }
                }
            }
            if (_bolBoundRelationProductSizeWithCategory)
            {
                FillListItems(cmbProductSize, sSizeList);
            }
            if (_bolBoundRelationProductNoteWithCategory)
            {
                FillListItems(cmbProductNote, sNoteList);
            }
        }

        private static void FillListItems(ComboBox cmb, string sList)
        {
            cmb.Items.Clear();
            // For example, "S, M,,L" gives the items "S", "M" and "L": empty parts are dropped and
            // the rest are trimmed. An empty string just clears the items.
            foreach (string sItem in sList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                cmb.Items.Add(sItem.Trim());
            }
        }

        /// <summary>
        /// Shows how the second unit relates to the primary one, e.g. "1 Box = 12 Pcs".
        /// </summary>
        private void SetUnitConvInfo()
        {
            // If any part is missing, the label is left blank instead of showing a partial
            // sentence.
            if (cmbPrimaryUnit.SelectedItem == null || cmbSecondaryUnit.SelectedItem == null || numUnitConvFactor.Text.Length == 0)
            {
                lblUnitConvInfo.Text = "";
                return;
            }
            lblUnitConvInfo.Text = "1 " + cmbSecondaryUnit.Text + " = " + numUnitConvFactor.Text + " " + cmbPrimaryUnit.Text;
        }

        private void ResetOpeningBalanceControlDataToDefault()
        {
            // Along with the opening rows, rate and total, the two changed flags are lowered so
            // the reset values do not count as edits.
            dgvProductOpening.Rows.Clear();
            numOpeningCostRate.Text = "0.00";
            lblOpeningQtyTotal.Text = "0.00";
            _bolOpeningBalanceChanged = false;
            _bolOpeningRateChanged = false;
        }

        /// <summary>
        /// Loads the product selected in the grid into the form: for editing when bolEdit is true,
        /// else as a copy to be saved as a new product.
        /// </summary>
        private void LoadUpdateData(bool bolEdit)
        {
            DataGridView dgvProducts = sgvProducts.DataGridViewControl;
            // Exactly one selected row is needed; otherwise nothing is loaded.
            if (dgvProducts.SelectedRows.Count != 1)
            {
                return;
            }
            // Column 5 of the product grid holds the item code.
            long lngItemCode = Convert.ToInt64(dgvProducts.SelectedRows[0].Cells[5].Value);
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Because of the INNER JOINs, a product whose group or category row is missing
                // comes back as not found, and the warning below is shown.
                SqlCommand cmd = new SqlCommand("SELECT I.*, PG.vPGroupName, SG.vSGroupName FROM Items I INNER JOIN PGroup PG ON PG.iPGroupCode = I.iPGroupCode INNER JOIN SGroup SG ON SG.iSGroupCode = I.iSGroupCode WHERE I.iItemCode = @iItemCode");
                cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngItemCode;
                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(cmd, true);
                }
                if (dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The Product is not found");
                    return;
                }
                // The form is cleared first, so fields that the row leaves unset do not keep the
                // previous product's values.
                ResetFormToAddNew();
                DataRow row = dt.Rows[0];

                txtProduct.Text = Convert.ToString(row["vItemFullName"]);
                txtAlias.Text = Convert.ToString(row["vItemShortName"]);
                numCode.Text = Convert.ToString(row["iItemUserGivenCode"]);
                txtDescription.Text = Convert.ToString(row["vItemDescription"]);
                vcmbHSNCode.Text = Convert.ToString(row["vHSNCode"]);
                // This optional field, like the product type and template below, is set only when
                // it is shown or present and its value is not NULL.
                if (cmbFBDType.Visible && row["vFBDType"] != DBNull.Value)
                {
                    cmbFBDType.Text = Convert.ToString(row["vFBDType"]);
                }
                rcmbProductGroupFilter.Text1 = Convert.ToString(row["vPGroupName"]);
                rcmbProductGroupFilter.Text2 = Convert.ToString(row["iPGroupCode"]);
                rcmbProductCategoryFilter.Text1 = Convert.ToString(row["vSGroupName"]);
                rcmbProductCategoryFilter.Text2 = Convert.ToString(row["iSGroupCode"]);
                // This call must follow setting the category's Text2, which LoadSizeNoteLists
                // matches, and must come before the size and note texts, because it refills those
                // lists.
                LoadSizeNoteLists();
                cmbProductSize.Text = Convert.ToString(row["vItemSize"]);
                cmbProductNote.Text = Convert.ToString(row["vNote"]);

                // Units are matched by ID against each MyItem; an ID that is not in the list
                // leaves the selection unchanged.
                SelectMyItem(cmbPrimaryUnit, Convert.ToInt64(row["iPUnitCode"]));
                SelectMyItem(cmbSecondaryUnit, Convert.ToInt64(row["iSUnitCode"]));
                numUnitConvFactor.Text = Convert.ToString(row["dUnitConvFactor"]);
                // Index 0 is the primary unit. Index 1 is chosen only when the row says the
                // primary unit is not the default and the list has at least two entries.
                cmbDefaultPurchaseUnit.SelectedIndex = Convert.ToBoolean(row["bolPurDefaultUnitPrimary"]) || cmbDefaultPurchaseUnit.Items.Count < 2 ? 0 : 1;
                cmbDefaultSaleUnit.SelectedIndex = Convert.ToBoolean(row["bolSaleDefaultUnitPrimary"]) || cmbDefaultSaleUnit.Items.Count < 2 ? 0 : 1;

                // Rates and limits are shown with two decimals, for example 12.5 as "12.50"; the
                // default quantities below keep their plain string form.
                numSaleDefaultRate.Text = Convert.ToDouble(row["dItemRate"]).ToString("0.00");
                numPurchaseDefaultRate.Text = Convert.ToDouble(row["dPurchaseRate"]).ToString("0.00");
                numMRP.Text = Convert.ToDouble(row["dItemMRP"]).ToString("0.00");
                chkStockable.Checked = Convert.ToBoolean(row["bolStockable"]);
                numMaxQty.Text = Convert.ToDouble(row["dMaxQty"]).ToString("0.00");
                numReorderQty.Text = Convert.ToDouble(row["dReorderLevel"]).ToString("0.00");
                numMinQty.Text = Convert.ToDouble(row["dMinQty"]).ToString("0.00");
                numDefaultSaleQty.Text = Convert.ToString(row["dDefaultSaleTranQty"]);
                numDefaultPurchaseQty.Text = Convert.ToString(row["dDefaultPurchaseTranQty"]);
                chkFormulaEnabled.Checked = Convert.ToBoolean(row["bolFormulaEnabled"]);
                chkBatchEnabled.Checked = Convert.ToBoolean(row["bolBatchEnabled"]);

                if (_bolFieldPresentProductType && row["vTag"] != DBNull.Value)
                {
                    cmbProductType.Text = Convert.ToString(row["vTag"]);
                }
                if (_bolProductAdditionalInfoEnabled && row["iTempleteID"] != DBNull.Value)
                {
                    long lngTemplateID = Convert.ToInt64(row["iTempleteID"]);
                    for (int i = 0; i < cmbProductTemplate.Items.Count; i++)
                    {
                        if (((MyItem)cmbProductTemplate.Items[i]).MyLong == lngTemplateID)
                        {
                            // The template's index is stored in the Tag as well as in
                            // SelectedIndex.
                            cmbProductTemplate.Tag = i;
                            cmbProductTemplate.SelectedIndex = i;
                            break;
                        }
                    }
                    // The template's dynamic fields are then built with this product's values.
                    InitDynamicFieldForExisting(lngTemplateID, lngItemCode);
                }

                // Pictures are named by item code; for example, code 1042 gives "1042.jpg" under
                // the company's picture path.
                string sImagePath = CachedCompanySetting.Default.ProductPicturePath + @"\" + lngItemCode.ToString() + ".jpg";
                if (File.Exists(sImagePath))
                {
                    using (Image img = Image.FromFile(sImagePath))
                    {
                        // Copying into a new Bitmap lets the loaded image be disposed at once,
                        // which releases the file that Image.FromFile keeps open.
                        picProduct.Image = new Bitmap(img);
                    }
                }

                // Only an edit load takes the opening rate, the barcode, the saved-value Tags and
                // the Update mark; a copy load leaves these as ResetFormToAddNew set them.
                if (bolEdit)
                {
                    numOpeningCostRate.Text = Convert.ToDouble(row["dOpeningRate"]).ToString("0.00");
                    // The Tags hold the saved values, so the save can tell what was changed.
                    txtBarcode.Text = Convert.ToString(row["vBarcode"]);
                    txtBarcode.Tag = txtBarcode.Text;
                    cmbPrimaryUnit.Tag = row["iPUnitCode"];
                    cmbSecondaryUnit.Tag = row["iSUnitCode"];
                    numUnitConvFactor.Tag = row["dUnitConvFactor"];
                    chkBatchEnabled.Tag = chkBatchEnabled.Checked;
                    picProduct.Tag = false;
                    sgvProducts.Enabled = false;
                    cmdDelete.Visible = _bolDeletePrivilegeAvailable;
                    cmdClose.Text = "Cancel";
                    cmdSave.Tag = "Update";
                }
                tabControl.SelectedTab = tbpBasic;
                txtProduct.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private static void SelectMyItem(ComboBox cmb, long lngID)
        {
            // This is a linear search: the first item with a matching MyLong is selected, and with
            // no match the selection is left as it was.
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (((MyItem)cmb.Items[i]).MyLong == lngID)
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
