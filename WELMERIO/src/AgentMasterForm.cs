/*
 * Maintains agent ledgers, which are rows in the GLedger table with bolIsAgent set, through an
 * entry panel on the left and a searchable grid of existing agents on the right. Form_Load fills
 * the grid, looks up the 'Sundry Creditors' ledger type and fills the province list; if any of
 * these fails, input is switched off. Save either inserts a new row or updates the loaded one,
 * depending on whether cmdSave.Tag holds "Save" or "Update". Edit mode is entered through
 * LoadUpdateData and left through ResetInputForm. Throughout, cmdClose.Text ("Close" or "Cancel")
 * decides whether the close path ends the form or only clears the entry panel. In one-record mode
 * the grid cannot be used for editing or deleting, and a successful save closes the dialog with
 * DialogResult.OK.
 */
#region Using Directives
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
#endregion

namespace WELMERIO.Forms
{
    public partial class AgentMasterForm : FormExtended
    {
        /// <summary>
        /// Grid index of the province item to preselect. It stays at -1 until InitProvinceList
        /// fills the combo, and is then 0 (the "None" item) unless a province matches the company's
        /// province ID.
        /// </summary>
        int _iDefaultProviceIndex = -1;
        /// <summary>
        /// Set from the constructor argument. When true the form acts as an add-only dialog: edit,
        /// delete and the close prompt are skipped, and a successful save closes the form.
        /// </summary>
        bool _bolAddOneRecordOnly;
        /// <summary>
        /// ID of the last ledger saved, updated or deleted. LastSavedID exposes it, and the update
        /// path uses it to reselect the row after the grid reloads.
        /// </summary>
        long _iLastProcessedID;
        bool _bolEditPrivilegeAvailable;
        bool _bolEditOpeningPrivilegeAvailabe;
        bool _bolDeletePrivilegeAvailable;
        /// <summary>
        /// Ledger type of the record loaded for editing. UpdateExistingMaster writes it back
        /// unchanged, while new records always get _iCreditorTypeID.
        /// </summary>
        long _iLoadedLedgerTypeID;
        /// <summary>
        /// ID of the single 'Sundry Creditors' ledger type, read by InitLedgerTypeSundryCreditor
        /// and used as the type of every newly inserted agent.
        /// </summary>
        long _iCreditorTypeID;

        /// <summary>
        /// The parameterless form opens in full mode, with the grid, editing and deleting
        /// available.
        /// </summary>
        public AgentMasterForm()
            : this(false)
        {
        }

