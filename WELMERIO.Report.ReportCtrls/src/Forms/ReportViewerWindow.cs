using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls.Forms
{
    /// <summary>
    /// The window of a report area (sales, stock, ledgers, ...): its report buttons, options and
    /// selection screen in ReportCtrlHostingBase.
    /// </summary>
    public class ReportViewerWindow : Form
    {
        public ReportViewerWindow()
        {
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            ReportCtrlHostingBase = new ExReportOptionsDisplay { Dock = DockStyle.Fill };
            Controls.Add(ReportCtrlHostingBase);
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            };
        }

        public ExReportOptionsDisplay ReportCtrlHostingBase { get; private set; }
    }
}
