/*
 * Builds and runs the front-desk transaction window. The constructor sets images, grid options and
 * privilege flags, removes tabs or hides command panels the user may not use, and can lock the
 * whole form. Form_Load runs a version dialog, opens two database connections for settings and
 * lookup lists, prepares the SQL for the room grids, starts the room-info query on a background
 * worker and resets every tab's entry form. Form_Shown restores splitter positions and warns about
 * a locked transaction period. Form_KeyDown maps keyboard shortcuts to tabs and to each tab's Save
 * and Save-and-Print buttons, and checks splitCheckedInRoomAndRight.Enabled to decide whether any
 * shortcut applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Reflection;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared.Assets;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Windows.Native;

using MyCore = WELMERIO.Core.RUtil.MyCore;
using REventType = WELMERIO.Core.RUtil.REventType;
using RLogHandler = WELMERIO.Core.RUtil.RLogHandler; 
using RegHandler = WELMERIO.Core.RUtil.RegHandler;



using WELMERIO.Data.Structure;

using UserPrivilege = WELMERIO.Core.SettingProvider.UserPrivilege;


namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskTransaction : WELMERIO.Core.Util.Forms.FormExtended
    {
        private string _sDefaultProvinceName = "West Bengal";

        public event System.EventHandler FrontDesk_ActivateWELMERIOMainWindow;
        public event System.EventHandler FrontDesk_LoadRestaurantModule;
        public event System.EventHandler FrontDesk_LoadBarModule;
        #region ======== CONSTRUCTOR, FORM EVENT, DELEGATE ========
        /// <summary>
        /// Runs before Form_Load. The privilege flags stored here (date, count, rate, sale and
        /// cash-book rights) are read by later handlers, such as the lock-period warning in
        /// Form_Shown.
        /// </summary>
        public FrontDeskTransaction(RLogHandler logHandler, UserPrivilege upCurrentUser, 
            bool bolIsProgramReadOnly, bool bolRestaurantEnabled, bool bolBarEnabled)
        {
            InitializeComponent();
            pbLogo.BackgroundImage = Images.FrontDesk;
            panSwitchToWELMERIO.BackgroundImage = Images.WELMERIO;
            panSwitchToRestaurant.BackgroundImage = Images.Restaurant;
            // The restaurant and bar switch panels are visible only when the caller enables those
            // modules; the switch panel to the main window always stays visible.
            panSwitchToRestaurant.Visible = bolRestaurantEnabled;
            panSwitchToBar.BackgroundImage = Images.Bar;
            panSwitchToBar.Visible = bolBarEnabled;
            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;
            _verAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // The status strip shows "v" followed by the four-part version of the executing
            // assembly.
            tslblVer.Text = "v" + _verAssemblyVersion.ToString();
            // The same overwritten setting database name appears later in the Database line of the
            // user-info tooltip built in Form_Load.
            WELMERIO_DATABASE_NAME = DBH.OverwrittenSettingDBName;
            // Starts with empty document and companion detail holders for check-in and
            // reservation, so later code never finds them null.
            _docDetailsCKInLoaded = new GuestDocDetails();
            _docDetailsResvLoaded = new GuestDocDetails();
            _guestCompanionDetailsCKInLoaded = new GuestCompanionDetails();
            // The guest-details grid is shown without column headers. Its columns come only from
            // the designer once Form_Load turns off AutoGenerateColumns for it.
            dgvGuestDetailsByRegistration.ColumnHeadersVisible = false;
            SetPreferenceStyle();
            // With AutoGenerateColumns off, binding a data source fills only the designer-defined
            // columns. Extra columns in a result set are not added to these grids.
            rdgvRoomReserve.AutoGenerateColumns = false;
            rdgvCKInReservationSearch.AutoGenerateColumns = false;
            rdgvCKInReservedRooms.AutoGenerateColumns = false;            
            rdgvCBReservationSearch.AutoGenerateColumns = false;
            rdgvCBAvailableTran.AutoGenerateColumns = false;
            rdgvCKOutReservationSearch.AutoGenerateColumns = false;
            rdgvCKOutReservedRooms.AutoGenerateColumns = false;
            rdgvBSReservationSearch.AutoGenerateColumns = false;
            rdgvBSRoomRent.AutoGenerateColumns = false;
            rdgvSMReservationSearch.AutoGenerateColumns = false;
            rdgvSMBills.AutoGenerateColumns = false;
            rdgvSMOtherTran.AutoGenerateColumns = false;
            // These ID columns stay bound but hidden, so rows keep their keys without showing
            // them.
            colRevCategoryID.Visible = false;
            colCKInRDCategoryID.Visible = false;
            colRestobarBillID.Visible = false;
            colOtherTranID.Visible = false;
            // In Category reservation mode, bookings are made by room category, so the room number
            // and name columns are hidden. Form_Load makes the matching choice of input control.
            if (FrontDeskSettings.Default.ReservationTypeName == "Category")
            {
                colRevRoomNo.Visible = false;
                colRevRoomName.Visible = false;
            }
            tsProgress.Visible = false;
            tslblProgress.Visible = false;
            tslblCurrentFinancialYear.Text = CachedCompanySetting.Default.CurrentFinancialYear;
            tslblCurrentFinancialYear.ToolTipText = "Financial Year# " + CachedCompanySetting.Default.CurrentFinancialYear;
            tslblInfo.Text = _upCurrentUser.UserName;
            tslblMsg.Text = "Ready";
            // An empty rectangle sits at the origin, so GetWorkingArea returns the working area of
            // the screen holding that point, excluding the taskbar. The form is then placed and
            // sized to fill it.
            Rectangle r = new Rectangle();
            r = Screen.GetWorkingArea(r);
            this.Location = r.Location;
            this.Size = r.Size;
            // Read here but acted on only at the end of the constructor, so the form is locked
            // after every other control has been set up.
            bool bolFrontDeskTransactionPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FrontDeskTransaction);
            _bolDateChangePrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FrontDeskTransactionDteChange);
            // Without the date-change privilege, all five date pickers stay disabled and keep the
            // dates that the reset routines set.
            dtpResvDate.Enabled = _bolDateChangePrivilegeAvailable;
            dtpCBTranDate.Enabled = _bolDateChangePrivilegeAvailable;
            dtpBSBillDate.Enabled = _bolDateChangePrivilegeAvailable;
            dtpCKInBookUptoFilterDate.Enabled = _bolDateChangePrivilegeAvailable;
            dtpCKInDateTime.Enabled = _bolDateChangePrivilegeAvailable;
            _bolCountChangePrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FrontDeskCountChange);
            _bolRateChangePrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.FrontDeskRateChange);
            _bolShowSaleDocPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc);
            _bolSaleAddPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocAdd);
            // Without sale-add rights, the billing split is disabled and its tab is removed.
            // Ctrl+6 then targets a tab that is no longer in the TabControl.
            splitBillingBase.Enabled = _bolSaleAddPrivilegeAvailable;
            if (!_bolSaleAddPrivilegeAvailable)
            {
                tabControl.TabPages.Remove(tbpBilling);
            }
            _bolCashDocAddPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDocAdd);
            // Cash-book rights work the same way: the split is disabled and tbpCashBook is removed
            // from the tab control.
            splitCashBookBase.Enabled = _bolCashDocAddPrivilegeAvailable;
            if (!_bolCashDocAddPrivilegeAvailable)
            {
                tabControl.TabPages.Remove(tbpCashBook);
            }
            // Read-only mode hides only the command panels of five tabs. The input controls stay
            // usable, but the tabs offer no buttons to save.
            if (bolIsProgramReadOnly)
            {
                gtlpReservationTabCommands.Visible = false;
                gtlpCheckInTabCommands.Visible = false;
                gtlpCashBookTabCommands.Visible = false;
                gtlpCheckOutTabCommands.Visible = false;
                gtlpBillRaiseTabCommands.Visible = false;
            }

            // Sets up a gold BackColor animation on the guest details group box. It restores the
            // original colour when done and stays enabled after completion, so it can run again.
            _awGuestDetails = new WELMERIO.Core.Util.RAnimation(this.gbGuestDetails, true, "BackColor");
            _awGuestDetails.RestoreColorChangeOnDone = true;
            _awGuestDetails.DisableAnimationOnComplete = false;
            _awGuestDetails.AnimationColor = Color.Gold;

            if(!bolFrontDeskTransactionPrivilegeAvailable)
            {
                DisableFormControl();
            }
        }        

        /// <summary>
        /// On any failure the catch disables the form and logs the error, and the finally block
        /// always closes whichever connections were opened.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            DBH oDBH = null;
            DBH oGROSSDBH = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //CHECK FRONTDESK VERSION
                using (FrontDeskVersionControlDialog frm = new FrontDeskVersionControlDialog())
                {
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        this.Dispose();
                        return;
                    }                    
                }                
                StringBuilder sbInfo = new StringBuilder();
                // A saved value of "Normal" restores a normal window. Any other value, including
                // the Maximized default when nothing is stored, opens the form maximized.
                this.WindowState = RegHandler.GetAppSetting(this.Name, "WinState", FormWindowState.Maximized).ToString().Equals("Normal") ? FormWindowState.Normal : FormWindowState.Maximized;
                _bolInclusiveTaxDocument = CachedCompanySetting.Default.IsSaleVATInclusive;
                rdgvCheckedInRoomStatus.AutoGenerateColumns = false;
                dgvGuestDetailsByRegistration.AutoGenerateColumns = false;

                // The first connection feeds InitSettingFromWELMERIODataBase; the second, opened on
                // the front-desk database name, serves version validation and the lookup lists.
                oDBH = new DBH("FrontDesk Init WELMERIO Connection", true);                
                oGROSSDBH = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName);
                
                // sbInfo is reused for the tooltip and then for two SQL texts. Setting Length to 0
                // clears it before each use, so no text from a previous use leaks in.
                sbInfo.Length = 0;
                sbInfo.AppendLine(WELMERIO.Core.SettingProvider.LicenseSetting.Default.MultiUser ? "Mode# Multi User Version" : "Mode# Single User Version");
                sbInfo.Append("Server# "); sbInfo.AppendLine(oGROSSDBH.Host);
                sbInfo.Append("User ID# "); sbInfo.AppendLine(_upCurrentUser.UserID);
                sbInfo.Append("Database# "); sbInfo.AppendLine(DBH.OverwrittenSettingDBName);
                sbInfo.Append("Privilege# "); sbInfo.AppendLine(_upCurrentUser.IsAdminUser ? "Administrator" : "Standard");
                sbInfo.Append("Logged in at# "); sbInfo.Append(DateTime.Now.ToString());
                tslblInfo.ToolTipText = sbInfo.ToString();

                rcmbTenderLedger.ShowInsertButton = false;
                rcmbTenderLedger.ShowDetailsButton = false;
                // The Balance column of the tender ledger combo is hidden unless the company
                // setting is Display. OwnerType is hidden in every case.
                if (CachedCompanySetting.Default.CashBookLedgerBalanceDisplayMode != LedgerBalanceDisplayMode.Display)
                {
                    rcmbTenderLedger.DefaultInvisibleColumns.Add((int)MasterTableColumnIndex.Balance);
                }
                rcmbTenderLedger.DefaultInvisibleColumns.Add((int)MasterTableColumnIndex.OwnerType);
                // The ledger combo is added to the settlement tender grid's own control
                // collection, so it is placed inside that grid rather than on the form.
                rdgvSMTender.Controls.Add(rcmbTenderLedger);
                // Settings are loaded before the version check and the lookup lists, which all
                // work through the second connection.
                InitSettingFromWELMERIODataBase(oDBH);
                ValidateVersionWithSettings(oGROSSDBH);                
                RefreshMarketingAgentList(oGROSSDBH);
                // "Category" shows the category combo and loads its list. "Name" shows the
                // room-name box. Any other value, including an empty one, falls back to the
                // room-number input.
                if (FrontDeskSettings.Default.ReservationTypeName == "Category")
                {
                    cmbResvByRoomCategory.Visible = true;
                    numResvByRoomNumber.Visible = false;
                    txtResvByRoomName.Visible = false;
                    RefreshRoomCategoryList(oGROSSDBH);
                }
                else if (FrontDeskSettings.Default.ReservationTypeName == "Name")
                {
                    cmbResvByRoomCategory.Visible = false;
                    numResvByRoomNumber.Visible = false;
                    txtResvByRoomName.Visible = true;
                }
                else
                {
                    cmbResvByRoomCategory.Visible = false;
                    numResvByRoomNumber.Visible = true;
                    txtResvByRoomName.Visible = false;
                }


                // Check-in has only two modes: "Name" shows the room-name box, and every other
                // value shows the room-number input.
                if (FrontDeskSettings.Default.CheckInTypeName == "Name")
                {
                    numCKInByRoomNumber.Visible = false;
                    txtCKInByRoomName.Visible = true;
                }
                else
                {
                    numCKInByRoomNumber.Visible = true;
                    txtCKInByRoomName.Visible = false;
                }
                
                // Column layouts are restored from saved preferences under a per-grid key prefix,
                // before either grid is filled.
                PrefUtil.LoadDataGridViewColumnPreference(rdgvCheckedInRoomStatus, "[FRONTDESK]CHECKED_IN_DETAILS_DGV_");
                PrefUtil.LoadDataGridViewColumnPreference(dgvGuestDetailsByRegistration, "[FRONTDESK]GUEST_DETAILS_BY_REGI_DGV_");
                
                // The checked-in grid lists stays that have a check-in time but no check-out time,
                // which are the rooms currently occupied. The inner joins drop any stay without
                // matching room, category, reservation or guest rows.
                _paramCheckedInRoomsGrid = new DataInstructionParam();
                sbInfo.Length = 0;
                sbInfo.AppendLine("SELECT CO.iRoomNo AS [Room-No],");
                sbInfo.AppendLine("   RM.vRoomName AS [Room-Name],");
                sbInfo.AppendLine("   GM.vGRCNo AS [GRC-No],");
                sbInfo.AppendLine("   CO.vReservationNo AS [Reservation-No],");
                sbInfo.AppendLine("   RC.vRoomCategory AS Category,");
                sbInfo.AppendLine("   CO.dteCheckIn AS [Checked-In],");
                sbInfo.AppendLine("   CO.dteExptCheckOut AS [Expt-Check-Out]");
                sbInfo.AppendLine("FROM BookCheckInOut AS CO");
                sbInfo.AppendLine("INNER JOIN RoomMaster AS RM ON CO.iRoomNo = RM.iRoomNo");
                sbInfo.AppendLine("INNER JOIN RoomCategory AS RC ON RM.iRoomCategoryID = RC.iRoomCategoryID");
                sbInfo.AppendLine("INNER JOIN Reservation AS RV ON CO.vReservationNo = RV.vReservationNo");
                sbInfo.AppendLine("INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbInfo.AppendLine("WHERE CO.dteCheckIn IS NOT NULL AND CO.dteCheckOut IS NULL");
                sbInfo.AppendLine("ORDER BY [Room-No]");
                _paramCheckedInRoomsGrid.SqlCmd.CommandText = sbInfo.ToString();
                // Fills the checked-in grid right away, using the query just set on
                // _paramCheckedInRoomsGrid.
                RefreshCheckedInRoomInfoGrid(1000);
                
                // Only the @vReservationNo parameter, up to 20 characters, is declared here. Its
                // value must be assigned before each run of the guest-details procedure.
                _paramGuestDetailsByRegistrationGrid = new DataInstructionParam();
                _paramGuestDetailsByRegistrationGrid.SqlCmd.CommandText = "[dbo].[GuestDetailsByRegistration]";
                _paramGuestDetailsByRegistrationGrid.SqlCmd.CommandType = CommandType.StoredProcedure;
                _paramGuestDetailsByRegistrationGrid.SqlCmd.Parameters.Add("@vReservationNo", SqlDbType.NVarChar, 20);
                _paramGuestDetailsByRegistrationGrid.ThreadSleepMillSec = 0;

                // The room-info query starts from every room and LEFT JOINs the current occupancy.
                // A vacant room still appears, with NULL reservation, GRC, guest and check-in
                // columns.
                _paramInfoGrid = new DataInstructionParam();
                sbInfo.Length = 0;
                sbInfo.AppendLine("SELECT RM.iRoomNo AS [Room-No],");
                sbInfo.AppendLine("       RM.vRoomName AS [Room-Name],");
                sbInfo.AppendLine("       RM.iFloorNo AS Floor,");
                sbInfo.AppendLine("       RC.vRoomCategory AS [Room-Category],");
                sbInfo.AppendLine("       RSV.vReservationNo AS [Reservation-No],");
                sbInfo.AppendLine("       RSV.vGRCNo AS [GRC-No],");
                sbInfo.AppendLine("       RSV.vGuestName AS [Guest-Name],"); 
                sbInfo.AppendLine("       RSV.dteCheckIn AS [Check-In]");
                sbInfo.AppendLine("FROM RoomMaster AS RM");                
                sbInfo.AppendLine("INNER JOIN RoomCategory AS RC ON RM.iRoomCategoryID = RC.iRoomCategoryID");
                sbInfo.AppendLine("LEFT OUTER JOIN");
                sbInfo.AppendLine("(");
                sbInfo.AppendLine("    SELECT CO.iRoomNo,");
                sbInfo.AppendLine("           GM.vGRCNo,");
                sbInfo.AppendLine("           CO.vReservationNo,");
                // The guest name is trimmed after joining its parts. For example, salutation "Mr",
                // first name "Ravi" and last name "Das" give "Mr Ravi Das". An empty salutation
                // gives " Ravi", LTRIM makes it "Ravi", and the result is "Ravi Das".
                sbInfo.AppendLine("           RTRIM(LTRIM(GM.vSalutation+N' '+GM.vFirstName)+N' '+GM.vLastName) AS vGuestName,");
                sbInfo.AppendLine("           CO.dteCheckIn");
                sbInfo.AppendLine("    FROM BookCheckInOut AS CO");
                sbInfo.AppendLine("    INNER JOIN Reservation AS RV ON CO.vReservationNo = RV.vReservationNo");
                sbInfo.AppendLine("    INNER JOIN GuestMaster AS GM ON RV.iGuestID = GM.iGuestID");
                sbInfo.AppendLine("    WHERE CO.dteCheckIn IS NOT NULL");
                sbInfo.AppendLine("      AND CO.dteCheckOut IS NULL");
                sbInfo.AppendLine(") AS RSV ON RM.iRoomNo = RSV.iRoomNo");
                // Rooms are sorted by floor, highest first, and then by room number within each
                // floor.
                sbInfo.AppendLine("ORDER BY Floor DESC, [Room-No];");
                _paramInfoGrid.SqlCmd.CommandText = sbInfo.ToString();
                _paramInfoGrid.ThreadSleepMillSec = 1000;
                // The room-info query is handed to the background worker with _paramInfoGrid as
                // its argument, so Form_Load continues without waiting for the result.
                bgwInfoGrid.RunWorkerAsync(_paramInfoGrid);
                cmbGuestSearchBy.SelectedIndex = 0;
                // The tab forms are reset only after every lookup list and query parameter above
                // is ready, since the reset routines fill controls that depend on them.
                ResetReservationForm();
                ResetCheckInForm(true);
                ResetCashBookForm();
                ResetCheckOutForm();
                ResetBillingForm();
                ResetSettlementForm();
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                // A failed load leaves the form disabled. Form_Shown and Form_KeyDown then see
                // splitCheckedInRoomAndRight disabled and offer only the Escape close.
                DisableFormControl();

                // Only one level of inner exception is added to the logged message. Deeper causes
                // are not included.
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return;
            }
            finally
            {
                // Both connections are closed whether loading returned normally or failed. Each is
                // checked for null because either may not have been created.
                if (oDBH != null)
                {
                    oDBH.CloseConnection();
                    oDBH = null;
                }
                if (oGROSSDBH != null)
                {
                    oGROSSDBH.CloseConnection();
                    oGROSSDBH = null;
                }
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Splitter positions are restored here, after the form is shown at its final window state,
        /// because a splitter distance is limited by the current size of its container.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            try
            {
                // Each splitter's distance is read by form name and splitter name, with its
                // current distance as the default. A missing entry therefore leaves the layout
                // unchanged.
                splitContainerLeftMost.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitContainerLeftMost.Name, splitContainerLeftMost.SplitterDistance));

                splitCheckedInRoomAndRight.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitCheckedInRoomAndRight.Name, splitCheckedInRoomAndRight.SplitterDistance));

                splitMainInputAndRight.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitMainInputAndRight.Name, splitMainInputAndRight.SplitterDistance));

                splitContainerRightMost.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitContainerRightMost.Name, splitContainerRightMost.SplitterDistance));

                splitCashBookBase.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitCashBookBase.Name, splitCashBookBase.SplitterDistance));
                
                splitCheckOutBase.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitCheckOutBase.Name, splitCheckOutBase.SplitterDistance));
                
                splitBillingBase.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitBillingBase.Name, splitBillingBase.SplitterDistance));

                splitSettlementBase.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitSettlementBase.Name, splitSettlementBase.SplitterDistance));

                splitBSBillsWithSettment.SplitterDistance = MyCore.GetInt(RegHandler.GetAppSetting(this.Name,
                    splitBSBillsWithSettment.Name, splitBSBillsWithSettment.SplitterDistance));
                // A disabled form stops here, after its layout is restored but before the lock
                // warning and the focus change.
                if(!splitCheckedInRoomAndRight.Enabled)
                {
                    return;
                }
                // The check uses a date in the current financial year chosen for today, and only
                // when period locking is enabled. The label shows whether that date falls in a
                // locked period.
                bool bolTranDateInLockPeriod = CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && CachedCompanySetting.Default.IsDocDateInLockPeriod(SettingUtility.GetValidDateInCurrentFinancialYearForNow());
                lblTranPeriodLockMsg.Visible = bolTranDateInLockPeriod;
                if (bolTranDateInLockPeriod)
                {
                    // Users who may change dates are told the date is locked and can pick another
                    // one. Other users see the period itself reported as locked.
                    if (_bolDateChangePrivilegeAvailable)
                    {
                        Msg.ShowWarning("Transaction date in Locked Period");
                    }
                    else
                    {
                        Msg.ShowWarning("Transaction Period Locked!");
                    }
                }

                // Clears the text highlight the province combo may get when it is shown, then
                // moves focus to the reservation number box.
                cmbResvGuestProvince.SelectionLength = 0;
                txtResvNo.Focus();
            }
            catch { }
        }
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // On a locked form only Escape does anything, and it closes the form without asking.
            if (!splitCheckedInRoomAndRight.Enabled)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    this.Close();
                }
                return;
            }
            // Ctrl with a digit from 1 to 7 selects a tab and returns. Any other Ctrl key falls
            // through to the shortcut checks below.
            if (e.Control)
            {
                try
                {
                    if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
                    {
                        e.SuppressKeyPress = true;
                        tabControl.SelectTab(tbpRoomQuery);
                        return;
                    }
                    else if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
                    {
                        e.SuppressKeyPress = true;
                        tabControl.SelectTab(tbpReservation);
                        return;
                    }
                    else if (e.KeyCode == Keys.D3 || e.KeyCode == Keys.NumPad3)
                    {
                        e.SuppressKeyPress = true;
                        tabControl.SelectTab(tbpCheckIn);
                        return;
                    }
                    else if (e.KeyCode == Keys.D4 || e.KeyCode == Keys.NumPad4)
                    {
                        e.SuppressKeyPress = true;
                        tabControl.SelectTab(tbpCashBook);
                        return;
                    }
                    else if (e.KeyCode == Keys.D5 || e.KeyCode == Keys.NumPad5)
                    {
                        e.SuppressKeyPress = true;
                        tabControl.SelectTab(tbpCheckOut);
                        return;
                    }
                    else if (e.KeyCode == Keys.D6 || e.KeyCode == Keys.NumPad6)
                    {
                        // tbpBilling may have been removed in the constructor. The empty catch
                        // below keeps a failed tab selection inside this handler.
                        e.SuppressKeyPress = true;
                        tabControl.SelectTab(tbpBilling);
                        return;
                    }
                    else if (e.KeyCode == Keys.D7 || e.KeyCode == Keys.NumPad7)
                    {
                        e.SuppressKeyPress = true;
                        tabControl.SelectTab(tbpSettlement);
                        return;
                    }
                }
                catch { }
            }
            // F10 or Ctrl+S presses the Save button of the current tab. On the room query or
            // settlement tab nothing happens and the key press is not suppressed.
            if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
            {
                if (tabControl.SelectedTab == tbpReservation)
                {
                    e.SuppressKeyPress = true;
                    cmdResvSave.PerformClick();
                }
                else if (tabControl.SelectedTab == tbpCheckIn)
                {
                    e.SuppressKeyPress = true;
                    cmdCKInSave.PerformClick();
                }
                else if (tabControl.SelectedTab == tbpCashBook)
                {
                    e.SuppressKeyPress = true;
                    cmdCBSave.PerformClick();
                }
                else if (tabControl.SelectedTab == tbpCheckOut)
                {
                    e.SuppressKeyPress = true;
                    cmdCKOutSave.PerformClick();
                }
                else if (tabControl.SelectedTab == tbpBilling)
                {
                    e.SuppressKeyPress = true;
                    cmdBSSave.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F11 || (e.KeyCode == Keys.P && e.Control))
            {
                if (tabControl.SelectedTab == tbpReservation)
                {
                    e.SuppressKeyPress = true;
                    cmdResvSavePrint.PerformClick();
                }
                else if (tabControl.SelectedTab == tbpCheckIn)
                {
                    e.SuppressKeyPress = true;
                    cmdCKInSavePrint.PerformClick();
                }
                else if (tabControl.SelectedTab == tbpCashBook)
                {
                    e.SuppressKeyPress = true;
                    cmdCBSavePrint.PerformClick();
                }
                else if (tabControl.SelectedTab == tbpCheckOut)
                {
                    e.SuppressKeyPress = true;
                    cmdCKOutSavePrint.PerformClick();
                }
                else if (tabControl.SelectedTab == tbpBilling)
                {
                    e.SuppressKeyPress = true;
                    cmdBSSavePrint.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.R && e.Control && tabControl.SelectedTab == tbpReservation)
            {
                e.SuppressKeyPress = true;
                cmdResvResetGuestDetails.PerformClick();
            }
            else if (e.KeyCode == Keys.H && e.Control && tabControl.SelectedTab == tbpReservation)
            {
                e.SuppressKeyPress = true;
                cmdResvCalendar.PerformClick();
            }
            else if (e.KeyCode == Keys.E && e.Control)
            {
                if (tabControl.SelectedTab == tbpCheckIn)
                {
                    e.SuppressKeyPress = true;
                    cmdCKInEditGuestDetails.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // If the focused control is a combo box with its list open, the handler returns
                // without suppressing the key, so Escape closes the list instead of the form.
                ComboBox c = FormWinAPI.GetFocusControl() as ComboBox;
                if (c != null && c.DroppedDown)
                {
                    return;
                }

                e.SuppressKeyPress = true;
                // Only Yes closes the form. No, Cancel and closing the dialog all keep it open.
                if (Msg.AskQuestion("Are you sure to close the form?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    this.Close();
                }
            }
        }
        #endregion ======== CONSTRUCTOR, EVENT ========
    }
}
