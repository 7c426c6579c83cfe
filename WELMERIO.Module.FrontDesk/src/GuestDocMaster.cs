/*
 * Shows a guest's identity documents in a read-only grid, through a view of the shared
 * GuestDocDetails table that hides rows marked deleted, and edits that table in place. Add checks
 * the type and number, builds a random 30-character ID and appends a row marked added. Delete asks
 * for confirmation and passes the selected row's Doc-ID to MarkDeleteRecord.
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
    /// Lists the identity documents held for a guest and lets the user add one or mark one
    /// deleted. Changes stay in the GuestDocDetails passed in; the reservation or check-in save
    /// writes them.
    /// </summary>
    internal class GuestDocMaster : FormExtended
    {
        private RLogHandler _logHandler;
        private GuestDocDetails _docDetails;

        private DataGridView dgvDocuments;
        private TableLayoutPanel tlpInput;
        private ComboBox cmbDocType;
        private TextBox txtDocNo;
        private DateTimePicker dtpValidUpto;
        private Button cmdAdd;
        private Button cmdDelete;
        private Button cmdClose;

        public GuestDocMaster(RLogHandler logHandler, GuestDocDetails docDetails)
        {
            InitializeComponent();
            this.Font = PreferenceSetting.Default.DefaultFont;
            _logHandler = logHandler;
            _docDetails = docDetails;

            DataView dvDocs = new DataView(_docDetails.Details);
            dvDocs.RowFilter = "[Rec-State] <> '" + RecordState.Deleted + "'";
            dgvDocuments.DataSource = dvDocs;
            dtpValidUpto.Value = DateTime.Today;
        }

        private void dgvDocuments_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Doc-ID is hidden from view, but its cell still holds the value the delete handler
            // reads.
            dgvDocuments.Columns["Doc-ID"].Visible = false;
            dgvDocuments.Columns["Rec-State"].Visible = false;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // The type box is editable, so any typed text passes and the five listed types are
            // only suggestions. Input that is only whitespace is rejected after trimming.
            if (cmbDocType.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Document type must be selected");
                cmbDocType.Select();
                return;
            }
            if (txtDocNo.Text.Trim().Length == 0)
            {
                Msg.ShowWarning("Document number cannot be empty");
                txtDocNo.Select();
                return;
            }

            // Same ID form as the quick document input of the reservation tab.
            string sDocID = RUtility.GetRandomAlphaString(10) + RUtility.GetRandomNumberString(20);
            // The ID is 10 letters followed by 20 digits. The validity value keeps only the date,
            // while the DateTime.Now argument keeps the full clock time.
            _docDetails.AddDocument(sDocID, txtDocNo.Text.Trim(), cmbDocType.Text.Trim(), dtpValidUpto.Value.Date, DateTime.Now, RecordState.Added);
            // Type and validity date stay set, so several numbers of one type can be entered one
            // after another.
            txtDocNo.Text = "";
            cmbDocType.Select();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (dgvDocuments.SelectedRows.Count == 0)
            {
                return;
            }
            if (Msg.AskQuestion("Are you sure to delete the selected document?") != DialogResult.Yes)
            {
                return;
            }

            string sDocID = dgvDocuments.SelectedRows[0].Cells["Doc-ID"].Value.ToString();
            _docDetails.MarkDeleteRecord(sDocID);
        }

        /// <summary>
        /// Columns 0 and 1 split the width left after the auto-sized date picker and three buttons,
        /// 40 to 60. The grid is added before the bottom panel so that its Fill docking takes only
        /// the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvDocuments = new DataGridView();
            this.tlpInput = new TableLayoutPanel();
            this.cmbDocType = new ComboBox();
            this.txtDocNo = new TextBox();
            this.dtpValidUpto = new DateTimePicker();
            this.cmdAdd = new Button();
            this.cmdDelete = new Button();
            this.cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            this.tlpInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToDeleteRows = false;
            this.dgvDocuments.ReadOnly = true;
            this.dgvDocuments.RowHeadersVisible = false;
            this.dgvDocuments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocuments.MultiSelect = false;
            this.dgvDocuments.Dock = DockStyle.Fill;
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dgvDocuments_DataBindingComplete);
            // 
            // tlpInput
            // 
            this.tlpInput.ColumnCount = 6;
            this.tlpInput.RowCount = 2;
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpInput.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpInput.Controls.Add(new Label() { Text = "Document Type", AutoSize = true }, 0, 0);
            this.tlpInput.Controls.Add(new Label() { Text = "Document No.", AutoSize = true }, 1, 0);
            this.tlpInput.Controls.Add(new Label() { Text = "Valid Upto", AutoSize = true }, 2, 0);
            this.tlpInput.Controls.Add(this.cmbDocType, 0, 1);
            this.tlpInput.Controls.Add(this.txtDocNo, 1, 1);
            this.tlpInput.Controls.Add(this.dtpValidUpto, 2, 1);
            this.tlpInput.Controls.Add(this.cmdAdd, 3, 1);
            this.tlpInput.Controls.Add(this.cmdDelete, 4, 1);
            this.tlpInput.Controls.Add(this.cmdClose, 5, 1);
            this.tlpInput.Dock = DockStyle.Bottom;
            this.tlpInput.AutoSize = true;
            this.tlpInput.Name = "tlpInput";
            // 
            // cmbDocType
            // 
            this.cmbDocType.Dock = DockStyle.Fill;
            this.cmbDocType.Items.AddRange(new object[] { "Aadhaar Card", "Passport", "Driving Licence", "Voter ID", "PAN Card" });
            this.cmbDocType.Name = "cmbDocType";
            // 
            // txtDocNo
            // 
            this.txtDocNo.Dock = DockStyle.Fill;
            this.txtDocNo.Name = "txtDocNo";
            // 
            // dtpValidUpto
            // 
            this.dtpValidUpto.Format = DateTimePickerFormat.Short;
            this.dtpValidUpto.Width = 110;
            this.dtpValidUpto.Name = "dtpValidUpto";
            // 
            // cmdAdd
            // 
            this.cmdAdd.AutoSize = true;
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Text = "&Add";
            this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.AutoSize = true;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Text = "&Delete";
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.AutoSize = true;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "&Close";
            // 
            // GuestDocMaster
            // 
            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(680, 300);
            this.Controls.Add(this.dgvDocuments);
            this.Controls.Add(this.tlpInput);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "GuestDocMaster";
            this.Text = "Guest Identity Documents";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            this.tlpInput.ResumeLayout(false);
            this.tlpInput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
