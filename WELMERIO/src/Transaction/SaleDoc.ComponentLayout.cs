/*
 * Builds the sale document form: totals and save buttons at the bottom, navigation and header
 * inputs on top, and tabbed product, exchange, term, tax and journal grids, with events wired to
 * the form's handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Properties;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        #region " windows designer generated code "

        /// <summary>
        /// Layout is suspended on each container before its children are set, and resumed at the
        /// end so layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SaleDoc));
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new DataGridViewCellStyle();
            var dataGridViewCellStyle7 = new DataGridViewCellStyle();
            var dataGridViewCellStyle8 = new DataGridViewCellStyle();
            var dataGridViewCellStyle9 = new DataGridViewCellStyle();
            var dataGridViewCellStyle10 = new DataGridViewCellStyle();
            var dataGridViewCellStyle11 = new DataGridViewCellStyle();
            var dataGridViewCellStyle12 = new DataGridViewCellStyle();
            var dataGridViewCellStyle13 = new DataGridViewCellStyle();
            var dataGridViewCellStyle14 = new DataGridViewCellStyle();
            var dataGridViewCellStyle15 = new DataGridViewCellStyle();
            var dataGridViewCellStyle16 = new DataGridViewCellStyle();
            var dataGridViewCellStyle17 = new DataGridViewCellStyle();
            var dataGridViewCellStyle18 = new DataGridViewCellStyle();
            var dataGridViewCellStyle21 = new DataGridViewCellStyle();
            var dataGridViewCellStyle22 = new DataGridViewCellStyle();
            var dataGridViewCellStyle19 = new DataGridViewCellStyle();
            var dataGridViewCellStyle23 = new DataGridViewCellStyle();
            var dataGridViewCellStyle24 = new DataGridViewCellStyle();
            var dataGridViewCellStyle25 = new DataGridViewCellStyle();
            var dataGridViewCellStyle26 = new DataGridViewCellStyle();
            var dataGridViewCellStyle27 = new DataGridViewCellStyle();
            var dataGridViewCellStyle28 = new DataGridViewCellStyle();
            var dataGridViewCellStyle29 = new DataGridViewCellStyle();
            var dataGridViewCellStyle30 = new DataGridViewCellStyle();
            var dataGridViewCellStyle31 = new DataGridViewCellStyle();
            var dataGridViewCellStyle32 = new DataGridViewCellStyle();
            var dataGridViewCellStyle33 = new DataGridViewCellStyle();
            var dataGridViewCellStyle34 = new DataGridViewCellStyle();
            var dataGridViewCellStyle35 = new DataGridViewCellStyle();
            var dataGridViewCellStyle36 = new DataGridViewCellStyle();
            var dataGridViewCellStyle37 = new DataGridViewCellStyle();
            var dataGridViewCellStyle38 = new DataGridViewCellStyle();
            var dataGridViewCellStyle39 = new DataGridViewCellStyle();
            var dataGridViewCellStyle40 = new DataGridViewCellStyle();
            var dataGridViewCellStyle41 = new DataGridViewCellStyle();
            var dataGridViewCellStyle42 = new DataGridViewCellStyle();
            var dataGridViewCellStyle43 = new DataGridViewCellStyle();
            var dataGridViewCellStyle44 = new DataGridViewCellStyle();
            var dataGridViewCellStyle45 = new DataGridViewCellStyle();
            var dataGridViewCellStyle46 = new DataGridViewCellStyle();
            this.panButtom = new PanelExtended(this.components);
            this.tlpInfoBalance = new TableLayoutPanelExtended(this.components);
            this.lblQtyTotal = new Label();
            this.lblTaxInclusiveExclusiveIndicator = new Label();
            this.lblQtyTotalCaption = new Label();
            this.lblTaxTotalAmount = new Label();
            this.lblTaxTotal = new Label();
            this.lblTermTotalAmount = new Label();
            this.lblTermTotal = new Label();
            this.lblDiscountTotalAmount = new Label();
            this.lblDiscountTotal = new Label();
            this.lblProdValueTotalCaption = new Label();
            this.lblProdValueTotal = new Label();
            this.tlpNetBal = new TableLayoutPanelExtended(this.components);
            this.numApplyCashDiscount = new NumberBox();
            this.lblNetBalance = new Label();
            this.cmdChangeBillTemplate = new ButtonExtended();
            this.lblNetBalanceAmount = new Label();
            this.lblDocUID = new Label();
            this.cmdSave = new ButtonExtended();
            this.cmdSavePrint = new ButtonExtended();
            this.chkConfirmation = new CheckBoxExtended();
            this.lblDocCashDiscount = new Label();
            this.tlpTopButtons = new TableLayoutPanelExtended(this.components);
            this.cmdExportAsExcelDoc = new ButtonExtended();
            this.cmdVoucherPrintPreview = new ButtonExtended();
            this.cmdReprintVoucher = new ButtonExtended();
            this.cmdCancel = new ButtonExtended();
            this.lblTopInfo = new Label();
            this.cmdGoFirst = new ButtonExtended();
            this.cmdGoPrev = new ButtonExtended();
            this.cmdGoNext = new ButtonExtended();
            this.cmdGoLast = new ButtonExtended();
            this.cmdDelete = new ButtonExtended();
            this.cmdFindTran = new ButtonExtended();
            this.cmdEdit = new ButtonExtended();
            this.cmdAdd = new ButtonExtended();
            this.lblNavigation = new Label();
            this.tlpTopInputs = new TableLayoutPanelExtended(this.components);
            this.txtBarcode = new TextBoxExtended();
            this.tlpDueDateFormType = new TableLayoutPanelExtended(this.components);
            this.txtTaxFormType = new TextBoxExtended();
            this.lblTaxFormType = new Label();
            this.dtpDueDate = new DateTimeWriterPicker();
            this.lblAddress = new Label();
            this.lblPhone = new Label();
            this.lblName = new Label();
            this.lblDueDate = new Label();
            this.txtAddress = new TextBoxExtended();
            this.txtPhone = new TextBoxExtended();
            this.txtName = new TextBoxExtended();
            this.rcmbPartyTag = new RComboBox();
            this.cmbAgent = new ComboBoxExtended();
            this.lblAgent = new Label();
            this.rcmbPartyLedger = new RComboBox();
            this.rcmbOrderRef = new RComboBox();
            this.lblJobProcessNo = new Label();
            this.lblLocation = new Label();
            this.lblDocNo = new Label();
            this.lblRemarks = new Label();
            this.txtRemarks = new TextBoxExtended();
            this.lblPartyLedger = new Label();
            this.cmbLocation = new ComboBoxExtended();
            this.lblPartyTag = new Label();
            this.lblBarcode = new Label();
            this.tlpDocInputFR = new TableLayoutPanelExtended(this.components);
            this.rcmbDocumentLedger = new RComboBox();
            this.lblDocLedger = new Label();
            this.txtRefNo = new TextBoxExtended();
            this.lblRefNo = new Label();
            this.txtDocNo = new TextBoxExtended();
            this.dtpDocDate = new DateTimeWriterPicker();
            this.lblDocDate = new Label();
            this.tabControl = new TabControl();
            this.ctxmnuTab = new ContextMenuStrip(this.components);
            this.tsmiTabSkipSetting = new ToolStripMenuItem();
            this.tbpProductDetails = new TabPage();
            this.vcmbProducts = new VComboBox();
            this.dgvProducts = new RDataGridView();
            this.colSL = new DataGridViewTextBoxColumn();
            this.colLocation = new DataGridViewComboBoxColumn();
            this.colBarcodeSearch = new DataGridViewTextBoxColumn();
            this.colProduct = new DataGridViewTextBoxColumn();
            this.colHSN = new DataGridViewTextBoxColumn();
            this.colMRP = new DataGridViewTextBoxColumn();
            this.colQty = new DataGridViewTextBoxColumn();
            this.colUnitQty = new DataGridViewComboBoxColumn();
            this.colQtyAdj = new DataGridViewTextBoxColumn();
            this.colUnitAdj = new DataGridViewComboBoxColumn();
            this.colRate = new DataGridViewTextBoxColumn();
            this.colProductValue = new DataGridViewTextBoxColumn();
            this.colCashDiscPercent = new DataGridViewTextBoxColumn();
            this.colCashDiscAmount = new DataGridViewTextBoxColumn();
            this.colDiscountAmount = new DataGridViewTextBoxColumn();
            this.colTaxable = new DataGridViewTextBoxColumn();
            this.colTax = new DataGridViewTextBoxColumn();
            this.colNetAmt = new DataGridViewTextBoxColumn();
            this.colDescription = new DataGridViewTextBoxColumn();
            this.colAgent = new DataGridViewComboBoxColumn();
            this.colDocLedger = new DataGridViewComboBoxColumn();
            this.ctxmnuProductDGV = new ContextMenuStrip(this.components);
            this.tsmiProdDGVInsertRow = new ToolStripMenuItem();
            this.tsmiProdDGVDelRow = new ToolStripMenuItem();
            this.tsmiProdDGVSep1 = new ToolStripSeparator();
            this.tsmiProdDGVExport = new ToolStripMenuItem();
            this.tsmiProdDGVSep2 = new ToolStripSeparator();
            this.tsmiProdGridColVisibleSkipSetting = new ToolStripMenuItem();
            this.tbpExchange = new TabPage();
            this.dgvProductsEx = new RDataGridView();
            this.colSLEx = new DataGridViewTextBoxColumn();
            this.colLocationEx = new DataGridViewComboBoxColumn();
            this.colBarcodeSearchEx = new DataGridViewTextBoxColumn();
            this.colProductEx = new DataGridViewTextBoxColumn();
            this.colHSNEx = new DataGridViewTextBoxColumn();
            this.colMRPEx = new DataGridViewTextBoxColumn();
            this.colQtyEx = new DataGridViewTextBoxColumn();
            this.colUnitQtyEx = new DataGridViewComboBoxColumn();
            this.colQtyAdjEx = new DataGridViewTextBoxColumn();
            this.colUnitAdjEx = new DataGridViewComboBoxColumn();
            this.colRateEx = new DataGridViewTextBoxColumn();
            this.colProductValueEx = new DataGridViewTextBoxColumn();
            this.colCashDiscPercentEx = new DataGridViewTextBoxColumn();
            this.colCashDiscAmountEx = new DataGridViewTextBoxColumn();
            this.colDiscountAmountEx = new DataGridViewTextBoxColumn();
            this.colTaxableEx = new DataGridViewTextBoxColumn();
            this.colTaxEx = new DataGridViewTextBoxColumn();
            this.colNetAmtEx = new DataGridViewTextBoxColumn();
            this.colDescriptionEx = new DataGridViewTextBoxColumn();
            this.colAgentEx = new DataGridViewComboBoxColumn();
            this.colDocLedgerEx = new DataGridViewComboBoxColumn();
            this.ctxmnuExchangeDGV = new ContextMenuStrip(this.components);
            this.tsmiExchangeDGVInsertRow = new ToolStripMenuItem();
            this.tsmiExchangeDGVDelRow = new ToolStripMenuItem();
            this.tsmiExchangeDGVSep1 = new ToolStripSeparator();
            this.tsmiExchangeDGVExport = new ToolStripMenuItem();
            this.tsmiExchangeDGVSep2 = new ToolStripSeparator();
            this.tsmiExchangeGridColVisibleSkipSetting = new ToolStripMenuItem();
            this.tbpTermDetails = new TabPage();
            this.rcmbTDLedger = new RComboBox();
            this.dgvTermDetails = new RDataGridView();
            this.colTDSL = new DataGridViewTextBoxColumn();
            this.colTDSign = new DataGridViewComboBoxColumn();
            this.colTDPercent = new DataGridViewTextBoxColumn();
            this.colTDAmt = new DataGridViewTextBoxColumn();
            this.colTDLedger = new DataGridViewTextBoxColumn();
            this.colTDDesc = new DataGridViewTextBoxColumn();
            this.ctxmnuTermDGV = new ContextMenuStrip(this.components);
            this.tsmiTermDGVInsertRow = new ToolStripMenuItem();
            this.tsmiTermDGVDelRow = new ToolStripMenuItem();
            this.tsmiTermDGVSep1 = new ToolStripSeparator();
            this.tsmiTermDGVExport = new ToolStripMenuItem();
            this.gbRoundOff = new GroupBox();
            this.lblRoundOffLedger = new Label();
            this.lblRoundOffLedgerCaption = new Label();
            this.numRoundOffAmount = new NumberBox();
            this.lblRoundOffAmount = new Label();
            this.tbpAdditional = new TabPage();
            this.dgvfiAdditionalData = new DataGridViewFormInput();
            this.ctxmnuExport = new ContextMenuStrip(this.components);
            this.mnuExport = new ToolStripMenuItem();
            this.tbpDiscTax = new TabPage();
            this.dgvDiscountTax = new RDataGridView();
            this.colDiscTaxSL = new DataGridViewTextBoxColumn();
            this.colDiscTaxPercent = new DataGridViewTextBoxColumn();
            this.colDiscTaxPlusMinus = new DataGridViewTextBoxColumn();
            this.colDiscTaxAmount = new DataGridViewTextBoxColumn();
            this.colDiscTaxLedger = new DataGridViewTextBoxColumn();
            this.colDiscTaxDescription = new DataGridViewTextBoxColumn();
            this.colDiscHeightAdj = new DataGridViewComboBoxColumn();
            this.tbpJournal = new TabPage();
            this.dgvJournalView = new RDataGridView();
            this.colSLJournal = new DataGridViewTextBoxColumn();
            this.colLedgerJournal = new DataGridViewTextBoxColumn();
            this.colDrCrJournal = new DataGridViewTextBoxColumn();
            this.colDrJournal = new DataGridViewTextBoxColumn();
            this.colCrJournal = new DataGridViewTextBoxColumn();
            this.colDescriptionJournal = new DataGridViewTextBoxColumn();
            this.colHeightAdjJournal = new DataGridViewComboBoxColumn();
            this.tooltipForm = new ToolTip(this.components);
            this.tmrActivateForm = new Timer(this.components);
            this.tmrAnimateBarcodeField = new Timer(this.components);
            this.bgwStartupInit = new BackgroundWorker();
            this.ldrProgress = new LoaderProgress();
            this.bgwLoadControlData = new BackgroundWorker();
            this.bgwSaveNewDoc = new BackgroundWorker();
            this.bgwUpdateDoc = new BackgroundWorker();
            this.bgwDeleteDoc = new BackgroundWorker();
            this.tlpLiquorMeter = new TableLayoutPanelExtended(this.components);
            this.lblLiquorMeterLabel = new Label();
            this.lblLiquorMeterAmount = new Label();
            this.lblLiquorMeterUnit = new Label();
            this.pbLogo = new PanelExtended(this.components);
            this.tlpMiddle = new TableLayoutPanelExtended(this.components);
            this.gbInfoPanel = new GroupBox();
            this.cmdInfoPanelController = new ButtonExtended();
            this.tlpInfoPan = new TableLayoutPanelExtended(this.components);
            this.lblInfoLastTranValue = new Label();
            this.lblInfoLastTranInfo = new Label();
            this.lblInfoProdNameLabel = new Label();
            this.lblInfoProdNameVal = new Label();
            this.lblInfoStoreLevel = new Label();
            this.lblInfoStoreVal = new Label();
            this.lblInfoGroupNameLabel = new Label();
            this.lblInfoGroupVal = new Label();
            this.lblInfoCategoryNameLabel = new Label();
            this.lblInfoCategoryVal = new Label();
            this.dgvBatchInfo = new DataGridView();
            this.bgwProductBalByLocation = new BackgroundWorker();
            this.lblTranPeriodLockMsg = new Label();
            this.preferenceChangeNotifier = new Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.panBanner = new PanelExtended(this.components);
            this.tlpTopBarBase = new TableLayoutPanelExtended(this.components);
            this.lblPointOfSupply = new Label();
            this.lblInvoiceType = new Label();
            this.lblDocIDDisplay = new Label();
            this.lblLastProduct = new Label();
            this.lblUpdatePartyGSTIN = new Label();
            this.tmrReselectProductRowBarcode = new Timer(this.components);
            this.tmrReselectExchangeRowBarcode = new Timer(this.components);
            this.bgwRowLevelStockBalanceCheck = new BackgroundWorker();
            this.bgwLastTranInfo = new BackgroundWorker();
            this.bgwDocNoExistenceCheck = new BackgroundWorker();
            this.bgwPartyCreditLimitCheck = new BackgroundWorker();
            this.panButtom.SuspendLayout();
            this.tlpInfoBalance.SuspendLayout();
            this.tlpNetBal.SuspendLayout();
            this.tlpTopButtons.SuspendLayout();
            this.tlpTopInputs.SuspendLayout();
            this.tlpDueDateFormType.SuspendLayout();
            this.tlpDocInputFR.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.ctxmnuTab.SuspendLayout();
            this.tbpProductDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
            this.ctxmnuProductDGV.SuspendLayout();
            this.tbpExchange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductsEx)).BeginInit();
            this.ctxmnuExchangeDGV.SuspendLayout();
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
            this.tlpLiquorMeter.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.gbInfoPanel.SuspendLayout();
            this.tlpInfoPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInfo)).BeginInit();
            this.panBanner.SuspendLayout();
            this.tlpTopBarBase.SuspendLayout();
            this.SuspendLayout() ;
            // 
            // panButtom
            // 
            this.panButtom.Controls.Add(this.tlpInfoBalance);
            this.panButtom.Controls.Add(this.tlpNetBal);
            this.panButtom.Dock = DockStyle.Bottom;
            this.panButtom.Location = new Point(0, 394);
            this.panButtom.Name = "panButtom";
            this.panButtom.Size = new Size(984, 57);
            this.panButtom.TabIndex = 2;
            // 
            // tlpInfoBalance
            // 
            this.tlpInfoBalance.ColumnCount = 11;
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
            this.tlpInfoBalance.ColumnStyles.Add(new ColumnStyle());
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
            this.tlpInfoBalance.Dock = DockStyle.Fill;
            this.tlpInfoBalance.Location = new Point(0, 0);
            this.tlpInfoBalance.Name = "tlpInfoBalance";
            this.tlpInfoBalance.RowCount = 1;
            this.tlpInfoBalance.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0F));
            this.tlpInfoBalance.Size = new Size(984, 26);
            this.tlpInfoBalance.TabIndex = 4;
            // 
            // lblQtyTotal
            // 
            this.lblQtyTotal.AutoSize = true;
            this.lblQtyTotal.Dock = DockStyle.Fill;
            this.lblQtyTotal.ForeColor = Color.Olive;
            this.lblQtyTotal.Location = new Point(394, 0);
            this.lblQtyTotal.MinimumSize = new Size(50, 26);
            this.lblQtyTotal.Name = "lblQtyTotal";
            this.lblQtyTotal.Size = new Size(50, 26);
            this.lblQtyTotal.TabIndex = 2;
            this.lblQtyTotal.Text = "0.000";
            this.lblQtyTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTaxInclusiveExclusiveIndicator
            // 
            this.lblTaxInclusiveExclusiveIndicator.AutoSize = true;
            this.lblTaxInclusiveExclusiveIndicator.Dock = DockStyle.Fill;
            this.lblTaxInclusiveExclusiveIndicator.ForeColor = Color.Teal;
            this.lblTaxInclusiveExclusiveIndicator.Location = new Point(3, 0);
            this.lblTaxInclusiveExclusiveIndicator.Name = "lblTaxInclusiveExclusiveIndicator";
            this.lblTaxInclusiveExclusiveIndicator.Size = new Size(326, 26);
            this.lblTaxInclusiveExclusiveIndicator.TabIndex = 0;
            this.lblTaxInclusiveExclusiveIndicator.Text = "Tax Exclusive";
            this.lblTaxInclusiveExclusiveIndicator.TextAlign = ContentAlignment.MiddleLeft;
            this.tooltipForm.SetToolTip(this.lblTaxInclusiveExclusiveIndicator, "Inclusive or Exclusive Tax document indicator");
            // 
            // lblQtyTotalCaption
            // 
            this.lblQtyTotalCaption.AutoSize = true;
            this.lblQtyTotalCaption.Dock = DockStyle.Fill;
            this.lblQtyTotalCaption.ForeColor = Color.Olive;
            this.lblQtyTotalCaption.Location = new Point(335, 0);
            this.lblQtyTotalCaption.Name = "lblQtyTotalCaption";
            this.lblQtyTotalCaption.Size = new Size(53, 26);
            this.lblQtyTotalCaption.TabIndex = 1;
            this.lblQtyTotalCaption.Text = "Qty. Total";
            this.lblQtyTotalCaption.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTaxTotalAmount
            // 
            this.lblTaxTotalAmount.AutoSize = true;
            this.lblTaxTotalAmount.Dock = DockStyle.Fill;
            this.lblTaxTotalAmount.ForeColor = Color.ForestGreen;
            this.lblTaxTotalAmount.Location = new Point(778, 0);
            this.lblTaxTotalAmount.MinimumSize = new Size(80, 26);
            this.lblTaxTotalAmount.Name = "lblTaxTotalAmount";
            this.lblTaxTotalAmount.Size = new Size(80, 26);
            this.lblTaxTotalAmount.TabIndex = 8;
            this.lblTaxTotalAmount.Text = "0.00";
            this.lblTaxTotalAmount.TextAlign = ContentAlignment.MiddleRight;
            this.lblTaxTotalAmount.TextChanged += new EventHandler(this.TotalFieldTextChange_DiscountOrTax);
            // 
            // lblTaxTotal
            // 
            this.lblTaxTotal.AutoSize = true;
            this.lblTaxTotal.Dock = DockStyle.Fill;
            this.lblTaxTotal.ForeColor = Color.ForestGreen;
            this.lblTaxTotal.Location = new Point(747, 0);
            this.lblTaxTotal.Name = "lblTaxTotal";
            this.lblTaxTotal.Size = new Size(25, 26);
            this.lblTaxTotal.TabIndex = 7;
            this.lblTaxTotal.Text = "Tax";
            this.lblTaxTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTermTotalAmount
            // 
            this.lblTermTotalAmount.AutoSize = true;
            this.lblTermTotalAmount.Dock = DockStyle.Fill;
            this.lblTermTotalAmount.ForeColor = Color.Blue;
            this.lblTermTotalAmount.Location = new Point(901, 0);
            this.lblTermTotalAmount.MinimumSize = new Size(80, 26);
            this.lblTermTotalAmount.Name = "lblTermTotalAmount";
            this.lblTermTotalAmount.Size = new Size(80, 26);
            this.lblTermTotalAmount.TabIndex = 10;
            this.lblTermTotalAmount.Text = "0.00";
            this.lblTermTotalAmount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTermTotal
            // 
            this.lblTermTotal.AutoSize = true;
            this.lblTermTotal.Dock = DockStyle.Fill;
            this.lblTermTotal.ForeColor = Color.Blue;
            this.lblTermTotal.Location = new Point(864, 0);
            this.lblTermTotal.Name = "lblTermTotal";
            this.lblTermTotal.Size = new Size(31, 26);
            this.lblTermTotal.TabIndex = 9;
            this.lblTermTotal.Text = "Term";
            this.lblTermTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDiscountTotalAmount
            // 
            this.lblDiscountTotalAmount.AutoSize = true;
            this.lblDiscountTotalAmount.Dock = DockStyle.Fill;
            this.lblDiscountTotalAmount.ForeColor = Color.MediumVioletRed;
            this.lblDiscountTotalAmount.Location = new Point(661, 0);
            this.lblDiscountTotalAmount.MinimumSize = new Size(80, 26);
            this.lblDiscountTotalAmount.Name = "lblDiscountTotalAmount";
            this.lblDiscountTotalAmount.Size = new Size(80, 26);
            this.lblDiscountTotalAmount.TabIndex = 6;
            this.lblDiscountTotalAmount.Text = "0.00";
            this.lblDiscountTotalAmount.TextAlign = ContentAlignment.MiddleRight;
            this.lblDiscountTotalAmount.TextChanged += new EventHandler(this.TotalFieldTextChange_DiscountOrTax);
            // 
            // lblDiscountTotal
            // 
            this.lblDiscountTotal.AutoSize = true;
            this.lblDiscountTotal.Dock = DockStyle.Fill;
            this.lblDiscountTotal.ForeColor = Color.MediumVioletRed;
            this.lblDiscountTotal.Location = new Point(624, 0);
            this.lblDiscountTotal.Name = "lblDiscountTotal";
            this.lblDiscountTotal.Size = new Size(31, 26);
            this.lblDiscountTotal.TabIndex = 5;
            this.lblDiscountTotal.Text = "Disc.";
            this.lblDiscountTotal.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblProdValueTotalCaption
            // 
            this.lblProdValueTotalCaption.AutoSize = true;
            this.lblProdValueTotalCaption.Dock = DockStyle.Fill;
            this.lblProdValueTotalCaption.ForeColor = Color.Purple;
            this.lblProdValueTotalCaption.Location = new Point(450, 0);
            this.lblProdValueTotalCaption.Name = "lblProdValueTotalCaption";
            this.lblProdValueTotalCaption.Size = new Size(62, 26);
            this.lblProdValueTotalCaption.TabIndex = 3;
            this.lblProdValueTotalCaption.Text = "Prod. Value";
            this.lblProdValueTotalCaption.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblProdValueTotal
            // 
            this.lblProdValueTotal.AutoSize = true;
            this.lblProdValueTotal.Dock = DockStyle.Fill;
            this.lblProdValueTotal.ForeColor = Color.Purple;
            this.lblProdValueTotal.Location = new Point(518, 0);
            this.lblProdValueTotal.MinimumSize = new Size(100, 26);
            this.lblProdValueTotal.Name = "lblProdValueTotal";
            this.lblProdValueTotal.Size = new Size(100, 26);
            this.lblProdValueTotal.TabIndex = 4;
            this.lblProdValueTotal.Text = "0.00";
            this.lblProdValueTotal.TextAlign = ContentAlignment.MiddleRight;
            this.lblProdValueTotal.TextChanged += new EventHandler(this.TotalFieldTextChange_DiscountOrTax);
            // 
            // tlpNetBal
            // 
            this.tlpNetBal.ColumnCount = 11;
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle());
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5.0F));
            this.tlpNetBal.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.tlpNetBal.Controls.Add(this.numApplyCashDiscount, 4, 0);
            this.tlpNetBal.Controls.Add(this.lblNetBalance, 5, 0);
            this.tlpNetBal.Controls.Add(this.cmdChangeBillTemplate, 9, 0);
            this.tlpNetBal.Controls.Add(this.lblNetBalanceAmount, 6, 0);
            this.tlpNetBal.Controls.Add(this.lblDocUID, 1, 0);
            this.tlpNetBal.Controls.Add(this.cmdSave, 7, 0);
            this.tlpNetBal.Controls.Add(this.cmdSavePrint, 8, 0);
            this.tlpNetBal.Controls.Add(this.chkConfirmation, 0, 0);
            this.tlpNetBal.Controls.Add(this.lblDocCashDiscount, 3, 0);
            this.tlpNetBal.Dock = DockStyle.Bottom;
            this.tlpNetBal.Location = new Point(0, 26);
            this.tlpNetBal.Name = "tlpNetBal";
            this.tlpNetBal.RowCount = 1;
            this.tlpNetBal.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0F));
            this.tlpNetBal.Size = new Size(984, 31);
            this.tlpNetBal.TabIndex = 5;
            // 
            // numApplyCashDiscount
            // 
            this.numApplyCashDiscount.AllowNegativeValue = true;
            this.numApplyCashDiscount.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numApplyCashDiscount.DefaultDecimalPlace = 2;
            this.numApplyCashDiscount.DefaultValueOnLeaveEmpty = "0.00";
            this.numApplyCashDiscount.Location = new Point(470, 5);
            this.numApplyCashDiscount.MaxLength = 10;
            this.numApplyCashDiscount.Name = "numApplyCashDiscount" ;
            this.numApplyCashDiscount.Size = new Size(80, 20);
            this.numApplyCashDiscount.TabIndex = 4;
            this.numApplyCashDiscount.Text = "0.00";
            this.numApplyCashDiscount.TextAlign = HorizontalAlignment.Right;
            this.numApplyCashDiscount.Visible = false;
            this.numApplyCashDiscount.KeyDown += new KeyEventHandler(this.numApplyCashDiscount_KeyDown);
            // 
            // lblNetBalance
            // 
            this.lblNetBalance.AutoSize = true;
            this.lblNetBalance.Dock = DockStyle.Fill;
            this.lblNetBalance.Location = new Point(556, 0);
            this.lblNetBalance.Name = "lblNetBalance";
            this.lblNetBalance.Size = new Size(66, 31);
            this.lblNetBalance.TabIndex = 5;
            this.lblNetBalance.Text = "Net Balance";
            this.lblNetBalance.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmdChangeBillTemplate
            // 
            this.cmdChangeBillTemplate.Dock = DockStyle.Fill;
            this.cmdChangeBillTemplate.FlatStyle = FlatStyle.System;
            this.cmdChangeBillTemplate.Font = new Font("Webdings", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdChangeBillTemplate.Location = new Point(959, 3);
            this.cmdChangeBillTemplate.Margin = new Padding(0, 3, 0, 3);
            this.cmdChangeBillTemplate.Name = "cmdChangeBillTemplate" ;
            this.cmdChangeBillTemplate.Size = new Size(20, 25);
            this.cmdChangeBillTemplate.TabIndex = 9;
            this.cmdChangeBillTemplate.Text = "\u009D";
            this.tooltipForm.SetToolTip(this.cmdChangeBillTemplate, "Change Bill Template");
            this.cmdChangeBillTemplate.UseVisualStyleBackColor = true;
            this.cmdChangeBillTemplate.Visible = false;
            this.cmdChangeBillTemplate.Click += new EventHandler(this.cmdChangeBillTemplate_Click);
            // 
            // lblNetBalanceAmount
            // 
            this.lblNetBalanceAmount.AutoSize = true;
            this.lblNetBalanceAmount.BorderStyle = BorderStyle.Fixed3D;
            this.lblNetBalanceAmount.Dock = DockStyle.Fill;
            this.lblNetBalanceAmount.Location = new Point(628, 0);
            this.lblNetBalanceAmount.MinimumSize = new Size(139, 31);
            this.lblNetBalanceAmount.Name = "lblNetBalanceAmount";
            this.lblNetBalanceAmount.Size = new Size(139, 31);
            this.lblNetBalanceAmount.TabIndex = 6;
            this.lblNetBalanceAmount.Tag = "0";
            this.lblNetBalanceAmount.Text = "0.00";
            this.lblNetBalanceAmount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDocUID
            // 
            this.lblDocUID.AutoSize = true;
            this.lblDocUID.Dock = DockStyle.Fill;
            this.lblDocUID.ForeColor = Color.DimGray;
            this.lblDocUID.Location = new Point(56, 0);
            this.lblDocUID.Name = "lblDocUID";
            this.lblDocUID.Size = new Size(29, 31);
            this.lblDocUID.TabIndex = 1;
            this.lblDocUID.Text = "User";
            this.lblDocUID.TextAlign = ContentAlignment.MiddleLeft;
            this.tooltipForm.SetToolTip(this.lblDocUID, "User for the document");
            // 
            // cmdSave
            // 
            this.cmdSave.Dock = DockStyle.Fill;
            this.cmdSave.Enabled = false;
            this.cmdSave.Image = Resources.Save16;
            this.cmdSave.Location = new Point(773, 3);
            this.cmdSave.Name = "cmdSave" ;
            this.cmdSave.Size = new Size(90, 25);
            this.cmdSave.TabIndex = 7;
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSave, "Save the current document [F10 or Ctrl+S]");
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            // 
            // cmdSavePrint
            // 
            this.cmdSavePrint.Dock = DockStyle.Fill;
            this.cmdSavePrint.Enabled = false;
            this.cmdSavePrint.Image = Resources.SavePrint16;
            this.cmdSavePrint.Location = new Point(869, 3);
            this.cmdSavePrint.Margin = new Padding(3, 3, 0, 3);
            this.cmdSavePrint.Name = "cmdSavePrint" ;
            this.cmdSavePrint.Size = new Size(90, 25);
            this.cmdSavePrint.TabIndex = 8;
            this.cmdSavePrint.Text = "&Print [F11]";
            this.cmdSavePrint.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdSavePrint, "Save and Print the current document [F11 or Ctrl+P]");
            this.cmdSavePrint.UseVisualStyleBackColor = true;
            this.cmdSavePrint.Click += new EventHandler(this.cmdSavePrint_Click);
            // 
            // chkConfirmation
            // 
            this.chkConfirmation.AutoSize = true;
            this.chkConfirmation.Checked = true;
            this.chkConfirmation.CheckState = CheckState.Checked;
            this.chkConfirmation.Dock = DockStyle.Fill;
            this.chkConfirmation.Location = new Point(3, 3);
            this.chkConfirmation.Name = "chkConfirmation" ;
            this.chkConfirmation.Size = new Size(47, 25);
            this.chkConfirmation.TabIndex = 0;
            this.chkConfirmation.Text = "Alert";
            this.tooltipForm.SetToolTip(this.chkConfirmation, "If checked alert dialog is displayed");
            this.chkConfirmation.UseVisualStyleBackColor = true;
            // 
            // lblDocCashDiscount
            // 
            this.lblDocCashDiscount.AutoSize = true;
            this.lblDocCashDiscount.Dock = DockStyle.Fill;
            this.lblDocCashDiscount.Location = new Point(359, 0);
            this.lblDocCashDiscount.Name = "lblDocCashDiscount";
            this.lblDocCashDiscount.Size = new Size(105, 31);
            this.lblDocCashDiscount.TabIndex = 3;
            this.lblDocCashDiscount.Text = "Appl&y Cash Discount";
            this.lblDocCashDiscount.TextAlign = ContentAlignment.MiddleRight;
            this.lblDocCashDiscount.Visible = false;
            // 
            // tlpTopButtons
            // 
            this.tlpTopButtons.ColumnCount = 14;
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopButtons.Controls.Add(this.cmdExportAsExcelDoc, 6, 0);
            this.tlpTopButtons.Controls.Add(this.cmdVoucherPrintPreview, 7, 0);
            this.tlpTopButtons.Controls.Add(this.cmdReprintVoucher, 8, 0);
            this.tlpTopButtons.Controls.Add(this.cmdCancel, 13, 0);
            this.tlpTopButtons.Controls.Add(this.lblTopInfo, 9, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoFirst, 0, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoPrev, 1, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoNext, 3, 0);
            this.tlpTopButtons.Controls.Add(this.cmdGoLast, 4, 0);
            this.tlpTopButtons.Controls.Add(this.cmdDelete, 12, 0);
            this.tlpTopButtons.Controls.Add(this.cmdFindTran, 5, 0);
            this.tlpTopButtons.Controls.Add(this.cmdEdit, 11, 0);
            this.tlpTopButtons.Controls.Add(this.cmdAdd, 10, 0);
            this.tlpTopButtons.Controls.Add(this.lblNavigation, 2, 0);
            this.tlpTopButtons.Dock = DockStyle.Top;
            this.tlpTopButtons.Enabled = false;
            this.tlpTopButtons.Location = new Point(0, 38);
            this.tlpTopButtons.Name = "tlpTopButtons";
            this.tlpTopButtons.RowCount = 1;
            this.tlpTopButtons.RowStyles.Add(new RowStyle());
            this.tlpTopButtons.Size = new Size(984, 32);
            this.tlpTopButtons.TabIndex = 1;
            // 
            // cmdExportAsExcelDoc
            // 
            this.cmdExportAsExcelDoc.Dock = DockStyle.Fill;
            this.cmdExportAsExcelDoc.Font = new Font("Webdings", 12.0F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdExportAsExcelDoc.Location = new Point(263, 3);
            this.cmdExportAsExcelDoc.Name = "cmdExportAsExcelDoc" ;
            this.cmdExportAsExcelDoc.Size = new Size(26, 27);
            this.cmdExportAsExcelDoc.TabIndex = 6;
            this.cmdExportAsExcelDoc.Text = "\u00D3";
            this.tooltipForm.SetToolTip(this.cmdExportAsExcelDoc, "Export As Excel Document");
            this.cmdExportAsExcelDoc.UseVisualStyleBackColor = true;
            this.cmdExportAsExcelDoc.Click += new EventHandler(this.cmdExportAsExcelDoc_Click);
            // 
            // cmdVoucherPrintPreview
            // 
            this.cmdVoucherPrintPreview.Dock = DockStyle.Fill;
            this.cmdVoucherPrintPreview.Font = new Font("Webdings", 12.0F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdVoucherPrintPreview.Location = new Point(295, 3);
            this.cmdVoucherPrintPreview.Name = "cmdVoucherPrintPreview" ;
            this.cmdVoucherPrintPreview.Size = new Size(26, 27);
            this.cmdVoucherPrintPreview.TabIndex = 7;
            this.cmdVoucherPrintPreview.Text = "\u009D";
            this.tooltipForm.SetToolTip(this.cmdVoucherPrintPreview, "Bill Print Preview");
            this.cmdVoucherPrintPreview.UseVisualStyleBackColor = true;
            this.cmdVoucherPrintPreview.Click += new EventHandler(this.cmdVoucherPrintPreview_Click);
            // 
            // cmdReprintVoucher
            // 
            this.cmdReprintVoucher.Dock = DockStyle.Fill;
            this.cmdReprintVoucher.Font = new Font("Webdings", 12.0F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdReprintVoucher.Location = new Point(327, 3);
            this.cmdReprintVoucher.Name = "cmdReprintVoucher" ;
            this.cmdReprintVoucher.Size = new Size(26, 27);
            this.cmdReprintVoucher.TabIndex = 8;
            this.cmdReprintVoucher.Text = "\u00CA";
            this.tooltipForm.SetToolTip(this.cmdReprintVoucher, "Prints Bill for the current document [Ctrl+P]");
            this.cmdReprintVoucher.UseVisualStyleBackColor = true;
            this.cmdReprintVoucher.Click += new EventHandler(this.cmdReprintVoucher_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Dock = DockStyle.Fill;
            this.cmdCancel.Enabled = false;
            this.cmdCancel.Location = new Point(931, 3);
            this.cmdCancel.Name = "cmdCancel" ;
            this.cmdCancel.Size = new Size(50, 27);
            this.cmdCancel.TabIndex = 13;
            this.cmdCancel.Text = "Cancel";
            this.tooltipForm.SetToolTip(this.cmdCancel, "Cancel current operation and switch to View Document mode");
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Visible = false;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // lblTopInfo
            // 
            this.lblTopInfo.Dock = DockStyle.Fill;
            this.lblTopInfo.FlatStyle = FlatStyle.Flat;
            this.lblTopInfo.ForeColor = Color.DarkGoldenrod;
            this.lblTopInfo.Location = new Point(359, 0);
            this.lblTopInfo.Name = "lblTopInfo";
            this.lblTopInfo.Size = new Size(353, 33);
            this.lblTopInfo.TabIndex = 9;
            this.lblTopInfo.Text = "Sale Document - Read";
            this.lblTopInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmdGoFirst
            // 
            this.cmdGoFirst.Dock = DockStyle.Fill;
            this.cmdGoFirst.Font = new Font("Webdings", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdGoFirst.Location = new Point(3, 3);
            this.cmdGoFirst.Name = "cmdGoFirst" ;
            this.cmdGoFirst.Size = new Size(26, 27);
            this.cmdGoFirst.TabIndex = 0;
            this.cmdGoFirst.Text = "9";
            this.tooltipForm.SetToolTip(this.cmdGoFirst, "Go to First Document [Shift+Home]");
            this.cmdGoFirst.UseVisualStyleBackColor = true;
            this.cmdGoFirst.Click += new EventHandler(this.cmdGoFirst_Click);
            // 
            // cmdGoPrev
            // 
            this.cmdGoPrev.Dock = DockStyle.Fill;
            this.cmdGoPrev.Font = new Font("Webdings", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdGoPrev.Location = new Point(35, 3);
            this.cmdGoPrev.Name = "cmdGoPrev" ;
            this.cmdGoPrev.Size = new Size(26, 27);
            this.cmdGoPrev.TabIndex = 1;
            this.cmdGoPrev.Text = "3";
            this.tooltipForm.SetToolTip(this.cmdGoPrev, "Go to Previous Document [Shift+PageUp]");
            this.cmdGoPrev.UseVisualStyleBackColor = true;
            this.cmdGoPrev.Click += new EventHandler(this.cmdGoPrev_Click);
            // 
            // cmdGoNext
            // 
            this.cmdGoNext.Dock = DockStyle.Fill;
            this.cmdGoNext.Font = new Font("Webdings", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdGoNext.Location = new Point(167, 3);
            this.cmdGoNext.Name = "cmdGoNext" ;
            this.cmdGoNext.Size = new Size(26, 27);
            this.cmdGoNext.TabIndex = 3;
            this.cmdGoNext.Text = "4";
            this.tooltipForm.SetToolTip(this.cmdGoNext, "Go to Next Document [Shift+PageDown]");
            this.cmdGoNext.UseVisualStyleBackColor = true;
            this.cmdGoNext.Click += new EventHandler(this.cmdGoNext_Click);
            // 
            // cmdGoLast
            // 
            this.cmdGoLast.Dock = DockStyle.Fill;
            this.cmdGoLast.Font = new Font("Webdings", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdGoLast.Location = new Point(199, 3);
            this.cmdGoLast.Name = "cmdGoLast" ;
            this.cmdGoLast.Size = new Size(26, 27);
            this.cmdGoLast.TabIndex = 4;
            this.cmdGoLast.Text = ":";
            this.tooltipForm.SetToolTip(this.cmdGoLast, "Go to Last Document [Shift+End]");
            this.cmdGoLast.UseVisualStyleBackColor = true;
            this.cmdGoLast.Click += new EventHandler(this.cmdGoLast_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Dock = DockStyle.Fill;
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Image = Resources.Delete16;
            this.cmdDelete.Location = new Point(860, 3);
            this.cmdDelete.Name = "cmdDelete" ;
            this.cmdDelete.Size = new Size(65, 27);
            this.cmdDelete.TabIndex = 12;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdDelete, "Delete Current Document [Alt+D]");
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Visible = false;
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            // 
            // cmdFindTran
            // 
            this.cmdFindTran.Dock = DockStyle.Fill;
            this.cmdFindTran.Font = new Font("Webdings", 12.0F, FontStyle.Regular, GraphicsUnit.Point, 2);
            this.cmdFindTran.Location = new Point(231, 3);
            this.cmdFindTran.Name = "cmdFindTran" ;
            this.cmdFindTran.Size = new Size(26, 27);
            this.cmdFindTran.TabIndex = 5;
            this.cmdFindTran.Text = "N";
            this.tooltipForm.SetToolTip(this.cmdFindTran, "Find Document [Ctrl+F]");
            this.cmdFindTran.UseVisualStyleBackColor = true;
            this.cmdFindTran.Click += new EventHandler(this.cmdFindTran_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Dock = DockStyle.Fill;
            this.cmdEdit.Enabled = false;
            this.cmdEdit.Image = Resources.Edit16;
            this.cmdEdit.Location = new Point(789, 3);
            this.cmdEdit.Name = "cmdEdit" ;
            this.cmdEdit.Size = new Size(65, 27);
            this.cmdEdit.TabIndex = 11;
            this.cmdEdit.Text = "&Edit";
            this.cmdEdit.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdEdit, "Edit Current Document [Alt+E]");
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Visible = false;
            this.cmdEdit.Click += new EventHandler(this.cmdEdit_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Dock = DockStyle.Fill;
            this.cmdAdd.Enabled = false;
            this.cmdAdd.Image = Resources.Add16;
            this.cmdAdd.Location = new Point(718, 3);
            this.cmdAdd.Name = "cmdAdd" ;
            this.cmdAdd.Size = new Size(65, 27);
            this.cmdAdd.TabIndex = 10;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.tooltipForm.SetToolTip(this.cmdAdd, "Add New Document [Alt+A]");
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Visible = false;
            this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
            // 
            // lblNavigation
            // 
            this.lblNavigation.AutoSize = true;
            this.lblNavigation.Dock = DockStyle.Fill;
            this.lblNavigation.Location = new Point(67, 0);
            this.lblNavigation.MinimumSize = new Size(94, 33);
            this.lblNavigation.Name = "lblNavigation";
            this.lblNavigation.Size = new Size(94, 33);
            this.lblNavigation.TabIndex = 2;
            this.lblNavigation.Text = "No Record Found";
            this.lblNavigation.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tlpTopInputs
            // 
            this.tlpTopInputs.AutoSize = true;
            this.tlpTopInputs.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpTopInputs.ColumnCount = 8;
            this.tlpTopInputs.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0F));
            this.tlpTopInputs.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0F));
            this.tlpTopInputs.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopInputs.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopInputs.Controls.Add(this.txtBarcode, 7, 0);
            this.tlpTopInputs.Controls.Add(this.tlpDueDateFormType, 5, 1);
            this.tlpTopInputs.Controls.Add(this.lblAddress, 4, 3);
            this.tlpTopInputs.Controls.Add(this.lblPhone, 2, 3);
            this.tlpTopInputs.Controls.Add(this.lblName, 0, 3);
            this.tlpTopInputs.Controls.Add(this.lblDueDate, 4, 1);
            this.tlpTopInputs.Controls.Add(this.txtAddress, 5, 3);
            this.tlpTopInputs.Controls.Add(this.txtPhone, 3, 3);
            this.tlpTopInputs.Controls.Add(this.txtName, 1, 3);
            this.tlpTopInputs.Controls.Add(this.rcmbPartyTag, 3, 1);
            this.tlpTopInputs.Controls.Add(this.cmbAgent, 3, 2);
            this.tlpTopInputs.Controls.Add(this.lblAgent, 2, 2);
            this.tlpTopInputs.Controls.Add(this.rcmbPartyLedger, 1, 1);
            this.tlpTopInputs.Controls.Add(this.rcmbOrderRef, 7, 1);
            this.tlpTopInputs.Controls.Add(this.lblJobProcessNo, 6, 1);
            this.tlpTopInputs.Controls.Add(this.lblLocation, 0, 2);
            this.tlpTopInputs.Controls.Add(this.lblDocNo, 0, 0);
            this.tlpTopInputs.Controls.Add(this.lblRemarks, 4, 2);
            this.tlpTopInputs.Controls.Add(this.txtRemarks, 5, 2);
            this.tlpTopInputs.Controls.Add(this.lblPartyLedger, 0, 1);
            this.tlpTopInputs.Controls.Add(this.cmbLocation, 1, 2);
            this.tlpTopInputs.Controls.Add(this.lblPartyTag, 2, 1);
            this.tlpTopInputs.Controls.Add(this.lblBarcode, 6, 0);
            this.tlpTopInputs.Controls.Add(this.tlpDocInputFR, 1, 0);
            this.tlpTopInputs.Dock = DockStyle.Top;
            this.tlpTopInputs.Enabled = false;
            this.tlpTopInputs.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
            this.tlpTopInputs.Location = new Point(0, 70);
            this.tlpTopInputs.Name = "tlpTopInputs";
            this.tlpTopInputs.RowCount = 4;
            this.tlpTopInputs.RowStyles.Add(new RowStyle());
            this.tlpTopInputs.RowStyles.Add(new RowStyle());
            this.tlpTopInputs.RowStyles.Add(new RowStyle());
            this.tlpTopInputs.RowStyles.Add(new RowStyle());
            this.tlpTopInputs.Size = new Size(984, 107);
            this.tlpTopInputs.TabIndex = 2;
            // 
            // txtBarcode
            // 
            this.txtBarcode.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtBarcode.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtBarcode.Dock = DockStyle.Fill;
            this.txtBarcode.Location = new Point(813, 3);
            this.txtBarcode.MaxLength = 30;
            this.txtBarcode.Name = "txtBarcode" ;
            this.txtBarcode.Size = new Size(168, 20);
            this.txtBarcode.TabIndex = 3;
            this.txtBarcode.TrimTextOnLeave = true;
            this.txtBarcode.KeyDown += new KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // tlpDueDateFormType
            // 
            this.tlpDueDateFormType.AutoSize = true;
            this.tlpDueDateFormType.ColumnCount = 3;
            this.tlpDueDateFormType.ColumnStyles.Add(new ColumnStyle());
            this.tlpDueDateFormType.ColumnStyles.Add(new ColumnStyle());
            this.tlpDueDateFormType.ColumnStyles.Add(new ColumnStyle());
            this.tlpDueDateFormType.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.tlpDueDateFormType.Controls.Add(this.txtTaxFormType, 2, 0);
            this.tlpDueDateFormType.Controls.Add(this.lblTaxFormType, 1, 0);
            this.tlpDueDateFormType.Controls.Add(this.dtpDueDate, 0, 0);
            this.tlpDueDateFormType.Location = new Point(557, 26);
            this.tlpDueDateFormType.Margin = new Padding(0);
            this.tlpDueDateFormType.Name = "tlpDueDateFormType";
            this.tlpDueDateFormType.RowCount = 1;
            this.tlpDueDateFormType.RowStyles.Add(new RowStyle());
            this.tlpDueDateFormType.Size = new Size(200, 26);
            this.tlpDueDateFormType.TabIndex = 9;
            // 
            // txtTaxFormType
            // 
            this.txtTaxFormType.CharacterCasing = CharacterCasing.Upper;
            this.txtTaxFormType.Location = new Point(167, 3);
            this.txtTaxFormType.MaxLength = 10;
            this.txtTaxFormType.Name = "txtTaxFormType" ;
            this.txtTaxFormType.Size = new Size(30, 20);
            this.txtTaxFormType.TabIndex = 2;
            this.txtTaxFormType.TrimTextOnLeave = true;
            this.txtTaxFormType.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblTaxFormType
            // 
            this.lblTaxFormType.AutoSize = true;
            this.lblTaxFormType.Dock = DockStyle.Fill;
            this.lblTaxFormType.Location = new Point(104, 0);
            this.lblTaxFormType.Name = "lblTaxFormType";
            this.lblTaxFormType.Size = new Size(57, 26);
            this.lblTaxFormType.TabIndex = 1;
            this.lblTaxFormType.Text = "For&m Type";
            this.lblTaxFormType.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Dock = DockStyle.Fill;
            this.dtpDueDate.Location = new Point(3, 3);
            this.dtpDueDate.MinimumSize = new Size(95, 20);
            this.dtpDueDate.Name = "dtpDueDate" ;
            this.dtpDueDate.ReadOnly = true;
            this.dtpDueDate.Size = new Size(95, 20);
            this.dtpDueDate.TabIndex = 0;
            this.dtpDueDate.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Dock = DockStyle.Fill;
            this.lblAddress.Location = new Point(501, 81);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(53, 26);
            this.lblAddress.TabIndex = 23;
            this.lblAddress.Text = "Address";
            this.lblAddress.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Dock = DockStyle.Fill;
            this.lblPhone.Location = new Point(259, 81);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new Size(53, 26);
            this.lblPhone.TabIndex = 21;
            this.lblPhone.Text = "P&hone";
            this.lblPhone.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Dock = DockStyle.Fill;
            this.lblName.Location = new Point(3, 81);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(67, 26);
            this.lblName.TabIndex = 19;
            this.lblName.Text = "Name";
            this.lblName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDueDate
            // 
            this.lblDueDate.AutoSize = true;
            this.lblDueDate.Dock = DockStyle.Fill;
            this.lblDueDate.Location = new Point(501, 26);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new Size(53, 28);
            this.lblDueDate.TabIndex = 8;
            this.lblDueDate.Text = "D&ue Date";
            this.lblDueDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtAddress
            // 
            this.tlpTopInputs.SetColumnSpan(this.txtAddress, 3);
            this.txtAddress.Dock = DockStyle.Fill;
            this.txtAddress.Location = new Point(560, 84);
            this.txtAddress.MaxLength = 50;
            this.txtAddress.Name = "txtAddress" ;
            this.txtAddress.Size = new Size(421, 20);
            this.txtAddress.TabIndex = 24;
            this.txtAddress.TrimTextOnLeave = true;
            this.txtAddress.KeyDown += new KeyEventHandler(this.txtAddress_KeyDown);
            // 
            // txtPhone
            // 
            this.txtPhone.Dock = DockStyle.Fill;
            this.txtPhone.Location = new Point(318, 84);
            this.txtPhone.MaxLength = 50;
            this.txtPhone.Name = "txtPhone" ;
            this.txtPhone.Size = new Size(177, 20);
            this.txtPhone.TabIndex = 22;
            this.txtPhone.TrimTextOnLeave = true;
            this.txtPhone.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // txtName
            // 
            this.txtName.Dock = DockStyle.Fill;
            this.txtName.Location = new Point(76, 84);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName" ;
            this.txtName.Size = new Size(177, 20);
            this.txtName.TabIndex = 20;
            this.txtName.TrimTextOnLeave = true;
            this.txtName.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // rcmbPartyTag
            // 
            this.rcmbPartyTag.AutoLayoutPersistChange = true;
            this.rcmbPartyTag.AutoSearchEnabled = true;
            this.rcmbPartyTag.AutoSize = true;
            this.rcmbPartyTag.BorderStyle = BorderStyle.None;
            this.rcmbPartyTag.DefaultInvisibleColumns = ((List<int>)(resources.GetObject("rcmbPartyTag.DefaultInvisibleColumns")));
            this.rcmbPartyTag.Dock = DockStyle.Fill;
            this.rcmbPartyTag.Field1WidthSize = 65.0F;
            this.rcmbPartyTag.Field2WidthSize = 45.0F;
            this.rcmbPartyTag.Field3WidthSize = 0.0F;
            this.rcmbPartyTag.Field3WidthSizeType = SizeType.Absolute;
            this.rcmbPartyTag.Location = new Point(318, 29);
            this.rcmbPartyTag.Name = "rcmbPartyTag" ;
            this.rcmbPartyTag.Padding = new Padding(1);
            this.rcmbPartyTag.ShowDetailsButton = false;
            this.rcmbPartyTag.ShowInsertButton = false;
            this.rcmbPartyTag.Size = new Size(177, 22);
            this.rcmbPartyTag.TabIndex = 7;
            this.rcmbPartyTag.Tag = "0";
            this.rcmbPartyTag.TagObject = null;
            this.rcmbPartyTag.Text1 = "*Not Applicable";
            this.rcmbPartyTag.Text2 = "N/A";
            this.rcmbPartyTag.Text3 = "0";
            this.rcmbPartyTag.TotalFieldsVisible = 2;
            this.rcmbPartyTag.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbPartyTag_RComboBoxOptionsButtonClick);
            this.rcmbPartyTag.RComboBoxListSelected += new EventHandler(this.rcmbPartyTag_RComboBoxListSelected);
            this.rcmbPartyTag.KeyDown += new KeyEventHandler(this.rcmbPartyTag_KeyDown);
            // 
            // cmbAgent
            // 
            this.cmbAgent.Dock = DockStyle.Fill;
            this.cmbAgent.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbAgent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAgent.FormattingEnabled = true;
            this.cmbAgent.Location = new Point(318, 57);
            this.cmbAgent.Name = "cmbAgent" ;
            this.cmbAgent.Size = new Size(177, 21);
            this.cmbAgent.TabIndex = 16;
            this.cmbAgent.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            this.cmbAgent.Leave += new EventHandler(this.cmbAgent_Leave);
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Dock = DockStyle.Fill;
            this.lblAgent.Location = new Point(259, 54);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new Size(53, 27);
            this.lblAgent.TabIndex = 15;
            this.lblAgent.Text = "Agent";
            this.lblAgent.TextAlign = ContentAlignment.MiddleRight;
            this.lblAgent.UseMnemonic = false;
            // 
            // rcmbPartyLedger
            // 
            this.rcmbPartyLedger.AutoLayoutPersistChange = true;
            this.rcmbPartyLedger.AutoSearchEnabled = true;
            this.rcmbPartyLedger.AutoSize = true;
            this.rcmbPartyLedger.BorderStyle = BorderStyle.None;
            this.rcmbPartyLedger.DefaultInvisibleColumns = ((List<int>)(resources.GetObject("rcmbPartyLedger.DefaultInvisibleColumns")));
            this.rcmbPartyLedger.Dock = DockStyle.Fill;
            this.rcmbPartyLedger.Field1WidthSize = 100.0F;
            this.rcmbPartyLedger.Field2WidthSize = 50.0F;
            this.rcmbPartyLedger.Field2WidthSizeType = SizeType.Absolute;
            this.rcmbPartyLedger.Field3WidthSize = 80.0F;
            this.rcmbPartyLedger.Field3WidthSizeType = SizeType.Absolute;
            this.rcmbPartyLedger.InsertButtonText = "New Party [F11]";
            this.rcmbPartyLedger.Location = new Point(76, 29);
            this.rcmbPartyLedger.Name = "rcmbPartyLedger" ;
            this.rcmbPartyLedger.Padding = new Padding(1);
            this.rcmbPartyLedger.ShowDetailsButton = false;
            this.rcmbPartyLedger.Size = new Size(177, 22);
            this.rcmbPartyLedger.TabIndex = 5;
            this.rcmbPartyLedger.Tag = "0";
            this.rcmbPartyLedger.TagObject = null;
            this.rcmbPartyLedger.Text1 = "A/C";
            this.rcmbPartyLedger.Text3 = "0.00";
            this.rcmbPartyLedger.RComboBoxInsertButtonClick += new EventHandler(this.rcmbPartyLedger_RComboBoxInsertButtonClick);
            this.rcmbPartyLedger.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbPartyLedger_RComboBoxOptionsButtonClick);
            this.rcmbPartyLedger.RComboBoxListSelected += new EventHandler(this.rcmbPartyLedger_RComboBoxListSelected);
            this.rcmbPartyLedger.RComboBoxFilterOptionClicked += new EventHandler<FilterOption>(this.rcmbPartyLedger_RComboBoxFilterOptionClicked);
            this.rcmbPartyLedger.Enter += new EventHandler(this.rcmbPartyLedger_Enter);
            this.rcmbPartyLedger.KeyDown += new KeyEventHandler(this.rcmbPartyLedger_KeyDown);
            // 
            // rcmbOrderRef
            // 
            this.rcmbOrderRef.AutoLayoutPersistChange = true;
            this.rcmbOrderRef.AutoSearchEnabled = true;
            this.rcmbOrderRef.AutoSize = true;
            this.rcmbOrderRef.BorderStyle = BorderStyle.None;
            this.rcmbOrderRef.DefaultInvisibleColumns = ((List<int>)(resources.GetObject("rcmbOrderRef.DefaultInvisibleColumns")));
            this.rcmbOrderRef.Dock = DockStyle.Fill;
            this.rcmbOrderRef.Field1WidthSize = 50.0F;
            this.rcmbOrderRef.Field1WidthSizeType = SizeType.Absolute;
            this.rcmbOrderRef.Field2WidthSize = 100.0F;
            this.rcmbOrderRef.Field3WidthSize = 50.0F;
            this.rcmbOrderRef.Field3WidthSizeType = SizeType.Absolute;
            this.rcmbOrderRef.Location = new Point(813, 29);
            this.rcmbOrderRef.Name = "rcmbOrderRef" ;
            this.rcmbOrderRef.Padding = new Padding(1);
            this.rcmbOrderRef.ShowDetailsButton = false;
            this.rcmbOrderRef.ShowInsertButton = false;
            this.rcmbOrderRef.Size = new Size(168, 22);
            this.rcmbOrderRef.TabIndex = 12;
            this.rcmbOrderRef.TagObject = null;
            this.rcmbOrderRef.Text1 = "J00000";
            this.rcmbOrderRef.Text2 = "Direct Sale Document";
            this.rcmbOrderRef.Text3 = "P00000";
            this.rcmbOrderRef.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbOrderRef_RComboBoxOptionsButtonClick);
            this.rcmbOrderRef.RComboBoxListSelected += new EventHandler(this.rcmbOrderRef_RComboBoxListSelected);
            this.rcmbOrderRef.Enter += new EventHandler(this.rcmbOrderRef_Enter);
            this.rcmbOrderRef.KeyDown += new KeyEventHandler(this.rcmbOrderRef_KeyDown);
            // 
            // lblJobProcessNo
            // 
            this.lblJobProcessNo.AutoSize = true;
            this.lblJobProcessNo.Dock = DockStyle.Fill;
            this.lblJobProcessNo.Location = new Point(760, 26);
            this.lblJobProcessNo.Name = "lblJobProcessNo";
            this.lblJobProcessNo.Size = new Size(47, 28);
            this.lblJobProcessNo.TabIndex = 11;
            this.lblJobProcessNo.Text = "&Order";
            this.lblJobProcessNo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Dock = DockStyle.Fill;
            this.lblLocation.Location = new Point(3, 54);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new Size(67, 27);
            this.lblLocation.TabIndex = 13;
            this.lblLocation.Text = "Location";
            this.lblLocation.TextAlign = ContentAlignment.MiddleRight;
            this.lblLocation.UseMnemonic = false;
            // 
            // lblDocNo
            // 
            this.lblDocNo.AutoSize = true;
            this.lblDocNo.Dock = DockStyle.Fill;
            this.lblDocNo.Location = new Point(3, 0);
            this.lblDocNo.Name = "lblDocNo";
            this.lblDocNo.Size = new Size(67, 26);
            this.lblDocNo.TabIndex = 0;
            this.lblDocNo.Text = "Doc. &No.";
            this.lblDocNo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Dock = DockStyle.Fill;
            this.lblRemarks.Location = new Point(501, 54);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new Size(53, 27);
            this.lblRemarks.TabIndex = 17;
            this.lblRemarks.Text = "Remar&ks";
            this.lblRemarks.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtRemarks.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.tlpTopInputs.SetColumnSpan(this.txtRemarks, 3);
            this.txtRemarks.Dock = DockStyle.Fill;
            this.txtRemarks.Location = new Point(560, 57);
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Name = "txtRemarks" ;
            this.txtRemarks.Size = new Size(421, 20);
            this.txtRemarks.TabIndex = 18;
            this.txtRemarks.TrimTextOnLeave = true;
            this.txtRemarks.KeyDown += new KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // lblPartyLedger
            // 
            this.lblPartyLedger.AutoSize = true;
            this.lblPartyLedger.Dock = DockStyle.Fill;
            this.lblPartyLedger.Location = new Point(3, 26);
            this.lblPartyLedger.Name = "lblPartyLedger";
            this.lblPartyLedger.Size = new Size(67, 28);
            this.lblPartyLedger.TabIndex = 4;
            this.lblPartyLedger.Text = "Party &Ledger";
            this.lblPartyLedger.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmbLocation
            // 
            this.cmbLocation.Dock = DockStyle.Fill;
            this.cmbLocation.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLocation.FormattingEnabled = true;
            this.cmbLocation.Location = new Point(76, 57);
            this.cmbLocation.Name = "cmbLocation" ;
            this.cmbLocation.Size = new Size(177, 21);
            this.cmbLocation.TabIndex = 14;
            this.cmbLocation.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            this.cmbLocation.Leave += new EventHandler(this.cmbLocation_Leave);
            // 
            // lblPartyTag
            // 
            this.lblPartyTag.AutoSize = true;
            this.lblPartyTag.Dock = DockStyle.Fill;
            this.lblPartyTag.Location = new Point(259, 26);
            this.lblPartyTag.Name = "lblPartyTag";
            this.lblPartyTag.Size = new Size(53, 28);
            this.lblPartyTag.TabIndex = 6;
            this.lblPartyTag.Text = "Party Tag";
            this.lblPartyTag.TextAlign = ContentAlignment.MiddleRight;
            this.lblPartyTag.UseMnemonic = false;
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Dock = DockStyle.Fill;
            this.lblBarcode.Location = new Point(760, 0);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new Size(47, 26);
            this.lblBarcode.TabIndex = 2;
            this.lblBarcode.Text = "&Barcode";
            this.lblBarcode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tlpDocInputFR
            // 
            this.tlpDocInputFR.ColumnCount = 7;
            this.tlpTopInputs.SetColumnSpan(this.tlpDocInputFR, 5);
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle());
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle());
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle());
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle());
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0F));
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle());
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0F));
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.tlpDocInputFR.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.tlpDocInputFR.Controls.Add(this.rcmbDocumentLedger, 6, 0);
            this.tlpDocInputFR.Controls.Add(this.lblDocLedger, 5, 0);
            this.tlpDocInputFR.Controls.Add(this.txtRefNo, 4, 0);
            this.tlpDocInputFR.Controls.Add(this.lblRefNo, 3, 0);
            this.tlpDocInputFR.Controls.Add(this.txtDocNo, 0, 0);
            this.tlpDocInputFR.Controls.Add(this.dtpDocDate, 2, 0);
            this.tlpDocInputFR.Controls.Add(this.lblDocDate, 1, 0);
            this.tlpDocInputFR.Dock = DockStyle.Fill;
            this.tlpDocInputFR.Location = new Point(73, 0);
            this.tlpDocInputFR.Margin = new Padding(0);
            this.tlpDocInputFR.Name = "tlpDocInputFR";
            this.tlpDocInputFR.RowCount = 1;
            this.tlpDocInputFR.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0F));
            this.tlpDocInputFR.Size = new Size(684, 26);
            this.tlpDocInputFR.TabIndex = 1;
            // 
            // rcmbDocumentLedger
            // 
            this.rcmbDocumentLedger.AutoLayoutPersistChange = true;
            this.rcmbDocumentLedger.AutoSearchEnabled = true;
            this.rcmbDocumentLedger.AutoSize = true;
            this.rcmbDocumentLedger.BorderStyle = BorderStyle.None;
            this.rcmbDocumentLedger.DefaultInvisibleColumns = ((List<int>)(resources.GetObject("rcmbDocumentLedger.DefaultInvisibleColumns")));
            this.rcmbDocumentLedger.Dock = DockStyle.Fill;
            this.rcmbDocumentLedger.Field1WidthSize = 65.0F;
            this.rcmbDocumentLedger.Field2WidthSize = 45.0F;
            this.rcmbDocumentLedger.Field3WidthSize = 0.0F;
            this.rcmbDocumentLedger.Field3WidthSizeType = SizeType.Absolute;
            this.rcmbDocumentLedger.Location = new Point(526, 3);
            this.rcmbDocumentLedger.Name = "rcmbDocumentLedger" ;
            this.rcmbDocumentLedger.Padding = new Padding(1);
            this.rcmbDocumentLedger.ShowDetailsButton = false;
            this.rcmbDocumentLedger.Size = new Size(155, 20);
            this.rcmbDocumentLedger.TabIndex = 6;
            this.rcmbDocumentLedger.Tag = "0";
            this.rcmbDocumentLedger.TagObject = null;
            this.rcmbDocumentLedger.Text1 = "A/C";
            this.rcmbDocumentLedger.Text2 = "0.00";
            this.rcmbDocumentLedger.Text3 = "0";
            this.rcmbDocumentLedger.TotalFieldsVisible = 2;
            this.rcmbDocumentLedger.RComboBoxInsertButtonClick += new EventHandler(this.rcmbDocumentLedger_RComboBoxInsertButtonClick);
            this.rcmbDocumentLedger.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbDocumentLedger_RComboBoxOptionsButtonClick);
            this.rcmbDocumentLedger.RComboBoxListSelected += new EventHandler(this.rcmbDocumentLedger_RComboBoxListSelected);
            this.rcmbDocumentLedger.Enter += new EventHandler(this.rcmbDocumentLedger_Enter);
            this.rcmbDocumentLedger.KeyDown += new KeyEventHandler(this.rcmbDocumentLedger_KeyDown);
            // 
            // lblDocLedger
            // 
            this.lblDocLedger.AutoSize = true;
            this.lblDocLedger.Dock = DockStyle.Fill;
            this.lblDocLedger.Location = new Point(454, 0);
            this.lblDocLedger.Name = "lblDocLedger";
            this.lblDocLedger.Size = new Size(66, 26);
            this.lblDocLedger.TabIndex = 5;
            this.lblDocLedger.Text = "Do&c. Ledger";
            this.lblDocLedger.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtRefNo
            // 
            this.txtRefNo.Dock = DockStyle.Fill;
            this.txtRefNo.Location = new Point(294, 3);
            this.txtRefNo.MaxLength = 50;
            this.txtRefNo.Name = "txtRefNo" ;
            this.txtRefNo.Size = new Size(154, 20);
            this.txtRefNo.TabIndex = 4;
            this.txtRefNo.TrimTextOnLeave = true;
            this.txtRefNo.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Dock = DockStyle.Fill;
            this.lblRefNo.Location = new Point(241, 0);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new Size(47, 26);
            this.lblRefNo.TabIndex = 3;
            this.lblRefNo.Text = "&Ref. No.";
            this.lblRefNo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtDocNo
            // 
            this.txtDocNo.CharacterCasing = CharacterCasing.Upper;
            this.txtDocNo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtDocNo.Location = new Point(3, 3);
            this.txtDocNo.MaxLength = 15;
            this.txtDocNo.MinimumSize = new Size(95, 20);
            this.txtDocNo.Name = "txtDocNo" ;
            this.txtDocNo.ReadOnly = true;
            this.txtDocNo.Size = new Size(95, 20);
            this.txtDocNo.TabIndex = 0;
            this.txtDocNo.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            this.txtDocNo.Leave += new EventHandler(this.txtDocNo_Leave);
            // 
            // dtpDocDate
            // 
            this.dtpDocDate.Dock = DockStyle.Fill;
            this.dtpDocDate.Location = new Point(140, 3);
            this.dtpDocDate.MinimumSize = new Size(95, 20);
            this.dtpDocDate.Name = "dtpDocDate" ;
            this.dtpDocDate.ReadOnly = true;
            this.dtpDocDate.Size = new Size(95, 20);
            this.dtpDocDate.TabIndex = 2;
            this.dtpDocDate.ValueChanged += new EventHandler(this.dtpDocDate_ValueChanged);
            this.dtpDocDate.KeyDown += new KeyEventHandler(this.TopInputControls_SelectNext);
            // 
            // lblDocDate
            // 
            this.lblDocDate.AutoSize = true;
            this.lblDocDate.Dock = DockStyle.Fill;
            this.lblDocDate.Location = new Point(104, 0);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new Size(30, 26);
            this.lblDocDate.TabIndex = 1;
            this.lblDocDate.Text = "Da&te";
            this.lblDocDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabControl
            // 
            this.tabControl.ContextMenuStrip = this.ctxmnuTab;
            this.tabControl.Controls.Add(this.tbpProductDetails);
            this.tabControl.Controls.Add(this.tbpExchange);
            this.tabControl.Controls.Add(this.tbpTermDetails);
            this.tabControl.Controls.Add(this.tbpAdditional);
            this.tabControl.Controls.Add(this.tbpDiscTax);
            this.tabControl.Controls.Add(this.tbpJournal);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Enabled = false;
            this.tabControl.Location = new Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new Size(732, 211);
            this.tabControl.TabIndex = 0;
            this.tabControl.Selected += new TabControlEventHandler(this.tabControl_Selected);
            // 
            // ctxmnuTab
            //
            this.ctxmnuTab.Items.AddRange(new ToolStripItem[] { this.tsmiTabSkipSetting });
            this.ctxmnuTab.Name = "ctxmnuTab";
            this.ctxmnuTab.Size = new Size(159, 26);
            // 
            // tsmiTabSkipSetting
            // 
            this.tsmiTabSkipSetting.Name = "tsmiTabSkipSetting";
            this.tsmiTabSkipSetting.Size = new Size(158, 22);
            this.tsmiTabSkipSetting.Text = "Tab Skip Setting";
            this.tsmiTabSkipSetting.Click += new EventHandler(this.tsmiTabSkipSetting_Click);
            // 
            // tbpProductDetails
            // 
            this.tbpProductDetails.Controls.Add(this.vcmbProducts);
            this.tbpProductDetails.Controls.Add(this.dgvProducts);
            this.tbpProductDetails.ForeColor = SystemColors.ControlText;
            this.tbpProductDetails.Location = new Point(4, 22);
            this.tbpProductDetails.Name = "tbpProductDetails";
            this.tbpProductDetails.Padding = new Padding(3);
            this.tbpProductDetails.Size = new Size(724, 185);
            this.tbpProductDetails.TabIndex = 0;
            this.tbpProductDetails.Text = "Product Details [F6]";
            this.tbpProductDetails.ToolTipText = "Transaction Product";
            // 
            // vcmbProducts
            // 
            this.vcmbProducts.AutoLayoutPersistChange = true;
            this.vcmbProducts.ButtonVisibleRefresh = true;
            this.vcmbProducts.Location = new Point(55, 73);
            this.vcmbProducts.Name = "vcmbProducts" ;
            this.vcmbProducts.Size = new Size(151, 22);
            this.vcmbProducts.TabIndex = 2;
            this.vcmbProducts.Visible = false;
            this.vcmbProducts.RowSelected += new VComboBox.VirtualDGVRowSelected(this.vcmbProducts_RowSelected);
            this.vcmbProducts.PopupClosed += new EventHandler(this.vcmbProducts_PopupClosed);
            this.vcmbProducts.DetailsButtonClick += new EventHandler(this.vcmbProducts_DetailsButtonClick);
            this.vcmbProducts.InsertButtonClick += new EventHandler(this.vcmbProducts_InsertButtonClick);
            this.vcmbProducts.RefreshButtonClick += new EventHandler(this.vcmbProducts_RefreshButtonClick);
            // 
            // dgvProducts
            // 
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            this.dgvProducts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProducts.Columns.AddRange(new DataGridViewColumn[] { this.colSL, this.colLocation, this.colBarcodeSearch, this.colProduct, this.colHSN, this.colMRP, this.colQty, this.colUnitQty, this.colQtyAdj, this.colUnitAdj, this.colRate, this.colProductValue, this.colCashDiscPercent, this.colCashDiscAmount, this.colDiscountAmount, this.colTaxable, this.colTax, this.colNetAmt, this.colDescription, this.colAgent, this.colDocLedger });
            this.dgvProducts.ContextMenuStrip = this.ctxmnuProductDGV;
            this.dgvProducts.Dock = DockStyle.Fill;
            this.dgvProducts.Location = new Point(3, 3);
            this.dgvProducts.Margin = new Padding(3, 3, 3, 10);
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProducts.Size = new Size(718, 179);
            this.dgvProducts.TabIndex = 0;
            this.dgvProducts.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvProducts_CellBeginEdit);
            this.dgvProducts.CellEndEdit += new DataGridViewCellEventHandler(this.dgvProducts_CellEndEdit);
            this.dgvProducts.CellEnter += new DataGridViewCellEventHandler(this.dgvProducts_CellEnter);
            this.dgvProducts.CellValidating += new DataGridViewCellValidatingEventHandler(this.DGV_MyItemComboIssueResolve_CellValidating);
            this.dgvProducts.CellValueChanged += new DataGridViewCellEventHandler(this.dgvProducts_CellValueChanged);
            this.dgvProducts.DataError += new DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
            this.dgvProducts.RowEnter += new DataGridViewCellEventHandler(this.dgvProducts_RowEnter);
            this.dgvProducts.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvProducts_RowsAdded);
            this.dgvProducts.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvProducts_RowsRemoved);
            this.dgvProducts.KeyDown += new KeyEventHandler(this.dgvProducts_KeyDown);
            // 
            // colSL
            // 
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            this.colSL.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSL.HeaderText = "SL.";
            this.colSL.MinimumWidth = 25;
            this.colSL.Name = "colSL";
            this.colSL.ReadOnly = true;
            this.colSL.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colSL.ToolTipText = "Serial No.";
            this.colSL.Width = 25;
            // 
            // colLocation
            // 
            this.colLocation.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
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
            this.colBarcodeSearch.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colBarcodeSearch.ToolTipText = "Select Product by Barcode input";
            this.colBarcodeSearch.Width = 60;
            // 
            // colProduct
            // 
            this.colProduct.HeaderText = "Product";
            this.colProduct.MinimumWidth = 150;
            this.colProduct.Name = "colProduct";
            this.colProduct.ReadOnly = true;
            this.colProduct.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colProduct.ToolTipText = "Saleable Products";
            this.colProduct.Width = 200;
            // 
            // colHSN
            // 
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            this.colHSN.DefaultCellStyle = dataGridViewCellStyle3;
            this.colHSN.HeaderText = "HSN/SAC";
            this.colHSN.MinimumWidth = 50;
            this.colHSN.Name = "colHSN";
            this.colHSN.ReadOnly = true;
            this.colHSN.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colHSN.ToolTipText = "Product HSN or Service SAC";
            this.colHSN.Width = 60;
            // 
            // colMRP
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Format = "0.00";
            this.colMRP.DefaultCellStyle = dataGridViewCellStyle4;
            this.colMRP.HeaderText = "MRP";
            this.colMRP.MaxInputLength = 15;
            this.colMRP.MinimumWidth = 45;
            this.colMRP.Name = "colMRP";
            this.colMRP.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colMRP.ToolTipText = "Product MRP";
            this.colMRP.Width = 60;
            // 
            // colQty
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.ForeColor = Color.ForestGreen;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.colQty.HeaderText = "Quantity";
            this.colQty.MaxInputLength = 15;
            this.colQty.MinimumWidth = 45;
            this.colQty.Name = "colQty";
            this.colQty.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colQty.ToolTipText = "Quantity";
            this.colQty.Width = 60;
            // 
            // colUnitQty
            // 
            this.colUnitQty.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnitQty.HeaderText = "Unit";
            this.colUnitQty.MinimumWidth = 30;
            this.colUnitQty.Name = "colUnitQty";
            this.colUnitQty.Resizable = DataGridViewTriState.True;
            this.colUnitQty.ToolTipText = "Unit for Quantity";
            this.colUnitQty.Width = 60;
            // 
            // colQtyAdj
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.ForeColor = Color.ForestGreen;
            this.colQtyAdj.DefaultCellStyle = dataGridViewCellStyle6;
            this.colQtyAdj.HeaderText = "Adjust";
            this.colQtyAdj.MaxInputLength = 15;
            this.colQtyAdj.MinimumWidth = 45;
            this.colQtyAdj.Name = "colQtyAdj";
            this.colQtyAdj.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colQtyAdj.ToolTipText = "Adjustment Quantity";
            this.colQtyAdj.Width = 60;
            // 
            // colUnitAdj
            // 
            this.colUnitAdj.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnitAdj.HeaderText = "Unit";
            this.colUnitAdj.MinimumWidth = 30;
            this.colUnitAdj.Name = "colUnitAdj";
            this.colUnitAdj.Resizable = DataGridViewTriState.True;
            this.colUnitAdj.ToolTipText = "Unit for Adjustment";
            this.colUnitAdj.Width = 60;
            // 
            // colRate
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.00";
            this.colRate.DefaultCellStyle = dataGridViewCellStyle7;
            this.colRate.HeaderText = "Rate";
            this.colRate.MaxInputLength = 15;
            this.colRate.MinimumWidth = 45;
            this.colRate.Name = "colRate";
            this.colRate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colRate.ToolTipText = "Product Rate";
            this.colRate.Width = 60;
            // 
            // colProductValue
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "0.00";
            this.colProductValue.DefaultCellStyle = dataGridViewCellStyle8;
            this.colProductValue.HeaderText = "Prod.-Val";
            this.colProductValue.MaxInputLength = 20;
            this.colProductValue.MinimumWidth = 45;
            this.colProductValue.Name = "colProductValue";
            this.colProductValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colProductValue.ToolTipText = "Product Value";
            this.colProductValue.Width = 70;
            // 
            // colCashDiscPercent
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "0.00";
            this.colCashDiscPercent.DefaultCellStyle = dataGridViewCellStyle9;
            this.colCashDiscPercent.HeaderText = "CDisc%";
            this.colCashDiscPercent.MaxInputLength = 15;
            this.colCashDiscPercent.MinimumWidth = 45;
            this.colCashDiscPercent.Name = "colCashDiscPercent";
            this.colCashDiscPercent.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCashDiscPercent.ToolTipText = "Cash Discount Percent";
            this.colCashDiscPercent.Width = 70;
            // 
            // colCashDiscAmount
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "0.00";
            this.colCashDiscAmount.DefaultCellStyle = dataGridViewCellStyle10;
            this.colCashDiscAmount.HeaderText = "CD-Amt.";
            this.colCashDiscAmount.MaxInputLength = 15;
            this.colCashDiscAmount.MinimumWidth = 45;
            this.colCashDiscAmount.Name = "colCashDiscAmount";
            this.colCashDiscAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCashDiscAmount.ToolTipText = "Cash Discount Amount";
            this.colCashDiscAmount.Width = 70;
            // 
            // colDiscountAmount
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.ForeColor = Color.CornflowerBlue;
            dataGridViewCellStyle11.Format = "0.00";
            this.colDiscountAmount.DefaultCellStyle = dataGridViewCellStyle11;
            this.colDiscountAmount.HeaderText = "Discount";
            this.colDiscountAmount.MaxInputLength = 20;
            this.colDiscountAmount.MinimumWidth = 45;
            this.colDiscountAmount.Name = "colDiscountAmount";
            this.colDiscountAmount.ReadOnly = true;
            this.colDiscountAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colDiscountAmount.ToolTipText = "Discount Allowed Amount";
            this.colDiscountAmount.Width = 70;
            // 
            // colTaxable
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = SystemColors.Control;
            dataGridViewCellStyle12.Format = "0.00";
            this.colTaxable.DefaultCellStyle = dataGridViewCellStyle12;
            this.colTaxable.HeaderText = "Taxable";
            this.colTaxable.MaxInputLength = 20;
            this.colTaxable.MinimumWidth = 45;
            this.colTaxable.Name = "colTaxable";
            this.colTaxable.ReadOnly = true;
            this.colTaxable.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTaxable.ToolTipText = "Taxable Amount";
            this.colTaxable.Width = 70;
            // 
            // colTax
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.ForeColor = Color.SaddleBrown;
            dataGridViewCellStyle13.Format = "0.00";
            this.colTax.DefaultCellStyle = dataGridViewCellStyle13;
            this.colTax.HeaderText = "Tax";
            this.colTax.MaxInputLength = 20;
            this.colTax.MinimumWidth = 45;
            this.colTax.Name = "colTax";
            this.colTax.ReadOnly = true;
            this.colTax.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTax.ToolTipText = "Tax Amount";
            this.colTax.Width = 60;
            // 
            // colNetAmt
            // 
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = SystemColors.Control;
            dataGridViewCellStyle14.Format = "0.00";
            this.colNetAmt.DefaultCellStyle = dataGridViewCellStyle14;
            this.colNetAmt.HeaderText = "Net";
            this.colNetAmt.MaxInputLength = 20;
            this.colNetAmt.MinimumWidth = 60;
            this.colNetAmt.Name = "colNetAmt";
            this.colNetAmt.ReadOnly = true;
            this.colNetAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colNetAmt.ToolTipText = "Net Amount";
            this.colNetAmt.Width = 70;
            // 
            // colDescription
            // 
            this.colDescription.HeaderText = "Description";
            this.colDescription.MaxInputLength = 255;
            this.colDescription.MinimumWidth = 20;
            this.colDescription.Name = "colDescription";
            this.colDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colDescription.ToolTipText = "Row Level Narration";
            // 
            // colAgent
            // 
            this.colAgent.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colAgent.HeaderText = "Agent";
            this.colAgent.MinimumWidth = 20;
            this.colAgent.Name = "colAgent";
            this.colAgent.ToolTipText = "Product Level Agent";
            // 
            // colDocLedger
            // 
            this.colDocLedger.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colDocLedger.HeaderText = "Doc-Ledger";
            this.colDocLedger.MinimumWidth = 20;
            this.colDocLedger.Name = "colDocLedger";
            this.colDocLedger.ToolTipText = "Product Level Document Ledger";
            // 
            // ctxmnuProductDGV
            // 
            this.ctxmnuProductDGV.Items.AddRange(new ToolStripItem[] { this.tsmiProdDGVInsertRow, this.tsmiProdDGVDelRow, this.tsmiProdDGVSep1, this.tsmiProdDGVExport, this.tsmiProdDGVSep2, this.tsmiProdGridColVisibleSkipSetting });
            this.ctxmnuProductDGV.Name = "contextMenuDGV";
            this.ctxmnuProductDGV.Size = new Size(188, 104);
            this.ctxmnuProductDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuProductDGV_Opening);
            // 
            // tsmiProdDGVInsertRow
            // 
            this.tsmiProdDGVInsertRow.Name = "tsmiProdDGVInsertRow";
            this.tsmiProdDGVInsertRow.Size = new Size(187, 22);
            this.tsmiProdDGVInsertRow.Text = "Insert Row";
            this.tsmiProdDGVInsertRow.Click += new EventHandler(this.tsmiProdDGVInsertRow_Click);
            // 
            // tsmiProdDGVDelRow
            // 
            this.tsmiProdDGVDelRow.Name = "tsmiProdDGVDelRow";
            this.tsmiProdDGVDelRow.Size = new Size(187, 22);
            this.tsmiProdDGVDelRow.Text = "Delete Row";
            this.tsmiProdDGVDelRow.Click += new EventHandler(this.tsmiProdDGVDelRow_Click);
            // 
            // tsmiProdDGVSep1
            // 
            this.tsmiProdDGVSep1.Name = "tsmiProdDGVSep1";
            this.tsmiProdDGVSep1.Size = new Size(184, 6);
            // 
            // tsmiProdDGVExport
            // 
            this.tsmiProdDGVExport.Name = "tsmiProdDGVExport";
            this.tsmiProdDGVExport.Size = new Size(187, 22);
            this.tsmiProdDGVExport.Text = "Export";
            this.tsmiProdDGVExport.Click += new EventHandler(this.tsmiProdDGVExport_Click);
            // 
            // tsmiProdDGVSep2
            //
            this.tsmiProdDGVSep2.Name = "tsmiProdDGVSep2";
            this.tsmiProdDGVSep2.Size = new Size(184, 6);
            // 
            // tsmiProdGridColVisibleSkipSetting
            // 
            this.tsmiProdGridColVisibleSkipSetting.Name = "tsmiProdGridColVisibleSkipSetting";
            this.tsmiProdGridColVisibleSkipSetting.Size = new Size(187, 22);
            this.tsmiProdGridColVisibleSkipSetting.Text = "Column Visible / Skip";
            this.tsmiProdGridColVisibleSkipSetting.Click += new EventHandler(this.tsmiProdGridColVisibleSkipSetting_Click);
            // 
            // tbpExchange
            // 
            this.tbpExchange.Controls.Add(this.dgvProductsEx);
            this.tbpExchange.Location = new Point(4, 22);
            this.tbpExchange.Name = "tbpExchange";
            this.tbpExchange.Padding = new Padding(3);
            this.tbpExchange.Size = new Size(724, 185);
            this.tbpExchange.TabIndex = 6;
            this.tbpExchange.Text = "Exchange [F7]";
            this.tbpExchange.ToolTipText = "Exchange Product";
            // 
            // dgvProductsEx
            // 
            dataGridViewCellStyle15.BackColor = Color.WhiteSmoke;
            this.dgvProductsEx.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle15;
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = Color.Moccasin;
            dataGridViewCellStyle16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle16.ForeColor = Color.Brown;
            dataGridViewCellStyle16.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = DataGridViewTriState.True;
            this.dgvProductsEx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvProductsEx.Columns.AddRange(new DataGridViewColumn[] { this.colSLEx, this.colLocationEx, this.colBarcodeSearchEx, this.colProductEx, this.colHSNEx, this.colMRPEx, this.colQtyEx, this.colUnitQtyEx, this.colQtyAdjEx, this.colUnitAdjEx, this.colRateEx, this.colProductValueEx, this.colCashDiscPercentEx, this.colCashDiscAmountEx, this.colDiscountAmountEx, this.colTaxableEx, this.colTaxEx, this.colNetAmtEx, this.colDescriptionEx, this.colAgentEx, this.colDocLedgerEx });
            this.dgvProductsEx.ContextMenuStrip = this.ctxmnuExchangeDGV;
            this.dgvProductsEx.Dock = DockStyle.Fill;
            this.dgvProductsEx.Location = new Point(3, 3);
            this.dgvProductsEx.Margin = new Padding(3, 3, 3, 10);
            this.dgvProductsEx.Name = "dgvProductsEx";
            this.dgvProductsEx.RowHeadersVisible = false;
            this.dgvProductsEx.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProductsEx.Size = new Size(718, 179);
            this.dgvProductsEx.TabIndex = 1;
            this.dgvProductsEx.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvProductsEx_CellBeginEdit);
            this.dgvProductsEx.CellEndEdit += new DataGridViewCellEventHandler(this.dgvProductsEx_CellEndEdit);
            this.dgvProductsEx.CellEnter += new DataGridViewCellEventHandler(this.dgvProductsEx_CellEnter);
            this.dgvProductsEx.CellValidating += new DataGridViewCellValidatingEventHandler(this.DGV_MyItemComboIssueResolve_CellValidating);
            this.dgvProductsEx.CellValueChanged += new DataGridViewCellEventHandler(this.dgvProductsEx_CellValueChanged);
            this.dgvProductsEx.DataError += new DataGridViewDataErrorEventHandler(this.dgvProductsEx_DataError);
            this.dgvProductsEx.RowEnter += new DataGridViewCellEventHandler(this.dgvProductsEx_RowEnter);
            this.dgvProductsEx.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvProductsEx_RowsAdded);
            this.dgvProductsEx.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvProductsEx_RowsRemoved);
            this.dgvProductsEx.KeyDown += new KeyEventHandler(this.dgvProductsEx_KeyDown);
            // 
            // colSLEx
            // 
            dataGridViewCellStyle17.BackColor = SystemColors.Control;
            this.colSLEx.DefaultCellStyle = dataGridViewCellStyle17;
            this.colSLEx.HeaderText = "SL.";
            this.colSLEx.MinimumWidth = 25;
            this.colSLEx.Name = "colSLEx";
            this.colSLEx.ReadOnly = true;
            this.colSLEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colSLEx.ToolTipText = "Serial No.";
            this.colSLEx.Width = 25;
            // 
            // colLocationEx
            // 
            this.colLocationEx.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colLocationEx.HeaderText = "Location";
            this.colLocationEx.MinimumWidth = 20;
            this.colLocationEx.Name = "colLocationEx";
            this.colLocationEx.ToolTipText = "Store or Godown Location";
            // 
            // colBarcodeSearchEx
            // 
            this.colBarcodeSearchEx.HeaderText = "Barcode";
            this.colBarcodeSearchEx.MaxInputLength = 30;
            this.colBarcodeSearchEx.MinimumWidth = 55;
            this.colBarcodeSearchEx.Name = "colBarcodeSearchEx";
            this.colBarcodeSearchEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colBarcodeSearchEx.ToolTipText = "Select Product by Barcode input";
            this.colBarcodeSearchEx.Width = 65;
            // 
            // colProductEx
            // 
            this.colProductEx.HeaderText = "Product";
            this.colProductEx.MinimumWidth = 150;
            this.colProductEx.Name = "colProductEx";
            this.colProductEx.ReadOnly = true;
            this.colProductEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colProductEx.ToolTipText = "Saleable Products";
            this.colProductEx.Width = 200;
            // 
            // colHSNEx
            // 
            dataGridViewCellStyle18.BackColor = SystemColors.Control;
            this.colHSNEx.DefaultCellStyle = dataGridViewCellStyle18;
            this.colHSNEx.HeaderText = "HSN/SAC";
            this.colHSNEx.MinimumWidth = 50;
            this.colHSNEx.Name = "colHSNEx";
            this.colHSNEx.ReadOnly = true;
            this.colHSNEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colHSNEx.ToolTipText = "Product HSN or Service SAC";
            this.colHSNEx.Width = 60;
            // 
            // colMRPEx
            // 
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.BackColor = SystemColors.Control;
            dataGridViewCellStyle21.Format = "0.00";
            this.colMRPEx.DefaultCellStyle = dataGridViewCellStyle21;
            this.colMRPEx.HeaderText = "MRP";
            this.colMRPEx.MaxInputLength = 15;
            this.colMRPEx.MinimumWidth = 45;
            this.colMRPEx.Name = "colMRPEx";
            this.colMRPEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colMRPEx.ToolTipText = "Product MRP";
            this.colMRPEx.Width = 60;
            // 
            // colQtyEx
            // 
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.ForeColor = Color.ForestGreen;
            this.colQtyEx.DefaultCellStyle = dataGridViewCellStyle22;
            this.colQtyEx.HeaderText = "Quantity";
            this.colQtyEx.MaxInputLength = 15;
            this.colQtyEx.MinimumWidth = 45;
            this.colQtyEx.Name = "colQtyEx";
            this.colQtyEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colQtyEx.ToolTipText = "Quantity";
            this.colQtyEx.Width = 60;
            // 
            // colUnitQtyEx
            // 
            this.colUnitQtyEx.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnitQtyEx.HeaderText = "Unit";
            this.colUnitQtyEx.MinimumWidth = 30;
            this.colUnitQtyEx.Name = "colUnitQtyEx";
            this.colUnitQtyEx.Resizable = DataGridViewTriState.True;
            this.colUnitQtyEx.ToolTipText = "Unit for Quantity";
            this.colUnitQtyEx.Width = 60;
            // 
            // colQtyAdjEx
            // 
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.ForeColor = Color.ForestGreen;
            this.colQtyAdjEx.DefaultCellStyle = dataGridViewCellStyle19;
            this.colQtyAdjEx.HeaderText = "Adjust";
            this.colQtyAdjEx.MaxInputLength = 15;
            this.colQtyAdjEx.MinimumWidth = 45;
            this.colQtyAdjEx.Name = "colQtyAdjEx";
            this.colQtyAdjEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colQtyAdjEx.ToolTipText = "Adjustment Quantity";
            this.colQtyAdjEx.Width = 60;
            // 
            // colUnitAdjEx
            // 
            this.colUnitAdjEx.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colUnitAdjEx.HeaderText = "Unit";
            this.colUnitAdjEx.MinimumWidth = 30;
            this.colUnitAdjEx.Name = "colUnitAdjEx";
            this.colUnitAdjEx.Resizable = DataGridViewTriState.True;
            this.colUnitAdjEx.ToolTipText = "Unit for Adjustment";
            this.colUnitAdjEx.Width = 60;
            // 
            // colRateEx
            // 
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "0.00";
            this.colRateEx.DefaultCellStyle = dataGridViewCellStyle23;
            this.colRateEx.HeaderText = "Rate";
            this.colRateEx.MaxInputLength = 15;
            this.colRateEx.MinimumWidth = 45;
            this.colRateEx.Name = "colRateEx";
            this.colRateEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colRateEx.ToolTipText = "Product Rate";
            this.colRateEx.Width = 60;
            // 
            // colProductValueEx
            // 
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "0.00";
            this.colProductValueEx.DefaultCellStyle = dataGridViewCellStyle24;
            this.colProductValueEx.HeaderText = "Prod.-Val";
            this.colProductValueEx.MaxInputLength = 20;
            this.colProductValueEx.MinimumWidth = 45;
            this.colProductValueEx.Name = "colProductValueEx";
            this.colProductValueEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colProductValueEx.ToolTipText = "Product Value";
            this.colProductValueEx.Width = 70;
            // 
            // colCashDiscPercentEx
            // 
            dataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "0.00";
            this.colCashDiscPercentEx.DefaultCellStyle = dataGridViewCellStyle25;
            this.colCashDiscPercentEx.HeaderText = "CDisc%";
            this.colCashDiscPercentEx.MaxInputLength = 15;
            this.colCashDiscPercentEx.MinimumWidth = 45;
            this.colCashDiscPercentEx.Name = "colCashDiscPercentEx";
            this.colCashDiscPercentEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCashDiscPercentEx.ToolTipText = "Cash Discount Percent";
            this.colCashDiscPercentEx.Width = 70;
            // 
            // colCashDiscAmountEx
            // 
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "0.00";
            this.colCashDiscAmountEx.DefaultCellStyle = dataGridViewCellStyle26;
            this.colCashDiscAmountEx.HeaderText = "CD-Amt.";
            this.colCashDiscAmountEx.MaxInputLength = 15;
            this.colCashDiscAmountEx.MinimumWidth = 45;
            this.colCashDiscAmountEx.Name = "colCashDiscAmountEx";
            this.colCashDiscAmountEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCashDiscAmountEx.ToolTipText = "Cash Discount Amount";
            this.colCashDiscAmountEx.Width = 70;
            // 
            // colDiscountAmountEx
            // 
            dataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.ForeColor = Color.CornflowerBlue;
            dataGridViewCellStyle27.Format = "0.00";
            this.colDiscountAmountEx.DefaultCellStyle = dataGridViewCellStyle27;
            this.colDiscountAmountEx.HeaderText = "Discount";
            this.colDiscountAmountEx.MaxInputLength = 20;
            this.colDiscountAmountEx.MinimumWidth = 45;
            this.colDiscountAmountEx.Name = "colDiscountAmountEx";
            this.colDiscountAmountEx.ReadOnly = true;
            this.colDiscountAmountEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colDiscountAmountEx.ToolTipText = "Discount Allowed Amount";
            this.colDiscountAmountEx.Width = 70;
            // 
            // colTaxableEx
            // 
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.BackColor = SystemColors.Control;
            dataGridViewCellStyle28.Format = "0.00";
            this.colTaxableEx.DefaultCellStyle = dataGridViewCellStyle28;
            this.colTaxableEx.HeaderText = "Taxable";
            this.colTaxableEx.MaxInputLength = 20;
            this.colTaxableEx.MinimumWidth = 45;
            this.colTaxableEx.Name = "colTaxableEx";
            this.colTaxableEx.ReadOnly = true;
            this.colTaxableEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTaxableEx.ToolTipText = "Taxable Amount";
            this.colTaxableEx.Width = 70;
            // 
            // colTaxEx
            // 
            dataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.ForeColor = Color.SaddleBrown;
            dataGridViewCellStyle29.Format = "0.00";
            this.colTaxEx.DefaultCellStyle = dataGridViewCellStyle29;
            this.colTaxEx.HeaderText = "Tax";
            this.colTaxEx.MaxInputLength = 20;
            this.colTaxEx.MinimumWidth = 45;
            this.colTaxEx.Name = "colTaxEx";
            this.colTaxEx.ReadOnly = true;
            this.colTaxEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTaxEx.ToolTipText = "Tax Amount";
            this.colTaxEx.Width = 60;
            // 
            // colNetAmtEx
            // 
            dataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.BackColor = SystemColors.Control;
            dataGridViewCellStyle30.Format = "0.00";
            this.colNetAmtEx.DefaultCellStyle = dataGridViewCellStyle30;
            this.colNetAmtEx.HeaderText = "Net";
            this.colNetAmtEx.MaxInputLength = 20;
            this.colNetAmtEx.MinimumWidth = 60;
            this.colNetAmtEx.Name = "colNetAmtEx";
            this.colNetAmtEx.ReadOnly = true;
            this.colNetAmtEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colNetAmtEx.ToolTipText = "Net Amount";
            this.colNetAmtEx.Width = 70;
            // 
            // colDescriptionEx
            // 
            this.colDescriptionEx.HeaderText = "Description";
            this.colDescriptionEx.MaxInputLength = 255;
            this.colDescriptionEx.MinimumWidth = 20;
            this.colDescriptionEx.Name = "colDescriptionEx";
            this.colDescriptionEx.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colDescriptionEx.ToolTipText = "Row Level Narration";
            // 
            // colAgentEx
            // 
            this.colAgentEx.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colAgentEx.HeaderText = "Agent";
            this.colAgentEx.MinimumWidth = 20;
            this.colAgentEx.Name = "colAgentEx";
            this.colAgentEx.ToolTipText = "Product Level Agent";
            // 
            // colDocLedgerEx
            // 
            this.colDocLedgerEx.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colDocLedgerEx.HeaderText = "Doc-Ledger";
            this.colDocLedgerEx.MinimumWidth = 20;
            this.colDocLedgerEx.Name = "colDocLedgerEx";
            this.colDocLedgerEx.ToolTipText = "Product Level Document Ledger";
            // 
            // ctxmnuExchangeDGV
            // 
            this.ctxmnuExchangeDGV.Items.AddRange(new ToolStripItem[] { this.tsmiExchangeDGVInsertRow, this.tsmiExchangeDGVDelRow, this.tsmiExchangeDGVSep1, this.tsmiExchangeDGVExport, this.tsmiExchangeDGVSep2, this.tsmiExchangeGridColVisibleSkipSetting });
            this.ctxmnuExchangeDGV.Name = "contextMenuDGV";
            this.ctxmnuExchangeDGV.Size = new Size(188, 104);
            this.ctxmnuExchangeDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuExchangeDGV_Opening);
            // 
            // tsmiExchangeDGVInsertRow
            // 
            this.tsmiExchangeDGVInsertRow.Name = "tsmiExchangeDGVInsertRow";
            this.tsmiExchangeDGVInsertRow.Size = new Size(187, 22);
            this.tsmiExchangeDGVInsertRow.Text = "Insert Row";
            this.tsmiExchangeDGVInsertRow.Click += new EventHandler(this.tsmiExchangeDGVInsertRow_Click);
            // 
            // tsmiExchangeDGVDelRow
            // 
            this.tsmiExchangeDGVDelRow.Name = "tsmiExchangeDGVDelRow";
            this.tsmiExchangeDGVDelRow.Size = new Size(187, 22);
            this.tsmiExchangeDGVDelRow.Text = "Delete Row";
            this.tsmiExchangeDGVDelRow.Click += new EventHandler(this.tsmiExchangeDGVDelRow_Click);
            // 
            // tsmiExchangeDGVSep1
            // 
            this.tsmiExchangeDGVSep1.Name = "tsmiExchangeDGVSep1";
            this.tsmiExchangeDGVSep1.Size = new Size(184, 6);
            // 
            // tsmiExchangeDGVExport
            // 
            this.tsmiExchangeDGVExport.Name = "tsmiExchangeDGVExport";
            this.tsmiExchangeDGVExport.Size = new Size(187, 22);
            this.tsmiExchangeDGVExport.Text = "Export";
            this.tsmiExchangeDGVExport.Click += new EventHandler(this.tsmiExchangeDGVExport_Click);
            // 
            // tsmiExchangeDGVSep2
            // 
            this.tsmiExchangeDGVSep2.Name = "tsmiExchangeDGVSep2";
            this.tsmiExchangeDGVSep2.Size = new Size(184, 6);
            // 
            // tsmiExchangeGridColVisibleSkipSetting
            // 
            this.tsmiExchangeGridColVisibleSkipSetting.Name = "tsmiExchangeGridColVisibleSkipSetting";
            this.tsmiExchangeGridColVisibleSkipSetting.Size = new Size(187, 22);
            this.tsmiExchangeGridColVisibleSkipSetting.Text = "Column Visible / Skip";
            this.tsmiExchangeGridColVisibleSkipSetting.Click += new EventHandler(this.tsmiExchangeGridColVisibleSkipSetting_Click);
            // 
            // tbpTermDetails
            // 
            this.tbpTermDetails.Controls.Add(this.rcmbTDLedger);
            this.tbpTermDetails.Controls.Add(this.dgvTermDetails);
            this.tbpTermDetails.Controls.Add(this.gbRoundOff);
            this.tbpTermDetails.Location = new Point(4, 22);
            this.tbpTermDetails.Name = "tbpTermDetails";
            this.tbpTermDetails.Padding = new Padding(3);
            this.tbpTermDetails.Size = new Size(724, 185);
            this.tbpTermDetails.TabIndex = 1;
            this.tbpTermDetails.Text = "Term Details [F8]";
            this.tbpTermDetails.ToolTipText = "Term Ledger on Overall Document";
            // 
            // rcmbTDLedger
            // 
            this.rcmbTDLedger.AutoLayoutPersistChange = true;
            this.rcmbTDLedger.AutoSearchEnabled = true;
            this.rcmbTDLedger.BorderStyle = BorderStyle.None;
            this.rcmbTDLedger.DefaultInvisibleColumns = ((List<int>)(resources.GetObject("rcmbTDLedger.DefaultInvisibleColumns")));
            this.rcmbTDLedger.DetailButtonText = "New Ledger [F10]";
            this.rcmbTDLedger.InsertButtonText = "New Party [F11]";
            this.rcmbTDLedger.Location = new Point(55, 45);
            this.rcmbTDLedger.Name = "rcmbTDLedger" ;
            this.rcmbTDLedger.Padding = new Padding(1);
            this.rcmbTDLedger.Size = new Size(202, 23);
            this.rcmbTDLedger.TabIndex = 1;
            this.rcmbTDLedger.TagObject = null;
            this.rcmbTDLedger.TotalFieldsVisible = 1;
            this.rcmbTDLedger.Visible = false;
            this.rcmbTDLedger.RComboBoxDetailsButtonClick += new EventHandler(this.rcmbTDLedger_RComboBoxDetailsButtonClick);
            this.rcmbTDLedger.RComboBoxInsertButtonClick += new EventHandler(this.rcmbTDLedger_RComboBoxInsertButtonClick);
            this.rcmbTDLedger.RComboBoxOptionsButtonClick += new EventHandler(this.rcmbTDLedger_RComboBoxOptionsButtonClick);
            this.rcmbTDLedger.RComboBoxListSelected += new EventHandler(this.rcmbTDLedger_RComboBoxListSelected);
            this.rcmbTDLedger.RComboBoxListClosedUnselected += new EventHandler(this.rcmbTDLedger_RComboBoxListClosedUnselected);
            // 
            // dgvTermDetails
            // 
            dataGridViewCellStyle31.BackColor = Color.WhiteSmoke;
            this.dgvTermDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle31;
            this.dgvTermDetails.Columns.AddRange(new DataGridViewColumn[] { this.colTDSL, this.colTDSign, this.colTDPercent, this.colTDAmt, this.colTDLedger, this.colTDDesc });
            this.dgvTermDetails.ContextMenuStrip = this.ctxmnuTermDGV;
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle32.BackColor = SystemColors.Window;
            dataGridViewCellStyle32.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle32.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle32.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle32.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle32.WrapMode = DataGridViewTriState.False;
            this.dgvTermDetails.DefaultCellStyle = dataGridViewCellStyle32;
            this.dgvTermDetails.Dock = DockStyle.Fill;
            this.dgvTermDetails.Location = new Point(3, 3);
            this.dgvTermDetails.Margin = new Padding(3, 3, 3, 10);
            this.dgvTermDetails.Name = "dgvTermDetails";
            this.dgvTermDetails.RowHeadersVisible = false;
            this.dgvTermDetails.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvTermDetails.Size = new Size(718, 134);
            this.dgvTermDetails.TabIndex = 0;
            this.dgvTermDetails.CellEndEdit += new DataGridViewCellEventHandler(this.dgvTermDetails_CellEndEdit);
            this.dgvTermDetails.CellEnter += new DataGridViewCellEventHandler(this.dgvTermDetails_CellEnter);
            this.dgvTermDetails.CellValueChanged += new DataGridViewCellEventHandler(this.dgvTermDetails_CellValueChanged);
            this.dgvTermDetails.DataError += new DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
            this.dgvTermDetails.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvTermDetails_RowsAdded);
            this.dgvTermDetails.KeyDown += new KeyEventHandler(this.dgvTermDetails_KeyDown);
            // 
            // colTDSL
            // 
            this.colTDSL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle33.BackColor = SystemColors.Control;
            this.colTDSL.DefaultCellStyle = dataGridViewCellStyle33;
            this.colTDSL.HeaderText = "SL.";
            this.colTDSL.MinimumWidth = 30;
            this.colTDSL.Name = "colTDSL";
            this.colTDSL.ReadOnly = true;
            this.colTDSL.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTDSL.Width = 30;
            // 
            // colTDSign
            // 
            this.colTDSign.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle34.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle34.NullValue = "+ Cr";
            this.colTDSign.DefaultCellStyle = dataGridViewCellStyle34;
            this.colTDSign.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colTDSign.HeaderText = "Sign";
            this.colTDSign.Items.AddRange(new object[] { "+ Cr", "- Dr" });
            this.colTDSign.MinimumWidth = 55;
            this.colTDSign.Name = "colTDSign";
            this.colTDSign.ToolTipText = "+ Credit / - Debit";
            this.colTDSign.Width = 55;
            // 
            // colTDPercent
            // 
            this.colTDPercent.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle35.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle35.ForeColor = Color.DarkRed;
            this.colTDPercent.DefaultCellStyle = dataGridViewCellStyle35;
            this.colTDPercent.HeaderText = "Percent %";
            this.colTDPercent.MaxInputLength = 15;
            this.colTDPercent.MinimumWidth = 60;
            this.colTDPercent.Name = "colTDPercent";
            this.colTDPercent.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTDPercent.Width = 60;
            // 
            // colTDAmt
            // 
            this.colTDAmt.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle36.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle36.ForeColor = Color.DarkRed;
            this.colTDAmt.DefaultCellStyle = dataGridViewCellStyle36;
            this.colTDAmt.HeaderText = "Amount";
            this.colTDAmt.MaxInputLength = 15;
            this.colTDAmt.MinimumWidth = 60;
            this.colTDAmt.Name = "colTDAmt";
            this.colTDAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTDAmt.Width = 60;
            // 
            // colTDLedger
            // 
            this.colTDLedger.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colTDLedger.FillWeight = 35.0F;
            this.colTDLedger.HeaderText = "Ledger";
            this.colTDLedger.MinimumWidth = 180;
            this.colTDLedger.Name = "colTDLedger";
            this.colTDLedger.ReadOnly = true;
            this.colTDLedger.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colTDDesc
            // 
            this.colTDDesc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colTDDesc.FillWeight = 65.0F;
            this.colTDDesc.HeaderText = "Description";
            this.colTDDesc.MaxInputLength = 255;
            this.colTDDesc.MinimumWidth = 30;
            this.colTDDesc.Name = "colTDDesc";
            this.colTDDesc.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ctxmnuTermDGV
            // 
            this.ctxmnuTermDGV.Items.AddRange(new ToolStripItem[] { this.tsmiTermDGVInsertRow, this.tsmiTermDGVDelRow, this.tsmiTermDGVSep1, this.tsmiTermDGVExport });
            this.ctxmnuTermDGV.Name = "contextMenuDGV";
            this.ctxmnuTermDGV.Size = new Size(134, 76);
            this.ctxmnuTermDGV.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuTermDGV_Opening);
            // 
            // tsmiTermDGVInsertRow
            // 
            this.tsmiTermDGVInsertRow.Name = "tsmiTermDGVInsertRow";
            this.tsmiTermDGVInsertRow.Size = new Size(133, 22);
            this.tsmiTermDGVInsertRow.Text = "Insert Row";
            this.tsmiTermDGVInsertRow.Click += new EventHandler(this.tsmiTermDGVInsertRow_Click);
            // 
            // tsmiTermDGVDelRow
            // 
            this.tsmiTermDGVDelRow.Name = "tsmiTermDGVDelRow";
            this.tsmiTermDGVDelRow.Size = new Size(133, 22);
            this.tsmiTermDGVDelRow.Text = "Delete Row";
            this.tsmiTermDGVDelRow.Click += new EventHandler(this.tsmiTermDGVDelRow_Click);
            // 
            // tsmiTermDGVSep1
            // 
            this.tsmiTermDGVSep1.Name = "tsmiTermDGVSep1";
            this.tsmiTermDGVSep1.Size = new Size(130, 6);
            // 
            // tsmiTermDGVExport
            // 
            this.tsmiTermDGVExport.Name = "tsmiTermDGVExport";
            this.tsmiTermDGVExport.Size = new Size(133, 22);
            this.tsmiTermDGVExport.Text = "Export";
            this.tsmiTermDGVExport.Click += new EventHandler(this.tsmiTermDGVExport_Click);
            // 
            // gbRoundOff
            // 
            this.gbRoundOff.Controls.Add(this.lblRoundOffLedger);
            this.gbRoundOff.Controls.Add(this.lblRoundOffLedgerCaption);
            this.gbRoundOff.Controls.Add(this.numRoundOffAmount);
            this.gbRoundOff.Controls.Add(this.lblRoundOffAmount);
            this.gbRoundOff.Dock = DockStyle.Bottom;
            this.gbRoundOff.Location = new Point(3, 137);
            this.gbRoundOff.Margin = new Padding(3, 6, 3, 6);
            this.gbRoundOff.Name = "gbRoundOff";
            this.gbRoundOff.Padding = new Padding(3, 3, 3, 10);
            this.gbRoundOff.Size = new Size(718, 45);
            this.gbRoundOff.TabIndex = 2;
            this.gbRoundOff.TabStop = false;
            this.gbRoundOff.Text = "Auto Round Off";
            this.gbRoundOff.Visible = false;
            // 
            // lblRoundOffLedger
            // 
            this.lblRoundOffLedger.AutoEllipsis = true;
            this.lblRoundOffLedger.BorderStyle = BorderStyle.Fixed3D;
            this.lblRoundOffLedger.Location = new Point(212, 16);
            this.lblRoundOffLedger.Name = "lblRoundOffLedger";
            this.lblRoundOffLedger.Size = new Size(223, 20);
            this.lblRoundOffLedger.TabIndex = 3;
            this.lblRoundOffLedger.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblRoundOffLedgerCaption
            // 
            this.lblRoundOffLedgerCaption.AutoSize = true;
            this.lblRoundOffLedgerCaption.Location = new Point(166, 20);
            this.lblRoundOffLedgerCaption.Name = "lblRoundOffLedgerCaption";
            this.lblRoundOffLedgerCaption.Size = new Size(40, 13);
            this.lblRoundOffLedgerCaption.TabIndex = 2;
            this.lblRoundOffLedgerCaption.Text = "Ledger";
            // 
            // numRoundOffAmount
            // 
            this.numRoundOffAmount.AllowNegativeValue = true;
            this.numRoundOffAmount.DefaultDecimalPlace = 2;
            this.numRoundOffAmount.DefaultValueOnLeaveEmpty = "0.00";
            this.numRoundOffAmount.Location = new Point(56, 16);
            this.numRoundOffAmount.MaxLength = 10;
            this.numRoundOffAmount.Name = "numRoundOffAmount" ;
            this.numRoundOffAmount.ReadOnly = true;
            this.numRoundOffAmount.Size = new Size(104, 20);
            this.numRoundOffAmount.TabIndex = 1;
            this.numRoundOffAmount.Text = "0.00";
            this.numRoundOffAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // lblRoundOffAmount
            // 
            this.lblRoundOffAmount.AutoSize = true;
            this.lblRoundOffAmount.Location = new Point(7, 20);
            this.lblRoundOffAmount.Name = "lblRoundOffAmount";
            this.lblRoundOffAmount.Size = new Size(43, 13);
            this.lblRoundOffAmount.TabIndex = 0;
            this.lblRoundOffAmount.Text = "Amount";
            // 
            // tbpAdditional
            // 
            this.tbpAdditional.Controls.Add(this.dgvfiAdditionalData);
            this.tbpAdditional.Location = new Point(4, 22);
            this.tbpAdditional.Name = "tbpAdditional";
            this.tbpAdditional.Padding = new Padding(3);
            this.tbpAdditional.Size = new Size(724, 185);
            this.tbpAdditional.TabIndex = 5;
            this.tbpAdditional.Text = "Additional [F9]";
            this.tbpAdditional.ToolTipText = "Document Additional Data";
            // 
            // dgvfiAdditionalData
            //
            this.dgvfiAdditionalData.AllowUserToAddRows = false;
            this.dgvfiAdditionalData.AllowUserToDeleteRows = false;
            this.dgvfiAdditionalData.AllowUserToResizeRows = false;
            this.dgvfiAdditionalData.BackgroundColor = SystemColors.Control;
            this.dgvfiAdditionalData.BorderStyle = BorderStyle.None;
            this.dgvfiAdditionalData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvfiAdditionalData.ColumnHeadersVisible = false;
            this.dgvfiAdditionalData.ContextMenuStrip = this.ctxmnuExport;
            dataGridViewCellStyle37.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle37.BackColor = SystemColors.Window;
            dataGridViewCellStyle37.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle37.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle37.SelectionBackColor = SystemColors.Window;
            dataGridViewCellStyle37.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle37.WrapMode = DataGridViewTriState.False;
            this.dgvfiAdditionalData.DefaultCellStyle = dataGridViewCellStyle37;
            this.dgvfiAdditionalData.Dock = DockStyle.Fill;
            this.dgvfiAdditionalData.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvfiAdditionalData.GridColor = SystemColors.Control;
            this.dgvfiAdditionalData.IsGridValueChanged = false;
            this.dgvfiAdditionalData.Location = new Point(3, 3);
            this.dgvfiAdditionalData.MultiSelect = false;
            this.dgvfiAdditionalData.Name = "dgvfiAdditionalData" ;
            this.dgvfiAdditionalData.ReadOnly = true;
            this.dgvfiAdditionalData.RowHeadersVisible = false;
            this.dgvfiAdditionalData.RowTemplate.DividerHeight = 4;
            this.dgvfiAdditionalData.RowTemplate.Height = 26;
            this.dgvfiAdditionalData.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvfiAdditionalData.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvfiAdditionalData.Size = new Size(718, 179);
            this.dgvfiAdditionalData.TabIndex = 1;
            this.dgvfiAdditionalData.RequestedToLeave += new DataGridViewFormInput.OnRequestToLeave(this.dgvfiAdditionalData_RequestedToLeave);
            // 
            // ctxmnuExport
            //
            this.ctxmnuExport.Items.AddRange(new ToolStripItem[] { this.mnuExport });
            this.ctxmnuExport.Name = "ctxmnuExport";
            this.ctxmnuExport.Size = new Size(108, 26);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new Size(107, 22);
            this.mnuExport.Text = "Export";
            this.mnuExport.Click += new EventHandler(this.tsmiOtherDGVExport_Click);
            // 
            // tbpDiscTax
            // 
            this.tbpDiscTax.Controls.Add(this.dgvDiscountTax);
            this.tbpDiscTax.Location = new Point(4, 22);
            this.tbpDiscTax.Name = "tbpDiscTax";
            this.tbpDiscTax.Padding = new Padding(3);
            this.tbpDiscTax.Size = new Size(724, 185);
            this.tbpDiscTax.TabIndex = 2;
            this.tbpDiscTax.Text = "Disc. & Tax [^1]";
            this.tbpDiscTax.ToolTipText = "Discount and Tax Summary [Ctrl+1]";
            // 
            // dgvDiscountTax
            //
            this.dgvDiscountTax.AllowUserToAddRows = false;
            this.dgvDiscountTax.Columns.AddRange(new DataGridViewColumn[] { this.colDiscTaxSL, this.colDiscTaxPercent, this.colDiscTaxPlusMinus, this.colDiscTaxAmount, this.colDiscTaxLedger, this.colDiscTaxDescription, this.colDiscHeightAdj });
            this.dgvDiscountTax.ContextMenuStrip = this.ctxmnuExport;
            this.dgvDiscountTax.Dock = DockStyle.Fill;
            this.dgvDiscountTax.Location = new Point(3, 3);
            this.dgvDiscountTax.Margin = new Padding(3, 3, 3, 10);
            this.dgvDiscountTax.Name = "dgvDiscountTax";
            this.dgvDiscountTax.ReadOnly = true;
            this.dgvDiscountTax.RowHeadersVisible = false;
            this.dgvDiscountTax.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvDiscountTax.Size = new Size(718, 179);
            this.dgvDiscountTax.TabIndex = 0;
            this.dgvDiscountTax.KeyDown += new KeyEventHandler(this.dgvDiscountTax_KeyDown);
            // 
            // colDiscTaxSL
            // 
            this.colDiscTaxSL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colDiscTaxSL.HeaderText = "SL.";
            this.colDiscTaxSL.MinimumWidth = 30;
            this.colDiscTaxSL.Name = "colDiscTaxSL";
            this.colDiscTaxSL.ReadOnly = true;
            this.colDiscTaxSL.Width = 47;
            // 
            // colDiscTaxPercent
            // 
            this.colDiscTaxPercent.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle38.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle38.ForeColor = Color.DarkGreen;
            dataGridViewCellStyle38.Format = "0.00";
            this.colDiscTaxPercent.DefaultCellStyle = dataGridViewCellStyle38;
            this.colDiscTaxPercent.HeaderText = "Percent %";
            this.colDiscTaxPercent.MaxInputLength = 15;
            this.colDiscTaxPercent.MinimumWidth = 30;
            this.colDiscTaxPercent.Name = "colDiscTaxPercent";
            this.colDiscTaxPercent.ReadOnly = true;
            this.colDiscTaxPercent.Width = 79;
            // 
            // colDiscTaxPlusMinus
            // 
            this.colDiscTaxPlusMinus.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle39.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDiscTaxPlusMinus.DefaultCellStyle = dataGridViewCellStyle39;
            this.colDiscTaxPlusMinus.HeaderText = "+/-";
            this.colDiscTaxPlusMinus.MinimumWidth = 10;
            this.colDiscTaxPlusMinus.Name = "colDiscTaxPlusMinus";
            this.colDiscTaxPlusMinus.ReadOnly = true;
            this.colDiscTaxPlusMinus.Width = 45;
            // 
            // colDiscTaxAmount
            // 
            this.colDiscTaxAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle40.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle40.ForeColor = Color.DarkGreen;
            dataGridViewCellStyle40.Format = "0.00";
            this.colDiscTaxAmount.DefaultCellStyle = dataGridViewCellStyle40;
            this.colDiscTaxAmount.HeaderText = "Amount";
            this.colDiscTaxAmount.MaxInputLength = 15;
            this.colDiscTaxAmount.MinimumWidth = 40;
            this.colDiscTaxAmount.Name = "colDiscTaxAmount";
            this.colDiscTaxAmount.ReadOnly = true;
            this.colDiscTaxAmount.Width = 67;
            // 
            // colDiscTaxLedger
            // 
            this.colDiscTaxLedger.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colDiscTaxLedger.HeaderText = "Ledger";
            this.colDiscTaxLedger.MinimumWidth = 200;
            this.colDiscTaxLedger.Name = "colDiscTaxLedger";
            this.colDiscTaxLedger.ReadOnly = true;
            this.colDiscTaxLedger.Width = 200;
            // 
            // colDiscTaxDescription
            // 
            this.colDiscTaxDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDiscTaxDescription.HeaderText = "Description";
            this.colDiscTaxDescription.MaxInputLength = 255;
            this.colDiscTaxDescription.MinimumWidth = 30;
            this.colDiscTaxDescription.Name = "colDiscTaxDescription";
            this.colDiscTaxDescription.ReadOnly = true;
            this.colDiscTaxDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDiscHeightAdj
            // 
            this.colDiscHeightAdj.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colDiscHeightAdj.HeaderText = "";
            this.colDiscHeightAdj.Name = "colDiscHeightAdj";
            this.colDiscHeightAdj.ReadOnly = true;
            this.colDiscHeightAdj.Width = 5;
            // 
            // tbpJournal
            // 
            this.tbpJournal.Controls.Add(this.dgvJournalView);
            this.tbpJournal.Location = new Point(4, 22);
            this.tbpJournal.Name = "tbpJournal";
            this.tbpJournal.Padding = new Padding(3);
            this.tbpJournal.Size = new Size(724, 185);
            this.tbpJournal.TabIndex = 3;
            this.tbpJournal.Text = "Journal View [^2]";
            this.tbpJournal.ToolTipText = "Auto Journal Entries against the Document [Ctrl+2]";
            // 
            // dgvJournalView
            //
            this.dgvJournalView.AllowUserToAddRows = false;
            dataGridViewCellStyle41.BackColor = Color.WhiteSmoke;
            this.dgvJournalView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle41;
            this.dgvJournalView.Columns.AddRange(new DataGridViewColumn[] { this.colSLJournal, this.colLedgerJournal, this.colDrCrJournal, this.colDrJournal, this.colCrJournal, this.colDescriptionJournal, this.colHeightAdjJournal });
            this.dgvJournalView.ContextMenuStrip = this.ctxmnuExport;
            this.dgvJournalView.Dock = DockStyle.Fill;
            this.dgvJournalView.Location = new Point(3, 3);
            this.dgvJournalView.Margin = new Padding(3, 3, 3, 10);
            this.dgvJournalView.Name = "dgvJournalView";
            this.dgvJournalView.ReadOnly = true;
            this.dgvJournalView.RowHeadersVisible = false;
            this.dgvJournalView.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvJournalView.Size = new Size(718, 179);
            this.dgvJournalView.TabIndex = 0;
            this.dgvJournalView.KeyDown += new KeyEventHandler(this.dgvJournalView_KeyDown);
            // 
            // colSLJournal
            // 
            this.colSLJournal.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colSLJournal.HeaderText = "SL.";
            this.colSLJournal.MinimumWidth = 30;
            this.colSLJournal.Name = "colSLJournal";
            this.colSLJournal.ReadOnly = true;
            this.colSLJournal.Width = 47;
            // 
            // colLedgerJournal
            // 
            this.colLedgerJournal.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colLedgerJournal.HeaderText = "Ledger";
            this.colLedgerJournal.MinimumWidth = 200;
            this.colLedgerJournal.Name = "colLedgerJournal";
            this.colLedgerJournal.ReadOnly = true;
            this.colLedgerJournal.Width = 200;
            // 
            // colDrCrJournal
            // 
            this.colDrCrJournal.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle42.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDrCrJournal.DefaultCellStyle = dataGridViewCellStyle42;
            this.colDrCrJournal.HeaderText = "Dr/Cr";
            this.colDrCrJournal.MinimumWidth = 40;
            this.colDrCrJournal.Name = "colDrCrJournal";
            this.colDrCrJournal.ReadOnly = true;
            this.colDrCrJournal.Width = 57;
            // 
            // colDrJournal
            // 
            this.colDrJournal.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle43.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle43.ForeColor = Color.DarkGreen;
            dataGridViewCellStyle43.Format = "0.00";
            this.colDrJournal.DefaultCellStyle = dataGridViewCellStyle43;
            this.colDrJournal.HeaderText = "Debit";
            this.colDrJournal.MinimumWidth = 90;
            this.colDrJournal.Name = "colDrJournal";
            this.colDrJournal.ReadOnly = true;
            this.colDrJournal.Width = 90;
            // 
            // colCrJournal
            // 
            this.colCrJournal.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle44.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle44.ForeColor = Color.DarkGreen;
            dataGridViewCellStyle44.Format = "0.00";
            this.colCrJournal.DefaultCellStyle = dataGridViewCellStyle44;
            this.colCrJournal.HeaderText = "Credit";
            this.colCrJournal.MinimumWidth = 90;
            this.colCrJournal.Name = "colCrJournal";
            this.colCrJournal.ReadOnly = true;
            this.colCrJournal.Width = 90;
            // 
            // colDescriptionJournal
            // 
            this.colDescriptionJournal.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDescriptionJournal.HeaderText = "Description";
            this.colDescriptionJournal.MaxInputLength = 255;
            this.colDescriptionJournal.MinimumWidth = 30;
            this.colDescriptionJournal.Name = "colDescriptionJournal";
            this.colDescriptionJournal.ReadOnly = true;
            this.colDescriptionJournal.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colHeightAdjJournal
            // 
            this.colHeightAdjJournal.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.colHeightAdjJournal.HeaderText = "";
            this.colHeightAdjJournal.Name = "colHeightAdjJournal";
            this.colHeightAdjJournal.ReadOnly = true;
            this.colHeightAdjJournal.Width = 5;
            // 
            // tmrActivateForm
            // 
            this.tmrActivateForm.Tick += new EventHandler(this.tmrActivateForm_Tick);
            // 
            // tmrAnimateBarcodeField
            // 
            this.tmrAnimateBarcodeField.Interval = 200;
            this.tmrAnimateBarcodeField.Tag = "3";
            this.tmrAnimateBarcodeField.Tick += new EventHandler(this.tmrAnimateBarcodeField_Tick);
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.WorkerReportsProgress = true;
            this.bgwStartupInit.DoWork += new DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.ProgressChanged += new ProgressChangedEventHandler(this.bgwStartupInit_ProgressChanged);
            this.bgwStartupInit.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // ldrProgress
            // 
            this.ldrProgress.BackColorLowerPanel = Color.SteelBlue;
            this.ldrProgress.BackColorTableLayout = Color.SteelBlue;
            this.ldrProgress.Location = new Point(356, 250);
            this.ldrProgress.Name = "ldrProgress";
            this.ldrProgress.Size = new Size(260, 90);
            this.ldrProgress.TabIndex = 34;
            // 
            // bgwLoadControlData
            // 
            this.bgwLoadControlData.WorkerReportsProgress = true;
            this.bgwLoadControlData.DoWork += new DoWorkEventHandler(this.bgwLoadControlData_DoWork);
            this.bgwLoadControlData.ProgressChanged += new ProgressChangedEventHandler(this.bgwLoadControlData_ProgressChanged);
            this.bgwLoadControlData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwLoadControlData_RunWorkerCompleted);
            // 
            // bgwSaveNewDoc
            // 
            this.bgwSaveNewDoc.DoWork += new DoWorkEventHandler(this.bgwSaveNewDoc_DoWork);
            this.bgwSaveNewDoc.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwSaveNewDoc_RunWorkerCompleted);
            // 
            // bgwUpdateDoc
            // 
            this.bgwUpdateDoc.DoWork += new DoWorkEventHandler(this.bgwUpdateDoc_DoWork);
            this.bgwUpdateDoc.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwUpdateDoc_RunWorkerCompleted);
            // 
            // bgwDeleteDoc
            // 
            this.bgwDeleteDoc.DoWork += new DoWorkEventHandler(this.bgwDeleteDoc_DoWork);
            this.bgwDeleteDoc.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwDeleteDoc_RunWorkerCompleted);
            // 
            // tlpLiquorMeter
            // 
            this.tlpLiquorMeter.AutoSize = true;
            this.tlpLiquorMeter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpLiquorMeter.BackColor = Color.Transparent;
            this.tlpLiquorMeter.ColumnCount = 3;
            this.tlpLiquorMeter.ColumnStyles.Add(new ColumnStyle());
            this.tlpLiquorMeter.ColumnStyles.Add(new ColumnStyle());
            this.tlpLiquorMeter.ColumnStyles.Add(new ColumnStyle());
            this.tlpLiquorMeter.Controls.Add(this.lblLiquorMeterLabel, 0, 0);
            this.tlpLiquorMeter.Controls.Add(this.lblLiquorMeterAmount, 1, 0);
            this.tlpLiquorMeter.Controls.Add(this.lblLiquorMeterUnit, 2, 0);
            this.tlpLiquorMeter.Dock = DockStyle.Fill;
            this.tlpLiquorMeter.Location = new Point(177, 0);
            this.tlpLiquorMeter.Margin = new Padding(0);
            this.tlpLiquorMeter.Name = "tlpLiquorMeter";
            this.tlpLiquorMeter.RowCount = 1;
            this.tlpLiquorMeter.RowStyles.Add(new RowStyle());
            this.tlpLiquorMeter.Size = new Size(158, 38);
            this.tlpLiquorMeter.TabIndex = 2;
            this.tlpLiquorMeter.Visible = false;
            // 
            // lblLiquorMeterLabel
            // 
            this.lblLiquorMeterLabel.Anchor = AnchorStyles.Left;
            this.lblLiquorMeterLabel.AutoSize = true;
            this.lblLiquorMeterLabel.BackColor = Color.Transparent;
            this.lblLiquorMeterLabel.ForeColor = Color.GreenYellow;
            this.lblLiquorMeterLabel.Location = new Point(3, 12);
            this.lblLiquorMeterLabel.Name = "lblLiquorMeterLabel";
            this.lblLiquorMeterLabel.Size = new Size(66, 13);
            this.lblLiquorMeterLabel.TabIndex = 0;
            this.lblLiquorMeterLabel.Text = "Liquor Meter";
            // 
            // lblLiquorMeterAmount
            // 
            this.lblLiquorMeterAmount.Anchor = AnchorStyles.Left;
            this.lblLiquorMeterAmount.AutoSize = true;
            this.lblLiquorMeterAmount.BackColor = Color.Transparent;
            this.lblLiquorMeterAmount.ForeColor = Color.GreenYellow;
            this.lblLiquorMeterAmount.Location = new Point(75, 12);
            this.lblLiquorMeterAmount.Margin = new Padding(3, 0, 0, 0);
            this.lblLiquorMeterAmount.MinimumSize = new Size(45, 0);
            this.lblLiquorMeterAmount.Name = "lblLiquorMeterAmount";
            this.lblLiquorMeterAmount.Size = new Size(45, 13);
            this.lblLiquorMeterAmount.TabIndex = 1;
            this.lblLiquorMeterAmount.Text = "0.000";
            this.lblLiquorMeterAmount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLiquorMeterUnit
            // 
            this.lblLiquorMeterUnit.Anchor = AnchorStyles.Left;
            this.lblLiquorMeterUnit.AutoSize = true;
            this.lblLiquorMeterUnit.BackColor = Color.Transparent;
            this.lblLiquorMeterUnit.ForeColor = Color.GreenYellow;
            this.lblLiquorMeterUnit.Location = new Point(120, 12);
            this.lblLiquorMeterUnit.Margin = new Padding(0, 0, 3, 0);
            this.lblLiquorMeterUnit.Name = "lblLiquorMeterUnit";
            this.lblLiquorMeterUnit.Size = new Size(35, 13);
            this.lblLiquorMeterUnit.TabIndex = 2;
            this.lblLiquorMeterUnit.Text = "Litters";
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = Color.Transparent;
            this.pbLogo.BackgroundImage = Resources.Sale32;
            this.pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbLogo.Dock = DockStyle.Right;
            this.pbLogo.Location = new Point(949, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(32, 32);
            this.pbLogo.TabIndex = 7;
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.ColumnCount = 2;
            this.tlpMiddle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
            this.tlpMiddle.ColumnStyles.Add(new ColumnStyle());
            this.tlpMiddle.Controls.Add(this.tabControl, 0, 0);
            this.tlpMiddle.Controls.Add(this.gbInfoPanel, 1, 0);
            this.tlpMiddle.Dock = DockStyle.Fill;
            this.tlpMiddle.Location = new Point(0, 177);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new RowStyle());
            this.tlpMiddle.Size = new Size(984, 217);
            this.tlpMiddle.TabIndex = 3;
            // 
            // gbInfoPanel
            // 
            this.gbInfoPanel.Controls.Add(this.cmdInfoPanelController);
            this.gbInfoPanel.Controls.Add(this.tlpInfoPan);
            this.gbInfoPanel.Dock = DockStyle.Fill;
            this.gbInfoPanel.Location = new Point(741, 20);
            this.gbInfoPanel.Margin = new Padding(3, 20, 3, 3);
            this.gbInfoPanel.Name = "gbInfoPanel";
            this.gbInfoPanel.Size = new Size(240, 194);
            this.gbInfoPanel.TabIndex = 1;
            this.gbInfoPanel.TabStop = false;
            this.gbInfoPanel.Text = "Info Panel";
            this.gbInfoPanel.Visible = false;
            // 
            // cmdInfoPanelController
            // 
            this.cmdInfoPanelController.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdInfoPanelController.FlatStyle = FlatStyle.System;
            this.cmdInfoPanelController.Font = new Font("Webdings", 11.25F);
            this.cmdInfoPanelController.Location = new Point(212, 9);
            this.cmdInfoPanelController.Name = "cmdInfoPanelController";
            this.cmdInfoPanelController.Size = new Size(24, 24);
            this.cmdInfoPanelController.TabIndex = 0;
            this.cmdInfoPanelController.Tag = "N";
            this.cmdInfoPanelController.Text = "8";
            this.cmdInfoPanelController.UseVisualStyleBackColor = true;
            this.cmdInfoPanelController.Click += new EventHandler(this.cmdInfoPanelController_Click);
            // 
            // tlpInfoPan
            // 
            this.tlpInfoPan.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpInfoPan.ColumnCount = 1;
            this.tlpInfoPan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
            this.tlpInfoPan.Controls.Add(this.lblInfoLastTranValue, 0, 9);
            this.tlpInfoPan.Controls.Add(this.lblInfoLastTranInfo, 0, 8);
            this.tlpInfoPan.Controls.Add(this.lblInfoProdNameLabel, 0, 0);
            this.tlpInfoPan.Controls.Add(this.lblInfoProdNameVal, 0, 1);
            this.tlpInfoPan.Controls.Add(this.lblInfoStoreLevel, 0, 2);
            this.tlpInfoPan.Controls.Add(this.lblInfoStoreVal, 0, 3);
            this.tlpInfoPan.Controls.Add(this.lblInfoGroupNameLabel, 0, 4);
            this.tlpInfoPan.Controls.Add(this.lblInfoGroupVal, 0, 5);
            this.tlpInfoPan.Controls.Add(this.lblInfoCategoryNameLabel, 0, 6);
            this.tlpInfoPan.Controls.Add(this.lblInfoCategoryVal, 0, 7);
            this.tlpInfoPan.Controls.Add(this.dgvBatchInfo, 0, 10);
            this.tlpInfoPan.Dock = DockStyle.Fill;
            this.tlpInfoPan.Location = new Point(3, 16);
            this.tlpInfoPan.Name = "tlpInfoPan";
            this.tlpInfoPan.RowCount = 11;
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle());
            this.tlpInfoPan.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0F));
            this.tlpInfoPan.Size = new Size(234, 175);
            this.tlpInfoPan.TabIndex = 0;
            // 
            // lblInfoLastTranValue
            // 
            this.lblInfoLastTranValue.AutoSize = true;
            this.lblInfoLastTranValue.BorderStyle = BorderStyle.Fixed3D;
            this.lblInfoLastTranValue.Dock = DockStyle.Fill;
            this.lblInfoLastTranValue.Location = new Point(3, 171);
            this.lblInfoLastTranValue.Name = "lblInfoLastTranValue";
            this.lblInfoLastTranValue.Padding = new Padding(0, 2, 0, 2);
            this.lblInfoLastTranValue.Size = new Size(228, 19);
            this.lblInfoLastTranValue.TabIndex = 9;
            this.lblInfoLastTranValue.Text = "-";
            this.lblInfoLastTranValue.Visible = false;
            // 
            // lblInfoLastTranInfo
            // 
            this.lblInfoLastTranInfo.AutoSize = true;
            this.lblInfoLastTranInfo.Dock = DockStyle.Fill;
            this.lblInfoLastTranInfo.Location = new Point(3, 155);
            this.lblInfoLastTranInfo.Margin = new Padding(3);
            this.lblInfoLastTranInfo.Name = "lblInfoLastTranInfo";
            this.lblInfoLastTranInfo.Size = new Size(228, 13);
            this.lblInfoLastTranInfo.TabIndex = 8;
            this.lblInfoLastTranInfo.Text = "Last Sale";
            this.lblInfoLastTranInfo.Visible = false;
            // 
            // lblInfoProdNameLabel
            // 
            this.lblInfoProdNameLabel.AutoSize = true;
            this.lblInfoProdNameLabel.Dock = DockStyle.Fill;
            this.lblInfoProdNameLabel.Location = new Point(3, 3);
            this.lblInfoProdNameLabel.Margin = new Padding(3);
            this.lblInfoProdNameLabel.Name = "lblInfoProdNameLabel";
            this.lblInfoProdNameLabel.Size = new Size(228, 13);
            this.lblInfoProdNameLabel.TabIndex = 0;
            this.lblInfoProdNameLabel.Text = "Product";
            // 
            // lblInfoProdNameVal
            // 
            this.lblInfoProdNameVal.AutoSize = true;
            this.lblInfoProdNameVal.BorderStyle = BorderStyle.Fixed3D;
            this.lblInfoProdNameVal.Dock = DockStyle.Fill;
            this.lblInfoProdNameVal.Location = new Point(3, 19);
            this.lblInfoProdNameVal.Name = "lblInfoProdNameVal";
            this.lblInfoProdNameVal.Padding = new Padding(0, 2, 0, 2);
            this.lblInfoProdNameVal.Size = new Size(228, 19);
            this.lblInfoProdNameVal.TabIndex = 1;
            this.lblInfoProdNameVal.Text = "-";
            // 
            // lblInfoStoreLevel
            // 
            this.lblInfoStoreLevel.AutoSize = true;
            this.lblInfoStoreLevel.Dock = DockStyle.Fill;
            this.lblInfoStoreLevel.Location = new Point(3, 41);
            this.lblInfoStoreLevel.Margin = new Padding(3);
            this.lblInfoStoreLevel.Name = "lblInfoStoreLevel";
            this.lblInfoStoreLevel.Size = new Size(228, 13);
            this.lblInfoStoreLevel.TabIndex = 2;
            this.lblInfoStoreLevel.Text = "Location b/d";
            this.lblInfoStoreLevel.Visible = false;
            // 
            // lblInfoStoreVal
            // 
            this.lblInfoStoreVal.AutoSize = true;
            this.lblInfoStoreVal.BorderStyle = BorderStyle.Fixed3D;
            this.lblInfoStoreVal.Dock = DockStyle.Fill;
            this.lblInfoStoreVal.Location = new Point(3, 57);
            this.lblInfoStoreVal.Name = "lblInfoStoreVal";
            this.lblInfoStoreVal.Padding = new Padding(0, 2, 0, 2);
            this.lblInfoStoreVal.Size = new Size(228, 19);
            this.lblInfoStoreVal.TabIndex = 3;
            this.lblInfoStoreVal.Text = "-";
            this.lblInfoStoreVal.Visible = false;
            // 
            // lblInfoGroupNameLabel
            // 
            this.lblInfoGroupNameLabel.AutoSize = true;
            this.lblInfoGroupNameLabel.Dock = DockStyle.Fill;
            this.lblInfoGroupNameLabel.Location = new Point(3, 79);
            this.lblInfoGroupNameLabel.Margin = new Padding(3);
            this.lblInfoGroupNameLabel.Name = "lblInfoGroupNameLabel";
            this.lblInfoGroupNameLabel.Size = new Size(228, 13);
            this.lblInfoGroupNameLabel.TabIndex = 4;
            this.lblInfoGroupNameLabel.Text = "Group";
            this.lblInfoGroupNameLabel.Visible = false;
            // 
            // lblInfoGroupVal
            // 
            this.lblInfoGroupVal.AutoSize = true;
            this.lblInfoGroupVal.BorderStyle = BorderStyle.Fixed3D;
            this.lblInfoGroupVal.Dock = DockStyle.Fill;
            this.lblInfoGroupVal.Location = new Point(3, 95);
            this.lblInfoGroupVal.Name = "lblInfoGroupVal";
            this.lblInfoGroupVal.Padding = new Padding(0, 2, 0, 2);
            this.lblInfoGroupVal.Size = new Size(228, 19);
            this.lblInfoGroupVal.TabIndex = 5;
            this.lblInfoGroupVal.Text = "-";
            this.lblInfoGroupVal.Visible = false;
            // 
            // lblInfoCategoryNameLabel
            // 
            this.lblInfoCategoryNameLabel.AutoSize = true;
            this.lblInfoCategoryNameLabel.Dock = DockStyle.Fill;
            this.lblInfoCategoryNameLabel.Location = new Point(3, 117);
            this.lblInfoCategoryNameLabel.Margin = new Padding(3);
            this.lblInfoCategoryNameLabel.Name = "lblInfoCategoryNameLabel";
            this.lblInfoCategoryNameLabel.Size = new Size(228, 13);
            this.lblInfoCategoryNameLabel.TabIndex = 6;
            this.lblInfoCategoryNameLabel.Text = "Category";
            this.lblInfoCategoryNameLabel.Visible = false;
            // 
            // lblInfoCategoryVal
            // 
            this.lblInfoCategoryVal.AutoSize = true;
            this.lblInfoCategoryVal.BorderStyle = BorderStyle.Fixed3D;
            this.lblInfoCategoryVal.Dock = DockStyle.Fill;
            this.lblInfoCategoryVal.Location = new Point(3, 133);
            this.lblInfoCategoryVal.Name = "lblInfoCategoryVal";
            this.lblInfoCategoryVal.Padding = new Padding(0, 2, 0, 2);
            this.lblInfoCategoryVal.Size = new Size(228, 19);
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
            dataGridViewCellStyle45.BackColor = SystemColors.ControlLight;
            this.dgvBatchInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle45;
            this.dgvBatchInfo.BackgroundColor = SystemColors.Control;
            this.dgvBatchInfo.BorderStyle = BorderStyle.None;
            this.dgvBatchInfo.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgvBatchInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle46.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle46.BackColor = SystemColors.Control;
            dataGridViewCellStyle46.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle46.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle46.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle46.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle46.WrapMode = DataGridViewTriState.False;
            this.dgvBatchInfo.DefaultCellStyle = dataGridViewCellStyle46;
            this.dgvBatchInfo.Dock = DockStyle.Fill;
            this.dgvBatchInfo.EnableHeadersVisualStyles = false;
            this.dgvBatchInfo.Location = new Point(3, 193);
            this.dgvBatchInfo.Name = "dgvBatchInfo";
            this.dgvBatchInfo.ReadOnly = true;
            this.dgvBatchInfo.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgvBatchInfo.RowHeadersVisible = false;
            this.dgvBatchInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBatchInfo.Size = new Size(228, 1);
            this.dgvBatchInfo.TabIndex = 10;
            this.dgvBatchInfo.TabStop = false;
            this.dgvBatchInfo.Visible = false;
            // 
            // bgwProductBalByLocation
            // 
            this.bgwProductBalByLocation.DoWork += new DoWorkEventHandler(this.bgwProductBalByLocation_DoWork);
            this.bgwProductBalByLocation.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwProductBalByLocation_RunWorkerCompleted);
            // 
            // lblTranPeriodLockMsg
            // 
            this.lblTranPeriodLockMsg.Anchor = AnchorStyles.Left;
            this.lblTranPeriodLockMsg.AutoSize = true;
            this.lblTranPeriodLockMsg.BackColor = Color.Transparent;
            this.lblTranPeriodLockMsg.ForeColor = Color.GhostWhite;
            this.lblTranPeriodLockMsg.Location = new Point(39, 12);
            this.lblTranPeriodLockMsg.Name = "lblTranPeriodLockMsg";
            this.lblTranPeriodLockMsg.Size = new Size(135, 13);
            this.lblTranPeriodLockMsg.TabIndex = 1;
            this.lblTranPeriodLockMsg.Text = "Transaction Period Locked";
            this.lblTranPeriodLockMsg.Visible = false;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // panBanner
            // 
            this.panBanner.BackgroundImage = Resources.DialogHeader;
            this.panBanner.BackgroundImageLayout = ImageLayout.Stretch;
            this.panBanner.Controls.Add(this.tlpTopBarBase);
            this.panBanner.Dock = DockStyle.Top;
            this.panBanner.Location = new Point(0, 0);
            this.panBanner.Margin = new Padding(0);
            this.panBanner.Name = "panBanner";
            this.panBanner.Size = new Size(984, 38);
            this.panBanner.TabIndex = 0;
            // 
            // tlpTopBarBase
            // 
            this.tlpTopBarBase.BackColor = Color.Transparent;
            this.tlpTopBarBase.ColumnCount = 8;
            this.tlpTopBarBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopBarBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
            this.tlpTopBarBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpTopBarBase.Controls.Add(this.lblPointOfSupply, 4, 0);
            this.tlpTopBarBase.Controls.Add(this.lblInvoiceType, 3, 0);
            this.tlpTopBarBase.Controls.Add(this.lblDocIDDisplay, 0, 0);
            this.tlpTopBarBase.Controls.Add(this.tlpLiquorMeter, 2, 0);
            this.tlpTopBarBase.Controls.Add(this.lblLastProduct, 6, 0);
            this.tlpTopBarBase.Controls.Add(this.pbLogo, 7, 0);
            this.tlpTopBarBase.Controls.Add(this.lblTranPeriodLockMsg, 1, 0);
            this.tlpTopBarBase.Controls.Add(this.lblUpdatePartyGSTIN, 5, 0);
            this.tlpTopBarBase.Dock = DockStyle.Fill;
            this.tlpTopBarBase.Location = new Point(0, 0);
            this.tlpTopBarBase.Name = "tlpTopBarBase";
            this.tlpTopBarBase.RowCount = 1;
            this.tlpTopBarBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100.0F));
            this.tlpTopBarBase.Size = new Size(984, 38);
            this.tlpTopBarBase.TabIndex = 0;
            // 
            // lblPointOfSupply
            // 
            this.lblPointOfSupply.Anchor = AnchorStyles.Left;
            this.lblPointOfSupply.AutoSize = true;
            this.lblPointOfSupply.Cursor = Cursors.Hand;
            this.lblPointOfSupply.ForeColor = Color.Lime;
            this.lblPointOfSupply.Location = new Point(425, 12);
            this.lblPointOfSupply.MinimumSize = new Size(70, 0);
            this.lblPointOfSupply.Name = "lblPointOfSupply";
            this.lblPointOfSupply.Size = new Size(102, 13);
            this.lblPointOfSupply.TabIndex = 4;
            this.lblPointOfSupply.TabStop = true;
            this.lblPointOfSupply.Text = "POINT OF SUPPLY";
            this.lblPointOfSupply.Visible = false;
            this.lblPointOfSupply.Click += new EventHandler(this.lblPointOfSupply_Click);
            // 
            // lblInvoiceType
            // 
            this.lblInvoiceType.Anchor = AnchorStyles.Left;
            this.lblInvoiceType.AutoSize = true;
            this.lblInvoiceType.Cursor = Cursors.Hand;
            this.lblInvoiceType.ForeColor = Color.Cyan;
            this.lblInvoiceType.Location = new Point(338, 12);
            this.lblInvoiceType.MinimumSize = new Size(40, 0);
            this.lblInvoiceType.Name = "lblInvoiceType";
            this.lblInvoiceType.Size = new Size(81, 13);
            this.lblInvoiceType.TabIndex = 3;
            this.lblInvoiceType.TabStop = true;
            this.lblInvoiceType.Text = "INVOICE TYPE";
            this.lblInvoiceType.Visible = false;
            this.lblInvoiceType.Click += new EventHandler(this.lblInvoiceType_Click);
            // 
            // lblDocIDDisplay
            // 
            this.lblDocIDDisplay.Anchor = AnchorStyles.Left;
            this.lblDocIDDisplay.AutoSize = true;
            this.lblDocIDDisplay.BackColor = Color.Transparent;
            this.lblDocIDDisplay.ForeColor = Color.SteelBlue;
            this.lblDocIDDisplay.Location = new Point(3, 12);
            this.lblDocIDDisplay.Name = "lblDocIDDisplay";
            this.lblDocIDDisplay.Size = new Size(30, 13);
            this.lblDocIDDisplay.TabIndex = 0;
            this.lblDocIDDisplay.Text = "ID: 0";
            this.lblDocIDDisplay.Visible = Settings.Default.ShowTranDocID;
            // 
            // lblLastProduct
            // 
            this.lblLastProduct.AutoEllipsis = true;
            this.lblLastProduct.BackColor = Color.Transparent;
            this.lblLastProduct.Dock = DockStyle.Fill;
            this.lblLastProduct.ForeColor = Color.GreenYellow;
            this.lblLastProduct.Location = new Point(671, 0);
            this.lblLastProduct.Name = "lblLastProduct";
            this.lblLastProduct.Size = new Size(272, 38);
            this.lblLastProduct.TabIndex = 6;
            this.lblLastProduct.Text = "Last Product";
            this.lblLastProduct.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblUpdatePartyGSTIN
            // 
            this.lblUpdatePartyGSTIN.Anchor = AnchorStyles.Left;
            this.lblUpdatePartyGSTIN.AutoSize = true;
            this.lblUpdatePartyGSTIN.Cursor = Cursors.Hand;
            this.lblUpdatePartyGSTIN.ForeColor = Color.Gold;
            this.lblUpdatePartyGSTIN.Location = new Point(533, 12);
            this.lblUpdatePartyGSTIN.Name = "lblUpdatePartyGSTIN";
            this.lblUpdatePartyGSTIN.Size = new Size(132, 13);
            this.lblUpdatePartyGSTIN.TabIndex = 5;
            this.lblUpdatePartyGSTIN.TabStop = true;
            this.lblUpdatePartyGSTIN.Text = "UNREGISTERED PARTY";
            this.lblUpdatePartyGSTIN.Visible = false;
            this.lblUpdatePartyGSTIN.Click += new EventHandler(this.lblUpdatePartyGSTIN_Click);
            // 
            // tmrReselectProductRowBarcode
            // 
            this.tmrReselectProductRowBarcode.Interval = 200;
            this.tmrReselectProductRowBarcode.Tick += new EventHandler(this.tmrReselectProductRowBarcode_Tick);
            // 
            // tmrReselectExchangeRowBarcode
            // 
            this.tmrReselectExchangeRowBarcode.Interval = 200;
            this.tmrReselectExchangeRowBarcode.Tick += new EventHandler(this.tmrReselectExchangeRowBarcode_Tick);
            // 
            // bgwRowLevelStockBalanceCheck
            // 
            this.bgwRowLevelStockBalanceCheck.DoWork += new DoWorkEventHandler(this.bgwRowLevelStockBalanceCheck_DoWork);
            this.bgwRowLevelStockBalanceCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwRowLevelStockBalanceCheck_RunWorkerCompleted);
            // 
            // bgwLastTranInfo
            // 
            this.bgwLastTranInfo.DoWork += new DoWorkEventHandler(this.bgwLastTranInfo_DoWork);
            this.bgwLastTranInfo.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwLastTranInfo_RunWorkerCompleted);
            // 
            // bgwDocNoExistenceCheck
            // 
            this.bgwDocNoExistenceCheck.DoWork += new DoWorkEventHandler(this.bgwDocNoExistenceCheck_DoWork);
            this.bgwDocNoExistenceCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwDocNoExistenceCheck_RunWorkerCompleted);
            // 
            // bgwPartyCreditLimitCheck
            // 
            this.bgwPartyCreditLimitCheck.DoWork += new DoWorkEventHandler(this.bgwPartyCreditLimitCheck_DoWork);
            this.bgwPartyCreditLimitCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwPartyCreditLimitCheck_RunWorkerCompleted);
            // 
            // Form
            // 
            this.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 451);
            this.Controls.Add(this.ldrProgress);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.tlpTopInputs);
            this.Controls.Add(this.tlpTopButtons);
            this.Controls.Add(this.panButtom);
            this.Controls.Add(this.panBanner);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "SaleDoc";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Sale Document";
            this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.Form_Shown);
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.Resize += new EventHandler(this.Form_Resize);
            this.panButtom.ResumeLayout(false);
            this.tlpInfoBalance.ResumeLayout(false);
            this.tlpInfoBalance.PerformLayout();
            this.tlpNetBal.ResumeLayout(false);
            this.tlpNetBal.PerformLayout();
            this.tlpTopButtons.ResumeLayout(false);
            this.tlpTopButtons.PerformLayout();
            this.tlpTopInputs.ResumeLayout(false);
            this.tlpTopInputs.PerformLayout();
            this.tlpDueDateFormType.ResumeLayout(false);
            this.tlpDueDateFormType.PerformLayout();
            this.tlpDocInputFR.ResumeLayout(false);
            this.tlpDocInputFR.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ctxmnuTab.ResumeLayout(false);
            this.tbpProductDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
            this.ctxmnuProductDGV.ResumeLayout(false);
            this.tbpExchange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductsEx)).EndInit();
            this.ctxmnuExchangeDGV.ResumeLayout(false);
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
            this.tlpLiquorMeter.ResumeLayout(false);
            this.tlpLiquorMeter.PerformLayout();
            this.tlpMiddle.ResumeLayout(false);
            this.gbInfoPanel.ResumeLayout(false);
            this.tlpInfoPan.ResumeLayout(false);
            this.tlpInfoPan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInfo)).EndInit();
            this.panBanner.ResumeLayout(false);
            this.tlpTopBarBase.ResumeLayout(false);
            this.tlpTopBarBase.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion " windows designer generated code "
    }
}
