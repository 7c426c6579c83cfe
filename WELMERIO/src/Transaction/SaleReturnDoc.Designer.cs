namespace WELMERIO.Forms.Transaction
{
    partial class SaleReturnDoc
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaleReturnDoc));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panButtom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpInfoBalance = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblQtyTotal = new System.Windows.Forms.Label();
            this.lblTaxInclusiveExclusiveIndicator = new System.Windows.Forms.Label();
            this.lblQtyTotalCaption = new System.Windows.Forms.Label();
            this.lblTaxTotalAmount = new System.Windows.Forms.Label();
            this.lblTaxTotal = new System.Windows.Forms.Label();
            this.lblTermTotalAmount = new System.Windows.Forms.Label();
            this.lblTermTotal = new System.Windows.Forms.Label();
            this.lblDiscountTotalAmount = new System.Windows.Forms.Label();
            this.lblDiscountTotal = new System.Windows.Forms.Label();
            this.lblProdValueTotalCaption = new System.Windows.Forms.Label();
            this.lblProdValueTotal = new System.Windows.Forms.Label();
            this.tlpNetBal = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblDocUID = new System.Windows.Forms.Label();
            this.lblNetBalance = new System.Windows.Forms.Label();
            this.lblNetBalanceAmount = new System.Windows.Forms.Label();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.chkConfirmation = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpTopButtons = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdGoFirst = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoPrev = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoNext = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdGoLast = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdFindTran = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdEdit = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdAdd = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdVoucherPrintPreview = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdReprintVoucher = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblTopInfo = new System.Windows.Forms.Label();
            this.lblNavigation = new System.Windows.Forms.Label();
            this.tlpTopInputs = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblDocNo = new System.Windows.Forms.Label();
            this.txtDocNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.txtRefNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.vcmbRefDoc = new WELMERIO.Controls.Custom.VComboBox();
            this.txtTaxFormType = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblTaxFormType = new System.Windows.Forms.Label();
            this.lblOrder = new System.Windows.Forms.Label();
            this.lblRefDoc = new System.Windows.Forms.Label();
            this.rcmbPartyTag = new WELMERIO.Controls.Custom.RComboBox();
            this.cmbAgent = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblAgent = new System.Windows.Forms.Label();
            this.rcmbPartyLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.dtpDocDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.rcmbDocumentLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblPartyLedger = new System.Windows.Forms.Label();
            this.cmbLocation = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblPartyTag = new System.Windows.Forms.Label();
            this.lblDocLedger = new System.Windows.Forms.Label();
            this.chkJobProcessBilled = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.ctxmnuTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTabSkipSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tbpProductDetails = new System.Windows.Forms.TabPage();
            this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvProducts = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocation = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colBarcodeSearch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitQty = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colQtyAdj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitAdj = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCashDiscPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCashDiscAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscountAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaxable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNetAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAgent = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDocLedger = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ctxmnuProductDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiProdDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProdDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProdDGVSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProdGridColVisibleSkipSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tbpTermDetails = new System.Windows.Forms.TabPage();
            this.rcmbTDLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.dgvTermDetails = new WELMERIO.Controls.Extended.RDataGridView();
            this.colTDSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDSign = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colTDPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDLedger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuTermDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTermDGVInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTermDGVDelRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTermDGVSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTermDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.gbRoundOff = new System.Windows.Forms.GroupBox();
            this.lblRoundOffLedger = new System.Windows.Forms.Label();
            this.lblRoundOffLedgerCaption = new System.Windows.Forms.Label();
            this.numRoundOffAmount = new WELMERIO.Controls.Extended.NumberBox();
            this.lblRoundOffAmount = new System.Windows.Forms.Label();
            this.tbpAdditional = new System.Windows.Forms.TabPage();
            this.dgvfiAdditionalData = new WELMERIO.Controls.Extended.DataGridViewFormInput();
            this.ctxmnuExport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOtherDGVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tbpDiscTax = new System.Windows.Forms.TabPage();
            this.dgvDiscountTax = new WELMERIO.Controls.Extended.RDataGridView();
            this.colDiscTaxSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscTaxPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscTaxPlusMinus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscTaxAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscTaxLedger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscTaxDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscHeightAdj = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tbpJournal = new System.Windows.Forms.TabPage();
            this.dgvJournalView = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSLJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedgerJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrCrJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDrJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescriptionJournal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHeightAdjJournal = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tooltipForm = new System.Windows.Forms.ToolTip(this.components);
            this.tmrActivateForm = new System.Windows.Forms.Timer(this.components);
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.ldrProgress = new WELMERIO.Controls.Custom.LoaderProgress();
            this.bgwLoadControlData = new System.ComponentModel.BackgroundWorker();
            this.bgwSaveNewDoc = new System.ComponentModel.BackgroundWorker();
            this.bgwUpdateDoc = new System.ComponentModel.BackgroundWorker();
            this.bgwDeleteDoc = new System.ComponentModel.BackgroundWorker();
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
            this.bgwProductBalByLocation = new System.ComponentModel.BackgroundWorker();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.panBanner = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpTopBarBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblPointOfSupply = new System.Windows.Forms.Label();
            this.lblDocIDDisplay = new System.Windows.Forms.Label();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.lblUpdatePartyGSTIN = new System.Windows.Forms.Label();
            this.lblInvoiceType = new System.Windows.Forms.Label();
            this.tmrReselectRowBarcode = new System.Windows.Forms.Timer(this.components);
            this.panButtom.SuspendLayout();
            this.tlpInfoBalance.SuspendLayout();
            this.tlpNetBal.SuspendLayout();
            this.tlpTopButtons.SuspendLayout();
            this.tlpTopInputs.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.ctxmnuTab.SuspendLayout();
            this.tbpProductDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
            this.ctxmnuProductDGV.SuspendLayout();
            this.tbpTermDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTermDetails)).BeginInit();
            this.ctxmnuTermDGV.SuspendLayout();
            this.gbRoundOff.SuspendLayout();
            this.tbpAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvfiAdditionalData)).BeginInit();
            this.ctxmnuExport.SuspendLayout();
            this.tbpDiscTax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiscountTax)).BeginInit();
            this.tbpJournal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJournalView)).BeginInit();
            this.tlpMiddle.SuspendLayout();
            this.gbInfoPanel.SuspendLayout();
            this.tlpInfoPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInfo)).BeginInit();
            this.panBanner.SuspendLayout();
            this.tlpTopBarBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButtom
            // 
            this.panButtom.Controls.Add(this.tlpInfoBalance);
            this.panButtom.Controls.Add(this.tlpNetBal);
            this.panButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtom.Location = new System.Drawing.Point(0, 394);
            this.panButtom.Name = "panButtom";
            this.panButtom.Size = new System.Drawing.Size(1008, 57);
            this.panButtom.TabIndex = 2;
            // 
            // tlpInfoBalance
            // 
            this.tlpInfoBalance.ColumnCount = 11;
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfoBalance.Controls.Add(this.lblQtyTotal, 2, 0);
            this.tlpInfoBalance.Controls.Add(this.lblTaxInclusiveExclusiveIndicator, 0, 0);
            this.tlpInfoBalance.Controls.Add(this.lblQtyTotalCaption, 1, 0);
            this.tlpInfoBalance.Controls.Add(this.lblTaxTotalAmount, 8, 0);
            this.tlpInfoBalance.Controls.Add(this.lblTaxTotal, 7, 0);
            this.tlpInfoBalance.Controls.Add(this.lblTermTotalAmount, 10, 0);
            this.tlpInfoBalance.Controls.Add(this.lblTermTotal, 9, 0);
            this.tlpInfoBalance.Controls.Add(this.lblDiscountTotalAmount, 6, 0);
            this.tlpInfoBalance.Controls.Add(this.lblDiscountTotal, 5, 0);
            this.tlpInfoBalance.Controls.Add(this.lblProdValueTotalCaption, 3, 0);
            this.tlpInfoBalance.Controls.Add(this.lblProdValueTotal, 4, 0);
            this.tlpInfoBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfoBalance.Location = new System.Drawing.Point(0, 0);
            this.tlpInfoBalance.Name = "tlpInfoBalance";
            this.tlpInfoBalance.RowCount = 1;
            this.tlpInfoBalance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfoBalance.Size = new System.Drawing.Size(1008, 26);
            this.tlpInfoBalance.TabIndex = 4;
            // 
            // lblQtyTotal
            // 
            this.lblQtyTotal.AutoSize = true;
            this.lblQtyTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotal.ForeColor = System.Drawing.Color.Olive;
            this.lblQtyTotal.Location = new System.Drawing.Point(418, 0);
            this.lblQtyTotal.MinimumSize = new System.Drawing.Size(50, 26);
            this.lblQtyTotal.Name = "lblQtyTotal";
            this.lblQtyTotal.Size = new System.Drawing.Size(50, 26);
            this.lblQtyTotal.TabIndex = 2;
            this.lblQtyTotal.Text = "0.000";
            this.lblQtyTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxInclusiveExclusiveIndicator
            // 
            this.lblTaxInclusiveExclusiveIndicator.AutoSize = true;
            this.lblTaxInclusiveExclusiveIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxInclusiveExclusiveIndicator.ForeColor = System.Drawing.Color.Teal;
            this.lblTaxInclusiveExclusiveIndicator.Location = new System.Drawing.Point(3, 0);
            this.lblTaxInclusiveExclusiveIndicator.Name = "lblTaxInclusiveExclusiveIndicator";
            this.lblTaxInclusiveExclusiveIndicator.Size = new System.Drawing.Size(350, 26);
            this.lblTaxInclusiveExclusiveIndicator.TabIndex = 0;
            this.lblTaxInclusiveExclusiveIndicator.Text = "Tax Exclusive";
            this.lblTaxInclusiveExclusiveIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tooltipForm.SetToolTip(this.lblTaxInclusiveExclusiveIndicator, "Inclusive or Exclusive Tax document indicator");
            // 
            // lblQtyTotalCaption
            // 
            this.lblQtyTotalCaption.AutoSize = true;
            this.lblQtyTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotalCaption.ForeColor = System.Drawing.Color.Olive;
            this.lblQtyTotalCaption.Location = new System.Drawing.Point(359, 0);
            this.lblQtyTotalCaption.Name = "lblQtyTotalCaption";
            this.lblQtyTotalCaption.Size = new System.Drawing.Size(53, 26);
            this.lblQtyTotalCaption.TabIndex = 1;
            this.lblQtyTotalCaption.Text = "Qty. Total";
            this.lblQtyTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxTotalAmount
            // 
            this.lblTaxTotalAmount.AutoSize = true;
            this.lblTaxTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxTotalAmount.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblTaxTotalAmount.Location = new System.Drawing.Point(802, 0);
            this.lblTaxTotalAmount.MinimumSize = new System.Drawing.Size(80, 26);
            this.lblTaxTotalAmount.Name = "lblTaxTotalAmount";
            this.lblTaxTotalAmount.Size = new System.Drawing.Size(80, 26);
            this.lblTaxTotalAmount.TabIndex = 8;
            this.lblTaxTotalAmount.Text = "0.00";
            this.lblTaxTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTaxTotalAmount.TextChanged += new System.EventHandler(this.TotalFieldTextChange_DiscountOrTax);
            // 
            // lblTaxTotal
            // 
            this.lblTaxTotal.AutoSize = true;
            this.lblTaxTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxTotal.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblTaxTotal.Location = new System.Drawing.Point(771, 0);
            this.lblTaxTotal.Name = "lblTaxTotal";
            this.lblTaxTotal.Size = new System.Drawing.Size(25, 26);
            this.lblTaxTotal.TabIndex = 7;
            this.lblTaxTotal.Text = "Tax";
            this.lblTaxTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTermTotalAmount
            // 
            this.lblTermTotalAmount.AutoSize = true;
            this.lblTermTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTermTotalAmount.ForeColor = System.Drawing.Color.Blue;
            this.lblTermTotalAmount.Location = new System.Drawing.Point(925, 0);
            this.lblTermTotalAmount.MinimumSize = new System.Drawing.Size(80, 26);
            this.lblTermTotalAmount.Name = "lblTermTotalAmount";
            this.lblTermTotalAmount.Size = new System.Drawing.Size(80, 26);
            this.lblTermTotalAmount.TabIndex = 10;
            this.lblTermTotalAmount.Text = "0.00";
            this.lblTermTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTermTotal
            // 
            this.lblTermTotal.AutoSize = true;
            this.lblTermTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTermTotal.ForeColor = System.Drawing.Color.Blue;
            this.lblTermTotal.Location = new System.Drawing.Point(888, 0);
            this.lblTermTotal.Name = "lblTermTotal";
            this.lblTermTotal.Size = new System.Drawing.Size(31, 26);
            this.lblTermTotal.TabIndex = 9;
            this.lblTermTotal.Text = "Term";
            this.lblTermTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiscountTotalAmount
            // 
            this.lblDiscountTotalAmount.AutoSize = true;
            this.lblDiscountTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDiscountTotalAmount.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.lblDiscountTotalAmount.Location = new System.Drawing.Point(685, 0);
            this.lblDiscountTotalAmount.MinimumSize = new System.Drawing.Size(80, 26);
            this.lblDiscountTotalAmount.Name = "lblDiscountTotalAmount";
            this.lblDiscountTotalAmount.Size = new System.Drawing.Size(80, 26);
            this.lblDiscountTotalAmount.TabIndex = 6;
            this.lblDiscountTotalAmount.Text = "0.00";
            this.lblDiscountTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDiscountTotalAmount.TextChanged += new System.EventHandler(this.TotalFieldTextChange_DiscountOrTax);
            // 
            // lblDiscountTotal
            // 
            this.lblDiscountTotal.AutoSize = true;
            this.lblDiscountTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDiscountTotal.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.lblDiscountTotal.Location = new System.Drawing.Point(648, 0);
            this.lblDiscountTotal.Name = "lblDiscountTotal";
            this.lblDiscountTotal.Size = new System.Drawing.Size(31, 26);
            this.lblDiscountTotal.TabIndex = 5;
            this.lblDiscountTotal.Text = "Disc.";
            this.lblDiscountTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProdValueTotalCaption
            // 
            this.lblProdValueTotalCaption.AutoSize = true;
            this.lblProdValueTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdValueTotalCaption.ForeColor = System.Drawing.Color.Purple;
            this.lblProdValueTotalCaption.Location = new System.Drawing.Point(474, 0);
            this.lblProdValueTotalCaption.Name = "lblProdValueTotalCaption";
            this.lblProdValueTotalCaption.Size = new System.Drawing.Size(62, 26);
            this.lblProdValueTotalCaption.TabIndex = 3;
            this.lblProdValueTotalCaption.Text = "Prod. Value";
            this.lblProdValueTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProdValueTotal
            // 
            this.lblProdValueTotal.AutoSize = true;
            this.lblProdValueTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdValueTotal.ForeColor = System.Drawing.Color.Purple;
            this.lblProdValueTotal.Location = new System.Drawing.Point(542, 0);
            this.lblProdValueTotal.MinimumSize = new System.Drawing.Size(100, 26);
            this.lblProdValueTotal.Name = "lblProdValueTotal";
            this.lblProdValueTotal.Size = new System.Drawing.Size(100, 26);
            this.lblProdValueTotal.TabIndex = 4;
            this.lblProdValueTotal.Text = "0.00";
            this.lblProdValueTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProdValueTotal.TextChanged += new System.EventHandler(this.TotalFieldTextChange_DiscountOrTax);
            // 
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 6;
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 5, 0);
            this.tlpNetBal.Controls.Add(this.lblNetBalanceAmount, 3, 0);
            this.tlpNetBal.Controls.Add(this.lblDocUID, 1, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 4, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.lblNetBalance, 2, 0);
            this.tlpNetBal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpNetBal.Location = new System.Drawing.Point(0, 26);
            this.tlpNetBal.Name = "tlpNetBal";
            this.tlpNetBal.RowCount = 1;
            this.tlpNetBal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNetBal.Size = new System.Drawing.Size(1008, 31);
            this.tlpNetBal.TabIndex = 5;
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
            this.cmdSavePrint.TabIndex = 6;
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
            this.lblDocUID.TabIndex = 1;
            this.lblDocUID.Text = "User";
            this.lblDocUID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNetBalance
            // 
            this.lblNetBalance.AutoSize = true;
            this.lblNetBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetBalance.Location = new System.Drawing.Point(91, 0);
            this.lblNetBalance.Name = "lblNetBalance";
            this.lblNetBalance.Size = new System.Drawing.Size(552, 31);
            this.lblNetBalance.TabIndex = 3;
            this.lblNetBalance.Text = "Net Balance";
            this.lblNetBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNetBalanceAmount
            // 
            this.lblNetBalanceAmount.AutoSize = true;
            this.lblNetBalanceAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNetBalanceAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetBalanceAmount.Location = new System.Drawing.Point(649, 0);
            this.lblNetBalanceAmount.MinimumSize = new System.Drawing.Size(161, 31);
            this.lblNetBalanceAmount.Name = "lblNetBalanceAmount";
            this.lblNetBalanceAmount.Size = new System.Drawing.Size(161, 31);
            this.lblNetBalanceAmount.TabIndex = 4;
            this.lblNetBalanceAmount.Text = "0.00";
            this.lblNetBalanceAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdSave
            // 
            this.cmdSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSave.Enabled = false;
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(816, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 5;
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSave, "Save the current document [F10 or Ctrl+S]");
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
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
            this.tooltipForm.SetToolTip(this.chkConfirmation, "If checked alert dialog is displayed");
            this.chkConfirmation.UseVisualStyleBackColor = true;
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
            this.tlpTopButtons.Size = new System.Drawing.Size(1008, 32);
            this.tlpTopButtons.TabIndex = 1;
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
            this.cmdCancel.Location = new System.Drawing.Point(955, 3);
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
            this.lblTopInfo.Size = new System.Drawing.Size(409, 33);
            this.lblTopInfo.TabIndex = 8;
            this.lblTopInfo.Text = "Sale Return Doc - Read";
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
            this.cmdEdit.Location = new System.Drawing.Point(813, 3);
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
            this.cmdAdd.Location = new System.Drawing.Point(742, 3);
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
            this.tlpTopInputs.ColumnCount = 10;
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.txtDocNo, 1, 0);
            this.tlpTopInputs.Controls.Add(this.lblDocDate, 2, 0);
            this.tlpTopInputs.Controls.Add(this.txtRefNo, 5, 0);
            this.tlpTopInputs.Controls.Add(this.lblRefNo, 4, 0);
            this.tlpTopInputs.Controls.Add(this.vcmbRefDoc, 7, 0);
            this.tlpTopInputs.Controls.Add(this.txtTaxFormType, 7, 1);
            this.tlpTopInputs.Controls.Add(this.lblTaxFormType, 6, 1);
            this.tlpTopInputs.Controls.Add(this.lblOrder, 8, 1);
            this.tlpTopInputs.Controls.Add(this.lblRefDoc, 6, 0);
            this.tlpTopInputs.Controls.Add(this.rcmbPartyTag, 5, 1);
            this.tlpTopInputs.Controls.Add(this.cmbAgent, 5, 2);
            this.tlpTopInputs.Controls.Add(this.lblAgent, 4, 2);
            this.tlpTopInputs.Controls.Add(this.rcmbPartyLedger, 1, 1);
            this.tlpTopInputs.Controls.Add(this.dtpDocDate, 3, 0);
            this.tlpTopInputs.Controls.Add(this.rcmbDocumentLedger, 9, 0);
            this.tlpTopInputs.Controls.Add(this.lblLocation, 0, 2);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 6, 2);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 7, 2);
            this.tlpTopInputs.Controls.Add(this.lblPartyLedger, 0, 1);
            this.tlpTopInputs.Controls.Add(this.cmbLocation, 1, 2);
            this.tlpTopInputs.Controls.Add(this.lblPartyTag, 4, 1);
            this.tlpTopInputs.Controls.Add(this.lblDocLedger, 8, 0);
            this.tlpTopInputs.Controls.Add(this.chkJobProcessBilled, 9, 1);
            this.tlpTopInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTopInputs.Enabled = false;
            this.tlpTopInputs.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tlpTopInputs.Location = new System.Drawing.Point(0, 70);
            this.tlpTopInputs.Name = "tlpTopInputs";
            this.tlpTopInputs.RowCount = 3;
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInputs.Size = new System.Drawing.Size(1008, 82);
            this.tlpTopInputs.TabIndex = 0;
            // 
            // lblDocNo
            // 
            this.lblDocNo.AutoSize = true;
            this.lblDocNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocNo.Location = new System.Drawing.Point(3, 0);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new System.Drawing.Size(67, 28);
            this.lblDocNo.TabIndex = 0;
            this.lblDocNo.Text = "Doc. &No.";
            this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDocNo
            // 
            this.txtDocNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDocNo.Location = new System.Drawing.Point(76, 3);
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
            this.lblDocDate.Location = new System.Drawing.Point(177, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(42, 28);
            this.lblDocDate.TabIndex = 2;
            this.lblDocDate.Text = "Da&te";
            this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRefNo
            // 
            this.txtRefNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRefNo.Location = new System.Drawing.Point(387, 3);
            this.txtRefNo.MaxLength = 30;
            this.txtRefNo.MinimumSize = new System.Drawing.Size(90, 20);
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(200, 20);
            this.txtRefNo.TabIndex = 5;
            this.txtRefNo.TrimTextOnLeave = true;
            this.txtRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRefNo.Location = new System.Drawing.Point(328, 0);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(53, 28);
            this.lblRefNo.TabIndex = 4;
            this.lblRefNo.Text = "Ref. No.";
            this.lblRefNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tooltipForm.SetToolTip(this.lblRefNo, "Reference Number");
            // 
            // vcmbRefDoc
            // 
            this.vcmbRefDoc.AutoLayoutPersistChange = true;
            this.vcmbRefDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbRefDoc.LabelText = "0";
            this.vcmbRefDoc.Location = new System.Drawing.Point(656, 3);
            this.vcmbRefDoc.Name = "vcmbRefDoc";
            this.vcmbRefDoc.Size = new System.Drawing.Size(135, 22);
            this.vcmbRefDoc.TabIndex = 7;
            this.vcmbRefDoc.TextBoxText = "Not Applicable";
            this.vcmbRefDoc.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbRefDoc_RowSelected);
            this.vcmbRefDoc.RefreshButtonClick += new System.EventHandler(this.vcmbRefDoc_RefreshButtonClick);
            this.vcmbRefDoc.Enter += new System.EventHandler(this.vcmbRefDoc_Enter);
            this.vcmbRefDoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vcmbRefDoc_KeyDown);
            // 
            // txtTaxFormType
            // 
            this.txtTaxFormType.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTaxFormType.Location = new System.Drawing.Point(656, 31);
            this.txtTaxFormType.MaxLength = 10;
            this.txtTaxFormType.Name = "txtTaxFormType";
            this.txtTaxFormType.Size = new System.Drawing.Size(30, 20);
            this.txtTaxFormType.TabIndex = 13;
            this.txtTaxFormType.TrimTextOnLeave = true;
            this.txtTaxFormType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblTaxFormType
            // 
            this.lblTaxFormType.AutoSize = true;
            this.lblTaxFormType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxFormType.Location = new System.Drawing.Point(593, 28);
            this.lblTaxFormType.Name = "lblTaxFormType";
            this.lblTaxFormType.Size = new System.Drawing.Size(57, 28);
            this.lblTaxFormType.TabIndex = 14;
            this.lblTaxFormType.Text = "For&m Type";
            this.lblTaxFormType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOrder
            // 
            this.lblOrder.AutoSize = true;
            this.lblOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrder.Location = new System.Drawing.Point(797, 28);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(66, 28);
            this.lblOrder.TabIndex = 15;
            this.lblOrder.Text = "&Order";
            this.lblOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblOrder.Visible = false;
            // 
            // lblRefDoc
            // 
            this.lblRefDoc.AutoSize = true;
            this.lblRefDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRefDoc.Location = new System.Drawing.Point(593, 0);
            this.lblRefDoc.Name = "lblRefDoc";
            this.lblRefDoc.Size = new System.Drawing.Size(57, 28);
            this.lblRefDoc.TabIndex = 6;
            this.lblRefDoc.Text = "&Ref. Doc.";
            this.lblRefDoc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tooltipForm.SetToolTip(this.lblRefDoc, "Select Sale Document to Adjust Bill");
            // 
            // rcmbPartyTag
            // 
            this.rcmbPartyTag.AutoLayoutPersistChange = true;
            this.rcmbPartyTag.AutoSearchEnabled = true;
            this.rcmbPartyTag.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbPartyTag.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbPartyTag.DefaultInvisibleColumns")));
            this.rcmbPartyTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbPartyTag.Field1WidthSize = 65F;
            this.rcmbPartyTag.Field2WidthSize = 45F;
            this.rcmbPartyTag.Field3WidthSize = 0F;
            this.rcmbPartyTag.Field3WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            this.rcmbPartyTag.Location = new System.Drawing.Point(387, 31);
            this.rcmbPartyTag.Name = "rcmbPartyTag";
            this.rcmbPartyTag.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbPartyTag.ShowDetailsButton = false;
            this.rcmbPartyTag.ShowInsertButton = false;
            this.rcmbPartyTag.Size = new System.Drawing.Size(200, 22);
            this.rcmbPartyTag.TabIndex = 13;
            this.rcmbPartyTag.Tag = "0";
            this.rcmbPartyTag.TagObject = null;
            this.rcmbPartyTag.Text1 = "*Not Applicable";
            this.rcmbPartyTag.Text2 = "N/A";
            this.rcmbPartyTag.Text3 = "0";
            this.rcmbPartyTag.TotalFieldsVisible = 2;
            this.rcmbPartyTag.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbPartyTag_RComboBoxOptionsButtonClick);
            this.rcmbPartyTag.RComboBoxListSelected += new System.EventHandler(this.rcmbPartyTag_RComboBoxListSelected);
            this.rcmbPartyTag.Enter += new System.EventHandler(this.rcmbPartyTag_Enter);
            this.rcmbPartyTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbPartyTag_KeyDown);
            // 
            // cmbAgent
            // 
            this.cmbAgent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbAgent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgent.FormattingEnabled = true;
            this.cmbAgent.Location = new System.Drawing.Point(387, 59);
            this.cmbAgent.Name = "cmbAgent";
            this.cmbAgent.Size = new System.Drawing.Size(200, 21);
            this.cmbAgent.TabIndex = 20;
            this.cmbAgent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            this.cmbAgent.Leave += new System.EventHandler(this.cmbAgent_Leave);
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAgent.Location = new System.Drawing.Point(328, 56);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(53, 27);
            this.lblAgent.TabIndex = 19;
            this.lblAgent.Text = "Agent";
            this.lblAgent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAgent.UseMnemonic = false;
            // 
            // rcmbPartyLedger
            // 
            this.rcmbPartyLedger.AutoLayoutPersistChange = true;
            this.rcmbPartyLedger.AutoSearchEnabled = true;
            this.rcmbPartyLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tlpTopInputs.SetColumnSpan(this.rcmbPartyLedger, 3);
            this.rcmbPartyLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbPartyLedger.DefaultInvisibleColumns")));
            this.rcmbPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbPartyLedger.Field1WidthSize = 65F;
            this.rcmbPartyLedger.Field2WidthSize = 45F;
            this.rcmbPartyLedger.Field3WidthSize = 0F;
            this.rcmbPartyLedger.Field3WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            this.rcmbPartyLedger.InsertButtonText = "New Party [F11]";
            this.rcmbPartyLedger.Location = new System.Drawing.Point(76, 31);
            this.rcmbPartyLedger.Name = "rcmbPartyLedger";
            this.rcmbPartyLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbPartyLedger.ShowDetailsButton = false;
            this.rcmbPartyLedger.Size = new System.Drawing.Size(246, 22);
            this.rcmbPartyLedger.TabIndex = 11;
            this.rcmbPartyLedger.Tag = "0";
            this.rcmbPartyLedger.TagObject = null;
            this.rcmbPartyLedger.Text1 = "A/C";
            this.rcmbPartyLedger.Text2 = "0.00";
            this.rcmbPartyLedger.Text3 = "0";
            this.rcmbPartyLedger.TotalFieldsVisible = 2;
            this.rcmbPartyLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbPartyLedger_RComboBoxInsertButtonClick);
            this.rcmbPartyLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbPartyLedger_RComboBoxOptionsButtonClick);
            this.rcmbPartyLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbPartyLedger_RComboBoxListSelected);
            this.rcmbPartyLedger.RComboBoxFilterOptionClicked += new System.EventHandler<WELMERIO.Controls.Custom.FilterOption>(this.rcmbPartyLedger_RComboBoxFilterOptionClicked);
            this.rcmbPartyLedger.Enter += new System.EventHandler(this.rcmbPartyLedger_Enter);
            this.rcmbPartyLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbPartyLedger_KeyDown);
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.Location = new System.Drawing.Point(225, 3);
            this.dtpDocDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpDocDate.Name = "dtpDocDate";
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new System.Drawing.Size(97, 20);
            this.dtpDocDate.TabIndex = 3;
            this.dtpDocDate.ValueChanged += new System.EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // rcmbDocumentLedger
            // 
            this.rcmbDocumentLedger.AutoLayoutPersistChange = true;
            this.rcmbDocumentLedger.AutoSearchEnabled = true;
            this.rcmbDocumentLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbDocumentLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbDocumentLedger.DefaultInvisibleColumns")));
            this.rcmbDocumentLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbDocumentLedger.Field1WidthSize = 65F;
            this.rcmbDocumentLedger.Field2WidthSize = 45F;
            this.rcmbDocumentLedger.Field3WidthSize = 0F;
            this.rcmbDocumentLedger.Field3WidthSizeType = System.Windows.Forms.SizeType.Absolute;
            this.rcmbDocumentLedger.Location = new System.Drawing.Point(869, 3);
            this.rcmbDocumentLedger.Name = "rcmbDocumentLedger";
            this.rcmbDocumentLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbDocumentLedger.ShowDetailsButton = false;
            this.rcmbDocumentLedger.Size = new System.Drawing.Size(136, 22);
            this.rcmbDocumentLedger.TabIndex = 9;
            this.rcmbDocumentLedger.Tag = "0";
            this.rcmbDocumentLedger.TagObject = null;
            this.rcmbDocumentLedger.Text1 = "A/C";
            this.rcmbDocumentLedger.Text2 = "0.00";
            this.rcmbDocumentLedger.Text3 = "0";
            this.rcmbDocumentLedger.TotalFieldsVisible = 2;
            this.rcmbDocumentLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbDocumentLedger_RComboBoxInsertButtonClick);
            this.rcmbDocumentLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbDocumentLedger_RComboBoxOptionsButtonClick);
            this.rcmbDocumentLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbDocumentLedger_RComboBoxListSelected);
            this.rcmbDocumentLedger.Enter += new System.EventHandler(this.rcmbDocumentLedger_Enter);
            this.rcmbDocumentLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbDocumentLedger_KeyDown);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(3, 56);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(67, 27);
            this.lblLocation.TabIndex = 17;
            this.lblLocation.Text = "Location";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLocation.UseMnemonic = false;
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRemarks.Location = new System.Drawing.Point(593, 56);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(57, 27);
            this.lblRemarks.TabIndex = 21;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 3);
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.Location = new System.Drawing.Point(656, 59);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(349, 20);
            this.txtRemarks.TabIndex = 22;
            this.txtRemarks.TrimTextOnLeave = true;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // lblPartyLedger
            // 
            this.lblPartyLedger.AutoSize = true;
            this.lblPartyLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartyLedger.Location = new System.Drawing.Point(3, 28);
            this.lblPartyLedger.Name = "lblPartyLedger";
            this.lblPartyLedger.Size = new System.Drawing.Size(67, 28);
            this.lblPartyLedger.TabIndex = 10;
            this.lblPartyLedger.Text = "Party &Ledger";
            this.lblPartyLedger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLocation
            // 
            this.tlpTopInputs.SetColumnSpan(this.cmbLocation, 3);
            this.cmbLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.Location = new System.Drawing.Point(76, 59);
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.Size = new System.Drawing.Size(246, 21);
            this.cmbLocation.TabIndex = 18;
            this.cmbLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            this.cmbLocation.Leave += new System.EventHandler(this.cmbLocation_Leave);
            // 
            // lblPartyTag
            // 
            this.lblPartyTag.AutoSize = true;
            this.lblPartyTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPartyTag.Location = new System.Drawing.Point(328, 28);
            this.lblPartyTag.Name = "lblPartyTag";
            this.lblPartyTag.Size = new System.Drawing.Size(53, 28);
            this.lblPartyTag.TabIndex = 12;
            this.lblPartyTag.Text = "Party Tag";
            this.lblPartyTag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPartyTag.UseMnemonic = false;
            // 
            // lblDocLedger
            // 
            this.lblDocLedger.AutoSize = true;
            this.lblDocLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDocLedger.Location = new System.Drawing.Point(797, 0);
            this.lblDocLedger.Name = "lblDocLedger";
            this.lblDocLedger.Size = new System.Drawing.Size(66, 28);
            this.lblDocLedger.TabIndex = 8;
            this.lblDocLedger.Text = "Do&c. Ledger";
            this.lblDocLedger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkJobProcessBilled
            // 
            this.chkJobProcessBilled.AutoSize = true;
            this.chkJobProcessBilled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkJobProcessBilled.Location = new System.Drawing.Point(869, 31);
            this.chkJobProcessBilled.Name = "chkJobProcessBilled";
            this.chkJobProcessBilled.Size = new System.Drawing.Size(136, 22);
            this.chkJobProcessBilled.TabIndex = 16;
            this.chkJobProcessBilled.Text = "P00000 / J00000 is billed";
            this.chkJobProcessBilled.UseVisualStyleBackColor = true;
            this.chkJobProcessBilled.Visible = false;
            this.chkJobProcessBilled.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // tabControl
            // 
            this.tabControl.ContextMenuStrip = this.ctxmnuTab;
            this.tabControl.Controls.Add(this.tbpProductDetails);
            this.tabControl.Controls.Add(this.tbpTermDetails);
            this.tabControl.Controls.Add(this.tbpAdditional);
            this.tabControl.Controls.Add(this.tbpDiscTax);
            this.tabControl.Controls.Add(this.tbpJournal);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Enabled = false;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(756, 246);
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
            this.tbpProductDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbpProductDetails.Location = new System.Drawing.Point(4, 22);
            this.tbpProductDetails.Name = "tbpProductDetails";
            this.tbpProductDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tbpProductDetails.Size = new System.Drawing.Size(748, 220);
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
            this.rcmbProducts.Size = new System.Drawing.Size(198, 20);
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
            this.colLocation,
            this.colBarcodeSearch,
            this.colProduct,
            this.colHSN,
            this.colMRP,
            this.colQty,
            this.colUnitQty,
            this.colQtyAdj,
            this.colUnitAdj,
            this.colRate,
            this.colProductValue,
            this.colCashDiscPercent,
            this.colCashDiscAmount,
            this.colDiscountAmount,
            this.colTaxable,
            this.colTax,
            this.colNetAmt,
            this.colDescription,
            this.colAgent,
            this.colDocLedger});
            this.dgvProducts.ContextMenuStrip = this.ctxmnuProductDGV;
            this.dgvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProducts.Location = new System.Drawing.Point(3, 3);
            this.dgvProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProducts.Size = new System.Drawing.Size(742, 214);
            this.dgvProducts.TabIndex = 0;
            this.dgvProducts.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvProducts_CellBeginEdit);
            this.dgvProducts.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEndEdit);
            this.dgvProducts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEnter);
            this.dgvProducts.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DGV_MyItemComboIssueResolve_CellValidating);
            this.dgvProducts.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellValueChanged);
            this.dgvProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
            this.dgvProducts.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_RowEnter);
            this.dgvProducts.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvProducts_RowsAdded);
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
            // colLocation
            // 
            this.colLocation.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colLocation.HeaderText = "Location";
            this.colLocation.MinimumWidth = 20;
            this.colLocation.Name = "colLocation";
            this.colLocation.ToolTipText = "Store or Godown Location";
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
            this.colProduct.ToolTipText = "Saleable Products";
            this.colProduct.Width = 200;
            // 
            // colHSN
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.colHSN.DefaultCellStyle = dataGridViewCellStyle3;
            this.colHSN.HeaderText = "HSN/SAC";
            this.colHSN.MinimumWidth = 50;
            this.colHSN.Name = "colHSN";
            this.colHSN.ReadOnly = true;
            this.colHSN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colHSN.ToolTipText = "Product HSN or Service SAC";
            this.colHSN.Width = 60;
            // 
            // colMRP
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Format = "0.00";
            this.colMRP.DefaultCellStyle = dataGridViewCellStyle4;
            this.colMRP.HeaderText = "MRP";
            this.colMRP.MaxInputLength = 15;
            this.colMRP.MinimumWidth = 45;
            this.colMRP.Name = "colMRP";
            this.colMRP.ReadOnly = true;
            this.colMRP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMRP.ToolTipText = "Product MRP";
            this.colMRP.Width = 60;
            // 
            // colQty
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle5;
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
            // colQtyAdj
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQtyAdj.DefaultCellStyle = dataGridViewCellStyle6;
            this.colQtyAdj.HeaderText = "Adjust";
            this.colQtyAdj.MaxInputLength = 15;
            this.colQtyAdj.MinimumWidth = 45;
            this.colQtyAdj.Name = "colQtyAdj";
            this.colQtyAdj.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQtyAdj.ToolTipText = "Adjustment Quantity";
            this.colQtyAdj.Width = 60;
            // 
            // colUnitAdj
            // 
            this.colUnitAdj.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnitAdj.HeaderText = "Unit";
            this.colUnitAdj.MinimumWidth = 30;
            this.colUnitAdj.Name = "colUnitAdj";
            this.colUnitAdj.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colUnitAdj.ToolTipText = "Unit for Adjustment";
            this.colUnitAdj.Width = 60;
            // 
            // colRate
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.00";
            this.colRate.DefaultCellStyle = dataGridViewCellStyle7;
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
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "0.00";
            this.colProductValue.DefaultCellStyle = dataGridViewCellStyle8;
            this.colProductValue.HeaderText = "Prod.-Val";
            this.colProductValue.MaxInputLength = 20;
            this.colProductValue.MinimumWidth = 45;
            this.colProductValue.Name = "colProductValue";
            this.colProductValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colProductValue.ToolTipText = "Product Value";
            this.colProductValue.Width = 70;
            // 
            // colCashDiscPercent
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "0.00";
            this.colCashDiscPercent.DefaultCellStyle = dataGridViewCellStyle9;
            this.colCashDiscPercent.HeaderText = "CDisc%";
            this.colCashDiscPercent.MaxInputLength = 15;
            this.colCashDiscPercent.MinimumWidth = 45;
            this.colCashDiscPercent.Name = "colCashDiscPercent";
            this.colCashDiscPercent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCashDiscPercent.ToolTipText = "Cash Discount Percent";
            this.colCashDiscPercent.Width = 70;
            // 
            // colCashDiscAmount
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "0.00";
            this.colCashDiscAmount.DefaultCellStyle = dataGridViewCellStyle10;
            this.colCashDiscAmount.HeaderText = "CD-Amt.";
            this.colCashDiscAmount.MaxInputLength = 15;
            this.colCashDiscAmount.MinimumWidth = 45;
            this.colCashDiscAmount.Name = "colCashDiscAmount";
            this.colCashDiscAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCashDiscAmount.ToolTipText = "Cash Discount Amount";
            this.colCashDiscAmount.Width = 70;
            // 
            // colDiscountAmount
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle11.Format = "0.00";
            this.colDiscountAmount.DefaultCellStyle = dataGridViewCellStyle11;
            this.colDiscountAmount.HeaderText = "Discount";
            this.colDiscountAmount.MaxInputLength = 20;
            this.colDiscountAmount.MinimumWidth = 45;
            this.colDiscountAmount.Name = "colDiscountAmount";
            this.colDiscountAmount.ReadOnly = true;
            this.colDiscountAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDiscountAmount.ToolTipText = "Discount Allowed Amount";
            this.colDiscountAmount.Width = 70;
            // 
            // colTaxable
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Format = "0.00";
            this.colTaxable.DefaultCellStyle = dataGridViewCellStyle12;
            this.colTaxable.HeaderText = "Taxable";
            this.colTaxable.MaxInputLength = 20;
            this.colTaxable.MinimumWidth = 45;
            this.colTaxable.Name = "colTaxable";
            this.colTaxable.ReadOnly = true;
            this.colTaxable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTaxable.ToolTipText = "Taxable Amount";
            this.colTaxable.Width = 70;
            // 
            // colTax
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.SaddleBrown;
            dataGridViewCellStyle13.Format = "0.00";
            this.colTax.DefaultCellStyle = dataGridViewCellStyle13;
            this.colTax.HeaderText = "Tax";
            this.colTax.MaxInputLength = 20;
            this.colTax.MinimumWidth = 45;
            this.colTax.Name = "colTax";
            this.colTax.ReadOnly = true;
            this.colTax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTax.ToolTipText = "Tax Amount";
            this.colTax.Width = 60;
            // 
            // colNetAmt
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Format = "0.00";
            this.colNetAmt.DefaultCellStyle = dataGridViewCellStyle14;
            this.colNetAmt.HeaderText = "Net";
            this.colNetAmt.MaxInputLength = 20;
            this.colNetAmt.MinimumWidth = 60;
            this.colNetAmt.Name = "colNetAmt";
            this.colNetAmt.ReadOnly = true;
            this.colNetAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNetAmt.ToolTipText = "Net Amount";
            this.colNetAmt.Width = 70;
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
            // colAgent
            // 
            this.colAgent.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colAgent.HeaderText = "Agent";
            this.colAgent.MinimumWidth = 20;
            this.colAgent.Name = "colAgent";
            this.colAgent.ToolTipText = "Product Level Agent";
            // 
            // colDocLedger
            // 
            this.colDocLedger.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colDocLedger.HeaderText = "Doc-Ledger";
            this.colDocLedger.MinimumWidth = 20;
            this.colDocLedger.Name = "colDocLedger";
            this.colDocLedger.ToolTipText = "Product Level Document Ledger";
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
            // tbpTermDetails
            // 
            this.tbpTermDetails.Controls.Add(this.rcmbTDLedger);
            this.tbpTermDetails.Controls.Add(this.dgvTermDetails);
            this.tbpTermDetails.Controls.Add(this.gbRoundOff);
            this.tbpTermDetails.Location = new System.Drawing.Point(4, 22);
            this.tbpTermDetails.Name = "tbpTermDetails";
            this.tbpTermDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tbpTermDetails.Size = new System.Drawing.Size(748, 220);
            this.tbpTermDetails.TabIndex = 1;
            this.tbpTermDetails.Text = "Term Details [F8]";
            this.tbpTermDetails.ToolTipText = "Term Ledger on Overall Document";
            // 
            // rcmbTDLedger
            // 
            this.rcmbTDLedger.AutoLayoutPersistChange = true;
            this.rcmbTDLedger.AutoSearchEnabled = true;
            this.rcmbTDLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbTDLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbTDLedger.DefaultInvisibleColumns")));
            this.rcmbTDLedger.DetailButtonText = "New Ledger [F10]";
            this.rcmbTDLedger.InsertButtonText = "New Party [F11]";
            this.rcmbTDLedger.Location = new System.Drawing.Point(55, 45);
            this.rcmbTDLedger.Name = "rcmbTDLedger";
            this.rcmbTDLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbTDLedger.Size = new System.Drawing.Size(200, 21);
            this.rcmbTDLedger.TabIndex = 1;
            this.rcmbTDLedger.TagObject = null;
            this.rcmbTDLedger.TotalFieldsVisible = 1;
            this.rcmbTDLedger.Visible = false;
            this.rcmbTDLedger.RComboBoxDetailsButtonClick += new System.EventHandler(this.rcmbTDLedger_RComboBoxDetailsButtonClick);
            this.rcmbTDLedger.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbTDLedger_RComboBoxInsertButtonClick);
            this.rcmbTDLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbTDLedger_RComboBoxOptionsButtonClick);
            this.rcmbTDLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbTDLedger_RComboBoxListSelected);
            this.rcmbTDLedger.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbTDLedger_RComboBoxListClosedUnselected);
            // 
            // dgvTermDetails
            // 
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvTermDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvTermDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTDSL,
            this.colTDSign,
            this.colTDPercent,
            this.colTDAmt,
            this.colTDLedger,
            this.colTDDesc});
            this.dgvTermDetails.ContextMenuStrip = this.ctxmnuTermDGV;
            this.dgvTermDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTermDetails.Location = new System.Drawing.Point(3, 3);
            this.dgvTermDetails.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvTermDetails.Name = "dgvTermDetails";
            this.dgvTermDetails.RowHeadersVisible = false;
            this.dgvTermDetails.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvTermDetails.Size = new System.Drawing.Size(742, 169);
            this.dgvTermDetails.TabIndex = 0;
            this.dgvTermDetails.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTermDetails_CellEndEdit);
            this.dgvTermDetails.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTermDetails_CellEnter);
            this.dgvTermDetails.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTermDetails_CellValueChanged);
            this.dgvTermDetails.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
            this.dgvTermDetails.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvTermDetails_RowsAdded);
            this.dgvTermDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvTermDetails_KeyDown);
            // 
            // colTDSL
            // 
            this.colTDSL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
            this.colTDSL.DefaultCellStyle = dataGridViewCellStyle16;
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
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.NullValue = "+ Dr";
            this.colTDSign.DefaultCellStyle = dataGridViewCellStyle17;
            this.colTDSign.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colTDSign.HeaderText = "Sign";
            this.colTDSign.Items.AddRange(new object[] {
            "+ Dr",
            "- Cr"});
            this.colTDSign.MinimumWidth = 55;
            this.colTDSign.Name = "colTDSign";
            this.colTDSign.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTDSign.ToolTipText = "+ Debit / - Credit";
            this.colTDSign.Width = 55;
            // 
            // colTDPercent
            // 
            this.colTDPercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.DarkRed;
            this.colTDPercent.DefaultCellStyle = dataGridViewCellStyle18;
            this.colTDPercent.HeaderText = "Percent %";
            this.colTDPercent.MaxInputLength = 15;
            this.colTDPercent.MinimumWidth = 60;
            this.colTDPercent.Name = "colTDPercent";
            this.colTDPercent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTDPercent.Width = 60;
            // 
            // colTDAmt
            // 
            this.colTDAmt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.DarkRed;
            this.colTDAmt.DefaultCellStyle = dataGridViewCellStyle19;
            this.colTDAmt.HeaderText = "Amount";
            this.colTDAmt.MaxInputLength = 15;
            this.colTDAmt.MinimumWidth = 60;
            this.colTDAmt.Name = "colTDAmt";
            this.colTDAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTDAmt.Width = 60;
            // 
            // colTDLedger
            // 
            this.colTDLedger.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTDLedger.FillWeight = 35F;
            this.colTDLedger.HeaderText = "Ledger";
            this.colTDLedger.MinimumWidth = 180;
            this.colTDLedger.Name = "colTDLedger";
            this.colTDLedger.ReadOnly = true;
            this.colTDLedger.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colTDDesc
            // 
            this.colTDDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTDDesc.FillWeight = 65F;
            this.colTDDesc.HeaderText = "Description";
            this.colTDDesc.MaxInputLength = 255;
            this.colTDDesc.MinimumWidth = 30;
            this.colTDDesc.Name = "colTDDesc";
            this.colTDDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ctxmnuTermDGV
            // 
            this.ctxmnuTermDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTermDGVInsertRow,
            this.tsmiTermDGVDelRow,
            this.tsmiTermDGVSep1,
            this.tsmiTermDGVExport});
            this.ctxmnuTermDGV.Name = "contextMenuDGV";
            this.ctxmnuTermDGV.Size = new System.Drawing.Size(134, 76);
            this.ctxmnuTermDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuTermDGV_Opening);
            // 
            // tsmiTermDGVInsertRow
            // 
            this.tsmiTermDGVInsertRow.Name = "tsmiTermDGVInsertRow";
            this.tsmiTermDGVInsertRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiTermDGVInsertRow.Text = "Insert Row";
            this.tsmiTermDGVInsertRow.Click += new System.EventHandler(this.tsmiTermDGVInsertRow_Click);
            // 
            // tsmiTermDGVDelRow
            // 
            this.tsmiTermDGVDelRow.Name = "tsmiTermDGVDelRow";
            this.tsmiTermDGVDelRow.Size = new System.Drawing.Size(133, 22);
            this.tsmiTermDGVDelRow.Text = "Delete Row";
            this.tsmiTermDGVDelRow.Click += new System.EventHandler(this.tsmiTermDGVDelRow_Click);
            // 
            // tsmiTermDGVSep1
            // 
            this.tsmiTermDGVSep1.Name = "tsmiTermDGVSep1";
            this.tsmiTermDGVSep1.Size = new System.Drawing.Size(130, 6);
            // 
            // tsmiTermDGVExport
            // 
            this.tsmiTermDGVExport.Name = "tsmiTermDGVExport";
            this.tsmiTermDGVExport.Size = new System.Drawing.Size(133, 22);
            this.tsmiTermDGVExport.Text = "Export";
            this.tsmiTermDGVExport.Click += new System.EventHandler(this.tsmiTermDGVExport_Click);
            // 
            // gbRoundOff
            // 
            this.gbRoundOff.Controls.Add(this.lblRoundOffLedger);
            this.gbRoundOff.Controls.Add(this.lblRoundOffLedgerCaption);
            this.gbRoundOff.Controls.Add(this.numRoundOffAmount);
            this.gbRoundOff.Controls.Add(this.lblRoundOffAmount);
            this.gbRoundOff.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbRoundOff.Location = new System.Drawing.Point(3, 172);
            this.gbRoundOff.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.gbRoundOff.Name = "gbRoundOff";
            this.gbRoundOff.Padding = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.gbRoundOff.Size = new System.Drawing.Size(742, 45);
            this.gbRoundOff.TabIndex = 1;
            this.gbRoundOff.TabStop = false;
            this.gbRoundOff.Text = "Auto Round Off";
            this.gbRoundOff.Visible = false;
            // 
            // lblRoundOffLedger
            // 
            this.lblRoundOffLedger.AutoEllipsis = true;
            this.lblRoundOffLedger.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRoundOffLedger.Location = new System.Drawing.Point(212, 16);
            this.lblRoundOffLedger.Name = "lblRoundOffLedger";
            this.lblRoundOffLedger.Size = new System.Drawing.Size(223, 20);
            this.lblRoundOffLedger.TabIndex = 3;
            this.lblRoundOffLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRoundOffLedgerCaption
            // 
            this.lblRoundOffLedgerCaption.AutoSize = true;
            this.lblRoundOffLedgerCaption.Location = new System.Drawing.Point(166, 20);
            this.lblRoundOffLedgerCaption.Name = "lblRoundOffLedgerCaption";
            this.lblRoundOffLedgerCaption.Size = new System.Drawing.Size(40, 13);
            this.lblRoundOffLedgerCaption.TabIndex = 2;
            this.lblRoundOffLedgerCaption.Text = "Ledger";
            // 
            // numRoundOffAmount
            // 
            this.numRoundOffAmount.AllowNegativeValue = true;
            this.numRoundOffAmount.DefaultDecimalPlace = 2;
            this.numRoundOffAmount.DefaultValueOnLeaveEmpty = "0.00";
            this.numRoundOffAmount.Location = new System.Drawing.Point(56, 16);
            this.numRoundOffAmount.MaxLength = 10;
            this.numRoundOffAmount.Name = "numRoundOffAmount";
            this.numRoundOffAmount.ReadOnly = true;
            this.numRoundOffAmount.Size = new System.Drawing.Size(104, 20);
            this.numRoundOffAmount.TabIndex = 1;
            this.numRoundOffAmount.Text = "0.00";
            this.numRoundOffAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRoundOffAmount
            // 
            this.lblRoundOffAmount.AutoSize = true;
            this.lblRoundOffAmount.Location = new System.Drawing.Point(7, 20);
            this.lblRoundOffAmount.Name = "lblRoundOffAmount";
            this.lblRoundOffAmount.Size = new System.Drawing.Size(43, 13);
            this.lblRoundOffAmount.TabIndex = 0;
            this.lblRoundOffAmount.Text = "Amount";
            // 
            // tbpAdditional
            // 
            this.tbpAdditional.Controls.Add(this.dgvfiAdditionalData);
            this.tbpAdditional.Location = new System.Drawing.Point(4, 22);
            this.tbpAdditional.Name = "tbpAdditional";
            this.tbpAdditional.Padding = new System.Windows.Forms.Padding(3);
            this.tbpAdditional.Size = new System.Drawing.Size(748, 220);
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
            this.dgvfiAdditionalData.Size = new System.Drawing.Size(742, 214);
            this.dgvfiAdditionalData.TabIndex = 1;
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
            // tbpDiscTax
            // 
            this.tbpDiscTax.Controls.Add(this.dgvDiscountTax);
            this.tbpDiscTax.Location = new System.Drawing.Point(4, 22);
            this.tbpDiscTax.Name = "tbpDiscTax";
            this.tbpDiscTax.Padding = new System.Windows.Forms.Padding(3);
            this.tbpDiscTax.Size = new System.Drawing.Size(748, 220);
            this.tbpDiscTax.TabIndex = 2;
            this.tbpDiscTax.Text = "Disc. & Tax [^1]";
            this.tbpDiscTax.ToolTipText = "Discount and Tax Summary [Ctrl+1]";
            // 
            // dgvDiscountTax
            // 
            this.dgvDiscountTax.AllowUserToAddRows = false;
            this.dgvDiscountTax.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDiscTaxSL,
            this.colDiscTaxPercent,
            this.colDiscTaxPlusMinus,
            this.colDiscTaxAmount,
            this.colDiscTaxLedger,
            this.colDiscTaxDescription,
            this.colDiscHeightAdj});
            this.dgvDiscountTax.ContextMenuStrip = this.ctxmnuExport;
            this.dgvDiscountTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDiscountTax.Location = new System.Drawing.Point(3, 3);
            this.dgvDiscountTax.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvDiscountTax.Name = "dgvDiscountTax";
            this.dgvDiscountTax.ReadOnly = true;
            this.dgvDiscountTax.RowHeadersVisible = false;
            this.dgvDiscountTax.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvDiscountTax.Size = new System.Drawing.Size(742, 214);
            this.dgvDiscountTax.TabIndex = 0;
            this.dgvDiscountTax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvDiscountTax_KeyDown);
            // 
            // colDiscTaxSL
            // 
            this.colDiscTaxSL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDiscTaxSL.HeaderText = "SL.";
            this.colDiscTaxSL.MinimumWidth = 30;
            this.colDiscTaxSL.Name = "colDiscTaxSL";
            this.colDiscTaxSL.ReadOnly = true;
            this.colDiscTaxSL.Width = 47;
            // 
            // colDiscTaxPercent
            // 
            this.colDiscTaxPercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle20.Format = "0.00";
            this.colDiscTaxPercent.DefaultCellStyle = dataGridViewCellStyle20;
            this.colDiscTaxPercent.HeaderText = "Percent %";
            this.colDiscTaxPercent.MaxInputLength = 15;
            this.colDiscTaxPercent.MinimumWidth = 30;
            this.colDiscTaxPercent.Name = "colDiscTaxPercent";
            this.colDiscTaxPercent.ReadOnly = true;
            this.colDiscTaxPercent.Width = 79;
            // 
            // colDiscTaxPlusMinus
            // 
            this.colDiscTaxPlusMinus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colDiscTaxPlusMinus.DefaultCellStyle = dataGridViewCellStyle21;
            this.colDiscTaxPlusMinus.HeaderText = "+/-";
            this.colDiscTaxPlusMinus.MinimumWidth = 10;
            this.colDiscTaxPlusMinus.Name = "colDiscTaxPlusMinus";
            this.colDiscTaxPlusMinus.ReadOnly = true;
            this.colDiscTaxPlusMinus.Width = 45;
            // 
            // colDiscTaxAmount
            // 
            this.colDiscTaxAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle22.Format = "0.00";
            this.colDiscTaxAmount.DefaultCellStyle = dataGridViewCellStyle22;
            this.colDiscTaxAmount.HeaderText = "Amount";
            this.colDiscTaxAmount.MaxInputLength = 15;
            this.colDiscTaxAmount.MinimumWidth = 40;
            this.colDiscTaxAmount.Name = "colDiscTaxAmount";
            this.colDiscTaxAmount.ReadOnly = true;
            this.colDiscTaxAmount.Width = 67;
            // 
            // colDiscTaxLedger
            // 
            this.colDiscTaxLedger.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDiscTaxLedger.HeaderText = "Ledger";
            this.colDiscTaxLedger.MinimumWidth = 200;
            this.colDiscTaxLedger.Name = "colDiscTaxLedger";
            this.colDiscTaxLedger.ReadOnly = true;
            this.colDiscTaxLedger.Width = 200;
            // 
            // colDiscTaxDescription
            // 
            this.colDiscTaxDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDiscTaxDescription.HeaderText = "Description";
            this.colDiscTaxDescription.MaxInputLength = 255;
            this.colDiscTaxDescription.MinimumWidth = 30;
            this.colDiscTaxDescription.Name = "colDiscTaxDescription";
            this.colDiscTaxDescription.ReadOnly = true;
            this.colDiscTaxDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDiscHeightAdj
            // 
            this.colDiscHeightAdj.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colDiscHeightAdj.HeaderText = "";
            this.colDiscHeightAdj.Name = "colDiscHeightAdj";
            this.colDiscHeightAdj.ReadOnly = true;
            this.colDiscHeightAdj.Width = 5;
            // 
            // tbpJournal
            // 
            this.tbpJournal.Controls.Add(this.dgvJournalView);
            this.tbpJournal.Location = new System.Drawing.Point(4, 22);
            this.tbpJournal.Name = "tbpJournal";
            this.tbpJournal.Padding = new System.Windows.Forms.Padding(3);
            this.tbpJournal.Size = new System.Drawing.Size(748, 220);
            this.tbpJournal.TabIndex = 3;
            this.tbpJournal.Text = "Journal View [^2]";
            this.tbpJournal.ToolTipText = "Auto Journal Entries against the Document [Ctrl+2]";
            // 
            // dgvJournalView
            // 
            this.dgvJournalView.AllowUserToAddRows = false;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvJournalView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvJournalView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSLJournal,
            this.colLedgerJournal,
            this.colDrCrJournal,
            this.colDrJournal,
            this.colCrJournal,
            this.colDescriptionJournal,
            this.colHeightAdjJournal});
            this.dgvJournalView.ContextMenuStrip = this.ctxmnuExport;
            this.dgvJournalView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvJournalView.Location = new System.Drawing.Point(3, 3);
            this.dgvJournalView.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvJournalView.Name = "dgvJournalView";
            this.dgvJournalView.ReadOnly = true;
            this.dgvJournalView.RowHeadersVisible = false;
            this.dgvJournalView.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvJournalView.Size = new System.Drawing.Size(742, 214);
            this.dgvJournalView.TabIndex = 0;
            this.dgvJournalView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvJournalView_KeyDown);
            // 
            // colSLJournal
            // 
            this.colSLJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSLJournal.HeaderText = "SL.";
            this.colSLJournal.MinimumWidth = 30;
            this.colSLJournal.Name = "colSLJournal";
            this.colSLJournal.ReadOnly = true;
            this.colSLJournal.Width = 47;
            // 
            // colLedgerJournal
            // 
            this.colLedgerJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colLedgerJournal.HeaderText = "Ledger";
            this.colLedgerJournal.MinimumWidth = 200;
            this.colLedgerJournal.Name = "colLedgerJournal";
            this.colLedgerJournal.ReadOnly = true;
            this.colLedgerJournal.Width = 200;
            // 
            // colDrCrJournal
            // 
            this.colDrCrJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colDrCrJournal.DefaultCellStyle = dataGridViewCellStyle24;
            this.colDrCrJournal.HeaderText = "Dr/Cr";
            this.colDrCrJournal.MinimumWidth = 40;
            this.colDrCrJournal.Name = "colDrCrJournal";
            this.colDrCrJournal.ReadOnly = true;
            this.colDrCrJournal.Width = 57;
            // 
            // colDrJournal
            // 
            this.colDrJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.ForeColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle25.Format = "0.00";
            this.colDrJournal.DefaultCellStyle = dataGridViewCellStyle25;
            this.colDrJournal.HeaderText = "Debit";
            this.colDrJournal.MinimumWidth = 90;
            this.colDrJournal.Name = "colDrJournal";
            this.colDrJournal.ReadOnly = true;
            this.colDrJournal.Width = 90;
            // 
            // colCrJournal
            // 
            this.colCrJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.ForeColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle26.Format = "0.00";
            this.colCrJournal.DefaultCellStyle = dataGridViewCellStyle26;
            this.colCrJournal.HeaderText = "Credit";
            this.colCrJournal.MinimumWidth = 90;
            this.colCrJournal.Name = "colCrJournal";
            this.colCrJournal.ReadOnly = true;
            this.colCrJournal.Width = 90;
            // 
            // colDescriptionJournal
            // 
            this.colDescriptionJournal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescriptionJournal.HeaderText = "Description";
            this.colDescriptionJournal.MaxInputLength = 255;
            this.colDescriptionJournal.MinimumWidth = 30;
            this.colDescriptionJournal.Name = "colDescriptionJournal";
            this.colDescriptionJournal.ReadOnly = true;
            this.colDescriptionJournal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colHeightAdjJournal
            // 
            this.colHeightAdjJournal.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colHeightAdjJournal.HeaderText = "";
            this.colHeightAdjJournal.Name = "colHeightAdjJournal";
            this.colHeightAdjJournal.ReadOnly = true;
            this.colHeightAdjJournal.Width = 5;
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
            this.ldrProgress.Location = new System.Drawing.Point(237, 248);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new System.Drawing.Size(260, 90);
            this.ldrProgress.TabIndex = 34;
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
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 2;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.Controls.Add(this.gbInfoPanel, 1, 0);
            this.tlpMiddle.Controls.Add(this.tabControl, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 152);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.Size = new System.Drawing.Size(1008, 242);
            this.tlpMiddle.TabIndex = 3;
            // 
            // gbInfoPanel
            // 
            this.gbInfoPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbInfoPanel.Controls.Add(this.cmdInfoPanelController);
            this.gbInfoPanel.Controls.Add(this.tlpInfoPan);
            this.gbInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbInfoPanel.Location = new System.Drawing.Point(765, 20);
            this.gbInfoPanel.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.gbInfoPanel.Name = "gbInfoPanel";
            this.gbInfoPanel.Size = new System.Drawing.Size(240, 229);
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
            this.tlpInfoPan.Size = new System.Drawing.Size(234, 210);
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
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgvBatchInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle27;
            this.dgvBatchInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBatchInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvBatchInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBatchInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvBatchInfo.DefaultCellStyle = dataGridViewCellStyle28;
            this.dgvBatchInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBatchInfo.EnableHeadersVisualStyles = false;
            this.dgvBatchInfo.Location = new System.Drawing.Point(3, 155);
            this.dgvBatchInfo.Name = "dgvBatchInfo";
            this.dgvBatchInfo.ReadOnly = true;
            this.dgvBatchInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvBatchInfo.RowHeadersVisible = false;
            this.dgvBatchInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBatchInfo.Size = new System.Drawing.Size(228, 52);
            this.dgvBatchInfo.TabIndex = 8;
            this.dgvBatchInfo.TabStop = false;
            this.dgvBatchInfo.Visible = false;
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
            // panBanner
            // 
            this.panBanner.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.panBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panBanner.Controls.Add(this.tlpTopBarBase);
            this.panBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBanner.Location = new System.Drawing.Point(0, 0);
            this.panBanner.Margin = new System.Windows.Forms.Padding(0);
            this.panBanner.Name = "panBanner";
            this.panBanner.Size = new System.Drawing.Size(1008, 38);
            this.panBanner.TabIndex = 0;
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
            this.tlpTopBarBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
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
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.SaleReturn32;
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
            this.lblInvoiceType.Visible = false;
            this.lblInvoiceType.Click += new System.EventHandler(this.lblInvoiceType_Click);
            // 
            // tmrReselectRowBarcode
            // 
            this.tmrReselectRowBarcode.Interval = 200;
            this.tmrReselectRowBarcode.Tick += new System.EventHandler(this.tmrReselectRowBarcode_Tick);
            // 
            // SaleReturnDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 451);
            this.Controls.Add(this.ldrProgress);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.panButtom);
            this.Controls.Add(this.panBanner);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "SaleReturnDoc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Sale Return Document";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.panButtom.ResumeLayout(false);
            this.tlpInfoBalance.ResumeLayout(false);
            this.tlpInfoBalance.PerformLayout();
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
            this.tbpTermDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTermDetails)).EndInit();
            this.ctxmnuTermDGV.ResumeLayout(false);
            this.gbRoundOff.ResumeLayout(false);
            this.gbRoundOff.PerformLayout();
            this.tbpAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvfiAdditionalData)).EndInit();
            this.ctxmnuExport.ResumeLayout(false);
            this.tbpDiscTax.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDiscountTax)).EndInit();
            this.tbpJournal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvJournalView)).EndInit();
            this.tlpMiddle.ResumeLayout(false);
            this.gbInfoPanel.ResumeLayout(false);
            this.tlpInfoPan.ResumeLayout(false);
            this.tlpInfoPan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInfo)).EndInit();
            this.panBanner.ResumeLayout(false);
            this.tlpTopBarBase.ResumeLayout(false);
            this.tlpTopBarBase.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
