/*
 * Saves a front-desk reservation and keeps this form's layout, using the partial
 * FrontDeskTransaction form. SaveReservationDetails runs the whole save on one SQL transaction: it
 * inserts or updates the guest, processes the guest documents, inserts the Reservation row,
 * applies the room-booking grid changes and makes sure a debtor ledger exists. One SqlCommand
 * carries the open transaction through every step, and each step swaps its text and parameters.
 * The CreateGuestLedger overloads reuse that command, so they must run before the commit.
 * Form_FormClosed stores window and splitter state and grid column preferences.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        /// <summary>
        /// Persists the window state, the splitter positions and the column layout of two grids
        /// when the form closes. Every setting is stored under this form's Name, so forms with
        /// different names keep separate layouts.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any failure while saving preferences is logged and swallowed, so closing the form
            // never raises an error from here.
            try
            {
                RegHandler.SaveAppSetting(Name, "WinState", WindowState);
                // Each splitter is stored under its own control Name with its current
                // SplitterDistance. A new split container needs its own line here to be
                // remembered.
                RegHandler.SaveAppSetting(Name, this.splitContainerLeftMost.Name, this.splitContainerLeftMost.SplitterDistance);
                RegHandler.SaveAppSetting(Name, this.splitCheckedInRoomAndRight.Name, this.splitCheckedInRoomAndRight.SplitterDistance);
                RegHandler.SaveAppSetting(Name, this.splitMainInputAndRight.Name, this.splitMainInputAndRight.SplitterDistance);
                RegHandler.SaveAppSetting(Name, this.splitContainerRightMost.Name, this.splitContainerRightMost.SplitterDistance);
                RegHandler.SaveAppSetting(Name, this.splitCashBookBase.Name, this.splitCashBookBase.SplitterDistance);
                RegHandler.SaveAppSetting(Name, this.splitCheckOutBase.Name, this.splitCheckOutBase.SplitterDistance);
                RegHandler.SaveAppSetting(Name, this.splitBillingBase.Name, this.splitBillingBase.SplitterDistance);
                RegHandler.SaveAppSetting(Name, this.splitSettlementBase.Name, this.splitSettlementBase.SplitterDistance);
                RegHandler.SaveAppSetting(Name, this.splitBSBillsWithSettment.Name, this.splitBSBillsWithSettment.SplitterDistance);
                // The bracketed key prefixes keep the two grids' column preferences apart from
                // each other.
                PrefUtil.UpdateDataGridViewColumnPreference(this.rdgvCheckedInRoomStatus, "[FRONTDESK]CHECKED_IN_DETAILS_DGV_");
                PrefUtil.UpdateDataGridViewColumnPreference(this.dgvGuestDetailsByRegistration, "[FRONTDESK]GUEST_DETAILS_BY_REGI_DGV_");
            }
            catch (Exception ex)
            {
                // Builds the log text from the exception message plus the inner exception's
                // message on a new line when there is one. The name of this method and its
                // declaring type are logged with it.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError,
                        MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Opens the guest document dialog modally over the check-in documents loaded in
        /// _docDetailsCKInLoaded, then refreshes the attachment link text from that same object.
        /// </summary>
        private void ShowGuestDocumentAttachmentDialog()
        {
            GuestDocMaster dlgGDM = new GuestDocMaster(_logHandler, _docDetailsCKInLoaded);
            dlgGDM.ShowDialog(this);

            // An empty check-in guest ID means no guest record exists yet. In that case the marked
            // document records are physically deleted once the dialog closes.
            if (this.txtCKInGuestID.TextLength == 0)
            {
                _docDetailsCKInLoaded.DeletePhysicallyMarkedRecord();
            }
            // The link shows whatever the document details object's ToString returns. Deletions
            // above are therefore already reflected in it.
            this.lnkCKInGuestDocAttachment.Text = _docDetailsCKInLoaded.ToString();
        }

        /// <summary>
        /// Returns true only when every statement has run and the transaction has committed. It
        /// returns false when validation fails, when the reservation number collides with an
        /// existing one, or when any other error occurs, which is shown to the user and logged.
        /// Every database step shares one connection, one transaction and one command.
        /// </summary>
        private bool SaveReservationDetails()
        {
            if (ValidateReservationSave() == false)
            {
                return false;
            }
            // Declared outside the try so that the finally block can roll back and close the
            // connection whatever happened.
            DBH dbh = null;
            SqlTransaction tran = null;
            try
            {
                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                SqlConnection sqlConnection = dbh.GetConnection();
                StringBuilder sbQuery = new StringBuilder();
                // A blank guest ID label means a guest not yet saved. That choice selects the
                // INSERT or UPDATE branch below and decides how iGuestID gets its value.
                bool bNewGuest = this.lblResvGuestID.Text.Length == 0;
                long iGuestID = 0L;

                string sGuestName = this.txtResvGuestName.Text.Trim();
                // The name is split at its last space into first and last name. For example, "John
                // Smith" gives index 4, so the first name is "John" and the last name is "Smith".
                // Substring(index) keeps the space, which Trim then removes.
                int index = sGuestName.LastIndexOf(' ');

                string sFirstName;
                string sLastName = "";
                // Requiring index > 1 means a last space at position 0 or 1 never splits. "A B"
                // has index 1 and is stored whole as the first name. A name with no space gives -1
                // and also stays whole, with an empty last name.
                if (index > 1)
                {
                    sFirstName = sGuestName.Substring(0, index).Trim();
                    sLastName = sGuestName.Substring(index).Trim();
                }
                else
                {
                    sFirstName = sGuestName;
                }

                SqlCommand sqlTranEnabledCmd = sqlConnection.CreateCommand();
                // The transaction starts here and is attached to the command. Every later
                // ExecuteScalar or ExecuteNonQuery on this command, including those made inside
                // the helper methods, runs inside it.
                tran = sqlConnection.BeginTransaction();
                sqlTranEnabledCmd.Connection = sqlConnection;
                sqlTranEnabledCmd.Transaction = tran;
                sqlTranEnabledCmd.Parameters.Clear();

                // For a new guest, the trailing SELECT SCOPE_IDENTITY() returns the generated
                // iGuestID in the same batch. That is why this branch is run with ExecuteScalar
                // further down.
                if (bNewGuest)
                {
                    sbQuery.Length = 0;

                    sbQuery.AppendLine("INSERT INTO GuestMaster (");
                    sbQuery.AppendLine("   vGRCNo,");
                    sbQuery.AppendLine("   vSalutation,");
                    sbQuery.AppendLine("   vFirstName,");
                    sbQuery.AppendLine("   vLastName,");
                    sbQuery.AppendLine("   cGender,");
                    sbQuery.AppendLine("   vAddress,");
                    sbQuery.AppendLine("   vCity,");
                    sbQuery.AppendLine("   vPIN,");
                    sbQuery.AppendLine("   vState,");
                    sbQuery.AppendLine("   vCountry,");
                    sbQuery.AppendLine("   dteDOB,");
                    sbQuery.AppendLine("   cMaritalState,");
                    sbQuery.AppendLine("   vContactNo1,");
                    sbQuery.AppendLine("   vContactNo2,");
                    sbQuery.AppendLine("   vEmailID");
                    sbQuery.AppendLine("   )");
                    sbQuery.AppendLine("VALUES (");
                    sbQuery.AppendLine("   @vGRCNo,");
                    sbQuery.AppendLine("   @vSalutation,");
                    sbQuery.AppendLine("   @vFirstName,");
                    sbQuery.AppendLine("   @vLastName,");
                    sbQuery.AppendLine("   @cGender,");
                    sbQuery.AppendLine("   @vAddress,");
                    sbQuery.AppendLine("   @vCity,");
                    sbQuery.AppendLine("   @vPIN,");
                    sbQuery.AppendLine("   @vState,");
                    sbQuery.AppendLine("   @vCountry,");
                    sbQuery.AppendLine("   @dteDOB,");
                    sbQuery.AppendLine("   @cMaritalState,");
                    sbQuery.AppendLine("   @vContactNo1,");
                    sbQuery.AppendLine("   @vContactNo2,");
                    sbQuery.AppendLine("   @vEmailID");
                    sbQuery.AppendLine("   );SELECT SCOPE_IDENTITY()");
                }
                else
                {
                    sbQuery.Length = 0;
                    sbQuery.AppendLine("UPDATE GuestMaster");
                    sbQuery.AppendLine("SET ");
                    sbQuery.AppendLine("   vGRCNo = @vGRCNo,");
                    sbQuery.AppendLine("   vSalutation = @vSalutation,");
                    sbQuery.AppendLine("   vFirstName = @vFirstName,");
                    sbQuery.AppendLine("   vLastName = @vLastName,");
                    sbQuery.AppendLine("   cGender = @cGender,");
                    sbQuery.AppendLine("   vAddress = @vAddress,");
                    sbQuery.AppendLine("   vCity = @vCity,");
                    sbQuery.AppendLine("   vPIN = @vPIN,");
                    sbQuery.AppendLine("   vState = @vState,");
                    sbQuery.AppendLine("   vCountry = @vCountry,");
                    sbQuery.AppendLine("   dteDOB = @dteDOB,");
                    sbQuery.AppendLine("   cMaritalState = @cMaritalState,");
                    sbQuery.AppendLine("   vContactNo1 = @vContactNo1,");
                    sbQuery.AppendLine("   vContactNo2 = @vContactNo2,");
                    sbQuery.AppendLine("   vEmailID = @vEmailID");
                    sbQuery.AppendLine("WHERE iGuestID = @iGuestID");

                    // The existing guest's ID comes from the label text. It is bound before the
                    // common parameters because only the UPDATE's WHERE clause uses it.
                    iGuestID = Convert.ToInt64(this.lblResvGuestID.Text);
                    sqlTranEnabledCmd.Parameters.Add("@iGuestID", SqlDbType.BigInt).Value = iGuestID;
                }

                sqlTranEnabledCmd.CommandText = sbQuery.ToString();
                // These parameters serve both the INSERT and the UPDATE, since both statements use
                // the same names.
                sqlTranEnabledCmd.Parameters.Add("@vGRCNo", SqlDbType.NVarChar, 20).Value = this.txtResvGuestGRCNo.Text;
                sqlTranEnabledCmd.Parameters.Add("@vSalutation", SqlDbType.NVarChar, 10).Value = this.txtResvGuestSalutation.Text;
                sqlTranEnabledCmd.Parameters.Add("@vFirstName", SqlDbType.NVarChar, 30).Value = sFirstName;
                sqlTranEnabledCmd.Parameters.Add("@vLastName", SqlDbType.NVarChar, 30).Value = sLastName;
                // Only the first character of the gender text is stored, as a single-character
                // code. This assumes the combo text is not empty.
                sqlTranEnabledCmd.Parameters.Add("@cGender", SqlDbType.Char, 1).Value = this.cmbResvGuestGender.Text.Substring(0, 1);
                sqlTranEnabledCmd.Parameters.Add("@vAddress", SqlDbType.NVarChar, 100).Value = this.txtResvGuestAddress.Text;
                sqlTranEnabledCmd.Parameters.Add("@vCity", SqlDbType.NVarChar, 30).Value = this.txtResvGuestCity.Text;
                sqlTranEnabledCmd.Parameters.Add("@vPIN", SqlDbType.NVarChar, 10).Value = this.txtResvGuestPIN.Text;
                sqlTranEnabledCmd.Parameters.Add("@vState", SqlDbType.NVarChar, 30).Value = this.cmbResvGuestProvince.Text.Trim();
                sqlTranEnabledCmd.Parameters.Add("@vCountry", SqlDbType.NVarChar, 30).Value = this.txtResvGuestCountry.Text;
                sqlTranEnabledCmd.Parameters.Add("@dteDOB", SqlDbType.Date).Value = this.dtpResvGuestDOB.Value;
                // The marital state is stored the same way, as the first character of the combo
                // text.
                sqlTranEnabledCmd.Parameters.Add("@cMaritalState", SqlDbType.Char, 1).Value = this.cmbResvGuestMaritalState.Text.Substring(0, 1);
                sqlTranEnabledCmd.Parameters.Add("@vContactNo1", SqlDbType.NVarChar, 15).Value = this.txtResvGuestContact1.Text;
                sqlTranEnabledCmd.Parameters.Add("@vContactNo2", SqlDbType.NVarChar, 15).Value = this.txtResvGuestContact2.Text;
                sqlTranEnabledCmd.Parameters.Add("@vEmailID", SqlDbType.NVarChar, 30).Value = this.txtResvGuestEmail.Text;

                // ExecuteScalar returns the SCOPE_IDENTITY value as a numeric object, and
                // Convert.ToInt64 turns it into the guest ID. For an update, iGuestID already
                // holds the label's value.
                if (bNewGuest)
                {
                    //NEW guest
                    iGuestID = Convert.ToInt64(sqlTranEnabledCmd.ExecuteScalar());
                }
                else
                {
                    //EXISTING guest
                    sqlTranEnabledCmd.ExecuteNonQuery();
                }

                // Receives the shared command and the guest ID that is now known, so the
                // reservation documents are processed inside the same transaction.
                this.ProccessGuestDocuments(sqlTranEnabledCmd, _docDetailsResvLoaded, iGuestID);

                // Clears the guest parameters from the shared command before the reservation
                // insert reuses it with a new parameter set.
                sqlTranEnabledCmd.Parameters.Clear();

                sbQuery.Length = 0;
                sbQuery.AppendLine("INSERT INTO Reservation (");
                sbQuery.AppendLine("   vReservationNo,");
                sbQuery.AppendLine("   dteTranDate,");
                sbQuery.AppendLine("   vMode,");
                sbQuery.AppendLine("   iGuestID,");
                sbQuery.AppendLine("   iMarketingAgentID,");
                sbQuery.AppendLine("   vGuestType,");
                sbQuery.AppendLine("   vNote1,");
                sbQuery.AppendLine("   vNote2,");
                sbQuery.AppendLine("   vNote3,");
                sbQuery.AppendLine("   vNote4,");
                sbQuery.AppendLine("   vUserID");
                sbQuery.AppendLine("   )");
                sbQuery.AppendLine("VALUES (");
                sbQuery.AppendLine("   @vReservationNo,");
                sbQuery.AppendLine("   @dteTranDate,");
                sbQuery.AppendLine("   @vMode,");
                sbQuery.AppendLine("   @iGuestID,");
                sbQuery.AppendLine("   @iMarketingAgentID,");
                sbQuery.AppendLine("   @vGuestType,");
                sbQuery.AppendLine("   @vNote1,");
                sbQuery.AppendLine("   @vNote2,");
                sbQuery.AppendLine("   @vNote3,");
                sbQuery.AppendLine("   @vNote4,");
                sbQuery.AppendLine("   @vUserID");
                sbQuery.AppendLine("   )");

                sqlTranEnabledCmd.CommandText = sbQuery.ToString();

                // Assumes an agent item is selected. A null SelectedItem would fail when MyLong is
                // read, and the catch would then roll everything back.
                MyItem mi = (MyItem)this.cmbResvAgent.SelectedItem;

                // Read once and reused for the reservation row, every booking row and the ledger,
                // so all of them refer to the same number.
                string sReservationNo = this.txtResvNo.Text;

                sqlTranEnabledCmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
                // The transaction date is the picked reservation date passed through
                // RUtility.GetUpdatedCurrentTime.
                sqlTranEnabledCmd.Parameters.Add("@dteTranDate", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(this.dtpResvDate.Value);
                sqlTranEnabledCmd.Parameters.Add("@vMode", SqlDbType.NVarChar, 30).Value = this.cmbResvMode.Text;
                sqlTranEnabledCmd.Parameters.Add("@iGuestID", SqlDbType.BigInt).Value = iGuestID;
                // An agent ID of zero or less, meaning no real agent, is stored as NULL instead of
                // a number.
                sqlTranEnabledCmd.Parameters.Add("@iMarketingAgentID", SqlDbType.BigInt).Value = MyCore.GetObjectIf(mi.MyLong > 0L, mi.MyLong, DBNull.Value);
                sqlTranEnabledCmd.Parameters.Add("@vGuestType", SqlDbType.NVarChar, 20).Value = this.cmbResvGuestType.Text.Trim();
                sqlTranEnabledCmd.Parameters.Add("@vNote1", SqlDbType.NVarChar, 255).Value = this.txtResvNote1.Text;
                sqlTranEnabledCmd.Parameters.Add("@vNote2", SqlDbType.NVarChar, 255).Value = this.txtResvNote2.Text;
                sqlTranEnabledCmd.Parameters.Add("@vNote3", SqlDbType.NVarChar, 255).Value = this.txtResvNote3.Text;
                sqlTranEnabledCmd.Parameters.Add("@vNote4", SqlDbType.NVarChar, 255).Value = this.txtResvNote4.Text;
                // The "Administrator" user is recorded as NULL. Every other user's ID is stored as
                // given.
                sqlTranEnabledCmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(this._upCurrentUser.UserID != "Administrator", this._upCurrentUser.UserID, DBNull.Value);

                sqlTranEnabledCmd.ExecuteNonQuery();

                // The grid's DataTable holds one row per room booking, and its Status column says
                // what to do with each row. Rows marked Deleted are removed from BookCheckInOut
                // and rows marked Booking are inserted. Rows with any other status are not touched
                // by this save.
                DataTable dtAll = this.rdgvRoomReserve.DataSource as DataTable;
                DataRow[] drArr = dtAll.Select("Status = '" + RoomBookingStatus.Deleted + "'");
                if (drArr.Length > 0)
                {
                    sbQuery.Length = 0;
                    sbQuery.AppendLine("DELETE FROM BookCheckInOut");
                    sbQuery.AppendLine("WHERE iRecordID IN (");
                    // Builds a comma-separated list of record IDs. For example, rows with IDs 5, 9
                    // and 12 give "WHERE iRecordID IN (5, 9, 12)". Each value goes through
                    // MyCore.GetLong before it is appended to the text.
                    sbQuery.Append(MyCore.GetLong(drArr[0]["ID"]));
                    for (int i = 1; i < drArr.Length; i++)
                    {
                        sbQuery.Append(", ");
                        sbQuery.Append(MyCore.GetLong(drArr[i]["ID"]));
                    }
                    sbQuery.AppendLine(")");

                    // This statement has no parameters, so the reservation parameters are cleared
                    // first.
                    sqlTranEnabledCmd.Parameters.Clear();
                    sqlTranEnabledCmd.CommandText = sbQuery.ToString();

                    sqlTranEnabledCmd.ExecuteNonQuery();
                }

                drArr = dtAll.Select("Status = '" + RoomBookingStatus.Booking + "'");

                if (drArr.Length > 0)
                {
                    sbQuery.Length = 0;
                    sbQuery.AppendLine("INSERT INTO BookCheckInOut (");
                    sbQuery.AppendLine("   iRoomCategoryID,");
                    sbQuery.AppendLine("   iRoomNo,");
                    sbQuery.AppendLine("   vReservationNo,");
                    sbQuery.AppendLine("   dteBookFrom,");
                    sbQuery.AppendLine("   dteBookUpto,");
                    sbQuery.AppendLine("   iHeadCountAdult,");
                    sbQuery.AppendLine("   iHeadCountChild");
                    sbQuery.AppendLine("   )");
                    sbQuery.AppendLine("VALUES (");
                    sbQuery.AppendLine("   @iRoomCategoryID,");
                    sbQuery.AppendLine("   @iRoomNo,");
                    sbQuery.AppendLine("   @vReservationNo,");
                    sbQuery.AppendLine("   @dteBookFrom,");
                    sbQuery.AppendLine("   @dteBookUpto,");
                    sbQuery.AppendLine("   @iHeadCountAdult,");
                    sbQuery.AppendLine("   @iHeadCountChild");
                    sbQuery.AppendLine("   )");

                    sqlTranEnabledCmd.CommandText = sbQuery.ToString();

                    // The insert's parameters are declared once with their types and then rebound
                    // for each booking row. Only the reservation number stays the same for every
                    // row.
                    sqlTranEnabledCmd.Parameters.Clear();
                    sqlTranEnabledCmd.Parameters.Add("@iRoomCategoryID", SqlDbType.BigInt);
                    sqlTranEnabledCmd.Parameters.Add("@iRoomNo", SqlDbType.BigInt);
                    sqlTranEnabledCmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20);
                    sqlTranEnabledCmd.Parameters.Add("@dteBookFrom", SqlDbType.SmallDateTime);
                    sqlTranEnabledCmd.Parameters.Add("@dteBookUpto", SqlDbType.SmallDateTime);
                    sqlTranEnabledCmd.Parameters.Add("@iHeadCountAdult", SqlDbType.Int);
                    sqlTranEnabledCmd.Parameters.Add("@iHeadCountChild", SqlDbType.Int);

                    sqlTranEnabledCmd.Parameters["@vReservationNo"].Value = sReservationNo;

                    for (int i = 0; i < drArr.Length; i++)
                    {
                        sqlTranEnabledCmd.Parameters["@iRoomCategoryID"].Value = drArr[i]["Category-ID"];
                        long iRoomNo = MyCore.GetLong(drArr[i]["Room-No"]);
                        // A room number below 1 means no specific room has been assigned yet, and
                        // it is stored as NULL. Such a row books only a room category.
                        sqlTranEnabledCmd.Parameters["@iRoomNo"].Value = MyCore.GetObjectIf(iRoomNo < 1L, DBNull.Value, iRoomNo);
                        sqlTranEnabledCmd.Parameters["@dteBookFrom"].Value = drArr[i]["Book-From"];
                        sqlTranEnabledCmd.Parameters["@dteBookUpto"].Value = drArr[i]["Book-Upto"];
                        sqlTranEnabledCmd.Parameters["@iHeadCountAdult"].Value = drArr[i]["Adult"];
                        sqlTranEnabledCmd.Parameters["@iHeadCountChild"].Value = drArr[i]["Child"];
                        sqlTranEnabledCmd.ExecuteNonQuery();
                    }
                }

                // Ensures a debtor ledger named after the guest and this reservation exists,
                // inside the same transaction. If that step fails, the guest, reservation and
                // booking changes are all rolled back with it. No GST number is passed from this
                // form.
                this.CreateGuestLedger(sqlTranEnabledCmd, sReservationNo,
                        this.txtResvGuestSalutation.Text,
                        this.txtResvGuestName.Text,
                        this.txtResvGuestAddress.Text,
                        this.txtResvGuestCity.Text,
                        this.txtResvGuestContact1.Text,
                        this.txtResvGuestEmail.Text,
                        string.Empty);

                // Setting tran to null after the commit tells the finally block that there is
                // nothing left to roll back.
                tran.Commit();
                tran = null;
                return true;
            }
            catch (Exception ex)
            {
                // A message naming the PK_Reservation constraint means the reservation number
                // already exists. The user gets a specific message and the number box is focused
                // so it can be changed. Every other error is shown and logged.
                if (ex.Message.Contains("PK_Reservation"))
                {
                    Msg.ShowError("Registration number is alreay used\r\n\r\nPlease use different registration number");
                    this.txtResvNo.Select();
                    return false;
                }
                else
                {
                    Msg.ShowError(ex.Message);
                    this._logHandler.LogException(ex);
                    return false;
                }
            }
            finally
            {
                // Any path that did not reach the commit still holds tran, so it is rolled back
                // here. Errors from the rollback itself are swallowed so that the connection below
                // is still closed.
                try
                {
                    if (tran != null)
                    {
                        tran.Rollback();
                        tran = null;
                    }
                }
                catch { }
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Looks up the guest who owns the given reservation and creates or finds that guest's
        /// ledger. The Reservation row must already exist where this command can see it. Inside the
        /// saving transaction that includes rows not yet committed, because the same command and
        /// transaction are used.
        /// </summary>
        private long CreateGuestLedger(DBH dbh, SqlCommand sqlTranEnabledCmd, string sReservationNo)
        {
            StringBuilder sbQuery = new StringBuilder();

            sbQuery.AppendLine("SELECT GM.vSalutation,");
            sbQuery.AppendLine("       GM.vFirstName,");
            sbQuery.AppendLine("       GM.vLastName,");
            sbQuery.AppendLine("       GM.vAddress,");
            sbQuery.AppendLine("       GM.vCity,");
            sbQuery.AppendLine("       GM.vState,");
            sbQuery.AppendLine("       GM.vContactNo1,");
            sbQuery.AppendLine("       GM.vEmailID");
            // The table names are qualified with the front-desk database name from the company
            // settings.
            sbQuery.AppendFormat("FROM [{0}].dbo.GuestMaster AS GM {1}", CachedCompanySetting.Default.FrontDeskDatabaseName, Environment.NewLine);
            sbQuery.AppendFormat("     INNER JOIN [{0}].dbo.Reservation AS RV  {1}", CachedCompanySetting.Default.FrontDeskDatabaseName, Environment.NewLine);
            sbQuery.AppendLine("	ON GM.iGuestID = RV.iGuestID");
            sbQuery.AppendLine("WHERE(RV.vReservationNo = @vReservationNo);");

            string sTemp = sbQuery.ToString();

            sqlTranEnabledCmd.CommandText = sTemp;

            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;

            DataTable dtGuestDetails = dbh.GetInitedDataTableObject(sqlTranEnabledCmd, true);

            // No matching reservation and guest pair stops the work with an exception. That
            // exception also aborts any transaction the caller is running.
            if (dtGuestDetails.Rows.Count == 0)
            {
                throw new Exception("No guest details found with the Reservation No. " + sReservationNo);
            }

            // Only the first row is used. The contact name is the first name and last name joined
            // by a space and trimmed, so an empty last name leaves no trailing space: "John" plus
            // "" becomes "John".
            sTemp = dtGuestDetails.Rows[0]["vFirstName"].ToString() + " " + dtGuestDetails.Rows[0]["vLastName"].ToString();
            sTemp = sTemp.Trim();

            return CreateGuestLedger(sqlTranEnabledCmd, sReservationNo,
                    dtGuestDetails.Rows[0]["vSalutation"].ToString(),
                    sTemp,
                    dtGuestDetails.Rows[0]["vAddress"].ToString(),
                    dtGuestDetails.Rows[0]["vCity"].ToString(),
                    dtGuestDetails.Rows[0]["vContactNo1"].ToString(),
                    dtGuestDetails.Rows[0]["vEmailID"].ToString(),
                    string.Empty);
        }

        /// <summary>
        /// Returns the ID of the general-ledger account for this guest and reservation. An account
        /// with the same name is reused, and a new Sundry Debtors account is inserted only if none
        /// exists. Reads and writes go through the caller's command, so they join the caller's
        /// transaction.
        /// </summary>
        private long CreateGuestLedger(SqlCommand sqlTranEnabledCmd, string sReservationNo,
                string sSalutation, string sContactName, string sAddress, string sCity,
                string sPhoneNo, string sEmail, string sGSTNumber)
        {
            // The ledger name is the contact name shortened to make room for " ¦ " and the
            // reservation number, so it fits the 50-character column. With reservation number
            // "R0001" (5 characters), the name is limited to 50 - 5 - 3 = 42 characters.
            string sLedgerName = MyCore.SubString(sContactName, (50 - sReservationNo.Length - 3)) + " ¦ " + sReservationNo;

            StringBuilder sbQuery = new StringBuilder();

            sbQuery.AppendLine("SELECT iLedgerID");
            // Ledger tables live in the database named by WELMERIO_DATABASE_NAME, not in the
            // front-desk database used for guests and reservations.
            sbQuery.AppendFormat("FROM [{0}].dbo.GLedger {1}", WELMERIO_DATABASE_NAME, Environment.NewLine);
            sbQuery.AppendLine("WHERE vLedgerName = @vLedgerName;");

            string sTemp = sbQuery.ToString();

            sqlTranEnabledCmd.CommandText = sTemp;

            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.Parameters.Add("@vLedgerName", SqlDbType.NVarChar, 50).Value = sLedgerName;

            // Any lookup result that is not above zero counts as not found. An existing ledger
            // with the same name is returned without any change.
            long iTargetLedgerID = MyCore.GetLong(sqlTranEnabledCmd.ExecuteScalar());

            if (iTargetLedgerID > 0)
            {
                return iTargetLedgerID;
            }

            sbQuery.Length = 0;
            sbQuery.AppendFormat("INSERT INTO [{0}].dbo.GLedger {1}", WELMERIO_DATABASE_NAME, Environment.NewLine);
            sbQuery.AppendLine("(");
            sbQuery.AppendLine(" vLedgerName,");
            sbQuery.AppendLine(" iLedgerTypeID,");
            sbQuery.AppendLine(" dOpening,");
            sbQuery.AppendLine(" vDescription,");
            sbQuery.AppendLine(" bolSuspend,");
            sbQuery.AppendLine(" vContactName,");
            sbQuery.AppendLine(" vAddress,");
            sbQuery.AppendLine(" vCity,");
            sbQuery.AppendLine(" iProvinceID,");
            sbQuery.AppendLine(" vPhone,");
            sbQuery.AppendLine(" vEmail,");
            sbQuery.AppendLine(" bolIsAgent,");
            sbQuery.AppendLine(" iPartyPGroupID,");
            sbQuery.AppendLine(" iPartySGroupID,");
            sbQuery.AppendLine(" dBalance,");
            sbQuery.AppendLine(" vSalutation,");
            sbQuery.AppendLine(" vGSTNo,");
            sbQuery.AppendLine(" vTIN,");
            sbQuery.AppendLine(" vCST,");
            sbQuery.AppendLine(" vPAN,");
            sbQuery.AppendLine(" vDLC,");
            sbQuery.AppendLine(" vBLC,");
            sbQuery.AppendLine(" dTDSPercent,");
            sbQuery.AppendLine(" dTDSLimit,");
            sbQuery.AppendLine(" iCreditLimitDay,");
            sbQuery.AppendLine(" dCreditLimitAmount,");
            sbQuery.AppendLine(" dInterestPercent,");
            sbQuery.AppendLine(" bolCostCenterEnabled");
            sbQuery.AppendLine(")");
            sbQuery.AppendLine("VALUES");
            sbQuery.AppendLine("(");
            sbQuery.AppendLine(" @vLedgerName,");
            // The ledger type is the one whose nature is "Sundry Debtors", chosen by a subquery
            // inside the same INSERT.
            sbQuery.AppendLine(" (");
            sbQuery.AppendLine("    SELECT iLedgerTypeID");
            sbQuery.AppendFormat("    FROM [{0}].dbo.LedgerType {1}", WELMERIO_DATABASE_NAME, Environment.NewLine);
            sbQuery.AppendLine("    WHERE vLedgerNature = N'Sundry Debtors'");
            sbQuery.AppendLine(" ),");
            sbQuery.AppendLine(" 0.0,");
            sbQuery.AppendLine(" @vDescription,");
            sbQuery.AppendLine(" 0,");
            sbQuery.AppendLine(" @vContactName,");
            sbQuery.AppendLine(" @vAddress,");
            sbQuery.AppendLine(" @vCity,");
            // The company province ID is written directly into the SQL text, not bound as a
            // parameter.
            sbQuery.AppendFormat("{0}, {1}", CachedCompanySetting.Default.CompanyProvinceID, Environment.NewLine);
            sbQuery.AppendLine(" @vPhone,");
            sbQuery.AppendLine(" @vEmail,");
            sbQuery.AppendLine(" 0,");
            sbQuery.AppendLine(" @iPartyPGroupID,");
            sbQuery.AppendLine(" @iPartySGroupID,");
            sbQuery.AppendLine(" 0.0,");
            sbQuery.AppendLine(" @vSalutation,");
            sbQuery.AppendLine(" @vGSTNo,");
            // The tax and licence fields get empty strings, and the limits, percentages and
            // balances get zero. Only the name, contact, group and GST fields come from
            // parameters.
            sbQuery.AppendLine(" N'',");
            sbQuery.AppendLine(" N'',");
            sbQuery.AppendLine(" N'',");
            sbQuery.AppendLine(" N'',");
            sbQuery.AppendLine(" N'',");
            sbQuery.AppendLine(" 0.0,");
            sbQuery.AppendLine(" 0.0,");
            sbQuery.AppendLine(" 0,");
            sbQuery.AppendLine(" 0.0,");
            sbQuery.AppendLine(" 0.0,");
            sbQuery.AppendLine(" 0");
            // SCOPE_IDENTITY in the same batch returns the new ledger's ID, which becomes this
            // method's result.
            sbQuery.AppendLine(");SELECT SCOPE_IDENTITY();");

            sTemp = sbQuery.ToString();

            sqlTranEnabledCmd.CommandText = sTemp;

            sqlTranEnabledCmd.Parameters.Clear();

            sqlTranEnabledCmd.Parameters.Add("@vContactName", SqlDbType.NVarChar, 50).Value = sContactName;
            sqlTranEnabledCmd.Parameters.Add("@vLedgerName", SqlDbType.NVarChar, 50).Value = sLedgerName;
            // The description holds the bare reservation number, so the reservation can be found
            // even if the contact name shown in the ledger name was shortened.
            sqlTranEnabledCmd.Parameters.Add("@vDescription", SqlDbType.NVarChar, 255).Value = sReservationNo;
            sqlTranEnabledCmd.Parameters.Add("@vAddress", SqlDbType.NVarChar, 255).Value = sAddress;
            sqlTranEnabledCmd.Parameters.Add("@vCity", SqlDbType.NVarChar, 50).Value = sCity;
            sqlTranEnabledCmd.Parameters.Add("@vPhone", SqlDbType.NVarChar, 15).Value = sPhoneNo;
            sqlTranEnabledCmd.Parameters.Add("@vEmail", SqlDbType.NVarChar, 25).Value = sEmail;
            // The party group and category IDs come from the front-desk settings, so every guest
            // ledger lands in the configured group.
            sqlTranEnabledCmd.Parameters.Add("@iPartyPGroupID", SqlDbType.BigInt).Value = FrontDeskSettings.Default.MappedPartyGroupID;
            sqlTranEnabledCmd.Parameters.Add("@iPartySGroupID", SqlDbType.BigInt).Value = FrontDeskSettings.Default.MappedPartyCategoryID;
            sqlTranEnabledCmd.Parameters.Add("@vSalutation", SqlDbType.NVarChar, 10).Value = sSalutation;
            sqlTranEnabledCmd.Parameters.Add("@vGSTNo", SqlDbType.NVarChar, 255).Value = sGSTNumber;

            return MyCore.GetLong(sqlTranEnabledCmd.ExecuteScalar());
        }
    }
}
