namespace WELMERIO.Forms
{
    partial class CrystalReportListGenerationDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.ListView lstBillTemplete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
        private System.Windows.Forms.ColumnHeader colRptTitle;
        private System.Windows.Forms.ImageList imgLstSmall;
        private System.Windows.Forms.ColumnHeader colRptPath;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBase;
        private WELMERIO.Controls.Extended.PanelExtended panNewTemplate;
        private WELMERIO.Controls.Extended.TextBoxExtended txtBillFormatTitle;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAddBillFormat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.TextBoxExtended txtBillFile;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkAddNewTemplate;
        private System.Windows.Forms.OpenFileDialog openTempleteFileDialog;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxEditTitle;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrystalReportListGenerationDialog));
            this.lstBillTemplete = new System.Windows.Forms.ListView();
            this.colRptTitle = new System.Windows.Forms.ColumnHeader();
            this.colRptPath = new System.Windows.Forms.ColumnHeader();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtxEditTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.imgLstSmall = new System.Windows.Forms.ImageList(this.components);
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.panNewTemplate = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.txtBillFormatTitle = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.cmdAddBillFormat = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBillFile = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lnkAddNewTemplate = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.openTempleteFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.contextMenu.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpBase.SuspendLayout();
            this.panNewTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstBillTemplete
            // 
            this.lstBillTemplete.CheckBoxes = true;
            this.lstBillTemplete.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRptTitle,
            this.colRptPath});
            this.lstBillTemplete.ContextMenuStrip = this.contextMenu;
            this.lstBillTemplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBillTemplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstBillTemplete.GridLines = true;
            this.lstBillTemplete.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstBillTemplete.LabelEdit = true;
            this.lstBillTemplete.LabelWrap = false;
            this.lstBillTemplete.Location = new System.Drawing.Point(3, 3);
            this.lstBillTemplete.MultiSelect = false;
            this.lstBillTemplete.Name = "lstBillTemplete";
            this.lstBillTemplete.Size = new System.Drawing.Size(689, 211);
            this.lstBillTemplete.SmallImageList = this.imgLstSmall;
            this.lstBillTemplete.TabIndex = 0;
            this.lstBillTemplete.UseCompatibleStateImageBehavior = false;
            this.lstBillTemplete.View = System.Windows.Forms.View.Details;
            this.lstBillTemplete.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstBillTemplete_AfterLabelEdit);
            this.lstBillTemplete.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstBillTemplete_ItemChecked);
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
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtxEditTitle});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(121, 26);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // mnuCtxEditTitle
            // 
            this.mnuCtxEditTitle.Name = "mnuCtxEditTitle";
            this.mnuCtxEditTitle.Size = new System.Drawing.Size(120, 22);
            this.mnuCtxEditTitle.Text = "Edit Title";
            this.mnuCtxEditTitle.Click += new System.EventHandler(this.mnuCtxEditTitle_Click);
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
            this.cmdCancel.Location = new System.Drawing.Point(615, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Enabled = false;
            this.cmdOK.Image = global::WELMERIO.Properties.Resources.OK16;
            this.cmdOK.Location = new System.Drawing.Point(534, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 25);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Tag = "";
            this.cmdOK.Text = "OK";
            this.cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Report32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(660, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 34;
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
            this.picHeader.Size = new System.Drawing.Size(695, 38);
            this.picHeader.TabIndex = 33;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdDelete);
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 341);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(695, 30);
            this.panBottom.TabIndex = 42;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Image = global::WELMERIO.Properties.Resources.Delete16;
            this.cmdDelete.Location = new System.Drawing.Point(3, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(75, 25);
            this.cmdDelete.TabIndex = 3;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.lstBillTemplete, 0, 0);
            this.tlpBase.Controls.Add(this.panNewTemplate, 0, 1);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 38);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.Size = new System.Drawing.Size(695, 303);
            this.tlpBase.TabIndex = 0;
            // 
            // panNewTemplate
            // 
            this.panNewTemplate.Controls.Add(this.txtBillFormatTitle);
            this.panNewTemplate.Controls.Add(this.cmdAddBillFormat);
            this.panNewTemplate.Controls.Add(this.label2);
            this.panNewTemplate.Controls.Add(this.label1);
            this.panNewTemplate.Controls.Add(this.txtBillFile);
            this.panNewTemplate.Controls.Add(this.lnkAddNewTemplate);
            this.panNewTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panNewTemplate.Location = new System.Drawing.Point(3, 220);
            this.panNewTemplate.Name = "panNewTemplate";
            this.panNewTemplate.Size = new System.Drawing.Size(689, 80);
            this.panNewTemplate.TabIndex = 1;
            // 
            // txtBillFormatTitle
            // 
            this.txtBillFormatTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBillFormatTitle.Enabled = false;
            this.txtBillFormatTitle.Location = new System.Drawing.Point(38, 50);
            this.txtBillFormatTitle.MaxLength = 255;
            this.txtBillFormatTitle.Name = "txtBillFormatTitle";
            this.txtBillFormatTitle.Size = new System.Drawing.Size(583, 20);
            this.txtBillFormatTitle.TabIndex = 4;
            // 
            // cmdAddBillFormat
            // 
            this.cmdAddBillFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddBillFormat.Enabled = false;
            this.cmdAddBillFormat.Image = global::WELMERIO.Properties.Resources.Add16;
            this.cmdAddBillFormat.Location = new System.Drawing.Point(627, 48);
            this.cmdAddBillFormat.Name = "cmdAddBillFormat";
            this.cmdAddBillFormat.Size = new System.Drawing.Size(53, 24);
            this.cmdAddBillFormat.TabIndex = 5;
            this.cmdAddBillFormat.Text = "Add";
            this.cmdAddBillFormat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAddBillFormat.UseVisualStyleBackColor = true;
            this.cmdAddBillFormat.Click += new System.EventHandler(this.cmdAddBillFormat_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Title";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "File";
            // 
            // txtBillFile
            // 
            this.txtBillFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBillFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBillFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBillFile.Location = new System.Drawing.Point(38, 28);
            this.txtBillFile.Name = "txtBillFile";
            this.txtBillFile.ReadOnly = true;
            this.txtBillFile.Size = new System.Drawing.Size(642, 13);
            this.txtBillFile.TabIndex = 2;
            this.txtBillFile.Text = "Click on the link above to select Crystal Report file, give a user friendly title" +
                " and then Add it";
            // 
            // lnkAddNewTemplate
            // 
            this.lnkAddNewTemplate.AutoSize = true;
            this.lnkAddNewTemplate.Location = new System.Drawing.Point(5, 8);
            this.lnkAddNewTemplate.Name = "lnkAddNewTemplate";
            this.lnkAddNewTemplate.Size = new System.Drawing.Size(150, 13);
            this.lnkAddNewTemplate.TabIndex = 0;
            this.lnkAddNewTemplate.TabStop = true;
            this.lnkAddNewTemplate.Text = "Select New Crystal Report File";
            this.lnkAddNewTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddNewTemplate_LinkClicked);
            // 
            // openTempleteFileDialog
            // 
            this.openTempleteFileDialog.Filter = "Supported Template File|*.rpt|Crystal Report|*.rpt";
            this.openTempleteFileDialog.Title = "Select Crystal Report File";
            // 
            // CrystalReportListGenerationDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(695, 371);
            this.Controls.Add(this.tlpBase);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrystalReportListGenerationDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Crystal Report List Management";
            this.Load += new System.EventHandler(this.Form_Load);
            this.contextMenu.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.panNewTemplate.ResumeLayout(false);
            this.panNewTemplate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
