/*
 * Builds the form's controls: a header, a top bar for date, view, refresh and drill-up, a
 * read-only result grid with an export menu, and a bottom bar for zero suppression, report and
 * close.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.JsEvaluator;
using WELMERIO.Properties;

namespace WELMERIO.Forms {
    public partial class TradingProfitLossAccount : FormExtended {
        /// <summary>
        /// The grid is added first so that it fills whatever space is left after the later-added
        /// top, bottom and header panels dock.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            tlpBottom = new TableLayoutPanelExtended(components);
            cmdReport = new ButtonExtended();
            cmdClose = new ButtonExtended();
            chkSuppressZeros = new CheckBoxExtended();
            lblTopInfo = new Label();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            tlpTop = new TableLayoutPanelExtended(components);
            cmdDrillUp = new ButtonExtended();
            lblView = new Label();
            lblTitle = new Label();
            cmdRefresh = new ButtonExtended();
            dtpDate = new DateTimeWriterPicker();
            cmbPLView = new ComboBoxExtended();
            dgvResult = new RDataGridView();
            ctxmnuDGV = new ContextMenuStrip(components);
            mnuExport = new ToolStripMenuItem();
            pbLogo = new PanelExtended(components);
            picHeader = new PanelExtended(components);
            preferenceChangeNotifier = new PreferenceChangeNotifier(components);
            tlpBottom.SuspendLayout();
            tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvResult).BeginInit();
            ctxmnuDGV.SuspendLayout();
            picHeader.SuspendLayout();
            SuspendLayout();
            // 
            // tlpBottom
            // 
            tlpBottom.BackColor = Color.Silver;
            tlpBottom.ColumnCount = 3;
            tlpBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBottom.ColumnStyles.Add(new ColumnStyle());
            tlpBottom.ColumnStyles.Add(new ColumnStyle());
            tlpBottom.Controls.Add(cmdReport, 1, 0);
            tlpBottom.Controls.Add(cmdClose, 2, 0);
            tlpBottom.Controls.Add(chkSuppressZeros, 0, 0);
            tlpBottom.Dock = DockStyle.Bottom;
            tlpBottom.Location = new Point(0, 402);
            tlpBottom.Name = "tlpBottom";
            tlpBottom.RowCount = 1;
            tlpBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBottom.Size = new Size(624, 30);
            tlpBottom.TabIndex = 3;
            // 
            // cmdReport
            // 
            cmdReport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmdReport.Image = Resources.Preview16;
            cmdReport.Location = new Point(457, 3);
            cmdReport.Name = "cmdReport";
            cmdReport.Size = new Size(85, 24);
            cmdReport.TabIndex = 2;
            cmdReport.Text = "R&eport [F3]";
            cmdReport.TextImageRelation = TextImageRelation.ImageBeforeText;
            cmdReport.UseVisualStyleBackColor = true;
            cmdReport.Click += new EventHandler(cmdReport_Click);
            // 
            // cmdClose
            // 
            cmdClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmdClose.Location = new Point(548, 3);
            cmdClose.Margin = new Padding(3, 3, 6, 3);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(70, 24);
            cmdClose.TabIndex = 1;
            cmdClose.Text = "Close";
            cmdClose.UseVisualStyleBackColor = true;
            cmdClose.Click += new EventHandler(cmdClose_Click);
            // 
            // chkSuppressZeros
            // 
            chkSuppressZeros.AutoSize = true;
            chkSuppressZeros.Dock = DockStyle.Fill;
            chkSuppressZeros.Location = new Point(3, 3);
            chkSuppressZeros.Name = "chkSuppressZeros";
            chkSuppressZeros.Padding = new Padding(3);
            chkSuppressZeros.Size = new Size(448, 24);
            chkSuppressZeros.TabIndex = 0;
            chkSuppressZeros.Text = "Suppress &Zero";
            chkSuppressZeros.UseVisualStyleBackColor = true;
            chkSuppressZeros.CheckedChanged += new EventHandler(chkSuppressZeros_CheckedChanged);
            // 
            // lblTopInfo
            // 
            lblTopInfo.AutoSize = true;
            lblTopInfo.BackColor = Color.Transparent;
            lblTopInfo.ForeColor = Color.White;
            lblTopInfo.Location = new Point(6, 12);
            lblTopInfo.Name = "lblTopInfo";
            lblTopInfo.Size = new Size(379, 13);
            lblTopInfo.TabIndex = 0;
            lblTopInfo.Text = "For more detail select an entry below by double clicking it or pressing enter on it";
            // 
            // label1
            // 
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(100, 23);
            label1.TabIndex = 0;
            label1.Text = "label1";
            // 
            // label2
            // 
            label2.Location = new Point(0, 0);
            label2.Name = "label2";
            label2.Size = new Size(100, 23);
            label2.TabIndex = 0;
            label2.Text = "label2";
            // 
            // label3
            // 
            label3.BackColor = SystemColors.ControlDarkDark;
            label3.Location = new Point(0, 0);
            label3.Name = "label3";
            label3.Size = new Size(100, 23);
            label3.TabIndex = 0;
            label3.Text = "label3";
            // 
            // label4
            // 
            label4.Location = new Point(0, 0);
            label4.Name = "label4";
            label4.Size = new Size(100, 23);
            label4.TabIndex = 0;
            label4.Text = "label4";
            // 
            // label5
            // 
            label5.Location = new Point(0, 0);
            label5.Name = "label5";
            label5.Size = new Size(100, 23);
            label5.TabIndex = 0;
            label5.Text = "label5";
            // 
            // label6
            // 
            label6.Location = new Point(0, 0);
            label6.Name = "label6";
            label6.Size = new Size(100, 23);
            label6.TabIndex = 0;
            label6.Text = "label6";
            // 
            // label7
            // 
            label7.Location = new Point(0, 0);
            label7.Name = "label7";
            label7.Size = new Size(100, 23);
            label7.TabIndex = 0;
            label7.Text = "label7";
            // 
            // label8
            // 
            label8.Location = new Point(0, 0);
            label8.Name = "label8";
            label8.Size = new Size(100, 23);
            label8.TabIndex = 0;
            label8.Text = "label8";
            // 
            // tlpTop
            // 
            tlpTop.BackColor = Color.WhiteSmoke;
            tlpTop.ColumnCount = 7;
            tlpTop.ColumnStyles.Add(new ColumnStyle());
            tlpTop.ColumnStyles.Add(new ColumnStyle());
            tlpTop.ColumnStyles.Add(new ColumnStyle());
            tlpTop.ColumnStyles.Add(new ColumnStyle());
            tlpTop.ColumnStyles.Add(new ColumnStyle());
            tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpTop.ColumnStyles.Add(new ColumnStyle());
            tlpTop.Controls.Add(cmdDrillUp, 6, 0);
            tlpTop.Controls.Add(lblView, 2, 0);
            tlpTop.Controls.Add(lblTitle, 0, 0);
            tlpTop.Controls.Add(cmdRefresh, 4, 0);
            tlpTop.Controls.Add(dtpDate, 1, 0);
            tlpTop.Controls.Add(cmbPLView, 3, 0);
            tlpTop.Dock = DockStyle.Top;
            tlpTop.Location = new Point(0, 38);
            tlpTop.Name = "tlpTop";
            tlpTop.RowCount = 1;
            tlpTop.RowStyles.Add(new RowStyle());
            tlpTop.Size = new Size(624, 27);
            tlpTop.TabIndex = 1;
            // 
            // cmdDrillUp
            // 
            cmdDrillUp.Dock = DockStyle.Fill;
            cmdDrillUp.Image = Resources.StepBack16;
            cmdDrillUp.Location = new Point(593, 3);
            cmdDrillUp.Name = "cmdDrillUp";
            cmdDrillUp.Size = new Size(28, 23);
            cmdDrillUp.TabIndex = 5;
            cmdDrillUp.UseVisualStyleBackColor = true;
            cmdDrillUp.Click += new EventHandler(cmdDrillUp_Click);
            // 
            // lblView
            // 
            lblView.AutoSize = true;
            lblView.Dock = DockStyle.Fill;
            lblView.Location = new Point(264, 0);
            lblView.Name = "lblView";
            lblView.Size = new Size(30, 29);
            lblView.TabIndex = 2;
            lblView.Text = "View";
            lblView.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.Location = new Point(3, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(143, 29);
            lblTitle.TabIndex = 0;
            lblTitle.Tag = "0";
            lblTitle.Text = "Profit & Loss Account   as on";
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.UseMnemonic = false;
            // 
            // cmdRefresh
            // 
            cmdRefresh.Dock = DockStyle.Fill;
            cmdRefresh.Image = Resources.Reload16;
            cmdRefresh.Location = new Point(506, 3);
            cmdRefresh.Name = "cmdRefresh";
            cmdRefresh.Size = new Size(74, 23);
            cmdRefresh.TabIndex = 4;
            cmdRefresh.Text = "&Refresh";
            cmdRefresh.TextImageRelation = TextImageRelation.ImageBeforeText;
            cmdRefresh.UseVisualStyleBackColor = true;
            cmdRefresh.Click += new EventHandler(cmdRefresh_Click);
            // 
            // dtpDate
            // 
            dtpDate.Dock = DockStyle.Fill;
            dtpDate.Location = new Point(152, 3);
            dtpDate.MinimumSize = new Size(95, 20);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(106, 20);
            dtpDate.TabIndex = 1;
            // 
            // cmbPLView
            // 
            cmbPLView.Dock = DockStyle.Fill;
            cmbPLView.DrawMode = DrawMode.OwnerDrawFixed;
            cmbPLView.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPLView.FormattingEnabled = true;
            cmbPLView.Items.AddRange(new object[] {
                "Ledger Group",
                "Ledger Nature",
                "Ledger Type",
                "Ledger",
                "Group with Ledger"});
            cmbPLView.Location = new Point(300, 3);
            cmbPLView.Name = "cmbPLView";
            cmbPLView.Size = new Size(200, 21);
            cmbPLView.TabIndex = 3;
            cmbPLView.SelectionChangeCommitted += new EventHandler(cmbPLView_SelectionChangeCommitted);
            // 
            // dgvResult
            // 
            dgvResult.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(239, 239, 239);
            dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvResult.ContextMenuStrip = ctxmnuDGV;
            dgvResult.Dock = DockStyle.Fill;
            dgvResult.Location = new Point(0, 65);
            dgvResult.Margin = new Padding(3, 3, 3, 10);
            dgvResult.Name = "dgvResult";
            dgvResult.ReadOnly = true;
            dgvResult.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
            dgvResult.Size = new Size(624, 337);
            dgvResult.StandardTab = true;
            dgvResult.TabIndex = 2;
            dgvResult.CellDoubleClick += new DataGridViewCellEventHandler(dgvResult_CellDoubleClick);
            dgvResult.KeyDown += new KeyEventHandler(dgvResult_KeyDown);
            // 
            // ctxmnuDGV
            // 
            ctxmnuDGV.Items.AddRange(new ToolStripItem[] {
                mnuExport});
            ctxmnuDGV.Name = "ctxmnuDGV";
            ctxmnuDGV.Size = new Size(108, 26);
            // 
            // mnuExport
            // 
            mnuExport.Name = "mnuExport";
            mnuExport.Size = new Size(107, 22);
            mnuExport.Text = "Export";
            mnuExport.Click += new EventHandler(mnuExport_Click);
            // 
            // pbLogo
            // 
            pbLogo.BackColor = Color.Transparent;
            pbLogo.BackgroundImage = Resources.Ledger32;
            pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            pbLogo.Dock = DockStyle.Right;
            pbLogo.Location = new Point(589, 3);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new Size(32, 32);
            pbLogo.TabIndex = 35;
            // 
            // picHeader
            // 
            picHeader.BackgroundImage = Resources.DialogHeader;
            picHeader.BackgroundImageLayout = ImageLayout.Stretch;
            picHeader.Controls.Add(pbLogo);
            picHeader.Controls.Add(lblTopInfo);
            picHeader.Dock = DockStyle.Top;
            picHeader.Location = new Point(0, 0);
            picHeader.Margin = new Padding(0);
            picHeader.Name = "picHeader";
            picHeader.Padding = new Padding(3);
            picHeader.Size = new Size(624, 38);
            picHeader.TabIndex = 34;
            // 
            // preferenceChangeNotifier
            // 
            preferenceChangeNotifier.ThemeChanged += new EventHandler(preferenceChangeNotifier_FontChanged);
            // 
            // TradingProfitLossAccount
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(624, 432);
            Controls.Add(dgvResult);
            Controls.Add(tlpTop);
            Controls.Add(tlpBottom);
            Controls.Add(picHeader);
            DoubleBuffered = true;
            KeyPreview = true;
            Name = "TradingProfitLossAccount";
            StartPosition = FormStartPosition.Manual;
            Text = "Trading and Profit & Loss Account";
            FormClosed += new FormClosedEventHandler(Form_FormClosed);
            Load += new EventHandler(Form_Load);
            Shown += new EventHandler(Form_Shown);
            KeyDown += new KeyEventHandler(Form_KeyDown);
            tlpBottom.ResumeLayout(false);
            tlpBottom.PerformLayout();
            tlpTop.ResumeLayout(false);
            tlpTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvResult).EndInit();
            ctxmnuDGV.ResumeLayout(false);
            picHeader.ResumeLayout(false);
            picHeader.PerformLayout();
            ResumeLayout(false);
        }

        private enum DrillPhase {
            FinalAccount = 1,
            LedgerBalance = 2,
            Vouchers = 3,
        }
    }
}
