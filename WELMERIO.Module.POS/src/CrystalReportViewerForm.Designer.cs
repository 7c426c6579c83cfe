using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace WELMERIO.Module.POS
{
    partial class CrystalReportViewerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CrystalReportViewerForm));
            this.crystalRptViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crystalRptViewer
            // 
            this.crystalRptViewer.ActiveViewIndex = -1;
            this.crystalRptViewer.BorderStyle = BorderStyle.FixedSingle;
            this.crystalRptViewer.Cursor = Cursors.Default;
            this.crystalRptViewer.Dock = DockStyle.Fill;
            this.crystalRptViewer.EnableDrillDown = false;
            this.crystalRptViewer.Location = new System.Drawing.Point(0, 0);
            this.crystalRptViewer.Name = "crystalRptViewer";
            this.crystalRptViewer.ReuseParameterValuesOnRefresh = true;
            this.crystalRptViewer.SelectionFormula = "";
            this.crystalRptViewer.ShowCloseButton = false;
            this.crystalRptViewer.ShowLogo = false;
            this.crystalRptViewer.ShowParameterPanelButton = false;
            this.crystalRptViewer.ShowRefreshButton = false;
            this.crystalRptViewer.Size = new System.Drawing.Size(664, 462);
            this.crystalRptViewer.TabIndex = 0;
            this.crystalRptViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalRptViewer.ViewTimeSelectionFormula = "";
            this.crystalRptViewer.ViewZoom += this.crystalRptViewer_ViewZoom;
            this.crystalRptViewer.Error += this.crystalRptViewer_Error;
            this.crystalRptViewer.BindingContextChanged += this.crystalRptViewer_BindingContextChanged;

            // 
            // CrystalReportViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 462);
            this.Controls.Add(this.crystalRptViewer);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(373, 194);
            this.Name = "CrystalReportViewerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RenbeVo Viewer";
            this.FormClosing += this.Form_FormClosing;
            this.Load += this.Form_Load;
            this.Shown += this.Form_Shown;
            this.KeyDown += this.Form_KeyDown;
            this.ResumeLayout(false);
        }

        private CrystalReportViewer crystalRptViewer;
    }
}
