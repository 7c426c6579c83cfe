namespace WELMERIO.Controls.Custom
{
    internal partial class PopupForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdRefresh = new ButtonNotFocusable();
            this.cmdDetails = new ButtonNotFocusable();
            this.cmdInsert = new ButtonNotFocusable();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.cmdSearchMode = new ButtonNotFocusable();
            this.cmdSearchColumn = new ButtonNotFocusable();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.bgwInit = new System.ComponentModel.BackgroundWorker();
            this.progBar = new System.Windows.Forms.ProgressBar();
            this.tmrSearch = new System.Windows.Forms.Timer(this.components);
            this.bgwSearch = new System.ComponentModel.BackgroundWorker();
            this.vdgvex = new VGridViewInternal();
            this.mnuCtxShowHideColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.mnuCtxSearchMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuStartsWith = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPattern = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEndsWith = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEqualsTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGreaterThan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGreaterThanEqualsTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLessThan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLessThanEqualsTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCtxSearchColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlpButtons.SuspendLayout();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vdgvex)).BeginInit();
            this.mnuCtxSearchMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdRefresh.Location = new System.Drawing.Point(499, 0);
            this.cmdRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(80, 26);
            this.cmdRefresh.TabIndex = 3;
            this.cmdRefresh.Text = "Refresh [F5]";
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Visible = false;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdDetails
            // 
            this.cmdDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdDetails.Location = new System.Drawing.Point(339, 0);
            this.cmdDetails.Margin = new System.Windows.Forms.Padding(0);
            this.cmdDetails.Name = "cmdDetails";
            this.cmdDetails.Size = new System.Drawing.Size(80, 26);
            this.cmdDetails.TabIndex = 1;
            this.cmdDetails.Text = "Details [F10]";
            this.cmdDetails.UseVisualStyleBackColor = true;
            this.cmdDetails.Visible = false;
            this.cmdDetails.Click += new System.EventHandler(this.cmdDetails_Click);
            // 
            // cmdInsert
            // 
            this.cmdInsert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdInsert.Location = new System.Drawing.Point(419, 0);
            this.cmdInsert.Margin = new System.Windows.Forms.Padding(0);
            this.cmdInsert.Name = "cmdInsert";
            this.cmdInsert.Size = new System.Drawing.Size(80, 26);
            this.cmdInsert.TabIndex = 2;
            this.cmdInsert.Text = "Insert [F11]";
            this.cmdInsert.UseVisualStyleBackColor = true;
            this.cmdInsert.Visible = false;
            this.cmdInsert.Click += new System.EventHandler(this.cmdInsert_Click);
            // 
            // tlpButtons
            // 
            this.tlpButtons.AutoSize = true;
            this.tlpButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpButtons.ColumnCount = 4;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.Controls.Add(this.cmdRefresh, 3, 0);
            this.tlpButtons.Controls.Add(this.cmdInsert, 2, 0);
            this.tlpButtons.Controls.Add(this.cmdDetails, 1, 0);
            this.tlpButtons.Controls.Add(this.tlpSearch, 0, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpButtons.Enabled = false;
            this.tlpButtons.Location = new System.Drawing.Point(1, 255);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpButtons.RowCount = 1;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.Size = new System.Drawing.Size(582, 26);
            this.tlpButtons.TabIndex = 2;
            // 
            // tlpSearch
            // 
            this.tlpSearch.AutoSize = true;
            this.tlpSearch.ColumnCount = 3;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch.Controls.Add(this.cmdSearchMode, 1, 0);
            this.tlpSearch.Controls.Add(this.cmdSearchColumn, 2, 0);
            this.tlpSearch.Controls.Add(this.txtSearch, 0, 1);
            this.tlpSearch.Controls.Add(this.lblMsg, 0, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch.Location = new System.Drawing.Point(3, 0);
            this.tlpSearch.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 2;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSearch.Size = new System.Drawing.Size(336, 26);
            this.tlpSearch.TabIndex = 0;
            // 
            // cmdSearchMode
            // 
            this.cmdSearchMode.AutoSize = true;
            this.cmdSearchMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmdSearchMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSearchMode.Location = new System.Drawing.Point(241, 0);
            this.cmdSearchMode.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSearchMode.MinimumSize = new System.Drawing.Size(24, 24);
            this.cmdSearchMode.Name = "cmdSearchMode";
            this.tlpSearch.SetRowSpan(this.cmdSearchMode, 2);
            this.cmdSearchMode.Size = new System.Drawing.Size(69, 26);
            this.cmdSearchMode.TabIndex = 2;
            this.cmdSearchMode.Text = "Starts With";
            this.cmdSearchMode.UseVisualStyleBackColor = true;
            this.cmdSearchMode.Click += new System.EventHandler(this.cmdSearchMode_Click);
            // 
            // cmdSearchColumn
            // 
            this.cmdSearchColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSearchColumn.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdSearchColumn.ForeColor = System.Drawing.Color.DimGray;
            this.cmdSearchColumn.Location = new System.Drawing.Point(310, 0);
            this.cmdSearchColumn.Margin = new System.Windows.Forms.Padding(0);
            this.cmdSearchColumn.Name = "cmdSearchColumn";
            this.tlpSearch.SetRowSpan(this.cmdSearchColumn, 2);
            this.cmdSearchColumn.Size = new System.Drawing.Size(26, 26);
            this.cmdSearchColumn.TabIndex = 3;
            this.cmdSearchColumn.Text = "L";
            this.cmdSearchColumn.UseVisualStyleBackColor = true;
            this.cmdSearchColumn.Click += new System.EventHandler(this.cmdSearchColumn_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.Linen;
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(0, 13);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch.MaxLength = 200;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(241, 13);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoEllipsis = true;
            this.lblMsg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblMsg.Location = new System.Drawing.Point(0, 0);
            this.lblMsg.Margin = new System.Windows.Forms.Padding(0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(241, 13);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Search Here";
            // 
            // bgwInit
            // 
            this.bgwInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwInit_DoWork);
            this.bgwInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwInit_RunWorkerCompleted);
            // 
            // progBar
            // 
            this.progBar.Location = new System.Drawing.Point(255, 127);
            this.progBar.Name = "progBar";
            this.progBar.Size = new System.Drawing.Size(100, 10);
            this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progBar.TabIndex = 1;
            this.progBar.Visible = false;
            // 
            // tmrSearch
            // 
            this.tmrSearch.Interval = 500;
            this.tmrSearch.Tick += new System.EventHandler(this.tmrSearch_Tick);
            // 
            // bgwSearch
            // 
            this.bgwSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSearch_DoWork);
            this.bgwSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwSearch_RunWorkerCompleted);
            // 
            // vdgvex
            // 
            this.vdgvex.AllowUserToAddRows = false;
            this.vdgvex.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.vdgvex.ContextMenuStrip = this.mnuCtxShowHideColumn;
            this.vdgvex.ConvertReturnToTabKey = false;
            this.vdgvex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvex.Location = new System.Drawing.Point(1, 0);
            this.vdgvex.Name = "vdgvex";
            this.vdgvex.ReadOnly = true;
            this.vdgvex.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.vdgvex.Size = new System.Drawing.Size(582, 255);
            this.vdgvex.StandardTab = true;
            this.vdgvex.TabIndex = 0;
            this.vdgvex.VirtualMode = true;
            this.vdgvex.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvex_CellDoubleClick);
            this.vdgvex.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.vdgvex_CellValueNeeded);
            this.vdgvex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vdgvex_KeyDown);
            this.vdgvex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.vdgvex_KeyPress);
            // 
            // mnuCtxShowHideColumn
            // 
            this.mnuCtxShowHideColumn.Name = "mnuCtxSearchColumn";
            this.mnuCtxShowHideColumn.Size = new System.Drawing.Size(61, 4);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Gold;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(1, 281);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(582, 3);
            this.label1.TabIndex = 3;
            // 
            // mnuCtxSearchMode
            // 
            this.mnuCtxSearchMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStartsWith,
            this.mnuPattern,
            this.mnuEndsWith,
            this.toolStripSeparator1,
            this.mnuEqualsTo,
            this.mnuGreaterThan,
            this.mnuGreaterThanEqualsTo,
            this.mnuLessThan,
            this.mnuLessThanEqualsTo});
            this.mnuCtxSearchMode.Name = "mnuCtxSearchModeType";
            this.mnuCtxSearchMode.Size = new System.Drawing.Size(224, 186);
            // 
            // mnuStartsWith
            // 
            this.mnuStartsWith.Checked = true;
            this.mnuStartsWith.CheckOnClick = true;
            this.mnuStartsWith.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuStartsWith.Name = "mnuStartsWith";
            this.mnuStartsWith.Size = new System.Drawing.Size(223, 22);
            this.mnuStartsWith.Tag = "0";
            this.mnuStartsWith.Text = "Starts With";
            this.mnuStartsWith.Click += new System.EventHandler(this.FilterMenuItem_Click);
            // 
            // mnuPattern
            // 
            this.mnuPattern.CheckOnClick = true;
            this.mnuPattern.Name = "mnuPattern";
            this.mnuPattern.Size = new System.Drawing.Size(223, 22);
            this.mnuPattern.Tag = "1";
            this.mnuPattern.Text = "Pattern [F9]";
            this.mnuPattern.Click += new System.EventHandler(this.FilterMenuItem_Click);
            // 
            // mnuEndsWith
            // 
            this.mnuEndsWith.CheckOnClick = true;
            this.mnuEndsWith.Name = "mnuEndsWith";
            this.mnuEndsWith.Size = new System.Drawing.Size(223, 22);
            this.mnuEndsWith.Tag = "2";
            this.mnuEndsWith.Text = "Ends With";
            this.mnuEndsWith.Click += new System.EventHandler(this.FilterMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(220, 6);
            // 
            // mnuEqualsTo
            // 
            this.mnuEqualsTo.CheckOnClick = true;
            this.mnuEqualsTo.Name = "mnuEqualsTo";
            this.mnuEqualsTo.Size = new System.Drawing.Size(223, 22);
            this.mnuEqualsTo.Tag = "3";
            this.mnuEqualsTo.Text = "Equals to [ = ]";
            this.mnuEqualsTo.Click += new System.EventHandler(this.FilterMenuItem_Click);
            // 
            // mnuGreaterThan
            // 
            this.mnuGreaterThan.CheckOnClick = true;
            this.mnuGreaterThan.Name = "mnuGreaterThan";
            this.mnuGreaterThan.Size = new System.Drawing.Size(223, 22);
            this.mnuGreaterThan.Tag = "4";
            this.mnuGreaterThan.Text = "Greater than [ > ]";
            this.mnuGreaterThan.Click += new System.EventHandler(this.FilterMenuItem_Click);
            // 
            // mnuGreaterThanEqualsTo
            // 
            this.mnuGreaterThanEqualsTo.CheckOnClick = true;
            this.mnuGreaterThanEqualsTo.Name = "mnuGreaterThanEqualsTo";
            this.mnuGreaterThanEqualsTo.Size = new System.Drawing.Size(223, 22);
            this.mnuGreaterThanEqualsTo.Tag = "5";
            this.mnuGreaterThanEqualsTo.Text = "Greater than Equals to [ >= ]";
            this.mnuGreaterThanEqualsTo.Click += new System.EventHandler(this.FilterMenuItem_Click);
            // 
            // mnuLessThan
            // 
            this.mnuLessThan.CheckOnClick = true;
            this.mnuLessThan.Name = "mnuLessThan";
            this.mnuLessThan.Size = new System.Drawing.Size(223, 22);
            this.mnuLessThan.Tag = "6";
            this.mnuLessThan.Text = "Less than [ < ]";
            this.mnuLessThan.Click += new System.EventHandler(this.FilterMenuItem_Click);
            // 
            // mnuLessThanEqualsTo
            // 
            this.mnuLessThanEqualsTo.CheckOnClick = true;
            this.mnuLessThanEqualsTo.Name = "mnuLessThanEqualsTo";
            this.mnuLessThanEqualsTo.Size = new System.Drawing.Size(223, 22);
            this.mnuLessThanEqualsTo.Tag = "7";
            this.mnuLessThanEqualsTo.Text = "Less than Equals to [ <= ]";
            this.mnuLessThanEqualsTo.Click += new System.EventHandler(this.FilterMenuItem_Click);
            // 
            // mnuCtxSearchColumn
            // 
            this.mnuCtxSearchColumn.Name = "mnuCtxSearchColumn";
            this.mnuCtxSearchColumn.Size = new System.Drawing.Size(61, 4);
            // 
            // PopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 284);
            this.ControlBox = false;
            this.Controls.Add(this.progBar);
            this.Controls.Add(this.vdgvex);
            this.Controls.Add(this.tlpButtons);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(440, 160);
            this.Name = "PopupForm";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Deactivate += new System.EventHandler(this.Form_Deactivate);
            this.Load += new System.EventHandler(this.Form_Load);
            this.FontChanged += new System.EventHandler(this.Form_FontChanged);
            this.VisibleChanged += new System.EventHandler(this.Form_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            this.tlpSearch.ResumeLayout(false);
            this.tlpSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vdgvex)).EndInit();
            this.mnuCtxSearchMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ButtonNotFocusable cmdRefresh;
        private ButtonNotFocusable cmdDetails;
        private ButtonNotFocusable cmdInsert;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.TextBox txtSearch;
        private ButtonNotFocusable cmdSearchColumn;
        private System.ComponentModel.BackgroundWorker bgwInit;
        private System.Windows.Forms.ProgressBar progBar;
        private System.Windows.Forms.Timer tmrSearch;
        private System.ComponentModel.BackgroundWorker bgwSearch;
        private VGridViewInternal vdgvex;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label label1;
        private ButtonNotFocusable cmdSearchMode;
        private System.Windows.Forms.ContextMenuStrip mnuCtxSearchMode;
        private System.Windows.Forms.ToolStripMenuItem mnuStartsWith;
        private System.Windows.Forms.ToolStripMenuItem mnuPattern;
        private System.Windows.Forms.ToolStripMenuItem mnuEndsWith;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuEqualsTo;
        private System.Windows.Forms.ToolStripMenuItem mnuGreaterThan;
        private System.Windows.Forms.ToolStripMenuItem mnuGreaterThanEqualsTo;
        private System.Windows.Forms.ToolStripMenuItem mnuLessThan;
        private System.Windows.Forms.ToolStripMenuItem mnuLessThanEqualsTo;
        private System.Windows.Forms.ContextMenuStrip mnuCtxSearchColumn;
        private System.Windows.Forms.ContextMenuStrip mnuCtxShowHideColumn;
    }
}
