/*
 * Shows kitchen or bar order tickets from one database in a single grid that switches between the
 * ticket list and one ticket's item lines. The list is filtered by a date range inside the current
 * financial year, bill status, complementary status and service place. Form_Load opens the
 * connection held in _dbh, loads the user's profile and the service places, sets the phase to the
 * listing and triggers Refresh; FormClosed closes _dbh again. Refresh, Escape, the step-back
 * button and double-click all branch on _currentPhase, which the two loaders set after binding,
 * while _sLastSecondPhaseParam carries the opened ticket's ID between the two levels. The report
 * button builds the same conditions as one text filter for a Crystal report and opens it in a
 * separate viewer window.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Dialog listing kitchen or bar order tickets, depending on the mode. The user can drill from
    /// the ticket list into one ticket's items and back, and open a printable register.
    /// </summary>
    public class KBOTRegisterWithQueryDialog : FormExtended
    {
        #region Variable declaration

        /// <summary>
        /// Created in Form_Load and used by every query here. It stays null if the form never
        /// loads, so Form_FormClosed checks it before closing the connection.
        /// </summary>
        private Shared.SQLClient.DBH _dbh;
        /// <summary>
        /// Refresh, Escape and drill-up all branch on this. It stays at the enum default of zero
        /// until the connection opens, and zero matches neither DrillPhase value.
        /// </summary>
        private DrillPhase _currentPhase;
        /// <summary>
        /// Picks the BOT or KOT naming in the constructor. Its integer value is the iMode filter in
        /// both the listing query and the report filter.
        /// </summary>
        private Data.Structure.RestobarMode _restobarMode;
        /// <summary>
        /// Built for the current user in InitProfile. Form_Load reads its default service place and
        /// change permission only when InitProfile succeeded, so it is not read there while null.
        /// </summary>
        private Core.SettingProvider.RestobarProfileSetting _restProfileSetting;
        /// <summary>
        /// Either KOT or BOT. It feeds the title, the ID column alias, the info label, and the
        /// report's heading and ID label.
        /// </summary>
        private string _sKBOTName;
        /// <summary>
        /// Holds the ID of the last ticket opened. Refresh reloads it while in item view, and the
        /// listing reselects its row after stepping back.
        /// </summary>
        private string _sLastSecondPhaseParam;
        /// <summary>
        /// Becomes true after the first drill-down and is never reset. From then on, closing from
        /// the listing asks for confirmation.
        /// </summary>
        private bool _bolAlertFormClose;
        /// <summary>
        /// Every catch block in this class logs through it.
        /// </summary>
        private Core.RUtil.RLogHandler _logHandler;
        /// <summary>
        /// Only its UserID is read, to build the profile in InitProfile.
        /// </summary>
        private Core.SettingProvider.UserPrivilege _upCurrentUser;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent runs first, so the designer's neutral title is overwritten just
        /// below by the mode-specific one.
        /// </summary>
        public KBOTRegisterWithQueryDialog(Data.Structure.RestobarMode restobarMode,
            Core.RUtil.RLogHandler logHandler, Core.SettingProvider.UserPrivilege upCurrentUser)
        {
            InitializeComponent();

            _restobarMode = restobarMode;
            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;

            // Only Bar mode gives the BOT naming. Every other mode is labelled KOT.
            if (_restobarMode == Data.Structure.RestobarMode.Bar)
            {
                this.Text = "BOT Register";
                _sKBOTName = "BOT";
            }
            else
            {
                this.Text = "KOT Register";
                _sKBOTName = "KOT";
            }
        }

        #endregion

        #region Form events handlers

        /// <summary>
        /// Any exception escaping these steps is shown, logged and swallowed, and the finally block
        /// puts the cursor back in every case.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Set User Preference
                this.SetPreferenceStyle();

                // Uses the last saved size, or 80 percent of the parent's size.
                this.Size = Core.Util.FormUtil.GetLastOrNPercentParentSize(this, 80);
                // Location is computed after Size is assigned, so the helper gets the form at its
                // final size.
                this.Location = Core.Util.FormUtil.CenterParentLocation(this);

                // The range is set before Value, so today's date is placed within the current
                // financial year's bounds.
                dtpFrom.MaxDate = System.Windows.Forms.DateTimePicker.MaximumDateTime;
                dtpTo.MaxDate = System.Windows.Forms.DateTimePicker.MaximumDateTime;
                // MinDate can move to the financial year's start only because both MaxDate values
                // were first raised to the control's maximum. A DateTimePicker throws when MinDate
                // is set above MaxDate, and the designer leaves a fixed cap in place.
                dtpFrom.MinDate = Core.SettingProvider.CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                // dtpTo takes the same bounds as dtpFrom, so both pickers share one allowed range.
                dtpTo.MinDate = dtpFrom.MinDate;
                // MaxDate is narrowed to the year's end only after MinDate is in place, so the
                // minimum never exceeds the maximum at any step.
                dtpFrom.MaxDate = Core.SettingProvider.CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpTo.MaxDate = dtpFrom.MaxDate;
                // Both pickers start on the same day, so the first listing asks for dates from
                // that day up to, but not including, the next day.
                dtpFrom.Value = Core.SettingProvider.SettingUtility.GetValidDateInCurrentFinancialYearForToday();
                dtpTo.Value = Core.SettingProvider.SettingUtility.GetValidDateInCurrentFinancialYearForToday();

                // Index 0 in both combos means no filter.
                cmbBillParam.SelectedIndex = 0;
                cmbComplementaryParam.SelectedIndex = 0;

                // Init database handler object
                _dbh = new Shared.SQLClient.DBH();
                System.Exception excErr = null;
                // On failure GetConnection returns null and passes the error back through excErr.
                if (_dbh.GetConnection(ref excErr) == null)
                {
                    // The user sees only the outer message. The log below also gets the inner
                    // exception's message on a second line.
                    Core.Util.Msg.ShowError(excErr.Message);
                    StringBuilder sbMessage = new StringBuilder(excErr.Message);
                    if (excErr.InnerException != null)
                    {
                        sbMessage.AppendLine();
                        sbMessage.AppendLine(excErr.InnerException.Message);
                    }
                    // GetCurrentMethod here yields Form_Load and this class's name, so the log
                    // entry names where the failure happened.
                    _logHandler.LogEvent(sbMessage.ToString(), Core.RUtil.REventType.iTError,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                    // Without a connection these buttons are turned off, so nothing tries to query
                    // through the handler.
                    this.cmdShowCrystalReport.Enabled = false;
                    // _currentPhase is not set on this path and stays zero, so Escape and
                    // double-click do nothing and the Close button is the way out.
                    this.cmdRefresh.Enabled = false;
                    this.cmdDrillUp.Enabled = false;
                }
                else
                {
                    // Because of short-circuit evaluation, a failed profile load skips loading the
                    // service places. The combo then stays empty, and the listing warns that no
                    // place is selected.
                    if (!InitProfile() || !InitServicePlaces())
                    {
                        // The listing refresh below still runs in this case. It stops with a
                        // warning if the service place combo has nothing selected.
                        this.cmdShowCrystalReport.Enabled = false;
                    }
                    else
                    {
                        long lDefaultPlaceID = _restProfileSetting.DefaultServicePlaceID;
                        // Starts on the profile's default service place. Locking the combo keeps
                        // users without the privilege on that place.
                        cmbServicePlace.SelectedIndex = Core.RUtil.MyItem.GetIndexOf(cmbServicePlace, lDefaultPlaceID);
                        cmbServicePlace.Enabled = _restProfileSetting.AllowChangeServicePlace;
                    }

                    // The phase must be set before the click, because cmdRefresh_Click picks what
                    // to load from it.
                    _currentPhase = DrillPhase.KBOTListing;
                    // PerformClick routes through cmdRefresh_Click, so the first load takes the
                    // same path as a manual refresh.
                    cmdRefresh.PerformClick();

                    dtpFrom.Select();
                }
            }
            catch (Exception exc)
            {
                // InitProfile, InitServicePlaces and InitLevel1Data catch their own exceptions, so
                // this block mainly sees failures in the sizing, picker and combo steps.
                Core.Util.Msg.ShowError(exc.Message);
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exc.InnerException.Message);
                }
                _logHandler.LogEvent(sbMessage.ToString(), Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs however the form is closed, so neither the close buttons nor Escape need code for
        /// size saving or closing the connection.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Size is saved on close, so the next open restores it through
            // GetLastOrNPercentParentSize.
            Core.Util.FormUtil.SaveLastSizeNormalWindow(this);

            // Close Database Connection
            if (_dbh != null)
                _dbh.CloseConnection();
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees these keys before the focused control
        /// does.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Suppressing the key keeps Escape from reaching the focused control.
                e.SuppressKeyPress = true;

                if (_currentPhase == DrillPhase.KBOTListing)
                {
                    // The confirmation applies only after a ticket has been opened. Before that,
                    // Escape closes at once.
                    if (_bolAlertFormClose && Core.Util.Msg.AskQuestion("Are you sure to close this form?")
                        != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                    this.Close();
                }
                else if (this._currentPhase == DrillPhase.KBOTItemListing)
                {
                    // Going back reloads the listing rather than restoring the old grid, so
                    // current filters apply.
                    _currentPhase = DrillPhase.KBOTListing;
                    cmdRefresh.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                // F3 mirrors the report button's caption.
                e.SuppressKeyPress = true;
                // PerformClick clicks only an enabled button, so F3 does nothing when loading has
                // disabled the report button.
                cmdShowCrystalReport.PerformClick();
            }
        }

        /// <summary>
        /// Child controls that set no font of their own pick up the form's font through ambient
        /// font inheritance. The info label gets a bold copy with the same family and size.
        /// </summary>
        private void SetPreferenceStyle()
        {
            System.Drawing.Font fnFormFont = Core.SettingProvider.PreferenceSetting.Default.DefaultFont;
            this.Font = fnFormFont;

            System.Drawing.Font fnInfo = new System.Drawing.Font(fnFormFont, System.Drawing.FontStyle.Bold);
            this.lblInfo.Font = fnInfo;
        }

        /// <summary>
        /// Returns false after logging and showing the error. Form_Load then disables the report
        /// button and skips loading service places.
        /// </summary>
        private bool InitProfile()
        {
            try
            {
                // InitSettings is called here, before Form_Load reads the default place and change
                // permission from the object.
                _restProfileSetting = new Core.SettingProvider.RestobarProfileSetting(_upCurrentUser.UserID);
                _restProfileSetting.InitSettings();

                return true;
            }
            catch (Exception exc)
            {
                _logHandler.LogException(exc);
                Core.Util.Msg.ShowError(exc.Message);
                return false;
            }
        }

        /// <summary>
        /// The All entry is added before querying. If the query or a row fails, the combo keeps
        /// that entry plus any places added before the failure, and the method returns false.
        /// </summary>
        private bool InitServicePlaces()
        {
            try
            {
                // The "All" entry carries ID 0. Both the listing and the report treat an ID of 0
                // or less as no service place filter.
                Core.RUtil.MyItem miAll = new Core.RUtil.MyItem(" All Service Places", 0L);
                cmbServicePlace.Items.Add(miAll);

                // ORDER BY 2 sorts by vPlace.
                string sqlString = "SELECT iID, vPlace, dCharge, iLedgerID FROM ServicePlace ORDER BY 2";
                System.Data.DataTable dtblServicePlace = _dbh.GetInitedDataTableObject(sqlString, true);
                // i counts rows from 0. An empty table leaves only the All entry and still returns
                // true.
                int i = 0, iCountRow = dtblServicePlace.Rows.Count;
                while (i < iCountRow)
                {
                    // A row whose iID is DBNull makes Convert.ToInt64 throw, which ends the loop
                    // and lands in the catch below.
                    miAll = new Core.RUtil.MyItem(dtblServicePlace.Rows[i]["vPlace"].ToString(),
                        System.Convert.ToInt64(dtblServicePlace.Rows[i]["iID"]));
                    // Charge and ledger ID travel with each item for any code that reads the
                    // selected place.
                    miAll.SetDictionaryValue("Charge", dtblServicePlace.Rows[i]["dCharge"]);
                    miAll.SetDictionaryValue("LedgerID", dtblServicePlace.Rows[i]["iLedgerID"]);
                    // miAll is reused as a scratch variable, but each pass adds a new item object,
                    // so earlier entries keep their values.
                    cmbServicePlace.Items.Add(miAll);
                    ++i;
                }

                return true;
            }
            catch (Exception exc)
            {
                Core.Util.Msg.ShowError(exc.Message);
                StringBuilder sbMessage = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exc.InnerException.Message);
                }
                _logHandler.LogEvent(sbMessage.ToString(), Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
        }

        /// <summary>
        /// Builds the report's filter from the same controls as the listing, and fills in the
        /// report's heading texts.
        /// </summary>
        private void SetReportParam(CrystalDecisions.CrystalReports.Engine.ReportClass rc, Core.RUtil.MyItem myiServicePlace)
        {
            // The upper bound is midnight after dtpTo and is left out. For example, 01/04/2011 to
            // 30/04/2011 becomes >= '2011/04/01' AND < '2011/05/01', covering the whole last day and
            // nothing of the next.
            StringBuilder sbWhereClause = new StringBuilder(" WHERE KOT.dteKOTDate >= ");
            sbWhereClause.AppendFormat("'{0}' AND KOT.dteKOTDate < '{1}'",
                dtpFrom.Value.ToString("yyyy/MM/dd"), dtpTo.Value.AddDays(1).ToString("yyyy/MM/dd"));
            // The mode is written as its integer value, the same number the listing passes as
            // @iMode.
            sbWhereClause.AppendFormat(" AND KOT.iMode = {0} \r\n", (int)_restobarMode);
            // The indexes must match the item order of cmbBillParam in InitializeComponent. Index
            // 0 (billed and unbilled) adds no condition.
            if (cmbBillParam.SelectedIndex == 1)
            {
                // A ticket counts as billed when it has a sale document ID.
                sbWhereClause.AppendLine(" AND KOT.iSaleDocID IS NOT NULL ");
            }
            else if (cmbBillParam.SelectedIndex == 2)
            {
                sbWhereClause.AppendLine(" AND KOT.iSaleDocID IS NULL ");
            }

            // The indexes must match cmbComplementaryParam's item order. Index 0 (including
            // complementary) adds no condition.
            if (cmbComplementaryParam.SelectedIndex == 1)
            {
                // bolComplementary 0 excludes complementary tickets, and 1 keeps only those.
                sbWhereClause.AppendLine(" AND KOT.bolComplementary = 0 ");
            }
            else if (cmbComplementaryParam.SelectedIndex == 2)
            {
                sbWhereClause.AppendLine(" AND KOT.bolComplementary = 1 ");
            }

            string strHeading;
            // Place ID 0, the All entry, adds no place condition. With both filter combos at index
            // 0 in KOT mode, the heading reads KOT Register [Bill and Unbilled / Including
            // Complementary].
            if (myiServicePlace.MyLong > 0)
            {
                // The ID goes into the text as a number, since the report receives the whole
                // condition as one string parameter.
                sbWhereClause.AppendFormat(" AND KOT.iServicePlaceID = {0} \r\n", myiServicePlace.MyLong);
                // The heading names the place and repeats both filter captions.
                strHeading = _sKBOTName + " Register of " + myiServicePlace.MyString + " [" + cmbBillParam.Text + " / " + cmbComplementaryParam.Text + "]";
            }
            else
            {
                strHeading = _sKBOTName + " Register [" + cmbBillParam.Text + " / " + cmbComplementaryParam.Text + "]";
            }

            // Set Where Condition
            rc.SetParameterValue("WhereCondition", sbWhereClause.ToString());

            // Company Name
            ((CrystalDecisions.CrystalReports.Engine.TextObject)rc.ReportDefinition.ReportObjects["txtCompanyName"]).Text =
                WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CompanyName;

            // From-To Date
            ((CrystalDecisions.CrystalReports.Engine.TextObject)rc.ReportDefinition.ReportObjects["txtFromToDate"]).Text =
                "From " + dtpFrom.Value.Date.ToShortDateString() + " To " + dtpTo.Value.Date.ToShortDateString();

            // Report Heading
            ((CrystalDecisions.CrystalReports.Engine.TextObject)rc.ReportDefinition.ReportObjects["txtReportHeader"]).Text = strHeading;

            ((CrystalDecisions.CrystalReports.Engine.TextObject)rc.ReportDefinition.ReportObjects["KotIDLabelName"]).Text =
                this._sKBOTName;
        }

        #region Data loading functions

        /// <summary>
        /// Loads the ticket list for the chosen dates, mode, filters and service place. Returns
        /// false after warning or logging, leaving the grid as it was.
        /// </summary>
        private bool InitLevel1Data()
        {
            try
            {
                // SelectedItem is null when nothing is selected, for example when the place list
                // failed to load and no default was chosen.
                Core.RUtil.MyItem myiServicePlace = cmbServicePlace.SelectedItem as Core.RUtil.MyItem;
                if (myiServicePlace == null)
                {
                    Core.Util.Msg.ShowWarning("Service place is not defined or selected");
                    // Returning here leaves the grid, label and phase untouched.
                    return false;
                }

                // The wait cursor is set only after the place check, so the warning above appears
                // with the normal cursor.
                Cursor.Current = Cursors.WaitCursor;

                StringBuilder sbSqlString = new StringBuilder();
                // The ID column alias becomes "KOT ID" or "BOT ID". The query must keep it as
                // column 0, because drill-down and row reselection read the ticket ID from there.
                sbSqlString.Append("SELECT KOT.iKOTID AS [");
                sbSqlString.Append(_sKBOTName);
                sbSqlString.AppendLine(" ID], ");
                sbSqlString.AppendLine(" KOT.iKOTDailySL AS [Daily SL],");
                sbSqlString.AppendLine(" KOT.dteKOTDate AS Date,");
                sbSqlString.AppendLine(" KOT.vTableRef AS [Table-Ref],");
                sbSqlString.AppendLine(" SaleBill.iShowID AS [Bill-No],");
                sbSqlString.AppendLine(" KOT.dProductValueTotal AS [Product-Value],");
                sbSqlString.AppendLine(" GL.vContactName AS Waiter,");
                sbSqlString.AppendLine(" SP.vPlace AS [Service-Place],");
                sbSqlString.AppendLine(" KOT.vUserID AS [User],");
                // SDID is the raw sale document ID, kept as a visible column after the formatted
                // bill number.
                sbSqlString.AppendLine(" KOT.iSaleDocID AS SDID");
                sbSqlString.AppendLine("FROM KOT");
                // Left joins keep tickets that have no bill, waiter or service place. Those
                // columns come back null and show blank.
                sbSqlString.AppendLine("LEFT OUTER JOIN SaleBill ON KOT.iSaleDocID = SaleBill.iDocNo");
                sbSqlString.AppendLine("LEFT OUTER JOIN GLedger AS GL ON KOT.iAgentID = GL.iLedgerID");
                sbSqlString.AppendLine("LEFT OUTER JOIN ServicePlace AS SP ON KOT.iServicePlaceID = SP.iID");
                // Dates and mode go in as parameters. The bill, complementary and place filters
                // below are appended as literal text with the same index rules as SetReportParam,
                // and the report disagrees with the listing if only one set is changed.
                sbSqlString.AppendLine("WHERE KOT.dteKOTDate >= @FROM_DATE AND KOT.dteKOTDate < @TO_DATE");
                sbSqlString.AppendLine("  AND KOT.iMode = @iMode ");
                if (cmbBillParam.SelectedIndex == 1)
                {
                    sbSqlString.AppendLine("  AND KOT.iSaleDocID IS NOT NULL ");
                }
                else if (cmbBillParam.SelectedIndex == 2)
                {
                    sbSqlString.AppendLine("  AND KOT.iSaleDocID IS NULL ");
                }

                if (cmbComplementaryParam.SelectedIndex == 1)
                {
                    sbSqlString.AppendLine("  AND KOT.bolComplementary = 0 ");
                }
                else if (cmbComplementaryParam.SelectedIndex == 2)
                {
                    sbSqlString.AppendLine("  AND KOT.bolComplementary = 1 ");
                }

                if (myiServicePlace.MyLong > 0)
                {
                    sbSqlString.AppendFormat("  AND KOT.iServicePlaceID = {0} \r\n", myiServicePlace.MyLong);
                }

                System.Data.SqlClient.SqlCommand cmdSelect = new System.Data.SqlClient.SqlCommand(sbSqlString.ToString());
                cmdSelect.Parameters.Add("@FROM_DATE", System.Data.SqlDbType.SmallDateTime).Value =
                    dtpFrom.Value;
                // The day is added for the same reason as in the report filter: below the next
                // midnight covers the whole of dtpTo's day. SmallDateTime keeps only minute
                // precision.
                cmdSelect.Parameters.Add("@TO_DATE", System.Data.SqlDbType.SmallDateTime).Value =
                    dtpTo.Value.AddDays(1);
                // The value is the mode's integer as a string. SqlClient converts it to Int when
                // the command runs.
                cmdSelect.Parameters.Add("@iMode", System.Data.SqlDbType.Int).Value =
                    ((int)this._restobarMode).ToString();

                // Replacing DataSource drops the previous table from the grid, whether it held
                // tickets or item lines.
                dgvResult.DataSource = _dbh.GetInitedDataTableObject(cmdSelect, true);

                // Set only after binding succeeds, so a failed load does not change the phase
                // here.
                _currentPhase = DrillPhase.KBOTListing;

                // Column settings are applied after every bind, to the columns of the table just
                // bound.
                Core.RUtil.DGVUtil.AlignFormatNumericColumn(this.dgvResult);
                Core.RUtil.DGVUtil.SetDoubleColumnMinWidth(this.dgvResult, 90);
                // Column indexes follow the SELECT order, so reordering the query shifts them.
                // Column 4 is Bill-No, padded to six digits: 42 shows as 000042. Unbilled tickets
                // have no bill and show blank.
                this.dgvResult.Columns[4].DefaultCellStyle.Format = "000000";
                // Columns 6 and 7 are Waiter and Service-Place. They share the spare width.
                this.dgvResult.Columns[6].MinimumWidth = 50;
                this.dgvResult.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvResult.Columns[7].MinimumWidth = 50;
                this.dgvResult.Columns[7].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // Uses the picker values rather than the query bounds, so the label shows the
                // inclusive To date, not the day after.
                lblInfo.Text = this._sKBOTName + " Listing from " + dtpFrom.Value.ToShortDateString()
                    + " to " + dtpTo.Value.ToShortDateString();

                // Reselects the ticket that was opened last, matching on column 0, so stepping
                // back keeps the user's place.
                if (!string.IsNullOrEmpty(this._sLastSecondPhaseParam))
                {
                    Core.RUtil.DGVUtil.SetSelectedDGVRow(this.dgvResult, this._sLastSecondPhaseParam, 0);
                }

                return true;
            }
            catch (Exception exc)
            {
                // On failure the grid keeps what it showed before and the method returns false.
                // The only caller, cmdRefresh_Click, ignores the result.
                Core.Util.Msg.ShowError(exc.Message);
                StringBuilder sbMessage = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exc.InnerException.Message);
                }
                _logHandler.LogEvent(sbMessage.ToString(), Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the item lines of one ticket and switches to item view.
        /// </summary>
        private bool InitLevel2Data(string sKeyValue)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                StringBuilder sbSqlString = new StringBuilder();
                // Column order matters here: column 1, Product, is widened below by index.
                sbSqlString.AppendLine("SELECT KOT.iSL AS SL, ");
                sbSqlString.AppendLine(" IT.vItemFullName AS Product,");
                sbSqlString.AppendLine(" KOT.dQty AS Qty,");
                sbSqlString.AppendLine(" U.vUnitName AS Unit,");
                sbSqlString.AppendLine(" KOT.dRate AS Rate,");
                // Each line's value is quantity times rate. For example, 2.5 at 120 gives 300.
                sbSqlString.AppendLine(" KOT.dQty * KOT.dRate AS [Product Value]");
                sbSqlString.AppendLine("FROM KOTItems AS KOT");
                // These are inner joins, so an item line whose item or unit row is missing does
                // not appear.
                sbSqlString.AppendLine("INNER JOIN Items AS IT ON KOT.iItemCode = IT.iItemCode");
                sbSqlString.AppendLine("INNER JOIN Units AS U ON KOT.iUnitCode = U.iUnitCode");
                // Only lines of the one ticket are read. The date, bill, complementary and place
                // filters do not apply at this level.
                sbSqlString.AppendLine("WHERE (KOT.iKOTID = @iKOTID)");

                System.Data.SqlClient.SqlCommand cmdSelect = new System.Data.SqlClient.SqlCommand(sbSqlString.ToString());
                // The ID comes from a grid cell as text. SqlClient converts it to BigInt when the
                // command runs.
                cmdSelect.Parameters.Add("@iKOTID", System.Data.SqlDbType.BigInt).Value = sKeyValue;

                this.dgvResult.DataSource = _dbh.GetInitedDataTableObject(cmdSelect, true);

                _currentPhase = DrillPhase.KBOTItemListing;
                // Remembered only after the load succeeds, so a failed drill-down keeps the
                // earlier ticket.
                _sLastSecondPhaseParam = sKeyValue;

                Core.RUtil.DGVUtil.AlignFormatNumericColumn(this.dgvResult);
                Core.RUtil.DGVUtil.SetDoubleColumnMinWidth(this.dgvResult, 90);
                // Product takes the spare width, but never narrower than 100 pixels.
                this.dgvResult.Columns[1].MinimumWidth = 100;
                this.dgvResult.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // For ticket 15 in KOT mode this reads Product Listing in the KOT ID 15.
                lblInfo.Text = "Product Listing in the " + _sKBOTName + " ID " + sKeyValue;

                // Set only after a successful drill-down.
                _bolAlertFormClose = true;

                return true;
            }
            catch (Exception exc)
            {
                // The cursor is reset before the message box, so the error is not shown under a
                // wait cursor; finally resets it again.
                Cursor.Current = Cursors.Default;
                Core.Util.Msg.ShowError(exc.Message);
                StringBuilder sbMessage = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exc.InnerException.Message);
                }
                _logHandler.LogEvent(sbMessage.ToString(), Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #endregion

        #region Controls' handlers

        /// <summary>
        /// The designer wires this to ThemeChanged, so theme changes reapply the font.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            //Set User Preference
            this.SetPreferenceStyle();
        }

        /// <summary>
        /// Works in either phase. The report always covers the ticket register for the current
        /// filters, even while the grid shows one ticket's items.
        /// </summary>
        private void cmdShowCrystalReport_Click(object sender, EventArgs e)
        {
            try
            {
                Core.RUtil.MyItem myiServicePlace = cmbServicePlace.SelectedItem as Core.RUtil.MyItem;
                // Same check as the listing: without a selected place no report is built.
                if (myiServicePlace == null)
                {
                    Core.Util.Msg.ShowWarning("Service place is not defined or selected");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                // A fresh report object is made per click, so every viewer window holds its own
                // report.
                WELMERIO.Report.Crystal.Restobar.KBOTRegister rpt = new WELMERIO.Report.Crystal.Restobar.KBOTRegister();

                // Set Report Parameter(s)
                SetReportParam(rpt, myiServicePlace);

                // Login details are applied after the parameters are set and before the viewer
                // gets the report.
                WELMERIO.Core.Util.PrintSupport.ReportCaller.CrystalReportDBLoginSetting(rpt);

                // Each click opens another viewer window, and earlier ones stay open.
                CrystalReportViewerForm frmReportVeiwer = new CrystalReportViewerForm();
                frmReportVeiwer.CrptViewer.ReportSource = rpt;
                frmReportVeiwer.CrptViewer.ShowGroupTreeButton = false;
                // Shown modeless, so the dialog stays usable while the report is open.
                frmReportVeiwer.Show();
            }
            catch (Exception exc)
            {
                this.Cursor = Cursors.Default;
                StringBuilder sbMessage = new StringBuilder(exc.Message);
                if (exc.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(exc.InnerException.Message);
                }
                // The log gets the inner message too. The user sees only the outer message after a
                // fixed prefix.
                _logHandler.LogEvent(sbMessage.ToString(), Core.RUtil.REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, 
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                Core.Util.Msg.ShowError("Report initialization failed with the following error\r\n\r\n" + exc.Message);
            }
        }

        /// <summary>
        /// Unlike Escape and step-back, this closes without asking for confirmation, even after a
        /// ticket was opened.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void crViewer_DrillDownSubreport(object source,
            CrystalDecisions.Windows.Forms.DrillSubreportEventArgs e)
        {
            // Marking the event handled stops the viewer's own drill action.
            e.Handled = true;
        }

        private void crViewer_Drill(object source,
            CrystalDecisions.Windows.Forms.DrillEventArgs e)
        {
            e.Handled = true;
        }

        private void crViewer_ReportRefresh(object source,
            CrystalDecisions.Windows.Forms.ViewerEventArgs e)
        {
            // Marking the event handled stops the viewer's own refresh.
            e.Handled = true;
        }

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give index -1. A selected row is needed to read the ticket ID.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || dgvResult.SelectedRows.Count < 1)
                return;

            // Double-click drills down only from the listing. In item view, and in phase zero, it
            // does nothing.
            if (_currentPhase == DrillPhase.KBOTListing)
            {
                // Cell 0 holds the ticket ID column built in InitLevel1Data.
                string sKeyValue = dgvResult.SelectedRows[0].Cells[0].Value.ToString();
                // The result is ignored. If loading fails, the grid and phase stay on the listing
                // and the last ticket ID is unchanged.
                this.InitLevel2Data(sKeyValue);
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            switch (_currentPhase)
            {
                case DrillPhase.KBOTListing:
                    // Reached from Form_Load, Escape, step-back and both filter combos as well as
                    // from the button itself.
                    this.InitLevel1Data();
                    break;
                case DrillPhase.KBOTItemListing:
                    // A reload in item view needs the ID of the ticket last opened.
                    this.InitLevel2Data(_sLastSecondPhaseParam);
                    break;
                // The unset phase of a failed load falls here and does nothing.
                default:
                    break;
            }
        }

        private void cmdDrillUp_Click(object sender, EventArgs e)
        {
            switch (_currentPhase)
            {
                // In the listing, stepping back means closing the dialog, with the same
                // confirmation rule as Escape.
                case DrillPhase.KBOTListing:
                    if (_bolAlertFormClose && Core.Util.Msg.AskQuestion("Are you sure to close this form?")
                        != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                    this.Close();
                    break;
                case DrillPhase.KBOTItemListing:
                    // Same back path as Escape: the listing reloads with the current filters and
                    // reselects the ticket just viewed.
                    _currentPhase = DrillPhase.KBOTListing;
                    cmdRefresh.PerformClick();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user's choice, not when Form_Load sets
        /// SelectedIndex, so loading causes no extra refresh. Date and service place changes take
        /// effect only on Refresh.
        /// </summary>
        private void cmbBillParam_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The reload follows the current phase. In item view it reloads the open ticket's
            // items, which these filters do not affect, so the new filter shows only once the user
            // steps back.
            cmdRefresh.PerformClick();
        }

        private void cmbComplementaryParam_SelectionChangeCommitted(object sender, EventArgs e)
        {
            cmdRefresh.PerformClick();
        }

        #endregion

        #region Designer controls' annotations

        /// <summary>
        /// Holds the components built with it in InitializeComponent and is disposed with the form
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.ButtonExtended cmdShowCrystalReport;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private System.Windows.Forms.GroupBox gbResult;
        private Controls.Extended.DateTimePickerExtended dtpFrom;
        private Controls.Extended.DateTimePickerExtended dtpTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbData;
        /// <summary>
        /// One grid serves both levels, and its columns change with each bind.
        /// </summary>
        private Controls.Extended.RDataGridView dgvResult;
        private Controls.Extended.TableLayoutPanelExtended tlpInfoBar;
        private System.Windows.Forms.Label lblInfo;
        private Controls.Extended.ButtonExtended cmdRefresh;
        private Controls.Extended.ButtonExtended cmdDrillUp;
        private Controls.Extended.TableLayoutPanelExtended tlpParam;
        /// <summary>
        /// Its ThemeChanged event is wired to preferenceChangeNotifier_FontChanged.
        /// </summary>
        private Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        /// <summary>
        /// Item order gives the indexes that SetReportParam and InitLevel1Data test: 0 both, 1
        /// billed only, 2 unbilled only.
        /// </summary>
        private Controls.Extended.ComboBoxExtended cmbBillParam;
        /// <summary>
        /// Index 0 includes complementary tickets, 1 excludes them and 2 keeps only them.
        /// </summary>
        private Controls.Extended.ComboBoxExtended cmbComplementaryParam;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Holds MyItem entries whose long value is the place ID, with 0 for All.
        /// </summary>
        private Controls.Extended.ComboBoxExtended cmbServicePlace;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true. base.Dispose runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Values start at 1, so an unassigned phase field is neither of them, and the phase
        /// switches ignore it.
        /// </summary>
        private enum DrillPhase : int
        {
            KBOTListing = 1, KBOTItemListing = 2
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KBOTRegisterWithQueryDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdShowCrystalReport = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gbData = new System.Windows.Forms.GroupBox();
            this.dgvResult = new WELMERIO.Controls.Extended.RDataGridView();
            this.gbResult = new System.Windows.Forms.GroupBox();
            this.tlpParam = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbServicePlace = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbBillParam = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbComplementaryParam = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpFrom = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpTo = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.tlpInfoBar = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdDrillUp = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdRefresh = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblInfo = new System.Windows.Forms.Label();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.gbData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.gbResult.SuspendLayout();
            this.tlpParam.SuspendLayout();
            this.tlpInfoBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Location = new System.Drawing.Point(701, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "&Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = WELMERIO.Properties.Resources.Report32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(749, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // cmdShowCrystalReport
            // 
            this.cmdShowCrystalReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdShowCrystalReport.Image = ((System.Drawing.Image)(resources.GetObject("cmdShowCrystalReport.Image")));
            this.cmdShowCrystalReport.Location = new System.Drawing.Point(6, 3);
            this.cmdShowCrystalReport.Name = "cmdShowCrystalReport";
            this.cmdShowCrystalReport.Size = new System.Drawing.Size(123, 25);
            this.cmdShowCrystalReport.TabIndex = 0;
            this.cmdShowCrystalReport.Text = "&Show Report [F3]";
            this.cmdShowCrystalReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdShowCrystalReport.UseVisualStyleBackColor = true;
            this.cmdShowCrystalReport.Click += new System.EventHandler(this.cmdShowCrystalReport_Click);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(784, 38);
            this.picHeader.TabIndex = 25;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdShowCrystalReport);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 306);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(784, 30);
            this.panBottom.TabIndex = 3;
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.AutoScroll = true;
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.Controls.Add(this.gbData, 0, 2);
            this.tlpMiddle.Controls.Add(this.gbResult, 0, 0);
            this.tlpMiddle.Controls.Add(this.tlpInfoBar, 0, 1);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 38);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 3;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.Size = new System.Drawing.Size(784, 268);
            this.tlpMiddle.TabIndex = 0;
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.dgvResult);
            this.gbData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbData.Location = new System.Drawing.Point(3, 82);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(778, 183);
            this.gbData.TabIndex = 2;
            this.gbData.TabStop = false;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.Location = new System.Drawing.Point(3, 16);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvResult.Size = new System.Drawing.Size(772, 164);
            this.dgvResult.StandardTab = true;
            this.dgvResult.TabIndex = 0;
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            // 
            // gbResult
            // 
            this.gbResult.Controls.Add(this.tlpParam);
            this.gbResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbResult.Location = new System.Drawing.Point(3, 3);
            this.gbResult.Name = "gbResult";
            this.gbResult.Size = new System.Drawing.Size(778, 44);
            this.gbResult.TabIndex = 0;
            this.gbResult.TabStop = false;
            this.gbResult.Text = "Filter";
            // 
            // tlpParam
            // 
            this.tlpParam.ColumnCount = 9;
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.Controls.Add(this.cmbServicePlace, 5, 0);
            this.tlpParam.Controls.Add(this.label5, 4, 0);
            this.tlpParam.Controls.Add(this.cmbBillParam, 7, 0);
            this.tlpParam.Controls.Add(this.cmbComplementaryParam, 8, 0);
            this.tlpParam.Controls.Add(this.label2, 0, 0);
            this.tlpParam.Controls.Add(this.dtpFrom, 1, 0);
            this.tlpParam.Controls.Add(this.label3, 2, 0);
            this.tlpParam.Controls.Add(this.dtpTo, 3, 0);
            this.tlpParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpParam.Location = new System.Drawing.Point(3, 16);
            this.tlpParam.Name = "tlpParam";
            this.tlpParam.RowCount = 1;
            this.tlpParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpParam.Size = new System.Drawing.Size(772, 25);
            this.tlpParam.TabIndex = 6;
            // 
            // cmbServicePlace
            // 
            this.cmbServicePlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbServicePlace.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbServicePlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServicePlace.FormattingEnabled = true;
            this.cmbServicePlace.Location = new System.Drawing.Point(346, 3);
            this.cmbServicePlace.Name = "cmbServicePlace";
            this.cmbServicePlace.Size = new System.Drawing.Size(118, 21);
            this.cmbServicePlace.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(267, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 25);
            this.label5.TabIndex = 4;
            this.label5.Text = "Service &Place";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbBillParam
            // 
            this.cmbBillParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbBillParam.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBillParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBillParam.FormattingEnabled = true;
            this.cmbBillParam.Items.AddRange(new object[] {
            "Bill and Unbilled",
            "Only Billed",
            "Only Unbilled"});
            this.cmbBillParam.Location = new System.Drawing.Point(501, 3);
            this.cmbBillParam.Name = "cmbBillParam";
            this.cmbBillParam.Size = new System.Drawing.Size(120, 21);
            this.cmbBillParam.TabIndex = 6;
            this.cmbBillParam.SelectionChangeCommitted += new System.EventHandler(this.cmbBillParam_SelectionChangeCommitted);
            // 
            // cmbComplementaryParam
            // 
            this.cmbComplementaryParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbComplementaryParam.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbComplementaryParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComplementaryParam.FormattingEnabled = true;
            this.cmbComplementaryParam.Items.AddRange(new object[] {
            "Including Complementary",
            "Excluding Complementary",
            "Only Complementary"});
            this.cmbComplementaryParam.Location = new System.Drawing.Point(627, 3);
            this.cmbComplementaryParam.Name = "cmbComplementaryParam";
            this.cmbComplementaryParam.Size = new System.Drawing.Size(142, 21);
            this.cmbComplementaryParam.TabIndex = 7;
            this.cmbComplementaryParam.SelectionChangeCommitted += new System.EventHandler(this.cmbComplementaryParam_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 25);
            this.label2.TabIndex = 0;
            this.label2.Text = "&From";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "dd/MM/yyyy";
            this.dtpFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(39, 3);
            this.dtpFrom.MaxDate = new System.DateTime(2020, 3, 31, 0, 0, 0, 0);
            this.dtpFrom.MinDate = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.dtpFrom.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(95, 20);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.Value = new System.DateTime(2011, 4, 30, 0, 0, 0, 0);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(140, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 25);
            this.label3.TabIndex = 2;
            this.label3.Text = "&To";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "dd/MM/yyyy";
            this.dtpTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(166, 3);
            this.dtpTo.MaxDate = new System.DateTime(2020, 3, 31, 0, 0, 0, 0);
            this.dtpTo.MinDate = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.dtpTo.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(95, 20);
            this.dtpTo.TabIndex = 3;
            this.dtpTo.Value = new System.DateTime(2011, 4, 30, 0, 0, 0, 0);
            // 
            // tlpInfoBar
            // 
            this.tlpInfoBar.AutoSize = true;
            this.tlpInfoBar.ColumnCount = 3;
            this.tlpInfoBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfoBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBar.Controls.Add(this.cmdDrillUp, 2, 0);
            this.tlpInfoBar.Controls.Add(this.cmdRefresh, 1, 0);
            this.tlpInfoBar.Controls.Add(this.lblInfo, 0, 0);
            this.tlpInfoBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfoBar.Location = new System.Drawing.Point(0, 50);
            this.tlpInfoBar.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInfoBar.Name = "tlpInfoBar";
            this.tlpInfoBar.RowCount = 1;
            this.tlpInfoBar.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoBar.Size = new System.Drawing.Size(784, 29);
            this.tlpInfoBar.TabIndex = 1;
            // 
            // cmdDrillUp
            // 
            this.cmdDrillUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdDrillUp.Image = global::WELMERIO.Properties.Resources.StepBack16;
            this.cmdDrillUp.Location = new System.Drawing.Point(753, 3);
            this.cmdDrillUp.Name = "cmdDrillUp";
            this.cmdDrillUp.Size = new System.Drawing.Size(28, 23);
            this.cmdDrillUp.TabIndex = 2;
            this.cmdDrillUp.UseVisualStyleBackColor = true;
            this.cmdDrillUp.Click += new System.EventHandler(this.cmdDrillUp_Click);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdRefresh.Image = global::WELMERIO.Properties.Resources.Reload16;
            this.cmdRefresh.Location = new System.Drawing.Point(673, 3);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(74, 23);
            this.cmdRefresh.TabIndex = 1;
            this.cmdRefresh.Text = "&Refresh";
            this.cmdRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblInfo.Location = new System.Drawing.Point(3, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(664, 29);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Tag = "";
            this.lblInfo.Text = "Info";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // KBOTRegisterWithQueryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 336);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "KBOTRegisterWithQueryDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "KOT / BOT Register with Query";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            this.tlpMiddle.PerformLayout();
            this.gbData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.gbResult.ResumeLayout(false);
            this.tlpParam.ResumeLayout(false);
            this.tlpParam.PerformLayout();
            this.tlpInfoBar.ResumeLayout(false);
            this.tlpInfoBar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
