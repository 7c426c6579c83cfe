namespace Activator {
    partial class NodeLicenseRequest {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeLicenseRequest));
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.panBottom = new System.Windows.Forms.Panel();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdRequest = new System.Windows.Forms.Button();
            this.tabMiddle = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tpCollectData = new System.Windows.Forms.TabPage();
            this.tlpCustomerInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblCapNodeName = new System.Windows.Forms.Label();
            this.txtNodeName = new System.Windows.Forms.TextBox();
            this.lblCapSystemUserName = new System.Windows.Forms.Label();
            this.lblCapReqMsg = new System.Windows.Forms.Label();
            this.txtSystemUserName = new System.Windows.Forms.TextBox();
            this.txtRequestMsg = new System.Windows.Forms.TextBox();
            this.tpFinish = new System.Windows.Forms.TabPage();
            this.dgvResult = new WELMERIO.Controls.Extended.RDataGridView();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mnuCtx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtxSaveText = new System.Windows.Forms.ToolStripMenuItem();
            this.panProgress = new System.Windows.Forms.Panel();
            this.lblProductIDGenMsg = new System.Windows.Forms.Label();
            this.progBarGenProductID = new System.Windows.Forms.ProgressBar();
            this.lblServerCaption = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.bgwConnectionInit = new System.ComponentModel.BackgroundWorker();
            this.bgwRequestLicense = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tlpBase.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tabMiddle.SuspendLayout();
            this.tpCollectData.SuspendLayout();
            this.tlpCustomerInfo.SuspendLayout();
            this.tpFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.mnuCtx.SuspendLayout();
            this.panProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.AutoSize = true;
            this.tlpBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.panBottom, 0, 1);
            this.tlpBase.Controls.Add(this.tabMiddle, 0, 0);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 44);
            this.tlpBase.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.Size = new System.Drawing.Size(622, 395);
            this.tlpBase.TabIndex = 30;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Controls.Add(this.cmdRequest);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(0, 359);
            this.panBottom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(622, 36);
            this.panBottom.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(7, 5);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 26);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdRequest
            // 
            this.cmdRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRequest.Location = new System.Drawing.Point(529, 5);
            this.cmdRequest.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdRequest.Name = "cmdRequest";
            this.cmdRequest.Size = new System.Drawing.Size(83, 26);
            this.cmdRequest.TabIndex = 0;
            this.cmdRequest.Text = "&Request";
            this.cmdRequest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdRequest.UseVisualStyleBackColor = true;
            this.cmdRequest.Click += new System.EventHandler(this.cmdRequest_Click);
            // 
            // tabMiddle
            // 
            this.tabMiddle.Controls.Add(this.tpCollectData);
            this.tabMiddle.Controls.Add(this.tpFinish);
            this.tabMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMiddle.Location = new System.Drawing.Point(3, 3);
            this.tabMiddle.Name = "tabMiddle";
            this.tabMiddle.SelectedIndex = 0;
            this.tabMiddle.Size = new System.Drawing.Size(616, 353);
            this.tabMiddle.TabIndex = 0;
            // 
            // tpCollectData
            // 
            this.tpCollectData.Controls.Add(this.tlpCustomerInfo);
            this.tpCollectData.Location = new System.Drawing.Point(4, 25);
            this.tpCollectData.Name = "tpCollectData";
            this.tpCollectData.Padding = new System.Windows.Forms.Padding(3);
            this.tpCollectData.Size = new System.Drawing.Size(608, 324);
            this.tpCollectData.TabIndex = 0;
            // 
            // tlpCustomerInfo
            // 
            this.tlpCustomerInfo.AutoSize = true;
            this.tlpCustomerInfo.ColumnCount = 2;
            this.tlpCustomerInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCustomerInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCustomerInfo.Controls.Add(this.lblCapNodeName, 0, 1);
            this.tlpCustomerInfo.Controls.Add(this.txtNodeName, 1, 1);
            this.tlpCustomerInfo.Controls.Add(this.lblCapSystemUserName, 0, 0);
            this.tlpCustomerInfo.Controls.Add(this.lblCapReqMsg, 0, 2);
            this.tlpCustomerInfo.Controls.Add(this.txtSystemUserName, 1, 0);
            this.tlpCustomerInfo.Controls.Add(this.txtRequestMsg, 1, 2);
            this.tlpCustomerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCustomerInfo.Location = new System.Drawing.Point(3, 3);
            this.tlpCustomerInfo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tlpCustomerInfo.Name = "tlpCustomerInfo";
            this.tlpCustomerInfo.RowCount = 4;
            this.tlpCustomerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCustomerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCustomerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCustomerInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCustomerInfo.Size = new System.Drawing.Size(602, 318);
            this.tlpCustomerInfo.TabIndex = 0;
            // 
            // lblCapNodeName
            // 
            this.lblCapNodeName.AutoSize = true;
            this.lblCapNodeName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapNodeName.Location = new System.Drawing.Point(4, 30);
            this.lblCapNodeName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapNodeName.Name = "lblCapNodeName";
            this.lblCapNodeName.Size = new System.Drawing.Size(119, 30);
            this.lblCapNodeName.TabIndex = 3;
            this.lblCapNodeName.Text = "Node Name";
            this.lblCapNodeName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNodeName
            // 
            this.txtNodeName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNodeName.Location = new System.Drawing.Point(131, 34);
            this.txtNodeName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtNodeName.MaxLength = 60;
            this.txtNodeName.Name = "txtNodeName";
            this.txtNodeName.ReadOnly = true;
            this.txtNodeName.Size = new System.Drawing.Size(467, 22);
            this.txtNodeName.TabIndex = 4;
            this.txtNodeName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControlMoveFocusNext);
            this.txtNodeName.Leave += new System.EventHandler(this.TextTrimOnLeave);
            // 
            // lblCapSystemUserName
            // 
            this.lblCapSystemUserName.AutoSize = true;
            this.lblCapSystemUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapSystemUserName.Location = new System.Drawing.Point(4, 0);
            this.lblCapSystemUserName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapSystemUserName.Name = "lblCapSystemUserName";
            this.lblCapSystemUserName.Size = new System.Drawing.Size(119, 30);
            this.lblCapSystemUserName.TabIndex = 0;
            this.lblCapSystemUserName.Text = "User Name";
            this.lblCapSystemUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCapReqMsg
            // 
            this.lblCapReqMsg.AutoSize = true;
            this.lblCapReqMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapReqMsg.Location = new System.Drawing.Point(4, 60);
            this.lblCapReqMsg.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCapReqMsg.Name = "lblCapReqMsg";
            this.lblCapReqMsg.Size = new System.Drawing.Size(119, 125);
            this.lblCapReqMsg.TabIndex = 5;
            this.lblCapReqMsg.Text = "Request Message";
            this.lblCapReqMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSystemUserName
            // 
            this.txtSystemUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSystemUserName.Location = new System.Drawing.Point(131, 4);
            this.txtSystemUserName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtSystemUserName.MaxLength = 60;
            this.txtSystemUserName.Name = "txtSystemUserName";
            this.txtSystemUserName.ReadOnly = true;
            this.txtSystemUserName.Size = new System.Drawing.Size(467, 22);
            this.txtSystemUserName.TabIndex = 1;
            this.txtSystemUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControlMoveFocusNext);
            this.txtSystemUserName.Leave += new System.EventHandler(this.TextTrimOnLeave);
            // 
            // txtRequestMsg
            // 
            this.txtRequestMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRequestMsg.Location = new System.Drawing.Point(131, 64);
            this.txtRequestMsg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtRequestMsg.MaxLength = 255;
            this.txtRequestMsg.Multiline = true;
            this.txtRequestMsg.Name = "txtRequestMsg";
            this.txtRequestMsg.Size = new System.Drawing.Size(467, 117);
            this.txtRequestMsg.TabIndex = 6;
            this.txtRequestMsg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRequestMsg_KeyDown);
            this.txtRequestMsg.Leave += new System.EventHandler(this.TextTrimOnLeave);
            // 
            // tpFinish
            // 
            this.tpFinish.Controls.Add(this.dgvResult);
            this.tpFinish.Location = new System.Drawing.Point(4, 25);
            this.tpFinish.Name = "tpFinish";
            this.tpFinish.Padding = new System.Windows.Forms.Padding(3);
            this.tpFinish.Size = new System.Drawing.Size(608, 324);
            this.tpFinish.TabIndex = 2;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvResult.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvResult.ColumnHeadersVisible = false;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colValue});
            this.dgvResult.ContextMenuStrip = this.mnuCtx;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.GridColor = System.Drawing.SystemColors.Window;
            this.dgvResult.Location = new System.Drawing.Point(3, 3);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvResult.Size = new System.Drawing.Size(602, 318);
            this.dgvResult.StandardTab = true;
            this.dgvResult.TabIndex = 3;
            this.dgvResult.SelectionChanged += new System.EventHandler(this.dgvResult_SelectionChanged);
            // 
            // colIcon
            // 
            this.colIcon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = "System.Drawing.Bitmap";
            this.colIcon.DefaultCellStyle = dataGridViewCellStyle2;
            this.colIcon.HeaderText = "";
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Width = 5;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "";
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mnuCtx
            // 
            this.mnuCtx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtxSaveText});
            this.mnuCtx.Name = "mnuCtx";
            this.mnuCtx.Size = new System.Drawing.Size(123, 26);
            // 
            // mnuCtxSaveText
            // 
            this.mnuCtxSaveText.Name = "mnuCtxSaveText";
            this.mnuCtxSaveText.Size = new System.Drawing.Size(122, 22);
            this.mnuCtxSaveText.Text = "Save Text";
            this.mnuCtxSaveText.Click += new System.EventHandler(this.mnuCtxSaveText_Click);
            // 
            // panProgress
            // 
            this.panProgress.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.panProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panProgress.Controls.Add(this.lblProductIDGenMsg);
            this.panProgress.Controls.Add(this.progBarGenProductID);
            this.panProgress.Location = new System.Drawing.Point(184, 182);
            this.panProgress.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.panProgress.Name = "panProgress";
            this.panProgress.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.panProgress.Size = new System.Drawing.Size(269, 54);
            this.panProgress.TabIndex = 22;
            this.panProgress.Visible = false;
            // 
            // lblProductIDGenMsg
            // 
            this.lblProductIDGenMsg.AutoSize = true;
            this.lblProductIDGenMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProductIDGenMsg.Location = new System.Drawing.Point(6, 6);
            this.lblProductIDGenMsg.Name = "lblProductIDGenMsg";
            this.lblProductIDGenMsg.Size = new System.Drawing.Size(90, 16);
            this.lblProductIDGenMsg.TabIndex = 0;
            this.lblProductIDGenMsg.Text = "Please Wait...";
            // 
            // progBarGenProductID
            // 
            this.progBarGenProductID.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progBarGenProductID.Location = new System.Drawing.Point(6, 23);
            this.progBarGenProductID.Name = "progBarGenProductID";
            this.progBarGenProductID.Size = new System.Drawing.Size(255, 23);
            this.progBarGenProductID.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progBarGenProductID.TabIndex = 1;
            // 
            // lblServerCaption
            // 
            this.lblServerCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerCaption.AutoSize = true;
            this.lblServerCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblServerCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerCaption.ForeColor = System.Drawing.Color.Gold;
            this.lblServerCaption.Location = new System.Drawing.Point(571, 5);
            this.lblServerCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblServerCaption.Name = "lblServerCaption";
            this.lblServerCaption.Size = new System.Drawing.Size(44, 13);
            this.lblServerCaption.TabIndex = 34;
            this.lblServerCaption.Text = "Server";
            // 
            // lblServerName
            // 
            this.lblServerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerName.BackColor = System.Drawing.Color.Transparent;
            this.lblServerName.ForeColor = System.Drawing.Color.White;
            this.lblServerName.Location = new System.Drawing.Point(359, 23);
            this.lblServerName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(256, 16);
            this.lblServerName.TabIndex = 33;
            this.lblServerName.Text = "Initializing...";
            this.lblServerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(17, 14);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(285, 13);
            this.lblMessage.TabIndex = 32;
            this.lblMessage.Tag = "Unknown";
            this.lblMessage.Text = "Please provide the following information carefully";
            // 
            // picHeader
            // 
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Image = global::Activator.Properties.Resources.DialogHeader;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(622, 44);
            this.picHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHeader.TabIndex = 31;
            this.picHeader.TabStop = false;
            // 
            // bgwConnectionInit
            // 
            this.bgwConnectionInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwConnectionInit_DoWork);
            this.bgwConnectionInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwConnectionInit_RunWorkerCompleted);
            // 
            // bgwRequestLicense
            // 
            this.bgwRequestLicense.WorkerReportsProgress = true;
            this.bgwRequestLicense.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwRequestLicense_DoWork);
            this.bgwRequestLicense.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwRequestLicense_ProgressChanged);
            this.bgwRequestLicense.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwRequestLicense_RunWorkerCompleted);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "txt";
            this.saveFileDialog.FileName = "WELMERIO Activation Result";
            this.saveFileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            this.saveFileDialog.Title = "Save Activation Result";
            // 
            // NodeLicenseRequest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(622, 439);
            this.Controls.Add(this.panProgress);
            this.Controls.Add(this.tlpBase);
            this.Controls.Add(this.lblServerCaption);
            this.Controls.Add(this.lblServerName);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picHeader);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NodeLicenseRequest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WELMERIO Node License Request";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.tlpBase.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.tabMiddle.ResumeLayout(false);
            this.tpCollectData.ResumeLayout(false);
            this.tpCollectData.PerformLayout();
            this.tlpCustomerInfo.ResumeLayout(false);
            this.tlpCustomerInfo.PerformLayout();
            this.tpFinish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.mnuCtx.ResumeLayout(false);
            this.panProgress.ResumeLayout(false);
            this.panProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Button cmdRequest;
        private System.Windows.Forms.Label lblServerCaption;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox picHeader;
        private System.Windows.Forms.TableLayoutPanel tlpCustomerInfo;
        private System.Windows.Forms.Label lblCapSystemUserName;
        private System.Windows.Forms.Label lblCapReqMsg;
        private System.Windows.Forms.TextBox txtSystemUserName;
        private System.Windows.Forms.TextBox txtRequestMsg;
        private System.Windows.Forms.Label lblCapNodeName;
        private System.Windows.Forms.TextBox txtNodeName;
        private System.Windows.Forms.Button cmdCancel;
        private WELMERIO.Controls.Extended.TabControlExtended tabMiddle;
        private System.Windows.Forms.TabPage tpCollectData;
        private System.Windows.Forms.TabPage tpFinish;
        private System.Windows.Forms.Panel panProgress;
        private System.Windows.Forms.Label lblProductIDGenMsg;
        private System.Windows.Forms.ProgressBar progBarGenProductID;
        internal WELMERIO.Controls.Extended.RDataGridView dgvResult;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.ComponentModel.BackgroundWorker bgwConnectionInit;
        private System.ComponentModel.BackgroundWorker bgwRequestLicense;
        private System.Windows.Forms.ContextMenuStrip mnuCtx;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxSaveText;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
