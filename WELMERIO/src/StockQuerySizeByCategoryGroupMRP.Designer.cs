namespace WELMERIO.Forms
{
    partial class StockQuerySizeByCategoryGroupMRP
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvResult = new WELMERIO.Controls.Extended.RDataGridView();
            this.ctxmnuExport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOtherDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbLocation = new System.Windows.Forms.ComboBox();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdShowCrossTabReport = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdShowLandscapeReport = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdShowPortraitReport = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.dtpAsOn = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.bgwReportProcess = new System.ComponentModel.BackgroundWorker();
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.tableLayoutPanelExtended1 = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbMRPFilterType = new System.Windows.Forms.ComboBox();
            this.cmbSuppress = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanelExtended2 = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.numMRP2 = new WELMERIO.Controls.Extended.NumberBox();
            this.numMRP = new WELMERIO.Controls.Extended.NumberBox();
            this.lblMRPTo = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblAsOn = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.lblMRP = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.txtSize = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtNote = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblTag = new System.Windows.Forms.Label();
            this.txtTag = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lnkCategory = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.lnkGroup = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.lnkMRP = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.lnkSize = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.lnkNote = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.lnkTag = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.cmdCategory = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGroup = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdMRP = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSize = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdNote = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdTag = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panTop = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.ctxmnuExport.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.tableLayoutPanelExtended1.SuspendLayout();
            this.tableLayoutPanelExtended2.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.ContextMenuStrip = this.ctxmnuExport;
            this.dgvResult.ConvertReturnToTabKey = false;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.GridColor = System.Drawing.Color.AntiqueWhite;
            this.dgvResult.Location = new System.Drawing.Point(0, 38);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvResult.Size = new System.Drawing.Size(596, 458);
            this.dgvResult.StandardTab = true;
            this.dgvResult.TabIndex = 0;
            this.dgvResult.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvResult_RowPrePaint);
            // 
            // ctxmnuExport
            // 
            this.ctxmnuExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOtherDGVExport});
            this.ctxmnuExport.Name = "ctxmnuExport";
            this.ctxmnuExport.Size = new System.Drawing.Size(108, 26);
            // 
            // tsmiOtherDGVExport
            // 
            this.tsmiOtherDGVExport.Name = "tsmiOtherDGVExport";
            this.tsmiOtherDGVExport.Size = new System.Drawing.Size(107, 22);
            this.tsmiOtherDGVExport.Text = "Export";
            this.tsmiOtherDGVExport.Click += new System.EventHandler(this.tsmiOtherDGVExport_Click);
            // 
            // cmbLocation
            // 
            this.cmbLocation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbLocation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.cmbLocation, 3);
            this.cmbLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.Location = new System.Drawing.Point(3, 64);
            this.cmbLocation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new System.Drawing.Size(207, 21);
            this.cmbLocation.TabIndex = 3;
            this.cmbLocation.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cmdRefresh
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.cmdRefresh, 2);
            this.cmdRefresh.Image = global::WELMERIO.Properties.Resources.Reload16;
            this.cmdRefresh.Location = new System.Drawing.Point(3, 434);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(75, 24);
            this.cmdRefresh.TabIndex = 31;
            this.cmdRefresh.Text = "&Load";
            this.cmdRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // tlpBottom
            // 
            this.tlpBottom.BackColor = System.Drawing.Color.Silver;
            this.tlpBottom.ColumnCount = 5;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.Controls.Add(this.cmdShowCrossTabReport, 2, 0);
            this.tlpBottom.Controls.Add(this.cmdShowLandscapeReport, 1, 0);
            this.tlpBottom.Controls.Add(this.cmdShowPortraitReport, 0, 0);
            this.tlpBottom.Controls.Add(this.cmdClose, 4, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottom.Location = new System.Drawing.Point(0, 496);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(809, 30);
            this.tlpBottom.TabIndex = 2;
            // 
            // cmdShowCrossTabReport
            // 
            this.cmdShowCrossTabReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdShowCrossTabReport.Image = global::WELMERIO.Properties.Resources.Preview16;
            this.cmdShowCrossTabReport.Location = new System.Drawing.Point(455, 3);
            this.cmdShowCrossTabReport.Name = "cmdShowCrossTabReport";
            this.cmdShowCrossTabReport.Size = new System.Drawing.Size(140, 24);
            this.cmdShowCrossTabReport.TabIndex = 2;
            this.cmdShowCrossTabReport.Text = "Cross Tab Report [F5]";
            this.cmdShowCrossTabReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdShowCrossTabReport.UseVisualStyleBackColor = true;
            this.cmdShowCrossTabReport.Click += new System.EventHandler(this.cmdShowCrossTabReport_Click);
            // 
            // cmdShowLandscapeReport
            // 
            this.cmdShowLandscapeReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdShowLandscapeReport.Image = global::WELMERIO.Properties.Resources.Preview16;
            this.cmdShowLandscapeReport.Location = new System.Drawing.Point(219, 3);
            this.cmdShowLandscapeReport.Name = "cmdShowLandscapeReport";
            this.cmdShowLandscapeReport.Size = new System.Drawing.Size(230, 24);
            this.cmdShowLandscapeReport.TabIndex = 1;
            this.cmdShowLandscapeReport.Text = "Landscape (Max 20 Size Col.) Report [F4]";
            this.cmdShowLandscapeReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdShowLandscapeReport.UseVisualStyleBackColor = true;
            this.cmdShowLandscapeReport.Visible = false;
            this.cmdShowLandscapeReport.Click += new System.EventHandler(this.cmdShowLandscapeReport_Click);
            // 
            // cmdShowPortraitReport
            // 
            this.cmdShowPortraitReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdShowPortraitReport.Image = global::WELMERIO.Properties.Resources.Preview16;
            this.cmdShowPortraitReport.Location = new System.Drawing.Point(3, 3);
            this.cmdShowPortraitReport.Name = "cmdShowPortraitReport";
            this.cmdShowPortraitReport.Size = new System.Drawing.Size(210, 24);
            this.cmdShowPortraitReport.TabIndex = 0;
            this.cmdShowPortraitReport.Text = "Portrait (Max 10 Size Col.) R&eport [F3]";
            this.cmdShowPortraitReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdShowPortraitReport.UseVisualStyleBackColor = true;
            this.cmdShowPortraitReport.Visible = false;
            this.cmdShowPortraitReport.Click += new System.EventHandler(this.cmdShowPortraitReport_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdClose.Location = new System.Drawing.Point(733, 3);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(70, 24);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // dtpAsOn
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.dtpAsOn, 3);
            this.dtpAsOn.Location = new System.Drawing.Point(3, 19);
            this.dtpAsOn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.dtpAsOn.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpAsOn.Name = "dtpAsOn";
            this.dtpAsOn.Size = new System.Drawing.Size(95, 20);
            this.dtpAsOn.TabIndex = 1;
            this.dtpAsOn.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // bgwReportProcess
            // 
            this.bgwReportProcess.WorkerReportsProgress = true;
            this.bgwReportProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwReportProcess_DoWork);
            this.bgwReportProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwReportProcess_ProgressChanged);
            this.bgwReportProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwReportProcess_RunWorkerCompleted);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            this.ldrProgress.Location = new System.Drawing.Point(205, 172);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new System.Drawing.Size(300, 90);
            this.ldrProgress.TabIndex = 3;
            this.ldrProgress.UseWaitCursor = true;
            this.ldrProgress.Visible = false;
            // 
            // tableLayoutPanelExtended1
            // 
            this.tableLayoutPanelExtended1.ColumnCount = 3;
            this.tableLayoutPanelExtended1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelExtended1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelExtended1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelExtended1.Controls.Add(this.cmbMRPFilterType, 0, 9);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmbSuppress, 0, 18);
            this.tableLayoutPanelExtended1.Controls.Add(this.label1, 0, 17);
            this.tableLayoutPanelExtended1.Controls.Add(this.tableLayoutPanelExtended2, 0, 10);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmbCategory, 0, 5);
            this.tableLayoutPanelExtended1.Controls.Add(this.lblAsOn, 0, 0);
            this.tableLayoutPanelExtended1.Controls.Add(this.lblLocation, 0, 2);
            this.tableLayoutPanelExtended1.Controls.Add(this.dtpAsOn, 0, 1);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmbLocation, 0, 3);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmdRefresh, 0, 19);
            this.tableLayoutPanelExtended1.Controls.Add(this.lblCategory, 0, 4);
            this.tableLayoutPanelExtended1.Controls.Add(this.lblGroup, 0, 6);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmbGroup, 0, 7);
            this.tableLayoutPanelExtended1.Controls.Add(this.lblMRP, 0, 8);
            this.tableLayoutPanelExtended1.Controls.Add(this.lblSize, 0, 11);
            this.tableLayoutPanelExtended1.Controls.Add(this.txtSize, 0, 12);
            this.tableLayoutPanelExtended1.Controls.Add(this.txtNote, 0, 14);
            this.tableLayoutPanelExtended1.Controls.Add(this.lblNote, 0, 13);
            this.tableLayoutPanelExtended1.Controls.Add(this.lblTag, 0, 15);
            this.tableLayoutPanelExtended1.Controls.Add(this.txtTag, 0, 16);
            this.tableLayoutPanelExtended1.Controls.Add(this.lnkCategory, 1, 4);
            this.tableLayoutPanelExtended1.Controls.Add(this.lnkGroup, 1, 6);
            this.tableLayoutPanelExtended1.Controls.Add(this.lnkMRP, 1, 8);
            this.tableLayoutPanelExtended1.Controls.Add(this.lnkSize, 1, 11);
            this.tableLayoutPanelExtended1.Controls.Add(this.lnkNote, 1, 13);
            this.tableLayoutPanelExtended1.Controls.Add(this.lnkTag, 1, 15);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmdCategory, 2, 5);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmdGroup, 2, 7);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmdMRP, 2, 10);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmdSize, 2, 12);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmdNote, 2, 14);
            this.tableLayoutPanelExtended1.Controls.Add(this.cmdTag, 2, 16);
            this.tableLayoutPanelExtended1.Dock = System.Windows.Forms.DockStyle.Right;
            this.tableLayoutPanelExtended1.Location = new System.Drawing.Point(596, 38);
            this.tableLayoutPanelExtended1.Name = "tableLayoutPanelExtended1";
            this.tableLayoutPanelExtended1.RowCount = 20;
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended1.Size = new System.Drawing.Size(213, 458);
            this.tableLayoutPanelExtended1.TabIndex = 1;
            // 
            // cmbMRPFilterType
            // 
            this.cmbMRPFilterType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbMRPFilterType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.cmbMRPFilterType, 3);
            this.cmbMRPFilterType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbMRPFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMRPFilterType.FormattingEnabled = true;
            this.cmbMRPFilterType.Location = new System.Drawing.Point(3, 202);
            this.cmbMRPFilterType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.cmbMRPFilterType.Name = "cmbMRPFilterType";
            this.cmbMRPFilterType.Size = new System.Drawing.Size(207, 21);
            this.cmbMRPFilterType.TabIndex = 13;
            this.cmbMRPFilterType.SelectedIndexChanged += new System.EventHandler(this.cmbMRPFilterType_SelectedIndexChanged);
            // 
            // cmbSuppress
            // 
            this.cmbSuppress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbSuppress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.cmbSuppress, 3);
            this.cmbSuppress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSuppress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuppress.FormattingEnabled = true;
            this.cmbSuppress.Location = new System.Drawing.Point(3, 401);
            this.cmbSuppress.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.cmbSuppress.Name = "cmbSuppress";
            this.cmbSuppress.Size = new System.Drawing.Size(207, 21);
            this.cmbSuppress.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.AutoSize = true;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.label1, 3);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 385);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Suppress";
            // 
            // tableLayoutPanelExtended2
            // 
            this.tableLayoutPanelExtended2.ColumnCount = 3;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.tableLayoutPanelExtended2, 2);
            this.tableLayoutPanelExtended2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelExtended2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelExtended2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelExtended2.Controls.Add(this.numMRP2, 2, 0);
            this.tableLayoutPanelExtended2.Controls.Add(this.numMRP, 0, 0);
            this.tableLayoutPanelExtended2.Controls.Add(this.lblMRPTo, 1, 0);
            this.tableLayoutPanelExtended2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelExtended2.Location = new System.Drawing.Point(0, 223);
            this.tableLayoutPanelExtended2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelExtended2.Name = "tableLayoutPanelExtended2";
            this.tableLayoutPanelExtended2.RowCount = 1;
            this.tableLayoutPanelExtended2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtended2.Size = new System.Drawing.Size(189, 27);
            this.tableLayoutPanelExtended2.TabIndex = 14;
            // 
            // numMRP2
            // 
            this.numMRP2.DefaultDecimalPlace = 2;
            this.numMRP2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numMRP2.Location = new System.Drawing.Point(109, 3);
            this.numMRP2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.numMRP2.MaxLength = 18;
            this.numMRP2.Name = "numMRP2";
            this.numMRP2.Size = new System.Drawing.Size(77, 20);
            this.numMRP2.TabIndex = 2;
            this.numMRP2.Visible = false;
            this.numMRP2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numMRP2_KeyDown);
            // 
            // numMRP
            // 
            this.numMRP.DefaultDecimalPlace = 2;
            this.numMRP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numMRP.Location = new System.Drawing.Point(3, 3);
            this.numMRP.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.numMRP.MaxLength = 18;
            this.numMRP.Name = "numMRP";
            this.numMRP.Size = new System.Drawing.Size(78, 20);
            this.numMRP.TabIndex = 0;
            this.numMRP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numMRP_KeyDown);
            // 
            // lblMRPTo
            // 
            this.lblMRPTo.AutoSize = true;
            this.lblMRPTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMRPTo.Location = new System.Drawing.Point(87, 0);
            this.lblMRPTo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 9);
            this.lblMRPTo.Name = "lblMRPTo";
            this.lblMRPTo.Size = new System.Drawing.Size(16, 23);
            this.lblMRPTo.TabIndex = 1;
            this.lblMRPTo.Text = "to";
            this.lblMRPTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMRPTo.Visible = false;
            // 
            // cmbCategory
            // 
            this.cmbCategory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbCategory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.cmbCategory, 2);
            this.cmbCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(3, 110);
            this.cmbCategory.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(183, 21);
            this.cmbCategory.TabIndex = 5;
            this.cmbCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbCategory_KeyDown);
            // 
            // lblAsOn
            // 
            this.lblAsOn.AutoEllipsis = true;
            this.lblAsOn.AutoSize = true;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.lblAsOn, 3);
            this.lblAsOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAsOn.Location = new System.Drawing.Point(3, 3);
            this.lblAsOn.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblAsOn.Name = "lblAsOn";
            this.lblAsOn.Size = new System.Drawing.Size(207, 13);
            this.lblAsOn.TabIndex = 0;
            this.lblAsOn.Text = "As On";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoEllipsis = true;
            this.lblLocation.AutoSize = true;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.lblLocation, 3);
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(3, 48);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(207, 13);
            this.lblLocation.TabIndex = 2;
            this.lblLocation.Text = "Location";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoEllipsis = true;
            this.lblCategory.AutoSize = true;
            this.lblCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCategory.Location = new System.Drawing.Point(3, 94);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(49, 13);
            this.lblCategory.TabIndex = 4;
            this.lblCategory.Text = "Category";
            // 
            // lblGroup
            // 
            this.lblGroup.AutoEllipsis = true;
            this.lblGroup.AutoSize = true;
            this.lblGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGroup.Location = new System.Drawing.Point(3, 140);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(49, 13);
            this.lblGroup.TabIndex = 8;
            this.lblGroup.Text = "Group";
            // 
            // cmbGroup
            // 
            this.cmbGroup.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbGroup.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.tableLayoutPanelExtended1.SetColumnSpan(this.cmbGroup, 2);
            this.cmbGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(3, 156);
            this.cmbGroup.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(183, 21);
            this.cmbGroup.TabIndex = 9;
            this.cmbGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbGroup_KeyDown);
            // 
            // lblMRP
            // 
            this.lblMRP.AutoEllipsis = true;
            this.lblMRP.AutoSize = true;
            this.lblMRP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMRP.Location = new System.Drawing.Point(3, 186);
            this.lblMRP.Name = "lblMRP";
            this.lblMRP.Size = new System.Drawing.Size(49, 13);
            this.lblMRP.TabIndex = 12;
            this.lblMRP.Text = "MRP";
            // 
            // lblSize
            // 
            this.lblSize.AutoEllipsis = true;
            this.lblSize.AutoSize = true;
            this.lblSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSize.Location = new System.Drawing.Point(3, 250);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(49, 13);
            this.lblSize.TabIndex = 17;
            this.lblSize.Text = "Size";
            // 
            // txtSize
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.txtSize, 2);
            this.txtSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSize.Location = new System.Drawing.Point(3, 266);
            this.txtSize.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.txtSize.MaxLength = 20;
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(183, 20);
            this.txtSize.TabIndex = 18;
            this.txtSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSize_KeyDown);
            // 
            // txtNote
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.txtNote, 2);
            this.txtNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNote.Location = new System.Drawing.Point(3, 311);
            this.txtNote.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.txtNote.MaxLength = 30;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(183, 20);
            this.txtNote.TabIndex = 22;
            this.txtNote.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNote_KeyDown);
            // 
            // lblNote
            // 
            this.lblNote.AutoEllipsis = true;
            this.lblNote.AutoSize = true;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Location = new System.Drawing.Point(3, 295);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(49, 13);
            this.lblNote.TabIndex = 21;
            this.lblNote.Text = "Note";
            // 
            // lblTag
            // 
            this.lblTag.AutoEllipsis = true;
            this.lblTag.AutoSize = true;
            this.lblTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTag.Location = new System.Drawing.Point(3, 340);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(49, 13);
            this.lblTag.TabIndex = 25;
            this.lblTag.Text = "Tag";
            // 
            // txtTag
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.txtTag, 2);
            this.txtTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTag.Location = new System.Drawing.Point(3, 356);
            this.txtTag.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.txtTag.MaxLength = 255;
            this.txtTag.Name = "txtTag";
            this.txtTag.Size = new System.Drawing.Size(183, 20);
            this.txtTag.TabIndex = 26;
            this.txtTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTag_KeyDown);
            // 
            // lnkCategory
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.lnkCategory, 2);
            this.lnkCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkCategory.Location = new System.Drawing.Point(58, 94);
            this.lnkCategory.Name = "lnkCategory";
            this.lnkCategory.Size = new System.Drawing.Size(152, 13);
            this.lnkCategory.TabIndex = 7;
            this.lnkCategory.TabStop = true;
            this.lnkCategory.Text = "Any Value";
            this.lnkCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkCategory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCategory_LinkClicked);
            // 
            // lnkGroup
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.lnkGroup, 2);
            this.lnkGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkGroup.Location = new System.Drawing.Point(58, 140);
            this.lnkGroup.Name = "lnkGroup";
            this.lnkGroup.Size = new System.Drawing.Size(152, 13);
            this.lnkGroup.TabIndex = 11;
            this.lnkGroup.TabStop = true;
            this.lnkGroup.Text = "Any Value";
            this.lnkGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGroup_LinkClicked);
            // 
            // lnkMRP
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.lnkMRP, 2);
            this.lnkMRP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkMRP.Location = new System.Drawing.Point(58, 186);
            this.lnkMRP.Name = "lnkMRP";
            this.lnkMRP.Size = new System.Drawing.Size(152, 13);
            this.lnkMRP.TabIndex = 16;
            this.lnkMRP.TabStop = true;
            this.lnkMRP.Text = "Any Value";
            this.lnkMRP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkMRP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMRP_LinkClicked);
            // 
            // lnkSize
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.lnkSize, 2);
            this.lnkSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkSize.Location = new System.Drawing.Point(58, 250);
            this.lnkSize.Name = "lnkSize";
            this.lnkSize.Size = new System.Drawing.Size(152, 13);
            this.lnkSize.TabIndex = 20;
            this.lnkSize.TabStop = true;
            this.lnkSize.Text = "Any Value";
            this.lnkSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkSize.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSize_LinkClicked);
            // 
            // lnkNote
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.lnkNote, 2);
            this.lnkNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkNote.Location = new System.Drawing.Point(58, 295);
            this.lnkNote.Name = "lnkNote";
            this.lnkNote.Size = new System.Drawing.Size(152, 13);
            this.lnkNote.TabIndex = 24;
            this.lnkNote.TabStop = true;
            this.lnkNote.Text = "Any Value";
            this.lnkNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNote_LinkClicked);
            // 
            // lnkTag
            // 
            this.tableLayoutPanelExtended1.SetColumnSpan(this.lnkTag, 2);
            this.lnkTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkTag.Location = new System.Drawing.Point(58, 340);
            this.lnkTag.Name = "lnkTag";
            this.lnkTag.Size = new System.Drawing.Size(152, 13);
            this.lnkTag.TabIndex = 28;
            this.lnkTag.TabStop = true;
            this.lnkTag.Text = "Any Value";
            this.lnkTag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkTag.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTag_LinkClicked);
            // 
            // cmdCategory
            // 
            this.cmdCategory.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdCategory.Location = new System.Drawing.Point(189, 110);
            this.cmdCategory.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmdCategory.Name = "cmdCategory";
            this.cmdCategory.Size = new System.Drawing.Size(21, 21);
            this.cmdCategory.TabIndex = 6;
            this.cmdCategory.Text = "ü";
            this.cmdCategory.UseVisualStyleBackColor = true;
            this.cmdCategory.Click += new System.EventHandler(this.cmdCategory_Click);
            // 
            // cmdGroup
            // 
            this.cmdGroup.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGroup.Location = new System.Drawing.Point(189, 156);
            this.cmdGroup.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmdGroup.Name = "cmdGroup";
            this.cmdGroup.Size = new System.Drawing.Size(21, 21);
            this.cmdGroup.TabIndex = 10;
            this.cmdGroup.Text = "ü";
            this.cmdGroup.UseVisualStyleBackColor = true;
            this.cmdGroup.Click += new System.EventHandler(this.cmdGroup_Click);
            // 
            // cmdMRP
            // 
            this.cmdMRP.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdMRP.Location = new System.Drawing.Point(189, 226);
            this.cmdMRP.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmdMRP.Name = "cmdMRP";
            this.cmdMRP.Size = new System.Drawing.Size(21, 21);
            this.cmdMRP.TabIndex = 15;
            this.cmdMRP.Text = "ü";
            this.cmdMRP.UseVisualStyleBackColor = true;
            this.cmdMRP.Click += new System.EventHandler(this.cmdMRP_Click);
            // 
            // cmdSize
            // 
            this.cmdSize.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdSize.Location = new System.Drawing.Point(189, 266);
            this.cmdSize.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmdSize.Name = "cmdSize";
            this.cmdSize.Size = new System.Drawing.Size(21, 21);
            this.cmdSize.TabIndex = 19;
            this.cmdSize.Text = "ü";
            this.cmdSize.UseVisualStyleBackColor = true;
            this.cmdSize.Click += new System.EventHandler(this.cmdSize_Click);
            // 
            // cmdNote
            // 
            this.cmdNote.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdNote.Location = new System.Drawing.Point(189, 311);
            this.cmdNote.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmdNote.Name = "cmdNote";
            this.cmdNote.Size = new System.Drawing.Size(21, 21);
            this.cmdNote.TabIndex = 23;
            this.cmdNote.Text = "ü";
            this.cmdNote.UseVisualStyleBackColor = true;
            this.cmdNote.Click += new System.EventHandler(this.cmdNote_Click);
            // 
            // cmdTag
            // 
            this.cmdTag.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdTag.Location = new System.Drawing.Point(189, 356);
            this.cmdTag.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmdTag.Name = "cmdTag";
            this.cmdTag.Size = new System.Drawing.Size(21, 21);
            this.cmdTag.TabIndex = 27;
            this.cmdTag.Text = "ü";
            this.cmdTag.UseVisualStyleBackColor = true;
            this.cmdTag.Click += new System.EventHandler(this.cmdTag_Click);
            // 
            // panTop
            // 
            this.panTop.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.panTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panTop.Controls.Add(this.pbLogo);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Padding = new System.Windows.Forms.Padding(3);
            this.panTop.Size = new System.Drawing.Size(809, 38);
            this.panTop.TabIndex = 4;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.ProductQuery32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(774, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 35;
            // 
            // StockQuerySizeByCategoryGroupMRP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(809, 526);
            this.Controls.Add(this.ldrProgress);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.tableLayoutPanelExtended1);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.tlpBottom);
            this.KeyPreview = true;
            this.Name = "StockQuerySizeByCategoryGroupMRP";
            this.Text = "Stock Query - Size by Category Group MRP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ctxmnuExport.ResumeLayout(false);
            this.tlpBottom.ResumeLayout(false);
            this.tableLayoutPanelExtended1.ResumeLayout(false);
            this.tableLayoutPanelExtended1.PerformLayout();
            this.tableLayoutPanelExtended2.ResumeLayout(false);
            this.tableLayoutPanelExtended2.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private WELMERIO.Controls.Extended.RDataGridView dgvResult;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.ComboBox cmbLocation;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
        private WELMERIO.Controls.Extended.ButtonExtended cmdShowPortraitReport;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private System.Windows.Forms.ContextMenuStrip ctxmnuExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiOtherDGVExport;
        private WELMERIO.Controls.Extended.ButtonExtended cmdShowLandscapeReport;
        private System.ComponentModel.BackgroundWorker bgwReportProcess;
        private WELMERIO.Controls.Custom.LoaderProgress ldrProgress;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpAsOn;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended1;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Label lblAsOn;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblCategory;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkCategory;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cmbGroup;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkGroup;
        private System.Windows.Forms.Label lblMRP;
        private WELMERIO.Controls.Extended.NumberBox numMRP;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkMRP;
        private WELMERIO.Controls.Extended.TextBoxExtended txtSize;
        private WELMERIO.Controls.Extended.TextBoxExtended txtNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblTag;
        private WELMERIO.Controls.Extended.TextBoxExtended txtTag;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkNote;
        private System.Windows.Forms.Label lblSize;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkSize;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkTag;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCategory;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGroup;
        private WELMERIO.Controls.Extended.ButtonExtended cmdMRP;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSize;
        private WELMERIO.Controls.Extended.ButtonExtended cmdNote;
        private WELMERIO.Controls.Extended.ButtonExtended cmdTag;
        private System.Windows.Forms.ComboBox cmbSuppress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbMRPFilterType;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanelExtended2;
        private WELMERIO.Controls.Extended.NumberBox numMRP2;
        private System.Windows.Forms.Label lblMRPTo;
        private WELMERIO.Controls.Extended.ButtonExtended cmdShowCrossTabReport;
        private WELMERIO.Controls.Extended.PanelExtended panTop;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
    }
}
