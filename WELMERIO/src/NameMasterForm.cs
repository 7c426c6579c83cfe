/*
 * Lists, adds, renames and deletes rows of a table given by table, ID and name column names, with
 * optional extra columns set up from caption specs. The constructor builds one control per extra
 * spec. Load then calls LoadNames, which fills the combo lookups and the list. Picking a name
 * stores its row in _drvEdit and copies its values into the controls. Save and Delete build
 * parameterised SQL and pass it to ExecuteCommand, which stores the returned ID and reloads.
 * _drvEdit is the shared state: null means the next save inserts, and a row means it updates that
 * row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Master of a table that holds an identity ID and a unique name (cost centers, units, store
    /// locations, party and product groups and categories): lists the names, adds, edits and deletes
    /// them. Further columns are given as "column|Caption"; a bol... column is a check box, a
    /// column given as "column|Caption|SELECT ID, Name ..." a list of that query, any other a
    /// text box.
    /// With bolAddOneRecordOnly it adds one name, closes with OK and gives its ID in LastSavedID.
    /// </summary>
    public class NameMasterForm : FormExtended
    {
        /// <summary>
        /// These names are formatted straight into the SQL text, while all values go in as
        /// parameters.
        /// </summary>
        private readonly string _sTable, _sIDColumn, _sNameColumn;
        /// <summary>
        /// In add-one mode, edit and delete are always off, whatever privileges are passed in.
        /// </summary>
        private readonly bool _bolAddOneRecordOnly, _bolEditAllowed, _bolDeleteAllowed;
        private long _lngLastSavedID;
        /// <summary>
        /// This is the row being edited; null means Save inserts a new row.
        /// </summary>
        private DataRowView _drvEdit;
        private ListBox lstNames;
        protected TextBox txtName;
        private Button cmdSave, cmdDelete, cmdNew;
        /// <summary>
        /// These two arrays are parallel: index i holds the column name and the control that edits
        /// it.
        /// </summary>
        private readonly string[] _sarrExtraColumns;
        private readonly Control[] _ctrlExtras;

        protected NameMasterForm(string sTitle, string sTable, string sIDColumn, string sNameColumn, bool bolAddOneRecordOnly,
            bool bolEditAllowed, bool bolDeleteAllowed, params string[] sarrExtraColumns)
        {
            // Each extra column adds one 28-pixel row, so two extras add 56 pixels to the form and
            // to the button tops.
            int iExtraHeight = 28 * sarrExtraColumns.Length;
            _sTable = sTable; _sIDColumn = sIDColumn; _sNameColumn = sNameColumn;
            _bolAddOneRecordOnly = bolAddOneRecordOnly;
            _bolEditAllowed = bolEditAllowed && !bolAddOneRecordOnly;
            _bolDeleteAllowed = bolDeleteAllowed && !bolAddOneRecordOnly;
            this.Text = sTitle;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 320 + iExtraHeight);
            this.MinimumSize = new Size(300, 200);
            this.KeyPreview = true;

            lstNames = new ListBox() { Location = new Point(10, 10), Size = new Size(340, 230), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                DisplayMember = "Name", ValueMember = "ID", Visible = !bolAddOneRecordOnly };
            txtName = new TextBox() { Location = new Point(10, 250), Width = 340, MaxLength = 255, Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            cmdNew = new Button() { Text = "&New", Location = new Point(10, 285), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Left, Visible = !bolAddOneRecordOnly };
            cmdSave = new Button() { Text = "&Save", Location = new Point(113, 285), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cmdDelete = new Button() { Text = "&Delete", Location = new Point(194, 285), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Enabled = false };
            Button cmdClose = new Button() { Text = "&Close", Location = new Point(275, 285), Width = 75, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            _sarrExtraColumns = new string[sarrExtraColumns.Length];
            _ctrlExtras = new Control[sarrExtraColumns.Length];
            for (int i = 0; i < sarrExtraColumns.Length; i++)
            {
                // Each spec needs at least "column|Caption"; a third part is the lookup query.
                string[] sarrPart = sarrExtraColumns[i].Split('|');
                _sarrExtraColumns[i] = sarrPart[0];
                // The first extra row sits at y=280 and the second at y=308, while the buttons
                // move down from 285 by the total extra height.
                int y = 280 + 28 * i;
                // The query is kept in Tag and only run in LoadNames, where it must return ID and
                // Name columns.
                if (sarrPart.Length > 2)
                    _ctrlExtras[i] = new ComboBox() { Location = new Point(110, y), Width = 240, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name",
                        ValueMember = "ID", Tag = sarrPart[2], Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
                else if (sarrPart[0].StartsWith("bol"))
                    _ctrlExtras[i] = new CheckBox() { Text = sarrPart[1], Location = new Point(110, y), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
                else
                    _ctrlExtras[i] = new TextBox() { Location = new Point(110, y), Width = 240, MaxLength = 255, Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
                // A check box shows its caption itself, so its label is hidden.
                this.Controls.Add(new Label() { Text = sarrPart[1], Location = new Point(10, y + 3), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left,
                    Visible = !(_ctrlExtras[i] is CheckBox) });
                this.Controls.Add(_ctrlExtras[i]);
            }
            foreach (Button cmd in new Button[] { cmdNew, cmdSave, cmdDelete, cmdClose })
                cmd.Top += iExtraHeight;
            // Add-one mode shrinks the form to 80 pixels high and moves the name box to the top,
            // since the list and New are hidden.
            if (bolAddOneRecordOnly)
            {
                this.ClientSize = new Size(360, 80);
                txtName.Location = new Point(10, 10);
                txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                cmdDelete.Visible = false;
            }
            lstNames.SelectedIndexChanged += new EventHandler(lstNames_SelectedIndexChanged);
            // Clearing _drvEdit makes the next Save an insert, and extra controls go back to their
            // defaults.
            cmdNew.Click += delegate { lstNames.ClearSelected(); _drvEdit = null; txtName.Clear(); SetExtraValues(null); txtName.Select(); };
            cmdSave.Click += new EventHandler(cmdSave_Click);
            cmdDelete.Click += new EventHandler(cmdDelete_Click);
            cmdClose.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { lstNames, txtName, cmdNew, cmdSave, cmdDelete, cmdClose });
            this.AcceptButton = cmdSave;
            this.CancelButton = cmdClose;
            // LoadNames runs only when the list is shown.
            this.Load += delegate { if (!_bolAddOneRecordOnly) LoadNames(); };
        }

        /// <summary>
        /// ID of the row last added, renamed or deleted.
        /// </summary>
        public long LastSavedID
        {
            get { return _lngLastSavedID; }
        }

        private void LoadNames()
        {
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                foreach (Control ctrl in _ctrlExtras)
                {
                    ComboBox cmb = ctrl as ComboBox;
                    // Each lookup is filled only once, so later reloads after saving keep the same
                    // choices.
                    if (cmb != null && cmb.DataSource == null)
                        cmb.DataSource = dbh.GetInitedDataTableObject(cmb.Tag.ToString(), true);
                }
                // With extras "bolA" and "vB", sExtra is ", bolA, vB". These columns are fetched
                // so SetExtraValues can read them from the list row.
                string sExtra = "";
                foreach (string sColumn in _sarrExtraColumns)
                    sExtra += ", " + sColumn;
                lstNames.DataSource = dbh.GetInitedDataTableObject(string.Format("SELECT {0} AS ID, {1} AS Name{3} FROM {2} ORDER BY {1}",
                    _sIDColumn, _sNameColumn, _sTable, sExtra), true);
                // After every reload nothing is selected and the fields are blank, so the form is
                // ready for a new entry.
                lstNames.ClearSelected();
                _drvEdit = null;
                txtName.Clear();
                SetExtraValues(null);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }

        private void lstNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the user's own choice of a name loads it; the list's automatic first selection
            // on binding does not.
            DataRowView drv = _drvEdit = lstNames.Focused ? lstNames.SelectedItem as DataRowView : null;
            if (drv != null)
            {
                txtName.Text = drv["Name"].ToString();
                SetExtraValues(drv);
            }
            // Save stays on for a new entry, but editing an existing row needs the edit right;
            // Delete needs both a chosen row and the delete right.
            cmdSave.Enabled = drv == null || _bolEditAllowed;
            cmdDelete.Enabled = drv != null && _bolDeleteAllowed;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The name is trimmed, so a name of only spaces is rejected.
            string sName = txtName.Text.Trim();
            if (sName.Length == 0)
            {
                Msg.ShowWarning("Please enter the name");
                txtName.Select();
                return;
            }
            DataRowView drv = _drvEdit;
            SqlCommand cmd = new SqlCommand();
            cmd.Parameters.Add("@vName", SqlDbType.NVarChar, 255).Value = sName;
            string sInsertColumns = "", sInsertValues = "", sUpdate = "";
            // Each extra column i gets the parameter @p{i}: a Bit for a check box, a BigInt for a
            // lookup (DBNull when nothing is chosen), or trimmed NVarChar text.
            for (int i = 0; i < _sarrExtraColumns.Length; i++)
            {
                CheckBox chk = _ctrlExtras[i] as CheckBox;
                ComboBox cmb = _ctrlExtras[i] as ComboBox;
                if (chk != null)
                    cmd.Parameters.Add("@p" + i, SqlDbType.Bit).Value = chk.Checked;
                else if (cmb != null)
                    cmd.Parameters.Add("@p" + i, SqlDbType.BigInt).Value = cmb.SelectedValue ?? DBNull.Value;
                else
                    cmd.Parameters.Add("@p" + i, SqlDbType.NVarChar, 255).Value = _ctrlExtras[i].Text.Trim();
                // With one extra column "bolA", this gives "INSERT ... (name, bolA) VALUES
                // (@vName, @p0)" or "UPDATE ... SET name = @vName, bolA = @p0".
                sInsertColumns += ", " + _sarrExtraColumns[i];
                sInsertValues += ", @p" + i;
                sUpdate += ", " + _sarrExtraColumns[i] + " = @p" + i;
            }
            if (drv == null)
            {
                // SCOPE_IDENTITY returns the new identity value as the scalar that ExecuteCommand
                // stores in LastSavedID.
                cmd.CommandText = string.Format("INSERT INTO {0} ({1}{2}) VALUES (@vName{3}); SELECT SCOPE_IDENTITY();", _sTable, _sNameColumn, sInsertColumns, sInsertValues);
            }
            else
            {
                // The update returns its own ID, so LastSavedID is set the same way as for an
                // insert.
                cmd.CommandText = string.Format("UPDATE {0} SET {1} = @vName{3} WHERE {2} = @iID; SELECT @iID;", _sTable, _sNameColumn, _sIDColumn, sUpdate);
                cmd.Parameters.Add("@iID", SqlDbType.BigInt).Value = Convert.ToInt64(drv["ID"]);
            }
            // The form closes with OK in add-one mode only when the command succeeded.
            if (ExecuteCommand(cmd) && _bolAddOneRecordOnly)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            DataRowView drv = _drvEdit;
            // Button2 makes No the default answer.
            if (drv == null || Msg.AskQuestion("Are you sure to delete " + drv["Name"] + "?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // The deleted ID is selected back, so LastSavedID ends up as that ID.
            SqlCommand cmd = new SqlCommand(string.Format("DELETE FROM {0} WHERE {1} = @iID; SELECT @iID;", _sTable, _sIDColumn));
            cmd.Parameters.Add("@iID", SqlDbType.BigInt).Value = Convert.ToInt64(drv["ID"]);
            ExecuteCommand(cmd);
        }

        private void SetExtraValues(DataRowView drv)
        {
            for (int i = 0; i < _sarrExtraColumns.Length; i++)
            {
                // When there is no row, DBNull gives the defaults: unchecked, the first lookup
                // item (or none if the list is empty), and empty text, because DBNull prints as an
                // empty string.
                object obj = drv == null ? DBNull.Value : drv[_sarrExtraColumns[i]];
                CheckBox chk = _ctrlExtras[i] as CheckBox;
                ComboBox cmb = _ctrlExtras[i] as ComboBox;
                if (chk != null)
                    chk.Checked = obj != DBNull.Value && Convert.ToBoolean(obj);
                else if (cmb != null)
                {
                    if (obj == DBNull.Value) cmb.SelectedIndex = cmb.Items.Count > 0 ? 0 : -1;
                    else cmb.SelectedValue = obj;
                }
                else
                    _ctrlExtras[i].Text = obj.ToString();
            }
        }

        /// <summary>
        /// Runs the command as a scalar and returns true on success. A SqlException shows a warning
        /// made readable by DBH.GetUserFriendlySQLError, and any other error shows its message;
        /// both return false and leave LastSavedID unchanged.
        /// </summary>
        private bool ExecuteCommand(SqlCommand cmd)
        {
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                _lngLastSavedID = Convert.ToInt64(dbh.ExecuteScalarObject(cmd));
                // The reload also clears _drvEdit and the fields after every successful save or
                // delete.
                if (!_bolAddOneRecordOnly) LoadNames();
                return true;
            }
            catch (SqlException ex)
            {
                bool bolReInit;
                Msg.ShowWarning(DBH.GetUserFriendlySQLError(ex, out bolReInit));
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                return false;
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }
    }
}
