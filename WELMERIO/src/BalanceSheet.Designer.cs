using WELMERIO.Controls.Extended;
using WELMERIO.Properties;
namespace WELMERIO.Forms
{
	partial class BalanceSheet
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tableLayoutPanel1 = new TableLayoutPanelExtended(this.components);
			this.cmdReport = new ButtonExtended();
			this.chkSuppressZeros = new CheckBoxExtended();
			this.cmdClose = new ButtonExtended();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.tlpTop = new TableLayoutPanelExtended(this.components);
			this.cmdDrillUp = new ButtonExtended();
			this.lblTitle = new System.Windows.Forms.Label();
			this.cmdRefresh = new ButtonExtended();
			this.dtpDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
			this.cmbBSView = new ComboBoxExtended();
			this.lblView = new System.Windows.Forms.Label();
			this.dgvResult = new RDataGridView();
			this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
			this.picHeader = new PanelExtended(this.components);
			this.pbLogo = new PanelExtended(this.components);
			this.lblTopInfo = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.tlpTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
			this.ctxmnuDGV.SuspendLayout();
			this.picHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Silver;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.cmdReport, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkSuppressZeros, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cmdClose, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 402);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(624, 30);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// cmdReport
			// 
			this.cmdReport.Image = Resources.Preview16;
			this.cmdReport.Location = new System.Drawing.Point(457, 3);
			this.cmdReport.Name = "cmdReport";
			this.cmdReport.Size = new System.Drawing.Size(85, 24);
			this.cmdReport.TabIndex = 1;
			this.cmdReport.Text = "R&eport [F3]";
			this.cmdReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdReport.UseVisualStyleBackColor = true;
			this.cmdReport.Click += new System.EventHandler(this.cmdReport_Click);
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
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(548, 3);
			this.cmdClose.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(70, 23);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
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
			this.tlpTop.Controls.Add(this.lblTitle, 0, 0);
			this.tlpTop.Controls.Add(this.cmdRefresh, 4, 0);
			this.tlpTop.Controls.Add(this.dtpDate, 1, 0);
			this.tlpTop.Controls.Add(this.cmbBSView, 3, 0);
			this.tlpTop.Controls.Add(this.lblView, 2, 0);
			this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpTop.Location = new System.Drawing.Point(0, 38);
			this.tlpTop.Name = "tlpTop";
			this.tlpTop.RowCount = 1;
			this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpTop.Size = new System.Drawing.Size(624, 27);
			this.tlpTop.TabIndex = 1;
			// 
			// cmdDrillUp
			// 
			this.cmdDrillUp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdDrillUp.Image = Resources.StepBack16;
			this.cmdDrillUp.Location = new System.Drawing.Point(593, 3);
			this.cmdDrillUp.Name = "cmdDrillUp";
			this.cmdDrillUp.Size = new System.Drawing.Size(28, 23);
			this.cmdDrillUp.TabIndex = 5;
			this.cmdDrillUp.UseVisualStyleBackColor = true;
			this.cmdDrillUp.Click += new System.EventHandler(this.cmdDrillUp_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.Location = new System.Drawing.Point(3, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(118, 29);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Tag = "0";
			this.lblTitle.Text = "Balance Sheet     as on";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdRefresh.Image = Resources.Reload16;
			this.cmdRefresh.Location = new System.Drawing.Point(481, 3);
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
			this.dtpDate.Location = new System.Drawing.Point(127, 3);
			this.dtpDate.MinimumSize = new System.Drawing.Size(95, 20);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(106, 20);
			this.dtpDate.TabIndex = 1;
			// 
			// cmbBSView
			// 
			this.cmbBSView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmbBSView.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbBSView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBSView.FormattingEnabled = true;
			this.cmbBSView.Items.AddRange(new object[] {
            "Ledger Group",
            "Ledger Nature",
            "Ledger Type",
            "Ledger",
            "Group with Ledger"});
			this.cmbBSView.Location = new System.Drawing.Point(275, 3);
			this.cmbBSView.Name = "cmbBSView";
			this.cmbBSView.Size = new System.Drawing.Size(200, 21);
			this.cmbBSView.TabIndex = 3;
			this.cmbBSView.SelectionChangeCommitted += new System.EventHandler(this.cmbBSView_SelectionChangeCommitted);
			// 
			// lblView
			// 
			this.lblView.AutoSize = true;
			this.lblView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblView.Location = new System.Drawing.Point(239, 0);
			this.lblView.Name = "lblView";
			this.lblView.Size = new System.Drawing.Size(30, 29);
			this.lblView.TabIndex = 2;
			this.lblView.Text = "View";
			this.lblView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dgvResult
			// 
			this.dgvResult.AllowUserToAddRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvResult.ContextMenuStrip = this.ctxmnuDGV;
			this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvResult.Location = new System.Drawing.Point(0, 65);
			this.dgvResult.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
			this.dgvResult.Name = "dgvResult";
			this.dgvResult.ReadOnly = true;
			this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
			this.dgvResult.Size = new System.Drawing.Size(624, 337);
			this.dgvResult.StandardTab = true;
			this.dgvResult.TabIndex = 2;
			this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
			this.dgvResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvResult_KeyDown);
			// 
			// ctxmnuDGV
			// 
			this.ctxmnuDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExport});
			this.ctxmnuDGV.Name = "ctxmnuDGV";
			this.ctxmnuDGV.Size = new System.Drawing.Size(108, 26);
			// 
			// mnuExport
			// 
			this.mnuExport.Name = "mnuExport";
			this.mnuExport.Size = new System.Drawing.Size(107, 22);
			this.mnuExport.Text = "Export";
			this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// preferenceChangeNotifier
			// 
			this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
			// 
			// picHeader
			// 
			this.picHeader.BackgroundImage = Resources.DialogHeader;
			this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picHeader.Controls.Add(this.pbLogo);
			this.picHeader.Controls.Add(this.lblTopInfo);
			this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.picHeader.Location = new System.Drawing.Point(0, 0);
			this.picHeader.Margin = new System.Windows.Forms.Padding(0);
			this.picHeader.Name = "picHeader";
			this.picHeader.Padding = new System.Windows.Forms.Padding(3);
			this.picHeader.Size = new System.Drawing.Size(624, 38);
			this.picHeader.TabIndex = 34;
			// 
			// pbLogo
			// 
			this.pbLogo.BackColor = System.Drawing.Color.Transparent;
			this.pbLogo.BackgroundImage = Resources.Ledger32;
			this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pbLogo.Location = new System.Drawing.Point(589, 3);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(32, 32);
			this.pbLogo.TabIndex = 35;
			// 
			// lblTopInfo
			// 
			this.lblTopInfo.AutoSize = true;
			this.lblTopInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblTopInfo.ForeColor = System.Drawing.Color.White;
			this.lblTopInfo.Location = new System.Drawing.Point(6, 11);
			this.lblTopInfo.Name = "lblTopInfo";
			this.lblTopInfo.Size = new System.Drawing.Size(379, 13);
			this.lblTopInfo.TabIndex = 0;
			this.lblTopInfo.Text = "For more detail select an entry below by double clicking it or pressing enter on i" +
    "t";
			// 
			// BalanceSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 432);
			this.Controls.Add(this.dgvResult);
			this.Controls.Add(this.tlpTop);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.picHeader);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.Name = "BalanceSheet";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Balance Sheet";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tlpTop.ResumeLayout(false);
			this.tlpTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
			this.ctxmnuDGV.ResumeLayout(false);
			this.picHeader.ResumeLayout(false);
			this.picHeader.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private PanelExtended pbLogo;
		private PanelExtended picHeader;
		private TableLayoutPanelExtended tableLayoutPanel1;
		private CheckBoxExtended chkSuppressZeros;
		private System.Windows.Forms.Label lblTopInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private TableLayoutPanelExtended tlpTop;
        private ButtonExtended cmdRefresh;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDate;
        private ComboBoxExtended cmbBSView;
        private RDataGridView dgvResult;
        private System.Windows.Forms.Label lblView;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.ContextMenuStrip ctxmnuDGV;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private System.Windows.Forms.Label lblTitle;
        private ButtonExtended cmdDrillUp;
        private ButtonExtended cmdReport;
        private ButtonExtended cmdClose;
	}
}
