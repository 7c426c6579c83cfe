/*
 * Shows a guest's companion rows in a read-only grid, through a filtered and sorted view of the
 * shared GuestCompanionDetails table, and edits that table in place. Add checks the name and
 * appends a row marked added. Delete asks for confirmation and passes the selected row's SL number
 * to MarkDeleteRecord. The grid reads a live DataView, so rows added to the table show up without
 * rebinding.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// Lists the companions of the checked-in guest and lets the user add one or mark one
    /// deleted. Changes stay in the GuestCompanionDetails passed in; the check-in save writes
    /// them.
    /// </summary>
    internal class GuestCompanionDetailsForm : FormExtended
    {
        private RLogHandler _logHandler;
        private GuestCompanionDetails _companionDetails;

        private DataGridView dgvCompanions;
        private TableLayoutPanel tlpInput;
        private TextBox txtName;
        private DateTimePicker dtpDOB;
        private ComboBox cmbGender;
        private ComboBox cmbMaritalState;
        private TextBox txtContactNo;
        private TextBox txtRelation;
        private TextBox txtRemarks;
        private Button cmdAdd;
        private Button cmdDelete;
        private Button cmdClose;

        public GuestCompanionDetailsForm(RLogHandler logHandler, GuestCompanionDetails companionDetails)
        {
            InitializeComponent();
            this.Font = PreferenceSetting.Default.DefaultFont;
            _logHandler = logHandler;
            _companionDetails = companionDetails;

            DataView dvCompanions = new DataView(_companionDetails.Details);
            // Rows whose Rec-State holds the deleted state are only hidden from the grid; they are
            // not removed from the table.
            dvCompanions.RowFilter = "[Rec-State] <> '" + RecordState.Deleted + "'";
            dvCompanions.Sort = "SL";
            dgvCompanions.DataSource = dvCompanions;
            // Both lists are drop-down only, so selecting the first item (Male, Single) means
            // their Text is never empty when Add reads it.
            cmbGender.SelectedIndex = 0;
            cmbMaritalState.SelectedIndex = 0;
            dtpDOB.Value = DateTime.Today;
        }

        private void dgvCompanions_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // This handler runs after every rebinding, so the state column is hidden again each
            // time the view regenerates its columns.
            dgvCompanions.Columns["Rec-State"].Visible = false;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Companion name cannot be empty");
                txtName.Select();
                return;
            }

            _companionDetails.AddRecord(txtName.Text.Trim(), dtpDOB.Value.Date, cmbGender.Text, cmbMaritalState.Text,
                txtContactNo.Text.Trim(), txtRelation.Text.Trim(), txtRemarks.Text.Trim(), RecordState.Added);
            // Only the text boxes are cleared; gender, marital state and birth date keep their
            // values for the next companion.
            txtName.Text = "";
            txtContactNo.Text = "";
            txtRelation.Text = "";
            txtRemarks.Text = "";
            txtName.Select();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (dgvCompanions.SelectedRows.Count == 0)
            {
                return;
            }
            if (Msg.AskQuestion("Are you sure to delete the selected companion?") != DialogResult.Yes)
            {
                return;
            }

            // MultiSelect is off, so the first selected row is the only one, and its SL value
            // identifies the companion to MarkDeleteRecord.
            _companionDetails.MarkDeleteRecord(Convert.ToInt32(dgvCompanions.SelectedRows[0].Cells["SL"].Value));
        }

        private void InitializeComponent()
        {
            this.dgvCompanions = new DataGridView();
            this.tlpInput = new TableLayoutPanel();
            this.txtName = new TextBox();
            this.dtpDOB = new DateTimePicker();
            this.cmbGender = new ComboBox();
            this.cmbMaritalState = new ComboBox();
            this.txtContactNo = new TextBox();
            this.txtRelation = new TextBox();
            this.txtRemarks = new TextBox();
            this.cmdAdd = new Button();
            this.cmdDelete = new Button();
            this.cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanions)).BeginInit();
            this.tlpInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvCompanions
            // 
            this.dgvCompanions.AllowUserToAddRows = false;
            this.dgvCompanions.AllowUserToDeleteRows = false;
            this.dgvCompanions.ReadOnly = true;
            this.dgvCompanions.RowHeadersVisible = false;
            this.dgvCompanions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCompanions.MultiSelect = false;
            this.dgvCompanions.Dock = DockStyle.Fill;
            this.dgvCompanions.Name = "dgvCompanions";
            this.dgvCompanions.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvCompanions_DataBindingComplete);
            // 
            // tlpInput
            // 
            this.tlpInput.ColumnCount = 4;
            this.tlpInput.RowCount = 5;
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpInput.Controls.Add(new Label() { Text = "Name", AutoSize = true }, 0, 0);
            this.tlpInput.Controls.Add(new Label() { Text = "Birth Date", AutoSize = true }, 1, 0);
            this.tlpInput.Controls.Add(new Label() { Text = "Gender", AutoSize = true }, 2, 0);
            this.tlpInput.Controls.Add(new Label() { Text = "Marital State", AutoSize = true }, 3, 0);
            this.tlpInput.Controls.Add(this.txtName, 0, 1);
            this.tlpInput.Controls.Add(this.dtpDOB, 1, 1);
            this.tlpInput.Controls.Add(this.cmbGender, 2, 1);
            this.tlpInput.Controls.Add(this.cmbMaritalState, 3, 1);
            this.tlpInput.Controls.Add(new Label() { Text = "Contact No.", AutoSize = true }, 0, 2);
            this.tlpInput.Controls.Add(new Label() { Text = "Relation", AutoSize = true }, 1, 2);
            this.tlpInput.Controls.Add(new Label() { Text = "Remarks", AutoSize = true }, 2, 2);
            this.tlpInput.Controls.Add(this.txtContactNo, 0, 3);
            this.tlpInput.Controls.Add(this.txtRelation, 1, 3);
            this.tlpInput.Controls.Add(this.txtRemarks, 2, 3);
            this.tlpInput.SetColumnSpan(this.txtRemarks, 2);
            this.tlpInput.Controls.Add(this.cmdAdd, 1, 4);
            this.tlpInput.Controls.Add(this.cmdDelete, 2, 4);
            this.tlpInput.Controls.Add(this.cmdClose, 3, 4);
            this.tlpInput.Dock = DockStyle.Bottom;
            this.tlpInput.AutoSize = true;
            this.tlpInput.Name = "tlpInput";
            // 
            // inputs
            // 
            this.txtName.Dock = DockStyle.Fill;
            this.txtName.Name = "txtName";
            this.dtpDOB.Dock = DockStyle.Fill;
            this.dtpDOB.Format = DateTimePickerFormat.Short;
            this.dtpDOB.Name = "dtpDOB";
            this.cmbGender.Dock = DockStyle.Fill;
            this.cmbGender.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGender.Items.AddRange(new object[] { "Male", "Female" });
            this.cmbGender.Name = "cmbGender";
            this.cmbMaritalState.Dock = DockStyle.Fill;
            this.cmbMaritalState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMaritalState.Items.AddRange(new object[] { "Single", "Married" });
            this.cmbMaritalState.Name = "cmbMaritalState";
            this.txtContactNo.Dock = DockStyle.Fill;
            this.txtContactNo.Name = "txtContactNo";
            this.txtRelation.Dock = DockStyle.Fill;
            this.txtRelation.Name = "txtRelation";
            this.txtRemarks.Dock = DockStyle.Fill;
            this.txtRemarks.Name = "txtRemarks";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Dock = DockStyle.Fill;
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Dock = DockStyle.Fill;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = DockStyle.Fill;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "&Close";
            // 
            // GuestCompanionDetailsForm
            // 
            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(720, 320);
            this.Controls.Add(this.dgvCompanions);
            this.Controls.Add(this.tlpInput);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "GuestCompanionDetailsForm";
            this.Text = "Guest Companion Details";
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompanions)).EndInit();
            this.tlpInput.ResumeLayout(false);
            this.tlpInput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
