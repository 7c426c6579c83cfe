/*
 * A Windows Forms dialog for listing, adding, editing and deleting rows of the TaxTypes table,
 * where each row holds a name, an input/output flag and a nature text. Form_Load opens the
 * connection that all later queries share through _dbh and fills the grid through
 * InitAvailableData. Selecting a grid row (F2, double-click or menu) runs LoadUpdateData, which
 * copies the row into the entry controls and switches the form into edit mode. That mode is marked
 * by cmdSave.Tag being "Update" and cmdClose.Text being "Cancel"; cmdSave_Click branches on the
 * tag, and cmdClose_Click on the caption resets the mode. Save, update and delete each refresh the
 * grid afterwards.
 */
namespace WELMERIO.Forms
{
    public partial class TaxTypeMaster : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Created in Form_Load and disposed in Form_FormClosed; stays null if Form_Load fails
        /// before creating it.
        /// </summary>
        private WELMERIO.Shared.SQLClient.DBH _dbh;
        /// <summary>
        /// Both privilege flags take the same IsAdminUser value in the constructor, so a user has
        /// either both or neither.
        /// </summary>
        private bool _bolEditPrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;

        public TaxTypeMaster()
        {
            InitializeComponent();

            var user = Program.CurrentUser;

            // Non-admin users can browse the grid but cannot type into the entry group.
            gbEntryForm.Enabled = user.IsAdminUser;

            _bolEditPrivilegeAvailable = user.IsAdminUser;
            _bolDeletePrivilegeAvailable = user.IsAdminUser;

            // The flags decide whether the grid offers its edit and delete options, and the group
            // title below lists only the shortcut keys that will work.
            searchView.ShowEditOption = _bolEditPrivilegeAvailable;
            searchView.ShowDeleteOption = _bolDeletePrivilegeAvailable;

            if (!_bolEditPrivilegeAvailable && !_bolDeletePrivilegeAvailable)
            {
                gbAvailableData.Text = "T&ax Type Data";
            }
            else if (!_bolEditPrivilegeAvailable)
            {
                gbAvailableData.Text = "T&ax Type Data   [F3: Delete]";
            }
            else if (!_bolDeletePrivilegeAvailable)
            {
                gbAvailableData.Text = "T&ax Type Data   [F2: Edit]";
            }
        }

        private void Form_Load(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                SetPreferenceStyle();
                // Pairs with SaveLastSizeNormalWindow in Form_FormClosed, which stores the size
                // this call reads back.
                Size = WELMERIO.Core.Util.FormUtil.GetLastOrNPercentParentSize(this, 80);
                Location = WELMERIO.Core.Util.FormUtil.CenterParentLocation(this);

                // Indexes 1 and 2 are the In-Out and ID columns in InitAvailableData's query, so
                // only Tax-Type is shown by default.
                searchView.DefaultInvisibleCols.Clear();
                searchView.DefaultInvisibleCols.Add(1);
                searchView.DefaultInvisibleCols.Add(2);

                cmbInputOutput.Items.Clear();
                // The item order matters: index 0 (Input Tax) and index 1 (Output Tax) are written
                // directly as the bolInputOutput bit by SaveForm and UpdateForm.
                cmbInputOutput.Items.Add("Input Tax (Purchase)");
                cmbInputOutput.Items.Add("Output Tax (Sale)");
                cmbInputOutput.SelectedIndex = 0;

                // Indexes follow the designer's item list: 0 is "GST" and 1 is "VAT".
                if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.IsGSTEnabled)
                {
                    cmbTaxNature.SelectedIndex = 0;
                }
                else
                {
                    cmbTaxNature.SelectedIndex = 1;
                }

                _dbh = new WELMERIO.Shared.SQLClient.DBH("Tax Type Master");
                System.Exception dbException = null;

                // On a failed connection the save button is disabled and InitAvailableData is
                // never called, so the grid stays empty.
                if (_dbh.GetConnection(ref dbException) == null)
                {
                    WELMERIO.Core.Util.Msg.ShowError(dbException.Message);

                    System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(dbException.Message);
                    if (dbException.InnerException != null)
                    {
                        sbMessage.AppendLine();
                        sbMessage.AppendLine(dbException.InnerException.Message);
                    }
                    Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                        System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                    cmdSave.Enabled = false;
                    return;
                }

