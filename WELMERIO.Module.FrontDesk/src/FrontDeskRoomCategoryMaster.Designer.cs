namespace WELMERIO.Module.FrontDesk
{
    partial class FrontDeskRoomCategoryMaster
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
            this.chkACRoom = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.numChildCapacity = new System.Windows.Forms.NumericUpDown();
            this.numAdultCapacity = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescription = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRoomCategoryName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label5 = new System.Windows.Forms.Label();
            this.gbAvailableData = new System.Windows.Forms.GroupBox();
            this.searchView = new WELMERIO.Controls.Custom.SearchGridView();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.gbEntryForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChildCapacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdultCapacity)).BeginInit();
            this.gbAvailableData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchView.DataGridViewControl)).BeginInit();
            this.picHeader.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.chkACRoom);
            this.gbEntryForm.Controls.Add(this.numChildCapacity);
            this.gbEntryForm.Controls.Add(this.numAdultCapacity);
            this.gbEntryForm.Controls.Add(this.label3);
            this.gbEntryForm.Controls.Add(this.label1);
            this.gbEntryForm.Controls.Add(this.txtDescription);
            this.gbEntryForm.Controls.Add(this.label2);
            this.gbEntryForm.Controls.Add(this.txtRoomCategoryName);
            this.gbEntryForm.Controls.Add(this.label5);
            this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEntryForm.Location = new System.Drawing.Point(3, 3);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(233, 303);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // chkACRoom
            // 
            this.chkACRoom.AutoSize = true;
            this.chkACRoom.Location = new System.Drawing.Point(9, 152);
            this.chkACRoom.Name = "chkACRoom";
            this.chkACRoom.Size = new System.Drawing.Size(125, 17);
            this.chkACRoom.TabIndex = 6;
            this.chkACRoom.Text = "AC Service Available";
            this.chkACRoom.UseVisualStyleBackColor = true;
            this.chkACRoom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Enter_KeyDown);
            // 
            // numChildCapacity
            // 
            this.numChildCapacity.Location = new System.Drawing.Point(9, 123);
            this.numChildCapacity.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.numChildCapacity.Name = "numChildCapacity";
            this.numChildCapacity.Size = new System.Drawing.Size(102, 20);
            this.numChildCapacity.TabIndex = 5;
            this.numChildCapacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numChildCapacity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Enter_KeyDown);
            // 
            // numAdultCapacity
            // 
            this.numAdultCapacity.Location = new System.Drawing.Point(9, 80);
            this.numAdultCapacity.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.numAdultCapacity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numAdultCapacity.Name = "numAdultCapacity";
            this.numAdultCapacity.Size = new System.Drawing.Size(102, 20);
            this.numAdultCapacity.TabIndex = 3;
            this.numAdultCapacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numAdultCapacity.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numAdultCapacity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Enter_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Child Guest Capacity";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Adult Guest Capacity";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(9, 191);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(215, 90);
            this.txtDescription.TabIndex = 8;
            this.txtDescription.TrimTextOnLeave = true;
            this.txtDescription.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescription_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 175);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Description";
            // 
            // txtRoomCategoryName
            // 
            this.txtRoomCategoryName.Location = new System.Drawing.Point(9, 37);
            this.txtRoomCategoryName.MaxLength = 50;
            this.txtRoomCategoryName.Name = "txtRoomCategoryName";
            this.txtRoomCategoryName.Size = new System.Drawing.Size(215, 20);
            this.txtRoomCategoryName.TabIndex = 1;
            this.txtRoomCategoryName.TrimTextOnLeave = true;
            this.txtRoomCategoryName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRoomCategoryName_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Category Name";
            // 
            // gbAvailableData
            // 
            this.gbAvailableData.Controls.Add(this.searchView);
            this.gbAvailableData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAvailableData.Location = new System.Drawing.Point(242, 3);
            this.gbAvailableData.Name = "gbAvailableData";
            this.gbAvailableData.Size = new System.Drawing.Size(367, 303);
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
            this.searchView.DataGridViewControl.Size = new System.Drawing.Size(361, 236);
            this.searchView.DataGridViewControl.StandardTab = true;
            this.searchView.DataGridViewControl.TabIndex = 0;
            this.searchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchView.Location = new System.Drawing.Point(3, 16);
            this.searchView.Name = "searchView";
            this.searchView.Size = new System.Drawing.Size(361, 284);
            this.searchView.TabIndex = 1;
            this.searchView.OnEditMenuClick += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.searchView_OnEditMenuClick);
            this.searchView.OnDeleteMenuClick += new WELMERIO.Controls.Custom.SearchGridView.searchGridCustomEvent(this.searchView_OnDeleteMenuClick);
            this.searchView.OnDgvDoubleClick += new System.EventHandler(this.searchView_DoubleClick);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(529, 3);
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
            this.pbLogo.Location = new System.Drawing.Point(577, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDelete.Image = WELMERIO.Module.FrontDesk.Properties.Resources.Delete16;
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
            this.cmdSave.Image = WELMERIO.Module.FrontDesk.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(433, 3);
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
            this.picHeader.BackgroundImage = WELMERIO.Module.FrontDesk.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(612, 38);
            this.picHeader.TabIndex = 25;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdDelete);
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 347);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(612, 30);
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
            this.tlpMiddle.Size = new System.Drawing.Size(612, 309);
            this.tlpMiddle.TabIndex = 0;
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // FrontDeskRoomCategoryMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 377);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "FrontDeskRoomCategoryMaster";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Room Category Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numChildCapacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdultCapacity)).EndInit();
            this.gbAvailableData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchView.DataGridViewControl)).EndInit();
            this.picHeader.ResumeLayout(false);
            this.panBottom.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.GroupBox gbEntryForm;
        private System.Windows.Forms.GroupBox gbAvailableData;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Custom.SearchGridView searchView;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpMiddle;
        private WELMERIO.Controls.Extended.TextBoxExtended txtRoomCategoryName;
        private System.Windows.Forms.Label label5;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numAdultCapacity;
        private System.Windows.Forms.NumericUpDown numChildCapacity;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkACRoom;
    }
}
