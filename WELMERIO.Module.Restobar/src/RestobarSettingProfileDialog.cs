/*
 * Lets an operator review every user and edit one user's restobar defaults at a time: sale ledger,
 * cash ledger and location for restaurant and bar, service place, party ledger, term ledger, and
 * bill and balance display. Form_Load opens one database connection in _dbh, fills the user grid
 * and every lookup combo, then applies defaults. The combos must be filled before a grid click
 * maps a stored profile's IDs onto them. Clicking a row's edit button loads that user's
 * RestobarProfileSetting into _rpsCurrentlyLoadedRestobarProfile. Save copies the controls back
 * and persists it, while Cancel either drops it or closes the dialog. _bolSettingChanged tracks
 * user edits and is cleared after every programmatic fill.
 */
namespace WELMERIO.Module.Restobar
{
    using WELMERIO.Core;
    using WELMERIO.Core.RUtil;
    using WELMERIO.Core.SettingProvider;
    using WELMERIO.Core.Util;
    using WELMERIO.Core.Util.Forms;
    using static WELMERIO.Core.Util.StructUtil;
    using WELMERIO.Data.Structure;
    using WELMERIO.Module.Restobar.Properties;
    using WELMERIO.Shared.SQLClient;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Lists all users and edits one user's restobar profile at a time. The grid is disabled while
    /// a profile is open, and the parameter panel and Save button are shown only in that state.
    /// </summary>
    public class RestobarSettingProfileDialog : FormExtended
    {
        /// <summary>
        /// Set by SettingChanged, which every parameter combo's SelectedIndexChanged and the
        /// checkbox's CheckedChanged call, including when code changes them. It is cleared after
        /// each programmatic fill, save and cancel, so while it is false a Save press just runs
        /// Cancel.
        /// </summary>
        private bool _bolSettingChanged;
        /// <summary>
        /// Set only in cmdSave_Click after SaveSetting returns without throwing. cmdCancel_Click
        /// reads it when closing to pick the dialog result.
        /// </summary>
        private bool _bolUsersProfileUpdated;
        /// <summary>
        /// Created in Form_Load and used by every list query. Form_FormClosed closes its
        /// connection.
        /// </summary>
        private DBH _dbh;
        /// <summary>
        /// Save writes every control value into this object before calling SaveSetting on it.
        /// </summary>
        private RestobarProfileSetting _rpsCurrentlyLoadedRestobarProfile;
        /// <summary>
        /// Receives the message and any inner exception message from each catch block here, tagged
        /// with the current method and class name.
        /// </summary>
        private RLogHandler _logHandler;
        private UserPrivilege _upCurrentUser;
        /// <summary>
        /// Holds the components created with this container; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpProfileParam;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Label label168;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRestobarDefaultTermSign;
        private System.Windows.Forms.Label label42;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultRestobarTermLedger;
        private System.Windows.Forms.GroupBox gbDefaultSaleLedger;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultSaleLedgerBar;
        private System.Windows.Forms.Label label44;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultSaleLedgerRestaurant;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label54;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultRestobarParty;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label56;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultServicePlace;
        private System.Windows.Forms.GroupBox gbDefaultLocation;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultLocationBar;
        private System.Windows.Forms.Label label41;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultLocationRestaurant;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.GroupBox gbDefaultCashLedger;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultCashLedgerBar;
        private System.Windows.Forms.Label label131;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultCashLedgerRestaurant;
        private System.Windows.Forms.Label label132;
        private System.Windows.Forms.GroupBox groupBox13;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRestoLastBillType;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label57;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRestobarLedgerBalance;
        private System.Windows.Forms.Label label55;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRestoLastBillCount;
        private WELMERIO.Controls.Extended.RDataGridView rdgvUsers;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbAllowChangeServicePlace;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkAllowRoomService;

