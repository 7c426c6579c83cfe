/*
 * Keeps the list of restobar tables and their service places. Form_Load opens one connection,
 * stored in _dbh and used for the life of the form, then fills the service place combo and the
 * grid. Each add or delete runs through that connection and then reloads the grid. An add first
 * checks that the table ref and service place pair is not already stored, and a delete removes the
 * selected row's pair once the user confirms. Every error goes to one helper that shows and logs
 * it; a load error also disables editing, and the connection is closed when the form closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.Restobar
{
    /// <summary>
    /// Lists the restobar tables (RestobarTableMaster) with the service place each belongs to, and
    /// lets an administrator add or delete them. The order screen offers these table refs.
    /// </summary>
    public partial class RestobarTableMaster : FormExtended
    {
        /// <summary>
        /// Stays null until Form_Load creates it, which is why Form_FormClosed checks for null
        /// before closing the connection.
        /// </summary>
        private DBH _dbh;
        private RLogHandler _logHandler;
        private UserPrivilege _upCurrentUser;

        public RestobarTableMaster(RLogHandler logHandler, UserPrivilege upCurrentUser)
        {
            this.InitializeComponent();

            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;
            // Only administrators can add or delete tables.
            this.gbEntryForm.Enabled = _upCurrentUser.IsAdminUser;
            this.cmdDelete.Enabled = _upCurrentUser.IsAdminUser;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Font = PreferenceSetting.Default.DefaultFont;

                _dbh = new DBH("Restobar Table Master");
                Exception excError = null;
                // A null return means no connection, with the cause in excError; rethrowing it
                // sends control to the catch, which disables add and delete.
                if (_dbh.GetConnection(ref excError) == null)
                {
                    throw excError;
                }

                DataTable dt = _dbh.GetInitedDataTableObject("SELECT iID, vPlace FROM ServicePlace ORDER BY vPlace", true);
                this.cmbServicePlace.Items.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // cmdAdd later reads the selected item's MyLong as the new table's service
                    // place ID and its MyString as the place name for messages.
                    this.cmbServicePlace.Items.Add(new MyItem(dt.Rows[i]["vPlace"].ToString(), Convert.ToInt64(dt.Rows[i]["iID"])));
                }
                if (this.cmbServicePlace.Items.Count > 0)
                {
                    // The first place is preselected so an add needs no combo choice; with no
                    // places nothing is selected, and cmdAdd warns instead of inserting.
                    this.cmbServicePlace.SelectedIndex = 0;
                }

                this.InitAvailableData();
            }
            catch (Exception ex)
            {
                // Editing is switched off because _dbh may not hold a working connection after a
                // failed load.
                this.gbEntryForm.Enabled = false;
                this.cmdDelete.Enabled = false;
                this.ShowAndLogError(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                this.Close();
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_dbh != null)
            {
                _dbh.CloseConnection();
            }
        }

        /// <summary>
        /// Columns by position: Table-Ref, Service, SPID (hidden).
        /// </summary>
        private void InitAvailableData()
        {
            // The LEFT join keeps a table whose service place row is missing; its Service cell is
            // then empty.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine("SELECT T.vTableRef AS [Table-Ref],");
            sbSQL.AppendLine(" SP.vPlace AS Service,");
            sbSQL.AppendLine(" T.iServicePlaceID AS SPID");
            sbSQL.AppendLine("FROM RestobarTableMaster AS T");
            sbSQL.AppendLine("LEFT OUTER JOIN ServicePlace AS SP ON T.iServicePlaceID = SP.iID");
            sbSQL.AppendLine("ORDER BY SP.vPlace, T.vTableRef");

            // The whole grid is rebuilt from the database, both on load and after every add or
            // delete.
            this.dgvTables.DataSource = _dbh.GetInitedDataTableObject(sbSQL.ToString(), true);
            this.dgvTables.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // SPID is hidden but still read by cmdDelete_Click from cell 2 to pick the exact table
            // to delete.
            this.dgvTables.Columns[2].Visible = false;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming makes " T1 " and "T1" the same ref for both the blank check and the
                // duplicate check.
                string sTableRef = this.txtTableRef.Text.Trim();
                MyItem miServicePlace = this.cmbServicePlace.SelectedItem as MyItem;
                if (sTableRef.Length == 0)
                {
                    Msg.ShowWarning("Table Ref. cannot be blank");
                    this.txtTableRef.Select();
                    return;
                }
                if (miServicePlace == null)
                {
                    Msg.ShowWarning("Please select the service place of the table");
                    this.cmbServicePlace.Select();
                    return;
                }

                // A table ref names one table of one service place; the same pair is not added twice.
                SqlCommand sqlCmd = new SqlCommand("SELECT vTableRef FROM RestobarTableMaster WHERE vTableRef = @vTableRef AND iServicePlaceID = @iServicePlaceID");
                sqlCmd.Parameters.Add("@vTableRef", SqlDbType.NVarChar, 255).Value = sTableRef;
                sqlCmd.Parameters.Add("@iServicePlaceID", SqlDbType.BigInt).Value = miServicePlace.MyLong;
                if (_dbh.IsTupleExist(sqlCmd))
                {
                    Msg.ShowWarning("The table " + sTableRef + " already exists in " + miServicePlace.MyString);
                    this.txtTableRef.Select();
                    return;
                }

                // The same command object is reused, so the parameters bound for the duplicate
                // check also feed the insert.
                sqlCmd.CommandText = "INSERT INTO RestobarTableMaster(vTableRef, iServicePlaceID) VALUES(@vTableRef, @iServicePlaceID)";
                _dbh.ExecuteNonQuery(sqlCmd, true);

                // The ref box is cleared and refocused, and the service place is kept, so several
                // tables of one place can be entered in a row.
                this.txtTableRef.Text = "";
                this.InitAvailableData();
                this.txtTableRef.Select();
            }
            catch (Exception ex)
            {
                this.ShowAndLogError(ex);
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // With no row selected the click does nothing.
                if (this.dgvTables.SelectedRows.Count == 0)
                {
                    return;
                }
                DataGridViewRow row = this.dgvTables.SelectedRows[0];
                // Cell 0 holds Table-Ref, following the column order set in InitAvailableData.
                string sTableRef = row.Cells[0].Value.ToString();
                if (Msg.AskQuestion("Are you sure to delete the table " + sTableRef + "?") != DialogResult.Yes)
                {
                    return;
                }

                // The delete matches both ref and place, so a table with the same ref in another
                // place is kept.
                SqlCommand sqlCmd = new SqlCommand("DELETE FROM RestobarTableMaster WHERE vTableRef = @vTableRef AND iServicePlaceID = @iServicePlaceID");
                sqlCmd.Parameters.Add("@vTableRef", SqlDbType.NVarChar, 255).Value = sTableRef;
                sqlCmd.Parameters.Add("@iServicePlaceID", SqlDbType.BigInt).Value = row.Cells[2].Value;
                _dbh.ExecuteNonQuery(sqlCmd, true);

                this.InitAvailableData();
            }
            catch (Exception ex)
            {
                this.ShowAndLogError(ex);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The message box shows only the outer message, while the log also gets the inner
        /// exception's message on a new line; the method name that is logged is this helper's own.
        /// </summary>
        private void ShowAndLogError(Exception ex)
        {
            Msg.ShowError(ex.Message);
            StringBuilder sb = new StringBuilder(ex.Message);
            if (ex.InnerException != null)
            {
                sb.AppendLine();
                sb.AppendLine(ex.InnerException.Message);
            }
            _logHandler.LogEvent(sb.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
        }
    }
}
