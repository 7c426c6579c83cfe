/*
 * A fixed three-field password dialog. The OK handler first checks the new password against its
 * confirmation. It then reads the stored password and compares it with the encrypted current
 * entry, and only on a match stores the encrypted new password as a user setting. Cancel and
 * Escape close with Cancel; OK closes with OK only after a successful change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.Encryption;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Changes the signed-in user's password (the PASSWORD user setting that SigninDialog checks)
    /// after the current one is confirmed.
    /// </summary>
    public class ChangePasswordDialog : FormExtended
    {
        private TextBox txtOld;
        private TextBox txtNew;
        private TextBox txtConfirm;

        public ChangePasswordDialog()
        {
            this.Text = "Change Password";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(320, 135);
            txtOld = AddRow("Current password", 10);
            txtNew = AddRow("New password", 40);
            txtConfirm = AddRow("Confirm password", 70);
            Button cmdOK = new Button() { Text = "OK", Location = new Point(154, 103), Width = 75 };
            Button cmdCancel = new Button() { Text = "Cancel", Location = new Point(235, 103), Width = 75, DialogResult = DialogResult.Cancel };
            cmdOK.Click += new EventHandler(cmdOK_Click);
            this.Controls.AddRange(new Control[] { cmdOK, cmdCancel });
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
        }

        /// <summary>
        /// Places one caption and one masked text box at height y. The label sits 3 pixels lower so
        /// it lines up with the box's text.
        /// </summary>
        private TextBox AddRow(string sCaption, int y)
        {
            TextBox txt = new TextBox() { Location = new Point(130, y), Width = 180, UseSystemPasswordChar = true };
            this.Controls.Add(new Label() { Text = sCaption, Location = new Point(10, y + 3), AutoSize = true });
            this.Controls.Add(txt);
            return txt;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Two empty boxes match, so an empty new password passes this check.
            if (txtNew.Text != txtConfirm.Text)
            {
                Msg.ShowWarning("The new password and its confirmation do not match");
                txtConfirm.Select();
                return;
            }
            DBH dbh = null;
            try
            {
                dbh = new DBH("Change Password", true);
                // A null stored value counts as a wrong current password. Otherwise the typed text
                // is encrypted by the same routine used for the new password, and the two
                // encrypted strings are compared as text.
                string sStored = SigninDialog.GetStoredPassword(dbh, Program.CurrentUser.UserID);
                if (sStored == null || sStored != REncDec2011.EncryptString(txtOld.Text))
                {
                    Msg.ShowWarning("The current password is not correct");
                    txtOld.Select();
                    return;
                }
                // The new value is set and saved before the dialog reports success and closes with
                // OK.
                UserSetting.Setting.SetSetting("PASSWORD", REncDec2011.EncryptString(txtNew.Text));
                UserSetting.Setting.SaveSetting();
                Msg.ShowInfo("The password has been changed");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                // The finally disposes the handle on every path, including the early return after
                // a wrong current password.
                if (dbh != null) dbh.Dispose();
            }
        }
    }
}
