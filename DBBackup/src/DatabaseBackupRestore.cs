/*
 * Runs a SQL Server BACKUP DATABASE or RESTORE DATABASE statement for one named database on the
 * server in the saved connection setting. The constructor fills the fields from the program's
 * command-line values, and the browse button only helps pick the file name. The Start handler
 * checks the input and asks before a restore. It then runs the statement on a connection to master
 * and reports the outcome in the status label and the log. The statement runs on the UI thread, so
 * the form does not respond until it finishes.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;

namespace DBBackup
{
    /// <summary>
    /// Backs up a database to a file, or restores it from one, on the configured server. The database,
    /// operation (0 backup, 1 restore) and file come from the command line when given.
    /// </summary>
    public class DatabaseBackupRestore : Form
    {
        private TextBox txtDatabase = new TextBox();
        private RadioButton rdoBackup = new RadioButton();
        private RadioButton rdoRestore = new RadioButton();
        private TextBox txtFile = new TextBox();
        private Label lblStatus = new Label();

        public DatabaseBackupRestore()
        {
            Text = "WELMERIO Backup Restore Utility";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(460, 190);

            Controls.Add(new Label { Text = "Database", Location = new Point(12, 15), AutoSize = true });
            txtDatabase.SetBounds(100, 12, 348, 22);
            rdoBackup.Text = "Backup";
            rdoBackup.SetBounds(100, 42, 100, 22);
            rdoRestore.Text = "Restore";
            rdoRestore.SetBounds(210, 42, 100, 22);
            Controls.Add(new Label { Text = "File", Location = new Point(12, 75), AutoSize = true });
            txtFile.SetBounds(100, 72, 310, 22);
            Button cmdBrowse = new Button { Text = "...", Location = new Point(415, 71), Size = new Size(33, 24) };
            cmdBrowse.Click += cmdBrowse_Click;
            lblStatus.SetBounds(12, 105, 436, 40);
            Button cmdStart = new Button { Text = "&Start", Location = new Point(292, 155) };
            Button cmdClose = new Button { Text = "Close", Location = new Point(373, 155), DialogResult = DialogResult.Cancel };
            cmdStart.Click += cmdStart_Click;
            cmdClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { txtDatabase, rdoBackup, rdoRestore, txtFile, cmdBrowse, lblStatus, cmdStart, cmdClose });
            CancelButton = cmdClose;

            txtDatabase.Text = Program.ParamDatabaseName;
            // Only an operation index of 1 selects restore; 0 or any other value leaves backup
            // selected.
            rdoRestore.Checked = Program.ParamOperationIndex == 1;
            rdoBackup.Checked = !rdoRestore.Checked;
            txtFile.Text = Program.ParamBackupRestorePath;
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            FileDialog fd;
            if (rdoBackup.Checked)
            {
                fd = new SaveFileDialog();
                // Suggests the database name, an underscore, the local time as yyyyMMdd_HHmm
                // digits, and .bak. For example, database Sales gives Sales_ followed by those
                // digits and .bak.
                fd.FileName = txtDatabase.Text.Trim() + "_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".bak";
            }
            else
            {
                fd = new OpenFileDialog();
            }
            fd.Filter = "Backup files (*.bak)|*.bak|All files (*.*)|*.*";
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                txtFile.Text = fd.FileName;
            }
            fd.Dispose();
        }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            string sDatabase = txtDatabase.Text.Trim();
            string sFile = txtFile.Text.Trim();
            if (sDatabase.Length == 0 || sFile.Length == 0)
            {
                Utility.ShowWaringMsg("Please give the database and the backup file");
                return;
            }
            // Only a restore asks first, because it overwrites an existing database; a backup runs
            // without a question.
            if (rdoRestore.Checked && Utility.ShowQuestionMsg("Database " + sDatabase + " will be replaced by the backup in\r\n" + sFile + "\r\n\r\nContinue?") != DialogResult.Yes)
            {
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lblStatus.Text = (rdoBackup.Checked ? "Backing up " : "Restoring ") + sDatabase + "...";
                // Forces the label to repaint now, because the blocking statement below keeps the
                // message loop from painting it.
                lblStatus.Refresh();

                SqlConnectionStringBuilder csb = DBH.GetSettingConStringBuilder();
                // Restore can't run while connected to the database it replaces.
                csb.InitialCatalog = "master";
                using (SqlConnection sqlCon = new SqlConnection(csb.ConnectionString))
                {
                    sqlCon.Open();
                    // BACKUP WITH INIT overwrites any backup sets already in the file instead of
                    // appending to them. RESTORE WITH REPLACE lets the restore overwrite an
                    // existing database of that name. The SQL Server service opens the path, so it
                    // names a location as that service sees it on the server machine.
                    string sSQL = rdoBackup.Checked
                        ? "BACKUP DATABASE [{0}] TO DISK = @sFile WITH INIT"
                        : "RESTORE DATABASE [{0}] FROM DISK = @sFile WITH REPLACE";
                    // A database name cannot be passed as a parameter, so it goes inside brackets
                    // with each ] doubled: a]b becomes [a]]b]. The file path does go as a
                    // parameter.
                    SqlCommand sqlCmd = new SqlCommand(string.Format(sSQL, sDatabase.Replace("]", "]]")), sqlCon);
                    sqlCmd.Parameters.AddWithValue("@sFile", sFile);
                    // Zero removes the command timeout, so a long backup or restore is not cut
                    // off.
                    sqlCmd.CommandTimeout = 0;
                    sqlCmd.ExecuteNonQuery();
                }

                lblStatus.Text = (rdoBackup.Checked ? "Backup" : "Restore") + " of " + sDatabase + " completed";
                Program.Logger.LogEvent(lblStatus.Text + " (" + sFile + ")", REventType.iTInfo, "cmdStart_Click", "DatabaseBackupRestore");
            }
            catch (Exception ex)
            {
                // Any failure, including the server refusing the statement, lands here: the
                // message replaces the status text and is logged as an error.
                lblStatus.Text = ex.Message;
                Program.Logger.LogEvent(ex.Message, REventType.iTError, "cmdStart_Click", "DatabaseBackupRestore");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
