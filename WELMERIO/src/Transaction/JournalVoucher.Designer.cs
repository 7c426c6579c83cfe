namespace WELMERIO.Forms.Transaction
{
	public partial class JournalVoucher : Core.Util.Forms.FormExtended
	{

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JournalVoucher));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tlpNetBal = new Controls.Extended.TableLayoutPanelExtended(this.components);
			this.cmdSavePrint = new Controls.Extended.ButtonExtended();
			this.lblDocUID = new System.Windows.Forms.Label();
			this.lblDebitTotalBalance = new System.Windows.Forms.Label();
			this.lblCreditTotal = new System.Windows.Forms.Label();
			this.lblCreditTotalBalance = new System.Windows.Forms.Label();
			this.chkConfirmation = new Controls.Extended.CheckBoxExtended();
			this.cmdSave = new Controls.Extended.ButtonExtended();
			this.lblDebitTotal = new System.Windows.Forms.Label();
			this.tlpTopButtons = new Controls.Extended.TableLayoutPanelExtended(this.components);
			this.cmdVoucherPrintPreview = new Controls.Extended.ButtonExtended();
			this.cmdReprintVoucher = new Controls.Extended.ButtonExtended();
			this.cmdAddOption = new Controls.Extended.ButtonExtended();
			this.cmdCancel = new Controls.Extended.ButtonExtended();
			this.lblTopInfo = new System.Windows.Forms.Label();
			this.cmdGoFirst = new Controls.Extended.ButtonExtended();
			this.cmdGoPrev = new Controls.Extended.ButtonExtended();
			this.cmdGoNext = new Controls.Extended.ButtonExtended();
			this.cmdGoLast = new Controls.Extended.ButtonExtended();
			this.cmdDelete = new Controls.Extended.ButtonExtended();
			this.cmdFindTran = new Controls.Extended.ButtonExtended();
			this.cmdEdit = new Controls.Extended.ButtonExtended();
			this.cmdAdd = new Controls.Extended.ButtonExtended();
			this.lblNavigation = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tbpTranDetails = new System.Windows.Forms.TabPage();
			this.rcmbCostCenter = new Controls.Custom.RComboBox();
			this.ldrProgress = new Controls.Custom.LoaderProgress();
			this.rcmbLedger = new Controls.Custom.RComboBox();
			this.dgvTransaction = new Controls.Extended.RDataGridView();
			this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLedger = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDrCr = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTaxType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.colCostCenter = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ctxmnuLedgerDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiLedgerDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLedgerDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLedgerDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiLedgerDGVExport = new System.Windows.Forms.ToolStripMenuItem();
			this.lblDocDate = new System.Windows.Forms.Label();
			this.txtDocNo = new Controls.Extended.TextBoxExtended();
			this.lblDocNo = new System.Windows.Forms.Label();
			this.tlpTopInputs = new Controls.Extended.TableLayoutPanelExtended(this.components);
			this.lblRemarks = new System.Windows.Forms.Label();
			this.txtRemarks = new Controls.Extended.TextBoxExtended();
			this.dtpDocDate = new Controls.Custom.DateTimeWriterPicker();
			this.picHeader = new Controls.Extended.PanelExtended(this.components);
			this.tlpTopBarBase = new Controls.Extended.TableLayoutPanelExtended(this.components);
			this.lblPointOfSupply = new System.Windows.Forms.Label();
			this.lblDocIDDisplay = new System.Windows.Forms.Label();
			this.pbLogo = new Controls.Extended.PanelExtended(this.components);
			this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
			this.lblUpdatePartyGSTIN = new System.Windows.Forms.Label();
			this.lblInvoiceType = new System.Windows.Forms.Label();
			this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
			this.tlpMiddle = new Controls.Extended.TableLayoutPanelExtended(this.components);
			this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
			this.preferenceChangeNotifier = new Core.SettingProvider.PreferenceChangeNotifier(this.components);
			this.ctxmnuAddOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiCopyCurrentDocument = new System.Windows.Forms.ToolStripMenuItem();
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
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpNetBal.Controls.Add(this.cmdSavePrint, 8, 0);
			this.tlpNetBal.Controls.Add(this.lblDocUID, 0, 0);
			this.tlpNetBal.Controls.Add(this.lblDebitTotalBalance, 4, 0);
			this.tlpNetBal.Controls.Add(this.lblCreditTotal, 5, 0);
			this.tlpNetBal.Controls.Add(this.lblCreditTotalBalance, 6, 0);
			this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
			this.tlpNetBal.Controls.Add(this.cmdSave, 7, 0);
			this.tlpNetBal.Controls.Add(this.lblDebitTotal, 3, 0);
			this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tlpNetBal.Location = new System.Drawing.Point(0, 421);
			this.tlpNetBal.Name = "tlpNetBal";
			this.tlpNetBal.RowCount = 1;
			this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNetBal.Size = new System.Drawing.Size(754, 31);
			this.tlpNetBal.TabIndex = 3;
			// 
			// cmdSavePrint
			// 
			this.cmdSavePrint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cmdSavePrint.Enabled = false;
			this.cmdSavePrint.Image = global::WELMERIO.Properties.Resources.SavePrint16;
			this.cmdSavePrint.Location = new System.Drawing.Point(658, 3);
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
			// lblDebitTotalBalance
			// 
			this.lblDebitTotalBalance.AutoSize = true;
			this.lblDebitTotalBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDebitTotalBalance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDebitTotalBalance.Location = new System.Drawing.Point(227, 0);
			this.lblDebitTotalBalance.MinimumSize = new System.Drawing.Size(140, 31);
			this.lblDebitTotalBalance.Name = "lblDebitTotalBalance";
			this.lblDebitTotalBalance.Size = new System.Drawing.Size(140, 31);
			this.lblDebitTotalBalance.TabIndex = 5;
			this.lblDebitTotalBalance.Text = "0.00";
			this.lblDebitTotalBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tooltipForm.SetToolTip(this.lblDebitTotalBalance, "Debit Total for the Document");
			// 
			// lblCreditTotal
			// 
			this.lblCreditTotal.AutoSize = true;
			this.lblCreditTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCreditTotal.Location = new System.Drawing.Point(373, 0);
			this.lblCreditTotal.Name = "lblCreditTotal";
			this.lblCreditTotal.Size = new System.Drawing.Size(34, 31);
			this.lblCreditTotal.TabIndex = 6;
			this.lblCreditTotal.Text = "Credit";
			this.lblCreditTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCreditTotalBalance
			// 
			this.lblCreditTotalBalance.AutoSize = true;
			this.lblCreditTotalBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCreditTotalBalance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCreditTotalBalance.Location = new System.Drawing.Point(413, 0);
			this.lblCreditTotalBalance.MinimumSize = new System.Drawing.Size(140, 31);
			this.lblCreditTotalBalance.Name = "lblCreditTotalBalance";
			this.lblCreditTotalBalance.Size = new System.Drawing.Size(140, 31);
			this.lblCreditTotalBalance.TabIndex = 7;
			this.lblCreditTotalBalance.Text = "0.00";
			this.lblCreditTotalBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tooltipForm.SetToolTip(this.lblCreditTotalBalance, "Credit Total for the Document");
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
			this.cmdSave.Location = new System.Drawing.Point(559, 3);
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
			// lblDebitTotal
			// 
			this.lblDebitTotal.AutoSize = true;
			this.lblDebitTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDebitTotal.Location = new System.Drawing.Point(91, 0);
			this.lblDebitTotal.Name = "lblDebitTotal";
			this.lblDebitTotal.Size = new System.Drawing.Size(130, 31);
			this.lblDebitTotal.TabIndex = 4;
			this.lblDebitTotal.Text = "Debit";
			this.lblDebitTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.tlpTopButtons.Size = new System.Drawing.Size(754, 32);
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
			this.cmdAddOption.Location = new System.Drawing.Point(533, 3);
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
			this.cmdCancel.Location = new System.Drawing.Point(701, 3);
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
			this.lblTopInfo.Size = new System.Drawing.Size(135, 33);
			this.lblTopInfo.TabIndex = 8;
			this.lblTopInfo.Text = "Journal Voucher - Read";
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
			this.cmdDelete.Location = new System.Drawing.Point(630, 3);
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
			this.cmdEdit.Location = new System.Drawing.Point(559, 3);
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
			this.cmdAdd.Location = new System.Drawing.Point(468, 3);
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
			this.tabControl.Size = new System.Drawing.Size(748, 294);
			this.tabControl.TabIndex = 0;
			// 
			// tbpTranDetails
			// 
			this.tbpTranDetails.Controls.Add(this.rcmbCostCenter);
			this.tbpTranDetails.Controls.Add(this.ldrProgress);
			this.tbpTranDetails.Controls.Add(this.rcmbLedger);
			this.tbpTranDetails.Controls.Add(this.dgvTransaction);
			this.tbpTranDetails.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbpTranDetails.Location = new System.Drawing.Point(4, 22);
			this.tbpTranDetails.Name = "tbpTranDetails";
			this.tbpTranDetails.Padding = new System.Windows.Forms.Padding(3);
			this.tbpTranDetails.Size = new System.Drawing.Size(740, 268);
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
			this.rcmbCostCenter.Location = new System.Drawing.Point(353, 50);
			this.rcmbCostCenter.Name = "rcmbCostCenter";
			this.rcmbCostCenter.Padding = new System.Windows.Forms.Padding(1);
			this.rcmbCostCenter.ShowDetailsButton = false;
			this.rcmbCostCenter.Size = new System.Drawing.Size(193, 21);
			this.rcmbCostCenter.TabIndex = 3;
			this.rcmbCostCenter.TagObject = null;
			this.rcmbCostCenter.TotalFieldsVisible = 1;
			this.rcmbCostCenter.Visible = false;
			this.rcmbCostCenter.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbCostCenter_RComboBoxInsertButtonClick);
			this.rcmbCostCenter.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbCostCenter_RComboBoxOptionsButtonClick);
			this.rcmbCostCenter.RComboBoxListSelected += new System.EventHandler(this.rcmbCostCenter_RComboBoxListSelected);
			this.rcmbCostCenter.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbCostCenter_RComboBoxListClosedUnselected);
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
			this.rcmbLedger.Location = new System.Drawing.Point(57, 50);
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
			// dgvTransaction
			// 
			dataGridViewCellStyle25.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dgvTransaction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle25;
			this.dgvTransaction.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colLedger,
            this.colDrCr,
            this.colAmount,
            this.colTaxType,
            this.colCostCenter,
            this.colDescription});
			this.dgvTransaction.ContextMenuStrip = this.ctxmnuLedgerDGV;
			this.dgvTransaction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvTransaction.Location = new System.Drawing.Point(3, 3);
			this.dgvTransaction.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
			this.dgvTransaction.Name = "dgvTransaction";
			this.dgvTransaction.RowHeadersVisible = false;
			this.dgvTransaction.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
			this.dgvTransaction.Size = new System.Drawing.Size(734, 262);
			this.dgvTransaction.TabIndex = 0;
			this.dgvTransaction.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransaction_CellEnter);
			this.dgvTransaction.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTransaction_CellValueChanged);
			this.dgvTransaction.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTransaction_DataError);
			this.dgvTransaction.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvTransaction_RowsAdded);
			this.dgvTransaction.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvTransaction_RowsRemoved);
			this.dgvTransaction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTransaction_KeyDown);
			// 
			// colSL
			// 
			dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Control;
			this.colSL.DefaultCellStyle = dataGridViewCellStyle26;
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
			// colDrCr
			// 
			this.colDrCr.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
			this.colDrCr.HeaderText = "Dr / Cr";
			this.colDrCr.Items.AddRange(new object[] {
            "Dr",
            "Cr"});
			this.colDrCr.MinimumWidth = 20;
			this.colDrCr.Name = "colDrCr";
			this.colDrCr.ToolTipText = "Debit or Credit";
			this.colDrCr.Width = 50;
			// 
			// colAmount
			// 
			dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle27.ForeColor = System.Drawing.Color.ForestGreen;
			dataGridViewCellStyle27.Format = "0.00";
			this.colAmount.DefaultCellStyle = dataGridViewCellStyle27;
			this.colAmount.HeaderText = "Amount";
			this.colAmount.MaxInputLength = 15;
			this.colAmount.MinimumWidth = 50;
			this.colAmount.Name = "colAmount";
			this.colAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colAmount.ToolTipText = "Amount";
			this.colAmount.Width = 80;
			// 
			// colTaxType
			// 
			this.colTaxType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
			this.colTaxType.HeaderText = "Tax-Type";
			this.colTaxType.MinimumWidth = 120;
			this.colTaxType.Name = "colTaxType";
			this.colTaxType.ToolTipText = "Applicable Tax Type";
			this.colTaxType.Width = 120;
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
			this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDocDate.Location = new System.Drawing.Point(170, 0);
			this.lblDocDate.Name = "lblDocDate";
			this.lblDocDate.Size = new System.Drawing.Size(66, 25);
			this.lblDocDate.TabIndex = 2;
			this.lblDocDate.Text = "Doc. Da&te";
			this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDocNo
			// 
			this.txtDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDocNo.Location = new System.Drawing.Point(63, 3);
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
			this.lblDocNo.Size = new System.Drawing.Size(54, 25);
			this.lblDocNo.TabIndex = 0;
			this.lblDocNo.Text = "Doc. &No.";
			this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tlpTopInputs
			// 
			this.tlpTopInputs.ColumnCount = 5;
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
			this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
			this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
			this.tlpTopInputs.Controls.Add(this.lblRemarks, 0, 1);
			this.tlpTopInputs.Controls.Add(this.txtRemarks, 1, 1);
			this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
			this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
			this.tlpTopInputs.Name = "tlpTopInputs";
			this.tlpTopInputs.RowCount = 2;
			this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tlpTopInputs.Size = new System.Drawing.Size(754, 51);
			this.tlpTopInputs.TabIndex = 1;
			// 
			// lblRemarks
			// 
			this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRemarks.Location = new System.Drawing.Point(3, 25);
			this.lblRemarks.Name = "lblRemarks";
			this.lblRemarks.Size = new System.Drawing.Size(54, 28);
			this.lblRemarks.TabIndex = 4;
			this.lblRemarks.Text = "Remar&ks";
			this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRemarks
			// 
			this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 4);
			this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtRemarks.Location = new System.Drawing.Point(63, 28);
			this.txtRemarks.MaxLength = 255;
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.Size = new System.Drawing.Size(688, 20);
			this.txtRemarks.TabIndex = 5;
			this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
			// 
			// dtpDocDate
			// 
			this.dtpDocDate.Location = new System.Drawing.Point(242, 3);
			this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
			this.dtpDocDate.Name = "dtpDocDate";
			this.dtpDocDate.ReadOnly = true;
			this.dtpDocDate.Size = new System.Drawing.Size(95, 20);
			this.dtpDocDate.TabIndex = 3;
			this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
			this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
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
			this.picHeader.Size = new System.Drawing.Size(754, 38);
			this.picHeader.TabIndex = 28;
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
			this.tlpTopBarBase.Size = new System.Drawing.Size(754, 38);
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
			this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Journal32;
			this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pbLogo.Location = new System.Drawing.Point(719, 3);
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
			this.tlpMiddle.Location = new System.Drawing.Point(0, 121);
			this.tlpMiddle.Name = "tlpMiddle";
			this.tlpMiddle.RowCount = 1;
			this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpMiddle.Size = new System.Drawing.Size(754, 300);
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
			// JournalVoucher
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(754, 452);
			this.Controls.Add(this.tlpMiddle);
			this.Controls.Add(this.tlpNetBal);
			this.Controls.Add(this.tlpTopInputs);
			this.Controls.Add(this.tlpTopButtons);
			this.Controls.Add(this.picHeader);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.Name = "JournalVoucher";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Journal Voucher";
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
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        private Controls.Extended.CheckBoxExtended chkConfirmation;
        private Controls.Extended.ButtonExtended cmdAdd;
        private Controls.Extended.ButtonExtended cmdAddOption;
        private Controls.Extended.ButtonExtended cmdCancel;
        private Controls.Extended.ButtonExtended cmdDelete;
        private Controls.Extended.ButtonExtended cmdEdit;
        private Controls.Extended.ButtonExtended cmdFindTran;
        private Controls.Extended.ButtonExtended cmdGoFirst;
        private Controls.Extended.ButtonExtended cmdGoLast;
        private Controls.Extended.ButtonExtended cmdGoNext;
        private Controls.Extended.ButtonExtended cmdGoPrev;
        private Controls.Extended.ButtonExtended cmdReprintVoucher;
        private Controls.Extended.ButtonExtended cmdSave;
        private Controls.Extended.ButtonExtended cmdSavePrint;
        private Controls.Extended.ButtonExtended cmdVoucherPrintPreview;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCostCenter;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDrCr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedger;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTaxType;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ctxmnuAddOptions;
        private System.Windows.Forms.ContextMenuStrip ctxmnuLedgerDGV;
        private Controls.Extended.RDataGridView dgvTransaction;
        private Controls.Custom.DateTimeWriterPicker dtpDocDate;
        private System.Windows.Forms.Label lblCreditTotal;
        private System.Windows.Forms.Label lblCreditTotalBalance;
        private System.Windows.Forms.Label lblDebitTotal;
        private System.Windows.Forms.Label lblDebitTotalBalance;
        private System.Windows.Forms.Label lblDocDate;
        private System.Windows.Forms.Label lblDocIDDisplay;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblDocUID;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Label lblNavigation;
        private System.Windows.Forms.Label lblPointOfSupply;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblTopInfo;
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private System.Windows.Forms.Label lblUpdatePartyGSTIN;
        private Controls.Custom.LoaderProgress ldrProgress;
        private Controls.Extended.PanelExtended pbLogo;
        private Controls.Extended.PanelExtended picHeader;
        private Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private Controls.Custom.RComboBox rcmbCostCenter;
        private Controls.Custom.RComboBox rcmbLedger;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tbpTranDetails;
        private Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private Controls.Extended.TableLayoutPanelExtended tlpNetBal;
        private Controls.Extended.TableLayoutPanelExtended tlpTopBarBase;
        private Controls.Extended.TableLayoutPanelExtended tlpTopButtons;
        private Controls.Extended.TableLayoutPanelExtended tlpTopInputs;
        private System.Windows.Forms.ToolTip tooltipForm;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyCurrentDocument;
        private System.Windows.Forms.ToolStripMenuItem tsmiLedgerDGVDelRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiLedgerDGVExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiLedgerDGVInsertRow;
        private System.Windows.Forms.ToolStripSeparator tsmiLedgerDGVSep1;
        private Controls.Extended.TextBoxExtended txtDocNo;
        private Controls.Extended.TextBoxExtended txtRemarks;
    }
}
