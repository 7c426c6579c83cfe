using WELMERIO.Controls.Extended;

namespace WELMERIO.Module.FrontDesk {
    partial class FrontDeskRoomRentMaster {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitcontainer = new WELMERIO.Controls.Extended.SplitContainerExtended();
            this.tlpProduct = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.rdgvRoomCategoryListing = new WELMERIO.Controls.Extended.RDataGridView();
            this.panProductHeading = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblSelHint = new System.Windows.Forms.Label();
            this.tlpRentUpdate = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.panRateUpdateHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblSelectedRoomTitle = new System.Windows.Forms.Label();
            this.dgvInputGrid = new WELMERIO.Controls.Extended.RDataGridView();
            this.colPlanDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExAdult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExChild = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancelEdit = new WELMERIO.Controls.Extended.ButtonExtended();
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.bgwStartupInit = new System.ComponentModel.BackgroundWorker();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.splitcontainer.Panel1.SuspendLayout();
            this.splitcontainer.Panel2.SuspendLayout();
            this.splitcontainer.SuspendLayout();
            this.tlpProduct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgvRoomCategoryListing)).BeginInit();
            this.panProductHeading.SuspendLayout();
            this.tlpRentUpdate.SuspendLayout();
            this.panRateUpdateHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInputGrid)).BeginInit();
            this.panBottom.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitcontainer
            // 
            this.splitcontainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitcontainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitcontainer.Location = new System.Drawing.Point(0, 38);
            this.splitcontainer.Name = "splitcontainer";
            // 
            // splitcontainer.Panel1
            // 
            this.splitcontainer.Panel1.Controls.Add(this.tlpProduct);
            // 
            // splitcontainer.Panel2
            // 
            this.splitcontainer.Panel2.Controls.Add(this.tlpRentUpdate);
            this.splitcontainer.Size = new System.Drawing.Size(784, 373);
            this.splitcontainer.SplitterDistance = 308;
            this.splitcontainer.TabIndex = 1;
            // 
            // tlpProduct
            // 
            this.tlpProduct.ColumnCount = 1;
            this.tlpProduct.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProduct.Controls.Add(this.rdgvRoomCategoryListing, 0, 1);
            this.tlpProduct.Controls.Add(this.panProductHeading, 0, 0);
            this.tlpProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpProduct.Location = new System.Drawing.Point(0, 0);
            this.tlpProduct.Name = "tlpProduct";
            this.tlpProduct.RowCount = 2;
            this.tlpProduct.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProduct.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProduct.Size = new System.Drawing.Size(308, 373);
            this.tlpProduct.TabIndex = 0;
            // 
            // rdgvRoomCategoryListing
            // 
            this.rdgvRoomCategoryListing.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rdgvRoomCategoryListing.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.rdgvRoomCategoryListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdgvRoomCategoryListing.Location = new System.Drawing.Point(3, 23);
            this.rdgvRoomCategoryListing.Name = "rdgvRoomCategoryListing";
            this.rdgvRoomCategoryListing.ReadOnly = true;
            this.rdgvRoomCategoryListing.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.rdgvRoomCategoryListing.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.rdgvRoomCategoryListing.Size = new System.Drawing.Size(302, 347);
            this.rdgvRoomCategoryListing.TabIndex = 0;
            this.rdgvRoomCategoryListing.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.rdgvRoomCategoryListing_CellDoubleClick);
            // 
            // panProductHeading
            // 
            this.panProductHeading.BackColor = System.Drawing.Color.Gray;
            this.panProductHeading.Controls.Add(this.lblSelHint);
            this.panProductHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panProductHeading.Location = new System.Drawing.Point(0, 0);
            this.panProductHeading.Margin = new System.Windows.Forms.Padding(0);
            this.panProductHeading.Name = "panProductHeading";
            this.panProductHeading.Size = new System.Drawing.Size(308, 20);
            this.panProductHeading.TabIndex = 0;
            // 
            // lblSelHint
            // 
            this.lblSelHint.AutoEllipsis = true;
            this.lblSelHint.BackColor = System.Drawing.Color.Transparent;
            this.lblSelHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelHint.ForeColor = System.Drawing.Color.White;
            this.lblSelHint.Location = new System.Drawing.Point(0, 0);
            this.lblSelHint.Name = "lblSelHint";
            this.lblSelHint.Size = new System.Drawing.Size(308, 20);
            this.lblSelHint.TabIndex = 0;
            this.lblSelHint.Text = "Double Click or press F2 on a row to load Rent Plans";
            this.lblSelHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpRentUpdate
            // 
            this.tlpRentUpdate.ColumnCount = 1;
            this.tlpRentUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRentUpdate.Controls.Add(this.panRateUpdateHeader, 0, 0);
            this.tlpRentUpdate.Controls.Add(this.dgvInputGrid, 0, 1);
            this.tlpRentUpdate.Controls.Add(this.panBottom, 0, 2);
            this.tlpRentUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRentUpdate.Enabled = false;
            this.tlpRentUpdate.Location = new System.Drawing.Point(0, 0);
            this.tlpRentUpdate.Name = "tlpRentUpdate";
            this.tlpRentUpdate.RowCount = 3;
            this.tlpRentUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRentUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRentUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpRentUpdate.Size = new System.Drawing.Size(472, 373);
            this.tlpRentUpdate.TabIndex = 1;
            // 
            // panRateUpdateHeader
            // 
            this.panRateUpdateHeader.BackColor = System.Drawing.Color.Gray;
            this.panRateUpdateHeader.Controls.Add(this.lblSelectedRoomTitle);
            this.panRateUpdateHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRateUpdateHeader.Location = new System.Drawing.Point(0, 0);
            this.panRateUpdateHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panRateUpdateHeader.Name = "panRateUpdateHeader";
            this.panRateUpdateHeader.Size = new System.Drawing.Size(472, 20);
            this.panRateUpdateHeader.TabIndex = 0;
            // 
            // lblSelectedRoomTitle
            // 
            this.lblSelectedRoomTitle.AutoEllipsis = true;
            this.lblSelectedRoomTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedRoomTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelectedRoomTitle.ForeColor = System.Drawing.Color.White;
            this.lblSelectedRoomTitle.Location = new System.Drawing.Point(0, 0);
            this.lblSelectedRoomTitle.Name = "lblSelectedRoomTitle";
            this.lblSelectedRoomTitle.Size = new System.Drawing.Size(472, 20);
            this.lblSelectedRoomTitle.TabIndex = 0;
            this.lblSelectedRoomTitle.Text = "Select a Room Category from left panel";
            this.lblSelectedRoomTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvInputGrid
            // 
            this.dgvInputGrid.BackgroundColor = System.Drawing.Color.Silver;
            this.dgvInputGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPlanDate,
            this.colRent,
            this.colExAdult,
            this.colExChild,
            this.colEnabled});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInputGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInputGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInputGrid.Location = new System.Drawing.Point(3, 23);
            this.dgvInputGrid.Name = "dgvInputGrid";
            this.dgvInputGrid.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvInputGrid.Size = new System.Drawing.Size(466, 311);
            this.dgvInputGrid.TabIndex = 1;
            this.dgvInputGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInputGrid_CellEndEdit);
            this.dgvInputGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInputGrid_CellValueChanged);
            this.dgvInputGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvInputGrid_DataError);
            this.dgvInputGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvInputGrid_RowsAdded);
            this.dgvInputGrid.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvInputGrid_RowsRemoved);
            this.dgvInputGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvInputGrid_KeyDown);
            // 
            // colPlanDate
            // 
            dataGridViewCellStyle3.Format = "dd/MM/yyyy";
            this.colPlanDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.colPlanDate.HeaderText = "Plan-Date";
            this.colPlanDate.MaxInputLength = 10;
            this.colPlanDate.MinimumWidth = 70;
            this.colPlanDate.Name = "colPlanDate";
            this.colPlanDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPlanDate.Width = 70;
            // 
            // colRent
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "0.00";
            this.colRent.DefaultCellStyle = dataGridViewCellStyle4;
            this.colRent.HeaderText = "Basic-Rent";
            this.colRent.MaxInputLength = 17;
            this.colRent.MinimumWidth = 100;
            this.colRent.Name = "colRent";
            this.colRent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colExAdult
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "0.00";
            this.colExAdult.DefaultCellStyle = dataGridViewCellStyle5;
            this.colExAdult.HeaderText = "Extra-Adult";
            this.colExAdult.MaxInputLength = 17;
            this.colExAdult.MinimumWidth = 100;
            this.colExAdult.Name = "colExAdult";
            this.colExAdult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colExChild
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "0.00";
            this.colExChild.DefaultCellStyle = dataGridViewCellStyle6;
            this.colExChild.HeaderText = "Extra-Child";
            this.colExChild.MaxInputLength = 17;
            this.colExChild.MinimumWidth = 100;
            this.colExChild.Name = "colExChild";
            this.colExChild.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colEnabled
            // 
            this.colEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colEnabled.HeaderText = "Enabled";
            this.colEnabled.MinimumWidth = 60;
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdCancelEdit);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBottom.Location = new System.Drawing.Point(3, 340);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(466, 30);
            this.panBottom.TabIndex = 2;
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Enabled = false;
            this.cmdSave.Location = new System.Drawing.Point(293, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Tag = "Save";
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdCancelEdit
            // 
            this.cmdCancelEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelEdit.Enabled = false;
            this.cmdCancelEdit.Location = new System.Drawing.Point(386, 3);
            this.cmdCancelEdit.Name = "cmdCancelEdit";
            this.cmdCancelEdit.Size = new System.Drawing.Size(75, 25);
            this.cmdCancelEdit.TabIndex = 1;
            this.cmdCancelEdit.Text = "Cancel";
            this.cmdCancelEdit.UseVisualStyleBackColor = true;
            this.cmdCancelEdit.Click += new System.EventHandler(this.cmdCancelEdit_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(749, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Module.FrontDesk.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(784, 38);
            this.picHeader.TabIndex = 25;
            // 
            // bgwStartupInit
            // 
            this.bgwStartupInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartupInit_DoWork);
            this.bgwStartupInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartupInit_RunWorkerCompleted);
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // FrontDeskRoomRentMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 411);
            this.Controls.Add(this.splitcontainer);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "FrontDeskRoomRentMaster";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Room Rent Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.splitcontainer.Panel1.ResumeLayout(false);
            this.splitcontainer.Panel2.ResumeLayout(false);
            this.splitcontainer.ResumeLayout(false);
            this.tlpProduct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdgvRoomCategoryListing)).EndInit();
            this.panProductHeading.ResumeLayout(false);
            this.tlpRentUpdate.ResumeLayout(false);
            this.panRateUpdateHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInputGrid)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.picHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelExtended picHeader;
        private ButtonExtended cmdCancelEdit;
        private PanelExtended pbLogo;
        private Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
        private PanelExtended panBottom;
        private System.ComponentModel.BackgroundWorker bgwStartupInit;
        private SplitContainerExtended splitcontainer;
        private TableLayoutPanelExtended tlpRentUpdate;
        private RDataGridView dgvInputGrid;
        private ButtonExtended cmdSave;
        private System.Windows.Forms.Label lblSelHint;
        private TableLayoutPanelExtended tlpProduct;
        private PanelExtended panProductHeading;
        private PanelExtended panRateUpdateHeader;
        private System.Windows.Forms.Label lblSelectedRoomTitle;
        private RDataGridView rdgvRoomCategoryListing;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlanDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExAdult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExChild;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
    }
}
