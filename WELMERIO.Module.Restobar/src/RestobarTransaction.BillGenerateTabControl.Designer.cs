namespace WELMERIO.Module.Restobar
{
    partial class RestobarTransaction
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestobarTransaction));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dtpBillGenDate.Location = new System.Drawing.Point(527, 6);
            this.dtpBillGenDate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dtpBillGenDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpBillGenDate.Name = "dtpBillGenDate";
            this.dtpBillGenDate.Size = new System.Drawing.Size(102, 20);
            this.dtpBillGenDate.TabIndex = 3;
            this.dtpBillGenDate.Value = new System.DateTime(2013, 6, 19, 19, 53, 32, 814);
            this.dtpBillGenDate.ValueChanged += new System.EventHandler(this.dtpBillGenDate_ValueChanged);
            this.dtpBillGenDate.Enter += new System.EventHandler(this.dtpBillGenDate_Enter);
            this.dtpBillGenDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BillGenerateTabControlMoveFocusNext);
            this.dtpBillGenDate.Leave += new System.EventHandler(this.dtpBillGenDate_Leave);
            // 
            // lblPartyLedger
            // 
            this.lblPartyLedger.AutoSize = true;
            this.lblPartyLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartyLedger.Location = new System.Drawing.Point(4, 3);
            this.lblPartyLedger.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPartyLedger.Name = "lblPartyLedger";
            this.lblPartyLedger.Size = new System.Drawing.Size(73, 27);
            this.lblPartyLedger.TabIndex = 0;
            this.lblPartyLedger.Text = "&Ledger";
            this.lblPartyLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rcmbPartyLedger
            // 
            this.rcmbPartyLedger.AutoLayoutPersistChange = true;
            this.rcmbPartyLedger.AutoSearchEnabled = true;
            this.rcmbPartyLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbPartyLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbPartyLedger.DefaultInvisibleColumns")));
            this.rcmbPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbPartyLedger.Field2WidthSizeType = System.Windows.Forms.SizeType.AutoSize;
            this.rcmbPartyLedger.Location = new System.Drawing.Point(81, 6);
            this.rcmbPartyLedger.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.rcmbPartyLedger.Name = "rcmbPartyLedger";
            this.rcmbPartyLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbPartyLedger.ShowDetailsButton = false;
            this.rcmbPartyLedger.Size = new System.Drawing.Size(340, 21);
            this.rcmbPartyLedger.TabIndex = 1;
            this.rcmbPartyLedger.TagObject = null;
            this.rcmbPartyLedger.TotalFieldsVisible = 2;
            this.rcmbPartyLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbPartyLedger_RComboBoxInsertButtonClick);
            this.rcmbPartyLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbPartyLedger_RComboBoxOptionsButtonClick);
            this.rcmbPartyLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbPartyLedger_RComboBoxListSelected);
            this.rcmbPartyLedger.RComboBoxFilterOptionClicked += new System.EventHandler<WELMERIO.Controls.Custom.FilterOption>(this.rcmbPartyLedger_RComboBoxFilterOptionClicked);
            this.rcmbPartyLedger.Enter += new System.EventHandler(this.rcmbPartyLedger_Enter);
            this.rcmbPartyLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbPartyLedger_KeyDown);
            // 
            // lblBillGenTableRef
            // 
            this.lblBillGenTableRef.AutoSize = true;
            this.lblBillGenTableRef.BackColor = System.Drawing.Color.Transparent;
            this.lblBillGenTableRef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBillGenTableRef.Location = new System.Drawing.Point(4, 30);
            this.lblBillGenTableRef.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillGenTableRef.Name = "lblBillGenTableRef";
            this.lblBillGenTableRef.Size = new System.Drawing.Size(73, 27);
            this.lblBillGenTableRef.TabIndex = 4;
            this.lblBillGenTableRef.Text = "&Table / Room";
            this.lblBillGenTableRef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillDate
            // 
            this.lblBillDate.AutoSize = true;
            this.lblBillDate.BackColor = System.Drawing.Color.Transparent;
            this.lblBillDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBillDate.Location = new System.Drawing.Point(483, 3);
            this.lblBillDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillDate.Name = "lblBillDate";
            this.lblBillDate.Size = new System.Drawing.Size(40, 27);
            this.lblBillDate.TabIndex = 2;
            this.lblBillDate.Text = "&Date";
            this.lblBillDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTableRefBilling
            // 
            this.cmbTableRefBilling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTableRefBilling.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTableRefBilling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTableRefBilling.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTableRefBilling.FormattingEnabled = true;
            this.cmbTableRefBilling.Location = new System.Drawing.Point(81, 33);
            this.cmbTableRefBilling.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cmbTableRefBilling.Name = "cmbTableRefBilling";
            this.cmbTableRefBilling.Size = new System.Drawing.Size(340, 21);
            this.cmbTableRefBilling.TabIndex = 5;
            this.cmbTableRefBilling.Enter += new System.EventHandler(this.cmbTableRefBilling_Enter);
            this.cmbTableRefBilling.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbTableRefBilling_KeyDown);
            this.cmbTableRefBilling.Leave += new System.EventHandler(this.cmbTableRefBilling_Leave);
            // 
            // gtlpAutoRoundOff
            // 
            this.gtlpAutoRoundOff.ColumnCount = 4;
            this.gtlpAutoRoundOff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpAutoRoundOff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpAutoRoundOff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpAutoRoundOff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpAutoRoundOff.Controls.Add(this.lblRoundOffLedger, 3, 0);
            this.gtlpAutoRoundOff.Controls.Add(this.lblRoundOffAmount, 0, 0);
            this.gtlpAutoRoundOff.Controls.Add(this.label4, 2, 0);
            this.gtlpAutoRoundOff.Controls.Add(this.numRoundOffAmount, 1, 0);
            this.gtlpAutoRoundOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpAutoRoundOff.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gtlpAutoRoundOff.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gtlpAutoRoundOff.Image = null;
            this.gtlpAutoRoundOff.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpAutoRoundOff.Location = new System.Drawing.Point(2, 424);
            this.gtlpAutoRoundOff.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gtlpAutoRoundOff.Name = "gtlpAutoRoundOff";
            this.gtlpAutoRoundOff.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gtlpAutoRoundOff.RowCount = 1;
            this.gtlpAutoRoundOff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpAutoRoundOff.ShadowOffSet = 3;
            this.gtlpAutoRoundOff.Size = new System.Drawing.Size(639, 40);
            this.gtlpAutoRoundOff.TabIndex = 7;
            this.gtlpAutoRoundOff.Visible = false;
            // 
            // lblRoundOffLedger
            // 
            this.lblRoundOffLedger.AutoEllipsis = true;
            this.lblRoundOffLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblRoundOffLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoundOffLedger.ForeColor = System.Drawing.Color.Blue;
            this.lblRoundOffLedger.Location = new System.Drawing.Point(286, 3);
            this.lblRoundOffLedger.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRoundOffLedger.Name = "lblRoundOffLedger";
            this.lblRoundOffLedger.Size = new System.Drawing.Size(343, 28);
            this.lblRoundOffLedger.TabIndex = 3;
            this.lblRoundOffLedger.Text = "Unknown";
            this.lblRoundOffLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRoundOffAmount
            // 
            this.lblRoundOffAmount.AutoSize = true;
            this.lblRoundOffAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblRoundOffAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoundOffAmount.Location = new System.Drawing.Point(4, 3);
            this.lblRoundOffAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRoundOffAmount.Name = "lblRoundOffAmount";
            this.lblRoundOffAmount.Size = new System.Drawing.Size(43, 28);
            this.lblRoundOffAmount.TabIndex = 0;
            this.lblRoundOffAmount.Text = "Amount";
            this.lblRoundOffAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(159, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 28);
            this.label4.TabIndex = 2;
            this.label4.Text = "Auto Round Off Ledger :";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numRoundOffAmount
            // 
            this.numRoundOffAmount.AllowNegativeValue = true;
            this.numRoundOffAmount.DefaultDecimalPlace = 2;
            this.numRoundOffAmount.DefaultValueOnLeaveEmpty = "0.00";
            this.numRoundOffAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numRoundOffAmount.Location = new System.Drawing.Point(51, 6);
            this.numRoundOffAmount.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.numRoundOffAmount.MaxLength = 10;
            this.numRoundOffAmount.Name = "numRoundOffAmount";
            this.numRoundOffAmount.ReadOnly = true;
            this.numRoundOffAmount.Size = new System.Drawing.Size(104, 20);
            this.numRoundOffAmount.TabIndex = 1;
            this.numRoundOffAmount.Text = "0.00";
            this.numRoundOffAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRoundOffAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BillGenerateTabControlMoveFocusNext);
            // 
            // dgvTermDetails
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvTermDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTermDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTermDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTermDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTDSL,
            this.colTDSign,
            this.colTDPercent,
            this.colTDAmt,
            this.colTDLedger,
            this.colTDDesc});
            this.dgvTermDetails.ContextMenuStrip = this.ctxmnuExportOnlyGrid;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTermDetails.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTermDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTermDetails.Location = new System.Drawing.Point(2, 348);
            this.dgvTermDetails.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dgvTermDetails.Name = "dgvTermDetails";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTermDetails.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTermDetails.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvTermDetails.Size = new System.Drawing.Size(639, 70);
            this.dgvTermDetails.TabIndex = 6;
            this.dgvTermDetails.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTermDetails_CellEndEdit);
            this.dgvTermDetails.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTermDetails_CellEnter);
            this.dgvTermDetails.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTermDetails_CellValueChanged);
            this.dgvTermDetails.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvTermDetails_RowsAdded);
            this.dgvTermDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTermDetails_KeyDown);
            // 
            // colTDSL
            // 
            this.colTDSL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            this.colTDSL.DefaultCellStyle = dataGridViewCellStyle5;
            this.colTDSL.HeaderText = "SL.";
            this.colTDSL.MinimumWidth = 30;
            this.colTDSL.Name = "colTDSL";
            this.colTDSL.ReadOnly = true;
            this.colTDSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTDSL.Width = 30;
            // 
            // colTDSign
            // 
            this.colTDSign.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = "+ Cr";
            this.colTDSign.DefaultCellStyle = dataGridViewCellStyle6;
            this.colTDSign.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colTDSign.HeaderText = "Sign";
            this.colTDSign.Items.AddRange(new object[] {
            "+ Cr",
            "- Dr"});
            this.colTDSign.MinimumWidth = 40;
            this.colTDSign.Name = "colTDSign";
            this.colTDSign.ToolTipText = "+ Credit / - Debit";
            this.colTDSign.Width = 51;
            // 
            // colTDPercent
            // 
            this.colTDPercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.colTDPercent.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTDPercent.HeaderText = "Percent %";
            this.colTDPercent.MaxInputLength = 30;
            this.colTDPercent.MinimumWidth = 30;
            this.colTDPercent.Name = "colTDPercent";
            this.colTDPercent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTDPercent.Width = 60;
            // 
            // colTDAmt
            // 
            this.colTDAmt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.colTDAmt.DefaultCellStyle = dataGridViewCellStyle8;
            this.colTDAmt.HeaderText = "Amount";
            this.colTDAmt.MaxInputLength = 15;
            this.colTDAmt.MinimumWidth = 100;
            this.colTDAmt.Name = "colTDAmt";
            this.colTDAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTDLedger
            // 
            this.colTDLedger.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colTDLedger.HeaderText = "Ledger";
            this.colTDLedger.MinimumWidth = 180;
            this.colTDLedger.Name = "colTDLedger";
            this.colTDLedger.ReadOnly = true;
            this.colTDLedger.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTDLedger.Width = 180;
            // 
            // colTDDesc
            // 
            this.colTDDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTDDesc.HeaderText = "Description";
            this.colTDDesc.MaxInputLength = 255;
            this.colTDDesc.MinimumWidth = 30;
            this.colTDDesc.Name = "colTDDesc";
            this.colTDDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ctxmnuExportOnlyGrid
            // 
            this.ctxmnuExportOnlyGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtxExport});
            this.ctxmnuExportOnlyGrid.Name = "ctxmnuResvRoomDetailsGrid";
            this.ctxmnuExportOnlyGrid.Size = new System.Drawing.Size(108, 26);
            // 
            // mnuCtxExport
            // 
            this.mnuCtxExport.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Excel;
            this.mnuCtxExport.Name = "mnuCtxExport";
            this.mnuCtxExport.Size = new System.Drawing.Size(107, 22);
            this.mnuCtxExport.Text = "Export";
            this.mnuCtxExport.Click += new System.EventHandler(this.mnuCtxExport_Click);
            // 
            // gtlpInfoBalance
            // 
            this.gtlpInfoBalance.ColumnCount = 10;
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpInfoBalance.Controls.Add(this.lblProdValueTotal, 1, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblProdValueTotalCaption, 0, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblNetTotalAmount, 9, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblNetTotal, 8, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblTaxTotalAmount, 5, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblTaxTotal, 4, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblTermTotalAmount, 7, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblTermTotal, 6, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblDiscountTotalAmount, 3, 0);
            this.gtlpInfoBalance.Controls.Add(this.lblDiscountTotal, 2, 0);
            this.gtlpInfoBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpInfoBalance.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gtlpInfoBalance.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gtlpInfoBalance.Image = null;
            this.gtlpInfoBalance.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpInfoBalance.Location = new System.Drawing.Point(2, 470);
            this.gtlpInfoBalance.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gtlpInfoBalance.Name = "gtlpInfoBalance";
            this.gtlpInfoBalance.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gtlpInfoBalance.RowCount = 1;
            this.gtlpInfoBalance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpInfoBalance.ShadowOffSet = 3;
            this.gtlpInfoBalance.Size = new System.Drawing.Size(639, 40);
            this.gtlpInfoBalance.TabIndex = 8;
            // 
            // lblProdValueTotal
            // 
            this.lblProdValueTotal.AutoSize = true;
            this.lblProdValueTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblProdValueTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProdValueTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdValueTotal.ForeColor = System.Drawing.Color.Purple;
            this.lblProdValueTotal.Location = new System.Drawing.Point(68, 3);
            this.lblProdValueTotal.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProdValueTotal.MinimumSize = new System.Drawing.Size(74, 20);
            this.lblProdValueTotal.Name = "lblProdValueTotal";
            this.lblProdValueTotal.Size = new System.Drawing.Size(85, 28);
            this.lblProdValueTotal.TabIndex = 1;
            this.lblProdValueTotal.Text = "0.00";
            this.lblProdValueTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblProdValueTotal, "Product Value");
            // 
            // lblProdValueTotalCaption
            // 
            this.lblProdValueTotalCaption.AutoSize = true;
            this.lblProdValueTotalCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblProdValueTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdValueTotalCaption.ForeColor = System.Drawing.Color.Purple;
            this.lblProdValueTotalCaption.Location = new System.Drawing.Point(4, 3);
            this.lblProdValueTotalCaption.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblProdValueTotalCaption.Name = "lblProdValueTotalCaption";
            this.lblProdValueTotalCaption.Size = new System.Drawing.Size(62, 28);
            this.lblProdValueTotalCaption.TabIndex = 0;
            this.lblProdValueTotalCaption.Text = "Prod. Value";
            this.lblProdValueTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblProdValueTotalCaption, "Product Value");
            // 
            // lblNetTotalAmount
            // 
            this.lblNetTotalAmount.AutoSize = true;
            this.lblNetTotalAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblNetTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNetTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetTotalAmount.Location = new System.Drawing.Point(543, 3);
            this.lblNetTotalAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNetTotalAmount.MinimumSize = new System.Drawing.Size(74, 20);
            this.lblNetTotalAmount.Name = "lblNetTotalAmount";
            this.lblNetTotalAmount.Size = new System.Drawing.Size(86, 28);
            this.lblNetTotalAmount.TabIndex = 9;
            this.lblNetTotalAmount.Text = "0.00";
            this.lblNetTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblNetTotalAmount, "Net");
            // 
            // lblNetTotal
            // 
            this.lblNetTotal.AutoSize = true;
            this.lblNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblNetTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetTotal.Location = new System.Drawing.Point(517, 3);
            this.lblNetTotal.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblNetTotal.Name = "lblNetTotal";
            this.lblNetTotal.Size = new System.Drawing.Size(24, 28);
            this.lblNetTotal.TabIndex = 8;
            this.lblNetTotal.Text = "Net";
            this.lblNetTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblNetTotal, "Net");
            // 
            // lblTaxTotalAmount
            // 
            this.lblTaxTotalAmount.AutoSize = true;
            this.lblTaxTotalAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTaxTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxTotalAmount.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblTaxTotalAmount.Location = new System.Drawing.Point(306, 3);
            this.lblTaxTotalAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTaxTotalAmount.MinimumSize = new System.Drawing.Size(74, 20);
            this.lblTaxTotalAmount.Name = "lblTaxTotalAmount";
            this.lblTaxTotalAmount.Size = new System.Drawing.Size(85, 28);
            this.lblTaxTotalAmount.TabIndex = 5;
            this.lblTaxTotalAmount.Text = "0.00";
            this.lblTaxTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblTaxTotalAmount, "Tax");
            // 
            // lblTaxTotal
            // 
            this.lblTaxTotal.AutoSize = true;
            this.lblTaxTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxTotal.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblTaxTotal.Location = new System.Drawing.Point(279, 3);
            this.lblTaxTotal.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTaxTotal.Name = "lblTaxTotal";
            this.lblTaxTotal.Size = new System.Drawing.Size(25, 28);
            this.lblTaxTotal.TabIndex = 4;
            this.lblTaxTotal.Text = "Tax";
            this.lblTaxTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblTaxTotal, "Tax");
            // 
            // lblTermTotalAmount
            // 
            this.lblTermTotalAmount.AutoSize = true;
            this.lblTermTotalAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblTermTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTermTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTermTotalAmount.ForeColor = System.Drawing.Color.Blue;
            this.lblTermTotalAmount.Location = new System.Drawing.Point(428, 3);
            this.lblTermTotalAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTermTotalAmount.MinimumSize = new System.Drawing.Size(74, 20);
            this.lblTermTotalAmount.Name = "lblTermTotalAmount";
            this.lblTermTotalAmount.Size = new System.Drawing.Size(85, 28);
            this.lblTermTotalAmount.TabIndex = 7;
            this.lblTermTotalAmount.Text = "0.00";
            this.lblTermTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblTermTotalAmount, "Term");
            // 
            // lblTermTotal
            // 
            this.lblTermTotal.AutoSize = true;
            this.lblTermTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTermTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTermTotal.ForeColor = System.Drawing.Color.Blue;
            this.lblTermTotal.Location = new System.Drawing.Point(395, 3);
            this.lblTermTotal.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblTermTotal.Name = "lblTermTotal";
            this.lblTermTotal.Size = new System.Drawing.Size(31, 28);
            this.lblTermTotal.TabIndex = 6;
            this.lblTermTotal.Text = "Term";
            this.lblTermTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblTermTotal, "Term");
            // 
            // lblDiscountTotalAmount
            // 
            this.lblDiscountTotalAmount.AutoSize = true;
            this.lblDiscountTotalAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscountTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDiscountTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDiscountTotalAmount.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.lblDiscountTotalAmount.Location = new System.Drawing.Point(190, 3);
            this.lblDiscountTotalAmount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDiscountTotalAmount.MinimumSize = new System.Drawing.Size(74, 20);
            this.lblDiscountTotalAmount.Name = "lblDiscountTotalAmount";
            this.lblDiscountTotalAmount.Size = new System.Drawing.Size(85, 28);
            this.lblDiscountTotalAmount.TabIndex = 3;
            this.lblDiscountTotalAmount.Text = "0.00";
            this.lblDiscountTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblDiscountTotalAmount, "Discount");
            // 
            // lblDiscountTotal
            // 
            this.lblDiscountTotal.AutoSize = true;
            this.lblDiscountTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscountTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDiscountTotal.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.lblDiscountTotal.Location = new System.Drawing.Point(157, 3);
            this.lblDiscountTotal.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblDiscountTotal.Name = "lblDiscountTotal";
            this.lblDiscountTotal.Size = new System.Drawing.Size(31, 28);
            this.lblDiscountTotal.TabIndex = 2;
            this.lblDiscountTotal.Text = "Disc.";
            this.lblDiscountTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.lblDiscountTotal, "Discount");
            // 
            // dgvBillGenData
            // 
            this.dgvBillGenData.AllowUserToAddRows = false;
            this.dgvBillGenData.AllowUserToDeleteRows = false;
            this.dgvBillGenData.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvBillGenData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvBillGenData.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBillGenData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBillGenData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvBillGenData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBillGenData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSLBillGenerate,
            this.colQtyBillGenerate,
            this.colUnitBillGenerate,
            this.colProductBillGenerate,
            this.colRateBillGenerate,
            this.colMRPBillGenerate,
            this.colProdValBillGenerate,
            this.colDiscBillGenerate,
            this.colTaxableBillGenerate,
            this.colTaxBillGenerate,
            this.colNetAmountBillGenerate,
            this.colWaiterIDBillGenerate});
            this.dgvBillGenData.ContextMenuStrip = this.ctxmnuExportOnlyGrid;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBillGenData.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvBillGenData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBillGenData.EnableHeadersVisualStyles = false;
            this.dgvBillGenData.Location = new System.Drawing.Point(2, 167);
            this.dgvBillGenData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dgvBillGenData.MultiSelect = false;
            this.dgvBillGenData.Name = "dgvBillGenData";
            this.dgvBillGenData.ReadOnly = true;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBillGenData.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvBillGenData.RowHeadersVisible = false;
            this.dgvBillGenData.Size = new System.Drawing.Size(639, 109);
            this.dgvBillGenData.StandardTab = true;
            this.dgvBillGenData.TabIndex = 3;
            this.dgvBillGenData.TabStop = false;
            this.dgvBillGenData.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBillGenData_CellEnter);
            this.dgvBillGenData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BillGenerateTabControlMoveFocusNext);
            this.dgvBillGenData.Leave += new System.EventHandler(this.dgvBillGenData_Leave);
            // 
            // colSLBillGenerate
            // 
            this.colSLBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colSLBillGenerate.DefaultCellStyle = dataGridViewCellStyle13;
            this.colSLBillGenerate.HeaderText = "SL";
            this.colSLBillGenerate.Name = "colSLBillGenerate";
            this.colSLBillGenerate.ReadOnly = true;
            this.colSLBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSLBillGenerate.Width = 26;
            // 
            // colQtyBillGenerate
            // 
            this.colQtyBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQtyBillGenerate.DefaultCellStyle = dataGridViewCellStyle14;
            this.colQtyBillGenerate.HeaderText = "Qty";
            this.colQtyBillGenerate.Name = "colQtyBillGenerate";
            this.colQtyBillGenerate.ReadOnly = true;
            this.colQtyBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQtyBillGenerate.Width = 29;
            // 
            // colUnitBillGenerate
            // 
            this.colUnitBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colUnitBillGenerate.HeaderText = "Unit";
            this.colUnitBillGenerate.Name = "colUnitBillGenerate";
            this.colUnitBillGenerate.ReadOnly = true;
            this.colUnitBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnitBillGenerate.Width = 32;
            // 
            // colProductBillGenerate
            // 
            this.colProductBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProductBillGenerate.HeaderText = "Product";
            this.colProductBillGenerate.MinimumWidth = 50;
            this.colProductBillGenerate.Name = "colProductBillGenerate";
            this.colProductBillGenerate.ReadOnly = true;
            this.colProductBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colRateBillGenerate
            // 
            this.colRateBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colRateBillGenerate.DefaultCellStyle = dataGridViewCellStyle15;
            this.colRateBillGenerate.HeaderText = "Rate";
            this.colRateBillGenerate.Name = "colRateBillGenerate";
            this.colRateBillGenerate.ReadOnly = true;
            this.colRateBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRateBillGenerate.Width = 36;
            // 
            // colMRPBillGenerate
            // 
            this.colMRPBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colMRPBillGenerate.DefaultCellStyle = dataGridViewCellStyle16;
            this.colMRPBillGenerate.HeaderText = "MRP";
            this.colMRPBillGenerate.MinimumWidth = 40;
            this.colMRPBillGenerate.Name = "colMRPBillGenerate";
            this.colMRPBillGenerate.ReadOnly = true;
            this.colMRPBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMRPBillGenerate.Width = 40;
            // 
            // colProdValBillGenerate
            // 
            this.colProdValBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "0.00";
            this.colProdValBillGenerate.DefaultCellStyle = dataGridViewCellStyle17;
            this.colProdValBillGenerate.HeaderText = "Prod.-Value";
            this.colProdValBillGenerate.Name = "colProdValBillGenerate";
            this.colProdValBillGenerate.ReadOnly = true;
            this.colProdValBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProdValBillGenerate.Width = 68;
            // 
            // colDiscBillGenerate
            // 
            this.colDiscBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle18.Format = "0.00";
            this.colDiscBillGenerate.DefaultCellStyle = dataGridViewCellStyle18;
            this.colDiscBillGenerate.HeaderText = "Discount";
            this.colDiscBillGenerate.MinimumWidth = 40;
            this.colDiscBillGenerate.Name = "colDiscBillGenerate";
            this.colDiscBillGenerate.ReadOnly = true;
            this.colDiscBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDiscBillGenerate.Width = 55;
            // 
            // colTaxableBillGenerate
            // 
            this.colTaxableBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTaxableBillGenerate.DefaultCellStyle = dataGridViewCellStyle19;
            this.colTaxableBillGenerate.HeaderText = "Taxable";
            this.colTaxableBillGenerate.MinimumWidth = 40;
            this.colTaxableBillGenerate.Name = "colTaxableBillGenerate";
            this.colTaxableBillGenerate.ReadOnly = true;
            this.colTaxableBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTaxableBillGenerate.Width = 51;
            // 
            // colTaxBillGenerate
            // 
            this.colTaxBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.SaddleBrown;
            dataGridViewCellStyle20.Format = "0.00";
            this.colTaxBillGenerate.DefaultCellStyle = dataGridViewCellStyle20;
            this.colTaxBillGenerate.HeaderText = "Tax";
            this.colTaxBillGenerate.MinimumWidth = 40;
            this.colTaxBillGenerate.Name = "colTaxBillGenerate";
            this.colTaxBillGenerate.ReadOnly = true;
            this.colTaxBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTaxBillGenerate.Width = 40;
            // 
            // colNetAmountBillGenerate
            // 
            this.colNetAmountBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "0.00";
            this.colNetAmountBillGenerate.DefaultCellStyle = dataGridViewCellStyle21;
            this.colNetAmountBillGenerate.HeaderText = "Amount";
            this.colNetAmountBillGenerate.Name = "colNetAmountBillGenerate";
            this.colNetAmountBillGenerate.ReadOnly = true;
            this.colNetAmountBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNetAmountBillGenerate.Width = 49;
            // 
            // colWaiterIDBillGenerate
            // 
            this.colWaiterIDBillGenerate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colWaiterIDBillGenerate.DefaultCellStyle = dataGridViewCellStyle22;
            this.colWaiterIDBillGenerate.HeaderText = "Waiter";
            this.colWaiterIDBillGenerate.Name = "colWaiterIDBillGenerate";
            this.colWaiterIDBillGenerate.ReadOnly = true;
            this.colWaiterIDBillGenerate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colWaiterIDBillGenerate.Width = 44;
            // 
            // gtlpAdditionalPartyData
            // 
            this.gtlpAdditionalPartyData.ColumnCount = 6;
            this.gtlpAdditionalPartyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpAdditionalPartyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gtlpAdditionalPartyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpAdditionalPartyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gtlpAdditionalPartyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpAdditionalPartyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gtlpAdditionalPartyData.Controls.Add(this.txtAddress, 5, 0);
            this.gtlpAdditionalPartyData.Controls.Add(this.lblAddress, 4, 0);
            this.gtlpAdditionalPartyData.Controls.Add(this.txtPhone, 3, 0);
            this.gtlpAdditionalPartyData.Controls.Add(this.lblPhone, 2, 0);
            this.gtlpAdditionalPartyData.Controls.Add(this.txtName, 1, 0);
            this.gtlpAdditionalPartyData.Controls.Add(this.lblName, 0, 0);
            this.gtlpAdditionalPartyData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpAdditionalPartyData.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gtlpAdditionalPartyData.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gtlpAdditionalPartyData.Image = null;
            this.gtlpAdditionalPartyData.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpAdditionalPartyData.Location = new System.Drawing.Point(2, 121);
            this.gtlpAdditionalPartyData.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gtlpAdditionalPartyData.Name = "gtlpAdditionalPartyData";
            this.gtlpAdditionalPartyData.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gtlpAdditionalPartyData.RowCount = 1;
            this.gtlpAdditionalPartyData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpAdditionalPartyData.ShadowOffSet = 3;
            this.gtlpAdditionalPartyData.Size = new System.Drawing.Size(639, 40);
            this.gtlpAdditionalPartyData.TabIndex = 2;
            // 
            // txtAddress
            // 
            this.txtAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAddress.Location = new System.Drawing.Point(470, 6);
            this.txtAddress.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtAddress.MaxLength = 50;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(159, 20);
            this.txtAddress.TabIndex = 5;
            this.txtAddress.TrimTextOnLeave = true;
            this.txtAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress.Location = new System.Drawing.Point(421, 3);
            this.lblAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 28);
            this.lblAddress.TabIndex = 4;
            this.lblAddress.Text = "&Address";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPhone
            // 
            this.txtPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPhone.Location = new System.Drawing.Point(260, 6);
            this.txtPhone.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtPhone.MaxLength = 50;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(157, 20);
            this.txtPhone.TabIndex = 3;
            this.txtPhone.TrimTextOnLeave = true;
            this.txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BillGenerateTabControlMoveFocusNext);
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPhone.Location = new System.Drawing.Point(218, 3);
            this.lblPhone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(38, 28);
            this.lblPhone.TabIndex = 2;
            this.lblPhone.Text = "P&hone";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtName.Location = new System.Drawing.Point(57, 6);
            this.txtName.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(157, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TrimTextOnLeave = true;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BillGenerateTabControlMoveFocusNext);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(4, 3);
            this.lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblName.MinimumSize = new System.Drawing.Size(49, 26);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(49, 28);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Na&me";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gtlpRemarks
            // 
            this.gtlpRemarks.ColumnCount = 2;
            this.gtlpRemarks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpRemarks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpRemarks.Controls.Add(this.lblRemarks, 0, 0);
            this.gtlpRemarks.Controls.Add(this.txtRemarks, 1, 0);
            this.gtlpRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpRemarks.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gtlpRemarks.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gtlpRemarks.Image = null;
            this.gtlpRemarks.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpRemarks.Location = new System.Drawing.Point(2, 75);
            this.gtlpRemarks.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gtlpRemarks.Name = "gtlpRemarks";
            this.gtlpRemarks.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gtlpRemarks.RowCount = 1;
            this.gtlpRemarks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpRemarks.ShadowOffSet = 3;
            this.gtlpRemarks.Size = new System.Drawing.Size(639, 40);
            this.gtlpRemarks.TabIndex = 1;
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.BackColor = System.Drawing.Color.Transparent;
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(4, 3);
            this.lblRemarks.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRemarks.MinimumSize = new System.Drawing.Size(49, 26);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 28);
            this.lblRemarks.TabIndex = 0;
            this.lblRemarks.Text = "&Remarks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(57, 6);
            this.txtRemarks.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(572, 20);
            this.txtRemarks.TabIndex = 1;
            this.txtRemarks.TrimTextOnLeave = true;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // tlpTermHeader
            // 
            this.tlpTermHeader.AutoSize = true;
            this.tlpTermHeader.ColumnCount = 3;
            this.tlpTermHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTermHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTermHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTermHeader.Controls.Add(this.lblTermsSectionHeader, 0, 0);
            this.tlpTermHeader.Controls.Add(this.lblKBOTListCaption, 1, 0);
            this.tlpTermHeader.Controls.Add(this.lblKBOTList, 2, 0);
            this.tlpTermHeader.Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }
}
