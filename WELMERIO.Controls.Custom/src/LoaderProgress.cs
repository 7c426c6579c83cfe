using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// A small box a form shows over itself while it loads in the background: a message and a
    /// progress bar, or a warning message when loading failed.
    /// </summary>
    public class LoaderProgress : UserControl
    {
        private Panel pnlLower;
        private TableLayoutPanel tlpBase;
        private Label lblMessage;
        private ProgressBar progBar;

        public LoaderProgress()
        {
            pnlLower = new Panel();
            tlpBase = new TableLayoutPanel();
            lblMessage = new Label();
            progBar = new ProgressBar();

            pnlLower.SuspendLayout();
            tlpBase.SuspendLayout();
            this.SuspendLayout();

            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Text = "Loading...";
            progBar.Dock = DockStyle.Fill;
            progBar.Maximum = 100;

            tlpBase.ColumnCount = 1;
            tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBase.RowCount = 2;
            tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlpBase.Dock = DockStyle.Fill;
            tlpBase.Controls.Add(lblMessage, 0, 0);
            tlpBase.Controls.Add(progBar, 0, 1);

            pnlLower.Dock = DockStyle.Fill;
            pnlLower.Padding = new Padding(3);
            pnlLower.Controls.Add(tlpBase);

            this.Controls.Add(pnlLower);
            this.ForeColor = Color.White;
            this.Size = new Size(260, 90);
            tlpBase.ResumeLayout(false);
            pnlLower.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Colour of the frame around the message area.
        /// </summary>
        [Category("WELMERIO")]
        public Color BackColorLowerPanel
        {
            get { return pnlLower.BackColor; }
            set { pnlLower.BackColor = value; }
        }

        [Category("WELMERIO")]
        public Color BackColorTableLayout
        {
            get { return tlpBase.BackColor; }
            set { tlpBase.BackColor = value; }
        }

        /// <summary>
        /// Shows iPercent (kept within 0-100) on the bar and sMessage above it.
        /// </summary>
        public void SetProgress(int iPercent, string sMessage)
        {
            progBar.Visible = true;
            progBar.Value = Math.Max(progBar.Minimum, Math.Min(progBar.Maximum, iPercent));
            lblMessage.ForeColor = this.ForeColor;
            lblMessage.Text = sMessage;
        }

        /// <summary>
        /// Replaces the progress with a warning: the bar hides and the message shows in yellow.
        /// </summary>
        public void ShowWarningMessage(string sMessage)
        {
            progBar.Visible = false;
            lblMessage.ForeColor = Color.Yellow;
            lblMessage.Text = sMessage;
        }
    }
}
