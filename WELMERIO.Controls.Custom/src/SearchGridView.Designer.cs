namespace WELMERIO.Controls.Custom
{
    partial class SearchGridView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchGridView));
            this.cmdPatternSearch = new System.Windows.Forms.Button();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmdSearchSetting = new System.Windows.Forms.Button();
            this.grpbCommands = new System.Windows.Forms.GroupBox();
            this.tmrSearch = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.tlpButtons.SuspendLayout();
            this.grpbCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdPatternSearch
            // 
            this.cmdPatternSearch.AutoSize = true;
            this.cmdPatternSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdPatternSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdPatternSearch.Image = ((System.Drawing.Image)(resources.GetObject("cmdPatternSearch.Image")));
            this.cmdPatternSearch.Location = new System.Drawing.Point(49, 3);
            this.cmdPatternSearch.Name = "cmdPatternSearch";
            this.cmdPatternSearch.Size = new System.Drawing.Size(67, 23);
            this.cmdPatternSearch.TabIndex = 1;
            this.cmdPatternSearch.Text = "Pattern";
            this.cmdPatternSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdPatternSearch.Click += new System.EventHandler(this.cmdPatternSearch_Click);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvList.Location = new System.Drawing.Point(0, 0);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersWidth = 21;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(155, 55);
            this.dgvList.StandardTab = true;
            this.dgvList.TabIndex = 0;
            this.dgvList.DataSourceChanged += new System.EventHandler(this.dgvList_DataSourceChanged);
            this.dgvList.ColumnDividerDoubleClick += new System.Windows.Forms.DataGridViewColumnDividerDoubleClickEventHandler(this.dgvList_ColumnDividerDoubleClick);
            this.dgvList.ColumnStateChanged += new System.Windows.Forms.DataGridViewColumnStateChangedEventHandler(this.dgvList_ColumnStateChanged);
            this.dgvList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvList_ColumnWidthChanged);
            this.dgvList.SelectionChanged += new System.EventHandler(this.dgvList_SelectionChanged);
            this.dgvList.VisibleChanged += new System.EventHandler(this.dgvList_VisibleChanged);
            this.dgvList.DoubleClick += new System.EventHandler(this.dgvList_DoubleClick);
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 3;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.Controls.Add(this.cmdPatternSearch, 1, 0);
            this.tlpButtons.Controls.Add(this.txtSearch, 0, 0);
            this.tlpButtons.Controls.Add(this.cmdSearchSetting, 2, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(3, 16);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 1;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Size = new System.Drawing.Size(149, 29);
            this.tlpButtons.TabIndex = 0;
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(3, 5);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(40, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.Visible = false;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // cmdSearchSetting
            // 
            this.cmdSearchSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSearchSetting.Image = ((System.Drawing.Image)(resources.GetObject("cmdSearchSetting.Image")));
            this.cmdSearchSetting.Location = new System.Drawing.Point(122, 3);
            this.cmdSearchSetting.Name = "cmdSearchSetting";
            this.cmdSearchSetting.Size = new System.Drawing.Size(24, 23);
            this.cmdSearchSetting.TabIndex = 2;
            this.cmdSearchSetting.UseVisualStyleBackColor = true;
            this.cmdSearchSetting.Click += new System.EventHandler(this.cmdSearchSetting_Click);
            // 
            // grpbCommands
            // 
            this.grpbCommands.Controls.Add(this.tlpButtons);
            this.grpbCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbCommands.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpbCommands.Location = new System.Drawing.Point(0, 55);
            this.grpbCommands.Name = "grpbCommands";
            this.grpbCommands.Size = new System.Drawing.Size(155, 48);
            this.grpbCommands.TabIndex = 1;
            this.grpbCommands.TabStop = false;
            // 
            // tmrSearch
            // 
            this.tmrSearch.Interval = 500;
            this.tmrSearch.Tick += new System.EventHandler(this.tmrSearch_Tick);
            // 
            // SearchGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.grpbCommands);
            this.Name = "SearchGridView";
            this.Size = new System.Drawing.Size(155, 103);
            this.Load += new System.EventHandler(this.SearchGridView_Load);
            this.Enter += new System.EventHandler(this.SearchGridView_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchGridView_KeyDown);
            this.Leave += new System.EventHandler(this.SearchGridView_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            this.grpbCommands.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdPatternSearch;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button cmdSearchSetting;
        private System.Windows.Forms.GroupBox grpbCommands;
        private System.Windows.Forms.Timer tmrSearch;
    }
}
