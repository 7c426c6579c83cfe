// Stand-in for CrystalDecisions.Windows.Forms (Crystal Reports runtime, not to be had): only the members the parts call.
// The viewer shows the report's header lines and each data table handed to the report in a grid.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    public class ZoomEventArgs : EventArgs
    {
        public ZoomEventArgs(int newZoomFactor) { NewZoomFactor = newZoomFactor; }
        public int NewZoomFactor { get; private set; }
    }

    public delegate void ZoomEventHandler(object source, ZoomEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void ExceptionEventHandler(object source, ExceptionEventArgs e);

    public class ViewerEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class DrillEventArgs : ViewerEventArgs { }

    public class DrillSubreportEventArgs : ViewerEventArgs { }

    public class CrystalReportViewer : UserControl
    {
        private readonly Label _header = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private object _reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(_tabs);
            Controls.Add(_header);
        }

        public event ZoomEventHandler ViewZoom;
        public event ExceptionEventHandler Error;

        public int ActiveViewIndex { get; set; }
        public bool EnableDrillDown { get; set; }
        public bool ReuseParameterValuesOnRefresh { get; set; }
        /// <summary>
        /// Stored only, and no records are filtered. In Crystal Reports this formula limits the
        /// records the report shows.
        /// </summary>
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
        /// <summary>
        /// These Show flags are stored only: the stub has no toolbar, while Crystal Reports shows
        /// or hides the matching toolbar buttons.
        /// </summary>
        public bool ShowLogo { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowParameterPanelButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        /// <summary>Setting a report shows it and raises BindingContextChanged, as the viewer does when a report is bound.</summary>
        public object ReportSource
        {
            get { return _reportSource; }
            set
            {
                _reportSource = value;
                ShowReport(value as ReportDocument);
                OnBindingContextChanged(EventArgs.Empty);
            }
        }

        public void Zoom(int zoomLevel)
        {
            ViewZoom?.Invoke(this, new ZoomEventArgs(zoomLevel));
        }

        public void PrintReport()
        {
            var doc = _reportSource as ReportDocument;
            if (doc == null) return;
            try
            {
                using (var dlg = new PrintDialog { UseEXDialog = true })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    doc.PrintToPrinter(dlg.PrinterSettings, dlg.PrinterSettings.DefaultPageSettings, false, new PrintLayoutSettings());
                }
            }
            catch (Exception ex) { Error?.Invoke(this, new ExceptionEventArgs(ex)); }
        }

        public void ExportReport()
        {
            var doc = _reportSource as ReportDocument;
            if (doc == null) return;
            try
            {
                // Offers only a text file, while the Crystal Reports export dialog offers its full
                // set of formats.
                using (var dlg = new SaveFileDialog { Filter = "Text (*.txt)|*.txt" })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    doc.ExportToDisk(ExportFormatType.Text, dlg.FileName);
                }
            }
            catch (Exception ex) { Error?.Invoke(this, new ExceptionEventArgs(ex)); }
        }

        private void ShowReport(ReportDocument doc)
        {
            _tabs.TabPages.Clear();
            _header.Text = doc == null ? string.Empty : string.Join(Environment.NewLine, doc.HeaderLines().ToArray());
            if (doc == null) return;
            foreach (DataTable table in doc.Tables)
            {
                var page = new TabPage(table.TableName);
                page.Controls.Add(new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    DataSource = table,
                });
                _tabs.TabPages.Add(page);
            }
        }
    }
}
