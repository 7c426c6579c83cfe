namespace WELMERIO.Forms
{
    partial class CreateCompanyDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdPrevious = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdNext = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.bgwCreateDBWithTemplate = new System.ComponentModel.BackgroundWorker();
            this.bgwCreateDBFromCopy = new System.ComponentModel.BackgroundWorker();
            this.mnuCtx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCtxExport = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMiddle = new WELMERIO.Controls.Extended.TabControlExtended();
            this.tpCompInfo = new System.Windows.Forms.TabPage();
            this.panCompanyInfo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpCompInfo = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTemplate = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.chkUseNewCompNameAlias = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCompanyAlias = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label68 = new System.Windows.Forms.Label();
            this.txtCompanyName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.panCompInfoFA = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmbFinancialYearType = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmbFinancialYearValue = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblCompanyNameWarning = new System.Windows.Forms.Label();
            this.tpCopyInfo = new System.Windows.Forms.TabPage();
            this.tlpCompCopyParam = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.panCompCopySelectOption = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.chkNewCompFromSameComp = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lnkCompCopyParamSelectAll = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.lnkCompCopyParamSelectNone = new WELMERIO.Controls.Extended.LinkLabelExtended();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkSaleDiscountMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkSaleTaxMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkSaleRateMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkNoCarryNominalACBalance = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkCostCenterMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmbGeneralLedgerOpeningBalance = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label3 = new System.Windows.Forms.Label();
            this.chkGeneralLedgerMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkPurchaseDiscountMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkPurchaseTaxMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkPurchaseRateMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbPartyLedgerOpeningBalance = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label4 = new System.Windows.Forms.Label();
            this.chkPartyLedgerMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkPartyGroup = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkPartyCategory = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkUpdateAverageRate = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.cmbProductOpeningBalance = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label5 = new System.Windows.Forms.Label();
            this.chkProductMaster = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkProductGroup = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkProductCategory = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.chkProductionFormula = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.tpConfirmation = new System.Windows.Forms.TabPage();
            this.panFinish = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.dgvResult = new WELMERIO.Controls.Extended.RDataGridView();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblServerCaption = new System.Windows.Forms.Label();
            this.panBottom.SuspendLayout();
            this.mnuCtx.SuspendLayout();
            this.tabMiddle.SuspendLayout();
            this.tpCompInfo.SuspendLayout();
            this.panCompanyInfo.SuspendLayout();
            this.tlpCompInfo.SuspendLayout();
            this.panCompInfoFA.SuspendLayout();
            this.tpCopyInfo.SuspendLayout();
            this.tlpCompCopyParam.SuspendLayout();
            this.panCompCopySelectOption.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tpConfirmation.SuspendLayout();
            this.panFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdPrevious);
            this.panBottom.Controls.Add(this.cmdNext);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 472);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(662, 30);
            this.panBottom.TabIndex = 0;
            // 
            // cmdPrevious
            // 
            this.cmdPrevious.Location = new System.Drawing.Point(7, 4);
            this.cmdPrevious.Name = "cmdPrevious";
            this.cmdPrevious.Size = new System.Drawing.Size(75, 23);
            this.cmdPrevious.TabIndex = 2;
            this.cmdPrevious.Text = "&Previous";
            this.cmdPrevious.UseVisualStyleBackColor = true;
            this.cmdPrevious.Visible = false;
            this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNext.Location = new System.Drawing.Point(497, 4);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(75, 23);
            this.cmdNext.TabIndex = 0;
            this.cmdNext.Text = "&Next";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Location = new System.Drawing.Point(578, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // bgwCreateDBWithTemplate
            // 
            this.bgwCreateDBWithTemplate.WorkerReportsProgress = true;
            this.bgwCreateDBWithTemplate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCreateDBWithTemplate_DoWork);
            this.bgwCreateDBWithTemplate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwCreateDBWithTemplate_ProgressChanged);
            this.bgwCreateDBWithTemplate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCreateDBWithTemplate_RunWorkerCompleted);
            // 
            // bgwCreateDBFromCopy
            // 
            this.bgwCreateDBFromCopy.WorkerReportsProgress = true;
            this.bgwCreateDBFromCopy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCreateDBFromCopy_DoWork);
            this.bgwCreateDBFromCopy.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwCreateDBFromCopy_ProgressChanged);
            this.bgwCreateDBFromCopy.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCreateDBFromCopy_RunWorkerCompleted);
            // 
            // mnuCtx
            // 
            this.mnuCtx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCtxExport});
            this.mnuCtx.Name = "mnuCtx";
            this.mnuCtx.Size = new System.Drawing.Size(108, 26);
            // 
            // mnuCtxExport
            // 
            this.mnuCtxExport.Name = "mnuCtxExport";
            this.mnuCtxExport.Size = new System.Drawing.Size(107, 22);
            this.mnuCtxExport.Text = "Export";
            this.mnuCtxExport.Click += new System.EventHandler(this.mnuCtxExport_Click);
            // 
            // tabMiddle
            // 
            this.tabMiddle.Controls.Add(this.tpCompInfo);
            this.tabMiddle.Controls.Add(this.tpCopyInfo);
            this.tabMiddle.Controls.Add(this.tpConfirmation);
            this.tabMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMiddle.Location = new System.Drawing.Point(0, 38);
            this.tabMiddle.Name = "tabMiddle";
            this.tabMiddle.SelectedIndex = 0;
            this.tabMiddle.Size = new System.Drawing.Size(662, 434);
            this.tabMiddle.TabIndex = 0;
            // 
            // tpCompInfo
            // 
            this.tpCompInfo.Controls.Add(this.panCompanyInfo);
            this.tpCompInfo.Location = new System.Drawing.Point(4, 22);
            this.tpCompInfo.Name = "tpCompInfo";
            this.tpCompInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpCompInfo.Size = new System.Drawing.Size(654, 408);
            this.tpCompInfo.TabIndex = 0;
            this.tpCompInfo.UseVisualStyleBackColor = true;
            // 
            // panCompanyInfo
            // 
            this.panCompanyInfo.Controls.Add(this.tlpCompInfo);
            this.panCompanyInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCompanyInfo.Location = new System.Drawing.Point(3, 3);
            this.panCompanyInfo.Name = "panCompanyInfo";
            this.panCompanyInfo.Size = new System.Drawing.Size(648, 402);
            this.panCompanyInfo.TabIndex = 0;
            // 
            // tlpCompInfo
            // 
            this.tlpCompInfo.ColumnCount = 2;
            this.tlpCompInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCompInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCompInfo.Controls.Add(this.label2, 0, 0);
            this.tlpCompInfo.Controls.Add(this.cmbTemplate, 1, 0);
            this.tlpCompInfo.Controls.Add(this.chkUseNewCompNameAlias, 1, 1);
            this.tlpCompInfo.Controls.Add(this.label9, 0, 2);
            this.tlpCompInfo.Controls.Add(this.label1, 0, 5);
            this.tlpCompInfo.Controls.Add(this.txtCompanyAlias, 1, 4);
            this.tlpCompInfo.Controls.Add(this.label68, 0, 4);
            this.tlpCompInfo.Controls.Add(this.txtCompanyName, 1, 2);
            this.tlpCompInfo.Controls.Add(this.panCompInfoFA, 1, 5);
            this.tlpCompInfo.Controls.Add(this.lblCompanyNameWarning, 1, 3);
            this.tlpCompInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCompInfo.Location = new System.Drawing.Point(0, 0);
            this.tlpCompInfo.Name = "tlpCompInfo";
            this.tlpCompInfo.RowCount = 7;
            this.tlpCompInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCompInfo.Size = new System.Drawing.Size(648, 402);
            this.tlpCompInfo.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "&Template";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(91, 3);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(392, 22);
            this.cmbTemplate.TabIndex = 1;
            this.cmbTemplate.SelectionChangeCommitted += new System.EventHandler(this.cmbTemplate_SelectionChangeCommitted);
            this.cmbTemplate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkUseNewCompNameAlias
            // 
            this.chkUseNewCompNameAlias.AutoSize = true;
            this.chkUseNewCompNameAlias.Checked = true;
            this.chkUseNewCompNameAlias.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseNewCompNameAlias.Location = new System.Drawing.Point(91, 31);
            this.chkUseNewCompNameAlias.Name = "chkUseNewCompNameAlias";
            this.chkUseNewCompNameAlias.Size = new System.Drawing.Size(191, 17);
            this.chkUseNewCompNameAlias.TabIndex = 2;
            this.chkUseNewCompNameAlias.Text = "Set New Company Name and Alias";
            this.chkUseNewCompNameAlias.UseVisualStyleBackColor = true;
            this.chkUseNewCompNameAlias.Visible = false;
            this.chkUseNewCompNameAlias.CheckedChanged += new System.EventHandler(this.chkUseNewCompNameAlias_CheckedChanged);
            this.chkUseNewCompNameAlias.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(3, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(82, 28);
            this.label9.TabIndex = 3;
            this.label9.Text = "&Company Name";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 129);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 31);
            this.label1.TabIndex = 8;
            this.label1.Text = "Financial &Year";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCompanyAlias
            // 
            this.txtCompanyAlias.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCompanyAlias.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyAlias.Location = new System.Drawing.Point(91, 104);
            this.txtCompanyAlias.MaxLength = 90;
            this.txtCompanyAlias.Name = "txtCompanyAlias";
            this.txtCompanyAlias.Size = new System.Drawing.Size(264, 22);
            this.txtCompanyAlias.TabIndex = 7;
            this.txtCompanyAlias.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            this.txtCompanyAlias.Leave += new System.EventHandler(this.TextBoxLeaveTrim);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label68.Location = new System.Drawing.Point(3, 101);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(82, 28);
            this.label68.TabIndex = 6;
            this.label68.Text = "Company &Alias";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyName.Location = new System.Drawing.Point(91, 54);
            this.txtCompanyName.MaxLength = 100;
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(392, 22);
            this.txtCompanyName.TabIndex = 4;
            this.txtCompanyName.TextChanged += new System.EventHandler(this.txtCompanyName_TextChanged);
            this.txtCompanyName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            this.txtCompanyName.Leave += new System.EventHandler(this.txtCompanyName_Leave);
            // 
            // panCompInfoFA
            // 
            this.panCompInfoFA.AutoSize = true;
            this.panCompInfoFA.Controls.Add(this.cmbFinancialYearType);
            this.panCompInfoFA.Controls.Add(this.cmbFinancialYearValue);
            this.panCompInfoFA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCompInfoFA.Location = new System.Drawing.Point(91, 132);
            this.panCompInfoFA.Name = "panCompInfoFA";
            this.panCompInfoFA.Size = new System.Drawing.Size(554, 25);
            this.panCompInfoFA.TabIndex = 9;
            // 
            // cmbFinancialYearType
            // 
            this.cmbFinancialYearType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFinancialYearType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFinancialYearType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFinancialYearType.FormattingEnabled = true;
            this.cmbFinancialYearType.Items.AddRange(new object[] {
            "April - March",
            "January - December"});
            this.cmbFinancialYearType.Location = new System.Drawing.Point(0, 0);
            this.cmbFinancialYearType.Name = "cmbFinancialYearType";
            this.cmbFinancialYearType.Size = new System.Drawing.Size(145, 22);
            this.cmbFinancialYearType.TabIndex = 0;
            this.cmbFinancialYearType.SelectedIndexChanged += new System.EventHandler(this.cmbFinancialYearType_SelectedIndexChanged);
            this.cmbFinancialYearType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // cmbFinancialYearValue
            // 
            this.cmbFinancialYearValue.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFinancialYearValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFinancialYearValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFinancialYearValue.FormattingEnabled = true;
            this.cmbFinancialYearValue.Location = new System.Drawing.Point(151, 0);
            this.cmbFinancialYearValue.Name = "cmbFinancialYearValue";
            this.cmbFinancialYearValue.Size = new System.Drawing.Size(113, 22);
            this.cmbFinancialYearValue.TabIndex = 1;
            this.cmbFinancialYearValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // lblCompanyNameWarning
            // 
            this.lblCompanyNameWarning.AutoSize = true;
            this.lblCompanyNameWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompanyNameWarning.ForeColor = System.Drawing.Color.Red;
            this.lblCompanyNameWarning.Image = WELMERIO.Properties.Resources.Warning16;
            this.lblCompanyNameWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompanyNameWarning.Location = new System.Drawing.Point(91, 79);
            this.lblCompanyNameWarning.Name = "lblCompanyNameWarning";
            this.lblCompanyNameWarning.Padding = new System.Windows.Forms.Padding(0, 3, 0, 6);
            this.lblCompanyNameWarning.Size = new System.Drawing.Size(554, 22);
            this.lblCompanyNameWarning.TabIndex = 5;
            this.lblCompanyNameWarning.Text = "      Company name cannot be changed once registered!";
            this.lblCompanyNameWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCompanyNameWarning.Visible = false;
            // 
            // tpCopyInfo
            // 
            this.tpCopyInfo.Controls.Add(this.tlpCompCopyParam);
            this.tpCopyInfo.Location = new System.Drawing.Point(4, 22);
            this.tpCopyInfo.Name = "tpCopyInfo";
            this.tpCopyInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpCopyInfo.Size = new System.Drawing.Size(654, 408);
            this.tpCopyInfo.TabIndex = 1;
            this.tpCopyInfo.UseVisualStyleBackColor = true;
            // 
            // tlpCompCopyParam
            // 
            this.tlpCompCopyParam.ColumnCount = 1;
            this.tlpCompCopyParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCompCopyParam.Controls.Add(this.panCompCopySelectOption, 0, 0);
            this.tlpCompCopyParam.Controls.Add(this.groupBox5, 0, 5);
            this.tlpCompCopyParam.Controls.Add(this.groupBox1, 0, 1);
            this.tlpCompCopyParam.Controls.Add(this.groupBox4, 0, 4);
            this.tlpCompCopyParam.Controls.Add(this.groupBox2, 0, 2);
            this.tlpCompCopyParam.Controls.Add(this.groupBox3, 0, 3);
            this.tlpCompCopyParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCompCopyParam.Location = new System.Drawing.Point(3, 3);
            this.tlpCompCopyParam.Name = "tlpCompCopyParam";
            this.tlpCompCopyParam.RowCount = 7;
            this.tlpCompCopyParam.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompCopyParam.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompCopyParam.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompCopyParam.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompCopyParam.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompCopyParam.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCompCopyParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCompCopyParam.Size = new System.Drawing.Size(648, 402);
            this.tlpCompCopyParam.TabIndex = 0;
            // 
            // panCompCopySelectOption
            // 
            this.panCompCopySelectOption.Controls.Add(this.chkNewCompFromSameComp);
            this.panCompCopySelectOption.Controls.Add(this.label7);
            this.panCompCopySelectOption.Controls.Add(this.label6);
            this.panCompCopySelectOption.Controls.Add(this.lnkCompCopyParamSelectAll);
            this.panCompCopySelectOption.Controls.Add(this.lnkCompCopyParamSelectNone);
            this.panCompCopySelectOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCompCopySelectOption.Location = new System.Drawing.Point(3, 3);
            this.panCompCopySelectOption.Name = "panCompCopySelectOption";
            this.panCompCopySelectOption.Size = new System.Drawing.Size(642, 40);
            this.panCompCopySelectOption.TabIndex = 0;
            // 
            // chkNewCompFromSameComp
            // 
            this.chkNewCompFromSameComp.AutoSize = true;
            this.chkNewCompFromSameComp.Location = new System.Drawing.Point(11, 13);
            this.chkNewCompFromSameComp.Name = "chkNewCompFromSameComp";
            this.chkNewCompFromSameComp.Size = new System.Drawing.Size(329, 17);
            this.chkNewCompFromSameComp.TabIndex = 4;
            this.chkNewCompFromSameComp.Text = "The new company is another financial year of selected company";
            this.chkNewCompFromSameComp.UseVisualStyleBackColor = true;
            this.chkNewCompFromSameComp.CheckedChanged += new System.EventHandler(this.chkNewCompFromSameComp_CheckedChanged);
            this.chkNewCompFromSameComp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(595, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(9, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "|";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(528, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Select";
            // 
            // lnkCompCopyParamSelectAll
            // 
            this.lnkCompCopyParamSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkCompCopyParamSelectAll.AutoSize = true;
            this.lnkCompCopyParamSelectAll.Location = new System.Drawing.Point(571, 20);
            this.lnkCompCopyParamSelectAll.Name = "lnkCompCopyParamSelectAll";
            this.lnkCompCopyParamSelectAll.Size = new System.Drawing.Size(18, 13);
            this.lnkCompCopyParamSelectAll.TabIndex = 1;
            this.lnkCompCopyParamSelectAll.TabStop = true;
            this.lnkCompCopyParamSelectAll.Text = "All";
            this.lnkCompCopyParamSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCompCopyParamSelectAll_LinkClicked);
            // 
            // lnkCompCopyParamSelectNone
            // 
            this.lnkCompCopyParamSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkCompCopyParamSelectNone.AutoSize = true;
            this.lnkCompCopyParamSelectNone.Location = new System.Drawing.Point(606, 20);
            this.lnkCompCopyParamSelectNone.Name = "lnkCompCopyParamSelectNone";
            this.lnkCompCopyParamSelectNone.Size = new System.Drawing.Size(33, 13);
            this.lnkCompCopyParamSelectNone.TabIndex = 3;
            this.lnkCompCopyParamSelectNone.TabStop = true;
            this.lnkCompCopyParamSelectNone.Text = "None";
            this.lnkCompCopyParamSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCompCopyParamSelectNone_LinkClicked);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkSaleDiscountMaster);
            this.groupBox5.Controls.Add(this.chkSaleTaxMaster);
            this.groupBox5.Controls.Add(this.chkSaleRateMaster);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(3, 355);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(642, 42);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Sale Discount, Tax and Rate";
            // 
            // chkSaleDiscountMaster
            // 
            this.chkSaleDiscountMaster.AutoSize = true;
            this.chkSaleDiscountMaster.Checked = true;
            this.chkSaleDiscountMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaleDiscountMaster.Location = new System.Drawing.Point(11, 19);
            this.chkSaleDiscountMaster.Name = "chkSaleDiscountMaster";
            this.chkSaleDiscountMaster.Size = new System.Drawing.Size(103, 17);
            this.chkSaleDiscountMaster.TabIndex = 0;
            this.chkSaleDiscountMaster.Text = "Discount Master";
            this.chkSaleDiscountMaster.UseVisualStyleBackColor = true;
            this.chkSaleDiscountMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkSaleTaxMaster
            // 
            this.chkSaleTaxMaster.AutoSize = true;
            this.chkSaleTaxMaster.Checked = true;
            this.chkSaleTaxMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaleTaxMaster.Location = new System.Drawing.Point(194, 16);
            this.chkSaleTaxMaster.Name = "chkSaleTaxMaster";
            this.chkSaleTaxMaster.Size = new System.Drawing.Size(79, 17);
            this.chkSaleTaxMaster.TabIndex = 1;
            this.chkSaleTaxMaster.Text = "Tax Master";
            this.chkSaleTaxMaster.UseVisualStyleBackColor = true;
            this.chkSaleTaxMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkSaleRateMaster
            // 
            this.chkSaleRateMaster.AutoSize = true;
            this.chkSaleRateMaster.Checked = true;
            this.chkSaleRateMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaleRateMaster.Location = new System.Drawing.Point(334, 16);
            this.chkSaleRateMaster.Name = "chkSaleRateMaster";
            this.chkSaleRateMaster.Size = new System.Drawing.Size(84, 17);
            this.chkSaleRateMaster.TabIndex = 2;
            this.chkSaleRateMaster.Text = "Rate Master";
            this.chkSaleRateMaster.UseVisualStyleBackColor = true;
            this.chkSaleRateMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkNoCarryNominalACBalance);
            this.groupBox1.Controls.Add(this.chkCostCenterMaster);
            this.groupBox1.Controls.Add(this.cmbGeneralLedgerOpeningBalance);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.chkGeneralLedgerMaster);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(642, 80);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General Ledger";
            // 
            // chkNoCarryNominalACBalance
            // 
            this.chkNoCarryNominalACBalance.AutoSize = true;
            this.chkNoCarryNominalACBalance.Checked = true;
            this.chkNoCarryNominalACBalance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoCarryNominalACBalance.Location = new System.Drawing.Point(334, 12);
            this.chkNoCarryNominalACBalance.Name = "chkNoCarryNominalACBalance";
            this.chkNoCarryNominalACBalance.Size = new System.Drawing.Size(189, 30);
            this.chkNoCarryNominalACBalance.TabIndex = 2;
            this.chkNoCarryNominalACBalance.Text = "Do Not Carry Nominal a/c balance\r\n(Trading/PL ledger item)";
            this.chkNoCarryNominalACBalance.UseVisualStyleBackColor = true;
            this.chkNoCarryNominalACBalance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkCostCenterMaster
            // 
            this.chkCostCenterMaster.AutoSize = true;
            this.chkCostCenterMaster.Checked = true;
            this.chkCostCenterMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCostCenterMaster.Location = new System.Drawing.Point(194, 19);
            this.chkCostCenterMaster.Name = "chkCostCenterMaster";
            this.chkCostCenterMaster.Size = new System.Drawing.Size(116, 17);
            this.chkCostCenterMaster.TabIndex = 1;
            this.chkCostCenterMaster.Text = "Cost Center Master";
            this.chkCostCenterMaster.UseVisualStyleBackColor = true;
            this.chkCostCenterMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // cmbGeneralLedgerOpeningBalance
            // 
            this.cmbGeneralLedgerOpeningBalance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGeneralLedgerOpeningBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGeneralLedgerOpeningBalance.FormattingEnabled = true;
            this.cmbGeneralLedgerOpeningBalance.Items.AddRange(new object[] {
            "Set to Zero (0.00)",
            "Set to Current Opening",
            "Set to Current Closing"});
            this.cmbGeneralLedgerOpeningBalance.Location = new System.Drawing.Point(103, 46);
            this.cmbGeneralLedgerOpeningBalance.Name = "cmbGeneralLedgerOpeningBalance";
            this.cmbGeneralLedgerOpeningBalance.Size = new System.Drawing.Size(178, 21);
            this.cmbGeneralLedgerOpeningBalance.TabIndex = 4;
            this.cmbGeneralLedgerOpeningBalance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Opening Balance";
            // 
            // chkGeneralLedgerMaster
            // 
            this.chkGeneralLedgerMaster.AutoSize = true;
            this.chkGeneralLedgerMaster.Checked = true;
            this.chkGeneralLedgerMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGeneralLedgerMaster.Location = new System.Drawing.Point(11, 19);
            this.chkGeneralLedgerMaster.Name = "chkGeneralLedgerMaster";
            this.chkGeneralLedgerMaster.Size = new System.Drawing.Size(134, 17);
            this.chkGeneralLedgerMaster.TabIndex = 0;
            this.chkGeneralLedgerMaster.Text = "General Ledger Master";
            this.chkGeneralLedgerMaster.UseVisualStyleBackColor = true;
            this.chkGeneralLedgerMaster.CheckedChanged += new System.EventHandler(this.chkGeneralLedgerMaster_CheckedChanged);
            this.chkGeneralLedgerMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkPurchaseDiscountMaster);
            this.groupBox4.Controls.Add(this.chkPurchaseTaxMaster);
            this.groupBox4.Controls.Add(this.chkPurchaseRateMaster);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 307);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(642, 42);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Purchase Discount, Tax and Rate";
            // 
            // chkPurchaseDiscountMaster
            // 
            this.chkPurchaseDiscountMaster.AutoSize = true;
            this.chkPurchaseDiscountMaster.Checked = true;
            this.chkPurchaseDiscountMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPurchaseDiscountMaster.Location = new System.Drawing.Point(11, 19);
            this.chkPurchaseDiscountMaster.Name = "chkPurchaseDiscountMaster";
            this.chkPurchaseDiscountMaster.Size = new System.Drawing.Size(103, 17);
            this.chkPurchaseDiscountMaster.TabIndex = 0;
            this.chkPurchaseDiscountMaster.Text = "Discount Master";
            this.chkPurchaseDiscountMaster.UseVisualStyleBackColor = true;
            this.chkPurchaseDiscountMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkPurchaseTaxMaster
            // 
            this.chkPurchaseTaxMaster.AutoSize = true;
            this.chkPurchaseTaxMaster.Checked = true;
            this.chkPurchaseTaxMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPurchaseTaxMaster.Location = new System.Drawing.Point(194, 16);
            this.chkPurchaseTaxMaster.Name = "chkPurchaseTaxMaster";
            this.chkPurchaseTaxMaster.Size = new System.Drawing.Size(79, 17);
            this.chkPurchaseTaxMaster.TabIndex = 1;
            this.chkPurchaseTaxMaster.Text = "Tax Master";
            this.chkPurchaseTaxMaster.UseVisualStyleBackColor = true;
            this.chkPurchaseTaxMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkPurchaseRateMaster
            // 
            this.chkPurchaseRateMaster.AutoSize = true;
            this.chkPurchaseRateMaster.Checked = true;
            this.chkPurchaseRateMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPurchaseRateMaster.Location = new System.Drawing.Point(334, 16);
            this.chkPurchaseRateMaster.Name = "chkPurchaseRateMaster";
            this.chkPurchaseRateMaster.Size = new System.Drawing.Size(84, 17);
            this.chkPurchaseRateMaster.TabIndex = 2;
            this.chkPurchaseRateMaster.Text = "Rate Master";
            this.chkPurchaseRateMaster.UseVisualStyleBackColor = true;
            this.chkPurchaseRateMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbPartyLedgerOpeningBalance);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.chkPartyLedgerMaster);
            this.groupBox2.Controls.Add(this.chkPartyGroup);
            this.groupBox2.Controls.Add(this.chkPartyCategory);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 135);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(642, 80);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Party Ledger";
            // 
            // cmbPartyLedgerOpeningBalance
            // 
            this.cmbPartyLedgerOpeningBalance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPartyLedgerOpeningBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPartyLedgerOpeningBalance.FormattingEnabled = true;
            this.cmbPartyLedgerOpeningBalance.Items.AddRange(new object[] {
            "Set to Zero (0.00)",
            "Set to Current Opening",
            "Set to Current Closing"});
            this.cmbPartyLedgerOpeningBalance.Location = new System.Drawing.Point(103, 46);
            this.cmbPartyLedgerOpeningBalance.Name = "cmbPartyLedgerOpeningBalance";
            this.cmbPartyLedgerOpeningBalance.Size = new System.Drawing.Size(178, 21);
            this.cmbPartyLedgerOpeningBalance.TabIndex = 4;
            this.cmbPartyLedgerOpeningBalance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Opening Balance";
            // 
            // chkPartyLedgerMaster
            // 
            this.chkPartyLedgerMaster.AutoSize = true;
            this.chkPartyLedgerMaster.Checked = true;
            this.chkPartyLedgerMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPartyLedgerMaster.Location = new System.Drawing.Point(11, 19);
            this.chkPartyLedgerMaster.Name = "chkPartyLedgerMaster";
            this.chkPartyLedgerMaster.Size = new System.Drawing.Size(121, 17);
            this.chkPartyLedgerMaster.TabIndex = 0;
            this.chkPartyLedgerMaster.Text = "Party Ledger Master";
            this.chkPartyLedgerMaster.UseVisualStyleBackColor = true;
            this.chkPartyLedgerMaster.CheckedChanged += new System.EventHandler(this.chkPartyLedgerMaster_CheckedChanged);
            this.chkPartyLedgerMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkPartyGroup
            // 
            this.chkPartyGroup.AutoSize = true;
            this.chkPartyGroup.Checked = true;
            this.chkPartyGroup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPartyGroup.Location = new System.Drawing.Point(194, 19);
            this.chkPartyGroup.Name = "chkPartyGroup";
            this.chkPartyGroup.Size = new System.Drawing.Size(55, 17);
            this.chkPartyGroup.TabIndex = 1;
            this.chkPartyGroup.Text = "Group";
            this.chkPartyGroup.UseVisualStyleBackColor = true;
            this.chkPartyGroup.CheckedChanged += new System.EventHandler(this.chkPartyGroup_CheckedChanged);
            this.chkPartyGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkPartyCategory
            // 
            this.chkPartyCategory.AutoSize = true;
            this.chkPartyCategory.Checked = true;
            this.chkPartyCategory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPartyCategory.Location = new System.Drawing.Point(334, 19);
            this.chkPartyCategory.Name = "chkPartyCategory";
            this.chkPartyCategory.Size = new System.Drawing.Size(68, 17);
            this.chkPartyCategory.TabIndex = 2;
            this.chkPartyCategory.Text = "Category";
            this.chkPartyCategory.UseVisualStyleBackColor = true;
            this.chkPartyCategory.CheckedChanged += new System.EventHandler(this.chkPartyCategory_CheckedChanged);
            this.chkPartyCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkUpdateAverageRate);
            this.groupBox3.Controls.Add(this.cmbProductOpeningBalance);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.chkProductMaster);
            this.groupBox3.Controls.Add(this.chkProductGroup);
            this.groupBox3.Controls.Add(this.chkProductCategory);
            this.groupBox3.Controls.Add(this.chkProductionFormula);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 221);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(642, 80);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Product";
            // 
            // chkUpdateAverageRate
            // 
            this.chkUpdateAverageRate.AutoSize = true;
            this.chkUpdateAverageRate.Checked = true;
            this.chkUpdateAverageRate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateAverageRate.Location = new System.Drawing.Point(487, 41);
            this.chkUpdateAverageRate.Name = "chkUpdateAverageRate";
            this.chkUpdateAverageRate.Size = new System.Drawing.Size(142, 30);
            this.chkUpdateAverageRate.TabIndex = 4;
            this.chkUpdateAverageRate.Text = "Update Opening Rate to\r\nAverage Closing Rate";
            this.chkUpdateAverageRate.UseVisualStyleBackColor = true;
            this.chkUpdateAverageRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // cmbProductOpeningBalance
            // 
            this.cmbProductOpeningBalance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbProductOpeningBalance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductOpeningBalance.FormattingEnabled = true;
            this.cmbProductOpeningBalance.Items.AddRange(new object[] {
            "Set to Zero (0.00)",
            "Set to Current Opening",
            "Set to Current Closing"});
            this.cmbProductOpeningBalance.Location = new System.Drawing.Point(103, 46);
            this.cmbProductOpeningBalance.Name = "cmbProductOpeningBalance";
            this.cmbProductOpeningBalance.Size = new System.Drawing.Size(178, 21);
            this.cmbProductOpeningBalance.TabIndex = 6;
            this.cmbProductOpeningBalance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Opening Balance";
            // 
            // chkProductMaster
            // 
            this.chkProductMaster.AutoSize = true;
            this.chkProductMaster.Checked = true;
            this.chkProductMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProductMaster.Location = new System.Drawing.Point(11, 19);
            this.chkProductMaster.Name = "chkProductMaster";
            this.chkProductMaster.Size = new System.Drawing.Size(98, 17);
            this.chkProductMaster.TabIndex = 0;
            this.chkProductMaster.Text = "Product Master";
            this.chkProductMaster.UseVisualStyleBackColor = true;
            this.chkProductMaster.CheckedChanged += new System.EventHandler(this.chkProductMaster_CheckedChanged);
            this.chkProductMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkProductGroup
            // 
            this.chkProductGroup.AutoSize = true;
            this.chkProductGroup.Checked = true;
            this.chkProductGroup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProductGroup.Location = new System.Drawing.Point(194, 19);
            this.chkProductGroup.Name = "chkProductGroup";
            this.chkProductGroup.Size = new System.Drawing.Size(55, 17);
            this.chkProductGroup.TabIndex = 1;
            this.chkProductGroup.Text = "Group";
            this.chkProductGroup.UseVisualStyleBackColor = true;
            this.chkProductGroup.CheckedChanged += new System.EventHandler(this.chkProductGroup_CheckedChanged);
            this.chkProductGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkProductCategory
            // 
            this.chkProductCategory.AutoSize = true;
            this.chkProductCategory.Checked = true;
            this.chkProductCategory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProductCategory.Location = new System.Drawing.Point(334, 19);
            this.chkProductCategory.Name = "chkProductCategory";
            this.chkProductCategory.Size = new System.Drawing.Size(68, 17);
            this.chkProductCategory.TabIndex = 2;
            this.chkProductCategory.Text = "Category";
            this.chkProductCategory.UseVisualStyleBackColor = true;
            this.chkProductCategory.CheckedChanged += new System.EventHandler(this.chkProductCategory_CheckedChanged);
            this.chkProductCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // chkProductionFormula
            // 
            this.chkProductionFormula.AutoSize = true;
            this.chkProductionFormula.Checked = true;
            this.chkProductionFormula.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProductionFormula.Location = new System.Drawing.Point(487, 19);
            this.chkProductionFormula.Name = "chkProductionFormula";
            this.chkProductionFormula.Size = new System.Drawing.Size(117, 17);
            this.chkProductionFormula.TabIndex = 3;
            this.chkProductionFormula.Text = "Production Formula";
            this.chkProductionFormula.UseVisualStyleBackColor = true;
            this.chkProductionFormula.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnyControl_MoveFocusNext);
            // 
            // tpConfirmation
            // 
            this.tpConfirmation.Controls.Add(this.panFinish);
            this.tpConfirmation.Location = new System.Drawing.Point(4, 22);
            this.tpConfirmation.Name = "tpConfirmation";
            this.tpConfirmation.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfirmation.Size = new System.Drawing.Size(654, 408);
            this.tpConfirmation.TabIndex = 2;
            this.tpConfirmation.UseVisualStyleBackColor = true;
            // 
            // panFinish
            // 
            this.panFinish.Controls.Add(this.dgvResult);
            this.panFinish.Controls.Add(this.progBar);
            this.panFinish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panFinish.Location = new System.Drawing.Point(3, 3);
            this.panFinish.Name = "panFinish";
            this.panFinish.Size = new System.Drawing.Size(648, 402);
            this.panFinish.TabIndex = 0;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResult.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvResult.ColumnHeadersVisible = false;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colValue});
            this.dgvResult.ContextMenuStrip = this.mnuCtx;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResult.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.GridColor = System.Drawing.SystemColors.Window;
            this.dgvResult.Location = new System.Drawing.Point(0, 0);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvResult.Size = new System.Drawing.Size(648, 392);
            this.dgvResult.StandardTab = true;
            this.dgvResult.TabIndex = 2;
            this.dgvResult.SelectionChanged += new System.EventHandler(this.dgvResult_SelectionChanged);
            // 
            // colIcon
            // 
            this.colIcon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "System.Drawing.Bitmap";
            this.colIcon.DefaultCellStyle = dataGridViewCellStyle3;
            this.colIcon.HeaderText = "";
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Width = 5;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "";
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // progBar
            // 
            this.progBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progBar.Location = new System.Drawing.Point(0, 392);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(648, 10);
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progBar.TabIndex = 1;
            this.progBar.Visible = false;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.lblMessage);
            this.picHeader.Controls.Add(this.lblServerName);
            this.picHeader.Controls.Add(this.lblServerCaption);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(662, 38);
            this.picHeader.TabIndex = 26;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Location = new System.Drawing.Point(12, 11);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(243, 13);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Tag = "Unknown";
            this.lblMessage.Text = "Please Provide New Company Information";
            // 
            // lblServerName
            // 
            this.lblServerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerName.BackColor = System.Drawing.Color.Transparent;
            this.lblServerName.ForeColor = System.Drawing.Color.White;
            this.lblServerName.Location = new System.Drawing.Point(357, 20);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(301, 13);
            this.lblServerName.TabIndex = 2;
            this.lblServerName.Text = "Localhost";
            this.lblServerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblServerCaption
            // 
            this.lblServerCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerCaption.AutoSize = true;
            this.lblServerCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblServerCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerCaption.ForeColor = System.Drawing.Color.Gold;
            this.lblServerCaption.Location = new System.Drawing.Point(611, 5);
            this.lblServerCaption.Name = "lblServerCaption";
            this.lblServerCaption.Size = new System.Drawing.Size(44, 13);
            this.lblServerCaption.TabIndex = 3;
            this.lblServerCaption.Text = "Server";
            // 
            // CreateCompanyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 502);
            this.Controls.Add(this.tabMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "CreateCompanyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Company Creation Dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.panBottom.ResumeLayout(false);
            this.mnuCtx.ResumeLayout(false);
            this.tabMiddle.ResumeLayout(false);
            this.tpCompInfo.ResumeLayout(false);
            this.panCompanyInfo.ResumeLayout(false);
            this.tlpCompInfo.ResumeLayout(false);
            this.tlpCompInfo.PerformLayout();
            this.panCompInfoFA.ResumeLayout(false);
            this.tpCopyInfo.ResumeLayout(false);
            this.tlpCompCopyParam.ResumeLayout(false);
            this.panCompCopySelectOption.ResumeLayout(false);
            this.panCompCopySelectOption.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tpConfirmation.ResumeLayout(false);
            this.panFinish.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblServerCaption;
        private WELMERIO.Controls.Extended.PanelExtended panCompanyInfo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCompanyAlias;
        private System.Windows.Forms.Label label68;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCompanyName;
        private System.Windows.Forms.Label label9;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.ButtonExtended cmdNext;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbFinancialYearType;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbTemplate;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.BackgroundWorker bgwCreateDBWithTemplate;
        private WELMERIO.Controls.Extended.PanelExtended panFinish;
        private System.Windows.Forms.ProgressBar progBar;
        private WELMERIO.Controls.Extended.ButtonExtended cmdPrevious;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSaleRateMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSaleTaxMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSaleDiscountMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkPurchaseRateMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkPurchaseTaxMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkPurchaseDiscountMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkProductionFormula;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkProductCategory;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkProductGroup;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkProductMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkPartyCategory;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkPartyGroup;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkPartyLedgerMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkGeneralLedgerMaster;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbProductOpeningBalance;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbPartyLedgerOpeningBalance;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbGeneralLedgerOpeningBalance;
        private System.Windows.Forms.Label label3;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCompCopyParam;
        private WELMERIO.Controls.Extended.PanelExtended panCompCopySelectOption;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkCompCopyParamSelectAll;
        private WELMERIO.Controls.Extended.LinkLabelExtended lnkCompCopyParamSelectNone;
        private WELMERIO.Controls.Extended.TabControlExtended tabMiddle;
        private System.Windows.Forms.TabPage tpCompInfo;
        private System.Windows.Forms.TabPage tpCopyInfo;
        private System.Windows.Forms.TabPage tpConfirmation;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkNewCompFromSameComp;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCompInfo;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkUseNewCompNameAlias;
        private WELMERIO.Controls.Extended.PanelExtended panCompInfoFA;
        private System.ComponentModel.BackgroundWorker bgwCreateDBFromCopy;
        private WELMERIO.Controls.Extended.RDataGridView dgvResult;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.ContextMenuStrip mnuCtx;
        private System.Windows.Forms.ToolStripMenuItem mnuCtxExport;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkCostCenterMaster;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkNoCarryNominalACBalance;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkUpdateAverageRate;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbFinancialYearValue;
        private System.Windows.Forms.Label lblCompanyNameWarning;
    }
}
