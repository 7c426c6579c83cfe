namespace WELMERIO.Forms.Transaction
{
    partial class ProductBatchDialogDefault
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblKeyHint = new System.Windows.Forms.Label();
            this.lblProdHead = new System.Windows.Forms.Label();
            this.lblProdValue = new System.Windows.Forms.Label();
            this.lblUnitHead = new System.Windows.Forms.Label();
            this.lblUnitValue = new System.Windows.Forms.Label();
            this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdGenerateBatch = new WELMERIO.Controls.Extended.ButtonExtended();
            this.lblAdjQtyTotalAmount = new System.Windows.Forms.Label();
            this.lblAdjQtyTotalLabel = new System.Windows.Forms.Label();
            this.lblAvgRateAmount = new System.Windows.Forms.Label();
            this.lblAvgRateLable = new System.Windows.Forms.Label();
            this.lblQtyTotalAmount = new System.Windows.Forms.Label();
            this.lblQtyTotalLabel = new System.Windows.Forms.Label();
            this.lblProdValueTotal = new System.Windows.Forms.Label();
            this.lblProdValueTotalCaption = new System.Windows.Forms.Label();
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
            this.colTranID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBatchID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBatch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQtySecond = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAdjQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThirdQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMRP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxmnuDGV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.splitMiddle = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.dgvProductBatchListing = new WELMERIO.Controls.Extended.RDataGridView();
            this.panSearch = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.picHeader.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchInput)).BeginInit();
            this.ctxmnuDGV.SuspendLayout();
            this.splitMiddle.Panel1.SuspendLayout();
            this.splitMiddle.Panel2.SuspendLayout();
            this.splitMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBatchListing)).BeginInit();
            this.panSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Product32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(1070, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 5;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Controls.Add(this.lblKeyHint);
            this.picHeader.Controls.Add(this.lblProdHead);
            this.picHeader.Controls.Add(this.lblProdValue);
            this.picHeader.Controls.Add(this.lblUnitHead);
            this.picHeader.Controls.Add(this.lblUnitValue);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(1105, 38);
            this.picHeader.TabIndex = 0;
            // 
            // lblKeyHint
            // 
            this.lblKeyHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKeyHint.AutoSize = true;
            this.lblKeyHint.BackColor = System.Drawing.Color.Transparent;
            this.lblKeyHint.ForeColor = System.Drawing.Color.White;
            this.lblKeyHint.Location = new System.Drawing.Point(786, 19);
            this.lblKeyHint.Name = "lblKeyHint";
            this.lblKeyHint.Size = new System.Drawing.Size(279, 13);
            this.lblKeyHint.TabIndex = 4;
            this.lblKeyHint.Text = "Use PageUp and PageDown key to switch between grids";
            // 
            // lblProdHead
            // 
            this.lblProdHead.AutoSize = true;
            this.lblProdHead.BackColor = System.Drawing.Color.Transparent;
            this.lblProdHead.ForeColor = System.Drawing.Color.FloralWhite;
            this.lblProdHead.Location = new System.Drawing.Point(6, 3);
            this.lblProdHead.Name = "lblProdHead";
            this.lblProdHead.Size = new System.Drawing.Size(44, 13);
            this.lblProdHead.TabIndex = 0;
            this.lblProdHead.Text = "Product";
            // 
            // lblProdValue
            // 
            this.lblProdValue.AutoSize = true;
            this.lblProdValue.BackColor = System.Drawing.Color.Transparent;
            this.lblProdValue.ForeColor = System.Drawing.Color.Gold;
            this.lblProdValue.Location = new System.Drawing.Point(54, 3);
            this.lblProdValue.Name = "lblProdValue";
            this.lblProdValue.Size = new System.Drawing.Size(84, 13);
            this.lblProdValue.TabIndex = 1;
            this.lblProdValue.Text = "Product Name...";
            // 
            // lblUnitHead
            // 
            this.lblUnitHead.AutoSize = true;
            this.lblUnitHead.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitHead.ForeColor = System.Drawing.Color.FloralWhite;
            this.lblUnitHead.Location = new System.Drawing.Point(6, 18);
            this.lblUnitHead.Name = "lblUnitHead";
            this.lblUnitHead.Size = new System.Drawing.Size(26, 13);
            this.lblUnitHead.TabIndex = 2;
            this.lblUnitHead.Text = "Unit";
            // 
            // lblUnitValue
            // 
            this.lblUnitValue.AutoSize = true;
            this.lblUnitValue.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitValue.ForeColor = System.Drawing.Color.Gold;
            this.lblUnitValue.Location = new System.Drawing.Point(54, 18);
            this.lblUnitValue.Name = "lblUnitValue";
            this.lblUnitValue.Size = new System.Drawing.Size(66, 13);
            this.lblUnitValue.TabIndex = 3;
            this.lblUnitValue.Text = "Unit Name...";
            // 
            // tlpBottom
            // 
            this.tlpBottom.ColumnCount = 12;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.Controls.Add(this.cmdGenerateBatch, 0, 0);
            this.tlpBottom.Controls.Add(this.lblAdjQtyTotalAmount, 5, 0);
            this.tlpBottom.Controls.Add(this.lblAdjQtyTotalLabel, 4, 0);
            this.tlpBottom.Controls.Add(this.lblAvgRateAmount, 7, 0);
            this.tlpBottom.Controls.Add(this.lblAvgRateLable, 6, 0);
            this.tlpBottom.Controls.Add(this.lblQtyTotalAmount, 3, 0);
            this.tlpBottom.Controls.Add(this.lblQtyTotalLabel, 2, 0);
            this.tlpBottom.Controls.Add(this.lblProdValueTotal, 9, 0);
            this.tlpBottom.Controls.Add(this.lblProdValueTotalCaption, 8, 0);
            this.tlpBottom.Controls.Add(this.cmdOK, 10, 0);
            this.tlpBottom.Controls.Add(this.cmdCancel, 11, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottom.Location = new System.Drawing.Point(0, 398);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(1105, 30);
            this.tlpBottom.TabIndex = 1;
            // 
            // cmdGenerateBatch
            // 
            this.cmdGenerateBatch.Location = new System.Drawing.Point(3, 3);
            this.cmdGenerateBatch.Name = "cmdGenerateBatch";
            this.cmdGenerateBatch.Size = new System.Drawing.Size(60, 24);
            this.cmdGenerateBatch.TabIndex = 2;
            this.cmdGenerateBatch.Text = "&Generate";
            this.cmdGenerateBatch.UseVisualStyleBackColor = true;
            this.cmdGenerateBatch.Click += new System.EventHandler(this.cmdGenerateBatch_Click);
            // 
            // lblAdjQtyTotalAmount
            // 
            this.lblAdjQtyTotalAmount.AutoSize = true;
            this.lblAdjQtyTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdjQtyTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAdjQtyTotalAmount.ForeColor = System.Drawing.Color.SaddleBrown;
            this.lblAdjQtyTotalAmount.Location = new System.Drawing.Point(568, 0);
            this.lblAdjQtyTotalAmount.MinimumSize = new System.Drawing.Size(70, 26);
            this.lblAdjQtyTotalAmount.Name = "lblAdjQtyTotalAmount";
            this.lblAdjQtyTotalAmount.Size = new System.Drawing.Size(70, 30);
            this.lblAdjQtyTotalAmount.TabIndex = 6;
            this.lblAdjQtyTotalAmount.Text = "0.00";
            this.lblAdjQtyTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdjQtyTotalLabel
            // 
            this.lblAdjQtyTotalLabel.AutoSize = true;
            this.lblAdjQtyTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAdjQtyTotalLabel.ForeColor = System.Drawing.Color.SaddleBrown;
            this.lblAdjQtyTotalLabel.Location = new System.Drawing.Point(503, 0);
            this.lblAdjQtyTotalLabel.Name = "lblAdjQtyTotalLabel";
            this.lblAdjQtyTotalLabel.Size = new System.Drawing.Size(59, 30);
            this.lblAdjQtyTotalLabel.TabIndex = 5;
            this.lblAdjQtyTotalLabel.Text = "Adjustment";
            this.lblAdjQtyTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAvgRateAmount
            // 
            this.lblAvgRateAmount.AutoSize = true;
            this.lblAvgRateAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAvgRateAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAvgRateAmount.ForeColor = System.Drawing.Color.Blue;
            this.lblAvgRateAmount.Location = new System.Drawing.Point(723, 0);
            this.lblAvgRateAmount.MinimumSize = new System.Drawing.Size(70, 26);
            this.lblAvgRateAmount.Name = "lblAvgRateAmount";
            this.lblAvgRateAmount.Size = new System.Drawing.Size(70, 30);
            this.lblAvgRateAmount.TabIndex = 8;
            this.lblAvgRateAmount.Text = "0.00";
            this.lblAvgRateAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAvgRateLable
            // 
            this.lblAvgRateLable.AutoSize = true;
            this.lblAvgRateLable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAvgRateLable.ForeColor = System.Drawing.Color.Blue;
            this.lblAvgRateLable.Location = new System.Drawing.Point(644, 0);
            this.lblAvgRateLable.Name = "lblAvgRateLable";
            this.lblAvgRateLable.Size = new System.Drawing.Size(73, 30);
            this.lblAvgRateLable.TabIndex = 7;
            this.lblAvgRateLable.Text = "Average Rate";
            this.lblAvgRateLable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQtyTotalAmount
            // 
            this.lblQtyTotalAmount.AutoSize = true;
            this.lblQtyTotalAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblQtyTotalAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotalAmount.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblQtyTotalAmount.Location = new System.Drawing.Point(427, 0);
            this.lblQtyTotalAmount.MinimumSize = new System.Drawing.Size(70, 26);
            this.lblQtyTotalAmount.Name = "lblQtyTotalAmount";
            this.lblQtyTotalAmount.Size = new System.Drawing.Size(70, 30);
            this.lblQtyTotalAmount.TabIndex = 4;
            this.lblQtyTotalAmount.Text = "0.00";
            this.lblQtyTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQtyTotalLabel
            // 
            this.lblQtyTotalLabel.AutoSize = true;
            this.lblQtyTotalLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyTotalLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblQtyTotalLabel.Location = new System.Drawing.Point(375, 0);
            this.lblQtyTotalLabel.Name = "lblQtyTotalLabel";
            this.lblQtyTotalLabel.Size = new System.Drawing.Size(46, 30);
            this.lblQtyTotalLabel.TabIndex = 3;
            this.lblQtyTotalLabel.Text = "Quantity";
            this.lblQtyTotalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProdValueTotal
            // 
            this.lblProdValueTotal.AutoSize = true;
            this.lblProdValueTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProdValueTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdValueTotal.ForeColor = System.Drawing.Color.Purple;
            this.lblProdValueTotal.Location = new System.Drawing.Point(867, 0);
            this.lblProdValueTotal.MinimumSize = new System.Drawing.Size(80, 26);
            this.lblProdValueTotal.Name = "lblProdValueTotal";
            this.lblProdValueTotal.Size = new System.Drawing.Size(80, 30);
            this.lblProdValueTotal.TabIndex = 10;
            this.lblProdValueTotal.Text = "0.00";
            this.lblProdValueTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProdValueTotalCaption
            // 
            this.lblProdValueTotalCaption.AutoSize = true;
            this.lblProdValueTotalCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProdValueTotalCaption.ForeColor = System.Drawing.Color.Purple;
            this.lblProdValueTotalCaption.Location = new System.Drawing.Point(799, 0);
            this.lblProdValueTotalCaption.Name = "lblProdValueTotalCaption";
            this.lblProdValueTotalCaption.Size = new System.Drawing.Size(62, 30);
            this.lblProdValueTotalCaption.TabIndex = 9;
            this.lblProdValueTotalCaption.Text = "Prod. Value";
            this.lblProdValueTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdOK
            // 
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.Image = global::WELMERIO.Properties.Resources.OK16;
            this.cmdOK.Location = new System.Drawing.Point(956, 3);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 24);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "&OK   [F12]";
            this.cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdCancel.Location = new System.Drawing.Point(1042, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 24);
            this.cmdCancel.TabIndex = 1;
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
            this.dgvBatchInput.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSL,
            this.colTranID,
            this.colBatchID,
            this.colBatch,
            this.colDate,
            this.colQty,
            this.colQtySecond,
            this.colAdjQty,
            this.colThirdQty,
            this.colPRate,
            this.colSRate,
            this.colMRP,
            this.colAmount,
            this.colBarcode});
            this.dgvBatchInput.ContextMenuStrip = this.ctxmnuDGV;
            this.dgvBatchInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBatchInput.Location = new System.Drawing.Point(0, 0);
            this.dgvBatchInput.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvBatchInput.Name = "dgvBatchInput";
            this.dgvBatchInput.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvBatchInput.Size = new System.Drawing.Size(1105, 161);
            this.dgvBatchInput.TabIndex = 0;
            this.dgvBatchInput.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBatchInput_CellEndEdit);
            this.dgvBatchInput.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBatchInput_CellValueChanged);
            this.dgvBatchInput.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvBatchInput_DataError);
            this.dgvBatchInput.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvBatchInput_RowsAdded);
            this.dgvBatchInput.Enter += new System.EventHandler(this.dgvBatchInput_Enter);
            this.dgvBatchInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvBatchInput_KeyDown);
            this.dgvBatchInput.Leave += new System.EventHandler(this.dgvBatchInput_Leave);
            // 
            // colSL
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.NullValue = null;
            this.colSL.DefaultCellStyle = dataGridViewCellStyle1;
            this.colSL.HeaderText = "SL";
            this.colSL.MinimumWidth = 40;
            this.colSL.Name = "colSL";
            this.colSL.ReadOnly = true;
            this.colSL.Width = 40;
            // 
            // colTranID
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            this.colTranID.DefaultCellStyle = dataGridViewCellStyle2;
            this.colTranID.HeaderText = "TID";
            this.colTranID.MinimumWidth = 50;
            this.colTranID.Name = "colTranID";
            this.colTranID.ReadOnly = true;
            this.colTranID.ToolTipText = "Transaction ID";
            this.colTranID.Width = 50;
            // 
            // colBatchID
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.colBatchID.DefaultCellStyle = dataGridViewCellStyle3;
            this.colBatchID.HeaderText = "BID";
            this.colBatchID.MinimumWidth = 50;
            this.colBatchID.Name = "colBatchID";
            this.colBatchID.ReadOnly = true;
            this.colBatchID.ToolTipText = "Batch ID";
            this.colBatchID.Width = 50;
            // 
            // colBatch
            // 
            this.colBatch.HeaderText = "Batch";
            this.colBatch.MaxInputLength = 100;
            this.colBatch.MinimumWidth = 100;
            this.colBatch.Name = "colBatch";
            // 
            // colDate
            // 
            dataGridViewCellStyle4.Format = "d";
            dataGridViewCellStyle4.NullValue = null;
            this.colDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDate.HeaderText = "Date";
            this.colDate.MaxInputLength = 10;
            this.colDate.MinimumWidth = 80;
            this.colDate.Name = "colDate";
            this.colDate.Width = 80;
            // 
            // colQty
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.colQty.HeaderText = "Quantity";
            this.colQty.MaxInputLength = 15;
            this.colQty.MinimumWidth = 80;
            this.colQty.Name = "colQty";
            this.colQty.Width = 80;
            // 
            // colQtySecond
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.ForestGreen;
            this.colQtySecond.DefaultCellStyle = dataGridViewCellStyle6;
            this.colQtySecond.HeaderText = "Qty-Second";
            this.colQtySecond.MaxInputLength = 15;
            this.colQtySecond.MinimumWidth = 80;
            this.colQtySecond.Name = "colQtySecond";
            this.colQtySecond.Width = 80;
            // 
            // colAdjQty
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.ForestGreen;
            this.colAdjQty.DefaultCellStyle = dataGridViewCellStyle7;
            this.colAdjQty.HeaderText = "Adjustment";
            this.colAdjQty.MaxInputLength = 15;
            this.colAdjQty.MinimumWidth = 80;
            this.colAdjQty.Name = "colAdjQty";
            this.colAdjQty.Width = 80;
            // 
            // colThirdQty
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.ForestGreen;
            this.colThirdQty.DefaultCellStyle = dataGridViewCellStyle8;
            this.colThirdQty.HeaderText = "Third-Qty";
            this.colThirdQty.MaxInputLength = 15;
            this.colThirdQty.MinimumWidth = 80;
            this.colThirdQty.Name = "colThirdQty";
            this.colThirdQty.Width = 80;
            // 
            // colPRate
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "0.00";
            this.colPRate.DefaultCellStyle = dataGridViewCellStyle9;
            this.colPRate.HeaderText = "Purc.-Rate";
            this.colPRate.MaxInputLength = 15;
            this.colPRate.MinimumWidth = 80;
            this.colPRate.Name = "colPRate";
            this.colPRate.Width = 80;
            // 
            // colSRate
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "0.00";
            this.colSRate.DefaultCellStyle = dataGridViewCellStyle10;
            this.colSRate.HeaderText = "Sale-Rate";
            this.colSRate.MaxInputLength = 15;
            this.colSRate.MinimumWidth = 80;
            this.colSRate.Name = "colSRate";
            this.colSRate.Width = 80;
            // 
            // colMRP
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "0.00";
            this.colMRP.DefaultCellStyle = dataGridViewCellStyle11;
            this.colMRP.HeaderText = "MRP";
            this.colMRP.MaxInputLength = 15;
            this.colMRP.MinimumWidth = 80;
            this.colMRP.Name = "colMRP";
            this.colMRP.Width = 80;
            // 
            // colAmount
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "0.00";
            this.colAmount.DefaultCellStyle = dataGridViewCellStyle12;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.MaxInputLength = 20;
            this.colAmount.MinimumWidth = 90;
            this.colAmount.Name = "colAmount";
            this.colAmount.Width = 90;
            // 
            // colBarcode
            // 
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            this.colBarcode.DefaultCellStyle = dataGridViewCellStyle13;
            this.colBarcode.HeaderText = "Barcode";
            this.colBarcode.MinimumWidth = 100;
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.ReadOnly = true;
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
            // splitMiddle
            // 
            this.splitMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMiddle.Location = new System.Drawing.Point(0, 38);
            this.splitMiddle.Name = "splitMiddle";
            this.splitMiddle.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMiddle.Panel1
            // 
            this.splitMiddle.Panel1.Controls.Add(this.dgvBatchInput);
            // 
            // splitMiddle.Panel2
            // 
            this.splitMiddle.Panel2.Controls.Add(this.dgvProductBatchListing);
            this.splitMiddle.Panel2.Controls.Add(this.panSearch);
            this.splitMiddle.Size = new System.Drawing.Size(1105, 360);
            this.splitMiddle.SplitterDistance = 161;
            this.splitMiddle.TabIndex = 0;
            // 
            // dgvProductBatchListing
            // 
            this.dgvProductBatchListing.AllowUserToAddRows = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvProductBatchListing.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProductBatchListing.DefaultCellStyle = dataGridViewCellStyle15;
            this.dgvProductBatchListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProductBatchListing.Location = new System.Drawing.Point(0, 27);
            this.dgvProductBatchListing.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvProductBatchListing.Name = "dgvProductBatchListing";
            this.dgvProductBatchListing.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProductBatchListing.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvProductBatchListing.Size = new System.Drawing.Size(1105, 168);
            this.dgvProductBatchListing.TabIndex = 1;
            this.dgvProductBatchListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProductBatchListing_CellDoubleClick);
            this.dgvProductBatchListing.Enter += new System.EventHandler(this.dgvProductBatchListing_Enter);
            this.dgvProductBatchListing.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProductBatchListing_KeyDown);
            this.dgvProductBatchListing.Leave += new System.EventHandler(this.dgvProductBatchListing_Leave);
            // 
            // panSearch
            // 
            this.panSearch.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.panSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panSearch.Controls.Add(this.label9);
            this.panSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSearch.Location = new System.Drawing.Point(0, 0);
            this.panSearch.Name = "panSearch";
            this.panSearch.Size = new System.Drawing.Size(1105, 27);
            this.panSearch.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.Gold;
            this.label9.Location = new System.Drawing.Point(9, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(317, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Available Batch (Double click or press Enter on a Row to select it)";
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // ProductBatchDialogDefault
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1105, 428);
            this.Controls.Add(this.splitMiddle);
            this.Controls.Add(this.tlpBottom);
            this.Controls.Add(this.picHeader);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "ProductBatchDialogDefault";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Create or Select Product Batch";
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
            this.splitMiddle.Panel1.ResumeLayout(false);
            this.splitMiddle.Panel2.ResumeLayout(false);
            this.splitMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductBatchListing)).EndInit();
            this.panSearch.ResumeLayout(false);
            this.panSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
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
        private WELMERIO.Controls.Extended.ButtonExtended cmdGenerateBatch;
        private WELMERIO.Controls.Extended.SplitContainerExtended splitMiddle;
        private WELMERIO.Controls.Extended.PanelExtended panSearch;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTranID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBatchID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBatch;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQtySecond;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAdjQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThirdQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMRP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcode;
        private System.Windows.Forms.Label lblKeyHint;
        private WELMERIO.Controls.Extended.RDataGridView dgvBatchInput;
        private System.Windows.Forms.Label lblProdValueTotalCaption;
        private System.Windows.Forms.Label lblProdValueTotal;
        private System.Windows.Forms.Label lblQtyTotalLabel;
        private System.Windows.Forms.Label lblQtyTotalAmount;
        private System.Windows.Forms.Label lblAvgRateLable;
        private System.Windows.Forms.Label lblAvgRateAmount;
        private System.Windows.Forms.Label lblAdjQtyTotalAmount;
        private System.Windows.Forms.Label lblAdjQtyTotalLabel;
        private WELMERIO.Controls.Extended.RDataGridView dgvProductBatchListing;
    }
}
