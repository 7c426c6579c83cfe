/*
 * Lets the user pick a database on the server in the saved connection and run DBCC CHECKDB or DBCC
 * SHRINKDATABASE on it. The list is filled once, when the form loads. Each button passes its
 * statement, with a {0} slot, to Execute. Execute fills in the chosen name, runs the statement and
 * writes the server's informational messages into the result box as they arrive.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Shared.SQLClient;

namespace DBConfig
{
    /// <summary>
    /// Maintains a database on the configured server: checks its integrity or shrinks it.
    /// </summary>
    public class DatabaseMaintenance : Form
    {
        private ComboBox cmbDatabase = new ComboBox();
        private TextBox txtResult = new TextBox();

        public DatabaseMaintenance()
        {
            Text = Program.MainProjectShortName + " Database Maintenance";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(480, 320);

            Controls.Add(new Label { Text = "Database", Location = new Point(12, 15), AutoSize = true });
            cmbDatabase.SetBounds(100, 12, 368, 22);
            // DropDownList means the name always comes from the loaded list, and SelectedItem
            // stays null until one is picked, which Execute checks.
            cmbDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
            Button cmdCheck = new Button { Text = "&Check", Location = new Point(100, 42) };
            Button cmdShrink = new Button { Text = "&Shrink", Location = new Point(181, 42) };
            cmdCheck.Click += delegate { Execute("DBCC CHECKDB ([{0}])"); };
            cmdShrink.Click += delegate { Execute("DBCC SHRINKDATABASE ([{0}])"); };
            txtResult.SetBounds(12, 75, 456, 233);
            txtResult.Multiline = true;
            txtResult.ReadOnly = true;
            txtResult.ScrollBars = ScrollBars.Both;
            txtResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.AddRange(new Control[] { cmbDatabase, cmdCheck, cmdShrink, txtResult });

            Load += delegate
            {
                try
                {
                    DBH dbh = new DBH("DBConfig", true);
                    // This connection serves only the list and is closed straight away; a failure
                    // puts its message in the result box.
                    DataTable dt = dbh.GetInitedDataTableObject("SELECT name FROM sys.databases ORDER BY name", true);
                    dbh.CloseConnection();
                    foreach (DataRow dr in dt.Rows)
                    {
                        cmbDatabase.Items.Add(dr[0].ToString());
                    }
                }
                catch (Exception ex)
                {
                    txtResult.Text = ex.Message;
                }
            };
        }

        private void Execute(string sSQLFormat)
        {
            if (cmbDatabase.SelectedItem == null)
            {
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                txtResult.Text = "";
                using (SqlConnection sqlCon = new SqlConnection(DBH.GetSettingConnectionString()))
                {
                    // DBCC reports its findings as informational messages rather than rows, so
                    // this handler is what fills the result box.
                    sqlCon.InfoMessage += delegate (object sender, SqlInfoMessageEventArgs e) { txtResult.AppendText(e.Message + Environment.NewLine); };
                    sqlCon.Open();
                    // A database name cannot be a parameter, so it is bracketed with each ]
                    // doubled: a]b becomes [a]]b].
                    SqlCommand sqlCmd = new SqlCommand(string.Format(sSQLFormat, cmbDatabase.SelectedItem.ToString().Replace("]", "]]")), sqlCon);
                    // Zero means no command timeout, so a long check or shrink runs to its end.
                    sqlCmd.CommandTimeout = 0;
                    sqlCmd.ExecuteNonQuery();
                }
                // Done is appended only when the statement returned without throwing; errors
                // append their message instead and are logged.
                txtResult.AppendText("Done");
            }
            catch (Exception ex)
            {
                txtResult.AppendText(ex.Message);
                Program.Logger.LogEvent(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
