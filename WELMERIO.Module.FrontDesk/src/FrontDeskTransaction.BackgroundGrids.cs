/*
 * Part of the front-desk form that sets its fonts and the enabled or visible state of its panels,
 * loads grid data on BackgroundWorkers, and handles room, tender and billing rows. The refresh and
 * search methods here fill a DataInstructionParam and start their worker only when it is idle. The
 * DoWork handlers open a DBH, put a DataTable in e.Result and close the connection in a finally
 * block. The RunWorkerCompleted handlers then bind that table or log e.Error. The billing part
 * computes per-room tax and totals, keeps the tender grid's new row at the unpaid remainder, works
 * out the GST place of supply for a party, and sends bills and settlement vouchers to print or
 * preview.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        #region Form state
        private void SetPreferenceStyle()
        {
            Font fontDialog = PreferenceSetting.Default.DefaultFont;
            // Controls that do not set their own font take the form's font, so this one assignment
            // restyles most of the screen.
            this.Font = fontDialog;

            // One bold font built from the preference font serves the total and count labels and
            // the two total cell styles, so they keep the preferred family and size.
            Font fntBold = new Font(fontDialog, FontStyle.Bold);
            this.lblBSNetTotalAmount.Font = fntBold;
            this.lblNetSettlementAmount.Font = fntBold;
            this.lblResvBookRoomCount.Font = fntBold;
            this.lblCKInBookRoomCount.Font = fntBold;
            this.colBSRRTotal.DefaultCellStyle.Font = fntBold;
            this.colSMTenderAmount.DefaultCellStyle.Font = fntBold;
        }

        /// <summary>
        /// Leaves only the Escape key working (see Form_KeyDown): the whole work area is disabled.
        /// </summary>
        private void DisableFormControl()
        {
            splitCheckedInRoomAndRight.Enabled = false;
            lblTranPeriodLockMsg.Visible = false;
        }

        private void SetProgressMsg(string sMsg, bool bolShowProgress)
        {
            tsProgress.Visible = bolShowProgress;
            tslblProgress.Visible = bolShowProgress;
            tslblMsg.Text = sMsg;
            // Refresh repaints the strip at once, so the message shows even when the UI thread
            // goes straight on to other work before it pumps paint messages.
            statusStrip.Refresh();
        }

        /// <summary>
        /// With a reservation loaded the search inputs are hidden and the Change button is shown;
        /// true shows the search inputs again.
        /// </summary>
        private void SetVisibilityCheckInControls(bool bolShowSearch)
        {
            tlpCKInBookingSearch.Visible = bolShowSearch;
            rdgvCKInReservationSearch.Visible = bolShowSearch;
            cmdCKInChangeResvSelected.Visible = !bolShowSearch;
        }

        /// <summary>
        /// The guest fields of the check-in tab are read-only until the user asks to edit them;
        /// the Edit button is hidden while they are editable.
        /// </summary>
        private void EnableGuestDetailsEditAtCheckIn(bool bolEnable)
        {
            // Text boxes are locked with ReadOnly, which keeps their text selectable, while the
            // combos and the date picker have no ReadOnly property and are switched off with
            // Enabled instead.
            txtCKInGuestGRCNo.ReadOnly = !bolEnable;
            txtCKInGuestSalutation.ReadOnly = !bolEnable;
            txtCKInGuestFirstName.ReadOnly = !bolEnable;
            txtCKInGuestLastName.ReadOnly = !bolEnable;
            cmbCKInGuestGender.Enabled = bolEnable;
            dtpCKInGuestDOB.Enabled = bolEnable;
            cmbCKInGuestMaritalState.Enabled = bolEnable;
            txtCKInGuestContact1.ReadOnly = !bolEnable;
            txtCKInGuestContact2.ReadOnly = !bolEnable;
            txtCKInGuestEmail.ReadOnly = !bolEnable;
            txtCKInGuestAddress.ReadOnly = !bolEnable;
            txtCKInGuestCity.ReadOnly = !bolEnable;
            txtCKInGuestPIN.ReadOnly = !bolEnable;
            txtCKInGuestCountry.ReadOnly = !bolEnable;
            cmbCKInGuestProvince.Enabled = bolEnable;
            // Passing false locks the fields again but leaves the Edit button as it is.
            if (bolEnable)
            {
                cmdCKInEditGuestDetails.Visible = false;
            }
        }

        private void ShowColumnConfigDialog(DataGridView dgv, string sGridName)
        {
            FieldSelectionDialog.FieldData fieldData = new FieldSelectionDialog.FieldData();
            // One entry per column, in column order, so entry i of fieldData always stands for
            // column i when it is read back below.
            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                fieldData.Add(dgv.Columns[i].HeaderText, dgv.Columns[i].Visible);
            }
            // AcceptChanges marks the current ticks as the starting state before the dialog edits
            // them.
            fieldData.AcceptChanges();

            FieldSelectionDialog dialog = new FieldSelectionDialog("Configure visibility of " + sGridName + " grid columns", "Columns", "Visible", fieldData);
            // On Cancel the loop below is skipped, and every column keeps its visibility.
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The dialog edits fieldData in place, so the ticks read back by row index here are
            // the user's choices.
            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                dgv.Columns[i].Visible = fieldData.GetCheck1ValueByRowIndex(i);
            }
        }
        #endregion

        #region Background grids
        private void RefreshCheckedInRoomInfoGrid(int iDelayMS)
        {
            // A refresh asked while the previous one is still running is dropped.
            if (bgwCheckedInRoomsGrid.IsBusy)
            {
                return;
            }

            // The parameter object is reused for every refresh, so this delay stays on it until
            // the next call sets a new one.
            _paramCheckedInRoomsGrid.ThreadSleepMillSec = iDelayMS;
            bgwCheckedInRoomsGrid.RunWorkerAsync(_paramCheckedInRoomsGrid);
        }

        /// <summary>
        /// Shows the details of the guest of the selected checked-in room; with bolAnimate the
        /// guest box flashes so the change is seen.
        /// </summary>
        private void RefreshGuestDetailsGrid(bool bolAnimate)
        {
            // Besides needing a selected row, the busy check keeps the shared command parameter
            // from being rewritten while a running query may still be reading it.
            if (rdgvCheckedInRoomStatus.SelectedRows.Count == 0 || bgwGuestDetailsByRegistration.IsBusy)
            {
                return;
            }

            // Only the first selected row is used; its reservation number is read as the displayed
            // text of that cell.
            string sReservationNo = rdgvCheckedInRoomStatus.SelectedRows[0].Cells[colCIRReservationNo.Index].FormattedValue.ToString();
            _paramGuestDetailsByRegistrationGrid.SqlCmd.Parameters["@vReservationNo"].Value = sReservationNo;
            if (bolAnimate)
            {
                _awGuestDetails.Start();
            }
            bgwGuestDetailsByRegistration.RunWorkerAsync(_paramGuestDetailsByRegistrationGrid);
        }

        /// <summary>
        /// Shared worker of the grids that read the front-desk database: waits the asked delay,
        /// then runs the command of the DataInstructionParam passed as argument.
        /// </summary>
        private void bgwFrontDeskGrid_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so the sleep delays only the query and never blocks
            // the UI.
            DataInstructionParam param = (DataInstructionParam)e.Argument;
            // A delay of zero or less skips the sleep entirely.
            if (param.ThreadSleepMillSec > 0)
            {
                Thread.Sleep(param.ThreadSleepMillSec);
            }

            DBH dbh = null;
            try
            {
                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                // Any exception thrown here is not caught; BackgroundWorker hands it to
                // RunWorkerCompleted as e.Error, where the grid handlers report it.
                e.Result = dbh.GetInitedDataTableObject(param.SqlCmd, true);
            }
            finally
            {
                // The connection is closed whether the query succeeded or threw, and the null
                // check covers a DBH constructor that failed.
                if (dbh != null) dbh.CloseConnection();
            }
        }

        private void bgwCheckedInRoomsGrid_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // On failure the grid keeps its previous rows, and only the group box caption
                // shows the error.
                gbCheckedInRooms.Text = "Checked-In Rooms: Data Listing Failed!";
                _logHandler.LogException(e.Error);
                return;
            }

            rdgvCheckedInRoomStatus.DataSource = e.Result as DataTable;
            // The 12-hour stamp, for example "02:05:09 PM", shows the user how fresh the listing
            // is.
            gbCheckedInRooms.Text = "Checked-In Rooms at " + DateTime.Now.ToString("hh:mm:ss tt");
        }

        /// <summary>
        /// The procedure returns one row of guest fields; the grid shows them as field and value
        /// lines.
        /// </summary>
        private void bgwGuestDetailsByRegistration_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                gbGuestDetails.Text = "Guest Details: Data Listing Failed!";
                _logHandler.LogException(e.Error);
                return;
            }

            // Example: a result row with columns vFirstName = Asha and vCity = Pune becomes two
            // lines, ("vFirstName", "Asha") and ("vCity", "Pune"), in the column order of the
            // result.
            DataTable dtResult = e.Result as DataTable;
            DataTable dtFields = new DataTable();
            // The new columns are named after the grid columns' DataPropertyName, so the two grid
            // columns bind to them.
            dtFields.Columns.Add(colGuestInfoField.DataPropertyName, typeof(string));
            dtFields.Columns.Add(colGuestInfoValue.DataPropertyName, typeof(string));
            // Only the first result row is shown. An empty or missing result leaves an empty
            // two-column table, which clears the grid.
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                foreach (DataColumn dc in dtResult.Columns)
                {
                    // A DBNull field turns into an empty string through ToString, so missing
                    // values show as blank.
                    dtFields.Rows.Add(dc.ColumnName, dtResult.Rows[0][dc].ToString());
                }
            }
            dgvGuestDetailsByRegistration.DataSource = dtFields;
            gbGuestDetails.Text = "Guest Details";
        }

        private void bgwInfoGrid_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unlike the other listings, a failure here is only logged, without a message or
            // caption change.
            if (e.Error != null)
            {
                _logHandler.LogException(e.Error);
                return;
            }

            rdgvRoomDetailsGrid.DataSource = e.Result as DataTable;
        }

        /// <summary>
        /// Cash and bank ledgers of the accounts database, each carrying its ledger nature.
        /// </summary>
        private void bgwCashBookMainLedger_DoWork(object sender, DoWorkEventArgs e)
        {
            DBH dbh = null;
            try
            {
                dbh = new DBH("FrontDesk Cash Book Ledger", true);
                // Only ledgers whose type nature is exactly Cash in Hand or Cash at Bank are
                // listed, sorted by ledger name.
                e.Result = dbh.GetInitedDataTableObject("SELECT G.iLedgerID, G.vLedgerName, T.vLedgerNature FROM GLedger AS G INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID WHERE T.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank') ORDER BY G.vLedgerName", true);
            }
            finally
            {
                if (dbh != null) dbh.CloseConnection();
            }
        }

        private void bgwCashBookMainLedger_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // A failed load is shown to the user as well as logged, and the combo keeps
                // whatever items it had.
                Msg.ShowError(e.Error.Message);
                _logHandler.LogException(e.Error);
                return;
            }

            // The list is cleared first, so a repeated load does not duplicate ledgers.
            cmbCBCashBookLedger.Items.Clear();
            foreach (DataRow dr in ((DataTable)e.Result).Rows)
            {
                // Each item shows the ledger name and carries the ledger ID as its value.
                MyItem mi = new MyItem(dr["vLedgerName"].ToString(), Convert.ToInt64(dr["iLedgerID"]));
                // The ledger nature goes on each item under the key Nature, alongside its ID.
                mi.SetDictionaryValue("Nature", dr["vLedgerNature"].ToString());
                cmbCBCashBookLedger.Items.Add(mi);
            }
            // The front-desk setting's default cash book ledger is preselected by its ID.
            cmbCBCashBookLedger.SelectedIndex = MyItem.GetIndexOf(cmbCBCashBookLedger, FrontDeskSettings.Default.DefaultCashBookLedgerID);
            // This runs after the default ledger is selected, so it sees the final selection.
            SetAvailabilityCashBookBankDetailsControls();
        }

        /// <summary>
        /// Lists the reservations whose guest matches the search text in the chosen field (GRC
        /// No., guest name, contact No. or reservation No.; any part of it). The listing starts
        /// with the reservation number, so its grid state is 2, which offers the bill print.
        /// </summary>
        private void cmdSearchGuestDetails_Click(object sender, EventArgs e)
        {
            if (bgwSearchGuest.IsBusy)
            {
                return;
            }

            // The combo position picks one of these fixed column expressions, in the order GRC
            // No., name, contact numbers, reservation No. The two contact numbers are joined so a
            // match in either one is found.
            string[] saSearchField = { "GM.vGRCNo", "LTRIM(GM.vFirstName + N' ' + GM.vLastName)", "GM.vContactNo1 + N' ' + GM.vContactNo2", "RV.vReservationNo" };
            DataInstructionParam param = new DataInstructionParam();
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("SELECT RV.vReservationNo AS [Reservation-No],");
            sbQuery.AppendLine("   GM.vGRCNo AS [GRC-No],");
            sbQuery.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName) AS [Guest-Name],");
            sbQuery.AppendLine("   GM.vContactNo1 AS [Contact-No],");
            sbQuery.AppendLine("   RV.dteTranDate AS [Book-Date],");
            sbQuery.AppendLine("   MIN(BO.dteCheckIn) AS [Check-In],");
            sbQuery.AppendLine("   MAX(BO.dteCheckOut) AS [Check-Out],");
            sbQuery.AppendLine("   MAX(BO.dteBilled) AS [Bill-Date]");
            sbQuery.AppendLine("FROM Reservation AS RV");
            sbQuery.AppendLine("INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
            sbQuery.AppendLine("LEFT OUTER JOIN BookCheckInOut AS BO ON RV.vReservationNo = BO.vReservationNo");
            // With nothing selected (-1), Math.Max falls back to index 0, the GRC No. Only a fixed
            // expression from the array enters the SQL text; the user's text goes in as a
            // parameter.
            sbQuery.AppendLine("WHERE " + saSearchField[Math.Max(cmbGuestSearchBy.SelectedIndex, 0)] + " LIKE @vSearch");
            // Grouping collapses the one-row-per-room check-in records into one line per
            // reservation. The left join keeps reservations without room records, whose check-in,
            // check-out and bill dates stay null.
            sbQuery.AppendLine("GROUP BY RV.vReservationNo, GM.vGRCNo, GM.vSalutation, GM.vFirstName, GM.vLastName, GM.vContactNo1, RV.dteTranDate");
            sbQuery.AppendLine("ORDER BY RV.dteTranDate DESC");
            param.SqlCmd.CommandText = sbQuery.ToString();
            // The trimmed text is wrapped in % for a contains match, for example " 98 " becomes
            // "%98%"; empty text matches every row.
            param.SqlCmd.Parameters.Add("@vSearch", SqlDbType.NVarChar, 255).Value = "%" + txtSearchGuestParamValue.Text.Trim() + "%";

            dgvGuestSearchResult.DataSource = null;
            // Tag 0 marks the grid as loading. It becomes 2 only when the search succeeds, and a
            // failed search leaves it at 0 with no data.
            dgvGuestSearchResult.Tag = 0;
            bgwSearchGuest.RunWorkerAsync(param);
        }

        private void bgwSearchGuest_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Msg.ShowError(e.Error.Message);
                _logHandler.LogException(e.Error);
                return;
            }

            dgvGuestSearchResult.DataSource = e.Result as DataTable;
            dgvGuestSearchResult.Tag = 2;
        }
        #endregion


        #region Reservation and Check-In rooms
        /// <summary>
        /// Number of rooms ticked for check-in.
        /// </summary>
        private int GetRoomSelectionCountAtCheckIn()
        {
            int iCount = 0;
            foreach (DataGridViewRow dgvr in rdgvCKInReservedRooms.Rows)
            {
                // A row counts only when its check-in cell reads true through MyCore.GetBool.
                if (MyCore.GetBool(dgvr.Cells[colCKInRDCheckIn.Index].Value))
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// Room lines not saved yet are removed; saved lines are marked Deleted so the save
        /// deletes them.
        /// </summary>
        private void DeleteRoomFromReservationGrid()
        {
            DataTable dtRooms = rdgvRoomReserve.DataSource as DataTable;
            if (dtRooms == null || rdgvRoomReserve.SelectedRows.Count == 0)
            {
                return;
            }

            foreach (DataGridViewRow dgvr in rdgvRoomReserve.SelectedRows)
            {
                // The grid row is bound to a DataRowView, so this change goes straight to the
                // underlying table row.
                DataRow dr = ((DataRowView)dgvr.DataBoundItem).Row;
                // A null ID means the room line was never saved, so there is no stored record to
                // mark.
                if (dr["ID"] == DBNull.Value)
                {
                    dtRooms.Rows.Remove(dr);
                }
                else
                {
                    // The Status text is the enum name. The row stays in the table, so the save
                    // can still find it.
                    dr["Status"] = RoomBookingStatus.Deleted.ToString();
                }
            }
            // AcceptChanges marks every row as unchanged; the Deleted marker survives because it
            // is a column value, not a row state.
            dtRooms.AcceptChanges();
            // The count label shows the grid's row count after the removals.
            lblResvBookRoomCount.Text = rdgvRoomReserve.RowCount.ToString();
        }

        /// <summary>
        /// Same rule on the check-in grid; a room already checked in is kept.
        /// </summary>
        private void DeleteRoomFromCheckInGrid()
        {
            DataTable dtRooms = rdgvCKInReservedRooms.DataSource as DataTable;
            if (dtRooms == null || rdgvCKInReservedRooms.SelectedRows.Count == 0)
            {
                return;
            }

            foreach (DataGridViewRow dgvr in rdgvCKInReservedRooms.SelectedRows)
            {
                DataRow dr = ((DataRowView)dgvr.DataBoundItem).Row;
                // Rooms already checked in are skipped silently, even when selected.
                if (dr["Status"].ToString() == RoomBookingStatus.CheckedIn.ToString())
                {
                    continue;
                }
                if (dr["ID"] == DBNull.Value)
                {
                    dtRooms.Rows.Remove(dr);
                }
                else
                {
                    // The Check-In tick is cleared so a deleted room no longer counts in the
                    // selection total shown below.
                    dr["Check-In"] = false;
                    dr["Status"] = RoomBookingStatus.Deleted.ToString();
                    SetResetReadOnlyRowWithStyle(dgvr, true);
                }
            }
            dtRooms.AcceptChanges();
            // The label shows ticked rooms rather than grid rows, since rows marked Deleted stay
            // visible.
            lblCKInBookRoomCount.Text = GetRoomSelectionCountAtCheckIn().ToString();
        }
        #endregion

        #region Billing and Settlement
        /// <summary>
        /// Works out the day by day rent of one room line (see DailyRoomRentDetails), keeps it in
        /// the Tag of the tax cell for the save and shows its tax and total.
        /// </summary>
        private void SetRoomTaxAndTotalCellValue(int iRowIndex, DateTime dteBill, DBH dbhWELMERIO)
        {
            // All inputs are read from the cells' displayed values: check-in date, basic rent,
            // days, adult and child counts with their extra days and rates, and discount.
            DataGridViewRow dgvr = rdgvBSRoomRent.Rows[iRowIndex];
            DailyRoomRentDetails details = new DailyRoomRentDetails();
            // The bill date and the caller's open DBH go along as well; the caller owns that
            // connection and closes it.
            details.PopulateData(Convert.ToDateTime(dgvr.Cells[colBSRRCheckIn.Index].Value),
                MyCore.GetDecimal(dgvr.Cells[colBSRRBasic.Index].FormattedValue),
                MyCore.GetInt(dgvr.Cells[colBSRRDays.Index].FormattedValue),
                MyCore.GetInt(dgvr.Cells[colBSRRAdultCount.Index].FormattedValue),
                MyCore.GetInt(dgvr.Cells[colBSRRAdultExDays.Index].FormattedValue),
                MyCore.GetDecimal(dgvr.Cells[colBSRRAdultRate.Index].FormattedValue),
                MyCore.GetInt(dgvr.Cells[colBSRRChildCount.Index].FormattedValue),
                MyCore.GetInt(dgvr.Cells[colBSRRChildExDays.Index].FormattedValue),
                MyCore.GetDecimal(dgvr.Cells[colBSRRChildRate.Index].FormattedValue),
                MyCore.GetDecimal(dgvr.Cells[colBSRRDiscount.Index].FormattedValue),
                dteBill, dbhWELMERIO);

            // The full day-by-day breakdown is kept in the tax cell's Tag, while the cells show
            // only its tax total and overall total.
            dgvr.Cells[colBSRRTax.Index].Tag = details;
            dgvr.Cells[colBSRRTax.Index].Value = details.GetTaxTotal();
            dgvr.Cells[colBSRRTotal.Index].Value = details.GetDailyTotal();
        }

        private void SetNetTotal()
        {
            decimal mNetTotal = 0M;
            // The sum covers each grid row's displayed total; for example, 1200.5 and 800 show as
            // "2000.50".
            for (int i = 0; i < rdgvBSRoomRent.RowCount; i++)
            {
                mNetTotal += MyCore.GetDecimal(rdgvBSRoomRent[colBSRRTotal.Index, i].FormattedValue);
            }
            lblBSNetTotalAmount.Text = mNetTotal.ToString("0.00");
        }

        /// <summary>
        /// Ledgers a settlement can be tendered to; the lookup reads name, type and ID by column
        /// position (see rcmbTenderLedger_RComboBoxListSelected).
        /// </summary>
        private void LoadTenderLedger()
        {
            DBH dbh = null;
            try
            {
                // The load runs on the UI thread, so the wait cursor is shown until the finally
                // block restores it.
                Cursor.Current = Cursors.WaitCursor;
                dbh = new DBH("Load Tender Ledger", true);
                // The column order Ledger, Type, Balance, ID matters, because the lookup reads
                // these fields by position.
                DataTable dtData = dbh.GetInitedDataTableObject("SELECT Ledger, Type, Balance, ID FROM VW_CashBookLedger ORDER BY Ledger", true);
                rcmbTenderLedger.DataGridsObject.DataSource = dtData;
                DGVUtil.AlignFormatNumericColumn(rcmbTenderLedger.DataGridsObject);
                // The first column, the ledger name, fills the width that the numeric columns
                // leave.
                rcmbTenderLedger.DataGridsObject.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                // A failed load is reported and logged here instead of being thrown, and the
                // lookup keeps its old data.
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
            }
            finally
            {
                if (dbh != null) dbh.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Puts what the committed tender rows leave unpaid of the net amount into the new row.
        /// </summary>
        private void ProcessRemainingTenderAmount()
        {
            double dTendered = 0;
            // The loop stops before the last row, which is taken to be the new row that receives
            // the remainder.
            for (int i = 0; i < rdgvSMTender.RowCount - 1; i++)
            {
                dTendered += MyCore.GetDouble(rdgvSMTender[colSMTenderAmount.Index, i].FormattedValue);
            }
            // Example: net 5000.00 with tenders of 3000 and 1500.25 leaves 499.75. If more is
            // tendered than the net amount, the result is negative.
            double dRemaining = Math.Round(MyCore.GetDouble(lblNetSettlementAmount.Text) - dTendered, 2);
            rdgvSMTender[colSMTenderAmount.Index, rdgvSMTender.NewRowIndex].Value = dRemaining.ToString("0.00");
        }

        private void DeleteSelectedTenderEntry()
        {
            int iRowIndex = rdgvSMTender.CurrentCell.RowIndex;
            // The uncommitted new row cannot be removed from a DataGridView, so a delete there
            // does nothing.
            if (iRowIndex == rdgvSMTender.NewRowIndex)
            {
                return;
            }

            rdgvSMTender.Rows.RemoveAt(iRowIndex);
            // The serial numbers follow the row positions again.
            for (int i = 0; i < rdgvSMTender.RowCount; i++)
            {
                rdgvSMTender[colSMTenderSL.Index, i].Value = i + 1;
            }
            // The remainder is worked out again because the deleted amount is now unpaid.
            ProcessRemainingTenderAmount();
        }

        /// <summary>
        /// Place of supply from the party's province, then country, against the company's; a
        /// party with a GST number is B2B, an export is always B2C.
        /// </summary>
        private void InitPartyGSTInfo(long iPartyLedgerID, out string sGSTInvoiceType, out string sGSTPoS, out bool bolGSTRegisteredParty)
        {
            using (DBH dbh = new DBH(true))
            {
                SqlCommand cmd = new SqlCommand();
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT G.vGSTNo,");
                sbQuery.AppendLine("       G.iProvinceID,");
                sbQuery.AppendLine("       P.iCountryID");
                sbQuery.AppendLine("FROM GLedger AS G");
                sbQuery.AppendLine("LEFT OUTER JOIN Province AS P ON G.iProvinceID = P.iProvinceID");
                sbQuery.AppendLine("WHERE G.iLedgerID = @iLedgerID");
                cmd.CommandText = sbQuery.ToString();
                cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;

                // The query looks up a single ledger by ID; a missing ledger raises an exception,
                // and the using block still disposes the DBH.
                DataTable dtParty = dbh.GetInitedDataTableObject(cmd, true);
                if (dtParty.Rows.Count == 0) throw new Exception("No party ledger information found");
                long iProvinceID = MyCore.GetLong(dtParty.Rows[0]["iProvinceID"]);
                long iCountryID = MyCore.GetLong(dtParty.Rows[0]["iCountryID"]);
                // A party counts as registered when its GST number text is not empty. DBNull reads
                // as an empty string here, so it counts as unregistered.
                bool bolNonGSTParty = (dtParty.Rows[0]["vGSTNo"].ToString().Length == 0);

                // Province is checked before country, so a same-province party is Intra-State even
                // though its country also matches.
                if (iProvinceID == CachedCompanySetting.Default.CompanyProvinceID)
                {
                    sGSTPoS = "Intra-State";
                    sGSTInvoiceType = bolNonGSTParty ? "B2C" : "B2B";
                }
                else if (iCountryID == CachedCompanySetting.Default.CompanyCountryID)
                {
                    // Example: a party in another province of the company's country with a GST
                    // number gives Inter-State and B2B.
                    sGSTPoS = "Inter-State";
                    sGSTInvoiceType = bolNonGSTParty ? "B2C" : "B2B";
                }
                else
                {
                    // Any party outside the company's country is an Export and always B2C,
                    // whatever its GST number.
                    sGSTPoS = "Export";
                    sGSTInvoiceType = "B2C";
                }
                // Every branch assigns both out strings before this line, and the flag is set once
                // from the GST number alone.
                bolGSTRegisteredParty = !bolNonGSTParty;
            }
        }

        /// <summary>
        /// Prints (or previews) the room rent tax bill of a reservation with the bill template of
        /// the front-desk settings.
        /// </summary>
        private void PrintOrPreviewBill(string sReservationNo, int iNoOfCopy, bool bolPreviewOnly)
        {
            // Copies go to the default printer unless preview only is asked for.
            DataPrinting.PrintDisplayCrystalFrontDeskTaxBill(sReservationNo, FrontDeskSettings.Default.BillTemplateFile,
                bolPreviewOnly, iNoOfCopy, DataPrinting.GetDefaultPrinterName());
        }

        /// <summary>
        /// Prints (or previews) the settlement voucher of the guest ledger of a reservation.
        /// </summary>
        private void PrintOrPreviewSettlement(long iPartyLedgerID, string sReservationNo, int iNoOfCopy, bool bolPreviewOnly)
        {
            // The front-desk database name and the settlement template from the settings are
            // passed along with a label made of the product name, " v" and the assembly version
            // field.
            DataPrinting.PrintDisplayCrystalFrontDeskSettlementVoucher(iPartyLedgerID, sReservationNo,
                CachedCompanySetting.Default.FrontDeskDatabaseName, FrontDeskSettings.Default.SettlementTemplateFile,
                bolPreviewOnly, iNoOfCopy, DataPrinting.GetDefaultPrinterName(), Application.ProductName + " v" + _verAssemblyVersion);
        }
        #endregion
    }
}
