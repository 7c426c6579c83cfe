/*
 * A small modal news window with a support link, a "Show at startup" check box and a Close button;
 * the caller reads the box's final state from the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// "What's going on" news window. Closes with Yes while "Show at startup" is ticked, else No.
    /// </summary>
    public class AdvertiseDialog : FormExtended
    {
        private CheckBox chkShowAtStartup;

        public AdvertiseDialog(bool bolShowAtStartup)
        {
            this.Text = "What's going on";
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(420, 220);
            LinkLabel lnkSupport = new LinkLabel() { Text = Program.ProductSupportURL, Location = new Point(10, 10), AutoSize = true };
            // Clicking the link passes the same URL shown as its text to OSUtil.ExecuteFile, along
            // with Program.Path.
            lnkSupport.LinkClicked += delegate { Core.Util.OSUtil.ExecuteFile(Program.ProductSupportURL, "", true, Program.Path, true); };
            chkShowAtStartup = new CheckBox() { Text = "Show at startup", Location = new Point(10, 190), AutoSize = true, Checked = bolShowAtStartup };
            Button cmdClose = new Button() { Text = "&Close", Location = new Point(335, 188), Width = 75 };
            cmdClose.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { lnkSupport, chkShowAtStartup, cmdClose });
            this.CancelButton = cmdClose;
            // Every way of closing shown here (the Close button, Escape through CancelButton, the
            // title bar) passes through FormClosing. So the result set here follows the box's last
            // state, whatever closed the form.
            this.FormClosing += delegate { this.DialogResult = chkShowAtStartup.Checked ? DialogResult.Yes : DialogResult.No; };
        }
    }
}
