namespace WELMERIO.Forms
{
    partial class ProductionConsumptionDoc
    {
        /// <summary>
        /// Designer: For building the Form visuals
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionConsumptionDoc));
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
            this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvProduction = new WELMERIO.Controls.Extended.RDataGridView();
            this.colProductionSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductionBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductionProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductionQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductionUnit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colProductionRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductionAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductionDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductionFormula = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvConsumption = new WELMERIO.Controls.Extended.RDataGridView();
            this.colConsumptionSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConsumptionBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConsumptionProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConsumptionQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConsumptionUnit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colConsumptionRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConsumptionAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConsumptionDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmbLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
            this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblDocUID = new System.Windows.Forms.Label();
            this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.bgwLoadControlData = new System.ComponentModel.BackgroundWorker();
            this.tmrActivateForm = new System.Windows.Forms.Timer(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gbInfoPanel = new System.Windows.Forms.GroupBox();
            this.cmdInfoPanelController = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpInfoPan = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblInfoProdNameLabel = new System.Windows.Forms.Label();
            this.lblInfoProdNameVal = new System.Windows.Forms.Label();
            this.lblInfoStoreLevel = new System.Windows.Forms.Label();
            this.lblInfoStoreVal = new System.Windows.Forms.Label();
            this.lblInfoGroupNameLabel = new System.Windows.Forms.Label();
            this.lblInfoGroupVal = new System.Windows.Forms.Label();
            this.lblInfoCategoryNameLabel = new System.Windows.Forms.Label();
            this.lblInfoCategoryVal = new System.Windows.Forms.Label();
            this.dgvBatchInfo = new System.Windows.Forms.DataGridView();
            this.splitContainer = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.tlpProdTotalInfo = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblProdNetAmountValue = new System.Windows.Forms.Label();
            this.lblProdNetAmountLabel = new System.Windows.Forms.Label();
            this.lblProdNetQtyValue = new System.Windows.Forms.Label();
            this.lblProdNetQtyLabel = new System.Windows.Forms.Label();
            this.lblProductionTitle = new System.Windows.Forms.Label();
            this.tlpConTotalInfo = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblConNetAmountValue = new System.Windows.Forms.Label();
            this.lblConNetAmountLabel = new System.Windows.Forms.Label();
            this.lblConNetQtyValue = new System.Windows.Forms.Label();
            this.lblConNetQtyLabel = new System.Windows.Forms.Label();
            this.lblConsumptionTitle = new System.Windows.Forms.Label();
            this.bgwProductBalByLocation = new System.ComponentModel.BackgroundWorker();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.tmrReselectProductionRowBarcode = new System.Windows.Forms.Timer(this.components);
            this.tmrReselectConsumptionRowBarcode = new System.Windows.Forms.Timer(this.components);
            this.bgwNegativeStockCheck = new System.ComponentModel.BackgroundWorker();
            this.tlpTopButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduction)).BeginInit();
            this.ctxmnuDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConsumption)).BeginInit();
            this.tlpTopInputs.SuspendLayout();
            this.tlpNetBal.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.gbInfoPanel.SuspendLayout();
            this.tlpInfoPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInfo)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tlpProdTotalInfo.SuspendLayout();
            this.tlpConTotalInfo.SuspendLayout();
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
            this.lblTopInfo.AutoEllipsis = true;
            this.lblTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTopInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTopInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lblTopInfo.Location = new System.Drawing.Point(327, 0);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new System.Drawing.Size(385, 33);
            this.lblTopInfo.TabIndex = 8;
            this.lblTopInfo.Text = "Production-Consumption Doc - Read";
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
            // rcmbProducts
            // 
            this.rcmbProducts.AutoLayoutPersistChange = true;
            this.rcmbProducts.AutoSearchEnabled = true;
            this.rcmbProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProducts.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
            this.rcmbProducts.Location = new System.Drawing.Point(29, 125);
            this.rcmbProducts.Name = "rcmbProducts";
            this.rcmbProducts.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProducts.ShowDetailsButton = false;
            this.rcmbProducts.ShowInsertButton = false;
            this.rcmbProducts.Size = new System.Drawing.Size(193, 22);
            this.rcmbProducts.TabIndex = 1;
            this.rcmbProducts.TagObject = null;
            this.rcmbProducts.TotalFieldsVisible = 1;
            this.rcmbProducts.VirtualMode = true;
            this.rcmbProducts.Visible = false;
            this.rcmbProducts.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbProducts_RComboBoxOptionsButtonClick);
            this.rcmbProducts.RComboBoxListSelected += new System.EventHandler(this.rcmbProducts_RComboBoxListSelected);
            this.rcmbProducts.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbProducts_RComboBoxListClosedUnselected);
            this.rcmbProducts.RComboBoxVirtualDataGridViewSearch += new System.EventHandler<WELMERIO.Controls.Custom.VirtualGridViewSearchEventArgs>(this.rcmbProducts_RComboBoxVirtualDataGridViewSearch);
            // 
            // dgvProduction
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvProduction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProduction.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProduction.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProductionSL,
            this.colProductionBarcodeSearch,
            this.colProductionProduct,
            this.colProductionQty,
            this.colProductionUnit,
            this.colProductionRate,
            this.colProductionAmount,
            this.colProductionDescription,
            this.colProductionFormula});
            this.dgvProduction.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvProduction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProduction.Location = new System.Drawing.Point(0, 22);
            this.dgvProduction.Name = "dgvProduction";
            this.dgvProduction.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProduction.Size = new System.Drawing.Size(364, 244);
            this.dgvProduction.TabIndex = 1;
            this.dgvProduction.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvProduction_CellBeginEdit);
            this.dgvProduction.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduction_CellClick);
            this.dgvProduction.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduction_CellEndEdit);
            this.dgvProduction.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduction_CellEnter);
            this.dgvProduction.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvProduction_CellValidating);
            this.dgvProduction.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduction_CellValueChanged);
            this.dgvProduction.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProduction_DataError);
            this.dgvProduction.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProduction_RowEnter);
            this.dgvProduction.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProduction_RowsAdded);
            this.dgvProduction.Enter += new System.EventHandler(this.dgvProduction_Enter);
            this.dgvProduction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProduction_KeyDown);
            // 
            // colProductionSL
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.colProductionSL.DefaultCellStyle = dataGridViewCellStyle2;
            this.colProductionSL.HeaderText = "SL.";
            this.colProductionSL.MinimumWidth = 25;
            this.colProductionSL.Name = "colProductionSL";
            this.colProductionSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductionSL.ToolTipText = "Serial No.";
            this.colProductionSL.Width = 25;
            // 
            // colProductionBarcodeSearch
            // 
            this.colProductionBarcodeSearch.HeaderText = "Barcode";
            this.colProductionBarcodeSearch.MaxInputLength = 30;
            this.colProductionBarcodeSearch.MinimumWidth = 55;
            this.colProductionBarcodeSearch.Name = "colProductionBarcodeSearch";
            this.colProductionBarcodeSearch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductionBarcodeSearch.ToolTipText = "Select Product by Barcode input";
            this.colProductionBarcodeSearch.Width = 60;
            // 
            // colProductionProduct
            // 
            this.colProductionProduct.HeaderText = "Product";
            this.colProductionProduct.MinimumWidth = 100;
            this.colProductionProduct.Name = "colProductionProduct";
            this.colProductionProduct.ReadOnly = true;
            this.colProductionProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductionProduct.ToolTipText = "Applicable Product List";
            this.colProductionProduct.Width = 150;
            // 
            // colProductionQty
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.ForestGreen;
            this.colProductionQty.DefaultCellStyle = dataGridViewCellStyle3;
            this.colProductionQty.HeaderText = "Quantity";
            this.colProductionQty.MaxInputLength = 15;
            this.colProductionQty.MinimumWidth = 45;
            this.colProductionQty.Name = "colProductionQty";
            this.colProductionQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductionQty.ToolTipText = "Quantity";
            this.colProductionQty.Width = 60;
            // 
            // colProductionUnit
            // 
            this.colProductionUnit.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colProductionUnit.HeaderText = "Unit";
            this.colProductionUnit.MinimumWidth = 30;
            this.colProductionUnit.Name = "colProductionUnit";
            this.colProductionUnit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colProductionUnit.ToolTipText = "Unit for Quantity";
            this.colProductionUnit.Width = 60;
            // 
            // colProductionRate
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00";
            this.colProductionRate.DefaultCellStyle = dataGridViewCellStyle4;
            this.colProductionRate.HeaderText = "Rate";
            this.colProductionRate.MaxInputLength = 15;
            this.colProductionRate.MinimumWidth = 45;
            this.colProductionRate.Name = "colProductionRate";
            this.colProductionRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductionRate.ToolTipText = "Rate";
            this.colProductionRate.Width = 60;
            // 
            // colProductionAmount
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00";
            this.colProductionAmount.DefaultCellStyle = dataGridViewCellStyle5;
            this.colProductionAmount.HeaderText = "Amount";
            this.colProductionAmount.MaxInputLength = 20;
            this.colProductionAmount.MinimumWidth = 45;
            this.colProductionAmount.Name = "colProductionAmount";
            this.colProductionAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductionAmount.ToolTipText = "Amount";
            this.colProductionAmount.Width = 70;
            // 
            // colProductionDescription
            // 
            this.colProductionDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProductionDescription.HeaderText = "Description";
            this.colProductionDescription.MaxInputLength = 255;
            this.colProductionDescription.MinimumWidth = 60;
            this.colProductionDescription.Name = "colProductionDescription";
            this.colProductionDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colProductionFormula
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Wingdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.colProductionFormula.DefaultCellStyle = dataGridViewCellStyle6;
            this.colProductionFormula.HeaderText = "Formula";
            this.colProductionFormula.MinimumWidth = 50;
            this.colProductionFormula.Name = "colProductionFormula";
            this.colProductionFormula.ReadOnly = true;
            this.colProductionFormula.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colProductionFormula.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductionFormula.ToolTipText = "Formula item selection";
            this.colProductionFormula.Width = 50;
            // 
            // ctxmnuDGV
            // 
            this.ctxmnuDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDGVInsertRow,
            this.tsmiDGVDelRow,
            this.tsmiProdDGVSep1,
            this.tsmiDGVExport});
            this.ctxmnuDGV.Name = "contextMenuDGV";
            this.ctxmnuDGV.Size = new System.Drawing.Size(134, 76);
            this.ctxmnuDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuDGV_Opening);
            // 
            // tsmiDGVInsertRow
            // 
            this.tsmiDGVInsertRow.Name = "tsmiDGVInsertRow";
            this.tsmiDGVInsertRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiDGVInsertRow.Text = "Insert Row";
            this.tsmiDGVInsertRow.Click += new System.EventHandler(this.tsmiDGVInsertRow_Click);
            // 
            // tsmiDGVDelRow
            // 
            this.tsmiDGVDelRow.Name = "tsmiDGVDelRow";
            this.tsmiDGVDelRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiDGVDelRow.Text = "Delete Row";
            this.tsmiDGVDelRow.Click += new System.EventHandler(this.tsmiDGVDelRow_Click);
            // 
            // tsmiProdDGVSep1
            // 
            this.tsmiProdDGVSep1.Name = "tsmiProdDGVSep1";
            this.tsmiProdDGVSep1.Size = new System.Drawing.Size(130, 6);
            // 
            // tsmiDGVExport
            // 
            this.tsmiDGVExport.Name = "tsmiDGVExport";
            this.tsmiDGVExport.Size = new System.Drawing.Size(133, 22);
            this.tsmiDGVExport.Text = "Export";
            this.tsmiDGVExport.Click += new System.EventHandler(this.tsmiDGVExport_Click);
            // 
            // dgvConsumption
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvConsumption.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvConsumption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvConsumption.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colConsumptionSL,
            this.colConsumptionBarcodeSearch,
            this.colConsumptionProduct,
            this.colConsumptionQty,
            this.colConsumptionUnit,
            this.colConsumptionRate,
            this.colConsumptionAmount,
            this.colConsumptionDescription});
            this.dgvConsumption.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvConsumption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConsumption.Location = new System.Drawing.Point(0, 22);
            this.dgvConsumption.Name = "dgvConsumption";
            this.dgvConsumption.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvConsumption.Size = new System.Drawing.Size(360, 244);
            this.dgvConsumption.TabIndex = 1;
            this.dgvConsumption.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvConsumption_CellBeginEdit);
            this.dgvConsumption.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConsumption_CellEndEdit);
            this.dgvConsumption.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConsumption_CellEnter);
            this.dgvConsumption.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvConsumption_CellValidating);
            this.dgvConsumption.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConsumption_CellValueChanged);
            this.dgvConsumption.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvConsumption_DataError);
            this.dgvConsumption.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConsumption_RowEnter);
            this.dgvConsumption.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvConsumption_RowsAdded);
            this.dgvConsumption.Enter += new System.EventHandler(this.dgvConsumption_Enter);
            this.dgvConsumption.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvConsumption_KeyDown);
            // 
            // colConsumptionSL
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            this.colConsumptionSL.DefaultCellStyle = dataGridViewCellStyle8;
            this.colConsumptionSL.HeaderText = "SL.";
            this.colConsumptionSL.MinimumWidth = 25;
            this.colConsumptionSL.Name = "colConsumptionSL";
            this.colConsumptionSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConsumptionSL.ToolTipText = "Serial No.";
            this.colConsumptionSL.Width = 25;
            // 
            // colConsumptionBarcodeSearch
            // 
            this.colConsumptionBarcodeSearch.HeaderText = "Barcode";
            this.colConsumptionBarcodeSearch.MaxInputLength = 30;
            this.colConsumptionBarcodeSearch.MinimumWidth = 55;
            this.colConsumptionBarcodeSearch.Name = "colConsumptionBarcodeSearch";
            this.colConsumptionBarcodeSearch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConsumptionBarcodeSearch.ToolTipText = "Select Product by Barcode input";
            this.colConsumptionBarcodeSearch.Width = 60;
            // 
            // colConsumptionProduct
            // 
            this.colConsumptionProduct.HeaderText = "Product";
            this.colConsumptionProduct.MinimumWidth = 100;
            this.colConsumptionProduct.Name = "colConsumptionProduct";
            this.colConsumptionProduct.ReadOnly = true;
            this.colConsumptionProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConsumptionProduct.ToolTipText = "Applicable Product List";
            this.colConsumptionProduct.Width = 150;
            // 
            // colConsumptionQty
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.ForestGreen;
            this.colConsumptionQty.DefaultCellStyle = dataGridViewCellStyle9;
            this.colConsumptionQty.HeaderText = "Quantity";
            this.colConsumptionQty.MaxInputLength = 15;
            this.colConsumptionQty.MinimumWidth = 45;
            this.colConsumptionQty.Name = "colConsumptionQty";
            this.colConsumptionQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConsumptionQty.ToolTipText = "Quantity";
            this.colConsumptionQty.Width = 60;
            // 
            // colConsumptionUnit
            // 
            this.colConsumptionUnit.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colConsumptionUnit.HeaderText = "Unit";
            this.colConsumptionUnit.MinimumWidth = 30;
            this.colConsumptionUnit.Name = "colConsumptionUnit";
            this.colConsumptionUnit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colConsumptionUnit.ToolTipText = "Unit for Quantity";
            this.colConsumptionUnit.Width = 60;
            // 
            // colConsumptionRate
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "0.00";
            this.colConsumptionRate.DefaultCellStyle = dataGridViewCellStyle10;
            this.colConsumptionRate.HeaderText = "Rate";
            this.colConsumptionRate.MaxInputLength = 15;
            this.colConsumptionRate.MinimumWidth = 45;
            this.colConsumptionRate.Name = "colConsumptionRate";
            this.colConsumptionRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConsumptionRate.ToolTipText = "Rate";
            this.colConsumptionRate.Width = 60;
            // 
            // colConsumptionAmount
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "0.00";
            this.colConsumptionAmount.DefaultCellStyle = dataGridViewCellStyle11;
            this.colConsumptionAmount.HeaderText = "Amount";
            this.colConsumptionAmount.MaxInputLength = 20;
            this.colConsumptionAmount.MinimumWidth = 45;
            this.colConsumptionAmount.Name = "colConsumptionAmount";
            this.colConsumptionAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConsumptionAmount.ToolTipText = "Amount";
            this.colConsumptionAmount.Width = 70;
            // 
            // colConsumptionDescription
            // 
            this.colConsumptionDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colConsumptionDescription.HeaderText = "Description";
            this.colConsumptionDescription.MaxInputLength = 255;
            this.colConsumptionDescription.MinimumWidth = 60;
            this.colConsumptionDescription.Name = "colConsumptionDescription";
            this.colConsumptionDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmbLocation
            // 
            this.cmbLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.Location = new System.Drawing.Point(824, 3);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new System.Drawing.Size(157, 21);
            this.cmbLocation.TabIndex = 5;
            this.cmbLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_FocusMoveNext);
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 6);
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(63, 28);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(918, 20);
            this.txtRemarks.TabIndex = 7;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // lblRemarks
            // 
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(3, 25);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(54, 28);
            this.lblRemarks.TabIndex = 6;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDocDate
            // 
            this.lblDocDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocDate.Location = new System.Drawing.Point(170, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(79, 25);
            this.lblDocDate.TabIndex = 2;
            this.lblDocDate.Text = "Doc. Da&te";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocNo
            // 
            this.txtDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDocNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // lblLocation
            // 
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(747, 0);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(71, 25);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "Location";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLocation.UseMnemonic = false;
            // 
            // tlpTopInputs
            // 
            this.tlpTopInputs.ColumnCount = 7;
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.Controls.Add(this.lblLocation, 5, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 0, 1);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 1, 1);
            this.tlpTopInputs.Controls.Add(this.cmbLocation, 6, 0);
            this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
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
            // dtpDocDate
            // 
            this.dtpDocDate.Location = new System.Drawing.Point(255, 3);
            this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new System.Drawing.Size(95, 20);
            this.dtpDocDate.TabIndex = 3;
            this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpDocDate_KeyDown);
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
            this.cmdSave.Text = "&Save  [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSave, "Save the current document [F10 or Ctrl+S]");
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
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
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 5;
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.Controls.Add(this.lblDocUID, 0, 0);
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 4, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 3, 0);
            this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpNetBal.Location = new System.Drawing.Point(0, 420);
            this.tlpNetBal.Name = "tlpNetBal";
            this.tlpNetBal.RowCount = 1;
            this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.Size = new System.Drawing.Size(984, 31);
            this.tlpNetBal.TabIndex = 3;
            // 
            // bgwLoadControlData
            // 
            this.bgwLoadControlData.WorkerReportsProgress = true;
            this.bgwLoadControlData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadControlData_DoWork);
            this.bgwLoadControlData.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadControlData_ProgressChanged);
            this.bgwLoadControlData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadControlData_RunWorkerCompleted);
            // 
            // tmrActivateForm
            // 
            this.tmrActivateForm.Tick += new System.EventHandler(this.tmrActivateForm_Tick);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.ProdCon32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(949, 3);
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
            this.picHeader.Size = new System.Drawing.Size(984, 38);
            this.picHeader.TabIndex = 28;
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
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 2;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.Controls.Add(this.gbInfoPanel, 1, 0);
            this.tlpMiddle.Controls.Add(this.splitContainer, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 121);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.Size = new System.Drawing.Size(984, 299);
            this.tlpMiddle.TabIndex = 2;
            // 
            // gbInfoPanel
            // 
            this.gbInfoPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbInfoPanel.Controls.Add(this.cmdInfoPanelController);
            this.gbInfoPanel.Controls.Add(this.tlpInfoPan);
            this.gbInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbInfoPanel.Location = new System.Drawing.Point(741, 20);
            this.gbInfoPanel.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.gbInfoPanel.Name = "gbInfoPanel";
            this.gbInfoPanel.Size = new System.Drawing.Size(240, 276);
            this.gbInfoPanel.TabIndex = 1;
            this.gbInfoPanel.TabStop = false;
            this.gbInfoPanel.Text = "Info Panel";
            this.gbInfoPanel.Visible = false;
            // 
            // cmdInfoPanelController
            // 
            this.cmdInfoPanelController.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdInfoPanelController.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdInfoPanelController.Font = new System.Drawing.Font("Webdings", 11.25F);
            this.cmdInfoPanelController.Location = new System.Drawing.Point(212, 9);
            this.cmdInfoPanelController.Name = "cmdInfoPanelController";
            this.cmdInfoPanelController.Size = new System.Drawing.Size(24, 24);
            this.cmdInfoPanelController.TabIndex = 0;
            this.cmdInfoPanelController.Tag = "N";
            this.cmdInfoPanelController.Text = "8";
            this.cmdInfoPanelController.UseVisualStyleBackColor = true;
            this.cmdInfoPanelController.Click += new System.EventHandler(this.cmdInfoPanelController_Click);
            // 
            // tlpInfoPan
            // 
            this.tlpInfoPan.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpInfoPan.ColumnCount = 1;
            this.tlpInfoPan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfoPan.Controls.Add(this.lblInfoProdNameLabel, 0, 0);
            this.tlpInfoPan.Controls.Add(this.lblInfoProdNameVal, 0, 1);
            this.tlpInfoPan.Controls.Add(this.lblInfoStoreLevel, 0, 2);
            this.tlpInfoPan.Controls.Add(this.lblInfoStoreVal, 0, 3);
            this.tlpInfoPan.Controls.Add(this.lblInfoGroupNameLabel, 0, 4);
            this.tlpInfoPan.Controls.Add(this.lblInfoGroupVal, 0, 5);
            this.tlpInfoPan.Controls.Add(this.lblInfoCategoryNameLabel, 0, 6);
            this.tlpInfoPan.Controls.Add(this.lblInfoCategoryVal, 0, 7);
            this.tlpInfoPan.Controls.Add(this.dgvBatchInfo, 0, 8);
            this.tlpInfoPan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfoPan.Location = new System.Drawing.Point(3, 16);
            this.tlpInfoPan.Name = "tlpInfoPan";
            this.tlpInfoPan.RowCount = 9;
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfoPan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInfoPan.Size = new System.Drawing.Size(234, 257);
            this.tlpInfoPan.TabIndex = 1;
            // 
            // lblInfoProdNameLabel
            // 
            this.lblInfoProdNameLabel.AutoSize = true;
            this.lblInfoProdNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoProdNameLabel.Location = new System.Drawing.Point(3, 3);
            this.lblInfoProdNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lblInfoProdNameLabel.Name = "lblInfoProdNameLabel";
            this.lblInfoProdNameLabel.Size = new System.Drawing.Size(228, 13);
            this.lblInfoProdNameLabel.TabIndex = 0;
            this.lblInfoProdNameLabel.Text = "Product";
            // 
            // lblInfoProdNameVal
            // 
            this.lblInfoProdNameVal.AutoSize = true;
            this.lblInfoProdNameVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfoProdNameVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoProdNameVal.Location = new System.Drawing.Point(3, 19);
            this.lblInfoProdNameVal.Name = "lblInfoProdNameVal";
            this.lblInfoProdNameVal.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblInfoProdNameVal.Size = new System.Drawing.Size(228, 19);
            this.lblInfoProdNameVal.TabIndex = 1;
            this.lblInfoProdNameVal.Text = "-";
            // 
            // lblInfoStoreLevel
            // 
            this.lblInfoStoreLevel.AutoSize = true;
            this.lblInfoStoreLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoStoreLevel.Location = new System.Drawing.Point(3, 41);
            this.lblInfoStoreLevel.Margin = new System.Windows.Forms.Padding(3);
            this.lblInfoStoreLevel.Name = "lblInfoStoreLevel";
            this.lblInfoStoreLevel.Size = new System.Drawing.Size(228, 13);
            this.lblInfoStoreLevel.TabIndex = 2;
            this.lblInfoStoreLevel.Text = "Location b/d";
            this.lblInfoStoreLevel.Visible = false;
            // 
            // lblInfoStoreVal
            // 
            this.lblInfoStoreVal.AutoSize = true;
            this.lblInfoStoreVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfoStoreVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoStoreVal.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblInfoStoreVal.Location = new System.Drawing.Point(3, 57);
            this.lblInfoStoreVal.Name = "lblInfoStoreVal";
            this.lblInfoStoreVal.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblInfoStoreVal.Size = new System.Drawing.Size(228, 19);
            this.lblInfoStoreVal.TabIndex = 3;
            this.lblInfoStoreVal.Text = "-";
            this.lblInfoStoreVal.Visible = false;
            // 
            // lblInfoGroupNameLabel
            // 
            this.lblInfoGroupNameLabel.AutoSize = true;
            this.lblInfoGroupNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoGroupNameLabel.Location = new System.Drawing.Point(3, 79);
            this.lblInfoGroupNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lblInfoGroupNameLabel.Name = "lblInfoGroupNameLabel";
            this.lblInfoGroupNameLabel.Size = new System.Drawing.Size(228, 13);
            this.lblInfoGroupNameLabel.TabIndex = 4;
            this.lblInfoGroupNameLabel.Text = "Group";
            this.lblInfoGroupNameLabel.Visible = false;
            // 
            // lblInfoGroupVal
            // 
            this.lblInfoGroupVal.AutoSize = true;
            this.lblInfoGroupVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfoGroupVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoGroupVal.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lblInfoGroupVal.Location = new System.Drawing.Point(3, 95);
            this.lblInfoGroupVal.Name = "lblInfoGroupVal";
            this.lblInfoGroupVal.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblInfoGroupVal.Size = new System.Drawing.Size(228, 19);
            this.lblInfoGroupVal.TabIndex = 5;
            this.lblInfoGroupVal.Text = "-";
            this.lblInfoGroupVal.Visible = false;
            // 
            // lblInfoCategoryNameLabel
            // 
            this.lblInfoCategoryNameLabel.AutoSize = true;
            this.lblInfoCategoryNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoCategoryNameLabel.Location = new System.Drawing.Point(3, 117);
            this.lblInfoCategoryNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lblInfoCategoryNameLabel.Name = "lblInfoCategoryNameLabel";
            this.lblInfoCategoryNameLabel.Size = new System.Drawing.Size(228, 13);
            this.lblInfoCategoryNameLabel.TabIndex = 6;
            this.lblInfoCategoryNameLabel.Text = "Category";
            this.lblInfoCategoryNameLabel.Visible = false;
            // 
            // lblInfoCategoryVal
            // 
            this.lblInfoCategoryVal.AutoSize = true;
            this.lblInfoCategoryVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblInfoCategoryVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoCategoryVal.ForeColor = System.Drawing.Color.Olive;
            this.lblInfoCategoryVal.Location = new System.Drawing.Point(3, 133);
            this.lblInfoCategoryVal.Name = "lblInfoCategoryVal";
            this.lblInfoCategoryVal.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblInfoCategoryVal.Size = new System.Drawing.Size(228, 19);
            this.lblInfoCategoryVal.TabIndex = 7;
            this.lblInfoCategoryVal.Text = "-";
            this.lblInfoCategoryVal.Visible = false;
            // 
            // dgvBatchInfo
            // 
            this.dgvBatchInfo.AllowUserToAddRows = false;
            this.dgvBatchInfo.AllowUserToDeleteRows = false;
            this.dgvBatchInfo.AllowUserToResizeColumns = false;
            this.dgvBatchInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgvBatchInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvBatchInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBatchInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvBatchInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBatchInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBatchInfo.DefaultCellStyle = dataGridViewCellStyle13;
            this.dgvBatchInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBatchInfo.EnableHeadersVisualStyles = false;
            this.dgvBatchInfo.Location = new System.Drawing.Point(3, 155);
            this.dgvBatchInfo.Name = "dgvBatchInfo";
            this.dgvBatchInfo.ReadOnly = true;
            this.dgvBatchInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBatchInfo.RowHeadersVisible = false;
            this.dgvBatchInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBatchInfo.Size = new System.Drawing.Size(228, 99);
            this.dgvBatchInfo.TabIndex = 8;
            this.dgvBatchInfo.TabStop = false;
            this.dgvBatchInfo.Visible = false;
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(3, 3);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.rcmbProducts);
            this.splitContainer.Panel1.Controls.Add(this.dgvProduction);
            this.splitContainer.Panel1.Controls.Add(this.tlpProdTotalInfo);
            this.splitContainer.Panel1.Controls.Add(this.lblProductionTitle);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.dgvConsumption);
            this.splitContainer.Panel2.Controls.Add(this.tlpConTotalInfo);
            this.splitContainer.Panel2.Controls.Add(this.lblConsumptionTitle);
            this.splitContainer.Size = new System.Drawing.Size(732, 293);
            this.splitContainer.SplitterDistance = 366;
            this.splitContainer.TabIndex = 0;
            // 
            // tlpProdTotalInfo
            // 
            this.tlpProdTotalInfo.BackColor = System.Drawing.Color.LightCyan;
            this.tlpProdTotalInfo.ColumnCount = 5;
            this.tlpProdTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProdTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProdTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProdTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProdTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProdTotalInfo.Controls.Add(this.lblProdNetAmountValue, 4, 0);
            this.tlpProdTotalInfo.Controls.Add(this.lblProdNetAmountLabel, 3, 0);
            this.tlpProdTotalInfo.Controls.Add(this.lblProdNetQtyValue, 2, 0);
            this.tlpProdTotalInfo.Controls.Add(this.lblProdNetQtyLabel, 1, 0);
            this.tlpProdTotalInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpProdTotalInfo.Location = new System.Drawing.Point(0, 266);
            this.tlpProdTotalInfo.Name = "tlpProdTotalInfo";
            this.tlpProdTotalInfo.RowCount = 1;
            this.tlpProdTotalInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProdTotalInfo.Size = new System.Drawing.Size(364, 25);
            this.tlpProdTotalInfo.TabIndex = 2;
            // 
            // lblProdNetAmountValue
            // 
            this.lblProdNetAmountValue.AutoSize = true;
            this.lblProdNetAmountValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdNetAmountValue.Location = new System.Drawing.Point(261, 0);
            this.lblProdNetAmountValue.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblProdNetAmountValue.Name = "lblProdNetAmountValue";
            this.lblProdNetAmountValue.Size = new System.Drawing.Size(100, 25);
            this.lblProdNetAmountValue.TabIndex = 3;
            this.lblProdNetAmountValue.Text = "0.00";
            this.lblProdNetAmountValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProdNetAmountLabel
            // 
            this.lblProdNetAmountLabel.AutoSize = true;
            this.lblProdNetAmountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdNetAmountLabel.Location = new System.Drawing.Point(192, 0);
            this.lblProdNetAmountLabel.Name = "lblProdNetAmountLabel";
            this.lblProdNetAmountLabel.Size = new System.Drawing.Size(63, 25);
            this.lblProdNetAmountLabel.TabIndex = 2;
            this.lblProdNetAmountLabel.Text = "Net Amount";
            this.lblProdNetAmountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProdNetQtyValue
            // 
            this.lblProdNetQtyValue.AutoSize = true;
            this.lblProdNetQtyValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdNetQtyValue.Location = new System.Drawing.Point(86, 0);
            this.lblProdNetQtyValue.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblProdNetQtyValue.Name = "lblProdNetQtyValue";
            this.lblProdNetQtyValue.Size = new System.Drawing.Size(100, 25);
            this.lblProdNetQtyValue.TabIndex = 1;
            this.lblProdNetQtyValue.Text = "0.000";
            this.lblProdNetQtyValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProdNetQtyLabel
            // 
            this.lblProdNetQtyLabel.AutoSize = true;
            this.lblProdNetQtyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdNetQtyLabel.Location = new System.Drawing.Point(27, 0);
            this.lblProdNetQtyLabel.Name = "lblProdNetQtyLabel";
            this.lblProdNetQtyLabel.Size = new System.Drawing.Size(53, 25);
            this.lblProdNetQtyLabel.TabIndex = 0;
            this.lblProdNetQtyLabel.Text = "Qty. Total";
            this.lblProdNetQtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProductionTitle
            // 
            this.lblProductionTitle.BackColor = System.Drawing.Color.LightCyan;
            this.lblProductionTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProductionTitle.Location = new System.Drawing.Point(0, 0);
            this.lblProductionTitle.Name = "lblProductionTitle";
            this.lblProductionTitle.Size = new System.Drawing.Size(364, 22);
            this.lblProductionTitle.TabIndex = 0;
            this.lblProductionTitle.Text = "Production [F6]";
            this.lblProductionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpConTotalInfo
            // 
            this.tlpConTotalInfo.BackColor = System.Drawing.Color.LightYellow;
            this.tlpConTotalInfo.ColumnCount = 5;
            this.tlpConTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConTotalInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConTotalInfo.Controls.Add(this.lblConNetAmountValue, 4, 0);
            this.tlpConTotalInfo.Controls.Add(this.lblConNetAmountLabel, 3, 0);
            this.tlpConTotalInfo.Controls.Add(this.lblConNetQtyValue, 2, 0);
            this.tlpConTotalInfo.Controls.Add(this.lblConNetQtyLabel, 1, 0);
            this.tlpConTotalInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpConTotalInfo.Location = new System.Drawing.Point(0, 266);
            this.tlpConTotalInfo.Name = "tlpConTotalInfo";
            this.tlpConTotalInfo.RowCount = 1;
            this.tlpConTotalInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConTotalInfo.Size = new System.Drawing.Size(360, 25);
            this.tlpConTotalInfo.TabIndex = 2;
            // 
            // lblConNetAmountValue
            // 
            this.lblConNetAmountValue.AutoSize = true;
            this.lblConNetAmountValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConNetAmountValue.Location = new System.Drawing.Point(257, 0);
            this.lblConNetAmountValue.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblConNetAmountValue.Name = "lblConNetAmountValue";
            this.lblConNetAmountValue.Size = new System.Drawing.Size(100, 25);
            this.lblConNetAmountValue.TabIndex = 3;
            this.lblConNetAmountValue.Text = "0.00";
            this.lblConNetAmountValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConNetAmountLabel
            // 
            this.lblConNetAmountLabel.AutoSize = true;
            this.lblConNetAmountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConNetAmountLabel.Location = new System.Drawing.Point(188, 0);
            this.lblConNetAmountLabel.Name = "lblConNetAmountLabel";
            this.lblConNetAmountLabel.Size = new System.Drawing.Size(63, 25);
            this.lblConNetAmountLabel.TabIndex = 2;
            this.lblConNetAmountLabel.Text = "Net Amount";
            this.lblConNetAmountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConNetQtyValue
            // 
            this.lblConNetQtyValue.AutoSize = true;
            this.lblConNetQtyValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConNetQtyValue.Location = new System.Drawing.Point(82, 0);
            this.lblConNetQtyValue.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblConNetQtyValue.Name = "lblConNetQtyValue";
            this.lblConNetQtyValue.Size = new System.Drawing.Size(100, 25);
            this.lblConNetQtyValue.TabIndex = 1;
            this.lblConNetQtyValue.Text = "0.000";
            this.lblConNetQtyValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConNetQtyLabel
            // 
            this.lblConNetQtyLabel.AutoSize = true;
            this.lblConNetQtyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConNetQtyLabel.Location = new System.Drawing.Point(23, 0);
            this.lblConNetQtyLabel.Name = "lblConNetQtyLabel";
            this.lblConNetQtyLabel.Size = new System.Drawing.Size(53, 25);
            this.lblConNetQtyLabel.TabIndex = 0;
            this.lblConNetQtyLabel.Text = "Qty. Total";
            this.lblConNetQtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConsumptionTitle
            // 
            this.lblConsumptionTitle.BackColor = System.Drawing.Color.LightYellow;
            this.lblConsumptionTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblConsumptionTitle.Location = new System.Drawing.Point(0, 0);
            this.lblConsumptionTitle.Name = "lblConsumptionTitle";
            this.lblConsumptionTitle.Size = new System.Drawing.Size(360, 22);
            this.lblConsumptionTitle.TabIndex = 0;
            this.lblConsumptionTitle.Text = "Consumption [F7]";
            this.lblConsumptionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bgwProductBalByLocation
            // 
            this.bgwProductBalByLocation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwProductBalByLocation_DoWork);
            this.bgwProductBalByLocation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwProductBalByLocation_RunWorkerCompleted);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = System.Drawing.Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = System.Drawing.Color.SteelBlue;
            this.ldrProgress.Location = new System.Drawing.Point(247, 206);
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
            // tmrReselectProductionRowBarcode
            // 
            this.tmrReselectProductionRowBarcode.Interval = 200;
            this.tmrReselectProductionRowBarcode.Tick += new System.EventHandler(this.tmrReselectProductionRowBarcode_Tick);
            // 
            // tmrReselectConsumptionRowBarcode
            // 
            this.tmrReselectConsumptionRowBarcode.Interval = 200;
            this.tmrReselectConsumptionRowBarcode.Tick += new System.EventHandler(this.tmrReselectConsumptionRowBarcode_Tick);
            // 
            // bgwNegativeStockCheck
            // 
            this.bgwNegativeStockCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwNegativeStockCheck_DoWork);
            this.bgwNegativeStockCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwNegativeStockCheck_RunWorkerCompleted);
            // 
            // ProductionConsumptionDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 451);
            this.Controls.Add(this.ldrProgress);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.tlpNetBal);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "ProductionConsumptionDoc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Production-Consumption Document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.tlpTopButtons.ResumeLayout(false);
            this.tlpTopButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduction)).EndInit();
            this.ctxmnuDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConsumption)).EndInit();
            this.tlpTopInputs.ResumeLayout(false);
            this.tlpTopInputs.PerformLayout();
            this.tlpNetBal.ResumeLayout(false);
            this.tlpNetBal.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.tlpMiddle.ResumeLayout(false);
            this.gbInfoPanel.ResumeLayout(false);
            this.tlpInfoPan.ResumeLayout(false);
            this.tlpInfoPan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInfo)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tlpProdTotalInfo.ResumeLayout(false);
            this.tlpProdTotalInfo.PerformLayout();
            this.tlpConTotalInfo.ResumeLayout(false);
            this.tlpConTotalInfo.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
