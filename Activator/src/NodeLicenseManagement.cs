/*
 * Shows the rows of HostAuthorizationRequest in a read-only grid and deletes the ones the user
 * selects. One DBH object serves both the listing and the deletes. It is opened when the form
 * loads and closed when the form closes. The Remove handler reads the key values back from the
 * grid by the column names the SELECT produces, so the query and the handler must name the same
 * columns. After the deletes succeed, the grid is read again from the table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;

namespace Activator
{
    /// <summary>
    /// Lists the node licence requests that NodeLicenseRequest stored in HostAuthorizationRequest and removes
    /// the selected ones. No node licence can be granted here: that needs a licence response, which is refused.
    /// </summary>
    public class NodeLicenseManagement : Form
    {
        private DataGridView dgvRequest = new DataGridView();
        /// <summary>
        /// Null until the Load handler creates it, and still null if that creation throws;
        /// cmdRemove_Click and the FormClosed handler both check for that.
        /// </summary>
        private DBH _dbh;

        public NodeLicenseManagement()
        {
            Text = Application.ProductName + " Node License Management";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 360);

            dgvRequest.SetBounds(12, 12, 616, 300);
            dgvRequest.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvRequest.ReadOnly = true;
            dgvRequest.AllowUserToAddRows = false;
            // Whole-row selection makes a click on a row fill SelectedRows, which is the only
            // thing the Remove handler reads.
            dgvRequest.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Button cmdRemove = new Button { Text = "&Remove", Location = new Point(472, 325), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cmdClose = new Button { Text = "Close", Location = new Point(553, 325), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cmdRemove.Click += cmdRemove_Click;
            cmdClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { dgvRequest, cmdRemove, cmdClose });
            CancelButton = cmdClose;

            Load += delegate
            {
                try
                {
                    _dbh = new DBH("Node License Management Form", true);
                    LoadRequests();
                }
                catch (Exception ex)
                {
                    // After a failure the form stays open with an empty grid; the message is both
                    // logged as a warning and shown to the user.
                    Program.Logger.LogEvent(ex.Message, REventType.iTWarning, MethodBase.GetCurrentMethod().Name, GetType().Name);
                    Utility.ShowWaringMsg(ex.Message);
                }
            };
            FormClosed += delegate
            {
                if (_dbh != null)
                {
                    _dbh.CloseConnection();
                }
            };
        }

        private void LoadRequests()
        {
            // Rebinding replaces the grid's columns and rows with a fresh table, so this also
            // serves as the refresh after deleting. The selected column names become the cell keys
            // that cmdRemove_Click looks up.
            dgvRequest.DataSource = _dbh.GetInitedDataTableObject(
                "SELECT vHostName, vHostUserName, vNote, dteUTCRequest, vID1, vID2, vID3 FROM HostAuthorizationRequest ORDER BY dteUTCRequest", true);
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (_dbh == null || dgvRequest.SelectedRows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show("Remove the selected node license request(s)?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                foreach (DataGridViewRow row in dgvRequest.SelectedRows)
                {
                    // Each selected row gets its own DELETE on host name and the three IDs, so
                    // every stored request with those four values is removed, not only the row
                    // shown.
                    SqlCommand sqlCmd = new SqlCommand("DELETE FROM HostAuthorizationRequest WHERE vHostName = @vHostName AND vID1 = @vID1 AND vID2 = @vID2 AND vID3 = @vID3");
                    foreach (string sCol in new[] { "vHostName", "vID1", "vID2", "vID3" })
                    {
                        sqlCmd.Parameters.Add("@" + sCol, SqlDbType.NVarChar, 255).Value = row.Cells[sCol].Value;
                    }
                    _dbh.ExecuteNonQuery(sqlCmd, true);
                }
                // Reached only when every delete succeeded; after a failure the grid keeps showing
                // the rows as they were last loaded.
                LoadRequests();
            }
            catch (Exception ex)
            {
                Utility.ShowWaringMsg(ex.Message);
            }
        }
    }
}
