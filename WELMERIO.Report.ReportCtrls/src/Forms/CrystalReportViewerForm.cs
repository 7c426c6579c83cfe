/*
 * A 900 by 600 window filled by one Crystal Reports viewer, which CrptViewer exposes for loading a
 * report.
 */
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls.Forms
{
    /// <summary>
    /// Shows a finished report.
    /// </summary>
    public class CrystalReportViewerForm : Form
    {
        public CrystalReportViewerForm()
        {
            Size = new Size(900, 600);
            CrptViewer = new CrystalReportViewer { Dock = DockStyle.Fill };
            Controls.Add(CrptViewer);
        }

        /// <summary>
        /// Set once in the constructor, and the private setter keeps other classes from replacing
        /// it.
        /// </summary>
        public CrystalReportViewer CrptViewer { get; private set; }
    }
}
