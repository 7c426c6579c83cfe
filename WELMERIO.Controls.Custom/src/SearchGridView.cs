/*
 * A UserControl that wraps a read-only, single-selection DataGridView with type-to-search, a
 * column show/hide menu and per-user column state kept in the CurrentUser registry hive.
 * Keystrokes on the grid open the search box, whose text is searched after a timer delay or at
 * once; a non-virtual grid is searched in place through Utility.DataGridViewSearch, while a
 * virtual-mode grid, or one with auto search off, gets the text and column header raised as
 * events. Column widths and visibility are cached in two dictionaries, loaded from the registry on
 * DataSourceChanged or InitializeAfterVirtualMode, and written back in Dispose. Load must run
 * first, because it sets the registry root that every read and write builds its key path from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using WELMERIO.Core.RUtil;
using System.ComponentModel;

namespace WELMERIO.Controls.Custom
{
    // WELMERIO.Controls.Custom.SearchGridView
    [ToolboxBitmap(typeof(DataGridView)), DebuggerNonUserCode()]
    public partial class SearchGridView : UserControl
    {
        #region Delegates
        /// <summary>
        /// two arugments, sender and event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void searchGridCustomEvent(object sender, SearchGridViewEvent e);
        #endregion

        #region Events
        /// <summary>
        /// Occurs when edit menu is clicked
        /// </summary>
        [Description("Occurs when edit menu is clicked"), Category("WELMERIO")]
        public event searchGridCustomEvent OnEditMenuClick;

        /// <summary>
        /// Occurs when delete menu is clicked
        /// </summary>
        [Description("Occurs when delete menu is clicked"), Category("WELMERIO")]
        public event searchGridCustomEvent OnDeleteMenuClick;

        /// <summary>
        /// Occurs when datagrid is double clicked
        /// </summary>
        [Description("Occurs when datagrid is double clicked"), Category("WELMERIO")]
        public event System.EventHandler OnDgvDoubleClick;

        /// <summary>
        /// Occurs when enter is pressed on the search text box
        /// </summary>
        [Description("Occurs when enter is pressed on the search text box"), Category("WELMERIO")]
        public event searchGridCustomEvent OnSearchTextEnter;

        /// <summary>
        /// Occurs when search text changed event occurs
        /// </summary>
        [Description("Occurs when search text changed event occurs"), Category("WELMERIO")]
        public event searchGridCustomEvent OnSearchTextChanged;

        /// <summary>
        /// Occurs when Pattern search button is clicked
        /// </summary>
        [Description("Occurs when Pattern search button is clicked"), Category("WELMERIO")]
        public event searchGridCustomEvent OnPatternSearchButtonClicked;

        /// <summary>
        /// When grid data requested to refresh by user
        /// </summary>
        [Description("When grid data requested to refresh by user"), Category("WELMERIO")]
        public event EventHandler RefreshGridDataRequested;
        #endregion

        #region Fields

        #region Private Fields
        /// <summary>
        /// Column indexes that InitPersistedColumnStates treats as hidden when the registry holds
        /// no Visible value; column 0 is removed from it there, so it can never be hidden this way.
        /// </summary>
        private List<int> _lstDefaultInvisibleCols;
        private ContextMenuStrip _ctxmnuColumnControl;
        /// <summary>
        /// Menu listing every column for choosing the search column; null when no such menu is
        /// built, and its Tag holds the currently checked item.
        /// </summary>
        private ContextMenuStrip _ctxmnuAutoSearchColSelection;
        private ToolStripMenuItem _mnuEdit;
        private ToolStripMenuItem _mnuDelete;
        private ToolStripSeparator _mnuEditDelSep;
        private ToolStripMenuItem _mnuExport;
        private ToolStripMenuItem _mnuRefresh;
        private ToolStripSeparator _mnuExportSep;
        /// <summary>
        /// Row index of the last pattern-search hit, from which the next search resumes; being
        /// static, one value is shared by every SearchGridView instance.
        /// </summary>
        private static int _iPatternSearchSeed1 = 0;
        private static int _iPatternSearchSeed2 = 0;
        /// <summary>
        /// Key path such as "\frmMain\sgvItems" set in Load; registry reads and writes append
        /// "\Col-n" or "\PopupWindow" to it.
        /// </summary>
        private string _sRegistrySettingRoot;
        private Keys _keyPatternFindShortcut;
        /// <summary>
        /// Column that typed text is matched against and whose header is sent with search events;
        /// it starts at 0.
        /// </summary>
        private int _iAutoSearchColIndex;
        /// <summary>
        /// Set when the user picks a search column, and cleared once it is saved or reloaded, so
        /// SaveLastUsedAutoSearchColumnIndex writes only real changes.
        /// </summary>
        private bool _bolAutoSearchColIndexChanged = false;
        /// <summary>
        /// Set by width and visibility changes of grid columns; SaveAttributeChange writes nothing
        /// unless it is true.
        /// </summary>
        private bool _bolSavableAttributeChanged = false;
        private bool _bolShowEditOption = false;
        private bool _bolShowDeleteOption = false;
        private bool _bolShowRefreshOption;
        /// <summary>
        /// True when SearchDelayDuration is 0; text changes then search at once instead of through
        /// tmrSearch.
        /// </summary>
        private bool _bolNoSearchDelay;
        #endregion

        #region Public Fields
        private bool _bolEnableContextMenu = true;
        /// <summary>
        /// While true, the next typed key clears the search box and greys it, and text changes run
        /// the built-in search; Escape sets it false and the pattern button sets it true again.
        /// </summary>
        private bool _bolGreySearch = true;
        private int _iAutoSearchFixedColumnIndex = -1;
        private bool _bolPersistAutoSearchIndex = true;
        private bool _bolAutoSearchEnabled = true;
        private bool _bolEnableVisibleIndexChange = true;
        private bool _bolAutoPersistChange = true;
        private bool _bolShowExportOption = true;
        /// <summary>
        /// True between the control's Enter and Leave events; dgvList_SelectionChanged reads it to
        /// keep inactive selection colours while the control lacks focus.
        /// </summary>
        private bool _bolThisControlEntered;

        #region Column states
        /// <summary>
        /// Cached width and visibility per column index, filled from the registry once and then
        /// kept current by the width and column-menu handlers, so later data sources reuse them
        /// without reading the registry again.
        /// </summary>
        private Dictionary<int, int> _dicWidth = new Dictionary<int, int>();
        private Dictionary<int, bool> _dicVisibility = new Dictionary<int, bool>();
        #endregion

        /// <summary>
        /// Colour restored to the search box when Escape hides it, undoing the grey set by a fresh
        /// search.
        /// </summary>
        private Color _colorTxtSearchDefaultBack = Color.White;
        private bool _bolShowPatternSearchButton = true;
        private bool _bolShowSettingButton = true;
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Basic Constructor, Initializes all required components
        /// </summary>
        public SearchGridView()
        {
            // The designer controls must exist before the grid's context menu is assigned below.
            InitializeComponent();
            _lstDefaultInvisibleCols = new List<int>();
            _ctxmnuColumnControl = new ContextMenuStrip();
            // These items are created once and re-added by LoadDefaultMenuItem each time the menu
            // is rebuilt, so their click handlers are attached only here.
            _mnuEdit = new ToolStripMenuItem("Edit", null, editMenu_Click);
            _mnuDelete = new ToolStripMenuItem("Delete", null, deleteMenu_Click);
            _mnuEditDelSep = new ToolStripSeparator();

            _mnuRefresh = new ToolStripMenuItem("Refresh", null, mnuRefresh_Click);

            _mnuExport = new ToolStripMenuItem("Export", null, exportMenu_Click);
            _mnuExportSep = new ToolStripSeparator();

            // The Opening handler re-applies the Show* flags each time the menu opens, so changing
            // those properties takes effect without rebuilding the menu.
            _ctxmnuColumnControl.Opening += ctxmnuColumnControl_Opening;
            dgvList.ContextMenuStrip = _ctxmnuColumnControl;
            _iAutoSearchColIndex = 0;
            _keyPatternFindShortcut = Keys.F12;
        }

        /// <summary>
        /// Runs just before the grid's context menu is shown; the edit/delete separator is visible
        /// when either of those two items is.
        /// </summary>
        void ctxmnuColumnControl_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _mnuEdit.Visible = _bolShowEditOption;
            _mnuDelete.Visible = _bolShowDeleteOption;
            _mnuEditDelSep.Visible = (_bolShowEditOption | _bolShowDeleteOption);
            _mnuRefresh.Visible = _bolShowRefreshOption;

            _mnuExport.Visible = _bolShowExportOption;
            _mnuExportSep.Visible = _bolShowExportOption;
        }
        #endregion

        #region UserControl Event Handler

        /// <summary>
        /// Initializes registry setting root context and datagrid default context menu and event handler methods
        /// </summary>
        private void SearchGridView_Load(object sender, EventArgs e)
        {
            // The parent form is known only once the control is loaded, so the registry root
            // cannot be computed in the constructor.
            _sRegistrySettingRoot = GetRegSettingHive();
            // Gives the grid menu its fixed items even before any data source supplies columns.
            LoadDefaultMenuItem();
            // Only direct children, the grid and the command group box, get this handler; the
            // search box nested inside the group box keeps its own txtSearch_KeyDown.
            foreach (Control ctr in this.Controls)
            {
                ctr.KeyDown += new KeyEventHandler(SearchGridView_KeyDown);
            }
        }

        private void SearchGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl and Alt combinations are left to the focused control, so shortcuts such as
            // Ctrl+C on the grid are not turned into search text.
            if (e.Control | e.Alt)
            {
                return;
            }
            Keys Key = e.KeyCode;
            switch (Key)
            {
                // Cases are tested in textual order, so Backspace is handled here even if it is
                // also set as the find shortcut, while the shortcut case below wins over Escape
                // and over letters or digits.
                case Keys.Back:
                    #region Backspace
                    {
                        // Backspace pressed on the grid while the box is open moves focus to the
                        // box and resends the key, so it deletes the last typed character there.
                        if (!txtSearch.Focused & txtSearch.Visible)
                        {
                            txtSearch.Focus();
                            SendKeys.Send("{Backspace}");
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            return;
                        }
                        break;
                    }
                #endregion
                // Same as clicking the pattern button: the first press opens the search box, later
                // presses find the next match. The key is not marked handled, so the grid still
                // receives it.
                case Keys key when Key == _keyPatternFindShortcut:
                    #region Find Next
                    {
                        cmdPatternSearch.PerformClick();
                        
                        break;
                    }
                #endregion
                // The key is marked handled whether or not the box was open, so the grid never
                // sees Escape.
                case Keys.Escape:
                    #region Escape
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        if (txtSearch.Visible)
                        {
                            // Hiding the box clears the grey flag, so later typing appends to the
                            // previous text and text changes no longer run the built-in search
                            // until the pattern button reopens the box.
                            txtSearch.Visible = false;
                            _bolGreySearch = false;
                            txtSearch.BackColor = _colorTxtSearchDefaultBack;
                            grpbCommands.Text = "";
                            dgvList.Focus();
                            return;
                        }
                        break;
                    }
                #endregion
                default:
                    #region Alpha Numeric
                    {
                        // Keys.D0 to D9 and Keys.A to Z share their numeric values with the
                        // characters '0' to '9' and 'A' to 'Z', so the key code can be cast
                        // directly to a character; letters are always upper case because Shift is
                        // not read.
                        if ((((int)Key >= (int)(Keys.D0) & (int)Key <= (int)(Keys.D9)) | ((int)Key >= (int)(Keys.A) & (int)Key <= (int)(Keys.Z)) | ((int)Key >= (int)(Keys.NumPad0) & (int)Key <= (int)(Keys.NumPad9))))
                        {
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            string S;
                            if ((int)Key >= (int)(Keys.NumPad0) & (int)Key <= (int)(Keys.NumPad9))
                            {
                                // Numeric-pad keys are shifted onto the digit row: NumPad7 is 103,
                                // and 103 - 96 + 48 = 55, which is '7'.
                                S = Convert.ToChar((int)Key - (int)(Keys.NumPad0) + (int)(Keys.D0)).ToString();
                            }
                            else
                            {
                                S = Convert.ToChar((int)Key).ToString();
                            }
                            // A fresh search starts from an empty, grey box; otherwise the
                            // character is appended to what is already there.
                            if (_bolGreySearch)
                            {
                                txtSearch.Visible = true;
                                txtSearch.Text = "";
                                txtSearch.BackColor = SystemColors.Control;
                            }
                            txtSearch.Visible = true;
                            txtSearch.Focus();
                            txtSearch.AppendText(S);
                            return;
                        }
                        break;
                    }
                    #endregion
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set delay dution in milli second; 0 for no delay
        /// </summary>
        [Description("Gets or sets delay dution in milli second; 0 for no delay"), DefaultValue(500), Category("WELMERIO")]
        public int SearchDelayDuration
        {
            get
            {
                // Returns 0 while no-delay is on, even though the timer keeps its last interval.
                return _bolNoSearchDelay ? 0 : tmrSearch.Interval;
            }
            set
            {
                // A zero is not written to the timer, so setting 0 and then 300 gives a 300 ms
                // delay again.
                if (value != 0)
                {
                    tmrSearch.Interval = value;
                }
                _bolNoSearchDelay = value == 0;
            }
        }

        /// <summary>
        /// Gets the collection of default invisible columns
        /// </summary>
        [Description("Gets the collection of default invisible columns"), Category("WELMERIO")]
        public List<int> DefaultInvisibleCols
        {
            get { return _lstDefaultInvisibleCols; }
        }

        /// <summary>
        /// Get or set the main context menu
        /// </summary>
        [Description("Gets or sets the main context menu"), DefaultValue(true), Category("WELMERIO")]
        public bool EnableContextMenu
        {
            get
            {
                return _bolEnableContextMenu;
            }
            set
            {
                // Only a real change rebuilds or clears the grid menu; setting the same value does
                // nothing.
                if (value != _bolEnableContextMenu)
                {
                    _bolEnableContextMenu = value;
                    if (_bolEnableContextMenu)
                    {
                        SetColumnControlContextMenu();
                    }
                    else
                    {
                        // This removes the edit, delete, refresh and export items too, not only
                        // the column entries.
                        UnsetColumnControlContextMenu();
                    }
                }
            }
        }
        
        /// <summary>
        /// gets savable attribute change state
        /// </summary>
        [Description("Gets the savable attribute change status"), DefaultValue(false), Browsable(false), Category("WELMERIO")]
        public bool IsSavableAttributeChanged
        {
            get { return _bolSavableAttributeChanged; }
        }

        /// <summary>
        /// gets or sets auto search column index change state
        /// </summary>
        [Description("Gets or sets auto search column index change state"), DefaultValue(false), Browsable(false), Category("WELMERIO")]
        public bool IsAutoSearchColIndexChanged
        {
            get { return _bolAutoSearchColIndexChanged; }
            set { _bolAutoSearchColIndexChanged = value; }
        }

        /// <summary>
        /// Get or set if auto search enabled
        /// </summary>
        [Description("Gets or sets if auto search enabled"), DefaultValue(true), Category("WELMERIO")]
        public bool EnableAutoSearch
        {
            get { return _bolAutoSearchEnabled; }
            set
            {
                _bolAutoSearchEnabled = value;
                // The setting button opens the search-column menu, so it is enabled only with auto
                // search.
                cmdSearchSetting.Enabled = _bolAutoSearchEnabled;
            }
        }

        /// <summary>
        /// Get or set Pattern search or find button shortcut key
        /// </summary>
        [Description("Gets or sets Pattern search or find button shortcut key"), DefaultValue(Keys.F12), Category("WELMERIO")]
        public Keys FindShortcutKey
        {
            get { return _keyPatternFindShortcut; }
            set { _keyPatternFindShortcut = value; }
        }

        /// <summary>
        /// Get or set if auto search column index
        /// </summary>
        [Description("Gets or sets if auto search column index"), DefaultValue(0), Category("WELMERIO")]
        public int AutoSearchColIndex
        {
            get
            {
                return _iAutoSearchColIndex;
            }
            set
            {
                // Only the index is stored; the menu check and the column's display position are
                // applied on the next DataSourceChanged or InitializeAfterVirtualMode, where a
                // persisted index may replace it.
                _iAutoSearchColIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the display index changed enable state
        /// </summary>
        [Description("Gets or sets the display index changed enable state"), DefaultValue(true), Category("WELMERIO")]
        public bool EnableDisplayIndexChange
        {
            get { return _bolEnableVisibleIndexChange; }
            set
            {
                _bolEnableVisibleIndexChange = value;
                try
                {
                    // Moves the search column to the first display position; any exception, such
                    // as from a negative index, is ignored.
                    if (_bolEnableVisibleIndexChange & (_bolAutoSearchEnabled & (_iAutoSearchColIndex < dgvList.ColumnCount)))
                    {
                        dgvList.Columns[_iAutoSearchColIndex].DisplayIndex = 0;
                    }
                }
                catch
                {

                }
            }
        }
        
        /// <summary>
        /// Gets or sets value for controling auto search index persistence
        /// </summary>
        [Description("Gets or sets value for controling auto search index persistence"), DefaultValue(true), Category("WELMERIO")]
        public bool PersistAutoSearchIndex
        {
            get
            {
                return _bolPersistAutoSearchIndex;
            }
            set
            {
                _bolPersistAutoSearchIndex = value;
            }
        }

        /// <summary>
        /// Gets the datagrid view control with events
        /// </summary>
        [Description("Gets the datagrid view control with events"), Category("WELMERIO"),DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public DataGridView DataGridViewControl
        {
            // Callers bind data and add columns through this grid; its DataSourceChanged event
            // drives the column-state loading in this control.
            get { return dgvList; }
        }

        /// <summary>
        /// Gets or sets if user changes persists to the registry automatically
        /// </summary>
        [Description("Gets or sets if user changes persists to the registry automatically"), DefaultValue(true), Category("WELMERIO")]
        public bool AutoPersistsChanges
        {
            get { return _bolAutoPersistChange; }
            set { _bolAutoPersistChange = value; }
        }

        /// <summary>
        /// Show export option
        /// </summary>
        [Description("Show export option"), DefaultValue(true), Category("WELMERIO")]
        public bool ShowExportOption
        {
            get { return _bolShowExportOption; }
            set { _bolShowExportOption = value; }
        }

        /// <summary>
        /// Show refresh option
        /// </summary>
        [Description("Show refresh option"), DefaultValue(false), Category("WELMERIO")]
        public bool ShowRefreshOption
        {
            get { return _bolShowRefreshOption; }
            set { _bolShowRefreshOption = value; }
        }

        /// <summary>
        /// Show edit option
        /// </summary>
        [Description("Show edit option"), DefaultValue(false), Category("WELMERIO")]
        public bool ShowEditOption
        {
            get { return _bolShowEditOption; }
            set { _bolShowEditOption = value; }
        }

        /// <summary>
        /// Show delete option
        /// </summary>
        [Description("Show delete option"), DefaultValue(false), Category("WELMERIO")]
        public bool ShowDeleteOption
        {
            get { return _bolShowDeleteOption; }
            set { _bolShowDeleteOption = value; }
        }

        /// <summary>
        /// Context menu object
        /// </summary>
        [Description("Context menu object"), Category("WELMERIO")]
        public ContextMenuStrip ContextMenuObject
        {
            // Callers may add their own items, but LoadDefaultMenuItem clears all items each time
            // the menu is rebuilt.
            get { return _ctxmnuColumnControl; }
        }

        /// <summary>
        /// Fixed auto search column index
        /// </summary>
        [Description("Fixed auto search column index"), DefaultValue(-1), Category("WELMERIO")]
        public int FixedAutoSearchColumnIndex
        {
            get { return _iAutoSearchFixedColumnIndex; }
            set { _iAutoSearchFixedColumnIndex = value; }
        }

        /// <summary>
        /// Show pattern search button
        /// </summary>
        [Description("Show Pattern Search button"), DefaultValue(true), Category("WELMERIO")]
        public bool ShowPatternSearchButton
        {
            get { return _bolShowPatternSearchButton; }
            set
            {
                _bolShowPatternSearchButton = value;
                cmdPatternSearch.Visible = _bolShowPatternSearchButton;
            }
        }

        /// <summary>
        /// Show setting button
        /// </summary>
        [Description("Show Setting button"), DefaultValue(true), Category("WELMERIO")]
        public bool ShowSettingButton
        {
            get { return _bolShowSettingButton; }
            set
            {
                _bolShowSettingButton = value;
                cmdSearchSetting.Visible = _bolShowSettingButton;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets datagridview focus color visibility
        /// </summary>
        /// <param name="bolActiveOrInactive">True: Active, False: Inactive</param>
        private void SetGridFocusColor(bool bolActiveOrInactive)
        {
            // Selection colours switch between highlight and the dimmer inactive-caption colours
            // so it is visible whether the grid holds focus.
            if (bolActiveOrInactive)
            {
                dgvList.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                dgvList.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            }
            else
            {
                dgvList.DefaultCellStyle.SelectionBackColor = SystemColors.InactiveCaption;
                dgvList.DefaultCellStyle.SelectionForeColor = SystemColors.InactiveCaptionText;
            }
        }

        /// <summary>
        /// Generic pattern test search used from cmdPatternSearch.Click method
        /// and used when auto search is enabled
        /// </summary>
        private void FindButtonClickAutoSearch()
        {
            #region Search
            // Each press finds the next row containing the text, from the row after the last hit
            // and wrapping around: with 10 rows and a last hit at 9, the search starts at (9 + 1)
            // % 10 = 0. An empty box just selects row 0.
            if (dgvList.Rows.Count == 0)
            {
                return;
            }
            string sSearch = txtSearch.Text.Trim();
            if (sSearch.Length == 0)
            {
                SelectGridRow(0);
                return;
            }
            // The seed is read again by the next press, so the found index must be kept before
            // SelectGridRow uses it.
            _iPatternSearchSeed2 = _iPatternSearchSeed1;
            _iPatternSearchSeed1 = Utility.DataGridViewSearch(dgvList, sSearch, _iAutoSearchColIndex, Utility.SearchMatchType.ContainsIn, (_iPatternSearchSeed1 + 1) % dgvList.Rows.Count);
            SelectGridRow(_iPatternSearchSeed1);
            #endregion
        }

        /// <summary>
        /// This method selects the grid row in the dgvList
        /// with the array index specified
        /// </summary>
        /// <param name="iRowIndex"></param>
        private void SelectGridRow(int iRowIndex)
        {
            // Codes -1, -2 and -3 become messages in the group box caption instead of selections;
            // any other index outside the grid's rows is reported as invalid.
            if (iRowIndex == -1)
            {
                ShowMessage("Match not found!", Color.Red);
                return;
            }
            if (iRowIndex == -2)
            {
                ShowMessage("Error!", Color.Red);
                return;
            }
            if (iRowIndex == -3)
            {
                ShowMessage("Invalid Param Value!", Color.Red);
                return;
            }
            if (iRowIndex < 0 | iRowIndex + 1 > dgvList.RowCount)
            {
                ShowMessage("Invalid Index!", Color.Red);
                return;
            }

            // Row 0 clears the message line; any later row reports a match.
            if (iRowIndex > 0)
            {
                ShowMessage("Match Found", Color.Blue);
            }
            else
            {
                ShowMessage("", Color.Blue);
            }

            try
            {
                // Selecting the first cell selects the whole row because the grid uses full-row
                // selection; frozen rows are skipped when scrolling, as they stay in view anyway.
                dgvList.Rows[iRowIndex].Cells[0].Selected = true;
                if (!dgvList.Rows[iRowIndex].Frozen)
                {
                    dgvList.FirstDisplayedScrollingRowIndex = iRowIndex;
                }
            }
            catch
            {
                ShowMessage("Error!", Color.Red);
            }

        }

        /// <summary>
        /// Shows messages to the groupbox at the bottom portion of the control
        /// </summary>
        /// <param name="MessageStr">Message to show</param>
        /// <param name="MessageColor">Message color</param>
        public void ShowMessage(string MessageStr, Color MessageColor)
        {
            // The caption doubles as the status line; the search handlers compare it with
            // "Searching..." so that they clear only their own message.
            grpbCommands.Text = MessageStr;
            grpbCommands.ForeColor = MessageColor;
        }

        /// <summary>
        /// Triggers when search text changed (auto search, on the auto search column)
        /// </summary>
        private void SearchTextChangedAutoSearch()
        {
            #region Search Text changed
            // Unlike the pattern search, this matches cells that start with the text and always
            // scans from row 0, so each keystroke narrows to the first such row; it does nothing
            // after Escape has cleared the grey flag.
            if (!_bolGreySearch || dgvList.Rows.Count == 0)
            {
                return;
            }
            string sSearch = txtSearch.Text.Trim();
            if (sSearch.Length == 0)
            {
                SelectGridRow(0);
                return;
            }
            int i = Utility.DataGridViewSearch(dgvList, sSearch, _iAutoSearchColIndex, Utility.SearchMatchType.StartsWith, 0);
            SelectGridRow(i);
            #endregion
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Saves last used search column index to registry
        /// </summary>
        private void SaveLastUsedAutoSearchColumnIndex()
        {
            try
            {
                // Writes only after the user picked a new column and only when the grid has
                // columns; registry errors are ignored and leave the flag set.
                if (!_bolAutoSearchColIndexChanged)
                {
                    return;
                }
                if (dgvList.ColumnCount == 0)
                {
                    return;
                }
                WELMERIO.Core.RUtil.RegHandler.SaveAppSetting(_sRegistrySettingRoot + @"\PopupWindow", "LastSearchColIndex", _iAutoSearchColIndex, Microsoft.Win32.RegistryHive.CurrentUser);
                _bolAutoSearchColIndexChanged = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the last used column index from registry
        /// </summary>
        private void LoadLastUsedAutoSearchColumnIndex()
        {
            try
            {
                if (dgvList.ColumnCount == 0)
                {
                    return;
                }
                int i = 0;
                // Reads the index under "\PopupWindow" with 0 as the default; an index not below
                // the column count is ignored, keeping the current one, e.g. a stored 5 with 4
                // columns.
                i = Convert.ToInt32(WELMERIO.Core.RUtil.RegHandler.GetAppSetting(_sRegistrySettingRoot + @"\PopupWindow", "LastSearchColIndex", 0, Microsoft.Win32.RegistryHive.CurrentUser));
                if (i >= dgvList.ColumnCount)
                {
                    return;
                }
                _iAutoSearchColIndex = i;
                _bolAutoSearchColIndexChanged = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets auto search index col selection context menu
        /// and control events
        /// </summary>
        private void SetAutoSearchIndexColSelContextMenu()
        {
            // The previous menu is disposed before building a new one, so its items and click
            // handlers are not left behind when columns change.
            if (_ctxmnuAutoSearchColSelection != null)
            {
                _ctxmnuAutoSearchColSelection.Items.Clear();
                _ctxmnuAutoSearchColSelection.Dispose();
            }
            _ctxmnuAutoSearchColSelection = new ContextMenuStrip();
            InitAutoSearchColSelContextMenu(_ctxmnuAutoSearchColSelection);
        }

        /// <summary>
        /// Initializes auto search index selection context menu
        /// </summary>
        /// <param name="ctxmnuAutoSearchColSelection"></param>
        private void InitAutoSearchColSelContextMenu(ContextMenuStrip ctxmnuAutoSearchColSelection)
        {
            // Column items are numbered by their Tag, which menuItemAutoSearchIndexColSel_Click
            // reads back; the disabled title item carries -1.
            int iLastColIndex = dgvList.ColumnCount - 1;
            ToolStripMenuItem ToolMenuItem;
            ToolMenuItem = new ToolStripMenuItem("Choose Column to Search");
            ToolMenuItem.Tag = -1;
            ToolMenuItem.Enabled = false;

            ctxmnuAutoSearchColSelection.Items.Add(ToolMenuItem);

            for (int i = 0; i <= iLastColIndex; i++)
            {
                ToolMenuItem = new ToolStripMenuItem(dgvList.Columns[i].HeaderText, null, menuItemAutoSearchIndexColSel_Click);
                ToolMenuItem.CheckOnClick = true;
                // The menu's Tag records the checked item, so the click handler can uncheck it
                // when another column is chosen.
                if (_iAutoSearchColIndex == i)
                {
                    ToolMenuItem.Checked = true;
                    ctxmnuAutoSearchColSelection.Tag = ToolMenuItem;
                }
                ToolMenuItem.Tag = i;
                ctxmnuAutoSearchColSelection.Items.Add(ToolMenuItem);
            }
        }

        /// <summary>
        /// Clears the auto search index selection context menu
        /// </summary>
        private void UnsetAutoSearchIndexColSelContextMenu()
        {
            // The menu is disposed and the field cleared, so cmdSearchSetting_Click shows nothing
            // until a new menu is built.
            if (_ctxmnuAutoSearchColSelection != null)
            {
                _ctxmnuAutoSearchColSelection.Items.Clear();
                _ctxmnuAutoSearchColSelection.Dispose();
                _ctxmnuAutoSearchColSelection = null;
            }
        }

        /// <summary>
        /// Saves user changes into registry
        /// </summary>
        /// <returns>True:Success; False: Fail</returns>
        private bool SaveAttributeChange()
        {
            // Returns false when nothing changed, when there are no columns, or on any registry
            // error; otherwise each column's Width and Visible go under "\Col-n" and the flag is
            // cleared.
            try
            {
                if (!_bolSavableAttributeChanged)
                {
                    return false;
                }
                DataGridView dgv = dgvList;
                if (dgv.ColumnCount == 0)
                {
                    return false;
                }
                int iLastColIndex = dgv.ColumnCount - 1;
                int i = 0;
                for (i = 0; i <= iLastColIndex; i += 1)
                {
                    WELMERIO.Core.RUtil.RegHandler.SaveAppSetting(_sRegistrySettingRoot + @"\Col-" + i.ToString(), "Width", dgv.Columns[i].Width, Microsoft.Win32.RegistryHive.CurrentUser);
                    WELMERIO.Core.RUtil.RegHandler.SaveAppSetting(_sRegistrySettingRoot + @"\Col-" + i.ToString(), "Visible", dgv.Columns[i].Visible, Microsoft.Win32.RegistryHive.CurrentUser);
                }
                _bolSavableAttributeChanged = false;
                return true;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// InitPersistedColumnStates
        /// </summary>
        private void InitPersistedColumnStates()
        {
            try
            {
                // Rebuilds both caches from the registry, using each column's current width and
                // visibility as defaults when no value is stored.
                _dicWidth.Clear();
                _dicVisibility.Clear();

                // Column 0 is never hidden by default; the column menu shows it as a disabled
                // entry, so it could not be shown again.
                _lstDefaultInvisibleCols.RemoveAll(n => n == 0);

                int iCount = dgvList.ColumnCount;
                object o;
                bool l;
                for (int i = 0; i < iCount; i++)
                {
                    o = WELMERIO.Core.RUtil.RegHandler.GetAppSetting(_sRegistrySettingRoot + @"\Col-" + i.ToString(), "Width", dgvList.Columns[i].Width, Microsoft.Win32.RegistryHive.CurrentUser);
                    _dicWidth.Add(i, Convert.ToInt32(o));
                    // A column listed in DefaultInvisibleCols defaults to hidden: with the list
                    // {0, 3}, column 3 starts hidden unless the registry holds a Visible value for
                    // it.
                    l = !(_lstDefaultInvisibleCols.Contains(i)) && dgvList.Columns[i].Visible;
                    o = WELMERIO.Core.RUtil.RegHandler.GetAppSetting(_sRegistrySettingRoot + @"\Col-" + i.ToString(), "Visible", l, Microsoft.Win32.RegistryHive.CurrentUser);
                    _dicVisibility.Add(i, Convert.ToBoolean(o));
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads user changes from the registry into
        /// Column control and auto search index
        /// </summary>
        /// <returns>True: Success; False: Fail</returns>
        private bool LoadColumnStates()
        {
            try
            {
                // The registry is read only while the visibility cache is empty; after that the
                // cached values, updated by user changes, are applied to every new data source.
                if (_dicVisibility.Count == 0)
                {
                    InitPersistedColumnStates();
                }

                DataGridView dgv = dgvList;
                if (dgv.ColumnCount == 0)
                {
                    return false;
                }
                int iLastColIndex = dgv.ColumnCount - 1;
                int i = 0;
                for (i = 0; i <= iLastColIndex; i += 1)
                {
                    // Writing Width or Visible fires the grid's width or state events when a value
                    // differs, which sets the savable flag, so restored values are written again
                    // on Dispose.
                    if (_dicWidth.ContainsKey(i))
                    {
                        dgv.Columns[i].Width = _dicWidth[i];
                    }
                    else
                    {
                        // Columns beyond the cached ones keep their current state and are added to
                        // the cache.
                        _dicWidth.Add(i, dgv.Columns[i].Width);
                    }
                    if (_dicVisibility.ContainsKey(i))
                    {
                        dgv.Columns[i].Visible = _dicVisibility[i];
                    }
                    else
                    {
                        _dicVisibility.Add(i, dgv.Columns[i].Visible);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets form based registry hive
        /// </summary>
        /// <returns></returns>
        private string GetRegSettingHive()
        {
            // Returns "\FormName\ControlName", or "\Unknown Form\ControlName" when there is no
            // parent form or its Name, CompanyName or ProductName is empty.
            Form F = this.ParentForm;
            if (F == null)
            {
                return @"\Unknown Form\" + this.Name;
            }

            string sFormName = null;
            string sCompany = null;
            string sProductName = null;
            sFormName = F.Name;
            sCompany = F.CompanyName;
            sProductName = F.ProductName;
            if (sFormName == null || sFormName.Length == 0 || sCompany == null || sCompany.Length == 0 || sProductName == null || sProductName.Length == 0)
            {
                return @"\Unknown Form\" + this.Name;
            }
            return @"\" + sFormName + @"\" + this.Name; ;
        }

        /// <summary>
        /// This method definitely need to be called after setting the 
        /// VirtualMode property to true and the rows are disposed with defined count
        /// </summary>
        public void InitializeAfterVirtualMode()
        {
            // Does for a virtual-mode grid what DataSourceChanged does for a bound one: restores
            // column states, sets up the search column and rebuilds the grid menu.
            dgvList.VirtualMode = true;
            if (AutoPersistsChanges)
            {
                if (dgvList.ColumnCount < 1)
                {
                    return;
                }
                LoadColumnStates();
            }
            // Here the column-selection menu is built and the setting button enabled when built-in
            // auto search is off; when it is on, the selection menu is removed.
            if (!_bolAutoSearchEnabled)
            {
                if (_bolPersistAutoSearchIndex)
                {
                    LoadLastUsedAutoSearchColumnIndex();
                    _bolAutoSearchColIndexChanged = false;
                }
                try
                {
                    if (_bolEnableVisibleIndexChange & (_iAutoSearchColIndex < dgvList.ColumnCount))
                    {
                        dgvList.Columns[_iAutoSearchColIndex].DisplayIndex = 0;
                    }
                }
                catch
                {
                }
                cmdSearchSetting.Enabled = true;
                SetAutoSearchIndexColSelContextMenu();
            }
            else
            {
                UnsetAutoSearchIndexColSelContextMenu();
            }
            if (_bolEnableContextMenu)
            {
                SetColumnControlContextMenu();
            }
            else
            {
                UnsetColumnControlContextMenu();
            }
        }

        #region Column Control Context Menu
        /// <summary>
        /// Sets Column Control Context menu
        /// </summary>
        private void SetColumnControlContextMenu()
        {
            // The fixed items must be added before the column entries, which
            // InitColumnControlContextMenu appends after them.
            LoadDefaultMenuItem();
            InitColumnControlContextMenu(_ctxmnuColumnControl);
        }

        private void LoadDefaultMenuItem()
        {
            if (_ctxmnuColumnControl == null)
            {
                return;
            }

            // Clearing removes any items added since the last rebuild, including column entries
            // from the previous data source.
            _ctxmnuColumnControl.Items.Clear();

            _mnuEdit.Tag = 0;
            _mnuEdit.Enabled = true;
            _mnuEdit.Visible = _bolShowEditOption;
            _ctxmnuColumnControl.Items.Add(_mnuEdit);

            _mnuDelete.Tag = 0;
            _mnuDelete.Enabled = true;
            _mnuDelete.Visible = _bolShowDeleteOption;
            _ctxmnuColumnControl.Items.Add(_mnuDelete);

            _mnuEditDelSep.Visible = _bolShowEditOption | _bolShowDeleteOption;
            _ctxmnuColumnControl.Items.Add(_mnuEditDelSep);

            _mnuRefresh.Tag = 0;
            _mnuRefresh.Visible = _bolShowRefreshOption;
            _mnuRefresh.Enabled = true;
            _ctxmnuColumnControl.Items.Add(_mnuRefresh);

            _mnuExport.Tag = 0;
            _mnuExport.Enabled = true;
            _mnuExport.Visible = _bolShowExportOption;
            _ctxmnuColumnControl.Items.Add(_mnuExport);

            _mnuExportSep.Visible = _bolShowExportOption;
            _ctxmnuColumnControl.Items.Add(_mnuExportSep);
        }

        /// <summary>
        /// Initializes Column Control context menu
        /// </summary>
        /// <param name="ctxmnuColumnControl"></param>
        private void InitColumnControlContextMenu(ContextMenuStrip ctxmnuColumnControl)
        {
            if (dgvList == null || dgvList.ColumnCount == 0)
            {
                return;
            }
            int iLastColIndex = dgvList.ColumnCount - 1;

            ToolStripMenuItem ToolMenuItem;
            // Column 0 appears as a disabled entry that shows its state but cannot be toggled, so
            // the grid always keeps its first column.
            ToolMenuItem = new ToolStripMenuItem(dgvList.Columns[0].HeaderText);
            ToolMenuItem.Checked = dgvList.Columns[0].Visible;
            ToolMenuItem.Tag = 0;
            ToolMenuItem.Enabled = false;

            ctxmnuColumnControl.Items.Add(ToolMenuItem);

            for (int i = 1; i <= iLastColIndex; i++)
            {
                ToolMenuItem = new ToolStripMenuItem(dgvList.Columns[i].HeaderText, null, menuItemColControl_Click);
                // CheckOnClick flips the check before Click fires, so menuItemColControl_Click
                // reads the new state from Checked.
                ToolMenuItem.CheckOnClick = true;
                ToolMenuItem.Checked = dgvList.Columns[i].Visible;
                ToolMenuItem.Tag = i;
                ctxmnuColumnControl.Items.Add(ToolMenuItem);
            }
        }

        /// <summary>
        /// Clear column control context menu
        /// </summary>
        private void UnsetColumnControlContextMenu()
        {
            if (_ctxmnuColumnControl != null)
            {
                _ctxmnuColumnControl.Items.Clear();
            }
        }
        #endregion
        #endregion

        #region Control Basic event handlers
        private void editMenu_Click(object sender, System.EventArgs e)
        {
            // Edit and delete each raise their own event through this one dispatcher, with a fresh
            // argument object per raise.
            this.OnEditORDeleteMenuClick(new SearchGridViewEvent(SearchGridViewEvent.Operation.Edit));
        }

        private void deleteMenu_Click(object sender, System.EventArgs e)
        {
            this.OnEditORDeleteMenuClick(new SearchGridViewEvent(SearchGridViewEvent.Operation.Delete));
        }

        protected virtual void OnEditORDeleteMenuClick(SearchGridViewEvent args)
        {
            switch (args.OperationType)
            {
                case SearchGridViewEvent.Operation.Edit:
                    {
                        if (OnEditMenuClick != null)
                        {
                            this.OnEditMenuClick(this, new SearchGridViewEvent(args.OperationType));
                        }
                        break;
                    }
                case SearchGridViewEvent.Operation.Delete:
                    {
                        if (OnDeleteMenuClick != null)
                        {
                            this.OnDeleteMenuClick(this, new SearchGridViewEvent(args.OperationType));
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Exports grid data
        /// </summary>
        private void exportMenu_Click(object sender, System.EventArgs e)
        {
            // Returns early when the dialog gives an empty name; the extension decides the format,
            // compared in lower case so ".XLSX" also matches, and anything else is written as CSV.
            string Filename = Utility.GetFileNameFromUser("Export Grid Data", "Excel XLSX (*.xlsx)|*.xlsx|Excel CSV (*.csv)|*.csv", true);
            if (Filename.Length == 0)
            {
                return;
            }
            bool b;
            FileInfo fi = new FileInfo(Filename);
            this.ShowMessage("Exporting...", Color.Blue);
            if (fi.Extension.ToLower() == ".xlsx")
            {
                // The file name without its extension is passed along: "report.xlsx" gives
                // "report".
                b = Utility.ExportDGVToXLSXFile(dgvList, fi.Name.Replace(fi.Extension, ""), fi.FullName);
            }
            else
            {
                b = Utility.ExportDGVToCSVFile(dgvList, fi.FullName);
            }
            // The "Exporting..." message is cleared before the result dialog appears, whether the
            // export succeeded or not.
            this.ShowMessage("", Color.Blue);
            if (b)
            {
                if (MessageBox.Show("Grid Data is succesfully exported to \n" + fi.FullName + "\n\nDo you want to open it now?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Utility.ExecuteFile(fi.FullName, "", true, "", true, ProcessWindowStyle.Maximized);
                }
            }
            else
            {
                MessageBox.Show("Could not export List\r\n", "Error");
            }
        }

        private void mnuRefresh_Click(object sender, System.EventArgs e)
        {
            if (RefreshGridDataRequested != null)
            {
                // The menu item, not this control, is passed as sender.
                RefreshGridDataRequested(sender, e);
            }
        }

        /// <summary>
        /// Shows or hides column depending the user selection
        /// </summary>
        private void menuItemColControl_Click(object sender, System.EventArgs e)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                int iColIndex = Convert.ToInt32(menuItem.Tag);
                // Showing or hiding the column fires ColumnStateChanged, which marks the change
                // for saving; the visibility cache is updated here so later data sources reapply
                // the choice.
                dgvList.Columns[iColIndex].Visible = menuItem.Checked;
                if (_dicVisibility.ContainsKey(iColIndex))
                {
                    _dicVisibility[iColIndex] = menuItem.Checked;
                }
                else
                {
                    _dicVisibility.Add(iColIndex, menuItem.Checked);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Pattern search or find is clicked
        /// </summary>
        private void cmdPatternSearch_Click(object sender, System.EventArgs e)
        {
            // The first click only opens and selects the search box; clicks while it is open
            // search. A non-virtual grid with auto search is searched in place, otherwise the text
            // and column header are raised when the column index is valid.
            if (txtSearch.Visible)
            {
                if (_bolAutoSearchEnabled & !dgvList.VirtualMode)
                {
                    FindButtonClickAutoSearch();
                }
                else
                {
                    if (dgvList.ColumnCount > 0 & _iAutoSearchColIndex >= 0 & _iAutoSearchColIndex < dgvList.ColumnCount)
                    {
                        OnPatternSearchButtonClickedEvent(new SearchGridViewEvent(txtSearch.Text, dgvList.Columns[_iAutoSearchColIndex].HeaderText));
                    }
                }
            }
            else
            {
                txtSearch.Visible = true;
                _bolGreySearch = true;
                ShowMessage("Search", Color.Blue);
                txtSearch.Focus();
                txtSearch.SelectAll();
            }
        }

        /// <summary>
        /// Text box text changed
        /// </summary>
        private void txtSearch_TextChanged(object sender, System.EventArgs e)
        {
            // Each keystroke restarts the timer, so a search runs only after a pause: with 500 ms,
            // keys at 0 and 300 ms give one search at 800 ms.
            if (!_bolNoSearchDelay)
            {
                this.ShowMessage("Typing...", Color.Gray);
                tmrSearch.Stop();
                tmrSearch.Start();
            }
            else
            {
                try
                {
                    this.ShowMessage("Searching...", Color.Gray);
                    if (_bolAutoSearchEnabled & !dgvList.VirtualMode)
                    {
                        SearchTextChangedAutoSearch();
                    }
                    else if (dgvList.ColumnCount > 0 & _iAutoSearchColIndex >= 0 & _iAutoSearchColIndex < dgvList.ColumnCount)
                    {
                        OnSearchTextChangedEvent(new SearchGridViewEvent(txtSearch.Text, dgvList.Columns[_iAutoSearchColIndex].HeaderText));
                    }
                }
                catch
                {
                }
                finally
                {
                    // The message is cleared only if the search left "Searching..." in place; a
                    // result message from SelectGridRow stays.
                    if (grpbCommands.Text == "Searching...")
                    {
                        this.ShowMessage("", Color.Blue);
                    }
                }
            }
        }

        /// <summary>
        /// Search timer tick event
        /// </summary>
        private void tmrSearch_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Stopping first makes the timer fire once per pause instead of repeating while
                // the text stays the same.
                tmrSearch.Stop();
                this.ShowMessage("Searching...", Color.Gray);
                if (_bolAutoSearchEnabled & !dgvList.VirtualMode)
                {
                    SearchTextChangedAutoSearch();
                }
                else if (dgvList.ColumnCount > 0 & _iAutoSearchColIndex >= 0 & _iAutoSearchColIndex < dgvList.ColumnCount)
                {
                    OnSearchTextChangedEvent(new SearchGridViewEvent(txtSearch.Text, dgvList.Columns[_iAutoSearchColIndex].HeaderText));
                }
            }
            catch
            {
            }
            finally
            {
                if (grpbCommands.Text == "Searching...")
                {
                    this.ShowMessage("", Color.Blue);
                }
            }
        }


        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only bare Up, Down and Enter are matched here; Up and
            // Down hand focus back to the grid.
            Keys key = e.KeyData;
            if ((key == Keys.Down | key == Keys.Up))
            {
                dgvList.Select();
                e.Handled = true;
            }
            else if (key == Keys.Enter)
            {
                if (_iAutoSearchColIndex >= 0 && _iAutoSearchColIndex < dgvList.ColumnCount)
                {
                    OnSearchTextEnterPressed(new SearchGridViewEvent(txtSearch.Text, dgvList.Columns[_iAutoSearchColIndex].HeaderText));
                }
                // Suppressing the key press keeps the Enter character out of the text box.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Shows search setting context menu
        /// </summary>
        private void cmdSearchSetting_Click(object sender, System.EventArgs e)
        {
            if (_ctxmnuAutoSearchColSelection != null)
            {
                // The menu opens above and to the left of a point at the button's right edge, so
                // it grows away from the button.
                _ctxmnuAutoSearchColSelection.Show(cmdSearchSetting, new Point(cmdSearchSetting.Width, 0), ToolStripDropDownDirection.AboveLeft);
            }
        }

        /// <summary>
        /// Sets Auto Search index column
        /// </summary>
        private void menuItemAutoSearchIndexColSel_Click(object sender, System.EventArgs e)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                ToolStripMenuItem menuItemTag = _ctxmnuAutoSearchColSelection.Tag as ToolStripMenuItem;
                // Clicking the already chosen column would uncheck it through CheckOnClick, so it
                // is rechecked and nothing else changes.
                if (menuItem.Equals(menuItemTag))
                {
                    if (!menuItem.Checked)
                    {
                        menuItem.Checked = true;
                    }
                    return;
                }

                // Only one column stays checked: the previous one is unchecked and the menu's Tag
                // moves to the new item.
                menuItemTag.Checked = false;
                int iColIndex = 0;
                iColIndex = Convert.ToInt32(menuItem.Tag);

                _ctxmnuAutoSearchColSelection.Tag = menuItem;
                _iAutoSearchColIndex = iColIndex;
                _bolAutoSearchColIndexChanged = true;
                if (_bolEnableVisibleIndexChange & _iAutoSearchColIndex < dgvList.ColumnCount)
                {
                    dgvList.Columns[_iAutoSearchColIndex].DisplayIndex = 0;
                }
                // When persistence is on the new index is saved at once; otherwise the changed
                // flag stays set.
                if (_bolPersistAutoSearchIndex)
                {
                    this.SaveLastUsedAutoSearchColumnIndex();
                    _bolAutoSearchColIndexChanged = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Triggers when dgvList column width is changed
        /// </summary>
        private void dgvList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The indexer adds or overwrites the column's entry, keeping the width cache current
            // for later data sources.
            _bolSavableAttributeChanged = true;
            _dicWidth[e.Column.Index] = e.Column.Width;
        }

        /// <summary>
        /// Trigers when dgvList column visibality is changed
        /// </summary>
        private void dgvList_ColumnStateChanged(object sender, DataGridViewColumnStateChangedEventArgs e)
        {
            // Only visibility changes count; other column state changes such as selection are not
            // saved.
            if (e.StateChanged == DataGridViewElementStates.Visible)
            {
                _bolSavableAttributeChanged = true;
            }
        }

        #region - Overrides -

        /// <summary>
        /// Saves datagrid column changes and disposes the control
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Column states are saved before the base disposal, while the grid still has its
            // columns.
            if (dgvList != null)
            {
                if (dgvList.ColumnCount > 0 && AutoPersistsChanges)
                {
                    SaveAttributeChange();
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Triggers when dgvList datasource is changed
        /// </summary>
        private void dgvList_DataSourceChanged(object sender, EventArgs e)
        {
            // Without columns, and with auto-persist on, the whole setup is skipped.
            if (AutoPersistsChanges)
            {
                if (dgvList.ColumnCount < 1)
                {
                    return;
                }
                LoadColumnStates();
            }
            // The index is loaded before the selection menu is built so the right column is
            // checked, and the grid menu is rebuilt last so its checks match the restored
            // visibility.
            if (_bolAutoSearchEnabled)
            {
                if (_bolPersistAutoSearchIndex)
                {
                    LoadLastUsedAutoSearchColumnIndex();
                    _bolAutoSearchColIndexChanged = false;
                }
                SetAutoSearchIndexColSelContextMenu();
                try
                {
                    if (_bolEnableVisibleIndexChange & _iAutoSearchColIndex < dgvList.ColumnCount)
                    {
                        dgvList.Columns[_iAutoSearchColIndex].DisplayIndex = 0;
                    }
                }
                catch
                {
                }

            }
            else
            {
                UnsetAutoSearchIndexColSelContextMenu();
            }

            if (_bolEnableContextMenu)
            {
                SetColumnControlContextMenu();
            }
            else
            {
                UnsetColumnControlContextMenu();
            }

        }

        private void dgvList_DoubleClick(object sender, EventArgs e)
        {
            if (OnDgvDoubleClick != null)
            {
                OnDgvDoubleClick(this, e);
            }
        }

        /// <summary>
        /// Triggers when dgvList visible state is changed
        /// </summary>
        private void dgvList_VisibleChanged(object sender, EventArgs e)
        {
            // Clears the pending-save flag, so column changes recorded before the grid's
            // visibility changes are not written by Dispose unless another change follows.
            _bolSavableAttributeChanged = false;
        }

        #region CustomEvents Handlers
        protected virtual void OnSearchTextEnterPressed(SearchGridViewEvent args)
        {
            if (this.OnSearchTextEnter != null)
            {
                // A new argument object carrying the same text and header is passed to
                // subscribers.
                this.OnSearchTextEnter(this, new SearchGridViewEvent(args.SearchText, args.SearchColumnHeader));
            }
        }

        protected virtual void OnSearchTextChangedEvent(SearchGridViewEvent args)
        {
            if (this.OnSearchTextChanged != null)
            {
                this.OnSearchTextChanged(this, new SearchGridViewEvent(args.SearchText, args.SearchColumnHeader));
            }
        }

        protected virtual void OnPatternSearchButtonClickedEvent(SearchGridViewEvent args)
        {
            if (this.OnPatternSearchButtonClicked != null)
            {
                this.OnPatternSearchButtonClicked(this, new SearchGridViewEvent(args.SearchText, args.SearchColumnHeader));
            }
        }
    	#endregion

        private void dgvList_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            // In virtual mode, marking the event handled stops the grid from auto-fitting the
            // column on a divider double-click.
            if (dgvList.VirtualMode)
            {
                e.Handled = true;
            }
        }

        #region Control Font-Color Handlers
        private void SearchGridView_Enter(object sender, EventArgs e)
        {
            _bolThisControlEntered = true;
            SetGridFocusColor(true);
        }

        private void SearchGridView_Leave(object sender, EventArgs e)
        {
            _bolThisControlEntered = false;
            SetGridFocusColor(false);
        }

        private void dgvList_SelectionChanged(object sender, EventArgs e)
        {
            // While the control has focus the Enter handler has already set active colours;
            // otherwise a selection made from code keeps the inactive colours.
            if (_bolThisControlEntered)
            {
                return;
            }
            SetGridFocusColor(false);
        }
        #endregion
    }
    #endregion
}
