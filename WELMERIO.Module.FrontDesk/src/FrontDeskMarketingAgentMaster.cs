/*
 * Maintains the MarketingAgent table. The grid lists every agent, enabled or not, and the entry
 * panel below inserts a new agent or updates one loaded by double click. The field holding the
 * loaded ID drives the flow: zero means insert. A positive ID means update, enables Delete and
 * makes Close first clear the entry. After each successful save or delete the grid is reloaded and
 * the entry reset.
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
    /// Marketing agents a reservation can name (MarketingAgent); only enabled agents are offered
    /// on the reservation tab. A row is loaded for update by double click.
    /// </summary>
    public class FrontDeskMarketingAgentMaster : FormExtended
    {
        private RLogHandler _logHandler;
        private UserPrivilege _upCurrentUser;
        /// <summary>
        /// 0 while entering a new agent; otherwise the iMarketingAgentID of the row loaded by
        /// double click.
        /// </summary>
        private long _iAgentIDLoaded;

        private DataGridView dgvAgents;
        private TableLayoutPanel tlpEntry;
        private TextBox txtAgent;
        private TextBox txtAgentName;
        private TextBox txtContactNo;
        private CheckBox chkEnabled;
        private Button cmdSave;
        private Button cmdDelete;
        private Button cmdClose;

        public FrontDeskMarketingAgentMaster(RLogHandler logHandler, UserPrivilege upCurrentUser)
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
                InitAvailableData();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
                // If the first load fails, the entry panel is disabled, so nothing can be saved or
                // deleted from a form whose grid never loaded.
                tlpEntry.Enabled = false;
            }
        }

        private void InitAvailableData()
        {
            using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT vAgent AS Agent,");
                sbQuery.AppendLine("       vAgentName AS Name,");
                sbQuery.AppendLine("       vContactNo1 AS [Contact-No],");
                sbQuery.AppendLine("       bolEnabled AS Enabled,");
                sbQuery.AppendLine("       iMarketingAgentID AS ID");
                sbQuery.AppendLine("FROM MarketingAgent");
                sbQuery.AppendLine("ORDER BY Name");
                dgvAgents.DataSource = dbh.GetInitedDataTableObject(sbQuery.ToString(), true);
                // The ID column stays in the data source though hidden, because the double-click
                // handler reads it to know which row to update or delete.
                dgvAgents.Columns["ID"].Visible = false;
            }
        }

        private void ResetEntry()
        {
            _iAgentIDLoaded = 0;
            txtAgent.Text = "";
            txtAgentName.Text = "";
            txtContactNo.Text = "";
            // New agents default to enabled, matching the check box's initial state set in
            // InitializeComponent.
            chkEnabled.Checked = true;
            cmdDelete.Enabled = false;
            txtAgent.Select();
        }

        private void dgvAgents_DoubleClick(object sender, EventArgs e)
        {
            // With full-row selection and MultiSelect off, at most one row is selected. A double
            // click with none selected does nothing.
            if (dgvAgents.SelectedRows.Count == 0)
            {
                return;
            }

            DataGridViewRow dgvr = dgvAgents.SelectedRows[0];
            _iAgentIDLoaded = Convert.ToInt64(dgvr.Cells["ID"].Value);
            // A null column value arrives as DBNull, whose ToString gives an empty string, so
            // empty columns load as blank text boxes.
            txtAgent.Text = dgvr.Cells["Agent"].Value.ToString();
            txtAgentName.Text = dgvr.Cells["Name"].Value.ToString();
            txtContactNo.Text = dgvr.Cells["Contact-No"].Value.ToString();
            chkEnabled.Checked = MyCore.GetBool(dgvr.Cells["Enabled"].Value);
            cmdDelete.Enabled = true;
            txtAgent.Select();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Name and contact number are required, checked in that order, with focus moved to the
            // first empty one. The agent field may be left blank and is saved as an empty string.
            if (txtAgentName.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Agent Name cannot be empty");
                txtAgentName.Select();
                return;
            }
            if (txtContactNo.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Agent Contact No. cannot be empty");
                txtContactNo.Select();
                return;
            }

            try
            {
                // The loaded ID picks UPDATE over INSERT. The ID parameter is added in both cases,
                // and the INSERT text simply never references it.
                SqlCommand cmd = new SqlCommand(_iAgentIDLoaded > 0
                    ? "UPDATE MarketingAgent SET vAgent = @vAgent, vAgentName = @vAgentName, vContactNo1 = @vContactNo1, bolEnabled = @bolEnabled WHERE iMarketingAgentID = @iMarketingAgentID"
                    : "INSERT INTO MarketingAgent (vAgent, vAgentName, vContactNo1, bolEnabled) VALUES (@vAgent, @vAgentName, @vContactNo1, @bolEnabled)");
                cmd.Parameters.Add("@vAgent", SqlDbType.NVarChar, 255).Value = txtAgent.Text.Trim();
                cmd.Parameters.Add("@vAgentName", SqlDbType.NVarChar, 255).Value = txtAgentName.Text.Trim();
                cmd.Parameters.Add("@vContactNo1", SqlDbType.NVarChar, 255).Value = txtContactNo.Text.Trim();
                cmd.Parameters.Add("@bolEnabled", SqlDbType.Bit).Value = chkEnabled.Checked;
                cmd.Parameters.Add("@iMarketingAgentID", SqlDbType.BigInt).Value = _iAgentIDLoaded;
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    dbh.ExecuteNonQuery(cmd, true);
                }
                Msg.ShowInfo("The Marketing Agent master is saved successfully");
                // Reloading the grid before the reset shows the saved row; the reset then returns
                // the entry to insert mode.
                InitAvailableData();
                ResetEntry();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Delete does nothing unless an agent is loaded and the user answers Yes.
            if (_iAgentIDLoaded < 1 || Msg.AskQuestion("Are you sure to delete the selected Marketing Agent master?") != DialogResult.Yes)
            {
                return;
            }

            try
            {
                SqlCommand cmd = new SqlCommand("DELETE FROM MarketingAgent WHERE iMarketingAgentID = @iMarketingAgentID");
                cmd.Parameters.Add("@iMarketingAgentID", SqlDbType.BigInt).Value = _iAgentIDLoaded;
                using (DBH dbh = new DBH(true, CachedCompanySetting.Default.FrontDeskDatabaseName))
                {
                    dbh.ExecuteNonQuery(cmd, true);
                }
                Msg.ShowInfo("The Marketing Agent master is deleted successfully");
                InitAvailableData();
                ResetEntry();
            }
            catch (DBLibForeignKeyViolation)
            {
                // A foreign key violation means another row still references the agent. It is
                // reported without logging, and the agent stays loaded.
                Msg.ShowError("Cannot delete the Marketing Agent master when it is in use");
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // With an agent loaded for update, Close first drops the update.
            if (_iAgentIDLoaded > 0)
            {
                ResetEntry();
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Four columns alternate auto-sized labels with inputs that share the remaining width
        /// equally. Delete starts disabled until a row is loaded. Close has no CancelButton
        /// binding, so it always goes through its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvAgents = new DataGridView();
            this.tlpEntry = new TableLayoutPanel();
            this.txtAgent = new TextBox();
            this.txtAgentName = new TextBox();
            this.txtContactNo = new TextBox();
            this.chkEnabled = new CheckBox();
            this.cmdSave = new Button();
            this.cmdDelete = new Button();
            this.cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAgents)).BeginInit();
            this.tlpEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAgents
            // 
            this.dgvAgents.AllowUserToAddRows = false;
            this.dgvAgents.AllowUserToDeleteRows = false;
            this.dgvAgents.ReadOnly = true;
            this.dgvAgents.RowHeadersVisible = false;
            this.dgvAgents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAgents.MultiSelect = false;
            this.dgvAgents.Dock = DockStyle.Fill;
            this.dgvAgents.Name = "dgvAgents";
            this.dgvAgents.DoubleClick += new EventHandler(this.dgvAgents_DoubleClick);
            // 
            // tlpEntry
            // 
            this.tlpEntry.ColumnCount = 4;
            this.tlpEntry.RowCount = 3;
            this.tlpEntry.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpEntry.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpEntry.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpEntry.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpEntry.Controls.Add(new Label() { Text = "Agent", AutoSize = true }, 0, 0);
            this.tlpEntry.Controls.Add(this.txtAgent, 1, 0);
            this.tlpEntry.Controls.Add(new Label() { Text = "Name", AutoSize = true }, 2, 0);
            this.tlpEntry.Controls.Add(this.txtAgentName, 3, 0);
            this.tlpEntry.Controls.Add(new Label() { Text = "Contact No.", AutoSize = true }, 0, 1);
            this.tlpEntry.Controls.Add(this.txtContactNo, 1, 1);
            this.tlpEntry.Controls.Add(this.chkEnabled, 3, 1);
            this.tlpEntry.Controls.Add(this.cmdSave, 1, 2);
            this.tlpEntry.Controls.Add(this.cmdDelete, 2, 2);
            this.tlpEntry.Controls.Add(this.cmdClose, 3, 2);
            this.tlpEntry.Dock = DockStyle.Bottom;
            this.tlpEntry.AutoSize = true;
            this.tlpEntry.Name = "tlpEntry";
            // 
            // inputs
            // 
            this.txtAgent.Dock = DockStyle.Fill;
            this.txtAgent.Name = "txtAgent";
            this.txtAgentName.Dock = DockStyle.Fill;
            this.txtAgentName.Name = "txtAgentName";
            this.txtContactNo.Dock = DockStyle.Fill;
            this.txtContactNo.Name = "txtContactNo";
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Checked = true;
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Text = "Enabled";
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
            // FrontDeskMarketingAgentMaster
            // 
            this.ClientSize = new Size(640, 420);
            this.Controls.Add(this.dgvAgents);
            this.Controls.Add(this.tlpEntry);
            this.Name = "FrontDeskMarketingAgentMaster";
            this.Text = "Marketing Agent Master";
            this.Load += new EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAgents)).EndInit();
            this.tlpEntry.ResumeLayout(false);
            this.tlpEntry.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