                // If the list cannot be loaded, the whole form is locked instead of letting the
                // user work against an unknown state.
                if (!InitAvailableData())
                {
                    FormInputEnabled(false);
                }
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);

                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return;
            }
            finally
            {
                // Runs on every path, including the early returns, so the wait cursor never stays
                // on.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape goes through cmdClose_Click, so in edit mode it only cancels the edit;
            // otherwise it closes the form, which may raise the FormClosing question.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                e.SuppressKeyPress = true;

                cmdClose_Click(sender, e);
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F2) // Please keep this code above the F10 and Ctrl+S
            {
                if (_bolEditPrivilegeAvailable)
                {
                    e.SuppressKeyPress = true;

                    // While already editing, F2 is swallowed but does not reload another row;
                    // without the privilege the key falls through unhandled.
                    if (cmdSave.Tag.ToString() != "Update")
                    {
                        searchView_OnEditMenuClick(this, null);
                    }
                    return;
                }
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F3) // Please keep this code above the F10 and Ctrl+S
            {
                if (_bolDeletePrivilegeAvailable)
                {
                    e.SuppressKeyPress = true;
                    searchView_OnDeleteMenuClick(this, null);
                    return;
                }
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F10 || (e.KeyCode == System.Windows.Forms.Keys.S && e.Control))
            {
                e.SuppressKeyPress = true;
                // Moving focus to cmdSave first fires txtTaxType's Leave handler, which trims the
                // text before SaveForm or UpdateForm checks it for emptiness.
                cmdSave.Focus();
                cmdSave.PerformClick();
                return;
            }
        }

        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The question appears only when the tax type box holds text; with an empty box the
            // form closes at once.
            if (txtTaxType.Text.Length > 0 && !(WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to close the form?") == System.Windows.Forms.DialogResult.Yes))
            {
                e.Cancel = true;
            }
        }

        private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Saves the size for the next GetLastOrNPercentParentSize call in Form_Load.
            WELMERIO.Core.Util.FormUtil.SaveLastSizeNormalWindow(this);
            if (_dbh != null)
            {
                _dbh.Dispose();
            }
        }

        /// <summary>
        /// Called on load and again whenever preferenceChangeNotifier raises ThemeChanged.
        /// </summary>
        private void SetPreferenceStyle()
        {
            System.Drawing.Font font = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DefaultFont;
            Font = font;
        }

        /// <summary>
        /// Used only with false, after the grid fails to load in Form_Load.
        /// </summary>
        private void FormInputEnabled(bool bolEnable)
        {
            cmdSave.Enabled = bolEnable;
            gbEntryForm.Enabled = bolEnable;
            gbAvailableData.Enabled = bolEnable;
        }

        /// <summary>
        /// Returns true once the grid is bound, false after showing and logging any error; callers
        /// use the result to decide whether to lock the form or skip reselecting a row.
        /// </summary>
        private bool InitAvailableData()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                System.Text.StringBuilder sbSQLCmd = new System.Text.StringBuilder();

                // The ID column must stay last: UpdateForm, LoadUpdateData, cmdDelete_Click and
                // cmdSave_Click all read the ID from the row's last column.
                sbSQLCmd.AppendLine("SELECT vTaxType AS [Tax-Type],");
                sbSQLCmd.AppendLine("       bolInputOutput AS [In-Out],");
                sbSQLCmd.AppendLine("       iTaxTypeID AS ID");
                sbSQLCmd.AppendLine("FROM TaxTypes");
                // Sorts by the first column, the tax type name.
                sbSQLCmd.AppendLine("ORDER BY 1");

                string strSQLCmd = sbSQLCmd.ToString();
                System.Data.DataTable dtAvailableData = _dbh.GetInitedDataTableObject(strSQLCmd, true);

                searchView.DataGridViewControl.DataSource = dtAvailableData;

                WELMERIO.Core.RUtil.DGVUtil.AlignFormatNumericColumn(searchView.DataGridViewControl);

                // Only the visible name column stretches, with a 100-pixel floor so it stays
                // readable in a narrow form.
                searchView.DataGridViewControl.Columns[0].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                searchView.DataGridViewControl.Columns[0].MinimumWidth = 100;

                return true;
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);

                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Inserts the entry controls as a new row and returns true on success; every failure is
        /// reported to the user here and returns false.
        /// </summary>
        private bool SaveForm()
        {
            try
            {
                // Whitespace-only input reaches this check as empty because TextTrimOn_Leave has
                // already trimmed it.
                if (txtTaxType.Text.Length == 0)
                {
                    WELMERIO.Core.Util.Msg.ShowWarning("The Tax Type cannot be empty");
                    return false;
                }

                System.Text.StringBuilder sbSQLCmd = new System.Text.StringBuilder();
                sbSQLCmd.AppendLine("INSERT INTO TaxTypes (");
                sbSQLCmd.AppendLine(" iTaxTypeID,");
                sbSQLCmd.AppendLine(" vTaxType,");
                sbSQLCmd.AppendLine(" bolInputOutput,");
                sbSQLCmd.AppendLine(" vTag1");
                sbSQLCmd.AppendLine(" )");
                sbSQLCmd.AppendLine("VALUES (");
                // The new ID is computed inside the same statement: an empty table gives
                // ISNULL(NULL, 0) + 1 = 1, and a table whose highest ID is 7 gives 8.
                sbSQLCmd.AppendLine(" (SELECT ISNULL(MAX(iTaxTypeID), 0) + 1 AS iNextID FROM TaxTypes),");
                sbSQLCmd.AppendLine(" @vTaxType,");
                sbSQLCmd.AppendLine(" @bolInputOutput,");
                sbSQLCmd.AppendLine(" @vTag1");
                sbSQLCmd.AppendLine(" )");

                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand(sbSQLCmd.ToString());
                // The 100-character size matches txtTaxType's MaxLength.
                sqlCmd.Parameters.Add("@vTaxType", System.Data.SqlDbType.NVarChar, 100).Value = txtTaxType.Text;
                // The combo index becomes the bit: 0 (Input Tax) stores 0 and 1 (Output Tax)
                // stores 1.
                sqlCmd.Parameters.Add("@bolInputOutput", System.Data.SqlDbType.Bit).Value = cmbInputOutput.SelectedIndex;
                // The nature is stored as the selected combo text, such as "GST", which
                // LoadUpdateData later matches back to an item.
                sqlCmd.Parameters.Add("@vTag1", System.Data.SqlDbType.NVarChar, 255).Value = cmbTaxNature.Text;

                return _dbh.ExecuteNonQuery(sqlCmd, true);
            }
            catch (WELMERIO.Shared.SQLClient.DBLibPrimaryIndexUniqueIndexViolation dbEx)
            {
                // A violation naming UK_TaxTypes is reported as a duplicate name; any other unique
                // or primary key clash is reported as a name or ID clash.
                if (dbEx.InnerException.Message.Contains("UK_TaxTypes"))
                {
                    WELMERIO.Core.Util.Msg.ShowError("The Tax Type is already exist");
                    txtTaxType.Select();
                }
                else
                {
                    WELMERIO.Core.Util.Msg.ShowError("The Tax Type or its ID is already exist");
                    txtTaxType.Select();
                }
                return false;
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);

                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
        }

        /// <summary>
        /// Updates the row selected in the grid; the ID goes out even when validation fails, and
        /// cmdSave_Click uses it to reselect the row after a successful refresh.
        /// </summary>
        private bool UpdateForm(out long iLastProcessedID)
        {
            iLastProcessedID = 0;
            try
            {
                System.Windows.Forms.DataGridView dgv = searchView.DataGridViewControl;
                // The grid is disabled during edit mode, so the selected row is still the one
                // LoadUpdateData loaded.
                iLastProcessedID = System.Convert.ToInt64(dgv.SelectedRows[0].Cells[dgv.ColumnCount - 1].Value);

                if (txtTaxType.Text.Length == 0)
                {
                    WELMERIO.Core.Util.Msg.ShowWarning("The Tax Type cannot be empty");
                    txtTaxType.Select();
                    return false;
                }

                System.Text.StringBuilder sbSQLCmd = new System.Text.StringBuilder();
                sbSQLCmd.AppendLine("UPDATE TaxTypes");
                sbSQLCmd.AppendLine("   SET vTaxType = @vTaxType, ");
                sbSQLCmd.AppendLine("       bolInputOutput = @bolInputOutput, ");
                sbSQLCmd.AppendLine("       vTag1 = @vTag1 ");
                sbSQLCmd.AppendLine(" WHERE iTaxTypeID = @iTaxTypeID");

                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand(sbSQLCmd.ToString());
                sqlCmd.Parameters.Add("@vTaxType", System.Data.SqlDbType.NVarChar, 100).Value = txtTaxType.Text;
                sqlCmd.Parameters.Add("@bolInputOutput", System.Data.SqlDbType.Bit).Value = cmbInputOutput.SelectedIndex;
                sqlCmd.Parameters.Add("@vTag1", System.Data.SqlDbType.NVarChar, 255).Value = cmbTaxNature.Text;
                // Same parameters as SaveForm plus the row key.
                sqlCmd.Parameters.Add("@iTaxTypeID", System.Data.SqlDbType.BigInt).Value = iLastProcessedID;
                return _dbh.ExecuteNonQuery(sqlCmd, true);
            }
            catch (WELMERIO.Shared.SQLClient.DBLibPrimaryIndexUniqueIndexViolation dbEx)
            {
                if (dbEx.InnerException.Message.Contains("UK_TaxTypes"))
                {
                    WELMERIO.Core.Util.Msg.ShowError("The Tax Type is already exist");
                    txtTaxType.Select();
                }
                else
                {
                    WELMERIO.Core.Util.Msg.ShowError("The Tax Type or its ID is already exist");
                    txtTaxType.Select();
                }
                return false;
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);

                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
        }

        /// <summary>
        /// Reads the selected row's ID, locks the grid and colours the selection coral to mark the
        /// row under edit, then loads it; with no selected row, SelectedRows[0] throws and the
        /// catch below reports it.
        /// </summary>
        private void LoadUpdateData()
        {
            try
            {
                System.Windows.Forms.DataGridView dgv = searchView.DataGridViewControl;
                long iTaxTypeID = System.Convert.ToInt64(dgv.SelectedRows[0].Cells[dgv.Columns.Count - 1].Value);
                searchView.Enabled = false;
                dgv.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Coral;
                LoadUpdateData(iTaxTypeID);
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);

                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Fills the entry controls from the database row and puts the form into edit mode; the
        /// query runs outside this method's try block, so its exceptions reach the caller's catch.
        /// </summary>
        private void LoadUpdateData(long iTaxTypeID)
        {
            System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
            sbSQL.AppendLine("SELECT vTaxType,");
            sbSQL.AppendLine(" bolInputOutput,");
            sbSQL.AppendLine(" vTag1");
            sbSQL.AppendLine("FROM TaxTypes");
            // The ID is a long, so formatting it produces only digits.
            sbSQL.AppendFormat("WHERE (iTaxTypeID = {0})", iTaxTypeID);

            string strSQLCmd = sbSQL.ToString();
            System.Data.DataTable dtUpdateData = _dbh.GetInitedDataTableObject(strSQLCmd, true);

            if (dtUpdateData == null || dtUpdateData.Rows.Count == 0)
            {
                WELMERIO.Core.Util.Msg.ShowWarning("No data found! Please reload the form to show the current available data");
                return;
            }

            try
            {
                txtTaxType.Text = dtUpdateData.Rows[0]["vTaxType"].ToString();
                // The bit comes back as a bool, which Convert.ToInt32 turns into 0 or 1, the
                // matching combo index.
                cmbInputOutput.SelectedIndex = System.Convert.ToInt32(dtUpdateData.Rows[0]["bolInputOutput"]);
                string taxNature = dtUpdateData.Rows[0]["vTag1"].ToString();
                // Rows with no stored nature are shown as VAT.
                if (taxNature.Length == 0)
                {
                    taxNature = "VAT";
                }
                // FindString does a case-insensitive prefix match: "Service Tax" gives index 3,
                // "VAT" gives 1, and an unknown value such as "Excise" gives -1, which falls back
                // to index 0 ("GST").
                int index = cmbTaxNature.FindString(taxNature);
                if (index < 0)
                {
                    index = 0;
                }
                cmbTaxNature.SelectedIndex = index;

                // These three changes are the edit-mode state that cmdClose_Click undoes and
                // cmdSave_Click and Form_KeyDown test.
                cmdDelete.Visible = _bolDeletePrivilegeAvailable;
                cmdDelete.Enabled = _bolDeletePrivilegeAvailable;
                cmdClose.Text = "Cancel";
                cmdSave.Tag = "Update";
                txtTaxType.Select();
            }
            catch (System.Exception ex)
            {
                WELMERIO.Core.Util.Msg.ShowError(ex.Message);

                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// The "Cancel" caption means edit mode: the button then leaves edit mode instead of
        /// closing the form.
        /// </summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            if (cmdClose.Text == "Cancel")
            {
                // Only the name box is cleared; the two combo boxes keep the values of the row
                // that was being edited.
                txtTaxType.Text = "";

                searchView.Enabled = true;
                searchView.DataGridViewControl.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                cmdDelete.Visible = false;
                cmdClose.Text = "Close";
                cmdSave.Tag = "Save";
                txtTaxType.Select();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Wired to txtTaxType's Leave event; it trims whatever control raised it.
        /// </summary>
        private void TextTrimOn_Leave(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
            ctrl.Text = ctrl.Text.Trim();
        }

        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            // Tag "Save" means a new row; any other tag, set to "Update" by LoadUpdateData, means
            // the loaded row is updated.
            if (cmdSave.Tag.Equals("Save"))
            {
                if (SaveForm())
                {
                    txtTaxType.Text = "";
                    WELMERIO.Core.Util.Msg.ShowInfo("The Tax Type is saved successfully");

                    InitAvailableData();
                }
                // Reached on failure too, so the user can correct the name straight away.
                txtTaxType.Select();
            }
            else
            {
                long iLastProcessedID;
                if (UpdateForm(out iLastProcessedID))
                {
                    txtTaxType.Text = "";
                    WELMERIO.Core.Util.Msg.ShowInfo("The Tax Type is updated successfully");
                    // cmdClose still reads "Cancel" here, so this click resets edit mode rather
                    // than closing the form.
                    cmdClose.PerformClick();

                    if (!InitAvailableData()) return;

                    System.Windows.Forms.DataGridView dgv = searchView.DataGridViewControl;
                    int iColIndex = dgv.ColumnCount - 1;
                    // Looks up the updated ID in the last column with a whole-value match; a
                    // negative result means the row was not found and no row is selected.
                    int intRowIndex = WELMERIO.Core.RUtil.DGVUtil.DataGridViewSearch(dgv, iLastProcessedID.ToString(), iColIndex, WELMERIO.Core.RUtil.SearchMatchType.CompleteMatch);
                    if (intRowIndex >= 0)
                    {
                        dgv.Focus();
                        dgv.CurrentCell = dgv[0, intRowIndex]; // Other DataViewColumnIndex might get hide
                    }
                }
            }
        }

        /// <summary>
        /// Return moves to the next tab stop without wrapping; Up or Down jumps to the grid so the
        /// user can pick a row from the keyboard.
        /// </summary>
        private void txtTaxType_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.SuppressKeyPress = true;
                SelectNextControl((System.Windows.Forms.Control)sender, true, true, true, false);
                return;
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Down || e.KeyCode == System.Windows.Forms.Keys.Up)
            {
                searchView.Focus();
                return;
            }
        }

        private void txtGovtID_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.SuppressKeyPress = true;
                SelectNextControl((System.Windows.Forms.Control)sender, true, true, true, false);
                return;
            }
        }

        /// <summary>
        /// Deletes the row selected in the grid after a confirmation, then refreshes the list and
        /// leaves edit mode.
        /// </summary>
        private void cmdDelete_Click(object sender, System.EventArgs e)
        {
            if (WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to delete the selected data?") == System.Windows.Forms.DialogResult.Yes)
            {
                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();
                sqlCmd.CommandText = "DELETE FROM TaxTypes WHERE iTaxTypeID = @iTaxTypeID";

                // Last Column is ID always
                System.Windows.Forms.DataGridView dgv = searchView.DataGridViewControl;
                long iTaxTypeID = System.Convert.ToInt64(dgv.SelectedRows[0].Cells[dgv.ColumnCount - 1].Value);
                sqlCmd.Parameters.Add("@iTaxTypeID", System.Data.SqlDbType.BigInt).Value = iTaxTypeID;

                try
                {
                    if (_dbh.ExecuteNonQuery(sqlCmd, true))
                    {
                        WELMERIO.Core.Util.Msg.ShowInfo("The Tax Type is deleted successfully");

                        InitAvailableData();
                        // Resets edit mode only when cmdClose reads "Cancel";
                        // searchView_OnDeleteMenuClick sets that caption so this call never closes
                        // the form.
                        cmdClose_Click(sender, e);
                    }
                }
                catch (WELMERIO.Shared.SQLClient.DBLibForeignKeyViolation dbEx)
                {
                    // Turns the referencing table names in the server message into readable names;
                    // an empty result leaves only the basic message.
                    string strReferenceTable = WELMERIO.Shared.SQLClient.DBH.GetReferenceViolationUserFriendlyTableNames(dbEx.InnerException.Message, "TaxTypes", "");
                    System.Text.StringBuilder sbForeignKeyMessage = new System.Text.StringBuilder("Cannot delete the Tax Type when it is in use");
                    if (strReferenceTable.Length > 0)
                    {
                        sbForeignKeyMessage.AppendLine();
                        sbForeignKeyMessage.AppendLine();
                        sbForeignKeyMessage.Append("You may check ");
                        sbForeignKeyMessage.AppendLine(strReferenceTable);
                    }

                    WELMERIO.Core.Util.Msg.ShowError(sbForeignKeyMessage.ToString());

                    // The log entry adds the raw server message to what the user saw.
                    System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(sbForeignKeyMessage.ToString());
                    if (dbEx.InnerException != null)
                    {
                        sbMessage.AppendLine();
                        sbMessage.AppendLine(dbEx.InnerException.Message);
                    }
                    Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                        System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                }
                catch (System.Exception ex)
                {
                    WELMERIO.Core.Util.Msg.ShowError(ex.Message);

                    System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        sbMessage.AppendLine();
                        sbMessage.AppendLine(ex.InnerException.Message);
                    }
                    Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError,
                        System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        private void preferenceChangeNotifier_FontChanged(object sender, System.EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// Double-clicking asks for confirmation only when the name box already holds text that
        /// loading would overwrite.
        /// </summary>
        private void searchView_DoubleClick(object sender, System.EventArgs e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && _bolEditPrivilegeAvailable)
            {
                if (txtTaxType.Text.Length == 0 ||
                    WELMERIO.Core.Util.Msg.AskQuestion("Are you sure to load the selected data for update?") == System.Windows.Forms.DialogResult.Yes)
                {
                    LoadUpdateData();
                }
            }
        }

        /// <summary>
        /// Reached from the grid menu and from F3, which passes a null event argument.
        /// </summary>
        private void searchView_OnDeleteMenuClick(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && _bolDeletePrivilegeAvailable)
            {
                // The temporary "Cancel" caption makes cmdDelete_Click's final cmdClose_Click call
                // reset the form instead of closing it; the caption is restored afterwards.
                cmdClose.Text = "Cancel";
                cmdDelete_Click(sender, e);
                cmdClose.Text = "Close";
            }
        }

        private void searchView_OnEditMenuClick(object sender, WELMERIO.Controls.Custom.SearchGridViewEvent e)
        {
            if (searchView.DataGridViewControl.Rows.Count > 0 && _bolEditPrivilegeAvailable)
            {
                LoadUpdateData();
            }
        }

        /// <summary>
        /// Keeps the window title in step with the name, for example "GST 18%" gives "Tax Type
        /// Master - GST 18%".
        /// </summary>
        private void txtTaxType_TextChanged(object sender, System.EventArgs e)
        {
            if (txtTaxType.Text.Length > 0)
            {
                Text = "Tax Type Master" + " - " + txtTaxType.Text;
            }
            else
            {
                Text = "Tax Type Master";
            }
        }

        private void cmbInputOutput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.SuppressKeyPress = true;
                SelectNextControl((System.Windows.Forms.Control)sender, true, true, true, false);
                return;
            }
        }

        /// <summary>
        /// Return here only focuses the Save button; it does not save, so a second key press or
        /// click is still needed.
        /// </summary>
        private void cmbTaxNature_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                e.SuppressKeyPress = true;
                cmdSave.Select();
                return;
            }
        }
    }
}
