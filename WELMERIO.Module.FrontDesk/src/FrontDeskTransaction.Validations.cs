/*
 * Validates the front desk's four save actions (check-in, check-out, cash book and billing) by
 * reading the form's controls in a fixed order. On the first failed rule each one warns and moves
 * focus to the offending control, and each final confirmation counts only a Yes answer. Check-in
 * validation also marks expired room rows as deleted, locks rows that are no longer bookable, and
 * counts the rooms to save, update, cancel or skip before asking. Check-out validation can query
 * the KOT table for unbilled orders on each selected room. Billing validation builds a sale
 * document from the room-rent grid's per-day tariff details and returns null whenever a check
 * fails, the user declines or an exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.FrontDesk
{
public partial class FrontDeskTransaction : FormExtended
{
    #region ::::: private methods (transaction related) :::::

    /// <summary>
    /// Returns true only when every guest and room rule passes and the user answers Yes. Each
    /// guest-field failure first unlocks guest detail editing through
    /// EnableGuestDetailsEditAtCheckIn, so the control being focused can actually be changed.
    /// </summary>
    bool ValidateCheckInSave()
    {
        if (txtCKInLoadedResvNo.Text.Length == 0)
        {
            Msg.ShowWarning("No Reservation selected to Check-In");
            txtCKInResvSearch.Select();
            return false;
        }

        if (txtCKInGuestGRCNo.TextLength == 0)
        {
            Msg.ShowWarning("Guest Recognition Code (GRC) cannot be empty");
            EnableGuestDetailsEditAtCheckIn(true);
            txtCKInGuestGRCNo.Select();
            return false;
        }

        if (txtCKInGuestFirstName.TextLength == 0)
        {
            Msg.ShowWarning("Guest First Name cannot be empty");
            EnableGuestDetailsEditAtCheckIn(true);
            txtCKInGuestFirstName.Select();
            return false;
        }

        if (cmbCKInGuestGender.SelectedIndex < 0)
        {
            Msg.ShowWarning("Guest Gender must be selected");
            EnableGuestDetailsEditAtCheckIn(true);
            cmbCKInGuestGender.Select();
            return false;
        }

        // Adding the minimum age to the birth date and comparing with today rejects underage
        // guests. With a minimum of 18, a guest born 17 years ago reaches 18 only next year, which
        // is after today, so the save is refused.
        if (dtpCKInGuestDOB.Value.AddYears(FrontDeskSettings.Default.MinimumPrimaryGuestAge) > DateTime.Today)
        {
            Msg.ShowWarning("Guest Age must be atleast " + FrontDeskSettings.Default.MinimumPrimaryGuestAge + " years");
            EnableGuestDetailsEditAtCheckIn(true);
            dtpCKInGuestDOB.Select();
            return false;
        }

        // Rejects birth dates more than 100 years before today. A guest who turns exactly 100
        // today passes, because the comparison is strict.
        if (DateTime.Today.AddYears(-100) > dtpCKInGuestDOB.Value)
        {
            Msg.ShowWarning("Guest Age is not valid");
            EnableGuestDetailsEditAtCheckIn(true);
            dtpCKInGuestDOB.Select();
            return false;
        }

        if (cmbCKInGuestMaritalState.SelectedIndex < 0)
        {
            Msg.ShowWarning("Guest Marital status must be selected");
            EnableGuestDetailsEditAtCheckIn(true);
            cmbCKInGuestMaritalState.Select();
            return false;
        }

        if (txtCKInGuestContact1.TextLength == 0)
        {
            Msg.ShowWarning("Guest Contact-1 cannot be empty");
            EnableGuestDetailsEditAtCheckIn(true);
            txtCKInGuestContact1.Select();
            return false;
        }

        if (txtCKInGuestAddress.TextLength == 0)
        {
            Msg.ShowWarning("Guest Address cannot be empty");
            EnableGuestDetailsEditAtCheckIn(true);
            txtCKInGuestAddress.Select();
            return false;
        }

        if (txtCKInGuestCountry.TextLength == 0)
        {
            Msg.ShowWarning("Guest Country cannot be empty");
            EnableGuestDetailsEditAtCheckIn(true);
            txtCKInGuestCountry.Select();
            return false;
        }

        // The province is a combo box whose text can be typed in, so its trimmed text is checked
        // rather than its selected index. An entry of only spaces is rejected.
        if (cmbCKInGuestProvince.Text.Trim().Length == 0)
        {
            Msg.ShowWarning("Guest State / Province name must be specified");
            EnableGuestDetailsEditAtCheckIn(true);
            cmbCKInGuestProvince.Select();
            return false;
        }

        // Deleted identity-document records do not count toward the required minimum of one.
        // Instead of focusing a control, this check opens the document attachment dialog.
        if (_docDetailsCKInLoaded.GetNonDeletedRecordCount() < 1)
        {
            Msg.ShowWarning("Atleast one Guest Identity Document must be entered");
            ShowGuestDocumentAttachmentDialog();
            return false;
        }

        // The reserved-rooms grid must be bound directly to a DataTable. Any other data source
        // gives null here and blocks the check-in.
        DataTable dtblResv = rdgvCKInReservedRooms.DataSource as DataTable;
        if (dtblResv == null || dtblResv.Rows.Count == 0)
        {
            Msg.ShowWarning("No Room found to Check-In");
            return false;
        }

        // Expired bookings are turned into Deleted before any counting, so the cancel count
        // further down includes them. This rewrite happens even when a later check in this method
        // returns false.
        String filter_expression = String.Format("Status = '{0}'", RoomBookingStatus.Expired.ToString());
        DataRow[] rows_found = dtblResv.Select(filter_expression);
        if (rows_found.Length != 0)
        {
            foreach (DataRow row in rows_found)
            {
                row[colCKInRDStatus.DataPropertyName] = RoomBookingStatus.Deleted.ToString();
            }

            // Committing the change resets the row states. The Deleted status is then part of the
            // table's current data for the Select calls below, and no longer shows as a pending
            // edit.
            dtblResv.AcceptChanges();

            // filter_expression is reused here to hold each row's displayed status. Only rows
            // still shown as Booked or Booking stay editable, and all others are set read-only
            // with their style.
            foreach (DataGridViewRow dgvr in rdgvCKInReservedRooms.Rows)
            {
                filter_expression = dgvr.Cells[colCKInRDStatus.Index].FormattedValue.ToString();
                if (filter_expression != RoomBookingStatus.Booked.ToString() &&
                    filter_expression != RoomBookingStatus.Booking.ToString())
                {
                    SetResetReadOnlyRowWithStyle(dgvr, true);
                }
            }
        }

        // A row ticked for check-in with no room number assigned blocks the save.
        rows_found = dtblResv.Select("[Check-In] = 1 AND [Room-No] IS NULL");
        if (rows_found.Length != 0)
        {
            Msg.ShowWarning("Unassigned room cannot be checked in");
            rdgvCKInReservedRooms.Select();
            return false;
        }

        // Counts rows ticked for check-in that are neither Deleted nor already CheckedIn. These
        // are the new check-ins to save.
        filter_expression = String.Format("[Check-In] = 1 AND Status <> '{0}' AND Status <> '{1}'",
                                            RoomBookingStatus.Deleted.ToString(), RoomBookingStatus.CheckedIn.ToString());
        rows_found = dtblResv.Select(filter_expression);
        int roomCount_SaveCheckIn = rows_found.Length;

        // Counts stored rows (ID not null) that are ticked and already CheckedIn, meaning their
        // details will only be updated.
        filter_expression = String.Format("ID IS NOT NULL AND [Check-In] = 1 AND Status = '{0}'", RoomBookingStatus.CheckedIn.ToString());
        rows_found = dtblResv.Select(filter_expression);
        int roomCount_UpdateCheckIn = rows_found.Length;

        // Counts stored rows now marked Deleted, including rows just converted from Expired.
        // Unsaved rows (null ID) are not counted, since there is nothing stored to cancel.
        rows_found = dtblResv.Select("ID IS NOT NULL AND Status = '" + RoomBookingStatus.Deleted.ToString() + "'");
        int roomCount_Delete = rows_found.Length;

        // Counts stored rows left unticked that are neither checked in nor deleted. These are
        // shown in the question as rooms left for a later check-in.
        filter_expression = String.Format("ID IS NOT NULL AND [Check-In] = 0 AND Status <> '{0}' AND Status <> '{1}'",
                                            RoomBookingStatus.CheckedIn.ToString(), RoomBookingStatus.Deleted.ToString());
        rows_found = dtblResv.Select(filter_expression);
        int roomCount_SkipCheckIn = rows_found.Length;

        String msg_SkipCheckIn = "";
        String msg_UpdateCheckIn = "";
        if (roomCount_UpdateCheckIn > 0)
        {
            msg_UpdateCheckIn = " and update details for " + roomCount_UpdateCheckIn + " checked-in room";
        }

        if (roomCount_SkipCheckIn > 0)
        {
            msg_SkipCheckIn = " and leave " + roomCount_SkipCheckIn + " room to check-in later";
        }

        // With nothing to save, update or cancel, the save is refused, even if some rooms are only
        // being left for later.
        if (roomCount_Delete == 0 && roomCount_SaveCheckIn == 0 && roomCount_UpdateCheckIn == 0)
        {
            Msg.ShowWarning("No Room selected to Check-In or no room marked to delete or update");
            rdgvCKInReservedRooms.Select();
            return false;
        }
        else if (roomCount_Delete == 0 && roomCount_SaveCheckIn > 0)
        {
            return Msg.AskQuestion("Are you sure to save the Check-In details for " + roomCount_SaveCheckIn + " room" + msg_UpdateCheckIn + msg_SkipCheckIn + "?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
        else if (roomCount_Delete == 0 && roomCount_SaveCheckIn == 0 && roomCount_UpdateCheckIn > 0)
        {
            return Msg.AskQuestion("Are you sure to update the Checked-In details for " + roomCount_UpdateCheckIn + " room" + msg_SkipCheckIn + "?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
        else if (roomCount_Delete > 0 && roomCount_SaveCheckIn == 0)
        {
            return Msg.AskQuestion("Are you sure to cancel reservation details for " + roomCount_Delete + " room" + msg_UpdateCheckIn + msg_SkipCheckIn + "?\r\n\r\nNB: If the reservation does not contain any room after cancel \r\nit will also be deleted along with the guest details", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
        else
        {
            return Msg.AskQuestion("Are you sure to cancel reservation details for " + roomCount_Delete + " room and \r\nCheck-In " + roomCount_SaveCheckIn + " room" + msg_SkipCheckIn + "?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
    }

    /// <summary>
    /// Returns true when a reservation is loaded and at least one room is ticked for check-out.
    /// Every grid row's check-out time must also be no earlier than its check-in time, there must
    /// be no unbilled restobar orders for the ticked rooms, and the user must answer Yes.
    /// </summary>
    bool ValidateCheckOutSave()
    {
        String sResvNo = txtCKOutLoadedResvNo.Text;
        if (sResvNo.Length == 0)
        {
            Msg.ShowWarning("No reservation selected to Check-Out");
            txtCKOutResvSearch.Select();
            return false;
        }

        DataTable dtblSaleRoom = rdgvCKOutReservedRooms.DataSource as DataTable;
        if (dtblSaleRoom == null || dtblSaleRoom.Rows.Count == 0)
        {
            Msg.ShowWarning("No room found to Check-Out");
            return false;
        }

        // rows_found keeps the ticked rows, and the restobar check below runs only over these
        // rooms.
        DataRow[] rows_found = dtblSaleRoom.Select("[Check-Out] = 1");
        if (rows_found.Length == 0)
        {
            Msg.ShowWarning("Atleast one room must be selected to Check-Out");
            rdgvCKOutReservedRooms.Select();
            return false;
        }

        // Every grid row is checked, ticked or not. Equal check-in and check-out times pass, and
        // only a check-out strictly earlier than the check-in is rejected.
        for (Int32 i = 0; i < rdgvCKOutReservedRooms.RowCount; i++)
        {
            DateTime dtCheckIn = Convert.ToDateTime(rdgvCKOutReservedRooms[colCKOutCheckInDateTime.Index, i].Value);
            DateTime dtCheckOut = Convert.ToDateTime(rdgvCKOutReservedRooms[colCKOutCheckOutDateTime.Index, i].Value);
            if (dtCheckOut < dtCheckIn)
            {
                Msg.ShowWarning("Check-Out date time cannot be earlier than Check-In date time");
                rdgvCKOutReservedRooms[colCKOutCheckOutDateTime.Index, i].Selected = true;
                rdgvCKOutReservedRooms.Select();
                return false;
            }
        }


        //:::::::::::::::: Restobar Check :::::::::::::::://

        if (CachedCompanySetting.Default.IsRestobarModuleEnabled)
        {
            var dbh = default(DBH);
            try
            {
                dbh = new DBH("WELMERIO Connection", true);
                var sql = new StringBuilder();
                sql.AppendLine("SELECT COUNT(*)");
                sql.AppendLine("FROM KOT");
                sql.AppendLine("WHERE iSaleDocID IS NULL");
                sql.AppendLine("  AND vTableRef = @vTableRef");
                var sCommand = sql.ToString();

                // One command and one parameter are prepared once, and only the parameter value
                // changes for each room. This keeps the single connection opened through DBH for
                // the whole loop.
                var comm = new SqlCommand(sCommand);
                comm.Connection = dbh.GetConnection();
                comm.Parameters.Add("@vTableRef", SqlDbType.NVarChar, 30);
                foreach (DataRow row in rows_found)
                {
                    Int64 iRoomNo = Convert.ToInt64(row["Room-No"]);
                    // sCommand is reused to hold the table reference built from the room number
                    // and reservation number. That reference is how KOT rows are tied to a
                    // front-desk room.
                    sCommand = FrontDeskShared.GetTableRefForFrontDeskSupport(iRoomNo, sResvNo);
                    comm.Parameters["@vTableRef"].Value = sCommand;

                    // ExecuteScalar returns the COUNT(*) of KOT rows not yet linked to a sale
                    // document. A count above zero for the first affected room stops the
                    // check-out.
                    var val = comm.ExecuteScalar();
                    if (MyCore.GetInt(val) > 0)
                    {
                        // The SQL builder is cleared and reused to compose the warning text that
                        // names the count, the room and the reservation.
                        sql.Length = 0;
                        sql.AppendFormat("{0} unbilled KOT/BOT found for the Room No. {1}  \r\n", val, iRoomNo);
                        sql.AppendFormat("with the Reservation No. {0} \r\n", sResvNo);
                        sql.AppendLine("");
                        sql.AppendLine("The guest cannot check-out until the KOT/BOT are finalized.");

                        sCommand = sql.ToString();
                        Msg.ShowWarning(sCommand);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                return false;
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.CloseConnection();
                }
            }
        }


        // Reached only when all the above checks pass. As in the other validators, Cancel and No
        // both give false.
        return Msg.AskQuestion("Are you sure to save the Check-Out details?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
    }

    /// <summary>
    /// Returns true when a reservation is loaded, the date is outside any locked period, the cash
    /// book, cash flow and party ledger are selected, the amount is positive and the user answers
    /// Yes.
    /// </summary>
    bool ValidateCashBookSave()
    {
        if (txtCBLoadedResvNo.Text.Length == 0)
        {
            Msg.ShowWarning("No reservation selected to perform cash book transaction");
            txtCBLoadedResvNo.Select();
            return false;
        }

        // The lock-period label is shown or hidden on every call, so it hides again once the user
        // picks an unlocked date.
        var lock_period = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpCBTranDate.Value);
        lblTranPeriodLockMsg.Visible = lock_period;
        if (lock_period)
        {
            Msg.ShowWarning("Transaction date is in lock period");
            return false;
        }

        if (cmbCBCashBookLedger.SelectedIndex < 0)
        {
            Msg.ShowWarning("Cash Book ledger must be selected");
            cmbCBCashBookLedger.Select();
            return false;
        }

        if (cmbCBCashFlow.SelectedIndex < 0)
        {
            Msg.ShowWarning("Cash flow must be selected");
            cmbCBCashFlow.Select();
            return false;
        }

        if (cmbCBPartyLedger.SelectedIndex < 0)
        {
            Msg.ShowWarning("Party ledger must be selected");
            cmbCBPartyLedger.Select();
            return false;
        }

        // Zero and negative amounts are both rejected, so the direction of cash movement has to
        // come from the cash-flow selection.
        if (numCBAmount.Value <= 0)
        {
            Msg.ShowWarning("Transaction amount cannot be zero or negative");
            numCBAmount.Select();
            return false;
        }

        return Msg.AskQuestion("Are you sure to save the Cash Book transaction?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
    }

    /// <summary>
    /// Builds the sale document for the guest's room rent, or returns null when any check fails,
    /// the user declines or an exception occurs. The user confirms before the document is
    /// assembled, so a later failure such as a locked date or missing tariff details still returns
    /// null after a Yes.
    /// </summary>
    TranDocData ValidateBillingSave()
    {
        StringBuilder data = new StringBuilder();
        try
        {
            Int64 iPartyLedgerID;

            if (txtBSLoadedResvNo.Text.Length == 0)
            {
                Msg.ShowWarning("No reservation selected to save bill transaction");
                txtBSLoadedResvNo.Select();
                return null;
            }

            String sPartyLedgerIDMapping = lblBSPartyLedgerID.Text;

            iPartyLedgerID = 0;
            // The party ledger ID is read from the label text by dropping its first two and last
            // two characters and parsing what remains. For a 7-character text, characters 3 to 5
            // are parsed. Text shorter than 5 characters leaves the ID at 0, which is rejected
            // below.
            if (sPartyLedgerIDMapping.Length >= 5)
            {
                sPartyLedgerIDMapping = sPartyLedgerIDMapping.Substring(2);
                sPartyLedgerIDMapping = sPartyLedgerIDMapping.Substring(0, sPartyLedgerIDMapping.Length - 2);
                iPartyLedgerID = MyCore.GetLong(sPartyLedgerIDMapping);
            }

            if (iPartyLedgerID <= 0)
            {
                Msg.ShowError("Guest ledger is not found or initialized");
                txtBSPartyLedger.Select();
                return null;
            }

            if (rdgvBSRoomRent.RowCount == 0)
            {
                Msg.ShowError("No room information found to bill");
                return null;
            }

            if (Msg.AskQuestion("Are you sure to generate bill for the guest?", MessageBoxButtons.YesNoCancel,
                MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return null;
            }


            //:::::::::::::::::::: preparing transaction object ::::::::::::::::::::::::::::::

            long _iTransactionID, _iPlaceOfSupplyID;
            _iTransactionID = _iPlaceOfSupplyID = 0;

            // The bill date is checked against the transaction lock period only after the
            // confirmation question has been answered.
            if (CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpBSBillDate.Value))
            {
                Msg.ShowWarning("Transaction date in Locked Period\r\n\r\nDocument cannot be saved without a valid date");
                dtpBSBillDate.Focus();
                return null;
            }

            string sRefPrefix = "FD-";

            object iShippingLocationID, iShippingAddressBookID;
            // A default store location of zero or less is stored as a database null shipping
            // location.
            if (FrontDeskSettings.Default.DefaultStoreLocationID > 0)
            {
                iShippingLocationID = FrontDeskSettings.Default.DefaultStoreLocationID;
            }
            else
            {
                iShippingLocationID = System.DBNull.Value;
            }
            iShippingAddressBookID = System.DBNull.Value;

            object iRefDocID = System.DBNull.Value;
            object dDispatchDate = System.DBNull.Value;
            object sDispatchOrder = System.DBNull.Value;

            Int32 iRowCount = rdgvBSRoomRent.RowCount;
            List<ProductGridRowData> pd_collec = new List<ProductGridRowData>(iRowCount);

            Dictionary<String, Double> discTaxLedDict = new Dictionary<String, Double>();
            Dictionary<String, Double> taxLedDict = new Dictionary<String, Double>();

            double dProductValueForCrCalc, dDiscountForCrCalc, dTaxForCrCalc;
            dProductValueForCrCalc = dDiscountForCrCalc = dTaxForCrCalc = 0;
            Int32 iSerialNo = 0;
            // Each grid row stands for a room, and its tax-cell Tag carries that room's per-day
            // tariff details. Each day becomes one product line with quantity 1, so a room with 3
            // days and another with 2 days give 5 lines numbered 1 to 5.
            for (int i = 0; i < iRowCount; i++)
            {
                DailyRoomRentDetails rd = rdgvBSRoomRent[colBSRRTax.Index, i].Tag as DailyRoomRentDetails;
                if (rd == null)
                {
                    Msg.ShowWarning("Daily room rent details structure missing");
                    return null;
                }

                for (int j = 0; j < rd.RowCount; j++)
                {
                    double
                        dProductValue = 0,
                        dQuantity = 1,
                        dRate = rd.GetProductValue(j),
                        dMRP = dRate,
                        dDiscount = rd.GetDiscountValue(j),
                        dTaxable = rd.GetTaxableValue(j),
                        dTaxPercent = rd.GetTaxPercent(j),
                        dTax = rd.GetTaxValue(j),
                        dNet = rd.GetNetValue(j);

                    // dProductValue starts at 0 for every day, so each line's product value equals
                    // that day's rate. The three document-level totals add up across all days of
                    // all rooms.
                    dProductValue = dProductValue + dRate;
                    dProductValueForCrCalc = dProductValueForCrCalc + dRate;
                    dDiscountForCrCalc = dDiscountForCrCalc + dDiscount;
                    dTaxForCrCalc = dTaxForCrCalc + dTax;

                    ProductGridRowData pd = new ProductGridRowData();
                    pd.iSL = ++iSerialNo;
                    // Every line uses the same mapped room-rent product, store location and unit.
                    // The line is marked non-batchable and non-stockable, so no batch or stock
                    // details are attached.
                    pd.iLocationID = FrontDeskSettings.Default.DefaultStoreLocationID;
                    pd.iProductID = FrontDeskSettings.Default.MappedRoomRentToProductID;
                    pd.bolBatchableProduct = false;
                    pd.bolStockableProduct = false;
                    pd.dMRP = dMRP;
                    pd.iMainUnitID = _iUnitIDForMappedProduct;
                    pd.dMainUnitConvFactor = 1;
                    pd.dItemUnitConvFactor = 1;
                    pd.dMainQuantityValue = dQuantity;
                    pd.pbt = null;
                    pd.dAdjustmentValue = 0;
                    pd.iAdjustmentUnitID = pd.iMainUnitID;
                    pd.dAdjustmentUnitConvFactor = pd.dMainUnitConvFactor;
                    pd.dRate = dRate;
                    pd.dProductValue = dProductValue;
                    // Discount rows are merged by a "percent¶ledger" key, so equal discounts
                    // posted to the same ledger end up as a single summary row.
                    if (dDiscount > 0)
                    {
                        pd.dDiscount = dDiscount;
                        LIDataCollection lidcDiscount = new LIDataCollection(new List<LIDataRow>(), 0, dProductValue, 0);
                        lidcDiscount.LIDataList.Add(new LIDataRow(1, 0, dDiscount, 0, "Product Value"));
                        pd.lidcDicount = lidcDiscount;

                        String sKey = lidcDiscount.LIDataList[0].Percent.ToString() + "¶" + lidcDiscount.LIDataList[0].LedgerID.ToString();
                        if (discTaxLedDict.ContainsKey(sKey))
                        {
                            discTaxLedDict[sKey] += lidcDiscount.LIDataList[0].Amount;
                        }
                        else
                        {
                            discTaxLedDict.Add(sKey, lidcDiscount.LIDataList[0].Amount);
                        }
                    }
                    else
                    {
                        pd.dDiscount = 0;
                        pd.lidcDicount = new LIDataCollection(new List<LIDataRow>(), 0, dProductValue, 0);
                    }

                    // With GST on and a positive tax, the tax is split equally between the CGST
                    // and SGST ledgers, with percent and amount each rounded to 2 decimals. For
                    // example, 12% tax of 120 gives 6% and 60 on each ledger. Otherwise the line
                    // keeps its taxable value but carries no tax rows.
                    if (CachedCompanySetting.Default.IsGSTEnabled && dTax > 0)
                    {
                        pd.dTaxable = dTaxable;
                        pd.dTax = dTax;

                        LIDataCollection lidcTax = new LIDataCollection(new List<LIDataRow>(), dTax, dProductValue, dTaxable, 0, 0);
                        Double percent = Math.Round(dTaxPercent / 2, 2);
                        Double amount = Math.Round(dTax / 2, 2);
                        lidcTax.LIDataList.Add(new LIDataRow(1, percent, amount, CachedCompanySetting.Default.CGSTOutputTypeID, CachedCompanySetting.Default.CGSTLedgerID, "Taxable Value"));
                        lidcTax.LIDataList.Add(new LIDataRow(2, percent, amount, CachedCompanySetting.Default.SGSTOutputTypeID, CachedCompanySetting.Default.SGSTLedgerID, "Taxable Value"));
                        pd.lidcTax = lidcTax;

                        // Each half is added to taxLedDict under its own "percent¶ledger" key.
                        // Days of all rooms that share a rate and ledger are therefore summed into
                        // one tax row.
                        for (int k = 0; k < lidcTax.LIDataList.Count; k++)
                        {
                            String sKey = lidcTax.LIDataList[k].Percent.ToString() + "¶" + lidcTax.LIDataList[k].LedgerID.ToString();
                            if (taxLedDict.ContainsKey(sKey))
                            {
                                taxLedDict[sKey] += lidcTax.LIDataList[k].Amount;
                            }
                            else
                            {
                                taxLedDict.Add(sKey, lidcTax.LIDataList[k].Amount);
                            }
                        }
                    }
                    else
                    {
                        pd.dTaxable = dTaxable;
                        pd.dTax = 0;
                        pd.lidcTax = new LIDataCollection(new List<LIDataRow>(), 0, dProductValue, dTaxable, 0, 0);
                    }

                    pd.dNet = dNet;

                    // The line description is rebuilt for each day: the day as dd-MM-yyyy, then
                    // the room number, then the room name in parentheses only when it differs from
                    // the number, then any extra-person tariff with two decimals.
                    data.Length = 0;
                    data.Append(rd.GetDateValue(j).ToString("dd-MM-yyyy"));
                    data.Append(", Room No. ");
                    data.Append(rdgvBSRoomRent[colBSRRRoomNo.Index, i].FormattedValue);
                    if (rdgvBSRoomRent[colBSRRRoomNo.Index, i].FormattedValue.ToString() != rdgvBSRoomRent[colBSRRRoomName.Index, i].FormattedValue.ToString())
                    {
                        data.AppendFormat(" ({0})", rdgvBSRoomRent[colBSRRRoomName.Index, i].FormattedValue);
                    }
                    Double extra_person_charge = rd.GetExtraPersonTariff(j);
                    if (extra_person_charge > 0)
                    {
                        data.AppendFormat(", Extra Person @{0}", extra_person_charge.ToString("0.00"));
                    }

                    pd.sDescription = data.ToString();
                    pd.iAgentID = 0;
                    pd.iLedgerID = FrontDeskSettings.Default.DefaultSaleLedgerID;
                    pd_collec.Add(pd);
                }
            }


            //::::::::::::::::::::: create disc tax grid data collection :::::::::::::::::::::::::

            iRowCount = discTaxLedDict.Count + taxLedDict.Count;
            List<DiscTaxGridData> dtax_data_coll;
            // Discount rows are listed first with '-' and tax rows after with '+', and the serial
            // number runs on across both. The key is split on ¶ to recover the percent and the
            // ledger ID, and the summed amount is rounded to 2 decimals.
            if (iRowCount == 0)
            {
                dtax_data_coll = new List<DiscTaxGridData>();
            }
            else
            {
                dtax_data_coll = new List<DiscTaxGridData>(iRowCount);
                DiscTaxGridData item;
                var separator = new char[] { '¶' };
                iSerialNo = 0;
                String[] splitted;

                foreach (var key in discTaxLedDict.Keys)
                {
                    splitted = key.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    item = new DiscTaxGridData();
                    item.SL = ++iSerialNo;
                    // The percent is parsed back from its own ToString output, so both steps use
                    // the same current culture format.
                    item.Percent = Convert.ToDouble(splitted[0]);
                    item.PlusMinus = '-';
                    item.Amount = Math.Round(discTaxLedDict[key], 2);
                    item.LedgerID = Convert.ToInt64(splitted[1]);
                    item.Description = "";
                    dtax_data_coll.Add(item);
                }

                foreach (var key in taxLedDict.Keys)
                {
                    splitted = key.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    item = new DiscTaxGridData();
                    item.SL = ++iSerialNo;
                    item.Percent = Convert.ToDouble(splitted[0]);
                    item.PlusMinus = '+';
                    item.Amount = Math.Round(taxLedDict[key], 2);
                    item.LedgerID = Convert.ToInt64(splitted[1]);
                    item.Description = "";
                    dtax_data_coll.Add(item);
                }
            }


            //::::::::::::::::::::: create term grid data collection :::::::::::::::::::::::::
            double dAutoRoundOff = 0.0;
            TermGridData objTermGridData = null;
            dAutoRoundOff = 0;
            Int64 iAutoRoundOffLedgerID = 0;
            if (dAutoRoundOff != 0.0)
            {
                dAutoRoundOff += dAutoRoundOff;
                objTermGridData = new TermGridData();
                objTermGridData.SL = 1;
                objTermGridData.Percent = 0;
                objTermGridData.Amount = Math.Round(dAutoRoundOff, 2);
                objTermGridData.LedgerID = iAutoRoundOffLedgerID;
                objTermGridData.Description = "Auto Round Off";
            }

            // When there is no round-off term, an empty term list is passed rather than null.
            List<TermGridData> term_grid_coll;
            if (objTermGridData == null)
            {
                term_grid_coll = new List<TermGridData>();
            }
            else
            {
                term_grid_coll = new List<TermGridData>(1);
                term_grid_coll.Add(objTermGridData);
            }

            // The net total is parsed from the label text, not recomputed from the lines. A
            // negative or zero net needs one more explicit Yes.
            double dNetTotal = Convert.ToDouble(lblBSNetTotalAmount.Text);
            dNetTotal += dAutoRoundOff;
            if (dNetTotal < 0)
            {
                if (DialogResult.Yes != Msg.AskQuestion("Net bill amount become negative\n\nAre you sure to proceed?"))
                {
                    return null;
                }
            }
            else if (dNetTotal == 0)
            {
                if (DialogResult.Yes != Msg.AskQuestion("Net bill amount become zero\n\nAre you sure to proceed?"))
                {
                    return null;
                }
            }

            String sPlaceOfSupply = string.Empty;
            string sTaxablePersonType = string.Empty;
            bool bIsSEZ = false;
            // With GST on, the bill is marked as a B2C, intra-state, non-SEZ supply, which matches
            // the CGST/SGST split above. Without GST these values stay empty and false.
            if (CachedCompanySetting.Default.IsGSTEnabled)
            {
                sTaxablePersonType = "B2C";
                sPlaceOfSupply = "Intra-State";
                bIsSEZ = false;
            }

            // The document is created as a Sale in add mode, with the bill date passed for both
            // date arguments, the "FD-" reference prefix, the built line, discount-tax and term
            // collections, and the current user's ID.
            var frmt = new TranDocData(null, _iTransactionID, _iPlaceOfSupplyID, FrontDeskSettings.Default.DefaultSaleLedgerID,
                                        iPartyLedgerID, DocumentType.Sale, FormMode.AddRecord,
                                        dtpBSBillDate.Value, dtpBSBillDate.Value, "", "FrontDesk transaction",
                                        sRefPrefix, null, System.DBNull.Value,
                                        iShippingLocationID, iShippingAddressBookID, null, System.DBNull.Value,
                                        iRefDocID, dDispatchDate, sDispatchOrder,
                                        dProductValueForCrCalc, dDiscountForCrCalc,
                                        dTaxForCrCalc, dAutoRoundOff, dNetTotal,
                                        false, false, 0,
                                        0, 0, 0,
                                        true, false, pd_collec,
                                        dtax_data_coll, term_grid_coll,
                                        null, _upCurrentUser.UserID, sTaxablePersonType, sPlaceOfSupply, bIsSEZ, false);
            frmt.IsSaleDocInCashBank = false;
            return frmt;
        }
        catch (Exception ex)
        {
            Msg.ShowError(ex.Message);
            data.Length = 0;
            data.Append(ex.Message);
            if (ex.InnerException != null)
            {
                data.AppendLine();
                data.AppendLine(ex.InnerException.Message);
            }
            _logHandler.LogEvent(data.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                        MethodBase.GetCurrentMethod().DeclaringType.Name);
            return null;
        }
    }

    #endregion // Transaction Related Private methods
}
}
