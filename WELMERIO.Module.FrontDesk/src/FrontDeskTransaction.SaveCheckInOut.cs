/*
 * Checks rooms against open stays that overlap a period, reads room or category details, adds room
 * lines to the reservation and check-in grids, and writes the check-in, check-out and cash book
 * tabs to the database. The room-adding methods fetch details through GetRoomInfo and keep all
 * further state in the grids' DataTables. In those tables a Status column marks Booking, CheckedIn
 * or Deleted lines, and an ID column holds the stored BookCheckInOut record. The save methods
 * first run their Validate step, then read those tables back inside one SqlTransaction. They
 * commit at the end and roll back from the finally block on any failure, showing and logging the
 * error and returning false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        #region Room availability and booking
        /// <summary>
        /// Checks a room given by its number and passes no reservation number to leave out of the
        /// search.
        /// </summary>
        private bool WarnIfRoomAlreadyReserved(DateTime dteFrom, DateTime dteUpto, long iRoomNo)
        {
            return WarnIfRoomAlreadyReserved(dteFrom, dteUpto, iRoomNo, string.Empty);
        }

        /// <summary>
        /// Checks a room given by its name. Both extra arguments are strings, so the call resolves
        /// to the name-and-reservation overload.
        /// </summary>
        private bool WarnIfRoomAlreadyReserved(DateTime dteFrom, DateTime dteUpto, string sRoomName)
        {
            return WarnIfRoomAlreadyReserved(dteFrom, dteUpto, sRoomName, string.Empty);
        }

        private bool WarnIfRoomAlreadyReserved(DateTime dteFrom, DateTime dteUpto, long iRoomNo, string sReservationNo)
        {
            // The parameter is typed to match the column that the condition names, and it travels
            // with that condition. This lets the shared query serve both room number and room name
            // without branching.
            SqlParameter prmRoom = new SqlParameter("@Room", SqlDbType.BigInt) { Value = iRoomNo };
            return WarnIfRoomAlreadyReserved(dteFrom, dteUpto, "RM.iRoomNo = @Room", prmRoom, sReservationNo);
        }

        private bool WarnIfRoomAlreadyReserved(DateTime dteFrom, DateTime dteUpto, string sRoomName, string sReservationNo)
        {
            // Room names go as NVarChar(255) and are compared against RM.vRoomName.
            SqlParameter prmRoom = new SqlParameter("@Room", SqlDbType.NVarChar, 255) { Value = sRoomName };
            return WarnIfRoomAlreadyReserved(dteFrom, dteUpto, "RM.vRoomName = @Room", prmRoom, sReservationNo);
        }

        /// <summary>
        /// Looks for stays of the room, not yet checked out, that overlap the asked period (a stay
        /// ending on the day another starts does not overlap), leaving out the reservation being
        /// worked on. When there are any, the user is told which and decides whether to go on.
        /// </summary>
        private bool WarnIfRoomAlreadyReserved(DateTime dteFrom, DateTime dteUpto, string sRoomCondition, SqlParameter prmRoom, string sReservationNo)
        {
            // A connection is opened for each check and disposed by the using block, including on
            // the early return when nothing clashes.
            using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
            {
                SqlCommand cmd = new SqlCommand();
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT BO.vReservationNo, BO.dteBookFrom, BO.dteBookUpto");
                sbQuery.AppendLine("FROM BookCheckInOut AS BO");
                sbQuery.AppendLine("INNER JOIN RoomMaster AS RM ON BO.iRoomNo = RM.iRoomNo");
                // The condition text comes from the overloads above and refers to @Room. That is
                // why prmRoom must be added to this same command.
                sbQuery.AppendLine("WHERE " + sRoomCondition);
                // Stays that are already checked out are never counted, whatever their dates.
                sbQuery.AppendLine("  AND BO.dteCheckOut IS NULL");
                // Worked example for an asked period of the 10th to the 12th. A stay from the 12th
                // to the 14th gives 12 < 12, which is false, so it is not listed. A stay from the
                // 11th to the 13th gives 11 < 12 and 13 > 10, so it is listed.
                sbQuery.AppendLine("  AND BO.dteBookFrom < @dteUpto AND BO.dteBookUpto > @dteFrom");
                // The reservation being edited is left out so that its own rooms do not warn
                // against themselves.
                sbQuery.AppendLine("  AND BO.vReservationNo <> @vReservationNo");
                sbQuery.AppendLine("ORDER BY BO.dteBookFrom");
                cmd.CommandText = sbQuery.ToString();
                cmd.Parameters.Add(prmRoom);
                // Both bounds are sent as SmallDateTime, so they are held to the minute before the
                // comparison.
                cmd.Parameters.Add("@dteFrom", SqlDbType.SmallDateTime).Value = dteFrom;
                cmd.Parameters.Add("@dteUpto", SqlDbType.SmallDateTime).Value = dteUpto;
                cmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

                DataTable dtStays = dbh.GetInitedDataTableObject(cmd, true);
                // With no overlapping stay the method returns true without asking the user
                // anything.
                if (dtStays.Rows.Count == 0)
                {
                    return true;
                }

                StringBuilder sbMsg = new StringBuilder();
                // prmRoom.Value shows the room number or the room name, whichever form the caller
                // passed.
                sbMsg.AppendFormat("The room {0} is already reserved for the period\r\n", prmRoom.Value);
                foreach (DataRow dr in dtStays.Rows)
                {
                    // Each clashing stay gets its own line with its reservation number and
                    // dd-MM-yyyy dates, earliest first as ordered by the query.
                    sbMsg.AppendFormat("   {0}: {1:dd-MM-yyyy} to {2:dd-MM-yyyy}\r\n", dr["vReservationNo"], dr["dteBookFrom"], dr["dteBookUpto"]);
                }
                sbMsg.AppendLine();
                sbMsg.Append("Do you wish to continue?");
                // Only Yes lets the caller go on; No and Cancel both return false. The second
                // button (No) is the default, so pressing Enter declines.
                return Msg.AskQuestion(sbMsg.ToString(), MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }
        }

        /// <summary>
        /// Reads the room (by number or name) or, for "Category", only the category; no row means
        /// no such room.
        /// </summary>
        private DataRow GetRoomInfo(DBH dbh, string sRoomInfoType, string sRoomInfoData)
        {
            // Runs on the caller's DBH, so the caller decides how long the connection lives.
            SqlCommand cmd = new SqlCommand();
            StringBuilder sbQuery = new StringBuilder();
            if (sRoomInfoType == "Category")
            {
                // The NULL placeholders keep the same columns in both query forms. Callers can
                // read iRoomNo, vRoomName and iFloorNo without checking the type, and for a
                // category they get DBNull.
                sbQuery.AppendLine("SELECT NULL AS iRoomNo, NULL AS vRoomName, NULL AS iFloorNo,");
            }
            else
            {
                sbQuery.AppendLine("SELECT RM.iRoomNo, RM.vRoomName, RM.iFloorNo,");
            }
            sbQuery.AppendLine("       RC.iRoomCategoryID,");
            // Builds the description from the category name and its capacities. For example,
            // category "Deluxe" with 2 adults and 1 child gives "Deluxe [2+1]".
            sbQuery.AppendLine("       RC.vRoomCategory+' ['+CONVERT(NVARCHAR, RC.iAdultCapacity)+'+'+CONVERT(NVARCHAR, RC.iChildCapacity)+']' AS vRoomDescription");
            if (sRoomInfoType == "Category")
            {
                sbQuery.AppendLine("FROM RoomCategory AS RC");
                sbQuery.AppendLine("WHERE RC.iRoomCategoryID = @iRoomCategoryID");
                cmd.Parameters.Add("@iRoomCategoryID", SqlDbType.BigInt).Value = MyCore.GetLong(sRoomInfoData);
            }
            else
            {
                sbQuery.AppendLine("FROM RoomMaster AS RM");
                sbQuery.AppendLine("INNER JOIN RoomCategory AS RC ON RM.iRoomCategoryID = RC.iRoomCategoryID");
                // Any type other than "Category" or "Name" is treated as a room number.
                if (sRoomInfoType == "Name")
                {
                    sbQuery.AppendLine("WHERE RM.vRoomName = @vRoomName");
                    cmd.Parameters.Add("@vRoomName", SqlDbType.NVarChar, 255).Value = sRoomInfoData;
                }
                else
                {
                    sbQuery.AppendLine("WHERE RM.iRoomNo = @iRoomNo");
                    cmd.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = MyCore.GetLong(sRoomInfoData);
                }
            }
            cmd.CommandText = sbQuery.ToString();

            DataTable dtRoom = dbh.GetInitedDataTableObject(cmd, true);
            // Only the first row is used. Null means nothing matched, which both callers report as
            // no room found.
            return dtRoom.Rows.Count == 0 ? null : dtRoom.Rows[0];
        }

        /// <summary>
        /// Adds one room line, in Booking state, to the reservation grid; a room already on a
        /// live line of the grid is refused.
        /// </summary>
        private bool BookRoomOnReservation(string sRoomInfoType, string sRoomInfoData)
        {
            // Any error is shown, logged and returned as false, so the caller handles it the same
            // way as a refused room.
            try
            {
                DataRow drRoom;
                // The connection is held only for the lookup and is closed before the grid is
                // touched.
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    drRoom = GetRoomInfo(dbh, sRoomInfoType, sRoomInfoData);
                }
                if (drRoom == null)
                {
                    Msg.ShowWarning("No room found for the " + sRoomInfoType + " " + sRoomInfoData);
                    return false;
                }

                DataTable dtRooms = rdgvRoomReserve.DataSource as DataTable;
                // The first room on an empty grid builds the table with the columns the grid
                // shows. ID stays empty for lines that are not yet stored.
                if (dtRooms == null)
                {
                    dtRooms = new DataTable();
                    dtRooms.Columns.Add("Room-No", typeof(long));
                    dtRooms.Columns.Add("Room-Name", typeof(string));
                    dtRooms.Columns.Add("Category-ID", typeof(long));
                    dtRooms.Columns.Add("Room-Description", typeof(string));
                    dtRooms.Columns.Add("Adult", typeof(int));
                    dtRooms.Columns.Add("Child", typeof(int));
                    dtRooms.Columns.Add("Book-From", typeof(DateTime));
                    dtRooms.Columns.Add("Book-Upto", typeof(DateTime));
                    dtRooms.Columns.Add("Days", typeof(int));
                    dtRooms.Columns.Add("Status", typeof(string));
                    dtRooms.Columns.Add("ID", typeof(long));
                }

                // Category-only lines carry no room number, so this check is skipped for them and
                // several can be added. A line marked Deleted does not block its room: if room 105
                // was deleted from the grid, 105 can be added again.
                if (drRoom["iRoomNo"] != DBNull.Value &&
                    dtRooms.Select("[Room-No] = " + MyCore.GetLong(drRoom["iRoomNo"]) + " AND Status <> '" + RoomBookingStatus.Deleted + "'").Length > 0)
                {
                    Msg.ShowWarning("The room " + drRoom["iRoomNo"] + " is already in the reservation");
                    return false;
                }

                DataRow dr = dtRooms.NewRow();
                dr["Room-No"] = drRoom["iRoomNo"];
                dr["Room-Name"] = drRoom["vRoomName"];
                dr["Category-ID"] = drRoom["iRoomCategoryID"];
                dr["Room-Description"] = drRoom["vRoomDescription"];
                // Head counts and dates come from the reservation tab's current inputs, so every
                // room added in one go gets the same values.
                dr["Adult"] = Convert.ToInt32(numResvAdultHeadCountPerRoom.Value);
                dr["Child"] = Convert.ToInt32(numResvChildHeadCountPerRoom.Value);
                dr["Book-From"] = dtpResvBookFrom.Value;
                dr["Book-Upto"] = dtpResvBookUpto.Value;
                // Days is the whole-day difference between the two pickers' ValueASDateOnly
                // values, e.g. the 10th to the 13th gives 3.
                dr["Days"] = (dtpResvBookUpto.ValueASDateOnly - dtpResvBookFrom.ValueASDateOnly).Days;
                dr["Status"] = RoomBookingStatus.Booking.ToString();
                dtRooms.Rows.Add(dr);
                // AcceptChanges leaves the row Unchanged. Whether a line is new or stored is
                // therefore read from Status and ID, not from RowState.
                dtRooms.AcceptChanges();

                // Only a freshly built table is bound here. When a table is already bound, the
                // added row shows up in the grid directly.
                if (rdgvRoomReserve.DataSource == null)
                {
                    rdgvRoomReserve.DataSource = dtRooms;
                }
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a room to the loaded reservation at check-in, ticked for check-in, from the
        /// check-in time up to the asked date.
        /// </summary>
        private bool BookRoomOnCheckIn(string sRoomInfoType, string sRoomInfoData)
        {
            try
            {
                // The check-in grid must already hold a table from a loaded reservation, because
                // this method never builds one. A missing table is reported and refused.
                DataTable dtRooms = rdgvCKInReservedRooms.DataSource as DataTable;
                if (dtRooms == null)
                {
                    Msg.ShowWarning("Please choose reservation before choosing room");
                    return false;
                }

                DataRow drRoom;
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    drRoom = GetRoomInfo(dbh, sRoomInfoType, sRoomInfoData);
                }
                if (drRoom == null)
                {
                    Msg.ShowWarning("No room found for the " + sRoomInfoType + " " + sRoomInfoData);
                    return false;
                }

                // Same rule as the reservation grid: a live line with this room number refuses the
                // room, while a line marked Deleted does not.
                if (dtRooms.Select("[Room-No] = " + MyCore.GetLong(drRoom["iRoomNo"]) + " AND Status <> '" + RoomBookingStatus.Deleted + "'").Length > 0)
                {
                    Msg.ShowWarning("The room " + drRoom["iRoomNo"] + " is already in the reservation");
                    return false;
                }

                DataRow dr = dtRooms.NewRow();
                // The line is ticked so that SaveCheckInDetails picks it up. With no ID and
                // Booking status, it is inserted there as already checked in.
                dr["Check-In"] = true;
                dr["Room-No"] = drRoom["iRoomNo"];
                dr["Room-Name"] = drRoom["vRoomName"];
                dr["Category-ID"] = drRoom["iRoomCategoryID"];
                dr["Room-Description"] = drRoom["vRoomDescription"];
                dr["Floor"] = drRoom["iFloorNo"];
                dr["Adult"] = Convert.ToInt32(numCKInAdultHeadCountPerRoom.Value);
                dr["Child"] = Convert.ToInt32(numCKInChildHeadCountPerRoom.Value);
                // The stay starts at the check-in date-time. It ends on the asked date, at the
                // time GetDateWithCheckOutTime puts on it.
                dr["Book-From"] = dtpCKInDateTime.Value;
                dr["Book-Upto"] = GetDateWithCheckOutTime(dtpCKInBookUpto.Value);
                dr["Status"] = RoomBookingStatus.Booking.ToString();
                dtRooms.Rows.Add(dr);
                dtRooms.AcceptChanges();
                // The selection count label is refreshed after each successful addition.
                lblCKInBookRoomCount.Text = GetRoomSelectionCountAtCheckIn().ToString();
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
                return false;
            }
        }
        #endregion

        #region Saves
        /// <summary>
        /// Writes the guest's document changes: deleted ones are removed, added ones inserted.
        /// Runs on the caller's transaction command and leaves its own parameters on it.
        /// </summary>
        private void ProccessGuestDocuments(SqlCommand sqlTranEnabledCmd, GuestDocDetails docDetails, long iGuestID)
        {
            // Clearing drops whatever parameters the caller left on the shared command, such as
            // those of the guest update.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.Parameters.Add("@iGuestID", SqlDbType.BigInt).Value = iGuestID;
            sqlTranEnabledCmd.Parameters.Add("@vGuestDocID", SqlDbType.NVarChar, 255);

            // Deletes run before inserts. A document ID that is in both lists is removed first and
            // then inserted fresh within the same transaction.
            sqlTranEnabledCmd.CommandText = "DELETE FROM GuestDocument WHERE iGuestID = @iGuestID AND vGuestDocID = @vGuestDocID";
            foreach (string sDocID in docDetails.GetDocumentIDListBasedOnState(RecordState.Deleted))
            {
                sqlTranEnabledCmd.Parameters["@vGuestDocID"].Value = sDocID;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            // These are added alongside @iGuestID and @vGuestDocID, which stay on the command from
            // the delete step.
            sqlTranEnabledCmd.Parameters.Add("@vGuestDocType", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@vGuestDocNo", SqlDbType.NVarChar, 255);
            sqlTranEnabledCmd.Parameters.Add("@dteDocValidUpto", SqlDbType.DateTime);
            sqlTranEnabledCmd.Parameters.Add("@dteRecord", SqlDbType.DateTime);
            sqlTranEnabledCmd.CommandText = "INSERT INTO GuestDocument (iGuestID, vGuestDocID, vGuestDocType, vGuestDocNo, dteDocValidUpto, dteRecord) VALUES (@iGuestID, @vGuestDocID, @vGuestDocType, @vGuestDocNo, @dteDocValidUpto, @dteRecord)";
            foreach (string sDocID in docDetails.GetDocumentIDListBasedOnState(RecordState.Added))
            {
                string sDocNo, sDocType;
                DateTime dteValidUpto, dteRecord;
                // The number, type, validity date and record date of each added document are read
                // from docDetails by its ID.
                docDetails.GetDocDetails(sDocID, out sDocNo, out sDocType, out dteValidUpto, out dteRecord);
                sqlTranEnabledCmd.Parameters["@vGuestDocID"].Value = sDocID;
                sqlTranEnabledCmd.Parameters["@vGuestDocType"].Value = sDocType;
                sqlTranEnabledCmd.Parameters["@vGuestDocNo"].Value = sDocNo;
                sqlTranEnabledCmd.Parameters["@dteDocValidUpto"].Value = dteValidUpto;
                sqlTranEnabledCmd.Parameters["@dteRecord"].Value = dteRecord;
                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Saves the check-in tab in one transaction: the guest's details, documents and
        /// companions, the ticked rooms as checked in (new rooms inserted), the ticked rooms
        /// already in as updated, and the rooms marked Deleted moved to BookingCancelled. A
        /// reservation left with no room is removed with its companions.
        /// </summary>
        private bool SaveCheckInDetails(out int iCheckedInCount, out int iCancelCount, out int iUpdateCount)
        {
            // The out counts are zeroed first, so callers always get numbers, even when validation
            // refuses or an error occurs.
            iCheckedInCount = iCancelCount = iUpdateCount = 0;
            if (!ValidateCheckInSave())
            {
                return false;
            }

            DBH dbh = null;
            SqlTransaction tran = null;
            try
            {
                // The loaded reservation number keys both the companion writes and the room writes
                // below.
                string sReservationNo = txtCKInLoadedResvNo.Text;
                long iGuestID = MyCore.GetLong(txtCKInGuestID.Text);
                DataTable dtRooms = (DataTable)rdgvCKInReservedRooms.DataSource;

                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                SqlConnection con = dbh.GetConnection();
                SqlCommand cmd = con.CreateCommand();
                // Every statement below reuses this one command bound to this transaction. The
                // delete-then-insert steps are undone together if anything later fails.
                tran = con.BeginTransaction();
                cmd.Transaction = tran;

                #region Guest
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("UPDATE GuestMaster");
                sbQuery.AppendLine("SET vGRCNo = @vGRCNo, vSalutation = @vSalutation, vFirstName = @vFirstName, vLastName = @vLastName,");
                sbQuery.AppendLine("    cGender = @cGender, vAddress = @vAddress, vCity = @vCity, vPIN = @vPIN, vState = @vState,");
                sbQuery.AppendLine("    vCountry = @vCountry, dteDOB = @dteDOB, cMaritalState = @cMaritalState,");
                sbQuery.AppendLine("    vContactNo1 = @vContactNo1, vContactNo2 = @vContactNo2, vEmailID = @vEmailID");
                sbQuery.AppendLine("WHERE iGuestID = @iGuestID");
                cmd.CommandText = sbQuery.ToString();
                cmd.Parameters.Add("@iGuestID", SqlDbType.BigInt).Value = iGuestID;
                cmd.Parameters.Add("@vGRCNo", SqlDbType.NVarChar, 20).Value = txtCKInGuestGRCNo.Text;
                cmd.Parameters.Add("@vSalutation", SqlDbType.NVarChar, 10).Value = txtCKInGuestSalutation.Text;
                cmd.Parameters.Add("@vFirstName", SqlDbType.NVarChar, 30).Value = txtCKInGuestFirstName.Text;
                cmd.Parameters.Add("@vLastName", SqlDbType.NVarChar, 30).Value = txtCKInGuestLastName.Text;
                // Only the first letter of the gender and marital combos is stored. An empty text
                // makes Substring throw, which lands in the catch and rolls everything back.
                cmd.Parameters.Add("@cGender", SqlDbType.Char, 1).Value = cmbCKInGuestGender.Text.Substring(0, 1);
                cmd.Parameters.Add("@vAddress", SqlDbType.NVarChar, 100).Value = txtCKInGuestAddress.Text;
                cmd.Parameters.Add("@vCity", SqlDbType.NVarChar, 30).Value = txtCKInGuestCity.Text;
                cmd.Parameters.Add("@vPIN", SqlDbType.NVarChar, 10).Value = txtCKInGuestPIN.Text;
                cmd.Parameters.Add("@vState", SqlDbType.NVarChar, 30).Value = cmbCKInGuestProvince.Text.Trim();
                cmd.Parameters.Add("@vCountry", SqlDbType.NVarChar, 30).Value = txtCKInGuestCountry.Text;
                cmd.Parameters.Add("@dteDOB", SqlDbType.Date).Value = dtpCKInGuestDOB.Value;
                cmd.Parameters.Add("@cMaritalState", SqlDbType.Char, 1).Value = cmbCKInGuestMaritalState.Text.Substring(0, 1);
                cmd.Parameters.Add("@vContactNo1", SqlDbType.NVarChar, 15).Value = txtCKInGuestContact1.Text;
                cmd.Parameters.Add("@vContactNo2", SqlDbType.NVarChar, 15).Value = txtCKInGuestContact2.Text;
                cmd.Parameters.Add("@vEmailID", SqlDbType.NVarChar, 30).Value = txtCKInGuestEmail.Text;
                cmd.ExecuteNonQuery();

                // Document changes join the same transaction. The call clears the command's
                // parameters, so the guest-update parameters are gone afterwards.
                this.ProccessGuestDocuments(cmd, _docDetailsCKInLoaded, iGuestID);

                // The companions are written again as a whole.
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
                cmd.CommandText = "DELETE FROM GuestCompanionDetails WHERE vReservationNo = @vReservationNo";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO GuestCompanionDetails (vReservationNo, iSL, vName, dteDOB, cGender, cMaritalState, vContactNo, vRelation, vRemarks) VALUES (@vReservationNo, @iSL, @vName, @dteDOB, @cGender, @cMaritalState, @vContactNo, @vRelation, @vRemarks)";
                cmd.Parameters.Add("@iSL", SqlDbType.Int);
                cmd.Parameters.Add("@vName", SqlDbType.NVarChar, 255);
                cmd.Parameters.Add("@dteDOB", SqlDbType.Date);
                cmd.Parameters.Add("@cGender", SqlDbType.NChar, 1);
                cmd.Parameters.Add("@cMaritalState", SqlDbType.NChar, 1);
                cmd.Parameters.Add("@vContactNo", SqlDbType.NVarChar, 255);
                cmd.Parameters.Add("@vRelation", SqlDbType.NVarChar, 255);
                cmd.Parameters.Add("@vRemarks", SqlDbType.NVarChar, 255);
                // Companion rows marked Deleted are skipped. The rest are inserted in SL order
                // with their SL kept, and gender and marital state are cut to one letter as for
                // the guest.
                foreach (DataRow dr in _guestCompanionDetailsCKInLoaded.Details.Select("[Rec-State] <> '" + RecordState.Deleted + "'", "SL"))
                {
                    cmd.Parameters["@iSL"].Value = dr["SL"];
                    cmd.Parameters["@vName"].Value = dr["Name"];
                    cmd.Parameters["@dteDOB"].Value = dr["Birth-Date"];
                    cmd.Parameters["@cGender"].Value = dr["Gender"].ToString().Substring(0, 1);
                    cmd.Parameters["@cMaritalState"].Value = dr["Marital-State"].ToString().Substring(0, 1);
                    cmd.Parameters["@vContactNo"].Value = dr["Contact-No"];
                    cmd.Parameters["@vRelation"].Value = dr["Relation"];
                    cmd.Parameters["@vRemarks"].Value = dr["Remarks"];
                    cmd.ExecuteNonQuery();
                }
                #endregion

                #region Rooms
                // The room parameters are declared once and refreshed per row. @dteCheckIn gives
                // every room saved in this run the same check-in time.
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
                cmd.Parameters.Add("@iRecordID", SqlDbType.BigInt);
                cmd.Parameters.Add("@iRoomCategoryID", SqlDbType.BigInt);
                cmd.Parameters.Add("@iRoomNo", SqlDbType.BigInt);
                cmd.Parameters.Add("@dteBookFrom", SqlDbType.SmallDateTime);
                cmd.Parameters.Add("@dteBookUpto", SqlDbType.SmallDateTime);
                cmd.Parameters.Add("@iHeadCountAdult", SqlDbType.Int);
                cmd.Parameters.Add("@iHeadCountChild", SqlDbType.Int);
                cmd.Parameters.Add("@dteCheckIn", SqlDbType.SmallDateTime).Value = dtpCKInDateTime.Value;
                // The value recorded as the canceller depends on whether the current user is
                // Administrator.
                cmd.Parameters.Add("@vUserIDCancelled", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator", _upCurrentUser.UserID, DBNull.Value);

                foreach (DataRow dr in dtRooms.Rows)
                {
                    string sStatus = dr["Status"].ToString();
                    // The branch for each row is chosen by three things: its Status, its Check-In
                    // tick, and whether it carries an ID from BookCheckInOut.
                    bool bolTicked = MyCore.GetBool(dr["Check-In"]);
                    bool bolStored = dr["ID"] != DBNull.Value;
                    // Every parameter is set for every row, even when the chosen branch uses only
                    // some of them.
                    cmd.Parameters["@iRecordID"].Value = dr["ID"];
                    cmd.Parameters["@iRoomCategoryID"].Value = dr["Category-ID"];
                    cmd.Parameters["@iRoomNo"].Value = dr["Room-No"];
                    cmd.Parameters["@dteBookFrom"].Value = dr["Book-From"];
                    cmd.Parameters["@dteBookUpto"].Value = dr["Book-Upto"];
                    cmd.Parameters["@iHeadCountAdult"].Value = dr["Adult"];
                    cmd.Parameters["@iHeadCountChild"].Value = dr["Child"];

                    // A Deleted line that was never stored has nothing to undo, so it is skipped
                    // without counting.
                    if (sStatus == RoomBookingStatus.Deleted.ToString())
                    {
                        if (!bolStored) continue;
                        sbQuery.Length = 0;
                        // Before the booking row is removed, it is copied into BookingCancelled
                        // together with reservation, guest and agent details. The LEFT JOINs keep
                        // the copy even when no agent or guest row matches.
                        sbQuery.AppendLine("INSERT INTO BookingCancelled (dteRecordDate, iBookingRecordID, iRoomCategoryID, iRoomNo, dteBookFrom, dteBookUpto,");
                        sbQuery.AppendLine("   vReservationNo, dteTranDate, vMode, vGuestType, iGuestID, vGRCNo, vSalutation, vFirstName, vLastName, cGender,");
                        sbQuery.AppendLine("   vAddress, vCity, vPIN, vState, vCountry, dteDOB, cMaritalState, vContactNo1, vContactNo2, vEmailID,");
                        sbQuery.AppendLine("   iMarketingAgentID, vAgentName, vAgentContactNo1, vNote1, vNote2, vNote3, vNote4, vUserIDReserved, vUserIDCancelled, vCancelRemarks)");
                        sbQuery.AppendLine("SELECT GETDATE(), BCIO.iRecordID, BCIO.iRoomCategoryID, BCIO.iRoomNo, BCIO.dteBookFrom, BCIO.dteBookUpto,");
                        sbQuery.AppendLine("   BCIO.vReservationNo, RV.dteTranDate, RV.vMode, RV.vGuestType, RV.iGuestID, GM.vGRCNo, GM.vSalutation, GM.vFirstName, GM.vLastName, GM.cGender,");
                        sbQuery.AppendLine("   GM.vAddress, GM.vCity, GM.vPIN, GM.vState, GM.vCountry, GM.dteDOB, GM.cMaritalState, GM.vContactNo1, GM.vContactNo2, GM.vEmailID,");
                        sbQuery.AppendLine("   RV.iMarketingAgentID, MA.vAgentName, MA.vContactNo1, RV.vNote1, RV.vNote2, RV.vNote3, RV.vNote4, RV.vUserID, @vUserIDCancelled, NULL");
                        sbQuery.AppendLine("FROM BookCheckInOut AS BCIO");
                        sbQuery.AppendLine("    INNER JOIN Reservation AS RV ON BCIO.vReservationNo = RV.vReservationNo");
                        sbQuery.AppendLine("    LEFT OUTER JOIN MarketingAgent AS MA ON RV.iMarketingAgentID = MA.iMarketingAgentID");
                        sbQuery.AppendLine("    LEFT OUTER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                        // Both the copy and the delete require dteCheckIn IS NULL, so a room
                        // already checked in is neither cancelled nor removed. iCancelCount still
                        // rises by one for each stored Deleted line.
                        sbQuery.AppendLine("WHERE BCIO.iRecordID = @iRecordID AND BCIO.dteCheckIn IS NULL;");
                        sbQuery.AppendLine("DELETE FROM BookCheckInOut WHERE iRecordID = @iRecordID AND dteCheckIn IS NULL;");
                        cmd.CommandText = sbQuery.ToString();
                        cmd.ExecuteNonQuery();
                        iCancelCount++;
                    }
                    else if (bolTicked && sStatus == RoomBookingStatus.CheckedIn.ToString())
                    {
                        cmd.CommandText = "UPDATE BookCheckInOut SET iHeadCountAdult = @iHeadCountAdult, iHeadCountChild = @iHeadCountChild, dteBookUpto = @dteBookUpto, dteExptCheckOut = @dteBookUpto WHERE iRecordID = @iRecordID";
                        cmd.ExecuteNonQuery();
                        iUpdateCount++;
                    }
                    else if (bolTicked && bolStored)
                    {
                        cmd.CommandText = "UPDATE BookCheckInOut SET iRoomNo = @iRoomNo, iHeadCountAdult = @iHeadCountAdult, iHeadCountChild = @iHeadCountChild, dteCheckIn = @dteCheckIn, dteExptCheckOut = @dteBookUpto WHERE iRecordID = @iRecordID";
                        cmd.ExecuteNonQuery();
                        iCheckedInCount++;
                    }
                    else if (bolTicked)
                    {
                        cmd.CommandText = "INSERT INTO BookCheckInOut (iRoomCategoryID, iRoomNo, vReservationNo, dteBookFrom, dteBookUpto, iHeadCountAdult, iHeadCountChild, dteCheckIn, dteExptCheckOut) VALUES (@iRoomCategoryID, @iRoomNo, @vReservationNo, @dteBookFrom, @dteBookUpto, @iHeadCountAdult, @iHeadCountChild, @dteCheckIn, @dteBookUpto)";
                        cmd.ExecuteNonQuery();
                        iCheckedInCount++;
                    }
                }

                // After the changes, the rooms still left on the reservation are counted,
                // including Deleted lines that stayed because they were already checked in.
                cmd.CommandText = "SELECT COUNT(*) FROM BookCheckInOut WHERE vReservationNo = @vReservationNo";
                if (MyCore.GetLong(cmd.ExecuteScalar()) == 0)
                {
                    // With no room left, the reservation and its companions (rewritten above) are
                    // removed within the same transaction.
                    cmd.CommandText = "DELETE FROM GuestCompanionDetails WHERE vReservationNo = @vReservationNo; DELETE FROM Reservation WHERE vReservationNo = @vReservationNo";
                    cmd.ExecuteNonQuery();
                }
                #endregion

                // Clearing tran after the commit stops the finally block from rolling back a
                // committed transaction.
                tran.Commit();
                tran = null;
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
                return false;
            }
            finally
            {
                try
                {
                    // Any failure before the commit leaves tran set, so the work is rolled back.
                    // Rollback errors are swallowed so that the connection still closes.
                    if (tran != null) tran.Rollback();
                }
                catch { }
                if (dbh != null) dbh.CloseConnection();
            }
        }

        /// <summary>
        /// Stamps the ticked rooms with their check-out time and the user who checked them out.
        /// </summary>
        private bool SaveCheckOutDetails()
        {
            // Nothing is opened when validation refuses.
            if (!ValidateCheckOutSave())
            {
                return false;
            }

            DBH dbh = null;
            SqlTransaction tran = null;
            try
            {
                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                SqlConnection con = dbh.GetConnection();
                SqlCommand cmd = con.CreateCommand();
                tran = con.BeginTransaction();
                cmd.Transaction = tran;
                // The dteCheckOut IS NULL guard means a room already checked out keeps its first
                // check-out time, so running the save again changes nothing for it.
                cmd.CommandText = "UPDATE BookCheckInOut SET dteCheckOut = @dteCheckOut, vCheckOutBy = @vCheckOutBy WHERE iRecordID = @iRecordID AND dteCheckOut IS NULL";
                cmd.Parameters.Add("@dteCheckOut", SqlDbType.SmallDateTime);
                // The check-out user follows the same Administrator rule as the canceller in
                // SaveCheckInDetails.
                cmd.Parameters.Add("@vCheckOutBy", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator", _upCurrentUser.UserID, DBNull.Value);
                cmd.Parameters.Add("@iRecordID", SqlDbType.BigInt);

                // Only rows with Check-Out ticked are written. Each uses its own check-out
                // date-time, and its ID picks the BookCheckInOut record.
                foreach (DataRow dr in ((DataTable)rdgvCKOutReservedRooms.DataSource).Select("[Check-Out] = 1"))
                {
                    cmd.Parameters["@dteCheckOut"].Value = dr["Checked-Out-Date-Time"];
                    cmd.Parameters["@iRecordID"].Value = dr["ID"];
                    cmd.ExecuteNonQuery();
                }

                // As in the other saves, tran is cleared after the commit so the finally block
                // does not roll back.
                tran.Commit();
                tran = null;
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
                return false;
            }
            finally
            {
                try
                {
                    if (tran != null) tran.Rollback();
                }
                catch { }
                if (dbh != null) dbh.CloseConnection();
            }
        }

        /// <summary>
        /// Posts one cash book document between the chosen cash/bank ledger and the guest's
        /// ledger, creating the guest ledger first when it does not exist yet.
        /// </summary>
        private bool SaveCashBookTransaction(out long iDocID, out long iShowDocID)
        {
            // Both IDs stay 0 when validation refuses.
            iDocID = iShowDocID = 0;
            if (!ValidateCashBookSave())
            {
                return false;
            }

            DBH dbh = null;
            SqlTransaction tran = null;
            try
            {
                string sReservationNo = txtCBLoadedResvNo.Text;
                MyItem miCashBook = (MyItem)cmbCBCashBookLedger.SelectedItem;
                MyItem miParty = (MyItem)cmbCBPartyLedger.SelectedItem;

                // This save connects through the named "WELMERIO Connection", not the front-desk
                // database used by the other methods here.
                dbh = new DBH("WELMERIO Connection", true);
                long iPartyLedgerID = miParty.MyLong;
                // A party ledger ID below 1 makes a guest ledger get created from the reservation
                // number.
                if (iPartyLedgerID < 1)
                {
                    // This runs before the transaction is begun, with a command not bound to it,
                    // so a rollback of the posting does not undo it.
                    iPartyLedgerID = this.CreateGuestLedger(dbh, new SqlCommand(), sReservationNo);
                }

                string sGSTInvoiceType = string.Empty;
                string sGSTPoS = string.Empty;
                bool bolGSTRegisteredParty = false;
                // With GST off, an empty sGSTInvoiceType, an empty sGSTPoS and false are passed
                // on.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    this.InitPartyGSTInfo(iPartyLedgerID, out sGSTInvoiceType, out sGSTPoS, out bolGSTRegisteredParty);
                }

                SqlConnection con = dbh.GetConnection();
                SqlCommand cmd = con.CreateCommand();
                tran = con.BeginTransaction();
                cmd.Transaction = tran;

                // Cheque date, number and bank are sent only when the cash book ledger's Nature is
                // "Cash at Bank". Otherwise a null date and empty strings are sent.
                bool bolBank = miCashBook.GetDicStringValue("Nature") == "Cash at Bank";
                long iPartyAdjTranID;
                // A single call writes the whole document and returns iDocID and iShowDocID to the
                // caller. The description text fills both description arguments, and
                // iPartyAdjTranID is not used afterwards.
                DocDBOperation.SaveNewSingleRowCashBookTran(cmd, RUtility.GetUpdatedCurrentTime(dtpCBTranDate.Value), 0,
                    miCashBook.MyLong, iPartyLedgerID, cmbCBCashFlow.Text, MyCore.GetDouble(numCBAmount.Text),
                    txtCBDescription.Text, txtCBDescription.Text,
                    bolBank ? (DateTime?)dtpCBCHDate.Value : null,
                    bolBank ? txtCBCHNumber.Text : string.Empty,
                    bolBank ? txtCBBank.Text : string.Empty,
                    _upCurrentUser.UserID,
                    out iDocID, out iShowDocID, out iPartyAdjTranID,
                    sGSTInvoiceType, sGSTPoS, bolGSTRegisteredParty);

                // Committing and then clearing tran keeps the finally block from rolling back a
                // posted document.
                tran.Commit();
                tran = null;
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
                return false;
            }
            finally
            {
                try
                {
                    if (tran != null) tran.Rollback();
                }
                catch { }
                if (dbh != null) dbh.CloseConnection();
            }
        }
        #endregion
    }
}
