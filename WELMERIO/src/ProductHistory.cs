/*
 * Shows one product's data across tabs: master fields, stock balance per location, rates,
 * discounts, taxes, and the latest sale, purchase, production/consumption and stock transfer
 * documents. A product is chosen in one of two ways: by barcode through the search button, or by
 * ID passed to the constructor. Either way `InitProduct` fills `_CurrentProduct`, and then
 * `CleanActiveTabPageData` and `LoadActiveTabPageData` query only the visible tab. Other tabs load
 * when the user switches to them, through `tabControl_SelectedIndexChanged`. Every tab loader
 * except the stock transfer one stores the product ID it last showed in `_LastLoadedProductID`, so
 * a revisit for the same product skips the database. The constructor reads user privileges to
 * remove tabs or collapse split panels, `Form_Load` opens `_dbh`, and `Form_Closed` disposes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Reflection;

using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using static WELMERIO.Core.Util.StructUtil;


namespace WELMERIO.Forms
{
    /// <summary>
    /// The database handle, the product state, the per-tab load marks and the location cache are
    /// all instance fields. Each open window of this form therefore queries and caches on its own.
    /// </summary>
    public class ProductHistory : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region Fields
        /// <summary>
        /// This is created in `Form_Load` and disposed in `Form_Closed`. Every query in this form
        /// goes through its `GetInitedDataTableObject` method.
        /// </summary>
        private WELMERIO.Shared.SQLClient.DBH _dbh;
        // Product Info
        private LoadedProductInfo _CurrentProduct;

        // ID of the last loaded product (avoid unnecessary loading)
        private LastLoadedProductID _LastLoadedProductID;

        // Location Cache
        private DataTable _dtLocationCache;

        /// <summary>
        /// The constructor fills this and is also the only place that reads it. A privilege changed
        /// while the form is open takes effect only when the form is opened again.
        /// </summary>
        private Privilege _privilege;

        // Passed Product
        private Int64 _iSingleProductID;
        #endregion

        #region Contructor
        /// <summary>
        /// Product ID 0 opens the form in search mode with no product preloaded.
        /// </summary>
        public ProductHistory() : this(0)
        {
        }

        /// <summary>
        /// The constructor only shapes the UI: it stores the ID and removes or collapses parts of
        /// the tabs by privilege. No database work happens until `Form_Load`.
        /// </summary>
        public ProductHistory(Int64 iProductID)
        {
            // This must run first, because it creates the tab pages, split containers and labels
            // that the rest of the constructor changes.
            InitializeComponent();

            // A positive ID switches `Form_Load` to the single-product mode.
            _iSingleProductID = iProductID;

            // `_privilege` is a mutable struct field. The call fills the field in place, which
            // would not happen if the field were readonly. It must run before the tab checks
            // below.
            _privilege.InitPrivilege();

            // Clearing the designer's placeholder text leaves the product name empty until a
            // product is loaded.
            lblProduct.Text = "";

            // Rate
            if (!(_privilege.SaleRate || _privilege.PurchaseRate))
            {
                // A tab is removed only when both of its sides are forbidden.
                tabControl.TabPages.Remove(tpRate);
            }
            else
            {
                // This branch runs only when at least one side is allowed, so at most one panel is
                // ever collapsed.
                splitRate.Panel1Collapsed = !_privilege.SaleRate;
                splitRate.Panel2Collapsed = !_privilege.PurchaseRate;
            }

            // Discount
            if (!(_privilege.SaleDiscount || _privilege.PurchaseDiscount))
            {
                // The discount tab follows the same rule as the rate tab. It goes only when
                // neither sale nor purchase discount is allowed.
                tabControl.TabPages.Remove(tpDiscount);
            }
            else
            {
                // Panel 1 holds the sale grid and panel 2 the purchase grid, as laid out in
                // `InitializeComponent`. Collapsing a panel hides that side while the other fills
                // the tab.
                splitDiscount.Panel1Collapsed = !_privilege.SaleDiscount;
                splitDiscount.Panel2Collapsed = !_privilege.PurchaseDiscount;
            }

            // Sale
            if (!(_privilege.Sale || _privilege.SaleReturn))
            {
                // The sale tab is removed only when both sale and sale return are forbidden.
                tabControl.TabPages.Remove(tpSale);
            }
            else
            {
                // Panel 1 holds the sale grid and panel 2 the sale return grid.
                splitSale.Panel1Collapsed = !_privilege.Sale;
                splitSale.Panel2Collapsed = !_privilege.SaleReturn;
            }


            // Purchase
            if (!(_privilege.Purchase || _privilege.PurchaseReturn))
            {
                // The purchase tab is removed only when both purchase and purchase return are
                // forbidden.
                tabControl.TabPages.Remove(tpPurchase);
            }
            else
            {
                // Panel 1 holds the purchase grid and panel 2 the purchase return grid.
                splitPurchase.Panel1Collapsed = !_privilege.Purchase;
                splitPurchase.Panel2Collapsed = !_privilege.PurchaseReturn;
            }

            // Production - Consumption
            if (!_privilege.ProdCon)
            {
                // A single flag controls the whole tab, both the production and the consumption
                // grid.
                tabControl.TabPages.Remove(tpProductionConsumption);
            }

            // Stock Transfer
            if (!_privilege.StockTransfer)
            {
                // No privilege check exists for the master, balance and tax tabs, so they stay for
                // every user.
                tabControl.TabPages.Remove(tpTransfer);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Load runs after the constructor. The order of the steps matters: connection first, then
        /// settings, then the date range, then the optional product load.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // This applies the preference font to the form and a bold copy of it to the product
            // label.
            SetPreferenceStyle();

            // The size is restored from the last saved size, or set to 80% of the parent.
            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            // The form is centred only after its size is set, because the centred position depends
            // on the size.
            this.Location = FormUtil.CenterParentLocation(this);

            // `LoadMasterDetails` reads this visibility again to decide whether to load the
            // picture at all.
            panProductImage.Visible = CachedCompanySetting.Default.IsProductPictureEnabled;

            // A new handle is made on every load and released in `Form_Closed`.
            _dbh = new Shared.SQLClient.DBH();

            // `GetConnection` signals failure by returning null, and it hands back the error
            // through the `ref` argument.
            Exception ex = null;
            // On connection failure the form stays open but loads nothing. The error and any inner
            // error go to the log.
            if (_dbh.GetConnection(ref ex) == null)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                // The method and type names are taken by reflection, so the log names this method
                // and this form.
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                // Returning here leaves the date bounds unset and loads no product. Later tab
                // switches with no product only clear the tab.
                return;
            }

            // Settings are initialised here, after the connection exists.
            RawCompanySetting.Setting.InitSettings();
            // The cached settings feed the master field labels, the picture path, the rate-master
            // switches and the default location names that the loaders read later.
            CachedCompanySetting.Default.InitSettings();

            // The date range is set before the date value, so the value is checked against the
            // current financial year's bounds.
            dtpDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            // The chosen date is copied into `_CurrentProduct` when a product loads. Every
            // date-bound query reads that copy, not this control.
            dtpDate.Value = DateTime.Today;

            // In single-product mode the search controls are hidden and the date is locked to
            // today.
            if (_iSingleProductID > 0)
            {
                try
                {
                    // In this mode the window cannot be maximised.
                    this.MaximizeBox = false;

                    lblSearchHeader.Visible = false;
                    txtSearchBarcode.Visible = false;
                    cmdSearchProduct.Visible = false;
                    dtpDate.Enabled = false;

                    // `InitProduct` shows its own warning or error and returns false. In that case
                    // no tab is loaded, and the form stays open with an empty product.
                    if (InitProduct(_iSingleProductID))
                    {
                        // The visible tab is cleared first, so a stale last-loaded mark cannot
                        // skip the load.
                        CleanActiveTabPageData();
                        LoadActiveTabPageData();
                    }
                }
                catch (Exception exLoad)
                {
                    // An error thrown while the first tab loads is shown and logged, but the form
                    // stays open.
                    Msg.ShowError(exLoad.Message);
                    Program.LogException(exLoad);
                }
            }
        }

        /// <summary>
        /// The only key handled is Escape. Every other key goes on to the focused control.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // `Escape` reaches the form because `KeyPreview` is set in the designer.
            if (e.KeyCode == Keys.Escape)
            {
                // Suppressing the key press keeps Escape from reaching the focused control after
                // the form has handled it.
                e.SuppressKeyPress = true;
                this.Close();
            }
        }

        /// <summary>
        /// This runs once the form has closed. It saves the size and releases the database handle.
        /// </summary>
        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // The window size is saved on close and reused by `GetLastOrNPercentParentSize` on the
            // next open.
            FormUtil.SaveLastSizeNormalWindow(this);

            // `_dbh` is assigned only in `Form_Load`. The check covers a form that closes before
            // its load ran.
            if (_dbh != null)
                _dbh.Dispose();
        }
        #endregion

        #region Product Image
        /// <summary>
        /// This is called only from `LoadMasterDetails`, and only when the picture panel is
        /// visible. It looks for a JPEG file named after the product ID.
        /// </summary>
        private void LoadProductImage(Int64 iProductID)
        {
            FileStream fs = null;
            try
            {
                // The tag is reset and the image cleared before the lookup. A product with no
                // picture then shows an empty box rather than the previous product's image.
                picProduct.Tag = false;
                picProduct.Image = null;

                // The folder comes from the cached company settings, so a changed path is picked
                // up only after those settings are read again.
                DirectoryInfo dircProductPicture = new DirectoryInfo(CachedCompanySetting.Default.ProductPicturePath);
                // The picture file name is the product ID plus ".jpg" inside the configured
                // picture folder.
                FileInfo fileProductPicture = new FileInfo(dircProductPicture.FullName + "\\" + iProductID.ToString() + ".jpg");

                // A missing folder or file leaves the picture empty without any message.
                if (dircProductPicture.Exists && fileProductPicture.Exists)
                {
                    // The file is opened read-only.
                    fs = new FileStream(fileProductPicture.FullName, FileMode.Open, FileAccess.Read);
                    // `Image.FromStream` needs its stream to stay open while the image is used.
                    // Copying it into a new `Bitmap` lets the source image be disposed here and
                    // the file be closed in `finally`, so the file is not kept locked.
                    using (Image img = Image.FromStream(fs))
                    {
                        picProduct.Image = new Bitmap(img);
                    }
                }
            }
            catch (Exception ex)
            {
                // Image errors are logged only. No message is shown, so a bad image never blocks
                // the master tab.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                try
                {
                    // Errors while closing the stream are swallowed, so cleanup cannot raise from
                    // `finally`.
                    if (fs != null)
                        fs.Close();
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This is called once from `Form_Load`, before the size is set.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fontDefault = PreferenceSetting.Default.DefaultFont;

            this.Font = fontDefault;
            // This builds a new bold font from the preference font, so the product name stands out
            // from the rest of the form.
            lblProduct.Font = new Font(fontDefault, FontStyle.Bold);
        }

        /// <summary>
        /// Looks a product up by barcode and fills `_CurrentProduct` with its IDs, unit names and
        /// the current `dtpDate` value. It returns true on success. When nothing matches or an
        /// error occurs, it shows a message, returns false and leaves `_CurrentProduct` as it was.
        /// </summary>
        private bool InitProduct(String sBarcode)
        {
            try
            {
                String sTemplate;

                // SQL
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT I.vItemFullName,");
                sb.AppendLine("   I.iPGroupCode,");
                sb.AppendLine("   I.iSGroupCode,");
                sb.AppendLine("   I.iItemCode,");
                sb.AppendLine("   I.vHSNCode,");
                sb.AppendLine("   U1.vUnitName AS vUnit1,");
                sb.AppendLine("   U2.vUnitName AS vUnit2");
                sb.AppendLine("FROM Items AS I");
                // The unit joins are inner joins, so a product whose unit codes have no `Units`
                // row is reported as not found.
                sb.AppendLine("INNER JOIN Units AS U1 ON I.iPUnitCode = U1.iUnitCode");
                sb.AppendLine("INNER JOIN Units AS U2 ON I.iSUnitCode = U2.iUnitCode");
                sb.AppendLine("WHERE (I.vBarcode = @vBarcode)");
                sTemplate = sb.ToString();

                SqlCommand _SQLComm = new SqlCommand();
                _SQLComm.CommandText = sTemplate;
                // The barcode is sent as `NVarChar` 30, so longer input is cut to 30 characters.
                _SQLComm.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 30).Value = sBarcode;
                // A null table and an empty one are both treated as not found below.
                DataTable dtProduct = _dbh.GetInitedDataTableObject(_SQLComm, true);

                // Set Current Product
                if (dtProduct == null || dtProduct.Rows.Count == 0)
                {
                    // The warning repeats the trimmed barcode so the user can see what was
                    // searched.
                    Msg.ShowWarning("No record found for the barcode\r\n\r\n" + sBarcode);
                    return false;
                }
                else
                {
                    // When several products share a barcode, only the first row returned is used.
                    _CurrentProduct.SetLoadedProductInfo(
                         Convert.ToInt64(dtProduct.Rows[0]["iItemCode"]),
                         Convert.ToInt64(dtProduct.Rows[0]["iPGroupCode"]),
                         Convert.ToInt64(dtProduct.Rows[0]["iSGroupCode"]),
                         sBarcode,
                         dtProduct.Rows[0]["vHSNCode"].ToString(),
                         dtProduct.Rows[0]["vUnit1"].ToString(),
                         dtProduct.Rows[0]["vUnit2"].ToString(),
                         dtpDate.Value);

                    // The label shows the full product name once the product is set.
                    lblProduct.Text = dtProduct.Rows[0]["vItemFullName"].ToString();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not logged here, unlike in the tab loaders. The search
                // handler then restores the search state.
                Msg.ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// This is used only for the single-product mode in `Form_Load`. It matches the barcode
        /// version, except the lookup key is the ID and the barcode is read from the row.
        /// </summary>
        private bool InitProduct(Int64 iProductID)
        {
            try
            {
                String sTemplate;

                // SQL
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT I.vItemFullName,");
                sb.AppendLine("   I.iPGroupCode,");
                sb.AppendLine("   I.iSGroupCode,");
                sb.AppendLine("   I.iItemCode,");
                sb.AppendLine("   I.vBarcode,");
                sb.AppendLine("   I.vHSNCode,");
                sb.AppendLine("   U1.vUnitName AS vUnit1,");
                sb.AppendLine("   U2.vUnitName AS vUnit2");
                sb.AppendLine("FROM Items AS I");
                sb.AppendLine("INNER JOIN Units AS U1 ON I.iPUnitCode = U1.iUnitCode");
                sb.AppendLine("INNER JOIN Units AS U2 ON I.iSUnitCode = U2.iUnitCode");
                sb.AppendLine("WHERE (I.iItemCode = @iItemCode)");
                sTemplate = sb.ToString();

                SqlCommand _SQLComm = new SqlCommand();
                _SQLComm.CommandText = sTemplate;
                // `BigInt` matches the `Int64` ID.
                _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
                DataTable dtProduct = _dbh.GetInitedDataTableObject(_SQLComm, true);

                // Set Current Product
                if (dtProduct == null || dtProduct.Rows.Count == 0)
                {
                    // The message shows the ID instead of a barcode, because no barcode is known
                    // yet.
                    Msg.ShowWarning("No record found for the ID " + iProductID);
                    return false;
                }
                else
                {
                    _CurrentProduct.SetLoadedProductInfo(
                         Convert.ToInt64(dtProduct.Rows[0]["iItemCode"]),
                         Convert.ToInt64(dtProduct.Rows[0]["iPGroupCode"]),
                         Convert.ToInt64(dtProduct.Rows[0]["iSGroupCode"]),
                         dtProduct.Rows[0]["vBarcode"].ToString(),
                         dtProduct.Rows[0]["vHSNCode"].ToString(),
                         dtProduct.Rows[0]["vUnit1"].ToString(),
                         dtProduct.Rows[0]["vUnit2"].ToString(),
                         dtpDate.Value);

                    // The barcode text box is filled so the single-product mode still shows which
                    // barcode is loaded.
                    txtSearchBarcode.Text = dtProduct.Rows[0]["vBarcode"].ToString();
                    lblProduct.Text = dtProduct.Rows[0]["vItemFullName"].ToString();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                return false;
            }
        }
        #endregion

        #region TabPage Methods
        /// <summary>
        /// Builds the master tab. It queries one product row, turns it into label/value pairs, and
        /// lays them out in two column pairs in `dgvMaster`. It returns true when the data is shown
        /// or already cached, and false on no row or an error.
        /// </summary>
        private bool LoadMasterDetails()
        {
            try
            {
                // Check if same record already loaded
                if (_LastLoadedProductID.Master == _CurrentProduct.ProudctID)
                {
                    // The tab cache is keyed on the product ID alone. The chosen date is not part
                    // of the key. The same holds for every other tab.
                    return true;
                }

                // SQL
                string sTemplate;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT I.vItemFullName,");
                sb.AppendLine("   I.vItemShortName,");
                sb.AppendLine("   I.iItemCode,");
                sb.AppendLine("   I.iItemUserGivenCode,");
                sb.AppendLine("   I.vBarcode,");
                sb.AppendLine("   I.vHSNCode,");
                sb.AppendLine("   G.vPGroupName,");
                sb.AppendLine("   C.vSGroupName,");
                sb.AppendLine("   I.vTag,");
                sb.AppendLine("   I.vItemSize,");
                sb.AppendLine("   I.vNote,");
                sb.AppendLine("   I.dOpeningRate,");
                sb.AppendLine("   I.dPurchaseRate,");
                sb.AppendLine("   I.dItemRate,");
                sb.AppendLine("   I.dItemMRP,");
                sb.AppendLine("   I.dOpeningQty,");
                sb.AppendLine("   I.dBalanceQty,");
                sb.AppendLine("   U1.vUnitName AS U1,");
                sb.AppendLine("   U2.vUnitName AS U2");
                sb.AppendLine("FROM Items AS I");
                // All four joins are inner joins. A product whose group, category or either unit
                // row is missing returns no row and gets the not-found warning.
                sb.AppendLine("INNER JOIN PGroup AS G ON I.iPGroupCode = G.iPGroupCode");
                sb.AppendLine("INNER JOIN SGroup AS C ON I.iSGroupCode = C.iSGroupCode");
                sb.AppendLine("INNER JOIN Units AS U1 ON I.iPUnitCode = U1.iUnitCode");
                sb.AppendLine("INNER JOIN Units AS U2 ON I.iSUnitCode = U2.iUnitCode");
                sb.AppendLine("WHERE (I.iItemCode = @iItemCode)");
                sTemplate = sb.ToString();

                SqlCommand _SQLComm = new SqlCommand();
                _SQLComm.CommandText = sTemplate;
                // The ID comes from `_CurrentProduct`, so `InitProduct` must have run first.
                _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;

                DataTable dtProduct = _dbh.GetInitedDataTableObject(_SQLComm, true);
                if (dtProduct == null || dtProduct.Rows.Count == 0)
                {
                    // With no row, the grid is not rebound, and the last-loaded mark stays
                    // unchanged.
                    Msg.ShowWarning("No record found for the Barcode\r\n\r\n" + _CurrentProduct.Barcode);
                    // The failure is reported through the message box. `LoadActiveTabPageData`
                    // ignores the return value.
                    return false;
                }

                // Each `StrStr` pairs a display label with its value. The order of `Add` calls is
                // the order on screen, filled down the left half first.
                List<StrStr> list = new List<StrStr>();
                // The name always comes first, under the company's configured name label.
                list.Add(new StrStr(CachedCompanySetting.Default.ProductNameLabel, dtProduct.Rows[0]["vItemFullName"].ToString()));
                // Optional master fields and their labels come from company settings. Turning a
                // field off just moves the later entries up.
                if (CachedCompanySetting.Default.ProductShowAliasField)
                    list.Add(new StrStr(CachedCompanySetting.Default.ProductAliasLabel, dtProduct.Rows[0]["vItemShortName"].ToString()));
                // The ID row is fixed and is always shown.
                list.Add(new StrStr("ID", dtProduct.Rows[0]["iItemCode"].ToString()));
                if (CachedCompanySetting.Default.ProductShowCodeField)
                    list.Add(new StrStr(CachedCompanySetting.Default.ProductCodeLabel, dtProduct.Rows[0]["iItemUserGivenCode"].ToString()));
                list.Add(new StrStr("Barcode", dtProduct.Rows[0]["vBarcode"].ToString()));
                list.Add(new StrStr("HSN Code", dtProduct.Rows[0]["vHSNCode"].ToString()));
                list.Add(new StrStr("Group", dtProduct.Rows[0]["vPGroupName"].ToString()));
                list.Add(new StrStr("Category", dtProduct.Rows[0]["vSGroupName"].ToString()));
                if (CachedCompanySetting.Default.ProductShowTypeField)
                    list.Add(new StrStr(CachedCompanySetting.Default.ProductTypeLabel, dtProduct.Rows[0]["vTag"].ToString()));
                if (CachedCompanySetting.Default.ProductShowSizeField)
                    list.Add(new StrStr(CachedCompanySetting.Default.ProductSizeLabel, dtProduct.Rows[0]["vItemSize"].ToString()));
                if (CachedCompanySetting.Default.ProductShowNoteField)
                    list.Add(new StrStr(CachedCompanySetting.Default.ProductNoteLabel, dtProduct.Rows[0]["vNote"].ToString()));
                list.Add(new StrStr("Opening Cost Rate", dtProduct.Rows[0]["dOpeningRate"].ToString()));
                list.Add(new StrStr("Master Purchase Rate", dtProduct.Rows[0]["dPurchaseRate"].ToString()));
                list.Add(new StrStr("Master Sale Rate", dtProduct.Rows[0]["dItemRate"].ToString()));
                list.Add(new StrStr("Master MRP", dtProduct.Rows[0]["dItemMRP"].ToString()));
                // Quantities get the first unit's name appended. For example, an opening quantity
                // of 12 with unit "Box" shows as "12 Box".
                list.Add(new StrStr("Master Opening Balance", dtProduct.Rows[0]["dOpeningQty"].ToString() + " " + dtProduct.Rows[0]["U1"].ToString()));
                list.Add(new StrStr("Master Running Balance", dtProduct.Rows[0]["dBalanceQty"].ToString() + " " + dtProduct.Rows[0]["U1"].ToString()));
                // Unit rows are listed only when the two unit names differ.
                if (!dtProduct.Rows[0]["U1"].ToString().Equals(dtProduct.Rows[0]["U2"].ToString()))
                {
                    list.Add(new StrStr("Unit-1", dtProduct.Rows[0]["U1"].ToString()));
                    list.Add(new StrStr("Unit-2", dtProduct.Rows[0]["U2"].ToString()));
                }
                // The source table is disposed once every value has been copied into the list.
                dtProduct.Dispose();

                // Adjust list to Even #
                DataTable dtDisplay = new DataTable();
                // All four display columns are strings, so numbers appear as the text from
                // `ToString`.
                dtDisplay.Columns.Add("Label1", typeof(String));
                dtDisplay.Columns.Add("Value1", typeof(String));
                dtDisplay.Columns.Add("Label2", typeof(String));
                dtDisplay.Columns.Add("Value2", typeof(String));
                // The list is padded to an even count so it splits into two equal halves.
                if (list.Count % 2 != 0)
                {
                    // The padding entry is a blank label and value. It lands at the bottom of the
                    // right half.
                    list.Add(new StrStr("", ""));
                }
                // The master grid shows the list in two label/value column pairs. The first half
                // goes on the left and the second half on the right.
                Int32 iTotalHalf = list.Count / 2;
                for (Int32 iHalfCurCount = 0; iHalfCurCount < iTotalHalf; iHalfCurCount++)
                {
                    // For example, 15 entries are padded to 16, which gives 8 rows. Row 0 shows
                    // entries 0 and 8, and row 7 shows entries 7 and 15.
                    dtDisplay.Rows.Add(new object[] { list[iHalfCurCount].Str1, list[iHalfCurCount].Str2, list[iHalfCurCount + iTotalHalf].Str1, list[iHalfCurCount + iTotalHalf].Str2 });
                }

                // Binding a new table replaces whatever the grid showed before.
                dgvMaster.DataSource = dtDisplay;
                dgvMaster.ReadOnly = true;
                // Columns 0 and 2 hold labels. They size to their content and are shaded like
                // controls. Columns 1 and 3 hold values and share the rest of the width.
                dgvMaster.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgvMaster.Columns[0].DefaultCellStyle.BackColor = SystemColors.Control;
                dgvMaster.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvMaster.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dgvMaster.Columns[2].DefaultCellStyle.BackColor = SystemColors.Control;
                dgvMaster.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // Load Image
                if (panProductImage.Visible)
                    LoadProductImage(_CurrentProduct.ProudctID);

                // Mark Loaded ID
                _LastLoadedProductID.Master = _CurrentProduct.ProudctID;

                // `LoadActiveTabPageData` ignores this result. The user learns of any failure
                // through the message boxes instead.
                return true;
            }
            catch (Exception ex)
            {
                // On any error the mark is not updated, so the next visit to the tab tries again.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Builds a stock table with one column per location. It has an opening-balance row, one
        /// row per document type with quantities summed up to the chosen date, and a closing row
        /// that adds them up.
        /// </summary>
        private bool LoadBalanceDetails()
        {
            try
            {
                // Check if same record already loaded
                if (_LastLoadedProductID.Balance == _CurrentProduct.ProudctID)
                {
                    return true;
                }

                // Initialize _dtLocationCache if needed
                InitLocationIfNeeded();
                
                // SQL
                String sTemplate;
                // One builder and one command serve both queries. `@iItemCode` is added once and
                // used by both. `@dteTranDateBefore` is added after the first query has run, which
                // is harmless because that query does not use it.
                StringBuilder sb = new StringBuilder();
                SqlCommand _SQLComm = new SqlCommand();

                // Setting the parameter before any command text is allowed, because parameters are
                // bound only when the command runs.
                _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;

                // A NULL location becomes 0. That is the ID given to the synthetic
                // default-location row in `_dtLocationCache`, so such stock lands in the default
                // column.
                sb.AppendLine("SELECT ISNULL(iLocationID, 0) AS iLocationID, dQtyPU");
                sb.AppendLine("FROM ItemOpening");
                sb.AppendLine("WHERE iItemCode = @iItemCode");
                sTemplate = sb.ToString();

                _SQLComm.CommandText = sTemplate;
                // The opening table has one row per stored opening entry, and location 0 stands
                // for entries without a location.
                DataTable dtOB = _dbh.GetInitedDataTableObject(_SQLComm, true);

                // Setting `Length` to zero empties the builder for the second query.
                sb.Length = 0;

                sb.AppendLine("SELECT ISNULL(iLocationID, 0) AS iLocationID, vDocType, SUM(dQtyPU) AS dSum");
                sb.AppendLine("FROM ItemTransaction");
                sb.AppendLine("WHERE iItemCode = @iItemCode");
                sb.AppendLine("  AND dteTranDate < @dteTranDateBefore");
                // `NULL` locations form one group, which the `ISNULL` in the select list then
                // labels 0.
                sb.AppendLine("GROUP BY iLocationID, vDocType");

                // The day after the chosen date is paired with a strict "<". This takes in every
                // time on the chosen day itself. For example, a chosen date of 15 Mar gives "< 16
                // Mar 00:00", which still includes 15 Mar 23:59.
                _SQLComm.Parameters.Add("@dteTranDateBefore", SqlDbType.SmallDateTime).Value = _CurrentProduct.Date.AddDays(1);

                // The second query reuses the same command object with new text.
                sTemplate = sb.ToString();

                _SQLComm.CommandText = sTemplate;
                DataTable dtTran = _dbh.GetInitedDataTableObject(_SQLComm, true);

                // DataTable for Display
                DataTable dtDisplay = new DataTable();
                dtDisplay.Columns.Add("Transaction", typeof(String));
                // The count includes the synthetic default row, so a company with two real
                // locations gets three columns.
                int iLocationCount = _dtLocationCache.Rows.Count;
                for (int i = 0; i < iLocationCount; i++)
                {
                    // There is one `Double` column per cached location, in cache order. Column j+1
                    // of every row always belongs to cache row j, and the loops below depend on
                    // that offset.
                    dtDisplay.Columns.Add(_dtLocationCache.Rows[i][1].ToString(), typeof(Double));
                }

                // Opening Balance
                if (dtOB.Rows.Count == 0)
                {
                    // With no opening entries at all, every location opens at 0.
                    DataRow row = dtDisplay.NewRow();
                    row[0] = "Opening Balance";
                    // The loop starts at 1 because column 0 holds the row caption.
                    for (int j = 1; j <= iLocationCount; j++)
                    {
                        row[j] = 0;
                    }
                    dtDisplay.Rows.Add(row);
                }
                else
                {
                    DataRow row = dtDisplay.NewRow();
                    row[0] = "Opening Balance";
                    for (int j = 0; j < iLocationCount; j++)
                    {
                        // Only the first matching opening row per location is read. A location
                        // with no opening row gets 0.
                        DataRow[] drs = dtOB.Select("iLocationID=" + _dtLocationCache.Rows[j][0]);
                        // `Select` returns an empty array, not null, when nothing matches.
                        if (drs.Length != 0)
                        {
                            // Index 1 is `dQtyPU`, the second column of the opening query.
                            row[j + 1] = drs[0][1];
                        }
                        else
                        {
                            row[j + 1] = 0;
                        }
                    }
                    dtDisplay.Rows.Add(row);
                }
                // The opening table is no longer needed once its values are copied.
                dtOB.Dispose();

                // Transaction
                if (dtTran.Rows.Count > 0)
                {
                    // The view is needed only to build the distinct list of document types.
                    DataView dvTran = new DataView(dtTran);
                    // Each distinct `vDocType` becomes one row. Its per-location values are looked
                    // up from the grouped sums.
                    DataTable dtDistinct = dvTran.ToTable(true, new String[] { "vDocType" });

                    // For example, with document types A and B and locations 0 and 3, rows A and B
                    // each get two cells. A cell with no grouped sum for that type and location
                    // gets 0.
                    for (int k = 0; k < dtDistinct.Rows.Count; k++)
                    {
                        DataRow row = dtDisplay.NewRow();
                        row[0] = dtDistinct.Rows[k][0];

                        for (int l = 0; l < iLocationCount; l++)
                        {
                            // The query grouped by location and document type, so at most one row
                            // matches here. Its `dSum` sits at index 2.
                            DataRow[] drs = dtTran.Select(String.Format("iLocationID={0} AND vDocType='{1}'", _dtLocationCache.Rows[l][0], row[0]));
                            if (drs.Length != 0)
                            {
                                row[l + 1] = drs[0][2];
                            }
                            else
                            {
                                row[l + 1] = 0;
                            }
                        }
                        dtDisplay.Rows.Add(row);
                    }
                }
                // The transaction table is disposed after every row has been built from it.
                dtTran.Dispose();

                // Closing Balance
                DataRow r = dtDisplay.NewRow();
                // The closing row is a plain sum of every row above it. Any sign that separates
                // incoming from outgoing stock therefore has to come from the stored `dQtyPU`
                // values.
                r[0] = "Closing as on " + _CurrentProduct.Date.ToString("dd/MM/yyyy");
                // For example, if a location has an opening value of 10 and document rows of 5 and
                // -3, its closing cell is 12.
                for (int m = 1; m <= iLocationCount; m++)
                {
                    // The column name is wrapped in brackets so names with spaces or brackets,
                    // such as the default row's " (Default)" name, still parse in the expression.
                    r[m] = dtDisplay.Compute("SUM([" + dtDisplay.Columns[m].ColumnName + "])", "");
                }
                dtDisplay.Rows.Add(r);

                dgvBalance.DataSource = dtDisplay;
                // The grid is made read-only after binding.
                dgvBalance.ReadOnly = true;
                // The last grid row is the closing row, and it is shaded to set it apart.
                dgvBalance.Rows[dgvBalance.RowCount - 1].DefaultCellStyle.BackColor = SystemColors.Control;

                // Columns
                DataGridViewColumn col = dgvBalance.Columns[0];
                // The caption column sizes to its text and is shaded like the closing row.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                col.DefaultCellStyle.BackColor = SystemColors.Control;
                // Sorting is disabled on every column so that the closing row always stays last,
                // under the rows it sums.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;

                // Every location column is numeric, so its values are right-aligned.
                for (int i = 1; i <= iLocationCount; i++)
                {
                    DataGridViewColumn colc = dgvBalance.Columns[i];
                    colc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    colc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }

                // Mark Loaded ID
                _LastLoadedProductID.Balance = _CurrentProduct.ProudctID;

                // The mark above is set only after the grid is fully built, so an error partway
                // leaves the tab marked as not loaded.
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Fills `_dtLocationCache` with two columns: location ID at index 0 and name at index 1.
        /// `LoadBalanceDetails` reads the cache by those indexes and relies on its row order for
        /// column order.
        /// </summary>
        private void InitLocationIfNeeded()
        {
            // The cache is filled once per form instance. Locations added while the form is open
            // appear only after it is reopened.
            if (_dtLocationCache != null)
                return;
            // This is the only query in this form that lists every location, including the default
            // one.
            StringBuilder sb = new StringBuilder();
            // The default store location has no row in `Location`. ID 0 stands in for it, and
            // `ORDER BY` sorts it among the real names.
            sb.AppendLine("SELECT 0 AS iLocationID, @DefaultLcoation AS vLocationName");
            // `UNION ALL` adds the default row without checking it against the real rows.
            sb.AppendLine("UNION ALL");
            sb.AppendLine("SELECT iLocationID, vLocationName FROM Location");
            // `ORDER BY` applies to the whole union. The default row's place depends on its name,
            // and then so does its column position in the balance grid.
            sb.AppendLine("ORDER BY vLocationName");
            // The command text is passed to the constructor. The connection is supplied by `_dbh`
            // when the query runs.
            SqlCommand comm = new SqlCommand(sb.ToString());
            // The " (Default)" suffix keeps this row's name apart from a real location of the same
            // name. Location names become grid column names, and `DataTable` rejects a duplicate
            // column name.
            comm.Parameters.Add("@DefaultLcoation", SqlDbType.NVarChar, 50).Value = CachedCompanySetting.Default.DefaultStoreLocationName + " (Default)";
            _dtLocationCache = _dbh.GetInitedDataTableObject(comm, true);
        }

        /// <summary>
        /// Loads both rate grids for the current product. Both are loaded even when privilege has
        /// collapsed one of the panels.
        /// </summary>
        private bool LoadRateDetails()
        {
            try
            {
                // Check if same record already loaded
                if (_LastLoadedProductID.Rate == _CurrentProduct.ProudctID)
                {
                    return true;
                }

                // The second argument selects the side: false reads sale columns and tables, true
                // reads purchase ones.
                LoadRateDetails(dgvSaleRate, false);
                LoadRateDetails(dgvPurchaseRate, true);

                // Mark Loaded ID
                _LastLoadedProductID.Rate = _CurrentProduct.ProudctID;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Builds a three-column table: a row for the rate stored on the product, then an optional
        /// rate-master row that is in force on the chosen date.
        /// </summary>
        private void LoadRateDetails(DataGridView dgvPurcSale, Boolean bolPurchaseElseSale)
        {
            // SQL
            String sTemplate;
            StringBuilder sb = new StringBuilder();
            // One command carries both parameters across the two queries below.
            SqlCommand _SQLComm = new SqlCommand();

            _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;
            // The chosen date is the upper bound on rate-master start dates.
            _SQLComm.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = _CurrentProduct.Date;

            DataTable dtDisplay = new DataTable();
            // The rate column is typed `Double` so the numeric formatting helper can treat it as a
            // number.
            dtDisplay.Columns.Add("Rate-Level", typeof(String));
            dtDisplay.Columns.Add("Rate", typeof(Double));
            dtDisplay.Columns.Add("Unit", typeof(String));

            // The first row always shows the rate stored on the product itself. Purchase and sale
            // read different columns.
            sTemplate = bolPurchaseElseSale ? "SELECT dPurchaseRate AS dRate FROM Items WHERE iItemCode = @iItemCode" : "SELECT dItemRate AS dRate FROM Items WHERE iItemCode = @iItemCode";
            _SQLComm.CommandText = sTemplate;
            // This first query reads only the rate stored on the product row.
            DataTable dtMaster = _dbh.GetInitedDataTableObject(_SQLComm, true);
            // When the product row is gone, the grid is left as it was and the rate-master lookup
            // is skipped.
            if (dtMaster.Rows.Count == 0)
            {
                // The early return happens before binding, and the caller still records the rate
                // tab as loaded for this product.
                return;
            }

            // The product's own rate is shown with the first unit name.
            dtDisplay.Rows.Add(new object[] { "Master Definition Rate", dtMaster.Rows[0]["dRate"], _CurrentProduct.Unit1 });
            // The master table is disposed once its single value is copied.
            dtMaster.Dispose();

            // The rate-master row is added only when the matching company setting enables bill
            // rate masters.
            if (bolPurchaseElseSale ? CachedCompanySetting.Default.PurchaseBillRateMasterEnabled : CachedCompanySetting.Default.SaleBillRateMasterEnabled)
            {
                // The table name is picked from two fixed strings, so the same query text serves
                // both sides.
                String sTable = bolPurchaseElseSale ? "PurchaseRateMaster" : "SaleRateMaster";
                sb.AppendLine("SELECT dAmount,");
                sb.AppendLine("   bolRateOnFirstUnit");
                sb.Append("FROM ");
                sb.AppendLine(sTable);
                sb.AppendLine("WHERE iItemCode = @iItemCode");
                // All party and service-place keys must be NULL. This picks the generic,
                // product-wide entry rather than a party-specific one.
                sb.AppendLine("   AND iPartyLedgerID IS NULL");
                sb.AppendLine("   AND iPartyPGroupID IS NULL");
                sb.AppendLine("   AND iPartySGroupID IS NULL");
                sb.AppendLine("   AND iServicePlaceID IS NULL");
                // The inner query repeats the same filters and takes the newest start date on or
                // before the chosen date. Entries dated later are not yet in force. When several
                // rows share that date, only the first is shown.
                sb.AppendLine("   AND dteStartDate = (");
                // For example, with generic entries starting 1 Apr and 1 Oct, a chosen date of 15
                // Nov selects 1 Oct and 15 Jun selects 1 Apr. A date before 1 Apr leaves the inner
                // query empty, so the comparison matches nothing and no row is added.
                sb.AppendLine("      SELECT TOP 1 dteStartDate");
                sb.Append("      FROM ");
                sb.AppendLine(sTable);
                sb.AppendLine("      WHERE iItemCode = @iItemCode");
                sb.AppendLine("         AND iPartyLedgerID IS NULL");
                sb.AppendLine("         AND iPartyPGroupID IS NULL");
                sb.AppendLine("         AND iPartySGroupID IS NULL");
                sb.AppendLine("         AND iServicePlaceID IS NULL");
                sb.AppendLine("         AND dteStartDate <= @dteStartDate");
                sb.AppendLine("      ORDER BY dteStartDate DESC");
                sb.AppendLine("      )");
                sTemplate = sb.ToString();
                _SQLComm.CommandText = sTemplate;
                // The same parameters as the first query are reused here. `@dteStartDate` is read
                // only by this second query.
                DataTable dtRateMasterItem = _dbh.GetInitedDataTableObject(_SQLComm, true);
                if (dtRateMasterItem.Rows.Count > 0)
                {
                    // `bolRateOnFirstUnit` tells which of the product's two units the stored
                    // amount is quoted in.
                    dtDisplay.Rows.Add(new object[] { "Rate Master Product-wise", dtRateMasterItem.Rows[0]["dAmount"], Convert.ToBoolean(dtRateMasterItem.Rows[0]["bolRateOnFirstUnit"]) ? _CurrentProduct.Unit1 : _CurrentProduct.Unit2 });
                }
                // The rate-master table is disposed whether or not it produced a row.
                dtRateMasterItem.Dispose();
            }

            dgvPurcSale.DataSource = dtDisplay;
            dgvPurcSale.ReadOnly = true;
            // The columns exist only after `DataSource` is set, so formatting has to come after
            // binding.
            WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgvPurcSale);
            // The level column keeps at least 160 pixels and takes any spare width.
            dgvPurcSale.Columns[0].MinimumWidth = 160;
            dgvPurcSale.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Loads both discount grids for the current product and marks the tab loaded only after
        /// both have succeeded.
        /// </summary>
        private bool LoadDiscountDetails()
        {
            try
            {
                // Check if same record already loaded
                if (_LastLoadedProductID.Discount == _CurrentProduct.ProudctID)
                {
                    return true;
                }

                LoadDiscountDetails(dgvWELMERIOSaleDisc, false);
                LoadDiscountDetails(dgvWELMERIOPurcDisc, true);

                // Mark Loaded ID
                _LastLoadedProductID.Discount = _CurrentProduct.ProudctID;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Runs four queries with the same parameters, one per discount level. It merges them into
        /// one table in fixed level order and binds that table to the given grid.
        /// </summary>
        private void LoadDiscountDetails(DataGridView dgvPurcSale, Boolean bolPurchaseElseSale)
        {
            String sTable = bolPurchaseElseSale ? "PurchaseDiscountMaster" : "SaleDiscountMaster";
            StringBuilder sb = new StringBuilder();
            String sTemplate;
            SqlCommand _SQLComm = new SqlCommand();

            _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;
            // Group and category IDs come from `InitProduct`. The three group-based levels match
            // on them.
            _SQLComm.Parameters.Add("@iPGroupCode", SqlDbType.BigInt).Value = _CurrentProduct.ProductGroupID;
            _SQLComm.Parameters.Add("@iSGroupCode", SqlDbType.BigInt).Value = _CurrentProduct.ProductCategoryID;
            _SQLComm.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = _CurrentProduct.Date;

            // SQL
            sb.AppendLine("SELECT ");
            // Four levels are queried separately. Each level fixes its own keys and requires the
            // other key columns to be NULL, so a row belongs to exactly one level.
            sb.AppendLine("   N'Product-wise' AS [Disc-Level],");
            sb.AppendLine("   DM.dPercent AS [Percent],");
            sb.AppendLine("   DM.dAmount AS Fixed,");
            // A discount with no ledger is shown as "Cash Discount".
            sb.AppendLine("   ISNULL(GL.vLedgerName, N'Cash Discount') AS Ledger,");
            sb.AppendLine("   DM.vBasedOn AS Base");
            // `AppendFormat` adds no line end, so the explicit CR/LF keeps the next clause on its
            // own line.
            sb.AppendFormat("FROM {0} AS DM \r\n", sTable);
            sb.AppendLine("LEFT JOIN GLedger AS GL ON DM.iDiscountLedgerID = GL.iLedgerID");
            sb.AppendLine("WHERE DM.iPartyLedgerID IS NULL");
            sb.AppendLine(" AND DM.iItemCode = @iItemCode");
            sb.AppendLine(" AND DM.iPartySGroupID IS NULL");
            sb.AppendLine(" AND DM.iSGroupCode IS NULL");
            sb.AppendLine(" AND DM.iPGroupCode IS NULL");
            // Per level, only entries with the newest start date on or before the chosen date are
            // returned.
            sb.AppendLine(" AND DM.dteStartDate = (");
            sb.AppendLine("  SELECT TOP 1 dteStartDate");
            sb.Append("  FROM ");
            sb.AppendLine(sTable);
            sb.AppendLine("  WHERE iPartyLedgerID IS NULL");
            sb.AppendLine("   AND iItemCode = @iItemCode");
            sb.AppendLine("   AND iPartySGroupID IS NULL");
            sb.AppendLine("   AND iSGroupCode IS NULL");
            sb.AppendLine("   AND iPGroupCode IS NULL");
            sb.AppendLine("   AND dteStartDate <= @dteStartDate");
            sb.AppendLine("  ORDER BY dteStartDate DESC");
            sb.AppendLine("  );");
            sTemplate = sb.ToString();
            _SQLComm.CommandText = sTemplate;
            // Each level returns only the rows that share its newest start date. A level with
            // several entries on that date shows all of them.
            DataTable dtDiscProductWise = _dbh.GetInitedDataTableObject(_SQLComm, true);

            // SQL
            sb.Length = 0;
            sb.AppendLine("SELECT ");
            // At this level the product key is `NULL`, and both the group and the category must
            // match.
            sb.AppendLine("   N'Product Group + Category-wise' AS [Disc-Level],");
            sb.AppendLine("   DM.dPercent AS [Percent],");
            sb.AppendLine("   DM.dAmount AS Fixed,");
            sb.AppendLine("   ISNULL(GL.vLedgerName, N'Cash Discount') AS Ledger,");
            sb.AppendLine("   DM.vBasedOn AS Base");
            sb.AppendFormat("FROM {0} AS DM \r\n", sTable);
            sb.AppendLine("LEFT JOIN GLedger AS GL ON DM.iDiscountLedgerID = GL.iLedgerID");
            sb.AppendLine("WHERE DM.iPartyLedgerID IS NULL");
            sb.AppendLine(" AND DM.iItemCode IS NULL");
            sb.AppendLine(" AND DM.iPartySGroupID IS NULL");
            sb.AppendLine(" AND DM.iPGroupCode = @iPGroupCode");
            sb.AppendLine(" AND DM.iSGroupCode = @iSGroupCode");
            sb.AppendLine(" AND DM.dteStartDate = (");
            sb.AppendLine("  SELECT TOP 1 dteStartDate");
            sb.Append("  FROM ");
            sb.AppendLine(sTable);
            sb.AppendLine("  WHERE iPartyLedgerID IS NULL");
            sb.AppendLine("   AND iItemCode IS NULL");
            sb.AppendLine("   AND iPartySGroupID IS NULL");
            sb.AppendLine("   AND iPGroupCode = @iPGroupCode");
            sb.AppendLine("   AND iSGroupCode = @iSGroupCode");
            sb.AppendLine("   AND dteStartDate <= @dteStartDate");
            sb.AppendLine("  ORDER BY dteStartDate DESC");
            sb.AppendLine("  );");
            sTemplate = sb.ToString();
            _SQLComm.CommandText = sTemplate;
            // The command and its four parameters are reused for each level. Only the text
            // changes.
            DataTable dtDiscGroupAndCategoryWise = _dbh.GetInitedDataTableObject(_SQLComm, true);

            // SQL
            sb.Length = 0;
            sb.AppendLine("SELECT ");
            // At this level only the group is set, and the category must be `NULL`.
            sb.AppendLine("   N'Product Group-wise' AS [Disc-Level],");
            sb.AppendLine("   DM.dPercent AS [Percent],");
            sb.AppendLine("   DM.dAmount AS Fixed,");
            sb.AppendLine("   ISNULL(GL.vLedgerName, N'Cash Discount') AS Ledger,");
            sb.AppendLine("   DM.vBasedOn AS Base");
            sb.AppendFormat("FROM {0} AS DM \r\n", sTable);
            sb.AppendLine("LEFT JOIN GLedger AS GL ON DM.iDiscountLedgerID = GL.iLedgerID");
            sb.AppendLine("WHERE DM.iPartyLedgerID IS NULL");
            sb.AppendLine(" AND DM.iItemCode IS NULL");
            sb.AppendLine(" AND DM.iPartySGroupID IS NULL");
            sb.AppendLine(" AND DM.iSGroupCode IS NULL");
            sb.AppendLine(" AND DM.iPGroupCode = @iPGroupCode");
            sb.AppendLine(" AND DM.dteStartDate = (");
            sb.AppendLine("  SELECT TOP 1 dteStartDate");
            sb.Append("  FROM ");
            sb.AppendLine(sTable);
            sb.AppendLine("  WHERE iPartyLedgerID IS NULL");
            sb.AppendLine("   AND iItemCode IS NULL");
            sb.AppendLine("   AND iPartySGroupID IS NULL");
            sb.AppendLine("   AND iSGroupCode IS NULL");
            sb.AppendLine("   AND iPGroupCode = @iPGroupCode");
            sb.AppendLine("   AND dteStartDate <= @dteStartDate");
            sb.AppendLine("  ORDER BY dteStartDate DESC");
            sb.AppendLine("  );");
            sTemplate = sb.ToString();
            _SQLComm.CommandText = sTemplate;
            DataTable dtDiscGroupWise = _dbh.GetInitedDataTableObject(_SQLComm, true);

            // SQL
            sb.Length = 0;
            sb.AppendLine("SELECT ");
            // At this level only the category is set, and the group must be `NULL`.
            sb.AppendLine("   N'Product Category-wise' AS [Disc-Level],");
            sb.AppendLine("   DM.dPercent AS [Percent],");
            sb.AppendLine("   DM.dAmount AS Fixed,");
            sb.AppendLine("   ISNULL(GL.vLedgerName, N'Cash Discount') AS Ledger,");
            sb.AppendLine("   DM.vBasedOn AS Base");
            sb.AppendFormat("FROM {0} AS DM \r\n", sTable);
            sb.AppendLine("LEFT JOIN GLedger AS GL ON DM.iDiscountLedgerID = GL.iLedgerID");
            sb.AppendLine("WHERE DM.iPartyLedgerID IS NULL");
            sb.AppendLine(" AND DM.iItemCode IS NULL");
            sb.AppendLine(" AND DM.iPartySGroupID IS NULL");
            sb.AppendLine(" AND DM.iPGroupCode IS NULL");
            sb.AppendLine(" AND DM.iSGroupCode = @iSGroupCode");
            sb.AppendLine(" AND DM.dteStartDate = (");
            sb.AppendLine("  SELECT TOP 1 dteStartDate");
            sb.Append("  FROM ");
            sb.AppendLine(sTable);
            sb.AppendLine("  WHERE iPartyLedgerID IS NULL");
            sb.AppendLine("   AND iItemCode IS NULL");
            sb.AppendLine("   AND iPartySGroupID IS NULL");
            sb.AppendLine("   AND iPGroupCode IS NULL");
            sb.AppendLine("   AND iSGroupCode = @iSGroupCode");
            sb.AppendLine("   AND dteStartDate <= @dteStartDate");
            sb.AppendLine("  ORDER BY dteStartDate DESC");
            sb.AppendLine("  );");
            sTemplate = sb.ToString();
            _SQLComm.CommandText = sTemplate;
            // All four tables are filled before the merge, so a failing query stops the method
            // before the grid is touched.
            DataTable dtDiscCategoryWise = _dbh.GetInitedDataTableObject(_SQLComm, true);

            // All four results share the same column names, so `Merge` appends their rows. The
            // display order is product, group plus category, group, then category.
            dtDiscProductWise.Merge(dtDiscGroupAndCategoryWise);
            dtDiscProductWise.Merge(dtDiscGroupWise);
            dtDiscProductWise.Merge(dtDiscCategoryWise);

            // The merged product-wise table becomes the data source, with the other levels' rows
            // appended to it.
            dgvPurcSale.DataSource = dtDiscProductWise;
            dgvPurcSale.ReadOnly = true;
            WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgvPurcSale);
            dgvPurcSale.Columns[0].MinimumWidth = 160;
            dgvPurcSale.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Loads both tax grids for the current product and records the product ID once both have
        /// succeeded.
        /// </summary>
        private bool LoadTaxDetails()
        {
            try
            {
                // Check if same record already loaded
                if (_LastLoadedProductID.Tax == _CurrentProduct.ProudctID)
                {
                    return true;
                }

                LoadTaxDetails(dgvSaleTax, false);
                LoadTaxDetails(dgvPurchaseTax, true);

                // Mark Loaded ID
                _LastLoadedProductID.Tax = _CurrentProduct.ProudctID;
                
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Builds a tax table from two levels only: product-wise and category-wise. Neither level
        /// filters by date or by product group.
        /// </summary>
        private void LoadTaxDetails(DataGridView dgvPurcSale, Boolean bolPurchaseElseSale)
        {
            String sTable = bolPurchaseElseSale ? "PurchaseTaxMaster" : "SaleTaxMaster";
            StringBuilder sb = new StringBuilder();
            String sTemplate;
            SqlCommand _SQLComm = new SqlCommand();

            _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;
            // Only the category ID is needed besides the product ID, because no group level is
            // queried.
            _SQLComm.Parameters.Add("@iSGroupCode", SqlDbType.BigInt).Value = _CurrentProduct.ProductCategoryID;

            // SQL
            sb.AppendLine("SELECT N'Product-wise' AS [Tax-Level],");
            sb.AppendLine("   TM.dPercent AS [Percent],");
            sb.AppendLine("   TT.vTaxType AS Type,");
            // A tax with no ledger is shown as "Not Applicable".
            sb.AppendLine("   ISNULL(TL.vLedgerName, N'Not Applicable') AS Ledger,");
            sb.AppendLine("   TM.vBasedOn AS Base");
            sb.AppendFormat("FROM {0} AS TM \r\n", sTable);
            sb.AppendLine("LEFT JOIN GLedger AS TL ON TM.iTaxLedgerID = TL.iLedgerID");
            // Both joins are left joins. A row with no tax type shows an empty type instead of
            // being dropped.
            sb.AppendLine("LEFT JOIN TaxTypes AS TT ON TM.iTaxTypeID = TT.iTaxTypeID");
            // Tax rows carry no start-date filter. Every product-wise row is listed, whatever the
            // chosen date.
            sb.AppendLine("WHERE (TM.iPartyLedgerID IS NULL)");
            sb.AppendLine("   AND (TM.iItemCode = @iItemCode)");
            sb.AppendLine("   AND (TM.iPartySGroupID IS NULL)");
            sb.AppendLine("   AND (TM.iSGroupCode IS NULL)");
            sTemplate = sb.ToString();
            _SQLComm.CommandText = sTemplate;
            // Product-wise rows come first.
            DataTable dtTaxProductWise = _dbh.GetInitedDataTableObject(_SQLComm, true);

            // SQL
            sb.Length = 0;
            sb.AppendLine("SELECT N'Product Category-wise' AS [Tax-Level],");
            sb.AppendLine("   TM.dPercent AS [Percent],");
            sb.AppendLine("   TT.vTaxType AS Type,");
            sb.AppendLine("   ISNULL(TL.vLedgerName, N'Not Applicable') AS Ledger,");
            sb.AppendLine("   TM.vBasedOn AS Base");
            sb.AppendFormat("FROM {0} AS TM \r\n", sTable);
            sb.AppendLine("LEFT JOIN GLedger AS TL ON TM.iTaxLedgerID = TL.iLedgerID");
            sb.AppendLine("LEFT JOIN TaxTypes AS TT ON TM.iTaxTypeID = TT.iTaxTypeID");
            sb.AppendLine("WHERE (TM.iPartyLedgerID IS NULL)");
            // The category level requires the product key to be `NULL`, so a product-wise row
            // never shows up twice.
            sb.AppendLine("   AND (TM.iItemCode IS NULL)");
            sb.AppendLine("   AND (TM.iPartySGroupID IS NULL)");
            sb.AppendLine("   AND (TM.iSGroupCode = @iSGroupCode)");
            sTemplate = sb.ToString();
            _SQLComm.CommandText = sTemplate;
            DataTable dtTaxCategoryWise = _dbh.GetInitedDataTableObject(_SQLComm, true);

            // Category-wise rows are appended after the product-wise rows under the same columns.
            dtTaxProductWise.Merge(dtTaxCategoryWise);

            // The grid shows the merged table, with product rows first and category rows after.
            dgvPurcSale.DataSource = dtTaxProductWise;
            dgvPurcSale.ReadOnly = true;
            WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgvPurcSale);
            dgvPurcSale.Columns[0].MinimumWidth = 160;
            dgvPurcSale.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Loads both sale grids for the current product and marks the tab only after both queries
        /// have succeeded.
        /// </summary>
        private bool LoadSaleTranDetails()
        {
            try
            {
                // Check if same record already loaded
                if (_LastLoadedProductID.Sale == _CurrentProduct.ProudctID)
                {
                    return true;
                }

                // The flag picks the document kind: false lists sale bills and true lists sale
                // returns.
                LoadSaleTranDetails(dgvSaleTran, false);
                LoadSaleTranDetails(dgvSaleReturnTran, true);

                // Mark Loaded ID
                _LastLoadedProductID.Sale = _CurrentProduct.ProudctID;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Loads both purchase grids for the current product and marks the tab only after both have
        /// succeeded.
        /// </summary>
        private bool LoadPurchaseTranDetails()
        {
            try
            {
                // Check if same record already loaded
                if (_LastLoadedProductID.Purchase == _CurrentProduct.ProudctID)
                {
                    return true;
                }

                // False lists purchase bills and true lists purchase returns.
                LoadPurchaseTranDetails(dgvPurcTran, false);
                LoadPurchaseTranDetails(dgvPurcReturnTran, true);

                // Mark Loaded ID
                _LastLoadedProductID.Purchase = _CurrentProduct.ProudctID;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Lists up to 50 purchase or return lines for the product dated on or before the chosen
        /// date. Both layouts have the party ledger at column index 3.
        /// </summary>
        private void LoadPurchaseTranDetails(DataGridView dgvTran, Boolean bolReturnDoc)
        {
            // SQL
            String sTemplate;
            StringBuilder sb = new StringBuilder();
            SqlCommand _SQLComm = new SqlCommand();

            // A parameter is the product ID, so every line in the result is for this product only.
            _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;
            // The day after the chosen date with "<" takes in the whole chosen day, as in the
            // balance query.
            _SQLComm.Parameters.Add("@dteDocDateBefore", SqlDbType.Date).Value = _CurrentProduct.Date.AddDays(1);

            if (!bolReturnDoc)
            {
                // Only the 50 latest documents up to the chosen date are listed, newest first, to
                // match the "Last 50" headers.
                sb.AppendLine("SELECT TOP (50)");
                // Document numbers are zero-padded to six digits. For example, 42 becomes
                // "000042". `RIGHT` keeps only the last six, so 1234567 shows as "234567".
                sb.AppendLine("   RIGHT(N'000000'+CONVERT(NVARCHAR, TD.iShowID), 6) AS [Doc No.],");
                // Style 103 renders the date as dd/mm/yyyy text. The grid therefore treats this
                // column as a string.
                sb.AppendLine("   CONVERT(NVARCHAR, TD.dteDocDate, 103) AS Date,");
                sb.AppendLine("   TD.vRefNo AS [Ref. No.],");
                sb.AppendLine("   PL.vLedgerName AS [Party Ledger],");
                sb.AppendLine("   DI.dMRP AS MRP,");
                sb.AppendLine("   DI.dMainQty AS Qty,");
                sb.AppendLine("   MU.vUnitName AS Unit,");
                sb.AppendLine("   DI.dRate AS Rate,");
                sb.AppendLine("   DI.dDiscountTotal AS Discount,");
                sb.AppendLine("   DI.dTaxTotal AS Tax,");
                sb.AppendLine("   DI.dNetTotal AS Net");
                // Each row is one item line joined to its bill, so a bill holding the product
                // twice shows twice.
                sb.AppendLine("FROM PurchaseItems AS DI");
                sb.AppendLine("INNER JOIN PurchaseBill AS TD ON DI.iDocNo = TD.iDocNo");
                sb.AppendLine("INNER JOIN Units AS MU ON DI.iUnitCode = MU.iUnitCode");
                // A purchase bill names the supplier through its credit ledger. A purchase return
                // names it through its debit ledger.
                sb.AppendLine("INNER JOIN GLedger AS PL ON TD.iCRLedgerID = PL.iLedgerID");
                sb.AppendLine("WHERE (DI.iItemCode = @iItemCode)");
                sb.AppendLine("  AND (TD.dteDocDate < @dteDocDateBefore)");
                // Documents on the same date have no further sort key, so their order among
                // themselves is up to the server.
                sb.AppendLine("ORDER BY TD.dteDocDate DESC");
            }
            else
            {
                sb.AppendLine("SELECT TOP (50) ");
                sb.AppendLine("   RIGHT(N'000000' + CONVERT(NVARCHAR, TD.iShowID), 6) AS [Doc No.],");
                sb.AppendLine("   CONVERT(NVARCHAR, TD.dteDocDate, 103) AS Date,");
                // A return that is not linked to a purchase bill shows "-" as its reference.
                sb.AppendLine("   ISNULL(RIGHT(N'000000' + CONVERT(NVARCHAR, MD.iShowID), 6), N'-') AS [Doc. Ref],");
                sb.AppendLine("   PL.vLedgerName AS [Party Ledger],");
                sb.AppendLine("   DI.dMRP AS MRP,");
                sb.AppendLine("   DI.dMainQty AS Qty,");
                sb.AppendLine("   MU.vUnitName AS Unit,");
                sb.AppendLine("   DI.dRate AS Rate,");
                sb.AppendLine("   DI.dDiscountTotal AS Discount,");
                sb.AppendLine("   DI.dTaxTotal AS Tax,");
                sb.AppendLine("   DI.dNetTotal AS Net");
                // Return lines come from the return tables. `Doc. Ref` replaces `Ref. No.` at
                // column 2, so column 3 is still the ledger.
                sb.AppendLine("FROM PurchaseReturnItems AS DI");
                sb.AppendLine("INNER JOIN PurchaseReturnBill AS TD ON DI.iDocNo = TD.iDocNo");
                sb.AppendLine("INNER JOIN Units AS MU ON DI.iUnitCode = MU.iUnitCode");
                // The debit ledger names the supplier on a return.
                sb.AppendLine("INNER JOIN GLedger AS PL ON TD.iDRLedgerID = PL.iLedgerID");
                // A `LEFT JOIN` keeps returns that have no linked original bill.
                sb.AppendLine("LEFT JOIN PurchaseBill AS MD ON TD.iPDocNo = MD.iDocNo");
                sb.AppendLine("WHERE (DI.iItemCode = @iItemCode)");
                sb.AppendLine("  AND (TD.dteDocDate < @dteDocDateBefore)");
                sb.AppendLine("ORDER BY TD.dteDocDate DESC");
            }
            sTemplate = sb.ToString();

            _SQLComm.CommandText = sTemplate;
            // The result is bound directly, so the column headers are the SQL aliases.
            DataTable dtLastSale = _dbh.GetInitedDataTableObject(_SQLComm, true);

            dgvTran.DataSource = dtLastSale;
            dgvTran.ReadOnly = true;
            WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgvTran);
            // Column 3 is the party ledger in both layouts, and it takes the spare width.
            dgvTran.Columns[3].MinimumWidth = 100;
            dgvTran.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Loads both production and consumption grids and marks the tab only after both have
        /// succeeded.
        /// </summary>
        private bool LoadProductionConsumptionTranDetails()
        {
            try
            {
                // Check if same record already loaded
                if (_LastLoadedProductID.ProductionConsumption == _CurrentProduct.ProudctID)
                {
                    return true;
                }

                // False lists production rows and true lists consumption rows.
                LoadProductionConsumptionTranDetails(dgvProduction, false);
                LoadProductionConsumptionTranDetails(dgvConsumption, true);

                // Mark Loaded ID
                _LastLoadedProductID.ProductionConsumption = _CurrentProduct.ProudctID;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Lists up to 50 stock adjustment lines for the product in one direction, dated on or
        /// before the chosen date, newest first.
        /// </summary>
        private void LoadProductionConsumptionTranDetails(DataGridView dgvTran, Boolean bolConsumptionElseProduction)
        {
            // SQL
            StringBuilder sb = new StringBuilder();
            String sTemplate;
            SqlCommand _SQLComm = new SqlCommand();

            _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;
            _SQLComm.Parameters.Add("@dteDocDateBefore", SqlDbType.Date).Value = _CurrentProduct.Date.AddDays(1);
            // The plain default location name, without the " (Default)" suffix used in the balance
            // columns, is shown for documents without a location.
            _SQLComm.Parameters.Add("@vDefaultLocationName", SqlDbType.NVarChar, 50).Value = CachedCompanySetting.Default.DefaultStoreLocationName;
                
            // Documents are numbered from `iDocNo` here, not from a show ID.
            sb.AppendLine("SELECT TOP 50");
            // Documents are padded to six digits, as in the other lists.
            sb.AppendLine("   RIGHT(N'000000'+CONVERT(NVARCHAR, TD.iDocNo), 6) AS [Doc No.],");
            sb.AppendLine("   CONVERT(NVARCHAR, TD.dteDocDate, 103) AS Date,");
            // A document with no location is shown under the default store location's name.
            sb.AppendLine("   ISNULL(LO.vLocationName, @vDefaultLocationName) AS Location,");
            sb.AppendLine("   DI.dQty AS Qty,");
            sb.AppendLine("   TU.vUnitName AS Unit");
            // Adjustment lines and their document header are joined on `iDocNo`.
            sb.AppendLine("FROM StockAdjustmentItems AS DI");
            sb.AppendLine("INNER JOIN StockAdjustmentDoc AS TD ON DI.iDocNo = TD.iDocNo");
            sb.AppendLine("INNER JOIN Units AS TU ON DI.iUnitCode = TU.iUnitCode");
            // A left join keeps documents whose location has no `Location` row.
            sb.AppendLine("LEFT JOIN Location AS LO ON TD.iLocationID = LO.iLocationID");
            // `cAddLess` selects the direction. "+" rows are listed as production and "-" rows as
            // consumption.
            sb.AppendFormat("WHERE (DI.cAddLess = '{0}') \r\n", bolConsumptionElseProduction ? "-" : "+");
            sb.AppendLine("  AND (DI.iItemCode = @iItemCode)");
            sb.AppendLine("  AND (TD.dteDocDate < @dteDocDateBefore)");
            sb.AppendLine("ORDER BY TD.dteDocDate DESC");
            sTemplate = sb.ToString();

            _SQLComm.CommandText = sTemplate;
            DataTable dtLastSale = _dbh.GetInitedDataTableObject(_SQLComm, true);

            // Binding replaces the previous product's rows in this grid.
            dgvTran.DataSource = dtLastSale;
            dgvTran.ReadOnly = true;
            WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgvTran);
            // Column 2 is the location, and it takes the spare width.
            dgvTran.Columns[2].MinimumWidth = 100;
            dgvTran.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Lists up to 50 transfer lines for the product with source and destination locations. It
        /// reads and sets no last-loaded mark, so each visit to the tab runs the query again. It
        /// has no try/catch either: errors go to whichever caller is running, such as the
        /// tab-change or search handler.
        /// </summary>
        private void LoadStockTransferTranDetails()
        {
            // SQL
            StringBuilder sb = new StringBuilder();
            String sTemplate;
            SqlCommand _SQLComm = new SqlCommand();

            _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;
            // The whole chosen day is included, as in the other document lists.
            _SQLComm.Parameters.Add("@dteDocDateBefore", SqlDbType.Date).Value = _CurrentProduct.Date.AddDays(1);
            _SQLComm.Parameters.Add("@vDefaultLocationName", SqlDbType.NVarChar, 50).Value = CachedCompanySetting.Default.DefaultStoreLocationName;

            sb.AppendLine("SELECT TOP (50)");
            sb.AppendLine("   RIGHT(N'000000' + CONVERT(NVARCHAR, TD.iDocNo), 6) AS [Doc No.],");
            sb.AppendLine("   CONVERT(NVARCHAR, TD.dteDocDate, 103) AS Date,");
            // A side without a location shows the default store location's plain name.
            sb.AppendLine("   ISNULL(SLO.vLocationName, @vDefaultLocationName) AS [Source-Location],");
            sb.AppendLine("   ISNULL(DLO.vLocationName, @vDefaultLocationName) AS [Dest.-Location],");
            sb.AppendLine("   DI.dQty AS Qty,");
            sb.AppendLine("   TU.vUnitName AS Unit");
            sb.AppendLine("FROM InterStockTransferItems AS DI");
            sb.AppendLine("INNER JOIN InterStockTransferDoc AS TD ON DI.iDocNo = TD.iDocNo");
            sb.AppendLine("INNER JOIN Units AS TU ON DI.iUnitCode = TU.iUnitCode");
            // Either side of a transfer may lack a location. The `LEFT JOIN`s keep such rows, and
            // the default name fills the gap.
            sb.AppendLine("LEFT JOIN Location AS DLO ON TD.iDestinationLocationID = DLO.iLocationID");
            sb.AppendLine("LEFT JOIN Location AS SLO ON TD.iSourceLocationID = SLO.iLocationID");
            sb.AppendLine("WHERE (DI.iItemCode = @iItemCode)");
            sb.AppendLine("  AND (TD.dteDocDate < @dteDocDateBefore)");
            // The list is newest first, with no tie-break within the same date.
            sb.AppendLine("ORDER BY TD.dteDocDate DESC");
            sTemplate = sb.ToString();

            _SQLComm.CommandText = sTemplate;
            DataTable dtLastSale = _dbh.GetInitedDataTableObject(_SQLComm, true);

            // Binding replaces the previous rows.
            dgvStockTransfer.DataSource = dtLastSale;
            dgvStockTransfer.ReadOnly = true;
            WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgvStockTransfer);
            // Columns 2 and 3 are the source and destination locations. They share the spare
            // width.
            dgvStockTransfer.Columns[2].MinimumWidth = 100;
            dgvStockTransfer.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvStockTransfer.Columns[3].MinimumWidth = 100;
            dgvStockTransfer.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Lists up to 50 sale or sale return lines for the product dated on or before the chosen
        /// date, in the same layout as the purchase lists.
        /// </summary>
        private void LoadSaleTranDetails(DataGridView dgvTran, Boolean bolReturnDoc)
        {
            // SQL
            String sTemplate;
            StringBuilder sb = new StringBuilder();
            SqlCommand _SQLComm = new SqlCommand();

            _SQLComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = _CurrentProduct.ProudctID;
            _SQLComm.Parameters.Add("@dteDocDateBefore", SqlDbType.Date).Value = _CurrentProduct.Date.AddDays(1);

            if (!bolReturnDoc)
            {
                sb.AppendLine("SELECT TOP (50)");
                sb.AppendLine("   RIGHT(N'000000'+CONVERT(NVARCHAR, TD.iShowID), 6) AS [Doc No.],");
                sb.AppendLine("   CONVERT(NVARCHAR, TD.dteDocDate, 103) AS Date,");
                sb.AppendLine("   TD.vRefNo AS [Ref. No.],");
                sb.AppendLine("   PL.vLedgerName AS [Party Ledger],");
                sb.AppendLine("   DI.dMRP AS MRP,");
                sb.AppendLine("   DI.dMainQty AS Qty,");
                sb.AppendLine("   MU.vUnitName AS Unit,");
                sb.AppendLine("   DI.dRate AS Rate,");
                sb.AppendLine("   DI.dDiscountTotal AS Discount,");
                sb.AppendLine("   DI.dTaxTotal AS Tax,");
                sb.AppendLine("   DI.dNetTotal AS Net");
                // Each row is one sale item line joined to its bill and unit.
                sb.AppendLine("FROM SaleItems AS DI");
                sb.AppendLine("INNER JOIN SaleBill AS TD ON DI.iDocNo = TD.iDocNo");
                sb.AppendLine("INNER JOIN Units AS MU ON DI.iUnitCode = MU.iUnitCode");
                // A sale bill names the customer through its debit ledger. A sale return names it
                // through its credit ledger.
                sb.AppendLine("INNER JOIN GLedger AS PL ON TD.iDRLedgerID = PL.iLedgerID");
                sb.AppendLine("WHERE (DI.iItemCode = @iItemCode)");
                sb.AppendLine("  AND (TD.dteDocDate < @dteDocDateBefore)");
                sb.AppendLine("ORDER BY TD.dteDocDate DESC");
            }
            else
            {
                sb.AppendLine("SELECT TOP (50) ");
                sb.AppendLine("   RIGHT(N'000000' + CONVERT(NVARCHAR, TD.iShowID), 6) AS [Doc No.],");
                sb.AppendLine("   CONVERT(NVARCHAR, TD.dteDocDate, 103) AS Date,");
                sb.AppendLine("   ISNULL(RIGHT(N'000000' + CONVERT(NVARCHAR, MD.iShowID), 6), N'-') AS [Doc. Ref],");
                sb.AppendLine("   PL.vLedgerName AS [Party Ledger],");
                sb.AppendLine("   DI.dMRP AS MRP,");
                sb.AppendLine("   DI.dMainQty AS Qty,");
                sb.AppendLine("   MU.vUnitName AS Unit,");
                sb.AppendLine("   DI.dRate AS Rate,");
                sb.AppendLine("   DI.dDiscountTotal AS Discount,");
                sb.AppendLine("   DI.dTaxTotal AS Tax,");
                sb.AppendLine("   DI.dNetTotal AS Net");
                sb.AppendLine("FROM SaleReturnItems AS DI");
                sb.AppendLine("INNER JOIN SaleReturnBill AS TD ON DI.iDocNo = TD.iDocNo");
                sb.AppendLine("INNER JOIN Units AS MU ON DI.iUnitCode = MU.iUnitCode");
                // The credit ledger names the customer on a sale return.
                sb.AppendLine("INNER JOIN GLedger AS PL ON TD.iCRLedgerID = PL.iLedgerID");
                // A `LEFT JOIN` keeps returns that have no linked sale bill. Their reference shows
                // "-".
                sb.AppendLine("LEFT JOIN SaleBill AS MD ON TD.iSDocNo = MD.iDocNo");
                sb.AppendLine("WHERE (DI.iItemCode = @iItemCode)");
                sb.AppendLine("  AND (TD.dteDocDate < @dteDocDateBefore)");
                // The newest documents come first, so `TOP (50)` keeps the latest ones.
                sb.AppendLine("ORDER BY TD.dteDocDate DESC");
            }
            sTemplate = sb.ToString();

            _SQLComm.CommandText = sTemplate;
            // The result is bound as is. Its headers are the SQL aliases.
            DataTable dtLastSale = _dbh.GetInitedDataTableObject(_SQLComm, true);

            dgvTran.DataSource = dtLastSale;
            dgvTran.ReadOnly = true;
            WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(dgvTran);
            // Column 3 is the party ledger in both layouts.
            dgvTran.Columns[3].MinimumWidth = 100;
            dgvTran.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Clears the grids on the visible tab and zeroes that tab's mark. Callers use it before a
        /// fresh load and when a search is reset.
        /// </summary>
        private void CleanActiveTabPageData()
        {
            // Only the visible tab is cleared. Other tabs reload on their own once the product ID
            // differs from the one they last stored.
            TabPage activeTabPage = tabControl.SelectedTab;
            // `SelectedTab` is null only when the control has no pages left, for example when
            // every page has been removed.
            if (activeTabPage == null)
                return;

            // Master
            if (activeTabPage == tpMaster)
            {
                // The picture is cleared with the grid, so a reset master tab shows neither.
                dgvMaster.DataSource = null;
                picProduct.Image = null;
                // Zero marks the tab as not loaded. The next `LoadActiveTabPageData` call then
                // reloads it even for the same product.
                _LastLoadedProductID.Master = 0;
            }
            // Balance
            else if (activeTabPage == tpBalance)
            {
                dgvBalance.DataSource = null;
                _LastLoadedProductID.Balance = 0;
            }
            // Rate
            else if (activeTabPage == tpRate)
            {
                dgvSaleRate.DataSource = null;
                dgvPurchaseRate.DataSource = null;
                _LastLoadedProductID.Rate = 0;
            }
            // Discount
            else if (activeTabPage == tpDiscount)
            {
                dgvWELMERIOSaleDisc.DataSource = null;
                dgvWELMERIOPurcDisc.DataSource = null;
                _LastLoadedProductID.Discount = 0;
            }
            // Tax
            else if (activeTabPage == tpTax)
            {
                dgvSaleTax.DataSource = null;
                dgvPurchaseTax.DataSource = null;
                _LastLoadedProductID.Tax = 0;
            }
            // Sale
            else if (activeTabPage == tpSale)
            {
                dgvSaleTran.DataSource = null;
                dgvSaleReturnTran.DataSource = null;
                _LastLoadedProductID.Sale = 0;
            }
            // Purchase
            else if (activeTabPage == tpPurchase)
            {
                dgvPurcTran.DataSource = null;
                dgvPurcReturnTran.DataSource = null;
                _LastLoadedProductID.Purchase = 0;
            }
            // Production - Consumption
            else if (activeTabPage == tpProductionConsumption)
            {
                dgvProduction.DataSource = null;
                dgvConsumption.DataSource = null;
                _LastLoadedProductID.ProductionConsumption = 0;
            }
            // Inter-Stock Transfer
            else if (activeTabPage == tpTransfer)
            {
                dgvStockTransfer.DataSource = null;
                // This is the only place in this form that sets the stock transfer mark.
                _LastLoadedProductID.StockTransfer = 0;
            }
            else
            {
                // Every tab page added in the designer needs its own branch here and in
                // `LoadActiveTabPageData`.
                Msg.ShowWarning("NotImplementedException");
            }
        }

        /// <summary>
        /// Sends the visible tab to its loader. `_CurrentProduct` must already hold a product, and
        /// cached tabs return without querying.
        /// </summary>
        private void LoadActiveTabPageData()
        {
            TabPage activeTabPage = tabControl.SelectedTab;
            if (activeTabPage == null)
                return;

            // Master
            if (activeTabPage == tpMaster)
            {
                // The loader's result is ignored here. Failures have already been shown by the
                // loader.
                LoadMasterDetails();
            }
            // Balance
            else if (activeTabPage == tpBalance)
            {
                LoadBalanceDetails();
            }
            // Rate
            else if (activeTabPage == tpRate)
            {
                LoadRateDetails();
            }
            // Discount
            else if (activeTabPage == tpDiscount)
            {
                LoadDiscountDetails();
            }
            // Tax
            else if (activeTabPage == tpTax)
            {
                LoadTaxDetails();
            }
            // Sale
            else if (activeTabPage == tpSale)
            {
                LoadSaleTranDetails();
            }
            // Purchase
            else if (activeTabPage == tpPurchase)
            {
                LoadPurchaseTranDetails();
            }
            // Production - Consumption
            else if (activeTabPage == tpProductionConsumption)
            {
                LoadProductionConsumptionTranDetails();
            }
            // Inter-Stock Transfer
            else if (activeTabPage == tpTransfer)
            {
                // This loader runs its query on every call.
                LoadStockTransferTranDetails();
            }
            else
            {
                // This warning is reached only for a tab page that has no branch above.
                Msg.ShowWarning("NotImplementedException");
            }
        }
        #endregion

        #region Controls Events
        /// <summary>
        /// The button has two states. In the "&amp;Search" state a click looks up the typed
        /// barcode. In any other state a click clears the current product and returns the form to
        /// search.
        /// </summary>
        private void cmdSearchProduct_Click(object sender, EventArgs e)
        {
            // The flag stays false until `InitProduct` succeeds. The `finally` block uses it to
            // decide whether to undo the locked state.
            Boolean bolSuccess = false;
            String sBarcode;
            try
            {
                // Empty the search box
                if (cmdSearchProduct.Text != "&Search")
                {
                    // The button text doubles as the form state. "&Search" means ready to look up.
                    // Any other text means a product is shown and the click starts a new search.
                    // Changing the label text changes this logic.
                    _CurrentProduct.ResetProductInfo();    // Empty the product info
                    lblProduct.Text = "";                   // Empty the product name
                    CleanActiveTabPageData();               // Cleanup the current datagridview
                    cmdSearchProduct.Text = "&Search";      // change the search button text
                    txtSearchBarcode.Text = "";             // empty the barcode textbox
                    txtSearchBarcode.Enabled = true;        // enable the barcode textbox        
                    dtpDate.Enabled = true;                 // enable the date selection
                    txtSearchBarcode.Select();              // goto barcode textbox

                    // exit from the control method
                    return;
                }

                // Do search
                sBarcode = txtSearchBarcode.Text.Trim();
                // A blank or all-space barcode does nothing except return focus to the box.
                if (sBarcode.Length == 0)
                {
                    txtSearchBarcode.Select();
                    return; // exit from the control method
                }
            }
            catch (Exception ex)
            {
                // A failure while resetting or reading the box is shown and logged, and no search
                // is attempted.
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
                return; // exit from the control method
            }
            // The second `try` covers the lookup itself, so its `finally` can restore the search
            // state.
            try
            {
                // Input is locked before the lookup, so the date and barcode cannot change while
                // the product loads.
                cmdSearchProduct.Text = "&New Search";  // change the button label
                txtSearchBarcode.Enabled = false;       // disable the barcode textbox
                dtpDate.Enabled = false;                // disable the date selection

                // `InitProduct` reads `dtpDate.Value`, which has just been locked above.
                bolSuccess = InitProduct(sBarcode);
                if (bolSuccess)
                {
                    // This follows the same order as `Form_Load`: clear the visible tab and its
                    // mark, then load it.
                    CleanActiveTabPageData();
                    LoadActiveTabPageData();
                }
            }
            catch (Exception ex)
            {
                // If `InitProduct` succeeded but the tab load threw, `bolSuccess` is already true.
                // The form then stays in the loaded state with the product set.
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
            }
            finally
            {
                // On any failure the search state is restored, and the barcode is selected so it
                // can be retyped at once.
                if (!bolSuccess)
                {
                    // The barcode box and date are enabled again so the user can correct the
                    // input.
                    txtSearchBarcode.Enabled = true;
                    dtpDate.Enabled = true;
                    cmdSearchProduct.Text = "&Search";
                    txtSearchBarcode.Select();
                    // Selecting all the text lets the next scan or keystroke replace the failed
                    // barcode.
                    txtSearchBarcode.SelectAll();
                }
            }
        }

        /// <summary>
        /// Tabs load lazily. Nothing is queried for a tab until it is shown with a product present.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If product not loaded yet, then skip
            try
            {
                // A product ID below 1 means nothing is loaded. The newly selected tab is emptied
                // instead of queried.
                if (_CurrentProduct.ProudctID < 1)
                {
                    // Clearing the newly shown tab keeps data from a product that has since been
                    // reset off the screen.
                    CleanActiveTabPageData();
                    return;
                }

                // Cached tabs return at once. Others query for the current product and date.
                LoadActiveTabPageData();
            }
            catch (Exception ex)
            {
                // Errors that escape a loader, such as those from the stock transfer list, are
                // shown and logged here.
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
            }
        }

        /// <summary>
        /// This lets a scanner or the keyboard submit the barcode with Enter.
        /// </summary>
        private void txtSearchBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled. Other keys type into the box as usual.
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key press keeps Enter from reaching the text box as a character.
                e.SuppressKeyPress = true;
                // Perform operation for "Search" button
                cmdSearchProduct.PerformClick();
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// This container owns designer components that need disposal. `Dispose` below releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WELMERIO.Controls.Extended.PanelExtended panLogo;
        private WELMERIO.Controls.Extended.PanelExtended panBanner;
        private System.Windows.Forms.GroupBox gbSearchProduct;
        /// <summary>
        /// Its `Text` is read by `cmdSearchProduct_Click` as the search state, so the designer text
        /// "&amp;Search" is the starting state.
        /// </summary>
        private WELMERIO.Controls.Extended.ButtonExtended cmdSearchProduct;
        private System.Windows.Forms.TextBox txtSearchBarcode;
        private System.Windows.Forms.Label lblSearchHeader;
        /// <summary>
        /// Page order here is the order set in `InitializeComponent`. The constructor may remove
        /// pages by privilege.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpMaster;
        private System.Windows.Forms.TabPage tpBalance;
        private System.Windows.Forms.TabPage tpTax;
        private System.Windows.Forms.TabPage tpRate;
        private System.Windows.Forms.TabPage tpSale;
        private System.Windows.Forms.TabPage tpPurchase;
        private System.Windows.Forms.TabPage tpProductionConsumption;
        private System.Windows.Forms.TabPage tpTransfer;
        private System.Windows.Forms.DataGridView dgvMaster;
        /// <summary>
        /// This shows the loaded product's full name. The constructor and a search reset clear it.
        /// </summary>
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.TabPage tpDiscount;
        private System.Windows.Forms.DataGridView dgvBalance;
        private System.Windows.Forms.DataGridView dgvWELMERIOPurcDisc;
        private System.Windows.Forms.DataGridView dgvWELMERIOSaleDisc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpSearch;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// This custom picker supplies the date captured into `_CurrentProduct`. `Form_Load` bounds
        /// it to the financial year.
        /// </summary>
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDate;
        private System.Windows.Forms.DataGridView dgvPurchaseRate;
        private System.Windows.Forms.DataGridView dgvSaleRate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView dgvPurchaseTax;
        private System.Windows.Forms.DataGridView dgvSaleTax;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView dgvSaleReturnTran;
        private System.Windows.Forms.DataGridView dgvSaleTran;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Panel 1 holds the sale rate grid and panel 2 the purchase rate grid. Privilege may
        /// collapse either one.
        /// </summary>
        private WELMERIO.Controls.Extended.SplitContainerExtended splitRate;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitDiscount;
        /// <summary>
        /// The tax split is never collapsed by privilege, so both tax grids always show.
        /// </summary>
        private WELMERIO.Controls.Extended.SplitContainerExtended splitTax;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitSale;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitPurchase;
        private System.Windows.Forms.DataGridView dgvPurcTran;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DataGridView dgvPurcReturnTran;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Both production and consumption panels always show when the tab is present.
        /// </summary>
        private WELMERIO.Controls.Extended.SplitContainerExtended splitProdCon;
        private System.Windows.Forms.DataGridView dgvProduction;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DataGridView dgvConsumption;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DataGridView dgvStockTransfer;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// This panel's visibility comes from a company setting in `Form_Load`. It also decides
        /// whether the product picture is loaded.
        /// </summary>
        private WELMERIO.Controls.Extended.PanelExtended panProductImage;
        private System.Windows.Forms.PictureBox picProduct;
        private System.Windows.Forms.Label lblProdImageTitle;

        /// <summary>
        /// This releases the designer container. The database handle is released separately in
        /// `Form_Closed`.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dispose releases the form's own window and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, then hooks up the Load, FormClosed and KeyDown
        /// handlers, the tab-change handler, the search click and the barcode key handler. Layout
        /// is suspended while controls are set up and resumed at the end, so sizes are worked out
        /// once. `KeyPreview` is set here, which `Form_KeyDown` needs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBanner = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.gbSearchProduct = new System.Windows.Forms.GroupBox();
            this.tlpSearch = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblSearchHeader = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.txtSearchBarcode = new System.Windows.Forms.TextBox();
            this.cmdSearchProduct = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpMaster = new System.Windows.Forms.TabPage();
            this.dgvMaster = new System.Windows.Forms.DataGridView();
            this.panProductImage = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblProdImageTitle = new System.Windows.Forms.Label();
            this.picProduct = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tpBalance = new System.Windows.Forms.TabPage();
            this.dgvBalance = new System.Windows.Forms.DataGridView();
            this.label17 = new System.Windows.Forms.Label();
            this.tpRate = new System.Windows.Forms.TabPage();
            this.splitRate = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.dgvSaleRate = new System.Windows.Forms.DataGridView();
            this.label5 = new System.Windows.Forms.Label();
            this.dgvPurchaseRate = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.tpDiscount = new System.Windows.Forms.TabPage();
            this.splitDiscount = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.dgvWELMERIOSaleDisc = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvWELMERIOPurcDisc = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.tpTax = new System.Windows.Forms.TabPage();
            this.splitTax = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.dgvSaleTax = new System.Windows.Forms.DataGridView();
            this.label7 = new System.Windows.Forms.Label();
            this.dgvPurchaseTax = new System.Windows.Forms.DataGridView();
            this.label8 = new System.Windows.Forms.Label();
            this.tpSale = new System.Windows.Forms.TabPage();
            this.splitSale = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.dgvSaleTran = new System.Windows.Forms.DataGridView();
            this.label9 = new System.Windows.Forms.Label();
            this.dgvSaleReturnTran = new System.Windows.Forms.DataGridView();
            this.label10 = new System.Windows.Forms.Label();
            this.tpPurchase = new System.Windows.Forms.TabPage();
            this.splitPurchase = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.dgvPurcTran = new System.Windows.Forms.DataGridView();
            this.label11 = new System.Windows.Forms.Label();
            this.dgvPurcReturnTran = new System.Windows.Forms.DataGridView();
            this.label12 = new System.Windows.Forms.Label();
            this.tpProductionConsumption = new System.Windows.Forms.TabPage();
            this.splitProdCon = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.dgvProduction = new System.Windows.Forms.DataGridView();
            this.label13 = new System.Windows.Forms.Label();
            this.dgvConsumption = new System.Windows.Forms.DataGridView();
            this.label14 = new System.Windows.Forms.Label();
            this.tpTransfer = new System.Windows.Forms.TabPage();
            this.dgvStockTransfer = new System.Windows.Forms.DataGridView();
            this.label15 = new System.Windows.Forms.Label();
            this.panBanner.SuspendLayout();
            this.gbSearchProduct.SuspendLayout();
            this.tlpSearch.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).BeginInit();
            this.panProductImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProduct)).BeginInit();
            this.tpBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBalance)).BeginInit();
            this.tpRate.SuspendLayout();
            this.splitRate.Panel1.SuspendLayout();
            this.splitRate.Panel2.SuspendLayout();
            this.splitRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchaseRate)).BeginInit();
            this.tpDiscount.SuspendLayout();
            this.splitDiscount.Panel1.SuspendLayout();
            this.splitDiscount.Panel2.SuspendLayout();
            this.splitDiscount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWELMERIOSaleDisc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWELMERIOPurcDisc)).BeginInit();
            this.tpTax.SuspendLayout();
            this.splitTax.Panel1.SuspendLayout();
            this.splitTax.Panel2.SuspendLayout();
            this.splitTax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchaseTax)).BeginInit();
            this.tpSale.SuspendLayout();
            this.splitSale.Panel1.SuspendLayout();
            this.splitSale.Panel2.SuspendLayout();
            this.splitSale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleReturnTran)).BeginInit();
            this.tpPurchase.SuspendLayout();
            this.splitPurchase.Panel1.SuspendLayout();
            this.splitPurchase.Panel2.SuspendLayout();
            this.splitPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurcTran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurcReturnTran)).BeginInit();
            this.tpProductionConsumption.SuspendLayout();
            this.splitProdCon.Panel1.SuspendLayout();
            this.splitProdCon.Panel2.SuspendLayout();
            this.splitProdCon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConsumption)).BeginInit();
            this.tpTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStockTransfer)).BeginInit();
            this.SuspendLayout();
            // 
            // panLogo
            // 
            this.panLogo.BackColor = System.Drawing.Color.Transparent;
            this.panLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Product32;
            this.panLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.panLogo.Location = new System.Drawing.Point(560, 3);
            this.panLogo.Name = "panLogo";
            this.panLogo.Size = new System.Drawing.Size(32, 32);
            this.panLogo.TabIndex = 0;
            // 
            // panBanner
            // 
            this.panBanner.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.panBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panBanner.Controls.Add(this.panLogo);
            this.panBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBanner.Location = new System.Drawing.Point(0, 0);
            this.panBanner.Name = "panBanner";
            this.panBanner.Padding = new System.Windows.Forms.Padding(3);
            this.panBanner.Size = new System.Drawing.Size(595, 38);
            this.panBanner.TabIndex = 1;
            // 
            // gbSearchProduct
            // 
            this.gbSearchProduct.Controls.Add(this.tlpSearch);
            this.gbSearchProduct.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbSearchProduct.Location = new System.Drawing.Point(0, 38);
            this.gbSearchProduct.Name = "gbSearchProduct";
            this.gbSearchProduct.Size = new System.Drawing.Size(595, 45);
            this.gbSearchProduct.TabIndex = 0;
            this.gbSearchProduct.TabStop = false;
            this.gbSearchProduct.Text = "Search";
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 6;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch.Controls.Add(this.lblSearchHeader, 0, 0);
            this.tlpSearch.Controls.Add(this.lblProduct, 3, 0);
            this.tlpSearch.Controls.Add(this.txtSearchBarcode, 1, 0);
            this.tlpSearch.Controls.Add(this.cmdSearchProduct, 2, 0);
            this.tlpSearch.Controls.Add(this.label4, 4, 0);
            this.tlpSearch.Controls.Add(this.dtpDate, 5, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch.Location = new System.Drawing.Point(3, 16);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 1;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.Size = new System.Drawing.Size(589, 26);
            this.tlpSearch.TabIndex = 0;
            // 
            // lblSearchHeader
            // 
            this.lblSearchHeader.AutoSize = true;
            this.lblSearchHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSearchHeader.Location = new System.Drawing.Point(3, 0);
            this.lblSearchHeader.Name = "lblSearchHeader";
            this.lblSearchHeader.Size = new System.Drawing.Size(47, 26);
            this.lblSearchHeader.TabIndex = 0;
            this.lblSearchHeader.Text = "Barcode";
            this.lblSearchHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProduct
            // 
            this.lblProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProduct.AutoEllipsis = true;
            this.lblProduct.Location = new System.Drawing.Point(245, 0);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(197, 23);
            this.lblProduct.TabIndex = 3;
            this.lblProduct.Text = "<Currently Loaded Product Name>";
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProduct.UseMnemonic = false;
            // 
            // txtSearchBarcode
            // 
            this.txtSearchBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearchBarcode.Location = new System.Drawing.Point(56, 3);
            this.txtSearchBarcode.Name = "txtSearchBarcode";
            this.txtSearchBarcode.Size = new System.Drawing.Size(100, 20);
            this.txtSearchBarcode.TabIndex = 1;
            this.txtSearchBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchBarcode_KeyDown);
            // 
            // cmdSearchProduct
            // 
            this.cmdSearchProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSearchProduct.Location = new System.Drawing.Point(159, 0);
            this.cmdSearchProduct.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSearchProduct.Name = "cmdSearchProduct";
            this.cmdSearchProduct.Size = new System.Drawing.Size(83, 26);
            this.cmdSearchProduct.TabIndex = 2;
            this.cmdSearchProduct.Text = "&Search";
            this.cmdSearchProduct.UseVisualStyleBackColor = true;
            this.cmdSearchProduct.Click += new System.EventHandler(this.cmdSearchProduct_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(448, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 26);
            this.label4.TabIndex = 4;
            this.label4.Text = "Date";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpDate
            // 
            this.dtpDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDate.Location = new System.Drawing.Point(484, 3);
            this.dtpDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(102, 20);
            this.dtpDate.TabIndex = 5;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpMaster);
            this.tabControl.Controls.Add(this.tpBalance);
            this.tabControl.Controls.Add(this.tpRate);
            this.tabControl.Controls.Add(this.tpDiscount);
            this.tabControl.Controls.Add(this.tpTax);
            this.tabControl.Controls.Add(this.tpSale);
            this.tabControl.Controls.Add(this.tpPurchase);
            this.tabControl.Controls.Add(this.tpProductionConsumption);
            this.tabControl.Controls.Add(this.tpTransfer);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 83);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(595, 280);
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tpMaster
            // 
            this.tpMaster.Controls.Add(this.dgvMaster);
            this.tpMaster.Controls.Add(this.panProductImage);
            this.tpMaster.Controls.Add(this.label16);
            this.tpMaster.Location = new System.Drawing.Point(4, 22);
            this.tpMaster.Name = "tpMaster";
            this.tpMaster.Padding = new System.Windows.Forms.Padding(3);
            this.tpMaster.Size = new System.Drawing.Size(587, 254);
            this.tpMaster.TabIndex = 0;
            this.tpMaster.Text = "Master";
            // 
            // dgvMaster
            // 
            this.dgvMaster.AllowUserToAddRows = false;
            this.dgvMaster.AllowUserToDeleteRows = false;
            this.dgvMaster.AllowUserToResizeColumns = false;
            this.dgvMaster.AllowUserToResizeRows = false;
            this.dgvMaster.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMaster.ColumnHeadersVisible = false;
            this.dgvMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMaster.Location = new System.Drawing.Point(3, 16);
            this.dgvMaster.Name = "dgvMaster";
            this.dgvMaster.ReadOnly = true;
            this.dgvMaster.RowHeadersVisible = false;
            this.dgvMaster.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaster.Size = new System.Drawing.Size(431, 235);
            this.dgvMaster.TabIndex = 0;
            // 
            // panProductImage
            // 
            this.panProductImage.Controls.Add(this.lblProdImageTitle);
            this.panProductImage.Controls.Add(this.picProduct);
            this.panProductImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.panProductImage.Location = new System.Drawing.Point(434, 16);
            this.panProductImage.Name = "panProductImage";
            this.panProductImage.Size = new System.Drawing.Size(150, 235);
            this.panProductImage.TabIndex = 1;
            // 
            // lblProdImageTitle
            // 
            this.lblProdImageTitle.AutoSize = true;
            this.lblProdImageTitle.Location = new System.Drawing.Point(13, 7);
            this.lblProdImageTitle.Name = "lblProdImageTitle";
            this.lblProdImageTitle.Size = new System.Drawing.Size(76, 13);
            this.lblProdImageTitle.TabIndex = 36;
            this.lblProdImageTitle.Text = "Product Image";
            // 
            // picProduct
            // 
            this.picProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picProduct.Location = new System.Drawing.Point(12, 22);
            this.picProduct.Name = "picProduct";
            this.picProduct.Size = new System.Drawing.Size(128, 128);
            this.picProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picProduct.TabIndex = 35;
            this.picProduct.TabStop = false;
            this.picProduct.Tag = "false";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label16.Dock = System.Windows.Forms.DockStyle.Top;
            this.label16.ForeColor = System.Drawing.SystemColors.Window;
            this.label16.Location = new System.Drawing.Point(3, 3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(581, 13);
            this.label16.TabIndex = 1;
            this.label16.Text = "Product Master Data";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpBalance
            // 
            this.tpBalance.Controls.Add(this.dgvBalance);
            this.tpBalance.Controls.Add(this.label17);
            this.tpBalance.Location = new System.Drawing.Point(4, 22);
            this.tpBalance.Name = "tpBalance";
            this.tpBalance.Padding = new System.Windows.Forms.Padding(3);
            this.tpBalance.Size = new System.Drawing.Size(587, 260);
            this.tpBalance.TabIndex = 8;
            this.tpBalance.Text = "Balance";
            // 
            // dgvBalance
            // 
            this.dgvBalance.AllowUserToAddRows = false;
            this.dgvBalance.AllowUserToDeleteRows = false;
            this.dgvBalance.AllowUserToResizeColumns = false;
            this.dgvBalance.AllowUserToResizeRows = false;
            this.dgvBalance.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvBalance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBalance.Location = new System.Drawing.Point(3, 16);
            this.dgvBalance.Name = "dgvBalance";
            this.dgvBalance.ReadOnly = true;
            this.dgvBalance.RowHeadersVisible = false;
            this.dgvBalance.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBalance.Size = new System.Drawing.Size(581, 241);
            this.dgvBalance.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label17.Dock = System.Windows.Forms.DockStyle.Top;
            this.label17.ForeColor = System.Drawing.SystemColors.Window;
            this.label17.Location = new System.Drawing.Point(3, 3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(581, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Product Balance Data";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpRate
            // 
            this.tpRate.Controls.Add(this.splitRate);
            this.tpRate.Location = new System.Drawing.Point(4, 22);
            this.tpRate.Name = "tpRate";
            this.tpRate.Padding = new System.Windows.Forms.Padding(3);
            this.tpRate.Size = new System.Drawing.Size(587, 260);
            this.tpRate.TabIndex = 2;
            this.tpRate.Text = "Rate";
            // 
            // splitRate
            // 
            this.splitRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRate.Location = new System.Drawing.Point(3, 3);
            this.splitRate.Name = "splitRate";
            this.splitRate.Panel1.Controls.Add(this.dgvSaleRate);
            this.splitRate.Panel1.Controls.Add(this.label5);
            this.splitRate.Panel2.Controls.Add(this.dgvPurchaseRate);
            this.splitRate.Panel2.Controls.Add(this.label6);
            this.splitRate.Size = new System.Drawing.Size(581, 254);
            this.splitRate.SplitterDistance = 290;
            this.splitRate.TabIndex = 0;
            // 
            // dgvSaleRate
            // 
            this.dgvSaleRate.AllowUserToAddRows = false;
            this.dgvSaleRate.AllowUserToDeleteRows = false;
            this.dgvSaleRate.AllowUserToResizeColumns = false;
            this.dgvSaleRate.AllowUserToResizeRows = false;
            this.dgvSaleRate.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvSaleRate.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSaleRate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSaleRate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSaleRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleRate.Location = new System.Drawing.Point(0, 13);
            this.dgvSaleRate.Name = "dgvSaleRate";
            this.dgvSaleRate.ReadOnly = true;
            this.dgvSaleRate.RowHeadersVisible = false;
            this.dgvSaleRate.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvSaleRate.Size = new System.Drawing.Size(290, 241);
            this.dgvSaleRate.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.ForeColor = System.Drawing.SystemColors.Window;
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(290, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Sale Rate Master";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvPurchaseRate
            // 
            this.dgvPurchaseRate.AllowUserToAddRows = false;
            this.dgvPurchaseRate.AllowUserToDeleteRows = false;
            this.dgvPurchaseRate.AllowUserToResizeColumns = false;
            this.dgvPurchaseRate.AllowUserToResizeRows = false;
            this.dgvPurchaseRate.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPurchaseRate.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvPurchaseRate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPurchaseRate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPurchaseRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPurchaseRate.Location = new System.Drawing.Point(0, 13);
            this.dgvPurchaseRate.Name = "dgvPurchaseRate";
            this.dgvPurchaseRate.ReadOnly = true;
            this.dgvPurchaseRate.RowHeadersVisible = false;
            this.dgvPurchaseRate.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPurchaseRate.Size = new System.Drawing.Size(287, 241);
            this.dgvPurchaseRate.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.ForeColor = System.Drawing.SystemColors.Window;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(287, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Purchase Rate Master";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpDiscount
            // 
            this.tpDiscount.Controls.Add(this.splitDiscount);
            this.tpDiscount.Location = new System.Drawing.Point(4, 22);
            this.tpDiscount.Name = "tpDiscount";
            this.tpDiscount.Padding = new System.Windows.Forms.Padding(3);
            this.tpDiscount.Size = new System.Drawing.Size(587, 260);
            this.tpDiscount.TabIndex = 9;
            this.tpDiscount.Text = "Discount";
            // 
            // splitDiscount
            // 
            this.splitDiscount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDiscount.Location = new System.Drawing.Point(3, 3);
            this.splitDiscount.Name = "splitDiscount";
            this.splitDiscount.Panel1.Controls.Add(this.dgvWELMERIOSaleDisc);
            this.splitDiscount.Panel1.Controls.Add(this.label2);
            this.splitDiscount.Panel2.Controls.Add(this.dgvWELMERIOPurcDisc);
            this.splitDiscount.Panel2.Controls.Add(this.label3);
            this.splitDiscount.Size = new System.Drawing.Size(581, 254);
            this.splitDiscount.SplitterDistance = 290;
            this.splitDiscount.TabIndex = 0;
            // 
            // dgvWELMERIOSaleDisc
            // 
            this.dgvWELMERIOSaleDisc.AllowUserToAddRows = false;
            this.dgvWELMERIOSaleDisc.AllowUserToDeleteRows = false;
            this.dgvWELMERIOSaleDisc.AllowUserToResizeColumns = false;
            this.dgvWELMERIOSaleDisc.AllowUserToResizeRows = false;
            this.dgvWELMERIOSaleDisc.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvWELMERIOSaleDisc.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvWELMERIOSaleDisc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvWELMERIOSaleDisc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvWELMERIOSaleDisc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWELMERIOSaleDisc.Location = new System.Drawing.Point(0, 13);
            this.dgvWELMERIOSaleDisc.Name = "dgvWELMERIOSaleDisc";
            this.dgvWELMERIOSaleDisc.ReadOnly = true;
            this.dgvWELMERIOSaleDisc.RowHeadersVisible = false;
            this.dgvWELMERIOSaleDisc.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvWELMERIOSaleDisc.Size = new System.Drawing.Size(290, 241);
            this.dgvWELMERIOSaleDisc.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.ForeColor = System.Drawing.SystemColors.Window;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(290, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Sale Discount Master";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvWELMERIOPurcDisc
            // 
            this.dgvWELMERIOPurcDisc.AllowUserToAddRows = false;
            this.dgvWELMERIOPurcDisc.AllowUserToDeleteRows = false;
            this.dgvWELMERIOPurcDisc.AllowUserToResizeColumns = false;
            this.dgvWELMERIOPurcDisc.AllowUserToResizeRows = false;
            this.dgvWELMERIOPurcDisc.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvWELMERIOPurcDisc.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvWELMERIOPurcDisc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvWELMERIOPurcDisc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvWELMERIOPurcDisc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWELMERIOPurcDisc.Location = new System.Drawing.Point(0, 13);
            this.dgvWELMERIOPurcDisc.Name = "dgvWELMERIOPurcDisc";
            this.dgvWELMERIOPurcDisc.ReadOnly = true;
            this.dgvWELMERIOPurcDisc.RowHeadersVisible = false;
            this.dgvWELMERIOPurcDisc.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvWELMERIOPurcDisc.Size = new System.Drawing.Size(287, 241);
            this.dgvWELMERIOPurcDisc.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.ForeColor = System.Drawing.SystemColors.Window;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(287, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Purchase Discount Master";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpTax
            // 
            this.tpTax.Controls.Add(this.splitTax);
            this.tpTax.Location = new System.Drawing.Point(4, 22);
            this.tpTax.Name = "tpTax";
            this.tpTax.Padding = new System.Windows.Forms.Padding(3);
            this.tpTax.Size = new System.Drawing.Size(587, 260);
            this.tpTax.TabIndex = 1;
            this.tpTax.Text = "Tax";
            // 
            // splitTax
            // 
            this.splitTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTax.Location = new System.Drawing.Point(3, 3);
            this.splitTax.Name = "splitTax";
            this.splitTax.Panel1.Controls.Add(this.dgvSaleTax);
            this.splitTax.Panel1.Controls.Add(this.label7);
            this.splitTax.Panel2.Controls.Add(this.dgvPurchaseTax);
            this.splitTax.Panel2.Controls.Add(this.label8);
            this.splitTax.Size = new System.Drawing.Size(581, 254);
            this.splitTax.SplitterDistance = 290;
            this.splitTax.TabIndex = 0;
            // 
            // dgvSaleTax
            // 
            this.dgvSaleTax.AllowUserToAddRows = false;
            this.dgvSaleTax.AllowUserToDeleteRows = false;
            this.dgvSaleTax.AllowUserToResizeColumns = false;
            this.dgvSaleTax.AllowUserToResizeRows = false;
            this.dgvSaleTax.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvSaleTax.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSaleTax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSaleTax.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSaleTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleTax.Location = new System.Drawing.Point(0, 13);
            this.dgvSaleTax.Name = "dgvSaleTax";
            this.dgvSaleTax.ReadOnly = true;
            this.dgvSaleTax.RowHeadersVisible = false;
            this.dgvSaleTax.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvSaleTax.Size = new System.Drawing.Size(290, 241);
            this.dgvSaleTax.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.ForeColor = System.Drawing.SystemColors.Window;
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(290, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Sale Tax Master";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvPurchaseTax
            // 
            this.dgvPurchaseTax.AllowUserToAddRows = false;
            this.dgvPurchaseTax.AllowUserToDeleteRows = false;
            this.dgvPurchaseTax.AllowUserToResizeColumns = false;
            this.dgvPurchaseTax.AllowUserToResizeRows = false;
            this.dgvPurchaseTax.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPurchaseTax.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvPurchaseTax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPurchaseTax.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPurchaseTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPurchaseTax.Location = new System.Drawing.Point(0, 13);
            this.dgvPurchaseTax.Name = "dgvPurchaseTax";
            this.dgvPurchaseTax.ReadOnly = true;
            this.dgvPurchaseTax.RowHeadersVisible = false;
            this.dgvPurchaseTax.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPurchaseTax.Size = new System.Drawing.Size(287, 241);
            this.dgvPurchaseTax.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.ForeColor = System.Drawing.SystemColors.Window;
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(287, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Purchase Tax Master";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpSale
            // 
            this.tpSale.Controls.Add(this.splitSale);
            this.tpSale.Location = new System.Drawing.Point(4, 22);
            this.tpSale.Name = "tpSale";
            this.tpSale.Padding = new System.Windows.Forms.Padding(3);
            this.tpSale.Size = new System.Drawing.Size(587, 260);
            this.tpSale.TabIndex = 3;
            this.tpSale.Text = "Sale";
            // 
            // splitSale
            // 
            this.splitSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitSale.Location = new System.Drawing.Point(3, 3);
            this.splitSale.Name = "splitSale";
            this.splitSale.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitSale.Panel1.Controls.Add(this.dgvSaleTran);
            this.splitSale.Panel1.Controls.Add(this.label9);
            this.splitSale.Panel2.Controls.Add(this.dgvSaleReturnTran);
            this.splitSale.Panel2.Controls.Add(this.label10);
            this.splitSale.Size = new System.Drawing.Size(581, 254);
            this.splitSale.SplitterDistance = 164;
            this.splitSale.TabIndex = 0;
            // 
            // dgvSaleTran
            // 
            this.dgvSaleTran.AllowUserToAddRows = false;
            this.dgvSaleTran.AllowUserToDeleteRows = false;
            this.dgvSaleTran.AllowUserToResizeColumns = false;
            this.dgvSaleTran.AllowUserToResizeRows = false;
            this.dgvSaleTran.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvSaleTran.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSaleTran.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSaleTran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSaleTran.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleTran.Location = new System.Drawing.Point(0, 13);
            this.dgvSaleTran.Name = "dgvSaleTran";
            this.dgvSaleTran.ReadOnly = true;
            this.dgvSaleTran.RowHeadersVisible = false;
            this.dgvSaleTran.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvSaleTran.Size = new System.Drawing.Size(581, 151);
            this.dgvSaleTran.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.ForeColor = System.Drawing.SystemColors.Window;
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(581, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Last 50 Sale Transaction";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvSaleReturnTran
            // 
            this.dgvSaleReturnTran.AllowUserToAddRows = false;
            this.dgvSaleReturnTran.AllowUserToDeleteRows = false;
            this.dgvSaleReturnTran.AllowUserToResizeColumns = false;
            this.dgvSaleReturnTran.AllowUserToResizeRows = false;
            this.dgvSaleReturnTran.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvSaleReturnTran.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSaleReturnTran.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSaleReturnTran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSaleReturnTran.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleReturnTran.Location = new System.Drawing.Point(0, 13);
            this.dgvSaleReturnTran.Name = "dgvSaleReturnTran";
            this.dgvSaleReturnTran.ReadOnly = true;
            this.dgvSaleReturnTran.RowHeadersVisible = false;
            this.dgvSaleReturnTran.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvSaleReturnTran.Size = new System.Drawing.Size(581, 73);
            this.dgvSaleReturnTran.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.ForeColor = System.Drawing.SystemColors.Window;
            this.label10.Location = new System.Drawing.Point(0, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(581, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Last 50 Sale Return Transaction";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpPurchase
            // 
            this.tpPurchase.Controls.Add(this.splitPurchase);
            this.tpPurchase.Location = new System.Drawing.Point(4, 22);
            this.tpPurchase.Name = "tpPurchase";
            this.tpPurchase.Padding = new System.Windows.Forms.Padding(3);
            this.tpPurchase.Size = new System.Drawing.Size(587, 260);
            this.tpPurchase.TabIndex = 4;
            this.tpPurchase.Text = "Purchase";
            // 
            // splitPurchase
            // 
            this.splitPurchase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPurchase.Location = new System.Drawing.Point(3, 3);
            this.splitPurchase.Name = "splitPurchase";
            this.splitPurchase.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitPurchase.Panel1.Controls.Add(this.dgvPurcTran);
            this.splitPurchase.Panel1.Controls.Add(this.label11);
            this.splitPurchase.Panel2.Controls.Add(this.dgvPurcReturnTran);
            this.splitPurchase.Panel2.Controls.Add(this.label12);
            this.splitPurchase.Size = new System.Drawing.Size(581, 254);
            this.splitPurchase.SplitterDistance = 164;
            this.splitPurchase.TabIndex = 0;
            // 
            // dgvPurcTran
            // 
            this.dgvPurcTran.AllowUserToAddRows = false;
            this.dgvPurcTran.AllowUserToDeleteRows = false;
            this.dgvPurcTran.AllowUserToResizeColumns = false;
            this.dgvPurcTran.AllowUserToResizeRows = false;
            this.dgvPurcTran.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPurcTran.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvPurcTran.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPurcTran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPurcTran.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPurcTran.Location = new System.Drawing.Point(0, 13);
            this.dgvPurcTran.Name = "dgvPurcTran";
            this.dgvPurcTran.ReadOnly = true;
            this.dgvPurcTran.RowHeadersVisible = false;
            this.dgvPurcTran.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPurcTran.Size = new System.Drawing.Size(581, 151);
            this.dgvPurcTran.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.ForeColor = System.Drawing.SystemColors.Window;
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(581, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Last 50 Purchase Transaction";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvPurcReturnTran
            // 
            this.dgvPurcReturnTran.AllowUserToAddRows = false;
            this.dgvPurcReturnTran.AllowUserToDeleteRows = false;
            this.dgvPurcReturnTran.AllowUserToResizeColumns = false;
            this.dgvPurcReturnTran.AllowUserToResizeRows = false;
            this.dgvPurcReturnTran.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPurcReturnTran.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvPurcReturnTran.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPurcReturnTran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPurcReturnTran.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPurcReturnTran.Location = new System.Drawing.Point(0, 13);
            this.dgvPurcReturnTran.Name = "dgvPurcReturnTran";
            this.dgvPurcReturnTran.ReadOnly = true;
            this.dgvPurcReturnTran.RowHeadersVisible = false;
            this.dgvPurcReturnTran.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPurcReturnTran.Size = new System.Drawing.Size(581, 73);
            this.dgvPurcReturnTran.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.ForeColor = System.Drawing.SystemColors.Window;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(581, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Last 50 Purchase Return Transaction";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpProductionConsumption
            // 
            this.tpProductionConsumption.Controls.Add(this.splitProdCon);
            this.tpProductionConsumption.Location = new System.Drawing.Point(4, 22);
            this.tpProductionConsumption.Name = "tpProductionConsumption";
            this.tpProductionConsumption.Padding = new System.Windows.Forms.Padding(3);
            this.tpProductionConsumption.Size = new System.Drawing.Size(587, 260);
            this.tpProductionConsumption.TabIndex = 5;
            this.tpProductionConsumption.Text = "Production-Consumption";
            // 
            // splitProdCon
            // 
            this.splitProdCon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitProdCon.Location = new System.Drawing.Point(3, 3);
            this.splitProdCon.Name = "splitProdCon";
            this.splitProdCon.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitProdCon.Panel1.Controls.Add(this.dgvProduction);
            this.splitProdCon.Panel1.Controls.Add(this.label13);
            this.splitProdCon.Panel2.Controls.Add(this.dgvConsumption);
            this.splitProdCon.Panel2.Controls.Add(this.label14);
            this.splitProdCon.Size = new System.Drawing.Size(581, 254);
            this.splitProdCon.SplitterDistance = 124;
            this.splitProdCon.TabIndex = 0;
            // 
            // dgvProduction
            // 
            this.dgvProduction.AllowUserToAddRows = false;
            this.dgvProduction.AllowUserToDeleteRows = false;
            this.dgvProduction.AllowUserToResizeColumns = false;
            this.dgvProduction.AllowUserToResizeRows = false;
            this.dgvProduction.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProduction.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvProduction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvProduction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvProduction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProduction.Location = new System.Drawing.Point(0, 13);
            this.dgvProduction.Name = "dgvProduction";
            this.dgvProduction.ReadOnly = true;
            this.dgvProduction.RowHeadersVisible = false;
            this.dgvProduction.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvProduction.Size = new System.Drawing.Size(581, 111);
            this.dgvProduction.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.ForeColor = System.Drawing.SystemColors.Window;
            this.label13.Location = new System.Drawing.Point(0, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(581, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Last 50 Production Transaction";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvConsumption
            // 
            this.dgvConsumption.AllowUserToAddRows = false;
            this.dgvConsumption.AllowUserToDeleteRows = false;
            this.dgvConsumption.AllowUserToResizeColumns = false;
            this.dgvConsumption.AllowUserToResizeRows = false;
            this.dgvConsumption.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvConsumption.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvConsumption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvConsumption.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvConsumption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConsumption.Location = new System.Drawing.Point(0, 13);
            this.dgvConsumption.Name = "dgvConsumption";
            this.dgvConsumption.ReadOnly = true;
            this.dgvConsumption.RowHeadersVisible = false;
            this.dgvConsumption.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvConsumption.Size = new System.Drawing.Size(581, 113);
            this.dgvConsumption.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.ForeColor = System.Drawing.SystemColors.Window;
            this.label14.Location = new System.Drawing.Point(0, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(581, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Last 50 Consumption Transaction";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tpTransfer
            // 
            this.tpTransfer.Controls.Add(this.dgvStockTransfer);
            this.tpTransfer.Controls.Add(this.label15);
            this.tpTransfer.Location = new System.Drawing.Point(4, 22);
            this.tpTransfer.Name = "tpTransfer";
            this.tpTransfer.Padding = new System.Windows.Forms.Padding(3);
            this.tpTransfer.Size = new System.Drawing.Size(587, 260);
            this.tpTransfer.TabIndex = 7;
            this.tpTransfer.Text = "Inter-Stock Transfer";
            // 
            // dgvStockTransfer
            // 
            this.dgvStockTransfer.AllowUserToAddRows = false;
            this.dgvStockTransfer.AllowUserToDeleteRows = false;
            this.dgvStockTransfer.AllowUserToResizeColumns = false;
            this.dgvStockTransfer.AllowUserToResizeRows = false;
            this.dgvStockTransfer.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvStockTransfer.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvStockTransfer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvStockTransfer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvStockTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStockTransfer.Location = new System.Drawing.Point(3, 16);
            this.dgvStockTransfer.Name = "dgvStockTransfer";
            this.dgvStockTransfer.ReadOnly = true;
            this.dgvStockTransfer.RowHeadersVisible = false;
            this.dgvStockTransfer.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvStockTransfer.Size = new System.Drawing.Size(581, 241);
            this.dgvStockTransfer.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label15.Dock = System.Windows.Forms.DockStyle.Top;
            this.label15.ForeColor = System.Drawing.SystemColors.Window;
            this.label15.Location = new System.Drawing.Point(3, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(581, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Last 50 Stock Transfer Transaction";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProductHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 363);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.gbSearchProduct);
            this.Controls.Add(this.panBanner);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "ProductHistory";
            this.Text = "Product History";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.panBanner.ResumeLayout(false);
            this.gbSearchProduct.ResumeLayout(false);
            this.tlpSearch.ResumeLayout(false);
            this.tlpSearch.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tpMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaster)).EndInit();
            this.panProductImage.ResumeLayout(false);
            this.panProductImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProduct)).EndInit();
            this.tpBalance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBalance)).EndInit();
            this.tpRate.ResumeLayout(false);
            this.splitRate.Panel1.ResumeLayout(false);
            this.splitRate.Panel2.ResumeLayout(false);
            this.splitRate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchaseRate)).EndInit();
            this.tpDiscount.ResumeLayout(false);
            this.splitDiscount.Panel1.ResumeLayout(false);
            this.splitDiscount.Panel2.ResumeLayout(false);
            this.splitDiscount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWELMERIOSaleDisc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWELMERIOPurcDisc)).EndInit();
            this.tpTax.ResumeLayout(false);
            this.splitTax.Panel1.ResumeLayout(false);
            this.splitTax.Panel2.ResumeLayout(false);
            this.splitTax.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurchaseTax)).EndInit();
            this.tpSale.ResumeLayout(false);
            this.splitSale.Panel1.ResumeLayout(false);
            this.splitSale.Panel2.ResumeLayout(false);
            this.splitSale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleReturnTran)).EndInit();
            this.tpPurchase.ResumeLayout(false);
            this.splitPurchase.Panel1.ResumeLayout(false);
            this.splitPurchase.Panel2.ResumeLayout(false);
            this.splitPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurcTran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPurcReturnTran)).EndInit();
            this.tpProductionConsumption.ResumeLayout(false);
            this.splitProdCon.Panel1.ResumeLayout(false);
            this.splitProdCon.Panel2.ResumeLayout(false);
            this.splitProdCon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConsumption)).EndInit();
            this.tpTransfer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStockTransfer)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Inner Structures
        /// <summary>
        /// This holds the product and date shown by every tab. A product ID of 0 means none is
        /// loaded.
        /// </summary>
        private struct LoadedProductInfo
        {
            /// <summary>
            /// This is read through `ProudctID`. The tab loaders compare it with the matching field
            /// of `LastLoadedProductID`.
            /// </summary>
            private Int64 iProductID;
            /// <summary>
            /// The group and category IDs drive the group-based discount levels. The category also
            /// drives the category tax level.
            /// </summary>
            private Int64 iProductGroupID;
            /// <summary>
            /// This comes from `iSGroupCode` in the `InitProduct` queries.
            /// </summary>
            private Int64 iProductCategoryID;
            private String sUnit1;  //name
            private String sUnit2;  //name
            /// <summary>
            /// In this form the barcode is read only for the master tab's not-found message.
            /// </summary>
            private String sBarcode;
            private String sHSNCode;
            /// <summary>
            /// The date is captured when the product loads. Every date-bound query uses this value,
            /// not the picker.
            /// </summary>
            private DateTime dteDate;

            /// <summary>
            /// All eight fields are replaced together, so the IDs, unit names and date always
            /// describe the same product lookup.
            /// </summary>
            public void SetLoadedProductInfo(Int64 iProductID, Int64 iProductGroupID, Int64 iProductCategoryID, String sBarcode, String sHSNCode, String sUnit1, String sUnit2, DateTime dteDate)
            {
                this.iProductID = iProductID;
                this.iProductGroupID = iProductGroupID;
                this.iProductCategoryID = iProductCategoryID;
                this.sBarcode = sBarcode;
                this.sHSNCode = sHSNCode;
                this.sUnit1 = sUnit1;
                this.sUnit2 = sUnit2;
                this.dteDate = dteDate;
            }

            /// <summary>
            /// The date is kept. Only the product fields are cleared.
            /// </summary>
            public void ResetProductInfo()
            {
                // Setting the ID back to 0 makes `tabControl_SelectedIndexChanged` clear tabs
                // instead of loading them.
                this.iProductID = 0;
                this.iProductGroupID = 0;
                this.iProductCategoryID = 0;
                this.sUnit1 = "";
                this.sUnit2 = "";
                this.sBarcode = "";
                this.sHSNCode = "";
            }

            /// <summary>
            /// The property name is used as it stands throughout this form.
            /// </summary>
            public Int64 ProudctID
            {
                get { return this.iProductID; }
            }

            public Int64 ProductGroupID
            {
                get { return this.iProductGroupID; }
            }

            public Int64 ProductCategoryID
            {
                get { return this.iProductCategoryID; }
            }

            /// <summary>
            /// This is the unit name from `iPUnitCode` in the `InitProduct` queries. It labels the
            /// master rate and balance quantities.
            /// </summary>
            public String Unit1
            {
                get { return this.sUnit1; }
            }

            /// <summary>
            /// This is the unit name from `iSUnitCode`. It is shown when a rate-master entry is not
            /// quoted on the first unit.
            /// </summary>
            public String Unit2
            {
                get { return this.sUnit2; }
            }

            public String Barcode
            {
                get { return this.sBarcode; }
            }

            public String HSNCode
            {
                get { return this.sHSNCode; }
            }

            /// <summary>
            /// This is the date captured in `SetLoadedProductInfo`. `ResetProductInfo` leaves it
            /// unchanged.
            /// </summary>
            public DateTime Date
            {
                get { return this.dteDate; }
            }
        }

        /// <summary>
        /// This stores, per tab, the product ID last loaded into it. Zero means the tab must be
        /// queried again.
        /// </summary>
        private struct LastLoadedProductID
        {
            /// <summary>
            /// Each field is a product ID. The public fields let loaders and
            /// `CleanActiveTabPageData` update them in place on the form's struct field.
            /// </summary>
            public Int64 Master;
            public Int64 Balance;
            public Int64 Rate;
            public Int64 Discount;
            public Int64 Tax;
            public Int64 Purchase;
            public Int64 Sale;
            public Int64 ProductionConsumption;
            public Int64 StockTransfer;

            /// <summary>
            /// Zeroing every field marks every tab as not loaded, so each one queries again on its
            /// next visit.
            /// </summary>
            public void Reset()
            {
                this.Master = this.Balance = this.Rate = this.Discount = this.Tax = this.Purchase = this.Sale = this.ProductionConsumption = this.StockTransfer = 0;
            }
        }

        /// <summary>
        /// These flags decide which tabs and split panels are shown. Each one is read once, in the
        /// constructor.
        /// </summary>
        private struct Privilege
        {
            /// <summary>
            /// Each flag is true when the user may see the matching grid or tab. It is filled once
            /// by `InitPrivilege`.
            /// </summary>
            public Boolean Purchase;
            public Boolean PurchaseReturn;
            public Boolean Sale;
            public Boolean SaleReturn;
            public Boolean ProdCon;
            public Boolean StockTransfer;
            public Boolean PurchaseRate;
            public Boolean SaleRate;
            public Boolean PurchaseDiscount;
            public Boolean SaleDiscount;

            /// <summary>
            /// Fills every flag from the current user. It is called from the constructor on the
            /// form's field, so the changes land in that field.
            /// </summary>
            public void InitPrivilege()
            {
                // An admin user gets every flag without any per-privilege lookup.
                if (Program.CurrentUser.IsAdminUser)
                {
                    // A chained assignment sets all ten flags to true in one statement.
                    Purchase = PurchaseReturn = Sale = SaleReturn = ProdCon = StockTransfer = PurchaseRate = SaleRate = PurchaseDiscount = SaleDiscount = true;
                    return;
                }

                // For a non-admin user, each flag comes from one `GetPrivilege` call on the
                // current user.
                this.Purchase = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocAdd);
                this.PurchaseReturn = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDocAdd);
                this.Sale = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocAdd);
                this.SaleReturn = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDocAdd);
                this.ProdCon = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDocAdd);
                this.StockTransfer = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferDocAdd);
                this.PurchaseRate = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocRateChange);
                this.SaleRate = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocRateChange);
                this.PurchaseDiscount = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocDiscountChange);
                this.SaleDiscount = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDocDiscountChange);
            }
        }
        #endregion
    }
}