        /// <summary>
        /// Applies the user's privileges and the one-record mode to the controls; no data is read
        /// until Form_Load.
        /// </summary>
        public AgentMasterForm(bool bolAddOneRecordOnly)
        {
            // Must come first, because every line below touches designer-created controls.
            InitializeComponent();

            //  privilege ...
            UserPrivilege objPriv = Program.CurrentUser;
            // Without the base LedgerMaster privilege the whole entry panel is disabled, so
            // nothing can be typed even though the grid still loads.
            gbEntryForm.Enabled = objPriv.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
            _bolEditPrivilegeAvailable = objPriv.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMasterEdit);
            _bolEditOpeningPrivilegeAvailabe = objPriv.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMasterEditOpening);
            _bolDeletePrivilegeAvailable = objPriv.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMasterDelete);

            //  get parameter data
            _bolAddOneRecordOnly = bolAddOneRecordOnly;

            //  show / hide ui elements
            if (bolAddOneRecordOnly)
            {
                // One-record mode drops the F2/F3 hint from the grid title. The Close button also
                // becomes "Cancel", which cmdClose_Click treats as a real close in this mode
                // because of its _bolAddOneRecordOnly check.
                gbAvailableData.Text = "&Agent Data";
                this.cmdClose.Text = "Cancel";
            }
            else
            {
                // The grid's context-menu entries follow the same privileges that Form_KeyDown
                // checks for F2 and F3.
                searchView.ShowEditOption = _bolEditPrivilegeAvailable;
                searchView.ShowDeleteOption = _bolDeletePrivilegeAvailable;

                //  display title of GroupBox according to user's privilege
                if (_bolEditPrivilegeAvailable || _bolDeletePrivilegeAvailable)
                {
                    // With both privileges, the designer title that advertises F2 and F3 is left
                    // as it is; only the partial cases are replaced.
                    if (!_bolEditPrivilegeAvailable)
                    {
                        //  delete privilege only
                        this.gbAvailableData.Text = "&Agent   [F3: Delete]";
                    }
                    else if (!_bolDeletePrivilegeAvailable)
                    {
                        //  edit privilege only
                        this.gbAvailableData.Text = "&Agent   [F2: Edit]";
                    }
                }
                else
                {
                    //  no privilege
                    gbAvailableData.Text = "&Agent Data";
                }
            }
        }

        #region Form event handlers

        /// <summary>
        /// Sizes and centres the form, hides grid columns, then loads the three data sets the form
        /// depends on; any exception is shown, logged and leaves the wait cursor reset.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Font comes from preferences before sizing, so the size computed next matches the
                // final font.
                SetPreferenceStyle();

                //  init form & ui elements
                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                this.Location = FormUtil.CenterParentLocation(this);
                // Grid columns come from InitAvailableData's SELECT in this order: 0 Agent, 1
                // Ledger, 2 City, 3 Phone, 4 Opening, 5 Balance, 6 Suspended, 7 ID. Hiding 1, 2,
                // 3, 5 and 7 leaves Agent, Opening and Suspended visible, while the ID stays in
                // the last column for the lookups.
                searchView.DefaultInvisibleCols.Clear();
                searchView.DefaultInvisibleCols.Add(1);
                searchView.DefaultInvisibleCols.Add(2);
                searchView.DefaultInvisibleCols.Add(3);
                searchView.DefaultInvisibleCols.Add(5);
                searchView.DefaultInvisibleCols.Add(7);

                //  init data
                if (InitAvailableData() && InitLedgerTypeSundryCreditor() && InitProvinceList())
                {
                    // The && chain stops at the first failure. If InitAvailableData fails, for
                    // example, the ledger type and the province list are never loaded, and the
                    // else branch disables input.
                    FormUtil.SetDefaultOrFirstComboItem(cmbProvince, _iDefaultProviceIndex);
                }
                else
                {
                    // Disables Save, the entry panel and the grid together, so no record can be
                    // written with a missing creditor type or province list.
                    FormInputEnabled(false);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form before the focused control.
        /// SuppressKeyPress keeps the key from also acting in that control.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                // Escape goes through the same path as the Close/Cancel button: in edit mode it
                // clears the form, otherwise it closes it.
                cmdClose_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F2 && !_bolAddOneRecordOnly && _bolEditPrivilegeAvailable)
            {
                e.SuppressKeyPress = true;
                // F2 is ignored while a record is already loaded for update, so the loaded record
                // cannot be swapped out by the shortcut.
                if (cmdSave.Tag.ToString() != "Update")
                    searchView_OnEditMenuClick(sender, null);
            }
            else if (e.KeyCode == Keys.F3 && !_bolAddOneRecordOnly && _bolDeletePrivilegeAvailable)
            {
                e.SuppressKeyPress = true;
                // The delete handler checks again for rows, mode and privilege; passing null is
                // fine because the event argument is never read.
                searchView_OnDeleteMenuClick(sender, null);
            }
            else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
            {
                e.SuppressKeyPress = true;
                // Moving focus to Save first makes the current text box lose focus, so its Leave
                // handler (trimming, and copying the agent name into the ledger name) runs before
                // the values are read.
                this.cmdSave.Focus();
                this.cmdSave.PerformClick();
            }
        }

        /// <summary>
        /// The close prompt appears only when an agent name has been entered and the form is not in
        /// one-record mode; answering anything other than Yes keeps the form open.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            //  ask user if about to close it
            if (txtPartyName.Text.Length != 0 && !_bolAddOneRecordOnly
                && Msg.AskQuestion("Are you sure to close the form?") != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stores the current size, which Form_Load reads back through
            // GetLastOrNPercentParentSize on the next opening.
            FormUtil.SaveLastSizeNormalWindow(this);
        }
        #endregion

        #region Control event handlers

        /// <summary>
        /// A single button whose action depends on its caption. "Cancel" in full mode abandons the
        /// current entry or edit and resets the panel; otherwise, including "Cancel" in one-record
        /// mode, the dialog closes with DialogResult.Cancel.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            DataGridView dgvTemp = searchView.DataGridViewControl;

            if (cmdClose.Text == "Cancel" && !_bolAddOneRecordOnly)
            {
                this.ResetInputForm(false);
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// cmdSave.Tag chooses the action: "Save" inserts a new agent, and any other value
        /// (LoadUpdateData sets "Update") updates the record selected in the grid.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (this.cmdSave.Tag.Equals("Save"))
            {
                // Validation, database errors and messages all happen inside SaveNewMaster; a
                // false result leaves the entered data in place for correction.
                if (SaveNewMaster())
                {
                    // In one-record mode the name box is cleared before closing. The caller can
                    // then read the new record's ID through LastSavedID, while AgentName now
                    // returns an empty string.
                    if (_bolAddOneRecordOnly)
                    {
                        //  only add one record
                        this.DialogResult = DialogResult.OK;
                        //  prepare for new selection
                        this.txtPartyName.Text = "";
                        //  close
                        this.Close();
                    }
                    else
                    {
                        Msg.ShowInfo("The Agent Ledger is saved Successfully");
                        // The grid is reloaded before the panel is reset so that the new agent
                        // shows up in the list.
                        if (InitAvailableData())
                        {
                            cmdClose.Text = "Cancel";
                            this.ResetInputForm(true);
                        }
                        else
                        {
                            //  unable to init data
                            cmdSave.Enabled = false;
                            // When the list cannot be reloaded, saving and both panels are
                            // switched off instead of leaving a grid that does not match the
                            // database.
                            gbEntryForm.Enabled = false;
                            gbAvailableData.Enabled = false;
                        }
                    }
                }
            }
            else
            {
                // UpdateExistingMaster reads the ledger ID from the grid's selected row, which
                // LoadUpdateData froze by disabling the grid.
                if (UpdateExistingMaster())
                {
                    if (_bolAddOneRecordOnly)
                    {
                        //  only add one record
                        this.DialogResult = DialogResult.OK;
                        //  prepare for new selection
                        this.txtPartyName.Text = "";
                        //  close
                        this.Close();
                    }
                    else
                    {
                        Msg.ShowInfo("The Agent Ledger is updated successfully");
                        // The reset comes first because it re-enables the grid; the reload and
                        // reselection below need it enabled to focus and move the current cell.
                        this.ResetInputForm(false);

                        //  select the last processed data
                        if (InitAvailableData())
                        {
                            DataGridView dgvTemp = searchView.DataGridViewControl;
                            // Searches the last column, which holds the ID. The value returned is
                            // then used as a row index, as the dgvTemp[0, row] indexer below
                            // shows, and a negative value means the ID was not found, so no row is
                            // selected.
                            int iColTemp = dgvTemp.ColumnCount - 1;
                            iColTemp = DGVUtil.DataGridViewSearch(dgvTemp, _iLastProcessedID.ToString(), iColTemp, SearchMatchType.CompleteMatch);
                            if (iColTemp >= 0)
                            {
                                dgvTemp.Focus();
                                dgvTemp.CurrentCell = dgvTemp[0, iColTemp];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enter moves to the next tab stop inside the same parent group box. The arguments mean
        /// forward, tab stops only, not into nested controls, and no wrap, so Enter on the last
        /// control does nothing.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                var ctlTemp = sender as Control;
                ctlTemp.Parent.SelectNextControl(ctlTemp, true, true, false, false);
            }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                // Up and Down jump from any entry field into the grid, so the list can be browsed
                // without the mouse; the key itself is not suppressed.
                this.searchView.Focus();
            }
        }

        /// <summary>
        /// Unlike control_KeyDown, Up and Down are not redirected here, so the arrow keys still
        /// change the selected province.
        /// </summary>
        private void comboControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                var ctlTemp = sender as Control;
                //  make sure you select same level of the current contro  
                ctlTemp.Parent.SelectNextControl(ctlTemp, true, true, false, false);
            }
        }

        /// <summary>
        /// Deletes the agent in the grid's selected row after confirmation, but refuses when its
        /// opening balance is non-zero. Any foreign-key error is reported with the tables that
        /// still refer to the ledger.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            //  ask for confirmation
            if (Msg.AskQuestion("Are you sure to delete the selected Agent Ledger?") != DialogResult.Yes)
                return;

            try
            {
                using (DBH dbh = new DBH(true))
                {
                    //  make SQL statement
                    SqlCommand command = new SqlCommand();

                    DataGridView dgvTemp = searchView.DataGridViewControl;
                    // The ID sits in the last grid column (ID, from InitAvailableData's query), so
                    // this relies on that column order staying last.
                    long iPartyID = Convert.ToInt64(dgvTemp.SelectedRows[0].Cells[dgvTemp.Columns.Count - 1].Value);

                    //  don't delete if ledger opening balance exist
                    command.CommandText = "SELECT * FROM GLedger WHERE iLedgerID = @iLedgerID AND dOpening <> 0";
                    command.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iPartyID;
                    // The same command object is reused: its @iLedgerID parameter carries over
                    // from this check to the DELETE below.
                    if (dbh.IsTupleExist(command))
                    {
                        Msg.ShowWarning("Ledger with Opening balance cannot be deleted");
                        return;
                    }

                    command.CommandText = "DELETE FROM GLedger WHERE iLedgerID = @iLedgerID;";
                    if (dbh.ExecuteNonQuery(command, true))
                    {
                        Msg.ShowInfo("The Agent Ledger is deleted Successfully");
                        this.InitAvailableData();
                        // Stored after the reload; the update path uses _iLastProcessedID to
                        // reselect a row, and LastSavedID now reports the deleted ID.
                        this._iLastProcessedID = iPartyID;      //  for update list
                        // This only resets the panel because every caller makes sure the Close
                        // button reads "Cancel" at this point: either the edit mode set it, or
                        // searchView_OnDeleteMenuClick sets it just before calling. Otherwise the
                        // form would close.
                        this.cmdClose_Click(sender, e);         //  for reset control
                    }
                }
            }
            catch (DBLibForeignKeyViolation ex)
            {
                // DBH turns the inner SQL error text into table names the user can read; when
                // nothing comes back, only the generic message is shown.
                string sTables = DBH.GetReferenceViolationUserFriendlyTableNames(ex.InnerException.Message,
                    "GLedger", "GLedger_Party");
                StringBuilder sb = new StringBuilder("Cannot delete Agent Ledger when it is in use");
                if (sTables.Length > 0)
                {
                    sb.AppendLine();
                    sb.AppendLine();
                    sb.Append("You may check ");
                    sb.AppendLine(sTables);
                }
                Msg.ShowError(sb.ToString());
            }
            catch (DBLibSqlException ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.InnerException.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.InnerException != null ? ex.InnerException.Message : ex.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Shared Leave handler for most text boxes. It strips surrounding spaces so that values
        /// are stored trimmed and the empty checks in ValidateFormInput see blank input as empty.
        /// </summary>
        private void textBoxes_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).Text = (sender as TextBox).Text.Trim();
        }

        /// <summary>
        /// Enter adds a new line unless the text already ends with one. For example, with "12 Main
        /// St" the first Enter gives "12 Main St\r\n", and a second Enter moves to the province
        /// combo instead of adding another blank line.
        /// </summary>
        private void txtAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtAddress.Text.EndsWith("\r\n"))
                {
                    e.SuppressKeyPress = true;
                    cmbProvince.Select();
                }
                //  else default behaviour gets activated; i.e. linefeed gets added
            }
        }

        /// <summary>
        /// Same double-Enter rule as the address box, but it moves to the next tab stop in the
        /// group box (the Read Only check box) rather than to a fixed control.
        /// </summary>
        private void txtDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txtDescription.Text.EndsWith("\r\n"))
                {
                    e.SuppressKeyPress = true;
                    var ctlTemp = sender as Control;
                    ctlTemp.Parent.SelectNextControl(ctlTemp, true, true, false, false);
                }
                //  else default behaviour gets activated; i.e. linefeed gets added
            }
        }

        /// <summary>
        /// Double-clicking a row loads it for editing, but only in full mode with edit privilege.
        /// If something is already typed in the name box, the user must confirm first, because the
        /// loaded record will overwrite it.
        /// </summary>
        private void searchView_DoubleClick(object sender, EventArgs e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && !_bolAddOneRecordOnly && _bolEditPrivilegeAvailable)
            {
                if (txtPartyName.Text.Length == 0 ||
                    Msg.AskQuestion("Are you sure to load the selected data for update?") == DialogResult.Yes)
                {
                    LoadUpdateData();
                }
            }
        }

        /// <summary>
        /// Used both for the context-menu delete and for F3.
        /// </summary>
        private void searchView_OnDeleteMenuClick(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && !_bolAddOneRecordOnly && _bolDeletePrivilegeAvailable)
            {
                //  to prevent form-closing
                cmdClose.Text = "Cancel";
                cmdDelete_Click(sender, e);
                // Restored for the normal case; cmdDelete_Click's own reset also sets "Close", so
                // both paths end the same way.
                cmdClose.Text = "Close";
            }
        }

        /// <summary>
        /// Unlike the double-click path, this loads the row without asking, even if the panel holds
        /// unsaved input.
        /// </summary>
        private void searchView_OnEditMenuClick(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && !_bolAddOneRecordOnly && _bolEditPrivilegeAvailable)
            {
                LoadUpdateData();
            }
        }

        /// <summary>
        /// The grid's refresh option simply reruns the same query, keeping the column formatting
        /// done on the first load.
        /// </summary>
        private void searchView_RefreshGridDataRequested(object sender, EventArgs e)
        {
            this.InitAvailableData();
        }

        /// <summary>
        /// Trims the agent name and, when the ledger name is still empty, copies it there. For
        /// example, "  ABC Traders " becomes "ABC Traders" in both boxes. A ledger name the user
        /// typed before is never overwritten.
        /// </summary>
        private void txtPartyName_Leave(object sender, EventArgs e)
        {
            //  RTrim just applied on Contact name textbox
            string sTemp = txtPartyName.Text.Trim();
            txtPartyName.Text = sTemp;
            if (txtLedgerName.Text.Length == 0)
            {
                //  add text to contact name if contact name is empty
                txtLedgerName.Text = sTemp;
            }
        }

        /// <summary>
        /// Wired to the notifier's ThemeChanged event; it reapplies the preferred font to the open
        /// form.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// Keeps the window title in step with the agent name, for example "Agent Master - ABC
        /// Traders", and goes back to "Agent Master" when the box is empty.
        /// </summary>
        private void txtPartyName_TextChanged(object sender, EventArgs e)
        {
            Control ctlTemp = sender as Control;
            if (ctlTemp.Text.Length > 0)
            {
                this.Text = "Agent Master - " + ctlTemp.Text;
            }
            else
            {
                this.Text = "Agent Master";
            }
        }

        /// <summary>
        /// Enter on the last field only moves focus to Save; the user still has to press it, or use
        /// F10 or Ctrl+S.
        /// </summary>
        private void chkSuspended_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.cmdSave.Focus();
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// ID of the last inserted, updated or deleted ledger, read by a caller after a one-record
        /// dialog returns OK.
        /// </summary>
        public long LastSavedID
        {
            get { return _iLastProcessedID; }
        }

        /// <summary>
        /// Can be set before showing the form to prefill the agent name; this also updates the
        /// title through txtPartyName_TextChanged.
        /// </summary>
        public string AgentName
        {
            get { return txtPartyName.Text; }
            set { txtPartyName.Text = value; }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Toggles the three areas together, so the grid and the entry panel never get out of step
        /// after a failed load.
        /// </summary>
        private void FormInputEnabled(bool bolEnable)
        {
            this.cmdSave.Enabled = bolEnable;
            this.gbEntryForm.Enabled = bolEnable;
            this.gbAvailableData.Enabled = bolEnable;
        }

        private void SetPreferenceStyle()
        {
            //  set font
            Font fontTemp = PreferenceSetting.Default.DefaultFont;
            this.Font = fontTemp;
        }

        /// <summary>
        /// Fills the grid with every agent ledger whose ledger type is Sundry Debtors or Sundry
        /// Creditors, sorted by agent name. It returns false after showing and logging the error,
        /// so callers can disable the form.
        /// </summary>
        private bool InitAvailableData()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder sbCommand = new StringBuilder();
                sbCommand.AppendLine("SELECT GL.vContactName AS Agent,");
                sbCommand.AppendLine(" GL.vLedgerName AS Ledger,");
                sbCommand.AppendLine(" GL.vCity AS City,");
                sbCommand.AppendLine(" GL.vPhone AS Phone,");
                sbCommand.AppendLine(" GL.dOpening AS Opening,");
                sbCommand.AppendLine(" GL.dBalance AS Balance,");
                sbCommand.AppendLine(" GL.bolSuspend AS Suspended,");
                // The ID must stay the last selected column; edit, delete and reselection all read
                // it with Columns.Count - 1.
                sbCommand.AppendLine(" GL.iLedgerID AS ID");
                sbCommand.AppendLine("FROM GLedger AS GL");
                sbCommand.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbCommand.AppendLine("WHERE (GL.bolIsAgent = 1)");
                sbCommand.AppendLine(" AND (");
                sbCommand.AppendLine("  (LT.vLedgerNature = N'Sundry Debtors')");
                sbCommand.AppendLine("  OR (LT.vLedgerNature = N'Sundry Creditors')");
                sbCommand.AppendLine("  )");
                sbCommand.AppendLine("ORDER BY Agent");

                string sSQLCommand = sbCommand.ToString();
                DataGridView dgvTemp = searchView.DataGridViewControl;
                using (DBH dbh = new DBH(true))
                {
                    DataTable dtTemp = dbh.GetInitedDataTableObject(sSQLCommand, true);
                    dgvTemp.DataSource = dtTemp;
                }
                // searchView.Tag starts as "False" in the designer, so numeric alignment and the
                // fill width of the Agent column are applied once, on the first load. Setting it
                // to true skips this on later reloads.
                if (!Convert.ToBoolean(searchView.Tag))
                {
                    DGVUtil.AlignFormatNumericColumn(dgvTemp);
                    dgvTemp.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvTemp.Columns[0].MinimumWidth = 100;
                    searchView.Tag = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Finds the 'Sundry Creditors' ledger type. Zero or more than one match counts as a setup
        /// error, so the form is not used with an unclear type for new agents.
        /// </summary>
        private bool InitLedgerTypeSundryCreditor()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                StringBuilder sbCommand = new StringBuilder();
                sbCommand.AppendLine("SELECT iLedgerTypeID, vLedgerNature ");
                sbCommand.AppendLine("FROM   LedgerType ");
                sbCommand.AppendLine("WHERE  vLedgerNature = N'Sundry Creditors'");
                string sSQLCommand = sbCommand.ToString();

                using (DBH dbh = new DBH(true))
                {
                    DataTable dtTemp = dbh.GetInitedDataTableObject(sSQLCommand, true);
                    if (dtTemp.Rows.Count != 1)
                    {
                        Msg.ShowError("Unable to initialize available ledger type\r\n\r\n"
                                   + "Please confirm existence of ledger type 'Sundry Creditors'");
                        return false;
                    }
                    //  read data
                    _iCreditorTypeID = Convert.ToInt64(dtTemp.Rows[0][0]);
                }

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Refills the province combo with a leading "None" item (ID 0) followed by the provinces
        /// in name order, and records which index matches the company's province.
        /// </summary>
        private bool InitProvinceList()
        {
            //  init province data
            string sProvinceName = "SELECT s.vProvinceName, s.iProvinceID FROM Province s ORDER BY s.vProvinceName ASC;";
            long iDefaultProvinceID = CachedCompanySetting.Default.CompanyProvinceID;

            try
            {
                cmbProvince.Items.Clear();

                //  add temp items
                MyItem objMyItem = new MyItem("None", 0);
                // The "None" item sits at index 0; saving and loading both rely on that, with
                // index 0 or no selection meaning no province.
                _iDefaultProviceIndex = cmbProvince.Items.Add(objMyItem);

                //  get the data ...
                using (DBH dbh = new DBH(true))
                {
                    SqlCommand command = new SqlCommand(sProvinceName, dbh.GetConnection());
                    SqlDataReader dr = command.ExecuteReader();
                    while (dr.Read())
                    {
                        objMyItem = new MyItem(dr.GetString(0), dr.GetInt64(1));
                        // If no province matches the company ID, _iDefaultProviceIndex stays at 0
                        // and "None" is preselected.
                        if (objMyItem.MyLong == iDefaultProvinceID)
                            _iDefaultProviceIndex = cmbProvince.Items.Add(objMyItem);
                        else
                            cmbProvince.Items.Add(objMyItem);
                    }
                    dr.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Checks agent name, ledger name and email in that order, warns about the first problem
        /// only, and puts focus on that field. An empty email is allowed.
        /// </summary>
        private bool ValidateFormInput()
        {
            //  validate name ...
            if (txtPartyName.Text.Length == 0)
            {
                Msg.ShowWarning("The Agent name cannot be empty");
                txtPartyName.Select();
                return false;
            }

            //  validate ledger name ...
            if (txtLedgerName.Text.Length == 0)
            {
                Msg.ShowWarning("The Agent Ledger name cannot be empty");
                txtLedgerName.Select();
                return false;
            }

            //  validate email
            if (txtEmail.Text.Length > 0 && !GenUtil.IsEmailIDValid(txtEmail.Text))
            {
                Msg.ShowWarning("Email ID must be valid or empty");
                txtEmail.Select();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Inserts one agent ledger from the panel's values. Unique-index violations, DB errors and
        /// other exceptions each show a message and return false instead of throwing.
        /// </summary>
        private bool SaveNewMaster()
        {
            try
            {
                if (!ValidateFormInput())
                {
                    return false;
                }
                else
                {
                    //  db command
                    object vProvinceID;
                    // An index below 1 covers both no selection (-1) and the "None" item (0);
                    // either one stores NULL as the province.
                    if (cmbProvince.SelectedIndex < 1)
                    {
                        vProvinceID = DBNull.Value;
                    }
                    else
                    {
                        vProvinceID = ((MyItem)cmbProvince.SelectedItem).MyLong;
                    }

                    //  command to insert new party ...
                    StringBuilder sbCommand = new StringBuilder();
                    
                    sbCommand.AppendLine("INSERT INTO GLedger ");
                    sbCommand.AppendLine("(   ");
                    sbCommand.AppendLine("   vLedgerName, ");
                    sbCommand.AppendLine("   iLedgerTypeID, ");
                    sbCommand.AppendLine("   dOpening, ");
                    sbCommand.AppendLine("   vDescription, ");
                    sbCommand.AppendLine("   bolSuspend, ");
                    sbCommand.AppendLine("   vContactName, ");
                    sbCommand.AppendLine("   vAddress, ");
                    sbCommand.AppendLine("   vCity, ");
                    sbCommand.AppendLine("   iProvinceID, ");
                    sbCommand.AppendLine("   vPhone, ");
                    sbCommand.AppendLine("   vEmail, ");
                    sbCommand.AppendLine("   bolIsAgent, ");
                    sbCommand.AppendLine("   iPartyPGroupID, ");
                    sbCommand.AppendLine("   iPartySGroupID, ");
                    sbCommand.AppendLine("   dBalance, ");
                    sbCommand.AppendLine("   vSalutation, ");
                    sbCommand.AppendLine("   vTIN, ");
                    sbCommand.AppendLine("   vCST, ");
                    sbCommand.AppendLine("   vPAN, ");
                    sbCommand.AppendLine("   vDLC, ");
                    sbCommand.AppendLine("   vBLC, ");
                    sbCommand.AppendLine("   dTDSPercent, ");
                    sbCommand.AppendLine("   dTDSLimit, ");
                    sbCommand.AppendLine("   iCreditLimitDay, ");
                    sbCommand.AppendLine("   dCreditLimitAmount, ");
                    sbCommand.AppendLine("   dInterestPercent ");
                    sbCommand.AppendLine(")    ");
                    sbCommand.AppendLine("VALUES ");
                    sbCommand.AppendLine("(   ");
                    sbCommand.AppendLine("   @vLedgerName, ");
                    sbCommand.AppendLine("   @iLedgerTypeID, ");
                    sbCommand.AppendLine("   @dOpening, ");
                    sbCommand.AppendLine("   @vDescription, ");
                    sbCommand.AppendLine("   @bolSuspend, ");
                    sbCommand.AppendLine("   @vContactName, ");
                    sbCommand.AppendLine("   @vAddress, ");
                    sbCommand.AppendLine("   @vCity, ");
                    sbCommand.AppendLine("   @iProvinceID, ");
                    sbCommand.AppendLine("   @vPhone, ");
                    sbCommand.AppendLine("   @vEmail, ");
                    sbCommand.AppendLine("   @bolIsAgent, ");
                    sbCommand.AppendLine("   @iPartyPGroupID, ");
                    sbCommand.AppendLine("   @iPartySGroupID, ");
                    sbCommand.AppendLine("   @dBalance, ");
                    sbCommand.AppendLine("   @vSalutation, ");
                    sbCommand.AppendLine("   @vTIN, ");
                    sbCommand.AppendLine("   @vCST, ");
                    sbCommand.AppendLine("   @vPAN, ");
                    sbCommand.AppendLine("   @vDLC, ");
                    sbCommand.AppendLine("   @vBLC, ");
                    sbCommand.AppendLine("   @dTDSPercent, ");
                    sbCommand.AppendLine("   @dTDSLimit, ");
                    sbCommand.AppendLine("   @iCreditLimitDay, ");
                    sbCommand.AppendLine("   @dCreditLimitAmount, ");
                    sbCommand.AppendLine("   @dInterestPercent");
                    sbCommand.AppendLine(")");

                    SqlCommand command = new SqlCommand(sbCommand.ToString()); ;

                    // Parameter sizes follow the designer MaxLength of each box, except that the
                    // city parameter allows 50 while the box is limited to 30.
                    command.Parameters.Add("@vLedgerName", SqlDbType.NVarChar, 50).Value = txtLedgerName.Text;
                    command.Parameters.Add("@iLedgerTypeID", SqlDbType.BigInt).Value = _iCreditorTypeID;
                    // The number boxes' text is passed as the value of Float parameters; on a new
                    // ledger the opening text is used both for dOpening and for dBalance below, so
                    // the balance starts at the opening amount.
                    command.Parameters.Add("@dOpening", SqlDbType.Float).Value = numOpeningBalance.Text;
                    command.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255).Value = txtDescription.Text;
                    command.Parameters.Add("@bolSuspend", SqlDbType.Bit).Value = chkSuspended.Checked;
                    command.Parameters.Add("@vContactName", SqlDbType.NVarChar, 50).Value = txtPartyName.Text;
                    command.Parameters.Add("@vAddress", SqlDbType.NVarChar, 255).Value = txtAddress.Text;
                    command.Parameters.Add("@vCity", SqlDbType.NVarChar, 50).Value = txtCity.Text;
                    command.Parameters.Add("@iProvinceID", SqlDbType.BigInt).Value = vProvinceID;
                    command.Parameters.Add("@vPhone", SqlDbType.NVarChar, 15).Value = txtPhone.Text;
                    command.Parameters.Add("@vEmail", SqlDbType.NVarChar, 25).Value = txtEmail.Text;
                    // Every row written here is flagged as an agent. That matches the grid query's
                    // bolIsAgent = 1 filter, so the new record appears after reloading.
                    command.Parameters.Add("@bolIsAgent", SqlDbType.Bit).Value = true;
                    command.Parameters.Add("@iPartyPGroupID", SqlDbType.BigInt).Value = DBNull.Value;
                    command.Parameters.Add("@iPartySGroupID", SqlDbType.BigInt).Value = DBNull.Value;
                    command.Parameters.Add("@dBalance", SqlDbType.Float).Value = numOpeningBalance.Text;

                    command.Parameters.Add("@vSalutation", SqlDbType.NVarChar, 10).Value = txtSalutation.Text;
                    // Fields the form does not collect are written as NULL, or as 0 for the TDS
                    // limit and the credit limits.
                    command.Parameters.Add("@vTIN", SqlDbType.NVarChar, 15).Value = DBNull.Value;
                    command.Parameters.Add("@vCST", SqlDbType.NVarChar, 15).Value = DBNull.Value;
                    command.Parameters.Add("@vPAN", SqlDbType.NVarChar, 15).Value = txtPAN.Text;
                    command.Parameters.Add("@vDLC", SqlDbType.NVarChar, 15).Value = DBNull.Value;
                    command.Parameters.Add("@vBLC", SqlDbType.NVarChar, 15).Value = DBNull.Value;
                    command.Parameters.Add("@dTDSPercent", SqlDbType.Float).Value = numTDSPercent.Text;
                    command.Parameters.Add("@dTDSLimit", SqlDbType.Float).Value = 0;
                    command.Parameters.Add("@iCreditLimitDay", SqlDbType.Int).Value = 0;
                    command.Parameters.Add("@dCreditLimitAmount", SqlDbType.Float).Value = 0;
                    command.Parameters.Add("@dInterestPercent", SqlDbType.Float).Value = numInterestPercent.Text;

                    using (DBH dbh = new DBH(true))
                    {
                        object iTemp;
                        bool bolReturn = dbh.ExecuteScalar(command, true, out iTemp);
                        // The scalar result from DBH becomes the last processed ID that
                        // LastSavedID returns to a one-record caller.
                        _iLastProcessedID = Convert.ToInt64(iTemp);
                        return bolReturn;
                    }
                }
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                // Raised for a duplicate name on a unique index; focus goes to the ledger name,
                // which is the field the message points to.
                Msg.ShowError("Either Agent, Party or General Ledger exists with the same name");
                txtLedgerName.Select();
                return false;
            }
            catch (DBLibSqlException ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.InnerException.Message, REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Rewrites every stored column of the ledger whose ID is in the grid's selected row. Then,
        /// in a second command run together with the update, it calls UpdateLedgerClosingBalance
        /// for that ledger. Error handling matches SaveNewMaster.
        /// </summary>
        bool UpdateExistingMaster()
        {
            try
            {
                if (!this.ValidateFormInput())
                {
                    //  invalid input
                    return false;
                }

                DataGridView dgvTemp = searchView.DataGridViewControl;
                // SelectedRows[0] still points at the loaded record, because LoadUpdateData
                // disabled the grid and the user cannot change the selection.
                long iPartyID = Convert.ToInt64(dgvTemp.SelectedRows[0].Cells[dgvTemp.Columns.Count - 1].Value);

                //  command to update party ...
                string sCommand;
                //  db command
                object vProvinceID;
                if (cmbProvince.SelectedIndex < 1)
                {
                    vProvinceID = DBNull.Value;
                }
                else
                {
                    vProvinceID = ((MyItem)cmbProvince.SelectedItem).MyLong;
                }
                // The two commands go to DBH as one array, UPDATE first, then the stored
                // procedure.
                SqlCommand[] arrCommand = new SqlCommand[2];

                sCommand = "UPDATE GLedger "
                    + "   SET vLedgerName = @vLedgerName, "
                    + "   iLedgerTypeID = @iLedgerTypeID, "
                    + "   dOpening = @dOpening, "
                    + "   vDescription = @vDescription, "
                    + "   bolSuspend = @bolSuspend, "
                    + "   vContactName = @vContactName, "
                    + "   vAddress = @vAddress, "
                    + "   vCity = @vCity, "
                    + "   iProvinceID = @iProvinceID, "
                    + "   vPhone = @vPhone, "
                    + "   vEmail = @vEmail, "
                    + "   bolIsAgent = @bolIsAgent, "
                    + "   iPartyPGroupID = @iPartyPGroupID, "
                    + "   iPartySGroupID = @iPartySGroupID, "
                    + "   vSalutation = @vSalutation, "
                    + "   vTIN = @vTIN, "
                    + "   vCST = @vCST, "
                    + "   vPAN = @vPAN, "
                    + "   vDLC = @vDLC, "
                    + "   vBLC = @vBLC, "
                    + "   dTDSPercent = @dTDSPercent, "
                    + "   dTDSLimit = @dTDSLimit, "
                    + "   iCreditLimitDay = @iCreditLimitDay, "
                    + "   dCreditLimitAmount = @dCreditLimitAmount, "
                    + "   dInterestPercent = @dInterestPercent "
                    + "WHERE iLedgerID = @iLedgerID;";

                arrCommand[0] = new SqlCommand(sCommand);
                arrCommand[0].Parameters.Add("@vLedgerName", SqlDbType.NVarChar, 50).Value = txtLedgerName.Text;
                // The ledger type read at load time is written back, so editing never turns a
                // debtor-type agent into a creditor-type one.
                arrCommand[0].Parameters.Add("@iLedgerTypeID", SqlDbType.BigInt).Value = _iLoadedLedgerTypeID;
                // dBalance is not in this UPDATE; the opening balance can change, and the stored
                // procedure that follows is given the same ledger ID.
                arrCommand[0].Parameters.Add("@dOpening", SqlDbType.Float).Value = numOpeningBalance.Text;
                arrCommand[0].Parameters.Add("@vDescription", SqlDbType.NVarChar, 255).Value = txtDescription.Text;
                arrCommand[0].Parameters.Add("@bolSuspend", SqlDbType.Bit).Value = chkSuspended.Checked;
                arrCommand[0].Parameters.Add("@vContactName", SqlDbType.NVarChar, 50).Value = txtPartyName.Text;
                arrCommand[0].Parameters.Add("@vAddress", SqlDbType.NVarChar, 255).Value = txtAddress.Text;
                arrCommand[0].Parameters.Add("@vCity", SqlDbType.NVarChar, 50).Value = txtCity.Text;
                arrCommand[0].Parameters.Add("@iProvinceID", SqlDbType.BigInt).Value = vProvinceID;
                arrCommand[0].Parameters.Add("@vPhone", SqlDbType.NVarChar, 15).Value = txtPhone.Text;
                arrCommand[0].Parameters.Add("@vEmail", SqlDbType.NVarChar, 25).Value = txtEmail.Text;
                arrCommand[0].Parameters.Add("@bolIsAgent", SqlDbType.Bit).Value = true;
                arrCommand[0].Parameters.Add("@iPartyPGroupID", SqlDbType.BigInt).Value = DBNull.Value;
                arrCommand[0].Parameters.Add("@iPartySGroupID", SqlDbType.BigInt).Value = DBNull.Value;
                arrCommand[0].Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iPartyID;
                arrCommand[0].Parameters.Add("@vSalutation", SqlDbType.NVarChar, 10).Value = txtSalutation.Text;
                arrCommand[0].Parameters.Add("@vTIN", SqlDbType.NVarChar, 15).Value = DBNull.Value;
                arrCommand[0].Parameters.Add("@vCST", SqlDbType.NVarChar, 15).Value = DBNull.Value;
                arrCommand[0].Parameters.Add("@vPAN", SqlDbType.NVarChar, 15).Value = txtPAN.Text;
                arrCommand[0].Parameters.Add("@vDLC", SqlDbType.NVarChar, 15).Value = DBNull.Value;
                arrCommand[0].Parameters.Add("@vBLC", SqlDbType.NVarChar, 15).Value = DBNull.Value;
                arrCommand[0].Parameters.Add("@dTDSPercent", SqlDbType.Float).Value = numTDSPercent.Text;
                arrCommand[0].Parameters.Add("@dTDSLimit", SqlDbType.Float).Value = 0;
                arrCommand[0].Parameters.Add("@iCreditLimitDay", SqlDbType.Int).Value = 0;
                arrCommand[0].Parameters.Add("@dCreditLimitAmount", SqlDbType.Float).Value = 0;
                arrCommand[0].Parameters.Add("@dInterestPercent", SqlDbType.Float).Value = numInterestPercent.Text;

                sCommand = "UpdateLedgerClosingBalance";
                arrCommand[1] = new SqlCommand(sCommand);
                arrCommand[1].CommandType = System.Data.CommandType.StoredProcedure;
                arrCommand[1].Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iPartyID;

                using (DBH dbh = new DBH(true))
                {
                    bool bolReturn = dbh.ExecuteNonQueriesInTransaction(arrCommand, true);
                    // Set whatever the result, so that cmdSave_Click can reselect the row after a
                    // successful update.
                    _iLastProcessedID = iPartyID;
                    return bolReturn;
                }
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                Msg.ShowError("Either Agent, Party or General Ledger exists with the same name");
                txtLedgerName.Select();
                return false;
            }
            catch (DBLibSqlException ex)
            {
                Msg.ShowError(ex.Message);
                Program.LogEvent(ex.InnerException.Message, REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Entry point for editing from the grid: it takes the selected row's ID, freezes the grid
        /// and marks the row in coral while it is being edited, then fills the panel.
        /// </summary>
        void LoadUpdateData()
        {
            try
            {
                DataGridView dgvTemp = searchView.DataGridViewControl;
                long iPartyID = Convert.ToInt64(dgvTemp.SelectedRows[0].Cells[dgvTemp.Columns.Count - 1].Value);
                // Disabling the grid here means the overload's own row-selection block is skipped,
                // because the row is already selected.
                searchView.Enabled = false;   //  no need to update grid view data
                dgvTemp.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Coral;

                LoadUpdateData(iPartyID);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Reads the full GLedger row for the ID and copies it into the panel. It then switches the
        /// form into update mode: Delete is shown if allowed, the Close button reads "Cancel" and
        /// cmdSave.Tag is "Update".
        /// </summary>
        private void LoadUpdateData(long iLedgerID)
        {
            DataGridView dgvTemp = searchView.DataGridViewControl;

            string sWhere = "SELECT * FROM GLedger WHERE iLedgerID=" + iLedgerID.ToString();
            DataTable dtTemp;
            using (DBH dbh = new DBH(true))
            {
                dtTemp = dbh.GetInitedDataTableObject(sWhere, true);
                // The row may have been removed since the grid was loaded; the form then stays in
                // its current mode after the warning.
                if (dtTemp == null || dtTemp.Rows.Count == 0)
                {
                    Msg.ShowWarning("No data found! Please reload the form to show the current available data");
                    return;
                }
            }

            try
            {
                // read data ...
                txtPartyName.Text = dtTemp.Rows[0]["vContactName"].ToString();
                txtSalutation.Text = dtTemp.Rows[0]["vSalutation"].ToString();
                txtLedgerName.Text = dtTemp.Rows[0]["vLedgerName"].ToString();
                _iLoadedLedgerTypeID = Convert.ToInt64(dtTemp.Rows[0]["iLedgerTypeID"]);
                txtCity.Text = dtTemp.Rows[0]["vCity"].ToString();
                txtAddress.Text = dtTemp.Rows[0]["vAddress"].ToString();
                sWhere = dtTemp.Rows[0]["iProvinceID"].ToString();
                // A NULL province converts to an empty string and selects "None" (index 0);
                // otherwise the combo item with that ID is looked up.
                cmbProvince.SelectedIndex = (sWhere.Length == 0) ? 0 : MyItem.GetIndexOf(cmbProvince, Convert.ToInt64(sWhere));
                txtPhone.Text = dtTemp.Rows[0]["vPhone"].ToString();
                txtEmail.Text = dtTemp.Rows[0]["vEmail"].ToString();
                // Formatted to two decimals, so for example 1500 shows as "1500.00", the same as
                // the number box's own default.
                numOpeningBalance.Text = Convert.ToDouble(dtTemp.Rows[0]["dOpening"]).ToString("0.00");
                numOpeningBalance.Tag = numOpeningBalance.Text; //  need to adjust balance
                // Only users with the edit-opening privilege can change the opening balance of an
                // existing ledger; ResetInputForm unlocks it again for new entries.
                numOpeningBalance.Enabled = _bolEditOpeningPrivilegeAvailabe;   //   privilege
                // NULL interest and TDS show as "0.00"; non-null values are shown with the default
                // ToString, without fixing the number of decimals.
                numInterestPercent.Text = dtTemp.Rows[0]["dInterestPercent"] == DBNull.Value ? "0.00" : dtTemp.Rows[0]["dInterestPercent"].ToString();
                chkSuspended.Checked = Convert.ToBoolean(dtTemp.Rows[0]["bolSuspend"]);
                numTDSPercent.Text = dtTemp.Rows[0]["dTDSPercent"] == DBNull.Value ? "0.00" : dtTemp.Rows[0]["dTDSPercent"].ToString();
                txtPAN.Text = dtTemp.Rows[0]["vPAN"].ToString();
                txtDescription.Text = dtTemp.Rows[0]["vDescription"].ToString();

                // Selects the row for the given ID by scanning the last column, then freezes the
                // grid. This only runs when the grid is still enabled, meaning no edit has been
                // started yet.
                if (searchView.Enabled)     //  select current row only when at add-mode
                {
                    foreach (DataGridViewRow dgvrow in dgvTemp.Rows)
                    {
                        if (Convert.ToInt64(dgvrow.Cells[dgvrow.Cells.Count - 1].Value) == iLedgerID)
                        {
                            dgvrow.Selected = true;
                            break;
                        }
                    }
                    searchView.Enabled = false;                 //  no need to update grid view data
                    dgvTemp.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Coral;
                }

                //  show/hide 
                this.cmdDelete.Visible = _bolDeletePrivilegeAvailable;
                this.cmdDelete.Enabled = _bolDeletePrivilegeAvailable;

                //  other changes ...
                cmdClose.Text = "Cancel";
                // From here cmdSave_Click updates instead of inserting, and Form_KeyDown ignores
                // F2.
                this.cmdSave.Tag = "Update";

                //  reset focus
                txtPartyName.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Returns the form to add mode: all fields are cleared or set to their defaults, the grid
        /// is enabled again with its normal selection colour, Delete is hidden, the Close button
        /// reads "Close" and cmdSave.Tag is "Save".
        /// </summary>
        void ResetInputForm(bool bolKeepCommonData)
        {
            //  common
            this.txtPartyName.Text = "";
            this.txtSalutation.Text = "";
            this.txtLedgerName.Text = "";
            this.txtCity.Text = "";
            this.txtAddress.Text = "";
            // Restores the company's default province, or "None" if no province matched.
            FormUtil.SetDefaultOrFirstComboItem(this.cmbProvince, _iDefaultProviceIndex);
            this.txtPhone.Text = "";
            this.txtEmail.Text = "";
            this.numOpeningBalance.Text = "0.00";
            // The numeric 0 replaces the opening text that LoadUpdateData kept in Tag.
            this.numOpeningBalance.Tag = 0;
            this.numOpeningBalance.Enabled = true;          //  privilege
            this.numInterestPercent.Text = "0.00";
            this.chkSuspended.Checked = false;

            //  common to customer
            this.numTDSPercent.Text = "0.00";
            this.txtPAN.Text = "";
            this.txtDescription.Text = "";

            this.searchView.Enabled = true;
            // Undoes the coral highlight that marked the row being edited.
            searchView.DataGridViewControl.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.cmdDelete.Visible = false;
            this.cmdClose.Text = "Close";
            this.cmdSave.Tag = "Save";

            // Focus goes back to the first field so the next entry can start straight away.
            this.txtPartyName.Select();
        }
        #endregion
    }
}
