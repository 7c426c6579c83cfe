using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// A text box with a drop-down button that opens a popup grid over an SQL query (PopupForm).
    /// The popup pages the query's rows, searches it as the user types and raises RowSelected with
    /// the chosen row's cell texts; the host usually puts the name in Text and the ID in LabelText.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class VComboBox : UserControl
    {
        public delegate void VirtualDGVRowSelected(object sender, VCBDGVRowSelectedEvent e);

        private TableLayoutPanel tlpBase;
        private TextBox txtValue;
        private Label lblValue;
        private Button cmdDropDown;
        private PopupForm _frmPopup;

        private int[] _irrHiddenColIndices;
        private bool _bolReadOnlyMode;
        private bool _bolEnableTextEdit;
        private bool _bolAutoLayoutPersistChange;
        private long _iTagLong1;
        private long _iTagLong2;
        private Color _clrTxtOldBackColor;

        public event VirtualDGVRowSelected RowSelected;
        public event EventHandler DetailsButtonClick;
        public event EventHandler InsertButtonClick;
        public event EventHandler RefreshButtonClick;
        public event EventHandler PopupClosed;

        public VComboBox()
        {
            tlpBase = new TableLayoutPanel();
            txtValue = new TextBox();
            lblValue = new Label();
            cmdDropDown = new Button();

            tlpBase.SuspendLayout();
            this.SuspendLayout();

            txtValue.BorderStyle = BorderStyle.None;
            txtValue.Dock = DockStyle.Fill;
            txtValue.Margin = new Padding(2, 3, 0, 0);
            txtValue.ReadOnly = true;
            txtValue.BackColor = SystemColors.Window;
            txtValue.KeyDown += new KeyEventHandler(txtValue_KeyDown);
            txtValue.KeyPress += new KeyPressEventHandler(txtValue_KeyPress);

            lblValue.AutoSize = true;
            lblValue.Dock = DockStyle.Fill;
            lblValue.Margin = new Padding(0);
            lblValue.TextAlign = ContentAlignment.MiddleRight;
            lblValue.Text = "0";

            cmdDropDown.Dock = DockStyle.Fill;
            cmdDropDown.Margin = new Padding(0);
            cmdDropDown.Text = "▼";
            cmdDropDown.TabStop = false;
            cmdDropDown.Click += new EventHandler(cmdDropDown_Click);

            tlpBase.ColumnCount = 3;
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlpBase.RowCount = 1;
            tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBase.Dock = DockStyle.Fill;
            tlpBase.Margin = new Padding(0);
            tlpBase.Controls.Add(txtValue, 0, 0);
            tlpBase.Controls.Add(lblValue, 1, 0);
            tlpBase.Controls.Add(cmdDropDown, 2, 0);

            this.BackColor = SystemColors.Window;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(tlpBase);
            this.Size = new Size(200, 22);
            tlpBase.ResumeLayout(false);
            tlpBase.PerformLayout();
            this.ResumeLayout(false);

            _frmPopup = new PopupForm();
            _frmPopup.RowSelected += new PopupForm.VirtualDGVRowSelected(frmPopup_RowSelected);
            _frmPopup.ConfigureLoadedDGVColumn += new PopupForm.VirtualDGVConfigColumn(frmPopup_ConfigureLoadedDGVColumn);
            _frmPopup.DetailsButtonClick += delegate (object sender, EventArgs e) { DetailsButtonClick?.Invoke(this, e); };
            _frmPopup.InsertButtonClick += delegate (object sender, EventArgs e) { InsertButtonClick?.Invoke(this, e); };
            _frmPopup.RefreshButtonClick += delegate (object sender, EventArgs e) { RefreshButtonClick?.Invoke(this, e); };
            _frmPopup.VisibleChanged += new EventHandler(frmPopup_VisibleChanged);
        }

        #region Properties
        /// <summary>
        /// The text box text.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        [Category("WELMERIO"), DefaultValue("")]
        public string TextBoxText
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        /// <summary>
        /// The label beside the text; hosts keep the chosen row's ID in it.
        /// </summary>
        [Category("WELMERIO"), DefaultValue("0")]
        public string LabelText
        {
            get { return lblValue.Text; }
            set { lblValue.Text = value; }
        }

        [Category("WELMERIO")]
        public Color LabelForeColor
        {
            get { return lblValue.ForeColor; }
            set { lblValue.ForeColor = value; }
        }

        /// <summary>
        /// In read-only mode the popup does not open and the box turns grey.
        /// </summary>
        [Category("WELMERIO"), DefaultValue(false)]
        public bool ReadOnlyMode
        {
            get { return _bolReadOnlyMode; }
            set
            {
                if (value && !_bolReadOnlyMode)
                {
                    _clrTxtOldBackColor = txtValue.BackColor;
                    txtValue.BackColor = SystemColors.Control;
                }
                else if (!value && _bolReadOnlyMode)
                {
                    txtValue.BackColor = _clrTxtOldBackColor;
                }
                _bolReadOnlyMode = value;
                cmdDropDown.Enabled = !value;
                txtValue.ReadOnly = value || !_bolEnableTextEdit;
            }
        }

        /// <summary>
        /// When false (default) typing in the box opens the popup with the typed text as search
        /// text; when true the box takes free text.
        /// </summary>
        [Category("WELMERIO"), DefaultValue(false)]
        public bool EnableTextEdit
        {
            get { return _bolEnableTextEdit; }
            set
            {
                _bolEnableTextEdit = value;
                txtValue.ReadOnly = _bolReadOnlyMode || !value;
            }
        }

        /// <summary>
        /// Keeps the popup's hidden columns and search column for the next session, per form and
        /// control, in the current user's registry.
        /// </summary>
        [Category("WELMERIO"), DefaultValue(false)]
        public bool AutoLayoutPersistChange
        {
            get { return _bolAutoLayoutPersistChange; }
            set { _bolAutoLayoutPersistChange = value; }
        }

        [Category("WELMERIO"), DefaultValue(false)]
        public bool ButtonVisibleDetails
        {
            get { return _frmPopup.ButtonVisibleDetails; }
            set { _frmPopup.ButtonVisibleDetails = value; }
        }

        [Category("WELMERIO"), DefaultValue(false)]
        public bool ButtonVisibleInsert
        {
            get { return _frmPopup.ButtonVisibleInsert; }
            set { _frmPopup.ButtonVisibleInsert = value; }
        }

        [Category("WELMERIO"), DefaultValue(false)]
        public bool ButtonVisibleRefresh
        {
            get { return _frmPopup.ButtonVisibleRefresh; }
            set { _frmPopup.ButtonVisibleRefresh = value; }
        }

        [Category("WELMERIO"), DefaultValue(0L)]
        public long TagLong1
        {
            get { return _iTagLong1; }
            set { _iTagLong1 = value; }
        }

        [Category("WELMERIO"), DefaultValue(0L)]
        public long TagLong2
        {
            get { return _iTagLong2; }
            set { _iTagLong2 = value; }
        }

        /// <summary>
        /// The text in the popup's search box.
        /// </summary>
        [Browsable(false)]
        public string SearchText
        {
            get { return _frmPopup.SearchText; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Sets the popup's query. Columns in irrHiddenColIndices start hidden, those in
        /// irrFillColIndices fill the popup's width, sqlParameters are the select's parameters.
        /// The rows load when the popup next shows.
        /// </summary>
        public void InitVirtualDataQuery(string sConnectionString, string sSelectSQL, string sColumnNameToSortBy = "",
            string sIndexColumnName = "", int iRowPerPage = 100, int[] irrHiddenColIndices = null, int[] irrFillColIndices = null,
            System.Data.SqlClient.SqlParameter[] sqlParameters = null)
        {
            _irrHiddenColIndices = irrHiddenColIndices;
            _frmPopup.InitVirtualDataQuery(sConnectionString, sSelectSQL, sColumnNameToSortBy, sIndexColumnName, iRowPerPage, irrFillColIndices, sqlParameters);
        }

        public void RefreshGridData()
        {
            _frmPopup.RefreshGridData();
        }

        /// <summary>
        /// Reloads the rows under sSearchClause (a condition on the query's column aliases),
        /// showing sSearchDisplayText as the search text.
        /// </summary>
        public void RefreshGridData(string sSearchClause, string sSearchDisplayText)
        {
            _frmPopup.RefreshGridData(sSearchClause, sSearchDisplayText);
        }

        /// <summary>
        /// Opens the popup under the control (above it when there is no room below). Does nothing
        /// in read-only mode or while the popup shows.
        /// </summary>
        public void ShowSelectionPopup()
        {
            if (_bolReadOnlyMode || _frmPopup.Visible)
            {
                return;
            }

            Rectangle rectWork = Screen.FromControl(this).WorkingArea;
            Point p = this.PointToScreen(new Point(0, this.Height));
            if (p.Y + _frmPopup.Height > rectWork.Bottom)
            {
                p.Y = p.Y - this.Height - _frmPopup.Height;
            }
            if (p.X + _frmPopup.Width > rectWork.Right)
            {
                p.X = rectWork.Right - _frmPopup.Width;
            }
            _frmPopup.Location = new Point(Math.Max(p.X, rectWork.Left), Math.Max(p.Y, rectWork.Top));
            _frmPopup.Font = this.Font;
            _frmPopup.Show(this.FindForm());
        }

        /// <summary>
        /// Opens the popup with sSearchText in its search box; bolStartSearch runs the search.
        /// </summary>
        public void ShowSelectionPopup(string sSearchText, bool bolStartSearch)
        {
            _frmPopup.SetSearchText(sSearchText, bolStartSearch);
            ShowSelectionPopup();
        }

        public void HideSelectionPopup()
        {
            _frmPopup.Hide();
        }

        public void FocusFirstRow()
        {
            _frmPopup.FocusFirstRow();
        }

        public string GetLastCellTextCurrentRow()
        {
            return _frmPopup.GetLastCellTextCurrentRow();
        }
        #endregion Methods

        #region Events
        private void cmdDropDown_Click(object sender, EventArgs e)
        {
            txtValue.Select();
            ShowSelectionPopup();
        }

        /// <summary>
        /// Keys typed in the box reach the host's KeyDown handlers; F4, Alt+Down and Down open the
        /// popup.
        /// </summary>
        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }

            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                ShowSelectionPopup();
            }
        }

        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.OnKeyPress(e);
            if (e.Handled || _bolReadOnlyMode || _bolEnableTextEdit || char.IsControl(e.KeyChar))
            {
                return;
            }

            e.Handled = true;
            ShowSelectionPopup(e.KeyChar.ToString(), true);
        }

        private void frmPopup_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            RowSelected?.Invoke(this, e);
        }

        /// <summary>
        /// The host's hidden columns start hidden, and with AutoLayoutPersistChange the ones the
        /// user hid last time, with the search column he chose.
        /// </summary>
        private void frmPopup_ConfigureLoadedDGVColumn(object sender, VCBDGVColumnConfigEvent e)
        {
            if (_irrHiddenColIndices != null)
            {
                e.SavedHiddenColIndices.AddRange(_irrHiddenColIndices);
            }

            if (!_bolAutoLayoutPersistChange)
            {
                return;
            }

            try
            {
                string sHive = getRegSettingHive();
                string sHidden = Convert.ToString(RegHandler.getAppSetting(sHive, "HiddenColumns", "", RegistryHive.CurrentUser));
                if (sHidden.Length > 0)
                {
                    e.SavedHiddenColIndices.Clear();
                    foreach (string s in sHidden.Split(','))
                    {
                        e.SavedHiddenColIndices.Add(Convert.ToInt32(s));
                    }
                }
                _frmPopup.SearchColIndex = Convert.ToInt32(RegHandler.getAppSetting(sHive, "SearchColIndex", _frmPopup.SearchColIndex, RegistryHive.CurrentUser));
            }
            catch
            {
            }
        }

        private void frmPopup_VisibleChanged(object sender, EventArgs e)
        {
            if (_frmPopup.Visible)
            {
                return;
            }

            if (_bolAutoLayoutPersistChange && (_frmPopup.ColumnVisibilityChanged || _frmPopup.SearchColIndexChanged))
            {
                string sHive = getRegSettingHive();
                RegHandler.saveAppSetting(sHive, "HiddenColumns", string.Join(",", _frmPopup.GetHiddenColumnList()), RegistryHive.CurrentUser);
                RegHandler.saveAppSetting(sHive, "SearchColIndex", _frmPopup.SearchColIndex, RegistryHive.CurrentUser);
                _frmPopup.ColumnVisibilityChanged = false;
                _frmPopup.SearchColIndexChanged = false;
            }

            PopupClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Software\Company\Product\Form\Control of the current user.
        /// </summary>
        private string getRegSettingHive()
        {
            Form frm = this.FindForm();
            string sFormName = frm == null ? "Unknown Form" : frm.Name;
            return @"Software\" + Application.CompanyName + @"\" + Application.ProductName + @"\" + sFormName + @"\" + this.Name;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            txtValue.Select();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _frmPopup != null)
            {
                _frmPopup.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Events
    }
}
