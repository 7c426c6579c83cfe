using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Report.ReportCtrls.Forms
{
    /// <summary>
    /// Shows a report that is a plain table.
    /// </summary>
    public class ReportResult : Form
    {
        public DataGridView dgvData;

        public ReportResult()
        {
            Size = new Size(900, 600);
            dgvData = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            Controls.Add(dgvData);
        }
    }
}
