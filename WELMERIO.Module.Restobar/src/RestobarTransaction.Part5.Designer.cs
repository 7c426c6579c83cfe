namespace WELMERIO.Module.Restobar
{
    partial class RestobarTransaction
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Settlement bill details, the KBOT details and recent bills panels with their menus, the
        /// background workers and the title bar; runs between InitializeComponentPart4 and
        /// InitializeComponentPart6.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.lblBillDateValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillDateValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillDateValue.Name = "lblBillDateValue";
            this.lblBillDateValue.TabIndex = 9;
            this.lblBillDateValue.Text = "...";
            this.lblBillDateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblServiceAtValue
            // 
            this.lblServiceAtValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblServiceAtValue.AutoSize = true;
            this.lblServiceAtValue.BackColor = System.Drawing.Color.Transparent;
            this.lblServiceAtValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblServiceAtValue.Name = "lblServiceAtValue";
            this.lblServiceAtValue.TabIndex = 11;
            this.lblServiceAtValue.Text = "...";
            this.lblServiceAtValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillTableValue
            // 
            this.lblBillTableValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillTableValue.AutoSize = true;
            this.lblBillTableValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillTableValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillTableValue.Name = "lblBillTableValue";
            this.lblBillTableValue.TabIndex = 13;
            this.lblBillTableValue.Text = "...";
            this.lblBillTableValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillIDCap
            // 
            this.lblBillIDCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillIDCap.AutoSize = true;
            this.lblBillIDCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillIDCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillIDCap.Name = "lblBillIDCap";
            this.lblBillIDCap.TabIndex = 16;
            this.lblBillIDCap.Text = "Bill ID";
            this.lblBillIDCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillIDValue
            // 
            this.lblBillIDValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillIDValue.AutoSize = true;
            this.lblBillIDValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillIDValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillIDValue.Name = "lblBillIDValue";
            this.lblBillIDValue.TabIndex = 17;
            this.lblBillIDValue.Tag = "0";
            this.lblBillIDValue.Text = "...";
            this.lblBillIDValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillUserCap
            // 
            this.lblBillUserCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillUserCap.AutoSize = true;
            this.lblBillUserCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillUserCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillUserCap.Name = "lblBillUserCap";
            this.lblBillUserCap.TabIndex = 18;
            this.lblBillUserCap.Text = "User";
            this.lblBillUserCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillUserValue
            // 
            this.lblBillUserValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillUserValue.AutoSize = true;
            this.lblBillUserValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillUserValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillUserValue.Name = "lblBillUserValue";
            this.lblBillUserValue.TabIndex = 19;
            this.lblBillUserValue.Text = "...";
            this.lblBillUserValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillWaiterValue
            // 
            this.lblBillWaiterValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillWaiterValue.AutoSize = true;
            this.lblBillWaiterValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillWaiterValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillWaiterValue.Name = "lblBillWaiterValue";
            this.lblBillWaiterValue.TabIndex = 5;
            this.lblBillWaiterValue.Text = "...";
            this.lblBillWaiterValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblServiceAtCap
            // 
            this.lblServiceAtCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblServiceAtCap.AutoSize = true;
            this.lblServiceAtCap.BackColor = System.Drawing.Color.Transparent;
            this.lblServiceAtCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblServiceAtCap.Name = "lblServiceAtCap";
            this.lblServiceAtCap.TabIndex = 10;
            this.lblServiceAtCap.Text = "Service At";
            this.lblServiceAtCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillWaiterCap
            // 
            this.lblBillWaiterCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillWaiterCap.AutoSize = true;
            this.lblBillWaiterCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillWaiterCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillWaiterCap.Name = "lblBillWaiterCap";
            this.lblBillWaiterCap.TabIndex = 4;
            this.lblBillWaiterCap.Text = "Waiter";
            this.lblBillWaiterCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillTableCap
            // 
            this.lblBillTableCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillTableCap.AutoSize = true;
            this.lblBillTableCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillTableCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillTableCap.Name = "lblBillTableCap";
            this.lblBillTableCap.TabIndex = 12;
            this.lblBillTableCap.Text = "Table";
            this.lblBillTableCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillTaxValue
            // 
            this.lblBillTaxValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillTaxValue.AutoSize = true;
            this.lblBillTaxValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillTaxValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillTaxValue.Name = "lblBillTaxValue";
            this.lblBillTaxValue.TabIndex = 7;
            this.lblBillTaxValue.Text = "0.00";
            this.lblBillTaxValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillTermValue
            // 
            this.lblBillTermValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillTermValue.AutoSize = true;
            this.lblBillTermValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillTermValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillTermValue.Name = "lblBillTermValue";
            this.lblBillTermValue.TabIndex = 15;
            this.lblBillTermValue.Text = "0.00";
            this.lblBillTermValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillNetValue
            // 
            this.lblBillNetValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillNetValue.AutoSize = true;
            this.lblBillNetValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillNetValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillNetValue.Name = "lblBillNetValue";
            this.lblBillNetValue.TabIndex = 23;
            this.lblBillNetValue.Text = "0.00";
            this.lblBillNetValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillDiscCap
            // 
            this.lblBillDiscCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillDiscCap.AutoSize = true;
            this.lblBillDiscCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillDiscCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillDiscCap.Name = "lblBillDiscCap";
            this.lblBillDiscCap.TabIndex = 20;
            this.lblBillDiscCap.Text = "Discount";
            this.lblBillDiscCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillNetCap
            // 
            this.lblBillNetCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillNetCap.AutoSize = true;
            this.lblBillNetCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillNetCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillNetCap.Name = "lblBillNetCap";
            this.lblBillNetCap.TabIndex = 22;
            this.lblBillNetCap.Text = "Net";
            this.lblBillNetCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillTermCap
            // 
            this.lblBillTermCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillTermCap.AutoSize = true;
            this.lblBillTermCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillTermCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillTermCap.Name = "lblBillTermCap";
            this.lblBillTermCap.TabIndex = 14;
            this.lblBillTermCap.Text = "Term";
            this.lblBillTermCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillDiscValue
            // 
            this.lblBillDiscValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillDiscValue.AutoSize = true;
            this.lblBillDiscValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillDiscValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillDiscValue.Name = "lblBillDiscValue";
            this.lblBillDiscValue.TabIndex = 21;
            this.lblBillDiscValue.Text = "0.00";
            this.lblBillDiscValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gradientTLP6
            // 
            this.gradientTLP6.ColumnCount = 5;
            this.gradientTLP6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTLP6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP6.Controls.Add(this.label2, 0, 0);
            this.gradientTLP6.Controls.Add(this.numBSCashReceived, 1, 0);
            this.gradientTLP6.Controls.Add(this.label3, 3, 0);
            this.gradientTLP6.Controls.Add(this.numBSCashRefund, 4, 0);
            this.gradientTLP6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTLP6.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gradientTLP6.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gradientTLP6.Image = null;
            this.gradientTLP6.ImageLocation = new System.Drawing.Point(4, 4);
            this.gradientTLP6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gradientTLP6.MaximumSize = new System.Drawing.Size(0, 42);
            this.gradientTLP6.Name = "gradientTLP6";
            this.gradientTLP6.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gradientTLP6.RowCount = 1;
            this.gradientTLP6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP6.ShadowOffSet = 3;
            this.gradientTLP6.Size = new System.Drawing.Size(639, 42);
            this.gradientTLP6.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.TabIndex = 0;
            this.label2.Text = "Cash &Received";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.TabIndex = 2;
            this.label3.Text = "Cash Re&fund";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numBSCashReceived
            // 
            this.numBSCashReceived.BackColor = System.Drawing.SystemColors.Window;
            this.numBSCashReceived.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numBSCashReceived.DefaultDecimalPlace = 2;
            this.numBSCashReceived.DefaultValueOnLeaveEmpty = "0.00";
            this.numBSCashReceived.MaxLength = 10;
            this.numBSCashReceived.Name = "numBSCashReceived";
            this.numBSCashReceived.Size = new System.Drawing.Size(94, 20);
            this.numBSCashReceived.TabIndex = 1;
            this.numBSCashReceived.Text = "0.00";
            this.numBSCashReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numBSCashReceived.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numBSCashReceived_KeyDown);
            this.numBSCashReceived.Leave += new System.EventHandler(this.numBSCashReceived_Leave);
            // 
            // numBSCashRefund
            // 
            this.numBSCashRefund.BackColor = System.Drawing.SystemColors.Window;
            this.numBSCashRefund.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numBSCashRefund.DefaultDecimalPlace = 2;
            this.numBSCashRefund.DefaultValueOnLeaveEmpty = "0.00";
            this.numBSCashRefund.MaxLength = 10;
            this.numBSCashRefund.Name = "numBSCashRefund";
            this.numBSCashRefund.ReadOnly = true;
            this.numBSCashRefund.Size = new System.Drawing.Size(94, 20);
            this.numBSCashRefund.TabIndex = 3;
            this.numBSCashRefund.TabStop = false;
            this.numBSCashRefund.Text = "0.00";
            this.numBSCashRefund.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // splitContainerRightMost
            // 
            this.splitContainerRightMost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRightMost.Location = new System.Drawing.Point(0, 0);
            this.splitContainerRightMost.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.splitContainerRightMost.Name = "splitContainerRightMost";
            this.splitContainerRightMost.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRightMost.Panel1.Controls.Add(this.gbKBOTDetailsByTableRef);
            this.splitContainerRightMost.Panel2.Controls.Add(this.gbRecentSaleBills);
            this.splitContainerRightMost.Size = new System.Drawing.Size(153, 546);
            this.splitContainerRightMost.SplitterDistance = 273;
            this.splitContainerRightMost.TabIndex = 0;
            // 
            // gbKBOTDetailsByTableRef
            // 
            this.gbKBOTDetailsByTableRef.Controls.Add(this.dgvKBOTDetails);
            this.gbKBOTDetailsByTableRef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbKBOTDetailsByTableRef.Location = new System.Drawing.Point(0, 0);
            this.gbKBOTDetailsByTableRef.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbKBOTDetailsByTableRef.Name = "gbKBOTDetailsByTableRef";
            this.gbKBOTDetailsByTableRef.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbKBOTDetailsByTableRef.TabIndex = 0;
            this.gbKBOTDetailsByTableRef.TabStop = false;
            this.gbKBOTDetailsByTableRef.Text = "Table/Ref.: KOT Details";
            // 
            // dgvKBOTDetails
            // 
            this.dgvKBOTDetails.AllowUserToAddRows = false;
            this.dgvKBOTDetails.AllowUserToDeleteRows = false;
            this.dgvKBOTDetails.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvKBOTDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.colKBOTDetailsSL,
            this.colKBOTDetailsAmount,
            this.colKBOTDetailsTime,
            this.colKBOTDetailsComp,
            this.colKBOTDetailsWaiter,
            this.colKBOTDetailsID});
            this.dgvKBOTDetails.ContextMenuStrip = this.ctxmnuKBOTDetails;
            this.dgvKBOTDetails.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            this.dgvKBOTDetails.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkGreen;
            this.dgvKBOTDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvKBOTDetails.Location = new System.Drawing.Point(2, 16);
            this.dgvKBOTDetails.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dgvKBOTDetails.MultiSelect = false;
            this.dgvKBOTDetails.Name = "dgvKBOTDetails";
            this.dgvKBOTDetails.ReadOnly = true;
            this.dgvKBOTDetails.RowHeadersVisible = false;
            this.dgvKBOTDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvKBOTDetails.StandardTab = true;
            this.dgvKBOTDetails.TabIndex = 0;
            // 
            // colKBOTDetailsSL
            // 
            this.colKBOTDetailsSL.DataPropertyName = "KOT";
            this.colKBOTDetailsSL.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKBOTDetailsSL.HeaderText = "KOT";
            this.colKBOTDetailsSL.Name = "colKBOTDetailsSL";
            this.colKBOTDetailsSL.ReadOnly = true;
            this.colKBOTDetailsSL.Width = 45;
            // 
            // colKBOTDetailsAmount
            // 
            this.colKBOTDetailsAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colKBOTDetailsAmount.DataPropertyName = "Amount";
            this.colKBOTDetailsAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKBOTDetailsAmount.DefaultCellStyle.Format = "0.00";
            this.colKBOTDetailsAmount.HeaderText = "Amount";
            this.colKBOTDetailsAmount.Name = "colKBOTDetailsAmount";
            this.colKBOTDetailsAmount.ReadOnly = true;
            // 
            // colKBOTDetailsTime
            // 
            this.colKBOTDetailsTime.DataPropertyName = "Time";
            this.colKBOTDetailsTime.DefaultCellStyle.Format = "hh:mm tt";
            this.colKBOTDetailsTime.HeaderText = "Time";
            this.colKBOTDetailsTime.Name = "colKBOTDetailsTime";
            this.colKBOTDetailsTime.ReadOnly = true;
            this.colKBOTDetailsTime.Width = 60;
            // 
            // colKBOTDetailsComp
            // 
            this.colKBOTDetailsComp.DataPropertyName = "Comp.";
            this.colKBOTDetailsComp.HeaderText = "Comp.";
            this.colKBOTDetailsComp.Name = "colKBOTDetailsComp";
            this.colKBOTDetailsComp.ReadOnly = true;
            this.colKBOTDetailsComp.Visible = false;
            this.colKBOTDetailsComp.Width = 45;
            // 
            // colKBOTDetailsWaiter
            // 
            this.colKBOTDetailsWaiter.DataPropertyName = "Waiter";
            this.colKBOTDetailsWaiter.HeaderText = "Waiter";
            this.colKBOTDetailsWaiter.Name = "colKBOTDetailsWaiter";
            this.colKBOTDetailsWaiter.ReadOnly = true;
            this.colKBOTDetailsWaiter.Visible = false;
            this.colKBOTDetailsWaiter.Width = 80;
            // 
            // colKBOTDetailsID
            // 
            this.colKBOTDetailsID.DataPropertyName = "ID";
            this.colKBOTDetailsID.HeaderText = "ID";
            this.colKBOTDetailsID.Name = "colKBOTDetailsID";
            this.colKBOTDetailsID.ReadOnly = true;
            this.colKBOTDetailsID.Visible = false;
            this.colKBOTDetailsID.Width = 40;
            // 
            // ctxmnuKBOTDetails
            // 
            this.ctxmnuKBOTDetails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.tsmiKSPrintKBOT,
            this.tsmiKSEditKBOT,
            this.tsmiKSCancelKBOT,
            this.tsmiTDSep1,
            this.tsmiKSColumnVisibility,
            this.tsmiKExportKBOT});
            this.ctxmnuKBOTDetails.Name = "ctxmnuKBOTDetails";
            this.ctxmnuKBOTDetails.Size = new System.Drawing.Size(165, 120);
            this.ctxmnuKBOTDetails.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuKBOTDetails_Opening);
            // 
            // tsmiKSPrintKBOT
            // 
            this.tsmiKSPrintKBOT.Name = "tsmiKSPrintKBOT";
            this.tsmiKSPrintKBOT.Size = new System.Drawing.Size(164, 22);
            this.tsmiKSPrintKBOT.Text = "Print";
            this.tsmiKSPrintKBOT.Click += new System.EventHandler(this.tsmiKSPrintKBOT_Click);
            // 
            // tsmiKSEditKBOT
            // 
            this.tsmiKSEditKBOT.Name = "tsmiKSEditKBOT";
            this.tsmiKSEditKBOT.Size = new System.Drawing.Size(164, 22);
            this.tsmiKSEditKBOT.Text = "Edit";
            this.tsmiKSEditKBOT.Click += new System.EventHandler(this.tsmiKSEditKBOT_Click);
            // 
            // tsmiKSCancelKBOT
            // 
            this.tsmiKSCancelKBOT.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Delete;
            this.tsmiKSCancelKBOT.Name = "tsmiKSCancelKBOT";
            this.tsmiKSCancelKBOT.Size = new System.Drawing.Size(164, 22);
            this.tsmiKSCancelKBOT.Text = "Cancel";
            this.tsmiKSCancelKBOT.Click += new System.EventHandler(this.tsmiKSCancelKBOT_Click);
            // 
            // tsmiTDSep1
            // 
            this.tsmiTDSep1.Name = "tsmiTDSep1";
            this.tsmiTDSep1.Size = new System.Drawing.Size(161, 6);
            // 
            // tsmiKSColumnVisibility
            // 
            this.tsmiKSColumnVisibility.Name = "tsmiKSColumnVisibility";
            this.tsmiKSColumnVisibility.Size = new System.Drawing.Size(164, 22);
            this.tsmiKSColumnVisibility.Text = "Column Visibility";
            this.tsmiKSColumnVisibility.Click += new System.EventHandler(this.tsmiKSColumnVisibility_Click);
            // 
            // tsmiKExportKBOT
            // 
            this.tsmiKExportKBOT.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Excel;
            this.tsmiKExportKBOT.Name = "tsmiKExportKBOT";
            this.tsmiKExportKBOT.Size = new System.Drawing.Size(164, 22);
            this.tsmiKExportKBOT.Text = "Export";
            this.tsmiKExportKBOT.Click += new System.EventHandler(this.tsmiKExportKBOT_Click);
            // 
            // gbRecentSaleBills
            // 
            this.gbRecentSaleBills.Controls.Add(this.dgvRecentSaleBills);
            this.gbRecentSaleBills.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbRecentSaleBills.Location = new System.Drawing.Point(0, 0);
            this.gbRecentSaleBills.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbRecentSaleBills.Name = "gbRecentSaleBills";
            this.gbRecentSaleBills.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbRecentSaleBills.TabIndex = 1;
            this.gbRecentSaleBills.TabStop = false;
            this.gbRecentSaleBills.Text = "Recent Sale Bills";
            // 
            // dgvRecentSaleBills
            // 
            this.dgvRecentSaleBills.AllowUserToAddRows = false;
            this.dgvRecentSaleBills.AllowUserToDeleteRows = false;
            this.dgvRecentSaleBills.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvRecentSaleBills.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.colRecentBillShowID,
            this.colRecentBillTableRef,
            this.colRecentBillAmount,
            this.colRecentBillAdjusted,
            this.colRecentBillDate,
            this.colRecentBillService,
            this.colRecentBillID});
            this.dgvRecentSaleBills.ContextMenuStrip = this.ctxmnuRecentSaleBills;
            this.dgvRecentSaleBills.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            this.dgvRecentSaleBills.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkGreen;
            this.dgvRecentSaleBills.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecentSaleBills.Location = new System.Drawing.Point(2, 16);
            this.dgvRecentSaleBills.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dgvRecentSaleBills.MultiSelect = false;
            this.dgvRecentSaleBills.Name = "dgvRecentSaleBills";
            this.dgvRecentSaleBills.ReadOnly = true;
            this.dgvRecentSaleBills.RowHeadersVisible = false;
            this.dgvRecentSaleBills.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecentSaleBills.StandardTab = true;
            this.dgvRecentSaleBills.TabIndex = 0;
            // 
            // colRecentBillShowID
            // 
            this.colRecentBillShowID.DataPropertyName = "Bill";
            this.colRecentBillShowID.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colRecentBillShowID.HeaderText = "Bill";
            this.colRecentBillShowID.Name = "colRecentBillShowID";
            this.colRecentBillShowID.ReadOnly = true;
            this.colRecentBillShowID.Width = 50;
            // 
            // colRecentBillTableRef
            // 
            this.colRecentBillTableRef.DataPropertyName = "TableRef";
            this.colRecentBillTableRef.HeaderText = "Table/Room";
            this.colRecentBillTableRef.Name = "colRecentBillTableRef";
            this.colRecentBillTableRef.ReadOnly = true;
            this.colRecentBillTableRef.Visible = false;
            this.colRecentBillTableRef.Width = 60;
            // 
            // colRecentBillAmount
            // 
            this.colRecentBillAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colRecentBillAmount.DataPropertyName = "Amount";
            this.colRecentBillAmount.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colRecentBillAmount.DefaultCellStyle.Format = "0.00";
            this.colRecentBillAmount.HeaderText = "Amount";
            this.colRecentBillAmount.Name = "colRecentBillAmount";
            this.colRecentBillAmount.ReadOnly = true;
            // 
            // colRecentBillAdjusted
            // 
            this.colRecentBillAdjusted.DataPropertyName = "Adjusted";
            this.colRecentBillAdjusted.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colRecentBillAdjusted.DefaultCellStyle.Format = "0.00";
            this.colRecentBillAdjusted.HeaderText = "Adjusted";
            this.colRecentBillAdjusted.Name = "colRecentBillAdjusted";
            this.colRecentBillAdjusted.ReadOnly = true;
            this.colRecentBillAdjusted.Visible = false;
            this.colRecentBillAdjusted.Width = 60;
            // 
            // colRecentBillDate
            // 
            this.colRecentBillDate.DataPropertyName = "Date";
            this.colRecentBillDate.DefaultCellStyle.Format = "dd/MM/yy";
            this.colRecentBillDate.HeaderText = "Date";
            this.colRecentBillDate.Name = "colRecentBillDate";
            this.colRecentBillDate.ReadOnly = true;
            this.colRecentBillDate.Visible = false;
            this.colRecentBillDate.Width = 60;
            // 
            // colRecentBillService
            // 
            this.colRecentBillService.DataPropertyName = "Service";
            this.colRecentBillService.HeaderText = "Service";
            this.colRecentBillService.Name = "colRecentBillService";
            this.colRecentBillService.ReadOnly = true;
            this.colRecentBillService.Visible = false;
            this.colRecentBillService.Width = 60;
            // 
            // colRecentBillID
            // 
            this.colRecentBillID.DataPropertyName = "ID";
            this.colRecentBillID.HeaderText = "ID";
            this.colRecentBillID.Name = "colRecentBillID";
            this.colRecentBillID.ReadOnly = true;
            this.colRecentBillID.Visible = false;
            this.colRecentBillID.Width = 40;
            // 
            // ctxmnuRecentSaleBills
            // 
            this.ctxmnuRecentSaleBills.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.tsmiRSBRefresh,
            this.tsmiRSBColumnVisibility,
            this.tsmiRSBExport,
            this.tssRSBSaleBill,
            this.tsmiRSBShowSaleDoc,
            this.tsmiRSBPrintSaleBill,
            this.tssRSBTranSec,
            this.tsmiRSBReceivePaymentAgainstBill,
            this.tsmiRSBBillSettlement});
            this.ctxmnuRecentSaleBills.Name = "ctxmnuRecentSaleBills";
            this.ctxmnuRecentSaleBills.Size = new System.Drawing.Size(230, 170);
            this.ctxmnuRecentSaleBills.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuRecentSaleBills_Opening);
            // 
            // tsmiRSBRefresh
            // 
            this.tsmiRSBRefresh.Name = "tsmiRSBRefresh";
            this.tsmiRSBRefresh.Size = new System.Drawing.Size(164, 22);
            this.tsmiRSBRefresh.Text = "Refresh";
            this.tsmiRSBRefresh.Click += new System.EventHandler(this.tsmiRSBRefresh_Click);
            // 
            // tsmiRSBColumnVisibility
            // 
            this.tsmiRSBColumnVisibility.Name = "tsmiRSBColumnVisibility";
            this.tsmiRSBColumnVisibility.Size = new System.Drawing.Size(164, 22);
            this.tsmiRSBColumnVisibility.Text = "Column Visibility";
            this.tsmiRSBColumnVisibility.Click += new System.EventHandler(this.tsmiRSBColumnVisibility_Click);
            // 
            // tsmiRSBExport
            // 
            this.tsmiRSBExport.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Excel;
            this.tsmiRSBExport.Name = "tsmiRSBExport";
            this.tsmiRSBExport.Size = new System.Drawing.Size(164, 22);
            this.tsmiRSBExport.Text = "Export";
            this.tsmiRSBExport.Click += new System.EventHandler(this.tsmiRSBExport_Click);
            // 
            // tssRSBSaleBill
            // 
            this.tssRSBSaleBill.Name = "tssRSBSaleBill";
            this.tssRSBSaleBill.Size = new System.Drawing.Size(161, 6);
            // 
            // tsmiRSBShowSaleDoc
            // 
            this.tsmiRSBShowSaleDoc.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Info;
            this.tsmiRSBShowSaleDoc.Name = "tsmiRSBShowSaleDoc";
            this.tsmiRSBShowSaleDoc.Size = new System.Drawing.Size(164, 22);
            this.tsmiRSBShowSaleDoc.Text = "Show Sale Bill";
            this.tsmiRSBShowSaleDoc.Click += new System.EventHandler(this.tsmiRSBShowSaleDoc_Click);
            // 
            // tsmiRSBPrintSaleBill
            // 
            this.tsmiRSBPrintSaleBill.Image = global::WELMERIO.Module.Restobar.Properties.Resources.SavePrint;
            this.tsmiRSBPrintSaleBill.Name = "tsmiRSBPrintSaleBill";
            this.tsmiRSBPrintSaleBill.Size = new System.Drawing.Size(164, 22);
            this.tsmiRSBPrintSaleBill.Text = "Print Sale Bill";
            this.tsmiRSBPrintSaleBill.Click += new System.EventHandler(this.tsmiRSBPrintSaleBill_Click);
            // 
            // tssRSBTranSec
            // 
            this.tssRSBTranSec.Name = "tssRSBTranSec";
            this.tssRSBTranSec.Size = new System.Drawing.Size(161, 6);
            // 
            // tsmiRSBReceivePaymentAgainstBill
            // 
            this.tsmiRSBReceivePaymentAgainstBill.Name = "tsmiRSBReceivePaymentAgainstBill";
            this.tsmiRSBReceivePaymentAgainstBill.Size = new System.Drawing.Size(164, 22);
            this.tsmiRSBReceivePaymentAgainstBill.Text = "Receive Payment Against Bill";
            this.tsmiRSBReceivePaymentAgainstBill.Click += new System.EventHandler(this.tsmiRSBReceivePaymentAgainstBill_Click);
            // 
            // tsmiRSBBillSettlement
            // 
            this.tsmiRSBBillSettlement.Name = "tsmiRSBBillSettlement";
            this.tsmiRSBBillSettlement.Size = new System.Drawing.Size(164, 22);
            this.tsmiRSBBillSettlement.Text = "Bill Settlement";
            this.tsmiRSBBillSettlement.Click += new System.EventHandler(this.tsmiRSBBillSettlement_Click);
            // 
            // bgwUpdateTableStatus
            // 
            this.bgwUpdateTableStatus.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUpdateTableStatus_DoWork);
            this.bgwUpdateTableStatus.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUpdateTableStatus_RunWorkerCompleted);
            // 
            // bgwKOTDetails
            // 
            this.bgwKOTDetails.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwKOTDetails_DoWork);
            this.bgwKOTDetails.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwKOTDetails_RunWorkerCompleted);
            // 
            // bgwRecentBills
            // 
            this.bgwRecentBills.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwRecentBills_DoWork);
            this.bgwRecentBills.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwRecentBills_RunWorkerCompleted);
            // 
            // tmrAnimateProductField
            // 
            this.tmrAnimateProductField.Interval = 200;
            this.tmrAnimateProductField.Tag = "3";
            this.tmrAnimateProductField.Tick += new System.EventHandler(this.tmrAnimateProductField_Tick);
            // 
            // panHeader
            // 
            this.panHeader.BackColor = System.Drawing.Color.DimGray;
            this.panHeader.Controls.Add(this.tlpTitleFields);
            this.panHeader.Controls.Add(this.panSwitchToFrontDesk);
            this.panHeader.Controls.Add(this.panSwitchToWELMERIO);
            this.panHeader.Controls.Add(this.pbLogo);
            this.panHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHeader.Location = new System.Drawing.Point(0, 0);
            this.panHeader.Name = "panHeader";
            this.panHeader.Size = new System.Drawing.Size(984, 40);
            this.panHeader.TabIndex = 2;
            // 
            // pbLogo
            // 
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(120, 40);
            this.pbLogo.TabIndex = 0;
            // 
            // panSwitchToWELMERIO
            // 
            this.panSwitchToWELMERIO.BackgroundImage = global::WELMERIO.Shared.Assets.Images.WELMERIO;
            this.panSwitchToWELMERIO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panSwitchToWELMERIO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panSwitchToWELMERIO.Dock = System.Windows.Forms.DockStyle.Right;
            this.panSwitchToWELMERIO.Name = "panSwitchToWELMERIO";
            this.panSwitchToWELMERIO.Size = new System.Drawing.Size(40, 40);
            this.panSwitchToWELMERIO.TabIndex = 3;
            this.toolTip.SetToolTip(this.panSwitchToWELMERIO, "Switch to WELMERIO");
            this.panSwitchToWELMERIO.Click += new System.EventHandler(this.panSwitchToWELMERIO_Click);
            // 
            // panSwitchToFrontDesk
            // 
            this.panSwitchToFrontDesk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panSwitchToFrontDesk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panSwitchToFrontDesk.Dock = System.Windows.Forms.DockStyle.Right;
            this.panSwitchToFrontDesk.Name = "panSwitchToFrontDesk";
            this.panSwitchToFrontDesk.Size = new System.Drawing.Size(40, 40);
            this.panSwitchToFrontDesk.TabIndex = 2;
            this.toolTip.SetToolTip(this.panSwitchToFrontDesk, "Switch to Front Desk");
            this.panSwitchToFrontDesk.Click += new System.EventHandler(this.panSwitchToFrontDesk_Click);
            // 
            // tlpTitleFields
            // 
            this.tlpTitleFields.BackColor = System.Drawing.Color.Transparent;
            this.tlpTitleFields.ColumnCount = 5;
            this.tlpTitleFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTitleFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTitleFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTitleFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTitleFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTitleFields.Controls.Add(this.lblSalesLedgerTitle, 0, 0);
            this.tlpTitleFields.Controls.Add(this.lblSalesLedgerValue, 0, 1);
            this.tlpTitleFields.Controls.Add(this.lblCashLedgerTitle, 1, 0);
            this.tlpTitleFields.Controls.Add(this.lblCashLedgerValue, 1, 1);
            this.tlpTitleFields.Controls.Add(this.lblStoreLocationTitle, 2, 0);
            this.tlpTitleFields.Controls.Add(this.lblStoreLocationValue, 2, 1);
            this.tlpTitleFields.Controls.Add(this.lblServicePlaceTitle, 3, 0);
            this.tlpTitleFields.Controls.Add(this.lblServicePlaceValue, 3, 1);
            this.tlpTitleFields.Controls.Add(this.lblTranPeriodLockMsg, 4, 1);
            this.tlpTitleFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTitleFields.Location = new System.Drawing.Point(120, 0);
            this.tlpTitleFields.Name = "tlpTitleFields";
            this.tlpTitleFields.RowCount = 2;
            this.tlpTitleFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTitleFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTitleFields.Size = new System.Drawing.Size(784, 40);
            this.tlpTitleFields.TabIndex = 1;
            // 
            // lblStoreLocationTitle
            // 
            this.lblStoreLocationTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStoreLocationTitle.AutoSize = true;
            this.lblStoreLocationTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblStoreLocationTitle.ForeColor = System.Drawing.Color.DarkGray;
            this.lblStoreLocationTitle.Location = new System.Drawing.Point(184, 0);
            this.lblStoreLocationTitle.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.lblStoreLocationTitle.Name = "lblStoreLocationTitle";
            this.lblStoreLocationTitle.Size = new System.Drawing.Size(84, 13);
            this.lblStoreLocationTitle.TabIndex = 4;
            this.lblStoreLocationTitle.Text = "Store Location";
            // 
            // lblServicePlaceTitle
            // 
            this.lblServicePlaceTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServicePlaceTitle.AutoSize = true;
            this.lblServicePlaceTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblServicePlaceTitle.ForeColor = System.Drawing.Color.DarkGray;
            this.lblServicePlaceTitle.Location = new System.Drawing.Point(278, 0);
            this.lblServicePlaceTitle.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.lblServicePlaceTitle.Name = "lblServicePlaceTitle";
            this.lblServicePlaceTitle.Size = new System.Drawing.Size(78, 13);
            this.lblServicePlaceTitle.TabIndex = 6;
            this.lblServicePlaceTitle.Text = "Service Place";
            // 
            // lblServicePlaceValue
            // 
            this.lblServicePlaceValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServicePlaceValue.AutoSize = true;
            this.lblServicePlaceValue.BackColor = System.Drawing.Color.Transparent;
            this.lblServicePlaceValue.ForeColor = System.Drawing.Color.GhostWhite;
            this.lblServicePlaceValue.Location = new System.Drawing.Point(300, 16);
            this.lblServicePlaceValue.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.lblServicePlaceValue.Name = "lblServicePlaceValue";
            this.lblServicePlaceValue.Size = new System.Drawing.Size(42, 13);
            this.lblServicePlaceValue.TabIndex = 7;
            this.lblServicePlaceValue.Text = "Service";
            // 
            // lblCashLedgerTitle
            // 
            this.lblCashLedgerTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCashLedgerTitle.AutoSize = true;
            this.lblCashLedgerTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblCashLedgerTitle.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCashLedgerTitle.Location = new System.Drawing.Point(93, 0);
            this.lblCashLedgerTitle.Margin = new System.Windows.Forms.Padding(6, 0, 12, 0);
            this.lblCashLedgerTitle.Name = "lblCashLedgerTitle";
        }

        #endregion
    }
}
