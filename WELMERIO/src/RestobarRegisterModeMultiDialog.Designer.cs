namespace WELMERIO.Forms
{
    partial class RestobarRegisterModeMultiDialog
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
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdShowCrystalReport = new WELMERIO.Controls.Extended.ButtonExtended();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.cmbServicePlace = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpFrom = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.dtpTo = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.groupBox1.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(3, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdShowCrystalReport
            // 
            this.cmdShowCrystalReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdShowCrystalReport.Image = global::WELMERIO.Properties.Resources.Preview16;
            this.cmdShowCrystalReport.Location = new System.Drawing.Point(208, 3);
            this.cmdShowCrystalReport.Name = "cmdShowCrystalReport";
            this.cmdShowCrystalReport.Size = new System.Drawing.Size(123, 25);
            this.cmdShowCrystalReport.TabIndex = 0;
            this.cmdShowCrystalReport.Text = "&Show Report [F3]";
            this.cmdShowCrystalReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdShowCrystalReport.UseVisualStyleBackColor = true;
            this.cmdShowCrystalReport.Click += new System.EventHandler(this.cmdShowCrystalReport_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.lblMsg);
            this.groupBox1.Controls.Add(this.cmbServicePlace);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dtpFrom);
            this.groupBox1.Controls.Add(this.dtpTo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(334, 143);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMsg.Location = new System.Drawing.Point(8, 114);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(319, 23);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "Note: ";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbServicePlace
            // 
            this.cmbServicePlace.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbServicePlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServicePlace.FormattingEnabled = true;
            this.cmbServicePlace.Location = new System.Drawing.Point(91, 82);
            this.cmbServicePlace.Name = "cmbServicePlace";
            this.cmbServicePlace.Size = new System.Drawing.Size(223, 21);
            this.cmbServicePlace.TabIndex = 5;
            this.cmbServicePlace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LastFormInputControl_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Service &Place";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(91, 16);
            this.dtpFrom.MaxDate = new System.DateTime(2020, 3, 31, 0, 0, 0, 0);
            this.dtpFrom.MinDate = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.dtpFrom.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(95, 20);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.Value = new System.DateTime(2011, 4, 30, 0, 0, 0, 0);
            this.dtpFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControlsEnterKeyDownHandler_KeyDown);
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(91, 52);
            this.dtpTo.MaxDate = new System.DateTime(2020, 3, 31, 0, 0, 0, 0);
            this.dtpTo.MinDate = new System.DateTime(2011, 4, 1, 0, 0, 0, 0);
            this.dtpTo.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(95, 20);
            this.dtpTo.TabIndex = 3;
            this.dtpTo.Value = new System.DateTime(2011, 4, 30, 0, 0, 0, 0);
            this.dtpTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControlsEnterKeyDownHandler_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "&To";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&From";
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdShowCrystalReport);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 181);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(334, 30);
            this.panBottom.TabIndex = 1;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Report32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(299, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 0;
            this.pbLogo.Resize += new System.EventHandler(this.pbLogo_Resize);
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
            this.picHeader.Size = new System.Drawing.Size(334, 38);
            this.picHeader.TabIndex = 2;
            // 
            // RestobarRegisterModeMultiDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 211);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.picHeader);
            this.Controls.Add(this.panBottom);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(350, 250);
            this.Name = "RestobarRegisterModeMultiDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Restobar Register";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdShowCrystalReport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpFrom;
        private WELMERIO.Controls.Extended.DateTimePickerExtended dtpTo;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbServicePlace;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblMsg;
    }
}
