namespace WELMERIO.Core.Util.Forms
{
    partial class FieldSelectionDialog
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
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblDialogMessage = new System.Windows.Forms.Label();
            this.dgvData = new WELMERIO.Controls.Extended.RDataGridView();
            this.colField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheck1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCheck2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tlpBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.tlpBottons = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpHeader = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.tlpBase.SuspendLayout();
            this.tlpBottons.SuspendLayout();
            this.tlpHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDialogMessage
            // 
            this.lblDialogMessage.AutoSize = true;
            this.lblDialogMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDialogMessage.Location = new System.Drawing.Point(3, 0);
            this.lblDialogMessage.Name = "lblDialogMessage";
            this.lblDialogMessage.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lblDialogMessage.Size = new System.Drawing.Size(428, 23);
            this.lblDialogMessage.TabIndex = 0;
            this.lblDialogMessage.Text = "Choose the fields";
            this.lblDialogMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDialogMessage.UseMnemonic = false;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvData.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colField,
            this.colCheck1,
            this.colCheck2});
            this.dgvData.ConvertReturnToTabKey = false;
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Location = new System.Drawing.Point(3, 26);
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvData.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvData.Size = new System.Drawing.Size(428, 366);
            this.dgvData.StandardTab = true;
            this.dgvData.TabIndex = 0;
            // 
            // colField
            // 
            this.colField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colField.DataPropertyName = "vFieldName";
            this.colField.HeaderText = "Field";
            this.colField.Name = "colField";
            this.colField.ReadOnly = true;
            this.colField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colCheck1
            // 
            this.colCheck1.DataPropertyName = "bolCheck1";
            this.colCheck1.HeaderText = "Check-1";
            this.colCheck1.MinimumWidth = 60;
            this.colCheck1.Name = "colCheck1";
            this.colCheck1.Width = 60;
            // 
            // colCheck2
            // 
            this.colCheck2.DataPropertyName = "bolCheck2";
            this.colCheck2.HeaderText = "Check-2";
            this.colCheck2.MinimumWidth = 60;
            this.colCheck2.Name = "colCheck2";
            this.colCheck2.Width = 60;
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.tlpBottons, 0, 2);
            this.tlpBase.Controls.Add(this.tlpHeader, 0, 0);
            this.tlpBase.Controls.Add(this.dgvData, 0, 1);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 3;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.Size = new System.Drawing.Size(434, 431);
            this.tlpBase.TabIndex = 0;
            // 
            // tlpBottons
            // 
            this.tlpBottons.BackColor = System.Drawing.Color.Silver;
            this.tlpBottons.ColumnCount = 4;
            this.tlpBottons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottons.Controls.Add(this.cmdCancel, 3, 0);
            this.tlpBottons.Controls.Add(this.cmdOK, 2, 0);
            this.tlpBottons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottons.Location = new System.Drawing.Point(3, 398);
            this.tlpBottons.Name = "tlpBottons";
            this.tlpBottons.RowCount = 1;
            this.tlpBottons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottons.Size = new System.Drawing.Size(428, 30);
            this.tlpBottons.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(350, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(269, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // tlpHeader
            // 
            this.tlpHeader.AutoSize = true;
            this.tlpHeader.BackColor = System.Drawing.Color.White;
            this.tlpHeader.ColumnCount = 1;
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpHeader.Controls.Add(this.lblDialogMessage, 0, 0);
            this.tlpHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHeader.Location = new System.Drawing.Point(0, 0);
            this.tlpHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tlpHeader.Name = "tlpHeader";
            this.tlpHeader.RowCount = 1;
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHeader.Size = new System.Drawing.Size(434, 23);
            this.tlpHeader.TabIndex = 0;
            // 
            // FieldSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(434, 431);
            this.Controls.Add(this.tlpBase);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FieldSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Field Selection Dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.tlpBottons.ResumeLayout(false);
            this.tlpHeader.ResumeLayout(false);
            this.tlpHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDialogMessage;
        private WELMERIO.Controls.Extended.RDataGridView dgvData;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBase;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpHeader;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottons;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn colField;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck2;
    }
}
