/*
 * Runs a four-page wizard that rewrites the sale and/or purchase rates of one item batch. Page one
 * picks the unit the rates are entered in and which rates to change. Page two lists batch-enabled
 * items, page three lists the chosen item's batches, and page four loads that batch's rates and
 * saves them with a parameterized UPDATE. All forward movement goes through cmdNext_Click, which
 * branches on the current tab, while cmdBack_Click steps back; the grid, text box and form key
 * handlers only route Enter and Escape to these two buttons. The batch ID and conversion factor
 * found while opening page four are kept in fields for the save, and the visibility of each rate
 * box, set by the page-one checkboxes, decides which columns are written.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Data.SqlClient;
using System.Reflection;
using System.ComponentModel;

using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;


namespace WELMERIO.Forms
{
    /// <summary>
    /// Wizard form to update the sale and purchase rates of a batch
    /// </summary>
    public class BatchMasterRateUpdate : FormExtended
    {
        /// <summary>
        /// Set when a batch is opened on the third page and used as the key of the UPDATE on save.
        /// </summary>
        private long _iBatchID;                  //For current select batch
        /// <summary>
        /// Conversion factor of the chosen batch's item. The Unit-1 rate times this factor gives
        /// the Unit-2 rate.
        /// </summary>
        private double _dUnitConvFactor;

        //Designer Objects
        #region
        private IContainer components;
        private PanelExtended picHeader;
        private PanelExtended pbLogo;
        private TabControlExtended tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        /// <summary>
        /// Item list on page two. It is loaded once, and its last column holds the item code read
        /// by the Next step.
        /// </summary>
        private VDataGridView vdgvProductListing;
        /// <summary>
        /// Batch list on page three. It is reloaded for each chosen item, and its last column holds
        /// the batch ID.
        /// </summary>
        private VDataGridView vdgvBatchListing;
        private GroupBox groupBox1;
        private TableLayoutPanelExtended tlpBaseUpdateType;
        private Label lblUnitType;
        /// <summary>
        /// Index 0 is Unit-1 and index 1 is Unit-2. The index picks which stored rate columns are
        /// shown on page four and which column takes the typed value on save.
        /// </summary>
        private ComboBoxExtended cmbUnitType;
        private CheckBoxExtended chkUpdateSaleRate;
        private CheckBoxExtended chkUpdatePurcRate;
        private GroupBox gbUpdateRate;
        private TableLayoutPanel tlpRateInput;
        private Label lblPurcRate;
        private NumberBox numSaleRate;
        private NumberBox numPurcRate;
        private Label lblSaleRate;
        private Label lblUnitPurc;
        private Label lblUnitSale;
        private PanelExtended panBottom;
        private ButtonExtended cmdCancel;
        private Label lblProductNameHeading;
        private Label lblProductName;
        private Label lblBatchNameHeading;
        private Label lblBatchName;
        /// <summary>
        /// One button serves every page. It reads Next on pages one to three and Save on page four,
        /// and its caption is switched by the Next and Back handlers.
        /// </summary>
        private ButtonExtended cmdNext;
        private ButtonExtended cmdBack;
        #endregion

        /// <summary>
        /// Constructor to initialize the components
        /// </summary>
        public BatchMasterRateUpdate()
        {
            // Must run first, since the privilege and setting lines below set properties on the
            // controls it creates.
            InitializeComponent();

            //Apply overall access privilege
            UserPrivilege up = Program.CurrentUser;
            // Without the edit privilege the whole button bar is disabled, so the wizard cannot
            // move past the first page.
            panBottom.Enabled = up.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMasterEdit);
            // The unit choice is shown only when double units are enabled. Otherwise Unit-1 (index
            // 0) is always used.
            lblUnitType.Visible = cmbUnitType.Visible = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsProductDoubleUnitEnabled;
        }

        #region Form Events
        /// <summary>
        /// Form Load Handler
        /// </summary>
        void Form_Load(object sender, EventArgs e)
        {
            // Sets the form font before the form is sized and placed.
            SetPreferenceStyle();
            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            this.Location = FormUtil.CenterParentLocation(this);

            // Start on Unit-1 so SelectedIndex is never -1 when rates are loaded or saved.
            this.cmbUnitType.SelectedIndex = 0;

            vdgvBatchListing.Caption = string.Format("Choose {0} to Load {1}", 
                CachedCompanySetting.Default.ProductNameLabel, CachedCompanySetting.Default.BatchNameColumnLabel);
            vdgvBatchListing.Caption = string.Format("Choose {0} to Change Rate", CachedCompanySetting.Default.BatchNameColumnLabel);
            // The page-four headings use the same company labels as the grid column aliases, so
            // the names read the same on every page.
            this.lblProductNameHeading.Text = CachedCompanySetting.Default.ProductNameLabel;
            this.lblBatchNameHeading.Text = CachedCompanySetting.Default.BatchNameColumnLabel;

        }

        /// <summary>
        /// Once the form has been fully displayed.
        /// </summary>
        void Form_Shown(object sender, EventArgs e)
        {
            // Focus starts on Next so that pressing Enter advances the wizard.
            cmdNext.Select();
        }

        /// <summary>
        /// Form KeyDown handler
        /// </summary>
        void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape first. Escape steps back a page, and on the
            // first page, where Back is disabled, it closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                // Suppressing the key press keeps Escape from also reaching the focused control.
                e.SuppressKeyPress = true;
                if (cmdBack.Enabled)
                {
                    // PerformClick runs the Back handler, so Escape follows the same page rules as
                    // the button.
                    cmdBack.PerformClick();
                }
                else
                {
                    cmdCancel.PerformClick();
                }
            }
        }
        #endregion

        #region Logic
        /// <summary>
        /// To apply user defined font settings
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fntBase = PreferenceSetting.Default.DefaultFont;
            this.Font = fntBase;

            // The larger bold font is for the product and batch names, and the bold base font is
            // for the rate inputs.
            Font fntLarge = new Font(fntBase.FontFamily, fntBase.Size + 3, FontStyle.Bold);
            Font fntHighlight = new Font(fntBase, FontStyle.Bold);

            numSaleRate.Font = fntHighlight;
            numPurcRate.Font = fntHighlight;

            lblProductName.Font = fntLarge;
            lblBatchName.Font = fntLarge;
        }

        /// <summary>
        /// Toggle VisiblProperty of Sale Controls
        /// </summary>
        private void chkUpdateSaleRate_CheckedChanged(object sender, EventArgs e)
        {
            // These visibility flags also decide, on save, whether the sale columns are written.
            lblSaleRate.Visible = chkUpdateSaleRate.Checked;
            numSaleRate.Visible = chkUpdateSaleRate.Checked;
            lblUnitSale.Visible = chkUpdateSaleRate.Checked;
        }

        /// <summary>
        /// Toggle VisiblProperty of Purchase Controls
        /// </summary>
        private void chkUpdatePurcRate_CheckedChanged(object sender, EventArgs e)
        {
            // These visibility flags also decide, on save, whether the purchase columns are
            // written.
            lblPurcRate.Visible = chkUpdatePurcRate.Checked;
            numPurcRate.Visible = chkUpdatePurcRate.Checked;
            lblUnitPurc.Visible = chkUpdatePurcRate.Checked;
        }

        /// <summary>
        /// Double Click on Base Products
        /// </summary>
        void vdgvProductListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking an item runs the full Next step, including its checks on the
            // selected ID.
            cmdNext.PerformClick();
        }

        /// <summary>
        /// Key down on Base Products
        /// </summary>
        void vdgvProductListing_CellKeyDown(object sender, VDGVCellKeyDownEvent e)
        {
            // Enter on a grid row acts as Next. The same check is wired for the batch grid below.
            if (e.KeyEvent.KeyCode == Keys.Return)
            {
                e.KeyEvent.SuppressKeyPress = true; //To Suppress Beep
                cmdNext.PerformClick();
            }
        }

        /// <summary>
        /// Once the user double clicks a Batch
        /// </summary>
        void vdgvBatchListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a batch opens its rates through the Next step.
            cmdNext.PerformClick();
        }

        /// <summary>
        /// Key down on Batch
        /// </summary>
        void vdgvBatchListing_CellKeyDown(object sender, VDGVCellKeyDownEvent e)
        {
            if (e.KeyEvent.KeyCode == Keys.Return)
            {
                e.KeyEvent.SuppressKeyPress = true;//To Suppress Beep
                cmdNext.PerformClick();
            }
        }

        /// <summary>
        /// Previous page in the wizard tab
        /// </summary>
        void cmdBack_Click(object sender, EventArgs e)
        {
            // Each page moves back one page. Nothing is reloaded, so the grids keep their data and
            // current rows.
            if (tabControl.SelectedTab == tabPage2)
            {
                // Back stays disabled on the first page, which also makes Escape choose Cancel
                // there.
                this.cmdBack.Enabled = false;
                tabControl.SelectedTab = tabPage1;
            }
            else if (tabControl.SelectedTab == tabPage3)
            {
                tabControl.SelectedTab = tabPage2;
            }
            else if (tabControl.SelectedTab == tabPage4)
            {
                // Leaving the last page turns Save back into Next.
                this.cmdNext.Text = "&Next >";
                tabControl.SelectedTab = tabPage3;
            }
        }

        /// <summary>
        /// Next Page in the wizard tab
        /// </summary>
        void cmdNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Each branch checks its own page's input, then either moves one page forward or
                // saves. When input is missing it returns early without moving.
                if (tabControl.SelectedTab == tabPage1)
                {
                    //Validate Type of update
                    if (!chkUpdatePurcRate.Checked && !chkUpdateSaleRate.Checked)
                    {
                        Msg.ShowWarning("Atleast one rate type must be checked to update");
                        // Focus goes to the purchase checkbox so the user can tick it straight
                        // away.
                        chkUpdatePurcRate.Select();
                        return;
                    }

                    //Change tab
                    tabControl.SelectedTab = tabPage2;
                    this.cmdBack.Enabled = true;

                    // The product list is loaded only the first time. Going Back and forward again
                    // keeps the grid and its current row.
                    if (vdgvProductListing.ColumnCount == 0)
                    {
                        StringBuilder query = new StringBuilder();
                        // Column aliases come from the company label settings. The product label
                        // passed to InitVirtualData below is the alias given here, and "ID" is the
                        // alias of iItemCode.
                        query.AppendFormat("SELECT vItemFullName AS [{0}], \r\n", CachedCompanySetting.Default.ProductNameLabel);
                        query.AppendFormat("       vItemShortName AS [{0}], \r\n", CachedCompanySetting.Default.ProductAliasLabel);
                        query.AppendLine("       vBarcode AS Barcode,");
                        query.AppendLine("       iItemCode AS ID");
                        query.AppendLine("FROM Items");
                        query.AppendLine("WHERE(bolBatchEnabled = 1)");      //Only Batch Enabled Items can be listed

                        string strQuery = query.ToString();
                        int[] columns = new int[] { 1, 2, 3, 4 };
                        int[] zoomf = new int[] { 0 };
                        vdgvProductListing.InitVirtualData(DBH.GetSettingConnectionString(),
                            strQuery, CachedCompanySetting.Default.ProductNameLabel, "ID", Program.CacheSize, columns, zoomf);
                        // Focus goes to the grid so arrow keys and Enter work at once.
                        vdgvProductListing.Select();
                    }
                }
                else if (tabControl.SelectedTab == tabPage2)
                {
                    // The ID is the last column of both listings. A grid with no columns means
                    // nothing is loaded, so Next does nothing.
                    int iIndex = vdgvProductListing.ColumnCount - 1;
                    if(iIndex < 0)
                    {
                        return;
                    }
                    // Double-click, Enter and the Next button all reach this point, so every path
                    // reads the ID from the grid's current row.
                    long iItemCode = MyCore.GetLong(vdgvProductListing.GetCurrentRowCellText(iIndex));
                    // An ID of 0 or less means there is no usable selection, so the wizard stays
                    // on this page.
                    if(iItemCode <= 0)
                    {
                        return;
                    }

                    //Change tab
                    tabControl.SelectedTab = tabPage3;

                    StringBuilder query = new StringBuilder();

                    // Only the batch name, barcode and ID are listed. Rates are fetched later, and
                    // only for the single batch that is opened.
                    query.AppendFormat("SELECT vBatchName AS [{0}], \r\n", CachedCompanySetting.Default.BatchNameColumnLabel);
                    query.AppendLine("       vBarcode AS Barcode,");
                    query.AppendLine("       iBatchID AS ID");
                    query.AppendLine("FROM ItemsBatch");
                    // The item code is a long, so only a number is formatted into this query.
                    query.AppendFormat("WHERE(iItemCode = {0})", iItemCode);

                    string strQuery = query.ToString();
                    int[] columns = new int[] { 1, 2 };
                    int[] zoomf = new int[] { 0 };
                    // The batch list is reloaded on every pass because the chosen product may have
                    // changed.
                    vdgvBatchListing.InitVirtualData(DBH.GetSettingConnectionString(),
                        strQuery, CachedCompanySetting.Default.BatchNameColumnLabel, "ID", 
                        Program.CacheSize, columns, zoomf);
                }
                else if (tabControl.SelectedTab == tabPage3)
                {
                    // The same last-column and positive-ID checks used on the product page guard
                    // the batch choice.
                    int iIndex = vdgvBatchListing.ColumnCount - 1;
                    if(iIndex < 0)
                    {
                        return;
                    }
                    string strID = vdgvBatchListing.GetCurrentRowCellText(iIndex);
                    // Kept in a field because the save step reads it as @iBatchID. It is
                    // overwritten each time a batch is opened.
                    _iBatchID = MyCore.GetLong(strID);
                    if(_iBatchID <= 0)
                    {
                        return;
                    }

                    #region Loading Screen
                    // Fetches the item name, batch name, all four stored rates, both unit names
                    // and the conversion factor in one row. The inner joins on both unit codes
                    // mean a batch whose item lacks either unit row returns no rows, which ends in
                    // the exception below.
                    StringBuilder query = new StringBuilder();
                    query.AppendLine("SELECT ");
                    query.AppendLine("       I.vItemFullName,");
                    query.AppendLine("       B.vBatchName,");
                    query.AppendLine("       B.dPurRatePU,");
                    query.AppendLine("       B.dPurRateSU,");
                    query.AppendLine("       B.dSalRatePU,");
                    query.AppendLine("       B.dSalRateSU,");
                    query.AppendLine("       U1.vUnitName AS vUnit1,");
                    query.AppendLine("       U2.vUnitName AS vUnit2,");
                    query.AppendLine("       I.dUnitConvFactor");
                    query.AppendLine("FROM Items AS I");
                    query.AppendLine("INNER JOIN ItemsBatch AS B ON I.iItemCode = B.iItemCode");
                    query.AppendLine("INNER JOIN Units AS U1 ON I.iPUnitCode = U1.iUnitCode");
                    query.AppendLine("INNER JOIN Units AS U2 ON I.iSUnitCode = U2.iUnitCode");
                    query.AppendFormat("WHERE(B.iBatchID = {0}); \r\n", _iBatchID);

                    // The DataTable is read inside the using block, so every label and box value
                    // is set before the DBH object is disposed.
                    using (DBH dbh = new DBH(true))
                    {
                        DataTable dtb = dbh.GetInitedDataTableObject(query.ToString(), true);
                        if (dtb.Rows.Count == 0)
                        {
                            // Throwing lands in the catch below, which shows and logs the message.
                            // The tab switch further down is skipped, so the user stays on the
                            // batch list.
                            throw new Exception("No data found for the selected Batch");
                        }
                        // Only the first row is read. The batch ID is the WHERE key, so one row is
                        // expected.
                        lblProductName.Text = dtb.Rows[0]["vItemFullName"].ToString();//We are viewing data for everything, Not just Base
                        lblBatchName.Text = dtb.Rows[0]["vBatchName"].ToString();
                        // The factor is kept in a field because the save step, which runs after
                        // this method returns, needs it to derive the other unit's rate.
                        _dUnitConvFactor = MyCore.GetDouble(dtb.Rows[0]["dUnitConvFactor"]);

                        //By default if Single Unit displays as PU else SU
                        //Sale 
                        if (cmbUnitType.SelectedIndex == 1)
                        {
                            // Shown with two decimals to match the rounding used when the derived
                            // rate is saved.
                            numSaleRate.Text = MyCore.GetDouble(dtb.Rows[0]["dSalRateSU"]).ToString("0.00");
                            lblUnitSale.Text = dtb.Rows[0]["vUnit2"].ToString();
                        }
                        else
                        {
                            // Index 0 covers Unit-1 and also every single-unit company, where the
                            // combo stays hidden at its Load-time index of 0.
                            numSaleRate.Text = MyCore.GetDouble(dtb.Rows[0]["dSalRatePU"]).ToString("0.00");
                            lblUnitSale.Text = dtb.Rows[0]["vUnit1"].ToString();
                        }

                        //Purchase
                        if (cmbUnitType.SelectedIndex == 1)
                        {
                            numPurcRate.Text = MyCore.GetDouble(dtb.Rows[0]["dPurRateSU"]).ToString("0.00");
                            lblUnitPurc.Text = dtb.Rows[0]["vUnit2"].ToString();
                        }
                        else
                        {
                            numPurcRate.Text = MyCore.GetDouble(dtb.Rows[0]["dPurRatePU"]).ToString("0.00");
                            lblUnitPurc.Text = dtb.Rows[0]["vUnit1"].ToString();
                        }
                    }

                    #endregion
                    //Change tab
                    this.cmdNext.Text = "&Save";
                    // Switch pages only after the rates have loaded, so a failed load leaves the
                    // batch list in view.
                    tabControl.SelectedTab = tabPage4;

                    //Set focus to Primary Input Field
                     if(numSaleRate.CanSelect)
                    {
                        // CanSelect is false for a hidden box, so focus lands on the first rate
                        // box that the checkboxes left visible.
                        numSaleRate.Select();
                    }
                    else if(numPurcRate.CanSelect)
                    {
                        numPurcRate.Select();
                    }
                }
                else if (tabControl.SelectedTab == tabPage4)
                {
                    // The command gets no connection here; it is handed to DBH below to run. Rate
                    // parameters are added only for the column pairs that are written, so every
                    // parameter named in the text gets a value.
                    SqlCommand cmd = new SqlCommand();
                    //Inputs
                    cmd.Parameters.Add("@iBatchID", SqlDbType.BigInt).Value = _iBatchID;

                    StringBuilder query = new StringBuilder();
                    query.AppendLine("UPDATE ItemsBatch");
                    query.AppendLine("  SET");
                    // The checkboxes only toggle visibility, so the visibility of each rate box
                    // decides which column pair is saved. This works only because this branch runs
                    // while tabPage4 is the current page. The first page requires at least one
                    // checkbox, so the SET list is never empty.
                    if(numSaleRate.Visible)
                    {
                        query.AppendLine("      dSalRatePU = @dSalRatePU,");
                        query.AppendLine("      dSalRateSU = @dSalRateSU");
                        // The entered unit decides which column holds the typed value and which is
                        // derived from the conversion factor.
                        if(cmbUnitType.SelectedIndex == 1)
                        {
                            // Unit-2 was entered, so the Unit-1 rate is derived by dividing by the
                            // item's conversion factor and rounding to 2 places. With a factor of
                            // 12, an entry of 30.00 stores dSalRatePU = 2.50 and dSalRateSU =
                            // 30.00.
                            cmd.Parameters.Add("@dSalRatePU", SqlDbType.Float).Value = Math.Round(numSaleRate.Value/_dUnitConvFactor, 2);
                            // The entered unit's rate is passed as the text the user typed, while
                            // the derived rate is the rounded number.
                            cmd.Parameters.Add("@dSalRateSU", SqlDbType.Float).Value = numSaleRate.Text;
                        }
                        else
                        {
                            // Unit-1 was entered, so the typed text goes to the Unit-1 column
                            // unchanged.
                            cmd.Parameters.Add("@dSalRatePU", SqlDbType.Float).Value = numSaleRate.Text;
                            // Unit-1 was entered, so the Unit-2 rate is the entry times the
                            // conversion factor, rounded to 2 places. With a factor of 12, an
                            // entry of 2.50 stores dSalRatePU = 2.50 and dSalRateSU = 30.00.
                            cmd.Parameters.Add("@dSalRateSU", SqlDbType.Float).Value = Math.Round(numSaleRate.Value * _dUnitConvFactor, 2);
                        }
                    }
                    if(numPurcRate.Visible)
                    {
                        // Each column pair ends without a trailing comma, so a separator is added
                        // only when the sale pair was written first.
                        if(numSaleRate.Visible)
                        {
                            // With both rates ticked, the SET list reads dSalRatePU = @dSalRatePU,
                            // dSalRateSU = @dSalRateSU, then a comma line, then the purchase pair.
                            // With only purchase ticked, it starts at dPurRatePU.
                            query.AppendLine("      ,");
                        }
                        query.AppendLine("      dPurRatePU = @dPurRatePU,");
                        query.AppendLine("      dPurRateSU = @dPurRateSU");
                        if (cmbUnitType.SelectedIndex == 1)
                        {
                            // Same derivation as for sale: with a factor of 12, a Unit-2 entry of
                            // 30.00 stores dPurRatePU = 2.50.
                            cmd.Parameters.Add("@dPurRatePU", SqlDbType.Float).Value = Math.Round(numPurcRate.Value/_dUnitConvFactor, 2);
                            // Unit-2 was entered for purchase, so the typed text goes to the
                            // Unit-2 column unchanged.
                            cmd.Parameters.Add("@dPurRateSU", SqlDbType.Float).Value = numPurcRate.Text;
                        }
                        else
                        {
                            cmd.Parameters.Add("@dPurRatePU", SqlDbType.Float).Value = numPurcRate.Text;
                            // Same derivation as for sale: with a factor of 12, a Unit-1 entry of
                            // 2.50 stores dPurRateSU = 30.00.
                            cmd.Parameters.Add("@dPurRateSU", SqlDbType.Float).Value = Math.Round(numPurcRate.Value * _dUnitConvFactor, 2);
                        }
                    }
                    // Keep WHERE after both optional SET blocks, or the statement would update
                    // every batch.
                    query.AppendLine("WHERE iBatchID = @iBatchID;");

                    cmd.CommandText = query.ToString();
                    using (DBH dbh = new DBH(true))
                    {
                        // If the update throws, the catch below reports it and the steps after
                        // this block are skipped, so page four stays open with the entries intact.
                        dbh.ExecuteNonQuery(cmd, true);
                    }

                    // After saving, return to the batch list and restore the Next caption, so
                    // another batch of the same product can be changed.
                    cmdBack.PerformClick();
                    // Focus returns to the batch grid so another batch can be picked with the
                    // keyboard.
                    vdgvBatchListing.Select();
                }
            }
            catch (Exception ex)
            {
                // The error is shown, then logged together with any inner exception message. The
                // wizard stays on its current page.
                Msg.ShowError(ex.Message);
                // With message "A" and inner message "B", the log text is "A", a line break, "B"
                // and a closing line break.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                // MethodBase gives cmdNext_Click and the declaring class name, so log entries from
                // every page of the wizard carry the same source.
                Program.LogEvent(sb.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Cancel button click
        /// </summary>
        void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closing discards any rate entry that has not been saved; nothing is written outside
            // the Save step.
            this.Close();
        }

        /// <summary>
        /// Sale Rate KeyDown Event
        /// </summary>
        private void numSaleRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;//To Suppress Beep
                // Enter moves to the purchase rate when it is shown, otherwise to Save.
                if(this.numPurcRate.CanSelect)
                    this.numPurcRate.Select();
                else
                    this.cmdNext.Select();
            }
        }

        /// <summary>
        /// Pur Rate KeyDown Event
        /// </summary>
        private void numPurcRate_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the purchase rate moves focus to Save but does not press it.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;//To Suppress Beep
                this.cmdNext.Select();
            }
        }

        /// <summary>
        /// UnitType Change handle
        /// </summary>
        private void cmbUnitType_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter walks page one in order: unit type, sale checkbox, purchase checkbox, then
            // Next, which is focused but not pressed.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;//To Suppress Beep
                this.chkUpdateSaleRate.Select();
            }
        }

        /// <summary>
        /// Sale Key Down Event
        /// </summary>
        private void chkUpdateSaleRate_KeyDown(object sender, KeyEventArgs e)
        {
            // Second step of the Enter chain on page one.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;//To Suppress Beep
                this.chkUpdatePurcRate.Select();
            }
        }

        /// <summary>
        /// Pur Key Down Event
        /// </summary>
        private void chkUpdatePurcRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;//To Suppress Beep
                this.cmdNext.Select();
            }
        }
        #endregion

        #region Designer Methods
        /*
      * This method is called by the designer, to release
      * Resources used in this class
      */
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the components created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four tab pages and the button bar. The sale checkbox starts ticked and the
        /// purchase controls start hidden to match it, and Back starts disabled. KeyPreview lets
        /// Form_KeyDown see Escape, and StartPosition is Manual so the location set in Form_Load is
        /// kept.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tabControl = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tlpBaseUpdateType = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblUnitType = new System.Windows.Forms.Label();
            this.cmbUnitType = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.chkUpdateSaleRate = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkUpdatePurcRate = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.vdgvProductListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.vdgvBatchListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.gbUpdateRate = new System.Windows.Forms.GroupBox();
            this.tlpRateInput = new System.Windows.Forms.TableLayoutPanel();
            this.lblProductNameHeading = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblBatchNameHeading = new System.Windows.Forms.Label();
            this.lblBatchName = new System.Windows.Forms.Label();
            this.lblSaleRate = new System.Windows.Forms.Label();
            this.numSaleRate = new WELMERIO.Controls.Extended.NumberBox();
            this.lblUnitSale = new System.Windows.Forms.Label();
            this.lblPurcRate = new System.Windows.Forms.Label();
            this.numPurcRate = new WELMERIO.Controls.Extended.NumberBox();
            this.lblUnitPurc = new System.Windows.Forms.Label();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdNext = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdBack = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tlpBaseUpdateType.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.gbUpdateRate.SuspendLayout();
            this.tlpRateInput.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = WELMERIO.Properties.Resources.Rupee32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(749, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 0;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(784, 38);
            this.picHeader.TabIndex = 2;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 38);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(784, 391);
            this.tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(776, 365);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tlpBaseUpdateType);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(770, 359);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Update Type";
            // 
            // tlpBaseUpdateType
            // 
            this.tlpBaseUpdateType.ColumnCount = 4;
            this.tlpBaseUpdateType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBaseUpdateType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBaseUpdateType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBaseUpdateType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBaseUpdateType.Controls.Add(this.lblUnitType, 1, 1);
            this.tlpBaseUpdateType.Controls.Add(this.cmbUnitType, 2, 1);
            this.tlpBaseUpdateType.Controls.Add(this.chkUpdateSaleRate, 1, 2);
            this.tlpBaseUpdateType.Controls.Add(this.chkUpdatePurcRate, 1, 3);
            this.tlpBaseUpdateType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseUpdateType.Location = new System.Drawing.Point(3, 16);
            this.tlpBaseUpdateType.Name = "tlpBaseUpdateType";
            this.tlpBaseUpdateType.RowCount = 5;
            this.tlpBaseUpdateType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBaseUpdateType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseUpdateType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseUpdateType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseUpdateType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBaseUpdateType.Size = new System.Drawing.Size(764, 340);
            this.tlpBaseUpdateType.TabIndex = 0;
            // 
            // lblUnitType
            // 
            this.lblUnitType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUnitType.AutoSize = true;
            this.lblUnitType.Location = new System.Drawing.Point(291, 140);
            this.lblUnitType.Name = "lblUnitType";
            this.lblUnitType.Size = new System.Drawing.Size(53, 13);
            this.lblUnitType.TabIndex = 0;
            this.lblUnitType.Text = "Unit Type";
            // 
            // cmbUnitType
            // 
            this.cmbUnitType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbUnitType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitType.FormattingEnabled = true;
            this.cmbUnitType.Items.AddRange(new object[] {
            "Unit-1",
            "Unit-2"});
            this.cmbUnitType.Location = new System.Drawing.Point(350, 136);
            this.cmbUnitType.Name = "cmbUnitType";
            this.cmbUnitType.Size = new System.Drawing.Size(123, 21);
            this.cmbUnitType.TabIndex = 1;
            this.cmbUnitType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbUnitType_KeyDown);
            // 
            // chkUpdateSaleRate
            // 
            this.chkUpdateSaleRate.AutoSize = true;
            this.chkUpdateSaleRate.Checked = true;
            this.chkUpdateSaleRate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tlpBaseUpdateType.SetColumnSpan(this.chkUpdateSaleRate, 2);
            this.chkUpdateSaleRate.Location = new System.Drawing.Point(291, 163);
            this.chkUpdateSaleRate.Name = "chkUpdateSaleRate";
            this.chkUpdateSaleRate.Size = new System.Drawing.Size(111, 17);
            this.chkUpdateSaleRate.TabIndex = 2;
            this.chkUpdateSaleRate.Text = "Update Sale Rate";
            this.chkUpdateSaleRate.UseVisualStyleBackColor = true;
            this.chkUpdateSaleRate.CheckedChanged += new System.EventHandler(this.chkUpdateSaleRate_CheckedChanged);
            this.chkUpdateSaleRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkUpdateSaleRate_KeyDown);
            // 
            // chkUpdatePurcRate
            // 
            this.chkUpdatePurcRate.AutoSize = true;
            this.tlpBaseUpdateType.SetColumnSpan(this.chkUpdatePurcRate, 2);
            this.chkUpdatePurcRate.Location = new System.Drawing.Point(291, 186);
            this.chkUpdatePurcRate.Name = "chkUpdatePurcRate";
            this.chkUpdatePurcRate.Size = new System.Drawing.Size(135, 17);
            this.chkUpdatePurcRate.TabIndex = 3;
            this.chkUpdatePurcRate.Text = "Update Purchase Rate";
            this.chkUpdatePurcRate.UseVisualStyleBackColor = true;
            this.chkUpdatePurcRate.CheckedChanged += new System.EventHandler(this.chkUpdatePurcRate_CheckedChanged);
            this.chkUpdatePurcRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkUpdatePurcRate_KeyDown);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.vdgvProductListing);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(776, 365);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            // 
            // vdgvProductListing
            // 
            this.vdgvProductListing.Caption = "Choose Product to Load Batch";
            this.vdgvProductListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvProductListing.Location = new System.Drawing.Point(3, 3);
            this.vdgvProductListing.Name = "vdgvProductListing";
            this.vdgvProductListing.Size = new System.Drawing.Size(770, 359);
            this.vdgvProductListing.TabIndex = 0;
            this.vdgvProductListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvProductListing_CellDoubleClick);
            this.vdgvProductListing.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvProductListing_CellKeyDown);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.White;
            this.tabPage3.Controls.Add(this.vdgvBatchListing);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(776, 365);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            // 
            // vdgvBatchListing
            // 
            this.vdgvBatchListing.Caption = "Choose Batch to Change Rate";
            this.vdgvBatchListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvBatchListing.Location = new System.Drawing.Point(3, 3);
            this.vdgvBatchListing.Name = "vdgvBatchListing";
            this.vdgvBatchListing.Size = new System.Drawing.Size(770, 359);
            this.vdgvBatchListing.TabIndex = 0;
            this.vdgvBatchListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvBatchListing_CellDoubleClick);
            this.vdgvBatchListing.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvBatchListing_CellKeyDown);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.White;
            this.tabPage4.Controls.Add(this.gbUpdateRate);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(776, 365);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "tabPage4";
            // 
            // gbUpdateRate
            // 
            this.gbUpdateRate.Controls.Add(this.tlpRateInput);
            this.gbUpdateRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbUpdateRate.Location = new System.Drawing.Point(3, 3);
            this.gbUpdateRate.Name = "gbUpdateRate";
            this.gbUpdateRate.Size = new System.Drawing.Size(770, 359);
            this.gbUpdateRate.TabIndex = 0;
            this.gbUpdateRate.TabStop = false;
            this.gbUpdateRate.Text = "Update Rate";
            // 
            // tlpRateInput
            // 
            this.tlpRateInput.ColumnCount = 4;
            this.tlpRateInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpRateInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpRateInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpRateInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpRateInput.Controls.Add(this.lblProductNameHeading, 1, 1);
            this.tlpRateInput.Controls.Add(this.lblProductName, 1, 2);
            this.tlpRateInput.Controls.Add(this.lblBatchNameHeading, 1, 3);
            this.tlpRateInput.Controls.Add(this.lblBatchName, 1, 4);
            this.tlpRateInput.Controls.Add(this.lblSaleRate, 1, 6);
            this.tlpRateInput.Controls.Add(this.numSaleRate, 1, 7);
            this.tlpRateInput.Controls.Add(this.lblUnitSale, 2, 7);
            this.tlpRateInput.Controls.Add(this.lblPurcRate, 1, 8);
            this.tlpRateInput.Controls.Add(this.numPurcRate, 1, 9);
            this.tlpRateInput.Controls.Add(this.lblUnitPurc, 2, 9);
            this.tlpRateInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRateInput.Location = new System.Drawing.Point(3, 16);
            this.tlpRateInput.Name = "tlpRateInput";
            this.tlpRateInput.RowCount = 11;
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRateInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpRateInput.Size = new System.Drawing.Size(764, 340);
            this.tlpRateInput.TabIndex = 0;
            // 
            // lblProductNameHeading
            // 
            this.lblProductNameHeading.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProductNameHeading.AutoSize = true;
            this.tlpRateInput.SetColumnSpan(this.lblProductNameHeading, 2);
            this.lblProductNameHeading.Location = new System.Drawing.Point(316, 57);
            this.lblProductNameHeading.Name = "lblProductNameHeading";
            this.lblProductNameHeading.Size = new System.Drawing.Size(44, 13);
            this.lblProductNameHeading.TabIndex = 0;
            this.lblProductNameHeading.Text = "Product";
            // 
            // lblProductName
            // 
            this.lblProductName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProductName.AutoSize = true;
            this.tlpRateInput.SetColumnSpan(this.lblProductName, 2);
            this.lblProductName.Location = new System.Drawing.Point(316, 70);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(75, 13);
            this.lblProductName.TabIndex = 1;
            this.lblProductName.Text = "Product Name";
            // 
            // lblBatchNameHeading
            // 
            this.lblBatchNameHeading.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBatchNameHeading.AutoSize = true;
            this.tlpRateInput.SetColumnSpan(this.lblBatchNameHeading, 2);
            this.lblBatchNameHeading.Location = new System.Drawing.Point(316, 92);
            this.lblBatchNameHeading.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lblBatchNameHeading.Name = "lblBatchNameHeading";
            this.lblBatchNameHeading.Size = new System.Drawing.Size(35, 13);
            this.lblBatchNameHeading.TabIndex = 2;
            this.lblBatchNameHeading.Text = "Batch";
            // 
            // lblBatchName
            // 
            this.lblBatchName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBatchName.AutoSize = true;
            this.tlpRateInput.SetColumnSpan(this.lblBatchName, 2);
            this.lblBatchName.Location = new System.Drawing.Point(316, 105);
            this.lblBatchName.Name = "lblBatchName";
            this.lblBatchName.Size = new System.Drawing.Size(66, 13);
            this.lblBatchName.TabIndex = 3;
            this.lblBatchName.Text = "Batch Name";
            // 
            // lblSaleRate
            // 
            this.lblSaleRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSaleRate.AutoSize = true;
            this.tlpRateInput.SetColumnSpan(this.lblSaleRate, 2);
            this.lblSaleRate.Location = new System.Drawing.Point(316, 128);
            this.lblSaleRate.Name = "lblSaleRate";
            this.lblSaleRate.Size = new System.Drawing.Size(54, 13);
            this.lblSaleRate.TabIndex = 4;
            this.lblSaleRate.Text = "Sale Rate";
            // 
            // numSaleRate
            // 
            this.numSaleRate.DefaultDecimalPlace = 2;
            this.numSaleRate.DefaultValueOnLeaveEmpty = "0.00";
            this.numSaleRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numSaleRate.Location = new System.Drawing.Point(316, 144);
            this.numSaleRate.Name = "numSaleRate";
            this.numSaleRate.Size = new System.Drawing.Size(100, 20);
            this.numSaleRate.TabIndex = 5;
            this.numSaleRate.Text = "0.00";
            this.numSaleRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numSaleRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numSaleRate_KeyDown);
            // 
            // lblUnitSale
            // 
            this.lblUnitSale.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUnitSale.AutoSize = true;
            this.lblUnitSale.Location = new System.Drawing.Point(422, 147);
            this.lblUnitSale.Name = "lblUnitSale";
            this.lblUnitSale.Size = new System.Drawing.Size(26, 13);
            this.lblUnitSale.TabIndex = 6;
            this.lblUnitSale.Text = "Unit";
            // 
            // lblPurcRate
            // 
            this.lblPurcRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPurcRate.AutoSize = true;
            this.tlpRateInput.SetColumnSpan(this.lblPurcRate, 2);
            this.lblPurcRate.Location = new System.Drawing.Point(316, 167);
            this.lblPurcRate.Name = "lblPurcRate";
            this.lblPurcRate.Size = new System.Drawing.Size(78, 13);
            this.lblPurcRate.TabIndex = 7;
            this.lblPurcRate.Text = "Purchase Rate";
            this.lblPurcRate.Visible = false;
            // 
            // numPurcRate
            // 
            this.numPurcRate.DefaultDecimalPlace = 2;
            this.numPurcRate.DefaultValueOnLeaveEmpty = "0.00";
            this.numPurcRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numPurcRate.Location = new System.Drawing.Point(316, 183);
            this.numPurcRate.Name = "numPurcRate";
            this.numPurcRate.Size = new System.Drawing.Size(100, 20);
            this.numPurcRate.TabIndex = 8;
            this.numPurcRate.Text = "0.00";
            this.numPurcRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numPurcRate.Visible = false;
            this.numPurcRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numPurcRate_KeyDown);
            // 
            // lblUnitPurc
            // 
            this.lblUnitPurc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUnitPurc.AutoSize = true;
            this.lblUnitPurc.Location = new System.Drawing.Point(422, 186);
            this.lblUnitPurc.Name = "lblUnitPurc";
            this.lblUnitPurc.Size = new System.Drawing.Size(26, 13);
            this.lblUnitPurc.TabIndex = 9;
            this.lblUnitPurc.Text = "Unit";
            this.lblUnitPurc.Visible = false;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdNext);
            this.panBottom.Controls.Add(this.cmdBack);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 429);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(784, 32);
            this.panBottom.TabIndex = 1;
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNext.Location = new System.Drawing.Point(624, 4);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(75, 25);
            this.cmdNext.TabIndex = 1;
            this.cmdNext.Text = "&Next >";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdBack
            // 
            this.cmdBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdBack.Enabled = false;
            this.cmdBack.Location = new System.Drawing.Point(548, 4);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new System.Drawing.Size(75, 25);
            this.cmdBack.TabIndex = 0;
            this.cmdBack.Text = "< &Back";
            this.cmdBack.UseVisualStyleBackColor = true;
            this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Location = new System.Drawing.Point(704, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // BatchMasterRateUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "BatchMasterRateUpdate";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Batch Master Rate Update";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.picHeader.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tlpBaseUpdateType.ResumeLayout(false);
            this.tlpBaseUpdateType.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.gbUpdateRate.ResumeLayout(false);
            this.tlpRateInput.ResumeLayout(false);
            this.tlpRateInput.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
