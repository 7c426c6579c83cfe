namespace DBCommand
{
    partial class CommandWindow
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandWindow));
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlpConnectionInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHostName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.lblUserCaption = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.cmdExecute = new System.Windows.Forms.Button();
            this.splitContainerBase = new System.Windows.Forms.SplitContainer();
            this.tlpCommandBase = new System.Windows.Forms.TableLayoutPanel();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.dgvHelp = new System.Windows.Forms.DataGridView();
            this.colHelpCommand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHelpExecute = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colHelpEdit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.lblCollapse = new System.Windows.Forms.Label();
            this.tabResult = new System.Windows.Forms.TabControl();
            this.tpResult = new System.Windows.Forms.TabPage();
            this.tlpResultBase = new System.Windows.Forms.TableLayoutPanel();
            this.tlpRecentSQL = new System.Windows.Forms.TableLayoutPanel();
            this.cmbRecentSQL = new System.Windows.Forms.ComboBox();
            this.contextMenuHistory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuClearRecentHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdInsertRecentSQL = new System.Windows.Forms.Button();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.contextMnuResultGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.tpMessages = new System.Windows.Forms.TabPage();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tlpToolBase = new System.Windows.Forms.TableLayoutPanel();
            this.lblClear = new System.Windows.Forms.Label();
            this.tlpBase.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.tlpConnectionInfo.SuspendLayout();
            this.splitContainerBase.Panel1.SuspendLayout();
            this.splitContainerBase.Panel2.SuspendLayout();
            this.splitContainerBase.SuspendLayout();
            this.tlpCommandBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHelp)).BeginInit();
            this.tabResult.SuspendLayout();
            this.tpResult.SuspendLayout();
            this.tlpResultBase.SuspendLayout();
            this.tlpRecentSQL.SuspendLayout();
            this.contextMenuHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.contextMnuResultGrid.SuspendLayout();
            this.tpMessages.SuspendLayout();
            this.tlpToolBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.statusStrip, 0, 2);
            this.tlpBase.Controls.Add(this.tlpConnectionInfo, 0, 0);
            this.tlpBase.Controls.Add(this.splitContainerBase, 0, 1);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 3;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBase.Size = new System.Drawing.Size(984, 561);
            this.tlpBase.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tlblStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 539);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(984, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(37, 17);
            this.toolStripStatusLabel1.Text = "v5.0.0";
            // 
            // tlblStatus
            // 
            this.tlblStatus.Name = "tlblStatus";
            this.tlblStatus.Size = new System.Drawing.Size(932, 17);
            this.tlblStatus.Spring = true;
            this.tlblStatus.Text = "Ready";
            // 
            // tlpConnectionInfo
            // 
            this.tlpConnectionInfo.AutoSize = true;
            this.tlpConnectionInfo.ColumnCount = 8;
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionInfo.Controls.Add(this.label1, 0, 0);
            this.tlpConnectionInfo.Controls.Add(this.lblHostName, 1, 0);
            this.tlpConnectionInfo.Controls.Add(this.label5, 2, 0);
            this.tlpConnectionInfo.Controls.Add(this.lblAuthentication, 3, 0);
            this.tlpConnectionInfo.Controls.Add(this.lblUserCaption, 4, 0);
            this.tlpConnectionInfo.Controls.Add(this.lblUserName, 5, 0);
            this.tlpConnectionInfo.Controls.Add(this.cmdExecute, 7, 0);
            this.tlpConnectionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpConnectionInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpConnectionInfo.Location = new System.Drawing.Point(3, 0);
            this.tlpConnectionInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpConnectionInfo.Name = "tlpConnectionInfo";
            this.tlpConnectionInfo.RowCount = 1;
            this.tlpConnectionInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConnectionInfo.Size = new System.Drawing.Size(978, 32);
            this.tlpConnectionInfo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.Color.ForestGreen;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "Host:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHostName
            // 
            this.lblHostName.AutoSize = true;
            this.lblHostName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHostName.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblHostName.Location = new System.Drawing.Point(46, 0);
            this.lblHostName.Name = "lblHostName";
            this.lblHostName.Size = new System.Drawing.Size(62, 32);
            this.lblHostName.TabIndex = 1;
            this.lblHostName.Text = "Localhost";
            this.lblHostName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label5.Location = new System.Drawing.Point(120, 0);
            this.label5.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 32);
            this.label5.TabIndex = 4;
            this.label5.Text = "Authentication:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.AutoSize = true;
            this.lblAuthentication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAuthentication.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblAuthentication.Location = new System.Drawing.Point(219, 0);
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.Size = new System.Drawing.Size(72, 32);
            this.lblAuthentication.TabIndex = 5;
            this.lblAuthentication.Text = "SQL Server";
            this.lblAuthentication.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUserCaption
            // 
            this.lblUserCaption.AutoSize = true;
            this.lblUserCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUserCaption.ForeColor = System.Drawing.Color.Teal;
            this.lblUserCaption.Location = new System.Drawing.Point(303, 0);
            this.lblUserCaption.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.lblUserCaption.Name = "lblUserCaption";
            this.lblUserCaption.Size = new System.Drawing.Size(37, 32);
            this.lblUserCaption.TabIndex = 6;
            this.lblUserCaption.Text = "User:";
            this.lblUserCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUserName.ForeColor = System.Drawing.Color.Teal;
            this.lblUserName.Location = new System.Drawing.Point(346, 0);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(20, 32);
            this.lblUserName.TabIndex = 7;
            this.lblUserName.Text = "sa";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdExecute
            // 
            this.cmdExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdExecute.Image = global::DBCommand.Properties.Resources.Exclamation;
            this.cmdExecute.Location = new System.Drawing.Point(865, 3);
            this.cmdExecute.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.cmdExecute.Name = "cmdExecute";
            this.cmdExecute.Size = new System.Drawing.Size(110, 26);
            this.cmdExecute.TabIndex = 8;
            this.cmdExecute.Text = "&Execute [F5]";
            this.cmdExecute.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.cmdExecute, "Executes SQL (F5)");
            this.cmdExecute.UseVisualStyleBackColor = true;
            this.cmdExecute.Click += new System.EventHandler(this.cmdExecute_Click);
            // 
            // splitContainerBase
            // 
            this.splitContainerBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBase.Location = new System.Drawing.Point(3, 35);
            this.splitContainerBase.Name = "splitContainerBase";
            this.splitContainerBase.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerBase.Panel1
            // 
            this.splitContainerBase.Panel1.Controls.Add(this.tlpCommandBase);
            // 
            // splitContainerBase.Panel2
            // 
            this.splitContainerBase.Panel2.Controls.Add(this.tabResult);
            this.splitContainerBase.Size = new System.Drawing.Size(978, 501);
            this.splitContainerBase.SplitterDistance = 279;
            this.splitContainerBase.TabIndex = 2;
            // 
            // tlpCommandBase
            // 
            this.tlpCommandBase.ColumnCount = 3;
            this.tlpCommandBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommandBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCommandBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCommandBase.Controls.Add(this.txtInput, 0, 0);
            this.tlpCommandBase.Controls.Add(this.dgvHelp, 2, 0);
            this.tlpCommandBase.Controls.Add(this.tlpToolBase, 1, 0);
            this.tlpCommandBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCommandBase.Location = new System.Drawing.Point(0, 0);
            this.tlpCommandBase.Name = "tlpCommandBase";
            this.tlpCommandBase.RowCount = 1;
            this.tlpCommandBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommandBase.Size = new System.Drawing.Size(978, 279);
            this.tlpCommandBase.TabIndex = 0;
            // 
            // txtInput
            // 
            this.txtInput.AcceptsReturn = true;
            this.txtInput.AcceptsTab = true;
            this.txtInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInput.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInput.HideSelection = false;
            this.txtInput.Location = new System.Drawing.Point(3, 3);
            this.txtInput.Multiline = true;
            this.txtInput.Name = "txtInput";
            this.txtInput.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtInput.Size = new System.Drawing.Size(730, 273);
            this.txtInput.TabIndex = 0;
            this.txtInput.WordWrap = false;
            this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
            // 
            // dgvHelp
            // 
            this.dgvHelp.AllowUserToAddRows = false;
            this.dgvHelp.AllowUserToDeleteRows = false;
            this.dgvHelp.AllowUserToResizeColumns = false;
            this.dgvHelp.AllowUserToResizeRows = false;
            this.dgvHelp.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvHelp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHelp.ColumnHeadersVisible = false;
            this.dgvHelp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colHelpCommand,
            this.colHelpExecute,
            this.colHelpEdit});
            this.dgvHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHelp.Location = new System.Drawing.Point(755, 3);
            this.dgvHelp.MultiSelect = false;
            this.dgvHelp.Name = "dgvHelp";
            this.dgvHelp.ReadOnly = true;
            this.dgvHelp.RowHeadersVisible = false;
            this.dgvHelp.Size = new System.Drawing.Size(220, 273);
            this.dgvHelp.TabIndex = 2;
            this.dgvHelp.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHelp_CellClick);
            // 
            // colHelpCommand
            // 
            this.colHelpCommand.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colHelpCommand.HeaderText = "Help";
            this.colHelpCommand.MinimumWidth = 40;
            this.colHelpCommand.Name = "colHelpCommand";
            this.colHelpCommand.ReadOnly = true;
            this.colHelpCommand.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colHelpExecute
            // 
            this.colHelpExecute.HeaderText = "Execute";
            this.colHelpExecute.LinkColor = System.Drawing.Color.Red;
            this.colHelpExecute.MinimumWidth = 35;
            this.colHelpExecute.Name = "colHelpExecute";
            this.colHelpExecute.ReadOnly = true;
            this.colHelpExecute.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colHelpExecute.Text = "Run";
            this.colHelpExecute.ToolTipText = "Run the command immediately";
            this.colHelpExecute.UseColumnTextForLinkValue = true;
            this.colHelpExecute.Width = 35;
            // 
            // colHelpEdit
            // 
            this.colHelpEdit.HeaderText = "Edit";
            this.colHelpEdit.MinimumWidth = 35;
            this.colHelpEdit.Name = "colHelpEdit";
            this.colHelpEdit.ReadOnly = true;
            this.colHelpEdit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colHelpEdit.Text = "Edit";
            this.colHelpEdit.ToolTipText = "Edit the command before run";
            this.colHelpEdit.UseColumnTextForLinkValue = true;
            this.colHelpEdit.Width = 35;
            // 
            // lblCollapse
            // 
            this.lblCollapse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCollapse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCollapse.Font = new System.Drawing.Font("Webdings", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblCollapse.Location = new System.Drawing.Point(0, 32);
            this.lblCollapse.Margin = new System.Windows.Forms.Padding(0);
            this.lblCollapse.Name = "lblCollapse";
            this.lblCollapse.Size = new System.Drawing.Size(16, 247);
            this.lblCollapse.TabIndex = 3;
            this.lblCollapse.Text = "4";
            this.lblCollapse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lblCollapse, "Show / Hide help panel");
            this.lblCollapse.Click += new System.EventHandler(this.lblCollapse_Click);
            // 
            // tabResult
            // 
            this.tabResult.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabResult.Controls.Add(this.tpResult);
            this.tabResult.Controls.Add(this.tpMessages);
            this.tabResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabResult.Location = new System.Drawing.Point(0, 0);
            this.tabResult.Name = "tabResult";
            this.tabResult.SelectedIndex = 0;
            this.tabResult.Size = new System.Drawing.Size(978, 218);
            this.tabResult.TabIndex = 1;
            // 
            // tpResult
            // 
            this.tpResult.BackColor = System.Drawing.SystemColors.Control;
            this.tpResult.Controls.Add(this.tlpResultBase);
            this.tpResult.Location = new System.Drawing.Point(4, 4);
            this.tpResult.Name = "tpResult";
            this.tpResult.Padding = new System.Windows.Forms.Padding(3);
            this.tpResult.Size = new System.Drawing.Size(970, 192);
            this.tpResult.TabIndex = 0;
            this.tpResult.Text = "Result";
            // 
            // tlpResultBase
            // 
            this.tlpResultBase.ColumnCount = 1;
            this.tlpResultBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpResultBase.Controls.Add(this.tlpRecentSQL, 0, 0);
            this.tlpResultBase.Controls.Add(this.dgvResult, 0, 1);
            this.tlpResultBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpResultBase.Location = new System.Drawing.Point(3, 3);
            this.tlpResultBase.Name = "tlpResultBase";
            this.tlpResultBase.RowCount = 2;
            this.tlpResultBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpResultBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpResultBase.Size = new System.Drawing.Size(964, 186);
            this.tlpResultBase.TabIndex = 0;
            // 
            // tlpRecentSQL
            // 
            this.tlpRecentSQL.ColumnCount = 2;
            this.tlpRecentSQL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRecentSQL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpRecentSQL.Controls.Add(this.cmbRecentSQL, 0, 0);
            this.tlpRecentSQL.Controls.Add(this.cmdInsertRecentSQL, 1, 0);
            this.tlpRecentSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRecentSQL.Location = new System.Drawing.Point(0, 0);
            this.tlpRecentSQL.Margin = new System.Windows.Forms.Padding(0);
            this.tlpRecentSQL.Name = "tlpRecentSQL";
            this.tlpRecentSQL.RowCount = 1;
            this.tlpRecentSQL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRecentSQL.Size = new System.Drawing.Size(964, 28);
            this.tlpRecentSQL.TabIndex = 0;
            // 
            // cmbRecentSQL
            // 
            this.cmbRecentSQL.ContextMenuStrip = this.contextMenuHistory;
            this.cmbRecentSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbRecentSQL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecentSQL.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRecentSQL.Location = new System.Drawing.Point(3, 3);
            this.cmbRecentSQL.Name = "cmbRecentSQL";
            this.cmbRecentSQL.Size = new System.Drawing.Size(902, 22);
            this.cmbRecentSQL.TabIndex = 0;
            // 
            // contextMenuHistory
            // 
            this.contextMenuHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClearRecentHistory});
            this.contextMenuHistory.Name = "contextMenuHistory";
            this.contextMenuHistory.Size = new System.Drawing.Size(182, 26);
            // 
            // mnuClearRecentHistory
            // 
            this.mnuClearRecentHistory.Name = "mnuClearRecentHistory";
            this.mnuClearRecentHistory.Size = new System.Drawing.Size(181, 22);
            this.mnuClearRecentHistory.Text = "Clear Recent History";
            this.mnuClearRecentHistory.Click += new System.EventHandler(this.mnuClearRecentHistory_Click);
            // 
            // cmdInsertRecentSQL
            // 
            this.cmdInsertRecentSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdInsertRecentSQL.Location = new System.Drawing.Point(911, 3);
            this.cmdInsertRecentSQL.Name = "cmdInsertRecentSQL";
            this.cmdInsertRecentSQL.Size = new System.Drawing.Size(50, 22);
            this.cmdInsertRecentSQL.TabIndex = 1;
            this.cmdInsertRecentSQL.Text = "Insert";
            this.cmdInsertRecentSQL.UseVisualStyleBackColor = true;
            this.cmdInsertRecentSQL.Click += new System.EventHandler(this.cmdInsertRecentSQL_Click);
            // 
            // dgvResult
            // 
            this.dgvResult.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.ContextMenuStrip = this.contextMnuResultGrid;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResult.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.GridColor = System.Drawing.Color.LightGray;
            this.dgvResult.Location = new System.Drawing.Point(3, 31);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersWidth = 22;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvResult.Size = new System.Drawing.Size(958, 152);
            this.dgvResult.TabIndex = 1;
            // 
            // contextMnuResultGrid
            // 
            this.contextMnuResultGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportCSV});
            this.contextMnuResultGrid.Name = "contextMnuResultGrid";
            this.contextMnuResultGrid.Size = new System.Drawing.Size(151, 26);
            this.contextMnuResultGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMnuResultGrid_Opening);
            // 
            // mnuExportCSV
            // 
            this.mnuExportCSV.Name = "mnuExportCSV";
            this.mnuExportCSV.Size = new System.Drawing.Size(150, 22);
            this.mnuExportCSV.Text = "Export to Excel";
            this.mnuExportCSV.Click += new System.EventHandler(this.mnuExportCSV_Click);
            // 
            // tpMessages
            // 
            this.tpMessages.BackColor = System.Drawing.SystemColors.Control;
            this.tpMessages.Controls.Add(this.txtResult);
            this.tpMessages.Location = new System.Drawing.Point(4, 4);
            this.tpMessages.Name = "tpMessages";
            this.tpMessages.Size = new System.Drawing.Size(970, 192);
            this.tpMessages.TabIndex = 1;
            this.tpMessages.Text = "Messages";
            // 
            // txtResult
            // 
            this.txtResult.BackColor = System.Drawing.SystemColors.Control;
            this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResult.ForeColor = System.Drawing.Color.Black;
            this.txtResult.Location = new System.Drawing.Point(0, 0);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.Size = new System.Drawing.Size(970, 192);
            this.txtResult.TabIndex = 0;
            this.txtResult.Text = "Server Message:";
            // 
            // tlpToolBase
            // 
            this.tlpToolBase.ColumnCount = 1;
            this.tlpToolBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpToolBase.Controls.Add(this.lblClear, 0, 0);
            this.tlpToolBase.Controls.Add(this.lblCollapse, 0, 1);
            this.tlpToolBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpToolBase.Location = new System.Drawing.Point(736, 0);
            this.tlpToolBase.Margin = new System.Windows.Forms.Padding(0);
            this.tlpToolBase.Name = "tlpToolBase";
            this.tlpToolBase.RowCount = 2;
            this.tlpToolBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpToolBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpToolBase.Size = new System.Drawing.Size(16, 279);
            this.tlpToolBase.TabIndex = 0;
            // 
            // lblClear
            // 
            this.lblClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblClear.Font = new System.Drawing.Font("Webdings", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblClear.Location = new System.Drawing.Point(0, 0);
            this.lblClear.Margin = new System.Windows.Forms.Padding(0);
            this.lblClear.Name = "lblClear";
            this.lblClear.Size = new System.Drawing.Size(16, 32);
            this.lblClear.TabIndex = 4;
            this.lblClear.Text = "~";
            this.lblClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lblClear, "Clear input box");
            this.lblClear.Click += new System.EventHandler(this.lblClear_Click);
            // 
            // CommandWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.tlpBase);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "CommandWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DB Command";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tlpConnectionInfo.ResumeLayout(false);
            this.tlpConnectionInfo.PerformLayout();
            this.splitContainerBase.Panel1.ResumeLayout(false);
            this.splitContainerBase.Panel2.ResumeLayout(false);
            this.splitContainerBase.ResumeLayout(false);
            this.tlpCommandBase.ResumeLayout(false);
            this.tlpCommandBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHelp)).EndInit();
            this.tabResult.ResumeLayout(false);
            this.tpResult.ResumeLayout(false);
            this.tlpResultBase.ResumeLayout(false);
            this.tlpRecentSQL.ResumeLayout(false);
            this.contextMenuHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.contextMnuResultGrid.ResumeLayout(false);
            this.tpMessages.ResumeLayout(false);
            this.tpMessages.PerformLayout();
            this.tlpToolBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.TableLayoutPanel tlpConnectionInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblHostName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblAuthentication;
        private System.Windows.Forms.Label lblUserCaption;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Button cmdExecute;
        private System.Windows.Forms.SplitContainer splitContainerBase;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tlblStatus;
        private System.Windows.Forms.ContextMenuStrip contextMnuResultGrid;
        private System.Windows.Forms.ToolStripMenuItem mnuExportCSV;
        private System.Windows.Forms.TableLayoutPanel tlpResultBase;
        private System.Windows.Forms.TableLayoutPanel tlpRecentSQL;
        private System.Windows.Forms.ComboBox cmbRecentSQL;
        private System.Windows.Forms.Button cmdInsertRecentSQL;
        private System.Windows.Forms.ContextMenuStrip contextMenuHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuClearRecentHistory;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tlpCommandBase;
        private System.Windows.Forms.DataGridView dgvHelp;
        private System.Windows.Forms.Label lblCollapse;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHelpCommand;
        private System.Windows.Forms.DataGridViewLinkColumn colHelpExecute;
        private System.Windows.Forms.DataGridViewLinkColumn colHelpEdit;
        private System.Windows.Forms.TabControl tabResult;
        private System.Windows.Forms.TabPage tpResult;
        private System.Windows.Forms.TabPage tpMessages;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.TableLayoutPanel tlpToolBase;
        private System.Windows.Forms.Label lblClear;
    }
}
