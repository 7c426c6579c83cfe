/*
 * Builds the form's layout: a table-status grid, tabs for KOT/BOT entry, bill generation and
 * settlement, and side grids of order details and recent bills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.Assets;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Windows.Native;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates all controls and suspends their layout before configuring them, then hands the
        /// rest of the setup to InitializeComponentPart2 through Part6, in that order.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            this.splitTableStatusAnd2ndSplit = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.gbTableStatus = new System.Windows.Forms.GroupBox();
            this.dgvTableStatus = new WELMERIO.Controls.Extended.RDataGridView();
            this.colTableStatusTableRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTableStatusAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTableStatusRunningDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTableStatusTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTableStatusServicePlace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTableStatusServiceCharge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTableStatusServicePlaceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuTableStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTSDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tssTSSepShowDetails = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTSTableTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTSTableMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTSTableToRoomTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tssTSSepTableManage = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTSEstimatePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTSBillGen = new System.Windows.Forms.ToolStripMenuItem();
            this.tssTSSepBillGen = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTSColumnVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTSExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTSRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpLeftBottomPanel = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblDragHint = new System.Windows.Forms.Label();
            this.panInfoLogoBottomLeft = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.splitMainInputAndRight = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tbpKBOTEntry = new System.Windows.Forms.TabPage();
            this.tlpKOT = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gradientTLP1 = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.cmdSaveKBOT = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSavePrintKBOT = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancelKOTInput = new WELMERIO.Controls.Extended.ButtonExtended();
            this.chkWarnKBOTEntry = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.lblTaxNatureIndicatorKBOTEntry = new System.Windows.Forms.Label();
            this.dgvSelectedKBOTItems = new System.Windows.Forms.DataGridView();
            this.colKBOTSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTPID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTRightPad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuKBOTEntryItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDeleteKBOTEnteredItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportKBOTEnteredItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gtlpTotalBar = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.txtWelmerioKBOTAmount = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblWelmerioKBOT = new System.Windows.Forms.Label();
            this.chkComplementaryKBOT = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.gtlpKOTHeaderInput = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.rcmbWaiter = new WELMERIO.Controls.Custom.RComboBox();
            this.lblWaiter = new System.Windows.Forms.Label();
            this.lblKOTDate = new System.Windows.Forms.Label();
            this.cmbServicePlace = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbProductGroup = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblTitleTotalBarServicePlace = new System.Windows.Forms.Label();
            this.lblProductGrop = new System.Windows.Forms.Label();
            this.txtKBOTSL = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.dtpKBOTDate = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.lblKOTSL = new System.Windows.Forms.Label();
            this.cmbTableRef = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblTableRef = new System.Windows.Forms.Label();
            this.lblRoomGuestIdentityValue = new System.Windows.Forms.Label();
            this.gtlpKOTRowInput = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.cmdAddItem = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblProdSelSL = new System.Windows.Forms.Label();
            this.numAmount = new WELMERIO.Controls.Extended.NumberBox();
            this.rcmbProducts = new WELMERIO.Controls.Custom.RComboBox();
            this.lblProdSelAmount = new System.Windows.Forms.Label();
            this.numRate = new WELMERIO.Controls.Extended.NumberBox();
            this.txtSL = new WELMERIO.Controls.Extended.NumberBox();
            this.cmbUnit = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblProdSelRate = new System.Windows.Forms.Label();
            this.lblProdSelProductRef = new System.Windows.Forms.Label();
            this.numQty = new WELMERIO.Controls.Extended.NumberBox();
            this.lblProdSelQty = new System.Windows.Forms.Label();
            this.lblProdSelUnit = new System.Windows.Forms.Label();
            this.tbpBillGen = new System.Windows.Forms.TabPage();
            this.tlpBillGenerate = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gtlpCashDiscount = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.lblCashDiscPercentSign = new System.Windows.Forms.Label();
            this.numCashDiscPercent = new WELMERIO.Controls.Extended.NumberBox();
            this.gtlpBillGenHeaderInput = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblBillShowNo = new System.Windows.Forms.Label();
            this.txtSaleDocShowNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.dtpBillGenDate = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.lblPartyLedger = new System.Windows.Forms.Label();
            this.rcmbPartyLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.lblBillGenTableRef = new System.Windows.Forms.Label();
            this.lblBillDate = new System.Windows.Forms.Label();
            this.cmbTableRefBilling = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.gtlpAutoRoundOff = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblRoundOffLedger = new System.Windows.Forms.Label();
            this.lblRoundOffAmount = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numRoundOffAmount = new WELMERIO.Controls.Extended.NumberBox();
            this.dgvTermDetails = new WELMERIO.Controls.Extended.RDataGridView();
            this.colTDSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDSign = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colTDPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDLedger = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuExportOnlyGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtxExport = new System.Windows.Forms.ToolStripMenuItem();
            this.gtlpInfoBalance = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblProdValueTotal = new System.Windows.Forms.Label();
            this.lblProdValueTotalCaption = new System.Windows.Forms.Label();
            this.lblNetTotalAmount = new System.Windows.Forms.Label();
            this.lblNetTotal = new System.Windows.Forms.Label();
            this.lblTaxTotalAmount = new System.Windows.Forms.Label();
            this.lblTaxTotal = new System.Windows.Forms.Label();
            this.lblTermTotalAmount = new System.Windows.Forms.Label();
            this.lblTermTotal = new System.Windows.Forms.Label();
            this.lblDiscountTotalAmount = new System.Windows.Forms.Label();
            this.lblDiscountTotal = new System.Windows.Forms.Label();
            this.dgvBillGenData = new System.Windows.Forms.DataGridView();
            this.colSLBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQtyBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnitBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProductBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRateBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMRPBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProdValBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaxableBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaxBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNetAmountBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWaiterIDBillGenerate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gtlpAdditionalPartyData = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.txtAddress = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtPhone = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblName = new System.Windows.Forms.Label();
            this.gtlpRemarks = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.tlpTermHeader = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblTermsSectionHeader = new System.Windows.Forms.Label();
            this.lblKBOTListCaption = new System.Windows.Forms.Label();
            this.lblKBOTList = new System.Windows.Forms.Label();
            this.gtlpBillGenFooter = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.cmdCancelBillEntry = new WELMERIO.Controls.Extended.ButtonExtended();
            this.rcmbTDLedger = new WELMERIO.Controls.Custom.RComboBox();
            this.cmdSaveBillGen = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSavePrintBillGen = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblTaxNatureIndicatorBillGenerate = new System.Windows.Forms.Label();
            this.chkWarnBillGenerate = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tbpSettlement = new System.Windows.Forms.TabPage();
            this.tlpBillSettlement = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gradientTLP5 = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.cmdCancelSettlement = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSaveSettlement = new WELMERIO.Controls.Extended.ButtonExtended();
            this.chkAlertSettlement = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.gradientTLP4 = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.rcmbSMLedgerOnAc = new WELMERIO.Controls.Custom.RComboBox();
            this.txtSMDescCash = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtSMDescBank = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtSMDescGiftCard = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtSMDescOnAc = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.numSMAmountBank = new WELMERIO.Controls.Extended.NumberBox();
            this.numSMAmountGiftCard = new WELMERIO.Controls.Extended.NumberBox();
            this.numSMAmountOnAc = new WELMERIO.Controls.Extended.NumberBox();
            this.numSMAmountCash = new WELMERIO.Controls.Extended.NumberBox();
            this.lblSMLabelCash = new System.Windows.Forms.Label();
            this.lblSMLabelBankCard = new System.Windows.Forms.Label();
            this.lblSMLabelGiftCard = new System.Windows.Forms.Label();
            this.lblSMLabelOnAc = new System.Windows.Forms.Label();
            this.lblSMCashLedger = new System.Windows.Forms.Label();
            this.lblSMBankLedger = new System.Windows.Forms.Label();
            this.lblSMGiftCardLedger = new System.Windows.Forms.Label();
            this.gradientTLP2 = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.dtpSettlement = new WELMERIO.Controls.Extended.DateTimePickerExtended();
            this.cmdSMGetBillInfo = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSMBillNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.gradientTLP3 = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.lblBillTaxCap = new System.Windows.Forms.Label();
            this.lblPartyLedgerCap = new System.Windows.Forms.Label();
            this.lblBillNoCap = new System.Windows.Forms.Label();
            this.lblBillDateCap = new System.Windows.Forms.Label();
            this.lblBillNoValue = new System.Windows.Forms.Label();
            this.lblPartyLedgerValue = new System.Windows.Forms.Label();
            this.lblBillDateValue = new System.Windows.Forms.Label();
            this.lblServiceAtValue = new System.Windows.Forms.Label();
            this.lblBillTableValue = new System.Windows.Forms.Label();
            this.lblBillIDCap = new System.Windows.Forms.Label();
            this.lblBillIDValue = new System.Windows.Forms.Label();
            this.lblBillUserCap = new System.Windows.Forms.Label();
            this.lblBillUserValue = new System.Windows.Forms.Label();
            this.lblBillWaiterValue = new System.Windows.Forms.Label();
            this.lblServiceAtCap = new System.Windows.Forms.Label();
            this.lblBillWaiterCap = new System.Windows.Forms.Label();
            this.lblBillTableCap = new System.Windows.Forms.Label();
            this.lblBillTaxValue = new System.Windows.Forms.Label();
            this.lblBillTermValue = new System.Windows.Forms.Label();
            this.lblBillNetValue = new System.Windows.Forms.Label();
            this.lblBillDiscCap = new System.Windows.Forms.Label();
            this.lblBillNetCap = new System.Windows.Forms.Label();
            this.lblBillTermCap = new System.Windows.Forms.Label();
            this.lblBillDiscValue = new System.Windows.Forms.Label();
            this.gradientTLP6 = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numBSCashReceived = new WELMERIO.Controls.Extended.NumberBox();
            this.numBSCashRefund = new WELMERIO.Controls.Extended.NumberBox();
            this.splitContainerRightMost = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.gbKBOTDetailsByTableRef = new System.Windows.Forms.GroupBox();
            this.dgvKBOTDetails = new System.Windows.Forms.DataGridView();
            this.colKBOTDetailsSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTDetailsAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTDetailsTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTDetailsComp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTDetailsWaiter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKBOTDetailsID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuKBOTDetails = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiKSEditKBOT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKSCancelKBOT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKSPrintKBOT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTDSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiKExportKBOT = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKSColumnVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.gbRecentSaleBills = new System.Windows.Forms.GroupBox();
            this.dgvRecentSaleBills = new System.Windows.Forms.DataGridView();
            this.colRecentBillShowID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecentBillTableRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecentBillAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecentBillAdjusted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecentBillDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecentBillService = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecentBillID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuRecentSaleBills = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRSBShowSaleDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRSBPrintSaleBill = new System.Windows.Forms.ToolStripMenuItem();
            this.tssRSBSaleBill = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRSBBillSettlement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRSBReceivePaymentAgainstBill = new System.Windows.Forms.ToolStripMenuItem();
            this.tssRSBTranSec = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRSBColumnVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRSBExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRSBRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.bgwUpdateTableStatus = new System.ComponentModel.BackgroundWorker();
            this.bgwKOTDetails = new System.ComponentModel.BackgroundWorker();
            this.bgwRecentBills = new System.ComponentModel.BackgroundWorker();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panSwitchToWELMERIO = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panSwitchToFrontDesk = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tmrAnimateProductField = new System.Windows.Forms.Timer(this.components);
            this.panHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpTitleFields = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblServicePlaceValue = new System.Windows.Forms.Label();
            this.lblServicePlaceTitle = new System.Windows.Forms.Label();
            this.lblStoreLocationTitle = new System.Windows.Forms.Label();
            this.lblCashLedgerTitle = new System.Windows.Forms.Label();
            this.lblSalesLedgerTitle = new System.Windows.Forms.Label();
            this.lblTranPeriodLockMsg = new System.Windows.Forms.Label();
            this.lblSalesLedgerValue = new System.Windows.Forms.Label();
            this.lblCashLedgerValue = new System.Windows.Forms.Label();
            this.lblStoreLocationValue = new System.Windows.Forms.Label();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.tmrAnimateWaiterField = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tslblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblCalc = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblCurrentFinancialYear = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tslblProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrAutoRefreshTableStatus = new System.Windows.Forms.Timer(this.components);
            this.bgwLoadAdditionalPartyData = new System.ComponentModel.BackgroundWorker();
            this.splitTableStatusAnd2ndSplit.Panel1.SuspendLayout();
            this.splitTableStatusAnd2ndSplit.Panel2.SuspendLayout();
            this.splitTableStatusAnd2ndSplit.SuspendLayout();
            this.gbTableStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTableStatus)).BeginInit();
            this.ctxmnuTableStatus.SuspendLayout();
            this.tlpLeftBottomPanel.SuspendLayout();
            this.splitMainInputAndRight.Panel1.SuspendLayout();
            this.splitMainInputAndRight.Panel2.SuspendLayout();
            this.splitMainInputAndRight.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tbpKBOTEntry.SuspendLayout();
            this.tlpKOT.SuspendLayout();
            this.gradientTLP1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedKBOTItems)).BeginInit();
            this.ctxmnuKBOTEntryItems.SuspendLayout();
            this.gtlpTotalBar.SuspendLayout();
            this.gtlpKOTHeaderInput.SuspendLayout();
            this.gtlpKOTRowInput.SuspendLayout();
            this.tbpBillGen.SuspendLayout();
            this.tlpBillGenerate.SuspendLayout();
            this.gtlpCashDiscount.SuspendLayout();
            this.gtlpBillGenHeaderInput.SuspendLayout();
            this.gtlpAutoRoundOff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTermDetails)).BeginInit();
            this.ctxmnuExportOnlyGrid.SuspendLayout();
            this.gtlpInfoBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBillGenData)).BeginInit();
            this.gtlpAdditionalPartyData.SuspendLayout();
            this.gtlpRemarks.SuspendLayout();
            this.tlpTermHeader.SuspendLayout();
            this.gtlpBillGenFooter.SuspendLayout();
            this.tbpSettlement.SuspendLayout();
            this.tlpBillSettlement.SuspendLayout();
            this.gradientTLP5.SuspendLayout();
            this.gradientTLP4.SuspendLayout();
            this.gradientTLP2.SuspendLayout();
            this.gradientTLP3.SuspendLayout();
            this.gradientTLP6.SuspendLayout();
            this.splitContainerRightMost.Panel1.SuspendLayout();
            this.splitContainerRightMost.Panel2.SuspendLayout();
            this.splitContainerRightMost.SuspendLayout();
            this.gbKBOTDetailsByTableRef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKBOTDetails)).BeginInit();
            this.ctxmnuKBOTDetails.SuspendLayout();
            this.gbRecentSaleBills.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecentSaleBills)).BeginInit();
            this.ctxmnuRecentSaleBills.SuspendLayout();
            this.panHeader.SuspendLayout();
            this.tlpTitleFields.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitTableStatusAnd2ndSplit
            // 
            this.splitTableStatusAnd2ndSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTableStatusAnd2ndSplit.Location = new System.Drawing.Point(0, 38);
            this.splitTableStatusAnd2ndSplit.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.splitTableStatusAnd2ndSplit.Name = "splitTableStatusAnd2ndSplit";
            // 
            // splitTableStatusAnd2ndSplit.Panel1
            // 
            this.splitTableStatusAnd2ndSplit.Panel1.Controls.Add(this.gbTableStatus);
            this.splitTableStatusAnd2ndSplit.Panel1.Controls.Add(this.tlpLeftBottomPanel);
            // 
            // splitTableStatusAnd2ndSplit.Panel2
            // 
            this.splitTableStatusAnd2ndSplit.Panel2.Controls.Add(this.splitMainInputAndRight);
            this.splitTableStatusAnd2ndSplit.Size = new System.Drawing.Size(984, 594);
            this.splitTableStatusAnd2ndSplit.SplitterDistance = 168;
            this.splitTableStatusAnd2ndSplit.TabIndex = 0;
            // 
            // gbTableStatus
            // 
            this.gbTableStatus.Controls.Add(this.dgvTableStatus);
            this.gbTableStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbTableStatus.Location = new System.Drawing.Point(0, 0);
            this.gbTableStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbTableStatus.Name = "gbTableStatus";
            this.gbTableStatus.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gbTableStatus.Size = new System.Drawing.Size(168, 546);
            this.gbTableStatus.TabIndex = 0;
            this.gbTableStatus.TabStop = false;
            this.gbTableStatus.Text = "Tables Status";
            // 
            // dgvTableStatus
            // 
            this.dgvTableStatus.AllowDrop = true;
            this.dgvTableStatus.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvTableStatus.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTableStatus.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTableStatus.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTableStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTableStatusTableRef,
            this.colTableStatusAmount,
            this.colTableStatusRunningDuration,
            this.colTableStatusTime,
            this.colTableStatusServicePlace,
            this.colTableStatusServiceCharge,
            this.colTableStatusServicePlaceID});
            this.dgvTableStatus.ContextMenuStrip = this.ctxmnuTableStatus;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTableStatus.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTableStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTableStatus.Location = new System.Drawing.Point(2, 16);
            this.dgvTableStatus.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dgvTableStatus.Name = "dgvTableStatus";
            this.dgvTableStatus.ReadOnly = true;
            this.dgvTableStatus.RowHeadersVisible = false;
            this.dgvTableStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTableStatus.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvTableStatus.Size = new System.Drawing.Size(164, 527);
            this.dgvTableStatus.StandardTab = true;
            this.dgvTableStatus.TabIndex = 0;
            this.dgvTableStatus.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvTableStatus_CellFormatting);
            this.dgvTableStatus.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvTableStatus_DragDrop);
            this.dgvTableStatus.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvTableStatus_DragEnter);
            this.dgvTableStatus.DoubleClick += new System.EventHandler(this.dgvTableStatus_DoubleClick);
            this.dgvTableStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvTableStatus_MouseDown);
            // 
            // colTableStatusTableRef
            // 
            this.colTableStatusTableRef.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTableStatusTableRef.DataPropertyName = "Table-Ref";
            this.colTableStatusTableRef.HeaderText = "Table/Room";
            this.colTableStatusTableRef.MinimumWidth = 40;
            this.colTableStatusTableRef.Name = "colTableStatusTableRef";
            this.colTableStatusTableRef.ReadOnly = true;
            // 
            // colTableStatusAmount
            // 
            this.colTableStatusAmount.DataPropertyName = "Amount";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00";
            this.colTableStatusAmount.DefaultCellStyle = dataGridViewCellStyle4;
            this.colTableStatusAmount.HeaderText = "Amount";
            this.colTableStatusAmount.MinimumWidth = 60;
            this.colTableStatusAmount.Name = "colTableStatusAmount";
            this.colTableStatusAmount.ReadOnly = true;
            this.colTableStatusAmount.Width = 68;
            // 
            // colTableStatusRunningDuration
            // 
            this.colTableStatusRunningDuration.DataPropertyName = "Running";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTableStatusRunningDuration.DefaultCellStyle = dataGridViewCellStyle5;
            this.colTableStatusRunningDuration.HeaderText = "Running";
            this.colTableStatusRunningDuration.Name = "colTableStatusRunningDuration";
            this.colTableStatusRunningDuration.ReadOnly = true;
            // 
            // colTableStatusTime
            // 
            this.colTableStatusTime.DataPropertyName = "Last-Serve";
            dataGridViewCellStyle6.Format = "hh:mm tt dd/MM/yy";
            this.colTableStatusTime.DefaultCellStyle = dataGridViewCellStyle6;
            this.colTableStatusTime.HeaderText = "Last-Serve";
            this.colTableStatusTime.Name = "colTableStatusTime";
            this.colTableStatusTime.ReadOnly = true;
            this.colTableStatusTime.Visible = false;
            this.colTableStatusTime.Width = 55;
            // 
            // colTableStatusServicePlace
            // 
            this.colTableStatusServicePlace.DataPropertyName = "Service";
            this.colTableStatusServicePlace.HeaderText = "Service";
            this.colTableStatusServicePlace.Name = "colTableStatusServicePlace";
            this.colTableStatusServicePlace.ReadOnly = true;
            this.colTableStatusServicePlace.Visible = false;
            this.colTableStatusServicePlace.Width = 68;
            // 
            // colTableStatusServiceCharge
            // 
            this.colTableStatusServiceCharge.DataPropertyName = "Charge";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.00";
            this.colTableStatusServiceCharge.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTableStatusServiceCharge.HeaderText = "Charge";
            this.colTableStatusServiceCharge.Name = "colTableStatusServiceCharge";
            this.colTableStatusServiceCharge.ReadOnly = true;
            this.colTableStatusServiceCharge.Visible = false;
            this.colTableStatusServiceCharge.Width = 66;
            // 
            // colTableStatusServicePlaceID
            // 
            this.colTableStatusServicePlaceID.DataPropertyName = "SPID";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTableStatusServicePlaceID.DefaultCellStyle = dataGridViewCellStyle8;
            this.colTableStatusServicePlaceID.HeaderText = "SPID";
            this.colTableStatusServicePlaceID.Name = "colTableStatusServicePlaceID";
            this.colTableStatusServicePlaceID.ReadOnly = true;
            this.colTableStatusServicePlaceID.Visible = false;
            this.colTableStatusServicePlaceID.Width = 57;
            // 
            // ctxmnuTableStatus
            // 
            this.ctxmnuTableStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTSDetails,
            this.tssTSSepShowDetails,
            this.tsmiTSTableTransfer,
            this.tsmiTSTableMerge,
            this.tsmiTSTableToRoomTransfer,
            this.tssTSSepTableManage,
            this.tsmiTSEstimatePrint,
            this.tsmiTSBillGen,
            this.tssTSSepBillGen,
            this.tsmiTSColumnVisibility,
            this.tsmiTSExport,
            this.tsmiTSRefresh});
            this.ctxmnuTableStatus.Name = "contextMenuStrip";
            this.ctxmnuTableStatus.Size = new System.Drawing.Size(165, 220);
            this.ctxmnuTableStatus.Opening += new System.ComponentModel.CancelEventHandler(this.ctxmnuTableStatus_Opening);
            // 
            // tsmiTSDetails
            // 
            this.tsmiTSDetails.Name = "tsmiTSDetails";
            this.tsmiTSDetails.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSDetails.Text = "Show Details";
            this.tsmiTSDetails.Click += new System.EventHandler(this.tsmiTSDetails_Click);
            // 
            // tssTSSepShowDetails
            // 
            this.tssTSSepShowDetails.Name = "tssTSSepShowDetails";
            this.tssTSSepShowDetails.Size = new System.Drawing.Size(161, 6);
            // 
            // tsmiTSTableTransfer
            // 
            this.tsmiTSTableTransfer.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Transfer;
            this.tsmiTSTableTransfer.Name = "tsmiTSTableTransfer";
            this.tsmiTSTableTransfer.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSTableTransfer.Text = "Table Transfer";
            this.tsmiTSTableTransfer.Click += new System.EventHandler(this.tsmiTSTableTransfer_Click);
            // 
            // tsmiTSTableMerge
            // 
            this.tsmiTSTableMerge.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Merge;
            this.tsmiTSTableMerge.Name = "tsmiTSTableMerge";
            this.tsmiTSTableMerge.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSTableMerge.Text = "Table Merge";
            this.tsmiTSTableMerge.Click += new System.EventHandler(this.tsmiTSTableMerge_Click);
            // 
            // tsmiTSTableToRoomTransfer
            // 
            this.tsmiTSTableToRoomTransfer.Enabled = false;
            this.tsmiTSTableToRoomTransfer.Name = "tsmiTSTableToRoomTransfer";
            this.tsmiTSTableToRoomTransfer.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSTableToRoomTransfer.Text = "Room Transfer";
            this.tsmiTSTableToRoomTransfer.Click += new System.EventHandler(this.tsmiTSTableToRoomTransfer_Click);
            // 
            // tssTSSepTableManage
            // 
            this.tssTSSepTableManage.Name = "tssTSSepTableManage";
            this.tssTSSepTableManage.Size = new System.Drawing.Size(161, 6);
            // 
            // tsmiTSEstimatePrint
            // 
            this.tsmiTSEstimatePrint.Enabled = false;
            this.tsmiTSEstimatePrint.Name = "tsmiTSEstimatePrint";
            this.tsmiTSEstimatePrint.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSEstimatePrint.Text = "Print Estimate";
            this.tsmiTSEstimatePrint.Click += new System.EventHandler(this.tsmiTSEstimatePrint_Click);
            // 
            // tsmiTSBillGen
            // 
            this.tsmiTSBillGen.Enabled = false;
            this.tsmiTSBillGen.Name = "tsmiTSBillGen";
            this.tsmiTSBillGen.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSBillGen.Text = "Generate Bill";
            this.tsmiTSBillGen.Click += new System.EventHandler(this.tsmiTSBillGen_Click);
            // 
            // tssTSSepBillGen
            // 
            this.tssTSSepBillGen.Name = "tssTSSepBillGen";
            this.tssTSSepBillGen.Size = new System.Drawing.Size(161, 6);
            // 
            // tsmiTSColumnVisibility
            // 
            this.tsmiTSColumnVisibility.Name = "tsmiTSColumnVisibility";
            this.tsmiTSColumnVisibility.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSColumnVisibility.Text = "Column Visibility";
            this.tsmiTSColumnVisibility.Click += new System.EventHandler(this.tsmiTSColumnVisibility_Click);
            // 
            // tsmiTSExport
            // 
            this.tsmiTSExport.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Excel;
            this.tsmiTSExport.Name = "tsmiTSExport";
            this.tsmiTSExport.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSExport.Text = "Export";
            this.tsmiTSExport.Click += new System.EventHandler(this.tsmiTSExport_Click);
            // 
            // tsmiTSRefresh
            // 
            this.tsmiTSRefresh.Name = "tsmiTSRefresh";
            this.tsmiTSRefresh.Size = new System.Drawing.Size(164, 22);
            this.tsmiTSRefresh.Text = "Refresh";
            this.tsmiTSRefresh.Click += new System.EventHandler(this.tsmiTSRefresh_Click);
            // 
            // tlpLeftBottomPanel
            // 
            this.tlpLeftBottomPanel.AutoSize = true;
            this.tlpLeftBottomPanel.ColumnCount = 2;
            this.tlpLeftBottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLeftBottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftBottomPanel.Controls.Add(this.lblDragHint, 1, 0);
            this.tlpLeftBottomPanel.Controls.Add(this.panInfoLogoBottomLeft, 0, 0);
            this.tlpLeftBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpLeftBottomPanel.Location = new System.Drawing.Point(0, 546);
            this.tlpLeftBottomPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tlpLeftBottomPanel.Name = "tlpLeftBottomPanel";
            this.tlpLeftBottomPanel.RowCount = 1;
            this.tlpLeftBottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftBottomPanel.Size = new System.Drawing.Size(168, 48);
            this.tlpLeftBottomPanel.TabIndex = 0;
            // 
            // lblDragHint
            // 
            this.lblDragHint.AutoSize = true;
            this.lblDragHint.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblDragHint.Location = new System.Drawing.Point(33, 3);
            this.lblDragHint.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.lblDragHint.Name = "lblDragHint";
            this.lblDragHint.Size = new System.Drawing.Size(131, 39);
            this.lblDragHint.TabIndex = 1;
            this.lblDragHint.Text = "Drag a Table and Drop to another to perform Table Merging";
            this.lblDragHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panInfoLogoBottomLeft
            // 
            this.panInfoLogoBottomLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panInfoLogoBottomLeft.BackgroundImage = global::WELMERIO.Module.Restobar.Properties.Resources.Info;
            this.panInfoLogoBottomLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panInfoLogoBottomLeft.Location = new System.Drawing.Point(3, 11);
            this.panInfoLogoBottomLeft.Name = "panInfoLogoBottomLeft";
            this.panInfoLogoBottomLeft.Size = new System.Drawing.Size(24, 26);
            this.panInfoLogoBottomLeft.TabIndex = 2;
            // 
            // splitMainInputAndRight
            // 
            this.splitMainInputAndRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMainInputAndRight.Location = new System.Drawing.Point(0, 0);
            this.splitMainInputAndRight.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.splitMainInputAndRight.Name = "splitMainInputAndRight";
            // 
            // splitMainInputAndRight.Panel1
            // 
            this.splitMainInputAndRight.Panel1.Controls.Add(this.tabControl);
            this.splitMainInputAndRight.Panel1MinSize = 610;
            // 
            // splitMainInputAndRight.Panel2
            // 
            this.splitMainInputAndRight.Panel2.Controls.Add(this.splitContainerRightMost);
            this.splitMainInputAndRight.Panel2.Padding = new System.Windows.Forms.Padding(0, 15, 0, 6);
            this.splitMainInputAndRight.Size = new System.Drawing.Size(812, 594);
            this.splitMainInputAndRight.SplitterDistance = 655;
            this.splitMainInputAndRight.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tbpKBOTEntry);
            this.tabControl.Controls.Add(this.tbpBillGen);
            this.tabControl.Controls.Add(this.tbpSettlement);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(655, 594);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tbpKBOTEntry
            // 
            this.tbpKBOTEntry.BackColor = System.Drawing.SystemColors.Control;
            this.tbpKBOTEntry.Controls.Add(this.tlpKOT);
            this.tbpKBOTEntry.Location = new System.Drawing.Point(4, 22);
            this.tbpKBOTEntry.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tbpKBOTEntry.Name = "tbpKBOTEntry";
            this.tbpKBOTEntry.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tbpKBOTEntry.Size = new System.Drawing.Size(647, 568);
            this.tbpKBOTEntry.TabIndex = 0;
            this.tbpKBOTEntry.Text = " KOT/BOT Entry   [F6]";
            // 
            // tlpKOT
            // 
            this.tlpKOT.ColumnCount = 1;
            this.tlpKOT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpKOT.Controls.Add(this.gradientTLP1, 0, 4);
            this.tlpKOT.Controls.Add(this.dgvSelectedKBOTItems, 0, 2);
            this.tlpKOT.Controls.Add(this.gtlpTotalBar, 0, 3);
            this.tlpKOT.Controls.Add(this.gtlpKOTHeaderInput, 0, 0);
            this.tlpKOT.Controls.Add(this.gtlpKOTRowInput, 0, 1);
            this.tlpKOT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpKOT.Location = new System.Drawing.Point(2, 3);
            this.tlpKOT.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tlpKOT.Name = "tlpKOT";
            this.tlpKOT.RowCount = 5;
            this.tlpKOT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpKOT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpKOT.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpKOT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpKOT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpKOT.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpKOT.Size = new System.Drawing.Size(643, 562);
            this.tlpKOT.TabIndex = 0;
            // 
            // gradientTLP1
            // 
            this.gradientTLP1.ColumnCount = 6;
            this.gradientTLP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP1.Controls.Add(this.cmdSaveKBOT, 3, 0);
            this.gradientTLP1.Controls.Add(this.cmdSavePrintKBOT, 4, 0);
            this.gradientTLP1.Controls.Add(this.cmdCancelKOTInput, 5, 0);
            this.gradientTLP1.Controls.Add(this.chkWarnKBOTEntry, 0, 0);
            this.gradientTLP1.Controls.Add(this.lblTaxNatureIndicatorKBOTEntry, 1, 0);
            this.gradientTLP1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTLP1.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gradientTLP1.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gradientTLP1.Image = null;
            this.gradientTLP1.ImageLocation = new System.Drawing.Point(4, 4);
            this.gradientTLP1.Location = new System.Drawing.Point(2, 517);
            this.gradientTLP1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gradientTLP1.MaximumSize = new System.Drawing.Size(0, 42);
            this.gradientTLP1.Name = "gradientTLP1";
            this.gradientTLP1.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gradientTLP1.RowCount = 1;
            this.gradientTLP1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP1.ShadowOffSet = 3;
            this.gradientTLP1.Size = new System.Drawing.Size(639, 42);
            this.gradientTLP1.TabIndex = 4;
            // 
            // cmdSaveKBOT
            // 
            this.cmdSaveKBOT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSaveKBOT.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Save;
            this.cmdSaveKBOT.Location = new System.Drawing.Point(374, 3);
            this.cmdSaveKBOT.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdSaveKBOT.Name = "cmdSaveKBOT";
            this.cmdSaveKBOT.Size = new System.Drawing.Size(90, 30);
            this.cmdSaveKBOT.TabIndex = 2;
            this.cmdSaveKBOT.Text = "&Save [F10]";
            this.cmdSaveKBOT.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSaveKBOT.UseVisualStyleBackColor = true;
            this.cmdSaveKBOT.Click += new System.EventHandler(this.cmdSaveKBOT_Click);
            // 
            // cmdSavePrintKBOT
            // 
            this.cmdSavePrintKBOT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSavePrintKBOT.Image = global::WELMERIO.Module.Restobar.Properties.Resources.SavePrint;
            this.cmdSavePrintKBOT.Location = new System.Drawing.Point(468, 3);
            this.cmdSavePrintKBOT.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdSavePrintKBOT.Name = "cmdSavePrintKBOT";
            this.cmdSavePrintKBOT.Size = new System.Drawing.Size(90, 30);
            this.cmdSavePrintKBOT.TabIndex = 3;
            this.cmdSavePrintKBOT.Text = "&Print [F11]";
            this.cmdSavePrintKBOT.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSavePrintKBOT.UseVisualStyleBackColor = true;
            this.cmdSavePrintKBOT.Click += new System.EventHandler(this.cmdSavePrintKBOT_Click);
            // 
            // cmdCancelKOTInput
            // 
            this.cmdCancelKOTInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancelKOTInput.Location = new System.Drawing.Point(562, 3);
            this.cmdCancelKOTInput.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdCancelKOTInput.Name = "cmdCancelKOTInput";
            this.cmdCancelKOTInput.Size = new System.Drawing.Size(67, 30);
            this.cmdCancelKOTInput.TabIndex = 4;
            this.cmdCancelKOTInput.Text = "Cancel";
            this.cmdCancelKOTInput.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancelKOTInput.UseVisualStyleBackColor = true;
            this.cmdCancelKOTInput.Click += new System.EventHandler(this.cmdCancelKOTInput_Click);
            // 
            // chkWarnKBOTEntry
            // 
            this.chkWarnKBOTEntry.AutoSize = true;
            this.chkWarnKBOTEntry.BackColor = System.Drawing.Color.Transparent;
            this.chkWarnKBOTEntry.Checked = true;
            this.chkWarnKBOTEntry.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWarnKBOTEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkWarnKBOTEntry.Location = new System.Drawing.Point(4, 3);
            this.chkWarnKBOTEntry.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.chkWarnKBOTEntry.Name = "chkWarnKBOTEntry";
            this.chkWarnKBOTEntry.Size = new System.Drawing.Size(47, 30);
            this.chkWarnKBOTEntry.TabIndex = 0;
            this.chkWarnKBOTEntry.Text = "&Alert";
            this.chkWarnKBOTEntry.UseVisualStyleBackColor = false;
            this.chkWarnKBOTEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KBOTGenerateTabControlMoveFocusNext);
            // 
            // lblTaxNatureIndicatorKBOTEntry
            // 
            this.lblTaxNatureIndicatorKBOTEntry.AutoSize = true;
            this.lblTaxNatureIndicatorKBOTEntry.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxNatureIndicatorKBOTEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxNatureIndicatorKBOTEntry.ForeColor = System.Drawing.Color.Teal;
            this.lblTaxNatureIndicatorKBOTEntry.Location = new System.Drawing.Point(55, 3);
            this.lblTaxNatureIndicatorKBOTEntry.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTaxNatureIndicatorKBOTEntry.Name = "lblTaxNatureIndicatorKBOTEntry";
            this.lblTaxNatureIndicatorKBOTEntry.Size = new System.Drawing.Size(73, 30);
            this.lblTaxNatureIndicatorKBOTEntry.TabIndex = 1;
            this.lblTaxNatureIndicatorKBOTEntry.Text = "Tax Exclusive";
            this.lblTaxNatureIndicatorKBOTEntry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lblTaxNatureIndicatorKBOTEntry, "Tax Inclusive or Exclusive Indicator");
            // 
            // dgvSelectedKBOTItems
            // 
            this.dgvSelectedKBOTItems.AllowUserToAddRows = false;
            this.dgvSelectedKBOTItems.AllowUserToDeleteRows = false;
            this.dgvSelectedKBOTItems.AllowUserToResizeColumns = false;
            this.dgvSelectedKBOTItems.AllowUserToResizeRows = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvSelectedKBOTItems.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvSelectedKBOTItems.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSelectedKBOTItems.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSelectedKBOTItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvSelectedKBOTItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKBOTSL,
            this.colKBOTPID,
            this.colKBOTProduct,
            this.colKBOTQty,
            this.colKBOTUnit,
            this.colKBOTRate,
            this.colKBOTAmount,
            this.colKBOTRightPad});
            this.dgvSelectedKBOTItems.ContextMenuStrip = this.ctxmnuKBOTEntryItems;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Azure;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSelectedKBOTItems.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvSelectedKBOTItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSelectedKBOTItems.EnableHeadersVisualStyles = false;
            this.dgvSelectedKBOTItems.GridColor = System.Drawing.Color.WhiteSmoke;
            this.dgvSelectedKBOTItems.Location = new System.Drawing.Point(1, 181);
            this.dgvSelectedKBOTItems.Margin = new System.Windows.Forms.Padding(1);
            this.dgvSelectedKBOTItems.MultiSelect = false;
            this.dgvSelectedKBOTItems.Name = "dgvSelectedKBOTItems";
            this.dgvSelectedKBOTItems.ReadOnly = true;
            this.dgvSelectedKBOTItems.RowHeadersVisible = false;
            this.dgvSelectedKBOTItems.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvSelectedKBOTItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSelectedKBOTItems.ShowCellToolTips = false;
            this.dgvSelectedKBOTItems.Size = new System.Drawing.Size(641, 286);
            this.dgvSelectedKBOTItems.StandardTab = true;
            this.dgvSelectedKBOTItems.TabIndex = 2;
            this.dgvSelectedKBOTItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvKBOTItems_KeyDown);
            // 
            // colKBOTSL
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKBOTSL.DefaultCellStyle = dataGridViewCellStyle12;
            this.colKBOTSL.DividerWidth = 5;
            this.colKBOTSL.HeaderText = "SL";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }

        #endregion
    }
}
