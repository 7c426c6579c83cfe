namespace WELMERIO.Controls.Extended
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using WELMERIO.Core.RUtil;

    /// <summary>
    /// Data grid with type-to-search, Return taken as Tab, a hidden current-cell highlight while
    /// the grid has no focus, and the grid helpers of DGVUtil as members.
    /// </summary>
    [DebuggerNonUserCode, ToolboxBitmap(typeof(DataGridView))]
    public class RDataGridView : DataGridView
    {
        private bool _bolConvertReturnToTabKey = true;
        private bool _bolSearchEnabled = true;
        private bool _bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
        private string _sSearchText = string.Empty;

        [DefaultValue(true), Description("Return key moves to the next cell as Tab does")]
        public bool ConvertReturnToTabKey
        {
            get { return this._bolConvertReturnToTabKey; }
            set { this._bolConvertReturnToTabKey = value; }
        }

        [DefaultValue(true), Description("Typing in a read-only cell moves to the first row whose text in that column starts with the typed text")]
        public bool SearchEnabled
        {
            get { return this._bolSearchEnabled; }
            set { this._bolSearchEnabled = value; this._sSearchText = string.Empty; }
        }

        [DefaultValue(true), Description("Hide the current cell highlight while the grid has no focus")]
        public bool ShowHideCurrentCellFocusByRecolorOnEnterOrLeave
        {
            get { return this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave; }
            set { this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave = value; }
        }

        #region Grid helpers
        public void AlignFormatNumericColumn()
        {
            DGVUtil.AlignFormatNumericColumn(this);
        }

        public void ExportGridData()
        {
            DGVUtil.ExportGridData(this);
        }

        public double GetDGVColumnSum(int iColIndex)
        {
            return DGVUtil.GetDGVColumnSum(this, iColIndex);
        }

        public void ResetSLNoColumeValue(int iColIndex)
        {
            DGVUtil.ResetSLNoColumeValue(this, iColIndex);
        }

        public void SetAllColumnShortMode(DataGridViewColumnSortMode dgvcsm)
        {
            DGVUtil.SetAllColumnShortMode(this, dgvcsm);
        }

        public void SetDataGridViewLastRowStyle(Color clrRowColor)
        {
            DGVUtil.SetDataGridViewLastRowStyle(this, clrRowColor);
        }

        public void SetSelectedDGVCell(string sCellValue, int iColIndex)
        {
            DGVUtil.SetSelectedDGVCell(this, sCellValue, iColIndex);
        }

        public void SetSelectedDGVRow(string sColValue, int iColIndex)
        {
            DGVUtil.SetSelectedDGVRow(this, sColValue, iColIndex);
        }

        /// <summary>
        /// Makes current the first visible, editable cell of the row after column iColIndex, in
        /// display order. Returns false, leaving the current cell as it is, when there is none.
        /// </summary>
        public bool MoveFocusNextValidCell(int iColIndex, int iRowIndex)
        {
            if (iRowIndex < 0 || iRowIndex >= this.Rows.Count || iColIndex < 0 || iColIndex >= this.Columns.Count)
            {
                return false;
            }

            int iDisplayIndex = this.Columns[iColIndex].DisplayIndex;
            DataGridViewColumn dgvcNext = null;
            foreach (DataGridViewColumn dgvc in this.Columns)
            {
                if (dgvc.Visible && dgvc.DisplayIndex > iDisplayIndex && !this[dgvc.Index, iRowIndex].ReadOnly
                    && (dgvcNext == null || dgvc.DisplayIndex < dgvcNext.DisplayIndex))
                {
                    dgvcNext = dgvc;
                }
            }
            if (dgvcNext != null)
            {
                this.CurrentCell = this[dgvcNext.Index, iRowIndex];
                return true;
            }
            return false;
        }
        #endregion Grid helpers

        #region Search
        /// <summary>
        /// Each printable key adds to the search text and moves to the first row whose cell in the
        /// current column starts with it; when no row matches, the search starts over with the key
        /// alone. Backspace takes the last character off and Escape clears the text. Only while the
        /// current cell is not being edited.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this._bolSearchEnabled && this.CurrentCell != null && !this.IsCurrentCellInEditMode)
            {
                if (e.KeyChar == '\b')
                {
                    if (this._sSearchText.Length > 0)
                    {
                        this._sSearchText = this._sSearchText.Substring(0, this._sSearchText.Length - 1);
                        this.SearchAndSelect(this._sSearchText);
                    }
                    e.Handled = true;
                }
                else if (e.KeyChar == (char)Keys.Escape)
                {
                    this._sSearchText = string.Empty;
                }
                else if (!char.IsControl(e.KeyChar) && (this.ReadOnly || this.CurrentCell.ReadOnly))
                {
                    if (!this.SearchAndSelect(this._sSearchText + e.KeyChar))
                    {
                        this.SearchAndSelect(e.KeyChar.ToString());
                    }
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        private bool SearchAndSelect(string sSearch)
        {
            if (sSearch.Length == 0)
            {
                this._sSearchText = sSearch;
                return true;
            }

            int iCol = this.CurrentCell.ColumnIndex;
            int iRow = DGVUtil.DataGridViewSearch(this, sSearch, iCol, SearchMatchType.StartsWith, 0);
            if (iRow < 0)
            {
                return false;
            }

            this._sSearchText = sSearch;
            this.CurrentCell = this[iCol, iRow];
            return true;
        }
        #endregion Search

        #region Keys & Focus
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (this._bolConvertReturnToTabKey && e.KeyData == Keys.Return)
            {
                return this.ProcessTabKey(Keys.Tab);
            }
            return base.ProcessDataGridViewKey(e);
        }

        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (this._bolConvertReturnToTabKey && keyData == Keys.Return)
            {
                keyData = Keys.Tab;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// .NET's grid takes the focus before its MouseDown runs, so the CellEnter a click raises
        /// finds it focused; Mono's does not while a child of it (a picker shown over a cell) holds
        /// the focus, and the grid then takes no key either.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !this.Focused && this.CanFocus)
            {
                this.Focus();
            }
            base.OnMouseDown(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            if (this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave)
            {
                this.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                this.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this._sSearchText = string.Empty;
            if (this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave)
            {
                this.DefaultCellStyle.SelectionBackColor = this.DefaultCellStyle.BackColor.IsEmpty ? SystemColors.Window : this.DefaultCellStyle.BackColor;
                this.DefaultCellStyle.SelectionForeColor = this.DefaultCellStyle.ForeColor.IsEmpty ? SystemColors.ControlText : this.DefaultCellStyle.ForeColor;
            }
            base.OnLeave(e);
        }
        #endregion Keys & Focus

        #region New row under Mono
        // Mono's DataGridView keeps its new row as an "editing row" in private fields that .NET's
        // has not, so on .NET (the fields are null) nothing here acts. On Mono NotifyCurrentCellDirty
        // only repaints, an edit makes the new row a row only when it ends (and then moves the
        // current cell down), a cell of the new row reads back null till then, no new row raises
        // RowsAdded, and Rows.Clear keeps the old new row with its values and Tags. As .NET does, a
        // dirty current cell on the new row (NotifyCurrentCellDirty, or the editing control's text
        // changing) makes that row a row and adds a fresh new row, and Clear leaves a fresh new
        // row, each with its RowsAdded.
        private const BindingFlags MonoPrivate = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly FieldInfo _fiEditingRow = typeof(DataGridView).GetField("editing_row", MonoPrivate);
        private static readonly FieldInfo _fiNewRowEditing = typeof(DataGridView).GetField("new_row_editing", MonoPrivate);
        private static readonly MethodInfo _miPrepareEditingRow = typeof(DataGridView).GetMethod("PrepareEditingRow", MonoPrivate);
        private static readonly MethodInfo _miRemoveEditingRow = typeof(DataGridView).GetMethod("RemoveEditingRow", MonoPrivate);
        private bool _bolBeginningEdit;
        private object _dgvrNewRowAdded;

        public override void NotifyCurrentCellDirty(bool dirty)
        {
            base.NotifyCurrentCellDirty(dirty);
            if (dirty && _fiEditingRow != null && this.CurrentRow != null && this.CurrentRow == _fiEditingRow.GetValue(this))
            {
                this.RenewNewRow(false);
            }
        }

        /// <summary>Adds a fresh new row; the old one stays as a row, or with bolDrop goes.</summary>
        private void RenewNewRow(bool bolDrop)
        {
            _fiNewRowEditing.SetValue(this, false);
            if (bolDrop)
            {
                _miRemoveEditingRow.Invoke(this, null);
            }
            else
            {
                _fiEditingRow.SetValue(this, null);
            }
            _miPrepareEditingRow.Invoke(this, new object[] { false, false });
            this.RaiseNewRowAdded();
        }

        /// <summary>Raises RowsAdded for the new row once: Mono raises none for it.</summary>
        private void RaiseNewRowAdded()
        {
            object dgvrNew = _fiEditingRow.GetValue(this);
            if (dgvrNew != null && dgvrNew != this._dgvrNewRowAdded)
            {
                this._dgvrNewRowAdded = dgvrNew;
                this.OnRowsAdded(new DataGridViewRowsAddedEventArgs(this.NewRowIndex, 1));
            }
        }

        /// <summary>Mono calls this as the current cell enters the new row, also one its EndEdit made.</summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            base.OnUserAddedRow(e);
            if (_fiEditingRow != null)
            {
                this.RaiseNewRowAdded();
            }
        }

        public override bool BeginEdit(bool selectAll)
        {
            this._bolBeginningEdit = true;
            try
            {
                return base.BeginEdit(selectAll);
            }
            finally
            {
                this._bolBeginningEdit = false;
            }
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            // Mono hands no control the first time a combo cell's editing control is made.
            if (_fiEditingRow != null && e.Control != null)
            {
                e.Control.TextChanged -= this.EditingControl_TextChanged;
                e.Control.TextChanged += this.EditingControl_TextChanged;
            }
            base.OnEditingControlShowing(e);
        }

        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            if (!this._bolBeginningEdit && this.IsCurrentCellInEditMode)
            {
                this.NotifyCurrentCellDirty(true);
            }
        }

        /// <summary>
        /// Mono's grid takes its editing control out of its controls when an edit ends; while that
        /// control is the active control, the form then activates its first control (Tab after
        /// typing into a cell left the grid). As .NET's grid does, the grid takes the focus first.
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            IContainerControl icc = this.GetContainerControl();
            if (_fiEditingRow != null && e.Control == this.EditingControl && icc != null && icc.ActiveControl == e.Control)
            {
                this.Focus();
            }
            base.OnControlRemoved(e);
        }

        protected override DataGridViewRowCollection CreateRowsInstance()
        {
            return new NewRowRenewingCollection(this);
        }

        private sealed class NewRowRenewingCollection : DataGridViewRowCollection
        {
            public NewRowRenewingCollection(DataGridView dgv) : base(dgv)
            {
            }

            public override void Clear()
            {
                base.Clear();
                if (_fiEditingRow != null && _fiEditingRow.GetValue(this.DataGridView) != null)
                {
                    ((RDataGridView)this.DataGridView).RenewNewRow(true);
                }
            }
        }
        #endregion New row under Mono
    }
}
