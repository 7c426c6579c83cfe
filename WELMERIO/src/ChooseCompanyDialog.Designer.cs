namespace WELMERIO.Forms
{
    partial class ChooseCompanyDialog
    {
        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBase;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.ComponentModel.BackgroundWorker bgwLoadFinancialYearList;
        private System.Windows.Forms.Label lblMessage;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCatalogSetting;
        private System.ComponentModel.BackgroundWorker bgwBuildFreshCatalog;
        private System.ComponentModel.BackgroundWorker bgwUpdateCatalog;
        private System.Windows.Forms.ContextMenuStrip ctxMnu;
        private System.Windows.Forms.ToolStripMenuItem mnuShowHide;
        private System.Windows.Forms.ToolStripMenuItem mnuShowHidden;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblServerCaption;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.PanelExtended panTopNav;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbFinancialYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdReloadList;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuReloadList;
        private WELMERIO.Controls.Custom.VDataGridView vdgvCompany;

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
            this.tlpBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdCatalogSetting = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panTopNav = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdReloadList = new System.Windows.Forms.Button();
            this.cmbFinancialYear = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.vdgvCompany = new WELMERIO.Controls.Custom.VDataGridView();
            this.ctxMnu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuShowHide = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowHidden = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuReloadList = new System.Windows.Forms.ToolStripMenuItem();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblServerCaption = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.bgwLoadFinancialYearList = new System.ComponentModel.BackgroundWorker();
            this.bgwBuildFreshCatalog = new System.ComponentModel.BackgroundWorker();
            this.bgwUpdateCatalog = new System.ComponentModel.BackgroundWorker();
            this.tlpBase.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.panTopNav.SuspendLayout();
            this.ctxMnu.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.panBottom, 0, 2);
            this.tlpBase.Controls.Add(this.panTopNav, 0, 0);
            this.tlpBase.Controls.Add(this.vdgvCompany, 0, 1);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 38);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 3;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.Size = new System.Drawing.Size(739, 367);
            this.tlpBase.TabIndex = 1;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdCatalogSetting);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(0, 338);
            this.panBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(739, 29);
            this.panBottom.TabIndex = 2;
            // 
            // cmdCatalogSetting
            // 
            this.cmdCatalogSetting.Image = WELMERIO.Properties.Resources.Settings16;
            this.cmdCatalogSetting.Location = new System.Drawing.Point(3, 3);
            this.cmdCatalogSetting.Name = "cmdCatalogSetting";
            this.cmdCatalogSetting.Size = new System.Drawing.Size(24, 23);
            this.cmdCatalogSetting.TabIndex = 1;
            this.cmdCatalogSetting.UseVisualStyleBackColor = true;
            this.cmdCatalogSetting.Click += new System.EventHandler(this.cmdCatalogSetting_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(670, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 23);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // panTopNav
            // 
            this.panTopNav.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panTopNav.Controls.Add(this.cmdReloadList);
            this.panTopNav.Controls.Add(this.cmbFinancialYear);
            this.panTopNav.Controls.Add(this.label1);
            this.panTopNav.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panTopNav.Location = new System.Drawing.Point(0, 0);
            this.panTopNav.Margin = new System.Windows.Forms.Padding(0);
            this.panTopNav.Name = "panTopNav";
            this.panTopNav.Size = new System.Drawing.Size(739, 30);
            this.panTopNav.TabIndex = 0;
            // 
            // cmdReloadList
            // 
            this.cmdReloadList.Image = WELMERIO.Properties.Resources.Reload16;
            this.cmdReloadList.Location = new System.Drawing.Point(211, 3);
            this.cmdReloadList.Name = "cmdReloadList";
            this.cmdReloadList.Size = new System.Drawing.Size(27, 23);
            this.cmdReloadList.TabIndex = 2;
            this.cmdReloadList.UseVisualStyleBackColor = true;
            this.cmdReloadList.Click += new System.EventHandler(this.cmdReloadList_Click);
            // 
            // cmbFinancialYear
            // 
            this.cmbFinancialYear.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFinancialYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFinancialYear.FormattingEnabled = true;
            this.cmbFinancialYear.Items.AddRange(new object[] {
            "All"});
            this.cmbFinancialYear.Location = new System.Drawing.Point(84, 4);
            this.cmbFinancialYear.Name = "cmbFinancialYear";
            this.cmbFinancialYear.Size = new System.Drawing.Size(121, 21);
            this.cmbFinancialYear.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Financial Year";
            // 
            // vdgvCompany
            // 
            this.vdgvCompany.AutoLayoutPersistChange = true;
            this.vdgvCompany.ContextMenuStrip = this.ctxMnu;
            this.vdgvCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvCompany.Location = new System.Drawing.Point(3, 33);
            this.vdgvCompany.Name = "vdgvCompany";
            this.vdgvCompany.Size = new System.Drawing.Size(733, 302);
            this.vdgvCompany.TabIndex = 3;
            this.vdgvCompany.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvCompany_CellDoubleClick);
            this.vdgvCompany.CellKeyDown += new WELMERIO.Controls.Custom.VDataGridView.VirtualDGVCellKeyDown(this.vdgvCompany_CellKeyDown);
            // 
            // ctxMnu
            // 
            this.ctxMnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowHide,
            this.mnuShowHidden,
            this.toolStripMenuItem1,
            this.mnuReloadList});
            this.ctxMnu.Name = "ctxMnu";
            this.ctxMnu.Size = new System.Drawing.Size(209, 76);
            this.ctxMnu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMnu_Opening);
            // 
            // mnuShowHide
            // 
            this.mnuShowHide.Name = "mnuShowHide";
            this.mnuShowHide.Size = new System.Drawing.Size(208, 22);
            this.mnuShowHide.Text = "Show/Hide Selected";
            this.mnuShowHide.Click += new System.EventHandler(this.mnuShowHide_Click);
            // 
            // mnuShowHidden
            // 
            this.mnuShowHidden.Name = "mnuShowHidden";
            this.mnuShowHidden.Size = new System.Drawing.Size(208, 22);
            this.mnuShowHidden.Text = "Show Hidden Companies";
            this.mnuShowHidden.Click += new System.EventHandler(this.mnuShowHidden_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(205, 6);
            // 
            // mnuReloadList
            // 
            this.mnuReloadList.Name = "mnuReloadList";
            this.mnuReloadList.Size = new System.Drawing.Size(208, 22);
            this.mnuReloadList.Text = "Reload List";
            this.mnuReloadList.Click += new System.EventHandler(this.mnuReloadList_Click);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.lblMessage);
            this.picHeader.Controls.Add(this.lblServerCaption);
            this.picHeader.Controls.Add(this.lblServerName);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(739, 38);
            this.picHeader.TabIndex = 26;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(106, 13);
            this.lblMessage.TabIndex = 27;
            this.lblMessage.Tag = "Unknown";
            this.lblMessage.Text = "Loading Catalog…";
            // 
            // lblServerCaption
            // 
            this.lblServerCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerCaption.AutoSize = true;
            this.lblServerCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblServerCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerCaption.ForeColor = System.Drawing.Color.Gold;
            this.lblServerCaption.Location = new System.Drawing.Point(690, 5);
            this.lblServerCaption.Name = "lblServerCaption";
            this.lblServerCaption.Size = new System.Drawing.Size(44, 13);
            this.lblServerCaption.TabIndex = 29;
            this.lblServerCaption.Text = "Server";
            // 
            // lblServerName
            // 
            this.lblServerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerName.BackColor = System.Drawing.Color.Transparent;
            this.lblServerName.ForeColor = System.Drawing.Color.White;
            this.lblServerName.Location = new System.Drawing.Point(346, 20);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(390, 13);
            this.lblServerName.TabIndex = 28;
            this.lblServerName.Text = "Localhost";
            this.lblServerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bgwLoadFinancialYearList
            // 
            this.bgwLoadFinancialYearList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadFinancialYearList_DoWork);
            this.bgwLoadFinancialYearList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadFinancialYearList_RunWorkerCompleted);
            // 
            // bgwBuildFreshCatalog
            // 
            this.bgwBuildFreshCatalog.WorkerReportsProgress = true;
            this.bgwBuildFreshCatalog.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwBuildFreshCatalog_DoWork);
            this.bgwBuildFreshCatalog.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwBuildFreshCatalog_ProgressChanged);
            this.bgwBuildFreshCatalog.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwBuildFreshCatalog_RunWorkerCompleted);
            // 
            // bgwUpdateCatalog
            // 
            this.bgwUpdateCatalog.WorkerReportsProgress = true;
            this.bgwUpdateCatalog.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUpdateCatalog_DoWork);
            this.bgwUpdateCatalog.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwUpdateCatalog_ProgressChanged);
            this.bgwUpdateCatalog.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUpdateCatalog_RunWorkerCompleted);
            // 
            // ChooseCompanyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(739, 405);
            this.Controls.Add(this.tlpBase);
            this.Controls.Add(this.picHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "ChooseCompanyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Company Selection Dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.tlpBase.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.panTopNav.ResumeLayout(false);
            this.panTopNav.PerformLayout();
            this.ctxMnu.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
