using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Tells that no valid license is present. Activate runs the activator (Activator.exe in the
    /// program folder) and closes with OK, after which the caller reloads and checks the license;
    /// Continue closes with Cancel and the program stays read-only.
    /// </summary>
    public class LicenseWarningDialog : FormExtended
    {
        public LicenseWarningDialog()
        {
            this.Text = "License";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(380, 120);
            Label lblMsg = new Label() { Location = new Point(10, 10), Size = new Size(360, 60),
                Text = "This copy of " + Program.AppShortName + " is not activated\r\n\r\nActivate it with a license key, or continue in Read Only Transaction Mode" };
            Button cmdActivate = new Button() { Text = "&Activate", Location = new Point(214, 88), Width = 75 };
            Button cmdContinue = new Button() { Text = "&Continue", Location = new Point(295, 88), Width = 75, DialogResult = DialogResult.Cancel };
            cmdActivate.Click += new EventHandler(cmdActivate_Click);
            this.Controls.AddRange(new Control[] { lblMsg, cmdActivate, cmdContinue });
            this.CancelButton = cmdContinue;
        }

        private void cmdActivate_Click(object sender, EventArgs e)
        {
            OSUtil.ExecuteFile(Path.Combine(Program.Path, "Activator.exe"), OSUtil.GetFormattedArgument(Program.ConnectionSettingXMLFilePath), true, Program.Path, true);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
