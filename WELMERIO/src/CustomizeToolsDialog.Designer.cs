namespace WELMERIO.Forms
{
    partial class CustomizeToolsDialog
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
            this.imgLstSmall = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstViewCommands = new System.Windows.Forms.ListView();
            this.chAvailableDisplay = new System.Windows.Forms.ColumnHeader();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdReset = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdMoveUp = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdMoveDown = new WELMERIO.Controls.Extended.ButtonExtended();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstViewSelCommands = new System.Windows.Forms.ListView();
            this.chSelectedDisplay = new System.Windows.Forms.ColumnHeader();
            this.lstViewAll = new System.Windows.Forms.ListView();
            this.chAvailableHidden = new System.Windows.Forms.ColumnHeader();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdRemove = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdAdd = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tlpBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgLstSmall
            // 
            this.imgLstSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLstSmall.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLstSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstViewCommands);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.tlpBase.SetRowSpan(this.groupBox1, 11);
            this.groupBox1.Size = new System.Drawing.Size(265, 643);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "A&vailable Tools";
            // 
            // lstViewCommands
            // 
            this.lstViewCommands.BackColor = System.Drawing.SystemColors.Control;
            this.lstViewCommands.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewCommands.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAvailableDisplay});
            this.lstViewCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewCommands.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lstViewCommands.FullRowSelect = true;
            this.lstViewCommands.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewCommands.HideSelection = false;
            this.lstViewCommands.LabelWrap = false;
            this.lstViewCommands.Location = new System.Drawing.Point(3, 16);
            this.lstViewCommands.MultiSelect = false;
            this.lstViewCommands.Name = "lstViewCommands";
            this.lstViewCommands.ShowGroups = false;
            this.lstViewCommands.Size = new System.Drawing.Size(259, 624);
            this.lstViewCommands.SmallImageList = this.imgLstSmall;
            this.lstViewCommands.TabIndex = 0;
            this.lstViewCommands.UseCompatibleStateImageBehavior = false;
            this.lstViewCommands.View = System.Windows.Forms.View.Details;
            // 
            // chAvailableDisplay
            // 
            this.chAvailableDisplay.Width = 240;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(674, 13);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdReset
            // 
            this.cmdReset.Location = new System.Drawing.Point(674, 52);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(75, 23);
            this.cmdReset.TabIndex = 5;
            this.cmdReset.Text = "R&eset";
            this.cmdReset.UseVisualStyleBackColor = true;
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.Location = new System.Drawing.Point(674, 313);
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new System.Drawing.Size(75, 23);
            this.cmdMoveUp.TabIndex = 6;
            this.cmdMoveUp.Text = "Move &Up";
            this.cmdMoveUp.UseVisualStyleBackColor = true;
            this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.Location = new System.Drawing.Point(674, 352);
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new System.Drawing.Size(75, 23);
            this.cmdMoveDown.TabIndex = 7;
            this.cmdMoveDown.Text = "Move &Down";
            this.cmdMoveDown.UseVisualStyleBackColor = true;
            this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstViewSelCommands);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(393, 3);
            this.groupBox2.Name = "groupBox2";
            this.tlpBase.SetRowSpan(this.groupBox2, 11);
            this.groupBox2.Size = new System.Drawing.Size(265, 643);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Selec&ted Tools";
            // 
            // lstViewSelCommands
            // 
            this.lstViewSelCommands.BackColor = System.Drawing.SystemColors.Control;
            this.lstViewSelCommands.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewSelCommands.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSelectedDisplay});
            this.lstViewSelCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstViewSelCommands.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lstViewSelCommands.FullRowSelect = true;
            this.lstViewSelCommands.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewSelCommands.HideSelection = false;
            this.lstViewSelCommands.LabelWrap = false;
            this.lstViewSelCommands.Location = new System.Drawing.Point(3, 16);
            this.lstViewSelCommands.MultiSelect = false;
            this.lstViewSelCommands.Name = "lstViewSelCommands";
            this.lstViewSelCommands.ShowGroups = false;
            this.lstViewSelCommands.Size = new System.Drawing.Size(259, 624);
            this.lstViewSelCommands.SmallImageList = this.imgLstSmall;
            this.lstViewSelCommands.TabIndex = 0;
            this.lstViewSelCommands.UseCompatibleStateImageBehavior = false;
            this.lstViewSelCommands.View = System.Windows.Forms.View.Details;
            // 
            // chSelectedDisplay
            // 
            this.chSelectedDisplay.Width = 240;
            // 
            // lstViewAll
            // 
            this.lstViewAll.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chAvailableHidden});
            this.lstViewAll.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lstViewAll.FullRowSelect = true;
            this.lstViewAll.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewAll.HideSelection = false;
            this.lstViewAll.LabelWrap = false;
            this.lstViewAll.Location = new System.Drawing.Point(284, 81);
            this.lstViewAll.MultiSelect = false;
            this.lstViewAll.Name = "lstViewAll";
            this.lstViewAll.Size = new System.Drawing.Size(69, 58);
            this.lstViewAll.SmallImageList = this.imgLstSmall;
            this.lstViewAll.TabIndex = 9;
            this.lstViewAll.UseCompatibleStateImageBehavior = false;
            this.lstViewAll.View = System.Windows.Forms.View.Details;
            this.lstViewAll.Visible = false;
            // 
            // chAvailableHidden
            // 
            this.chAvailableHidden.Width = 200;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(674, 613);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Image = WELMERIO.Properties.Resources.Minus16;
            this.cmdRemove.Location = new System.Drawing.Point(284, 352);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(93, 23);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "  <- &Remove";
            this.cmdRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Image = WELMERIO.Properties.Resources.Add16;
            this.cmdAdd.Location = new System.Drawing.Point(284, 313);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(93, 23);
            this.cmdAdd.TabIndex = 1;
            this.cmdAdd.Text = "   &Add ->";
            this.cmdAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 7;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBase.Controls.Add(this.groupBox1, 0, 0);
            this.tlpBase.Controls.Add(this.lstViewAll, 2, 4);
            this.tlpBase.Controls.Add(this.groupBox2, 4, 0);
            this.tlpBase.Controls.Add(this.cmdRemove, 2, 7);
            this.tlpBase.Controls.Add(this.cmdAdd, 2, 5);
            this.tlpBase.Controls.Add(this.cmdOK, 6, 1);
            this.tlpBase.Controls.Add(this.cmdReset, 6, 3);
            this.tlpBase.Controls.Add(this.cmdMoveDown, 6, 7);
            this.tlpBase.Controls.Add(this.cmdCancel, 6, 9);
            this.tlpBase.Controls.Add(this.cmdMoveUp, 6, 5);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(6, 6);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 11;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpBase.Size = new System.Drawing.Size(752, 649);
            this.tlpBase.TabIndex = 0;
            // 
            // CustomizeToolsDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(764, 661);
            this.Controls.Add(this.tlpBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "CustomizeToolsDialog";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customize Toolbar";
            this.Load += new System.EventHandler(this.Form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ImageList imgLstSmall;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lstViewCommands;
        private WELMERIO.Controls.Extended.ButtonExtended cmdAdd;
        private WELMERIO.Controls.Extended.ButtonExtended cmdRemove;
        private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
        private WELMERIO.Controls.Extended.ButtonExtended cmdReset;
        private WELMERIO.Controls.Extended.ButtonExtended cmdMoveUp;
        private WELMERIO.Controls.Extended.ButtonExtended cmdMoveDown;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lstViewSelCommands;
        private System.Windows.Forms.ListView lstViewAll;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        private System.Windows.Forms.ColumnHeader chAvailableDisplay;
        private System.Windows.Forms.ColumnHeader chSelectedDisplay;
        private System.Windows.Forms.ColumnHeader chAvailableHidden;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBase;
    }
}
