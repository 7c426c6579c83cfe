namespace WELMERIO.Module.POS
{
    partial class ExchangeProductDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblCaptionField3 = new System.Windows.Forms.Label();
            this.dgvExchange = new System.Windows.Forms.DataGridView();
            this.tlpTop = new WELMERIO.Controls.Extended.TableLayoutPanelExtended();
            this.lblCaptionField1 = new System.Windows.Forms.Label();
            this.lblPartyLedger = new System.Windows.Forms.Label();
            this.lblBillNo = new System.Windows.Forms.Label();
            this.lblCaptionField2 = new System.Windows.Forms.Label();
            this.lblBillDate = new System.Windows.Forms.Label();
            this.gtlpBase = new WELMERIO.Controls.Extended.GradientTLP();
            this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended();
            this.lbCancel = new WELMERIO.Controls.Extended.LabelButton();
            this.lbOK = new WELMERIO.Controls.Extended.LabelButton();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.bgwLoadBill = new System.ComponentModel.BackgroundWorker();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExchange)).BeginInit();
            this.tlpTop.SuspendLayout();
            this.gtlpBase.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCaptionField3
            // 
            this.lblCaptionField3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCaptionField3.AutoSize = true;
            this.lblCaptionField3.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionField3.Location = new System.Drawing.Point(544, 2);
            this.lblCaptionField3.Name = "lblCaptionField3";
            this.lblCaptionField3.Size = new System.Drawing.Size(46, 13);
            this.lblCaptionField3.TabIndex = 3;
            this.lblCaptionField3.Text = "Bill Date";
            // 
            // dgvExchange
            // 
            this.dgvExchange.AllowUserToAddRows = false;
            this.dgvExchange.AllowUserToDeleteRows = false;
            this.dgvExchange.AllowUserToResizeColumns = false;
            this.dgvExchange.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvExchange.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvExchange.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvExchange.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvExchange.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.DeepSkyBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Bisque;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExchange.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvExchange.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExchange.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colSL,
            this.colBarcode,
            this.colProduct,
            this.colQty,
            this.colUnit,
            this.colRate,
            this.colDiscount,
            this.colTax,
            this.colAmount});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Bisque;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExchange.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvExchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExchange.EnableHeadersVisualStyles = false;
            this.dgvExchange.GridColor = System.Drawing.Color.White;
            this.dgvExchange.Location = new System.Drawing.Point(6, 33);
            this.dgvExchange.Margin = new System.Windows.Forms.Padding(6);
            this.dgvExchange.MultiSelect = false;
            this.dgvExchange.Name = "dgvExchange";
            this.dgvExchange.RowHeadersVisible = false;
            this.dgvExchange.RowTemplate.Height = 30;
            this.dgvExchange.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvExchange.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExchange.Size = new System.Drawing.Size(664, 207);
            this.dgvExchange.StandardTab = true;
            this.dgvExchange.TabIndex = 1;
            this.dgvExchange.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExchange_CellContentClick);
            this.dgvExchange.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExchange_CellDoubleClick);
            this.dgvExchange.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExchange_CellValueChanged);
            this.dgvExchange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvExchange_KeyDown);
            // 
            // tlpTop
            // 
            this.tlpTop.BackColor = System.Drawing.Color.Transparent;
            this.tlpTop.ColumnCount = 6;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.Controls.Add(this.lblCaptionField1, 0, 0);
            this.tlpTop.Controls.Add(this.lblPartyLedger, 1, 0);
            this.tlpTop.Controls.Add(this.lblBillNo, 3, 0);
            this.tlpTop.Controls.Add(this.lblCaptionField2, 2, 0);
            this.tlpTop.Controls.Add(this.lblCaptionField3, 4, 0);
            this.tlpTop.Controls.Add(this.lblBillDate, 5, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(6, 6);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(6, 6, 6, 3);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTop.Size = new System.Drawing.Size(664, 18);
            this.tlpTop.TabIndex = 0;
            // 
            // lblCaptionField1
            // 
            this.lblCaptionField1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCaptionField1.AutoSize = true;
            this.lblCaptionField1.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionField1.Location = new System.Drawing.Point(3, 2);
            this.lblCaptionField1.Name = "lblCaptionField1";
            this.lblCaptionField1.Size = new System.Drawing.Size(70, 13);
            this.lblCaptionField1.TabIndex = 0;
            this.lblCaptionField1.Text = "Party Ledger:";
            // 
            // lblPartyLedger
            // 
            this.lblPartyLedger.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPartyLedger.AutoEllipsis = true;
            this.lblPartyLedger.AutoSize = true;
            this.lblPartyLedger.BackColor = System.Drawing.Color.Transparent;
            this.lblPartyLedger.Location = new System.Drawing.Point(79, 2);
            this.lblPartyLedger.Name = "lblPartyLedger";
            this.lblPartyLedger.Size = new System.Drawing.Size(10, 13);
            this.lblPartyLedger.TabIndex = 1;
            this.lblPartyLedger.Text = "-";
            this.lblPartyLedger.UseMnemonic = false;
            // 
            // lblBillNo
            // 
            this.lblBillNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillNo.AutoSize = true;
            this.lblBillNo.BackColor = System.Drawing.Color.Transparent;
            this.lblBillNo.Location = new System.Drawing.Point(501, 2);
            this.lblBillNo.Name = "lblBillNo";
            this.lblBillNo.Size = new System.Drawing.Size(37, 13);
            this.lblBillNo.TabIndex = 2;
            this.lblBillNo.Text = "00000";
            this.lblBillNo.UseMnemonic = false;
            // 
            // lblCaptionField2
            // 
            this.lblCaptionField2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCaptionField2.AutoSize = true;
            this.lblCaptionField2.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionField2.Location = new System.Drawing.Point(452, 2);
            this.lblCaptionField2.Name = "lblCaptionField2";
            this.lblCaptionField2.Size = new System.Drawing.Size(43, 13);
            this.lblCaptionField2.TabIndex = 1;
            this.lblCaptionField2.Text = "Bill No.:";
            // 
            // lblBillDate
            // 
            this.lblBillDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBillDate.AutoSize = true;
            this.lblBillDate.BackColor = System.Drawing.Color.Transparent;
            this.lblBillDate.Location = new System.Drawing.Point(596, 2);
            this.lblBillDate.Name = "lblBillDate";
            this.lblBillDate.Size = new System.Drawing.Size(65, 13);
            this.lblBillDate.TabIndex = 4;
            this.lblBillDate.Text = "00/00/0000";
            this.lblBillDate.UseMnemonic = false;
            // 
            // gtlpBase
            // 
            this.gtlpBase.ColumnCount = 1;
            this.gtlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpBase.Controls.Add(this.tlpBottom, 0, 2);
            this.gtlpBase.Controls.Add(this.dgvExchange, 0, 1);
            this.gtlpBase.Controls.Add(this.tlpTop, 0, 0);
            this.gtlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpBase.Image = null;
            this.gtlpBase.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpBase.Location = new System.Drawing.Point(0, 0);
            this.gtlpBase.Margin = new System.Windows.Forms.Padding(0);
            this.gtlpBase.Name = "gtlpBase";
            this.gtlpBase.RowCount = 3;
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpBase.ShadowOffSet = 0;
            this.gtlpBase.Size = new System.Drawing.Size(676, 280);
            this.gtlpBase.TabIndex = 1;
            // 
            // tlpBottom
            // 
            this.tlpBottom.BackColor = System.Drawing.Color.Transparent;
            this.tlpBottom.ColumnCount = 4;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.Controls.Add(this.lbCancel, 2, 0);
            this.tlpBottom.Controls.Add(this.lbOK, 3, 0);
            this.tlpBottom.Controls.Add(this.progressBar, 0, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottom.Location = new System.Drawing.Point(6, 246);
            this.tlpBottom.Margin = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottom.Size = new System.Drawing.Size(664, 28);
            this.tlpBottom.TabIndex = 2;
            // 
            // lbCancel
            // 
            this.lbCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCancel.ForeColor = System.Drawing.Color.White;
            this.lbCancel.Location = new System.Drawing.Point(607, 2);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(24, 24);
            this.lbCancel.TabIndex = 1;
            this.lbCancel.Text = "y";
            this.lbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbCancel.UseMnemonic = false;
            this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
            // 
            // lbOK
            // 
            this.lbOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(637, 2);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(24, 24);
            this.lbOK.TabIndex = 0;
            this.lbOK.Text = "a";
            this.lbOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbOK.UseMnemonic = false;
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(3, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(127, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 2;
            // 
            // bgwLoadBill
            // 
            this.bgwLoadBill.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadBill_DoWork);
            this.bgwLoadBill.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadBill_RunWorkerCompleted);
            // 
            // colSelect
            // 
            this.colSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colSelect.DataPropertyName = "bolSelected";
            this.colSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colSelect.HeaderText = "";
            this.colSelect.MinimumWidth = 25;
            this.colSelect.Name = "colSelect";
            this.colSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSelect.Width = 25;
            // 
            // colSL
            // 
            this.colSL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSL.DataPropertyName = "iSL";
            this.colSL.DividerWidth = 1;
            this.colSL.HeaderText = "SL";
            this.colSL.MinimumWidth = 25;
            this.colSL.Name = "colSL";
            this.colSL.ReadOnly = true;
            this.colSL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSL.Width = 25;
            // 
            // colBarcode
            // 
            this.colBarcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colBarcode.DataPropertyName = "vBarcode";
            this.colBarcode.DividerWidth = 1;
            this.colBarcode.HeaderText = "Barcode";
            this.colBarcode.MinimumWidth = 80;
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.ReadOnly = true;
            this.colBarcode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colBarcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colBarcode.Width = 80;
            // 
            // colProduct
            // 
            this.colProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProduct.DataPropertyName = "vItemFullName";
            this.colProduct.DividerWidth = 1;
            this.colProduct.HeaderText = "Product";
            this.colProduct.MinimumWidth = 50;
            this.colProduct.Name = "colProduct";
            this.colProduct.ReadOnly = true;
            this.colProduct.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colQty
            // 
            this.colQty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colQty.DataPropertyName = "dMainQty";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colQty.DefaultCellStyle = dataGridViewCellStyle4;
            this.colQty.DividerWidth = 1;
            this.colQty.HeaderText = "Qty";
            this.colQty.MinimumWidth = 60;
            this.colQty.Name = "colQty";
            this.colQty.ReadOnly = true;
            this.colQty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colQty.Width = 60;
            // 
            // colUnit
            // 
            this.colUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colUnit.DataPropertyName = "vUnitName";
            this.colUnit.DividerWidth = 1;
            this.colUnit.HeaderText = "Unit";
            this.colUnit.MinimumWidth = 40;
            this.colUnit.Name = "colUnit";
            this.colUnit.ReadOnly = true;
            this.colUnit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnit.Width = 40;
            // 
            // colRate
            // 
            this.colRate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colRate.DataPropertyName = "dRate";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00";
            this.colRate.DefaultCellStyle = dataGridViewCellStyle5;
            this.colRate.DividerWidth = 1;
            this.colRate.HeaderText = "Rate";
            this.colRate.MinimumWidth = 70;
            this.colRate.Name = "colRate";
            this.colRate.ReadOnly = true;
            this.colRate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRate.Width = 70;
            // 
            // colDiscount
            // 
            this.colDiscount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDiscount.DataPropertyName = "dDiscountTotal";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.00";
            this.colDiscount.DefaultCellStyle = dataGridViewCellStyle6;
            this.colDiscount.DividerWidth = 1;
            this.colDiscount.HeaderText = "Disc";
            this.colDiscount.MinimumWidth = 70;
            this.colDiscount.Name = "colDiscount";
            this.colDiscount.ReadOnly = true;
            this.colDiscount.Width = 70;
            // 
            // colTax
            // 
            this.colTax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colTax.DataPropertyName = "dTaxTotal";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "0.00";
            this.colTax.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTax.DividerWidth = 1;
            this.colTax.HeaderText = "Tax";
            this.colTax.MinimumWidth = 70;
            this.colTax.Name = "colTax";
            this.colTax.ReadOnly = true;
            this.colTax.Width = 70;
            // 
            // colAmount
            // 
            this.colAmount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colAmount.DataPropertyName = "dNetTotal";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "0.00";
            this.colAmount.DefaultCellStyle = dataGridViewCellStyle8;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.MinimumWidth = 80;
            this.colAmount.Name = "colAmount";
            this.colAmount.ReadOnly = true;
            this.colAmount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colAmount.Width = 80;
            // 
            // ExchangeProductDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(676, 280);
            this.Controls.Add(this.gtlpBase);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExchangeProductDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Change Quantity Dialog";
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExchange)).EndInit();
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            this.gtlpBase.ResumeLayout(false);
            this.tlpBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCaptionField3;
        private System.Windows.Forms.DataGridView dgvExchange;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTop;
        private WELMERIO.Controls.Extended.GradientTLP gtlpBase;
        private System.Windows.Forms.Label lblCaptionField1;
        private System.Windows.Forms.Label lblPartyLedger;
        private System.Windows.Forms.Label lblBillNo;
        private System.Windows.Forms.Label lblCaptionField2;
        private System.Windows.Forms.Label lblBillDate;
        private System.ComponentModel.BackgroundWorker bgwLoadBill;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
        private WELMERIO.Controls.Extended.LabelButton lbCancel;
        private WELMERIO.Controls.Extended.LabelButton lbOK;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSL;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
    }
}
