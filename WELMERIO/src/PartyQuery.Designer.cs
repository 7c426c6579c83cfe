namespace WELMERIO.Forms
{
    partial class PartyQuery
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
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTopInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.rchartView = new WELMERIO.Controls.Custom.RChart();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.chkSuppressZeros = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tlpTop = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdDrillUp = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblCurrBalLabel = new System.Windows.Forms.Label();
            this.lblVoucherType = new System.Windows.Forms.Label();
            this.lblMonthYear = new System.Windows.Forms.Label();
            this.lblSelectedLedger = new System.Windows.Forms.Label();
            this.lblLedgerBalance = new System.Windows.Forms.Label();
            this.cmdRefresh = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dgvResult = new WELMERIO.Controls.Extended.RDataGridView();
            this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.picHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.ctxmnuDGV.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(719, 3);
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
            this.picHeader.Size = new System.Drawing.Size(754, 38);
            this.picHeader.TabIndex = 34;
            // 
            // lblTopInfo
            // 
            this.lblTopInfo.AutoSize = true;
            this.lblTopInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblTopInfo.ForeColor = System.Drawing.Color.White;
            this.lblTopInfo.Location = new System.Drawing.Point(7, 12);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new System.Drawing.Size(379, 13);
            this.lblTopInfo.TabIndex = 0;
            this.lblTopInfo.Text = "For more detail select an entry below by double clicking it or pressing enter on it";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.rchartView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panBottom, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 322);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(754, 137);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // rchartView
            // 
            this.rchartView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rchartView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rchartView.LegendAText = "Debit";
            this.rchartView.LegendBText = "Credit";
            this.rchartView.Location = new System.Drawing.Point(3, 3);
            this.rchartView.Name = "rchartView";
            this.rchartView.Size = new System.Drawing.Size(748, 95);
            this.rchartView.TabIndex = 2;
            this.rchartView.Visible = false;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Controls.Add(this.chkSuppressZeros);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(3, 104);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(748, 30);
            this.panBottom.TabIndex = 3;
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(665, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(74, 24);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // chkSuppressZeros
            // 
            this.chkSuppressZeros.AutoSize = true;
            this.chkSuppressZeros.Location = new System.Drawing.Point(7, 4);
            this.chkSuppressZeros.Name = "chkSuppressZeros";
            this.chkSuppressZeros.Padding = new System.Windows.Forms.Padding(3);
            this.chkSuppressZeros.Size = new System.Drawing.Size(101, 23);
            this.chkSuppressZeros.TabIndex = 1;
            this.chkSuppressZeros.Text = "Suppress &Zero";
            this.chkSuppressZeros.UseVisualStyleBackColor = true;
            this.chkSuppressZeros.CheckedChanged += new System.EventHandler(this.chkSuppressZeros_CheckedChanged);
            // 
            // tlpTop
            // 
            this.tlpTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlpTop.ColumnCount = 7;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.Controls.Add(this.cmdDrillUp, 6, 0);
            this.tlpTop.Controls.Add(this.lblCurrBalLabel, 1, 0);
            this.tlpTop.Controls.Add(this.lblVoucherType, 4, 0);
            this.tlpTop.Controls.Add(this.lblMonthYear, 3, 0);
            this.tlpTop.Controls.Add(this.lblSelectedLedger, 0, 0);
            this.tlpTop.Controls.Add(this.lblLedgerBalance, 2, 0);
            this.tlpTop.Controls.Add(this.cmdRefresh, 5, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTop.Location = new System.Drawing.Point(0, 38);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTop.Size = new System.Drawing.Size(754, 27);
            this.tlpTop.TabIndex = 0;
            // 
            // cmdDrillUp
            // 
            this.cmdDrillUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdDrillUp.Image = global::WELMERIO.Properties.Resources.StepBack16;
            this.cmdDrillUp.Location = new System.Drawing.Point(723, 3);
            this.cmdDrillUp.Name = "cmdDrillUp";
            this.cmdDrillUp.Size = new System.Drawing.Size(28, 23);
            this.cmdDrillUp.TabIndex = 6;
            this.cmdDrillUp.UseVisualStyleBackColor = true;
            this.cmdDrillUp.Click += new System.EventHandler(this.cmdDrillUp_Click);
            // 
            // lblCurrBalLabel
            // 
            this.lblCurrBalLabel.AutoSize = true;
            this.lblCurrBalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrBalLabel.Location = new System.Drawing.Point(427, 0);
            this.lblCurrBalLabel.Name = "lblCurrBalLabel";
            this.lblCurrBalLabel.Size = new System.Drawing.Size(46, 29);
            this.lblCurrBalLabel.TabIndex = 0;
            this.lblCurrBalLabel.Text = "Balance";
            this.lblCurrBalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVoucherType
            // 
            this.lblVoucherType.AutoSize = true;
            this.lblVoucherType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVoucherType.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblVoucherType.Location = new System.Drawing.Point(621, 0);
            this.lblVoucherType.Name = "lblVoucherType";
            this.lblVoucherType.Size = new System.Drawing.Size(10, 29);
            this.lblVoucherType.TabIndex = 4;
            this.lblVoucherType.Text = "-";
            this.lblVoucherType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMonthYear
            // 
            this.lblMonthYear.AutoSize = true;
            this.lblMonthYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMonthYear.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblMonthYear.Location = new System.Drawing.Point(605, 0);
            this.lblMonthYear.Name = "lblMonthYear";
            this.lblMonthYear.Size = new System.Drawing.Size(10, 29);
            this.lblMonthYear.TabIndex = 3;
            this.lblMonthYear.Text = "-";
            this.lblMonthYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSelectedLedger
            // 
            this.lblSelectedLedger.AutoSize = true;
            this.lblSelectedLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelectedLedger.Location = new System.Drawing.Point(3, 0);
            this.lblSelectedLedger.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblSelectedLedger.Name = "lblSelectedLedger";
            this.lblSelectedLedger.Size = new System.Drawing.Size(418, 29);
            this.lblSelectedLedger.TabIndex = 1;
            this.lblSelectedLedger.Tag = "0";
            this.lblSelectedLedger.Text = "No Ledger Found";
            this.lblSelectedLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLedgerBalance
            // 
            this.lblLedgerBalance.AutoSize = true;
            this.lblLedgerBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLedgerBalance.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblLedgerBalance.Location = new System.Drawing.Point(479, 0);
            this.lblLedgerBalance.MinimumSize = new System.Drawing.Size(120, 23);
            this.lblLedgerBalance.Name = "lblLedgerBalance";
            this.lblLedgerBalance.Size = new System.Drawing.Size(120, 29);
            this.lblLedgerBalance.TabIndex = 2;
            this.lblLedgerBalance.Text = "0.00";
            this.lblLedgerBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdRefresh.Image = global::WELMERIO.Properties.Resources.Reload16;
            this.cmdRefresh.Location = new System.Drawing.Point(637, 3);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(80, 23);
            this.cmdRefresh.TabIndex = 5;
            this.cmdRefresh.Text = "&Refresh";
            this.cmdRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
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
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvResult.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.Location = new System.Drawing.Point(3, 16);
            this.dgvResult.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvResult.Size = new System.Drawing.Size(748, 238);
            this.dgvResult.StandardTab = true;
            this.dgvResult.TabIndex = 1;
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            this.dgvResult.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_RowEnter);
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvResult);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 65);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(754, 257);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // PartyQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 459);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tlpTop);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "PartyQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Party Query";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ctxmnuDGV.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanel1;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSuppressZeros;
        private System.Windows.Forms.Label lblTopInfo;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTop;
        private System.Windows.Forms.Label lblSelectedLedger;
        private System.Windows.Forms.Label lblLedgerBalance;
        private WELMERIO.Controls.Extended.ButtonExtended cmdRefresh;
        private System.Windows.Forms.Label lblMonthYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private WELMERIO.Controls.Custom.RChart rchartView;
        private System.Windows.Forms.Label lblVoucherType;
        private System.Windows.Forms.Label lblCurrBalLabel;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Extended.RDataGridView dgvResult;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ContextMenuStrip ctxmnuDGV;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDrillUp;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
    }
}
