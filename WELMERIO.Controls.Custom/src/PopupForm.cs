/*
 * Shows a popup form with a virtual-mode grid that pages rows from a SQL Server query, plus a
 * debounced search box and optional Details, Insert and Refresh buttons. InitVirtualDataQuery
 * stores the query. Showing the form then runs bgwInit, which builds a DataRetriever (one open
 * connection and command that wraps the query in a VW_TABLE CTE) and a two-page Cache; the
 * completed handler then builds the columns and sets the grid's row count. The grid asks for every
 * cell through CellValueNeeded, which reads the Cache, and the Cache fetches missing pages through
 * SupplyPageOfData. Typing restarts a 500 ms timer whose tick builds a WHERE clause for the search
 * column and mode, lets the host replace it through SearchTextChanged, and hands it to bgwSearch,
 * which reloads the cache and the count. Both places that start a worker return early while either
 * worker is busy, and _bolDisbaleSearchTriggerByTextChange keeps text changes from starting a
 * search until the running one completes.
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

using WELMERIO.Controls.Extended;

namespace WELMERIO.Controls.Custom
{
    internal partial class PopupForm: FormExtended
    {
        #region Member Data
        /// <summary>
        /// _memoryCache and _dataRetriever are created together on the bgwInit thread, and each
        /// initial load creates a fresh pair; grid cells are read through the cache, and counts and
        /// schema come from the retriever.
        /// </summary>
        private Cache _memoryCache;
        private DataRetriever _dataRetriever;
        /// <summary>
        /// Query settings kept from InitVirtualDataQuery. Each new DataRetriever is built from
        /// them, and SearchVirtualData passes them to UpdateSQL again before every search.
        /// </summary>
        private string _sConnectionString;
        private string _sSelectSQL;
        private SqlParameter[] _sqlParameters;
        /// <summary>
        /// Follows the search column: SetSearchColIndexAsFirstDisplayedColumn and the init
        /// completion handler overwrite it with that column's name, so paging order tracks the
        /// searched column.
        /// </summary>
        private string _sColumnNameToSortBy;
        private string _sIndexColumnName;
        /// <summary>
        /// Page size handed to the Cache. Zero makes the Cache's integer division fail inside
        /// bgwInit, and that failure then surfaces as a loading error.
        /// </summary>
        private int _iRowPerPage;
        /// <summary>
        /// Index into the retriever's columns; the same column is searched, sorted by and shown
        /// first.
        /// </summary>
        private int _iSearchColIndex;
        /// <summary>
        /// Columns that get Fill auto-size; indices outside the loaded column range are skipped in
        /// InitGridDisplay.
        /// </summary>
        private int[] _irrFillColIndices;
        /// <summary>
        /// Makes TriggerSearch ignore TextChanged. It is raised around text changes made by code,
        /// and raised again by SearchVirtualData until bgwSearch completes.
        /// </summary>
        private bool _bolDisbaleSearchTriggerByTextChange;
        /// <summary>
        /// These three flags gate both the buttons and their function-key shortcuts in
        /// Form_KeyDown.
        /// </summary>
        private bool _bolButtonVisibleRefresh;
        private bool _bolButtonVisibleInsert;
        private bool _bolButtonVisibleDetails;

        private bool _bolSearchEnabled = true;
        /// <summary>
        /// Starts at StartWith to match mnuStartsWith, which the designer checks and the
        /// constructor records as the last checked item.
        /// </summary>
        private VCBSearchMode _smSearchMode = VCBSearchMode.StartWith;
        /// <summary>
        /// Remembering the last checked item lets LoadSearchMode and SetSearchColumnIndex uncheck
        /// exactly one previous item, keeping a single check in each menu even though every item
        /// has CheckOnClick.
        /// </summary>
        private ToolStripMenuItem _mnuLastCheckedSearchType;
        private ToolStripMenuItem _mnuLastCheckedSearchColumn;
        /// <summary>
        /// Kept sorted. InitGridDisplay and the show/hide menu keep column 0 and the search column
        /// out of it, and GetHiddenColumnList hands the host an array copy.
        /// </summary>
        private List<int> _lstCurrentHiddenColIndices;

        /// <summary>
        /// Controls only whether failures open a message box; the status label and progress bar
        /// change either way.
        /// </summary>
        internal bool _bolShowErrorDialog = true;
        internal bool _bolAutoSizeColumn = true;
        private bool _bolSettingButtonVisible = true;
        private bool _bolSearchModeButtonVisible = true;

        /// <summary>
        /// Switched off for the duration of each button event, so a window the host opens there
        /// does not hide the popup.
        /// </summary>
        internal bool _bolHideOnDefocus = true;
        internal bool _bolHideAfterSelection = true;
        /// <summary>
        /// Compared with KeyEventArgs.KeyCode after a cast to Keys, so each shortcut value is read
        /// as a Keys code.
        /// </summary>
        internal VCBFunctionKeys _keyDetailsShortcut = VCBFunctionKeys.F10;
        internal VCBFunctionKeys _keyInsertShortcut = VCBFunctionKeys.F11;
        internal VCBFunctionKeys _keyRefreshShortcut = VCBFunctionKeys.F5;

        /// <summary>
        /// True from InitVirtualDataQuery until InitGridDisplay finishes. While it is set,
        /// RefreshGridData does a full load and SetSearchColIndexAsFirstDisplayedColumn does not
        /// reload the cache.
        /// </summary>
        private bool _bolGridDisplayInitPending = true;
        /// <summary>
        /// Maps a column index to a .NET format string used in CellValueNeeded; the minimum-width
        /// map below keeps widths so they can be reapplied after each load rebuilds the columns.
        /// </summary>
        internal Dictionary<int, string> _dicColumnFormat = new Dictionary<int, string>();
        internal Dictionary<int, int> _dicColumnMinWidth = new Dictionary<int, int>();
        #endregion Member Data

        /// <summary>
        /// Runs after the designer build so ApplyFont can size the search controls from the form
        /// font, and records mnuStartsWith as the checked mode to match the initial _smSearchMode.
        /// </summary>
        internal PopupForm()
        {
            InitializeComponent();
            _lstCurrentHiddenColIndices = new List<int>();
            _iSearchColIndex = 0;
            ApplyFont();
            _mnuLastCheckedSearchType = mnuStartsWith;
            ColumnVisibilityChanged = false;
            SearchColIndexChanged = false;
        }

        #region Win Form Events        
        /// <summary>
        /// The retriever holds an open connection. It is disposed here only when neither worker is
        /// running, since both workers use it on their own thread.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (!bgwInit.IsBusy && !bgwSearch.IsBusy && _dataRetriever != null)
            {
                _dataRetriever.Dispose();
            }

            base.Dispose(disposing);
        }

        private void Form_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Centres the progress bar over the grid. With the designer sizes, a 582 by 255 grid and a
        /// 100 by 10 bar give (241, 122), because integer division drops the half pixel.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            Point p = new Point((vdgvex.Width - progBar.Width) / 2, (vdgvex.Height - progBar.Height) / 2);
            progBar.Location = p;
        }

        /// <summary>
        /// Showing the form focuses the grid and asks for the first load. LoadInitialVirtualData
        /// does nothing once columns exist, so later showings keep the loaded data. Hiding clears
        /// the search text; if that text was not empty, TextChanged restarts the search timer.
        /// </summary>
        private void Form_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                vdgvex.Select();
                LoadInitialVirtualData();
            }
            else
            {
                txtSearch.Text = "";
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control does. Escape hides the
        /// form, and Return reports the current row unless no cell is current. A function-key
        /// shortcut fires only while its button is visible; otherwise the key passes on unhandled.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.Hide();
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                if(vdgvex.CurrentCell ==null)
                {
                    return;
                }
                OnRowSelected(); 
            }
            else if (e.KeyCode == (Keys)_keyDetailsShortcut)
            {
                if (_bolButtonVisibleDetails)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    OnDetailsButtonClick();
                }
            }
            else if (e.KeyCode == (Keys)_keyInsertShortcut)
            {
                if (_bolButtonVisibleInsert)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    OnInsertButtonClick();
                }
            }
            else if (e.KeyCode == (Keys)_keyRefreshShortcut)
            {
                if (_bolButtonVisibleRefresh)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    OnRefreshButtonClick();
                }
            }
        }

        /// <summary>
        /// Losing activation hides the popup, except while a button event has switched this off.
        /// </summary>
        private void Form_Deactivate(object sender, EventArgs e)
        {
            if (_bolHideOnDefocus)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// The search fonts are computed from the form font, so they are rebuilt whenever it
        /// changes.
        /// </summary>
        private void Form_FontChanged(object sender, EventArgs e)
        {
            ApplyFont();
        }
        #endregion Win Form Events
        
        #region Public Properties & Functions
        internal delegate void VirtualDGVCellKeyDown(object sender, VCBDGVCellKeyDownEvent e);
        internal delegate void VirtualDGVConfigColumn(object sender, VCBDGVColumnConfigEvent e);
        internal delegate void VirtualDGVRowSelected(object sender, VCBDGVRowSelectedEvent e);
        internal delegate void VirtualDGVSearch(object sender, VCBDGVSearchEvent e);

        //Search Related
        internal event VirtualDGVSearch SearchTextChanged;
        /// <summary>
        /// Setting a new index marks SearchColIndexChanged, moves that column first and makes it
        /// the sort column, then fits the search mode to the column's type. Setting the same value
        /// returns before any of these run.
        /// </summary>
        internal int SearchColIndex
        {
            get
            {
                return _iSearchColIndex;                
            }
            set
            {
                if (_iSearchColIndex == value)
                {
                    return;
                }
                _iSearchColIndex = value;
                SearchColIndexChanged = true;
                SetSearchColIndexAsFirstDisplayedColumn();
                ValidateSearchType();
            }
        }
        /// <summary>
        /// Hides the search row and recomputes whether the button strip is needed at all.
        /// </summary>
        internal bool SearchEnabled
        {
            get
            {
                return _bolSearchEnabled;
            }
            set
            {
                _bolSearchEnabled = value;
                tlpSearch.Visible = _bolSearchEnabled;
                SetButtonPanelVisibility();
            }
        }
        internal bool SearchModeButtonVisible
        {
            get
            {
                return _bolSearchModeButtonVisible;
            }
            set
            {
                _bolSearchModeButtonVisible = value;
                cmdSearchMode.Visible = _bolSearchModeButtonVisible;
            }
        }
        internal bool SettingButtonVisible
        {
            get
            {
                return _bolSettingButtonVisible;
            }
            set
            {
                _bolSettingButtonVisible = value;
                cmdSearchColumn.Visible = _bolSettingButtonVisible;
            }
        }

        //Grid Related
        internal event VirtualDGVRowSelected RowSelected;
        internal event VirtualDGVConfigColumn ConfigureLoadedDGVColumn;
        internal event VirtualDGVCellKeyDown CellKeyDown;
        internal DataGridViewSelectionMode GridSelectionMode
        {
            get
            {
                return vdgvex.SelectionMode;
            }
            set
            {
                vdgvex.SelectionMode = value;
            }
        }
        internal int GridColumnCount
        {
            get
            {
                return vdgvex.ColumnCount;
            }
        }

        //Button Related
        internal event EventHandler DetailsButtonClick;
        internal event EventHandler InsertButtonClick;
        internal event EventHandler RefreshButtonClick;
        /// <summary>
        /// Each visibility setter updates the button, the shortcut gate in Form_KeyDown, and
        /// whether the whole strip shows.
        /// </summary>
        internal bool ButtonVisibleDetails
        {
            get
            {
                return _bolButtonVisibleDetails;
            }
            set
            {
                _bolButtonVisibleDetails = value;
                cmdDetails.Visible = _bolButtonVisibleDetails;
                SetButtonPanelVisibility();
            }
        }
        internal bool ButtonVisibleInsert
        {
            get
            {
                return _bolButtonVisibleInsert;
            }
            set
            {
                _bolButtonVisibleInsert = value;
                cmdInsert.Visible = _bolButtonVisibleInsert;
                SetButtonPanelVisibility();
            }
        }
        internal bool ButtonVisibleRefresh
        {
            get
            {
                return _bolButtonVisibleRefresh;
            }
            set
            {
                _bolButtonVisibleRefresh = value;
                cmdRefresh.Visible = _bolButtonVisibleRefresh;
                SetButtonPanelVisibility();
            }
        }
        internal string ButtonCaptionDetails
        {
            get
            {
                return cmdDetails.Text;
            }
            set
            {
                cmdDetails.Text = value;
            }
        }
        internal string ButtonCaptionInsert
        {
            get
            {
                return cmdInsert.Text;
            }
            set
            {
                cmdInsert.Text = value;
            }
        }
        internal string ButtonCaptionRefresh
        {
            get
            {
                return cmdRefresh.Text;
            }
            set
            {
                cmdRefresh.Text = value;
            }
        }

        /// <summary>
        /// Both flags are cleared when the grid columns are built and set by later user changes, so
        /// they report only changes made after the build.
        /// </summary>
        internal bool ColumnVisibilityChanged { get; set; }
        internal bool SearchColIndexChanged { get; set; }
        internal string SearchText
        {
            get
            {
                return txtSearch.Text;
            }
        }

        /// <summary>
        /// Stores a new query and resets the grid to an empty, unloaded state; no database work
        /// happens until the form is shown or RefreshGridData runs. A trailing semicolon is removed
        /// because UpdateSQL places the select inside the parentheses of a CTE, where a statement
        /// terminator cannot appear. Example: "SELECT * FROM T;" becomes "SELECT * FROM T".
        /// </summary>
        internal void InitVirtualDataQuery(string sConnectionString
               , string sSelectSQL
               , string sColumnNameToSortBy
               , string sIndexColumnName
               , int iRowPerPage, int[] irrFillColIndices, SqlParameter[] sqlParameters = null)
        {
            _sConnectionString = sConnectionString;
            _sqlParameters = sqlParameters;

            _sSelectSQL = sSelectSQL.Trim();
            if (_sSelectSQL.EndsWith(";"))
            {
                _sSelectSQL = _sSelectSQL.Substring(0, _sSelectSQL.Length - 1);
            }
            _sColumnNameToSortBy = sColumnNameToSortBy;
            _sIndexColumnName = sIndexColumnName;
            _iRowPerPage = iRowPerPage;
            _irrFillColIndices = irrFillColIndices;

            _iSearchColIndex = 0;
            _lstCurrentHiddenColIndices.Clear();

            // Clearing the columns lets LoadInitialVirtualData pass its column-count guard, and
            // the pending flag makes RefreshGridData take the full-load path.
            vdgvex.Columns.Clear();
            mnuCtxSearchColumn.Items.Clear();
            mnuCtxShowHideColumn.Items.Clear();
            _bolGridDisplayInitPending = true;

            progBar.Visible = false;
        }

        internal void RefreshGridData()
        {
            RefreshGridData(string.Empty, string.Empty);
        }
        /// <summary>
        /// Clears the rows, then either reruns the current query with sSearchClause used as the
        /// WHERE text as given, bypassing SearchTextChanged and the built-in clause builder, or
        /// does a full load when no grid is built yet. sSearchDisplayText is only shown in the box
        /// and is not parsed. While a worker runs, the rows are cleared and nothing else happens.
        /// </summary>
        internal void RefreshGridData(string sSearchClause, string sSearchDisplayText)
        {
            vdgvex.Rows.Clear();

            if (bgwSearch.IsBusy || bgwInit.IsBusy)
            {
                return;
            }

            // After a new InitVirtualDataQuery the columns are gone, so the query loads afresh.
            if (_dataRetriever != null && !_bolGridDisplayInitPending)
            {
                _bolDisbaleSearchTriggerByTextChange = true;
                txtSearch.Text = sSearchDisplayText;
                _bolDisbaleSearchTriggerByTextChange = false;
                ValidateSearchType();
                SearchVirtualData("Refreshing...", sSearchClause);
            }
            else
            {
                LoadInitialVirtualData();
            }
        }

        /// <summary>
        /// With bolStartSearch false, the text is set while the trigger flag is raised, so no
        /// search starts; with true, it goes through TextChanged and the usual debounce.
        /// </summary>
        internal void SetSearchText(string sText, bool bolStartSearch)
        {
            if (bolStartSearch)
            {
                txtSearch.Text = sText;
            }
            else
            {
                _bolDisbaleSearchTriggerByTextChange = true;
                txtSearch.Text = sText;
                _bolDisbaleSearchTriggerByTextChange = false;
            }
        }

        /// <summary>
        /// Returns the formatted value of the first entry in SelectedCells, or an empty string when
        /// nothing is selected.
        /// </summary>
        internal string GetFirstCellTextCurrentRow()
        {
            if (vdgvex.SelectedCells == null || vdgvex.SelectedCells.Count == 0)
            {
                return string.Empty;
            }

            return vdgvex.SelectedCells[0].FormattedValue.ToString();
        }

        /// <summary>
        /// Uses the row of the first selected cell and reads the grid's last column by index, not
        /// by display position.
        /// </summary>
        internal string GetLastCellTextCurrentRow()
        {
            if (vdgvex.SelectedCells == null || vdgvex.SelectedCells.Count == 0)
            {
                return string.Empty;
            }

            return vdgvex[vdgvex.ColumnCount-1, vdgvex.SelectedCells[0].RowIndex].FormattedValue.ToString();
        }

        /// <summary>
        /// Returns empty for a column index at or past the column count.
        /// </summary>
        internal string GetCellTextCurrentRow(int iColumnIndex)
        {
            if (vdgvex.SelectedCells == null || vdgvex.SelectedCells.Count == 0 || iColumnIndex >= vdgvex.ColumnCount)
            {
                return string.Empty;
            }

            return vdgvex[iColumnIndex, vdgvex.SelectedCells[0].RowIndex].FormattedValue.ToString();
        }

        /// <summary>
        /// Returns one formatted string per column in column-index order, or null when there is no
        /// selection or no column. Each FormattedValue read goes through CellValueNeeded, so values
        /// come from the page cache with any column format applied.
        /// </summary>
        internal string[] GetCurrentRowData()
        {
            if (vdgvex.SelectedCells == null || vdgvex.SelectedCells.Count == 0 || vdgvex.ColumnCount == 0)
            {
                return null;
            }

            int iRowIndex = vdgvex.SelectedCells[0].RowIndex;
            string[] sarrValues = new string[vdgvex.ColumnCount];

            for (int x = 0; x < vdgvex.ColumnCount; x++)
            {
                sarrValues[x] = vdgvex[x, iRowIndex].FormattedValue.ToString();
            }

            return sarrValues;
        }

        /// <summary>
        /// True when key is not already taken by any of the three button shortcuts, so a caller can
        /// reject a duplicate before assigning it.
        /// </summary>
        internal bool ValidateButtonShortcutKey(VCBFunctionKeys key)
        {
            return key != _keyDetailsShortcut && key != _keyInsertShortcut && key != _keyRefreshShortcut;
        }

        internal int[] GetHiddenColumnList()
        {
            return _lstCurrentHiddenColIndices.ToArray();
        }

        internal void FocusFirstRow()
        {
            if (vdgvex.RowCount == 0)
            {
                return;
            }
            vdgvex.CurrentCell = vdgvex[0, 0];
        }
        internal void SetGridCellBackColor(Color color)
        {
            vdgvex.DefaultCellStyle.BackColor = color;
        }
        internal void SetGridColor(Color color)
        {
            vdgvex.GridColor = color;
        }
        /// <summary>
        /// Keeps the width so it is reapplied after every load rebuilds the columns, and applies it
        /// now if the column already exists. Negative indices and widths below 1 are ignored.
        /// </summary>
        internal void SetGridColoumMinWidth(int iColumnIndex, int iMinWidth)
        {
            if (iColumnIndex < 0 || iMinWidth < 1)
            {
                return;
            }

            if (_dicColumnMinWidth.ContainsKey(iColumnIndex))
            {
                _dicColumnMinWidth[iColumnIndex] = iMinWidth;
            }
            else
            {
                _dicColumnMinWidth.Add(iColumnIndex, iMinWidth);
            }

            if (vdgvex.ColumnCount > 0 && iColumnIndex < vdgvex.ColumnCount)
            {
                vdgvex.Columns[iColumnIndex].MinimumWidth = iMinWidth;
            }
        }
        #endregion Public Properties & Functions

        #region Regular Functions

        /// <summary>
        /// Builds the grid columns and the show/hide menu from the retriever's schema, using the
        /// hidden indices the host returned through the config event. Any exception is swallowed,
        /// which leaves the grid partly built and _bolGridDisplayInitPending still true, so the
        /// next RefreshGridData does a full load again. The finally block clears both change flags,
        /// including any set while building, and resumes layout.
        /// </summary>
        private void InitGridDisplay(VCBDGVColumnConfigEvent cce)
        {
            try
            {
                vdgvex.Columns.Clear();
                mnuCtxSearchColumn.Items.Clear();
                mnuCtxShowHideColumn.Items.Clear();

                // Checked against the new schema because a saved index may exceed the column count
                // of a changed query; the setter also moves the column and fits the search mode.
                if (SearchColIndex >= _dataRetriever.Columns.Count)
                {
                    SearchColIndex = 0;
                }

                ValidateSearchType();
                vdgvex.SuspendLayout();

                _lstCurrentHiddenColIndices.Clear();
                // Saved indices are filtered so column 0, out-of-range columns and the search
                // column are never hidden. Example with 5 columns and search column 2: saved {0,
                // 2, 3, 7} leaves {3}.
                if (cce.SavedHiddenColIndices.Count > 0)
                {
                    _lstCurrentHiddenColIndices.AddRange(cce.SavedHiddenColIndices);
                    _lstCurrentHiddenColIndices.RemoveAll(index => index <= 0);
                    _lstCurrentHiddenColIndices.RemoveAll(index => index >= _dataRetriever.Columns.Count);
                    _lstCurrentHiddenColIndices.RemoveAll(index => index == SearchColIndex);
                    _lstCurrentHiddenColIndices.Sort();
                }

                int iNewIndex;
                foreach (DataColumn c in _dataRetriever.Columns)
                {
                    iNewIndex = vdgvex.Columns.Add(c.ColumnName, c.ColumnName);
                    DataGridViewColumn dgc = vdgvex.Columns[iNewIndex];
                    // Integer, floating and decimal columns are right-aligned; other types keep
                    // the default alignment.
                    if (c.DataType == typeof(int) || c.DataType == typeof(long) 
                        || c.DataType == typeof(short) || c.DataType == typeof(byte)
                        || c.DataType == typeof(double) || c.DataType == typeof(decimal))
                    {
                        dgc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    if (_lstCurrentHiddenColIndices.Contains(iNewIndex))
                    {
                        dgc.Visible = false;
                    }
                }

                if (_irrFillColIndices != null && _irrFillColIndices.Length > 0)
                {
                    int iColIndex;
                    int iTotalCol = vdgvex.ColumnCount;
                    for (int x = 0; x < _irrFillColIndices.Length; x++)
                    {
                        iColIndex = _irrFillColIndices[x];
                        // Fill columns share the spare width and get at least 60 pixels each.
                        if (iColIndex >= 0 && iColIndex < iTotalCol)
                        {
                            vdgvex.Columns[iColIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            vdgvex.Columns[iColIndex].MinimumWidth = 60;
                        }
                    }
                }

                //Setting min width for first column to for sorting
                if (vdgvex.ColumnCount > 0)
                {
                    vdgvex.Columns[0].MinimumWidth = 100;
                }

                // One show/hide item per column, tagged with its index and checked when visible;
                // ShowHideColumnMenuItem_Click reads the tag back.
                for (int x = 0; x < _dataRetriever.Columns.Count; x++)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(_dataRetriever.Columns[x].ColumnName, null, ShowHideColumnMenuItem_Click);
                    menuItem.CheckOnClick = true;
                    menuItem.Tag = x;
                    menuItem.Checked = !_lstCurrentHiddenColIndices.Contains(x);
                    mnuCtxShowHideColumn.Items.Add(menuItem);
                }

                // Moves the search column first. The pending flag is still true at this point, so
                // no cache reload happens here.
                SetSearchColIndexAsFirstDisplayedColumn();
                _bolGridDisplayInitPending = false;
            }
            catch
            {

            }
            finally
            {
                ColumnVisibilityChanged = false;
                SearchColIndexChanged = false;
                vdgvex.ResumeLayout();
            }
        }

        #endregion Regular Functions

        #region Virtual DataLoading & Search

        /// <summary>
        /// Turns off hide-on-defocus while the host handler runs, so a dialog it opens, which
        /// deactivates the popup, does not hide it; the previous setting is then restored. Insert
        /// and Refresh below follow the same pattern.
        /// </summary>
        private void OnDetailsButtonClick()
        {
            bool originalState = _bolHideOnDefocus;
            _bolHideOnDefocus = false;

            EventHandler f = DetailsButtonClick;
            if (f != null)
            {
                f(this, EventArgs.Empty);
            }

            _bolHideOnDefocus = originalState;
        }

        private void OnInsertButtonClick()
        {
            bool originalState = _bolHideOnDefocus;
            _bolHideOnDefocus = false;

            EventHandler f = InsertButtonClick;
            if (f != null)
            {
                f(this, EventArgs.Empty);
            }

            _bolHideOnDefocus = originalState;
        }

        private void OnRefreshButtonClick()
        {
            bool originalState = _bolHideOnDefocus;
            _bolHideOnDefocus = false;

            EventHandler f = RefreshButtonClick;
            if (f != null)
            {
                f(this, EventArgs.Empty);
            }

            _bolHideOnDefocus = originalState;
        }

        /// <summary>
        /// Sends the current row's values (null when nothing is selected) to RowSelected before the
        /// search is cleared and the form hides, so the handler sees the row as displayed. Clearing
        /// non-empty text restarts the search timer through TextChanged.
        /// </summary>
        private void OnRowSelected()
        {
            VirtualDGVRowSelected f = RowSelected;
            if (f != null)
            {
                f(this, new VCBDGVRowSelectedEvent(GetCurrentRowData()));
            }

            txtSearch.Text = "";
            if (_bolHideAfterSelection)
            {
                this.Hide();
            }
        }

        private void LoadInitialVirtualData()
        {
            // Starts the background load only when no worker runs, no columns exist, and both the
            // connection string and the query are set; otherwise it returns silently.
            if (bgwInit.IsBusy || bgwSearch.IsBusy || vdgvex.ColumnCount > 0 || string.IsNullOrEmpty(_sConnectionString) || string.IsNullOrEmpty(_sSelectSQL))
            {
                return;
            }

            // The button strip stays disabled until a load succeeds, which also stops grid typing
            // from reaching the search box.
            tlpButtons.Enabled = false;
            vdgvex.Columns.Clear();
            mnuCtxSearchColumn.Items.Clear();
            mnuCtxShowHideColumn.Items.Clear();
            progBar.Visible = true;
            ShowMessage("Loading data...", Color.OrangeRed);
            bgwInit.RunWorkerAsync();
        }

        /// <summary>
        /// Rebuilds the retriever's SQL with the current sort column and parameters, then installs
        /// the WHERE text, which also drops the held row count, and runs bgwSearch. The trigger
        /// flag is raised here and lowered in bgwSearch_RunWorkerCompleted, so typing during the
        /// search does not restart the timer.
        /// </summary>
        private void SearchVirtualData(string sMessage, string sSearchClause)
        {
            if (bgwSearch.IsBusy || bgwInit.IsBusy)
            {
                return;
            }

            progBar.Visible = true;
            ShowMessage(sMessage, Color.Gray);

            _dataRetriever.UpdateSQL(_sSelectSQL, _sColumnNameToSortBy, _sIndexColumnName, _sqlParameters);
            _dataRetriever.SetWhereClauseOnAliseField(sSearchClause);
            _bolDisbaleSearchTriggerByTextChange = true;

            // In virtual mode, clearing the rows stops the grid from asking for cells while
            // bgwSearch reloads the cache.
            vdgvex.Rows.Clear();
            bgwSearch.RunWorkerAsync();
        }
        #endregion VirtualDataLoading & Search

        #region Search & Filter Related Helper Functions
        /// <summary>
        /// Turns typed text into a date for the date-column filters and never throws to the caller.
        /// Text that DateTime.TryParse accepts in the current culture is kept, subject to the
        /// day-month check below. Other text is read as day/month/year with every part optional,
        /// filling gaps from today. Example: "23/2" gives day 23, month 2 of the current year, and
        /// "5" gives day 5 of the current month. Text that fits neither rule returns today.
        /// </summary>
        private DateTime GetValidDate(string sDateToValidate)
        {
            DateTime dt = DateTime.Today;
            try
            {
                //Validation Process#1 DateTime.TryParse();
                bool bolParsed = DateTime.TryParse(sDateToValidate, out dt);

                //Validation Process#2
                //Set all '-' / '.' / '\\' to '/'
                sDateToValidate = sDateToValidate.Replace(" ", "");
                // Dashes, dots and backslashes become '/' after spaces are removed, so in the
                // fallback "23-2" and "23.2" follow the same path as "23/2".
                sDateToValidate = sDateToValidate.Replace('-', '/');
                sDateToValidate = sDateToValidate.Replace('.', '/');
                sDateToValidate = sDateToValidate.Replace('\\', '/');

                //Validation #3 Inverse Check
                int n;
                int indx = 0;
                int tempIndex = 0;

                if (bolParsed)
                {
                    indx = sDateToValidate.IndexOf('/');
                    // A value that parsed with a day of 12 or less may have read the day as the
                    // month. If the first number typed is the parsed month, day and month are
                    // swapped. Example: "03/04/2024" parsed as March 4 becomes April 3, while
                    // "2024/03/05" stays March 5. A parsed value with no separator makes Substring
                    // throw, and the outer catch then returns the parsed date unchanged.
                    if (dt.Day <= 12 && int.TryParse(sDateToValidate.Substring(0, indx), out tempIndex) && tempIndex == dt.Month)
                    {
                        //Its inverted
                        try
                        {
                            dt = new DateTime(dt.Year, dt.Day, dt.Month);
                        }
                        catch { }
                    }
                }
                else
                {
                    #region UserWritten
                    /* User has to enter -> day/month/year -> all are optional
                     * e.g. 
                     *      Given arg sDateToValidate -> '23/2'
                     *      Return year = Current Year
                     *             month = 2
                     *             day = 23
                     */

                    //System Date
                    dt = DateTime.Today;
                    // Each part defaults to today's value, so any omitted part comes from the
                    // current date.
                    int dd = dt.Day;
                    int mm = dt.Month;
                    int yy = dt.Year;

                    //If no input -> Return current date
                    if (sDateToValidate.Length == 0)
                    {
                        return dt;
                    }

                    indx = sDateToValidate.IndexOf('/');
                    // No separator: the whole text is the day, kept in today's month and year;
                    // non-numeric text keeps today's day.
                    if (indx == -1)
                    {
                        if (!int.TryParse(sDateToValidate, out dd))
                        {
                            dd = dt.Day;
                        }

                        if (mm >= 1 && mm <= 12 && dd >= 1 && dd <= 31)
                        {
                            try
                            {
                                dt = new DateTime(dt.Year, mm, dd);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // The day may have one or two digits; a first separator at any other
                        // position, or a non-numeric day, leaves today.
                        if (indx == 1 || indx == 2)
                        {
                            if (!int.TryParse(sDateToValidate.Substring(0, indx), out dd))
                            {
                                dd = dt.Day;
                            }
                            else
                            {
                                n = sDateToValidate.IndexOf('/', indx + 1);
                                // With no second separator the rest is the month and the year
                                // stays current; a second separator one to three characters later
                                // limits the month to two digits, and what follows it is a year
                                // widened by ToFourDigitYear.
                                if (n == -1)
                                {
                                    if (!int.TryParse(sDateToValidate.Substring(indx + 1), out mm))
                                    {
                                        mm = dt.Month;
                                    }
                                }
                                else if (n > indx && n <= indx + 3)
                                {
                                    if (!int.TryParse(sDateToValidate.Substring(indx + 1, n - indx - 1), out mm))
                                    {
                                        mm = dt.Month;
                                    }
                                    if (int.TryParse(sDateToValidate.Substring(n + 1), out tempIndex))
                                    {
                                        yy = CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(tempIndex);
                                    }
                                }

                                // Month and day are range-checked first. A day past the month's
                                // end, such as 31 in month 2, makes the constructor throw, and the
                                // catch keeps today.
                                if (mm >= 1 && mm <= 12 && dd >= 1 && dd <= 31)
                                {
                                    try
                                    {
                                        dt = new DateTime(yy, mm, dd);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    #endregion UserWritten
                }
            }
            catch { }

            return dt;
        }
        /// <summary>
        /// Covers every built-in integer and floating type plus decimal; it decides between
        /// comparison searches and the numeric WHERE form.
        /// </summary>
        private bool IsNumericType(Type t)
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

        private bool IsDateTimeType(Type t)
        {
            TypeCode tc = Type.GetTypeCode(t);
            if (tc == TypeCode.DateTime)
            {
                return true;
            }
            return false;
        }

        private void SetButtonPanelVisibility()
        {
            // The strip stays visible while search or any button is enabled.
            tlpButtons.Visible = _bolSearchEnabled || _bolButtonVisibleRefresh || _bolButtonVisibleInsert || _bolButtonVisibleDetails;
        }
        /// <summary>
        /// Keeps the search mode consistent with the search column's type. Numeric and date columns
        /// allow only the range EqualTo to LessThanEqualTo, and other columns only StartWith to
        /// EndWith. A mismatch switches to EqualTo or StartWith through LoadSearchMode, which also
        /// updates the menu and the button. It does nothing before a retriever exists or while a
        /// worker runs.
        /// </summary>
        private void ValidateSearchType()
        {
            if (_dataRetriever == null || bgwSearch.IsBusy || bgwInit.IsBusy)
            {
                return;
            }

            DataColumn dc = _dataRetriever.Columns[SearchColIndex];
            if (IsNumericType(dc.DataType) || IsDateTimeType(dc.DataType))
            {
                if (_smSearchMode >= VCBSearchMode.EqualTo && _smSearchMode <= VCBSearchMode.LessThanEqualTo)
                {
                    return;
                }

                VCBSearchMode smLoadMode = VCBSearchMode.EqualTo;
                LoadSearchMode(smLoadMode);
            }
            else
            {
                if (_smSearchMode >= VCBSearchMode.StartWith && _smSearchMode <= VCBSearchMode.EndWith)
                {
                    return;
                }

                VCBSearchMode smLoadMode = VCBSearchMode.StartWith;
                LoadSearchMode(smLoadMode);
            }
        }

        /// <summary>
        /// The search column is always moved to the first display position, made visible, and used
        /// as the sort column, so paging order follows the searched column. Once the grid is
        /// shown, the two cached pages are read again in the new order.
        /// </summary>
        private void SetSearchColIndexAsFirstDisplayedColumn()
        {
            // Before columns exist there is nothing to move; the init completion handler sets the
            // sort column for the first load.
            if (vdgvex.ColumnCount == 0 || SearchColIndex >= vdgvex.ColumnCount)
            {
                return;
            }

            vdgvex.Columns[SearchColIndex].DisplayIndex = 0;
            vdgvex.Columns[SearchColIndex].Visible = true;

            _sColumnNameToSortBy = vdgvex.Columns[SearchColIndex].Name;
            if (_dataRetriever != null)
            {
                _dataRetriever.UpdateColumnToShortBy(_sColumnNameToSortBy);
                // The two pages are reloaded here, on the UI thread, only for a column change on a
                // built grid with no search running; during a search, bgwSearch_DoWork resets the
                // cache itself.
                if (!_bolGridDisplayInitPending && !bgwSearch.IsBusy)
                {
                    _memoryCache.ResetCache();
                    vdgvex.Invalidate();
                }
            }
        }

        /// <summary>
        /// Finds the mode item by its numeric Tag, moves the single check mark to it, stores the
        /// mode and puts a short label on the mode button. The label is "Pattern" for the pattern
        /// item, the symbol between the last brackets for comparison items, and the full text
        /// otherwise. Example: "Equals to [ = ]" has '[' at 10 and ']' at 14, so Substring(12, 1)
        /// gives "=". An unknown mode leaves everything unchanged.
        /// </summary>
        private void LoadSearchMode(VCBSearchMode smSearchMode)
        {
            ToolStripMenuItem mnuItem = null;
            int iTag = (int)smSearchMode;
            foreach (ToolStripItem mnuSearchType in mnuCtxSearchMode.Items)
            {
                // The separator has no Tag and is skipped; Convert.ToInt32 reads the designer's
                // string tags.
                if (mnuSearchType.Tag == null)
                {
                    continue;
                }
                else if (Convert.ToInt32(mnuSearchType.Tag) == iTag)
                {
                    mnuItem = (ToolStripMenuItem)mnuSearchType;
                    break;
                }
            }

            if (mnuItem == null)
            {
                return;
            }

            if (_mnuLastCheckedSearchType != null && mnuItem != _mnuLastCheckedSearchType)
            {
                _mnuLastCheckedSearchType.Checked = false;
            }
            _mnuLastCheckedSearchType = mnuItem;
            _mnuLastCheckedSearchType.Checked = true;

            _smSearchMode = smSearchMode;

            string sText = _mnuLastCheckedSearchType.Text;
            if (sText.StartsWith("Pattern"))
            {
                sText = "Pattern";
            }
            else
            {
                int iEndCharIndex = sText.LastIndexOf('[');
                if (iEndCharIndex > 0)
                {
                    int iStartCharIndex = sText.LastIndexOf(']');
                    sText = sText.Substring(iEndCharIndex+2, iStartCharIndex - iEndCharIndex - 3);
                }
            }
            cmdSearchMode.Text = sText;
        }

        /// <summary>
        /// Applies a column chosen in the search-column menu. It moves that menu's check mark,
        /// takes the column out of the hidden list, and re-checks its show/hide item, flagging a
        /// visibility change only if the item was unchecked. It then sets SearchColIndex, whose
        /// setter moves the column first and makes it visible. It returns early if the menu has no
        /// item with that index.
        /// </summary>
        private void SetSearchColumnIndex(int iSearchColIndex)
        {
            ToolStripMenuItem mnuItem = null;
            foreach (ToolStripItem mnuSearchColumn in mnuCtxSearchColumn.Items)
            {
                if (mnuSearchColumn.Tag == null)
                {
                    continue;
                }
                else if (Convert.ToInt32(mnuSearchColumn.Tag) == iSearchColIndex)
                {
                    mnuItem = (ToolStripMenuItem)mnuSearchColumn;
                    break;
                }
            }

            if (mnuItem == null)
            {
                return;
            }

            if (_mnuLastCheckedSearchColumn != null && mnuItem != _mnuLastCheckedSearchColumn)
            {
                _mnuLastCheckedSearchColumn.Checked = false;
            }

            _mnuLastCheckedSearchColumn = mnuItem;
            _mnuLastCheckedSearchColumn.Checked = true;

            //To update list of hidden columns & column visibility
            _lstCurrentHiddenColIndices.RemoveAll(index => index == iSearchColIndex);

            //To set correct checking state of the mnuCtxShowHideColoumn submenu
            foreach (ToolStripItem mnuShowColumn in mnuCtxShowHideColumn.Items)
            {
                if (mnuShowColumn.Tag == null)
                {
                    continue;
                }
                else if (Convert.ToInt32(mnuShowColumn.Tag) == iSearchColIndex)
                {
                    ToolStripMenuItem mnuItemCast = (ToolStripMenuItem)mnuShowColumn;
                    if (mnuItemCast.Checked)
                    {
                        break;
                    }

                    mnuItemCast.Checked = true;
                    this.ColumnVisibilityChanged = true;
                    break;
                }
            }

            SearchColIndex = iSearchColIndex;            
        }
        #endregion Search & Filter Related Helper Functions
        
        #region Misc Functions        
        /// <summary>
        /// Derives the search fonts from the form font: the text box is 2.5 points larger, and the
        /// column button, which keeps its own symbol font family, is 3.75 points larger. The column
        /// button is made square, and the mode button is at least that size. Example: a form font
        /// of 8.25 points gives 10.75 for the box and 12 for the button.
        /// </summary>
        private void ApplyFont()
        {
            Font appFont = this.Font;
            mnuCtxSearchMode.Font = appFont;

            Font fntSearch = new Font(appFont.FontFamily, appFont.Size + 2.5f);
            txtSearch.Font = fntSearch;

            Font fntSearColIndex = new Font(cmdSearchColumn.Font.FontFamily, this.Font.Size + 3.75f);
            cmdSearchColumn.Font = fntSearColIndex;
            cmdSearchColumn.Width = cmdSearchColumn.Height;

            cmdSearchMode.MinimumSize = cmdSearchColumn.Size;
        }

        private void ShowMessage(string MessageStr, Color MessageColor)
        {
            lblMsg.Text = MessageStr;
            lblMsg.ForeColor = MessageColor;
        }

        /// <summary>
        /// Debounces typing: every call restarts the timer, so a search runs only once the text has
        /// stayed unchanged for a full interval. Example with the designer's 500 ms: keys at 0, 200
        /// and 400 ms give a single tick at 900 ms.
        /// </summary>
        private void TriggerSearch()
        {
            if (_bolDisbaleSearchTriggerByTextChange || tmrSearch.Interval <= 0)
            {
                return;
            }

            ShowMessage("Typing...", Color.Gray);
            tmrSearch.Stop();
            tmrSearch.Start();
        }
        #endregion Misc Functions

        #region Win Control Events

        #region Dispose & Init Related Events

        /// <summary>
        /// Runs on a worker thread. The DataRetriever constructor opens the connection, and the
        /// Cache constructor reads the schema and fetches the first two pages. Any exception ends
        /// up in e.Error for the completed handler; the row count is not read here.
        /// </summary>
        private void bgwInit_DoWork(object sender, DoWorkEventArgs e)
        {
            _dataRetriever = new DataRetriever(_sConnectionString, _sSelectSQL, _sColumnNameToSortBy, _sIndexColumnName, _sqlParameters);
            _memoryCache = new Cache(_dataRetriever, _iRowPerPage);
        }

        /// <summary>
        /// Runs on the UI thread. An error leaves the button strip disabled and shows a loading
        /// error. On success with a pending grid, the host's config event runs with the column
        /// count and may return saved hidden columns. Then the search column is clamped, the
        /// columns are built, saved minimum widths are reapplied and the row count is set.
        /// Exceptions after that point are swallowed, which leaves the progress bar shown.
        /// </summary>
        private void bgwInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (e.Error != null)
            {
                if (_bolShowErrorDialog)
                {
                    MessageBox.Show(e.Error.Message, "Data Initialization Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                ShowMessage("Loading Error!", Color.Red);
                progBar.Visible = false;
                return;
            }

            try
            {
                if (_bolGridDisplayInitPending)
                {
                    VCBDGVColumnConfigEvent cce = new VCBDGVColumnConfigEvent(_dataRetriever.Columns.Count);
                    VirtualDGVConfigColumn f = ConfigureLoadedDGVColumn;
                    if (f != null)
                    {
                        f(this, cce);
                    }

                    if (SearchColIndex >= _dataRetriever.Columns.Count)
                    {
                        SearchColIndex = 0;
                    }

                    string sColumnSaveSortBy = _dataRetriever.Columns[SearchColIndex].ColumnName;
                    if (_sColumnNameToSortBy != sColumnSaveSortBy)
                    {
                        // An empty sort name with search column 0 already matches, since
                        // SupplyPageOfData sorts by column 0 when no sort name is set. In every
                        // other mismatch, the load restarts with the search column as sort column,
                        // and the config event runs again on that pass. The restart is accepted
                        // because the worker counts as idle by the time its completed handler
                        // runs.
                        if (!(_sColumnNameToSortBy.Length == 0 && SearchColIndex == 0))
                        {
                            _sColumnNameToSortBy = sColumnSaveSortBy;
                            LoadInitialVirtualData();
                            return;
                        }
                    }

                    //For Updatin GridColumn from application
                    InitGridDisplay(cce);
                }

                // Minimum widths are reapplied on every completion, since a full load rebuilds the
                // columns and drops them.
                for (int x = 0; x < _dataRetriever.Columns.Count; x++)
                {
                    if (_dicColumnMinWidth.ContainsKey(x))
                    {
                        vdgvex.Columns[x].MinimumWidth = _dicColumnMinWidth[x];
                    }
                }

                // If no count is held yet, reading RowCount runs the COUNT query here on the UI
                // thread, and a failed count reads as 0. Setting RowCount makes the grid request
                // the visible cells through CellValueNeeded.
                if (_dataRetriever.RowCount >= 0)
                {
                    vdgvex.RowCount = _dataRetriever.RowCount;
                }

                if (_bolAutoSizeColumn)
                {
                    vdgvex.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                }

                tlpButtons.Enabled = true;
                progBar.Visible = false;
                ShowMessage("Search Here", Color.Blue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reloads the first two pages with the new WHERE clause, then counts the matching rows,
        /// both on the worker thread.
        /// </summary>
        private void bgwSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            _memoryCache.ResetCache();
            _dataRetriever.RefreshRowCount();
        }

        /// <summary>
        /// Clears the rows, then sets the new count so the grid requests fresh cells from the reset
        /// cache. The finally block runs on every path, including the early returns, so the trigger
        /// flag is always lowered.
        /// </summary>
        private void bgwSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.IsDisposed)
                {
                    return;
                }

                vdgvex.Rows.Clear();
                if (e.Error != null)
                {
                    if (_bolShowErrorDialog)
                    {
                        MessageBox.Show(e.Error.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    progBar.Visible = false;
                    return;
                }

                if (_dataRetriever.RowCount >= 0)
                {
                    vdgvex.RowCount = _dataRetriever.RowCount;
                }

                if (_bolAutoSizeColumn)
                {
                    vdgvex.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                }
                progBar.Visible = false;
            }
            finally
            {
                // Only the two messages set by searches are replaced, so other status text stays.
                if (lblMsg.Text == "Searching..." || lblMsg.Text == "Refreshing...")
                {
                    ShowMessage("Search Here", Color.Blue);
                }
                _bolDisbaleSearchTriggerByTextChange = false;

                // Pattern mode set by F9 applies to one search only. It falls back to the mode
                // checked in the menu, which the button shows, unless Pattern was picked from the
                // menu, which sets the button text to "Pattern".
                if (_smSearchMode == VCBSearchMode.Pattern && cmdSearchMode.Text != "Pattern")
                {
                    _smSearchMode = (VCBSearchMode)Convert.ToInt32(_mnuLastCheckedSearchType.Tag);
                }
            }
        }
        #endregion Dispose & Init Related Events

        #region Search Related Events
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            TriggerSearch();
        }
        /// <summary>
        /// Builds the search for the current text. The timer is stopped first so it fires once per
        /// pause, the mode is fitted to the column type, and the host gets SearchTextChanged with a
        /// new DataColumn carrying only the column's name and type. A non-empty
        /// WhereClauseOnAliseField from the host is used as given; otherwise the clause is built
        /// here. Empty text gives an empty clause, which removes the filter. Any exception shows a
        /// message box if enabled, and no search starts.
        /// </summary>
        private void tmrSearch_Tick(object sender, EventArgs e)
        {
            try
            {
                tmrSearch.Stop();
                if (_dataRetriever == null || bgwSearch.IsBusy || bgwInit.IsBusy)
                {
                    return;
                }

                ValidateSearchType();
                DataColumn dcInput = _dataRetriever.Columns[SearchColIndex];
                DataColumn dcValidated = new DataColumn(dcInput.ColumnName, dcInput.DataType);

                VCBDGVSearchEvent sce = new VCBDGVSearchEvent(dcValidated, SearchColIndex
                    , txtSearch.Text, _smSearchMode);
                VirtualDGVSearch sm = SearchTextChanged;
                if (sm != null)
                {
                    sm(this, sce);
                }

                string sWhereClauseOnAliseField = sce.WhereClauseOnAliseField;
                if (string.IsNullOrEmpty(sWhereClauseOnAliseField))
                {
                    if (txtSearch.Text.Length == 0)
                    {
                        sWhereClauseOnAliseField = "";
                    }
                    else
                    {
                        // Numeric text is parsed in the current culture and written with the
                        // invariant culture, so the SQL literal uses a dot. Example: "12,5" in a
                        // comma-decimal culture with GreaterThan gives "[Price] > 12.5". Text that
                        // does not parse gives "1 = 0", which matches no row.
                        if (IsNumericType(dcValidated.DataType))
                        {
                            try
                            {
                                double dbl;
                                if (double.TryParse(txtSearch.Text, out dbl))
                                {
                                    if (_smSearchMode == VCBSearchMode.GreaterThan)
                                    {
                                        sWhereClauseOnAliseField = string.Format(CultureInfo.InvariantCulture, "[{0}] > {1}", dcValidated.ColumnName, dbl);
                                    }
                                    else if (_smSearchMode == VCBSearchMode.GreaterThanEqualTo)
                                    {
                                        sWhereClauseOnAliseField = string.Format(CultureInfo.InvariantCulture, "[{0}] >= {1}", dcValidated.ColumnName, dbl);
                                    }
                                    else if (_smSearchMode == VCBSearchMode.LessThan)
                                    {
                                        sWhereClauseOnAliseField = string.Format(CultureInfo.InvariantCulture, "[{0}] < {1}", dcValidated.ColumnName, dbl);
                                    }
                                    else if (_smSearchMode == VCBSearchMode.LessThanEqualTo)
                                    {
                                        sWhereClauseOnAliseField = string.Format(CultureInfo.InvariantCulture, "[{0}] <= {1}", dcValidated.ColumnName, dbl);
                                    }
                                    else
                                    {
                                        sWhereClauseOnAliseField = string.Format(CultureInfo.InvariantCulture, "[{0}] = {1}", dcValidated.ColumnName, dbl);
                                    }
                                }
                                else
                                {
                                    sWhereClauseOnAliseField = "1 = 0";
                                }
                            }
                            catch { sWhereClauseOnAliseField = "1 = 0"; }
                        }
                        else if (IsDateTimeType(dcValidated.DataType))
                        {
                            // Dates go through GetValidDate and are written as yyyy-MM-dd. Both
                            // sides are converted to DATE, so any time of day in the column is
                            // ignored. Modes other than the four comparisons fall to equality.
                            if (_smSearchMode == VCBSearchMode.GreaterThan)
                            {
                                sWhereClauseOnAliseField = string.Format("CONVERT(DATE, [{0}]) > CONVERT(DATE, '{1}')", dcValidated.ColumnName, GetValidDate(txtSearch.Text).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                            }
                            else if (_smSearchMode == VCBSearchMode.GreaterThanEqualTo)
                            {
                                sWhereClauseOnAliseField = string.Format("CONVERT(DATE, [{0}]) >= CONVERT(DATE, '{1}')", dcValidated.ColumnName, GetValidDate(txtSearch.Text).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                            }
                            else if (_smSearchMode == VCBSearchMode.LessThan)
                            {
                                sWhereClauseOnAliseField = string.Format("CONVERT(DATE, [{0}]) < CONVERT(DATE, '{1}')", dcValidated.ColumnName, GetValidDate(txtSearch.Text).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                            }
                            else if (_smSearchMode == VCBSearchMode.LessThanEqualTo)
                            {
                                sWhereClauseOnAliseField = string.Format("CONVERT(DATE, [{0}]) <= CONVERT(DATE, '{1}')", dcValidated.ColumnName, GetValidDate(txtSearch.Text).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                sWhereClauseOnAliseField = string.Format("CONVERT(DATE, [{0}]) = CONVERT(DATE, '{1}')", dcValidated.ColumnName, GetValidDate(txtSearch.Text).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                            }
                        }
                        else
                        {
                            // Text columns use LIKE with an N prefix for Unicode, and a single
                            // quote in the text is doubled as T-SQL literals require. Example:
                            // it's in StartWith mode gives [Name] LIKE N'it''s%'. Any mode other
                            // than Pattern and EndWith is treated as StartWith.
                            if (_smSearchMode == VCBSearchMode.Pattern)
                            {
                                sWhereClauseOnAliseField = string.Format("[{0}] LIKE N'%{1}%'", dcValidated.ColumnName, txtSearch.Text.Replace("'", "''"));
                            }
                            else if (_smSearchMode == VCBSearchMode.EndWith)
                            {
                                sWhereClauseOnAliseField = string.Format("[{0}] LIKE N'%{1}'", dcValidated.ColumnName, txtSearch.Text.Replace("'", "''"));
                            }
                            else
                            {
                                sWhereClauseOnAliseField = string.Format("[{0}] LIKE N'{1}%'", dcValidated.ColumnName, txtSearch.Text.Replace("'", "''"));
                            }
                        }
                    }
                }

                SearchVirtualData("Searching...", sWhereClauseOnAliseField);
            }
            catch (Exception ex)
            {
                if (_bolShowErrorDialog)
                {
                    MessageBox.Show(ex.Message, "Search Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Builds the column menu on first use after each load, tagging items with column indices
        /// and checking the current search column. It then opens the menu above the button and
        /// returns focus to the search box. Without loaded columns it only focuses the search box.
        /// </summary>
        private void cmdSearchColumn_Click(object sender, EventArgs e)
        {
            //If datasource or column not initialized take to search box
            if (_dataRetriever == null || _dataRetriever.Columns.Count == 0)
            {
                txtSearch.Select();
                return;
            }

            if (mnuCtxSearchColumn.Items.Count == 0)
            {
                for (int i = 0; i < _dataRetriever.Columns.Count; i++)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(_dataRetriever.Columns[i].ColumnName, null, SearchColumnMenuItem_Click);
                    menuItem.CheckOnClick = true;
                    menuItem.Tag = i;

                    if (SearchColIndex == i)
                    {
                        menuItem.Checked = true;
                        _mnuLastCheckedSearchColumn = menuItem;
                    }
                    mnuCtxSearchColumn.Items.Add(menuItem);
                }
            }

            mnuCtxSearchColumn.Show(cmdSearchColumn, txtSearch.Location, ToolStripDropDownDirection.AboveRight);
            txtSearch.Select();
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            // An empty box shows the hint again unless a search is running.
            if(txtSearch.Text.Length ==0 && !bgwSearch.IsBusy)
            {
                ShowMessage("Search Here", Color.Blue);
            }
        }

        #endregion Search Related Events

        #region Grid Related Events

        /// <summary>
        /// Supplies each virtual cell from the page cache, which fetches a page from the database
        /// when the row is in neither cached page. A column with a format string has its cached
        /// text parsed by the column type in the current culture and reformatted; unparseable text
        /// and other types are shown raw. Example: format "N2" on a decimal column turns "1234.5"
        /// into "1,234.50" under an English culture. Any exception shows an empty cell.
        /// </summary>
        private void vdgvex_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                string sData = _memoryCache.RetrieveElement(e.RowIndex, e.ColumnIndex);
                string sFormat;
                if(!_dicColumnFormat.TryGetValue(e.ColumnIndex,out sFormat))
                {//No format thus return raw data
                    e.Value = sData;
                    return;
                }

                Type tCell = _dataRetriever.Columns[e.ColumnIndex].DataType;
                if(tCell == typeof(int))
                {
                    int iData;
                    if(int.TryParse(sData,out iData))
                    {
                        sData = iData.ToString(sFormat);
                    }
                }
                else if(tCell == typeof(long))
                {
                    long lData;
                    if(long.TryParse(sData,out lData))
                    {
                        sData = lData.ToString(sFormat);
                    }
                }
                else if(tCell == typeof(double))
                {
                    double dData;
                    if(double.TryParse(sData, out dData))
                    {
                        sData = dData.ToString(sFormat);
                    }
                }
                else if(tCell == typeof(decimal))
                {
                    decimal dData;
                    if(decimal.TryParse(sData, out dData))
                    {
                        sData = dData.ToString(sFormat);
                    }
                }
                else if(tCell == typeof(DateTime))
                {
                    DateTime dttmData;
                    if(DateTime.TryParse(sData,out dttmData))
                    {
                        sData = dttmData.ToString(sFormat);
                    }
                }
                e.Value = sData;
            }
            catch
            {
                e.Value = string.Empty;
            }
        }
        private void vdgvex_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (vdgvex.CurrentCell == null)
            {
                return;
            }
            OnRowSelected();
        }
        /// <summary>
        /// Raises CellKeyDown with the current cell's text and position, or with empty text and -1
        /// indices when no cell is current. After the host's handler runs, Ctrl+V pastes clipboard
        /// text into the search box unless the handler marked the key handled; empty clipboard text
        /// is ignored.
        /// </summary>
        private void vdgvex_KeyDown(object sender, KeyEventArgs e)
        {
            if (vdgvex.CurrentCell == null)
            {
                CellKeyDown?.Invoke(this, new VCBDGVCellKeyDownEvent(string.Empty, -1, -1, e));
            }
            else
            {
                VCBDGVCellKeyDownEvent dcev = new VCBDGVCellKeyDownEvent(vdgvex.CurrentCell.Value.ToString(), vdgvex.CurrentCell.ColumnIndex, vdgvex.CurrentCell.RowIndex, e);

                VirtualDGVCellKeyDown f = CellKeyDown;
                if (f != null)
                {
                    f(this, dcev);
                }

                if (SearchEnabled && txtSearch.Visible && txtSearch.ReadOnly == false && dcev.KeyEvent.Handled == false && e.KeyCode == Keys.V && e.Control)
                {
                    //Ctrl+V Handle
                    string sClipText = Clipboard.GetText();
                    if (sClipText.Length > 0)
                    {
                        txtSearch.Text = sClipText;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user type into the search while the grid has focus. A printable key focuses the
        /// box and replaces its whole text with that character, which starts a new search, and
        /// Backspace drops the last character. Other control keys, a grid that is not read-only,
        /// disabled search or an unfinished load leave the key to the grid.
        /// </summary>
        private void vdgvex_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!SearchEnabled || vdgvex.ReadOnly == false || tlpButtons.Enabled == false)
            {
                return;
            }

            if (e.KeyChar == '\b')
            {
                //Handling BackSpace(\b) 
                //Removing last charcter from search text
                txtSearch.Select();

                string s = txtSearch.Text;
                if (s.Length <= 1)
                {
                    s = string.Empty;
                }
                else
                {
                    s = s.Substring(0, s.Length - 1);
                }
                txtSearch.Text = s;
                txtSearch.Select(txtSearch.Text.Length, 0);
            }
            else if (char.IsControl(e.KeyChar))
            {
                //Handling all control characters other than backspace
                return;
            }
            else
            {
                txtSearch.Select();
                txtSearch.Text = e.KeyChar.ToString();
                txtSearch.Select(txtSearch.Text.Length, 0);
            }
        }
        #endregion Grid Related Events

        #region Search & Universal Grid Key Events
        /// <summary>
        /// Up and Down move focus to the grid and replay the key there through SendKeys, so arrow
        /// keys in the box move the grid selection. Return is passed straight to the grid's key
        /// handler so host CellKeyDown handlers see it. F9 switches to Pattern mode for the next
        /// search only; the search completion handler restores the menu's mode.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                e.Handled = false;
                vdgvex.Select();
                SendKeys.SendWait("{UP}");
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                vdgvex.Select();
                SendKeys.SendWait("{DOWN}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                vdgvex.Select();
                SendKeys.SendWait("{ESCAPE}");
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                vdgvex.Select();
                vdgvex_KeyDown(vdgvex, e);
            }
            else if (e.KeyCode == Keys.F9)
            {
                // Ignored while a search is running, since the raised trigger flag would block the
                // restart anyway.
                if (_bolDisbaleSearchTriggerByTextChange || tmrSearch.Interval <= 0)
                {
                    return;
                }
                _smSearchMode = VCBSearchMode.Pattern;
                TriggerSearch();
            }
        }
        #endregion Search & Universal Grid Key Events

        #region Button Events
        private void cmdDetails_Click(object sender, EventArgs e)
        {
            OnDetailsButtonClick();
        }

        private void cmdInsert_Click(object sender, EventArgs e)
        {
            OnInsertButtonClick();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            OnRefreshButtonClick();
        }
        #endregion Button Events 

        #region Menu Item Events
        private void cmdSearchMode_Click(object sender, EventArgs e)
        {
            mnuCtxSearchMode.Show(cmdSearchMode, txtSearch.Location, ToolStripDropDownDirection.AboveRight);
        }
       
        /// <summary>
        /// Reads the mode from the item's Tag and applies it, then lets ValidateSearchType replace
        /// it when it does not fit the search column's type. CheckOnClick has already toggled the
        /// item, and LoadSearchMode sets it checked again, so clicking the checked item keeps it
        /// checked.
        /// </summary>
        private void FilterMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mnuItem = sender as ToolStripMenuItem;
            if (mnuItem == null || mnuItem.Tag == null)
            {
                return;
            }

            VCBSearchMode smSearchMode = (VCBSearchMode)Convert.ToInt32(mnuItem.Tag);
            LoadSearchMode(smSearchMode);
            ValidateSearchType();
        }

        /// <summary>
        /// Changes the search column and, when there is search text, restarts the timer so the same
        /// text is searched in the new column.
        /// </summary>
        private void SearchColumnMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mnuItem = sender as ToolStripMenuItem;
            if (mnuItem == null || mnuItem.Tag == null)
            {
                return;
            }

            int iSearchColIndex = Convert.ToInt32(mnuItem.Tag);
            SetSearchColumnIndex(iSearchColIndex);

            if (tmrSearch.Interval <= 0)
            { }
            else
            {
                if (txtSearch.Text.Length > 0)
                {
                    ShowMessage("Searching...", Color.Gray);
                    tmrSearch.Stop();
                    tmrSearch.Start();
                }
            }
        }
        /// <summary>
        /// Column 0 and the search column cannot be hidden; their item is re-checked because
        /// CheckOnClick has already cleared it. For other columns, the item's new check state
        /// decides visibility, the hidden list is kept sorted, and ColumnVisibilityChanged is set.
        /// </summary>
        private void ShowHideColumnMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mnuItem = sender as ToolStripMenuItem;
            if (mnuItem == null || mnuItem.Tag == null || vdgvex.ColumnCount == 0)
            {
                return;
            }

            int iColIndex = Convert.ToInt32(mnuItem.Tag);
            if (iColIndex <= 0 || iColIndex == SearchColIndex)
            {
                //Restrict to hide search column
                mnuItem.Checked = true;
                return;
            }
            else if (iColIndex > vdgvex.ColumnCount)
            {
                return;
            }

            if (mnuItem.Checked)
            {
                _lstCurrentHiddenColIndices.RemoveAll(index => index == iColIndex);
                vdgvex.Columns[iColIndex].Visible = true;
            }
            else
            {
                _lstCurrentHiddenColIndices.Add(iColIndex);
                _lstCurrentHiddenColIndices.Sort();
                vdgvex.Columns[iColIndex].Visible = false;
            }

            this.ColumnVisibilityChanged = true;
        }
        #endregion Menu Item Events

        #endregion Win Control Events

        #region Memory Related Internal Classes
        /// <summary>
        /// The single method the Cache uses to fetch rows: a page of rowsPerPage rows that starts
        /// after the first lowerPageBoundary rows in sort order.
        /// </summary>
        private interface IDataPageRetriever
        {
            DataTable SupplyPageOfData(int lowerPageBoundary, int rowsPerPage);
        }

        /// <summary>
        /// Owns one open SqlConnection and one SqlCommand that is reused for the schema, count and
        /// page queries. Dispose releases the adapter, the command and the connection.
        /// </summary>
        private class DataRetriever : IDataPageRetriever, IDisposable
        {
            #region Member Data
            private string _sConnectionString;
            private string _sWithASSQL;
            /// <summary>
            /// Raw SQL appended after WHERE in the count and page queries; empty means no filter.
            /// </summary>
            private string _sWhereClauseAliseField;
            private SqlCommand _sqlCmd;
            /// <summary>
            /// The schema and the column list are computed once per retriever and never refreshed;
            /// a changed query gets a new retriever through the full load that follows
            /// InitVirtualDataQuery.
            /// </summary>
            private DataColumnCollection _dccColumns;
            private string _sCommaSeparatedListOfColumnNamesValue;
            private string _sEscColumnToSortBy;
            private string _sEscIndexColumnName;
            /// <summary>
            /// -1 means no count is held, and RowCount then queries one.
            /// </summary>
            private int _iRowCountValue = -1;
            private SqlDataAdapter _sqldaAdapter;
            #endregion Member Data

            #region Constructors & Dispose
            /// <summary>
            /// Opens the connection at once, so a bad connection string or an unreachable server
            /// fails here, inside bgwInit.
            /// </summary>
            internal DataRetriever(string sConnectionString, string sSelectSQL, string sColumnNameToSortBy, string sIndexColumnName, SqlParameter[] sqlParameters)
            {
                _sConnectionString = sConnectionString;
                SqlConnection sqlConn = new SqlConnection(_sConnectionString);
                sqlConn.Open();
                _sqlCmd = sqlConn.CreateCommand();
                _sqldaAdapter = new SqlDataAdapter();

                _sWhereClauseAliseField = string.Empty;
                UpdateSQL(sSelectSQL, sColumnNameToSortBy, sIndexColumnName, sqlParameters);
            }

            /// <summary>
            /// Wraps the caller's select in a CTE named VW_TABLE, which every later query selects
            /// from. Example: "SELECT Id, Name FROM T" becomes WITH VW_TABLE AS ( SELECT Id, Name
            /// FROM T ). Empty sort or index names keep the previous escaped names instead of
            /// clearing them.
            /// </summary>
            internal void UpdateSQL(string sSelectSQL, string sColumnNameToSortBy, string sIndexColumnName, SqlParameter[] sqlParameters)
            {
                // The select's own parameters ride on the one command every later query uses.
                _sqlCmd.Parameters.Clear();
                if (sqlParameters != null)
                {
                    _sqlCmd.Parameters.AddRange(sqlParameters);
                }
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("WITH VW_TABLE  AS ");
                sb.AppendLine("( ");
                sb.AppendLine(sSelectSQL);
                sb.AppendLine(")");
                _sWithASSQL = sb.ToString();

                if (!string.IsNullOrEmpty(sColumnNameToSortBy))
                {
                    _sEscColumnToSortBy = string.Format("[{0}]", sColumnNameToSortBy);
                }

                if (!string.IsNullOrEmpty(sIndexColumnName))
                {
                    _sEscIndexColumnName = string.Format("[{0}]", sIndexColumnName);
                }
            }

            /// <summary>
            /// Setting a clause drops the held count, so the next RowCount or RefreshRowCount
            /// counts with the new filter.
            /// </summary>
            internal void SetWhereClauseOnAliseField(string sWhereClauseAliseField)
            {
                _sWhereClauseAliseField = sWhereClauseAliseField;
                _iRowCountValue = -1;
            }

            /// <summary>
            /// Counts the CTE's rows under the current filter. Any error, such as clause text the
            /// server rejects, is stored as a count of 0 rather than thrown.
            /// </summary>
            internal void RefreshRowCount()
            {
                try
                {
                    StringBuilder sb = new StringBuilder(_sWithASSQL);
                    sb.AppendLine("SELECT COUNT(*) AS Ctr FROM VW_TABLE");
                    if (!string.IsNullOrEmpty(_sWhereClauseAliseField))
                    {
                        sb.Append("WHERE ");
                        sb.AppendLine(_sWhereClauseAliseField);
                    }

                    _sqlCmd.CommandText = sb.ToString();
                    _iRowCountValue = (int)_sqlCmd.ExecuteScalar();
                }
                catch
                {
                    _iRowCountValue = 0;
                }
            }
            #endregion Constructors & Dispose

            internal int RowCount
            {
                get
                {
                    if (_iRowCountValue != -1)
                    {
                        return _iRowCountValue;
                    }

                    RefreshRowCount();
                    return _iRowCountValue;
                }
            }

            /// <summary>
            /// Reads the schema once with FillSchema, which returns column metadata without
            /// fetching rows, and keeps the collection for the life of the retriever.
            /// </summary>
            internal DataColumnCollection Columns
            {
                get
                {
                    if (_dccColumns != null)
                    {
                        return _dccColumns;
                    }

                    _sqlCmd.CommandText = _sWithASSQL + "SELECT * FROM VW_TABLE";

                    using (SqlDataAdapter sda = new SqlDataAdapter())
                    {
                        sda.SelectCommand = _sqlCmd;
                        using (DataTable dt = new DataTable())
                        {
                            dt.Locale = CultureInfo.InvariantCulture;
                            sda.FillSchema(dt, SchemaType.Source);
                            _dccColumns = dt.Columns;
                            return _dccColumns;
                        }
                    }
                }
            }

            /// <summary>
            /// Builds the bracketed column list once, for example "[Id], [Name]", so page queries
            /// name every column.
            /// </summary>
            private string CommaSeparatedListOfColumnNames
            {
                get
                {
                    if (_sCommaSeparatedListOfColumnNamesValue != null)
                    {
                        return _sCommaSeparatedListOfColumnNamesValue;
                    }

                    StringBuilder sb = new StringBuilder();
                    bool first = true;
                    foreach (DataColumn c in Columns)
                    {
                        if (!first)
                        {
                            sb.Append(", ");
                        }
                        sb.Append("[");
                        sb.Append(c.ColumnName);
                        sb.Append("]");
                        first = false;
                    }

                    _sCommaSeparatedListOfColumnNamesValue = sb.ToString();
                    return _sCommaSeparatedListOfColumnNamesValue;
                }
            }

            /// <summary>
            /// Pages by skipping the first iLowerPageBoundary index values in sort order with NOT
            /// IN, then taking the next iRowsPerPage rows. Example: boundary 100 with 50 rows
            /// selects the TOP 50 rows whose index is not among the first 100 indices under the
            /// same filter and order. With boundary 0 the subquery is TOP 0 and excludes nothing.
            /// Page boundaries line up only when index values are unique and non-null.
            /// </summary>
            public DataTable SupplyPageOfData(int iLowerPageBoundary, int iRowsPerPage)
            {
                // Missing index or sort names fall back to the first column, and the fallback is
                // stored for later pages.
                if (string.IsNullOrEmpty(_sEscIndexColumnName))
                {
                    _sEscIndexColumnName = string.Format("[{0}]", Columns[0].ColumnName);
                }

                if (string.IsNullOrEmpty(_sEscColumnToSortBy))
                {
                    _sEscColumnToSortBy = string.Format("[{0}]", Columns[0].ColumnName);
                }

                StringBuilder sb = new StringBuilder(_sWithASSQL);
                sb.AppendFormat("SELECT TOP {0} {1} FROM VW_TABLE \r\n", iRowsPerPage, CommaSeparatedListOfColumnNames);
                sb.AppendFormat("WHERE {0} NOT IN  \r\n", _sEscIndexColumnName);
                sb.AppendLine("(");
                if (!string.IsNullOrEmpty(_sWhereClauseAliseField))
                {
                    sb.AppendFormat("    SELECT TOP {0} {1} FROM VW_TABLE WHERE {2} ORDER BY {3} \r\n", iLowerPageBoundary, _sEscIndexColumnName, _sWhereClauseAliseField, _sEscColumnToSortBy);
                }
                else
                {
                    sb.AppendFormat("    SELECT TOP {0} {1} FROM VW_TABLE ORDER BY {2} \r\n", iLowerPageBoundary, _sEscIndexColumnName, _sEscColumnToSortBy);
                }
                sb.AppendLine(")");
                if (!string.IsNullOrEmpty(_sWhereClauseAliseField))
                {
                    sb.Append("AND ");
                    sb.AppendLine(_sWhereClauseAliseField);
                }
                sb.AppendFormat("ORDER BY {0} \r\n", _sEscColumnToSortBy);

                string sCmd = sb.ToString();

                _sqlCmd.CommandText = sCmd;
                _sqldaAdapter.SelectCommand = _sqlCmd;

                DataTable dtPageData = new DataTable();
                dtPageData.Locale = CultureInfo.InvariantCulture;
                _sqldaAdapter.Fill(dtPageData);
                return dtPageData;
            }

            /// <summary>
            /// Changes only the ORDER BY column; an empty name keeps the current one.
            /// </summary>
            internal void UpdateColumnToShortBy(string sColumnNameToSortBy)
            {
                if (!string.IsNullOrEmpty(sColumnNameToSortBy))
                {
                    _sEscColumnToSortBy = string.Format("[{0}]", sColumnNameToSortBy);
                }
            }

            /// <summary>
            /// Disposes the adapter, then the command and the connection it was created on; any
            /// exception during release is swallowed.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    if (_sqldaAdapter != null)
                    {
                        _sqldaAdapter.Dispose();
                    }
                    SqlConnection cn = null;
                    if (_sqlCmd != null)
                    {
                        cn = _sqlCmd.Connection;
                        _sqlCmd.Dispose();
                    }
                    if (cn != null)
                    {
                        cn.Dispose();
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Holds two pages of rows for the virtual grid. A miss fetches the page that contains the
        /// row and overwrites whichever slot is farther from it, so scrolling in one direction
        /// keeps the neighbouring page. ResetCache reloads pages 0 and 1, which a new filter or
        /// sort order needs.
        /// </summary>
        private class Cache
        {
            /// <summary>
            /// Records which absolute rows a fetched table holds, from LowestIndex to HighestIndex;
            /// the range is one full page wide even when the table holds fewer rows.
            /// </summary>
            internal struct DataPage
            {
                #region Member Data
                internal DataTable dtData;
                private int lowestIndexValue;
                private int highestIndexValue;
                #endregion Member Data

                #region Construction
                internal DataPage(DataTable dtData, int rowIndex, int rowsPerPage)
                {
                    this.dtData = dtData;
                    lowestIndexValue = MapToLowerBoundary(rowIndex, rowsPerPage);
                    highestIndexValue = MapToUpperBoundary(rowIndex, rowsPerPage);
                }
                #endregion Construction

                #region Internal Properties
                internal int LowestIndex
                {
                    get
                    {
                        return lowestIndexValue;
                    }
                }

                internal int HighestIndex
                {
                    get
                    {
                        return highestIndexValue;
                    }
                }
                #endregion Internal Properties

                #region Private Functions
                /// <summary>
                /// Rounds a row index down to the start of its page. Example with 50 rows per page:
                /// row 137 maps to 100, and the upper bound of its page is 149.
                /// </summary>
                internal static int MapToLowerBoundary(int rowIndex, int rowsPerPage)
                {
                    return (rowIndex / rowsPerPage) * rowsPerPage;
                }
                private static int MapToUpperBoundary(int rowIndex, int rowsPerPage)
                {
                    return MapToLowerBoundary(rowIndex, rowsPerPage) + rowsPerPage - 1;
                }
                #endregion Private Functions
            }
            #region Member Data
            /// <summary>
            /// Each Cache pages by the value it was constructed with and passes it to DataPage,
            /// so popups made with different page sizes do not disturb each other.
            /// </summary>
            private int RowsPerPage;
            private DataPage[] cachePages;
            private IDataPageRetriever dataSupply;
            #endregion Member Data

            #region Construction
            internal Cache(IDataPageRetriever dataSupplier, int rowsPerPage)
            {
                dataSupply = dataSupplier;
                RowsPerPage = rowsPerPage;
                LoadFirstTwoPages();
            }
            #endregion Construction

            #region Internal Functions
            /// <summary>
            /// Checks slot 0, then slot 1. The row inside a page is rowIndex % RowsPerPage, so row
            /// 137 is row 37 of the page starting at 100. The value comes back as text through
            /// ToString, so CellValueNeeded parses it again when formatting.
            /// </summary>
            private bool IfPageCached_ThenSetElement(int rowIndex, int columnIndex, ref string element)
            {
                if (IsRowCachedInPage(0, rowIndex))
                {
                    element = cachePages[0].dtData.Rows[rowIndex % RowsPerPage][columnIndex].ToString();
                    return true;
                }
                else if (IsRowCachedInPage(1, rowIndex))
                {
                    element = cachePages[1].dtData.Rows[rowIndex % RowsPerPage][columnIndex].ToString();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Fetches the page that holds the row, stores it in the slot GetIndexToUnusedPage
            /// picks, and reads the element through RetrieveElement, which now finds it. Example
            /// with rows 0-49 and 50-99 cached and row 120 requested: page 100-149 is fetched and
            /// replaces slot 0.
            /// </summary>
            private string RetrieveData_CacheIt_ThenReturnElement(int rowIndex, int columnIndex)
            {
                DataTable dtPageData = dataSupply.SupplyPageOfData(DataPage.MapToLowerBoundary(rowIndex, RowsPerPage), RowsPerPage);
                cachePages[GetIndexToUnusedPage(rowIndex)] = new DataPage(dtPageData, rowIndex, RowsPerPage);
                return RetrieveElement(rowIndex, columnIndex);
            }

            internal string RetrieveElement(int rowIndex, int columnIndex)
            {
                string element = null;
                if (IfPageCached_ThenSetElement(rowIndex, columnIndex, ref element))
                {
                    return element;
                }
                return RetrieveData_CacheIt_ThenReturnElement(rowIndex, columnIndex);
            }

            /// <summary>
            /// Fetches pages 0 and 1 again, synchronously, on the calling thread.
            /// </summary>
            internal void ResetCache()
            {
                LoadFirstTwoPages();
            }
            #endregion Internal Functions

            #region Private Functions
            /// <summary>
            /// With 50 rows per page, this loads rows 0-49 into slot 0 and rows 50-99 into slot 1;
            /// a short result just leaves fewer rows in a table.
            /// </summary>
            private void LoadFirstTwoPages()
            {
                cachePages = new DataPage[2] 
                {
                    new DataPage(dataSupply.SupplyPageOfData(DataPage.MapToLowerBoundary(0, RowsPerPage), RowsPerPage), 0, RowsPerPage),
                    new DataPage(dataSupply.SupplyPageOfData(DataPage.MapToLowerBoundary(RowsPerPage, RowsPerPage), RowsPerPage), RowsPerPage, RowsPerPage)
                };
            }

            /// <summary>
            /// Chooses the slot to overwrite. When the row lies above both pages, the slot whose
            /// highest index is farther below it is chosen: pages 0-49 and 50-99 with row 120 give
            /// distances 71 and 21, so slot 0. Otherwise, distances to each page's lowest index
            /// decide: pages 100-149 and 50-99 with row 10 give 90 and 40, so slot 0 again.
            /// </summary>
            private int GetIndexToUnusedPage(int rowIndex)
            {
                if (rowIndex > cachePages[0].HighestIndex && rowIndex > cachePages[1].HighestIndex)
                {
                    int diff0 = rowIndex - cachePages[0].HighestIndex;
                    int diff1 = rowIndex - cachePages[1].HighestIndex;
                    return diff0 < diff1 ? 1 : 0;
                }
                else
                {
                    int diff0 = cachePages[0].LowestIndex - rowIndex;
                    int diff1 = cachePages[1].LowestIndex - rowIndex;
                    return diff0 < diff1 ? 1 : 0;
                }
            }

            private bool IsRowCachedInPage(int pageNumber, int rowIndex)
            {
                return rowIndex <= cachePages[pageNumber].HighestIndex && rowIndex >= cachePages[pageNumber].LowestIndex;
            }
            #endregion Private Functions
        }
        #endregion Memory Related Internal Classes       
    }
}
