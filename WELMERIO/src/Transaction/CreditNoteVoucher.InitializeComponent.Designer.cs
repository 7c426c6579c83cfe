namespace WELMERIO.Forms.Transaction
{
    partial class CreditNoteVoucher
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreditNoteVoucher));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblTaxTotalCaption = new System.Windows.Forms.Label();
            this.lblTaxTotalAmount = new System.Windows.Forms.Label();
            this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblDocUID = new System.Windows.Forms.Label();
            this.lblNetTotalCaption = new System.Windows.Forms.Label();
            this.lblNetTotalAmount = new System.Windows.Forms.Label();
            this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpTopButtons = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdVoucherPrintPreview = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdReprintVoucher = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdAddOption = new WELMERIO.Controls.Extended.ButtonExtended();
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
            this.vcmbHSNCode = new WELMERIO.Controls.Custom.VComboBox();
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.rcmbLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvTransaction = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuLedgerDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiLedgerDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLedgerDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLedgerDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiLedgerDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.dtpOriginalInvoiceRefDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpRefDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRefNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPartyLedger = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbReason = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.rcmbPartyLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.vcmbOriginalInvoiceRef = new WELMERIO.Controls.Custom.VComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbInvoiceRefType = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAgent = new System.Windows.Forms.Label();
            this.cmbAgent = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpTopBarBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblPointOfSupply = new System.Windows.Forms.Label();
            this.lblDocIDDisplay = new System.Windows.Forms.Label();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.lblUpdatePartyGSTIN = new System.Windows.Forms.Label();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.ctxmnuAddOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopyCurrentDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.bgwTaxInit = new System.ComponentModel.BackgroundWorker();
            this.tlpNetBal.SuspendLayout();
            this.tlpTopButtons.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tbpTranDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransaction)).BeginInit();
            this.ctxmnuLedgerDGV.SuspendLayout();
            this.tlpTopInputs.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.tlpTopBarBase.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.ctxmnuAddOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 9;
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.Controls.Add(this.lblTaxTotalCaption, 3, 0);
            this.tlpNetBal.Controls.Add(this.lblTaxTotalAmount, 4, 0);
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 8, 0);
            this.tlpNetBal.Controls.Add(this.lblDocUID, 0, 0);
            this.tlpNetBal.Controls.Add(this.lblNetTotalCaption, 5, 0);
            this.tlpNetBal.Controls.Add(this.lblNetTotalAmount, 6, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 7, 0);
            this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpNetBal.Location = new System.Drawing.Point(0, 350);
            this.tlpNetBal.Name = "tlpNetBal";
            this.tlpNetBal.RowCount = 1;
            this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.Size = new System.Drawing.Size(1008, 31);
            this.tlpNetBal.TabIndex = 3;
            // 
            // lblTaxTotalCaption
            // 
            this.lblTaxTotalCaption.AutoSize = true;
            this.lblTaxTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxTotalCaption.Location = new System.Drawing.Point(446, 0);
            this.lblTaxTotalCaption.Name = "lblTaxTotalCaption";
            this.lblTaxTotalCaption.Size = new System.Drawing.Size(52, 31);
            this.lblTaxTotalCaption.TabIndex = 4;
            this.lblTaxTotalCaption.Text = "Tax Total";
            this.lblTaxTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxTotalAmount
            // 
            this.lblTaxTotalAmount.AutoSize = true;
            this.lblTaxTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTaxTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxTotalAmount.Location = new System.Drawing.Point(504, 0);
            this.lblTaxTotalAmount.MinimumSize = new System.Drawing.Size(120, 31);
            this.lblTaxTotalAmount.Name = "lblTaxTotalAmount";
            this.lblTaxTotalAmount.Size = new System.Drawing.Size(120, 31);
            this.lblTaxTotalAmount.TabIndex = 5;
            this.lblTaxTotalAmount.Text = "0.00";
            this.lblTaxTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdSavePrint
            // 
            this.cmdSavePrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSavePrint.Enabled = false;
            this.cmdSavePrint.Image = global::WELMERIO.Properties.Resources.SavePrint16;
            this.cmdSavePrint.Location = new System.Drawing.Point(912, 3);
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
            // lblNetTotalCaption
            // 
            this.lblNetTotalCaption.AutoSize = true;
            this.lblNetTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetTotalCaption.Location = new System.Drawing.Point(630, 0);
            this.lblNetTotalCaption.Name = "lblNetTotalCaption";
            this.lblNetTotalCaption.Size = new System.Drawing.Size(51, 31);
            this.lblNetTotalCaption.TabIndex = 6;
            this.lblNetTotalCaption.Text = "Net Total";
            this.lblNetTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNetTotalAmount
            // 
            this.lblNetTotalAmount.AutoSize = true;
            this.lblNetTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNetTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetTotalAmount.Location = new System.Drawing.Point(687, 0);
            this.lblNetTotalAmount.MinimumSize = new System.Drawing.Size(120, 31);
            this.lblNetTotalAmount.Name = "lblNetTotalAmount";
            this.lblNetTotalAmount.Size = new System.Drawing.Size(120, 31);
            this.lblNetTotalAmount.TabIndex = 7;
            this.lblNetTotalAmount.Text = "0.00";
            this.lblNetTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.chkConfirmation.Text = "A&lert";
            this.tooltipForm.SetToolTip(this.chkConfirmation, "If checked alert dialog is displayed");
            this.chkConfirmation.UseVisualStyleBackColor = true;
            // 
            // cmdSave
            // 
            this.cmdSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSave.Enabled = false;
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(813, 3);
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
            // tlpTopButtons
            // 
            this.tlpTopButtons.ColumnCount = 14;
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
            this.tlpTopButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopButtons.Controls.Add(this.cmdVoucherPrintPreview, 6, 0);
            this.tlpTopButtons.Controls.Add(this.cmdReprintVoucher, 7, 0);
            this.tlpTopButtons.Controls.Add(this.cmdAddOption, 10, 0);
            this.tlpTopButtons.Controls.Add(this.cmdCancel, 13, 0);
            this.tlpTopButtons.Controls.Add(this.lblTopInfo, 8, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoFirst, 0, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoPrev, 1, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoNext, 3, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoLast, 4, 0);
            this.tlpTopButtons.Controls.Add(this.cmdDelete, 12, 0);
            this.tlpTopButtons.Controls.Add(this.cmdFindTran, 5, 0);
            this.tlpTopButtons.Controls.Add(this.cmdEdit, 11, 0);
            this.tlpTopButtons.Controls.Add(this.cmdAdd, 9, 0);
            this.tlpTopButtons.Controls.Add(this.lblNavigation, 2, 0);
            this.tlpTopButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopButtons.Location = new System.Drawing.Point(0, 38);
            this.tlpTopButtons.Name = "tlpTopButtons";
            this.tlpTopButtons.RowCount = 1;
            this.tlpTopButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopButtons.Size = new System.Drawing.Size(1008, 32);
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
            // cmdAddOption
            // 
            this.cmdAddOption.Enabled = false;
            this.cmdAddOption.Font = new System.Drawing.Font("Webdings", 11.25F);
            this.cmdAddOption.Location = new System.Drawing.Point(787, 3);
            this.cmdAddOption.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmdAddOption.Name = "cmdAddOption";
            this.cmdAddOption.Size = new System.Drawing.Size(20, 27);
            this.cmdAddOption.TabIndex = 10;
            this.cmdAddOption.Text = "6";
            this.tooltipForm.SetToolTip(this.cmdAddOption, "Add Document Options");
            this.cmdAddOption.UseVisualStyleBackColor = true;
            this.cmdAddOption.Visible = false;
            this.cmdAddOption.Click += new System.EventHandler(this.cmdAddOption_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancel.Enabled = false;
            this.cmdCancel.Location = new System.Drawing.Point(955, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(50, 27);
            this.cmdCancel.TabIndex = 13;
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
            this.lblTopInfo.Size = new System.Drawing.Size(389, 33);
            this.lblTopInfo.TabIndex = 8;
            this.lblTopInfo.Text = "Credit Note Voucher - Read";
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
            this.cmdDelete.Location = new System.Drawing.Point(884, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(65, 27);
            this.cmdDelete.TabIndex = 12;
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
            this.cmdEdit.Location = new System.Drawing.Point(813, 3);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(65, 27);
            this.cmdEdit.TabIndex = 11;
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
            this.cmdAdd.Location = new System.Drawing.Point(722, 3);
            this.cmdAdd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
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
            this.tabControl.Size = new System.Drawing.Size(1002, 192);
            this.tabControl.TabIndex = 0;
            // 
            // tbpTranDetails
            // 
            this.tbpTranDetails.Controls.Add(this.vcmbHSNCode);
            this.tbpTranDetails.Controls.Add(this.ldrProgress);
            this.tbpTranDetails.Controls.Add(this.rcmbLedger);
            this.tbpTranDetails.Controls.Add(this.dgvTransaction);
            this.tbpTranDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbpTranDetails.Location = new System.Drawing.Point(4, 22);
            this.tbpTranDetails.Name = "tbpTranDetails";
            this.tbpTranDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tbpTranDetails.Size = new System.Drawing.Size(994, 166);
            this.tbpTranDetails.TabIndex = 0;
            this.tbpTranDetails.Text = "Transaction Details [F6]";
            // 
            // vcmbHSNCode
            // 
            this.vcmbHSNCode.AutoLayoutPersistChange = true;
            this.vcmbHSNCode.ButtonVisibleRefresh = true;
            this.vcmbHSNCode.Location = new System.Drawing.Point(232, 45);
            this.vcmbHSNCode.Name = "vcmbHSNCode";
            this.vcmbHSNCode.Size = new System.Drawing.Size(97, 22);
            this.vcmbHSNCode.TabIndex = 2;
            this.vcmbHSNCode.Visible = false;
            this.vcmbHSNCode.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbHSNCode_RowSelected);
            this.vcmbHSNCode.PopupClosed += new System.EventHandler(this.vcmbHSNCode_PopupClosed);
            this.vcmbHSNCode.RefreshButtonClick += new System.EventHandler(this.vcmbHSNCode_RefreshButtonClick);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            this.ldrProgress.Location = new System.Drawing.Point(360, 60);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new System.Drawing.Size(260, 90);
            this.ldrProgress.TabIndex = 3;
            // 
            // rcmbLedger
            // 
            this.rcmbLedger.AutoLayoutPersistChange = true;
            this.rcmbLedger.AutoSearchEnabled = true;
            this.rcmbLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbLedger.DefaultInvisibleColumns")));
            this.rcmbLedger.InsertButtonText = "New Ledger [F11]";
            this.rcmbLedger.Location = new System.Drawing.Point(28, 46);
            this.rcmbLedger.Name = "rcmbLedger";
            this.rcmbLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbLedger.ShowDetailsButton = false;
            this.rcmbLedger.Size = new System.Drawing.Size(201, 21);
            this.rcmbLedger.TabIndex = 1;
            this.rcmbLedger.TagObject = null;
            this.rcmbLedger.TotalFieldsVisible = 1;
            this.rcmbLedger.Visible = false;
            this.rcmbLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxInsertButtonClick);
            this.rcmbLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbLedger_RComboBoxOptionsButtonClick);
            this.rcmbLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbLedger_RComboBoxListSelected);
            this.rcmbLedger.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbLedger_RComboBoxListClosedUnselected);
            // 
            // dgvTransaction
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvTransaction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransaction.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colLedger,
            this.colHSN,
            this.colAmount,
            this.colTax,
            this.colNet,
            this.colDescription});
            this.dgvTransaction.ContextMenuStrip = this.ctxmnuLedgerDGV;
            this.dgvTransaction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTransaction.Location = new System.Drawing.Point(3, 3);
            this.dgvTransaction.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvTransaction.Name = "dgvTransaction";
            this.dgvTransaction.RowHeadersVisible = false;
            this.dgvTransaction.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvTransaction.Size = new System.Drawing.Size(988, 160);
            this.dgvTransaction.TabIndex = 0;
            this.dgvTransaction.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransaction_CellEnter);
            this.dgvTransaction.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DGV_MyItemComboIssueResolve_CellValidating);
            this.dgvTransaction.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransaction_CellValueChanged);
            this.dgvTransaction.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTransaction_DataError);
            this.dgvTransaction.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvTransaction_RowsAdded);
            this.dgvTransaction.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvTransaction_RowsRemoved);
            this.dgvTransaction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTransaction_KeyDown);
            // 
            // colSL
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.colSL.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSL.HeaderText = "SL.";
            this.colSL.MinimumWidth = 25;
            this.colSL.Name = "colSL";
            this.colSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSL.ToolTipText = "Serial No.";
            this.colSL.Width = 25;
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
            // colHSN
            // 
            this.colHSN.HeaderText = "HSN/SAC";
            this.colHSN.Name = "colHSN";
            this.colHSN.ReadOnly = true;
            this.colHSN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHSN.ToolTipText = "Applicable Product HSN or Service SAC";
            // 
            // colAmount
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "0.00";
            this.colAmount.DefaultCellStyle = dataGridViewCellStyle3;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.MaxInputLength = 15;
            this.colAmount.MinimumWidth = 70;
            this.colAmount.Name = "colAmount";
            this.colAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAmount.ToolTipText = "Amount";
            this.colAmount.Width = 80;
            // 
            // colTax
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.SaddleBrown;
            dataGridViewCellStyle4.Format = "0.00";
            this.colTax.DefaultCellStyle = dataGridViewCellStyle4;
            this.colTax.HeaderText = "Tax";
            this.colTax.MinimumWidth = 70;
            this.colTax.Name = "colTax";
            this.colTax.ReadOnly = true;
            this.colTax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTax.ToolTipText = "Tax Amount";
            this.colTax.Width = 80;
            // 
            // colNet
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Format = "0.00";
            this.colNet.DefaultCellStyle = dataGridViewCellStyle5;
            this.colNet.HeaderText = "Net";
            this.colNet.MinimumWidth = 70;
            this.colNet.Name = "colNet";
            this.colNet.ReadOnly = true;
            this.colNet.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNet.ToolTipText = "Net Amount";
            this.colNet.Width = 80;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = "Description";
            this.colDescription.MaxInputLength = 255;
            this.colDescription.MinimumWidth = 60;
            this.colDescription.Name = "colDescription";
            this.colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ctxmnuLedgerDGV
            // 
            this.ctxmnuLedgerDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLedgerDGVInsertRow,
            this.tsmiLedgerDGVDelRow,
            this.tsmiLedgerDGVSep1,
            this.tsmiLedgerDGVExport});
            this.ctxmnuLedgerDGV.Name = "contextMenuDGV";
            this.ctxmnuLedgerDGV.Size = new System.Drawing.Size(134, 76);
            this.ctxmnuLedgerDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuLedgerDGV_Opening);
            // 
            // tsmiLedgerDGVInsertRow
            // 
            this.tsmiLedgerDGVInsertRow.Name = "tsmiLedgerDGVInsertRow";
            this.tsmiLedgerDGVInsertRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiLedgerDGVInsertRow.Text = "Insert Row";
            this.tsmiLedgerDGVInsertRow.Click += new System.EventHandler(this.tsmiLedgerDGVInsertRow_Click);
            // 
            // tsmiLedgerDGVDelRow
            // 
            this.tsmiLedgerDGVDelRow.Name = "tsmiLedgerDGVDelRow";
            this.tsmiLedgerDGVDelRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiLedgerDGVDelRow.Text = "Delete Row";
            this.tsmiLedgerDGVDelRow.Click += new System.EventHandler(this.tsmiLedgerDGVDelRow_Click);
            // 
            // tsmiLedgerDGVSep1
            // 
            this.tsmiLedgerDGVSep1.Name = "tsmiLedgerDGVSep1";
            this.tsmiLedgerDGVSep1.Size = new System.Drawing.Size(130, 6);
            // 
            // tsmiLedgerDGVExport
            // 
            this.tsmiLedgerDGVExport.Name = "tsmiLedgerDGVExport";
            this.tsmiLedgerDGVExport.Size = new System.Drawing.Size(133, 22);
            this.tsmiLedgerDGVExport.Text = "Export";
            this.tsmiLedgerDGVExport.Click += new System.EventHandler(this.tsmiLedgerDGVExport_Click);
            // 
            // lblDocDate
            // 
            this.lblDocDate.AutoSize = true;
            this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocDate.Location = new System.Drawing.Point(139, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(56, 27);
            this.lblDocDate.TabIndex = 2;
            this.lblDocDate.Text = "Doc. Da&te";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocNo
            // 
            this.txtDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDocNo.Location = new System.Drawing.Point(59, 3);
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.ReadOnly = true;
            this.txtDocNo.Size = new System.Drawing.Size(74, 20);
            this.txtDocNo.TabIndex = 1;
            this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // lblDocNo
            // 
            this.lblDocNo.AutoSize = true;
            this.lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocNo.Location = new System.Drawing.Point(3, 0);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(50, 27);
            this.lblDocNo.TabIndex = 0;
            this.lblDocNo.Text = "Doc. &No.";
            this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpTopInputs
            // 
            this.tlpTopInputs.ColumnCount = 15;
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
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
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.Controls.Add(this.dtpOriginalInvoiceRefDate, 14, 1);
            this.tlpTopInputs.Controls.Add(this.label6, 13, 1);
            this.tlpTopInputs.Controls.Add(this.dtpRefDate, 7, 0);
            this.tlpTopInputs.Controls.Add(this.label5, 6, 0);
            this.tlpTopInputs.Controls.Add(this.txtRefNo, 5, 0);
            this.tlpTopInputs.Controls.Add(this.label4, 4, 0);
            this.tlpTopInputs.Controls.Add(this.lblPartyLedger, 0, 1);
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 6, 2);
            this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 7, 2);
            this.tlpTopInputs.Controls.Add(this.label3, 0, 2);
            this.tlpTopInputs.Controls.Add(this.cmbReason, 1, 2);
            this.tlpTopInputs.Controls.Add(this.rcmbPartyLedger, 1, 1);
            this.tlpTopInputs.Controls.Add(this.vcmbOriginalInvoiceRef, 12, 1);
            this.tlpTopInputs.Controls.Add(this.label2, 11, 1);
            this.tlpTopInputs.Controls.Add(this.cmbInvoiceRefType, 10, 1);
            this.tlpTopInputs.Controls.Add(this.label1, 9, 1);
            this.tlpTopInputs.Controls.Add(this.lblAgent, 9, 0);
            this.tlpTopInputs.Controls.Add(this.cmbAgent, 10, 0);
            this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
            this.tlpTopInputs.Name = "tlpTopInputs";
            this.tlpTopInputs.RowCount = 3;
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInputs.Size = new System.Drawing.Size(1008, 82);
            this.tlpTopInputs.TabIndex = 1;
            // 
            // dtpOriginalInvoiceRefDate
            // 
            this.dtpOriginalInvoiceRefDate.Location = new System.Drawing.Point(921, 30);
            this.dtpOriginalInvoiceRefDate.MinimumSize = new System.Drawing.Size(84, 20);
            this.dtpOriginalInvoiceRefDate.Name = "dtpOriginalInvoiceRefDate";
            this.dtpOriginalInvoiceRefDate.ReadOnly = true;
            this.dtpOriginalInvoiceRefDate.Size = new System.Drawing.Size(84, 20);
            this.dtpOriginalInvoiceRefDate.TabIndex = 17;
            this.dtpOriginalInvoiceRefDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(885, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 28);
            this.label6.TabIndex = 16;
            this.label6.Text = "Date";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpRefDate
            // 
            this.dtpRefDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpRefDate.Location = new System.Drawing.Point(510, 3);
            this.dtpRefDate.MinimumSize = new System.Drawing.Size(84, 20);
            this.dtpRefDate.Name = "dtpRefDate";
            this.dtpRefDate.ReadOnly = true;
            this.dtpRefDate.Size = new System.Drawing.Size(84, 20);
            this.dtpRefDate.TabIndex = 7;
            this.dtpRefDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(455, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 27);
            this.label5.TabIndex = 6;
            this.label5.Text = "Ref. Dt.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRefNo
            // 
            this.txtRefNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRefNo.Location = new System.Drawing.Point(344, 3);
            this.txtRefNo.MaxLength = 50;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(105, 20);
            this.txtRefNo.TabIndex = 5;
            this.txtRefNo.TrimTextOnLeave = true;
            this.txtRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(291, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 27);
            this.label4.TabIndex = 4;
            this.label4.Text = "Re&f. No.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPartyLedger
            // 
            this.lblPartyLedger.AutoSize = true;
            this.lblPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartyLedger.Location = new System.Drawing.Point(3, 27);
            this.lblPartyLedger.Name = "lblPartyLedger";
            this.lblPartyLedger.Size = new System.Drawing.Size(50, 28);
            this.lblPartyLedger.TabIndex = 10;
            this.lblPartyLedger.Text = "Part&y";
            this.lblPartyLedger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(455, 55);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 27);
            this.lblRemarks.TabIndex = 20;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDocDate.Location = new System.Drawing.Point(201, 3);
            this.dtpDocDate.MinimumSize = new System.Drawing.Size(84, 20);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new System.Drawing.Size(84, 20);
            this.dtpDocDate.TabIndex = 3;
            this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 8);
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(510, 58);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(495, 20);
            this.txtRemarks.TabIndex = 21;
            this.txtRemarks.TrimTextOnLeave = true;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 27);
            this.label3.TabIndex = 18;
            this.label3.Text = "&Reason";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbReason
            // 
            this.tlpTopInputs.SetColumnSpan(this.cmbReason, 5);
            this.cmbReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbReason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReason.FormattingEnabled = true;
            this.cmbReason.Items.AddRange(new object[] {
            "01-Sales Return",
            "02-Post Sale Discount",
            "03-Deficiency in services",
            "04-Correction in Invoice",
            "05-Change in POS",
            "06-Finalization of Provisional assessment",
            "07-Others"});
            this.cmbReason.Location = new System.Drawing.Point(59, 58);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Size = new System.Drawing.Size(390, 21);
            this.cmbReason.TabIndex = 19;
            this.cmbReason.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // rcmbPartyLedger
            // 
            this.rcmbPartyLedger.AutoLayoutPersistChange = true;
            this.rcmbPartyLedger.AutoSearchEnabled = true;
            this.rcmbPartyLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tlpTopInputs.SetColumnSpan(this.rcmbPartyLedger, 5);
            this.rcmbPartyLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbPartyLedger.DefaultInvisibleColumns")));
            this.rcmbPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbPartyLedger.Field1WidthSize = 65F;
            this.rcmbPartyLedger.Field2WidthSize = 45F;
            this.rcmbPartyLedger.Field3WidthSize = 0F;
            this.rcmbPartyLedger.Field3WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            this.rcmbPartyLedger.Location = new System.Drawing.Point(59, 30);
            this.rcmbPartyLedger.Name = "rcmbPartyLedger";
            this.rcmbPartyLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbPartyLedger.ShowDetailsButton = false;
            this.rcmbPartyLedger.ShowInsertButton = false;
            this.rcmbPartyLedger.ShowOptionsButton = false;
            this.rcmbPartyLedger.Size = new System.Drawing.Size(390, 22);
            this.rcmbPartyLedger.TabIndex = 11;
            this.rcmbPartyLedger.Tag = "0";
            this.rcmbPartyLedger.TagObject = null;
            this.rcmbPartyLedger.Text1 = "A/C";
            this.rcmbPartyLedger.Text2 = "0.00";
            this.rcmbPartyLedger.Text3 = "0";
            this.rcmbPartyLedger.TotalFieldsVisible = 3;
            this.rcmbPartyLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbPartyLedger_RComboBoxListSelected);
            this.rcmbPartyLedger.RComboBoxFilterOptionClicked += new System.EventHandler<WELMERIO.Controls.Custom.FilterOption>(this.rcmbPartyLedger_RComboBoxFilterOptionClicked);
            this.rcmbPartyLedger.Enter += new System.EventHandler(this.rcmbPartyLedger_Enter);
            this.rcmbPartyLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbPartyLedger_KeyDown);
            // 
            // vcmbOriginalInvoiceRef
            // 
            this.vcmbOriginalInvoiceRef.AutoLayoutPersistChange = true;
            this.vcmbOriginalInvoiceRef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbOriginalInvoiceRef.Location = new System.Drawing.Point(767, 30);
            this.vcmbOriginalInvoiceRef.Name = "vcmbOriginalInvoiceRef";
            this.vcmbOriginalInvoiceRef.Size = new System.Drawing.Size(112, 22);
            this.vcmbOriginalInvoiceRef.TabIndex = 15;
            this.vcmbOriginalInvoiceRef.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbOriginalInvoiceRef_RowSelected);
            this.vcmbOriginalInvoiceRef.RefreshButtonClick += new System.EventHandler(this.vcmbOriginalInvoiceRef_RefreshButtonClick);
            this.vcmbOriginalInvoiceRef.Enter += new System.EventHandler(this.vcmbOriginalInvoiceRef_Enter);
            this.vcmbOriginalInvoiceRef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(737, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 28);
            this.label2.TabIndex = 14;
            this.label2.Text = "N&o.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbInvoiceRefType
            // 
            this.cmbInvoiceRefType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbInvoiceRefType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbInvoiceRefType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoiceRefType.FormattingEnabled = true;
            this.cmbInvoiceRefType.Items.AddRange(new object[] {
            "Purchase",
            "Sale"});
            this.cmbInvoiceRefType.Location = new System.Drawing.Point(653, 30);
            this.cmbInvoiceRefType.Name = "cmbInvoiceRefType";
            this.cmbInvoiceRefType.Size = new System.Drawing.Size(78, 21);
            this.cmbInvoiceRefType.TabIndex = 13;
            this.cmbInvoiceRefType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(605, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 28);
            this.label1.TabIndex = 12;
            this.label1.Text = "&Invoice";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAgent.Location = new System.Drawing.Point(605, 0);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(42, 27);
            this.lblAgent.TabIndex = 8;
            this.lblAgent.Text = "Agent";
            this.lblAgent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAgent.UseMnemonic = false;
            // 
            // cmbAgent
            // 
            this.tlpTopInputs.SetColumnSpan(this.cmbAgent, 5);
            this.cmbAgent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbAgent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgent.FormattingEnabled = true;
            this.cmbAgent.Location = new System.Drawing.Point(653, 3);
            this.cmbAgent.Name = "cmbAgent";
            this.cmbAgent.Size = new System.Drawing.Size(352, 21);
            this.cmbAgent.TabIndex = 9;
            this.cmbAgent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.tlpTopBarBase);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(1008, 38);
            this.picHeader.TabIndex = 4;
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
            this.tlpTopBarBase.Size = new System.Drawing.Size(1008, 38);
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
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.CreditNote32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(973, 3);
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
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Controls.Add(this.tabControl, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 152);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Size = new System.Drawing.Size(1008, 198);
            this.tlpMiddle.TabIndex = 2;
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.WorkerReportsProgress = true;
            this.bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            this.bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // ctxmnuAddOptions
            // 
            this.ctxmnuAddOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopyCurrentDocument});
            this.ctxmnuAddOptions.Name = "ctxmnuAddOptions";
            this.ctxmnuAddOptions.Size = new System.Drawing.Size(171, 26);
            this.ctxmnuAddOptions.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuAddOptions_Opening);
            // 
            // tsmiCopyCurrentDocument
            // 
            this.tsmiCopyCurrentDocument.Enabled = false;
            this.tsmiCopyCurrentDocument.Name = "tsmiCopyCurrentDocument";
            this.tsmiCopyCurrentDocument.Size = new System.Drawing.Size(170, 22);
            this.tsmiCopyCurrentDocument.Text = "New from Current";
            this.tsmiCopyCurrentDocument.Click += new System.EventHandler(this.tsmiCopyCurrentDocument_Click);
            // 
            // bgwTaxInit
            // 
            this.bgwTaxInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwTaxInit_DoWork);
            this.bgwTaxInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwTaxInit_RunWorkerCompleted);
            // 
            // CreditNoteVoucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 381);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.tlpNetBal);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "CreditNoteVoucher";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Credit Note Voucher";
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
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransaction)).EndInit();
            this.ctxmnuLedgerDGV.ResumeLayout(false);
            this.tlpTopInputs.ResumeLayout(false);
            this.tlpTopInputs.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.tlpTopBarBase.ResumeLayout(false);
            this.tlpTopBarBase.PerformLayout();
            this.tlpMiddle.ResumeLayout(false);
            this.ctxmnuAddOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
