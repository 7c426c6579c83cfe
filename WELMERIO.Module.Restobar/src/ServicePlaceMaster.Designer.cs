namespace WELMERIO.Module.Restobar
{
    partial class ServicePlaceMaster
    {
        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.GroupBox gbEntryForm;
        private System.Windows.Forms.GroupBox gbAvailableData;
        private WELMERIO.Controls.Extended.TextBoxExtended txtServicePlaceName;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Custom.SearchGridView searchView;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private WELMERIO.Controls.Extended.NumberBox numServiceChargePercent;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbServiceChargeLedger;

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
            this.cmbServiceChargeLedger = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.numServiceChargePercent = new WELMERIO.Controls.Extended.NumberBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtServicePlaceName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.gbAvailableData = new System.Windows.Forms.GroupBox();
            this.searchView = new WELMERIO.Controls.Custom.SearchGridView();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gbEntryForm.SuspendLayout();
            this.gbAvailableData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchView.DataGridViewControl)).BeginInit();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.cmbServiceChargeLedger);
            this.gbEntryForm.Controls.Add(this.numServiceChargePercent);
            this.gbEntryForm.Controls.Add(this.label3);
            this.gbEntryForm.Controls.Add(this.label2);
            this.gbEntryForm.Controls.Add(this.txtServicePlaceName);
            this.gbEntryForm.Controls.Add(this.label1);
            this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEntryForm.Location = new System.Drawing.Point(3, 3);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(233, 203);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // cmbServiceChargeLedger
            // 
            this.cmbServiceChargeLedger.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbServiceChargeLedger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServiceChargeLedger.FormattingEnabled = true;
            this.cmbServiceChargeLedger.Location = new System.Drawing.Point(9, 124);
            this.cmbServiceChargeLedger.Name = "cmbServiceChargeLedger";
            this.cmbServiceChargeLedger.Size = new System.Drawing.Size(215, 21);
            this.cmbServiceChargeLedger.TabIndex = 5;
            this.cmbServiceChargeLedger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbServiceChargeLedger_KeyDown);
            // 
            // numServiceChargePercent
            // 
            this.numServiceChargePercent.DefaultDecimalPlace = 2;
            this.numServiceChargePercent.DefaultValueOnLeaveEmpty = "0.00";
            this.numServiceChargePercent.Location = new System.Drawing.Point(9, 80);
            this.numServiceChargePercent.MaxLength = 6;
            this.numServiceChargePercent.Name = "numServiceChargePercent";
            this.numServiceChargePercent.Size = new System.Drawing.Size(88, 20);
            this.numServiceChargePercent.TabIndex = 3;
            this.numServiceChargePercent.Text = "0.00";
            this.numServiceChargePercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numServiceChargePercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numServiceChargePercent_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Ledger";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Service &Charge %";
            // 
            // txtServicePlaceName
            // 
            this.txtServicePlaceName.Location = new System.Drawing.Point(9, 37);
            this.txtServicePlaceName.MaxLength = 100;
            this.txtServicePlaceName.Name = "txtServicePlaceName";
            this.txtServicePlaceName.Size = new System.Drawing.Size(215, 20);
            this.txtServicePlaceName.TabIndex = 1;
            this.txtServicePlaceName.TextChanged += new System.EventHandler(this.txtServicePlaceName_TextChanged);
            this.txtServicePlaceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtServicePlaceName_KeyDown);
            this.txtServicePlaceName.Leave += new System.EventHandler(this.txtServicePlaceName_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Service Place &Name";
            // 
            // gbAvailableData
            // 
            this.gbAvailableData.Controls.Add(this.searchView);
            this.gbAvailableData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAvailableData.Location = new System.Drawing.Point(242, 3);
            this.gbAvailableData.Name = "gbAvailableData";
            this.gbAvailableData.Size = new System.Drawing.Size(281, 203);
            this.gbAvailableData.TabIndex = 1;
            this.gbAvailableData.TabStop = false;
            this.gbAvailableData.Text = "&Available Data   [F2: Edit  F3: Delete]";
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
            this.searchView.DataGridViewControl.Size = new System.Drawing.Size(275, 136);
            this.searchView.DataGridViewControl.StandardTab = true;
            this.searchView.DataGridViewControl.TabIndex = 0;
            this.searchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchView.Location = new System.Drawing.Point(3, 16);
            this.searchView.Name = "searchView";
            this.searchView.Size = new System.Drawing.Size(275, 184);
            this.searchView.TabIndex = 1;
            this.searchView.OnEditMenuClick += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.searchView_OnEditMenuClick);
            this.searchView.OnDeleteMenuClick += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.searchView_OnDeleteMenuClick);
            this.searchView.OnDgvDoubleClick += new System.EventHandler(this.searchView_DoubleClick);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(443, 3);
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
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(491, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDelete.Image = Properties.Resources.Delete;
            this.cmdDelete.Location = new System.Drawing.Point(4, 3);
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
            this.cmdSave.Image = Properties.Resources.Save;
            this.cmdSave.Location = new System.Drawing.Point(347, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(526, 38);
            this.picHeader.TabIndex = 25;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdDelete);
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 245);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(526, 30);
            this.panBottom.TabIndex = 1;
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.AutoScroll = true;
            this.tlpMiddle.ColumnCount = 2;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.Controls.Add(this.gbAvailableData, 1, 0);
            this.tlpMiddle.Controls.Add(this.gbEntryForm, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 38);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.Size = new System.Drawing.Size(526, 207);
            this.tlpMiddle.TabIndex = 0;
            // 
            // ServicePlaceMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 275);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "ServicePlaceMaster";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Service Place Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            this.gbAvailableData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchView.DataGridViewControl)).EndInit();
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
