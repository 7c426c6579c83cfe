/*
 * Lets a user tick one or more rows supplied by a SelectionBase and keeps the ticked IDs in a
 * one-column DataTable that the host reads through SelectionTable. The grid starts in virtual
 * mode: its row count comes from TotalRowCount, data cells are pulled through GetCellValue, and
 * the checkbox in column 0 shows whether that row's ID is in the selection table. Search text
 * restarts a timer, and when it fires DoSearch either binds a search result table in non-virtual
 * mode or, on empty text, rebuilds the virtual grid. Clicks, double-clicks, Enter and Space all
 * toggle a row through dgvMain_CellClick. Tab and the OK and Cancel buttons raise CloseSelection
 * so the host can read SelectionTable and IsUserCanceled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.ReportCtrls
{
    public partial class UserSelectionGui : UserControl
    {
        /// <summary>
        /// Raised only through CloseSelectionGui, after any cancel clearing has been done.
        /// </summary>
        public event EventHandler CloseSelection;
        /// <summary>
        /// When false, ToggleSelection empties the selection before each change, so at most one ID
        /// is kept.
        /// </summary>
        bool _enbaleMultipleSelection = true;
        /// <summary>
        /// Set on each checkbox toggle to the selected row's column 1 value, or "" when that value
        /// is null.
        /// </summary>
        object _selectedTextDisplayVall = string.Empty;

        /// <summary>
        /// Column 0 holds the selected IDs; its name matches the grid column used by
        /// GetSelectedRowID to read a row's ID.
        /// </summary>
        private DataTable _dtUserSelected;
        SelectionBase _selectionBase;
        
        public DataTable SelectionTable 
        {
            get { return _dtUserSelected; }
        }
        private bool _dontProcessDgvClick;

        private bool _isUserCanceled;
        /// <summary>
        /// Set to true by the Cancel button; the setter lets the host reset it before reuse.
        /// </summary>
        public bool IsUserCanceled { get { return _isUserCanceled; } set { _isUserCanceled = value; } }

        /// <summary>
        /// Setting false shows the heading with a fixed text; setting true does not hide it again.
        /// </summary>
        public bool EnableMultipleSelection
        {
            get
            {
                return _enbaleMultipleSelection;
            }
            set
            {
                _enbaleMultipleSelection = value;
                if (!value)
                {
                    this.lblHeading.Visible = true;
                    this.lblHeading.Text = "You can only Select one Item";
                }
            }
        }
        /// <summary>
        /// Only changes the label text, not its visibility; set it after EnableMultipleSelection =
        /// false, since that setter overwrites the text.
        /// </summary>
        public string SingleSelectionUserInfoHeading 
        { 
            set 
            {
                this.lblHeading.Text = value;
            }
            get 
            {
                return this.lblHeading.Text;
            }
        }
        public object SelectedColDisplayVal
        {
            get { return _selectedTextDisplayVall; }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the checkbox column at index 0;
        /// InitColumns then appends the data columns after it, so grid column n shows SelectionBase
        /// column n-1.
        /// </summary>
        public UserSelectionGui(SelectionBase selectionBase)
        {
            InitializeComponent();
            _dtUserSelected = new DataTable();
            _selectionBase = selectionBase; 
            InitializeRowCount();
            InitColumns();
        }
        private void InitColumns()
        {
            // Each child of the column info's first node describes one column; its inner text is
            // both header and column name.
            foreach (XmlNode node in _selectionBase.GetColumnInfo().FirstChild.ChildNodes)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.HeaderText = node.InnerText;
                col.Name = node.InnerText;             
                foreach (XmlAttribute attri in node.Attributes)
                {
                    // This Type check runs once per attribute, so every column node needs a Type
                    // attribute.
                    if (node.Attributes["Type"].Value == "FLOAT")
                    {
                        col.ValueType = typeof(double);
                    }
                    else if (node.Attributes["Type"].Value == "TEXT")
                    {
                        col.ValueType = typeof(string);
                    }
                    if (attri.Name == "MinSize")
                    {
                        col.MinimumWidth = Convert.ToInt32(node.Attributes["MinSize"].Value);
                    }
                    if (attri.Name == "Size")
                    {
                        col.Width = Convert.ToInt32(node.Attributes["Size"].Value);
                    }
                    if (attri.Name == "Visibility")
                    {
                        col.Visible = Convert.ToBoolean(node.Attributes["Visibility"].Value);
                    }
                    // Only the first column flagged UserSelection becomes the ID column; once the
                    // table has a column, later flags and rebuilds leave it unchanged.
                    if (attri.Name == "UserSelection" && Convert.ToBoolean(node.Attributes["UserSelection"].Value))
                    {
                        if (_dtUserSelected.Columns.Count < 1)
                        {
                            _dtUserSelected.Columns.Add(node.InnerText);
                        }
                    }
                }
                this.dgvMain.Columns.Add(col);
            }
        }
        private void InitializeDgvColumnAttributes(XmlDocument xmlDoc)
        {
            try
            {
                foreach (XmlNode node in xmlDoc.FirstChild.ChildNodes)
                {
                    DataGridViewTextBoxColumn col = null;
                    for (int count = 1; count < dgvMain.Columns.Count; count++)
                    {
                        if (dgvMain.Columns[count].HeaderText == node.InnerText)
                        {
                            col = (DataGridViewTextBoxColumn)dgvMain.Columns[count];
                            break;
                        }
                    }
                    foreach (XmlAttribute attri in node.Attributes)
                    {
                        if(node.Attributes["Type"].Value=="FLOAT")
                        {
                            col.ValueType = typeof(double);
                        }
                        else if (node.Attributes["Type"].Value == "TEXT")
                        {
                            col.ValueType = typeof(string);
                        }
                        if (attri.Name == "MinSize")
                        {
                            col.MinimumWidth = Convert.ToInt32(node.Attributes["MinSize"].Value);
                        }
                        if (attri.Name == "Size")
                        {
                            col.Width = Convert.ToInt32(node.Attributes["Size"].Value);
                        }
                        if (attri.Name == "Visibility")
                        {
                            col.Visible = Convert.ToBoolean(node.Attributes["Visibility"].Value);
                        }                        
                    } 
                }
            }
            catch { }
        }
        private void InitializeRowCount()
        {
            dgvMain.RowCount = _selectionBase.TotalRowCount();
        }
        private void InitalizeCache() {
            _selectionBase.CreateCache();
        }
        private void DoSearch()
        {
            // Empty or whitespace-only text restores the full virtual list: the checkbox column is
            // kept, the others removed, the cache reset and rebuilt, then columns and row count
            // reloaded. DataSource is cleared before Rows.Clear because clearing the rows of a
            // bound grid throws.
            if (string.IsNullOrEmpty(txtSeachData.Text.Trim()))
            {
                this.dgvMain.VirtualMode = true;
                var colCheckBoxReset = (DataGridViewCheckBoxColumn)this.dgvMain.Columns[0];
                this.dgvMain.DataSource = null;
                this.dgvMain.Rows.Clear();
                this.dgvMain.Columns.Clear();
                this.dgvMain.Columns.Add(colCheckBoxReset);
                this._selectionBase.ResetCacheData();
                this._selectionBase.CreateCache();
                InitColumns();
                InitializeRowCount();
                return;
            }

            // With a search term the grid is bound to the returned table instead, and columns come
            // from data binding.
            this.dgvMain.VirtualMode = false;
            var tblSearch = this._selectionBase.Search(txtSeachData.Text.Trim()); 
            DataGridViewCheckBoxColumn colCheckBox = (DataGridViewCheckBoxColumn)this.dgvMain.Columns[0];
            this.dgvMain.Columns.Clear();
            this.dgvMain.Columns.Add(colCheckBox);
            // The appended empty row ends up as the grid's last row; the Count-1 loops skip it,
            // and clicking it does nothing because its ID is empty.
            tblSearch.Rows.Add(tblSearch.NewRow());             
            this.dgvMain.DataSource = tblSearch;

            // Re-ticks rows whose IDs were selected before, so choices survive from one search to
            // the next.
            this.SelectValuesWhenNotInVirtual();

            XmlDocument cols = this._selectionBase.GetColumnInfo();
            // Runs after binding because the columns it adjusts only exist once DataSource is set.
            this.InitializeDgvColumnAttributes(cols);
        }
        private void CloseSelectionGui() {
            if (CloseSelection != null) {
                CloseSelection(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Duplicates are ignored, so each ID appears at most once in the selection table.
        /// </summary>
        private void AddSelection(object value)
        {
            if(IsSelectionPresent(value))
                return;
            var ndr = _dtUserSelected.NewRow();
            ndr[0]=value;
            _dtUserSelected.Rows.Add(ndr);
        }
        private void RemoveFromSelection(object value)
        {
            // Removes at most one row, the first whose text equals the value; AddSelection keeps
            // IDs unique, so one is enough.
            if (IsSelectionPresent(value))
            {
                for (int count = 0; count < _dtUserSelected.Rows.Count; count++)
                {
                    if (_dtUserSelected.Rows[count][0].ToString() == value.ToString())
                    {
                        _dtUserSelected.Rows.RemoveAt(count);
                        break;
                    }
                }
            }                
        }
        /// <summary>
        /// Compares trimmed strings, so the int 5 and the text "5 " count as the same ID.
        /// </summary>
        bool IsSelectionPresent(object selectionObj)
        {
            if (_dtUserSelected.Rows.Count < 1)
                return false;
            if (_dtUserSelected.AsEnumerable().Where(it=>it[0].ToString().Trim()==selectionObj.ToString().Trim()).Count() > 0)
                return true; 
            return false;
        }
        /// <summary>
        /// Example in single mode with A ticked: ticking B clears A, unticks bound rows and adds B;
        /// unticking B clears everything and the removal finds nothing. In virtual mode Invalidate
        /// makes CellValueNeeded redraw the checkboxes.
        /// </summary>
        void ToggleSelection(bool chkValue, object selectionIDVal) {
            if (!_enbaleMultipleSelection) { 
                _dtUserSelected.Rows.Clear();
                if (!this.dgvMain.VirtualMode)
                {
                    foreach (DataGridViewRow row in this.dgvMain.Rows)
                        row.Cells[0].Value = false;
                }
                this.dgvMain.Invalidate();
            }
            if (chkValue)
                AddSelection(selectionIDVal);
            else
                RemoveFromSelection(selectionIDVal); 
        }
        /// <summary>
        /// Returns null when no ID column was defined; otherwise reads the row's cell in the column
        /// named like the selection column, which in virtual mode comes from CellValueNeeded.
        /// </summary>
        object GetSelectedRowID( int rowIndex) {
            if (_dtUserSelected.Columns.Count < 1) 
                return null;
            return this.dgvMain.Rows[rowIndex].Cells[_dtUserSelected.Columns[0].ColumnName].Value;
       }
        object GetSelectedRowID(DataGridViewRow row)
        {
            if (_dtUserSelected.Columns.Count < 1)
                return null;
            return row.Cells[_dtUserSelected.Columns[0].ColumnName].Value;
        }
        /// <summary>
        /// Focuses the grid and selects the row of the first selected ID, or row 0 when there is
        /// none.
        /// </summary>
        public void MakeFirstRowSelected()
        {
            dgvMain.Focus();
            if (SelectionTable != null && SelectionTable.Rows.Count > 0)
            {
                var val = SelectionTable.Rows[0][0].ToString();
                int iVal = -1;
                // The loop ends after its first row: TryParse leaves iVal at the parsed number or
                // 0, and both branches break. So iVal is the first selected ID as an int, or 0 if
                // it does not parse.
                foreach (var item in SelectionTable.Rows)
                {
                    int.TryParse(((DataRow)item)[0].ToString(), out iVal);
                    if (iVal != 0) { 
                        break;
                    }
                    else if(iVal!=-1)
                    {
                        break;
                    }
                }
                // RowNumberBasedOnID is treated as one-based: a result of 5 selects row index 4.
                // Index 0 or an out-of-range result falls through to selecting row 0. Cells[1]
                // needs at least one data column.
                int rowNo = _selectionBase.RowNumberBasedOnID(iVal)-1;
                if ((rowNo != -1) && (rowNo > 0) &&(rowNo < dgvMain.Rows.Count))
                {
                    this.dgvMain.Rows[rowNo].Cells[1].Selected = true;
                    this.dgvMain.Rows[rowNo].Selected = true;
                }
                else if (this.dgvMain.Rows.Count > 0)
                {
                    this.dgvMain.Rows[0].Cells[1].Selected = true;
                    this.dgvMain.Rows[0].Selected = true;
                }
            }
            else if (this.dgvMain.Rows.Count > 0)
            {
                this.dgvMain.Rows[0].Cells[1].Selected = true;
                this.dgvMain.Rows[0].Selected = true;
            }
        }
        /// <summary>
        /// Only acts in non-virtual mode, where checkboxes are stored cell values; each selected ID
        /// ticks only its first matching row before Refresh repaints.
        /// </summary>
        public void MakeSelectionVisiableifNecerasy() {
            if (!this.dgvMain.VirtualMode)
            { 
             foreach(var item in _dtUserSelected.Rows) {
             var val = ((DataRow)item)[0];
                for (int count = 0; count < this.dgvMain.Rows.Count-1; count++) {                
                       if (dgvMain.Rows[count].Cells[_dtUserSelected.Columns[0].ColumnName].Value.ToString() == val.ToString()) {
                           dgvMain.Rows[count].Cells[0].Value  = true;
                           break;
                       }
                   }
               }
            dgvMain.Refresh();
            }
        }
        /// <summary>
        /// Unlike MakeSelectionVisiableifNecerasy, ticks every row whose ID matches, not just the
        /// first.
        /// </summary>
        void SelectValuesWhenNotInVirtual() {
            foreach (DataRow item in _dtUserSelected.Rows)
            {
                for (int count = 0; count < this.dgvMain.Rows.Count-1; count++)
                {
                    if (item[0].ToString() == dgvMain.Rows[count].Cells[_dtUserSelected.Columns[0].ColumnName].Value.ToString()){
                        dgvMain.Rows[count].Cells[0].Value = true;
                    }
                }
            }
        }
        /// <summary>
        /// Only column 0 toggles. With full-row selection the clicked row is already
        /// SelectedRows[0], whose checkbox state is read.
        /// </summary>
        private void dgvMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if(_dontProcessDgvClick)
                return;
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            if (e.ColumnIndex == 0 && e.RowIndex>=0 )
            {
                // Throws rather than toggling when the column XML flagged no UserSelection column.
                if (this._dtUserSelected.Columns.Count < 1)
                    throw new Exception("No User Selected Columns Defined");
                object selectedRowIDVal = GetSelectedRowID(e.RowIndex);
                if ((selectedRowIDVal==null) || selectedRowIDVal.ToString()==string.Empty)
                    return;
                // Inverts the current tick; Convert.ToBoolean(null) is false, so a row with no
                // value becomes ticked.
                Boolean chkVal = !Convert.ToBoolean(dgvMain.SelectedRows[0].Cells[0].Value);
                if (dgvMain.SelectedRows[0].Cells.Count >1)
                    _selectedTextDisplayVall = dgvMain.SelectedRows[0].Cells[1].Value ?? "";

                this.ToggleSelection(chkVal, selectedRowIDVal);
                // Bound rows keep their own checkbox value, so it is written and committed here;
                // in virtual mode the callers' InvalidateCell redraws it from the selection table.
                if(!dgvMain.VirtualMode)
                {
                    dgvMain.SelectedRows[0].Cells[0].Value  = chkVal;
                    dgvMain.CommitEdit( DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Supplies cells in virtual mode: data column n reads SelectionBase column n-1, and column
        /// 0 is true only if the row's ID is selected. Exceptions are written to the console and
        /// the cell keeps its default value.
        /// </summary>
        private void dgvMain_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > 0 && e.RowIndex >= 0)
                {
                    var val = this._selectionBase.GetCellValue(e.RowIndex, e.ColumnIndex-1);
                    e.Value = val;
                }
                else if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                {
                    if (this._dtUserSelected.Columns.Count < 1)
                        throw new Exception("No User Selected Columns Defined");
                    object selectedRowIDVal =  GetSelectedRowID(e.RowIndex);
                   if(selectedRowIDVal==null)
                       return;

                    if ((selectedRowIDVal != null) && (IsSelectionPresent(selectedRowIDVal)))
                    {
                        e.Value = true;
                    }
                    else
                    {
                        e.Value = false;
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Enter and Space both toggle the selected row by calling the click handler for column 0.
        /// Letters and digits move typing into the search box, replacing its text with that one
        /// character and starting the search timer.
        /// </summary>
        private void dgvMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.dgvMain.SelectedRows.Count > 0)
                {
                    this.dgvMain.Rows[this.dgvMain.SelectedRows[0].Cells[0].RowIndex].Cells[1].Selected = true;
                    this.dgvMain_CellClick(this, new DataGridViewCellEventArgs(0, dgvMain.SelectedRows[0].Cells[0].RowIndex));
                    this.dgvMain.InvalidateCell(dgvMain.SelectedRows[0].Cells[0]);
                }
            }
            else if (e.KeyCode == Keys.Space)
            {
                if (this.dgvMain.SelectedRows.Count > 0)
                {
                    this.dgvMain.Rows[this.dgvMain.SelectedRows[0].Cells[0].RowIndex].Cells[1].Selected = true;
                    this.dgvMain_CellClick(this, new DataGridViewCellEventArgs(0, dgvMain.SelectedRows[0].Cells[0].RowIndex));
                    this.dgvMain.InvalidateCell(dgvMain.SelectedRows[0].Cells[0]);
                }
            }
            else if ((int)e.KeyCode >= (int)Keys.A && (int)e.KeyCode <= (int)Keys.Z || (int)e.KeyCode >= (int)Keys.D0 && (int)e.KeyCode <= (int)Keys.D9) 
            {                  
                e.SuppressKeyPress = true;
                // For A–Z, KeyValue is the uppercase character code, so the box always receives
                // capitals.
                txtSeachData.Text = ((char)e.KeyValue).ToString();
                txtSeachData.SelectionStart = 1;
                txtSeachData.Select();
            }
            else if ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9)
            {
                // NumPad keys are converted to their digit, so NumPad7 gives "7".
                int iDigit = e.KeyValue - (int)Keys.NumPad0;
                e.SuppressKeyPress = true;
                txtSeachData.Text = iDigit.ToString();
                txtSeachData.SelectionStart = 1;
                txtSeachData.Select();
            }
            else if (e.KeyCode == Keys.Back)
            {
                // Backspace only moves focus to the search box with the caret at the end; no
                // character is deleted.
                e.SuppressKeyPress = true;
                txtSeachData.SelectionStart = txtSeachData.Text.Length;
                txtSeachData.SelectionLength = 1;
                txtSeachData.Select();
            }

        }

        private void dgvMain_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Tab closes: with nothing selected it behaves as Cancel, otherwise it closes keeping
            // the selection.
            if (e.KeyCode == Keys.Tab)
            {
                if (this._dtUserSelected.Rows.Count < 1)
                {
                    cmdCancelAndCloseSelectionWindow.PerformClick();
                    return;
                }
                CloseSelectionGui();
            }
        }

        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Toggles whichever row is selected, regardless of the double-clicked column.
            this.dgvMain_CellClick(this, new DataGridViewCellEventArgs(0, dgvMain.SelectedRows[0].Cells[0].RowIndex));
            this.dgvMain.InvalidateCell(dgvMain.SelectedRows[0].Cells[0]);
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            this.DoSearch();
        }

        /// <summary>
        /// Restarting on every change debounces the search: DoSearch runs 800 ms after the last
        /// keystroke.
        /// </summary>
        private void txtSeachData_TextChanged(object sender, EventArgs e)
        {
            tmSearch.Stop();
            tmSearch.Start();
        }

        private void tmSearch_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each tick a one-shot search.
            tmSearch.Stop();
            DoSearch();
        }

        /// <summary>
        /// Handling the event with an empty body stops the grid from showing its default data error
        /// dialog.
        /// </summary>
        private void dgvMain_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        private void txtSeachData_KeyDown(object sender, KeyEventArgs e)
        {
            // Moves arrow, page and Enter keys from the search box to the grid. Keys.Next and
            // Keys.Prior share values with PageDown and PageUp, so page keys move one row like the
            // arrows.
            if (e.KeyCode == Keys.Down ||
            e.KeyCode == Keys.Up ||
            e.KeyCode == Keys.PageUp ||
            e.KeyCode == Keys.PageDown ||
            e.KeyCode == Keys.Enter
            )
            {
                e.SuppressKeyPress = true;
                this.dgvMain.Focus();
                if (dgvMain.SelectedRows != null && dgvMain.SelectedRows.Count > 0)
                {
                    int rowNo = 0;
                    if (e.KeyCode == Keys.Down ||
                        e.KeyCode == Keys.PageDown ||
                        e.KeyCode == Keys.Next)
                    {
                        rowNo = dgvMain.SelectedRows[0].Index + 1;
                        if (rowNo < dgvMain.RowCount)
                        {
                            dgvMain.CurrentCell = dgvMain[1, rowNo];
                        }

                    }
                    else if (e.KeyCode == Keys.Up ||
                        e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Prior
                        )
                    {
                        rowNo = dgvMain.SelectedRows[0].Index - 1;
                        if (rowNo >= 0)
                        {
                            dgvMain.CurrentCell = dgvMain[1, rowNo];
                        }
                    }
                    else if (e.KeyCode == Keys.Return)
                    {
                        // Enter toggles the current row, then moves the selection to the grid's
                        // second row when there is one.
                        this.dgvMain.Focus();
                        this.dgvMain.Rows[dgvMain.SelectedRows[0].Cells[0].RowIndex].Selected = true;
                        this.dgvMain.Rows[dgvMain.SelectedRows[0].Cells[0].RowIndex].Cells[1].Selected = true;
                        dgvMain_CellClick(this, new DataGridViewCellEventArgs(0, dgvMain.SelectedRows[0].Cells[0].RowIndex));
                        dgvMain.InvalidateCell(dgvMain.SelectedRows[0].Cells[0]);
                        if (this.dgvMain.RowCount > 1)
                        {
                            this.dgvMain.Rows[1].Selected = true;
                            this.dgvMain.Rows[1].Cells[1].Selected = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// In virtual mode clearing the table and invalidating is enough because checkboxes are
        /// recomputed; bound rows must be unticked one by one. Clearing the search text starts the
        /// timer, and DoSearch then restores the full virtual list.
        /// </summary>
        private void cmdClearAllSelection_Click(object sender, EventArgs e)
        {
            if (this.dgvMain.VirtualMode)
            {
                this._dtUserSelected.Rows.Clear();
                this.dgvMain.Invalidate();
            }
            else
            {
                this._dtUserSelected.Rows.Clear();
                foreach (DataGridViewRow row in this.dgvMain.Rows)
                {
                    row.Cells[0].Value = false;

                }
            }
            if (this.txtSeachData.Text.Length > 0)
            {
                this.txtSeachData.Text = "";
            }

        }

        /// <summary>
        /// The flag and clearing come before the event, so the host sees IsUserCanceled true and an
        /// empty SelectionTable.
        /// </summary>
        private void cmdCancelAndCloseSelectionWindow_Click(object sender, EventArgs e)
        {
            _isUserCanceled = true;
            this.cmdClearAllSelection.PerformClick();
            CloseSelectionGui();
        }

        /// <summary>
        /// Closes without touching IsUserCanceled or the selection.
        /// </summary>
        private void cmdCloseWithSelection_Click(object sender, EventArgs e)
        {
            CloseSelectionGui();
        }

        private void txtSeachData_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Same Tab rule as the grid, so Tab closes the control from either place.
            if (e.KeyCode == Keys.Tab)
            {
                if (this._dtUserSelected.Rows.Count < 1)
                {
                    cmdCancelAndCloseSelectionWindow.PerformClick();
                    return;
                }
                CloseSelectionGui();
            }
            
        }
    }
}
