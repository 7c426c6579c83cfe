/*
 * Builds a composite drop-down control from three read-only text fields and a button, backed by
 * one SelectionForm popup that holds the grid, the search box and the command buttons. Clicking
 * the button focuses the first field and positions and shows the popup below or above the control.
 * The popup talks back through the infcSelection callbacks at the end of the class, and each one
 * re-raises a public RComboBox event. Most public properties forward straight to fields or
 * controls of that one popup, so the popup must exist before any of them run. When
 * AutoLayoutPersistChange is on, popup size, column widths and column visibility are read from the
 * current user's registry the first time data arrives, and written back on Dispose.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    public partial class RComboBox : System.Windows.Forms.UserControl, infcSelection
    {
        /// <summary>
        /// Popup grid column indexes meant to start hidden when no stored visibility exists.
        /// InitDGVColStateLoadFormSize strips index 0 from this list before using it, so the first
        /// column is never hidden by default.
        /// </summary>
        private List<int> _lstDefaultInvisibleCols;
        private bool _bolGreySearch;
        /// <summary>
        /// One-shot flag, set just before the popup is shown. The next GotFocus on txt1 is then not
        /// forwarded as this control's own GotFocus, and the flag clears itself in txt1_GotFocus.
        /// </summary>
        private bool _bolUCDontCallGotFocus;
        private bool _bolShowTooltipOnFields;
        private bool _bolEnableSelectionPopup;
        /// <summary>
        /// Holds 1, 2 or 3; the TotalFieldsVisible setter throws for any other value before storing
        /// it.
        /// </summary>
        private int _iTotalFieldsVisible;
        private bool _bolEnableAutoContextMenu;
        private bool _bolStandardTabStop;
        /// <summary>
        /// The one popup for this control's whole lifetime, created in the constructor. Almost
        /// every property and callback reads or writes its fields directly.
        /// </summary>
        private SelectionForm _frmSel;
        /// <summary>
        /// This control seen through the callback interface; it is what the popup is given so it
        /// can report clicks, selection and searches back here.
        /// </summary>
        private infcSelection _infcs;
        private int _iIntTag1;
        private int _iIntTag2;
        private object _objTag1;
        private bool _bolHideSelectionOnDefocus;
        private bool _bolHideAfterSelection;
        private bool _bolReadOnlyMode;
        private bool _bolPerformGreySearch;
        private bool _bolShowFindButton;
        private bool _bolShowOptionsButton;
        private bool _bolShowInsertButton;
        private bool _bolShowDetailsButton;
        /// <summary>
        /// When true, layout is loaded as data arrives (DataSourceChanged_infc_Selection,
        /// applySettings) and saved to the registry in Dispose.
        /// </summary>
        private bool _bolAutoLayoutPersistChange;
        /// <summary>
        /// Copies of the four TableLayoutPanel column styles, taken in the constructor. The Field*
        /// properties return these copies, and their setters update both the copy and the live
        /// column style.
        /// </summary>
        private SizeType _stCol1SizeType;
        private SizeType _stCol2SizeType;
        private SizeType _stCol3SizeType;
        private SizeType _stCol4SizeType;
        private float _fCol1WidthSize;
        private float _fCol2WidthSize;
        private float _fCol3WidthSize;
        private float _fCol4WidthSize;
        private SelectionPopupFloatMode _enmSelPopupXFloatMode;
        private string _sRegSettingHive;
        /// <summary>
        /// Popup size last read from the registry. Its starting value (550 x 250) is used only if
        /// LoadPopupLayout is asked to restore the size before any registry read has run.
        /// </summary>
        private Size _popupLastReadSize;
        /// <summary>
        /// Guards the one-time registry read in InitDGVColStateLoadFormSize, so later data-source
        /// changes only reapply the cached dictionaries.
        /// </summary>
        private bool _bolLayoutInited;
        /// <summary>
        /// Colors captured before read-only mode greys the control out. Leaving read-only mode
        /// restores them. Until ReadOnlyMode is first set to true, they hold the values taken in
        /// the constructor.
        /// </summary>
        private Color _clrControlOldBackColor;
        private Color _clrTxt1OldBackColor;
        private Color _clrTxt2OldBackColor;
        private Color _clrTxt3OldBackColor;
        /// <summary>
        /// Border color used by OnPaint. OnEnter and OnLeave switch it between HotTrack and
        /// ControlDarkDark.
        /// </summary>
        private Color _clrBorderColor;

        public RComboBox()
        {
            // This call is required by the designer.
            InitializeComponent();
            // Load is where the registry path is first built, because ParentForm is not yet known
            // while the constructor runs.
            Load += RComboBox_Load;
            this.FontChanged += RComboBox_FontChanged;

            // Defaults set below match the DefaultValue attributes on the matching properties, so
            // the designer writes nothing for untouched properties.
            _bolStandardTabStop = true;
            _iIntTag1 = 0;
            _iIntTag2 = 0;
            _objTag1 = null;
            _bolHideSelectionOnDefocus = true;
            _bolHideAfterSelection = true;
            _bolReadOnlyMode = false;
            _bolPerformGreySearch = true;
            _bolShowFindButton = true;
            _bolShowOptionsButton = true;
            _bolShowInsertButton = true;
            _bolShowDetailsButton = true;
            _bolAutoLayoutPersistChange = false;
            _popupLastReadSize = new Size(550, 250);
            _bolLayoutInited = false;

            // Snapshot of the starting colors. Turning ReadOnlyMode off before it was ever on
            // restores exactly these.
            _clrControlOldBackColor = base.BackColor;
            _clrTxt1OldBackColor = txt1.BackColor;
            _clrTxt2OldBackColor = txt2.BackColor;
            _clrTxt3OldBackColor = txt3.BackColor;

            _clrBorderColor = SystemColors.ControlDarkDark;

            // With standard tabbing only txt1 keeps its TabStop, so Tab passes through the control
            // as one stop. With StandardTab false, txt2, txt3 and the button become stops too.
            txt2.TabStop = !_bolStandardTabStop;
            txt3.TabStop = !_bolStandardTabStop;
            cmdDropDown.TabStop = !_bolStandardTabStop;

            _lstDefaultInvisibleCols = new List<int>();

            _bolShowTooltipOnFields = true;
            _bolEnableSelectionPopup = true;
            _bolEnableAutoContextMenu = true;
            _iTotalFieldsVisible = 3;
            // Reads the styles that InitializeComponent created, so the Field* getters report the
            // designer layout until a setter changes it.
            _stCol1SizeType = tlpGrid.ColumnStyles[0].SizeType;
            _stCol2SizeType = tlpGrid.ColumnStyles[1].SizeType;
            _stCol3SizeType = tlpGrid.ColumnStyles[2].SizeType;
            _stCol4SizeType = tlpGrid.ColumnStyles[3].SizeType;
            _fCol1WidthSize = tlpGrid.ColumnStyles[0].Width;
            _fCol2WidthSize = tlpGrid.ColumnStyles[1].Width;
            _fCol3WidthSize = tlpGrid.ColumnStyles[2].Width;
            _fCol4WidthSize = tlpGrid.ColumnStyles[3].Width;

            _enmSelPopupXFloatMode = SelectionPopupFloatMode.Auto;

            _bolGreySearch = false;

            // The popup is built last, after every field it might read through the interface is
            // set. Its TopMost starts as the opposite of hide-after-selection, so a popup that
            // stays open after a pick stays above other windows.
            _infcs = this;
            _frmSel = new SelectionForm(_infcs);
            _frmSel.TopMost = !_bolHideAfterSelection;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws a one-pixel solid border around the whole client area. The designer's
            // Padding(1) keeps the inner grid inside that border.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, _clrBorderColor, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Without a repaint after resizing, the border drawn at the old size would be left
            // showing.
            this.Invalidate();
        }

        /// <summary>
        /// Enter and Leave fire when focus moves into or out of any child field, so the highlight
        /// covers the whole composite control.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _clrBorderColor = SystemColors.HotTrack;
            this.Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            _clrBorderColor = SystemColors.ControlDarkDark;
            this.Invalidate();
        }

        private void cmdDropDown_Click(object sender, EventArgs e)
        {
            // Focus goes to the first field before the popup shows. The one-shot flag set in
            // ShowSelectionPopup then handles the GotFocus that comes when focus returns to txt1.
            TextBox1.Focus();
            this.ShowSelectionPopup();
        }

        /// <summary>
        /// Places the popup at screen coordinates next to this control and shows it without
        /// stealing the owner's modality. It does nothing when the popup is disabled or already
        /// visible.
        /// </summary>
        public void ShowSelectionPopup()
        {
            // Non-short-circuit AND: both sides are evaluated, and the popup is shown only when
            // both are true.
            if (_bolEnableSelectionPopup & !_frmSel.Visible)
            {
                Point sctpnt = new Point();

                Screen scr = Screen.FromControl(this);
                var wrkingArea = scr.WorkingArea;

                // Converts the control's own top-left (0,0) to screen coordinates.
                sctpnt = this.PointToScreen(sctpnt);

                // Example: control top at Y=700, height 22, working area height 800, popup height
                // 250. Y becomes 722, and 800-722=78 is less than 250, so Y becomes
                // 722-250-22=450, which opens the popup above the control.
                sctpnt.Y = sctpnt.Y + this.Height;
                if (wrkingArea.Height - sctpnt.Y < _frmSel.Height)
                    sctpnt.Y = sctpnt.Y - _frmSel.Height - this.Height;
                // If flipping above would push the popup off the top, it is centered vertically
                // instead: (800-250)/2 = 275 in the example.
                if (sctpnt.Y < 0)
                    sctpnt.Y = (int)Math.Round(((double)wrkingArea.Height - _frmSel.Height) / 2D);

                // Auto keeps a left-aligned popup unless it would overflow the right edge. In that
                // case the popup's right edge is lined up with the control's right edge, as
                // FromRightToLeft always does.
                if (_enmSelPopupXFloatMode == SelectionPopupFloatMode.Auto)
                {
                    if (scr.Primary)
                    {
                        // Example on the primary screen: working width 1920, X=1800, popup width
                        // 550, control width 151. 1920-1800=120 is less than 550, so X becomes
                        // 1800-550+151=1401.
                        if (wrkingArea.Width - sctpnt.X < _frmSel.Width)
                            sctpnt.X = sctpnt.X - _frmSel.Width + this.Width;
                    }
                    else
                    {
                        // On a non-primary screen the check compares X with the primary working
                        // width plus this screen's width, because X is in virtual-screen
                        // coordinates rather than relative to this screen.
                        if (Screen.PrimaryScreen.WorkingArea.Width + wrkingArea.Width - sctpnt.X < _frmSel.Width)
                            sctpnt.X = sctpnt.X - _frmSel.Width + this.Width;
                    }
                }
                else if (_enmSelPopupXFloatMode == SelectionPopupFloatMode.FromRightToLeft)
                {
                    sctpnt.X = sctpnt.X - _frmSel.Width + this.Width;
                }

                // A negative X falls back to centering across the working area width: with widths
                // 1920 and 550 this gives X=685.
                if (sctpnt.X < 0)
                    sctpnt.X = (int)Math.Round(((double)wrkingArea.Width - _frmSel.Width) / 2D);

                _frmSel.Location = sctpnt;
                // Set before Show so that the focus coming back to txt1 later is not reported as a
                // new GotFocus.
                _bolUCDontCallGotFocus = true;
                _frmSel.Show();
            }
        }

        [Description("Read only mode of the control")]
        [DefaultValue(false)]
        [Category("WELMERIO")]
        public bool ReadOnlyMode
        {
            get
            {
                return _bolReadOnlyMode;
            }

            // Entering read-only mode disables the popup and the drop-down button, remembers the
            // current colors, then greys everything through the BackColor override. Leaving it
            // restores those colors one by one.
            set
            {
                _bolReadOnlyMode = value;
                if (_bolReadOnlyMode)
                {
                    // Setting ReadOnlyMode to true twice in a row captures the grey colors as the
                    // "old" ones, so a later false restores grey.
                    this.EnableSelectionPopup = false;
                    this.cmdDropDown.Enabled = false;
                    _clrControlOldBackColor = base.BackColor;
                    _clrTxt1OldBackColor = txt1.BackColor;
                    _clrTxt2OldBackColor = txt2.BackColor;
                    _clrTxt3OldBackColor = txt3.BackColor;
                    // The overridden BackColor setter also pushes SystemColors.Control into all
                    // three text boxes.
                    this.BackColor = SystemColors.Control;
                }
                else
                {
                    this.EnableSelectionPopup = true;
                    this.cmdDropDown.Enabled = true;
                    // base.BackColor is set directly here so that each text box gets back its own
                    // saved color, not the control's.
                    base.BackColor = _clrControlOldBackColor;
                    txt1.BackColor = _clrTxt1OldBackColor;
                    txt2.BackColor = _clrTxt2OldBackColor;
                    txt3.BackColor = _clrTxt3OldBackColor;
                }
            }
        }

        [Description("Border Style for the Control")]
        [DefaultValue(typeof(BorderStyle), "FixedSingle")]
        [Category("WELMERIO")]
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }

            set
            {
                base.BorderStyle = value;
            }
        }

        [Description("Defines how the selection form will be visible horizontally based on the component")]
        [DefaultValue(typeof(SelectionPopupFloatMode), "Auto")]
        [Category("WELMERIO")]
        public SelectionPopupFloatMode SelectionPopupHorizontalFloatMode
        {
            get
            {
                return _enmSelPopupXFloatMode;
            }

            // Read only when ShowSelectionPopup runs, so a change applies the next time the popup
            // opens.
            set
            {
                _enmSelPopupXFloatMode = value;
            }
        }

        [Description("Hide selection form if focus lost")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool HideSelectionPopupOnDefocus
        {
            get
            {
                return _bolHideSelectionOnDefocus;
            }

            // Stored here and also pushed into the popup, which acts on it.
            set
            {
                _bolHideSelectionOnDefocus = value;
                _frmSel.HideOnDefocus = _bolHideSelectionOnDefocus;
            }
        }

        [Description("Hide popup selection form after selection made")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool HidePopupAfterSelection
        {
            get
            {
                return _bolHideAfterSelection;
            }

            // Keeps the popup above other windows whenever it is not hidden after a pick.
            set
            {
                _bolHideAfterSelection = value;
                _frmSel.HideAfterSelection = _bolHideAfterSelection;
                _frmSel.TopMost = !_bolHideAfterSelection;
            }
        }

        [Description("Get or set auto search physical column index")]
        [DefaultValue(typeof(uint), "0")]
        [Category("WELMERIO")]
        public uint AutoSearchColIndex
        {
            // The checked casts throw OverflowException when the popup's signed index is negative
            // on read, or when a value above int.MaxValue is written.
            get
            {
                return checked((uint)_frmSel._iAutoSearchColIndex);
            }

            set
            {
                _frmSel._iAutoSearchColIndex = checked((int)value);
            }
        }

        [Description("Get or set search delay duration in miliseconds; 0 if no delay required")]
        [DefaultValue(typeof(int), "500")]
        [Category("WELMERIO")]
        public int SearchDelayDuration
        {
            // Reports 0 when the popup is in no-delay mode, otherwise the search timer's interval
            // in milliseconds.
            get
            {
                return _frmSel._bolNoSearchDelay ? 0 : _frmSel.tmrSearch.Interval;
            }

            // Writing 0 only switches the popup to no-delay mode and leaves the timer interval as
            // it was. Writing 300 sets the interval to 300 and turns delay mode back on.
            set
            {
                if (value != 0)
                {
                    _frmSel.tmrSearch.Interval = value;
                }
                _frmSel._bolNoSearchDelay = value == 0;
            }
        }

        [Description("Get or Set search text box back color when search initiated by find button")]
        [DefaultValue(typeof(Color), "Window")]
        [Category("WELMERIO")]
        public Color SearchTextDefaultBack
        {
            get
            {
                return _frmSel.SearchTextDefaultBack;
            }

            set
            {
                _frmSel.SearchTextDefaultBack = value;
            }
        }

        [Description("Get or Set search text box back color when search initiated by grid text entry (grey search)")]
        [DefaultValue(typeof(Color), "Control")]
        [Category("WELMERIO")]
        public Color SearchTextGreySearchBack
        {
            get
            {
                return _frmSel.SearchTextGreySearchBack;
            }

            set
            {
                _frmSel.SearchTextGreySearchBack = value;
            }
        }

        [Description("Get or Set button fore color on focus in popup window")]
        [DefaultValue(typeof(Color), "OrangeRed")]
        [Category("WELMERIO")]
        public Color ButtonsForeColorFocus
        {
            get
            {
                return _frmSel.ButtonsForeColorFocus;
            }

            set
            {
                _frmSel.ButtonsForeColorFocus = value;
            }
        }

        [Description("Get or Set button fore color on leave in popup window")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Category("WELMERIO")]
        public Color ButtonsForeColorLeave
        {
            get
            {
                return _frmSel.ButtonsForeColorLeave;
            }

            set
            {
                _frmSel.ButtonsForeColorLeave = value;
            }
        }

        [Description("Get or Set auto search enable state")]
        [DefaultValue(false)]
        [Category("WELMERIO")]
        public bool AutoSearchEnabled
        {
            get
            {
                return _frmSel.EnableAutoSearch;
            }

            set
            {
                _frmSel.EnableAutoSearch = value;
            }
        }

        [Description("Get or Set value to allow display index changing on auto search column index change")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool AutoSearchAllowDisplayIndexChange
        {
            get
            {
                return _frmSel.EnableDisplayIndexChange;
            }

            set
            {
                _frmSel.EnableDisplayIndexChange = value;
            }
        }

        [Description("Get or Set auto search column index change parsistence state")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool AutoSearchPersistChange
        {
            // Passes straight through to the popup's persistence flag for the auto-search column
            // index.
            get
            {
                return _frmSel._bolPersistAutoSearchIndex;
            }

            set
            {
                _frmSel._bolPersistAutoSearchIndex = value;
            }
        }

        [Description("Get or Set auto layout persistence change state")]
        [DefaultValue(false)]
        [Category("WELMERIO")]
        public bool AutoLayoutPersistChange
        {
            get
            {
                return _bolAutoLayoutPersistChange;
            }

            // Dispose checks this before saving, and the data-arrival paths check it before
            // loading.
            set
            {
                _bolAutoLayoutPersistChange = value;
            }
        }

        [Description("Integer tag 1.")]
        [DefaultValue(0)]
        [Category("WELMERIO")]
        public int TagInt1
        {
            get
            {
                return _iIntTag1;
            }

            set
            {
                _iIntTag1 = value;
            }
        }

        [Description("Integer tag 2.")]
        [DefaultValue(0)]
        [Category("WELMERIO")]
        public int TagInt2
        {
            get
            {
                return _iIntTag2;
            }

            set
            {
                _iIntTag2 = value;
            }
        }

        [Description("Another object tag.")]
        [Browsable(false)]
        [Category("WELMERIO")]
        public object TagObject
        {
            get
            {
                return _objTag1;
            }

            set
            {
                _objTag1 = value;
            }
        }

        [Description("Data grid view object in drop down form; Designer code is not serializable")]
        [Category("WELMERIO")]
        public DataGridView DataGridsObject
        {
            get
            {
                // Read-only accessors below hand out the popup's own controls, so callers can
                // change them directly. They have no setters for the designer to write.
                return _frmSel.dgvList;
            }
        }

        [Description("Dropdown form; Designer code is not serializable")]
        [Category("WELMERIO")]
        public Form SelectionFormObject
        {
            get
            {
                return _frmSel;
            }
        }

        [Description("The search input TextBox object of the selection popup of the control.")]
        [Category("WELMERIO")]
        public TextBox SearchTextBox
        {
            get
            {
                return _frmSel.txtSearch;
            }
        }

        [Description("Find button in dropdown form; Designer code is not serializable")]
        [Category("WELMERIO")]
        public Button FindButton
        {
            get
            {
                return _frmSel.cmdFind;
            }
        }

        [Description("Details button in dropdown form; Designer code is not serializable")]
        [Category("WELMERIO")]
        public Button DetailsButton
        {
            get
            {
                return _frmSel.cmdDetails;
            }
        }

        [Description("Insert button in dropdown form; Designer code is not serializable")]
        [Category("WELMERIO")]
        public Button InsertButton
        {
            get
            {
                return _frmSel.cmdInst;
            }
        }

        [Description("Option button in dropdown form; Designer code is not serializable")]
        [Category("WELMERIO")]
        public Button OptionButton
        {
            get
            {
                return _frmSel.cmdOption;
            }
        }

        [Description("TableLayoutPanel in the user control; Designer code is not serializable")]
        [Category("WELMERIO")]
        public TableLayoutPanel TableLayoutPan
        {
            get
            {
                return tlpGrid;
            }
        }

        [Description("Whether the selection popup will be shown or not.")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool EnableSelectionPopup
        {
            get
            {
                return _bolEnableSelectionPopup;
            }

            // Checked only in ShowSelectionPopup, so hiding a popup that is already open needs a
            // separate call. ReadOnlyMode also writes this flag.
            set
            {
                _bolEnableSelectionPopup = value;
            }
        }

        [Description("Whether the auto context menu will be available in selection popup or not.")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool EnableAutoContextMenu
        {
            get
            {
                return _bolEnableAutoContextMenu;
            }

            set
            {
                _bolEnableAutoContextMenu = value;
                _frmSel.EnableAutoContextMenu = _bolEnableAutoContextMenu;
            }
        }

        [Description("Represent the total number of fields visible in the control. Valid value is 1, 2 or 3 applied from left to right of the fields")]
        [DefaultValue(3)]
        [Category("WELMERIO")]
        public int TotalFieldsVisible
        {
            get
            {
                return _iTotalFieldsVisible;
            }

            // Shows fields from the left. For 1, the first column becomes 100 percent and columns
            // 1 and 2 get width 0. For 2, only column 2 is zeroed. For 3, only visibility changes
            // and the column widths stay as they are.
            set
            {
                if (value == 1)
                {
                    _iTotalFieldsVisible = value;
                    txt1.Visible = true;
                    txt2.Visible = false;
                    txt3.Visible = false;
                    tlpGrid.ColumnStyles[0].SizeType = SizeType.Percent;
                    tlpGrid.ColumnStyles[0].Width = 100;
                    tlpGrid.ColumnStyles[1].Width = 0;
                    tlpGrid.ColumnStyles[2].Width = 0;
                }
                else if (value == 2)
                {
                    _iTotalFieldsVisible = value;
                    txt1.Visible = true;
                    txt2.Visible = true;
                    txt3.Visible = false;
                    tlpGrid.ColumnStyles[2].Width = 0;
                }
                else if (value == 3)
                {
                    _iTotalFieldsVisible = value;
                    txt1.Visible = true;
                    txt2.Visible = true;
                    txt3.Visible = true;
                }
                else
                {
                    // The value is checked before anything is stored, so an invalid value leaves
                    // the previous state untouched.
                    throw new Exception("Valid value is 1, 2 or 3 only");
                }
            }
        }

        [Description("The first TextBox; Designer code is not serializable")]
        [Category("WELMERIO")]
        public TextBox TextBox1
        {
            get
            {
                return txt1;
            }
        }

        [Description("The second TextBox; Designer code is not serializable")]
        [Category("WELMERIO")]
        public TextBox TextBox2
        {
            get
            {
                return txt2;
            }
        }

        [Description("The third TextBox; Designer code is not serializable")]
        [Category("WELMERIO")]
        public TextBox TextBox3
        {
            get
            {
                return txt3;
            }
        }

        [Description("Drop down botton; Designer code is not serializable")]
        [Category("WELMERIO")]
        public Button DropDownButton
        {
            get
            {
                return cmdDropDown;
            }
        }

        [Description("Sets or gets Control and fields background color.")]
        [DefaultValue(typeof(Color), "Window")]
        [Category("WELMERIO")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            // Colors the control and all three fields together. FromArgb(ToArgb()) turns a named
            // or system color into a plain ARGB color with the same current value, so the fields
            // keep that value rather than the named color.
            set
            {
                base.BackColor = value;
                Color clr = Color.FromArgb(value.ToArgb());
                txt1.BackColor = clr;
                txt2.BackColor = clr;
                txt3.BackColor = clr;
            }
        }
        [Description("The text associated with the first field of the control.")]
        [DefaultValue("")]
        [Category("WELMERIO")]
        public string Text1
        {
            get
            {
                return txt1.Text;
            }
            set
            {
                txt1.Text = value;
            }
        }

        [Description("The text associated with the second field of the control.")]
        [DefaultValue("")]
        [Category("WELMERIO")]
        public string Text2
        {
            get
            {
                return txt2.Text;
            }
            set
            {
                txt2.Text = value;
            }
        }

        [Description("The text associated with the third field of the control.")]
        [DefaultValue("")]
        [Category("WELMERIO")]
        public string Text3
        {
            get
            {
                return txt3.Text;
            }
            set
            {
                txt3.Text = value;
            }
        }

        [Description("The text associated with the third field of the control.")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool ShowTooltipOnFields
        {
            get
            {
                return _bolShowTooltipOnFields;
            }
            // Turning tooltips on copies each field's current text into its tooltip. Turning them
            // off clears all three. After that, the TextChanged handlers keep the tooltips in step
            // while the flag is true.
            set
            {
                _bolShowTooltipOnFields = value;
                if (_bolShowTooltipOnFields)
                {
                    this.tlpTip.SetToolTip(txt1, txt1.Text);
                    this.tlpTip.SetToolTip(txt2, txt2.Text);
                    this.tlpTip.SetToolTip(txt3, txt3.Text);
                }
                else
                {
                    this.tlpTip.SetToolTip(txt1, "");
                    this.tlpTip.SetToolTip(txt2, "");
                    this.tlpTip.SetToolTip(txt3, "");
                }
            }
        }

        [Description("Performs Grey search (Instant search) and corresponding configurations")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool PerformGreySearch
        {
            get
            {
                return _bolPerformGreySearch;
            }
            // All five button-related setters pass the full current set of flags to
            // ConfigCommandButtons, so the popup always gets a complete, consistent configuration
            // whichever flag changed.
            set
            {
                _bolPerformGreySearch = value;
                this._frmSel.ConfigCommandButtons(_bolPerformGreySearch, _bolShowFindButton, _bolShowDetailsButton, _bolShowInsertButton, _bolShowOptionsButton);
            }
        }

        [Description("Show Find Button and perform corresponding configurations")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool ShowFindButton
        {
            get
            {
                return _bolShowFindButton;
            }
            set
            {
                _bolShowFindButton = value;
                this._frmSel.ConfigCommandButtons(_bolPerformGreySearch, _bolShowFindButton, _bolShowDetailsButton, _bolShowInsertButton, _bolShowOptionsButton);
            }
        }

        [Description("Show Details Button and perform corresponding configurations")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool ShowDetailsButton
        {
            get
            {
                return _bolShowDetailsButton;
            }
            set
            {
                _bolShowDetailsButton = value;
                this._frmSel.ConfigCommandButtons(_bolPerformGreySearch, _bolShowFindButton, _bolShowDetailsButton, _bolShowInsertButton, _bolShowOptionsButton);
            }
        }

        [Description("Show Insert Button and perform corresponding configurations")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool ShowInsertButton
        {
            get
            {
                return _bolShowInsertButton;
            }
            set
            {
                _bolShowInsertButton = value;
                this._frmSel.ConfigCommandButtons(_bolPerformGreySearch, _bolShowFindButton, _bolShowDetailsButton, _bolShowInsertButton, _bolShowOptionsButton);
            }
        }

        [Description("Show Options Button and perform corresponding configurations")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool ShowOptionsButton
        {
            get
            {
                return _bolShowOptionsButton;
            }
            set
            {
                _bolShowOptionsButton = value;
                this._frmSel.ConfigCommandButtons(_bolPerformGreySearch, _bolShowFindButton, _bolShowDetailsButton, _bolShowInsertButton, _bolShowOptionsButton);
            }
        }

        [Description("First field width size type, same as TableLayoutPan.ColumnStyles[0].SizeType for the control")]
        [DefaultValue(typeof(SizeType), "Percent")]
        [Category("WELMERIO")]
        public SizeType Field1WidthSizeType
        {
            get
            {
                return _stCol1SizeType;
            }
            // The Field* setters change the live TableLayoutPanel column style at once. Values
            // written here can be overridden by TotalFieldsVisible, which writes widths directly.
            set
            {
                _stCol1SizeType = value;
                tlpGrid.ColumnStyles[0].SizeType = _stCol1SizeType;
            }
        }

        [Description("Second field width size type, same as TableLayoutPan.ColumnStyles[1].SizeType for the control")]
        [DefaultValue(typeof(SizeType), "Percent")]
        [Category("WELMERIO")]
        public SizeType Field2WidthSizeType
        {
            get
            {
                return _stCol2SizeType;
            }
            set
            {
                _stCol2SizeType = value;
                tlpGrid.ColumnStyles[1].SizeType = _stCol2SizeType;
            }
        }

        [Description("Third field width size type, same as TableLayoutPan.ColumnStyles[2].SizeType for the control")]
        [DefaultValue(typeof(SizeType), "Percent")]
        [Category("WELMERIO")]
        public SizeType Field3WidthSizeType
        {
            get
            {
                return _stCol3SizeType;
            }
            set
            {
                _stCol3SizeType = value;
                tlpGrid.ColumnStyles[2].SizeType = _stCol3SizeType;
            }
        }

        [Description("Fourth field width size type, same as TableLayoutPan.ColumnStyles[3].SizeType for the control")]
        [DefaultValue(typeof(SizeType), "Autosize")]
        [Category("WELMERIO")]
        public SizeType Field4WidthSizeType
        {
            get
            {
                return _stCol4SizeType;
            }
            set
            {
                _stCol4SizeType = value;
                tlpGrid.ColumnStyles[3].SizeType = _stCol4SizeType;
            }
        }

        [Description("First field width size, same as TableLayoutPan.ColumnStyles[0].Width for the control")]
        [DefaultValue(33.33332f)]
        [Category("WELMERIO")]
        public float Field1WidthSize
        {
            get
            {
                return _fCol1WidthSize;
            }
            set
            {
                _fCol1WidthSize = value;
                tlpGrid.ColumnStyles[0].Width = _fCol1WidthSize;
            }
        }

        [Description("Second field width size, same as TableLayoutPan.ColumnStyles[1].Width for the control")]
        [DefaultValue(33.33334f)]
        [Category("WELMERIO")]
        public float Field2WidthSize
        {
            get
            {
                return _fCol2WidthSize;
            }
            set
            {
                _fCol2WidthSize = value;
                tlpGrid.ColumnStyles[1].Width = _fCol2WidthSize;
            }
        }

        [Description("Third field width size, same as TableLayoutPan.ColumnStyles[2].Width for the control")]
        [DefaultValue(33.33334f)]
        [Category("WELMERIO")]
        public float Field3WidthSize
        {
            get
            {
                return _fCol3WidthSize;
            }
            set
            {
                _fCol3WidthSize = value;
                tlpGrid.ColumnStyles[2].Width = _fCol3WidthSize;
            }
        }

        [Description("Fourth field width size, same as TableLayoutPan.ColumnStyles[3].Width for the control")]
        [DefaultValue(0F)]
        [Category("WELMERIO")]
        public float Field4WidthSize
        {
            get
            {
                return _fCol4WidthSize;
            }
            set
            {
                _fCol4WidthSize = value;
                tlpGrid.ColumnStyles[3].Width = _fCol4WidthSize;
            }
        }

        /// <summary>
        /// How ShowSelectionPopup places the popup horizontally. FromLeftToRight adds no
        /// adjustment, so the popup starts at the control's left edge unless it would go past the
        /// left of the screen.
        /// </summary>
        public enum SelectionPopupFloatMode
        {
            Auto,
            FromLeftToRight,
            FromRightToLeft
        }

        /// <summary>
        /// The popup's key fields are of type Keys. These properties cast them to the nested
        /// FunctionKeys enum and back, which works because each member has the same integer value
        /// as its Keys counterpart.
        /// </summary>
        [Description("Function key Shortcut for Find Button")]
        [DefaultValue(typeof(FunctionKeys), "F9")]
        [Category("WELMERIO")]
        public FunctionKeys FindButtonShortcutKey
        {
            get
            {
                return (FunctionKeys)_frmSel._keyFindShortcut;
            }
            set
            {
                // Assigning the key already in use is a no-op. Without this check,
                // validateButtonShortcutKey would reject it, since that key matches this button's
                // own shortcut.
                if (_frmSel._keyFindShortcut != (System.Windows.Forms.Keys)value)
                {
                    if (validateButtonShortcutKey((Keys)value))
                    {
                        _frmSel._keyFindShortcut = (System.Windows.Forms.Keys)value;
                    }
                    else
                    {
                        // Thrown when the key is already the shortcut of one of the other three
                        // popup buttons. Swapping two buttons' keys therefore needs an unused key
                        // as a temporary step.
                        throw new Exception("Shortcut key must be a function key which is not already assigned to other buttons");
                    }
                }
            }
        }

        [Description("Function key Shortcut for Detail Button")]
        [DefaultValue(typeof(FunctionKeys), "F10")]
        [Category("WELMERIO")]
        public FunctionKeys DetailButtonShortcutKey
        {
            get
            {
                return (FunctionKeys)_frmSel._keyDetailsShortcut;
            }
            set
            {
                if (_frmSel._keyDetailsShortcut != (System.Windows.Forms.Keys)value)
                {
                    if (validateButtonShortcutKey((Keys)value))
                    {
                        _frmSel._keyDetailsShortcut = (System.Windows.Forms.Keys)value;
                    }
                    else
                    {
                        throw new Exception("Shortcut key must be a function key which is not already assigned to other buttons");
                    }
                }
            }
        }

        [Description("Function key Shortcut for Insert Button")]
        [DefaultValue(typeof(FunctionKeys), "F11")]
        [Category("WELMERIO")]
        public FunctionKeys InsertButtonShortcutKey
        {
            get
            {
                return (FunctionKeys)_frmSel._keyInsertShortcut;
            }
            set
            {
                if (_frmSel._keyInsertShortcut != (System.Windows.Forms.Keys)value)
                {
                    if (validateButtonShortcutKey((Keys)value))
                    {
                        _frmSel._keyInsertShortcut = (System.Windows.Forms.Keys)value;
                    }
                    else
                    {
                        throw new Exception("Shortcut key must be a function key which is not already assigned to other buttons");
                    }
                }
            }
        }

        [Description("Function key Shortcut for Option / Refresh Button")]
        [DefaultValue(typeof(FunctionKeys), "F5")]
        [Category("WELMERIO")]
        public FunctionKeys OptionButtonShortcutKey
        {
            get
            {
                return (FunctionKeys)_frmSel._keyOptionsShortcut;
            }
            set
            {
                if (_frmSel._keyOptionsShortcut != (System.Windows.Forms.Keys)value)
                {
                    if (validateButtonShortcutKey((Keys)value))
                    {
                        _frmSel._keyOptionsShortcut = (System.Windows.Forms.Keys)value;
                    }
                    else
                    {
                        throw new Exception("Shortcut key must be a function key which is not already assigned to other buttons");
                    }
                }
            }
        }

        /// <summary>
        /// Values line up with System.Windows.Forms.Keys F1 to F12, so they can be cast directly to
        /// the popup's Keys fields.
        /// </summary>
        public enum FunctionKeys
        {
            F1 = 112,
            F2 = 113,
            F3 = 114,
            F4 = 115,
            F5 = 116,
            F6 = 117,
            F7 = 118,
            F8 = 119,
            F9 = 120,
            F10 = 121,
            F11 = 122,
            F12 = 123,
        }
        /// <summary>
        /// Button captions are stored only in the popup's buttons. Changing a shortcut key does not
        /// update the bracketed key text in the caption.
        /// </summary>
        [Description("Find Button Text")]
        [DefaultValue("Find [F9]")]
        [Category("WELMERIO")]
        public string FindButtonText
        {
            get
            {
                return _frmSel.cmdFind.Text;
            }
            set
            {
                _frmSel.cmdFind.Text = value;
            }
        }
        [Description("Detail Button Text")]
        [DefaultValue("Detail [F10]")]
        [Category("WELMERIO")]
        public string DetailButtonText
        {
            get
            {
                return _frmSel.cmdDetails.Text;
            }
            set
            {
                _frmSel.cmdDetails.Text = value;
            }
        }
        [Description("Insert Button Text")]
        [DefaultValue("Insert [F11]")]
        [Category("WELMERIO")]
        public string InsertButtonText
        {
            get
            {
                return _frmSel.cmdInst.Text;
            }
            set
            {
                _frmSel.cmdInst.Text = value;
            }
        }
        [Description("Option / Refresh Button Text")]
        [DefaultValue("Refresh [F5]")]
        [Category("WELMERIO")]
        public string OptionButtonText
        {
            get
            {
                return _frmSel.cmdOption.Text;
            }
            set
            {
                _frmSel.cmdOption.Text = value;
            }
        }

        [Description("Indicate whether the control runs in Virtual mode and popup grid data is manually set")]
        [DefaultValue(false)]
        [Category("WELMERIO")]
        public bool VirtualMode
        {
            get
            {
                return _frmSel.dgvList.VirtualMode;
            }
            // In virtual mode the grid asks for its cell values instead of holding them. Searches
            // are then reported through RComboBoxVirtualDataGridViewSearch so the host can supply
            // data.
            set
            {
                _frmSel.dgvList.VirtualMode = value;
            }
        }

        [Description("Indicate the tab focus behaviour for TextBox2, TextBox3 and Dropdown Botton in basic display")]
        [DefaultValue(true)]
        [Category("WELMERIO")]
        public bool StandardTab
        {
            get
            {
                return _bolStandardTabStop;
            }
            // True gives a single tab stop on txt1. False adds txt2, txt3 and the drop-down button
            // as stops.
            set
            {
                _bolStandardTabStop = value;
                txt2.TabStop = !_bolStandardTabStop;
                txt3.TabStop = !_bolStandardTabStop;
                cmdDropDown.TabStop = !_bolStandardTabStop;
            }
        }

        [Description("Set or get the default invisible columns in the popup grid")]
        [Category("WELMERIO")]
        public List<int> DefaultInvisibleColumns
        {
            get
            {
                return _lstDefaultInvisibleCols;
            }
            // Replaces the list reference outright. InitDGVColStateLoadFormSize later removes
            // index 0 from whatever list is held here, which changes the caller's list too.
            set
            {
                _lstDefaultInvisibleCols = value;
            }
        }

        /// <summary>
        /// Reports the greySearch flag from the most recent search-text callback, so
        /// RComboBoxSearchTextChanged handlers can tell which kind of search started.
        /// </summary>
        public bool IsGreySearching()
        {
            return _bolGreySearch;
        }

        public void SetSearchMessage(string MessageStr, Color MessageColor)
        {
            _frmSel.ShowMessage(MessageStr, MessageColor);
        }

        /// <summary>
        /// Forwards focus on the first field as focus on the whole control, except once right after
        /// the popup was shown.
        /// </summary>
        private void txt1_GotFocus(object sender, EventArgs e)
        {
            if (!this._bolUCDontCallGotFocus)
            {
                this.OnGotFocus(e);
            }
            else
            {
                _bolUCDontCallGotFocus = false;
            }
        }

        private void txt123_KeyDown(object sender, KeyEventArgs e)
        {
            // Call the Keydown event of Parent control to do some validations if required.
            this.OnKeyDown(e);
        }

        /// <summary>
        /// Re-raises each key press from any of the three fields as this control's KeyPress, so
        /// hosts handle keys once for the whole control.
        /// </summary>
        private void txt123_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.OnKeyPress(e);
        }

        private void txt123_KeyUp(object sender, KeyEventArgs e)
        {
            // Call the Keyup event of Parent control to do some validations if required. 
            this.OnKeyUp(e);
        }

        private void txt1_Leave(object sender, EventArgs e)
        {
            // If the text moves off the visible area, then when the focus is lost, we call the ScrollToCaret() method to make the text start at the left of the TextBox once again.
            // Otherwise, the TextBoxes shows the text starting from the unseen point it has moved to within the textbox.
            txt1.SelectionStart = 0;
            txt1.ScrollToCaret();
        }

        /// <summary>
        /// Keeps the tooltip equal to the field's full text, which helps when the text is wider
        /// than the field.
        /// </summary>
        private void txt1_TextChanged(object sender, EventArgs e)
        {
            if (this._bolShowTooltipOnFields)
            {
                this.tlpTip.SetToolTip(txt1, txt1.Text);
            }
        }

        /// <summary>
        /// Same scroll-back-to-start reset as txt1_Leave, for the second field.
        /// </summary>
        private void txt2_Leave(object sender, EventArgs e)
        {
            txt2.SelectionStart = 0;
            txt2.ScrollToCaret();
        }

        private void txt2_TextChanged(object sender, EventArgs e)
        {
            if (this._bolShowTooltipOnFields)
            {
                this.tlpTip.SetToolTip(txt2, txt2.Text);
            }
        }

        /// <summary>
        /// Same scroll-back-to-start reset as txt1_Leave, for the third field.
        /// </summary>
        private void txt3_Leave(object sender, EventArgs e)
        {
            txt3.SelectionStart = 0;
            txt3.ScrollToCaret();
        }

        private void txt3_TextChanged(object sender, EventArgs e)
        {
            if (this._bolShowTooltipOnFields)
            {
                this.tlpTip.SetToolTip(txt3, txt3.Text);
            }
        }
        /// <summary>
        /// The *_infc_Selection methods are the popup's callbacks into this control. Each copies
        /// the event delegate to a local first, so a handler removed during the null check cannot
        /// lead to a call on null.
        /// </summary>
        public void cmdDetails_infc_Selection_Click(object sender, EventArgs e)
        {
            EventHandler handler = RComboBoxDetailsButtonClick;
            if (handler != null)
                handler(sender, e);
        }

        public void cmdFind_infc_Selection_Click(object sender, EventArgs e)
        {
            EventHandler handler = RComboBoxFindButtonClick;
            if (handler != null)
                handler(sender, e);
        }

        public void cmdInst_infc_Selection_Click(object sender, EventArgs e)
        {
            EventHandler handler = RComboBoxInsertButtonClick;
            if (handler != null)
                handler(sender, e);
        }

        public void cmdOption_infc_Selection_Click(object sender, EventArgs e)
        {
            EventHandler handler = RComboBoxOptionsButtonClick;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// The sender is replaced with the popup grid, so handlers can read the selected row
        /// straight from it.
        /// </summary>
        public void ListSelected_infc_Selection(object sender, EventArgs e)
        {
            EventHandler handler = RComboBoxListSelected;
            if (handler != null)
                handler(DataGridsObject, e);
        }

        /// <summary>
        /// Also passes the grid as sender, even though nothing was selected.
        /// </summary>
        public void ListClosedUnselected_infc_Selection(object sender, EventArgs e)
        {
            EventHandler handler = RComboBoxListClosedUnselected;
            if (handler != null)
                handler(DataGridsObject, e);
        }
        public void SearchTextChanged_infc_Selection(object sender, EventArgs e, bool greySearch)
        {
            // Stored before the event is raised, so IsGreySearching already gives the new value
            // inside the handlers.
            _bolGreySearch = greySearch;
            EventHandler handler = RComboBoxSearchTextChanged;
            if (handler != null)
                handler(sender, e);
        }

        [Description("Handle event when find button in drop down form clicked")]
        [Category("WELMERIO")]
        public event EventHandler RComboBoxFindButtonClick;

        [Description("Handle event when details button in drop down form clicked")]
        [Category("WELMERIO")]
        public event EventHandler RComboBoxDetailsButtonClick;

        [Description("Handle event when insert button in drop down form clicked")]
        [Category("WELMERIO")]
        public event EventHandler RComboBoxInsertButtonClick;

        [Description("Handle event when option or refresh button in drop down form clicked")]
        [Category("WELMERIO")]
        public event EventHandler RComboBoxOptionsButtonClick;

        [Description("Handle event when item selected in drop down form datagridview")]
        [Category("WELMERIO")]
        public event EventHandler RComboBoxListSelected;

        [Description("Handle event when drop down form is closed without selecting any item")]
        [Category("WELMERIO")]
        public event EventHandler RComboBoxListClosedUnselected;

        [Description("Handle event when text changed based on delay duration in drop down form search box")]
        [Category("WELMERIO")]
        public event EventHandler RComboBoxSearchTextChanged;
        public void FilterContextClick_infc_Selection(object sender, FilterOption e)
        {
            EventHandler<FilterOption> handler = RComboBoxFilterOptionClicked;
            if (handler != null)
                handler(sender, e);
        }

        [Description("Handle event when filter button in drop down form clicked")]
        [Category("WELMERIO")]
        public event EventHandler<FilterOption> RComboBoxFilterOptionClicked;
        public void VirtualDataGridViewSearch(object sender, VirtualGridViewSearchEventArgs e)
        {
            EventHandler<VirtualGridViewSearchEventArgs> handler = RComboBoxVirtualDataGridViewSearch;
            if (handler != null)
                handler(sender, e);
        }

        [Description("Handle event when drop down form datagridview is searched in virtual mode")]
        [Category("WELMERIO")]
        public event EventHandler<VirtualGridViewSearchEventArgs> RComboBoxVirtualDataGridViewSearch;

        /// <summary>
        /// Runs when the popup grid gets new data. On the first call it reads the stored layout
        /// from the registry into the popup's caches. On every call it applies those caches to the
        /// current columns.
        /// </summary>
        public void DataSourceChanged_infc_Selection(object sender, EventArgs e)
        {
            if (this._bolAutoLayoutPersistChange)
            {
                if (!_bolLayoutInited)
                {
                    InitDGVColStateLoadFormSize();
                    _bolLayoutInited = true;
                }
                this.LoadPopupLayout();
            }
        }

        /// <summary>
        /// Returns false when the key is already assigned to any of the four popup buttons,
        /// including the button being changed; the setters skip the check when the key is
        /// unchanged.
        /// </summary>
        private bool validateButtonShortcutKey(Keys k)
        {
            if (k == _frmSel._keyDetailsShortcut ||
                k == _frmSel._keyFindShortcut ||
                k == _frmSel._keyInsertShortcut ||
                k == _frmSel._keyOptionsShortcut)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Writes the popup size, column widths and column visibility under the current user's
        /// registry key for this control. It returns false without writing when nothing savable
        /// changed, when the grid has no columns, or when any write throws.
        /// </summary>
        public bool SavePopupLayout(bool SavePopupWindowSize = true, bool SaveGridColumnWidth = true, bool SaveGridColumnVisibility = true)
        {
            try
            {
                if (!_frmSel.IsSavableAttributeChanged)
                    return false;

                // Load normally fills the path. This covers a save that comes before Load ran.
                if (string.IsNullOrEmpty(_sRegSettingHive))
                {
                    _sRegSettingHive = getRegSettingHive();
                    _frmSel._sRegistrySettingRoot = _sRegSettingHive;
                }

                DataGridView targetDGV = _frmSel.dgvList;

                if (targetDGV.ColumnCount == 0)
                    return false;

                // Window size is stored per primary working-area resolution. A 1920 x 1040 area
                // gives the subkey "PopupWindow\1920X1040", so each display setup keeps its own
                // size.
                string sScreenSize = Screen.PrimaryScreen.WorkingArea.Width.ToString() + "X" + Screen.PrimaryScreen.WorkingArea.Height.ToString();

                if (SavePopupWindowSize)
                {
                    RegHandler.saveAppSetting(_sRegSettingHive + "\\PopupWindow\\" + sScreenSize, "Width", _frmSel.Width, RegistryHive.CurrentUser);
                    RegHandler.saveAppSetting(_sRegSettingHive + "\\PopupWindow\\" + sScreenSize, "Height", _frmSel.Height, RegistryHive.CurrentUser);
                }

                int iLastColIndex = targetDGV.ColumnCount - 1;
                if (SaveGridColumnWidth)
                {
                    for (int i = 0; i <= iLastColIndex; i++)
                    {
                        // Column settings are keyed by position only, under "Col-0", "Col-1" and
                        // so on. If the grid's column order changes, stored values follow the
                        // position, not the column.
                        RegHandler.saveAppSetting(_sRegSettingHive + "\\Col-" + i.ToString(), "Width", targetDGV.Columns[i].Width, RegistryHive.CurrentUser);
                    }
                }
                // save columns visibility state into the registry
                if (SaveGridColumnVisibility)
                {
                    for (int i = 0; i <= iLastColIndex; i++)
                    {
                        RegHandler.saveAppSetting(_sRegSettingHive + "\\Col-" + i.ToString(), "Visible", targetDGV.Columns[i].Visible, RegistryHive.CurrentUser);
                    }
                }
                // Cleared only after every write succeeded. If a write throws, the flag stays set
                // and a later save tries again.
                _frmSel.IsSavableAttributeChanged = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the stored popup size and per-column settings from the registry into the popup's
        /// width and visibility dictionaries. Each read falls back to the grid's current value when
        /// no setting is stored. Any exception is swallowed, leaving whatever was filled so far.
        /// </summary>
        private void InitDGVColStateLoadFormSize()
        {
            try
            {

                if (string.IsNullOrEmpty(_sRegSettingHive))
                {
                    _sRegSettingHive = getRegSettingHive();
                    _frmSel._sRegistrySettingRoot = _sRegSettingHive;
                }

                string sScreenSize = Screen.PrimaryScreen.WorkingArea.Width.ToString() + "X" + Screen.PrimaryScreen.WorkingArea.Height.ToString();

                // The current popup size is the default, so with no stored entry the size is left
                // unchanged.
                int iWidth = Conversions.ToInteger(RegHandler.getAppSetting(_sRegSettingHive + "\\PopupWindow\\" + sScreenSize, "Width", _frmSel.Width, RegistryHive.CurrentUser));
                int iHeight = Conversions.ToInteger(RegHandler.getAppSetting(_sRegSettingHive + "\\PopupWindow\\" + sScreenSize, "Height", _frmSel.Height, RegistryHive.CurrentUser));
                _popupLastReadSize = new Size(iWidth, iHeight);

                _frmSel.Size = _popupLastReadSize;

                DataGridView targetDGV = _frmSel.dgvList;
                int iLastColIndex = targetDGV.ColumnCount - 1;

                Dictionary<int, int> dicWidth = _frmSel._dictWidth;
                Dictionary<int, bool> dicVisibility = _frmSel._dictVisibility;
                // Both dictionaries are rebuilt from scratch. Dictionary.Add would throw on an
                // index that was already present.
                dicWidth.Clear();
                dicVisibility.Clear();
                // Index 0 is never allowed in the default-invisible list, so the first column
                // starts visible unless the registry says otherwise.
                _lstDefaultInvisibleCols.RemoveAll(item => item == 0);

                for (int i = 0; i <= iLastColIndex; i++)
                {
                    iWidth = Conversions.ToInteger(RegHandler.getAppSetting(_sRegSettingHive + "\\Col-" + i.ToString(), "Width", targetDGV.Columns[i].Width, RegistryHive.CurrentUser));
                    // Default visibility: a column is visible when it is not in the
                    // default-invisible list and the grid shows it now. For example, with the list
                    // {0, 3}, column 3 defaults to hidden and column 0 to its current state.
                    bool bVisible = !_lstDefaultInvisibleCols.Contains(i) && targetDGV.Columns[i].Visible;

                    // A stored value, if present, overrides the default just computed.
                    bVisible = Conversions.ToBoolean(RegHandler.getAppSetting(_sRegSettingHive + "\\Col-" + i.ToString(), "Visible", bVisible, RegistryHive.CurrentUser));
                    dicWidth.Add(i, iWidth);

                    dicVisibility.Add(i, bVisible);
                }
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies the cached dictionaries to the grid. Any column index missing from a dictionary
        /// gets its current value added instead. It returns false for a grid with no columns or
        /// when an exception occurs.
        /// </summary>
        public bool LoadPopupLayout(bool DoNotReloadWindowSize = true, bool LoadGridColumnWidth = true, bool LoadGridColumnVisibility = true)
        {
            try
            {
                DataGridView targetDGV = _frmSel.dgvList;

                if (targetDGV.ColumnCount == 0)
                    return false;

                // By default the size is not reapplied, because InitDGVColStateLoadFormSize
                // already set it and the user may have resized the popup since.
                if (!DoNotReloadWindowSize)
                {
                    _frmSel.Size = _popupLastReadSize;
                }

                int iLastColIndex = targetDGV.ColumnCount - 1;

                Dictionary<int, int> dicWidth = _frmSel._dictWidth;
                Dictionary<int, bool> dicVisibility = _frmSel._dictVisibility;

                if (LoadGridColumnWidth)
                {
                    for (int i = 0; i <= iLastColIndex; i++)
                    {
                        if (dicWidth.ContainsKey(i))
                            // change the width of the columns stored in this dictionary
                            targetDGV.Columns[i].Width = dicWidth[i];
                        else
                            // store this columns' width in the dictionary
                            dicWidth.Add(i, targetDGV.Columns[i].Width);
                    }
                }
                if (LoadGridColumnVisibility)
                {
                    for (int i = 0; i <= iLastColIndex; i++)
                    {
                        if (dicVisibility.ContainsKey(i))
                            // change the visibility of the columns stored in this dictionary
                            targetDGV.Columns[i].Visible = dicVisibility[i];
                        else
                            // store this columns' visibility in the dictionary
                            dicVisibility.Add(i, targetDGV.Columns[i].Visible);
                    }
                }
                // The layout just applied counts as unchanged, so an immediate SavePopupLayout
                // writes nothing.
                _frmSel.IsSavableAttributeChanged = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the registry path
        /// Software\&lt;Company&gt;\&lt;Product&gt;\v&lt;major&gt;\&lt;FormName&gt;\&lt;ControlName&gt;
        /// from the parent form. It falls back to a fixed "Unknown" path when there is no parent
        /// form or when the form name, company name or product name is empty.
        /// </summary>
        private string getRegSettingHive()
        {
            Form exForm = this.ParentForm;

            if (exForm == null)
                return @"Software\Unknown Company\Unknown Product\v\Unknown Form\" + this.Name;

            string sFormName = exForm.Name;
            string sCompanyName = exForm.CompanyName;
            string sProductName = exForm.ProductName;
            string sProductVersion = exForm.ProductVersion;

            if (sProductVersion.Length > 0)
            {
                int li_Pos = sProductVersion.IndexOf(".");
                if (li_Pos > 0)
                    sProductVersion = sProductVersion.Substring(0, li_Pos);
                else
                    sProductVersion = "";
            }

            if (sFormName == null || sFormName.Length == 0 || sCompanyName == null || sCompanyName.Length == 0 || sProductName == null || sProductName.Length == 0)
                return @"Software\Unknown Company\Unknown Product\v\Unknown Form\" + this.Name;
            else
                return @"Software\" + sCompanyName + @"\" + sProductName + @"\v" + sProductVersion + @"\" + sFormName + @"\" + this.Name;
        }
        private void RComboBox_Load(object sender, EventArgs e)
        {
            // Builds the path once the control sits on a form, and hands it to the popup so both
            // use the same registry root.
            _sRegSettingHive = getRegSettingHive();
            _frmSel._sRegistrySettingRoot = _sRegSettingHive;
        }

        /// <summary>
        /// Both fields must be set before SetFilterContextMenu, because the popup builds its filter
        /// menu from them.
        /// </summary>
        public void setDataFilterOptions(string[] saOptions, string sSelectedOption)
        {
            _frmSel._saFilterOptions = saOptions;
            _frmSel._sSelectedFilter = sSelectedOption;
            _frmSel.SetFilterContextMenu();
        }

        public string getSelectedFilter()
        {
            return _frmSel._sSelectedFilter;
        }

        /// <summary>
        /// Gives the popup the control's font and sets its grid rows to size to their displayed
        /// cells. Any exception is swallowed.
        /// </summary>
        private void RComboBox_FontChanged(object sender, EventArgs e)
        {
            try
            {
                _frmSel.Font = this.Font;
                _frmSel.dgvList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets a host apply settings without waiting for a data-source change. It does the same
        /// one-time registry read and layout load, then rebuilds the popup's context menus whether
        /// or not layout persistence is on.
        /// </summary>
        public void applySettings()
        {
            if (this._bolAutoLayoutPersistChange)
            {
                if (!_bolLayoutInited)
                {
                    InitDGVColStateLoadFormSize();
                    _bolLayoutInited = true;
                }
                this.LoadPopupLayout();
            }
            _frmSel.prepareContextMenus();
        }
    }
}
