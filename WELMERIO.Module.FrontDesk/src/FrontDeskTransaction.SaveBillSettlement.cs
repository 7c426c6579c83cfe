using System;
using System.Data;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using WELMERIO.Data.Structure;
using System.Data.SqlClient;
using WELMERIO.Shared.Assets;
using System.Collections.Generic;


namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction
    {
        /// <summary>
        /// Returns true only when the sale document and every FrontDesk write succeed. The out IDs
        /// are filled as soon as the document is posted, so after a later failure they still hold
        /// the posted IDs even though false is returned.
        /// </summary>
        private bool SaveRoomRentBillTransaction(out string sReservationNo, out long iActualDocID, out long iShowDocID)
        {
            // Zero IDs mean no sale document was posted; the catch block relies on this to decide
            // whether a compensating delete is needed.
            iActualDocID = iShowDocID = 0;
            sReservationNo = string.Empty;

            bool bolSaveStatus = false;
            DBH dbhG = null; /* Connection to Accounting Database */
            // dbhFD is opened on the FrontDesk database named in company settings; trFD lives on
            // its connection and stays non-null until commit, which is how the finally block knows
            // to roll back.
            DBH dbhFD = null;
            SqlTransaction trFD = null;

            /* Document Basics */
            TranDocData docData = null;

            // A reservation must be loaded first; this warning path returns before the try block,
            // so no connection is opened.
            if (txtBSLoadedResvNo.Text.Length == 0)
            {
                Msg.ShowWarning("No reservation selected to perform bill settlement transaction");
                this.txtBSLoadedResvNo.Select();
                return false;
            }
            else
            {
                // The number is assigned before the try so the caller receives it even when saving
                // fails.
                sReservationNo = txtBSLoadedResvNo.Text;
            }

            try
            {
                /* Prepare Environment for Saving */
                Cursor.Current = Cursors.WaitCursor;
                this.SetProgressMsg("Saving Document...", false);

                dbhFD = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                // The label holds the ledger ID as "[ id ]": two characters are cut from each end,
                // so "[ 1042 ]" becomes "1042". Five characters is the shortest text that can
                // carry a one-digit ID this way; shorter text leaves the ID at zero.
                string strPartyID = this.lblBSPartyLedgerID.Text;
                long iPartyLedgerID = 0;
                if (strPartyID.Length >= 5)
                {
                    strPartyID = strPartyID.Substring(2);
                    strPartyID = strPartyID.Substring(0, strPartyID.Length - 2);
                    iPartyLedgerID = MyCore.GetLong(strPartyID);
                }

                // With no usable ledger, one is created for the guest on the accounting
                // connection. The label is rewritten in the same bracket format so the parse above
                // finds it on a later save, and the connection opened here is reused below.
                if (iPartyLedgerID < 1)
                {
                    dbhG = new DBH("WELMERIO Connection", true);
                    iPartyLedgerID = this.CreateGuestLedger(dbhG, new SqlCommand(), sReservationNo);
                    this.lblBSPartyLedgerID.Text = "[ " + iPartyLedgerID.ToString() + " ]";
                }

                // Validation runs after any ledger creation; a null result ends the save with
                // false and the finally block closes whatever connection was opened.
                docData = this.ValidateBillingSave();
                if (docData == null)
                {
                    return false;
                }

                if (dbhG == null)
                {
                    dbhG = new DBH("WELMERIO Connection", true);
                }

                StringBuilder sbQuery = new StringBuilder();
                string strQuery;
                // The sale document is saved through the accounting connection, outside trFD, so
                // rolling back trFD does not undo it; a later FrontDesk failure is compensated in
                // the catch block by deleting it.
                docData.dbh = dbhG;
                docData.oDBNullableRefNo = "FrontDesk Transaction";
                bolSaveStatus = DocDBOperation.SaveNewTransactionDocument(docData);
                // Only a successful save exposes the document IDs; on failure they stay zero, so
                // no delete is attempted.
                if (bolSaveStatus)
                {
                    iActualDocID = docData.iActualDocID;
                    iShowDocID = docData.iShowDocID;
                }
                else
                {
                    return false;
                }

                // All FrontDesk writes below share this one command and transaction, so the
                // cancellation move, bill stamping and daily detail rows commit or roll back
                // together.
                SqlConnection con = dbhFD.GetConnection();
                SqlCommand cmd = con.CreateCommand();

                /* Begin transaction on FrontDesk Database */
                trFD = con.BeginTransaction();
                cmd.Connection = con;
                cmd.Transaction = trFD;

                /* Now clear booking records from BookCheckInOut table into BookingCancelled table
                 * 1. Move checkin details into other table
                 * 2. Delete CheckInOut info from primary table */
                sbQuery.Length = 0;
                // This copies bookings of this reservation that have no check-in, check-out or
                // billing date into BookingCancelled, together with reservation, guest and agent
                // data. The left joins keep a booking whose agent or guest row is missing, leaving
                // those columns null, while the inner join requires a matching Reservation row.
                sbQuery.AppendLine("INSERT INTO BookingCancelled");
                sbQuery.AppendLine("(");
                sbQuery.AppendLine(" dteRecordDate,");
                sbQuery.AppendLine(" iBookingRecordID,");
                sbQuery.AppendLine(" iRoomCategoryID,");
                sbQuery.AppendLine(" iRoomNo,");
                sbQuery.AppendLine(" dteBookFrom,");
                sbQuery.AppendLine(" dteBookUpto,");
                sbQuery.AppendLine(" vReservationNo,");
                sbQuery.AppendLine(" dteTranDate,");
                sbQuery.AppendLine(" vMode,");
                sbQuery.AppendLine(" vGuestType,");
                sbQuery.AppendLine(" iGuestID,");
                sbQuery.AppendLine(" vGRCNo,");
                sbQuery.AppendLine(" vSalutation,");
                sbQuery.AppendLine(" vFirstName,");
                sbQuery.AppendLine(" vLastName,");
                sbQuery.AppendLine(" cGender,");
                sbQuery.AppendLine(" vAddress,");
                sbQuery.AppendLine(" vCity,");
                sbQuery.AppendLine(" vPIN,");
                sbQuery.AppendLine(" vState,");
                sbQuery.AppendLine(" vCountry,");
                sbQuery.AppendLine(" dteDOB,");
                sbQuery.AppendLine(" cMaritalState,");
                sbQuery.AppendLine(" vContactNo1,");
                sbQuery.AppendLine(" vContactNo2,");
                sbQuery.AppendLine(" vEmailID,");
                sbQuery.AppendLine(" iMarketingAgentID,");
                sbQuery.AppendLine(" vAgentName,");
                sbQuery.AppendLine(" vAgentContactNo1,");
                sbQuery.AppendLine(" vNote1,");
                sbQuery.AppendLine(" vNote2,");
                sbQuery.AppendLine(" vNote3,");
                sbQuery.AppendLine(" vNote4,");
                sbQuery.AppendLine(" vUserIDReserved,");
                sbQuery.AppendLine(" vUserIDCancelled,");
                sbQuery.AppendLine(" vCancelRemarks");
                sbQuery.AppendLine(")");
                sbQuery.AppendLine("SELECT GETDATE() AS dteRecordDate,");
                sbQuery.AppendLine("        BCIO.iRecordID AS iBookingRecordID,");
                sbQuery.AppendLine("        BCIO.iRoomCategoryID,");
                sbQuery.AppendLine("        BCIO.iRoomNo,");
                sbQuery.AppendLine("        BCIO.dteBookFrom,");
                sbQuery.AppendLine("        BCIO.dteBookUpto,");
                sbQuery.AppendLine("        BCIO.vReservationNo,");
                sbQuery.AppendLine("        RV.dteTranDate,");
                sbQuery.AppendLine("        RV.vMode,");
                sbQuery.AppendLine("        RV.vGuestType,");
                sbQuery.AppendLine("        RV.iGuestID,");
                sbQuery.AppendLine("        GM.vGRCNo,");
                sbQuery.AppendLine("        GM.vSalutation,");
                sbQuery.AppendLine("        GM.vFirstName,");
                sbQuery.AppendLine("        GM.vLastName,");
                sbQuery.AppendLine("        GM.cGender,");
                sbQuery.AppendLine("        GM.vAddress,");
                sbQuery.AppendLine("        GM.vCity,");
                sbQuery.AppendLine("        GM.vPIN,");
                sbQuery.AppendLine("        GM.vState,");
                sbQuery.AppendLine("        GM.vCountry,");
                sbQuery.AppendLine("        GM.dteDOB,");
                sbQuery.AppendLine("        GM.cMaritalState,");
                sbQuery.AppendLine("        GM.vContactNo1,");
                sbQuery.AppendLine("        GM.vContactNo2,");
                sbQuery.AppendLine("        GM.vEmailID,");
                sbQuery.AppendLine("        RV.iMarketingAgentID,");
                sbQuery.AppendLine("        MA.vAgentName,");
                sbQuery.AppendLine("        MA.vContactNo1 AS vAgentContactNo1,");
                sbQuery.AppendLine("        RV.vNote1,");
                sbQuery.AppendLine("        RV.vNote2,");
                sbQuery.AppendLine("        RV.vNote3,");
                sbQuery.AppendLine("        RV.vNote4,");
                sbQuery.AppendLine("        RV.vUserID AS vUserIDReserved,");
                sbQuery.AppendLine("        @vUserIDCancelled AS vUserIDCancelled,");
                sbQuery.AppendLine("        @vCancelRemarks AS vCancelRemarks");
                sbQuery.AppendLine("FROM BookCheckInOut AS BCIO");
                sbQuery.AppendLine("    INNER JOIN Reservation AS RV ON BCIO.vReservationNo = RV.vReservationNo");
                sbQuery.AppendLine("    LEFT OUTER JOIN MarketingAgent AS MA ON RV.iMarketingAgentID = MA.iMarketingAgentID");
                sbQuery.AppendLine("    LEFT OUTER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbQuery.AppendLine("WHERE (BCIO.vReservationNo = @vReservationNo)");
                sbQuery.AppendLine("  AND (BCIO.dteCheckIn IS NULL)");
                sbQuery.AppendLine("  AND (BCIO.dteCheckOut IS NULL)");
                sbQuery.AppendLine("  AND (BCIO.dteBilled IS NULL)");
                strQuery = sbQuery.ToString();

                cmd.Parameters.Clear();
                cmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
                // The cancelling user is stored as null for Administrator and as the current user
                // ID otherwise; cancel remarks are always null.
                cmd.Parameters.Add("@vUserIDCancelled", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator", _upCurrentUser.UserID, DBNull.Value); ;
                cmd.Parameters.Add("@vCancelRemarks", SqlDbType.NVarChar, 255).Value = DBNull.Value;
                cmd.CommandText = strQuery;
                cmd.ExecuteNonQuery();

                /* Delete from BookCheckInOut table */
                sbQuery.Length = 0;
                // This runs after the copy with the same filter and parameters, so exactly the
                // copied rows are removed; reversing the two steps would leave nothing to copy.
                sbQuery.AppendLine("DELETE FROM BookCheckInOut");
                sbQuery.AppendLine("WHERE (vReservationNo = @vReservationNo)");
                sbQuery.AppendLine("  AND (dteCheckIn IS NULL)");
                sbQuery.AppendLine("  AND (dteCheckOut IS NULL)");
                sbQuery.AppendLine("  AND (dteBilled IS NULL)");
                strQuery = sbQuery.ToString();
                cmd.CommandText = strQuery;
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();

                /* Bill Daily Table into RoomBillDetail where front desk details has been updated */
                DataTable dtbl = rdgvBSRoomRent.DataSource as DataTable;

                // The grid's DataTable decides which bill series are needed: any AC row requests
                // one AC number and any non-AC row one non-AC number. A mix of room types
                // therefore yields two bill numbers, while a single type yields one and leaves the
                // other at zero.
                bool bACRooms = dtbl.Select("bolACRoom = 1").Length != 0;
                bool bNonACRooms = dtbl.Select("bolACRoom = 0").Length != 0;

                long iACBillNo = 0;
                long iNonACBillNo = 0;

                if (bACRooms && iACBillNo <= 0)
                {
                    // dbo.GetNextBillNumber is queried inside trFD, with 1 for the AC series and 0
                    // for the non-AC series, and the scalar is converted with MyCore.GetLong.
                    strQuery = "SELECT dbo.GetNextBillNumber(1) AS ACBillNo";
                    cmd.CommandText = strQuery;
                    iACBillNo = MyCore.GetLong(cmd.ExecuteScalar());
                }

                if (bNonACRooms && iNonACBillNo <= 0)
                {
                    strQuery = "SELECT dbo.GetNextBillNumber(0) AS NonACBillNo";
                    cmd.CommandText = strQuery;
                    iNonACBillNo = MyCore.GetLong(cmd.ExecuteScalar());
                }

                /* Update Check in out record in bill adjusted data record with ACY/Non-ACy bill no */
                sbQuery.Length = 0;
                // Each billed booking is stamped with the bill date, the posted sale document ID
                // and type, the billing user and the grid's amounts, matched by iRecordID.
                sbQuery.AppendLine("UPDATE BookCheckInOut");
                sbQuery.AppendLine("  SET");
                sbQuery.AppendLine("      dteBilled = @dteBilled,");
                sbQuery.AppendLine("      iBillDocIDRef = @iBillDocIDRef,");
                sbQuery.AppendLine("      vBillDocType = @vBillDocType,");
                sbQuery.AppendLine("      vBilledBy = @vBilledBy,");
                sbQuery.AppendLine("      iDayCount = @iDayCount,");
                sbQuery.AppendLine("      dBasic = @dBasic,");
                sbQuery.AppendLine("      iAdultEx = @iAdultEx,");
                sbQuery.AppendLine("      iAdultExDays = @iAdultExDays,");
                sbQuery.AppendLine("      dAdultRate = @dAdultRate,");
                sbQuery.AppendLine("      iChildEx = @iChildEx,");
                sbQuery.AppendLine("      iChildExDays = @iChildExDays,");
                sbQuery.AppendLine("      dChildRate = @dChildRate,");
                sbQuery.AppendLine("      dCashDiscount = @dCashDiscount,");
                sbQuery.AppendLine("      dWelmerioTotal = @dWelmerioTotal,");
                sbQuery.AppendLine("      bolACRoom = @bolACRoom,");
                sbQuery.AppendLine("      iACNonACBillNo = @iACNonACBillNo");
                sbQuery.AppendLine("WHERE(iRecordID = @iRecordID)");
                strQuery = sbQuery.ToString();

                /* Add new parameters */
                cmd.CommandText = strQuery;
                // Parameters are declared once and only their values change per row. The four
                // values set here are the same for every booking of this bill.
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@vBillDocType", SqlDbType.NVarChar, 50).Value = DocumentType.Sale.ToString();
                cmd.Parameters.Add("@vBilledBy", SqlDbType.NVarChar, 15).Value = MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator", _upCurrentUser.UserID, DBNull.Value);
                cmd.Parameters.Add("@dteBilled", SqlDbType.SmallDateTime).Value = RUtility.GetUpdatedCurrentTime(dtpBSBillDate.Value);
                cmd.Parameters.Add("@iBillDocIDRef", SqlDbType.BigInt).Value = iActualDocID;
                cmd.Parameters.Add("@iDayCount", SqlDbType.Int);
                cmd.Parameters.Add("@dBasic", SqlDbType.Float);
                cmd.Parameters.Add("@iAdultEx", SqlDbType.Int);
                cmd.Parameters.Add("@iAdultExDays", SqlDbType.Int);
                cmd.Parameters.Add("@dAdultRate", SqlDbType.Float);
                cmd.Parameters.Add("@iChildEx", SqlDbType.Int);
                cmd.Parameters.Add("@iChildExDays", SqlDbType.Int);
                cmd.Parameters.Add("@dChildRate", SqlDbType.Float);
                cmd.Parameters.Add("@dCashDiscount", SqlDbType.Float);
                cmd.Parameters.Add("@dWelmerioTotal", SqlDbType.Float);
                cmd.Parameters.Add("@bolACRoom", SqlDbType.Bit);
                cmd.Parameters.Add("@iACNonACBillNo", SqlDbType.BigInt);
                cmd.Parameters.Add("@iRecordID", SqlDbType.BigInt);


                // One UPDATE runs per DataTable row. Grid columns feed differently named database
                // columns, for example mRoomRent feeds dBasic and mTotal feeds dWelmerioTotal.
                foreach (DataRow dr in dtbl.Rows)
                {
                    cmd.Parameters["@iDayCount"].Value = dr["iDays"];
                    cmd.Parameters["@dBasic"].Value = dr["mRoomRent"];
                    cmd.Parameters["@iAdultEx"].Value = dr["iAdultExtra"];
                    cmd.Parameters["@iAdultExDays"].Value = dr["iAdultExDays"];
                    cmd.Parameters["@dAdultRate"].Value = dr["mExtraAdult"];
                    cmd.Parameters["@iChildEx"].Value = dr["iChildExtra"];
                    cmd.Parameters["@iChildExDays"].Value = dr["iChildExDays"];
                    cmd.Parameters["@dChildRate"].Value = dr["mExtraChild"];
                    cmd.Parameters["@dCashDiscount"].Value = dr["mDiscount"];
                    cmd.Parameters["@dWelmerioTotal"].Value = dr["mTotal"];

                    // The room type chooses the series: with two AC rooms and one non-AC room,
                    // both AC bookings get the AC number and the third booking gets the non-AC
                    // number.
                    if (MyCore.GetBool(dr["bolACRoom"]))
                    {
                        cmd.Parameters["@bolACRoom"].Value = true;
                        cmd.Parameters["@iACNonACBillNo"].Value = iACBillNo;
                    }
                    else
                    {
                        cmd.Parameters["@bolACRoom"].Value = false;
                        cmd.Parameters["@iACNonACBillNo"].Value = iNonACBillNo;
                    }

                    cmd.Parameters["@iRecordID"].Value = dr["iRecordID"];

                    /* Now execute the commandtop update check io details */
                    cmd.ExecuteNonQuery();
                }

                sbQuery.Length = 0;
                // Daily breakdown rows are inserted per booking; each day contributes one row with
                // tariff, extra-person amount, discount, taxable value, tax percent, CGST, SGST
                // and totals.
                sbQuery.AppendLine("INSERT INTO RoomBillDetails");
                sbQuery.AppendLine("(");
                sbQuery.AppendLine(" iBookingRecordID,");
                sbQuery.AppendLine(" iSL,");
                sbQuery.AppendLine(" dteDate,");
                sbQuery.AppendLine(" dDeclaredTariff,");
                sbQuery.AppendLine(" dExtraPerson,");
                sbQuery.AppendLine(" dTariffTotal,");
                sbQuery.AppendLine(" dDiscount,");
                sbQuery.AppendLine(" dTaxable,");
                sbQuery.AppendLine(" dTaxPercent,");
                sbQuery.AppendLine(" dCGST,");
                sbQuery.AppendLine(" dSGST,");
                sbQuery.AppendLine(" dTaxTotal,");
                sbQuery.AppendLine(" dDailyTotal");
                sbQuery.AppendLine(")");
                sbQuery.AppendLine("VALUES");
                sbQuery.AppendLine("(@iBookingRecordID,");
                sbQuery.AppendLine(" @iSL,");
                sbQuery.AppendLine(" @dteDate,");
                sbQuery.AppendLine(" @dDeclaredTariff,");
                sbQuery.AppendLine(" @dExtraPerson,");
                sbQuery.AppendLine(" @dTariffTotal,");
                sbQuery.AppendLine(" @dDiscount,");
                sbQuery.AppendLine(" @dTaxable,");
                sbQuery.AppendLine(" @dTaxPercent,");
                sbQuery.AppendLine(" @dCGST,");
                sbQuery.AppendLine(" @dSGST,");
                sbQuery.AppendLine(" @dTaxTotal,");
                sbQuery.AppendLine(" @dDailyTotal");
                sbQuery.AppendLine(");");

                /* Add new parameters */
                strQuery = sbQuery.ToString();
                cmd.CommandText = strQuery;
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@iBookingRecordID", SqlDbType.BigInt);
                cmd.Parameters.Add("@iSL", SqlDbType.Int);
                cmd.Parameters.Add("@dteDate", SqlDbType.Date);
                cmd.Parameters.Add("@dDeclaredTariff", SqlDbType.Float);
                cmd.Parameters.Add("@dExtraPerson", SqlDbType.Float);
                cmd.Parameters.Add("@dTariffTotal", SqlDbType.Float);
                cmd.Parameters.Add("@dDiscount", SqlDbType.Float);
                cmd.Parameters.Add("@dTaxable", SqlDbType.Float);
                cmd.Parameters.Add("@dTaxPercent", SqlDbType.Float);
                cmd.Parameters.Add("@dCGST", SqlDbType.Float);
                cmd.Parameters.Add("@dSGST", SqlDbType.Float);
                cmd.Parameters.Add("@dTaxTotal", SqlDbType.Float);
                cmd.Parameters.Add("@dDailyTotal", SqlDbType.Float);

                // This loop walks the grid rows rather than the DataTable, so the booking ID and
                // the DailyRoomRentDetails come from the same row. Each row must carry that object
                // in the Tag of its tax cell; otherwise dailyDet is null, the loop throws, and the
                // catch block takes over while trFD is rolled back.
                for (int i = 0; i < rdgvBSRoomRent.RowCount; i++)
                {
                    cmd.Parameters["@iBookingRecordID"].Value = rdgvBSRoomRent[colBSRRRecordID.Index, i].Value;

                    DailyRoomRentDetails dailyDet = rdgvBSRoomRent[colBSRRTax.Index, i].Tag as DailyRoomRentDetails;

                    for (int j = 0; j < dailyDet.RowCount; j++)
                    {
                        cmd.Parameters["@iSL"].Value = dailyDet.GetSLValue(j);
                        cmd.Parameters["@dteDate"].Value = dailyDet.GetDateValue(j);
                        cmd.Parameters["@dDeclaredTariff"].Value = dailyDet.GetDeclaredTariff(j);
                        cmd.Parameters["@dExtraPerson"].Value = dailyDet.GetExtraPersonTariff(j);
                        cmd.Parameters["@dTariffTotal"].Value = dailyDet.GetProductValue(j);
                        cmd.Parameters["@dDiscount"].Value = dailyDet.GetDiscountValue(j);
                        cmd.Parameters["@dTaxable"].Value = dailyDet.GetTaxableValue(j);
                        cmd.Parameters["@dTaxPercent"].Value = dailyDet.GetTaxPercent(j);
                        cmd.Parameters["@dCGST"].Value = dailyDet.GetCGSTValue(j);
                        cmd.Parameters["@dSGST"].Value = dailyDet.GetSGSTValue(j);
                        cmd.Parameters["@dTaxTotal"].Value = dailyDet.GetTaxValue(j);
                        cmd.Parameters["@dDailyTotal"].Value = dailyDet.GetNetValue(j);

                        cmd.ExecuteNonQuery();
                    }
                }

                /* Commit Front Desk Transaction */
                trFD.Commit(); trFD = null;

                // trFD is cleared right after commit so the finally block does not roll back a
                // committed transaction; the value returned is the sale document's save status,
                // which is true at this point.
                return bolSaveStatus;
            }
            catch (Exception vError)
            {
                // Any exception after posting leaves the sale document without its FrontDesk data,
                // so the code tries to delete it under the Administrator user ID; a zero ID means
                // nothing was posted and only the error is shown.
                Msg.ShowError(vError.Message); _logHandler.LogException(vError);

                /* Alert the user for the failer and operation to be made */
                if (iActualDocID > 0)
                {
                    try
                    {
                        DocDBOperation.DeleteDocument(iActualDocID, DocumentType.Sale, false, "Administrator");
                    }
                    catch (Exception vErrorDel)
                    {
                        // If the delete also fails, the user is told the internal ID and the shown
                        // number padded to six digits (42 becomes 000042). The same text is logged
                        // as an error with this method and class name.
                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("A sale document with the ID {0} and document No. {1} was posted and  \r\n", iActualDocID, iShowDocID.ToString("000000"));
                        sb.AppendLine("it was tried to delete due to failer in FrontDesk data update but");
                        sb.AppendLine("the operation was failed as");
                        sb.AppendLine(vErrorDel.Message);
                        sb.AppendLine();
                        sb.AppendLine("You should delete the document manually.");

                        string strMsg = sb.ToString();

                        Msg.ShowError(strMsg);

                        _logHandler.LogEvent(strMsg, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                    }
                }

                return false;
            }
            finally
            {
                // Cleanup runs in order: the accounting connection is closed, then any uncommitted
                // FrontDesk transaction is rolled back with its own errors ignored, then the
                // FrontDesk connection is closed. Cursor and status text are reset on every exit
                // from the try, including its early returns.
                if (dbhG != null)
                {
                    dbhG.CloseConnection(); dbhG = null;
                }
                try
                {
                    if (trFD != null)
                    {
                        trFD.Rollback();  trFD = null;
                    }
                }
                catch { }

                if (dbhFD != null)
                {
                    dbhFD.CloseConnection(); dbhFD = null;
                }

                Cursor.Current = Cursors.Default;
                this.SetProgressMsg("Ready", false);
            }
        }

        /// <summary>
        /// Posts the settlement of a reservation's tenders and marks the reservation settled,
        /// returning true only after the commit. When validation fails both out values stay empty
        /// and zero; later failures leave them holding the parsed values.
        /// </summary>
        private bool SaveSettlementTransaction(
            out long iPartyLedgerID, out string sReservationNo)
        {
            iPartyLedgerID = 0;
            sReservationNo = string.Empty;
            // Maps each posted cash/bank document ID to its shown number; Dictionary.Add throws on
            // a repeated ID, which would abort and roll back the settlement.
            Dictionary<long, long> dicDocSeriveIDs = new Dictionary<long, long>();
            long iJVDocID = 0;
            long iJVShowDocID = 0;

            // Validation runs before any connection exists, so a rejected settlement needs no
            // cleanup.
            if (!ValidateSettlementSave())
            {
                return false;
            }

            DBH dbhG = null; /* Connection to Accounting Database */
            SqlTransaction trG = null;

            try
            {
                sReservationNo = txtSMLoadedResvNo.Text;

                // This uses the same "[ id ]" parse as billing but without a length check: a label
                // shorter than four characters makes Substring throw, and the catch block reports
                // it.
                string strPartyID = this.lblSMPartyLedgerID.Text;
                strPartyID = strPartyID.Substring(2);
                strPartyID = strPartyID.Substring(0, strPartyID.Length - 2);
                iPartyLedgerID = MyCore.GetLong(strPartyID);

                List<BasicVoucherRow> oBasicRows = new List<BasicVoucherRow>();
                List<WELMERIO.Core.DocTran.JournalVoucherRow> oJVVoucherRows = new List<WELMERIO.Core.DocTran.JournalVoucherRow>();
                /* Collect data from DataGrid for posting */
                StringBuilder sbQuery = new StringBuilder();
                string strQuery;
                double dJNAdjustAmount = 0;
                for (int i = 0; i < this.rdgvSMTender.RowCount - 1; i++)
                {
                    /* If value empty then skip the row */
                    double tenderAmount = Convert.ToDouble(this.rdgvSMTender[this.colSMTenderAmount.Index, i].FormattedValue);
                    if (tenderAmount == 0)
                    {
                        continue;
                    }

                    /* Collect the relevant information */
                    MyItem miLedger = this.rdgvSMTender[this.colSMTenderLedger.Index, i].Value as MyItem;
                    // The ledger item's "Type" entry picks the route: Cash and Bank rows become
                    // single receipt vouchers, and every other ledger goes into one journal
                    // voucher.
                    string strTendeLedgerType = miLedger.GetDicStringValue("Type");
                    string strRowDesc = this.rdgvSMTender[this.colSMTenderDescription.Index, i].FormattedValue.ToString();

                    /* Determine if the data row is cash or bank, if not, it's JV Entry */
                    if (strTendeLedgerType == "Cash" || strTendeLedgerType == "Bank")
                    {
                        /* It's not JV Entry  but cash/Bank transaction, so call voucher posting stored procedure 
                         * pre-store all cash/bank deposit voucher in a list of type BasicVoucherRow and call procedures 
                         * after */
                        oBasicRows.Add(new BasicVoucherRow(
                            miLedger.MyLong, tenderAmount, strRowDesc));
                    }
                    else
                    {
                        /* It's JV Transaction. Keep the data in list of type JournalVoucherRow */
                        dJNAdjustAmount += tenderAmount;
                        // The signed amount is summed for the balancing entry. Its sign picks the
                        // side: positive becomes a debit, and negative becomes a credit of the
                        // absolute value.
                        if (tenderAmount > 0) /* It's Debit value */
                        {
                            oJVVoucherRows.Add(new
                                WELMERIO.Core.DocTran.JournalVoucherRow(
                                miLedger.MyLong, "Dr",
                                tenderAmount, 0, strRowDesc));
                        }
                        else /* it's credit value */
                        {
                            oJVVoucherRows.Add(new 
                                WELMERIO.Core.DocTran.JournalVoucherRow(
                                miLedger.MyLong, "Cr",
                                Math.Abs(tenderAmount), 0, strRowDesc));
                        }

                    }
                }

                /* Get Connection ready */
                dbhG = new DBH("WELMERIO Connection", true);
                // Everything from here runs on one accounting connection and transaction trG: the
                // receipt vouchers, the journal voucher, and the FrontDesk reservation update
                // reached through its database-qualified name.
                SqlConnection conG = dbhG.GetConnection();
                SqlCommand cmdG = conG.CreateCommand();

                /* Start Accounting Transaction */
                trG = conG.BeginTransaction();
                cmdG.Connection = conG;
                cmdG.Transaction = trG;

                // The settlement time is derived once from the picker and shared by every voucher
                // and the dteSettled stamp.
                DateTime dteSettle = RUtility.GetUpdatedCurrentTime(
                    dtpSMSettlementDate.Value);

                /* Make sure if reservation is still in unsettled stage */
                sbQuery.Length = 0;
                // This re-checks, inside the transaction, that the reservation exists and has no
                // settlement date. The FrontDesk database name from company settings is placed
                // between brackets in the query text.
                sbQuery.AppendLine("SELECT vReservationNo");
                sbQuery.AppendFormat("FROM [{0}].dbo.Reservation \r\n",
                    CachedCompanySetting.Default.FrontDeskDatabaseName);
                sbQuery.AppendLine("WHERE vReservationNo = @vReservationNo");
                sbQuery.AppendLine("  AND dteSettled IS NULL");
                strQuery = sbQuery.ToString();
                cmdG.CommandText = strQuery;
                cmdG.Parameters.Add("@vReservationNo", 
                    SqlDbType.NVarChar, 20).Value = sReservationNo;
                object oResult = cmdG.ExecuteScalar();

                // ExecuteScalar returns null when no row matches, and a returned number is
                // compared case-insensitively. Either failure throws before anything is posted,
                // and the finally block rolls back.
                if (oResult == null ||
                    !oResult.ToString().Equals(sReservationNo, 
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new Exception("No unsettled reservation found with the No. " +
                        sReservationNo);
                }

                /* Lookup GST/USTGIN details from party ledger if GST is enabled */
                string strGSTInvoiceType = string.Empty;
                string strGSTPoS = string.Empty;
                bool bolGSTRegisteredParty = false;

                // With GST disabled the invoice type and place of supply stay empty and the party
                // counts as unregistered; these three values go unchanged to every voucher.
                if (CachedCompanySetting.Default.IsGSTEnabled)
                {
                    this.InitPartyGSTInfo(iPartyLedgerID,
                        out strGSTInvoiceType,
                        out strGSTPoS,
                        out bolGSTRegisteredParty);
                }

                /* Post all vouchers stored in list */
                foreach (BasicVoucherRow bvr in oBasicRows)
                {
                    long iDocID;
                    long iShowDocID;
                    long iPartyAdjTranID;

                    // Each cash/bank row posts a "Receive" voucher for its tender ledger and the
                    // party ledger through the shared cmdG, so it is part of trG.
                    DocDBOperation.SaveNewSingleRowCashBookTran(cmdG, dteSettle,
                        0, bvr.TranLedgerID, iPartyLedgerID, "Receive", bvr.Amount,
                        bvr.Description, bvr.Description, null, string.Empty,
                        string.Empty, this._upCurrentUser.UserID,
                        out iDocID, out iShowDocID, out iPartyAdjTranID,
                        strGSTInvoiceType, strGSTPoS,
                        bolGSTRegisteredParty);

                    dicDocSeriveIDs.Add(iDocID, iShowDocID);
                }

                /* Save JV voucher */
                if (oJVVoucherRows.Count > 0)
                {
                    /* Adjust deposit balance in party account in opposite mode */
                    strQuery = "Net amount adjusted on account";
                    // The balancing row credits the party with the signed net of the journal rows.
                    // For example, a +500 row and a -200 row give Dr 500 and Cr 200, and the net
                    // 300 is credited to the party, so debits of 500 equal credits of 200 + 300.
                    // The narration text doubles as the voucher description.
                    oJVVoucherRows.Add(new
                        WELMERIO.Core.DocTran.JournalVoucherRow(
                        iPartyLedgerID, "Cr",
                        dJNAdjustAmount, 0, strQuery));

                    DocDBOperation.SaveNewJournalVoucherTran(cmdG, dteSettle, strQuery,
                        oJVVoucherRows, this._upCurrentUser.UserID,
                        out iJVDocID, out iJVShowDocID, strGSTInvoiceType,
                        strGSTPoS, bolGSTRegisteredParty);
                }

                /* Update FrontDesk database's reservation table */
                sbQuery.Length = 0;
                // The settled date and user are written last, so the reservation shows as settled
                // only when every voucher in the same transaction commits; Administrator is stored
                // as null.
                sbQuery.AppendFormat("UPDATE [{0}].dbo.Reservation \r\n",
                    CachedCompanySetting.Default.FrontDeskDatabaseName);
                sbQuery.AppendLine("  SET");
                sbQuery.AppendLine("      dteSettled = @dteSettle,");
                sbQuery.AppendLine("      vSettledBy = @vSettleBy");
                sbQuery.AppendLine("WHERE vReservationNo = @vReservationNo;");

                strQuery = sbQuery.ToString();
                cmdG.CommandText = strQuery;
                cmdG.Parameters.Clear();
                cmdG.Parameters.Add("@dteSettle", SqlDbType.SmallDateTime).Value = dteSettle;
                cmdG.Parameters.Add("@vSettleBy", SqlDbType.NVarChar, 15).Value = 
                    MyCore.GetObjectIf(_upCurrentUser.UserID != "Administrator",
                    _upCurrentUser.UserID, DBNull.Value);
                cmdG.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = sReservationNo;
                cmdG.ExecuteNonQuery();

                /* If we reach to this line, commit the transaction and exit */
                trG.Commit(); trG = null;
                // trG is cleared right after commit so the finally block skips its rollback.
                return true;
            }
            catch (Exception vError)
            {
                // Errors are shown and logged. Nothing was committed, so no compensation is
                // needed, and finally rolls back trG.
                Msg.ShowError(vError.Message);
                _logHandler.LogException(vError);

                return false;
            }
            finally
            {
                /* Rollback Additional Connections */
                try
                {
                    // Rollback errors are swallowed so the connection is still closed.
                    if (trG != null)
                    {
                        trG.Rollback();
                        trG = null;
                    }
                }
                catch { }

                if (dbhG != null)
                {
                    dbhG.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Prepare the DateTime using the dteDate as date and CheckOutTime zetting value as Time portion
        /// </summary>
        /// <param name="dteDate">Base Date or Time</param>
        /// <returns>Merged Date</returns>
        private DateTime GetDateWithCheckOutTime(DateTime dteDate)
        {
            // The time of day is dropped and replaced by the CheckOutTime setting: a value at
            // 14:35 with a CheckOutTime of 11:00 gives 11:00 on the same day. A TimeSpan of a full
            // day or more moves the result to a later date.
            DateTime dteReturnDate =
                new DateTime(dteDate.Year, dteDate.Month, dteDate.Day);

            dteReturnDate = dteReturnDate.Add(
                FrontDeskSettings.Default.CheckOutTime);

            return dteReturnDate;
        }

        /// <summary>
        /// Shows the first non-deleted guest document of the loaded reservation and a link counting
        /// the others. With three non-deleted documents the link reads "+2"; with none it reads
        /// "+0", and the inputs are cleared and enabled for entry.
        /// </summary>
        private void LoadFirstValidGuestDocToResvInput()
        {
            int iRecords = _docDetailsResvLoaded.GetNonDeletedRecordCount();
            if (iRecords >= 1)
            {
                this.lnkResvGuestDoc.Text = "+" + (iRecords - 1).ToString();
            }
            else
            {
                this.lnkResvGuestDoc.Text = "+0";
            }

            /* Load the first non deleted document of collection */
            string strDocTypeName;
            string strDocNo;

            // FirstNonDeletedDocInfo is called only when at least one record exists; a false
            // result also takes the clearing branch.
            if (iRecords > 0 && _docDetailsResvLoaded.FirstNonDeletedDocInfo(
                out strDocTypeName, out strDocNo))
            {
                // A document type missing from the combo list is appended; Items.Add returns the
                // new index, which is then selected. The inputs are locked while they display a
                // stored document.
                int iIndex = cmbResvGuestDocType.FindStringExact(strDocTypeName);

                if (iIndex >= 0)
                {
                    cmbResvGuestDocType.SelectedIndex = iIndex;
                }
                else
                {
                    cmbResvGuestDocType.SelectedIndex =
                        cmbResvGuestDocType.Items.Add(strDocTypeName);
                }

                txtResvGuestDocNo.Text = strDocNo;

                /* Disable the controls */
                this.cmbResvGuestDocType.Enabled = false;
                this.txtResvGuestDocNo.Enabled = false;
            }
            else
            {
                this.cmbResvGuestDocType.Enabled = true;
                this.txtResvGuestDocNo.Enabled = true;
                this.cmbResvGuestDocType.SelectedIndex = -1;
                this.txtResvGuestDocNo.Text = "";
            }
        }

        /// <summary>
        /// Returns the reservation tab to a new entry. It sets a fresh number from
        /// GetNewReservationNo, today's date, the agent entry found by MyItem.GetIndexOf for 0, a
        /// one-night stay from today to tomorrow with one adult and no children, and an empty room
        /// grid.
        /// </summary>
        private void ResetReservationForm()
        {
            /* Reservation Daet and ref. No */
            this.dtpResvDate.Value = DateTime.Today;
            this.txtResvNo.Text = GetNewReservationNo();

            /* General Info */
            cmbResvMode.Text = "";
            cmbResvAgent.SelectedIndex = MyItem.GetIndexOf(
                this.cmbResvAgent, 0);
            cmbResvGuestType.Text = "";
            txtResvNote1.Text = "";
            txtResvNote2.Text = "";
            txtResvNote3.Text = "";
            txtResvNote4.Text = "";

            /* Guest Details */
            this.ResetReservationGuestDetails();

            /* Reset Shared Controls */
            this.dtpResvBookFrom.Value = DateTime.Today;
            this.dtpResvBookUpto.Value = DateTime.Today.AddDays(1);
            this.numResvAdultHeadCountPerRoom.Value = 1;
            this.numResvChildHeadCountPerRoom.Value = 0;
            this.cmbResvByRoomCategory.SelectedIndex = -1;
            this.numResvByRoomNumber.Text = "";
            this.txtResvByRoomName.Text = "";
            this.rdgvRoomReserve.DataSource = null;
        }

        /// <summary>
        /// Clears the loaded reservation and the check-in inputs. The search text and book-upto
        /// filter are reset only when bolAlsoResetSearchInput is true and otherwise keep their
        /// values. Guest detail editing is switched off, and the check-in time starts at the
        /// current moment.
        /// </summary>
        private void ResetCheckInForm(bool bolAlsoResetSearchInput)
        {
            if (bolAlsoResetSearchInput)
            {
                this.txtCKInResvSearch.Text = "";
                this.dtpCKInBookUptoFilterDate.Value = DateTime.Today;
            }

            this.rdgvCKInReservationSearch.DataSource = null;
            this.txtCKInLoadedResvNo.Text = "";
            this.txtCKInLoadedResvDate.Text = "";

            this.ResetCheckInGuestDetails();
            this.EnableGuestDetailsEditAtCheckIn(false);

            this.dtpCKInDateTime.Value = DateTime.Now;
            this.dtpCKInBookUpto.Value = DateTime.Today.AddDays(1);
            this.numCKInByRoomNumber.Text = "";
            this.txtCKInByRoomName.Text = "";
            this.numCKInAdultHeadCountPerRoom.Value = 1;
            this.numCKInChildHeadCountPerRoom.Value = 0;
            this.rdgvCKInReservedRooms.DataSource = null;
            this.SetVisibilityCheckInControls(true);
        }

        /// <summary>
        /// Clears the check-out search text, both grids and the loaded reservation number.
        /// </summary>
        private void ResetCheckOutForm()
        {
            this.txtCKOutResvSearch.Text = "";
            this.rdgvCKOutReservationSearch.DataSource = null;
            this.txtCKOutLoadedResvNo.Text = "";
            this.rdgvCKOutReservedRooms.DataSource = null;
        }
    }

}
