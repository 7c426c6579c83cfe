using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using System.ComponentModel;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.Restobar
{
    partial class RestobarConfigurationDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tlpRestobarOther = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.chkRestobarShowSettlementTab = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarDeductStockOnOrder = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarPromptSlipSelection = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableAdditionalPartyData = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkToggleSearchBehavior = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarAllowZeroValues = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableProductPopup = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableMasterSaleDiscount = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableRemarks = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableProductionFormula = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableMasterRate = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarShowProductBalance = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableFinalSettlementTender = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableAudit = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableBillingTender = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbRestoLastBillType = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label55 = new System.Windows.Forms.Label();
            this.cmbRestoLastBillCount = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label57 = new System.Windows.Forms.Label();
            this.cmbRestobarLedgerBalance = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label64 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtEstimateSlipTemplate = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label165 = new System.Windows.Forms.Label();
            this.cmdEstimateSlipTemplate = new WELMERIO.Controls.Extended.ButtonExtended();
            this.numudEstimatePrintCopy = new System.Windows.Forms.NumericUpDown();
            this.label162 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbRestobarDefaultTermSign = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbDefaultServicePlace = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label168 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.cmbDefaultRestobarTermLedger = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label42 = new System.Windows.Forms.Label();
            this.cmbDefaultRestobarParty = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkModeBar = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkModeRestaurant = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tpRestaurant = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gbKOTDraftPrint = new System.Windows.Forms.GroupBox();
            this.txtKOTDraftPrintBatchFile = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label16 = new System.Windows.Forms.Label();
            this.txtKOTDraftTemplatePath = new System.Windows.Forms.TextBox();
            this.cmdKOTBrowseBatchFile = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label79 = new System.Windows.Forms.Label();
            this.cmbKOTDraftBillDLLFormat = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.gbKOTWinPrint = new System.Windows.Forms.GroupBox();
            this.txtKOTSlipTemplate = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.cmdKOTSlipTemplate = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.numudKOTPrintCopy = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbKOTPrintMode = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label67 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbDefaultGiftCardLedgerRestaurant = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbDefaultBankLedgerRestaurant = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbDefaultLocationRestaurant = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbDefaultSaleLedgerRestaurant = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbDefaultCashLedgerRestaurant = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.tpBar = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.gbBOTDraftPrint = new System.Windows.Forms.GroupBox();
            this.txtBOTDraftPrintBatchFile = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label17 = new System.Windows.Forms.Label();
            this.txtBOTDraftTemplatePath = new System.Windows.Forms.TextBox();
            this.cmdBOTBrowseBatchFile = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbBOTDraftBillDLLFormat = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numudBOTPrintCopy = new System.Windows.Forms.NumericUpDown();
            this.gbBOTWinPrint = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtBOTSlipTemplate = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.cmdBOTSlipTemplate = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmbBOTPrintMode = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbDefaultGiftCardLedgerBar = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbDefaultBankLedgerBar = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbDefaultLocationBar = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbDefaultCashLedgerBar = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbDefaultSaleLedgerBar = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.openTemplateFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox2 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox3 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox5 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox6 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.openPrintCommandFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.chkRestobarEnableTermInput = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkRestobarEnableCashDiscountInput = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tabCtrl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tlpRestobarOther.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudEstimatePrintCopy)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpRestaurant.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbKOTDraftPrint.SuspendLayout();
            this.gbKOTWinPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudKOTPrintCopy)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.tpBar.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.gbBOTDraftPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudBOTPrintCopy)).BeginInit();
            this.gbBOTWinPrint.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            //
            // tabCtrl
            //
            this.tabCtrl.Controls.Add(this.tpGeneral);
            this.tabCtrl.Controls.Add(this.tpRestaurant);
            this.tabCtrl.Controls.Add(this.tpBar);
            this.tabCtrl.Dock = DockStyle.Fill;
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(634, 502);
            this.tabCtrl.TabIndex = 0;
            //
            // tpGeneral
            //
            this.tpGeneral.BackColor = Color.White;
            this.tpGeneral.Controls.Add(this.tlpRestobarOther);
            this.tpGeneral.Controls.Add(this.groupBox4);
            this.tpGeneral.Controls.Add(this.groupBox3);
            this.tpGeneral.Controls.Add(this.groupBox2);
            this.tpGeneral.Controls.Add(this.groupBox1);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new Padding(6);
            this.tpGeneral.Size = new System.Drawing.Size(626, 476);
            this.tpGeneral.TabIndex = 10;
            this.tpGeneral.Text = "General";
            //
            // tlpRestobarOther
            //
            this.tlpRestobarOther.ColumnCount = 3;
            this.tlpRestobarOther.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tlpRestobarOther.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            this.tlpRestobarOther.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableCashDiscountInput, 0, 5);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableAdditionalPartyData, 0, 0);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableRemarks, 1, 0);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarShowProductBalance, 2, 0);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableBillingTender, 0, 1);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableMasterSaleDiscount, 1, 1);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableMasterRate, 2, 1);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableFinalSettlementTender, 0, 2);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarShowSettlementTab, 1, 2);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarPromptSlipSelection, 2, 2);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarAllowZeroValues, 0, 3);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarDeductStockOnOrder, 1, 4);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableProductionFormula, 1, 3);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableProductPopup, 2, 3);
            this.tlpRestobarOther.Controls.Add(this.chkToggleSearchBehavior, 0, 4);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableAudit, 1, 5);
            this.tlpRestobarOther.Controls.Add(this.chkRestobarEnableTermInput, 2, 4);
            this.tlpRestobarOther.Dock = DockStyle.Fill;
            this.tlpRestobarOther.Location = new System.Drawing.Point(6, 336);
            this.tlpRestobarOther.Name = "tlpRestobarOther";
            this.tlpRestobarOther.RowCount = 6;
            this.tlpRestobarOther.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.tlpRestobarOther.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.tlpRestobarOther.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.tlpRestobarOther.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.tlpRestobarOther.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.tlpRestobarOther.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.tlpRestobarOther.Size = new System.Drawing.Size(614, 134);
            this.tlpRestobarOther.TabIndex = 4;
            //
            // chkRestobarShowSettlementTab
            //
            this.chkRestobarShowSettlementTab.AutoSize = true;
            this.chkRestobarShowSettlementTab.Location = new System.Drawing.Point(207, 47);
            this.chkRestobarShowSettlementTab.Name = "chkRestobarShowSettlementTab";
            this.chkRestobarShowSettlementTab.Size = new System.Drawing.Size(122, 16);
            this.chkRestobarShowSettlementTab.TabIndex = 7;
            this.chkRestobarShowSettlementTab.Text = "Show settlement tab";
            this.chkRestobarShowSettlementTab.UseVisualStyleBackColor = true;
            this.chkRestobarShowSettlementTab.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarDeductStockOnOrder
            // 
            this.chkRestobarDeductStockOnOrder.AutoSize = true;
            this.chkRestobarDeductStockOnOrder.Location = new System.Drawing.Point(207, 91);
            this.chkRestobarDeductStockOnOrder.Name = "chkRestobarDeductStockOnOrder";
            this.chkRestobarDeductStockOnOrder.Size = new System.Drawing.Size(136, 16);
            this.chkRestobarDeductStockOnOrder.TabIndex = 13;
            this.chkRestobarDeductStockOnOrder.Text = "Deduct Stock on Order";
            this.toolTip.SetToolTip(this.chkRestobarDeductStockOnOrder, "If checked stock will be deducted on KOT / BOT but not at billing time");
            this.chkRestobarDeductStockOnOrder.UseVisualStyleBackColor = true;
            this.chkRestobarDeductStockOnOrder.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarPromptSlipSelection
            //
            this.chkRestobarPromptSlipSelection.AutoSize = true;
            this.chkRestobarPromptSlipSelection.Location = new System.Drawing.Point(411, 47);
            this.chkRestobarPromptSlipSelection.Name = "chkRestobarPromptSlipSelection";
            this.chkRestobarPromptSlipSelection.Size = new System.Drawing.Size(126, 16);
            this.chkRestobarPromptSlipSelection.TabIndex = 8;
            this.chkRestobarPromptSlipSelection.Text = "Prompt Slip Selection";
            this.chkRestobarPromptSlipSelection.UseVisualStyleBackColor = true;
            this.chkRestobarPromptSlipSelection.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableAdditionalPartyData
            //
            this.chkRestobarEnableAdditionalPartyData.AutoSize = true;
            this.chkRestobarEnableAdditionalPartyData.ForeColor = SystemColors.ControlText;
            this.chkRestobarEnableAdditionalPartyData.Location = new System.Drawing.Point(3, 3);
            this.chkRestobarEnableAdditionalPartyData.Name = "chkRestobarEnableAdditionalPartyData";
            this.chkRestobarEnableAdditionalPartyData.Size = new System.Drawing.Size(161, 16);
            this.chkRestobarEnableAdditionalPartyData.TabIndex = 0;
            this.chkRestobarEnableAdditionalPartyData.Text = "Enable Additional Party Data";
            this.chkRestobarEnableAdditionalPartyData.UseVisualStyleBackColor = true;
            this.chkRestobarEnableAdditionalPartyData.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkToggleSearchBehavior
            //
            this.chkToggleSearchBehavior.AutoSize = true;
            this.chkToggleSearchBehavior.Location = new System.Drawing.Point(3, 91);
            this.chkToggleSearchBehavior.Name = "chkToggleSearchBehavior";
            this.chkToggleSearchBehavior.Size = new System.Drawing.Size(140, 16);
            this.chkToggleSearchBehavior.TabIndex = 12;
            this.chkToggleSearchBehavior.Text = "Toggle Search behavior";
            this.toolTip.SetToolTip(this.chkToggleSearchBehavior, "If checked content search is done else starts with search is done");
            this.chkToggleSearchBehavior.UseVisualStyleBackColor = true;
            this.chkToggleSearchBehavior.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarAllowZeroValues
            //
            this.chkRestobarAllowZeroValues.AutoSize = true;
            this.chkRestobarAllowZeroValues.Location = new System.Drawing.Point(3, 69);
            this.chkRestobarAllowZeroValues.Name = "chkRestobarAllowZeroValues";
            this.chkRestobarAllowZeroValues.Size = new System.Drawing.Size(110, 16);
            this.chkRestobarAllowZeroValues.TabIndex = 9;
            this.chkRestobarAllowZeroValues.Text = "Allow Zero values";
            this.chkRestobarAllowZeroValues.UseVisualStyleBackColor = true;
            this.chkRestobarAllowZeroValues.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableProductPopup
            //
            this.chkRestobarEnableProductPopup.AutoSize = true;
            this.chkRestobarEnableProductPopup.Location = new System.Drawing.Point(411, 69);
            this.chkRestobarEnableProductPopup.Name = "chkRestobarEnableProductPopup";
            this.chkRestobarEnableProductPopup.Size = new System.Drawing.Size(116, 16);
            this.chkRestobarEnableProductPopup.TabIndex = 11;
            this.chkRestobarEnableProductPopup.Text = "Popup Product List";
            this.chkRestobarEnableProductPopup.UseVisualStyleBackColor = true;
            this.chkRestobarEnableProductPopup.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableMasterSaleDiscount
            //
            this.chkRestobarEnableMasterSaleDiscount.AutoSize = true;
            this.chkRestobarEnableMasterSaleDiscount.Location = new System.Drawing.Point(207, 25);
            this.chkRestobarEnableMasterSaleDiscount.Name = "chkRestobarEnableMasterSaleDiscount";
            this.chkRestobarEnableMasterSaleDiscount.Size = new System.Drawing.Size(163, 16);
            this.chkRestobarEnableMasterSaleDiscount.TabIndex = 4;
            this.chkRestobarEnableMasterSaleDiscount.Text = "Enable Master Sale Discount";
            this.chkRestobarEnableMasterSaleDiscount.UseVisualStyleBackColor = true;
            this.chkRestobarEnableMasterSaleDiscount.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableRemarks
            //
            this.chkRestobarEnableRemarks.AutoSize = true;
            this.chkRestobarEnableRemarks.Location = new System.Drawing.Point(207, 3);
            this.chkRestobarEnableRemarks.Name = "chkRestobarEnableRemarks";
            this.chkRestobarEnableRemarks.Size = new System.Drawing.Size(104, 16);
            this.chkRestobarEnableRemarks.TabIndex = 1;
            this.chkRestobarEnableRemarks.Text = "Enable Remarks";
            this.chkRestobarEnableRemarks.UseVisualStyleBackColor = true;
            this.chkRestobarEnableRemarks.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableProductionFormula
            //
            this.chkRestobarEnableProductionFormula.AutoSize = true;
            this.chkRestobarEnableProductionFormula.Location = new System.Drawing.Point(207, 69);
            this.chkRestobarEnableProductionFormula.Name = "chkRestobarEnableProductionFormula";
            this.chkRestobarEnableProductionFormula.Size = new System.Drawing.Size(153, 16);
            this.chkRestobarEnableProductionFormula.TabIndex = 10;
            this.chkRestobarEnableProductionFormula.Text = "Enable Production Formula";
            this.chkRestobarEnableProductionFormula.UseVisualStyleBackColor = true;
            this.chkRestobarEnableProductionFormula.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableMasterRate
            //
            this.chkRestobarEnableMasterRate.AutoSize = true;
            this.chkRestobarEnableMasterRate.Location = new System.Drawing.Point(411, 25);
            this.chkRestobarEnableMasterRate.Name = "chkRestobarEnableMasterRate";
            this.chkRestobarEnableMasterRate.Size = new System.Drawing.Size(120, 16);
            this.chkRestobarEnableMasterRate.TabIndex = 5;
            this.chkRestobarEnableMasterRate.Text = "Enable Master Rate";
            this.chkRestobarEnableMasterRate.UseVisualStyleBackColor = true;
            this.chkRestobarEnableMasterRate.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarShowProductBalance
            //
            this.chkRestobarShowProductBalance.AutoSize = true;
            this.chkRestobarShowProductBalance.Location = new System.Drawing.Point(411, 3);
            this.chkRestobarShowProductBalance.Name = "chkRestobarShowProductBalance";
            this.chkRestobarShowProductBalance.Size = new System.Drawing.Size(135, 16);
            this.chkRestobarShowProductBalance.TabIndex = 2;
            this.chkRestobarShowProductBalance.Text = "Show Product Balance";
            this.chkRestobarShowProductBalance.UseVisualStyleBackColor = true;
            this.chkRestobarShowProductBalance.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableFinalSettlementTender
            //
            this.chkRestobarEnableFinalSettlementTender.AutoSize = true;
            this.chkRestobarEnableFinalSettlementTender.Location = new System.Drawing.Point(3, 47);
            this.chkRestobarEnableFinalSettlementTender.Name = "chkRestobarEnableFinalSettlementTender";
            this.chkRestobarEnableFinalSettlementTender.Size = new System.Drawing.Size(160, 16);
            this.chkRestobarEnableFinalSettlementTender.TabIndex = 6;
            this.chkRestobarEnableFinalSettlementTender.Text = "Tender while final settlement";
            this.chkRestobarEnableFinalSettlementTender.UseVisualStyleBackColor = true;
            this.chkRestobarEnableFinalSettlementTender.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableAudit
            //
            this.chkRestobarEnableAudit.AutoSize = true;
            this.chkRestobarEnableAudit.Location = new System.Drawing.Point(207, 113);
            this.chkRestobarEnableAudit.Name = "chkRestobarEnableAudit";
            this.chkRestobarEnableAudit.Size = new System.Drawing.Size(109, 17);
            this.chkRestobarEnableAudit.TabIndex = 16;
            this.chkRestobarEnableAudit.Text = "Enable Audit Trail";
            this.chkRestobarEnableAudit.UseVisualStyleBackColor = true;
            this.chkRestobarEnableAudit.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableBillingTender
            //
            this.chkRestobarEnableBillingTender.AutoSize = true;
            this.chkRestobarEnableBillingTender.Location = new System.Drawing.Point(3, 25);
            this.chkRestobarEnableBillingTender.Name = "chkRestobarEnableBillingTender";
            this.chkRestobarEnableBillingTender.Size = new System.Drawing.Size(148, 16);
            this.chkRestobarEnableBillingTender.TabIndex = 3;
            this.chkRestobarEnableBillingTender.Text = "Tender dialog while Billing";
            this.chkRestobarEnableBillingTender.UseVisualStyleBackColor = true;
            this.chkRestobarEnableBillingTender.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.cmbRestoLastBillType);
            this.groupBox4.Controls.Add(this.label55);
            this.groupBox4.Controls.Add(this.cmbRestoLastBillCount);
            this.groupBox4.Controls.Add(this.label57);
            this.groupBox4.Controls.Add(this.cmbRestobarLedgerBalance);
            this.groupBox4.Controls.Add(this.label64);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(6, 253);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(614, 83);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Display";
            //
            // cmbRestoLastBillType
            //
            this.cmbRestoLastBillType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestoLastBillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRestoLastBillType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbRestoLastBillType.FormattingEnabled = true;
            this.cmbRestoLastBillType.Items.AddRange(new object[] { "Any Type", "Cash and Bank Type", "Unadjusted Credit Type" });
            this.cmbRestoLastBillType.Location = new System.Drawing.Point(202, 19);
            this.cmbRestoLastBillType.Name = "cmbRestoLastBillType";
            this.cmbRestoLastBillType.Size = new System.Drawing.Size(140, 22);
            this.cmbRestoLastBillType.TabIndex = 3;
            this.cmbRestoLastBillType.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label55
            //
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(6, 24);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(57, 13);
            this.label55.TabIndex = 0;
            this.label55.Text = "Show Last";
            //
            // cmbRestoLastBillCount
            //
            this.cmbRestoLastBillCount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestoLastBillCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRestoLastBillCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbRestoLastBillCount.FormattingEnabled = true;
            this.cmbRestoLastBillCount.Items.AddRange(new object[] { "0", "10", "20", "30", "40", "50", "60", "70", "80", "90", "100" });
            this.cmbRestoLastBillCount.Location = new System.Drawing.Point(104, 19);
            this.cmbRestoLastBillCount.Name = "cmbRestoLastBillCount";
            this.cmbRestoLastBillCount.Size = new System.Drawing.Size(49, 22);
            this.cmbRestoLastBillCount.TabIndex = 1;
            this.cmbRestoLastBillCount.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label57
            //
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(159, 24);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(37, 13);
            this.label57.TabIndex = 2;
            this.label57.Text = "Bills of";
            //
            // cmbRestobarLedgerBalance
            //
            this.cmbRestobarLedgerBalance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestobarLedgerBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRestobarLedgerBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRestobarLedgerBalance.FormattingEnabled = true;
            this.cmbRestobarLedgerBalance.Location = new System.Drawing.Point(104, 51);
            this.cmbRestobarLedgerBalance.Name = "cmbRestobarLedgerBalance";
            this.cmbRestobarLedgerBalance.Size = new System.Drawing.Size(454, 22);
            this.cmbRestobarLedgerBalance.TabIndex = 5;
            this.cmbRestobarLedgerBalance.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label64
            //
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(6, 55);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(82, 13);
            this.label64.TabIndex = 4;
            this.label64.Text = "Ledger Balance";
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.txtEstimateSlipTemplate);
            this.groupBox3.Controls.Add(this.label165);
            this.groupBox3.Controls.Add(this.cmdEstimateSlipTemplate);
            this.groupBox3.Controls.Add(this.numudEstimatePrintCopy);
            this.groupBox3.Controls.Add(this.label162);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(6, 170);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(614, 83);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Print";
            //
            // txtEstimateSlipTemplate
            //
            this.txtEstimateSlipTemplate.BackColor = SystemColors.Window;
            this.txtEstimateSlipTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtEstimateSlipTemplate.Location = new System.Drawing.Point(104, 19);
            this.txtEstimateSlipTemplate.Name = "txtEstimateSlipTemplate";
            this.txtEstimateSlipTemplate.ReadOnly = true;
            this.txtEstimateSlipTemplate.Size = new System.Drawing.Size(454, 23);
            this.txtEstimateSlipTemplate.TabIndex = 1;
            this.txtEstimateSlipTemplate.Text = "CReports\\Misc Slips Formats\\RestobarEstimate.rpt";
            this.txtEstimateSlipTemplate.TextChanged += new System.EventHandler(this.SettingChanged);
            //
            // label165
            //
            this.label165.AutoSize = true;
            this.label165.Location = new System.Drawing.Point(6, 24);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(47, 13);
            this.label165.TabIndex = 0;
            this.label165.Text = "Estimate";
            //
            // cmdEstimateSlipTemplate
            //
            this.cmdEstimateSlipTemplate.Location = new System.Drawing.Point(568, 19);
            this.cmdEstimateSlipTemplate.Name = "cmdEstimateSlipTemplate";
            this.cmdEstimateSlipTemplate.Size = new System.Drawing.Size(31, 23);
            this.cmdEstimateSlipTemplate.TabIndex = 2;
            this.cmdEstimateSlipTemplate.Text = "...";
            this.cmdEstimateSlipTemplate.UseVisualStyleBackColor = true;
            this.cmdEstimateSlipTemplate.Click += new System.EventHandler(this.cmdEstimateSlipTemplate_Click);
            //
            // numudEstimatePrintCopy
            //
            this.numudEstimatePrintCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numudEstimatePrintCopy.Location = new System.Drawing.Point(104, 51);
            this.numudEstimatePrintCopy.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numudEstimatePrintCopy.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numudEstimatePrintCopy.Name = "numudEstimatePrintCopy";
            this.numudEstimatePrintCopy.Size = new System.Drawing.Size(49, 22);
            this.numudEstimatePrintCopy.TabIndex = 4;
            this.numudEstimatePrintCopy.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numudEstimatePrintCopy.ValueChanged += new System.EventHandler(this.SettingChanged);
            //
            // label162
            //
            this.label162.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label162.AutoSize = true;
            this.label162.Location = new System.Drawing.Point(6, 55);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(67, 13);
            this.label162.TabIndex = 3;
            this.label162.Text = "Copy to Print";
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.cmbRestobarDefaultTermSign);
            this.groupBox2.Controls.Add(this.cmbDefaultServicePlace);
            this.groupBox2.Controls.Add(this.label168);
            this.groupBox2.Controls.Add(this.label54);
            this.groupBox2.Controls.Add(this.label56);
            this.groupBox2.Controls.Add(this.cmbDefaultRestobarTermLedger);
            this.groupBox2.Controls.Add(this.label42);
            this.groupBox2.Controls.Add(this.cmbDefaultRestobarParty);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(6, 55);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(614, 115);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Defaults";
            //
            // cmbRestobarDefaultTermSign
            //
            this.cmbRestobarDefaultTermSign.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRestobarDefaultTermSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRestobarDefaultTermSign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbRestobarDefaultTermSign.FormattingEnabled = true;
            this.cmbRestobarDefaultTermSign.Items.AddRange(new object[] { "+ Cr", "- Dr" });
            this.cmbRestobarDefaultTermSign.Location = new System.Drawing.Point(500, 83);
            this.cmbRestobarDefaultTermSign.Name = "cmbRestobarDefaultTermSign";
            this.cmbRestobarDefaultTermSign.Size = new System.Drawing.Size(99, 22);
            this.cmbRestobarDefaultTermSign.TabIndex = 7;
            this.cmbRestobarDefaultTermSign.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // cmbDefaultServicePlace
            //
            this.cmbDefaultServicePlace.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultServicePlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultServicePlace.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultServicePlace.FormattingEnabled = true;
            this.cmbDefaultServicePlace.Location = new System.Drawing.Point(104, 19);
            this.cmbDefaultServicePlace.Name = "cmbDefaultServicePlace";
            this.cmbDefaultServicePlace.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultServicePlace.TabIndex = 1;
            this.cmbDefaultServicePlace.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label168
            //
            this.label168.AutoSize = true;
            this.label168.Location = new System.Drawing.Point(466, 88);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(28, 13);
            this.label168.TabIndex = 6;
            this.label168.Text = "Sign";
            //
            // label54
            //
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(6, 55);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(67, 13);
            this.label54.TabIndex = 2;
            this.label54.Text = "Party Ledger";
            //
            // label56
            //
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(6, 23);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(73, 13);
            this.label56.TabIndex = 0;
            this.label56.Text = "Service Place";
            //
            // cmbDefaultRestobarTermLedger
            //
            this.cmbDefaultRestobarTermLedger.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultRestobarTermLedger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultRestobarTermLedger.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultRestobarTermLedger.FormattingEnabled = true;
            this.cmbDefaultRestobarTermLedger.Location = new System.Drawing.Point(104, 83);
            this.cmbDefaultRestobarTermLedger.Name = "cmbDefaultRestobarTermLedger";
            this.cmbDefaultRestobarTermLedger.Size = new System.Drawing.Size(356, 22);
            this.cmbDefaultRestobarTermLedger.TabIndex = 5;
            this.cmbDefaultRestobarTermLedger.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label42
            //
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(6, 87);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(67, 13);
            this.label42.TabIndex = 4;
            this.label42.Text = "Term Ledger";
            //
            // cmbDefaultRestobarParty
            //
            this.cmbDefaultRestobarParty.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultRestobarParty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultRestobarParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultRestobarParty.FormattingEnabled = true;
            this.cmbDefaultRestobarParty.Location = new System.Drawing.Point(104, 51);
            this.cmbDefaultRestobarParty.Name = "cmbDefaultRestobarParty";
            this.cmbDefaultRestobarParty.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultRestobarParty.TabIndex = 3;
            this.cmbDefaultRestobarParty.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkModeBar);
            this.groupBox1.Controls.Add(this.chkModeRestaurant);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(614, 49);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mode";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Restobar Mode";
            //
            // chkModeBar
            //
            this.chkModeBar.AutoSize = true;
            this.chkModeBar.Location = new System.Drawing.Point(189, 19);
            this.chkModeBar.Name = "chkModeBar";
            this.chkModeBar.Size = new System.Drawing.Size(42, 17);
            this.chkModeBar.TabIndex = 2;
            this.chkModeBar.Text = "Bar";
            this.chkModeBar.UseVisualStyleBackColor = true;
            this.chkModeBar.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkModeRestaurant
            //
            this.chkModeRestaurant.AutoSize = true;
            this.chkModeRestaurant.Checked = true;
            this.chkModeRestaurant.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkModeRestaurant.ForeColor = SystemColors.ControlText;
            this.chkModeRestaurant.Location = new System.Drawing.Point(104, 19);
            this.chkModeRestaurant.Name = "chkModeRestaurant";
            this.chkModeRestaurant.Size = new System.Drawing.Size(78, 17);
            this.chkModeRestaurant.TabIndex = 1;
            this.chkModeRestaurant.Text = "Restaurant";
            this.chkModeRestaurant.UseVisualStyleBackColor = true;
            this.chkModeRestaurant.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // tpRestaurant
            //
            this.tpRestaurant.BackColor = Color.White;
            this.tpRestaurant.Controls.Add(this.groupBox5);
            this.tpRestaurant.Controls.Add(this.groupBox6);
            this.tpRestaurant.Location = new System.Drawing.Point(4, 22);
            this.tpRestaurant.Name = "tpRestaurant";
            this.tpRestaurant.Padding = new Padding(6);
            this.tpRestaurant.Size = new System.Drawing.Size(626, 441);
            this.tpRestaurant.TabIndex = 11;
            this.tpRestaurant.Text = "Restaurant";
            //
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.gbKOTDraftPrint);
            this.groupBox5.Controls.Add(this.gbKOTWinPrint);
            this.groupBox5.Controls.Add(this.numudKOTPrintCopy);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.cmbKOTPrintMode);
            this.groupBox5.Controls.Add(this.label67);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox5.Location = new System.Drawing.Point(6, 198);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(614, 253);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Print";
            //
            // gbKOTDraftPrint
            //
            this.gbKOTDraftPrint.Controls.Add(this.txtKOTDraftPrintBatchFile);
            this.gbKOTDraftPrint.Controls.Add(this.label16);
            this.gbKOTDraftPrint.Controls.Add(this.txtKOTDraftTemplatePath);
            this.gbKOTDraftPrint.Controls.Add(this.cmdKOTBrowseBatchFile);
            this.gbKOTDraftPrint.Controls.Add(this.label79);
            this.gbKOTDraftPrint.Controls.Add(this.cmbKOTDraftBillDLLFormat);
            this.gbKOTDraftPrint.Location = new System.Drawing.Point(9, 112);
            this.gbKOTDraftPrint.Name = "gbKOTDraftPrint";
            this.gbKOTDraftPrint.Size = new System.Drawing.Size(640, 101);
            this.gbKOTDraftPrint.TabIndex = 3;
            this.gbKOTDraftPrint.TabStop = false;
            this.gbKOTDraftPrint.Text = "Draft / Dot Matrix Print";
            //
            // txtKOTDraftPrintBatchFile
            //
            this.txtKOTDraftPrintBatchFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtKOTDraftPrintBatchFile.BackColor = SystemColors.Window;
            this.txtKOTDraftPrintBatchFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtKOTDraftPrintBatchFile.Location = new System.Drawing.Point(95, 19);
            this.txtKOTDraftPrintBatchFile.Name = "txtKOTDraftPrintBatchFile";
            this.txtKOTDraftPrintBatchFile.ReadOnly = true;
            this.txtKOTDraftPrintBatchFile.Size = new System.Drawing.Size(504, 23);
            this.txtKOTDraftPrintBatchFile.TabIndex = 1;
            this.txtKOTDraftPrintBatchFile.Text = "Command\\KOTDFTPRINT.BAT";
            this.txtKOTDraftPrintBatchFile.TextChanged += new System.EventHandler(this.SettingChanged);
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(5, 23);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(52, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Print Cmd";
            //
            // txtKOTDraftTemplatePath
            //
            this.txtKOTDraftTemplatePath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtKOTDraftTemplatePath.BackColor = Color.White;
            this.txtKOTDraftTemplatePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtKOTDraftTemplatePath.ForeColor = Color.DimGray;
            this.txtKOTDraftTemplatePath.Location = new System.Drawing.Point(95, 75);
            this.txtKOTDraftTemplatePath.Name = "txtKOTDraftTemplatePath";
            this.txtKOTDraftTemplatePath.ReadOnly = true;
            this.txtKOTDraftTemplatePath.Size = new System.Drawing.Size(504, 13);
            this.txtKOTDraftTemplatePath.TabIndex = 5;
            this.txtKOTDraftTemplatePath.TabStop = false;
            this.txtKOTDraftTemplatePath.Text = "Bill Template Path...";
            //
            // cmdKOTBrowseBatchFile
            //
            this.cmdKOTBrowseBatchFile.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdKOTBrowseBatchFile.Location = new System.Drawing.Point(603, 18);
            this.cmdKOTBrowseBatchFile.Name = "cmdKOTBrowseBatchFile";
            this.cmdKOTBrowseBatchFile.Size = new System.Drawing.Size(31, 23);
            this.cmdKOTBrowseBatchFile.TabIndex = 2;
            this.cmdKOTBrowseBatchFile.Text = "...";
            this.cmdKOTBrowseBatchFile.UseVisualStyleBackColor = true;
            this.cmdKOTBrowseBatchFile.Click += new System.EventHandler(this.cmdKOTBrowseBatchFile_Click);
            //
            // label79
            //
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(5, 54);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(67, 13);
            this.label79.TabIndex = 3;
            this.label79.Text = "Bill Template";
            //
            // cmbKOTDraftBillDLLFormat
            //
            this.cmbKOTDraftBillDLLFormat.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbKOTDraftBillDLLFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbKOTDraftBillDLLFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKOTDraftBillDLLFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbKOTDraftBillDLLFormat.FormattingEnabled = true;
            this.cmbKOTDraftBillDLLFormat.Location = new System.Drawing.Point(95, 50);
            this.cmbKOTDraftBillDLLFormat.Name = "cmbKOTDraftBillDLLFormat";
            this.cmbKOTDraftBillDLLFormat.Size = new System.Drawing.Size(504, 22);
            this.cmbKOTDraftBillDLLFormat.TabIndex = 4;
            this.cmbKOTDraftBillDLLFormat.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // gbKOTWinPrint
            //
            this.gbKOTWinPrint.Controls.Add(this.txtKOTSlipTemplate);
            this.gbKOTWinPrint.Controls.Add(this.cmdKOTSlipTemplate);
            this.gbKOTWinPrint.Controls.Add(this.label2);
            this.gbKOTWinPrint.Location = new System.Drawing.Point(9, 47);
            this.gbKOTWinPrint.Name = "gbKOTWinPrint";
            this.gbKOTWinPrint.Size = new System.Drawing.Size(640, 55);
            this.gbKOTWinPrint.TabIndex = 2;
            this.gbKOTWinPrint.TabStop = false;
            this.gbKOTWinPrint.Text = "Graphic / Window Print";
            //
            // txtKOTSlipTemplate
            //
            this.txtKOTSlipTemplate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtKOTSlipTemplate.BackColor = SystemColors.Window;
            this.txtKOTSlipTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtKOTSlipTemplate.Location = new System.Drawing.Point(95, 19);
            this.txtKOTSlipTemplate.Name = "txtKOTSlipTemplate";
            this.txtKOTSlipTemplate.ReadOnly = true;
            this.txtKOTSlipTemplate.Size = new System.Drawing.Size(504, 23);
            this.txtKOTSlipTemplate.TabIndex = 1;
            this.txtKOTSlipTemplate.Text = "CReports\\Misc Slips Formats\\KOTSlip.rpt";
            this.txtKOTSlipTemplate.TextChanged += new System.EventHandler(this.SettingChanged);
            //
            // cmdKOTSlipTemplate
            //
            this.cmdKOTSlipTemplate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdKOTSlipTemplate.Location = new System.Drawing.Point(603, 19);
            this.cmdKOTSlipTemplate.Name = "cmdKOTSlipTemplate";
            this.cmdKOTSlipTemplate.Size = new System.Drawing.Size(31, 23);
            this.cmdKOTSlipTemplate.TabIndex = 2;
            this.cmdKOTSlipTemplate.Text = "...";
            this.cmdKOTSlipTemplate.UseVisualStyleBackColor = true;
            this.cmdKOTSlipTemplate.Click += new System.EventHandler(this.cmdKOTSlipTemplate_Click);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "KOT Slip";
            //
            // numudKOTPrintCopy
            //
            this.numudKOTPrintCopy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.numudKOTPrintCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numudKOTPrintCopy.Location = new System.Drawing.Point(112, 220);
            this.numudKOTPrintCopy.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numudKOTPrintCopy.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numudKOTPrintCopy.Name = "numudKOTPrintCopy";
            this.numudKOTPrintCopy.Size = new System.Drawing.Size(49, 22);
            this.numudKOTPrintCopy.TabIndex = 5;
            this.numudKOTPrintCopy.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numudKOTPrintCopy.ValueChanged += new System.EventHandler(this.SettingChanged);
            //
            // label3
            //
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 224);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Copy to Print";
            //
            // cmbKOTPrintMode
            //
            this.cmbKOTPrintMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbKOTPrintMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKOTPrintMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbKOTPrintMode.FormattingEnabled = true;
            this.cmbKOTPrintMode.Items.AddRange(new object[] { "Graphic / Window", "Draft / Dot Matrix" });
            this.cmbKOTPrintMode.Location = new System.Drawing.Point(104, 19);
            this.cmbKOTPrintMode.Name = "cmbKOTPrintMode";
            this.cmbKOTPrintMode.Size = new System.Drawing.Size(168, 22);
            this.cmbKOTPrintMode.TabIndex = 1;
            this.cmbKOTPrintMode.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            this.cmbKOTPrintMode.SelectionChangeCommitted += new System.EventHandler(this.cmbKOTPrintMode_SelectionChangeCommitted);
            //
            // label67
            //
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(6, 24);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(72, 13);
            this.label67.TabIndex = 0;
            this.label67.Text = "Printing &Mode";
            //
            // groupBox6
            //
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.cmbDefaultGiftCardLedgerRestaurant);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.cmbDefaultBankLedgerRestaurant);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.cmbDefaultLocationRestaurant);
            this.groupBox6.Controls.Add(this.cmbDefaultSaleLedgerRestaurant);
            this.groupBox6.Controls.Add(this.cmbDefaultCashLedgerRestaurant);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox6.Location = new System.Drawing.Point(6, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(614, 192);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Defaults";
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 116);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(84, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "Gift Card Ledger";
            //
            // cmbDefaultGiftCardLedgerRestaurant
            //
            this.cmbDefaultGiftCardLedgerRestaurant.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultGiftCardLedgerRestaurant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultGiftCardLedgerRestaurant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultGiftCardLedgerRestaurant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultGiftCardLedgerRestaurant.FormattingEnabled = true;
            this.cmbDefaultGiftCardLedgerRestaurant.Location = new System.Drawing.Point(104, 112);
            this.cmbDefaultGiftCardLedgerRestaurant.Name = "cmbDefaultGiftCardLedgerRestaurant";
            this.cmbDefaultGiftCardLedgerRestaurant.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultGiftCardLedgerRestaurant.TabIndex = 7;
            this.cmbDefaultGiftCardLedgerRestaurant.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 85);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(93, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "Bank Card Ledger";
            //
            // cmbDefaultBankLedgerRestaurant
            //
            this.cmbDefaultBankLedgerRestaurant.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultBankLedgerRestaurant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultBankLedgerRestaurant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultBankLedgerRestaurant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultBankLedgerRestaurant.FormattingEnabled = true;
            this.cmbDefaultBankLedgerRestaurant.Location = new System.Drawing.Point(104, 81);
            this.cmbDefaultBankLedgerRestaurant.Name = "cmbDefaultBankLedgerRestaurant";
            this.cmbDefaultBankLedgerRestaurant.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultBankLedgerRestaurant.TabIndex = 5;
            this.cmbDefaultBankLedgerRestaurant.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Cash Ledger";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Sales Ledger";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 162);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Location";
            //
            // cmbDefaultLocationRestaurant
            //
            this.cmbDefaultLocationRestaurant.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultLocationRestaurant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultLocationRestaurant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultLocationRestaurant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultLocationRestaurant.FormattingEnabled = true;
            this.cmbDefaultLocationRestaurant.Location = new System.Drawing.Point(104, 158);
            this.cmbDefaultLocationRestaurant.Name = "cmbDefaultLocationRestaurant";
            this.cmbDefaultLocationRestaurant.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultLocationRestaurant.TabIndex = 9;
            this.cmbDefaultLocationRestaurant.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // cmbDefaultSaleLedgerRestaurant
            //
            this.cmbDefaultSaleLedgerRestaurant.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultSaleLedgerRestaurant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultSaleLedgerRestaurant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultSaleLedgerRestaurant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultSaleLedgerRestaurant.FormattingEnabled = true;
            this.cmbDefaultSaleLedgerRestaurant.Location = new System.Drawing.Point(104, 19);
            this.cmbDefaultSaleLedgerRestaurant.Name = "cmbDefaultSaleLedgerRestaurant";
            this.cmbDefaultSaleLedgerRestaurant.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultSaleLedgerRestaurant.TabIndex = 1;
            this.cmbDefaultSaleLedgerRestaurant.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // cmbDefaultCashLedgerRestaurant
            //
            this.cmbDefaultCashLedgerRestaurant.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultCashLedgerRestaurant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultCashLedgerRestaurant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultCashLedgerRestaurant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultCashLedgerRestaurant.FormattingEnabled = true;
            this.cmbDefaultCashLedgerRestaurant.Location = new System.Drawing.Point(104, 50);
            this.cmbDefaultCashLedgerRestaurant.Name = "cmbDefaultCashLedgerRestaurant";
            this.cmbDefaultCashLedgerRestaurant.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultCashLedgerRestaurant.TabIndex = 3;
            this.cmbDefaultCashLedgerRestaurant.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // tpBar
            //
            this.tpBar.BackColor = Color.White;
            this.tpBar.Controls.Add(this.groupBox8);
            this.tpBar.Controls.Add(this.label20);
            this.tpBar.Controls.Add(this.groupBox10);
            this.tpBar.Location = new System.Drawing.Point(4, 22);
            this.tpBar.Name = "tpBar";
            this.tpBar.Padding = new Padding(6);
            this.tpBar.Size = new System.Drawing.Size(626, 441);
            this.tpBar.TabIndex = 12;
            this.tpBar.Text = "Bar";
            //
            // groupBox8
            //
            this.groupBox8.Controls.Add(this.gbBOTDraftPrint);
            this.groupBox8.Controls.Add(this.label4);
            this.groupBox8.Controls.Add(this.label8);
            this.groupBox8.Controls.Add(this.numudBOTPrintCopy);
            this.groupBox8.Controls.Add(this.gbBOTWinPrint);
            this.groupBox8.Controls.Add(this.cmbBOTPrintMode);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox8.Location = new System.Drawing.Point(6, 198);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(614, 253);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Print";
            //
            // gbBOTDraftPrint
            //
            this.gbBOTDraftPrint.Controls.Add(this.txtBOTDraftPrintBatchFile);
            this.gbBOTDraftPrint.Controls.Add(this.label17);
            this.gbBOTDraftPrint.Controls.Add(this.txtBOTDraftTemplatePath);
            this.gbBOTDraftPrint.Controls.Add(this.cmdBOTBrowseBatchFile);
            this.gbBOTDraftPrint.Controls.Add(this.label18);
            this.gbBOTDraftPrint.Controls.Add(this.cmbBOTDraftBillDLLFormat);
            this.gbBOTDraftPrint.Location = new System.Drawing.Point(9, 112);
            this.gbBOTDraftPrint.Name = "gbBOTDraftPrint";
            this.gbBOTDraftPrint.Size = new System.Drawing.Size(640, 101);
            this.gbBOTDraftPrint.TabIndex = 3;
            this.gbBOTDraftPrint.TabStop = false;
            this.gbBOTDraftPrint.Text = "Draft / Dot Matrix Print";
            //
            // txtBOTDraftPrintBatchFile
            //
            this.txtBOTDraftPrintBatchFile.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtBOTDraftPrintBatchFile.BackColor = SystemColors.Window;
            this.txtBOTDraftPrintBatchFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtBOTDraftPrintBatchFile.Location = new System.Drawing.Point(95, 19);
            this.txtBOTDraftPrintBatchFile.Name = "txtBOTDraftPrintBatchFile";
            this.txtBOTDraftPrintBatchFile.ReadOnly = true;
            this.txtBOTDraftPrintBatchFile.Size = new System.Drawing.Size(504, 23);
            this.txtBOTDraftPrintBatchFile.TabIndex = 1;
            this.txtBOTDraftPrintBatchFile.Text = "Command\\BOTDFTPRINT.BAT";
            this.txtBOTDraftPrintBatchFile.TextChanged += new System.EventHandler(this.SettingChanged);
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(5, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Print Cmd";
            //
            // txtBOTDraftTemplatePath
            //
            this.txtBOTDraftTemplatePath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtBOTDraftTemplatePath.BackColor = Color.White;
            this.txtBOTDraftTemplatePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBOTDraftTemplatePath.ForeColor = Color.DimGray;
            this.txtBOTDraftTemplatePath.Location = new System.Drawing.Point(95, 75);
            this.txtBOTDraftTemplatePath.Name = "txtBOTDraftTemplatePath";
            this.txtBOTDraftTemplatePath.ReadOnly = true;
            this.txtBOTDraftTemplatePath.Size = new System.Drawing.Size(504, 13);
            this.txtBOTDraftTemplatePath.TabIndex = 5;
            this.txtBOTDraftTemplatePath.TabStop = false;
            this.txtBOTDraftTemplatePath.Text = "Bill Template Path...";
            //
            // cmdBOTBrowseBatchFile
            //
            this.cmdBOTBrowseBatchFile.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdBOTBrowseBatchFile.Location = new System.Drawing.Point(603, 18);
            this.cmdBOTBrowseBatchFile.Name = "cmdBOTBrowseBatchFile";
            this.cmdBOTBrowseBatchFile.Size = new System.Drawing.Size(31, 23);
            this.cmdBOTBrowseBatchFile.TabIndex = 2;
            this.cmdBOTBrowseBatchFile.Text = "...";
            this.cmdBOTBrowseBatchFile.UseVisualStyleBackColor = true;
            this.cmdBOTBrowseBatchFile.Click += new System.EventHandler(this.cmdBOTBrowseBatchFile_Click);
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(5, 54);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(67, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "Bill Template";
            //
            // cmbBOTDraftBillDLLFormat
            //
            this.cmbBOTDraftBillDLLFormat.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbBOTDraftBillDLLFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBOTDraftBillDLLFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBOTDraftBillDLLFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbBOTDraftBillDLLFormat.FormattingEnabled = true;
            this.cmbBOTDraftBillDLLFormat.Location = new System.Drawing.Point(95, 50);
            this.cmbBOTDraftBillDLLFormat.Name = "cmbBOTDraftBillDLLFormat";
            this.cmbBOTDraftBillDLLFormat.Size = new System.Drawing.Size(504, 22);
            this.cmbBOTDraftBillDLLFormat.TabIndex = 4;
            this.cmbBOTDraftBillDLLFormat.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Printing &Mode";
            //
            // label8
            //
            this.label8.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 224);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Copy to Print";
            //
            // numudBOTPrintCopy
            //
            this.numudBOTPrintCopy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.numudBOTPrintCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numudBOTPrintCopy.Location = new System.Drawing.Point(112, 220);
            this.numudBOTPrintCopy.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numudBOTPrintCopy.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numudBOTPrintCopy.Name = "numudBOTPrintCopy";
            this.numudBOTPrintCopy.Size = new System.Drawing.Size(49, 22);
            this.numudBOTPrintCopy.TabIndex = 5;
            this.numudBOTPrintCopy.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numudBOTPrintCopy.ValueChanged += new System.EventHandler(this.SettingChanged);
            //
            // gbBOTWinPrint
            //
            this.gbBOTWinPrint.Controls.Add(this.label19);
            this.gbBOTWinPrint.Controls.Add(this.txtBOTSlipTemplate);
            this.gbBOTWinPrint.Controls.Add(this.cmdBOTSlipTemplate);
            this.gbBOTWinPrint.Location = new System.Drawing.Point(9, 47);
            this.gbBOTWinPrint.Name = "gbBOTWinPrint";
            this.gbBOTWinPrint.Size = new System.Drawing.Size(640, 55);
            this.gbBOTWinPrint.TabIndex = 2;
            this.gbBOTWinPrint.TabStop = false;
            this.gbBOTWinPrint.Text = "Graphic / Window Print";
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 24);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(49, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "BOT Slip";
            //
            // txtBOTSlipTemplate
            //
            this.txtBOTSlipTemplate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtBOTSlipTemplate.BackColor = SystemColors.Window;
            this.txtBOTSlipTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtBOTSlipTemplate.Location = new System.Drawing.Point(95, 19);
            this.txtBOTSlipTemplate.Name = "txtBOTSlipTemplate";
            this.txtBOTSlipTemplate.ReadOnly = true;
            this.txtBOTSlipTemplate.Size = new System.Drawing.Size(504, 23);
            this.txtBOTSlipTemplate.TabIndex = 1;
            this.txtBOTSlipTemplate.Text = "CReports\\Misc Slips Formats\\BOTSlip.rpt";
            this.txtBOTSlipTemplate.TextChanged += new System.EventHandler(this.SettingChanged);
            //
            // cmdBOTSlipTemplate
            //
            this.cmdBOTSlipTemplate.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdBOTSlipTemplate.Location = new System.Drawing.Point(603, 19);
            this.cmdBOTSlipTemplate.Name = "cmdBOTSlipTemplate";
            this.cmdBOTSlipTemplate.Size = new System.Drawing.Size(31, 23);
            this.cmdBOTSlipTemplate.TabIndex = 2;
            this.cmdBOTSlipTemplate.Text = "...";
            this.cmdBOTSlipTemplate.UseVisualStyleBackColor = true;
            this.cmdBOTSlipTemplate.Click += new System.EventHandler(this.cmdBOTSlipTemplate_Click);
            //
            // cmbBOTPrintMode
            //
            this.cmbBOTPrintMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBOTPrintMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBOTPrintMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBOTPrintMode.FormattingEnabled = true;
            this.cmbBOTPrintMode.Items.AddRange(new object[] { "Graphic / Window", "Draft / Dot Matrix" });
            this.cmbBOTPrintMode.Location = new System.Drawing.Point(104, 19);
            this.cmbBOTPrintMode.Name = "cmbBOTPrintMode";
            this.cmbBOTPrintMode.Size = new System.Drawing.Size(168, 22);
            this.cmbBOTPrintMode.TabIndex = 1;
            this.cmbBOTPrintMode.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            this.cmbBOTPrintMode.SelectionChangeCommitted += new System.EventHandler(this.cmbBOTPrintMode_SelectionChangeCommitted);
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(12, 204);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(72, 13);
            this.label20.TabIndex = 15;
            this.label20.Text = "Printing &Mode";
            //
            // groupBox10
            //
            this.groupBox10.Controls.Add(this.label21);
            this.groupBox10.Controls.Add(this.label14);
            this.groupBox10.Controls.Add(this.cmbDefaultGiftCardLedgerBar);
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Controls.Add(this.cmbDefaultBankLedgerBar);
            this.groupBox10.Controls.Add(this.label9);
            this.groupBox10.Controls.Add(this.label10);
            this.groupBox10.Controls.Add(this.cmbDefaultLocationBar);
            this.groupBox10.Controls.Add(this.label11);
            this.groupBox10.Controls.Add(this.cmbDefaultCashLedgerBar);
            this.groupBox10.Controls.Add(this.cmbDefaultSaleLedgerBar);
            this.groupBox10.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox10.Location = new System.Drawing.Point(6, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(614, 192);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Defaults";
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 116);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(84, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "Gift Card Ledger";
            //
            // cmbDefaultGiftCardLedgerBar
            //
            this.cmbDefaultGiftCardLedgerBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultGiftCardLedgerBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultGiftCardLedgerBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultGiftCardLedgerBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultGiftCardLedgerBar.FormattingEnabled = true;
            this.cmbDefaultGiftCardLedgerBar.Location = new System.Drawing.Point(104, 112);
            this.cmbDefaultGiftCardLedgerBar.Name = "cmbDefaultGiftCardLedgerBar";
            this.cmbDefaultGiftCardLedgerBar.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultGiftCardLedgerBar.TabIndex = 7;
            this.cmbDefaultGiftCardLedgerBar.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(93, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "Bank Card Ledger";
            //
            // cmbDefaultBankLedgerBar
            //
            this.cmbDefaultBankLedgerBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultBankLedgerBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultBankLedgerBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultBankLedgerBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultBankLedgerBar.FormattingEnabled = true;
            this.cmbDefaultBankLedgerBar.Location = new System.Drawing.Point(104, 81);
            this.cmbDefaultBankLedgerBar.Name = "cmbDefaultBankLedgerBar";
            this.cmbDefaultBankLedgerBar.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultBankLedgerBar.TabIndex = 5;
            this.cmbDefaultBankLedgerBar.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(67, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Cash Ledger";
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Sales Ledger";
            //
            // cmbDefaultLocationBar
            //
            this.cmbDefaultLocationBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultLocationBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultLocationBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultLocationBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultLocationBar.FormattingEnabled = true;
            this.cmbDefaultLocationBar.Location = new System.Drawing.Point(104, 158);
            this.cmbDefaultLocationBar.Name = "cmbDefaultLocationBar";
            this.cmbDefaultLocationBar.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultLocationBar.TabIndex = 9;
            this.cmbDefaultLocationBar.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 162);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 13);
            this.label11.TabIndex = 8;
            this.label11.Text = "Location";
            //
            // cmbDefaultCashLedgerBar
            //
            this.cmbDefaultCashLedgerBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultCashLedgerBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultCashLedgerBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultCashLedgerBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultCashLedgerBar.FormattingEnabled = true;
            this.cmbDefaultCashLedgerBar.Location = new System.Drawing.Point(104, 50);
            this.cmbDefaultCashLedgerBar.Name = "cmbDefaultCashLedgerBar";
            this.cmbDefaultCashLedgerBar.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultCashLedgerBar.TabIndex = 3;
            this.cmbDefaultCashLedgerBar.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // cmbDefaultSaleLedgerBar
            //
            this.cmbDefaultSaleLedgerBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cmbDefaultSaleLedgerBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDefaultSaleLedgerBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefaultSaleLedgerBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbDefaultSaleLedgerBar.FormattingEnabled = true;
            this.cmbDefaultSaleLedgerBar.Location = new System.Drawing.Point(104, 19);
            this.cmbDefaultSaleLedgerBar.Name = "cmbDefaultSaleLedgerBar";
            this.cmbDefaultSaleLedgerBar.Size = new System.Drawing.Size(495, 22);
            this.cmbDefaultSaleLedgerBar.TabIndex = 1;
            this.cmbDefaultSaleLedgerBar.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            //
            // openTemplateFileDialog
            //
            this.openTemplateFileDialog.Filter = "Supported Template File|*.rpt|Crystal Report|*.rpt";
            this.openTemplateFileDialog.Title = "Select Template File";
            //
            // groupBox7
            //
            this.groupBox7.Controls.Add(this.checkBox1);
            this.groupBox7.Controls.Add(this.checkBox2);
            this.groupBox7.Controls.Add(this.checkBox3);
            this.groupBox7.Location = new System.Drawing.Point(307, 7);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(290, 91);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Purchase Return Document";
            //
            // checkBox1
            //
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(223, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Document Level Purchase Return Ledger";
            this.checkBox1.UseVisualStyleBackColor = true;
            //
            // checkBox2
            //
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(12, 65);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(218, 17);
            this.checkBox2.TabIndex = 2;
            this.checkBox2.Text = "Document Level Purchase Return Agent";
            this.checkBox2.UseVisualStyleBackColor = true;
            //
            // checkBox3
            //
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(12, 42);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(231, 17);
            this.checkBox3.TabIndex = 1;
            this.checkBox3.Text = "Document Level Purchase Return Location";
            this.checkBox3.UseVisualStyleBackColor = true;
            //
            // groupBox9
            //
            this.groupBox9.Controls.Add(this.checkBox4);
            this.groupBox9.Controls.Add(this.checkBox5);
            this.groupBox9.Controls.Add(this.checkBox6);
            this.groupBox9.Location = new System.Drawing.Point(6, 7);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(290, 91);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Purchase Document";
            //
            // checkBox4
            //
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(12, 19);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(188, 17);
            this.checkBox4.TabIndex = 0;
            this.checkBox4.Text = "Document Level Purchase Ledger";
            this.checkBox4.UseVisualStyleBackColor = true;
            //
            // checkBox5
            //
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(12, 65);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(135, 17);
            this.checkBox5.TabIndex = 2;
            this.checkBox5.Text = "Document Level Agent";
            this.checkBox5.UseVisualStyleBackColor = true;
            //
            // checkBox6
            //
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(12, 42);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(148, 17);
            this.checkBox6.TabIndex = 1;
            this.checkBox6.Text = "Document Level Location";
            this.checkBox6.UseVisualStyleBackColor = true;
            //
            // cmdCancel
            //
            this.cmdCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(547, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 26);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            //
            // cmdOK
            //
            this.cmdOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new System.Drawing.Point(466, 4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 26);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK [F10]";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            // panBottom
            //
            this.panBottom.BackColor = Color.Silver;
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 502);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(634, 34);
            this.panBottom.TabIndex = 1;
            //
            // openPrintCommandFileDialog
            //
            this.openPrintCommandFileDialog.Filter = "Batch File (*.bat)|*.bat|Executable (*.exe)|*.exe";
            this.openPrintCommandFileDialog.Title = "Select Command File";
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.ForeColor = SystemColors.ControlDark;
            this.label21.Location = new System.Drawing.Point(101, 137);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(248, 13);
            this.label21.TabIndex = 11;
            this.label21.Text = "Bank Ledger with the name containing word “Card”";
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.ForeColor = SystemColors.ControlDark;
            this.label22.Location = new System.Drawing.Point(101, 137);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(248, 13);
            this.label22.TabIndex = 11;
            this.label22.Text = "Bank Ledger with the name containing word “Card”";
            //
            // chkRestobarEnableTermInput
            //
            this.chkRestobarEnableTermInput.AutoSize = true;
            this.chkRestobarEnableTermInput.Location = new System.Drawing.Point(411, 91);
            this.chkRestobarEnableTermInput.Name = "chkRestobarEnableTermInput";
            this.chkRestobarEnableTermInput.Size = new System.Drawing.Size(113, 16);
            this.chkRestobarEnableTermInput.TabIndex = 14;
            this.chkRestobarEnableTermInput.Text = "Enable Term Input";
            this.chkRestobarEnableTermInput.UseVisualStyleBackColor = true;
            this.chkRestobarEnableTermInput.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // chkRestobarEnableCashDiscountInput
            //
            this.chkRestobarEnableCashDiscountInput.AutoSize = true;
            this.chkRestobarEnableCashDiscountInput.Location = new System.Drawing.Point(3, 113);
            this.chkRestobarEnableCashDiscountInput.Name = "chkRestobarEnableCashDiscountInput";
            this.chkRestobarEnableCashDiscountInput.Size = new System.Drawing.Size(158, 17);
            this.chkRestobarEnableCashDiscountInput.TabIndex = 15;
            this.chkRestobarEnableCashDiscountInput.Text = "Enable Cash Discount Input";
            this.chkRestobarEnableCashDiscountInput.UseVisualStyleBackColor = true;
            this.chkRestobarEnableCashDiscountInput.CheckedChanged += new System.EventHandler(this.SettingChanged);
            //
            // RestobarConfigurationDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(634, 536);
            this.Controls.Add(this.tabCtrl);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 540);
            this.Name = "RestobarConfigurationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Restobar Configuration Dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.tabCtrl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tlpRestobarOther.ResumeLayout(false);
            this.tlpRestobarOther.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudEstimatePrintCopy)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpRestaurant.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gbKOTDraftPrint.ResumeLayout(false);
            this.gbKOTDraftPrint.PerformLayout();
            this.gbKOTWinPrint.ResumeLayout(false);
            this.gbKOTWinPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudKOTPrintCopy)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tpBar.ResumeLayout(false);
            this.tpBar.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.gbBOTDraftPrint.ResumeLayout(false);
            this.gbBOTDraftPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudBOTPrintCopy)).EndInit();
            this.gbBOTWinPrint.ResumeLayout(false);
            this.gbBOTWinPrint.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion

        private System.Windows.Forms.TabControl tabCtrl;
        private System.Windows.Forms.OpenFileDialog openTemplateFileDialog;
        private System.Windows.Forms.GroupBox groupBox7;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox1;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox2;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox3;
        private System.Windows.Forms.GroupBox groupBox9;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox4;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox5;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox6;

        private System.Windows.Forms.TabPage tpGeneral;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultLocationBar;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultLocationRestaurant;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkModeBar;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkModeRestaurant;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultSaleLedgerBar;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultSaleLedgerRestaurant;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRestoLastBillType;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label55;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRestoLastBillCount;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultRestobarParty;
        private System.Windows.Forms.Label label56;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultServicePlace;
        private System.Windows.Forms.Label label64;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRestobarLedgerBalance;
        private WELMERIO.Controls.Extended.TextBoxExtended txtKOTSlipTemplate;
        private WELMERIO.Controls.Extended.ButtonExtended cmdKOTSlipTemplate;
        private System.Windows.Forms.NumericUpDown numudKOTPrintCopy;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableProductPopup;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableFinalSettlementTender;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableMasterRate;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarShowProductBalance;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableAudit;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableProductionFormula;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableBillingTender;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableMasterSaleDiscount;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarAllowZeroValues;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableRemarks;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableAdditionalPartyData;

        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultCashLedgerBar;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultCashLedgerRestaurant;
        private System.Windows.Forms.Label label54;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkToggleSearchBehavior;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarPromptSlipSelection;
        private System.Windows.Forms.Label label42;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultRestobarTermLedger;
        private System.Windows.Forms.NumericUpDown numudEstimatePrintCopy;
        private System.Windows.Forms.Label label162;
        private System.Windows.Forms.Label label165;
        private WELMERIO.Controls.Extended.TextBoxExtended txtEstimateSlipTemplate;
        private WELMERIO.Controls.Extended.ButtonExtended cmdEstimateSlipTemplate;
        private System.Windows.Forms.NumericUpDown numudBOTPrintCopy;
        private WELMERIO.Controls.Extended.TextBoxExtended txtBOTSlipTemplate;
        private System.Windows.Forms.Label label168;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRestobarDefaultTermSign;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpRestobarOther;
        private System.Windows.Forms.ToolTip toolTip;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarDeductStockOnOrder;
        private System.Windows.Forms.TabPage tpRestaurant;
        private System.Windows.Forms.TabPage tpBar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label8;
        private WELMERIO.Controls.Extended.ButtonExtended cmdBOTSlipTemplate;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarShowSettlementTab;
        private System.Windows.Forms.Label label13;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultGiftCardLedgerRestaurant;
        private System.Windows.Forms.Label label12;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultBankLedgerRestaurant;
        private System.Windows.Forms.Label label14;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultGiftCardLedgerBar;
        private System.Windows.Forms.Label label15;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbDefaultBankLedgerBar;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbKOTPrintMode;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.GroupBox gbKOTDraftPrint;
        private WELMERIO.Controls.Extended.TextBoxExtended txtKOTDraftPrintBatchFile;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtKOTDraftTemplatePath;
        private WELMERIO.Controls.Extended.ButtonExtended cmdKOTBrowseBatchFile;
        private System.Windows.Forms.Label label79;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbKOTDraftBillDLLFormat;
        private System.Windows.Forms.GroupBox gbKOTWinPrint;
        private System.Windows.Forms.GroupBox gbBOTDraftPrint;
        private WELMERIO.Controls.Extended.TextBoxExtended txtBOTDraftPrintBatchFile;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtBOTDraftTemplatePath;
        private WELMERIO.Controls.Extended.ButtonExtended cmdBOTBrowseBatchFile;
        private System.Windows.Forms.Label label18;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbBOTDraftBillDLLFormat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox gbBOTWinPrint;
        private System.Windows.Forms.Label label19;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbBOTPrintMode;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.OpenFileDialog openPrintCommandFileDialog;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableCashDiscountInput;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkRestobarEnableTermInput;
    }
}
