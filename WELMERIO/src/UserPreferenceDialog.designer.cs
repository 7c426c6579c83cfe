namespace WELMERIO.Forms
{
    partial class UserPreferenceDialog
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Product");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Document", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Common Setting");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Purchase Order");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Purchase Challan");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Purchase");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Purchase Return");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Sale Order");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Sale Challan");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Sale");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Sale Return");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Cash Book");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Journal");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Debit Note");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Credit Note");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Job Receive");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Job Process");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Stock Transfer");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Prod.-Consumption");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Stock Issue");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Restaurant");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Bar");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("Document", new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20,
            treeNode21,
            treeNode22});
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tpVisualStyle = new System.Windows.Forms.TabPage();
            this.gbFont = new System.Windows.Forms.GroupBox();
            this.gbFontPreview = new System.Windows.Forms.GroupBox();
            this.tlpFontPreview = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.dgvFontPreview = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label19 = new System.Windows.Forms.Label();
            this.button1 = new WELMERIO.Controls.Extended.ButtonExtended();
            this.checkBox1 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmbFontPreview = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.textBox1 = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.linkResetFont = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.txtDGVFont = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.cmdDGVFontBrowse = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label10 = new System.Windows.Forms.Label();
            this.gbDGV = new System.Windows.Forms.GroupBox();
            this.linkResetDataGridView = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.ccmbDGVTotalRowColor = new WELMERIO.Controls.Extended.ColorCombo();
            this.label7 = new System.Windows.Forms.Label();
            this.ccmbDGVDefaultRowColor = new WELMERIO.Controls.Extended.ColorCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.ccmbDGVAltRowColor = new WELMERIO.Controls.Extended.ColorCombo();
            this.label9 = new System.Windows.Forms.Label();
            this.gbPrimaryScreen = new System.Windows.Forms.GroupBox();
            this.lblBackColor2 = new System.Windows.Forms.Label();
            this.ccmbPrimaryScreenBGColor2 = new WELMERIO.Controls.Extended.ColorCombo();
            this.lblBackColor1 = new System.Windows.Forms.Label();
            this.cmbBackgroundMode = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.linkResetPrimaryScreenBackground = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.ccmbPrimaryScreenBGColor1 = new WELMERIO.Controls.Extended.ColorCombo();
            this.cmbImageLayout = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdPrimaryScreenBrowseBackImage = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPrimaryScreenBackImagePath = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.tpMaster = new System.Windows.Forms.TabPage();
            this.tabCtlMasterSetting = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tbpMasterProduct = new System.Windows.Forms.TabPage();
            this.gbMasterProduct = new System.Windows.Forms.GroupBox();
            this.cmbProductMasterDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label26 = new System.Windows.Forms.Label();
            this.tvwMaster = new System.Windows.Forms.TreeView();
            this.imgLstDocument = new System.Windows.Forms.ImageList(this.components);
            this.tpDocument = new System.Windows.Forms.TabPage();
            this.tabCtlDocumentSetting = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tbpDocSettingCommon = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbpDocSettingPurchaseOrder = new System.Windows.Forms.TabPage();
            this.gbDocPurcOrder = new System.Windows.Forms.GroupBox();
            this.cmbPurchaseOrderTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbPurchaseOrderDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label39 = new System.Windows.Forms.Label();
            this.tbpDocSettingPurchaseChallan = new System.Windows.Forms.TabPage();
            this.tbpDocSettingPurchase = new System.Windows.Forms.TabPage();
            this.gbDocPurc = new System.Windows.Forms.GroupBox();
            this.cmbPurchaseDefaultStoreLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label27 = new System.Windows.Forms.Label();
            this.cmbPurchaseTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbPurchaseDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label14 = new System.Windows.Forms.Label();
            this.tbpDocSettingPurchaseReturn = new System.Windows.Forms.TabPage();
            this.gbDocPurcRtn = new System.Windows.Forms.GroupBox();
            this.cmbPurchaseReturnDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label43 = new System.Windows.Forms.Label();
            this.cmbPurchaseReturnTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label8 = new System.Windows.Forms.Label();
            this.tbpDocSettingSaleOrder = new System.Windows.Forms.TabPage();
            this.gbDocSaleOrder = new System.Windows.Forms.GroupBox();
            this.cmbSaleOrderTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbSaleOrderDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label41 = new System.Windows.Forms.Label();
            this.tbpDocSettingSaleChallan = new System.Windows.Forms.TabPage();
            this.tbpDocSettingSale = new System.Windows.Forms.TabPage();
            this.gbDocSale = new System.Windows.Forms.GroupBox();
            this.chkSaleEnableDocDateChange = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkSaleEnableDocNoChangeOnEdit = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkSaleEnableDocNoChangeOnAdd = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmbSaleDefaultStoreLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label29 = new System.Windows.Forms.Label();
            this.chkSaleSkipDocLevel = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmbSaleTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbSaleDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label15 = new System.Windows.Forms.Label();
            this.tbpDocSettingSaleReturn = new System.Windows.Forms.TabPage();
            this.gbDocSaleRtn = new System.Windows.Forms.GroupBox();
            this.cmbSaleReturnDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbSaleReturnTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label11 = new System.Windows.Forms.Label();
            this.tbpDocSettingCashBook = new System.Windows.Forms.TabPage();
            this.gbDocCashBook = new System.Windows.Forms.GroupBox();
            this.cmbCashBookTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbCashBookDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label13 = new System.Windows.Forms.Label();
            this.tbpDocSettingJournal = new System.Windows.Forms.TabPage();
            this.gbDocJournal = new System.Windows.Forms.GroupBox();
            this.cmbJournalVoucherDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label44 = new System.Windows.Forms.Label();
            this.cmbJournalTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label12 = new System.Windows.Forms.Label();
            this.tbpDocSettingDebitNote = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbpDocSettingCreditNote = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbpDocSettingJobReceive = new System.Windows.Forms.TabPage();
            this.gbDocOrderReceive = new System.Windows.Forms.GroupBox();
            this.cmbOrderReceiveTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbOrderReceiveDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label16 = new System.Windows.Forms.Label();
            this.tbpDocSettingJobProcess = new System.Windows.Forms.TabPage();
            this.gbDocOrderProcess = new System.Windows.Forms.GroupBox();
            this.cmbOrderProcessDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label48 = new System.Windows.Forms.Label();
            this.cmbOrderProcessTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label20 = new System.Windows.Forms.Label();
            this.tbpDocSettingIssue = new System.Windows.Forms.TabPage();
            this.gbDocIssueVoucher = new System.Windows.Forms.GroupBox();
            this.cmbIssueVoucherDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label47 = new System.Windows.Forms.Label();
            this.cmbIssueVoucherTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label42 = new System.Windows.Forms.Label();
            this.tbpDocSettingProdConsumption = new System.Windows.Forms.TabPage();
            this.gbDocProductionConsumption = new System.Windows.Forms.GroupBox();
            this.cmbProductionConsumptionDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label46 = new System.Windows.Forms.Label();
            this.cmbProductionConsumptionTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label23 = new System.Windows.Forms.Label();
            this.tbpDocSettingInterStock = new System.Windows.Forms.TabPage();
            this.gbDocInterStock = new System.Windows.Forms.GroupBox();
            this.cmbInterStockVoucherDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label45 = new System.Windows.Forms.Label();
            this.cmbInterStockTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label22 = new System.Windows.Forms.Label();
            this.tbpDocSettingRestaurant = new System.Windows.Forms.TabPage();
            this.gbDocRestaurant = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.numudRestaurantHighlightRunningAfter = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.cmbRestaurantBillingDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbRestaurantKOTDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label25 = new System.Windows.Forms.Label();
            this.tbpDocSettingBar = new System.Windows.Forms.TabPage();
            this.gbDocBar = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.numudBarHighlightRunningAfter = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.cmbBarBillingDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label31 = new System.Windows.Forms.Label();
            this.cmbBarBOTDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label28 = new System.Windows.Forms.Label();
            this.tvwDoc = new System.Windows.Forms.TreeView();
            this.tpCustomTheme = new System.Windows.Forms.TabPage();
            this.dgvCustomTheme = new System.Windows.Forms.DataGridView();
            this.colCustomizableThemeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCustomize = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colCustomizeValueChanged = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.openImageFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbDebitNoteVoucherDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbDebitNoteTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label33 = new System.Windows.Forms.Label();
            this.cmbCreditNoteVoucherDefautSaveAction = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label49 = new System.Windows.Forms.Label();
            this.cmbCreditNoteTheme = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.tabCtrl.SuspendLayout();
            this.tpVisualStyle.SuspendLayout();
            this.gbFont.SuspendLayout();
            this.gbFontPreview.SuspendLayout();
            this.tlpFontPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFontPreview)).BeginInit();
            this.gbDGV.SuspendLayout();
            this.gbPrimaryScreen.SuspendLayout();
            this.tpMaster.SuspendLayout();
            this.tabCtlMasterSetting.SuspendLayout();
            this.tbpMasterProduct.SuspendLayout();
            this.gbMasterProduct.SuspendLayout();
            this.tpDocument.SuspendLayout();
            this.tabCtlDocumentSetting.SuspendLayout();
            this.tbpDocSettingCommon.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tbpDocSettingPurchaseOrder.SuspendLayout();
            this.gbDocPurcOrder.SuspendLayout();
            this.tbpDocSettingPurchase.SuspendLayout();
            this.gbDocPurc.SuspendLayout();
            this.tbpDocSettingPurchaseReturn.SuspendLayout();
            this.gbDocPurcRtn.SuspendLayout();
            this.tbpDocSettingSaleOrder.SuspendLayout();
            this.gbDocSaleOrder.SuspendLayout();
            this.tbpDocSettingSale.SuspendLayout();
            this.gbDocSale.SuspendLayout();
            this.tbpDocSettingSaleReturn.SuspendLayout();
            this.gbDocSaleRtn.SuspendLayout();
            this.tbpDocSettingCashBook.SuspendLayout();
            this.gbDocCashBook.SuspendLayout();
            this.tbpDocSettingJournal.SuspendLayout();
            this.gbDocJournal.SuspendLayout();
            this.tbpDocSettingDebitNote.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tbpDocSettingCreditNote.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tbpDocSettingJobReceive.SuspendLayout();
            this.gbDocOrderReceive.SuspendLayout();
            this.tbpDocSettingJobProcess.SuspendLayout();
            this.gbDocOrderProcess.SuspendLayout();
            this.tbpDocSettingIssue.SuspendLayout();
            this.gbDocIssueVoucher.SuspendLayout();
            this.tbpDocSettingProdConsumption.SuspendLayout();
            this.gbDocProductionConsumption.SuspendLayout();
            this.tbpDocSettingInterStock.SuspendLayout();
            this.gbDocInterStock.SuspendLayout();
            this.tbpDocSettingRestaurant.SuspendLayout();
            this.gbDocRestaurant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudRestaurantHighlightRunningAfter)).BeginInit();
            this.tbpDocSettingBar.SuspendLayout();
            this.gbDocBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudBarHighlightRunningAfter)).BeginInit();
            this.tpCustomTheme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomTheme)).BeginInit();
            this.panBottom.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tpVisualStyle);
            this.tabCtrl.Controls.Add(this.tpMaster);
            this.tabCtrl.Controls.Add(this.tpDocument);
            this.tabCtrl.Controls.Add(this.tpCustomTheme);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.Location = new System.Drawing.Point(3, 3);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(628, 462);
            this.tabCtrl.TabIndex = 0;
            // 
            // tpVisualStyle
            // 
            this.tpVisualStyle.BackColor = System.Drawing.Color.White;
            this.tpVisualStyle.Controls.Add(this.gbFont);
            this.tpVisualStyle.Controls.Add(this.gbDGV);
            this.tpVisualStyle.Controls.Add(this.gbPrimaryScreen);
            this.tpVisualStyle.Location = new System.Drawing.Point(4, 22);
            this.tpVisualStyle.Name = "tpVisualStyle";
            this.tpVisualStyle.Size = new System.Drawing.Size(620, 436);
            this.tpVisualStyle.TabIndex = 2;
            this.tpVisualStyle.Text = "Visual Style";
            // 
            // gbFont
            // 
            this.gbFont.Controls.Add(this.gbFontPreview);
            this.gbFont.Controls.Add(this.linkResetFont);
            this.gbFont.Controls.Add(this.txtDGVFont);
            this.gbFont.Controls.Add(this.cmdDGVFontBrowse);
            this.gbFont.Controls.Add(this.label10);
            this.gbFont.Location = new System.Drawing.Point(7, 249);
            this.gbFont.Name = "gbFont";
            this.gbFont.Size = new System.Drawing.Size(604, 178);
            this.gbFont.TabIndex = 2;
            this.gbFont.TabStop = false;
            this.gbFont.Text = "Font";
            // 
            // gbFontPreview
            // 
            this.gbFontPreview.Controls.Add(this.tlpFontPreview);
            this.gbFontPreview.Location = new System.Drawing.Point(12, 54);
            this.gbFontPreview.Name = "gbFontPreview";
            this.gbFontPreview.Size = new System.Drawing.Size(581, 118);
            this.gbFontPreview.TabIndex = 4;
            this.gbFontPreview.TabStop = false;
            this.gbFontPreview.Text = "Font Preview";
            // 
            // tlpFontPreview
            // 
            this.tlpFontPreview.AutoSize = true;
            this.tlpFontPreview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpFontPreview.BackColor = System.Drawing.SystemColors.Control;
            this.tlpFontPreview.ColumnCount = 3;
            this.tlpFontPreview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFontPreview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFontPreview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFontPreview.Controls.Add(this.dgvFontPreview, 2, 0);
            this.tlpFontPreview.Controls.Add(this.label19, 0, 0);
            this.tlpFontPreview.Controls.Add(this.button1, 1, 2);
            this.tlpFontPreview.Controls.Add(this.checkBox1, 0, 2);
            this.tlpFontPreview.Controls.Add(this.cmbFontPreview, 1, 1);
            this.tlpFontPreview.Controls.Add(this.textBox1, 1, 0);
            this.tlpFontPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFontPreview.Location = new System.Drawing.Point(3, 16);
            this.tlpFontPreview.Name = "tlpFontPreview";
            this.tlpFontPreview.RowCount = 3;
            this.tlpFontPreview.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFontPreview.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFontPreview.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFontPreview.Size = new System.Drawing.Size(575, 99);
            this.tlpFontPreview.TabIndex = 0;
            // 
            // dgvFontPreview
            // 
            this.dgvFontPreview.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvFontPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFontPreview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgvFontPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFontPreview.Enabled = false;
            this.dgvFontPreview.Location = new System.Drawing.Point(290, 3);
            this.dgvFontPreview.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.dgvFontPreview.Name = "dgvFontPreview";
            this.tlpFontPreview.SetRowSpan(this.dgvFontPreview, 3);
            this.dgvFontPreview.Size = new System.Drawing.Size(282, 93);
            this.dgvFontPreview.TabIndex = 5;
            this.dgvFontPreview.TabStop = false;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Sample Text-1";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column2.HeaderText = "Sample Text-2";
            this.Column2.Name = "Column2";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label19.Location = new System.Drawing.Point(3, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(85, 26);
            this.label19.TabIndex = 0;
            this.label19.Text = "Sample Text";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button1.Location = new System.Drawing.Point(94, 56);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(76, 23);
            this.button1.TabIndex = 4;
            this.button1.TabStop = false;
            this.button1.Text = "Sample Text";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(3, 56);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(85, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.TabStop = false;
            this.checkBox1.Text = "Sample Text";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cmbFontPreview
            // 
            this.cmbFontPreview.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFontPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontPreview.FormattingEnabled = true;
            this.cmbFontPreview.Items.AddRange(new object[] {
            "Sample Text - 1",
            "Sample Text - 2",
            "Sample Text - 3",
            "Sample Text - 4",
            "Sample Text - 5"});
            this.cmbFontPreview.Location = new System.Drawing.Point(94, 29);
            this.cmbFontPreview.Name = "cmbFontPreview";
            this.cmbFontPreview.Size = new System.Drawing.Size(183, 21);
            this.cmbFontPreview.TabIndex = 2;
            this.cmbFontPreview.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.Location = new System.Drawing.Point(94, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(183, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Sample Text";
            // 
            // linkResetFont
            // 
            this.linkResetFont.AutoSize = true;
            this.linkResetFont.Location = new System.Drawing.Point(564, 11);
            this.linkResetFont.Name = "linkResetFont";
            this.linkResetFont.Size = new System.Drawing.Size(35, 13);
            this.linkResetFont.TabIndex = 3;
            this.linkResetFont.TabStop = true;
            this.linkResetFont.Text = "Reset";
            this.linkResetFont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetFont_LinkClicked);
            // 
            // txtDGVFont
            // 
            this.txtDGVFont.BackColor = System.Drawing.SystemColors.Window;
            this.txtDGVFont.Location = new System.Drawing.Point(109, 30);
            this.txtDGVFont.Name = "txtDGVFont";
            this.txtDGVFont.ReadOnly = true;
            this.txtDGVFont.Size = new System.Drawing.Size(428, 20);
            this.txtDGVFont.TabIndex = 1;
            this.txtDGVFont.Text = "Microsoft Sans Serif, 8.25pt";
            this.txtDGVFont.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // cmdDGVFontBrowse
            // 
            this.cmdDGVFontBrowse.Location = new System.Drawing.Point(543, 28);
            this.cmdDGVFontBrowse.Name = "cmdDGVFontBrowse";
            this.cmdDGVFontBrowse.Size = new System.Drawing.Size(50, 23);
            this.cmdDGVFontBrowse.TabIndex = 2;
            this.cmdDGVFontBrowse.Text = "Font";
            this.cmdDGVFontBrowse.UseVisualStyleBackColor = true;
            this.cmdDGVFontBrowse.Click += new System.EventHandler(this.cmdDGVFontBrowse_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Default Font";
            // 
            // gbDGV
            // 
            this.gbDGV.Controls.Add(this.linkResetDataGridView);
            this.gbDGV.Controls.Add(this.ccmbDGVTotalRowColor);
            this.gbDGV.Controls.Add(this.label7);
            this.gbDGV.Controls.Add(this.ccmbDGVDefaultRowColor);
            this.gbDGV.Controls.Add(this.label5);
            this.gbDGV.Controls.Add(this.ccmbDGVAltRowColor);
            this.gbDGV.Controls.Add(this.label9);
            this.gbDGV.Location = new System.Drawing.Point(7, 141);
            this.gbDGV.Name = "gbDGV";
            this.gbDGV.Size = new System.Drawing.Size(604, 102);
            this.gbDGV.TabIndex = 1;
            this.gbDGV.TabStop = false;
            this.gbDGV.Text = "Data Grid View";
            // 
            // linkResetDataGridView
            // 
            this.linkResetDataGridView.AutoSize = true;
            this.linkResetDataGridView.Location = new System.Drawing.Point(564, 11);
            this.linkResetDataGridView.Name = "linkResetDataGridView";
            this.linkResetDataGridView.Size = new System.Drawing.Size(35, 13);
            this.linkResetDataGridView.TabIndex = 2;
            this.linkResetDataGridView.TabStop = true;
            this.linkResetDataGridView.Text = "Reset";
            this.linkResetDataGridView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetDataGridView_LinkClicked);
            // 
            // ccmbDGVTotalRowColor
            // 
            this.ccmbDGVTotalRowColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccmbDGVTotalRowColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccmbDGVTotalRowColor.FormattingEnabled = true;
            this.ccmbDGVTotalRowColor.IntegralHeight = false;
            this.ccmbDGVTotalRowColor.ItemColorCategory = WELMERIO.Controls.Extended.ColorCombo.ColorCategory.SystemColor;
            this.ccmbDGVTotalRowColor.Items.AddRange(new object[] {
            "Silver"});
            this.ccmbDGVTotalRowColor.Location = new System.Drawing.Point(109, 73);
            this.ccmbDGVTotalRowColor.Name = "ccmbDGVTotalRowColor";
            this.ccmbDGVTotalRowColor.SelectedColor = System.Drawing.Color.Silver;
            this.ccmbDGVTotalRowColor.Size = new System.Drawing.Size(258, 21);
            this.ccmbDGVTotalRowColor.TabIndex = 6;
            this.ccmbDGVTotalRowColor.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 76);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Total Row Color";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ccmbDGVDefaultRowColor
            // 
            this.ccmbDGVDefaultRowColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccmbDGVDefaultRowColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccmbDGVDefaultRowColor.FormattingEnabled = true;
            this.ccmbDGVDefaultRowColor.IntegralHeight = false;
            this.ccmbDGVDefaultRowColor.ItemColorCategory = WELMERIO.Controls.Extended.ColorCombo.ColorCategory.SystemColor;
            this.ccmbDGVDefaultRowColor.Items.AddRange(new object[] {
            "Window"});
            this.ccmbDGVDefaultRowColor.Location = new System.Drawing.Point(109, 17);
            this.ccmbDGVDefaultRowColor.Name = "ccmbDGVDefaultRowColor";
            this.ccmbDGVDefaultRowColor.SelectedColor = System.Drawing.SystemColors.Window;
            this.ccmbDGVDefaultRowColor.Size = new System.Drawing.Size(258, 21);
            this.ccmbDGVDefaultRowColor.TabIndex = 1;
            this.ccmbDGVDefaultRowColor.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Default Row Color";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ccmbDGVAltRowColor
            // 
            this.ccmbDGVAltRowColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccmbDGVAltRowColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccmbDGVAltRowColor.FormattingEnabled = true;
            this.ccmbDGVAltRowColor.IntegralHeight = false;
            this.ccmbDGVAltRowColor.ItemColorCategory = WELMERIO.Controls.Extended.ColorCombo.ColorCategory.SystemColor;
            this.ccmbDGVAltRowColor.Items.AddRange(new object[] {
            "WhiteSmoke"});
            this.ccmbDGVAltRowColor.Location = new System.Drawing.Point(109, 45);
            this.ccmbDGVAltRowColor.Name = "ccmbDGVAltRowColor";
            this.ccmbDGVAltRowColor.SelectedColor = System.Drawing.Color.WhiteSmoke;
            this.ccmbDGVAltRowColor.Size = new System.Drawing.Size(258, 21);
            this.ccmbDGVAltRowColor.TabIndex = 4;
            this.ccmbDGVAltRowColor.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Alt Row Color";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbPrimaryScreen
            // 
            this.gbPrimaryScreen.Controls.Add(this.lblBackColor2);
            this.gbPrimaryScreen.Controls.Add(this.ccmbPrimaryScreenBGColor2);
            this.gbPrimaryScreen.Controls.Add(this.lblBackColor1);
            this.gbPrimaryScreen.Controls.Add(this.cmbBackgroundMode);
            this.gbPrimaryScreen.Controls.Add(this.linkResetPrimaryScreenBackground);
            this.gbPrimaryScreen.Controls.Add(this.ccmbPrimaryScreenBGColor1);
            this.gbPrimaryScreen.Controls.Add(this.cmbImageLayout);
            this.gbPrimaryScreen.Controls.Add(this.label1);
            this.gbPrimaryScreen.Controls.Add(this.label4);
            this.gbPrimaryScreen.Controls.Add(this.cmdPrimaryScreenBrowseBackImage);
            this.gbPrimaryScreen.Controls.Add(this.label2);
            this.gbPrimaryScreen.Controls.Add(this.txtPrimaryScreenBackImagePath);
            this.gbPrimaryScreen.Location = new System.Drawing.Point(7, 7);
            this.gbPrimaryScreen.Name = "gbPrimaryScreen";
            this.gbPrimaryScreen.Size = new System.Drawing.Size(604, 128);
            this.gbPrimaryScreen.TabIndex = 0;
            this.gbPrimaryScreen.TabStop = false;
            this.gbPrimaryScreen.Text = "Pirmary Screen Background";
            // 
            // lblBackColor2
            // 
            this.lblBackColor2.AutoSize = true;
            this.lblBackColor2.Location = new System.Drawing.Point(299, 48);
            this.lblBackColor2.Name = "lblBackColor2";
            this.lblBackColor2.Size = new System.Drawing.Size(46, 13);
            this.lblBackColor2.TabIndex = 5;
            this.lblBackColor2.Text = "Color - 2";
            // 
            // ccmbPrimaryScreenBGColor2
            // 
            this.ccmbPrimaryScreenBGColor2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccmbPrimaryScreenBGColor2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccmbPrimaryScreenBGColor2.FormattingEnabled = true;
            this.ccmbPrimaryScreenBGColor2.IntegralHeight = false;
            this.ccmbPrimaryScreenBGColor2.ItemColorCategory = WELMERIO.Controls.Extended.ColorCombo.ColorCategory.SystemColor;
            this.ccmbPrimaryScreenBGColor2.Items.AddRange(new object[] {
            "AppWorkspace"});
            this.ccmbPrimaryScreenBGColor2.Location = new System.Drawing.Point(354, 45);
            this.ccmbPrimaryScreenBGColor2.Name = "ccmbPrimaryScreenBGColor2";
            this.ccmbPrimaryScreenBGColor2.SelectedColor = System.Drawing.SystemColors.AppWorkspace;
            this.ccmbPrimaryScreenBGColor2.Size = new System.Drawing.Size(183, 21);
            this.ccmbPrimaryScreenBGColor2.TabIndex = 6;
            this.ccmbPrimaryScreenBGColor2.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // lblBackColor1
            // 
            this.lblBackColor1.AutoSize = true;
            this.lblBackColor1.Location = new System.Drawing.Point(6, 48);
            this.lblBackColor1.Name = "lblBackColor1";
            this.lblBackColor1.Size = new System.Drawing.Size(46, 13);
            this.lblBackColor1.TabIndex = 3;
            this.lblBackColor1.Text = "Color - 1";
            // 
            // cmbBackgroundMode
            // 
            this.cmbBackgroundMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBackgroundMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackgroundMode.FormattingEnabled = true;
            this.cmbBackgroundMode.Items.AddRange(new object[] {
            "Solid Color (Recommended)",
            "Gradient Color",
            "Image"});
            this.cmbBackgroundMode.Location = new System.Drawing.Point(109, 17);
            this.cmbBackgroundMode.Name = "cmbBackgroundMode";
            this.cmbBackgroundMode.Size = new System.Drawing.Size(428, 21);
            this.cmbBackgroundMode.TabIndex = 1;
            this.cmbBackgroundMode.TabStop = false;
            this.cmbBackgroundMode.SelectedIndexChanged += new System.EventHandler(this.cmbBackgroundMode_SelectedIndexChanged);
            // 
            // linkResetPrimaryScreenBackground
            // 
            this.linkResetPrimaryScreenBackground.AutoSize = true;
            this.linkResetPrimaryScreenBackground.Location = new System.Drawing.Point(564, 11);
            this.linkResetPrimaryScreenBackground.Name = "linkResetPrimaryScreenBackground";
            this.linkResetPrimaryScreenBackground.Size = new System.Drawing.Size(35, 13);
            this.linkResetPrimaryScreenBackground.TabIndex = 2;
            this.linkResetPrimaryScreenBackground.TabStop = true;
            this.linkResetPrimaryScreenBackground.Text = "Reset";
            this.linkResetPrimaryScreenBackground.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkResetPrimaryScreenBackground_LinkClicked);
            // 
            // ccmbPrimaryScreenBGColor1
            // 
            this.ccmbPrimaryScreenBGColor1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccmbPrimaryScreenBGColor1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccmbPrimaryScreenBGColor1.FormattingEnabled = true;
            this.ccmbPrimaryScreenBGColor1.IntegralHeight = false;
            this.ccmbPrimaryScreenBGColor1.ItemColorCategory = WELMERIO.Controls.Extended.ColorCombo.ColorCategory.SystemColor;
            this.ccmbPrimaryScreenBGColor1.Items.AddRange(new object[] {
            "AppWorkspace"});
            this.ccmbPrimaryScreenBGColor1.Location = new System.Drawing.Point(109, 45);
            this.ccmbPrimaryScreenBGColor1.Name = "ccmbPrimaryScreenBGColor1";
            this.ccmbPrimaryScreenBGColor1.SelectedColor = System.Drawing.SystemColors.AppWorkspace;
            this.ccmbPrimaryScreenBGColor1.Size = new System.Drawing.Size(183, 21);
            this.ccmbPrimaryScreenBGColor1.TabIndex = 4;
            this.ccmbPrimaryScreenBGColor1.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // cmbImageLayout
            // 
            this.cmbImageLayout.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbImageLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImageLayout.FormattingEnabled = true;
            this.cmbImageLayout.Location = new System.Drawing.Point(109, 100);
            this.cmbImageLayout.Name = "cmbImageLayout";
            this.cmbImageLayout.Size = new System.Drawing.Size(258, 21);
            this.cmbImageLayout.TabIndex = 11;
            this.cmbImageLayout.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Image";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Background Mode";
            // 
            // cmdPrimaryScreenBrowseBackImage
            // 
            this.cmdPrimaryScreenBrowseBackImage.Location = new System.Drawing.Point(543, 72);
            this.cmdPrimaryScreenBrowseBackImage.Name = "cmdPrimaryScreenBrowseBackImage";
            this.cmdPrimaryScreenBrowseBackImage.Size = new System.Drawing.Size(50, 23);
            this.cmdPrimaryScreenBrowseBackImage.TabIndex = 9;
            this.cmdPrimaryScreenBrowseBackImage.Text = "Browse";
            this.cmdPrimaryScreenBrowseBackImage.UseVisualStyleBackColor = true;
            this.cmdPrimaryScreenBrowseBackImage.Click += new System.EventHandler(this.cmdPrimaryScreenBrowseBackImage_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Layout";
            // 
            // txtPrimaryScreenBackImagePath
            // 
            this.txtPrimaryScreenBackImagePath.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrimaryScreenBackImagePath.Location = new System.Drawing.Point(109, 73);
            this.txtPrimaryScreenBackImagePath.Name = "txtPrimaryScreenBackImagePath";
            this.txtPrimaryScreenBackImagePath.ReadOnly = true;
            this.txtPrimaryScreenBackImagePath.Size = new System.Drawing.Size(428, 20);
            this.txtPrimaryScreenBackImagePath.TabIndex = 8;
            this.txtPrimaryScreenBackImagePath.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // tpMaster
            // 
            this.tpMaster.BackColor = System.Drawing.Color.White;
            this.tpMaster.Controls.Add(this.tabCtlMasterSetting);
            this.tpMaster.Controls.Add(this.tvwMaster);
            this.tpMaster.Location = new System.Drawing.Point(4, 22);
            this.tpMaster.Name = "tpMaster";
            this.tpMaster.Padding = new System.Windows.Forms.Padding(3);
            this.tpMaster.Size = new System.Drawing.Size(620, 436);
            this.tpMaster.TabIndex = 5;
            this.tpMaster.Text = "Master";
            // 
            // tabCtlMasterSetting
            // 
            this.tabCtlMasterSetting.Controls.Add(this.tbpMasterProduct);
            this.tabCtlMasterSetting.Location = new System.Drawing.Point(192, 7);
            this.tabCtlMasterSetting.Name = "tabCtlMasterSetting";
            this.tabCtlMasterSetting.SelectedIndex = 0;
            this.tabCtlMasterSetting.Size = new System.Drawing.Size(419, 423);
            this.tabCtlMasterSetting.TabIndex = 1;
            this.tabCtlMasterSetting.TabStop = false;
            // 
            // tbpMasterProduct
            // 
            this.tbpMasterProduct.Controls.Add(this.gbMasterProduct);
            this.tbpMasterProduct.Location = new System.Drawing.Point(4, 22);
            this.tbpMasterProduct.Name = "tbpMasterProduct";
            this.tbpMasterProduct.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMasterProduct.Size = new System.Drawing.Size(411, 397);
            this.tbpMasterProduct.TabIndex = 0;
            this.tbpMasterProduct.Text = "Product";
            this.tbpMasterProduct.UseVisualStyleBackColor = true;
            // 
            // gbMasterProduct
            // 
            this.gbMasterProduct.Controls.Add(this.cmbProductMasterDefautSaveAction);
            this.gbMasterProduct.Controls.Add(this.label26);
            this.gbMasterProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMasterProduct.Location = new System.Drawing.Point(3, 3);
            this.gbMasterProduct.Name = "gbMasterProduct";
            this.gbMasterProduct.Size = new System.Drawing.Size(405, 391);
            this.gbMasterProduct.TabIndex = 0;
            this.gbMasterProduct.TabStop = false;
            this.gbMasterProduct.Text = "Product Master";
            // 
            // cmbProductMasterDefautSaveAction
            // 
            this.cmbProductMasterDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbProductMasterDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductMasterDefautSaveAction.FormattingEnabled = true;
            this.cmbProductMasterDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbProductMasterDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbProductMasterDefautSaveAction.Name = "cmbProductMasterDefautSaveAction";
            this.cmbProductMasterDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbProductMasterDefautSaveAction.TabIndex = 1;
            this.cmbProductMasterDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 20);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(102, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Default Save Action";
            // 
            // tvwMaster
            // 
            this.tvwMaster.HideSelection = false;
            this.tvwMaster.ImageIndex = 0;
            this.tvwMaster.ImageList = this.imgLstDocument;
            this.tvwMaster.ItemHeight = 18;
            this.tvwMaster.Location = new System.Drawing.Point(6, 7);
            this.tvwMaster.Name = "tvwMaster";
            treeNode1.ImageKey = "Product";
            treeNode1.Name = "ndMasterProduct";
            treeNode1.Text = "Product";
            treeNode2.Name = "ndDocRoot";
            treeNode2.Text = "Document";
            this.tvwMaster.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.tvwMaster.SelectedImageIndex = 0;
            this.tvwMaster.Size = new System.Drawing.Size(180, 423);
            this.tvwMaster.TabIndex = 0;
            this.tvwMaster.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwMaster_AfterSelect);
            // 
            // imgLstDocument
            // 
            this.imgLstDocument.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstDocument.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLstDocument.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tpDocument
            // 
            this.tpDocument.BackColor = System.Drawing.Color.White;
            this.tpDocument.Controls.Add(this.tabCtlDocumentSetting);
            this.tpDocument.Controls.Add(this.tvwDoc);
            this.tpDocument.Location = new System.Drawing.Point(4, 22);
            this.tpDocument.Name = "tpDocument";
            this.tpDocument.Padding = new System.Windows.Forms.Padding(3);
            this.tpDocument.Size = new System.Drawing.Size(620, 436);
            this.tpDocument.TabIndex = 3;
            this.tpDocument.Text = "Document";
            // 
            // tabCtlDocumentSetting
            // 
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingCommon);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingPurchaseOrder);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingPurchaseChallan);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingPurchase);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingPurchaseReturn);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingSaleOrder);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingSaleChallan);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingSale);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingSaleReturn);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingCashBook);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingJournal);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingDebitNote);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingCreditNote);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingJobReceive);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingJobProcess);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingIssue);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingProdConsumption);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingInterStock);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingRestaurant);
            this.tabCtlDocumentSetting.Controls.Add(this.tbpDocSettingBar);
            this.tabCtlDocumentSetting.Location = new System.Drawing.Point(192, 7);
            this.tabCtlDocumentSetting.Name = "tabCtlDocumentSetting";
            this.tabCtlDocumentSetting.SelectedIndex = 0;
            this.tabCtlDocumentSetting.Size = new System.Drawing.Size(419, 423);
            this.tabCtlDocumentSetting.TabIndex = 0;
            this.tabCtlDocumentSetting.TabStop = false;
            // 
            // tbpDocSettingCommon
            // 
            this.tbpDocSettingCommon.Controls.Add(this.groupBox1);
            this.tbpDocSettingCommon.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingCommon.Name = "tbpDocSettingCommon";
            this.tbpDocSettingCommon.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingCommon.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingCommon.TabIndex = 20;
            this.tbpDocSettingCommon.Text = "Common";
            this.tbpDocSettingCommon.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label51);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(405, 391);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Common Documents Setting";
            // 
            // tbpDocSettingPurchaseOrder
            // 
            this.tbpDocSettingPurchaseOrder.Controls.Add(this.gbDocPurcOrder);
            this.tbpDocSettingPurchaseOrder.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingPurchaseOrder.Name = "tbpDocSettingPurchaseOrder";
            this.tbpDocSettingPurchaseOrder.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingPurchaseOrder.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingPurchaseOrder.TabIndex = 13;
            this.tbpDocSettingPurchaseOrder.Text = "Purchase Order";
            this.tbpDocSettingPurchaseOrder.UseVisualStyleBackColor = true;
            // 
            // gbDocPurcOrder
            // 
            this.gbDocPurcOrder.Controls.Add(this.cmbPurchaseOrderTheme);
            this.gbDocPurcOrder.Controls.Add(this.label38);
            this.gbDocPurcOrder.Controls.Add(this.cmbPurchaseOrderDefautSaveAction);
            this.gbDocPurcOrder.Controls.Add(this.label39);
            this.gbDocPurcOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocPurcOrder.Location = new System.Drawing.Point(3, 3);
            this.gbDocPurcOrder.Name = "gbDocPurcOrder";
            this.gbDocPurcOrder.Size = new System.Drawing.Size(405, 391);
            this.gbDocPurcOrder.TabIndex = 0;
            this.gbDocPurcOrder.TabStop = false;
            this.gbDocPurcOrder.Text = "Purchase Order Document";
            // 
            // cmbPurchaseOrderTheme
            // 
            this.cmbPurchaseOrderTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPurchaseOrderTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPurchaseOrderTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurchaseOrderTheme.FormattingEnabled = true;
            this.cmbPurchaseOrderTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbPurchaseOrderTheme.Name = "cmbPurchaseOrderTheme";
            this.cmbPurchaseOrderTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbPurchaseOrderTheme.TabIndex = 3;
            this.cmbPurchaseOrderTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 65);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(40, 13);
            this.label38.TabIndex = 2;
            this.label38.Text = "Theme";
            // 
            // cmbPurchaseOrderDefautSaveAction
            // 
            this.cmbPurchaseOrderDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPurchaseOrderDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurchaseOrderDefautSaveAction.FormattingEnabled = true;
            this.cmbPurchaseOrderDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbPurchaseOrderDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbPurchaseOrderDefautSaveAction.Name = "cmbPurchaseOrderDefautSaveAction";
            this.cmbPurchaseOrderDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbPurchaseOrderDefautSaveAction.TabIndex = 1;
            this.cmbPurchaseOrderDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(10, 20);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(102, 13);
            this.label39.TabIndex = 0;
            this.label39.Text = "Default Save Action";
            // 
            // tbpDocSettingPurchaseChallan
            // 
            this.tbpDocSettingPurchaseChallan.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingPurchaseChallan.Name = "tbpDocSettingPurchaseChallan";
            this.tbpDocSettingPurchaseChallan.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingPurchaseChallan.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingPurchaseChallan.TabIndex = 14;
            this.tbpDocSettingPurchaseChallan.Text = "Purchase Challan";
            this.tbpDocSettingPurchaseChallan.UseVisualStyleBackColor = true;
            // 
            // tbpDocSettingPurchase
            // 
            this.tbpDocSettingPurchase.Controls.Add(this.gbDocPurc);
            this.tbpDocSettingPurchase.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingPurchase.Name = "tbpDocSettingPurchase";
            this.tbpDocSettingPurchase.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingPurchase.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingPurchase.TabIndex = 0;
            this.tbpDocSettingPurchase.Text = "Purchase";
            this.tbpDocSettingPurchase.UseVisualStyleBackColor = true;
            // 
            // gbDocPurc
            // 
            this.gbDocPurc.Controls.Add(this.cmbPurchaseDefaultStoreLocation);
            this.gbDocPurc.Controls.Add(this.label27);
            this.gbDocPurc.Controls.Add(this.cmbPurchaseTheme);
            this.gbDocPurc.Controls.Add(this.label17);
            this.gbDocPurc.Controls.Add(this.cmbPurchaseDefautSaveAction);
            this.gbDocPurc.Controls.Add(this.label14);
            this.gbDocPurc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocPurc.Location = new System.Drawing.Point(3, 3);
            this.gbDocPurc.Name = "gbDocPurc";
            this.gbDocPurc.Size = new System.Drawing.Size(405, 391);
            this.gbDocPurc.TabIndex = 0;
            this.gbDocPurc.TabStop = false;
            this.gbDocPurc.Text = "Purchase Document";
            // 
            // cmbPurchaseDefaultStoreLocation
            // 
            this.cmbPurchaseDefaultStoreLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPurchaseDefaultStoreLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPurchaseDefaultStoreLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurchaseDefaultStoreLocation.FormattingEnabled = true;
            this.cmbPurchaseDefaultStoreLocation.Location = new System.Drawing.Point(13, 126);
            this.cmbPurchaseDefaultStoreLocation.Name = "cmbPurchaseDefaultStoreLocation";
            this.cmbPurchaseDefaultStoreLocation.Size = new System.Drawing.Size(386, 21);
            this.cmbPurchaseDefaultStoreLocation.TabIndex = 5;
            this.cmbPurchaseDefaultStoreLocation.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 110);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(113, 13);
            this.label27.TabIndex = 4;
            this.label27.Text = "Default Store Location";
            // 
            // cmbPurchaseTheme
            // 
            this.cmbPurchaseTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPurchaseTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPurchaseTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurchaseTheme.FormattingEnabled = true;
            this.cmbPurchaseTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbPurchaseTheme.Name = "cmbPurchaseTheme";
            this.cmbPurchaseTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbPurchaseTheme.TabIndex = 3;
            this.cmbPurchaseTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 65);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(40, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Theme";
            // 
            // cmbPurchaseDefautSaveAction
            // 
            this.cmbPurchaseDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPurchaseDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurchaseDefautSaveAction.FormattingEnabled = true;
            this.cmbPurchaseDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbPurchaseDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbPurchaseDefautSaveAction.Name = "cmbPurchaseDefautSaveAction";
            this.cmbPurchaseDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbPurchaseDefautSaveAction.TabIndex = 1;
            this.cmbPurchaseDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 20);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(102, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Default Save Action";
            // 
            // tbpDocSettingPurchaseReturn
            // 
            this.tbpDocSettingPurchaseReturn.Controls.Add(this.gbDocPurcRtn);
            this.tbpDocSettingPurchaseReturn.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingPurchaseReturn.Name = "tbpDocSettingPurchaseReturn";
            this.tbpDocSettingPurchaseReturn.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingPurchaseReturn.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingPurchaseReturn.TabIndex = 1;
            this.tbpDocSettingPurchaseReturn.Text = "Purchase Return";
            this.tbpDocSettingPurchaseReturn.UseVisualStyleBackColor = true;
            // 
            // gbDocPurcRtn
            // 
            this.gbDocPurcRtn.Controls.Add(this.cmbPurchaseReturnDefautSaveAction);
            this.gbDocPurcRtn.Controls.Add(this.label43);
            this.gbDocPurcRtn.Controls.Add(this.cmbPurchaseReturnTheme);
            this.gbDocPurcRtn.Controls.Add(this.label8);
            this.gbDocPurcRtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocPurcRtn.Location = new System.Drawing.Point(3, 3);
            this.gbDocPurcRtn.Name = "gbDocPurcRtn";
            this.gbDocPurcRtn.Size = new System.Drawing.Size(405, 391);
            this.gbDocPurcRtn.TabIndex = 0;
            this.gbDocPurcRtn.TabStop = false;
            this.gbDocPurcRtn.Text = "Purchase Return Document";
            // 
            // cmbPurchaseReturnDefautSaveAction
            // 
            this.cmbPurchaseReturnDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPurchaseReturnDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurchaseReturnDefautSaveAction.FormattingEnabled = true;
            this.cmbPurchaseReturnDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbPurchaseReturnDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbPurchaseReturnDefautSaveAction.Name = "cmbPurchaseReturnDefautSaveAction";
            this.cmbPurchaseReturnDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbPurchaseReturnDefautSaveAction.TabIndex = 1;
            this.cmbPurchaseReturnDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(10, 20);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(102, 13);
            this.label43.TabIndex = 0;
            this.label43.Text = "Default Save Action";
            // 
            // cmbPurchaseReturnTheme
            // 
            this.cmbPurchaseReturnTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPurchaseReturnTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPurchaseReturnTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurchaseReturnTheme.FormattingEnabled = true;
            this.cmbPurchaseReturnTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbPurchaseReturnTheme.Name = "cmbPurchaseReturnTheme";
            this.cmbPurchaseReturnTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbPurchaseReturnTheme.TabIndex = 3;
            this.cmbPurchaseReturnTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Theme";
            // 
            // tbpDocSettingSaleOrder
            // 
            this.tbpDocSettingSaleOrder.Controls.Add(this.gbDocSaleOrder);
            this.tbpDocSettingSaleOrder.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingSaleOrder.Name = "tbpDocSettingSaleOrder";
            this.tbpDocSettingSaleOrder.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingSaleOrder.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingSaleOrder.TabIndex = 16;
            this.tbpDocSettingSaleOrder.Text = "Sale Order";
            this.tbpDocSettingSaleOrder.UseVisualStyleBackColor = true;
            // 
            // gbDocSaleOrder
            // 
            this.gbDocSaleOrder.Controls.Add(this.cmbSaleOrderTheme);
            this.gbDocSaleOrder.Controls.Add(this.label40);
            this.gbDocSaleOrder.Controls.Add(this.cmbSaleOrderDefautSaveAction);
            this.gbDocSaleOrder.Controls.Add(this.label41);
            this.gbDocSaleOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocSaleOrder.Location = new System.Drawing.Point(3, 3);
            this.gbDocSaleOrder.Name = "gbDocSaleOrder";
            this.gbDocSaleOrder.Size = new System.Drawing.Size(405, 391);
            this.gbDocSaleOrder.TabIndex = 0;
            this.gbDocSaleOrder.TabStop = false;
            this.gbDocSaleOrder.Text = "Sale Order Document";
            // 
            // cmbSaleOrderTheme
            // 
            this.cmbSaleOrderTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSaleOrderTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSaleOrderTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleOrderTheme.FormattingEnabled = true;
            this.cmbSaleOrderTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbSaleOrderTheme.Name = "cmbSaleOrderTheme";
            this.cmbSaleOrderTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbSaleOrderTheme.TabIndex = 3;
            this.cmbSaleOrderTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(10, 65);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(40, 13);
            this.label40.TabIndex = 2;
            this.label40.Text = "Theme";
            // 
            // cmbSaleOrderDefautSaveAction
            // 
            this.cmbSaleOrderDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSaleOrderDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleOrderDefautSaveAction.FormattingEnabled = true;
            this.cmbSaleOrderDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbSaleOrderDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbSaleOrderDefautSaveAction.Name = "cmbSaleOrderDefautSaveAction";
            this.cmbSaleOrderDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbSaleOrderDefautSaveAction.TabIndex = 1;
            this.cmbSaleOrderDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 20);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(102, 13);
            this.label41.TabIndex = 0;
            this.label41.Text = "Default Save Action";
            // 
            // tbpDocSettingSaleChallan
            // 
            this.tbpDocSettingSaleChallan.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingSaleChallan.Name = "tbpDocSettingSaleChallan";
            this.tbpDocSettingSaleChallan.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingSaleChallan.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingSaleChallan.TabIndex = 15;
            this.tbpDocSettingSaleChallan.Text = "Sale Challan";
            this.tbpDocSettingSaleChallan.UseVisualStyleBackColor = true;
            // 
            // tbpDocSettingSale
            // 
            this.tbpDocSettingSale.Controls.Add(this.gbDocSale);
            this.tbpDocSettingSale.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingSale.Name = "tbpDocSettingSale";
            this.tbpDocSettingSale.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingSale.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingSale.TabIndex = 2;
            this.tbpDocSettingSale.Text = "Sale";
            this.tbpDocSettingSale.UseVisualStyleBackColor = true;
            // 
            // gbDocSale
            // 
            this.gbDocSale.Controls.Add(this.chkSaleEnableDocDateChange);
            this.gbDocSale.Controls.Add(this.chkSaleEnableDocNoChangeOnEdit);
            this.gbDocSale.Controls.Add(this.chkSaleEnableDocNoChangeOnAdd);
            this.gbDocSale.Controls.Add(this.cmbSaleDefaultStoreLocation);
            this.gbDocSale.Controls.Add(this.label29);
            this.gbDocSale.Controls.Add(this.chkSaleSkipDocLevel);
            this.gbDocSale.Controls.Add(this.cmbSaleTheme);
            this.gbDocSale.Controls.Add(this.label6);
            this.gbDocSale.Controls.Add(this.cmbSaleDefautSaveAction);
            this.gbDocSale.Controls.Add(this.label15);
            this.gbDocSale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocSale.Location = new System.Drawing.Point(3, 3);
            this.gbDocSale.Name = "gbDocSale";
            this.gbDocSale.Size = new System.Drawing.Size(405, 391);
            this.gbDocSale.TabIndex = 0;
            this.gbDocSale.TabStop = false;
            this.gbDocSale.Text = "Sale Document";
            // 
            // chkSaleEnableDocDateChange
            // 
            this.chkSaleEnableDocDateChange.AutoSize = true;
            this.chkSaleEnableDocDateChange.Location = new System.Drawing.Point(13, 202);
            this.chkSaleEnableDocDateChange.Name = "chkSaleEnableDocDateChange";
            this.chkSaleEnableDocDateChange.Size = new System.Drawing.Size(176, 17);
            this.chkSaleEnableDocDateChange.TabIndex = 8;
            this.chkSaleEnableDocDateChange.Text = "Enable Document Date change";
            this.chkSaleEnableDocDateChange.UseVisualStyleBackColor = true;
            this.chkSaleEnableDocDateChange.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // chkSaleEnableDocNoChangeOnEdit
            // 
            this.chkSaleEnableDocNoChangeOnEdit.AutoSize = true;
            this.chkSaleEnableDocNoChangeOnEdit.Location = new System.Drawing.Point(13, 179);
            this.chkSaleEnableDocNoChangeOnEdit.Name = "chkSaleEnableDocNoChangeOnEdit";
            this.chkSaleEnableDocNoChangeOnEdit.Size = new System.Drawing.Size(227, 17);
            this.chkSaleEnableDocNoChangeOnEdit.TabIndex = 7;
            this.chkSaleEnableDocNoChangeOnEdit.Text = "Enable Doc No. edit for existing Document";
            this.chkSaleEnableDocNoChangeOnEdit.UseVisualStyleBackColor = true;
            this.chkSaleEnableDocNoChangeOnEdit.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // chkSaleEnableDocNoChangeOnAdd
            // 
            this.chkSaleEnableDocNoChangeOnAdd.AutoSize = true;
            this.chkSaleEnableDocNoChangeOnAdd.Location = new System.Drawing.Point(13, 156);
            this.chkSaleEnableDocNoChangeOnAdd.Name = "chkSaleEnableDocNoChangeOnAdd";
            this.chkSaleEnableDocNoChangeOnAdd.Size = new System.Drawing.Size(229, 17);
            this.chkSaleEnableDocNoChangeOnAdd.TabIndex = 6;
            this.chkSaleEnableDocNoChangeOnAdd.Text = "Enable manual Doc No. for new Document";
            this.chkSaleEnableDocNoChangeOnAdd.UseVisualStyleBackColor = true;
            this.chkSaleEnableDocNoChangeOnAdd.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // cmbSaleDefaultStoreLocation
            // 
            this.cmbSaleDefaultStoreLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSaleDefaultStoreLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSaleDefaultStoreLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleDefaultStoreLocation.FormattingEnabled = true;
            this.cmbSaleDefaultStoreLocation.Location = new System.Drawing.Point(13, 126);
            this.cmbSaleDefaultStoreLocation.Name = "cmbSaleDefaultStoreLocation";
            this.cmbSaleDefaultStoreLocation.Size = new System.Drawing.Size(386, 21);
            this.cmbSaleDefaultStoreLocation.TabIndex = 5;
            this.cmbSaleDefaultStoreLocation.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 110);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(113, 13);
            this.label29.TabIndex = 4;
            this.label29.Text = "Default Store Location";
            // 
            // chkSaleSkipDocLevel
            // 
            this.chkSaleSkipDocLevel.AutoSize = true;
            this.chkSaleSkipDocLevel.Location = new System.Drawing.Point(13, 225);
            this.chkSaleSkipDocLevel.Name = "chkSaleSkipDocLevel";
            this.chkSaleSkipDocLevel.Size = new System.Drawing.Size(169, 17);
            this.chkSaleSkipDocLevel.TabIndex = 9;
            this.chkSaleSkipDocLevel.Text = "Skip Document Level Controls";
            this.chkSaleSkipDocLevel.UseVisualStyleBackColor = true;
            this.chkSaleSkipDocLevel.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // cmbSaleTheme
            // 
            this.cmbSaleTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSaleTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSaleTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleTheme.FormattingEnabled = true;
            this.cmbSaleTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbSaleTheme.Name = "cmbSaleTheme";
            this.cmbSaleTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbSaleTheme.TabIndex = 3;
            this.cmbSaleTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Theme";
            // 
            // cmbSaleDefautSaveAction
            // 
            this.cmbSaleDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSaleDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleDefautSaveAction.FormattingEnabled = true;
            this.cmbSaleDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbSaleDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbSaleDefautSaveAction.Name = "cmbSaleDefautSaveAction";
            this.cmbSaleDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbSaleDefautSaveAction.TabIndex = 1;
            this.cmbSaleDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(102, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Default Save Action";
            // 
            // tbpDocSettingSaleReturn
            // 
            this.tbpDocSettingSaleReturn.Controls.Add(this.gbDocSaleRtn);
            this.tbpDocSettingSaleReturn.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingSaleReturn.Name = "tbpDocSettingSaleReturn";
            this.tbpDocSettingSaleReturn.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingSaleReturn.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingSaleReturn.TabIndex = 3;
            this.tbpDocSettingSaleReturn.Text = "Sale Return";
            this.tbpDocSettingSaleReturn.UseVisualStyleBackColor = true;
            // 
            // gbDocSaleRtn
            // 
            this.gbDocSaleRtn.Controls.Add(this.cmbSaleReturnDefautSaveAction);
            this.gbDocSaleRtn.Controls.Add(this.label24);
            this.gbDocSaleRtn.Controls.Add(this.cmbSaleReturnTheme);
            this.gbDocSaleRtn.Controls.Add(this.label11);
            this.gbDocSaleRtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocSaleRtn.Location = new System.Drawing.Point(3, 3);
            this.gbDocSaleRtn.Name = "gbDocSaleRtn";
            this.gbDocSaleRtn.Size = new System.Drawing.Size(405, 391);
            this.gbDocSaleRtn.TabIndex = 0;
            this.gbDocSaleRtn.TabStop = false;
            this.gbDocSaleRtn.Text = "Sale Return Document";
            // 
            // cmbSaleReturnDefautSaveAction
            // 
            this.cmbSaleReturnDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSaleReturnDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleReturnDefautSaveAction.FormattingEnabled = true;
            this.cmbSaleReturnDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbSaleReturnDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbSaleReturnDefautSaveAction.Name = "cmbSaleReturnDefautSaveAction";
            this.cmbSaleReturnDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbSaleReturnDefautSaveAction.TabIndex = 1;
            this.cmbSaleReturnDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(102, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Default Save Action";
            // 
            // cmbSaleReturnTheme
            // 
            this.cmbSaleReturnTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSaleReturnTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSaleReturnTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaleReturnTheme.FormattingEnabled = true;
            this.cmbSaleReturnTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbSaleReturnTheme.Name = "cmbSaleReturnTheme";
            this.cmbSaleReturnTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbSaleReturnTheme.TabIndex = 3;
            this.cmbSaleReturnTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Theme";
            // 
            // tbpDocSettingCashBook
            // 
            this.tbpDocSettingCashBook.Controls.Add(this.gbDocCashBook);
            this.tbpDocSettingCashBook.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingCashBook.Name = "tbpDocSettingCashBook";
            this.tbpDocSettingCashBook.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingCashBook.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingCashBook.TabIndex = 4;
            this.tbpDocSettingCashBook.Text = "Cash";
            this.tbpDocSettingCashBook.UseVisualStyleBackColor = true;
            // 
            // gbDocCashBook
            // 
            this.gbDocCashBook.Controls.Add(this.cmbCashBookTheme);
            this.gbDocCashBook.Controls.Add(this.label18);
            this.gbDocCashBook.Controls.Add(this.cmbCashBookDefautSaveAction);
            this.gbDocCashBook.Controls.Add(this.label13);
            this.gbDocCashBook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocCashBook.Location = new System.Drawing.Point(3, 3);
            this.gbDocCashBook.Name = "gbDocCashBook";
            this.gbDocCashBook.Size = new System.Drawing.Size(405, 391);
            this.gbDocCashBook.TabIndex = 0;
            this.gbDocCashBook.TabStop = false;
            this.gbDocCashBook.Text = "Cash Book Document";
            // 
            // cmbCashBookTheme
            // 
            this.cmbCashBookTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCashBookTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCashBookTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashBookTheme.FormattingEnabled = true;
            this.cmbCashBookTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbCashBookTheme.Name = "cmbCashBookTheme";
            this.cmbCashBookTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbCashBookTheme.TabIndex = 3;
            this.cmbCashBookTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 65);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Theme";
            // 
            // cmbCashBookDefautSaveAction
            // 
            this.cmbCashBookDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCashBookDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashBookDefautSaveAction.FormattingEnabled = true;
            this.cmbCashBookDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbCashBookDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbCashBookDefautSaveAction.Name = "cmbCashBookDefautSaveAction";
            this.cmbCashBookDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbCashBookDefautSaveAction.TabIndex = 1;
            this.cmbCashBookDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(102, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Default Save Action";
            // 
            // tbpDocSettingJournal
            // 
            this.tbpDocSettingJournal.Controls.Add(this.gbDocJournal);
            this.tbpDocSettingJournal.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingJournal.Name = "tbpDocSettingJournal";
            this.tbpDocSettingJournal.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingJournal.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingJournal.TabIndex = 5;
            this.tbpDocSettingJournal.Text = "Journal";
            this.tbpDocSettingJournal.UseVisualStyleBackColor = true;
            // 
            // gbDocJournal
            // 
            this.gbDocJournal.Controls.Add(this.cmbJournalVoucherDefautSaveAction);
            this.gbDocJournal.Controls.Add(this.label44);
            this.gbDocJournal.Controls.Add(this.cmbJournalTheme);
            this.gbDocJournal.Controls.Add(this.label12);
            this.gbDocJournal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocJournal.Location = new System.Drawing.Point(3, 3);
            this.gbDocJournal.Name = "gbDocJournal";
            this.gbDocJournal.Size = new System.Drawing.Size(405, 391);
            this.gbDocJournal.TabIndex = 0;
            this.gbDocJournal.TabStop = false;
            this.gbDocJournal.Text = "Journal Voucher Document";
            // 
            // cmbJournalVoucherDefautSaveAction
            // 
            this.cmbJournalVoucherDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbJournalVoucherDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJournalVoucherDefautSaveAction.FormattingEnabled = true;
            this.cmbJournalVoucherDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbJournalVoucherDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbJournalVoucherDefautSaveAction.Name = "cmbJournalVoucherDefautSaveAction";
            this.cmbJournalVoucherDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbJournalVoucherDefautSaveAction.TabIndex = 1;
            this.cmbJournalVoucherDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(10, 20);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(102, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "Default Save Action";
            // 
            // cmbJournalTheme
            // 
            this.cmbJournalTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbJournalTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbJournalTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJournalTheme.FormattingEnabled = true;
            this.cmbJournalTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbJournalTheme.Name = "cmbJournalTheme";
            this.cmbJournalTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbJournalTheme.TabIndex = 3;
            this.cmbJournalTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 65);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Theme";
            // 
            // tbpDocSettingDebitNote
            // 
            this.tbpDocSettingDebitNote.Controls.Add(this.groupBox2);
            this.tbpDocSettingDebitNote.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingDebitNote.Name = "tbpDocSettingDebitNote";
            this.tbpDocSettingDebitNote.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingDebitNote.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingDebitNote.TabIndex = 18;
            this.tbpDocSettingDebitNote.Text = "Debit Note";
            this.tbpDocSettingDebitNote.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbDebitNoteVoucherDefautSaveAction);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.cmbDebitNoteTheme);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(405, 391);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Debit Note Document";
            // 
            // tbpDocSettingCreditNote
            // 
            this.tbpDocSettingCreditNote.Controls.Add(this.groupBox3);
            this.tbpDocSettingCreditNote.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingCreditNote.Name = "tbpDocSettingCreditNote";
            this.tbpDocSettingCreditNote.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingCreditNote.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingCreditNote.TabIndex = 19;
            this.tbpDocSettingCreditNote.Text = "Credit Note";
            this.tbpDocSettingCreditNote.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmbCreditNoteVoucherDefautSaveAction);
            this.groupBox3.Controls.Add(this.label49);
            this.groupBox3.Controls.Add(this.cmbCreditNoteTheme);
            this.groupBox3.Controls.Add(this.label50);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(405, 391);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Credit Note Document";
            // 
            // tbpDocSettingJobReceive
            // 
            this.tbpDocSettingJobReceive.Controls.Add(this.gbDocOrderReceive);
            this.tbpDocSettingJobReceive.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingJobReceive.Name = "tbpDocSettingJobReceive";
            this.tbpDocSettingJobReceive.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingJobReceive.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingJobReceive.TabIndex = 8;
            this.tbpDocSettingJobReceive.Text = "Job Receive";
            this.tbpDocSettingJobReceive.UseVisualStyleBackColor = true;
            // 
            // gbDocOrderReceive
            // 
            this.gbDocOrderReceive.Controls.Add(this.cmbOrderReceiveTheme);
            this.gbDocOrderReceive.Controls.Add(this.label21);
            this.gbDocOrderReceive.Controls.Add(this.cmbOrderReceiveDefautSaveAction);
            this.gbDocOrderReceive.Controls.Add(this.label16);
            this.gbDocOrderReceive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocOrderReceive.Location = new System.Drawing.Point(3, 3);
            this.gbDocOrderReceive.Name = "gbDocOrderReceive";
            this.gbDocOrderReceive.Size = new System.Drawing.Size(405, 391);
            this.gbDocOrderReceive.TabIndex = 0;
            this.gbDocOrderReceive.TabStop = false;
            this.gbDocOrderReceive.Text = "Job Receive Document";
            // 
            // cmbOrderReceiveTheme
            // 
            this.cmbOrderReceiveTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOrderReceiveTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOrderReceiveTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderReceiveTheme.FormattingEnabled = true;
            this.cmbOrderReceiveTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbOrderReceiveTheme.Name = "cmbOrderReceiveTheme";
            this.cmbOrderReceiveTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbOrderReceiveTheme.TabIndex = 3;
            this.cmbOrderReceiveTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 65);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(40, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "Theme";
            // 
            // cmbOrderReceiveDefautSaveAction
            // 
            this.cmbOrderReceiveDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOrderReceiveDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderReceiveDefautSaveAction.FormattingEnabled = true;
            this.cmbOrderReceiveDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbOrderReceiveDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbOrderReceiveDefautSaveAction.Name = "cmbOrderReceiveDefautSaveAction";
            this.cmbOrderReceiveDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbOrderReceiveDefautSaveAction.TabIndex = 1;
            this.cmbOrderReceiveDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(102, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Default Save Action";
            // 
            // tbpDocSettingJobProcess
            // 
            this.tbpDocSettingJobProcess.Controls.Add(this.gbDocOrderProcess);
            this.tbpDocSettingJobProcess.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingJobProcess.Name = "tbpDocSettingJobProcess";
            this.tbpDocSettingJobProcess.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingJobProcess.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingJobProcess.TabIndex = 9;
            this.tbpDocSettingJobProcess.Text = "Job Process";
            this.tbpDocSettingJobProcess.UseVisualStyleBackColor = true;
            // 
            // gbDocOrderProcess
            // 
            this.gbDocOrderProcess.Controls.Add(this.cmbOrderProcessDefautSaveAction);
            this.gbDocOrderProcess.Controls.Add(this.label48);
            this.gbDocOrderProcess.Controls.Add(this.cmbOrderProcessTheme);
            this.gbDocOrderProcess.Controls.Add(this.label20);
            this.gbDocOrderProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocOrderProcess.Location = new System.Drawing.Point(3, 3);
            this.gbDocOrderProcess.Name = "gbDocOrderProcess";
            this.gbDocOrderProcess.Size = new System.Drawing.Size(405, 391);
            this.gbDocOrderProcess.TabIndex = 0;
            this.gbDocOrderProcess.TabStop = false;
            this.gbDocOrderProcess.Text = "Job Process Document";
            // 
            // cmbOrderProcessDefautSaveAction
            // 
            this.cmbOrderProcessDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOrderProcessDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderProcessDefautSaveAction.FormattingEnabled = true;
            this.cmbOrderProcessDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbOrderProcessDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbOrderProcessDefautSaveAction.Name = "cmbOrderProcessDefautSaveAction";
            this.cmbOrderProcessDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbOrderProcessDefautSaveAction.TabIndex = 1;
            this.cmbOrderProcessDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(10, 20);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(102, 13);
            this.label48.TabIndex = 0;
            this.label48.Text = "Default Save Action";
            // 
            // cmbOrderProcessTheme
            // 
            this.cmbOrderProcessTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbOrderProcessTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOrderProcessTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderProcessTheme.FormattingEnabled = true;
            this.cmbOrderProcessTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbOrderProcessTheme.Name = "cmbOrderProcessTheme";
            this.cmbOrderProcessTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbOrderProcessTheme.TabIndex = 3;
            this.cmbOrderProcessTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 65);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(40, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "Theme";
            // 
            // tbpDocSettingIssue
            // 
            this.tbpDocSettingIssue.Controls.Add(this.gbDocIssueVoucher);
            this.tbpDocSettingIssue.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingIssue.Name = "tbpDocSettingIssue";
            this.tbpDocSettingIssue.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingIssue.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingIssue.TabIndex = 17;
            this.tbpDocSettingIssue.Text = "Issue Voucher";
            this.tbpDocSettingIssue.UseVisualStyleBackColor = true;
            // 
            // gbDocIssueVoucher
            // 
            this.gbDocIssueVoucher.Controls.Add(this.cmbIssueVoucherDefautSaveAction);
            this.gbDocIssueVoucher.Controls.Add(this.label47);
            this.gbDocIssueVoucher.Controls.Add(this.cmbIssueVoucherTheme);
            this.gbDocIssueVoucher.Controls.Add(this.label42);
            this.gbDocIssueVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocIssueVoucher.Location = new System.Drawing.Point(3, 3);
            this.gbDocIssueVoucher.Name = "gbDocIssueVoucher";
            this.gbDocIssueVoucher.Size = new System.Drawing.Size(405, 391);
            this.gbDocIssueVoucher.TabIndex = 0;
            this.gbDocIssueVoucher.TabStop = false;
            this.gbDocIssueVoucher.Text = "Stock Issue Document";
            // 
            // cmbIssueVoucherDefautSaveAction
            // 
            this.cmbIssueVoucherDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbIssueVoucherDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIssueVoucherDefautSaveAction.FormattingEnabled = true;
            this.cmbIssueVoucherDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbIssueVoucherDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbIssueVoucherDefautSaveAction.Name = "cmbIssueVoucherDefautSaveAction";
            this.cmbIssueVoucherDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbIssueVoucherDefautSaveAction.TabIndex = 1;
            this.cmbIssueVoucherDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(10, 20);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(102, 13);
            this.label47.TabIndex = 0;
            this.label47.Text = "Default Save Action";
            // 
            // cmbIssueVoucherTheme
            // 
            this.cmbIssueVoucherTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbIssueVoucherTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbIssueVoucherTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIssueVoucherTheme.FormattingEnabled = true;
            this.cmbIssueVoucherTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbIssueVoucherTheme.Name = "cmbIssueVoucherTheme";
            this.cmbIssueVoucherTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbIssueVoucherTheme.TabIndex = 3;
            this.cmbIssueVoucherTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(10, 65);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(40, 13);
            this.label42.TabIndex = 2;
            this.label42.Text = "Theme";
            // 
            // tbpDocSettingProdConsumption
            // 
            this.tbpDocSettingProdConsumption.Controls.Add(this.gbDocProductionConsumption);
            this.tbpDocSettingProdConsumption.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingProdConsumption.Name = "tbpDocSettingProdConsumption";
            this.tbpDocSettingProdConsumption.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingProdConsumption.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingProdConsumption.TabIndex = 7;
            this.tbpDocSettingProdConsumption.Text = "Prod. Con";
            this.tbpDocSettingProdConsumption.UseVisualStyleBackColor = true;
            // 
            // gbDocProductionConsumption
            // 
            this.gbDocProductionConsumption.Controls.Add(this.cmbProductionConsumptionDefautSaveAction);
            this.gbDocProductionConsumption.Controls.Add(this.label46);
            this.gbDocProductionConsumption.Controls.Add(this.cmbProductionConsumptionTheme);
            this.gbDocProductionConsumption.Controls.Add(this.label23);
            this.gbDocProductionConsumption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocProductionConsumption.Location = new System.Drawing.Point(3, 3);
            this.gbDocProductionConsumption.Name = "gbDocProductionConsumption";
            this.gbDocProductionConsumption.Size = new System.Drawing.Size(405, 391);
            this.gbDocProductionConsumption.TabIndex = 0;
            this.gbDocProductionConsumption.TabStop = false;
            this.gbDocProductionConsumption.Text = "Production-Consumption Document";
            // 
            // cmbProductionConsumptionDefautSaveAction
            // 
            this.cmbProductionConsumptionDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbProductionConsumptionDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductionConsumptionDefautSaveAction.FormattingEnabled = true;
            this.cmbProductionConsumptionDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbProductionConsumptionDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbProductionConsumptionDefautSaveAction.Name = "cmbProductionConsumptionDefautSaveAction";
            this.cmbProductionConsumptionDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbProductionConsumptionDefautSaveAction.TabIndex = 1;
            this.cmbProductionConsumptionDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(10, 20);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(102, 13);
            this.label46.TabIndex = 0;
            this.label46.Text = "Default Save Action";
            // 
            // cmbProductionConsumptionTheme
            // 
            this.cmbProductionConsumptionTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProductionConsumptionTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbProductionConsumptionTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductionConsumptionTheme.FormattingEnabled = true;
            this.cmbProductionConsumptionTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbProductionConsumptionTheme.Name = "cmbProductionConsumptionTheme";
            this.cmbProductionConsumptionTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbProductionConsumptionTheme.TabIndex = 3;
            this.cmbProductionConsumptionTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 65);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(40, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "Theme";
            // 
            // tbpDocSettingInterStock
            // 
            this.tbpDocSettingInterStock.Controls.Add(this.gbDocInterStock);
            this.tbpDocSettingInterStock.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingInterStock.Name = "tbpDocSettingInterStock";
            this.tbpDocSettingInterStock.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingInterStock.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingInterStock.TabIndex = 6;
            this.tbpDocSettingInterStock.Text = "Inter Stock";
            this.tbpDocSettingInterStock.UseVisualStyleBackColor = true;
            // 
            // gbDocInterStock
            // 
            this.gbDocInterStock.Controls.Add(this.cmbInterStockVoucherDefautSaveAction);
            this.gbDocInterStock.Controls.Add(this.label45);
            this.gbDocInterStock.Controls.Add(this.cmbInterStockTheme);
            this.gbDocInterStock.Controls.Add(this.label22);
            this.gbDocInterStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocInterStock.Location = new System.Drawing.Point(3, 3);
            this.gbDocInterStock.Name = "gbDocInterStock";
            this.gbDocInterStock.Size = new System.Drawing.Size(405, 391);
            this.gbDocInterStock.TabIndex = 0;
            this.gbDocInterStock.TabStop = false;
            this.gbDocInterStock.Text = "Stock Transfer Document";
            // 
            // cmbInterStockVoucherDefautSaveAction
            // 
            this.cmbInterStockVoucherDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbInterStockVoucherDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterStockVoucherDefautSaveAction.FormattingEnabled = true;
            this.cmbInterStockVoucherDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbInterStockVoucherDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbInterStockVoucherDefautSaveAction.Name = "cmbInterStockVoucherDefautSaveAction";
            this.cmbInterStockVoucherDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbInterStockVoucherDefautSaveAction.TabIndex = 1;
            this.cmbInterStockVoucherDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(10, 20);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(102, 13);
            this.label45.TabIndex = 0;
            this.label45.Text = "Default Save Action";
            // 
            // cmbInterStockTheme
            // 
            this.cmbInterStockTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInterStockTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbInterStockTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterStockTheme.FormattingEnabled = true;
            this.cmbInterStockTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbInterStockTheme.Name = "cmbInterStockTheme";
            this.cmbInterStockTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbInterStockTheme.TabIndex = 3;
            this.cmbInterStockTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 65);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(40, 13);
            this.label22.TabIndex = 2;
            this.label22.Text = "Theme";
            // 
            // tbpDocSettingRestaurant
            // 
            this.tbpDocSettingRestaurant.Controls.Add(this.gbDocRestaurant);
            this.tbpDocSettingRestaurant.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingRestaurant.Name = "tbpDocSettingRestaurant";
            this.tbpDocSettingRestaurant.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingRestaurant.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingRestaurant.TabIndex = 11;
            this.tbpDocSettingRestaurant.Text = "Restaurant";
            this.tbpDocSettingRestaurant.UseVisualStyleBackColor = true;
            // 
            // gbDocRestaurant
            // 
            this.gbDocRestaurant.Controls.Add(this.label34);
            this.gbDocRestaurant.Controls.Add(this.numudRestaurantHighlightRunningAfter);
            this.gbDocRestaurant.Controls.Add(this.label35);
            this.gbDocRestaurant.Controls.Add(this.cmbRestaurantBillingDefautSaveAction);
            this.gbDocRestaurant.Controls.Add(this.label30);
            this.gbDocRestaurant.Controls.Add(this.cmbRestaurantKOTDefautSaveAction);
            this.gbDocRestaurant.Controls.Add(this.label25);
            this.gbDocRestaurant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocRestaurant.Location = new System.Drawing.Point(3, 3);
            this.gbDocRestaurant.Name = "gbDocRestaurant";
            this.gbDocRestaurant.Size = new System.Drawing.Size(405, 391);
            this.gbDocRestaurant.TabIndex = 0;
            this.gbDocRestaurant.TabStop = false;
            this.gbDocRestaurant.Text = "Restaurant";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(128, 128);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(43, 13);
            this.label34.TabIndex = 6;
            this.label34.Text = "minutes";
            // 
            // numudRestaurantHighlightRunningAfter
            // 
            this.numudRestaurantHighlightRunningAfter.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numudRestaurantHighlightRunningAfter.Location = new System.Drawing.Point(13, 126);
            this.numudRestaurantHighlightRunningAfter.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.numudRestaurantHighlightRunningAfter.Name = "numudRestaurantHighlightRunningAfter";
            this.numudRestaurantHighlightRunningAfter.Size = new System.Drawing.Size(109, 20);
            this.numudRestaurantHighlightRunningAfter.TabIndex = 5;
            this.numudRestaurantHighlightRunningAfter.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 109);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(145, 13);
            this.label35.TabIndex = 4;
            this.label35.Text = "Highlight Running Table after";
            // 
            // cmbRestaurantBillingDefautSaveAction
            // 
            this.cmbRestaurantBillingDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestaurantBillingDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRestaurantBillingDefautSaveAction.FormattingEnabled = true;
            this.cmbRestaurantBillingDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbRestaurantBillingDefautSaveAction.Location = new System.Drawing.Point(13, 81);
            this.cmbRestaurantBillingDefautSaveAction.Name = "cmbRestaurantBillingDefautSaveAction";
            this.cmbRestaurantBillingDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbRestaurantBillingDefautSaveAction.TabIndex = 3;
            this.cmbRestaurantBillingDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 65);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(132, 13);
            this.label30.TabIndex = 2;
            this.label30.Text = "Billing Default Save Action";
            // 
            // cmbRestaurantKOTDefautSaveAction
            // 
            this.cmbRestaurantKOTDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestaurantKOTDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRestaurantKOTDefautSaveAction.FormattingEnabled = true;
            this.cmbRestaurantKOTDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbRestaurantKOTDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbRestaurantKOTDefautSaveAction.Name = "cmbRestaurantKOTDefautSaveAction";
            this.cmbRestaurantKOTDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbRestaurantKOTDefautSaveAction.TabIndex = 1;
            this.cmbRestaurantKOTDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 20);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(127, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "KOT Default Save Action";
            // 
            // tbpDocSettingBar
            // 
            this.tbpDocSettingBar.Controls.Add(this.gbDocBar);
            this.tbpDocSettingBar.Location = new System.Drawing.Point(4, 22);
            this.tbpDocSettingBar.Name = "tbpDocSettingBar";
            this.tbpDocSettingBar.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDocSettingBar.Size = new System.Drawing.Size(411, 397);
            this.tbpDocSettingBar.TabIndex = 12;
            this.tbpDocSettingBar.Text = "Bar";
            this.tbpDocSettingBar.UseVisualStyleBackColor = true;
            // 
            // gbDocBar
            // 
            this.gbDocBar.Controls.Add(this.label36);
            this.gbDocBar.Controls.Add(this.numudBarHighlightRunningAfter);
            this.gbDocBar.Controls.Add(this.label37);
            this.gbDocBar.Controls.Add(this.cmbBarBillingDefautSaveAction);
            this.gbDocBar.Controls.Add(this.label31);
            this.gbDocBar.Controls.Add(this.cmbBarBOTDefautSaveAction);
            this.gbDocBar.Controls.Add(this.label28);
            this.gbDocBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDocBar.Location = new System.Drawing.Point(3, 3);
            this.gbDocBar.Name = "gbDocBar";
            this.gbDocBar.Size = new System.Drawing.Size(405, 391);
            this.gbDocBar.TabIndex = 0;
            this.gbDocBar.TabStop = false;
            this.gbDocBar.Text = "Bar";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(128, 128);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 13);
            this.label36.TabIndex = 6;
            this.label36.Text = "minutes";
            // 
            // numudBarHighlightRunningAfter
            // 
            this.numudBarHighlightRunningAfter.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numudBarHighlightRunningAfter.Location = new System.Drawing.Point(13, 126);
            this.numudBarHighlightRunningAfter.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.numudBarHighlightRunningAfter.Name = "numudBarHighlightRunningAfter";
            this.numudBarHighlightRunningAfter.Size = new System.Drawing.Size(109, 20);
            this.numudBarHighlightRunningAfter.TabIndex = 5;
            this.numudBarHighlightRunningAfter.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(10, 109);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(145, 13);
            this.label37.TabIndex = 4;
            this.label37.Text = "Highlight Running Table after";
            // 
            // cmbBarBillingDefautSaveAction
            // 
            this.cmbBarBillingDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBarBillingDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarBillingDefautSaveAction.FormattingEnabled = true;
            this.cmbBarBillingDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbBarBillingDefautSaveAction.Location = new System.Drawing.Point(13, 81);
            this.cmbBarBillingDefautSaveAction.Name = "cmbBarBillingDefautSaveAction";
            this.cmbBarBillingDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbBarBillingDefautSaveAction.TabIndex = 3;
            this.cmbBarBillingDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 65);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(132, 13);
            this.label31.TabIndex = 2;
            this.label31.Text = "Billing Default Save Action";
            // 
            // cmbBarBOTDefautSaveAction
            // 
            this.cmbBarBOTDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBarBOTDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarBOTDefautSaveAction.FormattingEnabled = true;
            this.cmbBarBOTDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbBarBOTDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbBarBOTDefautSaveAction.Name = "cmbBarBOTDefautSaveAction";
            this.cmbBarBOTDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbBarBOTDefautSaveAction.TabIndex = 1;
            this.cmbBarBOTDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 20);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(127, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "BOT Default Save Action";
            // 
            // tvwDoc
            // 
            this.tvwDoc.HideSelection = false;
            this.tvwDoc.ImageIndex = 0;
            this.tvwDoc.ImageList = this.imgLstDocument;
            this.tvwDoc.ItemHeight = 18;
            this.tvwDoc.Location = new System.Drawing.Point(6, 7);
            this.tvwDoc.Name = "tvwDoc";
            treeNode3.Name = "ndDocCommonSetting";
            treeNode3.Text = "Common Setting";
            treeNode4.ImageKey = "(default)";
            treeNode4.Name = "ndDocPurcOrder";
            treeNode4.Text = "Purchase Order";
            treeNode5.ImageKey = "(default)";
            treeNode5.Name = "ndDocPurcChallan";
            treeNode5.Text = "Purchase Challan";
            treeNode6.ImageKey = "(default)";
            treeNode6.Name = "ndDocPurc";
            treeNode6.Text = "Purchase";
            treeNode7.ImageKey = "(default)";
            treeNode7.Name = "ndDocPurcRtn";
            treeNode7.Text = "Purchase Return";
            treeNode8.ImageKey = "(default)";
            treeNode8.Name = "ndDocSaleOrder";
            treeNode8.Text = "Sale Order";
            treeNode9.ImageKey = "(default)";
            treeNode9.Name = "ndDocSaleChallan";
            treeNode9.Text = "Sale Challan";
            treeNode10.ImageKey = "(default)";
            treeNode10.Name = "ndDocSale";
            treeNode10.Text = "Sale";
            treeNode11.ImageKey = "(default)";
            treeNode11.Name = "ndDocSaleRtn";
            treeNode11.Text = "Sale Return";
            treeNode12.ImageKey = "(default)";
            treeNode12.Name = "ndDocCashBook";
            treeNode12.Text = "Cash Book";
            treeNode13.ImageKey = "(default)";
            treeNode13.Name = "ndDocJournal";
            treeNode13.Text = "Journal";
            treeNode14.Name = "ndDocDebitNote";
            treeNode14.Text = "Debit Note";
            treeNode15.Name = "ndDocCreditNote";
            treeNode15.Text = "Credit Note";
            treeNode16.ImageKey = "(default)";
            treeNode16.Name = "ndDocJobReceive";
            treeNode16.Text = "Job Receive";
            treeNode17.ImageKey = "(default)";
            treeNode17.Name = "ndDocJobProcess";
            treeNode17.Text = "Job Process";
            treeNode18.ImageKey = "(default)";
            treeNode18.Name = "ndDocStockTransfer";
            treeNode18.Text = "Stock Transfer";
            treeNode19.ImageKey = "(default)";
            treeNode19.Name = "ndDocProdCon";
            treeNode19.Text = "Prod.-Consumption";
            treeNode20.ImageKey = "(default)";
            treeNode20.Name = "ndDocStockIssue";
            treeNode20.Text = "Stock Issue";
            treeNode21.ImageKey = "(default)";
            treeNode21.Name = "ndDocRestaurant";
            treeNode21.Text = "Restaurant";
            treeNode22.ImageKey = "(default)";
            treeNode22.Name = "ndDocBar";
            treeNode22.Text = "Bar";
            treeNode23.Name = "ndDocRoot";
            treeNode23.Text = "Document";
            this.tvwDoc.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode23});
            this.tvwDoc.SelectedImageIndex = 0;
            this.tvwDoc.Size = new System.Drawing.Size(180, 423);
            this.tvwDoc.TabIndex = 0;
            this.tvwDoc.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwDoc_AfterSelect);
            // 
            // tpCustomTheme
            // 
            this.tpCustomTheme.BackColor = System.Drawing.Color.White;
            this.tpCustomTheme.Controls.Add(this.dgvCustomTheme);
            this.tpCustomTheme.Location = new System.Drawing.Point(4, 22);
            this.tpCustomTheme.Name = "tpCustomTheme";
            this.tpCustomTheme.Padding = new System.Windows.Forms.Padding(3);
            this.tpCustomTheme.Size = new System.Drawing.Size(620, 436);
            this.tpCustomTheme.TabIndex = 4;
            this.tpCustomTheme.Text = "Customize Theme";
            // 
            // dgvCustomTheme
            // 
            this.dgvCustomTheme.AllowUserToAddRows = false;
            this.dgvCustomTheme.AllowUserToDeleteRows = false;
            this.dgvCustomTheme.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvCustomTheme.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCustomTheme.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCustomTheme.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomTheme.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCustomizableThemeName,
            this.colCustomize,
            this.colCustomizeValueChanged});
            this.dgvCustomTheme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCustomTheme.Location = new System.Drawing.Point(3, 3);
            this.dgvCustomTheme.Name = "dgvCustomTheme";
            this.dgvCustomTheme.RowHeadersVisible = false;
            this.dgvCustomTheme.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCustomTheme.Size = new System.Drawing.Size(614, 430);
            this.dgvCustomTheme.TabIndex = 8;
            this.dgvCustomTheme.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomTheme_CellClick);
            // 
            // colCustomizableThemeName
            // 
            this.colCustomizableThemeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCustomizableThemeName.HeaderText = "Custom Theme Name";
            this.colCustomizableThemeName.Name = "colCustomizableThemeName";
            this.colCustomizableThemeName.ReadOnly = true;
            // 
            // colCustomize
            // 
            this.colCustomize.HeaderText = "";
            this.colCustomize.Name = "colCustomize";
            this.colCustomize.Text = "Customize";
            this.colCustomize.ToolTipText = "Click to Customize respective theme";
            this.colCustomize.Width = 80;
            // 
            // colCustomizeValueChanged
            // 
            this.colCustomizeValueChanged.HeaderText = "Changed";
            this.colCustomizeValueChanged.Name = "colCustomizeValueChanged";
            this.colCustomizeValueChanged.ReadOnly = true;
            this.colCustomizeValueChanged.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCustomizeValueChanged.Width = 70;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.OrangeRed;
            this.label3.Location = new System.Drawing.Point(11, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(246, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Note: This setting will be applied to individual users";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(464, 5);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(545, 5);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // openImageFileDlg
            // 
            this.openImageFileDlg.Filter = "Image Files|*.BMP;*.JPG;*.JPEG;*.GIF;*.ICO;*.PNG";
            this.openImageFileDlg.Title = "Select Image File";
            // 
            // fontDialog
            // 
            this.fontDialog.Color = System.Drawing.SystemColors.ControlText;
            this.fontDialog.FontMustExist = true;
            this.fontDialog.ShowEffects = false;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Controls.Add(this.label3);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 468);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(634, 33);
            this.panBottom.TabIndex = 1;
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.AutoScroll = true;
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMiddle.Controls.Add(this.tabCtrl, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 0);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.Size = new System.Drawing.Size(634, 468);
            this.tlpMiddle.TabIndex = 0;
            // 
            // cmbDebitNoteVoucherDefautSaveAction
            // 
            this.cmbDebitNoteVoucherDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDebitNoteVoucherDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDebitNoteVoucherDefautSaveAction.FormattingEnabled = true;
            this.cmbDebitNoteVoucherDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbDebitNoteVoucherDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbDebitNoteVoucherDefautSaveAction.Name = "cmbDebitNoteVoucherDefautSaveAction";
            this.cmbDebitNoteVoucherDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbDebitNoteVoucherDefautSaveAction.TabIndex = 5;
            this.cmbDebitNoteVoucherDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(10, 20);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(102, 13);
            this.label32.TabIndex = 4;
            this.label32.Text = "Default Save Action";
            // 
            // cmbDebitNoteTheme
            // 
            this.cmbDebitNoteTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDebitNoteTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDebitNoteTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDebitNoteTheme.FormattingEnabled = true;
            this.cmbDebitNoteTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbDebitNoteTheme.Name = "cmbDebitNoteTheme";
            this.cmbDebitNoteTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbDebitNoteTheme.TabIndex = 7;
            this.cmbDebitNoteTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(10, 65);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(40, 13);
            this.label33.TabIndex = 6;
            this.label33.Text = "Theme";
            // 
            // cmbCreditNoteVoucherDefautSaveAction
            // 
            this.cmbCreditNoteVoucherDefautSaveAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCreditNoteVoucherDefautSaveAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCreditNoteVoucherDefautSaveAction.FormattingEnabled = true;
            this.cmbCreditNoteVoucherDefautSaveAction.Items.AddRange(new object[] {
            "Save and Print",
            "Save Only"});
            this.cmbCreditNoteVoucherDefautSaveAction.Location = new System.Drawing.Point(13, 36);
            this.cmbCreditNoteVoucherDefautSaveAction.Name = "cmbCreditNoteVoucherDefautSaveAction";
            this.cmbCreditNoteVoucherDefautSaveAction.Size = new System.Drawing.Size(160, 21);
            this.cmbCreditNoteVoucherDefautSaveAction.TabIndex = 5;
            this.cmbCreditNoteVoucherDefautSaveAction.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(10, 20);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(102, 13);
            this.label49.TabIndex = 4;
            this.label49.Text = "Default Save Action";
            // 
            // cmbCreditNoteTheme
            // 
            this.cmbCreditNoteTheme.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCreditNoteTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCreditNoteTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCreditNoteTheme.FormattingEnabled = true;
            this.cmbCreditNoteTheme.Location = new System.Drawing.Point(13, 81);
            this.cmbCreditNoteTheme.Name = "cmbCreditNoteTheme";
            this.cmbCreditNoteTheme.Size = new System.Drawing.Size(386, 21);
            this.cmbCreditNoteTheme.TabIndex = 7;
            this.cmbCreditNoteTheme.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(10, 65);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(40, 13);
            this.label50.TabIndex = 6;
            this.label50.Text = "Theme";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(10, 20);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(293, 13);
            this.label51.TabIndex = 0;
            this.label51.Text = "No common document preference setting available right now";
            // 
            // UserPreferenceDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(634, 501);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserPreferenceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "User Preference";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.tabCtrl.ResumeLayout(false);
            this.tpVisualStyle.ResumeLayout(false);
            this.gbFont.ResumeLayout(false);
            this.gbFont.PerformLayout();
            this.gbFontPreview.ResumeLayout(false);
            this.gbFontPreview.PerformLayout();
            this.tlpFontPreview.ResumeLayout(false);
            this.tlpFontPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFontPreview)).EndInit();
            this.gbDGV.ResumeLayout(false);
            this.gbDGV.PerformLayout();
            this.gbPrimaryScreen.ResumeLayout(false);
            this.gbPrimaryScreen.PerformLayout();
            this.tpMaster.ResumeLayout(false);
            this.tabCtlMasterSetting.ResumeLayout(false);
            this.tbpMasterProduct.ResumeLayout(false);
            this.gbMasterProduct.ResumeLayout(false);
            this.gbMasterProduct.PerformLayout();
            this.tpDocument.ResumeLayout(false);
            this.tabCtlDocumentSetting.ResumeLayout(false);
            this.tbpDocSettingCommon.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tbpDocSettingPurchaseOrder.ResumeLayout(false);
            this.gbDocPurcOrder.ResumeLayout(false);
            this.gbDocPurcOrder.PerformLayout();
            this.tbpDocSettingPurchase.ResumeLayout(false);
            this.gbDocPurc.ResumeLayout(false);
            this.gbDocPurc.PerformLayout();
            this.tbpDocSettingPurchaseReturn.ResumeLayout(false);
            this.gbDocPurcRtn.ResumeLayout(false);
            this.gbDocPurcRtn.PerformLayout();
            this.tbpDocSettingSaleOrder.ResumeLayout(false);
            this.gbDocSaleOrder.ResumeLayout(false);
            this.gbDocSaleOrder.PerformLayout();
            this.tbpDocSettingSale.ResumeLayout(false);
            this.gbDocSale.ResumeLayout(false);
            this.gbDocSale.PerformLayout();
            this.tbpDocSettingSaleReturn.ResumeLayout(false);
            this.gbDocSaleRtn.ResumeLayout(false);
            this.gbDocSaleRtn.PerformLayout();
            this.tbpDocSettingCashBook.ResumeLayout(false);
            this.gbDocCashBook.ResumeLayout(false);
            this.gbDocCashBook.PerformLayout();
            this.tbpDocSettingJournal.ResumeLayout(false);
            this.gbDocJournal.ResumeLayout(false);
            this.gbDocJournal.PerformLayout();
            this.tbpDocSettingDebitNote.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tbpDocSettingCreditNote.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tbpDocSettingJobReceive.ResumeLayout(false);
            this.gbDocOrderReceive.ResumeLayout(false);
            this.gbDocOrderReceive.PerformLayout();
            this.tbpDocSettingJobProcess.ResumeLayout(false);
            this.gbDocOrderProcess.ResumeLayout(false);
            this.gbDocOrderProcess.PerformLayout();
            this.tbpDocSettingIssue.ResumeLayout(false);
            this.gbDocIssueVoucher.ResumeLayout(false);
            this.gbDocIssueVoucher.PerformLayout();
            this.tbpDocSettingProdConsumption.ResumeLayout(false);
            this.gbDocProductionConsumption.ResumeLayout(false);
            this.gbDocProductionConsumption.PerformLayout();
            this.tbpDocSettingInterStock.ResumeLayout(false);
            this.gbDocInterStock.ResumeLayout(false);
            this.gbDocInterStock.PerformLayout();
            this.tbpDocSettingRestaurant.ResumeLayout(false);
            this.gbDocRestaurant.ResumeLayout(false);
            this.gbDocRestaurant.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudRestaurantHighlightRunningAfter)).EndInit();
            this.tbpDocSettingBar.ResumeLayout(false);
            this.gbDocBar.ResumeLayout(false);
            this.gbDocBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudBarHighlightRunningAfter)).EndInit();
            this.tpCustomTheme.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomTheme)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.tlpMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
