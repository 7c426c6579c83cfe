/*
 * Edits the SQL Server connection that the main program reads from its setting file. The form
 * starts from the saved connection string and builds a new one from the controls when needed. It
 * tests that string by opening a connection to master. Saving first repeats the test, then creates
 * the catalog database from the newest catalog script if the server lacks it. It then encrypts the
 * password for SQL logins, writes the string and reloads DBH's setting. Program.Rv is set to 1 in
 * the constructor and becomes 0 only at the end of a save that did not throw.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WELMERIO.Shared.Encryption;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;
using DBConfig.Properties;

namespace DBConfig
{
    /// <summary>
    /// Sets the server connection the main program uses and saves it into its setting file. Program.Rv
    /// (the exit code) stays 1 unless a connection was tested and saved, then it is 0.
    /// </summary>
    public class DatabaseConfiguration : Form
    {
        private ComboBox cmbHost = new ComboBox();
        private CheckBox chkWindowsAuthentication = new CheckBox();
        private ComboBox cmbUserID = new ComboBox();
        private TextBox txtPassword = new TextBox();
        private Label lblStatus = new Label();
        /// <summary>
        /// Catalog name from the saved connection, carried over unchanged because the form has no
        /// field for it.
        /// </summary>
        private string _sInitialCatalog;

        public DatabaseConfiguration()
        {
            Text = Program.MainProjectShortName + " Database Configuration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(380, 210);

            string[] sCaptions = { "Server", "", "User ID", "Password" };
            Control[] ctrls = { cmbHost, chkWindowsAuthentication, cmbUserID, txtPassword };
            for (int i = 0; i < ctrls.Length; i++)
            {
                Controls.Add(new Label { Text = sCaptions[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                ctrls[i].SetBounds(100, 12 + i * 30, 265, 22);
                Controls.Add(ctrls[i]);
            }
            // Host and user suggestions come from '#'-separated settings with empty pieces
            // dropped, so "a##b#" gives a and b.
            cmbHost.Items.AddRange(Settings.Default.AutoCompleteHashSeparatedHostList.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries));
            cmbUserID.Items.AddRange(Settings.Default.AutoCompleteHashSeparatedUserList.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries));
            chkWindowsAuthentication.Text = "Windows authentication";
            // With Windows authentication on, the user and password fields are disabled, and
            // GetConnectionStringBuilder leaves them out of the string.
            chkWindowsAuthentication.CheckedChanged += delegate { cmbUserID.Enabled = txtPassword.Enabled = !chkWindowsAuthentication.Checked; };
            txtPassword.UseSystemPasswordChar = true;
            lblStatus.SetBounds(12, 135, 356, 34);
            Controls.Add(lblStatus);

            Button cmdTest = new Button { Text = "&Test", Location = new Point(128, 175) };
            Button cmdSave = new Button { Text = "&Save", Location = new Point(209, 175) };
            Button cmdCancel = new Button { Text = "Cancel", Location = new Point(290, 175), DialogResult = DialogResult.Cancel };
            cmdTest.Click += delegate { if (TestConnection()) lblStatus.Text = "Connection succeeded"; };
            cmdSave.Click += cmdSave_Click;
            cmdCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { cmdTest, cmdSave, cmdCancel });
            CancelButton = cmdCancel;

            // Starts from the connection already saved, if any.
            SqlConnectionStringBuilder csb = DBH.GetSettingConStringBuilder();
            cmbHost.Text = csb.DataSource;
            chkWindowsAuthentication.Checked = csb.IntegratedSecurity;
            cmbUserID.Text = csb.UserID;
            txtPassword.Text = csb.Password;
            _sInitialCatalog = csb.InitialCatalog;

            Program.Rv = 1;
        }

        private SqlConnectionStringBuilder GetConnectionStringBuilder()
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = cmbHost.Text.Trim();
            // The catalog already saved stays; without one the setting's default catalog applies.
            if (_sInitialCatalog.Length > 0)
            {
                csb.InitialCatalog = _sInitialCatalog;
            }
            csb.IntegratedSecurity = chkWindowsAuthentication.Checked;
            if (!csb.IntegratedSecurity)
            {
                csb.UserID = cmbUserID.Text.Trim();
                // The password is not trimmed, so leading or trailing spaces stay part of it,
                // unlike the host and user.
                csb.Password = txtPassword.Text;
            }
            return csb;
        }

        private bool TestConnection()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lblStatus.Text = "";
                SqlConnectionStringBuilder csb = GetConnectionStringBuilder();
                // The catalog may not exist yet; the server alone is tested.
                csb.InitialCatalog = "master";
                csb.ApplicationName = DBH.ConnectionApplicationName;
                using (SqlConnection sqlCon = new SqlConnection(csb.ConnectionString))
                {
                    // Opening the connection is the whole test; the using block closes it again at
                    // once.
                    sqlCon.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
                // Errors show in the status label rather than a message box, and returning false
                // makes cmdSave_Click stop before anything is saved.
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A server without the catalog database (the setting's Initial Catalog) gets it, made from the
        /// newest catalog script, as the main program's first start needs it.
        /// </summary>
        private static void CreateCatalogIfMissing(SqlConnectionStringBuilder csb)
        {
            // Works on a copy, so the caller's builder keeps its own catalog for the string that
            // is saved later.
            SqlConnectionStringBuilder csbMaster = new SqlConnectionStringBuilder(csb.ConnectionString);
            // With no catalog in the connection, the name falls back to
            // DBH.InitialCatalogNoOverwrite.
            string sCatalog = csbMaster.InitialCatalog.Length > 0 ? csbMaster.InitialCatalog : DBH.InitialCatalogNoOverwrite;
            csbMaster.InitialCatalog = "master";
            using (SqlConnection sqlCon = new SqlConnection(csbMaster.ConnectionString))
            {
                sqlCon.Open();
                SqlCommand sqlCmd = new SqlCommand("SELECT DB_ID(@sCatalog)", sqlCon);
                sqlCmd.Parameters.AddWithValue("@sCatalog", sCatalog);
                // DB_ID returns NULL, read back as DBNull.Value, when no database has that name.
                // Any ID means the catalog exists, and nothing is created or run.
                if (sqlCmd.ExecuteScalar() != DBNull.Value)
                {
                    return;
                }
                sqlCmd.Parameters.Clear();
                // CREATE DATABASE cannot take the name as a parameter, so it is bracketed with ]
                // doubled: a]b becomes [a]]b].
                sqlCmd.CommandText = "CREATE DATABASE [" + sCatalog.Replace("]", "]]") + "]";
                sqlCmd.ExecuteNonQuery();
                // Switches to the new database so the script's batches run there rather than in
                // master.
                sqlCon.ChangeDatabase(sCatalog);
                // Splits the script at lines that start with GO after optional whitespace. Each
                // match runs to the end of its line, so GO and anything after it on that line are
                // dropped. For example, CREATE TABLE T ..., then a GO line, then INSERT ... gives
                // two batches.
                Regex regSplitter = new Regex(@"^(\s|\t)*GO(\s\t)?.*", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                foreach (string sBatch in regSplitter.Split(CompanyTemplate.GetCatalogMasterScriptHightVerAvailable()))
                {
                    // Empty pieces, such as those before the first GO or after the last, are
                    // skipped.
                    if (sBatch.Trim().Length > 0)
                    {
                        sqlCmd.CommandText = sBatch.Trim();
                        sqlCmd.ExecuteNonQuery();
                    }
                }
            }
            Program.Logger.LogEvent("Catalog database " + sCatalog + " created");
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (!TestConnection())
            {
                return;
            }
            try
            {
                SqlConnectionStringBuilder csb = GetConnectionStringBuilder();
                // Runs while the builder still holds the plain password, because it opens its own
                // connection with it.
                CreateCatalogIfMissing(csb);
                // DBH decrypts a password saved as encrypted with the same key.
                bool bolEncryptedPassword = !csb.IntegratedSecurity;
                if (bolEncryptedPassword)
                {
                    csb.Password = REncDec2011.EncryptStringAES(csb.Password, "<encryption-key>");
                }
                // The flag tells DBH whether the saved string holds an encrypted password; with
                // Windows authentication there is no password.
                DBH.SaveConnectionSettingString(csb.ConnectionString, bolEncryptedPassword);
                // Reloaded so later connections in this process use the new setting.
                DBH.ReloadDBHSetting();
                Program.Logger.LogEvent("Connection changed to server " + cmbHost.Text.Trim());
                Program.Rv = 0;
                Close();
            }
            catch (Exception ex)
            {
                // A failure after the test, for example in creating the catalog or saving, leaves
                // the form open and Program.Rv at 1.
                Utility.ShowErrMsg(ex.Message);
            }
        }
    }
}
