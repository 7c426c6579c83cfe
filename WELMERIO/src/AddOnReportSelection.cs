/*
 * Lists add-on Crystal Reports, whose titles and paths are stored together as one UTF-16 blob in
 * the BigSettings table, and opens the chosen one in a viewer window. Form_Load sizes the form,
 * restores column widths, opens a DBH connection and fills the list. The Show button and the list
 * are enabled only when at least one row was loaded. ShowReport loads the selected path into a
 * ReportDocument, fills each report parameter whose name matches a fixed set of company values,
 * applies the database login and hands the report to CrystalReportViewerForm. LoadAddOnFileList
 * reads through _dbh, which Form_Load creates, so refreshing depends on Form_Load having run
 * first; closing saves the layout and disposes _dbh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public class AddOnReportSelection : FormExtended
    {
        /// <summary>
        /// Record and field separators passed to StructUtil.GetStrStrList: records are split on
        /// CRLF and each record on "¶", so "Sales¶Reports\Sales.rpt" becomes title "Sales" and path
        /// "Reports\Sales.rpt".
        /// </summary>
        private const string _sLineSep = "\r\n";
        private const string _sStrSep = "¶";

        /// <summary>
        /// Created in Form_Load, read by LoadAddOnFileList on load and on refresh, and disposed in
        /// Form_FormClosed.
        /// </summary>
        private DBH _dbh = null;
        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private ListView lstAddOnFileList;
        private ButtonExtended cmdCancel;
        private ButtonExtended cmdShowReport;
        private ColumnHeader colRptTitle;
        private ImageList imgLstSmall;
        private ColumnHeader colRptPath;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private PanelExtended panBottom;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem mnuCtxRefresh;

        public AddOnReportSelection()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // SetPreferenceStyle
                SetPreferenceStyle();

                // StartPosition is Manual in the designer, so size and location are both set here:
                // either the last saved size or 80 percent of the parent, then centred on the
                // parent.
                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                this.Location = FormUtil.CenterParentLocation(this);

                // Restores the widths that Form_FormClosed saves under the same key, falling back
                // to the designer widths.
                colRptTitle.Width = Convert.ToInt32(RegHandler.GetAppSetting(this.Name + "\\ColumnWidth", "Title", colRptTitle.Width));
                colRptPath.Width = Convert.ToInt32(RegHandler.GetAppSetting(this.Name + "\\ColumnWidth", "RelativePath", colRptPath.Width));

                _dbh = new DBH();
                // GetConnection fills err and returns null on failure; the list is then left
                // unloaded, so both controls below stay disabled.
                Exception err = null;

                // Check Connection
                if (_dbh.GetConnection(ref err) == null)
                {
                    Msg.ShowError(err.Message);

                    StringBuilder sb = new StringBuilder(err.Message);
                    if (err.InnerException != null)
                    {
                        sb.AppendLine();
                        sb.AppendLine(err.InnerException.Message);
                    }
                    Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                else
                {
                    LoadAddOnFileList();
                }

                // The designer starts both controls disabled; they are enabled only when rows
                // exist.
                bool bEnable = (lstAddOnFileList.Items.Count > 0);
                cmdShowReport.Enabled = bEnable;
                lstAddOnFileList.Enabled = bEnable;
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
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Chooses the row to select in this order: the current selection, then the focused item,
        /// then the first row.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // Select the list item which was selected when this form was last focused.
            if (lstAddOnFileList.SelectedIndices.Count > 0)
            {
                lstAddOnFileList.FocusedItem = lstAddOnFileList.SelectedItems[0];
                lstAddOnFileList.FocusedItem.Selected = true;
                return;
            }

            if (lstAddOnFileList.FocusedItem != null)
            {
                lstAddOnFileList.FocusedItem.Selected = true;
                return;
            }

            if (lstAddOnFileList.Items.Count > 0)
            {
                lstAddOnFileList.Items[0].Selected = true;
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                FormUtil.SaveLastSizeNormalWindow(this);
                RegHandler.SaveAppSetting(this.Name + "\\ColumnWidth", "Title", colRptTitle.Width);
                RegHandler.SaveAppSetting(this.Name + "\\ColumnWidth", "RelativePath", colRptPath.Width);

                // Errors while saving the layout or disposing are swallowed so that closing never
                // shows an error.
                if (_dbh != null)
                    _dbh.Dispose();
            }
            catch
            {}
        }

        /// <summary>
        /// Replaces the list contents with the records parsed from the stored blob; an error is
        /// shown and logged, and the list is left with whatever was added before the failure.
        /// </summary>
        private void LoadAddOnFileList()
        {
            try
            {
                // ExecuteScalar returns null when no row matches, which yields an empty string and
                // an empty list. A database NULL arrives as DBNull, so the cast below throws and
                // the catch reports it.
                object v = new SqlCommand("SELECT vbValue FROM BigSettings WHERE vKey = N'ADDON_REPORT_LIST'", _dbh.GetConnection()).ExecuteScalar();

                // Clearing first lets the refresh menu reload without duplicating rows.
                lstAddOnFileList.Items.Clear();

                string str = "";
                if (v != null)
                {
                    byte[] utf16Bytes = (byte[]) v;
                    // Encoding.Unicode decodes the stored bytes as little-endian UTF-16.
                    str = Encoding.Unicode.GetString(utf16Bytes);
                }

                foreach (StructUtil.StrStr items in StructUtil.GetStrStrList(str, _sLineSep, _sStrSep))
                {
                    ListViewItem li = new ListViewItem(items.Str1);
                    // Icons alternate by load order: the 1st, 3rd and 5th rows added get image 0,
                    // and the others get image 1.
                    if ((lstAddOnFileList.Items.Count % 2) == 0)
                        li.ImageIndex = 0;
                    else
                        li.ImageIndex = 1;

                    li.SubItems.Add(items.Str2);
                    lstAddOnFileList.Items.Add(li);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                // The dialog shows only the outer message; the inner message is appended
                // afterwards for the log.
                Msg.ShowError(sb.ToString());

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void SetPreferenceStyle()
        {
            Font ft = PreferenceSetting.Default.DefaultFont;
            this.Font = ft;
            // The list uses the preferred font family 3 points larger than the form font; a 9 pt
            // default gives 12 pt rows.
            Font nft = new Font(ft.FontFamily, ft.Size + 3);

            lstAddOnFileList.Font = nft;
        }

        private void ShowStatus(string msg)
        {
            Program.MDI.SetStatusBarMsg(msg);
        }

        /// <summary>
        /// Both guards show a warning and return before any report is loaded.
        /// </summary>
        private void ShowReport()
        {
            if (lstAddOnFileList.Items.Count == 0)
            {
                Msg.ShowWarning("No Add-on Report available to display");
                return;
            }

            if (lstAddOnFileList.SelectedItems.Count == 0)
            {
                Msg.ShowWarning("No Add-on Report selected to display");
                return;
            }

            try
            {
                // SubItems[1] is the Path column; MultiSelect is off, so at most one row is
                // selected.
                string fullPath = lstAddOnFileList.SelectedItems[0].SubItems[1].Text;
                ShowStatus("Please wait...");
                this.Cursor = Cursors.WaitCursor;

                // Load Report
                ReportDocument report = new ReportDocument();
                // Resets the status bar and cursor once the report engine raises InitReport; the
                // finally block does the same if it is not raised.
                report.InitReport += ReportDoc_InitReport;
                report.Load(fullPath);

                // Set Report Parameters
                Dictionary<string, object> values = new Dictionary<string, object>();
                values.Add("WelmerioCompanyName", CachedCompanySetting.Default.CompanyName);
                values.Add("WelmerioCompanyAddress1", CachedCompanySetting.Default.AddressLine1);
                values.Add("WelmerioCompanyAddress2", CachedCompanySetting.Default.AddressLine2);
                values.Add("WelmerioCompanyWebsite", CachedCompanySetting.Default.WebSite);
                values.Add("WelmerioCompanyEmail", CachedCompanySetting.Default.Email);
                values.Add("WelmerioCompanyPhoneNo", CachedCompanySetting.Default.PhoneNo);
                values.Add("WelmerioCompanyFaxNo", CachedCompanySetting.Default.FAXNo);
                values.Add("WelmerioCompanyVatNo", CachedCompanySetting.Default.VATNo);
                values.Add("InrCurrency", true);
                values.Add("WelmerioCompanyPIN", CachedCompanySetting.Default.PIN);
                values.Add("WelmerioCompanyCSTNo", CachedCompanySetting.Default.CSTNo);
                values.Add("WelmerioCompanyPAN", CachedCompanySetting.Default.PAN);
                values.Add("WelmerioCompanyServiceTaxNo", CachedCompanySetting.Default.ServiceTaxNo);
                values.Add("WelmerioCompanyDrugLicenseNo", CachedCompanySetting.Default.DrugLicense);
                values.Add("WelmerioCompanyBabyFoodLicense", CachedCompanySetting.Default.BabyFoodLicense);
                values.Add("WelmerioCompanyOtherInfo", CachedCompanySetting.Default.CompanyOtherInfo);
                values.Add("WelmerioFinancialYear", CachedCompanySetting.Default.CurrentFinancialYear);
                // Built as the short name, " v", then the version, for example "App" and 2.1 give
                // "App v2.1".
                values.Add("WelmerioVersion", Program.AppShortName + " v" + Program.Version.ToString());

                foreach (ParameterField para in report.ParameterFields)
                {
                    string name = para.Name;
                    if (values.ContainsKey(name))
                        report.SetParameterValue(name, values[name]);
                }

                // The login is applied after the parameters and before the report is given to the
                // viewer.
                ReportCaller.CrystalReportDBLoginSetting(report);

                // The viewer is shown modeless and keeps the report as its source, so this form
                // does not dispose the report.
                CrystalReportViewerForm crptViewer = new CrystalReportViewerForm();
                crptViewer.CrptViewer.ReportSource = report;
                crptViewer.Show();
            }
            catch (Exception ex)
            {
                // "Error!" is only visible briefly, because the finally block sets "Ready" after
                // the message box closes.
                ShowStatus("Error!");
                this.Cursor = Cursors.Default;

                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                // The message box shows only the outer message, while the log also holds the inner
                // one.
                Msg.ShowError("Report initialization failed with the following error\r\n\r\n" + ex.Message);
            }
            finally
            {
                ShowStatus("Ready");
                this.Cursor = Cursors.Default;
            }
        }

        private void ReportDoc_InitReport(object sender, EventArgs e)
        {
            ShowStatus("Ready");
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reloads from the database and reapplies the same enable rule as Form_Load.
        /// </summary>
        private void mnuCtxRefresh_Click(object sender, EventArgs e)
        {
            LoadAddOnFileList();

            bool bEnable = (lstAddOnFileList.Items.Count > 0);
            cmdShowReport.Enabled = bEnable;
            lstAddOnFileList.Enabled = bEnable;
        }

        /// <summary>
        /// The designer attaches this handler to ThemeChanged, so the fonts are rebuilt whenever
        /// the theme changes.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        private void lstAddOnFileList_DoubleClick(object sender, EventArgs e)
        {
            ShowReport();
        }

        private void cmdShowReport_Click(object sender, EventArgs e)
        {
            ShowReport();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddOnReportSelection));
            this.lstAddOnFileList = new System.Windows.Forms.ListView();
            this.colRptTitle = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colRptPath = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtxRefresh = ((System.Windows.Forms.ToolStripMenuItem)(new System.Windows.Forms.ToolStripMenuItem()));
            this.imgLstSmall = ((System.Windows.Forms.ImageList)(new System.Windows.Forms.ImageList(this.components)));
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdShowReport = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstAddOnFileList
            // 
            this.lstAddOnFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRptTitle,
            this.colRptPath});
            this.lstAddOnFileList.ContextMenuStrip = this.contextMenuStrip;
            this.lstAddOnFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAddOnFileList.Enabled = false;
            this.lstAddOnFileList.FullRowSelect = true;
            this.lstAddOnFileList.GridLines = true;
            this.lstAddOnFileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstAddOnFileList.HideSelection = false;
            this.lstAddOnFileList.LabelWrap = false;
            this.lstAddOnFileList.Location = new System.Drawing.Point(0, 38);
            this.lstAddOnFileList.MultiSelect = false;
            this.lstAddOnFileList.Name = "lstAddOnFileList";
            this.lstAddOnFileList.Size = new System.Drawing.Size(672, 217);
            this.lstAddOnFileList.SmallImageList = this.imgLstSmall;
            this.lstAddOnFileList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstAddOnFileList.TabIndex = 0;
            this.lstAddOnFileList.UseCompatibleStateImageBehavior = false;
            this.lstAddOnFileList.View = System.Windows.Forms.View.Details;
            this.lstAddOnFileList.DoubleClick += new System.EventHandler(this.lstAddOnFileList_DoubleClick);
            // 
            // colRptTitle
            // 
            this.colRptTitle.Text = "Title";
            this.colRptTitle.Width = 422;
            // 
            // colRptPath
            // 
            this.colRptPath.Text = "Path";
            this.colRptPath.Width = 219;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtxRefresh});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(135, 26);
            // 
            // mnuCtxRefresh
            // 
            this.mnuCtxRefresh.Name = "mnuCtxRefresh";
            this.mnuCtxRefresh.Size = new System.Drawing.Size(134, 22);
            this.mnuCtxRefresh.Text = "Refresh List";
            this.mnuCtxRefresh.Click += new System.EventHandler(this.mnuCtxRefresh_Click);
            // 
            // imgLstSmall
            // 
            this.imgLstSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstSmall.ImageStream")));
            this.imgLstSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstSmall.Images.SetKeyName(0, "1");
            this.imgLstSmall.Images.SetKeyName(1, "2");
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(592, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdShowReport
            // 
            this.cmdShowReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdShowReport.Enabled = false;
            this.cmdShowReport.Image = ((System.Drawing.Image)(WELMERIO.Properties.Resources.Preview16));
            this.cmdShowReport.Location = new System.Drawing.Point(511, 3);
            this.cmdShowReport.Name = "cmdShowReport";
            this.cmdShowReport.Size = new System.Drawing.Size(75, 25);
            this.cmdShowReport.TabIndex = 1;
            this.cmdShowReport.Tag = "";
            this.cmdShowReport.Text = "&Show";
            this.cmdShowReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdShowReport.UseVisualStyleBackColor = true;
            this.cmdShowReport.Click += new System.EventHandler(this.cmdShowReport_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = ((System.Drawing.Image)(WELMERIO.Properties.Resources.Report32));
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(637, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 34;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = ((System.Drawing.Image)(WELMERIO.Properties.Resources.DialogHeader));
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(672, 38);
            this.picHeader.TabIndex = 33;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdShowReport);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 255);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(672, 30);
            this.panBottom.TabIndex = 42;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += preferenceChangeNotifier_FontChanged;
            // 
            // AddOnReportSelection
            // 
            this.AcceptButton = this.cmdShowReport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(672, 285);
            this.Controls.Add(this.lstAddOnFileList);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddOnReportSelection";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Add-on Reports";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.contextMenuStrip.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
