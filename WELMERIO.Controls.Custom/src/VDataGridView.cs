/*
 * Shows the rows of an SQL query in a read-only, full-row grid, with an optional caption above and
 * a search box below. InitVirtualData stores the query and LoadData wraps it in a WITH clause,
 * fills a DataTable in one go and binds its DefaultView. After each reset binding,
 * vdgvex_DataBindingComplete reapplies alignment, formats, minimum widths, hidden and fill
 * columns. The search text becomes the view's RowFilter through BuildRowFilter on the sort column.
 * Keys typed in the grid seed the search box, and arrow keys in the box move the grid's current
 * row. With AutoLayoutPersistChange, column widths go to the current user's registry before a new
 * query and on dispose, and are read back on the first binding after InitVirtualData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// A captioned, read-only grid over an SQL query with a search box: typing in the grid moves
    /// the key into the search box, which filters the rows on the sort column (text columns by
    /// "starts with", numeric and date columns by "equals"). The rows of the query are loaded at
    /// once.
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class VDataGridView : UserControl
    {
        /// <summary>
        /// Handlers get the current cell's formatted text, its column and row, and the original key
        /// arguments.
        /// </summary>
        public delegate void VirtualDGVCellKeyDown(object sender, VDGVCellKeyDownEvent e);

        private Label lblCaption;
        private VGridViewInternal vdgvex;
        private TextBox txtSearch;

        private string _sConnectionString;
        private string _sSelectSQL;
        private string _sColumnNameToSortBy;
        private int[] _irrHiddenColIndices;
        private int[] _irrFillColIndices;
        private DataTable _dtData;
        private bool _bolAutoLayoutPersistChange;
        /// <summary>
        /// Set by InitVirtualData and cleared after the next reset binding, so saved widths are
        /// read once per query and a later refresh or search does not overwrite widths the user
        /// changed since.
        /// </summary>
        private bool _bolLayoutPending;
        /// <summary>
        /// Kept by column index so vdgvex_DataBindingComplete can apply them to columns created
        /// after the setter was called; InitVirtualData clears both.
        /// </summary>
        private Dictionary<int, string> _dicColumnFormat = new Dictionary<int, string>();
        private Dictionary<int, int> _dicColumnMinWidth = new Dictionary<int, int>();

        public event DataGridViewCellEventHandler CellDoubleClick;
        public event VirtualDGVCellKeyDown CellKeyDown;

        public VDataGridView()
        {
            lblCaption = new Label();
            vdgvex = new VGridViewInternal();
            txtSearch = new TextBox();
            ((ISupportInitialize)vdgvex).BeginInit();
            this.SuspendLayout();

            lblCaption.Dock = DockStyle.Top;
            lblCaption.Height = 20;
            lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            lblCaption.Visible = false;

            vdgvex.AllowUserToAddRows = false;
            vdgvex.AllowUserToDeleteRows = false;
            vdgvex.BorderStyle = BorderStyle.None;
            vdgvex.ConvertReturnToTabKey = false;
            vdgvex.Dock = DockStyle.Fill;
            vdgvex.ReadOnly = true;
            vdgvex.RowHeadersVisible = false;
            vdgvex.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            vdgvex.MultiSelect = false;
            vdgvex.StandardTab = true;
            vdgvex.CellDoubleClick += new DataGridViewCellEventHandler(vdgvex_CellDoubleClick);
            vdgvex.KeyDown += new KeyEventHandler(vdgvex_KeyDown);
            vdgvex.KeyPress += new KeyPressEventHandler(vdgvex_KeyPress);
            vdgvex.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(vdgvex_DataBindingComplete);

            txtSearch.Dock = DockStyle.Bottom;
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            txtSearch.KeyDown += new KeyEventHandler(txtSearch_KeyDown);

            // Docking is laid out from the last added control back, so the caption takes the top
            // and the search box the bottom before the Fill grid gets the space left.
            this.Controls.Add(vdgvex);
            this.Controls.Add(txtSearch);
            this.Controls.Add(lblCaption);
            this.Size = new Size(400, 250);
            ((ISupportInitialize)vdgvex).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Properties
        [Category("WELMERIO"), DefaultValue("")]
        public string Caption
        {
            get { return lblCaption.Text; }
            set
            {
                lblCaption.Text = value;
                // The label is hidden when the caption is empty, so the grid takes its space.
                lblCaption.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Keeps the column widths for the next session, per form and control, in the current
        /// user's registry.
        /// </summary>
        [Category("WELMERIO"), DefaultValue(false)]
        public bool AutoLayoutPersistChange
        {
            get { return _bolAutoLayoutPersistChange; }
            set { _bolAutoLayoutPersistChange = value; }
        }

        [Browsable(false)]
        public int ColumnCount
        {
            get { return vdgvex.ColumnCount; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Loads the query's rows sorted by sColumnNameToSortBy (the search column too). Columns in
        /// irrHiddenColIndices are hidden, those in irrFillColIndices fill the width.
        /// </summary>
        public void InitVirtualData(string sConnectionString, string sSelectSQL, string sColumnNameToSortBy, string sIndexColumnName,
            int iRowPerPage, int[] irrHiddenColIndices, int[] irrFillColIndices = null)
        {
            _sConnectionString = sConnectionString;
            // Trims the query and drops one trailing semicolon, because LoadData embeds the text
            // inside "WITH VW_TABLE AS ( ... )", where a semicolon would end the statement inside
            // the parentheses.
            _sSelectSQL = sSelectSQL.Trim();
            if (_sSelectSQL.EndsWith(";"))
            {
                _sSelectSQL = _sSelectSQL.Substring(0, _sSelectSQL.Length - 1);
            }
            _sColumnNameToSortBy = sColumnNameToSortBy;
            _irrHiddenColIndices = irrHiddenColIndices;
            _irrFillColIndices = irrFillColIndices;
            _dicColumnFormat.Clear();
            _dicColumnMinWidth.Clear();
            // Runs before the columns are cleared, so the widths of the previous query's columns
            // are stored under their indices while they still exist.
            SaveLayout();
            vdgvex.DataSource = null;
            vdgvex.Columns.Clear();
            _bolLayoutPending = true;
            LoadData();
        }

        /// <summary>
        /// Runs the query again, keeping the search text and, where it still exists, the current
        /// row.
        /// </summary>
        public void RefreshGridData()
        {
            if (string.IsNullOrEmpty(_sSelectSQL))
            {
                return;
            }
            // Keeps the row index, not the record, so after the reload the same position is
            // selected if it is still in range.
            int iRow = vdgvex.CurrentCell == null ? -1 : vdgvex.CurrentCell.RowIndex;
            LoadData();
            if (iRow >= 0 && iRow < vdgvex.RowCount)
            {
                vdgvex.CurrentCell = vdgvex[FirstVisibleColumnIndex(), iRow];
            }
        }

        public void AddColumnFormat(int iColumnIndex, string sFormat)
        {
            // Stored even when the column does not exist yet, so the binding handler applies the
            // format after the next load.
            _dicColumnFormat[iColumnIndex] = sFormat;
            if (iColumnIndex >= 0 && iColumnIndex < vdgvex.ColumnCount)
            {
                vdgvex.Columns[iColumnIndex].DefaultCellStyle.Format = sFormat;
            }
        }

        /// <summary>
        /// Negative indices and widths below 1 are ignored; the width is kept for later loads.
        /// </summary>
        public void SetGridColoumMinWidth(int iColumnIndex, int iMinWidth)
        {
            // For example, (2, 0) and (-1, 50) are ignored, while (2, 50) is stored and also
            // applied at once if column 2 exists.
            if (iColumnIndex < 0 || iMinWidth < 1)
            {
                return;
            }
            _dicColumnMinWidth[iColumnIndex] = iMinWidth;
            if (iColumnIndex < vdgvex.ColumnCount)
            {
                vdgvex.Columns[iColumnIndex].MinimumWidth = iMinWidth;
            }
        }

        public void SetGridColor(Color color)
        {
            vdgvex.GridColor = color;
        }

        /// <summary>
        /// The shown text of a cell of the current row; empty when there is no current row or
        /// no such column.
        /// </summary>
        public string GetCurrentRowCellText(int iColumnIndex)
        {
            if (vdgvex.CurrentCell == null || iColumnIndex < 0 || iColumnIndex >= vdgvex.ColumnCount)
            {
                return string.Empty;
            }
            // FormattedValue gives the text as shown, so any format set through AddColumnFormat is
            // applied.
            object o = vdgvex[iColumnIndex, vdgvex.CurrentCell.RowIndex].FormattedValue;
            return o == null ? string.Empty : o.ToString();
        }

        public string GetFirstSelectedCellText()
        {
            if (vdgvex.SelectedCells.Count == 0)
            {
                return string.Empty;
            }
            object o = vdgvex.SelectedCells[0].FormattedValue;
            return o == null ? string.Empty : o.ToString();
        }

        /// <summary>
        /// Raises CellDoubleClick for the current cell, as a double click on it would.
        /// </summary>
        public void PerformCellDoubleClick()
        {
            if (vdgvex.CurrentCell == null)
            {
                return;
            }
            // Goes through OnCellDoubleClick, the same path a real double click takes, so handlers
            // see no difference.
            OnCellDoubleClick(new DataGridViewCellEventArgs(vdgvex.CurrentCell.ColumnIndex, vdgvex.CurrentCell.RowIndex));
        }

        /// <summary>
        /// Freeze keeps the current row: the grid and its search take no input until Unfreeze.
        /// </summary>
        public void Freeze()
        {
            vdgvex.Enabled = false;
            txtSearch.Enabled = false;
        }

        public void Unfreeze()
        {
            vdgvex.Enabled = true;
            txtSearch.Enabled = true;
        }
        #endregion Methods

        #region Data & Search
        private void LoadData()
        {
            // With sort column Name the text becomes "WITH VW_TABLE AS ( <query> ) SELECT * FROM
            // VW_TABLE ORDER BY [Name]"; the brackets allow names with spaces.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("WITH VW_TABLE AS ");
            sb.AppendLine("( ");
            sb.AppendLine(_sSelectSQL);
            sb.AppendLine(")");
            sb.Append("SELECT * FROM VW_TABLE");
            if (!string.IsNullOrEmpty(_sColumnNameToSortBy))
            {
                sb.AppendFormat(" ORDER BY [{0}]", _sColumnNameToSortBy);
            }

            DataTable dt = new DataTable();
            // Sets the table's Locale, which string comparisons in its DataView's RowFilter
            // follow.
            dt.Locale = CultureInfo.InvariantCulture;
            using (SqlConnection cn = new SqlConnection(_sConnectionString))
            using (SqlDataAdapter sda = new SqlDataAdapter(sb.ToString(), cn))
            {
                // Fill opens and closes the connection itself, and the using blocks dispose it
                // even when Fill throws.
                sda.Fill(dt);
            }

            _dtData = dt;
            // Reapplies the current search text before binding, so a refresh keeps the same
            // filter.
            _dtData.DefaultView.RowFilter = BuildRowFilter(txtSearch.Text);
            vdgvex.DataSource = _dtData.DefaultView;
        }

        /// <summary>
        /// Lays out the columns after each binding: hidden, fill, numeric right-aligned, the
        /// formats and minimum widths set so far, and saved widths.
        /// </summary>
        private void vdgvex_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // A reset follows a new DataSource and can also follow a RowFilter change; other list
            // changes do not rebuild the columns, so they are skipped.
            if (e.ListChangedType != ListChangedType.Reset || _dtData == null)
            {
                return;
            }

            foreach (DataGridViewColumn dgc in vdgvex.Columns)
            {
                // Grid column and table column share an index because the grid's columns come from
                // the bound view in table order, and InitVirtualData clears the old ones.
                Type t = _dtData.Columns[dgc.Index].DataType;
                if (IsNumericType(t))
                {
                    dgc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                string sFormat;
                if (_dicColumnFormat.TryGetValue(dgc.Index, out sFormat))
                {
                    dgc.DefaultCellStyle.Format = sFormat;
                }
                int iMinWidth;
                if (_dicColumnMinWidth.TryGetValue(dgc.Index, out iMinWidth))
                {
                    dgc.MinimumWidth = iMinWidth;
                }
                if (_bolAutoLayoutPersistChange && _bolLayoutPending)
                {
                    // The key is the control's registry path plus "\Col-<index>", with value
                    // Width; the current width is passed as the default value.
                    dgc.Width = Convert.ToInt32(RegHandler.getAppSetting(getRegSettingHive() + @"\Col-" + dgc.Index.ToString(), "Width", dgc.Width, RegistryHive.CurrentUser));
                }
            }

            // Cleared only after the loop, so every column reads its saved width on the same
            // binding.
            _bolLayoutPending = false;
            // Applied after the loop, on every reset; SetColumnFlags skips indices outside the
            // grid and treats a null array as none.
            SetColumnFlags(_irrHiddenColIndices, delegate (DataGridViewColumn dgc) { dgc.Visible = false; });
            SetColumnFlags(_irrFillColIndices, delegate (DataGridViewColumn dgc) { dgc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; });
        }

        private void SetColumnFlags(int[] irrColIndices, Action<DataGridViewColumn> setFlag)
        {
            if (irrColIndices == null)
            {
                return;
            }
            foreach (int i in irrColIndices)
            {
                if (i >= 0 && i < vdgvex.ColumnCount)
                {
                    setFlag(vdgvex.Columns[i]);
                }
            }
        }

        private int SearchColumnIndex()
        {
            // Falls back to column 0 when there is no sort column or the result has no column of
            // that name.
            if (_dtData == null || string.IsNullOrEmpty(_sColumnNameToSortBy) || !_dtData.Columns.Contains(_sColumnNameToSortBy))
            {
                return 0;
            }
            return _dtData.Columns[_sColumnNameToSortBy].Ordinal;
        }

        /// <summary>
        /// The row filter for sText on the search column: "starts with" for text, "equals" for
        /// numbers and dates; text that is no number or date matches no row.
        /// </summary>
        private string BuildRowFilter(string sText)
        {
            // Empty text gives an empty filter, which shows every row.
            if (_dtData == null || _dtData.Columns.Count == 0 || sText.Length == 0)
            {
                return string.Empty;
            }

            DataColumn dc = _dtData.Columns[SearchColumnIndex()];
            // Brackets quote the column name in the filter expression, with "]" escaped by a
            // backslash so a name containing it still parses.
            string sColumn = "[" + dc.ColumnName.Replace("]", @"\]") + "]";
            if (IsNumericType(dc.DataType))
            {
                double dbl;
                // Parses under the current culture but writes the number with the invariant
                // culture. For example, "12,5" under a comma-decimal culture becomes "[Price] =
                // 12.5".
                if (!double.TryParse(sText, out dbl))
                {
                    // An always-false filter, so text that is not a number shows no rows instead
                    // of all rows.
                    return "1 = 0";
                }
                return string.Format(CultureInfo.InvariantCulture, "{0} = {1}", sColumn, dbl);
            }
            if (dc.DataType == typeof(DateTime))
            {
                DateTime dttm;
                if (!DateTime.TryParse(sText, out dttm))
                {
                    return "1 = 0";
                }
                // Matches the whole day of the parsed date, from its midnight up to the next day's
                // midnight, so values with a time of day still match; #MM/dd/yyyy# is the
                // invariant literal form the expression parser reads.
                return string.Format(CultureInfo.InvariantCulture, "{0} >= #{1:MM/dd/yyyy}# AND {0} < #{2:MM/dd/yyyy}#", sColumn, dttm.Date, dttm.Date.AddDays(1));
            }

            StringBuilder sb = new StringBuilder();
            foreach (char c in sText)
            {
                // "*" and "%" are LIKE wildcards and brackets delimit escapes, so each is wrapped
                // in brackets to match literally. For example, "50%" becomes "50[%]".
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    // A single quote is doubled so it stays inside the quoted pattern; "O'B"
                    // becomes "O''B".
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            // CONVERT lets LIKE work on columns that are not strings, and the trailing "*" makes
            // it a prefix match. For example, "ab" on Name gives "CONVERT([Name], 'System.String')
            // LIKE 'ab*'".
            return string.Format("CONVERT({0}, 'System.String') LIKE '{1}*'", sColumn, sb.ToString());
        }

        /// <summary>
        /// Only the integer and floating-point type codes and Decimal count as numeric; Boolean,
        /// Char and the rest fall to the text search.
        /// </summary>
        private static bool IsNumericType(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Byte:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.SByte:
                case TypeCode.Single:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return true;
            }
            return false;
        }

        private int FirstVisibleColumnIndex()
        {
            DataGridViewColumn dgc = vdgvex.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            // Returns 0 when no column is visible.
            return dgc == null ? 0 : dgc.Index;
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (_dtData == null)
            {
                return;
            }
            _dtData.DefaultView.RowFilter = BuildRowFilter(txtSearch.Text);
            // Moves to the first matching row after each filter change; the guard is needed
            // because indexing a row of an empty grid throws.
            if (vdgvex.RowCount > 0)
            {
                vdgvex.CurrentCell = vdgvex[FirstVisibleColumnIndex(), 0];
            }
        }

        /// <summary>
        /// Up and Down move in the grid while typing; Return goes through the grid's key handling;
        /// Escape clears the search.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (vdgvex.RowCount > 0)
                {
                    // With no current cell this starts at row 0; otherwise it steps one row and
                    // clamps. For example, Up on row 0 gives -1, clamped to 0.
                    int iRow = vdgvex.CurrentCell == null ? 0 : vdgvex.CurrentCell.RowIndex + (e.KeyCode == Keys.Up ? -1 : 1);
                    iRow = Math.Max(0, Math.Min(vdgvex.RowCount - 1, iRow));
                    vdgvex.CurrentCell = vdgvex[FirstVisibleColumnIndex(), iRow];
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Focus moves to the grid and the key is passed on to its KeyDown handler, so
                // CellKeyDown handlers see Return the same as when it is pressed in the grid.
                vdgvex.Select();
                vdgvex_KeyDown(vdgvex, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Clearing the text raises TextChanged, which removes the filter.
                txtSearch.Text = string.Empty;
                vdgvex.Select();
            }
        }
        #endregion Data & Search

        #region Grid Events
        private void vdgvex_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OnCellDoubleClick(e);
        }

        private void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            CellDoubleClick?.Invoke(this, e);
        }

        private void vdgvex_KeyDown(object sender, KeyEventArgs e)
        {
            string sText = string.Empty;
            int iCol = -1;
            int iRow = -1;
            if (vdgvex.CurrentCell != null)
            {
                object o = vdgvex.CurrentCell.FormattedValue;
                sText = o == null ? string.Empty : o.ToString();
                iCol = vdgvex.CurrentCell.ColumnIndex;
                iRow = vdgvex.CurrentCell.RowIndex;
            }
            // With no current cell, the text is empty and the column and row are -1.
            CellKeyDown?.Invoke(this, new VDGVCellKeyDownEvent(sText, iCol, iRow, e));
        }

        /// <summary>
        /// A printable key typed in the grid starts a new search with that key; Backspace takes
        /// the last character off the search.
        /// </summary>
        private void vdgvex_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b')
            {
                if (txtSearch.Text.Length > 0)
                {
                    // Setting Text raises TextChanged, so the grid is filtered again with the
                    // shorter text.
                    txtSearch.Text = txtSearch.Text.Substring(0, txtSearch.Text.Length - 1);
                }
            }
            else if (!char.IsControl(e.KeyChar))
            {
                // Replaces the search rather than appending to it. Focus then moves to the box
                // with the caret at the end, so further keys go on typing there.
                txtSearch.Text = e.KeyChar.ToString();
                txtSearch.Select();
                txtSearch.Select(txtSearch.Text.Length, 0);
            }
            else
            {
                return;
            }
            // Marked handled so the grid does no key handling of its own for this character.
            e.Handled = true;
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            // Forwards the menu so a right click over the grid shows the control's
            // ContextMenuStrip.
            vdgvex.ContextMenuStrip = this.ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Forwards focus to the grid, so keys go to it when the control itself is focused.
            vdgvex.Select();
        }
        #endregion Grid Events

        #region Layout
        private string getRegSettingHive()
        {
            Form frm = this.FindForm();
            string sFormName = frm == null ? "Unknown Form" : frm.Name;
            // For example, Software\<company>\<product>\OrdersForm\vdgvCustomers; "Unknown Form"
            // is used while the control sits on no form.
            return @"Software\" + Application.CompanyName + @"\" + Application.ProductName + @"\" + sFormName + @"\" + this.Name;
        }

        private void SaveLayout()
        {
            if (!_bolAutoLayoutPersistChange)
            {
                return;
            }
            string sHive = getRegSettingHive();
            foreach (DataGridViewColumn dgc in vdgvex.Columns)
            {
                // Each column's width is stored under its own Col-<index> key, the key
                // vdgvex_DataBindingComplete reads back.
                RegHandler.saveAppSetting(sHive + @"\Col-" + dgc.Index.ToString(), "Width", dgc.Width, RegistryHive.CurrentUser);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Saves the widths only when disposing is true, while the grid and its columns can
                // still be read.
                SaveLayout();
            }
            base.Dispose(disposing);
        }
        #endregion Layout
    }
}
