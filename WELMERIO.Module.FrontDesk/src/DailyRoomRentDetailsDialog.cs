/*
 * Displays a DailyRoomRentDetails breakup in a read-only grid, with its tax and net totals in a
 * label below.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// Shows the day by day breakup of one room line of a bill (see DailyRoomRentDetails), with
    /// its tax and net totals.
    /// </summary>
    internal class DailyRoomRentDetailsDialog : FormExtended
    {
        private DataGridView dgvDetails;
        private Label lblTotals;
        private Button cmdClose;

        public DailyRoomRentDetailsDialog(DailyRoomRentDetails details)
        {
            InitializeComponent();
            this.Font = PreferenceSetting.Default.DefaultFont;
            // With null details the grid stays unbound and the label says nothing is available.
            // The dialog still opens and closes with Esc.
            if (details == null)
            {
                lblTotals.Text = "No room rent details available";
                return;
            }

            dgvDetails.DataSource = details.Data;
            lblTotals.Text = "Tax Total: " + details.GetTaxTotal().ToString("0.00") + "    Net Total: " + details.GetDailyTotal().ToString("0.00");
        }

        private void InitializeComponent()
        {
            this.dgvDetails = new DataGridView();
            this.lblTotals = new Label();
            this.cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDetails
            // 
            this.dgvDetails.AllowUserToAddRows = false;
            this.dgvDetails.AllowUserToDeleteRows = false;
            this.dgvDetails.ReadOnly = true;
            this.dgvDetails.RowHeadersVisible = false;
            this.dgvDetails.Dock = DockStyle.Fill;
            this.dgvDetails.Name = "dgvDetails";
            // 
            // lblTotals
            // 
            this.lblTotals.Dock = DockStyle.Bottom;
            this.lblTotals.Height = 24;
            this.lblTotals.TextAlign = ContentAlignment.MiddleRight;
            this.lblTotals.Name = "lblTotals";
            // 
            // cmdClose
            // 
            this.cmdClose.Dock = DockStyle.Bottom;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "&Close";
            // 
            // DailyRoomRentDetailsDialog
            // 
            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(760, 320);
            this.Controls.Add(this.dgvDetails);
            this.Controls.Add(this.lblTotals);
            this.Controls.Add(this.cmdClose);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "DailyRoomRentDetailsDialog";
            this.Text = "Daily Room Rent Details";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDetails)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
