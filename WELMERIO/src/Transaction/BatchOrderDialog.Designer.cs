namespace WELMERIO.Forms.Transaction
{
    partial class BatchOrderDialog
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
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblProdHead = new System.Windows.Forms.Label();
            this.lblUnitHead = new System.Windows.Forms.Label();
            this.lblProdValue = new System.Windows.Forms.Label();
            this.lblUnitValue = new System.Windows.Forms.Label();
            this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblQtyTotalAmount = new System.Windows.Forms.Label();
            this.lblQtyTotalLabel = new System.Windows.Forms.Label();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dgvBatchInput = new WELMERIO.Controls.Extended.RDataGridView();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.picHeader.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInput)).BeginInit();
            this.ctxmnuDGV.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = WELMERIO.Properties.Resources.Product32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(281, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 35;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Controls.Add(this.lblProdHead);
            this.picHeader.Controls.Add(this.lblUnitHead);
            this.picHeader.Controls.Add(this.lblProdValue);
            this.picHeader.Controls.Add(this.lblUnitValue);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(316, 38);
            this.picHeader.TabIndex = 34;
            // 
            // lblProdHead
            // 
            this.lblProdHead.AutoSize = true;
            this.lblProdHead.BackColor = System.Drawing.Color.Transparent;
            this.lblProdHead.ForeColor = System.Drawing.Color.FloralWhite;
            this.lblProdHead.Location = new System.Drawing.Point(6, 4);
            this.lblProdHead.Name = "lblProdHead";
            this.lblProdHead.Size = new System.Drawing.Size(44, 13);
            this.lblProdHead.TabIndex = 42;
            this.lblProdHead.Text = "Product";
            // 
            // lblUnitHead
            // 
            this.lblUnitHead.AutoSize = true;
            this.lblUnitHead.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitHead.ForeColor = System.Drawing.Color.FloralWhite;
            this.lblUnitHead.Location = new System.Drawing.Point(6, 19);
            this.lblUnitHead.Name = "lblUnitHead";
            this.lblUnitHead.Size = new System.Drawing.Size(26, 13);
            this.lblUnitHead.TabIndex = 43;
            this.lblUnitHead.Text = "Unit";
            // 
            // lblProdValue
            // 
            this.lblProdValue.AutoSize = true;
            this.lblProdValue.BackColor = System.Drawing.Color.Transparent;
            this.lblProdValue.ForeColor = System.Drawing.Color.Gold;
            this.lblProdValue.Location = new System.Drawing.Point(54, 4);
            this.lblProdValue.Name = "lblProdValue";
            this.lblProdValue.Size = new System.Drawing.Size(84, 13);
            this.lblProdValue.TabIndex = 40;
            this.lblProdValue.Text = "Product Name...";
            // 
            // lblUnitValue
            // 
            this.lblUnitValue.AutoSize = true;
            this.lblUnitValue.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitValue.ForeColor = System.Drawing.Color.Gold;
            this.lblUnitValue.Location = new System.Drawing.Point(54, 19);
            this.lblUnitValue.Name = "lblUnitValue";
            this.lblUnitValue.Size = new System.Drawing.Size(66, 13);
            this.lblUnitValue.TabIndex = 41;
            this.lblUnitValue.Text = "Unit Name...";
            // 
            // tlpBottom
            // 
            this.tlpBottom.ColumnCount = 4;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.Controls.Add(this.lblQtyTotalAmount, 1, 0);
            this.tlpBottom.Controls.Add(this.lblQtyTotalLabel, 0, 0);
            this.tlpBottom.Controls.Add(this.cmdOK, 2, 0);
            this.tlpBottom.Controls.Add(this.cmdCancel, 3, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottom.Location = new System.Drawing.Point(0, 192);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(316, 30);
            this.tlpBottom.TabIndex = 1;
            // 
            // lblQtyTotalAmount
            // 
            this.lblQtyTotalAmount.AutoSize = true;
            this.lblQtyTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblQtyTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotalAmount.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblQtyTotalAmount.Location = new System.Drawing.Point(88, 0);
            this.lblQtyTotalAmount.MinimumSize = new System.Drawing.Size(70, 26);
            this.lblQtyTotalAmount.Name = "lblQtyTotalAmount";
            this.lblQtyTotalAmount.Size = new System.Drawing.Size(70, 30);
            this.lblQtyTotalAmount.TabIndex = 3;
            this.lblQtyTotalAmount.Text = "0.00";
            this.lblQtyTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQtyTotalLabel
            // 
            this.lblQtyTotalLabel.AutoSize = true;
            this.lblQtyTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotalLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblQtyTotalLabel.Location = new System.Drawing.Point(3, 0);
            this.lblQtyTotalLabel.Name = "lblQtyTotalLabel";
            this.lblQtyTotalLabel.Size = new System.Drawing.Size(79, 30);
            this.lblQtyTotalLabel.TabIndex = 2;
            this.lblQtyTotalLabel.Text = "Quantity";
            this.lblQtyTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdOK
            // 
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.Image = WELMERIO.Properties.Resources.OK16;
            this.cmdOK.Location = new System.Drawing.Point(167, 3);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 24);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Text = "&OK   [F12]";
            this.cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancel.Location = new System.Drawing.Point(253, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 24);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 23);
            this.label6.TabIndex = 0;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 23);
            this.label7.TabIndex = 0;
            this.label7.Text = "label7";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "label8";
            // 
            // dgvBatchInput
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvBatchInput.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBatchInput.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colBatch,
            this.colQty});
            this.dgvBatchInput.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvBatchInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBatchInput.Location = new System.Drawing.Point(0, 38);
            this.dgvBatchInput.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvBatchInput.Name = "dgvBatchInput";
            this.dgvBatchInput.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvBatchInput.Size = new System.Drawing.Size(316, 154);
            this.dgvBatchInput.TabIndex = 0;
            this.dgvBatchInput.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBatchInput_CellValueChanged);
            this.dgvBatchInput.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvBatchInput_DataError);
            this.dgvBatchInput.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvBatchInput_RowsAdded);
            this.dgvBatchInput.Enter += new System.EventHandler(this.dgvBatchInput_Enter);
            this.dgvBatchInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvBatchInput_KeyDown);
            this.dgvBatchInput.Leave += new System.EventHandler(this.dgvBatchInput_Leave);
            // 
            // colSL
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.NullValue = null;
            this.colSL.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSL.HeaderText = "SL";
            this.colSL.MinimumWidth = 40;
            this.colSL.Name = "colSL";
            this.colSL.ReadOnly = true;
            this.colSL.Width = 40;
            // 
            // colBatch
            // 
            this.colBatch.HeaderText = "Batch";
            this.colBatch.MaxInputLength = 100;
            this.colBatch.MinimumWidth = 100;
            this.colBatch.Name = "colBatch";
            // 
            // colQty
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle3;
            this.colQty.HeaderText = "Quantity";
            this.colQty.MaxInputLength = 15;
            this.colQty.MinimumWidth = 80;
            this.colQty.Name = "colQty";
            this.colQty.Width = 80;
            // 
            // ctxmnuDGV
            // 
            this.ctxmnuDGV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInsert,
            this.mnuDelete,
            this.toolStripMenuItem1,
            this.mnuImport,
            this.mnuExport});
            this.ctxmnuDGV.Name = "ctxmnuDGV";
            this.ctxmnuDGV.Size = new System.Drawing.Size(134, 98);
            // 
            // mnuInsert
            // 
            this.mnuInsert.Name = "mnuInsert";
            this.mnuInsert.Size = new System.Drawing.Size(133, 22);
            this.mnuInsert.Text = "Insert Row";
            this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(133, 22);
            this.mnuDelete.Text = "Delete Row";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(130, 6);
            // 
            // mnuImport
            // 
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Size = new System.Drawing.Size(133, 22);
            this.mnuImport.Text = "Import";
            this.mnuImport.Visible = false;
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(133, 22);
            this.mnuExport.Text = "Export";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // BatchOrderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 222);
            this.Controls.Add(this.dgvBatchInput);
            this.Controls.Add(this.tlpBottom);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "BatchOrderDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Batch Product Order";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.tlpBottom.ResumeLayout(false);
            this.tlpBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInput)).EndInit();
            this.ctxmnuDGV.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private System.Windows.Forms.ContextMenuStrip ctxmnuDGV;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
        private System.Windows.Forms.ToolStripMenuItem mnuInsert;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.Label lblUnitHead;
        private System.Windows.Forms.Label lblProdHead;
        private System.Windows.Forms.Label lblUnitValue;
        private System.Windows.Forms.Label lblProdValue;
        private WELMERIO.Controls.Extended.RDataGridView dgvBatchInput;
        private System.Windows.Forms.Label lblQtyTotalLabel;
        private System.Windows.Forms.Label lblQtyTotalAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBatch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
    }
}
