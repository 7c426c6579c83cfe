/*
 * Runs SQL typed by the user against a database connection opened through a login dialog and shows
 * the results. Form_Shown gets the connection from DBLogin and builds one SqlCommand that every
 * later run reuses. ExecuteCommand splits the input on GO lines, runs each batch in order, and
 * fills the grid from the last one; server and connection-state messages go to the Messages tab
 * through AppendMsgLine. A recent-SQL combo box is loaded from settings at start and written back
 * on close. A help grid lists the scripts stored in ScriptResource so they can be run or copied
 * into the input box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Globalization;
using WELMERIO.Core.RUtil;
using DBCommand.Properties;
using System.IO;
using System.Collections;


namespace DBCommand
{
    public partial class CommandWindow : Form
    {
        /// <summary>
        /// Combo box item that pairs a shortened display text with the full SQL. The ComboBox shows
        /// ToString, so only StrDisplay is visible, while StrValue is what gets inserted or saved.
        /// </summary>
        private struct StrStr
        {
            public string StrDisplay;
            public string StrValue;

            public StrStr(string sDisplay, string sValue)
            {
                StrDisplay = sDisplay;
                StrValue = sValue;
            }

            public override string ToString()
            {
                return StrDisplay;
            }
        }

        /// <summary>
        /// Set only after a successful login in Form_Shown; stays null if the dialog is cancelled.
        /// </summary>
        private SqlConnection _sqlCon;
        /// <summary>
        /// Single command reused for every batch; only its CommandText changes between runs.
        /// </summary>
        private SqlCommand _sqlCmd;

        public CommandWindow()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            this.Text = Program.Title;

            try
            {
                toolStripStatusLabel1.Text = " v." + Assembly.GetExecutingAssembly().GetName().Version.ToString() + " Build. " + RetrieveLinkerTimestamp().ToString("dd-MM-yyyy HH:mm");
            }
            catch
            {
            }

            // The default size is 80% of the primary working area, e.g. 1920x1040 becomes
            // 1536x832; it is passed in as the fallback for the size saved under "WindowMatrix".
            Size sszM = Screen.PrimaryScreen.WorkingArea.Size;
            sszM.Width = Convert.ToInt32(sszM.Width * 0.8);
            sszM.Height = Convert.ToInt32(sszM.Height * 0.8);

            this.Size = Utility.GetLastSizeNormalWindow(this, Screen.PrimaryScreen.WorkingArea.Size, sszM, "WindowMatrix");
            this.Location = Utility.CenterParentLocation(this);

            int iColHelpCommandIndex = colHelpCommand.Index;
            // Each resource key is one help command. Keys are sorted so the grid is alphabetical,
            // and their underscores become spaces for display; dgvHelp_CellClick turns the spaces
            // back into underscores to find the script again.
            ResourceSet rs = ScriptResource.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);

            List<string> ListCommand = new List<string>();

            foreach (System.Collections.DictionaryEntry de in rs)
            {
                ListCommand.Add(de.Key.ToString());
            }

            ListCommand.Sort();

            dgvHelp.Rows.Add(ListCommand.Count);
            for (int i = 0; i < ListCommand.Count; i++)
            {
                // Keys ending in "_Edit_Only_" get a plain text cell in place of the Run link. The
                // cell has no text, so dgvHelp_CellClick ignores clicks on it and such scripts can
                // only be copied into the input box.
                if (ListCommand[i].EndsWith("_Edit_Only_") == true)
                {
                    dgvHelp[colHelpExecute.Index, i] = new DataGridViewTextBoxCell();
                }
                dgvHelp[iColHelpCommandIndex, i].Value = ListCommand[i].Replace('_', ' ');
            }

            InitRecentHistory();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            try
            {
                // The login runs in Shown rather than Load, so the main window is already on
                // screen behind the dialog.
                DBLogin DBLogin = new DBLogin();

                // On cancel there is no connection, so execution is turned off: the button is
                // disabled (F5 goes through PerformClick on it) and the Run links are hidden. Edit
                // links and the input box stay usable.
                if (DBLogin.ShowDialog() != DialogResult.OK)
                {
                    DBLogin.Dispose();
                    cmdExecute.Enabled = false;
                    colHelpExecute.Visible = false;
                    return;
                }

                lblHostName.Text = DBLogin.Host;
                this.Text = Program.Title + " ~ " + DBLogin.Database;

                if (DBLogin.IsWindowsAuthentication == true)
                {
                    lblAuthentication.Text = "Windows";
                    lblUserCaption.Visible = false;
                    lblUserName.Visible = false;
                }
                else
                {
                    lblAuthentication.Text = "SQL Server";
                    lblUserCaption.Visible = true;
                    lblUserName.Visible = true;
                    lblUserName.Text = DBLogin.UserID;
                }

                _sqlCon = DBLogin.Connection;
                // These handlers feed AppendMsgLine, so connection open/close events and server
                // PRINT or info messages show up in the Messages tab.
                _sqlCon.StateChange += new StateChangeEventHandler(OnStateChange);
                _sqlCon.InfoMessage += new SqlInfoMessageEventHandler(OnInfoMessage);

                _sqlCmd = new SqlCommand();
                _sqlCmd.Connection = _sqlCon;

                txtInput.Focus();
            }
            catch (Exception ex)
            {
                txtResult.Text = ex.Message;
                tlblStatus.Text = "Error";
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape and F5 reach this handler even while the
            // input box has focus.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                if (MessageBox.Show("Are you sure to exit?", Program.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                e.SuppressKeyPress = true;
                cmdExecute.PerformClick();
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_sqlCon != null)
            {
                try
                {
                    _sqlCon.Close();
                    _sqlCon.Dispose();
                }
                catch
                {
                }
            }

            try
            {
                Utility.SaveLastSizeNormalWindow(this, "WindowMatrix");

                // Item 0 is the header line, so more than one item means at least one real entry.
                // The list is saved as the header followed by up to 10 entries, newest first: the
                // loop starts at the last (newest) item and stops before index 0 or after 10
                // items.
                if (cmbRecentSQL.Items.Count > 1)
                {
                    Settings.Default.RecentSQLs.Clear();
                    Settings.Default.RecentSQLs.Add("----------List of few Recent Executed SQL----------");
                    for (int ii = cmbRecentSQL.Items.Count - 1, ij = 10; ii > 0 && ij > 0; ii--, ij--)
                    {
                        Settings.Default.RecentSQLs.Add(((StrStr)cmbRecentSQL.Items[ii]).StrValue);
                    }
                    Settings.Default.Save();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the link time from the file's PE header: the int at offset 60 is the PE header
        /// offset, and 8 bytes past it is the link time in seconds since 1970 UTC. Only the first
        /// 2048 bytes are read, so the header must lie within them. Whole hours of the local UTC
        /// offset are then added.
        /// </summary>
        public static DateTime RetrieveLinkerTimestamp()
        {
            // This is the path of the assembly that calls this method, here the one holding
            // Form_Load.
            string filePath = Assembly.GetCallingAssembly().Location;

            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = BitConverter.ToInt32(b, c_PeHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }

        private void InitRecentHistory()
        {
            cmbRecentSQL.Items.Clear();
            // Settings hold the header and then the newest entries first. Inserting each item at
            // index min(count, 1) keeps the header at 0 and reverses the rest: [H, A, B] loads as
            // [H, B, A], oldest to newest, matching the Add at the end in ListUpdateSQLHistory.
            foreach (string sH in Settings.Default.RecentSQLs)
            {
                cmbRecentSQL.Items.Insert(Math.Min(cmbRecentSQL.Items.Count, 1), new StrStr(LeftSubstring(sH, 100), sH));
            }

            if (cmbRecentSQL.Items.Count > 0)
            {
                cmbRecentSQL.SelectedIndex = 0;
            }
        }

        private void AppendMsgLine(string sLine)
        {
            // Trimming first drops trailing blank lines, so a newline is added only between real
            // lines and the first message has no blank line above it.
            txtResult.Text = txtResult.Text.Trim();
            if (txtResult.TextLength > 0)
            {
                txtResult.AppendText(Environment.NewLine);
            }

            txtResult.AppendText(sLine);
        }

        private void ListUpdateSQLHistory(string sInput)
        {
            if (sInput.Length == 0)
            {
                return;
            }

            // New entries go to the end, which is the newest position that Form_FormClosed reads
            // first when saving.
            cmbRecentSQL.SelectedIndex = cmbRecentSQL.Items.Add(
                new StrStr(
                    LeftSubstring(sInput, 100)
                    , sInput
                    )
                );
        }

        /// <summary>
        /// Returns at most iLen characters from the start; e.g. a 150-character statement with iLen
        /// 100 gives its first 100 characters, while a shorter one comes back unchanged.
        /// </summary>
        private String LeftSubstring(string str, int iLen)
        {
            if (str.Length < iLen)
            {
                return str;
            }
            else
            {
                return str.Substring(0, iLen);
            }
        }

        /// <summary>
        /// bolUpdateHistory is false for help-grid runs, so stored scripts do not enter the recent
        /// list. Any exception, including one from a null command when no login took place, is
        /// caught and shown as an error on the Messages tab.
        /// </summary>
        private void ExecuteCommand(String sInput, bool bolUpdateHistory)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The previous result and messages are cleared before the empty-input checks, so
                // even an empty run leaves a blank grid.
                dgvResult.DataSource = null;
                txtResult.Text = "";
                tlblStatus.Text = "Ready";

                tabResult.SelectedTab = tpResult;

                if (sInput == null || sInput == "")
                {
                    return;
                }

                sInput = sInput.Trim();
                if (sInput.Length == 0)
                {
                    return;
                }

                tlblStatus.Text = "Executing...";

                if (bolUpdateHistory)
                {
                    ListUpdateSQLHistory(sInput);
                }

                // Matches a whole line made of optional whitespace, the word GO in any case, and
                // optionally whitespace plus more text. Splitting on it gives the batches between
                // GO lines, and empty pieces are dropped below.
                Regex rGo = new Regex("^(\\s|\\t)*GO(?:[^\\S\\n].*)?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

                string[] sCommands = rGo.Split(sInput);
                int iLen = sCommands.Length;
                List<string> lstCommands = new List<string>(iLen);
                for (int i = 0; i < iLen; i++)
                {
                    string S = sCommands[i].Trim();
                    if (S.Length != 0)
                        lstCommands.Add(S);
                }
                iLen = lstCommands.Count;
                if (iLen == 0)
                {
                    return;
                }

                for (int i = 0; i < iLen; i++)
                {
                    string S = lstCommands[i];

                    _sqlCmd.CommandText = S;

                    // Earlier batches run through ExecuteNonQuery and report affected rows. Only
                    // the last batch is run through a data adapter, so only its result set reaches
                    // the grid, and the grid is bound only when that set has rows.
                    if (i == iLen - 1)
                    {
                        DataTable dt = new DataTable();
                        SqlDataAdapter sqlAdapter = new SqlDataAdapter(_sqlCmd);

                        sqlAdapter.Fill(dt);
                        AppendMsgLine(string.Format("Result: {0} Row", dt.Rows.Count));

                        if (dt.Rows.Count > 0)
                        {
                            dgvResult.DataSource = dt;
                        }
                    }
                    else
                    {
                        int iRet = _sqlCmd.ExecuteNonQuery();
                        AppendMsgLine(string.Format("Result: {0} Row affected", iRet));
                    }

                    // Refreshed after every batch because a batch can switch the connection's
                    // current database.
                    this.Text = Program.Title + " ~ " + _sqlCon.Database;

                }

                // With nothing in the grid, the Messages tab is brought forward so the row counts
                // or server messages are visible.
                if (dgvResult.RowCount == 0)
                {
                    tabResult.SelectedTab = tpMessages;
                }

                tlblStatus.Text = "Ready";
            }
            catch (Exception ex)
            {
                AppendMsgLine("Error: " + ex.Message);
                tlblStatus.Text = "Error";

                tabResult.SelectedTab = tpMessages;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void cmdExecute_Click(object sender, EventArgs e)
        {
            // A non-empty selection runs just that text; otherwise the whole input box is run.
            string sExecute = txtInput.SelectedText.Trim();
            if (sExecute.Length == 0)
            {
                sExecute = txtInput.Text.Trim();
            }

            if (sExecute.Length == 0)
            {
                return;
            }

            ExecuteCommand(sExecute, true);
        }

        private void OnInfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            AppendMsgLine(e.Message);
            foreach (SqlError Err in e.Errors)
            {
                AppendMsgLine(Err.Message);
            }
        }

        private void OnStateChange(object sender, StateChangeEventArgs e)
        {
            AppendMsgLine(string.Format("Connection state changed: {0} => {1}", e.OriginalState, e.CurrentState));
        }

        private void mnuExportCSV_Click(object sender, EventArgs e)
        {
            DGVUtil.ExportGridData(dgvResult);
        }

        private void contextMnuResultGrid_Opening(object sender, CancelEventArgs e)
        {
            // The export menu is not shown while the grid is empty.
            if (dgvResult.RowCount == 0)
            {
                e.Cancel = true;
            }
        }

        private void mnuClearRecentHistory_Click(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.RecentSQLs.Clear();
                // The header line is written back so item 0 of the combo box stays a non-SQL
                // placeholder after clearing.
                Settings.Default.RecentSQLs.Add("----------List of few Recent Executed SQL----------");
                Settings.Default.Save();
                InitRecentHistory();
            }
            catch
            {
            }
        }

        private void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtInput.SelectAll();
                e.Handled = true;//Avoid bell sound
            }
        }

        private void cmdInsertRecentSQL_Click(object sender, EventArgs e)
        {
            if (!(cmbRecentSQL.SelectedItem is StrStr))
            {
                return;
            }
            if (txtInput.TextLength > 0)
            {
                txtInput.AppendText(Environment.NewLine);
            }
            txtInput.AppendText(((StrStr)cmbRecentSQL.SelectedItem).StrValue);
        }

        private void lblCollapse_Click(object sender, EventArgs e)
        {
            // Toggles the help grid and swaps the label's glyph character to match.
            if (dgvHelp.Visible == true)
            {
                dgvHelp.Visible = false;
                lblCollapse.Text = "3";
            }
            else
            {
                dgvHelp.Visible = true;
                lblCollapse.Text = "4";
            }
        }

        private void dgvHelp_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            // Skips header clicks and any cell whose text is empty, which covers the blank Execute
            // cells of edit-only scripts.
            if (iRow < 0 || dgvHelp[e.ColumnIndex, iRow].FormattedValue.ToString().Length == 0)
            {
                return;
            }

            if (e.ColumnIndex == colHelpExecute.Index)
            {
                // Rebuilds the resource key from the displayed name by turning spaces back into
                // underscores.
                string sCommandDescription = dgvHelp[colHelpCommand.Index, iRow].FormattedValue.ToString().Replace(' ', '_');
                string sCommand_Text = ScriptResource.ResourceManager.GetString(sCommandDescription);
                ExecuteCommand(sCommand_Text, false);
            }
            else if (e.ColumnIndex == colHelpEdit.Index)
            {
                string sCommandDescription = dgvHelp[colHelpCommand.Index, iRow].FormattedValue.ToString().Replace(' ', '_');
                string sCommand_Text = ScriptResource.ResourceManager.GetString(sCommandDescription);

                if (string.IsNullOrEmpty(sCommand_Text))
                {
                    return;
                }
                if (txtInput.TextLength > 0)
                {
                    txtInput.AppendText("\r\n");
                }
                txtInput.AppendText(sCommand_Text);
            }
        }

        private void lblClear_Click(object sender, EventArgs e)
        {
            // Only the input box is cleared; results, messages and history stay as they are.
            txtInput.Text = "";
        }

    }
}
