namespace WELMERIO.Forms
{
    partial class AgentMasterForm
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
            this.txtPAN = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label21 = new System.Windows.Forms.Label();
            this.numTDSPercent = new WELMERIO.Controls.Extended.NumberBox();
            this.label18 = new System.Windows.Forms.Label();
            this.numInterestPercent = new WELMERIO.Controls.Extended.NumberBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtSalutation = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblSalutiation = new System.Windows.Forms.Label();
            this.txtLedgerName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label13 = new System.Windows.Forms.Label();
            this.txtDescription = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label10 = new System.Windows.Forms.Label();
            this.numOpeningBalance = new WELMERIO.Controls.Extended.NumberBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtEmail = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPhone = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbProvince = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCity = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label4 = new System.Windows.Forms.Label();
            this.chkSuspended = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.txtAddress = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPartyName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.gbAvailableData = new System.Windows.Forms.GroupBox();
            this.searchView = new WELMERIO.Controls.Custom.SearchGridView();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.gbEntryForm.SuspendLayout();
            this.gbAvailableData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchView.DataGridViewControl)).BeginInit();
            this.panBottom.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.txtPAN);
            this.gbEntryForm.Controls.Add(this.label21);
            this.gbEntryForm.Controls.Add(this.numTDSPercent);
            this.gbEntryForm.Controls.Add(this.label18);
            this.gbEntryForm.Controls.Add(this.numInterestPercent);
            this.gbEntryForm.Controls.Add(this.label16);
            this.gbEntryForm.Controls.Add(this.txtSalutation);
            this.gbEntryForm.Controls.Add(this.lblSalutiation);
            this.gbEntryForm.Controls.Add(this.txtLedgerName);
            this.gbEntryForm.Controls.Add(this.label13);
            this.gbEntryForm.Controls.Add(this.txtDescription);
            this.gbEntryForm.Controls.Add(this.label10);
            this.gbEntryForm.Controls.Add(this.numOpeningBalance);
            this.gbEntryForm.Controls.Add(this.label9);
            this.gbEntryForm.Controls.Add(this.txtEmail);
            this.gbEntryForm.Controls.Add(this.label7);
            this.gbEntryForm.Controls.Add(this.txtPhone);
            this.gbEntryForm.Controls.Add(this.label6);
            this.gbEntryForm.Controls.Add(this.cmbProvince);
            this.gbEntryForm.Controls.Add(this.label5);
            this.gbEntryForm.Controls.Add(this.txtCity);
            this.gbEntryForm.Controls.Add(this.label4);
            this.gbEntryForm.Controls.Add(this.chkSuspended);
            this.gbEntryForm.Controls.Add(this.txtAddress);
            this.gbEntryForm.Controls.Add(this.label3);
            this.gbEntryForm.Controls.Add(this.txtPartyName);
            this.gbEntryForm.Controls.Add(this.label1);
            this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEntryForm.Location = new System.Drawing.Point(3, 3);
            this.gbEntryForm.MinimumSize = new System.Drawing.Size(400, 325);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(400, 329);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // txtPAN
            // 
            this.txtPAN.Location = new System.Drawing.Point(201, 191);
            this.txtPAN.MaxLength = 15;
            this.txtPAN.Name = "txtPAN";
            this.txtPAN.Size = new System.Drawing.Size(185, 20);
            this.txtPAN.TabIndex = 23;
            this.txtPAN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            this.txtPAN.Leave += new System.EventHandler(this.textBoxes_Leave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(200, 174);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(38, 13);
            this.label21.TabIndex = 22;
            this.label21.Text = "&5 PAN";
            // 
            // numTDSPercent
            // 
            this.numTDSPercent.AllowNegativeValue = true;
            this.numTDSPercent.DefaultDecimalPlace = 2;
            this.numTDSPercent.DefaultValueOnLeaveEmpty = "0.00";
            this.numTDSPercent.Location = new System.Drawing.Point(201, 151);
            this.numTDSPercent.MaxLength = 6;
            this.numTDSPercent.Name = "numTDSPercent";
            this.numTDSPercent.Size = new System.Drawing.Size(185, 20);
            this.numTDSPercent.TabIndex = 21;
            this.numTDSPercent.Text = "0.00";
            this.numTDSPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTDSPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(200, 135);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(55, 13);
            this.label18.TabIndex = 20;
            this.label18.Text = "&2 TDS (%)";
            // 
            // numInterestPercent
            // 
            this.numInterestPercent.AllowNegativeValue = true;
            this.numInterestPercent.DefaultDecimalPlace = 2;
            this.numInterestPercent.DefaultValueOnLeaveEmpty = "0.00";
            this.numInterestPercent.Location = new System.Drawing.Point(201, 112);
            this.numInterestPercent.MaxLength = 6;
            this.numInterestPercent.Name = "numInterestPercent";
            this.numInterestPercent.Size = new System.Drawing.Size(185, 20);
            this.numInterestPercent.TabIndex = 19;
            this.numInterestPercent.Text = "0.00";
            this.numInterestPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numInterestPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(200, 95);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 13);
            this.label16.TabIndex = 18;
            this.label16.Text = "Comm&ission (%)";
            // 
            // txtSalutation
            // 
            this.txtSalutation.Location = new System.Drawing.Point(6, 72);
            this.txtSalutation.MaxLength = 10;
            this.txtSalutation.Name = "txtSalutation";
            this.txtSalutation.Size = new System.Drawing.Size(185, 20);
            this.txtSalutation.TabIndex = 3;
            this.txtSalutation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // lblSalutiation
            // 
            this.lblSalutiation.AutoSize = true;
            this.lblSalutiation.Location = new System.Drawing.Point(6, 56);
            this.lblSalutiation.Name = "lblSalutiation";
            this.lblSalutiation.Size = new System.Drawing.Size(54, 13);
            this.lblSalutiation.TabIndex = 2;
            this.lblSalutiation.Text = "Sal&utation";
            // 
            // txtLedgerName
            // 
            this.txtLedgerName.Location = new System.Drawing.Point(6, 111);
            this.txtLedgerName.MaxLength = 50;
            this.txtLedgerName.Name = "txtLedgerName";
            this.txtLedgerName.Size = new System.Drawing.Size(185, 20);
            this.txtLedgerName.TabIndex = 5;
            this.txtLedgerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            this.txtLedgerName.Leave += new System.EventHandler(this.textBoxes_Leave);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 95);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "&Ledger";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(201, 230);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDescription.Size = new System.Drawing.Size(185, 37);
            this.txtDescription.TabIndex = 25;
            this.txtDescription.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescription_KeyDown);
            this.txtDescription.Leave += new System.EventHandler(this.textBoxes_Leave);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(200, 214);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "&8 Description";
            // 
            // numOpeningBalance
            // 
            this.numOpeningBalance.AllowNegativeValue = true;
            this.numOpeningBalance.DefaultDecimalPlace = 2;
            this.numOpeningBalance.DefaultValueOnLeaveEmpty = "0.00";
            this.numOpeningBalance.Location = new System.Drawing.Point(201, 73);
            this.numOpeningBalance.MaxLength = 17;
            this.numOpeningBalance.Name = "numOpeningBalance";
            this.numOpeningBalance.Size = new System.Drawing.Size(185, 20);
            this.numOpeningBalance.TabIndex = 17;
            this.numOpeningBalance.Tag = "0";
            this.numOpeningBalance.Text = "0.00";
            this.numOpeningBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numOpeningBalance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(200, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Opening &Balace";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(201, 32);
            this.txtEmail.MaxLength = 25;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(185, 20);
            this.txtEmail.TabIndex = 15;
            this.txtEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            this.txtEmail.Leave += new System.EventHandler(this.textBoxes_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(200, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "E&mail";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(6, 286);
            this.txtPhone.MaxLength = 15;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(185, 20);
            this.txtPhone.TabIndex = 13;
            this.txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            this.txtPhone.Leave += new System.EventHandler(this.textBoxes_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 270);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "P&hone";
            // 
            // cmbProvince
            // 
            this.cmbProvince.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(6, 246);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(185, 21);
            this.cmbProvince.TabIndex = 11;
            this.cmbProvince.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboControl_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 230);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "State / Pro&vince";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(6, 151);
            this.txtCity.MaxLength = 30;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(185, 20);
            this.txtCity.TabIndex = 7;
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            this.txtCity.Leave += new System.EventHandler(this.textBoxes_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "&City";
            // 
            // chkSuspended
            // 
            this.chkSuspended.AutoSize = true;
            this.chkSuspended.Location = new System.Drawing.Point(200, 287);
            this.chkSuspended.Name = "chkSuspended";
            this.chkSuspended.Size = new System.Drawing.Size(170, 17);
            this.chkSuspended.TabIndex = 26;
            this.chkSuspended.Text = "Read &Only (Suspended Agent)";
            this.chkSuspended.UseVisualStyleBackColor = true;
            this.chkSuspended.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkSuspended_KeyDown);
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(6, 190);
            this.txtAddress.MaxLength = 255;
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtAddress.Size = new System.Drawing.Size(185, 37);
            this.txtAddress.TabIndex = 9;
            this.txtAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddress_KeyDown);
            this.txtAddress.Leave += new System.EventHandler(this.textBoxes_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 174);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Add&ress";
            // 
            // txtPartyName
            // 
            this.txtPartyName.Location = new System.Drawing.Point(6, 33);
            this.txtPartyName.MaxLength = 50;
            this.txtPartyName.Name = "txtPartyName";
            this.txtPartyName.Size = new System.Drawing.Size(185, 20);
            this.txtPartyName.TabIndex = 1;
            this.txtPartyName.TextChanged += new System.EventHandler(this.txtPartyName_TextChanged);
            this.txtPartyName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            this.txtPartyName.Leave += new System.EventHandler(this.txtPartyName_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ag&ent Name [Contact]";
            // 
            // gbAvailableData
            // 
            this.gbAvailableData.Controls.Add(this.searchView);
            this.gbAvailableData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAvailableData.Location = new System.Drawing.Point(409, 3);
            this.gbAvailableData.Name = "gbAvailableData";
            this.gbAvailableData.Size = new System.Drawing.Size(223, 329);
            this.gbAvailableData.TabIndex = 2;
            this.gbAvailableData.TabStop = false;
            this.gbAvailableData.Text = "&Agent Data   [F2: Edit  F3: Delete]";
            // 
            // searchView
            // 
            this.searchView.DataGridViewControl.AllowUserToAddRows = false;
            this.searchView.DataGridViewControl.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.searchView.DataGridViewControl.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.searchView.DataGridViewControl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.searchView.DataGridViewControl.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.searchView.DataGridViewControl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.searchView.DataGridViewControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.searchView.DataGridViewControl.DefaultCellStyle = dataGridViewCellStyle3;
            this.searchView.DataGridViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchView.DataGridViewControl.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.searchView.DataGridViewControl.Location = new System.Drawing.Point(0, 0);
            this.searchView.DataGridViewControl.MultiSelect = false;
            this.searchView.DataGridViewControl.Name = "dgvList";
            this.searchView.DataGridViewControl.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.searchView.DataGridViewControl.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.searchView.DataGridViewControl.RowHeadersWidth = 21;
            this.searchView.DataGridViewControl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.searchView.DataGridViewControl.Size = new System.Drawing.Size(217, 262);
            this.searchView.DataGridViewControl.StandardTab = true;
            this.searchView.DataGridViewControl.TabIndex = 0;
            this.searchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchView.Location = new System.Drawing.Point(3, 16);
            this.searchView.Name = "searchView";
            this.searchView.ShowRefreshOption = true;
            this.searchView.Size = new System.Drawing.Size(217, 310);
            this.searchView.TabIndex = 0;
            this.searchView.Tag = "False";
            this.searchView.OnEditMenuClick += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.searchView_OnEditMenuClick);
            this.searchView.OnDeleteMenuClick += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.searchView_OnDeleteMenuClick);
            this.searchView.OnDgvDoubleClick += new System.EventHandler(this.searchView_DoubleClick);
            this.searchView.RefreshGridDataRequested += new System.EventHandler(this.searchView_RefreshGridDataRequested);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(552, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 25);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdDelete);
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 373);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(635, 30);
            this.panBottom.TabIndex = 2;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDelete.Image = global::WELMERIO.Properties.Resources.Delete16;
            this.cmdDelete.Location = new System.Drawing.Point(3, 3);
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
            this.cmdSave.Location = new System.Drawing.Point(456, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.AutoScroll = true;
            this.tlpMiddle.ColumnCount = 2;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.Controls.Add(this.gbEntryForm, 0, 0);
            this.tlpMiddle.Controls.Add(this.gbAvailableData, 1, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 38);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.Size = new System.Drawing.Size(635, 335);
            this.tlpMiddle.TabIndex = 1;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(635, 38);
            this.picHeader.TabIndex = 25;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Agent32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(600, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // AgentMasterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 403);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "AgentMasterForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Agent Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            this.gbAvailableData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchView.DataGridViewControl)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.GroupBox gbEntryForm;
        private System.Windows.Forms.GroupBox gbAvailableData;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.TextBoxExtended txtAddress;
        private System.Windows.Forms.Label label3;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbProvince;
        private System.Windows.Forms.Label label5;
        private WELMERIO.Controls.Extended.TextBoxExtended txtCity;
        private System.Windows.Forms.Label label4;
        private WELMERIO.Controls.Extended.TextBoxExtended txtEmail;
        private System.Windows.Forms.Label label7;
        private WELMERIO.Controls.Extended.TextBoxExtended txtPhone;
        private System.Windows.Forms.Label label6;
        private WELMERIO.Controls.Extended.NumberBox numOpeningBalance;
        private System.Windows.Forms.Label label9;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDescription;
        private System.Windows.Forms.Label label10;
        private WELMERIO.Controls.Custom.SearchGridView searchView;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSuspended;
        private WELMERIO.Controls.Extended.TextBoxExtended txtLedgerName;
        private System.Windows.Forms.Label label13;
        private WELMERIO.Controls.Extended.TextBoxExtended txtSalutation;
        private System.Windows.Forms.Label lblSalutiation;
        private WELMERIO.Controls.Extended.NumberBox numInterestPercent;
        private System.Windows.Forms.Label label16;
        private WELMERIO.Controls.Extended.TextBoxExtended txtPAN;
        private System.Windows.Forms.Label label21;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private WELMERIO.Controls.Extended.TextBoxExtended txtPartyName;
        private WELMERIO.Controls.Extended.NumberBox numTDSPercent;
        private System.Windows.Forms.Label label18;
    }
}
