namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseOrderDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseOrderDoc));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblQtyTotal = new System.Windows.Forms.Label();
            this.lblEstimateAmount = new System.Windows.Forms.Label();
            this.lblQtyTotalCaption = new System.Windows.Forms.Label();
            this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblDocUID = new System.Windows.Forms.Label();
            this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.lblEstimate = new System.Windows.Forms.Label();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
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
            this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.txtPurcDocRefCount = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblCapPurcDocNo = new System.Windows.Forms.Label();
            this.dtpDelivery = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.label1 = new System.Windows.Forms.Label();
            this.rcmbPartyLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.lblPartyLedger = new System.Windows.Forms.Label();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.chkDocMarkClosed = new System.Windows.Forms.CheckBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.ctxmnuTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTabSkipSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tbpProductDetails = new System.Windows.Forms.TabPage();
            this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvProducts = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitQty = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRowID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuProductDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiProdDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProdDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProdGridColVisibleSkipSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tbpAdditional = new System.Windows.Forms.TabPage();
            this.dgvfiAdditionalData = new WELMERIO.Controls.Extended.DataGridViewFormInput();
            this.ctxmnuExport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOtherDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
            this.tmrActivateForm = new System.Windows.Forms.Timer(this.components);
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.bgwLoadControlData = new System.ComponentModel.BackgroundWorker();
            this.bgwSaveNewDoc = new System.ComponentModel.BackgroundWorker();
            this.bgwUpdateDoc = new System.ComponentModel.BackgroundWorker();
            this.bgwDeleteDoc = new System.ComponentModel.BackgroundWorker();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.panBanner = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tmrReselectRowBarcode = new System.Windows.Forms.Timer(this.components);
            this.tlpTopBarBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblPointOfSupply = new System.Windows.Forms.Label();
            this.lblDocIDDisplay = new System.Windows.Forms.Label();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.lblUpdatePartyGSTIN = new System.Windows.Forms.Label();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.tlpNetBal.SuspendLayout();
            this.tlpTopButtons.SuspendLayout();
            this.tlpTopInputs.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.ctxmnuTab.SuspendLayout();
            this.tbpProductDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
            this.ctxmnuProductDGV.SuspendLayout();
            this.tbpAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvfiAdditionalData)).BeginInit();
            this.ctxmnuExport.SuspendLayout();
            this.panBanner.SuspendLayout();
            this.tlpTopBarBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 8;
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.Controls.Add(this.lblQtyTotal, 3, 0);
            this.tlpNetBal.Controls.Add(this.lblEstimateAmount, 5, 0);
            this.tlpNetBal.Controls.Add(this.lblQtyTotalCaption, 2, 0);
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 7, 0);
            this.tlpNetBal.Controls.Add(this.lblDocUID, 1, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.lblEstimate, 4, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 6, 0);
            this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpNetBal.Location = new System.Drawing.Point(0, 420);
            this.tlpNetBal.Name = "tlpNetBal";
            this.tlpNetBal.RowCount = 1;
            this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.Size = new System.Drawing.Size(984, 31);
            this.tlpNetBal.TabIndex = 4;
            // 
            // lblQtyTotal
            // 
            this.lblQtyTotal.AutoSize = true;
            this.lblQtyTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotal.ForeColor = System.Drawing.Color.Olive;
            this.lblQtyTotal.Location = new System.Drawing.Point(538, 0);
            this.lblQtyTotal.MinimumSize = new System.Drawing.Size(50, 26);
            this.lblQtyTotal.Name = "lblQtyTotal";
            this.lblQtyTotal.Size = new System.Drawing.Size(50, 31);
            this.lblQtyTotal.TabIndex = 3;
            this.lblQtyTotal.Text = "0.000";
            this.lblQtyTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEstimateAmount
            // 
            this.lblEstimateAmount.AutoSize = true;
            this.lblEstimateAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEstimateAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEstimateAmount.Location = new System.Drawing.Point(647, 0);
            this.lblEstimateAmount.MinimumSize = new System.Drawing.Size(139, 31);
            this.lblEstimateAmount.Name = "lblEstimateAmount";
            this.lblEstimateAmount.Size = new System.Drawing.Size(139, 31);
            this.lblEstimateAmount.TabIndex = 5;
            this.lblEstimateAmount.Tag = "0";
            this.lblEstimateAmount.Text = "0.00";
            this.lblEstimateAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tooltipForm.SetToolTip(this.lblEstimateAmount, "Estimated Order Amount");
            // 
            // lblQtyTotalCaption
            // 
            this.lblQtyTotalCaption.AutoSize = true;
            this.lblQtyTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotalCaption.ForeColor = System.Drawing.Color.Olive;
            this.lblQtyTotalCaption.Location = new System.Drawing.Point(91, 0);
            this.lblQtyTotalCaption.Name = "lblQtyTotalCaption";
            this.lblQtyTotalCaption.Size = new System.Drawing.Size(441, 31);
            this.lblQtyTotalCaption.TabIndex = 2;
            this.lblQtyTotalCaption.Text = "Qty. Total";
            this.lblQtyTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.cmdSavePrint.TabIndex = 7;
            this.cmdSavePrint.Text = "&Print [F11]";
            this.cmdSavePrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSavePrint, "Save the current document and prints Barcode [F11 or Ctrl+P]");
            this.cmdSavePrint.UseVisualStyleBackColor = true;
            this.cmdSavePrint.Visible = false;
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
            this.lblDocUID.TabIndex = 1;
            this.lblDocUID.Text = "User";
            this.lblDocUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltipForm.SetToolTip(this.lblDocUID, "Document User (Creator / Modifier)");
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
            this.chkConfirmation.TabIndex = 0;
            this.chkConfirmation.Text = "Alert";
            this.tooltipForm.SetToolTip(this.chkConfirmation, "Enable / Disable Alert Dialog");
            this.chkConfirmation.UseVisualStyleBackColor = true;
            // 
            // lblEstimate
            // 
            this.lblEstimate.AutoSize = true;
            this.lblEstimate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEstimate.Location = new System.Drawing.Point(594, 0);
            this.lblEstimate.Name = "lblEstimate";
            this.lblEstimate.Size = new System.Drawing.Size(47, 31);
            this.lblEstimate.TabIndex = 4;
            this.lblEstimate.Text = "Estimate";
            this.lblEstimate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdSave
            // 
            this.cmdSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSave.Enabled = false;
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(792, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 6;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSave, "Save the current document [F10 or Ctrl+S]");
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Visible = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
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
            this.tlpTopButtons.Enabled = false;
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
            this.cmdReprintVoucher.Visible = false;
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
            this.lblTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTopInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTopInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lblTopInfo.Location = new System.Drawing.Point(327, 0);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new System.Drawing.Size(385, 33);
            this.lblTopInfo.TabIndex = 8;
            this.lblTopInfo.Text = "Purchase Order Doc - Read";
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
            this.cmdGoFirst.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            this.lblNavigation.AutoSize = true;
            this.lblNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNavigation.Location = new System.Drawing.Point(67, 0);
            this.lblNavigation.MinimumSize = new System.Drawing.Size(94, 33);
            this.lblNavigation.Name = "lblNavigation";
            this.lblNavigation.Size = new System.Drawing.Size(94, 33);
            this.lblNavigation.TabIndex = 2;
            this.lblNavigation.Text = "No Record Found";
            this.lblNavigation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpTopInputs
            // 
            this.tlpTopInputs.ColumnCount = 11;
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.Controls.Add(this.txtPurcDocRefCount, 5, 0);
            this.tlpTopInputs.Controls.Add(this.lblCapPurcDocNo, 4, 0);
            this.tlpTopInputs.Controls.Add(this.dtpDelivery, 9, 0);
            this.tlpTopInputs.Controls.Add(this.label1, 8, 0);
            this.tlpTopInputs.Controls.Add(this.rcmbPartyLedger, 7, 0);
            this.tlpTopInputs.Controls.Add(this.lblPartyLedger, 6, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
            this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 0, 1);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 1, 1);
            this.tlpTopInputs.Controls.Add(this.chkDocMarkClosed, 10, 0);
            this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopInputs.Enabled = false;
            this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
            this.tlpTopInputs.Name = "tlpTopInputs";
            this.tlpTopInputs.RowCount = 2;
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInputs.Size = new System.Drawing.Size(984, 53);
            this.tlpTopInputs.TabIndex = 1;
            // 
            // txtPurcDocRefCount
            // 
            this.txtPurcDocRefCount.Enabled = false;
            this.txtPurcDocRefCount.Location = new System.Drawing.Point(409, 3);
            this.txtPurcDocRefCount.MinimumSize = new System.Drawing.Size(95, 20);
            this.txtPurcDocRefCount.Name = "txtPurcDocRefCount";
            this.txtPurcDocRefCount.ReadOnly = true;
            this.txtPurcDocRefCount.Size = new System.Drawing.Size(95, 20);
            this.txtPurcDocRefCount.TabIndex = 5;
            this.txtPurcDocRefCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblCapPurcDocNo
            // 
            this.lblCapPurcDocNo.AutoSize = true;
            this.lblCapPurcDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCapPurcDocNo.Location = new System.Drawing.Point(322, 0);
            this.lblCapPurcDocNo.Name = "lblCapPurcDocNo";
            this.lblCapPurcDocNo.Size = new System.Drawing.Size(81, 28);
            this.lblCapPurcDocNo.TabIndex = 4;
            this.lblCapPurcDocNo.Text = "Purc. Doc. Ref.";
            this.lblCapPurcDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDelivery
            // 
            this.dtpDelivery.Location = new System.Drawing.Point(781, 3);
            this.dtpDelivery.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDelivery.Name = "dtpDelivery";
            this.dtpDelivery.ReadOnly = true;
            this.dtpDelivery.Size = new System.Drawing.Size(95, 20);
            this.dtpDelivery.TabIndex = 9;
            this.dtpDelivery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(720, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 28);
            this.label1.TabIndex = 8;
            this.label1.Text = "Deli&very";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rcmbPartyLedger
            // 
            this.rcmbPartyLedger.AutoLayoutPersistChange = true;
            this.rcmbPartyLedger.AutoSearchEnabled = true;
            this.rcmbPartyLedger.AutoSize = true;
            this.rcmbPartyLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbPartyLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbPartyLedger.DefaultInvisibleColumns")));
            this.rcmbPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbPartyLedger.Field1WidthSize = 65F;
            this.rcmbPartyLedger.Field2WidthSize = 45F;
            this.rcmbPartyLedger.Field3WidthSize = 0F;
            this.rcmbPartyLedger.Field3WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            this.rcmbPartyLedger.InsertButtonText = "New Party [F11]";
            this.rcmbPartyLedger.Location = new System.Drawing.Point(583, 3);
            this.rcmbPartyLedger.Name = "rcmbPartyLedger";
            this.rcmbPartyLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbPartyLedger.ShowDetailsButton = false;
            this.rcmbPartyLedger.Size = new System.Drawing.Size(131, 22);
            this.rcmbPartyLedger.TabIndex = 7;
            this.rcmbPartyLedger.Tag = "0";
            this.rcmbPartyLedger.TagObject = null;
            this.rcmbPartyLedger.Text1 = "A/C";
            this.rcmbPartyLedger.Text2 = "0.00";
            this.rcmbPartyLedger.Text3 = "0";
            this.rcmbPartyLedger.TotalFieldsVisible = 2;
            this.rcmbPartyLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbPartyLedger_RComboBoxInsertButtonClick);
            this.rcmbPartyLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbPartyLedger_RComboBoxFilterOptionClicked);
            this.rcmbPartyLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbPartyLedger_RComboBoxListSelected);
            this.rcmbPartyLedger.RComboBoxFilterOptionClicked += new System.EventHandler<WELMERIO.Controls.Custom.FilterOption>(this.rcmbPartyLedger_RComboBoxOptionsButtonClick);
            this.rcmbPartyLedger.Enter += new System.EventHandler(this.rcmbPartyLedger_Enter);
            this.rcmbPartyLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbPartyLedger_KeyDown);
            // 
            // lblPartyLedger
            // 
            this.lblPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartyLedger.Location = new System.Drawing.Point(510, 0);
            this.lblPartyLedger.Name = "lblPartyLedger";
            this.lblPartyLedger.Size = new System.Drawing.Size(67, 28);
            this.lblPartyLedger.TabIndex = 6;
            this.lblPartyLedger.Text = "Part&y";
            this.lblPartyLedger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDocNo
            // 
            this.lblDocNo.AutoSize = true;
            this.lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocNo.Location = new System.Drawing.Point(3, 0);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(50, 28);
            this.lblDocNo.TabIndex = 0;
            this.lblDocNo.Text = "Doc. &No.";
            this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tooltipForm.SetToolTip(this.lblDocNo, "Document Number");
            // 
            // txtDocNo
            // 
            this.txtDocNo.Location = new System.Drawing.Point(59, 3);
            this.txtDocNo.MinimumSize = new System.Drawing.Size(95, 20);
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.ReadOnly = true;
            this.txtDocNo.Size = new System.Drawing.Size(95, 20);
            this.txtDocNo.TabIndex = 1;
            this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblDocDate
            // 
            this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocDate.Location = new System.Drawing.Point(160, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(55, 28);
            this.lblDocDate.TabIndex = 2;
            this.lblDocDate.Text = "Da&te";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.Location = new System.Drawing.Point(221, 3);
            this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new System.Drawing.Size(95, 20);
            this.dtpDocDate.TabIndex = 3;
            this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(3, 28);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(50, 26);
            this.lblRemarks.TabIndex = 11;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 10);
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(59, 31);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(922, 20);
            this.txtRemarks.TabIndex = 12;
            this.txtRemarks.TrimTextOnLeave = true;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // chkDocMarkClosed
            // 
            this.chkDocMarkClosed.AutoSize = true;
            this.chkDocMarkClosed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkDocMarkClosed.Location = new System.Drawing.Point(882, 3);
            this.chkDocMarkClosed.Name = "chkDocMarkClosed";
            this.chkDocMarkClosed.Size = new System.Drawing.Size(99, 22);
            this.chkDocMarkClosed.TabIndex = 10;
            this.chkDocMarkClosed.Text = "Mark as Closed";
            this.tooltipForm.SetToolTip(this.chkDocMarkClosed, "If marked closed this document will not be available in challan or bill");
            this.chkDocMarkClosed.UseVisualStyleBackColor = true;
            this.chkDocMarkClosed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // tabControl
            // 
            this.tabControl.ContextMenuStrip = this.ctxmnuTab;
            this.tabControl.Controls.Add(this.tbpProductDetails);
            this.tabControl.Controls.Add(this.tbpAdditional);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Enabled = false;
            this.tabControl.Location = new System.Drawing.Point(0, 123);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new System.Drawing.Size(984, 297);
            this.tabControl.TabIndex = 0;
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // ctxmnuTab
            // 
            this.ctxmnuTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTabSkipSetting});
            this.ctxmnuTab.Name = "ctxmnuTab";
            this.ctxmnuTab.Size = new System.Drawing.Size(159, 26);
            // 
            // tsmiTabSkipSetting
            // 
            this.tsmiTabSkipSetting.Name = "tsmiTabSkipSetting";
            this.tsmiTabSkipSetting.Size = new System.Drawing.Size(158, 22);
            this.tsmiTabSkipSetting.Text = "Tab Skip Setting";
            this.tsmiTabSkipSetting.Click += new System.EventHandler(this.tsmiTabSkipSetting_Click);
            // 
            // tbpProductDetails
            // 
            this.tbpProductDetails.Controls.Add(this.rcmbProducts);
            this.tbpProductDetails.Controls.Add(this.dgvProducts);
            this.tbpProductDetails.Location = new System.Drawing.Point(4, 22);
            this.tbpProductDetails.Name = "tbpProductDetails";
            this.tbpProductDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tbpProductDetails.Size = new System.Drawing.Size(976, 271);
            this.tbpProductDetails.TabIndex = 0;
            this.tbpProductDetails.Text = "Product Details [F6]";
            this.tbpProductDetails.ToolTipText = "Transaction Product";
            // 
            // rcmbProducts
            // 
            this.rcmbProducts.AutoLayoutPersistChange = true;
            this.rcmbProducts.AutoSearchEnabled = true;
            this.rcmbProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProducts.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
            this.rcmbProducts.Location = new System.Drawing.Point(55, 45);
            this.rcmbProducts.Name = "rcmbProducts";
            this.rcmbProducts.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProducts.ShowDetailsButton = false;
            this.rcmbProducts.Size = new System.Drawing.Size(196, 20);
            this.rcmbProducts.TabIndex = 1;
            this.rcmbProducts.TagObject = null;
            this.rcmbProducts.TotalFieldsVisible = 1;
            this.rcmbProducts.VirtualMode = true;
            this.rcmbProducts.Visible = false;
            this.rcmbProducts.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbProducts_RComboBoxInsertButtonClick);
            this.rcmbProducts.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbProducts_RComboBoxOptionsButtonClick);
            this.rcmbProducts.RComboBoxListSelected += new System.EventHandler(this.rcmbProducts_RComboBoxListSelected);
            this.rcmbProducts.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbProducts_RComboBoxListClosedUnselected);
            this.rcmbProducts.RComboBoxVirtualDataGridViewSearch += new System.EventHandler<WELMERIO.Controls.Custom.VirtualGridViewSearchEventArgs>(this.rcmbProducts_RComboBoxVirtualDataGridViewSearch);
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
            this.colUnitQty,
            this.colRate,
            this.colProductValue,
            this.colDescription,
            this.colRowID});
            this.dgvProducts.ContextMenuStrip = this.ctxmnuProductDGV;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProducts.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProducts.Location = new System.Drawing.Point(3, 3);
            this.dgvProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProducts.Size = new System.Drawing.Size(970, 265);
            this.dgvProducts.TabIndex = 0;
            this.dgvProducts.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvProducts_CellBeginEdit);
            this.dgvProducts.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEndEdit);
            this.dgvProducts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEnter);
            this.dgvProducts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DGV_MyItemComboIssueResolve_CellValidating);
            this.dgvProducts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellValueChanged);
            this.dgvProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
            this.dgvProducts.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProducts_RowsAdded);
            this.dgvProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProducts_KeyDown);
            // 
            // colSL
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.colSL.DefaultCellStyle = dataGridViewCellStyle3;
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
            this.colProduct.ToolTipText = "Purchasable Products";
            this.colProduct.Width = 200;
            // 
            // colQty
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle4;
            this.colQty.HeaderText = "Quantity";
            this.colQty.MaxInputLength = 15;
            this.colQty.MinimumWidth = 45;
            this.colQty.Name = "colQty";
            this.colQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQty.ToolTipText = "Quantity";
            this.colQty.Width = 60;
            // 
            // colUnitQty
            // 
            this.colUnitQty.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnitQty.HeaderText = "Unit";
            this.colUnitQty.MinimumWidth = 30;
            this.colUnitQty.Name = "colUnitQty";
            this.colUnitQty.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colUnitQty.ToolTipText = "Unit for Quantity";
            this.colUnitQty.Width = 60;
            // 
            // colRate
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00";
            this.colRate.DefaultCellStyle = dataGridViewCellStyle5;
            this.colRate.HeaderText = "Rate";
            this.colRate.MaxInputLength = 15;
            this.colRate.MinimumWidth = 45;
            this.colRate.Name = "colRate";
            this.colRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRate.ToolTipText = "Product Rate";
            this.colRate.Width = 60;
            // 
            // colProductValue
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.00";
            this.colProductValue.DefaultCellStyle = dataGridViewCellStyle6;
            this.colProductValue.HeaderText = "Prod.-Val";
            this.colProductValue.MaxInputLength = 20;
            this.colProductValue.MinimumWidth = 45;
            this.colProductValue.Name = "colProductValue";
            this.colProductValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductValue.ToolTipText = "Product Value";
            this.colProductValue.Width = 70;
            // 
            // colDescription
            // 
            this.colDescription.HeaderText = "Description";
            this.colDescription.MaxInputLength = 255;
            this.colDescription.MinimumWidth = 20;
            this.colDescription.Name = "colDescription";
            this.colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDescription.ToolTipText = "Row Level Narration";
            // 
            // colRowID
            // 
            this.colRowID.HeaderText = "ID";
            this.colRowID.Name = "colRowID";
            this.colRowID.ReadOnly = true;
            this.colRowID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRowID.ToolTipText = "Row ID";
            // 
            // ctxmnuProductDGV
            // 
            this.ctxmnuProductDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiProdDGVInsertRow,
            this.tsmiProdDGVDelRow,
            this.tsmiProdDGVSep1,
            this.tsmiProdDGVExport,
            this.tsmiProdDGVSep2,
            this.tsmiProdGridColVisibleSkipSetting});
            this.ctxmnuProductDGV.Name = "contextMenuDGV";
            this.ctxmnuProductDGV.Size = new System.Drawing.Size(188, 104);
            this.ctxmnuProductDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuProductDGV_Opening);
            // 
            // tsmiProdDGVInsertRow
            // 
            this.tsmiProdDGVInsertRow.Name = "tsmiProdDGVInsertRow";
            this.tsmiProdDGVInsertRow.Size = new System.Drawing.Size(187, 22);
            this.tsmiProdDGVInsertRow.Text = "Insert Row";
            this.tsmiProdDGVInsertRow.Click += new System.EventHandler(this.tsmiProdDGVInsertRow_Click);
            // 
            // tsmiProdDGVDelRow
            // 
            this.tsmiProdDGVDelRow.Name = "tsmiProdDGVDelRow";
            this.tsmiProdDGVDelRow.Size = new System.Drawing.Size(187, 22);
            this.tsmiProdDGVDelRow.Text = "Delete Row";
            this.tsmiProdDGVDelRow.Click += new System.EventHandler(this.tsmiProdDGVDelRow_Click);
            // 
            // tsmiProdDGVSep1
            // 
            this.tsmiProdDGVSep1.Name = "tsmiProdDGVSep1";
            this.tsmiProdDGVSep1.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiProdDGVExport
            // 
            this.tsmiProdDGVExport.Name = "tsmiProdDGVExport";
            this.tsmiProdDGVExport.Size = new System.Drawing.Size(187, 22);
            this.tsmiProdDGVExport.Text = "Export";
            this.tsmiProdDGVExport.Click += new System.EventHandler(this.tsmiProdDGVExport_Click);
            // 
            // tsmiProdDGVSep2
            // 
            this.tsmiProdDGVSep2.Name = "tsmiProdDGVSep2";
            this.tsmiProdDGVSep2.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiProdGridColVisibleSkipSetting
            // 
            this.tsmiProdGridColVisibleSkipSetting.Name = "tsmiProdGridColVisibleSkipSetting";
            this.tsmiProdGridColVisibleSkipSetting.Size = new System.Drawing.Size(187, 22);
            this.tsmiProdGridColVisibleSkipSetting.Text = "Column Visible / Skip";
            this.tsmiProdGridColVisibleSkipSetting.Click += new System.EventHandler(this.tsmiProdGridColVisibleSkipSetting_Click);
            // 
            // tbpAdditional
            // 
            this.tbpAdditional.Controls.Add(this.dgvfiAdditionalData);
            this.tbpAdditional.Location = new System.Drawing.Point(4, 22);
            this.tbpAdditional.Name = "tbpAdditional";
            this.tbpAdditional.Padding = new System.Windows.Forms.Padding(3);
            this.tbpAdditional.Size = new System.Drawing.Size(976, 271);
            this.tbpAdditional.TabIndex = 4;
            this.tbpAdditional.Text = "Additional [F9]";
            this.tbpAdditional.ToolTipText = "Document Additional Data";
            // 
            // dgvfiAdditionalData
            // 
            this.dgvfiAdditionalData.AllowUserToAddRows = false;
            this.dgvfiAdditionalData.AllowUserToDeleteRows = false;
            this.dgvfiAdditionalData.AllowUserToResizeRows = false;
            this.dgvfiAdditionalData.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvfiAdditionalData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvfiAdditionalData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvfiAdditionalData.ColumnHeadersVisible = false;
            this.dgvfiAdditionalData.ContextMenuStrip = this.ctxmnuExport;
            this.dgvfiAdditionalData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvfiAdditionalData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvfiAdditionalData.GridColor = System.Drawing.SystemColors.Control;
            this.dgvfiAdditionalData.IsGridValueChanged = false;
            this.dgvfiAdditionalData.Location = new System.Drawing.Point(3, 3);
            this.dgvfiAdditionalData.MultiSelect = false;
            this.dgvfiAdditionalData.Name = "dgvfiAdditionalData";
            this.dgvfiAdditionalData.ReadOnly = true;
            this.dgvfiAdditionalData.RowHeadersVisible = false;
            this.dgvfiAdditionalData.RowTemplate.DividerHeight = 4;
            this.dgvfiAdditionalData.RowTemplate.Height = 26;
            this.dgvfiAdditionalData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvfiAdditionalData.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvfiAdditionalData.Size = new System.Drawing.Size(970, 265);
            this.dgvfiAdditionalData.TabIndex = 0;
            this.dgvfiAdditionalData.RequestedToLeave += new WELMERIO.Controls.Extended.DataGridViewFormInput.OnRequestToLeave(this.dgvfiAdditionalData_RequestedToLeave);
            // 
            // ctxmnuExport
            // 
            this.ctxmnuExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOtherDGVExport});
            this.ctxmnuExport.Name = "ctxmnuExport";
            this.ctxmnuExport.Size = new System.Drawing.Size(108, 26);
            // 
            // tsmiOtherDGVExport
            // 
            this.tsmiOtherDGVExport.Name = "tsmiOtherDGVExport";
            this.tsmiOtherDGVExport.Size = new System.Drawing.Size(107, 22);
            this.tsmiOtherDGVExport.Text = "Export";
            this.tsmiOtherDGVExport.Click += new System.EventHandler(this.tsmiOtherDGVExport_Click);
            // 
            // tmrActivateForm
            // 
            this.tmrActivateForm.Tick += new System.EventHandler(this.tmrActivateForm_Tick);
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.WorkerReportsProgress = true;
            this.bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            this.bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            this.ldrProgress.Location = new System.Drawing.Point(288, 194);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new System.Drawing.Size(260, 90);
            this.ldrProgress.TabIndex = 0;
            // 
            // bgwLoadControlData
            // 
            this.bgwLoadControlData.WorkerReportsProgress = true;
            this.bgwLoadControlData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadControlData_DoWork);
            this.bgwLoadControlData.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadControlData_ProgressChanged);
            this.bgwLoadControlData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadControlData_RunWorkerCompleted);
            // 
            // bgwSaveNewDoc
            // 
            this.bgwSaveNewDoc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSaveNewDoc_DoWork);
            this.bgwSaveNewDoc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwSaveNewDoc_RunWorkerCompleted);
            // 
            // bgwUpdateDoc
            // 
            this.bgwUpdateDoc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUpdateDoc_DoWork);
            this.bgwUpdateDoc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUpdateDoc_RunWorkerCompleted);
            // 
            // bgwDeleteDoc
            // 
            this.bgwDeleteDoc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDeleteDoc_DoWork);
            this.bgwDeleteDoc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDeleteDoc_RunWorkerCompleted);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.PreferenceChangeNotifier_FontChanged);
            // 
            // panBanner
            // 
            this.panBanner.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.panBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panBanner.Controls.Add(this.tlpTopBarBase);
            this.panBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBanner.Location = new System.Drawing.Point(0, 0);
            this.panBanner.Margin = new System.Windows.Forms.Padding(0);
            this.panBanner.Name = "panBanner";
            this.panBanner.Size = new System.Drawing.Size(984, 38);
            this.panBanner.TabIndex = 0;
            // 
            // tmrReselectRowBarcode
            // 
            this.tmrReselectRowBarcode.Interval = 200;
            this.tmrReselectRowBarcode.Tick += new System.EventHandler(this.tmrReselectRowBarcode_Tick);
            // 
            // tlpTopBarBase
            // 
            this.tlpTopBarBase.BackColor = System.Drawing.Color.Transparent;
            this.tlpTopBarBase.ColumnCount = 7;
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopBarBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopBarBase.Controls.Add(this.lblPointOfSupply, 4, 0);
            this.tlpTopBarBase.Controls.Add(this.lblDocIDDisplay, 0, 0);
            this.tlpTopBarBase.Controls.Add(this.pbLogo, 6, 0);
            this.tlpTopBarBase.Controls.Add(this.lblTranPeriodLockMsg, 1, 0);
            this.tlpTopBarBase.Controls.Add(this.lblUpdatePartyGSTIN, 5, 0);
            this.tlpTopBarBase.Controls.Add(this.lblInvoiceType, 3, 0);
            this.tlpTopBarBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTopBarBase.Location = new System.Drawing.Point(0, 0);
            this.tlpTopBarBase.Name = "tlpTopBarBase";
            this.tlpTopBarBase.RowCount = 1;
            this.tlpTopBarBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopBarBase.Size = new System.Drawing.Size(984, 38);
            this.tlpTopBarBase.TabIndex = 0;
            // 
            // lblPointOfSupply
            // 
            this.lblPointOfSupply.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPointOfSupply.AutoSize = true;
            this.lblPointOfSupply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPointOfSupply.ForeColor = System.Drawing.Color.Lime;
            this.lblPointOfSupply.Location = new System.Drawing.Point(267, 12);
            this.lblPointOfSupply.MinimumSize = new System.Drawing.Size(70, 0);
            this.lblPointOfSupply.Name = "lblPointOfSupply";
            this.lblPointOfSupply.Size = new System.Drawing.Size(102, 13);
            this.lblPointOfSupply.TabIndex = 3;
            this.lblPointOfSupply.TabStop = true;
            this.lblPointOfSupply.Text = "POINT OF SUPPLY";
            this.lblPointOfSupply.Visible = false;
            this.lblPointOfSupply.Click += new System.EventHandler(this.lblPointOfSupply_Click);
            // 
            // lblDocIDDisplay
            // 
            this.lblDocIDDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDocIDDisplay.AutoSize = true;
            this.lblDocIDDisplay.BackColor = System.Drawing.Color.Transparent;
            this.lblDocIDDisplay.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblDocIDDisplay.Location = new System.Drawing.Point(3, 12);
            this.lblDocIDDisplay.Name = "lblDocIDDisplay";
            this.lblDocIDDisplay.Size = new System.Drawing.Size(30, 13);
            this.lblDocIDDisplay.TabIndex = 0;
            this.lblDocIDDisplay.Text = "ID: 0";
            this.lblDocIDDisplay.Visible = global::WELMERIO.Properties.Settings.Default.ShowTranDocID;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.PurchaseOrder32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(949, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 5;
            // 
            // lblTranPeriodLockMsg
            // 
            this.lblTranPeriodLockMsg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTranPeriodLockMsg.AutoSize = true;
            this.lblTranPeriodLockMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblTranPeriodLockMsg.ForeColor = System.Drawing.Color.GhostWhite;
            this.lblTranPeriodLockMsg.Location = new System.Drawing.Point(39, 12);
            this.lblTranPeriodLockMsg.Name = "lblTranPeriodLockMsg";
            this.lblTranPeriodLockMsg.Size = new System.Drawing.Size(135, 13);
            this.lblTranPeriodLockMsg.TabIndex = 1;
            this.lblTranPeriodLockMsg.Text = "Transaction Period Locked";
            this.lblTranPeriodLockMsg.Visible = false;
            // 
            // lblUpdatePartyGSTIN
            // 
            this.lblUpdatePartyGSTIN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUpdatePartyGSTIN.AutoSize = true;
            this.lblUpdatePartyGSTIN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUpdatePartyGSTIN.ForeColor = System.Drawing.Color.Gold;
            this.lblUpdatePartyGSTIN.Location = new System.Drawing.Point(375, 12);
            this.lblUpdatePartyGSTIN.Name = "lblUpdatePartyGSTIN";
            this.lblUpdatePartyGSTIN.Size = new System.Drawing.Size(132, 13);
            this.lblUpdatePartyGSTIN.TabIndex = 4;
            this.lblUpdatePartyGSTIN.TabStop = true;
            this.lblUpdatePartyGSTIN.Text = "UNREGISTERED PARTY";
            this.lblUpdatePartyGSTIN.Visible = false;
            this.lblUpdatePartyGSTIN.Click += new System.EventHandler(this.lblUpdatePartyGSTIN_Click);
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInvoiceType.AutoSize = true;
            this.lblInvoiceType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblInvoiceType.ForeColor = System.Drawing.Color.Cyan;
            this.lblInvoiceType.Location = new System.Drawing.Point(180, 12);
            this.lblInvoiceType.MinimumSize = new System.Drawing.Size(40, 0);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Size = new System.Drawing.Size(81, 13);
            this.lblInvoiceType.TabIndex = 2;
            this.lblInvoiceType.TabStop = true;
            this.lblInvoiceType.Text = "INVOICE TYPE";
            this.lblInvoiceType.UseMnemonic = false;
            this.lblInvoiceType.Visible = false;
            this.lblInvoiceType.Click += new System.EventHandler(this.lblInvoiceType_Click);
            // 
            // PurchaseOrderDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 451);
            this.Controls.Add(this.ldrProgress);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.tlpNetBal);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.panBanner);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "PurchaseOrderDoc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Purchase Order Document";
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
            this.tlpTopInputs.ResumeLayout(false);
            this.tlpTopInputs.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ctxmnuTab.ResumeLayout(false);
            this.tbpProductDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
            this.ctxmnuProductDGV.ResumeLayout(false);
            this.tbpAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvfiAdditionalData)).EndInit();
            this.ctxmnuExport.ResumeLayout(false);
            this.panBanner.ResumeLayout(false);
            this.tlpTopBarBase.ResumeLayout(false);
            this.tlpTopBarBase.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.BackgroundWorker bgwDeleteDoc;
        private System.ComponentModel.BackgroundWorker bgwLoadControlData;
        private System.ComponentModel.BackgroundWorker bgwSaveNewDoc;
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        private System.ComponentModel.BackgroundWorker bgwUpdateDoc;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkConfirmation;
        private System.Windows.Forms.CheckBox chkDocMarkClosed;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAdd;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdEdit;
        private WELMERIO.Controls.Extended.ButtonExtended cmdFindTran;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoFirst;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoLast;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoNext;
        private WELMERIO.Controls.Extended.ButtonExtended cmdGoPrev;
        private WELMERIO.Controls.Extended.ButtonExtended cmdReprintVoucher;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSavePrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdVoucherPrintPreview;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcodeSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRowID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewComboBoxColumn colUnitQty;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ctxmnuExport;
        private System.Windows.Forms.ContextMenuStrip ctxmnuProductDGV;
        private System.Windows.Forms.ContextMenuStrip ctxmnuTab;
        private WELMERIO.Controls.Extended.RDataGridView dgvProducts;
        private WELMERIO.Controls.Extended.DataGridViewFormInput dgvfiAdditionalData;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDelivery;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDocDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCapPurcDocNo;
        private System.Windows.Forms.Label lblDocDate;
        private System.Windows.Forms.Label lblDocIDDisplay;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblDocUID;
        private System.Windows.Forms.Label lblEstimate;
        private System.Windows.Forms.Label lblEstimateAmount;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Label lblNavigation;
        private System.Windows.Forms.Label lblPartyLedger;
        private System.Windows.Forms.Label lblPointOfSupply;
        private System.Windows.Forms.Label lblQtyTotal;
        private System.Windows.Forms.Label lblQtyTotalCaption;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblTopInfo;
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private System.Windows.Forms.Label lblUpdatePartyGSTIN;
        private WELMERIO.Controls.Custom.LoaderProgress ldrProgress;
        private WELMERIO.Controls.Extended.PanelExtended panBanner;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Custom.RComboBox rcmbPartyLedger;
        private WELMERIO.Controls.Custom.RComboBox rcmbProducts;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tbpAdditional;
        private System.Windows.Forms.TabPage tbpProductDetails;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpNetBal;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopBarBase;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopButtons;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopInputs;
        private System.Windows.Forms.Timer tmrActivateForm;
        private System.Windows.Forms.Timer tmrReselectRowBarcode;
        private System.Windows.Forms.ToolTip tooltipForm;
        private System.Windows.Forms.ToolStripMenuItem tsmiOtherDGVExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVDelRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVInsertRow;
        private System.Windows.Forms.ToolStripSeparator tsmiProdDGVSep1;
        private System.Windows.Forms.ToolStripSeparator tsmiProdDGVSep2;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdGridColVisibleSkipSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiTabSkipSetting;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDocNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtPurcDocRefCount;
        private WELMERIO.Controls.Extended.TextBoxExtended txtRemarks;
    }
}
