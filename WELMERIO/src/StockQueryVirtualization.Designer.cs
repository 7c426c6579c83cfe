using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using WELMERIO.Classes;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.CacheProviders;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Forms.Transaction;
using WELMERIO.Shared.Assets;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    partial class StockQueryVirtualization
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbLogo = new PanelExtended();
            this.tlpBottom = new TableLayoutPanelExtended();
            this.chkSuppressZeros = new CheckBoxExtended();
            this.tlpTop = new TableLayoutPanelExtended();
            this.lblProductName = new Label();
            this.cmdRefresh = new ButtonExtended();
            this.lblMonthYear = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.cmbStockView = new ComboBoxExtended();
            this.lblGroupCategoryName = new Label();
            this.cmdDrillUp = new ButtonExtended();
            this.preferenceChangeNotifier = new PreferenceChangeNotifier();
            this.ctxmnuMonthDGV = new ContextMenuStrip(this.components);
            this.mnuMonthExport = new ToolStripMenuItem();
            this.cmdClose = new ButtonExtended();
            this.panTop = new PanelExtended();
            this.tabCtrl = new TabControlExtended();
            this.tpProduct = new TabPage();
            this.tpGroup = new TabPage();
            this.tpCategory = new TabPage();
            this.tpMonth = new TabPage();
            this.tpVoucher = new TabPage();
            this.tpBatch = new TabPage();
            this.sgvProduct = new SearchGridView();
            this.gbData = new GroupBox();
            this.cmdCloseImagePreview = new ButtonExtended();
            this.picProduct = new PictureBox();
            this.rchartView = new RChart();
            this.sgvGroup = new SearchGridView();
            this.sgvCategory = new SearchGridView();
            this.sgvBatch = new SearchGridView();
            this.sgvVoucher = new SearchGridView();
            this.lblTitleLocation = new Label();
            this.label10 = new Label();
            this.panProductThumbnail = new PanelExtended();
            this.toolTip = new ToolTip(this.components);
            this.lblBatchName = new Label();
            this.dgvMonthView = new RDataGridView();
            this.lblPhaseMonth = new Label();
            this.lblPhaseBatch = new Label();
            this.lblPhaseProduct = new Label();
            this.lblPhaseCategory = new Label();
            this.lblPhaseGroup = new Label();
            this.cmbLocation = new ComboBoxExtended();
            this.tlpPhasePlan = new TableLayoutPanelExtended();
            this.picPhaseBatch = new PictureBox();
            this.picPhaseProduct = new PictureBox();
            this.picPhaseCategory = new PictureBox();
            this.picPhaseGroup = new PictureBox();
            this.lblPhaseSrcDoc = new Label();
            this.lblPhaseVoucher = new Label();
            this.picPhaseVoucher = new PictureBox();
            this.picPhaseMonth = new PictureBox();
            this.SuspendLayout();
            //
            // panTop: logo, view and location choice, refresh and drill up
            //
            this.panTop.Name = "panTop";
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Height = 36;
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbLogo.Width = 36;
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.ColumnCount = 8;
            this.tlpTop.RowCount = 1;
            this.label1.Name = "label1";
            this.label1.Text = "View";
            this.cmbStockView.Name = "cmbStockView";
            this.cmbStockView.Size = new System.Drawing.Size(160, 22);
            this.lblTitleLocation.Name = "lblTitleLocation";
            this.lblTitleLocation.Text = "Location";
            this.cmbLocation.Name = "cmbLocation";
            this.cmbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLocation.Size = new System.Drawing.Size(160, 22);
            this.chkSuppressZeros.Name = "chkSuppressZeros";
            this.chkSuppressZeros.Text = "Suppress zero balances";
            this.chkSuppressZeros.AutoSize = true;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Text = "&Refresh";
            this.cmdRefresh.Size = new System.Drawing.Size(80, 26);
            this.cmdDrillUp.Name = "cmdDrillUp";
            this.cmdDrillUp.Text = "Drill &Up";
            this.cmdDrillUp.Size = new System.Drawing.Size(80, 26);
            foreach (System.Windows.Forms.Label lbl in new System.Windows.Forms.Label[] { this.label1, this.lblTitleLocation })
            {
                lbl.AutoSize = true;
                lbl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            }
            this.tlpTop.Controls.Add(this.label1, 0, 0);
            this.tlpTop.Controls.Add(this.cmbStockView, 1, 0);
            this.tlpTop.Controls.Add(this.lblTitleLocation, 2, 0);
            this.tlpTop.Controls.Add(this.cmbLocation, 3, 0);
            this.tlpTop.Controls.Add(this.chkSuppressZeros, 4, 0);
            this.tlpTop.Controls.Add(this.cmdRefresh, 5, 0);
            this.tlpTop.Controls.Add(this.cmdDrillUp, 6, 0);
            this.panTop.Controls.Add(this.tlpTop);
            this.panTop.Controls.Add(this.pbLogo);
            //
            // tlpPhasePlan: the drill path, the current step is highlighted
            //
            this.tlpPhasePlan.Name = "tlpPhasePlan";
            this.tlpPhasePlan.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpPhasePlan.Height = 26;
            this.tlpPhasePlan.ColumnCount = 14;
            this.tlpPhasePlan.RowCount = 1;
            this.tlpPhasePlan.BackColor = System.Drawing.Color.SteelBlue;
            this.lblPhaseGroup.Name = "lblPhaseGroup";
            this.lblPhaseGroup.Text = "Group";
            this.lblPhaseCategory.Name = "lblPhaseCategory";
            this.lblPhaseCategory.Text = "Category";
            this.lblPhaseProduct.Name = "lblPhaseProduct";
            this.lblPhaseProduct.Text = "Product";
            this.lblPhaseMonth.Name = "lblPhaseMonth";
            this.lblPhaseMonth.Text = "Month";
            this.lblPhaseBatch.Name = "lblPhaseBatch";
            this.lblPhaseBatch.Text = "Batch";
            this.lblPhaseVoucher.Name = "lblPhaseVoucher";
            this.lblPhaseVoucher.Text = "Voucher";
            this.lblPhaseSrcDoc.Name = "lblPhaseSrcDoc";
            this.lblPhaseSrcDoc.Text = "Source Document";
            this.picPhaseGroup.Name = "picPhaseGroup";
            this.picPhaseCategory.Name = "picPhaseCategory";
            this.picPhaseProduct.Name = "picPhaseProduct";
            this.picPhaseMonth.Name = "picPhaseMonth";
            this.picPhaseBatch.Name = "picPhaseBatch";
            this.picPhaseVoucher.Name = "picPhaseVoucher";
            int iPhaseCol = 0;
            foreach (System.Windows.Forms.Control ctl in new System.Windows.Forms.Control[] { this.lblPhaseGroup, this.picPhaseGroup, this.lblPhaseCategory, this.picPhaseCategory, this.lblPhaseProduct, this.picPhaseProduct, this.lblPhaseMonth, this.picPhaseMonth, this.lblPhaseBatch, this.picPhaseBatch, this.lblPhaseVoucher, this.picPhaseVoucher, this.lblPhaseSrcDoc })
            {
                if (ctl is System.Windows.Forms.Label)
                {
                    ((System.Windows.Forms.Label)ctl).AutoSize = true;
                    ctl.ForeColor = System.Drawing.Color.LightGray;
                }
                else
                {
                    ctl.Size = new System.Drawing.Size(16, 16);
                }
                ctl.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.tlpPhasePlan.Controls.Add(ctl, iPhaseCol++, 0);
            }
            //
            // gbData: what the grids are showing
            //
            this.gbData.Name = "gbData";
            this.gbData.Text = "Selection";
            this.gbData.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbData.Height = 64;
            this.label2.Name = "label2";
            this.label2.Text = "Group / Category:";
            this.label2.Location = new System.Drawing.Point(8, 18);
            this.lblGroupCategoryName.Name = "lblGroupCategoryName";
            this.lblGroupCategoryName.Location = new System.Drawing.Point(120, 18);
            this.label3.Name = "label3";
            this.label3.Text = "Product:";
            this.label3.Location = new System.Drawing.Point(8, 40);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Location = new System.Drawing.Point(120, 40);
            this.label4.Name = "label4";
            this.label4.Text = "Month:";
            this.label4.Location = new System.Drawing.Point(420, 18);
            this.lblMonthYear.Name = "lblMonthYear";
            this.lblMonthYear.Location = new System.Drawing.Point(480, 18);
            this.label5.Name = "label5";
            this.label5.Text = "Batch:";
            this.label5.Location = new System.Drawing.Point(420, 40);
            this.lblBatchName.Name = "lblBatchName";
            this.lblBatchName.Location = new System.Drawing.Point(480, 40);
            foreach (System.Windows.Forms.Label lbl in new System.Windows.Forms.Label[] { this.label2, this.lblGroupCategoryName, this.label3, this.lblProductName, this.label4, this.lblMonthYear, this.label5, this.lblBatchName })
            {
                lbl.AutoSize = true;
                this.gbData.Controls.Add(lbl);
            }
            //
            // tabCtrl: one virtual grid a drill level
            //
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpGroup.Name = "tpGroup";
            this.tpGroup.Text = "Group";
            this.tpCategory.Name = "tpCategory";
            this.tpCategory.Text = "Category";
            this.tpProduct.Name = "tpProduct";
            this.tpProduct.Text = "Product";
            this.tpMonth.Name = "tpMonth";
            this.tpMonth.Text = "Month";
            this.tpBatch.Name = "tpBatch";
            this.tpBatch.Text = "Batch";
            this.tpVoucher.Name = "tpVoucher";
            this.tpVoucher.Text = "Voucher";
            this.tabCtrl.TabPages.Add(this.tpProduct);
            this.tabCtrl.TabPages.Add(this.tpGroup);
            this.tabCtrl.TabPages.Add(this.tpCategory);
            this.tabCtrl.TabPages.Add(this.tpMonth);
            this.tabCtrl.TabPages.Add(this.tpVoucher);
            this.tabCtrl.TabPages.Add(this.tpBatch);
            this.sgvProduct.Name = "sgvProduct";
            this.sgvProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpProduct.Controls.Add(this.sgvProduct);
            this.sgvGroup.Name = "sgvGroup";
            this.sgvGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpGroup.Controls.Add(this.sgvGroup);
            this.sgvCategory.Name = "sgvCategory";
            this.sgvCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpCategory.Controls.Add(this.sgvCategory);
            this.dgvMonthView.Name = "dgvMonthView";
            this.dgvMonthView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMonthView.AllowUserToAddRows = false;
            this.dgvMonthView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMonthView.ContextMenuStrip = this.ctxmnuMonthDGV;
            this.tpMonth.Controls.Add(this.dgvMonthView);
            this.sgvVoucher.Name = "sgvVoucher";
            this.sgvVoucher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpVoucher.Controls.Add(this.sgvVoucher);
            this.sgvBatch.Name = "sgvBatch";
            this.sgvBatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpBatch.Controls.Add(this.sgvBatch);
            this.mnuMonthExport.Name = "mnuMonthExport";
            this.mnuMonthExport.Text = "&Export";
            this.ctxmnuMonthDGV.Items.Add(this.mnuMonthExport);
            //
            // panProductThumbnail: the product picture beside the grids
            //
            this.panProductThumbnail.Name = "panProductThumbnail";
            this.panProductThumbnail.Dock = System.Windows.Forms.DockStyle.Right;
            this.panProductThumbnail.Width = 180;
            this.panProductThumbnail.Visible = false;
            this.cmdCloseImagePreview.Name = "cmdCloseImagePreview";
            this.cmdCloseImagePreview.Text = "x";
            this.cmdCloseImagePreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.picProduct.Name = "picProduct";
            this.picProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.panProductThumbnail.Controls.Add(this.picProduct);
            this.panProductThumbnail.Controls.Add(this.cmdCloseImagePreview);
            //
            // rchartView: inward / outward a month
            //
            this.rchartView.Name = "rchartView";
            this.rchartView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rchartView.Height = 150;
            //
            // tlpBottom: hints and close
            //
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpBottom.Height = 34;
            this.tlpBottom.ColumnCount = 6;
            this.tlpBottom.RowCount = 1;
            this.label6.Name = "label6";
            this.label6.Text = "Enter: drill down";
            this.label7.Name = "label7";
            this.label7.Text = "Backspace: drill up";
            this.label8.Name = "label8";
            this.label8.Text = "F5: refresh";
            this.label10.Name = "label10";
            this.label10.Text = "Esc: close";
            foreach (System.Windows.Forms.Label lbl in new System.Windows.Forms.Label[] { this.label6, this.label7, this.label8, this.label10 })
            {
                lbl.AutoSize = true;
                lbl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            }
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "&Close";
            this.cmdClose.Size = new System.Drawing.Size(80, 26);
            this.tlpBottom.Controls.Add(this.label6, 0, 0);
            this.tlpBottom.Controls.Add(this.label7, 1, 0);
            this.tlpBottom.Controls.Add(this.label8, 2, 0);
            this.tlpBottom.Controls.Add(this.label10, 3, 0);
            this.tlpBottom.Controls.Add(this.cmdClose, 5, 0);
            //
            // the form: fill first, then the docked edges
            //
            this.Controls.Add(this.tabCtrl);
            this.Controls.Add(this.panProductThumbnail);
            this.Controls.Add(this.rchartView);
            this.Controls.Add(this.gbData);
            this.Controls.Add(this.tlpPhasePlan);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.tlpBottom);
            this.sgvProduct.OnDgvDoubleClick += this.sgvProduct_OnDgvDoubleClick;
            this.sgvProduct.DataGridViewControl.KeyDown += this.sgvProduct_DataGridViewControl_KeyDown;
            this.sgvProduct.OnSearchTextChanged += this.sgvProduct_OnSearchTextChanged;
            this.sgvProduct.OnPatternSearchButtonClicked += this.sgvProduct_OnPatternSearchButtonClicked;
            this.sgvProduct.RefreshGridDataRequested += this.sgvProduct_RefreshGridDataRequested;
            this.sgvProduct.DataGridViewControl.RowEnter += this.sgvProduct_DataGridViewControl_RowEnter;
            this.sgvGroup.OnDgvDoubleClick += this.sgvGroup_OnDgvDoubleClick;
            this.sgvGroup.DataGridViewControl.KeyDown += this.sgvGroup_DataGridViewControl_KeyDown;
            this.sgvGroup.OnPatternSearchButtonClicked += this.sgvGroup_OnPatternSearchButtonClicked;
            this.sgvGroup.OnSearchTextChanged += this.sgvGroup_OnSearchTextChanged;
            this.sgvGroup.RefreshGridDataRequested += this.sgvGroup_RefreshGridDataRequested;
            this.sgvCategory.OnDgvDoubleClick += this.sgvCategory_OnDgvDoubleClick;
            this.sgvCategory.DataGridViewControl.KeyDown += this.sgvCategory_DataGridViewControl_KeyDown;
            this.sgvCategory.OnPatternSearchButtonClicked += this.sgvCategory_OnPatternSearchButtonClicked;
            this.sgvCategory.OnSearchTextChanged += this.sgvCategory_OnSearchTextChanged;
            this.sgvCategory.RefreshGridDataRequested += this.sgvCategory_RefreshGridDataRequested;
            this.sgvBatch.OnDgvDoubleClick += this.sgvBatch_OnDgvDoubleClick;
            this.sgvBatch.DataGridViewControl.KeyDown += this.sgvBatch_DataGridViewControl_KeyDown;
            this.sgvBatch.OnPatternSearchButtonClicked += this.sgvBatch_OnPatternSearchButtonClicked;
            this.sgvBatch.OnSearchTextChanged += this.sgvBatch_OnSearchTextChanged;
            this.sgvBatch.RefreshGridDataRequested += this.sgvBatch_RefreshGridDataRequested;
            this.sgvVoucher.OnDgvDoubleClick += this.sgvVoucher_OnDgvDoubleClick;
            this.sgvVoucher.DataGridViewControl.KeyDown += this.sgvVoucher_DataGridViewControl_KeyDown;
            this.sgvVoucher.OnPatternSearchButtonClicked += this.sgvVoucher_OnPatternSearchButtonClicked;
            this.sgvVoucher.OnSearchTextChanged += this.sgvVoucher_OnSearchTextChanged;
            this.sgvVoucher.RefreshGridDataRequested += this.sgvVoucher_RefreshGridDataRequested;
            this.dgvMonthView.CellDoubleClick += this.dgvMonthView_CellDoubleClick;
            this.dgvMonthView.KeyDown += this.dgvMonthView_KeyDown;
            this.cmdRefresh.Click += this.cmdRefresh_Click;
            this.cmdDrillUp.Click += this.cmdDrillUp_Click;
            this.cmdClose.Click += this.cmdClose_Click;
            this.cmbStockView.SelectedIndexChanged += this.cmbStockView_SelectedIndexChanged;
            this.cmdCloseImagePreview.Click += this.cmdCloseImagePreview_Click;
            this.mnuMonthExport.Click += this.mnuMonthExport_Click;
            this.preferenceChangeNotifier.ThemeChanged += this.preferenceChangeNotifier_FontChanged;
            this.Load += this.Form_Load;
            this.KeyDown += this.Form_KeyDown;
            this.FormClosed += this.Form_FormClosed;
            this.KeyPreview = true;
            this.lblProductName.TextChanged += this.headerLabels_TextChanged;
            this.lblMonthYear.TextChanged += this.headerLabels_TextChanged;
            this.lblGroupCategoryName.TextChanged += this.headerLabels_TextChanged;
            this.lblBatchName.TextChanged += this.headerLabels_TextChanged;
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Text = "Stock Query - Multi View Drillable";
            this.Name = "StockQueryVirtualization";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
