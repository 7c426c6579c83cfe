/*
 * Maintains RoomMaster through a grid of every room with its category name and an entry panel for
 * inserting or updating one room. Loading fills the category drop-down once, then the grid. The
 * field holding the loaded room number switches Save between INSERT and UPDATE, enables Delete,
 * locks the number input and makes Close clear the entry first. On success, save and delete reload
 * the grid and reset the entry. A duplicate room number on save is reported instead of logged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// Rooms of the front desk (RoomMaster): number, name, floor and category. A row is loaded
    /// for update by double click; the room number is the key, so it cannot change on update.
    /// </summary>
    public class FrontDeskRoomMaster : FormExtended
    {
        private RLogHandler _logHandler;
        private UserPrivilege _upCurrentUser;
        /// <summary>
        /// 0 in insert mode; otherwise the room number loaded by double click, which is also the
        /// key in the UPDATE and DELETE statements.
        /// </summary>
        private long _iRoomNoLoaded;

        private DataGridView dgvRooms;
        private TableLayoutPanel tlpEntry;
        private NumericUpDown numRoomNo;
        private TextBox txtRoomName;
        private NumericUpDown numFloorNo;
        private ComboBox cmbRoomCategory;
        private Button cmdSave;
        private Button cmdDelete;
        private Button cmdClose;

        public FrontDeskRoomMaster(RLogHandler logHandler, UserPrivilege upCurrentUser)
        {
            InitializeComponent();
            this.Font = PreferenceSetting.Default.DefaultFont;
            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    // Categories are loaded once per form as items carrying the name and the ID,
                    // and Save reads the ID from the selected item. Categories added later appear
                    // only after the form is reopened.
                    foreach (DataRow dr in dbh.GetInitedDataTableObject("SELECT vRoomCategory, iRoomCategoryID FROM RoomCategory ORDER BY vRoomCategory", true).Rows)
                    {
                        cmbRoomCategory.Items.Add(new MyItem(dr[0].ToString(), Convert.ToInt64(dr[1])));
                    }
                }
                InitAvailableData();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
                // If categories or rooms fail to load, the entry panel is disabled so nothing can
                // be saved against incomplete lists.
                tlpEntry.Enabled = false;
            }
        }

        private void InitAvailableData()
        {
            using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT RM.iRoomNo AS [Room-No],");
                sbQuery.AppendLine("       RM.vRoomName AS [Room-Name],");
                sbQuery.AppendLine("       RM.iFloorNo AS Floor,");
                sbQuery.AppendLine("       RC.vRoomCategory AS Category");
                sbQuery.AppendLine("FROM RoomMaster AS RM");
                // The outer join keeps rooms whose category ID has no matching category; their
                // Category cell is empty.
                sbQuery.AppendLine("LEFT OUTER JOIN RoomCategory AS RC ON RM.iRoomCategoryID = RC.iRoomCategoryID");
                sbQuery.AppendLine("ORDER BY [Room-No]");
                dgvRooms.DataSource = dbh.GetInitedDataTableObject(sbQuery.ToString(), true);
            }
        }

        private void ResetEntry()
        {
            _iRoomNoLoaded = 0;
            numRoomNo.Enabled = true;
            // Zero is below the accepted range, so a reset entry cannot be saved until a real
            // number is entered.
            numRoomNo.Value = 0;
            txtRoomName.Text = "";
            numFloorNo.Value = 0;
            cmbRoomCategory.SelectedIndex = -1;
            cmdDelete.Enabled = false;
            numRoomNo.Select();
        }

        private void dgvRooms_DoubleClick(object sender, EventArgs e)
        {
            if (dgvRooms.SelectedRows.Count == 0)
            {
                return;
            }

            DataGridViewRow dgvr = dgvRooms.SelectedRows[0];
            _iRoomNoLoaded = Convert.ToInt64(dgvr.Cells["Room-No"].Value);
            numRoomNo.Value = _iRoomNoLoaded;
            // The number input is locked while a room is loaded, so the UPDATE's WHERE clause
            // always uses the loaded number.
            numRoomNo.Enabled = false;
            txtRoomName.Text = dgvr.Cells["Room-Name"].Value.ToString();
            numFloorNo.Value = MyCore.GetLong(dgvr.Cells["Floor"].Value);
            // FindStringExact returns -1 when the category text matches no item, as with the empty
            // text of a room without a category. The selection is then cleared, and Save demands a
            // category.
            cmbRoomCategory.SelectedIndex = cmbRoomCategory.FindStringExact(dgvr.Cells["Category"].Value.ToString());
            cmdDelete.Enabled = true;
            txtRoomName.Select();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // With the DropDownList style the selected item is either one of the loaded category
            // items or null, and null means nothing is chosen.
            MyItem miCategory = cmbRoomCategory.SelectedItem as MyItem;
            if (numRoomNo.Value < 1)
            {
                Msg.ShowWarning("Room Number must be greater than zero");
                numRoomNo.Select();
                return;
            }
            if (txtRoomName.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Room Name cannot be empty");
                txtRoomName.Select();
                return;
            }
            if (miCategory == null)
            {
                Msg.ShowWarning("Room Category must be selected");
                cmbRoomCategory.Select();
                return;
            }

            try
            {
                // On update the room number is left out of the SET list because it is the row's
                // key. On insert it is the user's number, not a generated one.
                SqlCommand cmd = new SqlCommand(_iRoomNoLoaded > 0
                    ? "UPDATE RoomMaster SET vRoomName = @vRoomName, iFloorNo = @iFloorNo, iRoomCategoryID = @iRoomCategoryID WHERE iRoomNo = @iRoomNo"
                    : "INSERT INTO RoomMaster (iRoomNo, vRoomName, iFloorNo, iRoomCategoryID) VALUES (@iRoomNo, @vRoomName, @iFloorNo, @iRoomCategoryID)");
                cmd.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = Convert.ToInt64(numRoomNo.Value);
                cmd.Parameters.Add("@vRoomName", SqlDbType.NVarChar, 255).Value = txtRoomName.Text.Trim();
                cmd.Parameters.Add("@iFloorNo", SqlDbType.BigInt).Value = Convert.ToInt64(numFloorNo.Value);
                cmd.Parameters.Add("@iRoomCategoryID", SqlDbType.BigInt).Value = miCategory.MyLong;
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    dbh.ExecuteNonQuery(cmd, true);
                }
                Msg.ShowInfo("The Room master is saved successfully");
                InitAvailableData();
                ResetEntry();
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                // A save that hits a room number already in RoomMaster lands here. The entry keeps
                // its values, so the user can change the number and save again.
                Msg.ShowError("The Room Number " + numRoomNo.Value + " is already exist");
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (_iRoomNoLoaded < 1 || Msg.AskQuestion("Are you sure to delete the selected Room master?") != DialogResult.Yes)
            {
                return;
            }

            try
            {
                SqlCommand cmd = new SqlCommand("DELETE FROM RoomMaster WHERE iRoomNo = @iRoomNo");
                cmd.Parameters.Add("@iRoomNo", SqlDbType.BigInt).Value = _iRoomNoLoaded;
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    dbh.ExecuteNonQuery(cmd, true);
                }
                Msg.ShowInfo("The Room master is deleted successfully");
                InitAvailableData();
                ResetEntry();
            }
            catch (DBLibForeignKeyViolation)
            {
                // A foreign key violation means other rows still reference this room. It is
                // reported without logging, and the room stays loaded.
                Msg.ShowError("Cannot delete the Room master when it is in use");
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // With a room loaded for update, Close first drops the update.
            if (_iRoomNoLoaded > 0)
            {
                ResetEntry();
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Room numbers are capped at 999999 and floors at 999, with the default minimum of 0.
        /// Delete starts disabled, and Close goes through its handler rather than a CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvRooms = new DataGridView();
            this.tlpEntry = new TableLayoutPanel();
            this.numRoomNo = new NumericUpDown();
            this.txtRoomName = new TextBox();
            this.numFloorNo = new NumericUpDown();
            this.cmbRoomCategory = new ComboBox();
            this.cmdSave = new Button();
            this.cmdDelete = new Button();
            this.cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRooms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoomNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFloorNo)).BeginInit();
            this.tlpEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvRooms
            // 
            this.dgvRooms.AllowUserToAddRows = false;
            this.dgvRooms.AllowUserToDeleteRows = false;
            this.dgvRooms.ReadOnly = true;
            this.dgvRooms.RowHeadersVisible = false;
            this.dgvRooms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvRooms.MultiSelect = false;
            this.dgvRooms.Dock = DockStyle.Fill;
            this.dgvRooms.Name = "dgvRooms";
            this.dgvRooms.DoubleClick += new EventHandler(this.dgvRooms_DoubleClick);
            // 
            // tlpEntry
            // 
            this.tlpEntry.ColumnCount = 4;
            this.tlpEntry.RowCount = 3;
            this.tlpEntry.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpEntry.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpEntry.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpEntry.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpEntry.Controls.Add(new Label() { Text = "Room No.", AutoSize = true }, 0, 0);
            this.tlpEntry.Controls.Add(this.numRoomNo, 1, 0);
            this.tlpEntry.Controls.Add(new Label() { Text = "Room Name", AutoSize = true }, 2, 0);
            this.tlpEntry.Controls.Add(this.txtRoomName, 3, 0);
            this.tlpEntry.Controls.Add(new Label() { Text = "Floor", AutoSize = true }, 0, 1);
            this.tlpEntry.Controls.Add(this.numFloorNo, 1, 1);
            this.tlpEntry.Controls.Add(new Label() { Text = "Category", AutoSize = true }, 2, 1);
            this.tlpEntry.Controls.Add(this.cmbRoomCategory, 3, 1);
            this.tlpEntry.Controls.Add(this.cmdSave, 1, 2);
            this.tlpEntry.Controls.Add(this.cmdDelete, 2, 2);
            this.tlpEntry.Controls.Add(this.cmdClose, 3, 2);
            this.tlpEntry.Dock = DockStyle.Bottom;
            this.tlpEntry.AutoSize = true;
            this.tlpEntry.Name = "tlpEntry";
            // 
            // inputs
            // 
            this.numRoomNo.Maximum = 999999;
            this.numRoomNo.Dock = DockStyle.Fill;
            this.numRoomNo.Name = "numRoomNo";
            this.txtRoomName.Dock = DockStyle.Fill;
            this.txtRoomName.Name = "txtRoomName";
            this.numFloorNo.Maximum = 999;
            this.numFloorNo.Dock = DockStyle.Fill;
            this.numFloorNo.Name = "numFloorNo";
            this.cmbRoomCategory.Dock = DockStyle.Fill;
            this.cmbRoomCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRoomCategory.Name = "cmbRoomCategory";
            // 
            // cmdSave
            // 
            this.cmdSave.Dock = DockStyle.Fill;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Text = "&Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = DockStyle.Fill;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // FrontDeskRoomMaster
            // 
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.dgvRooms);
            this.Controls.Add(this.tlpEntry);
            this.Name = "FrontDeskRoomMaster";
            this.Text = "Room Master";
            this.Load += new EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRooms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRoomNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFloorNo)).EndInit();
            this.tlpEntry.ResumeLayout(false);
            this.tlpEntry.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
