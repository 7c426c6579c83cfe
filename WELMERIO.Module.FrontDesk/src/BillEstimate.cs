/*
 * Shows an estimate of the room rent owed by every room of one reservation that is checked in and
 * not yet checked out, as if all of them left at one given time. The load handler reads those
 * rooms from the front desk database with their tariff and extra-head counts. It prices each room
 * through one shared DailyRoomRentDetails instance, handing it the WELMERIO connection. It then
 * fills a read-only grid with rent, tax and total per room and a grand total below. Both
 * connections are opened and closed within the load handler.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// Estimate of the room rent of a reservation's rooms still checked in, as if they checked
    /// out at the given time: the same tariff, extra person and tax rules as the bill
    /// (FrontDeskShared.GetChargableDaysCount, DailyRoomRentDetails), no discount.
    /// </summary>
    internal class BillEstimate : FormExtended
    {
        private RLogHandler _logHandler;
        private UserPrivilege _upCurrentUser;
        private string _sReservationNo;
        /// <summary>
        /// Assumed checkout moment: each room's chargeable day count runs from its own check-in to
        /// this value, and it is shown in the window title.
        /// </summary>
        private DateTime _dteExptCheckOut;

        private DataGridView dgvEstimate;
        private Label lblTotal;
        private Button cmdClose;

        public BillEstimate(RLogHandler logHandler, UserPrivilege upCurrentUser, string sReservationNo, DateTime dteExptCheckOut)
        {
            InitializeComponent();
            this.Font = PreferenceSetting.Default.DefaultFont;
            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;
            _sReservationNo = sReservationNo;
            _dteExptCheckOut = dteExptCheckOut;
            this.Text = "Estimate for Reservation No. " + sReservationNo + " upto " + dteExptCheckOut.ToString("dd-MM-yyyy hh:mm tt");
        }

        private void Form_Load(object sender, EventArgs e)
        {
            DBH dbhFrontDesk = null;
            DBH dbhWELMERIO = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The room query runs on the front desk database; the WELMERIO connection is only
                // handed on to PopulateData. Both are closed in the finally block.
                dbhFrontDesk = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                dbhWELMERIO = new DBH("WELMERIO Connection", true);

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT BO.dteCheckIn, BO.iRoomNo, RM.vRoomName, RC.vRoomCategory,");
                // Extra heads are the occupancy above the category capacity, clamped at zero. 3
                // adults in a 2-adult room give 1 extra; 1 adult gives 0 rather than -1.
                sbQuery.AppendLine("       CASE WHEN BO.iHeadCountAdult - RC.iAdultCapacity <= 0 THEN 0 ELSE BO.iHeadCountAdult - RC.iAdultCapacity END AS iAdultExtra,");
                sbQuery.AppendLine("       CASE WHEN BO.iHeadCountChild - RC.iChildCapacity <= 0 THEN 0 ELSE BO.iHeadCountChild - RC.iChildCapacity END AS iChildExtra,");
                // Each tariff figure comes from the newest enabled RoomRentMaster row of the
                // category whose start date is on or before the booking's start date. With no such
                // row the figure falls back to 0, so the room is priced at zero rather than
                // dropped.
                sbQuery.AppendLine("       ISNULL((SELECT TOP (1) mRoomRent FROM RoomRentMaster WHERE bolEnabled = 1 AND iRoomCategoryID = RC.iRoomCategoryID AND dteStartsFrom <= CONVERT(DATE, BO.dteBookFrom) ORDER BY dteStartsFrom DESC), 0) AS mRoomRent,");
                sbQuery.AppendLine("       ISNULL((SELECT TOP (1) mExtraAdult FROM RoomRentMaster WHERE bolEnabled = 1 AND iRoomCategoryID = RC.iRoomCategoryID AND dteStartsFrom <= CONVERT(DATE, BO.dteBookFrom) ORDER BY dteStartsFrom DESC), 0) AS mExtraAdult,");
                sbQuery.AppendLine("       ISNULL((SELECT TOP (1) mExtraChild FROM RoomRentMaster WHERE bolEnabled = 1 AND iRoomCategoryID = RC.iRoomCategoryID AND dteStartsFrom <= CONVERT(DATE, BO.dteBookFrom) ORDER BY dteStartsFrom DESC), 0) AS mExtraChild");
                sbQuery.AppendLine("FROM BookCheckInOut AS BO");
                sbQuery.AppendLine("     INNER JOIN RoomMaster AS RM ON BO.iRoomNo = RM.iRoomNo");
                sbQuery.AppendLine("     INNER JOIN RoomCategory AS RC ON RM.iRoomCategoryID = RC.iRoomCategoryID");
                sbQuery.AppendLine("WHERE BO.vReservationNo = @vReservationNo");
                // Only rooms with a check-in and no check-out are estimated. If none remain, the
                // grid is empty and the total shows 0.00.
                sbQuery.AppendLine("      AND BO.dteCheckIn IS NOT NULL");
                sbQuery.AppendLine("      AND BO.dteCheckOut IS NULL");
                sbQuery.AppendLine("ORDER BY BO.iRoomNo");
                SqlCommand cmd = new SqlCommand(sbQuery.ToString());
                cmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20).Value = _sReservationNo;
                DataTable dtRooms = dbhFrontDesk.GetInitedDataTableObject(cmd, true);

                DataTable dtEstimate = new DataTable();
                dtEstimate.Columns.Add("Room-No", typeof(long));
                dtEstimate.Columns.Add("Room-Name", typeof(string));
                dtEstimate.Columns.Add("Category", typeof(string));
                dtEstimate.Columns.Add("Check-In", typeof(DateTime));
                dtEstimate.Columns.Add("Days", typeof(int));
                dtEstimate.Columns.Add("Rent", typeof(decimal));
                dtEstimate.Columns.Add("Tax", typeof(decimal));
                dtEstimate.Columns.Add("Total", typeof(decimal));

                decimal mNetTotal = 0M;
                DailyRoomRentDetails details = new DailyRoomRentDetails();
                foreach (DataRow dr in dtRooms.Rows)
                {
                    DateTime dteCheckIn = Convert.ToDateTime(dr["dteCheckIn"]);
                    // The same day count is passed for the room rent and for both extra-person
                    // charges, so extra adults and children are charged for the whole stay of the
                    // room.
                    int iDays = FrontDeskShared.GetChargableDaysCount(dteCheckIn, _dteExptCheckOut, FrontDeskSettings.Default.CheckOutTime);
                    details.PopulateData(dteCheckIn, MyCore.GetDecimal(dr["mRoomRent"]), iDays,
                        MyCore.GetInt(dr["iAdultExtra"]), iDays, MyCore.GetDecimal(dr["mExtraAdult"]),
                        MyCore.GetInt(dr["iChildExtra"]), iDays, MyCore.GetDecimal(dr["mExtraChild"]),
                        0M, DateTime.Now, dbhWELMERIO);

                    // The totals are read right after this room's PopulateData call, before the
                    // next iteration repopulates the shared instance.
                    decimal mTax = details.GetTaxTotal();
                    decimal mTotal = details.GetDailyTotal();
                    // Rent is derived as total minus tax: a total of 2360.00 with 360.00 tax shows
                    // Rent 2000.00.
                    dtEstimate.Rows.Add(dr["iRoomNo"], dr["vRoomName"], dr["vRoomCategory"], dteCheckIn, iDays, mTotal - mTax, mTax, mTotal);
                    mNetTotal += mTotal;
                }

                dgvEstimate.DataSource = dtEstimate;
                DGVUtil.AlignFormatNumericColumn(dgvEstimate);
                lblTotal.Text = "Estimated Total: " + mNetTotal.ToString("0.00");
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
            }
            finally
            {
                // Each connection is closed only if its constructor got that far. If the front
                // desk connection failed, the WELMERIO one is still null and is skipped.
                if (dbhFrontDesk != null) dbhFrontDesk.CloseConnection();
                if (dbhWELMERIO != null) dbhWELMERIO.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The grid, added first, fills the space left above the label and the Close button docked
        /// at the bottom. Close is the CancelButton, so Esc closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvEstimate = new DataGridView();
            this.lblTotal = new Label();
            this.cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEstimate)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvEstimate
            // 
            this.dgvEstimate.AllowUserToAddRows = false;
            this.dgvEstimate.AllowUserToDeleteRows = false;
            this.dgvEstimate.ReadOnly = true;
            this.dgvEstimate.RowHeadersVisible = false;
            this.dgvEstimate.Dock = DockStyle.Fill;
            this.dgvEstimate.Name = "dgvEstimate";
            // 
            // lblTotal
            // 
            this.lblTotal.Dock = DockStyle.Bottom;
            this.lblTotal.Height = 24;
            this.lblTotal.TextAlign = ContentAlignment.MiddleRight;
            this.lblTotal.Name = "lblTotal";
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = DockStyle.Bottom;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "&Close";
            // 
            // BillEstimate
            // 
            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(720, 320);
            this.Controls.Add(this.dgvEstimate);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.cmdClose);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "BillEstimate";
            this.Load += new EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEstimate)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
