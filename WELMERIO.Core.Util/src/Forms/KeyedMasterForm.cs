/*
 * Edits one table's rows for a layout picked by key columns: a subclass passes the table, the top
 * keys, the grid columns, the columns that stay NULL and an optional row key, and may set
 * FixedValues and AfterSaveSQL. On load each top key gets a combo filled from its lookup SQL, and
 * each grid column becomes a list, check or text column. Any change in a combo reloads the grid.
 * BuildWhere turns the current selection into one WHERE clause, which the load's SELECT and the
 * save's DELETE both use. The save then inserts the grid's rows with the same keys, converted to
 * the types of the last loaded rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Core.Util.Forms
{
    /// <summary>
    /// Shared body of the rate, tax and discount-scheme masters. Each keeps its rules in one table,
    /// one layout (mode) a set of key columns: the keys picked at the top select the rows, the grid
    /// holds the rows (its own key column, e.g. the product, plus the values); the table's other key
    /// columns stay NULL for the layout. Save replaces the selected rows in one transaction. The grid
    /// holds its rows itself (as the document grids do, list cells as MyItem), not bound to the table.
    /// </summary>
    public class KeyedMasterForm : FormExtended
    {
        /// <summary>
        /// A column of the table. LookupSQL gives (Name, ID) rows for an ID column; Items a fixed
        /// list of texts.
        /// </summary>
        public sealed class MasterColumn
        {
            public string Caption, DBColumn, LookupSQL;
            public string[] Items;

            public MasterColumn(string sCaption, string sDBColumn, string sLookupSQL = null, string[] sarrItems = null)
            {
                Caption = sCaption; DBColumn = sDBColumn; LookupSQL = sLookupSQL; Items = sarrItems;
            }
        }

        /// <summary>
        /// Each lookup query returns a Name column and an ID column. Form_Load binds the combos'
        /// DisplayMember and ValueMember to these names and reads list items from them.
        /// </summary>
        protected const string PartySQL = "SELECT Ledger AS Name, ID FROM VW_Party WHERE ID > 0 ORDER BY 1";
        protected const string PartyGroupSQL = "SELECT vPartyPGroupName AS Name, iPartyPGroupID AS ID FROM PartyPGroup ORDER BY 1";
        protected const string PartyCategorySQL = "SELECT vPartySGroupName AS Name, iPartySGroupID AS ID FROM PartySGroup ORDER BY 1";
        protected const string ProductSQL = "SELECT vItemFullName AS Name, iItemCode AS ID FROM Items ORDER BY 1";
        protected const string ProductGroupSQL = "SELECT vPGroupName AS Name, iPGroupCode AS ID FROM PGroup ORDER BY 1";
        protected const string ProductCategorySQL = "SELECT vSGroupName AS Name, iSGroupCode AS ID FROM SGroup ORDER BY 1";
        protected const string ServicePlaceSQL = "SELECT vPlace AS Name, iID AS ID FROM ServicePlace ORDER BY 1";

        private readonly string _sTableName;
        private readonly MasterColumn[] _arrTopKeys;
        private readonly MasterColumn[] _arrGridColumns;
        /// <summary>
        /// Columns that must be NULL for this layout: each adds an IS NULL test to the WHERE clause
        /// and is left out of the INSERT.
        /// </summary>
        private readonly string[] _sarrNullColumns;
        /// <summary>
        /// When this is set, only rows with a value in this column are loaded or saved. When it is
        /// null, any grid row with at least one non-blank value is kept.
        /// </summary>
        private readonly string _sRowKeyColumn;
        /// <summary>
        /// Columns every row of the form has with one value (selected by and written with it).
        /// </summary>
        protected readonly Dictionary<string, object> FixedValues = new Dictionary<string, object>();
        /// <summary>
        /// SQL run in the save transaction after the rows are written (e.g. a balance update).
        /// </summary>
        protected string AfterSaveSQL;
        private readonly List<ComboBox> _lstKeyCombos = new List<ComboBox>();
        private readonly RDataGridView dgvGrid;
        /// <summary>
        /// The rows last loaded: their column types are the types the grid's values are saved as.
        /// </summary>
        private DataTable _dtRows;

        /// <param name="sRowKeyColumn">the grid's own key column (rows without it are not kept), or null</param>
        protected KeyedMasterForm(string sTitle, string sTableName, MasterColumn[] arrTopKeys, MasterColumn[] arrGridColumns,
            string[] sarrNullColumns, string sRowKeyColumn)
        {
            _sTableName = sTableName;
            _arrTopKeys = arrTopKeys;
            _arrGridColumns = arrGridColumns;
            _sarrNullColumns = sarrNullColumns;
            _sRowKeyColumn = sRowKeyColumn;
            this.Text = sTitle;
            this.Size = new System.Drawing.Size(800, 500);
            // Lets the form see Escape before the focused control does, for the KeyDown handler at
            // the end of the constructor.
            this.KeyPreview = true;

            TableLayoutPanel tlpTop = new TableLayoutPanel() { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            foreach (MasterColumn mcKey in arrTopKeys)
            {
                ComboBox cmbKey = new ComboBox()
                {
                    Dock = DockStyle.Fill,
                    DropDownStyle = ComboBoxStyle.DropDownList,
                    AutoCompleteMode = AutoCompleteMode.SuggestAppend,
                    AutoCompleteSource = AutoCompleteSource.ListItems
                };
                tlpTop.Controls.Add(new Label() { Text = mcKey.Caption, AutoSize = true, Anchor = AnchorStyles.Left });
                tlpTop.Controls.Add(cmbKey);
                _lstKeyCombos.Add(cmbKey);
            }

            dgvGrid = new RDataGridView() { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // Without a handler, the grid shows its own error dialog for a value a cell cannot
            // show or take; with this handler nothing is raised.
            dgvGrid.DataError += (s, e) => { e.ThrowException = false; };

            FlowLayoutPanel flpBottom = new FlowLayoutPanel() { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cmdClose = new Button() { Text = "&Close", AutoSize = true };
            Button cmdSave = new Button() { Text = "&Save", AutoSize = true };
            cmdClose.Click += (s, e) => this.Close();
            cmdSave.Click += cmdSave_Click;
            flpBottom.Controls.Add(cmdClose);
            flpBottom.Controls.Add(cmdSave);

            // The filling grid is added first so it docks last and takes the space left between
            // the top and bottom panels.
            this.Controls.Add(dgvGrid);
            this.Controls.Add(flpBottom);
            this.Controls.Add(tlpTop);
            this.Load += Form_Load;
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) this.Close(); };
        }

        private static DataTable GetLookup(DBH dbh, string sSQL)
        {
            return dbh.GetInitedDataTableObject(sSQL, true);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // One connection serves every lookup of the form.
                using (DBH dbh = new DBH(true))
                {
                    for (int i = 0; i < _arrTopKeys.Length; i++)
                    {
                        _lstKeyCombos[i].DisplayMember = "Name";
                        _lstKeyCombos[i].ValueMember = "ID";
                        _lstKeyCombos[i].DataSource = GetLookup(dbh, _arrTopKeys[i].LookupSQL);
                        // The handler is attached only after the DataSource is set, so binding the
                        // lists does not reload the grid once per combo. The single load runs
                        // after the loops.
                        _lstKeyCombos[i].SelectedIndexChanged += (s, ev) => LoadCurrentData();
                    }
                    foreach (MasterColumn mc in _arrGridColumns)
                    {
                        // Grid columns are added in _arrGridColumns order, so grid column i,
                        // master column i and column i of the loaded SELECT all line up. Load and
                        // save both rely on this by index.
                        DataGridViewColumn col;
                        if (mc.LookupSQL != null || mc.Items != null)
                        {
                            DataGridViewComboBoxColumn cmbCol = new DataGridViewComboBoxColumn();
                            if (mc.LookupSQL != null)
                            {
                                foreach (DataRow drItem in GetLookup(dbh, mc.LookupSQL).Rows)
                                    cmbCol.Items.Add(new MyItem(Convert.ToString(drItem["Name"]), Convert.ToInt64(drItem["ID"])));
                            }
                            else
                            {
                                foreach (string sItem in mc.Items)
                                    cmbCol.Items.Add(new MyItem(sItem));
                            }
                            col = cmbCol;
                        }
                        else if (mc.DBColumn.StartsWith("bol"))
                        {
                            col = new DataGridViewCheckBoxColumn();
                        }
                        else
                        {
                            col = new DataGridViewTextBoxColumn();
                        }
                        col.HeaderText = mc.Caption;
                        dgvGrid.Columns.Add(col);
                    }
                }
                LoadCurrentData();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// The WHERE clause of the current selection; false while a top key is unselected.
        /// </summary>
        private bool BuildWhere(SqlCommand cmd, StringBuilder sbWhere)
        {
            // 1 = 1 lets every following condition start with AND, even for a layout with no keys.
            // For example, keys iPartyLedgerID and iItemCode with iPartySGroupID left NULL give
            // WHERE 1 = 1 AND iPartyLedgerID = @k0 AND iItemCode = @k1 AND iPartySGroupID IS NULL.
            sbWhere.Append(" WHERE 1 = 1");
            for (int i = 0; i < _arrTopKeys.Length; i++)
            {
                // An unselected combo stops here, such as one whose lookup returned no rows. The
                // caller then drops the half-built clause and its parameters.
                if (_lstKeyCombos[i].SelectedValue == null) return false;
                sbWhere.AppendFormat(" AND {0} = @k{1}", _arrTopKeys[i].DBColumn, i);
                cmd.Parameters.Add("@k" + i, SqlDbType.BigInt).Value = Convert.ToInt64(_lstKeyCombos[i].SelectedValue);
            }
            int iFixed = 0;
            // Fixed values are numbered @f0, @f1 in dictionary order. The save's INSERT numbers
            // them by walking Keys and then Values, which enumerate in matching order.
            foreach (KeyValuePair<string, object> kvFixed in FixedValues)
            {
                sbWhere.AppendFormat(" AND {0} = @f{1}", kvFixed.Key, iFixed);
                cmd.Parameters.AddWithValue("@f" + iFixed++, kvFixed.Value);
            }
            foreach (string sNull in _sarrNullColumns)
            {
                sbWhere.AppendFormat(" AND {0} IS NULL", sNull);
            }
            if (_sRowKeyColumn != null)
            {
                sbWhere.AppendFormat(" AND {0} IS NOT NULL", _sRowKeyColumn);
            }
            return true;
        }

        private void LoadCurrentData()
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                StringBuilder sbWhere = new StringBuilder();
                // The grid is cleared first, so an incomplete selection leaves it empty as well as
                // disabled.
                dgvGrid.Rows.Clear();
                dgvGrid.Enabled = BuildWhere(cmd, sbWhere);
                if (!dgvGrid.Enabled) return;
                List<string> lstCols = new List<string>();
                foreach (MasterColumn mc in _arrGridColumns) lstCols.Add(mc.DBColumn);
                // The SELECT lists the grid columns in grid order, so dr[i] below belongs in grid
                // column i.
                cmd.CommandText = "SELECT " + string.Join(", ", lstCols) + " FROM " + _sTableName + sbWhere;
                using (DBH dbh = new DBH(true))
                {
                    // _dtRows is kept after the load because the save converts each cell to the
                    // DataType of its column here.
                    _dtRows = dbh.GetInitedDataTableObject(cmd, true);
                }
                foreach (DataRow dr in _dtRows.Rows)
                {
                    int iRow = dgvGrid.Rows.Add();
                    for (int i = 0; i < _arrGridColumns.Length; i++)
                        dgvGrid[i, iRow].Value = ToCellValue(dgvGrid.Columns[i] as DataGridViewComboBoxColumn, dr[i]);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// A table value as the grid shows it: the list item with that ID (or text), a date as its short date.
        /// </summary>
        private static object ToCellValue(DataGridViewComboBoxColumn cmbCol, object oValue)
        {
            // A DateTime becomes its short-date text in the current culture, and ToDBValue parses
            // it back with the same culture. Any other value goes in unchanged.
            if (cmbCol == null)
                return oValue is DateTime ? ((DateTime)oValue).ToString("d", Application.CurrentCulture) : oValue;
            foreach (MyItem itm in cmbCol.Items)
            {
                // An item with an ID (MyLong >= 0) matches on its ID's text; other items match on
                // their own text. For example, a stored 42 matches the item whose MyLong is 42. A
                // value that matches no item leaves the cell null.
                if ((itm.MyLong >= 0 ? itm.MyLong.ToString() : itm.ToString()) == Convert.ToString(oValue)) return itm;
            }
            return null;
        }

        /// <summary>
        /// A grid value as the table's column type takes it: a list item's ID (or text); blank is NULL.
        /// A list cell holds the item picked, or under Mono its text: either is matched by its text.
        /// </summary>
        private static object ToDBValue(DataGridViewComboBoxColumn cmbCol, object oValue, Type tCol)
        {
            if (cmbCol != null)
            {
                foreach (MyItem itm in cmbCol.Items)
                {
                    // The item gives back its ID as a long when it has one, and its text
                    // otherwise. No match, including a blank cell, is saved as NULL.
                    if (itm.ToString() == Convert.ToString(oValue)) return itm.MyLong >= 0 ? (object)itm.MyLong : itm.ToString();
                }
                return DBNull.Value;
            }
            // Null, DBNull and whitespace-only text all become NULL, so clearing a cell stores
            // NULL instead of failing the conversion below.
            if (oValue == null || oValue == DBNull.Value || Convert.ToString(oValue).Trim().Length == 0) return DBNull.Value;
            // Text typed into a cell is converted to the loaded column's type, e.g. "12.5" to a
            // double. Text that does not convert throws, and the save's catch shows the message
            // before any command runs.
            return Convert.ChangeType(oValue, tCol, Application.CurrentCulture);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell being edited, so a value still in its editor is saved too.
                dgvGrid.EndEdit();
                SqlCommand cmdDelete = new SqlCommand();
                StringBuilder sbWhere = new StringBuilder();
                // _dtRows is null until a load has succeeded; without it there are no column types
                // to convert the cells to.
                if (_dtRows == null || !BuildWhere(cmdDelete, sbWhere))
                {
                    Msg.ShowWarning("Please select the " + (_arrTopKeys.Length > 0 ? _arrTopKeys[0].Caption : "data") + " first");
                    return;
                }
                // The DELETE reuses the load's WHERE clause and parameters, so it removes exactly
                // the rows the grid was built from: same keys, same fixed values, same NULL
                // columns.
                cmdDelete.CommandText = "DELETE FROM " + _sTableName + sbWhere;
                List<SqlCommand> lstCmds = new List<SqlCommand>() { cmdDelete };

                List<string> lstCols = new List<string>();
                List<string> lstParams = new List<string>();
                for (int i = 0; i < _arrTopKeys.Length; i++) { lstCols.Add(_arrTopKeys[i].DBColumn); lstParams.Add("@k" + i); }
                for (int i = 0; i < _arrGridColumns.Length; i++) { lstCols.Add(_arrGridColumns[i].DBColumn); lstParams.Add("@v" + i); }
                int iFixed = 0;
                foreach (string sFixed in FixedValues.Keys) { lstCols.Add(sFixed); lstParams.Add("@f" + iFixed++); }
                // The NULL columns are not in the INSERT, so new rows get NULL there unless the
                // table gives those columns a default.
                string sInsert = "INSERT INTO " + _sTableName + " (" + string.Join(", ", lstCols) + ") VALUES (" + string.Join(", ", lstParams) + ")";

                for (int iRow = 0; iRow < dgvGrid.Rows.Count; iRow++)
                {
                    // The grid's empty entry row is never saved.
                    if (dgvGrid.Rows[iRow].IsNewRow) continue;
                    object[] oarrValues = new object[_arrGridColumns.Length];
                    bool bolKept = false;
                    for (int i = 0; i < _arrGridColumns.Length; i++)
                    {
                        oarrValues[i] = ToDBValue(dgvGrid.Columns[i] as DataGridViewComboBoxColumn, dgvGrid[i, iRow].Value, _dtRows.Columns[i].DataType);
                        // With a row key, only that column decides: a row is kept when its key is
                        // not NULL. Without one, any non-NULL value keeps the row, so a row whose
                        // cells are all blank is dropped.
                        if (oarrValues[i] != DBNull.Value && (_sRowKeyColumn == null || _arrGridColumns[i].DBColumn == _sRowKeyColumn)) bolKept = true;
                    }
                    if (!bolKept) continue;
                    // Each row gets its own command because its parameter values differ; all the
                    // commands share one statement text.
                    SqlCommand cmdInsert = new SqlCommand(sInsert);
                    for (int i = 0; i < _arrTopKeys.Length; i++)
                        cmdInsert.Parameters.AddWithValue("@k" + i, Convert.ToInt64(_lstKeyCombos[i].SelectedValue));
                    iFixed = 0;
                    foreach (object oFixed in FixedValues.Values)
                        cmdInsert.Parameters.AddWithValue("@f" + iFixed++, oFixed);
                    for (int i = 0; i < _arrGridColumns.Length; i++)
                    {
                        // The parameter takes the column's own type, so a NULL is sent as a NULL of that type.
                        Type tCol = _dtRows.Columns[_arrGridColumns[i].DBColumn].DataType;
                        // Other types, such as int or decimal, are sent as NVarChar and left to
                        // the server to convert.
                        SqlDbType sdt = tCol == typeof(long) ? SqlDbType.BigInt : tCol == typeof(double) ? SqlDbType.Float
                            : tCol == typeof(DateTime) ? SqlDbType.DateTime : tCol == typeof(bool) ? SqlDbType.Bit : SqlDbType.NVarChar;
                        cmdInsert.Parameters.Add("@v" + i, sdt).Value = oarrValues[i];
                    }
                    lstCmds.Add(cmdInsert);
                }
                // Added last, so it runs after the DELETE and every INSERT.
                if (AfterSaveSQL != null)
                    lstCmds.Add(new SqlCommand(AfterSaveSQL));

                using (DBH dbh = new DBH(true))
                {
                    dbh.ExecuteNonQueriesInTransaction(lstCmds.ToArray(), true);
                }
                Msg.ShowInfo("Data saved successfully");
                // Reloads so the grid shows the rows as stored, with list values matched back to
                // their items.
                LoadCurrentData();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }
    }
}
