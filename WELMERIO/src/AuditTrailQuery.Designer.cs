namespace WELMERIO.Forms
{
    partial class AuditTrailQuery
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
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gbData = new System.Windows.Forms.GroupBox();
            this.dgvResult = new WELMERIO.Controls.Extended.RDataGridView();
            this.gbResult = new System.Windows.Forms.GroupBox();
            this.tlpParam = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbUser = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbDocType = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpFrom = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpTo = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTypeTable = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.tlpInfoBar = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdDrillUp = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdShow = new WELMERIO.Controls.Extended.ButtonExtended();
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
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(657, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(69, 25);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.ListPurple32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(700, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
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
            this.picHeader.Size = new System.Drawing.Size(735, 38);
            this.picHeader.TabIndex = 25;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdDelete);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 328);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(735, 30);
            this.panBottom.TabIndex = 3;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Image = global::WELMERIO.Properties.Resources.Delete16;
            this.cmdDelete.Location = new System.Drawing.Point(6, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(80, 25);
            this.cmdDelete.TabIndex = 1;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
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
            this.tlpMiddle.Size = new System.Drawing.Size(735, 290);
            this.tlpMiddle.TabIndex = 0;
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.dgvResult);
            this.gbData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbData.Location = new System.Drawing.Point(3, 82);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(729, 205);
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
            this.dgvResult.Size = new System.Drawing.Size(723, 186);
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
            this.gbResult.Size = new System.Drawing.Size(729, 44);
            this.gbResult.TabIndex = 0;
            this.gbResult.TabStop = false;
            this.gbResult.Text = "Filter";
            // 
            // tlpParam
            // 
            this.tlpParam.ColumnCount = 8;
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpParam.Controls.Add(this.cmbUser, 5, 0);
            this.tlpParam.Controls.Add(this.cmbDocType, 6, 0);
            this.tlpParam.Controls.Add(this.label2, 0, 0);
            this.tlpParam.Controls.Add(this.dtpFrom, 1, 0);
            this.tlpParam.Controls.Add(this.label3, 2, 0);
            this.tlpParam.Controls.Add(this.dtpTo, 3, 0);
            this.tlpParam.Controls.Add(this.label1, 4, 0);
            this.tlpParam.Controls.Add(this.cmbTypeTable, 7, 0);
            this.tlpParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpParam.Location = new System.Drawing.Point(3, 16);
            this.tlpParam.Name = "tlpParam";
            this.tlpParam.RowCount = 1;
            this.tlpParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpParam.Size = new System.Drawing.Size(723, 25);
            this.tlpParam.TabIndex = 0;
            // 
            // cmbUser
            // 
            this.cmbUser.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUser.FormattingEnabled = true;
            this.cmbUser.Items.AddRange(new object[] {
            "Bill and Unbilled",
            "Only Billed",
            "Only Unbilled"});
            this.cmbUser.Location = new System.Drawing.Point(327, 3);
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Size = new System.Drawing.Size(120, 21);
            this.cmbUser.TabIndex = 5;
            // 
            // cmbDocType
            // 
            this.cmbDocType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDocType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocType.FormattingEnabled = true;
            this.cmbDocType.Items.AddRange(new object[] {
            "Including Complementary",
            "Excluding Complementary",
            "Only Complementary"});
            this.cmbDocType.Location = new System.Drawing.Point(453, 3);
            this.cmbDocType.Name = "cmbDocType";
            this.cmbDocType.Size = new System.Drawing.Size(140, 21);
            this.cmbDocType.TabIndex = 6;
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
            this.dtpFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpFrom.Location = new System.Drawing.Point(39, 3);
            this.dtpFrom.MaxDate = new System.DateTime(2020, 3, 31, 0, 0, 0, 0);
            this.dtpFrom.MinDate = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.dtpFrom.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(104, 20);
            this.dtpFrom.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(149, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 25);
            this.label3.TabIndex = 2;
            this.label3.Text = "&To";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpTo
            // 
            this.dtpTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpTo.Location = new System.Drawing.Point(175, 3);
            this.dtpTo.MaxDate = new System.DateTime(2020, 3, 31, 0, 0, 0, 0);
            this.dtpTo.MinDate = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.dtpTo.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(104, 20);
            this.dtpTo.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(285, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 25);
            this.label1.TabIndex = 4;
            this.label1.Text = "&User";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTypeTable
            // 
            this.cmbTypeTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTypeTable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTypeTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeTable.FormattingEnabled = true;
            this.cmbTypeTable.Location = new System.Drawing.Point(599, 3);
            this.cmbTypeTable.Name = "cmbTypeTable";
            this.cmbTypeTable.Size = new System.Drawing.Size(121, 21);
            this.cmbTypeTable.TabIndex = 7;
            // 
            // tlpInfoBar
            // 
            this.tlpInfoBar.AutoSize = true;
            this.tlpInfoBar.ColumnCount = 3;
            this.tlpInfoBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfoBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBar.Controls.Add(this.cmdDrillUp, 2, 0);
            this.tlpInfoBar.Controls.Add(this.cmdShow, 1, 0);
            this.tlpInfoBar.Controls.Add(this.lblInfo, 0, 0);
            this.tlpInfoBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfoBar.Location = new System.Drawing.Point(0, 50);
            this.tlpInfoBar.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInfoBar.Name = "tlpInfoBar";
            this.tlpInfoBar.RowCount = 1;
            this.tlpInfoBar.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoBar.Size = new System.Drawing.Size(735, 29);
            this.tlpInfoBar.TabIndex = 1;
            // 
            // cmdDrillUp
            // 
            this.cmdDrillUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdDrillUp.Image = global::WELMERIO.Properties.Resources.StepBack16;
            this.cmdDrillUp.Location = new System.Drawing.Point(704, 3);
            this.cmdDrillUp.Name = "cmdDrillUp";
            this.cmdDrillUp.Size = new System.Drawing.Size(28, 23);
            this.cmdDrillUp.TabIndex = 2;
            this.cmdDrillUp.UseVisualStyleBackColor = true;
            this.cmdDrillUp.Click += new System.EventHandler(this.cmdDrillUp_Click);
            // 
            // cmdShow
            // 
            this.cmdShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdShow.Location = new System.Drawing.Point(624, 3);
            this.cmdShow.Name = "cmdShow";
            this.cmdShow.Size = new System.Drawing.Size(74, 23);
            this.cmdShow.TabIndex = 1;
            this.cmdShow.Text = "&Show";
            this.cmdShow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdShow.UseVisualStyleBackColor = true;
            this.cmdShow.Click += new System.EventHandler(this.cmdShow_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblInfo.Location = new System.Drawing.Point(3, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(615, 29);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Tag = "";
            this.lblInfo.Text = "Info";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // AuditTrailQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 358);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "AuditTrailQuery";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Audit Trail Query";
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

        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private System.Windows.Forms.GroupBox gbResult;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpFrom;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbData;
        private WELMERIO.Controls.Extended.RDataGridView dgvResult;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpInfoBar;
        private System.Windows.Forms.Label lblInfo;
        private WELMERIO.Controls.Extended.ButtonExtended cmdShow;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDrillUp;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpParam;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbUser;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDocType;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbTypeTable;
    }
}
