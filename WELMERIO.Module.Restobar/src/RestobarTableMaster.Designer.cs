namespace WELMERIO.Module.Restobar
{
    partial class RestobarTableMaster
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
            this.gbEntryForm = new System.Windows.Forms.GroupBox();
            this.lblTableRef = new System.Windows.Forms.Label();
            this.txtTableRef = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblServicePlace = new System.Windows.Forms.Label();
            this.cmbServicePlace = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.cmdAdd = new WELMERIO.Controls.Extended.ButtonExtended();
            this.dgvTables = new System.Windows.Forms.DataGridView();
            this.cmdDelete = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.gbEntryForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).BeginInit();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbEntryForm.Controls.Add(this.lblTableRef);
            this.gbEntryForm.Controls.Add(this.txtTableRef);
            this.gbEntryForm.Controls.Add(this.lblServicePlace);
            this.gbEntryForm.Controls.Add(this.cmbServicePlace);
            this.gbEntryForm.Controls.Add(this.cmdAdd);
            this.gbEntryForm.Location = new System.Drawing.Point(8, 8);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(416, 76);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // lblTableRef
            // 
            this.lblTableRef.AutoSize = true;
            this.lblTableRef.Location = new System.Drawing.Point(8, 22);
            this.lblTableRef.Name = "lblTableRef";
            this.lblTableRef.Size = new System.Drawing.Size(58, 13);
            this.lblTableRef.TabIndex = 0;
            this.lblTableRef.Text = "&Table Ref.";
            // 
            // txtTableRef
            // 
            this.txtTableRef.Location = new System.Drawing.Point(8, 40);
            this.txtTableRef.MaxLength = 30;
            this.txtTableRef.Name = "txtTableRef";
            this.txtTableRef.Size = new System.Drawing.Size(120, 20);
            this.txtTableRef.TabIndex = 1;
            // 
            // lblServicePlace
            // 
            this.lblServicePlace.AutoSize = true;
            this.lblServicePlace.Location = new System.Drawing.Point(140, 22);
            this.lblServicePlace.Name = "lblServicePlace";
            this.lblServicePlace.Size = new System.Drawing.Size(73, 13);
            this.lblServicePlace.TabIndex = 2;
            this.lblServicePlace.Text = "&Service Place";
            // 
            // cmbServicePlace
            // 
            this.cmbServicePlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServicePlace.Location = new System.Drawing.Point(140, 40);
            this.cmbServicePlace.Name = "cmbServicePlace";
            this.cmbServicePlace.Size = new System.Drawing.Size(180, 21);
            this.cmbServicePlace.TabIndex = 3;
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(330, 38);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 24);
            this.cmdAdd.TabIndex = 4;
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // dgvTables
            // 
            this.dgvTables.AllowUserToAddRows = false;
            this.dgvTables.AllowUserToDeleteRows = false;
            this.dgvTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTables.Location = new System.Drawing.Point(8, 92);
            this.dgvTables.MultiSelect = false;
            this.dgvTables.Name = "dgvTables";
            this.dgvTables.ReadOnly = true;
            this.dgvTables.RowHeadersVisible = false;
            this.dgvTables.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTables.Size = new System.Drawing.Size(416, 300);
            this.dgvTables.TabIndex = 1;
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDelete.Location = new System.Drawing.Point(268, 400);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(75, 26);
            this.cmdDelete.TabIndex = 2;
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(349, 400);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 26);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // RestobarTableMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 434);
            this.Controls.Add(this.gbEntryForm);
            this.Controls.Add(this.dgvTables);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdClose);
            this.KeyPreview = true;
            this.Name = "RestobarTableMaster";
            this.Text = "Restobar Table Master";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbEntryForm;
        private System.Windows.Forms.Label lblTableRef;
        private WELMERIO.Controls.Extended.TextBoxExtended txtTableRef;
        private System.Windows.Forms.Label lblServicePlace;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbServicePlace;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAdd;
        private System.Windows.Forms.DataGridView dgvTables;
        private WELMERIO.Controls.Extended.ButtonExtended cmdDelete;
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
    }
}
