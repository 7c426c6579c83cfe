using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using System.ComponentModel;
using System.Windows.Forms;

namespace WELMERIO.Forms {
    partial class RegionalTaxType {
        private IContainer components;
        private PanelExtended picHeader;
        private ButtonExtended cmdSave;
        private ButtonExtended cmdClose;
        private PanelExtended pbLogo;
        private PreferenceChangeNotifier preferenceChangeNotifier;
        private PanelExtended panBottom;
        private TableLayoutPanelExtended tlpMiddle;
        private RDataGridView dgvTaxType;
        private PanelExtended panProvinceSelect;
        private System.Windows.Forms.Button cmdLoad;
        private ComboBoxExtended cmbProvince;
        private Label label1;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.dgvTaxType = new WELMERIO.Controls.Extended.RDataGridView();
            this.panProvinceSelect = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdLoad = new System.Windows.Forms.Button();
            this.cmbProvince = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.panBottom.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxType)).BeginInit();
            this.panProvinceSelect.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(565, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 25);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 308);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(648, 30);
            this.panBottom.TabIndex = 1;
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.AutoScroll = true;
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMiddle.Controls.Add(this.dgvTaxType, 0, 1);
            this.tlpMiddle.Controls.Add(this.panProvinceSelect, 0, 0);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 38);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 2;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.Size = new System.Drawing.Size(648, 270);
            this.tlpMiddle.TabIndex = 0;
            // 
            // dgvTaxType
            // 
            this.dgvTaxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTaxType.Location = new System.Drawing.Point(3, 38);
            this.dgvTaxType.Name = "dgvTaxType";
            this.dgvTaxType.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            this.dgvTaxType.Size = new System.Drawing.Size(642, 229);
            this.dgvTaxType.TabIndex = 1;
            this.dgvTaxType.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTaxType_CellValueChanged);
            // 
            // panProvinceSelect
            // 
            this.panProvinceSelect.Controls.Add(this.cmdLoad);
            this.panProvinceSelect.Controls.Add(this.cmbProvince);
            this.panProvinceSelect.Controls.Add(this.label1);
            this.panProvinceSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panProvinceSelect.Location = new System.Drawing.Point(3, 3);
            this.panProvinceSelect.Name = "panProvinceSelect";
            this.panProvinceSelect.Size = new System.Drawing.Size(642, 29);
            this.panProvinceSelect.TabIndex = 0;
            // 
            // cmdLoad
            // 
            this.cmdLoad.Location = new System.Drawing.Point(333, 2);
            this.cmdLoad.Name = "cmdLoad";
            this.cmdLoad.Size = new System.Drawing.Size(75, 23);
            this.cmdLoad.TabIndex = 0;
            this.cmdLoad.Text = "&Load";
            this.cmdLoad.UseVisualStyleBackColor = true;
            this.cmdLoad.Click += new System.EventHandler(this.cmdLoad_Click);
            // 
            // cmbProvince
            // 
            this.cmbProvince.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(96, 4);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(231, 21);
            this.cmbProvince.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "State / Province";
            // 
            // preferenceChangeNotifier
            // 
            this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(469, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(648, 38);
            this.picHeader.TabIndex = 25;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Tax32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(613, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 32;
            // 
            // RegionalTaxType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 338);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.Name = "RegionalTaxType";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Regional Tax Type";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.panBottom.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaxType)).EndInit();
            this.panProvinceSelect.ResumeLayout(false);
            this.panProvinceSelect.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
