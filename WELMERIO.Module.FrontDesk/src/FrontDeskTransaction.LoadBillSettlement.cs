/*
 * Loads one reservation into either the billing tab or the settlement tab of the front desk form.
 * Each loader opens two database handles: one on the front desk database for reservation, guest
 * and room data, and one on the general connection for ledgers and accounts. Both handles are
 * closed in a finally block, and any exception resets that tab. Billing validates the
 * reservation's room counts, loads the rooms that are checked out but unbilled, and fills in their
 * chargeable days, cell editability and per-row tax and total. It then finds the guest's debtor
 * ledger, or proposes a new ledger name for it. Settlement needs an existing ledger; it sums that
 * ledger's sale bills and other transactions into a payable amount, seeds one tender row, and
 * enables saving only when no checked-in room is left unbilled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using System.Text;
using System.Data.SqlClient;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        /// <summary>
        /// Fills the billing tab for one reservation number. It returns early with a warning when
        /// the reservation or its guest is unknown, when the reservation has no room rows, or when
        /// nothing is pending billing. It also returns early when the user declines to go on past
        /// pending check-ins. The front desk handle runs the reservation, guest and room queries;
        /// the general handle runs the ledger lookup and is passed to SetRoomTaxAndTotalCellValue
        /// for each grid row.
        /// </summary>
        private void LoadReservationToBilling(string sReservationNo)
        {
            // Both handles start as null outside the try so the finally block closes only the ones
            // that were actually created, even if a constructor throws.
            DBH myDBHFrontDesk = null;
            DBH myDBHGeneral = null;
                        
            try
            {
                // The finally block restores the cursor, so early returns also leave the default
                // cursor.
                Cursor.Current = Cursors.WaitCursor;

                // Runs before any query, so it takes effect even when one of the checks below
                // returns early.
                ResetBillingLoadedDataControl();

                myDBHFrontDesk = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                myDBHGeneral = new DBH(@"WELMERIO Connection", true);

                SqlCommand cmdFrontDesk = new SqlCommand();
                SqlCommand cmdGeneral = new SqlCommand();

                StringBuilder sbQuery = new StringBuilder();

                // A single query returns one row with five scalar subqueries: the guest ID from
                // Reservation and four counts from BookCheckInOut for the same reservation. For
                // example, with three rooms where one is not checked in, one is checked in but not
                // out, one is checked out, and none is billed, the counts are 3 total, 1 pending
                // check-in, 1 pending check-out and 3 pending bill.
                sbQuery.AppendLine(@"SELECT");
                sbQuery.AppendLine(@"(");
                sbQuery.AppendLine(@"    SELECT iGuestID");
                sbQuery.AppendLine(@"    FROM Reservation");
                sbQuery.AppendLine(@"    WHERE vReservationNo = @vReservationNo");
                sbQuery.AppendLine(@") AS iGuestID,");
                sbQuery.AppendLine(@"(");
                sbQuery.AppendLine(@"    SELECT COUNT(*)");
                sbQuery.AppendLine(@"    FROM BookCheckInOut");
                sbQuery.AppendLine(@"    WHERE vReservationNo = @vReservationNo");
                sbQuery.AppendLine(@") AS iTotalResv,");
                sbQuery.AppendLine(@"(");
                sbQuery.AppendLine(@"    SELECT COUNT(*)");
                sbQuery.AppendLine(@"    FROM BookCheckInOut");
                sbQuery.AppendLine(@"    WHERE vReservationNo = @vReservationNo");
                sbQuery.AppendLine(@"          AND dteCheckIn IS NULL");
                sbQuery.AppendLine(@") AS iPendingCKIn,");
                sbQuery.AppendLine(@"(");
                sbQuery.AppendLine(@"    SELECT COUNT(*)");
                sbQuery.AppendLine(@"    FROM BookCheckInOut");
                sbQuery.AppendLine(@"    WHERE vReservationNo = @vReservationNo");
                sbQuery.AppendLine(@"          AND dteCheckOut IS NULL AND dteCheckIn IS NOT NULL");
                sbQuery.AppendLine(@") AS iPendingCKOut,");
                sbQuery.AppendLine(@"(");
                sbQuery.AppendLine(@"    SELECT COUNT(*)");
                sbQuery.AppendLine(@"    FROM BookCheckInOut");
                sbQuery.AppendLine(@"    WHERE vReservationNo = @vReservationNo");
                sbQuery.AppendLine(@"          AND dteBilled IS NULL");
                sbQuery.AppendLine(@") AS iPendingBill;");

                string sTmpQuery = sbQuery.ToString();

                cmdFrontDesk.CommandText = sTmpQuery;
                cmdFrontDesk.Parameters.Clear();
                // One parameter serves all five subqueries, and the command keeps it for reuse by
                // the room query later on.
                cmdFrontDesk.Parameters.Add(@"@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbCheck = myDBHFrontDesk.GetInitedDataTableObject(cmdFrontDesk, true);

                // The SELECT has no FROM clause, so SQL Server returns one row even for an unknown
                // number. A missing reservation therefore shows up as a NULL iGuestID, and
                // DBNull.ToString() gives an empty string.
                if (dtbCheck.Rows.Count == 0 || dtbCheck.Rows[0]["iGuestID"].ToString().Length == 0)
                {
                    Msg.ShowWarning(@"No reservation details found for the No. " + sReservationNo);
                    return;
                }

                // The guest ID is converted only after the emptiness check above. COUNT(*) never
                // yields NULL, so the four count conversions need no such check.
                long lGuestID = Convert.ToInt64(dtbCheck.Rows[0]["iGuestID"]);

                int iTotalResv = Convert.ToInt32(dtbCheck.Rows[0]["iTotalResv"]);
                int iCheckInPendingCount = Convert.ToInt32(dtbCheck.Rows[0]["iPendingCKIn"]);
                int iCheckOutPendingCount = Convert.ToInt32(dtbCheck.Rows[0]["iPendingCKOut"]);
                int iBillPendingCount = Convert.ToInt32(dtbCheck.Rows[0]["iPendingBill"]);

                dtbCheck.Dispose();
                dtbCheck = null;

                // The Reservation row exists but has no BookCheckInOut rows at all.
                if (iTotalResv == 0)
                {
                    Msg.ShowWarning(@"Reservation exists but no room details found for the No. "
                                                                                + sReservationNo);
                    return;
                }

                // Every room row already has dteBilled set, so there is nothing left to bill.
                if (iBillPendingCount == 0)
                {
                    Msg.ShowWarning(@"No pending billing details found for the Reservation No. "
                                                                                + sReservationNo);
                    return;
                }

                // Yes falls through and billing continues, No switches to the Check-In tab and
                // loads the reservation there, and Cancel stops. Button2 (No) is the default. On
                // Yes, the rooms still awaiting check-in get no billing line, because the room
                // query below takes only rows that have both check-in and check-out set.
                if (iCheckInPendingCount > 0)
                {
                    // Setting Length to 0 empties the builder so it can be reused for the message
                    // text.
                    sbQuery.Length = 0;
                    sbQuery.AppendFormat(@"There is {0} room check-in pending against the Reservation No. {1} " + "\r\n",
                                                    iCheckInPendingCount, sReservationNo);
                    sbQuery.AppendLine(@"Billing cannot be done if pending check-in exists");
                    sbQuery.AppendLine();
                    sbQuery.AppendLine();
                    sbQuery.AppendLine(@"Do you wish to continue cancelling all the pending check-in rooms or");
                    sbQuery.AppendLine(@"review check-in for the reservation in Check-In tab?");

                    sTmpQuery = sbQuery.ToString();

                    DialogResult drRes = Msg.AskQuestion(sTmpQuery, MessageBoxButtons.YesNoCancel, 
                                                            MessageBoxDefaultButton.Button2, MessageBoxIcon.Exclamation);

                    if (drRes == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (drRes == DialogResult.No)
                    {
                        tabControl.SelectedTab = tbpCheckIn;

                        LoadReservationToCheckIn(sReservationNo);

                        return;
                    }
                }

                // A pending check-out only produces a warning and does not stop the load. Those
                // rooms are left out by the dteCheckOut IS NOT NULL filter, so the remaining rooms
                // are still billed. Example message: "1 room check-out pending out of 3 room".
                if (iCheckOutPendingCount > 0)
                {
                    sbQuery.Length = 0;
                    sbQuery.AppendFormat(@"There is {0} room check-out pending out of {1} room " + "\r\n", iCheckOutPendingCount, iTotalResv);
                    sbQuery.AppendFormat(@"against the Reservation No. {0} " + "\r\n", sReservationNo);

                    sTmpQuery = sbQuery.ToString();

                    Msg.ShowWarning(sTmpQuery);
                }

                // The guest ID is written into the query text as a long, so the parameters are
                // cleared before this command runs.
                sbQuery.Length = 0;
                sbQuery.AppendLine(@"SELECT vFirstName,");
                sbQuery.AppendLine(@"       vLastName");
                sbQuery.AppendLine(@"FROM GuestMaster");
                sbQuery.AppendLine(@"WHERE iGuestID = ");
                sbQuery.Append(lGuestID.ToString());

                sTmpQuery = sbQuery.ToString();

                cmdFrontDesk.Parameters.Clear();
                cmdFrontDesk.CommandText = sTmpQuery;

                DataTable dtbGuestDetails = myDBHFrontDesk.GetInitedDataTableObject(cmdFrontDesk, true);

                // The guest's first and last name are used later only to build a ledger name when
                // no ledger exists yet.
                if (dtbGuestDetails.Rows.Count == 0)
                {
                    sTmpQuery = string.Format(@"Reservation exists but no guest details found for the No. {0} " +
                        @"with the Guest ID {1}", sReservationNo, lGuestID);

                    Msg.ShowWarning(sTmpQuery);
                    return;
                }

                #region [ Query for Room & Tariff ]

                // Returns one row per room of the reservation that has been checked in and out but
                // not billed, joined to its room and category. iDays, iAdultExDays and
                // iChildExDays come back as 0 and are filled in per row below. mDiscount, mTax and
                // mTotal come back as zero MONEY columns so the grid has columns to hold values
                // that are set later.
                sbQuery.Length = 0;
                sbQuery.AppendLine(@"SELECT ");
                sbQuery.AppendLine(@"       BO.dteCheckIn,");
                sbQuery.AppendLine(@"       BO.dteCheckOut,");
                sbQuery.AppendLine(@"       BO.iRoomNo,");
                sbQuery.AppendLine(@"       RM.vRoomName,");
                sbQuery.AppendLine(@"       RC.vRoomCategory,");

                sbQuery.AppendLine(@"       0 AS iDays,");
                sbQuery.AppendLine(@"       0 AS iAdultExDays,");
                sbQuery.AppendLine(@"       0 AS iChildExDays,");

                // The rent is taken from the enabled RoomRentMaster row for the category with the
                // latest dteStartsFrom on or before the booking start. The conversion to DATE
                // drops the time, so a rate that starts on the booking day applies. For example,
                // with rates starting on day 10 and day 40, a booking from day 25 gets the day 10
                // rate. ISNULL gives 0 when no rate row matches.
                sbQuery.AppendLine(@"       ISNULL(");
                sbQuery.AppendLine(@"             (");
                sbQuery.AppendLine(@"                 SELECT TOP (1) mRoomRent");
                sbQuery.AppendLine(@"                 FROM RoomRentMaster");
                sbQuery.AppendLine(@"                 WHERE bolEnabled = 1");
                sbQuery.AppendLine(@"                       AND iRoomCategoryID = RC.iRoomCategoryID");
                sbQuery.AppendLine(@"                       AND dteStartsFrom <= CONVERT(  DATE, BO.dteBookFrom)");
                sbQuery.AppendLine(@"                 ORDER BY dteStartsFrom DESC");
                sbQuery.AppendLine(@"             ), 0) AS mRoomRent,");

                // Extra adults are the headcount above the category capacity, floored at zero.
                // With capacity 2, three adults give 1 and one adult gives 0.
                sbQuery.AppendLine(@"       CASE");
                sbQuery.AppendLine(@"           WHEN BO.iHeadCountAdult - RC.iAdultCapacity <= 0");
                sbQuery.AppendLine(@"           THEN 0");
                sbQuery.AppendLine(@"           ELSE BO.iHeadCountAdult - RC.iAdultCapacity");
                sbQuery.AppendLine(@"       END AS iAdultExtra,");
                // The extra-adult and extra-child rates use the same enabled, effective-date rule
                // as the room rent.
                sbQuery.AppendLine(@"       ISNULL(");
                sbQuery.AppendLine(@"             (");
                sbQuery.AppendLine(@"                 SELECT TOP (1) mExtraAdult");
                sbQuery.AppendLine(@"                 FROM RoomRentMaster AS RoomRentMaster_2");
                sbQuery.AppendLine(@"                 WHERE bolEnabled = 1");
                sbQuery.AppendLine(@"                       AND iRoomCategoryID = RC.iRoomCategoryID");
                sbQuery.AppendLine(@"                       AND dteStartsFrom <= CONVERT(  DATE, BO.dteBookFrom)");
                sbQuery.AppendLine(@"                 ORDER BY dteStartsFrom DESC");
                sbQuery.AppendLine(@"             ), 0) AS mExtraAdult,");

                sbQuery.AppendLine(@"       CASE");
                // Extra children are worked out like extra adults, from the child headcount
                // against the child capacity.
                sbQuery.AppendLine(@"           WHEN BO.iHeadCountChild - RC.iChildCapacity <= 0");
                sbQuery.AppendLine(@"           THEN 0");
                sbQuery.AppendLine(@"           ELSE BO.iHeadCountChild - RC.iChildCapacity");
                sbQuery.AppendLine(@"       END AS iChildExtra,");

                sbQuery.AppendLine(@"       ISNULL(");
                sbQuery.AppendLine(@"             (");
                sbQuery.AppendLine(@"                 SELECT TOP (1) mExtraChild");
                sbQuery.AppendLine(@"                 FROM RoomRentMaster AS RoomRentMaster_1");
                sbQuery.AppendLine(@"                 WHERE bolEnabled = 1");
                sbQuery.AppendLine(@"                       AND iRoomCategoryID = RC.iRoomCategoryID");
                sbQuery.AppendLine(@"                       AND dteStartsFrom <= CONVERT(  DATE, BO.dteBookFrom)");
                sbQuery.AppendLine(@"                 ORDER BY dteStartsFrom DESC");
                sbQuery.AppendLine(@"             ), 0) AS mExtraChild,");

                sbQuery.AppendLine(@"       CONVERT( MONEY, 0) AS mDiscount,");
                sbQuery.AppendLine(@"       CONVERT( MONEY, 0) AS mTax,");
                sbQuery.AppendLine(@"       CONVERT( MONEY, 0) AS mTotal,");
                // A NULL AC flag on the category is read as false.
                sbQuery.AppendLine(@"       ISNULL(RC.bolACRoom, CONVERT(BIT, 0)) AS bolACRoom,");
                // iRecordID is carried along so each grid row can be traced back to its
                // BookCheckInOut row.
                sbQuery.AppendLine(@"       BO.iRecordID");
                sbQuery.AppendLine(@"FROM BookCheckInOut AS BO");
                sbQuery.AppendLine(@"     INNER JOIN RoomMaster AS RM ON BO.iRoomNo = RM.iRoomNo");
                sbQuery.AppendLine(@"     INNER JOIN RoomCategory AS RC ON RM.iRoomCategoryID = RC.iRoomCategoryID");

                sbQuery.AppendLine(@"WHERE BO.vReservationNo = @vReservationNo");
                sbQuery.AppendLine(@"      AND BO.dteCheckIn IS NOT NULL");
                sbQuery.AppendLine(@"      AND BO.dteCheckOut IS NOT NULL");

                //Don't show checked only and not checked out. (I.e who has checked 
                //and not checked out won't be shown 'coz those guest can not be
                //billed
                sbQuery.AppendLine(@"      AND BO.dteBilled IS NULL;");

                sTmpQuery = sbQuery.ToString();

                // The guest query cleared the parameters, so the reservation number is added again
                // for this query.
                cmdFrontDesk.Parameters.Clear();
                cmdFrontDesk.Parameters.Add(@"@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
                cmdFrontDesk.CommandText = sTmpQuery;

                DataTable dtbRoomAndTariff = myDBHFrontDesk.GetInitedDataTableObject(cmdFrontDesk, true);

                /*
                 * Update Days Field and 'Days-Value' for capacity fields
                 */

                foreach (DataRow drow in dtbRoomAndTariff.Rows)
                {
                    // Chargeable days are worked out per room from its check-in and check-out
                    // times and the configured check-out time. The extra-adult and extra-child day
                    // columns start equal to the room days, so extras are charged for the whole
                    // stay unless they are edited.
                    int iDays = FrontDeskShared.GetChargableDaysCount(Convert.ToDateTime(drow["dteCheckIn"]),
                                                    Convert.ToDateTime(drow["dteCheckOut"]),
                                                    FrontDeskSettings.Default.CheckOutTime);

                    drow["iDays"] = iDays;
                    drow["iAdultExDays"] = iDays;
                    drow["iChildExDays"] = iDays;
                }

                // Commits the day values just written, so the table starts with no pending row
                // changes when it is bound to the grid.
                dtbRoomAndTariff.AcceptChanges();
                txtBSLoadedResvNo.Text = sReservationNo;
                // The default bill date comes from SettingUtility, which gives a date inside the
                // current financial year.
                dtpBSBillDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                rdgvBSRoomRent.DataSource = dtbRoomAndTariff;

                // The remove column is shown only when the grid holds more than one row.
                colBSRRRemove.Visible = (rdgvBSRoomRent.RowCount > 1);

                // For each row, the five rate and count cells are editable when the user holds the
                // matching privilege or when the cell's value is zero or below. Otherwise the cell
                // is locked and shaded with the control colour. Rate cells follow the rate
                // privilege and count cells follow the count privilege. For example, without the
                // rate privilege a rent of 1500 is locked, while a rent of 0 stays editable so a
                // missing rate can be typed in.
                for (int i = 0; i < rdgvBSRoomRent.RowCount; i++)
                {
                    if (_bolRateChangePrivilegeAvailable
                        || MyCore.GetDecimal(rdgvBSRoomRent[colBSRRBasic.Index, i].FormattedValue)
                                        <= 0)
                    {
                        rdgvBSRoomRent[colBSRRBasic.Index, i].ReadOnly = false;
                    }
                    else
                    {
                        rdgvBSRoomRent[colBSRRBasic.Index, i].ReadOnly = true;

                        rdgvBSRoomRent[colBSRRBasic.Index, i].Style.BackColor
                                                                = SystemColors.Control;
                    }

                    if (_bolCountChangePrivilegeAvailable
                        || MyCore.GetDecimal(rdgvBSRoomRent[colBSRRAdultCount.Index, i].FormattedValue)
                                        <= 0)
                    {
                        rdgvBSRoomRent[colBSRRAdultCount.Index, i].ReadOnly = false;
                    }
                    else
                    {
                        rdgvBSRoomRent[colBSRRAdultCount.Index, i].ReadOnly = true;

                        rdgvBSRoomRent[colBSRRAdultCount.Index, i].Style.BackColor
                                                                = SystemColors.Control;
                    }

                    if (_bolRateChangePrivilegeAvailable
                        || MyCore.GetDecimal(rdgvBSRoomRent[colBSRRAdultRate.Index, i].FormattedValue)
                                        <= 0)
                    {
                        rdgvBSRoomRent[colBSRRAdultRate.Index, i].ReadOnly = false;
                    }
                    else
                    {
                        rdgvBSRoomRent[colBSRRAdultRate.Index, i].ReadOnly = true;

                        rdgvBSRoomRent[colBSRRAdultRate.Index, i].Style.BackColor
                                                                = SystemColors.Control;
                    }

                    if (_bolCountChangePrivilegeAvailable
                        || MyCore.GetDecimal(rdgvBSRoomRent[colBSRRChildCount.Index, i].FormattedValue)
                                        <= 0)
                    {
                        rdgvBSRoomRent[colBSRRChildCount.Index, i].ReadOnly = false;
                    }
                    else
                    {
                        rdgvBSRoomRent[colBSRRChildCount.Index, i].ReadOnly = true;

                        rdgvBSRoomRent[colBSRRChildCount.Index, i].Style.BackColor
                                                                = SystemColors.Control;
                    }

                    if (_bolRateChangePrivilegeAvailable
                        || MyCore.GetDecimal(rdgvBSRoomRent[colBSRRChildRate.Index, i].FormattedValue)
                                        <= 0)
                    {
                        rdgvBSRoomRent[colBSRRChildRate.Index, i].ReadOnly = false;
                    }
                    else
                    {
                        rdgvBSRoomRent[colBSRRChildRate.Index, i].ReadOnly = true;

                        rdgvBSRoomRent[colBSRRChildRate.Index, i].Style.BackColor
                                                                = SystemColors.Control;
                    }

                    // Tax and total are set row by row with the chosen bill date, after the
                    // editability of that row has been decided.
                    SetRoomTaxAndTotalCellValue(i, dtpBSBillDate.Value, myDBHGeneral);
                }

                #endregion

                #region [ Party Ledger ]

                // Looks for the first Sundry Debtors ledger, by lowest ID, whose name ends with "
                // ¦ " followed by the reservation number. The same naming pattern is used below
                // when a new name is proposed.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT TOP 1 ");
                sbQuery.AppendLine("       GL.iLedgerID,");
                sbQuery.AppendLine("       GL.vLedgerName");
                sbQuery.AppendLine("FROM GLedger AS GL");
                sbQuery.AppendLine("INNER JOIN LedgerType AS LT");
                sbQuery.AppendLine("     ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbQuery.AppendLine("WHERE LT.vLedgerNature = N'Sundry Debtors'");
                sbQuery.AppendLine("  AND GL.vLedgerName LIKE N'% ¦ ' + @vReservationNo");
                sbQuery.AppendLine("ORDER BY iLedgerID");

                sTmpQuery = sbQuery.ToString();

                cmdGeneral.CommandText = sTmpQuery;
                cmdGeneral.Parameters.Clear();
                cmdGeneral.Parameters.Add(@"@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbLedgerDetails = myDBHGeneral.GetInitedDataTableObject(cmdGeneral, true);

                MyItem objLedger;

                // When no ledger exists yet, a name is proposed and the ledger ID is left as 0.
                if (dtbLedgerDetails.Rows.Count == 0)
                {
                    //If there was no such ledger then create a new one
                    sTmpQuery = (dtbGuestDetails.Rows[0]["vFirstName"].ToString() + " "
                                     + dtbGuestDetails.Rows[0]["vLastName"].ToString()).ToString().Trim();

                    // The guest name is cut so that the name plus the separator and reservation
                    // number fits a fixed length. For example, a 10-character number leaves 37
                    // characters for the name, and the total is 37 + 3 + 10 = 50.
                    sTmpQuery = MyCore.SubString(sTmpQuery, 47 - sReservationNo.Length)
                                                + " ¦ " + sReservationNo;

                    // ID 0 marks a ledger that does not exist yet, and the label below shows it as
                    // an asterisk.
                    objLedger = new MyItem(sTmpQuery, 0);
                }
                else
                {
                    // The existing ledger's stored name and ID are used unchanged.
                    objLedger = new MyItem(dtbLedgerDetails.Rows[0]["vLedgerName"].ToString(),
                                        Convert.ToInt64(dtbLedgerDetails.Rows[0]["iLedgerID"]));
                }

                dtbLedgerDetails.Dispose();

                dtbLedgerDetails = null;

                txtBSPartyLedger.Text = objLedger.MyString;
                // For example, ledger ID 57 shows as "[ 57 ]", and a proposed ledger with ID 0
                // shows as "[ * ]".
                lblBSPartyLedgerID.Text = @"[ " + (objLedger.MyLong > 0 ?
                                                        objLedger.MyLong.ToString()
                                                            : @"*") + @" ]";
                #endregion

                // Runs after every row's tax and total have been set.
                SetNetTotal();
            }
            catch (Exception exp)
            {
                // Any failure shows the message, logs the exception, resets the whole billing form
                // and puts the focus back in the reservation search box.
                Msg.ShowError(exp.Message);
                _logHandler.LogException(exp);

                ResetBillingForm();

                txtBSResvSearch.Select();
            }
            finally
            {
                // Both handles are closed here on every path, including the early returns above.
                if (myDBHFrontDesk != null)
                {
                    myDBHFrontDesk.CloseConnection();
                }

                if (myDBHGeneral != null)
                {
                    myDBHGeneral.CloseConnection();
                }

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the settlement tab for one reservation that is not yet settled. It needs an
        /// existing debtor ledger for the reservation, and it shows the ledger's sale bills and
        /// other transactions together with their total. Save and save-and-print are disabled while
        /// any checked-in room is still unbilled, but the data is still shown.
        /// </summary>
        private void LoadReservationToSettlement(string sReservationNo)
        {
            DBH myDBHFrontDesk = null;
            DBH myDBHGeneral = null;
                        
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ResetSettlementLoadedDataControl();

                myDBHFrontDesk = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                myDBHGeneral = new DBH(@"WELMERIO Connection", true);

                SqlCommand cmdFrontDesk = new SqlCommand();
                SqlCommand cmdGeneral = new SqlCommand();

                StringBuilder sbQuery = new StringBuilder();

                // The inner join to GuestMaster and the dteSettled IS NULL filter mean that a
                // settled reservation, or one whose guest row is missing, is reported as not
                // found.
                sbQuery.AppendLine(@"SELECT RV.iGuestID,");
                sbQuery.AppendLine(@"       GM.vFirstName,");
                sbQuery.AppendLine(@"       GM.vLastName");
                sbQuery.AppendLine(@"FROM Reservation AS RV");
                sbQuery.AppendLine(@"     INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbQuery.AppendLine(@"WHERE(RV.vReservationNo = @vReservationNo)");
                sbQuery.AppendLine(@" AND (RV.dteSettled IS NULL);");

                string sTmpQuery = sbQuery.ToString();

                cmdFrontDesk.CommandText = sTmpQuery;
                cmdFrontDesk.Parameters.Clear();
                cmdFrontDesk.Parameters.Add(@"@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbGuest = myDBHFrontDesk.GetInitedDataTableObject(cmdFrontDesk, true);

                if (dtbGuest.Rows.Count == 0)
                {
                    Msg.ShowWarning(@"No unsettled reservation details found for the No. " 
                        + sReservationNo);

                    return;
                }

                long lGuestID = Convert.ToInt64(dtbGuest.Rows[0]["iGuestID"]);

                dtbGuest.Dispose();
                dtbGuest = null;

                // Counts the rooms that are checked in but unbilled; rooms that were never checked
                // in are not counted and do not block settlement. The parameters are not cleared,
                // so the reservation number parameter from the previous query is reused.
                sbQuery.Length = 0;
                sbQuery.AppendLine(@"SELECT COUNT(*) AS iCtr");
                sbQuery.AppendLine(@"  FROM BookCheckInOut");
                sbQuery.AppendLine(@"  WHERE vReservationNo=@vReservationNo");
                sbQuery.AppendLine(@"    AND dteCheckIn IS NOT NULL");
                sbQuery.AppendLine(@"    AND dteBilled IS NULL");

                sTmpQuery = sbQuery.ToString();
                cmdFrontDesk.CommandText = sTmpQuery;

                // This count runs through ExecuteScalar instead of the data-table helper, so the
                // command has to be given the handle's connection explicitly.
                cmdFrontDesk.Connection = myDBHFrontDesk.GetConnection();

                int iCtr = MyCore.GetInt(cmdFrontDesk.ExecuteScalar());

                // Uses the same ledger lookup as billing, but here a missing ledger stops the
                // load, because settlement works only against an existing ledger.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT TOP 1 ");
                sbQuery.AppendLine("       GL.iLedgerID,");
                sbQuery.AppendLine("       GL.vLedgerName");
                sbQuery.AppendLine("FROM GLedger AS GL");
                sbQuery.AppendLine("INNER JOIN LedgerType AS LT");
                sbQuery.AppendLine("     ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbQuery.AppendLine("WHERE LT.vLedgerNature = N'Sundry Debtors'");
                sbQuery.AppendLine("  AND GL.vLedgerName LIKE N'% ¦ ' + @vReservationNo");
                sbQuery.AppendLine("ORDER BY iLedgerID");

                sTmpQuery = sbQuery.ToString();

                cmdGeneral.CommandText = sTmpQuery;
                cmdGeneral.Parameters.Clear();
                cmdGeneral.Parameters.Add(@"@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtbLedgerDetails = myDBHGeneral.GetInitedDataTableObject(cmdGeneral, true);

                if (dtbLedgerDetails.Rows.Count == 0)
                {
                    Msg.ShowWarning("No guest ledger found for the No. " + sReservationNo);
                    return;
                }

                MyItem objLedger = new MyItem(dtbLedgerDetails.Rows[0]["vLedgerName"].ToString(),
                                        Convert.ToInt64(dtbLedgerDetails.Rows[0]["iLedgerID"]));

                dtbLedgerDetails.Dispose();
                dtbLedgerDetails = null;

                txtSMPartyLedger.Text = objLedger.MyString;

                // The ledger found above always has its stored ID, so the asterisk form used in
                // billing does not occur here.
                lblSMPartyLedgerID.Text = @"[ " + objLedger.MyLong.ToString() + @" ]";
                txtSMLoadedResvNo.Text = sReservationNo;
                dtpSMSettlementDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                #region [ Bills Data ]

                // Returns one row per sale bill debited to the ledger, numbered by document date,
                // with the date in style 103 (dd/mm/yyyy). Particulars shows the alphabetically
                // first item name, plus the total item count when there is more than one item. For
                // example, items A, B and C give "A (+ 3 item)". Amount is the bill's net balance.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT ROW_NUMBER() OVER(ORDER BY dteDocDate) AS SL,");
                sbQuery.AppendLine("       CONVERT( NVARCHAR, dteDocDate, 103) AS [Date],");
                sbQuery.AppendLine("       iShowID AS [Doc-No],");
                sbQuery.AppendLine("(");
                sbQuery.AppendLine("    SELECT MIN(IT.vItemFullName)+");
                sbQuery.AppendLine("           CASE WHEN COUNT(*) > 1 ");
                sbQuery.AppendLine("                THEN N' (+ '+CONVERT( NVARCHAR, COUNT(*))+N' item)'");
                sbQuery.AppendLine("                ELSE N''");
                sbQuery.AppendLine("           END AS Particulars");
                sbQuery.AppendLine("    FROM SaleItems AS SI");
                sbQuery.AppendLine("         INNER JOIN Items AS IT ON SI.iItemCode = IT.iItemCode");
                sbQuery.AppendLine("    WHERE SI.iDocNo = SB.iDocNo");
                sbQuery.AppendLine(") AS Particulars,");
                sbQuery.AppendLine("       dNetBalance AS Amount,");
                sbQuery.AppendLine("       iDocNo AS ID");
                sbQuery.AppendLine("FROM SaleBill AS SB");
                // The ledger ID is a long and is written straight into the query text, so no
                // parameters are needed.
                sbQuery.AppendFormat("WHERE iDRLedgerID = {0} \r\n", objLedger.MyLong);

                sTmpQuery = sbQuery.ToString();

                cmdGeneral.CommandText = sTmpQuery;
                cmdGeneral.Parameters.Clear();

                DataTable dtbBills = myDBHGeneral.GetInitedDataTableObject(cmdGeneral, true);

               rdgvSMBills.DataSource = dtbBills;

                // Returns every other non-zero transaction on the ledger, excluding the Sale
                // document type because sale bills are listed above. Debits stay positive and
                // credits become negative, so a receipt credited 500 appears as -500 and lowers
                // the payable amount.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT ROW_NUMBER() OVER(ORDER BY dteTranDate) AS SL,");
                sbQuery.AppendLine("       CONVERT( NVARCHAR, dteTranDate, 103) AS [Date],");
                sbQuery.AppendLine("       iShowDocID AS [Doc-No],");
                sbQuery.AppendLine("       vOppLedgerName AS Ledger,");
                sbQuery.AppendLine("       CASE");
                sbQuery.AppendLine("           WHEN vDrCr = N'Dr'");
                sbQuery.AppendLine("           THEN dTranAmount");
                sbQuery.AppendLine("           ELSE(dTranAmount * (-1))");
                sbQuery.AppendLine("       END AS Amount,");
                sbQuery.AppendLine("       iDocIDRef AS ID");
                sbQuery.AppendLine("FROM VW_LedgerTransaction");
                sbQuery.AppendFormat("WHERE(iLedgerID = {0}) \r\n", objLedger.MyLong);
                sbQuery.AppendLine(" AND (vDocType <> N'Sale')");
                sbQuery.AppendLine(" AND dTranAmount <> 0");

                sTmpQuery = sbQuery.ToString();

                cmdGeneral.CommandText = sTmpQuery;
                cmdGeneral.Parameters.Clear();

                DataTable dtbOtherTran = myDBHGeneral.GetInitedDataTableObject(cmdGeneral, true);

                rdgvSMOtherTran.DataSource = dtbOtherTran;
                #endregion

                // Compute sums each grid's Amount column; on an empty table it yields DBNull,
                // which is passed to MyCore.GetDouble.
                double dBillsTotal = MyCore.GetDouble(dtbBills.Compute("SUM(Amount)", string.Empty));
                double dOtherTran = MyCore.GetDouble(dtbOtherTran.Compute("SUM(Amount)", string.Empty));

                // For example, bills of 2400.50 and other transactions of -1000 give a payable
                // amount of 1400.50, shown as "1400.50".
                double dPayableAmount = Math.Round(dBillsTotal + dOtherTran, 2);

                lblNetSettlementAmount.Text = dPayableAmount.ToString(@"0.00");

                #region [ Default Payment Mode ]

                // Seeds one tender line that defaults to the full payable amount and the default
                // cash book ledger.
                rdgvSMTender.Rows.Add();
                // The amount cell receives the label's formatted text, which is already rounded to
                // two decimals.
                rdgvSMTender[colSMTenderAmount.Index, 0].Value  = lblNetSettlementAmount.Text;
                rdgvSMTender[colSMTenderSL.Index, rdgvSMTender.NewRowIndex].Value 
                                                            = rdgvSMTender.RowCount;

                rdgvSMTender[colSMTenderLedger.Index, 0].Value = _myiDefaultCashBookLedger;
#endregion

                // Both branches set the save buttons, because they keep whatever state the
                // previous load left them in.
                if (iCtr > 0)
                {
                    Msg.ShowWarning(string.Format("{0} unbilled room exist under the reservation No. {1}" +
                        "\r\n\r\nSettlement can not be done until all billings are done", iCtr, sReservationNo));

                    cmdSMSave.Enabled = false;
                    cmdSMSavePrint.Enabled = false;
                }
                else
                {
                    cmdSMSave.Enabled = true;
                    cmdSMSavePrint.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                // Any failure shows the message, logs the exception, resets the settlement form
                // and puts the focus back in the reservation search box.
                Msg.ShowError(exp.Message);
                _logHandler.LogException(exp);

                ResetSettlementForm();

                txtSMResvSearch.Select();
            }
            finally
            {
                // Both handles are closed here, including after the early returns when the
                // reservation or its ledger is not found.
                if (myDBHFrontDesk != null)
                {
                    myDBHFrontDesk.CloseConnection();
                }

                if (myDBHGeneral != null)
                {
                    myDBHGeneral.CloseConnection();
                }

                Cursor.Current = Cursors.Default;
            }
        }
    }
}
