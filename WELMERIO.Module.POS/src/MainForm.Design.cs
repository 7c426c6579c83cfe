namespace WELMERIO.Module.POS
{
    partial class MainForm : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ctxmnuSaleRowAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRemoveProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChangeQuantity = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeRate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChangeAgent = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrDateTime = new System.Windows.Forms.Timer(this.components);
            this.bgwInit = new System.ComponentModel.BackgroundWorker();
            this.tmrHighlightTagControl = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblTerminalName = new System.Windows.Forms.Label();
            this.lblDateValue = new System.Windows.Forms.Label();
            this.lblPartyLedgerName = new System.Windows.Forms.Label();
            this.lblLocationName = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.lblDocLedger = new System.Windows.Forms.Label();
            this.lbGenBill = new WELMERIO.Controls.Extended.LabelButton();
            this.lbPartyChange = new WELMERIO.Controls.Extended.LabelButton();
            this.lbHoldBill = new WELMERIO.Controls.Extended.LabelButton();
            this.lbUnholdBill = new WELMERIO.Controls.Extended.LabelButton();
            this.lbExchange = new WELMERIO.Controls.Extended.LabelButton();
            this.lbCancelBill = new WELMERIO.Controls.Extended.LabelButton();
            this.lbAddToGrid = new WELMERIO.Controls.Extended.LabelButton();
            this.lbPrintDoc = new WELMERIO.Controls.Extended.LabelButton();
            this.lbCancelPreview = new WELMERIO.Controls.Extended.LabelButton();
            this.lbSaveDoc = new WELMERIO.Controls.Extended.LabelButton();
            this.lbSavePrintDoc = new WELMERIO.Controls.Extended.LabelButton();
            this.lbSwitchWELMERIO = new WELMERIO.Controls.Extended.LabelButton();
            this.lbCalculator = new WELMERIO.Controls.Extended.LabelButton();
            this.lbFindDoc = new WELMERIO.Controls.Extended.LabelButton();
            this.lbSettings = new WELMERIO.Controls.Extended.LabelButton();
            this.lbWinClose = new WELMERIO.Controls.Extended.LabelButton();
            this.lbWinMinimize = new WELMERIO.Controls.Extended.LabelButton();
            this.tlpLeftBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gtlpGridFooter = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblItemCount = new System.Windows.Forms.Label();
            this.lblWelmerioTotalLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblWelmerioTotalFigure = new System.Windows.Forms.Label();
            this.tlpInputDetails = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gtlpPartyDetails = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.label44 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lblDispPartyGSTIN = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDispPartyBalance = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblDispPartyLimitAmount = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblDispPartyLedger = new System.Windows.Forms.Label();
            this.lblDispPartyName = new System.Windows.Forms.Label();
            this.lblDispPartyPhone = new System.Windows.Forms.Label();
            this.lblDispPartyEmail = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblDispPartyCity = new System.Windows.Forms.Label();
            this.lblDispPartyLimitDay = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.tlbInvoiceTypeAndPoS = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblDispPartyPoS = new System.Windows.Forms.Label();
            this.lblDispPartyInvoiceType = new System.Windows.Forms.Label();
            this.gtlpProductDetails = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblDispGroup = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblDispCategory = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lblDispAgent = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblDispProduct = new System.Windows.Forms.Label();
            this.lblDispMRP = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblDispPID = new System.Windows.Forms.Label();
            this.lblDispDescription = new System.Windows.Forms.Label();
            this.gtlpDocCommands = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblGenBill = new System.Windows.Forms.Label();
            this.lblUnholdBill = new System.Windows.Forms.Label();
            this.lblChangeParty = new System.Windows.Forms.Label();
            this.lblExchangeBill = new System.Windows.Forms.Label();
            this.lblHoldBill = new System.Windows.Forms.Label();
            this.lblCancelBill = new System.Windows.Forms.Label();
            this.gpanDGV = new WELMERIO.Controls.Extended.GradientPan(this.components);
            this.splitcontainerGrids = new System.Windows.Forms.SplitContainer();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvExchange = new System.Windows.Forms.DataGridView();
            this.colSLEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcodeEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQtyEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRateEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmountEx = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActionEx = new System.Windows.Forms.DataGridViewButtonColumn();
            this.gtlpInput = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numRate = new WELMERIO.Controls.Extended.NumberBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbAgent = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.numQty = new WELMERIO.Controls.Extended.NumberBox();
            this.txtUnit = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.gtlpDatePanel = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblHeadCapTerminal = new System.Windows.Forms.Label();
            this.lblHeadCapDate = new System.Windows.Forms.Label();
            this.lblHeadCapParty = new System.Windows.Forms.Label();
            this.lblHeadCapLocation = new System.Windows.Forms.Label();
            this.lblHeadCapUserID = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblHeadCapDocLedger = new System.Windows.Forms.Label();
            this.gtlpSaveCommands = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblNetTotalFigure = new System.Windows.Forms.Label();
            this.lblNetTotalLabel = new System.Windows.Forms.Label();
            this.gtlpPreview = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblPreviewBillPreview = new System.Windows.Forms.Label();
            this.lblPreviewCompanyName = new System.Windows.Forms.Label();
            this.lblPreviewAddress1 = new System.Windows.Forms.Label();
            this.dgvPreview = new System.Windows.Forms.DataGridView();
            this.colViewSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colViewProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colViewQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colViewUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colViewRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colViewDisc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colViewTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colViewAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colViewDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpPreviewTotals = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.numApplyCashDiscount = new WELMERIO.Controls.Extended.NumberBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDocCashDiscount = new System.Windows.Forms.Label();
            this.lblPreviewProdVal = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPreviewDisc = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblPreviewTax = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lblPreviewTerm = new System.Windows.Forms.Label();
            this.ctxmnuExchangeRowAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRemoveProductEx = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChangeQuantityEx = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxmnuPOSAdministration = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPromoScheme = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDiscountScheme = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPOSConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.gridDataDS = new WELMERIO.Module.POS.Controls.GridDataDS();
            this.splitBase = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.ctxmnuSaleRowAction.SuspendLayout();
            this.tlpLeftBase.SuspendLayout();
            this.gtlpGridFooter.SuspendLayout();
            this.tlpInputDetails.SuspendLayout();
            this.gtlpPartyDetails.SuspendLayout();
            this.tlbInvoiceTypeAndPoS.SuspendLayout();
            this.gtlpProductDetails.SuspendLayout();
            this.gtlpDocCommands.SuspendLayout();
            this.gpanDGV.SuspendLayout();
            this.splitcontainerGrids.Panel1.SuspendLayout();
            this.splitcontainerGrids.Panel2.SuspendLayout();
            this.splitcontainerGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExchange)).BeginInit();
            this.gtlpInput.SuspendLayout();
            this.gtlpDatePanel.SuspendLayout();
            this.gtlpSaveCommands.SuspendLayout();
            this.gtlpPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).BeginInit();
            this.tlpPreviewTotals.SuspendLayout();
            this.ctxmnuExchangeRowAction.SuspendLayout();
            this.ctxmnuPOSAdministration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDataDS)).BeginInit();
            this.splitBase.Panel1.SuspendLayout();
            this.splitBase.Panel2.SuspendLayout();
            this.splitBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxmnuSaleRowAction
            // 
            this.ctxmnuSaleRowAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ctxmnuSaleRowAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRemoveProduct,
            this.toolStripMenuItem1,
            this.mnuChangeQuantity,
            this.mnuChangeRate,
            this.mnuChangeAgent});
            this.ctxmnuSaleRowAction.Name = "ctxmnuDGVProducts";
            this.ctxmnuSaleRowAction.Size = new System.Drawing.Size(155, 98);
            this.ctxmnuSaleRowAction.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuSaleRowAction_Opening);
            // 
            // mnuRemoveProduct
            // 
            this.mnuRemoveProduct.Name = "mnuRemoveProduct";
            this.mnuRemoveProduct.Size = new System.Drawing.Size(154, 22);
            this.mnuRemoveProduct.Text = "Remove Product";
            this.mnuRemoveProduct.Click += new System.EventHandler(this.mnuRemoveProduct_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuChangeQuantity
            // 
            this.mnuChangeQuantity.Name = "mnuChangeQuantity";
            this.mnuChangeQuantity.Size = new System.Drawing.Size(154, 22);
            this.mnuChangeQuantity.Text = "Change Quantity";
            this.mnuChangeQuantity.Click += new System.EventHandler(this.mnuChangeQuantity_Click);
            // 
            // mnuChangeRate
            // 
            this.mnuChangeRate.Name = "mnuChangeRate";
            this.mnuChangeRate.Size = new System.Drawing.Size(154, 22);
            this.mnuChangeRate.Text = "Change Rate";
            this.mnuChangeRate.Click += new System.EventHandler(this.mnuChangeRate_Click);
            // 
            // mnuChangeAgent
            // 
            this.mnuChangeAgent.Name = "mnuChangeAgent";
            this.mnuChangeAgent.Size = new System.Drawing.Size(154, 22);
            this.mnuChangeAgent.Text = "Change Agent";
            this.mnuChangeAgent.Click += new System.EventHandler(this.mnuChangeAgent_Click);
            // 
            // tmrDateTime
            // 
            this.tmrDateTime.Interval = 60000;
            this.tmrDateTime.Tick += new System.EventHandler(this.tmrDateTime_Tick);
            // 
            // bgwInit
            // 
            this.bgwInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwInit_DoWork);
            this.bgwInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwInit_RunWorkerCompleted);
            // 
            // tmrHighlightTagControl
            // 
            this.tmrHighlightTagControl.Interval = 200;
            this.tmrHighlightTagControl.Tick += new System.EventHandler(this.tmrHighlightTagControl_Tick);
            // 
            // lblTerminalName
            // 
            this.lblTerminalName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTerminalName.AutoSize = true;
            this.lblTerminalName.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminalName.ForeColor = System.Drawing.Color.DarkCyan;
            this.lblTerminalName.Location = new System.Drawing.Point(690, 13);
            this.lblTerminalName.Name = "lblTerminalName";
            this.lblTerminalName.Size = new System.Drawing.Size(13, 13);
            this.lblTerminalName.TabIndex = 10;
            this.lblTerminalName.Text = "--";
            this.lblTerminalName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lblTerminalName, "Computer Name");
            // 
            // lblDateValue
            // 
            this.lblDateValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDateValue.AutoSize = true;
            this.lblDateValue.BackColor = System.Drawing.Color.Transparent;
            this.lblDateValue.ForeColor = System.Drawing.Color.Yellow;
            this.lblDateValue.Location = new System.Drawing.Point(42, 13);
            this.lblDateValue.Name = "lblDateValue";
            this.lblDateValue.Size = new System.Drawing.Size(13, 13);
            this.lblDateValue.TabIndex = 1;
            this.lblDateValue.Text = "--";
            this.lblDateValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lblDateValue, "Server Date Time");
            // 
            // lblPartyLedgerName
            // 
            this.lblPartyLedgerName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPartyLedgerName.AutoSize = true;
            this.lblPartyLedgerName.BackColor = System.Drawing.Color.Transparent;
            this.lblPartyLedgerName.ForeColor = System.Drawing.Color.Yellow;
            this.lblPartyLedgerName.Location = new System.Drawing.Point(169, 13);
            this.lblPartyLedgerName.Name = "lblPartyLedgerName";
            this.lblPartyLedgerName.Size = new System.Drawing.Size(13, 13);
            this.lblPartyLedgerName.TabIndex = 5;
            this.lblPartyLedgerName.Text = "--";
            this.lblPartyLedgerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPartyLedgerName.Visible = false;
            this.toolTip.SetToolTip(this.lblPartyLedgerName, "Sale Ledger");
            // 
            // lblLocationName
            // 
            this.lblLocationName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLocationName.AutoSize = true;
            this.lblLocationName.BackColor = System.Drawing.Color.Transparent;
            this.lblLocationName.ForeColor = System.Drawing.Color.Yellow;
            this.lblLocationName.Location = new System.Drawing.Point(245, 13);
            this.lblLocationName.Name = "lblLocationName";
            this.lblLocationName.Size = new System.Drawing.Size(13, 13);
            this.lblLocationName.TabIndex = 7;
            this.lblLocationName.Text = "--";
            this.lblLocationName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lblLocationName, "Store Location");
            // 
            // lblUserID
            // 
            this.lblUserID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUserID.AutoSize = true;
            this.lblUserID.BackColor = System.Drawing.Color.Transparent;
            this.lblUserID.ForeColor = System.Drawing.Color.DarkCyan;
            this.lblUserID.Location = new System.Drawing.Point(747, 13);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(13, 13);
            this.lblUserID.TabIndex = 12;
            this.lblUserID.Text = "--";
            this.lblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lblUserID, "User ID");
            // 
            // lblDocLedger
            // 
            this.lblDocLedger.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDocLedger.AutoSize = true;
            this.lblDocLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblDocLedger.ForeColor = System.Drawing.Color.Yellow;
            this.lblDocLedger.Location = new System.Drawing.Point(110, 13);
            this.lblDocLedger.Name = "lblDocLedger";
            this.lblDocLedger.Size = new System.Drawing.Size(13, 13);
            this.lblDocLedger.TabIndex = 3;
            this.lblDocLedger.Text = "--";
            this.lblDocLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDocLedger.Visible = false;
            this.toolTip.SetToolTip(this.lblDocLedger, "Sale Ledger");
            // 
            // lbGenBill
            // 
            this.lbGenBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbGenBill.BackColor = System.Drawing.Color.SteelBlue;
            this.lbGenBill.BackColorDefault = System.Drawing.Color.SteelBlue;
            this.lbGenBill.BackColorHover = System.Drawing.Color.DeepSkyBlue;
            this.lbGenBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbGenBill.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbGenBill.ForeColor = System.Drawing.Color.White;
            this.lbGenBill.Location = new System.Drawing.Point(502, 6);
            this.lbGenBill.Margin = new System.Windows.Forms.Padding(0);
            this.lbGenBill.Name = "lbGenBill";
            this.lbGenBill.Size = new System.Drawing.Size(24, 24);
            this.lbGenBill.TabIndex = 11;
            this.lbGenBill.Text = "8";
            this.lbGenBill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbGenBill, "F9 - Generate Bill");
            this.lbGenBill.UseMnemonic = false;
            this.lbGenBill.Click += new System.EventHandler(this.lbGenBill_Click);
            // 
            // lbPartyChange
            // 
            this.lbPartyChange.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbPartyChange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbPartyChange.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbPartyChange.ForeColor = System.Drawing.Color.White;
            this.lbPartyChange.Location = new System.Drawing.Point(406, 6);
            this.lbPartyChange.Margin = new System.Windows.Forms.Padding(0);
            this.lbPartyChange.Name = "lbPartyChange";
            this.lbPartyChange.Size = new System.Drawing.Size(24, 24);
            this.lbPartyChange.TabIndex = 9;
            this.lbPartyChange.Text = "~";
            this.lbPartyChange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbPartyChange, "F8 - Change Party");
            this.lbPartyChange.UseMnemonic = false;
            this.lbPartyChange.Click += new System.EventHandler(this.lbPartyChange_Click);
            // 
            // lbHoldBill
            // 
            this.lbHoldBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbHoldBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbHoldBill.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbHoldBill.ForeColor = System.Drawing.Color.White;
            this.lbHoldBill.Location = new System.Drawing.Point(34, 6);
            this.lbHoldBill.Margin = new System.Windows.Forms.Padding(0);
            this.lbHoldBill.Name = "lbHoldBill";
            this.lbHoldBill.Size = new System.Drawing.Size(24, 24);
            this.lbHoldBill.TabIndex = 1;
            this.lbHoldBill.Text = "ë";
            this.lbHoldBill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbHoldBill, "F4 - Hold Bill");
            this.lbHoldBill.UseMnemonic = false;
            this.lbHoldBill.Click += new System.EventHandler(this.lbHoldBill_Click);
            // 
            // lbUnholdBill
            // 
            this.lbUnholdBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbUnholdBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbUnholdBill.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbUnholdBill.ForeColor = System.Drawing.Color.White;
            this.lbUnholdBill.Location = new System.Drawing.Point(127, 6);
            this.lbUnholdBill.Margin = new System.Windows.Forms.Padding(0);
            this.lbUnholdBill.Name = "lbUnholdBill";
            this.lbUnholdBill.Size = new System.Drawing.Size(24, 24);
            this.lbUnholdBill.TabIndex = 3;
            this.lbUnholdBill.Text = "q";
            this.lbUnholdBill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbUnholdBill, "F5 - Unhold Bill");
            this.lbUnholdBill.UseMnemonic = false;
            this.lbUnholdBill.Click += new System.EventHandler(this.lbUnholdBill_Click);
            // 
            // lbExchange
            // 
            this.lbExchange.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbExchange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbExchange.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbExchange.ForeColor = System.Drawing.Color.White;
            this.lbExchange.Location = new System.Drawing.Point(313, 6);
            this.lbExchange.Margin = new System.Windows.Forms.Padding(0);
            this.lbExchange.Name = "lbExchange";
            this.lbExchange.Size = new System.Drawing.Size(24, 24);
            this.lbExchange.TabIndex = 7;
            this.lbExchange.Text = ">";
            this.lbExchange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbExchange, "F7 - Exchange");
            this.lbExchange.UseMnemonic = false;
            this.lbExchange.Click += new System.EventHandler(this.lbExchange_Click);
            // 
            // lbCancelBill
            // 
            this.lbCancelBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbCancelBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCancelBill.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbCancelBill.ForeColor = System.Drawing.Color.White;
            this.lbCancelBill.Location = new System.Drawing.Point(220, 6);
            this.lbCancelBill.Margin = new System.Windows.Forms.Padding(0);
            this.lbCancelBill.Name = "lbCancelBill";
            this.lbCancelBill.Size = new System.Drawing.Size(24, 24);
            this.lbCancelBill.TabIndex = 5;
            this.lbCancelBill.Text = "x";
            this.lbCancelBill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbCancelBill, "F6 - Cancel Bill");
            this.lbCancelBill.UseMnemonic = false;
            this.lbCancelBill.Click += new System.EventHandler(this.lbCancelBill_Click);
            // 
            // lbAddToGrid
            // 
            this.lbAddToGrid.BackColor = System.Drawing.Color.SteelBlue;
            this.lbAddToGrid.BackColorDefault = System.Drawing.Color.SteelBlue;
            this.lbAddToGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbAddToGrid.ForeColor = System.Drawing.Color.White;
            this.lbAddToGrid.Location = new System.Drawing.Point(524, 19);
            this.lbAddToGrid.Margin = new System.Windows.Forms.Padding(3);
            this.lbAddToGrid.Name = "lbAddToGrid";
            this.lbAddToGrid.Size = new System.Drawing.Size(21, 21);
            this.lbAddToGrid.TabIndex = 10;
            this.lbAddToGrid.Text = "a";
            this.lbAddToGrid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbAddToGrid, "Add to selection");
            this.lbAddToGrid.UseMnemonic = false;
            this.lbAddToGrid.Click += new System.EventHandler(this.lbAddToGrid_Click);
            // 
            // lbPrintDoc
            // 
            this.lbPrintDoc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPrintDoc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbPrintDoc.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbPrintDoc.ForeColor = System.Drawing.Color.White;
            this.lbPrintDoc.Location = new System.Drawing.Point(36, 6);
            this.lbPrintDoc.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lbPrintDoc.Name = "lbPrintDoc";
            this.lbPrintDoc.Size = new System.Drawing.Size(24, 24);
            this.lbPrintDoc.TabIndex = 1;
            this.lbPrintDoc.Text = "Ê";
            this.lbPrintDoc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbPrintDoc, "Ctrl+P - Print");
            this.lbPrintDoc.UseMnemonic = false;
            this.lbPrintDoc.Visible = false;
            this.lbPrintDoc.Click += new System.EventHandler(this.lbPrintDoc_Click);
            // 
            // lbCancelPreview
            // 
            this.lbCancelPreview.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCancelPreview.BackColor = System.Drawing.Color.SteelBlue;
            this.lbCancelPreview.BackColorDefault = System.Drawing.Color.SteelBlue;
            this.lbCancelPreview.BackColorHover = System.Drawing.Color.DeepSkyBlue;
            this.lbCancelPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCancelPreview.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbCancelPreview.ForeColor = System.Drawing.Color.White;
            this.lbCancelPreview.Location = new System.Drawing.Point(6, 6);
            this.lbCancelPreview.Margin = new System.Windows.Forms.Padding(6, 0, 3, 3);
            this.lbCancelPreview.Name = "lbCancelPreview";
            this.lbCancelPreview.Size = new System.Drawing.Size(24, 24);
            this.lbCancelPreview.TabIndex = 0;
            this.lbCancelPreview.Text = "7";
            this.lbCancelPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbCancelPreview, "ESC - Cancel Preview");
            this.lbCancelPreview.UseMnemonic = false;
            this.lbCancelPreview.Visible = false;
            this.lbCancelPreview.Click += new System.EventHandler(this.lbCancelPreview_Click);
            // 
            // lbSaveDoc
            // 
            this.lbSaveDoc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSaveDoc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSaveDoc.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbSaveDoc.ForeColor = System.Drawing.Color.White;
            this.lbSaveDoc.Location = new System.Drawing.Point(347, 6);
            this.lbSaveDoc.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lbSaveDoc.Name = "lbSaveDoc";
            this.lbSaveDoc.Size = new System.Drawing.Size(24, 24);
            this.lbSaveDoc.TabIndex = 5;
            this.lbSaveDoc.Text = "Í";
            this.lbSaveDoc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbSaveDoc, "F10 / Ctrl+S - Save Only");
            this.lbSaveDoc.UseMnemonic = false;
            this.lbSaveDoc.Click += new System.EventHandler(this.lbSaveDoc_Click);
            // 
            // lbSavePrintDoc
            // 
            this.lbSavePrintDoc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSavePrintDoc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSavePrintDoc.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbSavePrintDoc.ForeColor = System.Drawing.Color.White;
            this.lbSavePrintDoc.Location = new System.Drawing.Point(377, 6);
            this.lbSavePrintDoc.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lbSavePrintDoc.Name = "lbSavePrintDoc";
            this.lbSavePrintDoc.Size = new System.Drawing.Size(24, 24);
            this.lbSavePrintDoc.TabIndex = 16;
            this.lbSavePrintDoc.Text = "Ê";
            this.lbSavePrintDoc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbSavePrintDoc, "F11 / Ctrl+P - Save & Print");
            this.lbSavePrintDoc.UseMnemonic = false;
            this.lbSavePrintDoc.Visible = false;
            this.lbSavePrintDoc.Click += new System.EventHandler(this.lbSavePrintDoc_Click);
            // 
            // lbSwitchWELMERIO
            // 
            this.lbSwitchWELMERIO.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSwitchWELMERIO.BackColor = System.Drawing.Color.Transparent;
            this.lbSwitchWELMERIO.BackColorDefault = System.Drawing.Color.Transparent;
            this.lbSwitchWELMERIO.BackColorHover = System.Drawing.Color.Orange;
            this.lbSwitchWELMERIO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSwitchWELMERIO.ForeColor = System.Drawing.Color.White;
            this.lbSwitchWELMERIO.Image = global::WELMERIO.Module.POS.Properties.Resources.WELMERIO;
            this.lbSwitchWELMERIO.Location = new System.Drawing.Point(766, 8);
            this.lbSwitchWELMERIO.Name = "lbSwitchWELMERIO";
            this.lbSwitchWELMERIO.Size = new System.Drawing.Size(60, 24);
            this.lbSwitchWELMERIO.TabIndex = 13;
            this.lbSwitchWELMERIO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbSwitchWELMERIO, "Ctrl + G - Switch to WELMERIO");
            this.lbSwitchWELMERIO.UseMnemonic = false;
            this.lbSwitchWELMERIO.Click += new System.EventHandler(this.lbSwitchWELMERIO_Click);
            // 
            // lbCalculator
            // 
            this.lbCalculator.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCalculator.BackColor = System.Drawing.Color.SteelBlue;
            this.lbCalculator.BackColorDefault = System.Drawing.Color.SteelBlue;
            this.lbCalculator.BackColorHover = System.Drawing.Color.Orange;
            this.lbCalculator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCalculator.ForeColor = System.Drawing.Color.White;
            this.lbCalculator.Location = new System.Drawing.Point(832, 8);
            this.lbCalculator.Name = "lbCalculator";
            this.lbCalculator.Size = new System.Drawing.Size(24, 24);
            this.lbCalculator.TabIndex = 14;
            this.lbCalculator.Text = "Ë";
            this.lbCalculator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbCalculator, "Ctrl+Q - Calculator");
            this.lbCalculator.UseMnemonic = false;
            this.lbCalculator.Click += new System.EventHandler(this.lbCalculator_Click);
            // 
            // lbFindDoc
            // 
            this.lbFindDoc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbFindDoc.BackColor = System.Drawing.Color.SteelBlue;
            this.lbFindDoc.BackColorDefault = System.Drawing.Color.SteelBlue;
            this.lbFindDoc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbFindDoc.ForeColor = System.Drawing.Color.White;
            this.lbFindDoc.Location = new System.Drawing.Point(892, 8);
            this.lbFindDoc.Margin = new System.Windows.Forms.Padding(3, 0, 9, 0);
            this.lbFindDoc.Name = "lbFindDoc";
            this.lbFindDoc.Size = new System.Drawing.Size(24, 24);
            this.lbFindDoc.TabIndex = 16;
            this.lbFindDoc.Text = "N";
            this.lbFindDoc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbFindDoc, "Ctrl+F - Find Document");
            this.lbFindDoc.UseMnemonic = false;
            this.lbFindDoc.Click += new System.EventHandler(this.lbFindDoc_Click);
            // 
            // lbSettings
            // 
            this.lbSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSettings.BackColor = System.Drawing.Color.SteelBlue;
            this.lbSettings.BackColorDefault = System.Drawing.Color.SteelBlue;
            this.lbSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSettings.ForeColor = System.Drawing.Color.White;
            this.lbSettings.Location = new System.Drawing.Point(862, 8);
            this.lbSettings.Name = "lbSettings";
            this.lbSettings.Size = new System.Drawing.Size(24, 24);
            this.lbSettings.TabIndex = 15;
            this.lbSettings.Text = "@";
            this.lbSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbSettings, "Ctrl+W - POS Administration");
            this.lbSettings.UseMnemonic = false;
            this.lbSettings.Visible = false;
            this.lbSettings.Click += new System.EventHandler(this.lbSettings_Click);
            // 
            // lbWinClose
            // 
            this.lbWinClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbWinClose.BackColor = System.Drawing.Color.SteelBlue;
            this.lbWinClose.BackColorDefault = System.Drawing.Color.SteelBlue;
            this.lbWinClose.BackColorHover = System.Drawing.Color.Red;
            this.lbWinClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbWinClose.ForeColor = System.Drawing.Color.White;
            this.lbWinClose.Location = new System.Drawing.Point(958, 8);
            this.lbWinClose.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.lbWinClose.Name = "lbWinClose";
            this.lbWinClose.Size = new System.Drawing.Size(24, 24);
            this.lbWinClose.TabIndex = 18;
            this.lbWinClose.Text = "r";
            this.lbWinClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbWinClose, "Close");
            this.lbWinClose.UseMnemonic = false;
            this.lbWinClose.Click += new System.EventHandler(this.lbWinClose_Click);
            // 
            // lbWinMinimize
            // 
            this.lbWinMinimize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbWinMinimize.BackColor = System.Drawing.Color.SteelBlue;
            this.lbWinMinimize.BackColorDefault = System.Drawing.Color.SteelBlue;
            this.lbWinMinimize.BackColorHover = System.Drawing.Color.Orange;
            this.lbWinMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbWinMinimize.ForeColor = System.Drawing.Color.White;
            this.lbWinMinimize.Location = new System.Drawing.Point(928, 8);
            this.lbWinMinimize.Name = "lbWinMinimize";
            this.lbWinMinimize.Size = new System.Drawing.Size(24, 24);
            this.lbWinMinimize.TabIndex = 17;
            this.lbWinMinimize.Text = "0";
            this.lbWinMinimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbWinMinimize, "Minimize");
            this.lbWinMinimize.UseMnemonic = false;
            this.lbWinMinimize.Click += new System.EventHandler(this.lbWinMinimize_Click);
            // 
            // tlpLeftBase
            // 
            this.tlpLeftBase.ColumnCount = 1;
            this.tlpLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLeftBase.Controls.Add(this.gtlpGridFooter, 0, 2);
            this.tlpLeftBase.Controls.Add(this.tlpInputDetails, 0, 1);
            this.tlpLeftBase.Controls.Add(this.gtlpInput, 0, 0);
            this.tlpLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeftBase.Location = new System.Drawing.Point(0, 0);
            this.tlpLeftBase.Name = "tlpLeftBase";
            this.tlpLeftBase.RowCount = 3;
            this.tlpLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLeftBase.Size = new System.Drawing.Size(564, 540);
            this.tlpLeftBase.TabIndex = 0;
            // 
            // gtlpGridFooter
            // 
            this.gtlpGridFooter.ColumnCount = 5;
            this.gtlpGridFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpGridFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpGridFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpGridFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpGridFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpGridFooter.Controls.Add(this.lblItemCount, 1, 0);
            this.gtlpGridFooter.Controls.Add(this.lblWelmerioTotalLabel, 3, 0);
            this.gtlpGridFooter.Controls.Add(this.label9, 0, 0);
            this.gtlpGridFooter.Controls.Add(this.lblWelmerioTotalFigure, 4, 0);
            this.gtlpGridFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpGridFooter.Image = null;
            this.gtlpGridFooter.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpGridFooter.Location = new System.Drawing.Point(0, 500);
            this.gtlpGridFooter.Margin = new System.Windows.Forms.Padding(0);
            this.gtlpGridFooter.Name = "gtlpGridFooter";
            this.gtlpGridFooter.RowCount = 1;
            this.gtlpGridFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpGridFooter.Size = new System.Drawing.Size(564, 40);
            this.gtlpGridFooter.TabIndex = 5;
            // 
            // lblItemCount
            // 
            this.lblItemCount.BackColor = System.Drawing.Color.Transparent;
            this.lblItemCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblItemCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblItemCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblItemCount.Location = new System.Drawing.Point(47, 0);
            this.lblItemCount.MinimumSize = new System.Drawing.Size(80, 40);
            this.lblItemCount.Name = "lblItemCount";
            this.lblItemCount.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lblItemCount.Size = new System.Drawing.Size(80, 40);
            this.lblItemCount.TabIndex = 1;
            this.lblItemCount.Text = "0";
            this.lblItemCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWelmerioTotalLabel
            // 
            this.lblWelmerioTotalLabel.AutoSize = true;
            this.lblWelmerioTotalLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblWelmerioTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWelmerioTotalLabel.Location = new System.Drawing.Point(352, 0);
            this.lblWelmerioTotalLabel.Name = "lblWelmerioTotalLabel";
            this.lblWelmerioTotalLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lblWelmerioTotalLabel.Size = new System.Drawing.Size(83, 40);
            this.lblWelmerioTotalLabel.TabIndex = 2;
            this.lblWelmerioTotalLabel.Text = "WELMERIO TOTAL";
            this.lblWelmerioTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.label9.Size = new System.Drawing.Size(38, 40);
            this.label9.TabIndex = 0;
            this.label9.Text = "Count:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWelmerioTotalFigure
            // 
            this.lblWelmerioTotalFigure.AutoSize = true;
            this.lblWelmerioTotalFigure.BackColor = System.Drawing.Color.Transparent;
            this.lblWelmerioTotalFigure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWelmerioTotalFigure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelmerioTotalFigure.ForeColor = System.Drawing.Color.DimGray;
            this.lblWelmerioTotalFigure.Location = new System.Drawing.Point(441, 0);
            this.lblWelmerioTotalFigure.MinimumSize = new System.Drawing.Size(120, 40);
            this.lblWelmerioTotalFigure.Name = "lblWelmerioTotalFigure";
            this.lblWelmerioTotalFigure.Padding = new System.Windows.Forms.Padding(0, 0, 3, 8);
            this.lblWelmerioTotalFigure.Size = new System.Drawing.Size(120, 40);
            this.lblWelmerioTotalFigure.TabIndex = 3;
            this.lblWelmerioTotalFigure.Text = "0.00";
            this.lblWelmerioTotalFigure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpInputDetails
            // 
            this.tlpInputDetails.ColumnCount = 1;
            this.tlpInputDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInputDetails.Controls.Add(this.gtlpPartyDetails, 0, 3);
            this.tlpInputDetails.Controls.Add(this.gtlpProductDetails, 0, 2);
            this.tlpInputDetails.Controls.Add(this.gtlpDocCommands, 0, 1);
            this.tlpInputDetails.Controls.Add(this.gpanDGV, 0, 0);
            this.tlpInputDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInputDetails.Location = new System.Drawing.Point(0, 60);
            this.tlpInputDetails.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInputDetails.Name = "tlpInputDetails";
            this.tlpInputDetails.RowCount = 4;
            this.tlpInputDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInputDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInputDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInputDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpInputDetails.Size = new System.Drawing.Size(564, 440);
            this.tlpInputDetails.TabIndex = 2;
            // 
            // gtlpPartyDetails
            // 
            this.gtlpPartyDetails.ColumnCount = 7;
            this.gtlpPartyDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.gtlpPartyDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpPartyDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gtlpPartyDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.gtlpPartyDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.gtlpPartyDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpPartyDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gtlpPartyDetails.Controls.Add(this.label44, 5, 4);
            this.gtlpPartyDetails.Controls.Add(this.label39, 4, 4);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyGSTIN, 2, 4);
            this.gtlpPartyDetails.Controls.Add(this.label8, 1, 4);
            this.gtlpPartyDetails.Controls.Add(this.label2, 0, 4);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyBalance, 6, 3);
            this.gtlpPartyDetails.Controls.Add(this.label25, 4, 2);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyLimitAmount, 6, 2);
            this.gtlpPartyDetails.Controls.Add(this.label19, 0, 0);
            this.gtlpPartyDetails.Controls.Add(this.label20, 0, 1);
            this.gtlpPartyDetails.Controls.Add(this.label21, 0, 2);
            this.gtlpPartyDetails.Controls.Add(this.label22, 0, 3);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyLedger, 2, 0);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyName, 2, 1);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyPhone, 2, 2);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyEmail, 2, 3);
            this.gtlpPartyDetails.Controls.Add(this.label40, 1, 0);
            this.gtlpPartyDetails.Controls.Add(this.label41, 1, 1);
            this.gtlpPartyDetails.Controls.Add(this.label42, 1, 2);
            this.gtlpPartyDetails.Controls.Add(this.label43, 1, 3);
            this.gtlpPartyDetails.Controls.Add(this.label47, 5, 3);
            this.gtlpPartyDetails.Controls.Add(this.label23, 4, 3);
            this.gtlpPartyDetails.Controls.Add(this.label26, 4, 0);
            this.gtlpPartyDetails.Controls.Add(this.label33, 4, 1);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyCity, 6, 0);
            this.gtlpPartyDetails.Controls.Add(this.lblDispPartyLimitDay, 6, 1);
            this.gtlpPartyDetails.Controls.Add(this.label36, 5, 0);
            this.gtlpPartyDetails.Controls.Add(this.label37, 5, 1);
            this.gtlpPartyDetails.Controls.Add(this.label38, 5, 2);
            this.gtlpPartyDetails.Controls.Add(this.tlbInvoiceTypeAndPoS, 6, 4);
            this.gtlpPartyDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpPartyDetails.Image = null;
            this.gtlpPartyDetails.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpPartyDetails.Location = new System.Drawing.Point(0, 344);
            this.gtlpPartyDetails.Margin = new System.Windows.Forms.Padding(0);
            this.gtlpPartyDetails.Name = "gtlpPartyDetails";
            this.gtlpPartyDetails.Padding = new System.Windows.Forms.Padding(3, 6, 3, 9);
            this.gtlpPartyDetails.RowCount = 5;
            this.gtlpPartyDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpPartyDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpPartyDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpPartyDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpPartyDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.gtlpPartyDetails.Size = new System.Drawing.Size(564, 96);
            this.gtlpPartyDetails.TabIndex = 3;
            // 
            // label44
            // 
            this.label44.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label44.AutoSize = true;
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Location = new System.Drawing.Point(377, 72);
            this.label44.Margin = new System.Windows.Forms.Padding(0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(10, 13);
            this.label44.TabIndex = 28;
            this.label44.Text = ":";
            // 
            // label39
            // 
            this.label39.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label39.AutoSize = true;
            this.label39.BackColor = System.Drawing.Color.Transparent;
            this.label39.ForeColor = System.Drawing.Color.DimGray;
            this.label39.Location = new System.Drawing.Point(290, 70);
            this.label39.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(69, 13);
            this.label39.TabIndex = 27;
            this.label39.Text = "Invoice Type";
            // 
            // lblDispPartyGSTIN
            // 
            this.lblDispPartyGSTIN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyGSTIN.AutoEllipsis = true;
            this.lblDispPartyGSTIN.AutoSize = true;
            this.lblDispPartyGSTIN.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyGSTIN.Location = new System.Drawing.Point(106, 70);
            this.lblDispPartyGSTIN.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyGSTIN.Name = "lblDispPartyGSTIN";
            this.lblDispPartyGSTIN.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyGSTIN.TabIndex = 26;
            this.lblDispPartyGSTIN.Text = "-";
            this.lblDispPartyGSTIN.UseMnemonic = false;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(93, 72);
            this.label8.Margin = new System.Windows.Forms.Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(10, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = ":";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(6, 70);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "GSTIN";
            // 
            // lblDispPartyBalance
            // 
            this.lblDispPartyBalance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyBalance.AutoEllipsis = true;
            this.lblDispPartyBalance.AutoSize = true;
            this.lblDispPartyBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyBalance.Location = new System.Drawing.Point(390, 54);
            this.lblDispPartyBalance.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyBalance.Name = "lblDispPartyBalance";
            this.lblDispPartyBalance.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyBalance.TabIndex = 23;
            this.lblDispPartyBalance.Text = "-";
            this.lblDispPartyBalance.UseMnemonic = false;
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.Color.DimGray;
            this.label25.Location = new System.Drawing.Point(290, 38);
            this.label25.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(67, 13);
            this.label25.TabIndex = 18;
            this.label25.Text = "Limit Amount";
            // 
            // lblDispPartyLimitAmount
            // 
            this.lblDispPartyLimitAmount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyLimitAmount.AutoSize = true;
            this.lblDispPartyLimitAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyLimitAmount.Location = new System.Drawing.Point(390, 38);
            this.lblDispPartyLimitAmount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyLimitAmount.Name = "lblDispPartyLimitAmount";
            this.lblDispPartyLimitAmount.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyLimitAmount.TabIndex = 20;
            this.lblDispPartyLimitAmount.Text = "-";
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ForeColor = System.Drawing.Color.DimGray;
            this.label19.Location = new System.Drawing.Point(6, 6);
            this.label19.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Party Ledger";
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ForeColor = System.Drawing.Color.DimGray;
            this.label20.Location = new System.Drawing.Point(6, 22);
            this.label20.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(75, 13);
            this.label20.TabIndex = 3;
            this.label20.Text = "Contact Name";
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.Color.DimGray;
            this.label21.Location = new System.Drawing.Point(6, 38);
            this.label21.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(38, 13);
            this.label21.TabIndex = 6;
            this.label21.Text = "Phone";
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.ForeColor = System.Drawing.Color.DimGray;
            this.label22.Location = new System.Drawing.Point(6, 54);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(32, 13);
            this.label22.TabIndex = 9;
            this.label22.Text = "Email";
            // 
            // lblDispPartyLedger
            // 
            this.lblDispPartyLedger.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyLedger.AutoEllipsis = true;
            this.lblDispPartyLedger.AutoSize = true;
            this.lblDispPartyLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyLedger.Location = new System.Drawing.Point(106, 6);
            this.lblDispPartyLedger.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyLedger.Name = "lblDispPartyLedger";
            this.lblDispPartyLedger.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyLedger.TabIndex = 2;
            this.lblDispPartyLedger.Text = "-";
            this.lblDispPartyLedger.UseMnemonic = false;
            // 
            // lblDispPartyName
            // 
            this.lblDispPartyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyName.AutoEllipsis = true;
            this.lblDispPartyName.AutoSize = true;
            this.lblDispPartyName.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyName.Location = new System.Drawing.Point(106, 22);
            this.lblDispPartyName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyName.Name = "lblDispPartyName";
            this.lblDispPartyName.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyName.TabIndex = 5;
            this.lblDispPartyName.Text = "-";
            this.lblDispPartyName.UseMnemonic = false;
            // 
            // lblDispPartyPhone
            // 
            this.lblDispPartyPhone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyPhone.AutoEllipsis = true;
            this.lblDispPartyPhone.AutoSize = true;
            this.lblDispPartyPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyPhone.Location = new System.Drawing.Point(106, 38);
            this.lblDispPartyPhone.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyPhone.Name = "lblDispPartyPhone";
            this.lblDispPartyPhone.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyPhone.TabIndex = 8;
            this.lblDispPartyPhone.Text = "-";
            this.lblDispPartyPhone.UseMnemonic = false;
            // 
            // lblDispPartyEmail
            // 
            this.lblDispPartyEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyEmail.AutoEllipsis = true;
            this.lblDispPartyEmail.AutoSize = true;
            this.lblDispPartyEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyEmail.Location = new System.Drawing.Point(106, 54);
            this.lblDispPartyEmail.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyEmail.Name = "lblDispPartyEmail";
            this.lblDispPartyEmail.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyEmail.TabIndex = 11;
            this.lblDispPartyEmail.Text = "-";
            this.lblDispPartyEmail.UseMnemonic = false;
            // 
            // label40
            // 
            this.label40.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label40.AutoSize = true;
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(93, 7);
            this.label40.Margin = new System.Windows.Forms.Padding(0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(10, 13);
            this.label40.TabIndex = 1;
            this.label40.Text = ":";
            // 
            // label41
            // 
            this.label41.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label41.AutoSize = true;
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Location = new System.Drawing.Point(93, 23);
            this.label41.Margin = new System.Windows.Forms.Padding(0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(10, 13);
            this.label41.TabIndex = 4;
            this.label41.Text = ":";
            // 
            // label42
            // 
            this.label42.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label42.AutoSize = true;
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Location = new System.Drawing.Point(93, 39);
            this.label42.Margin = new System.Windows.Forms.Padding(0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(10, 13);
            this.label42.TabIndex = 7;
            this.label42.Text = ":";
            // 
            // label43
            // 
            this.label43.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label43.AutoSize = true;
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Location = new System.Drawing.Point(93, 55);
            this.label43.Margin = new System.Windows.Forms.Padding(0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(10, 13);
            this.label43.TabIndex = 10;
            this.label43.Text = ":";
            // 
            // label47
            // 
            this.label47.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label47.AutoSize = true;
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Location = new System.Drawing.Point(377, 55);
            this.label47.Margin = new System.Windows.Forms.Padding(0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(10, 13);
            this.label47.TabIndex = 22;
            this.label47.Text = ":";
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.Color.DimGray;
            this.label23.Location = new System.Drawing.Point(290, 54);
            this.label23.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(69, 13);
            this.label23.TabIndex = 21;
            this.label23.Text = "Balance Due";
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label26.AutoSize = true;
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.ForeColor = System.Drawing.Color.DimGray;
            this.label26.Location = new System.Drawing.Point(290, 6);
            this.label26.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(24, 13);
            this.label26.TabIndex = 12;
            this.label26.Text = "City";
            // 
            // label33
            // 
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label33.AutoSize = true;
            this.label33.BackColor = System.Drawing.Color.Transparent;
            this.label33.ForeColor = System.Drawing.Color.DimGray;
            this.label33.Location = new System.Drawing.Point(290, 22);
            this.label33.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(50, 13);
            this.label33.TabIndex = 15;
            this.label33.Text = "Limit Day";
            // 
            // lblDispPartyCity
            // 
            this.lblDispPartyCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyCity.AutoSize = true;
            this.lblDispPartyCity.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyCity.Location = new System.Drawing.Point(390, 6);
            this.lblDispPartyCity.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyCity.Name = "lblDispPartyCity";
            this.lblDispPartyCity.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyCity.TabIndex = 14;
            this.lblDispPartyCity.Text = "-";
            // 
            // lblDispPartyLimitDay
            // 
            this.lblDispPartyLimitDay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyLimitDay.AutoSize = true;
            this.lblDispPartyLimitDay.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyLimitDay.Location = new System.Drawing.Point(390, 22);
            this.lblDispPartyLimitDay.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyLimitDay.Name = "lblDispPartyLimitDay";
            this.lblDispPartyLimitDay.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyLimitDay.TabIndex = 17;
            this.lblDispPartyLimitDay.Text = "-";
            // 
            // label36
            // 
            this.label36.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label36.AutoSize = true;
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.Location = new System.Drawing.Point(377, 7);
            this.label36.Margin = new System.Windows.Forms.Padding(0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(10, 13);
            this.label36.TabIndex = 13;
            this.label36.Text = ":";
            // 
            // label37
            // 
            this.label37.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label37.AutoSize = true;
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Location = new System.Drawing.Point(377, 23);
            this.label37.Margin = new System.Windows.Forms.Padding(0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(10, 13);
            this.label37.TabIndex = 16;
            this.label37.Text = ":";
            // 
            // label38
            // 
            this.label38.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label38.AutoSize = true;
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Location = new System.Drawing.Point(377, 39);
            this.label38.Margin = new System.Windows.Forms.Padding(0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(10, 13);
            this.label38.TabIndex = 19;
            this.label38.Text = ":";
            // 
            // tlbInvoiceTypeAndPoS
            // 
            this.tlbInvoiceTypeAndPoS.BackColor = System.Drawing.Color.Transparent;
            this.tlbInvoiceTypeAndPoS.ColumnCount = 2;
            this.tlbInvoiceTypeAndPoS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlbInvoiceTypeAndPoS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlbInvoiceTypeAndPoS.Controls.Add(this.lblDispPartyPoS, 1, 0);
            this.tlbInvoiceTypeAndPoS.Controls.Add(this.lblDispPartyInvoiceType, 0, 0);
            this.tlbInvoiceTypeAndPoS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlbInvoiceTypeAndPoS.Location = new System.Drawing.Point(387, 70);
            this.tlbInvoiceTypeAndPoS.Margin = new System.Windows.Forms.Padding(0);
            this.tlbInvoiceTypeAndPoS.Name = "tlbInvoiceTypeAndPoS";
            this.tlbInvoiceTypeAndPoS.RowCount = 1;
            this.tlbInvoiceTypeAndPoS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlbInvoiceTypeAndPoS.Size = new System.Drawing.Size(174, 17);
            this.tlbInvoiceTypeAndPoS.TabIndex = 30;
            // 
            // lblDispPartyPoS
            // 
            this.lblDispPartyPoS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyPoS.AutoEllipsis = true;
            this.lblDispPartyPoS.AutoSize = true;
            this.lblDispPartyPoS.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyPoS.Location = new System.Drawing.Point(90, 0);
            this.lblDispPartyPoS.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyPoS.Name = "lblDispPartyPoS";
            this.lblDispPartyPoS.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyPoS.TabIndex = 30;
            this.lblDispPartyPoS.Text = "-";
            this.lblDispPartyPoS.UseMnemonic = false;
            // 
            // lblDispPartyInvoiceType
            // 
            this.lblDispPartyInvoiceType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPartyInvoiceType.AutoEllipsis = true;
            this.lblDispPartyInvoiceType.AutoSize = true;
            this.lblDispPartyInvoiceType.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPartyInvoiceType.Location = new System.Drawing.Point(3, 0);
            this.lblDispPartyInvoiceType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPartyInvoiceType.Name = "lblDispPartyInvoiceType";
            this.lblDispPartyInvoiceType.Size = new System.Drawing.Size(10, 13);
            this.lblDispPartyInvoiceType.TabIndex = 29;
            this.lblDispPartyInvoiceType.Text = "-";
            this.lblDispPartyInvoiceType.UseMnemonic = false;
            // 
            // gtlpProductDetails
            // 
            this.gtlpProductDetails.ColumnCount = 7;
            this.gtlpProductDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.gtlpProductDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpProductDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gtlpProductDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.gtlpProductDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.gtlpProductDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpProductDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gtlpProductDetails.Controls.Add(this.label11, 0, 0);
            this.gtlpProductDetails.Controls.Add(this.label12, 0, 1);
            this.gtlpProductDetails.Controls.Add(this.label13, 0, 2);
            this.gtlpProductDetails.Controls.Add(this.lblDispGroup, 2, 1);
            this.gtlpProductDetails.Controls.Add(this.label15, 4, 1);
            this.gtlpProductDetails.Controls.Add(this.lblDispCategory, 2, 2);
            this.gtlpProductDetails.Controls.Add(this.label27, 1, 0);
            this.gtlpProductDetails.Controls.Add(this.lblDispAgent, 6, 1);
            this.gtlpProductDetails.Controls.Add(this.label28, 1, 1);
            this.gtlpProductDetails.Controls.Add(this.label29, 1, 2);
            this.gtlpProductDetails.Controls.Add(this.label30, 1, 3);
            this.gtlpProductDetails.Controls.Add(this.label32, 5, 2);
            this.gtlpProductDetails.Controls.Add(this.label18, 0, 3);
            this.gtlpProductDetails.Controls.Add(this.lblDispProduct, 2, 0);
            this.gtlpProductDetails.Controls.Add(this.lblDispMRP, 2, 3);
            this.gtlpProductDetails.Controls.Add(this.label31, 5, 1);
            this.gtlpProductDetails.Controls.Add(this.label14, 4, 0);
            this.gtlpProductDetails.Controls.Add(this.label16, 4, 2);
            this.gtlpProductDetails.Controls.Add(this.label17, 5, 0);
            this.gtlpProductDetails.Controls.Add(this.lblDispPID, 6, 0);
            this.gtlpProductDetails.Controls.Add(this.lblDispDescription, 6, 2);
            this.gtlpProductDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpProductDetails.Image = null;
            this.gtlpProductDetails.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpProductDetails.Location = new System.Drawing.Point(0, 265);
            this.gtlpProductDetails.Margin = new System.Windows.Forms.Padding(0);
            this.gtlpProductDetails.Name = "gtlpProductDetails";
            this.gtlpProductDetails.Padding = new System.Windows.Forms.Padding(3, 6, 3, 9);
            this.gtlpProductDetails.RowCount = 4;
            this.gtlpProductDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gtlpProductDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gtlpProductDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gtlpProductDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gtlpProductDetails.Size = new System.Drawing.Size(564, 79);
            this.gtlpProductDetails.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Location = new System.Drawing.Point(6, 6);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Product";
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.Color.DimGray;
            this.label12.Location = new System.Drawing.Point(6, 22);
            this.label12.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Group";
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.Color.DimGray;
            this.label13.Location = new System.Drawing.Point(6, 38);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(49, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "Category";
            // 
            // lblDispGroup
            // 
            this.lblDispGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispGroup.AutoEllipsis = true;
            this.lblDispGroup.AutoSize = true;
            this.lblDispGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblDispGroup.Location = new System.Drawing.Point(106, 22);
            this.lblDispGroup.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispGroup.Name = "lblDispGroup";
            this.lblDispGroup.Size = new System.Drawing.Size(10, 13);
            this.lblDispGroup.TabIndex = 5;
            this.lblDispGroup.Text = "-";
            this.lblDispGroup.UseMnemonic = false;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Location = new System.Drawing.Point(290, 22);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(69, 13);
            this.label15.TabIndex = 15;
            this.label15.Text = "Sales Person";
            // 
            // lblDispCategory
            // 
            this.lblDispCategory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispCategory.AutoEllipsis = true;
            this.lblDispCategory.AutoSize = true;
            this.lblDispCategory.BackColor = System.Drawing.Color.Transparent;
            this.lblDispCategory.Location = new System.Drawing.Point(106, 38);
            this.lblDispCategory.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispCategory.Name = "lblDispCategory";
            this.lblDispCategory.Size = new System.Drawing.Size(10, 13);
            this.lblDispCategory.TabIndex = 8;
            this.lblDispCategory.Text = "-";
            this.lblDispCategory.UseMnemonic = false;
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(93, 7);
            this.label27.Margin = new System.Windows.Forms.Padding(0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(10, 13);
            this.label27.TabIndex = 1;
            this.label27.Text = ":";
            // 
            // lblDispAgent
            // 
            this.lblDispAgent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispAgent.AutoEllipsis = true;
            this.lblDispAgent.AutoSize = true;
            this.lblDispAgent.BackColor = System.Drawing.Color.Transparent;
            this.lblDispAgent.Location = new System.Drawing.Point(390, 22);
            this.lblDispAgent.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispAgent.Name = "lblDispAgent";
            this.lblDispAgent.Size = new System.Drawing.Size(10, 13);
            this.lblDispAgent.TabIndex = 17;
            this.lblDispAgent.Text = "-";
            this.lblDispAgent.UseMnemonic = false;
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label28.AutoSize = true;
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Location = new System.Drawing.Point(93, 23);
            this.label28.Margin = new System.Windows.Forms.Padding(0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(10, 13);
            this.label28.TabIndex = 4;
            this.label28.Text = ":";
            // 
            // label29
            // 
            this.label29.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label29.AutoSize = true;
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Location = new System.Drawing.Point(93, 39);
            this.label29.Margin = new System.Windows.Forms.Padding(0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(10, 13);
            this.label29.TabIndex = 7;
            this.label29.Text = ":";
            // 
            // label30
            // 
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label30.AutoSize = true;
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Location = new System.Drawing.Point(93, 55);
            this.label30.Margin = new System.Windows.Forms.Padding(0);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(10, 13);
            this.label30.TabIndex = 10;
            this.label30.Text = ":";
            // 
            // label32
            // 
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Location = new System.Drawing.Point(377, 39);
            this.label32.Margin = new System.Windows.Forms.Padding(0);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(10, 13);
            this.label32.TabIndex = 19;
            this.label32.Text = ":";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ForeColor = System.Drawing.Color.DimGray;
            this.label18.Location = new System.Drawing.Point(6, 54);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 13);
            this.label18.TabIndex = 9;
            this.label18.Text = "MRP";
            // 
            // lblDispProduct
            // 
            this.lblDispProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispProduct.AutoEllipsis = true;
            this.lblDispProduct.AutoSize = true;
            this.lblDispProduct.BackColor = System.Drawing.Color.Transparent;
            this.lblDispProduct.Location = new System.Drawing.Point(106, 6);
            this.lblDispProduct.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispProduct.Name = "lblDispProduct";
            this.lblDispProduct.Size = new System.Drawing.Size(10, 13);
            this.lblDispProduct.TabIndex = 2;
            this.lblDispProduct.Text = "-";
            this.lblDispProduct.UseMnemonic = false;
            // 
            // lblDispMRP
            // 
            this.lblDispMRP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispMRP.AutoEllipsis = true;
            this.lblDispMRP.AutoSize = true;
            this.lblDispMRP.BackColor = System.Drawing.Color.Transparent;
            this.lblDispMRP.Location = new System.Drawing.Point(106, 54);
            this.lblDispMRP.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispMRP.Name = "lblDispMRP";
            this.lblDispMRP.Size = new System.Drawing.Size(10, 13);
            this.lblDispMRP.TabIndex = 11;
            this.lblDispMRP.Text = "-";
            this.lblDispMRP.UseMnemonic = false;
            // 
            // label31
            // 
            this.label31.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label31.AutoSize = true;
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Location = new System.Drawing.Point(377, 23);
            this.label31.Margin = new System.Windows.Forms.Padding(0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(10, 13);
            this.label31.TabIndex = 16;
            this.label31.Text = ":";
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.DimGray;
            this.label14.Location = new System.Drawing.Point(290, 6);
            this.label14.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(25, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "PID";
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Location = new System.Drawing.Point(290, 38);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(60, 13);
            this.label16.TabIndex = 18;
            this.label16.Text = "Description";
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(377, 7);
            this.label17.Margin = new System.Windows.Forms.Padding(0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(10, 13);
            this.label17.TabIndex = 13;
            this.label17.Text = ":";
            // 
            // lblDispPID
            // 
            this.lblDispPID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDispPID.AutoEllipsis = true;
            this.lblDispPID.AutoSize = true;
            this.lblDispPID.BackColor = System.Drawing.Color.Transparent;
            this.lblDispPID.Location = new System.Drawing.Point(390, 6);
            this.lblDispPID.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDispPID.Name = "lblDispPID";
            this.lblDispPID.Size = new System.Drawing.Size(10, 13);
            this.lblDispPID.TabIndex = 14;
            this.lblDispPID.Text = "-";
            this.lblDispPID.UseMnemonic = false;
            // 
            // lblDispDescription
            // 
            this.lblDispDescription.AutoEllipsis = true;
            this.lblDispDescription.AutoSize = true;
            this.lblDispDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDispDescription.Location = new System.Drawing.Point(390, 38);
            this.lblDispDescription.Name = "lblDispDescription";
            this.lblDispDescription.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.gtlpProductDetails.SetRowSpan(this.lblDispDescription, 2);
            this.lblDispDescription.Size = new System.Drawing.Size(10, 19);
            this.lblDispDescription.TabIndex = 20;
            this.lblDispDescription.Text = "-";
            this.lblDispDescription.UseMnemonic = false;
            // 
            // gtlpDocCommands
            // 
            this.gtlpDocCommands.ColumnCount = 6;
            this.gtlpDocCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.gtlpDocCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.gtlpDocCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.gtlpDocCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.gtlpDocCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.gtlpDocCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.gtlpDocCommands.Controls.Add(this.lblGenBill, 5, 1);
            this.gtlpDocCommands.Controls.Add(this.lbGenBill, 5, 0);
            this.gtlpDocCommands.Controls.Add(this.lblUnholdBill, 1, 1);
            this.gtlpDocCommands.Controls.Add(this.lbPartyChange, 4, 0);
            this.gtlpDocCommands.Controls.Add(this.lbHoldBill, 0, 0);
            this.gtlpDocCommands.Controls.Add(this.lbUnholdBill, 1, 0);
            this.gtlpDocCommands.Controls.Add(this.lblChangeParty, 4, 1);
            this.gtlpDocCommands.Controls.Add(this.lblExchangeBill, 3, 1);
            this.gtlpDocCommands.Controls.Add(this.lbExchange, 3, 0);
            this.gtlpDocCommands.Controls.Add(this.lblHoldBill, 0, 1);
            this.gtlpDocCommands.Controls.Add(this.lblCancelBill, 2, 1);
            this.gtlpDocCommands.Controls.Add(this.lbCancelBill, 2, 0);
            this.gtlpDocCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpDocCommands.Enabled = false;
            this.gtlpDocCommands.Image = null;
            this.gtlpDocCommands.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpDocCommands.Location = new System.Drawing.Point(0, 211);
            this.gtlpDocCommands.Margin = new System.Windows.Forms.Padding(0);
            this.gtlpDocCommands.Name = "gtlpDocCommands";
            this.gtlpDocCommands.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.gtlpDocCommands.RowCount = 2;
            this.gtlpDocCommands.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDocCommands.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpDocCommands.Size = new System.Drawing.Size(564, 54);
            this.gtlpDocCommands.TabIndex = 0;
            // 
            // lblGenBill
            // 
            this.lblGenBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblGenBill.AutoSize = true;
            this.lblGenBill.BackColor = System.Drawing.Color.Transparent;
            this.lblGenBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGenBill.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblGenBill.Location = new System.Drawing.Point(470, 30);
            this.lblGenBill.Name = "lblGenBill";
            this.lblGenBill.Size = new System.Drawing.Size(88, 13);
            this.lblGenBill.TabIndex = 10;
            this.lblGenBill.Text = "F9 - Generate Bill";
            this.lblGenBill.UseMnemonic = false;
            this.lblGenBill.Click += new System.EventHandler(this.lblGenBill_Click);
            // 
            // lblUnholdBill
            // 
            this.lblUnholdBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblUnholdBill.AutoSize = true;
            this.lblUnholdBill.BackColor = System.Drawing.Color.Transparent;
            this.lblUnholdBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUnholdBill.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblUnholdBill.Location = new System.Drawing.Point(100, 30);
            this.lblUnholdBill.Name = "lblUnholdBill";
            this.lblUnholdBill.Size = new System.Drawing.Size(78, 13);
            this.lblUnholdBill.TabIndex = 2;
            this.lblUnholdBill.Text = "F5 - Unhold Bill";
            this.lblUnholdBill.UseMnemonic = false;
            this.lblUnholdBill.Click += new System.EventHandler(this.lblUnholdBill_Click);
            // 
            // lblChangeParty
            // 
            this.lblChangeParty.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblChangeParty.AutoSize = true;
            this.lblChangeParty.BackColor = System.Drawing.Color.Transparent;
            this.lblChangeParty.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblChangeParty.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblChangeParty.Location = new System.Drawing.Point(384, 30);
            this.lblChangeParty.Name = "lblChangeParty";
            this.lblChangeParty.Size = new System.Drawing.Size(68, 24);
            this.lblChangeParty.TabIndex = 8;
            this.lblChangeParty.Text = "F8 - Change Party";
            this.lblChangeParty.UseMnemonic = false;
            this.lblChangeParty.Click += new System.EventHandler(this.lblChangeParty_Click);
            // 
            // lblExchangeBill
            // 
            this.lblExchangeBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblExchangeBill.AutoSize = true;
            this.lblExchangeBill.BackColor = System.Drawing.Color.Transparent;
            this.lblExchangeBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExchangeBill.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblExchangeBill.Location = new System.Drawing.Point(287, 30);
            this.lblExchangeBill.Name = "lblExchangeBill";
            this.lblExchangeBill.Size = new System.Drawing.Size(76, 13);
            this.lblExchangeBill.TabIndex = 6;
            this.lblExchangeBill.Text = "F7 - Exchange";
            this.lblExchangeBill.UseMnemonic = false;
            this.lblExchangeBill.Click += new System.EventHandler(this.lblExchangeBill_Click);
            // 
            // lblHoldBill
            // 
            this.lblHoldBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHoldBill.AutoSize = true;
            this.lblHoldBill.BackColor = System.Drawing.Color.Transparent;
            this.lblHoldBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHoldBill.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblHoldBill.Location = new System.Drawing.Point(13, 30);
            this.lblHoldBill.Name = "lblHoldBill";
            this.lblHoldBill.Size = new System.Drawing.Size(66, 13);
            this.lblHoldBill.TabIndex = 0;
            this.lblHoldBill.Text = "F4 - Hold Bill";
            this.lblHoldBill.UseMnemonic = false;
            this.lblHoldBill.Click += new System.EventHandler(this.lblHoldBill_Click);
            // 
            // lblCancelBill
            // 
            this.lblCancelBill.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCancelBill.AutoSize = true;
            this.lblCancelBill.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelBill.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCancelBill.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblCancelBill.Location = new System.Drawing.Point(194, 30);
            this.lblCancelBill.Name = "lblCancelBill";
            this.lblCancelBill.Size = new System.Drawing.Size(77, 13);
            this.lblCancelBill.TabIndex = 4;
            this.lblCancelBill.Text = "F6 - Cancel Bill";
            this.lblCancelBill.UseMnemonic = false;
            this.lblCancelBill.Click += new System.EventHandler(this.lblCancelBill_Click);
            // 
            // gpanDGV
            // 
            this.gpanDGV.Controls.Add(this.splitcontainerGrids);
            this.gpanDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpanDGV.Image = null;
            this.gpanDGV.ImageLocation = new System.Drawing.Point(4, 4);
            this.gpanDGV.Location = new System.Drawing.Point(0, 0);
            this.gpanDGV.Margin = new System.Windows.Forms.Padding(0);
            this.gpanDGV.Name = "gpanDGV";
            this.gpanDGV.Padding = new System.Windows.Forms.Padding(6, 6, 12, 12);
            this.gpanDGV.Size = new System.Drawing.Size(564, 211);
            this.gpanDGV.TabIndex = 0;
            // 
            // splitcontainerGrids
            // 
            this.splitcontainerGrids.BackColor = System.Drawing.Color.DimGray;
            this.splitcontainerGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitcontainerGrids.Location = new System.Drawing.Point(6, 6);
            this.splitcontainerGrids.Name = "splitcontainerGrids";
            this.splitcontainerGrids.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitcontainerGrids.Panel1
            // 
            this.splitcontainerGrids.Panel1.Controls.Add(this.dgvItems);
            // 
            // splitcontainerGrids.Panel2
            // 
            this.splitcontainerGrids.Panel2.Controls.Add(this.dgvExchange);
            this.splitcontainerGrids.Size = new System.Drawing.Size(546, 193);
            this.splitcontainerGrids.SplitterDistance = 84;
            this.splitcontainerGrids.TabIndex = 1;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AllowUserToResizeColumns = false;
            this.dgvItems.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItems.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvItems.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItems.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Bisque;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colBarcode,
            this.colProduct,
            this.colQty,
            this.colUnit,
            this.colRate,
            this.colAmount,
            this.colAction});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Bisque;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItems.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.Enabled = false;
            this.dgvItems.EnableHeadersVisualStyles = false;
            this.dgvItems.GridColor = System.Drawing.Color.White;
            this.dgvItems.Location = new System.Drawing.Point(0, 0);
            this.dgvItems.Margin = new System.Windows.Forms.Padding(1, 1, 6, 3);
            this.dgvItems.MultiSelect = false;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 30;
            this.dgvItems.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new System.Drawing.Size(546, 84);
            this.dgvItems.StandardTab = true;
            this.dgvItems.TabIndex = 0;
            this.dgvItems.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemsOrExchange_CellContentClick);
            this.dgvItems.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemsOrExchange_CellDoubleClick);
            this.dgvItems.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemsOrExchange_CellValueChanged);
            this.dgvItems.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemsOrExchange_RowEnter);
            this.dgvItems.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvItemsOrExchange_RowsAdded);
            this.dgvItems.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvItemsOrExchange_RowsRemoved);
            this.dgvItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvItemsOrExchange_KeyDown);
            // 
            // colSL
            // 
            this.colSL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSL.DividerWidth = 1;
            this.colSL.HeaderText = "SL";
            this.colSL.MinimumWidth = 25;
            this.colSL.Name = "colSL";
            this.colSL.ReadOnly = true;
            this.colSL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSL.Width = 25;
            // 
            // colBarcode
            // 
            this.colBarcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colBarcode.DividerWidth = 1;
            this.colBarcode.HeaderText = "Barcode";
            this.colBarcode.MinimumWidth = 80;
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.ReadOnly = true;
            this.colBarcode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colBarcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBarcode.Width = 80;
            // 
            // colProduct
            // 
            this.colProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProduct.DividerWidth = 1;
            this.colProduct.HeaderText = "Product";
            this.colProduct.MinimumWidth = 50;
            this.colProduct.Name = "colProduct";
            this.colProduct.ReadOnly = true;
            this.colProduct.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colQty
            // 
            this.colQty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle16;
            this.colQty.DividerWidth = 1;
            this.colQty.HeaderText = "Qty";
            this.colQty.MinimumWidth = 60;
            this.colQty.Name = "colQty";
            this.colQty.ReadOnly = true;
            this.colQty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQty.Width = 60;
            // 
            // colUnit
            // 
            this.colUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colUnit.DividerWidth = 1;
            this.colUnit.HeaderText = "Unit";
            this.colUnit.MinimumWidth = 40;
            this.colUnit.Name = "colUnit";
            this.colUnit.ReadOnly = true;
            this.colUnit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnit.Width = 40;
            // 
            // colRate
            // 
            this.colRate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "0.00";
            this.colRate.DefaultCellStyle = dataGridViewCellStyle17;
            this.colRate.DividerWidth = 1;
            this.colRate.HeaderText = "Rate";
            this.colRate.MinimumWidth = 70;
            this.colRate.Name = "colRate";
            this.colRate.ReadOnly = true;
            this.colRate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRate.Width = 70;
            // 
            // colAmount
            // 
            this.colAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "0.00";
            this.colAmount.DefaultCellStyle = dataGridViewCellStyle18;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.MinimumWidth = 80;
            this.colAmount.Name = "colAmount";
            this.colAmount.ReadOnly = true;
            this.colAmount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAmount.Width = 80;
            // 
            // colAction
            // 
            this.colAction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.colAction.DefaultCellStyle = dataGridViewCellStyle19;
            this.colAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colAction.HeaderText = "";
            this.colAction.MinimumWidth = 25;
            this.colAction.Name = "colAction";
            this.colAction.ReadOnly = true;
            this.colAction.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colAction.Text = "";
            this.colAction.ToolTipText = "Click to get action list";
            this.colAction.Width = 25;
            // 
            // dgvExchange
            // 
            this.dgvExchange.AllowUserToAddRows = false;
            this.dgvExchange.AllowUserToDeleteRows = false;
            this.dgvExchange.AllowUserToResizeColumns = false;
            this.dgvExchange.AllowUserToResizeRows = false;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvExchange.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle20;
            this.dgvExchange.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvExchange.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvExchange.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.DeepSkyBlue;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle21.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.Color.Bisque;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExchange.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
            this.dgvExchange.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExchange.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSLEx,
            this.colBarcodeEx,
            this.colProductEx,
            this.colQtyEx,
            this.colUnitEx,
            this.colRateEx,
            this.colAmountEx,
            this.colActionEx});
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle22.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.Bisque;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExchange.DefaultCellStyle = dataGridViewCellStyle22;
            this.dgvExchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExchange.EnableHeadersVisualStyles = false;
            this.dgvExchange.GridColor = System.Drawing.Color.White;
            this.dgvExchange.Location = new System.Drawing.Point(0, 0);
            this.dgvExchange.Margin = new System.Windows.Forms.Padding(1, 1, 6, 3);
            this.dgvExchange.MultiSelect = false;
            this.dgvExchange.Name = "dgvExchange";
            this.dgvExchange.ReadOnly = true;
            this.dgvExchange.RowHeadersVisible = false;
            this.dgvExchange.RowTemplate.Height = 30;
            this.dgvExchange.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvExchange.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExchange.Size = new System.Drawing.Size(546, 105);
            this.dgvExchange.StandardTab = true;
            this.dgvExchange.TabIndex = 0;
            this.dgvExchange.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemsOrExchange_CellContentClick);
            this.dgvExchange.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemsOrExchange_CellDoubleClick);
            this.dgvExchange.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemsOrExchange_CellValueChanged);
            this.dgvExchange.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemsOrExchange_RowEnter);
            this.dgvExchange.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvItemsOrExchange_RowsAdded);
            this.dgvExchange.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvItemsOrExchange_RowsRemoved);
            this.dgvExchange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvItemsOrExchange_KeyDown);
            // 
            // colSLEx
            // 
            this.colSLEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSLEx.DividerWidth = 1;
            this.colSLEx.HeaderText = "SL";
            this.colSLEx.MinimumWidth = 25;
            this.colSLEx.Name = "colSLEx";
            this.colSLEx.ReadOnly = true;
            this.colSLEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSLEx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSLEx.Width = 25;
            // 
            // colBarcodeEx
            // 
            this.colBarcodeEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colBarcodeEx.DividerWidth = 1;
            this.colBarcodeEx.HeaderText = "Barcode";
            this.colBarcodeEx.MinimumWidth = 80;
            this.colBarcodeEx.Name = "colBarcodeEx";
            this.colBarcodeEx.ReadOnly = true;
            this.colBarcodeEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colBarcodeEx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBarcodeEx.Width = 80;
            // 
            // colProductEx
            // 
            this.colProductEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProductEx.DividerWidth = 1;
            this.colProductEx.HeaderText = "Product";
            this.colProductEx.MinimumWidth = 50;
            this.colProductEx.Name = "colProductEx";
            this.colProductEx.ReadOnly = true;
            this.colProductEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colProductEx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colQtyEx
            // 
            this.colQtyEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colQtyEx.DefaultCellStyle = dataGridViewCellStyle41;
            this.colQtyEx.DividerWidth = 1;
            this.colQtyEx.HeaderText = "Qty";
            this.colQtyEx.MinimumWidth = 60;
            this.colQtyEx.Name = "colQtyEx";
            this.colQtyEx.ReadOnly = true;
            this.colQtyEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colQtyEx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQtyEx.Width = 60;
            // 
            // colUnitEx
            // 
            this.colUnitEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colUnitEx.DividerWidth = 1;
            this.colUnitEx.HeaderText = "Unit";
            this.colUnitEx.MinimumWidth = 40;
            this.colUnitEx.Name = "colUnitEx";
            this.colUnitEx.ReadOnly = true;
            this.colUnitEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colUnitEx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnitEx.Width = 40;
            // 
            // colRateEx
            // 
            this.colRateEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle42.Format = "0.00";
            this.colRateEx.DefaultCellStyle = dataGridViewCellStyle42;
            this.colRateEx.DividerWidth = 1;
            this.colRateEx.HeaderText = "Rate";
            this.colRateEx.MinimumWidth = 70;
            this.colRateEx.Name = "colRateEx";
            this.colRateEx.ReadOnly = true;
            this.colRateEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colRateEx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRateEx.Width = 70;
            // 
            // colAmountEx
            // 
            this.colAmountEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle43.Format = "0.00";
            this.colAmountEx.DefaultCellStyle = dataGridViewCellStyle43;
            this.colAmountEx.HeaderText = "Amount";
            this.colAmountEx.MinimumWidth = 80;
            this.colAmountEx.Name = "colAmountEx";
            this.colAmountEx.ReadOnly = true;
            this.colAmountEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colAmountEx.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAmountEx.Width = 80;
            // 
            // colActionEx
            // 
            this.colActionEx.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle44.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.colActionEx.DefaultCellStyle = dataGridViewCellStyle44;
            this.colActionEx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colActionEx.HeaderText = "";
            this.colActionEx.MinimumWidth = 25;
            this.colActionEx.Name = "colActionEx";
            this.colActionEx.ReadOnly = true;
            this.colActionEx.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colActionEx.Text = "";
            this.colActionEx.ToolTipText = "Click to get action list";
            this.colActionEx.Width = 25;
            // 
            // gtlpInput
            // 
            this.gtlpInput.ColumnCount = 6;
            this.gtlpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpInput.Controls.Add(this.label7, 4, 0);
            this.gtlpInput.Controls.Add(this.lbAddToGrid, 5, 1);
            this.gtlpInput.Controls.Add(this.label6, 3, 0);
            this.gtlpInput.Controls.Add(this.numRate, 4, 1);
            this.gtlpInput.Controls.Add(this.label5, 2, 0);
            this.gtlpInput.Controls.Add(this.cmbAgent, 0, 1);
            this.gtlpInput.Controls.Add(this.numQty, 2, 1);
            this.gtlpInput.Controls.Add(this.txtUnit, 3, 1);
            this.gtlpInput.Controls.Add(this.label10, 0, 0);
            this.gtlpInput.Controls.Add(this.rcmbProducts, 1, 1);
            this.gtlpInput.Controls.Add(this.label4, 1, 0);
            this.gtlpInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpInput.Image = null;
            this.gtlpInput.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpInput.Location = new System.Drawing.Point(3, 3);
            this.gtlpInput.Name = "gtlpInput";
            this.gtlpInput.Padding = new System.Windows.Forms.Padding(10, 3, 10, 10);
            this.gtlpInput.RowCount = 2;
            this.gtlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpInput.Size = new System.Drawing.Size(558, 54);
            this.gtlpInput.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(419, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Rate";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(353, 3);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Unit";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // numRate
            // 
            this.numRate.BackColor = System.Drawing.SystemColors.Window;
            this.numRate.DefaultDecimalPlace = 2;
            this.numRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numRate.Location = new System.Drawing.Point(422, 20);
            this.numRate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.numRate.MaxLength = 15;
            this.numRate.Name = "numRate";
            this.numRate.ReadOnly = true;
            this.numRate.Size = new System.Drawing.Size(96, 20);
            this.numRate.TabIndex = 9;
            this.numRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numRate_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(267, 3);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Qty";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cmbAgent
            // 
            this.cmbAgent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbAgent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAgent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbAgent.Location = new System.Drawing.Point(13, 19);
            this.cmbAgent.Name = "cmbAgent";
            this.cmbAgent.Size = new System.Drawing.Size(120, 21);
            this.cmbAgent.TabIndex = 1;
            this.cmbAgent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbAgent_KeyDown);
            // 
            // numQty
            // 
            this.numQty.DefaultDecimalPlace = 3;
            this.numQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numQty.Location = new System.Drawing.Point(270, 20);
            this.numQty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.numQty.MaxLength = 15;
            this.numQty.Name = "numQty";
            this.numQty.Size = new System.Drawing.Size(80, 20);
            this.numQty.TabIndex = 5;
            this.numQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numQty_KeyDown);
            // 
            // txtUnit
            // 
            this.txtUnit.BackColor = System.Drawing.SystemColors.Window;
            this.txtUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUnit.Location = new System.Drawing.Point(356, 20);
            this.txtUnit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.ReadOnly = true;
            this.txtUnit.Size = new System.Drawing.Size(60, 20);
            this.txtUnit.TabIndex = 7;
            this.txtUnit.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Location = new System.Drawing.Point(10, 3);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Sales Person";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // rcmbProducts
            // 
            this.rcmbProducts.AutoLayoutPersistChange = true;
            this.rcmbProducts.AutoSearchEnabled = true;
            this.rcmbProducts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbProducts.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
            this.rcmbProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbProducts.Location = new System.Drawing.Point(139, 19);
            this.rcmbProducts.Name = "rcmbProducts";
            this.rcmbProducts.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbProducts.ShowDetailsButton = false;
            this.rcmbProducts.ShowInsertButton = false;
            this.rcmbProducts.ShowTooltipOnFields = false;
            this.rcmbProducts.Size = new System.Drawing.Size(125, 22);
            this.rcmbProducts.TabIndex = 3;
            this.rcmbProducts.TagObject = null;
            this.rcmbProducts.TotalFieldsVisible = 1;
            this.rcmbProducts.VirtualMode = true;
            this.rcmbProducts.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbProducts_RComboBoxOptionsButtonClick);
            this.rcmbProducts.RComboBoxListSelected += new System.EventHandler(this.rcmbProducts_RComboBoxListSelected);
            this.rcmbProducts.RComboBoxVirtualDataGridViewSearch += new System.EventHandler<WELMERIO.Controls.Custom.VirtualGridViewSearchEventArgs>(this.rcmbProducts_RComboBoxVirtualDataGridViewSearch);
            this.rcmbProducts.Enter += new System.EventHandler(this.rcmbProducts_Enter);
            this.rcmbProducts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbProducts_KeyDown);
            this.rcmbProducts.Leave += new System.EventHandler(this.rcmbProducts_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(136, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Product";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // gtlpDatePanel
            // 
            this.gtlpDatePanel.ColumnCount = 19;
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpDatePanel.Controls.Add(this.lbSwitchWELMERIO, 13, 0);
            this.gtlpDatePanel.Controls.Add(this.lbCalculator, 14, 0);
            this.gtlpDatePanel.Controls.Add(this.lbFindDoc, 16, 0);
            this.gtlpDatePanel.Controls.Add(this.lblDocLedger, 3, 0);
            this.gtlpDatePanel.Controls.Add(this.lblTerminalName, 10, 0);
            this.gtlpDatePanel.Controls.Add(this.lblHeadCapTerminal, 9, 0);
            this.gtlpDatePanel.Controls.Add(this.lbSettings, 15, 0);
            this.gtlpDatePanel.Controls.Add(this.lblDateValue, 1, 0);
            this.gtlpDatePanel.Controls.Add(this.lblHeadCapDate, 0, 0);
            this.gtlpDatePanel.Controls.Add(this.lblHeadCapParty, 4, 0);
            this.gtlpDatePanel.Controls.Add(this.lblPartyLedgerName, 5, 0);
            this.gtlpDatePanel.Controls.Add(this.lblHeadCapLocation, 6, 0);
            this.gtlpDatePanel.Controls.Add(this.lblLocationName, 7, 0);
            this.gtlpDatePanel.Controls.Add(this.lblHeadCapUserID, 11, 0);
            this.gtlpDatePanel.Controls.Add(this.lblUserID, 12, 0);
            this.gtlpDatePanel.Controls.Add(this.lbWinClose, 18, 0);
            this.gtlpDatePanel.Controls.Add(this.lbWinMinimize, 17, 0);
            this.gtlpDatePanel.Controls.Add(this.lblProgress, 8, 0);
            this.gtlpDatePanel.Controls.Add(this.lblHeadCapDocLedger, 2, 0);
            this.gtlpDatePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gtlpDatePanel.Image = null;
            this.gtlpDatePanel.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpDatePanel.Location = new System.Drawing.Point(10, 10);
            this.gtlpDatePanel.Margin = new System.Windows.Forms.Padding(0);
            this.gtlpDatePanel.Name = "gtlpDatePanel";
            this.gtlpDatePanel.RowCount = 1;
            this.gtlpDatePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDatePanel.ShadowOffSet = 0;
            this.gtlpDatePanel.Size = new System.Drawing.Size(988, 40);
            this.gtlpDatePanel.TabIndex = 0;
            // 
            // lblHeadCapTerminal
            // 
            this.lblHeadCapTerminal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeadCapTerminal.AutoSize = true;
            this.lblHeadCapTerminal.BackColor = System.Drawing.Color.Transparent;
            this.lblHeadCapTerminal.ForeColor = System.Drawing.Color.DimGray;
            this.lblHeadCapTerminal.Location = new System.Drawing.Point(634, 13);
            this.lblHeadCapTerminal.Name = "lblHeadCapTerminal";
            this.lblHeadCapTerminal.Size = new System.Drawing.Size(50, 13);
            this.lblHeadCapTerminal.TabIndex = 9;
            this.lblHeadCapTerminal.Text = "Terminal:";
            this.lblHeadCapTerminal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeadCapDate
            // 
            this.lblHeadCapDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeadCapDate.AutoSize = true;
            this.lblHeadCapDate.BackColor = System.Drawing.Color.Transparent;
            this.lblHeadCapDate.ForeColor = System.Drawing.Color.DimGray;
            this.lblHeadCapDate.Location = new System.Drawing.Point(3, 13);
            this.lblHeadCapDate.Name = "lblHeadCapDate";
            this.lblHeadCapDate.Size = new System.Drawing.Size(33, 13);
            this.lblHeadCapDate.TabIndex = 0;
            this.lblHeadCapDate.Text = "Date:";
            this.lblHeadCapDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeadCapParty
            // 
            this.lblHeadCapParty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeadCapParty.AutoSize = true;
            this.lblHeadCapParty.BackColor = System.Drawing.Color.Transparent;
            this.lblHeadCapParty.ForeColor = System.Drawing.Color.DimGray;
            this.lblHeadCapParty.Location = new System.Drawing.Point(129, 13);
            this.lblHeadCapParty.Name = "lblHeadCapParty";
            this.lblHeadCapParty.Size = new System.Drawing.Size(34, 13);
            this.lblHeadCapParty.TabIndex = 4;
            this.lblHeadCapParty.Text = "Party:";
            this.lblHeadCapParty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeadCapParty.Visible = false;
            // 
            // lblHeadCapLocation
            // 
            this.lblHeadCapLocation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeadCapLocation.AutoSize = true;
            this.lblHeadCapLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblHeadCapLocation.ForeColor = System.Drawing.Color.DimGray;
            this.lblHeadCapLocation.Location = new System.Drawing.Point(188, 13);
            this.lblHeadCapLocation.Name = "lblHeadCapLocation";
            this.lblHeadCapLocation.Size = new System.Drawing.Size(51, 13);
            this.lblHeadCapLocation.TabIndex = 6;
            this.lblHeadCapLocation.Text = "Location:";
            this.lblHeadCapLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeadCapLocation.UseMnemonic = false;
            // 
            // lblHeadCapUserID
            // 
            this.lblHeadCapUserID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeadCapUserID.AutoSize = true;
            this.lblHeadCapUserID.BackColor = System.Drawing.Color.Transparent;
            this.lblHeadCapUserID.ForeColor = System.Drawing.Color.DimGray;
            this.lblHeadCapUserID.Location = new System.Drawing.Point(709, 13);
            this.lblHeadCapUserID.Name = "lblHeadCapUserID";
            this.lblHeadCapUserID.Size = new System.Drawing.Size(32, 13);
            this.lblHeadCapUserID.TabIndex = 11;
            this.lblHeadCapUserID.Text = "User:";
            this.lblHeadCapUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoEllipsis = true;
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProgress.ForeColor = System.Drawing.Color.Purple;
            this.lblProgress.Location = new System.Drawing.Point(264, 0);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(364, 40);
            this.lblProgress.TabIndex = 8;
            this.lblProgress.Text = "Initializing...";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHeadCapDocLedger
            // 
            this.lblHeadCapDocLedger.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeadCapDocLedger.AutoSize = true;
            this.lblHeadCapDocLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblHeadCapDocLedger.ForeColor = System.Drawing.Color.DimGray;
            this.lblHeadCapDocLedger.Location = new System.Drawing.Point(61, 13);
            this.lblHeadCapDocLedger.Name = "lblHeadCapDocLedger";
            this.lblHeadCapDocLedger.Size = new System.Drawing.Size(43, 13);
            this.lblHeadCapDocLedger.TabIndex = 2;
            this.lblHeadCapDocLedger.Text = "Ledger:";
            this.lblHeadCapDocLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeadCapDocLedger.Visible = false;
            // 
            // gtlpSaveCommands
            // 
            this.gtlpSaveCommands.ColumnCount = 7;
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gtlpSaveCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gtlpSaveCommands.Controls.Add(this.lbPrintDoc, 0, 0);
            this.gtlpSaveCommands.Controls.Add(this.lbCancelPreview, 0, 0);
            this.gtlpSaveCommands.Controls.Add(this.lblNetTotalFigure, 3, 0);
            this.gtlpSaveCommands.Controls.Add(this.lblNetTotalLabel, 2, 0);
            this.gtlpSaveCommands.Controls.Add(this.lbSaveDoc, 4, 0);
            this.gtlpSaveCommands.Controls.Add(this.lbSavePrintDoc, 5, 0);
            this.gtlpSaveCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpSaveCommands.Enabled = false;
            this.gtlpSaveCommands.Image = null;
            this.gtlpSaveCommands.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpSaveCommands.Location = new System.Drawing.Point(3, 497);
            this.gtlpSaveCommands.Name = "gtlpSaveCommands";
            this.gtlpSaveCommands.RowCount = 1;
            this.gtlpSaveCommands.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpSaveCommands.Size = new System.Drawing.Size(414, 40);
            this.gtlpSaveCommands.TabIndex = 5;
            // 
            // lblNetTotalFigure
            // 
            this.lblNetTotalFigure.AutoSize = true;
            this.lblNetTotalFigure.BackColor = System.Drawing.Color.Transparent;
            this.lblNetTotalFigure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNetTotalFigure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetTotalFigure.ForeColor = System.Drawing.Color.Red;
            this.lblNetTotalFigure.Location = new System.Drawing.Point(225, 0);
            this.lblNetTotalFigure.MinimumSize = new System.Drawing.Size(116, 40);
            this.lblNetTotalFigure.Name = "lblNetTotalFigure";
            this.lblNetTotalFigure.Padding = new System.Windows.Forms.Padding(0, 0, 3, 8);
            this.lblNetTotalFigure.Size = new System.Drawing.Size(116, 40);
            this.lblNetTotalFigure.TabIndex = 3;
            this.lblNetTotalFigure.Text = "0.00";
            this.lblNetTotalFigure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNetTotalLabel
            // 
            this.lblNetTotalLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblNetTotalLabel.AutoSize = true;
            this.lblNetTotalLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblNetTotalLabel.Location = new System.Drawing.Point(152, 9);
            this.lblNetTotalLabel.Name = "lblNetTotalLabel";
            this.lblNetTotalLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lblNetTotalLabel.Size = new System.Drawing.Size(67, 21);
            this.lblNetTotalLabel.TabIndex = 2;
            this.lblNetTotalLabel.Text = "NET TOTAL";
            this.lblNetTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gtlpPreview
            // 
            this.gtlpPreview.ColumnCount = 1;
            this.gtlpPreview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpPreview.Controls.Add(this.lblPreviewBillPreview, 0, 0);
            this.gtlpPreview.Controls.Add(this.gtlpSaveCommands, 0, 5);
            this.gtlpPreview.Controls.Add(this.lblPreviewCompanyName, 0, 1);
            this.gtlpPreview.Controls.Add(this.lblPreviewAddress1, 0, 2);
            this.gtlpPreview.Controls.Add(this.dgvPreview, 0, 3);
            this.gtlpPreview.Controls.Add(this.tlpPreviewTotals, 0, 4);
            this.gtlpPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpPreview.GradientEndColor = System.Drawing.Color.Gainsboro;
            this.gtlpPreview.Image = null;
            this.gtlpPreview.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpPreview.Location = new System.Drawing.Point(0, 0);
            this.gtlpPreview.Name = "gtlpPreview";
            this.gtlpPreview.RowCount = 6;
            this.gtlpPreview.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpPreview.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpPreview.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpPreview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpPreview.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpPreview.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpPreview.ShadowOffSet = 0;
            this.gtlpPreview.Size = new System.Drawing.Size(420, 540);
            this.gtlpPreview.TabIndex = 0;
            // 
            // lblPreviewBillPreview
            // 
            this.lblPreviewBillPreview.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPreviewBillPreview.AutoSize = true;
            this.lblPreviewBillPreview.BackColor = System.Drawing.Color.Transparent;
            this.lblPreviewBillPreview.Location = new System.Drawing.Point(169, 0);
            this.lblPreviewBillPreview.Name = "lblPreviewBillPreview";
            this.lblPreviewBillPreview.Size = new System.Drawing.Size(82, 13);
            this.lblPreviewBillPreview.TabIndex = 0;
            this.lblPreviewBillPreview.Tag = "0";
            this.lblPreviewBillPreview.Text = "BILL PREVIEW";
            this.lblPreviewBillPreview.UseMnemonic = false;
            // 
            // lblPreviewCompanyName
            // 
            this.lblPreviewCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPreviewCompanyName.AutoEllipsis = true;
            this.lblPreviewCompanyName.AutoSize = true;
            this.lblPreviewCompanyName.BackColor = System.Drawing.Color.Transparent;
            this.lblPreviewCompanyName.Location = new System.Drawing.Point(163, 13);
            this.lblPreviewCompanyName.Name = "lblPreviewCompanyName";
            this.lblPreviewCompanyName.Size = new System.Drawing.Size(94, 13);
            this.lblPreviewCompanyName.TabIndex = 1;
            this.lblPreviewCompanyName.Text = "COMPANY NAME";
            this.lblPreviewCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPreviewCompanyName.UseMnemonic = false;
            // 
            // lblPreviewAddress1
            // 
            this.lblPreviewAddress1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPreviewAddress1.AutoEllipsis = true;
            this.lblPreviewAddress1.AutoSize = true;
            this.lblPreviewAddress1.BackColor = System.Drawing.Color.Transparent;
            this.lblPreviewAddress1.Location = new System.Drawing.Point(176, 26);
            this.lblPreviewAddress1.Name = "lblPreviewAddress1";
            this.lblPreviewAddress1.Size = new System.Drawing.Size(68, 13);
            this.lblPreviewAddress1.TabIndex = 2;
            this.lblPreviewAddress1.Text = "ADDRESS-1";
            this.lblPreviewAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPreviewAddress1.UseMnemonic = false;
            // 
            // dgvPreview
            // 
            this.dgvPreview.AllowUserToAddRows = false;
            this.dgvPreview.AllowUserToDeleteRows = false;
            this.dgvPreview.AllowUserToResizeColumns = false;
            this.dgvPreview.AllowUserToResizeRows = false;
            this.dgvPreview.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPreview.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPreview.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPreview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dgvPreview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colViewSL,
            this.colViewProduct,
            this.colViewQty,
            this.colViewUnit,
            this.colViewRate,
            this.colViewDisc,
            this.colViewTax,
            this.colViewAmount,
            this.colViewDesc});
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPreview.DefaultCellStyle = dataGridViewCellStyle24;
            this.dgvPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPreview.EnableHeadersVisualStyles = false;
            this.dgvPreview.GridColor = System.Drawing.Color.DarkGray;
            this.dgvPreview.Location = new System.Drawing.Point(1, 40);
            this.dgvPreview.Margin = new System.Windows.Forms.Padding(1, 1, 6, 3);
            this.dgvPreview.MultiSelect = false;
            this.dgvPreview.Name = "dgvPreview";
            this.dgvPreview.ReadOnly = true;
            this.dgvPreview.RowHeadersVisible = false;
            this.dgvPreview.RowTemplate.Height = 30;
            this.dgvPreview.Size = new System.Drawing.Size(413, 390);
            this.dgvPreview.StandardTab = true;
            this.dgvPreview.TabIndex = 3;
            // 
            // colViewSL
            // 
            this.colViewSL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colViewSL.DividerWidth = 1;
            this.colViewSL.HeaderText = "SL";
            this.colViewSL.MinimumWidth = 25;
            this.colViewSL.Name = "colViewSL";
            this.colViewSL.ReadOnly = true;
            this.colViewSL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colViewSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colViewSL.Width = 25;
            // 
            // colViewProduct
            // 
            this.colViewProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colViewProduct.DividerWidth = 1;
            this.colViewProduct.HeaderText = "Product";
            this.colViewProduct.MinimumWidth = 50;
            this.colViewProduct.Name = "colViewProduct";
            this.colViewProduct.ReadOnly = true;
            this.colViewProduct.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colViewProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colViewProduct.Width = 50;
            // 
            // colViewQty
            // 
            this.colViewQty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colViewQty.DefaultCellStyle = dataGridViewCellStyle45;
            this.colViewQty.DividerWidth = 1;
            this.colViewQty.HeaderText = "Qty";
            this.colViewQty.MinimumWidth = 30;
            this.colViewQty.Name = "colViewQty";
            this.colViewQty.ReadOnly = true;
            this.colViewQty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colViewQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colViewQty.Width = 30;
            // 
            // colViewUnit
            // 
            this.colViewUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colViewUnit.DividerWidth = 1;
            this.colViewUnit.HeaderText = "Unit";
            this.colViewUnit.MinimumWidth = 30;
            this.colViewUnit.Name = "colViewUnit";
            this.colViewUnit.ReadOnly = true;
            this.colViewUnit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colViewUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colViewUnit.Width = 31;
            // 
            // colViewRate
            // 
            this.colViewRate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle46.Format = "0.00";
            this.colViewRate.DefaultCellStyle = dataGridViewCellStyle46;
            this.colViewRate.DividerWidth = 1;
            this.colViewRate.HeaderText = "Rate";
            this.colViewRate.MinimumWidth = 30;
            this.colViewRate.Name = "colViewRate";
            this.colViewRate.ReadOnly = true;
            this.colViewRate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colViewRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colViewRate.Width = 35;
            // 
            // colViewDisc
            // 
            this.colViewDisc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle47.Format = "0.00";
            this.colViewDisc.DefaultCellStyle = dataGridViewCellStyle47;
            this.colViewDisc.DividerWidth = 1;
            this.colViewDisc.HeaderText = "Discount";
            this.colViewDisc.MinimumWidth = 30;
            this.colViewDisc.Name = "colViewDisc";
            this.colViewDisc.ReadOnly = true;
            this.colViewDisc.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colViewDisc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colViewDisc.Width = 54;
            // 
            // colViewTax
            // 
            this.colViewTax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle48.Format = "0.00";
            this.colViewTax.DefaultCellStyle = dataGridViewCellStyle48;
            this.colViewTax.DividerWidth = 1;
            this.colViewTax.HeaderText = "Tax";
            this.colViewTax.MinimumWidth = 30;
            this.colViewTax.Name = "colViewTax";
            this.colViewTax.ReadOnly = true;
            this.colViewTax.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colViewTax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colViewTax.Width = 30;
            // 
            // colViewAmount
            // 
            this.colViewAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle49.Format = "0.00";
            this.colViewAmount.DefaultCellStyle = dataGridViewCellStyle49;
            this.colViewAmount.DividerWidth = 1;
            this.colViewAmount.HeaderText = "Amount";
            this.colViewAmount.MinimumWidth = 40;
            this.colViewAmount.Name = "colViewAmount";
            this.colViewAmount.ReadOnly = true;
            this.colViewAmount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colViewAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colViewAmount.Width = 48;
            // 
            // colViewDesc
            // 
            this.colViewDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colViewDesc.HeaderText = "Description";
            this.colViewDesc.MinimumWidth = 40;
            this.colViewDesc.Name = "colViewDesc";
            this.colViewDesc.ReadOnly = true;
            // 
            // tlpPreviewTotals
            // 
            this.tlpPreviewTotals.AutoSize = true;
            this.tlpPreviewTotals.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlpPreviewTotals.ColumnCount = 5;
            this.tlpPreviewTotals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPreviewTotals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPreviewTotals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPreviewTotals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPreviewTotals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPreviewTotals.Controls.Add(this.numApplyCashDiscount, 0, 1);
            this.tlpPreviewTotals.Controls.Add(this.label1, 1, 0);
            this.tlpPreviewTotals.Controls.Add(this.lblDocCashDiscount, 0, 0);
            this.tlpPreviewTotals.Controls.Add(this.lblPreviewProdVal, 1, 1);
            this.tlpPreviewTotals.Controls.Add(this.label3, 2, 0);
            this.tlpPreviewTotals.Controls.Add(this.lblPreviewDisc, 2, 1);
            this.tlpPreviewTotals.Controls.Add(this.label24, 3, 0);
            this.tlpPreviewTotals.Controls.Add(this.lblPreviewTax, 3, 1);
            this.tlpPreviewTotals.Controls.Add(this.label35, 4, 0);
            this.tlpPreviewTotals.Controls.Add(this.lblPreviewTerm, 4, 1);
            this.tlpPreviewTotals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPreviewTotals.Location = new System.Drawing.Point(3, 436);
            this.tlpPreviewTotals.Name = "tlpPreviewTotals";
            this.tlpPreviewTotals.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tlpPreviewTotals.RowCount = 2;
            this.tlpPreviewTotals.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPreviewTotals.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPreviewTotals.Size = new System.Drawing.Size(414, 55);
            this.tlpPreviewTotals.TabIndex = 4;
            // 
            // numApplyCashDiscount
            // 
            this.numApplyCashDiscount.AllowNegativeValue = true;
            this.numApplyCashDiscount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.numApplyCashDiscount.DefaultDecimalPlace = 2;
            this.numApplyCashDiscount.DefaultValueOnLeaveEmpty = "0.00";
            this.numApplyCashDiscount.Location = new System.Drawing.Point(7, 29);
            this.numApplyCashDiscount.MaxLength = 10;
            this.numApplyCashDiscount.Name = "numApplyCashDiscount";
            this.numApplyCashDiscount.Size = new System.Drawing.Size(100, 20);
            this.numApplyCashDiscount.TabIndex = 1;
            this.numApplyCashDiscount.Text = "0.00";
            this.numApplyCashDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numApplyCashDiscount.Visible = false;
            this.numApplyCashDiscount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numApplyCashDiscount_KeyDown);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Purple;
            this.label1.Location = new System.Drawing.Point(113, 6);
            this.label1.MinimumSize = new System.Drawing.Size(70, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Prod. Value";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDocCashDiscount
            // 
            this.lblDocCashDiscount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDocCashDiscount.AutoSize = true;
            this.lblDocCashDiscount.BackColor = System.Drawing.Color.Transparent;
            this.lblDocCashDiscount.Location = new System.Drawing.Point(47, 0);
            this.lblDocCashDiscount.Name = "lblDocCashDiscount";
            this.lblDocCashDiscount.Size = new System.Drawing.Size(60, 26);
            this.lblDocCashDiscount.TabIndex = 0;
            this.lblDocCashDiscount.Text = "Apply Cash Discount";
            this.lblDocCashDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDocCashDiscount.Visible = false;
            // 
            // lblPreviewProdVal
            // 
            this.lblPreviewProdVal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPreviewProdVal.AutoSize = true;
            this.lblPreviewProdVal.ForeColor = System.Drawing.Color.Purple;
            this.lblPreviewProdVal.Location = new System.Drawing.Point(155, 32);
            this.lblPreviewProdVal.Name = "lblPreviewProdVal";
            this.lblPreviewProdVal.Size = new System.Drawing.Size(28, 13);
            this.lblPreviewProdVal.TabIndex = 3;
            this.lblPreviewProdVal.Text = "0.00";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.label3.Location = new System.Drawing.Point(189, 6);
            this.label3.MinimumSize = new System.Drawing.Size(70, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Disc.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPreviewDisc
            // 
            this.lblPreviewDisc.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPreviewDisc.AutoSize = true;
            this.lblPreviewDisc.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.lblPreviewDisc.Location = new System.Drawing.Point(231, 32);
            this.lblPreviewDisc.Name = "lblPreviewDisc";
            this.lblPreviewDisc.Size = new System.Drawing.Size(28, 13);
            this.lblPreviewDisc.TabIndex = 5;
            this.lblPreviewDisc.Text = "0.00";
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.ForestGreen;
            this.label24.Location = new System.Drawing.Point(265, 6);
            this.label24.MinimumSize = new System.Drawing.Size(70, 13);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(70, 13);
            this.label24.TabIndex = 6;
            this.label24.Text = "Tax";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPreviewTax
            // 
            this.lblPreviewTax.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPreviewTax.AutoSize = true;
            this.lblPreviewTax.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblPreviewTax.Location = new System.Drawing.Point(307, 32);
            this.lblPreviewTax.Name = "lblPreviewTax";
            this.lblPreviewTax.Size = new System.Drawing.Size(28, 13);
            this.lblPreviewTax.TabIndex = 7;
            this.lblPreviewTax.Text = "0.00";
            // 
            // label35
            // 
            this.label35.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Blue;
            this.label35.Location = new System.Drawing.Point(341, 6);
            this.label35.MinimumSize = new System.Drawing.Size(70, 13);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(70, 13);
            this.label35.TabIndex = 8;
            this.label35.Text = "Term";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPreviewTerm
            // 
            this.lblPreviewTerm.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPreviewTerm.AutoSize = true;
            this.lblPreviewTerm.ForeColor = System.Drawing.Color.Blue;
            this.lblPreviewTerm.Location = new System.Drawing.Point(383, 32);
            this.lblPreviewTerm.Name = "lblPreviewTerm";
            this.lblPreviewTerm.Size = new System.Drawing.Size(28, 13);
            this.lblPreviewTerm.TabIndex = 9;
            this.lblPreviewTerm.Text = "0.00";
            // 
            // ctxmnuExchangeRowAction
            // 
            this.ctxmnuExchangeRowAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ctxmnuExchangeRowAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRemoveProductEx,
            this.toolStripSeparator1,
            this.mnuChangeQuantityEx});
            this.ctxmnuExchangeRowAction.Name = "ctxmnuDGVProducts";
            this.ctxmnuExchangeRowAction.Size = new System.Drawing.Size(155, 54);
            this.ctxmnuExchangeRowAction.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuExchangeRowAction_Opening);
            // 
            // mnuRemoveProductEx
            // 
            this.mnuRemoveProductEx.Name = "mnuRemoveProductEx";
            this.mnuRemoveProductEx.Size = new System.Drawing.Size(154, 22);
            this.mnuRemoveProductEx.Text = "Remove Product";
            this.mnuRemoveProductEx.Click += new System.EventHandler(this.mnuRemoveProductEx_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // mnuChangeQuantityEx
            // 
            this.mnuChangeQuantityEx.Name = "mnuChangeQuantityEx";
            this.mnuChangeQuantityEx.Size = new System.Drawing.Size(154, 22);
            this.mnuChangeQuantityEx.Text = "Change Quantity";
            this.mnuChangeQuantityEx.Click += new System.EventHandler(this.mnuChangeQuantityEx_Click);
            // 
            // ctxmnuPOSAdministration
            // 
            this.ctxmnuPOSAdministration.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPromoScheme,
            this.mnuDiscountScheme,
            this.toolStripMenuItem2,
            this.mnuPOSConfig});
            this.ctxmnuPOSAdministration.Name = "ctxmnuConfig";
            this.ctxmnuPOSAdministration.Size = new System.Drawing.Size(186, 76);
            // 
            // mnuPromoScheme
            // 
            this.mnuPromoScheme.Name = "mnuPromoScheme";
            this.mnuPromoScheme.Size = new System.Drawing.Size(185, 22);
            this.mnuPromoScheme.Text = "&Promotional Scheme";
            this.mnuPromoScheme.Click += new System.EventHandler(this.mnuPromoScheme_Click);
            // 
            // mnuDiscountScheme
            // 
            this.mnuDiscountScheme.Name = "mnuDiscountScheme";
            this.mnuDiscountScheme.Size = new System.Drawing.Size(185, 22);
            this.mnuDiscountScheme.Text = "&Discount Scheme";
            this.mnuDiscountScheme.Click += new System.EventHandler(this.mnuDiscountScheme_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(182, 6);
            // 
            // mnuPOSConfig
            // 
            this.mnuPOSConfig.Name = "mnuPOSConfig";
            this.mnuPOSConfig.Size = new System.Drawing.Size(185, 22);
            this.mnuPOSConfig.Text = "POS &Configuration";
            this.mnuPOSConfig.Click += new System.EventHandler(this.mnuPOSConfig_Click);
            // 
            // gridDataDS
            // 
            this.gridDataDS.DataSetName = "GridDataDS";
            this.gridDataDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // splitBase
            // 
            this.splitBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitBase.Location = new System.Drawing.Point(10, 50);
            this.splitBase.Name = "splitBase";
            // 
            // splitBase.Panel1
            // 
            this.splitBase.Panel1.Controls.Add(this.tlpLeftBase);
            // 
            // splitBase.Panel2
            // 
            this.splitBase.Panel2.Controls.Add(this.gtlpPreview);
            this.splitBase.Size = new System.Drawing.Size(988, 540);
            this.splitBase.SplitterDistance = 564;
            this.splitBase.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 600);
            this.Controls.Add(this.splitBase);
            this.Controls.Add(this.gtlpDatePanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WELMERIO - Point of Sale";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.ctxmnuSaleRowAction.ResumeLayout(false);
            this.tlpLeftBase.ResumeLayout(false);
            this.gtlpGridFooter.ResumeLayout(false);
            this.gtlpGridFooter.PerformLayout();
            this.tlpInputDetails.ResumeLayout(false);
            this.gtlpPartyDetails.ResumeLayout(false);
            this.gtlpPartyDetails.PerformLayout();
            this.tlbInvoiceTypeAndPoS.ResumeLayout(false);
            this.tlbInvoiceTypeAndPoS.PerformLayout();
            this.gtlpProductDetails.ResumeLayout(false);
            this.gtlpProductDetails.PerformLayout();
            this.gtlpDocCommands.ResumeLayout(false);
            this.gtlpDocCommands.PerformLayout();
            this.gpanDGV.ResumeLayout(false);
            this.splitcontainerGrids.Panel1.ResumeLayout(false);
            this.splitcontainerGrids.Panel2.ResumeLayout(false);
            this.splitcontainerGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExchange)).EndInit();
            this.gtlpInput.ResumeLayout(false);
            this.gtlpInput.PerformLayout();
            this.gtlpDatePanel.ResumeLayout(false);
            this.gtlpDatePanel.PerformLayout();
            this.gtlpSaveCommands.ResumeLayout(false);
            this.gtlpSaveCommands.PerformLayout();
            this.gtlpPreview.ResumeLayout(false);
            this.gtlpPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).EndInit();
            this.tlpPreviewTotals.ResumeLayout(false);
            this.tlpPreviewTotals.PerformLayout();
            this.ctxmnuExchangeRowAction.ResumeLayout(false);
            this.ctxmnuPOSAdministration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDataDS)).EndInit();
            this.splitBase.Panel1.ResumeLayout(false);
            this.splitBase.Panel2.ResumeLayout(false);
            this.splitBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
