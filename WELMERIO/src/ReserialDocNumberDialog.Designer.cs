namespace WELMERIO.Forms
{
    partial class ReserialDocNumberDialog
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
            this.cmdGetDocNo = new WELMERIO.Controls.Extended.ButtonExtended();
            this.dtpEffectFrom = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.label2 = new System.Windows.Forms.Label();
            this.lblProgressMsg = new System.Windows.Forms.Label();
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.lblRefNoUpdateNote = new System.Windows.Forms.Label();
            this.chkUpdateRerenceNo = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.lblStartDocShowNo = new System.Windows.Forms.Label();
            this.numFirstShowDocNo = new WELMERIO.Controls.Extended.NumberBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdProcess = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.bgwRenumberDoc = new System.ComponentModel.BackgroundWorker();
            this.lblFormChangeInfo = new System.Windows.Forms.Label();
            this.gbEntryForm.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.lblFormChangeInfo);
            this.gbEntryForm.Controls.Add(this.cmdGetDocNo);
            this.gbEntryForm.Controls.Add(this.dtpEffectFrom);
            this.gbEntryForm.Controls.Add(this.label2);
            this.gbEntryForm.Controls.Add(this.lblProgressMsg);
            this.gbEntryForm.Controls.Add(this.progBar);
            this.gbEntryForm.Controls.Add(this.lblRefNoUpdateNote);
            this.gbEntryForm.Controls.Add(this.chkUpdateRerenceNo);
            this.gbEntryForm.Controls.Add(this.lblStartDocShowNo);
            this.gbEntryForm.Controls.Add(this.numFirstShowDocNo);
            this.gbEntryForm.Controls.Add(this.label1);
            this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEntryForm.Location = new System.Drawing.Point(0, 38);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(744, 299);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // cmdGetDocNo
            // 
            this.cmdGetDocNo.Location = new System.Drawing.Point(106, 92);
            this.cmdGetDocNo.Name = "cmdGetDocNo";
            this.cmdGetDocNo.Size = new System.Drawing.Size(65, 23);
            this.cmdGetDocNo.TabIndex = 4;
            this.cmdGetDocNo.Text = "Generate";
            this.cmdGetDocNo.UseVisualStyleBackColor = true;
            this.cmdGetDocNo.Click += new System.EventHandler(this.cmdGetDocNo_Click);
            // 
            // dtpEffectFrom
            // 
            this.dtpEffectFrom.Location = new System.Drawing.Point(18, 44);
            this.dtpEffectFrom.MinimumSize = new System.Drawing.Size(82, 20);
            this.dtpEffectFrom.Name = "dtpEffectFrom";
            this.dtpEffectFrom.Size = new System.Drawing.Size(82, 20);
            this.dtpEffectFrom.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Document Reserial Effects from";
            // 
            // lblProgressMsg
            // 
            this.lblProgressMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProgressMsg.AutoSize = true;
            this.lblProgressMsg.Location = new System.Drawing.Point(13, 250);
            this.lblProgressMsg.Name = "lblProgressMsg";
            this.lblProgressMsg.Size = new System.Drawing.Size(108, 13);
            this.lblProgressMsg.TabIndex = 7;
            this.lblProgressMsg.Text = "Reserial in progress...";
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
            // lblRefNoUpdateNote
            // 
            this.lblRefNoUpdateNote.AutoSize = true;
            this.lblRefNoUpdateNote.ForeColor = System.Drawing.Color.DimGray;
            this.lblRefNoUpdateNote.Location = new System.Drawing.Point(34, 147);
            this.lblRefNoUpdateNote.Name = "lblRefNoUpdateNote";
            this.lblRefNoUpdateNote.Size = new System.Drawing.Size(346, 13);
            this.lblRefNoUpdateNote.TabIndex = 6;
            this.lblRefNoUpdateNote.Text = "(Reference No. could be updated only if existing reference No. is empty)";
            this.lblRefNoUpdateNote.Visible = false;
            // 
            // chkUpdateRerenceNo
            // 
            this.chkUpdateRerenceNo.AutoSize = true;
            this.chkUpdateRerenceNo.Checked = true;
            this.chkUpdateRerenceNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateRerenceNo.Location = new System.Drawing.Point(18, 129);
            this.chkUpdateRerenceNo.Name = "chkUpdateRerenceNo";
            this.chkUpdateRerenceNo.Size = new System.Drawing.Size(241, 17);
            this.chkUpdateRerenceNo.TabIndex = 6;
            this.chkUpdateRerenceNo.Text = "Update Reference No.  with current Doc. No.";
            this.chkUpdateRerenceNo.UseVisualStyleBackColor = true;
            this.chkUpdateRerenceNo.Visible = false;
            // 
            // lblStartDocShowNo
            // 
            this.lblStartDocShowNo.AutoSize = true;
            this.lblStartDocShowNo.Location = new System.Drawing.Point(180, 96);
            this.lblStartDocShowNo.Name = "lblStartDocShowNo";
            this.lblStartDocShowNo.Size = new System.Drawing.Size(109, 13);
            this.lblStartDocShowNo.TabIndex = 5;
            this.lblStartDocShowNo.Text = "As per data, ..............";
            // 
            // numFirstShowDocNo
            // 
            this.numFirstShowDocNo.DefaultValueOnLeaveEmpty = "1";
            this.numFirstShowDocNo.Location = new System.Drawing.Point(18, 93);
            this.numFirstShowDocNo.Name = "numFirstShowDocNo";
            this.numFirstShowDocNo.Size = new System.Drawing.Size(82, 20);
            this.numFirstShowDocNo.TabIndex = 3;
            this.numFirstShowDocNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(171, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "First Doc. No. starting effect period";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Location = new System.Drawing.Point(661, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Close";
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
            this.cmdProcess.Image = global::WELMERIO.Properties.Resources.OK16;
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
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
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
            // bgwRenumberDoc
            // 
            this.bgwRenumberDoc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwRenumberDoc_DoWork);
            this.bgwRenumberDoc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwRenumberDoc_RunWorkerCompleted);
            // 
            // lblFormChangeInfo
            // 
            this.lblFormChangeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFormChangeInfo.AutoSize = true;
            this.lblFormChangeInfo.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblFormChangeInfo.Image = global::WELMERIO.Properties.Resources.Warning16;
            this.lblFormChangeInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFormChangeInfo.Location = new System.Drawing.Point(15, 219);
            this.lblFormChangeInfo.Name = "lblFormChangeInfo";
            this.lblFormChangeInfo.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblFormChangeInfo.Size = new System.Drawing.Size(460, 19);
            this.lblFormChangeInfo.TabIndex = 9;
            this.lblFormChangeInfo.Text = "       Reserial Document number is a critical process you should assure backup before continuing";
            this.lblFormChangeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFormChangeInfo.Visible = false;
            // 
            // ReserialDocNumberDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 367);
            this.Controls.Add(this.gbEntryForm);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "ReserialDocNumberDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Reserial Document Number Dialog";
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
        private System.Windows.Forms.Label lblStartDocShowNo;
        private WELMERIO.Controls.Extended.NumberBox numFirstShowDocNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRefNoUpdateNote;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkUpdateRerenceNo;
        private System.Windows.Forms.Label lblProgressMsg;
        private System.Windows.Forms.ProgressBar progBar;
        private System.ComponentModel.BackgroundWorker bgwRenumberDoc;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpEffectFrom;
        private System.Windows.Forms.Label label2;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGetDocNo;
        private System.Windows.Forms.Label lblFormChangeInfo;
    }
}
