/*
 * Resets the front desk form's cash book, billing, settlement, reservation guest and check-in
 * guest controls to their starting values, and loads the lookup lists and settings those controls
 * depend on. The full resets call narrower ones: the cash book reset calls
 * ParticalResetCashBookFormOnSave, and the billing and settlement resets call their loaded-data
 * resets. InitSettingFromWELMERIODataBase fills _sDefaultProvinceName, which the guest resets then
 * apply. ValidateVersionWithSettings fills _myiDefaultCashBookLedger and _iUnitIDForMappedProduct,
 * or throws on the first missing setting. New reservation and GRC numbers are built from the
 * current clock plus random characters. ValidateReservationSave checks the reservation fields in
 * order and stops at the first failure.
 */
namespace WELMERIO.Module.FrontDesk
{
    using WELMERIO.Core.DocTran;
    using WELMERIO.Core.RUtil;
    using WELMERIO.Core.SettingProvider;
    using WELMERIO.Core.Util;
    using WELMERIO.Core.Util.Forms;
    using WELMERIO.Shared.SQLClient;
    using WELMERIO.Controls.Custom;
    using WELMERIO.Controls.Extended;
    using WELMERIO.Data.Structure;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    public partial class FrontDeskTransaction : FormExtended
    {
        private void ResetCashBookForm()
        {
            // Value is set before the bounds are changed, because a WinForms DateTimePicker throws
            // when Value is assigned outside its current MinDate to MaxDate range. The min and max
            // then limit manual picks to the financial year from the cached company setting.
            dtpCBTranDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
            dtpCBTranDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear( );
            dtpCBTranDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear( );

            txtCBResvSearch.Text = "";
            txtCBLoadedResvNo.Text = "";
            // Selects the ledger entry matching the configured default cash book ledger ID. This
            // must run before SetAvailabilityCashBookBankDetailsControls, which reads the selected
            // item.
            cmbCBCashBookLedger.SelectedIndex = MyItem.GetIndexOf(cmbCBCashBookLedger, FrontDeskSettings.Default.DefaultCashBookLedgerID);
            cmbCBCashFlow.Text = "Receive";
            cmbCBPartyLedger.Items.Clear();
            // Clears only the amount, cheque and description fields. The date, ledger and
            // reservation fields above keep the values just set.
            ParticalResetCashBookFormOnSave();
            rdgvCBReservationSearch.DataSource = null;
            rdgvCBAvailableTran.DataSource = null;
            // Shows or hides the cheque fields to match the ledger just selected, so a bank ledger
            // brings up the cheque date, number and bank inputs.
            SetAvailabilityCashBookBankDetailsControls();
        }

        private void ParticalResetCashBookFormOnSave()
        {
            numCBAmount.Text = "0.00";
            // The cheque date is reset even while the cheque fields are hidden, so it holds today
            // if a bank ledger is chosen later.
            dtpCBCHDate.Value = DateTime.Today;
            txtCBCHNumber.Text = "";
            txtCBBank.Text = "";
            txtCBDescription.Text = "";
        }

        private void ResetBillingForm()
        {
            txtBSResvSearch.Text = "";
            txtBSLoadedResvNo.Text = "";
            txtBSPartyLedger.Text = "";
            // "[ * ]" marks that no party ledger ID is loaded yet.
            lblBSPartyLedgerID.Text = "[ * ]";
            rdgvBSReservationSearch.DataSource = null;
            // Also resets the bill date bounds, the room rent grid and the net total, which hold
            // the data of a loaded reservation.
            ResetBillingLoadedDataControl();
        }

        private void ResetBillingLoadedDataControl()
        {
            dtpBSBillDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
            dtpBSBillDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear( );
            dtpBSBillDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear( );
            rdgvBSRoomRent.DataSource = null;
            lblBSNetTotalAmount.Text = "0.00";
        }

        private void ResetSettlementForm()
        {
            txtSMResvSearch.Text = "";
            txtSMLoadedResvNo.Text = "";
            txtSMPartyLedger.Text = "";
            lblSMPartyLedgerID.Text = "[ * ]";
            rdgvSMReservationSearch.DataSource = null;
            ResetSettlementLoadedDataControl();
        }

        private void ResetSettlementLoadedDataControl()
        {
            dtpSMSettlementDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
            dtpSMSettlementDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear( );
            dtpSMSettlementDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear( );
            rdgvSMBills.DataSource = null;
            rdgvSMOtherTran.DataSource = null;
            // Writing cell [0, 0] after Rows.Clear needs a row to still exist, such as the grid's
            // new-row placeholder. The first tender cell then starts at "1".
            rdgvSMTender.Rows.Clear();
            rdgvSMTender[0, 0].Value = "1";
            lblNetSettlementAmount.Text = "0.00";
        }

        private void SetAvailabilityCashBookBankDetailsControls()
        {
            // The as-cast gives null when nothing is selected or the item is not a MyItem. In that
            // case bAvailable stays false and all cheque controls are disabled and hidden.
            MyItem selectedItem = cmbCBCashBookLedger.SelectedItem as MyItem;
            bool bAvailable = false;
            if (selectedItem != null)
            {
                // Exact, case-sensitive match on the item's "Nature" value. A ledger with any
                // other nature, such as 'Cash in Hand', hides the cheque fields.
                bAvailable = selectedItem.GetDicStringValue("Nature") == "Cash at Bank";
            }
            dtpCBCHDate.Enabled = bAvailable;
            txtCBCHNumber.Enabled = bAvailable;
            txtCBBank.Enabled = bAvailable;
            dtpCBCHDate.Visible = bAvailable;
            txtCBCHNumber.Visible = bAvailable;
            txtCBBank.Visible = bAvailable;
            lblCBCHDate.Visible = bAvailable;
            lblCBCHNumber.Visible = bAvailable;
            lblCBBank.Visible = bAvailable;
        }

        private void PopulateIndianProvinces(ComboBox cmbProvince)
        {
            // The Tag caches which list is loaded. A combo that already has items and is tagged
            // "India" is left as is, so repeated resets skip reloading. An empty combo, or one
            // with any other tag, is cleared and refilled.
            if (cmbProvince.Items.Count > 0)
            {
                if (cmbProvince.Tag != null && cmbProvince.Tag.ToString( ) == "India")
                {
                    return;
                }
            }
            cmbProvince.Items.Clear();
            foreach (string sProvince in FrontDesk.Properties.Settings.Default.IndianProvinces)
            {
                cmbProvince.Items.Add(sProvince);
            }
            cmbProvince.Tag = "India";
        }

        private string GetNewReservationNo()
        {
            // The number is "R", then 14 digits of day, month, four-digit year and 24-hour time to
            // the second, then a random suffix. Two numbers made in the same second differ only in
            // the suffix.
            StringBuilder sbNewNo = new StringBuilder("R");
            sbNewNo.Append(DateTime.Now.ToString("ddMMyyyyHHmmss"));
            sbNewNo.Append(RUtility.GetRandomNumberString(5));
            return sbNewNo.ToString();
        }

        private string GetNewGRCNo()
        {
            StringBuilder sbNewNo = new StringBuilder();
            // The GRC is five random letters, a six-digit day-month-two-digit-year stamp, then
            // four random digits.
            sbNewNo.Append(RUtility.GetRandomAlphaString(5));
            sbNewNo.Append(DateTime.Now.ToString("ddMMyy"));
            sbNewNo.Append(RUtility.GetRandomNumberString(4));
            return sbNewNo.ToString();
        }

        private void ResetReservationGuestDetails( )
        {
            lblResvGuestID.Text = "";
            // Each reset issues a fresh GRC and makes it editable again.
            txtResvGuestGRCNo.Text = GetNewGRCNo( );
            txtResvGuestGRCNo.ReadOnly = false;
            txtResvGuestSalutation.Text = "";
            txtResvGuestName.Text = "";
            cmbResvGuestGender.Text = "Male";
            // Fixed starting birth date. ValidateReservationSave later checks it against the
            // minimum guest age.
            dtpResvGuestDOB.Value = new DateTime( 1980, 1, 1 );
            cmbResvGuestMaritalState.Text = "Single";
            txtResvGuestContact1.Text = "";
            txtResvGuestContact2.Text = "";
            txtResvGuestEmail.Text = "";
            txtResvGuestAddress.Text = "";
            txtResvGuestCity.Text = "";
            txtResvGuestPIN.Text = "";
            txtResvGuestCountry.Text = "India";
            // The province list is filled before its Text is set, so the default province name can
            // match a list item.
            PopulateIndianProvinces( cmbResvGuestProvince );
            // _sDefaultProvinceName comes from InitSettingFromWELMERIODataBase. If that lookup
            // found no name, the field keeps whatever value it already held.
            cmbResvGuestProvince.Text = _sDefaultProvinceName;

            // Clears the attached document. The link then shows "+0", and the document type and
            // number inputs are enabled again.
            _docDetailsResvLoaded.ClearLoadedDocument( );
            cmbResvGuestDocType.SelectedIndex = -1;
            txtResvGuestDocNo.Text = "";
            lnkResvGuestDoc.Text = "+0";
            cmbResvGuestDocType.Enabled = true;
            txtResvGuestDocNo.Enabled = true;
        }
        private void ResetCheckInGuestDetails( )
        {
            cmdCKInEditGuestDetails.Visible = false;

            txtCKInGuestID.Text = "";
            txtCKInGuestGRCNo.Text = "";
            txtCKInGuestSalutation.Text = "";
            txtCKInGuestFirstName.Text = "";
            txtCKInGuestLastName.Text = "";
            cmbCKInGuestGender.Text = "Male";
            // Unlike the reservation tab, the check-in birth date starts at today.
            dtpCKInGuestDOB.Value = DateTime.Today;
            cmbCKInGuestMaritalState.Text = "Single";
            txtCKInGuestContact1.Text = "";
            txtCKInGuestContact2.Text = "";
            txtCKInGuestEmail.Text = "";
            txtCKInGuestAddress.Text = "";
            txtCKInGuestCity.Text = "";
            txtCKInGuestPIN.Text = "";
            txtCKInGuestCountry.Text = "India";
            PopulateIndianProvinces( cmbCKInGuestProvince );
            cmbCKInGuestProvince.Text = _sDefaultProvinceName;

            _docDetailsCKInLoaded.ClearLoadedDocument( );
            // The link text comes from the details object after it is cleared, so the link
            // reflects the empty state rather than a fixed string.
            lnkCKInGuestDocAttachment.Text = _docDetailsCKInLoaded.ToString( );
            _guestCompanionDetailsCKInLoaded.ClearRecords( );
            lnkCKInGuestCompanionDetails.Text = _guestCompanionDetailsCKInLoaded.ToString( );
        }

        /// <summary>
        /// Looks up the name of the company's province. A null or empty result leaves the current
        /// default province name unchanged.
        /// </summary>
        private void InitSettingFromWELMERIODataBase(DBH dbhWELMERIO)
        {
            SqlCommand cmdSelect = new SqlCommand( "SELECT vProvinceName FROM Province WHERE iProvinceID = @iProvinceID" );
            cmdSelect.Parameters.AddWithValue( "@iProvinceID", CachedCompanySetting.Default.CompanyProvinceID );
            object objValue;
            dbhWELMERIO.ExecuteScalar( cmdSelect, true, out objValue );
            if ( objValue != null )
            {
                if ( objValue.ToString( ).Length > 0 )
                {
                    _sDefaultProvinceName = objValue.ToString( );
                }
            }
        }

        private void ValidateVersionWithSettings(DBH dbh)
        {
            // Only the major version is compared, so any minor version with the same major passes.
            // For example, if 2 is supported, found 2.5 passes and found 3.0 throws, and the
            // message shows both majors and the full found version.
            if (FRONTDESK_DATABASE_VERSION_MAJOR_SUPPORTED != CachedCompanySetting.Default.FrontDeskDatabaseVersion.Major)
            {
                throw new Exception("FrontDesk database version is incompitable" +
                    "\r\n\r\nRequired : " + FRONTDESK_DATABASE_VERSION_MAJOR_SUPPORTED.ToString() + " \r\nFound : " +
                    CachedCompanySetting.Default.FrontDeskDatabaseVersion.Major + "  Actual (" +
                    CachedCompanySetting.Default.FrontDeskDatabaseVersion.ToString() + ")");
            }
            // The checks run in order and throw on the first failing setting, so only one problem
            // is reported per call. Most IDs must be above 0, but the store location check below
            // accepts 0.
            if (FrontDeskSettings.Default.DefaultCashBookLedgerID <= 0)
            {
                throw new Exception("Default Cash Book Ledger is not defined" +
                    "\r\n\r\nPlease define it in FrontDesk setting");
            }
            if (FrontDeskSettings.Default.DefaultSaleLedgerID <= 0)
            {
                throw new Exception("Default Sale Ledger is not defined" +
                    "\r\n\r\nPlease define it in FrontDesk setting");
            }
            if (FrontDeskSettings.Default.DefaultStoreLocationID < 0)
            {
                throw new Exception("Default Store Locaton is not defined" +
                    "\r\n\r\nPlease define it in FrontDesk setting");
            }
            if (FrontDeskSettings.Default.MappedPartyGroupID <= 0)
            {
                throw new Exception("Party Group ID is not mapped with FrontDesk" +
                    "\r\n\r\nPlease define it in FrontDesk setting");
            }
            if (FrontDeskSettings.Default.MappedPartyCategoryID <= 0)
            {
                throw new Exception("Party Category ID is not mapped with FrontDesk" +
                    "\r\n\r\nPlease define it in FrontDesk setting");
            }
            if (FrontDeskSettings.Default.MappedRoomRentToProductID <= 0)
            {
                throw new Exception("No product ID is mapped with room rent" +
                    "\r\n\r\nPlease define it in FrontDesk setting");
            }

            // The default cash book ledger must exist in the WELMERIO database and its ledger type
            // must have the nature 'Cash in Hand' or 'Cash at Bank'; any other ledger returns no
            // row and is refused.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT GL.vLedgerName, LT.vTypeName");
            // The ledger tables are read through the three-part name [database].dbo, so the query
            // spans into the database named by WELMERIO_DATABASE_NAME.
            sb.AppendFormat("FROM [{0}].dbo.GLedger AS GL \r\n", WELMERIO_DATABASE_NAME);
            sb.AppendFormat("     INNER JOIN [{0}].dbo.LedgerType AS LT  \r\n", WELMERIO_DATABASE_NAME);
            sb.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("WHERE GL.iLedgerID = @iLedgerID");
            sb.AppendLine("      AND (LT.vLedgerNature = N'Cash in Hand'");
            sb.AppendLine("           OR LT.vLedgerNature = N'Cash at Bank');");
            string SQL = sb.ToString();
            SqlCommand cmd = new SqlCommand(SQL);
            cmd.Parameters.AddWithValue("@iLedgerID", FrontDeskSettings.Default.DefaultCashBookLedgerID);
            DataTable dtCashBook = dbh.GetInitedDataTableObject(cmd, true);
            if (dtCashBook.Rows.Count == 0)
            {
                throw new Exception("Default Cash Book Ledger is not valid" +
                    "\r\n\r\nPlease define it in FrontDesk setting");
            }
            // Only the first matching row is used. The item pairs the ledger name with the
            // configured ID, and the ledger type name is stored under "Type".
            _myiDefaultCashBookLedger = new MyItem(dtCashBook.Rows[0]["vLedgerName"].ToString(), FrontDeskSettings.Default.DefaultCashBookLedgerID);
            _myiDefaultCashBookLedger.SetDictionaryValue("Type", dtCashBook.Rows[0]["vTypeName"].ToString());
            lblCashBookLedgerValue.Text = _myiDefaultCashBookLedger.MyString;

            // Setting Length to 0 empties the builder so it can hold the next query.
            sb.Length = 0;
            sb.AppendLine("SELECT iPUnitCode");
            sb.AppendFormat("FROM [{0}].dbo.Items \r\n", WELMERIO_DATABASE_NAME);
            sb.AppendLine("WHERE iItemCode = @iItemCode");
            SQL = sb.ToString();
            // The same command is reused: its text is replaced and @iItemCode is added to the
            // existing parameter collection.
            cmd.CommandText = SQL;
            cmd.Parameters.AddWithValue("@iItemCode", FrontDeskSettings.Default.MappedRoomRentToProductID);
            _iUnitIDForMappedProduct = dbh.ExecuteScalarLong(cmd);
            // The unit code of the mapped room rent product must be at least 1. Otherwise startup
            // stops with a message.
            if (_iUnitIDForMappedProduct < 1)
            {
                throw new Exception("Mapped Product ID for Room Rent is not valid" +
                   "\r\n\r\nPlease define it in FrontDesk setting");
            }
        }

        private void RefreshMarketingAgentList(DBH dbh)
        {
            cmbResvAgent.Items.Clear();
            // "Not Applicable" with ID 0 is always the first entry, ahead of the enabled agents
            // from the query.
            cmbResvAgent.Items.Add(new MyItem("Not Applicable", 0));
            StringBuilder sb = new StringBuilder();
            // Each agent shows as "name [contact]". ORDER BY uses this alias, so the list sorts by
            // the combined text.
            sb.AppendLine("SELECT vAgentName + N' [' + vContactNo1 + N']' AS vAgent,");
            sb.AppendLine("       iMarketingAgentID AS ID");
            sb.AppendLine("FROM MarketingAgent");
            sb.AppendLine("WHERE (bolEnabled = 1)");
            sb.AppendLine("ORDER BY vAgent");
            string SQL = sb.ToString();
            DataTable dt = dbh.GetInitedDataTableObject(SQL, true);
            foreach (DataRow row in dt.Rows)
            {
                cmbResvAgent.Items.Add(new MyItem(row[0].ToString(), Convert.ToInt64(row[1])));
            }
        }

        private void RefreshRoomCategoryList(DBH dbh)
        {
            cmbResvByRoomCategory.Items.Clear();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT vRoomCategory,");
            sb.AppendLine("       iRoomCategoryID,");
            sb.AppendLine("       iAdultCapacity,");
            sb.AppendLine("       iChildCapacity");
            sb.AppendLine("FROM RoomCategory");
            sb.AppendLine("ORDER BY vRoomCategory;");
            string SQL = sb.ToString();
            DataTable dt = dbh.GetInitedDataTableObject(SQL, true);
            foreach (DataRow row in dt.Rows)
            {
                MyItem item = new MyItem(row[0].ToString(), Convert.ToInt64(row[1]));
                // Each category item carries its adult and child capacities under the "Adult" and
                // "Child" keys, as raw column values.
                item.SetDictionaryValue("Adult", row[2]);
                item.SetDictionaryValue("Child", row[3]);
                cmbResvByRoomCategory.Items.Add(item);
            }
        }

        private void RefreshChargableDayCountOnCheckOut()
        {
            // Recomputes each reserved room's chargeable days from its check-in and check-out
            // cells and the configured check-out time, and overwrites the Days cell.
            for (int rowNo = 0; rowNo < rdgvCKOutReservedRooms.RowCount; rowNo++)
            {
                DateTime checkIn = Convert.ToDateTime(rdgvCKOutReservedRooms[colCKOutCheckInDateTime.Index, rowNo].Value);
                DateTime checkOut = Convert.ToDateTime(rdgvCKOutReservedRooms[colCKOutCheckOutDateTime.Index, rowNo].Value);
                rdgvCKOutReservedRooms[colCKOutDays.Index, rowNo].Value = FrontDeskShared.GetChargableDaysCount(checkIn,
                    checkOut, FrontDeskSettings.Default.CheckOutTime);
            }
        }

        /// <summary>
        /// Each check shows a warning, moves focus to the failing control and returns false, so
        /// only the first problem is reported. When every check passes, the final question returns
        /// true only for Yes; No and Cancel both return false.
        /// </summary>
        private bool ValidateReservationSave()
        {
            if (txtResvNo.TextLength == 0)
            {
                Msg.ShowWarning("Reservation Number cannot be empty");
                txtResvNo.Select();
                return false;
            }
            if (txtResvGuestGRCNo.TextLength == 0)
            {
                Msg.ShowWarning("Guest Recognition Code (GRC) cannot be empty");
                txtResvGuestGRCNo.Select();
                return false;
            }
            if (txtResvGuestName.TextLength == 0)
            {
                Msg.ShowWarning("Guest Name cannot be empty");
                txtResvGuestName.Select();
                return false;
            }
            if (cmbResvGuestGender.SelectedIndex < 0)
            {
                Msg.ShowWarning("Guest Gender must be selected");
                cmbResvGuestGender.Select();
                return false;
            }
            // Adding the minimum age to the birth date gives the day the guest reaches that age.
            // If that day is after today, the guest is too young. For example, with a minimum of
            // 18, a guest whose 18th birthday is today passes, and one whose 18th birthday is
            // tomorrow is refused.
            if (dtpResvGuestDOB.Value.AddYears(FrontDeskSettings.Default.MinimumPrimaryGuestAge) > DateTime.Today)
            {
                Msg.ShowWarning("Guest Age must be atleast " + FrontDeskSettings.Default.MinimumPrimaryGuestAge.ToString() + " years");
                dtpResvGuestDOB.Select();
                return false;
            }
            if (cmbResvGuestMaritalState.SelectedIndex < 0)
            {
                Msg.ShowWarning("Guest Marital status must be selected");
                cmbResvGuestMaritalState.Select();
                return false;
            }
            if (txtResvGuestContact1.TextLength == 0)
            {
                Msg.ShowWarning("Guest Contact-1 cannot be empty");
                txtResvGuestContact1.Select();
                return false;
            }
            if (txtResvGuestAddress.TextLength == 0)
            {
                Msg.ShowWarning("Guest Address cannot be empty");
                txtResvGuestAddress.Select();
                return false;
            }
            if (txtResvGuestCountry.TextLength == 0)
            {
                Msg.ShowWarning("Guest Country cannot be empty");
                txtResvGuestCountry.Select();
                return false;
            }
            if (cmbResvGuestProvince.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Guest State / Province name must be specified");
                cmbResvGuestProvince.Select();
                return false;
            }
            // The room grid must be bound to a DataTable with at least one row. Any other data
            // source counts as no rooms.
            DataTable dtRoomRequired = rdgvRoomReserve.DataSource as DataTable;
            if (dtRoomRequired == null || dtRoomRequired.Rows.Count == 0)
            {
                Msg.ShowWarning("No Room description found to reserve");
                return false;
            }
            for (int rowNo = 0; rowNo < rdgvRoomReserve.RowCount; rowNo++)
            {
                DateTime dateFrom = Convert.ToDateTime(rdgvRoomReserve[colRevBookFrom.Index, rowNo].Value);
                DateTime dateUpto = Convert.ToDateTime(rdgvRoomReserve[colRevBookUpto.Index, rowNo].Value);
                // The from-date is compared with the full reservation date value, including its
                // time. A from-date equal to the reservation date passes, and an upto date equal
                // to the from-date passes.
                if (dateFrom < dtpResvDate.Value)
                {
                    Msg.ShowWarning("Booking from date cannot be earlier than reservation date");
                    rdgvRoomReserve[colRevBookFrom.Index, rowNo].Selected = true;
                    return false;
                }
                if (dateUpto < dateFrom)
                {
                    Msg.ShowWarning("Booking upto date cannot be earlier than booking from date");
                    rdgvRoomReserve[colRevBookUpto.Index, rowNo].Selected = true;
                    return false;
                }
            }
            return Msg.AskQuestion("Are you sure to save the Reservation details?", MessageBoxButtons.YesNoCancel,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
    }
}
