/*
 * Handles the front-desk form's context menus, grid events, keyboard navigation and field-leave
 * events, and most handlers pass straight on to form methods kept elsewhere in the partial class.
 * Context-menu Opening handlers hide, disable or cancel items based on the current grid selection,
 * and the matching Click handlers check the same conditions again before acting. Database work
 * opens a DBH per action and closes or disposes it before the handler returns. Several handlers
 * share form state: the guest search grid's Tag decides whether bill preview is offered, the
 * shared guest-document collection links the document link and the document-number box, and the
 * period-lock label is recalculated whenever a tab or date changes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Reflection;
using System.Drawing.Design;
using System.Diagnostics;
using System.IO.Compression;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;

using Microsoft.Win32;

using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : FormExtended
    {
        #region Room Rent & Bills
        /// <summary>
        /// Recalculates a room-rent row whenever one of its cells changes, and skips header cells,
        /// whose row or column index is -1.
        /// </summary>
        private void rdgvBSRoomRent_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Columns from Days up to, but not including, Tax are the inputs to the tax and total.
            // If SetRoomTaxAndTotalCellValue writes the Total cell, this handler runs again for
            // that column and the net total follows.
            if (e.ColumnIndex >= colBSRRDays.Index && e.ColumnIndex < colBSRRTax.Index)
            {
                // The using block disposes the connection even if the tax lookup throws.
                using (var dbh = new DBH(true))
                {
                    this.SetRoomTaxAndTotalCellValue(e.RowIndex, dtpBSBillDate.Value, dbh);
                }
            }
            else if (e.ColumnIndex == colBSRRTotal.Index)
            {
                // Changing only the Total column cannot affect the row's tax, so only the
                // grid-wide net total is recomputed.
                this.SetNetTotal();
            }
        }
        #endregion

        #region Checked-In Room Status
        private void ctxmnuCheckedInRoomStatus_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Setting Cancel stops the menu from appearing at all, so every item in it can rely on
            // exactly one selected row.
            if (rdgvCheckedInRoomStatus.RowCount == 0 || rdgvCheckedInRoomStatus.SelectedRows.Count != 1)
            {
                e.Cancel = true;
                return;
            }
        }
        private void mnuCtxCheckedInStatusShowGuestDetails_Click(object sender, EventArgs e)
        {
            this.RefreshGuestDetailsGrid(true);
        }
        private void mnuCtxCheckedInStatusGenerateEstimate_Click(object sender, EventArgs e)
        {
            try
            {
                // Repeats the menu's selection check, because the Click can still arrive after the
                // selection has changed.
                if (this.rdgvCheckedInRoomStatus.RowCount == 0 || this.rdgvCheckedInRoomStatus.SelectedRows.Count == 0)
                    return;

                string reservationNo = this.rdgvCheckedInRoomStatus.SelectedRows[0].Cells[this.colCIRReservationNo.Index].FormattedValue.ToString();
                // A null cell converts to DateTime.MinValue, which the baseline below then raises.
                // A DBNull cell throws and is logged by the catch.
                DateTime exptCheckOut = Convert.ToDateTime(this.rdgvCheckedInRoomStatus.SelectedRows[0].Cells[this.colCIRExptCheckOut.Index].Value);

                // The baseline is the earliest check-out the estimate may start from. For example,
                // if today's baseline is 12:00 and it is now 15:00, tomorrow's baseline is used,
                // and a stored expected check-out of yesterday is raised to it before the dialog
                // opens.
                DateTime checkOutTodayBaseLine = GetDateWithCheckOutTime(DateTime.Today);
                if (checkOutTodayBaseLine < DateTime.Now)
                {
                    checkOutTodayBaseLine = GetDateWithCheckOutTime(DateTime.Today.AddDays(1));
                }
                // If already crossed, make it today onward
                if (exptCheckOut < checkOutTodayBaseLine)
                    exptCheckOut = checkOutTodayBaseLine;

                DateTimeDialogBox dialog = new DateTimeDialogBox("Check-Out Date", "Enter expected Check-out date time", exptCheckOut);
                // Cancelling the date dialog ends the handler without building an estimate.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                DateTime newExptCheckOut = dialog.SelectedDateTime;
                var estimate = new BillEstimate(this._logHandler, this._upCurrentUser, reservationNo, newExptCheckOut);
                estimate.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors here are only logged, with the inner exception's message on its own line,
                // and no message box is shown to the user.
                StringBuilder msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }

                this._logHandler.LogEvent(msg.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }

        }
        private void mnuCtxCheckedInStatusColumnVisibility_Click(object sender, EventArgs e)
        {
            this.ShowColumnConfigDialog(rdgvCheckedInRoomStatus, "Checked-In Rooms");
        }
        private void mnuCtxCheckedInStatusExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.rdgvCheckedInRoomStatus);
        }
        private void mnuCtxCheckedInStatusRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the checked-in rooms grid. The argument is passed through unchanged to
            // RefreshCheckedInRoomInfoGrid.
            this.RefreshCheckedInRoomInfoGrid(0);
        }
        #endregion

        #region Room Reservation Room Details DataGrid
        private void ctxmnuResvRoomDetailsGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete is only enabled while at least one row is selected. The other items in the
            // menu stay available.
            this.mnuCtxResvGridDelRoom.Enabled = this.rdgvRoomReserve.SelectedRows.Count > 0;
        }
        private void mnuCtxResvGridDelRoom_Click(object sender, EventArgs e)
        {
            this.DeleteRoomFromReservationGrid();
        }
        private void mnuCtxResvGridExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.rdgvRoomReserve);
        }
        #endregion

        #region Check-In Room Details DataGrid
        private void ctxmnuCKInRoomDetails_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.mnuCtxCKInGridDelRoom.Enabled = this.rdgvCKInReservedRooms.SelectedRows.Count > 0;
        }
        private void mnuCtxCKInGridDelRoom_Click(object sender, EventArgs e)
        {
            this.DeleteRoomFromCheckInGrid();
        }
        private void mnuCtxCKInGridExport_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.rdgvCKInReservedRooms);
        }
        #endregion

        #region Check-Out DataGrid Events
        private void ctxmnuCKOutRooms_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling a check-out is offered only when a single cell is selected and that
            // cell's row shows the CheckedOut status text. The comparison uses the enum's name as
            // the formatted cell text.
            bool canCancelCkOut =
                rdgvCKOutReservedRooms.SelectedCells.Count == 1 &&
                rdgvCKOutReservedRooms[colCKOutStatus.Index, rdgvCKOutReservedRooms.SelectedCells[0].RowIndex].FormattedValue.ToString() == RoomBookingStatus.CheckedOut.ToString();

            // Hides the item rather than cancelling the menu, so Export stays reachable for any
            // selection.
            this.mnuCtxCKOutCancel.Visible = canCancelCkOut;
        }
        private void mnuCtxCKOutCancel_Click(object sender, EventArgs e)
        {
            DBH dbh = null;

            try
            {
                // Repeats the Opening test so that the update runs only for a single selected
                // checked-out row, even if the grid changed after the menu opened.
                bool canCancelCkOut = rdgvCKOutReservedRooms.SelectedCells.Count == 1 &&
                rdgvCKOutReservedRooms[colCKOutStatus.Index, rdgvCKOutReservedRooms.SelectedCells[0].RowIndex].FormattedValue.ToString() == RoomBookingStatus.CheckedOut.ToString();
                if (canCancelCkOut == false)
                    return;

                int rowIndex = rdgvCKOutReservedRooms.SelectedCells[0].RowIndex;
                object roomNo = rdgvCKOutReservedRooms[colCKOutRoomNo.Index, rowIndex].FormattedValue;
                object roomDesc = rdgvCKOutReservedRooms[colCKOutRoomName.Index, rowIndex].FormattedValue;

                // Builds the confirmation text from the room number, the room name and the loaded
                // reservation number. Only an explicit Yes continues, and No and Cancel both
                // return.
                StringBuilder strBld = new StringBuilder("Are you sure to cancel already done Check-Out of \r\n");
                strBld.Append("Room No. ");
                strBld.Append(roomNo);
                strBld.AppendFormat(" ({0})\r\n", roomDesc);
                strBld.AppendFormat("for the Reservation No . {0}?", txtCKOutLoadedResvNo.Text);

                string phrase = strBld.ToString();
                if (Msg.AskQuestion(phrase, MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                    return;

                // The hidden ID column holds the BookCheckInOut record ID that the update targets.
                long checkInOutId = Convert.ToInt64(rdgvCKOutReservedRooms[colCKOutID.Index, rowIndex].Value);

                // The same StringBuilder is cleared and reused for the SQL text.
                strBld.Length = 0;
                strBld.AppendLine("UPDATE BookCheckInOut");
                strBld.AppendLine("  SET");
                // Clearing the check-out time and the user who did it returns the record to
                // checked-in. The dteBilled IS NULL condition leaves records that are already
                // billed untouched.
                strBld.AppendLine("      dteCheckOut = NULL,");
                strBld.AppendLine("      vCheckOutBy = NULL");
                strBld.Append("WHERE iRecordID = ");
                strBld.AppendLine(checkInOutId.ToString());
                strBld.AppendLine("      AND dteBilled IS NULL;");
                string commandText = strBld.ToString();

                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                dbh.ExecuteNonQuery(commandText, true);

                // The grid is updated in place instead of being reloaded, so the status cell and
                // the row's editability change straight away.
                rdgvCKOutReservedRooms[colCKOutStatus.Index, rowIndex].Value = RoomBookingStatus.CheckedIn.ToString();
                this.SetResetReadOnlyRowWithStyle(rdgvCKOutReservedRooms.Rows[rowIndex], false);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }

                this._logHandler.LogEvent(msg.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // dbh is still null if the failure came before the connection was created, so it
                // is only closed when it exists.
                if (dbh != null)
                    dbh.CloseConnection();
            }
        }
        private void mnuCtxExportCKOutRoomGrid_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.rdgvCKOutReservedRooms);
        }
        #endregion

        #region Guest Information DataGrid Events
        private void ctxmnuGuestInfoGrid_Opening(object sender, CancelEventArgs e)
        {
            // The grid's Tag records which kind of search filled it. Bill preview is shown only
            // when that value reads as 2, and lnkResetSearchGuest_LinkClicked sets it back to 0.
            int gridState = MyCore.GetInt(this.dgvGuestSearchResult.Tag);
            this.mnuCtxPrintPreviewBill.Visible = gridState == 2;
        }
        private void mnuCtxPrintPreviewBill_Click(object sender, EventArgs e)
        {
            if (this.dgvGuestSearchResult.RowCount == 0 || this.dgvGuestSearchResult.SelectedCells.Count == 0)
                return;

            // Checks the Tag again, because the grid can be refilled by another search while the
            // menu is open.
            int gridState = MyCore.GetInt(this.dgvGuestSearchResult.Tag);
            if (gridState != 2)
                return;

            int rowIndex = this.dgvGuestSearchResult.SelectedCells[0].RowIndex;
            // The reservation number is read from the first column of the selected cell's row,
            // whichever column was clicked.
            string reservationNo = this.dgvGuestSearchResult[0, rowIndex].FormattedValue.ToString();

            // The number of bill copies comes from the front-desk settings.
            this.PrintOrPreviewBill(reservationNo, FrontDeskSettings.Default.BillPrintCopy, true);
        }
        private void mnuCtxExportGustInfo_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.dgvGuestSearchResult);
        }
        #endregion

        #region Room Details Grid
        private void mnuCtxExportRoomDetails_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(this.rdgvRoomDetailsGrid);
        }
        private void mnuRefreshRoomDetails_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is still running,
            // so a refresh requested during a load is ignored.
            if (this.bgwInfoGrid.IsBusy)
                return;

            // Reuses the parameters stored in _paramInfoGrid, so the refresh repeats the last
            // load.
            this.bgwInfoGrid.RunWorkerAsync(this._paramInfoGrid);
        }
        #endregion

        // Common Menu Item Clicked
        private void mnuCtxExport_Click(object sender, EventArgs e)
        {
            // Cast the sender of this method to ToolStripMenuItem to fetch the export currentContextMenu
            ToolStripMenuItem itemFormattedContextMenu = sender as ToolStripMenuItem;
            // A shared Export handler: it finds the grid from the clicked item, so one handler can
            // serve any grid's context menu.
            if (itemFormattedContextMenu == null)
                return;

            // SourceControl is the control that opened the menu. The handler returns quietly when
            // the menu was not opened from a DataGridView.
            ContextMenuStrip currentMenu = itemFormattedContextMenu.GetCurrentParent() as ContextMenuStrip;
            if (currentMenu == null || currentMenu.SourceControl == null)
                return;

            DataGridView dataGrid = currentMenu.SourceControl as DataGridView;
            if (dataGrid == null)
                return;

            // Export the grid data
            DGVUtil.ExportGridData(dataGrid);
        }

        private void tslblCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Activates the first running process named calc if there is one, and starts a new
                // one only when none is running, so repeated clicks do not open more windows.
                Process[] proc = Process.GetProcessesByName("calc");
                if (proc.Length == 0)
                {
                    // With ErrorDialog false, a failed start raises an exception, which the catch
                    // reports in a message box, instead of showing the system's own error dialog.
                    Process process = new Process
                    {
                        StartInfo =
                        {
                            FileName = "calc",
                            ErrorDialog = false,
                            WindowStyle = ProcessWindowStyle.Normal
                        }
                    };

                    process.Start();
                }
                else
                {
                    WELMERIO.Windows.Native.NativeMethods.ActivateProcess(proc[0].MainWindowHandle);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }
        private void tslblCurrentFinancialYear_Click(object sender, EventArgs e)
        {
            // The status-bar labels keep their full text in the tooltip, and a click shows it in a
            // message box.
            Msg.ShowInfo(this.tslblCurrentFinancialYear.ToolTipText);
        }
        private void tslblInfo_Click(object sender, EventArgs e)
        {
            Msg.ShowInfo(this.tslblInfo.ToolTipText);
        }
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();
        }
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The lock message is hidden first, and each dated tab then decides again using its
            // own date, so a warning from one tab never carries over to another.
            this.lblTranPeriodLockMsg.Visible = false;

            if (this.tabControl.SelectedTab == this.tbpCheckIn)
            {
                // The booking filter date is reset to today each time the tab is entered. The
                // check-in time is reset only when no rooms are listed, so a check-in in progress
                // keeps its time.
                this.dtpCKInBookUptoFilterDate.Value = DateTime.Today;
                if (this.rdgvCKInReservedRooms.RowCount == 0)
                {
                    this.dtpCKInDateTime.Value = DateTime.Now;
                }
            }
            else if (this.tabControl.SelectedTab == this.tbpCashBook)
            {
                this.lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpCBTranDate.Value);

                // The cash-book ledger list is loaded once, in the background, the first time the
                // tab is opened, and only when the list is empty and the worker is idle.
                if (this.cmbCBCashBookLedger.Items.Count == 0 && this.bgwCashBookMainLedger.IsBusy == false)
                    this.bgwCashBookMainLedger.RunWorkerAsync();
            }
            else if (this.tabControl.SelectedTab == this.tbpBilling)
            {
                this.lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpBSBillDate.Value);
            }
            else if (this.tabControl.SelectedTab == this.tbpSettlement)
            {
                this.lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                    CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpSMSettlementDate.Value);

                // Tender ledgers are loaded the first time the tab is shown, while the combo has
                // no data source.
                if (this.rcmbTenderLedger.DataGridsObject.DataSource == null)
                    this.LoadTenderLedger();
            }
        }
        private void EnterKeyDownMoveFocus(object sender, KeyEventArgs e)
        {
            // Makes Enter move focus like Tab within the sender's parent, stopping at the last
            // control instead of wrapping.
            if (e.KeyCode != Keys.Return)
                return;

            Control seneder = (Control)sender;
            // The key press is suppressed only when focus actually moved, so Enter on the last
            // control still reaches that control.
            e.SuppressKeyPress = seneder.Parent.SelectNextControl(seneder, true, true, false, false);
        }
        private void cmbResvGuestProvince_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            e.SuppressKeyPress = true;

            // Goes to the document type when it can take focus, and otherwise skips straight to
            // the booking start date.
            if (this.cmbResvGuestDocType.CanSelect)
                this.cmbResvGuestDocType.Select();
            else
                this.dtpResvBookFrom.Select();
        }
        private void txtResvGuestDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            e.SuppressKeyPress = true;

            // With a document number typed, focus moves on to the booking date. With none, it
            // moves to the document link so documents can be entered there.
            if (this.txtResvGuestDocNo.TextLength > 0)
                this.dtpResvBookFrom.Focus();
            else
                this.lnkResvGuestDoc.Focus();
        }
        private void txtResvNote4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            // The key press is not suppressed here, so the note box still receives the Enter after
            // focus moves.
            this.txtResvGuestGRCNo.Select();
        }
        private void cmdCBSearchReservation_Click(object sender, EventArgs e)
        {
            DBH dbh = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The search text is saved before ResetCashBookForm clears the form, and then
                // written back.
                string grcNoResv = this.txtCBResvSearch.Text.Trim();
                this.ResetCashBookForm();

                this.txtCBResvSearch.Text = grcNoResv; // Retain Search String

                dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);

                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();
                StringBuilder strBld = new StringBuilder();
                // Lists up to 1000 reservations that still have at least one unbilled room, one
                // row per reservation, with the earliest booking and check-in across its rooms and
                // the newest bookings first. For a guest with no salutation, first name A and last
                // name B, the name expression gives " A", then "A", then "A B".
                strBld.AppendLine("SELECT TOP 1000 RV.vReservationNo AS [Reservation-No],");
                strBld.AppendLine("   GM.vGRCNo AS [GRC-No],");
                strBld.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName) AS [Guest-Name],");
                strBld.AppendLine("   MIN(BO.dteBookFrom) AS [Book-From],");
                strBld.AppendLine("   MIN(BO.dteCheckIn) AS [Check-In-From],");
                strBld.AppendLine("   RV.dteTranDate AS [Book-Date]");
                strBld.AppendLine("FROM Reservation AS RV");
                strBld.AppendLine("INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                strBld.AppendLine("INNER JOIN BookCheckInOut AS BO ON RV.vReservationNo = BO.vReservationNo");
                strBld.AppendLine("WHERE BO.dteBilled IS NULL ");

                // With no search text, no filter is added and all unbilled reservations are
                // listed.
                if (grcNoResv.Length != 0)
                {
                    string paramName = "@v20CharParam";
                    // The radio button decides whether the text is matched against the GRC number
                    // or the reservation number. Either way it is sent as a parameter, not written
                    // into the SQL.
                    if (rdoCBSearchByGRCNo.Checked)
                    {
                        strBld.AppendLine("  AND (GM.vGRCNo = " + paramName + ")");
                    }
                    else
                    {
                        strBld.AppendLine("  AND (RV.vReservationNo = " + paramName + ")");
                    }

                    // The parameter is declared as NVarChar of size 20, so SqlClient truncates
                    // longer search text to 20 characters.
                    sqlCmd.Parameters.Add(paramName, System.Data.SqlDbType.NVarChar, 20).Value = grcNoResv;
                }
                strBld.AppendLine("GROUP BY RV.vReservationNo,");
                strBld.AppendLine("   GM.vGRCNo,");
                strBld.AppendLine("   RTRIM(LTRIM(GM.vSalutation + N' ' + GM.vFirstName) + N' ' + GM.vLastName),");
                strBld.AppendLine("   RV.dteTranDate");
                strBld.AppendLine("ORDER BY [Book-Date] DESC");

                // The search-text variable is reused to hold the finished SQL text.
                grcNoResv = strBld.ToString();
                sqlCmd.CommandText = grcNoResv;

                System.Data.DataTable dTable = dbh.GetInitedDataTableObject(sqlCmd, true);

                this.rdgvCBReservationSearch.DataSource = dTable;
                // When rows are found, the box is cleared and focus moves to the first row's
                // reservation cell. When none are found, the text is selected so it can be
                // retyped.
                if (this.rdgvCBReservationSearch.RowCount > 0)
                {
                    this.txtCBResvSearch.Text = "";
                    this.rdgvCBReservationSearch.Select();
                    this.rdgvCBReservationSearch[colCBReservationNo.Index, 0].Selected = true;
                }
                else
                {
                    this.txtCBResvSearch.Select();
                    this.txtCBResvSearch.SelectAll();
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder msg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    msg.AppendLine();
                    msg.AppendLine(ex.InnerException.Message);
                }

                this._logHandler.LogEvent(msg.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                if (dbh != null)
                    dbh.CloseConnection();

                Cursor.Current = Cursors.Default;
            }
        }
        private void cmbResvByRoomCategory_Leave(object sender, EventArgs e)
        {
            MyItem category = this.cmbResvByRoomCategory.SelectedItem as MyItem;
            if (category == null)
                return;

            // Copies the category's adult count into the per-room head count, raising it to the
            // control's minimum when it is lower. For example, 0 with a minimum of 1 gives 1.
            decimal maxAdults = category.GetDicDecimalValue("Adult");
            this.numResvAdultHeadCountPerRoom.Value = maxAdults < this.numResvAdultHeadCountPerRoom.Minimum ? this.numResvAdultHeadCountPerRoom.Minimum : maxAdults;
        }
        private void EnterKeyDown_RoomSelection_CheckIn(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            Control seneder = (Control)sender;
            // Enter in an empty room box jumps to Save, ending room entry. Otherwise Enter moves
            // on to the next room box. In the Save case the key press is not suppressed.
            if (seneder.Text.Length == 0)
            {
                this.cmdCKInSave.Select();
                return;
            }

            e.SuppressKeyPress = true;
            seneder.Parent.SelectNextControl(seneder, true, true, false, false);
        }
        private void EnterKeyDown_RoomSelection_Reservation(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            Control seneder = (Control)sender;
            if (seneder.Text.Length == 0)
            {
                this.cmdResvSave.Select();
                return;
            }

            e.SuppressKeyPress = true;
            seneder.Parent.SelectNextControl(seneder, true, true, false, false);
        }
        private void dtpResvBookUpto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            e.SuppressKeyPress = true;
            // Moves focus to the control that follows the room-input label in tab order, rather
            // than to the control after the date picker.
            this.lblResvRoomInput.Parent.SelectNextControl(this.lblResvRoomInput, true, true, false, false);
        }
        private void dtpCKInBookUpto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            e.SuppressKeyPress = true;
            this.lblCKInRoomInput.Parent.SelectNextControl(this.lblCKInRoomInput, true, true, false, false);
        }
        private void rdgvCKInReservedRooms_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The room count is refreshed on every add, remove, rebind or Check-In tick, so the
            // label always matches the grid.
            this.lblCKInBookRoomCount.Text = this.GetRoomSelectionCountAtCheckIn().ToString();
        }
        private void rdgvCKInReservedRooms_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.lblCKInBookRoomCount.Text = this.GetRoomSelectionCountAtCheckIn().ToString();
        }
        private void rdgvCKInReservedRooms_DataSourceChanged(object sender, EventArgs e)
        {
            this.lblCKInBookRoomCount.Text = this.GetRoomSelectionCountAtCheckIn().ToString();
        }
        private void rdgvCKInReservedRooms_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colCKInRDCheckIn.Index)
            {
                this.lblCKInBookRoomCount.Text = this.GetRoomSelectionCountAtCheckIn().ToString();
            }
        }
        private void rdgvCKInReservedRooms_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;

            this.DeleteRoomFromCheckInGrid();
        }
        /// <summary>
        /// Re-evaluates the lock warning when the bill date loses focus, using the same test as the
        /// Billing tab.
        /// </summary>
        private void dtpBSBillDate_Leave(object sender, EventArgs e)
        {
            this.lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpBSBillDate.Value);
        }
        private void dtpCBTranDate_Leave(object sender, EventArgs e)
        {
            this.lblTranPeriodLockMsg.Visible = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled &&
                CachedCompanySetting.Default.IsDocDateInLockPeriod(this.dtpCBTranDate.Value);
        }
        private void dtpResvDate_Leave(object sender, EventArgs e)
        {
            // A new reservation date resets the stay to one night starting on that date. Setting
            // the start date also fires dtpResvBookFrom_ValueChanged, which sets the same end
            // date.
            this.dtpResvBookFrom.Value = this.dtpResvDate.Value;
            this.dtpResvBookUpto.Value = this.dtpResvDate.Value.AddDays(1);
        }
        private void txtResvNo_Leave(object sender, EventArgs e)
        {
            string docNo = this.txtResvNo.Text.Trim();
            // Writes the filtered number back into the box, so later steps use exactly the value
            // shown.
            docNo = GenUtil.GetUpperCaseAlphaNumberUnderscoreOnly(docNo);
            this.txtResvNo.Text = docNo;
        }
        /// <summary>
        /// Because this handler is empty, the grid does not show its default error dialog for any
        /// data error, whatever its cause.
        /// </summary>
        private void rdgvCKOutReservedRooms_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Ignore DB Null casting
        }
        private void rdgvCKOutReservedRooms_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex, colIndex = e.ColumnIndex;
            // Only edits to the check-out time are handled, and header rows are skipped.
            if (rowIndex < 0 || e.ColumnIndex != colCKOutCheckOutDateTime.Index)
                return;

            // An emptied check-out cell is set to the current time. That write fires this handler
            // again, and the second pass calculates the days.
            if (this.rdgvCKOutReservedRooms[colIndex, rowIndex].Value.ToString().Length == 0)
            {
                this.rdgvCKOutReservedRooms[colIndex, rowIndex].Value = DateTime.Now;
                return;
            }

            DateTime checkInDateTime = Convert.ToDateTime(this.rdgvCKOutReservedRooms[colCKOutCheckInDateTime.Index, rowIndex].Value);
            DateTime checkOutDateTime = Convert.ToDateTime(this.rdgvCKOutReservedRooms[colIndex, rowIndex].Value);
            // The chargeable days come from FrontDeskShared.GetChargableDaysCount, using the
            // check-in and check-out times and the configured check-out time.
            this.rdgvCKOutReservedRooms[colCKOutDays.Index, rowIndex].Value = FrontDeskShared.GetChargableDaysCount(checkInDateTime, checkOutDateTime,
                FrontDeskSettings.Default.CheckOutTime);
        }
        private void dtpResvBookFrom_ValueChanged(object sender, EventArgs e)
        {
            DateTime bookFrom = this.dtpResvBookFrom.Value;
            // Every change to the start date resets the end date to the following day, so a longer
            // stay has to be entered after the start date.
            this.dtpResvBookUpto.Value = bookFrom.AddDays(1);
        }
        private void lnkResvGuestDoc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog edits the shared _docDetailsResvLoaded collection in place, so its
            // changes are seen by the steps below and by txtResvGuestDocNo_Leave.
            GuestDocMaster docMaster = new GuestDocMaster(this._logHandler, this._docDetailsResvLoaded);
            docMaster.ShowDialog(this);

            // With no reservation guest ID loaded, documents marked for deletion are removed
            // physically once the dialog closes.
            if (this.lblResvGuestID.Text.Length == 0) // New Guest or No Guest Selected, Delete all SPA-Marked Docs
                this._docDetailsResvLoaded.DeletePhysicallyMarkedRecord();

            // Refreshes the document inputs from the edited collection, then moves focus on to the
            // booking date.
            this.LoadFirstValidGuestDocToResvInput();
            this.dtpResvBookFrom.Select();
        }
        private void txtResvGuestDocNo_Leave(object sender, EventArgs e)
        {
            string guestDocNo = this.txtResvGuestDocNo.Text.Trim();
            // A document is created from the typed number only when a number and a type are both
            // present and the guest has no non-deleted documents yet, so this path only ever adds
            // the first document.
            if (guestDocNo.Length == 0 || this.cmbResvGuestDocType.SelectedIndex < 0 || this._docDetailsResvLoaded.GetNonDeletedRecordCount() > 0)
                return;

            // The new document ID is 10 random letters followed by 20 random digits, 30 characters
            // in all. It is stored in the box's Tag to link the input to the added record.
            string docID = RUtility.GetRandomAlphaString(10) + RUtility.GetRandomNumberString(20);
            this._docDetailsResvLoaded.AddDocument(docID, guestDocNo, this.cmbResvGuestDocType.Text,
                DateTime.Today, DateTime.Now, RecordState.Added);
            this.txtResvGuestDocNo.Tag = docID;

            this.LoadFirstValidGuestDocToResvInput();
        }
        private void txtSearchGuestParamValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            // Enter in the search value runs the search button's Click handler.
            this.cmdSearchGuestDetails.PerformClick();
        }
        private void lnkResetSearchGuest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.cmbGuestSearchBy.SelectedIndex = 0;
            this.txtSearchGuestParamValue.Text = "";

            this.dgvGuestSearchResult.DataSource = null;
            // Resetting the Tag to 0 also hides the bill-preview item in the guest grid's context
            // menu.
            this.dgvGuestSearchResult.Tag = 0;
        }
    }
}
