/*
 * Shows a fixed-size About dialog built wholly in code: a read-only text box with program title,
 * version, edition, license state and database server details, plus Upgrade License and Close
 * buttons. The text is composed once in the constructor, so it does not change after the activator
 * runs while the dialog is open. The upgrade button launches Activator.exe from the program folder
 * with the connection-settings file path as its argument.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Product, version, license and database server details; the license can be upgraded from
    /// here through the activator.
    /// </summary>
    public class AboutDialog : FormExtended
    {
        public AboutDialog()
        {
            this.Text = "About " + Program.AppShortName;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(420, 200);
            TextBox txtInfo = new TextBox() { Location = new Point(10, 10), Size = new Size(400, 150), Multiline = true, ReadOnly = true,
                ScrollBars = ScrollBars.Vertical };
            // License shows the not-activated text whenever IsLicenseValid is false, whatever
            // MultiUser says; MultiUser picks Single or Multi User only for a valid license.
            txtInfo.Text = Program.Title + "\r\nVersion " + Program.Version.ToString()
                + "\r\nEdition: " + LicenseSetting.Default.AppEdition.ToString()
                + "\r\nLicense: " + (Program.IsLicenseValid ? (LicenseSetting.Default.MultiUser ? "Multi User" : "Single User") : "Not activated (Read Only Transaction Mode)")
                + "\r\nDatabase server: " + Program.DBHost + "\r\n" + Program.SQLServerVersionDetails;
            Button cmdActivate = new Button() { Text = "&Upgrade License", Location = new Point(224, 168), Width = 105 };
            // Needs no Click handler: its DialogResult, together with CancelButton below, closes a
            // modal dialog both by the button and by the Esc key.
            Button cmdClose = new Button() { Text = "&Close", Location = new Point(335, 168), Width = 75, DialogResult = DialogResult.Cancel };
            cmdActivate.Click += new EventHandler(cmdActivate_Click);
            this.Controls.AddRange(new Control[] { txtInfo, cmdActivate, cmdClose });
            this.CancelButton = cmdClose;
        }

        private void cmdActivate_Click(object sender, EventArgs e)
        {
            // Program.Path serves both to locate Activator.exe and as the folder passed beside it;
            // the settings path goes through GetFormattedArgument before being handed over.
            OSUtil.ExecuteFile(Path.Combine(Program.Path, "Activator.exe"), OSUtil.GetFormattedArgument(Program.ConnectionSettingXMLFilePath), true, Program.Path, true);
        }
    }
}
