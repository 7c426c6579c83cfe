namespace WELMERIO.Report.ReportCtrls
{
    partial class UserSelectionGui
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvMain = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdCloseWithSelection = new System.Windows.Forms.Button();
            this.cmdCancelAndCloseSelectionWindow = new System.Windows.Forms.Button();
            this.cmdClearAllSelection = new System.Windows.Forms.Button();
            this.cmdSearch = new System.Windows.Forms.Button();
            this.txtSeachData = new System.Windows.Forms.TextBox();
            this.tmSearch = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeading = new System.Windows.Forms.Label();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToResizeColumns = false;
            this.dgvMain.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMain.BackgroundColor = System.Drawing.Color.White;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect});
            this.dgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMain.Location = new System.Drawing.Point(3, 16);
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.ReadOnly = true;
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.ShowCellErrors = false;
            this.dgvMain.ShowEditingIcon = false;
            this.dgvMain.ShowRowErrors = false;
            this.dgvMain.Size = new System.Drawing.Size(399, 133);
            this.dgvMain.TabIndex = 0;
            this.dgvMain.VirtualMode = true;
            this.dgvMain.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellClick);
            this.dgvMain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellDoubleClick);
            this.dgvMain.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvMain_CellValueNeeded);
            this.dgvMain.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMain_DataError);
            this.dgvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMain_KeyDown);
            this.dgvMain.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dgvMain_PreviewKeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmdCloseWithSelection);
            this.groupBox1.Controls.Add(this.cmdCancelAndCloseSelectionWindow);
            this.groupBox1.Controls.Add(this.cmdClearAllSelection);
            this.groupBox1.Controls.Add(this.cmdSearch);
            this.groupBox1.Controls.Add(this.txtSeachData);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 155);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 40);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search";
            // 
            // cmdCloseWithSelection
            // 
            this.cmdCloseWithSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCloseWithSelection.Image = global::WELMERIO.Report.ReportCtrls.Properties.Resources.OK;
            this.cmdCloseWithSelection.Location = new System.Drawing.Point(369, 11);
            this.cmdCloseWithSelection.Name = "cmdCloseWithSelection";
            this.cmdCloseWithSelection.Size = new System.Drawing.Size(24, 24);
            this.cmdCloseWithSelection.TabIndex = 4;
            this.toolTip1.SetToolTip(this.cmdCloseWithSelection, "OK");
            this.cmdCloseWithSelection.UseVisualStyleBackColor = true;
            this.cmdCloseWithSelection.Click += new System.EventHandler(this.cmdCloseWithSelection_Click);
            // 
            // cmdCancelAndCloseSelectionWindow
            // 
            this.cmdCancelAndCloseSelectionWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelAndCloseSelectionWindow.Image = global::WELMERIO.Report.ReportCtrls.Properties.Resources.Close;
            this.cmdCancelAndCloseSelectionWindow.Location = new System.Drawing.Point(341, 11);
            this.cmdCancelAndCloseSelectionWindow.Name = "cmdCancelAndCloseSelectionWindow";
            this.cmdCancelAndCloseSelectionWindow.Size = new System.Drawing.Size(24, 24);
            this.cmdCancelAndCloseSelectionWindow.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cmdCancelAndCloseSelectionWindow, "Cancel");
            this.cmdCancelAndCloseSelectionWindow.UseVisualStyleBackColor = true;
            this.cmdCancelAndCloseSelectionWindow.Click += new System.EventHandler(this.cmdCancelAndCloseSelectionWindow_Click);
            // 
            // cmdClearAllSelection
            // 
            this.cmdClearAllSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClearAllSelection.Image = global::WELMERIO.Report.ReportCtrls.Properties.Resources.Clear;
            this.cmdClearAllSelection.Location = new System.Drawing.Point(313, 11);
            this.cmdClearAllSelection.Name = "cmdClearAllSelection";
            this.cmdClearAllSelection.Size = new System.Drawing.Size(24, 24);
            this.cmdClearAllSelection.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cmdClearAllSelection, "Clear Selected");
            this.cmdClearAllSelection.UseVisualStyleBackColor = true;
            this.cmdClearAllSelection.Click += new System.EventHandler(this.cmdClearAllSelection_Click);
            // 
            // cmdSearch
            // 
            this.cmdSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSearch.Image = global::WELMERIO.Report.ReportCtrls.Properties.Resources.Find;
            this.cmdSearch.Location = new System.Drawing.Point(285, 11);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(24, 24);
            this.cmdSearch.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmdSearch, "Search");
            this.cmdSearch.UseVisualStyleBackColor = true;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // txtSeachData
            // 
            this.txtSeachData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSeachData.Location = new System.Drawing.Point(7, 13);
            this.txtSeachData.Name = "txtSeachData";
            this.txtSeachData.Size = new System.Drawing.Size(272, 20);
            this.txtSeachData.TabIndex = 0;
            this.txtSeachData.TextChanged += new System.EventHandler(this.txtSeachData_TextChanged);
            this.txtSeachData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSeachData_KeyDown);
            this.txtSeachData.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtSeachData_PreviewKeyDown);
            // 
            // tmSearch
            // 
            this.tmSearch.Interval = 800;
            this.tmSearch.Tick += new System.EventHandler(this.tmSearch_Tick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgvMain, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHeading, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(405, 198);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.ForeColor = System.Drawing.Color.Maroon;
            this.lblHeading.Location = new System.Drawing.Point(3, 0);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(35, 13);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "label1";
            this.lblHeading.Visible = false;
            // 
            // colSelect
            // 
            this.colSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSelect.HeaderText = "Select";
            this.colSelect.MinimumWidth = 45;
            this.colSelect.Name = "colSelect";
            this.colSelect.ReadOnly = true;
            this.colSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSelect.ToolTipText = "Select the Items";
            this.colSelect.Width = 45;
            // 
            // UserSelectionGui
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "UserSelectionGui";
            this.Size = new System.Drawing.Size(405, 198);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvMain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cmdSearch;
        private System.Windows.Forms.TextBox txtSeachData;
        private System.Windows.Forms.Timer tmSearch;
        private System.Windows.Forms.Button cmdClearAllSelection;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button cmdCancelAndCloseSelectionWindow;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Button cmdCloseWithSelection;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;

    }
}
