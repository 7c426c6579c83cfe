namespace WELMERIO.Module.FrontDesk
{
    partial class FrontDeskConfigurationDialog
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tlpACLinks = new Controls.Extended.TableLayoutPanelExtended(this.components);
            this.vcmbRentProduct = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbStoreLocation = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbPartyCategory = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbPartyGroup = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbSalesLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tlpPrint = new Controls.Extended.TableLayoutPanelExtended(this.components);
            this.txtEstimateTemplateFile = new Controls.Extended.TextBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdEstimateTemplate = new Controls.Extended.ButtonExtended();
            this.txtBillTemplateFile = new Controls.Extended.TextBoxExtended();
            this.label12 = new System.Windows.Forms.Label();
            this.cmdBillTemplate = new Controls.Extended.ButtonExtended();
            this.numudBillPrintCopy = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSettlementTemplateFile = new Controls.Extended.TextBoxExtended();
            this.label165 = new System.Windows.Forms.Label();
            this.cmdSettlementTemplate = new Controls.Extended.ButtonExtended();
            this.numudSettlementPrintCopy = new System.Windows.Forms.NumericUpDown();
            this.label162 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tlpFDPram = new Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbCheckInRoomBy = new Controls.Extended.ComboBoxExtended();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbReserverRoomBy = new Controls.Extended.ComboBoxExtended();
            this.label7 = new System.Windows.Forms.Label();
            this.dtpCheckOut = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.numudMinGuestAge = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.openTemplateFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new Controls.Extended.CheckBoxExtended();
            this.checkBox2 = new Controls.Extended.CheckBoxExtended();
            this.checkBox3 = new Controls.Extended.CheckBoxExtended();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new Controls.Extended.CheckBoxExtended();
            this.checkBox5 = new Controls.Extended.CheckBoxExtended();
            this.checkBox6 = new Controls.Extended.CheckBoxExtended();
            this.cmdCancel = new Controls.Extended.ButtonExtended();
            this.cmdOK = new Controls.Extended.ButtonExtended();
            this.panBottom = new Controls.Extended.PanelExtended(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.vcmbCashBookLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.tlpBaseGeneral = new Controls.Extended.TableLayoutPanelExtended(this.components);
            this.tabCtrl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tlpACLinks.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tlpPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudBillPrintCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numudSettlementPrintCopy)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tlpFDPram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudMinGuestAge)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpBaseGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tpGeneral);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(634, 502);
            this.tabCtrl.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.White;
            this.tpGeneral.Controls.Add(this.tlpBaseGeneral);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(6);
            this.tpGeneral.Size = new System.Drawing.Size(626, 476);
            this.tpGeneral.TabIndex = 10;
            this.tpGeneral.Text = "General";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tlpACLinks);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 112);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(608, 120);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Accounts Link";
            // 
            // tlpACLinks
            // 
            this.tlpACLinks.ColumnCount = 4;
            this.tlpACLinks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpACLinks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpACLinks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpACLinks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpACLinks.Controls.Add(this.vcmbRentProduct, 3, 2);
            this.tlpACLinks.Controls.Add(this.vcmbStoreLocation, 1, 2);
            this.tlpACLinks.Controls.Add(this.vcmbPartyCategory, 3, 1);
            this.tlpACLinks.Controls.Add(this.vcmbPartyGroup, 1, 1);
            this.tlpACLinks.Controls.Add(this.vcmbSalesLedger, 3, 0);
            this.tlpACLinks.Controls.Add(this.label5, 0, 0);
            this.tlpACLinks.Controls.Add(this.label11, 0, 2);
            this.tlpACLinks.Controls.Add(this.label10, 2, 0);
            this.tlpACLinks.Controls.Add(this.label3, 2, 1);
            this.tlpACLinks.Controls.Add(this.label54, 0, 1);
            this.tlpACLinks.Controls.Add(this.label14, 2, 2);
            this.tlpACLinks.Controls.Add(this.vcmbCashBookLedger, 1, 0);
            this.tlpACLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpACLinks.Location = new System.Drawing.Point(3, 16);
            this.tlpACLinks.Name = "tlpACLinks";
            this.tlpACLinks.RowCount = 3;
            this.tlpACLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpACLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpACLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpACLinks.Size = new System.Drawing.Size(602, 101);
            this.tlpACLinks.TabIndex = 0;
            // 
            // vcmbRentProduct
            // 
            this.vcmbRentProduct.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vcmbRentProduct.Location = new System.Drawing.Point(404, 72);
            this.vcmbRentProduct.Name = "vcmbRentProduct";
            this.vcmbRentProduct.Size = new System.Drawing.Size(195, 22);
            this.vcmbRentProduct.TabIndex = 11;
            this.vcmbRentProduct.TagLong1 = ((long)(0));
            this.vcmbRentProduct.TagLong2 = ((long)(0));
            this.vcmbRentProduct.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbRowSelected);
            // 
            // vcmbStoreLocation
            // 
            this.vcmbStoreLocation.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vcmbStoreLocation.Location = new System.Drawing.Point(103, 72);
            this.vcmbStoreLocation.Name = "vcmbStoreLocation";
            this.vcmbStoreLocation.Size = new System.Drawing.Size(195, 22);
            this.vcmbStoreLocation.TabIndex = 9;
            this.vcmbStoreLocation.TagLong1 = ((long)(0));
            this.vcmbStoreLocation.TagLong2 = ((long)(0));
            this.vcmbStoreLocation.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbRowSelected);
            // 
            // vcmbPartyCategory
            // 
            this.vcmbPartyCategory.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vcmbPartyCategory.Location = new System.Drawing.Point(404, 38);
            this.vcmbPartyCategory.Name = "vcmbPartyCategory";
            this.vcmbPartyCategory.Size = new System.Drawing.Size(195, 22);
            this.vcmbPartyCategory.TabIndex = 7;
            this.vcmbPartyCategory.TagLong1 = ((long)(0));
            this.vcmbPartyCategory.TagLong2 = ((long)(0));
            this.vcmbPartyCategory.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbRowSelected);
            // 
            // vcmbPartyGroup
            // 
            this.vcmbPartyGroup.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vcmbPartyGroup.Location = new System.Drawing.Point(103, 38);
            this.vcmbPartyGroup.Name = "vcmbPartyGroup";
            this.vcmbPartyGroup.Size = new System.Drawing.Size(195, 22);
            this.vcmbPartyGroup.TabIndex = 5;
            this.vcmbPartyGroup.TagLong1 = ((long)(0));
            this.vcmbPartyGroup.TagLong2 = ((long)(0));
            this.vcmbPartyGroup.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbRowSelected);
            // 
            // vcmbSalesLedger
            // 
            this.vcmbSalesLedger.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vcmbSalesLedger.Location = new System.Drawing.Point(404, 5);
            this.vcmbSalesLedger.Name = "vcmbSalesLedger";
            this.vcmbSalesLedger.Size = new System.Drawing.Size(195, 22);
            this.vcmbSalesLedger.TabIndex = 3;
            this.vcmbSalesLedger.TagLong1 = ((long)(0));
            this.vcmbSalesLedger.TagLong2 = ((long)(0));
            this.vcmbSalesLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbRowSelected);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 26);
            this.label5.TabIndex = 0;
            this.label5.Text = "Cash Book Ledger";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 77);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(76, 13);
            this.label11.TabIndex = 8;
            this.label11.Text = "Store Location";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(304, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Sale Ledger";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(304, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Party Category";
            // 
            // label54
            // 
            this.label54.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(3, 43);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(63, 13);
            this.label54.TabIndex = 4;
            this.label54.Text = "Party Group";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tlpPrint);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 261);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(608, 200);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Print";
            // 
            // tlpPrint
            // 
            this.tlpPrint.ColumnCount = 3;
            this.tlpPrint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpPrint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrint.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPrint.Controls.Add(this.label12, 0, 0);
            this.tlpPrint.Controls.Add(this.cmdEstimateTemplate, 2, 4);
            this.tlpPrint.Controls.Add(this.txtEstimateTemplateFile, 1, 4);
            this.tlpPrint.Controls.Add(this.cmdSettlementTemplate, 2, 2);
            this.tlpPrint.Controls.Add(this.cmdBillTemplate, 2, 0);
            this.tlpPrint.Controls.Add(this.label13, 0, 1);
            this.tlpPrint.Controls.Add(this.label1, 0, 4);
            this.tlpPrint.Controls.Add(this.txtBillTemplateFile, 1, 0);
            this.tlpPrint.Controls.Add(this.txtSettlementTemplateFile, 1, 2);
            this.tlpPrint.Controls.Add(this.numudSettlementPrintCopy, 1, 3);
            this.tlpPrint.Controls.Add(this.numudBillPrintCopy, 1, 1);
            this.tlpPrint.Controls.Add(this.label165, 0, 2);
            this.tlpPrint.Controls.Add(this.label162, 0, 3);
            this.tlpPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPrint.Location = new System.Drawing.Point(3, 16);
            this.tlpPrint.Name = "tlpPrint";
            this.tlpPrint.RowCount = 5;
            this.tlpPrint.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPrint.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPrint.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPrint.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPrint.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpPrint.Size = new System.Drawing.Size(602, 181);
            this.tlpPrint.TabIndex = 0;
            // 
            // txtEstimateTemplateFile
            // 
            this.txtEstimateTemplateFile.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtEstimateTemplateFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtEstimateTemplateFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtEstimateTemplateFile.Location = new System.Drawing.Point(103, 151);
            this.txtEstimateTemplateFile.Name = "txtEstimateTemplateFile";
            this.txtEstimateTemplateFile.ReadOnly = true;
            this.txtEstimateTemplateFile.Size = new System.Drawing.Size(459, 23);
            this.txtEstimateTemplateFile.TabIndex = 11;
            this.txtEstimateTemplateFile.Text = "CReports\\Misc Slips Formats\\FrontDeskEstimate.rpt";
            this.txtEstimateTemplateFile.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 156);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Estimate";
            // 
            // cmdEstimateTemplate
            // 
            this.cmdEstimateTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmdEstimateTemplate.Location = new System.Drawing.Point(568, 151);
            this.cmdEstimateTemplate.Name = "cmdEstimateTemplate";
            this.cmdEstimateTemplate.Size = new System.Drawing.Size(31, 23);
            this.cmdEstimateTemplate.TabIndex = 12;
            this.cmdEstimateTemplate.Text = "...";
            this.cmdEstimateTemplate.UseVisualStyleBackColor = true;
            this.cmdEstimateTemplate.Click += new System.EventHandler(this.cmdEstimateTemplate_Click);
            // 
            // txtBillTemplateFile
            // 
            this.txtBillTemplateFile.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtBillTemplateFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtBillTemplateFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtBillTemplateFile.Location = new System.Drawing.Point(103, 6);
            this.txtBillTemplateFile.Name = "txtBillTemplateFile";
            this.txtBillTemplateFile.ReadOnly = true;
            this.txtBillTemplateFile.Size = new System.Drawing.Size(459, 23);
            this.txtBillTemplateFile.TabIndex = 1;
            this.txtBillTemplateFile.Text = "CReports\\Sale Bill Formats\\SaleBill.rpt";
            this.txtBillTemplateFile.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 11);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Bill";
            // 
            // cmdBillTemplate
            // 
            this.cmdBillTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmdBillTemplate.Location = new System.Drawing.Point(568, 6);
            this.cmdBillTemplate.Name = "cmdBillTemplate";
            this.cmdBillTemplate.Size = new System.Drawing.Size(31, 23);
            this.cmdBillTemplate.TabIndex = 2;
            this.cmdBillTemplate.Text = "...";
            this.cmdBillTemplate.UseVisualStyleBackColor = true;
            this.cmdBillTemplate.Click += new System.EventHandler(this.cmdBillTemplate_Click);
            // 
            // numudBillPrintCopy
            // 
            this.numudBillPrintCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numudBillPrintCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numudBillPrintCopy.Location = new System.Drawing.Point(103, 43);
            this.numudBillPrintCopy.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numudBillPrintCopy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numudBillPrintCopy.Name = "numudBillPrintCopy";
            this.numudBillPrintCopy.Size = new System.Drawing.Size(83, 22);
            this.numudBillPrintCopy.TabIndex = 4;
            this.numudBillPrintCopy.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numudBillPrintCopy.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 47);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 13);
            this.label13.TabIndex = 3;
            this.label13.Text = "Copy to Print";
            // 
            // txtSettlementTemplateFile
            // 
            this.txtSettlementTemplateFile.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtSettlementTemplateFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtSettlementTemplateFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.txtSettlementTemplateFile.Location = new System.Drawing.Point(103, 78);
            this.txtSettlementTemplateFile.Name = "txtSettlementTemplateFile";
            this.txtSettlementTemplateFile.ReadOnly = true;
            this.txtSettlementTemplateFile.Size = new System.Drawing.Size(459, 23);
            this.txtSettlementTemplateFile.TabIndex = 6;
            this.txtSettlementTemplateFile.Text = "CReports\\Misc Slips Formats\\FrontDeskSettlement.rpt";
            this.txtSettlementTemplateFile.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label165
            // 
            this.label165.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label165.AutoSize = true;
            this.label165.Location = new System.Drawing.Point(3, 83);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(57, 13);
            this.label165.TabIndex = 5;
            this.label165.Text = "Settlement";
            // 
            // cmdSettlementTemplate
            // 
            this.cmdSettlementTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cmdSettlementTemplate.Location = new System.Drawing.Point(568, 78);
            this.cmdSettlementTemplate.Name = "cmdSettlementTemplate";
            this.cmdSettlementTemplate.Size = new System.Drawing.Size(31, 23);
            this.cmdSettlementTemplate.TabIndex = 7;
            this.cmdSettlementTemplate.Text = "...";
            this.cmdSettlementTemplate.UseVisualStyleBackColor = true;
            this.cmdSettlementTemplate.Click += new System.EventHandler(this.cmdSettlementTemplate_Click);
            // 
            // numudSettlementPrintCopy
            // 
            this.numudSettlementPrintCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numudSettlementPrintCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numudSettlementPrintCopy.Location = new System.Drawing.Point(103, 115);
            this.numudSettlementPrintCopy.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numudSettlementPrintCopy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numudSettlementPrintCopy.Name = "numudSettlementPrintCopy";
            this.numudSettlementPrintCopy.Size = new System.Drawing.Size(83, 22);
            this.numudSettlementPrintCopy.TabIndex = 9;
            this.numudSettlementPrintCopy.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numudSettlementPrintCopy.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label162
            // 
            this.label162.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label162.AutoSize = true;
            this.label162.Location = new System.Drawing.Point(3, 119);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(67, 13);
            this.label162.TabIndex = 8;
            this.label162.Text = "Copy to Print";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tlpFDPram);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(608, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "FrontDesk Param";
            // 
            // tlpFDPram
            // 
            this.tlpFDPram.ColumnCount = 4;
            this.tlpFDPram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpFDPram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFDPram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpFDPram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFDPram.Controls.Add(this.cmbReserverRoomBy, 3, 0);
            this.tlpFDPram.Controls.Add(this.label2, 0, 1);
            this.tlpFDPram.Controls.Add(this.label4, 0, 0);
            this.tlpFDPram.Controls.Add(this.dtpCheckOut, 1, 0);
            this.tlpFDPram.Controls.Add(this.numudMinGuestAge, 1, 1);
            this.tlpFDPram.Controls.Add(this.label7, 2, 0);
            this.tlpFDPram.Controls.Add(this.label8, 2, 1);
            this.tlpFDPram.Controls.Add(this.cmbCheckInRoomBy, 3, 1);
            this.tlpFDPram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFDPram.Location = new System.Drawing.Point(3, 16);
            this.tlpFDPram.Name = "tlpFDPram";
            this.tlpFDPram.RowCount = 2;
            this.tlpFDPram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFDPram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFDPram.Size = new System.Drawing.Size(602, 61);
            this.tlpFDPram.TabIndex = 0;
            // 
            // cmbCheckInRoomBy
            // 
            this.cmbCheckInRoomBy.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbCheckInRoomBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCheckInRoomBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckInRoomBy.FormattingEnabled = true;
            this.cmbCheckInRoomBy.Items.AddRange(new object[] {
            "Number",
            "Name"});
            this.cmbCheckInRoomBy.Location = new System.Drawing.Point(404, 35);
            this.cmbCheckInRoomBy.Name = "cmbCheckInRoomBy";
            this.cmbCheckInRoomBy.Size = new System.Drawing.Size(195, 21);
            this.cmbCheckInRoomBy.TabIndex = 7;
            this.cmbCheckInRoomBy.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(304, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 26);
            this.label8.TabIndex = 6;
            this.label8.Text = "Check-In Room by";
            // 
            // cmbReserverRoomBy
            // 
            this.cmbReserverRoomBy.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbReserverRoomBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbReserverRoomBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReserverRoomBy.FormattingEnabled = true;
            this.cmbReserverRoomBy.Items.AddRange(new object[] {
            "Category",
            "Number",
            "Name"});
            this.cmbReserverRoomBy.Location = new System.Drawing.Point(404, 4);
            this.cmbReserverRoomBy.Name = "cmbReserverRoomBy";
            this.cmbReserverRoomBy.Size = new System.Drawing.Size(195, 21);
            this.cmbReserverRoomBy.TabIndex = 3;
            this.cmbReserverRoomBy.SelectedIndexChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(304, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(92, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Reserve Room by";
            // 
            // dtpCheckOut
            // 
            this.dtpCheckOut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtpCheckOut.CustomFormat = "hh:mm tt";
            this.dtpCheckOut.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCheckOut.Location = new System.Drawing.Point(103, 5);
            this.dtpCheckOut.Name = "dtpCheckOut";
            this.dtpCheckOut.ShowUpDown = true;
            this.dtpCheckOut.Size = new System.Drawing.Size(83, 20);
            this.dtpCheckOut.TabIndex = 1;
            this.dtpCheckOut.Value = new System.DateTime(2016, 3, 31, 12, 0, 0, 0);
            this.dtpCheckOut.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Check-Out Time";
            // 
            // numudMinGuestAge
            // 
            this.numudMinGuestAge.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numudMinGuestAge.Location = new System.Drawing.Point(103, 35);
            this.numudMinGuestAge.Name = "numudMinGuestAge";
            this.numudMinGuestAge.Size = new System.Drawing.Size(83, 20);
            this.numudMinGuestAge.TabIndex = 5;
            this.numudMinGuestAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numudMinGuestAge.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
            this.numudMinGuestAge.ValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 26);
            this.label2.TabIndex = 4;
            this.label2.Text = "Minimum Primary Guest Age";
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
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 502);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(634, 34);
            this.panBottom.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(304, 77);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(70, 13);
            this.label14.TabIndex = 10;
            this.label14.Text = "Rent Product";
            // 
            // vcmbCashBookLedger
            // 
            this.vcmbCashBookLedger.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vcmbCashBookLedger.Location = new System.Drawing.Point(103, 5);
            this.vcmbCashBookLedger.Name = "vcmbCashBookLedger";
            this.vcmbCashBookLedger.Size = new System.Drawing.Size(195, 22);
            this.vcmbCashBookLedger.TabIndex = 1;
            this.vcmbCashBookLedger.TagLong1 = ((long)(0));
            this.vcmbCashBookLedger.TagLong2 = ((long)(0));
            this.vcmbCashBookLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbRowSelected);
            // 
            // tlpBaseGeneral
            // 
            this.tlpBaseGeneral.ColumnCount = 1;
            this.tlpBaseGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseGeneral.Controls.Add(this.groupBox1, 0, 0);
            this.tlpBaseGeneral.Controls.Add(this.groupBox3, 0, 4);
            this.tlpBaseGeneral.Controls.Add(this.groupBox4, 0, 2);
            this.tlpBaseGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseGeneral.Location = new System.Drawing.Point(6, 6);
            this.tlpBaseGeneral.Name = "tlpBaseGeneral";
            this.tlpBaseGeneral.RowCount = 5;
            this.tlpBaseGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBaseGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBaseGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseGeneral.Size = new System.Drawing.Size(614, 464);
            this.tlpBaseGeneral.TabIndex = 0;
            // 
            // FrontDeskConfigurationDialog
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
            this.Name = "FrontDeskConfigurationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrontDesk Configuration Dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.tabCtrl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tlpACLinks.ResumeLayout(false);
            this.tlpACLinks.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tlpPrint.ResumeLayout(false);
            this.tlpPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudBillPrintCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numudSettlementPrintCopy)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tlpFDPram.ResumeLayout(false);
            this.tlpFDPram.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudMinGuestAge)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.tlpBaseGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl tabCtrl;
        private System.Windows.Forms.OpenFileDialog openTemplateFileDialog;
        private System.Windows.Forms.GroupBox groupBox7;
        private Controls.Extended.CheckBoxExtended checkBox1;
        private Controls.Extended.CheckBoxExtended checkBox2;
        private Controls.Extended.CheckBoxExtended checkBox3;
        private System.Windows.Forms.GroupBox groupBox9;
        private Controls.Extended.CheckBoxExtended checkBox4;
        private Controls.Extended.CheckBoxExtended checkBox5;
        private Controls.Extended.CheckBoxExtended checkBox6;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.NumericUpDown numudSettlementPrintCopy;
        private System.Windows.Forms.Label label162;
        private System.Windows.Forms.Label label165;
        private Controls.Extended.TextBoxExtended txtSettlementTemplateFile;
        private Controls.Extended.ButtonExtended cmdSettlementTemplate;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private Controls.Extended.ButtonExtended cmdCancel;
        private Controls.Extended.ButtonExtended cmdOK;
        private Controls.Extended.PanelExtended panBottom;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.NumericUpDown numudMinGuestAge;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpCheckOut;
        private System.Windows.Forms.Label label4;
        private Controls.Extended.ComboBoxExtended cmbCheckInRoomBy;
        private System.Windows.Forms.Label label8;
        private Controls.Extended.ComboBoxExtended cmbReserverRoomBy;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private Controls.Custom.VComboBox vcmbCashBookLedger;
        private Controls.Custom.VComboBox vcmbSalesLedger;
        private Controls.Custom.VComboBox vcmbPartyGroup;
        private Controls.Custom.VComboBox vcmbPartyCategory;
        private Controls.Custom.VComboBox vcmbStoreLocation;
        private System.Windows.Forms.Label label12;
        private Controls.Extended.TextBoxExtended txtBillTemplateFile;
        private System.Windows.Forms.Label label13;
        private Controls.Extended.ButtonExtended cmdBillTemplate;
        private System.Windows.Forms.NumericUpDown numudBillPrintCopy;
        private Controls.Extended.ButtonExtended cmdEstimateTemplate;
        private Controls.Extended.TextBoxExtended txtEstimateTemplateFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private Controls.Custom.VComboBox vcmbRentProduct;
        private Controls.Extended.TableLayoutPanelExtended tlpACLinks;
        private Controls.Extended.TableLayoutPanelExtended tlpBaseGeneral;
        private Controls.Extended.TableLayoutPanelExtended tlpFDPram;
        private Controls.Extended.TableLayoutPanelExtended tlpPrint;
    }
}
