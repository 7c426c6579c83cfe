/*
 * Loads a reservation from the front-desk database into the check-in, check-out and cash-book tabs
 * of the form, and checks a settlement before it is saved. Each loader opens a DBH on the
 * front-desk database and runs a chain of parameterised queries keyed by the reservation number,
 * reusing one SqlCommand and one StringBuilder. It then fills the tab's controls and binds the
 * result tables to grids; the check-in and check-out loaders also grey out rows that can no longer
 * be acted on, through SetResetReadOnlyRowWithStyle. If the reservation is not found, the loader
 * stops with a warning; any exception is shown, logged and resets that tab, and the finally block
 * closes the connection and restores the cursor on every path. ValidateSettlementSave returns true
 * only after every check passes and the user answers Yes.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Drawing;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        /// <summary>
        /// Checks, in a fixed order, that the settlement tab is ready to save: a reservation is
        /// loaded, the settlement date is outside the lock period, a party ledger ID can be read,
        /// every non-zero tender row has a ledger, and the tenders add up to the net amount. The
        /// first failed check warns, moves focus to the offending control and returns false, so
        /// later checks do not run.
        /// </summary>
        private bool ValidateSettlementSave()
        {
            string sLedgerID;
            long iPartyLedgerID = 0;

            // An empty reservation number means nothing was loaded into the settlement tab, so
            // there is nothing to save against.
            if (txtSMLoadedResvNo.Text.Length == 0)
            {
                Msg.ShowWarning("No reservation selected to perform transaction");
                txtSMLoadedResvNo.Select();
                return false;
            }

            //- Validate if the transaction date is in lock period

            bool bIsDocInLockPeriod = (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpSMSettlementDate.Value));
            // The label is set on every call, both shown and hidden, so a lock message from an
            // earlier attempt disappears once the date is moved out of the lock period.
            lblTranPeriodLockMsg.Visible = bIsDocInLockPeriod;
            if (bIsDocInLockPeriod)
            {
                Msg.ShowWarning("Transaction date is in lock period");
                return false;
            }

            //- - - - - - - - - - - - - - - - - - - - - - - - - - -
            sLedgerID = lblSMPartyLedgerID.Text;
            // The ID is held inside the label text with two extra characters on each side, which
            // are stripped here. For example, "ab42cd" becomes "42". Requiring at least 5
            // characters keeps at least one character between the two stripped pairs, so both
            // Substring calls stay in range.
            if (sLedgerID.Length >= 5)
            {
                sLedgerID = sLedgerID.Substring(2);
                sLedgerID = sLedgerID.Substring(0, sLedgerID.Length - 2);
                iPartyLedgerID = MyCore.GetLong(sLedgerID);
            }
            // A label shorter than 5 characters leaves the ID at 0, so it fails here just like a
            // parsed value of zero or less.
            if (iPartyLedgerID <= 0)
            {
                Msg.ShowError("Guest ledger is not found or initialized");
                txtSMPartyLedger.Select();
                return false;
            }

            //- - - - - - - - - - - - - - - - - - - - - - - - - - -
            double dCalcNetAmount = MyCore.GetDouble(lblNetSettlementAmount.Text);
            double dCalcTenderAmount = 0;
            double dTenderAmount;
            // The loop stops one short of RowCount, so the last row is not summed; any unallocated
            // balance is later written into the grid's NewRowIndex row.
            for (int iRowIndex = 0; iRowIndex < rdgvSMTender.RowCount - 1; iRowIndex++)
            {
                dTenderAmount = MyCore.GetDouble(rdgvSMTender[colSMTenderAmount.Index, iRowIndex].FormattedValue);

                // A row with a zero amount may have no ledger. A row with any other amount,
                // negative included, must hold a MyItem in its ledger cell.
                if (dTenderAmount != 0 && !(rdgvSMTender[colSMTenderLedger.Index, iRowIndex].Value is MyItem))
                {
                    Msg.ShowWarning("Please select suitable ledger for the tender");
                    rdgvSMTender[colSMTenderAmount.Index, iRowIndex].Selected = true;
                    rdgvSMTender.Focus();
                    return false;
                }

                dCalcTenderAmount += dTenderAmount;
            }

            // The difference is rounded to 2 places so that tiny floating-point leftovers from
            // summing doubles do not count as a mismatch. For example, a net of 100.00 with
            // tenders of 60.00 and 39.99 leaves 0.01; tenders totalling 105.00 leave -5.00.
            dTenderAmount = Math.Round((dCalcNetAmount - dCalcTenderAmount), 2);
            if (dTenderAmount != 0)
            {
                // The remaining balance is written as text into the new-row amount cell, so the
                // user only has to pick a ledger for it. A negative remainder is written the same
                // way.
                rdgvSMTender[colSMTenderAmount.Index, rdgvSMTender.NewRowIndex].Value = dTenderAmount.ToString("0.00");
                Msg.ShowWarning("Please select suitable ledger for the tender");
                rdgvSMTender[colSMTenderAmount.Index, rdgvSMTender.NewRowIndex].Selected = true;
                rdgvSMTender.Focus();
                return false;
            }

            //- - - - - - - - - - - - - - - - - - - - - - - - - - -
            return (Msg.AskQuestion("Are you sure to save the Settlement transaction?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
        }

        /// <summary>
        /// Fills the check-in tab for one reservation. It reads the reservation row, the guest
        /// master row, the guest's documents, the companions and the not-yet-checked-out room
        /// bookings, all before any control is touched. A missing reservation or guest row
        /// therefore returns early, after guest editing has already been turned off, but before any
        /// loaded value is written.
        /// </summary>
        private void LoadReservationToCheckIn(string sReservationNo)
        {
            DBH objDBH = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Guest fields are locked before loading; the edit button shown at the end lets
                // the user unlock them.
                EnableGuestDetailsEditAtCheckIn(false);

                objDBH = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                SqlCommand objSQLCommand = new SqlCommand();
                StringBuilder objStrBld = new StringBuilder();

                // CONVERT style 103 returns the date as dd/mm/yyyy text, which goes straight into
                // the reservation-date box without further formatting.
                objStrBld.AppendLine("SELECT CONVERT(NVARCHAR, dteTranDate, 103) AS vTranDate, iGuestID");
                objStrBld.AppendLine("FROM Reservation");
                objStrBld.AppendLine("WHERE vReservationNo = @vReservationNo");

                string sSQLCommand = objStrBld.ToString();

                objSQLCommand.CommandText = sSQLCommand;

                // The one command is reused for every query, so its parameters are cleared before
                // each new set is added; otherwise a parameter name added again would clash.
                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbReservationDetails = objDBH.GetInitedDataTableObject(objSQLCommand, true);
                if (dtbReservationDetails.Rows.Count == 0)
                {
                    Msg.ShowWarning("No reservation details found for the No. " + sReservationNo);
                    return;
                }

                // The guest ID from the reservation row drives both the guest master and guest
                // document lookups.
                long iGuestID = Convert.ToInt64(dtbReservationDetails.Rows[0]["iGuestID"]);

                objStrBld.Length = 0;
                objStrBld.AppendLine("SELECT iGuestID,");
                objStrBld.AppendLine("   vGRCNo,");
                objStrBld.AppendLine("   vSalutation,");
                objStrBld.AppendLine("   vFirstName,");
                objStrBld.AppendLine("   vLastName,");
                objStrBld.AppendLine("   cGender,");
                objStrBld.AppendLine("   vAddress,");
                objStrBld.AppendLine("   vCity,");
                objStrBld.AppendLine("   vPIN,");
                objStrBld.AppendLine("   vState,");
                objStrBld.AppendLine("   vCountry,");
                objStrBld.AppendLine("   dteDOB,");
                objStrBld.AppendLine("   cMaritalState,");
                objStrBld.AppendLine("   vContactNo1,");
                objStrBld.AppendLine("   vContactNo2,");
                objStrBld.AppendLine("   vEmailID");
                objStrBld.AppendLine("FROM GuestMaster");
                objStrBld.AppendLine("WHERE (iGuestID = @iGuestID)");

                sSQLCommand = objStrBld.ToString();

                objSQLCommand.CommandText = sSQLCommand;
                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@iGuestID", SqlDbType.BigInt).Value = iGuestID;

                // The guest master query must return a row; the document and companion queries
                // that follow may return none, which just leaves those lists empty.
                DataTable dtbGuestDetails = objDBH.GetInitedDataTableObject(objSQLCommand, true);
                if (dtbGuestDetails.Rows.Count == 0)
                {
                    Msg.ShowWarning("No guest details found for the registration No. " + sReservationNo + " with the Guest ID " + iGuestID.ToString());
                    return;
                }
                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                objStrBld.Length = 0;
                objStrBld.AppendLine("SELECT vGuestDocID,");
                objStrBld.AppendLine("   vGuestDocType,");
                objStrBld.AppendLine("   vGuestDocNo,");
                objStrBld.AppendLine("   dteDocValidUpto,");
                objStrBld.AppendLine("   dteRecord");
                objStrBld.AppendLine("FROM GuestDocument");
                objStrBld.AppendLine("WHERE (iGuestID = @iGuestID)");
                objStrBld.AppendLine("ORDER BY dteRecord ASC");

                sSQLCommand = objStrBld.ToString();

                objSQLCommand.CommandText = sSQLCommand;
                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@iGuestID", SqlDbType.BigInt).Value = iGuestID;

                // Documents come back oldest first (ordered by dteRecord) and are added in that
                // order.
                DataTable dtbGuestDocDetails = objDBH.GetInitedDataTableObject(objSQLCommand, true);

                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                objStrBld.Length = 0;
                objStrBld.AppendLine("SELECT iSL,");
                objStrBld.AppendLine("   vName,");
                objStrBld.AppendLine("   dteDOB,");
                objStrBld.AppendLine("   cGender,");
                objStrBld.AppendLine("   cMaritalState,");
                objStrBld.AppendLine("   vContactNo,");
                objStrBld.AppendLine("   vRelation,");
                objStrBld.AppendLine("   vRemarks");
                objStrBld.AppendLine("FROM GuestCompanionDetails");
                objStrBld.AppendLine("WHERE (vReservationNo = @vReservationNo)");
                objStrBld.AppendLine("ORDER BY iSL");

                sSQLCommand = objStrBld.ToString();

                objSQLCommand.CommandText = sSQLCommand;
                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbCompanionDetails = objDBH.GetInitedDataTableObject(objSQLCommand, true);

                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                objStrBld.Length = 0;
                // A row's Check-In box starts ticked only when a room is assigned, the booking
                // ends after the filter date, and the room is not yet checked in.
                objStrBld.AppendLine("SELECT CONVERT( BIT,");
                objStrBld.AppendLine("                CASE");
                objStrBld.AppendLine("                    WHEN BO.iRoomNo IS NOT NULL AND BO.dteBookUpto > @dteCheckInDateTime AND BO.dteCheckIn IS NULL");
                objStrBld.AppendLine("                    THEN 1");
                objStrBld.AppendLine("                    ELSE 0 END");
                objStrBld.AppendLine("                ) AS [Check-In],");
                objStrBld.AppendLine("       BO.iRoomNo AS [Room-No],");
                objStrBld.AppendLine("       RM.vRoomName AS [Room-Name],");
                objStrBld.AppendLine("       BO.iRoomCategoryID AS [Category-ID],");
                objStrBld.AppendLine("       RC.vRoomCategory+' ['+CONVERT(NVARCHAR, RC.iAdultCapacity)+'+'+");
                objStrBld.AppendLine("	     CONVERT(NVARCHAR, RC.iChildCapacity)+']' AS");
                objStrBld.AppendLine("       [Room-Description],");
                objStrBld.AppendLine("       RM.iFloorNo AS Floor,");
                objStrBld.AppendLine("       BO.iHeadCountAdult AS Adult,");
                objStrBld.AppendLine("       BO.iHeadCountChild AS Child,");
                objStrBld.AppendLine("       BO.dteBookFrom AS [Book-From],");
                objStrBld.AppendLine("       BO.dteBookUpto AS [Book-Upto],");
                objStrBld.AppendLine("       BO.dteCheckIn AS [Checked-In],");
                // Status is CheckedIn once a check-in time exists. Otherwise it is Booked while
                // the booking end is after the filter date, and Expired when it is not. For
                // example, a booking whose end falls before the filter date, with no check-in,
                // gets Expired and an unticked box.
                objStrBld.AppendLine("   CASE WHEN BO.dteCheckIn IS NOT NULL");
                objStrBld.AppendFormat("        THEN N'{0}'\r\n", RoomBookingStatus.CheckedIn.ToString());
                objStrBld.AppendLine("        WHEN BO.dteBookUpto > @dteCheckInDateTime ");
                objStrBld.AppendFormat("        THEN N'{0}' ELSE N'{1}'  \r\n", RoomBookingStatus.Booked.ToString(), RoomBookingStatus.Expired.ToString());
                objStrBld.AppendLine("        END AS Status, ");
                objStrBld.AppendLine("       BO.iRecordID AS ID");
                // RoomMaster is outer-joined so that bookings with no room assigned yet still
                // appear, with empty room name and floor. Bookings already checked out are left
                // out.
                objStrBld.AppendLine("FROM BookCheckInOut AS BO");
                objStrBld.AppendLine("     INNER JOIN RoomCategory AS RC ");
                objStrBld.AppendLine("     ON BO.iRoomCategoryID = RC.iRoomCategoryID");
                objStrBld.AppendLine("     LEFT OUTER JOIN RoomMaster AS RM ");
                objStrBld.AppendLine("     ON BO.iRoomNo = RM.iRoomNo");
                objStrBld.AppendLine("WHERE BO.vReservationNo = @vReservationNo");
                objStrBld.AppendLine("      AND BO.dteCheckOut IS NULL");
                objStrBld.AppendLine("ORDER BY [Room-No]");

                sSQLCommand = objStrBld.ToString();

                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
                // The filter date is sent as SmallDateTime, so it is compared at minute precision.
                objSQLCommand.Parameters.Add("@dteCheckInDateTime", SqlDbType.SmallDateTime).Value =
                    this.dtpCKInBookUptoFilterDate.Value;
                objSQLCommand.CommandText = sSQLCommand;

                DataTable dtbBookingDetails = objDBH.GetInitedDataTableObject(objSQLCommand, true);

                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                txtCKInLoadedResvNo.Text = sReservationNo;
                txtCKInLoadedResvDate.Text = dtbReservationDetails.Rows[0]["vTranDate"].ToString();
                txtCKInGuestID.Text = iGuestID.ToString();
                txtCKInGuestGRCNo.Text = dtbGuestDetails.Rows[0]["vGRCNo"].ToString();
                txtCKInGuestSalutation.Text = dtbGuestDetails.Rows[0]["vSalutation"].ToString();
                txtCKInGuestFirstName.Text = dtbGuestDetails.Rows[0]["vFirstName"].ToString();
                txtCKInGuestLastName.Text = dtbGuestDetails.Rows[0]["vLastName"].ToString();
                // Any gender code other than "M" selects the second item. Likewise, any marital
                // code other than "S" selects the second marital item.
                cmbCKInGuestGender.SelectedIndex = (dtbGuestDetails.Rows[0]["cGender"].ToString() == "M" ? 0 : 1);
                // Convert.ToDateTime throws on a DBNull date of birth; that exception goes to the
                // catch block, which resets the whole check-in tab.
                dtpCKInGuestDOB.Value = Convert.ToDateTime(dtbGuestDetails.Rows[0]["dteDOB"]);
                cmbCKInGuestMaritalState.SelectedIndex = (dtbGuestDetails.Rows[0]["cMaritalState"].ToString() == "S" ? 0 : 1);
                txtCKInGuestContact1.Text = dtbGuestDetails.Rows[0]["vContactNo1"].ToString();
                txtCKInGuestContact2.Text = dtbGuestDetails.Rows[0]["vContactNo2"].ToString();
                txtCKInGuestEmail.Text = dtbGuestDetails.Rows[0]["vEmailID"].ToString();
                txtCKInGuestAddress.Text = dtbGuestDetails.Rows[0]["vAddress"].ToString();
                txtCKInGuestCity.Text = dtbGuestDetails.Rows[0]["vCity"].ToString();
                txtCKInGuestPIN.Text = dtbGuestDetails.Rows[0]["vPIN"].ToString();
                txtCKInGuestCountry.Text = dtbGuestDetails.Rows[0]["vCountry"].ToString();
                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                if (txtCKInGuestCountry.Text == "India")
                {
                    this.PopulateIndianProvinces(cmbCKInGuestProvince);
                }

                cmbCKInGuestProvince.Text = dtbGuestDetails.Rows[0]["vState"].ToString();

                // The document list is cleared first so that documents from a previously loaded
                // reservation are not carried over. Each row from the database is added as
                // Available.
                _docDetailsCKInLoaded.ClearLoadedDocument();
                foreach (DataRow dr in dtbGuestDocDetails.Rows)
                {
                    _docDetailsCKInLoaded.AddDocument(dr["vGuestDocID"].ToString(),
                        dr["vGuestDocNo"].ToString(),
                        dr["vGuestDocType"].ToString(),
                        Convert.ToDateTime(dr["dteDocValidUpto"]),
                        Convert.ToDateTime(dr["dteRecord"]),
                        RecordState.Available);
                }
                // The link's caption comes from the collection's ToString, so it reflects the
                // documents just added.
                lnkCKInGuestDocAttachment.Text = _docDetailsCKInLoaded.ToString();
                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                _guestCompanionDetailsCKInLoaded.ClearRecords();
                foreach (DataRow dr in dtbCompanionDetails.Rows)
                {
                    _guestCompanionDetailsCKInLoaded.AddAvailableRecord(
                        Convert.ToInt32(dr["iSL"]),
                        dr["vName"].ToString(),
                        Convert.ToDateTime(dr["dteDOB"]),
                        (dr["cGender"].ToString() == "M" ? "Male" : "Female"),
                        (dr["cMaritalState"].ToString() == "M" ? "Married" : "Single"),
                        dr["vContactNo"].ToString(),
                        dr["vRelation"].ToString(),
                        dr["vRemarks"].ToString()
                        );
                }
                lnkCKInGuestCompanionDetails.Text = _guestCompanionDetailsCKInLoaded.ToString();

                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                this.rdgvCKInReservedRooms.DataSource = dtbBookingDetails;
                foreach (DataGridViewRow dgvr in this.rdgvCKInReservedRooms.Rows)
                {
                    // From here on the reservation-number parameter holds each row's status text;
                    // the reservation number has already been copied into the loaded-number box.
                    sReservationNo = dgvr.Cells[colCKInRDStatus.Index].FormattedValue.ToString();
                    if (sReservationNo == RoomBookingStatus.Expired.ToString())
                    {
                        // Expired bookings are greyed and made read-only so they cannot be ticked
                        // for check-in.
                        SetResetReadOnlyRowWithStyle(dgvr, true);
                    }
                }

                SetVisibilityCheckInControls(false);
                cmdCKInEditGuestDetails.Visible = true;
                //- - -  - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                if (rdgvCKInReservedRooms.RowCount > 0)
                {
                    // Focus goes to the first row's check-in cell, ready for the user to tick
                    // rooms.
                    rdgvCKInReservedRooms.Select();
                    rdgvCKInReservedRooms[colCKInRDCheckIn.Index, 0].Selected = true;
                }
            }
            catch (Exception exp)
            {
                Msg.ShowError(exp.Message);
                _logHandler.LogException(exp);

                // On any failure the check-in tab is reset and the search box is focused, so a
                // half-filled guest record is not left on screen.
                this.ResetCheckInForm(true);
                txtCKInResvSearch.Select();
            }
            finally
            {
                if (objDBH != null) objDBH.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Greys out a row and makes it read-only when the flag is true, or puts back the grid-wide
        /// default colours and makes it editable when false. The selection colours are set to the
        /// same grey and silver, so a locked row looks the same whether or not it is selected.
        /// </summary>
        private void SetResetReadOnlyRowWithStyle(DataGridViewRow dgvr, bool bolReadOnly)
        {
            if (bolReadOnly)
            {
                dgvr.ReadOnly = true;
                dgvr.DefaultCellStyle.BackColor = Color.Gray;
                dgvr.DefaultCellStyle.ForeColor = Color.Silver;
                dgvr.DefaultCellStyle.SelectionBackColor = Color.Gray;
                dgvr.DefaultCellStyle.SelectionForeColor = Color.Silver;
            }
            else
            {
                // The restore branch copies colours from the owning grid's DefaultCellStyle, so
                // the row must already belong to a grid.
                DataGridViewCellStyle dgvcs = dgvr.DataGridView.DefaultCellStyle;
                dgvr.ReadOnly = false;
                dgvr.DefaultCellStyle.BackColor = dgvcs.BackColor;
                dgvr.DefaultCellStyle.ForeColor = dgvcs.ForeColor;
                dgvr.DefaultCellStyle.SelectionBackColor = dgvcs.SelectionBackColor;
                dgvr.DefaultCellStyle.SelectionForeColor = dgvcs.SelectionForeColor;
            }
        }

        /// <summary>
        /// Fills the check-out tab with every room of the reservation that has been checked in,
        /// whether or not it has been checked out. After binding, it locks all rows whose status is
        /// not CheckedIn. The reservation query only confirms that the reservation exists before
        /// the booking query runs.
        /// </summary>
        private void LoadReservationToCheckOut(string sReservationNo)
        {
            DBH objDBH = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                objDBH = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                SqlCommand objSQLCommand = new SqlCommand();
                StringBuilder objStrBld = new StringBuilder();

                objStrBld.AppendLine("SELECT iGuestID");
                objStrBld.AppendLine("FROM Reservation");
                objStrBld.AppendLine("WHERE vReservationNo = @vReservationNo");

                string sSQLCommand = objStrBld.ToString();

                objSQLCommand.CommandText = sSQLCommand;

                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbReservationDetails = objDBH.GetInitedDataTableObject(objSQLCommand, true);
                if (dtbReservationDetails.Rows.Count == 0)
                {
                    Msg.ShowWarning("No reservation details found for the No. " + sReservationNo);
                    return;
                }

                long iGuestID = Convert.ToInt64(dtbReservationDetails.Rows[0]["iGuestID"]);

                objStrBld.Length = 0;
                // The Check-Out box starts ticked for rooms still occupied (no check-out time) and
                // unticked for rooms already checked out.
                objStrBld.AppendLine("SELECT CONVERT(BIT, (");
                objStrBld.AppendLine("   CASE WHEN BO.dteCheckOut IS NULL THEN 1");
                objStrBld.AppendLine("        ELSE 0 ");
                objStrBld.AppendLine("        END)) AS [Check-Out],");
                objStrBld.AppendLine("   BO.iRoomNo AS [Room-No],");
                objStrBld.AppendLine("   RM.vRoomName AS [Room-Name],");
                objStrBld.AppendLine("   RC.vRoomCategory AS Category,");
                objStrBld.AppendLine("   RM.iFloorNo AS Floor,");
                objStrBld.AppendLine("   BO.dteCheckIn AS [Checked-In-Date-Time],");
                // Rooms not yet checked out show the database server's current time as their
                // proposed check-out time.
                objStrBld.AppendLine("   ISNULL(BO.dteCheckOut, GetDate()) AS [Checked-Out-Date-Time],");
                // Days always comes back as 0 from the query; RefreshChargableDayCountOnCheckOut
                // is called right after binding, so it works on the bound rows.
                objStrBld.AppendLine("   0 AS Days,");
                objStrBld.AppendFormat("   CASE WHEN BO.dteCheckOut IS NULL THEN N'{0}' \r\n", RoomBookingStatus.CheckedIn.ToString());
                objStrBld.AppendFormat("        ELSE N'{0}' \r\n", RoomBookingStatus.CheckedOut.ToString());
                objStrBld.AppendLine("        END AS Status, ");
                objStrBld.AppendLine("   BO.iRecordID AS ID");
                objStrBld.AppendLine("FROM BookCheckInOut AS BO");
                // Unlike the check-in query, this inner-joins RoomMaster and takes the category
                // through the room itself. A booking row without a matching room therefore does
                // not appear.
                objStrBld.AppendLine("INNER JOIN RoomMaster AS RM ");
                objStrBld.AppendLine("ON BO.iRoomNo = RM.iRoomNo");
                objStrBld.AppendLine("INNER JOIN RoomCategory AS RC ");
                objStrBld.AppendLine("ON RM.iRoomCategoryID = RC.iRoomCategoryID");
                objStrBld.AppendLine("WHERE (BO.vReservationNo = @vReservationNo)");
                objStrBld.AppendLine("  AND (BO.dteCheckIn IS NOT NULL)");
                // Status is sorted as text, so rows are grouped by status name before room number.
                objStrBld.AppendLine("ORDER BY Status, [Room-No]");

                sSQLCommand = objStrBld.ToString();

                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
                objSQLCommand.CommandText = sSQLCommand;

                DataTable dtbBookingDetails = objDBH.GetInitedDataTableObject(objSQLCommand, true);
                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                this.txtCKOutLoadedResvNo.Text = sReservationNo;

                this.rdgvCKOutReservedRooms.DataSource = dtbBookingDetails;
                RefreshChargableDayCountOnCheckOut();

                foreach (DataGridViewRow dgvr in this.rdgvCKOutReservedRooms.Rows)
                {
                    // Any row whose status is not CheckedIn (that is, already checked out) becomes
                    // read-only and greyed.
                    if (dgvr.Cells[colCKOutStatus.Index].FormattedValue.ToString() != RoomBookingStatus.CheckedIn.ToString())
                    {
                        SetResetReadOnlyRowWithStyle(dgvr, true);
                    }
                }

                //- - -  - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                if (rdgvCKOutReservedRooms.RowCount > 0)
                {
                    rdgvCKOutReservedRooms.Select();
                    // Focus goes to the first row's check-out time cell so it can be adjusted
                    // straight away.
                    rdgvCKOutReservedRooms[colCKOutCheckOutDateTime.Index, 0].Selected = true;
                }
            }
            catch (Exception exp)
            {
                Msg.ShowError(exp.Message);
                _logHandler.LogException(exp);

                // A failure resets the check-out tab and returns focus to its search box.
                this.ResetCheckOutForm();
                txtCKOutResvSearch.Select();
            }
            finally
            {
                if (objDBH != null) objDBH.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the cash-book tab. It finds or proposes the guest's party ledger for the
        /// reservation, puts it as the only item in the party-ledger combo, and lists the existing
        /// cash-book rows posted to that ledger.
        /// </summary>
        private void LoadReservationToCashBook(string sReservationNo)
        {
            DBH objDBH = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The combo is emptied first, so only the ledger found or proposed below is
                // offered.
                cmbCBPartyLedger.Items.Clear();

                objDBH = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                SqlCommand objSQLCommand = new SqlCommand();
                StringBuilder objStrBld = new StringBuilder();

                objStrBld.AppendLine("SELECT RV.iGuestID,");
                objStrBld.AppendLine("       GM.vFirstName,");
                objStrBld.AppendLine("       GM.vLastName");
                objStrBld.AppendLine("FROM Reservation AS RV");
                // The inner join means a reservation whose guest row is missing is reported the
                // same way as a reservation that does not exist.
                objStrBld.AppendLine("     INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                objStrBld.AppendLine("WHERE RV.vReservationNo = @vReservationNo;");

                string sSQLCommand = objStrBld.ToString();

                objSQLCommand.CommandText = sSQLCommand;

                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbReservationDetails = objDBH.GetInitedDataTableObject(objSQLCommand, true);
                if (dtbReservationDetails.Rows.Count == 0)
                {
                    Msg.ShowWarning("No reservation details found for the No. " + sReservationNo);
                    return;
                }
                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                objStrBld.Length = 0;
                // Of the Sundry Debtors ledgers whose name ends in " ¦ " followed by the
                // reservation number, only the one with the lowest ID is taken.
                objStrBld.AppendLine("SELECT TOP 1 ");
                objStrBld.AppendLine("       GL.iLedgerID,");
                objStrBld.AppendLine("       GL.vLedgerName");
                // The ledger and cash book tables are read from the database named in
                // WELMERIO_DATABASE_NAME, while the connection was opened on the front-desk database.
                objStrBld.AppendFormat("FROM [{0}].dbo.GLedger AS GL \r\n", WELMERIO_DATABASE_NAME);
                objStrBld.AppendFormat("INNER JOIN [{0}].dbo.LedgerType AS LT  \r\n", WELMERIO_DATABASE_NAME);
                objStrBld.AppendLine("     ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                objStrBld.AppendLine("WHERE LT.vLedgerNature = N'Sundry Debtors'");
                objStrBld.AppendLine("  AND GL.vLedgerName LIKE N'% ¦ ' + @vReservationNo ");
                objStrBld.AppendLine("ORDER BY iLedgerID");

                sSQLCommand = objStrBld.ToString();

                objSQLCommand.CommandText = sSQLCommand;
                objSQLCommand.Parameters.Clear();
                objSQLCommand.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbGuestLedgers = objDBH.GetInitedDataTableObject(objSQLCommand, true);
                MyItem mi;
                if (dtbGuestLedgers.Rows.Count == 0)
                {
                    // When no ledger exists yet, a proposed name is built from the guest's name
                    // plus the separator and reservation number. It is marked with "*" and given ID
                    // 0.
                    sSQLCommand = (dtbReservationDetails.Rows[0]["vFirstName"].ToString() + " " +
                       dtbReservationDetails.Rows[0]["vLastName"].ToString()).ToString().Trim();
                    // The name part is cut to 47 minus the length of the reservation number. For a
                    // 10-character number that leaves 37 characters, and " ¦ " is added before
                    // the number.
                    sSQLCommand = (MyCore.SubString(sSQLCommand, (47 - sReservationNo.Length)) + " ¦ " + sReservationNo);
                    mi = new MyItem("*" + sSQLCommand, 0);
                }
                else
                {
                    mi = new MyItem(dtbGuestLedgers.Rows[0]["vLedgerName"].ToString(),
                        Convert.ToInt64(dtbGuestLedgers.Rows[0]["iLedgerID"]));
                }

                // Add returns the new item's index, which is selected at once, so the combo always
                // shows the ledger just found or proposed.
                cmbCBPartyLedger.SelectedIndex = cmbCBPartyLedger.Items.Add(mi);
                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                objStrBld.Length = 0;
                objStrBld.AppendLine("SELECT CD.dteDocDate AS [Tran-Date],");
                objStrBld.AppendLine("       CD.iShowID AS [Doc-No],");
                objStrBld.AppendLine("       CL.vLedgerName AS Ledger,");
                objStrBld.AppendLine("       CBR.vFlow AS Flow,");
                objStrBld.AppendLine("       CBR.dAmount AS Amount,");
                objStrBld.AppendLine("       CBR.vDescription AS Description,");
                objStrBld.AppendLine("       CD.iDocNo AS ID");
                objStrBld.AppendFormat("FROM [{0}].dbo.CashBookDoc AS CD \r\n", WELMERIO_DATABASE_NAME);
                objStrBld.AppendFormat("     INNER JOIN [{0}].dbo.CashBookRows AS CBR  \r\n", WELMERIO_DATABASE_NAME);
                objStrBld.AppendLine("	ON CD.iDocNo = CBR.iDocNo");
                objStrBld.AppendFormat("     INNER JOIN [{0}].dbo.GLedger AS CL  \r\n", WELMERIO_DATABASE_NAME);
                objStrBld.AppendLine("	ON CD.iCashBookLedger = CL.iLedgerID");
                // The ledger ID is put into the query as a number rather than a parameter, which
                // is why the parameters are cleared above. For a proposed ledger the ID is 0.
                objStrBld.AppendFormat("WHERE(CBR.iLedgerID = {0}) \r\n", mi.MyLong);
                objStrBld.AppendLine("ORDER BY [Tran-Date], CBR.iSL;");

                sSQLCommand = objStrBld.ToString();

                objSQLCommand.Parameters.Clear();
                objSQLCommand.CommandText = sSQLCommand;

                DataTable dtbLedgerAvailTran = objDBH.GetInitedDataTableObject(objSQLCommand, true);

                //- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
                txtCBLoadedResvNo.Text = sReservationNo;

                // Binding replaces whatever transactions a previous reservation left in the grid.
                rdgvCBAvailableTran.DataSource = dtbLedgerAvailTran;
                // Focus moves to the cash-book ledger combo, the next field the user fills in.
                cmbCBCashBookLedger.Focus();
            }
            catch (Exception exp)
            {
                Msg.ShowError(exp.Message);
                _logHandler.LogException(exp);

                // A failure resets the cash-book tab and returns focus to its search box.
                this.ResetCashBookForm();
                txtCBResvSearch.Select();
            }
            finally
            {
                // The connection is closed here on every path, including the early return for a
                // missing reservation.
                if (objDBH != null) objDBH.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
