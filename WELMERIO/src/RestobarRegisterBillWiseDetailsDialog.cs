/*
 * Lets the user pick a date range inside the current financial year, up to three product
 * categories and a service place, then fills the parameters of a Crystal bill-wise sale report and
 * shows it in a separate viewer window. Form_Load sets the date limits, opens one DBH connection,
 * and then loads the user's profile, the category list and the place list in that order. Any
 * failure in these steps disables the report button. Category choices are kept between sessions
 * under the keys "CategoryID-1" to "CategoryID-3": FormClosed writes them and SetGridData reads
 * them back. The connection opened in Load is shared by the loaders and closed when the form
 * closes.
 */
#region Using Directives

using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Report.Crystal.Restobar;
using PrintSupport = WELMERIO.Core.Util.PrintSupport;

#endregion

namespace WELMERIO.Forms
{
    /// <summary>
    /// Dialog that collects a date range, up to three product categories and a service place, then
    /// opens the bill-wise sale details report in a viewer.
    /// </summary>
    public class RestobarRegisterBillWiseDetailsDialog
        : FormExtended
    {
        /// <summary>
        /// Created in Form_Load and used by InitProductCategories and InitServicePlaces; it stays
        /// null if Load throws before creating it, which is why FormClosed checks it.
        /// </summary>
        private DBH _dbh;
        /// <summary>
        /// Filled by InitProfile; Load reads its default place and whether the place may be
        /// changed.
        /// </summary>
        private RestobarProfileSetting _restProfileSetting;
        private RLogHandler _logHandler;
        /// <summary>
        /// Supplies the UserID that selects which restobar profile InitProfile loads.
        /// </summary>
        private UserPrivilege _upCurrentUser;

        /// <summary>
        /// Owns the components built with this.components in InitializeComponent, such as the
        /// panels and the preference notifier, so Dispose releases them.
        /// </summary>
        private IContainer components;
        private PanelExtended picHeader;
        private ButtonExtended cmdCancel;
        private PanelExtended pbLogo;
        private ButtonExtended cmdShowCrystalReport;
        private PanelExtended panBottom;
        private DateTimePickerExtended dtpFrom;
        private DateTimePickerExtended dtpTo;
        private Label label2;
        private Label label3;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private Label lblCapCategory1;
        /// <summary>
        /// Each category picker keeps the category name in Text1 and its ID as a string in Text2,
        /// where "0" means no category.
        /// </summary>
        private RComboBox rcmbProductCategory1;
        private RComboBox rcmbProductCategory2;
        private Label label1;
        private RComboBox rcmbProductCategory3;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Holds MyItem entries whose MyLong is the place ID; ID 0 stands for all places.
        /// </summary>
        private ComboBoxExtended cmbServicePlace;

        #region Constructors
        /// <summary>
        /// Only stores the arguments; the database and settings are not touched until the Load
        /// event.
        /// </summary>
        public RestobarRegisterBillWiseDetailsDialog(RLogHandler logHandler, UserPrivilege upCurrentUser)
            : base()
        {
            InitializeComponent();
            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;
        }
        #endregion

        #region EventHanders
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the default cursor whether loading succeeds or fails.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Set Controls Default Style
                SetPreferenceStyle();
                // Set Form Size and Location
                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                this.Location = FormUtil.CenterParentLocation(this);
                // set dtp
                dtpFrom.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                // MaxDate is set before MinDate so that a financial year later than the designer
                // range (which ends in 2020) never has MinDate pass the old MaxDate, which
                // DateTimePicker rejects with an exception.
                dtpTo.MaxDate = dtpFrom.MaxDate;
                dtpFrom.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                // The range is set before Value because DateTimePicker throws
                // ArgumentOutOfRangeException for a Value outside MinDate..MaxDate.
                dtpTo.MinDate = dtpFrom.MinDate;
                // default form date and todate value. users today's date if in current financial year else set last date of finanical year
                dtpFrom.Value = SettingUtility.GetValidDateInCurrentFinancialYearForToday();
                // Both pickers start on the same day, so the default report covers one day.
                dtpTo.Value = SettingUtility.GetValidDateInCurrentFinancialYearForToday();
                // Connect Database
                _dbh = new DBH();
                // GetConnection fills this through ref when it returns null, so the message below
                // comes from the connection failure itself.
                Exception dbEx = null;
                // Disabling the report button is the only response to a failed connection; loading
                // carries on.
                if (_dbh.GetConnection(ref dbEx) == null)
                {
                    Msg.ShowError(dbEx.Message);
                    StringBuilder sb = new StringBuilder(dbEx.Message);
                    if (dbEx.InnerException != null)
                    {
                        sb.AppendLine();
                        sb.AppendLine(dbEx.InnerException.Message);
                    }
                    // The log entry has the outer message, then the inner message on its own line,
                    // tagged with the current method and class names found by reflection.
                    _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                    cmdShowCrystalReport.Enabled = false;
                }
                // Get Restobar General Profile Settings
                // Get the product categories
                if (!InitProfile() || !InitProductCategories() || !InitServicePlaces())
                {
                    // Because || short-circuits, a failed InitProfile skips both lists and a
                    // failed category load skips the places. Each loader has already shown its own
                    // error before this point.
                    cmdShowCrystalReport.Enabled = false;
                }
                else
                {
                    // _restProfileSetting is read only on this branch, where InitProfile has
                    // returned true.
                    long defaultPlaceID = _restProfileSetting.DefaultServicePlaceID;
                    // A default of 0 selects the " All Service Places" item, which is added with
                    // ID 0.
                    cmbServicePlace.SelectedIndex = MyItem.GetIndexOf(cmbServicePlace, defaultPlaceID);
                    // When changing is not allowed, the report is locked to the default place.
                    cmbServicePlace.Enabled = _restProfileSetting.AllowChangeServicePlace;
                    // The From date gets focus only when loading has succeeded.
                    dtpFrom.Select();
                }
            }
            catch (Exception ex)
            {
                // Errors thrown by Load itself, such as a date outside the picker limits, are
                // shown and logged, and the form stays open with whatever was set before the
                // failure.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// When no category is chosen, Text2 is "0". Saving "0" makes SetGridData restore nothing
        /// next time.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Save Window Settings
            FormUtil.SaveLastSizeNormalWindow(this);
            // Save registry settings
            RegHandler.SaveAppSetting(this.Name, "CategoryID-1", rcmbProductCategory1.Text2);
            RegHandler.SaveAppSetting(this.Name, "CategoryID-2", rcmbProductCategory2.Text2);
            RegHandler.SaveAppSetting(this.Name, "CategoryID-3", rcmbProductCategory3.Text2);
            // Close database
            if (_dbh != null)
                _dbh.CloseConnection();
        }
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so the form sees these keys before the focused control does.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                this.Close();
            }
            else if (e.KeyCode == Keys.F3)
            {
                e.SuppressKeyPress = true;
                // PerformClick does nothing while the button is disabled, so F3 follows the same
                // disable rules as the mouse.
                cmdShowCrystalReport.PerformClick();
            }
        }
        #endregion

        #region Control Event Handlers
        /// <summary>
        /// Child controls that do not set their own Font inherit the form's font, so setting it
        /// here restyles the whole dialog.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fPreference = PreferenceSetting.Default.DefaultFont;
            this.Font = fPreference;
        }
        /// <summary>
        /// Fills all three category pickers from SGroup. It returns false after showing and logging
        /// the error, which disables the report button.
        /// </summary>
        private bool InitProductCategories()
        {
            try
            {
                // get data
                string sqlPC = @"SELECT vSGroupName AS Category, iSGroupCode AS ID FROM SGroup ORDER BY 1";
                // All three category grids share this one DataTable.
                DataTable dtData = _dbh.GetInitedDataTableObject(sqlPC, true);
                // init controls
                SetGridData(dtData, rcmbProductCategory1, 1);
                SetGridData(dtData, rcmbProductCategory2, 2);
                SetGridData(dtData, rcmbProductCategory3, 3);
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }
        /// <summary>
        /// Binds the categories to one picker and restores the category saved under "CategoryID-"
        /// plus iIndex.
        /// </summary>
        private void SetGridData(DataTable dtData, RComboBox rcmbProductCategory, int iIndex)
        {
            // Reset to "0" (no category) first, so it stays "0" when nothing is saved or the saved
            // ID no longer exists. For example, a saved 12 whose row is gone gives an empty Select
            // and leaves "0".
            rcmbProductCategory.Text2 = "0";
            // DataGridsObject is the drop-down grid inside the RComboBox, and binding it supplies
            // the rows the user picks from.
            DataGridView dgvProductCategory = rcmbProductCategory.DataGridsObject;
            dgvProductCategory.DataSource = dtData;
            dgvProductCategory.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // A missing setting reads as 0, which means no saved category.
            long prodCateogryID = MyCore.GetLong(RegHandler.GetAppSetting(this.Name, "CategoryID-" + iIndex.ToString(), 0));
            if (prodCateogryID > 0)
            {
                // The filter is built from a long, so only digits reach the expression.
                DataRow[] drsCategory = dtData.Select("ID = " + prodCateogryID.ToString());
                if (drsCategory.Length != 0)
                {
                    // Column 0 holds the category name and column 1 the ID, in the order of the
                    // SELECT list.
                    rcmbProductCategory.Text1 = drsCategory[0][0].ToString();
                    rcmbProductCategory.Text2 = drsCategory[0][1].ToString();
                }
            }
        }
        /// <summary>
        /// Loads the current user's restobar profile. It returns false on failure, so the Load
        /// handler never reads a half-built profile.
        /// </summary>
        private bool InitProfile()
        {
            try
            {
                // The profile is built for the current user and must be initialized before Load
                // reads any of its settings.
                _restProfileSetting = new RestobarProfileSetting(_upCurrentUser.UserID);
                _restProfileSetting.InitSettings();
                return true;
            }
            catch (Exception ex)
            {
                // This loader logs through LogException, unlike the other loaders, which build
                // their own message for LogEvent.
                _logHandler.LogException(ex);
                Msg.ShowError(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Fills the place list with the all-places entry first, then every place sorted by name,
        /// carrying its charge and ledger ID.
        /// </summary>
        private bool InitServicePlaces()
        {
            try
            {
                // add all
                MyItem newMyItem;
                // Added before the database rows, so it is always the first item. Its ID of 0 is
                // what the Load default and the report button treat as all places.
                newMyItem = new MyItem(" All Service Places", 0);
                cmbServicePlace.Items.Add(newMyItem);
                // get places
                string sqlPlaces = @"SELECT iID, vPlace, dCharge, iLedgerID FROM ServicePlace ORDER BY 2";
                DataTable dtPlaces = _dbh.GetInitedDataTableObject(sqlPlaces, true);
                // place and string values in cmb
                int iRows = dtPlaces.Rows.Count;
                for (int r = 0; r < iRows; r++)
                {
                    // Each place is shown by name and identified by its ID. A value that
                    // Convert.ToInt64 cannot convert throws, and the catch below then returns
                    // false.
                    newMyItem = new MyItem(dtPlaces.Rows[r]["vPlace"].ToString(), Convert.ToInt64(dtPlaces.Rows[r]["iID"]));
                    // Charge and ledger ID ride along in the item's dictionary under the keys
                    // "Charge" and "LedgerID".
                    newMyItem.SetDictionaryValue("Charge", dtPlaces.Rows[r]["dCharge"]);
                    newMyItem.SetDictionaryValue("LedgerID", dtPlaces.Rows[r]["iLedgerID"]);
                    cmbServicePlace.Items.Add(newMyItem);
                }
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }
        /// <summary>
        /// This handler is wired to ThemeChanged and reapplies the preference font.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            // Called whenever the notifier raises ThemeChanged, so a change of preferences takes
            // effect while the dialog is open.
            SetPreferenceStyle();
        }
        /// <summary>
        /// Builds the report parameters from the current selections and shows the report. Nothing
        /// is shown if no place is selected.
        /// </summary>
        private void cmdShowCrystalReport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The cast gives null when nothing is selected, for example when the place list
                // failed to load.
                MyItem myPlace = cmbServicePlace.SelectedItem as MyItem;
                if (myPlace == null)
                {
                    Msg.ShowWarning("Service place is not defined or selected");
                    return;
                }
                string servicePlaceSql = "";
                string servicePlace;
                // ID 0 means all places, giving an empty clause and no place name in the subtitle.
                // Place 5 gives "AND iServicePlaceID = 5", which the report receives as raw SQL
                // text.
                if (myPlace.MyLong > 0)
                {
                    // The ID comes from a long, so only digits are added to the clause.
                    servicePlaceSql = "AND iServicePlaceID = " + myPlace.MyLong.ToString();
                    // In a custom format, "/" is replaced by the current culture's date separator.
                    servicePlace = "For the dates between " + dtpFrom.Value.ToString("dd/MM/yyyy") + " and " + dtpTo.Value.ToString("dd/MM/yyyy") + " of " + myPlace.MyString;
                }
                else
                {
                    servicePlace = "For the dates between " + dtpFrom.Value.ToString("dd/MM/yyyy") + " and " + dtpTo.Value.ToString("dd/MM/yyyy");
                }
                // Setup Report
                var rptReport = new RestobarRegisterSaleBillWiseDetails();
                // Parameters are set by the field names the report object exposes. Category IDs go
                // in as the Text2 strings, so an unused category arrives as "0".
                rptReport.SetParameterValue(rptReport.Parameter_CompanyName.ParameterFieldName, CachedCompanySetting.Default.CompanyName);
                rptReport.SetParameterValue(rptReport.Parameter_SubTitle.ParameterFieldName, servicePlace);
                rptReport.SetParameterValue(rptReport.Parameter_FormDate.ParameterFieldName, dtpFrom.Value);
                rptReport.SetParameterValue(rptReport.Parameter_ToDate.ParameterFieldName, dtpTo.Value);
                rptReport.SetParameterValue(rptReport.Parameter_Cat1ID.ParameterFieldName, rcmbProductCategory1.Text2);
                rptReport.SetParameterValue(rptReport.Parameter_Cat2ID.ParameterFieldName, rcmbProductCategory2.Text2);
                rptReport.SetParameterValue(rptReport.Parameter_Cat3ID.ParameterFieldName, rcmbProductCategory3.Text2);
                rptReport.SetParameterValue(rptReport.Parameter_ServicePlaceClause.ParameterFieldName, servicePlaceSql);
                // set login info
                PrintSupport.ReportCaller.CrystalReportDBLoginSetting(rptReport);
                // setup the crystal report viewer showing form
                CrystalReportViewerForm crptFormSRR = new CrystalReportViewerForm();
                // Each click builds a new report and a new viewer, so several reports can be open
                // at once.
                crptFormSRR.CrptViewer.ReportSource = rptReport;
                crptFormSRR.CrptViewer.ShowGroupTreeButton = false;
                // The viewer opens non-modally, so this dialog stays open for further reports.
                crptFormSRR.Show();
            }
            catch (Exception ex)
            {
                // This sets the form's own Cursor property rather than Cursor.Current.
                Cursor = Cursors.Default;
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                _logHandler.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                // The two line breaks separate the fixed heading from the exception text.
                Msg.ShowError("Report initialization failed with the following error\r\n\r\n" + ex.Message);
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Close Form
            this.Close();
        }
        /// <summary>
        /// Shared by the three category pickers. A blank name in the selected row clears the pick
        /// to "0"; otherwise Text1 and Text2 take the name and the ID.
        /// </summary>
        private void rcmbProductCategory_RComboBoxListSelected(RComboBox rcmbProductCategory)
        {
            // The three wrapper handlers always pass a field, so this guard only matters for other
            // callers.
            if (rcmbProductCategory == null) return;
            try
            {
                DataGridView dgvRComboBox = rcmbProductCategory.DataGridsObject;
                // With an empty grid, the current pick is left unchanged.
                if (dgvRComboBox.RowCount == 0)
                    return;
                // If the grid has rows but none is selected, SelectedRows[0] throws, and the catch
                // shows the message while the finally still hides the search box.
                string sText1 = MyCore.Trim(dgvRComboBox.SelectedRows[0].Cells[0].Value);
                if (sText1.Length == 0)
                {
                    rcmbProductCategory.Text1 = "";
                    rcmbProductCategory.Text2 = "0";
                    return;
                }
                // Column 1 is the ID column from the category query. A value Convert.ToInt64
                // cannot convert leaves the previous pick in place and shows the error.
                long lID = Convert.ToInt64(dgvRComboBox.SelectedRows[0].Cells[1].Value);
                rcmbProductCategory.Text1 = sText1;
                rcmbProductCategory.Text2 = lID.ToString();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                // The search box is cleared and hidden whether or not the pick succeeded.
                rcmbProductCategory.SetSearchMessage("", Color.Blue);
                rcmbProductCategory.SearchTextBox.Text = "";
                rcmbProductCategory.SearchTextBox.Visible = false;
            }
        }
        /// <summary>
        /// Each picker's event passes its own control to the shared handler, so all three follow
        /// the same selection rules.
        /// </summary>
        private void rcmbProductCategory1_RComboBoxListSelected(object sender, EventArgs e)
        {
            rcmbProductCategory_RComboBoxListSelected(rcmbProductCategory1);
        }
        private void rcmbProductCategory2_RComboBoxListSelected(object sender, EventArgs e)
        {
            rcmbProductCategory_RComboBoxListSelected(rcmbProductCategory2);
        }
        private void rcmbProductCategory3_RComboBoxListSelected(object sender, EventArgs e)
        {
            rcmbProductCategory_RComboBoxListSelected(rcmbProductCategory3);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the container's components first, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The date limits and values set here are replaced in Form_Load, and
        /// KeyPreview is switched on here so that Form_KeyDown receives Escape and F3.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestobarRegisterBillWiseDetailsDialog));
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdShowCrystalReport = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.dtpFrom = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpTo = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.lblCapCategory1 = new System.Windows.Forms.Label();
            this.rcmbProductCategory1 = new WELMERIO.Controls.Custom.RComboBox();
            this.rcmbProductCategory2 = new WELMERIO.Controls.Custom.RComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rcmbProductCategory3 = new WELMERIO.Controls.Custom.RComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbServicePlace = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(3, 3);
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
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Report32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(367, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // cmdShowCrystalReport
            // 
            this.cmdShowCrystalReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdShowCrystalReport.Image = global::WELMERIO.Properties.Resources.Preview16;
            this.cmdShowCrystalReport.Location = new System.Drawing.Point(276, 3);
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
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(402, 38);
            this.picHeader.TabIndex = 11;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdShowCrystalReport);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 221);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(402, 30);
            this.panBottom.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "&From";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(92, 53);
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
            this.label3.Location = new System.Drawing.Point(193, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "&To";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(219, 53);
            this.dtpTo.MaxDate = new System.DateTime(2020, 3, 31, 0, 0, 0, 0);
            this.dtpTo.MinDate = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.dtpTo.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(95, 20);
            this.dtpTo.TabIndex = 3;
            this.dtpTo.Value = new System.DateTime(2011, 4, 30, 0, 0, 0, 0);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // lblCapCategory1
            // 
            this.lblCapCategory1.AutoSize = true;
            this.lblCapCategory1.Location = new System.Drawing.Point(12, 96);
            this.lblCapCategory1.Name = "lblCapCategory1";
            this.lblCapCategory1.Size = new System.Drawing.Size(58, 13);
            this.lblCapCategory1.TabIndex = 4;
            this.lblCapCategory1.Text = "Category-&1";
            // 
            // rcmbProductCategory1
            // 
            this.rcmbProductCategory1.AutoLayoutPersistChange = true;
            this.rcmbProductCategory1.AutoSearchEnabled = true;
            this.rcmbProductCategory1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProductCategory1.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProductCategory1.DefaultInvisibleColumns")));
            this.rcmbProductCategory1.Location = new System.Drawing.Point(92, 92);
            this.rcmbProductCategory1.Name = "rcmbProductCategory1";
            this.rcmbProductCategory1.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProductCategory1.ShowDetailsButton = false;
            this.rcmbProductCategory1.ShowInsertButton = false;
            this.rcmbProductCategory1.ShowOptionsButton = false;
            this.rcmbProductCategory1.Size = new System.Drawing.Size(222, 21);
            this.rcmbProductCategory1.TabIndex = 5;
            this.rcmbProductCategory1.Tag = "";
            this.rcmbProductCategory1.TagObject = null;
            this.rcmbProductCategory1.Text2 = "0";
            this.rcmbProductCategory1.TotalFieldsVisible = 1;
            this.rcmbProductCategory1.RComboBoxListSelected += new System.EventHandler(this.rcmbProductCategory1_RComboBoxListSelected);
            // 
            // rcmbProductCategory2
            // 
            this.rcmbProductCategory2.AutoLayoutPersistChange = true;
            this.rcmbProductCategory2.AutoSearchEnabled = true;
            this.rcmbProductCategory2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProductCategory2.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProductCategory2.DefaultInvisibleColumns")));
            this.rcmbProductCategory2.Location = new System.Drawing.Point(92, 119);
            this.rcmbProductCategory2.Name = "rcmbProductCategory2";
            this.rcmbProductCategory2.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProductCategory2.ShowDetailsButton = false;
            this.rcmbProductCategory2.ShowInsertButton = false;
            this.rcmbProductCategory2.ShowOptionsButton = false;
            this.rcmbProductCategory2.Size = new System.Drawing.Size(222, 21);
            this.rcmbProductCategory2.TabIndex = 7;
            this.rcmbProductCategory2.Tag = "";
            this.rcmbProductCategory2.TagObject = null;
            this.rcmbProductCategory2.Text2 = "0";
            this.rcmbProductCategory2.TotalFieldsVisible = 1;
            this.rcmbProductCategory2.RComboBoxListSelected += new System.EventHandler(this.rcmbProductCategory2_RComboBoxListSelected);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Category-&2";
            // 
            // rcmbProductCategory3
            // 
            this.rcmbProductCategory3.AutoLayoutPersistChange = true;
            this.rcmbProductCategory3.AutoSearchEnabled = true;
            this.rcmbProductCategory3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProductCategory3.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProductCategory3.DefaultInvisibleColumns")));
            this.rcmbProductCategory3.Location = new System.Drawing.Point(92, 146);
            this.rcmbProductCategory3.Name = "rcmbProductCategory3";
            this.rcmbProductCategory3.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProductCategory3.ShowDetailsButton = false;
            this.rcmbProductCategory3.ShowInsertButton = false;
            this.rcmbProductCategory3.ShowOptionsButton = false;
            this.rcmbProductCategory3.Size = new System.Drawing.Size(222, 21);
            this.rcmbProductCategory3.TabIndex = 9;
            this.rcmbProductCategory3.Tag = "";
            this.rcmbProductCategory3.TagObject = null;
            this.rcmbProductCategory3.Text2 = "0";
            this.rcmbProductCategory3.TotalFieldsVisible = 1;
            this.rcmbProductCategory3.RComboBoxListSelected += new System.EventHandler(this.rcmbProductCategory3_RComboBoxListSelected);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 149);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Category-&3";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 186);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Service &Place";
            // 
            // cmbServicePlace
            // 
            this.cmbServicePlace.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbServicePlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServicePlace.FormattingEnabled = true;
            this.cmbServicePlace.Location = new System.Drawing.Point(91, 183);
            this.cmbServicePlace.Name = "cmbServicePlace";
            this.cmbServicePlace.Size = new System.Drawing.Size(223, 21);
            this.cmbServicePlace.TabIndex = 11;
            // 
            // RestobarRegisterBillWiseDetailsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 251);
            this.Controls.Add(this.cmbServicePlace);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rcmbProductCategory3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.rcmbProductCategory2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rcmbProductCategory1);
            this.Controls.Add(this.lblCapCategory1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "RestobarRegisterBillWiseDetailsDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Restobar Register - Sale Bill Wise Details";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
