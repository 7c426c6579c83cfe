/*
 * Shows a Crystal report in a maximized form and picks its starting zoom from the report's page
 * width. When the viewer's binding context changes with a loaded ReportDocument, wide reports
 * start at a zoom saved in the registry and turn on zoom saving, while others start at 150.
 * ViewZoom records each later zoom, and on closing the form writes it back if saving is on and the
 * value changed, then closes and disposes the report.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.POS
{
    partial class CrystalReportViewerForm : FormExtended
    {
        /// <summary>
        /// Zoom read from the registry, or 100 when none is stored; compared with _iNewZoomFactor
        /// so an unchanged zoom is not written again.
        /// </summary>
        private int _iRegZoomFactor;
        private int _iNewZoomFactor;
        /// <summary>
        /// Set only for wide reports, so zoom changes on narrow reports are never saved.
        /// </summary>
        private bool _bolPersistZoomFactor;

        public CrystalReportViewerForm()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // Stays on until Form_Shown turns it off, covering the time the report takes to
                // render.
                Application.UseWaitCursor = true;

                // An empty rectangle at the origin selects the working area of the screen that
                // holds that point.
                Rectangle r = Screen.GetWorkingArea(new Rectangle());
                Location = r.Location;
                Size = r.Size;
                WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                var sb = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.Logger.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            Application.UseWaitCursor = false;
            Activate();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // KeyPreview lets the form see keys before the viewer; suppressing stops the
                // viewer from acting on them too.
                e.SuppressKeyPress = true;
                Close();
            }
            else if (e.KeyCode == Keys.P && e.Modifiers == Keys.Control)
            {
                e.SuppressKeyPress = true;
                crystalRptViewer.PrintReport();
            }
            else if ((e.KeyCode == Keys.E || e.KeyCode == Keys.S) && e.Modifiers == Keys.Control)
            {
                e.SuppressKeyPress = true;
                crystalRptViewer.ExportReport();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Example: saved 100, user zooms to 75, so 75 is saved and _iRegZoomFactor becomes 75,
            // and a repeated closing event writes nothing.
            if (_bolPersistZoomFactor && _iNewZoomFactor != _iRegZoomFactor)
            {
                RegHandler.SaveAppSetting("ReportViewer", "Zoom", _iNewZoomFactor);
                _iRegZoomFactor = _iNewZoomFactor;
            }

            // The form closes and disposes the assigned report, so callers must not use it after
            // the form closes.
            var doc = crystalRptViewer.ReportSource as ReportDocument;
            if (doc != null)
            {
                doc.Close();
                doc.Dispose();
            }
        }

        public CrystalReportViewer CrptViewer => crystalRptViewer;

        private void crystalRptViewer_Error(object source, ExceptionEventArgs e)
        {
            var sb = new System.Text.StringBuilder("Crystal Report Error\r\n");
            sb.AppendFormat("Source: {0}\r\n", MyCore.Trim(source));
            sb.AppendFormat("Exception: {0}\r\n", MyCore.Trim(e.Exception.Message));
            sb.AppendFormat("Inner Exception: {0}", (e.Exception.InnerException == null ? "" : e.Exception.InnerException.Message));
            Program.Logger.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
        }

        private void crystalRptViewer_BindingContextChanged(object sender, EventArgs e)
        {
            var doc = crystalRptViewer.ReportSource as ReportDocument;

            if (doc != null && doc.IsLoaded)
            {
                // Pages wider than 8000 get the saved zoom; narrower ones are fixed at 150.
                if (doc.PrintOptions.PageContentWidth > 8000)
                {
                    _iRegZoomFactor = Convert.ToInt32(RegHandler.GetAppSetting("ReportViewer", "Zoom", 100));
                    _iNewZoomFactor = _iRegZoomFactor;
                    _bolPersistZoomFactor = true;
                    crystalRptViewer.Zoom(_iRegZoomFactor);
                }
                else
                    crystalRptViewer.Zoom(150);
            }
        }

        private void crystalRptViewer_ViewZoom(object source, ZoomEventArgs e)
        {
            _iNewZoomFactor = e.NewZoomFactor;
        }
    }
}
