/*
 * Turns a DataGridView into a label-and-field entry form built from an array of FormFieldTemplate
 * objects. It has two layouts: two columns (label, field) or four columns (two label/field pairs
 * per row). The Create methods rebuild columns and rows and set the shared navigation state: which
 * whole columns and which single cells must not take focus, and which cell is the last editable
 * one. The overridden selection and current-cell cores read that state to steer focus past labels,
 * and the key overrides raise RequestedToLeave when Tab or Return is pressed in the last editable
 * cell. A docked message label covers the grid while it has no columns.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace WELMERIO.Controls.Extended
{
	[ToolboxBitmap(typeof(DataGridView))]
	[DebuggerNonUserCode]
	public class DataGridViewFormInput : DataGridView
	{
		/// <summary>
		/// Reported by CurrentFormInputMode; it stays Undefined until a Create call finishes with a
		/// non-empty template array.
		/// </summary>
		public enum FormInputMode
		{
			Undefined = 1,
			TwoColumn = 2,
			FourColumn = 3
		}
		/// <summary>
		/// Column/row pair used for the skip cells, the last recorded cell and the last editable
		/// cell; -2 in both members disables a skip cell, and -1/-1 marks an unset last editable
		/// cell.
		/// </summary>
		public struct CellCoordinate
		{
			public int Col;
			public int Row;
			public CellCoordinate( int iCol, int iRow)
			{
				this.Col = iCol;
				this.Row = iRow;
			}
			public void SetValue(int iCol, int iRow)
			{
				this.Col = iCol;
				this.Row = iRow;
			}
			public override string ToString()
			{
				return string.Format( "Row = {0}; Col = {1}", this.Row, this.Col);
			}
		}
		/// <summary>
		/// Signature of RequestedToLeave; the event args always carry the coordinates of the last
		/// editable cell.
		/// </summary>
		public delegate void OnRequestToLeave(object sender, DataGridViewCellEventArgs e);
		/// <summary>
		/// Number of templates in the current form, which in four-column mode differs from the row
		/// count (5 fields fill 3 rows).
		/// </summary>
		private int _iTotalDataFieldCount = 0;
		private FormInputMode _fimCurrent = FormInputMode.Undefined;
		private bool _bolGridValueModified = false;
		/// <summary>
		/// Whole columns that never take focus; both Create methods overwrite them (column 0, plus
		/// column 2 in four-column mode), so set the properties afterwards to change them.
		/// </summary>
		private int _iColToSkipFocus1 =-2;
		private int _iColToSkipFocus2 =-2;
		/// <summary>
		/// Single cells that never take focus, used for the two filler cells of an odd last row in
		/// four-column mode; -2/-2 matches no cell.
		/// </summary>
		private CellCoordinate _ccSkip1 = new CellCoordinate(-2, -2);
		private CellCoordinate _ccSkip2 = new CellCoordinate(-2, -2);
		/// <summary>
		/// Last cell recorded by the selection overrides; GetNextValidCellCoordinate falls back to
		/// it when its scan finds no valid column.
		/// </summary>
		private CellCoordinate _ccLastCell = new CellCoordinate(0, 0);
		/// <summary>
		/// Only Keys.Left makes GetNextValidCellCoordinate scan leftwards; any other value scans
		/// right.
		/// </summary>
		private Keys _kLastKey = Keys.Return;
		/// <summary>
		/// When true, Return is handled exactly like Tab in both key overrides; only four-column
		/// forms enable it.
		/// </summary>
		private bool _bolConvertReturnToTabKey = false;
		/// <summary>
		/// Cell in which Tab/Return raises RequestedToLeave instead of moving on; reset to -1/-1
		/// whenever a column is removed.
		/// </summary>
		private CellCoordinate _ccLastEditableCell = new CellCoordinate(-1, -1);
		private bool _bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
		/// <summary>
		/// Docked over the grid with placeholder text; shown only while the grid has no columns.
		/// </summary>
		private Label lblMessage;
		[Description( "Event occurs after enter or tab key pressed in last editable cell; use it to set focus to other control")]
		public event OnRequestToLeave RequestedToLeave;

		/// <summary>
		/// Sets up a borderless grid with no headers, single-cell selection, no user row add/delete
		/// and fixed-height rows; edit-on-enter makes a field start editing as soon as it becomes
		/// current.
		/// </summary>
		public DataGridViewFormInput()
		{
			this.InitializeComponent();
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.BackgroundColor = SystemColors.Control;
			this.BorderStyle = BorderStyle.None;
			this.ColumnHeadersVisible = false;
			this.GridColor = SystemColors.Control;
			this.MultiSelect = false;
			this.RowHeadersVisible = false;
			this.AllowUserToResizeRows = false;
			this.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.RowTemplate.DividerHeight = 4;
			this.RowTemplate.Height = 26;
			this.EditMode = DataGridViewEditMode.EditOnEnter;
		}

		[Description( "Gets the total data field count in any supported mode")]
		[Browsable(false)]
		public int DataFieldCount
		{
			get
			{
				return this._iTotalDataFieldCount;
			}
		}

		[Description( "First column number to skip focus; -2 for no skip")]
		[DefaultValue(-2)]
		public int ColToSkipFocus1
		{
			get { return this._iColToSkipFocus1; }
			set
			{
				// Any negative value is stored as -2, which matches no column index, so this skip
				// is off.
				this._iColToSkipFocus1 = value < 0 ? -2 : value;
			}
		}
		[Description( "Second column number to skip focus; -2 for no skip")]
		[DefaultValue(-2)]
		public int ColToSkipFocus2
		{
			get { return this._iColToSkipFocus2; }
			set
			{
				this._iColToSkipFocus2 = value < 0 ? -2 : value;
			}
		}
		[Description( "Gets the current form input mode")]
		[Browsable(false)]
		public FormInputMode CurrentFormInputMode
		{
			get
			{
				return this._fimCurrent;
			}
		}
		[Description( "Gets or sets value indicating value for any cell changed in the grid")]
		[Browsable(false)]
		public bool IsGridValueChanged
		{
			get
			{
				// With no columns there is no form, so the flag is forced to false before it is
				// returned.
				if (this.ColumnCount == 0)
				{
					this._bolGridValueModified =false;
				}
				return this._bolGridValueModified; 
			}
			set
			{this._bolGridValueModified = value; }
		}
		[Description( "Gets or sets value indicating whether the current cell will be recolored to normal or focused on leave or enter of the control without selecting or unselecting it")]
		[Browsable(true)]
		public bool ShowHideCurrentCellFocusByRecolorOnEnterOrLeave
		{
			get
			{
				return this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave;
			}
			set
			{
				this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave = value;
			}
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblMessage.Location = new System.Drawing.Point(0, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(240, 150);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "No Template Loaded";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblMessage.UseMnemonic = false;
			this.Controls.Add(this.lblMessage);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Raises RequestedToLeave only when a handler is attached.
		/// </summary>
		private void InvokeOnRequestedToLeave(DataGridViewCellEventArgs e)
		{
			if (this.RequestedToLeave != null)
			{
				this.RequestedToLeave(this, e);
			}
		}
		/// <summary>
		/// If the target is a skip column or a skip cell, the base selects the next valid cell in
		/// the same row instead, and that cell is remembered; on any exception the original target
		/// goes to the base unchanged.
		/// </summary>
		protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
		{
			try
			{
				if (columnIndex == this._iColToSkipFocus1 || columnIndex == this._iColToSkipFocus2)
				{
					// Example, two-column form: a click on (0, 3) scans right, passes column 0 and
					// selects (1, 3).
					_ccLastCell = GetNextValidCellCoordinate(columnIndex, rowIndex);
					base.SetSelectedCellCore(_ccLastCell.Col, _ccLastCell.Row, selected);
				} 
				else if (columnIndex == _ccSkip1.Col && rowIndex == _ccSkip1.Row ||
					columnIndex == _ccSkip2.Col && rowIndex == _ccSkip2.Row)
				{
					_ccLastCell = GetNextValidCellCoordinate(columnIndex, rowIndex);
					base.SetSelectedCellCore(_ccLastCell.Col, _ccLastCell.Row, selected);
				} 
				else
				{
					// Only a selection, not a deselection, updates the remembered cell.
					if (selected){_ccLastCell.SetValue(columnIndex, rowIndex);}
					base.SetSelectedCellCore(columnIndex, rowIndex, selected);
				}
			}
			catch
			{
				base.SetSelectedCellCore(columnIndex, rowIndex, selected);
			}
		}
		/// <summary>
		/// Same redirect as SetSelectedCellCore, applied to the current cell address; if the check
		/// throws, the catch falls through to the plain base call below.
		/// </summary>
		protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
		{
			try
			{
				if (columnIndex == this._iColToSkipFocus1 || columnIndex == this._iColToSkipFocus2)
				{
					this._ccLastCell = GetNextValidCellCoordinate(columnIndex, rowIndex);
					return base.SetCurrentCellAddressCore(_ccLastCell.Col, _ccLastCell.Row, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
				}
				else if (columnIndex == _ccSkip1.Col && rowIndex == _ccSkip1.Row ||
					columnIndex == _ccSkip2.Col && rowIndex == _ccSkip2.Row)
				{
					_ccLastCell = GetNextValidCellCoordinate(columnIndex, rowIndex);
					return base.SetCurrentCellAddressCore(_ccLastCell.Col, _ccLastCell.Row, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
				}
			}
			catch
			{
			}
			if (base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick))
			{
				// The remembered cell changes only when the base accepted the move.
				_ccLastCell.SetValue(columnIndex, rowIndex);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Scans the given row from the given column for the first column that is neither a skip
		/// column nor a skip cell of that row; the row is never changed.
		/// </summary>
		private CellCoordinate GetNextValidCellCoordinate(int iCurrentColIndex, int iCurrentRowIndex)
		{
			try
			{
				CellCoordinate ccReturn = new CellCoordinate(iCurrentColIndex,  iCurrentRowIndex);
				if (_kLastKey == Keys.Left)
				{
					for (int c = iCurrentColIndex; c >= 0;  c--)
					{
						if (c == this._iColToSkipFocus1 || c == this._iColToSkipFocus2)
						{continue;}
						if (c == _ccSkip1.Col && iCurrentRowIndex ==_ccSkip1.Row ||
							c == _ccSkip2.Col && iCurrentRowIndex == _ccSkip2.Row)
						{continue;}
						ccReturn.Col = c;
						return ccReturn;
					}
				}
				else
				{
					for (int c = iCurrentColIndex; c < this.ColumnCount;  c++)
					{
						if (c == this._iColToSkipFocus1 || c == this._iColToSkipFocus2)
						{continue;}
						if (c == _ccSkip1.Col && iCurrentRowIndex ==_ccSkip1.Row ||
							c == _ccSkip2.Col && iCurrentRowIndex == _ccSkip2.Row)
						{continue;}
						ccReturn.Col = c;
						return ccReturn;
					}
				}
				// No valid column up to the grid edge, so the previously remembered cell is
				// returned and the move lands where selection already was. Example: four-column
				// form with 5 fields, target (2, 2): columns 2 and 3 are both skipped, so the old
				// cell comes back.
				return _ccLastCell;
			}
			catch
			{
				return _ccLastCell;
			}
		}

		/// <summary>
		/// Two-column form with no minimum column widths.
		/// </summary>
		public void CreateTwoColumnForm(FormFieldTemplate[] ffTemplete)
		{
			this.CreateTwoColumnForm(ffTemplete, 0, 0);
		}
		/// <summary>
		/// Rebuilds the grid as one read-only label column and one fill-width field column, with
		/// one row per template; an empty array only clears the grid, and a null array throws at
		/// the Length check.
		/// </summary>
		public void CreateTwoColumnForm(FormFieldTemplate[] ffTemplete, int iCol1MinWidth, int iCol2MinWidth)
		{
			bool enabled = this.Enabled;
			// The grid is disabled during the rebuild, and its previous Enabled state is restored
			// on both exits, including the early return.
			this.Enabled = false;
			this.DataSource = null;
			this.Columns.Clear();
			_iTotalDataFieldCount = 0;
			_fimCurrent = FormInputMode.Undefined;
			// Resets skip state: column 0 holds labels, while -2 disables the second skip column
			// and both skip cells.
			this._iColToSkipFocus1 = 0;
			this._iColToSkipFocus2 = -2;
			this._ccSkip1.Col = -2;
			this._ccSkip1.Row = -2;
			this._ccSkip2.Col = -2;
			this._ccSkip2.Row = -2;
			if (ffTemplete.Length == 0)
			{this.Enabled = enabled; return;}

			#region Create Two Columns
			DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
			col0.DefaultCellStyle.BackColor = this.BackgroundColor;
			// The label column is read-only and painted in the grid background so labels look like
			// plain text.
			col0.ReadOnly = true;
			col0.Resizable = DataGridViewTriState.False;
			col0.SortMode = DataGridViewColumnSortMode.NotSortable;
			col0.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			if (iCol1MinWidth>0)
			{col0.MinimumWidth = iCol1MinWidth;}
			DataGridViewColumn col1 = new DataGridViewColumn(new DataGridViewTextBoxCell());
			// Set the properties of the columns
			col1.Resizable = DataGridViewTriState.False; 
			col1.SortMode = DataGridViewColumnSortMode.NotSortable;
			col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			col1.DividerWidth = 10;
			if (iCol2MinWidth>0)
			{col1.MinimumWidth = iCol2MinWidth;}
			this.Columns.Add(col0);
			this.Columns.Add(col1);
			#endregion Create Two Columns
			#region Load Rows sequentially
			for(int i =0; i < ffTemplete.Length; i++)
			{
				DataGridViewRow dtaRow = new DataGridViewRow();
				AddLabelNFieldCells(ffTemplete[i], dtaRow);
				dtaRow.DividerHeight = this.RowTemplate.DividerHeight;
				dtaRow.Height = this.RowTemplate.Height;
				this.Rows.Add(dtaRow);
			}
			#endregion Load Rows sequentially
			// The bottom-right field cell is where Tab/Return raises RequestedToLeave.
			this._ccLastEditableCell.SetValue(this.ColumnCount -1, this.RowCount -1);
			_iTotalDataFieldCount = ffTemplete.Length;
			_fimCurrent = FormInputMode.TwoColumn;
			this._bolConvertReturnToTabKey = false;
			this.Enabled = enabled;
			// Cleared last so the new form starts unmodified.
			this._bolGridValueModified = false;
		}

		/// <summary>
		/// Rebuilds the grid as two label/field pairs per row, taking templates two at a time in
		/// order; an odd count leaves the last row with one field and two filler cells.
		/// </summary>
		public void CreateFourColumnForm( FormFieldTemplate[] ffTemplete, int iCol1n3MinWidth, int iCol2n4MinWidth)
		{
			
			bool enabled = this.Enabled;
			this.Enabled = false;
			this.DataSource = null;
			this.Columns.Clear();
			_iTotalDataFieldCount = 0;
			_fimCurrent = FormInputMode.Undefined;
			this._iColToSkipFocus1 = 0;
			// Columns 0 and 2 hold labels, so focus skips both.
			this._iColToSkipFocus2 = 2;
			this._ccSkip1.Col = -2;
			this._ccSkip1.Row = -2;
			this._ccSkip2.Col = -2;
			this._ccSkip2.Row = -2;
			if (ffTemplete.Length == 0)
			{this.Enabled = enabled; return;}

			#region Create Four Columns
			DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
			col0.DefaultCellStyle.BackColor = this.BackgroundColor;
			col0.ReadOnly = true;
			col0.Resizable = DataGridViewTriState.False;
			col0.SortMode = DataGridViewColumnSortMode.NotSortable;
			col0.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			if (iCol1n3MinWidth>0)
			{col0.MinimumWidth = iCol1n3MinWidth;}
			// Cloned after the minimum width is set, so both label columns share it; col3 copies
			// col1 the same way.
			DataGridViewTextBoxColumn col2 = (DataGridViewTextBoxColumn)col0.Clone();
			DataGridViewColumn col1 = new DataGridViewColumn(new DataGridViewTextBoxCell());
			// Set the properties of the columns
			col1.Resizable = DataGridViewTriState.False; 
			col1.SortMode = DataGridViewColumnSortMode.NotSortable;
			col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			col1.DividerWidth = 10;
			if (iCol2n4MinWidth>0)
			{col1.MinimumWidth = iCol2n4MinWidth;}
			DataGridViewColumn col3 = (DataGridViewColumn)col1.Clone();
			this.Columns.Add(col0);
			this.Columns.Add(col1);
			this.Columns.Add(col2);
			this.Columns.Add(col3);
			#endregion Create Four Columns
			#region Load Rows sequentially
			// Example: 5 templates give iOdd = 1 and j = 3, so the loop builds rows from templates
			// 0-1 and 2-3, and template 4 goes to the last row; 4 templates also give j = 3 and
			// fill two rows.
			int iOdd = ffTemplete.Length%2;
			for	(int i = 0, j = ffTemplete.Length - iOdd-1; i < j; i +=2)
			{
				DataGridViewRow dtaRow = new DataGridViewRow();
				AddLabelNFieldCells(ffTemplete[i], dtaRow);
				AddLabelNFieldCells(ffTemplete[i+1], dtaRow);
				dtaRow.DividerHeight = this.RowTemplate.DividerHeight;
				dtaRow.Height = this.RowTemplate.Height;
				this.Rows.Add(dtaRow);
			}
			#endregion Load Rows sequentially
			#region Create Last Row
			if (iOdd == 1)
			{

				DataGridViewRow dtaRow = new DataGridViewRow();
				AddLabelNFieldCells(ffTemplete[ffTemplete.Length-1], dtaRow);
				// Filler cells for columns 2 and 3; the column-3 filler is made read-only and
				// background-coloured so it looks empty.
				DataGridViewTextBoxCell cellSkip1 = new DataGridViewTextBoxCell();
				dtaRow.Cells.Add(cellSkip1);
				DataGridViewTextBoxCell cellSkip2 = new DataGridViewTextBoxCell();
				cellSkip2.Style.BackColor = this.BackgroundColor;
				dtaRow.Cells.Add(cellSkip2);
				cellSkip2.ReadOnly = true;
				dtaRow.DividerHeight = this.RowTemplate.DividerHeight;
				dtaRow.Height = this.RowTemplate.Height;
				// iOdd is reused to hold the index of the added row, which becomes the row of both
				// skip cells.
				iOdd = this.Rows.Add(dtaRow);
				_ccSkip1.Col = 2;
				_ccSkip1.Row = iOdd;
				_ccSkip2.Col = 3;
				_ccSkip2.Row = iOdd;
				// With an odd count the last field sits in column 1 of the last row, so leaving is
				// requested from there.
				this._ccLastEditableCell.SetValue(1, this.RowCount -1);
			}
			else
			{
				this._ccLastEditableCell.SetValue(this.ColumnCount -1, this.RowCount -1);
			}
			#endregion Create Last Row

			_iTotalDataFieldCount = ffTemplete.Length;
			_fimCurrent = FormInputMode.FourColumn;
			// Return acts as Tab here, so it walks across both pairs of a row.
			this._bolConvertReturnToTabKey = true;
			this.Enabled = enabled;
			this._bolGridValueModified = false;
		}

		/// <summary>
		/// Appends a label cell (text and tag from the template), then one field cell chosen by
		/// DataType; any other DataType value adds only the label cell.
		/// </summary>
		private void AddLabelNFieldCells( FormFieldTemplate ffTemplete, DataGridViewRow dtaRow)
		{
			DataGridViewTextBoxCell dtaCellLabel = new DataGridViewTextBoxCell();
			dtaCellLabel.Value = ffTemplete.FieldLabelText;
			dtaCellLabel.Tag = ffTemplete.FieldLabelTagObject;
			dtaRow.Cells.Add(dtaCellLabel);
			switch( ffTemplete.DataType)
			{
				case FormFieldTemplate.FieldDataType.Text :
					DataGridViewTextBoxCell dtaCellText = new DataGridViewTextBoxCell();
					dtaCellText.Value = ffTemplete.FieldDataDefaultValue;
					dtaCellText.MaxInputLength = (int)ffTemplete.FieldDataLength;
					dtaRow.Cells.Add(dtaCellText);
					break;
				case FormFieldTemplate.FieldDataType.Number :
					DataGridViewTextBoxCell dtaCellNumericValue = new DataGridViewTextBoxCell();
					dtaCellNumericValue.Value = ffTemplete.FieldDataDefaultValue;
					// A length of 0 becomes 15, and that value is written back into the caller's
					// template.
					if (ffTemplete.FieldDataLength <= 0)	{ffTemplete.FieldDataLength = 15;}
					dtaCellNumericValue.MaxInputLength = (int)ffTemplete.FieldDataLength;
					// Typed as double so entered text is parsed as a number and shown with the
					// decimal format, e.g. 2 places gives "0.00".
					dtaCellNumericValue.ValueType = Type.GetType("System.Double");
					dtaCellNumericValue.Style.Format = this.GetCustomDecimalFormat(ffTemplete.FieldDataDecimalPlace);
                    dtaCellNumericValue.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					dtaRow.Cells.Add(dtaCellNumericValue);
					break;
				case FormFieldTemplate.FieldDataType.Date :
					DataGridViewTextBoxCell dtaCellDateValue = new DataGridViewTextBoxCell();
					DateTime dtDateTime;
					// A default that parses as a date is stored as short date text; otherwise the
					// cell starts empty.
					if (DateTime.TryParse(ffTemplete.FieldDataDefaultValue, out dtDateTime))
					{
						dtaCellDateValue.Value = dtDateTime.ToShortDateString();
					}
					else
					{
						dtaCellDateValue.Value = null;
					}
					if (ffTemplete.FieldDataLength <= 0)	{ffTemplete.FieldDataLength = 20;}
					dtaCellDateValue.MaxInputLength = (int)ffTemplete.FieldDataLength;
					dtaCellDateValue.ValueType = Type.GetType("System.DateTime");
					dtaCellDateValue.Style.Format = "d";
					dtaRow.Cells.Add(dtaCellDateValue);
					break;
				case FormFieldTemplate.FieldDataType.List :
					DataGridViewComboBoxCell dtaCellListValues = new DataGridViewComboBoxCell();
					string[] saListValues = ffTemplete.FieldListValues;
					// Selects the item equal to the default, otherwise the first item; an empty
					// list leaves the combo with no items and no value.
					if (saListValues.Length != 0)
					{
						dtaCellListValues.Items.AddRange((object[])saListValues);
						for (int i = 0; i < saListValues.Length; i++)
						{
							if (saListValues[i] == ffTemplete.FieldDataDefaultValue)
							{
								dtaCellListValues.Value = dtaCellListValues.Items[i];
								break;
							}
						}
						if (dtaCellListValues.Value == null)
						{dtaCellListValues.Value = dtaCellListValues.Items[0];}
					}
					dtaRow.Cells.Add(dtaCellListValues);
					break;
			}


		}
		/// <summary>
		/// Builds a fixed-decimal format: 2 places pads "0." to length 4, giving "0.00"; 0 places
		/// gives "0".
		/// </summary>
		private string GetCustomDecimalFormat(uint iDecimalPlace)
		{
			string sFormat;
			if (iDecimalPlace > 0)
			{
				sFormat = "0.".PadRight((int)iDecimalPlace+2, '0');
			}
			else
			{
				sFormat = "0";
			}
			return sFormat;
		}

		/// <summary>
		/// Makes the current cell look unselected by setting its selection colours to its inherited
		/// normal colours; OnEnter puts the default selection colours back.
		/// </summary>
		public void HideCurrentCellFocusByRecolor()
		{
			if (this.CurrentCell != null)
			{
				// using selected cell colors to match actual selected colors
				this.CurrentCell.Style.SelectionBackColor = CurrentCell.InheritedStyle.BackColor;
				this.CurrentCell.Style.SelectionForeColor = CurrentCell.InheritedStyle.ForeColor;
			}
		}

		/// <summary>
		/// Runs before the grid's own key handling. Tab or Return in the last editable cell raises
		/// RequestedToLeave and returns true, so the grid does not move the current cell. A
		/// converted Return also has the message's WParam rewritten to Tab.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (this._bolConvertReturnToTabKey && keyData == Keys.Return)
			{keyData = Keys.Tab; msg.WParam = (IntPtr)(int)Keys.Tab; }
			if (keyData == Keys.Tab || keyData == Keys.Return)
			{
				if (this.CurrentCell != null && this.CurrentCell.ColumnIndex == _ccLastEditableCell.Col &&this.CurrentCell.RowIndex == _ccLastEditableCell.Row)
				{
					DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(
						this._ccLastEditableCell.Col, this._ccLastEditableCell.Row);
					this.InvokeOnRequestedToLeave(e);
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		/// <summary>
		/// Same last-cell check as ProcessCmdKey, but it is recorded as a flag first; the base
		/// handling runs next and may move the current cell, and the event follows with the last
		/// editable cell's coordinates.
		/// </summary>
		[UIPermissionAttribute(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (this._bolConvertReturnToTabKey && keyData == Keys.Return)
			{keyData = Keys.Tab;}
			bool bolRequestToLeave = false;
			if (keyData == Keys.Tab || keyData == Keys.Return)
			{
				if (this.CurrentCell != null && this.CurrentCell.ColumnIndex == _ccLastEditableCell.Col &&this.CurrentCell.RowIndex == _ccLastEditableCell.Row)
				{
					bolRequestToLeave = true;
				}
			}
			bool returnBase = base.ProcessDialogKey(keyData);
			if (bolRequestToLeave)
			{
				DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(
					this._ccLastEditableCell.Col, this._ccLastEditableCell.Row);
				this.InvokeOnRequestedToLeave(e);
			}
			
			return returnBase;
		}
		/// <summary>
		/// Cancels the failing edit and passes false so the base shows no default error dialog when
		/// no DataError handler is attached.
		/// </summary>
		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
		{
			CancelEdit();
			displayErrorDialogIfNoHandler = false;
			base.OnDataError(displayErrorDialogIfNoHandler, e);
		}
		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			// Any cell value change marks the grid modified.
			this._bolGridValueModified = true;
			base.OnCellValueChanged(e);
		}
		protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
		{
			base.OnColumnRemoved(e);
			// Removing a column clears the modified flag and the last editable cell; the message
			// label reappears once no columns remain.
			this._bolGridValueModified = false;
			this._ccLastEditableCell.SetValue(-1, -1);
			this.lblMessage.Visible  = (this.ColumnCount == 0);
		}
		protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
		{
			this.lblMessage.Visible = false;
			base.OnColumnAdded(e);
		}
		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged (e);
			// While the grid lacks focus, a cell that becomes current is recoloured to look
			// unselected.
			if ( this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave && !this.Focused)// in case any cell get selected and the 1st cell has the focus
			{
				// using selected cell colors to avoid flickering during enter / leave events
				this.HideCurrentCellFocusByRecolor();
			}
		}
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// On entering, the current cell gets the grid's default selection colours again.
			if (this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave && this.CurrentCell != null)
			{
				// using selected cell colors to avoid flickering during enter / leave events
				this.CurrentCell.Style.SelectionBackColor = this.DefaultCellStyle.SelectionBackColor;
				this.CurrentCell.Style.SelectionForeColor = this.DefaultCellStyle.SelectionForeColor;
			}
		}
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
			// On leaving, the current cell is recoloured to look unselected.
			if (this._bolShowHideCurrentCellFocusByRecolorOnEnterOrLeave)
			{
				// using selected cell colors to avoid flickering during enter / leave events
				this.HideCurrentCellFocusByRecolor(); 
			}
		}
	}
}
