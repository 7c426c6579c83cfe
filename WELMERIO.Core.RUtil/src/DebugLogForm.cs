using System;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Core.RUtil
{
    /// <summary>
    /// The in-built window in which RLogHandler shows the log as it is written.
    /// </summary>
    public class DebugLogForm : Form
    {
        private readonly TextBox txtLog;

        public DebugLogForm(string sTitle)
        {
            Text = sTitle;
            Size = new Size(600, 400);
            txtLog = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };
            Controls.Add(txtLog);
        }

        public void AppendLog(string sLog)
        {
            txtLog.AppendText(sLog + Environment.NewLine);
        }
    }
}
