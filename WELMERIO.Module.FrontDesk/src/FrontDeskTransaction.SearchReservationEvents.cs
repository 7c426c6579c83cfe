/*
 * Drives the front desk form's interactive steps. A ledger picker floats over the settlement
 * tender grid and writes the chosen ledger into the current row, and tender rows get serial
 * numbers and trigger a recalculation of the remaining amount. Reservation input is validated
 * before a room is booked, and after saving the user can go straight to check-in. Four search
 * handlers, for check-in, check-out, billing and settlement, query Reservation, GuestMaster and
 * BookCheckInOut with increasingly advanced stay states. Each search opens its own DBH, closes it
 * in finally, shows and logs any failure, and focuses either the first result or the search box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.Assets;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        #region Tender Collection
        /// <summary>
        /// Runs when a ledger is picked in the floating drop-down. It copies the selection into the
        /// ledger cell of the tender row that was current when the picker opened, then hides the
        /// picker. Column 0 of the picker grid gives the display text, column 3 the numeric id and
        /// column 1 the "Type" entry. rdgvSMTender_CellEnter relies on the same column 3 id to
        /// preselect the row.
        /// </summary>
        private void rcmbTenderLedger_RComboBoxListSelected(object sender, EventArgs e)
        {
            try
            {
                DataGridView dgvRCombo = rcmbTenderLedger.DataGridsObject;

                // gettign current rows index
                int iRowIndexCurrOfSM = rdgvSMTender.CurrentCell.RowIndex;

                if (dgvRCombo.SelectedRows.Count > 0)
                {
                    // The current cell is forced onto the ledger column first, because the value
                    // is written through CurrentCell.Value below and the user may have moved
                    // within the row.
                    rdgvSMTender.CurrentCell = rdgvSMTender.Rows[iRowIndexCurrOfSM].Cells[this.colSMTenderLedger.Index];

                    MyItem myi = new MyItem(MyCore.Trim(dgvRCombo.SelectedRows[0].Cells[0].FormattedValue), Convert.ToInt64(dgvRCombo.SelectedRows[0].Cells[3].FormattedValue));
                    myi.SetDictionaryValue("Type", dgvRCombo.SelectedRows[0].Cells[1].FormattedValue.ToString());
                    rcmbTenderLedger.Text1 = myi.MyString;
                    rdgvSMTender.CurrentCell.Value = myi;

                    if (rdgvSMTender.CurrentRow.IsNewRow)
                    {
                        // On the grid's new row, flagging the cell dirty makes the grid treat the
                        // row as edited. The row is then kept as a real entry with a fresh new row
                        // below it. Clearing the flag right after leaves no pending edit behind.
                        rdgvSMTender.NotifyCurrentCellDirty(true);
                        rdgvSMTender.NotifyCurrentCellDirty(false);
                    }

                    // Settting default selection to first row
                    dgvRCombo.Rows[0].Cells[0].Selected = true;
                    // we have to make this tweek to focus desired cell
                    rdgvSMTender.CurrentCell = rdgvSMTender[this.colSMTenderDescription.Index, iRowIndexCurrOfSM];
                }

                // The picker is reset and hidden even when nothing was selected, so closing it
                // without a choice behaves the same as after a pick.
                rcmbTenderLedger.SetSearchMessage("", Color.Blue);
                rcmbTenderLedger.SearchTextBox.Text = "";
                rcmbTenderLedger.SearchTextBox.Visible = false;
                rcmbTenderLedger.Visible = false;
            }
            catch (Exception ex)
            {
                // Failures here are logged only and not shown to the user, unlike the search
                // handlers further down. The inner exception's message is appended on its own
                // line.
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rcmbTenderLedger_RComboBoxOptionsButtonClick(object sender, EventArgs e)
        {
            // The picker's grid is focused before reloading, so keyboard navigation goes straight
            // to the refreshed ledger list.
            rcmbTenderLedger.DataGridsObject.Focus();
            LoadTenderLedger();
        }

        private void rdgvSMTender_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Without a current cell there is no column to test, so the key is left to the
                // grid's default handling.
                if (rdgvSMTender.CurrentCell == null)
                    return;
                // if delete key is pressed
                #region Delete
                if (e.KeyCode == Keys.Delete && rdgvSMTender.CurrentCell.ColumnIndex == colSMTenderSL.Index)
                {
                    // Delete only removes an entry when pressed on the serial-number column;
                    // SuppressKeyPress stops the grid from also handling the key.
                    e.SuppressKeyPress = true;
                    DeleteSelectedTenderEntry();
                }
                #endregion
                else if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Tab))
                {
                    // Enter or Tab on the amount cell of the grid's new row, with an amount that
                    // parses as zero, ends tender entry by jumping to the save button. A fresh new
                    // row gets "0.00" from rdgvSMTender_RowsAdded, so pressing Enter on it moves
                    // straight to save.
                    if (rdgvSMTender.CurrentCell.ColumnIndex == colSMTenderAmount.Index)
                        if (rdgvSMTender.CurrentCell.RowIndex == rdgvSMTender.NewRowIndex)
                        {
                            if (MyCore.GetDouble(rdgvSMTender.CurrentCell.FormattedValue) == 0)
                            {
                                e.SuppressKeyPress = true;
                                cmdSMSave.Focus();
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void rdgvSMTender_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The picker is only placed when the user is in the grid and on the ledger column.
            // Programmatic moves, such as the refocus at the end of the selection handler, don't
            // reopen it while the grid lacks focus.
            if (!rdgvSMTender.Focused || rdgvSMTender.CurrentCell.ColumnIndex != colSMTenderLedger.Index)
                return;

            // Height, width and location match the ledger cell's display rectangle, so the picker
            // covers exactly the cell being edited.
            rcmbTenderLedger.Height = rdgvSMTender.CurrentRow.Height;
            rcmbTenderLedger.Width = rdgvSMTender.Columns[colSMTenderLedger.Index].Width;
            rcmbTenderLedger.Location = rdgvSMTender.GetCellDisplayRectangle(this.colSMTenderLedger.Index, e.RowIndex, false).Location;
            rcmbTenderLedger.Visible = true;

            // An existing ledger is preselected in the picker by its id, searched in column 3; an
            // empty or non-MyItem cell just clears the picker text.
            MyItem myi = rdgvSMTender.CurrentCell.Value as MyItem;
            if (myi != null)
            {
                rcmbTenderLedger.Text1 = myi.MyString;
                DGVUtil.SetSelectedDGVRow(rcmbTenderLedger.DataGridsObject, myi.MyLong.ToString(), 3);
            }
            else
            {
                rcmbTenderLedger.Text1 = "";
            }
            rcmbTenderLedger.ShowSelectionPopup();
        }

        private void rdgvSMTender_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only amount edits on committed rows trigger a recalculation. Edits on the new row
            // are ignored until it becomes a real row.
            if (e.ColumnIndex != colSMTenderAmount.Index || e.RowIndex == rdgvSMTender.NewRowIndex)
                return;

            ProcessRemainingTenderAmount();
        }

        private void rdgvSMTender_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int iRowIndex = e.RowIndex;
            // The serial number is the row index plus one, so the row at index 2 shows 3. The new
            // row also fires this event, so it gets a number and an amount of "0.00" too.
            rdgvSMTender.Rows[iRowIndex].Cells[this.colSMTenderSL.Index].Value = iRowIndex + 1;
            rdgvSMTender.Rows[iRowIndex].Cells[this.colSMTenderAmount.Index].Value = "0.00";
        }

        private void DGV_MyItemComboIssueResolve_CellValidating(Object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Cell validation is handed to MyItem, which decides how combo cells holding MyItem
            // values are validated.
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }
        #endregion

        #region Basic
        protected virtual void OnActivateWELMERIOMainWindow(EventArgs e)
        {
            // Each raiser does nothing when no handler is subscribed; the form passes itself as
            // sender.
            if (FrontDesk_ActivateWELMERIOMainWindow != null)
                FrontDesk_ActivateWELMERIOMainWindow(this, e);
        }

        protected virtual void OnLoadRestaurantModule(EventArgs e)
        {
            if (FrontDesk_LoadRestaurantModule != null)
                FrontDesk_LoadRestaurantModule(this, e);
        }

        protected virtual void OnLoadBarModule(EventArgs e)
        {
            if (FrontDesk_LoadBarModule != null)
                FrontDesk_LoadBarModule(this, e);
        }

        private void panSwitchToWELMERIO_Click(object sender, EventArgs e)
        {
            // The switch panels only raise events; the subscriber decides what switching windows
            // or modules means.
            OnActivateWELMERIOMainWindow(e);
        }

        private void panSwitchToRestaurant_Click(object sender, EventArgs e)
        {
            OnLoadRestaurantModule(e);
        }

        private void panSwitchToBar_Click(object sender, EventArgs e)
        {
            OnLoadBarModule(e);
        }
        #endregion

        #region Reservation
        private void cmdResvRoom_Click(object sender, EventArgs e)
        {
            // Validate Dates

            if (dtpResvBookFrom.Value < dtpResvDate.Value.AddDays(-1))
            {
                // Reached when booking-from is more than one day before the reservation date. If
                // the reservation date is day D at 14:00, a booking-from of D-1 at 15:00 passes
                // and D-1 at 13:00 is rejected.
                Msg.ShowWarning("Booking from date cannot be earlier than reservation date");
                dtpResvBookFrom.Select();
                return;
            }

            if (dtpResvBookUpto.Value <= dtpResvBookFrom.Value)
            {
                // Booking-upto must be strictly later than booking-from; equal values are
                // rejected.
                Msg.ShowWarning("Booking upto date cannot be same or earlier than booking from date");
                dtpResvBookUpto.Select();
                return;
            }

            // Validate Room Info
            string strROomInfoType = FrontDeskSettings.Default.ReservationTypeName;
            // Each accepted branch below assigns this string and the else branch returns, so it is
            // always set before BookRoomOnReservation is called.
            string strRoomInfoData;

            // The configured reservation type decides which input identifies the room. Only the
            // exact, case-sensitive strings "Category", "Number" and "Name" are accepted, and
            // anything else shows an error.
            if (strROomInfoType == "Category")
            {
                #region Category
                MyItem selRvtCategoryItem = cmbResvByRoomCategory.SelectedItem as MyItem;
                if (selRvtCategoryItem == null)
                {
                    Msg.ShowWarning("Room Category cannot be empty");
                    cmbResvByRoomCategory.Select();
                    return;
                }
                // A category is passed on as its numeric id in text form, not as its display name.
                strRoomInfoData = selRvtCategoryItem.MyLong.ToString();
                #endregion
            }
            else if (strROomInfoType == "Number")
            {
                #region Number
                strRoomInfoData = numResvByRoomNumber.Text;
                if (strRoomInfoData.Length == 0)
                {
                    Msg.ShowWarning("Room Number cannot be empty");
                    numResvByRoomNumber.Select();
                    return;
                }
                // A false result means the room is taken for the range (or the user was warned),
                // so booking stops and focus returns to the room input. The category path has no
                // such check.
                if (!WarnIfRoomAlreadyReserved(dtpResvBookFrom.ValueASDateOnly, dtpResvBookUpto.ValueASDateOnly, MyCore.GetLong(numResvByRoomNumber.Text)))
                {
                    numResvByRoomNumber.Select();
                    return;
                }
                #endregion
            }
            else if (strROomInfoType == "Name")
            {
                #region Name
                strRoomInfoData = txtResvByRoomName.Text;
                if (strRoomInfoData.Length == 0)
                {
                    Msg.ShowWarning("Room Name cannot be empty");
                    txtResvByRoomName.Select();
                    return;
                }
                if (!WarnIfRoomAlreadyReserved(dtpResvBookFrom.ValueASDateOnly, dtpResvBookUpto.ValueASDateOnly, txtResvByRoomName.Text))
                {
                    txtResvByRoomName.Select();
                    return;
                }
                #endregion
            }
            else
            {
                Msg.ShowError("Reservation type name " + strROomInfoType + " is not supported");
                return;
            }

            // On success the head counts reset and the number or name box is cleared for the next
            // room. The category combo keeps its selection. On failure the typed text is selected
            // so it can be corrected.
            if (BookRoomOnReservation(strROomInfoType, strRoomInfoData))
            {
                #region Select next input type
                // Default to 1 adult, and zero children
                numResvAdultHeadCountPerRoom.Value = 1;
                numResvChildHeadCountPerRoom.Value = 0;
                if (strROomInfoType == "Category")
                {
                    cmbResvByRoomCategory.Select();
                }
                else if (strROomInfoType == "Number")
                {
                    numResvByRoomNumber.Text = "";
                    numResvByRoomNumber.Select();
                }
                else if (strROomInfoType == "Name")
                {
                    txtResvByRoomName.Text = "";
                    txtResvByRoomName.Select();
                }
                #endregion
            }
            else
            {
                if (strROomInfoType == "Category")
                {
                    cmbResvByRoomCategory.Select();
                }
                else if (strROomInfoType == "Number")
                {
                    // SelectAll before Select highlights the rejected value so typing replaces it.
                    numResvByRoomNumber.SelectAll();
                    numResvByRoomNumber.Select();
                }
                else if (strROomInfoType == "Name")
                {
                    txtResvByRoomName.SelectAll();
                    txtResvByRoomName.Select();
                }
            }
        }

        private void cmdResvSave_Click(object sender, EventArgs e)
        {
            // Save into database
            if (SaveReservationDetails())
            {
                // After a successful save, the room details are refreshed before the booked rows
                // are examined.
                mnuRefreshRoomDetails.PerformClick();
                // The reservation number is read before ResetReservationForm, since it is still
                // needed for the message and for loading check-in afterwards.
                String strRevno = txtResvNo.Text;
                DataTable dtResv = rdgvRoomReserve.DataSource as DataTable;
                // DataTable.Select with a #yyyy-MM-dd HH:mm:ss# literal finds booked rows whose
                // Book-From is already in the past. If a room was booked from 12:00 today and it
                // is now 15:00, one row matches, and the user is offered immediate check-in.
                if (dtResv.Select("[Book-From] < #" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#").Length == 0)
                {
                    #region Reseration only
                    Msg.ShowInfo("Reservation is succesfully with the No. " + strRevno);
                    ResetReservationForm();
                    txtResvNo.Select();
                    #endregion
                }
                else
                {
                    #region Reservation and directly check-in
                    // Ask if they would like to check-in
                    DialogResult drChoice = Msg.AskQuestion("Reservation is succesfully with the No. " + strRevno + "\r\n\r\nWould you like to load reservation details to Check-In the guest now?");

                    // The reservation form is reset before the answer is checked, so both Yes and
                    // No leave the reservation tab cleared.
                    ResetReservationForm();
                    txtResvNo.Select();
                    if (drChoice != DialogResult.Yes)
                        return;

                    // Load Check-In Tab
                    tabControl.SelectedTab = tbpCheckIn;
                    // The Check-In tab is selected and reset before the saved reservation is
                    // loaded into it by number.
                    ResetCheckInForm(true);

                    // Search database 
                    LoadReservationToCheckIn(strRevno);
                    #endregion
                }
            }
        }

        private void cmdResvSavePrint_Click(object sender, EventArgs e)
        {
        }

        private void cmdCancelReservationInput_Click(object sender, EventArgs e)
        {
            // Only Yes discards the input; No and Cancel keep everything as entered.
            if (Msg.AskQuestion("Are you sure to cancel current operation?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                return;

            ResetReservationForm();
            txtResvNo.Select();
        }
        #endregion

        #region Check-In
        private void cmdCKInSearchReservation_Click(object sender, EventArgs e)
        {
            // dbh starts as null so the finally block closes a connection only if one was actually
            // created.
            DBH dbh = null;
            try
            {
                // The wait cursor is restored in finally on every path, including errors.
                Cursor.Current = Cursors.WaitCursor;
                ResetCheckInForm(false);
                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                SqlCommand sqlCmd = new SqlCommand();

                string strSearchParam = txtCKInResvSearch.Text.Trim();

                // Lists reservations that have at least one unbilled booking row, one line per
                // reservation, with the earliest Book-From and latest Book-Upto across its rows.
                // WHERE is applied before grouping, so the aggregates cover only the booking rows
                // that passed the filter.
                StringBuilder sbBuilder = new StringBuilder();
                sbBuilder.AppendLine("SELECT RV.vReservationNo AS [Reservation-No],");
                sbBuilder.AppendLine("   GM.vGRCNo AS [GRC-No],");
                // The guest name joins salutation, first and last name with spaces and trims the
                // ends. The same expression is repeated in GROUP BY because it is not aggregated.
                sbBuilder.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName) AS [Guest-Name],");
                sbBuilder.AppendLine("   MIN(BO.dteBookFrom) AS [Book-From],");
                sbBuilder.AppendLine("   MAX(BO.dteBookUpto) AS [Book-Upto],");
                sbBuilder.AppendLine("   RV.dteTranDate AS [Book-Date]");
                sbBuilder.AppendLine("FROM Reservation AS RV");
                sbBuilder.AppendLine("INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbBuilder.AppendLine("INNER JOIN BookCheckInOut AS BO ON RV.vReservationNo = BO.vReservationNo");
                sbBuilder.AppendLine("WHERE (BO.dteBilled IS NULL)");
                if (strSearchParam.Length != 0)
                {
                    // With search text, only an exact match on GRC number or reservation number is
                    // returned, and check-in state is not filtered.
                    if (rdoCKInSearchByGRCNo.Checked)
                    {
                        sbBuilder.AppendLine("  AND (GM.vGRCNo = @v20CharParam)");
                    }
                    else
                    {
                        sbBuilder.AppendLine("  AND (RV.vReservationNo = @v20CharParam)");
                    }
                    // The parameter is NVarChar(20), so SqlClient cuts longer search text to 20
                    // characters when sending.
                    sqlCmd.Parameters.Add("@v20CharParam", SqlDbType.NVarChar, 20).Value = strSearchParam;
                }
                else
                {
                    // Without search text, only booking rows not yet checked in are considered.
                    sbBuilder.AppendLine("  AND BO.dteCheckIn IS NULL");
                }

                sbBuilder.AppendLine("GROUP BY RV.vReservationNo,");
                sbBuilder.AppendLine("   GM.vGRCNo,");
                sbBuilder.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName),");
                sbBuilder.AppendLine("   RV.dteTranDate");
                if (strSearchParam.Length == 0)
                {
                    // The unfiltered list also drops reservations whose latest Book-Upto is more
                    // than 7 days before the filter date. With the latest upto on day D, a filter
                    // date of D+5 keeps the reservation and D+8 hides it.
                    sbBuilder.AppendLine("HAVING (DATEADD(DD, 7, MAX(BO.dteBookUpto)) > @dteCheckInDateTime)");
                }
                sbBuilder.AppendLine("ORDER BY [Book-From]");

                // The search text is no longer needed once the parameter holds it, so the variable
                // is reused for the SQL text.
                strSearchParam = sbBuilder.ToString();
                sqlCmd.CommandText = strSearchParam;

                // Added on every search; when no HAVING clause is emitted, the query simply
                // doesn't reference it. SmallDateTime stores only minute precision.
                sqlCmd.Parameters.Add("@dteCheckInDateTime", SqlDbType.SmallDateTime).Value = dtpCKInBookUptoFilterDate.Value;
                DataTable dtSearchResult = dbh.GetInitedDataTableObject(sqlCmd, true);
                rdgvCKInReservationSearch.DataSource = dtSearchResult;
                // With results, the search box is cleared and focus goes to the reservation number
                // of the first row. Otherwise the search text stays selected so it can be retyped.
                if (rdgvCKInReservationSearch.RowCount > 0)
                {
                    txtCKInResvSearch.Text = "";
                    rdgvCKInReservationSearch.Select();
                    rdgvCKInReservationSearch[colCKInReservationNo.Index, 0].Selected = true;
                }
                else
                {
                    txtCKInResvSearch.Select();
                    txtCKInResvSearch.SelectAll();
                }
                return;
            }
            catch (Exception ex)
            {
                // The error is shown to the user and also logged, with any inner exception's
                // message appended on a new line.
                Msg.ShowError(ex.Message);
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // If the DBH constructor threw, dbh is still null and there is nothing to close.
                if (dbh != null)
                    dbh.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }

        private void cmdCKInChangeResvSelected_Click(object sender, EventArgs e)
        {
            // Show search options
            SetVisibilityCheckInControls(true);
            // Switching back to search mode also resets the displayed booked-room count to zero.
            lblCKInBookRoomCount.Text = "0";
            txtCKInResvSearch.Select();
        }
        #endregion Checkin

        #region CheckOut
        private void cmdCKOutSearchReservation_Click(object sender, EventArgs e)
        {
            DBH dbh = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The search text is read before ResetCheckOutForm and written back afterwards, so
                // the reset doesn't lose what the user typed.
                string strSearchParam = txtCKOutResvSearch.Text.Trim();

                ResetCheckOutForm();
                txtCKOutResvSearch.Text = strSearchParam;

                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                SqlCommand sqlCmd = new SqlCommand();

                StringBuilder sbBuilder = new StringBuilder();
                // Lists at most 1000 reservations that have checked-in but unbilled booking rows,
                // newest Book-From first. Check-In-From is the earliest check-in among the
                // matching rows.
                sbBuilder.AppendLine("SELECT TOP 1000 RV.vReservationNo AS [Reservation-No],");
                sbBuilder.AppendLine("   GM.vGRCNo AS [GRC-No],");
                sbBuilder.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName) AS [Guest-Name],");
                sbBuilder.AppendLine("   MIN(BO.dteBookFrom) AS [Book-From],");
                sbBuilder.AppendLine("   MIN(BO.dteCheckIn) AS [Check-In-From],");
                sbBuilder.AppendLine("   RV.dteTranDate AS [Book-Date]");
                sbBuilder.AppendLine("FROM Reservation AS RV");
                sbBuilder.AppendLine("INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbBuilder.AppendLine("INNER JOIN BookCheckInOut AS BO ON RV.vReservationNo = BO.vReservationNo");
                sbBuilder.AppendLine("WHERE (BO.dteCheckIn IS NOT NULL) AND (BO.dteBilled IS NULL)");
                if (strSearchParam.Length != 0)
                {
                    // A specific GRC or reservation number also finds stays already checked out
                    // but not yet billed.
                    if (rdoCKOutSearchByGRCNo.Checked)
                    {
                        sbBuilder.AppendLine("  AND (GM.vGRCNo = @v20CharParam)");
                    }
                    else
                    {
                        sbBuilder.AppendLine("  AND (RV.vReservationNo = @v20CharParam)");
                    }
                    sqlCmd.Parameters.Add("@v20CharParam", SqlDbType.NVarChar, 20).Value = strSearchParam;
                }
                else
                {
                    // Without search text, only booking rows still in-house, with no check-out
                    // yet, are considered.
                    sbBuilder.AppendLine("  AND (BO.dteCheckOut IS NULL)");
                }
                sbBuilder.AppendLine("GROUP BY RV.vReservationNo,");
                sbBuilder.AppendLine("   GM.vGRCNo,");
                sbBuilder.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName),");
                sbBuilder.AppendLine("   RV.dteTranDate");
                sbBuilder.AppendLine("ORDER BY [Book-From] DESC");

                sqlCmd.CommandText = sbBuilder.ToString();

                DataTable dtSearchResult = dbh.GetInitedDataTableObject(sqlCmd, true);
                rdgvCKOutReservationSearch.DataSource = dtSearchResult;
                if (rdgvCKOutReservationSearch.RowCount > 0)
                {
                    txtCKOutResvSearch.Text = "";
                    rdgvCKOutReservationSearch.Select();
                    rdgvCKOutReservationSearch[colCKOutReservationNo.Index, 0].Selected = true;
                }
                else
                {
                    txtCKOutResvSearch.Select();
                    txtCKOutResvSearch.SelectAll();
                }
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                if (dbh != null)
                    dbh.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion CheckOut

        #region Billing
        private void cmdBSSearchReservation_Click(object sender, EventArgs e)
        {
            DBH dbh = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string strSearchParam = txtBSResvSearch.Text.Trim();

                // As in the check-out search, the search text survives ResetBillingForm by being
                // written back.
                ResetBillingForm();
                txtBSResvSearch.Text = strSearchParam;

                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                SqlCommand sqlCmd = new SqlCommand();

                StringBuilder sbBuilder = new StringBuilder();
                // Billing candidates are checked-out but unbilled booking rows, up to 1000
                // reservations, ordered by earliest check-in descending. There is no extra filter
                // when the search box is empty. If one room of a reservation is checked out and
                // another isn't, only the checked-out row feeds the aggregates.
                sbBuilder.AppendLine("SELECT TOP 1000 RV.vReservationNo AS [Reservation-No],");
                sbBuilder.AppendLine("   GM.vGRCNo AS [GRC-No],");
                sbBuilder.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName) AS [Guest-Name],");
                sbBuilder.AppendLine("   MIN(BO.dteCheckIn) AS [Check-In-From],");
                sbBuilder.AppendLine("   MAX(BO.dteCheckOut) AS [Check-Out-Upto],");
                sbBuilder.AppendLine("   RV.dteTranDate AS [Book-Date]");
                sbBuilder.AppendLine("FROM Reservation AS RV");
                sbBuilder.AppendLine("INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbBuilder.AppendLine("INNER JOIN BookCheckInOut AS BO ON RV.vReservationNo = BO.vReservationNo");
                sbBuilder.AppendLine("WHERE (BO.dteCheckOut IS NOT NULL) AND (BO.dteBilled IS NULL)");
                if (strSearchParam.Length != 0)
                {
                    if (rdoBSSearchByGRCNo.Checked)
                    {
                        sbBuilder.AppendLine("  AND (GM.vGRCNo = @v20CharParam)");
                    }
                    else
                    {
                        sbBuilder.AppendLine("  AND (RV.vReservationNo = @v20CharParam)");
                    }
                    sqlCmd.Parameters.Add("@v20CharParam", SqlDbType.NVarChar, 20).Value = strSearchParam;
                }
                sbBuilder.AppendLine("GROUP BY RV.vReservationNo,");
                sbBuilder.AppendLine("   GM.vGRCNo,");
                sbBuilder.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName),");
                sbBuilder.AppendLine("   RV.dteTranDate");
                sbBuilder.AppendLine("ORDER BY [Check-In-From] DESC");
                sqlCmd.CommandText = sbBuilder.ToString();

                DataTable dtSearchResult = dbh.GetInitedDataTableObject(sqlCmd, true);
                rdgvBSReservationSearch.DataSource = dtSearchResult;
                if (rdgvBSReservationSearch.RowCount > 0)
                {
                    txtBSResvSearch.Text = "";
                    rdgvBSReservationSearch.Select();
                    rdgvBSReservationSearch[colBSReservationNo.Index, 0].Selected = true;
                }
                else
                {
                    txtBSResvSearch.Select();
                    txtBSResvSearch.SelectAll();
                }
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                if (dbh != null)
                    dbh.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion Billing

        #region Settlement
        private void cmdSMSearchReservation_Click(object sender, EventArgs e)
        {
            DBH dbh = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string strSearchParam = txtSMResvSearch.Text.Trim();

                // The search text survives ResetSettlementForm by being written back, as in the
                // other searches.
                ResetSettlementForm();
                txtSMResvSearch.Text = strSearchParam;

                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                SqlCommand sqlCmd = new SqlCommand();

                StringBuilder sbBuilder = new StringBuilder();
                // Settlement candidates are billed, checked-out booking rows, up to 1000
                // reservations, ordered by latest bill date first.
                sbBuilder.AppendLine("SELECT TOP 1000 RV.vReservationNo AS [Reservation-No],");
                sbBuilder.AppendLine("   GM.vGRCNo AS [GRC-No],");
                sbBuilder.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName) AS [Guest-Name],");
                sbBuilder.AppendLine("   MIN(BO.dteCheckIn) AS [Check-In-From],");
                sbBuilder.AppendLine("   MAX(BO.dteCheckOut) AS [Check-Out-Upto],");
                sbBuilder.AppendLine("   MAX(BO.dteBilled) AS [Bill-Date],");
                // Settled is a bit derived from whether the reservation has a settlement date.
                // dteSettled is therefore also in the GROUP BY list.
                sbBuilder.AppendLine("   CONVERT(BIT, CASE WHEN RV.dteSettled IS NULL THEN 0 ELSE 1 END) AS Settled");
                sbBuilder.AppendLine("FROM Reservation AS RV");
                sbBuilder.AppendLine("INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbBuilder.AppendLine("INNER JOIN BookCheckInOut AS BO ON RV.vReservationNo = BO.vReservationNo");
                sbBuilder.AppendLine("WHERE (BO.dteCheckOut IS NOT NULL) AND (BO.dteBilled IS NOT NULL)");
                if (strSearchParam.Length != 0)
                {
                    // A specific GRC or reservation number returns the reservation whether or not
                    // it is settled; without search text, only unsettled ones are listed.
                    if (rdoSMSearchByGRCNo.Checked)
                    {
                        sbBuilder.AppendLine("  AND (GM.vGRCNo = @v20CharParam)");
                    }
                    else
                    {
                        sbBuilder.AppendLine("  AND (RV.vReservationNo = @v20CharParam)");
                    }
                    sqlCmd.Parameters.Add("@v20CharParam", SqlDbType.NVarChar, 20).Value = strSearchParam;
                }
                else
                {
                    sbBuilder.AppendLine("AND (RV.dteSettled IS NULL)");
                }
                sbBuilder.AppendLine("GROUP BY RV.vReservationNo,");
                sbBuilder.AppendLine("   GM.vGRCNo,");
                sbBuilder.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName),");
                sbBuilder.AppendLine("   RV.dteTranDate,");
                sbBuilder.AppendLine("   RV.dteSettled");
                sbBuilder.AppendLine("ORDER BY [Bill-Date] DESC");

                sqlCmd.CommandText = sbBuilder.ToString();

                DataTable dtSearchResult = dbh.GetInitedDataTableObject(sqlCmd, true);
                rdgvSMReservationSearch.DataSource = dtSearchResult;
                if (rdgvSMReservationSearch.RowCount > 0)
                {
                    txtSMResvSearch.Text = "";
                    rdgvSMReservationSearch.Select();
                    rdgvSMReservationSearch[colSMResvNo.Index, 0].Selected = true;
                }
                else
                {
                    txtSMResvSearch.Select();
                    txtSMResvSearch.SelectAll();
                }
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbErrMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMsg.AppendLine();
                    sbErrMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbErrMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                if (dbh != null)
                    dbh.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion Settlement

        #region Check-In
        private void txtCKInResvSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the check-in search box runs the search. The key is suppressed so the
            // textbox doesn't also handle it.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                cmdCKInSearchReservation.PerformClick();
            }
        }
        #endregion Check-In
    }
}
