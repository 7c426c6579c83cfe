namespace WELMERIO.Forms
{
    partial class HSNSACMaster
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbEntryForm = new System.Windows.Forms.GroupBox();
            this.tlpBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.tlpTaxRuleBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbRateCondition = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblRateNote = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbTaxBase = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label7 = new System.Windows.Forms.Label();
            this.numTaxPercent = new WELMERIO.Controls.Extended.NumberBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelExtended1 = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblDateEnd = new System.Windows.Forms.Label();
            this.dtpEndDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.chkSetEndDate = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.dtpStartDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.label5 = new System.Windows.Forms.Label();
            this.panRateConditionInput = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdAddTaxRule = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblRateAnd = new System.Windows.Forms.Label();
            this.numRate2 = new WELMERIO.Controls.Extended.NumberBox();
            this.numRate1 = new WELMERIO.Controls.Extended.NumberBox();
            this.dgvRateConditions = new System.Windows.Forms.DataGridView();
            this.colRuleStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRuleEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaxPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTaxBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRateStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRateEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpHSNBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtHSNChapterDescription = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHSNCode = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbHSNChapter = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHSNDescription = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTaxMasterDisableWarning = new System.Windows.Forms.Label();
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.vdgvMasterListing = new WELMERIO.Controls.Custom.VDataGridView();
            this.mnuCtxMasterListing = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMasterEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMasterDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tssMasterSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMasterRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.gbEntryForm.SuspendLayout();
            this.tlpBase.SuspendLayout();
            this.tlpTaxRuleBase.SuspendLayout();
            this.panelExtended1.SuspendLayout();
            this.panRateConditionInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRateConditions)).BeginInit();
            this.tlpHSNBase.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.mnuCtxMasterListing.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.tlpBase);
            this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEntryForm.Location = new System.Drawing.Point(0, 0);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(616, 293);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 2;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBase.Controls.Add(this.tlpTaxRuleBase, 1, 0);
            this.tlpBase.Controls.Add(this.tlpHSNBase, 0, 0);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(3, 16);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 1;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Size = new System.Drawing.Size(610, 274);
            this.tlpBase.TabIndex = 0;
            // 
            // tlpTaxRuleBase
            // 
            this.tlpTaxRuleBase.ColumnCount = 1;
            this.tlpTaxRuleBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTaxRuleBase.Controls.Add(this.cmbRateCondition, 0, 6);
            this.tlpTaxRuleBase.Controls.Add(this.lblRateNote, 0, 9);
            this.tlpTaxRuleBase.Controls.Add(this.label8, 0, 5);
            this.tlpTaxRuleBase.Controls.Add(this.cmbTaxBase, 0, 4);
            this.tlpTaxRuleBase.Controls.Add(this.label7, 0, 3);
            this.tlpTaxRuleBase.Controls.Add(this.numTaxPercent, 0, 2);
            this.tlpTaxRuleBase.Controls.Add(this.label6, 0, 1);
            this.tlpTaxRuleBase.Controls.Add(this.panelExtended1, 0, 0);
            this.tlpTaxRuleBase.Controls.Add(this.panRateConditionInput, 0, 7);
            this.tlpTaxRuleBase.Controls.Add(this.dgvRateConditions, 0, 8);
            this.tlpTaxRuleBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTaxRuleBase.Location = new System.Drawing.Point(237, 3);
            this.tlpTaxRuleBase.Name = "tlpTaxRuleBase";
            this.tlpTaxRuleBase.RowCount = 10;
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTaxRuleBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaxRuleBase.Size = new System.Drawing.Size(370, 268);
            this.tlpTaxRuleBase.TabIndex = 0;
            // 
            // cmbRateCondition
            // 
            this.cmbRateCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbRateCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRateCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRateCondition.FormattingEnabled = true;
            this.cmbRateCondition.Items.AddRange(new object[] {
            "Not Applicable",
            "Greater than or Equal to (>=)",
            "Less than or Equal to (<=)",
            "Between (>= and <=)"});
            this.cmbRateCondition.Location = new System.Drawing.Point(3, 143);
            this.cmbRateCondition.Name = "cmbRateCondition";
            this.cmbRateCondition.Size = new System.Drawing.Size(364, 21);
            this.cmbRateCondition.TabIndex = 6;
            this.cmbRateCondition.SelectedIndexChanged += new System.EventHandler(this.cmbRateCondition_SelectedIndexChanged);
            this.cmbRateCondition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextTaxRuleControlOnEnterPress);
            // 
            // lblRateNote
            // 
            this.lblRateNote.AutoSize = true;
            this.lblRateNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRateNote.Location = new System.Drawing.Point(3, 255);
            this.lblRateNote.Name = "lblRateNote";
            this.lblRateNote.Size = new System.Drawing.Size(364, 13);
            this.lblRateNote.TabIndex = 3;
            this.lblRateNote.Text = "Note: All rates are in primary unit";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 127);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Rate &Condition";
            // 
            // cmbTaxBase
            // 
            this.cmbTaxBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTaxBase.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTaxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaxBase.FormattingEnabled = true;
            this.cmbTaxBase.Location = new System.Drawing.Point(3, 103);
            this.cmbTaxBase.Name = "cmbTaxBase";
            this.cmbTaxBase.Size = new System.Drawing.Size(364, 21);
            this.cmbTaxBase.TabIndex = 4;
            this.cmbTaxBase.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextTaxRuleControlOnEnterPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 87);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Tax Base";
            // 
            // numTaxPercent
            // 
            this.numTaxPercent.DefaultDecimalPlace = 2;
            this.numTaxPercent.DefaultValueOnLeaveEmpty = "0.00";
            this.numTaxPercent.Location = new System.Drawing.Point(3, 64);
            this.numTaxPercent.MaxLength = 7;
            this.numTaxPercent.Name = "numTaxPercent";
            this.numTaxPercent.Size = new System.Drawing.Size(82, 20);
            this.numTaxPercent.TabIndex = 2;
            this.numTaxPercent.Text = "0.00";
            this.numTaxPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTaxPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextTaxRuleControlOnEnterPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "&Tax Percent";
            // 
            // panelExtended1
            // 
            this.panelExtended1.Controls.Add(this.lblDateEnd);
            this.panelExtended1.Controls.Add(this.dtpEndDate);
            this.panelExtended1.Controls.Add(this.chkSetEndDate);
            this.panelExtended1.Controls.Add(this.dtpStartDate);
            this.panelExtended1.Controls.Add(this.label5);
            this.panelExtended1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExtended1.Location = new System.Drawing.Point(0, 0);
            this.panelExtended1.Margin = new System.Windows.Forms.Padding(0);
            this.panelExtended1.Name = "panelExtended1";
            this.panelExtended1.Size = new System.Drawing.Size(370, 48);
            this.panelExtended1.TabIndex = 0;
            // 
            // lblDateEnd
            // 
            this.lblDateEnd.AutoSize = true;
            this.lblDateEnd.Location = new System.Drawing.Point(280, 5);
            this.lblDateEnd.Name = "lblDateEnd";
            this.lblDateEnd.Size = new System.Drawing.Size(77, 13);
            this.lblDateEnd.TabIndex = 3;
            this.lblDateEnd.Text = "Rule &End Date";
            this.lblDateEnd.Visible = false;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Location = new System.Drawing.Point(280, 22);
            this.dtpEndDate.MinimumSize = new System.Drawing.Size(82, 20);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(82, 20);
            this.dtpEndDate.TabIndex = 4;
            this.dtpEndDate.Visible = false;
            this.dtpEndDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextTaxRuleControlOnEnterPress);
            // 
            // chkSetEndDate
            // 
            this.chkSetEndDate.AutoSize = true;
            this.chkSetEndDate.Location = new System.Drawing.Point(132, 25);
            this.chkSetEndDate.Name = "chkSetEndDate";
            this.chkSetEndDate.Size = new System.Drawing.Size(115, 17);
            this.chkSetEndDate.TabIndex = 2;
            this.chkSetEndDate.Text = "Set Rule End Date";
            this.chkSetEndDate.UseVisualStyleBackColor = true;
            this.chkSetEndDate.CheckedChanged += new System.EventHandler(this.chkSetEndDate_CheckedChanged);
            this.chkSetEndDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextTaxRuleControlOnEnterPress);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Location = new System.Drawing.Point(3, 22);
            this.dtpStartDate.MinimumSize = new System.Drawing.Size(82, 20);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(82, 20);
            this.dtpStartDate.TabIndex = 1;
            this.dtpStartDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextTaxRuleControlOnEnterPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Rule Start &Date";
            // 
            // panRateConditionInput
            // 
            this.panRateConditionInput.Controls.Add(this.cmdAddTaxRule);
            this.panRateConditionInput.Controls.Add(this.lblRateAnd);
            this.panRateConditionInput.Controls.Add(this.numRate2);
            this.panRateConditionInput.Controls.Add(this.numRate1);
            this.panRateConditionInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRateConditionInput.Location = new System.Drawing.Point(0, 167);
            this.panRateConditionInput.Margin = new System.Windows.Forms.Padding(0);
            this.panRateConditionInput.Name = "panRateConditionInput";
            this.panRateConditionInput.Size = new System.Drawing.Size(370, 27);
            this.panRateConditionInput.TabIndex = 7;
            this.panRateConditionInput.Visible = false;
            // 
            // cmdAddTaxRule
            // 
            this.cmdAddTaxRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddTaxRule.Image = global::WELMERIO.Properties.Resources.Add16;
            this.cmdAddTaxRule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddTaxRule.Location = new System.Drawing.Point(275, 1);
            this.cmdAddTaxRule.Name = "cmdAddTaxRule";
            this.cmdAddTaxRule.Size = new System.Drawing.Size(87, 25);
            this.cmdAddTaxRule.TabIndex = 4;
            this.cmdAddTaxRule.Text = "      Add Rule";
            this.cmdAddTaxRule.UseVisualStyleBackColor = true;
            this.cmdAddTaxRule.Click += new System.EventHandler(this.cmdAddTaxRule_Click);
            // 
            // lblRateAnd
            // 
            this.lblRateAnd.AutoSize = true;
            this.lblRateAnd.Location = new System.Drawing.Point(91, 7);
            this.lblRateAnd.Name = "lblRateAnd";
            this.lblRateAnd.Size = new System.Drawing.Size(25, 13);
            this.lblRateAnd.TabIndex = 1;
            this.lblRateAnd.Text = "and";
            // 
            // numRate2
            // 
            this.numRate2.DefaultDecimalPlace = 2;
            this.numRate2.DefaultValueOnLeaveEmpty = "0.00";
            this.numRate2.Location = new System.Drawing.Point(120, 3);
            this.numRate2.MaxLength = 18;
            this.numRate2.Name = "numRate2";
            this.numRate2.Size = new System.Drawing.Size(82, 20);
            this.numRate2.TabIndex = 2;
            this.numRate2.Text = "0.00";
            this.numRate2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRate2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextTaxRuleControlOnEnterPress);
            // 
            // numRate1
            // 
            this.numRate1.DefaultDecimalPlace = 2;
            this.numRate1.DefaultValueOnLeaveEmpty = "0.00";
            this.numRate1.Location = new System.Drawing.Point(3, 3);
            this.numRate1.MaxLength = 18;
            this.numRate1.Name = "numRate1";
            this.numRate1.Size = new System.Drawing.Size(82, 20);
            this.numRate1.TabIndex = 0;
            this.numRate1.Text = "0.00";
            this.numRate1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRate1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextTaxRuleControlOnEnterPress);
            // 
            // dgvRateConditions
            // 
            this.dgvRateConditions.AllowUserToAddRows = false;
            this.dgvRateConditions.AllowUserToDeleteRows = false;
            this.dgvRateConditions.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRateConditions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRateConditions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRuleStart,
            this.colRuleEnd,
            this.colTaxPercent,
            this.colTaxBase,
            this.colRateStart,
            this.colRateEnd});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRateConditions.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRateConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRateConditions.Location = new System.Drawing.Point(3, 197);
            this.dgvRateConditions.MultiSelect = false;
            this.dgvRateConditions.Name = "dgvRateConditions";
            this.dgvRateConditions.ReadOnly = true;
            this.dgvRateConditions.RowHeadersVisible = false;
            this.dgvRateConditions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRateConditions.Size = new System.Drawing.Size(364, 55);
            this.dgvRateConditions.TabIndex = 8;
            this.dgvRateConditions.Visible = false;
            this.dgvRateConditions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvRateConditions_KeyDown);
            // 
            // colRuleStart
            // 
            this.colRuleStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colRuleStart.DataPropertyName = "dteStart";
            this.colRuleStart.HeaderText = "Rule-Start";
            this.colRuleStart.Name = "colRuleStart";
            this.colRuleStart.ReadOnly = true;
            this.colRuleStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRuleStart.Width = 60;
            // 
            // colRuleEnd
            // 
            this.colRuleEnd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colRuleEnd.DataPropertyName = "dteEnd";
            this.colRuleEnd.HeaderText = "Rule-End";
            this.colRuleEnd.Name = "colRuleEnd";
            this.colRuleEnd.ReadOnly = true;
            this.colRuleEnd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRuleEnd.Width = 57;
            // 
            // colTaxPercent
            // 
            this.colTaxPercent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.colTaxPercent.DataPropertyName = "dTaxPercent";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colTaxPercent.DefaultCellStyle = dataGridViewCellStyle2;
            this.colTaxPercent.HeaderText = "Tax%";
            this.colTaxPercent.Name = "colTaxPercent";
            this.colTaxPercent.ReadOnly = true;
            this.colTaxPercent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTaxPercent.Width = 39;
            // 
            // colTaxBase
            // 
            this.colTaxBase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTaxBase.DataPropertyName = "vTaxBase";
            this.colTaxBase.HeaderText = "Tax-Base";
            this.colTaxBase.MinimumWidth = 80;
            this.colTaxBase.Name = "colTaxBase";
            this.colTaxBase.ReadOnly = true;
            this.colTaxBase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colRateStart
            // 
            this.colRateStart.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colRateStart.DataPropertyName = "dRateStart";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "0.00";
            this.colRateStart.DefaultCellStyle = dataGridViewCellStyle3;
            this.colRateStart.HeaderText = "Rate-Start";
            this.colRateStart.Name = "colRateStart";
            this.colRateStart.ReadOnly = true;
            this.colRateStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRateStart.Width = 61;
            // 
            // colRateEnd
            // 
            this.colRateEnd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colRateEnd.DataPropertyName = "dRateEnd";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00";
            this.colRateEnd.DefaultCellStyle = dataGridViewCellStyle4;
            this.colRateEnd.HeaderText = "Rate-End";
            this.colRateEnd.Name = "colRateEnd";
            this.colRateEnd.ReadOnly = true;
            this.colRateEnd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRateEnd.Width = 58;
            // 
            // tlpHSNBase
            // 
            this.tlpHSNBase.ColumnCount = 1;
            this.tlpHSNBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHSNBase.Controls.Add(this.label1, 0, 0);
            this.tlpHSNBase.Controls.Add(this.txtHSNChapterDescription, 0, 7);
            this.tlpHSNBase.Controls.Add(this.label4, 0, 6);
            this.tlpHSNBase.Controls.Add(this.txtHSNCode, 0, 1);
            this.tlpHSNBase.Controls.Add(this.label2, 0, 2);
            this.tlpHSNBase.Controls.Add(this.cmbHSNChapter, 0, 5);
            this.tlpHSNBase.Controls.Add(this.label3, 0, 4);
            this.tlpHSNBase.Controls.Add(this.txtHSNDescription, 0, 3);
            this.tlpHSNBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHSNBase.Location = new System.Drawing.Point(3, 3);
            this.tlpHSNBase.Name = "tlpHSNBase";
            this.tlpHSNBase.RowCount = 8;
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHSNBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpHSNBase.Size = new System.Drawing.Size(228, 268);
            this.tlpHSNBase.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(222, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&HSN / SAC Code";
            // 
            // txtHSNChapterDescription
            // 
            this.txtHSNChapterDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHSNChapterDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHSNChapterDescription.Location = new System.Drawing.Point(3, 189);
            this.txtHSNChapterDescription.Multiline = true;
            this.txtHSNChapterDescription.Name = "txtHSNChapterDescription";
            this.txtHSNChapterDescription.ReadOnly = true;
            this.txtHSNChapterDescription.Size = new System.Drawing.Size(222, 76);
            this.txtHSNChapterDescription.TabIndex = 7;
            this.txtHSNChapterDescription.TabStop = false;
            this.txtHSNChapterDescription.Text = "Please choose a chapter to see its description";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 173);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(222, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Description by Chapter";
            // 
            // txtHSNCode
            // 
            this.txtHSNCode.Location = new System.Drawing.Point(3, 16);
            this.txtHSNCode.MaxLength = 8;
            this.txtHSNCode.Name = "txtHSNCode";
            this.txtHSNCode.Size = new System.Drawing.Size(173, 20);
            this.txtHSNCode.TabIndex = 1;
            this.txtHSNCode.TrimTextOnLeave = true;
            this.txtHSNCode.TextChanged += new System.EventHandler(this.txtHSNCode_TextChanged);
            this.txtHSNCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHSNCode_KeyDown);
            this.txtHSNCode.Leave += new System.EventHandler(this.txtHSNCode_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(222, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "&Goods / Service Description";
            // 
            // cmbHSNChapter
            // 
            this.cmbHSNChapter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbHSNChapter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbHSNChapter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHSNChapter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHSNChapter.IntegralHeight = false;
            this.cmbHSNChapter.Location = new System.Drawing.Point(3, 149);
            this.cmbHSNChapter.Name = "cmbHSNChapter";
            this.cmbHSNChapter.Size = new System.Drawing.Size(173, 21);
            this.cmbHSNChapter.TabIndex = 5;
            this.cmbHSNChapter.Tag = "0";
            this.cmbHSNChapter.SelectedIndexChanged += new System.EventHandler(this.cmbHSNChapter_SelectedIndexChanged);
            this.cmbHSNChapter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbHSNChapter_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(222, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Chapter Code";
            // 
            // txtHSNDescription
            // 
            this.txtHSNDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHSNDescription.Location = new System.Drawing.Point(3, 55);
            this.txtHSNDescription.Multiline = true;
            this.txtHSNDescription.Name = "txtHSNDescription";
            this.txtHSNDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtHSNDescription.Size = new System.Drawing.Size(222, 75);
            this.txtHSNDescription.TabIndex = 3;
            this.txtHSNDescription.TrimTextOnLeave = true;
            this.txtHSNDescription.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHSNDescription_KeyDown);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(924, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 25);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.ListPurple32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(973, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 34;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.lblTaxMasterDisableWarning);
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(1008, 38);
            this.picHeader.TabIndex = 33;
            // 
            // lblTaxMasterDisableWarning
            // 
            this.lblTaxMasterDisableWarning.AutoSize = true;
            this.lblTaxMasterDisableWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxMasterDisableWarning.ForeColor = System.Drawing.Color.Orange;
            this.lblTaxMasterDisableWarning.Image = global::WELMERIO.Properties.Resources.Warning16;
            this.lblTaxMasterDisableWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTaxMasterDisableWarning.Location = new System.Drawing.Point(12, 9);
            this.lblTaxMasterDisableWarning.Name = "lblTaxMasterDisableWarning";
            this.lblTaxMasterDisableWarning.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblTaxMasterDisableWarning.Size = new System.Drawing.Size(295, 19);
            this.lblTaxMasterDisableWarning.TabIndex = 35;
            this.lblTaxMasterDisableWarning.Text = "      GST application is currently disabled in application setting";
            this.lblTaxMasterDisableWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTaxMasterDisableWarning.Visible = false;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDelete.Image = global::WELMERIO.Properties.Resources.Delete16;
            this.cmdDelete.Location = new System.Drawing.Point(6, 3);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(75, 25);
            this.cmdDelete.TabIndex = 2;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Visible = false;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(830, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdDelete);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 331);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(1008, 30);
            this.panBottom.TabIndex = 1;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // vdgvMasterListing
            // 
            this.vdgvMasterListing.Caption = "HSN SAC Data   [F2: Edit  F3: Delete]";
            this.vdgvMasterListing.ContextMenuStrip = this.mnuCtxMasterListing;
            this.vdgvMasterListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvMasterListing.Location = new System.Drawing.Point(0, 0);
            this.vdgvMasterListing.Name = "vdgvMasterListing";
            this.vdgvMasterListing.Size = new System.Drawing.Size(388, 293);
            this.vdgvMasterListing.TabIndex = 0;
            this.vdgvMasterListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvMasterListing_CellDoubleClick);
            // 
            // mnuCtxMasterListing
            // 
            this.mnuCtxMasterListing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMasterEdit,
            this.mnuMasterDelete,
            this.tssMasterSep1,
            this.mnuMasterRefresh});
            this.mnuCtxMasterListing.Name = "mnuCtxMasterListing";
            this.mnuCtxMasterListing.Size = new System.Drawing.Size(114, 76);
            // 
            // mnuMasterEdit
            // 
            this.mnuMasterEdit.Name = "mnuMasterEdit";
            this.mnuMasterEdit.Size = new System.Drawing.Size(113, 22);
            this.mnuMasterEdit.Text = "Edit";
            this.mnuMasterEdit.Click += new System.EventHandler(this.mnuMasterEdit_Click);
            // 
            // mnuMasterDelete
            // 
            this.mnuMasterDelete.Name = "mnuMasterDelete";
            this.mnuMasterDelete.Size = new System.Drawing.Size(113, 22);
            this.mnuMasterDelete.Text = "Delete";
            this.mnuMasterDelete.Click += new System.EventHandler(this.mnuMasterDelete_Click);
            // 
            // tssMasterSep1
            // 
            this.tssMasterSep1.Name = "tssMasterSep1";
            this.tssMasterSep1.Size = new System.Drawing.Size(110, 6);
            // 
            // mnuMasterRefresh
            // 
            this.mnuMasterRefresh.Name = "mnuMasterRefresh";
            this.mnuMasterRefresh.Size = new System.Drawing.Size(113, 22);
            this.mnuMasterRefresh.Text = "Refresh";
            this.mnuMasterRefresh.Click += new System.EventHandler(this.mnuMasterRefresh_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 38);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.gbEntryForm);
            this.splitContainer.Panel1MinSize = 616;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.vdgvMasterListing);
            this.splitContainer.Size = new System.Drawing.Size(1008, 293);
            this.splitContainer.SplitterDistance = 616;
            this.splitContainer.TabIndex = 0;
            // 
            // HSNSACMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 361);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "HSNSACMaster";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "HSN / SAC Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.tlpTaxRuleBase.ResumeLayout(false);
            this.tlpTaxRuleBase.PerformLayout();
            this.panelExtended1.ResumeLayout(false);
            this.panelExtended1.PerformLayout();
            this.panRateConditionInput.ResumeLayout(false);
            this.panRateConditionInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRateConditions)).EndInit();
            this.tlpHSNBase.ResumeLayout(false);
            this.tlpHSNBase.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.mnuCtxMasterListing.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbEntryForm;
        private WELMERIO.Controls.Extended.TextBoxExtended txtHSNCode;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TextBoxExtended txtHSNDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private WELMERIO.Controls.Extended.TextBoxExtended txtHSNChapterDescription;
        private System.Windows.Forms.Label label3;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbHSNChapter;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpHSNBase;
        private WELMERIO.Controls.Custom.VDataGridView vdgvMasterListing;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitContainer;
        private System.Windows.Forms.ContextMenuStrip mnuCtxMasterListing;
        private System.Windows.Forms.ToolStripMenuItem mnuMasterEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuMasterDelete;
        private System.Windows.Forms.ToolStripSeparator tssMasterSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuMasterRefresh;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTaxRuleBase;
        private WELMERIO.Controls.Extended.PanelExtended panelExtended1;
        private System.Windows.Forms.Label lblDateEnd;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpEndDate;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSetEndDate;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpStartDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private WELMERIO.Controls.Extended.NumberBox numTaxPercent;
        private System.Windows.Forms.Label label7;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbTaxBase;
        private System.Windows.Forms.Label label8;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRateCondition;
        private WELMERIO.Controls.Extended.PanelExtended panRateConditionInput;
        private System.Windows.Forms.Label lblRateNote;
        private System.Windows.Forms.Label lblRateAnd;
        private WELMERIO.Controls.Extended.NumberBox numRate2;
        private WELMERIO.Controls.Extended.NumberBox numRate1;
        private System.Windows.Forms.DataGridView dgvRateConditions;
        private System.Windows.Forms.Label lblTaxMasterDisableWarning;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAddTaxRule;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRuleStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRuleEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTaxPercent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTaxBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRateStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRateEnd;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBase;
    }
}
