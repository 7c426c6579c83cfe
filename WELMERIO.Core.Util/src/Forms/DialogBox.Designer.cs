namespace WELMERIO.Core.Util.Forms
{
    partial class DialogBox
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
            this.tlpBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lnkShowDetails = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.lblDetails = new System.Windows.Forms.Label();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended();
            this.tlpBottons = new WELMERIO.Controls.Extended.TableLayoutPanelExtended();
            this.lnkAutoClose = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.bgwAutoClose = new System.ComponentModel.BackgroundWorker();
            this.panLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpBase.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpBottons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.AutoSize = true;
            this.tlpBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpBase.ColumnCount = 2;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBase.Controls.Add(this.panLogo, 0, 0);
            this.tlpBase.Controls.Add(this.lblMessage, 1, 0);
            this.tlpBase.Controls.Add(this.lnkShowDetails, 1, 1);
            this.tlpBase.Controls.Add(this.lblDetails, 1, 2);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(6, 6);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 3;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.Size = new System.Drawing.Size(287, 78);
            this.tlpBase.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(41, 10);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.lblMessage.MaximumSize = new System.Drawing.Size(600, 450);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(50, 13);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Message";
            // 
            // lnkShowDetails
            // 
            this.lnkShowDetails.ActiveLinkColor = System.Drawing.Color.Maroon;
            this.lnkShowDetails.AutoSize = true;
            this.lnkShowDetails.LinkColor = System.Drawing.Color.DimGray;
            this.lnkShowDetails.Location = new System.Drawing.Point(41, 41);
            this.lnkShowDetails.Margin = new System.Windows.Forms.Padding(3);
            this.lnkShowDetails.Name = "lnkShowDetails";
            this.lnkShowDetails.Size = new System.Drawing.Size(69, 13);
            this.lnkShowDetails.TabIndex = 1;
            this.lnkShowDetails.TabStop = true;
            this.lnkShowDetails.Text = "Show Details";
            this.lnkShowDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowDetails_LinkClicked);
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetails.Location = new System.Drawing.Point(41, 57);
            this.lblDetails.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDetails.MaximumSize = new System.Drawing.Size(600, 450);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblDetails.Size = new System.Drawing.Size(243, 18);
            this.lblDetails.TabIndex = 2;
            this.lblDetails.Text = "Error Details";
            this.lblDetails.Visible = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(128, 6);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panBottom.Controls.Add(this.tlpBottons);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(6, 84);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(287, 34);
            this.panBottom.TabIndex = 1;
            // 
            // tlpBottons
            // 
            this.tlpBottons.ColumnCount = 4;
            this.tlpBottons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottons.Controls.Add(this.lnkAutoClose, 0, 0);
            this.tlpBottons.Controls.Add(this.cmdCancel, 3, 0);
            this.tlpBottons.Controls.Add(this.cmdOK, 2, 0);
            this.tlpBottons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottons.Location = new System.Drawing.Point(0, 0);
            this.tlpBottons.Name = "tlpBottons";
            this.tlpBottons.RowCount = 1;
            this.tlpBottons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottons.Size = new System.Drawing.Size(287, 34);
            this.tlpBottons.TabIndex = 0;
            // 
            // lnkAutoClose
            // 
            this.lnkAutoClose.ActiveLinkColor = System.Drawing.Color.Maroon;
            this.lnkAutoClose.AutoSize = true;
            this.lnkAutoClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkAutoClose.LinkColor = System.Drawing.Color.DimGray;
            this.lnkAutoClose.Location = new System.Drawing.Point(3, 0);
            this.lnkAutoClose.Name = "lnkAutoClose";
            this.lnkAutoClose.Size = new System.Drawing.Size(105, 34);
            this.lnkAutoClose.TabIndex = 2;
            this.lnkAutoClose.TabStop = true;
            this.lnkAutoClose.Text = "Auto accept in 0 sec";
            this.lnkAutoClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkAutoClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAutoClose_LinkClicked);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(209, 6);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Visible = false;
            // 
            // bgwAutoClose
            // 
            this.bgwAutoClose.WorkerReportsProgress = true;
            this.bgwAutoClose.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAutoClose_DoWork);
            this.bgwAutoClose.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwAutoClose_ProgressChanged);
            this.bgwAutoClose.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwAutoClose_RunWorkerCompleted);
            // 
            // panLogo
            // 
            this.panLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panLogo.Location = new System.Drawing.Point(3, 3);
            this.panLogo.Name = "panLogo";
            this.panLogo.Size = new System.Drawing.Size(32, 32);
            this.panLogo.TabIndex = 3;
            // 
            // DialogBox
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(299, 124);
            this.Controls.Add(this.tlpBase);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(315, 100);
            this.Name = "DialogBox";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WELMERIO";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.tlpBottons.ResumeLayout(false);
            this.tlpBottons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBase;
        private System.Windows.Forms.Label lblMessage;
        private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkShowDetails;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private System.Windows.Forms.Label lblDetails;
        private System.ComponentModel.BackgroundWorker bgwAutoClose;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkAutoClose;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottons;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.PanelExtended panLogo;
    }
}
