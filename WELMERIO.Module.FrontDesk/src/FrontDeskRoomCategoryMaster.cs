/*
 * Maintains the RoomCategory table in a single dialog: the grid on the right lists every category,
 * and the entry form on the left either inserts a new category or edits the one loaded from the
 * grid. Form_Load opens the database handle that every later query uses, and FormClosed closes it.
 * Two control properties act as shared mode flags: cmdSave.Tag holds "Save" or "Update", and
 * cmdClose.Text holds "Close" or "Cancel". While a record is loaded, the grid stays disabled, and
 * cmdClose_Click switches all of these back together. In add-one-record mode, a successful save
 * closes the dialog with DialogResult.OK, and the caller reads LastProcessedMasterID.
 */
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Module.FrontDesk.Properties;
using WELMERIO.Shared.SQLClient;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskRoomCategoryMaster : Core.Util.Forms.FormExtended
    {
        #region Variable / Property

        //Variable
        private DBH _dbh;
        /// <summary>
        /// True in add-one-record mode, where every edit and delete path checks it and does nothing
        /// (F2, F3, double-click, menu items), and a successful save closes the dialog.
        /// </summary>
        private bool _bolAddOneRecordOnly;
        /// <summary>
        /// Written after each insert, update and delete call, even when the call returned false. It
        /// stays 0 until one of them runs.
        /// </summary>
        private long _iLastProcessedMasterID;
        /// <summary>
        /// Receives every logged error, tagged with the name of the failing method and its class.
        /// </summary>
        private RLogHandler _logHandler;
        /// <summary>
        /// Read only in the constructor, to decide whether the entry form is enabled.
        /// </summary>
        private UserPrivilege _upCurrentUser;

        //Property
        public long LastProcessedMasterID
        {
            // Intended to be read by the caller after the dialog closes, for example to pick the
            // category that was just added.
            get { return _iLastProcessedMasterID; }
        }

        #endregion Variable / Property

        #region Constructor and Destructor

        /// <summary>
        /// Opens the form in full maintenance mode, with grid editing and deleting enabled.
        /// </summary>
        public FrontDeskRoomCategoryMaster(RLogHandler logHandler, UserPrivilege upCurrentUser)
            : this(false, logHandler, upCurrentUser)
        {
        }

        public FrontDeskRoomCategoryMaster(bool bolAddOneRecordOnly, RLogHandler logHandler, UserPrivilege upCurrentUser)
        {
            // Must run before the lines below, because they set properties on the designer-created
            // controls.
            InitializeComponent();

            //Check right
            _upCurrentUser = upCurrentUser;
            // Users without the FrontDeskMasters privilege can still browse the grid, but the
            // whole entry form is disabled.
            gbEntryForm.Enabled = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FrontDeskMasters);

            //Value assignment
            this._bolAddOneRecordOnly = bolAddOneRecordOnly;
            this._logHandler = logHandler;

            //UI manipulation
            if (bolAddOneRecordOnly)
            {
                // Removes the F2/F3 hint from the caption, because those keys are ignored in this
                // mode.
                gbAvailableData.Text = "&Available Data";
                // In this mode cmdClose_Click always closes the form, because its reset branch
                // requires full mode, so "Cancel" is only a label here.
                cmdClose.Text = "Cancel";
            }
            else
            {
                // The grid's Edit and Delete menu items are offered only in full mode.
                searchView.ShowEditOption = true;
                searchView.ShowDeleteOption = true;
            }
        }

        #endregion Constructor and Destructor

        #region Event Handling

        /// <summary>
        /// Everything below depends on _dbh being created here, so the grid and all later queries
        /// need this to succeed.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Reset to the default cursor in the finally block, even when loading throws.
                Cursor.Current = Cursors.WaitCursor;

                //Init
                SetPreferenceStyle();
                // Sizes the window through FormUtil with 80 as the percent argument. FormClosed
                // saves the size again through FormUtil.SaveLastSizeNormalWindow.
                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                this.Location = FormUtil.CenterParentLocation(this);
                searchView.DefaultInvisibleCols.Clear();
                // Index 4 is the ID column, the fifth column of the InitAvailableData query
                // (Category, Adult, Child, AC-Room, ID), so it is hidden by default.
                searchView.DefaultInvisibleCols.Add(4);

                //load database
                _dbh = new DBH(false, CachedCompanySetting.Default.FrontDeskDatabaseName);
                Exception ex = null;
                // A null return means no connection; ex is then expected to hold the reason, which
                // is shown and logged along with any inner exception.
                if (_dbh.GetConnection(ref ex) == null)
                {
                    Msg.ShowError(ex.Message);
                    StringBuilder sbTemp = new StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        sbTemp.AppendLine();
                        sbTemp.AppendLine(ex.InnerException.Message);
                    }
                    _logHandler.LogEvent(sbTemp.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    // Only saving is blocked here; the grid stays empty because InitAvailableData
                    // is never called.
                    cmdSave.Enabled = false;
                }
                else if (!InitAvailableData())
                {
                    // If the list cannot be loaded, all input is disabled, so no save or edit can
                    // run against a failed connection.
                    cmdSave.Enabled = false;
                    gbEntryForm.Enabled = false;
                    gbAvailableData.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any other startup error is shown and logged, but the controls are left enabled.
                Msg.ShowError(ex.Message);
                StringBuilder sbTemp = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbTemp.AppendLine();
                    sbTemp.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbTemp.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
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
        /// The designer sets KeyPreview, so these shortcuts reach the form before the focused
        /// control handles them.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                // Escape uses the same logic as the Close button: it leaves update mode when the
                // button reads Cancel, and otherwise closes the form.
                cmdClose_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F2 && !_bolAddOneRecordOnly)
            {
                e.SuppressKeyPress = true;
                // F2 is ignored while a record is already loaded, so an edit in progress is never
                // overwritten by accident.
                if (!cmdSave.Tag.ToString().Equals("Update"))
                {
                    searchView_OnEditMenuClick(this,null);
                }
            }
            else if (e.KeyCode == Keys.F3 && !_bolAddOneRecordOnly)
            {
                e.SuppressKeyPress = true;
                // F3 deletes the selected grid row through the same path as the grid's Delete menu
                // item.
                searchView_OnDeleteMenuClick(this, null);
            }
            else if (e.KeyCode == Keys.F10 || e.KeyCode == Keys.S && e.Control)
            {
                // Because && binds tighter than ||, this reads as F10 or (Ctrl and S).
                e.SuppressKeyPress = true;
                // Moving focus to the button first makes the focused input control leave before
                // the save runs.
                cmdSave.Focus();
                cmdSave.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks for confirmation only in full mode when a name has been typed. After a
            // successful save the name is already cleared, so closing does not prompt.
            if (txtRoomCategoryName.Text.Length > 0 &&
                !_bolAddOneRecordOnly)
            {
                if (Msg.AskQuestion("Are you sure to close the form?") != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stores the window size for the next time the form opens. The connection is closed
            // only if Form_Load got far enough to create _dbh.
            FormUtil.SaveLastSizeNormalWindow(this);

            //Close connection
            if (_dbh != null)
                _dbh.CloseConnection();
        }

        /// <summary>
        /// Wired in the designer to the notifier's ThemeChanged event, and re-applies the preferred
        /// font.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        private void SetPreferenceStyle()
        {
            // Setting the form font also changes every control that does not set its own font, and
            // with AutoScaleMode.Font the layout scales with it.
            Font fontDialog = PreferenceSetting.Default.DefaultFont;
            this.Font = fontDialog;
        }

        #endregion Event Handling

        #region Logic Method

        /// <summary>
        /// Rebinds the grid to a fresh copy of the table. It is also called after each successful
        /// save, update and delete.
        /// </summary>
        private bool InitAvailableData()
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                StringBuilder sbTemp = new StringBuilder();
                sbTemp.AppendLine("SELECT vRoomCategory AS Category,");
                sbTemp.AppendLine("       iAdultCapacity AS Adult,");
                sbTemp.AppendLine("       iChildCapacity AS Child,");
                sbTemp.AppendLine("       bolACRoom AS [AC-Room],");
                // ID must stay the last selected column: the update, the delete and the
                // parameterless LoadUpdateData all read it from ColumnCount - 1.
                sbTemp.AppendLine("       iRoomCategoryID AS ID");
                sbTemp.AppendLine("FROM RoomCategory");
                sbTemp.AppendLine("ORDER BY Category");
                string strSQL = sbTemp.ToString();
                searchView.DataGridViewControl.DataSource = _dbh.GetInitedDataTableObject(strSQL, true);
                DGVUtil.AlignFormatNumericColumn(searchView.DataGridViewControl);
                // The category name column takes the width left over by the other columns, but
                // never less than 30 pixels.
                searchView.DataGridViewControl.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                searchView.DataGridViewControl.Columns[0].MinimumWidth = 30;

                return true; //Success;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbTemp = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbTemp.AppendLine();
                    sbTemp.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbTemp.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                // A false return makes Form_Load disable the entry form, the grid and the Save
                // button.
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Validates the entry, inserts one RoomCategory row using parameters, and returns the
        /// result of the database call.
        /// </summary>
        private bool SaveHotelRoomCategoryMaster()
        {
            try
            {
                if (!ValidateFormInput())
                    return false;

                StringBuilder sbTemp = new StringBuilder();
                sbTemp.AppendLine("INSERT INTO RoomCategory (");
                sbTemp.AppendLine(" vRoomCategory,");
                sbTemp.AppendLine(" iAdultCapacity,");
                sbTemp.AppendLine(" iChildCapacity,");
                sbTemp.AppendLine(" bolACRoom,");
                sbTemp.AppendLine(" vDescription");
                sbTemp.AppendLine(" )");
                sbTemp.AppendLine("VALUES (");
                sbTemp.AppendLine(" @vRoomCategory,");
                sbTemp.AppendLine(" @iAdultCapacity,");
                sbTemp.AppendLine(" @iChildCapacity,");
                sbTemp.AppendLine(" @bolACRoom,");
                sbTemp.AppendLine(" @vDescription");
                sbTemp.AppendLine(" )");

                SqlCommand cmdTemp = new SqlCommand(sbTemp.ToString());
                // The parameter sizes 50 and 255 match the MaxLength values the designer sets on
                // the two text boxes.
                cmdTemp.Parameters.Add("@vRoomCategory", System.Data.SqlDbType.NVarChar, 50).Value = txtRoomCategoryName.Text;
                // NumericUpDown values are decimals. The designer limits them to 1–5000 adults and
                // 0–5000 children, and they are sent as Int parameters.
                cmdTemp.Parameters.Add("@iAdultCapacity", System.Data.SqlDbType.Int).Value = numAdultCapacity.Value;
                cmdTemp.Parameters.Add("@iChildCapacity", System.Data.SqlDbType.Int).Value = numChildCapacity.Value;
                cmdTemp.Parameters.Add("@bolACRoom", System.Data.SqlDbType.Bit).Value = chkACRoom.Checked;
                cmdTemp.Parameters.Add("@vDescription", System.Data.SqlDbType.NVarChar, 255).Value = txtDescription.Text;
                object objIdentity;
                // The scalar result comes back through objIdentity. Convert.ToInt64 gives 0 when
                // that value is null.
                bool bolReturn = _dbh.ExecuteScalar(cmdTemp, true, out objIdentity);
                _iLastProcessedMasterID = Convert.ToInt64(objIdentity);
                return bolReturn;
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation ex)
            {
                // A unique-index violation is reported as a duplicate category name and is not
                // logged, unlike other errors.
                if (ex.InnerException != null && ex.InnerException.Message.Contains("UK_RoomCategory_CategoryName"))
                    Msg.ShowError("The Room Category Name " + txtRoomCategoryName.Text + " is already exist");
                else
                    Msg.ShowError("The Room Category Name " + txtRoomCategoryName.Text + " is already exist");
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbTemp = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbTemp.AppendLine();
                    sbTemp.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbTemp.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Writes the entry form back to the row selected in the grid. The grid stays disabled
        /// while editing, so that selection cannot change in the meantime.
        /// </summary>
        private bool UpdateHotelRoomCategoryMaster()
        {
            try
            {
                if (!ValidateFormInput())
                    return false;

                StringBuilder sbTemp = new StringBuilder();
                sbTemp.AppendLine("UPDATE RoomCategory");
                sbTemp.AppendLine("SET vRoomCategory = @vRoomCategory,");
                sbTemp.AppendLine("    iAdultCapacity = @iAdultCapacity,");
                sbTemp.AppendLine("    iChildCapacity = @iChildCapacity,");
                sbTemp.AppendLine("    bolACRoom = @bolACRoom,");
                sbTemp.AppendLine("    vDescription = @vDescription");
                sbTemp.AppendLine("WHERE iRoomCategoryID = @iRoomCategoryID");

                string strSQL = sbTemp.ToString();
                // The ID comes from the last grid column of the first selected row. If no row is
                // selected, the generic catch below shows and logs the error.
                long iRoomCategoryID = Convert.ToInt64(searchView.DataGridViewControl.SelectedRows[0].Cells[searchView.DataGridViewControl.ColumnCount - 1].Value);

                SqlCommand cmdTemp = new SqlCommand(strSQL);
                cmdTemp.Parameters.Add("@vRoomCategory", System.Data.SqlDbType.NVarChar, 50).Value = txtRoomCategoryName.Text;
                cmdTemp.Parameters.Add("@iAdultCapacity", System.Data.SqlDbType.Int).Value = numAdultCapacity.Value;
                cmdTemp.Parameters.Add("@iChildCapacity", System.Data.SqlDbType.Int).Value = numChildCapacity.Value;
                cmdTemp.Parameters.Add("@bolACRoom", System.Data.SqlDbType.Bit).Value = chkACRoom.Checked;
                cmdTemp.Parameters.Add("@vDescription", System.Data.SqlDbType.NVarChar, 255).Value = txtDescription.Text;
                cmdTemp.Parameters.Add("@iRoomCategoryID", System.Data.SqlDbType.BigInt).Value = iRoomCategoryID;

                bool bolReturn = _dbh.ExecuteNonQuery(cmdTemp, true);
                // Records the ID of the edited row, not a value returned by the database.
                _iLastProcessedMasterID = iRoomCategoryID;
                return bolReturn;
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                Msg.ShowError("The Room Category Name " + txtRoomCategoryName.Text + " is already exist");
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbTemp = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbTemp.AppendLine();
                    sbTemp.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbTemp.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Only the name is checked. The capacities rely on the Minimum and Maximum values of their
        /// NumericUpDown controls.
        /// </summary>
        private bool ValidateFormInput()
        {
            if (txtRoomCategoryName.Text.Length == 0)
            {
                Msg.ShowWarning("The Room Category Name cannot be empty");
                txtRoomCategoryName.Select();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts editing the selected row: it locks the grid, colors the selection coral to mark
        /// the row being edited, and then loads the row by its ID.
        /// </summary>
        private void LoadUpdateData()
        {
            try
            {
                DataGridView dgv = searchView.DataGridViewControl;
                long iRoomCategoryID = Convert.ToInt64(dgv.SelectedRows[0].Cells[dgv.ColumnCount - 1].Value);
                // The grid is disabled before the overload runs, so the overload skips its own
                // row-selection block.
                searchView.Enabled = false;//Disable lstView
                dgv.DefaultCellStyle.SelectionBackColor = Color.Coral;
                LoadUpdateData(iRoomCategoryID);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbTemp = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbTemp.AppendLine();
                    sbTemp.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbTemp.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Fills the entry form from the database row with the given ID and switches the form into
        /// update mode.
        /// </summary>
        private void LoadUpdateData(long iRoomCategoryID)
        {
            StringBuilder sbTemp = new StringBuilder();
            sbTemp.AppendLine("SELECT vRoomCategory,");
            sbTemp.AppendLine("       iAdultCapacity,");
            sbTemp.AppendLine("       iChildCapacity,");
            sbTemp.AppendLine("       bolACRoom,");
            sbTemp.AppendLine("       vDescription");
            sbTemp.AppendLine("FROM RoomCategory");
            sbTemp.AppendLine("WHERE iRoomCategoryID = ");
            // The ID is appended as the text of a long value.
            sbTemp.AppendLine(iRoomCategoryID.ToString());
            string strSQL = sbTemp.ToString();
            System.Data.DataTable dtTemp = _dbh.GetInitedDataTableObject(strSQL,true);
            // If nothing is returned, the form is left unchanged and the mode is not switched.
            if (dtTemp == null || dtTemp.Rows.Count == 0)
            {
                Msg.ShowWarning("No data found! Please reload the form to show the current available data");
                return;
            }

            try
            { 
                txtRoomCategoryName.Text = dtTemp.Rows[0]["vRoomCategory"].ToString();
                // Assigning a value outside the control's Minimum or Maximum makes NumericUpDown
                // throw ArgumentOutOfRangeException, which the catch below shows and logs.
                numAdultCapacity.Value = Convert.ToDecimal(dtTemp.Rows[0]["iAdultCapacity"]);
                numChildCapacity.Value = Convert.ToDecimal(dtTemp.Rows[0]["iChildCapacity"]);
                chkACRoom.Checked = MyCore.GetBool(dtTemp.Rows[0]["bolACRoom"]);
                txtDescription.Text = dtTemp.Rows[0]["vDescription"].ToString();
                // Runs only when this overload is reached with the grid still enabled. It looks
                // for a row matching the ID, then locks and colors the grid as the parameterless
                // overload does.
                if (searchView.Enabled)
                {
                    DataGridView dgv = searchView.DataGridViewControl;
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        if (Convert.ToInt64(row.Cells[0].Value) == iRoomCategoryID)
                        {
                            row.Selected = true;
                            break;
                        }
                    }

                    searchView.Enabled = false;//Disable lstView
                    dgv.DefaultCellStyle.SelectionBackColor = Color.Coral;
                }

                // Enters update mode: the Delete button appears, Close becomes Cancel, and the
                // Save tag becomes Update. cmdClose_Click undoes all three together.
                cmdDelete.Visible = true;
                cmdDelete.Enabled = true;
                cmdClose.Text = "Cancel";
                cmdSave.Tag = "Update";
                txtRoomCategoryName.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbTemp2 = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbTemp2.AppendLine();
                    sbTemp2.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbTemp2.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion Logic Method

        #region Control's Event Handling

        /// <summary>
        /// In full mode, "Cancel" means leave update mode instead of closing. In add-one-record
        /// mode, or when the button reads "Close", the form closes.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            if (cmdClose.Text.Equals("Cancel") &&
                !_bolAddOneRecordOnly)
            {
                //Reset form
                txtRoomCategoryName.Text = "";
                // Only the name and description are cleared. The capacities and the AC check box
                // keep their last values.
                txtDescription.Text = "";
                searchView.Enabled = true;
                // Restores the normal selection color that LoadUpdateData replaced with coral.
                searchView.DataGridViewControl.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                cmdDelete.Visible = false;
                cmdClose.Text = "Close";
                cmdSave.Tag = "Save";
                txtRoomCategoryName.Select();
            }
            else
                this.Close();
        }

        /// <summary>
        /// The Save button's Tag picks the action: "Save" inserts a new row, and any other value
        /// updates the loaded one.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Equals on the object Tag still compares by string value, because the Tag holds a
            // string.
            if (cmdSave.Tag.Equals("Save"))
            {
                if (SaveHotelRoomCategoryMaster())
                {
                    //Reset Entry Form
                    txtRoomCategoryName.Text = "";
                    txtDescription.Text = "";

                    //Close Or Continue
                    if (_bolAddOneRecordOnly)
                    {
                        // Returns OK to the caller. FormClosing does not ask for confirmation in
                        // this mode.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        Msg.ShowInfo("The Room Category master is saved successfully");
                        // Refreshes the grid so the new category appears in it.
                        InitAvailableData();
                    }
                }
                // Focus returns to the name box whether the insert succeeded or failed.
                txtRoomCategoryName.Select();
            }
            else
            {
                if (UpdateHotelRoomCategoryMaster())
                {
                    //Reset Entry Form
                    txtRoomCategoryName.Text = "";
                    txtDescription.Text = "";

                    //Close Or Continue
                    if (_bolAddOneRecordOnly)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        Msg.ShowInfo("The Room Category master is updated successfully");
                        // Clicking the button while it reads Cancel leaves update mode before the
                        // grid is reloaded.
                        cmdClose.PerformClick();
                        InitAvailableData();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the row selected in the grid after the user confirms. It is reached from the
        /// Delete button in update mode and also through F3 or the grid menu.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to delete the selected Room Category master?") ==
                DialogResult.Yes)
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandText = "DELETE FROM RoomCategory WHERE iRoomCategoryID = @iRoomCategoryID";
                DataGridView dgv = searchView.DataGridViewControl;
                // The ID comes from the last grid column, the same position the update uses.
                long iRoomCategoryID = Convert.ToInt64(dgv.SelectedRows[0].Cells[dgv.ColumnCount - 1].Value);
                objCmd.Parameters.Add("@iRoomCategoryID", System.Data.SqlDbType.BigInt).Value = iRoomCategoryID;
                try
                {
                    if (_dbh.ExecuteNonQuery(objCmd, true))
                    {
                        Msg.ShowInfo("The Room Category master is deleted successfully");
                        InitAvailableData();
                        // The ID is recorded after the grid refresh. cmdClose_Click then resets
                        // the form when the button reads Cancel, which the menu path sets
                        // beforehand, and otherwise closes the form.
                        _iLastProcessedMasterID = iRoomCategoryID;
                        cmdClose_Click(sender,e);
                    }
                }
                catch (DBLibForeignKeyViolation ex)
                {
                    // Builds a readable list of the tables that still reference this category from
                    // the inner exception message. When that list is empty, only the generic
                    // sentence is shown.
                    string strReferenceViolationMsg = DBH.GetReferenceViolationUserFriendlyTableNames(ex.InnerException.Message, "RoomCategory", "");

                    StringBuilder sbTemp = new StringBuilder("Cannot delete the Room Category master when it is in use");
                    if (strReferenceViolationMsg.Length > 0)
                    {
                        sbTemp.AppendLine();
                        sbTemp.AppendLine();
                        sbTemp.Append("You may check ");
                        sbTemp.AppendLine(strReferenceViolationMsg);
                    }
                    Msg.ShowError(sbTemp.ToString());
                    StringBuilder sbTemp2 = new StringBuilder(sbTemp.ToString());
                    if (ex.InnerException != null)
                    {
                        sbTemp2.AppendLine();
                        sbTemp2.AppendLine(ex.InnerException.Message);
                    }
                    _logHandler.LogEvent(sbTemp2.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                catch (Exception ex)
                {
                    Msg.ShowError(ex.Message);
                    StringBuilder sbTemp = new StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        sbTemp.AppendLine();
                        sbTemp.AppendLine(ex.InnerException.Message);
                    }
                    _logHandler.LogEvent(sbTemp.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        /// <summary>
        /// Loading overwrites the entry form, so the user is asked to confirm only when a name has
        /// already been typed.
        /// </summary>
        private void searchView_DoubleClick(object sender, EventArgs e)
        {
            if(searchView.DataGridViewControl.Rows.Count > 0 &&
               !_bolAddOneRecordOnly)
            {   
                if (txtRoomCategoryName.Text.Length == 0 || 
                    Msg.AskQuestion("Are you sure to load the selected data for update?") ==
                    DialogResult.Yes)
                {
                    LoadUpdateData();
                }
            }
        }

        private void searchView_OnDeleteMenuClick(object sender, Controls.Custom.SearchGridViewEvent e)
        {
            // Does nothing on an empty grid or in add-one-record mode.
            if (searchView.DataGridViewControl.Rows.Count > 0 &&
               !_bolAddOneRecordOnly)
            {
                // Cancel is set only for the call below, so that a successful delete ends in
                // cmdClose_Click resetting the form instead of closing it. Close is restored
                // afterwards unless a record is still loaded for update.
                cmdClose.Text = "Cancel";
                cmdDelete_Click(sender, e);
                if (!cmdSave.Tag.ToString().Equals("Update"))
                    cmdClose.Text = "Close";
            }
        }

        /// <summary>
        /// Reached by F2 and the grid menu; unlike a double-click, it loads the row without asking
        /// for confirmation.
        /// </summary>
        private void searchView_OnEditMenuClick(object sender, Controls.Custom.SearchGridViewEvent e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && 
               !_bolAddOneRecordOnly)
            {
                LoadUpdateData();
            }
        }

        /// <summary>
        /// Enter moves to the next control, and Up or Down moves focus straight to the grid to pick
        /// a row.
        /// </summary>
        private void txtRoomCategoryName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                // The arguments search forward, stop only at tab stops, skip nested children, and
                // do not wrap past the last control.
                this.txtRoomCategoryName.Parent.SelectNextControl(this.txtRoomCategoryName, true, true, false, false);
            }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                e.SuppressKeyPress = true;
                searchView.Focus();
            }
        }

        /// <summary>
        /// Shared by the capacity boxes and the AC check box, so that Enter moves focus forward
        /// like Tab does.
        /// </summary>
        private void Enter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                Control objCurrentTextBox = sender as Control;
                objCurrentTextBox.Parent.SelectNextControl(objCurrentTextBox, true, true, false, false);
            }
        }

        /// <summary>
        /// In the multi-line description, Enter normally inserts a line break. KeyDown runs before
        /// the key is applied, so Enter on text that already ends in a line break (for example "Sea
        /// view\r\n") moves focus to Save, and no second line break is added.
        /// </summary>
        private void txtDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.txtDescription.Text.EndsWith("\r\n"))
                {
                    e.SuppressKeyPress = true;
                    cmdSave.Select();
                }
            }
        }

        #endregion Control's Event Handling
    }
}
