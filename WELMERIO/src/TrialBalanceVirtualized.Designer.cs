namespace WELMERIO.Forms
{
	partial class TrialBalanceVirtualized
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.lblTopInfo = new System.Windows.Forms.Label();
			this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.cmdShowReport = new WELMERIO.Controls.Extended.ButtonExtended();
			this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
			this.chkSuppressZeros = new WELMERIO.Controls.Extended.CheckBoxExtended();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.tlpTop = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.cmdDrillUp = new WELMERIO.Controls.Extended.ButtonExtended();
			this.lblView = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.cmdRefresh = new WELMERIO.Controls.Extended.ButtonExtended();
			this.dtpDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
			this.cmbTrialView = new WELMERIO.Controls.Extended.ComboBoxExtended();
			this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
			this.tabCtrl = new WELMERIO.Controls.Extended.TabControlExtended();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.sgvTP1 = new WELMERIO.Controls.Custom.SearchGridView();
			this.dgvSummaryTP1 = new WELMERIO.Controls.Extended.RDataGridView();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.sgvTP2 = new WELMERIO.Controls.Custom.SearchGridView();
			this.dgvSummaryTP2 = new WELMERIO.Controls.Extended.RDataGridView();
			this.picHeader.SuspendLayout();
			this.tlpBottom.SuspendLayout();
			this.tlpTop.SuspendLayout();
			this.tabCtrl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sgvTP1.DataGridViewControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSummaryTP1)).BeginInit();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sgvTP2.DataGridViewControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSummaryTP2)).BeginInit();
			this.SuspendLayout();
			// 
			// pbLogo
			// 
			this.pbLogo.BackColor = System.Drawing.Color.Transparent;
			this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Ledger32;
			this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pbLogo.Location = new System.Drawing.Point(862, 3);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(32, 32);
			this.pbLogo.TabIndex = 35;
			// 
			// picHeader
			// 
			this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
			this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picHeader.Controls.Add(this.pbLogo);
			this.picHeader.Controls.Add(this.lblTopInfo);
			this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.picHeader.Location = new System.Drawing.Point(0, 0);
			this.picHeader.Margin = new System.Windows.Forms.Padding(0);
			this.picHeader.Name = "picHeader";
			this.picHeader.Padding = new System.Windows.Forms.Padding(3);
			this.picHeader.Size = new System.Drawing.Size(897, 38);
			this.picHeader.TabIndex = 3;
			// 
			// lblTopInfo
			// 
			this.lblTopInfo.AutoSize = true;
			this.lblTopInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblTopInfo.ForeColor = System.Drawing.Color.White;
			this.lblTopInfo.Location = new System.Drawing.Point(6, 13);
			this.lblTopInfo.Name = "lblTopInfo";
			this.lblTopInfo.Size = new System.Drawing.Size(379, 13);
			this.lblTopInfo.TabIndex = 0;
			this.lblTopInfo.Text = "For more detail select an entry below by double clicking it or pressing enter on it";
			// 
			// tlpBottom
			// 
			this.tlpBottom.BackColor = System.Drawing.Color.Silver;
			this.tlpBottom.ColumnCount = 4;
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpBottom.Controls.Add(this.cmdShowReport, 2, 0);
			this.tlpBottom.Controls.Add(this.cmdClose, 3, 0);
			this.tlpBottom.Controls.Add(this.chkSuppressZeros, 0, 0);
			this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tlpBottom.Location = new System.Drawing.Point(0, 402);
			this.tlpBottom.Name = "tlpBottom";
			this.tlpBottom.RowCount = 1;
			this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBottom.Size = new System.Drawing.Size(897, 30);
			this.tlpBottom.TabIndex = 2;
			// 
			// cmdShowReport
			// 
			this.cmdShowReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdShowReport.Image = global::WELMERIO.Properties.Resources.Preview16;
			this.cmdShowReport.Location = new System.Drawing.Point(730, 3);
			this.cmdShowReport.Name = "cmdShowReport";
			this.cmdShowReport.Size = new System.Drawing.Size(85, 24);
			this.cmdShowReport.TabIndex = 1;
			this.cmdShowReport.Text = "R&eport [F3]";
			this.cmdShowReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdShowReport.UseVisualStyleBackColor = true;
			this.cmdShowReport.Click += new System.EventHandler(this.cmdShowReport_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdClose.Location = new System.Drawing.Point(821, 3);
			this.cmdClose.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(70, 24);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// chkSuppressZeros
			// 
			this.chkSuppressZeros.AutoSize = true;
			this.chkSuppressZeros.Location = new System.Drawing.Point(3, 3);
			this.chkSuppressZeros.Name = "chkSuppressZeros";
			this.chkSuppressZeros.Padding = new System.Windows.Forms.Padding(3);
			this.chkSuppressZeros.Size = new System.Drawing.Size(101, 23);
			this.chkSuppressZeros.TabIndex = 0;
			this.chkSuppressZeros.Text = "Suppress &Zero";
			this.chkSuppressZeros.UseVisualStyleBackColor = true;
			this.chkSuppressZeros.CheckedChanged += new System.EventHandler(this.chkSuppressZeros_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "label2";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "label3";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "label4";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.TabIndex = 0;
			this.label5.Text = "label5";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 0;
			this.label6.Text = "label6";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "label7";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(0, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 23);
			this.label8.TabIndex = 0;
			this.label8.Text = "label8";
			// 
			// tlpTop
			// 
			this.tlpTop.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tlpTop.ColumnCount = 7;
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTop.Controls.Add(this.cmdDrillUp, 6, 0);
			this.tlpTop.Controls.Add(this.lblView, 2, 0);
			this.tlpTop.Controls.Add(this.lblTitle, 0, 0);
			this.tlpTop.Controls.Add(this.cmdRefresh, 4, 0);
			this.tlpTop.Controls.Add(this.dtpDate, 1, 0);
			this.tlpTop.Controls.Add(this.cmbTrialView, 3, 0);
			this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpTop.Location = new System.Drawing.Point(0, 38);
			this.tlpTop.Name = "tlpTop";
			this.tlpTop.RowCount = 1;
			this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpTop.Size = new System.Drawing.Size(897, 27);
			this.tlpTop.TabIndex = 0;
			// 
			// cmdDrillUp
			// 
			this.cmdDrillUp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdDrillUp.Image = global::WELMERIO.Properties.Resources.StepBack16;
			this.cmdDrillUp.Location = new System.Drawing.Point(866, 3);
			this.cmdDrillUp.Name = "cmdDrillUp";
			this.cmdDrillUp.Size = new System.Drawing.Size(28, 23);
			this.cmdDrillUp.TabIndex = 5;
			this.cmdDrillUp.UseVisualStyleBackColor = true;
			this.cmdDrillUp.Click += new System.EventHandler(this.cmdDrillUp_Click);
			// 
			// lblView
			// 
			this.lblView.AutoSize = true;
			this.lblView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblView.Location = new System.Drawing.Point(231, 0);
			this.lblView.Name = "lblView";
			this.lblView.Size = new System.Drawing.Size(30, 29);
			this.lblView.TabIndex = 2;
			this.lblView.Text = "View";
			this.lblView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Location = new System.Drawing.Point(3, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(110, 29);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Tag = "0";
			this.lblTitle.Text = "Trial Balance     as on";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdRefresh.Image = global::WELMERIO.Properties.Resources.Reload16;
			this.cmdRefresh.Location = new System.Drawing.Point(473, 3);
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(74, 23);
			this.cmdRefresh.TabIndex = 4;
			this.cmdRefresh.Text = "&Refresh";
			this.cmdRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdRefresh.UseVisualStyleBackColor = true;
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// dtpDate
			// 
			this.dtpDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtpDate.Location = new System.Drawing.Point(119, 3);
			this.dtpDate.MinimumSize = new System.Drawing.Size(95, 20);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(106, 20);
			this.dtpDate.TabIndex = 1;
			// 
			// cmbTrialView
			// 
			this.cmbTrialView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbTrialView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbTrialView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTrialView.FormattingEnabled = true;
			this.cmbTrialView.Items.AddRange(new object[] {
            "Group with Ledger",
            "Ledger Group",
            "Ledger Nature",
            "Ledger Type",
            "Ledger"});
			this.cmbTrialView.Location = new System.Drawing.Point(267, 3);
			this.cmbTrialView.Name = "cmbTrialView";
			this.cmbTrialView.Size = new System.Drawing.Size(200, 21);
			this.cmbTrialView.TabIndex = 3;
			this.cmbTrialView.SelectionChangeCommitted += new System.EventHandler(this.cmbTrialView_SelectionChangeCommitted);
			// 
			// preferenceChangeNotifier
			// 
			this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
			// 
			// tabCtrl
			// 
			this.tabCtrl.Controls.Add(this.tabPage1);
			this.tabCtrl.Controls.Add(this.tabPage2);
			this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabCtrl.Location = new System.Drawing.Point(0, 65);
			this.tabCtrl.Margin = new System.Windows.Forms.Padding(0);
			this.tabCtrl.Name = "tabCtrl";
			this.tabCtrl.SelectedIndex = 0;
			this.tabCtrl.Size = new System.Drawing.Size(897, 337);
			this.tabCtrl.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage1.Controls.Add(this.sgvTP1);
			this.tabPage1.Controls.Add(this.dgvSummaryTP1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(889, 311);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			// 
			// sgvTP1
			// 
			this.sgvTP1.DataGridViewControl.AllowUserToAddRows = false;
			this.sgvTP1.DataGridViewControl.AllowUserToDeleteRows = false;
			this.sgvTP1.DataGridViewControl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.sgvTP1.DataGridViewControl.BackgroundColor = System.Drawing.SystemColors.Control;
			this.sgvTP1.DataGridViewControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.sgvTP1.DataGridViewControl.DefaultCellStyle = dataGridViewCellStyle1;
			this.sgvTP1.DataGridViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sgvTP1.DataGridViewControl.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.sgvTP1.DataGridViewControl.Location = new System.Drawing.Point(0, 0);
			this.sgvTP1.DataGridViewControl.MultiSelect = false;
			this.sgvTP1.DataGridViewControl.Name = "dgvList";
			this.sgvTP1.DataGridViewControl.ReadOnly = true;
			this.sgvTP1.DataGridViewControl.RowHeadersVisible = false;
			this.sgvTP1.DataGridViewControl.RowHeadersWidth = 21;
			this.sgvTP1.DataGridViewControl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.sgvTP1.DataGridViewControl.Size = new System.Drawing.Size(889, 241);
			this.sgvTP1.DataGridViewControl.StandardTab = true;
			this.sgvTP1.DataGridViewControl.TabIndex = 0;
			this.sgvTP1.DataGridViewControl.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sgvTP1_DataGridViewControl_CellDoubleClick);
			this.sgvTP1.DataGridViewControl.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.sgvTP1_DataGridViewControl_ColumnWidthChanged);
			this.sgvTP1.DataGridViewControl.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.sgvTP1_DataGridViewControl_RowPrePaint);
			this.sgvTP1.DataGridViewControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sgvTP1_DataGridViewControl_KeyDown);
			this.sgvTP1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sgvTP1.Location = new System.Drawing.Point(0, 0);
			this.sgvTP1.Name = "sgvTP1";
			this.sgvTP1.Size = new System.Drawing.Size(889, 289);
			this.sgvTP1.TabIndex = 37;
			// 
			// dgvSummaryTP1
			// 
			this.dgvSummaryTP1.AllowUserToAddRows = false;
			this.dgvSummaryTP1.AllowUserToResizeColumns = false;
			this.dgvSummaryTP1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvSummaryTP1.ColumnHeadersVisible = false;
			this.dgvSummaryTP1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dgvSummaryTP1.Location = new System.Drawing.Point(0, 289);
			this.dgvSummaryTP1.Name = "dgvSummaryTP1";
			this.dgvSummaryTP1.ReadOnly = true;
			this.dgvSummaryTP1.RowHeadersVisible = false;
			this.dgvSummaryTP1.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dgvSummaryTP1.SearchEnabled = false;
			this.dgvSummaryTP1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvSummaryTP1.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = false;
			this.dgvSummaryTP1.Size = new System.Drawing.Size(889, 22);
			this.dgvSummaryTP1.StandardTab = true;
			this.dgvSummaryTP1.TabIndex = 36;
			this.dgvSummaryTP1.TabStop = false;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage2.Controls.Add(this.sgvTP2);
			this.tabPage2.Controls.Add(this.dgvSummaryTP2);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(889, 311);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			// 
			// sgvTP2
			// 
			this.sgvTP2.DataGridViewControl.AllowUserToAddRows = false;
			this.sgvTP2.DataGridViewControl.AllowUserToDeleteRows = false;
			this.sgvTP2.DataGridViewControl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.sgvTP2.DataGridViewControl.BackgroundColor = System.Drawing.SystemColors.Control;
			this.sgvTP2.DataGridViewControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.InactiveCaption;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.sgvTP2.DataGridViewControl.DefaultCellStyle = dataGridViewCellStyle2;
			this.sgvTP2.DataGridViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sgvTP2.DataGridViewControl.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.sgvTP2.DataGridViewControl.Location = new System.Drawing.Point(0, 0);
			this.sgvTP2.DataGridViewControl.MultiSelect = false;
			this.sgvTP2.DataGridViewControl.Name = "dgvList";
			this.sgvTP2.DataGridViewControl.ReadOnly = true;
			this.sgvTP2.DataGridViewControl.RowHeadersVisible = false;
			this.sgvTP2.DataGridViewControl.RowHeadersWidth = 21;
			this.sgvTP2.DataGridViewControl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.sgvTP2.DataGridViewControl.Size = new System.Drawing.Size(889, 241);
			this.sgvTP2.DataGridViewControl.StandardTab = true;
			this.sgvTP2.DataGridViewControl.TabIndex = 0;
			this.sgvTP2.DataGridViewControl.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sgvTP2_DataGridViewControl_CellDoubleClick);
			this.sgvTP2.DataGridViewControl.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.sgvTP2_DataGridViewControl_ColumnWidthChanged);
			this.sgvTP2.DataGridViewControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sgvTP2_DataGridViewControl_KeyDown);
			this.sgvTP2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sgvTP2.EnableAutoSearch = false;
			this.sgvTP2.Location = new System.Drawing.Point(0, 0);
			this.sgvTP2.Name = "sgvTP2";
			this.sgvTP2.Size = new System.Drawing.Size(889, 289);
			this.sgvTP2.TabIndex = 39;
			this.sgvTP2.OnSearchTextChanged += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.sgvTP2_OnSearchTextChanged);
			this.sgvTP2.OnPatternSearchButtonClicked += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.sgvTP2_OnPatternSearchButtonClicked);
			// 
			// dgvSummaryTP2
			// 
			this.dgvSummaryTP2.AllowUserToAddRows = false;
			this.dgvSummaryTP2.AllowUserToResizeColumns = false;
			this.dgvSummaryTP2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvSummaryTP2.ColumnHeadersVisible = false;
			this.dgvSummaryTP2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dgvSummaryTP2.Location = new System.Drawing.Point(0, 289);
			this.dgvSummaryTP2.Name = "dgvSummaryTP2";
			this.dgvSummaryTP2.ReadOnly = true;
			this.dgvSummaryTP2.RowHeadersVisible = false;
			this.dgvSummaryTP2.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dgvSummaryTP2.SearchEnabled = false;
			this.dgvSummaryTP2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvSummaryTP2.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = false;
			this.dgvSummaryTP2.Size = new System.Drawing.Size(889, 22);
			this.dgvSummaryTP2.StandardTab = true;
			this.dgvSummaryTP2.TabIndex = 38;
			this.dgvSummaryTP2.TabStop = false;
			// 
			// TrialBalanceVirtualized
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(897, 432);
			this.Controls.Add(this.tabCtrl);
			this.Controls.Add(this.tlpTop);
			this.Controls.Add(this.tlpBottom);
			this.Controls.Add(this.picHeader);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.Name = "TrialBalanceVirtualized";
			this.Text = "Trial Balance (BETA)";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.picHeader.ResumeLayout(false);
			this.picHeader.PerformLayout();
			this.tlpBottom.ResumeLayout(false);
			this.tlpBottom.PerformLayout();
			this.tlpTop.ResumeLayout(false);
			this.tlpTop.PerformLayout();
			this.tabCtrl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sgvTP1.DataGridViewControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSummaryTP1)).EndInit();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sgvTP2.DataGridViewControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSummaryTP2)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private WELMERIO.Controls.Extended.PanelExtended pbLogo;
		private WELMERIO.Controls.Extended.PanelExtended picHeader;
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
		private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
		private WELMERIO.Controls.Extended.CheckBoxExtended chkSuppressZeros;
		private System.Windows.Forms.Label lblTopInfo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTop;
		private System.Windows.Forms.Label lblTitle;
		private WELMERIO.Controls.Extended.ButtonExtended cmdRefresh;
		private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDate;
		private WELMERIO.Controls.Extended.ComboBoxExtended cmbTrialView;
		private System.Windows.Forms.Label lblView;
		private WELMERIO.Controls.Extended.ButtonExtended cmdShowReport;
		private WELMERIO.Controls.Extended.ButtonExtended cmdDrillUp;
		private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
		private WELMERIO.Controls.Extended.TabControlExtended tabCtrl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private WELMERIO.Controls.Extended.RDataGridView dgvSummaryTP2;
		private WELMERIO.Controls.Custom.SearchGridView sgvTP1;
		private WELMERIO.Controls.Extended.RDataGridView dgvSummaryTP1;
		private WELMERIO.Controls.Custom.SearchGridView sgvTP2;
	}
}
