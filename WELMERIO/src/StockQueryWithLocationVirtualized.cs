/*
 * Shows stock as a drill-down across seven tabs of one form: a product, group, category or batch
 * list, then the monthly inward and outward movement of one product or batch, then the
 * per-document-type totals of one month, then the single transactions of one type, from which a
 * document form can be opened modally. Each list level builds SQL text from the selected location
 * sentinel and the two checkboxes and hands it to a virtual grid. The month level instead computes
 * its rows in memory from raw movement rows and also fills a bar chart. Deeper levels take their
 * keys from the rows still selected on earlier tabs, and _currentPhase tells RefreshCurrentPhase
 * which level to rebuild. The constructor fixes the financial-year bounds, Form_Load fills the
 * location list and restores saved choices, Form_Shown runs the first query, and Form_FormClosed
 * saves the choices again.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using WELMERIO.Properties;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using System.Text;
using System.Reflection;
using WELMERIO.CReports.Stock;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Forms
{
    /// <summary>
    /// This is a drillable stock query. It starts at a product, group, category or batch list,
    /// moves to monthly inward and outward movement for one item or batch, then to the transaction
    /// types of a month, then to single vouchers. Every level is filtered by the selected location
    /// and by whether inter-stock transfers count.
    /// </summary>
    public class StockQueryWithLocationVirtualized : Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// The current phase decides what Refresh reloads. The load methods set it as they switch
        /// tabs, except LoadProductList, whose callers set it.
        /// </summary>
        private DrillPhase _currentPhase;
        /// <summary>
        /// True selects the January to December layout. It decides where InitMonthData starts and
        /// stops its month walk. The month-to-year rule used by the drill-downs gives the same year
        /// either way, because both year fields are then equal.
        /// </summary>
        private readonly bool JAN_DEC_FINANCIAL_YEAR;
        /// <summary>
        /// These are fixed once in the constructor and read by InitMonthData, ShowMonthChart and
        /// every drill-down that turns a month number into a year. MONTH_START is the first month
        /// walked, 1 or 4. The drill-downs and the chart pair months 1 to 3 with END_FINANCIAL_YEAR
        /// and all later months with START_FINANCIAL_YEAR.
        /// </summary>
        private readonly int START_FINANCIAL_YEAR, END_FINANCIAL_YEAR, MONTH_START;
        /// <summary>
        /// Gates RefreshCurrentPhase. It is off while preferences are restored and after the form
        /// closes.
        /// </summary>
        private bool bolRefreshEnabled;

        /// <summary>
        /// The financial-year setting is read only here, into readonly fields, so a change to it
        /// reaches this form only when a new instance is created. Setting text that cannot be
        /// parsed throws from the constructor, before any form event runs.
        /// </summary>
        public StockQueryWithLocationVirtualized()
        {
            // The designer code runs first and wires the Load, Shown and FormClosed handlers that
            // drive the rest of the form's life.
            InitializeComponent();
            string fy = CachedCompanySetting.Default.CurrentFinancialYear;
            JAN_DEC_FINANCIAL_YEAR = CachedCompanySetting.Default.IsJanuaryDecemberFinancialYear;
            if (JAN_DEC_FINANCIAL_YEAR)
            {
                // With a start of 1, the month walk covers January to December of the single year.
                MONTH_START = 1;
                // In a January-December year the whole setting string is one year, and the start
                // and end years are equal.
                START_FINANCIAL_YEAR = END_FINANCIAL_YEAR = Convert.ToInt32(fy);
            }
            else
            {
                // With a start of 4, the month walk runs from April to December of the start year
                // and then from January to March of the end year.
                MONTH_START = 4;
                // The April-March setting is read as a start year at characters 0..3 and an end
                // year at 5..8 with one separator between them. A string shorter than nine
                // characters makes Substring throw, and non-digits make Convert throw.
                START_FINANCIAL_YEAR = Convert.ToInt32(fy.Substring(0, 4));
                END_FINANCIAL_YEAR = Convert.ToInt32(fy.Substring(5, 4));
            }
        }

        /// <summary>
        /// Setup runs in a fixed order: font, then size and position, then the optional Batch View
        /// entry, then the location list, and only then the saved preferences. Restoring the
        /// preferences needs both the Batch View entry and the location items to be present
        /// already. No stock query runs here.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();
                Size = FormUtil.GetLastOrNPercentParentSize(this, 100);
                Location = FormUtil.CenterParentLocation(this);

                // The entry has to exist before LoadInputControlPreferences looks up a saved view
                // by its text.
                if (CachedCompanySetting.Default.ProductBatchEnabled)
                {
                    // Appended after the three designer items, so Batch View is always index 3 and
                    // exists only when batches are enabled.
                    cmbStockView.Items.Add("Batch View");
                }

                // The location items must be filled before the saved location id is matched
                // against them.
                InitStockLocation();
                // Besides restoring the controls, this sets the starting _currentPhase and is the
                // only place that switches refreshing on.
                LoadInputControlPreferences();
            }
            #region Handle exception
            catch (DBLibWarning dblW)
            {
                // After a load failure the input panels are disabled, so no query runs against a
                // partly set-up form.
                tlpTop.Enabled = false;
                tabControlExtended.Enabled = false;
                tlpBottom.Enabled = false;
                // The warning type is shown and logged with its own message.
                Msg.ShowError(dblW.Message);
                Program.LogEvent(dblW.Message, REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (DBLibSqlException dblSqlE)
            {
                tlpTop.Enabled = false;
                tabControlExtended.Enabled = false;
                tlpBottom.Enabled = false;
                Msg.ShowError(dblSqlE.Message);
                // For the SQL wrapper exception, the log gets the inner exception's message while
                // the user sees the outer one.
                Program.LogEvent(dblSqlE.InnerException.Message, REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (Exception ex)
            {
                tlpTop.Enabled = false;
                tabControlExtended.Enabled = false;
                tlpBottom.Enabled = false;
                Msg.ShowError(ex.Message);
                // Any other exception is logged with its own message and, when there is one, the
                // inner message on the following line.
                StringBuilder strB = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The wait cursor is restored whether setup succeeded or failed.
                Cursor.Current = Cursors.Default;
            }
            #endregion Handle exception
        }

        /// <summary>
        /// Form_Shown fires after Form_Load, so the restored location, view and checkbox values are
        /// all in place when this first query runs.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // The first load runs once the form is visible rather than in Form_Load, and it goes
            // through the same path as the Refresh button.
            cmdRefresh.PerformClick();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This is cleared first so that control events raised while the form is torn down
            // cannot start a query.
            bolRefreshEnabled = false;
            FormUtil.SaveLastSizeNormalWindow(this);
            // The saved values are taken from the controls as they stand at close, not from what
            // was loaded at start, so the next instance opens with the user's last choices.
            UpdateInputControlPreferencesToPreferenceCache();
        }

        /// <summary>
        /// Restores location, view and both checkboxes from company settings, each with a default
        /// for the case where nothing is stored. With the default location text "-1", GetIndexOf
        /// finds the All Locations item that InitStockLocation put first, so a first run starts on
        /// All Locations.
        /// </summary>
        private void LoadInputControlPreferences()////[STOCK_QUERY]LOCATION_ID, [STOCK_QUERY]VIEW, [STOCK_QUERY]INCLUDE_INTER_STOCK, [STOCK_QUERY]SUPRESS_ZERO_BALANCE
        {
            // Setting SelectedIndex or Checked below raises SelectedIndexChanged and
            // CheckedChanged, which are wired to refresh handlers. Refresh stays off until every
            // control holds its restored value, so no query runs against a half-restored
            // selection.
            bolRefreshEnabled = false;
            // Convert.ToInt64 throws on stored text that is not a number. That exception reaches
            // the handlers in Form_Load, which disable the panels, and refresh then stays off for
            // the life of the form.
            long iPrefLocID = Convert.ToInt64(RawCompanySetting.Setting.GetSetting("[STOCK_QUERY]LOCATION_ID", "-1"));
            // A negative index means no item carries the stored id, for example a location whose
            // row no longer exists. The first item, All Locations, is then chosen instead.
            int index = MyItem.GetIndexOf(cmbLocation, iPrefLocID);
            if (index >= 0) { cmbLocation.SelectedIndex = index; }
            else if (cmbLocation.Items.Count > 0) { cmbLocation.SelectedIndex = 0; }

            // With nothing stored, the text "Product View" is looked up, which is designer item 0.
            string strPrefViewPhase = RawCompanySetting.Setting.GetSetting("[STOCK_QUERY]VIEW", "Product View");
            // The view is restored by its text. A saved Batch View is not found when batches are
            // disabled, and the first view is selected instead.
            index = cmbStockView.Items.IndexOf(strPrefViewPhase);
            if (index >= 0) { cmbStockView.SelectedIndex = index; }
            else if (cmbStockView.Items.Count > 0) { cmbStockView.SelectedIndex = 0; }
            // This maps the combo index to the starting phase: index 1 is Group, index 2 is
            // Category and index 3 is the Batch View appended in Form_Load. Anything else,
            // including index 0, is the plain product list. cmbStockView_SelectedIndexChanged
            // repeats the same mapping, so the two must stay in step.
            if (cmbStockView.SelectedIndex == (int)DrillPhase.GroupListing - 1)
            {
                _currentPhase = DrillPhase.GroupListing;
            }
            else if (cmbStockView.SelectedIndex == (int)DrillPhase.CategoryListing - 1)
            {
                _currentPhase = DrillPhase.CategoryListing;
            }
            else if (cmbStockView.SelectedIndex == 3)
            {
                _currentPhase = DrillPhase.ProductListingForBatch;
            }
            else
            {
                _currentPhase = DrillPhase.ProductListing;
            }

            // The current checkbox state is the fallback when nothing is stored. Text that does
            // not parse leaves the box unchecked.
            string check = RawCompanySetting.Setting.GetSetting("[STOCK_QUERY]INCLUDE_INTER_STOCK", chkIncludeInterStockTransfer.Checked.ToString());
            bool value = false;
            Boolean.TryParse(check, out value);
            chkIncludeInterStockTransfer.Checked = value;

            // The designer starts this box checked, so with no stored value the fallback text is
            // "True" and Suppress Zero stays on.
            check = RawCompanySetting.Setting.GetSetting("[STOCK_QUERY]SUPRESS_ZERO_BALANCE", chkSuppressZeros.Checked.ToString());
            value = false;
            Boolean.TryParse(check, out value);
            chkSuppressZeros.Checked = value;

            // Refresh is enabled only here. If Form_Load fails before this point, the refresh
            // click in Form_Shown does nothing.
            bolRefreshEnabled = true;
        }

        /// <summary>
        /// Writes the four input choices back through RawCompanySetting in the text forms that
        /// LoadInputControlPreferences parses: the location id as a number, the view as its combo
        /// text and each checkbox as a Boolean string.
        /// </summary>
        private void UpdateInputControlPreferencesToPreferenceCache()
        {
            MyItem myItem = cmbLocation.SelectedItem as MyItem;
            long iPrefLocID;
            // With no location selected, -1 is stored, so the next load restores All Locations.
            if (myItem == null) { iPrefLocID = -1; } else { iPrefLocID = myItem.MyLong; }
            RawCompanySetting.Setting.SetSetting("[STOCK_QUERY]LOCATION_ID", iPrefLocID.ToString());

            string strPrefViewPhase;
            // The combo text is stored, not the index, to match how LoadInputControlPreferences
            // looks it up.
            if (cmbStockView.SelectedIndex < 0) { strPrefViewPhase = "Product View"; } else { strPrefViewPhase = cmbStockView.Text; }
            RawCompanySetting.Setting.SetSetting("[STOCK_QUERY]VIEW", strPrefViewPhase);

            // Boolean.ToString gives "True" or "False", which Boolean.TryParse reads back on the
            // next load.
            RawCompanySetting.Setting.SetSetting("[STOCK_QUERY]INCLUDE_INTER_STOCK", chkIncludeInterStockTransfer.Checked.ToString());
            RawCompanySetting.Setting.SetSetting("[STOCK_QUERY]SUPRESS_ZERO_BALANCE", chkSuppressZeros.Checked.ToString());
        }

        /// <summary>
        /// Rebuilds the location combo from scratch: All Locations first, the default store second,
        /// then every Location row in name order. Each entry is a MyItem whose MyLong carries the
        /// id, and the query builders read that id back.
        /// </summary>
        private void InitStockLocation()
        {
            // The using block disposes the DBH once the list is filled, even when the query
            // throws.
            using (DBH cn = new DBH(true))
            {
                // Location item values are sentinels. -1 means All Locations and adds no location
                // filter; 0 means the default store, which the queries match as a NULL
                // iLocationID. Any other value is a Location row id and is matched exactly. Clear
                // also drops the entries placed in this combo at design time.
                cmbLocation.Items.Clear();
                MyItem myItem = new MyItem("All Locations", -1);
                cmbLocation.Items.Add(myItem);

                myItem = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);
                cmbLocation.Items.Add(myItem);

                // The ORDER BY sets the order the combo shows after the two fixed entries.
                DataTable dt = cn.GetInitedDataTableObject("SELECT iLocationID, vLocationName FROM Location ORDER BY vLocationName", true);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each id is converted to a long so that it compares with the sentinels -1 and
                    // 0 in the query builders.
                    myItem = new MyItem(dt.Rows[i]["vLocationName"].ToString(), Convert.ToInt64(dt.Rows[i]["iLocationID"]));
                    cmbLocation.Items.Add(myItem);
                }
            }
        }

        /// <summary>
        /// Reloads whatever level _currentPhase names. Deeper levels keep no arguments of their
        /// own. Each rebuild reads its keys again from the rows still current on earlier tabs. So
        /// changing the location or a checkbox while on the voucher tab requeries the same product
        /// or batch, month and type under the new filters.
        /// </summary>
        private void RefreshCurrentPhase()
        {
            // When refreshing is off, nothing is reloaded and _currentPhase is left unchanged.
            if (!bolRefreshEnabled) { return; }

            if (_currentPhase == DrillPhase.ProductListing ||
               _currentPhase == DrillPhase.ProductListingForBatch)
            {
                // Both product phases share one loader. LoadProductList reads _currentPhase itself
                // to decide whether to add the batch-enabled filter.
                LoadProductList();
            }
            else if (_currentPhase == DrillPhase.BatchListing)
            {
                // The batch list is rebuilt for the product still current in the product grid.
                long iIteCode = MyCore.GetLong(vdgvProductListing.GetCurrentRowCellText(vdgvProductListing.ColumnCount - 1));
                LoadBatchListView(iIteCode);
            }
            else if (_currentPhase == DrillPhase.GroupListing)
            {
                LoadGroupListView();
            }
            else if (_currentPhase == DrillPhase.CategoryListing)
            {
                LoadCategoryListView();
            }
            else if (_currentPhase == DrillPhase.MonthsListing)
            {
                // Index 3 is the Batch View entry. It decides whether the month level was reached
                // from a batch or from a product.
                bool bolForBatch = cmbStockView.SelectedIndex == 3;
                long iIteCode;
                if (bolForBatch)
                {
                    // The batch id is the last column of the batch grid, the ID that
                    // LoadBatchListView puts last.
                    iIteCode = MyCore.GetLong(vdgvBatchListing.GetCurrentRowCellText(vdgvBatchListing.ColumnCount - 1));
                }
                else
                {
                    iIteCode = MyCore.GetLong(vdgvProductListing.GetCurrentRowCellText(vdgvProductListing.ColumnCount - 1));
                }
                // The month view is rebuilt, with its opening row and movements, under the current
                // location and checkbox state.
                LoadMonthsViewData(bolForBatch, iIteCode);
            }
            else if (_currentPhase == DrillPhase.VoucherTypeListing)
            {
                bool bolForBatch = cmbStockView.SelectedIndex == 3;
                long lngProdOrBatchID;
                if (bolForBatch)
                {
                    lngProdOrBatchID = MyCore.GetLong(vdgvBatchListing.GetCurrentRowCellText(vdgvBatchListing.ColumnCount - 1));
                }
                else
                {
                    lngProdOrBatchID = MyCore.GetLong(vdgvProductListing.GetCurrentRowCellText(vdgvProductListing.ColumnCount - 1));
                }
                // The month number comes from the ID column, the last one of the month table, on
                // the row of the first selected cell.
                int monthID = Convert.ToInt32(rdgvMonthView[rdgvMonthView.ColumnCount - 1, rdgvMonthView.SelectedCells[0].RowIndex].Value);
                int yearID;
                // Month rows only carry the month number, so the year is inferred from it: months
                // 1 to 3 belong to END_FINANCIAL_YEAR and later months to START_FINANCIAL_YEAR. In
                // a January-December year both fields hold the same year, so the split has no
                // effect.
                if (monthID <= 3) { yearID = END_FINANCIAL_YEAR; } else { yearID = START_FINANCIAL_YEAR; }
                // The type list is requeried for the same product or batch and the same month.
                LoadVoucherTypeData(bolForBatch, lngProdOrBatchID, monthID, yearID);
            }
            else if (_currentPhase == DrillPhase.VouchersListing)
            {
                bool bolForBatch = cmbStockView.SelectedIndex == 3;
                long lngProdOrBatchID;
                if (bolForBatch)
                {
                    lngProdOrBatchID = MyCore.GetLong(vdgvBatchListing.GetCurrentRowCellText(vdgvBatchListing.ColumnCount - 1));
                }
                else
                {
                    lngProdOrBatchID = MyCore.GetLong(vdgvProductListing.GetCurrentRowCellText(vdgvProductListing.ColumnCount - 1));
                }
                int monthID = Convert.ToInt32(rdgvMonthView[rdgvMonthView.ColumnCount - 1, rdgvMonthView.SelectedCells[0].RowIndex].Value);
                int yearID;
                if (monthID <= 3) { yearID = END_FINANCIAL_YEAR; } else { yearID = START_FINANCIAL_YEAR; }

                // The type text is read from the voucher-type grid's selection, which stays in
                // place while the voucher tab is shown.
                string strDocType = vdgvVoucherTypeListing.GetFirstSelectedCellText();
                // Enum.Parse throws if the selected type text is not a DocumentType name.
                DocumentType docType = (DocumentType)Enum.Parse(typeof(DocumentType), strDocType);
                LoadVoucherData(bolForBatch, lngProdOrBatchID, monthID, yearID, docType);
            }
        }

        /// <summary>
        /// Lists each batch of one item with its balance summed from ItemBatchTransaction. Because
        /// of the INNER JOIN on the transaction table, a batch with no transaction rows, or none at
        /// the selected location, does not appear at all.
        /// </summary>
        private void LoadBatchListView(long iProductID)
        {
            try
            {
                StringBuilder strB = new StringBuilder();

                // The first column's header is a company setting, wrapped in brackets so that
                // labels with spaces remain a valid alias. The same label is passed to the grid as
                // its first-column name below.
                strB.AppendFormat("SELECT IB.vBatchName AS [{0}], \r\n", CachedCompanySetting.Default.BatchNameColumnLabel);
                // ROUND keeps three decimals, matching the 0.000 format applied to this column
                // later.
                strB.AppendLine("   ROUND(SUM(IT.dTotalQtyPU), 3) AS Balance,");
                strB.AppendLine("   U.vUnitName AS Unit,");
                // The third-quantity column is added only when that company setting is on, and its
                // presence shifts every later column by one.
                if (CachedCompanySetting.Default.BatchInputThirdQuantity)
                {
                    strB.AppendFormat("   ROUND(SUM(IT.dThirdQty), 3) AS [{0}-b/d], \r\n", CachedCompanySetting.Default.BatchThirdQtyColumnLabel);
                }
                strB.AppendLine("   IB.vBarcode AS Barcode,");
                strB.AppendLine("   IB.dPurRatePU AS [Purc.-Rate],");
                strB.AppendLine("   IB.dSalRatePU AS [Sale-Rate],");
                strB.AppendLine("   IB.dMRP AS MRP,");
                // ID has to stay the last column, because the drill-down code reads the batch id
                // from ColumnCount - 1.
                strB.AppendLine("   IB.iBatchID AS ID");
                strB.AppendLine("FROM ItemsBatch AS IB");
                strB.AppendLine("INNER JOIN Items AS I");
                strB.AppendLine("   ON IB.iItemCode = I.iItemCode");
                strB.AppendLine("INNER JOIN Units AS U");
                strB.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
                strB.AppendLine("INNER JOIN ItemBatchTransaction AS IT");
                strB.AppendLine("   ON IB.iBatchID = IT.iBatchID");
                // The item code is a long and is formatted straight into the text.
                strB.AppendFormat("WHERE (IB.iItemCode = {0}) \r\n", iProductID);
                // A null selection is treated like All Locations and adds no location filter.
                MyItem location = cmbLocation.SelectedItem as MyItem;
                if (location != null)
                {
                    // Location sentinels: 0 matches NULL locations, a positive id matches exactly,
                    // and -1 adds no condition.
                    if (location.MyLong == 0)
                    {
                        strB.AppendLine("   AND (IT.iLocationID IS NULL)");
                    }
                    else if (location.MyLong > 0)
                    {
                        strB.AppendFormat("   AND (IT.iLocationID = {0}) \r\n", location.MyLong);
                    }
                }
                // Every non-aggregated column is grouped. Having iBatchID among them keeps two
                // batches with the same name, barcode and rates on separate rows.
                strB.AppendLine("GROUP BY IB.vBatchName,");
                strB.AppendLine("   U.vUnitName,");
                strB.AppendLine("   IB.vBarcode,");
                strB.AppendLine("   IB.dPurRatePU,");
                strB.AppendLine("   IB.dSalRatePU,");
                strB.AppendLine("   IB.dMRP,");
                strB.AppendLine("   IB.iBatchID");
                // HAVING tests the unrounded sum, so a tiny non-zero residue keeps a row that
                // displays as 0.000.
                if (chkSuppressZeros.Checked) { strB.AppendLine("HAVING (SUM(IT.dTotalQtyPU) <> 0)"); }

                string strSQL = strB.ToString();
                // The phase changes before the grid is loaded, so an error below still leaves it
                // at BatchListing.
                _currentPhase = DrillPhase.BatchListing;
                int[] rightAlignedColumSListingIndex = new int[] { 0 };
                int[] invisibleColumSListingIndex = new int[0];

                // The grid receives the connection string and the SQL text and loads the rows
                // itself. The first-column label and "ID" name the columns it is told about.
                vdgvBatchListing.InitVirtualData(DBH.GetSettingConnectionString(), strSQL, CachedCompanySetting.Default.BatchNameColumnLabel, "ID"//////Note index position 0
                   , Program.CacheSize, invisibleColumSListingIndex, rightAlignedColumSListingIndex
                   );
                // The optional third-quantity column sits after Unit and shifts the later columns
                // right by one. With it, the columns run Name 0, Balance 1, Unit 2, Third 3,
                // Barcode 4, Purc.-Rate 5, Sale-Rate 6, MRP 7. Without it, Barcode is 3 and the
                // rates are 4 to 6. Any change to the SELECT list has to keep these indexes in
                // step.
                if (CachedCompanySetting.Default.BatchInputThirdQuantity)
                {
                    vdgvBatchListing.AddColumnFormat(1, "0.000"); // Balance
                    vdgvBatchListing.AddColumnFormat(3, "0.000"); // Third quantity
                    vdgvBatchListing.AddColumnFormat(5, "0.00"); //Purc.-Rate
                    vdgvBatchListing.AddColumnFormat(6, "0.00"); //Sale-Rate
                    vdgvBatchListing.AddColumnFormat(7, "0.00"); //MRP
                }
                else
                {
                    vdgvBatchListing.AddColumnFormat(1, "0.000"); // Balance
                    vdgvBatchListing.AddColumnFormat(4, "0.00"); //Purc.-Rate
                    vdgvBatchListing.AddColumnFormat(5, "0.00"); //Sale-Rate
                    vdgvBatchListing.AddColumnFormat(6, "0.00"); //MRP
                }
                // The tab switches only after the grid has been given its query. When anything
                // above throws, the previous tab stays visible.
                tabControlExtended.SelectedTab = tpBatchListing;
            }
            catch (Exception ex)
            {
                // Failures are shown and logged here and not rethrown, so callers such as
                // RefreshCurrentPhase and the double-click handlers carry on normally.
                Msg.ShowError(ex.Message);
                StringBuilder strB = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Fills the product grid under three independent filters. The location choice picks the
        /// query shape, _currentPhase adds the batch-enabled condition, and the view index narrows
        /// the list to the current group or category row. Callers set _currentPhase before calling,
        /// because this method reads it and never sets it.
        /// </summary>
        private void LoadProductList()
        {
            try
            {
                // The view index is read once. Through the DrillPhase numbering, 1 means Group
                // view and 2 means Category view.
                int iView = cmbStockView.SelectedIndex;
                StringBuilder strB = new StringBuilder();
                string strSQL;
                MyItem location = cmbLocation.SelectedItem as MyItem;
                int[] rightAlignedColumnIndex = new int[] { 0, 3 };
                int[] invisibleColumSListingIndex = new int[0];
                // A null selection falls into the All Locations shape, so no location condition is
                // added.
                if (location == null || location.MyLong == -1)
                {
                    // With All Locations the stored item total dBalanceQty is shown. Other
                    // selections read the per-location quantity from VW_ItemByLocation instead.
                    strB.Length = 0;
                    strB.AppendFormat("  SELECT I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                    strB.AppendLine("         I.dBalanceQty AS Balance, ");
                    strB.AppendLine("         U.vUnitName AS Unit, ");
                    strB.AppendFormat("         I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                    strB.AppendLine("         I.vBarcode AS Barcode, ");
                    strB.AppendLine("         I.iItemCode AS ID ");
                    strB.AppendLine("  FROM   Items AS I INNER JOIN Units AS U ON I.iPUnitCode = U.iUnitCode ");
                    // Only items flagged stockable are listed, in both query shapes.
                    strB.AppendLine("  WHERE  I.bolStockable = 1 ");
                    // The zero test is made on the stored balance itself, not on a rounded value.
                    if (chkSuppressZeros.Checked) { strB.AppendLine("    AND I.dBalanceQty <> 0 "); }
                    // This phase is set when the Batch View is chosen or when drilling up from the
                    // batch list, and it limits the list to batch-enabled items.
                    if (_currentPhase == DrillPhase.ProductListingForBatch)
                    {
                        strB.AppendLine("    AND I.bolBatchEnabled = 1 ");////Condition for batch
                    }
                    // In Group or Category view the product list is narrowed to the row currently
                    // selected in that grid. That grid keeps its ID in the last column and its
                    // unit in the one before it. Group and category rows are split by unit, so the
                    // unit has to match too. Only a positive code narrows the list.
                    if (iView == (int)DrillPhase.GroupListing - 1)
                    {
                        long iPGrpCode = MyCore.GetLong(vdgvGroupListing.GetCurrentRowCellText(vdgvGroupListing.ColumnCount - 1));
                        if (iPGrpCode > 0L)
                        {
                            strB.Append("    AND I.iPGroupCode = "); strB.AppendLine(iPGrpCode.ToString());
                            string strUnit = vdgvGroupListing.GetCurrentRowCellText(vdgvGroupListing.ColumnCount - 2);
                            // The unit text is escaped with GetEscapedSQLString and written as an
                            // N'' literal, so it compares as Unicode text.
                            strB.AppendFormat("    AND U.vUnitName = N'{0}'\r\n", GenUtil.GetEscapedSQLString(strUnit));
                        }
                    }
                    else if (iView == (int)DrillPhase.CategoryListing - 1)
                    {
                        long iSGrpCode = MyCore.GetLong(vdgvCategoryListing.GetCurrentRowCellText(vdgvCategoryListing.ColumnCount - 1));
                        if (iSGrpCode > 0L)
                        {
                            strB.Append("    AND I.iSGroupCode = "); strB.AppendLine(iSGrpCode.ToString());
                            string strUnit = vdgvCategoryListing.GetCurrentRowCellText(vdgvCategoryListing.ColumnCount - 2);
                            strB.AppendFormat("    AND U.vUnitName = N'{0}'\r\n", GenUtil.GetEscapedSQLString(strUnit));
                        }
                    }
                    strSQL = strB.ToString();
                }
                else
                {
                    strB.Length = 0;
                    strB.AppendFormat(" SELECT I.vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                    // Here the balance is the location quantity from the view, not the item-wide
                    // dBalanceQty.
                    strB.AppendLine("   BV.dQtyPULocation AS Balance,");
                    strB.AppendLine("   U.vUnitName AS Unit,");
                    strB.AppendFormat("   I.vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                    strB.AppendLine("   I.vBarcode AS Barcode,");
                    strB.AppendLine("   I.iItemCode AS ID ");
                    strB.AppendLine("FROM Items AS I");
                    strB.AppendLine("INNER JOIN Units AS U");
                    strB.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
                    // The location view is left-joined, but the WHERE filters on its columns. For
                    // a real location this keeps only items that have a row for it. For the
                    // default store, IS NULL also matches items with no view row at all, and those
                    // show a NULL balance.
                    strB.AppendLine("LEFT OUTER JOIN VW_ItemByLocation AS BV");
                    strB.AppendLine("   ON I.iItemCode = BV.iItemCode");
                    strB.AppendLine("WHERE (I.bolStockable = 1)");
                    if (location.MyLong == 0)
                    {
                        strB.AppendLine("   AND (BV.iLocationID IS NULL)");
                    }
                    else
                    {
                        strB.AppendFormat("   AND (BV.iLocationID = {0})\r\n", location.MyLong);
                    }
                    // For the default store, an item with no view row has a NULL quantity. Because
                    // NULL <> 0 is not true in SQL, those items drop out when Suppress Zero is on
                    // and show with a NULL balance when it is off.
                    if (chkSuppressZeros.Checked) { strB.AppendLine("   AND (BV.dQtyPULocation <> 0)"); }
                    if (_currentPhase == DrillPhase.ProductListingForBatch)
                    {
                        strB.AppendLine("   AND (I.bolBatchEnabled = 1)");////Condition for batch
                    }
                    if (iView == (int)DrillPhase.GroupListing - 1)
                    {
                        long iPGrpCode = MyCore.GetLong(vdgvGroupListing.GetCurrentRowCellText(vdgvGroupListing.ColumnCount - 1));
                        if (iPGrpCode > 0L)
                        {
                            strB.Append("    AND I.iPGroupCode = "); strB.AppendLine(iPGrpCode.ToString());
                            string strUnit = vdgvGroupListing.GetCurrentRowCellText(vdgvGroupListing.ColumnCount - 2);
                            strB.AppendFormat("    AND U.vUnitName = N'{0}'\r\n", GenUtil.GetEscapedSQLString(strUnit));
                        }
                    }
                    else if (iView == (int)DrillPhase.CategoryListing - 1)
                    {
                        long iSGrpCode = MyCore.GetLong(vdgvCategoryListing.GetCurrentRowCellText(vdgvCategoryListing.ColumnCount - 1));
                        if (iSGrpCode > 0L)
                        {
                            strB.Append("    AND I.iSGroupCode = "); strB.AppendLine(iSGrpCode.ToString());
                            string strUnit = vdgvCategoryListing.GetCurrentRowCellText(vdgvCategoryListing.ColumnCount - 2);
                            strB.AppendFormat("    AND U.vUnitName = N'{0}'\r\n", GenUtil.GetEscapedSQLString(strUnit));
                        }
                    }
                    strSQL = strB.ToString();
                }

                // The grid is handed the product-name label and "ID" as its column names, and it
                // loads the rows through the setting connection string.
                vdgvProductListing.InitVirtualData(DBH.GetSettingConnectionString(), strSQL, CachedCompanySetting.Default.ProductNameLabel, "ID"//////Note index position 0
                   , Program.CacheSize, invisibleColumSListingIndex, rightAlignedColumnIndex
                   ); ;
                // Balance is column 1 in both query shapes, so one format call covers them.
                vdgvProductListing.AddColumnFormat(1, "0.000"); // Balance column
                // Switching to the product tab makes the newly loaded list visible, whichever
                // level the user came from.
                tabControlExtended.SelectedTab = tpProductListing;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strB = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Sums stockable item balances into one row per product group and unit, either item-wide
        /// or for the chosen location. LoadProductList later reads this grid's last two columns, so
        /// ID must stay last and Unit must stay just before it.
        /// </summary>
        private void LoadGroupListView()
        {
            try
            {
                string strSQL;
                StringBuilder strB = new StringBuilder();
                MyItem location = cmbLocation.SelectedItem as MyItem;
                // A null selection takes the item-wide shape, just like All Locations.
                if (location == null || location.MyLong == -1)
                {
                    strB.Length = 0;
                    strB.AppendLine("SELECT PG.vPGroupName AS [Product-Group],");
                    // This builds a sample label from the alphabetically first item name. Three
                    // items in a group and unit show that name followed by " +2 other", and a
                    // single item shows its name alone. Rows are per group and unit, so one group
                    // with two units gives two rows.
                    strB.AppendLine("   MIN(I.vItemFullName) + (");
                    strB.AppendLine("      CASE ");
                    strB.AppendLine("         WHEN COUNT(I.vItemFullName) > 1");
                    strB.AppendLine("            THEN ' +' + CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
                    strB.AppendLine("         ELSE ''");
                    strB.AppendLine("         END");
                    strB.AppendLine("      ) AS [Product-Like],");
                    // ROUND keeps three decimals, matching the 0.000 format set on column 2.
                    strB.AppendLine("   ROUND(SUM(I.dBalanceQty), 3) AS Balance,");
                    strB.AppendLine("   U.vUnitName AS Unit,");
                    strB.AppendLine("   PG.iPGroupCode AS ID");
                    strB.AppendLine("FROM Items AS I");
                    strB.AppendLine("INNER JOIN Units AS U");
                    strB.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
                    strB.AppendLine("INNER JOIN PGroup AS PG");
                    strB.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
                    strB.AppendLine("WHERE (I.bolStockable = 1)");
                    strB.AppendLine("GROUP BY PG.vPGroupName,");
                    strB.AppendLine("   U.vUnitName,");
                    strB.AppendLine("   PG.iPGroupCode");
                    // HAVING tests the unrounded sum, as in the other listings.
                    if (chkSuppressZeros.Checked) { strB.AppendLine("HAVING (SUM(I.dBalanceQty) <> 0)"); }
                }
                else
                {
                    strB.Length = 0;
                    strB.AppendLine("SELECT PG.vPGroupName AS [Product-Group],");
                    strB.AppendLine("   MIN(I.vItemFullName) + (");
                    strB.AppendLine("      CASE ");
                    strB.AppendLine("         WHEN COUNT(I.vItemFullName) > 1");
                    strB.AppendLine("            THEN ' +' + CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
                    strB.AppendLine("         ELSE ''");
                    strB.AppendLine("         END");
                    strB.AppendLine("      ) AS [Product-Like],");
                    // Items that lack a view row contribute NULL, which SUM skips. For the default
                    // store, a group whose items all lack view rows gets a NULL balance, and
                    // HAVING SUM(...) <> 0 then drops it when Suppress Zero is on.
                    strB.AppendLine("   ROUND(SUM(IV.dQtyPULocation), 3) AS Balance,");
                    strB.AppendLine("   U.vUnitName AS Unit,");
                    strB.AppendLine("   PG.iPGroupCode AS ID");
                    strB.AppendLine("FROM Items AS I");
                    strB.AppendLine("INNER JOIN Units AS U");
                    strB.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
                    strB.AppendLine("INNER JOIN PGroup AS PG");
                    strB.AppendLine("   ON I.iPGroupCode = PG.iPGroupCode");
                    strB.AppendLine("LEFT OUTER JOIN VW_ItemByLocation AS IV");
                    strB.AppendLine("   ON I.iItemCode = IV.iItemCode");
                    strB.AppendLine("WHERE (I.bolStockable = 1)");
                    // Only 0 and positive ids reach this branch, since null and -1 took the
                    // item-wide shape above.
                    if (location.MyLong == 0)
                    {
                        strB.AppendLine("   AND (IV.iLocationID IS NULL)");
                    }
                    else
                    {
                        strB.AppendFormat("   AND (IV.iLocationID = {0})\r\n", location.MyLong);
                    }
                    strB.AppendLine("GROUP BY PG.vPGroupName,");
                    strB.AppendLine("   U.vUnitName,");
                    strB.AppendLine("   PG.iPGroupCode");
                    if (chkSuppressZeros.Checked) { strB.AppendLine("HAVING SUM(IV.dQtyPULocation) <> 0"); }
                }
                strSQL = strB.ToString();

                // The phase changes before the grid is loaded, so a failed load still leaves
                // Refresh aimed at the group list.
                _currentPhase = DrillPhase.GroupListing;

                int[] rightAlignedColumSListingIndex = new int[] { 0, 1 };
                int[] invisibleColumSListingIndex = new int[0];

                vdgvGroupListing.InitVirtualData(DBH.GetSettingConnectionString(), strSQL, "Product-Group", "ID"//////Note index position 0
                   , Program.CacheSize, invisibleColumSListingIndex, rightAlignedColumSListingIndex
                   );
                // Balance is column 2 here because Product-Like sits between the group name and
                // the balance.
                vdgvGroupListing.AddColumnFormat(2, "0.000"); // Balance column
                tabControlExtended.SelectedTab = tpGroupListing;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strB = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Builds the same one-row-per-unit summary as LoadGroupListView, grouped by category
        /// (SGroup) instead of product group. ID stays last and Unit stays just before it, because
        /// LoadProductList reads the selected row by those positions.
        /// </summary>
        private void LoadCategoryListView()
        {
            try
            {
                string strSQL;
                StringBuilder strB = new StringBuilder();
                MyItem location = cmbLocation.SelectedItem as MyItem;
                if (location == null || location.MyLong == -1)
                {
                    strB.Length = 0;
                    strB.AppendLine("SELECT C.vSGroupName AS [Product-Category],");
                    strB.AppendLine("   MIN(I.vItemFullName) + (");
                    strB.AppendLine("      CASE ");
                    strB.AppendLine("         WHEN COUNT(I.vItemFullName) > 1");
                    strB.AppendLine("            THEN ' +' + CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
                    strB.AppendLine("         ELSE ''");
                    strB.AppendLine("         END");
                    strB.AppendLine("      ) AS [Product-Like],");
                    // Unlike the group query this sum is not rounded. The grid still shows it with
                    // three decimals.
                    strB.AppendLine("   SUM(I.dBalanceQty) AS Balance,");
                    strB.AppendLine("   U.vUnitName AS Unit,");
                    strB.AppendLine("   C.iSGroupCode AS ID");
                    strB.AppendLine("FROM Items AS I");
                    strB.AppendLine("INNER JOIN Units AS U");
                    strB.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
                    strB.AppendLine("INNER JOIN SGroup AS C");
                    strB.AppendLine("   ON I.iSGroupCode = C.iSGroupCode");
                    strB.AppendLine("WHERE (I.bolStockable = 1)");
                    strB.AppendLine("GROUP BY C.vSGroupName,");
                    strB.AppendLine("   U.vUnitName,");
                    strB.AppendLine("   C.iSGroupCode");
                    if (chkSuppressZeros.Checked) { strB.AppendLine("HAVING (SUM(I.dBalanceQty) <> 0)"); }
                }
                else
                {
                    strB.Length = 0;
                    strB.AppendLine("SELECT C.vSGroupName AS [Product-Category],");
                    strB.AppendLine("   MIN(I.vItemFullName) + (");
                    strB.AppendLine("      CASE ");
                    strB.AppendLine("         WHEN COUNT(I.vItemFullName) > 1");
                    strB.AppendLine("            THEN ' +' + CONVERT(VARCHAR, COUNT(I.vItemFullName) - 1) + ' other'");
                    strB.AppendLine("         ELSE ''");
                    strB.AppendLine("         END");
                    strB.AppendLine("      ) AS [Product-Like],");
                    // The location branch is not rounded either. Items that lack a view row add
                    // NULL, which SUM skips.
                    strB.AppendLine("   SUM(IV.dQtyPULocation) AS Balance,");
                    strB.AppendLine("   U.vUnitName AS Unit,");
                    strB.AppendLine("   C.iSGroupCode AS ID");
                    strB.AppendLine("FROM Items AS I");
                    strB.AppendLine("INNER JOIN Units AS U");
                    strB.AppendLine("   ON I.iPUnitCode = U.iUnitCode");
                    strB.AppendLine("INNER JOIN SGroup AS C");
                    strB.AppendLine("   ON I.iSGroupCode = C.iSGroupCode");
                    strB.AppendLine("LEFT OUTER JOIN VW_ItemByLocation AS IV");
                    strB.AppendLine("   ON I.iItemCode = IV.iItemCode");
                    strB.AppendLine("WHERE (I.bolStockable = 1)");
                    if (location.MyLong == 0)
                    {
                        strB.AppendLine("   AND (IV.iLocationID IS NULL)");
                    }
                    else
                    {
                        strB.AppendFormat("   AND (IV.iLocationID = {0})\r\n", location.MyLong);
                    }
                    strB.AppendLine("GROUP BY C.vSGroupName,");
                    strB.AppendLine("   U.vUnitName,");
                    strB.AppendLine("   C.iSGroupCode");
                    if (chkSuppressZeros.Checked) { strB.AppendLine("HAVING SUM(IV.dQtyPULocation) <> 0"); }
                }
                strSQL = strB.ToString();

                // The phase is set before loading, as in the group listing, so Refresh targets
                // this list even after a failed load.
                _currentPhase = DrillPhase.CategoryListing;

                int[] rightAlignedColumSListingIndex = new int[] { 0, 1 };
                int[] invisibleColumSListingIndex = new int[0];

                vdgvCategoryListing.InitVirtualData(DBH.GetSettingConnectionString(), strSQL, "Product-Category", "ID"//////Note index position 0
                   , Program.CacheSize, invisibleColumSListingIndex, rightAlignedColumSListingIndex
                   ); ;
                // Balance is column 2, after the category name and the Product-Like label.
                vdgvCategoryListing.AddColumnFormat(2, "0.000"); // Balance column
                tabControlExtended.SelectedTab = tpCategoryListing;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strB = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void LoadMonthsViewData(bool bolForBatch, long iProdOrBatchID)
        {
            // Declared outside the try so that the finally block can dispose it even when building
            // the command or running a query throws.
            DBH db = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                db = new DBH(true);

                object val;
                string strSQL;
                double dOpQty;
                // Without a selection the id stays -1, which adds no location condition, the same
                // as All Locations.
                long lngLocationID = -1;
                MyItem location = cmbLocation.SelectedItem as MyItem;
                if (location != null) { lngLocationID = location.MyLong; }

                // The column order is relied on. ShowMonthChart reads Inward and Outward as
                // columns 1 and 2, and the drill-downs read the month number from the last column.
                DataTable dtMonthWise = new DataTable();
                dtMonthWise.Columns.Add("Month", typeof(string));
                dtMonthWise.Columns.Add("Inward", typeof(Double));
                dtMonthWise.Columns.Add("Outward", typeof(Double));
                dtMonthWise.Columns.Add("Month-Net", typeof(Double));
                dtMonthWise.Columns.Add("Balance", typeof(Double));
                // ID holds the month number, 1 to 12, or 0 for the opening row.
                dtMonthWise.Columns.Add("ID", typeof(Int32));

                StringBuilder strB = new StringBuilder();
                // One SqlCommand serves both the opening-balance query and the movement query
                // below. The @iBatchID or @iItemCode parameter, and for batches @vDocType, are
                // added here and are still attached when the second command text runs, which
                // references them again. Clearing Parameters or creating a new command between the
                // two queries would leave those names undefined.
                SqlCommand sqlComm = new SqlCommand();
                // The command runs on the DBH connection, which is released when db is disposed in
                // the finally block.
                sqlComm.Connection = db.GetConnection();
                if (bolForBatch)
                {
                    strB.Length = 0;
                    // The batch opening is the sum of that batch's rows whose document type is
                    // OpeningBalanceForBatch. The movement query excludes the same type, so the
                    // opening is not counted twice.
                    strB.AppendLine("SELECT SUM(dTotalQtyPU) FROM ItemBatchTransaction ");
                    strB.AppendLine("WHERE iBatchID = @iBatchID ");
                    strB.AppendLine("  AND vDocType = @vDocType");
                    if (lngLocationID == 0)
                    {
                        strB.AppendLine("  AND iLocationID IS NULL");
                    }
                    else if (lngLocationID > 0)
                    {
                        strB.Append("  AND iLocationID = ");
                        strB.AppendLine(lngLocationID.ToString());
                    }
                    strSQL = strB.ToString();
                    sqlComm.Parameters.Add("@iBatchID", SqlDbType.BigInt).Value = iProdOrBatchID;
                    // The document type is passed as the name of DocumentType.ProductBatchOpen, so
                    // stored vDocType values must use that enum name.
                    sqlComm.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = DocumentType.ProductBatchOpen.ToString();
                }
                else
                {
                    if (lngLocationID == 0)
                    {
                        strB.Length = 0;
                        // A product opening for a location comes from ItemOpening. With no
                        // matching row, ExecuteScalar returns null. With several rows, it returns
                        // the first row's value.
                        strB.AppendLine("SELECT dQtyPU AS dOpeningQty");
                        strB.AppendLine("FROM ItemOpening");
                        strB.AppendLine("WHERE iItemCode = @iItemCode");
                        strB.AppendLine("  AND iLocationID IS NULL");
                    }
                    else if (lngLocationID > 0)
                    {
                        strB.Length = 0;
                        strB.AppendLine("SELECT dQtyPU AS dOpeningQty");
                        strB.AppendLine("FROM ItemOpening");
                        strB.AppendLine("WHERE iItemCode = @iItemCode");
                        strB.Append("  AND iLocationID = ");
                        strB.AppendLine(lngLocationID.ToString());
                    }
                    else
                    {
                        strB.Length = 0;
                        // With All Locations the item-level dOpeningQty is used. A specific
                        // location reads its own ItemOpening row.
                        strB.AppendLine("SELECT dOpeningQty FROM Items");
                        strB.AppendLine("WHERE iItemCode = @iItemCode");
                    }
                    strSQL = strB.ToString();
                    sqlComm.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProdOrBatchID;
                }
                sqlComm.CommandText = strSQL;
                // Only the first column of the first row is used.
                val = sqlComm.ExecuteScalar();
                // ExecuteScalar yields null when no row matches and DBNull when SUM runs over no
                // rows. Both are read as a zero opening.
                if (val == null || val == DBNull.Value) { val = 0.000; }
                dOpQty = Convert.ToDouble(val);
                // A zero opening row is shown only when Suppress Zero is off.
                if (dOpQty != 0 || !chkSuppressZeros.Checked)
                {
                    if (dOpQty >= 0)
                    {
                        // Month ID 0 marks the opening-balance row. ShowMonthChart leaves it out
                        // of the chart and MonthViewDrillDown refuses to drill into it. A positive
                        // opening goes in the Inward column and a negative one in Outward, kept
                        // with its sign. Both Month-Net and Balance start at the opening quantity.
                        dtMonthWise.Rows.Add(new object[] { "Opening balance", dOpQty, 0, dOpQty, dOpQty, 0 });
                    }
                    else
                    {
                        // Example: an opening of -5 gives Inward 0, Outward -5, Month-Net -5 and
                        // Balance -5, and the running balance starts from that -5.
                        dtMonthWise.Rows.Add(new object[] { "Opening balance", 0, dOpQty, dOpQty, dOpQty, 0 });
                    }
                }

                // The builder is cleared and reused for the movement query.
                strB.Length = 0;
                if (bolForBatch)
                {
                    if (chkIncludeInterStockTransfer.Checked)
                    {
                        // Batch rows expose dTotalQtyPU under the alias dQtyPU, because
                        // InitMonthData filters and sums a column of that name.
                        strB.AppendLine("SELECT dteTranDate, dTotalQtyPU AS dQtyPU FROM ItemBatchTransaction ");
                        strB.AppendLine("WHERE iBatchID = @iBatchID ");
                        strB.AppendLine("  AND vDocType <> @vDocType ");
                        if (lngLocationID == 0)
                        {
                            strB.AppendLine("  AND iLocationID IS NULL");
                        }
                        else if (lngLocationID > 0)
                        {
                            strB.Append("  AND iLocationID = ");
                            strB.AppendLine(lngLocationID.ToString());
                        }
                        strB.AppendLine("ORDER BY dteTranDate");
                    }
                    else
                    {
                        strB.AppendLine("SELECT dteTranDate, dTotalQtyPU AS dQtyPU FROM ItemBatchTransaction ");
                        strB.AppendLine("WHERE iBatchID = @iBatchID ");
                        strB.AppendLine("  AND vDocType <> @vDocType ");
                        // When transfers are excluded, both the opening type and StockTransfer are
                        // filtered out.
                        strB.AppendLine("  AND vDocType <> @vDocTypeInterStock ");
                        if (lngLocationID == 0)
                        {
                            strB.AppendLine("  AND iLocationID IS NULL");
                        }
                        else if (lngLocationID > 0)
                        {
                            strB.Append("  AND iLocationID = ");
                            strB.AppendLine(lngLocationID.ToString());
                        }
                        strB.AppendLine("ORDER BY dteTranDate");
                        // This parameter is added only in the branch whose text references
                        // @vDocTypeInterStock. The other branch never names it.
                        sqlComm.Parameters.Add("@vDocTypeInterStock", SqlDbType.NVarChar, 50).Value = DocumentType.InterStockTransfer.ToString();
                    }
                    strSQL = strB.ToString();
                }
                else
                {
                    if (chkIncludeInterStockTransfer.Checked)
                    {
                        // Product movements do not exclude any opening type, because product
                        // openings live in the separate opening tables read above.
                        strB.AppendLine("SELECT dteTranDate, dQtyPU FROM ItemTransaction ");
                        strB.AppendLine("WHERE iItemCode = @iItemCode");
                        if (lngLocationID == 0)
                        {
                            strB.AppendLine("  AND iLocationID IS NULL");
                        }
                        else if (lngLocationID > 0)
                        {
                            strB.Append("  AND iLocationID = ");
                            strB.AppendLine(lngLocationID.ToString());
                        }
                        strB.AppendLine("ORDER BY dteTranDate");
                    }
                    else
                    {
                        // In this branch, product rows exclude only inter-stock transfers, passed
                        // as the DocumentType.InterStockTransfer name.
                        strB.AppendLine("SELECT dteTranDate, dQtyPU FROM ItemTransaction ");
                        strB.AppendLine("WHERE iItemCode = @iItemCode");
                        strB.AppendLine("  AND vDocType <> @vDocTypeInterStock");
                        if (lngLocationID == 0)
                        {
                            strB.AppendLine("  AND iLocationID IS NULL");
                        }
                        else if (lngLocationID > 0)
                        {
                            strB.Append("  AND iLocationID = ");
                            strB.AppendLine(lngLocationID.ToString());
                        }
                        strB.AppendLine("ORDER BY dteTranDate");
                        sqlComm.Parameters.Add("@vDocTypeInterStock", SqlDbType.NVarChar, 50).Value = DocumentType.InterStockTransfer.ToString();
                    }
                    strSQL = strB.ToString();
                }
                sqlComm.CommandText = strSQL;
                // Rows come back with the two columns dteTranDate and dQtyPU, which are the names
                // InitMonthData filters on.
                DataTable dtSource = db.GetInitedDataTableObject(sqlComm, true);
                // With no movements and Suppress Zero on, no month rows are built at all. With
                // Suppress Zero off, every month of the year is listed even when it is empty.
                if (dtSource.Rows.Count > 0 || !chkSuppressZeros.Checked)
                {
                    // InitMonthData appends after the opening row, when there is one, and
                    // continues from its balance.
                    InitMonthData(dtSource, dtMonthWise, chkSuppressZeros.Checked);
                }
                // The phase is set only after the month table is built, so a failure above leaves
                // the previous phase in place.
                _currentPhase = DrillPhase.MonthsListing;

                // Clearing the data source and then the columns drops the previous table's columns
                // before the new table is bound.
                rdgvMonthView.DataSource = null;

                rdgvMonthView.Columns.Clear();
                // The grid shows whatever rows were added. With Suppress Zero on and no opening or
                // movements, the table is empty.
                rdgvMonthView.DataSource = dtMonthWise;
                DGVUtil.AlignFormatNumericColumn(rdgvMonthView);
                DGVUtil.SetDoubleColumnMinWidth(rdgvMonthView, 100);
                // The first column holds labels such as "Opening balance", hence its wider
                // minimum.
                rdgvMonthView.Columns[0].MinimumWidth = 160;
                // The ID column is hidden, but drill-down and chart code still read month numbers
                // from it by position, so it must stay last.
                rdgvMonthView.Columns[rdgvMonthView.ColumnCount - 1].Visible = false; //ID CoLumn
                rdgvMonthView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                tabControlExtended.SelectedTab = tpMonthsListing;
                // The chart is drawn from the grid rows, so it has to run after the binding above.
                ShowMonthChart();
            }
            #region Handle exception
            catch (DBLibWarning dblW)
            {
                Msg.ShowError(dblW.Message);
                Program.LogEvent(dblW.Message, REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (DBLibSqlException dblSqlE)
            {
                Msg.ShowError(dblSqlE.Message);
                Program.LogEvent(dblSqlE.InnerException.Message, REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strB = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // db is null only when the DBH constructor itself failed.
                if (db != null)
                {
                    db.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
            #endregion Handle exception
        }

        /// <summary>
        /// Appends one row per month of the financial year to dtDestination, summing the dQtyPU
        /// values of dtSource whose dteTranDate falls in that month. The destination must already
        /// have the six month-table columns in order, and any row already in it is treated as the
        /// opening. Empty months are dropped when bolSupressZero is true.
        /// </summary>
        private void InitMonthData(DataTable dtSource, DataTable dtDestination, bool bolSupressZero)
        {
            string FilterExpression; DataRow[] foundRow;
            double DebitAmount, CreditAmount, dMonthNetBalAmt;
            // rowindex is -1 when the destination is empty, which means no opening row was added.
            int rowindex = dtDestination.Rows.Count - 1;
            double dRunningBal;
            // The running balance starts from the Balance of the last row already in the table,
            // which is the opening-balance row when one was added, or from zero otherwise.
            if (rowindex >= 0) { dRunningBal = Convert.ToDouble(dtDestination.Rows[rowindex]["Balance"]); } else { dRunningBal = 0; }
            // This is a DataTable.Select filter, not SQL. The end bound carries 23:59:59 so that
            // rows later on the last day of the month still fall inside it. The sign test splits
            // movements into inward (quantity above zero) and outward (quantity below zero). Rows
            // with a quantity of exactly zero match neither filter.
            const string strRange = "dteTranDate >= '{0}' AND dteTranDate <= '{1} 23:59:59' AND dQtyPU {2} 0";
            // The walk starts at MONTH_START of START_FINANCIAL_YEAR. yearID changes only when
            // December rolls over to January.
            int monthIndex = MONTH_START, yearID = START_FINANCIAL_YEAR;
            // This walks the months of one financial year in order. An April start gives months
            // 4..12 of START_FINANCIAL_YEAR, then 1..3 of END_FINANCIAL_YEAR, and stops after 3. A
            // January start gives 1..12 and stops after 12. Each month scans dtSource twice, once
            // for each sign.
            for (; ; )
            {
                DebitAmount = 0; CreditAmount = 0;
                // The bounds come from DateUtil for this month and year and are written as
                // yyyy-MM-dd text inside the filter. The ">" argument selects inward rows.
                FilterExpression = string.Format(strRange, DateUtil.GetFirstDate(monthIndex, yearID).ToString("yyyy-MM-dd"), DateUtil.GetLastDate(monthIndex, yearID).ToString("yyyy-MM-dd"), ">");
                foundRow = dtSource.Select(FilterExpression);
                for (int i = 0; i < foundRow.Length; i++)
                {
                    // Inward adds the positive quantities as they are.
                    DebitAmount += Convert.ToDouble(foundRow[i]["dQtyPU"]);
                }
                FilterExpression = string.Format(strRange, DateUtil.GetFirstDate(monthIndex, yearID).ToString("yyyy-MM-dd"), DateUtil.GetLastDate(monthIndex, yearID).ToString("yyyy-MM-dd"), "<");
                foundRow = dtSource.Select(FilterExpression);
                for (int i = 0; i < foundRow.Length; i++)
                {
                    // Outward is kept as a positive total. For example, two rows of -3 and -2 give
                    // 5.
                    CreditAmount += Math.Abs(Convert.ToDouble(foundRow[i]["dQtyPU"]));
                }
                // Example: 5 in and 3 out give a net of 2.
                dMonthNetBalAmt = DebitAmount - CreditAmount;
                // The running balance only advances on rows that are added. With Suppress Zero on,
                // a month is skipped only when both sides are zero, so its net is zero and the
                // balance stays the same. Example: opening 10, a month with 5 in and 3 out gives
                // net 2 and balance 12.
                if (!bolSupressZero || DebitAmount != 0 || CreditAmount != 0)
                {
                    // The filter variable is reused for the row's caption: the month name from
                    // DateUtil, then a comma and the year.
                    FilterExpression = DateUtil.GetMonthName(monthIndex) + ", " + yearID;
                    dRunningBal += dMonthNetBalAmt;
                    // The month number goes into the ID column, where ShowMonthChart and the
                    // drill-downs read it.
                    dtDestination.Rows.Add(new object[] { FilterExpression, DebitAmount, CreditAmount, dMonthNetBalAmt, dRunningBal, monthIndex });
                }
                // December either ends a January-December walk or rolls over to January of
                // END_FINANCIAL_YEAR.
                if (monthIndex == 12)
                {
                    if (JAN_DEC_FINANCIAL_YEAR)
                    {
                        break;
                    }
                    else
                    {
                        // The continue skips the monthIndex++ at the bottom, so January is
                        // processed next rather than February.
                        monthIndex = 1; yearID = END_FINANCIAL_YEAR;
                        continue;
                    }
                }
                else if (monthIndex == 3 && !JAN_DEC_FINANCIAL_YEAR) { break; }
                monthIndex++;
            }
        }

        /// <summary>
        /// Draws one pair of bars, inward and outward, for each month row of the month grid,
        /// labelled with the month name and the financial year. It reads the grid as
        /// LoadMonthsViewData bound it, so it depends on that column order and on the opening row
        /// coming first when present.
        /// </summary>
        private void ShowMonthChart()
        {
            double[] dInwardQtys, dOutQtys;
            int rowCount = rdgvMonthView.RowCount, rowBeginIndex;
            int monthColIndex = rdgvMonthView.ColumnCount - 1, monthID;
            // If the only row is the opening row, or there are no rows, the method returns without
            // touching the chart.
            if (rowCount == 0) { return; }
            // Only the first row can be the opening row, since InitMonthData appends the months
            // after it.
            monthID = Convert.ToInt32(rdgvMonthView[monthColIndex, 0].Value);
            if (monthID == 0)
            {
                if (rowCount == 1) { return; }
                rowBeginIndex = 1;
            }
            else
            {
                rowBeginIndex = 0;
            }
            // The bar count excludes the opening row. Example: an opening plus seven months gives
            // seven bars.
            rowCount -= rowBeginIndex;
            dInwardQtys = new double[rowCount];
            dOutQtys = new double[rowCount];
            // TotalBarShow is set to the month count before the bar values and labels are filled.
            rchartView.TotalBarShow = rowCount;
            // The colours and legend texts are set again on every call.
            rchartView.BarAColor = Color.LightGreen;
            rchartView.BarBColor = Color.ForestGreen;
            rchartView.LegendAText = "Inward";
            rchartView.LegendBText = "Outward";
            // From here on, rowCount is reused as the bar index, starting at 0 while i starts at
            // rowBeginIndex.
            rowCount = 0;
            for (int i = rowBeginIndex; i < rdgvMonthView.RowCount; i++)
            {
                // Columns 1 and 2 are Inward and Outward in the month table built by
                // LoadMonthsViewData.
                dInwardQtys[rowCount] = Convert.ToDouble(rdgvMonthView[1, i].Value);
                dOutQtys[rowCount] = Convert.ToDouble(rdgvMonthView[2, i].Value);
                monthID = Convert.ToInt32(rdgvMonthView[monthColIndex, i].Value);
                // Each bar gets its month name from DateUtil.
                rchartView.MonthLabels[rowCount].Text = DateUtil.GetMonthName(monthID);
                // Year labels follow the same rule as the drill-down: months 1 to 3 are
                // END_FINANCIAL_YEAR, all others START_FINANCIAL_YEAR.
                if (monthID >= 1 && monthID <= 3)
                {
                    rchartView.YearLabels[rowCount].Text = END_FINANCIAL_YEAR.ToString();
                }
                else
                {
                    rchartView.YearLabels[rowCount].Text = START_FINANCIAL_YEAR.ToString();
                }
                rowCount++;
            }
            // The inward and outward arrays are passed together, index for index, after all the
            // labels are set.
            rchartView.SetBarValues(dInwardQtys, dOutQtys);
            // The designer starts the chart hidden, so it appears only after the first month view
            // that has at least one month row.
            rchartView.Visible = true;
        }

        /// <summary>
        /// Groups one month's transactions of a product or batch by vDocType and sums their
        /// quantity, under the same location and transfer filters as the month view. The caller
        /// supplies the month and the year, having inferred the year from the month number.
        /// </summary>
        private void LoadVoucherTypeData(bool bolForBatch, long iProdOrBatchID, int iMonthID, int iYearID)
        {
            try
            {
                StringBuilder strB = new StringBuilder();
                string strSQL;
                long lngLocationID = -1;
                MyItem location = cmbLocation.SelectedItem as MyItem;
                if (location != null) { lngLocationID = location.MyLong; }

                if (bolForBatch)
                {
                    strB.AppendLine("SELECT vDocType AS [Transaction-Type], ");
                    // The sum keeps signs, so inward and outward rows of the same type net against
                    // each other. For example, 10 and -4 of one type show 6.
                    strB.AppendLine("       ROUND(SUM(dTotalQtyPU), 3) AS Quantity ");
                    strB.AppendLine("FROM   ItemBatchTransaction ");
                    // The id is a long formatted straight into the text.
                    strB.AppendFormat("WHERE iBatchID = {0}\r\n", iProdOrBatchID);
                    if (!chkIncludeInterStockTransfer.Checked)
                    {
                        // Type names are compared with DocumentType member names. The
                        // Transaction-Type values listed here are parsed back with Enum.Parse on
                        // drill-down, so vDocType must hold those names.
                        strB.AppendFormat("  AND vDocType <> N'{0}'\r\n", DocumentType.InterStockTransfer.ToString());
                    }
                    if (lngLocationID == 0)
                    {
                        strB.AppendLine("  AND iLocationID IS NULL");
                    }
                    else if (lngLocationID > 0)
                    {
                        strB.Append("  AND iLocationID = ");
                        strB.AppendLine(lngLocationID.ToString());
                    }
                    // The month and year come from the month row. Only transactions dated in that
                    // calendar month are grouped.
                    strB.AppendFormat("  AND YEAR(dteTranDate) = {0}\r\n", iYearID);
                    strB.AppendFormat("  AND MONTH(dteTranDate) = {0}\r\n", iMonthID);
                    // This gives one row per stored vDocType value.
                    strB.AppendLine("GROUP BY vDocType");
                }
                else
                {
                    // The product branch reads ItemTransaction and dQtyPU in place of the batch
                    // table and dTotalQtyPU.
                    strB.AppendLine("SELECT vDocType AS [Transaction-Type], ");
                    strB.AppendLine("       ROUND(SUM(dQtyPU), 3) AS Quantity ");
                    strB.AppendLine("FROM   ItemTransaction ");
                    strB.AppendFormat("WHERE iItemCode = {0}\r\n", iProdOrBatchID);
                    if (!chkIncludeInterStockTransfer.Checked)
                    {
                        strB.AppendFormat("  AND vDocType <> N'{0}'\r\n", DocumentType.InterStockTransfer.ToString());
                    }
                    if (lngLocationID == 0)
                    {
                        strB.AppendLine("  AND iLocationID IS NULL");
                    }
                    else if (lngLocationID > 0)
                    {
                        strB.Append("  AND iLocationID = ");
                        strB.AppendLine(lngLocationID.ToString());
                    }
                    strB.AppendFormat("  AND YEAR(dteTranDate) = {0}\r\n", iYearID);
                    strB.AppendFormat("  AND MONTH(dteTranDate) = {0}", iMonthID);
                    strB.AppendLine("GROUP BY vDocType ");
                }
                strSQL = strB.ToString();

                // As in the list loaders, the phase changes before the grid is loaded.
                _currentPhase = DrillPhase.VoucherTypeListing;

                int[] rightAlignedColumSListingIndex = new int[] { 0 };
                int[] invisibleColumSListingIndex = new int[0];

                // Transaction-Type is given as both the first-column name and the key column name,
                // since this result has no ID column.
                vdgvVoucherTypeListing.InitVirtualData(DBH.GetSettingConnectionString(), strSQL, "Transaction-Type", "Transaction-Type"//////Note index position 0
                   , Program.CacheSize, invisibleColumSListingIndex, rightAlignedColumSListingIndex
                   );
                // Quantity is column 1 and is shown with three decimals.
                vdgvVoucherTypeListing.AddColumnFormat(1, "0.000"); // Quantity column
                tabControlExtended.SelectedTab = tpVoucherTypeListing;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strB = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Shared by the double-click and Enter handlers of the month grid. It turns a month row
        /// into a voucher-type listing.
        /// </summary>
        private void MonthViewDrillDown(int iRowIndex)
        {
            // Month ID 0 is the opening-balance row, which has no transactions to list.
            int monthID = Convert.ToInt32(rdgvMonthView[rdgvMonthView.ColumnCount - 1, iRowIndex].Value);
            if (monthID == 0) { return; }
            // Batch View drills with the batch id taken from the batch grid. Other views use the
            // product id from the product grid.
            bool bolForBatch = cmbStockView.SelectedIndex == 3;
            long lngProdOrBatchID;
            if (bolForBatch)
            {
                lngProdOrBatchID = MyCore.GetLong(vdgvBatchListing.GetCurrentRowCellText(vdgvBatchListing.ColumnCount - 1));
            }
            else
            {
                lngProdOrBatchID = MyCore.GetLong(vdgvProductListing.GetCurrentRowCellText(vdgvProductListing.ColumnCount - 1));
            }
            int yearID;
            // Months 1 to 3 map to END_FINANCIAL_YEAR. In an April-March year, month 2 is read as
            // February of the end year and month 11 as November of the start year.
            if (monthID <= 3) { yearID = END_FINANCIAL_YEAR; } else { yearID = START_FINANCIAL_YEAR; }
            LoadVoucherTypeData(bolForBatch, lngProdOrBatchID, monthID, yearID);
        }

        /// <summary>
        /// Lists every transaction of one document type for a product or batch in one month, with
        /// document number, date, party, location, quantity and unit. The batch branch reads
        /// ItemBatchTransaction and dTotalQtyPU, and the product branch reads ItemTransaction and
        /// dQtyPU. Both share the Party lookup and the filters.
        /// </summary>
        private void LoadVoucherData(bool bolForBatch, long iProdOrBatchID, int iMonthID, int iYearID, DocumentType docType)
        {
            try
            {
                string strSQL;
                StringBuilder strB = new StringBuilder();
                long lngLocationID = -1;
                MyItem location = cmbLocation.SelectedItem as MyItem;
                if (location != null) { lngLocationID = location.MyLong; }

                // bolForBatch picks the batch transaction table and treats the id as a batch id.
                if (bolForBatch)
                {
                    // This pads the visible document number to six digits: 42 shows as 000042. A
                    // number longer than six digits keeps only its last six.
                    strB.AppendLine("SELECT RIGHT(N'000000'+CONVERT(NVARCHAR, T.iShowDocID), 6) AS [Doc. No.], ");
                    strB.AppendLine("       T.dteTranDate AS [Date], ");
                    // Party is looked up only for the four bill types, each through the ledger
                    // that side of the bill uses. Purchase and SaleReturn use the credit ledger,
                    // PurchaseReturn and Sale the debit ledger. Every other type leaves Party
                    // NULL. These literals must match the stored vDocType names.
                    strB.AppendLine("CASE ");
                    strB.AppendLine("       WHEN T.vDocType = N'Purchase' THEN");
                    strB.AppendLine("       (");
                    strB.AppendLine("\t\t  SELECT PL.vLedgerName");
                    strB.AppendLine("\t\t  FROM PurchaseBill AS Doc");
                    strB.AppendLine("\t\t\t  INNER JOIN GLedger AS PL ON Doc.iCRLedgerID = PL.iLedgerID");
                    strB.AppendLine("\t\t  WHERE(Doc.iDocNo = T.iDocIDRef)");
                    strB.AppendLine("       )");
                    strB.AppendLine("       WHEN T.vDocType = N'PurchaseReturn' THEN");
                    strB.AppendLine("       (");
                    strB.AppendLine("\t\t  SELECT PL.vLedgerName");
                    strB.AppendLine("\t\t  FROM PurchaseReturnBill AS Doc");
                    strB.AppendLine("\t\t\t  INNER JOIN GLedger AS PL ON Doc.iDRLedgerID = PL.iLedgerID");
                    strB.AppendLine("\t\t  WHERE(Doc.iDocNo = T.iDocIDRef)");
                    strB.AppendLine("       )");
                    strB.AppendLine("       WHEN T.vDocType = N'Sale' THEN");
                    strB.AppendLine("       (");
                    strB.AppendLine("\t\t  SELECT PL.vLedgerName");
                    strB.AppendLine("\t\t  FROM SaleBill AS Doc");
                    strB.AppendLine("\t\t\t  INNER JOIN GLedger AS PL ON Doc.iDRLedgerID = PL.iLedgerID");
                    strB.AppendLine("\t\t  WHERE(Doc.iDocNo = T.iDocIDRef)");
                    strB.AppendLine("       )");
                    strB.AppendLine("       WHEN T.vDocType = N'SaleReturn' THEN");
                    strB.AppendLine("       (");
                    strB.AppendLine("\t\t  SELECT PL.vLedgerName");
                    strB.AppendLine("\t\t  FROM SaleReturnBill AS Doc");
                    strB.AppendLine("\t\t\t  INNER JOIN GLedger AS PL ON Doc.iCRLedgerID = PL.iLedgerID");
                    strB.AppendLine("\t\t  WHERE(Doc.iDocNo = T.iDocIDRef)");
                    strB.AppendLine("       )");
                    strB.AppendLine("       END AS Party,");
                    // Rows without a location are labelled with the default store name. It is
                    // escaped because it comes from settings and goes straight into the SQL text.
                    strB.AppendFormat("       ISNULL(L.vLocationName, N'{0}') AS Location, \r\n", GenUtil.GetEscapedSQLString(CachedCompanySetting.Default.DefaultStoreLocationName));
                    // Batch rows show the batch transaction quantity with its sign.
                    strB.AppendLine("       T.dTotalQtyPU AS Quantity, ");
                    strB.AppendLine("       U.vUnitName AS Unit, ");
                    // iDocIDRef is the value the Party subqueries match against Doc.iDocNo, and it
                    // is what LoadDocumentModally passes to the document form.
                    strB.AppendLine("       T.iDocIDRef AS ID ");
                    strB.AppendLine("FROM   ItemsBatch AS IB ");
                    strB.AppendLine("       INNER JOIN ItemBatchTransaction AS T ON IB.iBatchID = T.iBatchID ");
                    strB.AppendLine("       INNER JOIN Units AS U ");
                    // These are nested joins. Units joins to Items on the unit code first, and the
                    // pair then joins to ItemsBatch on the item code.
                    strB.AppendLine("       INNER JOIN Items AS I ON U.iUnitCode = I.iPUnitCode ON IB.iItemCode = I.iItemCode ");
                    strB.AppendLine("       LEFT OUTER JOIN Location AS L ON T.iLocationID = L.iLocationID ");
                    strB.AppendFormat("WHERE  T.iBatchID = {0}\r\n ", iProdOrBatchID);
                    // docType is written as its enum name, so it matches the Transaction-Type text
                    // that was parsed from the type grid.
                    strB.AppendFormat("  AND  T.vDocType = N'{0}'\r\n", docType.ToString());
                    // When docType is InterStockTransfer and the box is clear, this condition
                    // contradicts the one above and the list comes back empty.
                    if (!chkIncludeInterStockTransfer.Checked)
                    {
                        strB.AppendFormat("  AND  T.vDocType <> N'{0}' \r\n", DocumentType.InterStockTransfer.ToString());
                    }
                    if (lngLocationID == 0)
                    {
                        strB.AppendLine("  AND  T.iLocationID IS NULL");
                    }
                    else if (lngLocationID > 0)
                    {
                        strB.Append("  AND T.iLocationID = ");
                        strB.AppendLine(lngLocationID.ToString());
                    }
                    // Only rows dated in the given calendar month and year are listed.
                    strB.AppendFormat("  AND  YEAR(T.dteTranDate) = {0}\r\n", iYearID);
                    strB.AppendFormat("  AND  MONTH(T.dteTranDate) = {0}\r\n", iMonthID);
                }
                else
                {
                    strB.AppendLine("SELECT RIGHT(N'000000'+CONVERT(NVARCHAR, T.iShowDocID), 6) AS [Doc. No.], ");
                    strB.AppendLine("       T.dteTranDate AS [Date], ");
                    strB.AppendLine("CASE ");
                    strB.AppendLine("       WHEN T.vDocType = N'Purchase' THEN");
                    strB.AppendLine("       (");
                    strB.AppendLine("\t\t  SELECT PL.vLedgerName");
                    strB.AppendLine("\t\t  FROM PurchaseBill AS Doc");
                    strB.AppendLine("\t\t\t  INNER JOIN GLedger AS PL ON Doc.iCRLedgerID = PL.iLedgerID");
                    strB.AppendLine("\t\t  WHERE(Doc.iDocNo = T.iDocIDRef)");
                    strB.AppendLine("       )");
                    strB.AppendLine("       WHEN T.vDocType = N'PurchaseReturn' THEN");
                    strB.AppendLine("       (");
                    strB.AppendLine("\t\t  SELECT PL.vLedgerName");
                    strB.AppendLine("\t\t  FROM PurchaseReturnBill AS Doc");
                    strB.AppendLine("\t\t\t  INNER JOIN GLedger AS PL ON Doc.iDRLedgerID = PL.iLedgerID");
                    strB.AppendLine("\t\t  WHERE(Doc.iDocNo = T.iDocIDRef)");
                    strB.AppendLine("       )");
                    strB.AppendLine("       WHEN T.vDocType = N'Sale' THEN");
                    strB.AppendLine("       (");
                    strB.AppendLine("\t\t  SELECT PL.vLedgerName");
                    strB.AppendLine("\t\t  FROM SaleBill AS Doc");
                    strB.AppendLine("\t\t\t  INNER JOIN GLedger AS PL ON Doc.iDRLedgerID = PL.iLedgerID");
                    strB.AppendLine("\t\t  WHERE(Doc.iDocNo = T.iDocIDRef)");
                    strB.AppendLine("       )");
                    strB.AppendLine("       WHEN T.vDocType = N'SaleReturn' THEN");
                    strB.AppendLine("       (");
                    strB.AppendLine("\t\t  SELECT PL.vLedgerName");
                    strB.AppendLine("\t\t  FROM SaleReturnBill AS Doc");
                    strB.AppendLine("\t\t\t  INNER JOIN GLedger AS PL ON Doc.iCRLedgerID = PL.iLedgerID");
                    strB.AppendLine("\t\t  WHERE(Doc.iDocNo = T.iDocIDRef)");
                    strB.AppendLine("       )");
                    strB.AppendLine("       END AS Party,");
                    strB.AppendFormat("       ISNULL(L.vLocationName, N'{0}') AS Location, \r\n", GenUtil.GetEscapedSQLString(CachedCompanySetting.Default.DefaultStoreLocationName));
                    strB.AppendLine("       T.dQtyPU AS Quantity, ");
                    strB.AppendLine("       U.vUnitName AS Unit, ");
                    strB.AppendLine("       T.iDocIDRef AS ID ");
                    // The product branch joins Items to get the purchase unit. It left-joins
                    // Location so that rows with a NULL location keep the default store label.
                    strB.AppendLine("FROM   ItemTransaction AS T INNER JOIN ");
                    strB.AppendLine("       Items ON T.iItemCode = Items.iItemCode INNER JOIN ");
                    strB.AppendLine("       Units AS U ON Items.iPUnitCode = U.iUnitCode LEFT OUTER JOIN ");
                    strB.AppendLine("       Location AS L ON T.iLocationID = L.iLocationID ");
                    // The item code is a long formatted straight into the text.
                    strB.AppendFormat("WHERE  T.iItemCode = {0}\r\n ", iProdOrBatchID);
                    strB.AppendFormat("  AND  T.vDocType = N'{0}'\r\n", docType.ToString());
                    if (!chkIncludeInterStockTransfer.Checked)
                    {
                        strB.AppendFormat("  AND  T.vDocType <> N'{0}' \r\n", DocumentType.InterStockTransfer.ToString());
                    }
                    if (lngLocationID == 0)
                    {
                        strB.AppendLine("  AND  T.iLocationID IS NULL");
                    }
                    else if (lngLocationID > 0)
                    {
                        strB.Append("  AND T.iLocationID = ");
                        strB.AppendLine(lngLocationID.ToString());
                    }
                    strB.AppendFormat("  AND  YEAR(T.dteTranDate) = {0}\r\n", iYearID);
                    strB.AppendFormat("  AND  MONTH(T.dteTranDate) = {0}\r\n", iMonthID);
                }
                strSQL = strB.ToString();

                // The phase is set before the grid load, as in the other list loaders.
                _currentPhase = DrillPhase.VouchersListing;

                int[] rightAlignedColumSListingIndex = new int[] { 2 };
                // The columns are Doc. No. 0, Date 1, Party 2, Location 3, Quantity 4, Unit 5 and
                // ID 6. ID (iDocIDRef) is hidden but LoadDocumentModally reads it from the last
                // column.
                int[] invisibleColumSListingIndex = new int[] { 6 };

                // Doc. No. is given as both the first-column name and the key column name.
                vdgvVouchersListing.InitVirtualData(DBH.GetSettingConnectionString(), strSQL, "Doc. No.", "Doc. No." //////Note index position 0
                   , Program.CacheSize, invisibleColumSListingIndex, rightAlignedColumSListingIndex
                   );
                // Quantity is column 4, after Doc. No., Date, Party and Location.
                vdgvVouchersListing.AddColumnFormat(4, "0.000"); // Quantity column
                tabControlExtended.SelectedTab = tpVouchersListing;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strB = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strB.AppendLine();
                    strB.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strB.ToString(), REventType.iTError,
                   MethodBase.GetCurrentMethod().Name,
                   MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Opens the document behind the current voucher row in its own modal form. It chooses the
        /// form by document type and first checks the current user's privilege for that type. The
        /// document form is created with the iDocIDRef value.
        /// </summary>
        private bool LoadDocumentModally()
        {
            // The document id is the hidden iDocIDRef column, and the type is the one still
            // selected on the voucher-type tab.
            long iDocNo = MyCore.GetLong(vdgvVouchersListing.GetCurrentRowCellText(vdgvVouchersListing.ColumnCount - 1));
            string strVoucherType = vdgvVoucherTypeListing.GetFirstSelectedCellText();
            // This returns true only when the opened document's dialog closes with OK. It returns
            // false when the id or type is missing, when the user lacks the privilege for that
            // type, or when the type has no viewer here.
            if (iDocNo <= 0 || string.IsNullOrEmpty(strVoucherType)) { return false; }
            // Parsing throws when the text is not a DocumentType name. The checks above rule out
            // only an empty string.
            DocumentType docType = (DocumentType)Enum.Parse(typeof(DocumentType), strVoucherType);
            if (docType == DocumentType.Purchase)
            {
                // Without the privilege, nothing opens and the method falls through to return
                // false.
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc))
                {
                    Transaction.PurchaseDoc docPur = new Transaction.PurchaseDoc(iDocNo);
                    // The modal form is shown over this one, and control returns only when it is
                    // closed.
                    return docPur.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.PurchaseReturn)
            {
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc))
                {
                    Transaction.PurchaseReturnDoc docPurR = new Transaction.PurchaseReturnDoc(iDocNo);
                    return docPurR.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.Sale)
            {
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc))
                {
                    Transaction.SaleDoc docSale = new Transaction.SaleDoc(iDocNo);
                    return docSale.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.SaleReturn)
            {
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc))
                {
                    Transaction.SaleReturnDoc docSaleR = new Transaction.SaleReturnDoc(iDocNo);
                    return docSaleR.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.InterStockTransfer)
            {
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferDoc))
                {
                    Transaction.StockTransferDoc docSt = new Transaction.StockTransferDoc(iDocNo);
                    return docSt.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.StockAdjustment)
            {
                // StockAdjustment rows open ProductionConsumptionDoc and are gated by the
                // ProductionConsumptionDoc privilege.
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDoc))
                {
                    ProductionConsumptionDoc docProdCon = new ProductionConsumptionDoc(iDocNo);
                    return docProdCon.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.OrderReceive)
            {
                // OrderReceive opens JobReceiveDoc, and OrderProcess below opens JobProcessDoc.
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDoc))
                {
                    Transaction.JobReceiveDoc docJobR = new Transaction.JobReceiveDoc(iDocNo);
                    return docJobR.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.OrderProcess)
            {
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDoc))
                {
                    Transaction.JobProcessDoc docJobP = new Transaction.JobProcessDoc(iDocNo);
                    return docJobP.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.JournalVoucher)
            {
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc))
                {
                    Transaction.JournalVoucher docJournalV = new Transaction.JournalVoucher(iDocNo);
                    return docJournalV.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.CashBook)
            {
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDoc))
                {
                    Transaction.CashBookDocument docCashBookV = new Transaction.CashBookDocument(iDocNo);
                    return docCashBookV.ShowDialog() == DialogResult.OK;
                }
            }
            else if (docType == DocumentType.IssueVoucher)
            {
                if (Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDoc))
                {
                    Transaction.StockIssueVoucher docStockV = new Transaction.StockIssueVoucher(iDocNo);
                    return docStockV.ShowDialog() == DialogResult.OK;
                }
            }
            // Any DocumentType without a branch above, ProductBatchOpen among them, opens nothing.
            return false;
        }

        /// <summary>
        /// Applies the preferred default font to the whole form. It is called on load and again
        /// whenever the preference notifier raises ThemeChanged.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font f = PreferenceSetting.Default.DefaultFont;
            Font = f;
        }

        /// <summary>
        /// Drill-up navigates by the visible tab, not by _currentPhase. At the top level of a view
        /// it offers to close the form, and only a Yes answer closes it.
        /// </summary>
        private void DrillUp()
        {
            // Drill-up only changes the tab and _currentPhase. No query is rerun, so the earlier
            // grid shows the rows it already had.
            TabPage selTab = tabControlExtended.SelectedTab;
            if (selTab == tpProductListing)
            {
                // In Group view the product list was reached from the group list, so that is where
                // drill-up returns.
                if (cmbStockView.SelectedIndex == (int)DrillPhase.GroupListing - 1)
                {
                    _currentPhase = DrillPhase.GroupListing; tabControlExtended.SelectedTab = tpGroupListing;
                }
                else if (cmbStockView.SelectedIndex == (int)DrillPhase.CategoryListing - 1)
                {
                    _currentPhase = DrillPhase.CategoryListing; tabControlExtended.SelectedTab = tpCategoryListing;
                }
                else
                {
                    // The dialog offers Yes, No and Cancel, and only Yes closes the form.
                    if (Msg.AskQuestion("Are you sure to close this form?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        Close();
                    }
                }
            }
            else if (selTab == tpGroupListing)
            {
                // Group and category lists are top levels, so drill-up asks whether to close.
                if (Msg.AskQuestion("Are you sure to close this form?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    Close(); return;
                }
            }
            else if (selTab == tpCategoryListing)
            {
                if (Msg.AskQuestion("Are you sure to close this form?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    Close(); return;
                }
            }
            else if (selTab == tpMonthsListing)
            {
                if (cmbStockView.SelectedIndex == 3)
                {
                    // The month view came from the batch list in Batch View and from the product
                    // list otherwise.
                    _currentPhase = DrillPhase.BatchListing;
                    tabControlExtended.SelectedTab = tpBatchListing;
                }
                else
                {
                    _currentPhase = DrillPhase.ProductListing;
                    tabControlExtended.SelectedTab = tpProductListing;
                }
            }
            else if (selTab == tpVoucherTypeListing)
            {
                // Each lower tab returns one level: voucher types go back to months here, and
                // vouchers go back to voucher types below.
                _currentPhase = DrillPhase.MonthsListing; tabControlExtended.SelectedTab = tpMonthsListing;
            }
            else if (selTab == tpVouchersListing)
            {
                _currentPhase = DrillPhase.VoucherTypeListing; tabControlExtended.SelectedTab = tpVoucherTypeListing;
            }
            else if (selTab == tpBatchListing)
            {
                // Going back from batches restores the batch-only product list, so the next
                // refresh filters by bolBatchEnabled again.
                _currentPhase = DrillPhase.ProductListingForBatch; tabControlExtended.SelectedTab = tpProductListing;
            }
        }

        #region Events

        /// <summary>
        /// The same handler serves the Refresh button, the location combo and both checkboxes.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            RefreshCurrentPhase();
        }

        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            DrillUp();
        }

        /// <summary>
        /// Closing still runs Form_FormClosed, which saves the preferences.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmbStockView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The view index maps to a starting phase as in LoadInputControlPreferences, and the
            // refresh is skipped while preferences are being restored.
            if (cmbStockView.SelectedIndex == (int)DrillPhase.GroupListing - 1)
            {
                _currentPhase = DrillPhase.GroupListing;
            }
            else if (cmbStockView.SelectedIndex == (int)DrillPhase.CategoryListing - 1)
            {
                _currentPhase = DrillPhase.CategoryListing;
            }
            else if (cmbStockView.SelectedIndex == 3)
            {
                _currentPhase = DrillPhase.ProductListingForBatch;
            }
            else
            {
                _currentPhase = DrillPhase.ProductListing;
            }
            // The refresh is still gated by bolRefreshEnabled.
            RefreshCurrentPhase();
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer wires this handler to the notifier's ThemeChanged event.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, System.EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// The product id is the last column, the ID that LoadProductList puts last.
        /// </summary>
        private void vdgvProductListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            long iIteCode = MyCore.GetLong(vdgvProductListing.GetCurrentRowCellText(vdgvProductListing.ColumnCount - 1));
            // In Batch View a product opens its batches. Otherwise it goes straight to the monthly
            // movement of the product.
            if (cmbStockView.SelectedIndex == 3)
            {
                LoadBatchListView(iIteCode);
            }
            else
            {
                // false selects the item tables and the @iItemCode path in LoadMonthsViewData.
                LoadMonthsViewData(false, iIteCode);
            }
        }

        private void vdgvGroupListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // LoadProductList reads the selected group row because the view combo still reports
            // Group view, and the phase is set here because LoadProductList does not set it.
            _currentPhase = DrillPhase.ProductListing;
            LoadProductList();
        }

        private void vdgvCategoryListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Category rows lead to the product list in the same way as group rows.
            _currentPhase = DrillPhase.ProductListing;
            LoadProductList();
        }

        /// <summary>
        /// The batch id from the last column drives the batch path of the month view.
        /// </summary>
        private void vdgvBatchListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            long iIteCode = MyCore.GetLong(vdgvBatchListing.GetCurrentRowCellText(vdgvBatchListing.ColumnCount - 1));
            LoadMonthsViewData(true, iIteCode);
        }

        private void rdgvMonthView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on the header, which does nothing.
            if (e.RowIndex < 0) { return; }
            MonthViewDrillDown(e.RowIndex);
        }

        /// <summary>
        /// Collects the product or batch, the month and the type from the three earlier grids, then
        /// lists the matching transactions.
        /// </summary>
        private void vdgvVoucherTypeListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bool bolForBatch = cmbStockView.SelectedIndex == 3;
            long lngProdOrBatchID;
            if (bolForBatch)
            {
                lngProdOrBatchID = MyCore.GetLong(vdgvBatchListing.GetCurrentRowCellText(vdgvBatchListing.ColumnCount - 1));
            }
            else
            {
                lngProdOrBatchID = MyCore.GetLong(vdgvProductListing.GetCurrentRowCellText(vdgvProductListing.ColumnCount - 1));
            }
            // The month comes from the row still selected on the month tab, which stays bound
            // while the later tabs are shown.
            int monthID = Convert.ToInt32(rdgvMonthView[rdgvMonthView.ColumnCount - 1, rdgvMonthView.SelectedCells[0].RowIndex].Value);
            int yearID;
            if (monthID <= 3) { yearID = END_FINANCIAL_YEAR; } else { yearID = START_FINANCIAL_YEAR; }

            // The type name is taken from the selected cell and must parse as a DocumentType.
            string strVoucherType = vdgvVoucherTypeListing.GetFirstSelectedCellText();
            DocumentType docType = (DocumentType)Enum.Parse(typeof(DocumentType), strVoucherType);
            LoadVoucherData(bolForBatch, lngProdOrBatchID, monthID, yearID, docType);
        }

        private void vdgvVouchersListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the document of the current voucher row.
            LoadDocumentModally();
        }
        #endregion Events

        #region Key Events
        /// <summary>
        /// Enter repeats the double-click drill-down for the current row, and Escape drills up. The
        /// other list grids below follow the same pattern.
        /// </summary>
        private void vdgvProductListing_CellKeyDown(object sender, WELMERIO.Controls.Custom.VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode == Keys.Enter)
            {
                // The key press is suppressed so the grid does not move to the next row before the
                // drill-down reads the current row.
                e.KeyEvent.SuppressKeyPress = true;
                vdgvProductListing.PerformCellDoubleClick();
            }
            else if (e.KeyEvent.KeyCode == Keys.Escape)
            {
                e.KeyEvent.SuppressKeyPress = true;
                DrillUp();
            }
        }

        private void vdgvGroupListing_CellKeyDown(object sender, WELMERIO.Controls.Custom.VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode == Keys.Enter)
            {
                e.KeyEvent.SuppressKeyPress = true;
                vdgvGroupListing.PerformCellDoubleClick();
            }
            else if (e.KeyEvent.KeyCode == Keys.Escape)
            {
                e.KeyEvent.SuppressKeyPress = true;
                DrillUp();
            }
        }

        private void vdgvCategoryListing_CellKeyDown(object sender, WELMERIO.Controls.Custom.VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode == Keys.Enter)
            {
                e.KeyEvent.SuppressKeyPress = true;
                vdgvCategoryListing.PerformCellDoubleClick();
            }
            else if (e.KeyEvent.KeyCode == Keys.Escape)
            {
                e.KeyEvent.SuppressKeyPress = true;
                DrillUp();
            }
        }

        /// <summary>
        /// The month grid is an RDataGridView, so this handler uses the plain KeyDown event and
        /// KeyEventArgs rather than the virtual grid's cell event.
        /// </summary>
        private void rdgvMonthView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                // The month grid uses full-row selection, so the selected row is the one to drill
                // into. With nothing selected, Enter does nothing.
                if (rdgvMonthView.SelectedRows.Count == 0) { return; }
                // Drills into the first selected row.
                MonthViewDrillDown(rdgvMonthView.SelectedRows[0].Index);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                DrillUp();
            }
        }

        private void vdgvVoucherTypeListing_CellKeyDown(object sender, WELMERIO.Controls.Custom.VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode == Keys.Enter)
            {
                e.KeyEvent.SuppressKeyPress = true;
                vdgvVoucherTypeListing.PerformCellDoubleClick();
            }
            else if (e.KeyEvent.KeyCode == Keys.Escape)
            {
                e.KeyEvent.SuppressKeyPress = true;
                DrillUp();
            }
        }

        private void vdgvVouchersListing_CellKeyDown(object sender, WELMERIO.Controls.Custom.VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode == Keys.Enter)
            {
                e.KeyEvent.SuppressKeyPress = true;
                vdgvVouchersListing.PerformCellDoubleClick();
            }
            else if (e.KeyEvent.KeyCode == Keys.Escape)
            {
                e.KeyEvent.SuppressKeyPress = true;
                DrillUp();
            }
        }

        private void vdgvBatchListing_CellKeyDown(object sender, WELMERIO.Controls.Custom.VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode == Keys.Enter)
            {
                e.KeyEvent.SuppressKeyPress = true;
                vdgvBatchListing.PerformCellDoubleClick();
            }
            else if (e.KeyEvent.KeyCode == Keys.Escape)
            {
                e.KeyEvent.SuppressKeyPress = true;
                DrillUp();
            }
        }
        #endregion Key Events

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container owns the non-visual parts created with it, such as the context
        /// menu and the preference notifier, and disposes them here.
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
        /// The location combo and both checkboxes are wired to cmdRefresh_Click, so changing them
        /// reruns whatever phase is current, including the month and voucher levels. The three
        /// cmbStockView items fix indexes 0 to 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.chkIncludeInterStockTransfer = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.chkSuppressZeros = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.rchartView = new WELMERIO.Controls.Custom.RChart();
            this.tlpTop = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbStockView = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmdRefresh = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdDrillUp = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.gbData = new System.Windows.Forms.GroupBox();
            this.tabControlExtended = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tpProductListing = new System.Windows.Forms.TabPage();
            this.vdgvProductListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.tpGroupListing = new System.Windows.Forms.TabPage();
            this.vdgvGroupListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.tpCategoryListing = new System.Windows.Forms.TabPage();
            this.vdgvCategoryListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.tpMonthsListing = new System.Windows.Forms.TabPage();
            this.rdgvMonthView = new WELMERIO.Controls.Extended.RDataGridView();
            this.tpVoucherTypeListing = new System.Windows.Forms.TabPage();
            this.vdgvVoucherTypeListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.tpVouchersListing = new System.Windows.Forms.TabPage();
            this.vdgvVouchersListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.tpBatchListing = new System.Windows.Forms.TabPage();
            this.vdgvBatchListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.panTop = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpBottom.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.ctxmnuDGV.SuspendLayout();
            this.gbData.SuspendLayout();
            this.tabControlExtended.SuspendLayout();
            this.tpProductListing.SuspendLayout();
            this.tpGroupListing.SuspendLayout();
            this.tpCategoryListing.SuspendLayout();
            this.tpMonthsListing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgvMonthView)).BeginInit();
            this.tpVoucherTypeListing.SuspendLayout();
            this.tpVouchersListing.SuspendLayout();
            this.tpBatchListing.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBottom
            // 
            this.tlpBottom.AutoSize = true;
            this.tlpBottom.BackColor = System.Drawing.Color.Silver;
            this.tlpBottom.ColumnCount = 4;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.Controls.Add(this.chkIncludeInterStockTransfer, 1, 0);
            this.tlpBottom.Controls.Add(this.cmdClose, 3, 0);
            this.tlpBottom.Controls.Add(this.chkSuppressZeros, 0, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottom.Location = new System.Drawing.Point(0, 455);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottom.Size = new System.Drawing.Size(856, 32);
            this.tlpBottom.TabIndex = 1;
            // 
            // chkIncludeInterStockTransfer
            // 
            this.chkIncludeInterStockTransfer.AutoSize = true;
            this.chkIncludeInterStockTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkIncludeInterStockTransfer.Location = new System.Drawing.Point(110, 3);
            this.chkIncludeInterStockTransfer.Name = "chkIncludeInterStockTransfer";
            this.chkIncludeInterStockTransfer.Padding = new System.Windows.Forms.Padding(3);
            this.chkIncludeInterStockTransfer.Size = new System.Drawing.Size(164, 26);
            this.chkIncludeInterStockTransfer.TabIndex = 1;
            this.chkIncludeInterStockTransfer.Text = "&Include Inter-Stock Transfer";
            this.chkIncludeInterStockTransfer.UseVisualStyleBackColor = true;
            this.chkIncludeInterStockTransfer.CheckedChanged += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdClose.Location = new System.Drawing.Point(778, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 26);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // chkSuppressZeros
            // 
            this.chkSuppressZeros.AutoSize = true;
            this.chkSuppressZeros.Checked = true;
            this.chkSuppressZeros.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSuppressZeros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSuppressZeros.Location = new System.Drawing.Point(3, 3);
            this.chkSuppressZeros.Name = "chkSuppressZeros";
            this.chkSuppressZeros.Padding = new System.Windows.Forms.Padding(3);
            this.chkSuppressZeros.Size = new System.Drawing.Size(101, 26);
            this.chkSuppressZeros.TabIndex = 0;
            this.chkSuppressZeros.Text = "Suppress &Zero";
            this.chkSuppressZeros.UseVisualStyleBackColor = true;
            this.chkSuppressZeros.CheckedChanged += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // rchartView
            // 
            this.rchartView.BarAColor = System.Drawing.Color.LightGreen;
            this.rchartView.BarBColor = System.Drawing.Color.ForestGreen;
            this.rchartView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rchartView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rchartView.LegendAText = "Inward";
            this.rchartView.LegendAVisible = false;
            this.rchartView.LegendBText = "Outward";
            this.rchartView.LegendBVisible = false;
            this.rchartView.Location = new System.Drawing.Point(0, 256);
            this.rchartView.Name = "rchartView";
            this.rchartView.Size = new System.Drawing.Size(842, 95);
            this.rchartView.TabIndex = 2;
            this.rchartView.Visible = false;
            // 
            // tlpTop
            // 
            this.tlpTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlpTop.ColumnCount = 7;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.Controls.Add(this.cmbLocation, 2, 0);
            this.tlpTop.Controls.Add(this.cmbStockView, 4, 0);
            this.tlpTop.Controls.Add(this.cmdRefresh, 5, 0);
            this.tlpTop.Controls.Add(this.cmdDrillUp, 6, 0);
            this.tlpTop.Controls.Add(this.label9, 1, 0);
            this.tlpTop.Controls.Add(this.label10, 3, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTop.Location = new System.Drawing.Point(0, 38);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTop.Size = new System.Drawing.Size(856, 27);
            this.tlpTop.TabIndex = 2;
            // 
            // cmbLocation
            // 
            this.cmbLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.Items.AddRange(new object[] {
            "Product View",
            "Group View",
            "Category View"});
            this.cmbLocation.Location = new System.Drawing.Point(426, 3);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new System.Drawing.Size(120, 21);
            this.cmbLocation.TabIndex = 1;
            this.cmbLocation.SelectedIndexChanged += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmbStockView
            // 
            this.cmbStockView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbStockView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStockView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStockView.FormattingEnabled = true;
            this.cmbStockView.Items.AddRange(new object[] {
            "Product View",
            "Group View",
            "Category View"});
            this.cmbStockView.Location = new System.Drawing.Point(619, 3);
            this.cmbStockView.Name = "cmbStockView";
            this.cmbStockView.Size = new System.Drawing.Size(120, 21);
            this.cmbStockView.TabIndex = 3;
            this.cmbStockView.SelectedIndexChanged += new System.EventHandler(this.cmbStockView_SelectedIndexChanged);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdRefresh.Image = global::WELMERIO.Properties.Resources.Reload16;
            this.cmdRefresh.Location = new System.Drawing.Point(745, 3);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(74, 23);
            this.cmdRefresh.TabIndex = 4;
            this.cmdRefresh.Text = "&Refresh";
            this.cmdRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdDrillUp
            // 
            this.cmdDrillUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdDrillUp.Image = global::WELMERIO.Properties.Resources.StepBack16;
            this.cmdDrillUp.Location = new System.Drawing.Point(825, 3);
            this.cmdDrillUp.Name = "cmdDrillUp";
            this.cmdDrillUp.Size = new System.Drawing.Size(28, 23);
            this.cmdDrillUp.TabIndex = 5;
            this.cmdDrillUp.UseVisualStyleBackColor = true;
            this.cmdDrillUp.Click += new System.EventHandler(this.cmdDrillUp_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(372, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 29);
            this.label9.TabIndex = 0;
            this.label9.Text = "Location";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(552, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 29);
            this.label10.TabIndex = 2;
            this.label10.Text = "Query View";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 0;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 23);
            this.label7.TabIndex = 0;
            this.label7.Text = "label7";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "label8";
            // 
            // ctxmnuDGV
            // 
            this.ctxmnuDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExport});
            this.ctxmnuDGV.Name = "ctxmnuDGV";
            this.ctxmnuDGV.Size = new System.Drawing.Size(108, 26);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(107, 22);
            this.mnuExport.Text = "Export";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.tabControlExtended);
            this.gbData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbData.Location = new System.Drawing.Point(0, 65);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(856, 390);
            this.gbData.TabIndex = 0;
            this.gbData.TabStop = false;
            // 
            // tabControlExtended
            // 
            this.tabControlExtended.Controls.Add(this.tpProductListing);
            this.tabControlExtended.Controls.Add(this.tpGroupListing);
            this.tabControlExtended.Controls.Add(this.tpCategoryListing);
            this.tabControlExtended.Controls.Add(this.tpMonthsListing);
            this.tabControlExtended.Controls.Add(this.tpVoucherTypeListing);
            this.tabControlExtended.Controls.Add(this.tpVouchersListing);
            this.tabControlExtended.Controls.Add(this.tpBatchListing);
            this.tabControlExtended.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlExtended.Location = new System.Drawing.Point(3, 16);
            this.tabControlExtended.Name = "tabControlExtended";
            this.tabControlExtended.SelectedIndex = 0;
            this.tabControlExtended.Size = new System.Drawing.Size(850, 371);
            this.tabControlExtended.TabIndex = 0;
            // 
            // tpProductListing
            // 
            this.tpProductListing.BackColor = System.Drawing.SystemColors.Control;
            this.tpProductListing.Controls.Add(this.vdgvProductListing);
            this.tpProductListing.Location = new System.Drawing.Point(4, 22);
            this.tpProductListing.Name = "tpProductListing";
            this.tpProductListing.Size = new System.Drawing.Size(842, 345);
            this.tpProductListing.TabIndex = 0;
            this.tpProductListing.Text = "ProductListing";
            // 
            // vdgvProductListing
            // 
            this.vdgvProductListing.AutoLayoutPersistChange = true;
            this.vdgvProductListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvProductListing.Location = new System.Drawing.Point(0, 0);
            this.vdgvProductListing.Name = "vdgvProductListing";
            this.vdgvProductListing.Size = new System.Drawing.Size(842, 345);
            this.vdgvProductListing.TabIndex = 0;
            this.vdgvProductListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvProductListing_CellDoubleClick);
            this.vdgvProductListing.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvProductListing_CellKeyDown);
            // 
            // tpGroupListing
            // 
            this.tpGroupListing.BackColor = System.Drawing.SystemColors.Control;
            this.tpGroupListing.Controls.Add(this.vdgvGroupListing);
            this.tpGroupListing.Location = new System.Drawing.Point(4, 22);
            this.tpGroupListing.Name = "tpGroupListing";
            this.tpGroupListing.Size = new System.Drawing.Size(842, 351);
            this.tpGroupListing.TabIndex = 1;
            this.tpGroupListing.Text = "GroupListing";
            // 
            // vdgvGroupListing
            // 
            this.vdgvGroupListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvGroupListing.Location = new System.Drawing.Point(0, 0);
            this.vdgvGroupListing.Name = "vdgvGroupListing";
            this.vdgvGroupListing.Size = new System.Drawing.Size(842, 351);
            this.vdgvGroupListing.TabIndex = 1;
            this.vdgvGroupListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvGroupListing_CellDoubleClick);
            this.vdgvGroupListing.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvGroupListing_CellKeyDown);
            // 
            // tpCategoryListing
            // 
            this.tpCategoryListing.BackColor = System.Drawing.SystemColors.Control;
            this.tpCategoryListing.Controls.Add(this.vdgvCategoryListing);
            this.tpCategoryListing.Location = new System.Drawing.Point(4, 22);
            this.tpCategoryListing.Name = "tpCategoryListing";
            this.tpCategoryListing.Size = new System.Drawing.Size(842, 351);
            this.tpCategoryListing.TabIndex = 2;
            this.tpCategoryListing.Text = "CategoryListing";
            // 
            // vdgvCategoryListing
            // 
            this.vdgvCategoryListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvCategoryListing.Location = new System.Drawing.Point(0, 0);
            this.vdgvCategoryListing.Name = "vdgvCategoryListing";
            this.vdgvCategoryListing.Size = new System.Drawing.Size(842, 351);
            this.vdgvCategoryListing.TabIndex = 1;
            this.vdgvCategoryListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvCategoryListing_CellDoubleClick);
            this.vdgvCategoryListing.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvCategoryListing_CellKeyDown);
            // 
            // tpMonthsListing
            // 
            this.tpMonthsListing.BackColor = System.Drawing.SystemColors.Control;
            this.tpMonthsListing.Controls.Add(this.rdgvMonthView);
            this.tpMonthsListing.Controls.Add(this.rchartView);
            this.tpMonthsListing.Location = new System.Drawing.Point(4, 22);
            this.tpMonthsListing.Name = "tpMonthsListing";
            this.tpMonthsListing.Size = new System.Drawing.Size(842, 351);
            this.tpMonthsListing.TabIndex = 3;
            this.tpMonthsListing.Text = "MonthsListing";
            // 
            // rdgvMonthView
            // 
            this.rdgvMonthView.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rdgvMonthView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.rdgvMonthView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.rdgvMonthView.ContextMenuStrip = this.ctxmnuDGV;
            this.rdgvMonthView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdgvMonthView.Location = new System.Drawing.Point(0, 0);
            this.rdgvMonthView.Name = "rdgvMonthView";
            this.rdgvMonthView.ReadOnly = true;
            this.rdgvMonthView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.rdgvMonthView.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.rdgvMonthView.Size = new System.Drawing.Size(842, 256);
            this.rdgvMonthView.StandardTab = true;
            this.rdgvMonthView.TabIndex = 0;
            this.rdgvMonthView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.rdgvMonthView_CellDoubleClick);
            this.rdgvMonthView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdgvMonthView_KeyDown);
            // 
            // tpVoucherTypeListing
            // 
            this.tpVoucherTypeListing.BackColor = System.Drawing.SystemColors.Control;
            this.tpVoucherTypeListing.Controls.Add(this.vdgvVoucherTypeListing);
            this.tpVoucherTypeListing.Location = new System.Drawing.Point(4, 22);
            this.tpVoucherTypeListing.Name = "tpVoucherTypeListing";
            this.tpVoucherTypeListing.Size = new System.Drawing.Size(842, 351);
            this.tpVoucherTypeListing.TabIndex = 4;
            this.tpVoucherTypeListing.Text = "VoucherTypeListing";
            // 
            // vdgvVoucherTypeListing
            // 
            this.vdgvVoucherTypeListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvVoucherTypeListing.Location = new System.Drawing.Point(0, 0);
            this.vdgvVoucherTypeListing.Name = "vdgvVoucherTypeListing";
            this.vdgvVoucherTypeListing.Size = new System.Drawing.Size(842, 351);
            this.vdgvVoucherTypeListing.TabIndex = 0;
            this.vdgvVoucherTypeListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvVoucherTypeListing_CellDoubleClick);
            this.vdgvVoucherTypeListing.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvVoucherTypeListing_CellKeyDown);
            // 
            // tpVouchersListing
            // 
            this.tpVouchersListing.BackColor = System.Drawing.SystemColors.Control;
            this.tpVouchersListing.Controls.Add(this.vdgvVouchersListing);
            this.tpVouchersListing.Location = new System.Drawing.Point(4, 22);
            this.tpVouchersListing.Name = "tpVouchersListing";
            this.tpVouchersListing.Size = new System.Drawing.Size(842, 351);
            this.tpVouchersListing.TabIndex = 5;
            this.tpVouchersListing.Text = "VouchersListing";
            // 
            // vdgvVouchersListing
            // 
            this.vdgvVouchersListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvVouchersListing.Location = new System.Drawing.Point(0, 0);
            this.vdgvVouchersListing.Name = "vdgvVouchersListing";
            this.vdgvVouchersListing.Size = new System.Drawing.Size(842, 351);
            this.vdgvVouchersListing.TabIndex = 1;
            this.vdgvVouchersListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvVouchersListing_CellDoubleClick);
            this.vdgvVouchersListing.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvVouchersListing_CellKeyDown);
            // 
            // tpBatchListing
            // 
            this.tpBatchListing.BackColor = System.Drawing.SystemColors.Control;
            this.tpBatchListing.Controls.Add(this.vdgvBatchListing);
            this.tpBatchListing.Location = new System.Drawing.Point(4, 22);
            this.tpBatchListing.Name = "tpBatchListing";
            this.tpBatchListing.Size = new System.Drawing.Size(842, 351);
            this.tpBatchListing.TabIndex = 7;
            this.tpBatchListing.Text = "BatchListing";
            // 
            // vdgvBatchListing
            // 
            this.vdgvBatchListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvBatchListing.Location = new System.Drawing.Point(0, 0);
            this.vdgvBatchListing.Name = "vdgvBatchListing";
            this.vdgvBatchListing.Size = new System.Drawing.Size(842, 351);
            this.vdgvBatchListing.TabIndex = 1;
            this.vdgvBatchListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvBatchListing_CellDoubleClick);
            this.vdgvBatchListing.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvBatchListing_CellKeyDown);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // panTop
            // 
            this.panTop.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.panTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panTop.Controls.Add(this.pbLogo);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Padding = new System.Windows.Forms.Padding(3);
            this.panTop.Size = new System.Drawing.Size(856, 38);
            this.panTop.TabIndex = 3;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.ProductQuery32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(821, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 35;
            // 
            // StockQueryWithLocationVirtualized
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 487);
            this.Controls.Add(this.gbData);
            this.Controls.Add(this.tlpTop);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.tlpBottom);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "StockQueryWithLocationVirtualized";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Stock Query - Multi View Drillable by Location";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.tlpBottom.ResumeLayout(false);
            this.tlpBottom.PerformLayout();
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            this.ctxmnuDGV.ResumeLayout(false);
            this.gbData.ResumeLayout(false);
            this.tabControlExtended.ResumeLayout(false);
            this.tpProductListing.ResumeLayout(false);
            this.tpGroupListing.ResumeLayout(false);
            this.tpCategoryListing.ResumeLayout(false);
            this.tpMonthsListing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdgvMonthView)).EndInit();
            this.tpVoucherTypeListing.ResumeLayout(false);
            this.tpVouchersListing.ResumeLayout(false);
            this.tpBatchListing.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
        /// <summary>
        /// Suppress Zero is read by every query builder and by the month walk, and it is stored as
        /// a preference.
        /// </summary>
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSuppressZeros;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTop;
        private WELMERIO.Controls.Extended.ButtonExtended cmdRefresh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// This is the bar chart under the month grid, and only ShowMonthChart fills it.
        /// </summary>
        private WELMERIO.Controls.Custom.RChart rchartView;
        /// <summary>
        /// When clear, InterStockTransfer rows are excluded at every level from the month view
        /// down.
        /// </summary>
        private WELMERIO.Controls.Extended.CheckBoxExtended chkIncludeInterStockTransfer;
        /// <summary>
        /// The view selector. Indexes 0 to 2 come from the designer, and index 3, Batch View, comes
        /// from Form_Load.
        /// </summary>
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbStockView;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDrillUp;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.GroupBox gbData;
        private System.Windows.Forms.ContextMenuStrip ctxmnuDGV;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        /// <summary>
        /// The location selector holds the MyItem entries built by InitStockLocation.
        /// </summary>
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbLocation;
        private WELMERIO.Controls.Extended.PanelExtended panTop;
        /// <summary>
        /// Holds the seven level tabs, which the loaders and DrillUp switch between.
        /// </summary>
        private WELMERIO.Controls.Extended.TabControlExtended tabControlExtended;
        private System.Windows.Forms.TabPage tpProductListing;
        /// <summary>
        /// Product list. Its last column is the item ID that the month and batch drill-downs read.
        /// </summary>
        private WELMERIO.Controls.Custom.VDataGridView vdgvProductListing;
        private System.Windows.Forms.TabPage tpGroupListing;
        private WELMERIO.Controls.Custom.VDataGridView vdgvGroupListing;
        private System.Windows.Forms.TabPage tpCategoryListing;
        private WELMERIO.Controls.Custom.VDataGridView vdgvCategoryListing;
        private System.Windows.Forms.TabPage tpMonthsListing;
        /// <summary>
        /// Month grid, bound to the DataTable built in LoadMonthsViewData.
        /// </summary>
        private WELMERIO.Controls.Extended.RDataGridView rdgvMonthView;
        private System.Windows.Forms.TabPage tpVoucherTypeListing;
        /// <summary>
        /// Voucher-type list. The voucher listing and LoadDocumentModally read its selected type
        /// text.
        /// </summary>
        private WELMERIO.Controls.Custom.VDataGridView vdgvVoucherTypeListing;
        private System.Windows.Forms.TabPage tpVouchersListing;
        /// <summary>
        /// Voucher list. Its hidden last column holds iDocIDRef.
        /// </summary>
        private WELMERIO.Controls.Custom.VDataGridView vdgvVouchersListing;
        private System.Windows.Forms.TabPage tpBatchListing;
        /// <summary>
        /// Batch list. Its last column is the batch ID.
        /// </summary>
        private WELMERIO.Controls.Custom.VDataGridView vdgvBatchListing;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;

        #endregion

        /// <summary>
        /// ProductListing, GroupListing and CategoryListing are numbered so that value minus one
        /// equals their index in cmbStockView (0, 1, 2). Several methods compare SelectedIndex with
        /// (int)phase - 1, so renumbering these three or reordering the designer items breaks view
        /// selection. The Batch View entry is index 3 and is compared with the literal 3, not with
        /// this enum.
        /// </summary>
        private enum DrillPhase
        {
            ProductListing = 1,
            GroupListing = 2,
            CategoryListing = 3,
            /// <summary>
            /// MonthsListing and the later values are set by the loaders themselves and do not
            /// match any combo index.
            /// </summary>
            MonthsListing = 4,
            VoucherTypeListing = 5,
            VouchersListing = 6,
            /// <summary>
            /// Chosen for Batch View and when drilling up from the batch tab. LoadProductList then
            /// limits the list to batch-enabled items.
            /// </summary>
            ProductListingForBatch = 7,
            /// <summary>
            /// Refreshing this phase rebuilds the batches for the product still current in the
            /// product grid.
            /// </summary>
            BatchListing = 8,
        }
    }
}
