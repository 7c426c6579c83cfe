/*
 * Shows a modal dialog that lists the open order lines of one party ledger, where the user ticks
 * lines and enters quantities to take. The caller passes the party and the already-used order row
 * IDs through SetPartyOrderParam, then shows the form. Form_Load either queries afresh through
 * LoadPartyOrderProducts or reuses the loaded table and only refreshes the row filter. The grid
 * handlers keep bolTake and vQuantity in step with each other. After OK, the caller reads the
 * edited rows from ResultView or checks HasTakeRow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Data.Structure;
using WELMERIO.Properties;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// One instance can be shown many times. The party ID, the loaded table and the user's edits
    /// persist between showings until the party changes or ReinitDataOnFormLoad is set to true.
    /// </summary>
    public class OrderProductSelectionDialog : FormExtended
    {
        /// <summary>
        /// Supplies every colour in SetPreferenceStyle, which the constructor calls, so it must be
        /// non-null when the form is built.
        /// </summary>
        private IDocumentTheme _theme;
        /// <summary>
        /// Read only in the constructor, where it derives _sPurchaseOrSale.
        /// </summary>
        private DocumentType _docType;
        /// <summary>
        /// Built in the constructor from the designer columns. Every grid handler indexes cells
        /// through it.
        /// </summary>
        private GridColIndexRef GridCol;

        /// <summary>
        /// View over _dtFullData that is bound to the grid. Its RowFilter hides preselected order
        /// rows. It is null whenever no table is held.
        /// </summary>
        private DataView _dvFilterData;
        /// <summary>
        /// Holds the order lines from the second query in LoadPartyOrderProducts, including the
        /// editable vQuantity and bolTake columns.
        /// </summary>
        private DataTable _dtFullData; //Must be dispose on dataview dispose
        /// <summary>
        /// A value below 1 means no party. Form_Load then drops any held data instead of querying.
        /// </summary>
        private Int64 _iPartyLedgerID;
        /// <summary>
        /// When true, the next Form_Load runs LoadPartyOrderProducts and then clears the flag. It
        /// is set on a party change and on a load without a party.
        /// </summary>
        private Boolean _bolReinitDataOnFormLoad;
        private String _sPurchaseOrSale;
        /// <summary>
        /// Values of vOrderRowID to hide. The caller's list reference is kept and only read at the
        /// next Form_Load.
        /// </summary>
        private List<String> _lstPreselectedOrderRowIDs;

        private System.ComponentModel.IContainer components;
        private PanelExtended pbLogo;
        private TableLayoutPanelExtended tlpBottom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Its ThemeChanged event is wired to preferenceChangeNotifier_FontChanged, which reapplies
        /// SetPreferenceStyle.
        /// </summary>
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.ContextMenuStrip ctxmnuDGV;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private ButtonExtended cmdOK;
        /// <summary>
        /// Bound to _dvFilterData. Only the Quantity and Take columns are not read-only.
        /// </summary>
        private RDataGridView dgvProductSelection;
        private ButtonExtended cmdCancel;
        private PanelExtended panHead;
        private TableLayoutPanelExtended tableLayoutPanel1;
        private System.Windows.Forms.Label lblPartyBalance;
        private System.Windows.Forms.Label lblPartyLimit;
        private System.Windows.Forms.Label lblPartyLedger;
        /// <summary>
        /// Visible only when the ledger's bolSuspend is true.
        /// </summary>
        private System.Windows.Forms.Label lblReadOnlyParty;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Hosted inside the grid and positioned over the Take header cell. Ticking it sets Take
        /// and Quantity on every row the grid shows.
        /// </summary>
        private System.Windows.Forms.CheckBox chkTake;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShowID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDocMainQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPendingQty;
        /// <summary>
        /// Bound to vQuantity, which the query returns as text starting at '0'.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colInputQty;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colTakeRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDocNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnitCode;
        /// <summary>
        /// Bound to vOrderRowID, the value the preselection filter compares against.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefRowID;

        /// <summary>
        /// The theme is applied during construction, so it has to be passed here and cannot be set
        /// later.
        /// </summary>
        public OrderProductSelectionDialog(DocumentType docType, IDocumentTheme theme)
        {
            // Must run first, because every following line uses designer-created controls.
            this.InitializeComponent();

            _docType = docType;
            _theme = theme;
            // Any DocumentType whose name does not start with "Purchase" is treated as "Sale".
            _sPurchaseOrSale = _docType.ToString().StartsWith("Purchase") ? "Purchase" : "Sale";

            dgvProductSelection.AutoGenerateColumns = false; //Must Set Before SetupGridColumns !
            dgvProductSelection.Controls.Add(chkTake); //Must add chkbox to DGV Here before access the DGV headercell property

            // Indexes are read from the designer columns, so the handlers do not depend on column
            // order. The argument order must match the GridColIndexRef constructor.
            GridCol = new GridColIndexRef(colShowID.Index, colDate.Index, colBarcode.Index, colProduct.Index, colDocMainQty.Index,
                                        colUnit.Index, colPendingQty.Index, colInputQty.Index, colTakeRow.Index,
                                        colDocNo.Index, colItemCode.Index, colUnitCode.Index, colRefRowID.Index);

            // Replaces the designer header text with the company's configured product label.
            colProduct.HeaderText = CachedCompanySetting.Default.ProductNameLabel;

            //Not Visible by default, but we need that!!
            colDocNo.Visible = false;
            colItemCode.Visible = false;
            colUnitCode.Visible = false;
            colRefRowID.Visible = false;

            // Runs last, because it needs _theme and all grid columns to exist.
            SetPreferenceStyle();
        }

        #region Forms Event

        /// <summary>
        /// Picks one of three outcomes: drop the data when there is no party, reload after a party
        /// change or reinit request, or refilter the kept table.
        /// </summary>
        private void Form_Load(Object sender, EventArgs e)
        {
            // Uses the size saved at the last close, or 80% of the parent's size.
            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            // Centres the form over its parent once the size is set.
            Location = FormUtil.CenterParentLocation(this);

            // With no party, the data is dropped and the reinit flag is set, so the next showing
            // with a valid party queries again.
            if (_iPartyLedgerID < 1)
            {
                if (_dvFilterData != null) _dvFilterData.Dispose();
                if (_dtFullData != null) _dtFullData.Dispose(); //Disposing Dataview not dispose the underlajing Table

                _dvFilterData = null;
                _dtFullData = null;

                _bolReinitDataOnFormLoad = true;
            }
            else
            {
                // A reload happens only after a party change or a reinit request. Otherwise the
                // loaded table and the user's edits are reused and only the filter is refreshed.
                if (_bolReinitDataOnFormLoad)
                {
                    // Fills the header labels and binds a new view to the grid. On failure the
                    // grid stays unbound.
                    LoadPartyOrderProducts();
                    // Cleared so that later showings for the same party keep the user's ticks and
                    // quantities.
                    _bolReinitDataOnFormLoad = false;
                }
                else
                {
                    // A null view here means no table is held, so there is nothing to filter.
                    if (_dvFilterData != null)
                    {
                        //Exclude Preselected rows in filter on form show
                        if (_lstPreselectedOrderRowIDs != null && _lstPreselectedOrderRowIDs.Count > 0)
                        {
                            // Builds the filter that hides order rows already taken into the
                            // document. The first ID has no leading comma and the rest get ", ".
                            // For example, ["A1","B2"] gives vOrderRowID NOT IN('A1', 'B2').
                            System.Text.StringBuilder strFilter = new StringBuilder("vOrderRowID NOT IN('");
                            strFilter.Append(_lstPreselectedOrderRowIDs[0]); strFilter.Append("'");

                            // Starts at 1 because the first ID was already written without a
                            // separator.
                            for (int i = 1; i < _lstPreselectedOrderRowIDs.Count; i++)
                                strFilter.AppendFormat(", '{0}'", _lstPreselectedOrderRowIDs[i]);

                            strFilter.Append(")");
                            // Rows hidden by the filter leave the grid but stay in _dtFullData
                            // with their values.
                            _dvFilterData.RowFilter = strFilter.ToString();
                        }
                        else
                        {
                            _dvFilterData.RowFilter = "";
                            // Only reached when nothing is preselected. With a preselection, the
                            // earlier ticks and quantities in the kept table stay as they were.
                            _dtFullData.RejectChanges(); //Checked Rows reset to 0
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the first display, when the header cell rectangle is known.
        /// </summary>
        private void Form_Shown(Object sender, EventArgs e)
        {
            // Row -1 is the column header. The offset puts chkTake inside the Take header cell,
            // whose text is padded with spaces to leave room for it.
            Point oLoc = dgvProductSelection.GetCellDisplayRectangle(GridCol.Take, -1, false).Location;
            // Uses the same offset as dgvProductSelection_ColumnWidthChanged, so a change in one
            // place needs the same change in the other.
            oLoc.Offset(3, 1);
            chkTake.Location = oLoc;

            // From here on, every column resize realigns chkTake.
            dgvProductSelection.ColumnWidthChanged += new DataGridViewColumnEventHandler(dgvProductSelection_ColumnWidthChanged);
            dgvProductSelection.Focus(); //Placing on last on Form-Shown For placing on grid's Current Cell which can be reset by various operation
        }

        private void Form_KeyDown(Object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form before the grid. Close on a modal
            // form leaves DialogResult as Cancel.
            if (e.KeyCode == Keys.Escape)
            {
                // Stops the key from also acting in the focused control.
                e.SuppressKeyPress = true;
                Close();
                return;
            }

            if (e.KeyCode == Keys.F12)
            {
                // Stops the key from also acting in the focused control.
                e.SuppressKeyPress = true;
                // PerformClick sends F12 through the same path as the OK button.
                cmdOK.PerformClick();
                return;
            }
        }

        private void Form_Closed(Object sender, FormClosedEventArgs e)
        {
            // The saved size is read back by GetLastOrNPercentParentSize on the next Form_Load.
            FormUtil.SaveLastSizeNormalWindow(this);
        }

        #endregion Forms Event

        #region Control Events

        /// <summary>
        /// Accepts whatever the grid holds. Quantities are not checked against the pending quantity
        /// here.
        /// </summary>
        private void cmdOK_Click(Object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult on a modal form ends ShowDialog with OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // Logs the message together with this method's name and the class name.
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void cmdCancel_Click(Object sender, EventArgs e)
        {
            // Edits stay in the table. The next Form_Load for the same party with nothing
            // preselected reverts them through RejectChanges.
            Close();
        }

        #region DataGrid Events

        /// <summary>
        /// Left empty so the grid's default error dialog does not appear for values that fail to
        /// convert.
        /// </summary>
        private void dgvProductSelection_DataError(Object sender, DataGridViewDataErrorEventArgs e) { }

        /// <summary>
        /// Handles only Tab and Enter, so focus moves along the Quantity column row by row.
        /// </summary>
        private void dgvProductSelection_KeyDown(Object sender, KeyEventArgs e)
        {
            // With no rows there is no current cell, so the keys keep their default behaviour.
            if (dgvProductSelection.CurrentCell == null) return;

            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Return) return;

            // Row and column positions refer to the grid's visible rows, which the filter may
            // reduce.
            int iRow = dgvProductSelection.CurrentCell.RowIndex;

            // Any column from Quantity onward counts as the end of the row. Tab or Enter there
            // moves to the next row's Quantity cell, or to OK on the last row. From an earlier
            // column it jumps to the same row's Quantity cell.
            if (dgvProductSelection.CurrentCell.ColumnIndex >= GridCol.QuantityInput)
            {
                //Last row
                if (iRow == dgvProductSelection.RowCount - 1)
                {
                    e.SuppressKeyPress = true;
                    // Moves focus to OK on the last row instead of letting the grid wrap around.
                    cmdOK.Focus();
                    return;
                }

                //Goto first column of next row
                if (iRow < dgvProductSelection.RowCount - 1) //Ignore: not raised on key down (not first row after commit edit)
                {
                    // Moves to the next row's Quantity cell, so the user can type quantities line
                    // after line.
                    dgvProductSelection.CurrentCell = dgvProductSelection[GridCol.QuantityInput, ++iRow];
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            else
            {
                // Pulls the cursor from any earlier read-only column into this row's Quantity
                // cell.
                dgvProductSelection.CurrentCell = dgvProductSelection[GridCol.QuantityInput, iRow];
                e.SuppressKeyPress = true;
                return;
            }
        }

        //Check / Uncheck the current row for >0/<0 Quantity
        private void dgvProductSelection_CellEndEdit(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Edits in any other column are ignored.
                if (e.ColumnIndex == GridCol.QuantityInput)
                {
                    // Any nonzero value, negative included, ticks Take, and zero unticks it. If
                    // anything throws, the tick is left unchanged.
                    Double dQty = MyCore.GetDouble(dgvProductSelection[GridCol.QuantityInput, e.RowIndex].FormattedValue);
                    // For example, "2.5" ticks the row and "0" unticks it.
                    dgvProductSelection[GridCol.Take, e.RowIndex].Value = dQty != 0.00;
                }
            }
            catch { }
        }

        //Fill PendingQty to Quantity on Check and 0 on Uncheck
        private void dgvProductSelection_CellContentClick(Object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is a click on the header. Only the Take column is handled.
            if (e.ColumnIndex != GridCol.Take || e.RowIndex < 0) return;

            // EditedFormattedValue is read because the toggled state is not yet committed to Value
            // when the content click fires.
            if (Convert.ToBoolean(dgvProductSelection[GridCol.Take, e.RowIndex].EditedFormattedValue)) //IsChecked
                dgvProductSelection[GridCol.QuantityInput, e.RowIndex].Value = dgvProductSelection[GridCol.PendingQty, e.RowIndex].Value;
            else //UnChecked
                dgvProductSelection[GridCol.QuantityInput, e.RowIndex].Value = 0.0;
        }

        #endregion DataGrid Events

        /// <summary>
        /// Keeps chkTake aligned over the Take header after any column is resized.
        /// </summary>
        private void dgvProductSelection_ColumnWidthChanged(Object sender, DataGridViewColumnEventArgs e)
        {
            // Recomputes the header position, because resizing any column to the left shifts the
            // Take header.
            Point oLoc = dgvProductSelection.GetCellDisplayRectangle(GridCol.Take, -1, false).Location;
            oLoc.Offset(3, 1);
            chkTake.Location = oLoc;
        }

        private void mnuExport_Click(Object sender, EventArgs e)
        {
            // Passes the grid control itself rather than _dtFullData.
            DGVUtil.ExportGridData(dgvProductSelection);
        }

        private void preferenceChangeNotifier_FontChanged(Object sender, EventArgs e)
        {
            // Reapplies the fonts and theme colours whenever the preference notifier fires.
            SetPreferenceStyle();
        }

        private void chkTake_CheckedChanged(Object sender, EventArgs e)
        {
            if (dgvProductSelection.RowCount == 0) //Empty Grid
                return;

            dgvProductSelection.CurrentCell = dgvProductSelection[GridCol.QuantityInput, 0]; //Move on first position for chkTake mouse down focus

            // Read once, so every row gets the same state.
            Boolean bValue = chkTake.Checked;

            // Walks the grid rows, so only rows passing the current filter are changed. Hidden
            // preselected rows keep their values.
            foreach (DataGridViewRow dr in dgvProductSelection.Rows)
            {
                // Writing the cell value directly does not raise CellContentClick, so Quantity is
                // set here as well.
                dr.Cells[GridCol.Take].Value = bValue;

                if (bValue) dr.Cells[GridCol.QuantityInput].Value = dr.Cells[GridCol.PendingQty].Value; //Pending Qty
                else dr.Cells[GridCol.QuantityInput].Value = 0.0;
            }
        }

        #endregion Control Events

        #region Properties and Public method

        /// <summary>
        /// Setting true forces a reload and also clears the party. Reading returns the pending
        /// reload flag.
        /// </summary>
        public Boolean ReinitDataOnFormLoad
        {
            set
            {
                // Setting false only cancels a pending reload and keeps the current party and
                // data.
                _bolReinitDataOnFormLoad = value;

                // Clearing the party ID makes the next Load take the no-party branch and drop the
                // data. Setting false keeps the current party and data.
                if (_bolReinitDataOnFormLoad) //Clear PartyID which display a note and Clear the selection data on next used on showdialog
                    _iPartyLedgerID = 0;
            }

            get
            {
                // Returns true until a Form_Load with a valid party has run
                // LoadPartyOrderProducts.
                return _bolReinitDataOnFormLoad;
            }
        }

        //Must Set and Protect by Parent From Dispose
        public DataView ResultView
        {
            // Null before a load, after a party change, or when loading failed. Every row keeps
            // its user-edited bolTake and vQuantity, and the filter may hide preselected rows. The
            // view is disposed and replaced when the party changes.
            get
            {
                // The caller must not dispose the view while the dialog may still be shown again.
                return _dvFilterData;
            }
        }

        /// <summary>
        /// The preselected list is always replaced and is read at the next Load. Data is reset only
        /// when the party differs, so the same party keeps its edits.
        /// </summary>
        public void SetPartyOrderParam(Int64 iPartyLedgerID, List<String> lstPreselectedOrderRowIDs)
        {
            // Stored even when the party is unchanged, so the next Form_Load filters with the new
            // list.
            _lstPreselectedOrderRowIDs = lstPreselectedOrderRowIDs;

            // With the same party, the table and the user's edits are kept.
            if (iPartyLedgerID != _iPartyLedgerID)
            {
                // Unbinds the grid before the view and table it shows are disposed.
                dgvProductSelection.DataSource = null;
                // Stored before the reload, because LoadPartyOrderProducts reads this field.
                _iPartyLedgerID = iPartyLedgerID;

                if (_dvFilterData != null) _dvFilterData.Dispose();
                if (_dtFullData != null) _dtFullData.Dispose(); //Disposing Dataview not dispose the underlajing Table

                _dvFilterData = null;
                _dtFullData = null;

                // The next Form_Load with a party of 1 or more queries again.
                _bolReinitDataOnFormLoad = true;
            }
        }

        /// <summary>
        /// Counts only rows visible through the current filter. Returns false when nothing is
        /// loaded.
        /// </summary>
        public Boolean HasTakeRow()
        {
            // Returns false when no table is held or when the filter hides every row.
            if (_dvFilterData == null || _dvFilterData.Count == 0) return false;

            // Stops at the first row whose bolTake is true.
            for (int i = 0; i < _dvFilterData.Count; i++)
                if (Convert.ToBoolean(_dvFilterData[i]["bolTake"])) return true;

            return false;
        }

        #endregion Properties and Public method

        #region Private method

        /// <summary>
        /// Called from the constructor and after every preference change, so each value is fully
        /// reassigned rather than added to.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font stdfont = PreferenceSetting.Default.DefaultFont;
            // Child controls without their own font take the form's font.
            Font = stdfont;

            // A bold variant of the preference font, used for the quantity column and the party
            // labels.
            Font lblDefFont = new Font(stdfont, FontStyle.Bold);

            // Applies the bold variant to the editable Quantity column and to the two party
            // labels.
            colInputQty.DefaultCellStyle.Font = lblDefFont;
            lblPartyLedger.Font = lblDefFont;
            lblReadOnlyParty.Font = lblDefFont;

            // The form and the grid background share the theme's grid colour.
            BackColor = _theme.GridBack;
            dgvProductSelection.BackgroundColor = _theme.GridBack;
            dgvProductSelection.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvProductSelection.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvProductSelection.GridColor = _theme.GridLineColor;

            dgvProductSelection.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvProductSelection.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            colInputQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

            // Read-only columns get their own back colour so the editable Quantity and Take cells
            // stand out.
            foreach (DataGridViewColumn gc in dgvProductSelection.Columns)
            {
                if (gc.ReadOnly) gc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                else gc.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            }

            // Colours the bottom panel that holds OK and Cancel.
            tlpBottom.BackColor = _theme.BalanceInfoPanBack;

            // Applies the same text colour to both buttons.
            cmdOK.ForeColor = _theme.SavePanCommandButtonFore;
            cmdCancel.ForeColor = _theme.SavePanCommandButtonFore;
        }

        /// <summary>
        /// Runs two queries on one DBH, using the same party parameter for both. The first fills
        /// the header labels, and the second builds _dtFullData and _dvFilterData and binds them to
        /// the grid. Any exception is shown to the user, and the grid stays unbound.
        /// </summary>
        private void LoadPartyOrderProducts()
        {
            // Declared outside try so that finally can dispose it.
            DBH oDBH = null;

            try
            {
                oDBH = new DBH(true);

                // Cleared before the party check, so an invalid party shows an empty header and an
                // unbound grid.
                dgvProductSelection.DataSource = null;
                lblPartyLedger.Text = ""; lblPartyLimit.Text = ""; lblPartyBalance.Text = ""; 

                // Returning inside try still runs finally, which disposes the DBH.
                if (_iPartyLedgerID < 1) return;

                String sSQL;
                StringBuilder sbSQl = new StringBuilder();
                // Reused for both queries, so @iLedgerID is added only once.
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = _iPartyLedgerID;
                
                sbSQl.Length = 0;
                sbSQl.AppendLine("SELECT vLedgerName,");
                sbSQl.AppendLine("   bolSuspend,");
                sbSQl.AppendLine("   iCreditLimitDay,");
                sbSQl.AppendLine("   dCreditLimitAmount,");
                sbSQl.AppendLine("   dBalance");
                sbSQl.AppendLine("FROM GLedger");
                sbSQl.AppendLine("WHERE (iLedgerID = @iLedgerID)");
                sSQL = sbSQl.ToString();

                cmd.CommandText = sSQL;
                DataTable oDT = oDBH.GetInitedDataTableObject(cmd, true);

                // Thrown into the catch below, which shows the message. The grid stays unbound and
                // no table is kept.
                if (oDT.Rows.Count == 0)
                    throw new Exception("The Party ledger is not exist anymore");

                // Only the first row is read, since the query matches a single ledger ID.
                lblPartyLedger.Text = oDT.Rows[0]["vLedgerName"].ToString();

                Int32 iCreditLimitDay = MyCore.GetInt(oDT.Rows[0]["iCreditLimitDay"]);
                Double dCreditlimitAmount = MyCore.GetDouble(oDT.Rows[0]["dCreditLimitAmount"]);

                // The builder is reused for the limit text. Days 30 and amount 5000 give "30 Days
                // / 5000.00". Amount only gives " / 5000.00", and neither gives "∞".
                sbSQl.Length = 0;
                if (iCreditLimitDay > 0) { sbSQl.Append(iCreditLimitDay); sbSQl.Append(" Days"); }
                if (dCreditlimitAmount > 0.00) { sbSQl.Append(" / "); sbSQl.Append(dCreditlimitAmount.ToString("0.00")); }

                if (sbSQl.Length == 0) sbSQl.Append("∞"); //No Limitation

                lblPartyLimit.Text = sbSQl.ToString();
                // Shows the balance with two decimals, for example 1234.5 as "1234.50".
                lblPartyBalance.Text = MyCore.GetDouble(oDT.Rows[0]["dBalance"]).ToString("0.00");

                //Suspended Information
                lblReadOnlyParty.Visible = Convert.ToBoolean(oDT.Rows[0]["bolSuspend"]);

                // The ledger row is no longer needed once the labels are filled.
                oDT.Dispose(); oDT = null;
                
                // Clears the builder before it is reused for the order-line query.
                sbSQl.Length = 0;
                sbSQl.AppendLine("SELECT O.iShowID,");
                sbSQl.AppendLine("   O.dteDocDate,");
                sbSQl.AppendLine("   I.vBarcode,");
                sbSQl.AppendLine("   I.vItemFullName,");
                sbSQl.AppendLine("   OI.dMainQty,");
                sbSQl.AppendLine("   U.vUnitName,");
                // Pending quantity in the order line's unit is (ordered PU - used PU) / conversion
                // factor, rounded to 5 places. For example, (120 - 45) / 12 = 6.25.
                sbSQl.AppendLine("   ROUND((OI.dMainQtyPU - OI.dMainQtyPUUsed) / I.dUnitConvFactor, 5) AS dPendingQty,");
                // These are placeholder columns the user edits in the grid. vQuantity is text that
                // starts at '0', and bolTake is a bit that starts at 0.
                sbSQl.AppendLine("   '0' AS vQuantity,");
                sbSQl.AppendLine("   CONVERT(BIT, 0) AS bolTake,");
                // These four columns are hidden in the grid. They carry the document, item, unit
                // and order-row keys back to the caller through ResultView.
                sbSQl.AppendLine("   OI.iDocNo,");
                sbSQl.AppendLine("   OI.iItemCode,");
                sbSQl.AppendLine("   OI.iUnitCode,");
                sbSQl.AppendLine("   OI.vOrderRowID");
                // Lists only order lines of this party whose document is not closed and that still
                // have a pending quantity.
                sbSQl.AppendLine("FROM PurchaseOrder AS O");
                sbSQl.AppendLine("INNER JOIN PurchaseOrderItems AS OI");
                sbSQl.AppendLine("   ON O.iDocNo = OI.iDocNo");
                sbSQl.AppendLine("INNER JOIN Items AS I");
                sbSQl.AppendLine("   ON OI.iItemCode = I.iItemCode");
                sbSQl.AppendLine("INNER JOIN Units AS U");
                sbSQl.AppendLine("   ON OI.iUnitCode = U.iUnitCode");
                sbSQl.AppendLine("WHERE (O.iPartyID = @iLedgerID)");
                sbSQl.AppendLine("   AND (O.bolDocClosed = 0)");
                // The 0.00001 margin drops lines that are fully used but keep a floating-point
                // remainder.
                sbSQl.AppendLine("   AND (OI.dMainQtyPU - OI.dMainQtyPUUsed > 0.00001)");
                // Sorts the rows by document show number, so lines of the same order appear
                // together.
                sbSQl.AppendLine("ORDER BY O.iShowID");
                sSQL = sbSQl.ToString();

                cmd.CommandText = sSQL;
                _dtFullData = oDBH.GetInitedDataTableObject(cmd, true);

                // Wraps the table in a view that starts without a filter, so the first showing
                // lists every pending line.
                _dvFilterData = new DataView(_dtFullData);
                // Because AutoGenerateColumns is false, only the designer columns appear, matched
                // by DataPropertyName.
                dgvProductSelection.DataSource = _dvFilterData;
            }
            catch (Exception ex)
            {
                // The error is shown to the user but not logged.
                Msg.ShowError(ex.Message);
            }
            finally
            {
                // Disposes the DBH on every path, including the early return when there is no
                // party.
                if (oDBH != null) oDBH.Dispose();
            }
        }

        #endregion Private method

        #region Windows Form Designer generated code

        /// <summary>
        /// Only components is released here. The view and table are not touched, so a ResultView
        /// held by the caller is not disposed along with the form.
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
        /// The order of columns in AddRange fixes the column indexes that the constructor copies
        /// into GridCol.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.pbLogo = new PanelExtended(this.components);
            this.tlpBottom = new TableLayoutPanelExtended(this.components);
            this.cmdOK = new ButtonExtended();
            this.cmdCancel = new ButtonExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dgvProductSelection = new RDataGridView();
            this.colShowID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDocMainQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPendingQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInputQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTakeRow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDocNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRefRowID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.preferenceChangeNotifier = new PreferenceChangeNotifier(this.components);
            this.panHead = new PanelExtended(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanelExtended(this.components);
            this.lblPartyBalance = new System.Windows.Forms.Label();
            this.lblPartyLimit = new System.Windows.Forms.Label();
            this.lblPartyLedger = new System.Windows.Forms.Label();
            this.lblReadOnlyParty = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.chkTake = new System.Windows.Forms.CheckBox();
            this.tlpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductSelection)).BeginInit();
            this.ctxmnuDGV.SuspendLayout();
            this.panHead.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Product32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(772, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 35;
            // 
            // tlpBottom
            // 
            this.tlpBottom.ColumnCount = 3;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.Controls.Add(this.cmdOK, 1, 0);
            this.tlpBottom.Controls.Add(this.cmdCancel, 2, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottom.Location = new System.Drawing.Point(0, 283);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(807, 30);
            this.tlpBottom.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.Image = global::WELMERIO.Properties.Resources.OK16;
            this.cmdOK.Location = new System.Drawing.Point(658, 3);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 24);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "&OK   [F12]";
            this.cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancel.Location = new System.Drawing.Point(744, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 24);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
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
            // dgvProductSelection
            // 
            this.dgvProductSelection.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvProductSelection.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProductSelection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colShowID,
            this.colDate,
            this.colBarcode,
            this.colProduct,
            this.colDocMainQty,
            this.colUnit,
            this.colPendingQty,
            this.colInputQty,
            this.colTakeRow,
            this.colDocNo,
            this.colItemCode,
            this.colUnitCode,
            this.colRefRowID});
            this.dgvProductSelection.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvProductSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductSelection.Location = new System.Drawing.Point(0, 38);
            this.dgvProductSelection.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvProductSelection.Name = "dgvProductSelection";
            this.dgvProductSelection.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProductSelection.Size = new System.Drawing.Size(807, 245);
            this.dgvProductSelection.TabIndex = 0;
            this.dgvProductSelection.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductSelection_CellContentClick);
            this.dgvProductSelection.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductSelection_CellEndEdit);
            this.dgvProductSelection.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProductSelection_DataError);
            this.dgvProductSelection.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProductSelection_KeyDown);
            // 
            // colShowID
            // 
            this.colShowID.DataPropertyName = "iShowID";
            dataGridViewCellStyle2.Format = "000000";
            this.colShowID.DefaultCellStyle = dataGridViewCellStyle2;
            this.colShowID.HeaderText = "Doc-No";
            this.colShowID.Name = "colShowID";
            this.colShowID.ReadOnly = true;
            this.colShowID.Width = 50;
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "dteDocDate";
            dataGridViewCellStyle3.Format = "d";
            dataGridViewCellStyle3.NullValue = null;
            this.colDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 70;
            // 
            // colBarcode
            // 
            this.colBarcode.DataPropertyName = "vBarcode";
            this.colBarcode.HeaderText = "Barcode";
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.ReadOnly = true;
            this.colBarcode.Width = 80;
            // 
            // colProduct
            // 
            this.colProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProduct.DataPropertyName = "vItemFullName";
            this.colProduct.HeaderText = "Product";
            this.colProduct.MinimumWidth = 150;
            this.colProduct.Name = "colProduct";
            this.colProduct.ReadOnly = true;
            // 
            // colDocMainQty
            // 
            this.colDocMainQty.DataPropertyName = "dMainQty";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDocMainQty.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDocMainQty.HeaderText = "Doc-Qty";
            this.colDocMainQty.Name = "colDocMainQty";
            this.colDocMainQty.ReadOnly = true;
            this.colDocMainQty.Width = 80;
            // 
            // colUnit
            // 
            this.colUnit.DataPropertyName = "vUnitName";
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.ReadOnly = true;
            this.colUnit.Width = 30;
            // 
            // colPendingQty
            // 
            this.colPendingQty.DataPropertyName = "dPendingQty";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colPendingQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.colPendingQty.HeaderText = "Pending-Qty";
            this.colPendingQty.Name = "colPendingQty";
            this.colPendingQty.ReadOnly = true;
            this.colPendingQty.Width = 80;
            // 
            // colInputQty
            // 
            this.colInputQty.DataPropertyName = "vQuantity";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colInputQty.DefaultCellStyle = dataGridViewCellStyle6;
            this.colInputQty.HeaderText = "Quantity";
            this.colInputQty.Name = "colInputQty";
            this.colInputQty.Width = 80;
            // 
            // colTakeRow
            // 
            this.colTakeRow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.colTakeRow.DataPropertyName = "bolTake";
            this.colTakeRow.HeaderText = "      Take";
            this.colTakeRow.MinimumWidth = 60;
            this.colTakeRow.Name = "colTakeRow";
            this.colTakeRow.Width = 60;
            // 
            // colDocNo
            // 
            this.colDocNo.DataPropertyName = "iDocNo";
            this.colDocNo.HeaderText = "Doc-ID";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.ReadOnly = true;
            this.colDocNo.Width = 20;
            // 
            // colItemCode
            // 
            this.colItemCode.DataPropertyName = "iItemCode";
            this.colItemCode.HeaderText = "PID";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.ReadOnly = true;
            this.colItemCode.Width = 20;
            // 
            // colUnitCode
            // 
            this.colUnitCode.DataPropertyName = "iUnitCode";
            this.colUnitCode.HeaderText = "UnitCode";
            this.colUnitCode.Name = "colUnitCode";
            this.colUnitCode.ReadOnly = true;
            this.colUnitCode.Width = 20;
            // 
            // colRefRowID
            // 
            this.colRefRowID.DataPropertyName = "vOrderRowID";
            this.colRefRowID.HeaderText = "OrderRowID";
            this.colRefRowID.Name = "colRefRowID";
            this.colRefRowID.ReadOnly = true;
            this.colRefRowID.Width = 20;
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
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // panHead
            // 
            this.panHead.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.panHead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panHead.Controls.Add(this.tableLayoutPanel1);
            this.panHead.Controls.Add(this.pbLogo);
            this.panHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHead.Location = new System.Drawing.Point(0, 0);
            this.panHead.Name = "panHead";
            this.panHead.Padding = new System.Windows.Forms.Padding(3);
            this.panHead.Size = new System.Drawing.Size(807, 38);
            this.panHead.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblPartyBalance, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPartyLimit, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPartyLedger, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblReadOnlyParty, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label10, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label11, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(769, 32);
            this.tableLayoutPanel1.TabIndex = 36;
            // 
            // lblPartyBalance
            // 
            this.lblPartyBalance.AutoSize = true;
            this.lblPartyBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblPartyBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartyBalance.ForeColor = System.Drawing.Color.Gold;
            this.lblPartyBalance.Location = new System.Drawing.Point(682, 3);
            this.lblPartyBalance.Name = "lblPartyBalance";
            this.lblPartyBalance.Size = new System.Drawing.Size(84, 14);
            this.lblPartyBalance.TabIndex = 37;
            this.lblPartyBalance.Text = "0.00";
            // 
            // lblPartyLimit
            // 
            this.lblPartyLimit.AutoSize = true;
            this.lblPartyLimit.BackColor = System.Drawing.Color.Transparent;
            this.lblPartyLimit.ForeColor = System.Drawing.Color.Gold;
            this.lblPartyLimit.Location = new System.Drawing.Point(557, 3);
            this.lblPartyLimit.Name = "lblPartyLimit";
            this.lblPartyLimit.Size = new System.Drawing.Size(67, 13);
            this.lblPartyLimit.TabIndex = 37;
            this.lblPartyLimit.Text = "0 Day / 0.00";
            // 
            // lblPartyLedger
            // 
            this.lblPartyLedger.AutoSize = true;
            this.lblPartyLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartyLedger.ForeColor = System.Drawing.Color.Yellow;
            this.lblPartyLedger.Location = new System.Drawing.Point(3, 3);
            this.lblPartyLedger.Name = "lblPartyLedger";
            this.lblPartyLedger.Size = new System.Drawing.Size(514, 14);
            this.lblPartyLedger.TabIndex = 37;
            this.lblPartyLedger.Text = "Ledger Name...";
            // 
            // lblReadOnlyParty
            // 
            this.lblReadOnlyParty.AutoSize = true;
            this.lblReadOnlyParty.BackColor = System.Drawing.Color.Transparent;
            this.lblReadOnlyParty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReadOnlyParty.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblReadOnlyParty.Location = new System.Drawing.Point(682, 17);
            this.lblReadOnlyParty.Name = "lblReadOnlyParty";
            this.lblReadOnlyParty.Size = new System.Drawing.Size(84, 15);
            this.lblReadOnlyParty.TabIndex = 37;
            this.lblReadOnlyParty.Text = "Read Only Party";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.ForeColor = System.Drawing.Color.FloralWhite;
            this.label10.Location = new System.Drawing.Point(523, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 14);
            this.label10.TabIndex = 37;
            this.label10.Text = "Limit";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.ForeColor = System.Drawing.Color.FloralWhite;
            this.label11.Location = new System.Drawing.Point(630, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 14);
            this.label11.TabIndex = 38;
            this.label11.Text = "Balance";
            // 
            // chkTake
            // 
            this.chkTake.AutoSize = true;
            this.chkTake.Location = new System.Drawing.Point(570, 39);
            this.chkTake.Name = "chkTake";
            this.chkTake.Size = new System.Drawing.Size(15, 14);
            this.chkTake.TabIndex = 0;
            this.chkTake.UseVisualStyleBackColor = true;
            this.chkTake.CheckedChanged += new System.EventHandler(this.chkTake_CheckedChanged);
            // 
            // OrderProductSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 313);
            this.Controls.Add(this.chkTake);
            this.Controls.Add(this.dgvProductSelection);
            this.Controls.Add(this.panHead);
            this.Controls.Add(this.tlpBottom);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderProductSelectionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Order Product Selection Dialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.tlpBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductSelection)).EndInit();
            this.ctxmnuDGV.ResumeLayout(false);
            this.panHead.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

        #region Grid Column Referance

        /// <summary>
        /// Holds grid column indexes under short names: DocID is colDocNo, PID is colItemCode,
        /// OrderRowID is colRefRowID, and Take is colTakeRow.
        /// </summary>
        private sealed class GridColIndexRef
        {
            /// <summary>
            /// Each field holds the Index of one designer column. They are assigned once in the
            /// constructor.
            /// </summary>
            public Int32 ShowID, Date, Barcode, Product;
            public Int32 MainQty, UnitName, PendingQty, QuantityInput;
            public Int32 Take, DocID, PID, UnitCode, OrderRowID;

            /// <summary>
            /// The argument order follows the column order, and every argument is an int, so
            /// swapping two arguments compiles without error.
            /// </summary>
            public GridColIndexRef(Int32 iShowID, Int32 iDate, Int32 iBarcode, Int32 iProduct,
                                    Int32 iMainQty, Int32 iUnitName, Int32 iPendingQty, Int32 iQuantity,
                                    Int32 iTake, Int32 iDocID, Int32 iPID, Int32 iUnitCode, Int32 iOrderRowID)
            {
                // Plain copies of the arguments. No index is checked for range or for duplicates.
                ShowID = iShowID; Date = iDate; Barcode = iBarcode; Product = iProduct;
                MainQty = iMainQty; UnitName = iUnitName; PendingQty = iPendingQty; QuantityInput = iQuantity;
                Take = iTake; DocID = iDocID; PID = iPID; UnitCode = iUnitCode; OrderRowID = iOrderRowID;
            }
        }

        #endregion Grid Column Referance
    }
}
