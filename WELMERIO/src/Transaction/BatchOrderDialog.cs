/*
 * Shows a grid where the user enters batch names and quantities for one product, and returns them
 * as a dictionary of batch name to total quantity. The caller builds the dialog with a document
 * type and a theme, calls SetBatchData to load the grid and set the mode, shows the form, and then
 * reads BatchOrderData when the result is OK. SetBatchData, the cell change handler and
 * FormClosing share flags that turn change tracking and close prompts on and off. Grid edits keep
 * the serial numbers and the running quantity total up to date. On OK the rows are checked and
 * merged into the caller's dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;


namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Displays a data-entry grid where user can input Batch name & quantity in respective columns.
    /// </summary>
    public partial class BatchOrderDialog : FormExtended
    {

        #region Private Variables

        /// <summary>
        /// Read by SetPreferenceStyle as soon as the constructor runs, so it must not be null.
        /// </summary>
        private IDocumentTheme _theme = null;
        /// <summary>
        /// Holds the same dictionary object the caller passed to SetBatchData, so cmdOK_Click's
        /// Clear and Add calls change the caller's dictionary. It stays null until SetBatchData
        /// runs.
        /// </summary>
        Dictionary<string, double> _dicProdOrderBatch;
        String _sPrimaryUnitName;
        String _sSecondaryUnitName;
        String _sTranUnitName;
        double _dTranUnitConvFactor;
        double _dBaseUnitConvFactor;

        DocumentType _docType;

        /// <summary>
        /// When false, none of the close, insert, delete or empty-grid prompts are shown.
        /// cmdOK_Click also clears it just before a successful close, so FormClosing does not
        /// prompt.
        /// </summary>
        bool _bolShowConfirmation;
        /// <summary>
        /// Set by any handled cell edit and reset by SetBatchData and FormClosing. OK only rebuilds
        /// the dictionary when this is true.
        /// </summary>
        bool _bolGridValueChanged;
        /// <summary>
        /// Turns CellValueChanged handling off while SetBatchData fills the grid or FormClosing
        /// clears it, so those bulk changes do not count as user edits. It stays false after
        /// closing until the next SetBatchData.
        /// </summary>
        bool _bolProcessCellValueChangedEvent;

        /// <summary>
        /// Starts as ReadRecord, so until SetBatchData sets another mode the grid keys do nothing
        /// and OK just cancels.
        /// </summary>
        FormMode _fmFormMode;
        double _dQtyTotal;

        /// <summary>
        /// Column indexes read from the designer columns after InitializeComponent. With the
        /// AddRange order SL, Batch, Quantity they are 0, 1 and 2.
        /// </summary>
        readonly int SL_CI, BATCH_CI, QTY_CI;
        #endregion Private Variables


        public BatchOrderDialog(DocumentType docType, IDocumentTheme theme)
        {
            // Must run first, because the column indexes and the style code below read
            // designer-created controls.
            InitializeComponent();

            //1.0 Initialize Local Variables            
            _docType = docType;
            // Has to be assigned before SetPreferenceStyle at the end of the constructor, which
            // reads its colours.
            _theme = theme;

            _fmFormMode = FormMode.ReadRecord;
            _bolShowConfirmation = true;

            SL_CI = colSL.Index;
            BATCH_CI = colBatch.Index;
            QTY_CI = colQty.Index;

            colBatch.HeaderText = CachedCompanySetting.Default.BatchNameColumnLabel;

            // Sorting is turned off so rows keep their entry order and their serial numbers stay
            // true.
            for (int c = 0; c < dgvBatchInput.ColumnCount; c++)
            {
                dgvBatchInput.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            SetPreferenceStyle();
        }



        #region Private Functions

        private void Form_Load(object sender, EventArgs e)
        {
            colSL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colBatch.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvBatchInput.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

            // Uses the saved size if there is one, otherwise 60 percent of the parent's size.
            // Form_Closed saves both size and position for the next opening.
            Size = FormUtil.GetLastOrNPercentParentSize(this, 60);
            Location = FormUtil.GetLastLocationNormalWindow(this);
        }


        private void Form_Shown(object sender, EventArgs e)
        {
            dgvBatchInput.Focus();
        }


        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these keys reach the form before the grid.
            // Escape closes through FormClosing, so the unsaved-changes prompt still applies.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                Close();

                return;
            }

            if (e.KeyCode == Keys.F12)
            {
                e.SuppressKeyPress = true;
                cmdOK.PerformClick();

                return;
            }
        }


        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Prompts only for real user edits, because bulk fills are kept out of
            // _bolGridValueChanged.
            if (_bolShowConfirmation && _bolGridValueChanged)
            {
                if (Msg.AskQuestion("Are you sure to close the dialog without saving changes?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    e.Cancel = true;

                    return;
                }
            }

            // Clears the grid and total so a reused dialog does not show stale rows. Event
            // handling is off first so the clear is not recorded as an edit.
            _bolProcessCellValueChangedEvent = false;

            //Clear lasting Grid Contents
            dgvBatchInput.Rows.Clear();

            _dQtyTotal = 0;
            lblQtyTotalAmount.Text = "0.00";

            _bolGridValueChanged = false;
        }


        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);
            FormUtil.SaveLastPointNormalWindow(this);
        }


        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In read-only mode OK works like Cancel. The changed flag is cleared so
                // FormClosing does not prompt.
                if (_fmFormMode == FormMode.ReadRecord)
                {
                    _bolGridValueChanged = false;
                    DialogResult = DialogResult.Cancel;

                    Close();

                    return;
                }


                // The last grid row is the blank entry row, so it is left out. A value of 0 means
                // only that entry row exists.
                int _iLastRow = dgvBatchInput.Rows.Count - 1;
                if (_iLastRow == 0)
                {
                    // Answering No or Cancel puts focus back on the entry row. Yes, or having
                    // prompts off, continues to the change check below.
                    if (_bolShowConfirmation && Msg.AskQuestion("No valid record found in the product batch order!\n\r\nAre you sure to close the dialog?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        SetNewEntryFocus();

                        return;
                    }
                }

                if (!_bolGridValueChanged)
                {
                    _bolGridValueChanged = false;
                    DialogResult = DialogResult.Cancel;

                    Close();

                    return;
                }


                // Merges rows into a fresh dictionary so an invalid row can abort without touching
                // the caller's data. Batch names are trimmed and compared exactly, so rows "A"
                // with 2 and "A " with 3 become one entry "A" with 5.
                Dictionary<string, double> _dicProdOrderBatchRecheck = new Dictionary<string, double>();
                {
                    string _sBatch;
                    double _dEntryQty;
                    for (int ri = 0; ri < _iLastRow; ri++)
                    {
                        _sBatch = dgvBatchInput[BATCH_CI, ri].FormattedValue.ToString().Trim();
                        if (_sBatch.Length == 0)
                        {
                            // Stops at the first empty batch name and selects that cell, leaving
                            // the caller's dictionary unchanged.
                            Msg.ShowWarning(colBatch.HeaderText + " value cannot be empty");
                            dgvBatchInput.CurrentCell = dgvBatchInput[BATCH_CI, ri];

                            dgvBatchInput.Focus();

                            return;
                        }


                        _dEntryQty = MyCore.GetDouble(dgvBatchInput[QTY_CI, ri].FormattedValue);
                        if (_dicProdOrderBatchRecheck.ContainsKey(_sBatch))
                        {
                            _dicProdOrderBatchRecheck[_sBatch] += _dEntryQty;
                        }
                        else
                        {
                            _dicProdOrderBatchRecheck.Add(_sBatch, _dEntryQty);
                        }
                    }
                }


                // Rewrites the caller's dictionary in place instead of replacing it, so the object
                // returned by BatchOrderData is the one the caller passed in.
                _dicProdOrderBatch.Clear();
                foreach (var _sProcOrdBatch in _dicProdOrderBatchRecheck.Keys)
                {
                    _dicProdOrderBatch.Add(_sProcOrdBatch, _dicProdOrderBatchRecheck[_sProcOrdBatch]);
                }


                // Prompts are turned off so the Close below does not ask about unsaved changes.
                _bolShowConfirmation = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception err)
            {
                Msg.ShowError(err.Message);
                Program.LogEvent(err.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }


        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void dgvBatchInput_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //Yes, no handling is done as all data input is taken care of by the EventHandlers.
        }


        private void dgvBatchInput_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Only single-row additions get defaults, such as the new row the grid creates while
            // the user types, or a row from Insert Row. SetBatchData adds several rows at once and
            // fills them itself, so it skips this step when it loads more than one batch.
            if (e.RowCount != 1)
            {
                return;
            }

            SetDefaultGridCellValue(e.RowIndex);
        }


        private void dgvBatchInput_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Quantity edits refresh the total. An edit in any column marks the grid as changed.
            if (!_bolProcessCellValueChangedEvent) return;

            if (e.ColumnIndex == QTY_CI)
            {
                UpdateTotalValues();
            }

            _bolGridValueChanged = true;
        }


        private void dgvBatchInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvBatchInput.CurrentCell == null || _fmFormMode == FormMode.ReadRecord)
            {
                return;
            }
            // Delete only removes a row when the SL cell is current. Otherwise only Tab, Return
            // and Delete go on to the navigation logic below.
            if (e.KeyCode == Keys.Delete)
            {
                if (dgvBatchInput.CurrentCell.OwningColumn == colSL)
                {
                    DeleteSelectedBatchRow();
                }
            }
            else if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Return)
            {
                return;
            }



            int _iGridLast = dgvBatchInput.ColumnCount - 1;
            int _iRowIndexInWork = dgvBatchInput.CurrentCell.RowIndex;

            // An empty Batch cell that is not being edited ends data entry, so Tab or Return here
            // moves focus to OK instead of into Quantity.
            if (dgvBatchInput.CurrentCell.ColumnIndex == colBatch.Index && !dgvBatchInput.IsCurrentCellInEditMode && dgvBatchInput.CurrentCell.FormattedValue.ToString().Length == 0)
            {
                //Cancel Tab Presses in Batch Column when in currentcell & when the no text is input
                e.SuppressKeyPress = true;
                cmdOK.Focus();

                return;
            }


            // On the last column, the last row sends focus to OK. Any other row moves to the first
            // editable, visible cell of the next row, scanning from Batch up to but not including
            // the last column. With three columns that is the Batch cell, for example Quantity on
            // row 0 goes to Batch on row 1.
            if (dgvBatchInput.CurrentCell.ColumnIndex == (_iGridLast))
            {
                //OVER FLOW!!! so Process FOCUS OVER RECORDSET
                if (_iRowIndexInWork == dgvBatchInput.RowCount - 1)
                {
                    //Last Row End in Balance Cell
                    e.SuppressKeyPress = true;
                    cmdOK.Focus();

                    return;
                }

                if (_iRowIndexInWork < dgvBatchInput.RowCount - 1)
                {
                    //LEFT TO RIGHT TAB WROAP UP OR DOWN
                    _iRowIndexInWork++;

                    //------------------------------------------------
                    //START WORK ON NEXT LINE ____ MOVE LEFT-RIGHT TAB TO NEXT ROW ____ LEFT TO RIGHT TAB WROAP UP OR DOWN  
                    for (int ci = BATCH_CI; ci < _iGridLast; ci++)
                    {
                        if (!dgvBatchInput[ci, _iRowIndexInWork].ReadOnly && dgvBatchInput[ci, _iRowIndexInWork].Visible)
                        {
                            dgvBatchInput.CurrentCell = dgvBatchInput[ci, _iRowIndexInWork];

                            e.SuppressKeyPress = true;
                            return;
                        }
                    }
                }

                return;
            }


            //STANDARD FLOW!!! DATA CELLs TO RIGHT FOCUSING
            for (int ci = dgvBatchInput.CurrentCell.ColumnIndex + 1; ci <= _iGridLast; ci++)
            {
                // Moves right to the next editable, visible cell in the same row. From SL (0) that
                // is Batch (1), and from Batch it is Quantity (2).
                if (!dgvBatchInput[ci, _iRowIndexInWork].ReadOnly && dgvBatchInput[ci, _iRowIndexInWork].Visible)
                {
                    //LEFT TO RIGHT STANDARD TAB
                    dgvBatchInput.CurrentCell = dgvBatchInput[ci, _iRowIndexInWork];

                    e.SuppressKeyPress = true;
                    return;
                }
            }


            //LEFT TO RIGHT TAB WROAP DOWN
            if (_iRowIndexInWork < dgvBatchInput.RowCount - 1)
            {
                // Reached only when no editable cell lies to the right of the current cell in its
                // row. Focus then wraps to the next row, or goes to OK on the last row.
                _iRowIndexInWork++;

                //------------------------------------------------
                //START WORK ON NEXT LINE ____ MOVE LEFT-RIGHT TAB TO NEXT ROW ____ LEFT TO RIGHT TAB WROAP UP OR DOWN  
                for (int ci = BATCH_CI; ci < _iGridLast; ci++)
                {
                    if (!dgvBatchInput[ci, _iRowIndexInWork].ReadOnly && dgvBatchInput[ci, _iRowIndexInWork].Visible)
                    {
                        dgvBatchInput.CurrentCell = dgvBatchInput[ci, _iRowIndexInWork];

                        e.SuppressKeyPress = true;
                        return;
                    }

                    continue;
                }
            }

            e.SuppressKeyPress = true;
            cmdOK.Focus();
        }


        private void dgvBatchInput_Enter(object sender, EventArgs e)
        {
            //Modify Default Style
            dgvBatchInput.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            // Restores the active highlight that Leave replaced. The current cell's own Style is
            // set as well, because Leave wrote inactive colours there and those override the
            // defaults.
            dgvBatchInput.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;

            // Control Current Cell Style
            if (dgvBatchInput.CurrentCell != null)
            {
                dgvBatchInput.CurrentCell.Style.SelectionBackColor = SystemColors.Highlight;
                dgvBatchInput.CurrentCell.Style.SelectionForeColor = SystemColors.HighlightText;
            }
        }


        private void dgvBatchInput_Leave(object sender, EventArgs e)
        {
            // Greys the selection while the grid has no focus, so the user can see where focus is.
            dgvBatchInput.DefaultCellStyle.SelectionBackColor = SystemColors.InactiveCaption;
            dgvBatchInput.DefaultCellStyle.SelectionForeColor = SystemColors.InactiveCaptionText;

            if (dgvBatchInput.CurrentCell != null)
            {
                dgvBatchInput.CurrentCell.Style.SelectionBackColor = SystemColors.InactiveCaption;
                dgvBatchInput.CurrentCell.Style.SelectionForeColor = SystemColors.InactiveCaptionText;
            }
        }


        private void mnuInsert_Click(object sender, EventArgs e)
        {
            if (_bolShowConfirmation && Msg.AskQuestion("Are you sure to insert a row before current row?") != DialogResult.Yes)
            {
                return;
            }

            // Inserts a blank row above the current one. RowsAdded gives it defaults, and the call
            // below then renumbers every SL cell in order.
            int _iRowIndex = dgvBatchInput.CurrentRow.Index;
            dgvBatchInput.Rows.Insert(_iRowIndex, 1);

            DGVUtil.ResetSLNoColumeValue(dgvBatchInput, SL_CI);
        }


        private void mnuDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedBatchRow();
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvBatchInput);
        }




        /// <summary>
        /// Wired in the designer to the notifier's ThemeChanged event. It reapplies the current
        /// fonts and theme colours.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            //preferenceChangeNotifier_FontChanged
            SetPreferenceStyle();
        }

        #endregion Private Functions



        /// <summary>
        /// Dictionary of product batch names and their ordered quantities.
        /// </summary>
        public Dictionary<string, double> BatchOrderData
        {
            // Only meaningful after SetBatchData, and its contents change only when OK succeeds.
            get { return _dicProdOrderBatch; }
        }


        /// <summary>
        /// Can be used to set the values for the display control.
        /// </summary>
        /// <param name="dicProdOrderBatch">Dictionary of product batch names and quantities.</param>
        /// <param name="sProductName">Product Name.</param>
        /// <param name="fmFormMode">Form mode; editing is disabled in normal mode.</param>
        /// <param name="bolShowConfirmation">Form windows closing confirmation setting.</param>
        /// <param name="sPrimaryUnitName">Primary unit name of the product.</param>
        /// <param name="sSecondaryUnitName">Secondary unit name of the product.</param>
        /// <param name="dBaseUnitConvFactor">Base unit conversion factor of the product.</param>
        /// <param name="sTranUnitName">Tran unit name of the product.</param>
        /// <param name="dTranUnitConvFactor">Tran unit conversion factor of the product.</param>
        public void SetBatchData(Dictionary<string, double> dicProdOrderBatch, string sProductName, FormMode fmFormMode, bool bolShowConfirmation, string sPrimaryUnitName, string sSecondaryUnitName, double dBaseUnitConvFactor, string sTranUnitName, double dTranUnitConvFactor)
        {
            try
            {
                // Event handling stays off while the grid is refilled. The finally block turns it
                // back on and resets the changed flag, whether or not loading succeeds.
                Cursor.Current = Cursors.WaitCursor;
                _bolProcessCellValueChangedEvent = false;

                _fmFormMode = fmFormMode;
                _bolShowConfirmation = bolShowConfirmation;

                _sPrimaryUnitName = sPrimaryUnitName;
                _sSecondaryUnitName = sSecondaryUnitName;
                _sTranUnitName = sTranUnitName;
                _dBaseUnitConvFactor = dBaseUnitConvFactor;
                _dTranUnitConvFactor = dTranUnitConvFactor;

                _dicProdOrderBatch = dicProdOrderBatch;
                // Sums the passed quantities. An empty dictionary gives 0. For {"A": 2, "B": 3}
                // the label shows 5.
                _dQtyTotal = _dicProdOrderBatch.Values.Sum();

                colQty.HeaderText = _sTranUnitName + "   [Qty]";
                lblProdValue.Text = sProductName;
                lblUnitValue.Text = sTranUnitName + " (Document Unit)";

                // Any mode other than ReadRecord leaves the grid editable.
                dgvBatchInput.ReadOnly = (_fmFormMode == FormMode.ReadRecord);
                lblQtyTotalAmount.Text = _dQtyTotal.ToString();

                dgvBatchInput.Enabled = true;
                cmdOK.Enabled = true;


                //---------------------------------------------------------------------
                dgvBatchInput.Rows.Clear();
                if (_dicProdOrderBatch.Count > 0)
                {
                    // One row is added per batch, in the dictionary's enumeration order.
                    dgvBatchInput.Rows.Add(_dicProdOrderBatch.Count);
                }


                int _iRow = -1;
                foreach (var _sProcOrdBatch in _dicProdOrderBatch.Keys)
                {
                    _iRow++;

                    dgvBatchInput[SL_CI, _iRow].Value = _iRow + 1;
                    dgvBatchInput[BATCH_CI, _iRow].Value = _sProcOrdBatch;
                    dgvBatchInput[QTY_CI, _iRow].Value = _dicProdOrderBatch[_sProcOrdBatch];
                }

                // Numbers the row right after the filled ones, the entry row that cmdOK_Click
                // leaves out. In the example above that row is index 2 and gets SL 3. If the row
                // is missing, the catch disables the grid and OK.
                dgvBatchInput[SL_CI, ++_iRow].Value = _iRow + 1;
                SetNewEntryFocus();
            }
            catch (Exception err)
            {
                // After a load failure the dialog can only be cancelled.
                dgvBatchInput.Enabled = false;
                cmdOK.Enabled = false;

                Program.LogEvent(err.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(err.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;

                _bolGridValueChanged = false;
                _bolProcessCellValueChangedEvent = true;
            }
        }


        private void SetNewEntryFocus()
        {
            // Gives the grid focus and marks the last row's Batch cell as selected. Selecting a
            // cell does not move CurrentCell.
            dgvBatchInput.Select();

            int _iRow = dgvBatchInput.RowCount - 1;
            if (_iRow < 0) return;

            dgvBatchInput[BATCH_CI, _iRow].Selected = true;//Set Focus
        }



        private void UpdateTotalValues()
        {
            // Rounds to 5 decimals to hide floating-point noise, so 0.1 plus 0.2 shows as 0.3 and
            // not as 0.30000000000000004.
            _dQtyTotal = System.Math.Round(DGVUtil.GetDGVColumnSum(dgvBatchInput, QTY_CI), 5);

            lblQtyTotalAmount.Text = _dQtyTotal.ToString();
        }



        private void DeleteSelectedBatchRow()
        {
            // The new-entry row and a missing current row are left alone.
            if (dgvBatchInput.CurrentRow == null || dgvBatchInput.CurrentRow.IsNewRow)
            { //get out on Emty Row or NewRow [last link which can't be deleted]
                return;
            }

            if (_bolShowConfirmation && Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // After the row is removed, serial numbers are renumbered and the total is recomputed,
            // since the removed quantity no longer counts.
            dgvBatchInput.Rows.Remove(dgvBatchInput.CurrentRow);

            DGVUtil.ResetSLNoColumeValue(dgvBatchInput, SL_CI);
            UpdateTotalValues();
        }



        /// <summary>
        /// Can be used to set Visual appearance as per the preference setting.
        /// </summary>
        private void SetPreferenceStyle()
        {
            // Each call builds new Font objects from the preference font: bold for Quantity cells,
            // and 3 points larger for the total labels.
            Font _fntPref = PreferenceSetting.Default.DefaultFont;

            Font = _fntPref;

            colQty.DefaultCellStyle.Font = new Font(_fntPref, FontStyle.Bold);
            lblQtyTotalLabel.Font = new Font(_fntPref.FontFamily, _fntPref.Size + 3);
            lblQtyTotalAmount.Font = new Font(_fntPref.FontFamily, _fntPref.Size + 3, FontStyle.Bold);


            //Style the Theme Attributes
            BackColor = _theme.GridBack;

            dgvBatchInput.BackgroundColor = _theme.GridBack;
            dgvBatchInput.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
            dgvBatchInput.AlternatingRowsDefaultCellStyle.BackColor = _theme.GridAltRowColor;
            dgvBatchInput.GridColor = _theme.GridLineColor;
            dgvBatchInput.ColumnHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;
            dgvBatchInput.RowHeadersDefaultCellStyle.BackColor = _theme.GridHeaderColor;

            colQty.DefaultCellStyle.ForeColor = _theme.GridQtyColForeColor;

            // Read-only columns such as SL get the read-only row colour, so they look different
            // from the editable Batch and Quantity columns.
            foreach (DataGridViewColumn _col in dgvBatchInput.Columns)
            {
                if (_col.ReadOnly)
                {
                    _col.DefaultCellStyle.BackColor = _theme.GridDefaultRowColorReadOnly;
                }
                else
                {
                    _col.DefaultCellStyle.BackColor = _theme.GridDefaultRowColor;
                }
            }

            tlpBottom.BackColor = _theme.BalanceInfoPanBack;
            lblQtyTotalLabel.ForeColor = _theme.BalanceInfoQtyTotalFore;
            lblQtyTotalAmount.ForeColor = _theme.BalanceInfoQtyTotalFore;

            cmdOK.ForeColor = _theme.SavePanCommandButtonFore;
            cmdCancel.ForeColor = _theme.SavePanCommandButtonFore;
        }


        /// <summary>
        /// Can be used to set default/basic values in the Grid Cells in the newly added row.
        /// </summary>
        private void SetDefaultGridCellValue(int iRowIndex)
        {
            // Sets the row's serial number to its position plus one and its quantity to "0.00".
            // Any failure while doing so is ignored.
            try
            {
                dgvBatchInput.Rows[iRowIndex].Cells[SL_CI].Value = iRowIndex + 1;
                dgvBatchInput.Rows[iRowIndex].Cells[QTY_CI].Value = "0.00";
            }
            catch
            {
            }
        }
    }
}
