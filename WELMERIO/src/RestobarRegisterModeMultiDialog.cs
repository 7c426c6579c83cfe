/*
 * Lets the user pick a date range inside the current financial year and a service place, then
 * opens one of five Crystal reports chosen by the ReportMode given at construction. The
 * constructor sets the title and the date limits; Form_Load loads the user's restobar profile and
 * fills the service place list through one DBH connection, and turns off the report button if
 * either step fails. The click handler checks the inputs, sets the report's company name,
 * subtitle, dates and an SQL condition fragment, and shows the report in a new non-modal viewer.
 * Enter moves through the inputs, F3 shows the report and Escape closes the dialog.
 */
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Properties;
using WELMERIO.Report.Crystal.Restobar;
using WELMERIO.Shared.SQLClient;
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace WELMERIO.Forms
{
    public partial class RestobarRegisterModeMultiDialog : FormExtended
    {
        #region "Enum"

        /// <summary>
        /// Each member gets its own title in the constructor and its own report class in
        /// cmdShowCrystalReport_Click.
        /// </summary>
        public enum ReportMode { CategoryWiseSalesSummary, InventoryConsumptionSummary, SaleTypeWiseSummary, SaleBillWiseSummary, TableWiseItemReturnSummary }

        #endregion

        #region "Member variables"

        /// <summary>
        /// Set once in the constructor and read again when the report is built.
        /// </summary>
        ReportMode _reportMode;

        /// <summary>
        /// Null until InitProfile succeeds; Form_Load reads its default place and lock flag only
        /// after that.
        /// </summary>
        RestobarProfileSetting _restProfileSetting;

        RLogHandler _logHandler;
        /// <summary>
        /// Only its UserID is used here, to load that user's restobar profile.
        /// </summary>
        UserPrivilege _upCurrentUser;

        #endregion

        #region "CTOR"

        /// <summary>
        /// Must run InitializeComponent first, because the title, note label and pickers set below
        /// are created there.
        /// </summary>
        public RestobarRegisterModeMultiDialog(ReportMode reportMode, RLogHandler logHandler, UserPrivilege upCurrentUser)
        {
            InitializeComponent();

            _reportMode = reportMode;
            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;

            // Only the category-wise mode replaces the note text; the other modes keep the
            // designer's "Note: " label.
            if (_reportMode == ReportMode.InventoryConsumptionSummary)
            { this.Text = "Restobar Register - Inventory Consumption Summary"; }
            else if (_reportMode == ReportMode.CategoryWiseSalesSummary)
            {
                this.Text = "Restobar Register - Category Wise Sales Summary";
                lblMsg.Text = "Note: Only Product Category having the description text “Restobar” is considered";
            }
            else if (_reportMode == ReportMode.SaleTypeWiseSummary)
            { this.Text = "Restobar Register - Sale Type Wise Summary"; }
            else if (_reportMode == ReportMode.SaleBillWiseSummary)
            { this.Text = "Restobar Register - Sale Bill Wise Summary"; }
            else if (_reportMode == ReportMode.TableWiseItemReturnSummary)
            { this.Text = "Restobar Register - Table Wise Item Return Summary"; }

            // Replaces the designer's fixed limits with the financial year's first and last dates,
            // and copies them to dtpTo so both pickers share one range. The limits have to be set
            // before the Value lines, because a DateTimePicker throws when Value falls outside
            // MinDate..MaxDate.
            dtpFrom.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
            dtpTo.MaxDate = dtpFrom.MaxDate;
            dtpFrom.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
            dtpTo.MinDate = dtpFrom.MinDate;
            // Both pickers start on the same day, so the default report covers a single day.
            dtpFrom.Value = SettingUtility.GetValidDateInCurrentFinancialYearForToday();
            dtpTo.Value = SettingUtility.GetValidDateInCurrentFinancialYearForToday();
        }

        #endregion

        #region "Event"

        /// <summary>
        /// Runs once, before the form is shown. It sizes and centres the form from the parent, then
        /// loads the profile and the service places. Any failure leaves the report button disabled.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            DBH dbh = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                SetPreferenceStyle();

                Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                Location = FormUtil.CenterParentLocation(this);

                // This connection is used only to fill the combo, and the finally block closes it
                // on success and on failure.
                dbh = new DBH(Name, true);

                // Short-circuit: if the profile fails, the service place query never runs. Each
                // helper has already shown its own error, so here only the button is disabled.
                if (!InitProfile() || !InitServicePlaces(dbh))
                { cmdShowCrystalReport.Enabled = false; }
                else
                {
                    Int64 nServicePlaceID = _restProfileSetting.DefaultServicePlaceID;

                    cmbServicePlace.SelectedIndex = MyItem.GetIndexOf(cmbServicePlace, nServicePlaceID);
                    // The profile can lock the combo to the default place so the user cannot
                    // report on another one.
                    cmbServicePlace.Enabled = _restProfileSetting.AllowChangeServicePlace;
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the two helpers, such as sizing or opening the
                // connection. It logs the message, adding the inner exception's message when there
                // is one.
                cmdShowCrystalReport.Enabled = false;

                Msg.ShowError(ex.Message);
                StringBuilder p = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    p.AppendLine();
                    p.AppendLine(ex.InnerException.Message);
                }

                _logHandler.LogEvent(p.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                if (dbh != null)
                { dbh.CloseConnection(); }

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Focus goes to the first date once the form is visible, so typing can start there.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            dtpFrom.Select();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form gets these keys before the focused control
        /// does. PerformClick does nothing on a disabled button, so F3 has no effect after a failed
        /// load.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;

                cmdCancel.PerformClick();
            }
            else if (e.KeyCode == Keys.F3)
            {
                e.SuppressKeyPress = true;

                cmdShowCrystalReport.Focus();
                cmdShowCrystalReport.PerformClick();
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Uses the application's preferred font for the whole form before it is sized, so sizing
        /// works from the final font.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font ft = PreferenceSetting.Default.DefaultFont;
            Font = ft;
        }

        /// <summary>
        /// Builds and loads the settings for the current user. Any exception is logged and shown,
        /// and the method returns false so Form_Load disables the report button.
        /// </summary>
        private bool InitProfile()
        {
            try
            {
                _restProfileSetting = new RestobarProfileSetting(_upCurrentUser.UserID);
                _restProfileSetting.InitSettings();
                return true;
            }
            catch (Exception ex)
            {
                _logHandler.LogException(ex);

                Msg.ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds a first item with ID 0 that stands for all places; the click handler filters only
        /// when the ID is above 0. The real places follow in order of their name column (ORDER BY
        /// 2). It is called once from Form_Load, and a second call would add every item again.
        /// </summary>
        private bool InitServicePlaces(DBH dbh)
        {
            try
            {
                #region "ALL Service Places"

                MyItem mi = new MyItem(" All Service Places", 0);
                cmbServicePlace.Items.Add(mi);

                #endregion

                string sSQL = "SELECT iID, vPlace, dCharge, iLedgerID FROM ServicePlace ORDER BY 2";
                DataTable rdtServicePlaces = dbh.GetInitedDataTableObject(sSQL, true);

                // Show all the servic places here
                for (int i = 0, icount = rdtServicePlaces.Rows.Count; i < icount; i++)
                {
                    // Each row becomes an item with the place name as text and iID as its number.
                    // The charge and ledger ID are kept in the item's dictionary but are not read
                    // in this form.
                    mi = new MyItem(rdtServicePlaces.Rows[i]["vPlace"].ToString(), Convert.ToInt64(rdtServicePlaces.Rows[i]["iID"]));
                    mi.SetDictionaryValue("Charge", rdtServicePlaces.Rows[i]["dCharge"]);
                    mi.SetDictionaryValue("LedgerID", rdtServicePlaces.Rows[i]["iLedgerID"]);

                    cmbServicePlace.Items.Add(mi);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Shows and logs the error, then returns false so the report button is disabled.
                Msg.ShowError(ex.Message);
                StringBuilder p = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    p.AppendLine();
                    p.AppendLine(ex.InnerException.Message);
                }

                _logHandler.LogEvent(p.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// The setter writes to the picker, so a value outside the financial year range throws just
        /// as it would when set in the constructor.
        /// </summary>
        public DateTime FromDate
        {
            get { return dtpFrom.Value; }
            set { dtpFrom.Value = value; }
        }

        public DateTime ToDate
        {
            get { return dtpTo.Value; }
            set { dtpTo.Value = value; }
        }

        #endregion

        #region "Controls events"

        /// <summary>
        /// Enter acts like Tab inside the picker's parent: forward, tab stops only, no nesting and
        /// no wrap-around. Suppressing the key stops the picker from handling Enter itself.
        /// </summary>
        private void ControlsEnterKeyDownHandler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;

                Control c = sender as Control;
                c.Parent.SelectNextControl(c, true, true, false, false);
            }
        }

        /// <summary>
        /// The combo is the last input, so Enter only moves focus to the report button and does not
        /// click it.
        /// </summary>
        private void LastFormInputControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                cmdShowCrystalReport.Focus();
            }
        }

        /// <summary>
        /// Checks the date order and that a place is selected, then builds the report for the
        /// current mode. For example, a From date later than the To date shows a warning, puts
        /// focus back on From and opens no viewer.
        /// </summary>
        private void cmdShowCrystalReport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (dtpFrom.Value > dtpTo.Value)
                {
                    Msg.ShowWarning("From date cannot be greater than to date");
                    dtpFrom.Select();
                    return;
                }

                MyItem mi = cmbServicePlace.SelectedItem as MyItem;

                // The selected item is null when nothing is selected, for example when the stored
                // default ID matched no item.
                if (mi == null)
                {
                    Msg.ShowWarning("Service place is not defined or selected");
                    return;
                }

                string sCondServicePlace = "";
                string sSubtitle;
                // For a place with ID 7 the fragment becomes "AND KOT.iServicePlaceID = 7" and the
                // subtitle ends with " of " and the place name. The "All" item (ID 0) leaves the
                // fragment empty and the subtitle without a place. The fragment is built from the
                // numeric ID only, never from the place's text.
                if (mi.MyLong > 0)
                {
                    sCondServicePlace = "AND KOT.iServicePlaceID = " + mi.MyLong.ToString();
                    sSubtitle = "From " + dtpFrom.Value.ToString("dd/MM/yyyy") + " to " + dtpTo.Value.ToString("dd/MM/yyyy") + " of " + mi.MyString;
                }
                else
                {
                    sSubtitle = "From " + dtpFrom.Value.ToString("dd/MM/yyyy") + " to " + dtpTo.Value.ToString("dd/MM/yyyy");
                }

                // A new viewer is made on every click and opened with Show, so several reports can
                // be open at once while this dialog stays usable.
                CrystalReportViewerForm frmCrystalReportViewer = new CrystalReportViewerForm();
                frmCrystalReportViewer.CrptViewer.ShowGroupTreeButton = false;

                // The five branches are the same except for the report class. Each one sets the
                // same five parameters, applies the database login, then assigns the report to the
                // viewer.
                if (_reportMode == ReportMode.CategoryWiseSalesSummary)
                {
                    RestobarRegisterCategoryWiseSalesSummary rpt_CategoryWiseSalesSummary = new RestobarRegisterCategoryWiseSalesSummary();

                    rpt_CategoryWiseSalesSummary.SetParameterValue(rpt_CategoryWiseSalesSummary.Parameter_CompanyName.ParameterFieldName, CachedCompanySetting.Default.CompanyName);
                    rpt_CategoryWiseSalesSummary.SetParameterValue(rpt_CategoryWiseSalesSummary.Parameter_SubTitle.ParameterFieldName, sSubtitle);
                    rpt_CategoryWiseSalesSummary.SetParameterValue(rpt_CategoryWiseSalesSummary.Parameter_FromDate.ParameterFieldName, dtpFrom.Value);
                    rpt_CategoryWiseSalesSummary.SetParameterValue(rpt_CategoryWiseSalesSummary.Parameter_ToDate.ParameterFieldName, dtpTo.Value);
                    rpt_CategoryWiseSalesSummary.SetParameterValue(rpt_CategoryWiseSalesSummary.Parameter_ServicePlaceClause.ParameterFieldName, sCondServicePlace);

                    // The login is applied before the report is given to the viewer, so the report
                    // can reach the database when the viewer loads it.
                    ReportCaller.CrystalReportDBLoginSetting(rpt_CategoryWiseSalesSummary);

                    frmCrystalReportViewer.CrptViewer.ReportSource = rpt_CategoryWiseSalesSummary;
                }
                else if (_reportMode == ReportMode.InventoryConsumptionSummary)
                {
                    RestobarRegisterInventoryConsumptionSummary rpt_InventoryConsumptionSummary = new RestobarRegisterInventoryConsumptionSummary();

                    rpt_InventoryConsumptionSummary.SetParameterValue(rpt_InventoryConsumptionSummary.Parameter_CompanyName.ParameterFieldName, CachedCompanySetting.Default.CompanyName);
                    rpt_InventoryConsumptionSummary.SetParameterValue(rpt_InventoryConsumptionSummary.Parameter_SubTitle.ParameterFieldName, sSubtitle);
                    rpt_InventoryConsumptionSummary.SetParameterValue(rpt_InventoryConsumptionSummary.Parameter_FromDate.ParameterFieldName, dtpFrom.Value);
                    rpt_InventoryConsumptionSummary.SetParameterValue(rpt_InventoryConsumptionSummary.Parameter_ToDate.ParameterFieldName, dtpTo.Value);
                    rpt_InventoryConsumptionSummary.SetParameterValue(rpt_InventoryConsumptionSummary.Parameter_ServicePlaceClause.ParameterFieldName, sCondServicePlace);

                    ReportCaller.CrystalReportDBLoginSetting(rpt_InventoryConsumptionSummary);

                    frmCrystalReportViewer.CrptViewer.ReportSource = rpt_InventoryConsumptionSummary;
                }
                else if (_reportMode == ReportMode.SaleTypeWiseSummary)
                {
                    RestobarRegisterSaleTypeWiseSummary rpt_SaleTypeWiseSummary = new RestobarRegisterSaleTypeWiseSummary();

                    rpt_SaleTypeWiseSummary.SetParameterValue(rpt_SaleTypeWiseSummary.Parameter_CompanyName.ParameterFieldName, CachedCompanySetting.Default.CompanyName);
                    rpt_SaleTypeWiseSummary.SetParameterValue(rpt_SaleTypeWiseSummary.Parameter_SubTitle.ParameterFieldName, sSubtitle);
                    rpt_SaleTypeWiseSummary.SetParameterValue(rpt_SaleTypeWiseSummary.Parameter_FromDate.ParameterFieldName, dtpFrom.Value);
                    rpt_SaleTypeWiseSummary.SetParameterValue(rpt_SaleTypeWiseSummary.Parameter_ToDate.ParameterFieldName, dtpTo.Value);
                    rpt_SaleTypeWiseSummary.SetParameterValue(rpt_SaleTypeWiseSummary.Parameter_ServicePlaceClause.ParameterFieldName, sCondServicePlace);

                    ReportCaller.CrystalReportDBLoginSetting(rpt_SaleTypeWiseSummary);

                    frmCrystalReportViewer.CrptViewer.ReportSource = rpt_SaleTypeWiseSummary;
                }
                else if (_reportMode == ReportMode.SaleBillWiseSummary)
                {
                    RestobarRegisterSaleBillWiseSummary rpt_SaleBillWiseSummary = new RestobarRegisterSaleBillWiseSummary();

                    rpt_SaleBillWiseSummary.SetParameterValue(rpt_SaleBillWiseSummary.Parameter_CompanyName.ParameterFieldName, CachedCompanySetting.Default.CompanyName);
                    rpt_SaleBillWiseSummary.SetParameterValue(rpt_SaleBillWiseSummary.Parameter_SubTitle.ParameterFieldName, sSubtitle);
                    rpt_SaleBillWiseSummary.SetParameterValue(rpt_SaleBillWiseSummary.Parameter_FromDate.ParameterFieldName, dtpFrom.Value);
                    rpt_SaleBillWiseSummary.SetParameterValue(rpt_SaleBillWiseSummary.Parameter_ToDate.ParameterFieldName, dtpTo.Value);
                    rpt_SaleBillWiseSummary.SetParameterValue(rpt_SaleBillWiseSummary.Parameter_ServicePlaceClause.ParameterFieldName, sCondServicePlace);

                    ReportCaller.CrystalReportDBLoginSetting(rpt_SaleBillWiseSummary);

                    frmCrystalReportViewer.CrptViewer.ReportSource = rpt_SaleBillWiseSummary;
                }
                else if (_reportMode == ReportMode.TableWiseItemReturnSummary)
                {
                    RestobarRegisterTableWiseItemReturnSummary rpt_TableWiseItemReturnSummary = new RestobarRegisterTableWiseItemReturnSummary();

                    rpt_TableWiseItemReturnSummary.SetParameterValue(rpt_TableWiseItemReturnSummary.Parameter_CompanyName.ParameterFieldName, CachedCompanySetting.Default.CompanyName);
                    rpt_TableWiseItemReturnSummary.SetParameterValue(rpt_TableWiseItemReturnSummary.Parameter_SubTitle.ParameterFieldName, sSubtitle);
                    rpt_TableWiseItemReturnSummary.SetParameterValue(rpt_TableWiseItemReturnSummary.Parameter_FromDate.ParameterFieldName, dtpFrom.Value);
                    rpt_TableWiseItemReturnSummary.SetParameterValue(rpt_TableWiseItemReturnSummary.Parameter_ToDate.ParameterFieldName, dtpTo.Value);
                    rpt_TableWiseItemReturnSummary.SetParameterValue(rpt_TableWiseItemReturnSummary.Parameter_ServicePlaceClause.ParameterFieldName, sCondServicePlace);

                    ReportCaller.CrystalReportDBLoginSetting(rpt_TableWiseItemReturnSummary);

                    frmCrystalReportViewer.CrptViewer.ReportSource = rpt_TableWiseItemReturnSummary;
                }

                frmCrystalReportViewer.Show();
            }
            catch (Exception ex)
            {
                // Logs the message plus the inner message, then shows the error to the user with a
                // fixed lead-in line.
                Cursor = Cursors.Default;

                StringBuilder p = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    p.AppendLine();
                    p.AppendLine(ex.InnerException.Message);
                }

                _logHandler.LogEvent(p.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                Msg.ShowError("Report initialization failed with the following error" + Environment.NewLine + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so closing this way also reports Cancel when the
        /// form is shown as a dialog.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps the logo square by matching its width to its height. For example, a logo 32 high
        /// and 40 wide is set to 32 wide.
        /// </summary>
        private void pbLogo_Resize(object sender, EventArgs e)
        {
            if (pbLogo.Width != pbLogo.Height)
                pbLogo.Width = pbLogo.Height;
        }

        #endregion
    }
}