        /// <summary>
        /// The constructor only builds the controls and stores its arguments. The database
        /// connection and all lists are set up later in Form_Load, so nothing can be edited until
        /// the form has loaded.
        /// </summary>
        public RestobarSettingProfileDialog(RLogHandler logHandler, UserPrivilege upCurrentUser)
        {
            this.InitializeComponent();
            this._logHandler = logHandler;
            this._upCurrentUser = upCurrentUser;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers every query below and is restored in the finally block
                // whatever happens.
                Cursor.Current = Cursors.WaitCursor;
                // Row and alternating row colours come from the preference settings and are
                // applied before any data is bound.
                this.rdgvUsers.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVDefaultRowColor;
                this.rdgvUsers.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;
                // One connection serves the user query and all six lookup lists. The string
                // argument is passed to DBH as given.
                this._dbh = new DBH("Restobar Setting Profile Connection");
                Exception ex = null;
                // GetConnection reports failure by returning null and is expected to fill ex
                // through the ref argument. Its message, plus the inner exception's message if
                // there is one, is logged as an error before the user sees a generic message.
                if (this._dbh.GetConnection(ref ex) == null)
                {
                    StringBuilder builder = new StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        builder.AppendLine();
                        builder.AppendLine(ex.InnerException.Message);
                    }
                    this._logHandler.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                    // With no connection the parameter panel stays disabled. The finally block
                    // still runs and applies defaults to whatever lists exist.
                    this.tlpProfileParam.Enabled = false;
                    Msg.ShowError("Connection to the database failed!");
                }
                else
                {
                    // The user grid is filled first. If this query throws, control jumps to the
                    // catch, the lookup lists stay empty and the panel is disabled.
                    this.InitUserList();
                    // The grid starts disabled in the designer and is enabled only when at least
                    // one user row exists.
                    if (this.rdgvUsers.RowCount > 0)
                    {
                        this.rdgvUsers.Enabled = true;
                    }
                    // Room service can be toggled only when the front desk module is enabled. The
                    // stored value is still shown and saved either way.
                    this.chkAllowRoomService.Enabled = CachedCompanySetting.Default.IsFrontDeskModuleEnabled;
                    // These items must be added before the finally block calls
                    // SelectLedgerDisplayMode. FieldValue holds the enum name, which
                    // GetSelectedLedgerDisplayMode parses back into the enum.
                    this.cmbRestobarLedgerBalance.Items.Add(new FieldAlise(LedgerBalanceDisplayMode.NoDisplay.ToString(), "Do Not Display"));
                    this.cmbRestobarLedgerBalance.Items.Add(new FieldAlise(LedgerBalanceDisplayMode.ExceptCashBank.ToString(), "Except Cash-Bank"));
                    this.cmbRestobarLedgerBalance.Items.Add(new FieldAlise(LedgerBalanceDisplayMode.Display.ToString(), "Display All"));
                    // Each of these six methods clears its combos, puts an ID 0 entry first, then
                    // appends one item per database row. An exception in any of them skips the
                    // ones after it.
                    this.InitSaleLedgerListsFromDBForRestobar();
                    this.InitCashLedgerListsFromDBForRestobar();
                    this.InitLocationListsFromDBForRestobar();
                    this.InitServicePlaceListsFromDB();
                    this.InitDefaultPartyLedgerForRestroFromDB();
                    this.InitDefaultTermLedgerForRestroFromDB();
                }
            }
            catch (Exception exception)
            {
                // Any failure while loading disables the parameter panel. The grid may already be
                // enabled if the user query succeeded before the failure.
                this.tlpProfileParam.Enabled = false;
                Msg.ShowError(exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                this._logHandler.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                this.SetDefaultInputFieldValue();
                // Setting SelectedIndex in SetDefaultInputFieldValue raises SelectedIndexChanged,
                // which is wired to SettingChanged, so the flag is cleared after the defaults are
                // applied. Otherwise the dialog would open already marked as changed.
                this._bolSettingChanged = false;
                Cursor.Current = Cursors.Default;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys reach it before the focused control.
            // Suppressing the key press stops the control from also acting on it.
            if ((e.KeyCode == Keys.F10) || (e.Control && (e.KeyCode == Keys.S)))
            {
                e.SuppressKeyPress = true;
                // PerformClick only raises Click when the button can be selected, so F10 or Ctrl+S
                // does nothing unless a profile is open for editing.
                this.cmdSave.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                // The first Esc leaves edit mode and a second Esc closes the dialog, matching the
                // two roles of cmdCancel.
                this.cmdCancel.PerformClick();
            }
        }

        /// <summary>
        /// Any exception from CloseConnection is swallowed, so closing the dialog is not
        /// interrupted by it.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // _dbh is null if Form_Load threw before creating it.
                if (this._dbh != null)
                {
                    this._dbh.CloseConnection();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Binds all rows of Users to the grid and appends the edit button column.
        /// rdgvUsers_CellClick depends on both the column order here and the button being last.
        /// </summary>
        private void InitUserList()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("SELECT vUserID AS [User-ID],");
            builder.AppendLine(" vUserName AS [User-Name],");
            // Status and type are shown as text. A value other than 1, including NULL, falls to
            // the ELSE branch, so for example bolEnabled = 0 shows Disabled.
            builder.AppendLine(" CASE ");
            builder.AppendLine("  WHEN bolEnabled = 1");
            builder.AppendLine("   THEN N'Enabled'");
            builder.AppendLine("  ELSE N'Disabled'");
            builder.AppendLine("  END AS [A/c-Status],");
            builder.AppendLine(" CASE ");
            builder.AppendLine("  WHEN bolAdmin = 1");
            builder.AppendLine("   THEN N'Administrative'");
            builder.AppendLine("  ELSE N'Standard'");
            builder.AppendLine("  END AS [A/c-Type]");
            builder.AppendLine("FROM Users AS U");
            builder.AppendLine("ORDER BY [User-ID]");
            string commandText = builder.ToString();
            // The result table becomes the grid's data source, and its columns follow the SELECT
            // order: User-ID, User-Name, A/c-Status, A/c-Type.
            DataTable table = this._dbh.GetInitedDataTableObject(commandText, true);
            this.rdgvUsers.DataSource = table;
            // The data columns are made read-only before the button column is added. The button
            // column therefore stays clickable and ends up as the last column.
            foreach (DataGridViewColumn column in this.rdgvUsers.Columns)
            {
                column.ReadOnly = true;
            }
            // With four data columns this button becomes column index 4, which equals ColumnCount
            // - 1 in the click handler.
            DataGridViewButtonColumn dgvbcEditProfile = new DataGridViewButtonColumn();
            dgvbcEditProfile.HeaderText = "";
            dgvbcEditProfile.Name = "dgvbc";
            dgvbcEditProfile.Resizable = DataGridViewTriState.False;
            // UseColumnTextForButtonValue makes every row's button show this text instead of a
            // cell value.
            dgvbcEditProfile.Text = "Edit Profile";
            dgvbcEditProfile.UseColumnTextForButtonValue = true;
            this.rdgvUsers.Columns.Add(dgvbcEditProfile);
            // Columns size to their content, and User-Name is then switched to fill below.
            this.rdgvUsers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Column 1 is User-Name from the query order. It takes the remaining width and never
            // shrinks below 100.
            this.rdgvUsers.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.rdgvUsers.Columns[1].MinimumWidth = 100;
        }

        /// <summary>
        /// Fills both sale-ledger combos with the same list: Undefined first, then the ledgers
        /// returned by the query, sorted by name.
        /// </summary>
        private void InitSaleLedgerListsFromDBForRestobar()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("SELECT GL.vLedgerName,");
            builder.AppendLine(" GL.iLedgerID");
            builder.AppendLine("FROM GLedger AS GL");
            builder.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            // Only ledgers whose ledger type has the nature Sales are listed. A ledger with no
            // matching LedgerType row is excluded by the inner join.
            builder.AppendLine("WHERE (LT.vLedgerNature = N'Sales')");
            builder.AppendLine("ORDER BY GL.vLedgerName");
            string commandText = builder.ToString();
            long saleLedgerIDModeRestaurant = RestobarSetting.Default.SaleLedgerIDModeRestaurant;
            long saleLedgerIDModeBar = RestobarSetting.Default.SaleLedgerIDModeBar;
            this.cmbDefaultSaleLedgerRestaurant.Items.Clear();
            this.cmbDefaultSaleLedgerBar.Items.Clear();
            // Index 0 is always "Undefined" with ID 0, so an unset profile value saves as 0 and
            // SetDefaultInputFieldValue can always select index 0. The same item instance is
            // shared by both combos.
            MyItem item = new MyItem("Undefined", 0L);
            this.cmbDefaultSaleLedgerRestaurant.Items.Add(item);
            this.cmbDefaultSaleLedgerBar.Items.Add(item);
            DataTable table = this._dbh.GetInitedDataTableObject(commandText, true);
            // Example: rows for ledgers named Bar Sales (ID 7) and Food Sales (ID 3) give the list
            // Undefined(0), Bar Sales(7), Food Sales(3) in both combos. Choosing Bar Sales then
            // saves 7 through MyItem.MyLong.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Convert.ToInt64 throws on a DBNull ID, which stops the fill and is handled by
                // Form_Load's catch.
                long iLedgerID = Convert.ToInt64(table.Rows[i]["iLedgerID"]);
                item = new MyItem(table.Rows[i]["vLedgerName"].ToString(), iLedgerID);
                this.cmbDefaultSaleLedgerRestaurant.Items.Add(item);
                this.cmbDefaultSaleLedgerBar.Items.Add(item);
            }
        }

        /// <summary>
        /// Follows the same pattern as the sale-ledger fill, restricted to ledgers whose type
        /// nature is Cash in Hand. Both cash combos share each item.
        /// </summary>
        private void InitCashLedgerListsFromDBForRestobar()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("SELECT GL.vLedgerName,");
            builder.AppendLine(" GL.iLedgerID");
            builder.AppendLine("FROM GLedger AS GL");
            builder.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            builder.AppendLine("WHERE (LT.vLedgerNature = N'Cash in Hand')");
            builder.AppendLine("ORDER BY GL.vLedgerName");
            string commandText = builder.ToString();
            long cashLedgerIDModeRestaurant = RestobarSetting.Default.CashLedgerIDModeRestaurant;
            long cashLedgerIDModeBar = RestobarSetting.Default.CashLedgerIDModeBar;
            this.cmbDefaultCashLedgerRestaurant.Items.Clear();
            this.cmbDefaultCashLedgerBar.Items.Clear();
            MyItem item = new MyItem("Undefined", 0L);
            this.cmbDefaultCashLedgerRestaurant.Items.Add(item);
            this.cmbDefaultCashLedgerBar.Items.Add(item);
            DataTable table = this._dbh.GetInitedDataTableObject(commandText, true);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                long iLedgerID = Convert.ToInt64(table.Rows[i]["iLedgerID"]);
                item = new MyItem(table.Rows[i]["vLedgerName"].ToString(), iLedgerID);
                this.cmbDefaultCashLedgerRestaurant.Items.Add(item);
                this.cmbDefaultCashLedgerBar.Items.Add(item);
            }
        }

        /// <summary>
        /// Fills both location combos with the company default location as ID 0, then every row of
        /// Location.
        /// </summary>
        private void InitLocationListsFromDBForRestobar()
        {
            long locationIDModeRestaurant = RestobarSetting.Default.LocationIDModeRestaurant;
            long locationIDModeBar = RestobarSetting.Default.LocationIDModeBar;
            this.cmbDefaultLocationRestaurant.Items.Clear();
            this.cmbDefaultLocationBar.Items.Clear();
            // For locations, ID 0 is shown under the company's default store location name instead
            // of "Undefined". Saving 0 therefore means that default location.
            MyItem item = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0L);
            this.cmbDefaultLocationRestaurant.Items.Add(item);
            this.cmbDefaultLocationBar.Items.Add(item);
            // There is no ORDER BY, so locations appear in whatever order the database returns
            // them.
            string commandText = "SELECT iLocationID, vLocationName FROM Location";
            DataTable table = this._dbh.GetInitedDataTableObject(commandText, true);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                long iLocationID = Convert.ToInt64(table.Rows[i]["iLocationID"]);
                item = new MyItem(table.Rows[i]["vLocationName"].ToString(), iLocationID);
                this.cmbDefaultLocationRestaurant.Items.Add(item);
                this.cmbDefaultLocationBar.Items.Add(item);
            }
        }

        /// <summary>
        /// Fills the single service-place combo with Undefined as ID 0, then every ServicePlace
        /// row.
        /// </summary>
        private void InitServicePlaceListsFromDB()
        {
            long defaultServicePlaceID = RestobarSetting.Default.DefaultServicePlaceID;
            this.cmbDefaultServicePlace.Items.Clear();
            MyItem item = new MyItem("Undefined", 0L);
            this.cmbDefaultServicePlace.Items.Add(item);
            // Columns iID and vPlace are read by name in the loop below. The ID 0 entry stays
            // first whatever order the rows arrive in.
            string commandText = "SELECT iID, vPlace FROM ServicePlace";
            DataTable table = this._dbh.GetInitedDataTableObject(commandText, true);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                long iServicePlaceID = Convert.ToInt64(table.Rows[i]["iID"]);
                item = new MyItem(table.Rows[i]["vPlace"].ToString(), iServicePlaceID);
                this.cmbDefaultServicePlace.Items.Add(item);
            }
        }

        private void InitDefaultPartyLedgerForRestroFromDB()
        {
            long defaultPartyLedgerID = RestobarSetting.Default.DefaultPartyLedgerID;
            this.cmbDefaultRestobarParty.Items.Clear();
            MyItem item = new MyItem("Undefined", 0L);
            this.cmbDefaultRestobarParty.Items.Add(item);
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("SELECT GL.iLedgerID,");
            builder.AppendLine(" GL.vLedgerName");
            builder.AppendLine("FROM GLedger AS GL");
            builder.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            // The three natures are combined with OR inside parentheses, so a ledger qualifies if
            // its type has any one of them.
            builder.AppendLine("WHERE (");
            builder.AppendLine("  LT.vLedgerNature = N'Cash in Hand'");
            builder.AppendLine("  OR LT.vLedgerNature = N'Cash at Bank'");
            builder.AppendLine("  OR LT.vLedgerNature = N'Sundry Debtors'");
            builder.AppendLine("  )");
            string commandText = builder.ToString();
            // There is no ORDER BY, so party ledgers appear in whatever order the database returns
            // them. The list covers cash, bank and sundry debtor ledgers.
            DataTable table = this._dbh.GetInitedDataTableObject(commandText, true);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                long iLedgerID = Convert.ToInt64(table.Rows[i]["iLedgerID"]);
                item = new MyItem(table.Rows[i]["vLedgerName"].ToString(), iLedgerID);
                this.cmbDefaultRestobarParty.Items.Add(item);
            }
        }

        /// <summary>
        /// Fills the term-ledger combo from the VW_TermLedger view, after an Undefined entry with
        /// ID 0.
        /// </summary>
        private void InitDefaultTermLedgerForRestroFromDB()
        {
            long defaultTermLedgerID = RestobarSetting.Default.DefaultTermLedgerID;
            this.cmbDefaultRestobarTermLedger.Items.Clear();
            MyItem item = new MyItem("Undefined", 0L);
            this.cmbDefaultRestobarTermLedger.Items.Add(item);
            // Columns are read by position below: 0 is ID and 1 is Ledger-Name. ORDER BY 2 sorts
            // by name.
            string commandText = "SELECT ID, [Ledger-Name] FROM VW_TermLedger ORDER BY 2";
            DataTable table = this._dbh.GetInitedDataTableObject(commandText, true);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                long iLedgerID = Convert.ToInt64(table.Rows[i][0]);
                item = new MyItem(table.Rows[i][1].ToString(), iLedgerID);
                this.cmbDefaultRestobarTermLedger.Items.Add(item);
            }
        }

        /// <summary>
        /// The combo items are matched by enum name. If no item matches, the first item is
        /// selected, which is NoDisplay given the order of items added in Form_Load. An empty
        /// combo is left untouched.
        /// </summary>
        private void SelectLedgerDisplayMode(ComboBox cmbDocLedgerBalance, LedgerBalanceDisplayMode ledgerBalanceDisplayMode)
        {
            // Example: for ExceptCashBank the loop compares against the three FieldValue names and
            // stops at index 1. Every item must be a FieldAlise, because the cast throws for any
            // other item type.
            for (int i = 0; i < cmbDocLedgerBalance.Items.Count; i++)
            {
                if (((FieldAlise)cmbDocLedgerBalance.Items[i]).FieldValue == ledgerBalanceDisplayMode.ToString())
                {
                    cmbDocLedgerBalance.SelectedIndex = i;
                    return;
                }
            }
            if (cmbDocLedgerBalance.Items.Count > 0)
            {
                cmbDocLedgerBalance.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns NoDisplay when nothing is selected, so saving never fails on an empty
        /// selection.
        /// </summary>
        private LedgerBalanceDisplayMode GetSelectedLedgerDisplayMode(ComboBox cmbDocLedgerBalance)
        {
            if (cmbDocLedgerBalance.SelectedIndex < 0)
            {
                return LedgerBalanceDisplayMode.NoDisplay;
            }
            FieldAlise selectedItem = (FieldAlise)cmbDocLedgerBalance.SelectedItem;
            // Enum.Parse works because each FieldValue was built from the enum's own ToString
            // name. A value naming no member throws, and cmdSave_Click reports that through its
            // catch.
            return (LedgerBalanceDisplayMode)Enum.Parse(typeof(LedgerBalanceDisplayMode), selectedItem.FieldValue);
        }

        /// <summary>
        /// Guards cmdSave_Click, so saving is allowed only while a profile object is held.
        /// </summary>
        private bool ValidateForm()
        {
            // The profile is null until a user's Edit Profile button has loaded it, and again
            // after a save or cancel.
            if (this._rpsCurrentlyLoadedRestobarProfile == null)
            {
                // The warning is shown and false returned, so the caller skips the confirmation
                // question and writes nothing.
                Msg.ShowWarning("User restobar setting profile is not loaded");
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is called from Form_Load's finally block even when some lists failed to fill. The
        /// count checks keep each index either valid or -1.
        /// </summary>
        private void SetDefaultInputFieldValue()
        {
            // Because the catch is empty, an exception in any assignment, such as from
            // SelectLedgerDisplayMode, silently skips every assignment after it.
            try
            {
                // Index 0 is the ID 0 entry each fill method adds first, so these combos show
                // Undefined or the default location.
                this.cmbDefaultSaleLedgerRestaurant.SelectedIndex = (this.cmbDefaultSaleLedgerRestaurant.Items.Count > 0) ? 0 : -1;
                this.cmbDefaultSaleLedgerBar.SelectedIndex = (this.cmbDefaultSaleLedgerBar.Items.Count > 0) ? 0 : -1;
                this.cmbDefaultCashLedgerRestaurant.SelectedIndex = (this.cmbDefaultCashLedgerRestaurant.Items.Count > 0) ? 0 : -1;
                this.cmbDefaultCashLedgerBar.SelectedIndex = (this.cmbDefaultCashLedgerBar.Items.Count > 0) ? 0 : -1;
                this.cmbDefaultLocationRestaurant.SelectedIndex = (this.cmbDefaultLocationRestaurant.Items.Count > 0) ? 0 : -1;
                this.cmbDefaultLocationBar.SelectedIndex = (this.cmbDefaultLocationBar.Items.Count > 0) ? 0 : -1;
                this.cmbDefaultServicePlace.SelectedIndex = (this.cmbDefaultServicePlace.Items.Count > 0) ? 0 : -1;
                // Index 1 is "Allowed" in the designer item list, so the default allows changing
                // the service place.
                this.cmbAllowChangeServicePlace.SelectedIndex = 1;
                // Room service defaults to unchecked, unlike the service-place change setting.
                this.chkAllowRoomService.Checked = false;
                this.cmbDefaultRestobarParty.SelectedIndex = (this.cmbDefaultRestobarParty.Items.Count > 0) ? 0 : -1;
                this.cmbDefaultRestobarTermLedger.SelectedIndex = (this.cmbDefaultRestobarTermLedger.Items.Count > 0) ? 0 : -1;
                // The sign, bill count and bill type are set through Text. Each value has to match
                // an item text exactly for the combo to show it.
                this.cmbRestobarDefaultTermSign.Text = RestobarSetting.Default.DefaultTermSign;
                this.cmbRestoLastBillCount.Text = RestobarSetting.Default.LastBillDisplayCount.ToString();
                this.cmbRestoLastBillType.Text = RestobarSetting.Default.LastBillDisplayType;
                // The display mode default comes from the company-level RestobarSetting, as do the
                // three text values above, while the ID combos reset to their first entry.
                this.SelectLedgerDisplayMode(this.cmbRestobarLedgerBalance, RestobarSetting.Default.RestoBarLedgerDisplayMode);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies each control into the loaded profile and persists it only after the user answers
        /// Yes. No and Cancel leave the panel open with the edits kept and the changed flag still
        /// set.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing changed, Save behaves like Cancel. Because cmdSave is visible while
                // editing, that closes the edit panel without a prompt rather than closing the
                // dialog.
                if (!this._bolSettingChanged)
                {
                    this.cmdCancel.PerformClick();
                }
                else if (this.ValidateForm() && (Msg.AskQuestion("Are you sure to save the changes made?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Each ID is taken from the selected MyItem. A combo with no selection has a
                    // null SelectedItem, so its field saves 0, the same value as the Undefined
                    // entry. That is why the variable is reset to 0 before each combo.
                    long iSelectedID = 0L;
                    MyItem selectedItem = this.cmbDefaultSaleLedgerRestaurant.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.SaleLedgerIDModeRestaurant = iSelectedID;
                    iSelectedID = 0L;
                    selectedItem = this.cmbDefaultSaleLedgerBar.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.SaleLedgerIDModeBar = iSelectedID;
                    iSelectedID = 0L;
                    selectedItem = this.cmbDefaultCashLedgerRestaurant.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.CashLedgerIDModeRestaurant = iSelectedID;
                    iSelectedID = 0L;
                    selectedItem = this.cmbDefaultCashLedgerBar.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.CashLedgerIDModeBar = iSelectedID;
                    iSelectedID = 0L;
                    selectedItem = this.cmbDefaultLocationRestaurant.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.LocationIDModeRestaurant = iSelectedID;
                    iSelectedID = 0L;
                    selectedItem = this.cmbDefaultLocationBar.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.LocationIDModeBar = iSelectedID;
                    iSelectedID = 0L;
                    selectedItem = this.cmbDefaultServicePlace.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.DefaultServicePlaceID = iSelectedID;
                    // Index 1 is "Allowed". Any other index, including -1, saves as not allowed.
                    this._rpsCurrentlyLoadedRestobarProfile.AllowChangeServicePlace = this.cmbAllowChangeServicePlace.SelectedIndex == 1;
                    this._rpsCurrentlyLoadedRestobarProfile.AllowRoomService = this.chkAllowRoomService.Checked;
                    iSelectedID = 0L;
                    selectedItem = this.cmbDefaultRestobarParty.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.DefaultPartyLedgerID = iSelectedID;
                    iSelectedID = 0L;
                    selectedItem = this.cmbDefaultRestobarTermLedger.SelectedItem as MyItem;
                    if (selectedItem != null)
                    {
                        iSelectedID = selectedItem.MyLong;
                    }
                    this._rpsCurrentlyLoadedRestobarProfile.DefaultTermLedgerID = iSelectedID;
                    // The sign is stored as its display text, "+ Cr" or "- Dr".
                    this._rpsCurrentlyLoadedRestobarProfile.DefaultTermSign = this.cmbRestobarDefaultTermSign.Text;
                    // The count is parsed from the combo text, which comes from the list "0" to
                    // "100". If the text is empty or not a number, Convert.ToInt32 throws, the
                    // catch below reports it, and SaveSetting is never reached.
                    this._rpsCurrentlyLoadedRestobarProfile.LastBillDisplayCount = Convert.ToInt32(this.cmbRestoLastBillCount.Text);
                    // The bill type is stored as the item text, such as Cash and Bank Type, which
                    // is also how the click handler restores it.
                    this._rpsCurrentlyLoadedRestobarProfile.LastBillDisplayType = this.cmbRestoLastBillType.Text;
                    this._rpsCurrentlyLoadedRestobarProfile.RestoBarLedgerDisplayMode = this.GetSelectedLedgerDisplayMode(this.cmbRestobarLedgerBalance);
                    // Every field is assigned before SaveSetting. If it throws, the catch shows
                    // the error and the profile, panel and changed flag stay as they were, so the
                    // user can try again.
                    this._rpsCurrentlyLoadedRestobarProfile.SaveSetting();
                    // UserID is the value taken from the grid's first column when the profile was
                    // created.
                    Msg.ShowInfo("Restobar profile for the User ID " + this._rpsCurrentlyLoadedRestobarProfile.UserID + " is saved successfully");
                    this._bolUsersProfileUpdated = true;
                    // Clearing the loaded profile makes ValidateForm reject any further save until
                    // another user's row is opened.
                    this._rpsCurrentlyLoadedRestobarProfile = null;
                    // Restore the normal selection colour, which was switched to Coral while this
                    // user was being edited.
                    this.rdgvUsers.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                    // The form returns to list mode: the grid is usable again, the panel and Save
                    // are hidden, and the changed flag is cleared.
                    this.rdgvUsers.Enabled = true;
                    this.cmdSave.Enabled = false;
                    this.cmdSave.Visible = false;
                    this.tlpProfileParam.Enabled = false;
                    this.tlpProfileParam.Visible = false;
                    this._bolSettingChanged = false;
                }
            }
            catch (Exception exception)
            {
                Msg.ShowError(exception.Message);
                StringBuilder builder = new StringBuilder(exception.Message);
                if (exception.InnerException != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(exception.InnerException.Message);
                }
                this._logHandler.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shared handler for every parameter combo and the checkbox. It cannot tell user edits
        /// from code changes, which is why callers clear the flag after filling controls.
        /// </summary>
        private void SettingChanged(object sender, EventArgs e)
        {
            this._bolSettingChanged = true;
        }

        /// <summary>
        /// Loads the clicked user's profile into the panel and switches to edit mode. The lookup
        /// lists from Form_Load must already hold the IDs being mapped.
        /// </summary>
        private void rdgvUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The edit button column is added last in InitUserList, so the last column index
            // identifies it. A row index of -1 is the header row and is ignored.
            if ((e.RowIndex >= 0) && (e.ColumnIndex == (this.rdgvUsers.ColumnCount - 1)))
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Column 0 is User-ID, because the user query selects it first.
                    string vUserID = this.rdgvUsers[0, e.RowIndex].FormattedValue.ToString();
                    // A fresh profile object is created for each click, and InitSettings is called
                    // on it before any property is read.
                    this._rpsCurrentlyLoadedRestobarProfile = new RestobarProfileSetting(vUserID);
                    this._rpsCurrentlyLoadedRestobarProfile.InitSettings();
                    // Each stored ID is mapped back to its position in the list filled from the
                    // database.
                    this.cmbDefaultSaleLedgerRestaurant.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultSaleLedgerRestaurant, this._rpsCurrentlyLoadedRestobarProfile.SaleLedgerIDModeRestaurant);
                    this.cmbDefaultSaleLedgerBar.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultSaleLedgerBar, this._rpsCurrentlyLoadedRestobarProfile.SaleLedgerIDModeBar);
                    this.cmbDefaultCashLedgerRestaurant.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultCashLedgerRestaurant, this._rpsCurrentlyLoadedRestobarProfile.CashLedgerIDModeRestaurant);
                    this.cmbDefaultCashLedgerBar.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultCashLedgerBar, this._rpsCurrentlyLoadedRestobarProfile.CashLedgerIDModeBar);
                    this.cmbDefaultLocationRestaurant.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultLocationRestaurant, this._rpsCurrentlyLoadedRestobarProfile.LocationIDModeRestaurant);
                    this.cmbDefaultLocationBar.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultLocationBar, this._rpsCurrentlyLoadedRestobarProfile.LocationIDModeBar);
                    this.cmbDefaultServicePlace.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultServicePlace, this._rpsCurrentlyLoadedRestobarProfile.DefaultServicePlaceID);
                    // A true value maps to index 1, "Allowed".
                    this.cmbAllowChangeServicePlace.SelectedIndex = this._rpsCurrentlyLoadedRestobarProfile.AllowChangeServicePlace ? 1 : 0;
                    this.chkAllowRoomService.Checked = this._rpsCurrentlyLoadedRestobarProfile.AllowRoomService;
                    this.cmbDefaultRestobarParty.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultRestobarParty, this._rpsCurrentlyLoadedRestobarProfile.DefaultPartyLedgerID);
                    this.cmbDefaultRestobarTermLedger.SelectedIndex = MyItem.GetIndexOf(this.cmbDefaultRestobarTermLedger, this._rpsCurrentlyLoadedRestobarProfile.DefaultTermLedgerID);
                    this.cmbRestobarDefaultTermSign.Text = this._rpsCurrentlyLoadedRestobarProfile.DefaultTermSign;
                    this.cmbRestoLastBillCount.Text = this._rpsCurrentlyLoadedRestobarProfile.LastBillDisplayCount.ToString();
                    this.cmbRestoLastBillType.Text = this._rpsCurrentlyLoadedRestobarProfile.LastBillDisplayType;
                    this.SelectLedgerDisplayMode(this.cmbRestobarLedgerBalance, this._rpsCurrentlyLoadedRestobarProfile.RestoBarLedgerDisplayMode);
                    // Scrolls the edited user's row to the top. The Coral selection colour marks
                    // that row while the grid is disabled.
                    this.rdgvUsers.FirstDisplayedScrollingRowIndex = e.RowIndex;
                    this.rdgvUsers.DefaultCellStyle.SelectionBackColor = Color.Coral;
                    // Disabling the grid stops another row's button from replacing the open
                    // profile until Save or Cancel is used.
                    this.rdgvUsers.Enabled = false;
                    this.tlpProfileParam.Enabled = true;
                    this.tlpProfileParam.Visible = true;
                    this.cmdSave.Enabled = true;
                    this.cmdSave.Visible = true;
                }
                catch (Exception exception)
                {
                    // Loading failed, so editing is blocked. The grid's enabled state is left as
                    // it was.
                    this.tlpProfileParam.Enabled = false;
                    // The grid is disabled only after a successful load, so this path starts from
                    // list mode. Save stays hidden and Cancel still closes the dialog.
                    this.cmdSave.Enabled = false;
                    Msg.ShowError(exception.Message);
                    StringBuilder builder = new StringBuilder(exception.Message);
                    if (exception.InnerException != null)
                    {
                        builder.AppendLine();
                        builder.AppendLine(exception.InnerException.Message);
                    }
                    this._logHandler.LogEvent(builder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                finally
                {
                    // Filling the controls from the profile fires SettingChanged for each combo
                    // and the checkbox, so the flag is cleared here. Only edits the user makes
                    // afterwards count as changes.
                    this._bolSettingChanged = false;
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Cancel has two roles. While a profile is open (cmdSave visible), it discards the
            // edits and returns to the user list. Otherwise it closes the dialog.
            if (this.cmdSave.Visible)
            {
                // The loaded profile is dropped without SaveSetting, so its in-memory changes are
                // never written.
                this._rpsCurrentlyLoadedRestobarProfile = null;
                // Resets the hidden controls to defaults. This also fires SettingChanged, so the
                // flag is cleared at the end of this branch.
                this.SetDefaultInputFieldValue();
                this.rdgvUsers.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                this.rdgvUsers.Enabled = true;
                this.tlpProfileParam.Enabled = false;
                this.tlpProfileParam.Visible = false;
                this.cmdSave.Enabled = false;
                this.cmdSave.Visible = false;
                this._bolSettingChanged = false;
            }
            else
            {
                // The result is OK if at least one profile was saved during this session, even if
                // later edits were cancelled. This lets the caller know whether anything was
                // written.
                base.DialogResult = this._bolUsersProfileUpdated ? DialogResult.OK : DialogResult.Cancel;
                // Closing raises FormClosed, which closes the database connection held in _dbh.
                base.Close();
            }
        }

        /// <summary>
        /// Releases the container's components when disposing, then lets the base form dispose
        /// itself and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. cmdSave and tlpProfileParam start disabled and hidden,
        /// and rdgvUsers starts disabled, which sets the initial list-only state. KeyPreview routes
        /// keys to Form_KeyDown. Every parameter combo's SelectedIndexChanged and the checkbox's
        /// CheckedChanged go to SettingChanged. Fixed item lists are given for the change setting,
        /// term sign, bill type and bill count. cmbRestobarLedgerBalance gets no items here;
        /// Form_Load adds them. The grid fills the space left by the bottom-docked panel and button
        /// bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpProfileParam = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gbDefaultSaleLedger = new System.Windows.Forms.GroupBox();
            this.cmbDefaultSaleLedgerBar = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label44 = new System.Windows.Forms.Label();
            this.cmbDefaultSaleLedgerRestaurant = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label43 = new System.Windows.Forms.Label();
            this.gbDefaultCashLedger = new System.Windows.Forms.GroupBox();
            this.cmbDefaultCashLedgerBar = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label131 = new System.Windows.Forms.Label();
            this.cmbDefaultCashLedgerRestaurant = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label132 = new System.Windows.Forms.Label();
            this.gbDefaultLocation = new System.Windows.Forms.GroupBox();
            this.cmbDefaultLocationBar = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label41 = new System.Windows.Forms.Label();
            this.cmbDefaultLocationRestaurant = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAllowChangeServicePlace = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label56 = new System.Windows.Forms.Label();
            this.cmbDefaultServicePlace = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label54 = new System.Windows.Forms.Label();
            this.cmbDefaultRestobarParty = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.label168 = new System.Windows.Forms.Label();
            this.cmbRestobarDefaultTermSign = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label42 = new System.Windows.Forms.Label();
            this.cmbDefaultRestobarTermLedger = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.cmbRestoLastBillType = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label64 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.cmbRestobarLedgerBalance = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label55 = new System.Windows.Forms.Label();
            this.cmbRestoLastBillCount = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.rdgvUsers = new WELMERIO.Controls.Extended.RDataGridView();
            this.chkAllowRoomService = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.panBottom.SuspendLayout();
            this.tlpProfileParam.SuspendLayout();
            this.gbDefaultSaleLedger.SuspendLayout();
            this.gbDefaultCashLedger.SuspendLayout();
            this.gbDefaultLocation.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgvUsers)).BeginInit();
            base.SuspendLayout();
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdCancel.Location = new System.Drawing.Point(547, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.cmdSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdSave.Enabled = false;
            this.cmdSave.Image = Resources.OK;
            this.cmdSave.Location = new System.Drawing.Point(440, 4);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(100, 23);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Text = "Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Visible = false;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.panBottom.BackColor = Color.Silver;
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 0x228);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(0x27a, 30);
            this.panBottom.TabIndex = 1;
            this.tlpProfileParam.AutoScroll = true;
            this.tlpProfileParam.BackColor = Color.White;
            this.tlpProfileParam.ColumnCount = 3;
            this.tlpProfileParam.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333f));
            this.tlpProfileParam.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334f));
            this.tlpProfileParam.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334f));
            this.tlpProfileParam.Controls.Add(this.gbDefaultSaleLedger, 0, 0);
            this.tlpProfileParam.Controls.Add(this.gbDefaultCashLedger, 1, 0);
            this.tlpProfileParam.Controls.Add(this.gbDefaultLocation, 2, 0);
            this.tlpProfileParam.Controls.Add(this.groupBox4, 0, 1);
            this.tlpProfileParam.Controls.Add(this.groupBox8, 1, 1);
            this.tlpProfileParam.Controls.Add(this.groupBox19, 2, 1);
            this.tlpProfileParam.Controls.Add(this.groupBox13, 0, 2);
            this.tlpProfileParam.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpProfileParam.Enabled = false;
            this.tlpProfileParam.Location = new System.Drawing.Point(0, 0x117);
            this.tlpProfileParam.Name = "tlpProfileParam";
            this.tlpProfileParam.RowCount = 4;
            this.tlpProfileParam.RowStyles.Add(new RowStyle());
            this.tlpProfileParam.RowStyles.Add(new RowStyle());
            this.tlpProfileParam.RowStyles.Add(new RowStyle());
            this.tlpProfileParam.RowStyles.Add(new RowStyle());
            this.tlpProfileParam.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tlpProfileParam.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tlpProfileParam.Size = new System.Drawing.Size(0x27a, 0x111);
            this.tlpProfileParam.TabIndex = 0;
            this.tlpProfileParam.Visible = false;
            this.gbDefaultSaleLedger.Controls.Add(this.cmbDefaultSaleLedgerBar);
            this.gbDefaultSaleLedger.Controls.Add(this.label44);
            this.gbDefaultSaleLedger.Controls.Add(this.cmbDefaultSaleLedgerRestaurant);
            this.gbDefaultSaleLedger.Controls.Add(this.label43);
            this.gbDefaultSaleLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDefaultSaleLedger.Location = new System.Drawing.Point(3, 3);
            this.gbDefaultSaleLedger.Name = "gbDefaultSaleLedger";
            this.gbDefaultSaleLedger.Size = new System.Drawing.Size(0xcd, 0x51);
            this.gbDefaultSaleLedger.TabIndex = 0;
            this.gbDefaultSaleLedger.TabStop = false;
            this.gbDefaultSaleLedger.Text = "Sale Ledger";
            this.cmbDefaultSaleLedgerBar.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultSaleLedgerBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultSaleLedgerBar.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultSaleLedgerBar.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultSaleLedgerBar.FormattingEnabled = true;
            this.cmbDefaultSaleLedgerBar.Location = new System.Drawing.Point(0x48, 0x31);
            this.cmbDefaultSaleLedgerBar.Name = "cmbDefaultSaleLedgerBar";
            this.cmbDefaultSaleLedgerBar.Size = new System.Drawing.Size(0x7f, 0x16);
            this.cmbDefaultSaleLedgerBar.TabIndex = 3;
            this.cmbDefaultSaleLedgerBar.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(9, 0x35);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(0x17, 13);
            this.label44.TabIndex = 2;
            this.label44.Text = "Bar";
            this.cmbDefaultSaleLedgerRestaurant.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultSaleLedgerRestaurant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultSaleLedgerRestaurant.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultSaleLedgerRestaurant.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultSaleLedgerRestaurant.FormattingEnabled = true;
            this.cmbDefaultSaleLedgerRestaurant.Location = new System.Drawing.Point(0x48, 0x12);
            this.cmbDefaultSaleLedgerRestaurant.Name = "cmbDefaultSaleLedgerRestaurant";
            this.cmbDefaultSaleLedgerRestaurant.Size = new System.Drawing.Size(0x7f, 0x16);
            this.cmbDefaultSaleLedgerRestaurant.TabIndex = 1;
            this.cmbDefaultSaleLedgerRestaurant.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(9, 0x15);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(0x3b, 13);
            this.label43.TabIndex = 0;
            this.label43.Text = "Restaurant";
            this.gbDefaultCashLedger.Controls.Add(this.cmbDefaultCashLedgerBar);
            this.gbDefaultCashLedger.Controls.Add(this.label131);
            this.gbDefaultCashLedger.Controls.Add(this.cmbDefaultCashLedgerRestaurant);
            this.gbDefaultCashLedger.Controls.Add(this.label132);
            this.gbDefaultCashLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDefaultCashLedger.Location = new System.Drawing.Point(0xd6, 3);
            this.gbDefaultCashLedger.Name = "gbDefaultCashLedger";
            this.gbDefaultCashLedger.Size = new System.Drawing.Size(0xcd, 0x51);
            this.gbDefaultCashLedger.TabIndex = 1;
            this.gbDefaultCashLedger.TabStop = false;
            this.gbDefaultCashLedger.Text = "Cash Ledger";
            this.cmbDefaultCashLedgerBar.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultCashLedgerBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultCashLedgerBar.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultCashLedgerBar.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultCashLedgerBar.FormattingEnabled = true;
            this.cmbDefaultCashLedgerBar.Location = new System.Drawing.Point(0x46, 0x31);
            this.cmbDefaultCashLedgerBar.Name = "cmbDefaultCashLedgerBar";
            this.cmbDefaultCashLedgerBar.Size = new System.Drawing.Size(0x7f, 0x16);
            this.cmbDefaultCashLedgerBar.TabIndex = 3;
            this.cmbDefaultCashLedgerBar.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(7, 0x35);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(0x17, 13);
            this.label131.TabIndex = 2;
            this.label131.Text = "Bar";
            this.cmbDefaultCashLedgerRestaurant.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultCashLedgerRestaurant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultCashLedgerRestaurant.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultCashLedgerRestaurant.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultCashLedgerRestaurant.FormattingEnabled = true;
            this.cmbDefaultCashLedgerRestaurant.Location = new System.Drawing.Point(0x46, 0x12);
            this.cmbDefaultCashLedgerRestaurant.Name = "cmbDefaultCashLedgerRestaurant";
            this.cmbDefaultCashLedgerRestaurant.Size = new System.Drawing.Size(0x7f, 0x16);
            this.cmbDefaultCashLedgerRestaurant.TabIndex = 1;
            this.cmbDefaultCashLedgerRestaurant.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(7, 0x15);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(0x3b, 13);
            this.label132.TabIndex = 0;
            this.label132.Text = "Restaurant";
            this.gbDefaultLocation.Controls.Add(this.cmbDefaultLocationBar);
            this.gbDefaultLocation.Controls.Add(this.label41);
            this.gbDefaultLocation.Controls.Add(this.cmbDefaultLocationRestaurant);
            this.gbDefaultLocation.Controls.Add(this.label45);
            this.gbDefaultLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDefaultLocation.Location = new System.Drawing.Point(0x1a9, 3);
            this.gbDefaultLocation.Name = "gbDefaultLocation";
            this.gbDefaultLocation.Size = new System.Drawing.Size(0xce, 0x51);
            this.gbDefaultLocation.TabIndex = 2;
            this.gbDefaultLocation.TabStop = false;
            this.gbDefaultLocation.Text = "Location";
            this.cmbDefaultLocationBar.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultLocationBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultLocationBar.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultLocationBar.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultLocationBar.FormattingEnabled = true;
            this.cmbDefaultLocationBar.Location = new System.Drawing.Point(0x46, 0x31);
            this.cmbDefaultLocationBar.Name = "cmbDefaultLocationBar";
            this.cmbDefaultLocationBar.Size = new System.Drawing.Size(0x7e, 0x16);
            this.cmbDefaultLocationBar.TabIndex = 3;
            this.cmbDefaultLocationBar.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(7, 0x35);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(0x17, 13);
            this.label41.TabIndex = 2;
            this.label41.Text = "Bar";
            this.cmbDefaultLocationRestaurant.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultLocationRestaurant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultLocationRestaurant.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultLocationRestaurant.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultLocationRestaurant.FormattingEnabled = true;
            this.cmbDefaultLocationRestaurant.Location = new System.Drawing.Point(0x46, 0x12);
            this.cmbDefaultLocationRestaurant.Name = "cmbDefaultLocationRestaurant";
            this.cmbDefaultLocationRestaurant.Size = new System.Drawing.Size(0x7e, 0x16);
            this.cmbDefaultLocationRestaurant.TabIndex = 1;
            this.cmbDefaultLocationRestaurant.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(7, 0x15);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(0x3b, 13);
            this.label45.TabIndex = 0;
            this.label45.Text = "Restaurant";
            this.groupBox4.Controls.Add(this.chkAllowRoomService);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.cmbAllowChangeServicePlace);
            this.groupBox4.Controls.Add(this.label56);
            this.groupBox4.Controls.Add(this.cmbDefaultServicePlace);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 90);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(0xcd, 0x66);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Service Place";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 0x35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x2c, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Change";
            this.cmbAllowChangeServicePlace.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbAllowChangeServicePlace.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAllowChangeServicePlace.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAllowChangeServicePlace.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbAllowChangeServicePlace.FormattingEnabled = true;
            this.cmbAllowChangeServicePlace.Items.AddRange(new object[] { "Not Allowed", "Allowed" });
            this.cmbAllowChangeServicePlace.Location = new System.Drawing.Point(70, 0x31);
            this.cmbAllowChangeServicePlace.Name = "cmbAllowChangeServicePlace";
            this.cmbAllowChangeServicePlace.Size = new System.Drawing.Size(0x7f, 0x16);
            this.cmbAllowChangeServicePlace.TabIndex = 3;
            this.cmbAllowChangeServicePlace.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(6, 0x16);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(0x23, 13);
            this.label56.TabIndex = 0;
            this.label56.Text = "Name";
            this.cmbDefaultServicePlace.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultServicePlace.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultServicePlace.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultServicePlace.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultServicePlace.FormattingEnabled = true;
            this.cmbDefaultServicePlace.Location = new System.Drawing.Point(70, 0x12);
            this.cmbDefaultServicePlace.Name = "cmbDefaultServicePlace";
            this.cmbDefaultServicePlace.Size = new System.Drawing.Size(0x7f, 0x16);
            this.cmbDefaultServicePlace.TabIndex = 1;
            this.cmbDefaultServicePlace.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.groupBox8.Controls.Add(this.label54);
            this.groupBox8.Controls.Add(this.cmbDefaultRestobarParty);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(0xd6, 90);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(0xcd, 0x66);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Party Ledger";
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(6, 0x16);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(0x23, 13);
            this.label54.TabIndex = 0;
            this.label54.Text = "Name";
            this.cmbDefaultRestobarParty.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultRestobarParty.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultRestobarParty.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultRestobarParty.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultRestobarParty.FormattingEnabled = true;
            this.cmbDefaultRestobarParty.Location = new System.Drawing.Point(70, 0x12);
            this.cmbDefaultRestobarParty.Name = "cmbDefaultRestobarParty";
            this.cmbDefaultRestobarParty.Size = new System.Drawing.Size(0x7f, 0x16);
            this.cmbDefaultRestobarParty.TabIndex = 1;
            this.cmbDefaultRestobarParty.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.groupBox19.Controls.Add(this.label168);
            this.groupBox19.Controls.Add(this.cmbRestobarDefaultTermSign);
            this.groupBox19.Controls.Add(this.label42);
            this.groupBox19.Controls.Add(this.cmbDefaultRestobarTermLedger);
            this.groupBox19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox19.Location = new System.Drawing.Point(0x1a9, 90);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(0xce, 0x66);
            this.groupBox19.TabIndex = 5;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Term Ledger";
            this.label168.AutoSize = true;
            this.label168.Location = new System.Drawing.Point(7, 0x35);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(0x1c, 13);
            this.label168.TabIndex = 2;
            this.label168.Text = "Sign";
            this.cmbRestobarDefaultTermSign.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbRestobarDefaultTermSign.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestobarDefaultTermSign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRestobarDefaultTermSign.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbRestobarDefaultTermSign.FormattingEnabled = true;
            this.cmbRestobarDefaultTermSign.Items.AddRange(new object[] { "+ Cr", "- Dr" });
            this.cmbRestobarDefaultTermSign.Location = new System.Drawing.Point(70, 0x31);
            this.cmbRestobarDefaultTermSign.Name = "cmbRestobarDefaultTermSign";
            this.cmbRestobarDefaultTermSign.Size = new System.Drawing.Size(0x7e, 0x16);
            this.cmbRestobarDefaultTermSign.TabIndex = 3;
            this.cmbRestobarDefaultTermSign.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(6, 0x16);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(0x23, 13);
            this.label42.TabIndex = 0;
            this.label42.Text = "Name";
            this.cmbDefaultRestobarTermLedger.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbDefaultRestobarTermLedger.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultRestobarTermLedger.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefaultRestobarTermLedger.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbDefaultRestobarTermLedger.FormattingEnabled = true;
            this.cmbDefaultRestobarTermLedger.Location = new System.Drawing.Point(70, 0x12);
            this.cmbDefaultRestobarTermLedger.Name = "cmbDefaultRestobarTermLedger";
            this.cmbDefaultRestobarTermLedger.Size = new System.Drawing.Size(0x7e, 0x16);
            this.cmbDefaultRestobarTermLedger.TabIndex = 1;
            this.cmbDefaultRestobarTermLedger.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.tlpProfileParam.SetColumnSpan(this.groupBox13, 3);
            this.groupBox13.Controls.Add(this.cmbRestoLastBillType);
            this.groupBox13.Controls.Add(this.label64);
            this.groupBox13.Controls.Add(this.label57);
            this.groupBox13.Controls.Add(this.cmbRestobarLedgerBalance);
            this.groupBox13.Controls.Add(this.label55);
            this.groupBox13.Controls.Add(this.cmbRestoLastBillCount);
            this.groupBox13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox13.Location = new System.Drawing.Point(3, 0xc6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(0x274, 0x34);
            this.groupBox13.TabIndex = 6;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Bill and Balance Display";
            this.cmbRestoLastBillType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestoLastBillType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRestoLastBillType.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbRestoLastBillType.FormattingEnabled = true;
            this.cmbRestoLastBillType.Items.AddRange(new object[] { "Any Type", "Cash and Bank Type", "Unadjusted Credit Type" });
            this.cmbRestoLastBillType.Location = new System.Drawing.Point(0xb5, 0x12);
            this.cmbRestoLastBillType.Name = "cmbRestoLastBillType";
            this.cmbRestoLastBillType.Size = new System.Drawing.Size(0x9f, 0x16);
            this.cmbRestoLastBillType.TabIndex = 3;
            this.cmbRestoLastBillType.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(0x15a, 0x16);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(0x52, 13);
            this.label64.TabIndex = 6;
            this.label64.Text = "Ledger Balance";
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(0x8d, 0x16);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(0x25, 13);
            this.label57.TabIndex = 2;
            this.label57.Text = "Bills of";
            this.cmbRestobarLedgerBalance.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
            this.cmbRestobarLedgerBalance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestobarLedgerBalance.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRestobarLedgerBalance.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmbRestobarLedgerBalance.FormattingEnabled = true;
            this.cmbRestobarLedgerBalance.Location = new System.Drawing.Point(0x1b6, 0x12);
            this.cmbRestobarLedgerBalance.Name = "cmbRestobarLedgerBalance";
            this.cmbRestobarLedgerBalance.Size = new System.Drawing.Size(179, 0x16);
            this.cmbRestobarLedgerBalance.TabIndex = 7;
            this.cmbRestobarLedgerBalance.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(6, 0x16);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(0x39, 13);
            this.label55.TabIndex = 0;
            this.label55.Text = "Show Last";
            this.cmbRestoLastBillCount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestoLastBillCount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRestoLastBillCount.Font = new Font("Microsoft Sans Serif", 9f);
            this.cmbRestoLastBillCount.FormattingEnabled = true;
            this.cmbRestoLastBillCount.Items.AddRange(new object[] { "0", "10", "20", "30", "40", "50", "60", "70", "80", "90", "100" });
            this.cmbRestoLastBillCount.Location = new System.Drawing.Point(70, 0x12);
            this.cmbRestoLastBillCount.Name = "cmbRestoLastBillCount";
            this.cmbRestoLastBillCount.Size = new System.Drawing.Size(0x43, 0x16);
            this.cmbRestoLastBillCount.TabIndex = 1;
            this.cmbRestoLastBillCount.SelectedIndexChanged += new EventHandler(this.SettingChanged);
            this.rdgvUsers.AllowUserToAddRows = false;
            this.rdgvUsers.BackgroundColor = Color.White;
            this.rdgvUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rdgvUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdgvUsers.Enabled = false;
            this.rdgvUsers.Location = new System.Drawing.Point(0, 0);
            this.rdgvUsers.Name = "rdgvUsers";
            this.rdgvUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.rdgvUsers.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.rdgvUsers.Size = new System.Drawing.Size(0x27a, 0x228);
            this.rdgvUsers.TabIndex = 2;
            this.rdgvUsers.CellClick += new DataGridViewCellEventHandler(this.rdgvUsers_CellClick);
            this.chkAllowRoomService.AutoSize = true;
            this.chkAllowRoomService.Location = new System.Drawing.Point(70, 0x4f);
            this.chkAllowRoomService.Name = "chkAllowRoomService";
            this.chkAllowRoomService.Size = new System.Drawing.Size(0x79, 0x11);
            this.chkAllowRoomService.TabIndex = 4;
            this.chkAllowRoomService.Text = "Allow Room Service";
            this.chkAllowRoomService.UseVisualStyleBackColor = true;
            this.chkAllowRoomService.CheckedChanged += new EventHandler(this.SettingChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x27a, 0x246);
            base.Controls.Add(this.tlpProfileParam);
            base.Controls.Add(this.rdgvUsers);
            base.Controls.Add(this.panBottom);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new Size(650, 310);
            base.Name = "RestobarSettingProfileDialog";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Restobar Setting Profile";
            base.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
            base.Load += new EventHandler(this.Form_Load);
            base.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.panBottom.ResumeLayout(false);
            this.tlpProfileParam.ResumeLayout(false);
            this.gbDefaultSaleLedger.ResumeLayout(false);
            this.gbDefaultSaleLedger.PerformLayout();
            this.gbDefaultCashLedger.ResumeLayout(false);
            this.gbDefaultCashLedger.PerformLayout();
            this.gbDefaultLocation.ResumeLayout(false);
            this.gbDefaultLocation.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgvUsers)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
