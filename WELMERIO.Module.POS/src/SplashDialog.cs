/*
 * Shows a borderless splash centred on screen that decides whether start-up goes on. Shown enables
 * a one-second timer, and its first tick closes the dialog with OK. Escape stops the timer and
 * closes without OK, and KeyPreview lets the form catch that key.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// Splash shown while the POS screen starts. It closes itself with OK a moment after it is
    /// shown; Escape closes it without OK, which tells the caller the user wants to exit.
    /// </summary>
    internal class SplashDialog : FormExtended
    {
        private Label lblTitle;
        private Label lblVersion;
        private Timer tmrClose;

        public SplashDialog()
        {
            InitializeComponent();
            // The version label shows the executing assembly's version after "v.".
            lblVersion.Text = "v." + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            tmrClose.Enabled = true;
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so a further tick cannot run the close a second time.
            tmrClose.Enabled = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                // Stopping the timer keeps a later tick from replacing the result with OK.
                tmrClose.Enabled = false;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not held in a components container, so it is disposed here.
            if (disposing) tmrClose.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblVersion = new Label();
            this.tmrClose = new Timer();
            this.SuspendLayout();

            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Text = "WELMERIO - Point of Sale";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            this.lblVersion.Dock = DockStyle.Bottom;
            this.lblVersion.ForeColor = Color.White;
            this.lblVersion.Height = 24;
            this.lblVersion.TextAlign = ContentAlignment.MiddleCenter;

            this.tmrClose.Interval = 1000;
            this.tmrClose.Tick += new EventHandler(this.tmrClose_Tick);

            this.BackColor = Color.SteelBlue;
            this.ClientSize = new Size(420, 160);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersion);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "SplashDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WELMERIO - Point of Sale";
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.Shown += new EventHandler(this.Form_Shown);
            this.ResumeLayout(false);
        }
    }
}
