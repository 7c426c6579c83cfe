/*
 * Builds a sign-in dialog. Its load handler fills the user list from enabled Users rows and
 * restores the last user, the remember flag and the remembered password from a per-company
 * application-settings section. On Sign in, GetStoredPassword checks the user and fetches the
 * stored value, which is compared with the encrypted form of the typed password. A match resets
 * and reloads Program.CurrentUser's privileges, saves the remembered values and closes the dialog
 * with OK. Each database step opens its own DBH and disposes it in a finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.Encryption;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Signs a user of the loaded company in: the user must be an enabled row of Users and the
    /// password must match the one kept under the user's PASSWORD setting (none set: empty).
    /// On success the user's privileges are loaded into Program.CurrentUser.
    /// </summary>
    public class SigninDialog : FormExtended
    {
        private ComboBox cmbUserID;
        private TextBox txtPassword;
        private CheckBox chkRemember;
        private Button cmdOK;
        private Button cmdCancel;

        public SigninDialog()
        {
            this.Text = "Sign in";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(300, 130);

            Label lblUser = new Label() { Text = "User ID", Location = new Point(10, 13), AutoSize = true };
            cmbUserID = new ComboBox() { Location = new Point(100, 10), Width = 190 };
            Label lblPass = new Label() { Text = "Password", Location = new Point(10, 43), AutoSize = true };
            txtPassword = new TextBox() { Location = new Point(100, 40), Width = 190, UseSystemPasswordChar = true };
            chkRemember = new CheckBox() { Text = "Remember password", Location = new Point(100, 68), AutoSize = true };
            // The Sign in button has no DialogResult, so a click never closes the dialog by
            // itself; only cmdOK_Click sets OK, and only after a successful sign-in.
            cmdOK = new Button() { Text = "Sign in", Location = new Point(134, 98), Width = 75 };
            cmdCancel = new Button() { Text = "Cancel", Location = new Point(215, 98), Width = 75, DialogResult = DialogResult.Cancel };
            cmdOK.Click += new EventHandler(cmdOK_Click);
            this.Controls.AddRange(new Control[] { lblUser, cmbUserID, lblPass, txtPassword, chkRemember, cmdOK, cmdCancel });
            // Enter runs cmdOK_Click through AcceptButton, and Esc closes with Cancel through
            // CancelButton.
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
            this.Load += new EventHandler(Form_Load);
        }

        /// <summary>
        /// Keyed by company, so each company remembers its own user and password; a company ID of 3
        /// gives SigninDialog\3.
        /// </summary>
        private string RegSection
        {
            get { return @"SigninDialog\" + CachedCompanySetting.Default.CompanyID; }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            DBH dbh = null;
            try
            {
                // If the user query fails, the error is shown but the saved values below are still
                // restored, and the editable combo still accepts a typed ID.
                dbh = new DBH("Sign in", true);
                DataTable dt = dbh.GetInitedDataTableObject("SELECT vUserID FROM Users WHERE bolEnabled = 1 ORDER BY vUserID", true);
                foreach (DataRow row in dt.Rows)
                    cmbUserID.Items.Add(row[0].ToString().Trim());
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
            // Text is set rather than a selection, so a saved user that is no longer in the list
            // still appears.
            cmbUserID.Text = Convert.ToString(RegHandler.GetAppSetting(RegSection, "LastUser", ""));
            chkRemember.Checked = Convert.ToBoolean(RegHandler.GetAppSetting(RegSection, "Remember", false));
            // The password is restored only when Remember was saved as true.
            if (chkRemember.Checked)
                txtPassword.Text = REncDec2011.DecryptString(Convert.ToString(RegHandler.GetAppSetting(RegSection, "LastPass", "")), "DEC_KEY_PLACEHOLDER");
            // Falls back to the first listed user only when nothing was restored and the list is
            // not empty.
            if (cmbUserID.Text.Length == 0 && cmbUserID.Items.Count > 0)
                cmbUserID.SelectedIndex = 0;
        }

        /// <summary>
        /// The stored (encrypted) password of an enabled user, empty when none is set, null when
        /// the user is unknown or disabled.
        /// </summary>
        internal static string GetStoredPassword(DBH dbh, string sUserID)
        {
            // The count must be exactly 1, so an unknown or disabled ID returns null.
            SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM Users WHERE vUserID = @vUserID AND bolEnabled = 1");
            cmd.Parameters.Add("@vUserID", SqlDbType.NVarChar, 15).Value = sUserID;
            if (dbh.ExecuteScalarInt(cmd) != 1) return null;
            // Reuses the same command and its @vUserID parameter; only the query text changes.
            cmd.CommandText = "SELECT vValue FROM Settings WHERE vUserID = @vUserID AND vKey = 'PASSWORD'";
            object obj = dbh.ExecuteScalarObject(cmd);
            // A missing row or a DBNull value yields an empty string, and the stored value is
            // trimmed before the comparison in cmdOK_Click.
            return (obj == null || obj == DBNull.Value) ? "" : obj.ToString().Trim();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            string sUserID = cmbUserID.Text.Trim();
            if (sUserID.Length == 0)
            {
                Msg.ShowWarning("Please enter the user ID");
                cmbUserID.Select();
                return;
            }
            DBH dbh = null;
            try
            {
                dbh = new DBH("Sign in", true);
                string sStored = GetStoredPassword(dbh, sUserID);
                // An unknown or disabled user and a wrong password get the same message.
                if (sStored == null || sStored != REncDec2011.EncryptString(txtPassword.Text))
                {
                    Msg.ShowWarning("Invalid user ID or password");
                    txtPassword.SelectAll();
                    txtPassword.Select();
                    return;
                }
                // The reset runs before the load. If loading fails, the dialog stays open and no
                // remembered values are saved.
                Program.CurrentUser.ResetPrivilege();
                if (!Program.CurrentUser.InitUserPrivilege(sUserID, dbh))
                {
                    Msg.ShowWarning("The privileges of the user could not be loaded");
                    return;
                }
                RegHandler.SaveAppSetting(RegSection, "LastUser", sUserID);
                RegHandler.SaveAppSetting(RegSection, "Remember", chkRemember.Checked);
                // LastPass is cleared whenever Remember is unchecked, so a previously saved
                // password does not survive.
                RegHandler.SaveAppSetting(RegSection, "LastPass", chkRemember.Checked ? REncDec2011.EncryptString(txtPassword.Text) : "");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any database exception is shown and leaves the dialog open for another try.
                Msg.ShowError(ex.Message);
            }
            finally
            {
                if (dbh != null) dbh.Dispose();
            }
        }
    }
}
