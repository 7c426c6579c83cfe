/*
 * A WinForms user control that hosts one SelectionHoster of filter controls, adjusts those filters
 * from company settings, saves and restores the user's choices, and builds a report in the
 * background. The Report button checks for a running job and a hoster, raises BeforeStart,
 * disables itself and starts bgWorker. bgWorker_DoWork asks the IReportWorker for either a Crystal
 * report object or a DataTable and stores it in a field. bgWorker_RunWorkerCompleted then opens a
 * Crystal viewer or a grid window on the UI thread. ReportWorker and a non-null Tag must be set
 * before the button is clicked, because both are read without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.Forms;
using CrystalDecisions.Windows.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Service;

namespace WELMERIO.Report.ReportCtrls.ExCtrls
{
    public class ReportPresenter : UserControl
    {
        /// <summary>
        /// Builds the report and saves its settings. It is read in the click handler and again in
        /// DoWork without a null check.
        /// </summary>
        private IReportWorker _reportWorker;
        private IReportService _reportService;
        private Boolean _enableReportHeadingEditOpt = false;
        private SelectionHoster _hoster = null;
        /// <summary>
        /// Written by DoWork on the worker thread and read by RunWorkerCompleted on the UI thread
        /// once the run ends. It keeps its value from one run to the next.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportClass rc = null;
        /// <summary>
        /// The grid result for DataTable reports. It follows the same thread hand-off as rc.
        /// </summary>
        private DataTable _dtResult;

        private IContainer components = null;
        private Button cmdShowReport;
        private Panel btnPanel;
        private TPnlGradient pnlTop;
        private Label lblHeading;
        private TPnlGradient pnlGradient;
        private TableLayoutPanel tlpMain;
        private TPnlGradient tPnlReportHeaqding;
        private TextBox txtReportHeading;
        private Label lblReportHeading;
        private BackgroundWorker bgWorker;

        /// <summary>
        /// Raised on the UI thread after the progress bar is shown and before the worker's settings
        /// are saved and the background run starts.
        /// </summary>
        public event StartEventHandler BeforeStart;
        public delegate void StartEventHandler(object sender, EventArgs e);

        #region Properties

        [Description("Report Heading For Crystal")]
        [DefaultValue("")]
        public String ReportHeading
        {
            set { txtReportHeading.Text = value; }
            get { return txtReportHeading.Text; }
        }

        [Description("Report Heading Option")]
        [DefaultValue("false")]
        public Boolean EnableReportHeadingEditOpt
        {
            // Shows or hides the label, text box and their panel together. The constructor hides
            // all three, so the heading editor stays hidden until this is set to true.
            set
            {
                _enableReportHeadingEditOpt = value;
                lblReportHeading.Visible = value;
                txtReportHeading.Visible = value;
                tPnlReportHeaqding.Visible = value;
            }
            get { return _enableReportHeadingEditOpt; }
        }

        [Description("Report Worker Interface")]
        [DefaultValue("null")]
        public IReportWorker ReportWorker
        {
            set { _reportWorker = value; }
            get { return _reportWorker; }
        }

        [Description("Report Service")]
        [DefaultValue("null")]
        public IReportService ReportService
        {
            set { _reportService = value; }
            get { return _reportService; }
        }

        [Description("Selection Hoster")]
        [DefaultValue("null")]
        public SelectionHoster ReportCtrlHoster
        {
            // Clearing pnlGradient first keeps at most one hoster in the panel. Assigning null
            // only clears the field and leaves the previous hoster on screen. The settings, save
            // and load methods walk pnlGradient.Controls and not this field.
            set
            {
                _hoster = value;
                if (_hoster != null)
                {
                    _hoster.Dock = DockStyle.Fill;

                    pnlGradient.Controls.Clear();
                    pnlGradient.Controls.Add((SelectionHoster)_hoster);
                }
            }
            get { return _hoster; }
        }

        [Description("Report Hoster Heading")]
        [DefaultValue("")]
        public String ReportHosterHeading
        {
            set { lblHeading.Text = value; }
            get { return lblHeading.Text; }
        }

        [Description("Report Hoster Color")]
        [DefaultValue("155, 154, 179")]
        public Color GradientColorTop
        {
            // Both gradient panels receive the colour, but the getter reads only pnlGradient.
            set { pnlGradient.GradientColorTop = value; tPnlReportHeaqding.GradientColorTop = value; }
            get { return pnlGradient.GradientColorTop; }
        }

        [Description("Report Hoster Color")]
        [DefaultValue("155, 154, 179")]
        public Color GradientColorBottom
        {
            set { pnlGradient.GradientColorBottom = value; tPnlReportHeaqding.GradientColorBottom = value; }
            get { return pnlGradient.GradientColorBottom; }
        }

        [Description("IS Busy")]
        [DefaultValue("False")]
        public bool IsBusy
        {
            // True from RunWorkerAsync until RunWorkerCompleted has run. The click handler uses
            // the same flag to ignore clicks during a run.
            get { return bgWorker.IsBusy; }
        }

        #endregion Properties

        public ReportPresenter()
        {
            InitializeComponent();

            // The heading is 1.75 points larger than the control's font, so an 8.25-point control
            // gives a 10-point heading. OnFontChanged repeats this whenever the control's font
            // changes.
            lblHeading.Font = new Font(this.Font.FontFamily, this.Font.Size + 1.75f);

            // Report Heading Option Hidden
            lblReportHeading.Visible = false;
            txtReportHeading.Visible = false;
            tPnlReportHeaqding.Visible = false;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            lblHeading.Font = new Font(this.Font.FontFamily, this.Font.Size + 1.75f);
        }

        /// <summary>
        /// Gives the database helper to the SelectionLogic of every ExCheckBox inside each
        /// SelectionHoster in pnlGradient. A check box without selection logic is skipped, and
        /// other control types are left alone.
        /// </summary>
        public void InitializeDBHDepends(DBH dbh)
        {
            foreach (Control ctrl in pnlGradient.Controls)
            {
                if (ctrl is SelectionHoster)
                {
                    SelectionHoster parentCtrl = (SelectionHoster)ctrl;

                    foreach (String ctrlKey in parentCtrl.PanelControlCollection.Keys)
                    {
                        if (parentCtrl.PanelControlCollection[ctrlKey] is ExCheckBox)
                        {
                            ExCheckBox ch = (ExCheckBox)parentCtrl.PanelControlCollection[ctrlKey];
                            
                            if (ch.SelectionLogic != null)
                            {
                                ch.SelectionLogic.SetDBH(dbh);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every hosted control and changes it by type. Multiple-choice boxes get UOM
        /// handling and relabelling. Date controls get financial-year defaults and bounds. Check
        /// boxes pass the settings to their selection logic. The two headings are relabelled last.
        /// A control matching an earlier type test never reaches a later branch.
        /// </summary>
        public void ApplyCompanySettings(ICompanySettings settings)
        {
            foreach (Control ctrl in pnlGradient.Controls)
            {
                if (ctrl is SelectionHoster)
                {
                    SelectionHoster parentCtrl = (SelectionHoster)ctrl;

                    foreach (String ctrlKey in parentCtrl.PanelControlCollection.Keys)
                    {
                        if (parentCtrl.PanelControlCollection[ctrlKey] is ExMultipleChoiceBox)
                        {
                            ExMultipleChoiceBox mul = (ExMultipleChoiceBox)parentCtrl.PanelControlCollection[ctrlKey];

                            #region Display or Hide Double UOM

                            // The control named "UOM" is disabled when double units are off.
                            // Nothing here enables it again if the setting later turns on.
                            if (mul.Name == "UOM")
                            {
                                if (settings.EnableDoubleUnit == false)
                                    mul.Enabled = false;
                            }

                            #endregion Display or Hide Double UOM

                            mul.InfoLabel = Services.ChangeStrWithDynamicLabel(mul.InfoLabel, settings);
                            mul.LabelText = Services.ChangeStrWithDynamicLabel(mul.LabelText, settings);
                        }
                        else if (parentCtrl.PanelControlCollection[ctrlKey] is ExDateCtrl)
                        {
                            ExDateCtrl ctrl1 = (ExDateCtrl)parentCtrl.PanelControlCollection[ctrlKey];

                            // The bounds are first widened to the full DateTime range. A date
                            // control not named From or Upto therefore ends with no range limit,
                            // while From and Upto are narrowed to the financial year below.
                            ctrl1.MinDateValue = DateTime.MinValue;
                            ctrl1.MaxDateValue = DateTime.MaxValue;

                            if (ctrl1.Name == "From")
                            {
                                // From defaults to the first of the current month, clamped into
                                // the year by GetFirstDate. Upto defaults to today, clamped by
                                // GetLastDate.
                                ctrl1.DateValue = GetFirstDate(settings.StartOfFinancialYear, settings.EndOfFinicialYear);
                                ctrl1.MinDateValue = settings.StartOfFinancialYear;
                                ctrl1.MaxDateValue = settings.EndOfFinicialYear;
                            }
                            else if (ctrl1.Name == "Upto")
                            {
                                ctrl1.DateValue = GetLastDate(settings.StartOfFinancialYear, settings.EndOfFinicialYear);
                                ctrl1.MinDateValue = settings.StartOfFinancialYear;
                                ctrl1.MaxDateValue = settings.EndOfFinicialYear;
                            }

                            ctrl1.LabelText = Services.ChangeStrWithDynamicLabel(ctrl1.LabelText, settings);
                            ctrl1.InfoText = Services.ChangeStrWithDynamicLabel(ctrl1.InfoText, settings);

                        }
                        else if (parentCtrl.PanelControlCollection[ctrlKey] is ExCheckBox)
                        {
                            ExCheckBox ch = (ExCheckBox)parentCtrl.PanelControlCollection[ctrlKey];

                            // SelectionLogic must be an ItemSelection here. Any other
                            // implementation makes this cast throw.
                            if (ch.SelectionLogic != null)
                            {
                                ((ReportingBase.Classes.SelectionHandler.ItemSelection)ch.SelectionLogic).SetCompanySettings(settings);
                            }

                            ch.LabelText = Services.ChangeStrWithDynamicLabel(ch.LabelText, settings);
                            ch.InfoText = Services.ChangeStrWithDynamicLabel(ch.InfoText, settings);
                        }
                    }
                }
            }

            ReportHeading = Services.ChangeStrWithDynamicLabel(ReportHeading, settings);
            ReportHosterHeading = Services.ChangeStrWithDynamicLabel(ReportHosterHeading, settings);
        }

        /// <summary>
        /// Collects one name/value pair per hosted multiple-choice, date or check-box control and
        /// stores the list under the trimmed key. A null key throws at Trim. Dates are stored as
        /// yyyy-MM-dd, which LoadUserReportOptions(String) parses back with Convert.ToDateTime.
        /// </summary>
        public void SaveUserReportOptions(String keyName)
        {
            keyName = keyName.Trim();

            List<UserSelectedReportOption> listSelectedReportOption = new List<UserSelectedReportOption>();
            foreach (Control ctrl in pnlGradient.Controls)
            {
                if (ctrl is SelectionHoster)
                {
                    SelectionHoster parentCtrl = (SelectionHoster)ctrl;

                    foreach (String ctrlKey in parentCtrl.PanelControlCollection.Keys)
                    {
                        UserSelectedReportOption paramOpt = new UserSelectedReportOption();
                        if (parentCtrl.PanelControlCollection[ctrlKey] is ExMultipleChoiceBox)
                        {
                            ExMultipleChoiceBox mul = (ExMultipleChoiceBox)parentCtrl.PanelControlCollection[ctrlKey];
                            paramOpt.ParameName = mul.Name;
                            paramOpt.ParamValue = mul.Value;
                            listSelectedReportOption.Add(paramOpt);
                        }
                        else if (parentCtrl.PanelControlCollection[ctrlKey] is ExDateCtrl)
                        {
                            ExDateCtrl Date = (ExDateCtrl)parentCtrl.PanelControlCollection[ctrlKey];
                            paramOpt.ParameName = Date.Name;
                            paramOpt.ParamValue = Date.DateValue.ToString("yyyy-MM-dd");
                            listSelectedReportOption.Add(paramOpt);
                        }
                        else if (parentCtrl.PanelControlCollection[ctrlKey] is ExCheckBox)
                        {
                            ExCheckBox Ch = (ExCheckBox)parentCtrl.PanelControlCollection[ctrlKey];
                            paramOpt.ParameName = Ch.Name;

                            // A check box without a selection GUI stores its plain SelectedValue.
                            // Only a box with both logic and a GUI reaches the encoded list below.
                            if (Ch.SelectionLogic == null)
                            {
                                paramOpt.ParamValue = Ch.SelectedValue;
                            }
                            else if ((Ch.SelectionLogic != null) && (Ch.SelectionGui == null))
                            {
                                paramOpt.ParamValue = Ch.SelectedValue;
                            }
                            else
                            {
                                // The list starts with "0" and appends ",id" for each selected
                                // row, taken from column 0. When any row exists, a "~" prefix
                                // marks the value as a list. Rows 5 and 9 give "~0,5,9", and an
                                // empty table gives plain "0".
                                String ctrlValue = "0";
                                Boolean flgSeletected = false;
                                foreach (DataRow row in Ch.SelectionGui.SelectionTable.Rows)
                                {
                                    ctrlValue += "," + row[0];
                                    flgSeletected = true;
                                }
                                if (flgSeletected)
                                {
                                    paramOpt.ParamValue = "~" + ctrlValue;
                                }
                                else
                                {
                                    paramOpt.ParamValue = ctrlValue;
                                }
                            }
                            listSelectedReportOption.Add(paramOpt);
                        }

                    }// Child inner For loop...
                }
            }

            // When no hosted control matched, nothing is written for this key.
            if (listSelectedReportOption.Count > 0)
            {
                ConfigrationSettings.Default.SaveReportOptions(keyName, listSelectedReportOption);
            }
        }

        /// <summary>
        /// Only DateSettings is handled; any other setting type does nothing. A date control's name
        /// is matched case-insensitively, and its value is saved under the fixed keys From, Upto or
        /// AsOn, which LoadUserReportOptions(SplSettingType) reads back.
        /// </summary>
        public void SaveUserReportOptions(ConfigrationSettings.SplSettingType settingsType)
        {
            if (settingsType == ConfigrationSettings.SplSettingType.DateSettings)
            {
                foreach (Control ctrl in pnlGradient.Controls)
                {
                    if (ctrl is SelectionHoster)
                    {
                        SelectionHoster parentCtrl = (SelectionHoster)ctrl;

                        foreach (String ctrlKey in parentCtrl.PanelControlCollection.Keys)
                        {
                            if (parentCtrl.PanelControlCollection[ctrlKey] is ExDateCtrl)
                            {
                                ExDateCtrl Date = (ExDateCtrl)parentCtrl.PanelControlCollection[ctrlKey];

                                if (Date.Name.ToLower() == "from")
                                {
                                    ConfigrationSettings.Default.SaveRunningValue("From", Date.DateValue);
                                }
                                else if (Date.Name.ToLower() == "upto")
                                {
                                    ConfigrationSettings.Default.SaveRunningValue("Upto", Date.DateValue);
                                }
                                else if (Date.Name.ToLower() == "ason")
                                {
                                    ConfigrationSettings.Default.SaveRunningValue("AsOn", Date.DateValue);
                                }

                            }
                        }// Child inner For loop...
                    }
                }
            }
        }

        public void LoadUserReportOptions(ConfigrationSettings.SplSettingType settingsType)
        {
            if (settingsType == ConfigrationSettings.SplSettingType.DateSettings)
            {
                foreach (Control ctrl in pnlGradient.Controls)
                {
                    if (ctrl is SelectionHoster)
                    {
                        SelectionHoster parentCtrl = (SelectionHoster)ctrl;

                        foreach (String ctrlKey in parentCtrl.PanelControlCollection.Keys)
                        {
                            if (parentCtrl.PanelControlCollection[ctrlKey] is ExDateCtrl)
                            {
                                ExDateCtrl Date = (ExDateCtrl)parentCtrl.PanelControlCollection[ctrlKey];
                                DateTime runTimeValue;

                                if (Date.Name.ToLower() == "from")
                                {
                                    runTimeValue = ConfigrationSettings.Default.GetRunningValue<DateTime>("From");

                                    // The stored value is applied only if it is not earlier than
                                    // the control's minimum. No upper bound is checked in this
                                    // overload.
                                    if (runTimeValue.CompareTo(Date.MinDateValue) >= 0)
                                        Date.DateValue = runTimeValue;
                                }
                                else if (Date.Name.ToLower() == "upto")
                                {
                                    runTimeValue = ConfigrationSettings.Default.GetRunningValue<DateTime>("Upto");

                                    if (runTimeValue.CompareTo(Date.MinDateValue) >= 0)
                                        Date.DateValue = runTimeValue;
                                }
                                else if (Date.Name.ToLower() == "ason")
                                {
                                    runTimeValue = ConfigrationSettings.Default.GetRunningValue<DateTime>("AsOn");

                                    if (runTimeValue.CompareTo(Date.MinDateValue) >= 0)
                                        Date.DateValue = runTimeValue;
                                }

                            }
                        }// Child inner For loop...
                    }
                }
            }
        }

        /// <summary>
        /// Restores what SaveUserReportOptions(String) stored under the key and does nothing when
        /// the key has no list. The loop variable is typed UserControl, so every child of
        /// pnlGradient must be a UserControl or the loop throws. When several entries share a
        /// control's name, the first one wins.
        /// </summary>
        public void LoadUserReportOptions(String keyName)
        {
            List<UserSelectedReportOption> listSelectedReportOption = ConfigrationSettings.Default.GetReportOptions(keyName);

            if (listSelectedReportOption == null)
                return;
            foreach (UserControl ctrl in pnlGradient.Controls)
            {
                if (ctrl is SelectionHoster)
                {
                    SelectionHoster parentCtrl = (SelectionHoster)ctrl;

                    foreach (String ctrlKey in parentCtrl.PanelControlCollection.Keys)
                    {
                        if (parentCtrl.PanelControlCollection[ctrlKey] is ExMultipleChoiceBox)
                        {
                            ExMultipleChoiceBox Uctrl = (ExMultipleChoiceBox)parentCtrl.PanelControlCollection[ctrlKey];

                            IEnumerable<UserSelectedReportOption> lstFind = listSelectedReportOption.Where(it => it.ParameName == Uctrl.Name);

                            if (lstFind != null)
                                if (lstFind.Count<UserSelectedReportOption>() > 0)
                                    Uctrl.Value = lstFind.First<UserSelectedReportOption>().ParamValue;

                        }
                        else if (parentCtrl.PanelControlCollection[ctrlKey] is ExDateCtrl)
                        {
                            ExDateCtrl Uctrl = (ExDateCtrl)parentCtrl.PanelControlCollection[ctrlKey];

                            IEnumerable<UserSelectedReportOption> lstFind = listSelectedReportOption.Where(it => it.ParameName == Uctrl.Name);

                            if (lstFind != null)
                                if (lstFind.Count<UserSelectedReportOption>() > 0)
                                {
                                    // A value that fails to parse is swallowed. A date outside the
                                    // control's current Min/Max range is ignored. In both cases
                                    // the control keeps its existing date, which
                                    // ApplyCompanySettings may already have set.
                                    try
                                    {
                                        DateTime newDate = Convert.ToDateTime(lstFind.First<UserSelectedReportOption>().ParamValue);
                                        if (newDate >= Uctrl.MinDateValue && newDate <= Uctrl.MaxDateValue)
                                            Uctrl.DateValue = Convert.ToDateTime(lstFind.First<UserSelectedReportOption>().ParamValue);
                                    }
                                    catch { }
                                }

                        }
                        else if (parentCtrl.PanelControlCollection[ctrlKey] is ExCheckBox)
                        {
                            ExCheckBox Uctrl = (ExCheckBox)parentCtrl.PanelControlCollection[ctrlKey];

                            IEnumerable<UserSelectedReportOption> lstFind = listSelectedReportOption.Where(it => it.ParameName == Uctrl.Name);
                            String selectedValue = String.Empty;
                            if (lstFind != null)
                                if (lstFind.Count<UserSelectedReportOption>() > 0)
                                    selectedValue = lstFind.First<UserSelectedReportOption>().ParamValue;

                            // An empty or missing stored value leaves the check box as it is.
                            if (selectedValue != string.Empty)
                            {
                                // Without selection logic, the stored text goes straight back into
                                // SelectedValue. With logic, only a "~" list is restored. A stored
                                // plain "0" therefore changes nothing.
                                if (Uctrl.SelectionLogic == null)
                                {
                                    Uctrl.SelectedValue = selectedValue;
                                }
                                else
                                    if (selectedValue.Contains("~"))
                                    {
                                        // The box is set to UnChecked and InitiateSelectionGui is
                                        // called while ShowSelectionGui is off. The rows written
                                        // below go into Uctrl.SelectionGui, which this call is
                                        // relied on to provide.
                                        Uctrl.ShowSelectionGui = false;
                                        Uctrl.SelectedValue = "UnChecked";
                                        Uctrl.InitiateSelectionGui();
                                        Uctrl.ShowSelectionGui = true;

                                        // Substring(1) removes only the "~" marker. Each remaining
                                        // comma-separated entry becomes one row with the entry's
                                        // text in column 0, matching the row[0] read used when
                                        // saving.
                                        selectedValue = selectedValue.Substring(1);
                                        String[] idList = selectedValue.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                        // Existing rows are cleared so the restored selection
                                        // replaces the current one instead of adding to it.
                                        Uctrl.SelectionGui.SelectionTable.Rows.Clear();

                                        foreach (String id in idList)
                                        {
                                            DataRow rw = Uctrl.SelectionGui.SelectionTable.NewRow();
                                            rw[0] = id;
                                            Uctrl.SelectionGui.SelectionTable.Rows.Add(rw);
                                        }
                                    }
                            }
                        }

                    }// Child inner For loop...
                }
            }
        }

        /// <summary>
        /// Hides the heading text box and label, the hoster and the Report button, and clears the
        /// title. The heading panel itself stays visible.
        /// </summary>
        public void HideReportCtrls()
        {
            txtReportHeading.Visible = false;
            if (ReportCtrlHoster != null)
                ReportCtrlHoster.Visible = false;
            cmdShowReport.Visible = false;
            lblReportHeading.Visible = false;
            lblHeading.Text = String.Empty;

        }

        /// <summary>
        /// Shows the heading text box and label whatever EnableReportHeadingEditOpt holds, and
        /// clears the title just as hiding does.
        /// </summary>
        public void ShowReportCtrls()
        {
            txtReportHeading.Visible = true;

            if (ReportCtrlHoster != null)
                ReportCtrlHoster.Visible = true;

            cmdShowReport.Visible = true;
            lblReportHeading.Visible = true;
            lblHeading.Text = String.Empty;
        }

        #region Report Handler

        /// <summary>
        /// Clicks are ignored while a run is active or when no hoster is set. The button is
        /// disabled and the wait cursor turned on here. RunWorkerCompleted turns both back, on its
        /// error path, its no-result path and its normal path. Tag.ToString() throws if Tag is
        /// null.
        /// </summary>
        private void cmdShowReport_Click(object sender, EventArgs e)
        {
            if (bgWorker.IsBusy)
                return;

            if (ReportCtrlHoster == null)
                return;

            if (ReportCtrlHoster.ShowReportProgressBar)
            {
                ReportCtrlHoster.ProgressBar.ProgressText = "Loading Report ... Please Wait";
                ReportCtrlHoster.ProgressBar.ShowProgress = true;
                ReportCtrlHoster.ProgressBar.Invalidate();
            }

            if (BeforeStart != null)
                BeforeStart(this, EventArgs.Empty);

            // DoWork calls SaveSettingsUsing again with the same Tag, this time on the worker
            // thread.
            _reportWorker.SaveSettingsUsing(this.Tag.ToString());

            cmdShowReport.Enabled = false;
            Application.UseWaitCursor = true;
            bgWorker.RunWorkerAsync();

        }

        #endregion Report Handler

        /// <summary>
        /// Moves focus from the heading panel into the text box when editing is enabled, and
        /// otherwise on to the Report button.
        /// </summary>
        private void tPnlReportHeaqding_Enter(object sender, EventArgs e)
        {
            if (EnableReportHeadingEditOpt)
                txtReportHeading.Select();
            else
                cmdShowReport.Select();
        }

        /// <summary>
        /// Return moves focus to the Report button instead of running the report. SuppressKeyPress
        /// keeps the key from reaching the text box.
        /// </summary>
        private void txtReportHeading_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                cmdShowReport.Select();
            }
        }

        /// <summary>
        /// Returns the first day of the current month when that day falls inside the financial
        /// year. After the year it returns the first day of the year's last month, and before the
        /// year it returns the year's start. For an April-to-March year, a day in August gives
        /// August 1, a day after the year gives March 1, and a day before it gives the April start
        /// date.
        /// </summary>
        private DateTime GetFirstDate(DateTime dteFAStart, DateTime dteFAEnd)
        {
            DateTime tempDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

            if (tempDate >= dteFAStart && tempDate <= dteFAEnd)
            {
                return tempDate;
            }
            else if (tempDate > dteFAEnd)
            {
                return new DateTime(dteFAEnd.Year, dteFAEnd.Month, 1);
            }

            return dteFAStart;
        }

        /// <summary>
        /// Returns today when today is inside the financial year, and the year's end date when
        /// today is before the year. When today is after the year, it returns the last day of the
        /// end date's month. The first of that month plus one month minus one day gives, for a
        /// February end in a leap year, February 29.
        /// </summary>
        private DateTime GetLastDate(DateTime dteFAStart, DateTime dteFAEnd)
        {
            DateTime tempDate = DateTime.Today;
            if (tempDate >= dteFAStart && tempDate <= dteFAEnd)
            {
                return tempDate;
            }
            else if (tempDate > dteFAEnd)
            {
                DateTime tmp = new DateTime(dteFAEnd.Year, dteFAEnd.Month, 1);
                tmp = tmp.AddMonths(1).AddDays(-1);
                return tmp;
            }

            return dteFAEnd;
        }

        #region Background worker events

        /// <summary>
        /// Runs on the worker thread, after a half-second pause, and only stores a result for
        /// RunWorkerCompleted. If neither flag is set, a Crystal report is built and its database
        /// login is applied. If IsDataTableReport is set, a DataTable is built. Otherwise, with
        /// IsCustomObjReportWithCrystal set, a Crystal report is built without the login step. Any
        /// exception ends up in e.Error.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(500);

            _reportWorker.SaveSettingsUsing(this.Tag.ToString());

            if ((!_reportWorker.CrystalReportParamSetter.IsDataTableReport) && (!_reportWorker.CrystalReportParamSetter.IsCustomObjReportWithCrystal))
            {
                rc = _reportWorker.CreateCrystalObjFromParam(this, ReportCtrlHoster);
                if (rc != null)
                    ReportCaller.CrystalReportDBLoginSetting(rc);
            }
            else if (_reportWorker.CrystalReportParamSetter.IsDataTableReport)
            {
                _dtResult = _reportWorker.CreateDataTableFromParam(this, ReportCtrlHoster);
            }
            else if (_reportWorker.CrystalReportParamSetter.IsCustomObjReportWithCrystal)
            {
                rc = _reportWorker.CreateCrystalObjFromParam(this, ReportCtrlHoster);
            }
        }

        /// <summary>
        /// Runs on the UI thread. An error is shown in a message box and the button and cursor are
        /// restored. Otherwise the progress bar is cleared and the result is opened in a new
        /// window.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Application.UseWaitCursor = false;
                MessageBox.Show(e.Error.Message, "Error!!");
                cmdShowReport.Enabled = true;
                return;
            }

            if (ReportCtrlHoster.ShowReportProgressBar)
            {
                ReportCtrlHoster.ProgressBar.ProgressText = "";
                ReportCtrlHoster.ProgressBar.ShowProgress = false;
                ReportCtrlHoster.Refresh();
            }

            // A run counts as Crystal unless it is only a DataTable report. With IsDataTableReport
            // true and IsCustomObjReportWithCrystal true, the result is still read from rc.
            Boolean isCrystalReport = !_reportWorker.CrystalReportParamSetter.IsDataTableReport || _reportWorker.CrystalReportParamSetter.IsCustomObjReportWithCrystal;

            // A missing result for the chosen kind ends the run quietly, restoring only the button
            // and the cursor.
            if ((isCrystalReport && rc == null) || (!isCrystalReport && _dtResult == null))
            {
                cmdShowReport.Enabled = true;
                Application.UseWaitCursor = false;
                return;
            }

            if (isCrystalReport)
            {
                CrystalReportViewerForm frm = new CrystalReportViewerForm();

                frm.CrptViewer.ReportSource = rc;

                // When the worker reports the report as not available, the form is built but never
                // shown.
                if (!_reportWorker.ReportNotAvilable)
                    frm.Show();

            }
            else
            {
                ReportResult frm = new ReportResult();
                frm.dgvData.DataSource = _dtResult;

                if (!_reportWorker.ReportNotAvilable)
                    frm.Show();
            }
            Application.UseWaitCursor = false;
            cmdShowReport.Enabled = true;
        }

        #endregion Background worker events

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlTop is docked at the top, btnPanel at the bottom, and tlpMain fills the space between
        /// them. tlpMain's first row, at 100 percent, holds pnlGradient, where the hoster goes. Its
        /// second, auto-sized row holds the heading panel. The DoWork and RunWorkerCompleted
        /// handlers are wired to bgWorker here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPanel = new Panel();
            this.cmdShowReport = new Button();
            this.tlpMain = new TableLayoutPanel();
            this.bgWorker = new BackgroundWorker();
            this.tPnlReportHeaqding = new TPnlGradient();
            this.txtReportHeading = new TextBox();
            this.lblReportHeading = new Label();
            this.pnlGradient = new TPnlGradient();
            this.pnlTop = new TPnlGradient();
            this.lblHeading = new Label();
            this.btnPanel.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tPnlReportHeaqding.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPanel
            // 
            this.btnPanel.BackColor = Color.DarkGray;
            this.btnPanel.Controls.Add(this.cmdShowReport);
            this.btnPanel.Dock = DockStyle.Bottom;
            this.btnPanel.Location = new Point(0, 232);
            this.btnPanel.Margin = new Padding(0);
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Size = new Size(417, 35);
            this.btnPanel.TabIndex = 2;
            // 
            // cmdShowReport
            // 
            this.cmdShowReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdShowReport.Image = Properties.Resources.Report;
            this.cmdShowReport.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdShowReport.Location = new Point(333, 3);
            this.cmdShowReport.Name = "cmdShowReport";
            this.cmdShowReport.Size = new Size(81, 30);
            this.cmdShowReport.TabIndex = 0;
            this.cmdShowReport.Text = "  Report";
            this.cmdShowReport.TextAlign = ContentAlignment.MiddleRight;
            this.cmdShowReport.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdShowReport.UseVisualStyleBackColor = true;
            this.cmdShowReport.Click += new EventHandler(this.cmdShowReport_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tPnlReportHeaqding, 0, 1);
            this.tlpMain.Controls.Add(this.pnlGradient, 0, 0);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 23);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle());
            this.tlpMain.Size = new Size(417, 209);
            this.tlpMain.TabIndex = 2;
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // tPnlReportHeaqding
            // 
            this.tPnlReportHeaqding.Controls.Add(this.txtReportHeading);
            this.tPnlReportHeaqding.Controls.Add(this.lblReportHeading);
            this.tPnlReportHeaqding.Dock = DockStyle.Fill;
            this.tPnlReportHeaqding.DontDrawBottomLine = false;
            this.tPnlReportHeaqding.GradientColorBottom = Color.FromArgb(155, 154, 179);
            this.tPnlReportHeaqding.GradientColorTop = Color.FromArgb(155, 154, 179);
            this.tPnlReportHeaqding.GradientMode = LinearGradientMode.Vertical;
            this.tPnlReportHeaqding.Location = new Point(0, 175);
            this.tPnlReportHeaqding.Margin = new Padding(0);
            this.tPnlReportHeaqding.Name = "tPnlReportHeaqding";
            this.tPnlReportHeaqding.Size = new Size(417, 34);
            this.tPnlReportHeaqding.TabIndex = 1;
            this.tPnlReportHeaqding.Enter += new EventHandler(this.tPnlReportHeaqding_Enter);
            // 
            // txtReportHeading
            // 
            this.txtReportHeading.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.txtReportHeading.Location = new Point(196, 8);
            this.txtReportHeading.MaxLength = 100;
            this.txtReportHeading.Name = "txtReportHeading";
            this.txtReportHeading.Size = new Size(218, 20);
            this.txtReportHeading.TabIndex = 1;
            this.txtReportHeading.KeyDown += new KeyEventHandler(this.txtReportHeading_KeyDown);
            // 
            // lblReportHeading
            // 
            this.lblReportHeading.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.lblReportHeading.AutoSize = true;
            this.lblReportHeading.BackColor = Color.Transparent;
            this.lblReportHeading.Location = new Point(109, 11);
            this.lblReportHeading.Name = "lblReportHeading";
            this.lblReportHeading.Size = new Size(82, 13);
            this.lblReportHeading.TabIndex = 0;
            this.lblReportHeading.Text = "Report Heading";
            // 
            // pnlGradient
            // 
            this.pnlGradient.Dock = DockStyle.Fill;
            this.pnlGradient.DontDrawBottomLine = false;
            this.pnlGradient.GradientColorBottom = Color.FromArgb(155, 154, 179);
            this.pnlGradient.GradientColorTop = Color.FromArgb(155, 154, 179);
            this.pnlGradient.GradientMode = LinearGradientMode.Vertical;
            this.pnlGradient.Location = new Point(0, 0);
            this.pnlGradient.Margin = new Padding(0);
            this.pnlGradient.Name = "pnlGradient";
            this.pnlGradient.Size = new Size(417, 175);
            this.pnlGradient.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblHeading);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.DontDrawBottomLine = false;
            this.pnlTop.GradientColorBottom = Color.Gainsboro;
            this.pnlTop.GradientColorTop = Color.DarkGray;
            this.pnlTop.GradientMode = LinearGradientMode.Horizontal;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Margin = new Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(417, 23);
            this.pnlTop.TabIndex = 1;
            // 
            // lblHeading
            // 
            this.lblHeading.BackColor = Color.Transparent;
            this.lblHeading.Dock = DockStyle.Fill;
            this.lblHeading.ForeColor = Color.Black;
            this.lblHeading.Location = new Point(0, 0);
            this.lblHeading.Margin = new Padding(0);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new Size(417, 23);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ReportPresenter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.btnPanel);
            this.Name = "ReportPresenter";
            this.Size = new Size(417, 267);
            this.btnPanel.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tPnlReportHeaqding.ResumeLayout(false);
            this.tPnlReportHeaqding.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
