/*
 * Builds a read-only calendar grid that starts at a given date and runs about six months, marks
 * the days a chosen room is booked, and returns the date the user double-clicks. The constructor
 * fills _ccdArr and the grid cells once. A Show button resets cell styles, records in
 * _bolResvByRoomName whether the search is by name or number, and starts bgwLoad. bgwLoad's DoWork
 * queries open bookings and expands them into single days on a background thread.
 * RunWorkerCompleted paints those days with the legend's booked color, and clicking a painted cell
 * queries guest details for that room and date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk
{
    public partial class ReservationCalendarDialog : FormExtended 
    {
        #region FIELDS

        /// <summary>
        /// Size of _ccdArr, one more than the 13 × 14 = 182 grid cells that InitDates copies into
        /// dgvCalendar, so only slots 0 to 181 can reach the grid.
        /// </summary>
        private const int ARRAY_UBOUND_INDEX = 183;
        /// <summary>
        /// Calendar days in row-major grid order, index = row × 14 + column; slots before the start
        /// date's weekday and after the last generated date stay null, and null marks an empty cell
        /// throughout the dialog.
        /// </summary>
        private CalendarCellData[] _ccdArr;
        private int _iFirstDataIndex;
        /// <summary>
        /// First date shown in the grid; DoWork also uses it as the lower bound for booking start
        /// dates.
        /// </summary>
        private DateTime _dteStartDate;
        /// <summary>
        /// Set only by a double-click on a dated cell; until then it holds default(DateTime).
        /// </summary>
        private DateTime _dteSelectedDate;
        private RLogHandler _logHandler;
        /// <summary>
        /// Chooses the visible input panel on load and, once a Show button runs, which query DoWork
        /// builds; it is written on the UI thread before RunWorkerAsync and read by the worker.
        /// </summary>
        private bool _bolResvByRoomName;

        #endregion

        #region CONSTRUCTOR

        public ReservationCalendarDialog(RLogHandler logHandler, DateTime dteStartDate)
        {
            InitializeComponent();
            _logHandler = logHandler;
            _dteStartDate = dteStartDate;
            // The 13 rows must exist before InitDates writes into dgvCalendar[column, row], since
            // the designer creates none and disallows user-added rows.
            dgvCalendar.Rows.Add(13);
            InitDates(_dteStartDate);
        }

        #endregion

        #region EVENT HANDLERS

        private void Form_Load(Object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            SetPreferenceStyle();
            this.Location = FormUtil.CenterParentLocation(this);
            // Exact match against "Name"; any other setting value falls back to searching by room
            // number.
            _bolResvByRoomName = FrontDeskSettings.Default.ReservationTypeName=="Name";

            tlpInputRoomName.Visible = _bolResvByRoomName;
            tlpInputRoomNo.Visible = !_bolResvByRoomName;
        }

        /// <summary>
        /// Focus is set here rather than in Load because a control can take focus only once the
        /// form is visible.
        /// </summary>
        private void Form_Shown(Object sender, EventArgs e)
        {
            if (_bolResvByRoomName)
            {
                txtRoomNameInput.Focus();
            }
            else
            {
                numRoomNumberInput.Focus();
            }
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches this handler even while an input box has focus.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true; // must be here otherwise a cursor sound
                cmdClose.PerformClick();
            }
        }

        /// <summary>
        /// Fires whenever the current cell changes, including the programmatic move to [0, 0] after
        /// loading, so txtDate follows the current cell.
        /// </summary>
        private void dgvCalendar_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            SetCalendarCellDataToReservation();
        }

        /// <summary>
        /// Relies on CellEnter having already put the clicked cell's date into txtDate.
        /// </summary>
        private void dgvCalendar_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowReservationDetails();
        }

        private void dgvCalendar_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var ccd = dgvCalendar[e.ColumnIndex, e.RowIndex].Value as CalendarCellData;
                if (ccd == null) { return; }
                // SelectedDate carries this value out; DialogResult.OK tells a pick apart from
                // closing via cmdClose or Escape, which leave it unset.
                _dteSelectedDate = ccd.CellDateValue;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Shows the message, then logs it with the inner exception's message on a
                // following line, tagged with this method's and class's names; every catch in this
                // class follows the same pattern.
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdShowReservationByRoomNo_Click(object sender, EventArgs e)
        {
            // BackgroundWorker throws if RunWorkerAsync is called while it is still running, so a
            // second Show press during a load is ignored.
            if (bgwLoad.IsBusy) return;

            if (numRoomNumberInput.Text.Length == 0)
            {
                numRoomNumberInput.Select();
                Msg.ShowWarning("Please enter room number");
                return;
            }

            // Every cell gets the grid's default style back, removing the booked color left by an
            // earlier search before the new one repaints.
            DataGridViewCellStyle dgvsDefault = dgvCalendar.DefaultCellStyle;
            foreach (DataGridViewRow dgvr in dgvCalendar.Rows)
            {
                foreach (DataGridViewCell dgvc in dgvr.Cells)
                {
                    dgvc.Style = dgvsDefault;
                }
            }
            ClearReservationDetails();
            // txtRoomNo and txtRoomName act as the search key for ShowReservationDetails; emptying
            // the name makes it filter by number.
            txtRoomNo.Text = numRoomNumberInput.Text;
            txtRoomName.Text = "";
            // Must be set before RunWorkerAsync because DoWork reads this field to pick the
            // room-number query.
            _bolResvByRoomName = false;
            bgwLoad.RunWorkerAsync(numRoomNumberInput.Text);

        }

        private void cmdShowReservationByRoomName_Click(object sender, EventArgs e)
        {
            if (bgwLoad.IsBusy) return;

            if (txtRoomNameInput.Text.Length == 0)
            {
                txtRoomNameInput.Select();
                Msg.ShowWarning("Please enter room name");
                return;
            }

            DataGridViewCellStyle dgvsDefault = dgvCalendar.DefaultCellStyle;
            foreach (DataGridViewRow dgvr in dgvCalendar.Rows)
            {
                foreach (DataGridViewCell dgvc in dgvr.Cells)
                {
                    dgvc.Style = dgvsDefault;
                }
            }
            ClearReservationDetails();
            txtRoomNo.Text = "";
            txtRoomName.Text = txtRoomNameInput.Text;
            // Same reset as the room-number path, but the name becomes the key and DoWork filters
            // on RM.vRoomName.
            _bolResvByRoomName = true;
            bgwLoad.RunWorkerAsync(txtRoomNameInput.Text);
        }

        /// <summary>
        /// Enter presses the matching Show button, so the busy and empty-input checks still apply.
        /// </summary>
        private void numRoomNumberInput_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return) {
                e.SuppressKeyPress = true; // must be here otherwise a cursor sound
                cmdShowReservationByRoomNo.PerformClick();
            }
        }

        private void txtRoomNameInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true; // must be here otherwise a cursor sound
                cmdShowReservationByRoomName.PerformClick();
            }
        }

        #endregion

        #region ROUTINES

        /// <summary>
        /// default(DateTime) unless a dated cell was double-clicked.
        /// </summary>
        public DateTime SelectedDate
        {
            get {
                return _dteSelectedDate;
            }
        }

        /// <summary>
        /// The read-only detail boxes get a bold copy of the preference font so their values stand
        /// out from the labels.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font ftDefault = PreferenceSetting.Default.DefaultFont;
            Font ftDefaultBold = new Font(ftDefault, FontStyle.Bold);
            this.Font = ftDefault;
            txtDate.Font = ftDefaultBold;
            txtRoomNo.Font = ftDefaultBold;
            txtRoomName.Font = ftDefaultBold;
            txtResvNo.Font = ftDefaultBold;
            txtGRCNo.Font = ftDefaultBold;
            txtGuestName.Font = ftDefaultBold;
            txtContactNo.Font = ftDefaultBold;
            txtAddress.Font = ftDefaultBold;
        }

        /// <summary>
        /// Lays the days from dteStartDate to the end of its month, then up to six further months,
        /// into _ccdArr and then into the grid. Any exception is shown and logged rather than
        /// thrown to the constructor.
        /// </summary>
        private void InitDates(DateTime dteStartDate)
        {
            try
            {
                _ccdArr = new CalendarCellData[ARRAY_UBOUND_INDEX];

                // Column 0 is Monday, but DayOfWeek counts Sunday as 0, so Monday to Saturday map
                // to 0–5 and Sunday is moved to 6. A Wednesday start (3) lands at index 2, the
                // first row's "Wed" column; because 14 is a multiple of 7, every later day keeps
                // its weekday column.
                int iIndex = 0;
                var dowStart = dteStartDate.DayOfWeek;
                if (dowStart >= DayOfWeek.Monday && dowStart <= DayOfWeek.Saturday)
                {
                    iIndex = ((int)dowStart) - 1;
                }
                else // (dowStart == DayOfWeek.Sunday)
                {
                    iIndex = 6;
                }
                _iFirstDataIndex = iIndex;
                DateTime dteEnd = DateUtil.GetLastDate(dteStartDate.Month, dteStartDate.Year);
                // The first day of each block is labelled with the first three letters of the
                // month name and the day; later days show only the day number.
                _ccdArr[iIndex] = new CalendarCellData(DateUtil.GetMonthName(dteStartDate.Month).Substring(0,3) + " " + dteStartDate.Day, dteStartDate);
                iIndex++;
                dteStartDate = dteStartDate.AddDays(1);
                // The month check ends this loop when the start was the last day of its month:
                // starting on 31 January, dteStartDate becomes 1 February and i = 1 ≤ 31, but the
                // months differ, so no days are added and the next loop begins with February.
                for (int i = dteStartDate.Day; i <= dteEnd.Day && dteStartDate.Month == dteEnd.Month; i++)
                {
                    _ccdArr[iIndex] = new CalendarCellData(i.ToString(), dteStartDate);
                    iIndex++;
                    dteStartDate = dteStartDate.AddDays(1);
                }

                /* get other months */
                for (int j = 0; j < 6; j++) // no of months
                {
                    // Stops adding months once the array is full; the day loop below checks the
                    // same bound after each day.
                    if (iIndex >= ARRAY_UBOUND_INDEX) break;
                    dteEnd = DateUtil.GetLastDate(dteStartDate.Month, dteStartDate.Year);
                    _ccdArr[iIndex] = new CalendarCellData(DateUtil.GetMonthName(dteStartDate.Month).Substring(0, 3) + " " + dteStartDate.Day, dteStartDate);
                    iIndex++;
                    dteStartDate = dteStartDate.AddDays(1);
                    for (int i = dteStartDate.Day; i <= dteEnd.Day; i++)
                    {
                        _ccdArr[iIndex] = new CalendarCellData(i.ToString(), dteStartDate);
                        iIndex++;
                        dteStartDate = dteStartDate.AddDays(1);
                        if (iIndex >= ARRAY_UBOUND_INDEX) break;
                    }
                }

                /* set object values in cell */
                iIndex = 0;
                // Copies the first 182 slots row by row into the 13 × 14 grid; null slots give
                // blank cells.
                for (int i = 0; i < 13; i++)
                {
                    for (int j = 0; j < 14; j++)
                    {
                        CalendarCellData ccd = _ccdArr[iIndex];
                        dgvCalendar[j, i].Value = ccd;
                        if (ccd != null)
                        {
                            // The recorded row and column let RunWorkerCompleted find a date's
                            // cell without walking the grid.
                            ccd.SetCellIndex(i, j);
                        }
                        iIndex++;
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Leaves txtDate, txtRoomNo and txtRoomName alone, since those hold the current date and
        /// the search key.
        /// </summary>
        private void ClearReservationDetails()
        {
            txtResvNo.Text = "";
            txtGRCNo.Text = "";
            txtGuestName.Text = "";
            txtContactNo.Text = "";
            txtAddress.Text = "";
        }

        private void SetCalendarCellDataToReservation()
        {
            try
            {
                if (dgvCalendar.CurrentCell == null) return;
                CalendarCellData ccd = dgvCalendar.CurrentCell.Value as CalendarCellData;
                if (ccd == null)
                {
                    txtDate.Text = "";
                    ClearReservationDetails();
                    return;
                }
                // ShowReservationDetails takes its date only from this text, parsing it back with
                // RUtility.GetValidDate, so a change of format here also reaches that parse.
                txtDate.Text = ccd.CellDateValue.ToString("dd-MM-yyyy");
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Loads guest details for the current cell's date and the searched room, but only when the
        /// cell carries the booked color; any other cell clears the details. It needs a date and a
        /// room number or name to be present.
        /// </summary>
        private void ShowReservationDetails()
        {
            try
            {
                if ((dgvCalendar.CurrentCell == null) || 
                    (txtDate.Text.Length == 0) || 
                    (txtRoomNo.Text.Length == 0 && txtRoomName.Text.Length == 0)) return;

                // Only cells painted by RunWorkerCompleted, whose back color was copied from
                // lblLegendBookedBox, go to the database.
                if (dgvCalendar.CurrentCell.Style.BackColor != lblLegendBookedBox.BackColor)
                {
                    ClearReservationDetails();
                    return;
                }

                // When txtRoomNo holds no positive number, as after a search by name, the query
                // filters by room name. After a hit, txtRoomNo gets the room's number, so later
                // clicks filter by that number.
                long iRoomNo = MyCore.GetLong(txtRoomNo.Text);
                DateTime dteData = RUtility.GetValidDate(txtDate.Text);
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    SqlCommand cmd = new SqlCommand();
                    StringBuilder sbCommand = new StringBuilder();
                    sbCommand.AppendLine("SELECT TOP 1 BO.iRoomNo,");
                    sbCommand.AppendLine("             RM.vRoomName,");
                    sbCommand.AppendLine("             BO.vReservationNo,");
                    sbCommand.AppendLine("             GM.vGRCNo,");
                    sbCommand.AppendLine("             RTRIM(LTRIM(GM.vSalutation+N' '+GM.vFirstName)+N' '+GM.vLastName) AS vGuestName,");
                    sbCommand.AppendLine("             GM.vContactNo1,");
                    sbCommand.AppendLine("             GM.vAddress");
                    sbCommand.AppendLine("FROM BookCheckInOut AS BO");
                    sbCommand.AppendLine("INNER JOIN RoomMaster AS RM ON BO.iRoomNo = RM.iRoomNo");
                    sbCommand.AppendLine("INNER JOIN Reservation AS RV ON BO.vReservationNo = RV.vReservationNo");
                    sbCommand.AppendLine("INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                    sbCommand.AppendLine("WHERE ");
                    if (iRoomNo <= 0)
                    {
                        sbCommand.AppendLine("      RM.vRoomName = @vRoomName");
                        cmd.Parameters.Add("@vRoomName", SqlDbType.NVarChar, 20).Value = txtRoomName.Text;
                    }
                    else
                    {
                        sbCommand.AppendLine("      BO.iRoomNo = @iRoomNo");
                        cmd.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = iRoomNo;
                    }
                    sbCommand.AppendLine("  AND BO.dteCheckOut IS NULL");
                    // Start is inclusive and end exclusive, matching how DoWork expands bookings:
                    // a stay from the 10th up to the 12th matches the 10th and 11th but not the
                    // 12th. Check-in and expected check-out dates take precedence over the booked
                    // dates when present.
                    sbCommand.AppendLine("  AND @dteData >= CONVERT(DATE, ISNULL(BO.dteCheckIn, BO.dteBookFrom))");
                    sbCommand.AppendLine("  AND @dteData < CONVERT(DATE, ISNULL(BO.dteExptCheckOut, BO.dteBookUpto));");

                    String strCommand = sbCommand.ToString();
                    cmd.CommandText = strCommand;
                    cmd.Parameters.Add("@dteData", SqlDbType.Date).Value = dteData;
                    // Only the first returned row fills the boxes; with no row, the boxes keep
                    // what they held.
                    DataTable dt = dbh.GetInitedDataTableObject(cmd, true);
                    if (dt.Rows.Count > 0)
                    {
                        txtRoomNo.Text = dt.Rows[0]["iRoomNo"].ToString();
                        txtRoomName.Text = dt.Rows[0]["vRoomName"].ToString();
                        txtResvNo.Text = dt.Rows[0]["vReservationNo"].ToString();
                        txtGRCNo.Text = dt.Rows[0]["vGRCNo"].ToString();
                        txtGuestName.Text = dt.Rows[0]["vGuestName"].ToString();
                        txtContactNo.Text = dt.Rows[0]["vContactNo1"].ToString();
                        txtAddress.Text = dt.Rows[0]["vAddress"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion
        
        #region BGW

        /// <summary>
        /// Runs on the worker thread and touches no controls; it reads _bolResvByRoomName and
        /// _dteStartDate and hands back every booked day in e.Result. A database exception arrives
        /// as e.Error in RunWorkerCompleted.
        /// </summary>
        private void bgwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            List<DateTime> list = new List<DateTime>();
            using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
            {
                SqlCommand cmd = new SqlCommand();
                if (_bolResvByRoomName)
                {
                    StringBuilder sbCommand = new StringBuilder();
                    // For each not-checked-out booking of the room, returns its start date and
                    // length in days. It uses the same date fallbacks as the details query and
                    // keeps only bookings starting on or after @dteStart.
                    sbCommand.AppendLine("SELECT dteStart, DATEDIFF(DD, dteStart, dteEnd) AS iDays");
                    sbCommand.AppendLine("FROM");
                    sbCommand.AppendLine("(");
                    sbCommand.AppendLine("   SELECT CONVERT( DATE, ISNULL(BK.dteCheckIn, BK.dteBookFrom)) AS dteStart,");
                    sbCommand.AppendLine("          CONVERT( DATE, ISNULL(BK.dteExptCheckOut, BK.dteBookUpto)) AS dteEnd");
                    sbCommand.AppendLine("   FROM BookCheckInOut AS BK");
                    sbCommand.AppendLine("   INNER JOIN RoomMaster AS RM ON BK.iRoomNo = RM.iRoomNo");
                    sbCommand.AppendLine("   WHERE BK.dteCheckOut IS NULL");
                    sbCommand.AppendLine("     AND RM.vRoomName = @vRoomName");
                    sbCommand.AppendLine(")IT");
                    sbCommand.AppendLine("WHERE dteStart >= @dteStart;");
                    String strCommand = sbCommand.ToString();
                    cmd.CommandText = strCommand;
                    cmd.Parameters.Add("@vRoomName", SqlDbType.NVarChar, 20).Value = e.Argument;
                }
                else
                {
                    StringBuilder sbCommand = new StringBuilder();
                    sbCommand.AppendLine("SELECT dteStart, DATEDIFF(DD, dteStart, dteEnd) AS iDays");
                    sbCommand.AppendLine("FROM");
                    sbCommand.AppendLine("(");
                    sbCommand.AppendLine("    SELECT CONVERT( DATE, ISNULL(dteCheckIn, dteBookFrom)) AS dteStart,");
                    sbCommand.AppendLine("	 CONVERT( DATE, ISNULL(dteExptCheckOut, dteBookUpto)) AS dteEnd");
                    sbCommand.AppendLine("    FROM BookCheckInOut");
                    sbCommand.AppendLine("    WHERE iRoomNo = @iRoomNo");
                    sbCommand.AppendLine("      AND dteCheckOut IS NULL");
                    sbCommand.AppendLine(")IT");
                    sbCommand.AppendLine("WHERE dteStart >= @dteStart;");
                    String strCommand = sbCommand.ToString();
                    cmd.CommandText = strCommand;
                    cmd.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = e.Argument;
                }
                // e.Argument, the input box's text, feeds the room parameter in both queries.
                cmd.Parameters.Add("@dteStart", SqlDbType.Date).Value = _dteStartDate;
                DataTable dt = dbh.GetInitedDataTableObject(cmd, true);
                foreach (DataRow drOne in dt.Rows)
                {
                    DateTime dte = (DateTime) drOne[0];
                    Int32 iDays = (Int32) drOne[1];
                    list.Add(dte);
                    // Expands a booking into iDays days from its start: a start on the 10th with
                    // iDays 3 adds the 10th, 11th and 12th. With iDays 0 or 1, only the start day
                    // is added.
                    for (int i = 1; i < iDays; i++)
                    {
                        dte = dte.AddDays(1);
                        list.Add(dte);
                    }
                }
            }
            // Overlapping bookings would repeat days, so duplicates are dropped before painting.
            IEnumerable<DateTime> ien = list.Distinct();
            e.Result = ien;
        }

        /// <summary>
        /// Runs on the UI thread, so it can restyle the grid.
        /// </summary>
        private void bgwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Rethrows a worker exception so it goes through the same show-and-log path.
                if (e.Error != null) throw e.Error;

                var result = e.Result as IEnumerable<DateTime>;

                // One cloned style is shared by all booked cells, and the Show handlers' reset to
                // DefaultCellStyle removes it. ShowReservationDetails compares cells against this
                // back color.
                DataGridViewCellStyle dgvsBezet = dgvCalendar.DefaultCellStyle.Clone();
                dgvsBezet.BackColor = lblLegendBookedBox.BackColor;
                foreach (var dte in result)
                {
                    // Dates beyond the generated range have no cell and are skipped.
                    var ccd = _ccdArr.FirstOrDefault(d => d != null && d.CellDateValue == dte);
                    if (ccd != null)
                    {
                        dgvCalendar[ccd.ColIndex, ccd.RowIndex].Style = dgvsBezet;
                    }
                }
                // Moving to the first cell fires CellEnter, refreshing txtDate; if the start date
                // is not a Monday, that cell is empty and the details are cleared.
                dgvCalendar.CurrentCell = dgvCalendar[0, 0];
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

    }
}
