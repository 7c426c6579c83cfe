/*
 * Builds its layout in code: a ledger grid beside a table of captioned fields. Both the type list
 * and the grid are narrowed by one SQL filter, made once in the constructor, whose values sit in a
 * parameter list copied into each query. Form_Load fills the type list, lets a derived form load
 * its own lists, then, outside single-add mode, fills the grid and clears the entry. Choosing a
 * grid row sets _lngEditLedgerID, which decides whether Save inserts or updates. Saves and deletes
 * reload the grid and clear the entry, unless single-add mode closes the form first. Derived forms
 * hook in through AddField and the four virtual members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// What the ledger and the party master share: the list of the ledgers (GLedger rows, not
    /// agents) whose type passes the form's type filter, adding, editing and deleting one with its
    /// type (LedgerType, listed in the caller's order), signed opening balance (positive on the
    /// type's own Dr/Cr side), description and suspension, plus the further GLedger columns a
    /// derived form adds. With bolAddOneRecordOnly it adds one ledger, closes with OK and gives the
    /// new ID in LastSavedID.
    /// </summary>
    public class LedgerMasterBase : FormExtended
    {
        /// <summary>
        /// Order of the ledger types in the type list; the first one is the default for a new ledger.
        /// </summary>
        public enum LedgerTypeOrder { BY_vTypeName_ASC, BY_vLedgerNature_ASC, BY_vLedgerNature_DESC, BY_vDrCr_ASC }

        /// <summary>
        /// Edit and delete are forced off in single-add mode whatever the caller passes; the
        /// opening-balance switch is kept as given in both modes.
        /// </summary>
        private readonly bool _bolAddOneRecordOnly, _bolEditAllowed, _bolDeleteAllowed, _bolEditOpeningAllowed;
        private readonly string _sTypeFilter, _sTypeOrder;
        private readonly List<SqlParameter> _lstTypeFilterParams = new List<SqlParameter>();
        private long _lngLastSavedID;
        /// <summary>
        /// Zero means the entry is a new ledger. Any other value is the GLedger row being edited;
        /// it is set only by choosing a grid row and reset by ClearEntry.
        /// </summary>
        private long _lngEditLedgerID;
        private DataGridView dgvLedgers;
        private TextBox txtLedgerName, txtOpening, txtDescription;
        private ComboBox cmbLedgerType;
        private CheckBox chkSuspended;
        private Button cmdSave, cmdDelete;
        /// <summary>
        /// Derived forms add their own inputs here through AddField. They land below the base
        /// fields because the base constructor adds its fields first.
        /// </summary>
        protected readonly TableLayoutPanel tlpFields;

        protected LedgerMasterBase(string sTitle, bool bolAddOneRecordOnly, string[] sarrNatures, string[] sarrTypes, LedgerTypeOrder ltoOrder,
            bool bolParty, bool bolEditAllowed, bool bolDeleteAllowed, bool bolEditOpeningAllowed)
        {
            _bolAddOneRecordOnly = bolAddOneRecordOnly;
            _bolEditAllowed = bolEditAllowed && !bolAddOneRecordOnly;
            _bolDeleteAllowed = bolDeleteAllowed && !bolAddOneRecordOnly;
            _bolEditOpeningAllowed = bolEditOpeningAllowed;

            // Party ledgers are those of the Sundry Debtors and Sundry Creditors natures, every
            // other ledger belongs to the ledger master. The caller's natures (or group names) and
            // type names narrow the list further.
            StringBuilder sbFilter = new StringBuilder(bolParty
                ? "(LT.vLedgerNature IN (N'Sundry Debtors', N'Sundry Creditors'))"
                : "(LT.vLedgerNature NOT IN (N'Sundry Debtors', N'Sundry Creditors'))");
            // The natures are bound twice so each value can match either a nature or a group name;
            // two values give IN (@N0, @N1) and IN (@G0, @G1).
            if (sarrNatures != null && sarrNatures.Length > 0)
                sbFilter.Append(" AND (LT.vLedgerNature IN (" + AddFilterParams("@N", sarrNatures) + ") OR LT.vGroupName IN (" + AddFilterParams("@G", sarrNatures) + "))");
            if (sarrTypes != null && sarrTypes.Length > 0)
                sbFilter.Append(" AND (LT.vTypeName IN (" + AddFilterParams("@T", sarrTypes) + "))");
            _sTypeFilter = sbFilter.ToString();
            // Every order ends with the type name to settle ties; BY_vTypeName_ASC takes the
            // default branch.
            switch (ltoOrder)
            {
                case LedgerTypeOrder.BY_vLedgerNature_ASC: _sTypeOrder = "LT.vLedgerNature ASC, LT.vTypeName ASC"; break;
                case LedgerTypeOrder.BY_vLedgerNature_DESC: _sTypeOrder = "LT.vLedgerNature DESC, LT.vTypeName ASC"; break;
                case LedgerTypeOrder.BY_vDrCr_ASC: _sTypeOrder = "LT.vDrCr ASC, LT.vTypeName ASC"; break;
                default: _sTypeOrder = "LT.vTypeName ASC"; break;
            }

            this.Text = sTitle;
            this.StartPosition = FormStartPosition.CenterParent;
            this.KeyPreview = true;
            this.ClientSize = bolAddOneRecordOnly ? new Size(460, 360) : new Size(760, 480);

            tlpFields = new TableLayoutPanel() { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(5) };
            tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            txtLedgerName = (TextBox)AddField("Ledger Name", new TextBox() { MaxLength = 255 });
            cmbLedgerType = (ComboBox)AddField("Ledger Type", new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "vTypeName", ValueMember = "iLedgerTypeID" });
            // When opening edits are not allowed the box stays disabled, but its text is still
            // parsed and saved: 0 for a new ledger, the stored opening for a selected one.
            txtOpening = (TextBox)AddField("Opening Balance", new TextBox() { Text = "0", TextAlign = HorizontalAlignment.Right, Enabled = bolEditOpeningAllowed });
            txtDescription = (TextBox)AddField("Description", new TextBox() { MaxLength = 255 });
            // An empty caption keeps the check box in the input column with the other inputs.
            chkSuspended = (CheckBox)AddField("", new CheckBox() { Text = "Suspended" });

            // In single-add mode the grid is hidden and the fields fill the form; otherwise they
            // take a 400-pixel strip on the right.
            Panel panFields = new Panel() { Dock = bolAddOneRecordOnly ? DockStyle.Fill : DockStyle.Right, Width = 400, AutoScroll = true };
            panFields.Controls.Add(tlpFields);
            FlowLayoutPanel flpButtons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            Button cmdClose = new Button() { Text = "&Close", DialogResult = DialogResult.Cancel };
            cmdDelete = new Button() { Text = "&Delete", Enabled = false, Visible = !bolAddOneRecordOnly };
            cmdSave = new Button() { Text = "&Save" };
            Button cmdNew = new Button() { Text = "&New", Visible = !bolAddOneRecordOnly };
            // With right-to-left flow, Close sits at the right edge, followed leftwards by Delete,
            // Save and New.
            flpButtons.Controls.AddRange(new Control[] { cmdClose, cmdDelete, cmdSave, cmdNew });
            dgvLedgers = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false,
                Visible = !bolAddOneRecordOnly };
            this.Controls.AddRange(new Control[] { dgvLedgers, panFields, flpButtons });

            // New only resets the entry to add mode; it does not reload the grid.
            cmdNew.Click += delegate { ClearEntry(); txtLedgerName.Select(); };
            cmdClose.Click += delegate { this.Close(); };
            cmdSave.Click += new EventHandler(cmdSave_Click);
            cmdDelete.Click += new EventHandler(cmdDelete_Click);
            dgvLedgers.SelectionChanged += new EventHandler(dgvLedgers_SelectionChanged);
            this.AcceptButton = cmdSave;
            this.CancelButton = cmdClose;
            // Lists load on Load, which comes after a derived constructor has finished adding its
            // fields, so LoadExtraLists and SetExtraColumnValues find them built.
            this.Load += new EventHandler(Form_Load);
        }

        private string AddFilterParams(string sPrefix, string[] sarrValues)
        {
            string[] sarrNames = new string[sarrValues.Length];
            for (int i = 0; i < sarrValues.Length; i++)
            {
                // Prefix @T with two values adds @T0 and @T1 to the shared list and returns "@T0,
                // @T1" for an IN list.
                sarrNames[i] = sPrefix + i;
                _lstTypeFilterParams.Add(new SqlParameter(sarrNames[i], SqlDbType.NVarChar, 255) { Value = sarrValues[i] });
            }
            return string.Join(", ", sarrNames);
        }

        private SqlCommand GetTypeFilteredCommand(string sSQL)
        {
            SqlCommand cmd = new SqlCommand(sSQL);
            // Copies are made because one SqlParameter can belong to only one command's parameter
            // collection; the stored list itself is never attached to a command.
            foreach (SqlParameter prm in _lstTypeFilterParams)
                cmd.Parameters.Add(new SqlParameter(prm.ParameterName, prm.SqlDbType, prm.Size) { Value = prm.Value });
            return cmd;
        }

        /// <summary>
        /// Adds a captioned input to the field table and returns it.
        /// </summary>
        protected Control AddField(string sCaption, Control ctrl)
        {
            ctrl.Dock = DockStyle.Fill;
            // Each call adds one table row, with the caption in column 0 and the input, docked to
            // fill its cell, in column 1.
            tlpFields.RowCount++;
            tlpFields.Controls.Add(new Label() { Text = sCaption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, tlpFields.RowCount - 1);
            tlpFields.Controls.Add(ctrl, 1, tlpFields.RowCount - 1);
            return ctrl;
        }

        /// <summary>
        /// The ledger name typed in the form (callers preset it with the text searched for).
        /// </summary>
        public string LedgerName
        {
            get { return txtLedgerName.Text; }
            set { txtLedgerName.Text = value; }
        }

        /// <summary>
        /// ID of the ledger last added, edited or deleted.
        /// </summary>
        public long LastSavedID
        {
            // Stays zero until a save or delete succeeds; in single-add mode, after an OK result,
            // it is the new ledger's ID.
            get { return _lngLastSavedID; }
        }

        /// <summary>
        /// Further GLedger columns of the derived form, as column name and parameter.
        /// </summary>
        protected virtual Dictionary<string, SqlParameter> GetExtraColumnValues()
        {
            // An override returns a new dictionary keyed by GLedger column, with each parameter
            // named '@' plus that key, because the SQL refers to it that way. Keys must not repeat
            // the five base columns, which Save adds with Dictionary.Add. Returning null stops the
            // save with no message, so the override can show its own.
            return new Dictionary<string, SqlParameter>();
        }

        /// <summary>
        /// The further GLedger columns to list, read back into the derived form's inputs.
        /// </summary>
        protected virtual string[] ExtraColumns
        {
            // Each name is appended to the grid query as GL.name; the values travel in hidden
            // columns for SetExtraColumnValues to read.
            get { return new string[0]; }
        }

        /// <summary>
        /// Called with null when the entry is cleared and with the chosen grid row when one is
        /// selected.
        /// </summary>
        protected virtual void SetExtraColumnValues(DataRow row) { }

        /// <summary>
        /// Runs in Form_Load on the same DBH, after the type list is filled and before the grid
        /// loads.
        /// </summary>
        protected virtual void LoadExtraLists(DBH dbh) { }

        private void Form_Load(object sender, EventArgs e)
        {
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                cmbLedgerType.DataSource = dbh.GetInitedDataTableObject(GetTypeFilteredCommand(
                    "SELECT LT.iLedgerTypeID, LT.vTypeName FROM LedgerType AS LT WHERE " + _sTypeFilter + " ORDER BY " + _sTypeOrder), true);
                LoadExtraLists(dbh);
                // With no matching types nothing is selected, and Save then asks for a ledger
                // type.
                if (cmbLedgerType.Items.Count > 0) cmbLedgerType.SelectedIndex = 0;
                // Single-add mode skips the grid and ClearEntry, so a LedgerName set before the
                // form loads stays in the box.
                if (!_bolAddOneRecordOnly)
                {
                    LoadLedgers(dbh);
                    ClearEntry();
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }

        private void LoadLedgers(DBH dbh)
        {
            string sExtra = "";
            foreach (string sColumn in ExtraColumns)
                sExtra += ", GL." + sColumn;
            // Agents are left out, and the same type filter as the type list keeps the grid to
            // ledgers of the types that can be chosen.
            DataTable dt = dbh.GetInitedDataTableObject(GetTypeFilteredCommand(
                "SELECT GL.vLedgerName AS Ledger, LT.vTypeName AS Type, GL.dOpening AS Opening, GL.dBalance AS Balance, GL.bolSuspend AS Suspended, "
                + "GL.iLedgerID, GL.iLedgerTypeID, GL.vDescription" + sExtra
                + " FROM GLedger AS GL INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID"
                + " WHERE ISNULL(GL.bolIsAgent, 0) = 0 AND " + _sTypeFilter + " ORDER BY GL.vLedgerName"), true);
            dgvLedgers.DataSource = dt;
            // Only the first five columns, Ledger to Suspended, are shown; the IDs, description
            // and extra columns stay in the bound table for the selection handler.
            foreach (DataGridViewColumn col in dgvLedgers.Columns)
                col.Visible = col.Index < 5;
            // Mono fills the width only on layout, not when columns are hidden.
            dgvLedgers.PerformLayout();
            // Binding may select the first row; clearing it keeps the grid from looking as if that
            // ledger were loaded.
            dgvLedgers.ClearSelection();
        }

        private void ClearEntry()
        {
            dgvLedgers.ClearSelection();
            _lngEditLedgerID = 0;
            txtLedgerName.Clear();
            txtOpening.Text = "0";
            txtOpening.Enabled = _bolEditOpeningAllowed;
            txtDescription.Clear();
            chkSuspended.Checked = false;
            if (cmbLedgerType.Items.Count > 0) cmbLedgerType.SelectedIndex = 0;
            SetExtraColumnValues(null);
            // Save is turned back on because a selected row may have disabled it when edits are
            // not allowed.
            cmdSave.Enabled = true;
            cmdDelete.Enabled = false;
        }

        private void dgvLedgers_SelectionChanged(object sender, EventArgs e)
        {
            // Only the user's own choice of a row loads it; the grid's automatic first selection
            // on binding does not.
            if (!dgvLedgers.Focused || dgvLedgers.SelectedRows.Count == 0) return;
            // Values are read from the bound DataRow by column name, so the hidden columns are
            // reachable even though the grid does not display them.
            DataRow row = ((DataRowView)dgvLedgers.SelectedRows[0].DataBoundItem).Row;
            _lngEditLedgerID = Convert.ToInt64(row["iLedgerID"]);
            txtLedgerName.Text = row["Ledger"].ToString();
            cmbLedgerType.SelectedValue = row["iLedgerTypeID"];
            txtOpening.Text = MyCore.GetDouble(row["Opening"]).ToString();
            txtDescription.Text = row["vDescription"].ToString();
            chkSuspended.Checked = MyCore.GetInt(row["Suspended"]) != 0;
            SetExtraColumnValues(row);
            // With edits not allowed, a selected row is view-only until New clears the entry.
            cmdSave.Enabled = _bolEditAllowed;
            cmdDelete.Enabled = _bolDeleteAllowed;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            double dOpening;
            if (txtLedgerName.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Please enter the ledger name");
                txtLedgerName.Select();
                return;
            }
            if (cmbLedgerType.SelectedValue == null)
            {
                Msg.ShowWarning("Please select the ledger type");
                cmbLedgerType.Select();
                return;
            }
            // Parsed with the current culture; any sign is kept, so a negative opening is accepted
            // as typed.
            if (!double.TryParse(txtOpening.Text, out dOpening))
            {
                Msg.ShowWarning("Please enter a valid opening balance");
                txtOpening.Select();
                return;
            }
            Dictionary<string, SqlParameter> dicColumns = GetExtraColumnValues();
            if (dicColumns == null) return;
            dicColumns.Add("vLedgerName", new SqlParameter("@vLedgerName", SqlDbType.NVarChar, 255) { Value = txtLedgerName.Text.Trim() });
            dicColumns.Add("iLedgerTypeID", new SqlParameter("@iLedgerTypeID", SqlDbType.BigInt) { Value = Convert.ToInt64(cmbLedgerType.SelectedValue) });
            dicColumns.Add("dOpening", new SqlParameter("@dOpening", SqlDbType.Float) { Value = dOpening });
            dicColumns.Add("vDescription", new SqlParameter("@vDescription", SqlDbType.NVarChar, 256) { Value = txtDescription.Text });
            dicColumns.Add("bolSuspend", new SqlParameter("@bolSuspend", SqlDbType.Bit) { Value = chkSuspended.Checked });

            SqlCommand cmd = new SqlCommand();
            // The INSERT and UPDATE name each parameter '@' plus its key, so columns and values
            // line up by name whatever order the dictionary yields.
            List<string> lstColumns = new List<string>(dicColumns.Keys);
            foreach (SqlParameter prm in dicColumns.Values)
                cmd.Parameters.Add(prm);
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                if (_lngEditLedgerID == 0)
                {
                    // A new ledger starts with its balance equal to the opening balance.
                    cmd.CommandText = "INSERT INTO GLedger (" + string.Join(", ", lstColumns.ToArray()) + ", dBalance, bolIsAgent) VALUES (@"
                        + string.Join(", @", lstColumns.ToArray()) + ", @dOpening, 0)";
                    object objID;
                    dbh.ExecuteScalar(cmd, true, out objID);
                    // The scalar DBH returns for the insert is taken as the new ledger's ID.
                    _lngLastSavedID = Convert.ToInt64(objID);
                }
                else
                {
                    // The closing balance is worked out again from the opening just written, in the
                    // same transaction.
                    List<string> lstSet = new List<string>();
                    // Every column in the dictionary, extras included, is set; with no extras that
                    // gives vLedgerName = @vLedgerName, ..., bolSuspend = @bolSuspend.
                    foreach (string sColumn in lstColumns)
                        lstSet.Add(sColumn + " = @" + sColumn);
                    cmd.CommandText = "UPDATE GLedger SET " + string.Join(", ", lstSet.ToArray()) + " WHERE iLedgerID = @iLedgerID";
                    cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = _lngEditLedgerID;
                    SqlCommand cmdBalance = new SqlCommand("UpdateLedgerClosingBalance");
                    cmdBalance.CommandType = CommandType.StoredProcedure;
                    cmdBalance.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = _lngEditLedgerID;
                    dbh.ExecuteNonQueriesInTransaction(new SqlCommand[] { cmd, cmdBalance }, true);
                    _lngLastSavedID = _lngEditLedgerID;
                }
                // Single-add mode ends after the first successful save, with no grid reload.
                if (_bolAddOneRecordOnly)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                // The grid is reloaded on the same DBH, so the saved ledger and its balance show
                // at once.
                LoadLedgers(dbh);
                ClearEntry();
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                // A name clash with any GLedger row, agent or not, ends here; the entry is kept so
                // the name can be changed.
                Msg.ShowError("Either Agent, Party or General Ledger exists with the same name");
                txtLedgerName.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens when no ledger is chosen, or on any answer but Yes; No is the
            // default button.
            if (_lngEditLedgerID == 0 || Msg.AskQuestion("Are you sure to delete the ledger " + txtLedgerName.Text + "?",
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            DBH dbh = null;
            try
            {
                dbh = new DBH(this.Text, true);
                SqlCommand cmd = new SqlCommand("DELETE FROM GLedger WHERE iLedgerID = @iLedgerID");
                cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = _lngEditLedgerID;
                dbh.ExecuteNonQueriesInTransaction(new SqlCommand[] { cmd }, true);
                // After a delete, LastSavedID holds the removed ledger's ID.
                _lngLastSavedID = _lngEditLedgerID;
                LoadLedgers(dbh);
                ClearEntry();
            }
            catch (DBLibSqlException ex)
            {
                // Errors reported by the database become a warning with its message and are not
                // logged; any other error is shown and logged.
                Msg.ShowWarning("The ledger cannot be deleted\r\n\r\n" + ex.Message);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogException(ex);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }
    }
}
