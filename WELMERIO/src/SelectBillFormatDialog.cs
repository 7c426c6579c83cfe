/*
 * Lets the user pick one sale bill template from a list stored in the BigSettings table and hands
 * the chosen template's path back to the caller. The constructor reads the setting, fills the list
 * and sets which controls are enabled. The caller may then preselect a row with
 * TrySelectRowBasedOn, change the accept button with SetAcceptButtionLook and set RememberStatus
 * before showing the dialog. Load applies the theme and restores the saved size and column widths,
 * and Shown makes sure a row is selected. After an OK result the caller reads
 * GetSelectedBillFormatPath, and closing saves the size and widths again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using System.IO;
using System.Reflection;
using WELMERIO.Core.RUtil;
using WELMERIO.Properties;
using WELMERIO.Core.Util.Forms;


namespace WELMERIO.Forms
{
    /// <summary>
    /// The result reaches the caller through DialogResult: Print and double-click set OK only when
    /// a row is selected, and Cancel closes with Cancel.
    /// </summary>
    public class SelectBillFormatDialog : FormExtended
    {
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        /// <summary>
        /// Supplies every colour that SetPreferenceStyle applies, both when the form loads and
        /// again when the theme changes.
        /// </summary>
        private IDocumentTheme _theme;

        /// <summary>
        /// These two separators go to StructUtil.GetStrStrList to split the setting text into title
        /// and path pairs.
        /// </summary>
        private const string _sLineSep = "\r\n";
        private const string _sStrSep = "¶";
        private PreferenceChangeNotifier preferenceChangeNotifier;
        /// <summary>
        /// The list is loaded in the constructor, so this connection source must be usable before
        /// the dialog is created.
        /// </summary>
        private WELMERIO.Shared.SQLClient.DBH _dbh;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdPrint;
        /// <summary>
        /// Column 0 holds the title and sub-item 1 holds the path. The designer sets MultiSelect
        /// off and Sorting to ascending by title.
        /// </summary>
        private System.Windows.Forms.ListView lstBillTemplete;
        private System.ComponentModel.IContainer components;        
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.ColumnHeader colRptTitle;
        private System.Windows.Forms.ImageList imgLstSmall;
        private System.Windows.Forms.ColumnHeader colRptPath;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRemember;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxRefresh;

        /// <summary>
        /// The list loads before Load runs. Print and the list are enabled only when at least one
        /// template was found, so an empty setting leaves nothing to accept.
        /// </summary>
        public SelectBillFormatDialog(IDocumentTheme theme, DBH dbh)
        {
            InitializeComponent();
            _theme = theme;
            _dbh = dbh;            
            // InitializeComponent has to run first, because loading fills lstBillTemplete and the
            // enable rule below counts its items.
            LoadSelectedTemplateList();
            if ((lstBillTemplete.Items.Count) > 0)
            {
                cmdPrint.Enabled = true;
                lstBillTemplete.Enabled = true;
            }
            else
            {
                cmdPrint.Enabled = false;
                lstBillTemplete.Enabled = false;
            }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // The finally block resets the cursor even when restoring the layout throws.
                Cursor.Current = Cursors.WaitCursor;
                SetPreferenceStyle();
                // Restores the saved size, or 80% of the parent's size. Column widths fall back to
                // their designer widths when nothing is saved yet.
                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                this.Location = FormUtil.CenterParentLocation(this);
                // Widths are stored under the key "<form name>\ColumnWidth". A saved "300" gives a
                // width of 300, while a value that is not a number throws and is reported by the
                // catch below.
                this.colRptTitle.Width = Convert.ToInt32(RegHandler.GetAppSetting(this.Name + @"\ColumnWidth", "Title", this.colRptTitle.Width));
                this.colRptPath.Width = Convert.ToInt32(RegHandler.GetAppSetting(this.Name + @"\ColumnWidth", "RelativePath", this.colRptPath.Width));
            }
            catch (Exception expt)
            {
                // The message box shows only the outer message, but the log also gets the inner
                // exception's message.
                Msg.ShowError(expt.Message);
                StringBuilder sDetails = new StringBuilder(expt.Message);
                if (expt.InnerException != null)
                {
                    sDetails.AppendLine();
                    sDetails.AppendLine(expt.InnerException.Message);
                }
                Program.LogEvent(sDetails.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps a row chosen by TrySelectRowBasedOn before showing. Otherwise it selects the
        /// focused row, or else the first row. Because the list is sorted ascending, the first row
        /// is the first title in sort order.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            if (this.lstBillTemplete.SelectedIndices.Count > 0)
            {
                // Focusing the selected row makes arrow keys start from the row a caller chose,
                // not from the top.
                this.lstBillTemplete.FocusedItem = this.lstBillTemplete.SelectedItems[0];
                this.lstBillTemplete.FocusedItem.Selected = true;                
            }
            else
            {
                if (this.lstBillTemplete.FocusedItem != null)
                {
                    this.lstBillTemplete.FocusedItem.Selected = true;
                }
                else if (this.lstBillTemplete.Items.Count > 0)
                {
                    this.lstBillTemplete.Items[0].Selected = true;
                }
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Exceptions are swallowed so that a failure to save settings cannot stop the form
                // from closing.
                FormUtil.SaveLastSizeNormalWindow(this);
                RegHandler.SaveAppSetting(this.Name + @"\ColumnWidth", "Title", this.colRptTitle.Width);
                RegHandler.SaveAppSetting(this.Name + @"\ColumnWidth", "RelativePath", this.colRptPath.Width);
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the list from the SALE_CRYSTAL_TEMPLATE_LIST setting. A missing row gives an
        /// empty list.
        /// </summary>
        private void LoadSelectedTemplateList()
        {
            try
            {
               // ExecuteScalar returns the first column of the first row, or null when no row has
               // this key.
               object objcmdResult = (new SqlCommand("SELECT vbValue FROM BigSettings WHERE vKey = "
                                 + "N'SALE_CRYSTAL_TEMPLATE_LIST'", _dbh.GetConnection())).ExecuteScalar();
                // Clearing first stops Refresh from adding duplicate rows.
                lstBillTemplete.Items.Clear();
                string sTempleteList = "";
                if (objcmdResult != null)
                {
                    // The cast needs vbValue to come back as a byte array, that is, a binary
                    // column.
                    byte[] bDecrypt = (byte[])objcmdResult;
                    // The stored bytes are read as UTF-16. Each CRLF-separated line holds a title,
                    // then ¶, then a path.
                    sTempleteList = System.Text.Encoding.Unicode.GetString(bDecrypt);
                }
                List<StructUtil.StrStr> lstStrStr = StructUtil.GetStrStrList(sTempleteList, _sLineSep, _sStrSep);
                foreach (StructUtil.StrStr item in lstStrStr)
                {
                    // The title is the item text, so it fills the first column and sets the sort
                    // order.
                    ListViewItem lst = new ListViewItem(item.Str1);
                    // Icons alternate by load order, using image 0 at even positions and image 1
                    // at odd ones. Sorting can change the display order afterwards.
                    if (lstBillTemplete.Items.Count % 2 == 0)
                    {
                        lst.ImageIndex = 0;
                    }
                    else
                    {
                        lst.ImageIndex = 1;
                    }

                    // The path must be sub-item 1, because the selection methods read it from
                    // there.
                    lst.SubItems.Add(item.Str2);
                    lstBillTemplete.Items.Add(lst);
                }
            }
            catch (Exception expt)
            {
                StringBuilder sDetails = new StringBuilder(expt.Message);
                // The message box is shown before the inner message is appended, so only the log
                // gets both.
                Msg.ShowError(sDetails.ToString());
                if (expt.InnerException != null)
                {
                    sDetails.AppendLine();
                    sDetails.AppendLine(expt.InnerException.Message);
                }
                Program.LogEvent(sDetails.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// True gives the Print caption and icon. False gives a plain OK for callers that only need
        /// a choice.
        /// </summary>
        public void SetAcceptButtionLook(bool bolPrintButton)
        {
            if (bolPrintButton)
            {
                this.cmdPrint.Text = "&Print";
                this.cmdPrint.Image = WELMERIO.Properties.Resources.Printer16;
            }
            else
            {
                this.cmdPrint.Text = "OK";
                this.cmdPrint.Image = null;
            }
        }

        private void SetPreferenceStyle()
        {
            Font defFont = PreferenceSetting.Default.DefaultFont;
            this.Font = defFont;

            // The list font is three points larger than the default font.
            this.lstBillTemplete.Font = new Font(defFont.FontFamily, defFont.Size+3);
            this.lstBillTemplete.BackColor = this._theme.GridBack;
            this.panBottom.BackColor = this._theme.BalanceInfoPanBack;
            this.chkRemember.ForeColor = this._theme.SavePanAlertFore;
            this.cmdPrint.ForeColor = this._theme.SavePanCommandButtonFore;
            this.cmdCancel.ForeColor = this._theme.SavePanCommandButtonFore;
            this.BackColor = this._theme.GridBack;
        }

        /// <summary>
        /// Returns an empty string when no row is selected.
        /// </summary>
        public string GetSelectedBillFormatPath()
        {
            string sPath = "";
            if (this.lstBillTemplete.SelectedIndices.Count > 0)
            {
                // With MultiSelect off, SelectedItems[0] is the only selected row, and its
                // sub-item 1 is the path added in LoadSelectedTemplateList.
                sPath = this.lstBillTemplete.SelectedItems[0].SubItems[1].Text;
            }
            return sPath;
        }

        /// <summary>
        /// Matches the end of the path, ignoring case. Since only one row can be selected, the last
        /// match wins. For example, "Bill.rpt" matches both "A\Bill.rpt" and "A\OldBill.rpt".
        /// </summary>
        public void TrySelectRowBasedOn(string sFileName)
        {
            for (int i = 0; i < this.lstBillTemplete.Items.Count; i++)
            {
                // An empty sFileName matches every path, because EndsWith("") is true, so the last
                // row ends up selected. A null sFileName makes EndsWith throw.
                if (this.lstBillTemplete.Items[i].SubItems[1].Text.EndsWith(sFileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.lstBillTemplete.Items[i].Selected = true;
                }
            }
        }

        /// <summary>
        /// Re-applies the same enable rule as the constructor, because the reloaded list may now be
        /// empty or not.
        /// </summary>
        private void mnuCtxRefresh_Click(object sender, EventArgs e)
        {
            // Clearing the items also drops the current selection, so after a refresh no row is
            // selected until the user picks one.
            LoadSelectedTemplateList();

            if ((lstBillTemplete.Items.Count) > 0)
            {
                cmdPrint.Enabled = true;
                lstBillTemplete.Enabled = true;
            }
            else
            {
                cmdPrint.Enabled = false;
                lstBillTemplete.Enabled = false;
            }
        }

        /// <summary>
        /// This handler is wired to ThemeChanged, so it refreshes the colours as well as the fonts.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        /// <summary>
        /// Closes with OK only when a row is selected, the same as the Print button.
        /// </summary>
        private void lstBillTemplete_DoubleClick(object sender, EventArgs e)
        {
            if (this.lstBillTemplete.SelectedItems.Count > 0)
            {
                // On a dialog shown with ShowDialog, setting DialogResult closes it and returns OK
                // to the caller.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                Msg.ShowWarning("No template selected");
            }
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            if (this.lstBillTemplete.SelectedItems.Count > 0)
            {
                // cmdPrint has no DialogResult set in the designer, so this check alone decides
                // whether Enter or a click closes the dialog. AcceptButton sends Enter here as
                // well.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                Msg.ShowWarning("No template selected");
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives cmdCancel a DialogResult of Cancel, so a modal caller
            // receives Cancel, as it does with Escape through CancelButton.
            this.Close();
        }

        /// <summary>
        /// The dialog only exposes this value. The caller decides whether to keep the choice.
        /// </summary>
        public Boolean RememberStatus
        {
            get
            {
                // Reads the checkbox directly, so the value is valid after the dialog has closed,
                // as long as the form has not been disposed.
                return this.chkRemember.Checked;
            }
            set
            {
                this.chkRemember.Checked = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, the image list and the preference notifier, so
            // disposing it also unhooks the theme handler's source.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The settings here that the code above depends on are the ascending sort, MultiSelect
        /// off, the two-image list used for alternating icons, and a manual StartPosition, because
        /// Form_Load sets the location itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectBillFormatDialog));
            this.cmdPrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lstBillTemplete = new System.Windows.Forms.ListView();
            this.colRptTitle = new System.Windows.Forms.ColumnHeader();
            this.colRptPath = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtxRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.imgLstSmall = new System.Windows.Forms.ImageList(this.components);
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended();
            this.chkRemember = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.pbLogo.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdPrint
            // 
            this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPrint.Enabled = false;
            this.cmdPrint.Image = WELMERIO.Properties.Resources.Printer16;
            this.cmdPrint.Location = new System.Drawing.Point(511, 3);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(75, 25);
            this.cmdPrint.TabIndex = 1;
            this.cmdPrint.Tag = "";
            this.cmdPrint.Text = "&Print";
            this.cmdPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdPrint.UseVisualStyleBackColor = true;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // lstBillTemplete
            // 
            this.lstBillTemplete.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRptTitle,
            this.colRptPath});
            this.lstBillTemplete.ContextMenuStrip = this.contextMenuStrip;
            this.lstBillTemplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBillTemplete.FullRowSelect = true;
            this.lstBillTemplete.GridLines = true;
            this.lstBillTemplete.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstBillTemplete.HideSelection = false;
            this.lstBillTemplete.LabelWrap = false;
            this.lstBillTemplete.Location = new System.Drawing.Point(0, 36);
            this.lstBillTemplete.MultiSelect = false;
            this.lstBillTemplete.Name = "lstBillTemplete";
            this.lstBillTemplete.Size = new System.Drawing.Size(672, 219);
            this.lstBillTemplete.SmallImageList = this.imgLstSmall;
            this.lstBillTemplete.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstBillTemplete.TabIndex = 0;
            this.lstBillTemplete.UseCompatibleStateImageBehavior = false;
            this.lstBillTemplete.View = System.Windows.Forms.View.Details;
            this.lstBillTemplete.DoubleClick += new System.EventHandler(this.lstBillTemplete_DoubleClick);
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
            // pbLogo
            // 
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = WELMERIO.Properties.Resources.Report32;
            this.pbLogo.Location = new System.Drawing.Point(637, 2);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.TabIndex = 34;
            this.pbLogo.TabStop = false;
            // 
            // picHeader
            // 
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(672, 38);
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.TabIndex = 33;
            this.picHeader.TabStop = false;
            // 
            // chkRemember
            // 
            this.chkRemember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkRemember.AutoSize = true;
            this.chkRemember.Location = new System.Drawing.Point(13, 7);
            this.chkRemember.Name = "chkRemember";
            this.chkRemember.Size = new System.Drawing.Size(77, 17);
            this.chkRemember.TabIndex = 35;
            this.chkRemember.Text = "&Remember";
            this.chkRemember.UseVisualStyleBackColor = true;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdPrint);
            this.panBottom.Controls.Add(this.chkRemember);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 255);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(672, 30);
            this.panBottom.TabIndex = 42;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // SelectBillFormatDialog
            // 
            this.AcceptButton = this.cmdPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(672, 285);
            this.Controls.Add(this.lstBillTemplete);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBillFormatDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Sale Bill Templetes";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.contextMenuStrip.ResumeLayout(false);
            this.pbLogo.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
