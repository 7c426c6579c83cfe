/*
 * Runs a window for maintaining service places, each with a name, a service charge percentage and
 * an indirect-income ledger, stored in the ServicePlace table. Form_Load opens a DBH connection,
 * fills the grid from a ServicePlace/GLedger join, fills the ledger combo and then preselects a
 * ledger; these steps run in that order, and a failure stops the sequence and disables input. The
 * save button's Tag ("Save" or "Update") and the close button's caption ("Close" or "Cancel")
 * together hold the editing mode: LoadUpdateData enters update mode from the selected grid row and
 * cmdClose_Click leaves it. Save, update and delete record the affected ID in _iLastProcessedID
 * and reload the grid through InitAvailableData. In quick-add mode a successful save closes the
 * dialog with DialogResult.OK.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.Restobar
{
    /// <summary>
    /// Form To Manage the available service places. Also, home of service place quick add form.
    /// </summary>
    public partial class ServicePlaceMaster : FormExtended
    {
        /// <summary>
        /// Database helper created in Form_Load and closed in Form_FormClosed; every query and
        /// command of the form goes through it.
        /// </summary>
        private DBH _dbh;
        /// <summary>
        /// True for the quick-add dialog: the edit and delete paths are blocked, one successful
        /// save closes the form, and the Cancel caption closes instead of resetting.
        /// </summary>
        private bool _bolAddOneRecordOnly;
        /// <summary>
        /// Starts at 0. SaveServiePlace and UpdateServicePlace overwrite it once their database
        /// call returns, and cmdDelete_Click overwrites it only after the delete reports success.
        /// </summary>
        private long _iLastProcessedID;
        private RLogHandler _logHandler;
        /// <summary>
        /// Privileges passed in by the caller; IsAdminUser gates the entry form, the Delete button
        /// and the F3/menu delete path.
        /// </summary>
        private UserPrivilege _upCurrentUser;

        #region Initialization
        /// <summary>
        /// Management mode; delegates to the full constructor with quick-add turned off.
        /// </summary>
        public ServicePlaceMaster(RLogHandler logHandler, UserPrivilege upCurrentUser)
            : this(false, logHandler, upCurrentUser)
        {
        }
        public ServicePlaceMaster(bool bolAddOneRecordOnly, RLogHandler logHandler, UserPrivilege upCurrentUser)
        {
            this.InitializeComponent();

            _upCurrentUser = upCurrentUser;
            // Only administrators can type in the entry form or delete. Form_Load may disable the
            // form again if loading fails.
            this.gbEntryForm.Enabled = _upCurrentUser.IsAdminUser;
            this.cmdDelete.Enabled = _upCurrentUser.IsAdminUser;

            _bolAddOneRecordOnly = bolAddOneRecordOnly;
            _logHandler = logHandler;
            // Quick-add mode drops the F2/F3 hint from the grid caption and labels the close
            // button Cancel. cmdClose_Click still closes the form in this mode because it checks
            // _bolAddOneRecordOnly.
            if (bolAddOneRecordOnly)
            {
                this.gbAvailableData.Text = "&Available Data";
                this.cmdClose.Text = "Cancel";
            }
            else
            {
                // Only management mode turns on the grid's Edit and Delete menu entries, which
                // raise OnEditMenuClick and OnDeleteMenuClick.
                this.searchView.ShowEditOption = true;
                this.searchView.ShowDeleteOption = true;
            }
        }
        /// <summary>
        /// An early return leaves the form partly disabled. An exception instead falls to the
        /// catch, which shows and logs it without disabling any controls.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                this.SetPreferenceStyle();
                // Size is set before Location so the centering works from the final size.
                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);

                this.Location = FormUtil.CenterParentLocation(this);

                // Indices 2, 3 and 4 match the Ledger, LID and SID columns of the query in
                // InitAvailableData; they are registered before the data is bound.
                this.searchView.DefaultInvisibleCols.Clear();
                this.searchView.DefaultInvisibleCols.Add(2);
                this.searchView.DefaultInvisibleCols.Add(3);
                this.searchView.DefaultInvisibleCols.Add(4);

                _dbh = new DBH("Service Place Master");
                Exception excError = null;
                // GetConnection returns null on failure and passes the cause back through
                // excError. Its message, plus any inner exception message, is shown and logged,
                // and only Save is disabled.
                if (_dbh.GetConnection(ref excError) == null)
                {
                    Msg.ShowError(excError.Message);

                    StringBuilder sb = new StringBuilder(excError.Message);
                    if (excError.InnerException != null)
                    {
                        sb.AppendLine();
                        sb.AppendLine(excError.InnerException.Message);
                    }
                    _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                    this.cmdSave.Enabled = false;
                    return;
                }
                else
                {
                    // The grid must be filled before a ledger is chosen, because
                    // ChooseSuitableServiceChargeLedger reads the grid's DataTable to pick a
                    // default.
                    if (!this.InitAvailableData())
                    {
                        this.cmdSave.Enabled = false;
                        this.gbEntryForm.Enabled = false;
                        this.gbAvailableData.Enabled = false;
                        return;
                    }

                    // An empty or failed ledger list also disables input, since no service place
                    // can be saved without a ledger.
                    if (!this.InitServiceChargeLedger())
                    {
                        this.cmdSave.Enabled = false;
                        this.gbEntryForm.Enabled = false;
                        this.gbAvailableData.Enabled = false;
                        return;
                    }

                    this.ChooseSuitableServiceChargeLedger();
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void Form_Shown(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// KeyPreview is on, so these shortcuts fire before the focused control handles the key.
        /// Each one suppresses the key press so it does not also reach that control.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                // Escape goes through the close button logic. In update mode it cancels editing;
                // otherwise it closes the form, and FormClosing may still ask for confirmation.
                this.cmdClose_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F2 && !_bolAddOneRecordOnly)  // F2: Edit function action
            {
                e.SuppressKeyPress = true;
                // F2 is ignored while already in update mode, so an edit in progress is not
                // overwritten by the selected row.
                if (!this.cmdSave.Tag.ToString().Equals("Update"))
                {
                    this.searchView_OnEditMenuClick(this, null);
                }
            }
            else if (e.KeyCode == Keys.F3 && !_bolAddOneRecordOnly) // F3: Delete function action
            {
                e.SuppressKeyPress = true;
                // The delete handler does not read its event args, so null is passed.
                this.searchView_OnDeleteMenuClick(this, null);
            }
            else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))  // F10/Ctrl-S: Save function action
            {
                e.SuppressKeyPress = true;
                // Focusing the button first moves focus out of the current field, so that field's
                // Leave handling, such as trimming the name, runs before the save.
                this.cmdSave.Focus();
                this.cmdSave.PerformClick();
            }
        }
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Confirmation is asked only when a name has been typed and the form is not the
            // quick-add dialog; an empty name closes without asking.
            if (this.txtServicePlaceName.Text.Length > 0 && !_bolAddOneRecordOnly && Msg.AskQuestion("Are you sure to close the form?") != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);

            // Closes the connection opened in Form_Load.
            _dbh.CloseConnection();
        }
        #endregion

        // ----------------------------
        // Operation Related
        // ----------------------------
        // PUBLIC METHOD
        public long LastSavedID
        {
            // The quick-add caller can read this after DialogResult.OK to get the ID stored by the
            // last insert, update or delete.
            get
            {
                return _iLastProcessedID;
            }
        }
        // PRIVATE METHOD
        private void SetPreferenceStyle()
        {
            // Applies the preferred font to the form, with a bold copy on the percentage box.
            // Called on load and again whenever the preference notifier raises its event.
            Font defaultFont = PreferenceSetting.Default.DefaultFont;
            this.Font = defaultFont;

            Font boldFont = new Font(defaultFont, FontStyle.Bold);
            this.numServiceChargePercent.Font = boldFont;
        }

        /// <summary>
        /// Rebinds the grid to a fresh query of all service places with their ledger names, sorted
        /// by place. Returns false after showing and logging any error.
        /// </summary>
        private bool InitAvailableData()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("SELECT ServicePlace.vPlace AS Place,");
                sbSQL.AppendLine(" ServicePlace.dCharge AS Charge,");
                sbSQL.AppendLine(" GLedger.vLedgerName AS Ledger,");
                // Other code depends on this column order. LoadUpdateData reads LID as cell 3, and
                // update and delete read SID as the last column, so adding or moving columns means
                // changing those indices.
                sbSQL.AppendLine(" ServicePlace.iLedgerID AS LID,");
                sbSQL.AppendLine(" ServicePlace.iID AS SID");
                sbSQL.AppendLine("FROM ServicePlace");
                // Because this is an inner join, a service place whose ledger row is missing is
                // not listed.
                sbSQL.AppendLine("INNER JOIN GLedger ON ServicePlace.iLedgerID = GLedger.iLedgerID");
                sbSQL.AppendLine("ORDER BY Place");

                this.searchView.DataGridViewControl.DataSource = _dbh.GetInitedDataTableObject(sbSQL.ToString(), true);
                DGVUtil.AlignFormatNumericColumn(this.searchView.DataGridViewControl);

                // Place takes the spare width but keeps at least 100 pixels.
                this.searchView.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.searchView.DataGridViewControl.Columns[0].MinimumWidth = 100;
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                this._logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Fills the ledger combo with every ledger whose type nature is 'Indirect Incomes'. When
        /// none exist it warns and returns false, which makes Form_Load disable the form.
        /// </summary>
        private bool InitServiceChargeLedger()
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("SELECT GLedger.iLedgerID,");
                sbSQL.AppendLine(" GLedger.vLedgerName");
                sbSQL.AppendLine("FROM GLedger");
                sbSQL.AppendLine("INNER JOIN LedgerType ON GLedger.iLedgerTypeID = LedgerType.iLedgerTypeID");
                sbSQL.AppendLine("WHERE (LedgerType.vLedgerNature = N'Indirect Incomes')");
                string sSQL = sbSQL.ToString();

                System.Data.DataTable dt = _dbh.GetInitedDataTableObject(sSQL, true);
                if (dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("No indirect income ledger found\r\n\r\nPlease define service charge ledger with type indirect income in general ledger master");
                    return false;
                }

                this.cmbServiceChargeLedger.Items.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each item holds the ledger name for display and the ledger ID. The ID is
                    // read back through MyLong when saving and located through MyItem.GetIndexOf
                    // when loading.
                    MyItem objItem = new MyItem(dt.Rows[i]["vLedgerName"].ToString(), Convert.ToInt64(dt.Rows[i]["iLedgerID"]));
                    this.cmbServiceChargeLedger.Items.Add(objItem);
                }
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                this._logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Picks a default ledger only when none is selected, so after a save the next entry keeps
        /// the last chosen ledger. Otherwise it takes the ledger of the service place with the
        /// highest SID, then falls back to FindString("Service Charge"), which is case-insensitive
        /// and returns -1 when nothing matches. Example: rows SID 3/LID 7 and SID 5/LID 9 select
        /// the item with ID 9. Any exception is swallowed, leaving whatever selection was reached.
        /// </summary>
        private void ChooseSuitableServiceChargeLedger()
        {
            try
            {
                if (this.cmbServiceChargeLedger.SelectedIndex < 0 && this.cmbServiceChargeLedger.Items.Count > 0)
                {
                    this.cmbServiceChargeLedger.SelectedIndex = -1;
                    System.Data.DataTable dt = this.searchView.DataGridViewControl.DataSource as System.Data.DataTable;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // DataTable.Select with an aggregate expression returns the rows whose SID
                        // equals the largest SID.
                        System.Data.DataRow[] rows = dt.Select("SID = MAX(SID)");
                        if (rows.Length > 0) this.cmbServiceChargeLedger.SelectedIndex = MyItem.GetIndexOf(this.cmbServiceChargeLedger, Convert.ToInt64(rows[0]["LID"]));
                    }

                    // If neither step finds an item, the index stays -1 and ValidateFormInput
                    // blocks saving until a ledger is chosen.
                    if (this.cmbServiceChargeLedger.SelectedIndex < 0) this.cmbServiceChargeLedger.SelectedIndex = this.cmbServiceChargeLedger.FindString("Service Charge");
                }
            }
            catch { }
        }

        /// <summary>
        /// Validates, then inserts the entered service place with parameters. Returns false on a
        /// validation failure or any error.
        /// </summary>
        private bool SaveServiePlace()
        {
            try
            {
                if (!this.ValidateFormInput()) return false;

                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("INSERT INTO ServicePlace (");
                sbSQL.AppendLine(" vPlace,");
                sbSQL.AppendLine(" dCharge,");
                sbSQL.AppendLine(" iLedgerID");
                sbSQL.AppendLine(" )");
                sbSQL.AppendLine("VALUES (");
                sbSQL.AppendLine(" @vPlace,");
                sbSQL.AppendLine(" @dCharge,");
                sbSQL.AppendLine(" @iLedgerID");
                sbSQL.AppendLine(" )");
                SqlCommand scmd = new SqlCommand(sbSQL.ToString());
                scmd.Parameters.Add("@vPlace", System.Data.SqlDbType.NVarChar, 100).Value = this.txtServicePlaceName.Text;
                scmd.Parameters.Add("@dCharge", System.Data.SqlDbType.Float).Value = this.numServiceChargePercent.Text;
                scmd.Parameters.Add("@iLedgerID", System.Data.SqlDbType.BigInt).Value = ((MyItem)this.cmbServiceChargeLedger.SelectedItem).MyLong;

                object objIdentity;
                // The scalar result is taken as the new row's ID; Convert.ToInt64 turns a null
                // result into 0.
                bool bolTranSuccess = _dbh.ExecuteScalar(scmd, true, out objIdentity);

                _iLastProcessedID = Convert.ToInt64(objIdentity);
                return bolTranSuccess;
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                Msg.ShowError("The Service Place " + this.txtServicePlaceName.Text + " is already exist");
                return false;
            }
            catch (DBLibSqlException dblibEx)
            {
                Msg.ShowError(dblibEx.Message);

                StringBuilder sb = new StringBuilder(dblibEx.Message);
                if (dblibEx.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(dblibEx.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }
        /// <summary>
        /// Updates the service place whose ID is in the last column of the selected grid row. The
        /// grid is disabled in update mode, so the selection still points at the row LoadUpdateData
        /// loaded.
        /// </summary>
        private bool UpdateServicePlace()
        {
            try
            {
                if (!this.ValidateFormInput()) return false;

                const string sSQL = "UPDATE ServicePlace SET vPlace = @vPlace, dCharge = @dCharge, iLedgerID = @iLedgerID WHERE iID = @iID";
                SqlCommand scmd = new SqlCommand(sSQL);
                scmd.Parameters.Add("@vPlace", System.Data.SqlDbType.NVarChar, 100).Value = this.txtServicePlaceName.Text;
                scmd.Parameters.Add("@dCharge", System.Data.SqlDbType.Float).Value = this.numServiceChargePercent.Text;
                scmd.Parameters.Add("@iLedgerID", System.Data.SqlDbType.BigInt).Value = ((MyItem)this.cmbServiceChargeLedger.SelectedItem).MyLong;

                DataGridView grid = this.searchView.DataGridViewControl;
                long iID = Convert.ToInt64(grid.SelectedRows[0].Cells[grid.ColumnCount - 1].Value);
                scmd.Parameters.Add("@iID", System.Data.SqlDbType.BigInt).Value = iID;

                bool bolTranSuccess = _dbh.ExecuteNonQuery(scmd, true);

                // The ID is kept so cmdSave_Click can reselect the updated row after reloading the
                // grid.
                _iLastProcessedID = iID;
                return bolTranSuccess;
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                Msg.ShowError("The Service Place " + this.txtServicePlaceName.Text + " is already exist");
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }
        /// <summary>
        /// Rejects only an empty name or a missing ledger, each with a warning; the percentage is
        /// not checked here.
        /// </summary>
        private bool ValidateFormInput()
        {
            // The name is trimmed on Leave, so a name of only spaces is already empty here once
            // focus has left the box.
            if (this.txtServicePlaceName.Text.Length == 0)
            {
                Msg.ShowWarning("The Service Place name cannot be empty");
                return false;
            }
            if (this.cmbServiceChargeLedger.SelectedIndex < 0)
            {
                Msg.ShowWarning("You must select a service ledger");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the selected row into the entry form and switches to update mode. The grid is
        /// disabled and highlighted in coral so the row being edited stays selected, Delete is
        /// shown, the close button reads Cancel and the save Tag becomes Update.
        /// </summary>
        private void LoadUpdateData()
        {
            try
            {
                DataGridView grid = this.searchView.DataGridViewControl;
                this.txtServicePlaceName.Text = grid.SelectedRows[0].Cells[0].Value.ToString().Trim();
                this.numServiceChargePercent.Text = grid.SelectedRows[0].Cells[1].Value.ToString().Trim();
                // Cell 3 is the LID column, matched against the ledger IDs held by the combo
                // items.
                this.cmbServiceChargeLedger.SelectedIndex = MyItem.GetIndexOf(this.cmbServiceChargeLedger, Convert.ToInt64(grid.SelectedRows[0].Cells[3].Value));

                this.searchView.Enabled = false;
                this.searchView.DataGridViewControl.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Coral;

                this.cmdDelete.Visible = true;
                this.cmdClose.Text = "Cancel";
                this.cmdSave.Tag = "Update";
                this.txtServicePlaceName.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// In management mode, Cancel leaves update mode by clearing the fields and undoing each
        /// change LoadUpdateData made. In every other case, including Cancel in quick-add mode, the
        /// form closes.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            if (this.cmdClose.Text == "Cancel" && !_bolAddOneRecordOnly)
            {
                this.txtServicePlaceName.Text = "";
                this.numServiceChargePercent.Text = "0.00";
                // The ledger selection stays as it was, because ChooseSuitableServiceChargeLedger
                // only changes it when nothing is selected.
                this.ChooseSuitableServiceChargeLedger();

                this.searchView.Enabled = true;
                this.searchView.DataGridViewControl.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;

                this.cmdDelete.Visible = false;
                this.cmdClose.Text = "Close";
                this.cmdSave.Tag = "Save";
                this.txtServicePlaceName.Select();
            }
            else
            {
                this.Close();
            }
        }
        private void txtServicePlaceName_Leave(object sender, EventArgs e)
        {
            // Trimming here keeps leading and trailing spaces out of the saved name and out of the
            // empty-name check.
            this.txtServicePlaceName.Text = this.txtServicePlaceName.Text.Trim();
        }
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The save button's Tag is the mode flag: "Save" inserts and any other value updates.
            if (this.cmdSave.Tag.Equals("Save"))
            {
                if (this.SaveServiePlace())
                {
                    this.txtServicePlaceName.Text = "";
                    this.numServiceChargePercent.Text = "0.00";
                    this.ChooseSuitableServiceChargeLedger();

                    if (_bolAddOneRecordOnly)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        Msg.ShowInfo("The Service Place is saved successfully");
                        // Refreshes the grid so the new row appears; errors are shown and logged
                        // inside InitAvailableData.
                        this.InitAvailableData();
                    }
                }
                // Focus returns to the name box whether or not the save succeeded, ready for the
                // next entry or a correction.
                this.txtServicePlaceName.Select();
            }
            else
            {
                if (this.UpdateServicePlace())
                {
                    this.txtServicePlaceName.Text = "";
                    this.numServiceChargePercent.Text = "0.00";
                    this.ChooseSuitableServiceChargeLedger();

                    if (_bolAddOneRecordOnly)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        Msg.ShowInfo("The Service Place is updated successfully");
                        // The close button still reads Cancel here, so this click leaves update
                        // mode and re-enables the grid before it is reloaded.
                        this.cmdClose.PerformClick();
                        if (!InitAvailableData()) return;
                        DataGridView grid = this.searchView.DataGridViewControl;
                        int iColIndex = grid.ColumnCount - 1;
                        // Searches the SID column for the updated ID with a complete match, so 12
                        // does not match 112, and makes that row current.
                        int iRowIndex = DGVUtil.DataGridViewSearch(grid, _iLastProcessedID.ToString(), iColIndex, SearchMatchType.CompleteMatch);
                        if (iRowIndex >= 0)
                        {
                            grid.Focus();
                            grid.CurrentCell = grid[0, iRowIndex];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enter moves to the percentage, then to the ledger (numServiceChargePercent_KeyDown),
        /// then to the Save button (cmbServiceChargeLedger_KeyDown). Up and Down jump to the grid.
        /// </summary>
        private void txtServicePlaceName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.numServiceChargePercent.Select();
            }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                this.searchView.Focus();
            }
        }
        /// <summary>
        /// After confirmation, deletes the service place whose ID is in the last (SID) column of
        /// the selected row. On success it reloads the grid, records the ID and calls
        /// cmdClose_Click to reset the form.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to delete the selected Service Place?") == DialogResult.Yes)
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "DELETE FROM ServicePlace WHERE iID = @iID";
                DataGridView grid = this.searchView.DataGridViewControl;
                long id = Convert.ToInt64(grid.SelectedRows[0].Cells[grid.ColumnCount - 1].Value);
                command.Parameters.Add("@iID", System.Data.SqlDbType.BigInt).Value = id;

                try
                {
                    if (_dbh.ExecuteNonQuery(command, true))
                    {
                        Msg.ShowInfo("The Service Place is deleted successfully");
                        this.InitAvailableData();
                        _iLastProcessedID = id;
                        // Callers set the close caption to Cancel first, so this call resets
                        // update mode instead of closing the form.
                        cmdClose_Click(sender, e);
                    }
                }
                catch (DBLibForeignKeyViolation ex)
                {
                    // A foreign key violation means other records still use this service place.
                    // The referencing table names are taken from the inner exception message and
                    // added to the error text.
                    string sTables = DBH.GetReferenceViolationUserFriendlyTableNames(ex.InnerException.Message, "ServicePlace", "");

                    StringBuilder sb = new StringBuilder("Cannot delete the Service Place when it is in use");
                    if (sTables.Length > 0)
                    {
                        sb.AppendLine();
                        sb.AppendLine();
                        sb.Append("You may check ");
                        sb.AppendLine(sTables);
                    }
                    Msg.ShowError(sb.ToString());

                    StringBuilder innerSb = new StringBuilder(sb.ToString());
                    if (ex.InnerException != null)
                    {
                        innerSb.AppendLine();
                        innerSb.AppendLine(ex.InnerException.Message);
                    }
                    _logHandler.LogEvent(innerSb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                catch (DBLibSqlException dblibEx)
                {
                    Msg.ShowError(dblibEx.Message);

                    StringBuilder sb = new StringBuilder(dblibEx.Message);
                    if (dblibEx.InnerException != null)
                    {
                        sb.AppendLine();
                        sb.AppendLine(dblibEx.InnerException.Message);
                    }
                    _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                catch (Exception ex)
                {
                    Msg.ShowError(ex.Message);

                    StringBuilder sb = new StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        sb.AppendLine();
                        sb.AppendLine(ex.InnerException.Message);
                    }
                    _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        /// <summary>
        /// Double-click loads a row for editing only in management mode. It asks first when a name
        /// is already typed, so typed input is not replaced without warning.
        /// </summary>
        private void searchView_DoubleClick(object sender, EventArgs e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && !_bolAddOneRecordOnly)
            {
                if (this.txtServicePlaceName.Text.Length == 0 || Msg.AskQuestion("Are you sure to load the selected data for update?") == DialogResult.Yes)
                {
                    LoadUpdateData();
                }
            }
        }
        private void searchView_OnDeleteMenuClick(object sender, SearchGridViewEvent e)
        {
            // Besides the row count and mode, this path checks admin rights, because F3 reaches it
            // without going through the Delete button.
            if (searchView.DataGridViewControl.Rows.Count > 0 && !_bolAddOneRecordOnly && _upCurrentUser.IsAdminUser)
            {
                // The caption is set to Cancel so the reset inside cmdDelete_Click does not close
                // the form, then set back to Close afterwards.
                this.cmdClose.Text = "Cancel";
                cmdDelete_Click(sender, e);
                this.cmdClose.Text = "Close";
            }
        }
        private void searchView_OnEditMenuClick(object sender, SearchGridViewEvent e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && !_bolAddOneRecordOnly)
            {
                this.LoadUpdateData();
            }
        }
        /// <summary>
        /// Wired in the designer to the notifier's ThemeChanged event; reapplies the preferred
        /// fonts.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();
        }

        private void numServiceChargePercent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.cmbServiceChargeLedger.Select();
            }
        }
        private void cmbServiceChargeLedger_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                // Enter only moves focus to Save; it does not save.
                this.cmdSave.Focus();
            }
        }

        /// <summary>
        /// The window title follows the typed name, for example "Service Place Master - Terrace",
        /// and goes back to the plain title when the name is cleared.
        /// </summary>
        private void txtServicePlaceName_TextChanged(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl.Text.Length > 0)
            {
                this.Text = "Service Place Master - " + ctrl.Text;
            }
            else
            {
                this.Text = "Service Place Master";
            }
        }
    }
}
