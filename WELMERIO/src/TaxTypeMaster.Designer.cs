namespace WELMERIO.Forms
{
    partial class TaxTypeMaster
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbEntryForm = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmbTaxNature = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTaxType = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbInputOutput = new WELMERIO.Controls.Extended.ComboBoxExtended();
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
            this.tableLayoutPanel1.SuspendLayout();
            this.gbAvailableData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchView.DataGridViewControl)).BeginInit();
            this.panBottom.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.tableLayoutPanel1);
            this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEntryForm.Location = new System.Drawing.Point(3, 3);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(233, 166);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cmbTaxNature, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtTaxType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbInputOutput, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(227, 147);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cmbTaxNature
            // 
            this.cmbTaxNature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTaxNature.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTaxNature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaxNature.FormattingEnabled = true;
            this.cmbTaxNature.Items.AddRange(new object[] {
            "GST",
            "VAT",
            "CST",
            "Service Tax"});
            this.cmbTaxNature.Location = new System.Drawing.Point(6, 98);
            this.cmbTaxNature.Name = "cmbTaxNature";
            this.cmbTaxNature.Size = new System.Drawing.Size(215, 21);
            this.cmbTaxNature.TabIndex = 5;
            this.cmbTaxNature.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbTaxNature_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Nature";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "&Input / Output";
            // 
            // txtTaxType
            // 
            this.txtTaxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTaxType.Location = new System.Drawing.Point(6, 19);
            this.txtTaxType.MaxLength = 100;
            this.txtTaxType.Name = "txtTaxType";
            this.txtTaxType.Size = new System.Drawing.Size(215, 20);
            this.txtTaxType.TabIndex = 1;
            this.txtTaxType.TextChanged += new System.EventHandler(this.txtTaxType_TextChanged);
            this.txtTaxType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTaxType_KeyDown);
            this.txtTaxType.Leave += new System.EventHandler(this.TextTrimOn_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Tax Type";
            // 
            // cmbInputOutput
            // 
            this.cmbInputOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbInputOutput.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbInputOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInputOutput.FormattingEnabled = true;
            this.cmbInputOutput.Location = new System.Drawing.Point(6, 58);
            this.cmbInputOutput.Name = "cmbInputOutput";
            this.cmbInputOutput.Size = new System.Drawing.Size(215, 21);
            this.cmbInputOutput.TabIndex = 3;
            this.cmbInputOutput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbInputOutput_KeyDown);
            // 
            // gbAvailableData
            // 
            this.gbAvailableData.Controls.Add(this.searchView);
            this.gbAvailableData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAvailableData.Location = new System.Drawing.Point(242, 3);
            this.gbAvailableData.Name = "gbAvailableData";
            this.gbAvailableData.Size = new System.Drawing.Size(227, 166);
            this.gbAvailableData.TabIndex = 1;
            this.gbAvailableData.TabStop = false;
            this.gbAvailableData.Text = "T&ax Type Data   [F2: Edit  F3: Delete]";
            // 
            // searchView
            // 
            this.searchView.DataGridViewControl.AllowUserToAddRows = false;
            this.searchView.DataGridViewControl.AllowUserToDeleteRows = false;
            alternatingRowsCellStyle.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.searchView.DataGridViewControl.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
            this.searchView.DataGridViewControl.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.searchView.DataGridViewControl.BackgroundColor = System.Drawing.SystemColors.Control;
            columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.searchView.DataGridViewControl.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.searchView.DataGridViewControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.searchView.DataGridViewControl.DefaultCellStyle = defaultCellStyle;
            this.searchView.DataGridViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchView.DataGridViewControl.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.searchView.DataGridViewControl.Location = new System.Drawing.Point(0, 0);
            this.searchView.DataGridViewControl.MultiSelect = false;
            this.searchView.DataGridViewControl.Name = "dgvList";
            this.searchView.DataGridViewControl.ReadOnly = true;
            rowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.searchView.DataGridViewControl.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.searchView.DataGridViewControl.RowHeadersWidth = 21;
            this.searchView.DataGridViewControl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.searchView.DataGridViewControl.Size = new System.Drawing.Size(221, 99);
            this.searchView.DataGridViewControl.StandardTab = true;
            this.searchView.DataGridViewControl.TabIndex = 0;
            this.searchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchView.Location = new System.Drawing.Point(3, 16);
            this.searchView.Name = "searchView";
            this.searchView.Size = new System.Drawing.Size(221, 147);
            this.searchView.TabIndex = 1;
            this.searchView.OnEditMenuClick += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.searchView_OnEditMenuClick);
            this.searchView.OnDeleteMenuClick += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.searchView_OnDeleteMenuClick);
            this.searchView.OnDgvDoubleClick += new System.EventHandler(this.searchView_DoubleClick);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(389, 3);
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
            this.panBottom.Location = new System.Drawing.Point(0, 204);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(472, 30);
            this.panBottom.TabIndex = 1;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDelete.Image = WELMERIO.Properties.Resources.Delete16;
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
            this.cmdSave.Image = WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(293, 3);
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
            this.tlpMiddle.Controls.Add(this.gbAvailableData, 1, 0);
            this.tlpMiddle.Controls.Add(this.gbEntryForm, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 32);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 1;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.Size = new System.Drawing.Size(472, 172);
            this.tlpMiddle.TabIndex = 0;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(472, 32);
            this.picHeader.TabIndex = 25;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = WELMERIO.Properties.Resources.Tax32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(440, 0);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // TaxTypeMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 234);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "TaxTypeMaster";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Tax Type Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbAvailableData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchView.DataGridViewControl)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.GroupBox gbEntryForm;
        private System.Windows.Forms.GroupBox gbAvailableData;
        private WELMERIO.Controls.Extended.TextBoxExtended txtTaxType;
        private System.Windows.Forms.Label label1;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Custom.SearchGridView searchView;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tableLayoutPanel1;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbInputOutput;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbTaxNature;
    }
}
