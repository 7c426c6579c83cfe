/*
 * Edits the dated rent plans of each room category: basic rent, extra-adult and extra-child
 * charges, and an enabled flag. On show, a background worker loads the room categories into the
 * left grid. Double-clicking a category or pressing F2 loads that category's plans into the right
 * input grid and locks the category list until the edit is saved or cancelled. Saving validates
 * every row, then replaces all of the category's rows in RoomRentMaster inside one transaction.
 * Throughout the form, cmdSave.Enabled doubles as the unsaved-changes flag: grid value changes and
 * row removals set it, and it is cleared each time a category is loaded or released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk {
    public partial class FrontDeskRoomRentMaster : FormExtended {

        #region "Private Data Members"
        /// <summary>
        /// Receives error reports from the load and save handlers and from the startup worker.
        /// </summary>
        private RLogHandler _logHandler;
        /// <summary>
        /// Only its IsAdminUser flag is read, once, in the constructor.
        /// </summary>
        private UserPrivilege _upCurrentUser;
        #endregion

        #region "Public Sub-Routines"
        public FrontDeskRoomRentMaster(RLogHandler logHandler, UserPrivilege upCurrentUser) {
            InitializeComponent();
            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;

            // Non-admin users get both panels disabled for the form's lifetime, so they can view
            // the list but never load or save plans.
            splitcontainer.Enabled = _upCurrentUser.IsAdminUser;
        }
        #endregion

        #region "Private Methods"
        private void Form_Load(object sender, EventArgs e) {
            SetPreferenceStyle();
            // The size is the last-used size or 80 percent of the parent's size, then the form is
            // centered on the parent; StartPosition is Manual so this placement is kept.
            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            this.Location = FormUtil.CenterParentLocation(this);
        }

        private void Form_Shown(object sender, EventArgs e) {
            // The category query runs only after the form is visible, so a slow database does not
            // delay the first paint.
            bgwStartupInit.RunWorkerAsync();
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts are seen before the focused control handles them.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                e.SuppressKeyPress = true;
                // Escape first leaves an active plan edit, going through the cancel confirmation;
                // only when no category is loaded does it close the form.
                if (cmdCancelEdit.Enabled) {
                    cmdCancelEdit.PerformClick();
                }
                else {
                    Close();
                }
            }
            else if (e.KeyCode == Keys.F2 && rdgvRoomCategoryListing.Enabled) {
                e.SuppressKeyPress = true;
                LoadRentEditData();
            }
            else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control && tlpRentUpdate.Enabled)) {
                e.SuppressKeyPress = true;
                // Focus moves to the button before the click, so the grid leaves any active cell
                // edit before the rows are validated.
                cmdSave.Focus();
                cmdSave.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e) {
            // Closing is refused while the startup query is still running, so the worker never
            // completes against a closed form.
            if (bgwStartupInit.IsBusy) {
                e.Cancel = true;
            }
            else if (cmdSave.Enabled && Msg.AskQuestion("Are you sure to close the form?") != DialogResult.Yes) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs at load and again on each theme change notification; both header labels use a bold
        /// copy of the preferred default font.
        /// </summary>
        private void SetPreferenceStyle() {
            Font fntDefault = PreferenceSetting.Default.DefaultFont;
            this.Font = fntDefault;
            Font fntBold = new Font(fntDefault, FontStyle.Bold);
            lblSelHint.Font = fntBold;
            lblSelectedRoomTitle.Font = fntBold;
        }

        /// <summary>
        /// Switches between the two modes of the form. With true, the plan grid becomes editable
        /// and the category list is locked with a coral selection, so it stays clear which category
        /// is being edited. With false, the plan grid is emptied and greyed, and the category list
        /// regains focus.
        /// </summary>
        private void PrepareRentOrRoomGridWithFocus(bool bolPrepareRentGrid) {
            if (bolPrepareRentGrid) {
                tlpRentUpdate.Enabled = true;
                cmdCancelEdit.Enabled = true;
                // Filling the grid raises CellValueChanged, which enables cmdSave, so it is reset
                // here to mark the freshly loaded plans as unchanged.
                cmdSave.Enabled = false;
                dgvInputGrid.BackgroundColor = SystemColors.Control;
                dgvInputGrid.DefaultCellStyle.BackColor = SystemColors.Window;
                // The caret starts in the date cell of the blank new row, ready for the user to
                // add a plan.
                dgvInputGrid.CurrentCell = dgvInputGrid[0, dgvInputGrid.NewRowIndex];
                dgvInputGrid.FirstDisplayedScrollingColumnIndex = 0;
                dgvInputGrid.FirstDisplayedScrollingRowIndex = dgvInputGrid.NewRowIndex;
                dgvInputGrid.Select();
                rdgvRoomCategoryListing.Enabled = false;
                rdgvRoomCategoryListing.DefaultCellStyle.SelectionBackColor = Color.Coral;
            }
            else {
                lblSelectedRoomTitle.Text = "Select a Room Category from left panel";
                // Clearing the rows raises RowsRemoved, which enables cmdSave, so cmdSave is
                // disabled again further down, after the clear.
                dgvInputGrid.Rows.Clear();
                dgvInputGrid.BackgroundColor = Color.Silver;
                dgvInputGrid.DefaultCellStyle.BackColor = Color.Silver;
                rdgvRoomCategoryListing.Enabled = true;
                rdgvRoomCategoryListing.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                rdgvRoomCategoryListing.Select();

                tlpRentUpdate.Enabled = false;
                cmdCancelEdit.Enabled = false;
                cmdSave.Enabled = false;
            }
        }

        /// <summary>
        /// Reads the ID of the selected category and loads its plans, ordered by start date, into
        /// the input grid as display strings. Nothing happens when no row is selected or the ID is
        /// below 1.
        /// </summary>
        private void LoadRentEditData() {
            DBH dbhFrontDesk = null;
            try {
                if (rdgvRoomCategoryListing.RowCount == 0 || rdgvRoomCategoryListing.SelectedRows.Count == 0) {
                    return;
                }

                // The ID is taken from the last column, which the startup completion handler
                // hides; the SQL there lists iRoomCategoryID last.
                Int64 iRoomCategoryID = Convert.ToInt64(rdgvRoomCategoryListing.SelectedRows[0].Cells[rdgvRoomCategoryListing.ColumnCount - 1].Value);
                if (iRoomCategoryID < 1) {
                    return;
                }
                dgvInputGrid.Rows.Clear();
                // The first column holds the category name, which becomes the title of the edit
                // panel.
                lblSelectedRoomTitle.Text = rdgvRoomCategoryListing.SelectedRows[0].Cells[0].FormattedValue.ToString();
                dbhFrontDesk = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                StringBuilder sbSql = new StringBuilder();
                // Style 103 makes SQL Server return the date as dd/mm/yyyy, the same text layout
                // that colPlanDate displays and that ValidateFormInput parses.
                sbSql.AppendLine("SELECT CONVERT(NVARCHAR, dteStartsFrom, 103) AS vStartFrom,");
                sbSql.AppendLine("       mRoomRent,");
                sbSql.AppendLine("       mExtraAdult,");
                sbSql.AppendLine("       mExtraChild,");
                sbSql.AppendLine("       bolEnabled");
                sbSql.AppendLine("FROM RoomRentMaster");
                // The ID is a 64-bit integer, so formatting it into the text can only produce
                // digits and an optional minus sign.
                sbSql.AppendFormat("WHERE(iRoomCategoryID = {0}) \r\n", iRoomCategoryID);
                sbSql.AppendLine("ORDER BY dteStartsFrom;");
                string strSql = sbSql.ToString();
                DataTable dtRentPlans = dbhFrontDesk.GetInitedDataTableObject(strSql, true);
                int iMax = dtRentPlans.Rows.Count;
                if (iMax > 0) {
                    // Adding all rows at once raises RowsAdded, which writes default values, and
                    // the loop then overwrites every cell of each row.
                    dgvInputGrid.Rows.Add(iMax);
                    for (int iRow = 0; iRow < iMax; iRow++) {
                        dgvInputGrid[colPlanDate.Index, iRow].Value = dtRentPlans.Rows[iRow]["vStartFrom"].ToString();
                        // Amounts are stored as two-decimal strings, for example 1500 becomes
                        // "1500.00", matching the column's 0.00 format.
                        dgvInputGrid[colRent.Index, iRow].Value = Convert.ToDouble(dtRentPlans.Rows[iRow]["mRoomRent"]).ToString("0.00");
                        dgvInputGrid[colExAdult.Index, iRow].Value = Convert.ToDouble(dtRentPlans.Rows[iRow]["mExtraAdult"]).ToString("0.00");
                        dgvInputGrid[colExChild.Index, iRow].Value = Convert.ToDouble(dtRentPlans.Rows[iRow]["mExtraChild"]).ToString("0.00");
                        dgvInputGrid[colEnabled.Index, iRow].Value = Convert.ToBoolean(dtRentPlans.Rows[iRow]["bolEnabled"]);
                    }
                }
                cmdSave.Enabled = false;
                PrepareRentOrRoomGridWithFocus(true);
            }
            catch (Exception ex) {
                // The dialog shows only the outer message; the log entry gets the inner
                // exception's message appended on a new line.
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                Msg.ShowError(sbErrMsg.ToString());
                if (ex.InnerException != null) {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally {
                // The connection is closed on every path, including the early returns above.
                if (dbhFrontDesk != null) {
                    dbhFrontDesk.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Checks the selected category and every filled row of the plan grid, stopping at the
        /// first bad cell. It selects that cell and warns the user, then returns false. The
        /// category ID is output even when the grid holds no plans.
        /// </summary>
        private Boolean ValidateFormInput(out Int64 iRoomCategoryID) {
            iRoomCategoryID = 0;
            if (rdgvRoomCategoryListing.RowCount == 0 || rdgvRoomCategoryListing.SelectedRows.Count == 0) {
                Msg.ShowWarning("You must select a Room Category");
                return false;
            }
            iRoomCategoryID = Convert.ToInt64(rdgvRoomCategoryListing.SelectedRows[0].Cells[rdgvRoomCategoryListing.ColumnCount - 1].Value);

            // Rows.Count includes the blank new row, so subtracting one counts only real plans.
            int iMax = dgvInputGrid.Rows.Count - 1;
            if (iMax <= 0) {
                // A grid with no plans passes validation, and saving then removes every plan of
                // the category.
                return true;
            }
            List<String> lstPlanDate = new List<string>(iMax);
            DataGridViewCell dgvCell;
            string strValue;
            for (int iRowIndex = 0; iRowIndex < dgvInputGrid.NewRowIndex; iRowIndex++) {
                DateTime dteTime;
                dgvCell = dgvInputGrid[colPlanDate.Index, iRowIndex];
                strValue = MyCore.Trim(dgvCell.Value);
                // Only the exact dd/MM/yyyy text is accepted; the end-edit handler has already
                // rewritten typed dates into this form.
                if (!DateTime.TryParseExact(strValue, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dteTime)) {
                    Msg.ShowWarning("Rent start date is not valid");
                    dgvInputGrid.Select();
                    dgvCell.Selected = true;
                    return false;
                }
                // Duplicate start dates are found by comparing the date text against the earlier
                // rows; the reported row number is one-based, so a match at list index 2 is shown
                // as row No. 3.
                int iIdx = lstPlanDate.IndexOf(strValue);
                if (iIdx >= 0) {
                    Msg.ShowWarning("Rent start date is already defined at row No. " + (iIdx + 1));
                    dgvInputGrid.Select();
                    dgvCell.Selected = true;
                    return false;
                }
                lstPlanDate.Add(strValue);

                Double mRentValue = 0;
                dgvCell = dgvInputGrid[colRent.Index, iRowIndex];
                strValue = MyCore.Trim(dgvCell.Value);
                // Each amount must parse as a number that is zero or greater; a negative value
                // such as -5 is rejected just like text that does not parse.
                if (!Double.TryParse(strValue, out mRentValue) || mRentValue < 0) {
                    Msg.ShowWarning("Basic Rent value is not valid");
                    dgvInputGrid.Select();
                    dgvCell.Selected = true;
                    return false;
                }
                mRentValue = 0;
                dgvCell = dgvInputGrid[colExAdult.Index, iRowIndex];
                strValue = MyCore.Trim(dgvCell.Value);
                if (!Double.TryParse(strValue, out mRentValue) || mRentValue < 0) {
                    Msg.ShowWarning("Extra Adult Rent value is not valid");
                    dgvInputGrid.Select();
                    dgvCell.Selected = true;
                    return false;
                }
                mRentValue = 0;
                dgvCell = dgvInputGrid[colExChild.Index, iRowIndex];
                strValue = MyCore.Trim(dgvCell.Value);
                if (!Double.TryParse(strValue, out mRentValue) || mRentValue < 0) {
                    Msg.ShowWarning("Extra Child Rent value is not valid");
                    dgvInputGrid.Select();
                    dgvCell.Selected = true;
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region "Data Grid View Events"
        /// <summary>
        /// When a date cell is left, non-empty text is passed through RUtility.GetValidDate and
        /// rewritten as dd/MM/yyyy, and blank text becomes null.
        /// </summary>
        private void dgvInputGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == colPlanDate.Index) {
                DataGridViewCell dgvCell = dgvInputGrid[e.ColumnIndex, e.RowIndex];
                String strDate = MyCore.Trim(dgvCell.Value);
                if (strDate.Length > 0) {
                    DateTime dteStart = RUtility.GetValidDate(strDate);
                    dgvCell.Value = dteStart.ToString("dd/MM/yyyy");
                }
                else {
                    dgvCell.Value = null;
                }
            }
        }

        /// <summary>
        /// Fills the row at e.RowIndex with zero amounts and the enabled flag, which includes the
        /// blank new row the grid keeps at the bottom.
        /// </summary>
        private void dgvInputGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            int iRow = e.RowIndex;
            dgvInputGrid.Rows[iRow].Cells[colRent.Index].Value = "0.00";
            dgvInputGrid.Rows[iRow].Cells[colExAdult.Index].Value = "0.00";
            dgvInputGrid.Rows[iRow].Cells[colExChild.Index].Value = "0.00";
            dgvInputGrid.Rows[iRow].Cells[colEnabled.Index].Value = true;
        }

        private void dgvInputGrid_KeyDown(object sender, KeyEventArgs e) {
            // Delete removes the whole current row after confirmation, but only when no cell is
            // being edited and the row is not the blank new row.
            if (e.KeyCode == Keys.Delete && !dgvInputGrid.IsCurrentCellInEditMode) {
                if (dgvInputGrid.CurrentRow.Index != dgvInputGrid.NewRowIndex) {
                    if (Msg.AskQuestion("Are you sure to delete the current row?") == DialogResult.Yes) {
                        e.SuppressKeyPress = true;
                        dgvInputGrid.Rows.Remove(dgvInputGrid.CurrentRow);
                    }
                }
            }
            else {
                // Tab or Enter in the empty date cell of the new row leaves the grid: focus goes
                // to Save when there are changes, otherwise to Cancel.
                if (cmdSave.Enabled) {
                    if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return) {
                        if (dgvInputGrid.CurrentCell.RowIndex == dgvInputGrid.NewRowIndex
                        && dgvInputGrid.CurrentCell.ColumnIndex == colPlanDate.Index) {
                            if (dgvInputGrid.CurrentCell.Value == null || dgvInputGrid.CurrentCell.Value.ToString().Length == 0) {
                                e.SuppressKeyPress = true;
                                cmdSave.Focus();
                                return;
                            }
                        }
                    }
                }
                if (cmdCancelEdit.Enabled) {
                    if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return) {
                        if (dgvInputGrid.CurrentCell.RowIndex == dgvInputGrid.NewRowIndex
                        && dgvInputGrid.CurrentCell.ColumnIndex == colPlanDate.Index) {
                            if (dgvInputGrid.CurrentCell.Value == null || dgvInputGrid.CurrentCell.Value.ToString().Length == 0) {
                                e.SuppressKeyPress = true;
                                cmdCancelEdit.Focus();
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void dgvInputGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            // Any cell change, including the defaults written by RowsAdded, marks the plans as
            // modified.
            cmdSave.Enabled = true;
        }

        private void dgvInputGrid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            cmdSave.Enabled = true;
        }

        /// <summary>
        /// Handling this event without code stops DataGridView from showing its own error dialog
        /// for values it cannot convert.
        /// </summary>
        private void dgvInputGrid_DataError(object sender, DataGridViewDataErrorEventArgs e) {

        }
        #endregion

        #region "Control Events"
        private void rdgvRoomCategoryListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            LoadRentEditData();
        }

        /// <summary>
        /// Validates the input, then in one transaction deletes all stored plans of the category
        /// and inserts one row per grid row except the new row. When that succeeds, the form
        /// returns to category selection.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e) {
            SqlTransaction sqlTran = null;
            DBH dbhFrontDesk = null;
            try {
                Cursor.Current = Cursors.WaitCursor;
                Int64 iRoomCategoryID;
                if (!ValidateFormInput(out iRoomCategoryID)) {
                    return;
                }

                dbhFrontDesk = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                SqlConnection sqlCon = dbhFrontDesk.GetConnection();
                // The delete and every insert share this transaction, so a failure partway leaves
                // the category's earlier plans in place.
                sqlTran = sqlCon.BeginTransaction();
                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("DELETE FROM RoomRentMaster");
                sbSql.AppendLine("WHERE iRoomCategoryID = @iRoomCategoryID");
                string strSql = sbSql.ToString();
                SqlCommand sqlCmd = new SqlCommand(strSql, sqlCon, sqlTran);
                sqlCmd.Parameters.Add("@iRoomCategoryID", SqlDbType.BigInt).Value = iRoomCategoryID;
                sqlCmd.ExecuteNonQuery();

                sbSql.Length = 0;
                sbSql.AppendLine("INSERT INTO RoomRentMaster");
                sbSql.AppendLine("(iRoomCategoryID,");
                sbSql.AppendLine(" mRoomRent,");
                sbSql.AppendLine(" mExtraAdult,");
                sbSql.AppendLine(" mExtraChild,");
                sbSql.AppendLine(" dteStartsFrom,");
                sbSql.AppendLine(" bolEnabled");
                sbSql.AppendLine(")");
                sbSql.AppendLine("VALUES");
                sbSql.AppendLine("(@iRoomCategoryID,");
                sbSql.AppendLine(" @mRoomRent,");
                sbSql.AppendLine(" @mExtraAdult,");
                sbSql.AppendLine(" @mExtraChild,");
                sbSql.AppendLine(" @dteStartsFrom,");
                sbSql.AppendLine(" @bolEnabled");
                sbSql.AppendLine(");");

                strSql = sbSql.ToString();
                // The same command is reused, so @iRoomCategoryID keeps its value from the delete
                // and only the new parameters are added.
                sqlCmd.CommandText = strSql;
                sqlCmd.Parameters.Add("@mRoomRent", SqlDbType.Money);
                sqlCmd.Parameters.Add("@mExtraAdult", SqlDbType.Money);
                sqlCmd.Parameters.Add("@mExtraChild", SqlDbType.Money);
                sqlCmd.Parameters.Add("@dteStartsFrom", SqlDbType.Date);
                sqlCmd.Parameters.Add("@bolEnabled", SqlDbType.Bit);

                int iMax = dgvInputGrid.Rows.Count - 1;
                for (int iRowIndex = 0; iRowIndex < iMax; iRowIndex++) {
                    // The amounts are sent as the displayed 0.00 strings and left to the provider
                    // to convert for the Money columns.
                    sqlCmd.Parameters["@mRoomRent"].Value = dgvInputGrid[colRent.Index, iRowIndex].FormattedValue;
                    sqlCmd.Parameters["@mExtraAdult"].Value = dgvInputGrid[colExAdult.Index, iRowIndex].FormattedValue;
                    sqlCmd.Parameters["@mExtraChild"].Value = dgvInputGrid[colExChild.Index, iRowIndex].FormattedValue;
                    sqlCmd.Parameters["@dteStartsFrom"].Value = RUtility.GetValidDate(dgvInputGrid[colPlanDate.Index, iRowIndex].FormattedValue.ToString());
                    sqlCmd.Parameters["@bolEnabled"].Value = dgvInputGrid[colEnabled.Index, iRowIndex].Value;
                    sqlCmd.ExecuteNonQuery();
                }
                sqlTran.Commit();
                // Clearing the reference tells the finally block that no rollback is needed.
                sqlTran = null;
                Msg.ShowInfo("The Rent master for the room category is saved successfully");

                PrepareRentOrRoomGridWithFocus(false);
            }   
            catch (Exception ex) {
                Msg.ShowError(ex.Message);
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally {
                // A rollback is attempted after any failure before commit, and errors raised by
                // the rollback itself are ignored.
                if (sqlTran != null) {
                    try {
                        sqlTran.Rollback();
                        sqlTran = null;
                    }
                    catch {
                    }
                }
                if (dbhFrontDesk != null) {
                    dbhFrontDesk.CloseConnection();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void cmdCancelEdit_Click(object sender, EventArgs e) {
            // Confirmation is asked only when there are unsaved changes; otherwise the edit is
            // left at once.
            if (cmdSave.Enabled) {
                if (Msg.AskQuestion("Are you sure to cancel the changes made?", MessageBoxButtons.YesNo) != DialogResult.Yes) {
                    return;
                }
            }
            PrepareRentOrRoomGridWithFocus(false);
        }
        #endregion

        #region "Property Change Notifier Event"
        /// <summary>
        /// Wired to the notifier's ThemeChanged event; it reapplies the preference fonts.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e) {
            SetPreferenceStyle();
        }
        #endregion

        #region "Background Working Events"
        /// <summary>
        /// Runs on a worker thread and touches no controls; the column aliases become the grid
        /// headers, and the ID is selected last so that LoadRentEditData finds it in the final
        /// column. Exceptions leave through e.Error.
        /// </summary>
        private void bgwStartupInit_DoWork(object sender, DoWorkEventArgs e) {
            DBH dbhFrontDesk = null;
            try {
                dbhFrontDesk = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("SELECT vRoomCategory AS [Room-Category],");
                sbSql.AppendLine("       bolACRoom AS [AC Room],");
                sbSql.AppendLine("       iAdultCapacity AS Adult,");
                sbSql.AppendLine("       iChildCapacity AS Child,");
                sbSql.AppendLine("       iRoomCategoryID AS ID");
                sbSql.AppendLine("FROM RoomCategory");
                sbSql.AppendLine("ORDER BY [Room-Category];");
                string strSql = sbSql.ToString();

                DataTable dtRoomCategories = dbhFrontDesk.GetInitedDataTableObject(strSql, true);
                e.Result = dtRoomCategories;
            }
            finally {
                if (dbhFrontDesk != null) {
                    dbhFrontDesk.CloseConnection();
                }
            }
        }

        private void bgwStartupInit_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                if (e.Error != null) {
                    // A worker failure is rethrown so that the catch below handles it.
                    throw e.Error;
                }
                DataTable dtRoomCategories = e.Result as DataTable;
                rdgvRoomCategoryListing.DataSource = dtRoomCategories;
                int iMaxColumns = rdgvRoomCategoryListing.ColumnCount;
                // With three or more columns, the name column stretches and the trailing ID column
                // is hidden.
                if(iMaxColumns > 2) {
                    rdgvRoomCategoryListing.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    rdgvRoomCategoryListing.Columns[0].MinimumWidth = 200;
                    rdgvRoomCategoryListing.Columns[iMaxColumns - 1].Visible = false;
                }
            }
            catch (Exception ex) {
                // On failure both panels are disabled, so the form can still be closed but not
                // edited.
                splitcontainer.Enabled = false;
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
            }
        }
        #endregion

    }
}
