namespace WELMERIO.Forms.Transaction
{
    partial class JobProcessDoc
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobProcessDoc));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.ctxmnuProductDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiProdDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProdDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.rcmbEmployee = new WELMERIO.Controls.Custom.RComboBox();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.rcmbOrderNo = new WELMERIO.Controls.Custom.RComboBox();
            this.lblOrderRef = new System.Windows.Forms.Label();
            this.splitContainer = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.dgvOrderItems = new WELMERIO.Controls.Extended.RDataGridView();
            this.colRSl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRUnit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colRDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRFormula = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuExport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOtherDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvProducts = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitQty = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblDocProcessed = new System.Windows.Forms.Label();
            this.lblDocUID = new System.Windows.Forms.Label();
            this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tbpTranDetails = new System.Windows.Forms.TabPage();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.tmrReselectRowBarcode = new System.Windows.Forms.Timer(this.components);
            this.bgwLoadSelectedProduct = new System.ComponentModel.BackgroundWorker();
            this.tlpTopButtons.SuspendLayout();
            this.ctxmnuProductDGV.SuspendLayout();
            this.tlpTopInputs.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderItems)).BeginInit();
            this.ctxmnuExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
            this.picHeader.SuspendLayout();
            this.tlpNetBal.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tbpTranDetails.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.SuspendLayout();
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
            // cmdCancel
            // 
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancel.Enabled = false;
            this.cmdCancel.Location = new System.Drawing.Point(701, 3);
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
            this.lblTopInfo.Size = new System.Drawing.Size(155, 33);
            this.lblTopInfo.TabIndex = 8;
            this.lblTopInfo.Text = "Job Process Doc - Read";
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
            this.cmdEdit.Location = new System.Drawing.Point(559, 3);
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
            this.cmdAdd.Location = new System.Drawing.Point(488, 3);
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
            // ctxmnuProductDGV
            // 
            this.ctxmnuProductDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiProdDGVInsertRow,
            this.tsmiProdDGVDelRow,
            this.tsmiProdDGVSep1,
            this.tsmiProdDGVExport});
            this.ctxmnuProductDGV.Name = "contextMenuDGV";
            this.ctxmnuProductDGV.Size = new System.Drawing.Size(134, 76);
            this.ctxmnuProductDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuProductDGV_Opening);
            // 
            // tsmiProdDGVInsertRow
            // 
            this.tsmiProdDGVInsertRow.Name = "tsmiProdDGVInsertRow";
            this.tsmiProdDGVInsertRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiProdDGVInsertRow.Text = "Insert Row";
            this.tsmiProdDGVInsertRow.Click += new System.EventHandler(this.tsmiProdDGVInsertRow_Click);
            // 
            // tsmiProdDGVDelRow
            // 
            this.tsmiProdDGVDelRow.Name = "tsmiProdDGVDelRow";
            this.tsmiProdDGVDelRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiProdDGVDelRow.Text = "Delete Row";
            this.tsmiProdDGVDelRow.Click += new System.EventHandler(this.tsmiProdDGVDelRow_Click);
            // 
            // tsmiProdDGVSep1
            // 
            this.tsmiProdDGVSep1.Name = "tsmiProdDGVSep1";
            this.tsmiProdDGVSep1.Size = new System.Drawing.Size(130, 6);
            // 
            // tsmiProdDGVExport
            // 
            this.tsmiProdDGVExport.Name = "tsmiProdDGVExport";
            this.tsmiProdDGVExport.Size = new System.Drawing.Size(133, 22);
            this.tsmiProdDGVExport.Text = "Export";
            this.tsmiProdDGVExport.Click += new System.EventHandler(this.tsmiProdDGVExport_Click);
            // 
            // cmbLocation
            // 
            this.cmbLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.Location = new System.Drawing.Point(600, 3);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new System.Drawing.Size(151, 21);
            this.cmbLocation.TabIndex = 5;
            this.cmbLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.anyControl_FocusMoveNext);
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 7);
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(73, 54);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(678, 20);
            this.txtRemarks.TabIndex = 11;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // lblRemarks
            // 
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(3, 51);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(64, 27);
            this.lblRemarks.TabIndex = 10;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDocDate
            // 
            this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocDate.Location = new System.Drawing.Point(173, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(67, 25);
            this.lblDocDate.TabIndex = 2;
            this.lblDocDate.Text = "Doc. Da&te";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocNo
            // 
            this.txtDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDocNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDocNo.Location = new System.Drawing.Point(73, 3);
            this.txtDocNo.Name = "txtDocNo";
            this.txtDocNo.ReadOnly = true;
            this.txtDocNo.Size = new System.Drawing.Size(94, 20);
            this.txtDocNo.TabIndex = 1;
            this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.anyControl_FocusMoveNext);
            // 
            // lblDocNo
            // 
            this.lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocNo.Location = new System.Drawing.Point(3, 0);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(64, 25);
            this.lblDocNo.TabIndex = 0;
            this.lblDocNo.Text = "Doc. &No.";
            this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLocation
            // 
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(527, 0);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(67, 25);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "Location";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLocation.UseMnemonic = false;
            // 
            // tlpTopInputs
            // 
            this.tlpTopInputs.ColumnCount = 8;
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 157F));
            this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
            this.tlpTopInputs.Controls.Add(this.rcmbEmployee, 5, 1);
            this.tlpTopInputs.Controls.Add(this.lblEmployee, 4, 1);
            this.tlpTopInputs.Controls.Add(this.rcmbOrderNo, 1, 1);
            this.tlpTopInputs.Controls.Add(this.lblOrderRef, 0, 1);
            this.tlpTopInputs.Controls.Add(this.lblLocation, 6, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 0, 2);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 1, 2);
            this.tlpTopInputs.Controls.Add(this.cmbLocation, 7, 0);
            this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
            this.tlpTopInputs.Name = "tlpTopInputs";
            this.tlpTopInputs.RowCount = 3;
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpTopInputs.Size = new System.Drawing.Size(754, 78);
            this.tlpTopInputs.TabIndex = 1;
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.Location = new System.Drawing.Point(246, 3);
            this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new System.Drawing.Size(95, 20);
            this.dtpDocDate.TabIndex = 3;
            this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpDocDate_KeyDown);
            // 
            // rcmbEmployee
            // 
            this.rcmbEmployee.AutoLayoutPersistChange = true;
            this.rcmbEmployee.AutoSearchEnabled = true;
            this.rcmbEmployee.AutoSize = true;
            this.rcmbEmployee.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tlpTopInputs.SetColumnSpan(this.rcmbEmployee, 3);
            this.rcmbEmployee.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbEmployee.DefaultInvisibleColumns")));
            this.rcmbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbEmployee.Field1WidthSize = 100F;
            this.rcmbEmployee.Field2WidthSize = 60F;
            this.rcmbEmployee.Field2WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            this.rcmbEmployee.Field3WidthSizeType = System.Windows.Forms.SizeType.AutoSize;
            this.rcmbEmployee.Location = new System.Drawing.Point(427, 28);
            this.rcmbEmployee.Name = "rcmbEmployee";
            this.rcmbEmployee.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbEmployee.ShowDetailsButton = false;
            this.rcmbEmployee.ShowInsertButton = false;
            this.rcmbEmployee.Size = new System.Drawing.Size(324, 20);
            this.rcmbEmployee.TabIndex = 9;
            this.rcmbEmployee.TagObject = null;
            this.rcmbEmployee.Text1 = "N/A";
            this.rcmbEmployee.Text2 = "E000000";
            this.rcmbEmployee.Text3 = "0";
            this.rcmbEmployee.TotalFieldsVisible = 2;
            this.rcmbEmployee.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbEmployee_RComboBoxOptionsButtonClick);
            this.rcmbEmployee.RComboBoxListSelected += new System.EventHandler(this.rcmbEmployee_RComboBoxListSelected);
            this.rcmbEmployee.Enter += new System.EventHandler(this.rcmbEmployee_Enter);
            this.rcmbEmployee.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbEmployee_KeyDown);
            // 
            // lblEmployee
            // 
            this.lblEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmployee.Location = new System.Drawing.Point(347, 25);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(74, 26);
            this.lblEmployee.TabIndex = 8;
            this.lblEmployee.Text = "E&xecuted by";
            this.lblEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rcmbOrderNo
            // 
            this.rcmbOrderNo.AutoLayoutPersistChange = true;
            this.rcmbOrderNo.AutoSearchEnabled = true;
            this.rcmbOrderNo.AutoSize = true;
            this.rcmbOrderNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tlpTopInputs.SetColumnSpan(this.rcmbOrderNo, 3);
            this.rcmbOrderNo.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbOrderNo.DefaultInvisibleColumns")));
            this.rcmbOrderNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbOrderNo.Field1WidthSize = 60F;
            this.rcmbOrderNo.Field1WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            this.rcmbOrderNo.Field2WidthSize = 100F;
            this.rcmbOrderNo.Field3WidthSizeType = System.Windows.Forms.SizeType.AutoSize;
            this.rcmbOrderNo.Location = new System.Drawing.Point(73, 28);
            this.rcmbOrderNo.Name = "rcmbOrderNo";
            this.rcmbOrderNo.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbOrderNo.ShowDetailsButton = false;
            this.rcmbOrderNo.ShowInsertButton = false;
            this.rcmbOrderNo.Size = new System.Drawing.Size(268, 20);
            this.rcmbOrderNo.TabIndex = 7;
            this.rcmbOrderNo.TagObject = null;
            this.rcmbOrderNo.Text1 = "J00000";
            this.rcmbOrderNo.Text2 = "N/A";
            this.rcmbOrderNo.Text3 = "0";
            this.rcmbOrderNo.TotalFieldsVisible = 2;
            this.rcmbOrderNo.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbOrderNo_RComboBoxOptionsButtonClick);
            this.rcmbOrderNo.RComboBoxListSelected += new System.EventHandler(this.rcmbOrderNo_RComboBoxListSelected);
            this.rcmbOrderNo.Enter += new System.EventHandler(this.rcmbOrderNo_Enter);
            this.rcmbOrderNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbOrderNo_KeyDown);
            // 
            // lblOrderRef
            // 
            this.lblOrderRef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrderRef.Location = new System.Drawing.Point(3, 25);
            this.lblOrderRef.Name = "lblOrderRef";
            this.lblOrderRef.Size = new System.Drawing.Size(64, 26);
            this.lblOrderRef.TabIndex = 6;
            this.lblOrderRef.Text = "&Order Ref.";
            this.lblOrderRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(3, 3);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.dgvOrderItems);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.rcmbProducts);
            this.splitContainer.Panel2.Controls.Add(this.dgvProducts);
            this.splitContainer.Size = new System.Drawing.Size(734, 235);
            this.splitContainer.SplitterDistance = 369;
            this.splitContainer.TabIndex = 0;
            // 
            // dgvOrderItems
            // 
            this.dgvOrderItems.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvOrderItems.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOrderItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRSl,
            this.colRProduct,
            this.colRQty,
            this.colRUnit,
            this.colRDesc,
            this.colRFormula});
            this.dgvOrderItems.ContextMenuStrip = this.ctxmnuExport;
            this.dgvOrderItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOrderItems.Location = new System.Drawing.Point(0, 0);
            this.dgvOrderItems.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvOrderItems.Name = "dgvOrderItems";
            this.dgvOrderItems.ReadOnly = true;
            this.dgvOrderItems.RowHeadersVisible = false;
            this.dgvOrderItems.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvOrderItems.Size = new System.Drawing.Size(369, 235);
            this.dgvOrderItems.TabIndex = 0;
            this.dgvOrderItems.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOrderItems_CellClick);
            // 
            // colRSl
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.colRSl.DefaultCellStyle = dataGridViewCellStyle2;
            this.colRSl.HeaderText = "SL.";
            this.colRSl.MinimumWidth = 25;
            this.colRSl.Name = "colRSl";
            this.colRSl.ReadOnly = true;
            this.colRSl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRSl.ToolTipText = "Serial No.";
            this.colRSl.Width = 25;
            // 
            // colRProduct
            // 
            this.colRProduct.HeaderText = "Product";
            this.colRProduct.MinimumWidth = 50;
            this.colRProduct.Name = "colRProduct";
            this.colRProduct.ReadOnly = true;
            this.colRProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRProduct.ToolTipText = "Applicable Product List";
            this.colRProduct.Width = 130;
            // 
            // colRQty
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.ForestGreen;
            this.colRQty.DefaultCellStyle = dataGridViewCellStyle3;
            this.colRQty.HeaderText = "Quantity";
            this.colRQty.MaxInputLength = 15;
            this.colRQty.MinimumWidth = 45;
            this.colRQty.Name = "colRQty";
            this.colRQty.ReadOnly = true;
            this.colRQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRQty.ToolTipText = "Quantity";
            this.colRQty.Width = 50;
            // 
            // colRUnit
            // 
            this.colRUnit.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colRUnit.HeaderText = "Unit";
            this.colRUnit.MinimumWidth = 30;
            this.colRUnit.Name = "colRUnit";
            this.colRUnit.ReadOnly = true;
            this.colRUnit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colRUnit.ToolTipText = "Unit for Quantity";
            this.colRUnit.Width = 40;
            // 
            // colRDesc
            // 
            this.colRDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colRDesc.HeaderText = "Description";
            this.colRDesc.MaxInputLength = 255;
            this.colRDesc.MinimumWidth = 10;
            this.colRDesc.Name = "colRDesc";
            this.colRDesc.ReadOnly = true;
            this.colRDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colRFormula
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.colRFormula.DefaultCellStyle = dataGridViewCellStyle4;
            this.colRFormula.HeaderText = "Formula";
            this.colRFormula.MinimumWidth = 50;
            this.colRFormula.Name = "colRFormula";
            this.colRFormula.ReadOnly = true;
            this.colRFormula.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colRFormula.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRFormula.ToolTipText = "Formula item selection";
            this.colRFormula.Width = 55;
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
            // rcmbProducts
            // 
            this.rcmbProducts.AutoLayoutPersistChange = true;
            this.rcmbProducts.AutoSearchEnabled = true;
            this.rcmbProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProducts.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
            this.rcmbProducts.Location = new System.Drawing.Point(66, 55);
            this.rcmbProducts.Name = "rcmbProducts";
            this.rcmbProducts.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProducts.ShowDetailsButton = false;
            this.rcmbProducts.Size = new System.Drawing.Size(193, 21);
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
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvProducts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colBarcodeSearch,
            this.colProduct,
            this.colQty,
            this.colUnitQty,
            this.colDescription});
            this.dgvProducts.ContextMenuStrip = this.ctxmnuProductDGV;
            this.dgvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProducts.Location = new System.Drawing.Point(0, 0);
            this.dgvProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProducts.Size = new System.Drawing.Size(361, 235);
            this.dgvProducts.TabIndex = 0;
            this.dgvProducts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEnter);
            this.dgvProducts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProducts_CellValidating);
            this.dgvProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
            this.dgvProducts.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProducts_RowsAdded);
            this.dgvProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProducts_KeyDown);
            // 
            // colSL
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            this.colSL.DefaultCellStyle = dataGridViewCellStyle6;
            this.colSL.HeaderText = "SL.";
            this.colSL.MinimumWidth = 25;
            this.colSL.Name = "colSL";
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
            this.colProduct.MinimumWidth = 50;
            this.colProduct.Name = "colProduct";
            this.colProduct.ReadOnly = true;
            this.colProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProduct.ToolTipText = "Applicable Product List";
            this.colProduct.Width = 150;
            // 
            // colQty
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle7;
            this.colQty.HeaderText = "Quantity";
            this.colQty.MaxInputLength = 15;
            this.colQty.MinimumWidth = 45;
            this.colQty.Name = "colQty";
            this.colQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQty.ToolTipText = "Quantity";
            this.colQty.Width = 50;
            // 
            // colUnitQty
            // 
            this.colUnitQty.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnitQty.HeaderText = "Unit";
            this.colUnitQty.MinimumWidth = 30;
            this.colUnitQty.Name = "colUnitQty";
            this.colUnitQty.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colUnitQty.ToolTipText = "Unit for Quantity";
            this.colUnitQty.Width = 50;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = "Description";
            this.colDescription.MaxInputLength = 255;
            this.colDescription.MinimumWidth = 10;
            this.colDescription.Name = "colDescription";
            this.colDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.JobProcess32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(719, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 34;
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
            this.picHeader.Size = new System.Drawing.Size(754, 38);
            this.picHeader.TabIndex = 28;
            // 
            // lblTranPeriodLockMsg
            // 
            this.lblTranPeriodLockMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTranPeriodLockMsg.AutoSize = true;
            this.lblTranPeriodLockMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblTranPeriodLockMsg.ForeColor = System.Drawing.Color.GhostWhite;
            this.lblTranPeriodLockMsg.Location = new System.Drawing.Point(578, 20);
            this.lblTranPeriodLockMsg.Name = "lblTranPeriodLockMsg";
            this.lblTranPeriodLockMsg.Size = new System.Drawing.Size(135, 13);
            this.lblTranPeriodLockMsg.TabIndex = 36;
            this.lblTranPeriodLockMsg.Text = "Transaction Period Locked";
            this.lblTranPeriodLockMsg.Visible = false;
            // 
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 6;
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 5, 0);
            this.tlpNetBal.Controls.Add(this.lblDocProcessed, 0, 0);
            this.tlpNetBal.Controls.Add(this.lblDocUID, 0, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 4, 0);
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
            // lblDocProcessed
            // 
            this.lblDocProcessed.AutoSize = true;
            this.lblDocProcessed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocProcessed.ForeColor = System.Drawing.Color.Red;
            this.lblDocProcessed.Location = new System.Drawing.Point(56, 0);
            this.lblDocProcessed.Name = "lblDocProcessed";
            this.lblDocProcessed.Size = new System.Drawing.Size(57, 31);
            this.lblDocProcessed.TabIndex = 3;
            this.lblDocProcessed.Text = "Processed";
            this.lblDocProcessed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltipForm.SetToolTip(this.lblDocProcessed, "This document is already processed");
            // 
            // lblDocUID
            // 
            this.lblDocUID.AutoSize = true;
            this.lblDocUID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocUID.ForeColor = System.Drawing.Color.DimGray;
            this.lblDocUID.Location = new System.Drawing.Point(119, 0);
            this.lblDocUID.Name = "lblDocUID";
            this.lblDocUID.Size = new System.Drawing.Size(29, 31);
            this.lblDocUID.TabIndex = 4;
            this.lblDocUID.Text = "User";
            this.lblDocUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.tooltipForm.SetToolTip(this.chkConfirmation, "Go to First Document [Shift+Home]");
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
            this.cmdSave.Text = "&Save  [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSave, "Save the current document [F10 or Ctrl+S]");
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tbpTranDetails);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(748, 267);
            this.tabControl.TabIndex = 0;
            // 
            // tbpTranDetails
            // 
            this.tbpTranDetails.Controls.Add(this.splitContainer);
            this.tbpTranDetails.Location = new System.Drawing.Point(4, 22);
            this.tbpTranDetails.Name = "tbpTranDetails";
            this.tbpTranDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tbpTranDetails.Size = new System.Drawing.Size(740, 241);
            this.tbpTranDetails.TabIndex = 1;
            this.tbpTranDetails.Text = "Transaction Details [F6]";
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Controls.Add(this.tabControl, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 148);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Size = new System.Drawing.Size(754, 273);
            this.tlpMiddle.TabIndex = 2;
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            this.ldrProgress.Location = new System.Drawing.Point(247, 200);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new System.Drawing.Size(260, 90);
            this.ldrProgress.TabIndex = 37;
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.WorkerReportsProgress = true;
            this.bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            this.bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // tmrReselectRowBarcode
            // 
            this.tmrReselectRowBarcode.Interval = 200;
            this.tmrReselectRowBarcode.Tick += new System.EventHandler(this.tmrReselectRowBarcode_Tick);
            // 
            // bgwLoadSelectedProduct
            // 
            this.bgwLoadSelectedProduct.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadSelectedProduct_DoWork);
            this.bgwLoadSelectedProduct.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadSelectedProduct_RunWorkerCompleted);
            // 
            // JobProcessDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 452);
            this.Controls.Add(this.ldrProgress);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.tlpNetBal);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "JobProcessDoc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Job Process Document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.tlpTopButtons.ResumeLayout(false);
            this.tlpTopButtons.PerformLayout();
            this.ctxmnuProductDGV.ResumeLayout(false);
            this.tlpTopInputs.ResumeLayout(false);
            this.tlpTopInputs.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrderItems)).EndInit();
            this.ctxmnuExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.tlpNetBal.ResumeLayout(false);
            this.tlpNetBal.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tbpTranDetails.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.BackgroundWorker bgwLoadSelectedProduct;
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkConfirmation;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbLocation;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRFormula;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRSl;
        private System.Windows.Forms.DataGridViewComboBoxColumn colRUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewComboBoxColumn colUnitQty;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ctxmnuExport;
        private System.Windows.Forms.ContextMenuStrip ctxmnuProductDGV;
        private WELMERIO.Controls.Extended.RDataGridView dgvOrderItems;
        private WELMERIO.Controls.Extended.RDataGridView dgvProducts;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpDocDate;
        private System.Windows.Forms.Label lblDocDate;
        private System.Windows.Forms.Label lblDocNo;
        private System.Windows.Forms.Label lblDocProcessed;
        private System.Windows.Forms.Label lblDocUID;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblNavigation;
        private System.Windows.Forms.Label lblOrderRef;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblTopInfo;
        private System.Windows.Forms.Label lblTranPeriodLockMsg;
        private WELMERIO.Controls.Custom.LoaderProgress ldrProgress;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Custom.RComboBox rcmbEmployee;
        private WELMERIO.Controls.Custom.RComboBox rcmbOrderNo;
        private WELMERIO.Controls.Custom.RComboBox rcmbProducts;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitContainer;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tbpTranDetails;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpNetBal;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopButtons;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTopInputs;
        private System.Windows.Forms.Timer tmrReselectRowBarcode;
        private System.Windows.Forms.ToolTip tooltipForm;
        private System.Windows.Forms.ToolStripMenuItem tsmiOtherDGVExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVDelRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiProdDGVInsertRow;
        private System.Windows.Forms.ToolStripSeparator tsmiProdDGVSep1;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDocNo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtRemarks;
    }
}
