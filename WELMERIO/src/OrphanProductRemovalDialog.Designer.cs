namespace WELMERIO.Forms
{
    partial class OrphanProductRemovalDialog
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
            this.gbEntryForm = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblFormChangeInfo = new System.Windows.Forms.Label();
            this.lblProgressMsg = new System.Windows.Forms.Label();
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdProcess = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.bgwProcess = new System.ComponentModel.BackgroundWorker();
            this.gbEntryForm.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.lblInfo);
            this.gbEntryForm.Controls.Add(this.lblFormChangeInfo);
            this.gbEntryForm.Controls.Add(this.lblProgressMsg);
            this.gbEntryForm.Controls.Add(this.progBar);
            this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEntryForm.Location = new System.Drawing.Point(0, 38);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(744, 299);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(18, 20);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(201, 117);
            this.lblInfo.TabIndex = 10;
            this.lblInfo.Text = "Remove all Orphan Products which have\r\n \r\n ▣ No Opening Balance\r\n\r\n ▣ No Transaction\r\n\r\n ▣ No Purchase Order\r\n\r\n ▣ No Sale Order\r\n";
            // 
            // lblFormChangeInfo
            // 
            this.lblFormChangeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFormChangeInfo.AutoSize = true;
            this.lblFormChangeInfo.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblFormChangeInfo.Image = Properties.Resources.Warning16;
            this.lblFormChangeInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFormChangeInfo.Location = new System.Drawing.Point(15, 219);
            this.lblFormChangeInfo.Name = "lblFormChangeInfo";
            this.lblFormChangeInfo.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblFormChangeInfo.Size = new System.Drawing.Size(452, 19);
            this.lblFormChangeInfo.TabIndex = 9;
            this.lblFormChangeInfo.Text = "       Orphan Product Removal is a critical process you should assure backup before continuing";
            this.lblFormChangeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProgressMsg
            // 
            this.lblProgressMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProgressMsg.AutoSize = true;
            this.lblProgressMsg.Location = new System.Drawing.Point(13, 250);
            this.lblProgressMsg.Name = "lblProgressMsg";
            this.lblProgressMsg.Size = new System.Drawing.Size(112, 13);
            this.lblProgressMsg.TabIndex = 7;
            this.lblProgressMsg.Text = "Removal in progress...";
            this.lblProgressMsg.Visible = false;
            // 
            // progBar
            // 
            this.progBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progBar.Location = new System.Drawing.Point(16, 266);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(716, 12);
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progBar.TabIndex = 8;
            this.progBar.Visible = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Location = new System.Drawing.Point(661, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(709, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // cmdProcess
            // 
            this.cmdProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdProcess.Image = Properties.Resources.OK16;
            this.cmdProcess.Location = new System.Drawing.Point(565, 3);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(90, 25);
            this.cmdProcess.TabIndex = 0;
            this.cmdProcess.Tag = "Save";
            this.cmdProcess.Text = "&Start [F10]";
            this.cmdProcess.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(744, 38);
            this.picHeader.TabIndex = 25;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdProcess);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 337);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(744, 30);
            this.panBottom.TabIndex = 1;
            // 
            // bgwProcess
            // 
            this.bgwProcess.WorkerReportsProgress = true;
            this.bgwProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwProcess_DoWork);
            this.bgwProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwProcess_ProgressChanged);
            this.bgwProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwProcess_RunWorkerCompleted);
            // 
            // OrphanProductRemovalDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 367);
            this.Controls.Add(this.gbEntryForm);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "OrphanProductRemovalDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Orphan Product Removal Dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.GroupBox gbEntryForm;
        private WELMERIO.Controls.Extended.ButtonExtended cmdProcess;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private System.Windows.Forms.Label lblProgressMsg;
        private System.Windows.Forms.ProgressBar progBar;
        private System.Windows.Forms.Label lblFormChangeInfo;
        private System.ComponentModel.BackgroundWorker bgwProcess;
        private System.Windows.Forms.Label lblInfo;
    }
}
