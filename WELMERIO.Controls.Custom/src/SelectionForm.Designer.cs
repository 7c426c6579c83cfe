using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
	[DesignerGenerated]
	internal partial class SelectionForm : Form, infcSelection
	{
		internal SelectionForm(infcSelection infcSel)
		{
			KeyDown += Form_KeyDown;
			Resize += Form_Resize;
			Shown += Form_Shown;
			Deactivate += Form_Deactivate;
			VisibleChanged += Form_VisibleChanged;
			_colorTxtSearchDefaultBack = SystemColors.Window;
			_colorButtonsForeColorFocus = Color.OrangeRed;
			_colorButtonsForeColorLeave = SystemColors.ControlText;
			_colorTxtSearchGreyBack = SystemColors.Control;
			_bolGreySearch = false;
			_bolGreySearchEnabled = true;
			_bolHideOnDefocus = true;
			_bolHideAfterSelection = true;
			_bolSavableAttributeChanged = false;
			_bolAutoSearchColIndexChanged = false;
			_bolEnableVisibleIndexChange = true;
			_bolEnableAutoContextMenu = true;
			_bolPersistAutoSearchIndex = true;
			_dictWidth = new System.Collections.Generic.Dictionary<int, int>();
			_dictVisibility = new System.Collections.Generic.Dictionary<int, bool>();
			_sLastSearchedText = "";
			InitializeComponent();
			// Mono's DataGridView binds its DataSource again when its handle is made, making new
			// columns without the formats, widths and alignment the callers set on the list before
			// it first shows; the handle is made here, before any caller binds the list.
			_ = dgvList.Handle;
			_iAutoSearchColIndex = 0;
			_bolAutoSearchEnabled = false;
			this.infcSel = infcSel;
			_keyFindShortcut = Keys.F9;
			_keyDetailsShortcut = Keys.F10;
			_keyInsertShortcut = Keys.F11;
			_keyOptionsShortcut = Keys.F5;
			if (Debugger.IsAttached)
			{
				TopMost = false;
			}
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private IContainer components;

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(SelectionForm));
			grpbCommands = new GroupBox();
			tlpButtons = new TableLayoutPanel();
			cmdOption = new Button();
			cmdDetails = new Button();
			cmdInst = new Button();
			cmdFind = new Button();
			txtSearch = new TextBox();
			cmdSearchSetting = new Button();
			dgvList = new DataGridView();
			tmrSearch = new Timer(components);
			grpbCommands.SuspendLayout();
			tlpButtons.SuspendLayout();
			((ISupportInitialize)dgvList).BeginInit();
			SuspendLayout();
			//
			//grpbCommands
			//
			grpbCommands.Controls.Add(tlpButtons);
			grpbCommands.Dock = DockStyle.Bottom;
			grpbCommands.ForeColor = SystemColors.ControlText;
			grpbCommands.Location = new Point(0, 180);
			grpbCommands.Name = "grpbCommands";
			grpbCommands.Size = new Size(520, 48);
			grpbCommands.TabIndex = 10;
			grpbCommands.TabStop = false;
			//
			//tlpButtons
			//
			tlpButtons.ColumnCount = 6;
			tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
			tlpButtons.ColumnStyles.Add(new ColumnStyle());
			tlpButtons.ColumnStyles.Add(new ColumnStyle());
			tlpButtons.ColumnStyles.Add(new ColumnStyle());
			tlpButtons.ColumnStyles.Add(new ColumnStyle());
			tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30.0F));
			tlpButtons.Controls.Add(cmdOption, 4, 0);
			tlpButtons.Controls.Add(cmdDetails, 2, 0);
			tlpButtons.Controls.Add(cmdInst, 3, 0);
			tlpButtons.Controls.Add(cmdFind, 1, 0);
			tlpButtons.Controls.Add(txtSearch, 0, 0);
			tlpButtons.Controls.Add(cmdSearchSetting, 5, 0);
			tlpButtons.Dock = DockStyle.Fill;
			tlpButtons.Location = new Point(3, 16);
			tlpButtons.Name = "tlpButtons";
			tlpButtons.RowCount = 1;
			tlpButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0F));
			tlpButtons.Size = new Size(514, 29);
			tlpButtons.TabIndex = 0;
			//
			//cmdOption
			//
			cmdOption.AutoSize = true;
			cmdOption.Location = new Point(406, 3);
			cmdOption.Name = "cmdOption";
			cmdOption.Size = new Size(75, 23);
			cmdOption.TabIndex = 5;
			cmdOption.Text = "Refresh [F5]";
			cmdOption.UseVisualStyleBackColor = true;
			//
			//cmdDetails
			//
			cmdDetails.AutoSize = true;
			cmdDetails.Location = new Point(244, 3);
			cmdDetails.Name = "cmdDetails";
			cmdDetails.Size = new Size(75, 23);
			cmdDetails.TabIndex = 3;
			cmdDetails.Text = "Detail [F10]";
			cmdDetails.UseVisualStyleBackColor = true;
			//
			//cmdInst
			//
			cmdInst.AutoSize = true;
			cmdInst.Location = new Point(325, 3);
			cmdInst.Name = "cmdInst";
			cmdInst.Size = new Size(75, 23);
			cmdInst.TabIndex = 4;
			cmdInst.Text = "Insert [F11]";
			cmdInst.UseVisualStyleBackColor = true;
			//
			//cmdFind
			//
			cmdFind.AutoSize = true;
			cmdFind.Location = new Point(169, 3);
			cmdFind.Name = "cmdFind";
			cmdFind.Size = new Size(69, 23);
			cmdFind.TabIndex = 2;
			cmdFind.Text = "Find [F9]";
			cmdFind.UseVisualStyleBackColor = true;
			//
			//txtSearch
			//
			txtSearch.Dock = DockStyle.Fill;
			txtSearch.Location = new Point(3, 3);
			txtSearch.Name = "txtSearch";
			txtSearch.Size = new Size(160, 20);
			txtSearch.TabIndex = 1;
			txtSearch.Visible = false;
			//
			//cmdSearchSetting
			//
			cmdSearchSetting.Dock = DockStyle.Fill;
			cmdSearchSetting.Enabled = false;
			cmdSearchSetting.Image = (Image)resources.GetObject("cmdSearchSetting.Image");
			cmdSearchSetting.Location = new Point(487, 3);
			cmdSearchSetting.Name = "cmdSearchSetting";
			cmdSearchSetting.Size = new Size(24, 23);
			cmdSearchSetting.TabIndex = 6;
			cmdSearchSetting.UseVisualStyleBackColor = true;
			//
			//dgvList
			//
			dgvList.AllowUserToAddRows = false;
			dgvList.AllowUserToDeleteRows = false;
			dgvList.BackgroundColor = SystemColors.Control;
			dgvList.BorderStyle = BorderStyle.None;
			dgvList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			dgvList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvList.Dock = DockStyle.Fill;
			dgvList.EditMode = DataGridViewEditMode.EditProgrammatically;
			dgvList.EnableHeadersVisualStyles = false;
			dgvList.Location = new Point(0, 0);
			dgvList.MultiSelect = false;
			dgvList.Name = "dgvList";
			dgvList.ReadOnly = true;
			dgvList.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			dgvList.RowHeadersWidth = 21;
			dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvList.Size = new Size(520, 180);
			dgvList.StandardTab = true;
			dgvList.TabIndex = 0;
			//
			//tmrSearch
			//
			tmrSearch.Interval = 500;
			//
			//SelectionForm
			//
			AutoScaleDimensions = new SizeF(6.0F, 13.0F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(520, 228);
			ControlBox = false;
			Controls.Add(dgvList);
			Controls.Add(grpbCommands);
			DoubleBuffered = true;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size(200, 100);
			Name = "SelectionForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			grpbCommands.ResumeLayout(false);
			tlpButtons.ResumeLayout(false);
			tlpButtons.PerformLayout();
			((ISupportInitialize)dgvList).EndInit();
			ResumeLayout(false);
		}

		#region "fake structure"

		private GroupBox _grpbCommands;

		internal virtual GroupBox grpbCommands
		{
			get { return _grpbCommands; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _grpbCommands = value; }
		}

		private DataGridView _dgvList;

		internal virtual DataGridView dgvList
		{
			get { return _dgvList; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				DataGridViewColumnEventHandler columnWidthChangedHandler = dgvList_ColumnWidthChanged;
				DataGridViewColumnStateChangedEventHandler columnStateChangedHandler = dgvList_ColumnStateChanged;
				EventHandler dataSourceChangedHandler = dgvList_DataSourceChanged;
				MouseEventHandler mouseDoubleClickHandler = dgvList_MouseDoubleClick;
				DataGridViewColumnDividerDoubleClickEventHandler dividerDoubleClickHandler = dgvList_ColumnDividerDoubleClick;
				var grid = _dgvList;
				if (grid != null)
				{
					grid.MouseDoubleClick -= mouseDoubleClickHandler;
					grid.ColumnDividerDoubleClick -= dividerDoubleClickHandler;
					grid.ColumnWidthChanged -= columnWidthChangedHandler;
					grid.ColumnStateChanged -= columnStateChangedHandler;
					grid.DataSourceChanged -= dataSourceChangedHandler;
				}

				_dgvList = value;
				grid = _dgvList;
				if (grid != null)
				{
					grid.MouseDoubleClick += mouseDoubleClickHandler;
					grid.ColumnDividerDoubleClick += dividerDoubleClickHandler;
					grid.ColumnWidthChanged += columnWidthChangedHandler;
					grid.ColumnStateChanged += columnStateChangedHandler;
					grid.DataSourceChanged += dataSourceChangedHandler;
				}
			}
		}

		private TableLayoutPanel _tlpButtons;

		internal virtual TableLayoutPanel tlpButtons
		{
			get { return _tlpButtons; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set { _tlpButtons = value; }
		}

		private Button _cmdSearchSetting;

		internal virtual Button cmdSearchSetting
		{
			get { return _cmdSearchSetting; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler clickHandler = cmdSearchSetting_Click;
				var button = _cmdSearchSetting;
				if (button != null)
				{
					button.Click -= clickHandler;
				}

				_cmdSearchSetting = value;
				button = _cmdSearchSetting;
				if (button != null)
				{
					button.Click += clickHandler;
				}
			}
		}

		private Timer _tmrSearch;

		internal virtual Timer tmrSearch
		{
			get { return _tmrSearch; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler tickHandler = tmrSearch_Tick;
				var timer = _tmrSearch;
				if (timer != null)
				{
					timer.Tick -= tickHandler;
				}

				_tmrSearch = value;
				timer = _tmrSearch;
				if (timer != null)
				{
					timer.Tick += tickHandler;
				}
			}
		}

		private Button _cmdFind;

		internal virtual Button cmdFind
		{
			get { return _cmdFind; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler clickHandler = cmdFind_Click;
				EventHandler enterHandler = Button_Enter_SetForeColor;
				EventHandler leaveHandler = Button_Leave_SetForeColor;
				var button = _cmdFind;
				if (button != null)
				{
					button.Click -= clickHandler;
					button.Enter -= enterHandler;
					button.Leave -= leaveHandler;
				}

				_cmdFind = value;
				button = _cmdFind;
				if (button != null)
				{
					button.Click += clickHandler;
					button.Enter += enterHandler;
					button.Leave += leaveHandler;
				}
			}
		}

		private TextBox _txtSearch;

		internal virtual TextBox txtSearch
		{
			get { return _txtSearch; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler textChangedHandler = txtSearch_TextChanged;
				var textBox = _txtSearch;
				if (textBox != null)
				{
					textBox.TextChanged -= textChangedHandler;
				}

				_txtSearch = value;
				textBox = _txtSearch;
				if (textBox != null)
				{
					textBox.TextChanged += textChangedHandler;
				}
			}
		}

		private Button _cmdDetails;

		internal virtual Button cmdDetails
		{
			get { return _cmdDetails; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler clickHandler = cmdDetails_Click;
				EventHandler enterHandler = Button_Enter_SetForeColor;
				EventHandler leaveHandler = Button_Leave_SetForeColor;
				var button = _cmdDetails;
				if (button != null)
				{
					button.Click -= clickHandler;
					button.Enter -= enterHandler;
					button.Leave -= leaveHandler;
				}

				_cmdDetails = value;
				button = _cmdDetails;
				if (button != null)
				{
					button.Click += clickHandler;
					button.Enter += enterHandler;
					button.Leave += leaveHandler;
				}
			}
		}

		private Button _cmdOption;

		internal virtual Button cmdOption
		{
			get { return _cmdOption; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler clickHandler = cmdOption_Click;
				EventHandler enterHandler = Button_Enter_SetForeColor;
				EventHandler leaveHandler = Button_Leave_SetForeColor;
				var button = _cmdOption;
				if (button != null)
				{
					button.Click -= clickHandler;
					button.Enter -= enterHandler;
					button.Leave -= leaveHandler;
				}

				_cmdOption = value;
				button = _cmdOption;
				if (button != null)
				{
					button.Click += clickHandler;
					button.Enter += enterHandler;
					button.Leave += leaveHandler;
				}
			}
		}

		private Button _cmdInst;

		internal virtual Button cmdInst
		{
			get { return _cmdInst; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler clickHandler = cmdInst_Click;
				EventHandler enterHandler = Button_Enter_SetForeColor;
				EventHandler leaveHandler = Button_Leave_SetForeColor;
				var button = _cmdInst;
				if (button != null)
				{
					button.Click -= clickHandler;
					button.Enter -= enterHandler;
					button.Leave -= leaveHandler;
				}

				_cmdInst = value;
				button = _cmdInst;
				if (button != null)
				{
					button.Click += clickHandler;
					button.Enter += enterHandler;
					button.Leave += leaveHandler;
				}
			}
		}

		#endregion "fake structure"

		#region "Vars and Consts (constructor)"

		private infcSelection infcSel;

		private Color _colorTxtSearchDefaultBack;
		private Color _colorButtonsForeColorFocus;
		private Color _colorButtonsForeColorLeave;
		private Color _colorTxtSearchGreyBack;
		private bool _bolGreySearch;

		private bool _bolGreySearchEnabled;
		private bool _bolHideOnDefocus;
		internal bool _bolNoSearchDelay;

		private bool _bolHideAfterSelection;

		private bool _bolSavableAttributeChanged;
		private bool _bolAutoSearchColIndexChanged;
		private bool _bolEnableVisibleIndexChange;

		private ContextMenuStrip _ctxmnuColumnControl;
		private ContextMenuStrip _ctxmnuAutoSearchColSelection;
		private bool _bolEnableAutoContextMenu;// enableAutoContextMenu

		private int _iSeed1;
		private int _iSeed2;
		internal string _sRegistrySettingRoot;
		internal Keys _keyFindShortcut;
		internal Keys _keyDetailsShortcut;
		internal Keys _keyInsertShortcut;
		internal Keys _keyOptionsShortcut;
		internal bool _bolPersistAutoSearchIndex;
		internal int _iAutoSearchColIndex;
		private bool _bolAutoSearchEnabled;

		private bool _bolSuppressEnterPressed;

		private bool _bolEnterPressed;

		internal System.Collections.Generic.Dictionary<int, int> _dictWidth;
		internal System.Collections.Generic.Dictionary<int, bool> _dictVisibility;

		#endregion "Vars and Consts (constructor)"

		#region "Properties"

		internal Color ButtonsForeColorFocus
		{
			get { return _colorButtonsForeColorFocus; }
			set => _colorButtonsForeColorFocus = value;
		}

		internal Color ButtonsForeColorLeave
		{
			get { return _colorButtonsForeColorLeave; }
			set => _colorButtonsForeColorLeave = value;
		}

		internal Color SearchTextDefaultBack
		{
			get { return _colorTxtSearchDefaultBack; }
			set
			{
				_colorTxtSearchDefaultBack = value;
				if (!_bolGreySearch)
				{
					txtSearch.BackColor = _colorTxtSearchDefaultBack;
				}
			}
		}

		internal Color SearchTextGreySearchBack
		{
			get { return _colorTxtSearchGreyBack; }
			set
			{
				_colorTxtSearchGreyBack = value;
				if (_bolGreySearch)
				{
					txtSearch.BackColor = _colorTxtSearchGreyBack;
				}
			}
		}

		internal bool EnableAutoSearch
		{
			get { return _bolAutoSearchEnabled; }
			set
			{
				_bolAutoSearchEnabled = value;
				cmdSearchSetting.Enabled = _bolAutoSearchEnabled;
			}
		}

		internal bool EnableDisplayIndexChange
		{
			get { return _bolEnableVisibleIndexChange; }
			set
			{
				_bolEnableVisibleIndexChange = value;

				try
				{
					if (_bolEnableVisibleIndexChange == true && _bolAutoSearchEnabled == true && _iAutoSearchColIndex < dgvList.ColumnCount)
					{
						int iColIndxToMove = _iAutoSearchColIndex;
						if (dgvList.Columns[iColIndxToMove].DisplayIndex != 0)
						{
							dgvList.Columns[iColIndxToMove].DisplayIndex = 0;
							if (!dgvList.VirtualMode)
							{
								dgvList.Sort(dgvList.Columns[iColIndxToMove], ListSortDirection.Ascending);
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
		}

		internal bool EnableAutoContextMenu
		{
			get { return _bolEnableAutoContextMenu; }
			set
			{
				if (!value == _bolEnableAutoContextMenu)
				{
					_bolEnableAutoContextMenu = value;

					if (_bolEnableAutoContextMenu == true)
					{
						SetColumnControlContextMenu();
					}
					else
					{
						UnsetColumnControlContextMenu();
					}
				}
			}
		}

		internal bool HideOnDefocus
		{
			get { return _bolHideOnDefocus; }
			set => _bolHideOnDefocus = value;
		}

		internal bool IsAutoSearchColIndexChanged
		{
			get { return _bolAutoSearchColIndexChanged; }
			set => _bolAutoSearchColIndexChanged = value;
		}

		internal bool IsSavableAttributeChanged
		{
			get { return _bolSavableAttributeChanged; }
			set => _bolSavableAttributeChanged = value;
		}

		internal bool HideAfterSelection
		{
			get { return _bolHideAfterSelection; }
			set => _bolHideAfterSelection = value;
		}

		#endregion "Properties"

		internal void ConfigCommandButtons(bool PerformGreySearch, bool ShowFindButton, bool ShowDetailsButton, bool ShowInsertButton, bool ShowOptionsButton)
		{
			_bolGreySearchEnabled = PerformGreySearch;
			if (!_bolGreySearchEnabled)
			{
				txtSearch.Visible = false;
			}
			cmdFind.Visible = ShowFindButton;
			cmdDetails.Visible = ShowDetailsButton;
			cmdInst.Visible = ShowInsertButton;
			cmdOption.Visible = ShowOptionsButton;
		}

		internal void ShowMessage(string MessageStr, Color MessageColor)
		{
			grpbCommands.Text = MessageStr;
			grpbCommands.ForeColor = MessageColor;
		}

		/// <summary>
		/// Find opens the search box for a typed search (not a grey search) and tells the host.
		/// </summary>
		private void cmdFind_Click(object sender, EventArgs e)
		{
			txtSearch.Visible = true;
			_bolGreySearch = false;
			txtSearch.BackColor = _colorTxtSearchDefaultBack;
			txtSearch.Focus();
			infcSel.cmdFind_infc_Selection_Click(sender, e);
		}

		private void cmdDetails_Click(object sender, EventArgs e)
		{
			infcSel.cmdDetails_infc_Selection_Click(sender, e);
		}

		private void cmdInst_Click(object sender, EventArgs e)
		{
			infcSel.cmdInst_infc_Selection_Click(sender, e);
		}

		private void cmdOption_Click(object sender, EventArgs e)
		{
			infcSel.cmdOption_infc_Selection_Click(sender, e);
		}

		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			var keyCode = e.KeyCode;
			switch (keyCode)
			{
				case Keys.Return:
				{
					if (_bolSuppressEnterPressed)
					{
						e.Handled = true;
						e.SuppressKeyPress = true;
						_bolEnterPressed = true;
					}
					else
					{
						e.Handled = true;
						e.SuppressKeyPress = true;
						if (_bolHideAfterSelection)
						{
							HideWithoutDefocusCallback();
						}
						infcSel.ListSelected_infc_Selection(dgvList, e);
					}
					break;
				}

				case Keys.Escape:
				{
					e.Handled = true;
					e.SuppressKeyPress = true;
					if (txtSearch.Visible)
					{
						txtSearch.Visible = false;
						_bolGreySearch = false;
						txtSearch.BackColor = _colorTxtSearchDefaultBack;
						grpbCommands.Text = "";
					}
					else if (Visible)
					{
						HideWithoutDefocusCallback();
						infcSel.ListClosedUnselected_infc_Selection(dgvList, e);
					}

					break;
				}

				case Keys.D0:
				case Keys.D1:
				case Keys.D2:
				case Keys.D3:
				case Keys.D4:
				case Keys.D5:
				case Keys.D6:
				case Keys.D7:
				case Keys.D8:
				case Keys.D9:
				case Keys.A:
				case Keys.B:
				case Keys.C:
				case Keys.D:
				case Keys.E:
				case Keys.F:
				case Keys.G:
				case Keys.H:
				case Keys.I:
				case Keys.J:
				case Keys.K:
				case Keys.L:
				case Keys.M:
				case Keys.N:
				case Keys.O:
				case Keys.P:
				case Keys.Q:
				case Keys.R:
				case Keys.S:
				case Keys.T:
				case Keys.U:
				case Keys.V:
				case Keys.W:
				case Keys.X:
				case Keys.Y:
				case Keys.Z:
				case Keys.NumPad0:
				case Keys.NumPad1:
				case Keys.NumPad2:
				case Keys.NumPad3:
				case Keys.NumPad4:
				case Keys.NumPad5:
				case Keys.NumPad6:
				case Keys.NumPad7:
				case Keys.NumPad8:
				case Keys.NumPad9:
				{
					if (txtSearch.Visible)
					{
						if (!txtSearch.Focused)
						{
							txtSearch.Focus();
							if (keyCode >= Keys.NumPad0 & keyCode <= Keys.NumPad9)
							{
								txtSearch.AppendText(Conversions.ToString(Strings.Chr((int)keyCode - 48)));
							}
							else if (e.Control & keyCode == Keys.V)
							{
								txtSearch.Text = Clipboard.GetText();
							}
							else
							{
								txtSearch.AppendText(Conversions.ToString(Strings.Chr((int)keyCode)));
							}
							e.Handled = true;
							e.SuppressKeyPress = true;
						}
					}
					else if (_bolGreySearchEnabled)
					{
						txtSearch.Visible = true;
						txtSearch.Text = "";
						txtSearch.Focus();
						_bolGreySearch = true;
						txtSearch.BackColor = _colorTxtSearchGreyBack;
						if (keyCode >= Keys.NumPad0 & keyCode <= Keys.NumPad9)
						{
							txtSearch.AppendText(Conversions.ToString(Strings.Chr((int)keyCode - 48)));
						}
						else if (e.Control & keyCode == Keys.V)
						{
							txtSearch.Text = Clipboard.GetText();
						}
						else
						{
							txtSearch.AppendText(Conversions.ToString(Strings.Chr((int)keyCode)));
						}
						e.Handled = true;
						e.SuppressKeyPress = true;
					}
					break;
				}

				case Keys.Back:
				{
					if (!txtSearch.Focused & txtSearch.Visible == true)
					{
						txtSearch.Focus();
						SendKeys.Send("{Backspace}");
						e.Handled = true;
						e.SuppressKeyPress = true;
					}

					break;
				}

				default:
				{
					if (keyCode == _keyFindShortcut)
					{
						cmdFind.PerformClick();
					}
					else if (keyCode == _keyDetailsShortcut)
					{
						e.Handled = true;
						e.SuppressKeyPress = true;
						cmdDetails.PerformClick();
					}
					else if (keyCode == _keyInsertShortcut)
					{
						e.Handled = true;
						e.SuppressKeyPress = true;
						cmdInst.PerformClick();
					}
					else if (keyCode == _keyOptionsShortcut)
					{
						e.Handled = true;
						e.SuppressKeyPress = true;
						cmdOption.PerformClick();
					}

					break;
				}
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool RtnVal;
			if (keyData == Keys.Up | keyData == Keys.Down)
			{
				if (!dgvList.Focused)
				{
					dgvList.Focus();
					if (dgvList.SelectedRows.Count > 0)
					{
						int iNew;
						if (keyData == Keys.Down)
						{
							checked
							{
								iNew = dgvList.SelectedRows[0].Index + 1;
							}
							if (iNew < dgvList.RowCount)
							{
								dgvList.CurrentCell = dgvList[0, iNew];
							}
						}
						else
						{
							checked
							{
								iNew = dgvList.SelectedRows[0].Index - 1;
							}
							if (iNew >= 0)
							{
								dgvList.CurrentCell = dgvList[0, iNew];
							}
						}
					}
				}
				RtnVal = false;
			}
			else
			{
				RtnVal = base.ProcessCmdKey(ref msg, keyData);
			}

			return RtnVal;
		}

		private void dgvList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (_bolHideAfterSelection)
			{
				HideWithoutDefocusCallback();
			}
			infcSel.ListSelected_infc_Selection(dgvList, e);
		}

		private void dgvList_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
		{
			if (dgvList.VirtualMode)
			{
				e.Handled = true;
			}
		}

		private void txtSearch_TextChanged(object sender, EventArgs e)
		{
			if (_bolGreySearch)
			{
				ShowMessage("Typing...", Color.Gray);
				if (!_bolNoSearchDelay)
				{
					tmrSearch.Stop();
					_bolSuppressEnterPressed = true;
					tmrSearch.Start();
				}
				else if (_bolAutoSearchEnabled == true)
				{
					if (_sLastSearchedText.Length > txtSearch.Text.Length)
					{
						_bolDoNotRaiseVirtualGridSearch = false;
					}

					_sLastSearchedText = txtSearch.Text;
					SearchTextChangedAutoSearch();
					if (_bolDoNotRaiseVirtualGridSearch == true)
					{
						ShowMessage("Planning to insert new?", Color.Blue);
					}
					else
					{
						ShowSearchMessage();
					}
				}
				else
				{
					infcSel.SearchTextChanged_infc_Selection(sender, e, _bolGreySearch);
				}
			}
		}

		private void tmrSearch_Tick(object sender, EventArgs e)
		{
			if (_bolGreySearch)
			{
				_bolSuppressEnterPressed = true;
				tmrSearch.Stop();
				ShowMessage("Searching...", Color.Gray);

				if (_bolAutoSearchEnabled == true)
				{
					if (_sLastSearchedText.Length > txtSearch.Text.Length)
					{
						_bolDoNotRaiseVirtualGridSearch = false;
					}

					_sLastSearchedText = txtSearch.Text;
					SearchTextChangedAutoSearch();
				}
				else
				{
					infcSel.SearchTextChanged_infc_Selection(sender, e, _bolGreySearch);
				}

				if (_bolDoNotRaiseVirtualGridSearch == true)
				{
					ShowMessage("Planning to insert new?", Color.Blue);
				}
				else
				{
					ShowSearchMessage();
				}

				if (_bolEnterPressed == true)
				{
					_bolEnterPressed = false;
					if (_bolHideAfterSelection)
					{
						HideWithoutDefocusCallback();
					}

					infcSel.ListSelected_infc_Selection(dgvList, e);
				}

				_bolSuppressEnterPressed = false;
			}
		}

		#region "Implementing infcSelection"

		internal void cmdDetails_infc_Selection_Click(object sender, EventArgs e)
		{
		}

		void infcSelection.cmdDetails_infc_Selection_Click(object sender, EventArgs e)
		{
			cmdDetails_infc_Selection_Click(sender, e);
		}

		internal void cmdFind_infc_Selection_Click(object sender, EventArgs e)
		{
		}

		void infcSelection.cmdFind_infc_Selection_Click(object sender, EventArgs e)
		{
			cmdFind_infc_Selection_Click(sender, e);
		}

		internal void cmdInst_infc_Selection_Click(object sender, EventArgs e)
		{
		}

		void infcSelection.cmdInst_infc_Selection_Click(object sender, EventArgs e)
		{
			cmdInst_infc_Selection_Click(sender, e);
		}

		internal void cmdOption_infc_Selection_Click(object sender, EventArgs e)
		{
		}

		void infcSelection.cmdOption_infc_Selection_Click(object sender, EventArgs e)
		{
			cmdOption_infc_Selection_Click(sender, e);
		}

		internal void ListSelected_infc_Selection(object sender, EventArgs e)
		{
		}

		void infcSelection.ListSelected_infc_Selection(object sender, EventArgs e)
		{
			ListSelected_infc_Selection(sender, e);
		}

		internal void ListClosedUnselected_infc_Selection(object sender, EventArgs e)
		{
		}

		void infcSelection.ListClosedUnselected_infc_Selection(object sender, EventArgs e)
		{
			ListClosedUnselected_infc_Selection(sender, e);
		}

		internal void SearchTextChanged_infc_Selection(object sender, EventArgs e, bool greySearch)
		{
		}

		void infcSelection.SearchTextChanged_infc_Selection(object sender, EventArgs e, bool greySearch)
		{
			SearchTextChanged_infc_Selection(sender, e, greySearch);
		}

		internal void DataSourceChanged_infc_Selection(object sender, EventArgs e)
		{
		}

		void infcSelection.DataSourceChanged_infc_Selection(object sender, EventArgs e)
		{
			DataSourceChanged_infc_Selection(sender, e);
		}

		internal void FilterContextClick_infc_Selection(object sender, FilterOption e)
		{
		}

		void infcSelection.FilterContextClick_infc_Selection(object sender, FilterOption e)
		{
			FilterContextClick_infc_Selection(sender, e);
		}

		internal void VirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
		{
		}

		void infcSelection.VirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
		{
			VirtualDataGridViewSearch(sender, e);
		}

		#endregion "Implementing infcSelection"

		#region "Column Index fixation Context Menu"

		private void SetColumnControlContextMenu()
		{
			if (_ctxmnuColumnControl == null)
			{
				_ctxmnuColumnControl = new ContextMenuStrip();
			}
			else
			{
				_ctxmnuColumnControl.Items.Clear();
			}

			initColumnControlContextMenu(_ctxmnuColumnControl);
			dgvList.ContextMenuStrip = _ctxmnuColumnControl;
		}

		private void UnsetColumnControlContextMenu()
		{
			dgvList.ContextMenuStrip = null;
			if (_ctxmnuColumnControl != null)
			{
				_ctxmnuColumnControl.Items.Clear();
				_ctxmnuColumnControl.Dispose();
				_ctxmnuColumnControl = null;
			}
		}

		#endregion "Column Index fixation Context Menu"

		#region "context menu for Auto Search Index col selection"

		private void SetAutoSearchIndexColSelContextMenu()
		{
			if (_ctxmnuAutoSearchColSelection == null)
			{
				_ctxmnuAutoSearchColSelection = new ContextMenuStrip();
			}
			else
			{
				UnsetAutoSearchIndexColSelContextMenu();
			}

			initAutoSearchColSelContextMenu(_ctxmnuAutoSearchColSelection);
		}

		private void UnsetAutoSearchIndexColSelContextMenu()
		{
			if (_ctxmnuAutoSearchColSelection != null)
			{
				if (_ctxmnuAutoSearchColSelection.Items.ContainsKey("mnuFilter"))
				{
					var mnuFilter = (ToolStripMenuItem)_ctxmnuAutoSearchColSelection.Items["mnuFilter"];
					_ctxmnuAutoSearchColSelection.Items.Clear();
					_ctxmnuAutoSearchColSelection.Items.Add(mnuFilter);
				}
				else
				{
					_ctxmnuAutoSearchColSelection.Items.Clear();
				}
			}
		}

		#endregion "context menu for Auto Search Index col selection"

		#region "Filter context menu"

		internal string[] _saFilterOptions;

		internal string _sSelectedFilter;

		internal void SetFilterContextMenu()
		{
			if (_saFilterOptions.Length == 0)
			{
				return;
			}
			ToolStripMenuItem mnuFilter;
			if (_ctxmnuAutoSearchColSelection == null)
			{
				_ctxmnuAutoSearchColSelection = new ContextMenuStrip();
				mnuFilter = new ToolStripMenuItem("Filter") {Name = "mnuFilter"};
			}
			else if (_ctxmnuAutoSearchColSelection.Items.ContainsKey("mnuFilter"))
			{
				mnuFilter = (ToolStripMenuItem)_ctxmnuAutoSearchColSelection.Items["mnuFilter"];
				mnuFilter.DropDownItems.Clear();
				_ctxmnuAutoSearchColSelection.Items.Remove(mnuFilter);
			}
			else
			{
				mnuFilter = new ToolStripMenuItem("Filter") {Name = "mnuFilter"};
			}

			int iX = _saFilterOptions.Length - 1;
			for (int iCnt = 0, loopTo = iX; iCnt <= loopTo; iCnt++)
			{
				var subMenuOpt = new ToolStripMenuItem(_saFilterOptions[iCnt], null, menuFilterSubMenu_Click) {CheckOnClick = true};
				if (string.Equals(_saFilterOptions[iCnt], _sSelectedFilter))
				{
					subMenuOpt.Checked = true;
					mnuFilter.Tag = subMenuOpt;
				}

				mnuFilter.DropDownItems.Add(subMenuOpt);
			}

			_ctxmnuAutoSearchColSelection.Items.Insert(0, mnuFilter);
		}

		private void menuFilterSubMenu_Click(object sender, EventArgs e)
		{
			try
			{
				var mnuFilter = (ToolStripMenuItem)_ctxmnuAutoSearchColSelection.Items["mnuFilter"];
				var MenuItem = sender as ToolStripMenuItem;
				if (mnuFilter.Tag is ToolStripMenuItem lastMenu)
				{
					if (MenuItem.Equals(lastMenu))
					{
						if (MenuItem.Checked == false)
						{
							MenuItem.Checked = true;
						}

						return;
					}

					lastMenu.Checked = false;
				}

				mnuFilter.Tag = MenuItem;
				_sSelectedFilter = MenuItem.Text;
				var opt = new FilterOption(_sSelectedFilter);
				infcSel.FilterContextClick_infc_Selection(sender, opt);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		#endregion "Filter context menu"

		private void initAutoSearchColSelContextMenu(ContextMenuStrip cms)
		{
			// build context menu
			int iX = dgvList.ColumnCount - 1;
			if (iX > 1)
			{
				var childMenu = new ToolStripMenuItem("Choose Search Column") {Tag = -1, Enabled = false};
				cms.Items.Add(childMenu);
				for (int iCnt = 0, loopTo = iX; iCnt <= loopTo; iCnt++)
				{
					var colCtrlrMenuItem = new ToolStripMenuItem(dgvList.Columns[iCnt].HeaderText, null, menuItemAutoSearchIndexColSel_Click) {CheckOnClick = true};
					if (_iAutoSearchColIndex == iCnt)
					{
						colCtrlrMenuItem.Checked = true;
						cms.Tag = colCtrlrMenuItem;
					}

					colCtrlrMenuItem.Tag = iCnt;
					cms.Items.Add(colCtrlrMenuItem);
				}
			}
		}

		private void initColumnControlContextMenu(ContextMenuStrip cms)
		{
			// build context menu
			int iX = dgvList.ColumnCount - 1;
			if (iX > 1)
			{
				var childMenu = new ToolStripMenuItem(dgvList.Columns[0].HeaderText) {Checked = dgvList.Columns[0].Visible, Tag = 0, Enabled = false};
				cms.Items.Add(childMenu);
				for (int iCnt = 1, loopTo = iX; iCnt <= loopTo; iCnt++)
				{
					var colCtrlrMenuItem = new ToolStripMenuItem(dgvList.Columns[iCnt].HeaderText, null, menuItemColControl_Click) {CheckOnClick = true, Checked = dgvList.Columns[iCnt].Visible, Tag = iCnt};
					cms.Items.Add(colCtrlrMenuItem);
				}
			}
		}

		private void menuItemAutoSearchIndexColSel_Click(object sender, EventArgs e)
		{
			try
			{
				var mnuItem = sender as ToolStripMenuItem;
				if (_ctxmnuAutoSearchColSelection.Tag is ToolStripMenuItem lastMenu)
				{
					if (mnuItem.Equals(lastMenu))
					{
						if (mnuItem.Checked == false)
						{
							mnuItem.Checked = true;
						}

						return;
					}

					lastMenu.Checked = false;
				}

				_ctxmnuAutoSearchColSelection.Tag = mnuItem;
				int tagVal = Convert.ToInt32(mnuItem.Tag);
				_iAutoSearchColIndex = tagVal;
				_bolAutoSearchColIndexChanged = true;
				if (_bolAutoSearchEnabled == true)
				{
					if (_bolEnableVisibleIndexChange == true)
					{
						if (_iAutoSearchColIndex < dgvList.ColumnCount)
						{
							int iColIndxToMove = _iAutoSearchColIndex;
							if (dgvList.Columns[iColIndxToMove].DisplayIndex != 0)
							{
								dgvList.Columns[iColIndxToMove].DisplayIndex = 0;
								if (!dgvList.VirtualMode)
								{
									dgvList.Sort(dgvList.Columns[iColIndxToMove], ListSortDirection.Ascending);
								}
							}
						}
					}
					if (_bolPersistAutoSearchIndex)
					{
						SaveLastUsedAutoSearchColumnIndex();
						_bolAutoSearchColIndexChanged = false;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		private void menuItemColControl_Click(object sender, EventArgs e)
		{
			try
			{
				var mnuItem = sender as ToolStripMenuItem;
				int tagVal = Convert.ToInt32(mnuItem.Tag);
				dgvList.Columns[tagVal].Visible = mnuItem.Checked;
				if (_dictVisibility.ContainsKey(tagVal))
				{
					_dictVisibility[tagVal] = mnuItem.Checked;
				}
				else
				{
					_dictVisibility.Add(tagVal, mnuItem.Checked);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		private void dgvList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (_dictWidth.ContainsKey(e.Column.Index))
			{
				_dictWidth[e.Column.Index] = e.Column.Width;
			}
			else
			{
				_dictWidth.Add(e.Column.Index, e.Column.Width);
			}

			_bolSavableAttributeChanged = true;
		}

		private void dgvList_ColumnStateChanged(object sender, DataGridViewColumnStateChangedEventArgs e)
		{
			if (e.StateChanged == DataGridViewElementStates.Visible)
			{
				_bolSavableAttributeChanged = true;
			}
		}

		private void Form_Resize(object sender, EventArgs e)
		{
			_bolSavableAttributeChanged = true;
		}

		private void Form_Shown(object sender, EventArgs e)
		{
			_bolSavableAttributeChanged = false;
			_bolDoNotRaiseVirtualGridSearch = false;
		}

		private void cmdSearchSetting_Click(object sender, EventArgs e)
		{
			if (_ctxmnuAutoSearchColSelection != null)
			{
				_ctxmnuAutoSearchColSelection.Show(cmdSearchSetting, new Point(cmdSearchSetting.Width, 0), ToolStripDropDownDirection.AboveLeft);
			}
		}

		private void FindButtonClickAutoSearch()
		{
			string sSearch = txtSearch.Text;

			if (sSearch.Length != 0)
			{
				_iSeed2 = _iSeed1;

				ShowMessage("Searching...", Color.Gray);

				if (dgvList.VirtualMode)
				{
					// raise search
					var e = new VirtualGridViewSearchEventArgs(_iAutoSearchColIndex, "[" + dgvList.Columns[_iAutoSearchColIndex].HeaderText + "]", sSearch, true);
					infcSel.VirtualDataGridViewSearch(dgvList, e);
					_iSeed1 = e.FoundResultRowIndex;
				}
				else
				{
					// manual search required for non virtual Grid
					checked
					{
						_iSeed1 = Utility.DataGridViewSearch(dgvList, sSearch, _iAutoSearchColIndex, Utility.SearchMatchType.ContainsIn, (_iSeed1 + 1) % dgvList.Rows.Count);
					}
				}

				ShowSearchMessage();
			}
		}

		private void SearchTextChangedAutoSearch()
		{
			if (_bolGreySearch)
			{
				string sSearch = txtSearch.Text;
				_iSeed2 = _iSeed1;

				// limit search if suppose virtual grid need to search next item
				// search text must be swhrter than previous

				if (dgvList.VirtualMode)
				{
					// raise search
					if (_bolDoNotRaiseVirtualGridSearch == false)
					{
						var e = new VirtualGridViewSearchEventArgs(_iAutoSearchColIndex, "[" + dgvList.Columns[_iAutoSearchColIndex].HeaderText + "]", sSearch, false);
						infcSel.VirtualDataGridViewSearch(dgvList, e);
						_iSeed1 = e.FoundResultRowIndex;

						if (e.SearchResultContainsEOFRow == true)
						{
							if (e.FoundResultRowIndex < 1)
							{
								_bolDoNotRaiseVirtualGridSearch = true;
								return;
							}
						}
						// last result is empty - need to hide message
						else if (e.FoundResultRowIndex < 0)
						{
							_bolDoNotRaiseVirtualGridSearch = true;
							return;
						}
					}
				}
				else
				{
					// simple search
					int iRowCount = dgvList.Rows.Count;
					if (iRowCount >= 1)
					{
						if (sSearch.Length == 0)
						{
							_iSeed1 = 0;
						}
						else
						{
							// manual search required for non virtual Grid
							_iSeed1 = Utility.DataGridViewSearch(dgvList, sSearch, _iAutoSearchColIndex, Utility.SearchMatchType.StartsWith, _iSeed1 % iRowCount);
						}
					}
				}
			}
		}

		private void ShowSearchMessage()
		{
			if (_iSeed1 >= 0 && _iSeed1 < dgvList.RowCount)
			{
				ShowMessage("Row Found", Color.Blue);
				try
				{
					dgvList.CurrentCell = dgvList.Rows[_iSeed1].Cells[0];
					if (!dgvList.CurrentCell.OwningRow.Frozen)
					{
						dgvList.FirstDisplayedScrollingRowIndex = _iSeed1;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
			else if (_iSeed1 == -1)
			{
				if (_iSeed2 >= 0)
				{
					ShowMessage("No More Match found!", Color.Red);
				}
				else
				{
					ShowMessage("Match not found!", Color.Red);
				}

				_iSeed1 = 0;
			}
			else if (_iSeed1 == -2)
			{
				ShowMessage("Error!", Color.Red);
				_iSeed1 = 0;
			}
			else if (_iSeed1 == -3)
			{
				ShowMessage("Invalid Param Value!", Color.Red);
				_iSeed1 = 0;
			}
			else
			{
				ShowMessage("Match not found!", Color.Red);
				_iSeed1 = 0;
			}
		}

		private void SaveLastUsedAutoSearchColumnIndex()
		{
			try
			{
				if (!_bolAutoSearchColIndexChanged)
				{
					return;
				}

				if (dgvList.ColumnCount == 0)
				{
					return;
				}

				RegHandler.saveAppSetting(_sRegistrySettingRoot + @"\" + "PopupWindow", "LastSearchColIndex", _iAutoSearchColIndex, Microsoft.Win32.RegistryHive.CurrentUser);
				_bolAutoSearchColIndexChanged = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		private void LoadLastUsedAutoSearchColumnIndex()
		{
			try
			{
				if (dgvList.ColumnCount == 0)
				{
					return;
				}

				int iLastColIndx = 0;
				iLastColIndx = Conversions.ToInteger(RegHandler.getAppSetting(_sRegistrySettingRoot + @"\" + "PopupWindow", "LastSearchColIndex", 0, Microsoft.Win32.RegistryHive.CurrentUser));
				if (iLastColIndx >= dgvList.ColumnCount)
				{
					return;
				}

				_iAutoSearchColIndex = iLastColIndx;
				_bolAutoSearchColIndexChanged = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		private void dgvList_DataSourceChanged(object sender, EventArgs e)
		{
			// for CB
			infcSel.DataSourceChanged_infc_Selection(sender, e);
			prepareContextMenus();
		}

		internal void prepareContextMenus()
		{
			if (_bolAutoSearchEnabled == true)
			{
				// clean and build autoSearchColSelection ContextMenu if enabled
				if (_bolPersistAutoSearchIndex)
				{
					LoadLastUsedAutoSearchColumnIndex();
					_bolAutoSearchColIndexChanged = false;
				}

				SetAutoSearchIndexColSelContextMenu();
				try
				{
					if (_bolEnableVisibleIndexChange == true)
					{
						if (_iAutoSearchColIndex < dgvList.ColumnCount)
						{
							int iColIndxToMove = _iAutoSearchColIndex;
							if (dgvList.Columns[iColIndxToMove].DisplayIndex != 0)
							{
								dgvList.Columns[iColIndxToMove].DisplayIndex = 0;
								if (!dgvList.VirtualMode)
								{
									dgvList.Sort(dgvList.Columns[iColIndxToMove], ListSortDirection.Ascending);
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
			else
			{
				// clean contextmenu for Auto Search Column index Control

				UnsetAutoSearchIndexColSelContextMenu();
			}

			if (_bolEnableAutoContextMenu == true)
			{
				// clean and build Column's Control context menu if enabled
				SetColumnControlContextMenu();
			}
			else
			{
				// Column Control not enabled - clean contextMenu
				UnsetColumnControlContextMenu();
			}

			_bolSavableAttributeChanged = false;
		}

		private bool _bolDoNotRaiseVirtualGridSearch;
		private string _sLastSearchedText;

		private bool _bolSelfHiding;

		private void HideWithoutDefocusCallback()
		{
			_bolSelfHiding = true;
			try
			{
				Hide();
			}
			finally
			{
				_bolSelfHiding = false;
			}
		}

		private void Form_Deactivate(object sender, EventArgs e)
		{
			_bolDoNotRaiseVirtualGridSearch = false;
			if (_bolHideOnDefocus)
			{
				Hide();
				if (!_bolSelfHiding)
				{
					infcSel.ListClosedUnselected_infc_Selection(dgvList, e);
				}
			}
		}

		private void Form_VisibleChanged(object sender, EventArgs e)
		{
			txtSearch.Text = "";
			_bolDoNotRaiseVirtualGridSearch = false;
			grpbCommands.Text = "";
			if (dgvList.SelectedRows.Count > 0)
			{
				_iSeed1 = dgvList.SelectedRows[0].Index;
				_iSeed2 = _iSeed1;
			}
		}

		private void Button_Enter_SetForeColor(object sender, EventArgs e)
		{
			((Control)sender).ForeColor = _colorButtonsForeColorFocus;
		}

		private void Button_Leave_SetForeColor(object sender, EventArgs e)
		{
			((Control)sender).ForeColor = _colorButtonsForeColorLeave;
		}
	}
}
