/*
 * Shows a borderless splash and, once the form is shown, runs InitApplication, whose result
 * becomes the dialog result. InitApplication loops. It opens a DBH, trims the host to a bare name,
 * classifies its topology, records the server's version string, and reloads the license settings
 * before returning true. On any exception it logs, offers the connection configuration program,
 * and reloads the DBH settings before retrying. Declining or a nonzero exit code ends the loop
 * with false.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WELMERIO.Core.License;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Start-up screen: connects to the catalog database of the connection settings (offering the
    /// database configuration program while that fails), takes the server's host, topology and
    /// version for the program and loads the license settings. OK once connected.
    /// </summary>
    public class SplashScreenForm : FormExtended
    {
        private Label lblStatus;

        public SplashScreenForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.DodgerBlue;
            this.ForeColor = Color.White;
            this.ClientSize = new Size(400, 160);
            Label lblTitle = new Label() { Text = Application.ProductName + " v" + Program.Version.ToString(), Font = new Font(this.Font.FontFamily, 16F, FontStyle.Bold),
                Location = new Point(20, 30), AutoSize = true };
            lblStatus = new Label() { Text = "Starting...", Location = new Point(20, 120), AutoSize = true };
            this.Controls.AddRange(new Control[] { lblTitle, lblStatus });
            this.Shown += new EventHandler(Form_Shown);
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Forces an immediate paint, because InitApplication blocks the UI thread and the form
            // would otherwise stay blank. Setting DialogResult afterwards closes the modal form.
            this.Refresh();
            this.DialogResult = InitApplication() ? DialogResult.OK : DialogResult.Cancel;
        }

        private bool InitApplication()
        {
            // The loop only ends through one of the returns: success, a declined prompt or a
            // failed configuration run.
            while (true)
            {
                DBH dbh = null;
                try
                {
                    lblStatus.Text = "Connecting to database server...";
                    // Repainted directly because the message loop is not running during this work.
                    lblStatus.Refresh();
                    dbh = new DBH("Splash Screen", true);

                    // The host is cut at the instance, port or path separator.
                    string sHostName = dbh.Host;
                    // Cuts at each separator in turn; "srv01\SQLEXPRESS" and "srv01,1433" both
                    // become "srv01". A separator at index 0 is left in place because n must be
                    // greater than 0.
                    foreach (char c in new char[] { ',', ':', '\\', '/' })
                    {
                        int n = sHostName.IndexOf(c);
                        if (n > 0) sHostName = sHostName.Substring(0, n);
                    }
                    Program.DBHost = sHostName;
                    Topology tplg = RLicense.GetHostLocation(sHostName);
                    // Localhost and SystemHost are both stored as Local; other topologies pass
                    // through unchanged.
                    Program.DBHostTopology = (tplg == Topology.Localhost || tplg == Topology.SystemHost) ? Topology.Local : tplg;
                    Program.SQLServerVersionDetails = Convert.ToString(dbh.ExecuteScalarObject(new System.Data.SqlClient.SqlCommand("SELECT @@VERSION")));

                    lblStatus.Text = "Loading license...";
                    lblStatus.Refresh();
                    // Unloaded before InitSetting so each attempt loads the license settings
                    // afresh.
                    LicenseSetting.UnloadSetting();
                    LicenseSetting.Default.InitSetting();
                    return true;
                }
                catch (Exception ex)
                {
                    Program.LogException(ex);
                    if (Msg.AskQuestion("Cannot connect to the database server\r\n\r\n" + ex.Message
                        + "\r\n\r\nWould you like to configure the database connection?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return false;
                    }
                    // An exit code of zero is taken as success; any other value ends with Cancel.
                    if (OSUtil.ExecuteFile(Path.Combine(Program.Path, "DBConfig.exe"), OSUtil.GetFormattedArgument("support@vendor.example",
                        Program.DefaultSupportedDBVersion.ToString(), Program.AppShortName, Program.ConnectionSettingXMLFilePath), true, Program.Path, true) != 0)
                    {
                        return false;
                    }
                    // Reloads the connection settings so the next pass connects with what the
                    // configuration program wrote.
                    DBH.ReloadDBHSetting();
                }
                finally
                {
                    // Runs on every pass, including after the success return, so no connection
                    // outlives its attempt.
                    if (dbh != null) dbh.Dispose();
                }
            }
        }
    }
}
