using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// Checks, before the front desk opens, that the linked front-desk database holds the version
    /// the company settings were linked with (Settings DB_VER, as read when the database is
    /// linked). A match closes the dialog with OK at once; otherwise both versions are shown and
    /// the dialog can only be closed, with Cancel.
    /// </summary>
    internal class FrontDeskVersionControlDialog : FormExtended
    {
        private Label lblMessage;
        private Button cmdClose;

        public FrontDeskVersionControlDialog()
        {
            InitializeComponent();
            this.Font = PreferenceSetting.Default.DefaultFont;
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            try
            {
                string sFoundVersion;
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    sFoundVersion = dbh.ExecuteScalarString(new SqlCommand("SELECT vValue FROM Settings WHERE vKey = N'DB_VER';"));
                }

                Version verLinked = CachedCompanySetting.Default.FrontDeskDatabaseVersion;
                Version verFound;
                // DB_VER is a bare major number ("3"); Version reads it only with a minor part.
                if (Version.TryParse(sFoundVersion + (sFoundVersion.Contains(".") ? "" : ".0"), out verFound) && verFound == verLinked)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }

                lblMessage.Text = "FrontDesk database version does not match the linked version" +
                    "\r\n\r\nLinked : " + verLinked + "\r\nFound : " + sFoundVersion +
                    "\r\n\r\nPlease link the FrontDesk database again in the configuration";
            }
            catch (Exception ex)
            {
                lblMessage.Text = "FrontDesk database version could not be checked\r\n\r\n" + ex.Message;
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Padding = new Padding(8);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "Checking FrontDesk database version...";
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = DockStyle.Bottom;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "&Close";
            // 
            // FrontDeskVersionControlDialog
            // 
            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(420, 180);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "FrontDeskVersionControlDialog";
            this.Text = "FrontDesk Version";
            this.Shown += new EventHandler(this.Form_Shown);
            this.ResumeLayout(false);
        }
    }
}
