using WELMERIO.Controls.Custom;

namespace WELMERIO.Module.Restobar
{
    partial class RestobarTransaction
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestobarTransaction));
            // 
            // tlpTermHeader
            // 
            this.tlpTermHeader.Location = new System.Drawing.Point(2, 328);
            this.tlpTermHeader.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tlpTermHeader.Name = "tlpTermHeader";
            this.tlpTermHeader.RowCount = 1;
            this.tlpTermHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTermHeader.Size = new System.Drawing.Size(639, 14);
            this.tlpTermHeader.TabIndex = 5;
            // 
            // lblTermsSectionHeader
            // 
            this.lblTermsSectionHeader.AutoSize = true;
            this.lblTermsSectionHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblTermsSectionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTermsSectionHeader.Location = new System.Drawing.Point(2, 0);
            this.lblTermsSectionHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTermsSectionHeader.Name = "lblTermsSectionHeader";
            this.lblTermsSectionHeader.Size = new System.Drawing.Size(36, 14);
            this.lblTermsSectionHeader.TabIndex = 0;
            this.lblTermsSectionHeader.Text = "T&erms";
            this.lblTermsSectionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblKBOTListCaption
            // 
            this.lblKBOTListCaption.AutoSize = true;
            this.lblKBOTListCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblKBOTListCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKBOTListCaption.ForeColor = System.Drawing.Color.DimGray;
            this.lblKBOTListCaption.Location = new System.Drawing.Point(54, 0);
            this.lblKBOTListCaption.Margin = new System.Windows.Forms.Padding(14, 0, 2, 0);
            this.lblKBOTListCaption.Name = "lblKBOTListCaption";
            this.lblKBOTListCaption.Size = new System.Drawing.Size(55, 14);
            this.lblKBOTListCaption.TabIndex = 1;
            this.lblKBOTListCaption.Tag = "0";
            this.lblKBOTListCaption.Text = "KBOT List";
            // 
            // lblKBOTList
            // 
            this.lblKBOTList.AutoSize = true;
            this.lblKBOTList.BackColor = System.Drawing.Color.Transparent;
            this.lblKBOTList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKBOTList.ForeColor = System.Drawing.Color.DimGray;
            this.lblKBOTList.Location = new System.Drawing.Point(113, 0);
            this.lblKBOTList.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblKBOTList.Name = "lblKBOTList";
            this.lblKBOTList.Size = new System.Drawing.Size(524, 14);
            this.lblKBOTList.TabIndex = 0;
            this.lblKBOTList.Tag = "0";
            this.lblKBOTList.Text = "-";
            // 
            // gtlpBillGenFooter
            // 
            this.gtlpBillGenFooter.ColumnCount = 6;
            this.gtlpBillGenFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpBillGenFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpBillGenFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpBillGenFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpBillGenFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpBillGenFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpBillGenFooter.Controls.Add(this.cmdCancelBillEntry, 5, 0);
            this.gtlpBillGenFooter.Controls.Add(this.rcmbTDLedger, 2, 0);
            this.gtlpBillGenFooter.Controls.Add(this.cmdSaveBillGen, 3, 0);
            this.gtlpBillGenFooter.Controls.Add(this.cmdSavePrintBillGen, 4, 0);
            this.gtlpBillGenFooter.Controls.Add(this.lblTaxNatureIndicatorBillGenerate, 1, 0);
            this.gtlpBillGenFooter.Controls.Add(this.chkWarnBillGenerate, 0, 0);
            this.gtlpBillGenFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpBillGenFooter.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gtlpBillGenFooter.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gtlpBillGenFooter.Image = null;
            this.gtlpBillGenFooter.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpBillGenFooter.Location = new System.Drawing.Point(2, 516);
            this.gtlpBillGenFooter.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gtlpBillGenFooter.MaximumSize = new System.Drawing.Size(0, 42);
            this.gtlpBillGenFooter.Name = "gtlpBillGenFooter";
            this.gtlpBillGenFooter.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gtlpBillGenFooter.RowCount = 1;
            this.gtlpBillGenFooter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpBillGenFooter.ShadowOffSet = 3;
            this.gtlpBillGenFooter.Size = new System.Drawing.Size(639, 42);
            this.gtlpBillGenFooter.TabIndex = 9;
            // 
            // cmdCancelBillEntry
            // 
            this.cmdCancelBillEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancelBillEntry.Location = new System.Drawing.Point(562, 3);
            this.cmdCancelBillEntry.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdCancelBillEntry.Name = "cmdCancelBillEntry";
            this.cmdCancelBillEntry.Size = new System.Drawing.Size(67, 30);
            this.cmdCancelBillEntry.TabIndex = 3;
            this.cmdCancelBillEntry.Text = "Cancel";
            this.cmdCancelBillEntry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancelBillEntry.Click += new System.EventHandler(this.cmdCancelBillEntry_Click);
            // 
            // rcmbTDLedger
            // 
            this.rcmbTDLedger.AutoLayoutPersistChange = true;
            this.rcmbTDLedger.AutoSearchEnabled = true;
            this.rcmbTDLedger.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbTDLedger.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbTDLedger.DefaultInvisibleColumns")));
            this.rcmbTDLedger.DetailButtonText = "New Ledger [F10]";
            this.rcmbTDLedger.InsertButtonText = "New Party [F11]";
            this.rcmbTDLedger.Location = new System.Drawing.Point(132, 6);
            this.rcmbTDLedger.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.rcmbTDLedger.Name = "rcmbTDLedger";
            this.rcmbTDLedger.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbTDLedger.ShowDetailsButton = false;
            this.rcmbTDLedger.ShowInsertButton = false;
            this.rcmbTDLedger.Size = new System.Drawing.Size(202, 20);
            this.rcmbTDLedger.TabIndex = 7;
            this.rcmbTDLedger.TagObject = null;
            this.rcmbTDLedger.TotalFieldsVisible = 1;
            this.rcmbTDLedger.Visible = false;
            this.rcmbTDLedger.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbTDLedger_RComboBoxOptionsButtonClick);
            this.rcmbTDLedger.RComboBoxListSelected += new System.EventHandler(this.rcmbTDLedger_RComboBoxListSelected);
            this.rcmbTDLedger.RComboBoxListClosedUnselected += new System.EventHandler(this.rcmbTDLedger_RComboBoxListClosedUnselected);
            // 
            // cmdSaveBillGen
            // 
            this.cmdSaveBillGen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSaveBillGen.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Save;
            this.cmdSaveBillGen.Location = new System.Drawing.Point(374, 3);
            this.cmdSaveBillGen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdSaveBillGen.Name = "cmdSaveBillGen";
            this.cmdSaveBillGen.Size = new System.Drawing.Size(90, 30);
            this.cmdSaveBillGen.TabIndex = 1;
            this.cmdSaveBillGen.Text = "&Save [F10]";
            this.cmdSaveBillGen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSaveBillGen.Click += new System.EventHandler(this.cmdSaveBillGen_Click);
            // 
            // cmdSavePrintBillGen
            // 
            this.cmdSavePrintBillGen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSavePrintBillGen.Image = global::WELMERIO.Module.Restobar.Properties.Resources.SavePrint;
            this.cmdSavePrintBillGen.Location = new System.Drawing.Point(468, 3);
            this.cmdSavePrintBillGen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdSavePrintBillGen.Name = "cmdSavePrintBillGen";
            this.cmdSavePrintBillGen.Size = new System.Drawing.Size(90, 30);
            this.cmdSavePrintBillGen.TabIndex = 2;
            this.cmdSavePrintBillGen.Text = "&Print [F11]";
            this.cmdSavePrintBillGen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSavePrintBillGen.Click += new System.EventHandler(this.cmdSavePrintBillGen_Click);
            // 
            // lblTaxNatureIndicatorBillGenerate
            // 
            this.lblTaxNatureIndicatorBillGenerate.AutoSize = true;
            this.lblTaxNatureIndicatorBillGenerate.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxNatureIndicatorBillGenerate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxNatureIndicatorBillGenerate.ForeColor = System.Drawing.Color.Teal;
            this.lblTaxNatureIndicatorBillGenerate.Location = new System.Drawing.Point(55, 3);
            this.lblTaxNatureIndicatorBillGenerate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTaxNatureIndicatorBillGenerate.Name = "lblTaxNatureIndicatorBillGenerate";
            this.lblTaxNatureIndicatorBillGenerate.Size = new System.Drawing.Size(73, 30);
            this.lblTaxNatureIndicatorBillGenerate.TabIndex = 3;
            this.lblTaxNatureIndicatorBillGenerate.Text = "Tax Exclusive";
            this.lblTaxNatureIndicatorBillGenerate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.lblTaxNatureIndicatorBillGenerate, "Tax Inclusive or Exclusive Indicator");
            // 
            // chkWarnBillGenerate
            // 
            this.chkWarnBillGenerate.AutoSize = true;
            this.chkWarnBillGenerate.BackColor = System.Drawing.Color.Transparent;
            this.chkWarnBillGenerate.Checked = true;
            this.chkWarnBillGenerate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWarnBillGenerate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkWarnBillGenerate.Location = new System.Drawing.Point(4, 3);
            this.chkWarnBillGenerate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.chkWarnBillGenerate.Name = "chkWarnBillGenerate";
            this.chkWarnBillGenerate.Size = new System.Drawing.Size(47, 30);
            this.chkWarnBillGenerate.TabIndex = 0;
            this.chkWarnBillGenerate.Text = "&Alert";
            this.chkWarnBillGenerate.UseVisualStyleBackColor = false;
            this.chkWarnBillGenerate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BillGenerateTabControlMoveFocusNext);
            // 
            // tbpSettlement
            // 
            this.tbpSettlement.BackColor = System.Drawing.SystemColors.Control;
            this.tbpSettlement.Controls.Add(this.tlpBillSettlement);
            this.tbpSettlement.Location = new System.Drawing.Point(4, 22);
            this.tbpSettlement.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tbpSettlement.Name = "tbpSettlement";
            this.tbpSettlement.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tbpSettlement.Size = new System.Drawing.Size(647, 568);
            this.tbpSettlement.TabIndex = 2;
            this.tbpSettlement.Text = "    Settlement   [F8]";
            // 
            // tlpBillSettlement
            // 
            this.tlpBillSettlement.ColumnCount = 1;
            this.tlpBillSettlement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBillSettlement.Controls.Add(this.gradientTLP5, 0, 5);
            this.tlpBillSettlement.Controls.Add(this.gradientTLP4, 0, 2);
            this.tlpBillSettlement.Controls.Add(this.gradientTLP2, 0, 0);
            this.tlpBillSettlement.Controls.Add(this.gradientTLP3, 0, 1);
            this.tlpBillSettlement.Controls.Add(this.gradientTLP6, 0, 3);
            this.tlpBillSettlement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBillSettlement.Location = new System.Drawing.Point(2, 3);
            this.tlpBillSettlement.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tlpBillSettlement.Name = "tlpBillSettlement";
            this.tlpBillSettlement.RowCount = 6;
            this.tlpBillSettlement.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillSettlement.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillSettlement.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillSettlement.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillSettlement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBillSettlement.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillSettlement.Size = new System.Drawing.Size(643, 562);
            this.tlpBillSettlement.TabIndex = 0;
            // 
            // gradientTLP5
            // 
            this.gradientTLP5.ColumnCount = 4;
            this.gradientTLP5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTLP5.Controls.Add(this.cmdCancelSettlement, 3, 0);
            this.gradientTLP5.Controls.Add(this.cmdSaveSettlement, 2, 0);
            this.gradientTLP5.Controls.Add(this.chkAlertSettlement, 0, 0);
            this.gradientTLP5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTLP5.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gradientTLP5.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gradientTLP5.Image = null;
            this.gradientTLP5.ImageLocation = new System.Drawing.Point(4, 4);
            this.gradientTLP5.Location = new System.Drawing.Point(2, 517);
            this.gradientTLP5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gradientTLP5.MaximumSize = new System.Drawing.Size(0, 42);
            this.gradientTLP5.Name = "gradientTLP5";
            this.gradientTLP5.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gradientTLP5.RowCount = 1;
            this.gradientTLP5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP5.ShadowOffSet = 3;
            this.gradientTLP5.Size = new System.Drawing.Size(639, 42);
            this.gradientTLP5.TabIndex = 4;
            // 
            // cmdCancelSettlement
            // 
            this.cmdCancelSettlement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancelSettlement.Location = new System.Drawing.Point(562, 3);
            this.cmdCancelSettlement.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdCancelSettlement.Name = "cmdCancelSettlement";
            this.cmdCancelSettlement.Size = new System.Drawing.Size(67, 30);
            this.cmdCancelSettlement.TabIndex = 3;
            this.cmdCancelSettlement.Text = "Cancel";
            this.cmdCancelSettlement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancelSettlement.Click += new System.EventHandler(this.cmdCancelSettlement_Click);
            // 
            // cmdSaveSettlement
            // 
            this.cmdSaveSettlement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSaveSettlement.Image = global::WELMERIO.Module.Restobar.Properties.Resources.Save;
            this.cmdSaveSettlement.Location = new System.Drawing.Point(468, 3);
            this.cmdSaveSettlement.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdSaveSettlement.Name = "cmdSaveSettlement";
            this.cmdSaveSettlement.Size = new System.Drawing.Size(90, 30);
            this.cmdSaveSettlement.TabIndex = 1;
            this.cmdSaveSettlement.Text = "&Save [F10]";
            this.cmdSaveSettlement.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSaveSettlement.Click += new System.EventHandler(this.cmdSaveSettlement_Click);
            // 
            // chkAlertSettlement
            // 
            this.chkAlertSettlement.AutoSize = true;
            this.chkAlertSettlement.BackColor = System.Drawing.Color.Transparent;
            this.chkAlertSettlement.Checked = true;
            this.chkAlertSettlement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlertSettlement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkAlertSettlement.Location = new System.Drawing.Point(4, 3);
            this.chkAlertSettlement.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.chkAlertSettlement.Name = "chkAlertSettlement";
            this.chkAlertSettlement.Size = new System.Drawing.Size(47, 30);
            this.chkAlertSettlement.TabIndex = 0;
            this.chkAlertSettlement.Text = "&Alert";
            this.chkAlertSettlement.UseVisualStyleBackColor = false;
            // 
            // gradientTLP4
            // 
            this.gradientTLP4.ColumnCount = 4;
            this.gradientTLP4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.gradientTLP4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTLP4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gradientTLP4.Controls.Add(this.rcmbSMLedgerOnAc, 2, 3);
            this.gradientTLP4.Controls.Add(this.txtSMDescCash, 3, 0);
            this.gradientTLP4.Controls.Add(this.txtSMDescBank, 3, 1);
            this.gradientTLP4.Controls.Add(this.txtSMDescGiftCard, 3, 2);
            this.gradientTLP4.Controls.Add(this.txtSMDescOnAc, 3, 3);
            this.gradientTLP4.Controls.Add(this.numSMAmountBank, 1, 1);
            this.gradientTLP4.Controls.Add(this.numSMAmountGiftCard, 1, 2);
            this.gradientTLP4.Controls.Add(this.numSMAmountOnAc, 1, 3);
            this.gradientTLP4.Controls.Add(this.numSMAmountCash, 1, 0);
            this.gradientTLP4.Controls.Add(this.lblSMLabelCash, 0, 0);
            this.gradientTLP4.Controls.Add(this.lblSMLabelBankCard, 0, 1);
            this.gradientTLP4.Controls.Add(this.lblSMLabelGiftCard, 0, 2);
            this.gradientTLP4.Controls.Add(this.lblSMLabelOnAc, 0, 3);
            this.gradientTLP4.Controls.Add(this.lblSMCashLedger, 2, 0);
            this.gradientTLP4.Controls.Add(this.lblSMBankLedger, 2, 1);
            this.gradientTLP4.Controls.Add(this.lblSMGiftCardLedger, 2, 2);
            this.gradientTLP4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTLP4.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gradientTLP4.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gradientTLP4.Image = null;
            this.gradientTLP4.ImageLocation = new System.Drawing.Point(4, 4);
            this.gradientTLP4.Location = new System.Drawing.Point(2, 171);
            this.gradientTLP4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gradientTLP4.Name = "gradientTLP4";
            this.gradientTLP4.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gradientTLP4.RowCount = 5;
            this.gradientTLP4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gradientTLP4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gradientTLP4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gradientTLP4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gradientTLP4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP4.ShadowOffSet = 3;
            this.gradientTLP4.Size = new System.Drawing.Size(639, 135);
            this.gradientTLP4.TabIndex = 2;
            // 
            // rcmbSMLedgerOnAc
            // 
            this.rcmbSMLedgerOnAc.AutoLayoutPersistChange = true;
            this.rcmbSMLedgerOnAc.AutoSearchEnabled = true;
            this.rcmbSMLedgerOnAc.AutoSize = true;
            this.rcmbSMLedgerOnAc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rcmbSMLedgerOnAc.DefaultInvisibleColumns = ((System.Collections.Generic.List<int>)(resources.GetObject("rcmbSMLedgerOnAc.DefaultInvisibleColumns")));
            this.rcmbSMLedgerOnAc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rcmbSMLedgerOnAc.InsertButtonText = "Insert New Party [F11]";
            this.rcmbSMLedgerOnAc.Location = new System.Drawing.Point(181, 84);
            this.rcmbSMLedgerOnAc.Name = "rcmbSMLedgerOnAc";
            this.rcmbSMLedgerOnAc.Padding = new System.Windows.Forms.Padding(1);
            this.rcmbSMLedgerOnAc.ShowDetailsButton = false;
            this.rcmbSMLedgerOnAc.Size = new System.Drawing.Size(220, 22);
            this.rcmbSMLedgerOnAc.TabIndex = 14;
            this.rcmbSMLedgerOnAc.TagObject = null;
            this.rcmbSMLedgerOnAc.Text1 = "A/C";
            this.rcmbSMLedgerOnAc.Text3 = "0";
            this.rcmbSMLedgerOnAc.TotalFieldsVisible = 2;
            this.rcmbSMLedgerOnAc.RComboBoxInsertButtonClick += new System.EventHandler(this.rcmbSMLedgerOnAc_RComboBoxInsertButtonClick);
            this.rcmbSMLedgerOnAc.RComboBoxOptionsButtonClick += new System.EventHandler(this.rcmbSMLedgerOnAc_RComboBoxOptionsButtonClick);
            this.rcmbSMLedgerOnAc.RComboBoxListSelected += new System.EventHandler(this.rcmbSMLedgerOnAc_RComboBoxListSelected);
            this.rcmbSMLedgerOnAc.Enter += new System.EventHandler(this.rcmbSMLedgerOnAc_Enter);
            this.rcmbSMLedgerOnAc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rcmbSMLedgerOnAc_KeyDown);
            // 
            // txtSMDescCash
            // 
            this.txtSMDescCash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSMDescCash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSMDescCash.Location = new System.Drawing.Point(407, 6);
            this.txtSMDescCash.MaxLength = 250;
            this.txtSMDescCash.Name = "txtSMDescCash";
            this.txtSMDescCash.Size = new System.Drawing.Size(221, 20);
            this.txtSMDescCash.TabIndex = 3;
            this.txtSMDescCash.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSMDescCash_KeyDown);
            // 
            // txtSMDescBank
            // 
            this.txtSMDescBank.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSMDescBank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSMDescBank.Location = new System.Drawing.Point(407, 32);
            this.txtSMDescBank.MaxLength = 250;
            this.txtSMDescBank.Name = "txtSMDescBank";
            this.txtSMDescBank.Size = new System.Drawing.Size(221, 20);
            this.txtSMDescBank.TabIndex = 7;
            this.txtSMDescBank.Visible = false;
            this.txtSMDescBank.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSMDescBank_KeyDown);
            // 
            // txtSMDescGiftCard
            // 
            this.txtSMDescGiftCard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSMDescGiftCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSMDescGiftCard.Location = new System.Drawing.Point(407, 58);
            this.txtSMDescGiftCard.MaxLength = 250;
            this.txtSMDescGiftCard.Name = "txtSMDescGiftCard";
            this.txtSMDescGiftCard.Size = new System.Drawing.Size(221, 20);
            this.txtSMDescGiftCard.TabIndex = 11;
            this.txtSMDescGiftCard.Visible = false;
            this.txtSMDescGiftCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSMDescGiftCard_KeyDown);
            // 
            // txtSMDescOnAc
            // 
            this.txtSMDescOnAc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSMDescOnAc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSMDescOnAc.Location = new System.Drawing.Point(407, 84);
            this.txtSMDescOnAc.MaxLength = 250;
            this.txtSMDescOnAc.Name = "txtSMDescOnAc";
            this.txtSMDescOnAc.Size = new System.Drawing.Size(221, 20);
            this.txtSMDescOnAc.TabIndex = 15;
            this.txtSMDescOnAc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSMDescOnAc_KeyDown);
            // 
            // numSMAmountBank
            // 
            this.numSMAmountBank.BackColor = System.Drawing.SystemColors.Window;
            this.numSMAmountBank.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numSMAmountBank.DefaultDecimalPlace = 2;
            this.numSMAmountBank.DefaultValueOnLeaveEmpty = "0.00";
            this.numSMAmountBank.Location = new System.Drawing.Point(81, 32);
            this.numSMAmountBank.MaxLength = 10;
            this.numSMAmountBank.Name = "numSMAmountBank";
            this.numSMAmountBank.Size = new System.Drawing.Size(94, 20);
            this.numSMAmountBank.TabIndex = 5;
            this.numSMAmountBank.Text = "0.00";
            this.numSMAmountBank.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numSMAmountBank.Visible = false;
            this.numSMAmountBank.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numSMAmountBank_KeyDown);
            this.numSMAmountBank.Leave += new System.EventHandler(this.numSMAmountBank_Leave);
            // 
            // numSMAmountGiftCard
            // 
            this.numSMAmountGiftCard.BackColor = System.Drawing.SystemColors.Window;
            this.numSMAmountGiftCard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numSMAmountGiftCard.DefaultDecimalPlace = 2;
            this.numSMAmountGiftCard.DefaultValueOnLeaveEmpty = "0.00";
            this.numSMAmountGiftCard.Location = new System.Drawing.Point(81, 58);
            this.numSMAmountGiftCard.MaxLength = 10;
            this.numSMAmountGiftCard.Name = "numSMAmountGiftCard";
            this.numSMAmountGiftCard.Size = new System.Drawing.Size(94, 20);
            this.numSMAmountGiftCard.TabIndex = 9;
            this.numSMAmountGiftCard.Text = "0.00";
            this.numSMAmountGiftCard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numSMAmountGiftCard.Visible = false;
            this.numSMAmountGiftCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numSMAmountGiftCard_KeyDown);
            this.numSMAmountGiftCard.Leave += new System.EventHandler(this.numSMAmountGiftCard_Leave);
            // 
            // numSMAmountOnAc
            // 
            this.numSMAmountOnAc.BackColor = System.Drawing.SystemColors.Window;
            this.numSMAmountOnAc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numSMAmountOnAc.DefaultDecimalPlace = 2;
            this.numSMAmountOnAc.DefaultValueOnLeaveEmpty = "0.00";
            this.numSMAmountOnAc.Location = new System.Drawing.Point(81, 84);
            this.numSMAmountOnAc.MaxLength = 10;
            this.numSMAmountOnAc.Name = "numSMAmountOnAc";
            this.numSMAmountOnAc.Size = new System.Drawing.Size(94, 20);
            this.numSMAmountOnAc.TabIndex = 13;
            this.numSMAmountOnAc.Text = "0.00";
            this.numSMAmountOnAc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numSMAmountOnAc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numSMAmountOnAc_KeyDown);
            this.numSMAmountOnAc.Leave += new System.EventHandler(this.numSMAmountOnAc_Leave);
            // 
            // numSMAmountCash
            // 
            this.numSMAmountCash.BackColor = System.Drawing.SystemColors.Window;
            this.numSMAmountCash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numSMAmountCash.DefaultDecimalPlace = 2;
            this.numSMAmountCash.DefaultValueOnLeaveEmpty = "0.00";
            this.numSMAmountCash.Location = new System.Drawing.Point(81, 6);
            this.numSMAmountCash.MaxLength = 10;
            this.numSMAmountCash.Name = "numSMAmountCash";
            this.numSMAmountCash.Size = new System.Drawing.Size(94, 20);
            this.numSMAmountCash.TabIndex = 1;
            this.numSMAmountCash.Text = "0.00";
            this.numSMAmountCash.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numSMAmountCash.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numSMAmountCash_KeyDown);
            this.numSMAmountCash.Leave += new System.EventHandler(this.numSMAmountCash_Leave);
            // 
            // lblSMLabelCash
            // 
            this.lblSMLabelCash.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSMLabelCash.AutoSize = true;
            this.lblSMLabelCash.BackColor = System.Drawing.Color.Transparent;
            this.lblSMLabelCash.Location = new System.Drawing.Point(4, 9);
            this.lblSMLabelCash.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSMLabelCash.Name = "lblSMLabelCash";
            this.lblSMLabelCash.Size = new System.Drawing.Size(46, 13);
            this.lblSMLabelCash.TabIndex = 0;
            this.lblSMLabelCash.Text = "By Cash";
            this.lblSMLabelCash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSMLabelBankCard
            // 
            this.lblSMLabelBankCard.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSMLabelBankCard.AutoSize = true;
            this.lblSMLabelBankCard.BackColor = System.Drawing.Color.Transparent;
            this.lblSMLabelBankCard.Location = new System.Drawing.Point(4, 35);
            this.lblSMLabelBankCard.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSMLabelBankCard.Name = "lblSMLabelBankCard";
            this.lblSMLabelBankCard.Size = new System.Drawing.Size(72, 13);
            this.lblSMLabelBankCard.TabIndex = 4;
            this.lblSMLabelBankCard.Text = "By Bank Card";
            this.lblSMLabelBankCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSMLabelBankCard.Visible = false;
            // 
            // lblSMLabelGiftCard
            // 
            this.lblSMLabelGiftCard.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSMLabelGiftCard.AutoSize = true;
            this.lblSMLabelGiftCard.BackColor = System.Drawing.Color.Transparent;
            this.lblSMLabelGiftCard.Location = new System.Drawing.Point(4, 61);
            this.lblSMLabelGiftCard.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSMLabelGiftCard.Name = "lblSMLabelGiftCard";
            this.lblSMLabelGiftCard.Size = new System.Drawing.Size(63, 13);
            this.lblSMLabelGiftCard.TabIndex = 8;
            this.lblSMLabelGiftCard.Text = "By Gift Card";
            this.lblSMLabelGiftCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSMLabelGiftCard.Visible = false;
            // 
            // lblSMLabelOnAc
            // 
            this.lblSMLabelOnAc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSMLabelOnAc.AutoSize = true;
            this.lblSMLabelOnAc.BackColor = System.Drawing.Color.Transparent;
            this.lblSMLabelOnAc.Location = new System.Drawing.Point(4, 88);
            this.lblSMLabelOnAc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSMLabelOnAc.Name = "lblSMLabelOnAc";
            this.lblSMLabelOnAc.Size = new System.Drawing.Size(64, 13);
            this.lblSMLabelOnAc.TabIndex = 12;
            this.lblSMLabelOnAc.Text = "On Account";
            this.lblSMLabelOnAc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSMCashLedger
            // 
            this.lblSMCashLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblSMCashLedger.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSMCashLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSMCashLedger.Location = new System.Drawing.Point(180, 3);
            this.lblSMCashLedger.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSMCashLedger.Name = "lblSMCashLedger";
            this.lblSMCashLedger.Size = new System.Drawing.Size(222, 26);
            this.lblSMCashLedger.TabIndex = 2;
            this.lblSMCashLedger.Text = "...";
            this.lblSMCashLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSMBankLedger
            // 
            this.lblSMBankLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblSMBankLedger.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSMBankLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSMBankLedger.Location = new System.Drawing.Point(180, 29);
            this.lblSMBankLedger.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSMBankLedger.Name = "lblSMBankLedger";
            this.lblSMBankLedger.Size = new System.Drawing.Size(222, 26);
            this.lblSMBankLedger.TabIndex = 6;
            this.lblSMBankLedger.Text = "...";
            this.lblSMBankLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSMBankLedger.Visible = false;
            // 
            // lblSMGiftCardLedger
            // 
            this.lblSMGiftCardLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblSMGiftCardLedger.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSMGiftCardLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSMGiftCardLedger.Location = new System.Drawing.Point(180, 55);
            this.lblSMGiftCardLedger.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSMGiftCardLedger.Name = "lblSMGiftCardLedger";
            this.lblSMGiftCardLedger.Size = new System.Drawing.Size(222, 26);
            this.lblSMGiftCardLedger.TabIndex = 10;
            this.lblSMGiftCardLedger.Text = "...";
            this.lblSMGiftCardLedger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSMGiftCardLedger.Visible = false;
            // 
            // gradientTLP2
            // 
            this.gradientTLP2.ColumnCount = 5;
            this.gradientTLP2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.gradientTLP2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gradientTLP2.Controls.Add(this.label7, 3, 0);
            this.gradientTLP2.Controls.Add(this.dtpSettlement, 4, 0);
            this.gradientTLP2.Controls.Add(this.cmdSMGetBillInfo, 2, 0);
            this.gradientTLP2.Controls.Add(this.label1, 0, 0);
            this.gradientTLP2.Controls.Add(this.txtSMBillNo, 1, 0);
            this.gradientTLP2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTLP2.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gradientTLP2.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gradientTLP2.Image = null;
            this.gradientTLP2.ImageLocation = new System.Drawing.Point(4, 4);
            this.gradientTLP2.Location = new System.Drawing.Point(2, 3);
            this.gradientTLP2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gradientTLP2.Name = "gradientTLP2";
            this.gradientTLP2.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gradientTLP2.RowCount = 1;
            this.gradientTLP2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gradientTLP2.ShadowOffSet = 3;
            this.gradientTLP2.Size = new System.Drawing.Size(639, 36);
            this.gradientTLP2.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(500, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 24);
            this.label7.TabIndex = 3;
            this.label7.Text = "&Date";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpSettlement
            // 
            this.dtpSettlement.CustomFormat = "dd/MM/yyyy";
            this.dtpSettlement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpSettlement.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSettlement.Location = new System.Drawing.Point(534, 6);
            this.dtpSettlement.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.dtpSettlement.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpSettlement.Name = "dtpSettlement";
            this.dtpSettlement.Size = new System.Drawing.Size(95, 20);
            this.dtpSettlement.TabIndex = 4;
            this.dtpSettlement.Value = new System.DateTime(2013, 6, 19, 19, 53, 32, 814);
            this.dtpSettlement.ValueChanged += new System.EventHandler(this.dtpSettlement_ValueChanged);
            // 
            // cmdSMGetBillInfo
            // 
            this.cmdSMGetBillInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmdSMGetBillInfo.Image = global::WELMERIO.Module.Restobar.Properties.Resources.OK;
            this.cmdSMGetBillInfo.Location = new System.Drawing.Point(153, 3);
            this.cmdSMGetBillInfo.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cmdSMGetBillInfo.Name = "cmdSMGetBillInfo";
            this.cmdSMGetBillInfo.Size = new System.Drawing.Size(24, 24);
            this.cmdSMGetBillInfo.TabIndex = 2;
            this.cmdSMGetBillInfo.UseVisualStyleBackColor = true;
            this.cmdSMGetBillInfo.Click += new System.EventHandler(this.cmdSMGetBillInfo_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bill &No.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSMBillNo
            // 
            this.txtSMBillNo.Location = new System.Drawing.Point(64, 6);
            this.txtSMBillNo.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtSMBillNo.MaxLength = 10;
            this.txtSMBillNo.Name = "txtSMBillNo";
            this.txtSMBillNo.Size = new System.Drawing.Size(84, 20);
            this.txtSMBillNo.TabIndex = 1;
            this.txtSMBillNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSMBillNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSMBillNo_KeyDown);
            // 
            // gradientTLP3
            // 
            this.gradientTLP3.ColumnCount = 8;
            this.gradientTLP3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.gradientTLP3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gradientTLP3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTLP3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.gradientTLP3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gradientTLP3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.gradientTLP3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.gradientTLP3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.gradientTLP3.Controls.Add(this.lblBillTaxCap, 0, 3);
            this.gradientTLP3.Controls.Add(this.lblPartyLedgerCap, 0, 1);
            this.gradientTLP3.Controls.Add(this.lblBillNoCap, 0, 0);
            this.gradientTLP3.Controls.Add(this.lblBillDateCap, 3, 0);
            this.gradientTLP3.Controls.Add(this.lblBillNoValue, 1, 0);
            this.gradientTLP3.Controls.Add(this.lblPartyLedgerValue, 1, 1);
            this.gradientTLP3.Controls.Add(this.lblBillDateValue, 4, 0);
            this.gradientTLP3.Controls.Add(this.lblServiceAtValue, 4, 1);
            this.gradientTLP3.Controls.Add(this.lblBillTableValue, 4, 2);
            this.gradientTLP3.Controls.Add(this.lblBillIDCap, 6, 0);
            this.gradientTLP3.Controls.Add(this.lblBillIDValue, 7, 0);
            this.gradientTLP3.Controls.Add(this.lblBillUserCap, 6, 1);
            this.gradientTLP3.Controls.Add(this.lblBillUserValue, 7, 1);
            this.gradientTLP3.Controls.Add(this.lblBillWaiterValue, 1, 2);
            this.gradientTLP3.Controls.Add(this.lblServiceAtCap, 3, 1);
            this.gradientTLP3.Controls.Add(this.lblBillWaiterCap, 0, 2);
            this.gradientTLP3.Controls.Add(this.lblBillTableCap, 3, 2);
            this.gradientTLP3.Controls.Add(this.lblBillTaxValue, 1, 3);
            this.gradientTLP3.Controls.Add(this.lblBillTermValue, 4, 3);
            this.gradientTLP3.Controls.Add(this.lblBillNetValue, 7, 3);
            this.gradientTLP3.Controls.Add(this.lblBillDiscCap, 6, 2);
            this.gradientTLP3.Controls.Add(this.lblBillNetCap, 6, 3);
            this.gradientTLP3.Controls.Add(this.lblBillTermCap, 3, 3);
            this.gradientTLP3.Controls.Add(this.lblBillDiscValue, 7, 2);
            this.gradientTLP3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientTLP3.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.gradientTLP3.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            this.gradientTLP3.Image = null;
            this.gradientTLP3.ImageLocation = new System.Drawing.Point(4, 4);
            this.gradientTLP3.Location = new System.Drawing.Point(2, 45);
            this.gradientTLP3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.gradientTLP3.Name = "gradientTLP3";
            this.gradientTLP3.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            this.gradientTLP3.RowCount = 4;
            this.gradientTLP3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gradientTLP3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gradientTLP3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gradientTLP3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.gradientTLP3.ShadowOffSet = 3;
            this.gradientTLP3.Size = new System.Drawing.Size(639, 120);
            this.gradientTLP3.TabIndex = 1;
            // 
            // lblBillTaxCap
            // 
            this.lblBillTaxCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillTaxCap.AutoSize = true;
            this.lblBillTaxCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillTaxCap.Location = new System.Drawing.Point(4, 91);
            this.lblBillTaxCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillTaxCap.Name = "lblBillTaxCap";
            this.lblBillTaxCap.Size = new System.Drawing.Size(25, 13);
            this.lblBillTaxCap.TabIndex = 6;
            this.lblBillTaxCap.Text = "Tax";
            this.lblBillTaxCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPartyLedgerCap
            // 
            this.lblPartyLedgerCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPartyLedgerCap.AutoSize = true;
            this.lblPartyLedgerCap.BackColor = System.Drawing.Color.Transparent;
            this.lblPartyLedgerCap.Location = new System.Drawing.Point(4, 37);
            this.lblPartyLedgerCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPartyLedgerCap.Name = "lblPartyLedgerCap";
            this.lblPartyLedgerCap.Size = new System.Drawing.Size(40, 13);
            this.lblPartyLedgerCap.TabIndex = 2;
            this.lblPartyLedgerCap.Text = "Ledger";
            this.lblPartyLedgerCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillNoCap
            // 
            this.lblBillNoCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillNoCap.AutoSize = true;
            this.lblBillNoCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillNoCap.Location = new System.Drawing.Point(4, 10);
            this.lblBillNoCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillNoCap.Name = "lblBillNoCap";
            this.lblBillNoCap.Size = new System.Drawing.Size(40, 13);
            this.lblBillNoCap.TabIndex = 0;
            this.lblBillNoCap.Text = "Bill No.";
            this.lblBillNoCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillDateCap
            // 
            this.lblBillDateCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillDateCap.AutoSize = true;
            this.lblBillDateCap.BackColor = System.Drawing.Color.Transparent;
            this.lblBillDateCap.Location = new System.Drawing.Point(220, 10);
            this.lblBillDateCap.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillDateCap.Name = "lblBillDateCap";
            this.lblBillDateCap.Size = new System.Drawing.Size(46, 13);
            this.lblBillDateCap.TabIndex = 8;
            this.lblBillDateCap.Text = "Bill Date";
            this.lblBillDateCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillNoValue
            // 
            this.lblBillNoValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillNoValue.AutoSize = true;
            this.lblBillNoValue.BackColor = System.Drawing.Color.Transparent;
            this.lblBillNoValue.Location = new System.Drawing.Point(64, 10);
            this.lblBillNoValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBillNoValue.Name = "lblBillNoValue";
            this.lblBillNoValue.Size = new System.Drawing.Size(16, 13);
            this.lblBillNoValue.TabIndex = 1;
            this.lblBillNoValue.Text = "...";
            this.lblBillNoValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPartyLedgerValue
            // 
            this.lblPartyLedgerValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPartyLedgerValue.AutoSize = true;
            this.lblPartyLedgerValue.BackColor = System.Drawing.Color.Transparent;
            this.lblPartyLedgerValue.Location = new System.Drawing.Point(64, 37);
            this.lblPartyLedgerValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPartyLedgerValue.Name = "lblPartyLedgerValue";
            this.lblPartyLedgerValue.Size = new System.Drawing.Size(16, 13);
            this.lblPartyLedgerValue.TabIndex = 3;
            this.lblPartyLedgerValue.Tag = "0";
            this.lblPartyLedgerValue.Text = "...";
            this.lblPartyLedgerValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBillDateValue
            // 
            this.lblBillDateValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillDateValue.AutoSize = true;
        }

        #endregion
    }
}
