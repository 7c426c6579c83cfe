/*
 * Handles button, key, link and grid events for the front desk form's check-in, check-out,
 * room-rent billing, settlement, cash book and reservation tabs. Most handlers run the same
 * sequence: check the form input, call a Save, Load or Reset method of the partial class, then
 * report the result with Msg and move focus to the next input. The Save & Print handlers on the
 * billing and settlement tabs save first, then print, and pass a preview flag that is true only
 * while exactly Shift+Ctrl is held. State shared with the rest of the class includes _logHandler,
 * the loaded guest-document cache and the companion-details object.
 */
using System;
using System.Data;
using System.Windows.Forms;

using System.Text;


using System.Data.SqlClient;

using System.Reflection;


using System.Runtime.InteropServices;
using System.Security.Cryptography;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Module.FrontDesk
{
    partial class FrontDeskTransaction
    {
        #region --Eventhandlers: Check-in

        /// <summary>
        /// Checks the dates, reservation and room identifier before booking one room. Each
        /// successful booking resets the head counts and clears the room input so the next room can
        /// be entered.
        /// </summary>
        private void cmdCKInRoom_Click(object sender, EventArgs e)
        {
            // RUtility.GetValidDate turns the loaded reservation date text into a DateTime, so the
            // date comparison works on values rather than strings.
            DateTime resvFromDate = RUtility.GetValidDate(txtCKInLoadedResvDate.Text);
            // Drops the time of day so the check-in date can be compared with the reservation
            // date. For example, 14:30 on the reservation day becomes midnight of that day, equals
            // resvFromDate, and passes the check below.
            DateTime ckInFromDate = new DateTime(dtpCKInDateTime.Value.Year, dtpCKInDateTime.Value.Month, dtpCKInDateTime.Value.Day);
            if (ckInFromDate < resvFromDate)
            {
                Msg.ShowWarning("Check-In from date cannot be earlier than reservation date");
                dtpCKInDateTime.Select();
            }
            else if (dtpCKInBookUpto.Value < ckInFromDate)
            {
                Msg.ShowWarning("Check-In upto date cannot be same or earlier than Check-In from date");
                dtpCKInBookUpto.Select();
            }
            else
            {
                // The loaded reservation number must be present. The reservation-search grid
                // handler fills it through LoadReservationToCheckIn before any room can be booked
                // against it.
                string reservationNo = txtCKInLoadedResvNo.Text;
                if (reservationNo.Length == 0)
                {
                    Msg.ShowWarning("Please choose reservation before choosing room");
                    txtCKInResvSearch.Select();
                }
                else
                {
                    // A front desk setting decides how the clerk names the room. "Number" reads
                    // the numeric room control, "Name" reads the room-name text box, and any other
                    // value only shows an error.
                    string roomCheckLiteral = FrontDeskSettings.Default.CheckInTypeName;
                    string roomCheckID;

                    if (roomCheckLiteral == "Number")
                    {
                        //CheckInTypeName=Number
                        roomCheckID = numCKInByRoomNumber.Text;

                        // Empty text means no room was typed, so nothing is checked against the
                        // database.
                        if (roomCheckID.Length == 0)
                        {
                            Msg.ShowWarning("Room Number cannot be empty");
                            numCKInByRoomNumber.Select();
                        }
                        else
                        {
                            //--if room is not free --warning
                            if (!this.WarnIfRoomAlreadyReserved(
                                dtpCKInDateTime.ValueASDateOnly,
                                dtpCKInBookUpto.ValueASDateOnly,
                                MyCore.GetLong(numCKInByRoomNumber.Text),
                                reservationNo)
                                )
                            {
                                // WarnIfRoomAlreadyReserved returned false for the date range and
                                // room number, so the booking is skipped and focus goes back to
                                // the room number for a new choice.
                                numCKInByRoomNumber.Select();
                            }
                            else
                            {
                                // The booking gets the setting literal and the raw room text, so
                                // BookRoomOnCheckIn can tell which kind of identifier it received.
                                if (BookRoomOnCheckIn(roomCheckLiteral, roomCheckID))
                                {
                                    // After a successful booking the defaults go back to one adult
                                    // and no children for the next room.
                                    numCKInAdultHeadCountPerRoom.Value = decimal.One;
                                    numCKInChildHeadCountPerRoom.Value = decimal.Zero;

                                    numCKInByRoomNumber.Text = "";
                                    numCKInByRoomNumber.Select();
                                }
                                else
                                {
                                    // On a failed booking the text stays in place and is selected,
                                    // so the clerk can overwrite it in one keystroke.
                                    numCKInByRoomNumber.SelectAll();
                                    numCKInByRoomNumber.Select();
                                }
                            }
                        }
                    }
                    else if (roomCheckLiteral == "Name")
                    {
                        //CheckInTypeName=Name
                        roomCheckID = txtCKInByRoomName.Text;
                        // The name branch mirrors the number branch, except the room is passed to
                        // WarnIfRoomAlreadyReserved as text instead of a long.
                        if (roomCheckID.Length == 0)
                        {
                            Msg.ShowWarning("Room Name cannot be empty");
                            txtCKInByRoomName.Select();
                        }
                        else
                        {
                            //--if room is not free --warning
                            if (!this.WarnIfRoomAlreadyReserved(
                                dtpCKInDateTime.ValueASDateOnly,
                                dtpCKInBookUpto.ValueASDateOnly,
                                txtCKInByRoomName.Text,
                                reservationNo)
                                )
                            {
                                // WarnIfRoomAlreadyReserved returned false, so the booking is
                                // skipped and the room name gets focus back.
                                txtCKInByRoomName.Select();
                            }
                            else
                            {
                                if (BookRoomOnCheckIn(roomCheckLiteral, roomCheckID))
                                {
                                    numCKInAdultHeadCountPerRoom.Value = decimal.One;
                                    numCKInChildHeadCountPerRoom.Value = decimal.Zero;

                                    txtCKInByRoomName.Text = "";
                                    txtCKInByRoomName.Select();
                                }
                                else
                                {
                                    // The failed room name is kept and selected for quick
                                    // correction.
                                    txtCKInByRoomName.SelectAll();
                                    txtCKInByRoomName.Select();
                                }
                            }
                        }
                    }
                    else
                    {
                        Msg.ShowError("Check-In type name " + roomCheckLiteral + " is not supported");
                    }
                }
            }
        }

        /// <summary>
        /// Saves the pending check-in work and builds a single summary from the three counts
        /// returned by SaveCheckInDetails.
        /// </summary>
        private void cmdCKInSave_Click(object sender, EventArgs e)
        {
            int txCheckedInCount;
            int txReservationCancelCount;
            int txUpdateCount;
            // When SaveCheckInDetails reports failure, the method returns before the room details
            // are refreshed and before the form is reset, so the clerk's input stays on screen.
            if (!SaveCheckInDetails(out txCheckedInCount, out txReservationCancelCount, out txUpdateCount))
            {
                return;
            }
            // PerformClick runs the refresh menu item's Click handler, so room details are
            // reloaded before the message is shown.
            this.mnuRefreshRoomDetails.PerformClick();

            StringBuilder strBuilder = new StringBuilder();

            // Each non-zero count adds one clause, and " and " joins the clauses. For example, 2
            // checked in, 0 updated and 1 cancelled gives "Guest in 2 Room Checked-in and
            // Reservation for 1 Room cancelled succesfully".
            if (txCheckedInCount > decimal.Zero)
            {
                strBuilder.Append("Guest in ");
                strBuilder.Append(txCheckedInCount.ToString());
                strBuilder.Append(" Room Checked-in");
            }
            if (txUpdateCount > decimal.Zero)
            {
                if (strBuilder.Length > decimal.Zero)
                {
                    strBuilder.Append(" and ");
                }
                strBuilder.Append("Check-In for ");
                strBuilder.Append(txUpdateCount.ToString());
                strBuilder.Append(" Room updated");
            }

            if (txReservationCancelCount > decimal.Zero)
            {
                if (strBuilder.Length > decimal.Zero)
                {
                    strBuilder.Append(" and ");
                }
                strBuilder.Append("Reservation for ");
                strBuilder.Append(txReservationCancelCount.ToString());
                strBuilder.Append(" Room cancelled");
            }

            // The suffix is appended even when all three counts are zero, and then the message
            // reads only " succesfully".
            strBuilder.Append(" succesfully");

            Msg.ShowInfo(strBuilder.ToString());
            // The form is reset only after the summary is built, because the counts come from the
            // save call and not from the form.
            this.ResetCheckInForm(true);
            txtCKInResvSearch.Select();
            // Reloads the checked-in rooms grid so newly checked-in rooms appear in it.
            RefreshCheckedInRoomInfoGrid(0);
        }

        private void cmdCKInSavePrint_Click(object sender, EventArgs e)
        {
        }

        private void cmdCKInCancelInput_Click(object sender, EventArgs e)
        {
            // Only Yes discards the input. No, Cancel and closing the question box all keep the
            // current entries.
            if (Msg.AskQuestion("Are you sure to cancel current operation?", MessageBoxButtons.YesNoCancel) !=
                DialogResult.Yes)
            {
                return;
            }

            ResetCheckInForm(true);
            txtCKInResvSearch.Select();
        }

        #endregion


        #region --Eventhandlers: Check-out

        /// <summary>
        /// After a successful SaveCheckOutDetails call, confirms the check-out, clears the tab and
        /// refreshes the checked-in rooms grid. When the save fails, the form is left unchanged.
        /// </summary>
        private void cmdCKOutSave_Click(object sender, EventArgs e)
        {
            if (SaveCheckOutDetails())
            {
                Msg.ShowInfo("The guest is Checked-out succesfully");
                ResetCheckOutForm();
                txtCKOutResvSearch.Select();
                RefreshCheckedInRoomInfoGrid(0);
            }
        }

        private void cmdCKOutSavePrint_Click(object sender, EventArgs e)
        {
            // Runs exactly the same steps as the plain check-out save handler.
            if (SaveCheckOutDetails())
            {
                Msg.ShowInfo("The guest is Checked-out succesfully");
                ResetCheckOutForm();
                txtCKOutResvSearch.Select();
                RefreshCheckedInRoomInfoGrid(0);
            }
        }

        private void cmdCKOutCancelInput_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to cancel current operation?", MessageBoxButtons.YesNoCancel) !=
                DialogResult.Yes)
            {
                return;
            }

            ResetCheckOutForm();
            txtCKOutResvSearch.Select();
        }
        #endregion


        #region --Eventhandlers: Billing (Room Rent)
        private void cmdBSSave_Click(object sender, EventArgs e)
        {
            long txnID;
            long runningNo;
            string sReservationNo;
            // The three out values are filled by SaveRoomRentBillTransaction. Only its boolean
            // result is used here.
            if (SaveRoomRentBillTransaction(out sReservationNo, out txnID, out runningNo))
            {
                Msg.ShowInfo("The transaction is saved succesfully");
                this.ResetBillingForm();
            }
        }

        private void cmdBSSavePrint_Click(object sender, EventArgs e)
        {
            long txnID;
            long runningNo;
            string sReservationNo;
            // The bill is saved before anything is printed. A failed save returns without
            // printing.
            if (!SaveRoomRentBillTransaction(out sReservationNo, out txnID, out runningNo))
            {
                return;
            }

            Msg.ShowInfo("The transaction is saved succesfully");
            // The billing form is reset before printing, so the print call depends only on the
            // reservation number returned by the save and not on any form control.
            this.ResetBillingForm();
            try
            {
                // The keys are read at this moment. Exactly Shift+Ctrl asks for a preview. Any
                // other combination, including Shift+Ctrl+Alt, prints the configured number of
                // copies.
                Keys modifierKeys = Control.ModifierKeys;
                Keys printPreviewModifier = Keys.Shift | Keys.Control;

                this.PrintOrPreviewBill(
                    sReservationNo,
                    FrontDeskSettings.Default.BillPrintCopy,
                    modifierKeys == printPreviewModifier
                    );
            }
            catch (Exception err)
            {
                // The save has already reported success by this point, so only the print step
                // failed. The outer and inner exception messages are logged together, and the user
                // sees only the outer message.
                StringBuilder strError = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strError.AppendLine();
                    strError.AppendLine(err.InnerException.Message);
                }

                // MethodBase.GetCurrentMethod records this handler's name and the declaring type's
                // name as the source of the logged event.
                this._logHandler.LogEvent(
                    strError.ToString(),
                    REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);

                Msg.ShowError(err.Message);
            }
        }

        private void cmdBSCancelInput_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to cancel current operation?", MessageBoxButtons.YesNoCancel) !=
                DialogResult.Yes)
            {
                return;
            }

            ResetBillingForm();
            txtBSResvSearch.Select();
        }
        #endregion


        #region --Eventhandlers: Settlement
        private void cmdSMSave_Click(object sender, EventArgs e)
        {
            long iPartyLedgerID;
            string sReservationNo;
            // SaveSettlementTransaction returns the party ledger and reservation number through
            // out parameters. The plain save handler ignores both.
            if (SaveSettlementTransaction(out iPartyLedgerID, out sReservationNo))
            {
                Msg.ShowInfo("The transaction is saved succesfully");
                this.ResetSettlementForm();
            }
        }

        private void cmdSMSavePrint_Click(object sender, EventArgs e)
        {
            long iPartyLedgerID;
            string sReservationNo;
            // Uses the same save-then-print order as the billing tab. The ledger ID and
            // reservation number from the save are exactly what PrintOrPreviewSettlement needs.
            if (!SaveSettlementTransaction(out iPartyLedgerID, out sReservationNo))
            {
                return;
            }

            Msg.ShowInfo("The transaction is saved succesfully");
            this.ResetSettlementForm();
            try
            {
                // Holding exactly Shift+Ctrl while clicking gives a preview instead of a printout.
                Keys modifierKeys = Control.ModifierKeys;
                Keys printPreviewModifier = Keys.Shift | Keys.Control;
                this.PrintOrPreviewSettlement(
                    iPartyLedgerID,
                    sReservationNo,
                    FrontDeskSettings.Default.SettlementPrintCopy,
                    modifierKeys == printPreviewModifier);
            }
            catch (Exception err)
            {
                // The print failure is logged with its inner exception message, and the saved
                // settlement is left as it is.
                StringBuilder strError = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strError.AppendLine();
                    strError.AppendLine(err.InnerException.Message);
                }

                this._logHandler.LogEvent(
                    strError.ToString(),
                    REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);

                Msg.ShowError(err.Message);
            }
        }

        private void cmdSMCancelInput_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to cancel current operation?", MessageBoxButtons.YesNoCancel) !=
                DialogResult.Yes)
            {
                return;
            }

            ResetSettlementForm();
            txtSMResvSearch.Select();
        }
        #endregion


        #region --Eventhandlers: Cash Book
        private void cmdCBSave_Click(object sender, EventArgs e)
        {
            long txnTypeDocID;
            long docNo;
            // The new document number comes back through docNo and is shown zero-padded to six
            // digits. For example, 42 appears as 000042.
            if (SaveCashBookTransaction(out txnTypeDocID, out docNo))
            {
                Msg.ShowInfo("The Cash Book transaction is saved succesfully with Doc No. " + docNo.ToString("000000"));
                // A partial reset clears the entry for the next transaction and focuses the
                // cash-book ledger for fast repeated entry.
                ParticalResetCashBookFormOnSave();
                cmbCBCashBookLedger.Select();

                //reload the current loaded reservation after save
                string loadedResNo = this.txtCBLoadedResvNo.Text;
                // Loaded reservation number is read after the partial reset. A reload happens only
                // if that reset leaves the number in place and it is not empty.
                if (loadedResNo.Length == 0)
                {
                    return;
                }

                // Reloading the reservation refreshes the cash book's view of that reservation so
                // the new transaction shows up.
                this.LoadReservationToCashBook(loadedResNo);
            }
        }

        private void cmdCBSavePrint_Click(object sender, EventArgs e)
        {
            long txnTypeDocID;
            long docNo;
            // Runs the same steps as the plain cash book save handler.
            if (SaveCashBookTransaction(out txnTypeDocID, out docNo))
            {
                Msg.ShowInfo("The Cash Book transaction is saved succesfully with Doc No. " + docNo.ToString("000000"));
                ParticalResetCashBookFormOnSave();
                cmbCBCashBookLedger.Select();

                //reload the current loaded reservation after save
                string loadedResNo = this.txtCBLoadedResvNo.Text;
                if (loadedResNo.Length == 0)
                {
                    return;
                }

                this.LoadReservationToCashBook(loadedResNo);
            }
        }

        private void cmdCBCancelInput_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to cancel current operation?", MessageBoxButtons.YesNoCancel) !=
                DialogResult.Yes)
            {
                return;
            }

            // A full reset, unlike the partial one after a save, also drops the loaded
            // reservation, so focus goes back to the reservation search.
            ResetCashBookForm();
            txtCBResvSearch.Select();
        }
        #endregion


        #region --Eventhandlers: Reservation
        /// <summary>
        /// Clears the guest fields and focuses the GRC number, whose Leave handler can then look up
        /// a guest again.
        /// </summary>
        private void cmdResvResetGuestDetails_Click(object sender, EventArgs e)
        {
            this.ResetReservationGuestDetails();
            this.txtResvGuestGRCNo.Select();
        }

        
        private void cmdResvCalendar_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens on the current reservation date, without its time of day.
                ReservationCalendarDialog dialog =
                    new ReservationCalendarDialog(_logHandler, dtpResvDate.ValueASDateOnly);
                // When the dialog closes with anything other than OK, all three date pickers keep
                // their values.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                DateTime selectedDate = dialog.SelectedDate;
                // The booking range is set to one night starting on the chosen date. For example,
                // choosing the 10th gives a range from the 10th to the 11th.
                dtpResvDate.Value = selectedDate;
                dtpResvBookFrom.Value = dtpResvDate.Value;
                dtpResvBookUpto.Value = dtpResvDate.Value.AddDays(1);
            }
            catch (Exception err)
            {
                // Failures are only logged here. No message box is shown to the user.
                StringBuilder strError = new StringBuilder(err.Message);
                if (err.InnerException != null)
                {
                    strError.AppendLine();
                    strError.AppendLine(err.InnerException.Message);
                }

                this._logHandler.LogEvent(
                    strError.ToString(),
                    REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion


        #region --Eventhandlers: Guest Details
        private void cmdCKInEditGuestDetails_Click(object sender, EventArgs e)
        {
            // Unlocks the guest detail fields on the check-in tab and moves focus to the first of
            // them, the salutation.
            this.EnableGuestDetailsEditAtCheckIn(true);
            this.txtCKInGuestSalutation.Select();
        }
        #endregion


        #region --Eventhandlers: CashBook/Bank-Book
        private void cmbCBCashBookLedger_Leave(object sender, EventArgs e)
        {
            // Enabling or disabling the bank and cheque controls depends on the ledger chosen, so
            // it is recalculated each time the ledger combo loses focus.
            SetAvailabilityCashBookBankDetailsControls();
        }

        /// <summary>
        /// Turns Enter in the description box into navigation: it goes to the cheque fields when
        /// they are enabled, or straight to the Save button otherwise.
        /// </summary>
        private void txtCBDescription_KeyDown(object sender, KeyEventArgs e)
        {
            //user habit
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            //no further processing: will go to the control
            e.SuppressKeyPress = true;

            //If Cheque date control is visible
            if (dtpCBCHDate.Enabled)
            {
                // SelectNextControl moves forward in tab order, only to tab stops, into nested
                // containers, and without wrapping past the last control.
                txtCBDescription.Parent.SelectNextControl(txtCBDescription, true, true, false, false);
            }
            else
            {
                // Select only focuses the button. The save still needs a click or a key press on
                // the button.
                cmdCBSave.Select(); //Save the transaction
            }
        }

        private void txtCBBank_KeyDown(object sender, KeyEventArgs e)
        {
            //user habit
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            //no further processing: will go to the control
            e.SuppressKeyPress = true;
            // Enter in the bank field moves focus to Save. SuppressKeyPress above keeps the key
            // from reaching the text box.
            cmdCBSave.Select();
        }
        #endregion
        #region --Eventhandlers: Reservation

        /// <summary>
        /// Looks up an existing guest by GRC number when the field loses focus. It fills the
        /// reservation guest fields and caches that guest's documents.
        /// </summary>
        private void txtResvGuestGRCNo_Leave(object sender, EventArgs e)
        {
            // A non-empty guest ID label means a guest is already loaded. A second lookup is
            // skipped until that label is cleared.
            if (this.lblResvGuestID.Text.Length != 0)
            {
                //Can not load twice
                return;
            }

            string txtGRCNo = this.txtResvGuestGRCNo.Text.Trim();
            // The typed GRC number is normalized by GenUtil.GetUpperCaseAlphaNumberUnderscoreOnly
            // and written back, so the box shows exactly the value that will be searched.
            txtGRCNo = GenUtil.GetUpperCaseAlphaNumberUnderscoreOnly(txtGRCNo);
            this.txtResvGuestGRCNo.Text = txtGRCNo;
            if (txtGRCNo.Length == 0)
            {
                // When normalization leaves nothing, the method returns before any connection is
                // opened.
                return;
            }

            DBH dbmain = null;
            try
            {
                // The wait cursor is restored in the finally block on every exit path, including
                // the early return when no guest matches.
                Cursor.Current = Cursors.WaitCursor;

                dbmain = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.AppendLine("SELECT iGuestID,");
                strBuilder.AppendLine("   vGRCNo,");
                strBuilder.AppendLine("   vSalutation,");
                strBuilder.AppendLine("   vFirstName,");
                strBuilder.AppendLine("   vLastName,");
                strBuilder.AppendLine("   cGender,");
                strBuilder.AppendLine("   vAddress,");
                strBuilder.AppendLine("   vCity,");
                strBuilder.AppendLine("   vPIN,");
                strBuilder.AppendLine("   vState,");
                strBuilder.AppendLine("   vCountry,");
                strBuilder.AppendLine("   dteDOB,");
                strBuilder.AppendLine("   cMaritalState,");
                strBuilder.AppendLine("   vContactNo1,");
                strBuilder.AppendLine("   vContactNo2,");
                strBuilder.AppendLine("   vEmailID");
                strBuilder.AppendLine("FROM GuestMaster");
                strBuilder.AppendLine("WHERE (vGRCNo = @vGRCNo)");

                string strSQLCommand = strBuilder.ToString();
                SqlCommand sqlCommand = new SqlCommand(strSQLCommand);
                // The GRC number is sent as a 20-character NVarChar parameter and is never
                // concatenated into the SQL text.
                sqlCommand.Parameters.Add("@vGRCNo", SqlDbType.NVarChar, 20).Value = txtGRCNo;

                DataTable guestDetailsDataTable = dbmain.GetInitedDataTableObject(sqlCommand, true);
                // When no guest matches, the fields keep what the clerk typed and the GRC box
                // stays editable, so a new guest can be entered.
                if (guestDetailsDataTable.Rows.Count == 0)
                {
                    //no such data
                    return;
                }

                //found a match
                lblResvGuestID.Text = guestDetailsDataTable.Rows[0]["iGuestID"].ToString();
                txtResvGuestGRCNo.Text = guestDetailsDataTable.Rows[0]["vGRCNo"].ToString();
                txtResvGuestSalutation.Text = guestDetailsDataTable.Rows[0]["vSalutation"].ToString();
                // First and last name are joined with a space and then trimmed. For example, "Ana"
                // with an empty last name becomes "Ana" rather than "Ana ".
                txtResvGuestName.Text = (guestDetailsDataTable.Rows[0]["vFirstName"].ToString() + (" " + guestDetailsDataTable.Rows[0]["vLastName"].ToString())).Trim();
                // The gender code "M" selects index 0 and every other value selects index 1.
                // Marital state follows the same pattern, with "S" mapping to index 0.
                cmbResvGuestGender.SelectedIndex = (guestDetailsDataTable.Rows[0]["cGender"].ToString() == "M") ? 0 : 1;
                // Convert.ToDateTime throws on a database NULL. The catch block then shows the
                // error, and the fields filled before this line keep their new values.
                dtpResvGuestDOB.Value = Convert.ToDateTime(guestDetailsDataTable.Rows[0]["dteDOB"]);
                cmbResvGuestMaritalState.SelectedIndex = (guestDetailsDataTable.Rows[0]["cMaritalState"].ToString() == "S") ? 0 : 1;
                txtResvGuestContact1.Text = guestDetailsDataTable.Rows[0]["vContactNo1"].ToString();
                txtResvGuestContact2.Text = guestDetailsDataTable.Rows[0]["vContactNo2"].ToString();
                txtResvGuestEmail.Text = guestDetailsDataTable.Rows[0]["vEmailID"].ToString();
                txtResvGuestAddress.Text = guestDetailsDataTable.Rows[0]["vAddress"].ToString();
                txtResvGuestCity.Text = guestDetailsDataTable.Rows[0]["vCity"].ToString();
                txtResvGuestPIN.Text = guestDetailsDataTable.Rows[0]["vPIN"].ToString();
                txtResvGuestCountry.Text = guestDetailsDataTable.Rows[0]["vCountry"].ToString();
                cmbResvGuestProvince.Text = guestDetailsDataTable.Rows[0]["vState"].ToString();

                //Guest Document (load in cache)
                strBuilder.Length = 0;
                strBuilder.AppendLine("SELECT vGuestDocID,");
                strBuilder.AppendLine("   vGuestDocType,");
                strBuilder.AppendLine("   vGuestDocNo,");
                strBuilder.AppendLine("   dteDocValidUpto,");
                strBuilder.AppendLine("   dteRecord");
                strBuilder.AppendLine("FROM GuestDocument");
                strBuilder.AppendLine("WHERE (iGuestID = @iGuestID)");
                // Documents are read oldest first, so they are added to the cache in the order
                // they were recorded.
                strBuilder.AppendLine("ORDER BY dteRecord ASC");
                strSQLCommand = strBuilder.ToString();
                sqlCommand.CommandText = strSQLCommand;
                sqlCommand.Parameters.Clear();
                sqlCommand.Parameters.Add("@iGuestID", SqlDbType.BigInt).Value = lblResvGuestID.Text;

                DataTable guestDocDetailsDataTable = dbmain.GetInitedDataTableObject(sqlCommand, true);
                // The cache is emptied first, so documents from a previously loaded guest never
                // mix with this guest's documents.
                _docDetailsResvLoaded.ClearLoadedDocument();
                foreach (DataRow docRow in guestDocDetailsDataTable.Rows)
                {
                    this._docDetailsResvLoaded.AddDocument(
                        docRow["vGuestDocID"].ToString(),
                        docRow["vGuestDocNo"].ToString(),
                        docRow["vGuestDocType"].ToString(),
                        Convert.ToDateTime(docRow["dteDocValidUpto"]),
                        Convert.ToDateTime(docRow["dteRecord"]),
                        RecordState.Available
                        );
                }
                // After the cache is filled, the first valid document is copied into the
                // reservation inputs. The GRC box is then locked so the loaded guest cannot be
                // swapped by editing it.
                this.LoadFirstValidGuestDocToResvInput();
                this.txtResvGuestGRCNo.ReadOnly = true;
            }
            catch (Exception err)
            {
                Msg.ShowError(err.Message);
                this._logHandler.LogException(err);
            }
            finally
            {
                if (dbmain != null)
                {
                    // The connection is closed in finally, so it is released after success, after
                    // a match-less return and after an error.
                    dbmain.CloseConnection();
                }
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion


        #region --Eventhandlers: Guest Document

        private void lnkCKInGuestDocAttachment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // After the attachment dialog closes, focus moves on to the companion-details link as
            // the next step of check-in.
            this.ShowGuestDocumentAttachmentDialog();
            lnkCKInGuestCompanionDetails.Select();
        }
        #endregion


        #region --Eventhandlers: Guest Companion Details

        private void lnkCKInCompanionDetailsDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog is given the shared companion-details object and edits it directly. Its
            // result is therefore read from that object, not from the dialog.
            GuestCompanionDetailsForm dialog = new GuestCompanionDetailsForm(_logHandler, this._guestCompanionDetailsCKInLoaded);
            dialog.ShowDialog(this);
            // While the check-in has no guest ID yet, records marked for deletion are removed from
            // the object right away.
            if (this.txtCKInGuestID.TextLength == 0)
            {
                //Guest ID is not assinged
                this._guestCompanionDetailsCKInLoaded.DeletePhysicallyMarkedRecord();
            }
            // The link text is refreshed from the object's ToString so it matches the edited
            // companion list.
            this.lnkCKInGuestCompanionDetails.Text = this._guestCompanionDetailsCKInLoaded.ToString();
            this.dtpCKInDateTime.Select();
        }
        #endregion
        #region --Eventhandlers: Reservation Input

        private void rdgvRoomReserve_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // RowCount includes the new-row placeholder when the grid allows adding rows. The
            // three count handlers all recompute the label from the grid itself.
            this.lblResvBookRoomCount.Text = this.rdgvRoomReserve.RowCount.ToString();
        }

        private void rdgvRoomReserve_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.lblResvBookRoomCount.Text = this.rdgvRoomReserve.RowCount.ToString();
        }

        private void rdgvRoomReserve_DataSourceChanged(object sender, EventArgs e)
        {
            this.lblResvBookRoomCount.Text = this.rdgvRoomReserve.RowCount.ToString();
        }

        /// <summary>
        /// Delete is handed to DeleteRoomFromReservationGrid. Every other key keeps the grid's
        /// default behaviour.
        /// </summary>
        private void rdgvRoomReserve_KeyDown(object sender, KeyEventArgs e)
        {
            //Will be delete all selected rows
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            this.DeleteRoomFromReservationGrid();
        }

        #endregion


        #region --Eventhandlers: Reservation Search
        private void rdgvCKInReservationSearch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header was clicked. Only clicks on the
            // reservation-number column load anything.
            if (e.RowIndex < 0 || e.ColumnIndex != this.colCKInReservationNo.Index)
            {
                return;
            }

            // FormattedValue is the text shown in the cell, so an empty display value is skipped
            // before any load.
            string resvNo = this.rdgvCKInReservationSearch[colCKInReservationNo.Index, e.RowIndex].FormattedValue.ToString();
            if (resvNo.Length == 0)
            {
                return;
            }

            this.LoadReservationToCheckIn(resvNo);
        }

        private void rdgvCKOutReservationSearch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != this.colCKOutReservationNo.Index)
            {
                return;
            }

            // The check-out search follows the same click rules and loads the reservation into the
            // check-out tab.
            string resvNo = this.rdgvCKOutReservationSearch[colCKOutReservationNo.Index, e.RowIndex].FormattedValue.ToString();
            if (resvNo.Length == 0)
            {
                return;
            }

            this.LoadReservationToCheckOut(resvNo);
        }

        private void rdgvCBReservationSearch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != this.colCBReservationNo.Index)
            {
                return;
            }

            // The cash book search follows the same click rules and loads the reservation into the
            // cash book tab.
            string resvNo = this.rdgvCBReservationSearch[colCBReservationNo.Index, e.RowIndex].FormattedValue.ToString();
            if (resvNo.Length == 0)
            {
                return;
            }

            this.LoadReservationToCashBook(resvNo);
        }

        private void rdgvBSReservationSearch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != this.colBSReservationNo.Index)
            {
                return;
            }

            // The billing search follows the same click rules and loads the reservation into the
            // billing tab.
            string resvNo = this.rdgvBSReservationSearch[colBSReservationNo.Index, e.RowIndex].FormattedValue.ToString();
            if (resvNo.Length == 0)
            {
                return;
            }

            this.LoadReservationToBilling(resvNo);
        }

        /// <summary>
        /// A settled reservation is not loaded again. The clerk is offered a reprint of its
        /// settlement voucher instead.
        /// </summary>
        private void rdgvSMReservationSearch_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != this.colSMResvNo.Index)
            {
                return;
            }

            string resvNo = this.rdgvSMReservationSearch[colSMResvNo.Index, e.RowIndex].FormattedValue.ToString();
            if (resvNo.Length == 0)
            {
                return;
            }

            // Convert.ToBoolean returns false for a null cell value, so such a row is treated as
            // not settled and is loaded for settlement.
            if (Convert.ToBoolean(this.rdgvSMReservationSearch[colSMSettled.Index, e.RowIndex].Value))
            {
                //WARNING: IF RESERVATION ALREADY SETTLED, then PRINT VOUCHER
                DialogResult ddlgResult = Msg.AskQuestion(
                    "The reservation is alreay settled\r\n\r\nWould you like to print the voucher?",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxDefaultButton.Button1);
                if (ddlgResult != DialogResult.Yes)
                {
                    return;
                }

                DBH dbmain = null;
                try
                {
                    // The modifier keys are captured after the question box closes and before the
                    // query runs. Exactly Shift+Ctrl selects preview.
                    Keys modifierKeys = Control.ModifierKeys;
                    Keys printPreviewModifier = Keys.Shift | Keys.Control;

                    // This connection is opened by name, unlike the front-desk database connection
                    // used for the guest lookup.
                    dbmain = new DBH("WELMERIO Connection", true);
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.AppendLine("SELECT TOP 1 ");
                    strBuilder.AppendLine("       GL.iLedgerID");
                    strBuilder.AppendLine("FROM GLedger AS GL");
                    strBuilder.AppendLine("INNER JOIN LedgerType AS LT");
                    strBuilder.AppendLine("     ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                    // The guest ledger is found among Sundry Debtors ledgers whose name ends with
                    // the fixed separator followed by the reservation number. TOP 1 with ORDER BY
                    // iLedgerID picks the lowest matching ID.
                    strBuilder.AppendLine("WHERE LT.vLedgerNature = N'Sundry Debtors'");
                    strBuilder.Append("  AND GL.vLedgerName LIKE N'% ¦ ' + @vResvNo \r\n");
                    strBuilder.AppendLine("ORDER BY iLedgerID");

                    SqlCommand sqlCommand = new SqlCommand(strBuilder.ToString());
                    sqlCommand.Parameters.Add("@vResvNo", SqlDbType.NVarChar).Value = resvNo;
                    DataTable dtLedger = dbmain.GetInitedDataTableObject(sqlCommand, true);
                    // Without a matching ledger the voucher cannot be printed, so the method warns
                    // and returns. The finally block still closes the connection.
                    if (dtLedger.Rows.Count == 0)
                    {
                        Msg.ShowWarning("No guest ledger found for the No. " + resvNo);
                        return;
                    }

                    long guestLedgerID = Convert.ToInt64(dtLedger.Rows[0]["iLedgerID"]);

                    this.PrintOrPreviewSettlement(
                        guestLedgerID,
                        resvNo,
                        FrontDeskSettings.Default.SettlementPrintCopy,
                        modifierKeys == printPreviewModifier);
                }
                catch (Exception err)
                {
                    StringBuilder strError = new StringBuilder(err.Message);
                    if (err.InnerException != null)
                    {
                        strError.AppendLine();
                        strError.AppendLine(err.InnerException.Message);
                    }

                    this._logHandler.LogEvent(
                        strError.ToString(),
                        REventType.iTError,
                        MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);

                    Msg.ShowError(err.Message);
                }
                finally
                {
                    if (dbmain != null)
                    {
                        dbmain.CloseConnection();
                    }
                }
            }
            else
            {
                // Reservations that are not settled are loaded into the settlement tab for a new
                // settlement.
                this.LoadReservationToSettlement(resvNo);
            }
        }
        #endregion


        #region --Eventhandlers: Gu
        /// <summary>
        /// A double-click reloads the guest details grid from the checked-in room status grid.
        /// </summary>
        private void rdgvCheckedInRoomStatus_DoubleClick(object sender, EventArgs e)
        {
            RefreshGuestDetailsGrid(true);
        }
        #endregion




        #region --Eventhandlers: Billing "Room Rent" Grid

        /// <summary>
        /// Because a DataError handler is attached, the grid does not show its default error dialog
        /// for cell value problems.
        /// </summary>
        private void rdgvBSRoomRent_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        private void rdgvBSRoomRent_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // The remove column is visible only while more than one row exists, so the last row
            // cannot be removed through it. The net total is recalculated after every removal.
            if (e.ColumnIndex == colBSRRRemove.Index)
            {
                rdgvBSRoomRent.Rows.RemoveAt(e.RowIndex);
                this.colBSRRRemove.Visible = (rdgvBSRoomRent.RowCount > 1);
                this.SetNetTotal();
            }
            else if (e.ColumnIndex == colBSRRTax.Index)
            {
                // The Tag of the tax cell holds that row's DailyRoomRentDetails. The as-cast
                // yields null when the tag holds some other type.
                DailyRoomRentDetails details = 
                    this.rdgvBSRoomRent.Rows[e.RowIndex].Cells[colBSRRTax.Index].Tag as DailyRoomRentDetails;

                DailyRoomRentDetailsDialog dial = new DailyRoomRentDetailsDialog(details);
                dial.ShowDialog(this);
            }
        }

        private void rdgvBSRoomRent_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // The extra-day count is clamped to the range from 0 to the row's day count. For
            // example, with 3 days an entry of 5 becomes 3 and an entry of -1 becomes 0.
            if (e.ColumnIndex == colBSRRAdultExDays.Index)
            {
                long Days = MyCore.GetInt(rdgvBSRoomRent[colBSRRDays.Index, e.RowIndex].FormattedValue);
                long ExDays = MyCore.GetInt(rdgvBSRoomRent[colBSRRAdultExDays.Index, e.RowIndex].FormattedValue);
                if (ExDays < 0)
                {
                    rdgvBSRoomRent[colBSRRAdultExDays.Index, e.RowIndex].Value = 0;
                }
                else if (ExDays > Days)
                {
                    rdgvBSRoomRent[colBSRRAdultExDays.Index, e.RowIndex].Value = Days;
                }
            }
            else if (e.ColumnIndex == colBSRRChildExDays.Index)
            {
                // Child extra days are clamped to the same range from 0 to the row's day count.
                long Days = MyCore.GetInt(rdgvBSRoomRent[colBSRRDays.Index, e.RowIndex].FormattedValue);
                long ExDays = MyCore.GetInt(rdgvBSRoomRent[colBSRRChildExDays.Index, e.RowIndex].FormattedValue);
                if (ExDays < 0)
                {
                    rdgvBSRoomRent[colBSRRChildExDays.Index, e.RowIndex].Value = 0;
                }
                else if (ExDays > Days)
                {
                    rdgvBSRoomRent[colBSRRChildExDays.Index, e.RowIndex].Value = Days;
                }
            }
        }

        #endregion
    }
}
