namespace WELMERIO.Forms.Transaction
{
    partial class StockIssueVoucher
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockIssueVoucher));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblDocUID = new System.Windows.Forms.Label();
            this.lblQtyTotal = new System.Windows.Forms.Label();
            this.lblCapAmountTotal = new System.Windows.Forms.Label();
            this.lblAmountTotal = new System.Windows.Forms.Label();
            this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblCapQtyTotal = new System.Windows.Forms.Label();
            this.tlpTopButtons = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdVoucherPrintPreview = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdReprintVoucher = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblTopInfo = new System.Windows.Forms.Label();
            this.cmdGoFirst = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoPrev = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoNext = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoLast = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdFindTran = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdEdit = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdAdd = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblNavigation = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tbpTranDetails = new System.Windows.Forms.TabPage();
            this.rcmbCostCenter = new WELMERIO.Controls.Custom.RComboBox();
            this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.rcmbLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvProducts = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCostCenter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuIssueDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiIssueDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiIssueDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiIssueDGVSkip = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipSL = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipQuantity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipRate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipAmount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipLedger = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipCostCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIssueDGVSkipDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.rcmbDocumentLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.lblPurchaseLedger = new System.Windows.Forms.Label();
            this.cmbLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.chkIssueReturn = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.bgwLoadSelectedProduct = new System.ComponentModel.BackgroundWorker();
            this.bgwLoadControlData = new System.ComponentModel.BackgroundWorker();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.tmrReselectRowBarcode = new System.Windows.Forms.Timer(this.components);
            this.bgwNegativeStockCheck = new System.ComponentModel.BackgroundWorker();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.tlpNetBal.SuspendLayout();
            this.tlpTopButtons.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tbpTranDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
            this.ctxmnuIssueDGV.SuspendLayout();
            this.tlpTopInputs.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 9;
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 8, 0);
            this.tlpNetBal.Controls.Add(this.lblDocUID, 0, 0);
            this.tlpNetBal.Controls.Add(this.lblQtyTotal, 4, 0);
            this.tlpNetBal.Controls.Add(this.lblCapAmountTotal, 5, 0);
            this.tlpNetBal.Controls.Add(this.lblAmountTotal, 6, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 7, 0);
            this.tlpNetBal.Controls.Add(this.lblCapQtyTotal, 3, 0);
            this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpNetBal.Location = new System.Drawing.Point(0, 421);
            this.tlpNetBal.Name = "tlpNetBal";
            this.tlpNetBal.RowCount = 1;
            this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.Size = new System.Drawing.Size(984, 31);
            this.tlpNetBal.TabIndex = 0;
            // 
            // cmdSavePrint
            // 
            this.cmdSavePrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSavePrint.Enabled = false;
            this.cmdSavePrint.Image = global::WELMERIO.Properties.Resources.SavePrint16;
            this.cmdSavePrint.Location = new System.Drawing.Point(888, 3);
            this.cmdSavePrint.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.cmdSavePrint.Name = "cmdSavePrint";
            this.cmdSavePrint.Size = new System.Drawing.Size(90, 25);
            this.cmdSavePrint.TabIndex = 1;
            this.cmdSavePrint.Text = "&Print [F11]";
            this.cmdSavePrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSavePrint, "Save and Print the current document [F11 or Ctrl+P]");
            this.cmdSavePrint.UseVisualStyleBackColor = true;
            this.cmdSavePrint.Click += new System.EventHandler(this.cmdSavePrint_Click);
            // 
            // lblDocUID
            // 
            this.lblDocUID.AutoSize = true;
            this.lblDocUID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocUID.ForeColor = System.Drawing.Color.DimGray;
            this.lblDocUID.Location = new System.Drawing.Point(56, 0);
            this.lblDocUID.Name = "lblDocUID";
            this.lblDocUID.Size = new System.Drawing.Size(29, 31);
            this.lblDocUID.TabIndex = 3;
            this.lblDocUID.Text = "User";
            this.lblDocUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltipForm.SetToolTip(this.lblDocUID, "Document User");
            // 
            // lblQtyTotal
            // 
            this.lblQtyTotal.AutoSize = true;
            this.lblQtyTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblQtyTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotal.Location = new System.Drawing.Point(448, 0);
            this.lblQtyTotal.MinimumSize = new System.Drawing.Size(140, 31);
            this.lblQtyTotal.Name = "lblQtyTotal";
            this.lblQtyTotal.Size = new System.Drawing.Size(140, 31);
            this.lblQtyTotal.TabIndex = 5;
            this.lblQtyTotal.Text = "0.00";
            this.lblQtyTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tooltipForm.SetToolTip(this.lblQtyTotal, "Debit Total for the Document");
            // 
            // lblCapAmountTotal
            // 
            this.lblCapAmountTotal.AutoSize = true;
            this.lblCapAmountTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapAmountTotal.Location = new System.Drawing.Point(594, 0);
            this.lblCapAmountTotal.Name = "lblCapAmountTotal";
            this.lblCapAmountTotal.Size = new System.Drawing.Size(43, 31);
            this.lblCapAmountTotal.TabIndex = 4;
            this.lblCapAmountTotal.Text = "Amount";
            this.lblCapAmountTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAmountTotal
            // 
            this.lblAmountTotal.AutoSize = true;
            this.lblAmountTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAmountTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAmountTotal.Location = new System.Drawing.Point(643, 0);
            this.lblAmountTotal.MinimumSize = new System.Drawing.Size(140, 31);
            this.lblAmountTotal.Name = "lblAmountTotal";
            this.lblAmountTotal.Size = new System.Drawing.Size(140, 31);
            this.lblAmountTotal.TabIndex = 6;
            this.lblAmountTotal.Text = "0.00";
            this.lblAmountTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tooltipForm.SetToolTip(this.lblAmountTotal, "Credit Total for the Document");
            // 
            // chkConfirmation
            // 
            this.chkConfirmation.AutoSize = true;
            this.chkConfirmation.Checked = true;
            this.chkConfirmation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConfirmation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkConfirmation.Location = new System.Drawing.Point(3, 3);
            this.chkConfirmation.Name = "chkConfirmation";
            this.chkConfirmation.Size = new System.Drawing.Size(47, 25);
            this.chkConfirmation.TabIndex = 2;
            this.chkConfirmation.Text = "Ale&rt";
            this.tooltipForm.SetToolTip(this.chkConfirmation, "If checked alert dialog is displayed");
            this.chkConfirmation.UseVisualStyleBackColor = true;
            // 
            // cmdSave
            // 
            this.cmdSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSave.Enabled = false;
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(789, 3);
            this.cmdSave.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSave, "Save the current document [F10 or Ctrl+S]");
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // lblCapQtyTotal
            // 
            this.lblCapQtyTotal.AutoSize = true;
            this.lblCapQtyTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapQtyTotal.Location = new System.Drawing.Point(91, 0);
            this.lblCapQtyTotal.Name = "lblCapQtyTotal";
            this.lblCapQtyTotal.Size = new System.Drawing.Size(351, 31);
            this.lblCapQtyTotal.TabIndex = 4;
            this.lblCapQtyTotal.Text = "Quantity";
            this.lblCapQtyTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpTopButtons
            // 
            this.tlpTopButtons.ColumnCount = 13;
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.Controls.Add(this.cmdVoucherPrintPreview, 6, 0);
            this.tlpTopButtons.Controls.Add(this.cmdReprintVoucher, 7, 0);
            this.tlpTopButtons.Controls.Add(this.cmdCancel, 12, 0);
            this.tlpTopButtons.Controls.Add(this.lblTopInfo, 8, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoFirst, 0, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoPrev, 1, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoNext, 3, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoLast, 4, 0);
            this.tlpTopButtons.Controls.Add(this.cmdDelete, 11, 0);
            this.tlpTopButtons.Controls.Add(this.cmdFindTran, 5, 0);
            this.tlpTopButtons.Controls.Add(this.cmdEdit, 10, 0);
            this.tlpTopButtons.Controls.Add(this.cmdAdd, 9, 0);
            this.tlpTopButtons.Controls.Add(this.lblNavigation, 2, 0);
            this.tlpTopButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopButtons.Location = new System.Drawing.Point(0, 38);
            this.tlpTopButtons.Name = "tlpTopButtons";
            this.tlpTopButtons.RowCount = 1;
            this.tlpTopButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopButtons.Size = new System.Drawing.Size(984, 32);
            this.tlpTopButtons.TabIndex = 0;
            // 
            // cmdVoucherPrintPreview
            // 
            this.cmdVoucherPrintPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdVoucherPrintPreview.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdVoucherPrintPreview.Location = new System.Drawing.Point(263, 3);
            this.cmdVoucherPrintPreview.Name = "cmdVoucherPrintPreview";
            this.cmdVoucherPrintPreview.Size = new System.Drawing.Size(26, 27);
            this.cmdVoucherPrintPreview.TabIndex = 6;
            this.cmdVoucherPrintPreview.Text = "\u009D";
            this.tooltipForm.SetToolTip(this.cmdVoucherPrintPreview, "Voucher Print Preview");
            this.cmdVoucherPrintPreview.UseVisualStyleBackColor = true;
            this.cmdVoucherPrintPreview.Click += new System.EventHandler(this.cmdVoucherPrintPreview_Click);
            // 
            // cmdReprintVoucher
            // 
            this.cmdReprintVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdReprintVoucher.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdReprintVoucher.Location = new System.Drawing.Point(295, 3);
            this.cmdReprintVoucher.Name = "cmdReprintVoucher";
            this.cmdReprintVoucher.Size = new System.Drawing.Size(26, 27);
            this.cmdReprintVoucher.TabIndex = 7;
            this.cmdReprintVoucher.Text = "Ê";
            this.tooltipForm.SetToolTip(this.cmdReprintVoucher, "Prints Voucher for the current document [Ctrl+P]");
            this.cmdReprintVoucher.UseVisualStyleBackColor = true;
            this.cmdReprintVoucher.Click += new System.EventHandler(this.cmdReprintVoucher_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancel.Enabled = false;
            this.cmdCancel.Location = new System.Drawing.Point(931, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(50, 27);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Cancel";
            this.tooltipForm.SetToolTip(this.cmdCancel, "Cancel current operation and switch to View Document mode");
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Visible = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblTopInfo
            // 
            this.lblTopInfo.AutoSize = true;
            this.lblTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTopInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTopInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lblTopInfo.Location = new System.Drawing.Point(327, 0);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new System.Drawing.Size(385, 33);
            this.lblTopInfo.TabIndex = 8;
            this.lblTopInfo.Text = "Stock Issue Voucher - Read";
            this.lblTopInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdGoFirst
            // 
            this.cmdGoFirst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdGoFirst.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGoFirst.Location = new System.Drawing.Point(3, 3);
            this.cmdGoFirst.Name = "cmdGoFirst";
            this.cmdGoFirst.Size = new System.Drawing.Size(26, 27);
            this.cmdGoFirst.TabIndex = 0;
            this.cmdGoFirst.Text = "9";
            this.tooltipForm.SetToolTip(this.cmdGoFirst, "Go to First Document [Shift+Home]");
            this.cmdGoFirst.UseVisualStyleBackColor = true;
            this.cmdGoFirst.Click += new System.EventHandler(this.cmdGoFirst_Click);
            // 
            // cmdGoPrev
            // 
            this.cmdGoPrev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdGoPrev.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGoPrev.Location = new System.Drawing.Point(35, 3);
            this.cmdGoPrev.Name = "cmdGoPrev";
            this.cmdGoPrev.Size = new System.Drawing.Size(26, 27);
            this.cmdGoPrev.TabIndex = 1;
            this.cmdGoPrev.Text = "3";
            this.tooltipForm.SetToolTip(this.cmdGoPrev, "Go to Previous Document [Shift+PageUp]");
            this.cmdGoPrev.UseVisualStyleBackColor = true;
            this.cmdGoPrev.Click += new System.EventHandler(this.cmdGoPrev_Click);
            // 
            // cmdGoNext
            // 
            this.cmdGoNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdGoNext.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGoNext.Location = new System.Drawing.Point(167, 3);
            this.cmdGoNext.Name = "cmdGoNext";
            this.cmdGoNext.Size = new System.Drawing.Size(26, 27);
            this.cmdGoNext.TabIndex = 3;
            this.cmdGoNext.Text = "4";
            this.tooltipForm.SetToolTip(this.cmdGoNext, "Go to Next Document [Shift+PageDown]");
            this.cmdGoNext.UseVisualStyleBackColor = true;
            this.cmdGoNext.Click += new System.EventHandler(this.cmdGoNext_Click);
            // 
            // cmdGoLast
            // 
            this.cmdGoLast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdGoLast.Font = new System.Drawing.Font("Webdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdGoLast.Location = new System.Drawing.Point(199, 3);
            this.cmdGoLast.Name = "cmdGoLast";
            this.cmdGoLast.Size = new System.Drawing.Size(26, 27);
            this.cmdGoLast.TabIndex = 4;
            this.cmdGoLast.Text = ":";
            this.tooltipForm.SetToolTip(this.cmdGoLast, "Go to Last Document [Shift+End]");
            this.cmdGoLast.UseVisualStyleBackColor = true;
            this.cmdGoLast.Click += new System.EventHandler(this.cmdGoLast_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Image = global::WELMERIO.Properties.Resources.Delete16;
            this.cmdDelete.Location = new System.Drawing.Point(860, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(65, 27);
            this.cmdDelete.TabIndex = 11;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdDelete, "Delete Current Document [Alt+D]");
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Visible = false;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdFindTran
            // 
            this.cmdFindTran.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdFindTran.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdFindTran.Location = new System.Drawing.Point(231, 3);
            this.cmdFindTran.Name = "cmdFindTran";
            this.cmdFindTran.Size = new System.Drawing.Size(26, 27);
            this.cmdFindTran.TabIndex = 5;
            this.cmdFindTran.Text = "N";
            this.tooltipForm.SetToolTip(this.cmdFindTran, "Find Document [Ctrl+F]");
            this.cmdFindTran.UseVisualStyleBackColor = true;
            this.cmdFindTran.Click += new System.EventHandler(this.cmdFindTran_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdEdit.Enabled = false;
            this.cmdEdit.Image = global::WELMERIO.Properties.Resources.Edit16;
            this.cmdEdit.Location = new System.Drawing.Point(789, 3);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(65, 27);
            this.cmdEdit.TabIndex = 10;
            this.cmdEdit.Text = "&Edit";
            this.cmdEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdEdit, "Edit Current Document [Alt+E]");
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Visible = false;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdAdd.Enabled = false;
            this.cmdAdd.Image = global::WELMERIO.Properties.Resources.Add16;
            this.cmdAdd.Location = new System.Drawing.Point(718, 3);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(65, 27);
            this.cmdAdd.TabIndex = 9;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdAdd, "Add New Document [Alt+A]");
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Visible = false;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // lblNavigation
            // 
            this.lblNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNavigation.Location = new System.Drawing.Point(67, 0);
            this.lblNavigation.MinimumSize = new System.Drawing.Size(94, 33);
            this.lblNavigation.Name = "lblNavigation";
            this.lblNavigation.Size = new System.Drawing.Size(94, 33);
            this.lblNavigation.TabIndex = 2;
            this.lblNavigation.Text = "No Record Found";
            this.lblNavigation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tbpTranDetails);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(978, 294);
            this.tabControl.TabIndex = 0;
            // 
            // tbpTranDetails
            // 
            this.tbpTranDetails.Controls.Add(this.rcmbCostCenter);
            this.tbpTranDetails.Controls.Add(this.rcmbProducts);
            this.tbpTranDetails.Controls.Add(this.ldrProgress);
            this.tbpTranDetails.Controls.Add(this.rcmbLedger);
            this.tbpTranDetails.Controls.Add(this.dgvProducts);
            this.tbpTranDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbpTranDetails.Location = new System.Drawing.Point(4, 22);
            this.tbpTranDetails.Name = "tbpTranDetails";
            this.tbpTranDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tbpTranDetails.Size = new System.Drawing.Size(970, 268);
            this.tbpTranDetails.TabIndex = 0;
            this.tbpTranDetails.Text = "Transaction Details [F6]";
            // 
            // rcmbCostCenter
            // 
            this.rcmbCostCenter.AutoLayoutPersistChange = true;
            this.rcmbCostCenter.AutoSearchEnabled = true;
            this.rcmbCostCenter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbCostCenter.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbCostCenter.DefaultInvisibleColumns")));
            this.rcmbCostCenter.InsertButtonText = "New Cost Center [F11]";
            this.rcmbCostCenter.Location = new System.Drawing.Point(431, 50);
            this.rcmbCostCenter.Name = "rcmbCostCenter";
            this.rcmbCostCenter.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbCostCenter.ShowDetailsButton = false;
            this.rcmbCostCenter.Size = new System.Drawing.Size(193, 21);
            this.rcmbCostCenter.TabIndex = 2;
            this.rcmbCostCenter.TagObject = null;
            this.rcmbCostCenter.TotalFieldsVisible = 1;
            this.rcmbCostCenter.Visible = false;
            this.rcmbCostCenter.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbCostCenter_RComboBoxInsertButtonClick);
            this.rcmbCostCenter.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbCostCenter_RComboBoxOptionsButtonClick);
            this.rcmbCostCenter.RComboBoxListSelected += new System.EventHandler(this.rcmbCostCenter_RComboBoxListSelected);
            this.rcmbCostCenter.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbCostCenter_RComboBoxListClosedUnselected);
            // 
            // rcmbProducts
            // 
            this.rcmbProducts.AutoLayoutPersistChange = true;
            this.rcmbProducts.AutoSearchEnabled = true;
            this.rcmbProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProducts.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
            this.rcmbProducts.Location = new System.Drawing.Point(28, 50);
            this.rcmbProducts.Name = "rcmbProducts";
            this.rcmbProducts.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProducts.ShowDetailsButton = false;
            this.rcmbProducts.ShowInsertButton = false;
            this.rcmbProducts.Size = new System.Drawing.Size(193, 21);
            this.rcmbProducts.TabIndex = 0;
            this.rcmbProducts.TagObject = null;
            this.rcmbProducts.TotalFieldsVisible = 1;
            this.rcmbProducts.VirtualMode = true;
            this.rcmbProducts.Visible = false;
            this.rcmbProducts.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbProducts_RComboBoxOptionsButtonClick);
            this.rcmbProducts.RComboBoxListSelected += new System.EventHandler(this.rcmbProducts_RComboBoxListSelected);
            this.rcmbProducts.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbProducts_RComboBoxListClosedUnselected);
            this.rcmbProducts.RComboBoxVirtualDataGridViewSearch += new System.EventHandler<WELMERIO.Controls.Custom.VirtualGridViewSearchEventArgs>(this.rcmbProducts_RComboBoxVirtualDataGridViewSearch);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            this.ldrProgress.Location = new System.Drawing.Point(240, 90);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new System.Drawing.Size(260, 90);
            this.ldrProgress.TabIndex = 2;
            // 
            // rcmbLedger
            // 
            this.rcmbLedger.AutoLayoutPersistChange = true;
            this.rcmbLedger.AutoSearchEnabled = true;
            this.rcmbLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbLedger.DefaultInvisibleColumns")));
            this.rcmbLedger.DetailButtonText = "New Ledger [F10]";
            this.rcmbLedger.InsertButtonText = "New Party [F11]";
            this.rcmbLedger.Location = new System.Drawing.Point(227, 50);
            this.rcmbLedger.Name = "rcmbLedger";
            this.rcmbLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbLedger.Size = new System.Drawing.Size(193, 21);
            this.rcmbLedger.TabIndex = 1;
            this.rcmbLedger.TagObject = null;
            this.rcmbLedger.TotalFieldsVisible = 1;
            this.rcmbLedger.Visible = false;
            this.rcmbLedger.RComboBoxDetailsButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxDetailsButtonClick);
            this.rcmbLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxInsertButtonClick);
            this.rcmbLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxOptionsButtonClick);
            this.rcmbLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbLedger_RComboBoxListSelected);
            this.rcmbLedger.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbLedger_RComboBoxListClosedUnselected);
            // 
            // dgvProducts
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvProducts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colBarcodeSearch,
            this.colProduct,
            this.colQty,
            this.colUnit,
            this.colRate,
            this.colAmount,
            this.colLedger,
            this.colCostCenter,
            this.colDescription});
            this.dgvProducts.ContextMenuStrip = this.ctxmnuIssueDGV;
            this.dgvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProducts.Location = new System.Drawing.Point(3, 3);
            this.dgvProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProducts.Size = new System.Drawing.Size(964, 262);
            this.dgvProducts.TabIndex = 0;
            this.dgvProducts.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvProducts_CellBeginEdit);
            this.dgvProducts.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEndEdit);
            this.dgvProducts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEnter);
            this.dgvProducts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DGV_MyItemComboIssueResolve_CellValidating);
            this.dgvProducts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellValueChanged);
            this.dgvProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
            this.dgvProducts.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProducts_RowsAdded);
            this.dgvProducts.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvProducts_RowsRemoved);
            this.dgvProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProducts_KeyDown);
            // 
            // colSL
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.colSL.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSL.HeaderText = "SL.";
            this.colSL.MinimumWidth = 25;
            this.colSL.Name = "colSL";
            this.colSL.ReadOnly = true;
            this.colSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSL.ToolTipText = "Serial No.";
            this.colSL.Width = 25;
            // 
            // colBarcodeSearch
            // 
            this.colBarcodeSearch.HeaderText = "Barcode";
            this.colBarcodeSearch.MaxInputLength = 30;
            this.colBarcodeSearch.MinimumWidth = 55;
            this.colBarcodeSearch.Name = "colBarcodeSearch";
            this.colBarcodeSearch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBarcodeSearch.ToolTipText = "Select Product by Barcode input";
            this.colBarcodeSearch.Width = 60;
            // 
            // colProduct
            // 
            this.colProduct.HeaderText = "Product";
            this.colProduct.MinimumWidth = 150;
            this.colProduct.Name = "colProduct";
            this.colProduct.ReadOnly = true;
            this.colProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProduct.ToolTipText = "List of Product";
            this.colProduct.Width = 200;
            // 
            // colQty
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle3;
            this.colQty.HeaderText = "Quantity";
            this.colQty.MinimumWidth = 45;
            this.colQty.Name = "colQty";
            this.colQty.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQty.ToolTipText = "Issue Quantity";
            this.colQty.Width = 60;
            // 
            // colUnit
            // 
            this.colUnit.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnit.HeaderText = "Unit";
            this.colUnit.MinimumWidth = 30;
            this.colUnit.Name = "colUnit";
            this.colUnit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colUnit.ToolTipText = "Issue Unit";
            this.colUnit.Width = 60;
            // 
            // colRate
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00";
            this.colRate.DefaultCellStyle = dataGridViewCellStyle4;
            this.colRate.HeaderText = "Rate";
            this.colRate.MaxInputLength = 15;
            this.colRate.MinimumWidth = 45;
            this.colRate.Name = "colRate";
            this.colRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRate.ToolTipText = "Issue Rate";
            this.colRate.Width = 60;
            // 
            // colAmount
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.ForestGreen;
            dataGridViewCellStyle5.Format = "0.00";
            this.colAmount.DefaultCellStyle = dataGridViewCellStyle5;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.MaxInputLength = 15;
            this.colAmount.MinimumWidth = 50;
            this.colAmount.Name = "colAmount";
            this.colAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAmount.ToolTipText = "Amount";
            this.colAmount.Width = 80;
            // 
            // colLedger
            // 
            this.colLedger.HeaderText = "Ledger";
            this.colLedger.MinimumWidth = 150;
            this.colLedger.Name = "colLedger";
            this.colLedger.ReadOnly = true;
            this.colLedger.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLedger.ToolTipText = "Applicable Ledger List";
            this.colLedger.Width = 200;
            // 
            // colCostCenter
            // 
            this.colCostCenter.HeaderText = "Cost-Center";
            this.colCostCenter.MinimumWidth = 150;
            this.colCostCenter.Name = "colCostCenter";
            this.colCostCenter.ReadOnly = true;
            this.colCostCenter.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCostCenter.ToolTipText = "Applicable Cost Center";
            this.colCostCenter.Width = 150;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = "Description";
            this.colDescription.MaxInputLength = 255;
            this.colDescription.MinimumWidth = 20;
            this.colDescription.Name = "colDescription";
            this.colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ctxmnuIssueDGV
            // 
            this.ctxmnuIssueDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIssueDGVInsertRow,
            this.tsmiIssueDGVDelRow,
            this.tsmiIssueDGVSep1,
            this.tsmiIssueDGVExport,
            this.tsmiIssueDGVSep2,
            this.tsmiIssueDGVSkip});
            this.ctxmnuIssueDGV.Name = "contextMenuDGV";
            this.ctxmnuIssueDGV.Size = new System.Drawing.Size(134, 104);
            this.ctxmnuIssueDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuIssueDGV_Opening);
            // 
            // tsmiIssueDGVInsertRow
            // 
            this.tsmiIssueDGVInsertRow.Name = "tsmiIssueDGVInsertRow";
            this.tsmiIssueDGVInsertRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiIssueDGVInsertRow.Text = "Insert Row";
            this.tsmiIssueDGVInsertRow.Click += new System.EventHandler(this.tsmiIssueDGVInsertRow_Click);
            // 
            // tsmiIssueDGVDelRow
            // 
            this.tsmiIssueDGVDelRow.Name = "tsmiIssueDGVDelRow";
            this.tsmiIssueDGVDelRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiIssueDGVDelRow.Text = "Delete Row";
            this.tsmiIssueDGVDelRow.Click += new System.EventHandler(this.tsmiIssueDGVDelRow_Click);
            // 
            // tsmiIssueDGVSep1
            // 
            this.tsmiIssueDGVSep1.Name = "tsmiIssueDGVSep1";
            this.tsmiIssueDGVSep1.Size = new System.Drawing.Size(130, 6);
            // 
            // tsmiIssueDGVExport
            // 
            this.tsmiIssueDGVExport.Name = "tsmiIssueDGVExport";
            this.tsmiIssueDGVExport.Size = new System.Drawing.Size(133, 22);
            this.tsmiIssueDGVExport.Text = "Export";
            this.tsmiIssueDGVExport.Click += new System.EventHandler(this.tsmiIssueDGVExport_Click);
            // 
            // tsmiIssueDGVSep2
            // 
            this.tsmiIssueDGVSep2.Name = "tsmiIssueDGVSep2";
            this.tsmiIssueDGVSep2.Size = new System.Drawing.Size(130, 6);
            // 
            // tsmiIssueDGVSkip
            // 
            this.tsmiIssueDGVSkip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIssueDGVSkipSL,
            this.tsmiIssueDGVSkipProduct,
            this.tsmiIssueDGVSkipQuantity,
            this.tsmiIssueDGVSkipUnit,
            this.tsmiIssueDGVSkipRate,
            this.tsmiIssueDGVSkipAmount,
            this.tsmiIssueDGVSkipLedger,
            this.tsmiIssueDGVSkipCostCenter,
            this.tsmiIssueDGVSkipDescription});
            this.tsmiIssueDGVSkip.Name = "tsmiIssueDGVSkip";
            this.tsmiIssueDGVSkip.Size = new System.Drawing.Size(133, 22);
            this.tsmiIssueDGVSkip.Text = "Skip";
            // 
            // tsmiIssueDGVSkipSL
            // 
            this.tsmiIssueDGVSkipSL.Checked = true;
            this.tsmiIssueDGVSkipSL.CheckOnClick = true;
            this.tsmiIssueDGVSkipSL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiIssueDGVSkipSL.Name = "tsmiIssueDGVSkipSL";
            this.tsmiIssueDGVSkipSL.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipSL.Text = "SL";
            this.tsmiIssueDGVSkipSL.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // tsmiIssueDGVSkipProduct
            // 
            this.tsmiIssueDGVSkipProduct.CheckOnClick = true;
            this.tsmiIssueDGVSkipProduct.Name = "tsmiIssueDGVSkipProduct";
            this.tsmiIssueDGVSkipProduct.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipProduct.Text = "Product";
            this.tsmiIssueDGVSkipProduct.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // tsmiIssueDGVSkipQuantity
            // 
            this.tsmiIssueDGVSkipQuantity.CheckOnClick = true;
            this.tsmiIssueDGVSkipQuantity.Name = "tsmiIssueDGVSkipQuantity";
            this.tsmiIssueDGVSkipQuantity.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipQuantity.Text = "Quantity";
            this.tsmiIssueDGVSkipQuantity.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // tsmiIssueDGVSkipUnit
            // 
            this.tsmiIssueDGVSkipUnit.CheckOnClick = true;
            this.tsmiIssueDGVSkipUnit.Name = "tsmiIssueDGVSkipUnit";
            this.tsmiIssueDGVSkipUnit.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipUnit.Text = "Unit";
            this.tsmiIssueDGVSkipUnit.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // tsmiIssueDGVSkipRate
            // 
            this.tsmiIssueDGVSkipRate.CheckOnClick = true;
            this.tsmiIssueDGVSkipRate.Name = "tsmiIssueDGVSkipRate";
            this.tsmiIssueDGVSkipRate.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipRate.Text = "Rate";
            this.tsmiIssueDGVSkipRate.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // tsmiIssueDGVSkipAmount
            // 
            this.tsmiIssueDGVSkipAmount.CheckOnClick = true;
            this.tsmiIssueDGVSkipAmount.Name = "tsmiIssueDGVSkipAmount";
            this.tsmiIssueDGVSkipAmount.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipAmount.Text = "Amount";
            this.tsmiIssueDGVSkipAmount.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // tsmiIssueDGVSkipLedger
            // 
            this.tsmiIssueDGVSkipLedger.CheckOnClick = true;
            this.tsmiIssueDGVSkipLedger.Name = "tsmiIssueDGVSkipLedger";
            this.tsmiIssueDGVSkipLedger.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipLedger.Text = "Ledger";
            this.tsmiIssueDGVSkipLedger.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // tsmiIssueDGVSkipCostCenter
            // 
            this.tsmiIssueDGVSkipCostCenter.CheckOnClick = true;
            this.tsmiIssueDGVSkipCostCenter.Name = "tsmiIssueDGVSkipCostCenter";
            this.tsmiIssueDGVSkipCostCenter.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipCostCenter.Text = "Cost-Center";
            this.tsmiIssueDGVSkipCostCenter.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // tsmiIssueDGVSkipDescription
            // 
            this.tsmiIssueDGVSkipDescription.CheckOnClick = true;
            this.tsmiIssueDGVSkipDescription.Name = "tsmiIssueDGVSkipDescription";
            this.tsmiIssueDGVSkipDescription.Size = new System.Drawing.Size(138, 22);
            this.tsmiIssueDGVSkipDescription.Text = "Description";
            this.tsmiIssueDGVSkipDescription.Click += new System.EventHandler(this.tsmiIssueDGVSkipColSetBySubMenu_Click);
            // 
            // lblDocDate
            // 
            this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocDate.Location = new System.Drawing.Point(190, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(66, 25);
            this.lblDocDate.TabIndex = 2;
            this.lblDocDate.Text = "Doc. Da&te";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocNo
            // 
            this.txtDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDocNo.Location = new System.Drawing.Point(83, 3);
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.ReadOnly = true;
            this.txtDocNo.Size = new System.Drawing.Size(101, 20);
            this.txtDocNo.TabIndex = 1;
            this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblDocNo
            // 
            this.lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocNo.Location = new System.Drawing.Point(3, 0);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(74, 25);
            this.lblDocNo.TabIndex = 0;
            this.lblDocNo.Text = "Doc. &No.";
            this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpTopInputs
            // 
            this.tlpTopInputs.ColumnCount = 8;
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopInputs.Controls.Add(this.rcmbDocumentLedger, 1, 1);
            this.tlpTopInputs.Controls.Add(this.lblPurchaseLedger, 0, 1);
            this.tlpTopInputs.Controls.Add(this.cmbLocation, 5, 0);
            this.tlpTopInputs.Controls.Add(this.lblLocation, 4, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 4, 1);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 5, 1);
            this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
            this.tlpTopInputs.Controls.Add(this.chkIssueReturn, 6, 0);
            this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
            this.tlpTopInputs.Name = "tlpTopInputs";
            this.tlpTopInputs.RowCount = 2;
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpTopInputs.Size = new System.Drawing.Size(984, 51);
            this.tlpTopInputs.TabIndex = 1;
            // 
            // rcmbDocumentLedger
            // 
            this.rcmbDocumentLedger.AutoLayoutPersistChange = true;
            this.rcmbDocumentLedger.AutoSearchEnabled = true;
            this.rcmbDocumentLedger.AutoSize = true;
            this.rcmbDocumentLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tlpTopInputs.SetColumnSpan(this.rcmbDocumentLedger, 3);
            this.rcmbDocumentLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbDocumentLedger.DefaultInvisibleColumns")));
            this.rcmbDocumentLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbDocumentLedger.Field1WidthSize = 65F;
            this.rcmbDocumentLedger.Field2WidthSize = 45F;
            this.rcmbDocumentLedger.Field3WidthSize = 0F;
            this.rcmbDocumentLedger.Field3WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            this.rcmbDocumentLedger.Location = new System.Drawing.Point(83, 28);
            this.rcmbDocumentLedger.Name = "rcmbDocumentLedger";
            this.rcmbDocumentLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbDocumentLedger.ShowDetailsButton = false;
            this.rcmbDocumentLedger.ShowInsertButton = false;
            this.rcmbDocumentLedger.Size = new System.Drawing.Size(274, 22);
            this.rcmbDocumentLedger.TabIndex = 8;
            this.rcmbDocumentLedger.Tag = "0";
            this.rcmbDocumentLedger.TagObject = null;
            this.rcmbDocumentLedger.Text1 = "A/C";
            this.rcmbDocumentLedger.Text2 = "0.00";
            this.rcmbDocumentLedger.Text3 = "0";
            this.rcmbDocumentLedger.TotalFieldsVisible = 2;
            this.rcmbDocumentLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbDocumentLedger_RComboBoxOptionsButtonClick);
            this.rcmbDocumentLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbDocumentLedger_RComboBoxListSelected);
            this.rcmbDocumentLedger.Enter += new System.EventHandler(this.rcmbDocumentLedger_Enter);
            this.rcmbDocumentLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbDocumentLedger_KeyDown);
            // 
            // lblPurchaseLedger
            // 
            this.lblPurchaseLedger.AutoSize = true;
            this.lblPurchaseLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPurchaseLedger.Location = new System.Drawing.Point(3, 25);
            this.lblPurchaseLedger.Name = "lblPurchaseLedger";
            this.lblPurchaseLedger.Size = new System.Drawing.Size(74, 28);
            this.lblPurchaseLedger.TabIndex = 7;
            this.lblPurchaseLedger.Text = "Pur&ch. Ledger";
            this.lblPurchaseLedger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLocation
            // 
            this.cmbLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.Location = new System.Drawing.Point(431, 3);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new System.Drawing.Size(200, 21);
            this.cmbLocation.TabIndex = 5;
            this.cmbLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblLocation
            // 
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(363, 0);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(62, 25);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "Location";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLocation.UseMnemonic = false;
            // 
            // lblRemarks
            // 
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(363, 25);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(62, 28);
            this.lblRemarks.TabIndex = 9;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 3);
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(431, 28);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(550, 20);
            this.txtRemarks.TabIndex = 10;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.Location = new System.Drawing.Point(262, 3);
            this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new System.Drawing.Size(95, 20);
            this.dtpDocDate.TabIndex = 3;
            this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // chkIssueReturn
            // 
            this.chkIssueReturn.AutoSize = true;
            this.chkIssueReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkIssueReturn.Location = new System.Drawing.Point(637, 3);
            this.chkIssueReturn.Name = "chkIssueReturn";
            this.chkIssueReturn.Size = new System.Drawing.Size(86, 19);
            this.chkIssueReturn.TabIndex = 6;
            this.chkIssueReturn.Text = "Issue Return";
            this.chkIssueReturn.UseVisualStyleBackColor = true;
            this.chkIssueReturn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Controls.Add(this.tabControl, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 121);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Size = new System.Drawing.Size(984, 300);
            this.tlpMiddle.TabIndex = 2;
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.WorkerReportsProgress = true;
            this.bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            this.bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // bgwLoadSelectedProduct
            // 
            this.bgwLoadSelectedProduct.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadSelectedProduct_DoWork);
            this.bgwLoadSelectedProduct.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadSelectedProduct_RunWorkerCompleted);
            // 
            // bgwLoadControlData
            // 
            this.bgwLoadControlData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadControlData_DoWork);
            this.bgwLoadControlData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadControlData_RunWorkerCompleted);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // tmrReselectRowBarcode
            // 
            this.tmrReselectRowBarcode.Interval = 200;
            this.tmrReselectRowBarcode.Tick += new System.EventHandler(this.tmrReselectRowBarcode_Tick);
            // 
            // bgwNegativeStockCheck
            // 
            this.bgwNegativeStockCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwNegativeStockCheck_DoWork);
            this.bgwNegativeStockCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwNegativeStockCheck_RunWorkerCompleted);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Controls.Add(this.lblTranPeriodLockMsg);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(984, 38);
            this.picHeader.TabIndex = 28;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.StockIssue32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(949, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 34;
            // 
            // lblTranPeriodLockMsg
            // 
            this.lblTranPeriodLockMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTranPeriodLockMsg.AutoSize = true;
            this.lblTranPeriodLockMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblTranPeriodLockMsg.ForeColor = System.Drawing.Color.GhostWhite;
            this.lblTranPeriodLockMsg.Location = new System.Drawing.Point(808, 20);
            this.lblTranPeriodLockMsg.Name = "lblTranPeriodLockMsg";
            this.lblTranPeriodLockMsg.Size = new System.Drawing.Size(135, 13);
            this.lblTranPeriodLockMsg.TabIndex = 36;
            this.lblTranPeriodLockMsg.Text = "Transaction Period Locked";
            this.lblTranPeriodLockMsg.Visible = false;
            // 
            // StockIssueVoucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 452);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.tlpNetBal);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "StockIssueVoucher";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Stock Issue Voucher";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.tlpNetBal.ResumeLayout(false);
            this.tlpNetBal.PerformLayout();
            this.tlpTopButtons.ResumeLayout(false);
            this.tlpTopButtons.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tbpTranDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
            this.ctxmnuIssueDGV.ResumeLayout(false);
            this.tlpTopInputs.ResumeLayout(false);
            this.tlpTopInputs.PerformLayout();
            this.tlpMiddle.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
