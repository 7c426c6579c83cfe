/*
 * Builds a fixed-size login dialog in code, fills it from Program.Args and opens a SqlConnection
 * from its fields. Connect runs from the Connect button, from Enter through AcceptButton, and once
 * on Shown when a host was passed. On success it stores the open connection and sets DialogResult
 * to OK, which closes the form when it was opened with ShowDialog. On failure the error text goes
 * to the red label and the form stays open. Callers read Connection after an OK result.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace DBCommand
{
    /// <summary>
    /// Login to the server, filled from the program's arguments. With a host given on the command line it
    /// connects at once and closes; otherwise, or when that fails, it waits for the user.
    /// </summary>
    public class DBLogin : Form
    {
        private TextBox txtHost = new TextBox();
        private TextBox txtDatabase = new TextBox();
        private TextBox txtUserID = new TextBox();
        private TextBox txtPassword = new TextBox();
        private CheckBox chkWindowsAuthentication = new CheckBox();
        private Label lblError = new Label();
        private SqlConnection _sqlCon;

        public DBLogin()
        {
            Text = Program.Title + " ~ Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 220);

            // Labels and boxes are laid out in rows 30 pixels apart, and the two arrays must keep
            // the same length and order.
            string[] sCaptions = { "Host", "Database", "User ID", "Password" };
            TextBox[] txts = { txtHost, txtDatabase, txtUserID, txtPassword };
            for (int i = 0; i < txts.Length; i++)
            {
                Controls.Add(new Label { Text = sCaptions[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                txts[i].SetBounds(100, 12 + i * 30, 245, 22);
                Controls.Add(txts[i]);
            }
            txtPassword.UseSystemPasswordChar = true;
            chkWindowsAuthentication.Text = "Windows authentication";
            chkWindowsAuthentication.SetBounds(100, 130, 245, 22);
            // Checking the box disables the user and password boxes, since integrated security
            // does not use them.
            chkWindowsAuthentication.CheckedChanged += delegate { txtUserID.Enabled = txtPassword.Enabled = !chkWindowsAuthentication.Checked; };
            Controls.Add(chkWindowsAuthentication);
            lblError.SetBounds(12, 155, 336, 28);
            lblError.ForeColor = Color.Red;
            Controls.Add(lblError);

            Button cmdOK = new Button { Text = "&Connect", Location = new Point(189, 187) };
            Button cmdCancel = new Button { Text = "Cancel", Location = new Point(270, 187), DialogResult = DialogResult.Cancel };
            cmdOK.Click += delegate { Connect(); };
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;

            // The main program passes the user, and the password in the environment, only for SQL
            // Server authentication.
            Arguments args = Program.Args;
            txtHost.Text = args["Host"] ?? "";
            txtDatabase.Text = args["Database"] ?? "";
            txtUserID.Text = args["UserID"] ?? "";
            txtPassword.Text = args["Password"] ?? Environment.GetEnvironmentVariable("DBCOMMAND_PASSWORD") ?? "";
            // Windows authentication is chosen when a host was given without a UserID. The handler
            // above is already attached, so this assignment also disables the user and password
            // boxes.
            chkWindowsAuthentication.Checked = txtHost.Text.Length > 0 && args["UserID"] == null;

            // Connecting on Shown rather than in the constructor lets a failure appear in the
            // visible form's error label.
            Shown += delegate
            {
                if (txtHost.Text.Length > 0)
                {
                    Connect();
                }
            };
        }

        public string Host { get { return txtHost.Text.Trim(); } }
        public string Database { get { return txtDatabase.Text.Trim(); } }
        public string UserID { get { return txtUserID.Text.Trim(); } }
        public bool IsWindowsAuthentication { get { return chkWindowsAuthentication.Checked; } }

        /// <summary>
        /// The open connection, once the login succeeded.
        /// </summary>
        public SqlConnection Connection { get { return _sqlCon; } }

        /// <summary>
        /// Built fresh from the current field values on each use. A blank database leaves the
        /// server's default catalog in place, and the password is passed untrimmed, unlike the
        /// other fields.
        /// </summary>
        private SqlConnectionStringBuilder ConnectionStringBuilder
        {
            get
            {
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
                csb.DataSource = Host;
                if (Database.Length > 0)
                {
                    csb.InitialCatalog = Database;
                }
                csb.IntegratedSecurity = IsWindowsAuthentication;
                if (!IsWindowsAuthentication)
                {
                    csb.UserID = UserID;
                    csb.Password = txtPassword.Text;
                }
                csb.ApplicationName = Program.Title;
                return csb;
            }
        }

        private void Connect()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lblError.Text = "";
                SqlConnection sqlCon = new SqlConnection(ConnectionStringBuilder.ConnectionString);
                sqlCon.Open();
                // The field is set only after Open succeeds, so Connection keeps its previous
                // value when opening fails.
                _sqlCon = sqlCon;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
